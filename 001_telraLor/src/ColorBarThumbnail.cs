using System;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Small picture of a colour bar: its patches in their rows, each filled with the patch's
    /// colour, sized to fit the control between the minimum and maximum patch size. One patch can
    /// be marked as selected. ToBitmap gives the same picture for a grid cell.
    /// </summary>
    public class ColorBarThumbnail : Control
    {
        private ColorBar m_colorBar;
        private int m_selectedIndex = -1;
        private Size m_minPatchSize = new Size(4, 4);
        private Size m_maxPatchSize = new Size(16, 16);

        public ColorBarThumbnail()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            Size = new Size(200, 32);
        }

        private BorderStyle m_borderStyle = BorderStyle.None;

        /// <summary>None, or a one-pixel frame (FixedSingle / Fixed3D) drawn around the bar.</summary>
        public BorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; Invalidate(); }
        }

        public void SetMinPatchSize(int width, int height)
        {
            m_minPatchSize = new Size(width, height);
            Invalidate();
        }

        public void SetMaxPatchSize(int width, int height)
        {
            m_maxPatchSize = new Size(width, height);
            Invalidate();
        }

        /// <summary>
        /// Shows the bar; selectedIndex marks that patch (-1 marks none).
        /// </summary>
        public void SetColorBar(ColorBar colorBar, int selectedIndex = -1)
        {
            m_colorBar = colorBar;
            m_selectedIndex = selectedIndex;
            Invalidate();
        }

        /// <summary>
        /// Where the patches are drawn in the control, for the current size and bar.
        /// </summary>
        public Rectangle ColorBarBounds
        {
            get
            {
                Patch[] patches = m_colorBar?.Patches;
                if (patches == null || patches.Length == 0) return Rectangle.Empty;
                Size patchSize; int rows, perRow, top;
                layout(patches.Length, out patchSize, out rows, out perRow, out top);
                return new Rectangle(0, top, Math.Min(Width, perRow * patchSize.Width), rows * patchSize.Height);
            }
        }

        public Bitmap ToBitmap()
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(bitmap))
                draw(g);
            return bitmap;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            draw(e.Graphics);
            if (m_borderStyle == BorderStyle.FixedSingle)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
            else if (m_borderStyle == BorderStyle.Fixed3D)
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
        }

        private void layout(int patchCount, out Size patchSize, out int rows, out int perRow, out int top)
        {
            rows = Math.Max(1, m_colorBar.NumPatchesDown);
            perRow = (int)Math.Ceiling(patchCount / (double)rows);
            int w = Math.Max(m_minPatchSize.Width, Math.Min(m_maxPatchSize.Width, Width / Math.Max(1, perRow)));
            int h = Math.Max(m_minPatchSize.Height, Math.Min(m_maxPatchSize.Height, Height / rows));
            patchSize = new Size(w, h);
            top = Math.Max(0, (Height - rows * h) / 2);
        }

        /// <summary>
        /// Patches run left to right in NumPatchesDown rows. The patch size is the largest that fits
        /// the longest row in the width and all rows in the height, kept within the minimum and
        /// maximum; a bar too long for the control is cut off at its right edge.
        /// </summary>
        private void draw(Graphics g)
        {
            g.Clear(BackColor);
            Patch[] patches = m_colorBar?.Patches;
            if (patches == null || patches.Length == 0)
                return;

            Size patchSize; int rows, perRow, top;
            layout(patches.Length, out patchSize, out rows, out perRow, out top);
            int w = patchSize.Width, h = patchSize.Height;

            for (int i = 0; i < patches.Length; i++)
            {
                Patch patch = patches[i];
                if (patch == null) continue;
                Rectangle r = new Rectangle((i % perRow) * w, top + (i / perRow) * h, w, h);
                using (Brush brush = new SolidBrush(patch.ColorObject.GetColor()))
                    g.FillRectangle(brush, r);
                g.DrawRectangle(Pens.LightGray, r.X, r.Y, r.Width - 1, r.Height - 1);
            }

            if (m_selectedIndex >= 0 && m_selectedIndex < patches.Length)
            {
                Rectangle r = new Rectangle((m_selectedIndex % perRow) * w, top + (m_selectedIndex / perRow) * h, w, h);
                using (Pen pen = new Pen(Color.Black, 2))
                    g.DrawRectangle(pen, r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2);
            }
        }
    }
}
