using Zalterix.CommonControls;
namespace telraLor
{
    partial class StandardsAverageDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardsAverageDlg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.deleteMeasButton = new System.Windows.Forms.Button();
            this.measurementsLabel = new System.Windows.Forms.Label();
            this.measList = new System.Windows.Forms.DataGridView();
            this.SampleNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ref31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cancelButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.averageLabel = new System.Windows.Forms.Label();
            this.averagePanel = new System.Windows.Forms.Panel();
            this.measurementLabel = new System.Windows.Forms.Label();
            this.measurementPanel = new System.Windows.Forms.Panel();
            this.lchFactorPanel = new System.Windows.Forms.Panel();
            this.kHDial = new System.Windows.Forms.NumericUpDown();
            this.kLDial = new System.Windows.Forms.NumericUpDown();
            this.kCDial = new System.Windows.Forms.NumericUpDown();
            this.deComboBox = new System.Windows.Forms.ComboBox();
            this.comboBoxMeasurementConditions = new System.Windows.Forms.ComboBox();
            this.illumObsComboBox = new System.Windows.Forms.ComboBox();
            this.bDial = new System.Windows.Forms.NumericUpDown();
            this.hDial = new System.Windows.Forms.NumericUpDown();
            this.aDial = new System.Windows.Forms.NumericUpDown();
            this.LDial = new System.Windows.Forms.NumericUpDown();
            this.CDial = new System.Windows.Forms.NumericUpDown();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.densityFilterComboBox = new System.Windows.Forms.ComboBox();
            this.densityDial = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.deFormPanel = new System.Windows.Forms.Panel();
            this.pigmentLoadLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.reductionTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labchLabel = new System.Windows.Forms.Label();
            this.LLabel = new System.Windows.Forms.Label();
            this.aLabel = new System.Windows.Forms.Label();
            this.bLabel = new System.Windows.Forms.Label();
            this.CLabel = new System.Windows.Forms.Label();
            this.hLabel = new System.Windows.Forms.Label();
            this.densityLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.colorantGroupBox = new System.Windows.Forms.GroupBox();
            this.cupSizeRedStar = new System.Windows.Forms.Label();
            this.cupWeightTextBox = new System.Windows.Forms.TextBox();
            this.cupSizeComboBox = new System.Windows.Forms.ComboBox();
            this.cupSizeLabel = new System.Windows.Forms.Label();
            this.deltaLabGraph1 = new DeltaLabGraph();
            ((System.ComponentModel.ISupportInitialize)(this.measList)).BeginInit();
            this.averagePanel.SuspendLayout();
            this.measurementPanel.SuspendLayout();
            this.lchFactorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kHDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kLDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kCDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.densityDial)).BeginInit();
            this.deFormPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.colorantGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // deleteMeasButton
            // 
            resources.ApplyResources(this.deleteMeasButton, "deleteMeasButton");
            this.deleteMeasButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deleteMeasButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.deleteMeasButton.FlatAppearance.BorderSize = 0;
            this.deleteMeasButton.Image = global::telraLor.Properties.Resources.lucide_trash;
            this.deleteMeasButton.Name = "deleteMeasButton";
            this.deleteMeasButton.UseVisualStyleBackColor = true;
            // 
            // measurementsLabel
            // 
            resources.ApplyResources(this.measurementsLabel, "measurementsLabel");
            this.measurementsLabel.BackColor = System.Drawing.Color.Transparent;
            this.measurementsLabel.ForeColor = System.Drawing.Color.Black;
            this.measurementsLabel.Name = "measurementsLabel";
            // 
            // measList
            // 
            resources.ApplyResources(this.measList, "measList");
            this.measList.AllowUserToAddRows = false;
            this.measList.AllowUserToDeleteRows = false;
            this.measList.AllowUserToResizeColumns = false;
            this.measList.AllowUserToResizeRows = false;
            this.measList.BackgroundColor = System.Drawing.Color.White;
            this.measList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.measList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.measList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.measList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.measList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.measList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SampleNumber,
            this.Column3,
            this.Column5,
            this.Column4,
            this.Column2,
            this.Column1,
            this.Ref31,
            this.Column6});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.measList.DefaultCellStyle = dataGridViewCellStyle2;
            this.measList.EnableHeadersVisualStyles = false;
            this.measList.GridColor = System.Drawing.Color.White;
            this.measList.MultiSelect = false;
            this.measList.Name = "measList";
            this.measList.RowHeadersVisible = false;
            this.measList.RowTemplate.Height = 32;
            this.measList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // SampleNumber
            // 
            this.SampleNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.SampleNumber, "SampleNumber");
            this.SampleNumber.Name = "SampleNumber";
            this.SampleNumber.ReadOnly = true;
            this.SampleNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SampleNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // Ref31
            // 
            resources.ApplyResources(this.Ref31, "Ref31");
            this.Ref31.Name = "Ref31";
            this.Ref31.ReadOnly = true;
            // 
            // Column6
            // 
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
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
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.saveButton.FlatAppearance.BorderSize = 0;
            this.saveButton.ForeColor = System.Drawing.Color.White;
            this.saveButton.Name = "saveButton";
            this.saveButton.UseVisualStyleBackColor = false;
            // 
            // averageLabel
            // 
            resources.ApplyResources(this.averageLabel, "averageLabel");
            this.averageLabel.BackColor = System.Drawing.Color.Transparent;
            this.averageLabel.ForeColor = System.Drawing.Color.Black;
            this.averageLabel.Name = "averageLabel";
            // 
            // averagePanel
            // 
            resources.ApplyResources(this.averagePanel, "averagePanel");
            this.averagePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.averagePanel.Controls.Add(this.averageLabel);
            this.averagePanel.ForeColor = System.Drawing.Color.White;
            this.averagePanel.Name = "averagePanel";
            // 
            // measurementLabel
            // 
            resources.ApplyResources(this.measurementLabel, "measurementLabel");
            this.measurementLabel.ForeColor = System.Drawing.Color.Black;
            this.measurementLabel.Name = "measurementLabel";
            // 
            // measurementPanel
            // 
            resources.ApplyResources(this.measurementPanel, "measurementPanel");
            this.measurementPanel.AllowDrop = true;
            this.measurementPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.measurementPanel.Controls.Add(this.measurementLabel);
            this.measurementPanel.Name = "measurementPanel";
            // 
            // lchFactorPanel
            // 
            resources.ApplyResources(this.lchFactorPanel, "lchFactorPanel");
            this.lchFactorPanel.Controls.Add(this.kHDial);
            this.lchFactorPanel.Controls.Add(this.kLDial);
            this.lchFactorPanel.Controls.Add(this.kCDial);
            this.lchFactorPanel.Name = "lchFactorPanel";
            // 
            // kHDial
            // 
            resources.ApplyResources(this.kHDial, "kHDial");
            this.kHDial.DecimalPlaces = 1;
            this.kHDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.kHDial.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.kHDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.kHDial.Name = "kHDial";
            this.kHDial.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // kLDial
            // 
            resources.ApplyResources(this.kLDial, "kLDial");
            this.kLDial.DecimalPlaces = 1;
            this.kLDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.kLDial.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.kLDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.kLDial.Name = "kLDial";
            this.kLDial.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // kCDial
            // 
            resources.ApplyResources(this.kCDial, "kCDial");
            this.kCDial.DecimalPlaces = 1;
            this.kCDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.kCDial.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.kCDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.kCDial.Name = "kCDial";
            this.kCDial.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // deComboBox
            // 
            resources.ApplyResources(this.deComboBox, "deComboBox");
            this.deComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deComboBox.FormattingEnabled = true;
            this.deComboBox.Name = "deComboBox";
            this.deComboBox.TabStop = false;
            // 
            // comboBoxMeasurementConditions
            // 
            resources.ApplyResources(this.comboBoxMeasurementConditions, "comboBoxMeasurementConditions");
            this.comboBoxMeasurementConditions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBoxMeasurementConditions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeasurementConditions.FormattingEnabled = true;
            this.comboBoxMeasurementConditions.Name = "comboBoxMeasurementConditions";
            // 
            // illumObsComboBox
            // 
            resources.ApplyResources(this.illumObsComboBox, "illumObsComboBox");
            this.illumObsComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.illumObsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.illumObsComboBox.FormattingEnabled = true;
            this.illumObsComboBox.Name = "illumObsComboBox";
            // 
            // bDial
            // 
            resources.ApplyResources(this.bDial, "bDial");
            this.bDial.DecimalPlaces = 2;
            this.bDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.bDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.bDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.bDial.Name = "bDial";
            // 
            // hDial
            // 
            resources.ApplyResources(this.hDial, "hDial");
            this.hDial.DecimalPlaces = 2;
            this.hDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.hDial.Maximum = new decimal(new int[] {
            3599,
            0,
            0,
            65536});
            this.hDial.Name = "hDial";
            this.hDial.Value = new decimal(new int[] {
            3590,
            0,
            0,
            65536});
            // 
            // aDial
            // 
            resources.ApplyResources(this.aDial, "aDial");
            this.aDial.DecimalPlaces = 2;
            this.aDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.aDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.aDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.aDial.Name = "aDial";
            this.aDial.Value = new decimal(new int[] {
            1280,
            0,
            0,
            -2147418112});
            // 
            // LDial
            // 
            resources.ApplyResources(this.LDial, "LDial");
            this.LDial.DecimalPlaces = 2;
            this.LDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.LDial.Name = "LDial";
            this.LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // CDial
            // 
            resources.ApplyResources(this.CDial, "CDial");
            this.CDial.DecimalPlaces = 2;
            this.CDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.CDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.CDial.Name = "CDial";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            // 
            // densityFilterComboBox
            // 
            resources.ApplyResources(this.densityFilterComboBox, "densityFilterComboBox");
            this.densityFilterComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.densityFilterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.densityFilterComboBox.FormattingEnabled = true;
            this.densityFilterComboBox.Items.AddRange(new object[] {
            resources.GetString("densityFilterComboBox.Items"),
            resources.GetString("densityFilterComboBox.Items1"),
            resources.GetString("densityFilterComboBox.Items2"),
            resources.GetString("densityFilterComboBox.Items3"),
            resources.GetString("densityFilterComboBox.Items4")});
            this.densityFilterComboBox.Name = "densityFilterComboBox";
            // 
            // densityDial
            // 
            resources.ApplyResources(this.densityDial, "densityDial");
            this.densityDial.DecimalPlaces = 2;
            this.densityDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.densityDial.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.densityDial.Name = "densityDial";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // deFormPanel
            // 
            resources.ApplyResources(this.deFormPanel, "deFormPanel");
            this.deFormPanel.Controls.Add(this.lchFactorPanel);
            this.deFormPanel.Controls.Add(this.deComboBox);
            this.deFormPanel.Controls.Add(this.label1);
            this.deFormPanel.Name = "deFormPanel";
            // 
            // pigmentLoadLabel
            // 
            resources.ApplyResources(this.pigmentLoadLabel, "pigmentLoadLabel");
            this.pigmentLoadLabel.Name = "pigmentLoadLabel";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Name = "label4";
            // 
            // reductionTextBox
            // 
            resources.ApplyResources(this.reductionTextBox, "reductionTextBox");
            this.reductionTextBox.BackColor = System.Drawing.Color.White;
            this.reductionTextBox.Name = "reductionTextBox";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Name = "label3";
            // 
            // labchLabel
            // 
            resources.ApplyResources(this.labchLabel, "labchLabel");
            this.labchLabel.BackColor = System.Drawing.Color.Transparent;
            this.labchLabel.ForeColor = System.Drawing.Color.Black;
            this.labchLabel.Name = "labchLabel";
            // 
            // LLabel
            // 
            resources.ApplyResources(this.LLabel, "LLabel");
            this.LLabel.Name = "LLabel";
            // 
            // aLabel
            // 
            resources.ApplyResources(this.aLabel, "aLabel");
            this.aLabel.Name = "aLabel";
            // 
            // bLabel
            // 
            resources.ApplyResources(this.bLabel, "bLabel");
            this.bLabel.Name = "bLabel";
            // 
            // CLabel
            // 
            resources.ApplyResources(this.CLabel, "CLabel");
            this.CLabel.Name = "CLabel";
            // 
            // hLabel
            // 
            resources.ApplyResources(this.hLabel, "hLabel");
            this.hLabel.Name = "hLabel";
            // 
            // densityLabel
            // 
            resources.ApplyResources(this.densityLabel, "densityLabel");
            this.densityLabel.BackColor = System.Drawing.Color.Transparent;
            this.densityLabel.ForeColor = System.Drawing.Color.Black;
            this.densityLabel.Name = "densityLabel";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.panel1.Controls.Add(this.deltaLabGraph1);
            this.panel1.Name = "panel1";
            // 
            // colorantGroupBox
            // 
            resources.ApplyResources(this.colorantGroupBox, "colorantGroupBox");
            this.colorantGroupBox.Controls.Add(this.cupSizeRedStar);
            this.colorantGroupBox.Controls.Add(this.cupWeightTextBox);
            this.colorantGroupBox.Controls.Add(this.cupSizeComboBox);
            this.colorantGroupBox.Controls.Add(this.cupSizeLabel);
            this.colorantGroupBox.Controls.Add(this.label4);
            this.colorantGroupBox.Controls.Add(this.pigmentLoadLabel);
            this.colorantGroupBox.Controls.Add(this.reductionTextBox);
            this.colorantGroupBox.Name = "colorantGroupBox";
            this.colorantGroupBox.TabStop = false;
            // 
            // cupSizeRedStar
            // 
            resources.ApplyResources(this.cupSizeRedStar, "cupSizeRedStar");
            this.cupSizeRedStar.ForeColor = System.Drawing.Color.Red;
            this.cupSizeRedStar.Name = "cupSizeRedStar";
            // 
            // cupWeightTextBox
            // 
            resources.ApplyResources(this.cupWeightTextBox, "cupWeightTextBox");
            this.cupWeightTextBox.BackColor = System.Drawing.Color.White;
            this.cupWeightTextBox.Name = "cupWeightTextBox";
            // 
            // cupSizeComboBox
            // 
            resources.ApplyResources(this.cupSizeComboBox, "cupSizeComboBox");
            this.cupSizeComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cupSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cupSizeComboBox.FormattingEnabled = true;
            this.cupSizeComboBox.Name = "cupSizeComboBox";
            this.cupSizeComboBox.TabStop = false;
            // 
            // cupSizeLabel
            // 
            resources.ApplyResources(this.cupSizeLabel, "cupSizeLabel");
            this.cupSizeLabel.Name = "cupSizeLabel";
            // 
            // deltaLabGraph1
            // 
            resources.ApplyResources(this.deltaLabGraph1, "deltaLabGraph1");
            this.deltaLabGraph1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.deltaLabGraph1.DeleteItemIndex = 0;
            this.deltaLabGraph1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaLabGraph1.GraphBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.deltaLabGraph1.HeaderLabel = null;
            this.deltaLabGraph1.Name = "deltaLabGraph1";
            this.deltaLabGraph1.RefColor = null;
            this.deltaLabGraph1.SelectedColorObject = null;
            this.deltaLabGraph1.Title = "";
            this.deltaLabGraph1.TitleFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // StandardsAverageDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.colorantGroupBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.densityFilterComboBox);
            this.Controls.Add(this.densityDial);
            this.Controls.Add(this.densityLabel);
            this.Controls.Add(this.labchLabel);
            this.Controls.Add(this.LLabel);
            this.Controls.Add(this.aLabel);
            this.Controls.Add(this.bLabel);
            this.Controls.Add(this.CLabel);
            this.Controls.Add(this.hLabel);
            this.Controls.Add(this.comboBoxMeasurementConditions);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.LDial);
            this.Controls.Add(this.illumObsComboBox);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.CDial);
            this.Controls.Add(this.bDial);
            this.Controls.Add(this.deFormPanel);
            this.Controls.Add(this.aDial);
            this.Controls.Add(this.hDial);
            this.Controls.Add(this.averagePanel);
            this.Controls.Add(this.measurementPanel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.deleteMeasButton);
            this.Controls.Add(this.measurementsLabel);
            this.Controls.Add(this.measList);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StandardsAverageDlg";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.measList)).EndInit();
            this.averagePanel.ResumeLayout(false);
            this.averagePanel.PerformLayout();
            this.measurementPanel.ResumeLayout(false);
            this.measurementPanel.PerformLayout();
            this.lchFactorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kHDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kLDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kCDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.densityDial)).EndInit();
            this.deFormPanel.ResumeLayout(false);
            this.deFormPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.colorantGroupBox.ResumeLayout(false);
            this.colorantGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button deleteMeasButton;
        private System.Windows.Forms.Label measurementsLabel;
        private System.Windows.Forms.DataGridView measList;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Label averageLabel;
        private System.Windows.Forms.Panel averagePanel;
        private System.Windows.Forms.Label measurementLabel;
        private System.Windows.Forms.Panel measurementPanel;
        private DeltaLabGraph deltaLabGraph1;
        private System.Windows.Forms.Panel lchFactorPanel;
        private System.Windows.Forms.NumericUpDown kHDial;
        private System.Windows.Forms.NumericUpDown kLDial;
        private System.Windows.Forms.NumericUpDown kCDial;
        private System.Windows.Forms.ComboBox deComboBox;
        private System.Windows.Forms.ComboBox comboBoxMeasurementConditions;
        private System.Windows.Forms.ComboBox illumObsComboBox;
        private System.Windows.Forms.NumericUpDown bDial;
        private System.Windows.Forms.NumericUpDown hDial;
        private System.Windows.Forms.NumericUpDown aDial;
        private System.Windows.Forms.NumericUpDown LDial;
        private System.Windows.Forms.NumericUpDown CDial;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.ComboBox densityFilterComboBox;
        private System.Windows.Forms.NumericUpDown densityDial;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel deFormPanel;
        private System.Windows.Forms.Label pigmentLoadLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labchLabel;
        private System.Windows.Forms.Label LLabel;
        private System.Windows.Forms.Label aLabel;
        private System.Windows.Forms.Label bLabel;
        private System.Windows.Forms.Label CLabel;
        private System.Windows.Forms.Label hLabel;
        private System.Windows.Forms.Label densityLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SampleNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ref31;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.TextBox reductionTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox colorantGroupBox;
        private System.Windows.Forms.TextBox cupWeightTextBox;
        private System.Windows.Forms.ComboBox cupSizeComboBox;
        private System.Windows.Forms.Label cupSizeLabel;
        private System.Windows.Forms.Label cupSizeRedStar;
    }
}
