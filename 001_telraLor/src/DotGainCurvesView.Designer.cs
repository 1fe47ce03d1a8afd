namespace telraLor
{
    partial class DotGainCurvesView
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DotGainCurvesView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.titleLabel1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InkIndx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.titleLabel2 = new System.Windows.Forms.Label();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lineGraph1 = new telraLor.LineGraph();
            this.lineGraph2 = new telraLor.LineGraph();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel1
            // 
            this.titleLabel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.titleLabel1, "titleLabel1");
            this.titleLabel1.ForeColor = System.Drawing.Color.DimGray;
            this.titleLabel1.Name = "titleLabel1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column4,
            this.Column3,
            this.InkIndx});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.GridColor = System.Drawing.Color.White;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // InkIndx
            // 
            resources.ApplyResources(this.InkIndx, "InkIndx");
            this.InkIndx.Name = "InkIndx";
            // 
            // titleLabel2
            // 
            this.titleLabel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.titleLabel2, "titleLabel2");
            this.titleLabel2.ForeColor = System.Drawing.Color.DimGray;
            this.titleLabel2.Name = "titleLabel2";
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AllowUserToResizeColumns = false;
            this.dataGridView2.AllowUserToResizeRows = false;
            this.dataGridView2.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView2.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            resources.ApplyResources(this.dataGridView2, "dataGridView2");
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView2.ColumnHeadersVisible = false;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView2.GridColor = System.Drawing.Color.White;
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewCheckBoxColumn1, "dataGridViewCheckBoxColumn1");
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // lineGraph1
            // 
            this.lineGraph1.A_InkCheckCurve = null;
            this.lineGraph1.AxisLabelFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lineGraph1.AxisTitleFont = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lineGraph1.AxisTitleX = "";
            this.lineGraph1.AxisTitleY = "";
            this.lineGraph1.B_InkCheckCurve = null;
            this.lineGraph1.BackColor = System.Drawing.Color.Transparent;
            this.lineGraph1.BorderColor = System.Drawing.Color.LightGray;
            this.lineGraph1.BottomMargin = 16;
            this.lineGraph1.CornerRadius = 1;
            this.lineGraph1.CurveCount = 0;
            this.lineGraph1.CurveIntersection = null;
            this.lineGraph1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.lineGraph1.GraphBackColor = System.Drawing.Color.White;
            this.lineGraph1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lineGraph1.InkCheckBestMatch = ((System.Drawing.PointF)(resources.GetObject("lineGraph1.InkCheckBestMatch")));
            this.lineGraph1.InkCheckCurve = null;
            this.lineGraph1.InkCheckSampleLine = ((System.Drawing.PointF)(resources.GetObject("lineGraph1.InkCheckSampleLine")));
            resources.ApplyResources(this.lineGraph1, "lineGraph1");
            this.lineGraph1.LabelCountX = 11;
            this.lineGraph1.LabelCountY = 8;
            this.lineGraph1.LabelDecimalPlacesX = 0;
            this.lineGraph1.LabelDecimalPlacesY = 0;
            this.lineGraph1.LeftMargin = 50;
            this.lineGraph1.MaxGoodY = -20D;
            this.lineGraph1.MaxX = 100D;
            this.lineGraph1.MaxY = 50D;
            this.lineGraph1.Middle_InkCheckCurve = null;
            this.lineGraph1.MinGoodY = -20D;
            this.lineGraph1.MinX = 0D;
            this.lineGraph1.MinY = -20D;
            this.lineGraph1.Name = "lineGraph1";
            this.lineGraph1.PageIndex = 0;
            this.lineGraph1.RightMargin = 10;
            this.lineGraph1.ScansPerPage = 0;
            this.lineGraph1.ShowDensitySpread = false;
            this.lineGraph1.ShowPoints = true;
            this.lineGraph1.ShowSpectrumOnXAxis = false;
            this.lineGraph1.ShowToolTip = false;
            this.lineGraph1.ShowValues = false;
            this.lineGraph1.ToleranceDE = -1D;
            this.lineGraph1.ToolTipText = null;
            this.lineGraph1.TopMargin = 8;
            this.lineGraph1.UseCurvePointsToLabelXAxis = false;
            // 
            // lineGraph2
            // 
            this.lineGraph2.A_InkCheckCurve = null;
            this.lineGraph2.AxisLabelFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lineGraph2.AxisTitleFont = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lineGraph2.AxisTitleX = "";
            this.lineGraph2.AxisTitleY = "";
            this.lineGraph2.B_InkCheckCurve = null;
            this.lineGraph2.BackColor = System.Drawing.Color.Transparent;
            this.lineGraph2.BorderColor = System.Drawing.Color.LightGray;
            this.lineGraph2.BottomMargin = 16;
            this.lineGraph2.CornerRadius = 1;
            this.lineGraph2.CurveCount = 0;
            this.lineGraph2.CurveIntersection = null;
            this.lineGraph2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.lineGraph2.GraphBackColor = System.Drawing.Color.White;
            this.lineGraph2.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lineGraph2.InkCheckBestMatch = ((System.Drawing.PointF)(resources.GetObject("lineGraph2.InkCheckBestMatch")));
            this.lineGraph2.InkCheckCurve = null;
            this.lineGraph2.InkCheckSampleLine = ((System.Drawing.PointF)(resources.GetObject("lineGraph2.InkCheckSampleLine")));
            resources.ApplyResources(this.lineGraph2, "lineGraph2");
            this.lineGraph2.LabelCountX = 11;
            this.lineGraph2.LabelCountY = 8;
            this.lineGraph2.LabelDecimalPlacesX = 0;
            this.lineGraph2.LabelDecimalPlacesY = 0;
            this.lineGraph2.LeftMargin = 50;
            this.lineGraph2.MaxGoodY = -20D;
            this.lineGraph2.MaxX = 100D;
            this.lineGraph2.MaxY = 50D;
            this.lineGraph2.Middle_InkCheckCurve = null;
            this.lineGraph2.MinGoodY = -20D;
            this.lineGraph2.MinX = 0D;
            this.lineGraph2.MinY = -20D;
            this.lineGraph2.Name = "lineGraph2";
            this.lineGraph2.PageIndex = 0;
            this.lineGraph2.RightMargin = 10;
            this.lineGraph2.ScansPerPage = 0;
            this.lineGraph2.ShowDensitySpread = false;
            this.lineGraph2.ShowPoints = true;
            this.lineGraph2.ShowSpectrumOnXAxis = false;
            this.lineGraph2.ShowToolTip = false;
            this.lineGraph2.ShowValues = false;
            this.lineGraph2.ToleranceDE = -1D;
            this.lineGraph2.ToolTipText = null;
            this.lineGraph2.TopMargin = 8;
            this.lineGraph2.UseCurvePointsToLabelXAxis = false;
            // 
            // DotGainCurvesView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.titleLabel1);
            this.Controls.Add(this.titleLabel2);
            this.Controls.Add(this.lineGraph1);
            this.Controls.Add(this.lineGraph2);
            this.Name = "DotGainCurvesView";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label titleLabel1;
        private LineGraph lineGraph1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn InkIndx;
        private System.Windows.Forms.Label titleLabel2;
        private LineGraph lineGraph2;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    }
}
