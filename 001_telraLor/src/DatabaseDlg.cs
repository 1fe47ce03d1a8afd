/*
 * Lets the user choose a server address and a stored database configuration, then writes them into
 * UserSettings and checks the license when OK is pressed. The constructor builds the controls,
 * fills the server list from recent addresses, binds the database list's SelectedValue to
 * SelectedDatabaseConfig, and only then attaches the OK handler. On OK the input is validated and
 * saved, and the license lookup runs only when saving reports that the server or database changed.
 * The edit button opens DatabaseManagerDlg and rebuilds the database list from its result.
 */
using telraLor.Properties;
using telraLor.Strings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Zalterix.CommonControls;
using Zalterix.Object;
using Zalterix.ProductRegistration.Data;

using DaldaVex.WinformsReactivity.Extensions;

using static telraLor.Properties.Settings;

namespace telraLor
{
    public partial class DatabaseDlg : Form, System.ComponentModel.INotifyPropertyChanged
    {
        DatabaseConfig _selectedDatabaseConfig;
        /// <summary>
        /// The setter goes through SetField, so PropertyChanged is raised only when the new value
        /// differs by EqualityComparer&lt;T&gt;.Default. That notification is what lets the combo
        /// box binding follow assignments made in code.
        /// </summary>
        public DatabaseConfig SelectedDatabaseConfig
        {
            get { return _selectedDatabaseConfig; }
            set { this.SetField(ref _selectedDatabaseConfig, value); }
        }

        public void HideDatabaseID()
        {
            databasePanel.Hide();
        }

        public void HideServerAddress()
        {
            serverAddressPanel.Hide();
            // Moves the database panel up into the hidden panel's place so no gap is left. With
            // that panel hidden, validateData also skips the server check.
            databasePanel.Top = serverAddressPanel.Top;
        }

        /// <summary>
        /// Checks only the server text, and only while its panel is shown. Because only the length
        /// is tested, a single space passes. Returning false makes okButton_Click return early,
        /// leaving DialogResult at None so the dialog stays open.
        /// </summary>
        bool validateData()
        {
            if (serverAddressPanel.Visible)
            {
                if (serverComboBox.Text.Length < 1)
                {
                    MessageBox.Show(MessageBoxStrings.ServerAddressInvalid);
                    return false;
                }
            }

            return true;
        }

        public DatabaseDlg()
        {
            InitializeComponent();
            loadData();
            // The OK button's designer DialogResult is OK, and it would close the form by itself.
            // This handler overrides that result to decide whether the form closes.
            okButton.Click += new System.EventHandler(okButton_Click);
        }

        /// <summary>
        /// Recent addresses are added in order with empty entries skipped, and the last one is
        /// selected. A non-blank current ServerAddress is then appended if it is missing and
        /// selected instead. For example, recent ["a", "", "b"] with ServerAddress "c" gives items
        /// a, b, c, with c selected.
        /// </summary>
        void loadServerAddress()
        {
            serverComboBox.Items.Clear();
            if (UserSettings.RecentServerAddresses != null)
            {
                for (int i = 0; i < UserSettings.RecentServerAddresses.Count; i++)
                {
                    string ip = UserSettings.RecentServerAddresses[i];

                    if (ip.Length > 0)
                        serverComboBox.Items.Add(ip);
                }
                if (serverComboBox.Items.Count > 0)
                {
                    serverComboBox.SelectedIndex = serverComboBox.Items.Count - 1;
                }
            }

            if (!string.IsNullOrWhiteSpace(UserSettings.ServerAddress))
            {
                if (!serverComboBox.Items.Contains(UserSettings.ServerAddress))
                    serverComboBox.Items.Add(UserSettings.ServerAddress);
                serverComboBox.SelectedItem = UserSettings.ServerAddress;
            }
        }

        void loadDatabaseID()
        {
            // Old bindings are cleared first because this also runs again after editing, and
            // WinForms rejects a second binding to the same SelectedValue property. Mono: a cleared
            // binding still writes the box's new first item into its source when DataSource is
            // replaced below, so the old bindings first stop writing to it.
            foreach (Binding binding in databaseComboBox.DataBindings)
                binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            databaseComboBox.DataBindings.Clear();
            databaseComboBox.DisplayMember = nameof(ComboBoxItem<DatabaseConfig>.Label);
            databaseComboBox.ValueMember = nameof(ComboBoxItem<DatabaseConfig>.Value);
            // Each entry shows CommonName, or DatabaseGuid when CommonName is null or empty, and
            // carries the whole config as its value.
            databaseComboBox.DataSource = UserSettings.RecentDatabases.Select(db => new ComboBoxItem<DatabaseConfig>( string.IsNullOrEmpty(db.CommonName) ? db.DatabaseGuid : db.CommonName, db)).ToList();
            // Binds SelectedValue two-way to SelectedDatabaseConfig. Because this comes after the
            // new DataSource, the binding works against the fresh list.
            databaseComboBox.DataBindings.Add(this.GetBinding("SelectedValue", nameof(SelectedDatabaseConfig)));
            databaseCheckBox.Checked = UserSettings.ShowDatabaseIDAtLogin;
        }

        void loadData()
        {
            loadServerAddress();
            loadDatabaseID();
            // Runs after the binding exists, so the property change selects the saved database in
            // the box.
            SelectedDatabaseConfig = UserSettings.SelectedDatabase;
        }

        /// <summary>
        /// Returns true when the server text, the database GUID or the product key differs from the
        /// stored settings. A change to the checkbox alone returns false. Two null configs compare
        /// equal through the null-conditional reads. The settings are written and saved in every
        /// case.
        /// </summary>
        bool saveData()
        {
            bool saveChanges = UserSettings.ServerAddress != serverComboBox.Text;
            saveChanges |= UserSettings.SelectedDatabase?.DatabaseGuid != SelectedDatabaseConfig?.DatabaseGuid ||
                UserSettings.SelectedDatabase?.ProductKey != SelectedDatabaseConfig?.ProductKey;
            UserSettings.ServerAddress = serverComboBox.Text;
            UserSettings.SelectedDatabase = SelectedDatabaseConfig;
            UserSettings.ShowDatabaseIDAtLogin = databaseCheckBox.Checked;
            UserSettings.Save();

            return saveChanges;
        }

        /// <summary>
        /// Shows a wait dialog and wait cursor while querying the license. Every message-producing
        /// path restores both and returns false.
        /// </summary>
        bool processLicenseData()
        {
            this.Cursor = Cursors.WaitCursor;
            WaitDlg waitDlg = new WaitDlg();
            waitDlg.Message = MasterLocalizationList.RetrievingLicenseData;
            waitDlg.Show(this);

            string message = String.Empty;
            activationState activateState;

            ProductAccountInfo info;
            string errorMessage;
            activateState = ChromaDatabase.GetLicenseInfo(out info, out errorMessage);
            if (activateState == activationState.Deactivated && info?.ProductAccount != null)
            {
                // Reads UserSettings.SelectedDatabase, so it relies on saveData having stored the
                // new selection first.
                info = ChromaDatabase.GlobalChromaDatabase.ActivateMachine(UserSettings.SelectedDatabase?.DatabaseGuid, out bool success);
                if (success)
                {
                    activateState = activationState.Activated;
                }
            }
            // A non-empty errorMessage from GetLicenseInfo takes precedence over any state-based
            // message.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                message = errorMessage;
            }
            else
            {
                // States other than the two cases below leave the message empty, so the method
                // continues to the success path.
                switch (activateState)
                {
                    case activationState.ProductKeyExpired:
                        if (info.ProductAccount != null)
                        {
                            message = $"{StringConstants.ErrorActivatingTheProduct}, {StringConstants.ProductKeyExpired}";
                        }
                        break;
                    // The branches test ErrorCode in order. Codes 5, 8 and 9 additionally require
                    // IsError and append info.Message. Where present, MaxActivation is shown in
                    // front of the error text.
                    case activationState.Deactivated:
                        {
                            message = "";
                            if (info != null && info.ErrorCode == 1)
                            {
                                message += "0 " + MasterLocalizationList.ActivationsLeft;
                                message += "\n" + MasterLocalizationList.ErrorProdKeyNotExist;
                            }
                            else if (info != null && info.ErrorCode == 7)
                            {
                                if (info.ProductAccount != null)
                                    message = info.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                                else
                                    message = "";
                                message += "\n" + MasterLocalizationList.Error + ": VM " + MasterLocalizationList.ErrorNotAllowed;
                            }
                            else if (info != null && info.IsError && info.ErrorCode == 5)
                            {
                                if (info.ProductAccount != null)
                                    message = info.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                                else
                                    message = "";
                                message += "\n" + MasterLocalizationList.ErrorWithColon + " " + info.Message;
                            }
                            else if (info != null && info.IsError && info.ErrorCode == 8)
                            {
                                if (info.ProductAccount != null)
                                    message = info.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                                else
                                    message = "";
                                message += "\n" + MasterLocalizationList.ErrorWithColon + " " + info.Message;
                            }
                            else if (info != null && info.IsError && info.ErrorCode == 9)
                            {
                                if (info.ProductAccount != null)
                                    message = info.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                                else
                                    message = "";
                                message += "\n" + MasterLocalizationList.ErrorWithColon + " " + info.Message;
                            }
                            else if (info?.ProductAccount != null)
                            {
                                // For example, MaxActivation 5 and ActivationCount 3 give "2",
                                // then the StringConstants.Of text, then "5" and the
                                // activations-left text.
                                int numLeft = info.ProductAccount.MaxActivation - info.ProductAccount.ActivationCount;
                                message = numLeft + " " + StringConstants.Of + " " + info.ProductAccount.MaxActivation + " " + MasterLocalizationList.ActivationsLeft;
                                message += "\n" + MasterLocalizationList.PleaseActivateAccount;
                            }
                            else
                                message = "";
                            break;
                        }
                }
            }

            // Any non-empty message counts as failure. It is shown as a warning and the license
            // info is not stored.
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.Cursor = Cursors.Default;
                waitDlg.Hide();
                return false;
            }
            // On success the info is stored globally and the demo flag recorded. The product type
            // is updated only for non-demo keys, and falls back to 0 when ProductAccount is null.
            ChromaDatabase.GlobalChromaDatabase.SetInfo(info);
            UserSettings.IsDemoKey = ChromaDatabase.IsDemoKey(info.ProductAccount?.ProductAccountFeatures);
            if (!UserSettings.IsDemoKey)
                UserSettings.ChromaProductType = (int?)info.ProductAccount?.ProductAccountFeatures.ToChromaProductType() ?? 0;

            this.Cursor = Cursors.Default;
            waitDlg.Hide();

            return true;
        }

        void okButton_Click(object sender, System.EventArgs e)
        {
            // Clears the result that the button's own DialogResult set before this handler ran. An
            // early return or an exception therefore keeps the dialog open.
            DialogResult = DialogResult.None;
            try
            {
                if (!validateData()) return;
                // The && short-circuits, so processLicenseData runs only when saveData reports a
                // change.
                if (saveData() && processLicenseData())
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
            }
            catch (System.Exception exc)
            {
                // Exceptions from saving or the license lookup are shown as a warning, and the
                // dialog stays open.
                MessageBox.Show(exc.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            // The manager starts from the current selection and the recent database list.
            DatabaseManagerDlg dlg = new DatabaseManagerDlg();
            dlg.SelectedDatabaseConfig = SelectedDatabaseConfig;
            dlg.LoadData(UserSettings.RecentDatabases);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The returned selection is assigned before the list is rebuilt. The old bindings
                // are stopped in loadDatabaseID so they do not overwrite it, and the new binding
                // then shows it.
                SelectedDatabaseConfig = dlg.SelectedDatabaseConfig;
                loadDatabaseID();
            }
        }

        #region INotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns whether the field actually changed. The property name comes from the calling
        /// member, so setters need not pass it.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] String propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
