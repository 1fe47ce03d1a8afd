/*
 * A user control that shows two colors split along the diagonal from top-left to bottom-right: the
 * back color fills the whole control and the fore color fills the upper-right triangle. The paint
 * handler rebuilds that triangle from the current size on each paint, then draws a gray frame, and
 * a thick lime frame while selected. Setting either color repaints at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace telraLor
{
    public class SplitMeasRefPanel : UserControl
    {
        private const int PENDING_IMAGE_INDEX = 0;
        private const int PASS_IMAGE_INDEX = 1;
        private const int FAIL_IMAGE_INDEX = 2;
        private const int WARNING_IMAGE_INDEX = 3;
        private const int WARNING_IMAGE_INDEX2 = 4;


        private bool m_isSelected = false;
        private bool m_isSelectable = true;
        private bool m_isIgnored = false;
        private int m_index = 0;
        private Point[] m_meaVertices;
        private System.ComponentModel.IContainer components = null;

        public Color RefColor
        {
            get { return this.BackColor; }
            set
            {
                this.BackColor = value;
                Refresh();
            }
        }

        public Color MeaColor
        {
            get { return this.ForeColor; }
            set
            {
                this.ForeColor = value;
                Refresh();
            }
        }

        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// A white fore color counts as no measured value.
        /// </summary>
        public bool HasMeasuredValue =>
            !MeaColor.Equals(Color.White);

        public SplitMeasRefPanel()
        {
            InitializeComponent();
            // Vertex 0 stays at the origin; the width- and height-based corners are set again on
            // every paint.
            this.m_meaVertices = new Point[3];
            this.m_meaVertices[0].X = 0;
            this.m_meaVertices[0].Y = 0;
            this.m_meaVertices[1].X = Width;
            this.m_meaVertices[1].Y = 0;
            this.m_meaVertices[2].X = Width;
            this.m_meaVertices[2].Y = Height;
            // Without this, resizing would leave a stale triangle drawn for the old size.
            this.ResizeRedraw = true;
            this.Paint += SplitMeasRefPanel_Paint;
        }

        private void SplitMeasRefPanel_Paint(object sender, PaintEventArgs e)
        {
            this.m_meaVertices[1].X = Width;
            this.m_meaVertices[2].X = Width;
            this.m_meaVertices[2].Y = Height;
            e.Graphics.FillPolygon(new SolidBrush(ForeColor), m_meaVertices);

            // Only when the back color is near white in every channel (above 245) is the diagonal
            // outlined, so the split stays visible.
            if (this.BackColor.R > 245 && this.BackColor.G > 245 && this.BackColor.B > 245)
            {
                e.Graphics.DrawLine(new Pen(Color.LightGray), m_meaVertices[0], m_meaVertices[2]);
            }

            Rectangle rect = this.ClientRectangle;
            // DrawRectangle covers one pixel past Width and Height, so shrinking keeps the frame
            // inside the client area.
            rect.Width--; rect.Height--;

            e.Graphics.DrawRectangle(new Pen(Color.LightGray), rect);

            if (m_isSelected)
            {
                float borderThickness = 3;
                Rectangle innerRect = rect;
                // A 3-pixel pen is centered on its path, so a 2-pixel inset keeps it inside; a 165
                // control gives a 164 frame and a 160 inner frame at (2,2).
                innerRect.Inflate(-(int)(borderThickness - 1), -(int)(borderThickness - 1));
                e.Graphics.DrawRectangle(new Pen(Color.Lime, borderThickness), innerRect);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SplitMeasRefPanel";
            this.Size = new Size(165, 165);
            this.ResumeLayout(false);
        }
    }
}
