/*
 * Shows a Delta E trend graph for one spot color standard, with a header, a swatch of the
 * standard's color, a details button and a select button. The caller fills it through LoadData,
 * which builds one solid-color graph entry per average and hands them to the embedded
 * TrendGraphView, or shows a no-data label when fewer than two entries exist. Graph double-clicks
 * and magnifier clicks are all raised outward as DetailsButtonClick. The select button toggles the
 * highlight and raises HiliteSelectionChanged, and AdjustForReport enlarges fonts and geometry for
 * report output.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using PelvaNix;
using Zalterix.Object;
using Job = Zalterix.Object.Job;
using PatchType = PelvaNix.PatchType;

namespace telraLor
{
    public class SpotDeltaETrendPanel : UserControl
    {
        private Label stdSwatchLabel;
        private Button magGlassButton;
        private Label headerLabel;
        private TrendGraphView trendGraphView1;
        private Button forceSelectButton;
        private ToolTip toolTip1;
        protected Label noDataLabel;
        private Panel panel1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised with this panel as sender from the magnifier click, a plain double-click on the
        /// graph and the graph's TrendDoubleClick.
        /// </summary>
        public event EventHandler DetailsButtonClick;
        /// <summary>
        /// Raised only from the select button, after the highlight has already been toggled.
        /// </summary>
        public event EventHandler HiliteSelectionChanged;

        /// <summary>
        /// Holds the last value given to SetHilited; the panel and graph colors are its visible
        /// form.
        /// </summary>
        private bool m_isHilited = false;

        public SpotDeltaETrendPanel()
        {
            InitializeComponent();
            // The no-data label starts hidden and is only shown again by LoadData when there is
            // too little data to plot.
            noDataLabel.Hide();

            trendGraphView1.DoubleClick += new EventHandler(trendGraphView_DoubleClick);
            trendGraphView1.TrendDoubleClick += new EventHandler(TrendGraphView1_TrendDoubleClick);
            headerLabel.Text = String.Empty;
            stdSwatchLabel.BackColor = Color.Transparent;
        }

        // apply the same pixels that are on screen
        private void applyScaleToControl(double scale, Control ctrl)
        {
            // The cast applies to scale before the multiply, so the factor is the integer part of
            // scale; with 3.0 a Left of 10 becomes 30.
            ctrl.Left = (int)scale * ctrl.Left;
            ctrl.Top = (int)scale * ctrl.Top;
            ctrl.Width = (int)scale * ctrl.Width;
            ctrl.Height = (int)scale * ctrl.Height;
        }

        public void AdjustForReport()
        {
            // Also sets the form's base font first, so controls that inherit the font pick up 28
            // points before their geometry is scaled.
            double scale = 3.0;

            // changes for report scaling
            Font = new Font(Font.FontFamily, 28.0F);

            // color swatch
            applyScaleToControl(scale, stdSwatchLabel);

            // header label
            applyScaleToControl(scale, headerLabel);
            headerLabel.Font = new Font(headerLabel.Font.FontFamily, 28.0F, FontStyle.Bold);

            // mag glass button
            applyScaleToControl(scale, magGlassButton);

            // select button
            applyScaleToControl(scale, forceSelectButton);

            // and finally the graph
            trendGraphView1.Top = (int)(scale * trendGraphView1.Top);
            // The graph is not scaled like the other controls: its Top is scaled, then it is
            // stretched to fill whatever height remains below it in this control.
            trendGraphView1.Height = Height - trendGraphView1.Top;
            trendGraphView1.AdjustForReport();

            noDataLabel.Font = new Font(noDataLabel.Font.FontFamily, 36.0F);
        }

        private void TrendGraphView1_TrendDoubleClick(object sender, EventArgs e)
        {
            DetailsButtonClick?.Invoke(this, new EventArgs());
        }

        public Label HeaderLabel
        {
            // Header and AdjustForReport act on whichever label this field currently holds.
            get { return headerLabel; }
            set { headerLabel = value; }
        }

        /*
         * This is a passthrough of the text property to the header label; this makes it easier for users to do
         * things like set the header text without probing for which control to set it on */
        public string Header
        {
            set
            {
                headerLabel.Text = value;
                adjustButtonPositions();
            }
            get { return headerLabel.Text; }
        }

        /*
         * This is a passthrough of the backcolor property to the std swatch label, for visual appeal. */
        public Color StdSwatchColor
        {
            set { stdSwatchLabel.BackColor = value; }
            get { return stdSwatchLabel.BackColor; }
        }

        public TrendGraphView Graph
        {
            get
            {
                return trendGraphView1;
            }
        }

        private void magGlassButton_Click(object sender, EventArgs e)
        {
            DetailsButtonClick?.Invoke(this, new EventArgs());
        }

        // need this to pass double-clicks on up to panel
        private void trendGraphView_DoubleClick(object sender, EventArgs e)
        {
            DetailsButtonClick?.Invoke(this, new EventArgs());
        }

        private void adjustButtonPositions()
        {}

        public void SetHilited(bool hilite)
        {
            if(hilite)
            {
                // The same light yellow goes on both the panel and the graph, because the graph
                // paints its own background over the panel.
                Color hiliteColor = Color.FromArgb(253, 244, 191);
                panel1.BackColor = hiliteColor;
                trendGraphView1.BackColor = hiliteColor;
            } else
            {
                panel1.BackColor = Color.White;
                trendGraphView1.BackColor = Color.White;
            }

            m_isHilited = hilite;
        }

        public bool IsHilited
        {
            get { return m_isHilited; }
        }

        public bool ProductionSamplesOnly
        {
            get; set;
        }

        internal void LoadData(
            List<Tuple<ColorObject, double, double>> averageForEachSet,
            List<Tuple<ColorObject, double, double, int>> averagesWithIndex, 
            double deTolerance, ColorObject std, Job job)
        {
            // One GraphColorInfo is built per average, each marked as a 100% solid of type SD with
            // its list position as ink index.
            TrendGraphOptions graphOptions = new TrendGraphOptions();
            graphOptions.m_DataType = "Delta E";
            graphOptions.m_IsLine = true;
            graphOptions.m_ShowSolids = true;
            // The per-set list takes precedence when it is present. Otherwise averagesWithIndex
            // sizes the array, so it must be non-null whenever averageForEachSet is null.
            if(averageForEachSet == null)
                graphOptions.m_WhichSolids = new GraphColorInfo[averagesWithIndex.Count];
            else
                graphOptions.m_WhichSolids = new GraphColorInfo[averageForEachSet.Count];

            if(averageForEachSet == null)
            {
                for (int i = 0; i < averagesWithIndex.Count; ++i)
                {
                    graphOptions.m_WhichSolids[i] = new GraphColorInfo();
                    graphOptions.m_WhichSolids[i].m_Color = averagesWithIndex[i].Item1.GetColor();
                    graphOptions.m_WhichSolids[i].m_DotPercent = 100.0;
                    graphOptions.m_WhichSolids[i].m_InkIndex = i;
                    graphOptions.m_WhichSolids[i].m_PatchType = PatchType.SD;
                }
            } else
            {
                for(int i = 0; i < averageForEachSet.Count; ++i)
                {
                    graphOptions.m_WhichSolids[i] = new GraphColorInfo();
                    graphOptions.m_WhichSolids[i].m_Color = averageForEachSet[i].Item1.GetColor();
                    graphOptions.m_WhichSolids[i].m_DotPercent = 100.0;
                    graphOptions.m_WhichSolids[i].m_InkIndex = i;
                    graphOptions.m_WhichSolids[i].m_PatchType = PatchType.SD;
                }
            }
            
            // Fewer than two entries are treated as no data: with one set the length is 1, the
            // graph is hidden and the no-data label shows instead.
            if (graphOptions.m_WhichSolids.Length >= 2)
            {
                noDataLabel.Hide();
                trendGraphView1.Show();

                // Both lists go to the graph unchanged, including a null averageForEachSet, so the
                // graph receives the same choice made here.
                trendGraphView1.LoadDataSpotModule(averageForEachSet, averagesWithIndex, graphOptions, deTolerance, std, job, false);
            }
            else
            {
                trendGraphView1.Hide();
                noDataLabel.Show();
            }
        }

        /// <summary>
        /// Despite the name, only the two buttons are hidden or shown; the header, swatch and graph
        /// keep their visibility.
        /// </summary>
        internal void HideLabels(bool hide)
        {
            if(hide)
            {
                magGlassButton.Hide();
                forceSelectButton.Hide();
            } else
            {
                magGlassButton.Show();
                forceSelectButton.Show();
            }            
        }

        /*
         * Used to force a hilight on/off
         */
        private void forceSelectButton_Click(object sender, EventArgs e)
        {
            // The toggle happens before the event, so handlers reading IsHilited see the new
            // state.
            SetHilited(!IsHilited);

            HiliteSelectionChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, before the base control
        /// disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls, loads their layout and tooltip text from the form's
        /// resources, and nests all of them inside panel1, which is the only direct child of this
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpotDeltaETrendPanel));
            stdSwatchLabel = new Label();
            magGlassButton = new Button();
            headerLabel = new Label();
            forceSelectButton = new Button();
            toolTip1 = new ToolTip(components);
            noDataLabel = new Label();
            trendGraphView1 = new TrendGraphView();
            panel1 = new Panel();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // stdSwatchLabel
            // 
            stdSwatchLabel.BackColor = Color.Black;
            stdSwatchLabel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(stdSwatchLabel, "stdSwatchLabel");
            stdSwatchLabel.Name = "stdSwatchLabel";
            // 
            // magGlassButton
            // 
            resources.ApplyResources(magGlassButton, "magGlassButton");
            magGlassButton.BackColor = Color.Transparent;
            magGlassButton.Cursor = Cursors.Hand;
            magGlassButton.FlatAppearance.BorderSize = 0;
            magGlassButton.Image = telraLor.Properties.Resources.search_sm_black;
            magGlassButton.Name = "magGlassButton";
            toolTip1.SetToolTip(magGlassButton, resources.GetString("magGlassButton.ToolTip"));
            magGlassButton.UseVisualStyleBackColor = false;
            magGlassButton.Click += new EventHandler(magGlassButton_Click);
            // 
            // headerLabel
            // 
            resources.ApplyResources(headerLabel, "headerLabel");
            headerLabel.BackColor = Color.Transparent;
            headerLabel.ForeColor = Color.FromArgb(64, 64, 64);
            headerLabel.Name = "headerLabel";
            // 
            // forceSelectButton
            // 
            resources.ApplyResources(forceSelectButton, "forceSelectButton");
            forceSelectButton.BackColor = Color.Transparent;
            forceSelectButton.Cursor = Cursors.Hand;
            forceSelectButton.FlatAppearance.BorderColor = Color.DarkGray;
            forceSelectButton.FlatAppearance.BorderSize = 0;
            forceSelectButton.Image = telraLor.Properties.Resources.select;
            forceSelectButton.Name = "forceSelectButton";
            toolTip1.SetToolTip(forceSelectButton, resources.GetString("forceSelectButton.ToolTip"));
            forceSelectButton.UseVisualStyleBackColor = false;
            forceSelectButton.Click += new EventHandler(forceSelectButton_Click);
            // 
            // noDataLabel
            // 
            resources.ApplyResources(noDataLabel, "noDataLabel");
            noDataLabel.BackColor = Color.Transparent;
            noDataLabel.ForeColor = Color.DarkGray;
            noDataLabel.Name = "noDataLabel";
            // 
            // trendGraphView1
            // 
            resources.ApplyResources(trendGraphView1, "trendGraphView1");
            trendGraphView1.BackColor = Color.White;
            trendGraphView1.MaxWidth = 1920;
            trendGraphView1.Name = "trendGraphView1";
            trendGraphView1.SampleIndex = 0;
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(stdSwatchLabel);
            panel1.Controls.Add(noDataLabel);
            panel1.Controls.Add(trendGraphView1);
            panel1.Controls.Add(forceSelectButton);
            panel1.Controls.Add(headerLabel);
            panel1.Controls.Add(magGlassButton);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // SpotDeltaETrendPanel
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(230, 230, 230);
            Controls.Add(panel1);
            resources.ApplyResources(this, "$this");
            ForeColor = Color.FromArgb(28, 28, 28);
            Name = "SpotDeltaETrendPanel";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }

}
