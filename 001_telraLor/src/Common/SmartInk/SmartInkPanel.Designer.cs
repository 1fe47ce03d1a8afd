using Zalterix.CommonControls;
using Zalterix.CommonControls.SmartInk;

namespace telraLor.Common.SmartInk
{
    partial class SmartInkPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartInkPanel));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(400D, 10D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(420D, 20D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(440D, 25D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(460D, 28D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint5 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(480D, 29D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint6 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(500D, 34D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint7 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(520D, 38D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint8 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(540D, 51D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint9 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(560D, 58D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint10 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(580D, 67D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint11 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(600D, 68D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint12 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(620D, 66D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint13 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(640D, 54D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint14 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(660D, 55D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint15 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(680D, 48D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint16 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(700D, 35D);
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint17 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(400D, 25D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint18 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(420D, 27D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint19 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(440D, 30D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint20 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(460D, 34D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint21 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(480D, 40D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint22 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(500D, 45D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint23 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(520D, 46D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint24 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(540D, 57D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint25 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(560D, 63D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint26 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(580D, 61D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint27 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(600D, 54D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint28 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(620D, 53D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint29 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(640D, 47D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint30 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(660D, 48D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint31 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(680D, 45D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint32 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(700D, 43D);
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint33 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(400D, 23D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint34 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(420D, 24D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint35 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(440D, 34D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint36 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(460D, 35D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint37 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(480D, 45D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint38 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(500D, 47D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint39 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(520D, 56D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint40 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(540D, 58D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint41 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(560D, 63D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint42 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(580D, 65D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint43 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(600D, 61D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint44 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(620D, 57D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint45 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(640D, 48D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint46 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(660D, 47D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint47 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(680D, 42D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint48 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(700D, 41D);
            this.startAmountDial = new Zalterix.CommonControls.NullableNumericUpDown(this.components);
            this.maxAddLabel = new System.Windows.Forms.Label();
            this.maxAmountDial = new System.Windows.Forms.NumericUpDown();
            this.currentUnits = new System.Windows.Forms.ComboBox();
            this.colorantPanel = new System.Windows.Forms.Panel();
            this.cups1 = new System.Windows.Forms.Label();
            this.weight1 = new System.Windows.Forms.Label();
            this.name1 = new System.Windows.Forms.Label();
            this.swatch1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.runButton = new System.Windows.Forms.Button();
            this.colorantComboBox = new System.Windows.Forms.ComboBox();
            this.beforeSplitSampleLabel = new System.Windows.Forms.Label();
            this.afterSplitSampleLabel = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.beforeLabel_a = new System.Windows.Forms.Label();
            this.beforeLabel_b = new System.Windows.Forms.Label();
            this.beforeStd_b = new System.Windows.Forms.Label();
            this.beforeStd_a = new System.Windows.Forms.Label();
            this.before_dE = new System.Windows.Forms.Label();
            this.beforeStd_L = new System.Windows.Forms.Label();
            this.beforeSplitStdLabel = new System.Windows.Forms.Label();
            this.afterSplitStdLabel = new System.Windows.Forms.Label();
            this.beforeLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.beforeSample_L = new System.Windows.Forms.Label();
            this.beforeDelta_L = new System.Windows.Forms.Label();
            this.beforeSample_a = new System.Windows.Forms.Label();
            this.beforeDelta_a = new System.Windows.Forms.Label();
            this.beforeSample_b = new System.Windows.Forms.Label();
            this.beforeDelta_b = new System.Windows.Forms.Label();
            this.lchLink = new System.Windows.Forms.LinkLabel();
            this.afterLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.afterLabel_a = new System.Windows.Forms.Label();
            this.afterLabel_b = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.afterStd_L = new System.Windows.Forms.Label();
            this.afterStd_a = new System.Windows.Forms.Label();
            this.afterStd_b = new System.Windows.Forms.Label();
            this.afterSample_L = new System.Windows.Forms.Label();
            this.afterDelta_L = new System.Windows.Forms.Label();
            this.afterSample_a = new System.Windows.Forms.Label();
            this.afterDelta_a = new System.Windows.Forms.Label();
            this.afterSample_b = new System.Windows.Forms.Label();
            this.afterDelta_b = new System.Windows.Forms.Label();
            this.after_dE = new System.Windows.Forms.Label();
            this.maxUnits = new System.Windows.Forms.Label();
            this.historyLabel = new System.Windows.Forms.Label();
            this.deleteHistoryButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.beforePanel = new System.Windows.Forms.Panel();
            this.beforeSplitPatchPanel = new System.Windows.Forms.Panel();
            this.beforeSplitPatch = new SplitPatch();
            this.afterPanel = new System.Windows.Forms.Panel();
            this.afterSplitPatchPanel = new System.Windows.Forms.Panel();
            this.afterSplitPatch = new SplitPatch();
            this.aniloxVolumeUnitsLabel = new System.Windows.Forms.Label();
            this.aniloxVolumeDial = new Zalterix.CommonControls.NullableNumericUpDown(this.components);
            this.aniloxVolumeLabel = new System.Windows.Forms.Label();
            this.optimizeMethodComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.autoManualButtons = new RadioButtonBar();
            this.newHistoryComboBox = new Zalterix.CommonControls.SmartInk.HistoryComboBox();
            this.stdComboBoxBorder = new System.Windows.Forms.Panel();
            this.stdComboBox = new System.Windows.Forms.ComboBox();
            this.stdLabel = new System.Windows.Forms.Label();
            this.colorantComboBoxBorder = new System.Windows.Forms.Panel();
            this.historyComboBoxBorder = new System.Windows.Forms.Panel();
            this.colorantBorder = new System.Windows.Forms.Panel();
            this.colorantSelectAllPanel = new System.Windows.Forms.Panel();
            this.showCupsCheckBox = new System.Windows.Forms.CheckBox();
            this.totalWeightLabel = new System.Windows.Forms.Label();
            this.totalWeightValue = new System.Windows.Forms.Label();
            this.colorantDeselectAllLink = new System.Windows.Forms.LinkLabel();
            this.colorantSelectAllLink = new System.Windows.Forms.LinkLabel();
            this.chromaHueCurvesRadioButton = new RadioButtonBar();
            this.deltaLabGraph1 = new DeltaLabGraph();
            this.chromaHuePanel = new System.Windows.Forms.Panel();
            this.lineChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.curvesPanel = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.flagForReviewButton = new System.Windows.Forms.LinkLabel();
            this.sendToInkDispenserLink = new System.Windows.Forms.LinkLabel();
            this.controlsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.startAmountDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxAmountDial)).BeginInit();
            this.colorantPanel.SuspendLayout();
            this.beforeLayoutPanel.SuspendLayout();
            this.afterLayoutPanel.SuspendLayout();
            this.beforePanel.SuspendLayout();
            this.beforeSplitPatchPanel.SuspendLayout();
            this.afterPanel.SuspendLayout();
            this.afterSplitPatchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aniloxVolumeDial)).BeginInit();
            this.stdComboBoxBorder.SuspendLayout();
            this.colorantComboBoxBorder.SuspendLayout();
            this.historyComboBoxBorder.SuspendLayout();
            this.colorantBorder.SuspendLayout();
            this.colorantSelectAllPanel.SuspendLayout();
            this.chromaHuePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineChart)).BeginInit();
            this.curvesPanel.SuspendLayout();
            this.controlsPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // startAmountDial
            // 
            this.startAmountDial.DecimalPlaces = 2;
            resources.ApplyResources(this.startAmountDial, "startAmountDial");
            this.startAmountDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.startAmountDial.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.startAmountDial.Name = "startAmountDial";
            this.startAmountDial.Value = null;
            // 
            // maxAddLabel
            // 
            resources.ApplyResources(this.maxAddLabel, "maxAddLabel");
            this.maxAddLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.maxAddLabel.Name = "maxAddLabel";
            // 
            // maxAmountDial
            // 
            this.maxAmountDial.DecimalPlaces = 2;
            resources.ApplyResources(this.maxAmountDial, "maxAmountDial");
            this.maxAmountDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.maxAmountDial.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.maxAmountDial.Name = "maxAmountDial";
            this.maxAmountDial.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // currentUnits
            // 
            this.currentUnits.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.currentUnits, "currentUnits");
            this.currentUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currentUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.currentUnits.FormattingEnabled = true;
            this.currentUnits.Name = "currentUnits";
            // 
            // colorantPanel
            // 
            resources.ApplyResources(this.colorantPanel, "colorantPanel");
            this.colorantPanel.BackColor = System.Drawing.Color.White;
            this.colorantPanel.Controls.Add(this.cups1);
            this.colorantPanel.Controls.Add(this.weight1);
            this.colorantPanel.Controls.Add(this.name1);
            this.colorantPanel.Controls.Add(this.swatch1);
            this.colorantPanel.Controls.Add(this.checkBox1);
            this.colorantPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorantPanel.Name = "colorantPanel";
            // 
            // cups1
            // 
            resources.ApplyResources(this.cups1, "cups1");
            this.cups1.AutoEllipsis = true;
            this.cups1.BackColor = System.Drawing.Color.White;
            this.cups1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cups1.Name = "cups1";
            // 
            // weight1
            // 
            this.weight1.AutoEllipsis = true;
            resources.ApplyResources(this.weight1, "weight1");
            this.weight1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.weight1.Name = "weight1";
            // 
            // name1
            // 
            this.name1.AutoEllipsis = true;
            this.name1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            resources.ApplyResources(this.name1, "name1");
            this.name1.Name = "name1";
            // 
            // swatch1
            // 
            this.swatch1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.swatch1, "swatch1");
            this.swatch1.Name = "swatch1";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // runButton
            // 
            this.runButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.runButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.runButton, "runButton");
            this.runButton.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.runButton.ForeColor = System.Drawing.Color.Green;
            this.runButton.Name = "runButton";
            this.runButton.UseVisualStyleBackColor = false;
            // 
            // colorantComboBox
            // 
            this.colorantComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.colorantComboBox, "colorantComboBox");
            this.colorantComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorantComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorantComboBox.FormattingEnabled = true;
            this.colorantComboBox.Name = "colorantComboBox";
            // 
            // beforeSplitSampleLabel
            // 
            resources.ApplyResources(this.beforeSplitSampleLabel, "beforeSplitSampleLabel");
            this.beforeSplitSampleLabel.BackColor = System.Drawing.Color.DarkViolet;
            this.beforeSplitSampleLabel.ForeColor = System.Drawing.Color.White;
            this.beforeSplitSampleLabel.Name = "beforeSplitSampleLabel";
            // 
            // afterSplitSampleLabel
            // 
            resources.ApplyResources(this.afterSplitSampleLabel, "afterSplitSampleLabel");
            this.afterSplitSampleLabel.BackColor = System.Drawing.Color.DarkOrchid;
            this.afterSplitSampleLabel.ForeColor = System.Drawing.Color.White;
            this.afterSplitSampleLabel.Name = "afterSplitSampleLabel";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // beforeLabel_a
            // 
            resources.ApplyResources(this.beforeLabel_a, "beforeLabel_a");
            this.beforeLabel_a.Name = "beforeLabel_a";
            // 
            // beforeLabel_b
            // 
            resources.ApplyResources(this.beforeLabel_b, "beforeLabel_b");
            this.beforeLabel_b.Name = "beforeLabel_b";
            // 
            // beforeStd_b
            // 
            resources.ApplyResources(this.beforeStd_b, "beforeStd_b");
            this.beforeStd_b.Name = "beforeStd_b";
            // 
            // beforeStd_a
            // 
            resources.ApplyResources(this.beforeStd_a, "beforeStd_a");
            this.beforeStd_a.Name = "beforeStd_a";
            // 
            // before_dE
            // 
            resources.ApplyResources(this.before_dE, "before_dE");
            this.before_dE.Name = "before_dE";
            // 
            // beforeStd_L
            // 
            resources.ApplyResources(this.beforeStd_L, "beforeStd_L");
            this.beforeStd_L.Name = "beforeStd_L";
            // 
            // beforeSplitStdLabel
            // 
            resources.ApplyResources(this.beforeSplitStdLabel, "beforeSplitStdLabel");
            this.beforeSplitStdLabel.BackColor = System.Drawing.Color.MediumOrchid;
            this.beforeSplitStdLabel.ForeColor = System.Drawing.Color.White;
            this.beforeSplitStdLabel.Name = "beforeSplitStdLabel";
            // 
            // afterSplitStdLabel
            // 
            resources.ApplyResources(this.afterSplitStdLabel, "afterSplitStdLabel");
            this.afterSplitStdLabel.BackColor = System.Drawing.Color.MediumOrchid;
            this.afterSplitStdLabel.ForeColor = System.Drawing.Color.White;
            this.afterSplitStdLabel.Name = "afterSplitStdLabel";
            // 
            // beforeLayoutPanel
            // 
            this.beforeLayoutPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.beforeLayoutPanel, "beforeLayoutPanel");
            this.beforeLayoutPanel.Controls.Add(this.label10, 3, 0);
            this.beforeLayoutPanel.Controls.Add(this.label9, 2, 0);
            this.beforeLayoutPanel.Controls.Add(this.label8, 1, 0);
            this.beforeLayoutPanel.Controls.Add(this.label26, 0, 1);
            this.beforeLayoutPanel.Controls.Add(this.beforeLabel_a, 0, 2);
            this.beforeLayoutPanel.Controls.Add(this.beforeLabel_b, 0, 3);
            this.beforeLayoutPanel.Controls.Add(this.label27, 0, 4);
            this.beforeLayoutPanel.Controls.Add(this.beforeStd_L, 1, 1);
            this.beforeLayoutPanel.Controls.Add(this.beforeStd_a, 1, 2);
            this.beforeLayoutPanel.Controls.Add(this.beforeStd_b, 1, 3);
            this.beforeLayoutPanel.Controls.Add(this.beforeSample_L, 2, 1);
            this.beforeLayoutPanel.Controls.Add(this.beforeDelta_L, 3, 1);
            this.beforeLayoutPanel.Controls.Add(this.beforeSample_a, 2, 2);
            this.beforeLayoutPanel.Controls.Add(this.beforeDelta_a, 3, 2);
            this.beforeLayoutPanel.Controls.Add(this.beforeSample_b, 2, 3);
            this.beforeLayoutPanel.Controls.Add(this.beforeDelta_b, 3, 3);
            this.beforeLayoutPanel.Controls.Add(this.before_dE, 1, 4);
            this.beforeLayoutPanel.Controls.Add(this.lchLink, 0, 0);
            this.beforeLayoutPanel.Name = "beforeLayoutPanel";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // beforeSample_L
            // 
            resources.ApplyResources(this.beforeSample_L, "beforeSample_L");
            this.beforeSample_L.Name = "beforeSample_L";
            // 
            // beforeDelta_L
            // 
            resources.ApplyResources(this.beforeDelta_L, "beforeDelta_L");
            this.beforeDelta_L.Name = "beforeDelta_L";
            // 
            // beforeSample_a
            // 
            resources.ApplyResources(this.beforeSample_a, "beforeSample_a");
            this.beforeSample_a.Name = "beforeSample_a";
            // 
            // beforeDelta_a
            // 
            resources.ApplyResources(this.beforeDelta_a, "beforeDelta_a");
            this.beforeDelta_a.Name = "beforeDelta_a";
            // 
            // beforeSample_b
            // 
            resources.ApplyResources(this.beforeSample_b, "beforeSample_b");
            this.beforeSample_b.Name = "beforeSample_b";
            // 
            // beforeDelta_b
            // 
            resources.ApplyResources(this.beforeDelta_b, "beforeDelta_b");
            this.beforeDelta_b.Name = "beforeDelta_b";
            // 
            // lchLink
            // 
            resources.ApplyResources(this.lchLink, "lchLink");
            this.lchLink.Name = "lchLink";
            this.lchLink.TabStop = true;
            // 
            // afterLayoutPanel
            // 
            this.afterLayoutPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.afterLayoutPanel, "afterLayoutPanel");
            this.afterLayoutPanel.Controls.Add(this.label17, 3, 0);
            this.afterLayoutPanel.Controls.Add(this.label18, 2, 0);
            this.afterLayoutPanel.Controls.Add(this.label19, 1, 0);
            this.afterLayoutPanel.Controls.Add(this.label20, 0, 1);
            this.afterLayoutPanel.Controls.Add(this.afterLabel_a, 0, 2);
            this.afterLayoutPanel.Controls.Add(this.afterLabel_b, 0, 3);
            this.afterLayoutPanel.Controls.Add(this.label23, 0, 4);
            this.afterLayoutPanel.Controls.Add(this.afterStd_L, 1, 1);
            this.afterLayoutPanel.Controls.Add(this.afterStd_a, 1, 2);
            this.afterLayoutPanel.Controls.Add(this.afterStd_b, 1, 3);
            this.afterLayoutPanel.Controls.Add(this.afterSample_L, 2, 1);
            this.afterLayoutPanel.Controls.Add(this.afterDelta_L, 3, 1);
            this.afterLayoutPanel.Controls.Add(this.afterSample_a, 2, 2);
            this.afterLayoutPanel.Controls.Add(this.afterDelta_a, 3, 2);
            this.afterLayoutPanel.Controls.Add(this.afterSample_b, 2, 3);
            this.afterLayoutPanel.Controls.Add(this.afterDelta_b, 3, 3);
            this.afterLayoutPanel.Controls.Add(this.after_dE, 1, 4);
            this.afterLayoutPanel.Name = "afterLayoutPanel";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // afterLabel_a
            // 
            resources.ApplyResources(this.afterLabel_a, "afterLabel_a");
            this.afterLabel_a.Name = "afterLabel_a";
            // 
            // afterLabel_b
            // 
            resources.ApplyResources(this.afterLabel_b, "afterLabel_b");
            this.afterLabel_b.Name = "afterLabel_b";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // afterStd_L
            // 
            resources.ApplyResources(this.afterStd_L, "afterStd_L");
            this.afterStd_L.Name = "afterStd_L";
            // 
            // afterStd_a
            // 
            resources.ApplyResources(this.afterStd_a, "afterStd_a");
            this.afterStd_a.Name = "afterStd_a";
            // 
            // afterStd_b
            // 
            resources.ApplyResources(this.afterStd_b, "afterStd_b");
            this.afterStd_b.Name = "afterStd_b";
            // 
            // afterSample_L
            // 
            resources.ApplyResources(this.afterSample_L, "afterSample_L");
            this.afterSample_L.Name = "afterSample_L";
            // 
            // afterDelta_L
            // 
            resources.ApplyResources(this.afterDelta_L, "afterDelta_L");
            this.afterDelta_L.Name = "afterDelta_L";
            // 
            // afterSample_a
            // 
            resources.ApplyResources(this.afterSample_a, "afterSample_a");
            this.afterSample_a.Name = "afterSample_a";
            // 
            // afterDelta_a
            // 
            resources.ApplyResources(this.afterDelta_a, "afterDelta_a");
            this.afterDelta_a.Name = "afterDelta_a";
            // 
            // afterSample_b
            // 
            resources.ApplyResources(this.afterSample_b, "afterSample_b");
            this.afterSample_b.Name = "afterSample_b";
            // 
            // afterDelta_b
            // 
            resources.ApplyResources(this.afterDelta_b, "afterDelta_b");
            this.afterDelta_b.Name = "afterDelta_b";
            // 
            // after_dE
            // 
            resources.ApplyResources(this.after_dE, "after_dE");
            this.afterLayoutPanel.SetColumnSpan(this.after_dE, 3);
            this.after_dE.ForeColor = System.Drawing.Color.Black;
            this.after_dE.Name = "after_dE";
            // 
            // maxUnits
            // 
            resources.ApplyResources(this.maxUnits, "maxUnits");
            this.maxUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.maxUnits.Name = "maxUnits";
            // 
            // historyLabel
            // 
            resources.ApplyResources(this.historyLabel, "historyLabel");
            this.historyLabel.BackColor = System.Drawing.Color.Transparent;
            this.historyLabel.ForeColor = System.Drawing.Color.Black;
            this.historyLabel.Name = "historyLabel";
            // 
            // deleteHistoryButton
            // 
            resources.ApplyResources(this.deleteHistoryButton, "deleteHistoryButton");
            this.deleteHistoryButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deleteHistoryButton.FlatAppearance.BorderSize = 0;
            this.deleteHistoryButton.Name = "deleteHistoryButton";
            this.deleteHistoryButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // beforePanel
            // 
            this.beforePanel.Controls.Add(this.beforeSplitPatchPanel);
            this.beforePanel.Controls.Add(this.beforeLayoutPanel);
            this.beforePanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            resources.ApplyResources(this.beforePanel, "beforePanel");
            this.beforePanel.Name = "beforePanel";
            // 
            // beforeSplitPatchPanel
            // 
            this.beforeSplitPatchPanel.Controls.Add(this.beforeSplitStdLabel);
            this.beforeSplitPatchPanel.Controls.Add(this.beforeSplitSampleLabel);
            this.beforeSplitPatchPanel.Controls.Add(this.beforeSplitPatch);
            resources.ApplyResources(this.beforeSplitPatchPanel, "beforeSplitPatchPanel");
            this.beforeSplitPatchPanel.Name = "beforeSplitPatchPanel";
            // 
            // beforeSplitPatch
            // 
            this.beforeSplitPatch.BackColor = System.Drawing.Color.MediumOrchid;
            resources.ApplyResources(this.beforeSplitPatch, "beforeSplitPatch");
            this.beforeSplitPatch.ForeColor = System.Drawing.Color.DarkViolet;
            this.beforeSplitPatch.Index = 0;
            this.beforeSplitPatch.IsIgnored = true;
            this.beforeSplitPatch.IsSelectable = true;
            this.beforeSplitPatch.IsSelected = false;
            this.beforeSplitPatch.MeaColor = System.Drawing.Color.DarkViolet;
            this.beforeSplitPatch.Name = "beforeSplitPatch";
            this.beforeSplitPatch.RefColor = System.Drawing.Color.MediumOrchid;
            // 
            // afterPanel
            // 
            resources.ApplyResources(this.afterPanel, "afterPanel");
            this.afterPanel.Controls.Add(this.afterSplitPatchPanel);
            this.afterPanel.Controls.Add(this.afterLayoutPanel);
            this.afterPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.afterPanel.Name = "afterPanel";
            // 
            // afterSplitPatchPanel
            // 
            this.afterSplitPatchPanel.Controls.Add(this.afterSplitSampleLabel);
            this.afterSplitPatchPanel.Controls.Add(this.afterSplitStdLabel);
            this.afterSplitPatchPanel.Controls.Add(this.afterSplitPatch);
            resources.ApplyResources(this.afterSplitPatchPanel, "afterSplitPatchPanel");
            this.afterSplitPatchPanel.Name = "afterSplitPatchPanel";
            // 
            // afterSplitPatch
            // 
            this.afterSplitPatch.BackColor = System.Drawing.Color.MediumOrchid;
            resources.ApplyResources(this.afterSplitPatch, "afterSplitPatch");
            this.afterSplitPatch.ForeColor = System.Drawing.Color.DarkOrchid;
            this.afterSplitPatch.Index = 0;
            this.afterSplitPatch.IsIgnored = true;
            this.afterSplitPatch.IsSelectable = true;
            this.afterSplitPatch.IsSelected = false;
            this.afterSplitPatch.MeaColor = System.Drawing.Color.DarkOrchid;
            this.afterSplitPatch.Name = "afterSplitPatch";
            this.afterSplitPatch.RefColor = System.Drawing.Color.MediumOrchid;
            // 
            // aniloxVolumeUnitsLabel
            // 
            resources.ApplyResources(this.aniloxVolumeUnitsLabel, "aniloxVolumeUnitsLabel");
            this.aniloxVolumeUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.aniloxVolumeUnitsLabel.Name = "aniloxVolumeUnitsLabel";
            // 
            // aniloxVolumeDial
            // 
            this.aniloxVolumeDial.DecimalPlaces = 2;
            resources.ApplyResources(this.aniloxVolumeDial, "aniloxVolumeDial");
            this.aniloxVolumeDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.aniloxVolumeDial.Name = "aniloxVolumeDial";
            this.aniloxVolumeDial.Value = null;
            // 
            // aniloxVolumeLabel
            // 
            resources.ApplyResources(this.aniloxVolumeLabel, "aniloxVolumeLabel");
            this.aniloxVolumeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.aniloxVolumeLabel.Name = "aniloxVolumeLabel";
            // 
            // optimizeMethodComboBox
            // 
            this.controlsPanel.SetColumnSpan(this.optimizeMethodComboBox, 2);
            this.optimizeMethodComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.optimizeMethodComboBox, "optimizeMethodComboBox");
            this.optimizeMethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optimizeMethodComboBox.Items.AddRange(new object[] {
            resources.GetString("optimizeMethodComboBox.Items"),
            resources.GetString("optimizeMethodComboBox.Items1"),
            resources.GetString("optimizeMethodComboBox.Items2")});
            this.optimizeMethodComboBox.Name = "optimizeMethodComboBox";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.label2.Name = "label2";
            // 
            // autoManualButtons
            // 
            this.autoManualButtons.BorderColor = System.Drawing.Color.LightGray;
            this.autoManualButtons.ButtonTitles = new string[] {
            telraLor.Strings.SmartInkStrings.Manual,
            telraLor.Strings.SmartInkStrings.Auto};
            this.autoManualButtons.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.autoManualButtons, "autoManualButtons");
            this.autoManualButtons.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.autoManualButtons.IsVertical = false;
            this.autoManualButtons.Name = "autoManualButtons";
            this.autoManualButtons.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.autoManualButtons.SelectedForeColor = System.Drawing.Color.Black;
            this.autoManualButtons.SelectedIndex = 0;
            // 
            // newHistoryComboBox
            // 
            this.newHistoryComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.newHistoryComboBox, "newHistoryComboBox");
            this.newHistoryComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.newHistoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.newHistoryComboBox.FormattingEnabled = true;
            this.newHistoryComboBox.ItemFormatter = null;
            this.newHistoryComboBox.Name = "newHistoryComboBox";
            // 
            // stdComboBoxBorder
            // 
            this.stdComboBoxBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.stdComboBoxBorder.Controls.Add(this.stdComboBox);
            resources.ApplyResources(this.stdComboBoxBorder, "stdComboBoxBorder");
            this.stdComboBoxBorder.Name = "stdComboBoxBorder";
            // 
            // stdComboBox
            // 
            this.stdComboBox.BackColor = System.Drawing.Color.White;
            this.stdComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.stdComboBox, "stdComboBox");
            this.stdComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.stdComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stdComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.stdComboBox.FormattingEnabled = true;
            this.stdComboBox.Name = "stdComboBox";
            // 
            // stdLabel
            // 
            resources.ApplyResources(this.stdLabel, "stdLabel");
            this.stdLabel.BackColor = System.Drawing.Color.Transparent;
            this.stdLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.stdLabel.Name = "stdLabel";
            // 
            // colorantComboBoxBorder
            // 
            this.colorantComboBoxBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.colorantComboBoxBorder.Controls.Add(this.colorantComboBox);
            resources.ApplyResources(this.colorantComboBoxBorder, "colorantComboBoxBorder");
            this.colorantComboBoxBorder.Name = "colorantComboBoxBorder";
            // 
            // historyComboBoxBorder
            // 
            resources.ApplyResources(this.historyComboBoxBorder, "historyComboBoxBorder");
            this.historyComboBoxBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.historyComboBoxBorder.Controls.Add(this.newHistoryComboBox);
            this.historyComboBoxBorder.Name = "historyComboBoxBorder";
            // 
            // colorantBorder
            // 
            resources.ApplyResources(this.colorantBorder, "colorantBorder");
            this.colorantBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.colorantBorder.Controls.Add(this.colorantPanel);
            this.colorantBorder.Controls.Add(this.colorantSelectAllPanel);
            this.colorantBorder.Name = "colorantBorder";
            // 
            // colorantSelectAllPanel
            // 
            this.colorantSelectAllPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.colorantSelectAllPanel.Controls.Add(this.showCupsCheckBox);
            this.colorantSelectAllPanel.Controls.Add(this.totalWeightLabel);
            this.colorantSelectAllPanel.Controls.Add(this.totalWeightValue);
            this.colorantSelectAllPanel.Controls.Add(this.colorantDeselectAllLink);
            this.colorantSelectAllPanel.Controls.Add(this.colorantSelectAllLink);
            resources.ApplyResources(this.colorantSelectAllPanel, "colorantSelectAllPanel");
            this.colorantSelectAllPanel.Name = "colorantSelectAllPanel";
            // 
            // showCupsCheckBox
            // 
            resources.ApplyResources(this.showCupsCheckBox, "showCupsCheckBox");
            this.showCupsCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.showCupsCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.showCupsCheckBox.Name = "showCupsCheckBox";
            this.showCupsCheckBox.UseVisualStyleBackColor = true;
            this.showCupsCheckBox.CheckedChanged += new System.EventHandler(this.showCupsCheckBox_CheckedChanged);
            // 
            // totalWeightLabel
            // 
            this.totalWeightLabel.AutoEllipsis = true;
            resources.ApplyResources(this.totalWeightLabel, "totalWeightLabel");
            this.totalWeightLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.totalWeightLabel.Name = "totalWeightLabel";
            // 
            // totalWeightValue
            // 
            this.totalWeightValue.AutoEllipsis = true;
            resources.ApplyResources(this.totalWeightValue, "totalWeightValue");
            this.totalWeightValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.totalWeightValue.Name = "totalWeightValue";
            // 
            // colorantDeselectAllLink
            // 
            resources.ApplyResources(this.colorantDeselectAllLink, "colorantDeselectAllLink");
            this.colorantDeselectAllLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorantDeselectAllLink.Name = "colorantDeselectAllLink";
            this.colorantDeselectAllLink.TabStop = true;
            this.colorantDeselectAllLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            // 
            // colorantSelectAllLink
            // 
            resources.ApplyResources(this.colorantSelectAllLink, "colorantSelectAllLink");
            this.colorantSelectAllLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorantSelectAllLink.Name = "colorantSelectAllLink";
            this.colorantSelectAllLink.TabStop = true;
            this.colorantSelectAllLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            // 
            // chromaHueCurvesRadioButton
            // 
            resources.ApplyResources(this.chromaHueCurvesRadioButton, "chromaHueCurvesRadioButton");
            this.chromaHueCurvesRadioButton.BorderColor = System.Drawing.Color.LightGray;
            this.chromaHueCurvesRadioButton.ButtonTitles = new string[] {
            "Chroma Hue",
            "Curves"};
            this.chromaHueCurvesRadioButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chromaHueCurvesRadioButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.chromaHueCurvesRadioButton.IsVertical = false;
            this.chromaHueCurvesRadioButton.Name = "chromaHueCurvesRadioButton";
            this.chromaHueCurvesRadioButton.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.chromaHueCurvesRadioButton.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.chromaHueCurvesRadioButton.SelectedIndex = 0;
            // 
            // deltaLabGraph1
            // 
            this.deltaLabGraph1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.deltaLabGraph1.DeleteItemIndex = 0;
            resources.ApplyResources(this.deltaLabGraph1, "deltaLabGraph1");
            this.deltaLabGraph1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaLabGraph1.GraphBackColor = System.Drawing.Color.White;
            this.deltaLabGraph1.HeaderLabel = null;
            this.deltaLabGraph1.Name = "deltaLabGraph1";
            this.deltaLabGraph1.RefColor = null;
            this.deltaLabGraph1.SelectedColorObject = null;
            this.deltaLabGraph1.Title = "";
            this.deltaLabGraph1.TitleFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // chromaHuePanel
            // 
            resources.ApplyResources(this.chromaHuePanel, "chromaHuePanel");
            this.chromaHuePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.chromaHuePanel.Controls.Add(this.deltaLabGraph1);
            this.chromaHuePanel.Name = "chromaHuePanel";
            // 
            // lineChart
            // 
            this.lineChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.lineChart.BorderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.LabelAutoFitMaxFontSize = 8;
            chartArea1.AxisX.LineWidth = 0;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX2.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX2.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX2.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.LabelAutoFitMaxFontSize = 8;
            chartArea1.AxisY.LineWidth = 0;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY2.LineColor = System.Drawing.Color.LightGray;
            chartArea1.BorderColor = System.Drawing.Color.LightGray;
            chartArea1.Name = "ChartArea1";
            this.lineChart.ChartAreas.Add(chartArea1);
            resources.ApplyResources(this.lineChart, "lineChart");
            legend1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            legend1.BorderWidth = 0;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend1";
            this.lineChart.Legends.Add(legend1);
            this.lineChart.Name = "lineChart";
            series1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series1.Color = System.Drawing.Color.LimeGreen;
            series1.Legend = "Legend1";
            series1.Name = "Standard";
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series1.Points.Add(dataPoint3);
            series1.Points.Add(dataPoint4);
            series1.Points.Add(dataPoint5);
            series1.Points.Add(dataPoint6);
            series1.Points.Add(dataPoint7);
            series1.Points.Add(dataPoint8);
            series1.Points.Add(dataPoint9);
            series1.Points.Add(dataPoint10);
            series1.Points.Add(dataPoint11);
            series1.Points.Add(dataPoint12);
            series1.Points.Add(dataPoint13);
            series1.Points.Add(dataPoint14);
            series1.Points.Add(dataPoint15);
            series1.Points.Add(dataPoint16);
            series2.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            series2.BorderWidth = 2;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series2.Color = System.Drawing.Color.DimGray;
            series2.Legend = "Legend1";
            series2.Name = "Before";
            series2.Points.Add(dataPoint17);
            series2.Points.Add(dataPoint18);
            series2.Points.Add(dataPoint19);
            series2.Points.Add(dataPoint20);
            series2.Points.Add(dataPoint21);
            series2.Points.Add(dataPoint22);
            series2.Points.Add(dataPoint23);
            series2.Points.Add(dataPoint24);
            series2.Points.Add(dataPoint25);
            series2.Points.Add(dataPoint26);
            series2.Points.Add(dataPoint27);
            series2.Points.Add(dataPoint28);
            series2.Points.Add(dataPoint29);
            series2.Points.Add(dataPoint30);
            series2.Points.Add(dataPoint31);
            series2.Points.Add(dataPoint32);
            series3.BorderWidth = 2;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series3.Color = System.Drawing.Color.DarkViolet;
            series3.Legend = "Legend1";
            series3.Name = "After";
            series3.Points.Add(dataPoint33);
            series3.Points.Add(dataPoint34);
            series3.Points.Add(dataPoint35);
            series3.Points.Add(dataPoint36);
            series3.Points.Add(dataPoint37);
            series3.Points.Add(dataPoint38);
            series3.Points.Add(dataPoint39);
            series3.Points.Add(dataPoint40);
            series3.Points.Add(dataPoint41);
            series3.Points.Add(dataPoint42);
            series3.Points.Add(dataPoint43);
            series3.Points.Add(dataPoint44);
            series3.Points.Add(dataPoint45);
            series3.Points.Add(dataPoint46);
            series3.Points.Add(dataPoint47);
            series3.Points.Add(dataPoint48);
            this.lineChart.Series.Add(series1);
            this.lineChart.Series.Add(series2);
            this.lineChart.Series.Add(series3);
            // 
            // curvesPanel
            // 
            resources.ApplyResources(this.curvesPanel, "curvesPanel");
            this.curvesPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.curvesPanel.Controls.Add(this.lineChart);
            this.curvesPanel.Name = "curvesPanel";
            // 
            // flagForReviewButton
            // 
            this.flagForReviewButton.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.flagForReviewButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.flagForReviewButton, "flagForReviewButton");
            this.flagForReviewButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flagForReviewButton.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.flagForReviewButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flagForReviewButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.flagForReviewButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.flagForReviewButton.Name = "flagForReviewButton";
            this.flagForReviewButton.TabStop = true;
            this.toolTip1.SetToolTip(this.flagForReviewButton, resources.GetString("flagForReviewButton.ToolTip"));
            this.flagForReviewButton.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            // 
            // sendToInkDispenserLink
            // 
            this.sendToInkDispenserLink.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.sendToInkDispenserLink.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.sendToInkDispenserLink, "sendToInkDispenserLink");
            this.sendToInkDispenserLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sendToInkDispenserLink.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.sendToInkDispenserLink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sendToInkDispenserLink.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.sendToInkDispenserLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.sendToInkDispenserLink.Name = "sendToInkDispenserLink";
            this.sendToInkDispenserLink.TabStop = true;
            this.toolTip1.SetToolTip(this.sendToInkDispenserLink, resources.GetString("sendToInkDispenserLink.ToolTip"));
            this.sendToInkDispenserLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.sendToInkDispenserLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.sendToInkDispenserLink_LinkClicked);
            // 
            // controlsPanel
            // 
            resources.ApplyResources(this.controlsPanel, "controlsPanel");
            this.controlsPanel.Controls.Add(this.label2, 0, 0);
            this.controlsPanel.Controls.Add(this.maxAddLabel, 0, 1);
            this.controlsPanel.Controls.Add(this.aniloxVolumeUnitsLabel, 2, 3);
            this.controlsPanel.Controls.Add(this.label3, 0, 2);
            this.controlsPanel.Controls.Add(this.aniloxVolumeDial, 1, 3);
            this.controlsPanel.Controls.Add(this.aniloxVolumeLabel, 0, 3);
            this.controlsPanel.Controls.Add(this.optimizeMethodComboBox, 1, 2);
            this.controlsPanel.Controls.Add(this.startAmountDial, 1, 0);
            this.controlsPanel.Controls.Add(this.maxUnits, 2, 1);
            this.controlsPanel.Controls.Add(this.maxAmountDial, 1, 1);
            this.controlsPanel.Controls.Add(this.currentUnits, 2, 0);
            this.controlsPanel.Controls.Add(this.panel1, 0, 4);
            this.controlsPanel.Controls.Add(this.panel2, 0, 5);
            this.controlsPanel.Name = "controlsPanel";
            // 
            // panel1
            // 
            this.controlsPanel.SetColumnSpan(this.panel1, 3);
            this.panel1.Controls.Add(this.flagForReviewButton);
            this.panel1.Controls.Add(this.runButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.controlsPanel.SetColumnSpan(this.panel2, 3);
            this.panel2.Controls.Add(this.sendToInkDispenserLink);
            this.panel2.Name = "panel2";
            // 
            // SmartInkPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.controlsPanel);
            this.Controls.Add(this.chromaHueCurvesRadioButton);
            this.Controls.Add(this.colorantBorder);
            this.Controls.Add(this.historyComboBoxBorder);
            this.Controls.Add(this.colorantComboBoxBorder);
            this.Controls.Add(this.stdComboBoxBorder);
            this.Controls.Add(this.stdLabel);
            this.Controls.Add(this.afterPanel);
            this.Controls.Add(this.beforePanel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.autoManualButtons);
            this.Controls.Add(this.deleteHistoryButton);
            this.Controls.Add(this.historyLabel);
            this.Controls.Add(this.curvesPanel);
            this.Controls.Add(this.chromaHuePanel);
            this.DoubleBuffered = true;
            this.Name = "SmartInkPanel";
            ((System.ComponentModel.ISupportInitialize)(this.startAmountDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxAmountDial)).EndInit();
            this.colorantPanel.ResumeLayout(false);
            this.colorantPanel.PerformLayout();
            this.beforeLayoutPanel.ResumeLayout(false);
            this.beforeLayoutPanel.PerformLayout();
            this.afterLayoutPanel.ResumeLayout(false);
            this.afterLayoutPanel.PerformLayout();
            this.beforePanel.ResumeLayout(false);
            this.beforeSplitPatchPanel.ResumeLayout(false);
            this.beforeSplitPatchPanel.PerformLayout();
            this.afterPanel.ResumeLayout(false);
            this.afterSplitPatchPanel.ResumeLayout(false);
            this.afterSplitPatchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aniloxVolumeDial)).EndInit();
            this.stdComboBoxBorder.ResumeLayout(false);
            this.colorantComboBoxBorder.ResumeLayout(false);
            this.historyComboBoxBorder.ResumeLayout(false);
            this.colorantBorder.ResumeLayout(false);
            this.colorantSelectAllPanel.ResumeLayout(false);
            this.colorantSelectAllPanel.PerformLayout();
            this.chromaHuePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lineChart)).EndInit();
            this.curvesPanel.ResumeLayout(false);
            this.controlsPanel.ResumeLayout(false);
            this.controlsPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Zalterix.CommonControls.SmartInk.HistoryComboBox newHistoryComboBox;
        private Zalterix.CommonControls.NullableNumericUpDown startAmountDial;
        private System.Windows.Forms.Label maxAddLabel;
        private System.Windows.Forms.NumericUpDown maxAmountDial;
        private System.Windows.Forms.ComboBox currentUnits;
        private System.Windows.Forms.Panel colorantPanel;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button runButton;
        private System.Windows.Forms.Label name1;
        private System.Windows.Forms.Label swatch1;
        private System.Windows.Forms.ComboBox colorantComboBox;
        private SplitPatch beforeSplitPatch;
        private System.Windows.Forms.Label beforeSplitSampleLabel;
        private System.Windows.Forms.Label afterSplitSampleLabel;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label beforeLabel_a;
        private System.Windows.Forms.Label beforeLabel_b;
        private System.Windows.Forms.Label beforeStd_b;
        private System.Windows.Forms.Label beforeStd_a;
        private System.Windows.Forms.Label before_dE;
        private System.Windows.Forms.Label beforeStd_L;
        private System.Windows.Forms.Label weight1;
        private System.Windows.Forms.TableLayoutPanel beforeLayoutPanel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label beforeSample_L;
        private System.Windows.Forms.Label beforeDelta_L;
        private System.Windows.Forms.Label beforeSample_a;
        private System.Windows.Forms.Label beforeDelta_a;
        private System.Windows.Forms.Label beforeSample_b;
        private System.Windows.Forms.Label beforeDelta_b;
        private System.Windows.Forms.Label beforeSplitStdLabel;
        private System.Windows.Forms.Label afterSplitStdLabel;
        private System.Windows.Forms.TableLayoutPanel afterLayoutPanel;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label afterLabel_a;
        private System.Windows.Forms.Label afterLabel_b;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label afterStd_L;
        private System.Windows.Forms.Label afterStd_a;
        private System.Windows.Forms.Label afterStd_b;
        private System.Windows.Forms.Label afterSample_L;
        private System.Windows.Forms.Label afterDelta_L;
        private System.Windows.Forms.Label afterSample_a;
        private System.Windows.Forms.Label afterDelta_a;
        private System.Windows.Forms.Label afterSample_b;
        private System.Windows.Forms.Label afterDelta_b;
        private System.Windows.Forms.Label after_dE;
        private System.Windows.Forms.Label maxUnits;
        private System.Windows.Forms.LinkLabel lchLink;
        private System.Windows.Forms.Label historyLabel;
        private System.Windows.Forms.Button deleteHistoryButton;
        private RadioButtonBar autoManualButtons;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel beforePanel;
        private System.Windows.Forms.Panel afterPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel stdComboBoxBorder;
        private System.Windows.Forms.ComboBox stdComboBox;
        private System.Windows.Forms.Label stdLabel;
        private System.Windows.Forms.Panel colorantComboBoxBorder;
        private System.Windows.Forms.Panel historyComboBoxBorder;
        private System.Windows.Forms.Panel colorantBorder;
        private RadioButtonBar chromaHueCurvesRadioButton;
        private DeltaLabGraph deltaLabGraph1;
        private System.Windows.Forms.Panel chromaHuePanel;
        private System.Windows.Forms.DataVisualization.Charting.Chart lineChart;
        private System.Windows.Forms.Panel curvesPanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox optimizeMethodComboBox;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label aniloxVolumeLabel;
        private System.Windows.Forms.Panel beforeSplitPatchPanel;
        private System.Windows.Forms.Panel afterSplitPatchPanel;
        private SplitPatch afterSplitPatch;
        private Zalterix.CommonControls.NullableNumericUpDown aniloxVolumeDial;
        private System.Windows.Forms.Panel colorantSelectAllPanel;
        private System.Windows.Forms.LinkLabel colorantSelectAllLink;
        private System.Windows.Forms.LinkLabel colorantDeselectAllLink;
        private System.Windows.Forms.Label aniloxVolumeUnitsLabel;
        private System.Windows.Forms.TableLayoutPanel controlsPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel flagForReviewButton;
        private System.Windows.Forms.Label totalWeightLabel;
        private System.Windows.Forms.Label totalWeightValue;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.LinkLabel sendToInkDispenserLink;
        private System.Windows.Forms.CheckBox showCupsCheckBox;
        private System.Windows.Forms.Label cups1;
    }
}
