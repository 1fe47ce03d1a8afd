/*
 * A WinForms control that paints a square colour patch split along its diagonal: the background
 * shows the reference colour, and an upper-right triangle shows the measured colour. RefColor and
 * MeaColor map onto BackColor and ForeColor and repaint. The triangle's vertices are cached and
 * recomputed on every resize, so painting only reads the cached array. A selected patch gets a
 * lime border, and the context menu item raises ExportCxfSelected.
 */
using System;
using System.Drawing;

namespace telraLor
{
	/// <summary>
	/// Standard split read color patch... Two Patches - Reference and Measured
	/// </summary>
	public class SplitPatch : System.Windows.Forms.UserControl
	{
        public event EventHandler ExportCxfSelected;

		private bool m_isSelected = false;
		private bool m_isSelectable = true;
		private bool m_isIgnored = false;
		private int m_index = 0;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem exportCxFItem;
        private PointF[] m_meaVertices;

		public SplitPatch()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            this.Resize += new EventHandler(SplitPatch_Resize);
            Paint += new System.Windows.Forms.PaintEventHandler(SplitPatch_Paint);
            // Vertices are computed here from the designer size set in InitializeComponent,
            // because Paint reads m_meaVertices and needs it non-null.
            m_meaVertices = calcMeaVertices();
		}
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
                // The export item is only re-evaluated when the measured colour changes, and white
                // counts as "no measurement".
                exportCxFItem.Enabled = HasMeasuredValue;
                Refresh();
            }
        }
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }
        public bool IsSelected
        {
            get { return m_isSelected; }
            set
            {
                // On a non-selectable patch the call is ignored without a repaint, so IsSelected
                // stays false.
                if (!m_isSelectable) return;

                m_isSelected = value;
                Refresh();
            }
        }

        public bool HasMeasuredValue
        {
            get
            {
                // Color.Equals also compares named state, so Color.FromArgb(255, 255, 255) does
                // not equal Color.White and counts as measured.
                return !MeaColor.Equals(Color.White);
            }
        }

        public bool IsSelectable
        {
            get { return m_isSelectable; }
            set
            {
                m_isSelectable = value;
                // Dropping the selection keeps a non-selectable patch from ever being drawn
                // selected.
                if (!m_isSelectable) m_isSelected = false;
                Refresh();
            }
        }

        public bool IsIgnored
        {
            get { return m_isIgnored; }
            set
            {
                m_isIgnored = value;
            }
        }
        private void SplitPatch_Resize(object sender, EventArgs e)
        {
            m_meaVertices = calcMeaVertices();
        }
        /// <summary>
        /// The vertices run top-left, top-right, bottom-right, covering the half above the
        /// diagonal; a 24x24 patch gives (0,0), (24,0), (24,24).
        /// </summary>
        private PointF[] calcMeaVertices()
        {
            PointF[] vertices = new PointF[3];

            vertices[0].X = 0F;
            vertices[0].Y = 0F;

            vertices[1].X = Width;
            vertices[1].Y = 0F;

            vertices[2].X = Width;
            vertices[2].Y = Height;

            return vertices;
        }
        private void SplitPatch_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Drawing2D.SmoothingMode sm = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            e.Graphics.FillPolygon(new SolidBrush(ForeColor), m_meaVertices);
            // When every reference channel is above 245, a light gray diagonal keeps the split
            // visible against the pale background.
            if (BackColor.R > 245 && BackColor.G > 245 && BackColor.B > 245)
            {
                e.Graphics.DrawLine(new Pen(Color.LightGray), m_meaVertices[0], m_meaVertices[2]);
            }

            Rectangle r = ClientRectangle;
            // Shrinking by one keeps the right and bottom edges inside the client area.
            r.Width--;
            r.Height--;

            if (m_isSelected)
            {
                float width = 3.0F;
                Rectangle rect = r;
                // The 3-pixel pen is centred on the path, so the rectangle is inset by 2; a 24x24
                // control gives r 23x23 and rect (2,2) at 19x19.
                rect.Inflate((int)-(width - 1), (int)-(width - 1));
                e.Graphics.DrawRectangle(new Pen(Color.Lime, width), rect);
            }

            // Restoring the smoothing mode leaves the Graphics as it was received.
            e.Graphics.SmoothingMode = sm;
        }

        private void exportCxFItem_Click(object sender, EventArgs e)
        {
            if (ExportCxfSelected != null)
                ExportCxfSelected(this, new EventArgs());
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        private System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportCxFItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportCxFItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(240, 48);
            // 
            // exportCxFItem
            // 
            this.exportCxFItem.Name = "exportCxFItem";
            this.exportCxFItem.Size = new System.Drawing.Size(239, 22);
            this.exportCxFItem.Text = global::telraLor.Strings.MasterLocalizationList.ExportMeasuredColorAsCXF;
            this.exportCxFItem.Click += new System.EventHandler(this.exportCxFItem_Click);
            // 
            // SplitPatch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SplitPatch";
            this.Size = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
