namespace telraLor
{
    using System;
    using System.Windows.Forms;
    using System.Resources;
    using System.ComponentModel;

    partial class SpecJobColorBarDlg
    {
        #region Windows Form Designer generated code
        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecJobColorBarDlg));
            this.layoutBox = new System.Windows.Forms.GroupBox();
            this.minPatchSizeLabel = new System.Windows.Forms.Label();
            this.numRowsLabel = new System.Windows.Forms.Label();
            this.numRowsDial = new System.Windows.Forms.NumericUpDown();
            this.patchesPerRowDial = new System.Windows.Forms.NumericUpDown();
            this.patchesPerRowLabel = new System.Windows.Forms.Label();
            this.patchSizePanel = new System.Windows.Forms.Panel();
            this.patchSizeLabel = new System.Windows.Forms.Label();
            this.patchHeightUnits = new System.Windows.Forms.Label();
            this.patchWidthUnits = new System.Windows.Forms.Label();
            this.patchHeightDial = new System.Windows.Forms.NumericUpDown();
            this.patchWidthDial = new System.Windows.Forms.NumericUpDown();
            this.printDirectionIcon = new System.Windows.Forms.Panel();
            this.patchSizeIcon = new System.Windows.Forms.Panel();
            this.processBox = new System.Windows.Forms.GroupBox();
            this.SC_label = new System.Windows.Forms.Label();
            this.SC_swatch = new telraLor.PatchControl();
            this.HR_label = new System.Windows.Forms.Label();
            this.HR_swatch = new telraLor.PatchControl();
            this.HC_label = new System.Windows.Forms.Label();
            this.HC_swatch = new telraLor.PatchControl();
            this.CMY_label = new System.Windows.Forms.Label();
            this.MY_swatch = new telraLor.PatchControl();
            this.CMY_swatch = new telraLor.PatchControl();
            this.MY_label = new System.Windows.Forms.Label();
            this.CY_swatch = new telraLor.PatchControl();
            this.CM_label = new System.Windows.Forms.Label();
            this.CM_swatch = new telraLor.PatchControl();
            this.CY_label = new System.Windows.Forms.Label();
            this.procLabel8 = new System.Windows.Forms.Label();
            this.dotSwatch8_3 = new telraLor.PatchControl();
            this.solidSwatch8 = new telraLor.PatchControl();
            this.dotSwatch8 = new telraLor.PatchControl();
            this.dotSwatch8_4 = new telraLor.PatchControl();
            this.dotSwatch8_2 = new telraLor.PatchControl();
            this.procLabel7 = new System.Windows.Forms.Label();
            this.dotSwatch7_3 = new telraLor.PatchControl();
            this.solidSwatch7 = new telraLor.PatchControl();
            this.dotSwatch7 = new telraLor.PatchControl();
            this.dotSwatch7_4 = new telraLor.PatchControl();
            this.dotSwatch7_2 = new telraLor.PatchControl();
            this.procLabel6 = new System.Windows.Forms.Label();
            this.dotSwatch6_3 = new telraLor.PatchControl();
            this.solidSwatch6 = new telraLor.PatchControl();
            this.dotSwatch6 = new telraLor.PatchControl();
            this.dotSwatch6_4 = new telraLor.PatchControl();
            this.dotSwatch6_2 = new telraLor.PatchControl();
            this.procLabel5 = new System.Windows.Forms.Label();
            this.dotSwatch5_3 = new telraLor.PatchControl();
            this.solidSwatch5 = new telraLor.PatchControl();
            this.dotSwatch5 = new telraLor.PatchControl();
            this.dotSwatch5_4 = new telraLor.PatchControl();
            this.dotSwatch5_2 = new telraLor.PatchControl();
            this.procLabel4 = new System.Windows.Forms.Label();
            this.dotSwatch4_3 = new telraLor.PatchControl();
            this.solidSwatch4 = new telraLor.PatchControl();
            this.dotSwatch4 = new telraLor.PatchControl();
            this.dotSwatch4_4 = new telraLor.PatchControl();
            this.dotSwatch4_2 = new telraLor.PatchControl();
            this.procLabel3 = new System.Windows.Forms.Label();
            this.dotSwatch3_3 = new telraLor.PatchControl();
            this.solidSwatch3 = new telraLor.PatchControl();
            this.dotSwatch3 = new telraLor.PatchControl();
            this.dotSwatch3_4 = new telraLor.PatchControl();
            this.dotSwatch3_2 = new telraLor.PatchControl();
            this.procLabel2 = new System.Windows.Forms.Label();
            this.dotSwatch2_3 = new telraLor.PatchControl();
            this.solidSwatch2 = new telraLor.PatchControl();
            this.dotSwatch2 = new telraLor.PatchControl();
            this.dotSwatch2_4 = new telraLor.PatchControl();
            this.dotSwatch2_2 = new telraLor.PatchControl();
            this.solidLabel = new System.Windows.Forms.Label();
            this.procLabel1 = new System.Windows.Forms.Label();
            this.dotSwatch1_3 = new telraLor.PatchControl();
            this.tintLabel4 = new System.Windows.Forms.Label();
            this.tintLabel3 = new System.Windows.Forms.Label();
            this.solidSwatch1 = new telraLor.PatchControl();
            this.dotSwatch1 = new telraLor.PatchControl();
            this.tintLabel1 = new System.Windows.Forms.Label();
            this.dotSwatch1_4 = new telraLor.PatchControl();
            this.tintLabel2 = new System.Windows.Forms.Label();
            this.dotSwatch1_2 = new telraLor.PatchControl();
            this.spotBox = new System.Windows.Forms.GroupBox();
            this.spotLabel8 = new System.Windows.Forms.Label();
            this.spotDot_swatch8_3 = new telraLor.PatchControl();
            this.spotSolid_swatch8 = new telraLor.PatchControl();
            this.spotDot_swatch8 = new telraLor.PatchControl();
            this.spotDot_swatch8_4 = new telraLor.PatchControl();
            this.spotDot_swatch8_2 = new telraLor.PatchControl();
            this.spotLabel7 = new System.Windows.Forms.Label();
            this.spotDot_swatch7_3 = new telraLor.PatchControl();
            this.spotSolid_swatch7 = new telraLor.PatchControl();
            this.spotDot_swatch7 = new telraLor.PatchControl();
            this.spotDot_swatch7_4 = new telraLor.PatchControl();
            this.spotDot_swatch7_2 = new telraLor.PatchControl();
            this.spotLabel6 = new System.Windows.Forms.Label();
            this.spotDot_swatch6_3 = new telraLor.PatchControl();
            this.spotSolid_swatch6 = new telraLor.PatchControl();
            this.spotDot_swatch6 = new telraLor.PatchControl();
            this.spotDot_swatch6_4 = new telraLor.PatchControl();
            this.spotDot_swatch6_2 = new telraLor.PatchControl();
            this.spotLabel5 = new System.Windows.Forms.Label();
            this.spotDot_swatch5_3 = new telraLor.PatchControl();
            this.spotSolid_swatch5 = new telraLor.PatchControl();
            this.spotDot_swatch5 = new telraLor.PatchControl();
            this.spotDot_swatch5_4 = new telraLor.PatchControl();
            this.spotDot_swatch5_2 = new telraLor.PatchControl();
            this.spotLabel4 = new System.Windows.Forms.Label();
            this.spotDot_swatch4_3 = new telraLor.PatchControl();
            this.spotSolid_swatch4 = new telraLor.PatchControl();
            this.spotDot_swatch4 = new telraLor.PatchControl();
            this.spotDot_swatch4_4 = new telraLor.PatchControl();
            this.spotDot_swatch4_2 = new telraLor.PatchControl();
            this.spotLabel3 = new System.Windows.Forms.Label();
            this.spotDot_swatch3_3 = new telraLor.PatchControl();
            this.spotSolid_swatch3 = new telraLor.PatchControl();
            this.spotDot_swatch3 = new telraLor.PatchControl();
            this.spotDot_swatch3_4 = new telraLor.PatchControl();
            this.spotDot_swatch3_2 = new telraLor.PatchControl();
            this.spotLabel2 = new System.Windows.Forms.Label();
            this.spotDot_swatch2_3 = new telraLor.PatchControl();
            this.spotSolid_swatch2 = new telraLor.PatchControl();
            this.spotDot_swatch2 = new telraLor.PatchControl();
            this.spotDot_swatch2_4 = new telraLor.PatchControl();
            this.spotDot_swatch2_2 = new telraLor.PatchControl();
            this.spotSolidLabel = new System.Windows.Forms.Label();
            this.spotLabel1 = new System.Windows.Forms.Label();
            this.spotDot_swatch1_3 = new telraLor.PatchControl();
            this.spotTintLabel4 = new System.Windows.Forms.Label();
            this.spotTintLabel3 = new System.Windows.Forms.Label();
            this.spotSolid_swatch1 = new telraLor.PatchControl();
            this.spotDot_swatch1 = new telraLor.PatchControl();
            this.spotTintLabel1 = new System.Windows.Forms.Label();
            this.spotDot_swatch1_4 = new telraLor.PatchControl();
            this.spotTintLabel2 = new System.Windows.Forms.Label();
            this.spotDot_swatch1_2 = new telraLor.PatchControl();
            this.saveButton = new System.Windows.Forms.Button();
            this.repeatDownButton = new System.Windows.Forms.Button();
            this.repeatAcrossButton = new System.Windows.Forms.Button();
            this.reverseButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.otherBox = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.spacerUnits = new System.Windows.Forms.Label();
            this.Spacer_swatch = new telraLor.PatchControl();
            this.spacerDial = new System.Windows.Forms.NumericUpDown();
            this.Spacer_label = new System.Windows.Forms.Label();
            this.QR_swatch = new telraLor.PatchControl();
            this.QR_label = new System.Windows.Forms.Label();
            this.No_swatch = new telraLor.PatchControl();
            this.PAP_swatch = new telraLor.PatchControl();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.clearAllButton = new System.Windows.Forms.Button();
            this.patchPanel = new telraLor.PatchPanel();
            this.printDirection = new System.Windows.Forms.Label();
            this.greenDotMessage = new System.Windows.Forms.Label();
            this.metricsGroupBox = new System.Windows.Forms.GroupBox();
            this.metricsPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.substrateRow = new telraLor.BorderPanel();
            this.substrateLockImage = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.substrateDECheckBox = new System.Windows.Forms.CheckBox();
            this.solidsRow = new telraLor.BorderPanel();
            this.solidSpotsLabel = new System.Windows.Forms.Label();
            this.spotSolidsDECheckBox = new System.Windows.Forms.CheckBox();
            this.spotSolidsDDCheckBox = new System.Windows.Forms.CheckBox();
            this.solidsLockImage = new System.Windows.Forms.Label();
            this.solidsProcessLabel = new System.Windows.Forms.Label();
            this.processSolidsDECheckBox = new System.Windows.Forms.CheckBox();
            this.processSolidsDDCheckBox = new System.Windows.Forms.CheckBox();
            this.overprintsRow = new telraLor.BorderPanel();
            this.overprintsLockImage = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.overprintsDECheckBox = new System.Windows.Forms.CheckBox();
            this.overprintsTrapCheckBox = new System.Windows.Forms.CheckBox();
            this.tintsRow = new telraLor.BorderPanel();
            this.tintsLockImage = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tintsTVICheckBox = new System.Windows.Forms.CheckBox();
            this.tintsMTSCheckBox = new System.Windows.Forms.CheckBox();
            this.grayBalanceRow = new telraLor.BorderPanel();
            this.grayBalanceLockImage = new System.Windows.Forms.Label();
            this.grayBalanceDECheckBox = new System.Windows.Forms.CheckBox();
            this.g7LCHCheckBox = new System.Windows.Forms.CheckBox();
            this.grayComboBox = new System.Windows.Forms.ComboBox();
            this.g7LockImage = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.borderPanel1 = new telraLor.BorderPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.borderPanel2 = new telraLor.BorderPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.borderPanel3 = new telraLor.BorderPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.borderPanel4 = new telraLor.BorderPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.borderPanel5 = new telraLor.BorderPanel();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.layoutBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRowsDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.patchesPerRowDial)).BeginInit();
            this.patchSizePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.patchHeightDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.patchWidthDial)).BeginInit();
            this.processBox.SuspendLayout();
            this.spotBox.SuspendLayout();
            this.otherBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spacerDial)).BeginInit();
            this.metricsGroupBox.SuspendLayout();
            this.metricsPanel.SuspendLayout();
            this.substrateRow.SuspendLayout();
            this.solidsRow.SuspendLayout();
            this.overprintsRow.SuspendLayout();
            this.tintsRow.SuspendLayout();
            this.grayBalanceRow.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutBox
            // 
            resources.ApplyResources(this.layoutBox, "layoutBox");
            this.layoutBox.Controls.Add(this.minPatchSizeLabel);
            this.layoutBox.Controls.Add(this.numRowsLabel);
            this.layoutBox.Controls.Add(this.numRowsDial);
            this.layoutBox.Controls.Add(this.patchesPerRowDial);
            this.layoutBox.Controls.Add(this.patchesPerRowLabel);
            this.layoutBox.Controls.Add(this.patchSizePanel);
            this.layoutBox.Name = "layoutBox";
            this.layoutBox.TabStop = false;
            this.toolTip1.SetToolTip(this.layoutBox, resources.GetString("layoutBox.ToolTip"));
            // 
            // minPatchSizeLabel
            // 
            resources.ApplyResources(this.minPatchSizeLabel, "minPatchSizeLabel");
            this.minPatchSizeLabel.ForeColor = System.Drawing.Color.Black;
            this.minPatchSizeLabel.Name = "minPatchSizeLabel";
            this.toolTip1.SetToolTip(this.minPatchSizeLabel, resources.GetString("minPatchSizeLabel.ToolTip"));
            // 
            // numRowsLabel
            // 
            resources.ApplyResources(this.numRowsLabel, "numRowsLabel");
            this.numRowsLabel.ForeColor = System.Drawing.Color.Black;
            this.numRowsLabel.Name = "numRowsLabel";
            this.toolTip1.SetToolTip(this.numRowsLabel, resources.GetString("numRowsLabel.ToolTip"));
            // 
            // numRowsDial
            // 
            resources.ApplyResources(this.numRowsDial, "numRowsDial");
            this.numRowsDial.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numRowsDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRowsDial.Name = "numRowsDial";
            this.toolTip1.SetToolTip(this.numRowsDial, resources.GetString("numRowsDial.ToolTip"));
            this.numRowsDial.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // patchesPerRowDial
            // 
            resources.ApplyResources(this.patchesPerRowDial, "patchesPerRowDial");
            this.patchesPerRowDial.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.patchesPerRowDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.patchesPerRowDial.Name = "patchesPerRowDial";
            this.toolTip1.SetToolTip(this.patchesPerRowDial, resources.GetString("patchesPerRowDial.ToolTip"));
            this.patchesPerRowDial.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // patchesPerRowLabel
            // 
            resources.ApplyResources(this.patchesPerRowLabel, "patchesPerRowLabel");
            this.patchesPerRowLabel.ForeColor = System.Drawing.Color.Black;
            this.patchesPerRowLabel.Name = "patchesPerRowLabel";
            this.toolTip1.SetToolTip(this.patchesPerRowLabel, resources.GetString("patchesPerRowLabel.ToolTip"));
            // 
            // patchSizePanel
            // 
            resources.ApplyResources(this.patchSizePanel, "patchSizePanel");
            this.patchSizePanel.Controls.Add(this.patchSizeLabel);
            this.patchSizePanel.Controls.Add(this.patchHeightUnits);
            this.patchSizePanel.Controls.Add(this.patchWidthUnits);
            this.patchSizePanel.Controls.Add(this.patchHeightDial);
            this.patchSizePanel.Controls.Add(this.patchWidthDial);
            this.patchSizePanel.Controls.Add(this.printDirectionIcon);
            this.patchSizePanel.Controls.Add(this.patchSizeIcon);
            this.patchSizePanel.Name = "patchSizePanel";
            this.toolTip1.SetToolTip(this.patchSizePanel, resources.GetString("patchSizePanel.ToolTip"));
            // 
            // patchSizeLabel
            // 
            resources.ApplyResources(this.patchSizeLabel, "patchSizeLabel");
            this.patchSizeLabel.ForeColor = System.Drawing.Color.Black;
            this.patchSizeLabel.Name = "patchSizeLabel";
            this.toolTip1.SetToolTip(this.patchSizeLabel, resources.GetString("patchSizeLabel.ToolTip"));
            // 
            // patchHeightUnits
            // 
            resources.ApplyResources(this.patchHeightUnits, "patchHeightUnits");
            this.patchHeightUnits.ForeColor = System.Drawing.Color.Black;
            this.patchHeightUnits.Name = "patchHeightUnits";
            this.toolTip1.SetToolTip(this.patchHeightUnits, resources.GetString("patchHeightUnits.ToolTip"));
            // 
            // patchWidthUnits
            // 
            resources.ApplyResources(this.patchWidthUnits, "patchWidthUnits");
            this.patchWidthUnits.ForeColor = System.Drawing.Color.Black;
            this.patchWidthUnits.Name = "patchWidthUnits";
            this.toolTip1.SetToolTip(this.patchWidthUnits, resources.GetString("patchWidthUnits.ToolTip"));
            // 
            // patchHeightDial
            // 
            resources.ApplyResources(this.patchHeightDial, "patchHeightDial");
            this.patchHeightDial.DecimalPlaces = 3;
            this.patchHeightDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.patchHeightDial.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.patchHeightDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.patchHeightDial.Name = "patchHeightDial";
            this.toolTip1.SetToolTip(this.patchHeightDial, resources.GetString("patchHeightDial.ToolTip"));
            this.patchHeightDial.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // patchWidthDial
            // 
            resources.ApplyResources(this.patchWidthDial, "patchWidthDial");
            this.patchWidthDial.DecimalPlaces = 3;
            this.patchWidthDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.patchWidthDial.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.patchWidthDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.patchWidthDial.Name = "patchWidthDial";
            this.toolTip1.SetToolTip(this.patchWidthDial, resources.GetString("patchWidthDial.ToolTip"));
            this.patchWidthDial.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // printDirectionIcon
            // 
            resources.ApplyResources(this.printDirectionIcon, "printDirectionIcon");
            this.printDirectionIcon.BackColor = System.Drawing.Color.Transparent;
            this.printDirectionIcon.BackgroundImage = global::telraLor.Properties.Resources.print_direction_horiz;
            this.printDirectionIcon.ForeColor = System.Drawing.Color.Silver;
            this.printDirectionIcon.Name = "printDirectionIcon";
            this.toolTip1.SetToolTip(this.printDirectionIcon, resources.GetString("printDirectionIcon.ToolTip"));
            // 
            // patchSizeIcon
            // 
            resources.ApplyResources(this.patchSizeIcon, "patchSizeIcon");
            this.patchSizeIcon.BackColor = System.Drawing.Color.Gainsboro;
            this.patchSizeIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.patchSizeIcon.ForeColor = System.Drawing.Color.Silver;
            this.patchSizeIcon.Name = "patchSizeIcon";
            this.toolTip1.SetToolTip(this.patchSizeIcon, resources.GetString("patchSizeIcon.ToolTip"));
            // 
            // processBox
            // 
            resources.ApplyResources(this.processBox, "processBox");
            this.processBox.Controls.Add(this.SC_label);
            this.processBox.Controls.Add(this.SC_swatch);
            this.processBox.Controls.Add(this.HR_label);
            this.processBox.Controls.Add(this.HR_swatch);
            this.processBox.Controls.Add(this.HC_label);
            this.processBox.Controls.Add(this.HC_swatch);
            this.processBox.Controls.Add(this.CMY_label);
            this.processBox.Controls.Add(this.MY_swatch);
            this.processBox.Controls.Add(this.CMY_swatch);
            this.processBox.Controls.Add(this.MY_label);
            this.processBox.Controls.Add(this.CY_swatch);
            this.processBox.Controls.Add(this.CM_label);
            this.processBox.Controls.Add(this.CM_swatch);
            this.processBox.Controls.Add(this.CY_label);
            this.processBox.Controls.Add(this.procLabel8);
            this.processBox.Controls.Add(this.dotSwatch8_3);
            this.processBox.Controls.Add(this.solidSwatch8);
            this.processBox.Controls.Add(this.dotSwatch8);
            this.processBox.Controls.Add(this.dotSwatch8_4);
            this.processBox.Controls.Add(this.dotSwatch8_2);
            this.processBox.Controls.Add(this.procLabel7);
            this.processBox.Controls.Add(this.dotSwatch7_3);
            this.processBox.Controls.Add(this.solidSwatch7);
            this.processBox.Controls.Add(this.dotSwatch7);
            this.processBox.Controls.Add(this.dotSwatch7_4);
            this.processBox.Controls.Add(this.dotSwatch7_2);
            this.processBox.Controls.Add(this.procLabel6);
            this.processBox.Controls.Add(this.dotSwatch6_3);
            this.processBox.Controls.Add(this.solidSwatch6);
            this.processBox.Controls.Add(this.dotSwatch6);
            this.processBox.Controls.Add(this.dotSwatch6_4);
            this.processBox.Controls.Add(this.dotSwatch6_2);
            this.processBox.Controls.Add(this.procLabel5);
            this.processBox.Controls.Add(this.dotSwatch5_3);
            this.processBox.Controls.Add(this.solidSwatch5);
            this.processBox.Controls.Add(this.dotSwatch5);
            this.processBox.Controls.Add(this.dotSwatch5_4);
            this.processBox.Controls.Add(this.dotSwatch5_2);
            this.processBox.Controls.Add(this.procLabel4);
            this.processBox.Controls.Add(this.dotSwatch4_3);
            this.processBox.Controls.Add(this.solidSwatch4);
            this.processBox.Controls.Add(this.dotSwatch4);
            this.processBox.Controls.Add(this.dotSwatch4_4);
            this.processBox.Controls.Add(this.dotSwatch4_2);
            this.processBox.Controls.Add(this.procLabel3);
            this.processBox.Controls.Add(this.dotSwatch3_3);
            this.processBox.Controls.Add(this.solidSwatch3);
            this.processBox.Controls.Add(this.dotSwatch3);
            this.processBox.Controls.Add(this.dotSwatch3_4);
            this.processBox.Controls.Add(this.dotSwatch3_2);
            this.processBox.Controls.Add(this.procLabel2);
            this.processBox.Controls.Add(this.dotSwatch2_3);
            this.processBox.Controls.Add(this.solidSwatch2);
            this.processBox.Controls.Add(this.dotSwatch2);
            this.processBox.Controls.Add(this.dotSwatch2_4);
            this.processBox.Controls.Add(this.dotSwatch2_2);
            this.processBox.Controls.Add(this.solidLabel);
            this.processBox.Controls.Add(this.procLabel1);
            this.processBox.Controls.Add(this.dotSwatch1_3);
            this.processBox.Controls.Add(this.tintLabel4);
            this.processBox.Controls.Add(this.tintLabel3);
            this.processBox.Controls.Add(this.solidSwatch1);
            this.processBox.Controls.Add(this.dotSwatch1);
            this.processBox.Controls.Add(this.tintLabel1);
            this.processBox.Controls.Add(this.dotSwatch1_4);
            this.processBox.Controls.Add(this.tintLabel2);
            this.processBox.Controls.Add(this.dotSwatch1_2);
            this.processBox.Name = "processBox";
            this.processBox.TabStop = false;
            this.toolTip1.SetToolTip(this.processBox, resources.GetString("processBox.ToolTip"));
            // 
            // SC_label
            // 
            resources.ApplyResources(this.SC_label, "SC_label");
            this.SC_label.ForeColor = System.Drawing.Color.Black;
            this.SC_label.Name = "SC_label";
            this.toolTip1.SetToolTip(this.SC_label, resources.GetString("SC_label.ToolTip"));
            // 
            // SC_swatch
            // 
            resources.ApplyResources(this.SC_swatch, "SC_swatch");
            this.SC_swatch.BackColor = System.Drawing.Color.Transparent;
            this.SC_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SC_swatch.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.SC_swatch.IsReported = false;
            this.SC_swatch.Name = "SC_swatch";
            this.SC_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.SC_swatch.Patch = null;
            this.SC_swatch.Pressable = true;
            this.SC_swatch.Pressed = false;
            this.SC_swatch.Selected = false;
            this.SC_swatch.Static = false;
            this.toolTip1.SetToolTip(this.SC_swatch, resources.GetString("SC_swatch.ToolTip"));
            // 
            // HR_label
            // 
            resources.ApplyResources(this.HR_label, "HR_label");
            this.HR_label.ForeColor = System.Drawing.Color.Black;
            this.HR_label.Name = "HR_label";
            this.toolTip1.SetToolTip(this.HR_label, resources.GetString("HR_label.ToolTip"));
            // 
            // HR_swatch
            // 
            resources.ApplyResources(this.HR_swatch, "HR_swatch");
            this.HR_swatch.BackColor = System.Drawing.Color.Transparent;
            this.HR_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HR_swatch.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.HR_swatch.IsReported = false;
            this.HR_swatch.Name = "HR_swatch";
            this.HR_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.HR_swatch.Patch = null;
            this.HR_swatch.Pressable = true;
            this.HR_swatch.Pressed = false;
            this.HR_swatch.Selected = false;
            this.HR_swatch.Static = false;
            this.toolTip1.SetToolTip(this.HR_swatch, resources.GetString("HR_swatch.ToolTip"));
            // 
            // HC_label
            // 
            resources.ApplyResources(this.HC_label, "HC_label");
            this.HC_label.ForeColor = System.Drawing.Color.Black;
            this.HC_label.Name = "HC_label";
            this.toolTip1.SetToolTip(this.HC_label, resources.GetString("HC_label.ToolTip"));
            // 
            // HC_swatch
            // 
            resources.ApplyResources(this.HC_swatch, "HC_swatch");
            this.HC_swatch.BackColor = System.Drawing.Color.Transparent;
            this.HC_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HC_swatch.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.HC_swatch.IsReported = false;
            this.HC_swatch.Name = "HC_swatch";
            this.HC_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.HC_swatch.Patch = null;
            this.HC_swatch.Pressable = true;
            this.HC_swatch.Pressed = false;
            this.HC_swatch.Selected = false;
            this.HC_swatch.Static = false;
            this.toolTip1.SetToolTip(this.HC_swatch, resources.GetString("HC_swatch.ToolTip"));
            // 
            // CMY_label
            // 
            resources.ApplyResources(this.CMY_label, "CMY_label");
            this.CMY_label.ForeColor = System.Drawing.Color.Black;
            this.CMY_label.Name = "CMY_label";
            this.toolTip1.SetToolTip(this.CMY_label, resources.GetString("CMY_label.ToolTip"));
            // 
            // MY_swatch
            // 
            resources.ApplyResources(this.MY_swatch, "MY_swatch");
            this.MY_swatch.BackColor = System.Drawing.Color.Transparent;
            this.MY_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MY_swatch.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.MY_swatch.IsReported = false;
            this.MY_swatch.Name = "MY_swatch";
            this.MY_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.MY_swatch.Patch = null;
            this.MY_swatch.Pressable = true;
            this.MY_swatch.Pressed = false;
            this.MY_swatch.Selected = false;
            this.MY_swatch.Static = false;
            this.toolTip1.SetToolTip(this.MY_swatch, resources.GetString("MY_swatch.ToolTip"));
            // 
            // CMY_swatch
            // 
            resources.ApplyResources(this.CMY_swatch, "CMY_swatch");
            this.CMY_swatch.BackColor = System.Drawing.Color.Transparent;
            this.CMY_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CMY_swatch.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.CMY_swatch.IsReported = false;
            this.CMY_swatch.Name = "CMY_swatch";
            this.CMY_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.CMY_swatch.Patch = null;
            this.CMY_swatch.Pressable = true;
            this.CMY_swatch.Pressed = false;
            this.CMY_swatch.Selected = false;
            this.CMY_swatch.Static = false;
            this.toolTip1.SetToolTip(this.CMY_swatch, resources.GetString("CMY_swatch.ToolTip"));
            // 
            // MY_label
            // 
            resources.ApplyResources(this.MY_label, "MY_label");
            this.MY_label.ForeColor = System.Drawing.Color.Black;
            this.MY_label.Name = "MY_label";
            this.toolTip1.SetToolTip(this.MY_label, resources.GetString("MY_label.ToolTip"));
            // 
            // CY_swatch
            // 
            resources.ApplyResources(this.CY_swatch, "CY_swatch");
            this.CY_swatch.BackColor = System.Drawing.Color.Transparent;
            this.CY_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CY_swatch.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.CY_swatch.IsReported = false;
            this.CY_swatch.Name = "CY_swatch";
            this.CY_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.CY_swatch.Patch = null;
            this.CY_swatch.Pressable = true;
            this.CY_swatch.Pressed = false;
            this.CY_swatch.Selected = false;
            this.CY_swatch.Static = false;
            this.toolTip1.SetToolTip(this.CY_swatch, resources.GetString("CY_swatch.ToolTip"));
            // 
            // CM_label
            // 
            resources.ApplyResources(this.CM_label, "CM_label");
            this.CM_label.ForeColor = System.Drawing.Color.Black;
            this.CM_label.Name = "CM_label";
            this.toolTip1.SetToolTip(this.CM_label, resources.GetString("CM_label.ToolTip"));
            // 
            // CM_swatch
            // 
            resources.ApplyResources(this.CM_swatch, "CM_swatch");
            this.CM_swatch.BackColor = System.Drawing.Color.Transparent;
            this.CM_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CM_swatch.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.CM_swatch.IsReported = false;
            this.CM_swatch.Name = "CM_swatch";
            this.CM_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.CM_swatch.Patch = null;
            this.CM_swatch.Pressable = true;
            this.CM_swatch.Pressed = false;
            this.CM_swatch.Selected = false;
            this.CM_swatch.Static = false;
            this.toolTip1.SetToolTip(this.CM_swatch, resources.GetString("CM_swatch.ToolTip"));
            // 
            // CY_label
            // 
            resources.ApplyResources(this.CY_label, "CY_label");
            this.CY_label.ForeColor = System.Drawing.Color.Black;
            this.CY_label.Name = "CY_label";
            this.toolTip1.SetToolTip(this.CY_label, resources.GetString("CY_label.ToolTip"));
            // 
            // procLabel8
            // 
            resources.ApplyResources(this.procLabel8, "procLabel8");
            this.procLabel8.ForeColor = System.Drawing.Color.Black;
            this.procLabel8.Name = "procLabel8";
            this.toolTip1.SetToolTip(this.procLabel8, resources.GetString("procLabel8.ToolTip"));
            // 
            // dotSwatch8_3
            // 
            resources.ApplyResources(this.dotSwatch8_3, "dotSwatch8_3");
            this.dotSwatch8_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch8_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch8_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch8_3.IsReported = false;
            this.dotSwatch8_3.Name = "dotSwatch8_3";
            this.dotSwatch8_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch8_3.Patch = null;
            this.dotSwatch8_3.Pressable = true;
            this.dotSwatch8_3.Pressed = false;
            this.dotSwatch8_3.Selected = false;
            this.dotSwatch8_3.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch8_3, resources.GetString("dotSwatch8_3.ToolTip"));
            // 
            // solidSwatch8
            // 
            resources.ApplyResources(this.solidSwatch8, "solidSwatch8");
            this.solidSwatch8.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch8.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.solidSwatch8.IsReported = false;
            this.solidSwatch8.Name = "solidSwatch8";
            this.solidSwatch8.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch8.Patch = null;
            this.solidSwatch8.Pressable = true;
            this.solidSwatch8.Pressed = false;
            this.solidSwatch8.Selected = false;
            this.solidSwatch8.Static = false;
            this.toolTip1.SetToolTip(this.solidSwatch8, resources.GetString("solidSwatch8.ToolTip"));
            // 
            // dotSwatch8
            // 
            resources.ApplyResources(this.dotSwatch8, "dotSwatch8");
            this.dotSwatch8.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch8.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch8.IsReported = false;
            this.dotSwatch8.Name = "dotSwatch8";
            this.dotSwatch8.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch8.Patch = null;
            this.dotSwatch8.Pressable = true;
            this.dotSwatch8.Pressed = false;
            this.dotSwatch8.Selected = false;
            this.dotSwatch8.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch8, resources.GetString("dotSwatch8.ToolTip"));
            // 
            // dotSwatch8_4
            // 
            resources.ApplyResources(this.dotSwatch8_4, "dotSwatch8_4");
            this.dotSwatch8_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch8_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch8_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch8_4.IsReported = false;
            this.dotSwatch8_4.Name = "dotSwatch8_4";
            this.dotSwatch8_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch8_4.Patch = null;
            this.dotSwatch8_4.Pressable = true;
            this.dotSwatch8_4.Pressed = false;
            this.dotSwatch8_4.Selected = false;
            this.dotSwatch8_4.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch8_4, resources.GetString("dotSwatch8_4.ToolTip"));
            // 
            // dotSwatch8_2
            // 
            resources.ApplyResources(this.dotSwatch8_2, "dotSwatch8_2");
            this.dotSwatch8_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch8_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch8_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch8_2.IsReported = false;
            this.dotSwatch8_2.Name = "dotSwatch8_2";
            this.dotSwatch8_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch8_2.Patch = null;
            this.dotSwatch8_2.Pressable = true;
            this.dotSwatch8_2.Pressed = false;
            this.dotSwatch8_2.Selected = false;
            this.dotSwatch8_2.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch8_2, resources.GetString("dotSwatch8_2.ToolTip"));
            // 
            // procLabel7
            // 
            resources.ApplyResources(this.procLabel7, "procLabel7");
            this.procLabel7.ForeColor = System.Drawing.Color.Black;
            this.procLabel7.Name = "procLabel7";
            this.toolTip1.SetToolTip(this.procLabel7, resources.GetString("procLabel7.ToolTip"));
            // 
            // dotSwatch7_3
            // 
            resources.ApplyResources(this.dotSwatch7_3, "dotSwatch7_3");
            this.dotSwatch7_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch7_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch7_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch7_3.IsReported = false;
            this.dotSwatch7_3.Name = "dotSwatch7_3";
            this.dotSwatch7_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch7_3.Patch = null;
            this.dotSwatch7_3.Pressable = true;
            this.dotSwatch7_3.Pressed = false;
            this.dotSwatch7_3.Selected = false;
            this.dotSwatch7_3.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch7_3, resources.GetString("dotSwatch7_3.ToolTip"));
            // 
            // solidSwatch7
            // 
            resources.ApplyResources(this.solidSwatch7, "solidSwatch7");
            this.solidSwatch7.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch7.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.solidSwatch7.IsReported = false;
            this.solidSwatch7.Name = "solidSwatch7";
            this.solidSwatch7.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch7.Patch = null;
            this.solidSwatch7.Pressable = true;
            this.solidSwatch7.Pressed = false;
            this.solidSwatch7.Selected = false;
            this.solidSwatch7.Static = false;
            this.toolTip1.SetToolTip(this.solidSwatch7, resources.GetString("solidSwatch7.ToolTip"));
            // 
            // dotSwatch7
            // 
            resources.ApplyResources(this.dotSwatch7, "dotSwatch7");
            this.dotSwatch7.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch7.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch7.IsReported = false;
            this.dotSwatch7.Name = "dotSwatch7";
            this.dotSwatch7.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch7.Patch = null;
            this.dotSwatch7.Pressable = true;
            this.dotSwatch7.Pressed = false;
            this.dotSwatch7.Selected = false;
            this.dotSwatch7.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch7, resources.GetString("dotSwatch7.ToolTip"));
            // 
            // dotSwatch7_4
            // 
            resources.ApplyResources(this.dotSwatch7_4, "dotSwatch7_4");
            this.dotSwatch7_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch7_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch7_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch7_4.IsReported = false;
            this.dotSwatch7_4.Name = "dotSwatch7_4";
            this.dotSwatch7_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch7_4.Patch = null;
            this.dotSwatch7_4.Pressable = true;
            this.dotSwatch7_4.Pressed = false;
            this.dotSwatch7_4.Selected = false;
            this.dotSwatch7_4.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch7_4, resources.GetString("dotSwatch7_4.ToolTip"));
            // 
            // dotSwatch7_2
            // 
            resources.ApplyResources(this.dotSwatch7_2, "dotSwatch7_2");
            this.dotSwatch7_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch7_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch7_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch7_2.IsReported = false;
            this.dotSwatch7_2.Name = "dotSwatch7_2";
            this.dotSwatch7_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch7_2.Patch = null;
            this.dotSwatch7_2.Pressable = true;
            this.dotSwatch7_2.Pressed = false;
            this.dotSwatch7_2.Selected = false;
            this.dotSwatch7_2.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch7_2, resources.GetString("dotSwatch7_2.ToolTip"));
            // 
            // procLabel6
            // 
            resources.ApplyResources(this.procLabel6, "procLabel6");
            this.procLabel6.ForeColor = System.Drawing.Color.Black;
            this.procLabel6.Name = "procLabel6";
            this.toolTip1.SetToolTip(this.procLabel6, resources.GetString("procLabel6.ToolTip"));
            // 
            // dotSwatch6_3
            // 
            resources.ApplyResources(this.dotSwatch6_3, "dotSwatch6_3");
            this.dotSwatch6_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch6_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch6_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch6_3.IsReported = false;
            this.dotSwatch6_3.Name = "dotSwatch6_3";
            this.dotSwatch6_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch6_3.Patch = null;
            this.dotSwatch6_3.Pressable = true;
            this.dotSwatch6_3.Pressed = false;
            this.dotSwatch6_3.Selected = false;
            this.dotSwatch6_3.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch6_3, resources.GetString("dotSwatch6_3.ToolTip"));
            // 
            // solidSwatch6
            // 
            resources.ApplyResources(this.solidSwatch6, "solidSwatch6");
            this.solidSwatch6.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch6.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.solidSwatch6.IsReported = false;
            this.solidSwatch6.Name = "solidSwatch6";
            this.solidSwatch6.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch6.Patch = null;
            this.solidSwatch6.Pressable = true;
            this.solidSwatch6.Pressed = false;
            this.solidSwatch6.Selected = false;
            this.solidSwatch6.Static = false;
            this.toolTip1.SetToolTip(this.solidSwatch6, resources.GetString("solidSwatch6.ToolTip"));
            // 
            // dotSwatch6
            // 
            resources.ApplyResources(this.dotSwatch6, "dotSwatch6");
            this.dotSwatch6.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch6.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch6.IsReported = false;
            this.dotSwatch6.Name = "dotSwatch6";
            this.dotSwatch6.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch6.Patch = null;
            this.dotSwatch6.Pressable = true;
            this.dotSwatch6.Pressed = false;
            this.dotSwatch6.Selected = false;
            this.dotSwatch6.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch6, resources.GetString("dotSwatch6.ToolTip"));
            // 
            // dotSwatch6_4
            // 
            resources.ApplyResources(this.dotSwatch6_4, "dotSwatch6_4");
            this.dotSwatch6_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch6_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch6_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch6_4.IsReported = false;
            this.dotSwatch6_4.Name = "dotSwatch6_4";
            this.dotSwatch6_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch6_4.Patch = null;
            this.dotSwatch6_4.Pressable = true;
            this.dotSwatch6_4.Pressed = false;
            this.dotSwatch6_4.Selected = false;
            this.dotSwatch6_4.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch6_4, resources.GetString("dotSwatch6_4.ToolTip"));
            // 
            // dotSwatch6_2
            // 
            resources.ApplyResources(this.dotSwatch6_2, "dotSwatch6_2");
            this.dotSwatch6_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch6_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch6_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch6_2.IsReported = false;
            this.dotSwatch6_2.Name = "dotSwatch6_2";
            this.dotSwatch6_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch6_2.Patch = null;
            this.dotSwatch6_2.Pressable = true;
            this.dotSwatch6_2.Pressed = false;
            this.dotSwatch6_2.Selected = false;
            this.dotSwatch6_2.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch6_2, resources.GetString("dotSwatch6_2.ToolTip"));
            // 
            // procLabel5
            // 
            resources.ApplyResources(this.procLabel5, "procLabel5");
            this.procLabel5.ForeColor = System.Drawing.Color.Black;
            this.procLabel5.Name = "procLabel5";
            this.toolTip1.SetToolTip(this.procLabel5, resources.GetString("procLabel5.ToolTip"));
            // 
            // dotSwatch5_3
            // 
            resources.ApplyResources(this.dotSwatch5_3, "dotSwatch5_3");
            this.dotSwatch5_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch5_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch5_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch5_3.IsReported = false;
            this.dotSwatch5_3.Name = "dotSwatch5_3";
            this.dotSwatch5_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch5_3.Patch = null;
            this.dotSwatch5_3.Pressable = true;
            this.dotSwatch5_3.Pressed = false;
            this.dotSwatch5_3.Selected = false;
            this.dotSwatch5_3.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch5_3, resources.GetString("dotSwatch5_3.ToolTip"));
            // 
            // solidSwatch5
            // 
            resources.ApplyResources(this.solidSwatch5, "solidSwatch5");
            this.solidSwatch5.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch5.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.solidSwatch5.IsReported = false;
            this.solidSwatch5.Name = "solidSwatch5";
            this.solidSwatch5.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch5.Patch = null;
            this.solidSwatch5.Pressable = true;
            this.solidSwatch5.Pressed = false;
            this.solidSwatch5.Selected = false;
            this.solidSwatch5.Static = false;
            this.toolTip1.SetToolTip(this.solidSwatch5, resources.GetString("solidSwatch5.ToolTip"));
            // 
            // dotSwatch5
            // 
            resources.ApplyResources(this.dotSwatch5, "dotSwatch5");
            this.dotSwatch5.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch5.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch5.IsReported = false;
            this.dotSwatch5.Name = "dotSwatch5";
            this.dotSwatch5.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch5.Patch = null;
            this.dotSwatch5.Pressable = true;
            this.dotSwatch5.Pressed = false;
            this.dotSwatch5.Selected = false;
            this.dotSwatch5.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch5, resources.GetString("dotSwatch5.ToolTip"));
            // 
            // dotSwatch5_4
            // 
            resources.ApplyResources(this.dotSwatch5_4, "dotSwatch5_4");
            this.dotSwatch5_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch5_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch5_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch5_4.IsReported = false;
            this.dotSwatch5_4.Name = "dotSwatch5_4";
            this.dotSwatch5_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch5_4.Patch = null;
            this.dotSwatch5_4.Pressable = true;
            this.dotSwatch5_4.Pressed = false;
            this.dotSwatch5_4.Selected = false;
            this.dotSwatch5_4.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch5_4, resources.GetString("dotSwatch5_4.ToolTip"));
            // 
            // dotSwatch5_2
            // 
            resources.ApplyResources(this.dotSwatch5_2, "dotSwatch5_2");
            this.dotSwatch5_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch5_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch5_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch5_2.IsReported = false;
            this.dotSwatch5_2.Name = "dotSwatch5_2";
            this.dotSwatch5_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch5_2.Patch = null;
            this.dotSwatch5_2.Pressable = true;
            this.dotSwatch5_2.Pressed = false;
            this.dotSwatch5_2.Selected = false;
            this.dotSwatch5_2.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch5_2, resources.GetString("dotSwatch5_2.ToolTip"));
            // 
            // procLabel4
            // 
            resources.ApplyResources(this.procLabel4, "procLabel4");
            this.procLabel4.ForeColor = System.Drawing.Color.Black;
            this.procLabel4.Name = "procLabel4";
            this.toolTip1.SetToolTip(this.procLabel4, resources.GetString("procLabel4.ToolTip"));
            // 
            // dotSwatch4_3
            // 
            resources.ApplyResources(this.dotSwatch4_3, "dotSwatch4_3");
            this.dotSwatch4_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch4_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch4_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch4_3.IsReported = false;
            this.dotSwatch4_3.Name = "dotSwatch4_3";
            this.dotSwatch4_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch4_3.Patch = null;
            this.dotSwatch4_3.Pressable = true;
            this.dotSwatch4_3.Pressed = false;
            this.dotSwatch4_3.Selected = false;
            this.dotSwatch4_3.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch4_3, resources.GetString("dotSwatch4_3.ToolTip"));
            // 
            // solidSwatch4
            // 
            resources.ApplyResources(this.solidSwatch4, "solidSwatch4");
            this.solidSwatch4.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.solidSwatch4.IsReported = false;
            this.solidSwatch4.Name = "solidSwatch4";
            this.solidSwatch4.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch4.Patch = null;
            this.solidSwatch4.Pressable = true;
            this.solidSwatch4.Pressed = false;
            this.solidSwatch4.Selected = false;
            this.solidSwatch4.Static = false;
            this.toolTip1.SetToolTip(this.solidSwatch4, resources.GetString("solidSwatch4.ToolTip"));
            // 
            // dotSwatch4
            // 
            resources.ApplyResources(this.dotSwatch4, "dotSwatch4");
            this.dotSwatch4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch4.IsReported = false;
            this.dotSwatch4.Name = "dotSwatch4";
            this.dotSwatch4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch4.Patch = null;
            this.dotSwatch4.Pressable = true;
            this.dotSwatch4.Pressed = false;
            this.dotSwatch4.Selected = false;
            this.dotSwatch4.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch4, resources.GetString("dotSwatch4.ToolTip"));
            // 
            // dotSwatch4_4
            // 
            resources.ApplyResources(this.dotSwatch4_4, "dotSwatch4_4");
            this.dotSwatch4_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch4_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch4_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch4_4.IsReported = false;
            this.dotSwatch4_4.Name = "dotSwatch4_4";
            this.dotSwatch4_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch4_4.Patch = null;
            this.dotSwatch4_4.Pressable = true;
            this.dotSwatch4_4.Pressed = false;
            this.dotSwatch4_4.Selected = false;
            this.dotSwatch4_4.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch4_4, resources.GetString("dotSwatch4_4.ToolTip"));
            // 
            // dotSwatch4_2
            // 
            resources.ApplyResources(this.dotSwatch4_2, "dotSwatch4_2");
            this.dotSwatch4_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch4_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch4_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch4_2.IsReported = false;
            this.dotSwatch4_2.Name = "dotSwatch4_2";
            this.dotSwatch4_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch4_2.Patch = null;
            this.dotSwatch4_2.Pressable = true;
            this.dotSwatch4_2.Pressed = false;
            this.dotSwatch4_2.Selected = false;
            this.dotSwatch4_2.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch4_2, resources.GetString("dotSwatch4_2.ToolTip"));
            // 
            // procLabel3
            // 
            resources.ApplyResources(this.procLabel3, "procLabel3");
            this.procLabel3.ForeColor = System.Drawing.Color.Black;
            this.procLabel3.Name = "procLabel3";
            this.toolTip1.SetToolTip(this.procLabel3, resources.GetString("procLabel3.ToolTip"));
            // 
            // dotSwatch3_3
            // 
            resources.ApplyResources(this.dotSwatch3_3, "dotSwatch3_3");
            this.dotSwatch3_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch3_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch3_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch3_3.IsReported = false;
            this.dotSwatch3_3.Name = "dotSwatch3_3";
            this.dotSwatch3_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch3_3.Patch = null;
            this.dotSwatch3_3.Pressable = true;
            this.dotSwatch3_3.Pressed = false;
            this.dotSwatch3_3.Selected = false;
            this.dotSwatch3_3.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch3_3, resources.GetString("dotSwatch3_3.ToolTip"));
            // 
            // solidSwatch3
            // 
            resources.ApplyResources(this.solidSwatch3, "solidSwatch3");
            this.solidSwatch3.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.solidSwatch3.IsReported = false;
            this.solidSwatch3.Name = "solidSwatch3";
            this.solidSwatch3.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch3.Patch = null;
            this.solidSwatch3.Pressable = true;
            this.solidSwatch3.Pressed = false;
            this.solidSwatch3.Selected = false;
            this.solidSwatch3.Static = false;
            this.toolTip1.SetToolTip(this.solidSwatch3, resources.GetString("solidSwatch3.ToolTip"));
            // 
            // dotSwatch3
            // 
            resources.ApplyResources(this.dotSwatch3, "dotSwatch3");
            this.dotSwatch3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch3.IsReported = false;
            this.dotSwatch3.Name = "dotSwatch3";
            this.dotSwatch3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch3.Patch = null;
            this.dotSwatch3.Pressable = true;
            this.dotSwatch3.Pressed = false;
            this.dotSwatch3.Selected = false;
            this.dotSwatch3.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch3, resources.GetString("dotSwatch3.ToolTip"));
            // 
            // dotSwatch3_4
            // 
            resources.ApplyResources(this.dotSwatch3_4, "dotSwatch3_4");
            this.dotSwatch3_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch3_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch3_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch3_4.IsReported = false;
            this.dotSwatch3_4.Name = "dotSwatch3_4";
            this.dotSwatch3_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch3_4.Patch = null;
            this.dotSwatch3_4.Pressable = true;
            this.dotSwatch3_4.Pressed = false;
            this.dotSwatch3_4.Selected = false;
            this.dotSwatch3_4.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch3_4, resources.GetString("dotSwatch3_4.ToolTip"));
            // 
            // dotSwatch3_2
            // 
            resources.ApplyResources(this.dotSwatch3_2, "dotSwatch3_2");
            this.dotSwatch3_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch3_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch3_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch3_2.IsReported = false;
            this.dotSwatch3_2.Name = "dotSwatch3_2";
            this.dotSwatch3_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch3_2.Patch = null;
            this.dotSwatch3_2.Pressable = true;
            this.dotSwatch3_2.Pressed = false;
            this.dotSwatch3_2.Selected = false;
            this.dotSwatch3_2.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch3_2, resources.GetString("dotSwatch3_2.ToolTip"));
            // 
            // procLabel2
            // 
            resources.ApplyResources(this.procLabel2, "procLabel2");
            this.procLabel2.ForeColor = System.Drawing.Color.Black;
            this.procLabel2.Name = "procLabel2";
            this.toolTip1.SetToolTip(this.procLabel2, resources.GetString("procLabel2.ToolTip"));
            // 
            // dotSwatch2_3
            // 
            resources.ApplyResources(this.dotSwatch2_3, "dotSwatch2_3");
            this.dotSwatch2_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch2_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch2_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch2_3.IsReported = false;
            this.dotSwatch2_3.Name = "dotSwatch2_3";
            this.dotSwatch2_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch2_3.Patch = null;
            this.dotSwatch2_3.Pressable = true;
            this.dotSwatch2_3.Pressed = false;
            this.dotSwatch2_3.Selected = false;
            this.dotSwatch2_3.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch2_3, resources.GetString("dotSwatch2_3.ToolTip"));
            // 
            // solidSwatch2
            // 
            resources.ApplyResources(this.solidSwatch2, "solidSwatch2");
            this.solidSwatch2.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.solidSwatch2.IsReported = false;
            this.solidSwatch2.Name = "solidSwatch2";
            this.solidSwatch2.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch2.Patch = null;
            this.solidSwatch2.Pressable = true;
            this.solidSwatch2.Pressed = false;
            this.solidSwatch2.Selected = false;
            this.solidSwatch2.Static = false;
            this.toolTip1.SetToolTip(this.solidSwatch2, resources.GetString("solidSwatch2.ToolTip"));
            // 
            // dotSwatch2
            // 
            resources.ApplyResources(this.dotSwatch2, "dotSwatch2");
            this.dotSwatch2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch2.IsReported = false;
            this.dotSwatch2.Name = "dotSwatch2";
            this.dotSwatch2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch2.Patch = null;
            this.dotSwatch2.Pressable = true;
            this.dotSwatch2.Pressed = false;
            this.dotSwatch2.Selected = false;
            this.dotSwatch2.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch2, resources.GetString("dotSwatch2.ToolTip"));
            // 
            // dotSwatch2_4
            // 
            resources.ApplyResources(this.dotSwatch2_4, "dotSwatch2_4");
            this.dotSwatch2_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch2_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch2_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch2_4.IsReported = false;
            this.dotSwatch2_4.Name = "dotSwatch2_4";
            this.dotSwatch2_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch2_4.Patch = null;
            this.dotSwatch2_4.Pressable = true;
            this.dotSwatch2_4.Pressed = false;
            this.dotSwatch2_4.Selected = false;
            this.dotSwatch2_4.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch2_4, resources.GetString("dotSwatch2_4.ToolTip"));
            // 
            // dotSwatch2_2
            // 
            resources.ApplyResources(this.dotSwatch2_2, "dotSwatch2_2");
            this.dotSwatch2_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch2_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch2_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch2_2.IsReported = false;
            this.dotSwatch2_2.Name = "dotSwatch2_2";
            this.dotSwatch2_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch2_2.Patch = null;
            this.dotSwatch2_2.Pressable = true;
            this.dotSwatch2_2.Pressed = false;
            this.dotSwatch2_2.Selected = false;
            this.dotSwatch2_2.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch2_2, resources.GetString("dotSwatch2_2.ToolTip"));
            // 
            // solidLabel
            // 
            resources.ApplyResources(this.solidLabel, "solidLabel");
            this.solidLabel.ForeColor = System.Drawing.Color.Black;
            this.solidLabel.Name = "solidLabel";
            this.toolTip1.SetToolTip(this.solidLabel, resources.GetString("solidLabel.ToolTip"));
            // 
            // procLabel1
            // 
            resources.ApplyResources(this.procLabel1, "procLabel1");
            this.procLabel1.ForeColor = System.Drawing.Color.Black;
            this.procLabel1.Name = "procLabel1";
            this.toolTip1.SetToolTip(this.procLabel1, resources.GetString("procLabel1.ToolTip"));
            // 
            // dotSwatch1_3
            // 
            resources.ApplyResources(this.dotSwatch1_3, "dotSwatch1_3");
            this.dotSwatch1_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch1_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch1_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch1_3.IsReported = false;
            this.dotSwatch1_3.Name = "dotSwatch1_3";
            this.dotSwatch1_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch1_3.Patch = null;
            this.dotSwatch1_3.Pressable = true;
            this.dotSwatch1_3.Pressed = false;
            this.dotSwatch1_3.Selected = false;
            this.dotSwatch1_3.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch1_3, resources.GetString("dotSwatch1_3.ToolTip"));
            // 
            // tintLabel4
            // 
            resources.ApplyResources(this.tintLabel4, "tintLabel4");
            this.tintLabel4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tintLabel4.Name = "tintLabel4";
            this.toolTip1.SetToolTip(this.tintLabel4, resources.GetString("tintLabel4.ToolTip"));
            // 
            // tintLabel3
            // 
            resources.ApplyResources(this.tintLabel3, "tintLabel3");
            this.tintLabel3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tintLabel3.Name = "tintLabel3";
            this.toolTip1.SetToolTip(this.tintLabel3, resources.GetString("tintLabel3.ToolTip"));
            // 
            // solidSwatch1
            // 
            resources.ApplyResources(this.solidSwatch1, "solidSwatch1");
            this.solidSwatch1.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch1.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.solidSwatch1.IsReported = false;
            this.solidSwatch1.Name = "solidSwatch1";
            this.solidSwatch1.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch1.Patch = null;
            this.solidSwatch1.Pressable = true;
            this.solidSwatch1.Pressed = false;
            this.solidSwatch1.Selected = false;
            this.solidSwatch1.Static = false;
            this.toolTip1.SetToolTip(this.solidSwatch1, resources.GetString("solidSwatch1.ToolTip"));
            // 
            // dotSwatch1
            // 
            resources.ApplyResources(this.dotSwatch1, "dotSwatch1");
            this.dotSwatch1.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch1.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch1.IsReported = false;
            this.dotSwatch1.Name = "dotSwatch1";
            this.dotSwatch1.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch1.Patch = null;
            this.dotSwatch1.Pressable = true;
            this.dotSwatch1.Pressed = false;
            this.dotSwatch1.Selected = false;
            this.dotSwatch1.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch1, resources.GetString("dotSwatch1.ToolTip"));
            // 
            // tintLabel1
            // 
            resources.ApplyResources(this.tintLabel1, "tintLabel1");
            this.tintLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tintLabel1.Name = "tintLabel1";
            this.toolTip1.SetToolTip(this.tintLabel1, resources.GetString("tintLabel1.ToolTip"));
            // 
            // dotSwatch1_4
            // 
            resources.ApplyResources(this.dotSwatch1_4, "dotSwatch1_4");
            this.dotSwatch1_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch1_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch1_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch1_4.IsReported = false;
            this.dotSwatch1_4.Name = "dotSwatch1_4";
            this.dotSwatch1_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch1_4.Patch = null;
            this.dotSwatch1_4.Pressable = true;
            this.dotSwatch1_4.Pressed = false;
            this.dotSwatch1_4.Selected = false;
            this.dotSwatch1_4.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch1_4, resources.GetString("dotSwatch1_4.ToolTip"));
            // 
            // tintLabel2
            // 
            resources.ApplyResources(this.tintLabel2, "tintLabel2");
            this.tintLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tintLabel2.Name = "tintLabel2";
            this.toolTip1.SetToolTip(this.tintLabel2, resources.GetString("tintLabel2.ToolTip"));
            // 
            // dotSwatch1_2
            // 
            resources.ApplyResources(this.dotSwatch1_2, "dotSwatch1_2");
            this.dotSwatch1_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch1_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch1_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.dotSwatch1_2.IsReported = false;
            this.dotSwatch1_2.Name = "dotSwatch1_2";
            this.dotSwatch1_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch1_2.Patch = null;
            this.dotSwatch1_2.Pressable = true;
            this.dotSwatch1_2.Pressed = false;
            this.dotSwatch1_2.Selected = false;
            this.dotSwatch1_2.Static = false;
            this.toolTip1.SetToolTip(this.dotSwatch1_2, resources.GetString("dotSwatch1_2.ToolTip"));
            // 
            // spotBox
            // 
            resources.ApplyResources(this.spotBox, "spotBox");
            this.spotBox.Controls.Add(this.spotLabel8);
            this.spotBox.Controls.Add(this.spotDot_swatch8_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch8);
            this.spotBox.Controls.Add(this.spotDot_swatch8);
            this.spotBox.Controls.Add(this.spotDot_swatch8_4);
            this.spotBox.Controls.Add(this.spotDot_swatch8_2);
            this.spotBox.Controls.Add(this.spotLabel7);
            this.spotBox.Controls.Add(this.spotDot_swatch7_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch7);
            this.spotBox.Controls.Add(this.spotDot_swatch7);
            this.spotBox.Controls.Add(this.spotDot_swatch7_4);
            this.spotBox.Controls.Add(this.spotDot_swatch7_2);
            this.spotBox.Controls.Add(this.spotLabel6);
            this.spotBox.Controls.Add(this.spotDot_swatch6_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch6);
            this.spotBox.Controls.Add(this.spotDot_swatch6);
            this.spotBox.Controls.Add(this.spotDot_swatch6_4);
            this.spotBox.Controls.Add(this.spotDot_swatch6_2);
            this.spotBox.Controls.Add(this.spotLabel5);
            this.spotBox.Controls.Add(this.spotDot_swatch5_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch5);
            this.spotBox.Controls.Add(this.spotDot_swatch5);
            this.spotBox.Controls.Add(this.spotDot_swatch5_4);
            this.spotBox.Controls.Add(this.spotDot_swatch5_2);
            this.spotBox.Controls.Add(this.spotLabel4);
            this.spotBox.Controls.Add(this.spotDot_swatch4_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch4);
            this.spotBox.Controls.Add(this.spotDot_swatch4);
            this.spotBox.Controls.Add(this.spotDot_swatch4_4);
            this.spotBox.Controls.Add(this.spotDot_swatch4_2);
            this.spotBox.Controls.Add(this.spotLabel3);
            this.spotBox.Controls.Add(this.spotDot_swatch3_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch3);
            this.spotBox.Controls.Add(this.spotDot_swatch3);
            this.spotBox.Controls.Add(this.spotDot_swatch3_4);
            this.spotBox.Controls.Add(this.spotDot_swatch3_2);
            this.spotBox.Controls.Add(this.spotLabel2);
            this.spotBox.Controls.Add(this.spotDot_swatch2_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch2);
            this.spotBox.Controls.Add(this.spotDot_swatch2);
            this.spotBox.Controls.Add(this.spotDot_swatch2_4);
            this.spotBox.Controls.Add(this.spotDot_swatch2_2);
            this.spotBox.Controls.Add(this.spotSolidLabel);
            this.spotBox.Controls.Add(this.spotLabel1);
            this.spotBox.Controls.Add(this.spotDot_swatch1_3);
            this.spotBox.Controls.Add(this.spotTintLabel4);
            this.spotBox.Controls.Add(this.spotTintLabel3);
            this.spotBox.Controls.Add(this.spotSolid_swatch1);
            this.spotBox.Controls.Add(this.spotDot_swatch1);
            this.spotBox.Controls.Add(this.spotTintLabel1);
            this.spotBox.Controls.Add(this.spotDot_swatch1_4);
            this.spotBox.Controls.Add(this.spotTintLabel2);
            this.spotBox.Controls.Add(this.spotDot_swatch1_2);
            this.spotBox.Name = "spotBox";
            this.spotBox.TabStop = false;
            this.toolTip1.SetToolTip(this.spotBox, resources.GetString("spotBox.ToolTip"));
            // 
            // spotLabel8
            // 
            resources.ApplyResources(this.spotLabel8, "spotLabel8");
            this.spotLabel8.ForeColor = System.Drawing.Color.Black;
            this.spotLabel8.Name = "spotLabel8";
            this.toolTip1.SetToolTip(this.spotLabel8, resources.GetString("spotLabel8.ToolTip"));
            // 
            // spotDot_swatch8_3
            // 
            resources.ApplyResources(this.spotDot_swatch8_3, "spotDot_swatch8_3");
            this.spotDot_swatch8_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch8_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch8_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch8_3.IsReported = false;
            this.spotDot_swatch8_3.Name = "spotDot_swatch8_3";
            this.spotDot_swatch8_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch8_3.Patch = null;
            this.spotDot_swatch8_3.Pressable = true;
            this.spotDot_swatch8_3.Pressed = false;
            this.spotDot_swatch8_3.Selected = false;
            this.spotDot_swatch8_3.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch8_3, resources.GetString("spotDot_swatch8_3.ToolTip"));
            // 
            // spotSolid_swatch8
            // 
            resources.ApplyResources(this.spotSolid_swatch8, "spotSolid_swatch8");
            this.spotSolid_swatch8.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch8.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotSolid_swatch8.IsReported = false;
            this.spotSolid_swatch8.Name = "spotSolid_swatch8";
            this.spotSolid_swatch8.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch8.Patch = null;
            this.spotSolid_swatch8.Pressable = true;
            this.spotSolid_swatch8.Pressed = false;
            this.spotSolid_swatch8.Selected = false;
            this.spotSolid_swatch8.Static = false;
            this.toolTip1.SetToolTip(this.spotSolid_swatch8, resources.GetString("spotSolid_swatch8.ToolTip"));
            // 
            // spotDot_swatch8
            // 
            resources.ApplyResources(this.spotDot_swatch8, "spotDot_swatch8");
            this.spotDot_swatch8.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch8.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch8.IsReported = false;
            this.spotDot_swatch8.Name = "spotDot_swatch8";
            this.spotDot_swatch8.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch8.Patch = null;
            this.spotDot_swatch8.Pressable = true;
            this.spotDot_swatch8.Pressed = false;
            this.spotDot_swatch8.Selected = false;
            this.spotDot_swatch8.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch8, resources.GetString("spotDot_swatch8.ToolTip"));
            // 
            // spotDot_swatch8_4
            // 
            resources.ApplyResources(this.spotDot_swatch8_4, "spotDot_swatch8_4");
            this.spotDot_swatch8_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch8_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch8_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch8_4.IsReported = false;
            this.spotDot_swatch8_4.Name = "spotDot_swatch8_4";
            this.spotDot_swatch8_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch8_4.Patch = null;
            this.spotDot_swatch8_4.Pressable = true;
            this.spotDot_swatch8_4.Pressed = false;
            this.spotDot_swatch8_4.Selected = false;
            this.spotDot_swatch8_4.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch8_4, resources.GetString("spotDot_swatch8_4.ToolTip"));
            // 
            // spotDot_swatch8_2
            // 
            resources.ApplyResources(this.spotDot_swatch8_2, "spotDot_swatch8_2");
            this.spotDot_swatch8_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch8_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch8_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch8_2.IsReported = false;
            this.spotDot_swatch8_2.Name = "spotDot_swatch8_2";
            this.spotDot_swatch8_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch8_2.Patch = null;
            this.spotDot_swatch8_2.Pressable = true;
            this.spotDot_swatch8_2.Pressed = false;
            this.spotDot_swatch8_2.Selected = false;
            this.spotDot_swatch8_2.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch8_2, resources.GetString("spotDot_swatch8_2.ToolTip"));
            // 
            // spotLabel7
            // 
            resources.ApplyResources(this.spotLabel7, "spotLabel7");
            this.spotLabel7.ForeColor = System.Drawing.Color.Black;
            this.spotLabel7.Name = "spotLabel7";
            this.toolTip1.SetToolTip(this.spotLabel7, resources.GetString("spotLabel7.ToolTip"));
            // 
            // spotDot_swatch7_3
            // 
            resources.ApplyResources(this.spotDot_swatch7_3, "spotDot_swatch7_3");
            this.spotDot_swatch7_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch7_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch7_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch7_3.IsReported = false;
            this.spotDot_swatch7_3.Name = "spotDot_swatch7_3";
            this.spotDot_swatch7_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch7_3.Patch = null;
            this.spotDot_swatch7_3.Pressable = true;
            this.spotDot_swatch7_3.Pressed = false;
            this.spotDot_swatch7_3.Selected = false;
            this.spotDot_swatch7_3.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch7_3, resources.GetString("spotDot_swatch7_3.ToolTip"));
            // 
            // spotSolid_swatch7
            // 
            resources.ApplyResources(this.spotSolid_swatch7, "spotSolid_swatch7");
            this.spotSolid_swatch7.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch7.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotSolid_swatch7.IsReported = false;
            this.spotSolid_swatch7.Name = "spotSolid_swatch7";
            this.spotSolid_swatch7.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch7.Patch = null;
            this.spotSolid_swatch7.Pressable = true;
            this.spotSolid_swatch7.Pressed = false;
            this.spotSolid_swatch7.Selected = false;
            this.spotSolid_swatch7.Static = false;
            this.toolTip1.SetToolTip(this.spotSolid_swatch7, resources.GetString("spotSolid_swatch7.ToolTip"));
            // 
            // spotDot_swatch7
            // 
            resources.ApplyResources(this.spotDot_swatch7, "spotDot_swatch7");
            this.spotDot_swatch7.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch7.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch7.IsReported = false;
            this.spotDot_swatch7.Name = "spotDot_swatch7";
            this.spotDot_swatch7.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch7.Patch = null;
            this.spotDot_swatch7.Pressable = true;
            this.spotDot_swatch7.Pressed = false;
            this.spotDot_swatch7.Selected = false;
            this.spotDot_swatch7.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch7, resources.GetString("spotDot_swatch7.ToolTip"));
            // 
            // spotDot_swatch7_4
            // 
            resources.ApplyResources(this.spotDot_swatch7_4, "spotDot_swatch7_4");
            this.spotDot_swatch7_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch7_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch7_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch7_4.IsReported = false;
            this.spotDot_swatch7_4.Name = "spotDot_swatch7_4";
            this.spotDot_swatch7_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch7_4.Patch = null;
            this.spotDot_swatch7_4.Pressable = true;
            this.spotDot_swatch7_4.Pressed = false;
            this.spotDot_swatch7_4.Selected = false;
            this.spotDot_swatch7_4.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch7_4, resources.GetString("spotDot_swatch7_4.ToolTip"));
            // 
            // spotDot_swatch7_2
            // 
            resources.ApplyResources(this.spotDot_swatch7_2, "spotDot_swatch7_2");
            this.spotDot_swatch7_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch7_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch7_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch7_2.IsReported = false;
            this.spotDot_swatch7_2.Name = "spotDot_swatch7_2";
            this.spotDot_swatch7_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch7_2.Patch = null;
            this.spotDot_swatch7_2.Pressable = true;
            this.spotDot_swatch7_2.Pressed = false;
            this.spotDot_swatch7_2.Selected = false;
            this.spotDot_swatch7_2.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch7_2, resources.GetString("spotDot_swatch7_2.ToolTip"));
            // 
            // spotLabel6
            // 
            resources.ApplyResources(this.spotLabel6, "spotLabel6");
            this.spotLabel6.ForeColor = System.Drawing.Color.Black;
            this.spotLabel6.Name = "spotLabel6";
            this.toolTip1.SetToolTip(this.spotLabel6, resources.GetString("spotLabel6.ToolTip"));
            // 
            // spotDot_swatch6_3
            // 
            resources.ApplyResources(this.spotDot_swatch6_3, "spotDot_swatch6_3");
            this.spotDot_swatch6_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch6_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch6_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch6_3.IsReported = false;
            this.spotDot_swatch6_3.Name = "spotDot_swatch6_3";
            this.spotDot_swatch6_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch6_3.Patch = null;
            this.spotDot_swatch6_3.Pressable = true;
            this.spotDot_swatch6_3.Pressed = false;
            this.spotDot_swatch6_3.Selected = false;
            this.spotDot_swatch6_3.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch6_3, resources.GetString("spotDot_swatch6_3.ToolTip"));
            // 
            // spotSolid_swatch6
            // 
            resources.ApplyResources(this.spotSolid_swatch6, "spotSolid_swatch6");
            this.spotSolid_swatch6.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch6.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotSolid_swatch6.IsReported = false;
            this.spotSolid_swatch6.Name = "spotSolid_swatch6";
            this.spotSolid_swatch6.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch6.Patch = null;
            this.spotSolid_swatch6.Pressable = true;
            this.spotSolid_swatch6.Pressed = false;
            this.spotSolid_swatch6.Selected = false;
            this.spotSolid_swatch6.Static = false;
            this.toolTip1.SetToolTip(this.spotSolid_swatch6, resources.GetString("spotSolid_swatch6.ToolTip"));
            // 
            // spotDot_swatch6
            // 
            resources.ApplyResources(this.spotDot_swatch6, "spotDot_swatch6");
            this.spotDot_swatch6.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch6.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch6.IsReported = false;
            this.spotDot_swatch6.Name = "spotDot_swatch6";
            this.spotDot_swatch6.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch6.Patch = null;
            this.spotDot_swatch6.Pressable = true;
            this.spotDot_swatch6.Pressed = false;
            this.spotDot_swatch6.Selected = false;
            this.spotDot_swatch6.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch6, resources.GetString("spotDot_swatch6.ToolTip"));
            // 
            // spotDot_swatch6_4
            // 
            resources.ApplyResources(this.spotDot_swatch6_4, "spotDot_swatch6_4");
            this.spotDot_swatch6_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch6_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch6_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch6_4.IsReported = false;
            this.spotDot_swatch6_4.Name = "spotDot_swatch6_4";
            this.spotDot_swatch6_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch6_4.Patch = null;
            this.spotDot_swatch6_4.Pressable = true;
            this.spotDot_swatch6_4.Pressed = false;
            this.spotDot_swatch6_4.Selected = false;
            this.spotDot_swatch6_4.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch6_4, resources.GetString("spotDot_swatch6_4.ToolTip"));
            // 
            // spotDot_swatch6_2
            // 
            resources.ApplyResources(this.spotDot_swatch6_2, "spotDot_swatch6_2");
            this.spotDot_swatch6_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch6_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch6_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch6_2.IsReported = false;
            this.spotDot_swatch6_2.Name = "spotDot_swatch6_2";
            this.spotDot_swatch6_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch6_2.Patch = null;
            this.spotDot_swatch6_2.Pressable = true;
            this.spotDot_swatch6_2.Pressed = false;
            this.spotDot_swatch6_2.Selected = false;
            this.spotDot_swatch6_2.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch6_2, resources.GetString("spotDot_swatch6_2.ToolTip"));
            // 
            // spotLabel5
            // 
            resources.ApplyResources(this.spotLabel5, "spotLabel5");
            this.spotLabel5.ForeColor = System.Drawing.Color.Black;
            this.spotLabel5.Name = "spotLabel5";
            this.toolTip1.SetToolTip(this.spotLabel5, resources.GetString("spotLabel5.ToolTip"));
            // 
            // spotDot_swatch5_3
            // 
            resources.ApplyResources(this.spotDot_swatch5_3, "spotDot_swatch5_3");
            this.spotDot_swatch5_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch5_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch5_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch5_3.IsReported = false;
            this.spotDot_swatch5_3.Name = "spotDot_swatch5_3";
            this.spotDot_swatch5_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch5_3.Patch = null;
            this.spotDot_swatch5_3.Pressable = true;
            this.spotDot_swatch5_3.Pressed = false;
            this.spotDot_swatch5_3.Selected = false;
            this.spotDot_swatch5_3.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch5_3, resources.GetString("spotDot_swatch5_3.ToolTip"));
            // 
            // spotSolid_swatch5
            // 
            resources.ApplyResources(this.spotSolid_swatch5, "spotSolid_swatch5");
            this.spotSolid_swatch5.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch5.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotSolid_swatch5.IsReported = false;
            this.spotSolid_swatch5.Name = "spotSolid_swatch5";
            this.spotSolid_swatch5.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch5.Patch = null;
            this.spotSolid_swatch5.Pressable = true;
            this.spotSolid_swatch5.Pressed = false;
            this.spotSolid_swatch5.Selected = false;
            this.spotSolid_swatch5.Static = false;
            this.toolTip1.SetToolTip(this.spotSolid_swatch5, resources.GetString("spotSolid_swatch5.ToolTip"));
            // 
            // spotDot_swatch5
            // 
            resources.ApplyResources(this.spotDot_swatch5, "spotDot_swatch5");
            this.spotDot_swatch5.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch5.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch5.IsReported = false;
            this.spotDot_swatch5.Name = "spotDot_swatch5";
            this.spotDot_swatch5.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch5.Patch = null;
            this.spotDot_swatch5.Pressable = true;
            this.spotDot_swatch5.Pressed = false;
            this.spotDot_swatch5.Selected = false;
            this.spotDot_swatch5.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch5, resources.GetString("spotDot_swatch5.ToolTip"));
            // 
            // spotDot_swatch5_4
            // 
            resources.ApplyResources(this.spotDot_swatch5_4, "spotDot_swatch5_4");
            this.spotDot_swatch5_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch5_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch5_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch5_4.IsReported = false;
            this.spotDot_swatch5_4.Name = "spotDot_swatch5_4";
            this.spotDot_swatch5_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch5_4.Patch = null;
            this.spotDot_swatch5_4.Pressable = true;
            this.spotDot_swatch5_4.Pressed = false;
            this.spotDot_swatch5_4.Selected = false;
            this.spotDot_swatch5_4.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch5_4, resources.GetString("spotDot_swatch5_4.ToolTip"));
            // 
            // spotDot_swatch5_2
            // 
            resources.ApplyResources(this.spotDot_swatch5_2, "spotDot_swatch5_2");
            this.spotDot_swatch5_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch5_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch5_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch5_2.IsReported = false;
            this.spotDot_swatch5_2.Name = "spotDot_swatch5_2";
            this.spotDot_swatch5_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch5_2.Patch = null;
            this.spotDot_swatch5_2.Pressable = true;
            this.spotDot_swatch5_2.Pressed = false;
            this.spotDot_swatch5_2.Selected = false;
            this.spotDot_swatch5_2.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch5_2, resources.GetString("spotDot_swatch5_2.ToolTip"));
            // 
            // spotLabel4
            // 
            resources.ApplyResources(this.spotLabel4, "spotLabel4");
            this.spotLabel4.ForeColor = System.Drawing.Color.Black;
            this.spotLabel4.Name = "spotLabel4";
            this.toolTip1.SetToolTip(this.spotLabel4, resources.GetString("spotLabel4.ToolTip"));
            // 
            // spotDot_swatch4_3
            // 
            resources.ApplyResources(this.spotDot_swatch4_3, "spotDot_swatch4_3");
            this.spotDot_swatch4_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch4_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch4_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch4_3.IsReported = false;
            this.spotDot_swatch4_3.Name = "spotDot_swatch4_3";
            this.spotDot_swatch4_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch4_3.Patch = null;
            this.spotDot_swatch4_3.Pressable = true;
            this.spotDot_swatch4_3.Pressed = false;
            this.spotDot_swatch4_3.Selected = false;
            this.spotDot_swatch4_3.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch4_3, resources.GetString("spotDot_swatch4_3.ToolTip"));
            // 
            // spotSolid_swatch4
            // 
            resources.ApplyResources(this.spotSolid_swatch4, "spotSolid_swatch4");
            this.spotSolid_swatch4.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotSolid_swatch4.IsReported = false;
            this.spotSolid_swatch4.Name = "spotSolid_swatch4";
            this.spotSolid_swatch4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch4.Patch = null;
            this.spotSolid_swatch4.Pressable = true;
            this.spotSolid_swatch4.Pressed = false;
            this.spotSolid_swatch4.Selected = false;
            this.spotSolid_swatch4.Static = false;
            this.toolTip1.SetToolTip(this.spotSolid_swatch4, resources.GetString("spotSolid_swatch4.ToolTip"));
            // 
            // spotDot_swatch4
            // 
            resources.ApplyResources(this.spotDot_swatch4, "spotDot_swatch4");
            this.spotDot_swatch4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch4.IsReported = false;
            this.spotDot_swatch4.Name = "spotDot_swatch4";
            this.spotDot_swatch4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch4.Patch = null;
            this.spotDot_swatch4.Pressable = true;
            this.spotDot_swatch4.Pressed = false;
            this.spotDot_swatch4.Selected = false;
            this.spotDot_swatch4.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch4, resources.GetString("spotDot_swatch4.ToolTip"));
            // 
            // spotDot_swatch4_4
            // 
            resources.ApplyResources(this.spotDot_swatch4_4, "spotDot_swatch4_4");
            this.spotDot_swatch4_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch4_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch4_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch4_4.IsReported = false;
            this.spotDot_swatch4_4.Name = "spotDot_swatch4_4";
            this.spotDot_swatch4_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch4_4.Patch = null;
            this.spotDot_swatch4_4.Pressable = true;
            this.spotDot_swatch4_4.Pressed = false;
            this.spotDot_swatch4_4.Selected = false;
            this.spotDot_swatch4_4.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch4_4, resources.GetString("spotDot_swatch4_4.ToolTip"));
            // 
            // spotDot_swatch4_2
            // 
            resources.ApplyResources(this.spotDot_swatch4_2, "spotDot_swatch4_2");
            this.spotDot_swatch4_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch4_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch4_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch4_2.IsReported = false;
            this.spotDot_swatch4_2.Name = "spotDot_swatch4_2";
            this.spotDot_swatch4_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch4_2.Patch = null;
            this.spotDot_swatch4_2.Pressable = true;
            this.spotDot_swatch4_2.Pressed = false;
            this.spotDot_swatch4_2.Selected = false;
            this.spotDot_swatch4_2.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch4_2, resources.GetString("spotDot_swatch4_2.ToolTip"));
            // 
            // spotLabel3
            // 
            resources.ApplyResources(this.spotLabel3, "spotLabel3");
            this.spotLabel3.ForeColor = System.Drawing.Color.Black;
            this.spotLabel3.Name = "spotLabel3";
            this.toolTip1.SetToolTip(this.spotLabel3, resources.GetString("spotLabel3.ToolTip"));
            // 
            // spotDot_swatch3_3
            // 
            resources.ApplyResources(this.spotDot_swatch3_3, "spotDot_swatch3_3");
            this.spotDot_swatch3_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch3_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch3_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch3_3.IsReported = false;
            this.spotDot_swatch3_3.Name = "spotDot_swatch3_3";
            this.spotDot_swatch3_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch3_3.Patch = null;
            this.spotDot_swatch3_3.Pressable = true;
            this.spotDot_swatch3_3.Pressed = false;
            this.spotDot_swatch3_3.Selected = false;
            this.spotDot_swatch3_3.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch3_3, resources.GetString("spotDot_swatch3_3.ToolTip"));
            // 
            // spotSolid_swatch3
            // 
            resources.ApplyResources(this.spotSolid_swatch3, "spotSolid_swatch3");
            this.spotSolid_swatch3.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotSolid_swatch3.IsReported = false;
            this.spotSolid_swatch3.Name = "spotSolid_swatch3";
            this.spotSolid_swatch3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch3.Patch = null;
            this.spotSolid_swatch3.Pressable = true;
            this.spotSolid_swatch3.Pressed = false;
            this.spotSolid_swatch3.Selected = false;
            this.spotSolid_swatch3.Static = false;
            this.toolTip1.SetToolTip(this.spotSolid_swatch3, resources.GetString("spotSolid_swatch3.ToolTip"));
            // 
            // spotDot_swatch3
            // 
            resources.ApplyResources(this.spotDot_swatch3, "spotDot_swatch3");
            this.spotDot_swatch3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch3.IsReported = false;
            this.spotDot_swatch3.Name = "spotDot_swatch3";
            this.spotDot_swatch3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch3.Patch = null;
            this.spotDot_swatch3.Pressable = true;
            this.spotDot_swatch3.Pressed = false;
            this.spotDot_swatch3.Selected = false;
            this.spotDot_swatch3.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch3, resources.GetString("spotDot_swatch3.ToolTip"));
            // 
            // spotDot_swatch3_4
            // 
            resources.ApplyResources(this.spotDot_swatch3_4, "spotDot_swatch3_4");
            this.spotDot_swatch3_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch3_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch3_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch3_4.IsReported = false;
            this.spotDot_swatch3_4.Name = "spotDot_swatch3_4";
            this.spotDot_swatch3_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch3_4.Patch = null;
            this.spotDot_swatch3_4.Pressable = true;
            this.spotDot_swatch3_4.Pressed = false;
            this.spotDot_swatch3_4.Selected = false;
            this.spotDot_swatch3_4.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch3_4, resources.GetString("spotDot_swatch3_4.ToolTip"));
            // 
            // spotDot_swatch3_2
            // 
            resources.ApplyResources(this.spotDot_swatch3_2, "spotDot_swatch3_2");
            this.spotDot_swatch3_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch3_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch3_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch3_2.IsReported = false;
            this.spotDot_swatch3_2.Name = "spotDot_swatch3_2";
            this.spotDot_swatch3_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch3_2.Patch = null;
            this.spotDot_swatch3_2.Pressable = true;
            this.spotDot_swatch3_2.Pressed = false;
            this.spotDot_swatch3_2.Selected = false;
            this.spotDot_swatch3_2.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch3_2, resources.GetString("spotDot_swatch3_2.ToolTip"));
            // 
            // spotLabel2
            // 
            resources.ApplyResources(this.spotLabel2, "spotLabel2");
            this.spotLabel2.ForeColor = System.Drawing.Color.Black;
            this.spotLabel2.Name = "spotLabel2";
            this.toolTip1.SetToolTip(this.spotLabel2, resources.GetString("spotLabel2.ToolTip"));
            // 
            // spotDot_swatch2_3
            // 
            resources.ApplyResources(this.spotDot_swatch2_3, "spotDot_swatch2_3");
            this.spotDot_swatch2_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch2_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch2_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch2_3.IsReported = false;
            this.spotDot_swatch2_3.Name = "spotDot_swatch2_3";
            this.spotDot_swatch2_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch2_3.Patch = null;
            this.spotDot_swatch2_3.Pressable = true;
            this.spotDot_swatch2_3.Pressed = false;
            this.spotDot_swatch2_3.Selected = false;
            this.spotDot_swatch2_3.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch2_3, resources.GetString("spotDot_swatch2_3.ToolTip"));
            // 
            // spotSolid_swatch2
            // 
            resources.ApplyResources(this.spotSolid_swatch2, "spotSolid_swatch2");
            this.spotSolid_swatch2.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotSolid_swatch2.IsReported = false;
            this.spotSolid_swatch2.Name = "spotSolid_swatch2";
            this.spotSolid_swatch2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch2.Patch = null;
            this.spotSolid_swatch2.Pressable = true;
            this.spotSolid_swatch2.Pressed = false;
            this.spotSolid_swatch2.Selected = false;
            this.spotSolid_swatch2.Static = false;
            this.toolTip1.SetToolTip(this.spotSolid_swatch2, resources.GetString("spotSolid_swatch2.ToolTip"));
            // 
            // spotDot_swatch2
            // 
            resources.ApplyResources(this.spotDot_swatch2, "spotDot_swatch2");
            this.spotDot_swatch2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch2.IsReported = false;
            this.spotDot_swatch2.Name = "spotDot_swatch2";
            this.spotDot_swatch2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch2.Patch = null;
            this.spotDot_swatch2.Pressable = true;
            this.spotDot_swatch2.Pressed = false;
            this.spotDot_swatch2.Selected = false;
            this.spotDot_swatch2.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch2, resources.GetString("spotDot_swatch2.ToolTip"));
            // 
            // spotDot_swatch2_4
            // 
            resources.ApplyResources(this.spotDot_swatch2_4, "spotDot_swatch2_4");
            this.spotDot_swatch2_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch2_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch2_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch2_4.IsReported = false;
            this.spotDot_swatch2_4.Name = "spotDot_swatch2_4";
            this.spotDot_swatch2_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch2_4.Patch = null;
            this.spotDot_swatch2_4.Pressable = true;
            this.spotDot_swatch2_4.Pressed = false;
            this.spotDot_swatch2_4.Selected = false;
            this.spotDot_swatch2_4.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch2_4, resources.GetString("spotDot_swatch2_4.ToolTip"));
            // 
            // spotDot_swatch2_2
            // 
            resources.ApplyResources(this.spotDot_swatch2_2, "spotDot_swatch2_2");
            this.spotDot_swatch2_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch2_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch2_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch2_2.IsReported = false;
            this.spotDot_swatch2_2.Name = "spotDot_swatch2_2";
            this.spotDot_swatch2_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch2_2.Patch = null;
            this.spotDot_swatch2_2.Pressable = true;
            this.spotDot_swatch2_2.Pressed = false;
            this.spotDot_swatch2_2.Selected = false;
            this.spotDot_swatch2_2.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch2_2, resources.GetString("spotDot_swatch2_2.ToolTip"));
            // 
            // spotSolidLabel
            // 
            resources.ApplyResources(this.spotSolidLabel, "spotSolidLabel");
            this.spotSolidLabel.ForeColor = System.Drawing.Color.Black;
            this.spotSolidLabel.Name = "spotSolidLabel";
            this.toolTip1.SetToolTip(this.spotSolidLabel, resources.GetString("spotSolidLabel.ToolTip"));
            // 
            // spotLabel1
            // 
            resources.ApplyResources(this.spotLabel1, "spotLabel1");
            this.spotLabel1.ForeColor = System.Drawing.Color.Black;
            this.spotLabel1.Name = "spotLabel1";
            this.toolTip1.SetToolTip(this.spotLabel1, resources.GetString("spotLabel1.ToolTip"));
            // 
            // spotDot_swatch1_3
            // 
            resources.ApplyResources(this.spotDot_swatch1_3, "spotDot_swatch1_3");
            this.spotDot_swatch1_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch1_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch1_3.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch1_3.IsReported = false;
            this.spotDot_swatch1_3.Name = "spotDot_swatch1_3";
            this.spotDot_swatch1_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch1_3.Patch = null;
            this.spotDot_swatch1_3.Pressable = true;
            this.spotDot_swatch1_3.Pressed = false;
            this.spotDot_swatch1_3.Selected = false;
            this.spotDot_swatch1_3.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch1_3, resources.GetString("spotDot_swatch1_3.ToolTip"));
            // 
            // spotTintLabel4
            // 
            resources.ApplyResources(this.spotTintLabel4, "spotTintLabel4");
            this.spotTintLabel4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotTintLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotTintLabel4.Name = "spotTintLabel4";
            this.toolTip1.SetToolTip(this.spotTintLabel4, resources.GetString("spotTintLabel4.ToolTip"));
            // 
            // spotTintLabel3
            // 
            resources.ApplyResources(this.spotTintLabel3, "spotTintLabel3");
            this.spotTintLabel3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotTintLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotTintLabel3.Name = "spotTintLabel3";
            this.toolTip1.SetToolTip(this.spotTintLabel3, resources.GetString("spotTintLabel3.ToolTip"));
            // 
            // spotSolid_swatch1
            // 
            resources.ApplyResources(this.spotSolid_swatch1, "spotSolid_swatch1");
            this.spotSolid_swatch1.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch1.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotSolid_swatch1.IsReported = false;
            this.spotSolid_swatch1.Name = "spotSolid_swatch1";
            this.spotSolid_swatch1.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch1.Patch = null;
            this.spotSolid_swatch1.Pressable = true;
            this.spotSolid_swatch1.Pressed = false;
            this.spotSolid_swatch1.Selected = false;
            this.spotSolid_swatch1.Static = false;
            this.toolTip1.SetToolTip(this.spotSolid_swatch1, resources.GetString("spotSolid_swatch1.ToolTip"));
            // 
            // spotDot_swatch1
            // 
            resources.ApplyResources(this.spotDot_swatch1, "spotDot_swatch1");
            this.spotDot_swatch1.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch1.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch1.IsReported = false;
            this.spotDot_swatch1.Name = "spotDot_swatch1";
            this.spotDot_swatch1.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch1.Patch = null;
            this.spotDot_swatch1.Pressable = true;
            this.spotDot_swatch1.Pressed = false;
            this.spotDot_swatch1.Selected = false;
            this.spotDot_swatch1.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch1, resources.GetString("spotDot_swatch1.ToolTip"));
            // 
            // spotTintLabel1
            // 
            resources.ApplyResources(this.spotTintLabel1, "spotTintLabel1");
            this.spotTintLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotTintLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotTintLabel1.Name = "spotTintLabel1";
            this.toolTip1.SetToolTip(this.spotTintLabel1, resources.GetString("spotTintLabel1.ToolTip"));
            // 
            // spotDot_swatch1_4
            // 
            resources.ApplyResources(this.spotDot_swatch1_4, "spotDot_swatch1_4");
            this.spotDot_swatch1_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch1_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch1_4.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch1_4.IsReported = false;
            this.spotDot_swatch1_4.Name = "spotDot_swatch1_4";
            this.spotDot_swatch1_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch1_4.Patch = null;
            this.spotDot_swatch1_4.Pressable = true;
            this.spotDot_swatch1_4.Pressed = false;
            this.spotDot_swatch1_4.Selected = false;
            this.spotDot_swatch1_4.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch1_4, resources.GetString("spotDot_swatch1_4.ToolTip"));
            // 
            // spotTintLabel2
            // 
            resources.ApplyResources(this.spotTintLabel2, "spotTintLabel2");
            this.spotTintLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotTintLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotTintLabel2.Name = "spotTintLabel2";
            this.toolTip1.SetToolTip(this.spotTintLabel2, resources.GetString("spotTintLabel2.ToolTip"));
            // 
            // spotDot_swatch1_2
            // 
            resources.ApplyResources(this.spotDot_swatch1_2, "spotDot_swatch1_2");
            this.spotDot_swatch1_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch1_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch1_2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.spotDot_swatch1_2.IsReported = false;
            this.spotDot_swatch1_2.Name = "spotDot_swatch1_2";
            this.spotDot_swatch1_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch1_2.Patch = null;
            this.spotDot_swatch1_2.Pressable = true;
            this.spotDot_swatch1_2.Pressed = false;
            this.spotDot_swatch1_2.Selected = false;
            this.spotDot_swatch1_2.Static = false;
            this.toolTip1.SetToolTip(this.spotDot_swatch1_2, resources.GetString("spotDot_swatch1_2.ToolTip"));
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.DialogResult = System.Windows.Forms.DialogResult.None; // the handler sets OK once saved (Mono closes on a button's own result)
            this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.saveButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.saveButton.Name = "saveButton";
            this.saveButton.TabStop = false;
            this.toolTip1.SetToolTip(this.saveButton, resources.GetString("saveButton.ToolTip"));
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // repeatDownButton
            // 
            resources.ApplyResources(this.repeatDownButton, "repeatDownButton");
            this.repeatDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.repeatDownButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.repeatDownButton.FlatAppearance.BorderSize = 0;
            this.repeatDownButton.ForeColor = System.Drawing.Color.White;
            this.repeatDownButton.Image = global::telraLor.Properties.Resources.repeatDown;
            this.repeatDownButton.Name = "repeatDownButton";
            this.repeatDownButton.TabStop = false;
            this.toolTip1.SetToolTip(this.repeatDownButton, resources.GetString("repeatDownButton.ToolTip"));
            this.repeatDownButton.UseVisualStyleBackColor = true;
            // 
            // repeatAcrossButton
            // 
            resources.ApplyResources(this.repeatAcrossButton, "repeatAcrossButton");
            this.repeatAcrossButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.repeatAcrossButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.repeatAcrossButton.FlatAppearance.BorderSize = 0;
            this.repeatAcrossButton.ForeColor = System.Drawing.Color.White;
            this.repeatAcrossButton.Image = global::telraLor.Properties.Resources.repeatAcross;
            this.repeatAcrossButton.Name = "repeatAcrossButton";
            this.repeatAcrossButton.TabStop = false;
            this.toolTip1.SetToolTip(this.repeatAcrossButton, resources.GetString("repeatAcrossButton.ToolTip"));
            this.repeatAcrossButton.UseVisualStyleBackColor = true;
            // 
            // reverseButton
            // 
            resources.ApplyResources(this.reverseButton, "reverseButton");
            this.reverseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.reverseButton.FlatAppearance.BorderSize = 0;
            this.reverseButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.reverseButton.Image = global::telraLor.Properties.Resources.reverse;
            this.reverseButton.Name = "reverseButton";
            this.reverseButton.TabStop = false;
            this.toolTip1.SetToolTip(this.reverseButton, resources.GetString("reverseButton.ToolTip"));
            this.reverseButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabStop = false;
            this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // otherBox
            // 
            resources.ApplyResources(this.otherBox, "otherBox");
            this.otherBox.Controls.Add(this.label17);
            this.otherBox.Controls.Add(this.label5);
            this.otherBox.Controls.Add(this.label2);
            this.otherBox.Controls.Add(this.spacerUnits);
            this.otherBox.Controls.Add(this.Spacer_swatch);
            this.otherBox.Controls.Add(this.spacerDial);
            this.otherBox.Controls.Add(this.Spacer_label);
            this.otherBox.Controls.Add(this.QR_swatch);
            this.otherBox.Controls.Add(this.QR_label);
            this.otherBox.Controls.Add(this.No_swatch);
            this.otherBox.Controls.Add(this.PAP_swatch);
            this.otherBox.Name = "otherBox";
            this.otherBox.TabStop = false;
            this.toolTip1.SetToolTip(this.otherBox, resources.GetString("otherBox.ToolTip"));
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.Gray;
            this.label17.Name = "label17";
            this.toolTip1.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // spacerUnits
            // 
            resources.ApplyResources(this.spacerUnits, "spacerUnits");
            this.spacerUnits.ForeColor = System.Drawing.Color.Black;
            this.spacerUnits.Name = "spacerUnits";
            this.toolTip1.SetToolTip(this.spacerUnits, resources.GetString("spacerUnits.ToolTip"));
            // 
            // Spacer_swatch
            // 
            resources.ApplyResources(this.Spacer_swatch, "Spacer_swatch");
            this.Spacer_swatch.BackColor = System.Drawing.Color.Transparent;
            this.Spacer_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Spacer_swatch.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.Spacer_swatch.IsReported = false;
            this.Spacer_swatch.Name = "Spacer_swatch";
            this.Spacer_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.Spacer_swatch.Patch = null;
            this.Spacer_swatch.Pressable = true;
            this.Spacer_swatch.Pressed = false;
            this.Spacer_swatch.Selected = false;
            this.Spacer_swatch.Static = false;
            this.toolTip1.SetToolTip(this.Spacer_swatch, resources.GetString("Spacer_swatch.ToolTip"));
            // 
            // spacerDial
            // 
            resources.ApplyResources(this.spacerDial, "spacerDial");
            this.spacerDial.DecimalPlaces = 3;
            this.spacerDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spacerDial.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spacerDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spacerDial.Name = "spacerDial";
            this.toolTip1.SetToolTip(this.spacerDial, resources.GetString("spacerDial.ToolTip"));
            this.spacerDial.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // Spacer_label
            // 
            resources.ApplyResources(this.Spacer_label, "Spacer_label");
            this.Spacer_label.ForeColor = System.Drawing.Color.Black;
            this.Spacer_label.Name = "Spacer_label";
            this.toolTip1.SetToolTip(this.Spacer_label, resources.GetString("Spacer_label.ToolTip"));
            // 
            // QR_swatch
            // 
            resources.ApplyResources(this.QR_swatch, "QR_swatch");
            this.QR_swatch.BackColor = System.Drawing.Color.Transparent;
            this.QR_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.QR_swatch.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.QR_swatch.IsReported = false;
            this.QR_swatch.Name = "QR_swatch";
            this.QR_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.QR_swatch.Patch = null;
            this.QR_swatch.Pressable = true;
            this.QR_swatch.Pressed = false;
            this.QR_swatch.Selected = false;
            this.QR_swatch.Static = false;
            this.toolTip1.SetToolTip(this.QR_swatch, resources.GetString("QR_swatch.ToolTip"));
            // 
            // QR_label
            // 
            resources.ApplyResources(this.QR_label, "QR_label");
            this.QR_label.ForeColor = System.Drawing.Color.Black;
            this.QR_label.Name = "QR_label";
            this.toolTip1.SetToolTip(this.QR_label, resources.GetString("QR_label.ToolTip"));
            // 
            // No_swatch
            // 
            resources.ApplyResources(this.No_swatch, "No_swatch");
            this.No_swatch.BackColor = System.Drawing.Color.Transparent;
            this.No_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.No_swatch.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.No_swatch.IsReported = false;
            this.No_swatch.Name = "No_swatch";
            this.No_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.No_swatch.Patch = null;
            this.No_swatch.Pressable = true;
            this.No_swatch.Pressed = false;
            this.No_swatch.Selected = false;
            this.No_swatch.Static = false;
            this.toolTip1.SetToolTip(this.No_swatch, resources.GetString("No_swatch.ToolTip"));
            // 
            // PAP_swatch
            // 
            resources.ApplyResources(this.PAP_swatch, "PAP_swatch");
            this.PAP_swatch.BackColor = System.Drawing.Color.Transparent;
            this.PAP_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PAP_swatch.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.PAP_swatch.IsReported = false;
            this.PAP_swatch.Name = "PAP_swatch";
            this.PAP_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.PAP_swatch.Patch = null;
            this.PAP_swatch.Pressable = true;
            this.PAP_swatch.Pressed = false;
            this.PAP_swatch.Selected = false;
            this.PAP_swatch.Static = false;
            this.toolTip1.SetToolTip(this.PAP_swatch, resources.GetString("PAP_swatch.ToolTip"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Name = "label13";
            this.toolTip1.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Image = global::telraLor.Properties.Resources.padlock;
            this.label14.Name = "label14";
            this.toolTip1.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Image = global::telraLor.Properties.Resources.padlock;
            this.label15.Name = "label15";
            this.toolTip1.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // 
            // clearAllButton
            // 
            resources.ApplyResources(this.clearAllButton, "clearAllButton");
            this.clearAllButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clearAllButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.clearAllButton.FlatAppearance.BorderSize = 0;
            this.clearAllButton.ForeColor = System.Drawing.Color.White;
            this.clearAllButton.Image = global::telraLor.Properties.Resources.clearAll;
            this.clearAllButton.Name = "clearAllButton";
            this.clearAllButton.TabStop = false;
            this.toolTip1.SetToolTip(this.clearAllButton, resources.GetString("clearAllButton.ToolTip"));
            this.clearAllButton.UseVisualStyleBackColor = true;
            // 
            // patchPanel
            // 
            resources.ApplyResources(this.patchPanel, "patchPanel");
            this.patchPanel.AllowDrop = true;
            this.patchPanel.BackColor = System.Drawing.Color.White;
            this.patchPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.patchPanel.DraggingPatch = null;
            this.patchPanel.ForeColor = System.Drawing.Color.Silver;
            this.patchPanel.MarginSize = new System.Drawing.Size(20, 20);
            this.patchPanel.Name = "patchPanel";
            this.patchPanel.NumColumns = 0;
            this.patchPanel.NumRows = 0;
            this.patchPanel.PatchSize = new System.Drawing.Size(24, 24);
            this.patchPanel.PatchSize_mm = new System.Drawing.SizeF(0F, 0F);
            this.patchPanel.PatchSpacing = new System.Drawing.Size(0, 0);
            this.patchPanel.ShowLabels = true;
            this.toolTip1.SetToolTip(this.patchPanel, resources.GetString("patchPanel.ToolTip"));
            // 
            // printDirection
            // 
            resources.ApplyResources(this.printDirection, "printDirection");
            this.printDirection.ForeColor = System.Drawing.Color.Black;
            this.printDirection.Image = global::telraLor.Properties.Resources.left_arrow;
            this.printDirection.Name = "printDirection";
            this.toolTip1.SetToolTip(this.printDirection, resources.GetString("printDirection.ToolTip"));
            // 
            // greenDotMessage
            // 
            resources.ApplyResources(this.greenDotMessage, "greenDotMessage");
            this.greenDotMessage.ForeColor = System.Drawing.Color.Black;
            this.greenDotMessage.Image = global::telraLor.Properties.Resources.PatchReportIndicator;
            this.greenDotMessage.Name = "greenDotMessage";
            this.toolTip1.SetToolTip(this.greenDotMessage, resources.GetString("greenDotMessage.ToolTip"));
            // 
            // metricsGroupBox
            // 
            resources.ApplyResources(this.metricsGroupBox, "metricsGroupBox");
            this.metricsGroupBox.Controls.Add(this.metricsPanel);
            this.metricsGroupBox.Name = "metricsGroupBox";
            this.metricsGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.metricsGroupBox, resources.GetString("metricsGroupBox.ToolTip"));
            // 
            // metricsPanel
            // 
            resources.ApplyResources(this.metricsPanel, "metricsPanel");
            this.metricsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.metricsPanel.Controls.Add(this.label1);
            this.metricsPanel.Controls.Add(this.substrateRow);
            this.metricsPanel.Controls.Add(this.solidsRow);
            this.metricsPanel.Controls.Add(this.overprintsRow);
            this.metricsPanel.Controls.Add(this.tintsRow);
            this.metricsPanel.Controls.Add(this.grayBalanceRow);
            this.metricsPanel.Name = "metricsPanel";
            this.toolTip1.SetToolTip(this.metricsPanel, resources.GetString("metricsPanel.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // substrateRow
            // 
            resources.ApplyResources(this.substrateRow, "substrateRow");
            this.substrateRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.substrateRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.substrateRow.Controls.Add(this.substrateLockImage);
            this.substrateRow.Controls.Add(this.label19);
            this.substrateRow.Controls.Add(this.substrateDECheckBox);
            this.substrateRow.CornerRadius = 0;
            this.substrateRow.FillColor = System.Drawing.Color.Transparent;
            this.substrateRow.Name = "substrateRow";
            this.toolTip1.SetToolTip(this.substrateRow, resources.GetString("substrateRow.ToolTip"));
            // 
            // substrateLockImage
            // 
            resources.ApplyResources(this.substrateLockImage, "substrateLockImage");
            this.substrateLockImage.Image = global::telraLor.Properties.Resources.padlock;
            this.substrateLockImage.Name = "substrateLockImage";
            this.toolTip1.SetToolTip(this.substrateLockImage, resources.GetString("substrateLockImage.ToolTip"));
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Name = "label19";
            this.toolTip1.SetToolTip(this.label19, resources.GetString("label19.ToolTip"));
            // 
            // substrateDECheckBox
            // 
            resources.ApplyResources(this.substrateDECheckBox, "substrateDECheckBox");
            this.substrateDECheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.substrateDECheckBox.Name = "substrateDECheckBox";
            this.toolTip1.SetToolTip(this.substrateDECheckBox, resources.GetString("substrateDECheckBox.ToolTip"));
            this.substrateDECheckBox.UseVisualStyleBackColor = true;
            // 
            // solidsRow
            // 
            resources.ApplyResources(this.solidsRow, "solidsRow");
            this.solidsRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.solidsRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.solidsRow.Controls.Add(this.solidSpotsLabel);
            this.solidsRow.Controls.Add(this.spotSolidsDECheckBox);
            this.solidsRow.Controls.Add(this.spotSolidsDDCheckBox);
            this.solidsRow.Controls.Add(this.solidsLockImage);
            this.solidsRow.Controls.Add(this.solidsProcessLabel);
            this.solidsRow.Controls.Add(this.processSolidsDECheckBox);
            this.solidsRow.Controls.Add(this.processSolidsDDCheckBox);
            this.solidsRow.CornerRadius = 0;
            this.solidsRow.FillColor = System.Drawing.Color.Transparent;
            this.solidsRow.Name = "solidsRow";
            this.toolTip1.SetToolTip(this.solidsRow, resources.GetString("solidsRow.ToolTip"));
            // 
            // solidSpotsLabel
            // 
            resources.ApplyResources(this.solidSpotsLabel, "solidSpotsLabel");
            this.solidSpotsLabel.ForeColor = System.Drawing.Color.Black;
            this.solidSpotsLabel.Name = "solidSpotsLabel";
            this.toolTip1.SetToolTip(this.solidSpotsLabel, resources.GetString("solidSpotsLabel.ToolTip"));
            // 
            // spotSolidsDECheckBox
            // 
            resources.ApplyResources(this.spotSolidsDECheckBox, "spotSolidsDECheckBox");
            this.spotSolidsDECheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotSolidsDECheckBox.Name = "spotSolidsDECheckBox";
            this.toolTip1.SetToolTip(this.spotSolidsDECheckBox, resources.GetString("spotSolidsDECheckBox.ToolTip"));
            this.spotSolidsDECheckBox.UseVisualStyleBackColor = true;
            // 
            // spotSolidsDDCheckBox
            // 
            resources.ApplyResources(this.spotSolidsDDCheckBox, "spotSolidsDDCheckBox");
            this.spotSolidsDDCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotSolidsDDCheckBox.Name = "spotSolidsDDCheckBox";
            this.toolTip1.SetToolTip(this.spotSolidsDDCheckBox, resources.GetString("spotSolidsDDCheckBox.ToolTip"));
            this.spotSolidsDDCheckBox.UseVisualStyleBackColor = true;
            // 
            // solidsLockImage
            // 
            resources.ApplyResources(this.solidsLockImage, "solidsLockImage");
            this.solidsLockImage.Image = global::telraLor.Properties.Resources.padlock;
            this.solidsLockImage.Name = "solidsLockImage";
            this.toolTip1.SetToolTip(this.solidsLockImage, resources.GetString("solidsLockImage.ToolTip"));
            // 
            // solidsProcessLabel
            // 
            resources.ApplyResources(this.solidsProcessLabel, "solidsProcessLabel");
            this.solidsProcessLabel.ForeColor = System.Drawing.Color.Black;
            this.solidsProcessLabel.Name = "solidsProcessLabel";
            this.toolTip1.SetToolTip(this.solidsProcessLabel, resources.GetString("solidsProcessLabel.ToolTip"));
            // 
            // processSolidsDECheckBox
            // 
            resources.ApplyResources(this.processSolidsDECheckBox, "processSolidsDECheckBox");
            this.processSolidsDECheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.processSolidsDECheckBox.Name = "processSolidsDECheckBox";
            this.toolTip1.SetToolTip(this.processSolidsDECheckBox, resources.GetString("processSolidsDECheckBox.ToolTip"));
            this.processSolidsDECheckBox.UseVisualStyleBackColor = true;
            // 
            // processSolidsDDCheckBox
            // 
            resources.ApplyResources(this.processSolidsDDCheckBox, "processSolidsDDCheckBox");
            this.processSolidsDDCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.processSolidsDDCheckBox.Name = "processSolidsDDCheckBox";
            this.toolTip1.SetToolTip(this.processSolidsDDCheckBox, resources.GetString("processSolidsDDCheckBox.ToolTip"));
            this.processSolidsDDCheckBox.UseVisualStyleBackColor = true;
            // 
            // overprintsRow
            // 
            resources.ApplyResources(this.overprintsRow, "overprintsRow");
            this.overprintsRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.overprintsRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.overprintsRow.Controls.Add(this.overprintsLockImage);
            this.overprintsRow.Controls.Add(this.label16);
            this.overprintsRow.Controls.Add(this.overprintsDECheckBox);
            this.overprintsRow.Controls.Add(this.overprintsTrapCheckBox);
            this.overprintsRow.CornerRadius = 0;
            this.overprintsRow.FillColor = System.Drawing.Color.Transparent;
            this.overprintsRow.Name = "overprintsRow";
            this.toolTip1.SetToolTip(this.overprintsRow, resources.GetString("overprintsRow.ToolTip"));
            // 
            // overprintsLockImage
            // 
            resources.ApplyResources(this.overprintsLockImage, "overprintsLockImage");
            this.overprintsLockImage.Image = global::telraLor.Properties.Resources.padlock;
            this.overprintsLockImage.Name = "overprintsLockImage";
            this.toolTip1.SetToolTip(this.overprintsLockImage, resources.GetString("overprintsLockImage.ToolTip"));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Name = "label16";
            this.toolTip1.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            // 
            // overprintsDECheckBox
            // 
            resources.ApplyResources(this.overprintsDECheckBox, "overprintsDECheckBox");
            this.overprintsDECheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.overprintsDECheckBox.Name = "overprintsDECheckBox";
            this.toolTip1.SetToolTip(this.overprintsDECheckBox, resources.GetString("overprintsDECheckBox.ToolTip"));
            this.overprintsDECheckBox.UseVisualStyleBackColor = true;
            // 
            // overprintsTrapCheckBox
            // 
            resources.ApplyResources(this.overprintsTrapCheckBox, "overprintsTrapCheckBox");
            this.overprintsTrapCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.overprintsTrapCheckBox.Name = "overprintsTrapCheckBox";
            this.toolTip1.SetToolTip(this.overprintsTrapCheckBox, resources.GetString("overprintsTrapCheckBox.ToolTip"));
            this.overprintsTrapCheckBox.UseVisualStyleBackColor = true;
            // 
            // tintsRow
            // 
            resources.ApplyResources(this.tintsRow, "tintsRow");
            this.tintsRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tintsRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tintsRow.Controls.Add(this.tintsLockImage);
            this.tintsRow.Controls.Add(this.label3);
            this.tintsRow.Controls.Add(this.tintsTVICheckBox);
            this.tintsRow.Controls.Add(this.tintsMTSCheckBox);
            this.tintsRow.CornerRadius = 0;
            this.tintsRow.FillColor = System.Drawing.Color.Transparent;
            this.tintsRow.Name = "tintsRow";
            this.toolTip1.SetToolTip(this.tintsRow, resources.GetString("tintsRow.ToolTip"));
            // 
            // tintsLockImage
            // 
            resources.ApplyResources(this.tintsLockImage, "tintsLockImage");
            this.tintsLockImage.Image = global::telraLor.Properties.Resources.padlock;
            this.tintsLockImage.Name = "tintsLockImage";
            this.toolTip1.SetToolTip(this.tintsLockImage, resources.GetString("tintsLockImage.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // tintsTVICheckBox
            // 
            resources.ApplyResources(this.tintsTVICheckBox, "tintsTVICheckBox");
            this.tintsTVICheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintsTVICheckBox.Name = "tintsTVICheckBox";
            this.toolTip1.SetToolTip(this.tintsTVICheckBox, resources.GetString("tintsTVICheckBox.ToolTip"));
            this.tintsTVICheckBox.UseVisualStyleBackColor = true;
            // 
            // tintsMTSCheckBox
            // 
            resources.ApplyResources(this.tintsMTSCheckBox, "tintsMTSCheckBox");
            this.tintsMTSCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintsMTSCheckBox.Name = "tintsMTSCheckBox";
            this.toolTip1.SetToolTip(this.tintsMTSCheckBox, resources.GetString("tintsMTSCheckBox.ToolTip"));
            this.tintsMTSCheckBox.UseVisualStyleBackColor = true;
            // 
            // grayBalanceRow
            // 
            resources.ApplyResources(this.grayBalanceRow, "grayBalanceRow");
            this.grayBalanceRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.grayBalanceRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.grayBalanceRow.Controls.Add(this.grayBalanceLockImage);
            this.grayBalanceRow.Controls.Add(this.grayBalanceDECheckBox);
            this.grayBalanceRow.Controls.Add(this.g7LCHCheckBox);
            this.grayBalanceRow.Controls.Add(this.grayComboBox);
            this.grayBalanceRow.Controls.Add(this.g7LockImage);
            this.grayBalanceRow.CornerRadius = 0;
            this.grayBalanceRow.FillColor = System.Drawing.Color.Transparent;
            this.grayBalanceRow.Name = "grayBalanceRow";
            this.toolTip1.SetToolTip(this.grayBalanceRow, resources.GetString("grayBalanceRow.ToolTip"));
            // 
            // grayBalanceLockImage
            // 
            resources.ApplyResources(this.grayBalanceLockImage, "grayBalanceLockImage");
            this.grayBalanceLockImage.Image = global::telraLor.Properties.Resources.padlock;
            this.grayBalanceLockImage.Name = "grayBalanceLockImage";
            this.toolTip1.SetToolTip(this.grayBalanceLockImage, resources.GetString("grayBalanceLockImage.ToolTip"));
            // 
            // grayBalanceDECheckBox
            // 
            resources.ApplyResources(this.grayBalanceDECheckBox, "grayBalanceDECheckBox");
            this.grayBalanceDECheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grayBalanceDECheckBox.Name = "grayBalanceDECheckBox";
            this.toolTip1.SetToolTip(this.grayBalanceDECheckBox, resources.GetString("grayBalanceDECheckBox.ToolTip"));
            this.grayBalanceDECheckBox.UseVisualStyleBackColor = true;
            // 
            // g7LCHCheckBox
            // 
            resources.ApplyResources(this.g7LCHCheckBox, "g7LCHCheckBox");
            this.g7LCHCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.g7LCHCheckBox.Name = "g7LCHCheckBox";
            this.toolTip1.SetToolTip(this.g7LCHCheckBox, resources.GetString("g7LCHCheckBox.ToolTip"));
            this.g7LCHCheckBox.UseVisualStyleBackColor = true;
            // 
            // grayComboBox
            // 
            resources.ApplyResources(this.grayComboBox, "grayComboBox");
            this.grayComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.grayComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.grayComboBox.FormattingEnabled = true;
            this.grayComboBox.Items.AddRange(new object[] {
            resources.GetString("grayComboBox.Items"),
            resources.GetString("grayComboBox.Items1")});
            this.grayComboBox.Name = "grayComboBox";
            this.toolTip1.SetToolTip(this.grayComboBox, resources.GetString("grayComboBox.ToolTip"));
            // 
            // g7LockImage
            // 
            resources.ApplyResources(this.g7LockImage, "g7LockImage");
            this.g7LockImage.Image = global::telraLor.Properties.Resources.padlock;
            this.g7LockImage.Name = "g7LockImage";
            this.toolTip1.SetToolTip(this.g7LockImage, resources.GetString("g7LockImage.ToolTip"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panel2.Name = "panel2";
            this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            // 
            // borderPanel1
            // 
            resources.ApplyResources(this.borderPanel1, "borderPanel1");
            this.borderPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.borderPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.borderPanel1.CornerRadius = 0;
            this.borderPanel1.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel1.Name = "borderPanel1";
            this.toolTip1.SetToolTip(this.borderPanel1, resources.GetString("borderPanel1.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Image = global::telraLor.Properties.Resources.padlock;
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox1.Name = "checkBox1";
            this.toolTip1.SetToolTip(this.checkBox1, resources.GetString("checkBox1.ToolTip"));
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // borderPanel2
            // 
            resources.ApplyResources(this.borderPanel2, "borderPanel2");
            this.borderPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.borderPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.borderPanel2.CornerRadius = 0;
            this.borderPanel2.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel2.Name = "borderPanel2";
            this.toolTip1.SetToolTip(this.borderPanel2, resources.GetString("borderPanel2.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox2.Name = "checkBox2";
            this.toolTip1.SetToolTip(this.checkBox2, resources.GetString("checkBox2.ToolTip"));
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox3.Name = "checkBox3";
            this.toolTip1.SetToolTip(this.checkBox3, resources.GetString("checkBox3.ToolTip"));
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Image = global::telraLor.Properties.Resources.padlock;
            this.label8.Name = "label8";
            this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Name = "label9";
            this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox4.Name = "checkBox4";
            this.toolTip1.SetToolTip(this.checkBox4, resources.GetString("checkBox4.ToolTip"));
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox5.Name = "checkBox5";
            this.toolTip1.SetToolTip(this.checkBox5, resources.GetString("checkBox5.ToolTip"));
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // borderPanel3
            // 
            resources.ApplyResources(this.borderPanel3, "borderPanel3");
            this.borderPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.borderPanel3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.borderPanel3.CornerRadius = 0;
            this.borderPanel3.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel3.Name = "borderPanel3";
            this.toolTip1.SetToolTip(this.borderPanel3, resources.GetString("borderPanel3.ToolTip"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Image = global::telraLor.Properties.Resources.padlock;
            this.label10.Name = "label10";
            this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Name = "label11";
            this.toolTip1.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // checkBox6
            // 
            resources.ApplyResources(this.checkBox6, "checkBox6");
            this.checkBox6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox6.Name = "checkBox6";
            this.toolTip1.SetToolTip(this.checkBox6, resources.GetString("checkBox6.ToolTip"));
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            resources.ApplyResources(this.checkBox7, "checkBox7");
            this.checkBox7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox7.Name = "checkBox7";
            this.toolTip1.SetToolTip(this.checkBox7, resources.GetString("checkBox7.ToolTip"));
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // borderPanel4
            // 
            resources.ApplyResources(this.borderPanel4, "borderPanel4");
            this.borderPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.borderPanel4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.borderPanel4.CornerRadius = 0;
            this.borderPanel4.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel4.Name = "borderPanel4";
            this.toolTip1.SetToolTip(this.borderPanel4, resources.GetString("borderPanel4.ToolTip"));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Image = global::telraLor.Properties.Resources.padlock;
            this.label12.Name = "label12";
            this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // checkBox8
            // 
            resources.ApplyResources(this.checkBox8, "checkBox8");
            this.checkBox8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox8.Name = "checkBox8";
            this.toolTip1.SetToolTip(this.checkBox8, resources.GetString("checkBox8.ToolTip"));
            this.checkBox8.UseVisualStyleBackColor = true;
            // 
            // checkBox9
            // 
            resources.ApplyResources(this.checkBox9, "checkBox9");
            this.checkBox9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox9.Name = "checkBox9";
            this.toolTip1.SetToolTip(this.checkBox9, resources.GetString("checkBox9.ToolTip"));
            this.checkBox9.UseVisualStyleBackColor = true;
            // 
            // borderPanel5
            // 
            resources.ApplyResources(this.borderPanel5, "borderPanel5");
            this.borderPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.borderPanel5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.borderPanel5.CornerRadius = 0;
            this.borderPanel5.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel5.Name = "borderPanel5";
            this.toolTip1.SetToolTip(this.borderPanel5, resources.GetString("borderPanel5.ToolTip"));
            // 
            // checkBox10
            // 
            resources.ApplyResources(this.checkBox10, "checkBox10");
            this.checkBox10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox10.Name = "checkBox10";
            this.toolTip1.SetToolTip(this.checkBox10, resources.GetString("checkBox10.ToolTip"));
            this.checkBox10.UseVisualStyleBackColor = true;
            // 
            // checkBox11
            // 
            resources.ApplyResources(this.checkBox11, "checkBox11");
            this.checkBox11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox11.Name = "checkBox11";
            this.toolTip1.SetToolTip(this.checkBox11, resources.GetString("checkBox11.ToolTip"));
            this.checkBox11.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2"),
            resources.GetString("comboBox1.Items3"),
            resources.GetString("comboBox1.Items4"),
            resources.GetString("comboBox1.Items5"),
            resources.GetString("comboBox1.Items6"),
            resources.GetString("comboBox1.Items7")});
            this.comboBox1.Name = "comboBox1";
            this.toolTip1.SetToolTip(this.comboBox1, resources.GetString("comboBox1.ToolTip"));
            // 
            // SpecJobColorBarDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.greenDotMessage);
            this.Controls.Add(this.metricsGroupBox);
            this.Controls.Add(this.printDirection);
            this.Controls.Add(this.clearAllButton);
            this.Controls.Add(this.otherBox);
            this.Controls.Add(this.repeatDownButton);
            this.Controls.Add(this.patchPanel);
            this.Controls.Add(this.repeatAcrossButton);
            this.Controls.Add(this.layoutBox);
            this.Controls.Add(this.reverseButton);
            this.Controls.Add(this.spotBox);
            this.Controls.Add(this.processBox);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpecJobColorBarDlg";
            this.ShowIcon = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.layoutBox.ResumeLayout(false);
            this.layoutBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRowsDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.patchesPerRowDial)).EndInit();
            this.patchSizePanel.ResumeLayout(false);
            this.patchSizePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.patchHeightDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.patchWidthDial)).EndInit();
            this.processBox.ResumeLayout(false);
            this.processBox.PerformLayout();
            this.spotBox.ResumeLayout(false);
            this.spotBox.PerformLayout();
            this.otherBox.ResumeLayout(false);
            this.otherBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spacerDial)).EndInit();
            this.metricsGroupBox.ResumeLayout(false);
            this.metricsPanel.ResumeLayout(false);
            this.substrateRow.ResumeLayout(false);
            this.substrateRow.PerformLayout();
            this.solidsRow.ResumeLayout(false);
            this.solidsRow.PerformLayout();
            this.overprintsRow.ResumeLayout(false);
            this.overprintsRow.PerformLayout();
            this.tintsRow.ResumeLayout(false);
            this.tintsRow.PerformLayout();
            this.grayBalanceRow.ResumeLayout(false);
            this.grayBalanceRow.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
