#pragma warning disable CA1416

namespace telraLor
{
    using System;
    using System.Linq;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using Zalterix.Object;
    using DaldaVex.Extensions;
    using DaldaVex.WinformsReactivity.Extensions;
    using Zalterix.ProductRegistration.Data;
    using Zalterix.Proxy.Tools;
    using telraLor.Strings;

    public class LogInPanel: UserControl
    {
        private System.Windows.Forms.ComboBox databaseComboBox;
        private System.Windows.Forms.Label databaseLabel;
        private System.Windows.Forms.Label userLabel;
        private System.Windows.Forms.Button loginButton;
        private System.Windows.Forms.TextBox passwordBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label message;
        private System.Windows.Forms.TextBox userNameTextBox;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.Label showPasswordButton;
        private System.Windows.Forms.Panel databaseComboBoxBorder;
        private System.Windows.Forms.Panel usernameBorder;
        private System.Windows.Forms.Panel usernamePanel;
        private System.Windows.Forms.Panel passwordBorder;
        private System.Windows.Forms.Panel passwordPanel;

        public event EventHandler LoginDone;
        public event EventHandler DatabaseChanged;
        public System.Windows.Forms.Button LoginButton { get { return this.loginButton; } }
        public System.Windows.Forms.Button ExitButton { get { return this.exitButton; } }
        public bool LoginFailed { get; private set; }

        // Job that the logging-in user must have run access for.
        // If null then no specific user is required.
        [Browsable(false)]
        public Job RequiredPressRunJob { get; set; } = null;

        private System.ComponentModel.IContainer components = null;

        public LogInPanel()
        {
            this.init();
        }

        private void init()
        {
            InitializeComponent();

            RequiredPressRunJob = null;
            this.loginButton.Click += new EventHandler(this.loginButton_Click);
            this.exitButton.Click += new EventHandler(this.exitButton_Click);
            this.KeyDown += new KeyEventHandler(LoginPanel_KeyDownEvent);
            this.KeyUp += new KeyEventHandler(LoginPanel_KeyUp);

            this.showPasswordButton.MouseDown += ShowPasswordButton_MouseDown;
            this.showPasswordButton.MouseUp += ShowPasswordButton_MouseUp;

            // load the list of Database ID for the Login screen
            this.LoadDatabaseID();
            this.databaseComboBox.SelectedIndexChanged += DatabaseComboBox_SelectedIndexChanged;

            this.message.Text = SplashWindowStrings.strLogIn;

            // toggle the visibility of the database ID's ui based on the user's selection
            this.databaseLabel.Visible = Properties.Settings.UserSettings.ShowDatabaseIDAtLogin;
            this.databaseComboBoxBorder.Visible = Properties.Settings.UserSettings.ShowDatabaseIDAtLogin;

            this.userNameTextBox.Select();
        }

        public void SelectUserTextBox()
        {
            this.userNameTextBox.Select();
        }

        private void ShowPasswordButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.passwordBox.UseSystemPasswordChar = true;
        }

        private void ShowPasswordButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.passwordBox.UseSystemPasswordChar = false;
        }
        private void DatabaseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // save whatever is selected
            SaveDatabaseId();

            // check if selected product key here is the same as the one in the DB
            var chromaQA = telraLor.ChromaDatabase.GlobalChromaDatabase.GetChromaQA();
            if (chromaQA?.Info?.ProductAccountInfo?.AccountActivation?.DatabaseId == (telraLor.Properties.Settings.UserSettings.SelectedDatabase?.DatabaseGuid ?? "") &&
               chromaQA?.Info?.ProductAccountInfo?.AccountActivation?.ProductKey == (telraLor.Properties.Settings.UserSettings.SelectedDatabase?.ProductKey ?? ""))
            {
                // no changes have been made then log in regardless of activation info since that was already done
                this.loginButton.Enabled = true;
            }
            else
            {
                WaitDlg dlg = new WaitDlg();
                this.Cursor = Cursors.WaitCursor;
                dlg.Message = MasterLocalizationList.RetrievingLicenseData;
                dlg.Show();

                string Message = string.Empty;
                var state = telraLor.ChromaDatabase.GetLicenseInfo(out ProductAccountInfo info, out string messageresult);
                if (state == activationState.Deactivated)
                {
                    if (info?.ProductAccount != null)
                    {
                        // Activate machine connection with specific database
                        info = telraLor.ChromaDatabase.GlobalChromaDatabase.ActivateMachine(telraLor.Properties.Settings.UserSettings.SelectedDatabase?.DatabaseGuid, out bool activated, null);
                        if (activated)
                        {
                            state = activationState.Activated;
                        }
                    }
                }

                if(!String.IsNullOrEmpty(messageresult))
                {
                    Message = messageresult;
                }
                else
                {
                    switch (state)
                    {
                        case activationState.ProductKeyExpired:
                            if (info.ProductAccount != null)
                            {
                                Message = $"{StringConstants.ErrorActivatingTheProduct}, {StringConstants.ProductKeyExpired}";
                            }
                            break;
                        case activationState.Deactivated:
                            Message = "";
                            if (info != null && info.ErrorCode == 1)
                            {
                                Message += $"0 {MasterLocalizationList.ActivationsLeft}";
                                Message += $"\n{MasterLocalizationList.ErrorProdKeyNotExist}";
                            }
                            else if (info != null && info.ErrorCode == 7)
                            {
                                if (info.ProductAccount != null)
                                    Message = info.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                                else
                                    Message = "";

                                Message += $"\n{MasterLocalizationList.Error}: VM {MasterLocalizationList.ErrorNotAllowed}";
                            }
                            else if (info != null && info.IsError && info.ErrorCode == 5)
                            {
                                if (info.ProductAccount != null)
                                    Message = info.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                                else
                                    Message = "";

                                Message += $"\n{MasterLocalizationList.ErrorWithColon} {info.Message}";
                            }
                            else if (info != null && info.IsError && info.ErrorCode == 8)
                            {
                                if (info.ProductAccount != null)
                                    Message = info.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                                else
                                    Message = "";

                                Message += $"\n{MasterLocalizationList.ErrorWithColon} {info.Message}";
                            }
                            else if (info != null && info.IsError && info.ErrorCode == 9)
                            {
                                if (info.ProductAccount != null)
                                    Message = info.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                                else
                                    Message = "";

                                Message += $"\n{MasterLocalizationList.ErrorWithColon} {info.Message}";
                            }
                            else if (info?.ProductAccount != null)
                            {
                                int iRemainingActivations = info.ProductAccount.MaxActivation - info.ProductAccount.ActivationCount;
                                Message = iRemainingActivations.ToString() + " " + StringConstants.Of + " " + info.ProductAccount.MaxActivation.ToString() + " " + MasterLocalizationList.ActivationsLeft;
                                Message += $"\n{MasterLocalizationList.PleaseActivateAccount}";
                            }
                            else
                            {
                                Message = "";
                            }
                            break;
                    }
                }
                if (!string.IsNullOrEmpty(Message))
                {
                    // deactivated or unpaid
                    MessageBox.Show(Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    this.loginButton.Enabled = false;
                    dlg.Hide();
                }
                else
                {
                    this.loginButton.Enabled = true;

                    // Update new info
                    telraLor.ChromaDatabase.GlobalChromaDatabase.SetInfo(info);
                    // As in DatabaseDlg.processLicenseData, an answer without a product account (no key to
                    // ask about) gives 0; it threw here, before dlg.Hide(), and the wait window stayed up.
                    Properties.Settings.UserSettings.IsDemoKey = telraLor.ChromaDatabase.IsDemoKey(info.ProductAccount?.ProductAccountFeatures);
                    if (!telraLor.Properties.Settings.UserSettings.IsDemoKey)
                        telraLor.Properties.Settings.UserSettings.ChromaProductType = (int?)info.ProductAccount?.ProductAccountFeatures.ToChromaProductType() ?? 0;

                    this.Cursor = Cursors.Default;
                    dlg.Hide();
                    DatabaseChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public void LoadDatabaseID()
        {
            this.databaseComboBoxBorder.Visible = telraLor.Properties.Settings.UserSettings.ShowDatabaseIDAtLogin;
            this.databaseLabel.Visible = telraLor.Properties.Settings.UserSettings.ShowDatabaseIDAtLogin;

            // Mono: a cleared binding still writes the box's new first item into the settings when
            // DataSource is replaced, so the previous bindings first stop writing to them.
            foreach (Binding binding in this.databaseComboBox.DataBindings)
                binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            this.databaseComboBox.DataBindings.Clear(); // Remove previous bindings -
            this.databaseComboBox.DisplayMember = "Label";
            this.databaseComboBox.ValueMember = "Value";
            this.databaseComboBox.DataSource = telraLor.Properties.Settings.UserSettings.RecentDatabases.Select(
                db => new Zalterix.CommonControls.ComboBoxItem<DatabaseConfig>(string.IsNullOrEmpty(db.CommonName) ? db.DatabaseGuid : db.CommonName, db)
                ).ToList();
            // Bind selection to user settings
            this.databaseComboBox.DataBindings.Add(
                Properties.Settings.UserSettings.GetBinding("SelectedValue", nameof(Properties.Settings.UserSettings.SelectedDatabase), GetBindingGenericExtension.BindingDirection.TwoWay, true)
            );
        }

        private static void SaveDatabaseId()
        {
            Properties.Settings.UserSettings.Save();

            // set the db file being used on the db access code as the one selected, if ANY
            telraLor.ChromaDatabase.GlobalChromaDatabase.setAccountGuid(telraLor.Properties.Settings.UserSettings.SelectedDatabase?.DatabaseGuid);
        }

        private void ShowBusy(string msg)
        {
            this.Cursor = Cursors.WaitCursor;
            this.message.Text = msg;
            this.Refresh();
        }

        private void HideBusy()
        {
            this.Cursor = Cursors.Default;
            this.message.Text = "";
            this.Refresh();
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            string msg = string.Empty;

            this.LoginFailed = false;
            TimeLogger.GlobalTimeLogger.Action = "Log In";

            SaveDatabaseId();

            ShowBusy(SplashWindowStrings.strLoggingIn);

            if (this.RequiredPressRunJob != null)
            {
                var user = telraLor.ChromaDatabase.GlobalChromaDatabase.GetUserByUserNamePassword(
                    this.userNameTextBox.Text, this.passwordBox.Text);
                if (user != null)
                {
                    if (!UserUtils.CanRunPressJob(user, this.RequiredPressRunJob))
                        msg = "Please choose a user that has run access for the current job.";
                }
                else
                {
                    msg = telraLor.ChromaDatabase.GlobalChromaDatabase.LastError;
                }
            }

            if (string.IsNullOrEmpty(msg) && telraLor.ChromaDatabase.GlobalChromaDatabase.User != null)
            {
                string errmsg = string.Empty;

                if (!telraLor.ChromaDatabase.GlobalChromaDatabase.CheckIfValidUser(
                    this.userNameTextBox.Text, this.passwordBox.Text, out errmsg))
                    msg = errmsg;
            }

            if (!string.IsNullOrEmpty(msg))
            {
                HideBusy();
                this.LoginFailed = true;

                MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Connect to database
            if (telraLor.ChromaDatabase.GlobalChromaDatabase.User != null &&
                telraLor.ChromaDatabase.GlobalChromaDatabase.User.IsOnlineAndMaybeInactive)
            {
                telraLor.ChromaDatabase.GlobalChromaDatabase.ForceLogout(
                    telraLor.ChromaDatabase.GlobalChromaDatabase.User.Id);
            }
            telraLor.ChromaDatabase.GlobalChromaDatabase.Disconnect();
            var bDbConnected = telraLor.ChromaDatabase.GlobalChromaDatabase.Connect(Properties.Settings.UserSettings.ServerAddress,
                this.userNameTextBox.Text, this.passwordBox.Text);

            if(bDbConnected)
                telraLor.ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, true);

            HideBusy();

            if (!bDbConnected)
            {
                this.LoginFailed = true;
                msg = telraLor.ChromaDatabase.GlobalChromaDatabase.LastError;
                if (!msg.Contains(StringConstants.InvalidUserNamePassword))
                    msg = "Login failed. Invalid server address or internet connection. Please check the internet connection, re-enter the server address, then try again .";
                MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                System.Threading.Thread.Sleep(500);
                this.LoginDone?.Invoke(this, new LoginDoneEventArgs(DialogResult.OK));
            }
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            this.LoginFailed = false;
            this.Hide();
            this.Refresh();
            this.LoginDone?.Invoke(this, new LoginDoneEventArgs(DialogResult.Cancel));
        }

        private void LoginPanel_KeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift && e.KeyCode == Keys.F)
            {
                if (telraLor.ChromaDatabase.GlobalChromaDatabase.User != null)
                {
                    int UserIdFromCredentials = telraLor.ChromaDatabase.GlobalChromaDatabase.SelectUserIdFromLoginCredentials(this.userNameTextBox.Text, this.passwordBox.Text);
                    if (UserIdFromCredentials != -1)
                    {
                        telraLor.ChromaDatabase.GlobalChromaDatabase.ForceLogout(UserIdFromCredentials);
                    }
                }
            }
        }

        private void LoginPanel_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift && e.KeyCode == Keys.F)
            {
                if (telraLor.ChromaDatabase.GlobalChromaDatabase.User != null)
                {
                    int UserIdFromCredentials = telraLor.ChromaDatabase.GlobalChromaDatabase.SelectUserIdFromLoginCredentials(this.userNameTextBox.Text, this.passwordBox.Text);
                    if (UserIdFromCredentials != -1)
                    {
                        telraLor.ChromaDatabase.GlobalChromaDatabase.ForceLogout(UserIdFromCredentials);
                    }
                }
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(LogInPanel));
            this.exitButton = new System.Windows.Forms.Button();
            this.showPasswordButton = new System.Windows.Forms.Label();
            this.loginButton = new System.Windows.Forms.Button();
            this.passwordBox = new System.Windows.Forms.TextBox();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.databaseLabel = new System.Windows.Forms.Label();
            this.databaseComboBox = new System.Windows.Forms.ComboBox();
            this.userLabel = new System.Windows.Forms.Label();
            this.message = new System.Windows.Forms.Label();
            this.databaseComboBoxBorder = new System.Windows.Forms.Panel();
            this.usernameBorder = new System.Windows.Forms.Panel();
            this.usernamePanel = new System.Windows.Forms.Panel();
            this.passwordBorder = new System.Windows.Forms.Panel();
            this.passwordPanel = new System.Windows.Forms.Panel();
            this.databaseComboBoxBorder.SuspendLayout();
            this.usernameBorder.SuspendLayout();
            this.usernamePanel.SuspendLayout();
            this.passwordBorder.SuspendLayout();
            this.passwordPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // exitButton
            // 
            resources.ApplyResources(this.exitButton, "exitButton");
            this.exitButton.BackColor = System.Drawing.Color.Transparent;
            this.exitButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.exitButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.exitButton.FlatAppearance.BorderSize = 0;
            this.exitButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.exitButton.Name = "exitButton";
            this.exitButton.UseVisualStyleBackColor = false;
            // 
            // showPasswordButton
            // 
            resources.ApplyResources(this.showPasswordButton, "showPasswordButton");
            this.showPasswordButton.BackColor = System.Drawing.Color.Transparent;
            this.showPasswordButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.showPasswordButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.showPasswordButton.ForeColor = System.Drawing.Color.White;
            this.showPasswordButton.Image = global::telraLor.Properties.Resources.password20;
            this.showPasswordButton.Name = "showPasswordButton";
            // 
            // loginButton
            // 
            resources.ApplyResources(this.loginButton, "loginButton");
            this.loginButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.loginButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.loginButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.loginButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.loginButton.FlatAppearance.BorderSize = 2;
            this.loginButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.loginButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.loginButton.ForeColor = System.Drawing.Color.White;
            this.loginButton.Name = "loginButton";
            this.loginButton.UseVisualStyleBackColor = false;
            // 
            // passwordBox
            // 
            resources.ApplyResources(this.passwordBox, "passwordBox");
            this.passwordBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.passwordBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.passwordBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.passwordBox.Name = "passwordBox";
            this.passwordBox.UseSystemPasswordChar = true;
            // 
            // userNameTextBox
            // 
            resources.ApplyResources(this.userNameTextBox, "userNameTextBox");
            this.userNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.userNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.userNameTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.userNameTextBox.Name = "userNameTextBox";
            // 
            // passwordLabel
            // 
            resources.ApplyResources(this.passwordLabel, "passwordLabel");
            this.passwordLabel.BackColor = System.Drawing.Color.Transparent;
            this.passwordLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.passwordLabel.Name = "passwordLabel";
            // 
            // databaseLabel
            // 
            resources.ApplyResources(this.databaseLabel, "databaseLabel");
            this.databaseLabel.BackColor = System.Drawing.Color.Transparent;
            this.databaseLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.databaseLabel.Name = "databaseLabel";
            // 
            // databaseComboBox
            // 
            resources.ApplyResources(this.databaseComboBox, "databaseComboBox");
            this.databaseComboBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.databaseComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.databaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.databaseComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.databaseComboBox.FormattingEnabled = true;
            this.databaseComboBox.Name = "databaseComboBox";
            // 
            // userLabel
            // 
            resources.ApplyResources(this.userLabel, "userLabel");
            this.userLabel.BackColor = System.Drawing.Color.Transparent;
            this.userLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.userLabel.Name = "userLabel";
            // 
            // message
            // 
            resources.ApplyResources(this.message, "message");
            this.message.BackColor = System.Drawing.Color.Transparent;
            this.message.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.message.Name = "message";
            this.message.Tag = "";
            // 
            // databaseComboBoxBorder
            // 
            resources.ApplyResources(this.databaseComboBoxBorder, "databaseComboBoxBorder");
            this.databaseComboBoxBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.databaseComboBoxBorder.Controls.Add(this.databaseComboBox);
            this.databaseComboBoxBorder.Name = "databaseComboBoxBorder";
            // 
            // usernameBorder
            // 
            resources.ApplyResources(this.usernameBorder, "usernameBorder");
            this.usernameBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.usernameBorder.Controls.Add(this.usernamePanel);
            this.usernameBorder.Name = "usernameBorder";
            // 
            // usernamePanel
            // 
            resources.ApplyResources(this.usernamePanel, "usernamePanel");
            this.usernamePanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.usernamePanel.Controls.Add(this.userNameTextBox);
            this.usernamePanel.Name = "usernamePanel";
            // 
            // passwordBorder
            // 
            resources.ApplyResources(this.passwordBorder, "passwordBorder");
            this.passwordBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.passwordBorder.Controls.Add(this.passwordPanel);
            this.passwordBorder.Name = "passwordBorder";
            // 
            // passwordPanel
            // 
            resources.ApplyResources(this.passwordPanel, "passwordPanel");
            this.passwordPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.passwordPanel.Controls.Add(this.showPasswordButton);
            this.passwordPanel.Controls.Add(this.passwordBox);
            this.passwordPanel.Name = "passwordPanel";
            // 
            // LogInPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.passwordBorder);
            this.Controls.Add(this.usernameBorder);
            this.Controls.Add(this.databaseComboBoxBorder);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.loginButton);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.message);
            this.Controls.Add(this.databaseLabel);
            this.Controls.Add(this.userLabel);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "LogInPanel";
            this.databaseComboBoxBorder.ResumeLayout(false);
            this.usernameBorder.ResumeLayout(false);
            this.usernamePanel.ResumeLayout(false);
            this.usernamePanel.PerformLayout();
            this.passwordBorder.ResumeLayout(false);
            this.passwordPanel.ResumeLayout(false);
            this.passwordPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    public class LoginDoneEventArgs : EventArgs
    {
        public DialogResult LoginResult;
        public LoginDoneEventArgs(DialogResult dialogResult)
        {
            LoginResult = dialogResult;
        }
    }
}
#pragma warning restore CA1416
