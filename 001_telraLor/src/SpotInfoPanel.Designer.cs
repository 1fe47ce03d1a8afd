namespace telraLor
{
    partial class SpotInfoPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpotInfoPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.templateNameLabel = new System.Windows.Forms.Label();
            this.jobNameBox = new System.Windows.Forms.TextBox();
            this.logoTitleLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.spotDensityFilterComboBox = new System.Windows.Forms.ComboBox();
            this.illumComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.obsComboBox = new System.Windows.Forms.ComboBox();
            this.measCondComboBox = new System.Windows.Forms.ComboBox();
            this.spotDensityFilterLock = new System.Windows.Forms.Label();
            this.obsLock = new System.Windows.Forms.Label();
            this.illumLock = new System.Windows.Forms.Label();
            this.measCondLock = new System.Windows.Forms.Label();
            this.spotDeltaEFormulaComboBox = new System.Windows.Forms.ComboBox();
            this.spotDeltaEFormulaLock = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.spotKLCHPanel = new System.Windows.Forms.Panel();
            this.spotKHDial = new System.Windows.Forms.NumericUpDown();
            this.spotKLDial = new System.Windows.Forms.NumericUpDown();
            this.spotKLock = new System.Windows.Forms.Label();
            this.spotKCDial = new System.Windows.Forms.NumericUpDown();
            this.checkAllLink = new System.Windows.Forms.LinkLabel();
            this.groupGridView = new System.Windows.Forms.DataGridView();
            this.Column3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupLabel = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.infoLabel1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.wizardProgressIndicator1 = new Zalterix.CommonControls.WizardProgressIndicator();
            this.stepLabel = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.generalBorder = new System.Windows.Forms.Panel();
            this.generalPanel = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.saveButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.spotKLCHPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spotKHDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotKLDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotKCDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGridView)).BeginInit();
            this.panel2.SuspendLayout();
            this.generalBorder.SuspendLayout();
            this.generalPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // templateNameLabel
            // 
            resources.ApplyResources(this.templateNameLabel, "templateNameLabel");
            this.templateNameLabel.Name = "templateNameLabel";
            // 
            // jobNameBox
            // 
            resources.ApplyResources(this.jobNameBox, "jobNameBox");
            this.jobNameBox.Name = "jobNameBox";
            // 
            // logoTitleLabel
            // 
            resources.ApplyResources(this.logoTitleLabel, "logoTitleLabel");
            this.logoTitleLabel.Name = "logoTitleLabel";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // spotDensityFilterComboBox
            // 
            resources.ApplyResources(this.spotDensityFilterComboBox, "spotDensityFilterComboBox");
            this.spotDensityFilterComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spotDensityFilterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spotDensityFilterComboBox.FormattingEnabled = true;
            this.spotDensityFilterComboBox.Name = "spotDensityFilterComboBox";
            // 
            // illumComboBox
            // 
            resources.ApplyResources(this.illumComboBox, "illumComboBox");
            this.illumComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.illumComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.illumComboBox.FormattingEnabled = true;
            this.illumComboBox.Name = "illumComboBox";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // obsComboBox
            // 
            resources.ApplyResources(this.obsComboBox, "obsComboBox");
            this.obsComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.obsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.obsComboBox.FormattingEnabled = true;
            this.obsComboBox.Name = "obsComboBox";
            // 
            // measCondComboBox
            // 
            resources.ApplyResources(this.measCondComboBox, "measCondComboBox");
            this.measCondComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.measCondComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.measCondComboBox.FormattingEnabled = true;
            this.measCondComboBox.Name = "measCondComboBox";
            // 
            // spotDensityFilterLock
            // 
            resources.ApplyResources(this.spotDensityFilterLock, "spotDensityFilterLock");
            this.spotDensityFilterLock.Image = global::telraLor.Properties.Resources.padlock;
            this.spotDensityFilterLock.Name = "spotDensityFilterLock";
            // 
            // obsLock
            // 
            resources.ApplyResources(this.obsLock, "obsLock");
            this.obsLock.Image = global::telraLor.Properties.Resources.padlock;
            this.obsLock.Name = "obsLock";
            // 
            // illumLock
            // 
            resources.ApplyResources(this.illumLock, "illumLock");
            this.illumLock.Image = global::telraLor.Properties.Resources.padlock;
            this.illumLock.Name = "illumLock";
            // 
            // measCondLock
            // 
            resources.ApplyResources(this.measCondLock, "measCondLock");
            this.measCondLock.Image = global::telraLor.Properties.Resources.padlock;
            this.measCondLock.Name = "measCondLock";
            // 
            // spotDeltaEFormulaComboBox
            // 
            resources.ApplyResources(this.spotDeltaEFormulaComboBox, "spotDeltaEFormulaComboBox");
            this.spotDeltaEFormulaComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spotDeltaEFormulaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spotDeltaEFormulaComboBox.FormattingEnabled = true;
            this.spotDeltaEFormulaComboBox.Name = "spotDeltaEFormulaComboBox";
            // 
            // spotDeltaEFormulaLock
            // 
            resources.ApplyResources(this.spotDeltaEFormulaLock, "spotDeltaEFormulaLock");
            this.spotDeltaEFormulaLock.Image = global::telraLor.Properties.Resources.padlock;
            this.spotDeltaEFormulaLock.Name = "spotDeltaEFormulaLock";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // spotKLCHPanel
            // 
            resources.ApplyResources(this.spotKLCHPanel, "spotKLCHPanel");
            this.spotKLCHPanel.Controls.Add(this.spotKHDial);
            this.spotKLCHPanel.Controls.Add(this.spotKLDial);
            this.spotKLCHPanel.Controls.Add(this.spotKLock);
            this.spotKLCHPanel.Controls.Add(this.spotKCDial);
            this.spotKLCHPanel.Name = "spotKLCHPanel";
            // 
            // spotKHDial
            // 
            resources.ApplyResources(this.spotKHDial, "spotKHDial");
            this.spotKHDial.DecimalPlaces = 1;
            this.spotKHDial.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spotKHDial.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.spotKHDial.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spotKHDial.Name = "spotKHDial";
            this.spotKHDial.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // spotKLDial
            // 
            resources.ApplyResources(this.spotKLDial, "spotKLDial");
            this.spotKLDial.DecimalPlaces = 1;
            this.spotKLDial.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spotKLDial.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.spotKLDial.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spotKLDial.Name = "spotKLDial";
            this.spotKLDial.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // spotKLock
            // 
            resources.ApplyResources(this.spotKLock, "spotKLock");
            this.spotKLock.Image = global::telraLor.Properties.Resources.padlock;
            this.spotKLock.Name = "spotKLock";
            // 
            // spotKCDial
            // 
            resources.ApplyResources(this.spotKCDial, "spotKCDial");
            this.spotKCDial.DecimalPlaces = 1;
            this.spotKCDial.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spotKCDial.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.spotKCDial.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spotKCDial.Name = "spotKCDial";
            this.spotKCDial.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // checkAllLink
            // 
            resources.ApplyResources(this.checkAllLink, "checkAllLink");
            this.checkAllLink.Name = "checkAllLink";
            this.checkAllLink.TabStop = true;
            this.checkAllLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.checkAllLink_LinkClicked);
            // 
            // groupGridView
            // 
            resources.ApplyResources(this.groupGridView, "groupGridView");
            this.groupGridView.AllowUserToAddRows = false;
            this.groupGridView.AllowUserToDeleteRows = false;
            this.groupGridView.AllowUserToResizeColumns = false;
            this.groupGridView.AllowUserToResizeRows = false;
            this.groupGridView.BackgroundColor = System.Drawing.Color.White;
            this.groupGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.groupGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.groupGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.groupGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.groupGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.groupGridView.ColumnHeadersVisible = false;
            this.groupGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column3,
            this.Column1,
            this.Column2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.groupGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.groupGridView.GridColor = System.Drawing.Color.Silver;
            this.groupGridView.MultiSelect = false;
            this.groupGridView.Name = "groupGridView";
            this.groupGridView.RowHeadersVisible = false;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupGridView.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.groupGridView.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            this.groupGridView.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.groupGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column3.FalseValue = "0";
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.TrueValue = "1";
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column2.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // groupLabel
            // 
            resources.ApplyResources(this.groupLabel, "groupLabel");
            this.groupLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.groupLabel.Name = "groupLabel";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // 
            // infoLabel1
            // 
            resources.ApplyResources(this.infoLabel1, "infoLabel1");
            this.infoLabel1.AutoEllipsis = true;
            this.infoLabel1.Name = "infoLabel1";
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_DrawItem);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.infoLabel1);
            this.panel2.Controls.Add(this.checkBox1);
            this.panel2.Controls.Add(this.comboBox1);
            this.panel2.Name = "panel2";
            // 
            // wizardProgressIndicator1
            // 
            resources.ApplyResources(this.wizardProgressIndicator1, "wizardProgressIndicator1");
            this.wizardProgressIndicator1.BackColor = System.Drawing.Color.Transparent;
            this.wizardProgressIndicator1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.wizardProgressIndicator1.Name = "wizardProgressIndicator1";
            this.wizardProgressIndicator1.SelectedIndex = 0;
            this.wizardProgressIndicator1.Titles = new string[] {
        "Job Info",
        "Colors"};
            // 
            // stepLabel
            // 
            resources.ApplyResources(this.stepLabel, "stepLabel");
            this.stepLabel.ForeColor = System.Drawing.Color.DimGray;
            this.stepLabel.Name = "stepLabel";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.label11.Name = "label11";
            // 
            // generalBorder
            // 
            resources.ApplyResources(this.generalBorder, "generalBorder");
            this.generalBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.generalBorder.Controls.Add(this.generalPanel);
            this.generalBorder.Name = "generalBorder";
            // 
            // generalPanel
            // 
            resources.ApplyResources(this.generalPanel, "generalPanel");
            this.generalPanel.BackColor = System.Drawing.Color.White;
            this.generalPanel.Controls.Add(this.panel2);
            this.generalPanel.Controls.Add(this.label7);
            this.generalPanel.Controls.Add(this.label5);
            this.generalPanel.Controls.Add(this.spotDeltaEFormulaLock);
            this.generalPanel.Controls.Add(this.label4);
            this.generalPanel.Controls.Add(this.label14);
            this.generalPanel.Controls.Add(this.templateNameLabel);
            this.generalPanel.Controls.Add(this.label2);
            this.generalPanel.Controls.Add(this.groupGridView);
            this.generalPanel.Controls.Add(this.obsLock);
            this.generalPanel.Controls.Add(this.label15);
            this.generalPanel.Controls.Add(this.obsComboBox);
            this.generalPanel.Controls.Add(this.checkAllLink);
            this.generalPanel.Controls.Add(this.label1);
            this.generalPanel.Controls.Add(this.groupLabel);
            this.generalPanel.Controls.Add(this.spotKLCHPanel);
            this.generalPanel.Controls.Add(this.jobNameBox);
            this.generalPanel.Controls.Add(this.spotDensityFilterComboBox);
            this.generalPanel.Controls.Add(this.measCondComboBox);
            this.generalPanel.Controls.Add(this.illumLock);
            this.generalPanel.Controls.Add(this.measCondLock);
            this.generalPanel.Controls.Add(this.spotDeltaEFormulaComboBox);
            this.generalPanel.Controls.Add(this.spotDensityFilterLock);
            this.generalPanel.Controls.Add(this.illumComboBox);
            this.generalPanel.Controls.Add(this.label6);
            this.generalPanel.Name = "generalPanel";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Name = "label7";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Name = "label4";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Name = "label15";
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
            this.saveButton.UseVisualStyleBackColor = true;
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
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.nextButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.nextButton.FlatAppearance.BorderSize = 0;
            this.nextButton.ForeColor = System.Drawing.Color.White;
            this.nextButton.Name = "nextButton";
            this.nextButton.TabStop = false;
            this.nextButton.UseVisualStyleBackColor = false;
            // 
            // SpotInfoPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.generalBorder);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.stepLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.wizardProgressIndicator1);
            this.Controls.Add(this.logoTitleLabel);
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "SpotInfoPanel";
            this.spotKLCHPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spotKHDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotKLDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotKCDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGridView)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.generalBorder.ResumeLayout(false);
            this.generalPanel.ResumeLayout(false);
            this.generalPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label templateNameLabel;
        private System.Windows.Forms.TextBox jobNameBox;
        private System.Windows.Forms.Label logoTitleLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox spotDensityFilterComboBox;
        private System.Windows.Forms.ComboBox illumComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox obsComboBox;
        private System.Windows.Forms.ComboBox measCondComboBox;
        private System.Windows.Forms.Label spotDensityFilterLock;
        private System.Windows.Forms.Label obsLock;
        private System.Windows.Forms.Label illumLock;
        private System.Windows.Forms.Label measCondLock;
        private System.Windows.Forms.ComboBox spotDeltaEFormulaComboBox;
        private System.Windows.Forms.Label spotDeltaEFormulaLock;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel spotKLCHPanel;
        private System.Windows.Forms.NumericUpDown spotKHDial;
        private System.Windows.Forms.NumericUpDown spotKLDial;
        private System.Windows.Forms.Label spotKLock;
        private System.Windows.Forms.NumericUpDown spotKCDial;
        private System.Windows.Forms.LinkLabel checkAllLink;
        private System.Windows.Forms.DataGridView groupGridView;
        private System.Windows.Forms.Label groupLabel;
        private System.Windows.Forms.Label infoLabel1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private Zalterix.CommonControls.WizardProgressIndicator wizardProgressIndicator1;
        private System.Windows.Forms.Label stepLabel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel generalBorder;
        private System.Windows.Forms.Panel generalPanel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button nextButton;
    }
}
