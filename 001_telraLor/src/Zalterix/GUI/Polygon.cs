/*
 * Holds a shape's points and its color for drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;



namespace Zalterix.GUI
{
    public class Polygon
    {
        private PointF[] m_pts;
        private Color m_color;

        public Polygon(PointF[] pts, Color color)
        {
            m_color = color;
            // Copies the input so later changes by the caller don't reach it, though Points hands
            // out the stored array itself.
            m_pts = new PointF[pts.Length];
            pts.CopyTo(m_pts, 0);
        }

        public PointF[] Points
        {
            get
            {
                return m_pts;
            }
        }

        public Color Color
        {
            get
            {
                return m_color;
            }
        }
    }


	}
