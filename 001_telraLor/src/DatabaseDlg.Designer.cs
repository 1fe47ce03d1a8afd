namespace telraLor
{
    partial class DatabaseDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseDlg));
            this.serverComboBox = new System.Windows.Forms.ComboBox();
            this.labelDatabaseID = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.databaseComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.serverAddressPanel = new System.Windows.Forms.Panel();
            this.databasePanel = new System.Windows.Forms.Panel();
            this.editButton = new System.Windows.Forms.Button();
            this.databaseCheckBox = new System.Windows.Forms.CheckBox();
            this.serverAddressPanel.SuspendLayout();
            this.databasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // serverComboBox
            // 
            resources.ApplyResources(this.serverComboBox, "serverComboBox");
            this.serverComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serverComboBox.FormattingEnabled = true;
            this.serverComboBox.Name = "serverComboBox";
            // 
            // labelDatabaseID
            // 
            resources.ApplyResources(this.labelDatabaseID, "labelDatabaseID");
            this.labelDatabaseID.Name = "labelDatabaseID";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // databaseComboBox
            // 
            resources.ApplyResources(this.databaseComboBox, "databaseComboBox");
            this.databaseComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.databaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.databaseComboBox.FormattingEnabled = true;
            this.databaseComboBox.Name = "databaseComboBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // serverAddressPanel
            // 
            resources.ApplyResources(this.serverAddressPanel, "serverAddressPanel");
            this.serverAddressPanel.Controls.Add(this.serverComboBox);
            this.serverAddressPanel.Controls.Add(this.label1);
            this.serverAddressPanel.Name = "serverAddressPanel";
            // 
            // databasePanel
            // 
            resources.ApplyResources(this.databasePanel, "databasePanel");
            this.databasePanel.Controls.Add(this.editButton);
            this.databasePanel.Controls.Add(this.databaseCheckBox);
            this.databasePanel.Controls.Add(this.databaseComboBox);
            this.databasePanel.Controls.Add(this.labelDatabaseID);
            this.databasePanel.Name = "databasePanel";
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editButton.FlatAppearance.BorderSize = 0;
            this.editButton.Image = global::telraLor.Properties.Resources.edit_22x22;
            this.editButton.Name = "editButton";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // databaseCheckBox
            // 
            resources.ApplyResources(this.databaseCheckBox, "databaseCheckBox");
            this.databaseCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.databaseCheckBox.Name = "databaseCheckBox";
            this.databaseCheckBox.UseVisualStyleBackColor = true;
            // 
            // DatabaseDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.databasePanel);
            this.Controls.Add(this.serverAddressPanel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DatabaseDlg";
            this.serverAddressPanel.ResumeLayout(false);
            this.databasePanel.ResumeLayout(false);
            this.databasePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ComboBox serverComboBox;
        private System.Windows.Forms.Label labelDatabaseID;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.ComboBox databaseComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel serverAddressPanel;
        private System.Windows.Forms.Panel databasePanel;
        private System.Windows.Forms.CheckBox databaseCheckBox;
        private System.Windows.Forms.Button editButton;
    }
}
