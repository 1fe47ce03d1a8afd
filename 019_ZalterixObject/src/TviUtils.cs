/*
 * Computes tone value increase (TVI) curves for printed color bars, and the curves derived from
 * them. FindScanTVICurve turns one scan's solid, substrate and tint measurements from a Job into
 * dot-percent/gain points. FindAvgScanTVICurve averages those curves over several scans, and
 * FindScanTVI and findScanSCTV give the value for a single patch. calcTVI and calcSCTV do the
 * arithmetic on 31-value reflectance arrays; the remaining methods reshape curves. Curves are
 * TVIPoint arrays with x as dot percent and y as gain, and several methods pair points by array
 * index, so curves that are combined need the same length and order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Zalterix.ColorLibrary;

namespace Zalterix.Object
{
    public class TviUtils
    {
        /// <summary>
        /// Collects the TVI curves of the job's standards, renames each one to its color type, and
        /// pads each so it spans dot 0 to 100. A standard is skipped if its color type is outside
        /// 0..15, or if it has no curve or no points. Example: points at x 10, 50, 90 become 0, 10,
        /// 50, 90, 100, with y 0 at both added ends.
        /// </summary>
        public static ColorTVI[] GetTargetTviCurvesFromJob(Job job)
        {
            List<ColorTVI> curves = new List<ColorTVI>();

            var standards = job.GetStandards();
            foreach (var color in standards)
            {
                var colorType = color.GetColorType();
                if (colorType < 0 || (int)colorType > 15)
                {
                    continue;
                }

                var tviCurve = color.GetTVI();

                if (tviCurve == null)
                {
                    continue;
                }

                if (tviCurve.Points.Length == 0)
                {
                    continue;
                }

                // Name and Points are set on the same object GetTVI returned, and that object is
                // the one added to the result.
                tviCurve.Name = colorType.ToString();

                List<ColorTVI.TVIPoint> temp = tviCurve.Points.ToList();

                // Only the first and last x are checked, so the padded curve is in ascending order
                // only if the input points already were.
                if (tviCurve.Points[0].x != 0)
                {
                    temp.Insert(0, new ColorTVI.TVIPoint(0, 0));
                }

                if (tviCurve.Points[tviCurve.Points.Length - 1].x != 100)
                {
                    temp.Add(new ColorTVI.TVIPoint(100, 0));
                }

                tviCurve.Points = temp.ToArray();
                curves.Add(tviCurve);
            }

            return curves.ToArray();
        }

        /// <summary>
        /// Builds the next plate curve. At each index the plate's gain is reduced by how far the
        /// measured gain exceeds the target. Points are paired by index, so the measured and target
        /// curves need at least as many points as the plate, in the same dot order. x comes from
        /// the plate only. Gains are first rounded to one decimal and dot to a whole number.
        /// Example: plate 12.04, measured 18.0 and target 15.0 give 12.0 - (18.0 - 15.0) = 9.0.
        /// </summary>
        public static ColorTVI CalcPlateAdjustmentCurve(ColorTVI plateCurve, ColorTVI measuredCurve, ColorTVI targetCurve)
        {
            var adjustmentCurve = new ColorTVI();
            adjustmentCurve.Points = new ColorTVI.TVIPoint[plateCurve.Points.Length];

            for (var i = 0; i < plateCurve.Points.Length; ++i)
            {
                var dotPercent = (int)Math.Round(plateCurve.Points[i].x);
                var plateTvi = Math.Round(plateCurve.Points[i].y, 1);
                var measuredTvi = Math.Round(measuredCurve.Points[i].y, 1);
                var targetTvi = Math.Round(targetCurve.Points[i].y, 1);     // standard tvi...

                var newTvi = plateTvi - (measuredTvi - targetTvi);

                adjustmentCurve.Points[i].x = dotPercent;
                adjustmentCurve.Points[i].y = newTvi;
            }

            return adjustmentCurve;
        }

        /// <summary>
        /// Returns a named curve of 21 points at dot 0, 5, ..., 100, each with zero gain, so the
        /// curve adds no tone value increase anywhere.
        /// </summary>
        public static ColorTVI CreateLinearTVICurve(string name)
        {
            double[] dots = new double[21];
            double[] tvs = new double[21];

            float dot = 0;
            for (int idx = 0; idx < dots.Length; idx++)
            {
                dots[idx] = dot;
                tvs[idx] = 0;
                dot += 5;
            }

            return new ColorTVI(name, dots, tvs);
        }

        /// <summary>
        /// Converts gain to total tone value by adding the dot percent to each y, so x 50 with gain
        /// 12 becomes y 62. The result is a new array and the input is left as it was.
        /// </summary>
        public static ColorTVI.TVIPoint[] TVCurveFromTVICurve(ColorTVI.TVIPoint[] tviCurve)
        {
            ColorTVI.TVIPoint[] tvCurve = new ColorTVI.TVIPoint[tviCurve.Length];
            for (int i = 0; i < tvCurve.Length; i++)
            {
              tvCurve[i].x = tviCurve[i].x;
              tvCurve[i].y = tviCurve[i].y + tviCurve[i].x;
            }
            return tvCurve;
        }
        /// <summary>
        /// Returns the average curve given a set of scans
        /// </summary>
        /// <param name="job"></param>
        /// <param name="scanIndexes"></param>
        /// <param name="colorType"></param>
        /// <returns></returns>
        public static ColorTVI.TVIPoint[] FindAvgScanTVICurve(Job job, int[] scanIndexes, ColorCMYKPlusN.ColorType colorType)
        {
            ColorTVI.TVIPoint[]tvCurve = null;
            int curveCount = 0;
            foreach (int scanIndex in scanIndexes)
            {
                // A scan that yields no data returns null. Such a scan is skipped and not
                // counted in the average.
                ColorTVI.TVIPoint[] curve = FindScanTVICurve(job, scanIndex, colorType);
                if (curve == null)
                {
                    continue;
                }
                curveCount++;
                // The first valid curve is kept as the same array, not a copy. Later curves are
                // summed into new arrays by addCurves, which pairs points by index. Curves from
                // FindScanTVICurve for one color type are all built from the same job color bar.
                if (tvCurve == null)
                {
                    tvCurve = curve;
                }
                else
                {
                    tvCurve = addCurves(tvCurve, curve);
                }
            }
                
            // With one curve there is nothing to divide. With none, tvCurve stays null and null is
            // returned. Example: gains of 10 and 14 at one dot sum to 24, then divide by 2 to give
            // 12.
            if (curveCount > 1)
            { 
                tvCurve = divideCurve(tvCurve, (double)curveCount);   
            }
            return tvCurve;
        }
        /// <summary>
        /// adds two curves x.y + x.y forming a single curve.
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        private static ColorTVI.TVIPoint[] addCurves(ColorTVI.TVIPoint[] curve1, ColorTVI.TVIPoint[] curve2)
        {
          // x comes from curve1 only; curve2 must have at least as many points, matched by index.
          ColorTVI.TVIPoint[] tvCurve = new ColorTVI.TVIPoint[curve1.Length];

          for (int i = 0;i < tvCurve.Length;i++)
          {
             tvCurve[i].x = curve1[i].x;
             tvCurve[i].y = curve1[i].y + curve2[i].y;  
          }
          return tvCurve;
        }
        /// <summary>
        /// averages values of a curve
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="divideBy"> number of curves added</param>
        /// <returns></returns>
        private static ColorTVI.TVIPoint[] divideCurve(ColorTVI.TVIPoint[] curve, Double divideBy)
        {
          // Returns a new array and leaves the input unchanged; here the divisor is the count of
          // summed curves, which is at least 2.
          ColorTVI.TVIPoint[] tvCurve = new ColorTVI.TVIPoint[curve.Length];

          for (int i = 0;i < tvCurve.Length;i++)
          {
             tvCurve[i].x = curve[i].x;
             tvCurve[i].y = curve[i].y/divideBy;  
          }
          return tvCurve;
        }
        /// <summary>
        /// scan curve.  Dot percent and TVI
        /// </summary>
        /// <param name="job"></param>
        /// <param name="scanIndex"></param>
        /// <param name="colorType"></param>
        /// <returns></returns>
        public static ColorTVI.TVIPoint[] FindScanTVICurve(Job job, int scanIndex, ColorCMYKPlusN.ColorType colorType)
        {
            // Returns null when the job has no scans or patches, the index is out of range, or a
            // solid, substrate or tint measurement is missing.
            if (job.Scans == null || job.ColorBar == null || job.ColorBar.Patches == null)
            {
                return null;
            }
            if (scanIndex < 0 || scanIndex >= job.Scans.Length)
            {
              return null;
            }
            // The solid is this color type's average measured color at dot 100 in this scan; it
            // sets the full range that each tint is scaled against.
            ColorObject solidColor = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, colorType, 100.0, false, null);
            if (solidColor == null)
            {
                return null;
            }
            // Color types 8 and above count as spot colors and use the spot density filter and
            // spot tone-value setting; lower types use the process ones.
            bool isSpot = (int)colorType >= 8;
            Zalterix.ColorLibrary.FilterType filter = isSpot ? job.SpotDensityFilter: job.DensityFilter;
            ColorObject substrateColor = job.FindAvgMeasuredColorForSubstrate(new int[] { scanIndex }, filter, null);
            if (substrateColor == null)
            {
                return null;
            }
            SpotColorToneValueType sctv = isSpot? job.SpotColorToneValue: job.ProcessColorToneValue;
            Zalterix.ColorLibrary.IlluminantType illum = job.GetIlluminant();
            Zalterix.ColorLibrary.ObserverType observer = job.GetObserver();

            ColorObject[] patchColors = job.ColorBar.FindUniqueTintsForColorType(colorType);
            // The curve has fixed ends (0, 0) and (100, 0) with one point per unique tint between
            // them, giving tint count + 2 points.
            ColorTVI.TVIPoint[] tviCurve = new ColorTVI.TVIPoint[patchColors.Length + 2];
            tviCurve[0].x = tviCurve[0].y = 0;
            tviCurve[tviCurve.Length - 1].x = 100;
            tviCurve[tviCurve.Length - 1].y = 0;
            for (int idx = 0; idx < patchColors.Length; idx++)
            {
                ColorObject patchColor = patchColors[idx];
                Double dotPercent = patchColor.GetDotPercent();
                // Each tint is averaged from the scan at the dot percent its color bar patch
                // declares. One missing tint makes the whole curve null rather than leaving a gap.
                ColorObject tintColor = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, colorType, dotPercent, false, null);
                if (tintColor == null)
                {
                    return null;
                }
                tviCurve[idx + 1].x = (float)dotPercent;
                // Under the ISO 20654 setting the gain comes from calcSCTV, a color-difference
                // ratio. Otherwise it comes from calcTVI, which uses densities, or the Z
                // tristimulus value for yellow.
                if (sctv == SpotColorToneValueType.SCTV_ISO_20654)
                    tviCurve[idx + 1].y = (float)calcSCTV(solidColor.GetRef31(), substrateColor.GetRef31(), tintColor.GetRef31(), dotPercent, illum, observer);
                else
                    tviCurve[idx + 1].y = (float)calcTVI(solidColor.GetRef31(), substrateColor.GetRef31(), tintColor.GetRef31(), dotPercent, illum, observer, filter, colorType);
                
            }
            // Sorting puts all points, including the two ends, in ascending x, whatever order
            // FindUniqueTintsForColorType returned the tints in.
            Array.Sort(tviCurve, SortPointsByX);

            return tviCurve;
        }
        /// <summary>
        /// For Array.Sort by x values of a point
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <returns></returns>
        public static int SortPointsByX(ColorTVI.TVIPoint pt1, ColorTVI.TVIPoint pt2)
        {
            if (pt1.x > pt2.x)
                return 1;
            if (pt1.x < pt2.x)
                return -1;
            return 0;
        }

		/// <summary>
		/// Returns the gain of one tint patch in one scan, or 0 whenever an input is missing: no
		/// scans, no patches, an index outside the patches or measured values, a patch that is not
		/// a tint, or a missing patch, solid or substrate color. A real zero gain and a failed
		/// lookup therefore look the same. It always uses calcTVI, whatever the job's spot tone
		/// value setting.
		/// </summary>
		public static double FindScanTVI(Job job, int scanIndex, int patchIndex)
        {
            double tvi = 0;
           
            if (job.ScanCount == 0)
            {
                return tvi;
            }            

            if (job.ColorBar.Patches == null || job.ColorBar.Patches.Length <= patchIndex)
            {
                return tvi;
            }

            //Get patch in question.
            Patch patch = job.ColorBar.Patches[patchIndex];
            if (patch.PatchType != PatchType.PATCH_TYPE_TINTS)
            {
                return tvi;
            }

            //Get measured color for the patch in question.
            var colorIdx = job.GetColorSpecification();

            if (patchIndex < 0 || patchIndex >= job.Scans[scanIndex].Values.Length)
            {
              return tvi;
            }
            if (job.Scans[scanIndex].Values.Length == 0)
            {
              return tvi;
            }

            ColorObject patchColor = job.FindMeasuredColorForPatch(scanIndex, patchIndex, colorIdx);
            if (patchColor == null)
            {
                return tvi;
            }

            //Get solid ink patch measured color for respective ink
            //This is the denominator
            ColorObject fullSolidColor = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, patch.ColorObject.GetColorType(), 100.0, false, null);
            if (fullSolidColor == null)
            {
                return tvi;
            }

            // Spot patches use the spot density filter, both for the substrate lookup and for
            // calcTVI; process patches use the job's regular density filter.
            Zalterix.ColorLibrary.FilterType filter = patch.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
            ColorObject substrateColor = job.FindAvgMeasuredColorForSubstrate(new int[] { scanIndex}, filter, null);
            if (substrateColor == null)
            {
                return tvi;
            }
          
            // calcTVI's choice between yellow and density follows the measured patch color's type,
            // while the solid was looked up by the color type of the patch's own ColorObject.
            return calcTVI(fullSolidColor.GetRef31(), substrateColor.GetRef31(),
                                 patchColor.GetRef31(), 
                                 patch.ColorObject.GetDotPercent(), 
                                 job.GetIlluminant(), 
                                 job.GetObserver(),
                                 (patch.IsSpot() ? job.SpotDensityFilter : job.DensityFilter),
                                 patchColor.GetColorType());
        }

        /// <summary>
        /// Returns gain in percent: the dot area derived from the tint minus the nominal dot
        /// percent. Yellow uses the Z tristimulus value: 100 × (Zpaper − Ztint) / (Zpaper −
        /// Zsolid). Example: Zpaper 80, Zsolid 20 and Ztint 50 at a 40% dot give 100 × 30 / 60 − 40
        /// = 10. Other colors take densities through the given filter, subtract the substrate
        /// density from the solid and tint densities, and pass both results to ColorLib.DotArea.
        /// </summary>
        internal static double calcTVI(double[] solidRef31, double[] paperRef31, double[] tintRef31, double dotPercent, Zalterix.ColorLibrary.IlluminantType inIllum, 
            Zalterix.ColorLibrary.ObserverType inObs, Zalterix.ColorLibrary.FilterType inFilter,
            ColorCMYKPlusN.ColorType colorType)
        {
            double tvi = 0;

            if (colorType == ColorCMYKPlusN.ColorType.Y)
            {
                // XYZ values used in color
                double[] inPaperLab = ColorLib.Ref31ToXYZ(paperRef31, inIllum, inObs);
                double[] inSolidLab = ColorLib.Ref31ToXYZ(solidRef31, inIllum, inObs);
                double[] inTintLab = ColorLib.Ref31ToXYZ(tintRef31, inIllum, inObs);

                // Index 2 of each Ref31ToXYZ result is Z. If paper and solid have equal Z, the
                // double division gives infinity or NaN rather than throwing.
                tvi = 100 * (inPaperLab[2] - inTintLab[2])/ (inPaperLab[2] - inSolidLab[2]) - dotPercent;
                
            }
            else
            {
                // All densities are taken relative to the paper, so the substrate itself counts as
                // zero.
                double substrateDensity = ColorLib.Ref31ToDensity(paperRef31, inFilter);
                double patchDensity = ColorLib.Ref31ToDensity(solidRef31, inFilter);
                double tintDensity = ColorLib.Ref31ToDensity(tintRef31, inFilter);

                tvi = ColorLib.DotArea(patchDensity-substrateDensity, tintDensity-substrateDensity) - dotPercent;
            }
            return tvi;
        }
        /// <summary>
        /// Spot Color Tone Value - See ISO 20654:2005
        /// </summary>
        /// <param name="job"></param>
        /// <param name="scanIndex"></param>
        /// <param name="patchIndex"></param>
        /// <returns></returns>
        public static double findScanSCTV(Job job, int scanIndex, int patchIndex)
        {
            // Uses the same guards and lookups as FindScanTVI, returning 0 on any missing input,
            // but computes the result with calcSCTV.
            double sctv = 0;
           
            if (job.ScanCount == 0)
            {
                return sctv;
            }            

            if (job.ColorBar.Patches == null || job.ColorBar.Patches.Length <= patchIndex)
            {
                return sctv;
            }

            //Get patch in question.
            Patch patch = job.ColorBar.Patches[patchIndex];
            if (patch.PatchType != PatchType.PATCH_TYPE_TINTS)
            {
                return sctv;
            }

            //Get measured color for the patch in question.
            var colorIdx = job.GetColorSpecification();
            ColorObject patchColor = job.FindMeasuredColorForPatch(scanIndex, patchIndex, colorIdx);
            if (patchColor == null)
            {
                return sctv;
            }

            //Get solid ink patch measured color for respective ink
            //This is the denominator
            ColorObject fullSolidColor = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, patch.ColorObject.GetColorType(), 100, false, null);
            if (fullSolidColor == null)
            {
                return sctv;
            }

            Zalterix.ColorLibrary.FilterType filter = patch.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
            ColorObject substrateColor = job.FindAvgMeasuredColorForSubstrate(new int[] { scanIndex }, filter, null);
            if (substrateColor == null)
            {
                return sctv;
            }
          
            return calcSCTV(fullSolidColor.GetRef31(), substrateColor.GetRef31(),
                            patchColor.GetRef31(),
                            patch.ColorObject.GetDotPercent(),
                            job.GetIlluminant(),
                            job.GetObserver());
        }

        /// <summary>
        /// Spot color tone value. Paper, solid and tint are each turned into three scaled values,
        /// and the result is 100 times the tint's distance from the paper over the solid's distance
        /// from the paper, minus the dot percent. Example: a tint 30 units from paper and a solid
        /// 60 units from paper, at a 40% dot, give 100 × 30 / 60 − 40 = 10.
        /// </summary>
        internal static double calcSCTV(double[] solidRef31, double[] paperRef31, double[] tintRef31, double dotPercent, Zalterix.ColorLibrary.IlluminantType inIllum, 
            Zalterix.ColorLibrary.ObserverType inObs)
        {
            double[] inPaperXYZ = new double[3];
            inPaperXYZ = ColorLib.Ref31ToXYZ(paperRef31, inIllum, inObs);
            double[] inSolidXYZ = new double[3];
            inSolidXYZ = ColorLib.Ref31ToXYZ(solidRef31, inIllum, inObs);
            double[] inTintXYZ = new double[3];
            inTintXYZ = ColorLib.Ref31ToXYZ(tintRef31, inIllum, inObs);
           
            // X, Y and Z for 2 degree observer supplemental standard illuminants
            double xIlluminant, yIlluminant, zIlluminant;
            // The white is on the 0..100 scale that Ref31ToXYZ returns (white has Y = 100 under
            // every illuminant).
            switch (inIllum)
            {
                // Any illuminant not listed below leaves all three white components at zero.
                case Zalterix.ColorLibrary.IlluminantType.A :
                {
                 xIlluminant = 109.850; 
                 yIlluminant = 100.0;  
                 zIlluminant = 35.585;
                }
                break;

                case Zalterix.ColorLibrary.IlluminantType.C :
                {
                 xIlluminant = 98.074; 
                 yIlluminant = 100.0; 
                 zIlluminant = 118.232;
                }
                break;

                case Zalterix.ColorLibrary.IlluminantType.D50 :
                {
                 xIlluminant = 96.422; 
                 yIlluminant = 100.0;  
                 zIlluminant = 82.521;
                }
                break;

                case Zalterix.ColorLibrary.IlluminantType.D65 :
                {
                 xIlluminant = 95.047; 
                 yIlluminant = 100.0;  
                 zIlluminant = 108.883; 
                }
                break;

                case Zalterix.ColorLibrary.IlluminantType.F2 :
                {
                 xIlluminant = 99.186; 
                 yIlluminant = 100.0; 
                 zIlluminant = 67.393;
                }
                break;

                case Zalterix.ColorLibrary.IlluminantType.F7 :
                {
                 xIlluminant = 95.041; 
                 yIlluminant = 100.0;  
                 zIlluminant = 108.747;
                }
                break;

                case Zalterix.ColorLibrary.IlluminantType.F11 :
                {
                 xIlluminant = 100.962; 
                 yIlluminant = 100.0;  
                 zIlluminant = 64.350;
                }
                break;

                case Zalterix.ColorLibrary.IlluminantType.F12 :
                {
                 xIlluminant = 99.535; 
                 yIlluminant = 100.0;  
                 zIlluminant = 63.527;
                }
                break;

                default :
                {
                 xIlluminant = 0;
                 yIlluminant = 0; 
                 zIlluminant = 0;
                }
                break;
            }

                // Each of the nine values is 116 × f(t) − 16, where t is one X, Y or Z component
                // divided by the same component of the illuminant white. f is the cube root when t
                // is above (6/29)³ ≈ 0.008856, and the line t × 841/108 + 4/29 below it; the two
                // meet at that threshold. Example: t = 1 gives 100, and t = 0.125 gives 116 × 0.5
                // − 16 = 42. Set 1 is the solid, set 2 the paper and set 3 the tint.
                double L1, a1, b1, L2, a2, b2, L3, a3, b3;
 
                if ((inSolidXYZ[0]/xIlluminant) > Math.Pow(6.0/29, 3))
                {
                L1 = 116 * Math.Pow(inSolidXYZ[0]/xIlluminant, 1.0/3) - 16;
                }
                else
                {
                L1 = 116 * ((inSolidXYZ[0]/xIlluminant) * (841.0/108) + 4.0/29) - 16;
                }
                
                if ((inSolidXYZ[1]/yIlluminant) > Math.Pow(6.0/29, 3))
                {
                a1 = 116 * Math.Pow(inSolidXYZ[1]/yIlluminant, 1.0/3) - 16;
                }
                else
                {
                a1 = 116 * ((inSolidXYZ[1]/yIlluminant) * (841.0/108) + 4.0/29) - 16;
                }
                
                if ((inSolidXYZ[2]/zIlluminant) > Math.Pow(6.0/29, 3))
                {
                b1 = 116 * Math.Pow(inSolidXYZ[2]/zIlluminant, 1.0/3) - 16;
                }
                else
                {
                b1 = 116 * ((inSolidXYZ[2]/zIlluminant) * (841.0/108) + 4.0/29) - 16;
                }
                
                if ((inPaperXYZ[0]/xIlluminant) > Math.Pow(6.0/29, 3))
                {
                L2 = 116 * Math.Pow(inPaperXYZ[0]/xIlluminant, 1.0/3) - 16;
                }
                else
                {
                L2 = 116 * ((inPaperXYZ[0]/xIlluminant) * (841.0/108) + 4.0/29) - 16;
                }
                
                if ((inPaperXYZ[1]/yIlluminant) > Math.Pow(6.0/29, 3))
                {
                a2 = 116 * Math.Pow(inPaperXYZ[1]/yIlluminant, 1.0/3) - 16;
                }
                else
                {
                a2 = 116 * ((inPaperXYZ[1]/yIlluminant) * (841.0/108) + 4.0/29) - 16;
                }
                
                if ((inPaperXYZ[2]/zIlluminant) > Math.Pow(6.0/29, 3))
                {
                b2 = 116 * Math.Pow(inPaperXYZ[2]/zIlluminant, 1.0/3) - 16;
                }
                else
                {
                b2 = 116 * ((inPaperXYZ[2]/zIlluminant) * (841.0/108) + 4.0/29) - 16;
                }
                
                if ((inTintXYZ[0]/xIlluminant) > Math.Pow(6.0/29, 3))
                {
                L3 = 116 * Math.Pow(inTintXYZ[0]/xIlluminant, 1.0/3) - 16;
                }
                else
                {
                L3 = 116 * ((inTintXYZ[0]/xIlluminant) * (841.0/108) + 4.0/29) - 16;
                }
                
                if ((inTintXYZ[1]/yIlluminant) > Math.Pow(6.0/29, 3))
                {
                a3 = 116 * Math.Pow(inTintXYZ[1]/yIlluminant, 1.0/3) - 16;
                }
                else
                {
                a3 = 116 * ((inTintXYZ[1]/yIlluminant) * (841.0/108) + 4.0/29) - 16;
                }
                
                if ((inTintXYZ[2]/zIlluminant) > Math.Pow(6.0/29, 3))
                {
                b3 = 116 * Math.Pow(inTintXYZ[2]/zIlluminant, 1.0/3) - 16;
                }
                else
                {
                b3 = 116 * ((inTintXYZ[2]/zIlluminant) * (841.0/108) + 4.0/29) - 16;
                }
            
            // The first three squares are solid-to-paper differences and the next three are
            // tint-to-paper differences. Each sum is a squared distance, so the square root of
            // their ratio compares plain distances.
            double deltaE0p = Math.Pow(L1-L2,2);
            double deltaE0t = Math.Pow(a1-a2,2);
            double deltaE1t = Math.Pow(b1-b2,2);

            double deltaE0ps = Math.Pow(L3-L2,2);
            double deltaE0ts = Math.Pow(a3-a2,2);
            double deltaE1ts = Math.Pow(b3-b2,2);

            // If the solid and paper values coincide, the denominator is zero and the double
            // result is infinity or NaN.
            return 100 * Math.Pow((deltaE0ps + deltaE0ts + deltaE1ts) / (deltaE0p + deltaE0t + deltaE1t), 0.5) - dotPercent;
                
        }

    }
}
