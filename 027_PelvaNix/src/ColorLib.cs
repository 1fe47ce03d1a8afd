/*
 * Converts colour measurements between spectral remission, CIE Lab, XYZ, 8-bit sRGB, CMY/CMYK and
 * density. Spectral work goes through ColorTransform, while the Lab, XYZ and RGB steps use this
 * class's own fixed D65 formulas. Spectral arrays hold either 31 samples at 10 nm or 16 samples at
 * 20 nm over 400..700 nm. Before conversion they are clamped by ValidateRef31 or checked by
 * Ref16IsValid. The hasValid* predicates pick which data of an SDMeasurement a method uses:
 * remission first, then Lab, then XYZ or density. Measurements round-trip through XML and
 * comma-separated strings, and new ones take the static default illuminant, observer and filter.
 */
using System;
using System.Globalization;
using Zalterix.ColorLibrary;
using Zalterix.ZalterixDevices;
using System.Drawing;
using System.Xml;
using Zalterix.Math;

namespace PelvaNix
{
    /// <summary>
    /// Every member is static apart from the empty public constructor, so instances carry no state;
    /// the only shared state is the three default fields, reachable only through write-only
    /// properties.
    /// </summary>
    public class ColorLib
    {
        /// <summary>
        /// Write-only: the value is read back only by NewDefaultMeasurement, so a change affects
        /// measurements created afterwards, including those built by XMLNodeToMeas, but not ones
        /// that already exist.
        /// </summary>
        public static IlluminantType DefaultIlluminant
        {
            set { s_defaultIlluminant = value; }
        }

        /// <summary>
        /// Write-only like DefaultIlluminant; it is copied onto each measurement produced by
        /// NewDefaultMeasurement from then on.
        /// </summary>
        public static ObserverType DefaultObserver
        {
            set { s_defaultObserver = value; }
        }

        /// <summary>
        /// Stays STATUS_M_FILTER until set; only NewDefaultMeasurement copies it, onto the
        /// measurement's Filter.
        /// </summary>
        public static FilterType DefaultFilter
        {
            set { s_defaultFilter = value; }
        }

        /// <summary>
        /// Marks the Lab reading as unset: hasValidLabValue rejects any L below 0, so a fresh
        /// measurement is not treated as carrying a Lab value until real numbers are written into
        /// it.
        /// </summary>
        public static SDMeasurement NewSDMeasurement()
        {
            // The nested initializer has no new, so it sets L on the LabValue the SDMeasurement
            // constructor already made instead of replacing that object.
            return new SDMeasurement()
                {
                    LabValue =
                        {
                            L = -1
                        }
                };
        }

        /// <summary>
        /// Builds a new measurement on every read, stamped with the current default filter,
        /// illuminant and observer; its Lab stays marked unset by the L of -1.
        /// </summary>
        public static SDMeasurement NewDefaultMeasurement
        {
            get
            {
                SDMeasurement meas = NewSDMeasurement();
                meas.Filter = s_defaultFilter;
                meas.Illuminant = s_defaultIlluminant;
                meas.Observer = s_defaultObserver;

                return meas;
            }
        }

        /// <summary>
        /// Nothing to initialise, since all state lives in static fields.
        /// </summary>
        public ColorLib()
        {
        }

        /// <summary>
        /// Each of these getters returns a new Lab tagged D50 and CIE_1931, so a caller may change
        /// the result without affecting later reads.
        /// </summary>
        public static Lab ISO_Blue_Lab
        {
            get { return new Lab(24, 16, -45) { Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931 }; }
        }
        public static Lab ISO_Green_Lab
        {
            get { return new Lab(49, -66, 24) { Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931 }; }
        }
        public static Lab ISO_Red_Lab
        {
            get { return new Lab(46, 67, 47) { Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931 }; }
        }
        public static Lab ISO_Cyan_Lab
        {
            get { return new Lab(54, -36, -49) { Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931 }; }
        }
        public static Lab ISO_Magenta_Lab
        {
            get { return new Lab(46, 72, -5) { Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931 }; }
        }
        public static Lab ISO_Yellow_Lab
        {
            get { return new Lab(87, -6, 90) { Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931 }; }
        }
        public static Lab ISO_Black_Lab
        {
            get { return new Lab(16, 0, 0) { Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931 }; }
        }
        

        /// <summary>
        /// Returns the static array itself, the same one Ref16ToLab and Ref16ToRef31 pass to
        /// Remission, so writing into it changes those conversions as well.
        /// </summary>
        public static double[] Ref16WaveLengths
        {
            get { return s_ref16WaveLengths; }
        }

        /// <summary>
        /// Returns the same static array that Ref31ToLab, Ref31ToXYZ, Ref31ToCMYK and
        /// Ref31ToDensity hand to CreateRemission31, so writes through it reach those methods.
        /// </summary>
        public static double[] Ref31WaveLengths
        {
            get { return s_ref31WaveLengths; }
        }
        
        /// <summary>
        /// Approximates a tint of a solid ink by raising L toward 100 and scaling chroma down in
        /// LCh space. The hue is kept, and the solid's illuminant and observer are carried onto the
        /// result.
        /// </summary>
        public static Lab UpdateLabFromDotPercent(Lab solidLab, double dotPercent)
        {
            LChab resLch = solidLab.ToLChab();
            // A positive percentage is squeezed into 20..100 before weighting, so even a 1 % tint
            // keeps at least about a fifth of the solid's chroma. Zero and negative values skip
            // this step.
            if (dotPercent > 0)
            {
                // Example: 50 % becomes 80*50/100+20 = 60, giving weightWhite 0.4 and weightColor
                // 0.6. A solid L of 46 then rises to 46+0.4*54 = 67.6, and C is multiplied by 0.6.
                dotPercent = 80 * dotPercent / 100 + 20;
            }
            // At 0 % the weights are 1 and 0, so L becomes 100 and C becomes 0, which is white at
            // any hue.
            double weightWhite = 1 - (dotPercent / 100);
            double weightColor = dotPercent / 100;
            resLch.L = resLch.L + weightWhite * (100 - resLch.L);
            resLch.C = resLch.C * weightColor;
            // LChToLab reads the hue as degrees and converts it to a and b.
            double[] lab = LChToLab(new double[] { resLch.L, resLch.C, resLch.h });
            return new Lab(lab[0], lab[1], lab[2]) {Illuminant = solidLab.Illuminant, Observer = solidLab.Observer};
        }

        /// <summary>
        /// Keeps indices 0, 2, ..., 30, which on the 10 nm grid are 400, 420, ..., 700 nm, the same
        /// wavelengths as the 16-point grid. The input needs at least 31 entries, or indexing
        /// throws.
        /// </summary>
        public static double[] Ref31ToRef16(double[] ref31)
        {
            double[] ret = new double[16];

            for (int i = 0; i < 16; i++)
            {
                ret[i] = ref31[i * 2];
            }

            return ret;
        }

        /// <summary>
        /// Turns spectral samples into a 31-point Remission on the 400..700 nm, 10 nm grid, with
        /// every value clamped by ValidateRef31.
        /// </summary>
        public static Remission CreateRemission31(double[] refVals, double[] wavelengths)
        {
            Remission ret = new Remission();

            // A 31-value input is taken to be on the grid already, and wavelengths is not read.
            // ValidateRef31 clamps the caller's own array in place here.
            if (refVals.Length == 31)
            {
                ret.Values = ValidateRef31(refVals);
            }
            else
            {
                double[] tmp = new double[31];

                // Otherwise samples whose wavelength lies in 400..700 are copied in order until 31
                // are taken, and unfilled slots stay 0. Example: 36 values at 380..730 nm drop
                // 380, 390 and 710..730 and keep 31. On a 5 nm grid, however, the 31 slots would
                // take 400..550. refVals is indexed by the same position as wavelengths, so it
                // must be at least that long.
                for (int t = 0, w = 0; w < wavelengths.Length && t < tmp.Length; w++)
                {
                    if (wavelengths[w] >= 400 && wavelengths[w] <= 700)
                    {
                        tmp[t++] = refVals[w];
                    }

                }

                ret.Values = ValidateRef31(tmp);
            }

            return ret;
        }

        /// <summary>
        /// Rewrites the array in place and returns the same reference. NaN and both infinities
        /// become 0, and every other value is clamped to 0..1.5, e.g. -0.02 becomes 0 and 1.8
        /// becomes 1.5.
        /// </summary>
        public static double[] ValidateRef31(double[] ref31)
        {
            for (int i = 0; i < ref31.Length; i++)
            {
                if (double.IsNaN(ref31[i]))
                {
                    ref31[i] = 0;
                }
                else if (double.IsInfinity(ref31[i]))
                {
                    ref31[i] = 0;
                }
                else
                {
                    ref31[i] = Math.Min(1.5, Math.Max(0, ref31[i]));
                }
            }

            return ref31;
        }

        /// <summary>
        /// Goes through CreateRemission31 with the fixed 31 wavelengths: a 31-value input is
        /// clamped in place, and a longer input contributes only its first 31 values.
        /// </summary>
        public static Lab Ref31ToLab(double[] ref31, IlluminantType illum, ObserverType obs)
        {
            return ColorTransform.RemissionToLab(CreateRemission31(ref31, s_ref31WaveLengths), illum, obs);
        }
        
        /// <summary>
        /// Builds a new Lab from the three components and the two tags only; no other members of
        /// the input are copied.
        /// </summary>
        public static Lab LabCopy(Lab inLab)
        {
            return new Lab(inLab.L, inLab.a, inLab.b) { Illuminant = inLab.Illuminant, Observer = inLab.Observer };
        }
        
        /// <summary>
        /// Same path as Ref31ToLab but asks ColorTransform for XYZ, so the input array is clamped
        /// in place the same way.
        /// </summary>
        public static XYZ Ref31ToXYZ(double[] ref31, IlluminantType illum, ObserverType obs)
        {
            return ColorTransform.RemissionToXYZ(CreateRemission31(ref31, s_ref31WaveLengths), illum, obs);
        }

        /// <summary>
        /// Inverts the Lab formula against a fixed D65 white (95.047, 100, 108.883). The Lab's own
        /// Illuminant and Observer are not read, and the XYZ is built without an
        /// IlluminantObserver.
        /// </summary>
        public static XYZ LabToXYZ(Lab inLab)
        {
            double wd = 95.047; //for D65 illuminant
            double wy = 100.0;
            double wz = 108.883;
            // fx holds the L term (L+16)/116, fy the a term and fz the b term. cube_fy is the cube
            // of the L term and cube_fx the cube of the a term, and each pair is used that way
            // below.
            double fx = (inLab.L + 16) / 116;
            double fy = ((inLab.a) / 500) + fx;
            double fz = fx - ((inLab.b) / 200);
            double cube_fx = fy * fy * fy;
            double cube_fy = fx * fx * fx;
            double cube_fz = fz * fz * fz;

            // 0.008856 separates the cube part from the linear part, which maps back with
            // (t-16/116)/7.787. Example: L 50 gives t = 66/116 = 0.569, whose cube 0.184 is above
            // the cut-off, so Y = 100*0.184 = 18.4.
            if (cube_fy > 0.008856)
            {
                fx = cube_fy;
            }
            else
            {
                fx = (fx - (16.0 / 116.0)) / 7.787;
            }

            if (cube_fx > 0.008856)
            {
                fy = cube_fx;
            }
            else
            {
                fy = (fy - (16.0 / 116.0)) / 7.787;
            }

            if (cube_fz > 0.008856)
            {
                fz = cube_fz;
            }
            else
            {
                fz = (fz - (16.0 / 116.0)) / 7.787;
            }

            // After the three branches, fy holds the X ratio, fx the Y ratio and fz the Z ratio,
            // each scaled by its white-point component.
            double xd = wd * fy;
            double yy = wy * fx;
            double zy = wz * fz;

            return new XYZ(xd, yy, zy);
        }
        /// <summary>
        /// Forward Lab formula normalised by the same D65 white as LabToXYZ. The cube root is taken
        /// as Pow(t, 0.333), and 0.13793103448275862 equals 16/116 in the linear branch. Example: Y
        /// 18.42 gives 0.1842^0.333 ≈ 0.569 and L ≈ 50. The result is always tagged D65 and
        /// CIE_1931, whatever the input carries.
        /// </summary>
        public static Lab XYZToLab(XYZ inXYZ)
        {
            double X = inXYZ.X / 95.047;
            double Y = inXYZ.Y / 100.0;
            double Z = inXYZ.Z / 108.883;
            if (X > 0.008856) X = System.Math.Pow(X, (0.333));
            else X = (7.787 * X) + (0.13793103448275862);
            if (Y > 0.008856) Y = System.Math.Pow(Y, (0.333));
            else Y = (7.787 * Y) + (0.13793103448275862);
            if (Z > 0.008856) Z = System.Math.Pow(Z, (0.333));
            else Z = (7.787 * Z) + (0.13793103448275862);

            double l = 116 * Y - 16;
            double a = 500 * (X - Y);
            double _b = 200 * (Y - Z);
            IlluminantObserver iobs = new IlluminantObserver(IlluminantType.D65, ObserverType.CIE_1931, new WhiteReference());
            return new Lab(l, a, _b, iobs);
        }

        /// <summary>
        /// Expects XYZ on a 0..100 scale relative to D65 and returns 8-bit sRGB. It applies the
        /// linear matrix, then the sRGB transfer curve with exponent 0.41667 (1/2.4 to five
        /// places), then truncation and clamping to 0..255.
        /// </summary>
        public static RGB XYZToRGB(XYZ inXYZ)
        {
            /* D65, 2 degrees */
            double xd = inXYZ.X / 100.0;
            double yy = inXYZ.Y / 100.0;
            double zy = inXYZ.Z / 100.0;
            double r_linear = 3.2406 * xd - 1.5372 * yy - 0.4986 * zy;
            double g_linear = -0.9689 * xd + 1.8758 * yy + 0.0415 * zy;
            double b_linear = 0.0557 * xd - 0.2040 * yy + 1.0570 * zy;

            double r = 0;
            double g = 0;
            double b = 0;

            // Colours outside the sRGB gamut give negative linear values; the 12.92 branch keeps
            // them negative, and the clamp below turns them into 0.
            if (r_linear > 0.0031308)
            {
                r = 1.055 * (System.Math.Pow(r_linear, 0.41667)) - 0.055;
            }
            else
            {
                r = 12.92 * r_linear;
            }

            if (g_linear > 0.0031308)
            {
                g = 1.055 * (System.Math.Pow(g_linear, 0.41667)) - 0.055;
            }
            else
            {
                g = 12.92 * g_linear;
            }

            if (b_linear > 0.0031308)
            {
                b = 1.055 * (System.Math.Pow(b_linear, 0.41667)) - 0.055;
            }
            else
            {
                b = 12.92 * b_linear;
            }

            // The cast truncates rather than rounds, e.g. 0.999*255 = 254.7 gives 254.
            int rr = (int)(r * 255.0);
            int gg = (int)(g * 255.0);
            int bb = (int)(b * 255.0);

            // Clamping happens after the cast, so any gamma value above 1.0 saturates at 255 and
            // any negative one at 0.
            if (rr < 0)
            {
                rr = 0;
            }
            if (rr > 255)
            {
                rr = 255;
            }

            if (gg < 0)
            {
                gg = 0;
            }
            if (gg > 255)
            {
                gg = 255;
            }

            if (bb < 0)
            {
                bb = 0;
            }
            if (bb > 255)
            {
                bb = 255;
            }

            return new RGB(rr, gg, bb);
        }

        /// <summary>
        /// Passes through LabToXYZ, so the Lab is always interpreted against the D65 white,
        /// whatever its tags say.
        /// </summary>
        public static RGB LabToRGB(Lab inLab)
        {
            return XYZToRGB(LabToXYZ(inLab));
        }

        /// <summary>
        /// Downsamples exactly as Ref31ToRef16 does, then shows the colour as Lab under D50 and
        /// CIE_1931. A sample outside 0..2 makes Ref16ToLab return a Lab flagged invalid, which is
        /// still converted.
        /// </summary>
        public static Color Ref31ToColor(double[] ref31)
        {
            double[] ref16 = new double[16];

            for (int i = 0; i < 16; i++)
            {
                ref16[i] = ref31[i * 2];
            }

            return Ref16ToColor(ref16);
        }

        public static Color Ref16ToColor(double[] ref16)
        {
            return LabToColor(Ref16ToLab(ref16, IlluminantType.D50, ObserverType.CIE_1931));
        }

        /// <summary>
        /// Reads the first three entries as L, a, b and builds the Lab without setting an
        /// illuminant or observer, then follows the same D65-based path as the Lab overload.
        /// </summary>
        public static Color LabToColor(double[] inLab)
        {
            RGB rgb = LabToRGB(new Lab(inLab[0], inLab[1], inLab[2]));
            return Color.FromArgb(rgb.R, rgb.G, rgb.B);
        }

        public static Color LabToColor(Lab inLab)
        {
            RGB rgb = LabToRGB(inLab);
            return Color.FromArgb(rgb.R, rgb.G, rgb.B);
        }

        /// <summary>
        /// Treats C, M and Y as percentages 0..100 and inverts each into an 8-bit channel with
        /// truncation: C 0 gives 255, C 50 gives 127 and C 100 gives 0. Values outside 0..100
        /// produce channels outside 0..255, which Color.FromArgb rejects with ArgumentException.
        /// </summary>
        public static Color CMYToColor(CMY cmy)
        {
            int r = (int)((1.0f - (float)cmy.C / 100.0) * 255.0);
            int g = (int)((1.0f - (float)cmy.M / 100.0) * 255.0);
            int b = (int)((1.0f - (float)cmy.Y / 100.0) * 255.0);

            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Same arithmetic as CMYToColor, but returns the library RGB with no range check.
        /// </summary>
        public static RGB CMYToRGB(CMY cmy)
        {
            int r = (int)((1.0f - (float)cmy.C / 100.0) * 255.0);
            int g = (int)((1.0f - (float)cmy.M / 100.0) * 255.0);
            int b = (int)((1.0f - (float)cmy.Y / 100.0) * 255.0);

            return new RGB(r, g, b);
        }

        /// <summary>
        /// Inverse of CMYToRGB, with rounding instead of truncation. Example: R 128 gives
        /// (1-128/255)*100 = 49.8, so C is 50, and the round trip 50 to 127 to 50 holds.
        /// </summary>
        public static CMY RGBToCMY(RGB rgb)
        {
            int c = (int)System.Math.Round((1.0f - (float)rgb.R / 255.0) * 100);
            int m = (int)System.Math.Round((1.0f - (float)rgb.G / 255.0) * 100);
            int y = (int)System.Math.Round((1.0f - (float)rgb.B / 255.0) * 100);

            return new CMY(c, m, y);
        }

        /// <summary>
        /// Turns percentage CMY into fractional CMYK by moving the shared grey into K. K is the
        /// smallest of the three fractions, capped at 1, and the rest is rescaled by 1-K. Example:
        /// CMY (60, 40, 20) gives K 0.2, C 0.4/0.8 = 0.5, M 0.25 and Y 0.
        /// </summary>
        public static CMYK CMYToCMYK(CMY cmy)
        {
            double _c = (double)cmy.C / 100;
            double _m = (double)cmy.M / 100;
            double _y = (double)cmy.Y / 100;
            double _k = 1.0;

            if (_c < _k) _k = _c;
            if (_m < _k) _k = _m;
            if (_y < _k) _k = _y;
            // K reaches 1 only when all three are at least 100 %. There the rescale would divide
            // by zero, so the colour becomes (0, 0, 0, 1).
            if (_k == 1.0)
            {
                _c = 0.0;
                _m = 0.0;
                _y = 0.0;
            }
            else
            {
                _c = (_c - _k) / (1.0 - _k);
                _m = (_m - _k) / (1.0 - _k);
                _y = (_y - _k) / (1.0 - _k);
            }

            return new CMYK(_c, _m, _y, _k);
        }

        /// <summary>
        /// Expects fractional CMYK as CMYToCMYK produces and returns rounded percentages. The
        /// example above gives C = 100*(0.5*0.8+0.2) = 60, restoring the input.
        /// </summary>
        public static CMY CMYKToCMY(CMYK cmyk)
        {
            int c = (int)System.Math.Round(100 * (cmyk.C * (1.0 - cmyk.K) + cmyk.K));
            int m = (int)System.Math.Round(100 * (cmyk.M * (1.0 - cmyk.K) + cmyk.K));
            int y = (int)System.Math.Round(100 * (cmyk.Y * (1.0 - cmyk.K) + cmyk.K));

            return new CMY(c, m, y);
        }

        /// <summary>
        /// Chains LabToRGB, RGBToCMY and CMYToCMYK, so the result inherits the 8-bit truncation and
        /// gamut clamping of the RGB step.
        /// </summary>
        public static CMYK LabToCMYK(Lab lab)
        {
            return CMYToCMYK(RGBToCMY(LabToRGB(lab)));
        }

        /// <summary>
        /// Passes through 8-bit RGB and RGBToXYZ, so the returned Lab is tagged D65 and CIE_1931.
        /// </summary>
        public static Lab CMYToLab(CMY cmy)
        {
            return XYZToLab(RGBToXYZ(CMYToRGB(cmy)));
        }


        /// <summary>
        /// Takes four optical densities in the order C, M, Y, K, not percentages, and needs at
        /// least four entries. Each density is capped at 2.5 and divided by it, so 2.5 or more
        /// counts as full coverage, and black is folded into each channel as c*(1-k)+k. Example:
        /// (1.25, 0, 0, 0) gives cyan 0.5 and red 127.
        /// </summary>
        public static Color CMYKToColor(double[] inDensity)
        {
            double maxDensity = 2.50;  // maximum zwischen 2 und 3
            double cyan = (inDensity[0] > maxDensity) ? maxDensity : inDensity[0];
            double magenta = (inDensity[1] > maxDensity) ? maxDensity : inDensity[1];
            double yellow = (inDensity[2] > maxDensity) ? maxDensity : inDensity[2];
            double black = (inDensity[3] > maxDensity) ? maxDensity : inDensity[3];

            cyan /= maxDensity;
            magenta /= maxDensity;
            yellow /= maxDensity;
            black /= maxDensity;

            cyan = cyan * (1.0 - black) + black;
            magenta = magenta * (1.0 - black) + black;
            yellow = yellow * (1.0 - black) + black;

            double _red = (1.0 - cyan) * 255.0;
            double _green = (1.0 - magenta) * 255.0;
            double _blue = (1.0 - yellow) * 255.0;

            // The upper clamp matters for negative densities, which push a channel fraction below
            // 0 and its value above 255.
            _red = (_red > 255.0) ? 255.0 : _red;
            _green = (_green > 255.0) ? 255.0 : _green;
            _blue = (_blue > 255.0) ? 255.0 : _blue;

            _red = (_red < 0) ? 0 : _red;
            _green = (_green < 0) ? 0 : _green;
            _blue = (_blue < 0) ? 0 : _blue;

            Color col = Color.FromArgb((int)_red, (int)_green, (int)_blue);

            return col;
        }

        /// <summary>
        /// Prefers the spectral data, converted under fixed D50 and CIE_1931 regardless of the
        /// measurement's own tags, then the stored Lab. With neither valid, the result is white
        /// (255, 255, 255).
        /// </summary>
        public static RGB MeasToRGB(SDMeasurement meas)
        {
            RGB rgb = new RGB(255, 255, 255);

            if (hasValidRemissionValue(meas))
            {
                rgb = LabToRGB(ColorTransform.RemissionToLab(meas.RemissionValue, IlluminantType.D50, ObserverType.CIE_1931));
            }
            else if (hasValidLabValue(meas))
            {
                rgb = LabToRGB(meas.LabValue);
            }

            return rgb;
        }

        public static Color MeasToColor(SDMeasurement meas)
        {
            RGB rgb = MeasToRGB(meas);

            return Color.FromArgb(rgb.R, rgb.G, rgb.B);
        }

        /// <summary>
        /// Uses the same order as MeasToRGB, but the spectral branch takes the measurement's
        /// illuminant and observer. It falls back to D50 and CIE_1931 only when they are Unknown.
        /// With no valid data it returns L 100, a 0, b 0 with no tags set.
        /// </summary>
        public static Lab MeasToLab(SDMeasurement meas)
        {
            Lab lab = new Lab(100, 0, 0);

            if (hasValidRemissionValue(meas))
            {
                IlluminantType illum = (meas.Illuminant != IlluminantType.Unknown) ? meas.Illuminant : IlluminantType.D50;
                ObserverType obs = (meas.Observer != ObserverType.Unknown) ? meas.Observer : ObserverType.CIE_1931;

                lab = ColorTransform.RemissionToLab(meas.RemissionValue, illum, obs);
            }
            else if (hasValidLabValue(meas))
            {
                lab = meas.LabValue;
            }

            return lab;
        }

        /// <summary>
        /// Falls back to the stored XYZ when hasValidXYZValue passes, and to a default-constructed
        /// XYZ otherwise; a stored Lab is never converted here.
        /// </summary>
        public static XYZ MeasToXYZ(SDMeasurement meas)
        {
            XYZ xyz = new XYZ();

            if (hasValidRemissionValue(meas))
            {
                IlluminantType illum = (meas.Illuminant != IlluminantType.Unknown) ? meas.Illuminant : IlluminantType.D50;
                ObserverType obs = (meas.Observer != ObserverType.Unknown) ? meas.Observer : ObserverType.CIE_1931;

                xyz = ColorTransform.RemissionToXYZ(meas.RemissionValue, illum, obs);
            }
            else if (hasValidXYZValue(meas))
            {
                xyz = meas.XYZValue;
            }

            return xyz;
        }

        /// <summary>
        /// Writes a ColorLibrary root holding a value element named Name with the library name,
        /// then a Measurements element. Inside it, each measurement whose MeasurementCondition
        /// equals meaCon appears as Measurement wrapping SDMeasurement; the rest are left out. No
        /// XML declaration is added. XMLToColorLibrary reads the SDMeasurement elements back but
        /// not the name.
        /// </summary>
        public static string ColorLibraryToXML(ColorLibrary clib, MeasurementConditionType meaCon)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement cl = doc.CreateElement("ColorLibrary");
            XmlAttribute nameAttr = doc.CreateAttribute("name");
            nameAttr.InnerText = "Name";
            XmlElement name = doc.CreateElement("value");
            name.Attributes.Append(nameAttr);
            name.InnerText = clib.Name;
            cl.AppendChild(name);
            XmlElement meas = doc.CreateElement("Measurements");
            for (int i = 0; i < clib.Measurements.Count; i++)
            {
                if (meaCon == clib.Measurements[i].MeasurementCondition)
                {
                    XmlElement measurement = doc.CreateElement("Measurement");
                    measurement.AppendChild(MeasToXMLNode(doc, clib.Measurements[i]));
                    meas.AppendChild(measurement);
                }
            }
            cl.AppendChild(meas);

            doc.AppendChild(cl);

            return doc.InnerXml;
        }

        /// <summary>
        /// Any parse error returns an empty library instead of throwing. With XmlResolver set to
        /// null, no external resources are resolved while loading. The library name is left as the
        /// ColorLibrary constructor sets it.
        /// </summary>
        public static ColorLibrary XMLToColorLibrary(string xml)
        {
            ColorLibrary clib = new ColorLibrary();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                doc.LoadXml(xml);
            }
            catch (Exception)
            {
                return clib;
            }

            // GetElementsByTagName searches the whole document in document order, so SDMeasurement
            // elements are found whether or not they sit inside Measurement wrappers.
            XmlNodeList measList = doc.GetElementsByTagName("SDMeasurement");

            for (int i = 0; i < measList.Count; i++)
            {
                clib.Measurements.Add(XMLNodeToMeas(measList[i]));
            }

            return clib;
        }

        /// <summary>
        /// Produces an element of the form &lt;value name="..."&gt;text&lt;/value&gt;; setting
        /// InnerText escapes markup characters in the value. XMLNodeToMeas reads every child
        /// through that name attribute.
        /// </summary>
        public static XmlElement createXMLNamedValueElement(XmlDocument doc, string name, string value)
        {
            XmlAttribute attrValue = doc.CreateAttribute("name");
            attrValue.InnerText = name;

            XmlElement val = doc.CreateElement("value");
            val.Attributes.Append(attrValue);
            val.InnerText = value;

            return val;
        }

        /// <summary>
        /// Returns true for an empty library, since only a mode other than Ref31 makes it false. It
        /// checks MeasurementMode, not whether the remission data is valid.
        /// </summary>
        public static bool ColorLibraryIsAllRemssion(ColorLibrary clib)
        {
            for (int m = 0; m < clib.Measurements.Count; m++)
            {
                if (clib.Measurements[m].MeasurementMode != MeasurementModeType.Ref31)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Always writes the six header values, then at most one data block. With valid remission
        /// that block is 31 R[nnn] values with four decimals; failing that, valid Lab gives L*, a*,
        /// b* with two decimals; otherwise nothing is written. Mode records which block was
        /// written, not the measurement's own MeasurementMode. Numbers are formatted with
        /// Culture.USCultInfo so XMLNodeToMeas can parse them back.
        /// </summary>
        public static XmlNode MeasToXMLNode(XmlDocument doc, SDMeasurement meas)
        {
            XmlElement measDescr = doc.CreateElement("SDMeasurement");

            XmlElement name = createXMLNamedValueElement(doc, "Name", meas.Name);
            measDescr.AppendChild(name);

            XmlElement illum = createXMLNamedValueElement(doc, "Illuminant", meas.Illuminant.ToString());
            measDescr.AppendChild(illum);

            XmlElement obs = createXMLNamedValueElement(doc, "Observer", meas.Observer.ToString());
            measDescr.AppendChild(obs);

            // The element called Polarizationfilter holds Polfilter. The density Filter is not
            // written, so on reading it comes back as the current default.
            XmlElement filter = createXMLNamedValueElement(doc, "Polarizationfilter", meas.Polfilter.ToString());
            measDescr.AppendChild(filter);

            XmlElement whiteref = createXMLNamedValueElement(doc, "WhiteReference", meas.WhiteRef.ToString());
            measDescr.AppendChild(whiteref);

            XmlElement mc = createXMLNamedValueElement(doc, "MeasurementCondition", meas.MeasurementCondition.ToString());
            measDescr.AppendChild(mc);

            if (hasValidRemissionValue(meas))
            {
                XmlElement mode = createXMLNamedValueElement(doc, "Mode", MeasurementModeType.Ref31.ToString());
                measDescr.AppendChild(mode);

                // Names run R[400], R[410], ..., R[700], and the remission must hold at least 31
                // values.
                for (int i = 0; i < 31; i++)
                {
                    string name1 = string.Format("R[{0:D}]", 400 + i * 10);
                    string value = meas.RemissionValue.Values[i].ToString("F4", Culture.USCultInfo);
                    XmlElement ref1 = createXMLNamedValueElement(doc, name1, value);
                    measDescr.AppendChild(ref1);
                }
            }
            else if (hasValidLabValue(meas))
            {
                XmlElement mode = createXMLNamedValueElement(doc, "Mode", MeasurementModeType.Lab.ToString());
                measDescr.AppendChild(mode);

                XmlElement l = createXMLNamedValueElement(doc, "L*", meas.LabValue.L.ToString("F2", Culture.USCultInfo));
                measDescr.AppendChild(l);

                XmlElement a = createXMLNamedValueElement(doc, "a*", meas.LabValue.a.ToString("F2", Culture.USCultInfo));
                measDescr.AppendChild(a);

                XmlElement b = createXMLNamedValueElement(doc, "b*", meas.LabValue.b.ToString("F2", Culture.USCultInfo));
                measDescr.AppendChild(b);
            }

            return measDescr;
        }

        /// <summary>
        /// Starts from NewDefaultMeasurement and marks the device as NewXml, so fields missing from
        /// the XML keep the current defaults. Each child is matched by its name attribute. Unknown
        /// names are ignored, and a later duplicate overwrites an earlier one.
        /// </summary>
        public static SDMeasurement XMLNodeToMeas(XmlNode xmlNode)
        {
            SDMeasurement meas = ColorLib.NewDefaultMeasurement;
            meas.Device = DeviceType.NewXml;

            // -1 marks L as not seen. a and b also start at -1, so a node with L* but no a* or b*
            // yields a = b = -1.
            double l = -1;
            double a = -1;
            double b = -1;

            XmlNodeList children = xmlNode.ChildNodes;

            for (int i = 0; i < children.Count; i++)
            {
                // Every child must carry a name attribute: GetNamedItem returns null otherwise,
                // and reading InnerText then throws.
                string name = children[i].Attributes.GetNamedItem("name").InnerText;
                string value = children[i].InnerText;

                if (name == "Name")
                {
                    meas.Name = value;
                }
                else if (name == "Mode")
                {
                    // The stringTo helpers compare exactly. An unrecognised mode reads as Lab, and
                    // an unrecognised observer or illuminant becomes Unknown, replacing the
                    // default.
                    meas.MeasurementMode = stringToMeasurementModeType(value);
                }
                else if (name == "Observer")
                {
                    meas.Observer = stringToObserverType(value);
                }
                else if (name == "Illuminant")
                {
                    meas.Illuminant = stringToIlluminantType(value);
                }
                else if (name == "Polarizationfilter")
                {
                    meas.Polfilter = stringToPolfilterType(value);
                }
                else if (name == "WhiteReference")
                {
                    meas.WhiteRef = stringToWhiteRefType(value);
                }
                else if (name == "MeasurementCondition")
                {
                    meas.MeasurementCondition = stringToMeasurementConditionType(value);
                }
                else if (name == "L*")
                {
                    // TryParse sets its result to 0 when parsing fails, so an unreadable L* still
                    // counts as present and gives L = 0.
                    double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, Culture.USCultInfo, out l);
                }
                else if (name == "a*")
                {
                    double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, Culture.USCultInfo, out a);
                }
                else if (name == "b*")
                {
                    double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, Culture.USCultInfo, out b);
                }
                else if (name.StartsWith("R["))
                {
                    // Only names of the exact form R[400]..R[700] in 10 nm steps are stored, at
                    // index (wavelength-400)/10. Other names starting with R[ are dropped.
                    for (int j = 0; j < 31; j++)
                    {
                        string name1 = string.Format("R[{0:D}]", 400 + j * 10);

                        if (name == name1)
                        {
                            double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, Culture.USCultInfo, out meas.RemissionValue.Values[j]);
                        }
                    }
                }
            }

            // This runs after the loop, so the Lab receives the illuminant and observer read from
            // the node whatever order the children appear in.
            if (l != -1)
            {
                meas.LabValue.L = l;
                meas.LabValue.a = a;
                meas.LabValue.b = b;

                meas.LabValue.Illuminant = meas.Illuminant;
                meas.LabValue.Observer = meas.Observer;
            }

            return meas;
        }

        /// <summary>
        /// Requires exactly 16 samples, each within 0..2, which is looser than the 1.5 clamp in
        /// ValidateRef31. One value at 2.01 or -0.01 rejects the whole array.
        /// </summary>
        public static Boolean Ref16IsValid(double[] ref16)
        {
            if (ref16.Length != 16)
            {
                return false;
            }

            for (int i = 0; i < ref16.Length; i++)
            {
                if (ref16[i] < 0 || ref16[i] > 2)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// For rejected input it returns a Lab with IsValid false rather than throwing;
        /// Ref16ToColor and Ref16ToLabCh pass it on unchanged.
        /// </summary>
        public static Lab Ref16ToLab(double[] ref16, IlluminantType illum, ObserverType obs)
        {
            if (!Ref16IsValid(ref16))
            {
                return new Lab() { IsValid = false };
            }

            Lab lab = ColorTransform.RemissionToLab(new Remission(ref16, s_ref16WaveLengths), illum, obs);

            return lab;
        }
        
        /// <summary>
        /// Returns the Values array that Remission builds from the 16 samples on the 20 nm grid.
        /// </summary>
        public static double[] Ref16ToRef31(double[] ref16)
        {
            return new Remission(ref16, s_ref16WaveLengths).Values;
        }

        /// <summary>
        /// Both short overloads fix D50 and CIE_1931 and return L, a, b, C, h in the same layout as
        /// LabToLabCh.
        /// </summary>
        public static double[] Ref16ToLabCh(double[] ref16)
        {
            return Ref16ToLabCh(ref16, IlluminantType.D50, ObserverType.CIE_1931);
        }
        public static double[] Ref31ToLabCh(double[] ref31)
        {
            return Ref31ToLabCh(ref31, IlluminantType.D50, ObserverType.CIE_1931);
        }

        /// <summary>
        /// C and h come from ColorTransform.LabToLChab rather than LabToLabCh, so LabToLabCh's cap
        /// of 128 on chroma is not applied here.
        /// </summary>
        public static double[] Ref16ToLabCh(double[] ref16, IlluminantType illum, ObserverType obs)
        {
            Lab flab = Ref16ToLab(ref16, illum, obs);
            LChab lch = ColorTransform.LabToLChab(flab);

            return new double[] { flab.L, flab.a, flab.b, lch.C, lch.h };
        }
        /// <summary>
        /// Goes through Ref31ToLab, so a 31-value input array is clamped in place first.
        /// </summary>
        public static double[] Ref31ToLabCh(double[] ref31, IlluminantType illum, ObserverType obs)
        {
            Lab flab = Ref31ToLab(ref31, illum, obs);
            LChab lch = ColorTransform.LabToLChab(flab);

            return new double[] { flab.L, flab.a, flab.b, lch.C, lch.h };
        }

        /// <summary>
        /// Each density from ColorTransform passes through ValidateDensity, so the array holds C,
        /// M, Y, K within 0..4, with NaN or infinity as 0.
        /// </summary>
        public static double[] Ref31ToCMYK(double[] ref31, FilterType fs)
        {
            CMYK cmyk = ColorTransform.RemissionToCMYK(CreateRemission31(ref31, s_ref31WaveLengths), fs);

            return new double[] { ValidateDensity(cmyk.C), ValidateDensity(cmyk.M), ValidateDensity(cmyk.Y), ValidateDensity(cmyk.K) };
        }

        /// <summary>
        /// With FilterType.Unknown no status filter is applied. The result is the largest value of
        /// the GraphD curve, with the search starting at 0, so a curve of only negative values
        /// gives 0. Any other filter uses the MainDensity of the filtered CMYK, and both paths end
        /// in ValidateDensity.
        /// </summary>
        public static double Ref31ToDensity(double[] ref31, FilterType ftype)
        {
            double density = 0;

            if (ftype == FilterType.Unknown)
            {
                var g = ColorTransform.RemissionToGraphD(CreateRemission31(ref31, s_ref31WaveLengths));
                var maxDensity = 0.0;
                foreach (var val in g.Values)
                {
                    maxDensity = Math.Max(maxDensity, val);
                }

                density = maxDensity;
            }
            else
            {
                density = ColorTransform.RemissionToCMYK(CreateRemission31(ref31, s_ref31WaveLengths), ftype).MainDensity;
            }

            return ValidateDensity(density);
        }

        /// <summary>
        /// NaN and infinity become 0, and everything else is clamped to 0..4, e.g. 4.7 becomes 4
        /// and -0.1 becomes 0.
        /// </summary>
        public static double ValidateDensity(double density)
        {
            if (double.IsNaN(density))
            {
                density = 0;
            }
            else if (double.IsInfinity(density))
            {
                density = 0;
            }
            else
            {
                density = Math.Max(0, Math.Min(4, density));
            }

            return density;
        }

        /// <summary>
        /// Writes five comma-separated fields with a period as decimal separator. These are L, a
        /// and b to two places, then the illuminant and observer as their integer enum values, and
        /// StringToLab reads this form back. Example: L 50.004 is written as 50.00.
        /// </summary>
        public static string LabToString(Lab lab)
        {
            return Math.Round(lab.L, 2).ToString("F2", Culture.USCultInfo)
                + ","
                + Math.Round(lab.a, 2).ToString("F2", Culture.USCultInfo)
                + ","
                + Math.Round(lab.b, 2).ToString("F2", Culture.USCultInfo)
                + ","
                + ((int)lab.Illuminant).ToString()
                + ","
                + ((int)lab.Observer).ToString();
        }

        /// <summary>
        /// Equals the field count that LabToString writes and that StringArrayToLab reads when both
        /// tags are present, so a caller can step offs by it across several Labs on one row.
        /// </summary>
        public static int NumLabProperties
        {
            get { return 5; }
        }

        /// <summary>
        /// Splits on commas only, so the numbers must use a period as decimal separator, as
        /// LabToString writes them.
        /// </summary>
        public static Lab StringToLab(string str)
        {
            string[] words = str.Split(',');

            return StringArrayToLab(words, 0);
        }

        /// <summary>
        /// Reads three doubles starting at strs[offs]; these must exist and parse, or double.Parse
        /// throws. Up to two optional tags follow. Tags default to D50 and CIE_1931 and keep those
        /// values when a tag is missing, out of range or not recognised.
        /// </summary>
        public static Lab StringArrayToLab(string[] strs, int offs)
        {
            int i = offs;

            Lab value = new Lab();
            value.Illuminant = IlluminantType.D50;
            value.Observer = ObserverType.CIE_1931;
            value.L = double.Parse(strs[i++], Culture.USCultInfo);
            value.a = double.Parse(strs[i++], Culture.USCultInfo);
            value.b = double.Parse(strs[i++], Culture.USCultInfo);

            if (i < strs.Length)
            {
                string s = strs[i++];
                int it;

                // A numeric illuminant is accepted only strictly between Unknown and
                // UniversalPlasma in enum order. A name is compared case-sensitively with each
                // value from 0 up to, but not including, UniversalPlasma.
                if (int.TryParse(s, out it))
                {
                    IlluminantType ty = (IlluminantType) it;

                    if (ty > IlluminantType.Unknown &&
                        ty < IlluminantType.UniversalPlasma)
                    {
                        value.Illuminant = ty;
                    }
                }
                else
                {
                    for (int ii = 0; ii < (int) IlluminantType.UniversalPlasma; ii++)
                    {
                        IlluminantType ty = (IlluminantType) ii;

                        if (s.Equals(ty.ToString()))
                        {
                            value.Illuminant = ty;
                            break;
                        }
                    }
                }
            }

            if (i < strs.Length)
            {
                string s = strs[i++];
                int it;

                // For observers the upper bound CIE_1964 is included, unlike the exclusive bound
                // used for illuminants.
                if (int.TryParse(s, out it))
                {
                    ObserverType ty = (ObserverType) it;

                    if (ty > ObserverType.Unknown &&
                        ty <= ObserverType.CIE_1964)
                    {
                        value.Observer = ty;
                    }
                }
                else
                {
                    for (int ii = 0; ii <= (int) (ObserverType.CIE_1964); ii++)
                    {
                        ObserverType ty = (ObserverType) ii;

                        if (s.Equals(ty.ToString()))
                        {
                            value.Observer = ty;
                            break;
                        }
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Parses exactly 31 values starting at offs. strs must hold offs+31 entries and every one
        /// must parse, or an exception is thrown.
        /// </summary>
        public static double[] StringArrayToRef31(string[] strs, int offs)
        {
            int i = offs;
            double[] ary = new double[31];

            for (int j = 0; j < ary.Length; j++)
            {
                ary[j] = double.Parse(strs[i++], Culture.USCultInfo);
            }
            
            return ary;
        }

        /// <summary>
        /// Takes every entry from offs to the end, so the result length follows the input, and offs
        /// equal to strs.Length gives an empty array.
        /// </summary>
        public static double[] StringArrayToRefl(string[] strs, int offs)
        {
            int i = offs;
            double[] ary = new double[strs.Length - offs];

            for (int j = 0; j < ary.Length; j++)
            {
                ary[j] = double.Parse(strs[i++], Culture.USCultInfo);
            }

            return ary;
        }


        /// <summary>
        /// Fewer than 16 fields returns an all-zero array without error, and extra fields are
        /// ignored; a field that fails to parse still throws.
        /// </summary>
        public static double[] csvStringToRef16(string ref16String)
        {
            double[] ref16 = new double[16];

            string[] s = ref16String.Split(',');

            if (s.Length < 16)
            {
                return ref16;
            }

            for (int i = 0; i < 16; i++)
            {
                ref16[i] = double.Parse(s[i], Culture.USCultInfo);
            }

            return ref16;
        }

        /// <summary>
        /// Same rules as csvStringToRef16, with 31 fields.
        /// </summary>
        public static double[] csvStringToRef31(string ref31String)
        {
            double[] ref31 = new double[31];

            string[] s = ref31String.Split(',');

            if (s.Length < 31)
            {
                return ref31;
            }

            for (int i = 0; i < 31; i++)
            {
                ref31[i] = double.Parse(s[i], Culture.USCultInfo);
            }
            return ref31;
        }

        /// <summary>
        /// Writes the first 16 values with six decimals and no trailing comma; the array needs at
        /// least 16 entries, and csvStringToRef16 or ref16FromcsvString read the string back.
        /// </summary>
        public static string ref16TocsvString(double[] ref16)
        {
            string str = ref16[0].ToString("F6", Culture.USCultInfo);

            for (int i = 1; i < 16; i++)
            {
                str += ",";
                str += ref16[i].ToString("F6", Culture.USCultInfo);
            }
            return str;
        }

        /// <summary>
        /// Same format as ref16TocsvString for 31 values.
        /// </summary>
        public static string ref31TocsvString(double[] ref31)
        {
            string str = ref31[0].ToString("F6", Culture.USCultInfo);

            for (int i = 1; i < 31; i++)
            {
                str += ",";
                str += ref31[i].ToString("F6", Culture.USCultInfo);
            }
            return str;
        }

        /// <summary>
        /// decimalPlaces builds a standard format string, e.g. 3 gives "F3", which writes 0.12345
        /// as 0.123.
        /// </summary>
        public static string ref31TocsvString(double[] ref31, int decimalPlaces)
        {
            string format = "F";
            format = format + decimalPlaces.ToString();

            string str = ref31[0].ToString(format, Culture.USCultInfo);

            for (int i = 1; i < 31; i++)
            {
                str += ",";
                str += ref31[i].ToString(format, Culture.USCultInfo);
            }
            return str;
        }

        /// <summary>
        /// Unlike csvStringToRef16 there is no length check, so fewer than 16 fields throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static double[] ref16FromcsvString(string str)
        {
            double[] ref16 = new double[16];

            string[] item = str.Split(',');
            for (int i = 0; i < 16; i++)
            {
                ref16[i] = double.Parse(item[i], Culture.USCultInfo);
            }

            return ref16;
        }


        /// <summary>
        /// Same as ref16FromcsvString for 31 fields; a shorter string throws.
        /// </summary>
        public static double[] ref31FromcsvString(string str)
        {
            double[] ref31 = new double[31];

            string[] item = str.Split(',');
            for (int i = 0; i < 31; i++)
            {
                ref31[i] = double.Parse(item[i], Culture.USCultInfo);
            }

            return ref31;
        }

        /// <summary>
        /// Hue is in degrees and converted with 2π/360. Example: L 50, C 10, h 90 gives b = 10 and
        /// an a that is almost, but not exactly, zero in floating point.
        /// </summary>
        public static double[] LChToLab(double[] lch)
        {
            return new double[] { lch[0], lch[1] * Math.Cos(2.0 * System.Math.PI * lch[2] / 360.0), lch[1] * Math.Sin(2.0 * System.Math.PI * lch[2] / 360.0) };
        }
        /// <summary>
        /// Chroma is capped at 128, and the hue from Atan2, which lies in -180..180 degrees, is
        /// moved into 0..360. Example: a 0, b -10 gives -90°, shifted to 270°, and a 100, b 100
        /// gives C 141.4, capped to 128.
        /// </summary>
        public static double[] LabToLCh(double[] lab)
        {
            double[] lch = new double[3];

            lch[0] = lab[0];
            lch[1] = Math.Sqrt(lab[1] * lab[1] + lab[2] * lab[2]);
            if (lch[1] > 128)
            {
                lch[1] = 128;
            }
            lch[2] = 180.0 * Math.Atan2(lab[2], lab[1]) / System.Math.PI;
            while (lch[2] > 360)
            {
                lch[2] -= 360;
            }

            while (lch[2] < 0)
            {
                lch[2] += 360;
            }

            return lch;
        }
        /// <summary>
        /// Same formulas as LabToLCh applied to a Lab object, returning L, a, b, C, h;
        /// compareLabByHue sorts on the h entry.
        /// </summary>
        public static double[] LabToLabCh(Lab lab)
        {
            double[] labch = new double[5];

            labch[0] = lab.L;
            labch[1] = lab.a;
            labch[2] = lab.b;
            labch[3] = Math.Sqrt(lab.a * lab.a + lab.b * lab.b);
            if (labch[3] > 128)
            {
                labch[3] = 128;
            }
            labch[4] = 180.0 * Math.Atan2(lab.b, lab.a) / System.Math.PI;
            while (labch[4] > 360)
            {
                labch[4] -= 360;
            }

            while (labch[4] < 0)
            {
                labch[4] += 360;
            }

            return labch;
        }

        /// <summary>
        /// Components are compared after rounding to two places, and Math.Round rounds halves to
        /// even by default. So 1.004 and 1.006 differ (1.00 against 1.01), while 1.006 and 1.009
        /// match. Illuminant and observer must also be equal.
        /// </summary>
        public static Boolean EqualLab(Lab lab1, Lab lab2)
        {
            if (Math.Round(lab1.L, 2) != Math.Round(lab2.L, 2))
            {
                return false;
            }

            if (Math.Round(lab1.a, 2) != Math.Round(lab2.a, 2))
            {
                return false;
            }

            if (Math.Round(lab1.b, 2) != Math.Round(lab2.b, 2))
            {
                return false;
            }

            if (lab1.Illuminant != lab2.Illuminant)
            {
                return false;
            }

            if (lab1.Observer != lab2.Observer)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Libraries are compared pairwise by index, so the same libraries in another order count
        /// as different.
        /// </summary>
        public static Boolean EqualColorLibraryCollection(ColorLibraryCollection clibs1, ColorLibraryCollection clibs2)
        {
            if (clibs1.Count != clibs2.Count)
            {
                return false;
            }

            for (int i = 0; i < clibs1.Count; i++)
            {
                if (!EqualColorLibrary(clibs1[i], clibs2[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Library names are not compared, only the measurement lists in order.
        /// </summary>
        public static Boolean EqualColorLibrary(ColorLibrary clib1, ColorLibrary clib2)
        {
            if (clib1.Measurements.Count != clib2.Measurements.Count)
            {
                return false;
            }

            for (int i = 0; i < clib1.Measurements.Count; i++)
            {
                if (!EqualMeasurement(clib1.Measurements[i], clib2.Measurements[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// After the names, only the first valid representation of meas1 is compared, in the order
        /// remission, Lab, density. If meas1 has none of these, any meas2 with the same name counts
        /// as equal. For density data only MainDensity is compared, to two places.
        /// </summary>
        public static Boolean EqualMeasurement(SDMeasurement meas1, SDMeasurement meas2)
        {
            if (meas1.Name != meas2.Name)
            {
                return false;
            }

            if (hasValidRemissionValue(meas1))
            {
                if (!hasValidRemissionValue(meas2))
                {
                    return false;
                }

                if (!EqualRemission(meas1.RemissionValue, meas2.RemissionValue))
                {
                    return false;
                }
            }
            else if (hasValidLabValue(meas1))
            {
                if (!hasValidLabValue(meas2))
                {
                    return false;
                }

                if (!ColorLib.EqualLab(meas1.LabValue, meas2.LabValue))
                {
                    return false;
                }
            }
            else if (hasValidDensityValue(meas1))
            {
                if (!hasValidDensityValue(meas2))
                {
                    return false;
                }

                if (Math.Round(meas1.CMYKValue.MainDensity, 2) != Math.Round(meas2.CMYKValue.MainDensity, 2))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false when either Values is null, even when both are. Otherwise the lengths must
        /// match and each value must agree after rounding to four places.
        /// </summary>
        public static Boolean EqualRemission(Remission rem1, Remission rem2)
        {
            if (rem1.Values == null)
            {
                return false;
            }

            if (rem2.Values == null)
            {
                return false;
            }

            if (rem1.Values.Length != rem2.Values.Length)
            {
                return false;
            }

            for (int i = 0; i < rem1.Values.Length; i++)
            {
                if (Math.Round(rem1.Values[i], 4) != Math.Round(rem2.Values[i], 4))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Orders by the 0..360 hue from LabToLabCh and returns 0 for equal hues; its signature
        /// fits Comparison&lt;Lab&gt;, as sortByHue uses it.
        /// </summary>
        public static int compareLabByHue(Lab lab1, Lab lab2)
        {
            double[] lch1 = ColorLib.LabToLabCh(lab1);
            double[] lch2 = ColorLib.LabToLabCh(lab2);

            if (lch1[4] > lch2[4])
            {
                return 1;
            }
            else if (lch1[4] < lch2[4])
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the array as consecutive L, a, b triples, sorts them by ascending hue and writes
        /// them back in the same layout. Entries past the last full triple come out as 0: a length
        /// of 7 gives two triples and sorted[6] = 0. Array.Sort is not stable, so triples with
        /// equal hue may change order.
        /// </summary>
        public static double[] sortByHue(double[] lab)
        {
            Lab[] labs = new Lab[lab.Length / 3];
            for (int i = 0; i < labs.Length; i++)
            {
                labs[i] = new Lab(lab[i * 3], lab[i * 3 + 1], lab[i * 3 + 2]);
            }

            Array.Sort(labs, compareLabByHue);

            double[] sorted = new double[lab.Length];

            for (int i = 0; i < labs.Length; i++)
            {
                sorted[i * 3] = labs[i].L;
                sorted[i * 3 + 1] = labs[i].a;
                sorted[i * 3 + 2] = labs[i].b;
            }

            return sorted;
        }

        /// <summary>
        /// Reverses XYZToRGB: 8-bit sRGB is linearised, scaled to 0..100 and multiplied by the D65
        /// matrix, and the result is tagged D65 and CIE_1931. Example: white (255, 255, 255) gives
        /// X 95.05, Y 100, Z 108.9.
        /// </summary>
        public static XYZ RGBToXYZ(RGB rgb)
        {
            double r = rgb.R / 255.0;
            double g = rgb.G / 255.0;
            double b = rgb.B / 255.0;
            // 0.04045 separates the linear segment from the 2.4 power curve in 0..1 gamma space.
            if (r > 0.04045) r = System.Math.Pow(((r + 0.055) / 1.055), 2.4);
            else r = r / 12.92;
            if (g > 0.04045) g = System.Math.Pow(((g + 0.055) / 1.055), 2.4);
            else g = g / 12.92;
            if (b > 0.04045) b = System.Math.Pow(((b + 0.055) / 1.055), 2.4);
            else b = b / 12.92;

            r *= 100;
            g *= 100;
            b *= 100;


            //Observer. = 2°, Illuminant = D65
            double x = r * 0.4124 + g * 0.3576 + b * 0.1805;
            double y = r * 0.2126 + g * 0.7152 + b * 0.0722;
            double z = r * 0.0193 + g * 0.1192 + b * 0.9505;
            IlluminantObserver iobs = new IlluminantObserver(IlluminantType.D65, ObserverType.CIE_1931, new WhiteReference());
            return new XYZ(x, y, z, iobs);
        }

        /// <summary>
        /// Hue is divided by 360 so all three values lie in 0..1, the form HSBToColor expects.
        /// System.Drawing's GetSaturation and GetBrightness return HSL saturation and lightness.
        /// </summary>
        public static double[] ColorToHSB(Color color)
        {
            return new double[] { color.GetHue() / 360.0, color.GetSaturation(), color.GetBrightness() };
        }

        /// <summary>
        /// Applies the HSL-to-RGB formulas, with hue as a fraction 0..1 and brightness as lightness
        /// to match ColorToHSB; channels are truncated. Example: hue 0, sat 1, brightness 0.5 gives
        /// temp2 1 and temp1 0, and so red (255, 0, 0).
        /// </summary>
        public static Color HSBToColor(double hue, double sat, double brightness)
        {
            double r = 0, g = 0, b = 0;
            if (brightness == 0)
            {
                g = b = r = 0;
            }
            else if (sat == 0)
            {
                g = b = r = brightness;
            }
            else
            {
                double temp2 = ((brightness <= 0.5) ? brightness * (1.0 + sat) : brightness + sat - (brightness * sat));
                double temp1 = 2.0 * brightness - temp2;

                // Red, green and blue are sampled a third of a turn ahead of, at and behind the
                // hue, and a value pushed outside 0..1 is wrapped back once.
                double[] t3 = new double[] { hue + 1.0 / 3.0, hue, hue - 1.0 / 3.0 };
                double[] clr = new double[3];

                for (int i = 0; i < 3; i++)
                {
                    if (t3[i] < 0)
                        t3[i] += 1.0;
                    if (t3[i] > 1)
                        t3[i] -= 1.0;

                    if (6.0 * t3[i] < 1.0)
                        clr[i] = temp1 + (temp2 - temp1) * t3[i] * 6.0;
                    else if (2.0 * t3[i] < 1.0)
                        clr[i] = temp2;
                    else if (3.0 * t3[i] < 2.0)
                        clr[i] = (temp1 + (temp2 - temp1) * ((2.0 / 3.0) - t3[i]) * 6.0);
                    else
                        clr[i] = temp1;
                }

                r = clr[0];
                g = clr[1];
                b = clr[2];
            }
            return Color.FromArgb((int)(255 * r), (int)(255 * g), (int)(255 * b));
        }

        /// <summary>
        /// CMC goes through DeltaECMC with cmcRatio[0] and cmcRatio[1] as lightness and chroma
        /// weights. Every other formula goes to Lab.DeltaE, called on lab2 with lab1 as argument,
        /// and cmcRatio is read only for CMC.
        /// </summary>
        public static double MatchDeltaE(Lab lab1, Lab lab2, DeltaEFormulaType type, double[] cmcRatio)
        {
            if (type == DeltaEFormulaType.CMC)
            {
                return DeltaECMC(lab1, lab2, cmcRatio[0], cmcRatio[1]);
            }
            else
            {
                return lab2.DeltaE(lab1, type);
            }
        }
        /// <summary>
        /// Builds untagged Labs from the first three entries of each array and defers to the Lab
        /// overload.
        /// </summary>
        public static double MatchDeltaE(double[] lab1, double[] lab2, DeltaEFormulaType type, double[] cmcRatio)
        {
            Lab ref1 = new Lab(lab1[0], lab1[1], lab1[2]);
            Lab ref2 = new Lab(lab2[0], lab2[1], lab2[2]);
            return MatchDeltaE(ref1, ref2, type, cmcRatio);
        }

        /// <summary>
        /// The method is called on sampleLab with refLab as the reference. deFormLCH must hold two
        /// weights for CMC and three for CIE2000; other formulas never read it.
        /// </summary>
        public static double DeltaE(Lab refLab, Lab sampleLab, DeltaEFormulaType deForm, double[] deFormLCH)
        {
            double deltaE = 0;
            switch (deForm)
            {
                case DeltaEFormulaType.CMC:
                    deltaE = sampleLab.DeltaE(refLab, deForm, deFormLCH[0], deFormLCH[1]);
                    break;
                case DeltaEFormulaType.CIE2000:
                    deltaE = sampleLab.DeltaE2000(refLab, deFormLCH[0], deFormLCH[1], deFormLCH[2]);
                    break;
                default:
                    deltaE = sampleLab.DeltaE(refLab, deForm);
                    break;
            }

            return deltaE;
        }

        /// <summary>
        /// Builds untagged Labs from the first three entries of each array and defers to the Lab
        /// overload.
        /// </summary>
        public static double DeltaE(double[] refLab, double[] sampleLab, DeltaEFormulaType deForm, double[] deFormLCH)
        {
            Lab rlab = new Lab(refLab[0], refLab[1], refLab[2]);
            Lab slab = new Lab(sampleLab[0], sampleLab[1], sampleLab[2]);

            return DeltaE(rlab, slab, deForm, deFormLCH);
        }

        /// <summary>
        /// Same as the array overload, with the six components passed one by one.
        /// </summary>
        public static double DeltaE(double refL, double refA, double refB, double sampleL, double sampleA, double sampleB, DeltaEFormulaType deForm, double[] deFormLCH)
        {
            Lab rlab = new Lab(refL, refA, refB);
            Lab slab = new Lab(sampleL, sampleA, sampleB);

            return DeltaE(rlab, slab, deForm, deFormLCH);
        }

        /// <summary>
        /// Computes CMC(l:c) with lab1 as the reference, whose L, C and h set the weights. ΔH comes
        /// from the library's default DeltaE between the two colours, less ΔL² and ΔC², and zero l
        /// or c are replaced by 2 and 1.
        /// </summary>
        public static double DeltaECMC(Lab lab1, Lab lab2, double l, double c)
        {
            double sl, sc, sh, t, deltaECMC;
            LChab lch1 = ColorTransform.LabToLChab(lab1);
            LChab lch2 = ColorTransform.LabToLChab(lab2);
            double deltaL = lab2.L - lab1.L;
            double deltaC = lch2.C - lch1.C;
            double dE = lab1.DeltaE(lab2);
            double deltaHSQ = ZalterixMath.Sqrt(dE * dE - deltaL * deltaL - deltaC * deltaC);
            if (l == 0) l = 2.0;
            if (c == 0) c = 1;
            // SL is fixed at 0.511 below L 16 and grows with L above it, e.g. L 50 gives
            // 0.040975*50/(1+0.8825) = 1.088.
            if (lab1.L >= 16) sl = 0.040975 * lab1.L / (1 + 0.01765 * lab1.L);
            else sl = 0.511;
            sc = 0.0638 * lch1.C / (1 + 0.0131 * lch1.C) + 0.638;
            double h4 = ZalterixMath.Sqrt((Math.Pow(lch1.C, 4.0)) / (Math.Pow(lch1.C, 4.0) + 1900.0));
            // 0.01745329 is π/180, so h is in degrees. Hues strictly between 164 and 345 use the
            // 168° form of T, and all others the 35° form.
            if (lch1.h > 164 && lch1.h < 345) t = 0.56 + Math.Abs(0.2 * (Math.Cos(0.01745329 * (168 + lch1.h))));
            else t = 0.36 + Math.Abs(0.4 * (Math.Cos(0.01745329 * (lch1.h + 35))));
            sh = sc * (h4 * t + 1 - h4);
            deltaECMC = ZalterixMath.Sqrt(Math.Pow((deltaL / (l * sl)), 2.0) + Math.Pow((deltaC / (c * sc)), 2.0) + Math.Pow((deltaHSQ / sh), 2.0));

            return deltaECMC;
        }

        /// <summary>
        /// Returns an empty string for any formula not listed.
        /// </summary>
        public static string DeltaEDescriptor(DeltaEFormulaType type)
        {
            string ret = "";

            switch (type)
            {
                case DeltaEFormulaType.CIE2000:
                    ret = "DE (CIE 2000)";
                    break;
                case DeltaEFormulaType.CIE1994:
                    ret = "DE (CIE 1994)";
                    break;
                case DeltaEFormulaType.CMC:
                    ret = "DE (CMC)";
                    break;
                case DeltaEFormulaType.CIE1976:
                    ret = "DE (CIE 1976)";
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Besides the IsValid flag, the samples must sum to more than 0 after rounding to one
        /// place. An all-zero array, or one summing to 0.04, is rejected, while 0.06 rounds to 0.1
        /// and passes.
        /// </summary>
        public static Boolean hasValidRemissionValue(SDMeasurement meas)
        {
            if (!meas.RemissionValue.IsValid)
            {
                return false;
            }

            double s = 0;
            for (int i = 0; i < meas.RemissionValue.Values.Length; i++)
            {
                s += meas.RemissionValue.Values[i];
            }

            if (Math.Round(s, 1) <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// L must lie within 0..128 and a and b within -128..128. The L of -1 set by
        /// NewSDMeasurement fails here, which is how a fresh measurement's Lab counts as unset.
        /// </summary>
        public static Boolean hasValidLabValue(SDMeasurement meas)
        {
            if (!meas.LabValue.IsValid)
            {
                return false;
            }

            if (meas.LabValue.L < 0 || meas.LabValue.L > 128)
            {
                return false;
            }

            if (meas.LabValue.a < -128 || meas.LabValue.a > 128)
            {
                return false;
            }

            if (meas.LabValue.b < -128 || meas.LabValue.b > 128)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only IsValid and a positive sum X+Y+Z are required.
        /// </summary>
        public static Boolean hasValidXYZValue(SDMeasurement meas)
        {
            if (!meas.XYZValue.IsValid)
            {
                return false;
            }

            if ((meas.XYZValue.X + meas.XYZValue.Y + meas.XYZValue.Z) <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The four densities must sum to more than 0 and to no more than 16.
        /// </summary>
        public static Boolean hasValidDensityValue(SDMeasurement meas)
        {
            if (!meas.CMYKValue.IsValid)
            {
                return false;
            }

            double s = meas.CMYKValue.C + meas.CMYKValue.M + meas.CMYKValue.Y + meas.CMYKValue.K;
            if (s <= 0 || s > 16)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches the exact, case-sensitive names of these eight illuminants; any other string,
        /// including null, returns Unknown.
        /// </summary>
        public static IlluminantType stringToIlluminantType(string illum)
        {
            if (IlluminantType.A.ToString().Equals(illum))
            {
                return IlluminantType.A;
            }
            else if (IlluminantType.C.ToString().Equals(illum))
            {
                return IlluminantType.C;
            }
            else if (IlluminantType.D50.ToString().Equals(illum))
            {
                return IlluminantType.D50;
            }
            else if (IlluminantType.D65.ToString().Equals(illum))
            {
                return IlluminantType.D65;
            }
            else if (IlluminantType.D55.ToString().Equals(illum))
            {
                return IlluminantType.D55;
            }
            else if (IlluminantType.D75.ToString().Equals(illum))
            {
                return IlluminantType.D75;
            }
            else if (IlluminantType.F2.ToString().Equals(illum))
            {
                return IlluminantType.F2;
            }
            else if (IlluminantType.F11.ToString().Equals(illum))
            {
                return IlluminantType.F11;
            }

            return IlluminantType.Unknown;
        }

        /// <summary>
        /// Exact, case-sensitive match on the two observer names; any other string gives Unknown.
        /// </summary>
        public static ObserverType stringToObserverType(string obs)
        {
            if (ObserverType.CIE_1964.ToString().Equals(obs))
            {
                return ObserverType.CIE_1964;
            }
            else if (ObserverType.CIE_1931.ToString().Equals(obs))
            {
                return ObserverType.CIE_1931;
            }

            return ObserverType.Unknown;
        }

        /// <summary>
        /// Exact match on five filter names, with Unknown for anything else; XMLNodeToMeas does not
        /// call it, since the filter is not in the XML.
        /// </summary>
        public static Zalterix.ColorLibrary.FilterType stringToFilterType(string filter)
        {
            if (FilterType.NONE_FILTER.ToString().Equals(filter))
            {
                return FilterType.NONE_FILTER;
            }
            else if (FilterType.STATUS_A_FILTER.ToString().Equals(filter))
            {
                return FilterType.STATUS_A_FILTER;
            }
            else if (FilterType.STATUS_E_FILTER.ToString().Equals(filter))
            {
                return FilterType.STATUS_E_FILTER;
            }
            else if (FilterType.STATUS_T_FILTER.ToString().Equals(filter))
            {
                return FilterType.STATUS_T_FILTER;
            }
            else if (FilterType.STATUS_M_FILTER.ToString().Equals(filter))
            {
                return FilterType.STATUS_M_FILTER;
            }
            else
            {
                return FilterType.Unknown;
            }
        }
            

        /// <summary>
        /// Any string other than the exact name of Ref31, including null or empty, reads as Lab.
        /// </summary>
        public static MeasurementModeType stringToMeasurementModeType(string mode)
        {
            if (MeasurementModeType.Ref31.ToString().Equals(mode))
            {
                return MeasurementModeType.Ref31;
            }

            return MeasurementModeType.Lab;
        }

        /// <summary>
        /// Anything other than the exact names Absolute or Paper gives NONE_WHITE.
        /// </summary>
        public static WhiteRefType stringToWhiteRefType(string white)
        {
            if (WhiteRefType.Absolute.ToString().Equals(white))
            {
                return WhiteRefType.Absolute;
            }
            else if (WhiteRefType.Paper.ToString().Equals(white))
            {
                return WhiteRefType.Paper;
            }

            return WhiteRefType.NONE_WHITE;
        }

        /// <summary>
        /// An unrecognised condition falls back to ISOT, not to an Unknown value, so it cannot be
        /// told apart from a real ISOT entry.
        /// </summary>
        public static MeasurementConditionType stringToMeasurementConditionType(string mc)
        {
            if (MeasurementConditionType.ISOT.ToString().Equals(mc))
            {
                return MeasurementConditionType.ISOT;
            }
            else if (MeasurementConditionType.ISOE1.ToString().Equals(mc))
            {
                return MeasurementConditionType.ISOE1;
            }
            else if (MeasurementConditionType.ISOE2.ToString().Equals(mc))
            {
                return MeasurementConditionType.ISOE2;
            }
            else if (MeasurementConditionType.ISOT2.ToString().Equals(mc))
            {
                return MeasurementConditionType.ISOT2;
            }

            return MeasurementConditionType.ISOT;
        }

        /// <summary>
        /// Exact match on Cross, Par and NONE; any other string gives Unknown.
        /// </summary>
        public static PolfilterType stringToPolfilterType(string filter)
        {
            if (PolfilterType.Cross.ToString().Equals(filter))
            {
                return PolfilterType.Cross;
            }
            else if (PolfilterType.Par.ToString().Equals(filter))
            {
                return PolfilterType.Par;
            }
            else if (PolfilterType.NONE.ToString().Equals(filter))
            {
                return PolfilterType.NONE;
            }

            return PolfilterType.Unknown;
        }

        /// <summary>
        /// Null entries are skipped, and all other inks go into one library named Inks, wrapped in
        /// a new single-entry collection.
        /// </summary>
        public static ColorLibraryCollection InksToColorLibraryCollection(Ink[] inks)
        {
            ColorLibrary clib = new ColorLibrary("Inks");

            for (int i = 0; i < inks.Length; i++)
            {
                if (inks[i] != null)
                {
                    SDMeasurement meas = inks[i].ToMeasurement();
                    clib.Measurements.Add(meas);
                }
            }

            ColorLibraryCollection clibs = new ColorLibraryCollection();
            clibs.Add(clib);

            return clibs;
        }

        /// <summary>
        /// Delegates to DotPercentage.Percentage, with the solid density first and the tint density
        /// second.
        /// </summary>
        public static double DotArea(double solidDensity, double tintDensity)
        {
            return DotPercentage.Percentage(solidDensity, tintDensity);
        }

        /// <summary>
        /// A null collection gives 0, and a library whose Measurements list is null adds nothing.
        /// </summary>
        public static int CalcTotalColors(ColorLibraryCollection clibCollection)
        {
            int Total = 0;
            if ((clibCollection == null)) return 0;
            for (int i = 0; i < clibCollection.Count; i++)
            {
                if (clibCollection[i].Measurements != null) Total += clibCollection[i].Measurements.Count;
            }

            return Total;
        }

        /// <summary>
        /// Measures paper-relative densities and returns how much of the second ink's density the
        /// overprint adds on top of the first. Example: paper 0.1, solid1 1.5, solid2 1.3 and
        /// overprint 2.5 give 100*(2.4-1.4)/1.2 = 83.3. A solid2 equal to paper makes Dc 0 and the
        /// double division yields infinity or NaN.
        /// </summary>
        public static double CalcTrapPercent(double paper_d, double solid1_d, double solid2_d, double overprint_d)
        {
            double Dop = overprint_d - paper_d;
            double Da = solid1_d - paper_d;
            double Dc = solid2_d - paper_d;
            return (100.0 * (Dop - Da) / Dc);
        }

        /// <summary>
        /// Works on density arrays and uses the channel among the first three where solid2 is
        /// densest; a tie between the first two goes to index 1. Example: solid2 (0.1, 1.4, 0.2)
        /// selects index 1. It returns -1 when a solid or the overprint array is null, and
        /// paper_cmyk must be non-null.
        /// </summary>
        public static double CalcTrapPercent(double[] paper_cmyk, double[] solid1_cmyk, double[] solid2_cmyk, double[] overprint_cmyk)
        {
            if (solid1_cmyk == null || solid2_cmyk == null || overprint_cmyk == null)
            {
                return -1;
            }
            int idx = 0;
            idx = (solid2_cmyk[0] > solid2_cmyk[1]) ? 0 : 1;
            idx = (solid2_cmyk[2] > solid2_cmyk[idx]) ? 2 : idx;

            double Dop = overprint_cmyk[idx] - paper_cmyk[idx];
            double Da = solid1_cmyk[idx] - paper_cmyk[idx];
            double Dc = solid2_cmyk[idx] - paper_cmyk[idx];

            return 100.0 * ((Dop - Da)) / Dc;
        }

        /// <summary>
        /// Returns -1 when any input is null. FilterType.Unknown uses the unfiltered maximum
        /// density from Ref31ToDensity; any other filter uses per-channel densities from
        /// Ref31ToCMYK and the channel choice of the array overload.
        /// </summary>
        public static double CalcTrapPercent(double[] paper_ref31, double[] solid1_ref31, double[] solid2_ref31, double[] overprint_ref31, FilterType densityFilter)
        {
            if (paper_ref31 == null || solid1_ref31 == null || solid2_ref31 == null || overprint_ref31 == null)
            {
                return -1;
            }

            if (densityFilter == FilterType.Unknown)
            {
                // rule out cmyk and use plain density logic
                double paper_d = Ref31ToDensity(paper_ref31, densityFilter);
                double solid1_d = Ref31ToDensity(solid1_ref31, densityFilter);
                double solid2_d = Ref31ToDensity(solid2_ref31, densityFilter);
                double overprint_d = Ref31ToDensity(overprint_ref31, densityFilter);
                return CalcTrapPercent(paper_d, solid1_d, solid2_d, overprint_d);
            }

            else
            {
                double[] paper_cmyk = Ref31ToCMYK(paper_ref31, densityFilter);
                double[] solid1_cmyk = Ref31ToCMYK(solid1_ref31, densityFilter);
                double[] solid2_cmyk = Ref31ToCMYK(solid2_ref31, densityFilter);
                double[] overprint_cmyk = Ref31ToCMYK(overprint_ref31, densityFilter);
                return CalcTrapPercent(paper_cmyk, solid1_cmyk, solid2_cmyk, overprint_cmyk);
            }
                
        }

        /// <summary>
        /// Returns 0 when the measurement has no valid remission, otherwise the wavelength GraphD
        /// reports for its highest density.
        /// </summary>
        public static Int32 MeasToMaxDensityWaveLength(SDMeasurement meas)
        {
            Int32 ret = 0;

            if (PelvaNix.ColorLib.hasValidRemissionValue(meas))
            {
                GraphD refD = Zalterix.ColorLibrary.ColorTransform.RemissionToGraphD(meas.RemissionValue);
                ret = refD.MaxDensityWaveLength();
            }

            return ret;
        }

        #region private
        /// <summary>
        /// Both grids span 400..700 nm, and index i of the 16-point grid equals index 2i of the
        /// 31-point grid, which Ref31ToRef16 and Ref31ToColor rely on.
        /// </summary>
        private static double[] s_ref16WaveLengths = {400, 420, 440, 460, 480, 500, 520, 540, 560, 580, 600, 620, 640, 660, 680, 700};
        private static double[] s_ref31WaveLengths = {400, 410, 420, 430, 440, 450, 460, 470, 480, 490, 500, 510, 520, 530, 540, 550, 560, 570, 580, 590, 600, 610, 620, 630, 640, 650, 660, 670, 680, 690, 700};
        /// <summary>
        /// Starting defaults read by NewDefaultMeasurement until the write-only properties change
        /// them.
        /// </summary>
        private static IlluminantType s_defaultIlluminant = IlluminantType.D50;
        private static ObserverType s_defaultObserver = ObserverType.CIE_1931;
        private static FilterType s_defaultFilter = FilterType.STATUS_M_FILTER;
        #endregion

    }
}
