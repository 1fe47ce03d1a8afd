/*
 * Holds a named tone curve as (x, y) points kept sorted by x, and reads, edits, resamples and
 * compares it. Assigning Points sorts the given array in place. Every constructor and
 * InterpolateForXValues go through that setter, which keeps the order that FindTVIForDotPercent's
 * interval search depends on. Two static tables, filled elsewhere, serve lookups by name or by the
 * integer value of a TintFormulaType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class ColorTVI : Base
    {
        /// <summary>
        /// Indexed directly by TintFormulaType values 0 to 4 in FindISOColorTVIByTintFormulaType,
        /// so entry order must match those enum values.
        /// </summary>
        public static ColorTVI[] ISOCurves_2013 { get; set; }
        /// <summary>
        /// Indexed by TintFormulaType values 5 to 11 minus 5, so entry 0 belongs to value 5 and
        /// entry 6 to value 11.
        /// </summary>
        public static ColorTVI[] ISOCurves_2004 { get; set; }

        /// <summary>
        /// Value type: arrays hold the points themselves, so Points[i].y = v edits the stored
        /// curve, and copying an array copies every point.
        /// </summary>
        public struct TVIPoint
        {
            public double x;
            public double y;

            public TVIPoint(double inX, double inY)
            {
                x = inX; y = inY;
            }
        }; 

        private TVIPoint[] m_points;
        [DataMember] public TintFormulaType CurveType { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public TVIPoint[] Points 
        {
            get { return m_points; } 
            set 
            {
                m_points = value;
                // Array.Sort also reorders the caller's array, since m_points and value are the
                // same object.
                Array.Sort(m_points, CompareTVIPointByX);
            } 
        }

        /// <summary>
        /// Linear search of the 2013 table first, so a name present in both tables resolves to the
        /// 2013 curve; returns null when nothing matches.
        /// </summary>
        public static ColorTVI FindISOColorTVIByName(string name)
        {
            foreach (ColorTVI tvi in ISOCurves_2013)
            {
                if (tvi.Name == name) return tvi;
            }

            foreach (ColorTVI tvi in ISOCurves_2004)
            {
                if (tvi.Name == name) return tvi;
            }

            return null;
        }

        public static ColorTVI FindISOColorTVIByTintFormulaType(TintFormulaType tintFormType)
        {
            // Example: value 3 returns ISOCurves_2013[3] and value 7 returns ISOCurves_2004[2];
            // any other value, or a table that is still null, yields null.
            if (ISOCurves_2013 != null && (int)tintFormType >=0 && (int)tintFormType <=4)
            {
                return ISOCurves_2013[(int)tintFormType];
            }

            if (ISOCurves_2004 != null && (int)tintFormType >= 5 && (int)tintFormType <= 11)
            {
                return ISOCurves_2004[(int)tintFormType-5];
            }

            return null;
        }

        #region Constructors
        void init()
        {
            CurveType = TintFormulaType.NONE;
            Name = string.Empty;
            m_points = new TVIPoint[0];
        }

        public ColorTVI() { init(); }

        public ColorTVI(ColorTVI inCopy) 
        {
            init();
            copy(inCopy);
            CurveType = inCopy.CurveType;
            Name = inCopy.Name;
            // The setter sorts this still-zeroed array, so the CopyTo below keeps the source's
            // point order as it is.
            Points = new TVIPoint[inCopy.Points.Length];
            inCopy.Points.CopyTo(Points, 0);
        }

        public ColorTVI(string name, double[] xVals, double[] yVals)
        {
            init();
            CurveType = TintFormulaType.CUSTOM;
            Name = name;
            // Pairs xVals[i] with yVals[i] before the setter sorts the pairs by x; yVals must be
            // at least as long as xVals.
            TVIPoint[] pts = new TVIPoint[xVals.Length];
            for (var i = 0; i < pts.Length; i++)
            {
                pts[i].x = xVals[i];
                pts[i].y = yVals[i];
            }
            Points = pts;
        }
        #endregion

        public double[] GetXValues()
        {
            double[] xVals = new Double[Points.Length];
            for (var i = 0; i < xVals.Length; i++)
            {
                xVals[i] = Points[i].x;
            }
            return xVals;
        }

        public double[] GetYValues()
        {
            double[] yVals = new Double[Points.Length];
            for (var i = 0; i < yVals.Length; i++)
            {
                yVals[i] = Points[i].y;
            }
            return yVals;
        }

        public static int CompareTVIPointByX(TVIPoint pt1, TVIPoint pt2)
        {
            if (pt1.x > pt2.x) return 1;
            if (pt1.x < pt2.x) return -1;
            return 0;
        }

        public double FindTVIForDotPercent(double dp)
        {
            // put a special case if there is 1 point
            if (Points.Length == 1 && Points[0].x == dp)
                return Points[0].y;

            // Linear interpolation between the bracketing neighbours. With points (0,0), (50,60),
            // (100,100) and dp 25, i=1 gives diff 50, dpDiff 25 and diffEnd 25, so both weights
            // are 0.5 and the result is 30. A dp exactly on an inner x is caught by the earlier
            // interval, ending at its right point.
            for (var i = 1; i < Points.Length; i++) // dp cannot be smaller than Points[0]
            {
                if (dp >= Points[i-1].x && dp <= Points[i].x)
                {
                    var diff = Points[i].x - Points[i - 1].x; // X diff between points
                    var dpDiff = dp - Points[i - 1].x; // how far is TVIpoint X from dp
                    var diffEnd = Points[i].x - dp; // how close is TVIPoint X from end part

                    var beginPerc = 1.0 - ((double)dpDiff / (double)diff); // begin percent closeness
                    var endPerc = 1.0 - ((double)diffEnd / (double)diff); // end percent closeness

                    return beginPerc * Points[i-1].y + endPerc * Points[i].y; 
                }
            }

            // Reached when dp lies below the first x or above the last, or when the curve has
            // fewer than two points and the single-point exact match did not apply.
            return 0.0;
        }

        public void SetTVIForDotPercent(double dp, double tvi)
        {
            // Only an exact x match is updated; an unmatched dp leaves the curve unchanged, and
            // since the element is edited in place the sort order is kept.
            for (var i = 0; i < Points.Length; i++)
            {
                if (dp == Points[i].x)
                {
                    Points[i].y = tvi;
                    return;
                }
            }
        }

        public bool ColorTVICompare(ColorTVI inComp)
        {
            if (inComp == null) return false;

            // CurveType is not compared; points are compared position by position with exact
            // double equality.
            if (inComp.Name != Name) return false;
            if (inComp.Points.Length != Points.Length)  return false;

            for (var i=0; i < Points.Length; i++)
            {
                if (Points[i].x != inComp.Points[i].x) return false;
                if (Points[i].y != inComp.Points[i].y) return false;
            }

            return true;
        }

        public void InterpolateForXValues(double[] inXValues)
        {
            // Resamples only when the target set is larger than the current point count, replacing
            // the points. Fewer or equal target x values leave the curve untouched.
            if (inXValues.Length <= Points.Length)
            {
                return;
            }

            var ysOut = LinearInterpolator.Interpolate(GetXValues(), GetYValues(), inXValues);
            var pointsOut = new TVIPoint[inXValues.Length];
            for (var i = 0; i < pointsOut.Length; i++)
            {
                pointsOut[i] = new TVIPoint(inXValues[i], ysOut[i]);
            }
            Points = pointsOut;
        }

        public static ColorTVI ConvertToTVICurve(ColorTVI inCurve)
        {
            var tviCurve = new ColorTVI(inCurve);

            for (var i=0; i < tviCurve.Points.Length; i++)
            {
                // Subtracts each x from its y, so (50, 68) becomes (50, 18); the input curve is
                // unchanged because the copy has its own array.
                tviCurve.Points[i].y -= tviCurve.Points[i].x;
            }

            return tviCurve;
        }
    }
}
