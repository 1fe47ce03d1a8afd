using System;
using System.Drawing;


namespace telraLor
{
	public partial class SpectroDensWiFiDlg
	{
		private System.Windows.Forms.Timer m_checkConnectTimer;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.Button settingsButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox ipEditBox;
		private System.Windows.Forms.Label m_lblIPAddress;
		private System.Windows.Forms.Button connectButton;
		private System.Windows.Forms.Label connectInfo;
		private System.Windows.Forms.Label disconnectInfo;
		private string m_origAutoSearchWiFi = string.Empty;
		private Zalterix.Devices.TDEventHandler m_tdEventHandler = null;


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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpectroDensWiFiDlg));
			this.statusLabel = new System.Windows.Forms.Label();
			this.settingsButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.ipEditBox = new System.Windows.Forms.TextBox();
			this.m_lblIPAddress = new System.Windows.Forms.Label();
			this.connectButton = new System.Windows.Forms.Button();
			this.connectInfo = new System.Windows.Forms.Label();
			this.disconnectInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// statusLabel
			// 
			resources.ApplyResources(this.statusLabel, "statusLabel");
			this.statusLabel.ForeColor = Color.Red;
			this.statusLabel.Name = "statusLabel";
			// 
			// settingsButton
			// 
			resources.ApplyResources(this.settingsButton, "settingsButton");
			this.settingsButton.Name = "settingsButton";
			this.settingsButton.UseVisualStyleBackColor = true;
			this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = Color.Black;
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = Color.Black;
			this.label1.Name = "label1";
			// 
			// ipEditBox
			// 
			resources.ApplyResources(this.ipEditBox, "ipEditBox");
			this.ipEditBox.BackColor = Color.White;
			this.ipEditBox.Name = "ipEditBox";
			// 
			// m_lblIPAddress
			// 
			resources.ApplyResources(this.m_lblIPAddress, "m_lblIPAddress");
			this.m_lblIPAddress.BackColor = Color.Transparent;
			this.m_lblIPAddress.Name = "m_lblIPAddress";
			// 
			// connectButton
			// 
			resources.ApplyResources(this.connectButton, "connectButton");
			this.connectButton.Name = "connectButton";
			this.connectButton.UseVisualStyleBackColor = true;
			this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
			// 
			// connectInfo
			// 
			resources.ApplyResources(this.connectInfo, "connectInfo");
			this.connectInfo.ForeColor = Color.Black;
			this.connectInfo.Name = "connectInfo";
			// 
			// disconnectInfo
			// 
			resources.ApplyResources(this.disconnectInfo, "disconnectInfo");
			this.disconnectInfo.ForeColor = Color.Black;
			this.disconnectInfo.Name = "disconnectInfo";
			// 
			// SpectroDensWiFiDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.connectButton);
			this.Controls.Add(this.m_lblIPAddress);
			this.Controls.Add(this.ipEditBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.settingsButton);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.disconnectInfo);
			this.Controls.Add(this.connectInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SpectroDensWiFiDlg";
			this.ShowIcon = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components = null;
	}
}
