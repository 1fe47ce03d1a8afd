/*
 * Stores one plotted curve as a color, a PointF array and display settings such as visibility,
 * spectrum display, tool tips and an under-region fill color. Point setters always copy into a
 * fresh array, so callers can reuse their input. getYValue reads a Y value for any X by
 * interpolating between the nearest stored point and its neighbor.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace telraLor
{
    public class Curve
    {
        private Color m_color       = Color.Black;
        private PointF[] m_pts      = null;
        private bool m_showSpectrum = false;
        private List<string> m_toolTips = new List<string>();
        private Color m_underRegionColor = Color.Empty; // fill under the curve in a select color

        private bool m_visible;
        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        public Curve()
        {
            Visible = true;
        }

        /// <summary>
        /// Only color, points and visibility are carried over; ShowSpectrum, tool tips and
        /// UnderRegionColor keep their defaults.
        /// </summary>
        public Curve(Curve inCopy)
        {
            this.Color = inCopy.Color;
            this.setPoints(inCopy.Points);
            this.Visible = inCopy.Visible;
        }

        public Curve(double[] xVals,double[] yVals,Color color)
        {
            this.Visible = true; 
            this.Color = color;
            this.setPoints(xVals, yVals);
        }

        public Curve(PointF[] pts, Color color)
        {
            this.Visible = true;
            this.Color = color;
            this.setPoints(pts);
        }

        public Color Color 
        { 
            get { return m_color;  }
            set { m_color = value; }
        }

        public bool ShowSpectrum
        {
            get { return m_showSpectrum;  }
            set { m_showSpectrum = value; }
        }

        public Color UnderRegionColor
        {
            get { return m_underRegionColor; }
            set { m_underRegionColor = value; }
        }

        public List<string> ToolTips
        {
            get { return m_toolTips;  }
            set { m_toolTips = value; }
        }

        /// <summary>
        /// The array length comes from xVals, so yVals needs at least as many entries; doubles are
        /// narrowed to float.
        /// </summary>
        public void setPoints(double[] xVals,double[] yVals)
        {
            this.m_pts = new PointF[xVals.Length];
            for (int i = 0; i < m_pts.Length; i++)
            {
                m_pts[i].X = (float)xVals[i];
                m_pts[i].Y = (float)yVals[i];
            }
        }

        public void setPoints(PointF[] pts)
        {
            this.m_pts = new PointF[pts.Length];
            pts.CopyTo(m_pts, 0);
        }

        public PointF[] Points { get { return this.m_pts; } }

        /// <summary>
        /// The list is copied, unlike the ToolTips setter, which keeps the caller's reference; null
        /// leaves the current list unchanged.
        /// </summary>
        public void setToolTips(List<string> _toolTips)
        {
            if (_toolTips != null)
            {
                m_toolTips = new List<string>(_toolTips);
            }
        }

        public double getYValue(float xValue)
        {
            // The strict comparison below keeps the first point on a tie in distance.
            float minDiff = float.MaxValue;
            int searchIdx = -1;
            for (int i = 0; i < m_pts.Length; i++)
            {
                float xDiff = Math.Abs(m_pts[i].X - xValue);

                if (xDiff < minDiff)
                {
                    minDiff   = xDiff;
                    searchIdx = i;
                }
            }

            // Reached only when there are no points.
            if (searchIdx == -1)
                return 0;

            int A = searchIdx;
            // The neighbor is picked by index, so it lies on xValue's side only when points are in
            // ascending X order.
            int B = m_pts[searchIdx].X > xValue ? searchIdx - 1 : searchIdx + 1;


            // Past either end, the nearest point's Y is returned as is.
            if (B < 0 || B >=  m_pts.Length)
            {
                return m_pts[searchIdx].Y;
            }
            float slope         = (m_pts[A].Y - m_pts[B].Y) / (m_pts[A].X - m_pts[B].X);//y2-y1/x2-x1
            float yIntercept    = m_pts[A].Y - (slope * m_pts[A].X);
            // For points (0,0) and (2,4) with xValue 1.5, A is index 1 and B is 0, so slope 2,
            // intercept 0, and the result is 3.
            float yValue        = slope * xValue + yIntercept; //y = mx + b slope int-form

            return yValue;
        }
    }
}
