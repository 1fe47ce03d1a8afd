/*
 * Defines fixed-layout binary records for talking to a measuring device: size constants, a
 * packed-decimal date/time record, a color-book status header, a per-measurement color-book
 * record, and Wi-Fi scan results. Each record reads its fields in a fixed order with BinaryReader,
 * which is little-endian. TimeDateData and ColorBookData also write their fields back in that same
 * order, so a field added or moved on one side must be matched on the other. ColorBookStatus reads
 * MaximumColorBooks first and then uses it to size every per-book list that follows in the same
 * stream. ColorBookData converts between the raw record and an SDMeasurement by scaling integers,
 * while WiFiList cuts a response buffer into 35-byte entries that WiFiListItem decodes.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Zalterix.ZalterixDevices
{
    // Konstanten
    public class Description
    {
        public Description()
        {
        }
        /// <summary>
        /// ANZAHL_ZEICHEN_NAME and ANZAHL_SPEKT_WERTE set the widths of the name and spectral
        /// arrays that ColorBookData and ColorBookStatus read and write, so changing either one
        /// changes the binary layout. ANZAHL_INFO_BYTES and ANZAHL_VARIABLE_MESSWERTE bound the
        /// clearing loops in ColorBookData.ToMeasurement.
        /// </summary>
        public static int ANZAHL_DICHTEWERTE = 4;
        public static int ANZAHL_DKL_REF = 4;
        public static int ANZAHL_SEG_DKL_REF = 10;
        public static int ANZAHL_KANAELE = 16;
        
        public static int ANZAHL_LIBRARYS = 10;

        public static int ANZ_MENU_SETTING_TZ_SETUP = 3;
        public static int ANZ_MENU_SETTING_DKL = 19;
        public static int  ANZ_MENU_SETTING_TONWERTE = 20;

        public static int ANZAHL_PROBE_MEM = 10;
        public static int ANZAHL_REF_MEM = 5;
        public static int ANZAHL_SPEKT_WERTE = 31;
        public static int ANZAHL_WERTE_DKL = 21;
        public static int ANZAHL_ZEICHEN_NAME = 16;
        public static int ANZAHL_INFO_BYTES = 4;
        public static int ANZAHL_VARIABLE_MESSWERTE = 5;
    }


    // Datum und Zeit Strukturen Densito 1100
    public class TimeDateData
    {
        /// <summary>
        /// Each of the eight one-byte fields holds two decimal digits, with the tens digit in the
        /// high nibble. Serialize and Deserialize use the declaration order, so the record is
        /// always 8 bytes.
        /// </summary>
        public Byte Time_Seconds;	//	< BCD	
        public Byte Time_Minutes;	//	< BCD
        public Byte Time_Hours;		//	< BCD
        public Byte Date_Weekday;	//	< BCD
        public Byte Date_Day;		//	< BCD
        public Byte Date_Month;		//	< BCD
        public Byte Date_Year;		//	< BCD
        public Byte Date_Time_Dummy;	//!< alignment

        /// <summary>
        /// Converts between the packed bytes and a DateTime. Year bytes decode as an offset from
        /// 2000, so 0x24 reads back as 2024.
        /// </summary>
        public DateTime DateTimeData
        {
            get
            {
				// the year is stored relative to the year 2000

				int year = 2000 + (Date_Year & 0xF) + 10 * (Date_Year >> 4);
				// Each nibble is taken as one decimal digit: 0x59 gives 9 + 10 * 5 = 59.
				int month = (Date_Month & 0xF) + 10 * (Date_Month >> 4);
				int day	 = (Date_Day & 0xF) + 10 * (Date_Day >> 4);
				int hour = (Time_Hours & 0xF) + 10 * (Time_Hours >> 4);
				int minute = (Time_Minutes & 0xF) + 10 * (Time_Minutes >> 4);
				int second = (Time_Seconds & 0xF) + 10 * (Time_Seconds >> 4);

				DateTime date_time;

				// Fields that form no real date make the constructor throw. An all-zero record is
				// one case, because it gives month 0.
				try 
				{
					date_time =  new DateTime(year, month, day, hour, minute, second);
				}
				catch
				{
					// The fallback value is 1900-01-01, so callers get a recognizable value
					// instead of an exception.
					date_time = new DateTime(1900, 1, 1);
				}
			
				return date_time;
            }
            
            set
            {

				// Convert from DateTime to timedate message
				DateTime new_date = value;
				int year;

				// kaputte Zeit umgehen
				if( (new_date.Year < 2000) || (new_date.Year > 2099) )
				{
					// Years outside 2000–2099 cannot fit in two digits. They are stored as 0x00,
					// which the getter reads back as 2000.
					Date_Year = 0x0;
				}
				else
				{
					year = new_date.Year;
					year -= 2000; // do not show thousand  
					// Example: 2024 gives year = 24, packed as (2 << 4) + 4 = 0x24.
					Date_Year = (byte)(((year / 10) << 4) + year % 10);
				}

				// Division binds tighter than the shift, so this computes (Month / 10) << 4. For
				// example, 12 becomes (1 << 4) + 2 = 0x12.
				Date_Month = (byte)((new_date.Month / 10 << 4) + new_date.Month % 10);
				Date_Day = (byte)((new_date.Day / 10 << 4) + new_date.Day % 10);

				Time_Seconds = (byte)((new_date.Second / 10 << 4) + new_date.Second % 10);
				Time_Minutes = (byte)((new_date.Minute / 10 << 4) + new_date.Minute % 10);
				Time_Hours = (byte)((new_date.Hour / 10 << 4) + new_date.Hour % 10);
            }
        }

        public byte[] Serialize()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);

            writer.Write(Time_Seconds);
            writer.Write(Time_Minutes);
            writer.Write(Time_Hours);
            writer.Write(Date_Weekday);
            writer.Write(Date_Day);
            writer.Write(Date_Month);
            writer.Write(Date_Year);
            writer.Write(Date_Time_Dummy);

            // Trims the buffer to the bytes actually written. MemoryStream.ToArray still returns
            // the contents after Close.
            stream.Capacity = (int)stream.Position;
            stream.Close();
            byte[] buffer = stream.ToArray();


            return buffer;
        }

        /// <summary>
        /// Reads exactly 8 bytes from the current stream position. The reader is not disposed, so
        /// the stream stays usable and callers keep reading after this record.
        /// </summary>
        public void Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);

            Time_Seconds = reader.ReadByte();
            Time_Minutes = reader.ReadByte();
            Time_Hours = reader.ReadByte();
            Date_Weekday = reader.ReadByte();
            Date_Day = reader.ReadByte();
            Date_Month = reader.ReadByte();
            Date_Year = reader.ReadByte();
            Date_Time_Dummy = reader.ReadByte();
        }

        /// <summary>
        /// Wraps the buffer so the stream overload can parse it. Only the first 8 bytes are used.
        /// </summary>
        public void Deserialize(byte[] buffer)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer);

            Deserialize(stream);
        }
    }


    
    // FarbBuch Struktur Premium
    public class ColorBookStatus
    {
        /// <summary>
        /// The header is laid out as six UInt16 values, an 8-byte date and the active book number.
        /// It is followed by four tables of MaximumColorBooks entries each, grouped by field rather
        /// than by book. For MaximumColorBooks = 3 the total is 22 + 3 * (2 + 16 + 8 + 2) = 106
        /// bytes.
        /// </summary>
        public UInt16 Version;
        public UInt16 NumberColorBooks; ///< Number of color books
        public UInt16 AvailableColorBooks; ///< number of color books a device is capable to manage (-1)
        public UInt16 AvailableMeasurements; ///< number of color book measurements a device able to manage (-1)
        public UInt16 MaximumColorBooks; ///< maximum number of color books
        public UInt16 MaximumMeasurements;
        public TimeDateData LastModified;		///< date and time of last modification
        public UInt16 ActiveColorBook;
        public List<UInt16> ColorBookNumberMeasurements;
        public List<string> ColorBookNames;
        public List<TimeDateData> ColorBookDateTime;
        public List<UInt16> ColorBookOffset;
        public void Deserialize(byte[] buffer)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer);
            Deserialize(stream);
        }

        /// <summary>
        /// All reads share one stream position, including those done by the nested
        /// TimeDateData.Deserialize calls. The order of these statements therefore is the wire
        /// layout.
        /// </summary>
        public void Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader Reader = new System.IO.BinaryReader(stream);

            Version = Reader.ReadUInt16();
            NumberColorBooks = Reader.ReadUInt16();
            AvailableColorBooks = Reader.ReadUInt16();
            AvailableMeasurements = Reader.ReadUInt16();
            MaximumColorBooks = Reader.ReadUInt16();
            MaximumMeasurements = Reader.ReadUInt16();
            LastModified = new TimeDateData();
            // A second reader is opened on the same stream and reads the next 8 bytes. After it
            // returns, Reader continues right after the date.
            LastModified.Deserialize(stream);
            ActiveColorBook = Reader.ReadUInt16();

            // load color book number of measurements structure
            ColorBookNumberMeasurements = new List<UInt16>();
            // Every per-book table holds MaximumColorBooks entries, not NumberColorBooks. Unused
            // slots are read as well, so the position stays aligned for the next table.
            for (int index = 0; index < MaximumColorBooks; index++)
            {
                UInt16 count = Reader.ReadUInt16();
                ColorBookNumberMeasurements.Add(count);
            }

            ColorBookNames = new List<string>();
            for (int index = 0; index < MaximumColorBooks; index++)
            {
                // Each name is a fixed 16-byte field. GetString keeps all 16 characters, so a
                // short name keeps its trailing NUL characters.
                byte[] byteString = new byte[Description.ANZAHL_ZEICHEN_NAME];
                for(int i = 0; i < Description.ANZAHL_ZEICHEN_NAME; i++)
                {	//	ungueltige Zeichen durch 0x5f ersetzen
                    byteString[i] = Reader.ReadByte();
                    // Bytes kept as they are: zero, 0x20 through 0x7A, and 0xA0 and above. Bytes
                    // below 0x20 and from 0x7B through 0x9F are replaced, so '{' (0x7B) becomes
                    // '_' while 'A' (0x41) stays.
                    if( byteString[i] != 0 && (byteString[i] < 0x20 || (byteString[i] < 0xa0 && byteString[i] > 0x7A)||byteString[i] > 0xff))
						byteString[i] = 0x5f;	// Konvertieren in 5f (Unterstrich)
                }
                // ASCII decoding turns any kept byte at 0xA0 or above into '?'.
                string name = System.Text.Encoding.ASCII.GetString(byteString);
                ColorBookNames.Add(name);
            }

            ColorBookDateTime = new List<TimeDateData>();            
            for (int index = 0; index < MaximumColorBooks; index++)
            {
                TimeDateData timeDate = new TimeDateData();
                timeDate.Deserialize(stream);
                ColorBookDateTime.Add(timeDate);
            }

            ColorBookOffset = new List<UInt16>();
            // load offset structure
            for (int index = 0; index < MaximumColorBooks; index++)
            {
                UInt16 offset = Reader.ReadUInt16();
                ColorBookOffset.Add(offset);            
            }

        }


    };


    /// <summary>
    /// Holds one color-book measurement record. The field initializers allocate the arrays, so
    /// Deserialize can fill a default-constructed instance directly.
    /// </summary>
    public class ColorBookData
    {

        public byte[] Name_M = new byte[Description.ANZAHL_ZEICHEN_NAME];
        public TimeDateData Datum_Zeit_M = new TimeDateData();

        public UInt16[] Remission_M = new UInt16[Description.ANZAHL_SPEKT_WERTE];

        public Int16[] Dichte_PAP_M = new Int16[Description.ANZAHL_SPEKT_WERTE];

        // real values
        public UInt16 L_Wert_M;
        public Int16 a_Wert_M;
        public Int16 b_Wert_M;
        
        public byte Mode_M;
        public byte Lichtart_M;
        public byte Winkel_M;
        public byte Filter_DEN_M;
        public byte Weiss_Bezug_Flg_M;
        public byte Polfilter_Flg_M;

        /// <summary>
        /// Leaves the allocated arrays zeroed, for callers that fill them with Deserialize.
        /// </summary>
        public ColorBookData()
        {

        }

        /// <summary>
        /// Packs an SDMeasurement into the record layout by scaling its floating-point values to
        /// integers.
        /// </summary>
        public ColorBookData(SDMeasurement m)
        {
            Name_M = new byte[Description.ANZAHL_ZEICHEN_NAME];
            Datum_Zeit_M = new TimeDateData();
            Remission_M = new UInt16[Description.ANZAHL_SPEKT_WERTE];
            Dichte_PAP_M = new Int16[Description.ANZAHL_SPEKT_WERTE];

            // build the name list
            for (int index = 0; index < Math.Min(Description.ANZAHL_ZEICHEN_NAME - 1, m.Name.Length); index++)
            {
                Name_M[index] = (byte)System.Convert.ToChar(m.Name.Substring(index, 1).ToCharArray()[0]);
				
				// Applies the same replacement rule used when reading names, so written and read
				// names follow one character range.
				if(Name_M[index] != 0 && (Name_M[index] < 0x20 || (Name_M[index] < 0xa0 && Name_M[index] > 0x7A) || Name_M[index] > 0xff))
					Name_M[index] = 0x5f;
            }

            // Zero-fills the rest of the field. The name "ABC" fills bytes 0–2 and clears bytes
            // 3–15.
            for (int index = Math.Min(Description.ANZAHL_ZEICHEN_NAME - 1, m.Name.Length); index < Description.ANZAHL_ZEICHEN_NAME; index++)
            {
                Name_M[index] = 0;
            }

            MeasurementDateTime = m.Date;

            // Remission and paper density are stored as value * 10000, truncated toward zero. A
            // remission of 0.4567 becomes 4567.
            for (int index = 0; index < m.NumberRemissionValues; index++)
            {
                Remission_M[index] = (UInt16)(m.RemissionValue.Values[index] * 10000);
                Dichte_PAP_M[index] = (Int16)(m.PaperDensity.Values[index] * 10000);
            }

            // real values
            L_Wert_M = (UInt16)(m.LabValue.L * 100);
            a_Wert_M = (Int16)(m.LabValue.a * 100);
            b_Wert_M = (Int16)(m.LabValue.b * 100);
                  
            Mode_M = m.MeasurementModeNumber;
            Lichtart_M = (byte)m.Illuminant;
            Winkel_M = (byte)m.Observer;

            // Filter_DEN_M holds one of two meanings depending on the mode. Modes above LCDSpot,
            // except ExPressoMini, store the measurement condition; all others store the filter.
            // ToMeasurement decodes with the same test, so both places must change together. The
            // comparison depends on the enum's numeric order.
            if (m.MeasurementMode > MeasurementModeType.LCDSpot && m.MeasurementMode != MeasurementModeType.ExPressoMini)
            {
                Filter_DEN_M = (byte)m.MeasurementCondition;
            }
            else
            {
                Filter_DEN_M = (byte)m.Filter;
            }
            
            
            Weiss_Bezug_Flg_M = (byte)m.WhiteRef;

            // The polarization filter is stored as the flag 1 or 0.
            if(m.Polfilter == PolfilterType.ON)
            {
                Polfilter_Flg_M = (byte)1;
            }
            else
            {
                Polfilter_Flg_M = (byte)0;
            }
        }

        /// <summary>
        /// Builds an SDMeasurement from the raw record. It reverses the integer scaling, then
        /// recomputes densities, CMYK and, for spectral modes, the color-space values.
        /// </summary>
        public SDMeasurement ToMeasurement()
        {
            SDMeasurement m = new SDMeasurement();
            m.Device = DeviceType.Premium;
            m.Status = 1;
            m.Date = MeasurementDateTime;
            // The ID is derived from the date that was just assigned, so the date must be set
            // first.
            m.ID = m.SecondsSinceMillenium();

            int index = 0;
            m.Name = "";
            // Stops at the first zero byte or after NumberCharactersName characters, whichever
            // comes first.
            while (index < m.NumberCharactersName && Name_M[index] != 0)
            {
                m.Name += System.Convert.ToChar(Name_M[index++]);
            }
            
            m.RemissionValue = new Zalterix.ColorLibrary.Remission();
            m.PaperDensity = new Zalterix.ColorLibrary.GraphD();

            for (int i = 0; i < m.NumberRemissionValues; i++)
            {
                m.RemissionValue.Values[i] = (float)(Remission_M[i] / 10000.0);
                m.PaperDensity.Values[i] = (float)(Dichte_PAP_M[i] / 10000.0);
            }
            m.DensityMax = 0;
            m.Color = 0;

            m.Illuminant = (Zalterix.ColorLibrary.IlluminantType)Lichtart_M;
            m.Observer = (Zalterix.ColorLibrary.ObserverType)Winkel_M;
            m.WhiteRef = (Zalterix.ColorLibrary.WhiteRefType)Weiss_Bezug_Flg_M;
            // Mode_M, Lichtart_M, Winkel_M and Weiss_Bezug_Flg_M are cast straight to their enums,
            // so the stored bytes must match the enum values.
            m.MeasurementMode = (MeasurementModeType)Mode_M;

            if (m.MeasurementMode > MeasurementModeType.LCDSpot && m.MeasurementMode != MeasurementModeType.ExPressoMini)
            {
                m.MeasurementCondition = (Zalterix.ColorLibrary.MeasurementConditionType)Filter_DEN_M;
            }
            else
            {
                m.Filter = (Zalterix.ColorLibrary.FilterType)Filter_DEN_M;
            }

            // A set polarization flag forces the measurement condition to DINE, overriding any
            // condition decoded just above.
            if (Polfilter_Flg_M == 1)
            {
                m.Polfilter = PolfilterType.ON;
                m.MeasurementCondition = Zalterix.ColorLibrary.MeasurementConditionType.DINE;
            }
            else
            {
                m.Polfilter = PolfilterType.OFF;
            }

            m.DeltaEFormula = 0;
            m.PassFail = 0;

            // Info bytes and variable measurements are not part of the record, so they are
            // cleared.
            for (int i = 0; i < Description.ANZAHL_INFO_BYTES; i++)
            {
                m.Info[i] = 0;
            }
            for (int i = 0; i < Description.ANZAHL_VARIABLE_MESSWERTE; i++)
            {
                m.VarMeasurements[i] = 0;
            }

            m.CMYKValue = new Zalterix.ColorLibrary.CMYK();
            m.CMYKValue.C = 0;
            m.CMYKValue.M = 0;
            m.CMYKValue.Y = 0;
            m.CMYKValue.K = 0;
            m.SlopeValue = new Zalterix.ColorLibrary.CMYK();
            // The slope is set to 1 for every channel before it is passed to GraphDToCMYK below.
            m.SlopeValue.C = 1;
            m.SlopeValue.M = 1;
            m.SlopeValue.Y = 1;
            m.SlopeValue.K = 1;

            // With white-reference flag 1, densities are recomputed from the remission spectrum.
            // Otherwise the stored paper-density curve is used as is.
            if (Weiss_Bezug_Flg_M == 1)
            {
                m.GraphDValue = Zalterix.ColorLibrary.ColorTransform.RemissionToGraphD(m.RemissionValue);
            }
            else
            {
                m.GraphDValue = m.PaperDensity;
            }

            // This overwrites the zeroed CMYK value created above with the one computed from the
            // density curve.
            m.CMYKValue = Zalterix.ColorLibrary.ColorTransform.GraphDToCMYK(m.GraphDValue, m.Filter, m.SlopeValue, m.RemissionValue);

            // calculate L*a*b* if spectral measurement mode
            if (!m.IsFixedMeasurementMode)
            {
                m.XYZValue = Zalterix.ColorLibrary.ColorTransform.RemissionToXYZ(m.RemissionValue, m.Illuminant, m.Observer);
                m.LabValue = Zalterix.ColorLibrary.ColorTransform.XYZToLab(m.XYZValue);
                m.Lab99Value = Zalterix.ColorLibrary.ColorTransform.LabToLab99(m.LabValue);
                m.LChabValue = Zalterix.ColorLibrary.ColorTransform.LabToLChab(m.LabValue);
                m.LuvValue = Zalterix.ColorLibrary.ColorTransform.XYZToLuv(m.XYZValue);
                m.LChuvValue = Zalterix.ColorLibrary.ColorTransform.LuvToLChuv(m.LuvValue);
                m.xyYValue = Zalterix.ColorLibrary.ColorTransform.XYZToxyY(m.XYZValue);

            }
            else
            {
                m.LabValue = new Zalterix.ColorLibrary.Lab();
                m.LabValue.L = L_Wert_M / 100.0;
                m.LabValue.a = a_Wert_M / 100.0;
                m.LabValue.b = b_Wert_M / 100.0;
            }

            return m;

        }

        public int SizeOf()
        {
            // Matches the bytes written by Serialize: 16 + 8 + 31 * 2 + 31 * 2 + 3 * 2 + 6 * 1 =
            // 160.
            return 160;
        }

        // helpers
        public System.DateTime MeasurementDateTime
        {
            get
            {
                return Datum_Zeit_M.DateTimeData;
            }
            set
            {
                Datum_Zeit_M.DateTimeData = value;
            }
        }

        /// <summary>
        /// Reads the fields in the same order Serialize writes them, 160 bytes in all. It continues
        /// from the current stream position and leaves the stream open.
        /// </summary>
        public void Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader Reader = new System.IO.BinaryReader(stream);

            for (int index = 0; index < Description.ANZAHL_ZEICHEN_NAME; index++)
            {
                Name_M[index] = Reader.ReadByte();
                // Uses the same replacement rule as ColorBookStatus names.
                if( Name_M[index] != 0 && (Name_M[index] < 0x20 || (Name_M[index] < 0xa0 && Name_M[index] > 0x7A)||Name_M[index] > 0xff))
						Name_M[index] = 0x5f;	// Konvertieren in 5f / Unterstrich
            }
                        

            // Messwerte lesen
            Datum_Zeit_M.Deserialize(stream);

            for (int index = 0; index < Description.ANZAHL_SPEKT_WERTE; index++)
            {
                Remission_M[index] = Reader.ReadUInt16();
            }

            for (int index = 0; index < Description.ANZAHL_SPEKT_WERTE; index++)
            {
                Dichte_PAP_M[index] = Reader.ReadInt16();
            }


            L_Wert_M = Reader.ReadUInt16();
            a_Wert_M = Reader.ReadInt16();
            b_Wert_M = Reader.ReadInt16();

            Mode_M = Reader.ReadByte();
            Lichtart_M = Reader.ReadByte();
            Winkel_M = Reader.ReadByte();

            Filter_DEN_M = Reader.ReadByte();

            Weiss_Bezug_Flg_M = Reader.ReadByte();
            Polfilter_Flg_M = Reader.ReadByte();
        }


        /// <summary>
        /// Parses the record from the start of the buffer.
        /// </summary>
        public void Deserialize(byte[] buffer)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer);
            Deserialize(stream);
        }

        /// <summary>
        /// Mirrors Deserialize field by field. The nested date record is written as its own 8-byte
        /// array.
        /// </summary>
        public byte[] Serialize()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);

            for (int index = 0; index < Description.ANZAHL_ZEICHEN_NAME; index++)
            {
                writer.Write(Name_M[index]);
            }

            writer.Write(Datum_Zeit_M.Serialize());

            for (int index = 0; index < Description.ANZAHL_SPEKT_WERTE; index++)
            {
                writer.Write(Remission_M[index]);
            }

            for (int index = 0; index < Description.ANZAHL_SPEKT_WERTE; index++)
            {
                writer.Write(Dichte_PAP_M[index]);
            }
            writer.Write(L_Wert_M);
            writer.Write(a_Wert_M);
            writer.Write(b_Wert_M);
            writer.Write(Mode_M);
            writer.Write(Lichtart_M);
            writer.Write(Winkel_M);

            writer.Write(Filter_DEN_M);

            writer.Write(Weiss_Bezug_Flg_M);
            writer.Write(Polfilter_Flg_M);

            // Trims the stream buffer to the written length before copying it out.
            stream.Capacity = (int)stream.Position;
            stream.Close();
            byte[] buffer = stream.ToArray();

            return buffer;
        }
        // end of color_book_data 
    }


    /// <summary>
    /// Decodes one 35-byte scan entry: byte 0 is the channel, byte 1 the security mode, byte 2 the
    /// RSSI, and bytes 3–34 hold the SSID.
    /// </summary>
    public class WiFiListItem
    {
        private byte m_channel = 0;
        public byte Channel { get { return m_channel; } }

        private VeldeVan.WiFiSecurityMode m_securityMode = VeldeVan.WiFiSecurityMode.NONE;
        public VeldeVan.WiFiSecurityMode SecurityMode { get { return m_securityMode; } }

        private byte m_rssiValue = 0;
        public byte RSSI { get { return m_rssiValue; } }

        private string m_ssid = "";
        public string SSID { get { return m_ssid; } }

        public WiFiListItem(byte[] buffer)
        {
            // A null or short buffer leaves the defaults: channel 0, security NONE, RSSI 0 and an
            // empty SSID.
            if (buffer == null || buffer.Length < 35)
                return;

            m_channel = buffer[0];
            m_securityMode = (VeldeVan.WiFiSecurityMode)buffer[1];
            m_rssiValue = buffer[2];
            // The SSID field is 32 bytes of UTF-8 padded with zeros. Trimming removes NUL
            // characters at either end.
            m_ssid = Encoding.UTF8.GetString(buffer, 3, 32).Trim('\0');
        
        }
    }

    /// <summary>
    /// Parses a scan response: the response code is at byte 0, the entry count at byte 4, and the
    /// entries start at byte 8. Bytes 1–3 and 5–7 are skipped.
    /// </summary>
    public class WiFiList
    {
        private byte m_responseCode = 0;
        public byte ResponseCode { get { return m_responseCode; } }

        private byte m_scanCount = 0;
        private int m_status = 0;

        private List<WiFiListItem> m_wifiList = new List<WiFiListItem>();
        public List<WiFiListItem> WifiListEntries { get { return m_wifiList; } }

        public WiFiList(byte[] buffer)
        {
            // A buffer shorter than the 8-byte header leaves the response code 0 and the list
            // empty.
            if (buffer == null || buffer.Length < 8)
                return;

            int src = 0;
            m_responseCode = buffer[src];

            src += 4;

            m_scanCount = buffer[src];

            src += 4;

            // The buffer must hold every announced entry. For 3 entries it needs 3 * 35 + 8 = 113
            // bytes. If it is shorter, no entry is parsed and the count is reset to 0.
            if (buffer.Length < m_scanCount * 35 + 8)
            {
                m_scanCount = 0;
                return;
            }
            else
            {
                for (int i = 0; i < m_scanCount; i++)
                {
                    // Each entry is copied into its own 35-byte buffer, so WiFiListItem always
                    // receives exactly one entry.
                    byte[] buf = new byte[35];
                    Array.Copy(buffer, src, buf, 0, 35);
                    WiFiListItem item = new WiFiListItem(buf);
                    m_wifiList.Add(item);

                    src += 35;
                }
            }

        }
    }
}
