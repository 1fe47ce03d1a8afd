namespace telraLor
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class SpotDeltaLabGraph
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpotDeltaLabGraph));
            this.lightBar1 = new System.Windows.Forms.Panel();
            this.minL1 = new System.Windows.Forms.Label();
            this.tgtL1 = new System.Windows.Forms.Label();
            this.topMidL1 = new System.Windows.Forms.Label();
            this.botMidL1 = new System.Windows.Forms.Label();
            this.maxL1 = new System.Windows.Forms.Label();
            this.lightTitle1 = new System.Windows.Forms.Label();
            this.lightBarPanel = new System.Windows.Forms.Panel();
            this.spotEllipseGraph1 = new SpotEllipseGraph();
            this.lightBarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lightBar1
            // 
            resources.ApplyResources(this.lightBar1, "lightBar1");
            this.lightBar1.BackColor = System.Drawing.Color.White;
            this.lightBar1.ForeColor = System.Drawing.Color.Black;
            this.lightBar1.Name = "lightBar1";
            this.lightBar1.DoubleClick += new System.EventHandler(this.lightBar1_DoubleClick);
            // 
            // minL1
            // 
            this.minL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            resources.ApplyResources(this.minL1, "minL1");
            this.minL1.Name = "minL1";
            this.minL1.DoubleClick += new System.EventHandler(this.minL1_DoubleClick);
            // 
            // tgtL1
            // 
            this.tgtL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            resources.ApplyResources(this.tgtL1, "tgtL1");
            this.tgtL1.Name = "tgtL1";
            this.tgtL1.DoubleClick += new System.EventHandler(this.tgtL1_DoubleClick);
            // 
            // topMidL1
            // 
            this.topMidL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            resources.ApplyResources(this.topMidL1, "topMidL1");
            this.topMidL1.Name = "topMidL1";
            this.topMidL1.DoubleClick += new System.EventHandler(this.topMidL1_DoubleClick);
            // 
            // botMidL1
            // 
            this.botMidL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            resources.ApplyResources(this.botMidL1, "botMidL1");
            this.botMidL1.Name = "botMidL1";
            this.botMidL1.DoubleClick += new System.EventHandler(this.botMidL1_DoubleClick);
            // 
            // maxL1
            // 
            this.maxL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            resources.ApplyResources(this.maxL1, "maxL1");
            this.maxL1.Name = "maxL1";
            this.maxL1.DoubleClick += new System.EventHandler(this.maxL1_DoubleClick);
            // 
            // lightTitle1
            // 
            this.lightTitle1.BackColor = System.Drawing.Color.Transparent;
            this.lightTitle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            resources.ApplyResources(this.lightTitle1, "lightTitle1");
            this.lightTitle1.Name = "lightTitle1";
            this.lightTitle1.DoubleClick += new System.EventHandler(this.lightTitle1_DoubleClick);
            // 
            // lightBarPanel
            // 
            resources.ApplyResources(this.lightBarPanel, "lightBarPanel");
            this.lightBarPanel.Controls.Add(this.lightTitle1);
            this.lightBarPanel.Controls.Add(this.lightBar1);
            this.lightBarPanel.Controls.Add(this.maxL1);
            this.lightBarPanel.Controls.Add(this.minL1);
            this.lightBarPanel.Controls.Add(this.botMidL1);
            this.lightBarPanel.Controls.Add(this.tgtL1);
            this.lightBarPanel.Controls.Add(this.topMidL1);
            this.lightBarPanel.Name = "lightBarPanel";
            // 
            // spotEllipseGraph1
            // 
            resources.ApplyResources(this.spotEllipseGraph1, "spotEllipseGraph1");
            this.spotEllipseGraph1.BackColor = System.Drawing.Color.White;
            this.spotEllipseGraph1.DrawDottedLine = true;
            this.spotEllipseGraph1.EllipseColor = System.Drawing.Color.White;
            this.spotEllipseGraph1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotEllipseGraph1.GraphBackgroundColor = System.Drawing.Color.White;
            this.spotEllipseGraph1.IsHilited = false;
            this.spotEllipseGraph1.IsReportView = false;
            this.spotEllipseGraph1.Margins = new System.Windows.Forms.Padding(50, 15, 15, 30);
            this.spotEllipseGraph1.Name = "spotEllipseGraph1";
            this.spotEllipseGraph1.SampleIndex = 0;
            this.spotEllipseGraph1.SelectedColorObject = null;
            this.spotEllipseGraph1.ShowPassFail = false;
            this.spotEllipseGraph1.DoubleClick += new System.EventHandler(this.spotEllipseGraph1_DoubleClick);
            // 
            // this
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lightBarPanel);
            this.Controls.Add(this.spotEllipseGraph1);
            resources.ApplyResources(this, "$this");
            this.Name = "SpotDeltaLabGraph";
            this.lightBarPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
