/*
 * Shows three stacked bar graphs, one per Lab channel, of how far each scan of a job's substrate
 * lies from its standard, and keeps a pass/fail status against the substrate tolerance.
 * InitFromJob has to run first: it rebuilds the graphs in panel1, fills m_graphList in L, a, b
 * order and then loads every existing scan. LoadFromScans redraws all bars and recomputes the
 * status. AddLatestScan adds one bar per graph for the newest scan and can only move the status to
 * fail, except on the first scan, which resets it to pass. Both end by scrolling to the right-most
 * bar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace telraLor
{
    public partial class SubstrateDeltaLabTrendView : UserControl
    {
        /// <summary>
        /// Dashboard mode gives shorter graphs and a smaller bold title; it is set only through the
        /// constructor.
        /// </summary>
        private ViewType     m_viewType = ViewType.Normal;
        /// <summary>
        /// none until scans are loaded, pass while every plotted deviation is within tolerance,
        /// fail once any exceeds it.
        /// </summary>
        private TriStatus    m_triStatus = TriStatus.none;
        /// <summary>
        /// Indexed by Lab channel 0..2; the update methods stop early when fewer graphs exist, for
        /// example when InitFromJob found no substrate tolerance.
        /// </summary>
        private List<BarGraph>  m_graphList;
        
        public TriStatus TriStatus
        {
            get { return m_triStatus; }
        }

        public SubstrateDeltaLabTrendView()
        {
            init(ViewType.Normal);
        }
        public SubstrateDeltaLabTrendView(ViewType viewType)
        {
            init(viewType);
        }

        private void init(ViewType viewType)
        {
            InitializeComponent();
            m_viewType = viewType;
            m_graphList = new List<BarGraph>();

        }

        /// <summary>
        /// Walks backwards so that RemoveAt does not shift indices still to be visited, and removes
        /// only BarGraph children of panel1.
        /// </summary>
        private void removeGraphs()
        {
            m_graphList.Clear();
            for(int i=panel1.Controls.Count-1; i >= 0; i--)
            {
                if(panel1.Controls[i] is BarGraph)
                    panel1.Controls.RemoveAt(i);
            }
        }

        public void InitFromJob(Job job)
        {
            // The graphs stack vertically at this height, so in normal mode they occupy 0-100,
            // 100-200 and 200-300 pixels.
            int height = m_viewType == ViewType.Dashboard ? 75 : 100;

            removeGraphs();
            int numDeltas = 0;

            ColorObject subColor = job.FindStandardForSubstrate();
            Tolerance sT = job.FindToleranceForSubstrate();

            // removeGraphs has already run, so with no substrate tolerance the view stays empty
            // and later updates find an empty list.
            if (sT == null) return;
            // Per-channel tolerances, read by index 0, 1, 2 for L, a, b.
            double[] deltaTol = sT.ColorObject.GetDeltaLab();

            string[] DLabel = new string[] { "Delta L", "Delta a", "Delta b" };

            // The display rectangle's origin includes the current scroll offset, so new graphs are
            // placed relative to the scrolled content.
            Point odd = new Point( this.DisplayRectangle.Left, this.DisplayRectangle.Top );

            for (int i = 0; i < 3; i++)
            {
                BarGraph b = new BarGraph();
                b.Tag = subColor;

                b.Name = "barGraph" + (numDeltas + 1).ToString();
                b.setTitle(DLabel[i]);
                // Leaves room for a vertical scroll bar so the graph is not covered by it.
                b.Width = this.Width - SystemInformation.VerticalScrollBarWidth;
                
                b.Height = height;
                b.Left = 0;
                b.Top = numDeltas * height;
                b.AutoScaleY = false;
                // The number of bars that fit at this width; the update methods widen the graph
                // once it is exceeded.
                b.ExpectedBarCount = b.CalcMaxBarsForWidth(b.Width);
                b.MinY = 0;
                b.MaxY = 10;
                b.LabelCountY = 5;
                b.LabelDecimalPlacesY = 2;

                b.ShowValue = false;
                b.GridColor = Color.Gainsboro;

                b.Left += odd.X;
                b.Top += odd.Y;

                if (m_viewType == ViewType.Dashboard)
                    b.GraphTitleFont = new Font(b.GraphTitleFont.FontFamily, 9, FontStyle.Bold);

                // The good band runs from 0 to the channel tolerance and the axis to twice it,
                // replacing the MaxY of 10 set above; a ΔL tolerance of 1.5 gives a band of 0-1.5
                // on a 0-3 axis.
                b.setGoodYRange(0, deltaTol[i]);
                b.MaxY = 2 * deltaTol[i];
                panel1.Controls.Add(b);
                m_graphList.Add(b);
                numDeltas++;
            }

            // Fills the new graphs with the scans the job already holds.
            LoadFromScans(job);
        }

        public void AddLatestScan(Job job)
        {
            if (job == null) return;
            if (job.ScanCount == 0) return;

            // The first scan starts a fresh pass status. Later calls keep whatever status is
            // current, so a failing scan keeps it at fail until LoadFromScans recomputes it.
            if (job.ScanCount == 1)
                m_triStatus = TriStatus.pass;

            ColorObject subColor = job.FindStandardForSubstrate();
            if (subColor == null) return;
            Tolerance sT = job.FindToleranceForSubstrate();
            if (sT == null) return;
            double[] deltaTol = sT.ColorObject.GetDeltaLab();
            if (deltaTol == null || deltaTol.Length < 3) return;

            string[] DLabel = new string[] { "ΔL", "Δa", "Δb" };
            double[] standardVal = subColor.GetLab();
            if (standardVal == null || standardVal.Length < 3) return;
            // Standard and measured values are both rounded to two decimals before subtracting, so
            // bar heights match the two-decimal figures shown; L 50.004 against 51.236 becomes
            // 50.00 and 51.24, a ΔL of 1.24.
            standardVal[0] = Math.Round(standardVal[0], 2);
            standardVal[1] = Math.Round(standardVal[1], 2);
            standardVal[2] = Math.Round(standardVal[2], 2); 

            // The newest scan's zero-based index is also its bar slot; labels show it one-based.
            int index = job.ScanCount - 1;

            for (int i = 0; i < 3; i++)
            {
                if (i >= m_graphList.Count) break;
                
                BarGraph b = m_graphList[i];

                b.AddBar();

                // Once the bars outgrow the width planned for them, the graph widens to the
                // minimum that holds them and the expected count follows, which lets the view
                // scroll horizontally.
                if (b.BarCount >= b.ExpectedBarCount)
                {
                    b.Width = b.CalcMinWidthToHoldBars(b.BarCount);
                    b.ExpectedBarCount = b.BarCount;
                }

                ColorObject rM = job.FindMeasuredColorForStandard(subColor, index, null);
                // With no measurement for this scan, the bar just added is left unset.
                if (rM == null) continue;

                double[] meas = rM.GetLab();
                if (meas != null && i < meas.Length)
                {
                    meas[i] = Math.Round(meas[i], 2);
                    // An absolute difference, so a channel above or below the standard plots the
                    // same height: a of 48.50 against 50.00 gives 1.50.
                    double w = Math.Abs(meas[i] - standardVal[i]);
                    b.setBar(index, w, subColor.GetColor(), (index + 1).ToString(), string.Format("{2:S}: {0:F2}\nScan: {1:D}", w, index + 1, DLabel[i]));

                    // A strict comparison, so a deviation equal to the tolerance still passes.
                    if (w > deltaTol[i])
                        m_triStatus = TriStatus.fail;

                    b.Refresh();
                }
            }

            ScrollToRight();
        }

        public void LoadFromScans(Job job)
        {
            if (job == null) return;

            // Recomputed from scratch: pass when there are scans, then fail if any plotted
            // deviation exceeds its tolerance.
            m_triStatus = job.ScanCount > 0 ? TriStatus.pass : TriStatus.none;

            ColorObject subColor = job.FindStandardForSubstrate();
            if (subColor == null) return;
            Tolerance sT = job.FindToleranceForSubstrate();
            if (sT == null) return;
            double[] deltaTol = sT.ColorObject.GetDeltaLab();
            if (deltaTol == null || deltaTol.Length < 3) return;

            string[] DLabel = new string[] { "ΔL", "Δa", "Δb" };
            double[] standardVal = subColor.GetLab();
            if (standardVal == null || standardVal.Length < 3) return;
            standardVal[0] = Math.Round(standardVal[0], 2);
            standardVal[1] = Math.Round(standardVal[1], 2);
            standardVal[2] = Math.Round(standardVal[2], 2); 

            // Y-axis
            for (int i = 0; i < 3; i++)
            {
                if (i >= m_graphList.Count) break;
                BarGraph b = m_graphList[i];
                // Sizes each graph to one bar slot per scan before the bars are filled.
                b.BarCount = job.ScanCount;

                if (b.BarCount >= b.ExpectedBarCount)
                {
                    b.Width = b.CalcMinWidthToHoldBars(b.BarCount);
                    b.ExpectedBarCount = b.BarCount;
                }

                // X-axis
                for (int n = 0; n < job.ScanCount; n++)
                {
                    ColorObject rM = job.FindMeasuredColorForStandard(subColor, n, null);
                    if (rM == null) continue;

                    double[] meas = rM.GetLab();
                    // A Lab array shorter than the channel index skips that bar.
                    if (meas != null && i < meas.Length)
                    {
                        meas[i] = Math.Round(meas[i], 2);
                        double w = Math.Abs(meas[i] - standardVal[i]);
                        b.setBar(n, w, subColor.GetColor(), (n + 1).ToString(), string.Format("{2:S}: {0:F2}\nScan: {1:D}", w, n + 1, DLabel[i]));

                        if (w > deltaTol[i])
                            m_triStatus = TriStatus.fail;
                    }
                }
                // Each graph is repainted once, after all of its bars are set, rather than once
                // per bar.
                b.Refresh();
            }

            ScrollToRight();
        }

        /// <summary>
        /// Scroll to right-most bar.
        /// </summary>
        public void ScrollToRight()
        {
            // Mono does not stop at the last full page as Windows does: Maximum scrolls the graphs out of sight.
            this.HorizontalScroll.Value = this.HorizontalScroll.Maximum - this.HorizontalScroll.LargeChange + 1;
            // The value is the last position that still shows a full page (Maximum 1500 with
            // LargeChange 400 gives 1101, a page ending at 1500), and the layout is redone so the
            // graphs move to it.
            this.PerformLayout();
        }
    }
}
