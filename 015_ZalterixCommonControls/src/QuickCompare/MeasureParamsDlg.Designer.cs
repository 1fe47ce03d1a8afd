namespace Zalterix.CommonControls.QuickCompare
{
    partial class MeasureParamsDlg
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureParamsDlg));
            this.loginButton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.illuminantComboBox = new System.Windows.Forms.ComboBox();
            this.observerLabel = new System.Windows.Forms.Label();
            this.illuminantLabel = new System.Windows.Forms.Label();
            this.measurementConditionLabel = new System.Windows.Forms.Label();
            this.observerComboBox = new System.Windows.Forms.ComboBox();
            this.measurementConditionComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // loginButton
            // 
            resources.ApplyResources(this.loginButton, "loginButton");
            this.loginButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.loginButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.loginButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.loginButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.loginButton.FlatAppearance.BorderSize = 0;
            this.loginButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(156, 0, 0, 0);
            this.loginButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
            this.loginButton.ForeColor = System.Drawing.Color.White;
            this.loginButton.Name = "loginButton";
            this.loginButton.UseVisualStyleBackColor = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.button1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // illuminantComboBox
            // 
            resources.ApplyResources(this.illuminantComboBox, "illuminantComboBox");
            this.illuminantComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.illuminantComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.illuminantComboBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.illuminantComboBox.FormattingEnabled = true;
            this.illuminantComboBox.Name = "illuminantComboBox";
            // 
            // observerLabel
            // 
            resources.ApplyResources(this.observerLabel, "observerLabel");
            this.observerLabel.Name = "observerLabel";
            // 
            // illuminantLabel
            // 
            resources.ApplyResources(this.illuminantLabel, "illuminantLabel");
            this.illuminantLabel.Name = "illuminantLabel";
            // 
            // measurementConditionLabel
            // 
            resources.ApplyResources(this.measurementConditionLabel, "measurementConditionLabel");
            this.measurementConditionLabel.Name = "measurementConditionLabel";
            // 
            // observerComboBox
            // 
            resources.ApplyResources(this.observerComboBox, "observerComboBox");
            this.observerComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.observerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.observerComboBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.observerComboBox.FormattingEnabled = true;
            this.observerComboBox.Name = "observerComboBox";
            // 
            // measurementConditionComboBox
            // 
            resources.ApplyResources(this.measurementConditionComboBox, "measurementConditionComboBox");
            this.measurementConditionComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.measurementConditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.measurementConditionComboBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.measurementConditionComboBox.FormattingEnabled = true;
            this.measurementConditionComboBox.Name = "measurementConditionComboBox";
            // 
            // MeasureParamsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.measurementConditionComboBox);
            this.Controls.Add(this.measurementConditionLabel);
            this.Controls.Add(this.observerLabel);
            this.Controls.Add(this.observerComboBox);
            this.Controls.Add(this.illuminantComboBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.illuminantLabel);
            this.Controls.Add(this.loginButton);
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MeasureParamsDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button loginButton;
        private System.Windows.Forms.Button button1;
        protected System.Windows.Forms.ComboBox illuminantComboBox;
        private System.Windows.Forms.Label observerLabel;
        private System.Windows.Forms.Label illuminantLabel;
        private System.Windows.Forms.Label measurementConditionLabel;
        protected System.Windows.Forms.ComboBox observerComboBox;
        protected System.Windows.Forms.ComboBox measurementConditionComboBox;
    }
}
