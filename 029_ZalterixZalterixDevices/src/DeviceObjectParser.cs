/*
 * Converts between raw byte buffers exchanged with a device and .NET values, keyed by a type-name
 * string. ParseValue upper-cases the name and dispatches to a private ByteArrayTo... reader. The
 * two ToByteArray overloads encode a value, by name or by runtime type, through ByteArrayFrom...
 * writers. Multi-byte integers are little-endian, dates and times are packed BCD, and floats use
 * the four-byte BinaryReader/BinaryWriter layout. Structured payloads such as measurements, color
 * libraries and Wi-Fi lists are passed to their own types' Deserialize methods or constructors,
 * and the class keeps no fields, so calls do not affect one another.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Zalterix.ColorLibrary;

namespace Zalterix.ZalterixDevices
{
    public class DeviceObjectParser
    {
        public DeviceObjectParser()
        {
        }

        /// <summary>
        /// Builds a little-endian 32-bit value from bytes 0 to 3, shifting byte 3 in first, so
        /// {0x78,0x56,0x34,0x12} gives 0x12345678. The buffer needs at least four bytes. The int
        /// goes negative when byte 3 is 0x80 or more, but the final cast to UInt32 keeps the same
        /// bits.
        /// </summary>
        private UInt32 ByteArrayToUInt32(Byte[] buffer)
        {
            int a = buffer[3];
            a <<= 8;
            a += buffer[2];
            a <<= 8;
            a += buffer[1];
            a <<= 8;
            a += buffer[0];
            return (UInt32)a;
        }

        /// <summary>
        /// Inverse of ByteArrayToUInt32: writes the value little-endian into a new 4-byte array,
        /// least significant byte at index 0, so 0x12345678 becomes {0x78,0x56,0x34,0x12}.
        /// </summary>
        private byte[] ByteArrayFromUInt32(uint val)
        {
            byte[] Buffer = new byte[4];
            int dummy = (int)val;

            // The int is widened to long for the mask; sign extension only touches bits above 31,
            // so the masked top byte is still right for values of 0x80000000 and up.
            Buffer[3] = (byte)((dummy & 0xFF000000L) >> 24);
            Buffer[2] = (byte)((dummy & 0x00FF0000L) >> 16);
            Buffer[1] = (byte)((dummy & 0x0000FF00L) >> 8);
            Buffer[0] = (byte)((dummy & 0x000000FFL));
            return Buffer;
        }

        /// <summary>
        /// Little-endian 16-bit read: {0x34,0x12} gives 0x1234. A one-byte buffer yields that byte
        /// alone, an empty buffer yields 0 instead of throwing, and bytes past index 1 are ignored.
        /// </summary>
        private UInt16 ByteArrayToUInt16(Byte[] buffer)
        {
            return buffer.Length >= 2 ? (UInt16)((buffer[1] << 8) + buffer[0]) :  (buffer.Length >= 1 ? buffer[0] : (UInt16)0);
        }

        /// <summary>
        /// Writes the value low byte first into a new 2-byte array, matching ByteArrayToUInt16.
        /// </summary>
        private byte[] ByteArrayFromUInt16(ushort val)
        {
            byte[] Buffer = new byte[2];
            int dummy = (int)val;

            Buffer[1] = (byte)((val & 0xFF00) >> 8);
            Buffer[0] = (byte)(val & 0x00FF);

            return Buffer;
        }

        /// <summary>
        /// Returns the first byte; an empty buffer throws IndexOutOfRangeException.
        /// </summary>
        private byte ByteArrayToByte(Byte[] buffer)
        {
            return buffer[0];
        }

        private byte[] ByteArrayFromByte(byte val)
        {
            byte[] Buffer = new byte[1];
            Buffer[0] = val;

            return Buffer;
        }

        /// <summary>
        /// Reads at most 12 bytes, stopping at the first zero byte, turns each byte into the char
        /// with that code and trims surrounding whitespace. The catch returns whatever was
        /// collected so far instead of passing the error on.
        /// </summary>
        private String ByteArrayToSerialNumber(Byte[] buffer)
        {
            String dummy = "";

            int i = 0;
            try
            {
                while (i < 12 && i < buffer.Length && buffer[i] != 0)
                {
                    dummy += ((char)buffer[i++]).ToString();
                }
                return dummy.Trim();
            }
            catch
            {
                return dummy.Trim();
            }
        }

        /// <summary>
        /// Builds a fixed 16-byte buffer whose last byte is always zero. Each of the first 15
        /// characters is parsed as one decimal digit and its numeric value stored, so "307" becomes
        /// {3,0,7,0,...}. A non-digit character makes byte.Parse throw FormatException, and
        /// characters past the fifteenth are dropped.
        /// </summary>
        private byte[] ByteArrayFromSerialNumber(string val)
        {
            byte[] Buffer = new byte[16];

            for (int i = 0; i < System.Math.Min(val.Length, 15); i++)
            {
                Buffer[i] = byte.Parse(val.Substring(i, 1));
            }
            for (int i = System.Math.Min(val.Length, 15); i <= 15; i++)
            {
                Buffer[i] = 0;
            }

            return Buffer;

        }

        /// <summary>
        /// Maps the code in byte 0 to a display name; codes 0, 1 and 2 are known, and any other
        /// code falls back to the Basic name.
        /// </summary>
        private String ByteArrayToDeviceType(Byte[] buffer)
        {
            switch (buffer[0])
            {
                case (byte)0x00:
                    return "SpectroDens Basic";

                case (byte)0x01:
                    return "SpectroDens Advanced";

                case (byte)0x02:
                    return "SpectroDens Premium";

                default:
                    return "SpectroDens Basic";
            }
        }

        /// <summary>
        /// Reverse of ByteArrayToDeviceType: an exact, case-sensitive name gives its code, and any
        /// other string is written as 0, the Basic code.
        /// </summary>
        private byte[] ByteArrayFromDeviceType(string val)
        {
            byte[] Buffer = new byte[1];

            switch (val)
            {
                case "SpectroDens Basic":
                    Buffer[0] = (byte)0x00;
                    break;

                case "SpectroDens Advanced":
                    Buffer[0] = (byte)0x01;
                    break;

                case "SpectroDens Premium":
                    Buffer[0] = (byte)0x02;
                    break;

                default:
                    Buffer[0] = (byte)0x00;
                    break;
            }
            return Buffer;
        }

        /// <summary>
        /// Byte 1 is the whole part and byte 0 the hundredths, so {5, 3} gives "3.05" and {12, 1}
        /// gives "1.12". The en-US culture keeps the decimal separator a dot whatever the machine's
        /// locale.
        /// </summary>
        private String ByteArrayToFirmwareVersion(Byte[] buffer)
        {
            float dummy = buffer[1];
            dummy += (float)buffer[0] / 100;
            string Version = String.Format(new System.Globalization.CultureInfo("en-US"), "{0:f2}", dummy);
            // With four or more bytes, bytes 2 and 3 pick a suffix: only byte 2 nonzero appends
            // "G", only byte 3 nonzero appends "A", and both nonzero or both zero add nothing.
            if (buffer.Length >= 4)
            {
                if ((buffer[2] != 0) && (buffer[3] != 0))
                {
                    ;
                }
                else if (buffer[2] != 0)
                {
                    Version += "G";
                }
                else if (buffer[3] != 0)
                {
                    Version += "A";
                }
            }
            return Version;
        }

        /// <summary>
        /// Decodes packed BCD day, month and two-digit year from bytes 0, 1 and 2, so byte 0x24
        /// reads as 4 + 10 * 2 = 24. The year is 2000 plus that value, clamped to 1900..2100. Month
        /// is clamped to 1..12 and day to 1..31 before the DateTime is built. A nibble above 9 can
        /// push a field out of range (0xFF reads as 165), and the clamps pull it back.
        /// </summary>
        private DateTime ByteArrayToDate(Byte[] buffer)
        {
            int year = 2000 + ((buffer[2] & 0x0F) + 10 * (buffer[2] >> 4));
            year = System.Math.Min(2100, System.Math.Max(1900, year));
            int month = ((buffer[1] & 0x0F) + 10 * (buffer[1] >> 4));
            month = System.Math.Min(12, System.Math.Max(1, month));
            int day = ((buffer[0] & 0x0F) + 10 * (buffer[0] >> 4));
            day = System.Math.Min(31, System.Math.Max(1, day));

            DateTime date = new DateTime(year, month, day);
            return date;
        }

        /// <summary>
        /// Packs day, month and year minus 2000 as BCD in the byte order ByteArrayToDate reads; day
        /// 25 becomes (2 &lt;&lt; 4) + 5 = 0x25.
        /// </summary>
        private byte[] ByteArrayFromDate(DateTime val)
        {
            byte[] Buffer = new byte[3];

            // Years outside 2000..2099 do not fit two BCD digits, so byte 2 becomes 0, which
            // ByteArrayToDate reads back as year 2000.
            if (val.Year < 2000 || val.Year > 2099)
            {
                Buffer[2] = 0;
            }
            else
            {
                int year = val.Year - 2000;
                Buffer[2] = (byte)((year / 10 << 4) + year % 10);
            }

            Buffer[1] = (byte)((val.Month / 10 << 4) + val.Month % 10);
            Buffer[0] = (byte)((val.Day / 10 << 4) + val.Day % 10);

            return Buffer;
        }

        /// <summary>
        /// Reads BCD second, minute, hour from bytes 0 to 2, the device's time layout, and attaches
        /// today's date. Values are not clamped, so an out-of-range field throws.
        /// </summary>
        private DateTime ByteArrayToTime(Byte[] buffer)
        {
            int sec = ((buffer[0] & 0x0F) + 10 * (buffer[0] >> 4));
            int min = ((buffer[1] & 0x0F) + 10 * (buffer[1] >> 4));
            int hour = ((buffer[2] & 0x0F) + 10 * (buffer[2] >> 4));

            DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, min, sec);
            return date;
        }

        /// <summary>
        /// Writes second, minute, hour from byte 0 up, the order ByteArrayToTime reads.
        /// </summary>
        private byte[] ByteArrayFromTime(DateTime val)
        {
            byte[] Buffer = new byte[3];

            // Hour 17 packs as (1 << 4) + 7 = 0x17, so the hex digits read as the decimal value.
            Buffer[2] = (byte)((val.Hour / 10 << 4) + val.Hour % 10);
            Buffer[1] = (byte)((val.Minute / 10 << 4) + val.Minute % 10);
            Buffer[0] = (byte)((val.Second / 10 << 4) + val.Second % 10);

            return Buffer;
        }

        /// <summary>
        /// Reads a 4-byte little-endian IEEE 754 single from the start of the buffer. Fewer than
        /// four bytes make BinaryReader throw EndOfStreamException, and extra bytes are ignored.
        /// </summary>
        private float ByteArrayToFloat(Byte[] buffer)
        {
            System.IO.MemoryStream myStream = new System.IO.MemoryStream(buffer);
            System.IO.BinaryReader binReader = new System.IO.BinaryReader(myStream);
            float value = binReader.ReadSingle();
            return value;
        }

        /// <summary>
        /// BinaryWriter writes the value as four little-endian bytes, the layout ByteArrayToFloat
        /// reads back.
        /// </summary>
        private byte[] ByteArrayFromFloat(Single val)
        {
            System.IO.MemoryStream myStream = new System.IO.MemoryStream();
            System.IO.BinaryWriter binWriter = new System.IO.BinaryWriter(myStream);
            binWriter.Write(val);
            // ToArray copies only the written bytes and still works after Close, so the result is
            // exactly four bytes long.
            myStream.Capacity = (int)myStream.Position;
            myStream.Close();
            return myStream.ToArray();
        }

        /// <summary>
        /// Buffers of two bytes or fewer count as no measurement and give null. Otherwise
        /// MeasurementData decodes the bytes and converts them to an SDMeasurement. A decoding
        /// error is written to the console and rethrown unchanged, so callers still see the
        /// original exception.
        /// </summary>
        private SDMeasurement ByteArrayToMeasurementData(Byte[] buffer)
        {
            if (buffer.Length <= 2) return null;

            MeasurementData md = new MeasurementData();
            try
            {
                md.Deserialize(buffer);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to deserialize. Reason: " + ex.Message);
                throw;
            }

            return md.ToSDMeasurement();
        }
    
        // this function returns a list of SD measurements. Make sure your logic take into 
        // account the potential contents of this return value (size varying from 0 to infinity)
        private List<SDMeasurement> ByteArrayToMeasurementList(Byte[] buffer)
        {
            List<SDMeasurement> list = new List<SDMeasurement>();

            // As with a single measurement, two bytes or fewer mean no data, but here the result
            // is an empty list rather than null.
            if (buffer.Length <= 2) return list;
            try
            {
                System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer);
                // Each Deserialize call consumes one record from the shared stream and advances
                // its position. The loop therefore decodes back-to-back records until the buffer
                // is used up, and the list size depends only on how many records the bytes hold.
                while (stream.Position < stream.Length)
                {
                    MeasurementData md = new MeasurementData();
                    md.Deserialize(stream);

                    list.Add(md.ToSDMeasurement());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to deserialize. Reason: " + ex.Message );
                throw;
            }

            return list;
        }

        /// <summary>
        /// Splits the buffer into 6-byte records: byte 0 is the status, byte 1 the device type, and
        /// bytes 2 to 5 a little-endian 32-bit ID. Bytes past the last whole record are ignored, so
        /// 13 bytes give two entries and fewer than 6 give an empty collection.
        /// </summary>
        private MeasurementIDCollection ByteArrayToMeasurementID(Byte[] buffer)
        {
            int amount = buffer.Length / 6;
            MeasurementIDCollection result = new MeasurementIDCollection();

            try
            {
                for (int i = 0; i < amount; i++)
                {
                    MeasurementID mID = new MeasurementID();
                    mID.Status = buffer[i * 6];
                    mID.Device = (DeviceType)buffer[i * 6 + 1];
                    mID.ID = buffer[i * 6 + 2];
                    mID.ID += (uint)buffer[i * 6 + 3] << 8;
                    mID.ID += (uint)buffer[i * 6 + 4] << 16;
                    mID.ID += (uint)buffer[i * 6 + 5] << 24;
                    result.Add(mID);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to deserialize. Reason: " + ex.Message);
                throw;
            }
            
            return result;
        }

        /// <summary>
        /// Each byte becomes one list entry multiplied by 5, so {4, 10} gives [20, 50]; an empty
        /// buffer gives an empty list.
        /// </summary>
        private List<int> ByteArrayToDotGainSetup(Byte[] buffer)
        {
            List<int> returnList = new List<int>();
            for (int i = 0; i < buffer.Length; i++)
            {                
                returnList.Add(buffer[i]*5);
            }
            return returnList;
        }

        /// <summary>
        /// Paper type i.e. 0,01,009.
        /// </summary>
        private String ByteArrayToISOPaperType(Byte[] buffer)
        {
            // Buffers of three bytes or fewer hold no name and give an empty string.
            if (buffer.Length <= 3)
            {
                return "";
            }            

            // Byte 1 holds the name length, and the ASCII text starts at offset 3; bytes 0 and 2
            // are not read.
            int paperTypeLength = buffer[1];
            string dummy = ASCIIEncoding.ASCII.GetString(buffer, 3, paperTypeLength);
            return dummy;
        }

        /// <summary>
        /// Decoding is left entirely to ColorBookStatus.Deserialize, and its exceptions are not
        /// caught here.
        /// </summary>
        private ColorBookStatus ByteArrayToLibraryStatus(Byte[] buffer)
        {
            ColorBookStatus status = new ColorBookStatus();
            status.Deserialize(buffer);
            return status;
        }

        /// <summary>
        /// Reads a little-endian UInt16 record count, then a fixed-size name of
        /// Description.ANZAHL_ZEICHEN_NAME bytes, then that many ColorBookData records. Each record
        /// is converted to an SDMeasurement and added to the library. Any exception during the read
        /// makes the method return null, so a short or malformed buffer never yields a partial
        /// library.
        /// </summary>
        public ColorLibrary ByteArrayToLibrary(Byte[] buffer)
        {
            try
            {
                ColorLibrary libraryData = new ColorLibrary();
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer))
                {
                    using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream))
                    {
                        UInt16 amount = reader.ReadUInt16();
                        Byte[] nameBuffer = new Byte[Description.ANZAHL_ZEICHEN_NAME];

                        for (int i = 0; i < Description.ANZAHL_ZEICHEN_NAME; i++)
                        {
                            nameBuffer[i] = reader.ReadByte();
                            // Nonzero bytes below 32 or from 123 to 159 are replaced with 95, the
                            // underscore. Zero bytes are left as they are and so stay in the
                            // decoded name.
                            if (nameBuffer[i] != 0)
                                if (!(nameBuffer[i] >= 32 && (nameBuffer[i] >= 160 || nameBuffer[i] <= 122)) || nameBuffer[i] > 255)
                                    nameBuffer[i] = 95;
                        }

                        System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                        libraryData.Name = encoding.GetString(nameBuffer);

                        // The records are read from the same MemoryStream the reader wraps,
                        // continuing right after the name bytes.
                        for (int i = 0; i < amount; i++)
                        {
                            ColorBookData cbd = new ColorBookData();
                            cbd.Deserialize(stream);
                            SDMeasurement meas = cbd.ToMeasurement();
                            libraryData.Measurements.Add(meas);
                        }
                    }
                    stream.Close();
                }
                return libraryData;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Byte 1 indexes an eight-entry line-frequency table, and byte 0 is not used. For example,
        /// {x, 3} gives the 60 l/cm entry. A buffer shorter than two bytes, or an index of 8 or
        /// more, gives an empty string.
        /// </summary>
        private String ByteArrayToDotFrequency(Byte[] buffer)
        {
            if (buffer.Length < 2) return "";

            string[] dfs = new string[] {
                "34 l/cm / 85 lpi",
                "40 l/cm / 100 lpi",
                "48 l/cm / 120 lpi",
                "60 l/cm / 150 lpi",
                "70 l/cm / 175 lpi",
                "80 l/cm / 200 lpi",
                "100 l/cm / 250 lpi",
                "120 l/cm / 300 lpi"
            };

            if ( buffer[1] >= 0 && buffer[1] < dfs.Length )
                return dfs[buffer[1]];

            return "";
        }

        /// <summary>
        /// Combines bytes 0 and 1 little-endian, as ByteArrayToUInt16 does, but it needs at least
        /// two bytes and throws IndexOutOfRangeException with fewer.
        /// </summary>
        private UInt16 ByteArrayToWLANEnable(byte[] buffer)
        {
            return (UInt16)(buffer[0] | (buffer[1] << 8));
        }

        /// <summary>
        /// Text that parses gives its address bytes in network order, four for IPv4 and sixteen for
        /// IPv6. Text that does not parse gives four zero bytes, that is 0.0.0.0.
        /// </summary>
        private byte[] ByteArrayFromIPAddress(string ipaddress)
        {
            System.Net.IPAddress ip = new System.Net.IPAddress(new byte[4]);//0.0.0.0
            if (System.Net.IPAddress.TryParse(ipaddress, out ip))
            {
                return ip.GetAddressBytes();
            }
            else
            {
                return new byte[4];
            }
        }

        /// <summary>
        /// Formats the first four bytes as a dotted IPv4 string and ignores extra bytes; fewer than
        /// four bytes give an empty string.
        /// </summary>
        private String ByteArrayToIPAddress(Byte[] buffer)
        {
            if (buffer.Length >= 4)
            {
                return String.Format("{0}.{1}.{2}.{3}", buffer[0], buffer[1], buffer[2], buffer[3]);
            }

            return "";
        }

        /// <summary>
        /// Decodes the whole buffer as UTF-8, the encoding the STRING case of ToByteArray writes.
        /// </summary>
        private String ByteArrayToString(Byte[] buffer)
        {
            return System.Text.Encoding.UTF8.GetString(buffer);
        }

        /// <summary>
        /// The result is typed as object, so callers cast it to WiFiList; parsing happens in its
        /// constructor.
        /// </summary>
        private object ByteArrayToWLANList(byte[] buffer)
        {
            return new WiFiList(buffer);
        }

        #region "ByteArrayFromMeasurementData"

        /// <summary>
        /// Serialization is delegated to MeasurementData.Serialize.
        /// </summary>
        private byte[] ByteArrayFromMeasurementData(MeasurementData val)
        {
            return val.Serialize();
        }
        
        #endregion

        /// <summary>
        /// Encodes val by type name, matched case-insensitively. A null val or an unlisted name
        /// returns null. Numeric cases go through val.ToString() and Parse, so both a number and
        /// its text form are accepted. DATE and TIME need an actual DateTime and throw
        /// InvalidCastException otherwise.
        /// </summary>
        public Byte[] ToByteArray(String atomType, object val)
        {
            if (val == null) return null;

            // Upper-casing with en-US rules lets a name like "uint16" match even under a culture
            // whose upper-case i differs.
            switch (atomType.ToUpper(new System.Globalization.CultureInfo("en-US", false)))
            {
                case "BYTE":
                    return ByteArrayFromByte(Byte.Parse(val.ToString()));

                case "UINT16":
                    return ByteArrayFromUInt16(UInt16.Parse(val.ToString()));
                
                case "UINT32":
                     return ByteArrayFromUInt32(UInt32.Parse(val.ToString()));

                case "SERIALNUMBER":
                     return ByteArrayFromSerialNumber(val.ToString());

                case "DEVICETYPE":
                     return  ByteArrayFromDeviceType(val.ToString());

                case "DATE":
                    return ByteArrayFromDate(((DateTime)val));

                case "TIME":
                    return ByteArrayFromTime((DateTime)val);

                case "FLOAT":
                    return ByteArrayFromFloat(float.Parse(val.ToString()));

                case "SINGLE":
                    return ByteArrayFromFloat(float.Parse(val.ToString()));

                case "IPADDRESS":
                    return ByteArrayFromIPAddress(val.ToString());

                case "STRING":
                    return System.Text.Encoding.UTF8.GetBytes(val.ToString());
            }
            return null;
        }

        /// <summary>
        /// Encodes by runtime type rather than by name: byte, ushort, uint, DateTime (always as a
        /// date, never as a time), float, IPAddress and string. Any other type, including null and
        /// signed integers, returns null.
        /// </summary>
        public Byte[] ToByteArray(object val)
        {
            if (val is Byte)
            {
                return ByteArrayFromByte(byte.Parse(val.ToString()));
            }
            else if (val is UInt16)
            {
                return ByteArrayFromUInt16(UInt16.Parse(val.ToString()));
            }
            else if (val is UInt32)
            {
                return ByteArrayFromUInt32(UInt32.Parse(val.ToString()));
            }
            else if (val is DateTime)
            {
                return ByteArrayFromDate(((DateTime)val));
            }
            else if (val is float)
            {
                return ByteArrayFromFloat(float.Parse(val.ToString()));
            }
            else if (val is System.Net.IPAddress)
            {
                // The IPAddress goes through its text form, so it takes the same path as the named
                // IPADDRESS case.
                return ByteArrayFromIPAddress(val.ToString());
            }
            else if (val is string)
            {
                return System.Text.Encoding.UTF8.GetBytes(val.ToString());
            }

            return null;
        }

 
        /// <summary>
        /// Decoding counterpart of ToByteArray(String, object): the name picks a reader, and the
        /// result comes back boxed for the caller to cast. Unknown names return null.
        /// FIRMWAREVERSION, MEASUREMENTLIST, LIBRARY and several other names can only be decoded
        /// and have no case in ToByteArray.
        /// </summary>
        public object ParseValue(String atomType, Byte[] buffer)
        {
            switch (atomType.ToUpper(new System.Globalization.CultureInfo("en-US", false)))
            {
                case "BYTE":
                    return ByteArrayToByte(buffer);

                case "UINT16":
                    return ByteArrayToUInt16(buffer);

                case "UINT32":
                    return ByteArrayToUInt32(buffer);

                case "SERIALNUMBER":
                    return ByteArrayToSerialNumber(buffer);

                case "DEVICETYPE":
                    return ByteArrayToDeviceType(buffer);

                case "FIRMWAREVERSION":
                    return ByteArrayToFirmwareVersion(buffer);

                case "DATE":
                    return ByteArrayToDate(buffer);

                case "TIME":
                    return ByteArrayToTime(buffer);
                
                case "FLOAT":
                    return ByteArrayToFloat(buffer);

                case "SINGLE":
                    return ByteArrayToFloat(buffer);
                
                case "MEASUREMENTDATA":
                    return ByteArrayToMeasurementData(buffer);

                case "MEASUREMENTLIST":
                    return ByteArrayToMeasurementList(buffer);

                case "MEASUREMENTIDS":
                    return ByteArrayToMeasurementID(buffer);

                case "DOTGAINSETUP":
                    return ByteArrayToDotGainSetup(buffer);

                case "DOTFREQUENCY":
                    return ByteArrayToDotFrequency(buffer);

                case "ISOPAPERTYPE":
                    return ByteArrayToISOPaperType(buffer);

                case "LIBRARYSTATUS":
                    return ByteArrayToLibraryStatus(buffer);

                // The LIBRARY reader catches every exception and returns null, so a malformed
                // buffer gives null here rather than an exception.
                case "LIBRARY":
                    return ByteArrayToLibrary(buffer);

                case "WLANENABLE":
                    return ByteArrayToWLANEnable(buffer);

                case "IPADDRESS":
                    return ByteArrayToIPAddress(buffer);

                case "STRING":
                    return ByteArrayToString(buffer);

                case "WLANLIST":
                    return ByteArrayToWLANList(buffer);
            }

            return null;
        }
    }
}
