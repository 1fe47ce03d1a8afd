using telraLor.Common.SmartInk;
using Zalterix.CommonControls;

namespace telraLor
{
	partial class SpotMeasureDetailsPanel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpotMeasureDetailsPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.deltaEBox = new System.Windows.Forms.Panel();
            this.dEFormulaLabel = new System.Windows.Forms.Label();
            this.passFailIndicator = new System.Windows.Forms.PictureBox();
            this.deltaEResultLabel = new System.Windows.Forms.Label();
            this.deltaEResult = new System.Windows.Forms.Label();
            this.deltaReasonText = new System.Windows.Forms.Label();
            this.labchBox = new System.Windows.Forms.Panel();
            this.seperatorLine3 = new telraLor.SeperatorLine();
            this.seperatorLine2 = new telraLor.SeperatorLine();
            this.L_Label = new System.Windows.Forms.Label();
            this.deltaLabel = new System.Windows.Forms.Label();
            this.measLVal = new System.Windows.Forms.Label();
            this.deltaHValue = new System.Windows.Forms.Label();
            this.refHVal = new System.Windows.Forms.Label();
            this.measAVal = new System.Windows.Forms.Label();
            this.seperatorLine1 = new telraLor.SeperatorLine();
            this.deltaCValue = new System.Windows.Forms.Label();
            this.measLabel = new System.Windows.Forms.Label();
            this.measIllumObs = new System.Windows.Forms.Label();
            this.refCVal = new System.Windows.Forms.Label();
            this.measHVal = new System.Windows.Forms.Label();
            this.A_Label = new System.Windows.Forms.Label();
            this.measCVal = new System.Windows.Forms.Label();
            this.deltaBValue = new System.Windows.Forms.Label();
            this.measBVal = new System.Windows.Forms.Label();
            this.refBVal = new System.Windows.Forms.Label();
            this.B_Label = new System.Windows.Forms.Label();
            this.deltaAValue = new System.Windows.Forms.Label();
            this.refAVal = new System.Windows.Forms.Label();
            this.C_Label = new System.Windows.Forms.Label();
            this.refIllumObs = new System.Windows.Forms.Label();
            this.deltaLValue = new System.Windows.Forms.Label();
            this.refLVal = new System.Windows.Forms.Label();
            this.H_Label = new System.Windows.Forms.Label();
            this.refLabel = new System.Windows.Forms.Label();
            this.standardInkNameLabel = new System.Windows.Forms.Label();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.standardLabel = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.standardBox = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.selectAllLink = new System.Windows.Forms.LinkLabel();
            this.sampleList = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitMeasRefPanel1 = new telraLor.SplitMeasRefPanel();
            this.deleteSampleButton = new System.Windows.Forms.Button();
            this.forceSelectButton = new System.Windows.Forms.Button();
            this.leftArrow = new System.Windows.Forms.PictureBox();
            this.rightArrow = new System.Windows.Forms.PictureBox();
            this.SampleNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TriStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.LastModified = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.detailsExitButton = new System.Windows.Forms.Button();
            this.newStandardFromAvgButton = new System.Windows.Forms.Button();
            this.chromaHueView1 = new telraLor.MatchChromaHueView();
            this.inkCorrectionPanel1 = new telraLor.Common.SmartInk.SmartInkPanel();
            this.spotTrendDetailsPanel1 = new telraLor.SpotTrendDetailsPanel();
            this.spotInkCheckView1 = new telraLor.SpotInkCheckView();
            this.tabBar1 = new Zalterix.CommonControls.TabBar();
            this.inkCorrectionBorder = new System.Windows.Forms.Panel();
            this.spotTrendDetailsBorder = new System.Windows.Forms.Panel();
            this.spotInkCheckBorder = new System.Windows.Forms.Panel();
            this.chromaHueBorder = new System.Windows.Forms.Panel();
            this.standardBorder = new System.Windows.Forms.Panel();
            this.labchBorder = new System.Windows.Forms.Panel();
            this.deltaEBorder = new System.Windows.Forms.Panel();
            this.deltaEBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passFailIndicator)).BeginInit();
            this.labchBox.SuspendLayout();
            this.standardBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sampleList)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightArrow)).BeginInit();
            this.inkCorrectionBorder.SuspendLayout();
            this.spotTrendDetailsBorder.SuspendLayout();
            this.spotInkCheckBorder.SuspendLayout();
            this.chromaHueBorder.SuspendLayout();
            this.standardBorder.SuspendLayout();
            this.labchBorder.SuspendLayout();
            this.deltaEBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // deltaEBox
            // 
            this.deltaEBox.BackColor = System.Drawing.Color.White;
            this.deltaEBox.Controls.Add(this.dEFormulaLabel);
            this.deltaEBox.Controls.Add(this.passFailIndicator);
            this.deltaEBox.Controls.Add(this.deltaEResultLabel);
            this.deltaEBox.Controls.Add(this.deltaEResult);
            this.deltaEBox.Controls.Add(this.deltaReasonText);
            resources.ApplyResources(this.deltaEBox, "deltaEBox");
            this.deltaEBox.Name = "deltaEBox";
            // 
            // dEFormulaLabel
            // 
            resources.ApplyResources(this.dEFormulaLabel, "dEFormulaLabel");
            this.dEFormulaLabel.ForeColor = System.Drawing.Color.Gray;
            this.dEFormulaLabel.Name = "dEFormulaLabel";
            // 
            // passFailIndicator
            // 
            resources.ApplyResources(this.passFailIndicator, "passFailIndicator");
            this.passFailIndicator.Name = "passFailIndicator";
            this.passFailIndicator.TabStop = false;
            // 
            // deltaEResultLabel
            // 
            resources.ApplyResources(this.deltaEResultLabel, "deltaEResultLabel");
            this.deltaEResultLabel.Name = "deltaEResultLabel";
            // 
            // deltaEResult
            // 
            this.deltaEResult.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.deltaEResult, "deltaEResult");
            this.deltaEResult.ForeColor = System.Drawing.Color.Green;
            this.deltaEResult.Name = "deltaEResult";
            // 
            // deltaReasonText
            // 
            resources.ApplyResources(this.deltaReasonText, "deltaReasonText");
            this.deltaReasonText.AutoEllipsis = true;
            this.deltaReasonText.ForeColor = System.Drawing.Color.Gray;
            this.deltaReasonText.Name = "deltaReasonText";
            // 
            // labchBox
            // 
            this.labchBox.BackColor = System.Drawing.Color.White;
            this.labchBox.Controls.Add(this.seperatorLine3);
            this.labchBox.Controls.Add(this.seperatorLine2);
            this.labchBox.Controls.Add(this.L_Label);
            this.labchBox.Controls.Add(this.deltaLabel);
            this.labchBox.Controls.Add(this.measLVal);
            this.labchBox.Controls.Add(this.deltaHValue);
            this.labchBox.Controls.Add(this.refHVal);
            this.labchBox.Controls.Add(this.measAVal);
            this.labchBox.Controls.Add(this.seperatorLine1);
            this.labchBox.Controls.Add(this.deltaCValue);
            this.labchBox.Controls.Add(this.measLabel);
            this.labchBox.Controls.Add(this.measIllumObs);
            this.labchBox.Controls.Add(this.refCVal);
            this.labchBox.Controls.Add(this.measHVal);
            this.labchBox.Controls.Add(this.A_Label);
            this.labchBox.Controls.Add(this.measCVal);
            this.labchBox.Controls.Add(this.deltaBValue);
            this.labchBox.Controls.Add(this.measBVal);
            this.labchBox.Controls.Add(this.refBVal);
            this.labchBox.Controls.Add(this.B_Label);
            this.labchBox.Controls.Add(this.deltaAValue);
            this.labchBox.Controls.Add(this.refAVal);
            this.labchBox.Controls.Add(this.C_Label);
            this.labchBox.Controls.Add(this.refIllumObs);
            this.labchBox.Controls.Add(this.deltaLValue);
            this.labchBox.Controls.Add(this.refLVal);
            this.labchBox.Controls.Add(this.H_Label);
            this.labchBox.Controls.Add(this.refLabel);
            resources.ApplyResources(this.labchBox, "labchBox");
            this.labchBox.Name = "labchBox";
            // 
            // seperatorLine3
            // 
            this.seperatorLine3.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.seperatorLine3.IsVertical = false;
            resources.ApplyResources(this.seperatorLine3, "seperatorLine3");
            this.seperatorLine3.Name = "seperatorLine3";
            // 
            // seperatorLine2
            // 
            this.seperatorLine2.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.seperatorLine2.IsVertical = false;
            resources.ApplyResources(this.seperatorLine2, "seperatorLine2");
            this.seperatorLine2.Name = "seperatorLine2";
            // 
            // L_Label
            // 
            resources.ApplyResources(this.L_Label, "L_Label");
            this.L_Label.Name = "L_Label";
            // 
            // deltaLabel
            // 
            resources.ApplyResources(this.deltaLabel, "deltaLabel");
            this.deltaLabel.ForeColor = System.Drawing.Color.Gray;
            this.deltaLabel.Name = "deltaLabel";
            // 
            // measLVal
            // 
            resources.ApplyResources(this.measLVal, "measLVal");
            this.measLVal.Name = "measLVal";
            // 
            // deltaHValue
            // 
            resources.ApplyResources(this.deltaHValue, "deltaHValue");
            this.deltaHValue.Name = "deltaHValue";
            // 
            // refHVal
            // 
            resources.ApplyResources(this.refHVal, "refHVal");
            this.refHVal.Name = "refHVal";
            // 
            // measAVal
            // 
            resources.ApplyResources(this.measAVal, "measAVal");
            this.measAVal.Name = "measAVal";
            // 
            // seperatorLine1
            // 
            this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.seperatorLine1.IsVertical = false;
            resources.ApplyResources(this.seperatorLine1, "seperatorLine1");
            this.seperatorLine1.Name = "seperatorLine1";
            // 
            // deltaCValue
            // 
            resources.ApplyResources(this.deltaCValue, "deltaCValue");
            this.deltaCValue.Name = "deltaCValue";
            // 
            // measLabel
            // 
            resources.ApplyResources(this.measLabel, "measLabel");
            this.measLabel.ForeColor = System.Drawing.Color.Gray;
            this.measLabel.Name = "measLabel";
            // 
            // measIllumObs
            // 
            resources.ApplyResources(this.measIllumObs, "measIllumObs");
            this.measIllumObs.Name = "measIllumObs";
            // 
            // refCVal
            // 
            resources.ApplyResources(this.refCVal, "refCVal");
            this.refCVal.Name = "refCVal";
            // 
            // measHVal
            // 
            resources.ApplyResources(this.measHVal, "measHVal");
            this.measHVal.Name = "measHVal";
            // 
            // A_Label
            // 
            resources.ApplyResources(this.A_Label, "A_Label");
            this.A_Label.Name = "A_Label";
            // 
            // measCVal
            // 
            resources.ApplyResources(this.measCVal, "measCVal");
            this.measCVal.Name = "measCVal";
            // 
            // deltaBValue
            // 
            resources.ApplyResources(this.deltaBValue, "deltaBValue");
            this.deltaBValue.Name = "deltaBValue";
            // 
            // measBVal
            // 
            resources.ApplyResources(this.measBVal, "measBVal");
            this.measBVal.Name = "measBVal";
            // 
            // refBVal
            // 
            resources.ApplyResources(this.refBVal, "refBVal");
            this.refBVal.Name = "refBVal";
            // 
            // B_Label
            // 
            resources.ApplyResources(this.B_Label, "B_Label");
            this.B_Label.Name = "B_Label";
            // 
            // deltaAValue
            // 
            resources.ApplyResources(this.deltaAValue, "deltaAValue");
            this.deltaAValue.Name = "deltaAValue";
            // 
            // refAVal
            // 
            resources.ApplyResources(this.refAVal, "refAVal");
            this.refAVal.Name = "refAVal";
            // 
            // C_Label
            // 
            resources.ApplyResources(this.C_Label, "C_Label");
            this.C_Label.Name = "C_Label";
            // 
            // refIllumObs
            // 
            resources.ApplyResources(this.refIllumObs, "refIllumObs");
            this.refIllumObs.Name = "refIllumObs";
            // 
            // deltaLValue
            // 
            resources.ApplyResources(this.deltaLValue, "deltaLValue");
            this.deltaLValue.Name = "deltaLValue";
            // 
            // refLVal
            // 
            resources.ApplyResources(this.refLVal, "refLVal");
            this.refLVal.Name = "refLVal";
            // 
            // H_Label
            // 
            resources.ApplyResources(this.H_Label, "H_Label");
            this.H_Label.Name = "H_Label";
            // 
            // refLabel
            // 
            resources.ApplyResources(this.refLabel, "refLabel");
            this.refLabel.ForeColor = System.Drawing.Color.Gray;
            this.refLabel.Name = "refLabel";
            // 
            // standardInkNameLabel
            // 
            resources.ApplyResources(this.standardInkNameLabel, "standardInkNameLabel");
            this.standardInkNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.standardInkNameLabel.Name = "standardInkNameLabel";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "pass_120.png");
            this.imageList2.Images.SetKeyName(1, "fail_120.png");
            this.imageList2.Images.SetKeyName(2, "warning_120.png");
            // 
            // standardLabel
            // 
            resources.ApplyResources(this.standardLabel, "standardLabel");
            this.standardLabel.ForeColor = System.Drawing.Color.Black;
            this.standardLabel.Name = "standardLabel";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "pass_20x20.png");
            this.imageList1.Images.SetKeyName(1, "fail_20x20.png");
            this.imageList1.Images.SetKeyName(2, "warning_20x20.png");
            // 
            // standardBox
            // 
            this.standardBox.BackColor = System.Drawing.Color.White;
            this.standardBox.Controls.Add(this.panel3);
            this.standardBox.Controls.Add(this.selectAllLink);
            this.standardBox.Controls.Add(this.standardLabel);
            this.standardBox.Controls.Add(this.deleteSampleButton);
            this.standardBox.Controls.Add(this.standardInkNameLabel);
            this.standardBox.Controls.Add(this.splitMeasRefPanel1);
            this.standardBox.Controls.Add(this.sampleList);
            resources.ApplyResources(this.standardBox, "standardBox");
            this.standardBox.Name = "standardBox";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // selectAllLink
            // 
            resources.ApplyResources(this.selectAllLink, "selectAllLink");
            this.selectAllLink.LinkColor = System.Drawing.Color.Black;
            this.selectAllLink.Name = "selectAllLink";
            this.selectAllLink.TabStop = true;
            this.selectAllLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAllLink_LinkClicked);
            // 
            // sampleList
            // 
            this.sampleList.AllowUserToAddRows = false;
            this.sampleList.AllowUserToDeleteRows = false;
            this.sampleList.AllowUserToResizeColumns = false;
            this.sampleList.AllowUserToResizeRows = false;
            resources.ApplyResources(this.sampleList, "sampleList");
            this.sampleList.BackgroundColor = System.Drawing.Color.White;
            this.sampleList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sampleList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sampleList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.sampleList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.sampleList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SampleNumber,
            this.TriStatus,
            this.LastModified});
            this.sampleList.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.sampleList.DefaultCellStyle = dataGridViewCellStyle2;
            this.sampleList.EnableHeadersVisualStyles = false;
            this.sampleList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.sampleList.Name = "sampleList";
            this.sampleList.RowHeadersVisible = false;
            this.sampleList.RowTemplate.Height = 32;
            this.sampleList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sampleList.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sampleList_Scroll);
            this.sampleList.SelectionChanged += new System.EventHandler(this.sampleList_SelectionChanged);
            this.sampleList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sampleList_MouseDown);
            this.sampleList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sampleList_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // splitMeasRefPanel1
            // 
            this.splitMeasRefPanel1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitMeasRefPanel1, "splitMeasRefPanel1");
            this.splitMeasRefPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.splitMeasRefPanel1.Index = 0;
            this.splitMeasRefPanel1.MeaColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.splitMeasRefPanel1.Name = "splitMeasRefPanel1";
            this.splitMeasRefPanel1.RefColor = System.Drawing.SystemColors.Control;
            // 
            // deleteSampleButton
            // 
            resources.ApplyResources(this.deleteSampleButton, "deleteSampleButton");
            this.deleteSampleButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deleteSampleButton.FlatAppearance.BorderSize = 0;
            this.deleteSampleButton.Image = global::telraLor.Properties.Resources.delete_icon_18x18;
            this.deleteSampleButton.Name = "deleteSampleButton";
            this.deleteSampleButton.UseVisualStyleBackColor = true;
            this.deleteSampleButton.Click += new System.EventHandler(this.deleteSampleButton_Click);
            // 
            // forceSelectButton
            // 
            resources.ApplyResources(this.forceSelectButton, "forceSelectButton");
            this.forceSelectButton.BackColor = System.Drawing.Color.Transparent;
            this.forceSelectButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.forceSelectButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.forceSelectButton.FlatAppearance.BorderSize = 0;
            this.forceSelectButton.Image = global::telraLor.Properties.Resources.select;
            this.forceSelectButton.Name = "forceSelectButton";
            this.forceSelectButton.UseVisualStyleBackColor = false;
            this.forceSelectButton.Click += new System.EventHandler(this.forceSelectButton_Click);
            // 
            // leftArrow
            // 
            resources.ApplyResources(this.leftArrow, "leftArrow");
            this.leftArrow.BackgroundImage = global::telraLor.Properties.Resources.gainsboroLeftArrow;
            this.leftArrow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.leftArrow.Name = "leftArrow";
            this.leftArrow.TabStop = false;
            this.toolTip1.SetToolTip(this.leftArrow, resources.GetString("leftArrow.ToolTip"));
            this.leftArrow.Click += new System.EventHandler(this.leftArrow_Click);
            // 
            // rightArrow
            // 
            resources.ApplyResources(this.rightArrow, "rightArrow");
            this.rightArrow.BackgroundImage = global::telraLor.Properties.Resources.gainsboroArrow;
            this.rightArrow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rightArrow.Name = "rightArrow";
            this.rightArrow.TabStop = false;
            this.toolTip1.SetToolTip(this.rightArrow, resources.GetString("rightArrow.ToolTip"));
            this.rightArrow.Click += new System.EventHandler(this.rightArrow_Click);
            // 
            // SampleNumber
            // 
            resources.ApplyResources(this.SampleNumber, "SampleNumber");
            this.SampleNumber.Name = "SampleNumber";
            this.SampleNumber.ReadOnly = true;
            this.SampleNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TriStatus
            // 
            resources.ApplyResources(this.TriStatus, "TriStatus");
            this.TriStatus.Name = "TriStatus";
            this.TriStatus.ReadOnly = true;
            // 
            // LastModified
            // 
            this.LastModified.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.LastModified, "LastModified");
            this.LastModified.Name = "LastModified";
            this.LastModified.ReadOnly = true;
            this.LastModified.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // detailsExitButton
            // 
            resources.ApplyResources(this.detailsExitButton, "detailsExitButton");
            this.detailsExitButton.BackColor = System.Drawing.Color.Transparent;
            this.detailsExitButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.detailsExitButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.detailsExitButton.FlatAppearance.BorderSize = 0;
            this.detailsExitButton.Image = global::telraLor.Properties.Resources.reset_sm2;
            this.detailsExitButton.Name = "detailsExitButton";
            this.detailsExitButton.UseVisualStyleBackColor = false;
            this.detailsExitButton.Click += new System.EventHandler(this.detailsExitButton_Click);
            // 
            // newStandardFromAvgButton
            // 
            resources.ApplyResources(this.newStandardFromAvgButton, "newStandardFromAvgButton");
            this.newStandardFromAvgButton.BackColor = System.Drawing.Color.Transparent;
            this.newStandardFromAvgButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.newStandardFromAvgButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.newStandardFromAvgButton.Name = "newStandardFromAvgButton";
            this.newStandardFromAvgButton.UseVisualStyleBackColor = false;
            this.newStandardFromAvgButton.Click += new System.EventHandler(this.newStandardFromAvgButton_Click);
            // 
            // chromaHueView1
            // 
            resources.ApplyResources(this.chromaHueView1, "chromaHueView1");
            this.chromaHueView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chromaHueView1.Name = "chromaHueView1";
            this.chromaHueView1.SampleIndex = 0;
            // 
            // inkCorrectionPanel1
            // 
            resources.ApplyResources(this.inkCorrectionPanel1, "inkCorrectionPanel1");
            this.inkCorrectionPanel1.BackColor = System.Drawing.Color.White;
            this.inkCorrectionPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.inkCorrectionPanel1.Name = "inkCorrectionPanel1";
            this.inkCorrectionPanel1.NewInkCorrections = null;
            // 
            // spotTrendDetailsPanel1
            // 
            resources.ApplyResources(this.spotTrendDetailsPanel1, "spotTrendDetailsPanel1");
            this.spotTrendDetailsPanel1.BackColor = System.Drawing.Color.White;
            this.spotTrendDetailsPanel1.Name = "spotTrendDetailsPanel1";
            this.spotTrendDetailsPanel1.SampleSelectedIndex = -1;
            // 
            // spotInkCheckView1
            // 
            this.spotInkCheckView1.BackColor = System.Drawing.Color.White;
            this.spotInkCheckView1.DeltaEFormula = null;
            resources.ApplyResources(this.spotInkCheckView1, "spotInkCheckView1");
            this.spotInkCheckView1.Name = "spotInkCheckView1";
            // 
            // tabBar1
            // 
            resources.ApplyResources(this.tabBar1, "tabBar1");
            this.tabBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tabBar1.IsVertical = false;
            this.tabBar1.Name = "tabBar1";
            this.tabBar1.SelectedIndex = 0;
            this.tabBar1.TabTitles = new string[] {
        "CIELab",
        "InkCheck",
        "SmartInk"};
            // 
            // inkCorrectionBorder
            // 
            resources.ApplyResources(this.inkCorrectionBorder, "inkCorrectionBorder");
            this.inkCorrectionBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.inkCorrectionBorder.Controls.Add(this.inkCorrectionPanel1);
            this.inkCorrectionBorder.Controls.Add(this.spotTrendDetailsBorder);
            this.inkCorrectionBorder.Name = "inkCorrectionBorder";
            // 
            // spotTrendDetailsBorder
            // 
            resources.ApplyResources(this.spotTrendDetailsBorder, "spotTrendDetailsBorder");
            this.spotTrendDetailsBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.spotTrendDetailsBorder.Controls.Add(this.spotTrendDetailsPanel1);
            this.spotTrendDetailsBorder.Name = "spotTrendDetailsBorder";
            // 
            // spotInkCheckBorder
            // 
            resources.ApplyResources(this.spotInkCheckBorder, "spotInkCheckBorder");
            this.spotInkCheckBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.spotInkCheckBorder.Controls.Add(this.spotInkCheckView1);
            this.spotInkCheckBorder.Name = "spotInkCheckBorder";
            // 
            // chromaHueBorder
            // 
            resources.ApplyResources(this.chromaHueBorder, "chromaHueBorder");
            this.chromaHueBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.chromaHueBorder.Controls.Add(this.chromaHueView1);
            this.chromaHueBorder.Name = "chromaHueBorder";
            // 
            // standardBorder
            // 
            resources.ApplyResources(this.standardBorder, "standardBorder");
            this.standardBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.standardBorder.Controls.Add(this.standardBox);
            this.standardBorder.Name = "standardBorder";
            // 
            // labchBorder
            // 
            resources.ApplyResources(this.labchBorder, "labchBorder");
            this.labchBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labchBorder.Controls.Add(this.labchBox);
            this.labchBorder.Name = "labchBorder";
            // 
            // deltaEBorder
            // 
            resources.ApplyResources(this.deltaEBorder, "deltaEBorder");
            this.deltaEBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.deltaEBorder.Controls.Add(this.deltaEBox);
            this.deltaEBorder.Name = "deltaEBorder";
            // 
            // SpotMeasureDetailsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.labchBorder);
            this.Controls.Add(this.deltaEBorder);
            this.Controls.Add(this.standardBorder);
            this.Controls.Add(this.tabBar1);
            this.Controls.Add(this.leftArrow);
            this.Controls.Add(this.rightArrow);
            this.Controls.Add(this.forceSelectButton);
            this.Controls.Add(this.newStandardFromAvgButton);
            this.Controls.Add(this.detailsExitButton);
            this.Controls.Add(this.spotInkCheckBorder);
            this.Controls.Add(this.inkCorrectionBorder);
            this.Controls.Add(this.chromaHueBorder);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "SpotMeasureDetailsPanel";
            this.deltaEBox.ResumeLayout(false);
            this.deltaEBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passFailIndicator)).EndInit();
            this.labchBox.ResumeLayout(false);
            this.labchBox.PerformLayout();
            this.standardBox.ResumeLayout(false);
            this.standardBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sampleList)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.leftArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightArrow)).EndInit();
            this.inkCorrectionBorder.ResumeLayout(false);
            this.spotTrendDetailsBorder.ResumeLayout(false);
            this.spotInkCheckBorder.ResumeLayout(false);
            this.chromaHueBorder.ResumeLayout(false);
            this.standardBorder.ResumeLayout(false);
            this.labchBorder.ResumeLayout(false);
            this.deltaEBorder.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		private System.Windows.Forms.Panel deltaEBox;
	    private System.Windows.Forms.Label deltaEResultLabel;
		private System.Windows.Forms.Label deltaEResult;
		private System.Windows.Forms.Label deltaReasonText;
		
		private System.Windows.Forms.Panel labchBox;
		private System.Windows.Forms.Label L_Label;
		private System.Windows.Forms.Label deltaLabel;
		private System.Windows.Forms.Label measLVal;
		private System.Windows.Forms.Label deltaHValue;
		private System.Windows.Forms.Label refHVal;
		private System.Windows.Forms.Label measAVal;
		private System.Windows.Forms.Label deltaCValue;
		private System.Windows.Forms.Label measLabel;
		private System.Windows.Forms.Label measIllumObs;
		private System.Windows.Forms.Label refCVal;
		private System.Windows.Forms.Label measHVal;
		private System.Windows.Forms.Label A_Label;
		private System.Windows.Forms.Label measCVal;
		private System.Windows.Forms.Label deltaBValue;
		private System.Windows.Forms.Label measBVal;
		private System.Windows.Forms.Label refBVal;
		private System.Windows.Forms.Label B_Label;
		private System.Windows.Forms.Label deltaAValue;
		private System.Windows.Forms.Label refAVal;
		private System.Windows.Forms.Label C_Label;
		private System.Windows.Forms.Label refIllumObs;
		private System.Windows.Forms.Label deltaLValue;
		private System.Windows.Forms.Label refLVal;
        private System.Windows.Forms.Label H_Label;

        private SeperatorLine seperatorLine1;
        private System.Windows.Forms.Label refLabel;

        private System.Windows.Forms.Label standardInkNameLabel;
		private System.Windows.Forms.PictureBox passFailIndicator;
		private System.Windows.Forms.ImageList imageList2;
		
		private SeperatorLine seperatorLine2;
        private SeperatorLine seperatorLine3;


		private Zalterix.CommonControls.TabBar tabBar1;
		
		private telraLor.MatchChromaHueView chromaHueView1;
		private telraLor.SpotInkCheckView spotInkCheckView1;
		private System.Windows.Forms.Button detailsExitButton;
		private telraLor.SpotTrendDetailsPanel spotTrendDetailsPanel1;
		
		private System.Windows.Forms.Button deleteSampleButton;
		
		private telraLor.SplitMeasRefPanel splitMeasRefPanel1;
		private System.Windows.Forms.Label standardLabel;
		private System.Windows.Forms.DataGridView sampleList;
		
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		
		private System.Windows.Forms.Button newStandardFromAvgButton;
	    
		private System.Windows.Forms.Panel standardBox;
		private System.Windows.Forms.Label dEFormulaLabel;
		private enum Column
		{
			SampleNumber = 0,
			TriStatus,
			LastModified,
		};

		private System.Windows.Forms.Button forceSelectButton;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.PictureBox rightArrow;
		private System.Windows.Forms.PictureBox leftArrow;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.LinkLabel selectAllLink;
		private System.Windows.Forms.DataGridViewTextBoxColumn SampleNumber;
		private System.Windows.Forms.DataGridViewImageColumn TriStatus;
		private System.Windows.Forms.DataGridViewTextBoxColumn LastModified;
		
		private struct SampleMenuItem
		{
			public int num;
			public string date;
		}
		private SmartInkPanel inkCorrectionPanel1;
		private System.Windows.Forms.Panel inkCorrectionBorder;
		private System.Windows.Forms.Panel spotTrendDetailsBorder;
		private System.Windows.Forms.Panel spotInkCheckBorder;
		private System.Windows.Forms.Panel chromaHueBorder;
		private System.Windows.Forms.Panel standardBorder;
		private System.Windows.Forms.Panel labchBorder;
		private System.Windows.Forms.Panel deltaEBorder;
	}
}
