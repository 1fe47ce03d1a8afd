namespace telraLor
{	using System;
	using System.Drawing;


	public partial class SizeDlg
	{
		private Zalterix.CommonControls.Tabber m_tabber;
		private System.Windows.Forms.NumericUpDown widthDial;
		private System.Windows.Forms.Label heightUnits;
		private System.Windows.Forms.Label widthUnits;
		private System.Windows.Forms.NumericUpDown heightDial;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;

		private string m_units = "Metric";	// for length unit conversions
			// either "Metric" or "US"  Dialog always _displayed_ in metric, so
			// this just specifies length values displayed and what settings are kept in.

		public SizeF MinSizeValue_mm
		{
			set
			{	if ( m_units == "US" )
				{	widthDial.Minimum = (decimal)InchesFromMM(value.Width);
					heightDial.Minimum = (decimal)InchesFromMM(value.Height);
					return;
				}
				widthDial.Minimum = (decimal)value.Width;
				heightDial.Minimum = (decimal)value.Height;
			}
		}
		public SizeF MaxSizeValue_mm
		{
			set
			{	if ( m_units == "US" )
				{	widthDial.Maximum = (decimal)InchesFromMM(value.Width);
					heightDial.Maximum = (decimal)InchesFromMM(value.Height);
					return;
				}
				widthDial.Maximum = (decimal)value.Width;
				heightDial.Maximum = (decimal)value.Height;
			}
		}
		public SizeF SizeValue_mm
		{
			get
			{	if ( m_units == "US" )	// convert from current display unit: inches
					return new SizeF( MMFromInches((float)(float)widthDial.Value), MMFromInches((float)(float)heightDial.Value) );
				return new SizeF( (float)(float)widthDial.Value, (float)(float)heightDial.Value );	// mm: we always keep in mm internally
			}
			set	// set mm size in current "Assume" units
			{	if ( m_units == "US" )	// convert to inches unit
				{	widthDial.Value = (decimal)System.Math.Max((float)(float)widthDial.Minimum, System.Math.Min((float)(float)widthDial.Maximum, InchesFromMM(value.Width) ));
					heightDial.Value = (decimal)System.Math.Max((float)(float)heightDial.Minimum, System.Math.Min((float)(float)heightDial.Maximum, InchesFromMM(value.Height) ));
				}
				else
				{	// mm: we always keep in mm internally
					widthDial.Value = (decimal)System.Math.Max((float)(float)widthDial.Minimum, System.Math.Min((float)(float)widthDial.Maximum, value.Width) );
					heightDial.Value = (decimal)System.Math.Max((float)(float)heightDial.Minimum, System.Math.Min((float)(float)heightDial.Maximum, value.Height));
				}
				widthDial.Select();
				widthDial.Select( 0, widthDial.Text.Length );	// select the width value so it can be overwritten.
			}
		}

		public SizeDlg( string units )
		{	// size of dialog in mm
			InitializeComponent();

			m_tabber = new Zalterix.CommonControls.Tabber(this);
			m_units = units;
			if ( m_units == "US" )	// convert to inch display units
			{	widthUnits.Text = "inches";
				heightUnits.Text = "inches";
				widthDial.DecimalPlaces = 2;
				widthDial.Increment = new decimal( 1, 0, 0, false, (byte)2 );
				widthDial.Minimum = (decimal)InchesFromMM((float)(float)widthDial.Minimum);
				widthDial.Maximum = (decimal)InchesFromMM((float)(float)widthDial.Maximum);

				heightDial.DecimalPlaces = 2;
				heightDial.Increment = new decimal( 1, 0, 0, false, (byte)2 );
				heightDial.Minimum = (decimal)InchesFromMM((float)(float)heightDial.Minimum);
				heightDial.Maximum = (decimal)InchesFromMM((float)(float)heightDial.Maximum);
			}
		}
		public bool EnableHeightDial
		{
			get { return heightDial.Enabled; }
			set { heightDial.Enabled = value; }
		}

		private float InchesFromMM(float mm) { return mm / 25.4F; }
		private float MMFromInches(float inches) { return inches * 25.4F; }

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SizeDlg));
			this.widthDial = new System.Windows.Forms.NumericUpDown();
			this.heightUnits = new System.Windows.Forms.Label();
			this.widthUnits = new System.Windows.Forms.Label();
			this.heightDial = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.widthDial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heightDial)).BeginInit();
			this.SuspendLayout();
			// 
			// widthDial
			// 
			resources.ApplyResources(this.widthDial, "widthDial");
			this.widthDial.Maximum = new decimal(new int[] {
            75,
            0,
            0,
            0});
			this.widthDial.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.widthDial.Name = "widthDial";
			this.widthDial.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
			// 
			// heightUnits
			// 
			resources.ApplyResources(this.heightUnits, "heightUnits");
			this.heightUnits.Name = "heightUnits";
			// 
			// widthUnits
			// 
			resources.ApplyResources(this.widthUnits, "widthUnits");
			this.widthUnits.Name = "widthUnits";
			// 
			// heightDial
			// 
			resources.ApplyResources(this.heightDial, "heightDial");
			this.heightDial.Maximum = new decimal(new int[] {
            75,
            0,
            0,
            0});
			this.heightDial.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.heightDial.Name = "heightDial";
			this.heightDial.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatAppearance.BorderColor = Color.LightGray;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatAppearance.BorderColor = Color.LightGray;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// SizeDlg
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = Color.FromArgb(250, 250, 250);
			this.CancelButton = this.cancelButton;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.heightDial);
			this.Controls.Add(this.widthUnits);
			this.Controls.Add(this.heightUnits);
			this.Controls.Add(this.widthDial);
			this.ForeColor = Color.FromArgb(28, 28, 28);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SizeDlg";
			this.ShowIcon = false;
			((System.ComponentModel.ISupportInitialize)(this.widthDial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.heightDial)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components = null;
	}
}
