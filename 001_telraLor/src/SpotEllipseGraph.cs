using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.ColorLibrary;

namespace telraLor
{
    /// <summary>
    /// The ellipse graph of a spot standard with its numbered samples. A transparent panel over
    /// the plot area (EllipsePanel) takes the clicks: a click on a numbered circle selects that
    /// sample (SampleIndex) and raises LoadSampleFromClick, a right-click on one offers to view or
    /// delete it, and clicks and double-clicks anywhere on the plot are passed on. When IsHilited
    /// is set the graph is framed in BorderColor.
    /// </summary>
    public class SpotEllipseGraph : EllipseGraph
    {
        private readonly Panel ellipsePanel;
        private readonly ContextMenuStrip sampleMenu;
        private bool m_isHilited;

        private int m_jobStdCount = -1;
        private bool m_spotDetailsView;

        public event EventHandler EllipsePanelDoubleClick;
        public event MouseEventHandler EllipsePanelMouseClick;
        public event EventHandler LoadSampleFromClick;
        public event EventHandler DeleteSampleFromRightClick;
        public event EventHandler ViewSampleDetailsFromRightClick;

        public SpotEllipseGraph()
        {
            sampleMenu = new ContextMenuStrip();
            sampleMenu.Items.Add(new ToolStripMenuItem("View details", null, (s, e) => ViewSampleDetailsFromRightClick?.Invoke(this, EventArgs.Empty)));
            sampleMenu.Items.Add(new ToolStripMenuItem("Delete", null, (s, e) => DeleteSampleFromRightClick?.Invoke(this, EventArgs.Empty)));

            ellipsePanel = new Panel { BackColor = Color.Transparent };
            ellipsePanel.MouseClick += ellipsePanel_MouseClick;
            ellipsePanel.MouseMove += ellipsePanel_MouseMove;
            ellipsePanel.DoubleClick += (s, e) => EllipsePanelDoubleClick?.Invoke(this, e);
            Controls.Add(ellipsePanel);
            placeEllipsePanel();
        }

        public Panel EllipsePanel
        {
            get { return ellipsePanel; }
        }

        /// <summary>
        /// Number minus one of the sample last clicked on the graph, or set by the owner.
        /// </summary>
        public int SampleIndex { get; set; }

        public Color BorderColor { get; set; } = Color.DodgerBlue;

        public bool IsHilited
        {
            get { return m_isHilited; }
            set
            {
                m_isHilited = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Draws the sample graph and remembers how, so that ReloadData can draw it again at a new
        /// size.
        /// </summary>
        public new void LoadData(double[] stdLABCH, double[] meaLABCH, double maxDE, DeltaEFormulaType deForm, double[] deFormLCH, int jobStdCount, bool singleGraph = false, bool spotDetailsView = false, List<Tuple<ColorObject, double[]>> drawDownsWithMeasData = null, bool noData = false, bool loadAllDetailsView = false, bool reportView = false, bool standardsDetailsView = false, ColorObject color = null, int[] sampleIndexes = null)
        {
            m_jobStdCount = jobStdCount;
            m_spotDetailsView = spotDetailsView;
            base.LoadData(stdLABCH, meaLABCH, maxDE, deForm, deFormLCH, jobStdCount, singleGraph, spotDetailsView, drawDownsWithMeasData, noData, loadAllDetailsView, reportView, standardsDetailsView, color, sampleIndexes);
            placeEllipsePanel();
        }

        public new void LoadData(double[] stdLABCH, double[] meaLABCH, double maxDE, DeltaEFormulaType deForm, double[] deFormLCH, bool singleGraph = false)
        {
            m_jobStdCount = -1;
            base.LoadData(stdLABCH, meaLABCH, maxDE, deForm, deFormLCH, singleGraph);
            placeEllipsePanel();
        }

        /// <summary>
        /// Draws the graph again from the data of the last LoadData, with the given measured
        /// samples (draw-downs).
        /// </summary>
        public void ReloadData(int jobStdCount, bool singleGraph, List<Tuple<ColorObject, double[]>> drawDownsWithMeasData)
        {
            base.ReloadData(singleGraph, jobStdCount, m_spotDetailsView, drawDownsWithMeasData);
            placeEllipsePanel();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            placeEllipsePanel();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!m_isHilited)
                return;
            using (var pen = new Pen(BorderColor, 2))
                e.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
        }

        /// <summary>
        /// The panel covers the plot area, inside the margins.
        /// </summary>
        private void placeEllipsePanel()
        {
            if (ellipsePanel == null)
                return;
            Padding m = Margins;
            ellipsePanel.Bounds = new Rectangle(m.Left, m.Top, Math.Max(0, Width - m.Horizontal), Math.Max(0, Height - m.Vertical));
        }

        /// <summary>
        /// Index of the numbered circle under a point of the panel, or -1.
        /// </summary>
        private int sampleAt(Point panelPoint)
        {
            PointF p = new PointF(panelPoint.X + ellipsePanel.Left, panelPoint.Y + ellipsePanel.Top);
            Tuple<int, RectangleF> item = m_clickRectList.Find(r => r.Item2.Contains(p));
            return item == null ? -1 : item.Item1;
        }

        private void ellipsePanel_MouseMove(object sender, MouseEventArgs e)
        {
            ellipsePanel.Cursor = sampleAt(e.Location) > -1 ? Cursors.Hand : Cursors.Default;
        }

        private void ellipsePanel_MouseClick(object sender, MouseEventArgs e)
        {
            int index = sampleAt(e.Location);
            if (index > -1)
            {
                SampleIndex = index;
                if (e.Button == MouseButtons.Right)
                    sampleMenu.Show(ellipsePanel, e.Location);
                else
                    LoadSampleFromClick?.Invoke(this, EventArgs.Empty);
            }
            EllipsePanelMouseClick?.Invoke(this, e);
        }
    }
}
