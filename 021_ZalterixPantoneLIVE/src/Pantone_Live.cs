/*
 * Wraps the native PL_API.dll library through P/Invoke entry points in the nested PL_Calls class.
 * The static wrapper methods in Pantone_Live turn its int flags into bools and its returned char
 * pointers into managed strings. Two independent sessions live in static fields: a handle,
 * username, password and logged-in flag for the AppIDChroma application ID, and a parallel set for
 * the SpectroDens ID. A typical sequence is InitPL, then CreateHandle or CreateSpectroDensHandle,
 * an optional server selection, ActivateUser or LoginPL, then palette and detail queries, and
 * finally CloseHandle or CloseSpectroDensHandle and ExitPL. Failures are read back from the handle
 * with PL_OK and PL_ErrorNumber and reported through console lines and MessageBox text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;

namespace Zalterix.PantoneLIVE
{
	/// <summary>
	/// Static-only facade; all state is shared process-wide, so both sessions are visible to every
	/// caller and nothing here serializes concurrent access.
	/// </summary>
	public class Pantone_Live
	{
		/// <summary>
		/// Signature of the progress callback handed to PL_SetStatusCallback; DelegateMethod is one
		/// implementation. If the library keeps the function pointer after registration, the caller
		/// must keep the delegate instance referenced, because the marshaled pointer stops being
		/// valid once the delegate is collected.
		/// </summary>
		public delegate int TraceStatusCallbackDelegate(IntPtr appContextPL, ref TK_status_struct plStatusInfo);

		/// <summary>
		/// Every DllImport in PL_Calls binds to this file name, so the library is located by the
		/// normal Windows DLL search the first time any entry point is called.
		/// </summary>
		const string DLL_NAME = "PL_API.dll";

		/* PLAPI_INTERFACE_VERSION should be the same as PANTONELIVE_INTERFACE_VERSION in PantoneLive.h */
		const int PLAPI_INTERFACE_VERSION = 203;

        // return value when initialization has failed or hasn't been called
        // see step 6 of PantoneLive Getting Started document
        const int errorCode = 25000;

		/// <summary>
		/// Native calls report success as an int flag. Most wrappers treat any value other than
		/// PL_FALSE as success, while OkPL and ConnectControlSetServer_PL accept only exactly 1.
		/// </summary>
		public const int PL_TRUE = 1;
		public const int PL_FALSE = 0;

		public const string PANTONELIVE_LIBRARY = "PantoneLIVE Library";

		/* supported servers, PLAPI_SETSERVER_PANTONELIVE_SERVER_LIVE corresponds to the old PLAPI_SETSERVER_PANTONELIVE_SERVER_REAL */
		public const int PLAPI_SETSERVER_PANTONELIVE_SERVER_DEFAULT = 0;
		/// <summary>
		/// Values for the select_server argument of the two SetServer wrappers; they are passed
		/// through unchanged to the native call.
		/// </summary>
		public const int PLAPI_SETSERVER_PANTONELIVE_SERVER_LIVE    = 1;
		public const int PLAPI_SETSERVER_PANTONELIVE_SERVER_TEST    = 2;
		public const int PLAPI_SETSERVER_PANTONELIVE_SERVER_STAGING = 3;
		public const int PLAPI_SETSERVER_PANTONELIVE_SERVER_URL     = 4;

		/// <summary>
		/// Apart from PL_ERR_OK, each code is errorCode plus an offset, e.g.
		/// PL_ERR_INVALID_ARGUMENT = 25000 + 0x004 = 25004. These are the values PL_ErrorNumber
		/// returns and the values pantoneLiveErrorMessage and HandleGetPaletteError compare
		/// against. Offsets left out of the sequence, such as 0x006, have no named constant.
		/// </summary>
		public const int PL_ERR_OK					= 0;
		public const int PL_ERR_COPYRIGHT_INFO		= errorCode;
		public const int PL_ERR_NOT_INITIALIZED		= errorCode + 0x001;
		public const int PL_ERR_NOMEM				= errorCode + 0x002;
		public const int PL_ERR_INVALID_HANDLE		= errorCode + 0x003;
		public const int PL_ERR_INVALID_ARGUMENT	= errorCode + 0x004;
		public const int PL_ERR_SYSTEM_INIT			= errorCode + 0x005;
		public const int PL_ERR_INVALID_CALL_SEQ	= errorCode + 0x007;
		public const int PL_ERR_NOT_IMPLEMENTED		= errorCode + 0x008;
		public const int PL_ERR_INTERNAL			= errorCode + 0x009;
		public const int PL_ERR_BAD_ENTITY			= errorCode + 0x00A;
		public const int PL_ERR_NO_DATA				= errorCode + 0x00B;
		public const int PL_ERR_NO_CACHE			= errorCode + 0x00C;
		public const int PL_ERR_NO_LICENSE			= errorCode + 0x00D;
		public const int PL_ERR_PALETTE_EXPIRED		= errorCode + 0x00E;
		public const int PL_ERR_NO_PALETTE			= errorCode + 0x00F;
		public const int PL_ERR_OFFLINE_EXPIRED		= errorCode + 0x010;
		public const int PL_ERR_BAD_USERNAME_OR_PWD	= errorCode + 0x011;

		/// <summary>
		/// Network failure codes sit in the range 25020 to 25029; for example
		/// PL_ERR_NET_SEND_RECEIVE is 25000 + 0x19 = 25025.
		/// </summary>
		public const int PL_ERR_NETWORK_INIT		= errorCode + 0x014;
		public const int PL_ERR_DNS					= errorCode + 0x015;
		public const int PL_ERR_CONNECT				= errorCode + 0x016;
		public const int PL_ERR_PROXY				= errorCode + 0x017;
		public const int PL_ERR_SSL_HANDSHAKE		= errorCode + 0x018;
		public const int PL_ERR_NET_SEND_RECEIVE	= errorCode + 0x019;
		public const int PL_ERR_PROTOCOL			= errorCode + 0x01C;
		public const int PL_ERR_NETWORK_GENERIC		= errorCode + 0x01D;

		/// <summary>
		/// Cache and filesystem failure codes, from 25050 (0x032) to 25059 (0x03B).
		/// </summary>
		public const int PL_ERR_CACHE_INIT			= errorCode + 0x032;
		public const int PL_ERR_CACHE_LOCK_TIMEOUT	= errorCode + 0x035;
		public const int PL_ERR_CACHE_DELETE		= errorCode + 0x036;
		public const int PL_ERR_CACHE_WRITE			= errorCode + 0x037;
		public const int PL_ERR_CACHE_READ			= errorCode + 0x039;
		public const int PL_ERR_FILESYSTEM_GENERIC	= errorCode + 0x03B;

		/// <summary>
		/// Offline request and consistency codes start at 25096 (0x060); PL_ERR_TIME_INCONSISTENCY,
		/// 25099, has its own message in pantoneLiveErrorMessage.
		/// </summary>
		public const int PL_ERR_ISLAND_RQ_EXPIRED	= errorCode + 0x060;
		public const int PL_ERR_BAD_ISLAND_RQ_PWD	= errorCode + 0x061;
		public const int PL_ERR_CACHE_CORRUPTION	= errorCode + 0x062; /* PantoneLive cache data is corrupted */
		public const int PL_ERR_TIME_INCONSISTENCY	= errorCode + 0x063; /* The system clock appears to have been set completely incorrectly */

		/// <summary>
		/// 0x0C9 is 201, so PL_ERR_USER_ABORT is 25201.
		/// </summary>
		public const int PL_ERR_USER_ABORT			= errorCode + 0x0C9;

		/* Status information through PL_SetStatusCallback() */
		/* Network initialization. */
		public const int PL_STATUS_NET_INIT = errorCode + 0x138;

		/* Network DNS lookup. */
		public const int PL_STATUS_DNS_REQUEST = errorCode + 0x139;

		/* Network connection. */
		public const int PL_STATUS_NET_CONNECT	= errorCode + 0x13A;

		/* Network proxy. */
		public const int PL_STATUS_NET_PROXY = (errorCode + 0x13B);

		/* The SSL handshake **/
		public const int PL_STATUS_HANDSHAKE = (errorCode + 0x13C);

		/* Network request. */
		public const int PL_STATUS_NET_SEND = (errorCode + 0x13D);

		/* Expect response headers. */
		public const int PL_STATUS_NET_HEADERS = (errorCode + 0x13E);

		/* Receiving data from network. */
		public const int PL_STATUS_NET_RECEIVE = (errorCode + 0x13F);

		/* Processing. */
		public const int PL_STATUS_PROCESSING = (errorCode + 0x140);

		/* Closing network conneciton. */
		public const int PL_STATUS_NET_CLOSE = (errorCode + 0x141);

		/* Network IO */

		/* Sending network data. */
		public const int PL_STATUS_NETIO_SEND	= (errorCode + 0x147);

		/* Waiting for network data. */
		public const int PL_STATUS_NETIO_RECEIVE_WAIT = (errorCode + 0x148);

		/* Receiving network data. */
		public const int PL_STATUS_NETIO_RECEIVE = (errorCode + 0x149);

		/* Servers downloading metafiles (not really controllable on client site) */
		public const int PL_STATUS_DOWNLOADING_METAFILES = (errorCode + 0x14D);

		/* Requesting palette (should exetend to other REST calls) */
		public const int PL_STATUS_REQUESTING_PALETTE = (errorCode + 0x14E);

		/* Downloading palettes (not just data) */
		public const int PL_STATUS_DOWNLOADING_PALETTE = (errorCode + 0x14F);

		/* Linearzing data */
		public const int PL_STATUS_RETURNING = (errorCode + 0x155);

		/* Trying to lock entry be be written into the cache; will call every 100 ms until acquired. */
		public const int PL_STATUS_CACHE_LOCK = (errorCode + 0x157);

		/* Repeated call */
		public const int PL_STATUS_CACHE_LOCK_RETRY = (errorCode + 0x158);

		/* Disk resource being used. */
		public const int PL_STATUS_DISK_WRITE = (errorCode + 0x15b);

		/* Disk resource being used. */
		public const int PL_STATUS_DISK_READ = (errorCode + 0x15d);

		/* Disk resource being used. */
		public const int PL_STATUS_DISK_IO = (errorCode + 0x15e);

		/* Disk resource no longer being used. */
		public const int PL_STATUS_CACHE_UNLOCK = (errorCode + 0x15f);

		/* PantoneLive mobile web services result codes (PL_ERR_WS_XX) */
		public const int PL_ERR_WS_UNKNOWN	= errorCode + 0x18f;
		/// <summary>
		/// Web-service codes follow the rule errorCode + 0x190 + n for the two-digit number in the
		/// name. For example WS_07 is 25000 + 0x197 = 25407 and WS_24 is 25000 + 0x1A8 = 25424.
		/// </summary>
		public const int PL_ERR_WS_OK 		= errorCode + 0x190;
		public const int PL_ERR_WS_01_GENERIC = errorCode + 0x191;
		public const int PL_ERR_WS_02_ERR_ENCODING_PWD = errorCode + 0x192;
		public const int PL_ERR_WS_03_DB_CONNECTION_ERR = errorCode + 0x193;
		public const int PL_ERR_WS_04_PWD_CHANGE_REQUIRED = errorCode + 0x194;
		public const int PL_ERR_WS_05_REGISTRATION_PENDING = errorCode + 0x195;
		public const int PL_ERR_WS_06_USER_LOCKED_OUT = errorCode + 0x196;
		public const int PL_ERR_WS_07_BAD_USERNAME_OR_PWD = errorCode + 0x197;
		public const int PL_ERR_WS_08_NOT_AUTHORIZED = errorCode + 0x198;

		public const int PL_ERR_WS_10_BAD_ENTITY = errorCode + 0x19A;
		public const int PL_ERR_WS_11_NO_DATA = errorCode + 0x19B;

		public const int PL_ERR_WS_13_NO_LICENSE = errorCode + 0x19D;

		public const int PL_ERR_WS_15_ACT_CODE_INVALID = errorCode + 0x19F;
		public const int PL_ERR_WS_16_ACT_ALREADY_USED = errorCode + 0x1A0;
		public const int PL_ERR_WS_17_ACT_INVALID_APPID = errorCode + 0x1A1;
		public const int PL_ERR_WS_18_ACT_CODE_MISMATCH = errorCode + 0x1A2;
		public const int PL_ERR_WS_19_ACT_MISSING_ID = errorCode + 0x1A3;
		public const int PL_ERR_WS_20_EULA_GRACE_WARNING = errorCode + 0x1A4;
		public const int PL_ERR_WS_21_EULA_GRACE_EXPIRED = errorCode + 0x1A5;
		public const int PL_ERR_WS_22_LIC_PER_SEAT_EXCEEDED = errorCode + 0x1A6;
		public const int PL_ERR_WS_23_ACT_PER_SEAT_NONSENSE = errorCode + 0x1A7;
		public const int PL_ERR_WS_24_INVALID_SEC_TOKEN = errorCode + 0x1A8;

		/// <summary>
		/// Handle of the Chroma session, written by CreateHandle and zeroed by CloseHandle; the
		/// public property exposes it.
		/// </summary>
		private static System.IntPtr m_currentPantoneHandle;
		/// <summary>
		/// Username and password of the last successful Chroma login; LoginPL sets them, and
		/// CloseHandle and ExitPL null them.
		/// </summary>
		private static string m_currentUsername;
		private static string m_currentPassword;

		/// <summary>
		/// SpectroDens counterparts of the Chroma fields, written by CreateSpectroDensHandle and by
		/// LoginPL for any appID other than the Chroma one.
		/// </summary>
		private static System.IntPtr m_currentPantoneHandleSpectroDens;
		private static string m_currentUsernameSpectroDens;
		private static string m_currentPasswordSpectroDens;

		/// <summary>
		/// Results of PL_ErrorWarningBoth; callers compare against these constants, so changing a
		/// value here changes every comparison with it.
		/// </summary>
		public const string ERROR_STR = "ERROR";
		public const string WARNING_STR = "WARNING";
		public const string ERROR_WARN_STR = "WARNING_OR_ERROR";

		/// <summary>
		/// Logged-in flags, one per session. LoginPL sets them to true; CloseHandle,
		/// CloseSpectroDensHandle and ExitPL reset them.
		/// </summary>
		private static bool m_plLoggedIn = false;
		private static bool m_plLoggedInSpectroDens = false;

		//----------------------------------
		// wrapper methods
		public static bool ConnectControlSetServer_PL(IntPtr plh, int select_server, int server_URL, ushort server_port, uint reserved_must_be_0)
		{
			// Whatever the caller passes, zero is what reaches the native call.
			reserved_must_be_0 = 0;
			// Succeeds only when the native call returns exactly PL_TRUE. A return of 2 would be
			// false here but true in PL_ConnectionControl_SetServer below, which only tests
			// against PL_FALSE.
			if (PL_Calls.PL_ConnectionControl_SetServer(plh ,select_server, server_URL, server_port, reserved_must_be_0) == PL_TRUE)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public static int InitPL()
		{
			// Passes the interface version so the library can check it against its own header
			// version. The returned code can be given to HandleInitResponse for reporting.
			return PL_Calls.PL_Init(PLAPI_INTERFACE_VERSION);
		}

		/// <summary>
		/// Clears only the session chosen by appID: AppIDChroma clears the Chroma credentials and
		/// flag, and any other string clears the SpectroDens ones. Neither handle field is touched.
		/// PL_Exit then shuts down the library as a whole, with no handle argument.
		/// </summary>
		public static int ExitPL(System.IntPtr handle, string appID)
		{
            // The == operator on strings compares contents, so an equal string from any source
            // selects the Chroma branch.
            if (appID == AppIDChroma)
            {
    			m_currentUsername = null;
                m_currentPassword = null;
                m_plLoggedIn = false;
            }
            else
            {
                m_currentUsernameSpectroDens = null;
                m_currentPasswordSpectroDens = null;
                m_plLoggedInSpectroDens = false;
            }

			return PL_Calls.PL_Exit();
		}

		/// <summary>
		/// Plain accessor; CreateHandle overwrites the stored value with every new handle, so an
		/// earlier handle is no longer reachable through it.
		/// </summary>
		public static IntPtr CurrentPantoneHandle
		{
			get
			{
				return m_currentPantoneHandle;
			}
			set
			{
				m_currentPantoneHandle = value;
			}
		}

		/// <summary>
		/// Null until LoginPL succeeds for the Chroma application ID, and null again after
		/// CloseHandle or ExitPL.
		/// </summary>
		public static string CurrentUsername
		{
			get
			{
				return m_currentUsername;
			}
			set
			{
				m_currentUsername = value;
			}
		}

		public static string CurrentPassword
		{
			get
			{
				return m_currentPassword;
			}
			set
			{
				m_currentPassword = value;
			}
		}

		/// <summary>
		/// SpectroDens handle; CreateSpectroDensHandle writes it and CloseSpectroDensHandle zeroes
		/// it.
		/// </summary>
		public static IntPtr CurrentPantoneHandleSpectroDens
		{
			get
			{
				return m_currentPantoneHandleSpectroDens;
			}
			set
			{
				m_currentPantoneHandleSpectroDens = value;
			}
		}

		public static string CurrentUsernameSpectroDens
		{
			get
			{
				return m_currentUsernameSpectroDens;
			}
			set
			{
				m_currentUsernameSpectroDens = value;
			}
		}

		public static string CurrentPasswordSpectroDens
		{
			get
			{
				return m_currentPasswordSpectroDens;
			}
			set
			{
				m_currentPasswordSpectroDens = value;
			}
		}

		/// <summary>
		/// The native call fills plh through the out parameter. The value is stored as the Chroma
		/// handle whatever the return code says, so callers should check the code, e.g. with
		/// HandleCreateHandleResponse, where 0 means success.
		/// </summary>
		public static int CreateHandle(out System.IntPtr plh)
		{
			int responseInt = PL_Calls.PL_CreateHandle(out plh);
			m_currentPantoneHandle = plh;

			return responseInt;
		}

        /// <summary>
        /// Same as CreateHandle but records the handle in the SpectroDens slot. Both handles come
        /// from the same PL_CreateHandle entry point.
        /// </summary>
        public static int CreateSpectroDensHandle(out System.IntPtr plh)
        {
            int responseInt = PL_Calls.PL_CreateHandle(out plh);
            m_currentPantoneHandleSpectroDens = plh;
            return responseInt;
        }

        /// <summary>
        /// Managed state is reset before the native close, so it is cleared even if PL_CloseHandle
        /// reports an error. plh is a by-value parameter, so anything PL_CloseHandle writes through
        /// its ref reaches only this local copy, not the caller's variable.
        /// </summary>
        public static int CloseHandle(IntPtr plh)
        {
            m_plLoggedIn = false;
            m_currentUsername = null;
            m_currentPassword = null;
            m_currentPantoneHandle = IntPtr.Zero;
            return PL_Calls.PL_CloseHandle(ref plh);
        }

        /// <summary>
        /// Mirror of CloseHandle for the SpectroDens session; the Chroma session is left as it is.
        /// </summary>
        public static int CloseSpectroDensHandle(IntPtr plh)
        {
            m_plLoggedInSpectroDens = false;
            m_currentUsernameSpectroDens = null;
            m_currentPasswordSpectroDens = null;
            m_currentPantoneHandleSpectroDens = IntPtr.Zero; 
            return PL_Calls.PL_CloseHandle(ref plh);
        }

		/// <summary>
		/// Releases a buffer the library returned. GetUTF8EncodedString calls it after copying, so
		/// a freed pointer must not be read again.
		/// </summary>
		public static int Free(System.IntPtr plh)
		{
			return PL_Calls.PL_free(plh);
		}

		/// <summary>
		/// Sample status callback matching TraceStatusCallbackDelegate. It prints the completed and
		/// total item counts from the status struct and returns 0 to the library.
		/// </summary>
		public static int DelegateMethod(IntPtr appCont, ref TK_status_struct plStatusInfo)
		{
			appCont = IntPtr.Zero;

			Console.WriteLine("Callback called:");
			Console.WriteLine("Items completed= {0:D}", plStatusInfo.items_completed);
			Console.WriteLine("Items total= {0:D}", plStatusInfo.items_total);
			return 0;
		}

		/// <summary>
		/// Registers the callback on the given handle; p_app_context is passed back to the callback
		/// as its first argument, and CB_flags goes through unchanged.
		/// </summary>
		public static int SetStatusCallback(System.IntPtr plh, TraceStatusCallbackDelegate callBack, System.IntPtr p_app_context, uint CB_flags)
		{
			return PL_Calls.PL_SetStatusCallback(plh, callBack, p_app_context, CB_flags);
		}

		/// <summary>
		/// True only when PL_OK returns exactly 1.
		/// </summary>
		public static bool OkPL(System.IntPtr plh)
		{
			if(PL_Calls.PL_OK(plh) == 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		// Returns Error, OR Warning, OR both Error and Warning or empty string
		public static string PL_ErrorWarningBoth(IntPtr plh)
		{
			// Starts as the empty string, which is the result when PL_OK is not 0 and the error
			// number is PL_ERR_OK.
			string errWarn = String.Empty;

			// A PL_OK result of 0 gives ERROR whatever the error number. If PL_OK is nonzero but
			// the error number is not 0, the result is WARNING. For example, PL_OK = 1 with error
			// 25013 returns WARNING_STR.
			if(PL_Calls.PL_OK(plh) == PL_FALSE)
			{
				errWarn = ERROR_STR;
			}
			else if(PL_Calls.PL_ErrorNumber(plh) != PL_ERR_OK && PL_Calls.PL_OK(plh) != PL_FALSE)
			{
				errWarn = WARNING_STR;
			}
			else if(PL_Calls.PL_ErrorNumber(plh) != PL_ERR_OK && PL_Calls.PL_OK(plh) == PL_FALSE)
			{
				errWarn = ERROR_WARN_STR;
			}
			return errWarn;
		}

		/// <summary>
		/// Returns the raw detail pointer; it is not converted to text and not freed here.
		/// </summary>
		public static IntPtr ErrorDetails(System.IntPtr plh)
		{
			return PL_Calls.PL_ErrorDetails(plh);
		}

		public static int ErrorNumberPL(System.IntPtr plh)
		{
			return PL_Calls.PL_ErrorNumber(plh);
		}

		/// <summary>
		/// Reads the library's ANSI text for a code. The pointer is not passed to Free.
		/// PtrToStringAnsi returns null for a zero pointer.
		/// </summary>
		public static string ErrorToText(int copyrightErrorCode)
		{
			return Marshal.PtrToStringAnsi(PL_Calls.PL_ErrorToText(copyrightErrorCode));
		}

		/// <summary>
		/// Both text lookups return raw pointers, which the caller must convert itself.
		/// </summary>
		public static IntPtr ErrorBlameToText(int blame_flags)
		{
			return PL_Calls.PL_ErrorBlameToText(blame_flags);
		}

		public static IntPtr ErrorOriginToText(int origin_value)
		{
			return PL_Calls.PL_ErrorOriginToText(origin_value);
		}

		public static string ErrorAction(int copyrightErrorCode)
		{
			return Marshal.PtrToStringAnsi(PL_Calls.PL_ErrorAction(copyrightErrorCode));
		}

		/// <summary>
		/// Always logs the code's text and action, shows a message box and returns false, whatever
		/// code it gets. PL_ERR_NOT_INITIALIZED selects the ErrorInitPL message, and any other
		/// value selects ErrorOpSysPLNotInit.
		/// </summary>
		public static bool HandleInitResponse(int initResp)
		{
			if(initResp == PL_ERR_NOT_INITIALIZED)
			{
                Console.WriteLine(ErrorToText(initResp));
                Console.WriteLine("Error Action: {0}", ErrorAction(initResp));
                MessageBox.Show(PantoneLIVEStrings.ErrorInitPL); 
            }
			else
			{
                Console.WriteLine(ErrorToText(initResp));
                Console.WriteLine("Error Action: {0}", ErrorAction(initResp));
                MessageBox.Show(PantoneLIVEStrings.ErrorOpSysPLNotInit);
            }
            return false;           
        }

		/// <summary>
		/// Returns true only for PL_ERR_OK (0). Any other code is logged, shown in a message box
		/// prefixed by the localized Error string, and false is returned.
		/// </summary>
		public static bool HandleCreateHandleResponse(int createHandleResp)
		{
			if(createHandleResp == PL_ERR_OK)
			{
				Console.WriteLine("Successful creation of handle: {0}", createHandleResp.ToString());
				return true;
			}
			else
			{
				Console.WriteLine("Create Handle Error: {0}", ErrorToText(createHandleResp));
				Console.WriteLine("Create Handle Error Action: {0}", ErrorAction(createHandleResp));
                 MessageBox.Show(PantoneLIVEStrings.Error + " " + ErrorToText(createHandleResp));
				return false;
			}
		}

		/// <summary>
		/// Maps selected error numbers to localized user messages by querying ErrorNumberPL again
		/// before each comparison. Codes not listed, including PL_ERR_OK, give the empty string.
		/// For example, 25025 (PL_ERR_NET_SEND_RECEIVE) gives ErrorComWithPLSrvr.
		/// </summary>
		public static string pantoneLiveErrorMessage(IntPtr plh)
		{
			string errMessage = string.Empty;

			if (ErrorNumberPL(plh) == PL_ERR_NET_SEND_RECEIVE)
			{
				errMessage = PantoneLIVEStrings.ErrorComWithPLSrvr;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_NETWORK_GENERIC)
			{
				errMessage = PantoneLIVEStrings.ErrorNwOrSrvr;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_INTERNAL)
			{
				errMessage = PantoneLIVEStrings.ErrorUnexpctdIntrnl;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_NETWORK_INIT)
			{
				errMessage = PantoneLIVEStrings.ErrorNwInt;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_PROTOCOL)
			{
                errMessage = PantoneLIVEStrings.ErrorUnexpectedRspnsPlSrvr;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_TIME_INCONSISTENCY)
			{
				errMessage = PantoneLIVEStrings.ErrorTimeInconsistency;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_WS_04_PWD_CHANGE_REQUIRED)
			{
				errMessage = PantoneLIVEStrings.ErrorRequiresPwChange;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_WS_06_USER_LOCKED_OUT)
			{
				errMessage = PantoneLIVEStrings.ErrorUserLockedOut;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_WS_15_ACT_CODE_INVALID)
			{
				errMessage = PantoneLIVEStrings.ErrorActivationFailed;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_WS_16_ACT_ALREADY_USED)
			{
                errMessage = PantoneLIVEStrings.ErrorActFldActCodeUsed;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_WS_17_ACT_INVALID_APPID)
			{
                errMessage = PantoneLIVEStrings.ErrorActFldInvalidCode;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_WS_18_ACT_CODE_MISMATCH)
			{
				errMessage = PantoneLIVEStrings.ErrorActFldActCodeNotMatchApp;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_WS_19_ACT_MISSING_ID)
			{
				errMessage = PantoneLIVEStrings.ErrorActFldMissingMachCode;
			}
			else if (ErrorNumberPL(plh) == PL_ERR_WS_24_INVALID_SEC_TOKEN)
			{
				errMessage = PantoneLIVEStrings.ErrorSecurityTokenInvalid;
			}
            return errMessage;
		}

		/// <summary>
		/// Reads the outcome from the handle after ActivateUser, not from its return value. On
		/// failure it shows the specific message from pantoneLiveErrorMessage, or the generic
		/// ErrorActivationError when that message is empty.
		/// </summary>
		public static bool HandleActivateUserResponse(IntPtr plh)
		{
			if (!OkPL(plh))
			{
				int errnum = ErrorNumberPL(plh);
				Console.WriteLine("Error Activating User: {0}", ErrorToText(errnum));
				Console.WriteLine("Error Activating User Action: {0}", ErrorAction(errnum).ToString());

				string message = pantoneLiveErrorMessage(plh);

				if (!string.IsNullOrEmpty(message))
				{
					MessageBox.Show(message);
				}
				else
				{
                    MessageBox.Show(PantoneLIVEStrings.ErrorActivationError);
				}
				return false;
			}
			else
			{
				Console.Write("Successful activation.");
				return true;
			}
		}

		/// <summary>
		/// Returns true when OkPL succeeds. Otherwise the ERROR, WARNING and combined cases each
		/// log the code's text and action and return false, with no message box. If
		/// PL_ErrorWarningBoth returns the empty string, control falls through and true is
		/// returned.
		/// </summary>
		public static bool HandleGetPaletteInfoError(IntPtr plh)
		{
			if (!OkPL(plh))
			{
				if (PL_ErrorWarningBoth(plh) == ERROR_STR) // means error
				{
					int errnum = Pantone_Live.ErrorNumberPL(plh);
					Console.WriteLine("GetPaletteInfo Error: {0}", Pantone_Live.ErrorToText(errnum));
					Console.WriteLine("GetPaletteInfo Error Action: {0}", Pantone_Live.ErrorAction(errnum).ToString());
					return false;
				}
				else if (PL_ErrorWarningBoth(plh) == WARNING_STR)
				{
					int errnum = Pantone_Live.ErrorNumberPL(plh);
					Console.WriteLine("GetPaletteInfo Warning: {0}", Pantone_Live.ErrorToText(errnum));
					Console.WriteLine("GetPaletteInfo Action: {0}", Pantone_Live.ErrorAction(errnum).ToString());
					return false;
				}
				else if (PL_ErrorWarningBoth(plh) == ERROR_WARN_STR)
				{
					int errnum = Pantone_Live.ErrorNumberPL(plh);
					Console.WriteLine("GetPaletteInfo Errora and Warning: {0}", Pantone_Live.ErrorToText(errnum));
					Console.WriteLine("GetPaletteInfo Error and Warning Action: {0}", Pantone_Live.ErrorAction(errnum).ToString());
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Like HandleGetPaletteInfoError but user-facing. PL_ERR_NO_PALETTE (25015) fails
		/// silently, any other error shows ErrorAccessingPLClrBkData, and a warning shows
		/// ErrorNoCbDataFound. All three paths return false.
		/// </summary>
		public static bool HandleGetPaletteError(IntPtr plh)
		{
			if (!OkPL(plh))
			{
				if (PL_ErrorWarningBoth(plh) == ERROR_STR) // means error
				{
					int errnum = Pantone_Live.ErrorNumberPL(plh);
					Console.WriteLine("GetPaletteError: {0}", Pantone_Live.ErrorToText(errnum));
					Console.WriteLine("GetPalette Error Action: {0}", Pantone_Live.ErrorAction(errnum).ToString());
					if (errnum == PL_ERR_NO_PALETTE)
					{
						return false;
					}
					else
					{
                        MessageBox.Show(PantoneLIVEStrings.ErrorAccessingPLClrBkData);
					}
					return false;
				}
				else if (PL_ErrorWarningBoth(plh) == WARNING_STR)
				{
					int errnum = Pantone_Live.ErrorNumberPL(plh);
					Console.WriteLine("GetPalette Warning: {0}", Pantone_Live.ErrorToText(errnum));
					Console.WriteLine("GetPalette Action: {0}", Pantone_Live.ErrorAction(errnum).ToString());
                    MessageBox.Show(PantoneLIVEStrings.ErrorNoCbDataFound);
					return false;
				}
				else if (PL_ErrorWarningBoth(plh) == ERROR_WARN_STR)
				{
					int errnum = Pantone_Live.ErrorNumberPL(plh);
					Console.WriteLine("GetPalette Error and Warning: {0}", Pantone_Live.ErrorToText(errnum));
					Console.WriteLine("GetPalette Error and Warning Action: {0}", Pantone_Live.ErrorAction(errnum).ToString());
					if (errnum == PL_ERR_NO_PALETTE)
					{
						return false;
					}
					else
					{
						MessageBox.Show("Error acessing PantoneLive color book data.");
					}
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// For the SpectroDens ID the serial number is folded into the username, e.g. "user" with
		/// serial "123" becomes "user##SN#123". No session state is stored on success; only LoginPL
		/// does that.
		/// </summary>
		public static bool ActivateUser(IntPtr plh, string g_username, string g_password, string g_act_code, string appID, string serialNum = "")
		{
            // The comparison uses the lowercase appIDSpectroDens field, not AppIDSpectroDens. Both
            // start with the same value but are separate mutable fields.
            if (appID == appIDSpectroDens)
            {
                g_username += spectroDensSerialNumPrefix + serialNum;
            }

            if (PL_Calls.PL_ActivateUser(plh, g_username, g_password, g_act_code, appID) != PL_FALSE)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Unlike ConnectControlSetServer_PL, this passes reserved_must_be_0 through as given and
		/// counts any nonzero native result as success.
		/// </summary>
		public static bool PL_ConnectionControl_SetServer(IntPtr plh, int select_server, int server_URL, ushort server_port, uint reserved_must_be_0)
		{
			if (PL_Calls.PL_ConnectionControl_SetServer(plh, select_server, server_URL, server_port, reserved_must_be_0) != PL_FALSE)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Set by LoginPL and reset by CloseHandle and ExitPL. Setting it by hand does not log
		/// anything in or out of the library.
		/// </summary>
		public static bool PantoneLiveUserLoggedIn
		{
			get
			{
				return m_plLoggedIn;
			}
			set
			{
				m_plLoggedIn = value;
			}
		}

		public static bool PantoneLiveUserLoggedInSpectroDens
		{
			get
			{
				return m_plLoggedInSpectroDens;
			}
			set
			{
				m_plLoggedInSpectroDens = value;
			}
		}

		/// <summary>
		/// Builds the username the same way as ActivateUser and passes an empty string as the last
		/// native argument. On success it records the credentials in exactly one of the two
		/// sessions.
		/// </summary>
		public static bool LoginPL(IntPtr plh, string g_username, string g_password, string g_act_code, string appID, string serialNum = "")
		{
            if (appID == appIDSpectroDens)
            {
                g_username += spectroDensSerialNumPrefix + serialNum;
            }

            if (PL_Calls.PL_Login(plh, g_username, g_password, g_act_code, appID, String.Empty) != PL_FALSE)
			{
                // This literal equals AppIDChroma's initial value. A matching ID fills the Chroma
                // slot, and any other ID, not only the SpectroDens one, fills the SpectroDens
                // slot.
                if (appID == "YOUR_QA_APP_ID")
                {
                    m_currentUsername = g_username;
                    m_currentPassword = g_password;

                    m_plLoggedIn = true;
                }
                else
                {
                    m_currentUsernameSpectroDens = g_username;
                    m_currentPasswordSpectroDens = g_password;

                    m_plLoggedInSpectroDens = true;
                }
				return true;
			}
			else
			{
				// The failure path changes no session state; the reason stays readable through
				// ErrorNumberPL and pantoneLiveErrorMessage on the same handle.
				ErrorToText(ErrorNumberPL(plh)).ToString();
				Console.WriteLine(ErrorDetails(plh).ToString());

				return false;
			}
		}

		/// <summary>
		/// request_ID takes one of the PL_REQUEST_* values below. GetUTF8EncodedString decodes the
		/// returned buffer and releases it with Free.
		/// </summary>
		public static string ListDetailsPL(System.IntPtr plh, int request_ID, string for_GUID)
		{
			return GetUTF8EncodedString(PL_Calls.PL_ListDetails(plh, request_ID, for_GUID));
		}

		//** Method to get Palette Info
		public static string GetPaletteInfo(System.IntPtr plh, string for_GUID)
		{
			// Sends PL_REQUEST_PaletteInfo (20) through PL_ListDetails with a null GUID, which
			// marshals as a null char pointer.
			return GetUTF8EncodedString(PL_Calls.PL_ListDetails(plh, PL_REQUEST_PaletteInfo, null));
		}

		/// <summary>
		/// Copies a zero-terminated native byte string and decodes it as UTF-8, not ANSI, so
		/// multibyte characters survive. For example, the bytes 0x43 0xC3 0xA9 0x00 give a
		/// two-character string from three bytes. Any exception while reading or decoding is shown
		/// in a message box and "" is returned; Free is then skipped.
		/// </summary>
		public static string GetUTF8EncodedString(IntPtr origString)
		{
			try
			{
				//maintain a temp list to hold unicode characters
				List<byte> tempByteList = new List<byte>();

				//Set the temp pointer to the start of the string
				IntPtr tempPtr = origString;

				//Start the index at zero
				Int32 index = 0;

				//Keep investigating every char until a null char (0x00) is hit!
				while (true)
				{
					//read byte and advance the index
					byte b = System.Runtime.InteropServices.Marshal.ReadByte(tempPtr, index++);

					//is it the null char? if so...
					if (b == 0x00)
					{
						//Found the null character so we are finished here
						break;
					}
					else
					{
						//add to list
						tempByteList.Add(b);
					}
				}

				//Get the bytes from the temp list into a byte array
				byte[] tempBytes = tempByteList.ToArray();

				//Convert the bytes to UTF8 and assign to our string var
				string returnString = System.Text.Encoding.UTF8.GetString(tempBytes);

				// The buffer is freed only after decoding, because the managed string holds its
				// own copy. The native pointer is invalid from here on.
				Free(origString);

				//Return our utf8 string!
				return returnString;
			}
			catch(Exception ex)
			{
				MessageBox.Show("Exeption:\n" + ex.Message + "\nStack Trace:\n" + ex.StackTrace);
				return "";
			}
		}

		/// <summary>
		/// Always asks the library for tints (1); the result is decoded and freed through
		/// GetUTF8EncodedString.
		/// </summary>
		public static string GetPalette(System.IntPtr plh, string palette_GUID, int include_tints)
		{
			return Pantone_Live.GetUTF8EncodedString(PL_Calls.PL_GetPalette(plh, palette_GUID, 1));
		}

		/// <summary>
		/// Always passes 0, asking for the palette without tints.
		/// </summary>
		public static string GetPaletteWithoutTints(System.IntPtr plh, string palette_GUID, int include_tints)
		{
			return Pantone_Live.GetUTF8EncodedString(PL_Calls.PL_GetPalette(plh, palette_GUID, 0));
		}

		/// <summary>
		/// Returns the raw pointer from the access check; the caller must decode it and pass it to
		/// Free.
		/// </summary>
		public static System.IntPtr CheckPaletteAccess(System.IntPtr plh, string for_username, string for_applicationID, string for_activation_code, string brand_owner, string palette_GUID)
		{
			return PL_Calls.PL_PaletteCheckAccess(plh, for_username, for_applicationID, for_activation_code, brand_owner, palette_GUID);
		}

		/// <summary>
		/// The LPStr return marshaling converts the native string directly, so this result does not
		/// go through Free.
		/// </summary>
		public static string GetUserDetails(System.IntPtr plh)
		{
			return PL_Calls.PL_GetUserDetails(plh);
		}

		/// <summary>
		/// Nonzero from the native call counts as success.
		/// </summary>
		public static bool PL_CacheControl_InvalidateCache(System.IntPtr plh, uint flags)
		{
			if (PL_Calls.PL_CacheControl_InvalidateCache(plh, flags) != PL_FALSE)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Decoded as ANSI with PtrToStringAnsi, not UTF-8, and the returned pointer is not passed
		/// to Free.
		/// </summary>
		public static string PL_CacheControl_LoadPalette(System.IntPtr p_handle, int include_tints, uint CB_flags)
		{
			return Marshal.PtrToStringAnsi(PL_Calls.PL_CacheControl_LoadPalette(p_handle, include_tints, CB_flags));
		}

		/// <summary>
		/// Returns the native uint result unchanged.
		/// </summary>
		public static uint PL_CacheControl_SetDefaultFlags(System.IntPtr plh, uint flags)
		{
			return PL_Calls.PL_CacheControl_SetDefaultFlags(plh, flags);
		}

        /// <summary>
        /// Raw native entry points. Without explicit settings DllImport uses the platform default
        /// calling convention, StdCall on 32-bit Windows, and ANSI string marshaling. Parameters
        /// marked LPStr are sent as zero-terminated ANSI copies.
        /// </summary>
        public static class PL_Calls
        {
            [DllImport(DLL_NAME, EntryPoint = "PL_Init")]
            public static extern int PL_Init(int interfaceVersion);

            [DllImport(DLL_NAME, EntryPoint = "PL_Exit")]
            public static extern int PL_Exit();

            //PL_CreateHandle
            [DllImport(DLL_NAME, EntryPoint = "PL_CreateHandle")]
            public static extern int PL_CreateHandle(out System.IntPtr p_handle);

            //PL_CloseHandle
            [DllImport(DLL_NAME, EntryPoint = "PL_CloseHandle")]
            public static extern int PL_CloseHandle(ref System.IntPtr p_handle);

            [DllImport(DLL_NAME, EntryPoint = "PL_ErrorDetails")]
            public static extern IntPtr PL_ErrorDetails(IntPtr p_handle);

            [DllImport(DLL_NAME, EntryPoint = "PL_OK")]
            public static extern int PL_OK(IntPtr p_handle);

            [DllImport(DLL_NAME, EntryPoint = "PL_ErrorNumber")]
            public static extern int PL_ErrorNumber(IntPtr p_handle);

            /// <summary>
            /// The two text lookups state StdCall and ANSI explicitly; they return pointers, which
            /// the wrappers convert.
            /// </summary>
            [DllImport(DLL_NAME, EntryPoint = "PL_ErrorToText", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public extern static IntPtr PL_ErrorToText(int copyrightErrorCode);

            [DllImport(DLL_NAME, EntryPoint = "PL_ErrorBlameToText")]
            public static extern IntPtr PL_ErrorBlameToText(int blame_flags);

            [DllImport(DLL_NAME, EntryPoint = "PL_ErrorOriginToText")]
            public static extern IntPtr PL_ErrorOriginToText(int origin_value);


            [DllImport(DLL_NAME, EntryPoint = "PL_ErrorAction", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public extern static IntPtr PL_ErrorAction(int copyrightErrorCode);


            [DllImport(DLL_NAME, EntryPoint = "PL_WARNING")]
            public static extern int PL_WARNING(IntPtr plh, [MarshalAs(UnmanagedType.LPStr)] string g_username, [MarshalAs(UnmanagedType.LPStr)] string g_password, [MarshalAs(UnmanagedType.LPStr)] string g_act_code, [MarshalAs(UnmanagedType.LPStr)] string appID, [MarshalAs(UnmanagedType.LPStr)] string a);

            /// <summary>
            /// Both SetServer wrappers call this one entry point.
            /// </summary>
            [DllImport(DLL_NAME, EntryPoint = "PL_ConnectionControl_SetServer")]
            public static extern int PL_ConnectionControl_SetServer(IntPtr plh, int select_server, int server_URL, ushort server_port, uint reserved_must_be_0);

            /// <summary>
            /// Returns an int flag; the wrapper treats PL_FALSE as failure.
            /// </summary>
            [DllImport(DLL_NAME, EntryPoint = "PL_ActivateUser")]
            public static extern int PL_ActivateUser(IntPtr plh, [MarshalAs(UnmanagedType.LPStr)] string g_username, [MarshalAs(UnmanagedType.LPStr)] string g_password, [MarshalAs(UnmanagedType.LPStr)] string g_act_code, [MarshalAs(UnmanagedType.LPStr)] string appID);

            /// <summary>
            /// The sixth string argument is what LoginPL fills with String.Empty.
            /// </summary>
            [DllImport(DLL_NAME, EntryPoint = "PL_Login")]
            public static extern int PL_Login(IntPtr plh, [MarshalAs(UnmanagedType.LPStr)] string g_username, [MarshalAs(UnmanagedType.LPStr)] string g_password, [MarshalAs(UnmanagedType.LPStr)] string g_act_code, [MarshalAs(UnmanagedType.LPStr)] string appID, [MarshalAs(UnmanagedType.LPStr)] string a);

            /// <summary>
            /// Returns a char pointer owned by the library until it is passed to PL_free.
            /// </summary>
            [DllImport(DLL_NAME, EntryPoint = "PL_ListDetails")]
            public static extern System.IntPtr PL_ListDetails(System.IntPtr plh, int request_ID, [MarshalAs(UnmanagedType.LPStr)] string for_GUID);

            /// <summary>
            /// Used through Free on the buffers returned by the list and palette calls.
            /// </summary>
            [DllImport(DLL_NAME, EntryPoint = "PL_free")]
            public static extern int PL_free(System.IntPtr plh);

            //PLAPI_C_DECL char *PLAPI_C_PREPEND(PL_PaletteCheckAccess)(pl_handle_t *p_handle, const char *for_username, const char *for_applicationID, const char *for_activation_code, const char *brand_owner, const char *palette_GUID);
            [DllImport(DLL_NAME, EntryPoint = "PL_PaletteCheckAccess")]
            public static extern System.IntPtr PL_PaletteCheckAccess(System.IntPtr plh, [MarshalAs(UnmanagedType.LPStr)] string for_username, [MarshalAs(UnmanagedType.LPStr)] string for_applicationID, [MarshalAs(UnmanagedType.LPStr)] string for_activation_code, [MarshalAs(UnmanagedType.LPStr)] string brand_owner, [MarshalAs(UnmanagedType.LPStr)] string palette_GUID);

            //PLAPI_C_DECL char *PLAPI_C_PREPEND(PL_GetPalette)(pl_handle_t *p_handle, const char *palette_GUID, int include_tints);
            [DllImport(DLL_NAME, EntryPoint = "PL_GetPalette")]
            public static extern System.IntPtr PL_GetPalette(System.IntPtr plh, [MarshalAs(UnmanagedType.LPStr)] string palette_GUID, int include_tints);

            //PLAPI_C_DECL char *PLAPI_C_PREPEND(PL_GetUserDetails)(pl_handle_t *p_handle);
            [DllImport(DLL_NAME, EntryPoint = "PL_GetUserDetails")]
            [return: MarshalAs(UnmanagedType.LPStr)]
            public static extern string PL_GetUserDetails(System.IntPtr plh);

            /// <summary>
            /// The delegate is marshaled to a native function pointer for the duration of this
            /// call.
            /// </summary>
            [DllImport(DLL_NAME, EntryPoint = "PL_SetStatusCallback")]
            public static extern int PL_SetStatusCallback(System.IntPtr p_handle, TraceStatusCallbackDelegate callBack, System.IntPtr p_app_context, uint CB_flags);

            //PLAPI_C_DECL int  PLAPI_C_PREPEND(PL_CacheControl_InvalidateCache)(pl_handle_t *p_handle, uint32_t CB_flags);
            [DllImport(DLL_NAME, EntryPoint = "PL_CacheControl_InvalidateCache")]
            public static extern int PL_CacheControl_InvalidateCache(System.IntPtr p_handle, uint CB_flags);

            //PLAPI_C_DECL char *PLAPI_C_PREPEND(PL_CacheControl_LoadPalette)(pl_handle_t *p_handle, int include_tints, uint32_t CB_flags);
            [DllImport(DLL_NAME, EntryPoint = "PL_CacheControl_LoadPalette")]
            public static extern System.IntPtr PL_CacheControl_LoadPalette(System.IntPtr p_handle, int include_tints, uint CB_flags);

            //PLAPI_C_DECL uint32_t  PLAPI_C_PREPEND(PL_CacheControl_SetDefaultFlags)(pl_handle_t *p_handle, uint32_t CB_flags);
            [DllImport(DLL_NAME, EntryPoint = "PL_CacheControl_SetDefaultFlags")]
            public static extern uint PL_CacheControl_SetDefaultFlags(System.IntPtr p_handle, uint CB_flags);
        }

		/// <summary>
		/// Request IDs for ListDetailsPL's request_ID argument. GetPaletteInfo passes
		/// PL_REQUEST_PaletteInfo (20).
		/// </summary>
		private static int PL_REQUEST_BrandOwner = 0;
		private static int PL_REQUEST_Substrate = 1;
		private static int PL_REQUEST_PrintingCondition = 2;
		private static int PL_REQUEST_Finish = 3;
		private static int PL_REQUEST_Workflow = 4;
		private static int PL_REQUEST_DependentStandardCondition = 5;
		private static int PL_REQUEST_WorkingStandard = 6;
		private static int PL_REQUEST_ColorSpecification = 7;
		private static int PL_REQUEST_UserDetails = 10;
		private static int PL_REQUEST_AvailableApplication = 11;
		private static int PL_REQUEST_PaletteInfo = 20;
		private static int PL_REQUEST_GetPalette = 30;
		private static int PL_REQUEST_GetPaletteWithTints = 31;
		private static int PL_REQUEST_LoadPalette = 40;
		private static int PL_REQUEST_LoadPaletteWithTints = 41;
		private static int PL_REQUEST_ListCachedPalette = 50;
		private static int PL_REQUEST_ListCachedPaletteWithTints = 51;

        /// <summary>
        /// ExitPL compares against AppIDChroma, while ActivateUser and LoginPL compare against
        /// appIDSpectroDens. These public fields are not readonly, so reassigning one of the two
        /// SpectroDens fields leaves the other as it was.
        /// </summary>
        public static string AppIDChroma = "YOUR_QA_APP_ID";
        public static string AppIDSpectroDens = "YOUR_SPD_APP_ID";
        public static string appIDSpectroDens = "YOUR_SPD_APP_ID";
        /// <summary>
        /// Inserted between the username and the serial number for SpectroDens activation and
        /// login.
        /// </summary>
        public static string spectroDensSerialNumPrefix = "##SN#";
	}
}
