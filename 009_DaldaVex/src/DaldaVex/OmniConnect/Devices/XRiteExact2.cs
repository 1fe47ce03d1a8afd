/*
 * Drives a USB color device: responses come back as a start byte, a 4-byte big-endian length and
 * an ASCII payload, which the private RunCommand unwraps. The constructor starts a 200 ms polling
 * loop right away. Each tick asks whether a measurement is done, and only a reply of exactly "MEAS
 * 0x00" triggers four reflectance reads, M0 to M3, delivered together through MeasurementReceived.
 * Exceptions from the loop surface through InternalError rather than being thrown. Version and
 * serial are queried once and then cached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DaldaVex.OmniConnect.Attributes;
using DaldaVex.OmniConnect.Helpers;
using DaldaVex.OmniConnect.Interfaces;

namespace DaldaVex.OmniConnect.Devices
{
    public class XRiteExact2 : WinUsbDeviceHelper, IZeroFortyFiveDevice
    {
        private readonly AsyncPollingHelper _pollingHelper;
        private string _version;
        private string _serial;

        public string Path { get; }
        public string Name { get; } = "X-Rite eXact 2";

		public event EventHandler<ReadOnlyDictionary<MeasurementType, double[]>> MeasurementReceived;
		public event EventHandler<Exception> InternalError;

        /// <summary>
        /// Decodes the reply: byte 0 is skipped, bytes 1–4 are reversed and read as an int, giving
        /// a big-endian length on a little-endian host, and that many bytes from offset 5 become
        /// ASCII. For example, a length of 00 00 00 0C yields the 12 payload bytes 5–16. Take stops
        /// early if the reply is shorter.
        /// </summary>
        private string RunCommand(WinUsbCommand command)
        {
            var response = base.RunCommand(command);
            return Encoding.ASCII.GetString(response.Skip(5).Take(BitConverter.ToInt32(response.Skip(1).Take(4).Reverse().ToArray(), 0)).ToArray());
        }

        public XRiteExact2(string devicePath) : base(devicePath)
        {
            Path = devicePath;

            // Polling starts inside the constructor, so events can fire as soon as construction
            // returns, before any handler is attached.
            _pollingHelper = new AsyncPollingHelper
            {
                LoopTimeMs = 200,
                ExceptionHandler = e => InternalError?.Invoke(this, e),
                Action = () =>
                {
                    if (RunCommand(Command.GetMeasurementDone) != "MEAS 0x00")
                    {
                        return;
                    }

					// The four reads run one after another on the polling thread, in the order M0,
					// M1, M2, M3.
					MeasurementReceived?.Invoke(this, new ReadOnlyDictionary<MeasurementType, double[]>(new Dictionary<MeasurementType, double[]> { { MeasurementType.M0, ReadRemission(Command.GetM0Ref) }, { MeasurementType.M1, ReadRemission(Command.GetM1Ref) }, { MeasurementType.M2, ReadRemission(Command.GetM2Ref) }, { MeasurementType.M3, ReadRemission(Command.GetM3Ref) } }));
                }
            };

			_pollingHelper.Start();
        }
        
		/// <summary>
		/// Pulls every number with a decimal point and four following digits from the reply, parsed
		/// invariantly, and divides it by 100. For example, "45.1234" gives 0.451234. A reply with
		/// no matches yields an empty array.
		/// </summary>
		private double[] ReadRemission(WinUsbCommand command)
        {
            return Regex.Matches(RunCommand(command), @"\d+\.\d\d\d\d").Cast<Match>().Select(match => double.Parse(match.Value, System.Globalization.CultureInfo.InvariantCulture) / 100).ToArray();
        }
        /// <summary>
        /// Stops polling before disposing the base device.
        /// </summary>
        public new void Dispose()
        {
			_pollingHelper.Stop();
            base.Dispose();
        }


        /// <summary>
        /// Caches the first x.y.z match. If nothing matches, the empty string is cached, so the
        /// device is not queried again.
        /// </summary>
        public string GetVersion()
        {
            return _version ?? (_version = Regex.Match(RunCommand(Command.GetVersion), @"\d+\.\d+\.\d+").Groups[0].Value);
        }

        /// <summary>
        /// Drops the first 15 characters of the reply. A reply shorter than that throws
        /// ArgumentOutOfRangeException, and nothing is cached.
        /// </summary>
        public string GetSerial()
        {
            return _serial ?? (_serial = RunCommand(Command.GetSerial).Substring(15).Trim());
        }

        [NotSupported]
        public void SetMeasurementType(MeasurementType measurementCondition)
        {
            throw new NotImplementedException();
        }
        [NotSupported]
        public MeasurementType GetMeasurementType()
        {
            throw new NotImplementedException();
        }
        [NotImplemented]
        public void DoWhiteTileCalibration()
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Command frames are built once, at type initialization, and shared by every instance.
        /// </summary>
        private static class Command
        {
            private const byte StartByte = 0x7E;
            private const byte StopByte = 0x7F;

            /// <summary>
            /// Frames a message as StartByte, a 4-byte big-endian length, the payload and StopByte.
            /// For example, a 7-byte message becomes 7E 00 00 00 07, the payload, then 7F, 12 bytes
            /// in all.
            /// </summary>
            private static byte[] BuildMessageBuffer(byte[] message)
            {
                var msgLen = BitConverter.IsLittleEndian
                    ? BitConverter.GetBytes(message.Length).Reverse()
                    : BitConverter.GetBytes(message.Length);
                var buffer = new List<byte> { StartByte };
                buffer.AddRange(msgLen);
                buffer.AddRange(message);
                buffer.Add(StopByte);
                return buffer.ToArray();
            }
			
			//\n meas done?
			public static readonly WinUsbCommand GetMeasurementDone = new WinUsbCommand
			{
				Buffer = BuildMessageBuffer(new byte[] { 0x0a, 0x6d, 0x65, 0x61, 0x73, 0x20, 0x64, 0x6f, 0x6e, 0x65, 0x3f })
			};
			public static readonly WinUsbCommand GetVersion = new WinUsbCommand
			{
				Buffer = BuildMessageBuffer(new byte[] { 0x76, 0x65, 0x72, 0x73, 0x69, 0x6f, 0x6e })
			};
			public static readonly WinUsbCommand GetSerial = new WinUsbCommand
			{
				Buffer = BuildMessageBuffer(new byte[] { 0x53, 0x65, 0x72, 0x69, 0x61, 0x6c, 0x4e, 0x75, 0x6d, 0x20, 0x47, 0x65, 0x74, 0x20, 0x49, 0x6e, 0x73, 0x74 })
			};
			public static readonly WinUsbCommand GetM0Ref = new WinUsbCommand
			{
				Buffer = BuildMessageBuffer(new byte[] { 0x4d, 0x65, 0x61, 0x73, 0x20, 0x47, 0x65, 0x74, 0x20, 0x52, 0x65, 0x66, 0x6c, 0x73, 0x20, 0x4d, 0x30 })
			};
			public static readonly WinUsbCommand GetM1Ref = new WinUsbCommand
			{
				Buffer = BuildMessageBuffer(new byte[] { 0x4d, 0x65, 0x61, 0x73, 0x20, 0x47, 0x65, 0x74, 0x20, 0x52, 0x65, 0x66, 0x6c, 0x73, 0x20, 0x4d, 0x31 })
			};
			public static readonly WinUsbCommand GetM2Ref = new WinUsbCommand
			{
				Buffer = BuildMessageBuffer(new byte[] { 0x4d, 0x65, 0x61, 0x73, 0x20, 0x47, 0x65, 0x74, 0x20, 0x52, 0x65, 0x66, 0x6c, 0x73, 0x20, 0x4d, 0x32 })
			};
			public static readonly WinUsbCommand GetM3Ref = new WinUsbCommand
			{
				Buffer = BuildMessageBuffer(new byte[] { 0x4d, 0x65, 0x61, 0x73, 0x20, 0x47, 0x65, 0x74, 0x20, 0x52, 0x65, 0x66, 0x6c, 0x73, 0x20, 0x4d, 0x33 })
			};
		}
    }
}
