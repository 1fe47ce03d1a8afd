using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Zalterix.ColorLibrary;
using Xunit;

namespace Zalterix.ZalterixDevices.Tests
{
    public class DeviceObjectParserTests
    {
        [Fact]
        public void ValuesWrittenWithToByteArrayReadBackWithParseValue()
        {
            DeviceObjectParser parser = new DeviceObjectParser();

            Assert.Equal((byte)200, parser.ParseValue("BYTE", parser.ToByteArray("BYTE", 200)));
            Assert.Equal((ushort)0x1234, parser.ParseValue("UINT16", parser.ToByteArray("uint16", 0x1234)));
            Assert.Equal(0x80000001u, parser.ParseValue("UINT32", parser.ToByteArray(0x80000001u)));
            Assert.Equal(1.25f, parser.ParseValue("FLOAT", parser.ToByteArray(1.25f)));
            Assert.Equal(new DateTime(2023, 12, 25), parser.ParseValue("DATE", parser.ToByteArray("DATE", new DateTime(2023, 12, 25))));
            DateTime time = (DateTime)parser.ParseValue("TIME", parser.ToByteArray("TIME", new DateTime(2023, 12, 25, 13, 45, 7)));
            Assert.Equal(new TimeSpan(13, 45, 7), time.TimeOfDay);
            Assert.Equal("SpectroDens Premium", parser.ParseValue("DEVICETYPE", parser.ToByteArray("DEVICETYPE", "SpectroDens Premium")));
            Assert.Equal("127.0.0.1", parser.ParseValue("IPADDRESS", parser.ToByteArray("IPADDRESS", "127.0.0.1")));
            Assert.Equal("Cyan 100 %", parser.ParseValue("STRING", parser.ToByteArray("Cyan 100 %")));
        }

        /// <summary>A library as the device sends it: entry count, 16-byte name, colour-book records.</summary>
        private static byte[] LibraryBytes(string name, params SDMeasurement[] measurements)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            writer.Write((ushort)measurements.Length);
            byte[] nameBytes = new byte[Description.ANZAHL_ZEICHEN_NAME];
            for (int i = 0; i < name.Length; i++)
                nameBytes[i] = (byte)name[i];
            writer.Write(nameBytes);
            foreach (SDMeasurement m in measurements)
                writer.Write(new ColorBookData(m).Serialize());
            return ms.ToArray();
        }

        private static SDMeasurement Measurement(string name, double remission)
        {
            SDMeasurement m = new SDMeasurement();
            m.Name = name;
            m.Illuminant = IlluminantType.D50;
            m.Observer = ObserverType.CIE_1931;
            m.MeasurementMode = MeasurementModeType.CIELab;
            for (int i = 0; i < m.NumberRemissionValues; i++)
                m.RemissionValue.Values[i] = remission;
            return m;
        }

        [Fact]
        public void ByteArrayToLibraryReadsNameAndEntries()
        {
            byte[] bytes = LibraryBytes("Spot\u007fBook", Measurement("Red 032", 0.25), Measurement("Blue 072", 0.5));

            ColorLibrary library = new DeviceObjectParser().ByteArrayToLibrary(bytes);

            // A name byte outside the accepted range becomes '_'.
            Assert.Equal("Spot_Book", library.Name);
            Assert.Equal(2, library.Measurements.Count);
            Assert.Equal("Red 032", library.Measurements[0].Name);
            Assert.Equal("Blue 072", library.Measurements[1].Name);
            Assert.Equal(0.5, library.Measurements[1].RemissionValue.Values[30], 4);
            Assert.Equal(IlluminantType.D50, library.Measurements[1].Illuminant);
        }

        [Fact]
        public void ByteArrayToLibraryDoesNotTakeTheConditionOfAnEntryAsItsDensityFilter()
        {
            SDMeasurement m = Measurement("Red 032", 0.25);
            m.MeasurementCondition = MeasurementConditionType.M1;

            SDMeasurement entry = new DeviceObjectParser().ByteArrayToLibrary(LibraryBytes("Spot", m)).Measurements[0];

            Assert.Equal(MeasurementConditionType.M1, entry.MeasurementCondition);
            Assert.Equal(FilterType.NONE_FILTER, entry.CMYKValue.Filter);
        }

        [Fact]
        public void ByteArrayToLibraryReturnsNullForAShortBuffer()
        {
            byte[] bytes = LibraryBytes("Spot", Measurement("Red 032", 0.25));
            Array.Resize(ref bytes, bytes.Length - 10);

            Assert.Null(new DeviceObjectParser().ByteArrayToLibrary(bytes));
        }

        /// <summary>
        /// Connects a WiFi link to a device on this machine (control 5000, bulk 5001, events 5002)
        /// and hands the test the link and the device's end of the bulk channel.
        /// </summary>
        private static void WithWiFiDevice(Action<WiFi, Socket> test)
        {
            TcpListener[] listeners = new TcpListener[3];
            WiFi wifi = new WiFi();
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    listeners[i] = new TcpListener(IPAddress.Loopback, 5000 + i);
                    listeners[i].Start();
                }
                Assert.True(wifi.Connect("127.0.0.1"));
                using (Socket bulk = listeners[1].AcceptSocket())
                    test(wifi, bulk);
            }
            finally
            {
                wifi.Disconnect();
                foreach (TcpListener listener in listeners)
                    listener?.Stop();
            }
        }

        /// <summary>A bulk block: ID, total length, packet number, payload, checksum.</summary>
        private static byte[] BulkBlock(ushort id, params byte[] payload)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            writer.Write(id);
            writer.Write(2 + 4 + 4 + payload.Length + 4);
            writer.Write(0);
            writer.Write(payload);
            writer.Write(0);
            return ms.ToArray();
        }

        [Fact]
        public void TwoBulkBlocksArrivingTogetherReachTheHandlersAsTwoMessages()
        {
            WithWiFiDevice((wifi, bulk) =>
            {
                List<byte[]> received = new List<byte[]>();
                wifi.OnDeviceMessageHandler += (sender, e) =>
                {
                    if (e.MessageName == "BulkMessage")
                        lock (received) received.Add((byte[])e.Parameters);
                };
                byte[] first = BulkBlock(0x5001, 1, 2, 3), second = BulkBlock(0x5002, 4, 5);

                bulk.Send(first.Concat(second).ToArray());

                for (int i = 0; i < 100 && received.Count < 2; i++)
                    Thread.Sleep(20);
                lock (received) Assert.Equal(new[] { first, second }, received);
            });
        }

        [Fact]
        public void ABulkChannelClosedByTheDeviceLetsTheKeepAliveAge()
        {
            WithWiFiDevice((wifi, bulk) =>
            {
                bulk.Shutdown(SocketShutdown.Send);

                Thread.Sleep(300);
                DateTime stamp = wifi.WiFiKeepAlive;
                Thread.Sleep(300);
                Assert.Equal(stamp, wifi.WiFiKeepAlive);
            });
        }
    }
}
