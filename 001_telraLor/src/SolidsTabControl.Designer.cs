using telraLor.Strings;

namespace telraLor
{
    partial class SolidsTabControl
    {
        public static string SOLIDS_TABLE = StringConstants.Table;

        public static string SOLIDS_INKCHECK = "InkCheck";
        public static string SOLIDS_SMARTINK = "SmartInk";

        public static string SOLIDS_DELTA_E = StringConstants.DeltaE;

        public static string SOLIDS_DELTA_D = StringConstants.DeltaD;

        public static string SOLIDS_CHROMA_HUE = StringConstants.ChromaHue;

        public static string SOLIDS_DE_TREND = StringConstants.DeltaETrend;

        public static string SOLIDS_DD_TREND = StringConstants.DeltaDTrend;

        public static string SOLIDS_SPIDER = StringConstants.SpiderGamut;

        public static string SOLIDS_CURVES = StringConstants.Curves;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolidsTabControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabGridView = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operatorGearSelector1 = new telraLor.OperatorGearSelector();
            this.solidsInkCheckListPanel1 = new telraLor.SolidsInkCheckListPanel();
            this.deltaEGraphView1 = new telraLor.DeltaEGraphView();
            this.deltaDTrendView = new telraLor.SpectroEdgeDensityTrendView();
            this.solidsTablePanel1 = new telraLor.SolidsTablePanel();
            this.curvesView1 = new telraLor.CurvesView();
            this.chromaHueView1 = new telraLor.ChromaHueView();
            this.spiderGamutView1 = new telraLor.SpiderGamutView();
            this.densityGraphView1 = new telraLor.DensityGraphView();
            this.deltaETrendView = new telraLor.SpectroEdgeDeltaETrendView();
            this.smartInkPanel = new telraLor.Common.SmartInk.SmartInkPanel();
            this.operatorGearSelectorPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.tabGridView)).BeginInit();
            this.operatorGearSelectorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabGridView
            // 
            this.tabGridView.AllowUserToAddRows = false;
            this.tabGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.tabGridView, "tabGridView");
            this.tabGridView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tabGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.tabGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tabGridView.ColumnHeadersVisible = false;
            this.tabGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column1});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tabGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.tabGridView.EnableHeadersVisualStyles = false;
            this.tabGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tabGridView.MultiSelect = false;
            this.tabGridView.Name = "tabGridView";
            this.tabGridView.ReadOnly = true;
            this.tabGridView.RowHeadersVisible = false;
            this.tabGridView.RowTemplate.Height = 40;
            this.tabGridView.RowTemplate.ReadOnly = true;
            this.tabGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tabGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tabGridView.TabStop = false;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // operatorGearSelector1
            // 
            this.operatorGearSelector1.AllowSplitOption = true;
            this.operatorGearSelector1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.operatorGearSelector1, "operatorGearSelector1");
            this.operatorGearSelector1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.operatorGearSelector1.Name = "operatorGearSelector1";
            this.operatorGearSelector1.SelectedSide = Zalterix.Object.PressSideType.Both;
            // 
            // solidsInkCheckListPanel1
            // 
            resources.ApplyResources(this.solidsInkCheckListPanel1, "solidsInkCheckListPanel1");
            this.solidsInkCheckListPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.solidsInkCheckListPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.solidsInkCheckListPanel1.Name = "solidsInkCheckListPanel1";
            // 
            // deltaEGraphView1
            // 
            resources.ApplyResources(this.deltaEGraphView1, "deltaEGraphView1");
            this.deltaEGraphView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.deltaEGraphView1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaEGraphView1.Name = "deltaEGraphView1";
            // 
            // deltaDTrendView
            // 
            resources.ApplyResources(this.deltaDTrendView, "deltaDTrendView");
            this.deltaDTrendView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.deltaDTrendView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaDTrendView.Name = "deltaDTrendView";
            // 
            // solidsTablePanel1
            // 
            resources.ApplyResources(this.solidsTablePanel1, "solidsTablePanel1");
            this.solidsTablePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.solidsTablePanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.solidsTablePanel1.Name = "solidsTablePanel1";
            this.solidsTablePanel1.PantoneColorsHidden = false;
            this.solidsTablePanel1.SelectedPatchIndex = -1;
            this.solidsTablePanel1.SelectedRow = -1;
            this.solidsTablePanel1.ShowLCH = false;
            // 
            // curvesView1
            // 
            resources.ApplyResources(this.curvesView1, "curvesView1");
            this.curvesView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.curvesView1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.curvesView1.Name = "curvesView1";
            this.curvesView1.ReadOnly = false;
            // 
            // chromaHueView1
            // 
            resources.ApplyResources(this.chromaHueView1, "chromaHueView1");
            this.chromaHueView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chromaHueView1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.chromaHueView1.Name = "chromaHueView1";
            this.chromaHueView1.SampleIndex = 0;
            // 
            // spiderGamutView1
            // 
            resources.ApplyResources(this.spiderGamutView1, "spiderGamutView1");
            this.spiderGamutView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.spiderGamutView1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spiderGamutView1.Name = "spiderGamutView1";
            this.spiderGamutView1.ShowLCH = false;
            // 
            // densityGraphView1
            // 
            resources.ApplyResources(this.densityGraphView1, "densityGraphView1");
            this.densityGraphView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.densityGraphView1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.densityGraphView1.Name = "densityGraphView1";
            // 
            // deltaETrendView
            // 
            resources.ApplyResources(this.deltaETrendView, "deltaETrendView");
            this.deltaETrendView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.deltaETrendView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaETrendView.Name = "deltaETrendView";
            // 
            // smartInkPanel
            // 
            resources.ApplyResources(this.smartInkPanel, "smartInkPanel");
            this.smartInkPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.smartInkPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.smartInkPanel.Name = "smartInkPanel";
            // 
            // operatorGearSelectorPanel
            // 
            this.operatorGearSelectorPanel.BackColor = System.Drawing.Color.LightGray;
            this.operatorGearSelectorPanel.Controls.Add(this.operatorGearSelector1);
            resources.ApplyResources(this.operatorGearSelectorPanel, "operatorGearSelectorPanel");
            this.operatorGearSelectorPanel.Name = "operatorGearSelectorPanel";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // SolidsTabControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.operatorGearSelectorPanel);
            this.Controls.Add(this.tabGridView);
            this.Controls.Add(this.smartInkPanel);
            this.Controls.Add(this.solidsTablePanel1);
            this.Controls.Add(this.curvesView1);
            this.Controls.Add(this.chromaHueView1);
            this.Controls.Add(this.spiderGamutView1);
            this.Controls.Add(this.densityGraphView1);
            this.Controls.Add(this.deltaETrendView);
            this.Controls.Add(this.solidsInkCheckListPanel1);
            this.Controls.Add(this.deltaEGraphView1);
            this.Controls.Add(this.deltaDTrendView);
            resources.ApplyResources(this, "$this");
            this.Name = "SolidsTabControl";
            ((System.ComponentModel.ISupportInitialize)(this.tabGridView)).EndInit();
            this.operatorGearSelectorPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView tabGridView;
        private SolidsTablePanel solidsTablePanel1;
        private DensityGraphView densityGraphView1;
        private SpiderGamutView spiderGamutView1;
        private ChromaHueView chromaHueView1;
        private CurvesView curvesView1;
        private System.Windows.Forms.DataGridViewImageColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private DeltaEGraphView deltaEGraphView1;
        private SpectroEdgeDeltaETrendView deltaETrendView;
        private SpectroEdgeDensityTrendView deltaDTrendView;
        private OperatorGearSelector operatorGearSelector1;
        public static string MORE = telraLor.Strings.MasterLocalizationList.More;
        public static string LESS = telraLor.Strings.MasterLocalizationList.Less;
        private SolidsInkCheckListPanel solidsInkCheckListPanel1;
        private Common.SmartInk.SmartInkPanel smartInkPanel;
        private System.Windows.Forms.Panel operatorGearSelectorPanel;
        private System.Windows.Forms.Panel panel1;
    }
}
