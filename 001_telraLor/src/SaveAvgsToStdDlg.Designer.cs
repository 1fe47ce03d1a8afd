namespace telraLor
{
	partial class SaveAvgsToStdDlg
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveAvgsToStdDlg));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.selectColorBookPanel1 = new SelectColorBookPanel();
			this.optionsComboBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.replaceStdCheckBox = new System.Windows.Forms.CheckBox();
			this.optionsComboBoxBorder = new System.Windows.Forms.Panel();
			this.optionsComboBoxBorder.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.okButton.Name = "okButton";
			this.okButton.TabStop = false;
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabStop = false;
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// selectColorBookPanel1
			// 
			resources.ApplyResources(this.selectColorBookPanel1, "selectColorBookPanel1");
			this.selectColorBookPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.selectColorBookPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.selectColorBookPanel1.IsTouchScreen = false;
			this.selectColorBookPanel1.Name = "selectColorBookPanel1";
			// 
			// optionsComboBox
			// 
			resources.ApplyResources(this.optionsComboBox, "optionsComboBox");
			this.optionsComboBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.optionsComboBox.FormattingEnabled = true;
			this.optionsComboBox.Items.AddRange(new object[] {
			resources.GetString("optionsComboBox.Items"),
			resources.GetString("optionsComboBox.Items1")});
			this.optionsComboBox.Name = "optionsComboBox";
			this.optionsComboBox.SelectedIndexChanged += new System.EventHandler(this.optionsComboBox_SelectedIndexChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// replaceStdCheckBox
			// 
			resources.ApplyResources(this.replaceStdCheckBox, "replaceStdCheckBox");
			this.replaceStdCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.replaceStdCheckBox.Name = "replaceStdCheckBox";
			this.replaceStdCheckBox.UseVisualStyleBackColor = true;
			this.replaceStdCheckBox.CheckedChanged += new System.EventHandler(this.replaceStdCheckBox_CheckedChanged);
			// 
			// optionsComboBoxBorder
			// 
			this.optionsComboBoxBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.optionsComboBoxBorder.Controls.Add(this.optionsComboBox);
			resources.ApplyResources(this.optionsComboBoxBorder, "optionsComboBoxBorder");
			this.optionsComboBoxBorder.Name = "optionsComboBoxBorder";
			// 
			// SaveAvgsToStdDlg
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.CancelButton = this.cancelButton;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.optionsComboBoxBorder);
			this.Controls.Add(this.replaceStdCheckBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.selectColorBookPanel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SaveAvgsToStdDlg";
			this.ShowIcon = false;
			this.optionsComboBoxBorder.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private SelectColorBookPanel selectColorBookPanel1;
		private System.Windows.Forms.ComboBox optionsComboBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox replaceStdCheckBox;
		private System.Windows.Forms.Panel optionsComboBoxBorder;
	}
}
