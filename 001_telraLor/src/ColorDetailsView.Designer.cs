namespace telraLor
{
	partial class ColorDetailsView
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorDetailsView));
            this.colorPanel = new System.Windows.Forms.Panel();
            this.nameBox = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.densityLabel = new System.Windows.Forms.Label();
            this.noSpectralLabel = new System.Windows.Forms.Label();
            this.viewOnlyLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.measCond = new System.Windows.Forms.Label();
            this.illumObs = new System.Windows.Forms.Label();
            this.hValue = new System.Windows.Forms.Label();
            this.CValue = new System.Windows.Forms.Label();
            this.bValue = new System.Windows.Forms.Label();
            this.aValue = new System.Windows.Forms.Label();
            this.LValue = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lightnessIndicator = new Zalterix.GUI.LightnessIndicator();
            this.colorWheel = new Zalterix.GUI.ColorWheel();
            this.gridCheckBox = new System.Windows.Forms.CheckBox();
            this.editStandardButton = new System.Windows.Forms.Button();
            this.densityPanel = new System.Windows.Forms.Panel();
            this.densityFilter = new System.Windows.Forms.Label();
            this.densityValue = new System.Windows.Forms.Label();
            this.origIdLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonBar = new System.Windows.Forms.Panel();
            this.lineGraph = new telraLor.LineGraph();
            this.generateSpectralLink = new System.Windows.Forms.LinkLabel();
            this.colorPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.densityPanel.SuspendLayout();
            this.buttonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorPanel
            // 
            resources.ApplyResources(this.colorPanel, "colorPanel");
            this.colorPanel.BackColor = System.Drawing.Color.White;
            this.colorPanel.Controls.Add(this.nameBox);
            this.colorPanel.Name = "colorPanel";
            // 
            // nameBox
            // 
            resources.ApplyResources(this.nameBox, "nameBox");
            this.nameBox.AutoEllipsis = true;
            this.nameBox.BackColor = System.Drawing.Color.Transparent;
            this.nameBox.ForeColor = System.Drawing.Color.Black;
            this.nameBox.Name = "nameBox";
            this.nameBox.Tag = "0";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            this.label1.Tag = "0";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Name = "label5";
            this.label5.Tag = "0";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Name = "label6";
            this.label6.Tag = "0";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Name = "label7";
            this.label7.Tag = "0";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Name = "label8";
            this.label8.Tag = "0";
            // 
            // densityLabel
            // 
            resources.ApplyResources(this.densityLabel, "densityLabel");
            this.densityLabel.ForeColor = System.Drawing.Color.Black;
            this.densityLabel.Name = "densityLabel";
            this.densityLabel.Tag = "0";
            // 
            // noSpectralLabel
            // 
            resources.ApplyResources(this.noSpectralLabel, "noSpectralLabel");
            this.noSpectralLabel.BackColor = System.Drawing.Color.White;
            this.noSpectralLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.noSpectralLabel.Name = "noSpectralLabel";
            // 
            // viewOnlyLabel
            // 
            resources.ApplyResources(this.viewOnlyLabel, "viewOnlyLabel");
            this.viewOnlyLabel.ForeColor = System.Drawing.Color.Black;
            this.viewOnlyLabel.Name = "viewOnlyLabel";
            this.viewOnlyLabel.Tag = "0";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.measCond);
            this.panel1.Controls.Add(this.illumObs);
            this.panel1.Controls.Add(this.hValue);
            this.panel1.Controls.Add(this.CValue);
            this.panel1.Controls.Add(this.bValue);
            this.panel1.Controls.Add(this.aValue);
            this.panel1.Controls.Add(this.LValue);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lightnessIndicator);
            this.panel1.Controls.Add(this.colorWheel);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Name = "panel1";
            // 
            // measCond
            // 
            resources.ApplyResources(this.measCond, "measCond");
            this.measCond.ForeColor = System.Drawing.Color.Black;
            this.measCond.Name = "measCond";
            this.measCond.Tag = "0";
            // 
            // illumObs
            // 
            resources.ApplyResources(this.illumObs, "illumObs");
            this.illumObs.ForeColor = System.Drawing.Color.Black;
            this.illumObs.Name = "illumObs";
            this.illumObs.Tag = "0";
            // 
            // hValue
            // 
            resources.ApplyResources(this.hValue, "hValue");
            this.hValue.ForeColor = System.Drawing.Color.Black;
            this.hValue.Name = "hValue";
            this.hValue.Tag = "0";
            // 
            // CValue
            // 
            resources.ApplyResources(this.CValue, "CValue");
            this.CValue.ForeColor = System.Drawing.Color.Black;
            this.CValue.Name = "CValue";
            this.CValue.Tag = "0";
            // 
            // bValue
            // 
            resources.ApplyResources(this.bValue, "bValue");
            this.bValue.ForeColor = System.Drawing.Color.Black;
            this.bValue.Name = "bValue";
            this.bValue.Tag = "0";
            // 
            // aValue
            // 
            resources.ApplyResources(this.aValue, "aValue");
            this.aValue.ForeColor = System.Drawing.Color.Black;
            this.aValue.Name = "aValue";
            this.aValue.Tag = "0";
            // 
            // LValue
            // 
            resources.ApplyResources(this.LValue, "LValue");
            this.LValue.ForeColor = System.Drawing.Color.Black;
            this.LValue.Name = "LValue";
            this.LValue.Tag = "0";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Name = "label4";
            this.label4.Tag = "";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Name = "label3";
            this.label3.Tag = "0";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            this.label2.Tag = "0";
            // 
            // lightnessIndicator
            // 
            resources.ApplyResources(this.lightnessIndicator, "lightnessIndicator");
            this.lightnessIndicator.BackColor = System.Drawing.Color.Transparent;
            this.lightnessIndicator.BarMargin = 4;
            this.lightnessIndicator.ForeColor = System.Drawing.Color.Black;
            this.lightnessIndicator.GoodValue = 0F;
            this.lightnessIndicator.HandleMouseClicks = false;
            this.lightnessIndicator.LightnessIndicatorEditEnabled = telraLor.EditEnabledEnum.NotEnabled;
            this.lightnessIndicator.Name = "lightnessIndicator";
            this.lightnessIndicator.ReferenceDelta = 0F;
            this.lightnessIndicator.ReferenceValue = -1F;
            this.lightnessIndicator.ShowRefTolerance = true;
            this.lightnessIndicator.TabStop = false;
            this.lightnessIndicator.Value = -1F;
            this.lightnessIndicator.Value2 = -1F;
            // 
            // colorWheel
            // 
            resources.ApplyResources(this.colorWheel, "colorWheel");
            this.colorWheel.AutoZoom = false;
            this.colorWheel.BackColor = System.Drawing.Color.White;
            this.colorWheel.BackgroundImage = global::telraLor.Properties.Resources.ColorWheel;
            this.colorWheel.CausesValidation = false;
            this.colorWheel.ColorWheelEditEnabled = telraLor.EditEnabledEnum.NotEnabled;
            this.colorWheel.ForeColor = System.Drawing.Color.Black;
            this.colorWheel.HandleMouseClicks = false;
            this.colorWheel.IsZoomedIn = false;
            this.colorWheel.MeasPoints = ((System.Collections.Generic.List<System.Drawing.PointF>)(resources.GetObject("colorWheel.MeasPoints")));
            this.colorWheel.Name = "colorWheel";
            this.colorWheel.PlotPoint = ((System.Drawing.PointF)(resources.GetObject("colorWheel.PlotPoint")));
            this.colorWheel.ReferenceDelta = -1F;
            this.colorWheel.ReferencePoint = ((System.Drawing.PointF)(resources.GetObject("colorWheel.ReferencePoint")));
            this.colorWheel.ShowAxisLabels = true;
            this.colorWheel.ShowGrid = false;
            this.colorWheel.ShowRefTolerance = true;
            this.colorWheel.TabStop = false;
            // 
            // gridCheckBox
            // 
            resources.ApplyResources(this.gridCheckBox, "gridCheckBox");
            this.gridCheckBox.ForeColor = System.Drawing.Color.Black;
            this.gridCheckBox.Name = "gridCheckBox";
            this.gridCheckBox.UseVisualStyleBackColor = true;
            this.gridCheckBox.CheckedChanged += new System.EventHandler(this.gridCheckBox_CheckedChanged);
            // 
            // editStandardButton
            // 
            this.editStandardButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editStandardButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.editStandardButton, "editStandardButton");
            this.editStandardButton.ForeColor = System.Drawing.Color.Black;
            this.editStandardButton.Image = global::telraLor.Properties.Resources.lucide_pencil;
            this.editStandardButton.Name = "editStandardButton";
            this.toolTip1.SetToolTip(this.editStandardButton, resources.GetString("editStandardButton.ToolTip"));
            this.editStandardButton.UseVisualStyleBackColor = true;
            this.editStandardButton.Click += new System.EventHandler(this.editStandardButton_Click);
            // 
            // densityPanel
            // 
            this.densityPanel.BackColor = System.Drawing.Color.White;
            this.densityPanel.Controls.Add(this.densityFilter);
            this.densityPanel.Controls.Add(this.densityValue);
            this.densityPanel.Controls.Add(this.densityLabel);
            this.densityPanel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.densityPanel, "densityPanel");
            this.densityPanel.Name = "densityPanel";
            // 
            // densityFilter
            // 
            resources.ApplyResources(this.densityFilter, "densityFilter");
            this.densityFilter.ForeColor = System.Drawing.Color.Black;
            this.densityFilter.Name = "densityFilter";
            this.densityFilter.Tag = "0";
            // 
            // densityValue
            // 
            resources.ApplyResources(this.densityValue, "densityValue");
            this.densityValue.ForeColor = System.Drawing.Color.Black;
            this.densityValue.Name = "densityValue";
            this.densityValue.Tag = "0";
            // 
            // origIdLabel
            // 
            resources.ApplyResources(this.origIdLabel, "origIdLabel");
            this.origIdLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.origIdLabel.Name = "origIdLabel";
            this.origIdLabel.Tag = "0";
            // 
            // buttonBar
            // 
            this.buttonBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.buttonBar.Controls.Add(this.generateSpectralLink);
            this.buttonBar.Controls.Add(this.editStandardButton);
            this.buttonBar.Controls.Add(this.gridCheckBox);
            resources.ApplyResources(this.buttonBar, "buttonBar");
            this.buttonBar.Name = "buttonBar";
            // 
            // lineGraph
            // 
            this.lineGraph.A_InkCheckCurve = null;
            resources.ApplyResources(this.lineGraph, "lineGraph");
            this.lineGraph.AxisLabelFont = new System.Drawing.Font("Segoe UI", 8F);
            this.lineGraph.AxisTitleFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lineGraph.AxisTitleX = "";
            this.lineGraph.AxisTitleY = "";
            this.lineGraph.B_InkCheckCurve = null;
            this.lineGraph.BackColor = System.Drawing.Color.Transparent;
            this.lineGraph.BorderColor = System.Drawing.Color.Silver;
            this.lineGraph.BottomMargin = 14;
            this.lineGraph.CornerRadius = 1;
            this.lineGraph.Cursor = System.Windows.Forms.Cursors.Default;
            this.lineGraph.CurveCount = 1;
            this.lineGraph.CurveIntersection = null;
            this.lineGraph.ForeColor = System.Drawing.Color.Gray;
            this.lineGraph.GraphBackColor = System.Drawing.Color.White;
            this.lineGraph.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.lineGraph.InkCheckBestMatch = ((System.Drawing.PointF)(resources.GetObject("lineGraph.InkCheckBestMatch")));
            this.lineGraph.InkCheckCurve = null;
            this.lineGraph.InkCheckSampleLine = ((System.Drawing.PointF)(resources.GetObject("lineGraph.InkCheckSampleLine")));
            this.lineGraph.LabelCountX = 7;
            this.lineGraph.LabelCountY = 5;
            this.lineGraph.LabelDecimalPlacesX = 0;
            this.lineGraph.LabelDecimalPlacesY = 0;
            this.lineGraph.LeftMargin = 50;
            this.lineGraph.MaxGoodY = 0;
            this.lineGraph.MaxX = 700D;
            this.lineGraph.MaxY = 100D;
            this.lineGraph.Middle_InkCheckCurve = null;
            this.lineGraph.MinGoodY = 0;
            this.lineGraph.MinX = 400D;
            this.lineGraph.MinY = 0D;
            this.lineGraph.Name = "lineGraph";
            this.lineGraph.PageIndex = 0;
            this.lineGraph.RightMargin = 10;
            this.lineGraph.ScansPerPage = 0;
            this.lineGraph.ShowDensitySpread = false;
            this.lineGraph.ShowPoints = false;
            this.lineGraph.ShowSpectrumOnXAxis = false;
            this.lineGraph.ShowToolTip = false;
            this.lineGraph.ShowValues = false;
            this.lineGraph.TabStop = false;
            this.lineGraph.ToleranceDE = -1D;
            this.lineGraph.ToolTipText = null;
            this.lineGraph.TopMargin = 8;
            this.lineGraph.UseCurvePointsToLabelXAxis = false;
            // 
            // generateSpectralLink
            // 
            resources.ApplyResources(this.generateSpectralLink, "generateSpectralLink");
            this.generateSpectralLink.LinkColor = System.Drawing.Color.Black;
            this.generateSpectralLink.Name = "generateSpectralLink";
            this.generateSpectralLink.TabStop = true;
            this.generateSpectralLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.generateSpectralLink_LinkClicked);
            // 
            // ColorDetailsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonBar);
            this.Controls.Add(this.origIdLabel);
            this.Controls.Add(this.densityPanel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.viewOnlyLabel);
            this.Controls.Add(this.noSpectralLabel);
            this.Controls.Add(this.lineGraph);
            this.Controls.Add(this.colorPanel);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.LightGray;
            this.Name = "ColorDetailsView";
            this.VisibleChanged += new System.EventHandler(this.ColorDetailsView_VisibleChanged);
            this.colorPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.densityPanel.ResumeLayout(false);
            this.densityPanel.PerformLayout();
            this.buttonBar.ResumeLayout(false);
            this.buttonBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

		private System.Windows.Forms.Panel colorPanel;
		private System.Windows.Forms.Label nameBox;
		private LineGraph lineGraph;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label densityLabel;
		private Zalterix.GUI.LightnessIndicator lightnessIndicator;
		private Zalterix.GUI.ColorWheel colorWheel;
		private System.Windows.Forms.Label noSpectralLabel;
		private System.Windows.Forms.Label viewOnlyLabel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel densityPanel;
		private System.Windows.Forms.Label origIdLabel;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox gridCheckBox;
		private System.Windows.Forms.Button editStandardButton;
		private System.Windows.Forms.Label measCond;
		private System.Windows.Forms.Label illumObs;
		private System.Windows.Forms.Label hValue;
		private System.Windows.Forms.Label CValue;
		private System.Windows.Forms.Label bValue;
		private System.Windows.Forms.Label aValue;
		private System.Windows.Forms.Label LValue;
		private System.Windows.Forms.Label densityFilter;
		private System.Windows.Forms.Label densityValue;
		private System.Windows.Forms.Panel buttonBar;
		private System.Windows.Forms.LinkLabel generateSpectralLink;
	}
}
