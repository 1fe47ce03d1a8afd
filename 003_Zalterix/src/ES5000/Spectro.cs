using System;
using System.Net.Sockets;
using System.Timers;
using System.Threading;

using Timer = System.Windows.Forms.Timer;
using System.IO;
using System.Collections;

using Zalterix.Log;

namespace Zalterix.ES5000
{
    // the Spectro class -- holds the current state of the spectrophotometer
    // sends calibration, measurement and xpositioning commands
    // and receives responses and asynchronous measurement data.
    public class Spectro : TCPDevice
    {
        // MessageReceived event -- raised whenever a message is received from the instrument
        public virtual event SpectroEventHandler MessageReceived = null;


        public double[] DefaultRef16Wavelengths{ get { return m_defaultRef16Wavelengths; } }

        public double[] Ref16Wavelengths { get { return m_ref16Wavelengths; } }

        public double[] CorrectionMatrix { get { return m_correctionMatrix; } }

        public double[] SlopeOffsets { get { return m_slopeOffsets; } }

        public int VLEDWhiteWarmup { get { return m_vledWhiteWarmup; } }

        public int DutyCycleOnMsecs { get { return m_dutyCycle_on_msecs; } }

        public int DutyCycleOffMsecs { get { return m_dutyCycle_off_msecs; } }

        public int LampCompOnMsecs { get { return m_lampComp_OnTime_msecs; } }

        public int LampCompOffMsecs { get { return m_lampComp_OffTime_msecs; } }

        public int LampCompStepSamples { get { return m_lampComp_StepSamples; } }

        public tk_LED_index[] LampCompVLEDIndexes { get { return m_lampComp_VLEDIndexes; } }

        public tk_meas_condition MeasurementCondition { get { return m_measCondition; } }

        public int RequestedSamples { get { return m_requestedSamples; } }

        public int RequestedDataTypes { get { return m_dataTypes; } }

        public bool IgnoreEndPatches
        {
            get { return m_ignoreEndPatches; }
            set { m_ignoreEndPatches = value; }
        }

        protected enum Parameters
        {
            SAMPLE_RATE = 2962,
            LAMP_WARMUP_MSECS = 500,
            SPECTRO_POLLING_INTERVAL_MSECS = 250,   // interval in msecs at which the GUI polls the spectro object for status
            MAX_DURATION_MSECS = 9500,
            UNDEFINED               = -1

        };

        public const int AD_REGISTERS = 10;

        // m_messageQueue -- incoming messages
        protected SpectroMessageQueue m_messageQueue;

        // m_requestedSamples
        // number of samples requested in the current measurement or calibration
        protected int m_requestedSamples;

        // m_capturedSamples
        // number of samples captured in the current measurement or calibration
        protected int m_capturedSamples;

        // m_isCalibrating
        // true if a calibration is currently in progress.
        protected bool m_isCalibrating;

        protected bool m_isFactoryCalibrating;

        protected bool m_isPressCalibrating;

        // m_isLampOn
        // true while the lamp timer started by a lamp command is running
        protected bool m_isLampOn;

        // m_isAutoAligning
        // true if an auto align operation is currently in progress
        protected bool m_isAutoAligning;

        // m_isMeasuring
        // true if a measurement is currently in progress.
        protected bool m_isMeasuring;

        // m_measureDirection
        // the current measurement direction in RS422 mode.
        protected tk_meas_direction m_measureDirection;

        // m_xConnecting
        // true if calling connect()
        protected bool m_xConnecting;

        // m_xConnected
        // true if connect() was able to call xPosition() successfully
        protected bool m_xConnected;

        // m_xPosition
        // stored transport position: set by setPosition().  Sent to device when connected.
        protected int m_xPosition;

        // m_xSpeed
        // stored transport speed: set by setSpeed().  Sent to device when connected.
        protected int m_xSpeed;

        // m_waitingToProcessReceiveBuffer
        // true while an asynchronous receive is pending
        protected bool m_waitingToProcessReceiveBuffer;

        // m_firmwareVersion
        // current firmware version number
        protected string m_firmwareVersion;

        // m_serialNumber = "";
        // current serial number
        protected string m_serialNumber;

        // m_mode
        // current measurement mode
        protected tk_meas_mode m_mode;

        // m_dataTypes
        // current measurement data types flag
        protected int m_dataTypes;

        // m_spotData
        // last spot reading, made up of tk_probe_data
        protected double[] m_spotData;

        // m_spotDataTime
        // timestamp when m_spotData was stored
        protected DateTime m_spotDataTime;

        // m_configFlags
        // holds configuration flags read from instrument
        protected tk_cfg_flags m_configFlags;

        // m_dateTime
        // holds date read from instrument
        protected DateTime m_dateTime;

        // m_calDateTime
        // holds last calibration date read from instrument
        protected DateTime m_calDateTime;

        // m_lampTimer
        // timer used to turn lamp off after a lamp on command
        protected Timer m_lampTimer;

        protected System.Collections.ArrayList m_msgArray;

        protected bool m_ignoreEndPatches;

        protected int m_lastRequestedPatchCount;

        protected int m_lastMissedTgts;

        protected DateTime m_measStartTime;
        protected TimeSpan m_measTimeSpan;

        protected string m_getFilePath;

        protected bool m_wroteRawExtraData;

        protected tk_meas_condition m_measCondition;

        protected Timer m_testConnectionTimer;

        protected int m_lampComp_OnTime_msecs;
        protected int m_lampComp_OffTime_msecs;
        protected int m_lampComp_StepSamples;
        protected tk_LED_index[] m_lampComp_VLEDIndexes;

        protected int m_dutyCycle_on_msecs;
        protected int m_dutyCycle_off_msecs;

        protected int m_vledWhiteWarmup; // VLED whitebalance warm-up threshold (just after WAIT_LAMP_ON status)

        // SpectroPP-128 Res#16
        // Correction Matrix
        protected double[] m_ref16Wavelengths;
        protected double[] m_correctionMatrix;
        protected double[] m_slopeOffsets;
        protected double[] m_defaultRef16Wavelengths = new double[16]{
            400.0, 420.0, 440.0, 460.0, 480.0, 500.0,
            520.0, 540.0, 560.0, 580.0, 600.0, 620.0,
            640.0, 660.0, 680.0, 700.0						};


        // constructor -- initialize settings to a default state.
        public Spectro()
        {
            m_requestedSamples = 0;
            m_capturedSamples = 0;

            m_isCalibrating = false;
            m_isFactoryCalibrating = false;
            m_isPressCalibrating = false;
            m_isAutoAligning = false;
            m_isMeasuring = false;
            m_isLampOn = false;

            m_messageQueue = new SpectroMessageQueue(65536);
            m_measureDirection = tk_meas_direction.tkdir_y;
            m_xConnecting = false;
            m_xConnected = false;
            m_xPosition = -1;
            m_xSpeed = -1;

            m_waitingToProcessReceiveBuffer = false;

            m_firmwareVersion = "0.0.0";
            m_serialNumber = "";
            m_mode = tk_meas_mode.tkmeas_immediate;
            m_dataTypes = 0;

            m_configFlags = tk_cfg_flags.cfg_none;
            m_dateTime = new System.DateTime(1970, 1, 1);
            m_calDateTime = new System.DateTime(1970, 1, 1);

            m_lampTimer = new Timer();
            m_lampTimer.Tick += new EventHandler(LampTimer_Tick);

            m_msgArray = new System.Collections.ArrayList();
            m_testConnectionTimer = new Timer();
            m_testConnectionTimer.Tick += new EventHandler(TestConnectionTimer_Tick);
        }


        public bool SupportsRef16LED
        {
            get
            {
                // LED firmware from 2.0.100 on reports Ref16 LED data. Devices without the LED
                // flag never do.
                return (!HasLED ? false : (Utility.CompareVersions(FirmwareVersion, "2.0.100") >= 0));
            }
        }

        public bool HasLED
        {
            get
            {
                bool isES7500 = false;

                // The config flags come from the instrument's msg_Config response; until that
                // arrives the flags are cfg_none and the model reads as ES5000.
                if ((m_configFlags & tk_cfg_flags.cfg_use_LED) != 0)
                {
                    isES7500 = true;
                }

                return isES7500;
            }
        }


        // Model
        // returns the model, "ES5000" or "ES7500"
        public string Model
        {
            get
            {
                if (HasLED)
                {
                    return "ES7500";
                }
                return "ES5000";
            }
        }


        // LastMeasureTimeSpan
        // returns the time it actually took to take the last measurement
        public TimeSpan LastMeasureTimeSpan
        {
            get
            {
                return m_measTimeSpan;
            }
        }

        // LastMissedTargets
        // returns the number of missed targets in the last measurement
        public int LastMissedTargets
        {
            get
            {
                return m_lastMissedTgts;
            }
        }

        // LampWarmupMSecs
        // Minimum amount of time that the lamp has to be warmed up with before spot measurements.
        // This amount of time must be respected between calibrations and measurements.
        public int LampWarmupMSecs
        {
            get
            {
                return (int)Parameters.LAMP_WARMUP_MSECS;
            }
        }


        // SampleRate
        // get the sample rate for this instrument
        public int SampleRate
        {
            get
            {
                return (int) Parameters.SAMPLE_RATE;
            }
        }

        // isPatchDataType
        // Utility to return true if the given datatype is one that
        // works with the default patch specifier
        public bool isPatchDataType(tk_data_type dtype)
        {
            if ((dtype & tk_data_type.tk_ref16Short) != 0)
            {
                return true;
            }
            if ((dtype & tk_data_type.tk_ref31) != 0)
            {
                return true;
            }
            if ((dtype & tk_data_type.tk_labch) != 0)
            {
                return true;
            }
            if ((dtype & tk_data_type.tk_lab) != 0)
            {
                return true;
            }
            if ((dtype & tk_data_type.tk_density) != 0)
            {
                return true;
            }
            if ((dtype & tk_data_type.tk_labdensity) != 0)
            {
                return true;
            }
            if ((dtype & tk_data_type.tk_labMainDSpecD) != 0)
            {
                return true;
            }
            if ((dtype & tk_data_type.tk_labFast) != 0)
            {
                return true;
            }
            return false;
        }

        // LampTimer_Tick
        // turn the lamp off when lamp timer expires
        private void LampTimer_Tick(object sender, EventArgs e)
        {
            m_isLampOn = false;
            m_lampTimer.Stop();
            return;
        }



        // ConfigFlags
        // get the instrument configuration flags
        public tk_cfg_flags ConfigFlags
        {
            get
            {
                return m_configFlags;
            }
        }


        // Date
        // returns the last date read from the instrument
        public DateTime Date
        {
            get
            {
                return m_dateTime;
            }
        }

        // CalData
        // returns the last calibration date read from the instrument
        public DateTime CalDate
        {
            get
            {
                return m_calDateTime;
            }
        }

        // FirmwareVersion
        // returns the last firmware version read from the instrument
        public string FirmwareVersion
        {
            get
            {
                return m_firmwareVersion;
            }
        }

        // SerialNumber
        // returns the last serial number read from the instrument
        public string SerialNumber
        {
            get
            {
                return m_serialNumber;
            }
        }

        // MeasureMode
        // returns the current measurement mode - tkmeas_immediate or tkmeas_rs422
        public tk_meas_mode MeasureMode
        {
            get
            {
                return m_mode;
            }
        }


        // connect
        // connect to a spectro at the specified ipAddress and port
        // sends a version command to get m_isConnected properly set...
        // returns true if successful.
        public override bool connect(string ipAddress, int port)
        {
            m_xConnecting = true;

            bool rc = base.connect(ipAddress, port);
            if (rc)
            {
                // The version request is sent right after the socket opens, so firmware-gated
                // commands use the real version once the reply arrives. Until then the version
                // stays at "0.0.0".
                sendVersionCmd();
                rc = this.isConnected();
            }
            else
            {
                disconnect();
            }

            // State is reset and the first receive is armed on every successful connect; the
            // connect event is raised only when a listener is attached.
            if (rc)
            {
                m_requestedSamples = 0;
                m_capturedSamples = 0;

                m_isCalibrating = false;
                m_isAutoAligning = false;
                m_isMeasuring = false;
                m_isFactoryCalibrating = false;
                m_isPressCalibrating = false;
                m_isLampOn = false;

                if (MessageReceived != null)
                {
                    SpectroEventArgs args = new SpectroEventArgs(SpectroEventType.connect);
                    MessageReceived(this, args);
                }

                receiveNextMessage();
            }
            return rc;
        }

        // disconnect
        // clean up the tcp connection (close socket & end async communication)
        public override void disconnect()
        {
            // The stored position and speed are discarded only when the transport had connected;
            // values set while it was disconnected are kept for the next connection.
            if (transportIsConnected())
            {
                m_xPosition = -1;
                m_xSpeed = -1;
            }
            m_xConnecting = false;
            m_xConnected = false;

            m_requestedSamples = 0;
            m_capturedSamples = 0;

            m_isCalibrating = false;
            m_isFactoryCalibrating = false;
            m_isPressCalibrating = false;
            m_isAutoAligning = false;
            m_isMeasuring = false;
            m_isLampOn = false;

            base.disconnect();

            if (MessageReceived != null)
            {
                SpectroEventArgs args = new SpectroEventArgs(SpectroEventType.disconnect);
                MessageReceived(this, args);
            }
        }


        // testConnection
        // send a test connection command to see if it still connected
        public bool testConnection(int timeout_ms)
        {
            bool ret = false;
            if (isConnected())
            {
                if (m_testConnectionTimer.Enabled)
                {
                    m_testConnectionTimer.Stop();
                }
                // The timer restarts on each call, so the timeout runs from the latest probe. If
                // no msg_None reply arrives before it ticks, TestConnectionTimer_Tick disconnects.
                m_testConnectionTimer.Interval = timeout_ms;
                m_testConnectionTimer.Start();
                sendMessage(new SpectroMessage(tk_message_id.msg_None));
                ret = true;
            }
            return ret;
        }

        // TestConnectionTimer_Tick
        // test connection failed
        private void TestConnectionTimer_Tick(object sender, EventArgs e)
        {
            // The Enabled check skips a tick that arrives after the reply has already disabled the
            // timer.
            if (m_testConnectionTimer.Enabled)
            {
                m_testConnectionTimer.Enabled = false;
                disconnect();
            }
        }


        // transportIsConnected
        // returns true if the remote device has the transport connected.
        public virtual bool transportIsConnected()
        {
            return m_xConnected;
        }

        // transportGetSpeed
        // returns the current transport speed
        public int transportGetSpeed()
        {
            return m_xSpeed;
        }

        // setPosition
        // set the transport position, and wait until the transport gets there.
        // this must be a function in Spectro, since it calls sendPositionCmd().
        public virtual bool setPosition(int pos_tenth_mm)
        {
            bool rc = false;

            // A repeated position returns true without sending. The value is stored even when the
            // transport is not connected, and in that case the method returns false.
            if (pos_tenth_mm == m_xPosition)
            {
                return true;
            }

            // The new position is stored before the send result is known, so a failed send still
            // changes m_xPosition.
            m_xPosition = pos_tenth_mm;
            if (transportIsConnected())
            {
                rc = sendXPositionCmd(pos_tenth_mm, -1);
            }

            return rc;
        }

        // setSpeed
        // set the transport speed in mm/second
        // this must be a function in Spectro, since it calls sendPositionCmd().
        public virtual bool setSpeed(int speed_mm_per_sec)
        {
            bool rc = false;

            if (speed_mm_per_sec == m_xSpeed)
            {
                return true;
            }

            m_xSpeed = speed_mm_per_sec;
            if (transportIsConnected())
            {
                rc = sendXPositionCmd(-1, speed_mm_per_sec);
            }

            return rc;
        }

        // getPosition
        // returns the current transport position in tenths of a millimeter.
        public int getPosition()
        {
            int rc = 0;

            if (transportIsConnected())
            {
                rc = m_xPosition;
            }

            return rc;
        }

        // getSpeed
        // returns the current transport speed in mm/second
        public int getSpeed()
        {
            int rc = 0;
            if (transportIsConnected())
            {
                rc = m_xSpeed;
            }
            return rc;
        }




        // isBusy
        // return true if the transport is currently moving
        // for the ES5000, the API considers the transport to be busy if there is a
        // measurement in progress.
        public bool isBusy()
        {
            return m_isMeasuring;
        }


        // sendFile
        // Command to transfer a file to the ES5000.  Returns true if command was sent to instrument.
        public bool sendFile(string srcPath, string destPath)
        {
            return this.sendFile(srcPath, destPath, tk_file_flags.none);
        }

        // sendFile
        // Command to transfer a file to the ES5000.  Returns true if command was sent to instrument.
        public bool sendFile(string srcPath, string destPath, tk_file_flags flags)
        {
            int xferLen = 0; // size of the destination (this will differ from the size of the source
                             // for the local files since the host streams in the local files as text
                             // and writes them on the ES5000 as binary.

            byte[] checkSum = new byte[4];
            try
            {
                // open the file and get its length -- this is an .ini file normally...
                // but we will send it as a binary file so that no CR-LF translation
                // is done.
                byte[] buffer = File.ReadAllBytes(srcPath);

                // calculate the checksum and store in the checkSum buffer
                Utility.CalcCheckSum(buffer).CopyTo(checkSum, 0);
                xferLen = buffer.Length;
            }
            catch (Exception) { }

            // create a file message to read the file...
            SpectroMessage fileHdrMsg = new SpectroMessage(srcPath, xferLen, destPath, (int)flags);
            return sendFile(srcPath, fileHdrMsg.getByteArray(m_firmwareVersion), checkSum);
        }

        // getFile
        // Command to transfer a file from the ES5000.  Returns true if command was sent to instrument.
        public bool getFile(string srcPath, string destPath)
        {
            m_getFilePath = destPath;
            // Any existing destination file is deleted first; writeFile creates it again only if
            // the response passes its checks.
            if (File.Exists(destPath))
            {
                File.Delete(destPath);
            }

            string prefix = srcPath;
            // Firmware before 0.0.21 takes only the file name, not the full source path.
            if (Utility.CompareVersions(FirmwareVersion, "0.0.21") < 0)
            {
                prefix = Path.GetFileName(srcPath);
            }
            SpectroMessage fileHdrMsg = new SpectroMessage(prefix);
            return sendMessage(fileHdrMsg);
        }


        // sendCalibrateCmd
        // sends a calibration command to the ES5000...
        public bool sendCalibrateCmd()
        {
            // Calibrations have no sample count of their own; 100 is only the denominator that
            // getProgress uses.
            m_requestedSamples = 100; // arbitrary
            m_capturedSamples = 0;

            m_isCalibrating = true;
            m_isFactoryCalibrating = false;
            m_isPressCalibrating = false;
            m_isAutoAligning = false;
            m_isMeasuring = false;
            m_isLampOn = false;

            {
                m_mode = tk_meas_mode.tkmeas_immediate;
                m_lastMissedTgts = 0;
                SpectroMessage calMeasureMsg = new SpectroMessage(m_mode, 0, 64, tk_illum_obs.tk_D50_2, tk_dens_status.tk_ISO_T, tk_meas_direction.tkdir_y, 0, 1, 1, 0);
                return sendMessage(calMeasureMsg);
            }
        }

        public bool sendFactoryCalibrateCmd()
        {
            m_requestedSamples = 100; // arbitrary
            m_capturedSamples = 0;

            m_isCalibrating = false;
            m_isFactoryCalibrating = true;
            m_isPressCalibrating = false;
            m_isAutoAligning = false;
            m_isMeasuring = false;
            m_isLampOn = false;

            m_mode = tk_meas_mode.tkmeas_immediate;
            m_lastMissedTgts = 0;
            SpectroMessage calMeasureMsg = new SpectroMessage(m_mode, 0, 1024, tk_illum_obs.tk_D50_2, tk_dens_status.tk_ISO_T, tk_meas_direction.tkdir_y, 0, 1, 1, 0);
            return sendMessage(calMeasureMsg);
        }

        public bool sendPressCalibrateCmd()
        {
            m_requestedSamples = 100; // arbitrary
            m_capturedSamples = 0;

            m_isPressCalibrating = true;
            m_isCalibrating = false;
            m_isFactoryCalibrating = false;
            m_isAutoAligning = false;
            m_isMeasuring = false;
            m_isLampOn = false;

            m_mode = tk_meas_mode.tkmeas_immediate;
            m_lastMissedTgts = 0;

            SpectroMessage calMeasureMsg = new SpectroMessage(m_mode, 0, RECEIVE_BUFFER_SIZE, tk_illum_obs.tk_D50_2, tk_dens_status.tk_ISO_T, tk_meas_direction.tkdir_y, 0, 1, 1, 0);
            return sendMessage(calMeasureMsg);
        }


        // sendSpotMeasureCmd
        // sends a measurement command to the ES5000, made up of two parts:
        // first a pgdef command to specify the number of patches to read.
        // second a measure command to tell it to read one panel...
        public bool sendSpotMeasureCmd(int data_types, tk_illum_obs illobs, tk_dens_status ds)
        {
            bool rc = false;

            m_dataTypes = data_types;

            // gurantee that using the ES7500
            // precalculated spot data is requested
            if (Utility.CompareVersions(FirmwareVersion, "1.0.50") < 0)
            {
                // Same firmware gating as sendMeasureCmd; the adjusted m_dataTypes is the
                // value sent.
                m_dataTypes &= ~(int)tk_data_type.tk_labMainDSpecD;
            }
            else
            {
                if ((m_dataTypes & 0x01) != 0) // 1 = XYZ
                {
                    m_dataTypes = m_dataTypes | (int)tk_data_type.tk_labMainDSpecD;
                }
            }


            // Firmware from 0.0.42 up to, but not including, 0.0.98 needs a one-patch pattern
            // definition and then an immediate measure. Later firmware takes a native spot
            // command.
            if (Utility.CompareVersions(FirmwareVersion, "0.0.42") >= 0 && Utility.CompareVersions(FirmwareVersion, "0.0.98") < 0)
            {
                rc = sendPatchDefCmd(1, AD_REGISTERS, 1000, false, false);
                if (rc)
                {
                    rc = sendMeasureCmd(tk_meas_mode.tkmeas_immediate, tk_meas_direction.tkdir_y, 100, m_dataTypes, illobs, ds, 0, 0, 1, 0);
                }
                m_mode = tk_meas_mode.tkmeas_spot;
            }
            else
            {
                // The spot path always measures in direction y, so m_measureDirection is reset to
                // that.
                m_measureDirection = tk_meas_direction.tkdir_y; // never measure y2.  when using x origin, move to x measure point and measure y1.
                                                                // ES5000 sets direction to opposite of measure direction
                m_requestedSamples = 1;
                m_capturedSamples = 0;

                m_isCalibrating = false;
                m_isFactoryCalibrating = false;
                m_isPressCalibrating = false;
                m_isAutoAligning = false;
                m_isLampOn = false;

                m_mode = tk_meas_mode.tkmeas_spot;
                m_lastMissedTgts = 0;

                SpectroMessage message = new SpectroMessage(m_mode, 0, m_dataTypes, illobs, ds, m_measureDirection, 0, 0, 1, 0);

                // after sending, ES5000 sends measurement information containing raw data on isMeasuring
                rc = sendMessage(message);

                // the ES5000 indicates when it's finished via a status message
                m_isMeasuring = rc;
            }
            return rc;
        }


        public void resetMeasure()
        {
            m_requestedSamples = 0;
            m_capturedSamples = 0;

            m_isCalibrating = false;
            m_isFactoryCalibrating = false;
            m_isPressCalibrating = false;
            m_isAutoAligning = false;
            m_isMeasuring = false;
            m_isLampOn = false;
            m_lastMissedTgts = 0;
            m_wroteRawExtraData = false;
        }


        // sendMeasureCmd
        // overload that ignores writeToFile and sends the measure command
        public virtual bool sendMeasureCmd(tk_meas_mode mode, tk_meas_direction direction, int duration_msecs, int data_types, tk_illum_obs illobs, tk_dens_status ds, int tachcue_timeout_msecs, int num_groups,
           int group_interval, int group_len_mm, bool writeToFile)
        {
            return sendMeasureCmd(mode, direction, duration_msecs, data_types, illobs, ds,
                tachcue_timeout_msecs, num_groups, group_interval, group_len_mm);
        }


        // sendMeasureCmd
        // sends a measurement command to the ES5000...
        public virtual bool sendMeasureCmd(tk_meas_mode mode, tk_meas_direction direction, int duration_msecs, int data_types, tk_illum_obs illobs, tk_dens_status ds, int tachcue_timeout_msecs, int num_groups,
            int group_interval, int group_len_mm)
        {
            m_dataTypes = data_types;
            // Firmware older than 1.0.50 never gets the labMainDSpec bit. Newer firmware gets it
            // added whenever bit 0 (XYZ) is requested. The message below is built from the
            // adjusted m_dataTypes.
            if (Utility.CompareVersions(FirmwareVersion, "1.0.50") < 0)
            {
                m_dataTypes = m_dataTypes & (~(int)tk_data_type.tk_labMainDSpecD);
            }
            else
            {
                // gurantee that using the ES7500
                // precalculated spot data is requested
                if ((m_dataTypes & 0x01) != 0) // 1 = XYZ
                {
                    m_dataTypes = m_dataTypes | (int)tk_data_type.tk_labMainDSpecD;
                }
            }
            m_measureDirection = direction;

            // default to measuring samples until the terminating tk_event_measure_time is sent by the ES5000
            m_requestedSamples = (int)((double)duration_msecs * SampleRate / 1000.0);

            m_capturedSamples = 0;

            m_isCalibrating = false;
            m_isFactoryCalibrating = false;
            m_isPressCalibrating = false;
            m_isAutoAligning = false;
            m_isLampOn = false;

            m_mode = mode;
            m_lastMissedTgts = 0;
            m_wroteRawExtraData = false;

            SpectroMessage message = new SpectroMessage(mode, duration_msecs, m_dataTypes, illobs, ds, direction, tachcue_timeout_msecs, num_groups,
                group_interval, group_len_mm);

            // The start time is taken before sending; processMeasureEventData subtracts it at the
            // terminating event to get LastMeasureTimeSpan.
            m_measStartTime = DateTime.Now;

            // after sending, ES7500 sends measurement information containing raw data on isMeasuring
            bool rc = sendMessage(message);
            if (rc)
            {
                // canceled measurements don't respond.  to avoid a hung ui, reset the host.
                if (mode == tk_meas_mode.tkmeas_cancel)
                {
                    m_isMeasuring = false;
                    return rc;
                }

                m_isMeasuring = true;
            }
            return rc;
        }


        // getProgress
        // returns progress as a 0-100 percent complete
        // there is no test bench measurement underway, this returns 0
        public int getProgress()
        {
            int progress = 0;

            // A request of zero, which is the idle and reset state, reports 0 and avoids dividing
            // by zero.
            if (m_requestedSamples > 0)
            {
                // Percentage of captured samples over requested samples. Example: 1481 / 2962
                // gives 50. No check caps it at 100 when more samples arrive than requested.
                progress = (int)(((double)m_capturedSamples / m_requestedSamples) * 100.0);
            }

            return progress;
        }


        // sendMessage
        // send a SpectroMessage to the spectro...  allocate a buffer of the correct size
        // and write the message structure into the buffer (without touching the header's size element)
        public bool sendMessage(SpectroMessage msg)
        {
            bool rc = sendMessage(msg.getByteArray(m_firmwareVersion), msg.getHeader().size);

            if (rc && MessageReceived != null)
            {
                SpectroEventArgs args = new SpectroEventArgs(SpectroEventType.send, msg);

                MessageReceived(this, args);
            }
            return rc;
        }


        // processMeasureEventData
        // Called when a measure event data message arrives.
        protected virtual void processMeasureEventData(SpectroMessage msg)
        {
            // only process raw measure events
            tk_message tkMessage = msg.getMessage();
            // 0x80000002 is the event form of the measure ID (event bit set, response bit clear);
            // any other measure message, such as the command echo or response, is ignored here.
            if (unchecked((int)0x80000002) != tkMessage.hdr.ID)
            {
                return;
            }

            // A measurement ends on an empty event (numRecs == 0) when the firmware sends one;
            // otherwise every event is treated as final, so a single event completes the
            // measurement.
            bool observedTerminatingEvent = ((tkMessage.measEvt.numRecs == 0) || (!HasTerminatingNullEvent()));
            // check for the last, empty message...
            if (observedTerminatingEvent)
            {
                m_isMeasuring = false;
                m_capturedSamples = m_requestedSamples;

                // this is where we can get the number of missed targets and
                // the actual measurement length
                // preliminary work shows that you can do this:
                // msg.getMissedTgts from start to end of measurement;
                // however, it won't be useful until the firmware spits out timestamps more
                // accurately.
                m_lastMissedTgts = 0;
                if (tkMessage.measEvt.errorCode == (int)tk_error.tkerr_allTargetsNotFound)
                {
                    m_lastMissedTgts = tkMessage.measEvt.missedTgts;
                }
            }

            // don't call event handler, but stop measureing and
            // measurement duration.
            if (observedTerminatingEvent)
            {
                m_measTimeSpan = new TimeSpan(DateTime.Now.Ticks
                    - m_measStartTime.Ticks);
                m_wroteRawExtraData = false;
            }
            else if (msg.hasRawExtraData(FirmwareVersion) && !m_wroteRawExtraData)
            {
                m_wroteRawExtraData = true;
            }
            else
            {
                // count events (note if this is a multitarget measurement, numRecs
                // might be more than one
                for (int rec = 0; rec < tkMessage.measEvt.numRecs; rec++)
                {
                    // With IgnoreEndPatches set, only the first patch and patches from the last
                    // requested one onward are counted in this branch; middle patches fall through
                    // to the same increment, so the count comes out the same either way.
                    if (IgnoreEndPatches)
                    {
                        if (this.isPatchDataType((tk_data_type)tkMessage.measEvt.dataTypes))
                        {
                            if ((m_capturedSamples == 0) ||
                                (m_capturedSamples >= (m_lastRequestedPatchCount - 1)))
                            {
                                m_capturedSamples++;
                                continue;
                            }
                        }
                    }
                    m_capturedSamples++;
                }
            }
        }

        #region Receive
        // processReceiveBuffer
        // Called when our asynchronous listener receives data from the spectro.
        protected override void ProcessReceiveBuffer(byte[] buffer, int receivedBytes)
        {
            base.ProcessReceiveBuffer(buffer, receivedBytes);

            // blocked on this call...
            m_waitingToProcessReceiveBuffer = false;

            // Bytes are queued and whole messages are pulled out in a loop, because one receive
            // may hold several messages or only part of one.
            m_messageQueue.appendBytes(buffer, receivedBytes);

            while (true)
            {
                SpectroMessage message = m_messageQueue.next(m_firmwareVersion);
                if (message == null)
                {
                    break;
                }
                //process the received message...
                tk_message_id msgID = (tk_message_id)(message.getHeader().ID & 0x7ffffffe);
                // Bit 0 of the header ID marks a response, bit 31 marks event data; the switch
                // keys on the ID with both bits masked off so a command, its response and its
                // event share one case.
                bool isResponse = (message.getHeader().ID & 0x01) == 0x01;
                bool hasEventData = ((message.getHeader().ID & 0x80000000)) == 0x80000000;

                switch (msgID)
                {
                    case tk_message_id.msg_None:
                        {
                            // Any msg_None reply counts as the answer to testConnection and stops
                            // the timer before it can disconnect.
                            m_testConnectionTimer.Enabled = false;
                        }
                        break;
                    case tk_message_id.msg_Measure:
                        {
                            // if doing a spot measurement (always in rs422 mode), check to see if it's the summary event.  if so, fill in the spotData field.
                            // isResponse and the error code are undefined for a measurement
                            if (m_mode == tk_meas_mode.tkmeas_spot)
                            {
                                setSpotData(message);
                            }

                            // if the ES5000 sends events, we update measured percent complete during this result.
                            if (hasEventData)
                            {
                                this.processMeasureEventData(message);
                            }

                            // now go grab the last cal data
                            if (this.isCalibrating())
                            {
                                this.sendCalDateCmd();
                            }
                        }
                        break;
                    case tk_message_id.msg_GetFile:
                        {
                            if (isResponse)
                            {
                                tk_error rc = writeFile(m_getFilePath, message);
                                message.setGetFileError(rc);
                            }
                        }
                        break;
                    case tk_message_id.msg_XPosition:
                        {
                            // The transport counts as connected only on an error-free XPosition
                            // response received while a connect is pending; later XPosition
                            // responses do not change position or speed here.
                            if (isResponse && m_xConnecting)
                            {
                                tk_resp_xposition xpos = message.getMessage().xposRsp;
                                m_xConnected = (xpos.errorCode == (int)tk_error.tkerr_none) ? true : false;
                                m_xConnecting = false;
                                if (m_xConnected)
                                {
                                    m_xPosition = xpos.position;
                                    m_xSpeed = xpos.speed;
                                }

                            }
                        }
                        break;
                    case tk_message_id.msg_Config:
                        {
                            if (isResponse)
                            {
                                tk_resp_config config = message.getMessage().configRsp;
                                if (config.errorCode == (int)tk_error.tkerr_none)
                                {
                                    m_configFlags = (tk_cfg_flags)config.flags;
                                }
                            }
                        }
                        break;
                    case tk_message_id.msg_Date:
                        {
                            if (isResponse)
                            {
                                tk_resp_date dt = message.getMessage().dateRsp;
                                if (dt.errorCode == (int)tk_error.tkerr_none)
                                {
                                    m_dateTime = new System.DateTime(dt.year, dt.month, dt.day, dt.hour, dt.min, dt.sec);
                                }
                            }
                        }
                        break;
                    case tk_message_id.msg_CalDate:
                        {
                            if (isResponse)
                            {
                                tk_resp_date dt = message.getMessage().dateRsp;
                                if (dt.errorCode == (int)tk_error.tkerr_none)
                                {
                                    m_calDateTime = new System.DateTime(dt.year, dt.month, dt.day, dt.hour, dt.min, dt.sec);
                                }
                            }
                        }
                        break;
                    case tk_message_id.msg_Version:
                        {
                            if (isResponse)
                            {
                                String fwVers;
                                String serNum;
                                serNum = new String(message.getMessage().versRsp.serNum);
                                // Serial and version are fixed-size char arrays padded with NUL;
                                // the text up to the first NUL is kept. IndexOf returns -1 when
                                // there is no NUL, which makes Substring throw.
                                m_serialNumber = serNum.Substring(0, serNum.IndexOf('\0'));
                                fwVers = new String(message.getMessage().versRsp.fwVersion);
                                m_firmwareVersion = fwVers.Substring(0, fwVers.IndexOf('\0'));
                            }
                        }
                        break;
                    case tk_message_id.msg_AutoAlign:
                        {
                            if (isResponse)
                            {
                                this.m_isAutoAligning = false;
                            }
                        }
                        break;
                    case tk_message_id.msg_MeasCondition:
                        {
                            if (isResponse)
                            {
                                tk_resp_meas_cond measCondResp = message.getMessage().measCondRsp;
                                if (measCondResp.errorCode == (int)tk_error.tkerr_none)
                                {
                                    m_measCondition = (tk_meas_condition)measCondResp.measCond;
                                }
                            }
                        }
                        break;
                    case tk_message_id.msg_LampCompInfo:
                        {
                            if (isResponse)
                            {
                                tk_resp_lampcomp_info lcResp = message.getMessage().lampCompInfoRsp;
                                if (lcResp.errorCode == (int)tk_error.tkerr_none)
                                {
                                    m_lampComp_OnTime_msecs = lcResp.lampOn_msecs;
                                    m_lampComp_OffTime_msecs = lcResp.lampOff_msecs;
                                    m_lampComp_StepSamples = lcResp.stepSamples;
                                    if (lcResp.vledIndexes != null)
                                    {
                                        m_lampComp_VLEDIndexes = new tk_LED_index[lcResp.vledIndexes.Length];
                                        for (int i = 0; i < m_lampComp_VLEDIndexes.Length; i++)
                                        {
                                            m_lampComp_VLEDIndexes[i] = (tk_LED_index)lcResp.vledIndexes[i];
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case tk_message_id.msg_DutyCycle:
                        {
                            if (isResponse)
                            {
                                tk_resp_dutycycle dcResp = message.getMessage().dutyCycleRsp;
                                if (dcResp.errorCode == (int)tk_error.tkerr_none)
                                {
                                    m_dutyCycle_on_msecs = dcResp.on_msecs;
                                    m_dutyCycle_off_msecs = dcResp.off_msecs;
                                }
                            }
                        }
                        break;
                    case tk_message_id.msg_VLEDWhiteWarmup:
                        {
                            if (isResponse)
                            {
                                tk_resp_vledwarmup latestWarmupResponse = message.getMessage().vledWarmupRsp;
                                if (latestWarmupResponse.errorCode == (int)tk_error.tkerr_none)
                                {
                                    m_vledWhiteWarmup = latestWarmupResponse.threshold;
                                }
                            }
                        }
                        break;
                    case tk_message_id.msg_Correction:
                        {
                            if (isResponse)
                            {
                                tk_resp_correct latestCorrectionMatrixResponse = message.getMessage().correctRsp;
                                if (m_ref16Wavelengths == null)
                                {
                                    m_ref16Wavelengths = new double[16];
                                }
                                for (int i = 0; ((i < latestCorrectionMatrixResponse.wavelengths.Length) &&
                                i < m_ref16Wavelengths.Length); i++)
                                {
                                    // Wavelengths and matrix values arrive as integers scaled by
                                    // 1e6. Example: 400000000 becomes 400.0. Copying stops at
                                    // whichever array is shorter.
                                    m_ref16Wavelengths[i] = ((double)latestCorrectionMatrixResponse.wavelengths[i]) / 1e6;
                                }
                                if (m_correctionMatrix == null)
                                {
                                    m_correctionMatrix = new double[256];
                                }
                                for (int i = 0; ((i < latestCorrectionMatrixResponse.matrix.Length) &&
                                i < m_correctionMatrix.Length); i++)
                                {
                                    m_correctionMatrix[i] = ((double)latestCorrectionMatrixResponse.matrix[i]) / 1e6;
                                }
                            }
                        }
                        break;
                    case tk_message_id.msg_SlopeOffs:
                        {
                            tk_resp_slopeOffs latestSlopeOffsetResp = message.getMessage().slopeOffsRsp;
                            m_slopeOffsets = SpectroMessage.doublesFromSlopeOffsetResponse(latestSlopeOffsetResp);
                        }
                        break;
                    default:
                        break;
                }
                if (MessageReceived != null)
                {
                    SpectroEventArgs args = new SpectroEventArgs(SpectroEventType.receive, message);
                    MessageReceived(this, args);
                }
            }
            // wait for another datagram
            if (isConnected())
            {
                receiveNextMessage();
            }
        }
        #endregion


        public bool useTachCount()
        {
            if ((ConfigFlags & tk_cfg_flags.cfg_use_tach_count) != 0)
            {
                return true;
            }
            return false;
        }

        public bool useTransport()
        {
            if ((ConfigFlags & tk_cfg_flags.cfg_use_transport) != 0)
            {
                return true;
            }
            return false;
        }





        // writeFile
        // copies the file received from the instrument.
        protected tk_error writeFile(string filePath, SpectroMessage msg)
        {
            tk_message tkMsg = msg.getMessage();
            if (tkMsg.getFileRsp.errorCode != (int)tk_error.tkerr_none)
            {
                return (tk_error)tkMsg.getFileRsp.errorCode;
            }
            if (tkMsg.getFileRsp.fileBuffer == null)
            {
                return tk_error.tkerr_missingdata;
            }

            // calculate the checksum on the file buffer;
            if ((int)Utility.CalcUint32CheckSum(tkMsg.getFileRsp.fileBuffer) != tkMsg.getFileRsp.checkSum)
            {
                return tk_error.tkerr_checksum;
            }

            File.WriteAllBytes(filePath, tkMsg.getFileRsp.fileBuffer);
            return tk_error.tkerr_none;
        }


        // isAutoAligning
        public bool isAutoAligning()
        {
            return m_isAutoAligning;
        }

        // isMeasuring
        public bool isMeasuring()
        {
            return m_isMeasuring;
        }

        // isCalibrating
        public bool isCalibrating()
        {
            return m_isCalibrating;
        }
        public bool isFactoryCalibrating()
        {
            return m_isFactoryCalibrating;
        }
        public bool isPressCalibrating()
        {
            return m_isPressCalibrating;
        }

        // isLampOn
        public bool isLampOn()
        {
            return m_isLampOn;
        }

        // receiveNextMessage
        // Sets up an async call to receive the next async message
        protected void receiveNextMessage()
        {
            // Only one receive may be pending. The flag is cleared at the start of
            // ProcessReceiveBuffer, so the receive can be re-armed at the end of it.
            if (m_socketEventArgs == null || m_waitingToProcessReceiveBuffer)
            {
                return;
            }
            m_waitingToProcessReceiveBuffer = true;
            // ReceiveAsync returning false means the data is already in the buffer and no
            // completion callback will fire, so it is processed here on the calling thread.
            if (!m_socket.ReceiveAsync(m_socketEventArgs))
            {
                // processes the message in the buffer
                // occurs on the thread of the calling layer...
                ProcessReceiveBuffer(m_socketEventArgs.Buffer, m_socketEventArgs.BytesTransferred);
            }
        }

        // sendPatchDefCmd
        // sends a command to the spectro to tell it how many patches to measure
        // after receiving a measure event response (of 1 patch), isMeasuring turns
        // to false and measure() is called again to see if it's done measuring (available
        // in new ES7500 API)... this command and the next are meant to be combined into the measurement
        // method but are maintained separately in case someone using the API wants to send a command
        // but not measure immediately...
        public bool sendPatchDefCmd(int numPatches, float patchSize, int mediaSpeed, bool multiTarget, bool useTOF)
        {
            SpectroMessage pgMessage = new SpectroMessage(numPatches, patchSize, mediaSpeed, multiTarget, useTOF);
            bool rc = sendMessage(pgMessage);
            if (rc)
            {
                m_lastRequestedPatchCount = numPatches;
            }
            return rc;
        }
        public bool sendPatchDefCmd(int numPatches, int patchSize, int mediaSpeed, bool multiTarget, bool useTOF)
        {
            SpectroMessage pgMessage = new SpectroMessage(numPatches, patchSize, mediaSpeed, multiTarget, useTOF);
            bool rc = sendMessage(pgMessage);
            if (rc)
            {
                m_lastRequestedPatchCount = numPatches;
            }
            return rc;
        }

        // sendVersionCmd
        // sends a command to the spectro to ask it what instrument it is and what its firmware version is
        public bool sendVersionCmd()
        {
            SpectroMessage versionMessage = new SpectroMessage(tk_message_id.msg_Version);
            return sendMessage(versionMessage);
        }

        // sendCalTempCmd
        // sends a command to tell the host that it is starting (or ending and
        // what temperature the calibration plate is at).
        public bool sendCalTempCmd(tk_temp_cal_state state, double degreesC)
        {
            SpectroMessage calTempMessage = new SpectroMessage(state, degreesC);
            return sendMessage(calTempMessage);
        }
        public bool sendCalTempCmd(tk_temp_cal_state state)
        {
            SpectroMessage calTempMessage = new SpectroMessage(state, 0.0);
            return sendMessage(calTempMessage);
        }


        public bool sendVLEDWarmupCmd(bool isGet, int vled)
        {
            SpectroMessage warmupMsg = new SpectroMessage(isGet, vled);
            return sendMessage(warmupMsg);
        }

        // sendAutoAlignCmd
        // sends a command to the spectro to ask it to do an auto align
        public bool sendAutoAlignCmd(int pageLen_mm, int pageSpeed_mmPerSec, int patchWidth_tenth_mm)
        {
            bool rc = false;

            SpectroMessage autoAlignMessage = new SpectroMessage();
            autoAlignMessage.SetAutoAlignParams(pageLen_mm, pageSpeed_mmPerSec, patchWidth_tenth_mm);
            rc = sendMessage(autoAlignMessage);
            m_isAutoAligning = rc;
            return rc;
        }


        // sendLampTimeCmd
        // sends a command to query the lamp time
        public bool sendLampTimeCmd()
        {
            SpectroMessage lampTimeMessage = new SpectroMessage(tk_message_id.msg_LampTime);
            return sendMessage(lampTimeMessage);
        }

        // sendTemperatureCmd
        // sends a command to query the temp sensor reading
        public bool sendTemperatureCmd()
        {
            SpectroMessage tempMessage = new SpectroMessage(tk_message_id.msg_Temperature);
            return sendMessage(tempMessage);
        }

        // sendXPositionCmd
        // sends a command to set the xPosition
        public bool sendXPositionCmd(int position, int speed)
        {
            SpectroMessage xposMessage = new SpectroMessage(position, speed);
            return sendMessage(xposMessage);
        }

        // sendXPositionArrayCmd
        // sends a command to set an array of x positions
        public bool sendXPositionArrayCmd(int[] positions_tenth_mm)
        {
            SpectroMessage xposArrayMessage = new SpectroMessage(positions_tenth_mm);
            return sendMessage(xposArrayMessage);
        }

        // sendConfigFlagsCmd
        // sends a command to tell the ES5000 the host's configuration flags.
        public bool sendConfigFlagsCmd(tk_cfg_flags flags)
        {
            SpectroMessage flagsMessage = new SpectroMessage(flags);
            return sendMessage(flagsMessage);
        }

        // sendDateCmd
        // sends a command to tell the ES5000 the host's date...
        public bool sendDateCmd(DateTime date)
        {
            SpectroMessage dateMessage = new SpectroMessage(date);
            return sendMessage(dateMessage);
        }


        // sendCalDateCmd
        // sends a command to query the ES5000 about the last time it was calibrated...
        public bool sendCalDateCmd()
        {
            SpectroMessage dateMessage = new SpectroMessage(tk_message_id.msg_CalDate);
            return sendMessage(dateMessage);
        }


        // sendADTestCmd
        // sends a command to set the ES5000 in AD test mode..
        public bool sendADTestCmd(int samples)
        {
            SpectroMessage adTest = new SpectroMessage(samples);
            return sendMessage(adTest);
        }




        // sendSlopeOffsetCmd
        // sends a 32-element array of doubles... 16 slopes and 16 offsets...
        public bool sendSlopeOffsetCmd(double[] slopeOffs)
        {
            SpectroMessage msg = new SpectroMessage(tk_message_id.msg_SlopeOffs, slopeOffs);
            return sendMessage(msg);
        }


        public bool sendWhiteVLEDLimitCmd(int limit)
        {
            tk_cmd_vled_limit whiteLimit = new tk_cmd_vled_limit();
            whiteLimit.limit = limit;
            SpectroMessage msg = new SpectroMessage(whiteLimit);
            return sendMessage(msg);
        }

        public bool sendVLEDSlopeOffsetCmd(double[] slopeOffs)
        {
            SpectroMessage msg = new SpectroMessage(tk_message_id.msg_VLEDSlopeOffs, slopeOffs);
            return sendMessage(msg);
        }

        // sendLampCompInfo
        public bool sendLampCompInfo(int stepSamples, int lampOn_msecs,
            int lampOff_msecs, tk_LED_index[] vledIndexes)
        {
            tk_cmd_lampcomp_info lcInfo = new tk_cmd_lampcomp_info();
            lcInfo.stepSamples = stepSamples;
            lcInfo.lampOn_msecs = lampOn_msecs;
            lcInfo.lampOff_msecs = lampOff_msecs;
            lcInfo.vledIndexes = null;
            if (vledIndexes != null)
            {
                int[] indexes = new int[vledIndexes.Length];
                for (int i = 0; i < indexes.Length; i++)
                {
                    indexes[i] = (int)vledIndexes[i];
                }
                lcInfo.vledIndexes = indexes;
            }
            SpectroMessage lcInfoMsg = new SpectroMessage(lcInfo);
            return sendMessage(lcInfoMsg);
        }


        // sendDutyCycleCmd
        public bool sendDutyCycleCmd(int on_msecs, int off_msecs)
        {
            tk_cmd_dutycycle dutyCycle = new tk_cmd_dutycycle();
            dutyCycle.on_msecs = on_msecs;
            dutyCycle.off_msecs = off_msecs;
            SpectroMessage message = new SpectroMessage(dutyCycle);
            return sendMessage(message);
        }

        // sendCorrectionCmd
        // sends the correction matrix and its wavelengths
        public bool sendCorrectionCmd(double[] matrix, double[] wavelengths)
        {
            SpectroMessage message = new SpectroMessage(false, matrix, wavelengths);
            return sendMessage(message);
        }

        // sendLampCmd
        // sends a command to turn on the lamp for a specified number
        // of milliseconds
        public bool sendLampCmd(int duration_msecs)
        {
            tk_cmd_lamp lampCmd;
            lampCmd.timeout_msecs = duration_msecs;
            SpectroMessage lampMessage = new SpectroMessage(lampCmd);
            bool success = sendMessage(lampMessage);
            if (success)
            {
                // A positive duration starts the local timer that clears isLampOn. Zero or a
                // negative duration stops the timer and marks the lamp off at once.
                if (duration_msecs > 0)
                {
                    m_isLampOn = true;
                    m_lampTimer.Interval = duration_msecs;
                    m_lampTimer.Start();
                }
                else
                {
                    m_lampTimer.Stop();
                    m_isLampOn = false;
                }
            }
            return success;
        }

        // sendMeasureConditionCmd
        // inform the spectro that the measurement condition has changed.
        // typically called when the set selection changes.
        public bool sendMeasureConditionCmd(tk_meas_condition measCondition)
        {
            tk_cmd_meas_cond mCond = new tk_cmd_meas_cond();
            mCond.measCond = (int)measCondition;
            SpectroMessage message = new SpectroMessage(mCond);
            bool rc = sendMessage(message);
            if (rc)
            {
                // The undefined condition is sent to the instrument but not stored, and it does
                // not trigger a calibration-date query.
                if (measCondition != tk_meas_condition.undefined)
                {
                    m_measCondition = measCondition;
                    sendCalDateCmd();
                }
            }
            return rc;
        }

        // sendMediaSpeedCmd
        // start sending ng speed to spectro
        public bool sendMediaSpeedCmd(int pageLen_mm, int timeout_msecs, int use_np)
        {
            tk_cmd_mediaSpeed mspd;
            mspd.pageLen_mm = pageLen_mm; // ignored after sent once
            mspd.timeout_msecs = timeout_msecs; // ignored after sent once
            mspd.use_np = use_np;
            mspd.speed_mmPerSec = -1;
            SpectroMessage message = new SpectroMessage(mspd);
            return sendMessage(message);
        }
        public bool sendMediaSpeedCmd(int mmPerSec)
        {
            tk_cmd_mediaSpeed mspd;
            mspd.pageLen_mm = 0; // ignored after sent once
            mspd.timeout_msecs = 0; // ignored after sent once
            mspd.use_np = 0;
            mspd.speed_mmPerSec = mmPerSec;
            SpectroMessage message = new SpectroMessage(mspd);
            return sendMessage(message);
        }

        // sendIPAddrCmd
        // set or get ipaddress
        public bool sendIPAddrCmd(string ipAddr, int option)
        {
            SpectroMessage message = new SpectroMessage(ipAddr, option);
            return sendMessage(message);
        }



        // setPositionAndWait
        // set the transport position, and wait until the transport gets there.
        public void setPositionAndWait(int pos_tenth_mm)
        {
            if (!transportIsConnected())
            {
                return;
            }
            // Position and target are divided by AD_REGISTERS (10), which turns tenths of a
            // millimetre into millimetres before the distance is taken.
            int currentX = getPosition() / AD_REGISTERS;
            int destX = Math.Abs((pos_tenth_mm / AD_REGISTERS) - currentX);
            int speed = m_xSpeed;
            if (speed > 0)
            {
                // Wait time in milliseconds is distance in mm * 1000 / speed in mm/s. Example: 50
                // mm at 100 mm/s gives 500 ms. The thread is blocked for that long.
                int tenthMMDiv = 1000 * destX;
                int msecsToWait = tenthMMDiv / speed;

                setPosition(pos_tenth_mm);
                Thread.Sleep(msecsToWait);
            }
        }

        // setSpotData
        // calculates and stores the last spot measurement
        // as the average of the received data sets
        private void setSpotData(SpectroMessage msg)
        {
            // Interleaved lamp-comp records are removed before averaging so only the measurement
            // records go into the spot value.
            if ((msg.Message.measEvt.dataTypes &
                (int)tk_data_type.tk_ref16LampCompOnly) != 0)
            {
                msg = removeRef16LampCompOnlyData(msg);
            }
            double[] probeData = null;
            tk_message tkMsg = msg.getMessage();

            // check for the last, empty message...
            if (unchecked((int)0x80000002) != tkMsg.hdr.ID)
            {
                return;
            }
            if (tkMsg.measEvt.numRecs < 1)
            {
                return;
            }

            double[] dataSets = null;
            int totalDataSets = 0;

            int recCount = tkMsg.measEvt.numRecs;
            // recCount is capped at the length of the array that will be indexed for this data
            // type, so a numRecs larger than the payload cannot index past the end.
            if (tkMsg.measEvt.dataTypes == (int)tk_data_type.tk_labFast)
            {
                recCount = Math.Min(recCount, tkMsg.measEvt.lab == null ? 0 : tkMsg.measEvt.lab.Length);
            }
            else if (tkMsg.measEvt.dataTypes == (int)tk_data_type.tk_ref16Short ||
                tkMsg.measEvt.dataTypes == (int)tk_data_type.tk_ref16ShortAll)
            {
                recCount = Math.Min(recCount, tkMsg.measEvt.ref16Short == null ? 0 : tkMsg.measEvt.ref16Short.Length);
            }
            else if (tkMsg.measEvt.data != null)
            {
                recCount = Math.Min(recCount, tkMsg.measEvt.data.Length);
            }

            // count events (note if this is a multitarget measurement, numRecs
            // might be more than one (or in the case of ref16, spotData might
            // be null; hence, caller must check numRecs prior to calling)
            for (int evt = 0; evt < recCount; evt++)
            {
                if (tkMsg.measEvt.dataTypes == (int)tk_data_type.tk_labFast)
                {
                    probeData = SpectroMessage.doublesFromTk_lab(tkMsg.measEvt.lab[evt]);
                }
                else if (tkMsg.measEvt.dataTypes == (int)tk_data_type.tk_ref16Short)
                {
                    probeData = SpectroMessage.doublesFromTk_ref16Short(
                                tkMsg.measEvt.ref16Short[evt]);
                }
                else if (tkMsg.measEvt.dataTypes == (int)tk_data_type.tk_ref16ShortAll)
                {
                    probeData = SpectroMessage.doublesFromTk_ref16Short(
                             tkMsg.measEvt.ref16Short[evt]);
                }
                else if (tkMsg.measEvt.data != null)
                {
                    if (tkMsg.measEvt.data.Length != 0)
                    {
                        probeData = SpectroMessage.doublesFromTk_data(
                                tkMsg.measEvt.dataTypes, tkMsg.measEvt.data[evt],
                                    HasLED, SupportsRef16LED);
                    }
                }
                // probeData keeps its value from an earlier iteration when the current record
                // yields none, so a skipped record adds the previous record's values again and
                // counts again.
                if (probeData != null)
                {
                    // if this isn't the first dataset, add...
                    if (dataSets == null)
                    {
                        // The accumulator takes its length from the first record; later records
                        // are assumed to be the same length, since a longer one would overrun
                        // dataSets.
                        dataSets = new double[probeData.Length];
                    }
                    for (int i = 0; i < probeData.Length; i++)
                    {
                        dataSets[i] += probeData[i];
                    }
                    totalDataSets++;
                }
            }

            // Any spot event, even one with no usable records, completes the spot measurement;
            // progress jumps to 100 and isMeasuring clears.
            m_capturedSamples = m_requestedSamples;
            m_isMeasuring = false;

            // When no record gave data, m_spotData keeps the previous reading and its timestamp.
            if (dataSets != null)
            {
                // if there was more than 1 data set, average all the
                // data sets.
                if (totalDataSets > 1)
                {
                    for (int i = 0; i < dataSets.Length; i++)
                    {
                        dataSets[i] /= totalDataSets;
                    }
                }
                m_spotData = new double[dataSets.Length];
                dataSets.CopyTo(m_spotData, 0);
                m_spotDataTime = DateTime.Now;
            }
        }

        // getSpotData
        // gets the last measurement, or null if the last measurement had no data...
        public double[] getSpotData()
        {
            return m_spotData;
        }

        // getSpotDataTime
        // returns the spot data timestamp
        public DateTime getSpotDataTime()
        {
            return m_spotDataTime;
        }


        public bool sendRestorePressCalCmd()
        {
            SpectroMessage calMessage = new SpectroMessage(tk_message_id.msg_RestorePressCal);
            return sendMessage(calMessage);
        }

        public double[] createDefaultSlopeOffs()
        {
            // The first 16 entries are slopes of 1 and the last 16 are offsets of 0, which
            // together apply no change.
            double[] slopeoffs = new double[32];
            int i;
            for (i = 0; i < 16; i++)
            {
                slopeoffs[i] = 1.0; // slopes
            }
            for (i = 16; i < 32; i++)
            {
                slopeoffs[i] = 0.0; // offs
            }
            return slopeoffs;
        }

        public double[] createDefaultMatrix()
        {
            double[] lms = new double[256];
            for (int i = 0; i < 16; i++)
            {
                // Ones are placed on the diagonal (index 17*i) of a 16x16 row-major matrix, giving
                // the identity correction.
                lms[(16 * i) + i] = 1.0;
            }
            return lms;
        }

        public double[] createDefaultWavelengths()
        {
            double[] waves = new double[16] {
                400.0, 420.0, 440.0, 460.0, 480.0, 500.0,
		        520.0, 540.0, 560.0, 580.0, 600.0, 620.0,
		        640.0, 660.0, 680.0, 700.0
            };
            return waves;
        }


        public void BroadcastMessage(SpectroEventType type, SpectroMessage msg)
        {
            if (MessageReceived != null)
            {
                MessageReceived(this, new SpectroEventArgs(type, msg));
            }
        }


        /// <summary>
        /// Tells whether the firmware closes a measurement with an empty measure event. It returns
        /// false only for the rs422_ng modes from firmware 2.0.28 on and for spot mode from 2.0.30
        /// on; every other mode and version returns true.
        /// </summary>
        public bool HasTerminatingNullEvent()
        {
            bool ret = true;
            // early firmware
            // if at least firmware 2.0.28 no more terminating measure event
            if ((m_mode == tk_meas_mode.tkmeas_rs422_ng) ||
             (m_mode == tk_meas_mode.tkmeas_rs422_ng_np) ||
             (m_mode == tk_meas_mode.tkmeas_rs422_ng_npnp))
            {
                if (Utility.CompareVersions(FirmwareVersion, "2.0.28") >= 0)
                {
                    ret = false;
                }
            }
            else if (m_mode == tk_meas_mode.tkmeas_spot)
            {
                if (Utility.CompareVersions(FirmwareVersion, "2.0.30") >= 0)
                {
                    ret = false;
                }
            }
            return ret;
        }


        // sendLEDCurrents
        // send the blue, white and uv currents (in mAmps) -- already calibrated
        public bool sendLEDCurrents(int blue_mAmps,
            int white_mAmps, int uv_mAmps)
        {
            tk_cmd_leds leds;
            leds = new tk_cmd_leds();
            leds.isGet = 0; // set op
            leds.mAmps = new int[3];
            leds.mAmps[0] = blue_mAmps;
            leds.mAmps[1] = white_mAmps;
            leds.mAmps[2] = uv_mAmps;
            return sendMessage(new SpectroMessage(leds));
        }

        // Builds a measure event holding only the odd records
        // (the LAMP COMP ONLY data) of the given message.
        protected virtual tk_event_measure parseRef16LampCompOnlyData(SpectroMessage msg)
        {
            tk_message tkMsg = msg.Message;
            tk_event_measure measEvt = new tk_event_measure();
            // 0x0004 is the data type given to the lamp-comp records pulled out by this method.
            measEvt.dataTypes = 0x0004; // tk_ref16; just take the odd numRecs
            int available = (tkMsg.measEvt.data == null) ? 0 : tkMsg.measEvt.data.Length;
            // Odd records are taken starting at index 1. Example: 5 available records give 5/2 = 2
            // records, from indexes 1 and 3.
            measEvt.numRecs = Math.Max(0, Math.Min(tkMsg.measEvt.numRecs, available)) / 2;
            measEvt.data = new tk_data[measEvt.numRecs];
            int rec = 0;
            for (int i = 1; rec < measEvt.numRecs; i = i + 2)
            {
                measEvt.data[rec] = new tk_data();
                measEvt.data[rec].time = tkMsg.measEvt.data[i].time;
                measEvt.data[rec].val = new int[tkMsg.measEvt.data[i].val.Length];
                for (int j = 0; j < measEvt.data[rec].val.Length; j++)
                {
                    measEvt.data[rec].val[j] = tkMsg.measEvt.data[i].val[j];
                }
                rec++;
            }
            return measEvt;
        }


        /// <summary>
        /// Keeps only the even-indexed records, numbered 0, 2, 4 and so on, and clears the
        /// lamp-comp flag. Example: 6 records give 3, taken from indexes 0, 2 and 4; an odd count
        /// drops the last record.
        /// </summary>
        protected virtual SpectroMessage removeRef16LampCompOnlyData(
            SpectroMessage msg)
        {
            tk_message tkMsg = msg.Message;

            tk_message newTkMsg = new tk_message();
            newTkMsg.hdr.ID = msg.Message.hdr.ID;
            newTkMsg.hdr.seqNumber = msg.Message.hdr.seqNumber;
            // Each removed record is taken as 128 bytes. Example: 6 records reduce the size by 128
            // * 6 / 2 = 384.
            newTkMsg.hdr.size = msg.Message.hdr.size - (128 * tkMsg.measEvt.numRecs / 2);
            newTkMsg.measEvt.dataTypes = tkMsg.measEvt.dataTypes & ~((int)tk_data_type.tk_ref16LampCompOnly);
            int available = (tkMsg.measEvt.data == null) ? 0 : tkMsg.measEvt.data.Length;
            // The count is the smaller of numRecs and the data length, halved with integer
            // division, so it is never negative and a null data array gives zero records.
            newTkMsg.measEvt.numRecs = Math.Max(0, Math.Min(tkMsg.measEvt.numRecs, available)) / 2;
            newTkMsg.measEvt.data = new tk_data[newTkMsg.measEvt.numRecs];
            int rec = 0;
            for (int i = 0; rec < newTkMsg.measEvt.numRecs; i = i + 2)
            {
                newTkMsg.measEvt.data[rec] = new tk_data();
                newTkMsg.measEvt.data[rec].time = tkMsg.measEvt.data[i].time;
                newTkMsg.measEvt.data[rec].val = new int[tkMsg.measEvt.data[i].val.Length];
                for (int j = 0; j < newTkMsg.measEvt.data[rec].val.Length; j++)
                {
                    newTkMsg.measEvt.data[rec].val[j] = tkMsg.measEvt.data[i].val[j];
                }
                rec++;
            }
            return new SpectroMessage() { Message = newTkMsg };
        }
    }
}
