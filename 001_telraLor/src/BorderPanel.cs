/*
 * Draws a panel with a two-pixel border and, when a corner radius is set, a filled rounded
 * background; the properties only store values that OnPaint reads on each repaint.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalterix;

namespace telraLor
{
    public class BorderPanel : Panel
    {
        private Color m_colorBorder = Color.Transparent;
        private Color m_colorFill = Color.Transparent;
        private int m_cornerRadius = 0;

        public BorderPanel() : base()
        {
            // UserPaint makes the control paint itself through OnPaint rather than leaving
            // painting to the operating system.
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle rc = new Rectangle(0, 0, this.Width, this.Height);
            Pen pen = new Pen(new SolidBrush(m_colorBorder), 2);

            // With a radius of zero or less only the square border is drawn, so FillColor is
            // ignored.
            if (m_cornerRadius > 0)
            {
                GUITools.FillRoundedRectangle(e.Graphics, new SolidBrush(m_colorFill), rc, m_cornerRadius);
                GUITools.DrawRoundedRectangle(e.Graphics, pen, rc, m_cornerRadius);
            }
            else
                e.Graphics.DrawRectangle(pen, rc);
        }

        public Color BorderColor
        {
            get { return m_colorBorder; }
            set { m_colorBorder = value; }
        }

        public Color FillColor
        {
            get { return m_colorFill; }
            set { m_colorFill = value; }
        }

        /// <summary>
        /// Any value above zero selects rounded drawing.
        /// </summary>
        public int CornerRadius
        {
            get { return m_cornerRadius; }
            set { m_cornerRadius = value; }
        }
    }

}
