namespace telraLor
{
    partial class TrendGraphView
    {
        private BarGraph barGraph1;
        private LineGraph lineGraph1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendGraphView));
            this.barGraph1 = new BarGraph();
            this.lineGraph1 = new LineGraph();
            this.SuspendLayout();
            // 
            // barGraph1
            // 
            resources.ApplyResources(this.barGraph1, "barGraph1");
            this.barGraph1.AutoScaleY = false;
            this.barGraph1.AxisLabelFont = new System.Drawing.Font("Segoe UI", 8F);
            this.barGraph1.AxisTitleFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.barGraph1.AxisTitleX = "";
            this.barGraph1.AxisTitleY = "";
            this.barGraph1.BackColor = System.Drawing.Color.Transparent;
            this.barGraph1.BarCount = 0;
            this.barGraph1.BarValueFont = new System.Drawing.Font("Segoe UI", 8F);
            this.barGraph1.BorderColor = System.Drawing.Color.Silver;
            this.barGraph1.CornerRadius = 1;
            this.barGraph1.ExpectedBarCount = 0;
            this.barGraph1.ForeColor = System.Drawing.Color.Black;
            this.barGraph1.GraphBackColor = System.Drawing.Color.WhiteSmoke;
            this.barGraph1.GraphTitleAlignment = System.Drawing.StringAlignment.Center;
            this.barGraph1.GraphTitleFont = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.barGraph1.GraphTitleImage = null;
            this.barGraph1.GridColor = System.Drawing.Color.LightGray;
            this.barGraph1.HideYAxisLabels = false;
            this.barGraph1.IsFlatStyle = true;
            this.barGraph1.LabelCountY = 6;
            this.barGraph1.LabelDecimalPlacesY = 2;
            this.barGraph1.MakeReadyCount = 0;
            this.barGraph1.MaxY = 100D;
            this.barGraph1.MinY = 0D;
            this.barGraph1.Name = "barGraph1";
            this.barGraph1.SelectColor = System.Drawing.Color.Gray;
            this.barGraph1.ShowValue = false;
            this.barGraph1.ToolTipIndex = -1;
            this.barGraph1.UseCenterOrigin = false;
            // 
            // lineGraph1
            // 
            this.lineGraph1.A_InkCheckCurve = null;
            resources.ApplyResources(this.lineGraph1, "lineGraph1");
            this.lineGraph1.AxisLabelFont = new System.Drawing.Font("Segoe UI", 8F);
            this.lineGraph1.AxisTitleFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lineGraph1.AxisTitleX = "Scan";
            this.lineGraph1.AxisTitleY = "";
            this.lineGraph1.B_InkCheckCurve = null;
            this.lineGraph1.BackColor = System.Drawing.Color.Transparent;
            this.lineGraph1.BorderColor = System.Drawing.Color.LightGray;
            this.lineGraph1.BottomMargin = 32;
            this.lineGraph1.CornerRadius = 1;
            this.lineGraph1.CurveCount = 0;
            this.lineGraph1.CurveIntersection = null;
            this.lineGraph1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.lineGraph1.GraphBackColor = System.Drawing.Color.White;
            this.lineGraph1.GridColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.lineGraph1.InkCheckBestMatch = ((System.Drawing.PointF)(resources.GetObject("lineGraph1.InkCheckBestMatch")));
            this.lineGraph1.InkCheckCurve = null;
            this.lineGraph1.InkCheckSampleLine = ((System.Drawing.PointF)(resources.GetObject("lineGraph1.InkCheckSampleLine")));
            this.lineGraph1.LabelCountX = 11;
            this.lineGraph1.LabelCountY = 5;
            this.lineGraph1.LabelDecimalPlacesX = 0;
            this.lineGraph1.LabelDecimalPlacesY = 2;
            this.lineGraph1.LeftMargin = 50;
            this.lineGraph1.MaxGoodY = 0D;
            this.lineGraph1.MaxX = 100D;
            this.lineGraph1.MaxY = 50D;
            this.lineGraph1.Middle_InkCheckCurve = null;
            this.lineGraph1.MinGoodY = 0D;
            this.lineGraph1.MinX = 0D;
            this.lineGraph1.MinY = 0D;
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
            // TrendGraphView
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lineGraph1);
            this.Controls.Add(this.barGraph1);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "TrendGraphView";
            this.ResumeLayout(false);
        }
    }
}
