namespace telraLor
{
    partial class G7_HRView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(G7_HRView));
            this.titleLabel = new System.Windows.Forms.Label();
            this.abNoDataLabel = new System.Windows.Forms.Label();
            this.deltaDBox = new System.Windows.Forms.GroupBox();
            this.deltaDGraph = new DeltaCMYKGraph();
            this.deltaLBox = new System.Windows.Forms.GroupBox();
            this.deltaLGraph = new DeltaCMYKGraph();
            this.abBox = new System.Windows.Forms.GroupBox();
            this.abGraph = new EllipseGraph();
            this.cmyBox = new System.Windows.Forms.GroupBox();
            this.cmyCheckGraph1 = new CMYCheckGraph();
            this.deltaDBox.SuspendLayout();
            this.deltaLBox.SuspendLayout();
            this.abBox.SuspendLayout();
            this.cmyBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.titleLabel.Name = "titleLabel";
            // 
            // abNoDataLabel
            // 
            resources.ApplyResources(this.abNoDataLabel, "abNoDataLabel");
            this.abNoDataLabel.BackColor = System.Drawing.Color.Transparent;
            this.abNoDataLabel.ForeColor = System.Drawing.Color.Silver;
            this.abNoDataLabel.Name = "abNoDataLabel";
            this.abNoDataLabel.Click += new System.EventHandler(this.abNoDataLabel_Click);
            // 
            // deltaDBox
            // 
            this.deltaDBox.Controls.Add(this.deltaDGraph);
            resources.ApplyResources(this.deltaDBox, "deltaDBox");
            this.deltaDBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.deltaDBox.Name = "deltaDBox";
            this.deltaDBox.TabStop = false;
            // 
            // deltaDGraph
            // 
            resources.ApplyResources(this.deltaDGraph, "deltaDGraph");
            this.deltaDGraph.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.deltaDGraph.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.deltaDGraph.Name = "deltaDGraph";
            // 
            // deltaLBox
            // 
            this.deltaLBox.Controls.Add(this.deltaLGraph);
            resources.ApplyResources(this.deltaLBox, "deltaLBox");
            this.deltaLBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.deltaLBox.Name = "deltaLBox";
            this.deltaLBox.TabStop = false;
            // 
            // deltaLGraph
            // 
            resources.ApplyResources(this.deltaLGraph, "deltaLGraph");
            this.deltaLGraph.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.deltaLGraph.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.deltaLGraph.Name = "deltaLGraph";
            // 
            // abBox
            // 
            this.abBox.Controls.Add(this.abNoDataLabel);
            this.abBox.Controls.Add(this.abGraph);
            resources.ApplyResources(this.abBox, "abBox");
            this.abBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.abBox.Name = "abBox";
            this.abBox.TabStop = false;
            // 
            // abGraph
            // 
            resources.ApplyResources(this.abGraph, "abGraph");
            this.abGraph.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.abGraph.DrawDottedLine = false;
            this.abGraph.EllipseColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.abGraph.GraphBackgroundColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.abGraph.IsReportView = false;
            this.abGraph.Margins = new System.Windows.Forms.Padding(30, 24, 24, 30);
            this.abGraph.Name = "abGraph";
            this.abGraph.SelectedColorObject = null;
            this.abGraph.ShowPassFail = false;
            this.abGraph.Title = "";
            this.abGraph.TitleFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // cmyBox
            // 
            this.cmyBox.Controls.Add(this.cmyCheckGraph1);
            resources.ApplyResources(this.cmyBox, "cmyBox");
            this.cmyBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.cmyBox.Name = "cmyBox";
            this.cmyBox.TabStop = false;
            // 
            // cmyCheckGraph1
            // 
            resources.ApplyResources(this.cmyCheckGraph1, "cmyCheckGraph1");
            this.cmyCheckGraph1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.cmyCheckGraph1.Name = "cmyCheckGraph1";
            // 
            // G7_HRView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.cmyBox);
            this.Controls.Add(this.abBox);
            this.Controls.Add(this.deltaLBox);
            this.Controls.Add(this.deltaDBox);
            this.Controls.Add(this.titleLabel);
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "G7_HRView";
            this.deltaDBox.ResumeLayout(false);
            this.deltaLBox.ResumeLayout(false);
            this.abBox.ResumeLayout(false);
            this.abBox.PerformLayout();
            this.cmyBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label titleLabel;
        private DeltaCMYKGraph deltaDGraph;
        private DeltaCMYKGraph deltaLGraph;
        private EllipseGraph abGraph;
        protected System.Windows.Forms.Label abNoDataLabel;
        private System.Windows.Forms.GroupBox deltaDBox;
        private System.Windows.Forms.GroupBox deltaLBox;
        private System.Windows.Forms.GroupBox abBox;
        private System.Windows.Forms.GroupBox cmyBox;
        private CMYCheckGraph cmyCheckGraph1;
    }
}
