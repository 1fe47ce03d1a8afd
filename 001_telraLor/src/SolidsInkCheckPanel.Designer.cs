using telraLor.Strings;

namespace telraLor
{
    partial class SolidsInkCheckPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        protected System.ComponentModel.IContainer components = null;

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
        protected void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolidsInkCheckPanel));
            this.adjustmentPanel = new System.Windows.Forms.Panel();
            this.colorNameLabel = new System.Windows.Forms.Label();
            this.meaSwatch = new System.Windows.Forms.Label();
            this.refSwatch = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.aniloxLabel = new System.Windows.Forms.Label();
            this.aniloxComboBox = new System.Windows.Forms.ComboBox();
            this.densityLabel = new System.Windows.Forms.Label();
            this.deltaReasonText = new System.Windows.Forms.Label();
            this.currentDEValue = new System.Windows.Forms.Label();
            this.bestDEValue = new System.Windows.Forms.Label();
            this.densityAdjValue = new System.Windows.Forms.Label();
            this.bestDensityValue = new System.Windows.Forms.Label();
            this.deltaELabel = new System.Windows.Forms.Label();
            this.densityAdjustmentArrow = new System.Windows.Forms.PictureBox();
            this.currentDensityValue = new System.Windows.Forms.Label();
            this.noDataLabel = new System.Windows.Forms.Label();
            this.borderPanel = new System.Windows.Forms.Panel();
            this.seperatorLine8 = new telraLor.SeperatorLine();
            this.adjustmentPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.densityAdjustmentArrow)).BeginInit();
            this.borderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // adjustmentPanel
            // 
            resources.ApplyResources(this.adjustmentPanel, "adjustmentPanel");
            this.adjustmentPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.adjustmentPanel.Controls.Add(this.colorNameLabel);
            this.adjustmentPanel.Controls.Add(this.meaSwatch);
            this.adjustmentPanel.Controls.Add(this.refSwatch);
            this.adjustmentPanel.Controls.Add(this.panel1);
            this.adjustmentPanel.Controls.Add(this.noDataLabel);
            this.adjustmentPanel.Name = "adjustmentPanel";
            // 
            // colorNameLabel
            // 
            this.colorNameLabel.AutoEllipsis = true;
            resources.ApplyResources(this.colorNameLabel, "colorNameLabel");
            this.colorNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorNameLabel.Name = "colorNameLabel";
            // 
            // meaSwatch
            // 
            this.meaSwatch.BackColor = System.Drawing.Color.MediumTurquoise;
            resources.ApplyResources(this.meaSwatch, "meaSwatch");
            this.meaSwatch.Name = "meaSwatch";
            // 
            // refSwatch
            // 
            this.refSwatch.BackColor = System.Drawing.Color.LightSeaGreen;
            resources.ApplyResources(this.refSwatch, "refSwatch");
            this.refSwatch.Name = "refSwatch";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.aniloxLabel);
            this.panel1.Controls.Add(this.aniloxComboBox);
            this.panel1.Controls.Add(this.densityLabel);
            this.panel1.Controls.Add(this.deltaReasonText);
            this.panel1.Controls.Add(this.currentDEValue);
            this.panel1.Controls.Add(this.bestDEValue);
            this.panel1.Controls.Add(this.densityAdjValue);
            this.panel1.Controls.Add(this.bestDensityValue);
            this.panel1.Controls.Add(this.seperatorLine8);
            this.panel1.Controls.Add(this.deltaELabel);
            this.panel1.Controls.Add(this.densityAdjustmentArrow);
            this.panel1.Controls.Add(this.currentDensityValue);
            this.panel1.Name = "panel1";
            // 
            // aniloxLabel
            // 
            resources.ApplyResources(this.aniloxLabel, "aniloxLabel");
            this.aniloxLabel.ForeColor = System.Drawing.Color.Gray;
            this.aniloxLabel.Name = "aniloxLabel";
            // 
            // aniloxComboBox
            // 
            this.aniloxComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aniloxComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aniloxComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.aniloxComboBox, "aniloxComboBox");
            this.aniloxComboBox.Name = "aniloxComboBox";
            // 
            // densityLabel
            // 
            resources.ApplyResources(this.densityLabel, "densityLabel");
            this.densityLabel.ForeColor = System.Drawing.Color.Gray;
            this.densityLabel.Name = "densityLabel";
            // 
            // deltaReasonText
            // 
            this.deltaReasonText.AutoEllipsis = true;
            resources.ApplyResources(this.deltaReasonText, "deltaReasonText");
            this.deltaReasonText.ForeColor = System.Drawing.Color.Gray;
            this.deltaReasonText.Name = "deltaReasonText";
            // 
            // currentDEValue
            // 
            resources.ApplyResources(this.currentDEValue, "currentDEValue");
            this.currentDEValue.ForeColor = System.Drawing.Color.Red;
            this.currentDEValue.Name = "currentDEValue";
            // 
            // bestDEValue
            // 
            resources.ApplyResources(this.bestDEValue, "bestDEValue");
            this.bestDEValue.ForeColor = System.Drawing.Color.Green;
            this.bestDEValue.Name = "bestDEValue";
            // 
            // densityAdjValue
            // 
            resources.ApplyResources(this.densityAdjValue, "densityAdjValue");
            this.densityAdjValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.densityAdjValue.Name = "densityAdjValue";
            // 
            // bestDensityValue
            // 
            resources.ApplyResources(this.bestDensityValue, "bestDensityValue");
            this.bestDensityValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.bestDensityValue.Name = "bestDensityValue";
            // 
            // deltaELabel
            // 
            resources.ApplyResources(this.deltaELabel, "deltaELabel");
            this.deltaELabel.ForeColor = System.Drawing.Color.Gray;
            this.deltaELabel.Name = "deltaELabel";
            // 
            // densityAdjustmentArrow
            // 
            this.densityAdjustmentArrow.BackgroundImage = global::telraLor.Properties.Resources.density_red_arrow_down_44x44;
            resources.ApplyResources(this.densityAdjustmentArrow, "densityAdjustmentArrow");
            this.densityAdjustmentArrow.Name = "densityAdjustmentArrow";
            this.densityAdjustmentArrow.TabStop = false;
            // 
            // currentDensityValue
            // 
            resources.ApplyResources(this.currentDensityValue, "currentDensityValue");
            this.currentDensityValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.currentDensityValue.Name = "currentDensityValue";
            // 
            // noDataLabel
            // 
            resources.ApplyResources(this.noDataLabel, "noDataLabel");
            this.noDataLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.noDataLabel.Name = "noDataLabel";
            // 
            // borderPanel
            // 
            this.borderPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.borderPanel.Controls.Add(this.adjustmentPanel);
            resources.ApplyResources(this.borderPanel, "borderPanel");
            this.borderPanel.Name = "borderPanel";
            // 
            // seperatorLine8
            // 
            resources.ApplyResources(this.seperatorLine8, "seperatorLine8");
            this.seperatorLine8.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine8.ForeColor = System.Drawing.Color.Gainsboro;
            this.seperatorLine8.IsVertical = false;
            this.seperatorLine8.Name = "seperatorLine8";
            // 
            // SolidsInkCheckPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DodgerBlue;
            this.Controls.Add(this.borderPanel);
            resources.ApplyResources(this, "$this");
            this.Name = "SolidsInkCheckPanel";
            this.adjustmentPanel.ResumeLayout(false);
            this.adjustmentPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.densityAdjustmentArrow)).EndInit();
            this.borderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Panel adjustmentPanel;
        protected System.Windows.Forms.Label colorNameLabel;
        protected System.Windows.Forms.Label meaSwatch;
        protected System.Windows.Forms.Label refSwatch;
        protected System.Windows.Forms.Label densityAdjValue;
        protected global::telraLor.SeperatorLine seperatorLine8;
        protected System.Windows.Forms.PictureBox densityAdjustmentArrow;
        protected System.Windows.Forms.Label densityLabel;
        protected System.Windows.Forms.Label currentDensityValue;
        protected System.Windows.Forms.Label deltaELabel;
        protected System.Windows.Forms.Label bestDensityValue;
        protected System.Windows.Forms.Label bestDEValue;
        protected System.Windows.Forms.Label currentDEValue;
        protected System.Windows.Forms.Label deltaReasonText;
        protected System.Windows.Forms.Label noDataLabel;
        protected System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel borderPanel;
        protected System.Windows.Forms.Label aniloxLabel;
        private System.Windows.Forms.ComboBox aniloxComboBox;
    }
}
