/*
 * Starts the Windows Forms application, keeps it to one running instance, and steers the user from
 * startup to the main screen. Main claims a named mutex and applies the language and culture
 * settings. It then starts the IPC socket server and opens the one home window, either on the
 * product-type panel or by way of a license check. The home window is created lazily, and its
 * panel event handlers move it through the product-type, license, login and home panels. The
 * device registry is tied to the window's native handle. Closing the window shuts down the
 * database and device services, and the Application.Run message loop ends through
 * Application.Exit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Zalterix.BarCode;
using Zalterix.Devices;
using Zalterix.DradeVio;
using Zalterix.Object;
using Zalterix.ProductRegistration.Data;
using Zalterix.Proxy.Tools;
using DaldaVex.IPC;
using DaldaVex.OmniConnect;
using DaldaVex.OmniConnect.Devices;
using telraLor.Properties;

namespace telraLor
{
	static class Program
	{
		/// <summary>
		/// Holds the named mutex for the life of the process, so its handle stays open and a later
		/// launch finds it already created.
		/// </summary>
		private static Mutex s_mutex = null;

        ///True if you are running a reader version of the app
        private static bool s_isLiteVersion = false;

        private static ChromaQA s_myChromaQA = null;

        
	    private static HomeWin s_homeWin = null;

        /// <summary>
        /// Collects the devices made by the factories registered in homeWinOnHandleCreated, and is
        /// disposed when the home window's handle is destroyed.
        /// </summary>
        public static readonly DeviceRegistry OmniRegistry = new DeviceRegistry();

        /// <summary>
        /// Created during type initialization from the configured address; Main sets it to null
        /// when listening fails with error code 5, so any caller must check it for null.
        /// </summary>
        public static IPCServer IpcSocketServer { get; private set;  } = new IPCServer(Settings.UserSettings.IpcSocketServerAddress);
        /// <summary>
        /// Tracks the live IPC connections; the Connected and Disconnected handlers wired in Main
        /// add and remove entries as the server raises them.
        /// </summary>
        public static readonly List<string> IpcConnections = new List<string>();
        /// <summary>
        /// True if any of three sources reports a device: the global TDService, the global
        /// KonicaSpectro instance, or the registry. A TDService that is null counts as not
        /// connected because of the null-conditional check.
        /// </summary>
        public static bool DeviceIsConnected
	    {
	        get => (TDService.GlobalTDService?.IsSpectroDensConnected == true) ||
	               KonicaSpectro.GlobalKonicaSpectro.IsConnected ||
	               OmniRegistry.Devices.Any();
	    }

	    /// <summary>
	    /// Creates the window on first read and wires all its panel and lifetime handlers once, so
	    /// every later read returns that same instance; even a close request from a panel goes
	    /// through here.
	    /// </summary>
	    public static HomeWin HomeWindow
	    {
	        get
	        {
	            if (s_homeWin == null)
	            {
	                s_homeWin = new HomeWin();

	                s_homeWin.FormClosing += new System.Windows.Forms.FormClosingEventHandler(homeWin_FormClosing);
	                s_homeWin.FormClosed += homeWin_FormClosed;

	                s_homeWin.LoginPanel.LoginDone += new EventHandler(homeLoginPanel_LoginDone);
                    s_homeWin.ProductTypePanel.ContinueClicked += ProductTypePanel_ContinueClicked;
	                s_homeWin.ProductTypePanel.ExitClicked += ProductTypePanel_ExitClicked;

	                s_homeWin.LicensePanel.OkClicked += LicensePanel_OkClicked;
                    s_homeWin.LicensePanel.ExitClicked += LicensePanel_ExitClicked;

	                // Device factories need a native window handle, so registration waits for
	                // HandleCreated instead of running in the constructor.
	                s_homeWin.HandleCreated += homeWinOnHandleCreated;
	                s_homeWin.HandleDestroyed += homeWinOnHandleDestroyed;
                }

	            return s_homeWin;
	        }
        }

        private static void homeWinOnHandleCreated(object sender, EventArgs e)
	    {
	        if (sender is Form form)
	        {
	            OmniRegistry.DeviceCreationError += (o, exception) =>
	            {
	            };

	            OmniRegistry.AddDeviceFactories(new XRiteExact1Factory(form.Handle),
	                                            new XRiteExact2Factory(form.Handle),
	                                            new DatacolorPSeriesFactory(form.Handle));

                // load (if set) omnisim device on app launch
                if (Settings.UserSettings.OmniSimEnable)
                {
                    var url = $@"http://localhost:{Settings.UserSettings.OmniSimPort}/";
                    OmniRegistry.AddDeviceFactory(new OmniSimFactory(url));
                }
	        }
	    }

	    private static void homeWinOnHandleDestroyed(object sender, EventArgs e)
	    {
	        OmniRegistry.Dispose();
	    }

        private static void LicensePanel_ExitClicked(object sender, EventArgs e)
	    {
	        HomeWindow.Close();
	    }

	    private static void LicensePanel_OkClicked(object sender, EventArgs e)
	    {
	        showLogin();
        }

        private static void ProductTypePanel_ExitClicked(object sender, EventArgs e)
	    {
	        HomeWindow.Close();
	    }

	    /// <summary>
	    /// Routes Continue from the product-type panel: when the selected license type equals
	    /// LicenseType.PantoneOnly the device colorbook manager opens directly, and any other
	    /// choice goes through the license check.
	    /// </summary>
	    private static void ProductTypePanel_ContinueClicked(object sender, EventArgs e)
	    {
	        if (HomeWindow.ProductTypePanel.SelectedLicenseType == LicenseType.PantoneOnly)
	        {
	            openDeviceColorBookManager();
	        }
	        else
	        {
	            showLicenseOrLogin();
            }
	    }

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
		    // The instance check runs before any logging or UI work, so a second launch exits Main
		    // without touching shared state.
		    if (ThisProcessIsAlreadyRunning()) return;

			//global logging
			Log.GlobalLog.Enabled = false; // make sure is is turned off at launch
			Log.GlobalLog.Clear();

            // On failure the exception message is shown and Main returns before the message loop
            // starts, so the application ends.
            try
		    {
			    // Load the application in English until logged in
			    // update with the user's preferred language after login
			    SetLanguageFromUserSettings();
                
		    }
		    catch (Exception ex)
		    {
			    MessageBox.Show(ex.Message);
			    Log.GlobalLog.Close();
                return;
		    }

            initPantoneLiveServer();
            // Subscribing only after the first language setup keeps that initial call from running
            // twice; later Language changes re-run it through this handler.
            Settings.UserSettings.PropertyChanged += UserSettings_PropertyChanged;

            // Both calls must come before any form exists, which is why they precede every
            // HomeWindow access below.
            Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

		    try
		    {
                IpcSocketServer.Connected += connection => IpcConnections.Add(connection);
                IpcSocketServer.Disconnected += connection => IpcConnections.Remove(connection);
                IpcSocketServer.Start();

            }
            catch (HttpListenerException e)
		    {
		        // Only error code 5 is absorbed, by disposing the server and clearing the
		        // property; any other listener error propagates out of Main.
		        if (e.ErrorCode == 5)
		        {
                    //unable to listen for websocket client connections
		            IpcSocketServer.Dispose();
		            IpcSocketServer = null;
		        }
                else
		        {
		            throw;
		        }
            }

            try
            {
                BarCode.RegisterDLL(); // call once to prime the barocde lib
            }
            catch { }

		    TimeLogger.GlobalTimeLogger.Action = "Launch";

		    // The stored license type is an int. The None and PantoneOnly values start at the
		    // product-type panel, and every other value goes straight to the license check.
		    switch (Settings.UserSettings.LicenseType)
		    {
		        case (int) LicenseType.None:
		        case (int) LicenseType.PantoneOnly:
		            HomeWindow.SelectPanel(PanelType.ProductType);
		            HomeWindow.Show();
                    break;
		        default:
                    // Ask user to enter SN if there's no known device registered to this client id)
		            showLicenseOrLogin();
                    break;
            }
            
            // Runs without a main form, so the loop keeps going until Application.Exit is called,
            // for example from homeWin_FormClosed; only then is the log closed.
            Application.Run();

			Log.GlobalLog.Close();
            
		}

	    /// <summary>
	    /// Shows the message panel first so the user sees a status text while GetLicenseInfo runs.
	    /// A non-empty error message stays on that panel. Otherwise an activated license goes on to
	    /// login and any other state opens the license panel. Exceptions also end on the message
	    /// panel with their text.
	    /// </summary>
	    private static void showLicenseOrLogin()
	    {
	        HomeWindow.SelectPanel(PanelType.Message);
	        HomeWindow.MessageCaption = Strings.MasterLocalizationList.RetrievingLicenseData;
	        HomeWindow.Show();

	        try
	        {
	            activationState licstate = ChromaDatabase.GetLicenseInfo(out ProductAccountInfo accountInfo, out string errorMessage);

	            if (!string.IsNullOrEmpty(errorMessage))
	            {
	                HomeWindow.MessageCaption = errorMessage;
	            }
	            else
	            {
	                HomeWindow.LicensePanel.LoadLicenseInfo(licstate, accountInfo);

	                if (licstate != activationState.Activated)
	                {
	                    HomeWindow.SelectPanel(PanelType.License);
	                }
	                else
	                {
	                    // Login
	                    showLogin();
	                }
	            }
	        }
	        catch (Exception ex)
	        {
	            HomeWindow.SelectPanel(PanelType.Message);
	            HomeWindow.MessageCaption = ex.Message;
            }
        }

	    /// <summary>
	    /// Maps the Language setting to a UI culture by exact, case-sensitive match: "IT" gives
	    /// "it-IT", while "it", an empty value or an unknown code falls back to "en-US".
	    /// </summary>
	    public static void SetLanguageFromUserSettings()
	    {
	        bool uic_changed = false;

	        // clumsy strategy to make sure we end up with one of the
	        // supported interface cultures (en-US, de-DE, es-ES, it-IT, zh-HANS)
	        string interfaceCultureName = new Func<string>(() =>
	        {
	            switch (Settings.UserSettings.Language)
	            {
	                case "DE":
	                    return "de-DE";
	                case "ES":
	                    return "es-ES";
	                case "IT":
	                    return "it-IT";
	                case "ZH":
	                    return "zh-HANS";
	                default:
	                    return "en-US";
	            }
	        }).Invoke();

	        // The UI culture is replaced only when it differs, and uic_changed records that so
	        // open panels reload their strings only after a real change.
	        if (Thread.CurrentThread.CurrentUICulture.Name != interfaceCultureName)
	        {
	            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(interfaceCultureName);
	            uic_changed = true;
	        }

            // We update the culture last, because it appears to be
            // updated right after the uic culture is updated
            // when I tried to change it first, strings would come out
            // Italian when it was set to Spanish, etc.
            // I beleive that setting the uic culture will cause the
            // whole culture to be reloaded, we end up overwriting it afterwards.
	        string culture = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper();
	        // Rebuilds the formatting culture from its own two-letter name in upper case, so a
	        // current culture of "de-DE" becomes the culture created from "DE".
	        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);

	        // On the first call from Main no window exists yet, so only later calls from the
	        // settings handler reach the reload step.
	        if (uic_changed)
            {
                // So far, this is the most direct way of refreshing the strings of an already
                // displayed window (besides the menu items).

                if (s_homeWin != null)
	            {
	                // Resource strings get set dynamically above:
	                s_homeWin.ReloadResourcesForLogin();
	                s_homeWin.ProductTypePanel.ReloadResources();
	                s_homeWin.LicensePanel.ReloadResources();
	            }
	        }

            // load standard book curves if they are not already loaded
            ISOColors.LoadCurvesAndFiles();

            FOGRAColors.GlobalFOGRAColors.LoadFiles();
            G7Colors.GlobalG7Colors.LoadFiles();
		}

	    /// <summary>
	    /// A blank or whitespace-only server setting is replaced by the default server type and
	    /// saved, so the database always receives a non-empty value from here.
	    /// </summary>
	    private static void initPantoneLiveServer()
	    {
	        string pantoneLIVE_Server = Settings.UserSettings.PantoneLIVEServer;
	        if (string.IsNullOrWhiteSpace(pantoneLIVE_Server))
	        {
	            pantoneLIVE_Server = GlobalPreference.PANTONELIVE_LIVE_SERVER_TYPE;
	            Settings.UserSettings.PantoneLIVEServer = pantoneLIVE_Server;
	            Settings.UserSettings.Save();
	        }

	        ChromaDatabase.GlobalChromaDatabase.PantoneLIVEServer = pantoneLIVE_Server;
	    }

        /// <summary>
        /// On any failure it shows the error with its stack trace, closes the log and exits the
        /// application if quitting is allowed.
        /// </summary>
        private static void showLogin()
	    {
            try
            {
                Settings.UserSettings.PropertyChanged += UserSettings_PropertyChanged;

	            HomeWindow.SelectPanel(PanelType.Login);
	            HomeWindow.Show();
	        }
            catch (Exception e)
            {
                string strErrMsg = "An unexpected error occurred.\n\nPlease try restarting " + AppInfo.Title;
                strErrMsg += "\n\nDetails: ";
                strErrMsg += e.Message;
                strErrMsg += e.StackTrace;
                MessageBox.Show(strErrMsg);
                Log.GlobalLog.Close();
                if (Application.AllowQuit)
                    Application.Exit();
            }
        }

	    /// <summary>
	    /// Reacts only to the "Language" property; changes to any other setting are ignored here.
	    /// </summary>
	    private static void UserSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	    {
	        switch (e.PropertyName)
	        {
	            case "Language":
	                SetLanguageFromUserSettings();
	                break;
            }
	    }

	    /// <summary>
	    /// Runs the colorbook manager as a modal dialog after importing and loading colors and
	    /// reading books from the device. A failed import, an exception while reading books, or a
	    /// cancelled dialog each exits the application.
	    /// </summary>
	    private static void openDeviceColorBookManager()
	    {
	        // this will open the colorbook manager in device mode
	        DeviceColorBookManager devBookManager = new DeviceColorBookManager(true);

	        // this will attempt to import pantone live data from the MasterResources folder into the chroma db
	        bool status = devBookManager.ImportPantoneLiveColors();
	        if (!status)
	        {
	            Application.Exit();
	        }
	        else
	        {
	            // this will load all the pantone live colors and if pantone live is available it will check for updates.
	            devBookManager.LoadPantoneLive();

	            try
	            {
	                //load books from spectro
	                devBookManager.LoadBooksFromSpectroDens();
	            }
	            catch (Exception ex)
	            {
	                MessageBox.Show("Exception: \n" +
	                                ex.Message + "\n" +
	                                ex.StackTrace);
	                devBookManager.Close();
	                Application.Exit();
	                return;
	            }

	            // open book was cancelled
	            if (devBookManager.ShowDialog() == DialogResult.Cancel)
	            {
	                devBookManager.Close();
	                Application.Exit();
	            }
	        }
	    }

	    /// <summary>
	    /// Cancelling the login exits the application. Otherwise it copies the color drive server
	    /// type and address from the global preference into ColorDrive, starts the device search,
	    /// shows any warning, and opens either the single module or the home panel.
	    /// </summary>
	    private static void homeLoginPanel_LoginDone(object sender, EventArgs e)
	    {
	        if (sender is HomeLoginPanel panel)
	        {
	            var args = e as LoginDoneEventArgs;
	            if (args.LoginResult == DialogResult.Cancel)
	            {
	                Application.Exit();
	                return;
	            }

	            //configure opencolordrive global instance server type and address
	            GlobalPreference gp = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
	            string colorDriveTypeString = string.Empty;
	            string colorDriveAddress = string.Empty;
	            gp.GetColorDriveServerTypeAndAddress(ref colorDriveTypeString, ref colorDriveAddress);

	            ColorDrive.ServerType = colorDriveTypeString;
	            ColorDrive.ServerAddr = colorDriveAddress;

	            searchDevices();
	            NotifyUserOfOtherZalterixAppsRunning();
	            HomeWindow.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User);

                if (HomeWindow.SingleModuleType != ModuleType.None)
	            {
	                HomeWindow.GotoSingleModule();
	            }
	            else
	            {
	                HomeWindow.SelectPanel(PanelType.Home);
	            }
	        }
	    }

	    /// <summary>
	    /// The TDService is initialized only once, even if several logins run during one session;
	    /// the Konica device is initialized on every call.
	    /// </summary>
	    private static void searchDevices()
	    {
	        HomeWindow.MessageCaption = Strings.SplashWindowStrings.strSearching;
	        HomeWindow.SelectPanel(PanelType.Message);

            KonicaSpectro.GlobalKonicaSpectro.Initialize();
	        if (!TDService.GlobalTDService.isInitialized())
	            TDService.GlobalTDService.Initialize(Application.ProductName, Settings.UserSettings.SpectroDensIP);
	    }

	    /// <summary>
	    /// Shows at most one message: the first check that matches in this order wins, and the
	    /// TDService warning appears only when none of the three processes is found.
	    /// </summary>
	    private static void NotifyUserOfOtherZalterixAppsRunning()
	    {
	        if (IsSpectroConnectRunning())
	        {
	            string strMessage = string.Format(Strings.MessageBoxStrings.SpectroConnectisRunning, AppInfo.Product);
	            MessageBox.Show(strMessage, AppInfo.Product, MessageBoxButtons.OK, MessageBoxIcon.Information);
	        }
	        else if (IsSpectroDensConnectRunning())
	        {
	            string strMessage = string.Format(Strings.MessageBoxStrings.SpectroDensConnectisRunning, AppInfo.Product);
	            MessageBox.Show(strMessage, AppInfo.Product, MessageBoxButtons.OK, MessageBoxIcon.Information);
	        }
	        else if (IsExPressoRunning())
	        {
	            string strMessage = string.Format(Strings.MessageBoxStrings.ExPressoisRunning, AppInfo.Product);
	            MessageBox.Show(strMessage, AppInfo.Product, MessageBoxButtons.OK, MessageBoxIcon.Information);
	        }

	        // added TDService check to ntf message flow 6/18/2015
	        else if (!TDService.GlobalTDService.isInitialized())
	        {
	            string strMessage = string.Format(Strings.MessageBoxStrings.TDServiceNotRunning, AppInfo.Product);
	            MessageBox.Show(strMessage, AppInfo.Product, MessageBoxButtons.OK, MessageBoxIcon.Information);
	        }
	    }

	    /// <summary>
	    /// Ending the message loop here makes closing the home window end the whole application.
	    /// </summary>
	    private static void homeWin_FormClosed(object sender, FormClosedEventArgs e)
	    {
	        Application.Exit();
	    }

		//handler for our homeWin program's FormClosing event
		public static void homeWin_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		    // The status text goes into the home window when it is visible, or into a separate
		    // wait dialog otherwise. Refresh paints it before the thread blocks on the sleep and
		    // the disconnect calls. The close itself is never cancelled.
		    WaitDlg waitDlg = null;
		    if (HomeWindow.Visible)
		    {
                HomeWindow.MessageCaption = Strings.WaitMessageStrings.ClosingDeviceandDatabaseConnections;
		        HomeWindow.SelectPanel(PanelType.Message);
                HomeWindow.Refresh();
            }
		    else
		    {
		        waitDlg = new WaitDlg();
		        waitDlg.Show();
                waitDlg.Message = Strings.WaitMessageStrings.ClosingDeviceandDatabaseConnections;
		    }
            System.Threading.Thread.Sleep(1000);

			ChromaDatabase.GlobalChromaDatabase.Disconnect();

			TDService.GlobalTDService.Close();

		    TimeLogger.GlobalTimeLogger.FlushLog();

            if (waitDlg != null) waitDlg.Close();
		}

		/// <summary>
		/// Returns the first open form, in OpenForms order, whose Name contains the given text
		/// (case-sensitive), or null when none matches.
		/// </summary>
		public static Form FindForm(string name)
		{
			for (int i = 0; i < Application.OpenForms.Count; i++)
			{
				Form openForm = Application.OpenForms[i];
				if (openForm.Name.Contains(name))
				{
					return openForm;
				}
			}
			return null;
		}

	    /// <summary>
	    /// Returns the focused open form. If none has focus it returns the last form in OpenForms,
	    /// and null only when no form is open.
	    /// </summary>
	    public static Form GetTopMostForm()
	    {
	        Form myForm = null;
	        for (int i = 0; i < Application.OpenForms.Count; i++)
	        {
	            myForm = Application.OpenForms[i];
	            if (myForm.Focused)
	            {
	                break;
	            }
	        }
	        return myForm;
	    }
	    /// <summary>
	    /// The mutex name is the product name, so a second process with the same product name gets
	    /// created_new_instance false and reports true.
	    /// </summary>
	    public static bool ThisProcessIsAlreadyRunning()
		{
			bool created_new_instance;
			s_mutex = new Mutex(false, Application.ProductName, out created_new_instance);

			return !created_new_instance;
		}

		///  Check if SpectroDens Connect is running.
		public static bool IsSpectroDensConnectRunning()
		{
			// GetProcessesByName matches the process name without its file extension and returns
			// an empty array when nothing matches.
			Process[] localByName = Process.GetProcessesByName("SDConnect");
			if (localByName != null && localByName.Length > 0)
			{
				return true;
			}
			return false;
		}

	    public static bool IsExPressoRunning()
	    {
	        Process[] localByName = Process.GetProcessesByName("ExPresso3");
	        return localByName != null && localByName.Length > 0;
	    }

	    public static bool IsSpectroConnectRunning()
	    {
	        Process[] localByName = Process.GetProcessesByName("SpectroConnect");
	        return localByName != null && localByName.Length > 0;
	    }

        /// <summary>
        /// Quickest way to check if we are using local DB or server DB
        /// </summary>
        /// <returns></returns>
	    public static bool UsingLocalDB
	    {
            get
            {
                // True unless the product name contains "CS" anywhere (case-sensitive).
                return Application.ProductName.Contains(@"CS") == false;
            }
	    }

	    public static bool IsLiteVersion
	    {
	        get { return s_isLiteVersion; }
	    }

	    /// <summary>
	    /// Holds the five upper-case language codes; the four non-English ones match the cases in
	    /// SetLanguageFromUserSettings, and any other code falls back to English there.
	    /// </summary>
	    public static string[] TwoLetterISOLanguageCodes =
	    {
	        "EN", "DE", "ES", "IT", "ZH"
	    };
	}
}
