namespace telraLor
{
    partial class InkCheckDEDensityGraph
    {
        private LineGraph lineGraph1;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label warningLabel;
        private System.Windows.Forms.DataGridView aniloxGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InkCheckDEDensityGraph));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.titleLabel = new System.Windows.Forms.Label();
            this.warningLabel = new System.Windows.Forms.Label();
            this.lineGraph1 = new LineGraph();
            this.aniloxGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.aniloxGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.DoubleClick += new System.EventHandler(this.label1_DoubleClick);
            // 
            // warningLabel
            // 
            resources.ApplyResources(this.warningLabel, "warningLabel");
            this.warningLabel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.warningLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.warningLabel.Name = "warningLabel";
            // 
            // lineGraph1
            // 
            this.lineGraph1.A_InkCheckCurve = null;
            resources.ApplyResources(this.lineGraph1, "lineGraph1");
            this.lineGraph1.AniloxValues = null;
            this.lineGraph1.AxisLabelFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lineGraph1.AxisTitleFont = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.lineGraph1.AxisTitleX = "";
            this.lineGraph1.AxisTitleY = "Delta E";
            this.lineGraph1.B_InkCheckCurve = null;
            this.lineGraph1.BackColor = System.Drawing.Color.Transparent;
            this.lineGraph1.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.lineGraph1.BottomMargin = 14;
            this.lineGraph1.CornerRadius = 1;
            this.lineGraph1.CurveCount = 0;
            this.lineGraph1.CurveIntersection = null;
            this.lineGraph1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.lineGraph1.GraphBackColor = System.Drawing.Color.White;
            this.lineGraph1.GridColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.lineGraph1.InkCheckBestMatch = ((System.Drawing.PointF)(resources.GetObject("lineGraph1.InkCheckBestMatch")));
            this.lineGraph1.InkCheckCurve = null;
            this.lineGraph1.InkCheckSampleLine = ((System.Drawing.PointF)(resources.GetObject("lineGraph1.InkCheckSampleLine")));
            this.lineGraph1.LabelCountX = 10;
            this.lineGraph1.LabelCountY = 5;
            this.lineGraph1.LabelDecimalPlacesX = 2;
            this.lineGraph1.LabelDecimalPlacesY = 2;
            this.lineGraph1.LeftMargin = 64;
            this.lineGraph1.MaxGoodY = 0D;
            this.lineGraph1.MaxX = -1D;
            this.lineGraph1.MaxY = 50D;
            this.lineGraph1.Middle_InkCheckCurve = null;
            this.lineGraph1.MinGoodY = 0D;
            this.lineGraph1.MinX = 0D;
            this.lineGraph1.MinY = 0D;
            this.lineGraph1.Name = "lineGraph1";
            this.lineGraph1.PageIndex = 0;
            this.lineGraph1.RightMargin = 20;
            this.lineGraph1.ScansPerPage = 0;
            this.lineGraph1.ShowDensitySpread = false;
            this.lineGraph1.ShowPoints = false;
            this.lineGraph1.ShowSpectrumOnXAxis = false;
            this.lineGraph1.ShowToolTip = true;
            this.lineGraph1.ShowValues = false;
            this.lineGraph1.ToleranceDE = -1D;
            this.lineGraph1.ToolTipText = null;
            this.lineGraph1.TopMargin = 8;
            this.lineGraph1.UseCurvePointsToLabelXAxis = false;
            this.lineGraph1.DoubleClick += new System.EventHandler(this.lineGraph1_DoubleClick);
            // 
            // aniloxGridView
            // 
            this.aniloxGridView.AllowUserToAddRows = false;
            this.aniloxGridView.AllowUserToDeleteRows = false;
            this.aniloxGridView.AllowUserToResizeColumns = false;
            this.aniloxGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.aniloxGridView, "aniloxGridView");
            this.aniloxGridView.BackgroundColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.aniloxGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aniloxGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.aniloxGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.aniloxGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.aniloxGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column8,
            this.Column7});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.aniloxGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.aniloxGridView.EnableHeadersVisualStyles = false;
            this.aniloxGridView.GridColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.aniloxGridView.MultiSelect = false;
            this.aniloxGridView.Name = "aniloxGridView";
            this.aniloxGridView.ReadOnly = true;
            this.aniloxGridView.RowHeadersVisible = false;
            this.aniloxGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column8
            // 
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column7
            // 
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // InkCheckDEDensityGraph
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.aniloxGridView);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.lineGraph1);
            this.Controls.Add(this.warningLabel);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "InkCheckDEDensityGraph";
            ((System.ComponentModel.ISupportInitialize)(this.aniloxGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
