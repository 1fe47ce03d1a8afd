namespace telraLor
{
	partial class PantoneLIVELogin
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PantoneLIVELogin));
			this.userNameTextBox = new System.Windows.Forms.TextBox();
			this.passwordBox = new System.Windows.Forms.TextBox();
			this.userLabel = new System.Windows.Forms.Label();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.activationCodeBox = new System.Windows.Forms.TextBox();
			this.actCodeLabel = new System.Windows.Forms.Label();
			this.actButton = new System.Windows.Forms.Button();
			this.instructionLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.busyLabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// userNameTextBox
			// 
			resources.ApplyResources(this.userNameTextBox, "userNameTextBox");
			this.userNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.userNameTextBox.Name = "userNameTextBox";
			// 
			// passwordBox
			// 
			resources.ApplyResources(this.passwordBox, "passwordBox");
			this.passwordBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.passwordBox.Name = "passwordBox";
			this.passwordBox.UseSystemPasswordChar = true;
			// 
			// userLabel
			// 
			resources.ApplyResources(this.userLabel, "userLabel");
			this.userLabel.BackColor = System.Drawing.Color.Transparent;
			this.userLabel.ForeColor = System.Drawing.Color.Black;
			this.userLabel.Name = "userLabel";
			// 
			// passwordLabel
			// 
			resources.ApplyResources(this.passwordLabel, "passwordLabel");
			this.passwordLabel.BackColor = System.Drawing.Color.Transparent;
			this.passwordLabel.ForeColor = System.Drawing.Color.Black;
			this.passwordLabel.Name = "passwordLabel";
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackColor = System.Drawing.SystemColors.Control;
			this.okButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.okButton.FlatAppearance.BorderSize = 0;
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// activationCodeBox
			// 
			resources.ApplyResources(this.activationCodeBox, "activationCodeBox");
			this.activationCodeBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.activationCodeBox.Name = "activationCodeBox";
			// 
			// actCodeLabel
			// 
			resources.ApplyResources(this.actCodeLabel, "actCodeLabel");
			this.actCodeLabel.BackColor = System.Drawing.Color.Transparent;
			this.actCodeLabel.ForeColor = System.Drawing.Color.Black;
			this.actCodeLabel.Name = "actCodeLabel";
			// 
			// actButton
			// 
			resources.ApplyResources(this.actButton, "actButton");
			this.actButton.BackColor = System.Drawing.SystemColors.Control;
			this.actButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.actButton.FlatAppearance.BorderSize = 2;
			this.actButton.ForeColor = System.Drawing.Color.Black;
			this.actButton.Name = "actButton";
			this.actButton.UseVisualStyleBackColor = true;
			this.actButton.Click += new System.EventHandler(this.actButton_Click);
			// 
			// instructionLabel
			// 
			resources.ApplyResources(this.instructionLabel, "instructionLabel");
			this.instructionLabel.BackColor = System.Drawing.Color.Transparent;
			this.instructionLabel.ForeColor = System.Drawing.Color.Black;
			this.instructionLabel.Name = "instructionLabel";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.DimGray;
			this.label2.Name = "label2";
			// 
			// busyLabel
			// 
			resources.ApplyResources(this.busyLabel, "busyLabel");
			this.busyLabel.BackColor = System.Drawing.Color.Transparent;
			this.busyLabel.ForeColor = System.Drawing.Color.Black;
			this.busyLabel.Name = "busyLabel";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.BackgroundImage = global::telraLor.Properties.Resources.PantoneLIVELogoA;
			this.panel2.Name = "panel2";
			// 
			// PantoneLIVELogin
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.instructionLabel);
			this.Controls.Add(this.actCodeLabel);
			this.Controls.Add(this.busyLabel);
			this.Controls.Add(this.userNameTextBox);
			this.Controls.Add(this.userLabel);
			this.Controls.Add(this.activationCodeBox);
			this.Controls.Add(this.passwordLabel);
			this.Controls.Add(this.passwordBox);
			this.Controls.Add(this.actButton);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PantoneLIVELogin";
			this.ShowIcon = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.TextBox userNameTextBox;
		private System.Windows.Forms.TextBox passwordBox;
		private System.Windows.Forms.Label userLabel;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.TextBox activationCodeBox;
		private System.Windows.Forms.Label actCodeLabel;
		private System.Windows.Forms.Button actButton;
		private System.Windows.Forms.Label instructionLabel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label busyLabel;
		private System.Windows.Forms.Panel panel2;
	}
}
