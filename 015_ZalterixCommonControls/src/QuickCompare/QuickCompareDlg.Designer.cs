namespace Zalterix.CommonControls.QuickCompare
{
	partial class QuickCompareDlg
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickCompareDlg));
			this.labValueBorderPanel = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dHValue = new System.Windows.Forms.Label();
			this.deltahValue = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.deltaCValue = new System.Windows.Forms.Label();
			this.refIllumObs = new System.Windows.Forms.Label();
			this.measurementLabel = new System.Windows.Forms.Label();
			this.refHVal = new System.Windows.Forms.Label();
			this.L_Label = new System.Windows.Forms.Label();
			this.refCVal = new System.Windows.Forms.Label();
			this.deltaBValue = new System.Windows.Forms.Label();
			this.refBVal = new System.Windows.Forms.Label();
			this.deltaAValue = new System.Windows.Forms.Label();
			this.refLVal = new System.Windows.Forms.Label();
			this.H_Label = new System.Windows.Forms.Label();
			this.refAVal = new System.Windows.Forms.Label();
			this.deltaLValue = new System.Windows.Forms.Label();
			this.C_Label = new System.Windows.Forms.Label();
			this.B_Label = new System.Windows.Forms.Label();
			this.A_Label = new System.Windows.Forms.Label();
			this.sampleLVal = new System.Windows.Forms.Label();
			this.sampleAVal = new System.Windows.Forms.Label();
			this.sampleBVal = new System.Windows.Forms.Label();
			this.sampleCVal = new System.Windows.Forms.Label();
			this.sampleHVal = new System.Windows.Forms.Label();
			this.sampleIllumObs = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.deltaEBorderPanel = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.deltaEResultLabel = new System.Windows.Forms.Label();
			this.deToleranceDial = new System.Windows.Forms.NumericUpDown();
			this.lchFactorPanel = new System.Windows.Forms.Panel();
			this.kHDial = new System.Windows.Forms.NumericUpDown();
			this.kLDial = new System.Windows.Forms.NumericUpDown();
			this.kCDial = new System.Windows.Forms.NumericUpDown();
			this.passFailLabel = new System.Windows.Forms.Label();
			this.deComboBox = new System.Windows.Forms.ComboBox();
			this.deToleranceLabel = new System.Windows.Forms.Label();
			this.deltaEResult = new System.Windows.Forms.Label();
			this.deltaReasonText = new System.Windows.Forms.Label();
			this.refBorderPanel = new System.Windows.Forms.Panel();
			this.refPanel = new System.Windows.Forms.Panel();
			this.refLabel = new System.Windows.Forms.Label();
			this.sampleBorderPanel = new System.Windows.Forms.Panel();
			this.samplePanel = new System.Windows.Forms.Panel();
			this.sampleLabel = new System.Windows.Forms.Label();
			this.deltaLabGraph1 = new DeltaLabGraph();
			this.labValueBorderPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.deltaEBorderPanel.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.deToleranceDial)).BeginInit();
			this.lchFactorPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kHDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kLDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kCDial)).BeginInit();
			this.refBorderPanel.SuspendLayout();
			this.refPanel.SuspendLayout();
			this.sampleBorderPanel.SuspendLayout();
			this.samplePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// labValueBorderPanel
			// 
			resources.ApplyResources(this.labValueBorderPanel, "labValueBorderPanel");
			this.labValueBorderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.labValueBorderPanel.Controls.Add(this.panel1);
			this.labValueBorderPanel.Name = "labValueBorderPanel";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.panel1.Controls.Add(this.dHValue);
			this.panel1.Controls.Add(this.deltahValue);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.deltaCValue);
			this.panel1.Controls.Add(this.refIllumObs);
			this.panel1.Controls.Add(this.measurementLabel);
			this.panel1.Controls.Add(this.refHVal);
			this.panel1.Controls.Add(this.L_Label);
			this.panel1.Controls.Add(this.refCVal);
			this.panel1.Controls.Add(this.deltaBValue);
			this.panel1.Controls.Add(this.refBVal);
			this.panel1.Controls.Add(this.deltaAValue);
			this.panel1.Controls.Add(this.refLVal);
			this.panel1.Controls.Add(this.H_Label);
			this.panel1.Controls.Add(this.refAVal);
			this.panel1.Controls.Add(this.deltaLValue);
			this.panel1.Controls.Add(this.C_Label);
			this.panel1.Controls.Add(this.B_Label);
			this.panel1.Controls.Add(this.A_Label);
			this.panel1.Controls.Add(this.sampleLVal);
			this.panel1.Controls.Add(this.sampleAVal);
			this.panel1.Controls.Add(this.sampleBVal);
			this.panel1.Controls.Add(this.sampleCVal);
			this.panel1.Controls.Add(this.sampleHVal);
			this.panel1.Controls.Add(this.sampleIllumObs);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Name = "panel1";
			// 
			// dHValue
			// 
			resources.ApplyResources(this.dHValue, "dHValue");
			this.dHValue.BackColor = System.Drawing.Color.Transparent;
			this.dHValue.Name = "dHValue";
			// 
			// deltahValue
			// 
			resources.ApplyResources(this.deltahValue, "deltahValue");
			this.deltahValue.BackColor = System.Drawing.Color.Transparent;
			this.deltahValue.Name = "deltahValue";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Name = "label6";
			// 
			// deltaCValue
			// 
			resources.ApplyResources(this.deltaCValue, "deltaCValue");
			this.deltaCValue.BackColor = System.Drawing.Color.Transparent;
			this.deltaCValue.Name = "deltaCValue";
			// 
			// refIllumObs
			// 
			resources.ApplyResources(this.refIllumObs, "refIllumObs");
			this.refIllumObs.BackColor = System.Drawing.Color.Transparent;
			this.refIllumObs.Name = "refIllumObs";
			// 
			// measurementLabel
			// 
			resources.ApplyResources(this.measurementLabel, "measurementLabel");
			this.measurementLabel.BackColor = System.Drawing.Color.Transparent;
			this.measurementLabel.Name = "measurementLabel";
			// 
			// refHVal
			// 
			resources.ApplyResources(this.refHVal, "refHVal");
			this.refHVal.BackColor = System.Drawing.Color.Transparent;
			this.refHVal.Name = "refHVal";
			// 
			// L_Label
			// 
			resources.ApplyResources(this.L_Label, "L_Label");
			this.L_Label.BackColor = System.Drawing.Color.Transparent;
			this.L_Label.Name = "L_Label";
			// 
			// refCVal
			// 
			resources.ApplyResources(this.refCVal, "refCVal");
			this.refCVal.BackColor = System.Drawing.Color.Transparent;
			this.refCVal.Name = "refCVal";
			// 
			// deltaBValue
			// 
			resources.ApplyResources(this.deltaBValue, "deltaBValue");
			this.deltaBValue.BackColor = System.Drawing.Color.Transparent;
			this.deltaBValue.Name = "deltaBValue";
			// 
			// refBVal
			// 
			resources.ApplyResources(this.refBVal, "refBVal");
			this.refBVal.BackColor = System.Drawing.Color.Transparent;
			this.refBVal.Name = "refBVal";
			// 
			// deltaAValue
			// 
			resources.ApplyResources(this.deltaAValue, "deltaAValue");
			this.deltaAValue.BackColor = System.Drawing.Color.Transparent;
			this.deltaAValue.Name = "deltaAValue";
			// 
			// refLVal
			// 
			resources.ApplyResources(this.refLVal, "refLVal");
			this.refLVal.BackColor = System.Drawing.Color.Transparent;
			this.refLVal.Name = "refLVal";
			// 
			// H_Label
			// 
			resources.ApplyResources(this.H_Label, "H_Label");
			this.H_Label.BackColor = System.Drawing.Color.Transparent;
			this.H_Label.Name = "H_Label";
			// 
			// refAVal
			// 
			resources.ApplyResources(this.refAVal, "refAVal");
			this.refAVal.BackColor = System.Drawing.Color.Transparent;
			this.refAVal.Name = "refAVal";
			// 
			// deltaLValue
			// 
			resources.ApplyResources(this.deltaLValue, "deltaLValue");
			this.deltaLValue.BackColor = System.Drawing.Color.Transparent;
			this.deltaLValue.Name = "deltaLValue";
			// 
			// C_Label
			// 
			resources.ApplyResources(this.C_Label, "C_Label");
			this.C_Label.BackColor = System.Drawing.Color.Transparent;
			this.C_Label.Name = "C_Label";
			// 
			// B_Label
			// 
			resources.ApplyResources(this.B_Label, "B_Label");
			this.B_Label.BackColor = System.Drawing.Color.Transparent;
			this.B_Label.Name = "B_Label";
			// 
			// A_Label
			// 
			resources.ApplyResources(this.A_Label, "A_Label");
			this.A_Label.BackColor = System.Drawing.Color.Transparent;
			this.A_Label.Name = "A_Label";
			// 
			// sampleLVal
			// 
			resources.ApplyResources(this.sampleLVal, "sampleLVal");
			this.sampleLVal.BackColor = System.Drawing.Color.Transparent;
			this.sampleLVal.Name = "sampleLVal";
			// 
			// sampleAVal
			// 
			resources.ApplyResources(this.sampleAVal, "sampleAVal");
			this.sampleAVal.BackColor = System.Drawing.Color.Transparent;
			this.sampleAVal.Name = "sampleAVal";
			// 
			// sampleBVal
			// 
			resources.ApplyResources(this.sampleBVal, "sampleBVal");
			this.sampleBVal.BackColor = System.Drawing.Color.Transparent;
			this.sampleBVal.Name = "sampleBVal";
			// 
			// sampleCVal
			// 
			resources.ApplyResources(this.sampleCVal, "sampleCVal");
			this.sampleCVal.BackColor = System.Drawing.Color.Transparent;
			this.sampleCVal.Name = "sampleCVal";
			// 
			// sampleHVal
			// 
			resources.ApplyResources(this.sampleHVal, "sampleHVal");
			this.sampleHVal.BackColor = System.Drawing.Color.Transparent;
			this.sampleHVal.Name = "sampleHVal";
			// 
			// sampleIllumObs
			// 
			resources.ApplyResources(this.sampleIllumObs, "sampleIllumObs");
			this.sampleIllumObs.BackColor = System.Drawing.Color.Transparent;
			this.sampleIllumObs.Name = "sampleIllumObs";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Name = "label3";
			// 
			// deltaEBorderPanel
			// 
			resources.ApplyResources(this.deltaEBorderPanel, "deltaEBorderPanel");
			this.deltaEBorderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.deltaEBorderPanel.Controls.Add(this.panel3);
			this.deltaEBorderPanel.Name = "deltaEBorderPanel";
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.panel3.Controls.Add(this.deltaEResultLabel);
			this.panel3.Controls.Add(this.deToleranceDial);
			this.panel3.Controls.Add(this.lchFactorPanel);
			this.panel3.Controls.Add(this.passFailLabel);
			this.panel3.Controls.Add(this.deComboBox);
			this.panel3.Controls.Add(this.deToleranceLabel);
			this.panel3.Controls.Add(this.deltaEResult);
			this.panel3.Controls.Add(this.deltaReasonText);
			this.panel3.Name = "panel3";
			// 
			// deltaEResultLabel
			// 
			resources.ApplyResources(this.deltaEResultLabel, "deltaEResultLabel");
			this.deltaEResultLabel.Name = "deltaEResultLabel";
			// 
			// deToleranceDial
			// 
			resources.ApplyResources(this.deToleranceDial, "deToleranceDial");
			this.deToleranceDial.DecimalPlaces = 2;
			this.deToleranceDial.Maximum = new decimal(new int[] {
			9900,
			0,
			0,
			131072});
			this.deToleranceDial.Name = "deToleranceDial";
			this.deToleranceDial.Value = new decimal(new int[] {
			100,
			0,
			0,
			131072});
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
			// passFailLabel
			// 
			resources.ApplyResources(this.passFailLabel, "passFailLabel");
			this.passFailLabel.BackColor = System.Drawing.Color.Transparent;
			this.passFailLabel.ForeColor = System.Drawing.Color.Green;
			this.passFailLabel.Name = "passFailLabel";
			// 
			// deComboBox
			// 
			resources.ApplyResources(this.deComboBox, "deComboBox");
			this.deComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.deComboBox.FormattingEnabled = true;
			this.deComboBox.Name = "deComboBox";
			this.deComboBox.TabStop = false;
			// 
			// deToleranceLabel
			// 
			resources.ApplyResources(this.deToleranceLabel, "deToleranceLabel");
			this.deToleranceLabel.Name = "deToleranceLabel";
			// 
			// deltaEResult
			// 
			resources.ApplyResources(this.deltaEResult, "deltaEResult");
			this.deltaEResult.BackColor = System.Drawing.Color.Transparent;
			this.deltaEResult.ForeColor = System.Drawing.Color.Green;
			this.deltaEResult.Name = "deltaEResult";
			// 
			// deltaReasonText
			// 
			resources.ApplyResources(this.deltaReasonText, "deltaReasonText");
			this.deltaReasonText.AutoEllipsis = true;
			this.deltaReasonText.Name = "deltaReasonText";
			// 
			// refBorderPanel
			// 
			resources.ApplyResources(this.refBorderPanel, "refBorderPanel");
			this.refBorderPanel.BackColor = System.Drawing.Color.Lime;
			this.refBorderPanel.Controls.Add(this.refPanel);
			this.refBorderPanel.Name = "refBorderPanel";
			// 
			// refPanel
			// 
			resources.ApplyResources(this.refPanel, "refPanel");
			this.refPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.refPanel.Controls.Add(this.refLabel);
			this.refPanel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.refPanel.ForeColor = System.Drawing.Color.White;
			this.refPanel.Name = "refPanel";
			// 
			// refLabel
			// 
			resources.ApplyResources(this.refLabel, "refLabel");
			this.refLabel.BackColor = System.Drawing.Color.Transparent;
			this.refLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.refLabel.Name = "refLabel";
			// 
			// sampleBorderPanel
			// 
			resources.ApplyResources(this.sampleBorderPanel, "sampleBorderPanel");
			this.sampleBorderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.sampleBorderPanel.Controls.Add(this.samplePanel);
			this.sampleBorderPanel.Name = "sampleBorderPanel";
			// 
			// samplePanel
			// 
			resources.ApplyResources(this.samplePanel, "samplePanel");
			this.samplePanel.AllowDrop = true;
			this.samplePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.samplePanel.Controls.Add(this.sampleLabel);
			this.samplePanel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.samplePanel.Name = "samplePanel";
			// 
			// sampleLabel
			// 
			resources.ApplyResources(this.sampleLabel, "sampleLabel");
			this.sampleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.sampleLabel.Name = "sampleLabel";
			// 
			// deltaLabGraph1
			// 
			resources.ApplyResources(this.deltaLabGraph1, "deltaLabGraph1");
			this.deltaLabGraph1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.deltaLabGraph1.DeleteItemIndex = 0;
			this.deltaLabGraph1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.deltaLabGraph1.GraphBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.deltaLabGraph1.HeaderLabel = null;
			this.deltaLabGraph1.Name = "deltaLabGraph1";
			this.deltaLabGraph1.RefColor = null;
			this.deltaLabGraph1.SelectedColorObject = null;
			this.deltaLabGraph1.Title = "";
			this.deltaLabGraph1.TitleFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// 
			// QuickCompareDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.Controls.Add(this.refBorderPanel);
			this.Controls.Add(this.sampleBorderPanel);
			this.Controls.Add(this.labValueBorderPanel);
			this.Controls.Add(this.deltaEBorderPanel);
			this.Controls.Add(this.deltaLabGraph1);
			this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QuickCompareDlg";
			this.labValueBorderPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.deltaEBorderPanel.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.deToleranceDial)).EndInit();
			this.lchFactorPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kHDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.kLDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.kCDial)).EndInit();
			this.refBorderPanel.ResumeLayout(false);
			this.refPanel.ResumeLayout(false);
			this.sampleBorderPanel.ResumeLayout(false);
			this.samplePanel.ResumeLayout(false);
			this.samplePanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel labValueBorderPanel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label dHValue;
		private System.Windows.Forms.Label deltahValue;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label deltaCValue;
		private System.Windows.Forms.Label refIllumObs;
		private System.Windows.Forms.Label measurementLabel;
		private System.Windows.Forms.Label refHVal;
		private System.Windows.Forms.Label L_Label;
		private System.Windows.Forms.Label refCVal;
		private System.Windows.Forms.Label deltaBValue;
		private System.Windows.Forms.Label refBVal;
		private System.Windows.Forms.Label deltaAValue;
		private System.Windows.Forms.Label refLVal;
		private System.Windows.Forms.Label H_Label;
		private System.Windows.Forms.Label refAVal;
		private System.Windows.Forms.Label deltaLValue;
		private System.Windows.Forms.Label C_Label;
		private System.Windows.Forms.Label B_Label;
		private System.Windows.Forms.Label A_Label;
		private System.Windows.Forms.Label sampleLVal;
		private System.Windows.Forms.Label sampleAVal;
		private System.Windows.Forms.Label sampleBVal;
		private System.Windows.Forms.Label sampleCVal;
		private System.Windows.Forms.Label sampleHVal;
		private System.Windows.Forms.Label sampleIllumObs;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel deltaEBorderPanel;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label passFailLabel;
		private System.Windows.Forms.Panel lchFactorPanel;
		private System.Windows.Forms.NumericUpDown kHDial;
		private System.Windows.Forms.NumericUpDown kLDial;
		private System.Windows.Forms.NumericUpDown kCDial;
		private System.Windows.Forms.Label deltaEResultLabel;
		private System.Windows.Forms.NumericUpDown deToleranceDial;
		private System.Windows.Forms.ComboBox deComboBox;
		private System.Windows.Forms.Label deToleranceLabel;
		private System.Windows.Forms.Label deltaEResult;
		private System.Windows.Forms.Label deltaReasonText;
		private System.Windows.Forms.Panel refBorderPanel;
		private System.Windows.Forms.Panel refPanel;
		private System.Windows.Forms.Label refLabel;
		private System.Windows.Forms.Panel sampleBorderPanel;
		private System.Windows.Forms.Panel samplePanel;
		private System.Windows.Forms.Label sampleLabel;
		private DeltaLabGraph deltaLabGraph1;
	}
}
