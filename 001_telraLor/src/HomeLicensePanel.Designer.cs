namespace telraLor
{
	partial class HomeLicensePanel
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeLicensePanel));
			this.buttonDeactivate = new System.Windows.Forms.Button();
			this.buttonActivate = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonExit = new System.Windows.Forms.Button();
			this.accountStatusLabel = new System.Windows.Forms.Label();
			this.addDatabaseIDLink = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.dbaseidPanel = new System.Windows.Forms.Panel();
			this.dbaseidTextBox = new System.Windows.Forms.TextBox();
			this.dbaseIdBorder = new System.Windows.Forms.Panel();
			this.productKeyPanel = new System.Windows.Forms.Panel();
			this.productKeyTextBox = new System.Windows.Forms.TextBox();
			this.productKeyBorder = new System.Windows.Forms.Panel();
			this.dbaseidPanel.SuspendLayout();
			this.dbaseIdBorder.SuspendLayout();
			this.productKeyPanel.SuspendLayout();
			this.productKeyBorder.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonDeactivate
			// 
			this.buttonDeactivate.BackColor = System.Drawing.SystemColors.Highlight;
			this.buttonDeactivate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonDeactivate.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.buttonDeactivate.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.buttonDeactivate, "buttonDeactivate");
			this.buttonDeactivate.ForeColor = System.Drawing.Color.White;
			this.buttonDeactivate.Name = "buttonDeactivate";
			this.buttonDeactivate.UseVisualStyleBackColor = false;
			this.buttonDeactivate.Click += new System.EventHandler(this.buttonDeactivate_Click);
			// 
			// buttonActivate
			// 
			this.buttonActivate.BackColor = System.Drawing.SystemColors.Highlight;
			this.buttonActivate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonActivate.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.buttonActivate.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.buttonActivate, "buttonActivate");
			this.buttonActivate.ForeColor = System.Drawing.Color.White;
			this.buttonActivate.Name = "buttonActivate";
			this.buttonActivate.UseVisualStyleBackColor = false;
			this.buttonActivate.Click += new System.EventHandler(this.buttonActivate_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.label2.Name = "label2";
			// 
			// buttonExit
			// 
			this.buttonExit.BackColor = System.Drawing.Color.Transparent;
			this.buttonExit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonExit.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.buttonExit.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.buttonExit, "buttonExit");
			this.buttonExit.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.UseVisualStyleBackColor = false;
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// accountStatusLabel
			// 
			this.accountStatusLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.accountStatusLabel, "accountStatusLabel");
			this.accountStatusLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.accountStatusLabel.Name = "accountStatusLabel";
			// 
			// addDatabaseIDLink
			// 
			resources.ApplyResources(this.addDatabaseIDLink, "addDatabaseIDLink");
			this.addDatabaseIDLink.BackColor = System.Drawing.Color.Transparent;
			this.addDatabaseIDLink.LinkColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.addDatabaseIDLink.Name = "addDatabaseIDLink";
			this.addDatabaseIDLink.TabStop = true;
			this.addDatabaseIDLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.addDatabaseIDLink_LinkClicked);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.label1.Name = "label1";
			// 
			// statusLabel
			// 
			this.statusLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.statusLabel, "statusLabel");
			this.statusLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.statusLabel.Name = "statusLabel";
			// 
			// dbaseidPanel
			// 
			this.dbaseidPanel.BackColor = System.Drawing.Color.White;
			this.dbaseidPanel.Controls.Add(this.dbaseidTextBox);
			resources.ApplyResources(this.dbaseidPanel, "dbaseidPanel");
			this.dbaseidPanel.Name = "dbaseidPanel";
			// 
			// dbaseidTextBox
			// 
			resources.ApplyResources(this.dbaseidTextBox, "dbaseidTextBox");
			this.dbaseidTextBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.dbaseidTextBox.Name = "dbaseidTextBox";
			// 
			// dbaseIdBorder
			// 
			this.dbaseIdBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.dbaseIdBorder.Controls.Add(this.dbaseidPanel);
			resources.ApplyResources(this.dbaseIdBorder, "dbaseIdBorder");
			this.dbaseIdBorder.Name = "dbaseIdBorder";
			// 
			// productKeyPanel
			// 
			this.productKeyPanel.BackColor = System.Drawing.Color.White;
			this.productKeyPanel.Controls.Add(this.productKeyTextBox);
			resources.ApplyResources(this.productKeyPanel, "productKeyPanel");
			this.productKeyPanel.Name = "productKeyPanel";
			// 
			// productKeyTextBox
			// 
			resources.ApplyResources(this.productKeyTextBox, "productKeyTextBox");
			this.productKeyTextBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.productKeyTextBox.Name = "productKeyTextBox";
			// 
			// productKeyBorder
			// 
			this.productKeyBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.productKeyBorder.Controls.Add(this.productKeyPanel);
			resources.ApplyResources(this.productKeyBorder, "productKeyBorder");
			this.productKeyBorder.Name = "productKeyBorder";
			// 
			// HomeLicensePanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.Controls.Add(this.productKeyBorder);
			this.Controls.Add(this.dbaseIdBorder);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.addDatabaseIDLink);
			this.Controls.Add(this.accountStatusLabel);
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonActivate);
			this.Controls.Add(this.buttonDeactivate);
			resources.ApplyResources(this, "$this");
			this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.Name = "HomeLicensePanel";
			this.dbaseidPanel.ResumeLayout(false);
			this.dbaseidPanel.PerformLayout();
			this.dbaseIdBorder.ResumeLayout(false);
			this.productKeyPanel.ResumeLayout(false);
			this.productKeyPanel.PerformLayout();
			this.productKeyBorder.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel addDatabaseIDLink;
		private System.Windows.Forms.Label accountStatusLabel;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonDeactivate;
		private System.Windows.Forms.Button buttonActivate;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.Panel dbaseIdBorder;
		private System.Windows.Forms.Panel dbaseidPanel;
		private System.Windows.Forms.TextBox dbaseidTextBox;
		private System.Windows.Forms.Panel productKeyBorder;
		private System.Windows.Forms.Panel productKeyPanel;
		private System.Windows.Forms.TextBox productKeyTextBox;
	}
}
