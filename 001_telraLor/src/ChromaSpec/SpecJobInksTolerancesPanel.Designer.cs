namespace telraLor.ChromaSpec
{
    partial class SpecJobInksTolerancesPanel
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecJobInksTolerancesPanel));
            this.colorBarThumbnailBorder = new System.Windows.Forms.Panel();
            this.colorBarThumbnail1 = new ColorBarThumbnail();
            this.colorBarLabel = new System.Windows.Forms.Label();
            this.saveButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.radioButtonBar1 = new RadioButtonBar();
            this.profileDeleteButton = new System.Windows.Forms.Button();
            this.profileComboBox = new System.Windows.Forms.ComboBox();
            this.profileLabel = new System.Windows.Forms.Label();
            this.inksBorderPanel = new System.Windows.Forms.Panel();
            this.specJobInksPanel1 = new SpecJobInksPanel();
            this.tolerancesBorderPanel = new System.Windows.Forms.Panel();
            this.specJobTolerancesPanel1 = new SpecJobTolerancesPanel();
            this.profileEditButton = new System.Windows.Forms.Button();
            this.profileSaveButton = new System.Windows.Forms.Button();
            this.profileCancelButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.colorBarThumbnailBorder.SuspendLayout();
            this.inksBorderPanel.SuspendLayout();
            this.tolerancesBorderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorBarThumbnailBorder
            // 
            resources.ApplyResources(this.colorBarThumbnailBorder, "colorBarThumbnailBorder");
            this.colorBarThumbnailBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.colorBarThumbnailBorder.Controls.Add(this.colorBarThumbnail1);
            this.colorBarThumbnailBorder.Name = "colorBarThumbnailBorder";
            this.toolTip1.SetToolTip(this.colorBarThumbnailBorder, resources.GetString("colorBarThumbnailBorder.ToolTip"));
            // 
            // colorBarThumbnail1
            // 
            resources.ApplyResources(this.colorBarThumbnail1, "colorBarThumbnail1");
            this.colorBarThumbnail1.BackColor = System.Drawing.Color.White;
            this.colorBarThumbnail1.Name = "colorBarThumbnail1";
            this.toolTip1.SetToolTip(this.colorBarThumbnail1, resources.GetString("colorBarThumbnail1.ToolTip"));
            // 
            // colorBarLabel
            // 
            resources.ApplyResources(this.colorBarLabel, "colorBarLabel");
            this.colorBarLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.colorBarLabel.Name = "colorBarLabel";
            this.toolTip1.SetToolTip(this.colorBarLabel, resources.GetString("colorBarLabel.ToolTip"));
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.saveButton.FlatAppearance.BorderSize = 0;
            this.saveButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.saveButton.Image = global::telraLor.Properties.Resources.save_icon_18x18;
            this.saveButton.Name = "saveButton";
            this.saveButton.TabStop = false;
            this.toolTip1.SetToolTip(this.saveButton, resources.GetString("saveButton.ToolTip"));
            this.saveButton.UseVisualStyleBackColor = true;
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
            this.toolTip1.SetToolTip(this.backButton, resources.GetString("backButton.ToolTip"));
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
            this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.nextButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.nextButton.ForeColor = System.Drawing.Color.White;
            this.nextButton.Name = "nextButton";
            this.nextButton.TabStop = false;
            this.toolTip1.SetToolTip(this.nextButton, resources.GetString("nextButton.ToolTip"));
            this.nextButton.UseVisualStyleBackColor = false;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // radioButtonBar1
            // 
            resources.ApplyResources(this.radioButtonBar1, "radioButtonBar1");
            this.radioButtonBar1.BorderColor = System.Drawing.Color.LightGray;
            this.radioButtonBar1.ButtonTitles = new string[] {
        global::telraLor.Strings.MasterLocalizationList.SpecPrintStandard,
        global::telraLor.Strings.MasterLocalizationList.SpecTolerances};
            this.radioButtonBar1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonBar1.IsVertical = false;
            this.radioButtonBar1.Name = "radioButtonBar1";
            this.radioButtonBar1.SelectedBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            this.radioButtonBar1.SelectedForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.radioButtonBar1.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.radioButtonBar1, resources.GetString("radioButtonBar1.ToolTip"));
            // 
            // profileDeleteButton
            // 
            resources.ApplyResources(this.profileDeleteButton, "profileDeleteButton");
            this.profileDeleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.profileDeleteButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.profileDeleteButton.FlatAppearance.BorderSize = 0;
            this.profileDeleteButton.Image = global::telraLor.Properties.Resources.lucide_trash;
            this.profileDeleteButton.Name = "profileDeleteButton";
            this.toolTip1.SetToolTip(this.profileDeleteButton, resources.GetString("profileDeleteButton.ToolTip"));
            this.profileDeleteButton.UseVisualStyleBackColor = true;
            this.profileDeleteButton.Click += new System.EventHandler(this.profileDeleteButton_Click);
            // 
            // profileComboBox
            // 
            resources.ApplyResources(this.profileComboBox, "profileComboBox");
            this.profileComboBox.BackColor = System.Drawing.Color.White;
            this.profileComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.profileComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.profileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.profileComboBox.DropDownWidth = 300;
            this.profileComboBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.profileComboBox.FormattingEnabled = true;
            this.profileComboBox.Name = "profileComboBox";
            this.toolTip1.SetToolTip(this.profileComboBox, resources.GetString("profileComboBox.ToolTip"));
            // 
            // profileLabel
            // 
            resources.ApplyResources(this.profileLabel, "profileLabel");
            this.profileLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.profileLabel.Name = "profileLabel";
            this.toolTip1.SetToolTip(this.profileLabel, resources.GetString("profileLabel.ToolTip"));
            // 
            // inksBorderPanel
            // 
            resources.ApplyResources(this.inksBorderPanel, "inksBorderPanel");
            this.inksBorderPanel.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.inksBorderPanel.Controls.Add(this.specJobInksPanel1);
            this.inksBorderPanel.Name = "inksBorderPanel";
            this.toolTip1.SetToolTip(this.inksBorderPanel, resources.GetString("inksBorderPanel.ToolTip"));
            // 
            // specJobInksPanel1
            // 
            resources.ApplyResources(this.specJobInksPanel1, "specJobInksPanel1");
            this.specJobInksPanel1.BackColor = System.Drawing.Color.White;
            this.specJobInksPanel1.CanEdit = true;
            this.specJobInksPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.specJobInksPanel1.Name = "specJobInksPanel1";
            this.toolTip1.SetToolTip(this.specJobInksPanel1, resources.GetString("specJobInksPanel1.ToolTip"));
            // 
            // tolerancesBorderPanel
            // 
            resources.ApplyResources(this.tolerancesBorderPanel, "tolerancesBorderPanel");
            this.tolerancesBorderPanel.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tolerancesBorderPanel.Controls.Add(this.specJobTolerancesPanel1);
            this.tolerancesBorderPanel.Name = "tolerancesBorderPanel";
            this.toolTip1.SetToolTip(this.tolerancesBorderPanel, resources.GetString("tolerancesBorderPanel.ToolTip"));
            // 
            // specJobTolerancesPanel1
            // 
            resources.ApplyResources(this.specJobTolerancesPanel1, "specJobTolerancesPanel1");
            this.specJobTolerancesPanel1.BackColor = System.Drawing.Color.White;
            this.specJobTolerancesPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.specJobTolerancesPanel1.Name = "specJobTolerancesPanel1";
            this.toolTip1.SetToolTip(this.specJobTolerancesPanel1, resources.GetString("specJobTolerancesPanel1.ToolTip"));
            // 
            // profileEditButton
            // 
            resources.ApplyResources(this.profileEditButton, "profileEditButton");
            this.profileEditButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.profileEditButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.profileEditButton.FlatAppearance.BorderSize = 0;
            this.profileEditButton.Image = global::telraLor.Properties.Resources.lucide_pencil;
            this.profileEditButton.Name = "profileEditButton";
            this.toolTip1.SetToolTip(this.profileEditButton, resources.GetString("profileEditButton.ToolTip"));
            this.profileEditButton.UseVisualStyleBackColor = true;
            this.profileEditButton.Click += new System.EventHandler(this.profileEditButton_Click);
            // 
            // profileSaveButton
            // 
            resources.ApplyResources(this.profileSaveButton, "profileSaveButton");
            this.profileSaveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.profileSaveButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.profileSaveButton.FlatAppearance.BorderSize = 0;
            this.profileSaveButton.Image = global::telraLor.Properties.Resources.lucide_floppy_disk;
            this.profileSaveButton.Name = "profileSaveButton";
            this.toolTip1.SetToolTip(this.profileSaveButton, resources.GetString("profileSaveButton.ToolTip"));
            this.profileSaveButton.UseVisualStyleBackColor = true;
            this.profileSaveButton.Click += new System.EventHandler(this.profileSaveButton_Click);
            // 
            // profileCancelButton
            // 
            resources.ApplyResources(this.profileCancelButton, "profileCancelButton");
            this.profileCancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.profileCancelButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.profileCancelButton.FlatAppearance.BorderSize = 0;
            this.profileCancelButton.Image = global::telraLor.Properties.Resources.lucide_x;
            this.profileCancelButton.Name = "profileCancelButton";
            this.toolTip1.SetToolTip(this.profileCancelButton, resources.GetString("profileCancelButton.ToolTip"));
            this.profileCancelButton.UseVisualStyleBackColor = true;
            this.profileCancelButton.Click += new System.EventHandler(this.profileCancelButton_Click);
            // 
            // SpecJobInksTolerancesPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.profileLabel);
            this.Controls.Add(this.profileComboBox);
            this.Controls.Add(this.radioButtonBar1);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.colorBarThumbnailBorder);
            this.Controls.Add(this.colorBarLabel);
            this.Controls.Add(this.inksBorderPanel);
            this.Controls.Add(this.tolerancesBorderPanel);
            this.Controls.Add(this.profileSaveButton);
            this.Controls.Add(this.profileCancelButton);
            this.Controls.Add(this.profileDeleteButton);
            this.Controls.Add(this.profileEditButton);
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "SpecJobInksTolerancesPanel";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.colorBarThumbnailBorder.ResumeLayout(false);
            this.inksBorderPanel.ResumeLayout(false);
            this.tolerancesBorderPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel colorBarThumbnailBorder;
        private ColorBarThumbnail colorBarThumbnail1;
        private System.Windows.Forms.Label colorBarLabel;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button nextButton;
        private RadioButtonBar radioButtonBar1;
        private SpecJobInksPanel specJobInksPanel1;
        private SpecJobTolerancesPanel specJobTolerancesPanel1;
        private System.Windows.Forms.Button profileDeleteButton;
        private System.Windows.Forms.ComboBox profileComboBox;
        private System.Windows.Forms.Label profileLabel;
        private System.Windows.Forms.Panel inksBorderPanel;
        private System.Windows.Forms.Panel tolerancesBorderPanel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button profileEditButton;
        private System.Windows.Forms.Button profileSaveButton;
        private System.Windows.Forms.Button profileCancelButton;
    }
}
