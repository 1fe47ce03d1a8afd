/*
 * Runs the licence screen: the user enters a database ID and a product key, the control looks up
 * the account through AccountProxy, and it activates or deactivates this machine through
 * ChromaDatabase.GlobalChromaDatabase. m_actState and m_AccountInfo are shared by every handler.
 * Each text change calls updateControls, which recomputes the buttons and labels from them, and in
 * the Deactivated state it may itself query the server. LoadLicenseInfo seeds both fields before
 * the panel is used. Results are written to Settings.UserSettings and reported to the host through
 * OkClicked, ExitClicked and DatabaseChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Zalterix;
using Zalterix.ProductRegistration.Data;
using Zalterix.Proxy;
using static Zalterix.Utility.Utility;
using Zalterix.Object;
using telraLor.Strings;
using telraLor.Properties;

namespace telraLor
{
	public partial class HomeLicensePanel : UserControl
	{
		/// <summary>
		/// Latest account or activation result; it is replaced by LoadLicenseInfo, by the Activate
		/// click, by the lookup in updateState and by each deactivation attempt.
		/// </summary>
		private ProductAccountInfo m_AccountInfo;
		private Form m_branchWindow;
		/// <summary>
		/// Setting null labels the exit button "Exit", and any form labels it with the localized
		/// Cancel text; buttonExit_Click later returns to this form.
		/// </summary>
		public Form BranchWindow { 
			set { m_branchWindow = value; buttonExit.Text = (value == null ? "Exit" : 
                    MasterLocalizationList.Cancel); }
		}
		public Button ActivateButton { get { return buttonActivate; } }

		/// <summary>
		/// InitialLaunch has no case in updateState, so until LoadLicenseInfo runs, text changes
		/// only recompute whether Activate is enabled.
		/// </summary>
		private activationState m_actState = activationState.InitialLaunch;

		/// <summary>
		/// Computed in initialize, so it is regenerated by ReloadResources; it is sent with every
		/// activation lookup and with deactivation.
		/// </summary>
		private string m_machineToken = "";

		/// <summary>
		/// Raised only when an Activate click finishes in the Activated state.
		/// </summary>
		public event EventHandler OkClicked;
		public event EventHandler ExitClicked;

		/// <summary>
		/// Raised by every LoadLicenseInfo call, whether or not the account is activated.
		/// </summary>
		public event EventHandler DatabaseChanged;

		public HomeLicensePanel()
		{
			initialize();
		}

		/// <summary>
		/// Shared by the constructor and ReloadResources; the TextChanged handlers are attached
		/// after InitializeComponent, so the text set up by the designer does not run updateState.
		/// </summary>
		private void initialize()
        {
			InitializeComponent();
			this.dbaseidTextBox.TextChanged += new EventHandler(this.DbaseidTextBox_TextChanged);
			this.productKeyTextBox.TextChanged += new EventHandler(this.ProductKeyTextBox_TextChanged);

			m_machineToken = GenerateMachineToken();
			
			DoubleBuffered = true;
			this.Text = GUITools.MakeAssemblyNameVersion();
		}

		private void ProductKeyTextBox_TextChanged(object sender, EventArgs e)
		{
			updateControls();
		}

		private void DbaseidTextBox_TextChanged(object sender, EventArgs e)
		{
			updateControls();
		}


		/// <summary>
		/// The state and account fields are assigned before the text boxes are filled, because each
		/// text assignment fires TextChanged and updateState must already see the new state.
		/// </summary>
		public void LoadLicenseInfo(activationState actState, ProductAccountInfo accountInfo)
        {
			m_AccountInfo = accountInfo;
            m_actState = actState;
			// With no selected database the key box becomes empty rather than null.
			productKeyTextBox.Text = Settings.UserSettings.SelectedDatabase?.ProductKey ?? string.Empty;
			dbaseidTextBox.Text = ChromaDatabase.DataBaseIdFromUserSettings();

			// An activated account overrides the saved values with its own key and ID and is
			// pushed into the global database; the product type is saved only for non-demo keys.
			if ((actState == activationState.Activated) && (accountInfo != null))
            {
                productKeyTextBox.Text = accountInfo.ProductAccount.ProductKey;
                dbaseidTextBox.Text = accountInfo.ProductAccount.DatabaseId;

                ChromaDatabase.GlobalChromaDatabase.SetInfo(m_AccountInfo);

				Settings.UserSettings.IsDemoKey = ChromaDatabase.IsDemoKey(m_AccountInfo.ProductAccount.ProductAccountFeatures);
				if (!Settings.UserSettings.IsDemoKey)
					Settings.UserSettings.ChromaProductType = (int)m_AccountInfo.ProductAccount.ProductAccountFeatures.ToChromaProductType();
				Settings.UserSettings.Save();
			}

			DatabaseChanged?.Invoke(this, EventArgs.Empty);

			updateControls();
        }

        /// <summary>
        /// Checks the ID length, then (for a real click) fetches the activation record. In the
        /// Deactivated state it records the database, activates the machine and saves the result.
        /// If the state is then Activated, it raises OkClicked and shows the branch window. A call
        /// with a null sender skips the fetch and uses the current m_AccountInfo.
        /// </summary>
        private void buttonActivate_Click(object sender, EventArgs e)
        {
			Cursor = Cursors.WaitCursor;

			string definedDatabaseId = dbaseidTextBox.Text;
            string definedServerAddress = Settings.UserSettings.ServerAddress;
            string definedProductKey = productKeyTextBox.Text;
			// The wait cursor is reset before the warning, so the message box does not appear with
			// a busy cursor.
			if (!HasValidDatabaseId())
			{
				Cursor = Cursors.Default;
				MessageBox.Show(MessageBoxStrings.DatabaseIDInvalid, MessageBoxStrings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Do it for last GetActivation to notify account manager about the connected app version
			if (sender != null)
			{
				// The lookup uses the server address from settings with the typed ID and key, and
				// its result replaces m_AccountInfo even when the panel is already Activated.
				var chromaQA = new ChromaQA() { Location = Settings.UserSettings.ServerAddress, AccountGUID = definedDatabaseId };
				m_AccountInfo = AccountProxy.GetAccountActivation(chromaQA, m_machineToken, definedProductKey);
			}


			if (m_actState == activationState.Deactivated)
			{
				var chromaQA = new ChromaQA() { Location = Settings.UserSettings.ServerAddress, AccountGUID = definedDatabaseId };
				if (m_AccountInfo == null)
					return;
                // A recent entry counts as a duplicate only when both ID and key match; the
                // selected GUID and key are updated only when a new pair is added.
                if (!Settings.UserSettings.RecentDatabases.Any(db => db.DatabaseGuid == definedDatabaseId && db.ProductKey == definedProductKey))
                {

                    Settings.UserSettings.RecentDatabases.Add(new DatabaseConfig
                    {
                        DatabaseGuid = definedDatabaseId,
                        ProductKey = definedProductKey
                    });
                    //fill in the newly added database into selectedDatabaseGuid and selectedDatabaseProductKey, for mutex name using in ColorCheck and telraLor
                    Settings.UserSettings.SelectedDatabaseGuid = definedDatabaseId;
                    Settings.UserSettings.SelectedDatabaseProductKey = definedProductKey;
                }
				// The state becomes Activated whenever the connection succeeded, even if the
				// returned info carries an error that the checks below then report.
				m_AccountInfo = ChromaDatabase.GlobalChromaDatabase.ActivateMachine(definedDatabaseId, out bool connectionResult);
				if (connectionResult)
				{
					m_actState = activationState.Activated;
				}


				// Error code 6 is not reported here; that result falls through to the
				// ProductAccount check.
				if (m_AccountInfo.IsError && m_AccountInfo.ErrorCode != 6)
				{
					statusLabel.Text = StringConstants.ErrorActivatingTheProduct + " " + MasterLocalizationList.Error + ":" + m_AccountInfo.Message;
					Cursor = Cursors.Default;
					return;
				}
				if (m_AccountInfo == null || m_AccountInfo.ProductAccount == null)
				{
					statusLabel.Text = StringConstants.ErrorActivatingTheProduct + " " + MasterLocalizationList.ErrorProdKeyNotExist;
					Cursor = Cursors.Default;
					return;
				}

				// Keeps the name and GUID of the previously selected database and replaces only
				// the key; with no previous selection both are empty strings.
				Settings.UserSettings.SelectedDatabase = new DatabaseConfig(Settings.UserSettings.SelectedDatabase?.CommonName ?? string.Empty,
																			Settings.UserSettings.SelectedDatabase?.DatabaseGuid ?? string.Empty,
																			m_AccountInfo.ProductAccount.ProductKey);

				Settings.UserSettings.IsDemoKey = ChromaDatabase.IsDemoKey(m_AccountInfo.ProductAccount.ProductAccountFeatures);
				// Unlike LoadLicenseInfo, the product type is saved here even for a demo key.
				Settings.UserSettings.ChromaProductType = (int)m_AccountInfo.ProductAccount.ProductAccountFeatures.ToChromaProductType();
				Settings.UserSettings.Save();
			}
			// Also reached when the panel was already Activated before the click; then the
			// activation block is skipped and only OkClicked and the branch window follow.
			if (m_actState == activationState.Activated)
			{
				OkClicked?.Invoke(this, new EventArgs());
				if (m_branchWindow != null)
					m_branchWindow.Show();
			}
			Cursor = Cursors.Default;

			updateControls();
        }

        /// <summary>
        /// Only the length is checked: exactly 36 characters enables activation, and 35 or 37 do
        /// not.
        /// </summary>
        public bool HasValidDatabaseId()
        {
            return (dbaseidTextBox.TextLength == 36);
        }

        /// <summary>
        /// An empty key box still counts as valid when the loaded account holds a non-empty key.
        /// </summary>
        public bool HasValidProductKey()
        {
			if (productKeyTextBox.TextLength > 0)
				return true;
			else if ((m_AccountInfo != null) && (m_AccountInfo.ProductAccount != null) && m_AccountInfo.ProductAccount.ProductKey.Length > 0)
				return true;
			else
				return false;
        }

        private void updateControls()
        {
            updateState();
        }

        /// <summary>
        /// Activate's enabled state is computed first from the two fields, and the
        /// ProductKeyExpired case may then turn it off again.
        /// </summary>
        private void updateState()
        {
			// Built on each call but used only by the Deactivated lookup below.
			var chromaQA = new ChromaQA() { Location = Settings.UserSettings.ServerAddress, AccountGUID = dbaseidTextBox.Text };
			buttonActivate.Enabled = HasValidDatabaseId() && HasValidProductKey();
            
            switch(m_actState)
            {
                case activationState.ProductKeyExpired:
                    productKeyTextBox.Enabled = true;
                    buttonExit.Text = StringConstants.Close;
                    statusLabel.Text = StringConstants.ProductKeyExpired;
                    // With an account present, an expired key also disables Activate and shows the
                    // combined error text.
                    if (m_AccountInfo.ProductAccount != null)
                    {
                        buttonActivate.Enabled = false;
                        statusLabel.Text = StringConstants.ErrorActivatingTheProduct + ", " + StringConstants.ProductKeyExpired;
                    }
                    break;
                case activationState.Activated:
                    buttonActivate.Hide();
                    buttonExit.Show();
                    buttonExit.Text = StringConstants.Close;
                    buttonDeactivate.Enabled = true;
                    buttonDeactivate.Show();
                    // occupy the Activate position
                    buttonDeactivate.Location = buttonActivate.Location;
                    if (m_AccountInfo.ProductAccount != null)
                    {
                        // For example, MaxActivation 5 and ActivationCount 2 give "3", followed by
                        // the out-of text, "5" and the activations-left text.
                        int activationsLeft = m_AccountInfo.ProductAccount.MaxActivation - m_AccountInfo.ProductAccount.ActivationCount;
                        accountStatusLabel.Text = activationsLeft.ToString() + " " + MasterLocalizationList.OutOf + " " +
                                m_AccountInfo.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                        // Only a future expiry date shows a countdown; ts.Days drops partial days,
                        // so 2 days 20 hours shows 2.
                        if (m_AccountInfo.ProductAccount.ExpirationDate.HasValue
                            && m_AccountInfo.ProductAccount.ExpirationDate.Value >= DateTime.Now)
                        {
                            TimeSpan ts = m_AccountInfo.ProductAccount.ExpirationDate.Value - DateTime.Now;

                            statusLabel.Text = StringConstants.TrialExpiresIn + ts.Days.ToString() + StringConstants.ThisManyDays;
                        }
                    }
                    break;
                case activationState.Deactivated:
                    accountStatusLabel.Text = "";
                    // The server is queried only while no account is known and both fields look
                    // complete, so typing keeps querying until an account is found.
                    if ((m_AccountInfo.ProductAccount == null) && 
                            (productKeyTextBox.Text.Length > 0) && 
                            (dbaseidTextBox.Text.Length == 36))
                    {
                        try
                        {
                            m_AccountInfo = AccountProxy.GetAccountActivation(chromaQA, m_machineToken, productKeyTextBox.Text);
                        }
                        catch (Exception ex)
                        {
                            statusLabel.Text = MasterLocalizationList.ErrorFindingProdAccount + "\n  " + ex.Message;
                            // Break leaves the whole case, so the account label stays empty and
                            // the error stays shown.
                            break;
                        }
                        if (m_AccountInfo.ProductAccount != null)
                        {
                            // The database saved here has an empty name and takes its ID and key
                            // from the server's record.
                            Settings.UserSettings.SelectedDatabase = new DatabaseConfig(string.Empty, m_AccountInfo.ProductAccount.DatabaseId, m_AccountInfo.ProductAccount.ProductKey);
                            Settings.UserSettings.Save();
                        }
                    }
                    // The checks run in order: codes 1 and 7 match whatever IsError says, while 5,
                    // 8 and 9 match only when IsError is set, and those three show the server
                    // message.
                    if (m_AccountInfo != null && m_AccountInfo.ErrorCode == 1)
                    {
                        accountStatusLabel.Text = "0 " + MasterLocalizationList.ActivationsLeft;
                        statusLabel.Text = MasterLocalizationList.ErrorProdKeyNotExist;
                    }
                    else if (m_AccountInfo != null && m_AccountInfo.ErrorCode == 7)
                    {
                        if (m_AccountInfo.ProductAccount != null)
                            accountStatusLabel.Text = m_AccountInfo.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                        else
                            accountStatusLabel.Text = "";
                        statusLabel.Text = MasterLocalizationList.Error + ": VM " + MasterLocalizationList.ErrorNotAllowed;
                    }
                    else if (m_AccountInfo != null && m_AccountInfo.IsError && m_AccountInfo.ErrorCode == 5)
                    {
                        if (m_AccountInfo.ProductAccount != null)
                            accountStatusLabel.Text = m_AccountInfo.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                        else
                            accountStatusLabel.Text = "";
                        statusLabel.Text = MasterLocalizationList.ErrorWithColon + " " + m_AccountInfo.Message;
                    }
                    else if (m_AccountInfo != null && m_AccountInfo.IsError && m_AccountInfo.ErrorCode == 8)
                    {
                        if (m_AccountInfo.ProductAccount != null)
                            accountStatusLabel.Text = m_AccountInfo.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                        else
                            accountStatusLabel.Text = "";
                        statusLabel.Text = MasterLocalizationList.ErrorWithColon + " " + m_AccountInfo.Message;
                    }
                    else if (m_AccountInfo != null && m_AccountInfo.IsError && m_AccountInfo.ErrorCode == 9)
                    {
                        if (m_AccountInfo.ProductAccount != null)
                            accountStatusLabel.Text = m_AccountInfo.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                        else
                            accountStatusLabel.Text = "";
                        statusLabel.Text = MasterLocalizationList.ErrorWithColon + " " + m_AccountInfo.Message;
                    }
                    else if (m_AccountInfo.ProductAccount != null)
                    {

                        // Same arithmetic as in the Activated case, e.g. 5 max and 2 used shows
                        // "3", but it is worded with StringConstants.Of.
                        int activationsLeft = m_AccountInfo.ProductAccount.MaxActivation - m_AccountInfo.ProductAccount.ActivationCount;
                        accountStatusLabel.Text = activationsLeft.ToString() + " " + StringConstants.Of + " " +
                            m_AccountInfo.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                        statusLabel.Text = MasterLocalizationList.PleaseActivateAccount;
                    }
                    else
                    { 
                        statusLabel.Text = "";
                    }
                    break;
            }
        }

        /// <summary>
        /// With a branch window, a form named "HomeWin" switches its own panel back to Home; any
        /// other form is shown again while this panel's parent form hides. Without one, the host
        /// handles exit through ExitClicked.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            if (m_branchWindow != null)
            {
                if (m_branchWindow.Name == "HomeWin")
                {
                    // in HomeWindow, just switch to the Home Panel
                    Program.HomeWindow.SelectPanel(PanelType.Home);
                }
                else
                {
                    // not HomeWindow, just hide itself and bring to the parent screen
                    ParentForm?.Hide();
                    m_branchWindow.Show();
                }
                // The field is cleared directly, bypassing the BranchWindow setter, so the button
                // keeps its Cancel label.
                m_branchWindow = null;
            }
            else
                ExitClicked?.Invoke(this, e);   // this is for new app launch for the first time !
        }

        /// <summary>
        /// No is the default button; on success the panel becomes Deactivated and any open
        /// "HomeWin" is closed, and on failure the state stays unchanged and only the status shows
        /// the message.
        /// </summary>
        private void buttonDeactivate_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show(MessageBoxStrings.RemovalofChromaQALicense,
                                                        string.Empty, MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (dialogResult == DialogResult.Yes)
            {
                var retval = buttonDeactivate_ClickNew();
        
                m_AccountInfo = retval;
                if (!retval.IsError)
                {
                    m_actState = activationState.Deactivated;
                    updateControls();

                    Form win = Program.FindForm("HomeWin");
                    if (win != null)
                        win.Close();
                }
                else
                {
                    statusLabel.Text = StringConstants.ErrorDeactivatingProduct + " " + retval.Message;
                }
            }
        }

        /// <summary>
        /// Turns any exception from DeactivateMachine into an error result, so the caller handles
        /// it like a server error.
        /// </summary>
        private ProductAccountInfo buttonDeactivate_ClickNew()
        {
            try
            {
                return ChromaDatabase.GlobalChromaDatabase.DeactivateMachine(m_machineToken, productKeyTextBox.Text);

            }
            catch (Exception ex)
            {
                ProductAccountInfo retval = new ProductAccountInfo();
                retval.IsError = true;
                retval.Message = ex.Message;
                retval.ErrorCode = 6;    // deactivation failed                                         
                return retval;
            }
        }


        /// <summary>
        /// Removes every child control and rebuilds them from resources, so the typed ID and key
        /// are not carried over, while m_actState and m_AccountInfo are kept.
        /// </summary>
        public void ReloadResources()
        {
            Controls.Clear();
            initialize();
        }

		/// <summary>
		/// Preselects the recent entry whose ID and key both match, or null when none does;
		/// settings keep that selection even if the dialog is cancelled.
		/// </summary>
		private void addDatabaseIDLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var database = Settings.UserSettings.RecentDatabases.FirstOrDefault(db => db.DatabaseGuid == dbaseidTextBox.Text && db.ProductKey == productKeyTextBox.Text);
			Settings.UserSettings.SelectedDatabase = database;
			DatabaseManagerDlg dlg = new DatabaseManagerDlg { SelectedDatabaseConfig = Settings.UserSettings.SelectedDatabase };
			dlg.LoadData(Settings.UserSettings.RecentDatabases);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// Assigning the boxes fires TextChanged, so the controls are recomputed for the
				// chosen database.
				dbaseidTextBox.Text = dlg.SelectedDatabaseConfig?.DatabaseGuid;
				productKeyTextBox.Text = dlg.SelectedDatabaseConfig?.ProductKey;
			}
		}

        public void SelectDatabaseIdTextBox()
        {
			dbaseidTextBox.Select();
		}
	}
}
