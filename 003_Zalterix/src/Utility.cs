/*
 * Static helpers that share no state except a lazily built en-US culture used by doubleFromString.
 * They group into number parsing with fixed separators, serial port lookup, byte-sum checksums
 * (CalcUint32CheckSum builds on CalcCheckSum), dotted version comparison, file polling and
 * probing, column normalisation, straight-line fitting and temperature conversion. Most file
 * helpers let IO exceptions reach the caller, but waitForFileToBeReadable and
 * isFileValidForReading catch them and report false.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.IO.Ports;
using System.IO;
using System.Threading;

namespace Zalterix
{
    class Utility
    {
        private static System.Globalization.CultureInfo s_usCultInfo;

        public static System.Globalization.CultureInfo USCultInfo
        {
            get
            {
                // Built on first use and cached, so later callers get the same modified instance.
                if (s_usCultInfo == null)
                {
                    s_usCultInfo = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                    // Dropping the group separator and fixing "." as the decimal point makes
                    // 1234.5 format as "1234.5", never "1,234.5".
                    s_usCultInfo.NumberFormat.NumberGroupSeparator = "";
                    s_usCultInfo.NumberFormat.NumberDecimalSeparator = ".";
                }
                return s_usCultInfo;
            }
        }

        public static bool IsValidSerialPort(string name)
        {
            bool res = false;
            // Only an exact, case-sensitive match against the names the system reports (such as
            // "COM3") counts; the loop stops at the first match.
            string[] serialPorts = System.IO.Ports.SerialPort.GetPortNames();
            for (int i = 0; i < serialPorts.Length && !res; i++)
            {
                if (serialPorts[i].Equals(name))
                {
                    res = true;
                }
            }
            return res;
        }

        public static UInt32 CalcUint32CheckSum(byte[] buffer)
        {
            Int32 bufInt32 = 0;
            byte[] checkSum = Utility.CalcCheckSum(buffer);
            // Rebuilds the big-endian bytes into one value, which equals the plain byte sum: a sum
            // of 272 gives 272.
            bufInt32 = bufInt32 | checkSum[3];
            bufInt32 = bufInt32 | ((Int32)checkSum[2] << 8);
            bufInt32 = bufInt32 | ((Int32)checkSum[1] << 16);
            bufInt32 = bufInt32 | ((Int32)checkSum[0] << 24);

            return (UInt32)bufInt32;
        }

        public static byte[] CalcCheckSum(byte[] buffer)
        {
            byte[] checkSum = new byte[4];
            // Sums bytes into an int, which wraps around once the total passes Int32.MaxValue
            // (about 8.4 million bytes of 0xFF); the four output bytes keep the low 32 bits either
            // way.
            int sum = 0;
            for (int i = 0; i < buffer.Length; i++)
            {
                sum += buffer[i];
            }

            // Big-endian byte order: bytes 0x01, 0xFF, 0x10 sum to 0x110 and give {0x00, 0x00,
            // 0x01, 0x10}.
            checkSum[0] = (byte)((sum >> 24) & 0xFF);
            checkSum[1] = (byte)((sum >> 16) & 0xFF);
            checkSum[2] = (byte)((sum >> 8) & 0xFF);
            checkSum[3] = (byte)(sum & 0xFF);

            return checkSum;

        }

        /// <summary>
        /// Compare version numbers as string - separate by dots
        /// </summary>
        /// <param name="vers1">version 1 - ie "220.11.33"</param>
        /// <param name="vers2">version 2 - ie "2.2.00.37"</param>
        /// <returns>0 for equality, positive when vers1 is smaller, negative if vers2 ist smaller</returns>
        public static int CompareVersions(string vers1, string vers2)
        {   
            // shorter is smaller
            if (vers1.Length == 0 && vers2.Length > 0)
                return -1;

            // equality - also on empty string
            if (vers1.Length == 0 && vers2.Length == 0)
                return 0;

            // have length so other one is smaller
            if (vers1.Length > 0 && vers2.Length == 0)
                return 1;

            // equal until version is different
            int result = 0;
            // Parts are compared as integers, so "2.10" ranks above "2.9". An empty part (from
            // "1..2") or a non-numeric part makes Convert.ToInt32 throw FormatException.
            string[] v1 = vers1.Split('.');
            string[] v2 = vers2.Split('.');
            // The code returns 1 when vers1 is the higher version, -1 when vers2 is, and 0 when
            // they are equal.
            int minlen = v1.Length < v2.Length ? v1.Length : v2.Length;

            // are bigger numbers greater versions
            for (int i = 0; i < minlen; i++)
            {                
                if ( Convert.ToInt32(v1[i]) > Convert.ToInt32(v2[i]) )
                    return 1;
                if ( Convert.ToInt32(v1[i]) < Convert.ToInt32(v2[i]) )
                    return -1;
            }

            // special case: ie. 2.2.3.0 == 2.2.3
            if (v1.Length > v2.Length)
            {
                for (int i = minlen; i < v1.Length; i++)
                {
                    if (Convert.ToInt32(v1[i]) > 0)
                        return 1;
                }
            } else if (v1.Length < v2.Length)
            {
                for (int i = minlen; i < v2.Length; i++)
                {
                    if (Convert.ToInt32(v2[i]) > 0)
                        return -1;
                }
            }

            return result;
        }

        

        

        // convert from string to double - returns 0.0 if failed
        public static double doubleFromString(string str)
        {
            double result = 0.0;
            // Float style allows a sign, decimal point and exponent but no thousands separator:
            // "1e3" gives 1000, while "3,5" fails and gives 0.0. A failed parse and a real "0"
            // look the same to the caller.
            double.TryParse(str, System.Globalization.NumberStyles.Float, USCultInfo, out result);
            return result;
        }

        public static bool waitForFileToBeReadable(string path, int timeout_secs)
        {
            bool result = false;
            // A timeout of zero or less skips the loop and returns false without trying the file.
            DateTime stopTime = DateTime.Now.AddSeconds(timeout_secs);
            // The 500 ms sleep comes after each attempt, even a successful one, so success costs
            // at least half a second. A 5 s timeout allows about ten attempts.
            while ((result == false) && (DateTime.Now.CompareTo(stopTime) < 0))
            {
                try
                {
                    FileStream outfile = File.OpenRead(path);
                    result = outfile.CanRead;
                    outfile.Close();
                }
                catch (Exception)
                {
                    // do nothing - just fail ...
                }
                // no busy loop - wait a while ...
                Thread.Sleep(500);
            }
            return result;
        }


        /// <summary>
        /// Returns the index of the first largest file; ties keep the earlier index. An empty list
        /// or all-empty files give 0, and a missing path throws when its length is read.
        /// </summary>
        public static int findBiggestFile(System.Collections.ArrayList filePaths)
        {            
            long Biggest = 0;
            int index = 0;
            for(int i = 0; i < filePaths.Count; i++)
            {
                FileInfo fi = new FileInfo((string)filePaths[i]);
                if (fi.Length > Biggest)
                {
                    Biggest = fi.Length;
                    index = i;
                }
                    
            }
            return index;
        }

        public static int findSmallestFile(System.Collections.ArrayList filePaths)
        {
            // Zero-length files are skipped. A file of 99,999,999 bytes or more never beats this
            // start value, so index 0 is returned when no file qualifies.
            long Smallest = 99999999;
            int index = 0;
            for (int i = 0; i < filePaths.Count; i++)
            {
                FileInfo fi = new FileInfo((string)filePaths[i]);
                if ( (fi.Length > 0) && (fi.Length < Smallest) )
                {
                    Smallest = fi.Length;
                    index = i;
                }

            }
            return index;
        }

        public static int countRowsInFile(string filePath)
        {
            int count = 0;
            StreamReader stream = new StreamReader(filePath);
            // Counts lines the way ReadLine splits them: "a\nb\n" gives 2, and an empty file gives
            // 0.
            while (stream.ReadLine() != null)
                count++;
            stream.Close();
            return count;
        }

        /// <summary>
        /// True only if a StreamReader could open the path at the moment of the call; a missing or
        /// locked file gives false.
        /// </summary>
        public static bool isFileValidForReading(string filePath)
        {
            bool result = false;
            try
            {
                 StreamReader stream = new StreamReader(filePath);
                 stream.Close();
                 result = true;
            }
            catch ( Exception)
            {
                // do nothing - just return false
            }
           
            return result;
        }


        public static double[] calcNormalizedColumns(double[] vals, int columns)
        {
            // c1 c2 c3 c1 c2 c3 c1 c2 c3 ...
            // vals must have mutiple of columns!
            // nominmals in row order
            int n = vals.Length / columns;
            // Fewer values than columns leaves no complete row and returns null. Integer division
            // drops a trailing partial row, whose slots stay 0 in the result, and columns of 0
            // throws DivideByZeroException.
            if (n < 1)
                return null;

            double[] res = new double[vals.Length];
            
            for (int c = 0; c < columns; c++)
            {
                double sum = 0.0;
                for (int j = 0; j < n; j++ )
                {   
                    sum += vals[j * columns + c];
                }
                sum = sum / n;
                for (int j = 0; j < n; j++)
                {
                    // Each value is divided by its column mean. For example, with 2 columns, {1,
                    // 4, 3, 8} has means 2 and 6 and gives {0.5, 0.667, 1.5, 1.333}. A column mean
                    // of 0 yields infinity or NaN.
                    res[j * columns + c] = vals[j * columns + c] / sum;
                }
            }

            return res;
        }

        /// <summary>
        /// Calc slope and offset from measured values from mtf/contone cgats ...
        /// </summary>
        public static bool calcSlopeOffset(double[] x_vals, double[] y_vals, out double slope, out double offs)
        {
            // Only pairs up to the shorter array are used. With no pairs the method returns false
            // and leaves slope 1 and offset 0.
            int vals = Math.Min(x_vals.Length, y_vals.Length);
            slope = 1.0; offs = 0.0;
            if (vals < 1)
                return false;

            double xy_sum = 0.0;
            double x_sum = 0.0;
            double y_sum = 0.0;
            double x_quad_sum = 0.0;

            for (int i = 0; i < vals; i++)
            {
                double x = x_vals[i];
                double y = y_vals[i];

                xy_sum += x * y;
                x_sum += x;
                y_sum += y;
                x_quad_sum += x * x;
            }

            // Closed-form least squares. For x {0,1,2} and y {1,3,5}: (3*13 - 3*9)/(3*5 - 9) = 2,
            // then offset (9 - 2*3)/3 = 1. One point or all-equal x makes the denominator 0,
            // giving NaN or infinity rather than an exception.
            slope = (vals * xy_sum - x_sum * y_sum) / (vals * x_quad_sum - x_sum * x_sum);
            offs = (y_sum - slope * x_sum) / vals;

            return true;
        }

        /// <summary>
        /// Gives the same fit as calcSlopeOffset but on mean-centred values. It differs when all x
        /// are equal: the slope then stays 1.0 instead of becoming NaN or infinity.
        /// </summary>
        public static bool calcSlopeOffsetUsingLeastSquares(double[] x_vals, double[] y_vals, out double slope, out double offs)
        {
            int vals = Math.Min(x_vals.Length, y_vals.Length);
            slope = 1.0; offs = 0.0;
            if (vals < 1)
                return false;

            double x_avg = 0.0; 
            double y_avg = 0.0;

            // avg both
            for (int i = 0; i < vals; i++)
            {                
                x_avg += x_vals[i];
                y_avg += y_vals[i];
            }           
            x_avg = x_avg / vals;
            y_avg = y_avg / vals;

            // calc slope 
            double sum_xy = 0;
            double sum_x2 = 0;
            for (int i = 0; i < vals; i++)
            {
                double x = x_vals[i];
                double y = y_vals[i];

                sum_xy += (x - x_avg) * (y - y_avg);
                sum_x2 += (x - x_avg) * (x - x_avg);
            }

            // With zero x spread the default slope of 1.0 is kept, so the offset becomes y_avg -
            // x_avg.
            if (sum_x2 != 0)
            {
                slope = sum_xy / sum_x2;
            }

            // Forces the line through the point of means. For x {0,1,2} and y {1,3,5}: means 1 and
            // 3 and slope 4/2 = 2 give an offset of 1.
            offs = y_avg - slope * x_avg;

            return true;
        }

        /// <summary>
        /// Convert temp from farenheit to celcius.
        /// </summary>
        /// <param name="Tf">temp in farenheit</param>
        /// <returns>temp in celcius</returns>
        public static double farenheitToCelcius(double Tf)
        {
            // Example: 212 °F gives (5/9)*180 = 100 °C.
            return (5.0 / 9.0)*(Tf - 32.0);
        }

        /// <summary>
        /// Convert temp from celcius to farenheit.
        /// </summary>
        /// <param name="Tc">temp in celcius</param>
        /// <returns>temp in farenheit</returns>
        public static double celciusToFarenheit(double Tc)
        {
            // The factor 1.8 is 9/5, the inverse of the conversion above, so 100 °C gives 212 °F.
            return 1.8 * Tc + 32.0; 
        }

    }
}
