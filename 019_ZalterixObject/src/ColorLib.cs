/*
 * Converts colour data between spectral reflectance, CIE XYZ, CIELAB, LCh, RGB, CMY/CMYK, HSB and
 * print density, and computes colour differences, trapping, metamerism and contrast from them.
 * Spectral input is a 31-value reflectance array on a 10 nm grid from 400 to 700 nm. It always
 * passes through CreateRemission31, which clamps the array in place before the ColorTransform
 * routines derive Lab, XYZ, density or CMYK. The direct XYZ/Lab/RGB formulas use a fixed white
 * point of 95.047/100/108.883, whatever illuminant produced the values. Helpers also check and
 * initialise SDMeasurement objects, serialise them and colour libraries to XML, and turn spectra
 * to and from comma-separated text, formatting numbers with en-US cultures so a period is always
 * the decimal separator.
 */
using System;
using System.Resources;

using System.Globalization;
using System.Xml;
using System.Drawing;

using Zalterix.ColorLibrary;
using ZalterixDevices = Zalterix.ZalterixDevices;








namespace Zalterix.Object
{
    /// <summary>
    /// Stateless apart from two lazily created culture caches; every conversion returns a new array
    /// or Color, except that the spectral helpers clamp the caller's reflectance array in place.
    /// </summary>
    public static class ColorLib
    {
        /// <summary>
        /// Cache behind USCulture; stays null until the property is first read.
        /// </summary>
        private static CultureInfo s_USCulture = null;

        /// <summary>
        /// Unmodified en-US culture, created on first read and reused; CSV writing and parsing use
        /// it so a period is the decimal separator under any thread culture.
        /// </summary>
        private static CultureInfo USCulture
        {
            get
            {
                if (s_USCulture == null)
                {
                    s_USCulture = CultureInfo.CreateSpecificCulture("en-US");
                }
                return s_USCulture;
            }
        }


        /// <summary>
        /// Keeps every second sample (indexes 0, 2, …, 30), giving 16 values at 400, 420, …, 700
        /// nm; ref31 needs at least 31 entries or the loop runs past its end.
        /// </summary>
        public static double[] Ref31ToRef16(double[] ref31)
        {
            double[] r = new double[16];
            for (int i = 0; i < 16; i++)
            {
                r[i] = ref31[i * 2];
            }
            return r;
        }

        /// <summary>
        /// The 31 wavelengths, in nm, that every 31-value array in this class is indexed by;
        /// Ref31ToDensity also uses it to turn a density peak index into a wavelength.
        /// </summary>
        public static double[] Ref31WaveLengths { get; } = new double[] {
            400,410,420,430,440,450,460,470,480,490,500,510,520,530,540,550,560,570,580,590,
            600,610,620,630,640,650,660,670,680,690,700};
        private static double[] Ref16WaveLengths { get; } = new double[] {
            400,420,440,460,480,500,520,540,560,580,600,620,640,660,680,700};

        /// <summary>
        /// A 31-value input is only clamped. For any other length, values are taken in order
        /// wherever the matching wavelength lies in 400..700, until 31 are collected. For example,
        /// 36 values at 380..730 nm drop 380 and 390 and keep 400..700. Slots that no wavelength
        /// fills stay 0, and refVals must be at least as long as the wavelengths it is read
        /// against.
        /// </summary>
        public static Remission CreateRemission31(double[] refVals, double[] wavelengths)
        {
            Remission refl = new Remission();
            if (refVals.Length == 31)
            {
                // ValidateRef31 writes into the array it is given, so the caller's own array is
                // clamped here.
                refl.Values = ValidateRef31(refVals);
            }
            else
            {
                double[] ref31 = new double[31];
                // i counts the slots filled and k walks the input; the loop stops when either the
                // input or the 31 slots run out.
                for (int i = 0, k = 0; k < wavelengths.Length && i < ref31.Length; k++)
                {
                    if (wavelengths[k] >= 400 && wavelengths[k] <= 700)
                    {
                        ref31[i++] = refVals[k];
                    }
                }
                refl.Values = ValidateRef31(ref31);
            }
            return refl;
        }

        /// <summary>
        /// Sanitises in place and returns the same array. NaN and ±infinity become 0, and every
        /// other value is clamped to 0..1.5, so 1.7 becomes 1.5 and -0.2 becomes 0.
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
        /// Reflectance goes through Remission and ColorTransform to a Lab struct, and the result is
        /// copied into a plain [L, a, b] array; the illuminant and observer select the weighting.
        /// </summary>
        public static double[] Ref31ToLab(double[] ref31, IlluminantType illum, ObserverType obs)
        {
            double[] lab = new double[3];

            Remission refl = CreateRemission31(ref31, Ref31WaveLengths);
            Lab res = ColorTransform.RemissionToLab(refl, illum, obs);

            lab[0] = res.L;
            lab[1] = res.a;
            lab[2] = res.b;

            return lab;
        }

        /// <summary>
        /// Same path as Ref31ToLab but stops at XYZ, returned as [X, Y, Z].
        /// </summary>
        public static double[] Ref31ToXYZ(double[] ref31, IlluminantType illum, ObserverType obs)
        {
            double[] cieXYZ = new double[3];

            Remission refl = CreateRemission31(ref31, Ref31WaveLengths);
            XYZ res = ColorTransform.RemissionToXYZ(refl, illum, obs);

            cieXYZ[0] = res.X;
            cieXYZ[1] = res.Y;
            cieXYZ[2] = res.Z;

            return cieXYZ;
        }

        /// <summary>
        /// Inverse of XYZToLab with the same white point. f(Y) = (L+16)/116, and a and b offset it
        /// for X and Z. Each term is cubed, and the linear branch is used where the cube is at or
        /// below 0.008856. Example: L=50, a=b=0 gives 66/116≈0.569, whose cube ≈0.184 is above the
        /// threshold, so Y≈18.4 and X≈95.047×0.184≈17.5.
        /// </summary>
        [Obsolete]
        public static double[] LabToXYZ(double L, double a, double b)
        {
            double Xn = 95.047;
            double Yn = 100.0;
            double Zn = 108.883;

            // The base values must be computed before the cubes below, because the linear branches
            // reuse the uncubed value.
            double var_Y = (L + 16.0) / 116.0;
            double var_X = a / 500 + var_Y;
            double var_Z = var_Y - b / 200;

            double val_X = var_X * var_X * var_X;
            double val_Y = var_Y * var_Y * var_Y;
            double val_Z = var_Z * var_Z * var_Z;

            if (val_Y > 0.008856)
                var_Y = val_Y;
            else
                var_Y = ((var_Y - 16.0 / 116.0) / 7.787);
            if (val_X > 0.008856)
                var_X = val_X;
            else
                var_X = ((var_X - 16.0 / 116.0) / 7.787);
            if (val_Z > 0.008856)
                var_Z = val_Z;
            else
                var_Z = ((var_Z - 16.0 / 116.0) / 7.787);

            return new double[] { Xn * var_X, Yn * var_Y, Zn * var_Z };
        }

        /// <summary>
        /// Normalises by the white point, then applies the CIELAB compander: the 0.333 power above
        /// 0.008856, otherwise 7.787·t+16/116. L comes from Y alone, a from X−Y and b from Y−Z. For
        /// example, X, Y and Z equal to the white point give t=1 on each axis, so the result is
        /// L=100, a=0, b=0.
        /// </summary>
        public static double[] XYZToLab(double X, double Y, double Z)
        {
            double var_X = X / 95.047;
            double var_Y = Y / 100.0;
            double var_Z = Z / 108.883;

            if (var_X > 0.008856)
                var_X = Math.Pow(var_X, 0.333);
            else
                var_X = 7.787 * var_X + (16.0 / 116.0);

            if (var_Y > 0.008856)
                var_Y = Math.Pow(var_Y, 0.333);
            else
                var_Y = 7.787 * var_Y + (16.0 / 116.0);

            if (var_Z > 0.008856)
                var_Z = Math.Pow(var_Z, 0.333);
            else
                var_Z = 7.787 * var_Z + (16.0 / 116.0);

            return new double[] { 116.0 * var_Y - 16.0, 500.0 * (var_X - var_Y), 200.0 * (var_Y - var_Z) };
        }

        /// <summary>
        /// Scales XYZ from 0..100 to 0..1, applies the linear-RGB matrix (its coefficients match
        /// the sRGB/D65 one), and then the gamma curve with exponent 0.41667 above 0.0031308 or
        /// 12.92× below. Negative matrix results take the linear branch, so Math.Pow never sees
        /// them, and they end up clamped to 0. The white point comes out near 1 per channel, which
        /// gives about 255.
        /// </summary>
        public static byte[] XYZToRGB(double X, double Y, double Z)
        {
            double r = (X / 100);
            double g = (Y / 100);
            double b = (Z / 100);

            double newr = r * 3.2406 + g * -1.5372 + b * -0.4986;
            double newg = r * -0.9689 + g * 1.8758 + b * 0.0415;
            double newb = r * 0.0557 + g * -0.2040 + b * 1.0570;

            if (newr > 0.0031308)
                newr = 1.055 * Math.Pow(newr, 0.41667) - 0.055;
            else
                newr = 12.92 * newr;
            if (newg > 0.0031308)
                newg = 1.055 * Math.Pow(newg, 0.41667) - 0.055;
            else
                newg = 12.92 * newg;
            if (newb > 0.0031308)
                newb = 1.055 * Math.Pow(newb, 0.41667) - 0.055;
            else
                newb = 12.92 * newb;

            // scale to 255
            int ir = (int)(newr * 255);
            // The cast truncates rather than rounds, so 0.999×255 = 254.7 becomes 254.
            int ig = (int)(newg * 255);
            int ib = (int)(newb * 255);

            // clamp to 0..255
            if (ir < 0) ir = 0;
            if (ir > 255) ir = 255;
            if (ig < 0) ig = 0;
            if (ig > 255) ig = 255;
            if (ib < 0) ib = 0;
            if (ib > 255) ib = 255;

            // pack into the return vector
            return new byte[] { (byte)ir, (byte)ig, (byte)ib };
        }

        /// <summary>
        /// Goes through the obsolete LabToXYZ and so uses its fixed white point; the output is
        /// clamped 8-bit RGB.
        /// </summary>
        public static byte[] LabToRGB(double L, double a, double b)
        {
            double[] XYZ = LabToXYZ(L, a, b);

            return XYZToRGB(XYZ[0], XYZ[1], XYZ[2]);
        }

        /// <summary>
        /// Lab is computed under D50 with the 1931 observer, then rendered through LabToColor.
        /// </summary>
        public static Color Ref31ToColor(double[] ref31)
        {
            double[] lab = Ref31ToLab(ref31, IlluminantType.D50, ObserverType.CIE_1931);
            return LabToColor(lab);
        }

        /// <summary>
        /// Reads only the first three entries of inLab; extra entries, such as LabCh's C and h, are
        /// ignored.
        /// </summary>
        public static Color LabToColor(double[] inLab)
        {
            byte[] rgb = LabToRGB(inLab[0], inLab[1], inLab[2]);

            return Color.FromArgb(rgb[0], rgb[1], rgb[2]);
        }

        public static Color LabToColor(double L, double a, double b)
        {
            byte[] rgb = LabToRGB(L, a, b);

            return Color.FromArgb(rgb[0], rgb[1], rgb[2]);
        }

        /// <summary>
        /// Treats CMY as a simple complement: C=20 gives (1−0.2)×255 = 204. Inputs outside 0..100
        /// make a component fall outside 0..255, and Color.FromArgb throws ArgumentException for
        /// that.
        /// </summary>
        public static Color CMYToColor(int C, int M, int Y)
        {
            // The following code converts CMY (value betwen 0-100) to 
            // RGB (0-255) value
            double fc = ((float)C / 100);
            double fm = ((float)M / 100);
            double fy = ((float)Y / 100);

            int r = (int)((1 - fc) * 255);
            int g = (int)((1 - fm) * 255);
            int b = (int)((1 - fy) * 255);

            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Same arithmetic as CMYToColor, but the ints are cast straight to bytes instead of going
        /// through Color.FromArgb.
        /// </summary>
        public static byte[] CMYToRGB(int C, int M, int Y)
        {
            // The following code converts CMY (value betwen 0-100) to 
            // RGB (0-255) value
            double fc = ((float)C / 100);
            double fm = ((float)M / 100);
            double fy = ((float)Y / 100);

            int r = (int)((1 - fc) * 255);
            int g = (int)((1 - fm) * 255);
            int b = (int)((1 - fy) * 255);

            return new byte[] { (byte)r, (byte)g, (byte)b };
        }

        /// <summary>
        /// Inverse of CMYToRGB with rounding to whole percent, so R=204 gives round((1−0.8)×100) =
        /// 20.
        /// </summary>
        public static int[] RGBToCMY(byte R, byte G, byte B)
        {
            int C = (int)Math.Round((1 - (float)R / 255) * 100);
            int M = (int)Math.Round((1 - (float)G / 255) * 100);
            int Y = (int)Math.Round((1 - (float)B / 255) * 100);

            return new int[] { C, M, Y };
        }

        /// <summary>
        /// Moves the common part of C, M and Y into K: k is the smallest of the three fractions,
        /// capped at 1, and each remaining ink is rescaled by 1/(1−k). Example: C=60, M=40, Y=20
        /// gives k=0.2, c=0.4/0.8=0.5, m=0.25, y=0. The result holds fractions 0..1, not
        /// percentages.
        /// </summary>
        public static double[] CMYToCMYK(int C, int M, int Y)
        {
            double c = C / 100.0;
            double m = M / 100.0;
            double y = Y / 100.0;

            double k = 1;
            if (c < k)
            {
                k = c;
            }

            if (m < k)
            {
                k = m;
            }

            if (y < k)
            {
                k = y;
            }

            // Pure black (all 100) makes k=1; this branch avoids dividing by 1−k = 0.
            if (k == 1)
            {
                c = 0;
                m = 0;
                y = 0;
            }
            else
            {
                c = (c - k) / (1 - k);
                m = (m - k) / (1 - k);
                y = (y - k) / (1 - k);
            }

            return new double[] { c, m, y, k };
        }

        /// <summary>
        /// Inverse of CMYToCMYK, returning rounded percentages. Continuing the example, c=0.5 and
        /// k=0.2 give 0.5×0.8+0.2 = 0.6, which is 60.
        /// </summary>
        public static int[] CMYKToCMY(double C, double M, double Y, double K)
        {
            int c = (int)Math.Round(1.0 * 100 * (C * (1 - K) + K));
            int m = (int)Math.Round(1.0 * 100 * (M * (1 - K) + K));
            int y = (int)Math.Round(1.0 * 100 * (Y * (1 - K) + K));

            return new int[] { c, m, y };
        }

        /// <summary>
        /// Chains Lab→RGB→CMY→CMYK, so the result carries 8-bit and whole-percent rounding from the
        /// steps in between.
        /// </summary>
        public static double[] LabToCMYK(double L, double a, double b)
        {
            byte[] rgb = LabToRGB(L, a, b);

            int[] cmy = RGBToCMY(rgb[0], rgb[1], rgb[2]);

            return CMYToCMYK(cmy[0], cmy[1], cmy[2]);
        }

        /// <summary>
        /// CMY→RGB→XYZ→Lab, all with the fixed white point of XYZToLab.
        /// </summary>
        public static double[] CMYToLab(int C, int M, int Y)
        {

            byte[] rgb = CMYToRGB(C, M, Y);

            double[] xyz = RGBToXYZ(rgb[0], rgb[1], rgb[2]);

            return XYZToLab(xyz[0], xyz[1], xyz[2]);
        }

        /// <summary>
        /// Expects C, M, Y and K densities at indexes 0..3. Each is capped at 2.5 and scaled to
        /// 0..1, K is folded into each ink as ink·(1−k)+k, and the complement is scaled to 0..255.
        /// Example: C=1.25 and K=0.5 become 0.5 and 0.2, then 0.5×0.8+0.2 = 0.6, so red is 102.
        /// </summary>
        public static Color DensityToColor(double[] inDensity)
        {
            double max = 2.5;
            // Only the upper bound is capped here; a negative density gives a channel above 255,
            // which the clamp below brings back to 255.
            double c = inDensity[0] > max ? max : inDensity[0];
            double m = inDensity[1] > max ? max : inDensity[1];
            double y = inDensity[2] > max ? max : inDensity[2];
            double k = inDensity[3] > max ? max : inDensity[3];

            c /= max;
            m /= max;
            y /= max;
            k /= max;

            c = (c * (1 - k)) + k;
            m = (m * (1 - k)) + k;
            y = (y * (1 - k)) + k;

            double r = (1 - c) * 255;
            double g = (1 - m) * 255;
            double b = (1 - y) * 255;

            r = r > 255 ? 255 : r;
            g = g > 255 ? 255 : g;
            b = b > 255 ? 255 : b;

            r = r < 0 ? 0 : r;
            g = g < 0 ? 0 : g;
            b = b < 0 ? 0 : b;

            return Color.FromArgb((int)r, (int)g, (int)b);

        }


        /// <summary>
        /// Defaults to D50 and the 1931 observer. It returns the five-value [L, a, b, C, h] array
        /// that CalcDeltaLabChH expects.
        /// </summary>
        public static double[] Ref31ToLabCh(double[] ref31)
        {
            return Ref31ToLabCh(ref31,IlluminantType.D50, ObserverType.CIE_1931);
        }

        public static double[] Ref31ToLabCh(double[] ref31, IlluminantType illum, ObserverType obs)
        {
            double[] lab = Ref31ToLab(ref31, illum, obs);

            return LabToLabCh(lab[0], lab[1], lab[2]);
        }

        /// <summary>
        /// Each density channel from ColorTransform is clamped to 0..4 and returned in C, M, Y, K
        /// order.
        /// </summary>
        public static double[] Ref31ToCMYK(double[] ref31, FilterType fs)
        {
            CMYK res = ColorTransform.RemissionToCMYK(CreateRemission31(ref31, Ref31WaveLengths), fs);

            return new double[] { ValidateDensity(res.C), ValidateDensity(res.M), ValidateDensity(res.Y), ValidateDensity(res.K) };
        }

        /// <summary>
        /// With FilterType.Unknown the density is the largest value of the spectral density curve;
        /// since the search starts at 0, an all-negative curve yields 0. Any other filter uses
        /// ColorTransform's MainDensity. Both results are clamped by ValidateDensity.
        /// </summary>
        public static double Ref31ToDensity(double[] ref31, FilterType ftype)
        {
            double d = 0;
            if (ftype == FilterType.Unknown)
            {
                GraphD res = ColorTransform.RemissionToGraphD(CreateRemission31(ref31, Ref31WaveLengths));
                double max = 0;
                foreach (var item in res.Values)
                {
                    max = Math.Max(max, item);
                }

                d = max;
            }
            else
            {
                d = ColorTransform.RemissionToCMYK(CreateRemission31(ref31, Ref31WaveLengths), ftype).MainDensity;
            }

            d = ValidateDensity(d);

            return d;
        }

        /// <summary>
        /// Same selection as the two-argument overload, also reporting the wavelength of the peak.
        /// Peak index i maps to 400+10·i nm, and the strict comparison keeps the first of equal
        /// peaks. If no value exceeds 0 the wavelength stays 400. For a named filter it is set to
        /// 0.
        /// </summary>
        public static double Ref31ToDensity(double[] ref31, FilterType ftype, out int wavelength)
        {
            double d = 0;
            if (ftype == FilterType.Unknown)
            {
                GraphD res = ColorTransform.RemissionToGraphD(CreateRemission31(ref31, Ref31WaveLengths));
                double max = 0;
                wavelength = (int)Ref31WaveLengths[0];
                for (int i = 0; i < res.Values.Length; i++)
                {
                    if (res.Values[i] > max)
                    {
                        max = res.Values[i];
                        wavelength = (int)Ref31WaveLengths[i];
                    }
                }

                d = max;
            }
            else
            {
                CMYK cmyk = ColorTransform.RemissionToCMYK(CreateRemission31(ref31, Ref31WaveLengths), ftype);
                wavelength = 0;
                d = cmyk.MainDensity;
            }

            d = ValidateDensity(d);

            return d;
        }

        /// <summary>
        /// NaN and ±infinity become 0, and every other value is clamped to 0..4.
        /// hasValidDensityValue's upper limit of 16 equals four channels at this maximum.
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
        /// Converts hue from degrees to radians for cos/sin: C=10, h=90 gives a≈0 and b=10.
        /// </summary>
        public static double[] LChToLab(double[] lch)
        {
            return new double[] {
                                lch[0],
                                lch[1] * Math.Cos(2 * Math.PI * lch[2] / 360), 
                                lch[1] * Math.Sin(2 * Math.PI * lch[2] / 360)};
        }

        /// <summary>
        /// Chroma is capped at 128. Atan2 yields −180..180 degrees, so only the second loop ever
        /// changes the value, adding 360 to negatives: a=0, b=−10 gives −90, which becomes 270. A
        /// neutral colour (a=b=0) gets hue 0.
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
            lch[2] = 180 * Math.Atan2(lab[2], lab[1]) / Math.PI;
            while (lch[2] > 360)
                lch[2] -= 360;
            while (lch[2] < 0)
                lch[2] += 360;

            return lch;
        }

        /// <summary>
        /// Same chroma cap and hue normalisation as LabToLCh, but it keeps a and b and returns five
        /// values [L, a, b, C, h].
        /// </summary>
        public static double[] LabToLabCh(double L, double a, double b)
        {
            double[] labch = new double[5];
            labch[0] = L;
            labch[1] = a;
            labch[2] = b;
            labch[3] = Math.Sqrt(a * a + b * b);
            if (labch[3] > 128)
            {
                labch[3] = 128;
            }
            labch[4] = 180 * Math.Atan2(b, a) / Math.PI;
            while (labch[4] > 360)
                labch[4] -= 360;
            while (labch[4] < 0)
                labch[4] += 360;

            return labch;
        }

        /// <summary>
        /// Comparison-style ordering by hue angle alone, returning −1, 0 or 1; lightness and chroma
        /// are ignored, and neutrals (hue 0) sort first.
        /// </summary>
        public static int compareLabByHue(double[] lab1, double[] lab2)
        {
            double[] Hue1 = LabToLabCh(lab1[0], lab1[1], lab1[2]);
            double[] Hue2 = LabToLabCh(lab2[0], lab2[1], lab2[2]);

            if (Hue1[4] > Hue2[4]) return 1;
            if (Hue1[4] < Hue2[4]) return -1;
            return 0;
        }

        /// <summary>
        /// Decodes 8-bit sRGB: values above 0.04045 use ((v+0.055)/1.055)^2.4, smaller ones
        /// v/12.92. It then scales to 0..100 and applies the RGB-to-XYZ matrix, so white
        /// (255,255,255) gives about 95.05, 100, 108.9.
        /// </summary>
        public static double[] RGBToXYZ(byte R, byte G, byte B)
        {
            double r = R / 255.0;
            double g = G / 255.0;
            double b = B / 255.0;

            if (r > 0.04045)
                r = Math.Pow((r + 0.055) / 1.055, 2.4);
            else
                r = r / 12.92;
            if (g > 0.04045)
                g = Math.Pow((g + 0.055) / 1.055, 2.4);
            else
                g = g / 12.92;
            if (b > 0.04045)
                b = Math.Pow((b + 0.055) / 1.055, 2.4);
            else
                b = b / 12.92;

            r = r * 100;
            g = g * 100;
            b = b * 100;

            return new double[] {r * 0.4124 + g * 0.3576 + b * 0.1805,
				r * 0.2126 + g * 0.7152 + b * 0.0722,
				r * 0.0193 + g * 0.1192 + b * 0.9505};
        }

        /// <summary>
        /// Hue from System.Drawing is 0..360 and is divided to 0..1 to match HSBToColor's input;
        /// saturation and brightness are already 0..1.
        /// </summary>
        public static double[] ColorToHSB(System.Drawing.Color color)
        {
            return new double[] {(double)color.GetHue() / (double)360,
                                 color.GetSaturation(),
                                 color.GetBrightness()};
        }

        /// <summary>
        /// RGB→XYZ→Lab, both with the fixed D65 white point.
        /// </summary>
        public static double[] ColorToLab(System.Drawing.Color color)
        {
            double[] XYZ = RGBToXYZ(color.R, color.G, color.B);
            double[] Lab = XYZToLab(XYZ[0], XYZ[1], XYZ[2]);

            return Lab;
        }

        /// <summary>
        /// Uses the HSL model with hue in 0..1: t1 and t2 are the upper and lower bounds, and each
        /// channel samples a piecewise-linear hue curve shifted by +1/3, 0 and −1/3. Example: hue
        /// 0, sat 1, brightness 0.5 gives t1=1 and t2=0. Red (offset 1/3) falls in the flat t1
        /// segment and green and blue come out 0, so the result is (255,0,0). Components are
        /// truncated, not rounded.
        /// </summary>
        public static System.Drawing.Color HSBToColor(double hue, double sat, double brightness)
        {
            double r = 0;
            double g = 0;
            double b = 0;
            if (brightness == 0)
            {
                b = 0;
                g = b;
                r = g;
            }
            else
            {
                if (sat == 0)
                {
                    r = brightness;
                    g = r;
                    b = g;
                }
                else
                {
                    double t1;
                    if (brightness <= 0.5)
                        t1 = brightness * (1.0 + sat);
                    else
                        t1 = brightness + sat - (brightness * sat);
                    double t2 = 2.0 * brightness - t1;

                    // The three hue offsets for red, green and blue; each is wrapped into 0..1
                    // inside the loop before it is classified.
                    double[] Rt3cB = new double[] { hue + ((double)1 / (double)3), hue, hue - ((double)1 / (double)3) };
                    double[] clrandsh = new double[3];
                    for (int i = 0; i < 3; i++)
                    {
                        if (Rt3cB[i] < 0)
                            Rt3cB[i]++;
                        if (Rt3cB[i] > 1)
                            Rt3cB[i]--;

                        if (((double)6 * Rt3cB[i]) < 1)
                            clrandsh[i] = (t2 + ((t1 - t2) * 6.0 * Rt3cB[i]));
                        else if ((2.0 * Rt3cB[i]) < 1)
                            clrandsh[i] = t1;
                        else if ((3.0 * Rt3cB[i]) < 2)
                            clrandsh[i] = (t2 + ((t1 - t2) * ((double)2 / (double)3 - Rt3cB[i]) * 6.0));
                        else
                            clrandsh[i] = t2;
                    }
                    r = clrandsh[0];
                    g = clrandsh[1];
                    b = clrandsh[2];
                }
            }

            return System.Drawing.Color.FromArgb((int)(255.0 * r), (int)(255.0 * g), (int)(255.0 * b));
        }

        /// <summary>
        /// CIE 1976 difference, a plain Euclidean distance in Lab; no k factors apply.
        /// </summary>
        public static double DeltaE76(double[] refLab, double[] sampleLab)
        {
            return DeltaE(refLab, sampleLab, DeltaEFormulaType.CIE1976, null);
        }

        /// <summary>
        /// Unpacks the first three entries of each array and delegates to the scalar overload.
        /// </summary>
        public static double DeltaE(double[] refLab,
                                    double[] sampleLab,
                                    DeltaEFormulaType defFormula, double[] kFactors)
        {
            return DeltaE(refLab[0], refLab[1], refLab[2],
                          sampleLab[0], sampleLab[1], sampleLab[2],
                          defFormula, kFactors);
        }

        /// <summary>
        /// The sample is the receiver and the reference the argument of Lab.DeltaE. CMC takes k
        /// factors from indexes 0 and 1 and CIEDE2000 from indexes 0..2 (kL, kC, kH). A null or
        /// too-short kFactors array, or any other formula, falls back to the formula's default
        /// call.
        /// </summary>
        public static double DeltaE(double refL, double refA, double refB,
                                    double sampleL, double sampleA, double sampleB,
                                    DeltaEFormulaType deFormula, double[] kFactors)
        {
            Lab refLab = new Lab(refL, refA, refB);
            Lab sampleLab = new Lab(sampleL, sampleA, sampleB);

            double res = 0;
            switch (deFormula)
            {
                case DeltaEFormulaType.CMC:
                    if (kFactors != null && kFactors.Length >= 2)
                    {
                        res = sampleLab.DeltaE(refLab, DeltaEFormulaType.CMC, kFactors[0], kFactors[1]);
                    }
                    else
                    {
                        res = sampleLab.DeltaE(refLab, deFormula);
                    }
                    break;
                case DeltaEFormulaType.CIE2000:
                    if (kFactors != null && kFactors.Length >= 3)
                    {
                        double kL = kFactors[0];
                        double kC = kFactors[1];
                        double kH = kFactors[2];
                        res = sampleLab.DeltaE2000(refLab, kL, kC, kH);
                    }
                    else
                    {
                        res = sampleLab.DeltaE(refLab, deFormula);
                    }
                    break;
                default:
                    res = sampleLab.DeltaE(refLab, deFormula);
                    break;
            }


            return res;
        }

        /// <summary>
        /// A valid spectrum whose values sum to 0.004 rounds to 0.00 and is treated as absent; the
        /// sum only needs to be positive, so negative samples can be offset by positive ones.
        /// </summary>
        public static bool hasValidRemissionValue(ZalterixDevices.SDMeasurement meas)
        {
            // Checks if the measurement contains a non-zero remission spectrum
            if (!meas.RemissionValue.IsValid)
            {
                return false;
            }
            else
            {
                double sum = 0;

                for (int i = 0; i < meas.RemissionValue.Values.Length; i++)
                {
                    sum += meas.RemissionValue.Values[i];
                }

                return (Math.Round(sum, 2) > 0);
            }
        }
        /// <summary>
        /// L is set to −1 so that hasValidLabValue rejects the new measurement until real Lab data
        /// is stored. Any exception from assigning the filter is swallowed.
        /// </summary>
        public static ZalterixDevices.SDMeasurement NewSDMeasurement()
        {
            ZalterixDevices.SDMeasurement tmp = new ZalterixDevices.SDMeasurement();
            tmp.LabValue.L = -1;
            try
            {
                tmp.Filter = FilterType.Unknown;
            }
            catch (Exception)
            {
            }
            return tmp;
        }

        /// <summary>
        /// Builds a new measurement on every read, preset to Status E, D50 and the 1931 observer.
        /// </summary>
        public static ZalterixDevices.SDMeasurement NewDefaultMeasurement
        {
            get
            {
                ZalterixDevices.SDMeasurement tmp = NewSDMeasurement();
                tmp.Filter = FilterType.STATUS_E_FILTER;
                tmp.Illuminant = IlluminantType.D50;
                tmp.Observer = ObserverType.CIE_1931;
                return tmp;
            }
        }

        /// <summary>
        /// Accepts L from 0 to 128 and a, b from −128 to 128, bounds included.
        /// </summary>
        public static bool hasValidLabValue(ZalterixDevices.SDMeasurement meas)
        {
            // Checks if the measurement contains a Lab value within the valid range
            if (!meas.LabValue.IsValid)
            {
                return false;
            }
            else
            {
                if (meas.LabValue.L < 0 || meas.LabValue.L > 128) return false;
                if (meas.LabValue.a < -128 || meas.LabValue.a > 128) return false;
                if (meas.LabValue.b < -128 || meas.LabValue.b > 128) return false;

                return true;
            }
        }

        /// <summary>
        /// A valid XYZ value counts only if X+Y+Z is above 0.
        /// </summary>
        public static bool hasValidXYZValue(ZalterixDevices.SDMeasurement meas)
        {
            // Checks if the measurement contains a non-zero XYZ value
            if (!meas.XYZValue.IsValid)
            {
                return false;
            }
            else
            {
                return (meas.XYZValue.X + meas.XYZValue.Y + meas.XYZValue.Z > 0);
            }
        }

        /// <summary>
        /// The four densities must sum to more than 0 and at most 16.
        /// </summary>
        public static bool hasValidDensityValue(ZalterixDevices.SDMeasurement meas)
        {
            // Checks if the measurement contains a non-zero CMYK value
            if (!meas.CMYKValue.IsValid)
            {
                return false;
            }
            else
            {
                double total = meas.CMYKValue.C + meas.CMYKValue.M + meas.CMYKValue.Y + meas.CMYKValue.K;
                return (total > 0 && total <= 16.0);
            }
        }

        public static double DotArea(double solidDensity, double tintDensity)
        {
            return DotPercentage.Percentage(solidDensity, tintDensity);
        }

        /// <summary>
        /// The trapping channel is whichever of C, M and Y (indexes 0..2) is largest in the second
        /// solid; K is not considered. The result is
        /// 100·((overprint−paper)−(solid1−paper))/(solid2−paper) on that channel. Example: paper
        /// 0.1, solid1 0.2, solid2 1.4, overprint 1.2 gives 100×(1.1−0.1)/1.3 ≈ 76.9. If solid2
        /// equals paper, the double division gives infinity or NaN.
        /// </summary>
        public static double CalcTrapPercent(double[] paper_cmyk, double[] solid1_cmyk, double[] solid2_cmyk, double[] overprint_cmyk)
        {
            if (solid1_cmyk == null || solid2_cmyk == null || overprint_cmyk == null)
            {
                return -1;
            }

            // On ties the earlier channel stays selected, because the comparisons are strict.
            int trappingIndex = (solid2_cmyk[0] > solid2_cmyk[1]) ? 0 : 1;
            trappingIndex = (solid2_cmyk[2] > solid2_cmyk[trappingIndex]) ? 2 : trappingIndex;

            double num = overprint_cmyk[trappingIndex] - paper_cmyk[trappingIndex];
            double denom1 = solid1_cmyk[trappingIndex] - paper_cmyk[trappingIndex];
            double denom2 = solid2_cmyk[trappingIndex] - paper_cmyk[trappingIndex];

            return 100.0 * (num - denom1) / denom2;
        }

        /// <summary>
        /// Returns −1 if any spectrum is null. Otherwise each spectrum is converted to clamped CMYK
        /// densities with the same filter before the density overload is applied.
        /// </summary>
        public static double CalcTrapPercent(double[] paper_ref31, double[] solid1_ref31, double[] solid2_ref31, double[] overprint_ref31, FilterType densityFilter)
        {
            if (paper_ref31 == null || solid1_ref31 == null || solid2_ref31 == null || overprint_ref31 == null)
            {
                return -1;
            }

            double[] paper_cmyk = Ref31ToCMYK(paper_ref31, densityFilter);
            double[] solid1_cmyk = Ref31ToCMYK(solid1_ref31, densityFilter);
            double[] solid2_cmyk = Ref31ToCMYK(solid2_ref31, densityFilter);
            double[] overprint_cmyk = Ref31ToCMYK(overprint_ref31, densityFilter);

            return CalcTrapPercent(paper_cmyk, solid1_cmyk, solid2_cmyk, overprint_cmyk);
        }

        /// <summary>
        /// Returns 0 when the measurement has no usable remission; otherwise it asks the density
        /// curve of the stored remission for the wavelength of its peak.
        /// </summary>
        public static int MeasToMaxDensityWaveLength(ZalterixDevices.SDMeasurement meas)
        {
            int max = 0;
            if (hasValidRemissionValue(meas))
            {
                max = ColorTransform.RemissionToGraphD(meas.RemissionValue).MaxDensityWaveLength();
            }
            return max;
        }


        /// <summary>
        /// Both inputs must be five-value [L, a, b, C, h] arrays such as LabToLabCh returns. All
        /// inputs and most outputs are rounded to 2 decimals, and Sqrt(Pow(x,2)) is simply |x|.
        /// </summary>
        public static double[] CalcDeltaLabChH(double[] refLabCh, double[] sampleLabCh)
        {
            // Computes the absolute delta values of L*, a*, b*, C*, the hue angle difference
            // and the hue difference of the reference and sample CIEL*a*b* values
            //	 DH = Math.sqrt((sample.a - refe.a) ^ 2 + (sample.b - refe.b) ^ 2 - (sample.C - refe.C) ^ 2)

            double sampleL = Math.Round(sampleLabCh[0],2);
            double sampleA = Math.Round(sampleLabCh[1], 2);
            double sampleB = Math.Round(sampleLabCh[2], 2);

            double sampleC = Math.Round(sampleLabCh[3], 2);
            double sampleH = Math.Round(sampleLabCh[4], 2);

            double refeL = Math.Round(refLabCh[0], 2);
            double refeA = Math.Round(refLabCh[1], 2);
            double refeB = Math.Round(refLabCh[2], 2);
            double refeC = Math.Round(refLabCh[3], 2);
            double refeH = Math.Round(refLabCh[4], 2);

                double DL = Math.Round(Math.Sqrt(Math.Pow((sampleL - refeL), 2)), 2);

            double Da = Math.Round(Math.Sqrt(Math.Pow((sampleA - refeA), 2)), 2);

            double Db = Math.Round(Math.Sqrt(Math.Pow((sampleB - refeB), 2)), 2);

            double DC = Math.Round(Math.Sqrt(Math.Pow((sampleC - refeC), 2)), 2);

            // Hue angle difference on the circle, taking the shorter way round: 350 and 10 give
            // min(340, 20) = 20.
            double DEH = Math.Min((360 - Math.Abs(sampleH - refeH)), Math.Abs(sampleH - refeH));

            // Where rounding makes the chroma change outweigh the a/b change, the radicand is taken as 0.
            double DH = Math.Round(Math.Sqrt(Math.Max(0, Math.Pow((sampleA - refeA), 2) + Math.Pow((sampleB - refeB), 2) - Math.Pow((sampleC - refeC), 2))), 2);

            return new double[] { DL, Da, Db, DC, DEH, DH };
        }

        public static double CalcMatamerismIndex(double[] refRef31, double[] sampleRef31,
                                                 IlluminantType refIllum, IlluminantType sampleIllum,
                                                 ObserverType obs)
        {
            // Computes the metamerism index from a reference and a sample according to
            // DIN 6172 and and ISO 13655 as
            //    MI = Math.Sqrt[((ref_L*_refIllum - sample_L*_refIllum) - (ref_L*_sampleIllum - sample_L*_sampleIllum)) ^ 2 +
            //                   ((ref_a*_refIllum - sample_a*_refIllum) - (ref_a*_sampleIllum - sample_a*_sampleIllum)) ^ 2 +
            //                   ((ref_b*_refIllum - sample_b*_refIllum) - (ref_b*_sampleIllum - sample_b*_sampleIllum)) ^ 2]
            // where
            //   ref_L*_refIllum   =   Ref_L* Value of Reference under refIllum/obs
            //   ref_L*_sampleIllum =   Ref_L* Value of Reference under sampleIllum/obs
            //   sample_L*_refIllum =   Ref_L* Value of Sample under refIllum/obs
            //   sample_L*_sampleIllum = Ref_L* Value of Sample under sampleIllum/obs

            double[] ref_Lab_refIllum = Ref31ToLab(refRef31, refIllum, obs);
            double[] ref_Lab_sampleLum = Ref31ToLab(refRef31, sampleIllum, obs);

            double[] sample_Lab_refIllum = Ref31ToLab(sampleRef31, refIllum, obs);
            double[] sample_Lab_sampleLum = Ref31ToLab(sampleRef31, sampleIllum, obs);

            double L = sample_Lab_refIllum[0] - ref_Lab_refIllum[0];
            double a = sample_Lab_refIllum[1] - ref_Lab_refIllum[1];
            double b = sample_Lab_refIllum[2] - ref_Lab_refIllum[2];

            double L2 = sample_Lab_sampleLum[0] - ref_Lab_sampleLum[0];
            double a2 = sample_Lab_sampleLum[1] - ref_Lab_sampleLum[1];
            double b2 = sample_Lab_sampleLum[2] - ref_Lab_sampleLum[2];

            return Math.Round(Math.Sqrt((L - L2) * (L - L2) +
                                       (a - a2) * (a - a2) +
                                       (b - b2) * (b - b2)),2);
        }

        /// <summary>
        /// Ratio of the Y tristimulus of the spectrum over black to the one over white: Y=72 over
        /// black and Y=80 over white give 0.9. A white Y of 0 gives infinity or NaN.
        /// </summary>
        public static double CalcContrastRatio(double[] ref31_onWhite, double[] ref31_onBlack, IlluminantType illum, ObserverType obs)
        {

            double[] refWhiteValue = Ref31ToXYZ(ref31_onWhite, illum, obs);
            double[] refBlackValue = Ref31ToXYZ(ref31_onBlack, illum, obs);

            return refBlackValue[1] / refWhiteValue[1];
        }

        /// <summary>
        /// Rounds each value to 4 decimals and formats it with a period, then strips the trailing
        /// comma: [0.5, 1] becomes "0.5000,1.0000".
        /// </summary>
        public static string Ref31ToCSVString(double[] ref31)
        {
            string str = string.Empty;

            for (int i = 0; i < ref31.Length; i++)
            {
                str = string.Concat(str, Math.Round(ref31[i], 4).ToString("F4", USCulture));
                str += ",";
            }

            return str.TrimEnd(new char[] { ',' });
        }

        /// <summary>
        /// Inverse of Ref31ToCSVString. The result has one entry per comma-separated field, not a
        /// fixed 31, and a field that does not parse as a number leaves 0 in its slot.
        /// </summary>
        public static double[] CSVStringToRef31(string csvString)
        {
            var words = csvString.Trim().Split(new char[] { ',' });
            var values = new double[words.Length];

            for (int i = 0; i < values.Length; i++)
            {
                double tmp;

                if (double.TryParse(words[i].Trim(), NumberStyles.Any, USCulture.NumberFormat, out tmp))
                {
                    values[i] = tmp;
                }
            }

            return values;
        }

        /// <summary>
        /// Case-sensitive exact match against the enum names of five filter types; any other text,
        /// including null, yields FilterType.Unknown.
        /// </summary>
        public static FilterType StringToFilterType(string filter)
        {
            if (FilterType.NONE_FILTER.ToString().Equals(filter))
            {
                return FilterType.NONE_FILTER;
            }
            else if (FilterType.STATUS_A_FILTER.ToString().Equals(filter))
            {
                return FilterType.STATUS_A_FILTER;
            }
            else if (FilterType.STATUS_T_FILTER.ToString().Equals(filter))
            {
                return FilterType.STATUS_T_FILTER;
            }
            else if (FilterType.DIN16536.ToString().Equals(filter))
            {
                return FilterType.DIN16536;
            }
            else if (FilterType.STATUS_E_FILTER.ToString().Equals(filter))
            {
                return FilterType.STATUS_E_FILTER;
            }

            return FilterType.Unknown;
        }

        /// <summary>
        /// Case-sensitive match against eight illuminant names; anything else gives
        /// IlluminantType.Unknown.
        /// </summary>
        public static IlluminantType StringToIlluminantType(string illum)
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
            else if (IlluminantType.D55.ToString().Equals(illum))
            {
                return IlluminantType.D55;
            }
            else if (IlluminantType.D65.ToString().Equals(illum))
            {
                return IlluminantType.D65;
            }
            else if (IlluminantType.D75.ToString().Equals(illum))
            {
                return IlluminantType.D75;
            }
            else if (IlluminantType.F2.ToString().Equals(illum))
            {
                return IlluminantType.F2;
            }
            else if (IlluminantType.F7.ToString().Equals(illum))
            {
                return IlluminantType.F7;
            }

            return IlluminantType.Unknown;
        }

        /// <summary>
        /// Recognises only the two observer names; anything else gives ObserverType.Unknown.
        /// </summary>
        public static ObserverType StringToObserverType(string obs)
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
        /// Produces a ColorLibrary root holding a value element named "Name" with the library name,
        /// followed by a Measurements element. Each measurement whose condition equals meaCon is
        /// wrapped in its own Measurement element; others are skipped. InnerXml returns the markup
        /// without an XML declaration.
        /// </summary>
        public static string ColorLibraryToXML(ZalterixDevices.ColorLibrary clib, MeasurementConditionType meaCon )
        {
            XmlDocument doc = new System.Xml.XmlDocument();
            XmlElement clibNode = doc.CreateElement("ColorLibrary");
            XmlAttribute clibNameAtt = doc.CreateAttribute("name");
            clibNameAtt.InnerText = "Name";
            XmlElement clibNameNode = doc.CreateElement("value");
            clibNameNode.Attributes.Append(clibNameAtt);
            clibNameNode.InnerText = clib.Name;
            clibNode.AppendChild(clibNameNode);

            XmlElement measNode = doc.CreateElement("Measurements");

            for (int i = 0; i < clib.Measurements.Count; i++)
            {
                if (meaCon == clib.Measurements[i].MeasurementCondition) {
                    XmlElement tmpNode = doc.CreateElement("Measurement");
                    tmpNode.AppendChild(MeasToXMLNode(doc, clib.Measurements[i]));
                    measNode.AppendChild(tmpNode);
                }
            }

            clibNode.AppendChild(measNode);

            doc.AppendChild(clibNode);

            return doc.InnerXml;
        }

        /// <summary>
        /// Writes six header values and then exactly one data mode. When remission is usable, it
        /// writes Mode=SED and 31 values named R[400]..R[700] with 4 decimals; otherwise, if Lab is
        /// in range, Mode=LAB and L*, a*, b* with 2 decimals. A measurement with neither gets no
        /// Mode element. Remission arrays need at least 31 entries.
        /// </summary>
        public static XmlNode MeasToXMLNode(XmlDocument doc, ZalterixDevices.SDMeasurement meas)
        {
            XmlElement smNode = doc.CreateElement("SDMeasurement");

            smNode.AppendChild(createXMLNamedValueElement(doc, "Name", meas.Name));
            smNode.AppendChild(createXMLNamedValueElement(doc, "Illuminant", meas.Illuminant.ToString()));
            smNode.AppendChild(createXMLNamedValueElement(doc, "Observer", meas.Observer.ToString()));
            smNode.AppendChild(createXMLNamedValueElement(doc, "Polarizationfilter", meas.Polfilter.ToString()));
            smNode.AppendChild(createXMLNamedValueElement(doc, "WhiteReference", meas.WhiteRef.ToString()));
            smNode.AppendChild(createXMLNamedValueElement(doc, "MeasurementCondition", meas.MeasurementCondition.ToString()));

            if (hasValidRemissionValue(meas))
            {
                smNode.AppendChild(createXMLNamedValueElement(doc, "Mode", ZalterixDevices.MeasurementModeType.SED.ToString()));
                for (int i = 0; i < 31; i++)
                {
                    smNode.AppendChild(createXMLNamedValueElement(doc,
                                                                  string.Format("R[{0:D}]", (400 + (i * 10))),
                                                                  meas.RemissionValue.Values[i].ToString("F4", USCultInfo)));
                }
            }
            else if (hasValidLabValue(meas))
            {
                smNode.AppendChild(createXMLNamedValueElement(doc, "Mode", ZalterixDevices.MeasurementModeType.LAB.ToString()));
                smNode.AppendChild(createXMLNamedValueElement(doc, "L*", meas.LabValue.L.ToString("F2", USCultInfo)));
                smNode.AppendChild(createXMLNamedValueElement(doc, "a*", meas.LabValue.a.ToString("F2", USCultInfo)));
                smNode.AppendChild(createXMLNamedValueElement(doc, "b*", meas.LabValue.b.ToString("F2", USCultInfo)));
            }
            return smNode;
        }

        /// <summary>
        /// Builds the value element with a name attribute on which every XML entry here is built;
        /// setting InnerText lets the XML library escape markup characters in the value.
        /// </summary>
        public static XmlElement createXMLNamedValueElement(XmlDocument doc, string name, string value)
        {
            XmlAttribute valNameAtt = doc.CreateAttribute("name");
            valNameAtt.InnerText = name;
            XmlElement valElement = doc.CreateElement("value");
            valElement.Attributes.Append(valNameAtt);
            valElement.InnerText = value;
            return valElement;
        }


        /// <summary>
        /// Cache behind USCultInfo; null until first read.
        /// </summary>
        private static CultureInfo s_usCultInfo = null;

        /// <summary>
        /// An en-US culture with an empty group separator and "." as decimal separator, created
        /// once on first read. Its settings are changed before it is cached, so every caller sees
        /// the adjusted format.
        /// </summary>
        public static CultureInfo USCultInfo
        {
            get
            {
                if (s_usCultInfo == null)
                {
                    s_usCultInfo = CultureInfo.CreateSpecificCulture("en-US");
                    s_usCultInfo.NumberFormat.NumberGroupSeparator = "";
                    s_usCultInfo.NumberFormat.NumberDecimalSeparator = ".";
                }

                return s_usCultInfo;
            }
        }
    }
}
