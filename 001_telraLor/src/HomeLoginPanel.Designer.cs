namespace telraLor
{
	partial class HomeLoginPanel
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeLoginPanel));
			this.logInPanel1 = new LogInPanel();
			this.SuspendLayout();
			// 
			// logInPanel1
			// 
			resources.ApplyResources(this.logInPanel1, "logInPanel1");
			this.logInPanel1.BackColor = System.Drawing.Color.Transparent;
			this.logInPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.logInPanel1.Name = "logInPanel1";
			this.logInPanel1.RequiredPressRunJob = null;
			// 
			// HomeLoginPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.logInPanel1);
			this.Name = "HomeLoginPanel";
			this.ResumeLayout(false);
		}

		private LogInPanel logInPanel1;
	}
}
