namespace telraLor.ChromaStandards
{
    partial class ColorCompareInkCheckPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorCompareInkCheckPanel));
            this.aniloxVolumeComboBoxBorder = new System.Windows.Forms.Panel();
            this.aniloxVolumeComboBox = new System.Windows.Forms.ComboBox();
            this.aniloxVolumeLabel = new System.Windows.Forms.Label();
            this.aniloxComboBoxBorder = new System.Windows.Forms.Panel();
            this.aniloxComboBox = new System.Windows.Forms.ComboBox();
            this.aniloxLabel = new System.Windows.Forms.Label();
            this.inkCheckDEDensityGraph1 = new InkCheckDEDensityGraph();
            this.adjustmentBorderPanel = new System.Windows.Forms.Panel();
            this.adjustmentPanel = new System.Windows.Forms.Panel();
            this.densityFilterComboBox = new System.Windows.Forms.ComboBox();
            this.densityAdjValue = new System.Windows.Forms.Label();
            this.seperatorLine8 = new SeperatorLine();
            this.adjustDLabel = new System.Windows.Forms.Label();
            this.densityAdjustmentArrow = new System.Windows.Forms.PictureBox();
            this.seperatorLine7 = new SeperatorLine();
            this.bestMatchLabel = new System.Windows.Forms.Label();
            this.densityLabel = new System.Windows.Forms.Label();
            this.sampleDataLabel = new System.Windows.Forms.Label();
            this.currentDensityValue = new System.Windows.Forms.Label();
            this.deltaELabel = new System.Windows.Forms.Label();
            this.recDensityValue = new System.Windows.Forms.Label();
            this.bestDEValue = new System.Windows.Forms.Label();
            this.currentDEValue = new System.Windows.Forms.Label();
            this.implementedEarlierMessage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.aniloxVolumeComboBoxBorder.SuspendLayout();
            this.aniloxComboBoxBorder.SuspendLayout();
            this.adjustmentBorderPanel.SuspendLayout();
            this.adjustmentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.densityAdjustmentArrow)).BeginInit();
            this.SuspendLayout();
            // 
            // aniloxVolumeComboBoxBorder
            // 
            resources.ApplyResources(this.aniloxVolumeComboBoxBorder, "aniloxVolumeComboBoxBorder");
            this.aniloxVolumeComboBoxBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.aniloxVolumeComboBoxBorder.Controls.Add(this.aniloxVolumeComboBox);
            this.aniloxVolumeComboBoxBorder.Name = "aniloxVolumeComboBoxBorder";
            // 
            // aniloxVolumeComboBox
            // 
            resources.ApplyResources(this.aniloxVolumeComboBox, "aniloxVolumeComboBox");
            this.aniloxVolumeComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aniloxVolumeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.aniloxVolumeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aniloxVolumeComboBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.aniloxVolumeComboBox.FormattingEnabled = true;
            this.aniloxVolumeComboBox.Name = "aniloxVolumeComboBox";
            // 
            // aniloxVolumeLabel
            // 
            resources.ApplyResources(this.aniloxVolumeLabel, "aniloxVolumeLabel");
            this.aniloxVolumeLabel.Name = "aniloxVolumeLabel";
            // 
            // aniloxComboBoxBorder
            // 
            resources.ApplyResources(this.aniloxComboBoxBorder, "aniloxComboBoxBorder");
            this.aniloxComboBoxBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.aniloxComboBoxBorder.Controls.Add(this.aniloxComboBox);
            this.aniloxComboBoxBorder.Name = "aniloxComboBoxBorder";
            // 
            // aniloxComboBox
            // 
            resources.ApplyResources(this.aniloxComboBox, "aniloxComboBox");
            this.aniloxComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aniloxComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.aniloxComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aniloxComboBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.aniloxComboBox.FormattingEnabled = true;
            this.aniloxComboBox.Name = "aniloxComboBox";
            // 
            // aniloxLabel
            // 
            resources.ApplyResources(this.aniloxLabel, "aniloxLabel");
            this.aniloxLabel.Name = "aniloxLabel";
            // 
            // inkCheckDEDensityGraph1
            // 
            resources.ApplyResources(this.inkCheckDEDensityGraph1, "inkCheckDEDensityGraph1");
            this.inkCheckDEDensityGraph1.BackColor = System.Drawing.Color.White;
            this.inkCheckDEDensityGraph1.BestDeltaE = 0D;
            this.inkCheckDEDensityGraph1.CannotGraphWarning = "";
            this.inkCheckDEDensityGraph1.CurveMinPoint = 0F;
            this.inkCheckDEDensityGraph1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.inkCheckDEDensityGraph1.GraphBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.inkCheckDEDensityGraph1.GraphBorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.inkCheckDEDensityGraph1.GraphGridColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.inkCheckDEDensityGraph1.Name = "inkCheckDEDensityGraph1";
            this.inkCheckDEDensityGraph1.ShowWarning = false;
            this.inkCheckDEDensityGraph1.SpecialCaseWarning = false;
            // 
            // adjustmentBorderPanel
            // 
            resources.ApplyResources(this.adjustmentBorderPanel, "adjustmentBorderPanel");
            this.adjustmentBorderPanel.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.adjustmentBorderPanel.Controls.Add(this.adjustmentPanel);
            this.adjustmentBorderPanel.Name = "adjustmentBorderPanel";
            // 
            // adjustmentPanel
            // 
            resources.ApplyResources(this.adjustmentPanel, "adjustmentPanel");
            this.adjustmentPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.adjustmentPanel.Controls.Add(this.densityFilterComboBox);
            this.adjustmentPanel.Controls.Add(this.densityAdjValue);
            this.adjustmentPanel.Controls.Add(this.seperatorLine8);
            this.adjustmentPanel.Controls.Add(this.adjustDLabel);
            this.adjustmentPanel.Controls.Add(this.densityAdjustmentArrow);
            this.adjustmentPanel.Controls.Add(this.seperatorLine7);
            this.adjustmentPanel.Controls.Add(this.bestMatchLabel);
            this.adjustmentPanel.Controls.Add(this.densityLabel);
            this.adjustmentPanel.Controls.Add(this.sampleDataLabel);
            this.adjustmentPanel.Controls.Add(this.currentDensityValue);
            this.adjustmentPanel.Controls.Add(this.deltaELabel);
            this.adjustmentPanel.Controls.Add(this.recDensityValue);
            this.adjustmentPanel.Controls.Add(this.bestDEValue);
            this.adjustmentPanel.Controls.Add(this.currentDEValue);
            this.adjustmentPanel.Name = "adjustmentPanel";
            // 
            // densityFilterComboBox
            // 
            resources.ApplyResources(this.densityFilterComboBox, "densityFilterComboBox");
            this.densityFilterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.densityFilterComboBox.FormattingEnabled = true;
            this.densityFilterComboBox.Name = "densityFilterComboBox";
            this.densityFilterComboBox.TabStop = false;
            // 
            // densityAdjValue
            // 
            resources.ApplyResources(this.densityAdjValue, "densityAdjValue");
            this.densityAdjValue.Name = "densityAdjValue";
            // 
            // seperatorLine8
            // 
            resources.ApplyResources(this.seperatorLine8, "seperatorLine8");
            this.seperatorLine8.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine8.ForeColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.seperatorLine8.IsVertical = false;
            this.seperatorLine8.Name = "seperatorLine8";
            // 
            // adjustDLabel
            // 
            resources.ApplyResources(this.adjustDLabel, "adjustDLabel");
            this.adjustDLabel.Name = "adjustDLabel";
            // 
            // densityAdjustmentArrow
            // 
            resources.ApplyResources(this.densityAdjustmentArrow, "densityAdjustmentArrow");
            this.densityAdjustmentArrow.Name = "densityAdjustmentArrow";
            this.densityAdjustmentArrow.TabStop = false;
            // 
            // seperatorLine7
            // 
            resources.ApplyResources(this.seperatorLine7, "seperatorLine7");
            this.seperatorLine7.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine7.ForeColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.seperatorLine7.IsVertical = false;
            this.seperatorLine7.Name = "seperatorLine7";
            // 
            // bestMatchLabel
            // 
            resources.ApplyResources(this.bestMatchLabel, "bestMatchLabel");
            this.bestMatchLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.bestMatchLabel.Name = "bestMatchLabel";
            // 
            // densityLabel
            // 
            resources.ApplyResources(this.densityLabel, "densityLabel");
            this.densityLabel.Name = "densityLabel";
            // 
            // sampleDataLabel
            // 
            resources.ApplyResources(this.sampleDataLabel, "sampleDataLabel");
            this.sampleDataLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.sampleDataLabel.Name = "sampleDataLabel";
            // 
            // currentDensityValue
            // 
            resources.ApplyResources(this.currentDensityValue, "currentDensityValue");
            this.currentDensityValue.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.currentDensityValue.Name = "currentDensityValue";
            // 
            // deltaELabel
            // 
            resources.ApplyResources(this.deltaELabel, "deltaELabel");
            this.deltaELabel.Name = "deltaELabel";
            // 
            // recDensityValue
            // 
            resources.ApplyResources(this.recDensityValue, "recDensityValue");
            this.recDensityValue.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.recDensityValue.Name = "recDensityValue";
            // 
            // bestDEValue
            // 
            resources.ApplyResources(this.bestDEValue, "bestDEValue");
            this.bestDEValue.ForeColor = System.Drawing.Color.Green;
            this.bestDEValue.Name = "bestDEValue";
            // 
            // currentDEValue
            // 
            resources.ApplyResources(this.currentDEValue, "currentDEValue");
            this.currentDEValue.ForeColor = System.Drawing.Color.Red;
            this.currentDEValue.Name = "currentDEValue";
            // 
            // implementedEarlierMessage
            // 
            resources.ApplyResources(this.implementedEarlierMessage, "implementedEarlierMessage");
            this.implementedEarlierMessage.AutoEllipsis = true;
            this.implementedEarlierMessage.ForeColor = System.Drawing.Color.DarkGray;
            this.implementedEarlierMessage.Name = "implementedEarlierMessage";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.AutoEllipsis = true;
            this.label1.ForeColor = System.Drawing.Color.DarkGray;
            this.label1.Name = "label1";
            // 
            // ColorCompareInkCheckPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.aniloxVolumeComboBoxBorder);
            this.Controls.Add(this.aniloxVolumeLabel);
            this.Controls.Add(this.aniloxComboBoxBorder);
            this.Controls.Add(this.aniloxLabel);
            this.Controls.Add(this.inkCheckDEDensityGraph1);
            this.Controls.Add(this.adjustmentBorderPanel);
            this.Controls.Add(this.implementedEarlierMessage);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "ColorCompareInkCheckPanel";
            this.aniloxVolumeComboBoxBorder.ResumeLayout(false);
            this.aniloxComboBoxBorder.ResumeLayout(false);
            this.adjustmentBorderPanel.ResumeLayout(false);
            this.adjustmentPanel.ResumeLayout(false);
            this.adjustmentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.densityAdjustmentArrow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel aniloxVolumeComboBoxBorder;
        private System.Windows.Forms.ComboBox aniloxVolumeComboBox;
        private System.Windows.Forms.Label aniloxVolumeLabel;
        private System.Windows.Forms.Panel aniloxComboBoxBorder;
        private System.Windows.Forms.ComboBox aniloxComboBox;
        private System.Windows.Forms.Label aniloxLabel;
        private InkCheckDEDensityGraph inkCheckDEDensityGraph1;
        private System.Windows.Forms.Panel adjustmentBorderPanel;
        private System.Windows.Forms.Panel adjustmentPanel;
        private System.Windows.Forms.ComboBox densityFilterComboBox;
        private System.Windows.Forms.Label densityAdjValue;
        private SeperatorLine seperatorLine8;
        private System.Windows.Forms.Label adjustDLabel;
        private System.Windows.Forms.PictureBox densityAdjustmentArrow;
        private SeperatorLine seperatorLine7;
        private System.Windows.Forms.Label bestMatchLabel;
        private System.Windows.Forms.Label densityLabel;
        private System.Windows.Forms.Label sampleDataLabel;
        private System.Windows.Forms.Label currentDensityValue;
        private System.Windows.Forms.Label deltaELabel;
        private System.Windows.Forms.Label recDensityValue;
        private System.Windows.Forms.Label bestDEValue;
        private System.Windows.Forms.Label currentDEValue;
        private System.Windows.Forms.Label implementedEarlierMessage;
        private System.Windows.Forms.Label label1;
    }
}
