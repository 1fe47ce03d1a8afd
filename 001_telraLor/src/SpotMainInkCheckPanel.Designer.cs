namespace telraLor
{
    partial class SpotMainInkCheckPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpotMainInkCheckPanel));
            this.dimPanel = new System.Windows.Forms.Panel();
            this.bestDEValue = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.avgDValue = new System.Windows.Forms.Label();
            this.avgD = new System.Windows.Forms.Label();
            this.dDStatusIcon = new System.Windows.Forms.Label();
            this.recDensityValue = new System.Windows.Forms.Label();
            this.recDensityLabel = new System.Windows.Forms.Label();
            this.avgDDValue = new System.Windows.Forms.Label();
            this.avgDDLabel = new System.Windows.Forms.Label();
            this.inkCheckDEDensityGraph1 = new telraLor.InkCheckDEDensityGraph();
            this.stdSwatchLabel = new System.Windows.Forms.Label();
            this.magGlassButton = new System.Windows.Forms.Button();
            this.headerLabel = new System.Windows.Forms.Label();
            this.dimPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dimPanel
            // 
            this.dimPanel.BackColor = System.Drawing.Color.Transparent;
            this.dimPanel.Controls.Add(this.bestDEValue);
            this.dimPanel.Controls.Add(this.label3);
            this.dimPanel.Controls.Add(this.avgDValue);
            this.dimPanel.Controls.Add(this.avgD);
            this.dimPanel.Controls.Add(this.dDStatusIcon);
            this.dimPanel.Controls.Add(this.recDensityValue);
            this.dimPanel.Controls.Add(this.recDensityLabel);
            this.dimPanel.Controls.Add(this.avgDDValue);
            this.dimPanel.Controls.Add(this.avgDDLabel);
            this.dimPanel.Controls.Add(this.inkCheckDEDensityGraph1);
            this.dimPanel.Controls.Add(this.stdSwatchLabel);
            resources.ApplyResources(this.dimPanel, "dimPanel");
            this.dimPanel.Name = "dimPanel";
            // 
            // bestDEValue
            // 
            resources.ApplyResources(this.bestDEValue, "bestDEValue");
            this.bestDEValue.BackColor = System.Drawing.Color.Transparent;
            this.bestDEValue.ForeColor = System.Drawing.Color.Green;
            this.bestDEValue.Name = "bestDEValue";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.label3.Name = "label3";
            // 
            // avgDValue
            // 
            resources.ApplyResources(this.avgDValue, "avgDValue");
            this.avgDValue.BackColor = System.Drawing.Color.Transparent;
            this.avgDValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.avgDValue.Name = "avgDValue";
            // 
            // avgD
            // 
            resources.ApplyResources(this.avgD, "avgD");
            this.avgD.BackColor = System.Drawing.Color.Transparent;
            this.avgD.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.avgD.Name = "avgD";
            // 
            // dDStatusIcon
            // 
            resources.ApplyResources(this.dDStatusIcon, "dDStatusIcon");
            this.dDStatusIcon.BackColor = System.Drawing.Color.Transparent;
            this.dDStatusIcon.Image = global::telraLor.Properties.Resources.pass_20x20;
            this.dDStatusIcon.Name = "dDStatusIcon";
            // 
            // recDensityValue
            // 
            resources.ApplyResources(this.recDensityValue, "recDensityValue");
            this.recDensityValue.BackColor = System.Drawing.Color.Transparent;
            this.recDensityValue.ForeColor = System.Drawing.Color.Green;
            this.recDensityValue.Name = "recDensityValue";
            // 
            // recDensityLabel
            // 
            resources.ApplyResources(this.recDensityLabel, "recDensityLabel");
            this.recDensityLabel.BackColor = System.Drawing.Color.Transparent;
            this.recDensityLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.recDensityLabel.Name = "recDensityLabel";
            // 
            // avgDDValue
            // 
            resources.ApplyResources(this.avgDDValue, "avgDDValue");
            this.avgDDValue.BackColor = System.Drawing.Color.Transparent;
            this.avgDDValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.avgDDValue.Name = "avgDDValue";
            // 
            // avgDDLabel
            // 
            resources.ApplyResources(this.avgDDLabel, "avgDDLabel");
            this.avgDDLabel.BackColor = System.Drawing.Color.Transparent;
            this.avgDDLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.avgDDLabel.Name = "avgDDLabel";
            // 
            // inkCheckDEDensityGraph1
            // 
            resources.ApplyResources(this.inkCheckDEDensityGraph1, "inkCheckDEDensityGraph1");
            this.inkCheckDEDensityGraph1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.inkCheckDEDensityGraph1.BestDeltaE = 0D;
            this.inkCheckDEDensityGraph1.CannotGraphWarning = "";
            this.inkCheckDEDensityGraph1.CurveMinPoint = 0F;
            this.inkCheckDEDensityGraph1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.inkCheckDEDensityGraph1.GraphBackColor = System.Drawing.Color.White;
            this.inkCheckDEDensityGraph1.GraphBorderColor = System.Drawing.Color.LightGray;
            this.inkCheckDEDensityGraph1.GraphGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.inkCheckDEDensityGraph1.Name = "inkCheckDEDensityGraph1";
            this.inkCheckDEDensityGraph1.SpecialCaseWarning = false;
            this.inkCheckDEDensityGraph1.DoubleClick += new System.EventHandler(this.inkCheckDEDensityGraph1_DoubleClick);
            // 
            // stdSwatchLabel
            // 
            this.stdSwatchLabel.BackColor = System.Drawing.Color.Black;
            this.stdSwatchLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.stdSwatchLabel, "stdSwatchLabel");
            this.stdSwatchLabel.Name = "stdSwatchLabel";
            // 
            // magGlassButton
            // 
            this.magGlassButton.BackColor = System.Drawing.Color.Transparent;
            this.magGlassButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.magGlassButton, "magGlassButton");
            this.magGlassButton.Image = global::telraLor.Properties.Resources.search_sm_black;
            this.magGlassButton.Name = "magGlassButton";
            this.magGlassButton.UseVisualStyleBackColor = false;
            this.magGlassButton.Click += new System.EventHandler(this.magGlassButton_Click);
            // 
            // headerLabel
            // 
            resources.ApplyResources(this.headerLabel, "headerLabel");
            this.headerLabel.BackColor = System.Drawing.Color.Transparent;
            this.headerLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.headerLabel.Name = "headerLabel";
            // 
            // SpotMainInkCheckPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.magGlassButton);
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.dimPanel);
            resources.ApplyResources(this, "$this");
            this.Name = "SpotMainInkCheckPanel";
            this.dimPanel.ResumeLayout(false);
            this.dimPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel dimPanel;
        private System.Windows.Forms.Label stdSwatchLabel;
        private System.Windows.Forms.Button magGlassButton;
        private System.Windows.Forms.Label headerLabel;
        private InkCheckDEDensityGraph inkCheckDEDensityGraph1;
        private System.Windows.Forms.Label dDStatusIcon;
        private System.Windows.Forms.Label recDensityValue;
        private System.Windows.Forms.Label recDensityLabel;
        private System.Windows.Forms.Label avgDDValue;
        private System.Windows.Forms.Label avgDDLabel;
        private System.Windows.Forms.Label avgDValue;
        private System.Windows.Forms.Label avgD;
        private System.Windows.Forms.Label bestDEValue;
        private System.Windows.Forms.Label label3;

    }
}
