/*
 * Keeps a TCP link to a local device service on localhost port 20102, brings a SpectroDens
 * instrument through a connect handshake, and turns its measurement messages into remission arrays
 * and events. Initialize opens the link, subscribes MessageReceived and starts ConnectThread,
 * which every 5 seconds runs connectDensLoop when the shared connectState is None, Dens_Failed or
 * Dens_Connected. connectDensLoop sends one GetProperty request at a time and polls connectState,
 * while DensMessageHandler moves that state forward as replies arrive through the connection's
 * message event. m_stateLocker guards the state, and m_connectMutex keeps Close from tearing the
 * link down during a handshake. Initialize must run first, because ConnectDevice, DisconnectDevice
 * and GetValues do nothing until it succeeds.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Zalterix.ColorLibrary;
using Zalterix.ZalterixDeviceService;

namespace Zalterix.Devices
{
    /// <summary>
    /// Shared signature for every TDService notification; the events carry no data, so listeners
    /// read Ref31, LastError, Device or the SpectroCheck properties from the service after the
    /// event fires.
    /// </summary>
    public delegate void TDEventHandler(object sender, EventArgs e);

    public class TDService
    {
        /// <summary>
        /// Handshake states that connectState moves through. A Getting value is set just before a
        /// request is sent, and the matching Got value is set by DensMessageHandler when the reply
        /// arrives; connectDensLoop waits on each Got value before it sends the next request.
        /// </summary>
        private enum ConnectState
        {
            None,
            Dens_Connecting,
            Dens_Connected,
            Dens_GettingDeltaMode,
            Dens_GotDeltaMode,
            Dens_GettingMeasureMode,
            Dens_GotMeasureMode,
            Dens_GettingDeviceType,
            Dens_GotDeviceType,
            Dens_GettingSerialNumber,
            Dens_GotSerialNumber,
            Dens_GettingWiFiIP,
            Dens_GotWiFiIP,
            Dens_Calibrating,
            Dens_Ready,
            Dens_Failed,
            /// <summary>
            /// Aliases that mark the Dens range, Dens_Connecting (1) through Dens_Failed (15);
            /// MessageReceived routes messages to DensMessageHandler only while the state lies
            /// inside it, and None (0) lies outside it.
            /// </summary>
            Dens_First = Dens_Connecting,
            Dens_Last = Dens_Failed,
            /// <summary>
            /// This member follows Dens_Last, so it is numbered 16 and the Jet values stay outside
            /// the Dens range test.
            /// </summary>
            Jet_Connecting,
            Jet_Connected,
            Jet_GettingSerialNumber,
            Jet_GotSerialNumber,
            Jet_Ready,
            Jet_Failed,
            Jet_First = Jet_Connecting,
            Jet_Last = Jet_Failed
        };

        /// <summary>
        /// Built lazily on first use and then reused; the remission parsers pass it with
        /// NumberStyles.Any, so a value such as "0.8123" parses the same way whatever the machine's
        /// regional settings are.
        /// </summary>
        public static CultureInfo USCultInfo
        {
            get
            {
                if (s_usCultInfo == null)
                {
                    s_usCultInfo = CultureInfo.CreateSpecificCulture("en-US");
                    // The group separator is cleared and the decimal separator is fixed to '.',
                    // which matches GetValues after it rewrites commas as periods.
                    s_usCultInfo.NumberFormat.NumberGroupSeparator = "";
                    s_usCultInfo.NumberFormat.NumberDecimalSeparator = ".";
                }
                return s_usCultInfo;
            }
        }
        private static CultureInfo s_usCultInfo = null;

        /// <summary>
        /// RemissionReceived fires after Ref31 has been replaced by a sample, reference or scan
        /// measurement; NotReady and InvalidMode fire instead when a measurement arrives outside
        /// Dens_Ready or in a mode that isDensInValidMode rejects.
        /// </summary>
        public event TDEventHandler RemissionReceived;
        public event TDEventHandler InvalidMode;
        public event TDEventHandler ConnectionChanged;
        public event TDEventHandler NotReady;
        public event TDEventHandler CalibrationFinished;
        public event TDEventHandler SpectroCheckAttached;
        public event TDEventHandler SpectroCheckError;
        public event TDEventHandler SpectroCheckMeasurement;

        /// <summary>
        /// Device is set to SpectroDensName only when the handshake reaches Dens_Ready; failure,
        /// device removal, a Wi-Fi reset or Close clears it to empty.
        /// </summary>
        public bool IsSpectroDensConnected => (Device == SpectroDensName);
        /// <summary>
        /// This is also the device name that connectDensLoop passes to ConnectDevice.
        /// </summary>
        public static string SpectroDensName = "SpectroDens";

        /// <summary>
        /// ExternalMessageEventHandler receives every message from the connection, whatever the
        /// state. ExternalMeasureSampleMessageEventHandler receives only SAMPLE measurements that
        /// passed the readiness, mode and type checks, and it runs before the values are fetched.
        /// </summary>
        public event TDServiceConnection.MessageEventHandler ExternalMessageEventHandler;
        public event TDServiceConnection.MessageEventHandler ExternalMeasureSampleMessageEventHandler;

        /// <summary>
        /// Holds 31 values per spot; each measurement assigns a new array, so a caller holding an
        /// earlier Ref31 array keeps the old values.
        /// </summary>
        double[] m_ref31 = new double[31];

        TDServiceConnection m_TDServiceConnection;
        Thread m_connectThread;
        /// <summary>
        /// Created in Initialize; ConnectThread holds it around each connectDensLoop call, and
        /// Close takes it before unsubscribing and disconnecting.
        /// </summary>
        Mutex m_connectMutex;
        /// <summary>
        /// The delegate is stored so that Close can remove the same instance from MessageEvent that
        /// Initialize added.
        /// </summary>
        TDServiceConnection.MessageEventHandler m_TDServiceEventHandler = null;

        string m_device = "";
        string m_serialNumber = "";
        string m_error = "";
        /// <summary>
        /// Set to true only when Initialize opens the TCP link; ConnectDevice, DisconnectDevice,
        /// GetValues and Close test it through isInitialized.
        /// </summary>
        bool m_isTDServicesRuning;
        bool m_reportSpotsOnly;
        /// <summary>
        /// ConnectThread checks this once per 5-second cycle, so the thread can run up to one more
        /// sleep after Close sets it.
        /// </summary>
        bool m_closing;
        /// <summary>
        /// Set by a WIFICONNECTED TRUE message and cleared by a CONNECT TRUE reply, a timeout
        /// reply, a disconnect or a PNPADD reset; when true, the handshake adds the WiFiIPAddress
        /// step.
        /// </summary>
        bool m_WiFiConnected;
        string m_densMeasurementMode = "";
        string m_densDeltaMode = "";
        string m_densDeviceType = "";
        /// <summary>
        /// ConnectThread sends a non-empty value as the WiFiIPAddress property on its next active
        /// cycle and then empties it.
        /// </summary>
        string m_pendingWiFiIP = "";
        string m_deviceIP = "";
        bool m_lastCalibrationSuccessful = false;

        /// <summary>
        /// Read and written only through the connectState property, so every access takes
        /// m_stateLocker.
        /// </summary>
        ConnectState m_connectState;
        object m_stateLocker;
        /// <summary>
        /// Holds the address from the WiFiIPAddress handshake step or from a later WIFIIPADDRESS
        /// message; nothing in this class clears it on disconnect.
        /// </summary>
        public string DeviceIp
        {
            get { return m_deviceIP; }
        }

        /// <summary>
        /// Set to true by a CALIBRATIONABSOLUTE reply whose data does not start with ERROR, and set
        /// to false by an error reply or a CALIBRATIONERROR message; it is false before any
        /// calibration.
        /// </summary>
        public bool LastCalibrationSuccessful
        {
            get
            {
                return m_lastCalibrationSuccessful;
            }
        }

        public bool IsWiFiConnected
        {
            get { return m_WiFiConnected; }
        }

        /// <summary>
        /// Returns the same field as DeviceIp.
        /// </summary>
        public string DeviceIP
        {
            get { return m_deviceIP; }
        }

        /// <summary>
        /// Lazily created shared instance; ConnectThread and the version and color book getters
        /// call through this instance rather than through this.
        /// </summary>
        public static TDService GlobalTDService
        {
            get
            {
                if (s_TDService == null)
                {
                    s_TDService = new TDService();
                }
                return s_TDService;
            }
        }
        static TDService s_TDService = null;


        /// <summary>
        /// Set by a failed STARTSAMPLE, by calibration errors and by a busy
        /// StartAbsoluteCalibration; it is cleared only when the handshake reaches Dens_Ready.
        /// </summary>
        public string LastError
        {
            get { return m_error; }
        }

        public TDServiceConnection TDServiceConnection()
        {
            return m_TDServiceConnection;
        }

        /// <summary>
        /// Creates the application and TDService folders under local application data if they are
        /// missing, and returns a log path named with the current local time; the file itself is
        /// not created here.
        /// </summary>
        static string LogFilePath()
        {
            var programPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zalterix USA");
            if (!Directory.Exists(programPath))
            {
                Directory.CreateDirectory(programPath);
            }

            var path = Path.Combine(programPath, "TDService");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            path = Path.Combine(path, "Log_" + DateTime.Now.ToString("yyyyMMdd_hhmmss") + ".txt");

            return path;
        }

        /// <summary>
        /// Creates the connection object without opening it; TimeOutInterval stays at 0 until
        /// Initialize sets it for the open attempt.
        /// </summary>
        public TDService()
        {
            m_TDServiceConnection = new TDServiceConnection();
            m_TDServiceConnection.TimeOutInterval = 0;
            m_stateLocker = new object();
        }

        /// <summary>
        /// Runs one handshake and returns true when it reaches Dens_Ready. It polls every 100 ms
        /// against a 10-second deadline. A typical USB run moves Connected to GettingDeltaMode,
        /// then GotDeltaMode to GettingMeasureMode, then on through DeviceType and SerialNumber,
        /// and finally to Ready; a Wi-Fi run also requests WiFiIPAddress before Ready.
        /// </summary>
        private bool connectDensLoop()
        {
            var rc = false;

            // When a CONNECT or WIFICONNECTED message has already set Dens_Connected, the device
            // is attached and the loop goes straight to the property queries.
            if (connectState != ConnectState.Dens_Connected)
            {
                connectState = ConnectState.Dens_Connecting;
                // The return value is ignored; progress depends on a CONNECT TRUE message that
                // sets Dens_Connected, and if none arrives within the deadline the state becomes
                // Dens_Failed.
                ConnectDevice(SpectroDensName);
            }

            var connectTimeout = DateTimeOffset.Now.AddSeconds(10);
            var bDone = false;
            while (!bDone)
            {
                // The loop sleeps before reading the state, which gives the message handler time
                // to record a reply.
                System.Threading.Thread.Sleep(100);

                switch (connectState)
                {
                    case ConnectState.Dens_Connected:
                        {
                            // The Getting state is set before the request goes out, because the
                            // handler advances only from that state; a reply handled before this
                            // assignment would otherwise be lost and the loop would time out.
                            connectState = ConnectState.Dens_GettingDeltaMode;
                            GetProperty("DeltaMode");
                            // The reply to this locale request is not tracked by the state
                            // machine, so it cannot hold up the handshake.
                            SetProperty("ServiceLocale", "en-US");
                        }
                        break;
                    case ConnectState.Dens_GotDeltaMode:
                        {
                            connectState = ConnectState.Dens_GettingMeasureMode;
                            GetProperty("MeasurementMode");
                        }
                        break;
                    case ConnectState.Dens_GotMeasureMode:
                        {
                            connectState = ConnectState.Dens_GettingDeviceType;
                            GetProperty("DeviceType");
                        }
                        break;
                    case ConnectState.Dens_GotDeviceType:
                        {
                            connectState = ConnectState.Dens_GettingSerialNumber;
                            GetProperty("SerialNumber");
                        }
                        break;
                    case ConnectState.Dens_GotSerialNumber:
                        {
                            // Over Wi-Fi one more request fetches the device's IP address; over
                            // USB the handshake ends here.
                            if (m_WiFiConnected)
                            {
                                connectState = ConnectState.Dens_GettingWiFiIP;
                                GetProperty("WiFiIPAddress");
                            }
                            else
                            {
                                // Reaching Ready clears LastError and records the device name
                                // before listeners are told, so a ConnectionChanged handler
                                // already sees IsSpectroDensConnected as true.
                                connectState = ConnectState.Dens_Ready;
                                m_error = "";
                                rc = true;
                                bDone = true;
                                m_device = SpectroDensName;
                                ConnectionChanged?.Invoke(this, new EventArgs());
                            }
                        }
                        break;
                    case ConnectState.Dens_GotWiFiIP:
                        {
                            connectState = ConnectState.Dens_Ready;
                            m_error = "";
                            rc = true;
                            bDone = true;
                            m_device = SpectroDensName;
                            ConnectionChanged?.Invoke(this, new System.EventArgs());
                        }
                        break;
                    // Failure clears the device name and ends the loop with false; a failure set
                    // by the message handler is caught here just as a timeout is.
                    case ConnectState.Dens_Failed:
                        {
                            bDone = true;
                            m_device = "";
                            ConnectionChanged?.Invoke(this, new System.EventArgs());
                        }
                        break;
                }
                // timeout
                if (DateTimeOffset.Now.CompareTo(connectTimeout) > 0)
                {
                    // After 10 seconds any unfinished state becomes Dens_Failed, even one the
                    // handler has just set, and the next pass takes the Failed branch and raises
                    // ConnectionChanged.
                    connectState = ConnectState.Dens_Failed;
                }
            }
            return rc;
        }

        /// <summary>
        /// Each get and each set takes the lock separately, so code that tests the state and then
        /// sets it uses two separate lock acquisitions.
        /// </summary>
        private ConnectState connectState
        {
            get
            {
                var val = ConnectState.None;
                lock (m_stateLocker)
                {
                    val = m_connectState;
                }
                return val;
            }
            set
            {
                lock (m_stateLocker)
                {
                    m_connectState = value;
                }
            }
        }

        /// <summary>
        /// Dispatches first on the upper-cased message type (CONNECT, GETPROPERTY or SENDMESSAGE)
        /// and then on the message name; other types are ignored. Handshake replies move
        /// connectState forward, and SENDMESSAGE messages report device events, measurements,
        /// calibration results and property changes.
        /// </summary>
        void DensMessageHandler(object sender, TDServiceConnection.ZalterixMessageEventArgs ea)
        {
            var messageType = ea.Message.MessageType.ToUpperInvariant();
            switch (messageType)
            {
                case "CONNECT":
                    {
                        var messageName = ea.Message.MessageName.ToUpperInvariant();
                        var data = ea.Message.Data.ToUpperInvariant();
                        // Only a CONNECT TRUE reply marks the device as attached over USB; any
                        // other CONNECT reply leaves the state as it is, so connectDensLoop
                        // eventually times out.
                        if (messageName == "CONNECT" && data == "TRUE")
                        {
                            connectState = ConnectState.Dens_Connected;
                            m_WiFiConnected = false;
                            break;
                        }

                        break;
                    }
                case "GETPROPERTY":
                    {
                        // A property reply whose data contains both ERROR and TIMEOUT, in any
                        // case, aborts the handshake at once instead of waiting out the 10-second
                        // deadline.
                        if (ea.Message.Data.ToUpper().Contains("ERROR") &&
                            ea.Message.Data.ToUpper().Contains("TIMEOUT"))
                        {
                            connectState = ConnectState.Dens_Failed;
                            m_WiFiConnected = false;
                            m_device = string.Empty;
                            ConnectionChanged?.Invoke(this, EventArgs.Empty);
                            break;
                        }

                        switch (ea.Message.MessageName.ToUpperInvariant())
                        {
                            case "DELTAMODE":
                                {
                                    // An error reply keeps the previous cached value but still
                                    // advances the state, so the handshake goes on with stale data
                                    // instead of stalling.
                                    if (!ea.Message.Data.ToUpper().Contains("ERROR"))
                                        m_densDeltaMode = ea.Message.Data;
                                    if (connectState == ConnectState.Dens_GettingDeltaMode)
                                    {
                                        connectState = ConnectState.Dens_GotDeltaMode;
                                    }
                                }
                                break;
                            case "MEASUREMENTMODE":
                                {
                                    if (!ea.Message.Data.ToUpper().Contains("ERROR"))
                                        m_densMeasurementMode = ea.Message.Data;
                                    if (connectState == ConnectState.Dens_GettingMeasureMode)
                                    {
                                        connectState = ConnectState.Dens_GotMeasureMode;
                                    }
                                }
                                break;
                            case "DEVICETYPE":
                                {
                                    if (!ea.Message.Data.ToUpper().Contains("ERROR"))
                                        m_densDeviceType = ea.Message.Data;
                                    if (connectState == ConnectState.Dens_GettingDeviceType)
                                    {
                                        connectState = ConnectState.Dens_GotDeviceType;
                                    }
                                }
                                break;
                            case "SERIALNUMBER":
                                {
                                    // SerialNumber and WiFiIPAddress replies are taken only while
                                    // the handshake waits for them; the three replies above are
                                    // cached whatever the state is.
                                    if (connectState == ConnectState.Dens_GettingSerialNumber)
                                    {
                                        if (!ea.Message.Data.ToUpper().Contains("ERROR"))
                                            m_serialNumber = ea.Message.Data;
                                        connectState = ConnectState.Dens_GotSerialNumber;
                                    }
                                }
                                break;
                            case "WIFIIPADDRESS":
                                {
                                    if (connectState == ConnectState.Dens_GettingWiFiIP)
                                    {
                                        if (!ea.Message.Data.ToUpper().Contains("ERROR"))
                                            m_deviceIP = ea.Message.Data;
                                        connectState = ConnectState.Dens_GotWiFiIP;
                                    }
                                }
                                break;
                        }
                        break;
                    }
                case "SENDMESSAGE":
                    {
                        var messageName = ea.Message.MessageName.ToUpperInvariant();
                        switch (messageName)
                        {
                            case "WIFICONNECTED":
                                {
                                    // Wi-Fi attachment sets Dens_Connected, so the running loop or
                                    // ConnectThread's next cycle starts the property queries,
                                    // including the Wi-Fi IP step.
                                    if (ea.Message.Data.ToUpperInvariant() == "TRUE")
                                    {
                                        connectState = ConnectState.Dens_Connected;
                                        m_WiFiConnected = true;
                                    }
                                }
                                break;
                            // The label matches the upper-cased message name exactly, including
                            // the trailing colon. When PauseConnectThread is set,
                            // ConnectionChanged is raised here because no reconnect cycle will
                            // run; otherwise the event comes from the next connectDensLoop that
                            // ConnectThread starts from Dens_Failed.
                            case "DISCONNECT REASON:":
                                {
                                    connectState = ConnectState.Dens_Failed;
                                    m_WiFiConnected = false;
                                    m_device = "";
                                    if (PauseConnectThread)
                                    {
                                        ConnectionChanged?.Invoke(this, new EventArgs());
                                        return;
                                    }
                                }
                                break;
                            case "PNPREMOVE":
                                {
                                    // Unplugging fails the connection and notifies listeners
                                    // whether or not the connect thread is paused.
                                    connectState = ConnectState.Dens_Failed;
                                    m_device = "";
                                    ConnectionChanged?.Invoke(this, new EventArgs());
                                }
                                break;
                            case "PNPADD":
                                {
                                    // A USB plug-in while the device is on Wi-Fi resets the state
                                    // to None, so ConnectThread reconnects from the start; because
                                    // None is outside the Dens range, DensMessageHandler sees no
                                    // messages until connectDensLoop sets Dens_Connecting.
                                    if (m_WiFiConnected)
                                    {
                                        connectState = ConnectState.None;
                                        m_device = "";
                                        m_WiFiConnected = false;
                                        ConnectionChanged?.Invoke(this, new EventArgs());
                                        return;
                                    }
                                }
                                break;
                            case "STARTSAMPLE":
                                {
                                    // A sample start that reports an error fails the connection
                                    // and keeps the text in LastError; ConnectThread then
                                    // reconnects on its next cycle.
                                    if (ea.Message.Data.ToUpper().StartsWith("ERROR"))
                                    {
                                        connectState = ConnectState.Dens_Failed;
                                        m_error = ea.Message.Data;
                                        return;
                                    }
                                }
                                break;
                            case "CALIBRATIONABSOLUTE":
                                {
                                    // Success is assumed first and withdrawn if the data starts
                                    // with ERROR; in both cases the state returns to Dens_Ready,
                                    // which ends the Dens_Calibrating period begun by
                                    // StartAbsoluteCalibration.
                                    m_lastCalibrationSuccessful = true;
                                    connectState = ConnectState.Dens_Ready;
                                    if (ea.Message.Data.ToUpper().StartsWith("ERROR"))
                                    {
                                        m_error = ea.Message.Data;
                                        m_lastCalibrationSuccessful = false;
                                    }

                                    CalibrationFinished?.Invoke(this, new System.EventArgs());
                                }
                                break;

                            case "CALIBRATIONERROR":
                                {
                                    m_lastCalibrationSuccessful = false;
                                    connectState = ConnectState.Dens_Ready;
                                    m_error = ea.Message.Data;
                                    CalibrationFinished?.Invoke(this, new System.EventArgs());
                                }
                                break;

                            case "MEASUREMENT":
                                {
                                    // The data names the kind of measurement. Each kind needs
                                    // Dens_Ready, an accepted delta and measurement mode, and a
                                    // device type of ADVANCED or PREMIUM; a rejected device type
                                    // is dropped without any event.
                                    var message = ea.Message.Data.ToUpperInvariant();

                                    switch (message)
                                    {
                                        case "SAMPLE":
                                            {
                                                if (connectState != ConnectState.Dens_Ready)
                                                {
                                                    NotReady?.Invoke(this, new EventArgs());
                                                    break;
                                                }
                                                if (isDensInValidMode())
                                                {
                                                    if (isDensValidType())
                                                    {
                                                        ExternalMeasureSampleMessageEventHandler?.Invoke(sender, ea);
                                                        // The external handler is called first; the sample
                                                        // is fetched only when the message type does not
                                                        // contain "Error", and that test is case-sensitive.
                                                        if (ea == null || !ea.Message.MessageType.Contains("Error"))
                                                            handleDensMeasurementSample();
                                                    }
                                                }
                                                else
                                                {
                                                    InvalidMode?.Invoke(this, new EventArgs());
                                                }
                                            }
                                            break;
                                        case "REFERENCE":
                                            {
                                                if (connectState != ConnectState.Dens_Ready)
                                                {
                                                    NotReady?.Invoke(this, new EventArgs());
                                                    break;
                                                }
                                                if (isDensInValidMode())
                                                {
                                                    if (isDensValidType())
                                                    {
                                                        handleDensMeasurementReference();
                                                    }
                                                }
                                                else
                                                {
                                                    InvalidMode?.Invoke(this, new EventArgs());
                                                }
                                            }
                                            break;
                                        case "SCANSAMPLE":
                                            {
                                                if (connectState != ConnectState.Dens_Ready)
                                                {
                                                    NotReady?.Invoke(this, new EventArgs());
                                                    break;
                                                }
                                                if (isDensInValidMode())
                                                {
                                                    if (isDensValidType())
                                                    {
                                                        handleDensMeasurementScanSample();
                                                    }
                                                }
                                                else
                                                {
                                                    InvalidMode?.Invoke(this, new EventArgs());
                                                }
                                            }
                                            break;
                                    }
                                }
                                break;
                            case "CONNECTIONSTATE":
                                {
                                    var connected = ea.Message.Data.ToUpper() == "FALSE";
                                    break;
                                }
                            // These SENDMESSAGE updates refresh the cached properties outside the
                            // handshake; data containing ERROR in any case leaves the cache
                            // unchanged.
                            case "MEASUREMENTMODE":
                                {
                                    if (ea.Message.Data.ToUpper().Contains("ERROR"))
                                        break;
                                    m_densMeasurementMode = ea.Message.Data;
                                }
                                break;
                            case "DELTAMODE":
                                {
                                    if (ea.Message.Data.ToUpper().Contains("ERROR"))
                                        break;
                                    m_densDeltaMode = ea.Message.Data;
                                }
                                break;
                            case "DEVICETYPE":
                                {
                                    if (ea.Message.Data.ToUpper().Contains("ERROR"))
                                        break;
                                    m_densDeviceType = ea.Message.Data;
                                }
                                break;
                            case "SERIALNUMBER":
                                {
                                    if (ea.Message.Data.ToUpper().Contains("ERROR"))
                                        break;
                                    m_serialNumber = ea.Message.Data;
                                }
                                break;
                            case "WIFIIPADDRESS":
                                {
                                    if (ea.Message.Data.ToUpper().Contains("ERROR"))
                                        break;
                                    m_deviceIP = ea.Message.Data;
                                }
                                break;

                            // Spectrocheck
                            case "SPECTROCHECKATTACHED":
                                {
                                    // The attached flag is true only for the data TRUE, in any
                                    // case; error data leaves the flag and the event alone.
                                    if (ea.Message.Data.ToUpper().Contains("ERROR"))
                                        break;
                                    SpectroCheckIsAttached = ea.Message.Data.ToUpper() == "TRUE";
                                    SpectroCheckAttached?.Invoke(this, new System.EventArgs());
                                }
                                break;
                            case "SPECTROCHECKERROR":
                                {
                                    // Error data is stored and reported as received, with no ERROR
                                    // filter.
                                    SpectroCheckErrorData = ea.Message.Data;
                                    SpectroCheckError?.Invoke(this, new System.EventArgs());
                                }
                                break;
                            case "SPECTROCHECKMEASUREMENT":
                                {
                                    // Measurement data containing ERROR is dropped without an
                                    // event.
                                    if (!ea.Message.Data.ToUpper().Contains("ERROR"))
                                    {
                                        SpectroCheckMeasuredData = ea.Message.Data;
                                        SpectroCheckMeasurement?.Invoke(this, new System.EventArgs());
                                    }
                                }
                                break;

                        }
                        break;
                    }
            }


        }

        /// <summary>
        /// The handler writes these properties before raising the matching SpectroCheck event, so
        /// listeners can read them inside their handlers.
        /// </summary>
        public bool SpectroCheckIsAttached { get; set; }
        public string SpectroCheckErrorData { get; set; }
        public string SpectroCheckMeasuredData { get; set; }
        /// <summary>
        /// When true, ConnectThread still wakes every 5 seconds but skips its connection work, and
        /// a disconnect message raises ConnectionChanged directly.
        /// </summary>
        public bool PauseConnectThread { get; set; }

        /// <summary>
        /// Runs on the background thread started by Initialize, with the Wi-Fi address as its start
        /// argument. Any exception ends the thread after its message is written to the console, and
        /// no reconnects happen after that.
        /// </summary>
        private void ConnectThread(object wifiIpAddress)
        {
            try
            {
                //if the first WiFiIpAddress is valid, store it
                if (IsIPValid((string)wifiIpAddress))
                {
                    SetProperty("WiFiIPAddress", (string)wifiIpAddress);
                }

                while (!m_closing)
                {
                    //try again to store the WiFiIpAdress
                    if (!PauseConnectThread)
                    {
                        if (!String.IsNullOrEmpty(m_pendingWiFiIP))
                        {
                            SetProperty("WiFiIPAddress", m_pendingWiFiIP);
                            m_pendingWiFiIP = String.Empty;
                        }
                        // If the link has dropped while the state still says Connected, the state
                        // is reset to None, so the next branch runs a full connectDensLoop that
                        // calls ConnectDevice again.
                        if (!GlobalTDService.TDServiceConnection().Connected && connectState == ConnectState.Dens_Connected)
                        {
                            connectState = ConnectState.None;
                        }

                        // Ready needs no work. Connected runs the handshake only when a Wi-Fi or
                        // USB link exists, and None or Failed starts a full attempt; states in the
                        // middle of a handshake and Dens_Calibrating are left alone.
                        switch (connectState)
                        {
                            case ConnectState.Dens_Ready:
                                break;
                            case ConnectState.Dens_Connected:
                                {
                                    if (!m_WiFiConnected && !m_TDServiceConnection.USBConnected)
                                        break;
                                    // The mutex is held for the whole handshake, up to its
                                    // 10-second deadline, so Close waits before it unsubscribes
                                    // and disconnects.
                                    m_connectMutex.WaitOne();
                                    connectDensLoop();
                                    m_connectMutex.ReleaseMutex();
                                }
                                break;
                            case ConnectState.None:
                            case ConnectState.Dens_Failed:
                                m_connectMutex.WaitOne();
                                connectDensLoop();
                                m_connectMutex.ReleaseMutex();
                                break;
                        }
                    }
                    // Each cycle ends with a 5-second sleep, so a failed connection is retried
                    // about every 15 seconds at most, a 10-second handshake plus this sleep.
                    Thread.Sleep(5000);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public bool isInitialized()
        {
            return m_isTDServicesRuning;
        }

        public bool ReportSpotsOnly
        {
            get { return m_reportSpotsOnly; }
            set
            {
                m_reportSpotsOnly = value;
            }
        }

        public double[] Ref31
        {
            get
            {
                return m_ref31;
            }
            set
            {
                m_ref31 = value;
            }
        }

        public string Device
        {
            get { return m_device; }
        }

        public string DeviceType
        {
            get
            {
                return m_densDeviceType;
            }
        }

        public string DeltaMode
        {
            get { return m_densDeltaMode; }
        }

        public string MeasurementMode
        {
            get { return m_densMeasurementMode; }
        }

        public string SerialNumber
        {
            get { return m_serialNumber; }
        }

        /// <summary>
        /// Calls Close first, so a repeated Initialize replaces the existing link, handler, mutex
        /// and thread. It returns false with the timeout reset to 0 when the link cannot be opened
        /// within 15 seconds, and it returns true before any device is attached, since the connect
        /// thread does the rest.
        /// </summary>
        public bool Initialize(string name, string wifiIpAddress)
        {
            Close(); // make sure closed   

            m_closing = false;
            m_TDServiceConnection.TimeOutInterval = 15000;
            if (!m_TDServiceConnection.OpenTCPIPConnection("localhost", 20102))
            {
                m_TDServiceConnection.TimeOutInterval = 0;
                m_isTDServicesRuning = false;
                return false;
            }
            m_isTDServicesRuning = true;

            // The handler is attached only after Init, and the thread starts last, so the thread's
            // first requests go through a link that is already set up.
            m_TDServiceConnection.Init(name);

            // add message handler
            m_TDServiceEventHandler = MessageReceived;
            m_TDServiceConnection.MessageEvent += m_TDServiceEventHandler;

            m_connectMutex = new Mutex();
            m_connectThread = new Thread(ConnectThread);
            m_connectThread.IsBackground = true;
            m_connectThread.Name = "ConnectThread";
            m_connectThread.Start(wifiIpAddress);

            return true;
        }

        /// <summary>
        /// Teardown order: mark closing, wait up to 10 seconds for a running handshake,
        /// unsubscribe, disconnect the device, close the TCP link, then join the thread. Exceptions
        /// during teardown are ignored so that the state and device reset still run.
        /// </summary>
        public void Close()
        {
            if (isInitialized())
            {
                m_closing = true;
                try
                {
                    TimeSpan t = new TimeSpan(0, 0, 10);
                    m_connectMutex.WaitOne(t);
                    m_TDServiceConnection.MessageEvent -= m_TDServiceEventHandler;
                    DisconnectDevice();
                    m_TDServiceConnection.CloseTCPIPConnection();
                    m_TDServiceConnection.TimeOutInterval = 1;
                    m_connectMutex.ReleaseMutex();
                }
                catch (Exception)
                {
                }
                // A Close started from the connect thread itself skips the join, because a thread
                // waiting for itself would never return.
                if (m_connectThread != null && m_connectThread != Thread.CurrentThread)
                {
                    m_connectThread.Join();
                }
                connectState = ConnectState.None;
                m_device = "";
            }
        }

        /// <summary>
        /// Returns true only when the service answers "true" to the connect request, in any case;
        /// it returns false before Initialize.
        /// </summary>
        public bool ConnectDevice(string name)
        {
            if (!isInitialized())
            {
                return false;
            }

            if (m_TDServiceConnection.Connect(name).ToLower() != "true")
            {
                return false;
            }

            return true;
        }

        public void DisconnectDevice()
        {
            if (!isInitialized())
            {
                return;
            }

            m_TDServiceConnection.Disconnect();
        }

        /// <summary>
        /// Needs at least 31 tab- or line-separated fields and parses only the first 31; a field
        /// that fails to parse is left as 0 by TryParse, and the event fires anyway.
        /// </summary>
        private void handleDensMeasurementSample()
        {
            string[] ref31 = GetValues("SampleRemission");
            if (ref31 == null || ref31.Length < 31)
            {
                return;
            }
            m_ref31 = new double[31];

            for (int i = 0; i < 31; i++)
            {
                Double.TryParse(ref31[i], System.Globalization.NumberStyles.Any, USCultInfo, out m_ref31[i]);
            }

            if (RemissionReceived != null)
            {
                RemissionReceived(this, new System.EventArgs());
            }
        }

        //
        // Data comes as a batch of 31 points * number of spots.  Keep it that way.
        //
        private void handleDensMeasurementScanSample()
        {
            // Spot count is the field count divided by 31 with the remainder dropped; for example,
            // 95 fields give 3 spots and 93 values, and the last 2 fields are ignored.
            string[] ref31 = GetValues("ScanSampleRemission");
            if (ref31 == null || ref31.Length < 31)
            {
                return;
            }
            int nMeasures = ref31.Length / 31;
            m_ref31 = new double[nMeasures * 31];

            for (int nMeas = 0; nMeas < nMeasures; nMeas++)
            {
                for (int i = 0; i < 31; i++)
                {
                    Double.TryParse(ref31[nMeas * 31 + i], System.Globalization.NumberStyles.Any, USCultInfo, out m_ref31[nMeas * 31 + i]);
                }
            }

            if (RemissionReceived != null)
            {
                RemissionReceived(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Returns the service's reply text; the Set* wrappers below treat any reply containing
        /// ERROR, in any case, as failure.
        /// </summary>
        public string SetProperty(string name, string value)
        {
            return m_TDServiceConnection.SetProperty(name, value);
        }

        public string GetProperty(string name)
        {
            return m_TDServiceConnection.GetProperty(name);
        }

        public void SendMessage(string name, string data)
        {
            m_TDServiceConnection.SendMessage("SendMessage", name, data);
        }

        /// <summary>
        /// Writes rows of 32 comma-separated fields to ezScanData.csv on the desktop, replacing the
        /// file; for example, 64 fields give 2 rows, and a partial final group is not written.
        /// </summary>
        void writeScanDataToFile(string[] ref31)
        {
            StreamWriter writer = new StreamWriter(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "ezScanData.csv"));
            int nMeasures = ref31.Length / 32;
            for (int nMeas = 0; nMeas < nMeasures; nMeas++)
            {
                string oString = "";
                for (int i = 0; i < 32; i++)
                {
                    oString += ref31[nMeas * 32 + i];
                    if (i < 31)
                    {
                        oString += ",";
                    }
                }
                writer.WriteLine(oString);
            }
            writer.Close();
        }

        private void handleDensMeasurementReference()
        {
            string[] ref31 = GetValues("ReferenceRemission");
            if (ref31 == null || ref31.Length < 31)
            {
                return;
            }
            m_ref31 = new double[31];

            for (int i = 0; i < 31; i++)
            {
                Double.TryParse(ref31[i], System.Globalization.NumberStyles.Any, USCultInfo, out m_ref31[i]);
            }

            if (RemissionReceived != null)
            {
                RemissionReceived(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Returns null when the service is not running or gives no reply. Otherwise commas become
        /// periods and the text is split on tabs and CRLF with empty entries kept; for example,
        /// "0,81\t0,83" becomes "0.81" and "0.83".
        /// </summary>
        private string[] GetValues(string type)
        {
            if (!isInitialized())
            {
                return null;
            }

            string val = m_TDServiceConnection.GetValues(type);
            if (val == null)
            {
                return null;
            }

            val = val.Replace(',', '.');
            string[] separators = { "\t", "\r\n" };
            return val.Split(separators, StringSplitOptions.None);
        }

        /// <summary>
        /// Accepts a measurement only when DeltaMode is exactly "0" and the measurement mode, in
        /// any case, is one of the listed density or colorimetric modes; for example, DeltaMode "1"
        /// fails and the caller raises InvalidMode.
        /// </summary>
        private bool isDensInValidMode()
        {
            if (m_densDeltaMode == "0")
            {
                switch (m_densMeasurementMode.ToUpperInvariant())
                {
                    case "AUTODENSITY":
                    case "DENSITIESCMYK":
                    case "PRINTINGCURVE":
                    case "BARGRAPH1":
                    case "REMISSION":
                    case "LAB":
                    case "LUV":
                    case "XYZ":
                    case "XYY":
                    case "LABCOLORCIRCLE":
                    case "LCHAB":
                    case "LCHUV":
                    case "DINLAB99":
                    case "SCAN":
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only ADVANCED and PREMIUM device types pass; BASIC, an empty cache and any unknown type
        /// are rejected.
        /// </summary>
        private bool isDensValidType()
        {
            switch (m_densDeviceType.ToUpperInvariant())
            {
                case "SPECTRODENS_BASIC":
                    return false;
                case "SPECTRODENS_ADVANCED":
                case "SPECTRODENS_PREMIUM":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Messages reach DensMessageHandler only while the state lies between Dens_First and
        /// Dens_Last; every message, routed or not, is then passed to ExternalMessageEventHandler.
        /// </summary>
        private void MessageReceived(object sender, TDServiceConnection.ZalterixMessageEventArgs ea)
        {
            if ((ConnectState.Dens_First <= connectState && connectState <= ConnectState.Dens_Last))
            {
                DensMessageHandler(sender, ea);
            }
            ExternalMessageEventHandler?.Invoke(sender, ea);
        }

        /// <summary>
        /// The reply text is parsed by member name, case-sensitively; the same pattern serves the
        /// illuminant, observer and polarization filter getters below.
        /// </summary>
        public MeasurementConditionType GetMeasurementCondition()
        {
            var val = MeasurementConditionType.Undefined;
            Enum.TryParse<MeasurementConditionType>(GetProperty("MeasurementCondition"), out val);
            return val;
        }

        public IlluminantType GetIlluminant()
        {
            var val = IlluminantType.Unknown;
            Enum.TryParse<IlluminantType>(GetProperty("Illuminant"), out val);
            return val;
        }

        public ObserverType GetObserver()
        {
            var val = ObserverType.Unknown;
            Enum.TryParse<ObserverType>(GetProperty("Observer"), out val);
            return val;
        }

        public PolarizationFilterType GetPolarizationFilter()
        {
            var val = PolarizationFilterType.None;
            Enum.TryParse<PolarizationFilterType>(GetProperty("PolarizationFilter"), out val);
            return val;
        }

        public string GetMeasurementMode()
        {
            return GetProperty("MeasurementMode");
        }

        /// <summary>
        /// True only for the exact reply "1", so an error reply counts as not being in delta mode.
        /// </summary>
        public bool GetDeltaMode()
        {
            return GetProperty("DeltaMode") == "1";
        }

        /// <summary>
        /// Goes through GlobalTDService and returns 0 when the reply is not an integer.
        /// </summary>
        public int GetHardwareVersion()
        {
            var val = 0;
            int.TryParse(GlobalTDService.GetProperty("HardwareVersion"), out val);
            return val;
        }

        public float GetFirmwareVersion()
        {
            var val = 0.0f;
            float.TryParse(GlobalTDService.GetProperty("FirmwareVersion"), out val);
            return val;
        }

        /// <summary>
        /// Splits the reply on ';'. An entry equal to the fixed timeout error text causes a
        /// 4.5-second wait and a fresh query, and the list returns null whenever the SpectroDens is
        /// not connected; since Split always yields at least one element, that check runs on every
        /// call.
        /// </summary>
        public string[] GetColorBookNamesArray()
        {
            var names = GlobalTDService.GetProperty("LibStorageColorBookNames").Split(';');
            foreach (var name in names)
            {
                if (name == "Error: 0x00001101\r\nDescription: Time out. Device is not responding.")
                {
                    Console.WriteLine("Sleeping because of time out error...");
                    Thread.Sleep(4500);
                    names = GlobalTDService.GetProperty("LibStorageColorBookNames").Split(';');
                }

                if (!GlobalTDService.IsSpectroDensConnected)
                    return null; // dont display any colorbooks or C4C
            }
            return names;
        }

        /// <summary>
        /// Splits the reply on ';' without the timeout retry or connection check that the color
        /// book list above has.
        /// </summary>
        public string[] GetPantoneLiveCBNamesArray()
        {
            return GlobalTDService.GetProperty("LibStorageColorBookNamesPantone").Split(';');
        }

        /// <summary>
        /// Sends the enum member name; this returns false when the reply contains ERROR in any
        /// case, and the other enum setters below follow the same rule.
        /// </summary>
        public bool SetMeasurementCondition(MeasurementConditionType mc)
        {
            return !(SetProperty("MeasurementCondition", mc.ToString()).ToUpper().Contains("ERROR"));
        }

        public bool SetIlluminant(IlluminantType illum)
        {
            return !(SetProperty("Illuminant", illum.ToString()).ToUpper().Contains("ERROR"));
        }

        public bool SetObserver(ObserverType obs)
        {
            return !(SetProperty("Observer", obs.ToString()).ToUpper().Contains("ERROR"));
        }

        public bool SetPolarizationFilter(PolarizationFilterType pf)
        {
            return !(SetProperty("PolarizationFilter", pf.ToString()).ToUpper().Contains("ERROR"));
        }

        public bool SetMeasurementMode(string mode)
        {
            if (SetProperty("MeasurementMode", mode).ToUpper().Contains("ERROR"))
            {
                return false;
            }
            // Re-reading the mode brings a GETPROPERTY reply through DensMessageHandler, which
            // refreshes the cached mode that isDensInValidMode checks.
            GetProperty("MeasurementMode");
            return true;
        }

        public bool SetDeltaMode(bool isDelta)
        {
            // "0" is the value that isDensInValidMode requires, so setting delta mode makes later
            // measurements raise InvalidMode.
            var val = isDelta ? "1" : "0";
            return !(SetProperty("DeltaMode", val).ToUpper().Contains("ERROR"));
        }

        /// <summary>
        /// Accepts the ten colorimetric modes, which are the valid measurement modes minus the four
        /// density modes AUTODENSITY, DENSITIESCMYK, PRINTINGCURVE and BARGRAPH1.
        /// </summary>
        public bool IsColorimetricMode(string mode)
        {
            switch (mode.ToUpperInvariant())
            {
                case "LAB":
                case "LUV":
                case "XYZ":
                case "XYY":
                case "LABCOLORCIRCLE":
                case "REMISSION":
                case "LCHAB":
                case "LCHUV":
                case "DINLAB99":
                case "SCAN":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Uses IPAddress.TryParse, so both IPv4 and IPv6 text count as valid.
        /// </summary>
        public static bool IsIPValid(string ip)
        {
            return IPAddress.TryParse(ip, out IPAddress verifiedIp);
        }

        public bool StartAbsoluteCalibration()
        {

            // Calibration starts only from Dens_Ready. Otherwise LastError is set to the current
            // state and false is returned. The state stays Dens_Calibrating until a
            // CALIBRATIONABSOLUTE or CALIBRATIONERROR message arrives, or returns to Dens_Ready
            // when the start message cannot be sent.
            if (connectState != ConnectState.Dens_Ready)
            {
                m_error = "Device is busy (state: " + connectState.ToString() + ")";
                return false;
            }
            try
            {

                // The white reference is set while the state is still Ready, so an exception here
                // leaves the state unchanged. Dens_Calibrating is set before the start message is
                // sent, so a quick reply that sets Dens_Ready is not overwritten afterwards, and
                // measurements during calibration raise NotReady.
                SetProperty("WhiteReference", "ABSOLUTE");
                connectState = ConnectState.Dens_Calibrating;
                SendMessage("StartCalibration", "");
                return true;
            }
            catch (Exception)
            {
                // The state is restored only if it is still Dens_Calibrating, so a reply that has
                // already moved it on is kept.
                if (connectState == ConnectState.Dens_Calibrating)
                    connectState = ConnectState.Dens_Ready;
            }
            return false;
        }
    }
}
