/*
 * Talks to a 0/45 measuring instrument over WinUSB using framed ASCII commands. Command holds
 * prebuilt request frames, and the private RunCommand strips the reply frame down to its ASCII
 * payload. A 200 ms polling loop asks whether a measurement is done. When it is, the loop reads
 * the filter position and raises MeasurementReceived with either one or three reflectance arrays
 * parsed by ReadRemission. Version and serial are fetched on first use and cached. Dispose stops
 * polling before releasing the USB helper.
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
    public class XRiteExact1 : WinUsbDeviceHelper, IZeroFortyFiveDevice
    {
        /// <summary>
        /// Frames are built once, when the static class initializes, and every instance shares
        /// them. Each payload is wrapped by BuildMessageBuffer.
        /// </summary>
        private static class Command
        {
            private const byte StartByte = 0x7e;
            private const byte StopByte = 0x7f;

            /// <summary>
            /// Frame layout: start byte, four-byte big-endian payload length, payload, stop byte.
            /// For a 10-byte payload the frame is 7E 00 00 00 0A, then the 10 bytes, then 7F, 16
            /// bytes in total. GetBytes is reversed on little-endian hosts so that the most
            /// significant length byte always comes first.
            /// </summary>
            private static byte[] BuildMessageBuffer(byte[] message)
            {
                var messageLength = BitConverter.IsLittleEndian
                    ? BitConverter.GetBytes(message.Length).Reverse()
                    : BitConverter.GetBytes(message.Length);

                var messageBuffer = new List<byte> {StartByte};
                messageBuffer.AddRange(messageLength);
                messageBuffer.AddRange(message);
                messageBuffer.Add(StopByte);
                
                return messageBuffer.ToArray();
            }

            public static readonly WinUsbCommand GetMeasurementDone = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x6D, 0x65, 0x61, 0x73, 0x20, 0x64, 0x6F, 0x6E, 0x65, 0x3F
                })
            };

            public static readonly WinUsbCommand GetMeasurementFilterPosition = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x4D, 0x65, 0x61, 0x73, 0x20, 0x47, 0x65, 0x74, 0x20, 0x46, 0x69, 0x6C, 0x74, 0x65, 0x72, 0x50,
                    0x6F,
                    0x73, 0x69, 0x74, 0x69, 0x6F, 0x6E
                })
            };

            public static readonly WinUsbCommand GetTaskListState = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x54, 0x61, 0x73, 0x6B, 0x4C, 0x69, 0x73, 0x74, 0x53, 0x74, 0x61, 0x74, 0x65, 0x20, 0x47, 0x65,
                    0x74
                })
            };

            public static readonly WinUsbCommand GetMeasAverage = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x4D, 0x65, 0x61, 0x73, 0x20, 0x47, 0x65, 0x74, 0x20, 0x41, 0x76, 0x65, 0x72, 0x61, 0x67, 0x65
                })
            };

            public static readonly WinUsbCommand GetMenu = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x6D, 0x65, 0x6E, 0x75, 0x20, 0x67, 0x65, 0x74
                })
            };

            public static readonly WinUsbCommand MenuGoSync = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x4D, 0x65, 0x6E, 0x75, 0x20, 0x47, 0x6F, 0x20, 0x53, 0x79, 0x6E, 0x63
                })
            };

            public static readonly WinUsbCommand MenuDone = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x4D, 0x45, 0x4E, 0x55, 0x20, 0x44, 0x4F, 0x4E, 0x45, 0x3F
                })
            };

            public static readonly WinUsbCommand GetSampleIlluminantFilter0 = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x53, 0x61, 0x6D, 0x70, 0x6C, 0x65, 0x20, 0x47, 0x65, 0x74, 0x20, 0x49, 0x6C, 0x6C, 0x75, 0x6D,
                    0x46,
                    0x69, 0x6C, 0x74, 0x65, 0x72, 0x20, 0x30
                })
            };

            public static readonly WinUsbCommand GetCalStatus = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x43, 0x61, 0x6C, 0x53, 0x74, 0x61, 0x74, 0x75, 0x73, 0x20, 0x47, 0x65, 0x74
                })
            };

            public static readonly WinUsbCommand GetVersion = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x76, 0x65, 0x72, 0x73, 0x69, 0x6F, 0x6E
                })
            };

            public static readonly WinUsbCommand GetSerial = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x53, 0x65, 0x72, 0x69, 0x61, 0x6C, 0x4E, 0x75, 0x6D, 0x20, 0x47, 0x65, 0x74, 0x20, 0x49, 0x6E,
                    0x73,
                    0x74
                })
            };

            public static readonly WinUsbCommand GetM0Ref = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x53, 0x61, 0x6D, 0x70, 0x6C, 0x65, 0x20, 0x47, 0x65, 0x74, 0x20, 0x52, 0x65, 0x66, 0x6C, 0x20,
                    0x30,
                    0x20, 0x4D, 0x30
                })
            };

            public static readonly WinUsbCommand GetM1Ref = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x53, 0x61, 0x6D, 0x70, 0x6C, 0x65, 0x20, 0x47, 0x65, 0x74, 0x20, 0x52, 0x65, 0x66, 0x6C, 0x20,
                    0x30,
                    0x20, 0x4D, 0x31
                })
            };

            public static readonly WinUsbCommand GetM2Ref = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x53, 0x61, 0x6D, 0x70, 0x6C, 0x65, 0x20, 0x47, 0x65, 0x74, 0x20, 0x52, 0x65, 0x66, 0x6C, 0x20,
                    0x30,
                    0x20, 0x4D, 0x32
                })
            };

            public static readonly WinUsbCommand GetM3Ref = new()
            {
                Buffer = BuildMessageBuffer(new byte[]
                {
                    0x53, 0x61, 0x6D, 0x70, 0x6C, 0x65, 0x20, 0x47, 0x65, 0x74, 0x20, 0x52, 0x65, 0x66, 0x6C, 0x20,
                    0x30,
                    0x20, 0x4D, 0x33
                })
            };
        }

        public string Path { get; }

        public string Name => "X-Rite eXact";

        public event EventHandler<ReadOnlyDictionary<MeasurementType, double[]>> MeasurementReceived;
        public event EventHandler<Exception> InternalError;

        /// <summary>
        /// Static, so every instance reads and writes one shared value; the initializer supplies
        /// the default text.
        /// </summary>
        public static string UvFilterErrorString
        {
            get;
            set;
        } = "UV filter set to the incorrect position";

        /// <summary>
        /// Hides the base method, returning text instead of raw bytes. Byte 0 of the reply is
        /// skipped. Bytes 1–4 are reversed and read as the payload length, and that many bytes from
        /// offset 5 are decoded as ASCII. For a length of 9, bytes 5–13 form the string, and the
        /// trailing stop byte is ignored.
        /// </summary>
        private string RunCommand(WinUsbCommand command)
        {
            var output = base.RunCommand(command);

            return Encoding.ASCII.GetString(output.Skip(5).Take(BitConverter.ToInt32(output.Skip(1)
                .Take(4).Reverse().ToArray(), 0)).ToArray());
        }

        private readonly AsyncPollingHelper _pollingHelper;

        public XRiteExact1(string devicePath) : base(devicePath)
        {
            Path = devicePath;
            // Each tick runs one whole request/response sequence. An exception at any step becomes
            // InternalError, and that tick raises no measurement.
            _pollingHelper = new AsyncPollingHelper
            {
                LoopTimeMs = 200,
                ExceptionHandler = e => InternalError?.Invoke(this, e),
                Action = () =>
                {
                    var measurementDone = RunCommand(Command.GetMeasurementDone);
                    // Only the exact reply "MEAS 0x00" continues; any other reply ends the tick
                    // quietly until the next poll.
                    if (measurementDone != "MEAS 0x00") return;

                    var measurementFilterPos = RunCommand(Command.GetMeasurementFilterPosition);
                    // The text from index 10 onward must equal "1" exactly. In that case only the
                    // M1 reference is read, under UvExcluded_D50. Any other value reads M0, M2 and
                    // M3 as three entries in one event.
                    if (measurementFilterPos.Substring(10).Equals("1"))
                    {
                        MeasurementReceived?.Invoke(this, new ReadOnlyDictionary<MeasurementType, double[]>(
                            new Dictionary<MeasurementType, double[]>
                            {
                                {MeasurementType.UvExcluded_D50, ReadRemission(Command.GetM1Ref)}
                            }));
                    }
                    else
                    {
                        MeasurementReceived?.Invoke(this, new ReadOnlyDictionary<MeasurementType, double[]>(
                            new Dictionary<MeasurementType, double[]>
                            {
                                {MeasurementType.UvIncluded_D50, ReadRemission(Command.GetM0Ref)},
                                {MeasurementType.UvCut_D50, ReadRemission(Command.GetM2Ref)},
                                {MeasurementType.Polarized_D50, ReadRemission(Command.GetM3Ref)}
                            }));
                    }
                }
            };

            _pollingHelper.Start();
        }

        /// <summary>
        /// Collects every number in the reply that has at least one integer digit and exactly four
        /// decimal digits after the point. A longer fraction is cut to its first four digits, and a
        /// number with fewer decimals is skipped. Each value is divided by 100, so "45.1234" gives
        /// 0.451234. Parsing uses the invariant culture so the '.' separator works under any
        /// locale. The array length equals the number of matches.
        /// </summary>
        private double[] ReadRemission(WinUsbCommand command)
        {
            return Regex.Matches(RunCommand(command), @"\d+\.\d\d\d\d").Cast<Match>()
                .Select(match => double.Parse(match.Value, System.Globalization.CultureInfo.InvariantCulture) / 100)
                .ToArray();
        }

        /// <summary>
        /// Stops the polling loop before the base releases the connection that the loop's commands
        /// use. Because this hides rather than overrides, a call through a WinUsbDeviceHelper-typed
        /// reference runs only the base Dispose.
        /// </summary>
        public new void Dispose()
        {
            _pollingHelper.Stop();
            base.Dispose();
        }

        private string _version;

        /// <summary>
        /// Keeps the first x.y.z number found in the reply. With no match, Value is an empty
        /// string, which is not null, so that empty result is cached as well.
        /// </summary>
        public string GetVersion()
        {
            return _version ?? (_version = Regex.Match(RunCommand(Command.GetVersion), @"\d+\.\d+\.\d+").Groups[0]
                .Value);
        }

        private string _serial;

        public string GetSerial()
        {
            // Drops the first 15 characters of the reply, trims surrounding whitespace and caches
            // what remains.
            return _serial ?? (_serial = RunCommand(Command.GetSerial).Substring(15).Trim());
        }

        /// <summary>
        /// NotSupported marks members the device cannot provide; calling one throws.
        /// </summary>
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

        /// <summary>
        /// NotImplemented marks a calibration that is declared but not provided; calling it throws.
        /// </summary>
        [NotImplemented]
        public void DoWhiteTileCalibration()
        {
            throw new NotImplementedException();
        }
    }
}
