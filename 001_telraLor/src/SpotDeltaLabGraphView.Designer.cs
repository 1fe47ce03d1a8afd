namespace telraLor
{
    partial class SpotDeltaLabGraphView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpotDeltaLabGraphView));
            this.titleLabel = new System.Windows.Forms.Label();
            this.lightBar1 = new System.Windows.Forms.Panel();
            this.lightTitle1 = new System.Windows.Forms.Label();
            this.tgtL1 = new System.Windows.Forms.Label();
            this.topMidL1 = new System.Windows.Forms.Label();
            this.botMidL1 = new System.Windows.Forms.Label();
            this.maxL1 = new System.Windows.Forms.Label();
            this.minL1 = new System.Windows.Forms.Label();
            this.noDataLabel = new System.Windows.Forms.Label();
            this.minL2 = new System.Windows.Forms.Label();
            this.lightBar2 = new System.Windows.Forms.Panel();
            this.lightTitle2 = new System.Windows.Forms.Label();
            this.maxL2 = new System.Windows.Forms.Label();
            this.botMidL2 = new System.Windows.Forms.Label();
            this.topMidL2 = new System.Windows.Forms.Label();
            this.tgtL2 = new System.Windows.Forms.Label();
            this.minL3 = new System.Windows.Forms.Label();
            this.lightBar3 = new System.Windows.Forms.Panel();
            this.lightTitle3 = new System.Windows.Forms.Label();
            this.maxL3 = new System.Windows.Forms.Label();
            this.botMidL3 = new System.Windows.Forms.Label();
            this.topMidL3 = new System.Windows.Forms.Label();
            this.tgtL3 = new System.Windows.Forms.Label();
            this.minL4 = new System.Windows.Forms.Label();
            this.lightBar4 = new System.Windows.Forms.Panel();
            this.lightTitle4 = new System.Windows.Forms.Label();
            this.maxL4 = new System.Windows.Forms.Label();
            this.botMidL4 = new System.Windows.Forms.Label();
            this.topMidL4 = new System.Windows.Forms.Label();
            this.tgtL4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ellipseGraph1 = new telraLor.SpotEllipseGraph();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ellipseGraph2 = new telraLor.SpotEllipseGraph();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ellipseGraph3 = new telraLor.SpotEllipseGraph();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ellipseGraph4 = new telraLor.SpotEllipseGraph();
            this.header1 = new System.Windows.Forms.Label();
            this.header2 = new System.Windows.Forms.Label();
            this.header3 = new System.Windows.Forms.Label();
            this.header4 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.Name = "titleLabel";
            // 
            // lightBar1
            // 
            resources.ApplyResources(this.lightBar1, "lightBar1");
            this.lightBar1.BackColor = System.Drawing.Color.White;
            this.lightBar1.ForeColor = System.Drawing.Color.Black;
            this.lightBar1.Name = "lightBar1";
            // 
            // lightTitle1
            // 
            resources.ApplyResources(this.lightTitle1, "lightTitle1");
            this.lightTitle1.BackColor = System.Drawing.Color.Transparent;
            this.lightTitle1.ForeColor = System.Drawing.Color.Black;
            this.lightTitle1.Name = "lightTitle1";
            // 
            // tgtL1
            // 
            resources.ApplyResources(this.tgtL1, "tgtL1");
            this.tgtL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.tgtL1.Name = "tgtL1";
            // 
            // topMidL1
            // 
            resources.ApplyResources(this.topMidL1, "topMidL1");
            this.topMidL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.topMidL1.Name = "topMidL1";
            // 
            // botMidL1
            // 
            resources.ApplyResources(this.botMidL1, "botMidL1");
            this.botMidL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.botMidL1.Name = "botMidL1";
            // 
            // maxL1
            // 
            resources.ApplyResources(this.maxL1, "maxL1");
            this.maxL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.maxL1.Name = "maxL1";
            // 
            // minL1
            // 
            resources.ApplyResources(this.minL1, "minL1");
            this.minL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.minL1.Name = "minL1";
            // 
            // noDataLabel
            // 
            resources.ApplyResources(this.noDataLabel, "noDataLabel");
            this.noDataLabel.BackColor = System.Drawing.Color.Transparent;
            this.noDataLabel.ForeColor = System.Drawing.Color.Silver;
            this.noDataLabel.Name = "noDataLabel";
            // 
            // minL2
            // 
            resources.ApplyResources(this.minL2, "minL2");
            this.minL2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.minL2.Name = "minL2";
            // 
            // lightBar2
            // 
            resources.ApplyResources(this.lightBar2, "lightBar2");
            this.lightBar2.BackColor = System.Drawing.Color.White;
            this.lightBar2.ForeColor = System.Drawing.Color.Black;
            this.lightBar2.Name = "lightBar2";
            // 
            // lightTitle2
            // 
            resources.ApplyResources(this.lightTitle2, "lightTitle2");
            this.lightTitle2.BackColor = System.Drawing.Color.Transparent;
            this.lightTitle2.ForeColor = System.Drawing.Color.Black;
            this.lightTitle2.Name = "lightTitle2";
            // 
            // maxL2
            // 
            resources.ApplyResources(this.maxL2, "maxL2");
            this.maxL2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.maxL2.Name = "maxL2";
            // 
            // botMidL2
            // 
            resources.ApplyResources(this.botMidL2, "botMidL2");
            this.botMidL2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.botMidL2.Name = "botMidL2";
            // 
            // topMidL2
            // 
            resources.ApplyResources(this.topMidL2, "topMidL2");
            this.topMidL2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.topMidL2.Name = "topMidL2";
            // 
            // tgtL2
            // 
            resources.ApplyResources(this.tgtL2, "tgtL2");
            this.tgtL2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.tgtL2.Name = "tgtL2";
            // 
            // minL3
            // 
            resources.ApplyResources(this.minL3, "minL3");
            this.minL3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.minL3.Name = "minL3";
            // 
            // lightBar3
            // 
            resources.ApplyResources(this.lightBar3, "lightBar3");
            this.lightBar3.BackColor = System.Drawing.Color.White;
            this.lightBar3.ForeColor = System.Drawing.Color.Black;
            this.lightBar3.Name = "lightBar3";
            // 
            // lightTitle3
            // 
            resources.ApplyResources(this.lightTitle3, "lightTitle3");
            this.lightTitle3.BackColor = System.Drawing.Color.Transparent;
            this.lightTitle3.ForeColor = System.Drawing.Color.Black;
            this.lightTitle3.Name = "lightTitle3";
            // 
            // maxL3
            // 
            resources.ApplyResources(this.maxL3, "maxL3");
            this.maxL3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.maxL3.Name = "maxL3";
            // 
            // botMidL3
            // 
            resources.ApplyResources(this.botMidL3, "botMidL3");
            this.botMidL3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.botMidL3.Name = "botMidL3";
            // 
            // topMidL3
            // 
            resources.ApplyResources(this.topMidL3, "topMidL3");
            this.topMidL3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.topMidL3.Name = "topMidL3";
            // 
            // tgtL3
            // 
            resources.ApplyResources(this.tgtL3, "tgtL3");
            this.tgtL3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.tgtL3.Name = "tgtL3";
            // 
            // minL4
            // 
            resources.ApplyResources(this.minL4, "minL4");
            this.minL4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.minL4.Name = "minL4";
            // 
            // lightBar4
            // 
            resources.ApplyResources(this.lightBar4, "lightBar4");
            this.lightBar4.BackColor = System.Drawing.Color.White;
            this.lightBar4.ForeColor = System.Drawing.Color.Black;
            this.lightBar4.Name = "lightBar4";
            // 
            // lightTitle4
            // 
            resources.ApplyResources(this.lightTitle4, "lightTitle4");
            this.lightTitle4.ForeColor = System.Drawing.Color.Black;
            this.lightTitle4.Name = "lightTitle4";
            // 
            // maxL4
            // 
            resources.ApplyResources(this.maxL4, "maxL4");
            this.maxL4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.maxL4.Name = "maxL4";
            // 
            // botMidL4
            // 
            resources.ApplyResources(this.botMidL4, "botMidL4");
            this.botMidL4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.botMidL4.Name = "botMidL4";
            // 
            // topMidL4
            // 
            resources.ApplyResources(this.topMidL4, "topMidL4");
            this.topMidL4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.topMidL4.Name = "topMidL4";
            // 
            // tgtL4
            // 
            resources.ApplyResources(this.tgtL4, "tgtL4");
            this.tgtL4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.tgtL4.Name = "tgtL4";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Controls.Add(this.lightBar1);
            this.panel1.Controls.Add(this.minL1);
            this.panel1.Controls.Add(this.tgtL1);
            this.panel1.Controls.Add(this.topMidL1);
            this.panel1.Controls.Add(this.lightTitle1);
            this.panel1.Controls.Add(this.botMidL1);
            this.panel1.Controls.Add(this.maxL1);
            this.panel1.Controls.Add(this.ellipseGraph1);
            this.panel1.Name = "panel1";
            // 
            // ellipseGraph1
            // 
            resources.ApplyResources(this.ellipseGraph1, "ellipseGraph1");
            this.ellipseGraph1.BackColor = System.Drawing.Color.Gainsboro;
            this.ellipseGraph1.DrawDottedLine = false;
            this.ellipseGraph1.EllipseColor = System.Drawing.Color.White;
            this.ellipseGraph1.ForeColor = System.Drawing.Color.Black;
            this.ellipseGraph1.GraphBackgroundColor = System.Drawing.Color.White;
            this.ellipseGraph1.IsHilited = false;
            this.ellipseGraph1.IsReportView = false;
            this.ellipseGraph1.Margins = new System.Windows.Forms.Padding(50, 15, 15, 30);
            this.ellipseGraph1.Name = "ellipseGraph1";
            this.ellipseGraph1.SampleIndex = 0;
            this.ellipseGraph1.SelectedColorObject = null;
            this.ellipseGraph1.ShowPassFail = false;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.panel2.Controls.Add(this.lightBar2);
            this.panel2.Controls.Add(this.minL2);
            this.panel2.Controls.Add(this.tgtL2);
            this.panel2.Controls.Add(this.topMidL2);
            this.panel2.Controls.Add(this.lightTitle2);
            this.panel2.Controls.Add(this.botMidL2);
            this.panel2.Controls.Add(this.maxL2);
            this.panel2.Controls.Add(this.ellipseGraph2);
            this.panel2.Name = "panel2";
            // 
            // ellipseGraph2
            // 
            resources.ApplyResources(this.ellipseGraph2, "ellipseGraph2");
            this.ellipseGraph2.BackColor = System.Drawing.Color.Gainsboro;
            this.ellipseGraph2.DrawDottedLine = false;
            this.ellipseGraph2.EllipseColor = System.Drawing.Color.White;
            this.ellipseGraph2.ForeColor = System.Drawing.Color.Black;
            this.ellipseGraph2.GraphBackgroundColor = System.Drawing.Color.White;
            this.ellipseGraph2.IsHilited = false;
            this.ellipseGraph2.IsReportView = false;
            this.ellipseGraph2.Margins = new System.Windows.Forms.Padding(50, 15, 15, 30);
            this.ellipseGraph2.Name = "ellipseGraph2";
            this.ellipseGraph2.SampleIndex = 0;
            this.ellipseGraph2.SelectedColorObject = null;
            this.ellipseGraph2.ShowPassFail = false;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.Color.Gainsboro;
            this.panel3.Controls.Add(this.lightBar3);
            this.panel3.Controls.Add(this.minL3);
            this.panel3.Controls.Add(this.tgtL3);
            this.panel3.Controls.Add(this.topMidL3);
            this.panel3.Controls.Add(this.lightTitle3);
            this.panel3.Controls.Add(this.botMidL3);
            this.panel3.Controls.Add(this.maxL3);
            this.panel3.Controls.Add(this.ellipseGraph3);
            this.panel3.Name = "panel3";
            // 
            // ellipseGraph3
            // 
            resources.ApplyResources(this.ellipseGraph3, "ellipseGraph3");
            this.ellipseGraph3.BackColor = System.Drawing.Color.Gainsboro;
            this.ellipseGraph3.DrawDottedLine = false;
            this.ellipseGraph3.EllipseColor = System.Drawing.Color.White;
            this.ellipseGraph3.ForeColor = System.Drawing.Color.Black;
            this.ellipseGraph3.GraphBackgroundColor = System.Drawing.Color.White;
            this.ellipseGraph3.IsHilited = false;
            this.ellipseGraph3.IsReportView = false;
            this.ellipseGraph3.Margins = new System.Windows.Forms.Padding(50, 15, 15, 30);
            this.ellipseGraph3.Name = "ellipseGraph3";
            this.ellipseGraph3.SampleIndex = 0;
            this.ellipseGraph3.SelectedColorObject = null;
            this.ellipseGraph3.ShowPassFail = false;
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackColor = System.Drawing.Color.Gainsboro;
            this.panel4.Controls.Add(this.lightBar4);
            this.panel4.Controls.Add(this.minL4);
            this.panel4.Controls.Add(this.tgtL4);
            this.panel4.Controls.Add(this.topMidL4);
            this.panel4.Controls.Add(this.lightTitle4);
            this.panel4.Controls.Add(this.botMidL4);
            this.panel4.Controls.Add(this.maxL4);
            this.panel4.Controls.Add(this.ellipseGraph4);
            this.panel4.Name = "panel4";
            // 
            // ellipseGraph4
            // 
            resources.ApplyResources(this.ellipseGraph4, "ellipseGraph4");
            this.ellipseGraph4.BackColor = System.Drawing.Color.Gainsboro;
            this.ellipseGraph4.DrawDottedLine = false;
            this.ellipseGraph4.EllipseColor = System.Drawing.Color.White;
            this.ellipseGraph4.ForeColor = System.Drawing.Color.Black;
            this.ellipseGraph4.GraphBackgroundColor = System.Drawing.Color.White;
            this.ellipseGraph4.IsHilited = false;
            this.ellipseGraph4.IsReportView = false;
            this.ellipseGraph4.Margins = new System.Windows.Forms.Padding(50, 15, 15, 30);
            this.ellipseGraph4.Name = "ellipseGraph4";
            this.ellipseGraph4.SampleIndex = 0;
            this.ellipseGraph4.SelectedColorObject = null;
            this.ellipseGraph4.ShowPassFail = false;
            // 
            // header1
            // 
            resources.ApplyResources(this.header1, "header1");
            this.header1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.header1.Name = "header1";
            // 
            // header2
            // 
            resources.ApplyResources(this.header2, "header2");
            this.header2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.header2.Name = "header2";
            // 
            // header3
            // 
            resources.ApplyResources(this.header3, "header3");
            this.header3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.header3.Name = "header3";
            // 
            // header4
            // 
            resources.ApplyResources(this.header4, "header4");
            this.header4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.header4.Name = "header4";
            // 
            // SpotDeltaLabGraphView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.header4);
            this.Controls.Add(this.header3);
            this.Controls.Add(this.header2);
            this.Controls.Add(this.header1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.noDataLabel);
            this.Controls.Add(this.titleLabel);
            this.Name = "SpotDeltaLabGraphView";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label titleLabel;
        protected SpotEllipseGraph ellipseGraph1;
        protected System.Windows.Forms.Panel lightBar1;
        protected System.Windows.Forms.Label lightTitle1;
        private System.Windows.Forms.Label tgtL1;
        private System.Windows.Forms.Label topMidL1;
        private System.Windows.Forms.Label botMidL1;
        private System.Windows.Forms.Label maxL1;
        private System.Windows.Forms.Label minL1;
        protected System.Windows.Forms.Label noDataLabel;
        protected SpotEllipseGraph ellipseGraph2;
        private System.Windows.Forms.Label minL2;
        protected System.Windows.Forms.Panel lightBar2;
        protected System.Windows.Forms.Label lightTitle2;
        private System.Windows.Forms.Label maxL2;
        private System.Windows.Forms.Label botMidL2;
        private System.Windows.Forms.Label topMidL2;
        private System.Windows.Forms.Label tgtL2;
        protected SpotEllipseGraph ellipseGraph3;
        private System.Windows.Forms.Label minL3;
        protected System.Windows.Forms.Panel lightBar3;
        protected System.Windows.Forms.Label lightTitle3;
        private System.Windows.Forms.Label maxL3;
        private System.Windows.Forms.Label botMidL3;
        private System.Windows.Forms.Label topMidL3;
        private System.Windows.Forms.Label tgtL3;
        protected SpotEllipseGraph ellipseGraph4;
        private System.Windows.Forms.Label minL4;
        protected System.Windows.Forms.Panel lightBar4;
        protected System.Windows.Forms.Label lightTitle4;
        private System.Windows.Forms.Label maxL4;
        private System.Windows.Forms.Label botMidL4;
        private System.Windows.Forms.Label topMidL4;
        private System.Windows.Forms.Label tgtL4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label header1;
        private System.Windows.Forms.Label header2;
        private System.Windows.Forms.Label header3;
        private System.Windows.Forms.Label header4;
    }
}
