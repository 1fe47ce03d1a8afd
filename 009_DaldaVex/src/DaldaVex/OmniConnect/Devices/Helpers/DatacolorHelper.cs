/*
 * Parses the fixed-width ASCII status and setup strings of an instrument into typed objects, and
 * runs one framed command/response exchange through a caller-supplied USB command function.
 * SignCommand builds the outgoing frame: the command text, a four-character placeholder checksum,
 * then the terminator. Sequence sends that frame until the device echoes "*". It then reads data,
 * sending "?" after each reply that fails the checks in TryValidateResponse and "*" once one
 * passes. One five-second deadline, started at the first send, covers both loops. The parsers keep
 * no shared state, and SetupInformation.FromString hands its first 20 characters to
 * Status.FromString.
 */
using System;
using System.Linq;
using System.Text;
using DaldaVex.OmniConnect.Exceptions;
using DaldaVex.OmniConnect.Helpers;

namespace DaldaVex.OmniConnect.Devices.Helpers
{
    internal static class DatacolorHelper
    {
		/// <summary>
		/// Immutable result of parsing a setup string: the nested status plus three trimmed text
		/// fields taken from fixed column positions.
		/// </summary>
		public class SetupInformation
		{
			public Status Status { get; private set; }
			public string ModelName { get; private set; }
			public string ModelNumber { get; private set; }
			public string SerialNumber { get; private set; }

			/// <summary>
			/// The private constructor means instances only come from FromString.
			/// </summary>
			private SetupInformation() { }

			/// <summary>
			/// Requires at least 72 characters, because the serial number ends at index 71.
			/// Characters 20–21 and 52–61 are not read, and anything after index 71 is ignored. A
			/// null argument throws on the Length check before any parsing.
			/// </summary>
			public static SetupInformation FromString(string setupInformationString)
			{
				if (setupInformationString.Length < 72)
				{
					throw new ArgumentException("Invalid length for setup information string", nameof(setupInformationString));
				}

				var out_setupInformation = new SetupInformation();

				// Status.FromString gets exactly 20 characters, which meets its own minimum
				// length. Its exceptions for an unknown trigger or geometry character propagate
				// out of this method.
				out_setupInformation.Status = Status.FromString(setupInformationString.Substring(0, 20));
				out_setupInformation.ModelName = setupInformationString.Substring(22, 20).Trim();
				out_setupInformation.ModelNumber = setupInformationString.Substring(42, 10).Trim();
				out_setupInformation.SerialNumber = setupInformationString.Substring(62, 10).Trim();

				return out_setupInformation;
			}
		}

		/// <summary>
		/// Decoded form of the 20-character status block: one character or short code per field,
		/// mapped to enums. A null error property means the block reported no error for that field.
		/// </summary>
		public class Status
		{
			public string FirmwareVersion { get; private set; }
			public SpecPortSetting SpecPort { get; private set; }
			public ApertureSetting Aperture { get; private set; }
			public CalibrationStatus Calibration { get; private set; }
			public FilterSetting Filter { get; private set; }
			public RemoteTriggerStatus RemoteTrigger { get; private set; }
			public InstrumentGeometrySetting InstrumentGeometry { get; private set; }
			public FirmwareErrorCode? FirmwareError { get; private set; }
			public CalibrationErrorCode? CalibrationError { get; private set; }
			public ViewerErrorCode? ViewerError { get; private set; }
			public MeasurementErrorCode? MeasurementError { get; private set; }
			public SpecPortErrorCode? SpecPortError { get; private set; }
			public ApertureErrorCode? ApertureError { get; private set; }
			public FilterErrorCode? FilterError { get; private set; }
			public InstrumentModelType? InstrumentModel { get; private set; }

			private Status() { }

			/// <summary>
			/// Each field is read from a fixed index. Because the length check guarantees indexes
			/// 0–19 exist, ElementAtOrDefault never falls back to its default here. Most unknown
			/// characters map to a default value or null, but the remote trigger and geometry
			/// fields throw instead.
			/// </summary>
			public static Status FromString(string statusString)
			{
				if (statusString.Length < 20)
				{
					throw new ArgumentException("Invalid length for status string", nameof(statusString));
				}

				var out_status = new Status();

				// Spec. Port
				switch (statusString.ElementAtOrDefault(0))
				{
					case 'E':
						out_status.SpecPort = SpecPortSetting.Excluded;
						break;

					case 'I':
						out_status.SpecPort = SpecPortSetting.Included;
						break;

					default:
						out_status.SpecPort = SpecPortSetting.Unknown;
						break;
				}

				// Aperture
				switch (statusString.ElementAtOrDefault(1))
				{
					case 'U':
						out_status.Aperture = ApertureSetting.USAV;
						break;

					case 'S':
						out_status.Aperture = ApertureSetting.SAV;
						break;

					case 'N':
						out_status.Aperture = ApertureSetting.LAV;
						break;

					case 'X':
						out_status.Aperture = ApertureSetting.XLAV;
						break;

					case 'M':
						out_status.Aperture = ApertureSetting.MAV;
						break;

					// Any character other than U, S, N, X or M becomes VARIABLE.
					default:
						out_status.Aperture = ApertureSetting.VARIABLE;
						break;
				}

				// Calibration
				switch (statusString.ElementAtOrDefault(2))
				{
					case 'B':
						out_status.Calibration = CalibrationStatus.BlackCalibrationOnly;
						break;

					case 'W':
						out_status.Calibration = CalibrationStatus.WhiteCalibrationOnly;
						break;

					case 'E':
						out_status.Calibration = CalibrationStatus.Error;
						break;

					case 'x':
						out_status.Calibration = CalibrationStatus.NotCalibrated;
						break;

					// Any character other than B, W, E or lowercase x counts as fully calibrated.
					default:
						out_status.Calibration = CalibrationStatus.Calibrated;
						break;
				}

				// Filter
				switch (statusString.Substring(3, 3))
				{
					// Indexes 3–5 hold a three-digit code, for example "002" gives Cutoff420nm. An
					// unknown code yields FilterSetting.Error and does not throw.
					case "000":
						out_status.Filter = FilterSetting.NoneUvIncluded;
						break;

					case "001":
						out_status.Filter = FilterSetting.Cutoff400nm;
						break;

					case "002":
						out_status.Filter = FilterSetting.Cutoff420nm;
						break;

					case "003":
						out_status.Filter = FilterSetting.Cutoff460nm;
						break;

					case "004":
						out_status.Filter = FilterSetting.CalibratorPosition500;
						break;

					default:
						out_status.Filter = FilterSetting.Error;
						break;
				}

				// Remote Trigger
				switch (statusString.ElementAtOrDefault(6))
				{
					case 'x':
						out_status.RemoteTrigger = RemoteTriggerStatus.NotPressed;
						break;

					case 'F':
						out_status.RemoteTrigger = RemoteTriggerStatus.Pressed;
						break;

					case 'T':
						out_status.RemoteTrigger = RemoteTriggerStatus.LocalModeNoCommandsPending;
						break;

					case 'M':
						out_status.RemoteTrigger = RemoteTriggerStatus.LocalMOdeTriggerPressedAndMeasurementMade;
						break;

					// Unlike most fields, an unexpected character aborts the whole parse.
					default:
						throw new ArgumentException("Invalid value found for remote trigger status", nameof(statusString));
				}

				// Instrument Geometry
				switch (statusString.ElementAtOrDefault(7))
				{
					// Both '0' and 'x' map to D8. Any other character outside 0–3 throws below.
					case '0':
					case 'x':
						out_status.InstrumentGeometry = InstrumentGeometrySetting.D8;
						break;

					case '1':
						out_status.InstrumentGeometry = InstrumentGeometrySetting.D0;
						break;

					case '2':
						out_status.InstrumentGeometry = InstrumentGeometrySetting.FortyFiveZero;
						break;

					case '3':
						out_status.InstrumentGeometry = InstrumentGeometrySetting.ZeroFortyFive;
						break;

					default:
						throw new ArgumentException("Invalid value found for instrument geometry", nameof(statusString));

				}

				// Calibration Error
				out_status.CalibrationError = statusString.ElementAtOrDefault(8) == 'E'
					? CalibrationErrorCode.Error
					: null;

				// Firmware Error
				switch (statusString.ElementAtOrDefault(9))
				{
					case 'C':
						out_status.FirmwareError = FirmwareErrorCode.CoefficientDataNotLoaded;
						break;

					case 'S':
						out_status.FirmwareError = FirmwareErrorCode.SensorDataNotLoaded;
						break;

					// Only 'C' and 'S' report a firmware error; every other character leaves it
					// null.
					default:
						out_status.FirmwareError = null;
						break;
				}

				// Viewer Error
				switch (statusString.ElementAtOrDefault(10))
				{
					case '1':
						out_status.ViewerError = ViewerErrorCode.NotInUse;
						break;

					case '2':
						out_status.ViewerError = ViewerErrorCode.InUse;
						break;

					case '3':
						out_status.ViewerError = ViewerErrorCode.PositionIndeterminate;
						break;

					case '4':
						out_status.ViewerError = ViewerErrorCode.SensorError;
						break;

					default:
						out_status.ViewerError = null;
						break;
				}

				// Measurement Error
				switch (statusString.ElementAtOrDefault(11))
				{
					case 'E':
						out_status.MeasurementError = MeasurementErrorCode.Error;
						break;

					case 'T':
						out_status.MeasurementError = MeasurementErrorCode.TimedOut;
						break;

					case 'F':
						out_status.MeasurementError = MeasurementErrorCode.F;
						break;

					default:
						out_status.MeasurementError = null;
						break;
				}

				// Spec. Port Error
				switch (statusString.ElementAtOrDefault(13))
				{
					case 'E':
						out_status.SpecPortError = SpecPortErrorCode.PositionNotSupported;
						break;

					case 'T':
						out_status.SpecPortError = SpecPortErrorCode.TimedOut;
						break;

					default:
						out_status.SpecPortError = null;
						break;
				}

				// Aperture Error
				switch (statusString.ElementAtOrDefault(14))
				{
					case 'E':
						out_status.ApertureError = ApertureErrorCode.SizeNotSupported;
						break;

					case 'T':
						out_status.ApertureError = ApertureErrorCode.TimedOut;
						break;

					default:
						out_status.ApertureError = null;
						break;
				}

				// Filter Error
				switch (statusString.ElementAtOrDefault(15))
				{
					case 'E':
						out_status.FilterError = FilterErrorCode.FilterNotSupported;
						break;

					case 'T':
						out_status.FilterError = FilterErrorCode.TimedOut;
						break;

					default:
						out_status.FilterError = null;
						break;
				}

				// Instrument Model
				switch (statusString.ElementAtOrDefault(7))
				{
					// Letters not listed here give a null model rather than an exception.
					case 'a':
						out_status.InstrumentModel = InstrumentModelType.SF300;
						break;

					case 'x':
						out_status.InstrumentModel = InstrumentModelType.SF500;
						break;

					case 's':
						out_status.InstrumentModel = InstrumentModelType.SF600;
						break;

					case 'm':
						out_status.InstrumentModel = InstrumentModelType.Microflash;
						break;

					case 'r':
						out_status.InstrumentModel = InstrumentModelType.Dataflash100Check;
						break;

					case 'e':
						out_status.InstrumentModel = InstrumentModelType.BothElrepho3000AndElrepho1000;
						break;

					case 'f':
						out_status.InstrumentModel = InstrumentModelType.SF450;
						break;

					case 'd':
						out_status.InstrumentModel = InstrumentModelType.DF80;
						break;

					case 'z':
						out_status.InstrumentModel = InstrumentModelType.DF250;
						break;

					case 'h':
						out_status.InstrumentModel = InstrumentModelType.Masters;
						break;

					case 'p':
						out_status.InstrumentModel = InstrumentModelType.R9800;
						break;

					case 'q':
						out_status.InstrumentModel = InstrumentModelType.Both45GAnd45S;
						break;

					case 't':
						out_status.InstrumentModel = InstrumentModelType.Datacolor400;
						break;

					default:
						out_status.InstrumentModel = null;
						break;
				}

				// Firmware Revision
				out_status.FirmwareVersion = statusString.Substring(16, 4);

				// The firmware version is taken raw from the last four characters (16–19) and is
				// not trimmed.
				return out_status;
			}

			public enum ApertureErrorCode
			{
				SizeNotSupported = 0,
				TimedOut = 1
			}

			public enum ApertureSetting
			{
				USAV = 0,
				SAV = 1,
				LAV = 2,
				XLAV = 3,
				MAV = 4,
				XUSAV = 5,
				VARIABLE = 6
			}

			public enum CalibrationErrorCode
			{
				Error = 0
			}

			public enum CalibrationStatus
			{
				BlackCalibrationOnly = 0,
				WhiteCalibrationOnly = 1,
				NotCalibrated = 2,
				Error = 3,
				Calibrated = 4
			}

			public enum FilterErrorCode
			{
				FilterNotSupported = 0,
				TimedOut = 1
			}

			public enum FilterSetting
			{
				NoneUvIncluded = 0,
				Cutoff400nm = 1,
				Cutoff420nm = 2,
				Cutoff460nm = 3,
				CalibratorPosition500 = 4,
				Error = 5
			}

			public enum FirmwareErrorCode
			{
				None,
				SensorDataNotLoaded,
				CoefficientDataNotLoaded
			}

			public enum InstrumentGeometrySetting
			{
				D8 = 0,
				D0 = 1,
				FortyFiveZero = 2,
				ZeroFortyFive = 3
			}

			public enum InstrumentModelType
			{
				SF300 = 0,
				SF500 = 1,
				SF600 = 2,
				Microflash = 3,
				Dataflash100Check = 4,
				BothElrepho3000AndElrepho1000 = 5,
				SF450 = 6,
				DF80 = 7,
				DF250 = 8,
				Masters = 9,
				R9800 = 10,
				Both45GAnd45S = 11,
				Datacolor400 = 12
			}

			public enum MeasurementErrorCode
			{
				Error = 0,
				TimedOut = 1,
				F = 2
			}

			public enum RemoteTriggerStatus
			{
				NotPressed = 0,
				Pressed = 1,
				LocalModeNoCommandsPending = 2,
				LocalMOdeTriggerPressedAndMeasurementMade = 3
			}

			public enum SpecPortErrorCode
			{
				PositionNotSupported = 0,
				TimedOut = 1
			}

			public enum SpecPortSetting
			{
				Included = 0,
				Excluded = 1,
				Unknown = 2
			}

			public enum ViewerErrorCode
			{
				NotInUse = 0,
				InUse = 1,
				PositionIndeterminate = 2,
				SensorError = 3
			}
		}

        /// <summary>
        /// Every outgoing frame ends with these three characters, and every accepted response must
        /// end with them too.
        /// </summary>
        private const string Terminator = ":\r\n";
        private static readonly byte[] TerminatorBytes = Encoding.ASCII.GetBytes(Terminator);

        /// <summary>
        /// Sends "*" plus the terminator and expects a reply, so a caller can use it to
        /// resynchronise with the device.
        /// </summary>
        public static readonly WinUsbDeviceHelper.WinUsbCommand SyncCommand = new WinUsbDeviceHelper.WinUsbCommand
        {
            Type = WinUsbDeviceHelper.WinUsbCommandType.ReadWrite,
            Buffer = Encoding.ASCII.GetBytes($"*{Terminator}")
        };

        /// <summary>
        /// Acknowledges a valid response. It is write-only, so runCommand is not expected to return
        /// data for it.
        /// </summary>
        private static readonly WinUsbDeviceHelper.WinUsbCommand SendAckCommand = new WinUsbDeviceHelper.WinUsbCommand
        {
            Type = WinUsbDeviceHelper.WinUsbCommandType.WriteOnly,
            Buffer = Encoding.ASCII.GetBytes("*")
        };

        /// <summary>
        /// Asks the device to resend after a response fails validation.
        /// </summary>
        private static readonly WinUsbDeviceHelper.WinUsbCommand SendNackCommand = new WinUsbDeviceHelper.WinUsbCommand
        {
            Type = WinUsbDeviceHelper.WinUsbCommandType.WriteOnly,
            Buffer = Encoding.ASCII.GetBytes("?")
        };

        /// <summary>
        /// Has no buffer and only reads, so the device's pending reply is collected without sending
        /// anything.
        /// </summary>
        private static readonly WinUsbDeviceHelper.WinUsbCommand ReadDataCommand = new WinUsbDeviceHelper.WinUsbCommand
        {
            Type = WinUsbDeviceHelper.WinUsbCommandType.ReadOnly,
        };


        /// <summary>
        /// Pads short commands to four characters but does not truncate longer ones. Example: "ST"
        /// becomes "ST  ****:\r\n", which is 11 bytes. The "****" slot is the value
        /// TryValidateResponse treats as "no checksum".
        /// </summary>
        public static byte[] SignCommand(string message)
        {
            var messageArray = Encoding.ASCII.GetBytes(message.PadRight(4, ' '));
            var placeholderArray = Encoding.ASCII.GetBytes("****");

            return messageArray.Concat(placeholderArray).Concat(TerminatorBytes).ToArray();
        }

        /// <summary>
        /// Layout is payload, then a four-character hexadecimal checksum, then the terminator, so
        /// the last 7 characters are fixed.
        /// </summary>
        private static bool TryValidateResponse(byte[] rawData, out string payload)
        {
            payload = string.Empty;
            // Eleven bytes means at least four payload characters in front of the seven-character
            // trailer.
            if (rawData.Length < 11) { return false; }

            var responseString = Encoding.ASCII.GetString(rawData);
            if (!responseString.EndsWith(Terminator)) { return false; }

            // The checksum sits just before the terminator, and everything before it is payload.
            var suppliedCheckSum = responseString.Substring(responseString.Length - 7, 4);
            var responsePayload = responseString.Substring(0, responseString.Length - 7);
            // The sum of the character codes kept to 16 bits. Example: "ABCD" gives 65+66+67+68 =
            // 266, which is "010A", so "ABCD010A:\r\n" validates.
            var calculatedChecksum = responsePayload.Aggregate((ushort)0, (current, c) => (ushort)((current + c) & 0xFFFF));
            // A "****" checksum skips verification. Otherwise the hex comparison ignores case, so
            // "010a" also matches.
            if (suppliedCheckSum != "****" && !string.Equals(calculatedChecksum.ToString("X4"), suppliedCheckSum, StringComparison.OrdinalIgnoreCase)) { return false; }

            payload = responsePayload;
            return true;
        }

        /// <summary>
        /// The returned string is the validated payload without its checksum and terminator. It
        /// throws OperationTimeoutException if the echo or a valid response has not arrived within
        /// five seconds.
        /// </summary>
        public static string Sequence(Func<WinUsbDeviceHelper.WinUsbCommand, byte[]> runCommand, byte[] command)
        {
            // startTime is not reset between the two loops, so the echo wait and the read retries
            // share the same five seconds.
            var timeToWait = TimeSpan.FromMilliseconds(5000D);
            var startTime = DateTime.Now;
            string echo;

            // The command is resent until the entire reply is exactly "*". The deadline is checked
            // after each call, so at least one send always happens.
            do
            {
                echo = Encoding.ASCII.GetString(runCommand(new WinUsbDeviceHelper.WinUsbCommand { Type = WinUsbDeviceHelper.WinUsbCommandType.ReadWrite, Buffer = command }));
                if ((DateTime.Now - startTime) > timeToWait) { throw new OperationTimeoutException(); }
            }
            while (echo != "*");

            string response;
            // Each failed read is answered with a NACK before the next read, and the loop stops
            // only on a valid frame or the deadline.
            while (!TryValidateResponse(runCommand(ReadDataCommand), out response))
            {
                runCommand(SendNackCommand);
                if ((DateTime.Now - startTime) > timeToWait) { throw new OperationTimeoutException(); }
            }

            // The ACK is sent before returning, so the device sees the exchange as complete.
            runCommand(SendAckCommand);
            return response;

        }
    }
}
