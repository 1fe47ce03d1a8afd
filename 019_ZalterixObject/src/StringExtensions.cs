using System;

namespace Zalterix.Object
{
    /// <summary>
    /// Extensions for string object
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Calculates a two byte check sum of the string's characters as four hex digits
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static string CalcCheckSum(string buffer)
        {
            // The UInt16 sum wraps modulo 65536 on long strings instead of overflowing. A null
            // buffer throws.
            UInt16 i16Sum = 0;
            int iIndx;
            byte[] pbyCS = new byte[2];

            for (iIndx = 0; iIndx < buffer.Length; iIndx++)
                i16Sum += (byte)buffer[iIndx];

            pbyCS[0] = (byte)(0x00FF & (i16Sum >> 8));
            pbyCS[1] = (byte)(0x00FF & i16Sum);

            // The result is always exactly four uppercase hex digits, high byte first.
            return String.Format("{0:X2}{1:X2}", pbyCS[0], pbyCS[1]);
        }

        /// <summary>
        /// Get name of the object that is at most 15 chars
        /// Returns the first 4 characters, an underscore and the last 10 characters of the filtered name
        /// </summary>
        /// <param name="value">string value</param>
        /// <returns>string</returns>
        public static string fifteenCharName(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            value = System.Text.RegularExpressions.Regex.Replace(value, "[^a-zA-Z0-9]", string.Empty);

            if (value.Length <= 15)
            {
                return value;
            }

            // 4 + 1 + 10 gives exactly 15 characters. This branch only runs when the filtered
            // value has at least 16 characters, so both Substring calls stay in range.
            string r1 = value.Substring(0, 4);
            string r2 = value.Substring(value.Length - 10, 10);

            return r1 + "_" + r2;
        }

        /// <summary>
        /// The length test runs before filtering, so a value of 15 characters or fewer comes back
        /// unfiltered. Longer values give at most 10 filtered characters, an underscore and a
        /// four-digit checksum, which is 15 in all.
        /// </summary>
        public static string firstFifteenCheckSum(this string value)
        {
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}

			if (value.Length <= 15)
			{
				return value;
			}

			value = System.Text.RegularExpressions.Regex.Replace(value, "[^a-zA-Z0-9]", string.Empty);

			string r1 = value.Length > 10 ? value.Substring(0, 10) : value;
			// The checksum covers the whole filtered value, so two names that share their first 10
			// characters usually still end up different.
			string r2 = StringExtensions.CalcCheckSum(value);

			return r1 + "_" + r2;
		}

        /// <summary>
        /// Keeps the first maxLength characters. A negative maxLength throws from Substring when
        /// the value is not empty.
        /// </summary>
        public static string truncateFirstFifteen(this string value, int maxLength)
        {
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}
            else if (value.Length > maxLength)
            {
				return value.Substring(0, maxLength);
			}
            else
            {
                return value;
            }
		}

		/// <summary>
		/// Keeps the last maxLength characters, so the end of the name is kept instead of the
		/// start.
		/// </summary>
		public static string truncateLastFifteen(this string value, int maxLength)
		{
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}
			else if (value.Length > maxLength)
			{
				return value.Substring(value.Length-maxLength, maxLength);
			}
			else
			{
				return value;
			}
		}


	}
}
