/*
 * Holds one measurement record in a fixed binary layout and converts it to and from the
 * SDMeasurement object, which uses floating-point values. The constructor packs an SDMeasurement
 * into scaled integers. Deserialize reads the byte layout from a stream, and Serialize writes the
 * same fields back in the same order. ToSDMeasurement unpacks the integers and derives the colour
 * values through ColorTransform. The field order in Deserialize and Serialize is the wire format,
 * so both methods must change together.
 */
using System;
using System.IO;
using Zalterix.ColorLibrary;

namespace Zalterix.ZalterixDevices
{
	/// <summary>
	/// Data Structure for the Transfer of measurement values 
	/// This Family is used for both
	/// - MDD Dichte / Remissionsspektren
	/// - SD Spektren
	/// </summary>
	public class MeasurementData
	{
		public const int sizeInBytes_ = 214;

		public byte	Device_M;
		public byte	Status_M;
		public uint		ID_Wert_M;
		public byte[]    Name_M = new byte[Description.ANZAHL_ZEICHEN_NAME];
		public TimeDateData Datum_Zeit_M = new TimeDateData();
		/// <summary>
		/// Reflectance per spectral point, stored as the value times 10000 (0.4567 is stored as
		/// 4567); Dichte_PAP_M uses the same scale.
		/// </summary>
		public ushort[] Remission_M = new ushort[Description.ANZAHL_SPEKT_WERTE];
		public short[] Dichte_PAP_M = new short[Description.ANZAHL_SPEKT_WERTE];
		/// <summary>
		/// Lab, Luv, Lab99 and dE values are stored as the value times 100, so L 52.347 is stored
		/// as 5235.
		/// </summary>
		public ushort	L_Wert_M;
		public short	a_Wert_M;
		public short	b_Wert_M;
		public short	u_Wert_M;
		public short	v_Wert_M;
		public ushort	L99_Wert_M;
		public short	a99_Wert_M;
		public short	b99_Wert_M;
		public ushort	dE_Wert_M;
		/// <summary>
		/// Densities in C, M, Y, K order, scaled by 10000 like the spectra.
		/// </summary>
		public short[]  Dichte_M = new short[Description.ANZAHL_DICHTEWERTE];
		public byte   Dichte_Max_Pos_M;
		public byte   Farbe_Akt_M;
		public byte    Lichtart_M;
		public byte    Winkel_M;
		public byte    Filter_DEN_M;
		/// <summary>
		/// The low bits hold the measurement mode; bit 7 (0x80) marks fixed measurement mode.
		/// </summary>
		public byte		Mess_Mode_M;
		public byte	Weiss_Bezug_Flg_M;
		public byte	dE_Formel_M;
		public byte	Polfilter_Flg_M;
		public byte	Pass_Fail_Flg_M;
		public byte[]	Info_M = new byte[Description.ANZAHL_INFO_BYTES];
		public float[]	Var_Messwerte_M = new float[Description.ANZAHL_VARIABLE_MESSWERTE];
		
		/// <summary>
		/// Not part of the byte layout: Serialize never writes it, and only Deserialize fills it,
		/// copying the filter byte when the mode byte is above 9.
		/// </summary>
		public byte Measurement_Condition;

        
		#region ToInternalStructures

		public MeasurementData() {}

		/// <summary>
		/// Packs a measurement into the byte-level fields by scaling and rounding each value;
		/// scaled values that do not fit the integer type are not checked before the cast.
		/// </summary>
		public MeasurementData(SDMeasurement m)
		{
			// hier alles mögliche...
			Device_M					= (byte)m.Device;
			Status_M					= m.Status;
			
			ID_Wert_M					= m.ID;

			// Name convertieren und auf gültige Zeichen prüfen
			for (int i=0; i<Math.Min(Description.ANZAHL_ZEICHEN_NAME-1, m.Name.Length); i++)
			{
				// erstmal alle Zeichen die außerhalb des druckbaren ASCII ( < 32; > 122 ) Bereiches liegen werden auf '_' gesetzt
				Name_M[i] = (byte)m.Name.Substring(i, 1).ToCharArray()[0];
				// Bytes 1..31 and 123..159 become '_', so '{' (123) is stored as '_' while 'é'
				// (233) is kept; zero is left alone.
				if (Name_M[i]>0 && (Name_M[i]<32 || (Name_M[i]>122 && Name_M[i]<160) || Name_M[i]>255 ))
					Name_M[i] = (byte)'_';
			}
			// eine 0 sollte schon auf jeden fall am ende sein um den Text zu terminieren
			for (int i=Math.Min(Description.ANZAHL_ZEICHEN_NAME-1, m.Name.Length); i<Description.ANZAHL_ZEICHEN_NAME; i++)
				Name_M[i] = (byte)0;
			
			// Goes through the property, which stores the date into Datum_Zeit_M.
			MeasurementDateTime			    = m.Date;

			// Spektrum und Papierdichte, muss * 10000 genommen werden
			for (int i=0; i<m.NumberRemissionValues; i++)
			{
				// Only the first m.NumberRemissionValues entries are written; later entries keep
				// their earlier contents, which are zero on a new instance.
				Remission_M[i]				 = (ushort)Math.Round(m.RemissionValue.Values[i]*10000.0);
				Dichte_PAP_M[i]				 = (short)Math.Round(m.PaperDensity.Values[i]*10000.0);
			}

			// Messwerte
			L_Wert_M					= (ushort)Math.Round(m.LabValue.L*100.0);
			a_Wert_M					= (short)Math.Round(m.LabValue.a*100.0);
			b_Wert_M					= (short)Math.Round(m.LabValue.b*100.0);
			u_Wert_M					= (short)Math.Round(m.LuvValue.u*100.0);
			v_Wert_M					= (short)Math.Round(m.LuvValue.v*100.0);
			L99_Wert_M					= (ushort)Math.Round(m.Lab99Value.L99*100.0);
			a99_Wert_M					= (short)Math.Round(m.Lab99Value.a99*100.0);
			b99_Wert_M					= (short)Math.Round(m.Lab99Value.b99*100.0);
			dE_Wert_M					= (ushort)Math.Round(m.DeltaE*100.0);

            // Dichtewerte
            Dichte_M[0]                 = (short)Math.Round(m.CMYKValue.C*10000.0);
            Dichte_M[1]                 = (short)Math.Round(m.CMYKValue.M*10000.0);
            Dichte_M[2]                 = (short)Math.Round(m.CMYKValue.Y*10000.0);
            Dichte_M[3]                 = (short)Math.Round(m.CMYKValue.K*10000.0);
            
			// Klassifizierung
            Dichte_Max_Pos_M            = m.DensityMax;
            Farbe_Akt_M                 = m.Color;
            Lichtart_M                  = (byte)m.Illuminant;
            Winkel_M                    = (byte)m.Observer;
            Filter_DEN_M                = (byte)m.Filter;
            Mess_Mode_M                 = (byte)m.MeasurementMode;
            // Mode 3 in fixed mode is stored as 0x83; otherwise bit 7 is cleared so a stray high
            // bit from the enum cast cannot mark the mode as fixed.
            if(m.IsFixedMeasurementMode)
                Mess_Mode_M            |= 0x80;
            else
                Mess_Mode_M            &= 0x7F;
            Weiss_Bezug_Flg_M           = (byte)m.WhiteRef;
            dE_Formel_M                 = (byte)m.DeltaEFormula;
            if (m.Polfilter == PolfilterType.ON)
                Polfilter_Flg_M             = 1;
            else
                Polfilter_Flg_M             = 0;
            Pass_Fail_Flg_M             = m.PassFail;

			// Anwenderinformationen
			for (int i=0; i<Description.ANZAHL_INFO_BYTES; i++)
				Info_M[i]			   = m.Info[i];

			// variable Messwerte
			for (int i=0; i<Description.ANZAHL_VARIABLE_MESSWERTE; i++)
				Var_Messwerte_M[i]	   = m.VarMeasurements[i];
		}

		#endregion

		#region DateTime conversion properties
		/// <summary>
		/// Measurement date and time in the System.DateTime format
		/// </summary>
		public DateTime MeasurementDateTime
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

		#endregion

		#region deserialize

		/// <summary>
		/// neu mit binary reader
		/// </summary>
		/// <param name="stream"></param>
		public void Deserialize(Stream stream)
		{
			// Reads fields in exactly the order Serialize writes them, using BinaryReader's
			// little-endian encoding; a stream that ends early throws EndOfStreamException from
			// the fixed-size reads.
			BinaryReader br = new BinaryReader(stream);

			Device_M				= br.ReadByte();
			Status_M				= br.ReadByte();
			ID_Wert_M				= br.ReadUInt32();
			
			for (int i=0; i<Description.ANZAHL_ZEICHEN_NAME; i++)
			{
				Name_M[i] = br.ReadByte();
				// erstmal alle Zeichen die außerhalb des druckbaren ASCII ( < 32; > 122 ) Bereiches liegen werden auf '_' gesetzt
				if (Name_M[i]>0 && (Name_M[i]<32 || (Name_M[i]>122 && Name_M[i]<160) || Name_M[i]>255 ))
					Name_M[i] = (byte)'_';
			}
			
			// The date block is read from the same stream between the name and the spectra, so it
			// must consume exactly its own bytes for the later fields to line up.
			Datum_Zeit_M.Deserialize(stream);
			
			for (int i=0; i<Description.ANZAHL_SPEKT_WERTE; i++)
				Remission_M[i]			= br.ReadUInt16();

			for (int i=0; i<Description.ANZAHL_SPEKT_WERTE; i++)
				Dichte_PAP_M[i]			= br.ReadInt16();
			
			L_Wert_M				= br.ReadUInt16();
			a_Wert_M				= br.ReadInt16();
			b_Wert_M				= br.ReadInt16();
			u_Wert_M				= br.ReadInt16();
			v_Wert_M				= br.ReadInt16();
			L99_Wert_M				= br.ReadUInt16();
			a99_Wert_M				= br.ReadInt16();
			b99_Wert_M				= br.ReadInt16();
			dE_Wert_M				= br.ReadUInt16();
			
			for (int i=0; i<Description.ANZAHL_DICHTEWERTE; i++)
				Dichte_M[i]				= br.ReadInt16();
			
            Dichte_Max_Pos_M        = br.ReadByte();
            Farbe_Akt_M             = br.ReadByte();
            Lichtart_M              = br.ReadByte();
            Winkel_M                = br.ReadByte();
            Filter_DEN_M            = br.ReadByte();
			Mess_Mode_M				= br.ReadByte();
			
			// Because bit 7 marks fixed mode, every fixed-mode byte (128 or above) also passes
			// this test.
			if (Mess_Mode_M > 9)
				Measurement_Condition	= Filter_DEN_M;

			Weiss_Bezug_Flg_M		= br.ReadByte();
			dE_Formel_M				= br.ReadByte();
			Polfilter_Flg_M			= br.ReadByte();
			Pass_Fail_Flg_M			= br.ReadByte();
			
			// Replaces the array; at the end of the stream ReadBytes returns fewer bytes instead
			// of throwing, so Info_M can end up shorter than ANZAHL_INFO_BYTES.
			Info_M					= br.ReadBytes(Description.ANZAHL_INFO_BYTES);
				
			for (int i=0; i<Description.ANZAHL_VARIABLE_MESSWERTE; i++)
				Var_Messwerte_M[i]		= br.ReadSingle();
		}
		
		/// <summary>
		/// Convenience overload that wraps the buffer in a MemoryStream and reads from its start.
		/// </summary>
		public void Deserialize(byte[] buffer)
		{
			MemoryStream stream;

			stream = new MemoryStream(buffer);

			Deserialize(stream);
		}

		#endregion

		#region serialize

		public byte[] Serialize()
		{
			int i;

			MemoryStream stream = new MemoryStream();

			BinaryWriter wr = new BinaryWriter (stream);

			wr.Write(Device_M);
			wr.Write(Status_M);
			wr.Write(ID_Wert_M);
			
			// Forces the final name byte to zero so the written name is always terminated, even if
			// Name_M was filled directly.
			Name_M[Description.ANZAHL_ZEICHEN_NAME-1] = 0;
			for (i=0; i<Description.ANZAHL_ZEICHEN_NAME; i++)
				wr.Write(Name_M[i]);

			// Writes the date block returned by Datum_Zeit_M.Serialize in the same position
			// Deserialize expects it.
			wr.Write(Datum_Zeit_M.Serialize());
			
			for (i=0; i<Description.ANZAHL_SPEKT_WERTE; i++)
				wr.Write(Remission_M[i]);

			for (i=0; i<Description.ANZAHL_SPEKT_WERTE; i++)
				wr.Write(Dichte_PAP_M[i]);
			
			wr.Write(L_Wert_M);
			wr.Write(a_Wert_M);
			wr.Write(b_Wert_M);
			wr.Write(u_Wert_M);
			wr.Write(v_Wert_M);
			wr.Write(L99_Wert_M);
			wr.Write(a99_Wert_M);
			wr.Write(b99_Wert_M);
			wr.Write(dE_Wert_M);
			
			for (i=0; i<Description.ANZAHL_DICHTEWERTE; i++)
				wr.Write(Dichte_M[i]);
			
			wr.Write(Dichte_Max_Pos_M);
            wr.Write(Farbe_Akt_M);
            wr.Write(Lichtart_M);
            wr.Write(Winkel_M);
            wr.Write(Filter_DEN_M);
			wr.Write(Mess_Mode_M);
			wr.Write(Weiss_Bezug_Flg_M);
			wr.Write(dE_Formel_M);
			wr.Write(Polfilter_Flg_M);
			wr.Write(Pass_Fail_Flg_M);
			
			wr.Write(Info_M);
				
			for (i=0; i<Description.ANZAHL_VARIABLE_MESSWERTE; i++)
				wr.Write(Var_Messwerte_M[i]);

			// Trims the capacity to the bytes written; ToArray still works after Close on a
			// MemoryStream and returns only the written bytes.
			stream.Capacity = (int)stream.Position;
			stream.Close();
            byte[] buffer = stream.ToArray();

			return buffer;
		}

		#endregion
		
		#region ToPublicStructures

		/// <summary>
		/// Any exception during conversion discards the partly filled result and returns a default
		/// SDMeasurement, so callers cannot tell failure from an empty measurement.
		/// </summary>
		public SDMeasurement ToSDMeasurement()
		{
			SDMeasurement m = new SDMeasurement();
			try
			{
				// Status, Device und ID
				m.Device = (DeviceType)Device_M;
				m.Status = Status_M;
				m.ID = ID_Wert_M;

				// Zeit und Datum
				m.Date = MeasurementDateTime;

				// Name
				int i=0;
				m.Name = "";
				// Stops at the first zero byte or after m.NumberCharactersName bytes; each byte
				// maps to the char with the same code (0..255).
				while(i<m.NumberCharactersName && Name_M[i]!=0)
					m.Name+=((char)(Name_M[i++])).ToString();

				// Remissionsspektrum und Papierdichtespektrum
				m.RemissionValue = new Remission();
				m.PaperDensity = new GraphD();
				for (i=0; i<m.NumberRemissionValues; i++)
				{
					m.RemissionValue.Values[i] = (float)(Remission_M[i]/10000.0);
					// Divides by 10000 to undo the constructor's scaling, so 4567 becomes 0.4567.
					m.PaperDensity.Values[i] = (float)(((float)Dichte_PAP_M[i])/10000.0);
				}

				// Klassifizierung
				m.DensityMax = Dichte_Max_Pos_M;
				m.Color = Farbe_Akt_M;
				m.Illuminant = (IlluminantType)Lichtart_M;
				m.Observer = (ObserverType)Winkel_M;
				m.Filter = (FilterType)Filter_DEN_M;
				m.WhiteRef = (WhiteRefType)Weiss_Bezug_Flg_M;
				// The raw byte, including bit 7, is cast to the mode enum.
				m.MeasurementMode = (MeasurementModeType)Mess_Mode_M;
				
				// For modes above Free, the filter byte is also read as the measurement condition.
				if (Mess_Mode_M > (byte)MeasurementModeType.Free)
					m.MeasurementCondition = (MeasurementConditionType)Filter_DEN_M;

				// Any nonzero flag counts as ON.
				if (Polfilter_Flg_M>0)
					m.Polfilter = PolfilterType.ON;
				else
					m.Polfilter = PolfilterType.OFF;
				m.DeltaEFormula = (DeltaEFormulaType)dE_Formel_M;
				m.PassFail = Pass_Fail_Flg_M;

				// Info und variable Messwerte
				for (i=0; i<Description.ANZAHL_INFO_BYTES; i++)
					m.Info[i] = Info_M[i];
				for (i=0; i<Description.ANZAHL_VARIABLE_MESSWERTE; i++)
					m.VarMeasurements[i] = Var_Messwerte_M[i];

				// CMYK-Wert und Slope-Wert
				m.CMYKValue = new CMYK();
				m.CMYKValue.C = ((double)Dichte_M[0])/10000.0;
				m.CMYKValue.M = ((double)Dichte_M[1])/10000.0;
				m.CMYKValue.Y = ((double)Dichte_M[2])/10000.0;
				m.CMYKValue.K = ((double)Dichte_M[3])/10000.0;
				
				CMYK cmykFromGraphDOrRemission;
				// With paper as the white reference, the density spectrum and comparison CMYK are
				// computed from the remission spectrum; otherwise the stored paper-density
				// spectrum is used as given.
				if(Weiss_Bezug_Flg_M==(int)WhiteRefType.Paper)
				{
					m.GraphDValue = ColorTransform.RemissionToGraphD(m.RemissionValue);
					cmykFromGraphDOrRemission = ColorTransform.RemissionToCMYK(m.RemissionValue, m.Filter);
				}
				else
				{
					m.GraphDValue = m.PaperDensity;
					cmykFromGraphDOrRemission = ColorTransform.GraphDToCMYK(m.PaperDensity, m.Filter, null, m.RemissionValue);
				}

				// Slope is the device's density divided by the density recomputed from the
				// spectrum: stored C 14000 gives 1.4, and a recomputed 1.25 gives 1.12. A zero
				// divisor gives Infinity or NaN rather than an exception.
				m.SlopeValue = new CMYK();
				m.SlopeValue.C = m.CMYKValue.C / cmykFromGraphDOrRemission.C;
				m.SlopeValue.M = m.CMYKValue.M / cmykFromGraphDOrRemission.M;
				m.SlopeValue.Y = m.CMYKValue.Y / cmykFromGraphDOrRemission.Y;
				m.SlopeValue.K = m.CMYKValue.K / cmykFromGraphDOrRemission.K;

				// im Dichtemessmode Dichtewert Lab-Wert und Spectrum nicht anfassen (von Instrument geschickt), wie bei DTP20
				if(!m.IsFixedMeasurementMode)
				{
					// XYZWert
					if(Weiss_Bezug_Flg_M==(int)WhiteRefType.Paper)
						m.XYZValue = ColorTransform.RemissionToXYZ(m.RemissionValue, m.Illuminant, m.Observer);
					else
					{
						// Without a paper white reference, XYZ is computed from remission rebuilt
						// from the paper-density spectrum.
						Remission r = ColorTransform.GraphDToRemission(m.PaperDensity);
						m.XYZValue = ColorTransform.RemissionToXYZ(r, m.Illuminant, m.Observer);
					}
					
					// im InlineISO-Check mussen die vom Device gesendeten L*a*b* benutzt werden
					if(m.MeasurementMode != MeasurementModeType.ISOCheck)
					{
						// LabWert
						m.LabValue = ColorTransform.XYZToLab(m.XYZValue);

						// Lab99Wert
						m.Lab99Value = ColorTransform.LabToLab99(m.LabValue);
					}
					else
					{
						// Lab-Wert
						m.LabValue = new Lab();
						// In ISO check mode the Lab and Lab99 values sent by the device are used
						// unscaled by 100 instead of being recomputed from XYZ.
						m.LabValue.L = ((double)L_Wert_M)/100.0;
						m.LabValue.a = ((double)a_Wert_M)/100.0;
						m.LabValue.b = ((double)b_Wert_M)/100.0;
		
						// Lab99-Wert
						m.Lab99Value = new Lab99();
						m.Lab99Value.L99 = ((double)L99_Wert_M)/100.0;
						m.Lab99Value.a99 = ((double)a99_Wert_M)/100.0;
						m.Lab99Value.b99 = ((double)b99_Wert_M)/100.0;
					}
					
					// LChabValue
					m.LChabValue = ColorTransform.LabToLChab(m.LabValue);

					// LuvWert
					m.LuvValue = ColorTransform.XYZToLuv(m.XYZValue);

					// LChuvValue
					m.LChuvValue = ColorTransform.LuvToLChuv(m.LuvValue);

					// xyYWert
					m.xyYValue = ColorTransform.XYZToxyY(m.XYZValue);
				}
				else
				{
					// Lab-Wert
					m.LabValue.L = ((double)L_Wert_M)/100.0;
					m.LabValue.a = ((double)a_Wert_M)/100.0;
					m.LabValue.b = ((double)b_Wert_M)/100.0;
				}

				// dE-Wert
				m.DeltaE = ((double)dE_Wert_M)/100.0;

				// Pass/Fail
				m.PassFail = Pass_Fail_Flg_M;
			}
			catch(Exception)
			{
				return new SDMeasurement();
			}
			
			return m;
		}

		#endregion
	}
};
