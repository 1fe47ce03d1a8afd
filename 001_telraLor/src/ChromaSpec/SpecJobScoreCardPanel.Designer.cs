namespace telraLor.ChromaSpec
{
    partial class SpecJobScoreCardPanel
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecJobScoreCardPanel));
            this.saveButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.wizardProgressIndicator1 = new Zalterix.CommonControls.WizardProgressIndicator();
            this.scoresBorder = new System.Windows.Forms.Panel();
            this.scoresPanel = new System.Windows.Forms.Panel();
            this.headerRow = new System.Windows.Forms.Panel();
            this.patchHeader = new System.Windows.Forms.Label();
            this.metricHeader = new System.Windows.Forms.Label();
            this.weightHeader = new System.Windows.Forms.Label();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.totalLabel = new System.Windows.Forms.Label();
            this.totalValue = new System.Windows.Forms.Label();
            this.passingScoreLabel = new System.Windows.Forms.Label();
            this.passingScoreDial = new System.Windows.Forms.NumericUpDown();
            this.scoresBorder.SuspendLayout();
            this.headerRow.SuspendLayout();
            this.footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passingScoreDial)).BeginInit();
            this.SuspendLayout();
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.saveButton.FlatAppearance.BorderSize = 0;
            this.saveButton.ForeColor = System.Drawing.Color.White;
            this.saveButton.Image = global::telraLor.Properties.Resources.save_icon_18x18_white;
            this.saveButton.Name = "saveButton";
            this.saveButton.TabStop = false;
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.backButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.backButton.Name = "backButton";
            this.backButton.TabStop = false;
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.cancelButton.Image = global::telraLor.Properties.Resources.reset_sm2;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabStop = false;
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // wizardProgressIndicator1
            // 
            resources.ApplyResources(this.wizardProgressIndicator1, "wizardProgressIndicator1");
            this.wizardProgressIndicator1.BackColor = System.Drawing.Color.Transparent;
            this.wizardProgressIndicator1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.wizardProgressIndicator1.Name = "wizardProgressIndicator1";
            // 
            // scoresBorder
            // 
            resources.ApplyResources(this.scoresBorder, "scoresBorder");
            this.scoresBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.scoresBorder.Controls.Add(this.scoresPanel);
            this.scoresBorder.Controls.Add(this.headerRow);
            this.scoresBorder.Name = "scoresBorder";
            // 
            // scoresPanel
            // 
            resources.ApplyResources(this.scoresPanel, "scoresPanel");
            this.scoresPanel.BackColor = System.Drawing.Color.White;
            this.scoresPanel.Name = "scoresPanel";
            // 
            // headerRow
            // 
            resources.ApplyResources(this.headerRow, "headerRow");
            this.headerRow.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.headerRow.Controls.Add(this.patchHeader);
            this.headerRow.Controls.Add(this.metricHeader);
            this.headerRow.Controls.Add(this.weightHeader);
            this.headerRow.Name = "headerRow";
            // 
            // patchHeader
            // 
            resources.ApplyResources(this.patchHeader, "patchHeader");
            this.patchHeader.ForeColor = System.Drawing.Color.DimGray;
            this.patchHeader.Name = "patchHeader";
            // 
            // metricHeader
            // 
            resources.ApplyResources(this.metricHeader, "metricHeader");
            this.metricHeader.ForeColor = System.Drawing.Color.DimGray;
            this.metricHeader.Name = "metricHeader";
            // 
            // weightHeader
            // 
            resources.ApplyResources(this.weightHeader, "weightHeader");
            this.weightHeader.ForeColor = System.Drawing.Color.DimGray;
            this.weightHeader.Name = "weightHeader";
            // 
            // footerPanel
            // 
            resources.ApplyResources(this.footerPanel, "footerPanel");
            this.footerPanel.Controls.Add(this.totalLabel);
            this.footerPanel.Controls.Add(this.totalValue);
            this.footerPanel.Controls.Add(this.passingScoreLabel);
            this.footerPanel.Controls.Add(this.passingScoreDial);
            this.footerPanel.Name = "footerPanel";
            // 
            // totalLabel
            // 
            resources.ApplyResources(this.totalLabel, "totalLabel");
            this.totalLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.totalLabel.Name = "totalLabel";
            // 
            // totalValue
            // 
            resources.ApplyResources(this.totalValue, "totalValue");
            this.totalValue.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.totalValue.Name = "totalValue";
            // 
            // passingScoreLabel
            // 
            resources.ApplyResources(this.passingScoreLabel, "passingScoreLabel");
            this.passingScoreLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.passingScoreLabel.Name = "passingScoreLabel";
            // 
            // passingScoreDial
            // 
            resources.ApplyResources(this.passingScoreDial, "passingScoreDial");
            this.passingScoreDial.DecimalPlaces = 1;
            this.passingScoreDial.Name = "passingScoreDial";
            // 
            // SpecJobScoreCardPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.scoresBorder);
            this.Controls.Add(this.wizardProgressIndicator1);
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "SpecJobScoreCardPanel";
            this.scoresBorder.ResumeLayout(false);
            this.headerRow.ResumeLayout(false);
            this.headerRow.PerformLayout();
            this.footerPanel.ResumeLayout(false);
            this.footerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passingScoreDial)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button cancelButton;
        private Zalterix.CommonControls.WizardProgressIndicator wizardProgressIndicator1;
        private System.Windows.Forms.Panel scoresBorder;
        private System.Windows.Forms.Panel scoresPanel;
        private System.Windows.Forms.Panel headerRow;
        private System.Windows.Forms.Label patchHeader;
        private System.Windows.Forms.Label metricHeader;
        private System.Windows.Forms.Label weightHeader;
        private System.Windows.Forms.Panel footerPanel;
        private System.Windows.Forms.Label totalLabel;
        private System.Windows.Forms.Label totalValue;
        private System.Windows.Forms.Label passingScoreLabel;
        private System.Windows.Forms.NumericUpDown passingScoreDial;
    }
}
