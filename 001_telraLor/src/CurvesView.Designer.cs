namespace telraLor
{
    partial class CurvesView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurvesView));
            this.titleLabel = new System.Windows.Forms.Label();
            this.inkComboBox = new System.Windows.Forms.ComboBox();
            this.inkName = new System.Windows.Forms.Label();
            this.inkSwatch = new System.Windows.Forms.Panel();
            this.lineGraph1 = new telraLor.LineGraph();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.ForeColor = System.Drawing.Color.DimGray;
            this.titleLabel.Name = "titleLabel";
            // 
            // inkComboBox
            // 
            resources.ApplyResources(this.inkComboBox, "inkComboBox");
            this.inkComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.inkComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.inkComboBox.FormattingEnabled = true;
            this.inkComboBox.Name = "inkComboBox";
            // 
            // inkName
            // 
            resources.ApplyResources(this.inkName, "inkName");
            this.inkName.Name = "inkName";
            // 
            // inkSwatch
            // 
            resources.ApplyResources(this.inkSwatch, "inkSwatch");
            this.inkSwatch.Name = "inkSwatch";
            // 
            // lineGraph1
            // 
            this.lineGraph1.A_InkCheckCurve = null;
            resources.ApplyResources(this.lineGraph1, "lineGraph1");
            this.lineGraph1.AxisLabelFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lineGraph1.AxisTitleFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lineGraph1.AxisTitleX = "";
            this.lineGraph1.AxisTitleY = global::telraLor.Strings.MasterLocalizationList.ReflectionPercentage;
            this.lineGraph1.B_InkCheckCurve = null;
            this.lineGraph1.BackColor = System.Drawing.Color.Transparent;
            this.lineGraph1.BorderColor = System.Drawing.Color.Silver;
            this.lineGraph1.BottomMargin = 22;
            this.lineGraph1.CornerRadius = 1;
            this.lineGraph1.CurveCount = 0;
            this.lineGraph1.CurveIntersection = null;
            this.lineGraph1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.lineGraph1.GraphBackColor = System.Drawing.Color.White;
            this.lineGraph1.GridColor = System.Drawing.Color.LightGray;
            this.lineGraph1.InkCheckBestMatch = ((System.Drawing.PointF)(resources.GetObject("lineGraph1.InkCheckBestMatch")));
            this.lineGraph1.InkCheckCurve = null;
            this.lineGraph1.InkCheckSampleLine = ((System.Drawing.PointF)(resources.GetObject("lineGraph1.InkCheckSampleLine")));
            this.lineGraph1.LabelCountX = 16;
            this.lineGraph1.LabelCountY = 7;
            this.lineGraph1.LabelDecimalPlacesX = 0;
            this.lineGraph1.LabelDecimalPlacesY = 0;
            this.lineGraph1.LeftMargin = 64;
            this.lineGraph1.MaxGoodY = 0;
            this.lineGraph1.MaxX = 700;
            this.lineGraph1.MaxY = 100;
            this.lineGraph1.Middle_InkCheckCurve = null;
            this.lineGraph1.MinGoodY = 0;
            this.lineGraph1.MinX = 400;
            this.lineGraph1.MinY = 0;
            this.lineGraph1.Name = "lineGraph1";
            this.lineGraph1.PageIndex = 0;
            this.lineGraph1.RightMargin = 10;
            this.lineGraph1.ScansPerPage = 0;
            this.lineGraph1.ShowDensitySpread = false;
            this.lineGraph1.ShowPoints = false;
            this.lineGraph1.ShowSpectrumOnXAxis = true;
            this.lineGraph1.ShowToolTip = false;
            this.lineGraph1.ShowValues = false;
            this.lineGraph1.ToleranceDE = -1;
            this.lineGraph1.ToolTipText = null;
            this.lineGraph1.TopMargin = 8;
            this.lineGraph1.UseCurvePointsToLabelXAxis = false;
            // 
            // CurvesView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.inkSwatch);
            this.Controls.Add(this.inkName);
            this.Controls.Add(this.inkComboBox);
            this.Controls.Add(this.lineGraph1);
            this.Controls.Add(this.titleLabel);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "CurvesView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label titleLabel;
        private LineGraph lineGraph1;
        private System.Windows.Forms.ComboBox inkComboBox;
        private System.Windows.Forms.Label inkName;
        private System.Windows.Forms.Panel inkSwatch;
    }
}
