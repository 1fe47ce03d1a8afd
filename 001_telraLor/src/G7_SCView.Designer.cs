namespace telraLor
{
    #region Designer

    partial class G7_SCView
    {
        #region ____ ( Code Section <Controls/Components> ) ____

        /// ------------------------------------------------------------------------
        /// <summary>
        /// Designer Controls and Components.
        /// </summary>
        /// <remarks>
        /// Keep this section clear from Reader Code (ie. non-Designer).
        /// </remarks>
        /// ------------------------------------------------------------------------

        private System.Windows.Forms.Label      titleLabel;

        private DeltaCMYKGraph            deltaDGraph;
        private DeltaCMYKGraph            deltaLGraph;
        private EllipseGraph              abGraph;

    // Auxiliary controls.

        protected System.Windows.Forms.Label    abNoDataLabel;

        private System.Windows.Forms.GroupBox   deltaDBox;
        private System.Windows.Forms.GroupBox   deltaLBox;
        private System.Windows.Forms.GroupBox   abBox;

        #endregion Controls


        #region ____ ( Code Section <Controls Resources> ) ____

        #endregion Resources


        #region ____ ( Code Section <Component/Control> ) ____

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(G7_SCView));
            this.titleLabel = new System.Windows.Forms.Label();
            this.abNoDataLabel = new System.Windows.Forms.Label();
            this.deltaDBox = new System.Windows.Forms.GroupBox();
            this.deltaDGraph = new telraLor.DeltaCMYKGraph();
            this.deltaLBox = new System.Windows.Forms.GroupBox();
            this.deltaLGraph = new telraLor.DeltaCMYKGraph();
            this.abBox = new System.Windows.Forms.GroupBox();
            this.abGraph = new telraLor.EllipseGraph();
            this.deltaDBox.SuspendLayout();
            this.deltaLBox.SuspendLayout();
            this.abBox.SuspendLayout();
            this.SuspendLayout();
            //
            // titleLabel
            //
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            //
            // abNoDataLabel
            //
            resources.ApplyResources(this.abNoDataLabel, "abNoDataLabel");
            this.abNoDataLabel.BackColor = System.Drawing.Color.Transparent;
            this.abNoDataLabel.ForeColor = System.Drawing.Color.Silver;
            this.abNoDataLabel.Name = "abNoDataLabel";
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
            // G7_SCView
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.abBox);
            this.Controls.Add(this.deltaLBox);
            this.Controls.Add(this.deltaDBox);
            this.Controls.Add(this.titleLabel);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "G7_SCView";
            this.deltaDBox.ResumeLayout(false);
            this.deltaLBox.ResumeLayout(false);
            this.abBox.ResumeLayout(false);
            this.abBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    #endregion
}
