/*
 * Draws a single one-pixel line in the control's ForeColor on a transparent, double-buffered
 * background, along the top edge by default or along the left edge when IsVertical is set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace telraLor
{
    public class SeperatorLine : UserControl
    {
        private bool m_isVertical = false;
        /// <summary>
        /// Changing this does not invalidate the control, so the new orientation appears only on
        /// the next paint.
        /// </summary>
        public bool IsVertical
        {
            get { return m_isVertical; }
            set { m_isVertical = value; }
        }

        private System.ComponentModel.IContainer components = null;

        public SeperatorLine()
        {
            InitializeComponent();
            this.BackColor = Color.Transparent;
            this.Paint += new PaintEventHandler(SeperatorLine_Paint);
        }

        /// <summary>
        /// The endpoints stop at Width - 1 or Height - 1 so the line ends on the last visible
        /// pixel; a 63-pixel-wide control draws from x 0 to x 62.
        /// </summary>
        void SeperatorLine_Paint(object sender, PaintEventArgs e)
        {
            if (m_isVertical)
            {
                // Draw the vertical line in the fore color
                e.Graphics.DrawLine(new Pen(this.ForeColor), new Point(0, 0), new Point(0, this.Height - 1));
            }
            else
            {
                // Draw the horizontal line in the fore color
                e.Graphics.DrawLine(new Pen(this.ForeColor), new Point(0, 0), new Point(this.Width - 1, 0));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "SeperatorLine";
            this.Size = new System.Drawing.Size(63, 57);
            this.ResumeLayout(false);
        }
    }
}
