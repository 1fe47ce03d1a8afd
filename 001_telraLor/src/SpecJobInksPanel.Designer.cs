#pragma warning disable 108,114

namespace telraLor
{
	public partial class SpecJobInksPanel : System.Windows.Forms.UserControl
    {

#region Component Designer generated code 
    /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecJobInksPanel));
			this.stdYearComboBox = new System.Windows.Forms.ComboBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.customCurveButton = new System.Windows.Forms.Button();
			this.importColorsButton = new telraLor.Common.MenuButton();
			this.importColorsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.importFromStandardsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importFromPantoneLiveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importFromOpenColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.substratePanel = new System.Windows.Forms.Panel();
			this.substrateComboBox = new System.Windows.Forms.ComboBox();
			this.subBDial = new System.Windows.Forms.NumericUpDown();
			this.subLLabel = new System.Windows.Forms.Label();
			this.subADial = new System.Windows.Forms.NumericUpDown();
			this.subALabel = new System.Windows.Forms.Label();
			this.subLDial = new System.Windows.Forms.NumericUpDown();
			this.subBLabel = new System.Windows.Forms.Label();
			this.tintsPanel = new System.Windows.Forms.Panel();
			this.tintComboBox1 = new System.Windows.Forms.ComboBox();
			this.tintLineGraph1 = new LineGraph();
			this.tintLabel1 = new System.Windows.Forms.Label();
			this.overprintsPanel = new System.Windows.Forms.Panel();
			this.overprintsBLabel = new System.Windows.Forms.Label();
			this.overprintsALabel = new System.Windows.Forms.Label();
			this.myComboBox = new System.Windows.Forms.ComboBox();
			this.overprintsTrapInfo = new System.Windows.Forms.Label();
			this.myLabel = new System.Windows.Forms.Label();
			this.cmTrapDial = new System.Windows.Forms.NumericUpDown();
			this.overprintsLLabel = new System.Windows.Forms.Label();
			this.cmBDial = new System.Windows.Forms.NumericUpDown();
			this.overprintsTrapLabel = new System.Windows.Forms.Label();
			this.cmADial = new System.Windows.Forms.NumericUpDown();
			this.cyLabel = new System.Windows.Forms.Label();
			this.cmLDial = new System.Windows.Forms.NumericUpDown();
			this.cyComboBox = new System.Windows.Forms.ComboBox();
			this.cyTrapDial = new System.Windows.Forms.NumericUpDown();
			this.cmLabel = new System.Windows.Forms.Label();
			this.cyBDial = new System.Windows.Forms.NumericUpDown();
			this.cmComboBox = new System.Windows.Forms.ComboBox();
			this.cyADial = new System.Windows.Forms.NumericUpDown();
			this.myLDial = new System.Windows.Forms.NumericUpDown();
			this.cyLDial = new System.Windows.Forms.NumericUpDown();
			this.myADial = new System.Windows.Forms.NumericUpDown();
			this.myTrapDial = new System.Windows.Forms.NumericUpDown();
			this.myBDial = new System.Windows.Forms.NumericUpDown();
			this.grayBalancePanel = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.grayBal25Label = new System.Windows.Forms.Label();
			this.grayBal75NotStd = new System.Windows.Forms.Label();
			this.grayBal100Label = new System.Windows.Forms.Label();
			this.grayBal50NotStd = new System.Windows.Forms.Label();
			this.grayBal100ComboBox = new System.Windows.Forms.ComboBox();
			this.grayBal25NotStd = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.grayBal100BDial = new System.Windows.Forms.NumericUpDown();
			this.grayBal25ComboBox = new System.Windows.Forms.ComboBox();
			this.grayBal100ADial = new System.Windows.Forms.NumericUpDown();
			this.grayBal50Label = new System.Windows.Forms.Label();
			this.grayBal100LDial = new System.Windows.Forms.NumericUpDown();
			this.grayBal50ComboBox = new System.Windows.Forms.ComboBox();
			this.grayBal75BDial = new System.Windows.Forms.NumericUpDown();
			this.grayBal75Label = new System.Windows.Forms.Label();
			this.grayBal75ADial = new System.Windows.Forms.NumericUpDown();
			this.grayBal75ComboBox = new System.Windows.Forms.ComboBox();
			this.grayBal75LDial = new System.Windows.Forms.NumericUpDown();
			this.grayBal25LDial = new System.Windows.Forms.NumericUpDown();
			this.grayBal50BDial = new System.Windows.Forms.NumericUpDown();
			this.grayBal25ADial = new System.Windows.Forms.NumericUpDown();
			this.grayBal50ADial = new System.Windows.Forms.NumericUpDown();
			this.grayBal25BDial = new System.Windows.Forms.NumericUpDown();
			this.grayBal50LDial = new System.Windows.Forms.NumericUpDown();
			this.g7Panel = new System.Windows.Forms.Panel();
			this.g7_NPDCBox = new System.Windows.Forms.Panel();
			this.label17 = new System.Windows.Forms.Label();
			this.g7KLLabel = new System.Windows.Forms.Label();
			this.g7_k25Label = new System.Windows.Forms.Label();
			this.g7_k75LDial = new System.Windows.Forms.NumericUpDown();
			this.g7_k50ComboBox = new System.Windows.Forms.ComboBox();
			this.g7_k75DDial = new System.Windows.Forms.NumericUpDown();
			this.g7_k50Label = new System.Windows.Forms.Label();
			this.g7_k50LDial = new System.Windows.Forms.NumericUpDown();
			this.g7_k25ComboBox = new System.Windows.Forms.ComboBox();
			this.g7_k50DDial = new System.Windows.Forms.NumericUpDown();
			this.g7_k75ComboBox = new System.Windows.Forms.ComboBox();
			this.g7_k25LDial = new System.Windows.Forms.NumericUpDown();
			this.g7_k75Label = new System.Windows.Forms.Label();
			this.g7_k25DDial = new System.Windows.Forms.NumericUpDown();
			this.g7KDensityLabel = new System.Windows.Forms.Label();
			this.g7_grayBalBox = new System.Windows.Forms.Panel();
			this.label12 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.g7_cmy100Label = new System.Windows.Forms.Label();
			this.g7_25DDial = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.g7_25BDial = new System.Windows.Forms.NumericUpDown();
			this.g7_100BDial = new System.Windows.Forms.NumericUpDown();
			this.g7CMYDensityLabel = new System.Windows.Forms.Label();
			this.g7_cmy100ComboBox = new System.Windows.Forms.ComboBox();
			this.g7_100ADial = new System.Windows.Forms.NumericUpDown();
			this.g7_50LDial = new System.Windows.Forms.NumericUpDown();
			this.g7_cmy25Label = new System.Windows.Forms.Label();
			this.g7_25ADial = new System.Windows.Forms.NumericUpDown();
			this.g7_100LDial = new System.Windows.Forms.NumericUpDown();
			this.g7_50ADial = new System.Windows.Forms.NumericUpDown();
			this.g7_cmy50ComboBox = new System.Windows.Forms.ComboBox();
			this.g7_25LDial = new System.Windows.Forms.NumericUpDown();
			this.g7_75DDial = new System.Windows.Forms.NumericUpDown();
			this.g7_50BDial = new System.Windows.Forms.NumericUpDown();
			this.g7_cmy50Label = new System.Windows.Forms.Label();
			this.g7CMYLabLabel = new System.Windows.Forms.Label();
			this.g7_75BDial = new System.Windows.Forms.NumericUpDown();
			this.g7_50DDial = new System.Windows.Forms.NumericUpDown();
			this.g7_cmy25ComboBox = new System.Windows.Forms.ComboBox();
			this.g7_cmy75Label = new System.Windows.Forms.Label();
			this.g7_75ADial = new System.Windows.Forms.NumericUpDown();
			this.g7_75LDial = new System.Windows.Forms.NumericUpDown();
			this.g7_cmy75ComboBox = new System.Windows.Forms.ComboBox();
			this.solidsPanel = new System.Windows.Forms.Panel();
			this.b_label = new System.Windows.Forms.Label();
			this.a_label = new System.Windows.Forms.Label();
			this.solidComboBox1 = new System.Windows.Forms.ComboBox();
			this.densityInfo = new System.Windows.Forms.Label();
			this.solidLabel1 = new System.Windows.Forms.Label();
			this.solidDDial1 = new System.Windows.Forms.NumericUpDown();
			this.L_label = new System.Windows.Forms.Label();
			this.solidBDial1 = new System.Windows.Forms.NumericUpDown();
			this.densityLabel = new System.Windows.Forms.Label();
			this.solidADial1 = new System.Windows.Forms.NumericUpDown();
			this.solidLDial1 = new System.Windows.Forms.NumericUpDown();
			this.stdBackerComboBox = new System.Windows.Forms.ComboBox();
			this.customLabel = new System.Windows.Forms.Label();
			this.standardLabel = new System.Windows.Forms.Label();
			this.aniloxComboBox = new System.Windows.Forms.ComboBox();
			this.aniloxLabel = new System.Windows.Forms.Label();
			this.substrateBorder = new System.Windows.Forms.Panel();
			this.solidsBorder = new System.Windows.Forms.Panel();
			this.tintsBorder = new System.Windows.Forms.Panel();
			this.overprintsBorder = new System.Windows.Forms.Panel();
			this.grayBalanceBorder = new System.Windows.Forms.Panel();
			this.g7Border = new System.Windows.Forms.Panel();
			this.topBox = new System.Windows.Forms.GroupBox();
			this.scrollPanel = new System.Windows.Forms.Panel();
			this.tintsTitle = new System.Windows.Forms.Label();
			this.g7Title = new System.Windows.Forms.Label();
			this.grayBalanceTitle = new System.Windows.Forms.Label();
			this.overprintsTitle = new System.Windows.Forms.Label();
			this.solidsTitle = new System.Windows.Forms.Label();
			this.substrateTitle = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.importColorsContextMenuStrip.SuspendLayout();
			this.substratePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.subBDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.subADial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.subLDial)).BeginInit();
			this.tintsPanel.SuspendLayout();
			this.overprintsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmTrapDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmBDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmADial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmLDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cyTrapDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cyBDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cyADial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myLDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cyLDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myADial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myTrapDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myBDial)).BeginInit();
			this.grayBalancePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grayBal100BDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal100ADial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal100LDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal75BDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal75ADial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal75LDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal25LDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal50BDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal25ADial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal50ADial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal25BDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal50LDial)).BeginInit();
			this.g7Panel.SuspendLayout();
			this.g7_NPDCBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.g7_k75LDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_k75DDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_k50LDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_k50DDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_k25LDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_k25DDial)).BeginInit();
			this.g7_grayBalBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.g7_25DDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_25BDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_100BDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_100ADial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_50LDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_25ADial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_100LDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_50ADial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_25LDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_75DDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_50BDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_75BDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_50DDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_75ADial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_75LDial)).BeginInit();
			this.solidsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.solidDDial1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solidBDial1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solidADial1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solidLDial1)).BeginInit();
			this.substrateBorder.SuspendLayout();
			this.solidsBorder.SuspendLayout();
			this.tintsBorder.SuspendLayout();
			this.overprintsBorder.SuspendLayout();
			this.grayBalanceBorder.SuspendLayout();
			this.g7Border.SuspendLayout();
			this.topBox.SuspendLayout();
			this.scrollPanel.SuspendLayout();
			this.SuspendLayout();
			this.stdYearComboBox.BackColor = System.Drawing.Color.White;
			this.stdYearComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.stdYearComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.stdYearComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.stdYearComboBox.DropDownWidth = 300;
			resources.ApplyResources(this.stdYearComboBox, "stdYearComboBox");
			this.stdYearComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.stdYearComboBox.FormattingEnabled = true;
			this.stdYearComboBox.Name = "stdYearComboBox";
			resources.ApplyResources(this.customCurveButton, "customCurveButton");
			this.customCurveButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.customCurveButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.customCurveButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.customCurveButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.customCurveButton.Name = "customCurveButton";
			this.toolTip1.SetToolTip(this.customCurveButton, resources.GetString("customCurveButton.ToolTip"));
			this.customCurveButton.UseVisualStyleBackColor = false;
			resources.ApplyResources(this.importColorsButton, "importColorsButton");
			this.importColorsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.importColorsButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.importColorsButton.Image = global::telraLor.Properties.Resources.down_arrow_sm;
			this.importColorsButton.Menu = this.importColorsContextMenuStrip;
			this.importColorsButton.Name = "importColorsButton";
			this.toolTip1.SetToolTip(this.importColorsButton, resources.GetString("importColorsButton.ToolTip"));
			this.importColorsButton.UseVisualStyleBackColor = true;
			this.importColorsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importFromStandardsMenuItem,
            this.importFromPantoneLiveMenuItem,
            this.importFromOpenColorMenuItem});
			this.importColorsContextMenuStrip.Name = "importColorsContextMenuStrip";
			resources.ApplyResources(this.importColorsContextMenuStrip, "importColorsContextMenuStrip");
			this.importFromStandardsMenuItem.Name = "importFromStandardsMenuItem";
			resources.ApplyResources(this.importFromStandardsMenuItem, "importFromStandardsMenuItem");
			this.importFromPantoneLiveMenuItem.Name = "importFromPantoneLiveMenuItem";
			resources.ApplyResources(this.importFromPantoneLiveMenuItem, "importFromPantoneLiveMenuItem");
			this.importFromOpenColorMenuItem.Name = "importFromOpenColorMenuItem";
			resources.ApplyResources(this.importFromOpenColorMenuItem, "importFromOpenColorMenuItem");
			this.substratePanel.BackColor = System.Drawing.Color.White;
			this.substratePanel.Controls.Add(this.substrateComboBox);
			this.substratePanel.Controls.Add(this.subBDial);
			this.substratePanel.Controls.Add(this.subLLabel);
			this.substratePanel.Controls.Add(this.subADial);
			this.substratePanel.Controls.Add(this.subALabel);
			this.substratePanel.Controls.Add(this.subLDial);
			this.substratePanel.Controls.Add(this.subBLabel);
			resources.ApplyResources(this.substratePanel, "substratePanel");
			this.substratePanel.Name = "substratePanel";
			this.substrateComboBox.BackColor = System.Drawing.Color.White;
			this.substrateComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.substrateComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.substrateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.substrateComboBox, "substrateComboBox");
			this.substrateComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.substrateComboBox.FormattingEnabled = true;
			this.substrateComboBox.Name = "substrateComboBox";
			this.subBDial.BackColor = System.Drawing.Color.White;
			this.subBDial.DecimalPlaces = 2;
			resources.ApplyResources(this.subBDial, "subBDial");
			this.subBDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.subBDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.subBDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.subBDial.Name = "subBDial";
			this.subBDial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.subBDial.DoubleClick += new System.EventHandler(this.subBDial_DoubleClick);
			resources.ApplyResources(this.subLLabel, "subLLabel");
			this.subLLabel.Name = "subLLabel";
			this.subADial.BackColor = System.Drawing.Color.White;
			this.subADial.DecimalPlaces = 2;
			resources.ApplyResources(this.subADial, "subADial");
			this.subADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.subADial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.subADial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.subADial.Name = "subADial";
			this.subADial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.subADial.DoubleClick += new System.EventHandler(this.subADial_DoubleClick);
			this.subADial.Enter += new System.EventHandler(this.subADial_Enter);
			resources.ApplyResources(this.subALabel, "subALabel");
			this.subALabel.Name = "subALabel";
			this.subLDial.BackColor = System.Drawing.Color.White;
			this.subLDial.DecimalPlaces = 2;
			resources.ApplyResources(this.subLDial, "subLDial");
			this.subLDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.subLDial.Name = "subLDial";
			this.subLDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.subLDial.DoubleClick += new System.EventHandler(this.subLDial_DoubleClick);
			this.subLDial.Enter += new System.EventHandler(this.subLDial_Enter);
			resources.ApplyResources(this.subBLabel, "subBLabel");
			this.subBLabel.Name = "subBLabel";
			resources.ApplyResources(this.tintsPanel, "tintsPanel");
			this.tintsPanel.BackColor = System.Drawing.Color.White;
			this.tintsPanel.Controls.Add(this.tintComboBox1);
			this.tintsPanel.Controls.Add(this.tintLineGraph1);
			this.tintsPanel.Controls.Add(this.tintLabel1);
			this.tintsPanel.Name = "tintsPanel";
			this.tintComboBox1.BackColor = System.Drawing.Color.White;
			this.tintComboBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tintComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.tintComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.tintComboBox1, "tintComboBox1");
			this.tintComboBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.tintComboBox1.FormattingEnabled = true;
			this.tintComboBox1.Items.AddRange(new object[] {
            resources.GetString("tintComboBox1.Items"),
            resources.GetString("tintComboBox1.Items1"),
            resources.GetString("tintComboBox1.Items2"),
            resources.GetString("tintComboBox1.Items3"),
            resources.GetString("tintComboBox1.Items4")});
			this.tintComboBox1.Name = "tintComboBox1";
			this.tintLineGraph1.A_InkCheckCurve = null;
			this.tintLineGraph1.AniloxValues = null;
			this.tintLineGraph1.AxisLabelFont = new System.Drawing.Font("Segoe UI", 8F);
			this.tintLineGraph1.AxisTitleFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.tintLineGraph1.AxisTitleX = "";
			this.tintLineGraph1.AxisTitleY = "";
			this.tintLineGraph1.B_InkCheckCurve = null;
			this.tintLineGraph1.BackColor = System.Drawing.Color.Transparent;
			this.tintLineGraph1.BorderColor = System.Drawing.Color.Gray;
			this.tintLineGraph1.BottomMargin = 14;
			this.tintLineGraph1.CornerRadius = 1;
			this.tintLineGraph1.CurveCount = 1;
			this.tintLineGraph1.CurveIntersection = null;
			resources.ApplyResources(this.tintLineGraph1, "tintLineGraph1");
			this.tintLineGraph1.GraphBackColor = System.Drawing.Color.White;
			this.tintLineGraph1.GridColor = System.Drawing.Color.White;
			this.tintLineGraph1.InkCheckBestMatch = ((System.Drawing.PointF)(resources.GetObject("tintLineGraph1.InkCheckBestMatch")));
			this.tintLineGraph1.InkCheckCurve = null;
			this.tintLineGraph1.InkCheckSampleLine = ((System.Drawing.PointF)(resources.GetObject("tintLineGraph1.InkCheckSampleLine")));
			this.tintLineGraph1.LabelCountX = 11;
			this.tintLineGraph1.LabelCountY = 5;
			this.tintLineGraph1.LabelDecimalPlacesX = 0;
			this.tintLineGraph1.LabelDecimalPlacesY = 0;
			this.tintLineGraph1.LeftMargin = 50;
			this.tintLineGraph1.MaxGoodY = 0D;
			this.tintLineGraph1.MaxX = 100D;
			this.tintLineGraph1.MaxY = 40D;
			this.tintLineGraph1.Middle_InkCheckCurve = null;
			this.tintLineGraph1.MinGoodY = 0D;
			this.tintLineGraph1.MinX = 0D;
			this.tintLineGraph1.MinY = 0D;
			this.tintLineGraph1.Name = "tintLineGraph1";
			this.tintLineGraph1.PageIndex = 0;
			this.tintLineGraph1.RightMargin = 10;
			this.tintLineGraph1.ScansPerPage = 0;
			this.tintLineGraph1.ShowDensitySpread = false;
			this.tintLineGraph1.ShowPoints = true;
			this.tintLineGraph1.ShowSpectrumOnXAxis = false;
			this.tintLineGraph1.ShowToolTip = true;
			this.tintLineGraph1.ShowValues = false;
			this.tintLineGraph1.ToleranceDE = -1D;
			this.tintLineGraph1.ToolTipText = null;
			this.tintLineGraph1.TopMargin = 8;
			this.tintLineGraph1.UseCurvePointsToLabelXAxis = false;
			resources.ApplyResources(this.tintLabel1, "tintLabel1");
			this.tintLabel1.Name = "tintLabel1";
			this.overprintsPanel.BackColor = System.Drawing.Color.White;
			this.overprintsPanel.Controls.Add(this.overprintsBLabel);
			this.overprintsPanel.Controls.Add(this.overprintsALabel);
			this.overprintsPanel.Controls.Add(this.myComboBox);
			this.overprintsPanel.Controls.Add(this.overprintsTrapInfo);
			this.overprintsPanel.Controls.Add(this.myLabel);
			this.overprintsPanel.Controls.Add(this.cmTrapDial);
			this.overprintsPanel.Controls.Add(this.overprintsLLabel);
			this.overprintsPanel.Controls.Add(this.cmBDial);
			this.overprintsPanel.Controls.Add(this.overprintsTrapLabel);
			this.overprintsPanel.Controls.Add(this.cmADial);
			this.overprintsPanel.Controls.Add(this.cyLabel);
			this.overprintsPanel.Controls.Add(this.cmLDial);
			this.overprintsPanel.Controls.Add(this.cyComboBox);
			this.overprintsPanel.Controls.Add(this.cyTrapDial);
			this.overprintsPanel.Controls.Add(this.cmLabel);
			this.overprintsPanel.Controls.Add(this.cyBDial);
			this.overprintsPanel.Controls.Add(this.cmComboBox);
			this.overprintsPanel.Controls.Add(this.cyADial);
			this.overprintsPanel.Controls.Add(this.myLDial);
			this.overprintsPanel.Controls.Add(this.cyLDial);
			this.overprintsPanel.Controls.Add(this.myADial);
			this.overprintsPanel.Controls.Add(this.myTrapDial);
			this.overprintsPanel.Controls.Add(this.myBDial);
			resources.ApplyResources(this.overprintsPanel, "overprintsPanel");
			this.overprintsPanel.Name = "overprintsPanel";
			resources.ApplyResources(this.overprintsBLabel, "overprintsBLabel");
			this.overprintsBLabel.Name = "overprintsBLabel";
			resources.ApplyResources(this.overprintsALabel, "overprintsALabel");
			this.overprintsALabel.Name = "overprintsALabel";
			this.myComboBox.BackColor = System.Drawing.Color.White;
			this.myComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.myComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.myComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.myComboBox, "myComboBox");
			this.myComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.myComboBox.FormattingEnabled = true;
			this.myComboBox.Name = "myComboBox";
			resources.ApplyResources(this.overprintsTrapInfo, "overprintsTrapInfo");
			this.overprintsTrapInfo.Name = "overprintsTrapInfo";
			resources.ApplyResources(this.myLabel, "myLabel");
			this.myLabel.Name = "myLabel";
			this.cmTrapDial.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.cmTrapDial, "cmTrapDial");
			this.cmTrapDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.cmTrapDial.Name = "cmTrapDial";
			this.cmTrapDial.Tag = "0";
			this.cmTrapDial.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
			this.cmTrapDial.DoubleClick += new System.EventHandler(this.cmTrapDial_DoubleClick);
			resources.ApplyResources(this.overprintsLLabel, "overprintsLLabel");
			this.overprintsLLabel.Name = "overprintsLLabel";
			this.cmBDial.BackColor = System.Drawing.Color.White;
			this.cmBDial.DecimalPlaces = 2;
			resources.ApplyResources(this.cmBDial, "cmBDial");
			this.cmBDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.cmBDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.cmBDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.cmBDial.Name = "cmBDial";
			this.cmBDial.Tag = "0";
			this.cmBDial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.cmBDial.DoubleClick += new System.EventHandler(this.cmBDial_DoubleClick);
			this.cmBDial.Enter += new System.EventHandler(this.cmBDial_Enter);
			resources.ApplyResources(this.overprintsTrapLabel, "overprintsTrapLabel");
			this.overprintsTrapLabel.Name = "overprintsTrapLabel";
			this.cmADial.BackColor = System.Drawing.Color.White;
			this.cmADial.DecimalPlaces = 2;
			resources.ApplyResources(this.cmADial, "cmADial");
			this.cmADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.cmADial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.cmADial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.cmADial.Name = "cmADial";
			this.cmADial.Tag = "0";
			this.cmADial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.cmADial.DoubleClick += new System.EventHandler(this.cmADial_DoubleClick);
			this.cmADial.Enter += new System.EventHandler(this.cmADial_Enter);
			resources.ApplyResources(this.cyLabel, "cyLabel");
			this.cyLabel.Name = "cyLabel";
			this.cmLDial.BackColor = System.Drawing.Color.White;
			this.cmLDial.DecimalPlaces = 2;
			resources.ApplyResources(this.cmLDial, "cmLDial");
			this.cmLDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.cmLDial.Name = "cmLDial";
			this.cmLDial.Tag = "0";
			this.cmLDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.cmLDial.DoubleClick += new System.EventHandler(this.cmLDial_DoubleClick);
			this.cmLDial.Enter += new System.EventHandler(this.cmLDial_Enter);
			this.cyComboBox.BackColor = System.Drawing.Color.White;
			this.cyComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cyComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cyComboBox, "cyComboBox");
			this.cyComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.cyComboBox.FormattingEnabled = true;
			this.cyComboBox.Name = "cyComboBox";
			this.cyTrapDial.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.cyTrapDial, "cyTrapDial");
			this.cyTrapDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.cyTrapDial.Name = "cyTrapDial";
			this.cyTrapDial.Tag = "0";
			this.cyTrapDial.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
			this.cyTrapDial.DoubleClick += new System.EventHandler(this.cyTrapDial_DoubleClick);
			this.cyTrapDial.Enter += new System.EventHandler(this.cyTrapDial_Enter);
			resources.ApplyResources(this.cmLabel, "cmLabel");
			this.cmLabel.Name = "cmLabel";
			this.cyBDial.BackColor = System.Drawing.Color.White;
			this.cyBDial.DecimalPlaces = 2;
			resources.ApplyResources(this.cyBDial, "cyBDial");
			this.cyBDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.cyBDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.cyBDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.cyBDial.Name = "cyBDial";
			this.cyBDial.Tag = "0";
			this.cyBDial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.cyBDial.DoubleClick += new System.EventHandler(this.cyBDial_DoubleClick);
			this.cyBDial.Enter += new System.EventHandler(this.cyBDial_Enter);
			this.cmComboBox.BackColor = System.Drawing.Color.White;
			this.cmComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmComboBox, "cmComboBox");
			this.cmComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.cmComboBox.FormattingEnabled = true;
			this.cmComboBox.Name = "cmComboBox";
			this.cyADial.BackColor = System.Drawing.Color.White;
			this.cyADial.DecimalPlaces = 2;
			resources.ApplyResources(this.cyADial, "cyADial");
			this.cyADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.cyADial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.cyADial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.cyADial.Name = "cyADial";
			this.cyADial.Tag = "0";
			this.cyADial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.cyADial.DoubleClick += new System.EventHandler(this.cyADial_DoubleClick);
			this.cyADial.Enter += new System.EventHandler(this.cyADial_Enter);
			this.myLDial.BackColor = System.Drawing.Color.White;
			this.myLDial.DecimalPlaces = 2;
			resources.ApplyResources(this.myLDial, "myLDial");
			this.myLDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.myLDial.Name = "myLDial";
			this.myLDial.Tag = "0";
			this.myLDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.myLDial.DoubleClick += new System.EventHandler(this.myLDial_DoubleClick);
			this.myLDial.Enter += new System.EventHandler(this.myLDial_Enter);
			this.cyLDial.BackColor = System.Drawing.Color.White;
			this.cyLDial.DecimalPlaces = 2;
			resources.ApplyResources(this.cyLDial, "cyLDial");
			this.cyLDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.cyLDial.Name = "cyLDial";
			this.cyLDial.Tag = "0";
			this.cyLDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.cyLDial.DoubleClick += new System.EventHandler(this.cyLDial_DoubleClick);
			this.cyLDial.Enter += new System.EventHandler(this.cyLDial_Enter);
			this.myADial.BackColor = System.Drawing.Color.White;
			this.myADial.DecimalPlaces = 2;
			resources.ApplyResources(this.myADial, "myADial");
			this.myADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.myADial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.myADial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.myADial.Name = "myADial";
			this.myADial.Tag = "0";
			this.myADial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.myADial.DoubleClick += new System.EventHandler(this.myADial_DoubleClick);
			this.myADial.Enter += new System.EventHandler(this.myADial_Enter);
			this.myTrapDial.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.myTrapDial, "myTrapDial");
			this.myTrapDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.myTrapDial.Name = "myTrapDial";
			this.myTrapDial.Tag = "0";
			this.myTrapDial.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
			this.myTrapDial.DoubleClick += new System.EventHandler(this.myTrapDial_DoubleClick);
			this.myTrapDial.Enter += new System.EventHandler(this.myTrapDial_Enter);
			this.myBDial.BackColor = System.Drawing.Color.White;
			this.myBDial.DecimalPlaces = 2;
			resources.ApplyResources(this.myBDial, "myBDial");
			this.myBDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.myBDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.myBDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.myBDial.Name = "myBDial";
			this.myBDial.Tag = "0";
			this.myBDial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.myBDial.DoubleClick += new System.EventHandler(this.myBDial_DoubleClick);
			this.myBDial.Enter += new System.EventHandler(this.myBDial_Enter);
			this.grayBalancePanel.BackColor = System.Drawing.Color.White;
			this.grayBalancePanel.Controls.Add(this.label8);
			this.grayBalancePanel.Controls.Add(this.label7);
			this.grayBalancePanel.Controls.Add(this.grayBal25Label);
			this.grayBalancePanel.Controls.Add(this.grayBal75NotStd);
			this.grayBalancePanel.Controls.Add(this.grayBal100Label);
			this.grayBalancePanel.Controls.Add(this.grayBal50NotStd);
			this.grayBalancePanel.Controls.Add(this.grayBal100ComboBox);
			this.grayBalancePanel.Controls.Add(this.grayBal25NotStd);
			this.grayBalancePanel.Controls.Add(this.label5);
			this.grayBalancePanel.Controls.Add(this.grayBal100BDial);
			this.grayBalancePanel.Controls.Add(this.grayBal25ComboBox);
			this.grayBalancePanel.Controls.Add(this.grayBal100ADial);
			this.grayBalancePanel.Controls.Add(this.grayBal50Label);
			this.grayBalancePanel.Controls.Add(this.grayBal100LDial);
			this.grayBalancePanel.Controls.Add(this.grayBal50ComboBox);
			this.grayBalancePanel.Controls.Add(this.grayBal75BDial);
			this.grayBalancePanel.Controls.Add(this.grayBal75Label);
			this.grayBalancePanel.Controls.Add(this.grayBal75ADial);
			this.grayBalancePanel.Controls.Add(this.grayBal75ComboBox);
			this.grayBalancePanel.Controls.Add(this.grayBal75LDial);
			this.grayBalancePanel.Controls.Add(this.grayBal25LDial);
			this.grayBalancePanel.Controls.Add(this.grayBal50BDial);
			this.grayBalancePanel.Controls.Add(this.grayBal25ADial);
			this.grayBalancePanel.Controls.Add(this.grayBal50ADial);
			this.grayBalancePanel.Controls.Add(this.grayBal25BDial);
			this.grayBalancePanel.Controls.Add(this.grayBal50LDial);
			resources.ApplyResources(this.grayBalancePanel, "grayBalancePanel");
			this.grayBalancePanel.Name = "grayBalancePanel";
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			resources.ApplyResources(this.grayBal25Label, "grayBal25Label");
			this.grayBal25Label.Name = "grayBal25Label";
			resources.ApplyResources(this.grayBal75NotStd, "grayBal75NotStd");
			this.grayBal75NotStd.Name = "grayBal75NotStd";
			resources.ApplyResources(this.grayBal100Label, "grayBal100Label");
			this.grayBal100Label.Name = "grayBal100Label";
			resources.ApplyResources(this.grayBal50NotStd, "grayBal50NotStd");
			this.grayBal50NotStd.Name = "grayBal50NotStd";
			this.grayBal100ComboBox.BackColor = System.Drawing.Color.White;
			this.grayBal100ComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.grayBal100ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.grayBal100ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.grayBal100ComboBox, "grayBal100ComboBox");
			this.grayBal100ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal100ComboBox.FormattingEnabled = true;
			this.grayBal100ComboBox.Name = "grayBal100ComboBox";
			resources.ApplyResources(this.grayBal25NotStd, "grayBal25NotStd");
			this.grayBal25NotStd.Name = "grayBal25NotStd";
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.grayBal100BDial.BackColor = System.Drawing.Color.White;
			this.grayBal100BDial.DecimalPlaces = 2;
			resources.ApplyResources(this.grayBal100BDial, "grayBal100BDial");
			this.grayBal100BDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal100BDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.grayBal100BDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal100BDial.Name = "grayBal100BDial";
			this.grayBal100BDial.Tag = "0";
			this.grayBal100BDial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal100BDial.DoubleClick += new System.EventHandler(this.grayBal100BDial_DoubleClick);
			this.grayBal25ComboBox.BackColor = System.Drawing.Color.White;
			this.grayBal25ComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.grayBal25ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.grayBal25ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.grayBal25ComboBox, "grayBal25ComboBox");
			this.grayBal25ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal25ComboBox.FormattingEnabled = true;
			this.grayBal25ComboBox.Name = "grayBal25ComboBox";
			this.grayBal100ADial.BackColor = System.Drawing.Color.White;
			this.grayBal100ADial.DecimalPlaces = 2;
			resources.ApplyResources(this.grayBal100ADial, "grayBal100ADial");
			this.grayBal100ADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal100ADial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.grayBal100ADial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal100ADial.Name = "grayBal100ADial";
			this.grayBal100ADial.Tag = "0";
			this.grayBal100ADial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal100ADial.DoubleClick += new System.EventHandler(this.grayBal100ADial_DoubleClick);
			this.grayBal100ADial.Enter += new System.EventHandler(this.grayBal100ADial_Enter);
			resources.ApplyResources(this.grayBal50Label, "grayBal50Label");
			this.grayBal50Label.Name = "grayBal50Label";
			this.grayBal100LDial.BackColor = System.Drawing.Color.White;
			this.grayBal100LDial.DecimalPlaces = 2;
			resources.ApplyResources(this.grayBal100LDial, "grayBal100LDial");
			this.grayBal100LDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal100LDial.Name = "grayBal100LDial";
			this.grayBal100LDial.Tag = "0";
			this.grayBal100LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.grayBal100LDial.DoubleClick += new System.EventHandler(this.grayBal100LDial_DoubleClick);
			this.grayBal100LDial.Enter += new System.EventHandler(this.grayBal100LDial_Enter);
			this.grayBal50ComboBox.BackColor = System.Drawing.Color.White;
			this.grayBal50ComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.grayBal50ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.grayBal50ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.grayBal50ComboBox, "grayBal50ComboBox");
			this.grayBal50ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal50ComboBox.FormattingEnabled = true;
			this.grayBal50ComboBox.Name = "grayBal50ComboBox";
			this.grayBal75BDial.BackColor = System.Drawing.Color.White;
			this.grayBal75BDial.DecimalPlaces = 2;
			resources.ApplyResources(this.grayBal75BDial, "grayBal75BDial");
			this.grayBal75BDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal75BDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.grayBal75BDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal75BDial.Name = "grayBal75BDial";
			this.grayBal75BDial.Tag = "0";
			this.grayBal75BDial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal75BDial.DoubleClick += new System.EventHandler(this.grayBal75BDial_DoubleClick);
			this.grayBal75BDial.Enter += new System.EventHandler(this.grayBal75BDial_Enter);
			resources.ApplyResources(this.grayBal75Label, "grayBal75Label");
			this.grayBal75Label.Name = "grayBal75Label";
			this.grayBal75ADial.BackColor = System.Drawing.Color.White;
			this.grayBal75ADial.DecimalPlaces = 2;
			resources.ApplyResources(this.grayBal75ADial, "grayBal75ADial");
			this.grayBal75ADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal75ADial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.grayBal75ADial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal75ADial.Name = "grayBal75ADial";
			this.grayBal75ADial.Tag = "0";
			this.grayBal75ADial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal75ADial.DoubleClick += new System.EventHandler(this.grayBal75ADial_DoubleClick);
			this.grayBal75ADial.Enter += new System.EventHandler(this.grayBal75ADial_Enter);
			this.grayBal75ComboBox.BackColor = System.Drawing.Color.White;
			this.grayBal75ComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.grayBal75ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.grayBal75ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.grayBal75ComboBox, "grayBal75ComboBox");
			this.grayBal75ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal75ComboBox.FormattingEnabled = true;
			this.grayBal75ComboBox.Name = "grayBal75ComboBox";
			this.grayBal75LDial.BackColor = System.Drawing.Color.White;
			this.grayBal75LDial.DecimalPlaces = 2;
			resources.ApplyResources(this.grayBal75LDial, "grayBal75LDial");
			this.grayBal75LDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal75LDial.Name = "grayBal75LDial";
			this.grayBal75LDial.Tag = "0";
			this.grayBal75LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.grayBal75LDial.DoubleClick += new System.EventHandler(this.grayBal75LDial_DoubleClick);
			this.grayBal75LDial.Enter += new System.EventHandler(this.grayBal75LDial_Enter);
			this.grayBal25LDial.BackColor = System.Drawing.Color.White;
			this.grayBal25LDial.DecimalPlaces = 2;
			resources.ApplyResources(this.grayBal25LDial, "grayBal25LDial");
			this.grayBal25LDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal25LDial.Name = "grayBal25LDial";
			this.grayBal25LDial.Tag = "0";
			this.grayBal25LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.grayBal25LDial.DoubleClick += new System.EventHandler(this.grayBal25LDial_DoubleClick);
			this.grayBal25LDial.Enter += new System.EventHandler(this.grayBal25LDial_Enter);
			this.grayBal50BDial.BackColor = System.Drawing.Color.White;
			this.grayBal50BDial.DecimalPlaces = 2;
			resources.ApplyResources(this.grayBal50BDial, "grayBal50BDial");
			this.grayBal50BDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal50BDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.grayBal50BDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal50BDial.Name = "grayBal50BDial";
			this.grayBal50BDial.Tag = "0";
			this.grayBal50BDial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal50BDial.DoubleClick += new System.EventHandler(this.grayBal50BDial_DoubleClick);
			this.grayBal50BDial.Enter += new System.EventHandler(this.grayBal50BDial_Enter);
			this.grayBal25ADial.BackColor = System.Drawing.Color.White;
			this.grayBal25ADial.DecimalPlaces = 2;
			resources.ApplyResources(this.grayBal25ADial, "grayBal25ADial");
			this.grayBal25ADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal25ADial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.grayBal25ADial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal25ADial.Name = "grayBal25ADial";
			this.grayBal25ADial.Tag = "0";
			this.grayBal25ADial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal25ADial.DoubleClick += new System.EventHandler(this.grayBal25ADial_DoubleClick);
			this.grayBal25ADial.Enter += new System.EventHandler(this.grayBal25ADial_Enter);
			this.grayBal50ADial.BackColor = System.Drawing.Color.White;
			this.grayBal50ADial.DecimalPlaces = 2;
			resources.ApplyResources(this.grayBal50ADial, "grayBal50ADial");
			this.grayBal50ADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal50ADial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.grayBal50ADial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal50ADial.Name = "grayBal50ADial";
			this.grayBal50ADial.Tag = "0";
			this.grayBal50ADial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal50ADial.DoubleClick += new System.EventHandler(this.grayBal50ADial_DoubleClick);
			this.grayBal50ADial.Enter += new System.EventHandler(this.grayBal50ADial_Enter);
			this.grayBal25BDial.BackColor = System.Drawing.Color.White;
			this.grayBal25BDial.DecimalPlaces = 2;
			resources.ApplyResources(this.grayBal25BDial, "grayBal25BDial");
			this.grayBal25BDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal25BDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.grayBal25BDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal25BDial.Name = "grayBal25BDial";
			this.grayBal25BDial.Tag = "0";
			this.grayBal25BDial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.grayBal25BDial.DoubleClick += new System.EventHandler(this.grayBal25BDial_DoubleClick);
			this.grayBal25BDial.Enter += new System.EventHandler(this.grayBal25BDial_Enter);
			this.grayBal50LDial.BackColor = System.Drawing.Color.White;
			this.grayBal50LDial.DecimalPlaces = 2;
			resources.ApplyResources(this.grayBal50LDial, "grayBal50LDial");
			this.grayBal50LDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.grayBal50LDial.Name = "grayBal50LDial";
			this.grayBal50LDial.Tag = "0";
			this.grayBal50LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.grayBal50LDial.DoubleClick += new System.EventHandler(this.grayBal50LDial_DoubleClick);
			this.grayBal50LDial.Enter += new System.EventHandler(this.grayBal50LDial_Enter);
			this.g7Panel.BackColor = System.Drawing.Color.White;
			this.g7Panel.Controls.Add(this.g7_NPDCBox);
			this.g7Panel.Controls.Add(this.g7_grayBalBox);
			resources.ApplyResources(this.g7Panel, "g7Panel");
			this.g7Panel.Name = "g7Panel";
			this.g7_NPDCBox.Controls.Add(this.label17);
			this.g7_NPDCBox.Controls.Add(this.g7KLLabel);
			this.g7_NPDCBox.Controls.Add(this.g7_k25Label);
			this.g7_NPDCBox.Controls.Add(this.g7_k75LDial);
			this.g7_NPDCBox.Controls.Add(this.g7_k50ComboBox);
			this.g7_NPDCBox.Controls.Add(this.g7_k75DDial);
			this.g7_NPDCBox.Controls.Add(this.g7_k50Label);
			this.g7_NPDCBox.Controls.Add(this.g7_k50LDial);
			this.g7_NPDCBox.Controls.Add(this.g7_k25ComboBox);
			this.g7_NPDCBox.Controls.Add(this.g7_k50DDial);
			this.g7_NPDCBox.Controls.Add(this.g7_k75ComboBox);
			this.g7_NPDCBox.Controls.Add(this.g7_k25LDial);
			this.g7_NPDCBox.Controls.Add(this.g7_k75Label);
			this.g7_NPDCBox.Controls.Add(this.g7_k25DDial);
			this.g7_NPDCBox.Controls.Add(this.g7KDensityLabel);
			resources.ApplyResources(this.g7_NPDCBox, "g7_NPDCBox");
			this.g7_NPDCBox.Name = "g7_NPDCBox";
			resources.ApplyResources(this.label17, "label17");
			this.label17.ForeColor = System.Drawing.Color.Black;
			this.label17.Name = "label17";
			resources.ApplyResources(this.g7KLLabel, "g7KLLabel");
			this.g7KLLabel.Name = "g7KLLabel";
			resources.ApplyResources(this.g7_k25Label, "g7_k25Label");
			this.g7_k25Label.Name = "g7_k25Label";
			this.g7_k75LDial.BackColor = System.Drawing.Color.White;
			this.g7_k75LDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_k75LDial, "g7_k75LDial");
			this.g7_k75LDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_k75LDial.Name = "g7_k75LDial";
			this.g7_k75LDial.Tag = "0";
			this.g7_k75LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.g7_k75LDial.DoubleClick += new System.EventHandler(this.g7_k75LDial_DoubleClick);
			this.g7_k75LDial.Enter += new System.EventHandler(this.g7_k75LDial_Enter);
			this.g7_k50ComboBox.BackColor = System.Drawing.Color.White;
			this.g7_k50ComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.g7_k50ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.g7_k50ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.g7_k50ComboBox, "g7_k50ComboBox");
			this.g7_k50ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_k50ComboBox.FormattingEnabled = true;
			this.g7_k50ComboBox.Name = "g7_k50ComboBox";
			this.g7_k75DDial.BackColor = System.Drawing.Color.White;
			this.g7_k75DDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_k75DDial, "g7_k75DDial");
			this.g7_k75DDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_k75DDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.g7_k75DDial.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.g7_k75DDial.Name = "g7_k75DDial";
			this.g7_k75DDial.Tag = "0";
			this.g7_k75DDial.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.g7_k75DDial.DoubleClick += new System.EventHandler(this.g7_k75DDial_DoubleClick);
			resources.ApplyResources(this.g7_k50Label, "g7_k50Label");
			this.g7_k50Label.Name = "g7_k50Label";
			this.g7_k50LDial.BackColor = System.Drawing.Color.White;
			this.g7_k50LDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_k50LDial, "g7_k50LDial");
			this.g7_k50LDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_k50LDial.Name = "g7_k50LDial";
			this.g7_k50LDial.Tag = "0";
			this.g7_k50LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.g7_k50LDial.DoubleClick += new System.EventHandler(this.g7_k50LDial_DoubleClick);
			this.g7_k50LDial.Enter += new System.EventHandler(this.g7_k50LDial_Enter);
			this.g7_k25ComboBox.BackColor = System.Drawing.Color.White;
			this.g7_k25ComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.g7_k25ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.g7_k25ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.g7_k25ComboBox, "g7_k25ComboBox");
			this.g7_k25ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_k25ComboBox.FormattingEnabled = true;
			this.g7_k25ComboBox.Name = "g7_k25ComboBox";
			this.g7_k50DDial.BackColor = System.Drawing.Color.White;
			this.g7_k50DDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_k50DDial, "g7_k50DDial");
			this.g7_k50DDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_k50DDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.g7_k50DDial.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.g7_k50DDial.Name = "g7_k50DDial";
			this.g7_k50DDial.Tag = "0";
			this.g7_k50DDial.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.g7_k50DDial.DoubleClick += new System.EventHandler(this.g7_k50DDial_DoubleClick);
			this.g7_k50DDial.Enter += new System.EventHandler(this.g7_k50DDial_Enter);
			this.g7_k75ComboBox.BackColor = System.Drawing.Color.White;
			this.g7_k75ComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.g7_k75ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.g7_k75ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.g7_k75ComboBox, "g7_k75ComboBox");
			this.g7_k75ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_k75ComboBox.FormattingEnabled = true;
			this.g7_k75ComboBox.Name = "g7_k75ComboBox";
			this.g7_k25LDial.BackColor = System.Drawing.Color.White;
			this.g7_k25LDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_k25LDial, "g7_k25LDial");
			this.g7_k25LDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_k25LDial.Name = "g7_k25LDial";
			this.g7_k25LDial.Tag = "0";
			this.g7_k25LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.g7_k25LDial.DoubleClick += new System.EventHandler(this.g7_k25LDial_DoubleClick);
			this.g7_k25LDial.Enter += new System.EventHandler(this.g7_k25LDial_Enter);
			resources.ApplyResources(this.g7_k75Label, "g7_k75Label");
			this.g7_k75Label.Name = "g7_k75Label";
			this.g7_k25DDial.BackColor = System.Drawing.Color.White;
			this.g7_k25DDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_k25DDial, "g7_k25DDial");
			this.g7_k25DDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_k25DDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.g7_k25DDial.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.g7_k25DDial.Name = "g7_k25DDial";
			this.g7_k25DDial.Tag = "0";
			this.g7_k25DDial.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.g7_k25DDial.DoubleClick += new System.EventHandler(this.g7_k25DDial_DoubleClick);
			this.g7_k25DDial.Enter += new System.EventHandler(this.g7_k25DDial_Enter);
			resources.ApplyResources(this.g7KDensityLabel, "g7KDensityLabel");
			this.g7KDensityLabel.Name = "g7KDensityLabel";
			this.g7_grayBalBox.Controls.Add(this.label12);
			this.g7_grayBalBox.Controls.Add(this.label14);
			this.g7_grayBalBox.Controls.Add(this.g7_cmy100Label);
			this.g7_grayBalBox.Controls.Add(this.g7_25DDial);
			this.g7_grayBalBox.Controls.Add(this.label13);
			this.g7_grayBalBox.Controls.Add(this.g7_25BDial);
			this.g7_grayBalBox.Controls.Add(this.g7_100BDial);
			this.g7_grayBalBox.Controls.Add(this.g7CMYDensityLabel);
			this.g7_grayBalBox.Controls.Add(this.g7_cmy100ComboBox);
			this.g7_grayBalBox.Controls.Add(this.g7_100ADial);
			this.g7_grayBalBox.Controls.Add(this.g7_50LDial);
			this.g7_grayBalBox.Controls.Add(this.g7_cmy25Label);
			this.g7_grayBalBox.Controls.Add(this.g7_25ADial);
			this.g7_grayBalBox.Controls.Add(this.g7_100LDial);
			this.g7_grayBalBox.Controls.Add(this.g7_50ADial);
			this.g7_grayBalBox.Controls.Add(this.g7_cmy50ComboBox);
			this.g7_grayBalBox.Controls.Add(this.g7_25LDial);
			this.g7_grayBalBox.Controls.Add(this.g7_75DDial);
			this.g7_grayBalBox.Controls.Add(this.g7_50BDial);
			this.g7_grayBalBox.Controls.Add(this.g7_cmy50Label);
			this.g7_grayBalBox.Controls.Add(this.g7CMYLabLabel);
			this.g7_grayBalBox.Controls.Add(this.g7_75BDial);
			this.g7_grayBalBox.Controls.Add(this.g7_50DDial);
			this.g7_grayBalBox.Controls.Add(this.g7_cmy25ComboBox);
			this.g7_grayBalBox.Controls.Add(this.g7_cmy75Label);
			this.g7_grayBalBox.Controls.Add(this.g7_75ADial);
			this.g7_grayBalBox.Controls.Add(this.g7_75LDial);
			this.g7_grayBalBox.Controls.Add(this.g7_cmy75ComboBox);
			resources.ApplyResources(this.g7_grayBalBox, "g7_grayBalBox");
			this.g7_grayBalBox.Name = "g7_grayBalBox";
			resources.ApplyResources(this.label12, "label12");
			this.label12.ForeColor = System.Drawing.Color.Black;
			this.label12.Name = "label12";
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			resources.ApplyResources(this.g7_cmy100Label, "g7_cmy100Label");
			this.g7_cmy100Label.Name = "g7_cmy100Label";
			this.g7_25DDial.BackColor = System.Drawing.Color.White;
			this.g7_25DDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_25DDial, "g7_25DDial");
			this.g7_25DDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_25DDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.g7_25DDial.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.g7_25DDial.Name = "g7_25DDial";
			this.g7_25DDial.Tag = "0";
			this.g7_25DDial.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.g7_25DDial.DoubleClick += new System.EventHandler(this.g7_25DDial_DoubleClick);
			this.g7_25DDial.Enter += new System.EventHandler(this.g7_25DDial_Enter);
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			this.g7_25BDial.BackColor = System.Drawing.Color.White;
			this.g7_25BDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_25BDial, "g7_25BDial");
			this.g7_25BDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_25BDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.g7_25BDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_25BDial.Name = "g7_25BDial";
			this.g7_25BDial.Tag = "0";
			this.g7_25BDial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_25BDial.DoubleClick += new System.EventHandler(this.g7_25BDial_DoubleClick);
			this.g7_25BDial.Enter += new System.EventHandler(this.g7_25BDial_Enter);
			this.g7_100BDial.BackColor = System.Drawing.Color.White;
			this.g7_100BDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_100BDial, "g7_100BDial");
			this.g7_100BDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_100BDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.g7_100BDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_100BDial.Name = "g7_100BDial";
			this.g7_100BDial.Tag = "0";
			this.g7_100BDial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_100BDial.DoubleClick += new System.EventHandler(this.g7_100BDial_DoubleClick);
			resources.ApplyResources(this.g7CMYDensityLabel, "g7CMYDensityLabel");
			this.g7CMYDensityLabel.Name = "g7CMYDensityLabel";
			this.g7_cmy100ComboBox.BackColor = System.Drawing.Color.White;
			this.g7_cmy100ComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.g7_cmy100ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.g7_cmy100ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.g7_cmy100ComboBox, "g7_cmy100ComboBox");
			this.g7_cmy100ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_cmy100ComboBox.FormattingEnabled = true;
			this.g7_cmy100ComboBox.Name = "g7_cmy100ComboBox";
			this.g7_100ADial.BackColor = System.Drawing.Color.White;
			this.g7_100ADial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_100ADial, "g7_100ADial");
			this.g7_100ADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_100ADial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.g7_100ADial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_100ADial.Name = "g7_100ADial";
			this.g7_100ADial.Tag = "0";
			this.g7_100ADial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_100ADial.DoubleClick += new System.EventHandler(this.g7_100ADial_DoubleClick);
			this.g7_100ADial.Enter += new System.EventHandler(this.g7_100ADial_Enter);
			this.g7_50LDial.BackColor = System.Drawing.Color.White;
			this.g7_50LDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_50LDial, "g7_50LDial");
			this.g7_50LDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_50LDial.Name = "g7_50LDial";
			this.g7_50LDial.Tag = "0";
			this.g7_50LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.g7_50LDial.DoubleClick += new System.EventHandler(this.g7_50LDial_DoubleClick);
			this.g7_50LDial.Enter += new System.EventHandler(this.g7_50LDial_Enter);
			resources.ApplyResources(this.g7_cmy25Label, "g7_cmy25Label");
			this.g7_cmy25Label.Name = "g7_cmy25Label";
			this.g7_25ADial.BackColor = System.Drawing.Color.White;
			this.g7_25ADial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_25ADial, "g7_25ADial");
			this.g7_25ADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_25ADial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.g7_25ADial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_25ADial.Name = "g7_25ADial";
			this.g7_25ADial.Tag = "0";
			this.g7_25ADial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_25ADial.DoubleClick += new System.EventHandler(this.g7_25ADial_DoubleClick);
			this.g7_25ADial.Enter += new System.EventHandler(this.g7_25ADial_Enter);
			this.g7_100LDial.BackColor = System.Drawing.Color.White;
			this.g7_100LDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_100LDial, "g7_100LDial");
			this.g7_100LDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_100LDial.Name = "g7_100LDial";
			this.g7_100LDial.Tag = "0";
			this.g7_100LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.g7_100LDial.DoubleClick += new System.EventHandler(this.g7_100LDial_DoubleClick);
			this.g7_100LDial.Enter += new System.EventHandler(this.g7_100LDial_Enter);
			this.g7_50ADial.BackColor = System.Drawing.Color.White;
			this.g7_50ADial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_50ADial, "g7_50ADial");
			this.g7_50ADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_50ADial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.g7_50ADial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_50ADial.Name = "g7_50ADial";
			this.g7_50ADial.Tag = "0";
			this.g7_50ADial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_50ADial.DoubleClick += new System.EventHandler(this.g7_50ADial_DoubleClick);
			this.g7_50ADial.Enter += new System.EventHandler(this.g7_50ADial_Enter);
			this.g7_cmy50ComboBox.BackColor = System.Drawing.Color.White;
			this.g7_cmy50ComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.g7_cmy50ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.g7_cmy50ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.g7_cmy50ComboBox, "g7_cmy50ComboBox");
			this.g7_cmy50ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_cmy50ComboBox.FormattingEnabled = true;
			this.g7_cmy50ComboBox.Name = "g7_cmy50ComboBox";
			this.g7_25LDial.BackColor = System.Drawing.Color.White;
			this.g7_25LDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_25LDial, "g7_25LDial");
			this.g7_25LDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_25LDial.Name = "g7_25LDial";
			this.g7_25LDial.Tag = "0";
			this.g7_25LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.g7_25LDial.DoubleClick += new System.EventHandler(this.g7_25LDial_DoubleClick);
			this.g7_25LDial.Enter += new System.EventHandler(this.g7_25LDial_Enter);
			this.g7_75DDial.BackColor = System.Drawing.Color.White;
			this.g7_75DDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_75DDial, "g7_75DDial");
			this.g7_75DDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_75DDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.g7_75DDial.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.g7_75DDial.Name = "g7_75DDial";
			this.g7_75DDial.Tag = "0";
			this.g7_75DDial.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.g7_75DDial.DoubleClick += new System.EventHandler(this.g7_75DDial_DoubleClick);
			this.g7_75DDial.Enter += new System.EventHandler(this.g7_75DDial_Enter);
			this.g7_50BDial.BackColor = System.Drawing.Color.White;
			this.g7_50BDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_50BDial, "g7_50BDial");
			this.g7_50BDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_50BDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.g7_50BDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_50BDial.Name = "g7_50BDial";
			this.g7_50BDial.Tag = "0";
			this.g7_50BDial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_50BDial.DoubleClick += new System.EventHandler(this.g7_50BDial_DoubleClick);
			this.g7_50BDial.Enter += new System.EventHandler(this.g7_50BDial_Enter);
			resources.ApplyResources(this.g7_cmy50Label, "g7_cmy50Label");
			this.g7_cmy50Label.Name = "g7_cmy50Label";
			resources.ApplyResources(this.g7CMYLabLabel, "g7CMYLabLabel");
			this.g7CMYLabLabel.Name = "g7CMYLabLabel";
			this.g7_75BDial.BackColor = System.Drawing.Color.White;
			this.g7_75BDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_75BDial, "g7_75BDial");
			this.g7_75BDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_75BDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.g7_75BDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_75BDial.Name = "g7_75BDial";
			this.g7_75BDial.Tag = "0";
			this.g7_75BDial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_75BDial.DoubleClick += new System.EventHandler(this.g7_75BDial_DoubleClick);
			this.g7_75BDial.Enter += new System.EventHandler(this.g7_75BDial_Enter);
			this.g7_50DDial.BackColor = System.Drawing.Color.White;
			this.g7_50DDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_50DDial, "g7_50DDial");
			this.g7_50DDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_50DDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.g7_50DDial.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.g7_50DDial.Name = "g7_50DDial";
			this.g7_50DDial.Tag = "0";
			this.g7_50DDial.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.g7_50DDial.DoubleClick += new System.EventHandler(this.g7_50DDial_DoubleClick);
			this.g7_50DDial.Enter += new System.EventHandler(this.g7_50DDial_Enter);
			this.g7_cmy25ComboBox.BackColor = System.Drawing.Color.White;
			this.g7_cmy25ComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.g7_cmy25ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.g7_cmy25ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.g7_cmy25ComboBox, "g7_cmy25ComboBox");
			this.g7_cmy25ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_cmy25ComboBox.FormattingEnabled = true;
			this.g7_cmy25ComboBox.Name = "g7_cmy25ComboBox";
			resources.ApplyResources(this.g7_cmy75Label, "g7_cmy75Label");
			this.g7_cmy75Label.Name = "g7_cmy75Label";
			this.g7_75ADial.BackColor = System.Drawing.Color.White;
			this.g7_75ADial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_75ADial, "g7_75ADial");
			this.g7_75ADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_75ADial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.g7_75ADial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_75ADial.Name = "g7_75ADial";
			this.g7_75ADial.Tag = "0";
			this.g7_75ADial.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.g7_75ADial.DoubleClick += new System.EventHandler(this.g7_75ADial_DoubleClick);
			this.g7_75ADial.Enter += new System.EventHandler(this.g7_75ADial_Enter);
			this.g7_75LDial.BackColor = System.Drawing.Color.White;
			this.g7_75LDial.DecimalPlaces = 2;
			resources.ApplyResources(this.g7_75LDial, "g7_75LDial");
			this.g7_75LDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_75LDial.Name = "g7_75LDial";
			this.g7_75LDial.Tag = "0";
			this.g7_75LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.g7_75LDial.DoubleClick += new System.EventHandler(this.g7_75LDial_DoubleClick);
			this.g7_75LDial.Enter += new System.EventHandler(this.g7_75LDial_Enter);
			this.g7_cmy75ComboBox.BackColor = System.Drawing.Color.White;
			this.g7_cmy75ComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.g7_cmy75ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.g7_cmy75ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.g7_cmy75ComboBox, "g7_cmy75ComboBox");
			this.g7_cmy75ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.g7_cmy75ComboBox.FormattingEnabled = true;
			this.g7_cmy75ComboBox.Name = "g7_cmy75ComboBox";
			resources.ApplyResources(this.solidsPanel, "solidsPanel");
			this.solidsPanel.BackColor = System.Drawing.Color.White;
			this.solidsPanel.Controls.Add(this.b_label);
			this.solidsPanel.Controls.Add(this.a_label);
			this.solidsPanel.Controls.Add(this.solidComboBox1);
			this.solidsPanel.Controls.Add(this.densityInfo);
			this.solidsPanel.Controls.Add(this.solidLabel1);
			this.solidsPanel.Controls.Add(this.solidDDial1);
			this.solidsPanel.Controls.Add(this.L_label);
			this.solidsPanel.Controls.Add(this.solidBDial1);
			this.solidsPanel.Controls.Add(this.densityLabel);
			this.solidsPanel.Controls.Add(this.solidADial1);
			this.solidsPanel.Controls.Add(this.solidLDial1);
			this.solidsPanel.Name = "solidsPanel";
			resources.ApplyResources(this.b_label, "b_label");
			this.b_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.b_label.Name = "b_label";
			resources.ApplyResources(this.a_label, "a_label");
			this.a_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.a_label.Name = "a_label";
			this.solidComboBox1.BackColor = System.Drawing.Color.White;
			this.solidComboBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.solidComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.solidComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.solidComboBox1, "solidComboBox1");
			this.solidComboBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.solidComboBox1.Name = "solidComboBox1";
			this.solidComboBox1.Tag = "0";
			resources.ApplyResources(this.densityInfo, "densityInfo");
			this.densityInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.densityInfo.Name = "densityInfo";
			resources.ApplyResources(this.solidLabel1, "solidLabel1");
			this.solidLabel1.Name = "solidLabel1";
			this.solidLabel1.Tag = "0";
			this.solidDDial1.BackColor = System.Drawing.Color.White;
			this.solidDDial1.DecimalPlaces = 2;
			resources.ApplyResources(this.solidDDial1, "solidDDial1");
			this.solidDDial1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.solidDDial1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.solidDDial1.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.solidDDial1.Name = "solidDDial1";
			this.solidDDial1.Tag = "0";
			this.solidDDial1.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.solidDDial1.DoubleClick += new System.EventHandler(this.solidDDial1_DoubleClick);
			this.solidDDial1.Enter += new System.EventHandler(this.solidDDial1_Enter);
			resources.ApplyResources(this.L_label, "L_label");
			this.L_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.L_label.Name = "L_label";
			this.solidBDial1.BackColor = System.Drawing.Color.White;
			this.solidBDial1.DecimalPlaces = 2;
			resources.ApplyResources(this.solidBDial1, "solidBDial1");
			this.solidBDial1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.solidBDial1.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.solidBDial1.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.solidBDial1.Name = "solidBDial1";
			this.solidBDial1.Tag = "0";
			this.solidBDial1.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.solidBDial1.DoubleClick += new System.EventHandler(this.solidBDial1_DoubleClick);
			this.solidBDial1.Enter += new System.EventHandler(this.solidBDial1_Enter);
			resources.ApplyResources(this.densityLabel, "densityLabel");
			this.densityLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.densityLabel.Name = "densityLabel";
			this.solidADial1.BackColor = System.Drawing.Color.White;
			this.solidADial1.DecimalPlaces = 2;
			resources.ApplyResources(this.solidADial1, "solidADial1");
			this.solidADial1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.solidADial1.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.solidADial1.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.solidADial1.Name = "solidADial1";
			this.solidADial1.Tag = "0";
			this.solidADial1.Value = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.solidADial1.DoubleClick += new System.EventHandler(this.solidADial1_DoubleClick);
			this.solidADial1.Enter += new System.EventHandler(this.solidADial1_Enter);
			this.solidLDial1.BackColor = System.Drawing.Color.White;
			this.solidLDial1.DecimalPlaces = 2;
			resources.ApplyResources(this.solidLDial1, "solidLDial1");
			this.solidLDial1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.solidLDial1.Name = "solidLDial1";
			this.solidLDial1.Tag = "0";
			this.solidLDial1.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.solidLDial1.DoubleClick += new System.EventHandler(this.solidLDial1_DoubleClick);
			this.solidLDial1.Enter += new System.EventHandler(this.solidLDial1_Enter);
			this.stdBackerComboBox.BackColor = System.Drawing.Color.White;
			this.stdBackerComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.stdBackerComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.stdBackerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.stdBackerComboBox, "stdBackerComboBox");
			this.stdBackerComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.stdBackerComboBox.FormattingEnabled = true;
			this.stdBackerComboBox.Name = "stdBackerComboBox";
			resources.ApplyResources(this.customLabel, "customLabel");
			this.customLabel.ForeColor = System.Drawing.Color.Red;
			this.customLabel.Name = "customLabel";
			resources.ApplyResources(this.standardLabel, "standardLabel");
			this.standardLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.standardLabel.Name = "standardLabel";
			this.aniloxComboBox.BackColor = System.Drawing.Color.White;
			this.aniloxComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aniloxComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.aniloxComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.aniloxComboBox, "aniloxComboBox");
			this.aniloxComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.aniloxComboBox.FormattingEnabled = true;
			this.aniloxComboBox.Name = "aniloxComboBox";
			resources.ApplyResources(this.aniloxLabel, "aniloxLabel");
			this.aniloxLabel.Name = "aniloxLabel";
			this.substrateBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.substrateBorder.Controls.Add(this.substratePanel);
			resources.ApplyResources(this.substrateBorder, "substrateBorder");
			this.substrateBorder.Name = "substrateBorder";
			this.solidsBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.solidsBorder.Controls.Add(this.solidsPanel);
			resources.ApplyResources(this.solidsBorder, "solidsBorder");
			this.solidsBorder.Name = "solidsBorder";
			this.tintsBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.tintsBorder.Controls.Add(this.tintsPanel);
			resources.ApplyResources(this.tintsBorder, "tintsBorder");
			this.tintsBorder.Name = "tintsBorder";
			this.overprintsBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.overprintsBorder.Controls.Add(this.overprintsPanel);
			resources.ApplyResources(this.overprintsBorder, "overprintsBorder");
			this.overprintsBorder.Name = "overprintsBorder";
			this.grayBalanceBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.grayBalanceBorder.Controls.Add(this.grayBalancePanel);
			resources.ApplyResources(this.grayBalanceBorder, "grayBalanceBorder");
			this.grayBalanceBorder.Name = "grayBalanceBorder";
			this.g7Border.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.g7Border.Controls.Add(this.g7Panel);
			resources.ApplyResources(this.g7Border, "g7Border");
			this.g7Border.Name = "g7Border";
			this.topBox.Controls.Add(this.aniloxComboBox);
			this.topBox.Controls.Add(this.stdYearComboBox);
			this.topBox.Controls.Add(this.aniloxLabel);
			this.topBox.Controls.Add(this.stdBackerComboBox);
			this.topBox.Controls.Add(this.importColorsButton);
			this.topBox.Controls.Add(this.customCurveButton);
			this.topBox.Controls.Add(this.standardLabel);
			this.topBox.Controls.Add(this.customLabel);
			resources.ApplyResources(this.topBox, "topBox");
			this.topBox.Name = "topBox";
			this.topBox.TabStop = false;
			resources.ApplyResources(this.scrollPanel, "scrollPanel");
			this.scrollPanel.Controls.Add(this.tintsTitle);
			this.scrollPanel.Controls.Add(this.g7Title);
			this.scrollPanel.Controls.Add(this.grayBalanceTitle);
			this.scrollPanel.Controls.Add(this.overprintsTitle);
			this.scrollPanel.Controls.Add(this.solidsTitle);
			this.scrollPanel.Controls.Add(this.substrateTitle);
			this.scrollPanel.Controls.Add(this.solidsBorder);
			this.scrollPanel.Controls.Add(this.tintsBorder);
			this.scrollPanel.Controls.Add(this.overprintsBorder);
			this.scrollPanel.Controls.Add(this.grayBalanceBorder);
			this.scrollPanel.Controls.Add(this.g7Border);
			this.scrollPanel.Controls.Add(this.substrateBorder);
			this.scrollPanel.Name = "scrollPanel";
			resources.ApplyResources(this.tintsTitle, "tintsTitle");
			this.tintsTitle.ForeColor = System.Drawing.Color.Black;
			this.tintsTitle.Name = "tintsTitle";
			resources.ApplyResources(this.g7Title, "g7Title");
			this.g7Title.ForeColor = System.Drawing.Color.Black;
			this.g7Title.Name = "g7Title";
			resources.ApplyResources(this.grayBalanceTitle, "grayBalanceTitle");
			this.grayBalanceTitle.ForeColor = System.Drawing.Color.Black;
			this.grayBalanceTitle.Name = "grayBalanceTitle";
			resources.ApplyResources(this.overprintsTitle, "overprintsTitle");
			this.overprintsTitle.ForeColor = System.Drawing.Color.Black;
			this.overprintsTitle.Name = "overprintsTitle";
			resources.ApplyResources(this.solidsTitle, "solidsTitle");
			this.solidsTitle.ForeColor = System.Drawing.Color.Black;
			this.solidsTitle.Name = "solidsTitle";
			resources.ApplyResources(this.substrateTitle, "substrateTitle");
			this.substrateTitle.ForeColor = System.Drawing.Color.Black;
			this.substrateTitle.Name = "substrateTitle";
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Close.png");
			this.imageList1.Images.SetKeyName(1, "Save.png");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.Controls.Add(this.topBox);
			this.Controls.Add(this.scrollPanel);
			resources.ApplyResources(this, "$this");
			this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.Name = "SpecJobInksPanel";
			this.importColorsContextMenuStrip.ResumeLayout(false);
			this.substratePanel.ResumeLayout(false);
			this.substratePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.subBDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.subADial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.subLDial)).EndInit();
			this.tintsPanel.ResumeLayout(false);
			this.tintsPanel.PerformLayout();
			this.overprintsPanel.ResumeLayout(false);
			this.overprintsPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmTrapDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmBDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmADial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmLDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cyTrapDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cyBDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cyADial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myLDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cyLDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myADial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myTrapDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myBDial)).EndInit();
			this.grayBalancePanel.ResumeLayout(false);
			this.grayBalancePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grayBal100BDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal100ADial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal100LDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal75BDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal75ADial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal75LDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal25LDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal50BDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal25ADial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal50ADial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal25BDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grayBal50LDial)).EndInit();
			this.g7Panel.ResumeLayout(false);
			this.g7_NPDCBox.ResumeLayout(false);
			this.g7_NPDCBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.g7_k75LDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_k75DDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_k50LDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_k50DDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_k25LDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_k25DDial)).EndInit();
			this.g7_grayBalBox.ResumeLayout(false);
			this.g7_grayBalBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.g7_25DDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_25BDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_100BDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_100ADial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_50LDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_25ADial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_100LDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_50ADial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_25LDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_75DDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_50BDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_75BDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_50DDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_75ADial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.g7_75LDial)).EndInit();
			this.solidsPanel.ResumeLayout(false);
			this.solidsPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.solidDDial1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solidBDial1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solidADial1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solidLDial1)).EndInit();
			this.substrateBorder.ResumeLayout(false);
			this.solidsBorder.ResumeLayout(false);
			this.tintsBorder.ResumeLayout(false);
			this.overprintsBorder.ResumeLayout(false);
			this.grayBalanceBorder.ResumeLayout(false);
			this.g7Border.ResumeLayout(false);
			this.topBox.ResumeLayout(false);
			this.topBox.PerformLayout();
			this.scrollPanel.ResumeLayout(false);
			this.scrollPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}

#pragma warning restore 108,114
