/*
 * Decodes the device's fixed-layout binary measurement records into SDMeasurement value
 * dictionaries, and fetches stored measurements, storage ranges and colour books over a USB vendor
 * request followed by a bulk transfer. Each device read calls InitWaitForBulk with the request
 * code and sends a little-endian index payload. It then spins on WaitForBulkComplete and
 * WaitForBulkTimeOut while pumping the UI message loop, and deserializes the shared m_bulkBuffer
 * into XML or an "Error: 0x..." string. Raw record buffers skip a 10-byte header and are read
 * strictly in sequence from one BinaryReader, so the order of the reads is the wire layout.
 * Outgoing bulk frames get a 10-byte header and a byte-sum checksum.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.ZalterixDevices.SpectroDrive;

namespace Zalterix.ZalterixDevices
{
    /// <summary>
    /// Implements API for SpectroDens devices
    /// </summary>
    public partial class VeldeVan : IMeasurementDevice, IDisposable
    {

        #region enumerations
        /// <summary>
        /// Enumeration for the polarization filter in measuremnt condition M2
        /// </summary>
        public enum PolFilterType : int
        {
            /// <summary>polarization filter off</summary>
            OFF = 0,
            /// <summary>polarization filter on</summary>
            ON = 1,
        };

        /// <summary>
        /// Enumeration for measurement mode
        /// </summary>
        public enum SpectroDens_Measurement_Modes : int
        {
            /// <summary>Measurement mode auto density</summary>
            AutoDensity = 0,
            /// <summary>Measurement mode densities CMYK</summary>
            DensitiesCMYK = 1,
            /// <summary>Measurement mode dot area</summary>
            DotArea = 2,
            /// <summary>Measurement mode dot gain contrast</summary>
            DotGainContrast = 3,
            /// <summary>Measurement mode trapping</summary>
            Trapping = 4,
            /// <summary>Measurement mode printing curve</summary>
            PrintingCurve = 5,
            /// <summary>Measurement mode printing plate</summary>
            PrintingPlate = 6,
            /// <summary>Measurement mode slur doubling</summary>
            SlurDoubling = 7,
            /// <summary>Measurement mode density graph</summary>
            DensityGraph = 8,
            /// <summary>Undefined measurement mode 09</summary>
            Undefined09 = 9,
            /// <summary>Measurement mode lab</summary>
            Lab = 10,
            /// <summary>Measurement mode lab color circle</summary>
            LabColorCircle = 11,
            /// <summary>Measurement mode remission</summary>
            Remission = 12,
            /// <summary>Measurement mode LChab</summary>
            LChab = 13,
            /// <summary>Measurement mode Luv</summary>
            Luv = 14,
            /// <summary>Measurement mode LCHuv</summary>
            LCHuv = 15,
            /// <summary>Measurement mode XYZ</summary>
            XYZ = 16,
            /// <summary>Measurement mode xyY</summary>
            xyY = 17,
            /// <summary>Measurement mode DIN-Lab99</summary>
            DINLab99 = 18,
            /// <summary>Measurement mode metamerie</summary>
            Metamerie = 19,
            /// <summary>Measurement mode whitness yellowness</summary>
            WhitenessYellowness = 20,
            /// <summary>Measurement mode pass fail</summary>
            PassFail = 21,
            /// <summary>Measurement mode mediawedge</summary>
            Mediawedge = 22,
            /// <summary>Measurement mode ink check color guide</summary>
            InkCheckColorGuide = 23,
            /// <summary>Measurement mode ex pressomini</summary>
            ExPressoMini = 24,
            /// <summary>Measurement mode gray guide</summary>
            GrayGuide = 25,
            /// <summary>Measurement mode ISO check</summary>
            ISOCheck = 26,
            /// <summary>Measurement mode scan</summary>
            Scan = 27,
            /// <summary>Measurement mode opacity</summary>
            Opacity = 28,
            /// <summary>Measurement mode OBA check</summary>
            OBACheck = 29,
            /// <summary>Measurement mode Lab_D</summary>
            Lab_D = 30,
            /// <summary>Undefined measurement mode 31</summary>
            Undefined31 = 31,
            /// <summary>Undefined measurement mode 32</summary>
            Undefined32 = 32,
            /// <summary>Undefined measurement mode 33</summary>
            Undefined33 = 33,
            /// <summary>Undefined measurement mode 34</summary>
            Undefined34 = 34,
            /// <summary>Undefined measurement mode 35</summary>
            Undefined35 = 35,
            /// <summary>Undefined measurement mode 36</summary>
            Undefined36 = 36,
            /// <summary>Undefined measurement mode 37</summary>
            Undefined37 = 37,
            /// <summary>Undefined measurement mode 38</summary>
            Undefined38 = 38,
            /// <summary>Undefined measurement mode 39</summary>
            Undefined39 = 39,
            /// <summary>Measurement mode sctv</summary>
            SCTV = 40,
            /// <summary>Measurement mode printing curve sctv</summary>
            Printing_Curve_SCTV = 41,
        };

        /// <summary>
        /// Enumeration for measurement conditions
        /// </summary>
        public enum MeasurementConditionType : int
        {
            /// <summary>measurment condition M0</summary>
            M0 = 0,
            /// <summary>measurment condition M1</summary>
            M1 = 1,
            /// <summary>measurment condition M2</summary>
            M2 = 2,
            /// <summary>measurment condition M3</summary>
            M3 = 3,
        }


        /// <summary>
        /// Enumeration for device type of spectrodens
        /// </summary>
        public enum SpectroDens_Device_Types : int
        {
            /// <summary>spectroDens basic</summary>
            SPECTRODENS_BASIC = 0,
            /// <summary>spectroDens advanced</summary>
            SPECTRODENS_ADVANCED = 1,
            /// <summary>spectroDens premium</summary>
            SPECTRODENS_PREMIUM = 2,
            /// <summary>spectroDens start</summary>
            SPECTRODENS_START = 3,
            /// <summary>spectroDens oem 1</summary>
            SPECTRODENS_OEM_1 = 4,
            /// <summary>spectroDens oem 2</summary>
            SPECTRODENS_OEM_2 = 5,
            /// <summary>spectroDens oem 3</summary>
            SPECTRODENS_OEM_3 = 6,
        };

        /// <summary>
        /// Battery condition codes with explicit values 0, 1 and 2.
        /// </summary>
        private enum BatteryState : int
        {
            AKKU_OK = 0,
            AKKU_LOW = 1,
            AKKU_POWER_FAIL = 2,
        };

        /// <summary>
        /// Members take implicit values counting up from 0, and the trailing comments mark every
        /// fifth ordinal up to GRACOL_FLG_DEFAULT at 39. Inserting or reordering a member shifts
        /// every later value.
        /// </summary>
        internal enum GRACOL_FLG : int
        {
            GRACOL_NO_VALUES,
            GRACOL_UNDEFINED,
            GRACOL_PAPER_WHITE,
            GRACOL_DIS_PAPER_CMY_PATCH,
            GRACOL_DIS_CMY_PATCH,
            GRACOL_DIS_K_PATCH,						/*      5 */
            GRACOL_DIS_STRIP,
            GRACOL_DV,
            GRACOL_FA,
            GRACOL_FLG_SC_K,
            GRACOL_FLG_SC_CMY,						/*      10 */
            GRACOL_FLG_HR_K,
            GRACOL_FLG_HR_CMY,
            GRACOL_FLG_HC_K,
            GRACOL_FLG_HC_CMY,
            GRACOL_FLG_SET_AB,						/*      15 */
            GRACOL_DV_CMY,
            GRACOL_FD,
            GRACOL_FD5,
            GRACOL_FD10,
            GRACOL_FD15,							/*      20 */
            GRACOL_FD20,
            GRACOL_FD25,
            GRACOL_FD30,
            GRACOL_FD35,
            GRACOL_FD40,							/*      25 */
            GRACOL_FD45,
            GRACOL_FD50,
            GRACOL_FD55,
            GRACOL_FD60,
            GRACOL_FD65,							/*      30 */
            GRACOL_FD70,
            GRACOL_FD75,
            GRACOL_FD80,
            GRACOL_FD85,
            GRACOL_FD90,							/*      35 */
            GRACOL_FD95,
            GRACOL_SCAN_ERR,
            GRACOL_SCAN_OK,
            GRACOL_FLG_DEFAULT						/*      39 */
        };

        /// <summary>
        /// The 15 members before ANZ_G7_REF_VALUES make it evaluate to 15, and G7_CMYK is pinned to
        /// that same value. Numbering then continues from 16 (G7_BLACK_5), so ANZ_G7_PATCH_TYPES
        /// ends at 54, the count of distinct values 0 to 53 before it.
        /// </summary>
        internal enum G7_COLORS : int
        {
            G7_BLACK,
            G7_CYAN,
            G7_MAGENTA,
            G7_YELLOW,
            G7_RED,
            G7_GREEN,
            G7_BLUE,
            G7_WHITE,
            G7_CMY,
            G7_BAL_75,
            G7_BAL_50,
            G7_BAL_25,
            G7_BLACK_75,
            G7_BLACK_50,
            G7_BLACK_25,
            ANZ_G7_REF_VALUES,
            G7_CMYK = 15,
            G7_BLACK_5,
            G7_CYAN_75,
            G7_CYAN_50,
            G7_CYAN_25,
            G7_CYAN_5,
            G7_MAGENTA_75,
            G7_MAGENTA_50,
            G7_MAGENTA_25,
            G7_MAGENTA_5,
            G7_YELLOW_75,
            G7_YELLOW_50,
            G7_YELLOW_25,
            G7_YELLOW_5,
            G7_BAL_90,
            G7_BAL_80,
            G7_BAL_70,
            G7_BAL_30,
            G7_BAL_20,
            G7_BAL_9 ,
            G7_BAL_5 ,
            G7_CM_80,
            G7_CY_80,
            G7_MY_80,
            G7_CM_75,
            G7_CY_75,
            G7_MY_75,
            G7_CM_50,
            G7_CY_50,
            G7_MY_50,
            G7_CM_25,
            G7_CY_25,
            G7_MY_25,
            G7_CM_20,
            G7_CY_20,
            G7_MY_20,
            G7_CK,
            G7_MK,
            G7_YK,
            ANZ_G7_PATCH_TYPES
        }; 
        #endregion

        #region delegates
        /// <summary>
        /// Delegate shapes for a string getter, a getter returning a 2-D double matrix, a
        /// string-in/string-out sender and a string setter.
        /// </summary>
        private delegate string GetPropertyDelegate();
        private delegate double[,] GetValuesDelegate();
        private delegate string SendMessageDelegate(string parameters);
        private delegate string SetPropertyDelegate(string propertyvalue);
        #endregion

        #region private structures
        /// <summary>
        /// Static helpers that convert little-endian byte sequences to and from integers and
        /// floats. Overloads taking an Array read elements through GetValue and cast each one to
        /// byte, so the array must hold bytes or the cast throws InvalidCastException.
        /// </summary>
        static class TKBufferReader
        {

            #region int, uNint
            /// <summary>
            /// Reads the element at index as the low byte and the one at index + 1 as the high
            /// byte.
            /// </summary>
            public static int GetBufferInt(Array barray, int index)
            {
                return GetBufferInt((byte)barray.GetValue(index), (byte)barray.GetValue(index + 1));
            }

            /// <summary>
            /// Interprets two bytes as a signed little-endian 16-bit value by folding results above
            /// 32767 into the negative range. For example, b0 = 0xFE and b1 = 0xFF give 65534,
            /// which becomes -2.
            /// </summary>
            public static int GetBufferInt(byte b0, byte b1)
            {
                int result = b1 * 256 + b0;
                if (result > 32767)
                    result = result - 65536;
                return result;
            }

            public static int GetBufferUInt(Array barray, int index)
            {
                return GetBufferUInt((byte)barray.GetValue(index), (byte)barray.GetValue(index + 1));
            }

            /// <summary>
            /// Unsigned counterpart returning 0 to 65535 as an int, e.g. b0 = 0x10 and b1 = 0x01
            /// give 272.
            /// </summary>
            public static int GetBufferUInt(byte b0, byte b1)
            {
                int result = b1 * 256 + b0;
                return result;
            }

            public static UInt32 GetBufferUInt32(Array barray, int index)
            {
                return GetBufferUInt32((byte)barray.GetValue(index), (byte)barray.GetValue(index + 1), (byte)barray.GetValue(index + 2), (byte)barray.GetValue(index + 3));
            }

            /// <summary>
            /// b3 is the most significant byte, and the 256u literals keep the arithmetic unsigned.
            /// Bytes 00 00 00 80 give 2147483648 without sign problems.
            /// </summary>
            public static UInt32 GetBufferUInt32(byte b0, byte b1, byte b2, byte b3)
            {
                UInt32 result = b3 * 256u * 256u * 256u + b2 * 256u * 256u + b1 * 256u + b0;
                return result;
            } 
            #endregion

            #region float
            /// <summary>
            /// Copies the four elements into a fresh byte array and hands it to ByteArrayToFloat,
            /// which reads them as an IEEE single in little-endian order.
            /// </summary>
            public static float GetBufferFloat(Array barray, int index)
            {
                byte[] bufferArray = new byte[4];
                bufferArray.SetValue((byte)barray.GetValue(index), 0);
                bufferArray.SetValue((byte)barray.GetValue(index + 1), 1);
                bufferArray.SetValue((byte)barray.GetValue(index + 2), 2);
                bufferArray.SetValue((byte)barray.GetValue(index + 3), 3);
                return ByteArrayToFloat(bufferArray);
            }
            #endregion
            #region UInt32, UInt16, byte
            /// <summary>
            /// Builds the value from buffer[3] down to buffer[0], so {0x78, 0x56, 0x34, 0x12} gives
            /// 0x12345678. The int intermediate keeps the bit pattern in the default unchecked
            /// context, and bytes past index 3 are ignored.
            /// </summary>
            public static UInt32 ByteArrayToUInt32(byte[] buffer)
            {
                int value = buffer[3];
                value = value << 8;
                value = value + buffer[2];
                value = value << 8;
                value = value + buffer[1];
                value = value << 8;
                value = value + buffer[0];
                return (UInt32)value;
            }

            /// <summary>
            /// BinaryWriter emits the four bytes little-endian. MemoryStream.ToArray still works
            /// after Close, so the returned array holds exactly those bytes.
            /// </summary>
            public static byte[] ByteArrayFromUInt32(UInt32 val)
            {
                MemoryStream mstream = new MemoryStream(4);
                BinaryWriter writer = new BinaryWriter(mstream);
                writer.Write(val);
                mstream.Capacity = (int)mstream.Position;
                mstream.Close();
                return mstream.ToArray();
            }

            /// <summary>
            /// Reads the first two bytes as a little-endian UInt16. A buffer shorter than two bytes
            /// makes ReadUInt16 throw EndOfStreamException.
            /// </summary>
            public static UInt16 ByteArrayToUInt16(byte[] buffer)
            {
                MemoryStream mstream = new MemoryStream(buffer);
                BinaryReader reader = new BinaryReader(mstream);
                UInt16 val = reader.ReadUInt16();
                mstream.Close();
                return val;
            }

            /// <summary>
            /// Produces two little-endian bytes, low byte first.
            /// </summary>
            public static byte[] ByteArrayFromUInt16(UInt16 val)
            {
                MemoryStream mstream = new MemoryStream(2);
                BinaryWriter writer = new BinaryWriter(mstream);
                writer.Write(val);
                mstream.Capacity = (int)mstream.Position;
                mstream.Close();
                return mstream.ToArray();
            }

            /// <summary>
            /// Only the first byte is used, and an empty array throws IndexOutOfRangeException.
            /// </summary>
            public static byte ByteArrayToByte(byte[] buffer)
            {
                return buffer[0];
            }

            public static byte[] ByteArrayFromByte(byte val)
            {
                byte[] arr = new byte[1];
                arr[0] = val;
                return arr;
            } 
            #endregion

            #region float
            /// <summary>
            /// Interprets the first four bytes as a little-endian IEEE 754 single. Fewer than four
            /// bytes throw EndOfStreamException.
            /// </summary>
            public static float ByteArrayToFloat(byte[] buffer)
            {
                MemoryStream mstream = new MemoryStream(buffer);
                BinaryReader reader = new BinaryReader(mstream);
                float val = reader.ReadSingle();
                return val;
            }

            /// <summary>
            /// Returns the four little-endian bytes of the float, trimmed to what was written.
            /// </summary>
            public static byte[] ByteArrayFromFloat(float val)
            {
                MemoryStream mstream = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(mstream);
                writer.Write(val);
                mstream.Capacity = (int)mstream.Position;
                mstream.Close();
                return mstream.ToArray();
            } 
            #endregion
        }
        #endregion

        #region private methods

        /// <summary>
        /// Parses one measurement record starting at the reader's current position and leaves the
        /// reader just past it, which is what lets callers read records back to back. Values are
        /// scaled from fixed-point integers, and some entries (LCHAB, RGB, XYZ and sometimes CMYK
        /// and GRAPHD) are computed here rather than read. When isScan is true, CMYK is recomputed
        /// from the density graph using scanDensfilter.
        /// </summary>
        private void ReadMeasurement(ref SDMeasurement m, BinaryReader binReader,
            bool isScan = false, FilterType scanDensfilter = FilterType.Unknown)
        {
            // Values is a ListDictionary created on first use.
            if (m.Values == null)
                m.Values = new System.Collections.Specialized.ListDictionary();

            // Cleared first because ListDictionary.Add throws ArgumentException on a duplicate
            // key, and a reused SDMeasurement would already hold every key below.
            m.Values.Clear();

            // The device type byte is offset by 0x55, so raw 0x57 gives 2, SPECTRODENS_PREMIUM.
            // The cast does not check that the result is a defined member.
            SpectroDens_Device_Types deviceType = (SpectroDens_Device_Types)(binReader.ReadByte() - 0x55);
            m.Values.Add("DEVICETYPE", deviceType);

            byte status = binReader.ReadByte();
            m.Values.Add("STATUS", status);

            UInt32 id = binReader.ReadUInt32();
            m.Values.Add("ID", id);

            // The name field is a fixed NUMBER_CHARS_NAME bytes long. The loop leaves l at the
            // index of the first zero byte, or at the full length when there is none: "AB\0..."
            // gives l = 2.
            byte[] nameChars = binReader.ReadBytes(NUMBER_CHARS_NAME);
            int l = 0;
            for (int j = 0; j < NUMBER_CHARS_NAME; j++, l++)
            {
                if (nameChars[j] == 0)
                {
                    break;
                }
            }

            string name = System.Text.Encoding.UTF8.GetString(nameChars, 0, l).Trim();

            m.Values.Add("NAME", name);
            // Eight packed BCD bytes, decoded by ReadDateTime. Reading them before the spectral
            // data is part of the record layout.
            byte[] dateTimeBuffer = binReader.ReadBytes(8);


            m.Values.Add("DATETIME", ReadDateTime(dateTimeBuffer));

            Remission remission = new Remission();
            // NUMBER_SPECTRALVALUE unsigned 16-bit remission values in units of 1/10000, e.g. raw
            // 8500 becomes 0.85.
            for (int i = 0; i < NUMBER_SPECTRALVALUE; i++)
            {
                remission.Values[i] = (double)((double)binReader.ReadUInt16() / (double)10000);
            }
            m.Values.Add("REMISSION", remission);

            // Signed density-graph values on the same 1/10000 scale. They are only added to the
            // dictionary later, once the info bytes decide which graph to keep.
            GraphD graphValue = new GraphD();
            for (int i = 0; i < NUMBER_SPECTRALVALUE; i++)
            {
                graphValue.Values[i] = (double)((double)binReader.ReadInt16() / (double)10000);
            }

            // L is unsigned and a and b are signed, all in hundredths: raw L 5012 becomes 50.12
            // and raw a -1234 becomes -12.34. LChab and sRGB are then derived from this Lab value.
            Lab labValue = new Lab();
            labValue.L = (double)((double)binReader.ReadUInt16() / (double)100);
            labValue.a = (double)((double)binReader.ReadInt16() / (double)100);
            labValue.b = (double)((double)binReader.ReadInt16() / (double)100);
            m.Values.Add("LAB", labValue);
            LChab lchabValue = ColorTransform.LabToLChab(labValue);
            m.Values.Add("LCHAB", lchabValue);
            RGB rgbValue = ColorTransform.LabTosRGB(labValue);
            m.Values.Add("RGB", rgbValue);

            // Luv reuses L from Lab, and only u and v are read from the record.
            Luv luvValue = new Luv();
            luvValue.L = labValue.L;
            luvValue.u = (double)((double)binReader.ReadInt16() / (double)100);
            luvValue.v = (double)((double)binReader.ReadInt16() / (double)100);
            m.Values.Add("LUV", luvValue);

            Lab99 lab99Value = new Lab99();
            lab99Value.L99 = (double)((double)binReader.ReadUInt16() / (double)100);
            lab99Value.a99 = (double)((double)binReader.ReadInt16() / (double)100); ;
            lab99Value.b99 = (double)((double)binReader.ReadInt16() / (double)100); ;
            m.Values.Add("LAB99", lab99Value);

            // Colour difference as an unsigned value in hundredths.
            double deltaEValue = ((double)binReader.ReadUInt16()) / (double)100;
            m.Values.Add("DELTAE", deltaEValue);
            //get CMYK values
            CMYK cmykValue = new CMYK();
            // Signed CMYK densities in units of 1/10000. They are stored only at the CMYK step
            // below, after the scan case may have replaced them.
            cmykValue.C = (double)((double)binReader.ReadInt16() / (double)10000);
            cmykValue.M = (double)((double)binReader.ReadInt16() / (double)10000);
            cmykValue.Y = (double)((double)binReader.ReadInt16() / (double)10000);
            cmykValue.K = (double)((double)binReader.ReadInt16() / (double)10000);
            // One byte stores the maximum density in steps of 10 above 400, so raw 25 is stored as
            // the int 650.
            m.Values.Add("DENSITYMAX", binReader.ReadByte() * 10 + 400);

            m.Values.Add("COLOR", binReader.ReadByte());

            // Enum.Parse gets the byte's decimal string. A numeric string parses even when no
            // member has that value, so an unknown code is stored as a bare numeric enum value
            // instead of throwing.
            m.Values.Add("ILLUMINANT", (IlluminantType)Enum.Parse(typeof(IlluminantType), binReader.ReadByte().ToString()));
            m.Values.Add("OBSERVER", (ObserverType)Enum.Parse(typeof(ObserverType), binReader.ReadByte().ToString()));
            FilterType densityFilter = (FilterType)Enum.Parse(typeof(FilterType), binReader.ReadByte().ToString());
            m.Values.Add("DENSITYFILTER", (FilterType)densityFilter);
            m.Values.Add("MEASUREMENTMODE", (SpectroDens_Measurement_Modes)(Enum.Parse(typeof(SpectroDens_Measurement_Modes), binReader.ReadByte().ToString())));
            WhiteRefType whiteRef = (WhiteRefType)Enum.Parse(typeof(WhiteRefType), binReader.ReadByte().ToString());
            m.Values.Add("WHITEREFERENCE", whiteRef);
            m.Values.Add("DELTAEFORMULA", (DeltaEFormulaType)Enum.Parse(typeof(DeltaEFormulaType), binReader.ReadByte().ToString()));
            m.Values.Add("POLARIZATIONFILTER", (PolFilterType)Enum.Parse(typeof(PolFilterType), binReader.ReadByte().ToString()));
            // The pass/fail byte is stored raw, as is the COLOR byte above.
            byte passFailValue = binReader.ReadByte();
            m.Values.Add("PASSFAIL", passFailValue);

            // In scan mode the device-reported CMYK is discarded and rebuilt from the density
            // graph, the requested filter, m.SlopeValue and the remission.
            if (isScan)
                cmykValue = ColorTransform.GraphDToCMYK(graphValue, scanDensfilter, m.SlopeValue, remission);
            
            m.Values.Add("CMYK", cmykValue);

            // Illuminant and observer are read back from the dictionary so XYZ is computed from
            // the spectral remission under the record's own viewing conditions.
            IlluminantType illuminant = (IlluminantType)m.Values["ILLUMINANT"];
            ObserverType observer = (ObserverType)m.Values["OBSERVER"];
            XYZ xyzValue = ColorTransform.RemissionToXYZ(remission, illuminant, observer);
            m.Values.Add("XYZ", xyzValue);


            // Four info bytes, of which only byte 2 is inspected here.
            byte[] arrInfo = binReader.ReadBytes(4);
            m.Values.Add("INFO", arrInfo);
            WhiteRefType whiteRefType = whiteRef;

            // The device-supplied density graph is kept when info byte 2 is nonzero or when
            // scanning. Otherwise a DIN_UGRA white reference triggers a recalculation of the graph
            // from the remission, and any other reference keeps the device values.
            if ((arrInfo[2] > 0)
                || (isScan)
                )
                m.Values.Add("GRAPHD", graphValue);
            else
            {
                if (whiteRefType == WhiteRefType.DIN_UGRA)
                {
                    // recalc graphD
                    GraphD graph = ColorTransform.RemissionToGraphD(remission);
                    m.Values.Add("GRAPHD", graph);
                }
                else
                    m.Values.Add("GRAPHD", graphValue);
            }


            // Five trailing 32-bit floats close the record, so the next record starts right after
            // them.
            float[] varVals = new float[5];
            for (int i = 0; i < 5; i++)
            {
                varVals[i] = binReader.ReadSingle();
            }
            m.Values.Add("VARVALUES", varVals);

            // Date and Name mirror the dictionary entries, so the DATETIME and NAME keys must have
            // been added earlier in this method.
            m.Date = (DateTime)m.Values["DATETIME"];
            m.Name = (string)m.Values["NAME"];
        }

        /// <summary>
        /// Wraps a raw byte buffer, skips its 10-byte header and parses exactly one record. The
        /// Array must actually be a byte[] for the cast to succeed.
        /// </summary>
        private void ReadMeasurement(ref SDMeasurement m, Array buffer)
        {
            MemoryStream mstream = new MemoryStream((byte[])buffer);
            BinaryReader reader = new BinaryReader(mstream);
            mstream.Position = 10; //skip headerbytes
            ReadMeasurement(ref m, reader);
        }

        /// <summary>
        /// Parses three consecutive records after the 10-byte header and appends them to mList in
        /// buffer order. Anything after the third record is not read.
        /// </summary>
        private void ReadMeasurement(List<SDMeasurement> mList, ref Array buffer)
        {
            SDMeasurement mD0 = new SDMeasurement();
            SDMeasurement mD1 = new SDMeasurement();
            SDMeasurement mD2 = new SDMeasurement();

            MemoryStream mstream = new MemoryStream((byte[])buffer);
            BinaryReader reader = new BinaryReader(mstream);
            mstream.Position = 10; //skip headerbytes

            ReadMeasurement(ref mD0, reader);
            mList.Add(mD0);
            ReadMeasurement(ref mD1, reader);
            mList.Add(mD1);
            ReadMeasurement(ref mD2, reader);
            mList.Add(mD2);
        }

        /// <summary>
        /// Same three-record read, but it continues from an existing reader and advances it. This
        /// lets the scan loop consume groups of three in sequence.
        /// </summary>
        private void ReadMeasurement(List<SDMeasurement> mList, ref BinaryReader binReader)
        {
            SDMeasurement mD0 = new SDMeasurement();
            SDMeasurement mD1 = new SDMeasurement();
            SDMeasurement mD2 = new SDMeasurement();
            ReadMeasurement(ref mD0, binReader);
            mList.Add(mD0);
            ReadMeasurement(ref mD1, binReader);
            mList.Add(mD1);
            ReadMeasurement(ref mD2, binReader);
            mList.Add(mD2);
        }

        /// <summary>
        /// Replaces mList's contents with every record in the scan buffer. bufferSize is the
        /// caller's count of valid bytes, not buffer.Length, and the loop stops once four or fewer
        /// bytes remain past the reader position. The density filter and ExPresso mode are queried
        /// from the device once, before the loop, and apply to every record.
        /// </summary>
        private void ReadScanMeasurement(ref List<SDMeasurement> mList, Array buffer, int bufferSize, bool isM0M2 = false)
        {
            mList.Clear();
            MemoryStream mstream = new MemoryStream((byte[])buffer);
            BinaryReader reader = new BinaryReader(mstream);
            mstream.Position = 10; //skip headerbytes
            string strDens = GetDensityFilter();
            // Enum.Parse accepts either a member name or a numeric string from GetDensityFilter.
            FilterType scanDensfilter = (FilterType)Enum.Parse(typeof(FilterType), strDens);
            // Any mode string other than "0" counts as ExPresso mode on.
            bool expressoMode = GetExPressoMode().ToUpperInvariant() != "0";

            while (mstream.Position+4 < bufferSize)
            {
                if (isM0M2)
                {
                    List<SDMeasurement> ml = new List<SDMeasurement>();
                    ReadMeasurement(ml, ref reader);
                    foreach (SDMeasurement m0m2 in ml)
                        mList.Add(m0m2);
                }
                else
                {
                    SDMeasurement m = new SDMeasurement();
                    if (expressoMode)
                    {
                        ReadMeasurement(ref m, reader, true, scanDensfilter);
                    }
                    else
                    {
                        ReadMeasurement(ref m, reader);
                    }
                    mList.Add(m);
                }
            }
        }

        /// <summary>
        /// Each byte is BCD-encoded: seconds, minutes and hours come first, then day, month and a
        /// two-digit year added to 2000. A buffer shorter than 8 bytes yields the current local
        /// time instead. Out-of-range fields such as month 0 make the DateTime constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private DateTime ReadDateTime(byte[] dateTimeBuffer)
        {
            if (dateTimeBuffer.Length < 8)
                return DateTime.Now;

            int second = DateTimeValue(dateTimeBuffer[0]); //"seconds"
            int minute = DateTimeValue(dateTimeBuffer[1]); // "minutes"
            int hour = DateTimeValue(dateTimeBuffer[2]); //"hours"
            int val3 = DateTimeValue(dateTimeBuffer[3]);
            int day = DateTimeValue(dateTimeBuffer[4]); //"days"
            int month = DateTimeValue(dateTimeBuffer[5]); // "months"
            int year = DateTimeValue(dateTimeBuffer[6]); // "year"
            int val7 = DateTimeValue(dateTimeBuffer[7]);
            
            return new DateTime(2000+year, month, day, hour, minute, second);
        }

        /// <summary>
        /// Issues vendor get request 0x4006 into a 64-byte buffer and returns null on a nonzero
        /// result or when bufferSize is below 1. Four little-endian floats at offsets 0, 4, 8 and
        /// 12 become the cyan, magenta, yellow and black slopes, each stored under key 0.
        /// </summary>
        private SlopeCMYK ReadSlopeCMYK()
        {
            int result = 0;
            int bufferSize = 0x40;
            byte[] buffer = new byte[0x40];
            Array deviceResult = buffer;
            int size = 0;
            SlopeCMYK slopeR = new SlopeCMYK();
            USBVendorRequestGet(ref deviceResult, ref bufferSize, 0x40, 0x4006, size, out result);
            if ((result != 0) || (bufferSize < 1))
            {
                return null;
            }
            Array slopearr = new float[4];
            for (int i = 0; i < 4; i++)
            {
                slopearr.SetValue(TKBufferReader.GetBufferFloat(deviceResult, i * 4), i);
            }
            slopeR.Cyan.Add(0, (float)slopearr.GetValue(0));
            slopeR.Magenta.Add(0, (float)slopearr.GetValue(1));
            slopeR.Yellow.Add(0, (float)slopearr.GetValue(2));
            slopeR.Black.Add(0, (float)slopearr.GetValue(3));
            return slopeR;
        }

        /// <summary>
        /// Converts one BCD byte: 0x59 gives 9 + 10 * 5 = 59. Nibbles above 9 are not rejected, so
        /// 0x1A gives 10 + 10 = 20.
        /// </summary>
        private int DateTimeValue(byte val)
        {
            return (val & 0x0f) + 10 * ((val & 0xf0) / 16);
        }
        #endregion

        #region communication with device
        /// <summary>
        /// Returns null when the read returned null or an error string. The empty string returned
        /// when no bulk buffer arrived passes this test, so that case yields a fresh, unfilled
        /// SDMeasurement.
        /// </summary>
        private SDMeasurement ReadMeasDataStorage(USB_SERVICE_REQUESTS request, int index, ref string result)
        {
            SDMeasurement m = new SDMeasurement();
            result = readStoredMeasurementFromDevice(request, (UInt16)index, ref m);
            if (result == null || result.Contains("Error"))
                return null;
            return m;
        }

        /// <summary>
        /// Sends the record number as two little-endian bytes, e.g. 300 as {0x2C, 0x01}. The flags
        /// are reset by InitWaitForBulk before sending so a fast bulk reply is not missed. Returns
        /// XML on success, null for a payload of two bytes or fewer, "" when no bulk buffer exists,
        /// or an error string.
        /// </summary>
        private string readStoredMeasurementFromDevice(USB_SERVICE_REQUESTS request, UInt16 noToRead, ref SDMeasurement m)
        {
            InitWaitForBulk((int)request);
            int bufferSize = 2;
            byte[] buffer = new byte[bufferSize];
            buffer[0] = (byte)(noToRead & 255);
            buffer[1] = (byte)((noToRead & 65280) >> 8);
            int result;
            Array d = buffer;
            USBVendorRequestSet(ref d, 64, (int)request, 0, out result);

            if (result == 0)
            {
                // Application.DoEvents keeps the UI message loop running while waiting, which is
                // presumably where the bulk completion or timeout flag gets set.
                while ((!WaitForBulkComplete) && (!WaitForBulkTimeOut))
                {
                    Application.DoEvents();
                }
                if (WaitForBulkTimeOut)
                {
                    return "Error: 0x00005001" + Environment.NewLine + "Description: Reading storage timed out.";
                }

                if (m_bulkBuffer != null)
                {
                    if (m_bulkBuffer.Length <= 2)
                        return null;

                    MeasurementData md = new MeasurementData();
                    try
                    {
                        // m is assigned only after Deserialize succeeds, so on failure the caller
                        // keeps the measurement it passed in.
                        md.Deserialize(m_bulkBuffer);
                        m = md.ToSDMeasurement();
                        return m.ToXml();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Failed to deserialize storage. Reason: " + ex.Message);
                        return "Error: 0x00005002" + Environment.NewLine +
                            "Failed to deserialize storage. Reason: " + ex.Message;
                    }
                }
                return "";
            } 
            // The USB result is formatted as eight hex digits, e.g. 31 becomes 0000001F.
            return "Error: 0x" + string.Format("{0:X8}", result) + Environment.NewLine + "Description: USB error";
        }

        /// <summary>
        /// Requests records from startIndex to endIndex; equal indices are accepted and only start
        /// &gt; end is rejected. Both indices are sent as little-endian 16-bit values in a 4-byte
        /// payload. The bulk reply is split into fixed 214-byte records that are deserialized one
        /// by one into mList.
        /// </summary>
        private string readStorageRangeFromDevice(USB_SERVICE_REQUESTS request, int startIndex, int endIndex,
            ref List<SDMeasurement> mList)
        {
            if (startIndex > endIndex)
            {
                return "Error: 0x00005011" + Environment.NewLine +
                            " Description: Start index must be smaller than end index";
            }

            mList.Clear();
            InitWaitForBulk((int)request);
            int bufferSize = 4;
            byte[] buffer = new byte[bufferSize];
            buffer[0] = (byte)(startIndex & 255);
            buffer[1] = (byte)((startIndex & 65280) >> 8);
            buffer[2] = (byte)(endIndex & 255);
            buffer[3] = (byte)((endIndex & 65280) >> 8);
            int result;
            Array d = buffer;
            USBVendorRequestSet(ref d, 64, (int)request, 0, out result);

            if (result == 0)
            {
                while ((!WaitForBulkComplete) && (!WaitForBulkTimeOut))
                {
                    Application.DoEvents();
                }
                if (WaitForBulkTimeOut)
                {
                    return "Error: 0x00005003" + Environment.NewLine + "Description: Reading storage range timed out.";
                }

                if (m_bulkBuffer != null)
                {
                    if (m_bulkBuffer.Length <= 2)
                        return null;

                    const int measurementSize = 214;
                    byte[] mBuffer = new byte[measurementSize];
                    // The first record always comes from offset 0 of the bulk buffer.
                    Array.Copy(m_bulkBuffer, mBuffer, measurementSize);
                    int index = m_bulkBuffer.Length;
                    // index counts unconsumed bytes, and the loop runs while more than 214 remain.
                    // With a 430-byte reply, the first pass parses offset 0 and leaves index 216,
                    // so the next record is copied from 430 - 216 = 214 and parsed. That leaves 2
                    // bytes and ends the loop with two records.
                    while (index > measurementSize)
                    {
                        MeasurementData data = new MeasurementData();
                        try
                        {
                            data.Deserialize(mBuffer);
                            SDMeasurement m = data.ToSDMeasurement();
                            mList.Add(m);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Failed to deserialize storage range. Reason: " + ex.Message);
                            // A failure returns immediately, and mList keeps the records parsed
                            // before it.
                            return "Error: 0x00005004" + Environment.NewLine +
                                "Failed to deserialize storage range. Reason: " + ex.Message;
                        }
                        index -= measurementSize;
                        if (index >= measurementSize)
                        {
                            Array.Copy(m_bulkBuffer, m_bulkBuffer.Length - index, mBuffer, 0,
                                measurementSize);
                        }
                    }
                    return SDMeasurement.listToXml(mList);
                }
                return "";
            }
            return "Error: 0x" + string.Format("{0:X8}",  result) + Environment.NewLine + "Description: USB error";
        }

        /// <summary>
        /// isPantone selects request code 0x8200 or 0x8007. The same code must go to both
        /// InitWaitForBulk and the vendor request so the bulk wait matches the reply. The record
        /// number is sent as two little-endian bytes, and the parsed library is rendered as XML for
        /// measMode.
        /// </summary>
        private string readColorBookFromDevice(UInt16 noToRead, MeasurementModeType measMode, 
            ref ColorLibrary clib, bool isPantone)
        {
            int bufferSize = 2;
            byte[] buffer = new byte[bufferSize];
            buffer[0] = (byte)(noToRead & 255);
            buffer[1] = (byte)((noToRead & 65280) >> 8);
            int result;
            Array d = buffer;
            if (isPantone)
            {
                InitWaitForBulk(0x8200);
                USBVendorRequestSet(ref d, 64,
                    0x8200, 0, out result);
            }
            else
            {
                InitWaitForBulk(0x8007);
                USBVendorRequestSet(ref d, 64,
                    0x8007, 0, out result);
            }
            if (result == 0)
            {
                while ((!WaitForBulkComplete) && (!WaitForBulkTimeOut))
                {
                    Application.DoEvents();
                }
                if (WaitForBulkTimeOut)
                {
                    return "Error: 0x00005005" + Environment.NewLine + "Description: Reading colorbook timed out.";
                }
                if (m_bulkBuffer != null)
                {
                    if (m_bulkBuffer.Length <= 2)
                        return null;

                    // clib is replaced before parsing, so a parse failure leaves the caller with
                    // this fresh library rather than its previous one.
                    clib = new ColorLibrary();
                    try
                    {
                        DeviceObjectParser parser = new DeviceObjectParser();
                        clib = parser.ByteArrayToLibrary(m_bulkBuffer); 
                        return clib.ToXml(measMode);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Failed to deserialize color book. Reason: " + ex.Message);
                        return "Error: 0x00005006" + Environment.NewLine +
                            "Failed to deserialize color book. Reason: " + ex.Message;
                    }
                }
                return "";
            }
            return "Error: 0x" + string.Format("{0:X8}", result) + Environment.NewLine + "Description: USB error";
        }

        /// <summary>
        /// Convenience overload that renders the colour book in CIELab mode.
        /// </summary>
        private string readColorBookFromDevice(ushort noToRead, ref ColorLibrary clib ,bool isPantone)
        {
            return readColorBookFromDevice(noToRead, MeasurementModeType.CIELab, ref clib, isPantone);
        }

        /// <summary>
        /// Lists entry names of one stored colour book, choosing the request type from the status
        /// entry's Date_Time_Dummy byte, where 0x80 marks the Pantone variant. A null read gives an
        /// empty list, and an error gives a one-element list holding the error text, so callers
        /// must check for that text.
        /// </summary>
        private List<string> readColorBookEntryList(ushort noToRead)
        {
            List<string> nameList = new List<string>();

            ColorLibrary cl = new ColorLibrary();
            bool isPantone = m_colorBookStatus.ColorBookDateTime[noToRead].Date_Time_Dummy == 0x80;
            string result = readColorBookFromDevice(noToRead, ref cl, isPantone);
            if (result == null)
                return nameList;
            if (!result.ToUpperInvariant().Contains("ERROR"))
            {
                foreach (SDMeasurement m in cl.Measurements)
                {
                    nameList.Add(m.Name);
                }
            }
            else
            {
                nameList.Add(result);
            }
            return nameList;
        }

        #endregion

        #region bulk creation for xarwb
        /// <summary>
        /// Frames dataBuffer as id (2 bytes), total length (4), index (2) and a zero word (2), then
        /// the data and a 4-byte checksum, all little-endian. Length counts header, data and
        /// checksum together. The checksum is a wrapping uint sum of every data byte plus the
        /// individual bytes of id, length and index, excluding the zero word. For example, id
        /// 0x0102, index 0 and data {1, 2, 3} give length 17 and checksum 6 + 1 + 2 + 17 = 26.
        /// </summary>
        private byte[] createBulkBuffer(UInt16 id, UInt16 index, byte[] dataBuffer)
        {
            MemoryStream mstream = new MemoryStream(dataBuffer.Length + 10);
            BinaryWriter writer = new BinaryWriter(mstream);

            UInt32 length = (UInt32)(dataBuffer.Length + 10 + 4);
            UInt32 checksum = 0;

            for (int i = 0; i < dataBuffer.Length; i++)
                checksum += dataBuffer[i];

            writer.Write(id);
            writer.Write(length);
            writer.Write(index);
            writer.Write((UInt16)0);
            checksum = (uint)(checksum + (id >> 8));
            checksum = (uint)(checksum + (id & 255));
            checksum = checksum + (length >> 24);
            checksum = checksum + ((length >> 16) & 255);
            checksum = checksum + ((length >> 8) & 255);
            checksum = checksum + (length & 255);
            checksum = (uint)(checksum + (index >> 8));
            checksum = (uint)(checksum + (index & 255));
            writer.Write(dataBuffer);
            writer.Write(checksum);
            // Capacity is trimmed to the written length, and ToArray returns exactly those bytes.
            mstream.Capacity = (int)mstream.Position;
            byte[] resultarr = mstream.ToArray();
            mstream.Close();
            return resultarr;
        }
        #endregion

        #region create colorbook 

        /// <summary>
        /// Parses a colour library from XML, reporting problems through error.
        /// </summary>
        private ColorLibrary generateLibData(string parameters, ref string error)
        {
            return ColorLibrary.FromXml(parameters, ref error);
        } 

        /// <summary>
        /// Adds ten entries named TestEntry_0 to TestEntry_9 with Lab(i, -i, i); entry 3, for
        /// example, gets Lab(3, -3, 3). cl and its Measurements list must already exist.
        /// </summary>
        private void generateTestLibData(ref ColorLibrary cl)
        {
            cl.Name = "TestColorBook";
            for (int i = 0; i < 10; i ++)
            {
                SDMeasurement sdMeas = new SDMeasurement();
                sdMeas.LabValue = new Lab(i, -i, i);
                sdMeas.Name = "TestEntry_" + i;
                cl.Measurements.Add(sdMeas);
            }
        }
        #endregion
    }
}
