/*
 * Shows how a spectrodensitometer is connected (WiFi, USB or not at all) and lets the user connect
 * or disconnect it over WiFi by IP address. Every status refresh goes through loadSettings,
 * triggered by the global TDService ConnectionChanged event, by a one-shot 30-second timer started
 * after a connect or disconnect request, and once at construction. loadSettings sets the status
 * text, and updateControls then enables controls by comparing that text with localized strings.
 * Connect and disconnect requests change TDService properties and its PauseConnectThread flag, and
 * closing the form sets that flag back to false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using telraLor.Properties;
using Zalterix.Devices;

namespace telraLor
{
	public partial class SpectroDensWiFiDlg : System.Windows.Forms.Form
	{
		public SpectroDensWiFiDlg()
		{
			InitializeComponent();

			m_checkConnectTimer = new Timer();
			m_checkConnectTimer.Interval = 30 * 1000;		// recheck the connection after 30 seconds
			m_checkConnectTimer.Tick += connectTimer_Tick;

			statusLabel.Text = string.Empty;
			ipEditBox.Text = string.Empty;

			FormClosing += SpectroDensWiFiDlg_FormClosing;
			ipEditBox.TextChanged += IpEditBox_TextChanged;

			// The delegate is kept in a field so FormClosing can unsubscribe this same instance
			// from the global service.
			m_tdEventHandler = GlobalTDService_ConnectionChanged;
			TDService.GlobalTDService.ConnectionChanged += m_tdEventHandler;

			loadSettings();
		}

		/// <summary>
		/// The timer is used one-shot: stopping it here means each connect or disconnect request
		/// gets exactly one recheck.
		/// </summary>
		private void connectTimer_Tick(object sender, System.EventArgs e)
		{
			m_checkConnectTimer.Stop();
			loadSettings();
		}

		private void IpEditBox_TextChanged( object sender, System.EventArgs e )
		{
			updateControls();
		}

		private void SpectroDensWiFiDlg_FormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e )
		{
			m_checkConnectTimer.Stop();

			TDService.GlobalTDService.ConnectionChanged -= m_tdEventHandler;
			TDService.GlobalTDService.PauseConnectThread = false;
		}

		private void GlobalTDService_ConnectionChanged(object sender, System.EventArgs e)
		{
			// The event may arrive on a non-UI thread, and Invoke runs the handler synchronously
			// on the UI thread.
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)delegate()
				{
					handleConnectionChanged();
				});
			}
			else
			{
				handleConnectionChanged();
			}
		}


		private void handleConnectionChanged()
		{
			Console.WriteLine("SpectroDensWifiDlg: handleConnectionChanged");

			m_checkConnectTimer.Stop();
			loadSettings();
		}


		private void loadSettings()
		{
			TDService tds = TDService.GlobalTDService;
			string curStatusText = telraLor.Strings.MasterLocalizationList.NotConnected;

			// A device reported as connected over neither WiFi nor USB still shows NotConnected.
			if ( tds.IsSpectroDensConnected )
			{
				if ( tds.IsWiFiConnected )
					curStatusText = telraLor.Strings.MasterLocalizationList.ConnectedViaWiFi;
				else if ( tds.TDServiceConnection().USBConnected )
					curStatusText = telraLor.Strings.MasterLocalizationList.ConnectedViaUSB;
			}

			Console.WriteLine( "SpectroDensWiFiDlg.loadSettings: oldStatus={0:S}  newStatus={1:S}", statusLabel.Text, curStatusText );

			// Don't want layout changing and text being
			// rendered again if it doesn't change

			bool statusChanged = (curStatusText != statusLabel.Text);
			// When the status text is unchanged, the IP box and control states are not refreshed
			// either.
			if (!statusChanged) return;

			statusLabel.Text = curStatusText;
			statusLabel.ForeColor = (curStatusText == telraLor.Strings.MasterLocalizationList.NotConnected ? System.Drawing.Color.Red : System.Drawing.Color.Green);
			// The button offers Disconnect only for a WiFi connection; USB or no connection offers
			// Connect.
			connectButton.Text = (curStatusText == telraLor.Strings.MasterLocalizationList.ConnectedViaWiFi ? telraLor.Strings.MasterLocalizationList.Disconnect : telraLor.Strings.MasterLocalizationList.Connect);

			connectInfo.Visible = (connectButton.Text == telraLor.Strings.MasterLocalizationList.Connect);
			disconnectInfo.Visible = (connectButton.Text == telraLor.Strings.MasterLocalizationList.Disconnect);

			string curIPAddress = string.Empty;

			if (tds.TDServiceConnection().Connected)
			{
				// A valid address read from the connected device is saved to user settings and
				// overrides whatever is in the box.
				curIPAddress = tds.GetProperty("WiFiIPAddress");

				if (TDService.IsIPValid(curIPAddress))
				{
					Settings.UserSettings.SpectroDensIP = curIPAddress;
					Settings.UserSettings.Save();
					ipEditBox.Text = curIPAddress;
				}
			}
			else
			{
				// Falls back to the saved address only when the box is empty, so text the user has
				// typed is not overwritten.
				if (ipEditBox.Text.Length == 0)
				{
					string savedIPAddress = Settings.UserSettings.SpectroDensIP;
					if (TDService.IsIPValid(savedIPAddress)) ipEditBox.Text = savedIPAddress;
				}
			}

			updateControls();
		}	// loadSettings

		private void settingsButton_Click(object sender, System.EventArgs e)
		{
			SpectroDensWiFiSettingsDlg settingsDlg = new SpectroDensWiFiSettingsDlg();

			// The wait dialog is modeless and closes once LoadSettings returns; a non-empty string
			// from LoadSettings is a failure message, and the settings dialog is then not shown.
			WaitDlg waitDlg = new WaitDlg();
			waitDlg.Show(this);
			waitDlg.Message = telraLor.Strings.MasterLocalizationList.LoadingWifiSettingsFromSpectroDens;
			string wifiSettingsFailure = settingsDlg.LoadSettings(TDService.GlobalTDService);
			waitDlg.Close();

			if (wifiSettingsFailure.Length > 0)
			{
				MessageBox.Show(wifiSettingsFailure);
			}
			else
			{
				if (settingsDlg.ShowDialog() == DialogResult.OK)
				{
					// On OK, the automatic or the manual IP is stored, depending on the user's
					// choice.
					if (settingsDlg.UseAutomaticIP)
						Settings.UserSettings.SpectroDensIP = settingsDlg.AutomaticIP;
					else
						Settings.UserSettings.SpectroDensIP = settingsDlg.ManualIP;

					Settings.UserSettings.Save();
				}
			}
		}

		private bool attemptWiFiConnect()
		{
			try
			{
				TDService.GlobalTDService.PauseConnectThread = false;
				TDService.GlobalTDService.SetProperty("WiFiIPAddress", ipEditBox.Text);

				string autoSearchValue = TDService.GlobalTDService.GetProperty("WifiAutoSearch");
				// The comparison is case-insensitive, so "true" or "True" skips the write.
				if (autoSearchValue.ToUpperInvariant() != "TRUE")
				{
					TDService.GlobalTDService.SetProperty("WifiAutoSearch", "True");
				}

				// "Searching" matches neither NotConnected nor ConnectedViaWiFi, so updateControls
				// disables the edit box and the connect button until a later refresh.
				statusLabel.Text = telraLor.Strings.MasterLocalizationList.Searching;
				statusLabel.ForeColor = Color.Black;
				updateControls();
				m_checkConnectTimer.Start();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				statusLabel.Text = telraLor.Strings.MasterLocalizationList.NotConnected;
				statusLabel.ForeColor = Color.Red;
			}

			return true;
		}

		private bool attemptWiFiDisconnect()
		{
			try
			{
				// Pausing the service's connect thread keeps the device disconnected, and
				// FormClosing sets this flag back to false.
				TDService.GlobalTDService.PauseConnectThread = true;
				statusLabel.Text = telraLor.Strings.MasterLocalizationList.DisconnectingWifi;
				statusLabel.ForeColor = Color.Black;
				updateControls();
				m_checkConnectTimer.Start();

				TDService.GlobalTDService.SetProperty("WifiAutoSearch", "False");
			}
			catch (Exception)
			{
			}

			return true;
		}

		private void updateControls()
		{
			// The device's WiFi settings can be opened only over USB.
			settingsButton.Enabled = TDService.GlobalTDService.TDServiceConnection().USBConnected;
			// Example: with the status NotConnected and the box holding an address that IsIPValid
			// accepts, Connect is enabled; under ConnectedViaWiFi the button serves as Disconnect,
			// and every other status disables it.
			ipEditBox.Enabled = statusLabel.Text == telraLor.Strings.MasterLocalizationList.NotConnected;

			// If not connected, status is Red, only need to check that the IP address is valid
			if (statusLabel.Text == telraLor.Strings.MasterLocalizationList.NotConnected)
				connectButton.Enabled = TDService.IsIPValid(ipEditBox.Text);
			else if (statusLabel.Text == telraLor.Strings.MasterLocalizationList.ConnectedViaWiFi)
				connectButton.Enabled = true;
			else
				connectButton.Enabled = false;
		}

		private void connectButton_Click(object sender, System.EventArgs e)
		{
			// The button's current text, set by loadSettings, decides whether a click connects or
			// disconnects.
			if ( connectButton.Text == telraLor.Strings.MasterLocalizationList.Connect )
				attemptWiFiConnect();
			else
				attemptWiFiDisconnect();
		}
	}
}
