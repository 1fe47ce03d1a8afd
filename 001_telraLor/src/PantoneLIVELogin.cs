/*
 * Runs a modal sign-in dialog for Pantone_Live in one of two modes, ChromaQA or SpectroDens, fixed
 * by the constructor. The mode picks the app ID, the handle, the close and exit calls, and whether
 * the TDService serial number is sent. okButton_Click runs init, handle creation, server
 * connection and LoginPL in order; when HandleLogInError meets error 25413 it calls hideLogin,
 * which swaps the credential fields for the activation-code fields. actButton_Click then closes
 * the mode's session, reinitializes, activates with the credentials okButton_Click saved, retries
 * login and logs back in a user saved from the other mode. The static Check methods show the
 * dialog only when their mode has no session.
 */
using System;
using System.Windows.Forms;

using Zalterix.PantoneLIVE;
using Zalterix.Object;
using Zalterix.Devices;


namespace telraLor
{
	public partial class PantoneLIVELogin : System.Windows.Forms.Form
	{

		/// <summary>
		/// Set on a successful OK sign-in, where it may be empty, and by actButton_Click; callers
		/// read it through PL_ActCode.
		/// </summary>
		public string m_actCode;
		public string PL_ActCode
		{
			get { return m_actCode; }
			set { m_actCode = value; }
		}
		/// <summary>
		/// Filled by okButton_Click before LoginPL runs, so they are still set when actButton_Click
		/// activates the account after a failed first login.
		/// </summary>
		public string m_username, m_password;
		/// <summary>
		/// App ID passed to LoginPL, ActivateUser and the retry, taken from appID or
		/// appIDSpectroDens by the constructor's spectroDens flag.
		/// </summary>
		private string m_PLappID;

		/// <summary>
		/// Selects the SpectroDens handle, close and exit calls and serial number in every path;
		/// false means the ChromaQA handle is used.
		/// </summary>
		private bool m_SpectroDensLoginVersion = false;

		private string appID = "<PANTONELIVE_APP_ID_QA>";		// constant for this app
		private string appIDSpectroDens = "<PANTONELIVE_APP_ID_SPD>";	// constant for this app
		/// <summary>
		/// Server selector passed to PL_ConnectionControl_SetServer: 2 when the constructor's srvr
		/// equals the test server type, otherwise 1.
		/// </summary>
		private int m_server = 1;

		private bool m_actButtonClicked;
		/// <summary>
		/// Set only in SpectroDens mode when a ChromaQA user was logged in before actButton_Click
		/// closed the session; with the two strings below it lets that user be logged back in
		/// afterwards.
		/// </summary>
		private bool m_reloginChromaQAUser = false;
		private string m_chromaPLUsername = "";
		private string m_chromaPLPassword = "";
		/// <summary>
		/// Counterpart for ChromaQA mode: records a logged-in SpectroDens user so it can be logged
		/// back in, with the serial number, after activation.
		/// </summary>
		private bool m_reloginSpectroDensUser = false;
		private string m_spectroDensUsername = "";
		private string m_spectroDensPassword = "";


		ChromaQA m_myChromaQA ;
		bool m_fromSplashWindow = false;
		bool m_fromDeviceCbMgr = false;

		public PantoneLIVELogin(string srvr, bool spectroDens = false, bool fromSplashWindow = false, bool fromDeviceCbMgr = false)
		{
			// hideBusy runs right after the controls exist so the dialog opens with the default
			// cursor and no busy label; showLogin then opens on the credential fields.
			InitializeComponent();
			//PLR_13222: Integrate PL in QA
			hideBusy();

			if ( GlobalPreference.PANTONELIVE_TEST_SERVER_TYPE == srvr)
			{
				m_server = 2;
			}
			else
			{
				m_server = 1;
			}
			m_actButtonClicked = false;
			showLogin();

			if (spectroDens == true )
			{
				m_PLappID = appIDSpectroDens;
				m_SpectroDensLoginVersion = true;
			}
			else
			{
				m_PLappID = appID;
			}
			instructionLabel.Text = Strings.MasterLocalizationList.LginUsingPlCredMsg;

			m_fromSplashWindow = fromSplashWindow ;
			// From the splash window a new ChromaQA object is created with the server address from
			// user settings; otherwise the one held by the global database is reused.
			if (fromSplashWindow)
			{
				m_myChromaQA = new ChromaQA();
				m_myChromaQA.Location = Properties.Settings.UserSettings.ServerAddress ;
			}
			else
				m_myChromaQA = ChromaDatabase.GlobalChromaDatabase.GetChromaQA();

			m_fromDeviceCbMgr = fromDeviceCbMgr;
			actCodeLabel.Text = Strings.MasterLocalizationList.ActivationCode;

		}

		/// <summary>
		/// With no ChromaQA session it shows a ChromaQA-mode dialog owned by parent and returns
		/// true only if it closes with OK. With a session it returns true without prompting only if
		/// the handle is non-null and both credentials are non-empty; otherwise false.
		/// </summary>
		public static bool CheckPantoneLIVELogin( Form parent)
		{			
			if (!Pantone_Live.PantoneLiveUserLoggedIn)
			{
				PantoneLIVELogin plLogin = new PantoneLIVELogin(ChromaDatabase.GlobalChromaDatabase.PantoneLIVEServer, false);
				if( plLogin.ShowDialog(parent) == DialogResult.OK )
					return true;
			}
			else
			{
				if ((Pantone_Live.PantoneLiveUserLoggedIn &&
						(Pantone_Live.CurrentPantoneHandle != null) &&
						!string.IsNullOrEmpty(Pantone_Live.CurrentPassword)) &&
						!string.IsNullOrEmpty(Pantone_Live.CurrentUsername))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Same check for the SpectroDens session, but the dialog is shown without an owner.
		/// </summary>
		public static bool CheckPantoneLIVELoginForSpectroDens()
		{
			if( !Pantone_Live.PantoneLiveUserLoggedInSpectroDens)
			{
				PantoneLIVELogin plLogin = new PantoneLIVELogin(ChromaDatabase.GlobalChromaDatabase.PantoneLIVEServer, true);
				{
					if( plLogin.ShowDialog() == DialogResult.OK )
						return true;
				}
			}
			else
			{
				if ((Pantone_Live.PantoneLiveUserLoggedInSpectroDens &&
						(Pantone_Live.CurrentPantoneHandleSpectroDens != null) &&
						!string.IsNullOrEmpty(Pantone_Live.CurrentPasswordSpectroDens)) &&
						!string.IsNullOrEmpty(Pantone_Live.CurrentUsernameSpectroDens))
					return true;
			}
			return false;
		}

		/// <summary>
		/// AcceptButton moves with the visible set of fields so Enter presses whichever button is
		/// shown.
		/// </summary>
		private void showLogin()
		{
			userLabel.Visible = true;
			userNameTextBox.Visible = true;
			passwordLabel.Visible = true;
			passwordBox.Visible = true;
			okButton.Visible = true;
			AcceptButton = okButton;
			actCodeLabel.Visible = false;
			activationCodeBox.Visible = false;
			actButton.Visible = false;
			userNameTextBox.Focus();
			Refresh();

		}

		/// <summary>
		/// Called from HandleLogInError inside okButton_Click, so Refresh repaints the swap before
		/// the handler returns.
		/// </summary>
		private void hideLogin()
		{
			userLabel.Visible = false;
			userNameTextBox.Visible = false;
			passwordLabel.Visible = false;
			passwordBox.Visible = false;
			okButton.Visible = false;
			actCodeLabel.Visible = true;
			activationCodeBox.Visible = true;
			actButton.Visible = true;
			AcceptButton = actButton;
			Refresh();
		}

		private void showBusy()
		{
			// The Pantone_Live calls run synchronously in the click handlers; BringToFront draws
			// the busy label above any control it overlaps meanwhile.
			Cursor = Cursors.WaitCursor;
			busyLabel.Show();
			busyLabel.BringToFront();
		}

		private void hideBusy()
		{
			Cursor = Cursors.Default;
			busyLabel.Hide();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// show busy
			showBusy();

			// Every failure path throws to reach the catch so that hideBusy always runs. The dialog
			// closes with OK only at the end of a sign-in (okButton has no DialogResult of its own:
			// Mono closes a dialog through it even when this handler sets None).
			try
			{
				#region PantoneLIVE Login and Activation code
				// Order matters: init, the empty-field check, handle creation, connection, then
				// LoginPL. The credentials are saved before LoginPL so a failure that switches to
				// activation entry leaves them for actButton_Click.
				if( !pantoneLiveInit() )
					throw new Exception();

				IntPtr handle = IntPtr.Zero;

				#region run some checks and show errors
				if(userNameTextBox.Visible == true )
				{
					if( (string.IsNullOrEmpty(userNameTextBox.Text)) ||
						(string.IsNullOrEmpty(passwordBox.Text)) )
					{
						MessageBox.Show(Strings.MasterLocalizationList.EnterPwUsrNmeMsg);
						// The dialog stays open, so the user can correct the entry.
						DialogResult = DialogResult.None;
						throw new Exception();
					}
				}

				if ((activationCodeBox.Visible == true) && string.IsNullOrEmpty(activationCodeBox.Text))
				{
					MessageBox.Show(Strings.MasterLocalizationList.EnterPLActCodeMsg);
					DialogResult = DialogResult.None;
					throw new Exception();
				}
				#endregion

				#region handle and connect to server
				// The handle type follows the mode; the connection then uses the mode's current
				// handle from Pantone_Live rather than the out value.
				if( !createPantoneLiveHandle(out handle) )
					throw new Exception();

				if (!m_SpectroDensLoginVersion)
				{
					// connect to the server
					if( !connectToServer(Pantone_Live.CurrentPantoneHandle)  )
					{
						throw new Exception();
					}
					
				}
				else
				{
					// connect to the server
					if (!connectToServer(Pantone_Live.CurrentPantoneHandleSpectroDens))
					{
						throw new Exception();
					}
				}
				#endregion

				#region other variables
				string username, password, actCode;
				username = userNameTextBox.Text;
				password = passwordBox.Text;
				actCode = activationCodeBox.Text;

				// Save off username and password in case we have to relogin
				m_username = username;
				m_password = password;
				#endregion

				// In SpectroDens mode the TDService serial number goes with the login; ChromaQA
				// sends an empty one.
				if (this.m_SpectroDensLoginVersion)
				{
					string sn = TDService.GlobalTDService.SerialNumber;
					if (!Pantone_Live.LoginPL(Pantone_Live.CurrentPantoneHandleSpectroDens, username, password, actCode, m_PLappID, sn))
					{
						bool expiredLicense;
						// A false LoginPL is still accepted when HandleLogInError returns true,
						// which happens when OkPL reports the handle as fine or no error branch
						// matches.
						if (!HandleLogInError(Pantone_Live.CurrentPantoneHandleSpectroDens, username, password, actCode, m_PLappID, out expiredLicense))
						{
							DialogResult = DialogResult.None;
							throw new Exception();
						}
					}
				}
				else
				{
					if (!Pantone_Live.LoginPL(Pantone_Live.CurrentPantoneHandle, username, password, actCode, m_PLappID, ""))
					{
						bool expiredLicense;
						if (!HandleLogInError(Pantone_Live.CurrentPantoneHandle, username, password, actCode, m_PLappID, out expiredLicense))
						{
							DialogResult = DialogResult.None;
							throw new Exception();
						}
					}
				}
				
				// Reached only when every step passed; setting OK closes the modal dialog.
				m_actCode = actCode;
				DialogResult = DialogResult.OK;
				#endregion
			}
			catch (Exception ex)
			{
				// A step that failed has shown why; anything else (the PantoneLIVE library
				// missing) is shown here.
				if (ex.GetType() != typeof(Exception))
					MessageBox.Show(ex.Message);
			}

			//hide busy
			hideBusy();
		}

		/// <summary>
		/// On failure it logs the library's error details, shows a connection message, closes plh
		/// with the close call for this mode and keeps the dialog open, so callers only have to
		/// return.
		/// </summary>
		private bool connectToServer(IntPtr plh )
		{
			// connect to the server
			if( !Pantone_Live.PL_ConnectionControl_SetServer(plh, m_server, -1, (ushort)0, 0u) )
			{
				int errorNumer = Pantone_Live.ErrorNumberPL(plh);
				Console.WriteLine(Pantone_Live.ErrorDetails(plh).ToString());
				MessageBox.Show(Strings.MasterLocalizationList.ErrorUnableConnPLSrvr);
				if (m_SpectroDensLoginVersion == false)
					Pantone_Live.CloseHandle(plh);
				else
					Pantone_Live.CloseSpectroDensHandle(plh);
				DialogResult = DialogResult.None;
				return false;
			}
			return true;
		}

		private bool pantoneLiveInit()
		{
			// InitPL returns 0 on success; any other code goes to HandleInitResponse and the
			// caller stops.
			int nRes = Pantone_Live.InitPL();
			if( nRes != 0 )
			{
				Pantone_Live.HandleInitResponse(nRes);
				return false;
			}

			return true;
		}

		private bool createPantoneLiveHandle(out IntPtr plh, bool forceChromaLogin = false, bool forceSpectroDensLogin = false)
		{
			// forceChromaLogin wins over forceSpectroDensLogin and, with neither, the mode
			// decides; ReloginPLUser uses the flags to open a handle for the other mode.
			int nRes = 1;

			if (forceChromaLogin)
			{
				nRes = Pantone_Live.CreateHandle(out plh);
			}
			else if (forceSpectroDensLogin)
			{
				nRes = Pantone_Live.CreateSpectroDensHandle(out plh);
			}
			else
			{
				if (m_SpectroDensLoginVersion)
					nRes = Pantone_Live.CreateSpectroDensHandle(out plh);
				else
					nRes = Pantone_Live.CreateHandle(out plh);
			}
			
			// Create handle
			bool retVal = Pantone_Live.HandleCreateHandleResponse(nRes);
			if( !retVal )
			{
				DialogResult = DialogResult.None;
				return false;
			}

			return true;
		}

		private bool HandleLogInError(IntPtr plh, string username, string password, string actCode, string appID, out bool expiredLicense )
		{
			// The plh argument is replaced by the mode's current handle. Checks run in order and
			// the first match returns false: 25413 calls hideLogin with no message, 25003 and
			// 25407 or 25017 show localized messages, a WARNING is only logged, then any library
			// message is shown, then a generic error. Example: a 25407 result shows the
			// wrong-username-or-password message and okButton_Click keeps the dialog open.
			expiredLicense = true;

			if (m_SpectroDensLoginVersion)
				plh = Pantone_Live.CurrentPantoneHandleSpectroDens;
			else
				plh = Pantone_Live.CurrentPantoneHandle;

			if( !Pantone_Live.OkPL(plh) )
			{
				int errorNumber = Pantone_Live.ErrorNumberPL(plh);
				Console.WriteLine("Login Error: {0}", Pantone_Live.ErrorToText(errorNumber) );

				#region if due to LicenseExpired switch to activation code entry and quit login
				if (Pantone_Live.ErrorNumberPL(plh) == 25413)
				{
					hideLogin();
					return false;
				}
				#endregion

				#region if due to other errors
				if (Pantone_Live.ErrorNumberPL(plh) == 25003)
				{
					MessageBox.Show(Strings.MasterLocalizationList.ErrorLogin);
					return false;
				}

				if( Pantone_Live.ErrorNumberPL(plh) == 25407 ||
					Pantone_Live.ErrorNumberPL(plh) == 25017)
				{
					MessageBox.Show(Strings.MasterLocalizationList.ErrorIncorrectUsrnmPw);
					return false;
				}

				if( Pantone_Live.PL_ErrorWarningBoth(plh) == "WARNING" )
				{
					int errorNum = Pantone_Live.ErrorNumberPL(plh);
					Console.WriteLine("Warning: {0}", Pantone_Live.ErrorToText(errorNum) );
					return false;
				}
				if( !string.IsNullOrEmpty(Pantone_Live.pantoneLiveErrorMessage(plh)) )
				{
					MessageBox.Show(Pantone_Live.pantoneLiveErrorMessage(plh));
					return false;
				}
				if( (string.IsNullOrEmpty(Pantone_Live.pantoneLiveErrorMessage(plh)) &&
					(Pantone_Live.PL_ErrorWarningBoth(plh) == "ERROR")) ||
					(Pantone_Live.PL_ErrorWarningBoth(plh) == "WARNING_OR_ERROR")
					)
				{
					int errNum = Pantone_Live.ErrorNumberPL(plh);
					Console.WriteLine( Pantone_Live.ErrorToText(errNum));
					MessageBox.Show(Strings.MasterLocalizationList.LoginError);
					return false;
				}
				#endregion

			}	// if( !Pantone_Live.OkPL )
			return true;
		}

		private bool ReTryLogin(IntPtr plh, string username, string password, string actCode, string appID, string serialNum="")
		{
			// The plh and appID arguments are replaced by the mode's current handle and m_PLappID.
			// A false LoginPL returns false at once; a true one still passes through
			// HandleLogInError.
			appID = m_PLappID;

			if (m_SpectroDensLoginVersion)
				plh = Pantone_Live.CurrentPantoneHandleSpectroDens;
			else
				plh = Pantone_Live.CurrentPantoneHandle;

			// Perform pantone live login
			if (!Pantone_Live.LoginPL(plh, username, password, actCode, appID, serialNum))
				return false;

			bool b;
			// process the errors from this second login attempt
			if (!HandleLogInError(plh, username, password, actCode, appID, out b))
				return false;

			return true;
		}

		private void actButton_Click(object sender, EventArgs e)
		{
			// actCode might reapeat, copy is saved before
			m_actButtonClicked = true;

			// An empty code shows a message and keeps the dialog open with nothing else changed.
			if ((string.IsNullOrEmpty(activationCodeBox.Text)))
			{
				MessageBox.Show(Strings.MasterLocalizationList.PleaseEnterPantoneLIVECode);
				DialogResult = DialogResult.None;
			}
			else
			{
				m_actCode = activationCodeBox.Text;

				string actCode = string.Empty;
				if (m_actButtonClicked)
				{
					actCode = m_actCode;
				}


				#region get current pantone live server settings
				// The wait cursor is reset on every exit path below, including the failures inside
				// reinitializePantoneLive.
				Cursor = Cursors.WaitCursor;

				if (this.m_SpectroDensLoginVersion)
				{
					#region if current login is for spectroden assume this is spectroden login to release any chromaqa hooks
					if (Pantone_Live.PantoneLiveUserLoggedIn == true)
					{
						// store logins for restore
						m_reloginChromaQAUser = true;
						m_chromaPLUsername = Pantone_Live.CurrentUsername;
						m_chromaPLPassword = Pantone_Live.CurrentPassword;
					}
					Pantone_Live.CloseSpectroDensHandle(Pantone_Live.CurrentPantoneHandleSpectroDens);
					Pantone_Live.ExitPL(Pantone_Live.CurrentPantoneHandleSpectroDens, Pantone_Live.AppIDSpectroDens);
					#endregion
				}
				else
				{
					#region if current login is for chromaqa assume this the chrome login to release any spectroden hooks
					if (Pantone_Live.PantoneLiveUserLoggedInSpectroDens)
					{
						// store logins for restore
						m_reloginSpectroDensUser = true;
						m_spectroDensUsername = Pantone_Live.CurrentUsernameSpectroDens;
						m_spectroDensPassword = Pantone_Live.CurrentPasswordSpectroDens;
					}

					Pantone_Live.CloseHandle(Pantone_Live.CurrentPantoneHandle);
					Pantone_Live.ExitPL(Pantone_Live.CurrentPantoneHandle, Pantone_Live.AppIDChroma);
					#endregion
				}

				// The mode's session was closed and exited above, so a fresh init, handle and
				// connection are needed before activation.
				IntPtr plh = IntPtr.Zero;

				#region re-login
				// Returning without setting OK keeps the dialog open; reinitializePantoneLive has
				// already reset the cursor.
				if (!reinitializePantoneLive(out plh))
					return;

				bool res = true;


				#region difference between login and activation routine
				string serialNum = "";
				appID = m_PLappID;	// Chroma and SpectroDens are using their own ID's

				#endregion
				// activate the device so login can happen
				IntPtr dPlHandle;
				serialNum = "";
				if (m_SpectroDensLoginVersion)
				{
					dPlHandle = Pantone_Live.CurrentPantoneHandleSpectroDens;
					serialNum = TDService.GlobalTDService.SerialNumber;
				}
				else
					dPlHandle = Pantone_Live.CurrentPantoneHandle;

				// Activation runs on the new handle plh with m_username and m_password saved by
				// the earlier okButton_Click; the retry below uses the mode's current handle.
				Pantone_Live.ActivateUser(plh, m_username, m_password, actCode, appID, serialNum);
				if (!Pantone_Live.HandleActivateUserResponse(plh))
				{
					Cursor = Cursors.Default;
					DialogResult = DialogResult.None;
				}
				else
				{
					#region if re-login is needed
					if (res)
					{
						// A failed retry closes the dialog with Cancel, unlike the other failures
						// here, which keep it open.
						if (!ReTryLogin(dPlHandle, m_username, m_password, actCode, appID, serialNum))
						{
							Cursor = Cursors.Default;
							DialogResult = DialogResult.Cancel;
							return;
						}

						// Each flag is set only in the opposite mode, so only the other mode's
						// saved user is logged back in; the result of ReloginPLUser is not
						// checked.
						if (m_reloginChromaQAUser)
							ReloginPLUser(m_chromaPLUsername, m_chromaPLPassword, true);
						else if (m_reloginSpectroDensUser)
						{
							serialNum = TDService.GlobalTDService.SerialNumber;
							ReloginPLUser(m_spectroDensUsername, m_spectroDensPassword, false, serialNum);
						}
					}
					#endregion

					Cursor = Cursors.Default;
					DialogResult = DialogResult.OK;
				}
				#endregion	// relogin
				#endregion // get current server settings
			}
		}

		private bool reinitializePantoneLive(out IntPtr newHandle)
		{
			// Repeats okButton_Click's init, handle and connect steps for actButton_Click,
			// resetting the cursor on each failure because the caller set the wait cursor.
			newHandle = IntPtr.Zero;
			if (!pantoneLiveInit())
			{
				Cursor = Cursors.Default;
				return false;
			}


			if (!createPantoneLiveHandle(out newHandle))
			{
				Cursor = Cursors.Default;
				return false;
			}

			if (!m_SpectroDensLoginVersion)
			{
				// connect to the server
				if (!connectToServer(Pantone_Live.CurrentPantoneHandle))
				{
					Cursor = Cursors.Default;
					return false;
				}
			}
			else
			{
				// connect to the server
				if (!connectToServer(Pantone_Live.CurrentPantoneHandleSpectroDens))
				{
					Cursor = Cursors.Default;
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Method used to log in again an already activated user that was logged out
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="loginChromaVersion">true will login only to the ChromaQA version,
		/// false will login only to the SpectroDens version</param>
		/// <returns></returns>
		public bool ReloginPLUser(string username, string password, bool loginChromaVersion, string serialNum="")
		{
			// Works on the version named by loginChromaVersion, not this dialog's mode, and logs
			// in with an empty activation code and that version's fixed Pantone_Live app ID. It
			// returns false when handle creation or connection fails, or when LoginPL fails and
			// OkPL on the new handle reports an error; otherwise true.
			string actCode = "";
			IntPtr handle;
			if (loginChromaVersion)
			{
				// Create handle
				if (!createPantoneLiveHandle(out handle, true))
					return false;

				// connect to the server
				if (!connectToServer(Pantone_Live.CurrentPantoneHandle))
				{
					return false;
				}

				// Login by restoring session
				if (!Pantone_Live.LoginPL(Pantone_Live.CurrentPantoneHandle, username, password, actCode, Pantone_Live.AppIDChroma, ""))
				{
					// Check if the response is okay, return if not
					if (!Pantone_Live.OkPL(handle))
					{
						int error = Pantone_Live.ErrorNumberPL(handle);
						Console.WriteLine(Pantone_Live.ErrorToText(error));
						return false;
					}
				}
			}
			else
			{
				// Create handle
				if (!createPantoneLiveHandle(out handle, false, true))
					return false;

				// connect to the server
				if (!connectToServer(Pantone_Live.CurrentPantoneHandleSpectroDens))
				{
					return false;
				}

				// Login by restoring session
				if (!Pantone_Live.LoginPL(Pantone_Live.CurrentPantoneHandleSpectroDens, username, password, actCode, Pantone_Live.AppIDSpectroDens, serialNum))
				{
					// Check if the response is okay, return if not
					if (!Pantone_Live.OkPL(handle))
					{
						return false;
					}
				}
			}

			
			return true;
		}

	}
}
