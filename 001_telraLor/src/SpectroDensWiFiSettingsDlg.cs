/*
 * Shows a device's WiFi settings, read and written through a TDService, and lets the user edit
 * them in a modal dialog. LoadSettings stores the service and, until its finally block, forces
 * WiFi on and auto-search off so a network scan can run. It then fills the controls from device
 * properties and restores those two properties. loadNetworksMenu fills the SSID combo and
 * m_securityTypes in step, so the selected SSID's index also picks its security type.
 * updateControls uses that type and the IP mode to decide which fields are shown. Pressing OK runs
 * saveSettings, and a failed save keeps the dialog open.
 */
using System;
using System.Windows.Forms;

namespace telraLor
{
	public class SpectroDensWiFiSettingsDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Positions in configIpComboBox. The designer adds its two items in this order.
        /// updateControls uses the literals 0 and 1 for the same meaning.
        /// </summary>
        private const int AUTOMATIC_MENU_IDX = 0;
        private const int MANUAL_MENU_IDX = 1;
     
        /// <summary>
        /// Set only by LoadSettings; every later read or write of device properties goes through
        /// it.
        /// </summary>
        private Zalterix.Devices.TDService m_tdService;

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox ssidComboBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.CheckBox maskCheckBox;
        private System.Windows.Forms.TextBox passwordEditBox;
        private System.Windows.Forms.Label m_lblSSID;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label m_lblIPAddress;
        private System.Windows.Forms.Label subnetLabel;
        private System.Windows.Forms.TextBox subnetEditBox;
        private System.Windows.Forms.TextBox staticIPEditBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox networkTypeComboBox;
        private System.Windows.Forms.Button refreshNetworksButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox configIpComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label dynamicIPlabel;
        private System.Windows.Forms.Label dynamicSubnetLabel;
        private System.Windows.Forms.CheckBox wifiEnabledCheckBox;

        public bool UseAutomaticIP
        {
            // Also false when nothing is selected (index -1).
            get { return configIpComboBox.SelectedIndex == AUTOMATIC_MENU_IDX; }
        }

        public string AutomaticIP
        {
            get { return dynamicIPlabel.Text; }
        }

        public string ManualIP
        {
            get { return staticIPEditBox.Text; }
        }

        /// <summary>
        /// Parallel to ssidComboBox.Items: entry i is the security type of item i. Entries are
        /// added only by loadNetworksMenu, so an SSID appended afterwards has no entry.
        /// </summary>
        private System.Collections.Generic.List<string> m_securityTypes = null;
        private System.ComponentModel.IContainer components = null;

        public SpectroDensWiFiSettingsDlg()
        {
            InitializeComponent();
            m_securityTypes = new System.Collections.Generic.List<string>();
            // Matches masking to the checkbox, which the designer starts checked.
            passwordEditBox.UseSystemPasswordChar = maskCheckBox.Checked;      
            // These localized strings are what LoadSettings selects by and what
            // refreshNetworks_Click compares against.
            networkTypeComboBox.Items.Clear();
            networkTypeComboBox.Items.Add(Strings.MasterLocalizationList.Infrastructure);
            networkTypeComboBox.Items.Add(Strings.MasterLocalizationList.AdHoc);
            // The SelectedIndex assignments in LoadSettings raise this event and so refresh the
            // visible fields.
            configIpComboBox.SelectedIndexChanged += new EventHandler(configIpComboBox_SelectedIndexChanged);
        }

        private void configIpComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateControls();
        }

        private void updateControls()
        {
            // Index 1 is manual; with index -1 all four address controls are hidden.
            staticIPEditBox.Visible = configIpComboBox.SelectedIndex == 1;
            subnetEditBox.Visible = configIpComboBox.SelectedIndex == 1;
            dynamicIPlabel.Visible = configIpComboBox.SelectedIndex == 0;
            dynamicSubnetLabel.Visible = configIpComboBox.SelectedIndex == 0;
            
            string securityType = SecurityType;
				// Password controls show only for a known type other than NONE in any case: "WPA2"
				// shows them, "none" or an empty type hides them.
				passwordEditBox.Visible = !string.IsNullOrEmpty(securityType) && securityType.ToUpper() != "NONE";
				passwordLabel.Visible = !string.IsNullOrEmpty(securityType) && securityType.ToUpper() != "NONE";
				maskCheckBox.Visible = !string.IsNullOrEmpty(securityType) && securityType.ToUpper() != "NONE";
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (!saveSettings())
            {
                // okButton.DialogResult is OK, so clicking would close the form; resetting to None
                // keeps it open for another try.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        /// <summary>
        /// Returns an empty string on success, otherwise the message of the first exception.
        /// </summary>
        public string LoadSettings(Zalterix.Devices.TDService tdService)
        {
            string err = string.Empty;
            m_tdService = tdService;
            try
            {
                // Original values are kept so the finally block can put them back.
                string wifi = m_tdService.GetProperty("DeviceWiFiEnable");
                string autoSearch = m_tdService.GetProperty("WiFiAutoSearch");
                try
                {
                if (wifi.ToUpper() != "TRUE") m_tdService.SetProperty("DeviceWiFiEnable", "True");
                if (autoSearch.ToUpper() != "FALSE")
                {   //If autoSearch is true, then switch the scanner to wifi, then search for networks
                    m_tdService.SetProperty("WiFiAutoSearch", "False");
                    // Blocks the UI thread for two seconds.
                    System.Threading.Thread.Sleep(2000); //Give time for scanner to enable WiFi
                }
                // Reflects the value read before WiFi was forced on, so saving writes back the
                // user's real choice.
                wifiEnabledCheckBox.Checked = wifi.ToUpperInvariant() == "TRUE";

                // network type
                string network_type = m_tdService.GetProperty("DeviceWiFiNetworkType").ToUpperInvariant();
                // Ad hoc reads "AdHocOpen" from the device, or the "Ad Hoc" text that saveSettings wrote;
                // any other value shows as Infrastructure.
                networkTypeComboBox.SelectedItem = network_type.Replace(" ", "").StartsWith("ADHOC") ? Strings.MasterLocalizationList.AdHoc : Strings.MasterLocalizationList.Infrastructure;

                // DHCP or manual ip address
                if (m_tdService.GetProperty("DeviceWiFiDHCP").ToUpperInvariant() == "ENABLED")
                {
                    configIpComboBox.SelectedIndex = AUTOMATIC_MENU_IDX;
                }
                else
                {
                    configIpComboBox.SelectedIndex = MANUAL_MENU_IDX;
                }

				string ipstr = m_tdService.GetProperty("WiFiIPAddress");
				// Each address is copied only when IsIPValid accepts it; otherwise the control
				// keeps its previous text.
				if (Zalterix.Devices.TDService.IsIPValid(ipstr)) dynamicIPlabel.Text = ipstr;
				ipstr = m_tdService.GetProperty("DeviceIPAddress");
				if (Zalterix.Devices.TDService.IsIPValid(ipstr)) staticIPEditBox.Text = ipstr;
				ipstr = m_tdService.GetProperty("DeviceWiFiNetMask");
				if (Zalterix.Devices.TDService.IsIPValid(ipstr)) subnetEditBox.Text = ipstr;
                // The netmask shown in automatic mode is the same one stored for manual mode.
                dynamicSubnetLabel.Text = subnetEditBox.Text;

                // SSID
                loadNetworksMenu();
                // Appends the current SSID if the scan missed it, so the DropDownList can select
                // it. Its index then equals m_securityTypes.Count, so SecurityType is empty for
                // it.
                string ssidvalue = m_tdService.GetProperty("WiFiSSID");
                if (!ssidComboBox.Items.Contains(ssidvalue)) ssidComboBox.Items.Add(ssidvalue);
                ssidComboBox.SelectedItem = ssidvalue;

                // password
                passwordEditBox.Text = m_tdService.GetProperty("DeviceWiFiPassword");

                }
                finally
                {
                // Writes back only the properties the try block changed, even when reading failed
                // part way.
                if (wifi.ToUpper() != "TRUE") m_tdService.SetProperty("DeviceWiFiEnable", wifi);
                if (autoSearch.ToUpper() != "FALSE") m_tdService.SetProperty("WiFiAutoSearch", autoSearch);
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            // Runs on success and failure so visibility matches whatever was loaded.
            updateControls();
            return err;
        }

        private string SecurityType
        {
            get
            {
                string securityType = string.Empty;
                // Example: three scanned networks plus an appended SSID at index 3 gives Count 3,
                // so the appended one yields an empty string.
                if (m_securityTypes.Count > 0 && ssidComboBox.SelectedIndex >= 0 && ssidComboBox.SelectedIndex < m_securityTypes.Count)
                {
                    securityType = m_securityTypes[ssidComboBox.SelectedIndex];
                }
                return securityType;
            }
        }

        /// <summary>
        /// Returns true only if every write completes; an exception is shown in a message box and
        /// leaves the later properties unwritten. The enable flag is written last.
        /// </summary>
        private bool saveSettings()
        {
            bool result = false;
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // network type
                m_tdService.SetProperty("DeviceWiFiNetworkType", networkTypeComboBox.SelectedItem as string);

                // dhcp or not
                if (configIpComboBox.SelectedIndex == AUTOMATIC_MENU_IDX)
                {
                    // In automatic mode the static address and mask are left untouched on the
                    // device.
                    m_tdService.SetProperty("DeviceWiFiDHCP", "Enabled");
                }
                else
                {
                    m_tdService.SetProperty("DeviceWiFiDHCP", "Disabled");
                    // Both boxes are read-only in the designer, so these are the values
                    // LoadSettings filled in.
                    m_tdService.SetProperty("DeviceIPAddress", staticIPEditBox.Text);
                    m_tdService.SetProperty("DeviceWiFiNetMask", subnetEditBox.Text);
                }

                // ssid
                if (ssidComboBox.Text.Length > 0) 
                    m_tdService.SetProperty("WiFiSSID", ssidComboBox.Text);

                // security mode 
                string securityType = SecurityType;
                // Security mode is written only when the scan supplied one. An empty type is not
                // "NONE", so the password below is still written.
                if (!string.IsNullOrEmpty(securityType))
                {
                    m_tdService.SetProperty("DeviceWiFiSecurityMode", securityType);
                }

                // password
                if (securityType.ToUpper() != "NONE") m_tdService.SetProperty("DeviceWiFiPassword", passwordEditBox.Text);

                m_tdService.SetProperty("DeviceWiFiEnable", wifiEnabledCheckBox.Checked ? "True" : "False");

                result = true;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }

            // Reached on both paths because the catch does not rethrow.
            this.Cursor = Cursors.Default;
            return result;
        }

        /// <summary>
        /// Scan reply format: tab-separated entries of "ssid;security[;...]". Example:
        /// "Lab;WPA2\tGuest;NONE" gives items Lab and Guest with types WPA2 and NONE. A reply
        /// containing ERROR leaves both lists empty.
        /// </summary>
        private void loadNetworksMenu()
        {
            var c = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
	            ssidComboBox.Items.Clear();
	            m_securityTypes.Clear();

	            string networks = m_tdService.GetProperty("WiFiScan");
	            if (!networks.ToUpperInvariant().Contains("ERROR"))
	            {
	                var networkList = networks.Split(new char[]{'\t'});
					foreach (var net in networkList) 
					{
						// Empty fields are removed first, so ";WPA2" has one field and is skipped
						// along with any entry lacking a type.
						var fields = net.Split(new string[]{";"}, StringSplitOptions.RemoveEmptyEntries);
						if (fields.Length > 1)
						{
	                        ssidComboBox.Items.Add(fields[0]);
	                        m_securityTypes.Add(fields[1]);
						}
					}
					// Selecting the first network raises SelectedIndexChanged, which updates the
					// password fields.
					if (ssidComboBox.Items.Count > 0) ssidComboBox.SelectedIndex = 0;
	            }
            }
            catch (Exception){}
            // Restores the cursor saved on entry; exceptions above are swallowed, so this always
            // runs.
            this.Cursor = c;
        }

        private void refreshNetworks_Click(object sender, System.EventArgs e)
        {
            string network = networkTypeComboBox.Text;
            // Compares the localized text: Infrastructure rescans. Ad hoc instead writes type,
            // SSID and password, then turns WiFi off and on 500 ms apart before telling the user
            // how to connect.
            if (networkTypeComboBox.Text != Strings.MasterLocalizationList.AdHoc)
            {
                loadNetworksMenu();
            }
            else
            {
                m_tdService.SetProperty("DeviceWiFiNetworkType", network);
                m_tdService.SetProperty("WiFiSSID", ssidComboBox.Text);
                m_tdService.SetProperty("DeviceWiFiPassword", passwordEditBox.Text);
                m_tdService.SetProperty("DeviceWiFiEnable", "False");
                System.Threading.Thread.Sleep(500);
                m_tdService.SetProperty("DeviceWiFiEnable", "True");
                MessageBox.Show(Strings.MessageBoxStrings.ConnectWLAN + " '" + ssidComboBox.Text + "'" + Environment.NewLine + Strings.MessageBoxStrings.ConnectADHOC + Environment.NewLine, Strings.MessageBoxStrings.AssignIP, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void maskCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            passwordEditBox.UseSystemPasswordChar = maskCheckBox.Checked;
        }

        private void securityModeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            updateControls();
        }

        private void ssidComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            updateControls();
        }

		protected override void Dispose(bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout from the form's resources. Both IP and subnet edit boxes start
		/// read-only, and the password box starts masked.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpectroDensWiFiSettingsDlg));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.refreshNetworksButton = new System.Windows.Forms.Button();
            this.ssidComboBox = new System.Windows.Forms.ComboBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.maskCheckBox = new System.Windows.Forms.CheckBox();
            this.passwordEditBox = new System.Windows.Forms.TextBox();
            this.m_lblSSID = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dynamicSubnetLabel = new System.Windows.Forms.Label();
            this.dynamicIPlabel = new System.Windows.Forms.Label();
            this.subnetEditBox = new System.Windows.Forms.TextBox();
            this.subnetLabel = new System.Windows.Forms.Label();
            this.m_lblIPAddress = new System.Windows.Forms.Label();
            this.configIpComboBox = new System.Windows.Forms.ComboBox();
            this.staticIPEditBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.networkTypeComboBox = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.wifiEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.toolTip1.SetToolTip(this.okButton, resources.GetString("okButton.ToolTip"));
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.refreshNetworksButton);
            this.groupBox4.Controls.Add(this.ssidComboBox);
            this.groupBox4.Controls.Add(this.passwordLabel);
            this.groupBox4.Controls.Add(this.maskCheckBox);
            this.groupBox4.Controls.Add(this.passwordEditBox);
            this.groupBox4.Controls.Add(this.m_lblSSID);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
            // 
            // refreshNetworksButton
            // 
            resources.ApplyResources(this.refreshNetworksButton, "refreshNetworksButton");
            this.refreshNetworksButton.Image = global::telraLor.Properties.Resources.refresh;
            this.refreshNetworksButton.Name = "refreshNetworksButton";
            this.toolTip1.SetToolTip(this.refreshNetworksButton, resources.GetString("refreshNetworksButton.ToolTip"));
            this.refreshNetworksButton.UseVisualStyleBackColor = true;
            this.refreshNetworksButton.Click += new System.EventHandler(this.refreshNetworks_Click);
            // 
            // ssidComboBox
            // 
            resources.ApplyResources(this.ssidComboBox, "ssidComboBox");
            this.ssidComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ssidComboBox.FormattingEnabled = true;
            this.ssidComboBox.Name = "ssidComboBox";
            this.toolTip1.SetToolTip(this.ssidComboBox, resources.GetString("ssidComboBox.ToolTip"));
            this.ssidComboBox.SelectedIndexChanged += new System.EventHandler(this.ssidComboBox_SelectedIndexChanged);
            // 
            // passwordLabel
            // 
            resources.ApplyResources(this.passwordLabel, "passwordLabel");
            this.passwordLabel.BackColor = System.Drawing.Color.Transparent;
            this.passwordLabel.Name = "passwordLabel";
            this.toolTip1.SetToolTip(this.passwordLabel, resources.GetString("passwordLabel.ToolTip"));
            // 
            // maskCheckBox
            // 
            resources.ApplyResources(this.maskCheckBox, "maskCheckBox");
            this.maskCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.maskCheckBox.Checked = true;
            this.maskCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.maskCheckBox.Name = "maskCheckBox";
            this.toolTip1.SetToolTip(this.maskCheckBox, resources.GetString("maskCheckBox.ToolTip"));
            this.maskCheckBox.UseVisualStyleBackColor = false;
            this.maskCheckBox.CheckedChanged += new System.EventHandler(this.maskCheckBox_CheckedChanged);
            // 
            // passwordEditBox
            // 
            resources.ApplyResources(this.passwordEditBox, "passwordEditBox");
            this.passwordEditBox.BackColor = System.Drawing.Color.White;
            this.passwordEditBox.Name = "passwordEditBox";
            this.toolTip1.SetToolTip(this.passwordEditBox, resources.GetString("passwordEditBox.ToolTip"));
            this.passwordEditBox.UseSystemPasswordChar = true;
            // 
            // m_lblSSID
            // 
            resources.ApplyResources(this.m_lblSSID, "m_lblSSID");
            this.m_lblSSID.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSSID.Name = "m_lblSSID";
            this.toolTip1.SetToolTip(this.m_lblSSID, resources.GetString("m_lblSSID.ToolTip"));
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.dynamicSubnetLabel);
            this.groupBox3.Controls.Add(this.dynamicIPlabel);
            this.groupBox3.Controls.Add(this.subnetEditBox);
            this.groupBox3.Controls.Add(this.subnetLabel);
            this.groupBox3.Controls.Add(this.m_lblIPAddress);
            this.groupBox3.Controls.Add(this.configIpComboBox);
            this.groupBox3.Controls.Add(this.staticIPEditBox);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            // 
            // dynamicSubnetLabel
            // 
            resources.ApplyResources(this.dynamicSubnetLabel, "dynamicSubnetLabel");
            this.dynamicSubnetLabel.BackColor = System.Drawing.Color.Transparent;
            this.dynamicSubnetLabel.Name = "dynamicSubnetLabel";
            this.toolTip1.SetToolTip(this.dynamicSubnetLabel, resources.GetString("dynamicSubnetLabel.ToolTip"));
            // 
            // dynamicIPlabel
            // 
            resources.ApplyResources(this.dynamicIPlabel, "dynamicIPlabel");
            this.dynamicIPlabel.BackColor = System.Drawing.Color.Transparent;
            this.dynamicIPlabel.Name = "dynamicIPlabel";
            this.toolTip1.SetToolTip(this.dynamicIPlabel, resources.GetString("dynamicIPlabel.ToolTip"));
            // 
            // subnetEditBox
            // 
            resources.ApplyResources(this.subnetEditBox, "subnetEditBox");
            this.subnetEditBox.BackColor = System.Drawing.Color.White;
            this.subnetEditBox.Name = "subnetEditBox";
            this.subnetEditBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.subnetEditBox, resources.GetString("subnetEditBox.ToolTip"));
            // 
            // subnetLabel
            // 
            resources.ApplyResources(this.subnetLabel, "subnetLabel");
            this.subnetLabel.BackColor = System.Drawing.Color.Transparent;
            this.subnetLabel.Name = "subnetLabel";
            this.toolTip1.SetToolTip(this.subnetLabel, resources.GetString("subnetLabel.ToolTip"));
            // 
            // m_lblIPAddress
            // 
            resources.ApplyResources(this.m_lblIPAddress, "m_lblIPAddress");
            this.m_lblIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.m_lblIPAddress.Name = "m_lblIPAddress";
            this.toolTip1.SetToolTip(this.m_lblIPAddress, resources.GetString("m_lblIPAddress.ToolTip"));
            // 
            // configIpComboBox
            // 
            resources.ApplyResources(this.configIpComboBox, "configIpComboBox");
            this.configIpComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.configIpComboBox.Items.AddRange(new object[] {
            resources.GetString("configIpComboBox.Items"),
            resources.GetString("configIpComboBox.Items1")});
            this.configIpComboBox.Name = "configIpComboBox";
            this.toolTip1.SetToolTip(this.configIpComboBox, resources.GetString("configIpComboBox.ToolTip"));
            // 
            // staticIPEditBox
            // 
            resources.ApplyResources(this.staticIPEditBox, "staticIPEditBox");
            this.staticIPEditBox.BackColor = System.Drawing.Color.White;
            this.staticIPEditBox.Name = "staticIPEditBox";
            this.staticIPEditBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.staticIPEditBox, resources.GetString("staticIPEditBox.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.networkTypeComboBox);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // networkTypeComboBox
            // 
            resources.ApplyResources(this.networkTypeComboBox, "networkTypeComboBox");
            this.networkTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.networkTypeComboBox.Name = "networkTypeComboBox";
            this.toolTip1.SetToolTip(this.networkTypeComboBox, resources.GetString("networkTypeComboBox.ToolTip"));
            // 
            // wifiEnabledCheckBox
            // 
            resources.ApplyResources(this.wifiEnabledCheckBox, "wifiEnabledCheckBox");
            this.wifiEnabledCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.wifiEnabledCheckBox.Name = "wifiEnabledCheckBox";
            this.toolTip1.SetToolTip(this.wifiEnabledCheckBox, resources.GetString("wifiEnabledCheckBox.ToolTip"));
            this.wifiEnabledCheckBox.UseVisualStyleBackColor = false;
            // 
            // SpectroDensWiFiSettingsDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.wifiEnabledCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpectroDensWiFiSettingsDlg";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

	}
}
