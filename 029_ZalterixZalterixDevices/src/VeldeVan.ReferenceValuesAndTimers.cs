/*
 * Turns the device's cached scan, reference and gray-guide results into rectangular double arrays
 * for callers, and asks the device for a reference over USB before reading it when none is cached.
 * Each getter returns null when nothing is cached, a device-type check fails or the needed value
 * key is missing, so callers get either a full array or null. The request helpers arm a bulk or
 * interrupt timer whose Elapsed handler sets a timeout flag, and a polling loop watches that flag.
 * A WiFi timer either watches keep-alive gaps on an open connection or sends asynchronous pings to
 * the stored IP address. A successful ping opens the connection and tries to turn on keep-alive,
 * and repeated misses close it.
 */
using System;
using System.Windows.Forms;

using USBIOCOMLib;


using System.Net.Sockets;
using System.Threading;


using Zalterix.ColorLibrary;



namespace Zalterix.ZalterixDevices
{
    public partial class VeldeVan : IMeasurementDevice, IDisposable
    {

#region Messages/MyData


        /// <summary>
        /// Builds one row per entry of m_lastScanSample, with columns L99, a99 and b99. If any
        /// entry fails the premium device-type check or lacks "LAB99", the whole call returns null,
        /// so no partly filled array ever leaves the method. Example: three valid samples give a
        /// 3×3 array.
        /// </summary>
        public double[,] GetValuesScanSampleLab99()
        {
            #region
            // A null or empty list returns null before any array is allocated, so callers never
            // see a zero-row array.
            if (m_lastScanSample == null || m_lastScanSample.Count <= 0)
                return null;

            double[,] dblValues = new double[m_lastScanSample.Count, 3];

            for (int i = 0; i < m_lastScanSample.Count; i++)
            {
                // The type check runs for each entry, so one entry from a lesser device rejects
                // the whole scan.
                if (LastMeasurementDeviceType(m_lastScanSample[i], SpectroDens_Device_Types.SPECTRODENS_PREMIUM) == false)
                    return null;

                if (m_lastScanSample[i].Values.Contains("LAB99") == false)
                    return null;

                Lab99 lab99Value = (Lab99)m_lastScanSample[i].Values["LAB99"];

                // Math.Round(double, 2) uses round-half-to-even. Example: 0.125, which is exact in
                // binary, becomes 0.12, not 0.13.
                dblValues[i, 0] = (double)Math.Round(lab99Value.L99, 2);
                dblValues[i, 1] = (double)Math.Round(lab99Value.a99, 2);
                dblValues[i, 2] = (double)Math.Round(lab99Value.b99, 2);
            }

            return dblValues;
            #endregion
        }

        /// <summary>
        /// Same layout as GetValuesScanSampleLab99 but read from m_lastM02ScanSample. Firmware
        /// below 15 returns null before getM02ScanSampleData is called, so older firmware gets no
        /// request at all.
        /// </summary>
        public double[,] GetValuesScanSampleLab99_M012()
        {
            #region
            if (FirmwareVersion < 15)
                return null;

            // Runs on every call, before the list is checked, so the list is read only after this
            // call returns.
            getM02ScanSampleData();


            if (m_lastM02ScanSample == null || m_lastM02ScanSample.Count <= 0)
                return null;

            double[,] dblValues = new double[m_lastM02ScanSample.Count, 3];

            for (int i = 0; i < m_lastM02ScanSample.Count; i++)
            {
                if (LastMeasurementDeviceType(m_lastM02ScanSample[i], SpectroDens_Device_Types.SPECTRODENS_PREMIUM) == false)
                    return null;

                if (m_lastM02ScanSample[i].Values.Contains("LAB99") == false)
                    return null;

                Lab99 lab99Value = (Lab99)m_lastM02ScanSample[i].Values["LAB99"];

                dblValues[i, 0] = (double)Math.Round(lab99Value.L99, 2);
                dblValues[i, 1] = (double)Math.Round(lab99Value.a99, 2);
                dblValues[i, 2] = (double)Math.Round(lab99Value.b99, 2);
            }

            return dblValues;
            #endregion
        }


        /// <summary>
        /// One row per cached scan entry with L, C and h rounded to two decimals. A missing "LCHAB"
        /// key or a failed premium check in any entry returns null for the whole scan.
        /// </summary>
        public double[,] GetValuesScanSampleLChab()
        {
            #region
            if (m_lastScanSample == null || m_lastScanSample.Count <= 0)
                return null;

            double[,] dblValues = new double[m_lastScanSample.Count, 3];

            for (int i = 0; i < m_lastScanSample.Count; i++)
            {
                if (LastMeasurementDeviceType(m_lastScanSample[i], SpectroDens_Device_Types.SPECTRODENS_PREMIUM) == false)
                    return null;

                if (m_lastScanSample[i].Values.Contains("LCHAB") == false)
                    return null;

                LChab lChabValue = (LChab)m_lastScanSample[i].Values["LCHAB"];

                dblValues[i, 0] = (double)Math.Round(lChabValue.L, 2);
                dblValues[i, 1] = (double)Math.Round(lChabValue.C, 2);
                dblValues[i, 2] = (double)Math.Round(lChabValue.h, 2);
            }

            return dblValues;
            #endregion
        }

        /// <summary>
        /// LCh variant of the M012 path. It is gated by firmware 15 or later, and
        /// getM02ScanSampleData runs before m_lastM02ScanSample is read.
        /// </summary>
        public double[,] GetValuesScanSampleLChab_M012()
        {
            #region
            if (FirmwareVersion < 15)
                return null;

            getM02ScanSampleData();

            if (m_lastM02ScanSample == null || m_lastM02ScanSample.Count <= 0)
                return null;

            double[,] dblValues = new double[m_lastM02ScanSample.Count, 3];

            for (int i = 0; i < m_lastM02ScanSample.Count; i++)
            {
                if (LastMeasurementDeviceType(m_lastM02ScanSample[i], SpectroDens_Device_Types.SPECTRODENS_PREMIUM) == false)
                    return null;

                if (m_lastM02ScanSample[i].Values.Contains("LCHAB") == false)
                    return null;

                LChab lChabValue = (LChab)m_lastM02ScanSample[i].Values["LCHAB"];

                dblValues[i, 0] = (double)Math.Round(lChabValue.L, 2);
                dblValues[i, 1] = (double)Math.Round(lChabValue.C, 2);
                dblValues[i, 2] = (double)Math.Round(lChabValue.h, 2);
            }

            return dblValues;
            #endregion
        }

        /// <summary>
        /// One row per cached scan entry with L, u and v rounded to two decimals. Any entry without
        /// "LUV", or from a non-premium device, makes the result null.
        /// </summary>
        public double[,] GetValuesScanSampleLuv()
        {
            #region
            if (m_lastScanSample == null || m_lastScanSample.Count <= 0)
                return null;

            double[,] dblValues = new double[m_lastScanSample.Count, 3];

            for (int i = 0; i < m_lastScanSample.Count; i++)
            {
                if (LastMeasurementDeviceType(m_lastScanSample[i], SpectroDens_Device_Types.SPECTRODENS_PREMIUM) == false)
                    return null;

                if (m_lastScanSample[i].Values.Contains("LUV") == false)
                    return null;

                Zalterix.ColorLibrary.Luv luvValue = (Zalterix.ColorLibrary.Luv)m_lastScanSample[i].Values["LUV"];

                dblValues[i, 0] = (double)Math.Round(luvValue.L, 2);
                dblValues[i, 1] = (double)Math.Round(luvValue.u, 2);
                dblValues[i, 2] = (double)Math.Round(luvValue.v, 2);
            }

            return dblValues;
            #endregion
        }

        /// <summary>
        /// Luv variant of the M012 path. Older firmware returns null without calling
        /// getM02ScanSampleData.
        /// </summary>
        public double[,] GetValuesScanSampleLuv_M012()
        {
            #region
            if (FirmwareVersion < 15)
                return null;

            getM02ScanSampleData();


            if (m_lastM02ScanSample == null || m_lastM02ScanSample.Count <= 0)
                return null;

            double[,] dblValues = new double[m_lastM02ScanSample.Count, 3];

            for (int i = 0; i < m_lastM02ScanSample.Count; i++)
            {
                if (LastMeasurementDeviceType(m_lastM02ScanSample[i], SpectroDens_Device_Types.SPECTRODENS_PREMIUM) == false)
                    return null;

                if (m_lastM02ScanSample[i].Values.Contains("LUV") == false)
                    return null;

                Zalterix.ColorLibrary.Luv luvValue = (Zalterix.ColorLibrary.Luv)m_lastM02ScanSample[i].Values["LUV"];

                dblValues[i, 0] = (double)Math.Round(luvValue.L, 2);
                dblValues[i, 1] = (double)Math.Round(luvValue.u, 2);
                dblValues[i, 2] = (double)Math.Round(luvValue.v, 2);
            }

            return dblValues;
            #endregion
        }

        /// <summary>
        /// Unlike the other scan getters, this one checks for the advanced device type rather than
        /// the premium one.
        /// </summary>
        public double[,] GetValuesScanSampleRGB()
        {
            #region
            if (m_lastScanSample == null || m_lastScanSample.Count <= 0)
                return null;

            double[,] dblValues = new double[m_lastScanSample.Count, 3];

            for (int i = 0; i < m_lastScanSample.Count; i++)
            {
                if (LastMeasurementDeviceType(m_lastScanSample[i], SpectroDens_Device_Types.SPECTRODENS_ADVANCED) == false)
                    return null;

                if (m_lastScanSample[i].Values.Contains("RGB") == false)
                    return null;

                Zalterix.ColorLibrary.RGB rgbValue = (Zalterix.ColorLibrary.RGB)m_lastScanSample[i].Values["RGB"];

                // R, G and B are copied as they are, with no rounding step.
                dblValues[i, 0] = rgbValue.R;
                dblValues[i, 1] = rgbValue.G;
                dblValues[i, 2] = rgbValue.B;
            }

            return dblValues;
            #endregion
        }

        /// <summary>
        /// Returns a 1×4 row of C, M, Y and K rounded to three decimals, for example 0.12345
        /// becomes 0.123. This reference getter does no device-type check, so any cached reference
        /// with a "CMYK" entry is returned.
        /// </summary>
        public double[,] GetValuesReferenceCMYK()
        {
            // When a reference is already cached, no request goes out and the cached values are
            // read as they are.
            getReferenceFromDeviceIfNotPresent("CMYK");
            // The reference can still be null after the request, for example when the bulk wait
            // timed out, so all three conditions are tested before the cast.
            if (m_lastReference == null || m_lastReference.Values == null || m_lastReference.Values.Contains("CMYK") == false)
                return null;
            Zalterix.ColorLibrary.CMYK cmykValue = (Zalterix.ColorLibrary.CMYK)m_lastReference.Values["CMYK"];

            double[,] dblValues = new double[1, 4];
            dblValues[0, 0] = (double)Math.Round(cmykValue.C, 3);
            dblValues[0, 1] = (double)Math.Round(cmykValue.M, 3);
            dblValues[0, 2] = (double)Math.Round(cmykValue.Y, 3);
            dblValues[0, 3] = (double)Math.Round(cmykValue.K, 3);

            return dblValues;
        }

        /// <summary>
        /// Asks the device to send its reference only when none is cached, then pumps the message
        /// loop until the receive path clears m_readValuesExplicit. The valueType argument is not
        /// used. A failed request is not waited for, and the bulk timeout ends the wait when no
        /// reply comes; no reference is cached then.
        /// </summary>
        private void getReferenceFromDeviceIfNotPresent(string valueType)
        {
            // A cached reference whose Values is null counts as missing and triggers a fresh
            // request.
            if (m_lastReference == null || m_lastReference.Values==null)
            {
                int nLenReceived;
                byte[] buffRead = new byte[1];
                // The one-byte buffer is passed as an Array because USBVendorRequestSet takes it
                // by ref in that form.
                Array arrRead = buffRead;

                // The flag is set before the timer is armed and the request is sent, so a reply
                // that arrives during the request already sees it set.
                m_readValuesExplicit = true;
                // Arming first clears WaitForBulkTimeOut. A true flag left from an earlier timeout
                // would otherwise end the loop below before it waits at all.
                InitWaitForBulk(0x7000);
                // 0x7000 is the same ID given to InitWaitForBulk, so the bulk wait and this
                // request refer to one transfer.
                this.USBVendorRequestSet(ref arrRead, 64, 0x7000, 0, out nLenReceived);

                // The wait ends on the first of three events: the request reports received bytes,
                // the receive path clears m_readValuesExplicit, or the bulk timer sets
                // WaitForBulkTimeOut.
                while (nLenReceived == 0 && m_readValuesExplicit == true && !WaitForBulkTimeOut)
                {
                    // The 10 ms sleep keeps the loop from spinning. DoEvents lets queued window
                    // messages, including any that drive the receive path, run on this thread
                    // meanwhile.
                    Thread.Sleep(10);
                    Application.DoEvents();
                }
                // A reply that never came must not hide the event of the next measurement.
                m_readValuesExplicit = false;
            }

        }

        /// <summary>
        /// Same request-and-wait pattern as getReferenceFromDeviceIfNotPresent, but for
        /// m_lastSample with ID 0x6000. It also clears m_readValuesExplicit afterwards, whether or
        /// not a reply came.
        /// </summary>
        private void getSampleFromDeviceIfNotPresent(string valueType)
        {
            if (m_lastSample == null || m_lastSample.Values == null)
            {
                int nLenReceived;
                byte[] buffRead = new byte[1];
                Array arrRead = buffRead;

                m_readValuesExplicit = true;
                InitWaitForBulk(0x6000);
                this.USBVendorRequestSet(ref arrRead, 64, 0x6000, 0, out nLenReceived);

                while (nLenReceived == 0 && m_readValuesExplicit == true && !WaitForBulkTimeOut)
                {
                    Thread.Sleep(10);
                    Application.DoEvents();
                }
                m_readValuesExplicit = false;
            }

        }


        /// <summary>
        /// Returns a 1×NUMBER_SPECTRALVALUE row of the reference's GraphD values rounded to three
        /// decimals, after fetching the reference if none is cached and checking for an advanced
        /// device.
        /// </summary>
        public double[,] GetValuesReferenceGraphD()
        {
            getReferenceFromDeviceIfNotPresent("GRAPHD");
            if (LastMeasurementDeviceType(m_lastReference, SpectroDens_Device_Types.SPECTRODENS_ADVANCED) == false)
                return null;
            if (m_lastReference == null || m_lastReference.Values == null || m_lastReference.Values.Contains("GRAPHD") == false)
                return null;

            GraphD graphDReference = (GraphD)m_lastReference.Values["GRAPHD"];

            double[,] dblValues = new double[1, NUMBER_SPECTRALVALUE];
            // The loop is bounded by the stored array's length. If it holds fewer than
            // NUMBER_SPECTRALVALUE values, the trailing columns stay 0.0.
            for (int i = 0; i < graphDReference.Values.Length; i++)
            {
                dblValues[0, i] = (double)Math.Round(graphDReference.Values[i], 3);
            }
            return dblValues;
        }

        /// <summary>
        /// Same shape as GetValuesReferenceGraphD but for remission, rounded to five decimals.
        /// Example: 0.123456 becomes 0.12346.
        /// </summary>
        public double[,] GetValuesReferenceRemission()
        {
            #region
            getReferenceFromDeviceIfNotPresent("REMISSION");
            if (LastMeasurementDeviceType(m_lastReference, SpectroDens_Device_Types.SPECTRODENS_ADVANCED) == false)
                return null;
            if (m_lastReference == null || m_lastReference.Values == null || m_lastReference.Values.Contains("REMISSION") == false)
                return null;

            Remission remissionReference = (Remission)m_lastReference.Values["REMISSION"];

            double[,] dblValues = new double[1, NUMBER_SPECTRALVALUE];
            // Columns past the stored length keep their default 0.0.
            for (int i = 0; i < remissionReference.Values.Length; i++)
            {
                dblValues[0, i] = (double)Math.Round(remissionReference.Values[i], 5);
            }
            return dblValues;
            #endregion
        }

        /// <summary>
        /// Returns one row of L, a and b from the reference, rounded to two decimals. It requires
        /// an advanced device and a "LAB" entry.
        /// </summary>
        public double[,] GetValuesReferenceLab()
        {
            #region
            getReferenceFromDeviceIfNotPresent("LAB");
            if (LastMeasurementDeviceType(m_lastReference, SpectroDens_Device_Types.SPECTRODENS_ADVANCED) == false)
                return null;
            if (m_lastReference == null || m_lastReference.Values == null || m_lastReference.Values.Contains("LAB") == false)
                return null;

            Lab labReference = (Lab)m_lastReference.Values["LAB"];

            double[,] dblValues = new double[1, 3];
            dblValues[0, 0] = (double)Math.Round(labReference.L, 2);
            dblValues[0, 1] = (double)Math.Round(labReference.a, 2);
            dblValues[0, 2] = (double)Math.Round(labReference.b, 2);

            return dblValues;
            #endregion
        }

        /// <summary>
        /// Returns one row of X, Y and Z from the reference, rounded to two decimals. It returns
        /// null on a failed advanced-device check or a missing "XYZ" key.
        /// </summary>
        public double[,] GetValuesReferenceXYZ()
        {
            getReferenceFromDeviceIfNotPresent("XYZ");
            if (LastMeasurementDeviceType(m_lastReference, SpectroDens_Device_Types.SPECTRODENS_ADVANCED) == false)
                return null;
            if (m_lastReference == null || m_lastReference.Values == null || m_lastReference.Values.Contains("XYZ") == false)
                return null;

            XYZ xYZReference = (XYZ)m_lastReference.Values["XYZ"];

            double[,] dblValues = new double[1, 3];
            dblValues[0, 0] = (double)Math.Round(xYZReference.X, 2);
            dblValues[0, 1] = (double)Math.Round(xYZReference.Y, 2);
            dblValues[0, 2] = (double)Math.Round(xYZReference.Z, 2);
            return dblValues;
        }

        /// <summary>
        /// Lab99 reference values need the premium device type, unlike the Lab and XYZ reference
        /// getters, which accept the advanced type.
        /// </summary>
        public double[,] GetValuesReferenceLab99()
        {
            getReferenceFromDeviceIfNotPresent("LAB99");
            if (LastMeasurementDeviceType(m_lastReference, SpectroDens_Device_Types.SPECTRODENS_PREMIUM) == false)
                return null;
            if (m_lastReference == null || m_lastReference.Values == null || m_lastReference.Values.Contains("LAB99") == false)
                return null;

            Lab99 lab99Reference = (Lab99)m_lastReference.Values["LAB99"];
            double[,] dblValues = new double[1, 3];
            dblValues[0, 0] = (double)Math.Round(lab99Reference.L99, 2);
            dblValues[0, 1] = (double)Math.Round(lab99Reference.a99, 2);
            dblValues[0, 2] = (double)Math.Round(lab99Reference.b99, 2);

            return dblValues;
        }

        /// <summary>
        /// Returns one row of L, C and h from the reference. It requires a premium device and an
        /// "LCHAB" entry.
        /// </summary>
        public double[,] GetValuesReferenceLChab()
        {
            getReferenceFromDeviceIfNotPresent("LCHAB");
            if (LastMeasurementDeviceType(m_lastReference, SpectroDens_Device_Types.SPECTRODENS_PREMIUM) == false)
                return null;
            if (m_lastReference == null || m_lastReference.Values == null || m_lastReference.Values.Contains("LCHAB") == false)
                return null;

            LChab lChabReference = (LChab)m_lastReference.Values["LCHAB"];

            double[,] dblValues = new double[1, 3];
            dblValues[0, 0] = (double)Math.Round(lChabReference.L, 2);
            dblValues[0, 1] = (double)Math.Round(lChabReference.C, 2);
            dblValues[0, 2] = (double)Math.Round(lChabReference.h, 2);
            return dblValues;
        }

        /// <summary>
        /// Returns one row of L, u and v from the reference, rounded to two decimals. It is gated
        /// by the premium device type.
        /// </summary>
        public double[,] GetValuesReferenceLuv()
        {
            getReferenceFromDeviceIfNotPresent("LUV");
            if (LastMeasurementDeviceType(m_lastReference, SpectroDens_Device_Types.SPECTRODENS_PREMIUM) == false)
                return null;
            if (m_lastReference == null || m_lastReference.Values == null || m_lastReference.Values.Contains("LUV") == false)
                return null;

            Zalterix.ColorLibrary.Luv luvReference = (Zalterix.ColorLibrary.Luv)m_lastReference.Values["LUV"];

            double[,] dblValues = new double[1, 3];
            dblValues[0, 0] = (double)Math.Round(luvReference.L, 2);
            dblValues[0, 1] = (double)Math.Round(luvReference.u, 2);
            dblValues[0, 2] = (double)Math.Round(luvReference.v, 2);
            return dblValues;
        }

        /// <summary>
        /// The RGB reference is gated by the advanced type, and its channels are copied without
        /// rounding.
        /// </summary>
        public double[,] GetValuesReferenceRGB()
        {
            getReferenceFromDeviceIfNotPresent("RGB");
            if (LastMeasurementDeviceType(m_lastReference, SpectroDens_Device_Types.SPECTRODENS_ADVANCED) == false)
                return null;
            if (m_lastReference == null || m_lastReference.Values == null || m_lastReference.Values.Contains("RGB") == false)
                return null;

            Zalterix.ColorLibrary.RGB rgbReference = (Zalterix.ColorLibrary.RGB)m_lastReference.Values["RGB"];

            double[,] dblValues = new double[1, 3];
            dblValues[0, 0] = rgbReference.R;
            dblValues[0, 1] = rgbReference.G;
            dblValues[0, 2] = rgbReference.B;
            return dblValues;
        }

        /// <summary>
        /// Flattens m_g7Values into a single 34-column row of tolerance/delta pairs. Even columns
        /// hold a tolerance rounded to one decimal, and the odd column after it holds the matching
        /// delta rounded to two. This getter sends no device request, so it returns null until
        /// m_g7Values is set.
        /// </summary>
        public double[,] GetValuesScanSampleGrayGuide()
        {
            if (m_g7Values == null)
                return null;

            // The width 34 must match the number of assignments below. Adding a pair means
            // widening this array, or the new index throws IndexOutOfRangeException.
            double[,] dblValues = new double[1, 34];

            // Columns 0–7 hold the C, M, Y and K pairs in that order. Example: the M tolerance
            // lands in column 2 and its ΔE in column 3.
            dblValues[0, 0] = Math.Round(m_g7Values.Tolerance_C, 1);
            dblValues[0, 1] = Math.Round(m_g7Values.DeltaE_C, 2);
            dblValues[0, 2] = Math.Round(m_g7Values.Tolerance_M, 1);
            dblValues[0, 3] = Math.Round(m_g7Values.DeltaE_M, 2);
            dblValues[0, 4] = Math.Round(m_g7Values.Tolerance_Y, 1);
            dblValues[0, 5] = Math.Round(m_g7Values.DeltaE_Y, 2);
            dblValues[0, 6] = Math.Round(m_g7Values.Tolerance_K, 1);
            dblValues[0, 7] = Math.Round(m_g7Values.DeltaE_K, 2);

            // Columns 8–15 hold the red, green, blue and paper pairs.
            dblValues[0, 8] = Math.Round(m_g7Values.Tolerance_Red, 1);
            dblValues[0, 9] = Math.Round(m_g7Values.DeltaE_Red, 2);
            dblValues[0, 10] = Math.Round(m_g7Values.Tolerance_Green, 1);
            dblValues[0, 11] = Math.Round(m_g7Values.DeltaE_Green, 2);
            dblValues[0, 12] = Math.Round(m_g7Values.Tolerance_Blue, 1);
            dblValues[0, 13] = Math.Round(m_g7Values.DeltaE_Blue, 2);
            dblValues[0, 14] = Math.Round(m_g7Values.Tolerance_Paper, 1);
            dblValues[0, 15] = Math.Round(m_g7Values.DeltaE_Paper, 2);

            // Columns 16–21 hold the HC, HR and SC lightness pairs for cmy.
            dblValues[0, 16] = Math.Round(m_g7Values.Tolerance_HC_L_cmy, 1);
            dblValues[0, 17] = Math.Round(m_g7Values.DeltaL_HC_cmy, 2);
            dblValues[0, 18] = Math.Round(m_g7Values.Tolerance_HR_L_cmy, 1);
            dblValues[0, 19] = Math.Round(m_g7Values.DeltaL_HR_cmy, 2);
            dblValues[0, 20] = Math.Round(m_g7Values.Tolerance_SC_L_cmy, 1);
            dblValues[0, 21] = Math.Round(m_g7Values.DeltaL_SC_cmy, 2);

            // Columns 22–27 hold the HC, HR and SC chroma pairs.
            dblValues[0, 22] = Math.Round(m_g7Values.Tolerance_HC_C, 1);
            dblValues[0, 23] = Math.Round(m_g7Values.DeltaC_HC, 2);
            dblValues[0, 24] = Math.Round(m_g7Values.Tolerance_HR_C, 1);
            dblValues[0, 25] = Math.Round(m_g7Values.DeltaC_HR, 2);
            dblValues[0, 26] = Math.Round(m_g7Values.Tolerance_SC_C, 1);
            dblValues[0, 27] = Math.Round(m_g7Values.DeltaC_SC, 2);

            // Columns 28–33 read the HC, HR and SC k pairs.
            dblValues[0, 28] = Math.Round(m_g7Values.Tolerance_HC_L_k, 1);
            dblValues[0, 29] = Math.Round(m_g7Values.DeltaL_HC_k, 2);
            dblValues[0, 30] = Math.Round(m_g7Values.Tolerance_HR_L_k, 1); ;
            dblValues[0, 31] = Math.Round(m_g7Values.DeltaL_HR_k, 2);
            dblValues[0, 32] = Math.Round(m_g7Values.Tolerance_SC_L_k, 1);
            dblValues[0, 33] = Math.Round(m_g7Values.DeltaL_SC_k, 2);

            return dblValues;
        }
#endregion

#region Timers & Events

        /// <summary>
        /// Arms a bulk wait. It records the expected ID, drops any earlier buffer, clears both
        /// status flags and enables the timer. m_waitForBulkID stays set only until the timer
        /// elapses, because the Elapsed handler resets it to 0.
        /// </summary>
        private void InitWaitForBulk(int bulkID)
        {
            m_waitForBulkID = bulkID;
            m_bulkBuffer = null;
            WaitForBulkTimeOut = false;
            // WaitForBulkTimeOut is cleared before the timer is enabled, so a fresh wait never
            // starts with a timeout already reported.
            m_waitForBulkTimer.Enabled = true;
            WaitForBulkComplete = false;
        }

        /// <summary>
        /// The handler disables its own timer, so each InitWaitForBulk gives exactly one timeout
        /// period. It also clears the expected ID and reports a timeout, not completion.
        /// </summary>
        private void m_waitForBulkTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_waitForBulkID = 0;
            WaitForBulkTimeOut = true;
            m_waitForBulkTimer.Enabled = false;
            WaitForBulkComplete = false;
        }

        /// <summary>
        /// Interrupt counterpart of InitWaitForBulk. It sets the expected ID, clears the timeout
        /// and completion flags and enables m_waitForInterruptTimer.
        /// </summary>
        private void InitWaitForInterrupt(int interruptID)
        {
            m_waitForInterruptID = interruptID;
            m_waitForInterruptTimeOut = false;
            m_waitForInterruptTimer.Enabled = true;
            m_waitForInterruptComplete = false;
        }

        /// <summary>
        /// Ends an interrupt wait by timeout. It clears the ID, raises the timeout flag and
        /// disables the timer so it fires once.
        /// </summary>
        private void m_waitForInterruptTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_waitForInterruptID = 0;
            m_waitForInterruptTimeOut = true;
            m_waitForInterruptTimer.Enabled = false;
            m_waitForInterruptComplete = false;
        }

        #endregion

        #region Handshake/Timeouts

        /// <summary>
        /// Does nothing while the current ack timer is running, so a wait already under way is not
        /// restarted. Otherwise it marks an ack as awaited and starts a new timer with the given
        /// interval in milliseconds. m_requestAcknTimeOut is not cleared here; only ResetAcknTimer
        /// clears it.
        /// </summary>
        private void StartAcknTimer(int milliSecondsTimeOut)
        {
            if (m_requestAcknTimeOutTimer.Enabled == true)
                return;
            m_requestWaitForAckn = true;
            m_requestAcknTimeOutTimer = new System.Timers.Timer();
            m_requestAcknTimeOutTimer.Stop();
            m_requestAcknTimeOutTimer.Interval = milliSecondsTimeOut;
            m_requestAcknTimeOutTimer.Elapsed += new System.Timers.ElapsedEventHandler(requestAcknTimeOutTimer_Elapsed);
            m_requestAcknTimeOutTimer.Start();
        }

        /// <summary>
        /// Stops the ack timer and clears both the timeout flag and the waiting flag. Use it when
        /// an acknowledgement arrives or before a new request.
        /// </summary>
        private void ResetAcknTimer()
        {
            m_requestAcknTimeOutTimer.Stop();
            m_requestAcknTimeOut = false;
            m_requestWaitForAckn = false;
        }

        /// <summary>
        /// Stopping makes the timer fire once per start. m_requestWaitForAckn is left set, so a
        /// caller sees both "waiting" and "timed out".
        /// </summary>
        private void requestAcknTimeOutTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_requestAcknTimeOutTimer.Stop();
            m_requestAcknTimeOut = true;
        }


        #endregion

        #region WiFi
        /// <summary>
        /// Runs on every WiFi timer tick in one of two modes. With keep-alive on and the link open,
        /// it counts keep-alive gaps. Otherwise it either reads the device IP over USB or sends an
        /// asynchronous ping to the stored address. Ticks within one second of a close are skipped,
        /// and nothing runs while auto-search is off.
        /// </summary>
        private void m_wifiConnectionTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            //Get a Timestamp when issuing close of WLAN
            if (DateTime.Now - m_lastWiFiCloseDate < TimeSpan.FromSeconds(1))
                return;
            if (this.WiFiAutoSearch == false)
                return;
            if (m_WiFiKeepAliveActive && m_wifiConnection.Connected)
            {
                // Keep-alive gaps are only judged while the device is not on USB.
                if (IsUSBConnected == false)
                {
                    // A gap over six seconds counts as a miss, and a smaller gap resets the count.
                    // Example: the last keep-alive was 8.2 s ago, so the count goes up; it was 3 s
                    // ago, so the count returns to 0.
                    double dblDiffSec=(DateTime.Now - m_wifiConnection.WiFiKeepAlive).TotalSeconds;
                    
                    // While the device is busy the count neither grows nor resets, but the limit
                    // check below still runs with the current count.
                    if (m_DeviceBusy == false)
                    {
                        if (dblDiffSec > 6.00)
                        {
                            m_failedPingCount++;
                        }
                        else
                        {
                            m_failedPingCount = 0;
                        }

                        // PingFail is raised only when m_signalPingFails is on and at least one
                        // miss has been counted.
                        if (m_signalPingFails == true && m_failedPingCount > 0)
                        {
                            RaiseMessage("PingFail", m_failedPingCount.ToString());
                        }
                    }

                    // The test is strictly greater. With m_maxPingFails at 3, the fourth
                    // consecutive miss closes the link, and only if it is still connected.
                    if (m_failedPingCount > m_maxPingFails)
                    {
                        if (IsWiFiConnected() == true)
                        {
                            System.Diagnostics.Debug.WriteLine("Ping not successful but device CONNECTED. CloseWiFi()");
                            RaiseMessage("Disconnect reason: ", "MaxPingFails reached");
                            this.CloseWiFi();
                        }
                    }
                    System.Diagnostics.Debug.WriteLine("Failed ping count: " + m_failedPingCount.ToString());
                }
            }
            else
            {
                // A ping still marked in progress after ten seconds is treated as lost, and the
                // flag is dropped so discovery can resume when PingCompleted never arrived.
                if (m_pingTestInProgress == true)
                {
                    if (DateTime.Now - m_lastWiFiTestDate > TimeSpan.FromSeconds(10.00))
                    {
                        m_pingTestInProgress = false;
                    }
                }
                if (m_pingTestInProgress == false)
                {
                    // The flag is set before the checks below, and each early return clears it
                    // again so the next tick can proceed.
                    m_pingTestInProgress = true;
                    // No discovery is attempted until the USB open sequence has finished.
                    if (m_OpenUSBDeviceCompleted == false)
                    {
                        m_pingTestInProgress = false;
                        return;
                    }

                    if (IsUSBConnected==true && m_wiFiEnabled==true && m_wifiScanPending==false)
                    {
                        string strIP = IPAddressValue(VeldeVan.USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_QUERY_IP_ADR);
                        if (strIP.ToUpperInvariant().Contains("ERROR") == false && strIP != WiFiIPAddress && strIP != "0.0.0.0")
                        {
                            // Assigning through the property closes an open WiFi connection first,
                            // as the setter does when the value changes.
                            WiFiIPAddress = strIP;
                            RaiseMessage("DeviceWiFiAddressChanged", strIP);
                        }
                        System.Diagnostics.Debug.WriteLine("Current device IP: " + strIP);
                        m_pingTestInProgress = false;
                        return;
                    }

                    // With no stored address there is nothing to ping, so the tick ends.
                    if (m_WiFiIPAddress==null || m_WiFiIPAddress=="")
                    {
                        m_pingTestInProgress = false;
                        return;
                    }
                    // The Ping object and its handler are created once and reused. CloseWiFi
                    // unhooks and drops them, so the next ping after a close builds a new one.
                    if (m_pingSender == null)
                    {
                        //PING TIMEOUT auf 1 SEC gestellt: ist eigentlich nicht notwendig da die 
                        //kontrolle ein paar zeilen weiter unten geschieht
                        m_pingSender = new System.Net.NetworkInformation.Ping();
                        m_pingSender.PingCompleted += new System.Net.NetworkInformation.PingCompletedEventHandler(pingSender_PingCompleted);
                    }

                    // The time is recorded before sending, and the ten-second stale check above
                    // measures from it.
                    m_lastWiFiTestDate = DateTime.Now;
                    try
                    {
                        // The 1000 ms timeout bounds each ping. The result arrives in
                        // pingSender_PingCompleted, which clears m_pingTestInProgress.
                        m_pingSender.SendAsync(m_WiFiIPAddress, 1000, null);
                    }
                    catch
                    {
                        // A Ping throws when an earlier asynchronous send is still pending.
                        // Cancelling it and clearing the flag lets the next tick try again.
                        m_pingSender.SendAsyncCancel();
                        m_pingTestInProgress = false;
                    }
                }
            }
            
        }

        /// <summary>
        /// Handles a finished ping. Success resets the miss count and, when neither WiFi nor USB is
        /// connected, opens WiFi and asks the device for keep-alive. Failure only counts while
        /// keep-alive is off, and it closes an open link once the count reaches m_maxPingFails.
        /// m_pingTestInProgress is cleared at the end in every case.
        /// </summary>
        private void pingSender_PingCompleted(object sender, System.Net.NetworkInformation.PingCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                }

                if (e.Error != null)
                {
                }

                System.Net.NetworkInformation.PingReply reply = e.Reply;
                System.Diagnostics.Debug.WriteLine("Ping reply: " + reply.Status.ToString());
                if (reply != null && reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    m_failedPingCount = 0;
                    if (IsWiFiConnected() == false && IsUSBConnected == false)
                    {
                        System.Diagnostics.Debug.WriteLine("Ping successful and device NOT CONNECTED. OpenWiFi()");
                        // The WiFi timer is created if needed, or stopped, so no tick runs during
                        // OpenWiFi and keep-alive setup. It is started again afterwards whether or
                        // not the open succeeded.
                        if (m_wifiConnectionTimer == null)
                        {
                            m_wifiConnectionTimer = new System.Timers.Timer();
                            m_wifiConnectionTimer.Interval = m_wifiTimerInterval ;
                            m_wifiConnectionTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_wifiConnectionTimer_Elapsed);
                        }
                        else
                        {
                            m_wifiConnectionTimer.Stop();
                        }
                        if (OpenWiFi(WiFiIPAddress) == true)
                        {
                            Thread.Sleep(300);
                            // Keep-alive counts as active only when the device answers exactly
                            // "1". Otherwise later ticks keep using pings to watch the link.
                            string strRetVal = this.SetByteValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_KEEP_ALIVE,"1");
                            if (strRetVal == "1")
                            {
                                m_WiFiKeepAliveActive = true;
                            }
                            else
                            {
                                m_WiFiKeepAliveActive = false;
                            }
                            System.Diagnostics.Debug.WriteLine("KeepAlive set: " + m_WiFiKeepAliveActive.ToString());
                        }
                        m_wifiConnectionTimer.Start();
                    }
                }
                else
                {
                    // With keep-alive active, ping failures are not counted here; the timer
                    // handler judges the link by keep-alive gaps instead.
                    if (m_WiFiKeepAliveActive == false)
                    {
                        // The count is compared before it is incremented. With m_maxPingFails at
                        // 3, failures one to three only log, and the fourth closes the connection.
                        if (m_failedPingCount++ >= m_maxPingFails)
                        {
                            if (IsWiFiConnected() == true)
                            {
                                System.Diagnostics.Debug.WriteLine("Ping not successful but device CONNECTED. CloseWiFi()");
                                RaiseMessage("Disconnect reason: ", "MaxPingFails reached");
                                this.CloseWiFi();
                            }
                        }
                        else
                        {
                            //Gerät ist im WiFi-Modus, hat aber PingFails
                            //--> Keine Trennung, versuche weiterhin zu verbinden
                            if (IsWiFiConnected() == true)
                            {
                                System.Diagnostics.Debug.WriteLine("Ping not successful, skipping disconnect : (" + m_failedPingCount.ToString() + ") Time: " + DateTime.Now.ToLongTimeString());
                                if (m_signalPingFails == true)
                                {
                                    RaiseMessage("PingFail", m_failedPingCount.ToString());
                                }
                            }
                        }

                    }

                }
            }
            catch (NullReferenceException)
            {
                // A NullReferenceException during handling is only logged, and the in-progress
                // flag below is still cleared.
                System.Diagnostics.Debug.WriteLine("Caught Nullref Exception in PingCompleted");
            }
            m_pingTestInProgress = false;
        }
#endregion

#region Properties

#region WiFiProperties
        /// <summary>
        /// Turning auto-search on with a WiFi module present creates the connection timer if needed
        /// and enables it. Turning it off while not on USB stops the timer and closes WiFi. Only an
        /// actual change of value raises the "WiFiAutoSearch" message.
        /// </summary>
        public bool WiFiAutoSearch
        {
            get
            {
                return m_WiFiAutoSearch;
            }
            set
            {
                bool prevValue = m_WiFiAutoSearch;
                m_WiFiAutoSearch = value;

                if (m_WiFiAutoSearch == true && m_wiFiModuleInstalled == true)
                {
                    if (m_wifiConnectionTimer == null)
                    {
                        m_wifiConnectionTimer = new System.Timers.Timer();
                        m_wifiConnectionTimer.Interval = m_wifiTimerInterval;
                        m_wifiConnectionTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_wifiConnectionTimer_Elapsed); ;
                    }
                    m_wifiConnectionTimer.Enabled = m_WiFiAutoSearch;
                }
                else if (m_wiFiModuleInstalled == true && IsUSBConnected==false)
                {
                    if (m_wifiConnectionTimer != null)
                    {
                        m_wifiConnectionTimer.Stop();
                    }

                    // The disconnect reason is reported only when a link was actually open, but
                    // CloseWiFi still runs to reset properties and release the ping sender.
                    if (IsWiFiConnected() == true)
                    {
                        RaiseMessage("Disconnect reason: ", "WiFi Autosearch set to false");
                    }
                    CloseWiFi();
                }

                if (m_wiFiModuleInstalled == true)
                {
                    // Setting the same value again raises no message, though the branches above
                    // still run.
                    if (prevValue != m_WiFiAutoSearch)
                    {
                        m_wifiConnectionTimer.Enabled = m_WiFiAutoSearch;
                        this.RaiseMessage("WiFiAutoSearch", m_WiFiAutoSearch);
                    }
                }
            }
        }

        /// <summary>
        /// Changing the address closes an open connection first, so a link never stays open to an
        /// address other than the stored one. Assigning the current value does nothing.
        /// </summary>
        public string WiFiIPAddress
        {
            get
            {
                return m_WiFiIPAddress;
            }
            set
            {
                if (m_WiFiIPAddress != value)
                {
                    if (IsWiFiConnected() == true)
                    {
                        RaiseMessage("Disconnect reason: ", "WifI IP Address set");
                        this.CloseWiFi();
                    }

                    m_WiFiIPAddress = value;
                }
            }
        }
#endregion

#endregion

#region WiFi_Funcs
        public bool IsWiFiConnected()
        {
            return m_wifiConnection.Connected;
        }

        /// <summary>
        /// Resets properties, connects to the given address and copies the result into
        /// m_IsWLANConnected and Connected. It restarts the miss count at zero and sets the device
        /// generation once connected. The return value is read from m_wifiConnection after the
        /// connect message has been raised.
        /// </summary>
        private bool OpenWiFi(string ipAddress)
        {
            System.Diagnostics.Debug.WriteLine("----USB.OpenWiFi()-Start: Try to connect to WiFi");
            ResetProperties();
            m_wifiConnection.Connect(ipAddress);
            m_IsWLANConnected = m_wifiConnection.Connected;
            this.Connected = m_IsWLANConnected;
            m_failedPingCount = 0;
            if (this.Connected == true)
                setDeviceGeneration();
            if (m_wifiConnection.Connected == true)
            {
                System.Diagnostics.Debug.WriteLine("----USB.OpenWiFi()-Start: WiFi is connected, send PNPAdd");

                try
                {
                    // If a handler of this message throws, the connection is marked not connected,
                    // so the method returns false.
                    RaiseMessage("WiFiConnected", this.Connected); 
                }
                catch (Exception)
                {
                    m_wifiConnection.Connected = false;
                    System.Diagnostics.Debug.WriteLine("---- Caught Exception on OpenWiFi()");
                }
            }
            System.Diagnostics.Debug.WriteLine("----USB.OpenWiFi()-End:");
            return m_wifiConnection.Connected;
        }

        /// <summary>
        /// Resets properties on every call. It disconnects only an open link and stamps
        /// m_lastWiFiCloseDate, so timer ticks in the next second are skipped. A failed Disconnect
        /// is only logged; the state is still set to disconnected and WiFiConnected is raised with
        /// false.
        /// </summary>
        private void CloseWiFi()
        {
            ResetProperties();
            System.Diagnostics.Debug.WriteLine("----USB.CloseWiFi()-Start:");
            if (m_wifiConnection.Connected == true)
            {
                m_lastWiFiCloseDate = DateTime.Now;
                System.Diagnostics.Debug.WriteLine("----USB.CloseWiFi(): WiFi connected. Start disconnect");
                if (m_wifiConnection.Disconnect() != true)
                {
                    System.Diagnostics.Debug.WriteLine("----USB.CloseWiFi(): Error on closing");
                }
                m_IsWLANConnected = false;
                this.Connected = false;

                System.Diagnostics.Debug.WriteLine("----USB.CloseWiFi() Time: " + DateTime.Now.ToLongTimeString());

                RaiseMessage("WiFiConnected", this.Connected);
            }

            if (m_pingSender != null)
            {
                // Removal with a new delegate instance works because delegates compare equal when
                // their target and method match. The ping sender is released even when no link was
                // open.
                m_pingSender.PingCompleted -= new System.Net.NetworkInformation.PingCompletedEventHandler(pingSender_PingCompleted);
                m_pingSender = null;
            }

            System.Diagnostics.Debug.WriteLine("----USB.CloseWiFi()-End:");
        }
#endregion
    }
}
