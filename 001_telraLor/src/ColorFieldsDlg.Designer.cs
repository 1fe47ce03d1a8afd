namespace telraLor
{
	partial class ColorFieldsDlg
	{
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button applyButton;
		private ColorFieldsPanel colorFieldsPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;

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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorFieldsDlg));
			this.cancelButton = new System.Windows.Forms.Button();
			this.applyButton = new System.Windows.Forms.Button();
			this.colorFieldsPanel1 = new ColorFieldsPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// applyButton
			// 
			resources.ApplyResources(this.applyButton, "applyButton");
			this.applyButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.applyButton.Name = "applyButton";
			this.applyButton.UseVisualStyleBackColor = true;
			// 
			// colorFieldsPanel1
			// 
			resources.ApplyResources(this.colorFieldsPanel1, "colorFieldsPanel1");
			this.colorFieldsPanel1.AllowAdd = true;
			this.colorFieldsPanel1.AllowDelete = true;
			this.colorFieldsPanel1.AllowEdit = true;
			this.colorFieldsPanel1.AllowEmptyFieldSets = true;
			this.colorFieldsPanel1.BackColor = System.Drawing.Color.White;
			this.colorFieldsPanel1.Cursor = System.Windows.Forms.Cursors.Default;
			this.colorFieldsPanel1.Lock = true;
			this.colorFieldsPanel1.Name = "colorFieldsPanel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.panel1.Controls.Add(this.colorFieldsPanel1);
			this.panel1.Name = "panel1";
			// 
			// ColorFieldsDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.applyButton);
			this.Controls.Add(this.cancelButton);
			this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColorFieldsDlg";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
