using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

// ReSharper disable once CheckNamespace
namespace DaldaVex.QueryTools.Extensions
{
    /// <summary>
    /// Extends IEnumerable`T` with several helper methods
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The culture info of the DB server is used so that decimal and thousands separators are inserted in a way that is
        /// understood by the DB.
        /// </summary>
        internal static CultureInfo DbCulture
        {
            // A new en-US culture is built on every read, so the decimal separator is always '.'
            // and the group separator ',' regardless of the thread culture.
            get { return CultureInfo.CreateSpecificCulture("en-US"); }
        }

        /// <summary>
        /// Converts an <see cref="IEnumerable{T}"/> to a string of numbers separated by commas
        /// </summary>
        /// <param name="array">The collection to match against <c>IN</c></param>
        /// <param name="delimiter">The delimiter used when constructing the result
        ///     By default the delimiter <c>','</c> is used.</param>
        /// <param name="cultureInfo">The Culture info used when converting array items to their string representation.
        ///     By default <see cref="DbCulture"/> is used.</param>
        /// <returns>The <see cref="string"/> representation of the <see cref="IEnumerable{T}"/> to match against <c>IN</c></returns>
        public static object ToDbString(this IEnumerable<int> array, char delimiter = ',', CultureInfo cultureInfo = null)
        {
            // An explicit culture wins over DbCulture; passing one whose decimal separator is ','
            // makes the output ambiguous with the default delimiter.
            var dbCulture = cultureInfo ?? DbCulture;
            // A null sequence yields DBNull.Value so the result can be assigned straight to a
            // parameter value; an empty sequence yields an empty string, not DBNull.
            return array != null ? string.Join(delimiter.ToString(), array.Select(r => r.ToString(dbCulture))) : DBNull.Value;
        }

        /// <summary>
        /// Converts an <see cref="IEnumerable{T}"/> to a string of numbers separated by commas
        /// </summary>
        /// <param name="array">The collection to match against <c>IN</c></param>
        /// <param name="delimiter">The delimiter used when constructing the result
        ///     By default the delimiter <c>','</c> is used.</param>
        /// <param name="cultureInfo">The Culture info used when converting array items to their string representation.
        ///     By default <see cref="DbCulture"/> is used.</param>
        /// <returns>The <see cref="string"/> representation of the <see cref="IEnumerable{T}"/> to match against <c>IN</c></returns>
        public static object ToDbString(this IEnumerable<float> array, char delimiter = ',', CultureInfo cultureInfo = null, int? decimals = null)
        {
            var dbCulture = cultureInfo ?? DbCulture;
            if (array == null)
                return DBNull.Value;

            // With decimals set, values are rounded then formatted with a fixed count of digits,
            // e.g. 2.345f with decimals 2 gives "2.35" or "2.34" depending on binary
            // representation, and 1f gives "1.00".
            return string.Join(delimiter.ToString(),
                decimals.HasValue
                    ? array.Select(r => Math.Round(r, (int) decimals).ToString(string.Format("F{0}", decimals), dbCulture))
                    : array.Select(r => r.ToString(dbCulture)));
        }

        /// <summary>
        /// Converts an <see cref="IEnumerable{T}"/> to a string of numbers separated by commas
        /// </summary>
        /// <param name="array">The collection to match against <c>IN</c></param>
        /// <param name="delimiter">The delimiter used when constructing the result
        ///     By default the delimiter <c>','</c> is used.</param>
        /// <param name="cultureInfo">The Culture info used when converting array items to their string representation.
        ///     By default <see cref="DbCulture"/> is used.</param>
        /// <returns>The <see cref="string"/> representation of the <see cref="IEnumerable{T}"/> to match against <c>IN</c></returns>
        public static object ToDbString(this IEnumerable<double> array, char delimiter = ',', CultureInfo cultureInfo = null, int? decimals = null)
        {
            var dbCulture = cultureInfo ?? DbCulture;
            if (array == null)
                return DBNull.Value;

            // Math.Round on double uses banker's rounding by default, so 0.125 with decimals 2
            // becomes "0.12"; decimals above 15 makes Math.Round throw.
            return string.Join(delimiter.ToString(),
                decimals.HasValue
                    ? array.Select(r => Math.Round(r, (int) decimals).ToString(string.Format("F{0}", decimals), dbCulture))
                    : array.Select(r => r.ToString(dbCulture)));
        }

        /// <summary>
        /// Converts an <see cref="IEnumerable{T}"/> to a string of numbers separated by commas
        /// </summary>
        /// <param name="array">The collection to match against <c>IN</c></param>
        /// <param name="delimiter">The delimiter used when constructing the result
        ///     By default the delimiter <c>','</c> is used.</param>
        /// <param name="cultureInfo">The Culture info used when converting array items to their string representation.
        ///     By default <see cref="DbCulture"/> is used.</param>
        /// <returns>The <see cref="string"/> representation of the <see cref="IEnumerable{T}"/> to match against <c>IN</c></returns>
        public static object ToDbString(this IEnumerable<decimal> array, char delimiter = ',', CultureInfo cultureInfo = null, int? decimals = null)
        {
            var dbCulture = cultureInfo ?? DbCulture;
            if (array == null)
                return DBNull.Value;

            // Decimal rounding is exact and also banker's, so 2.345m with decimals 2 gives "2.34";
            // decimals outside 0 to 28 throws.
            return string.Join(delimiter.ToString(),
                decimals.HasValue
                    ? array.Select(r => Math.Round(r, (int) decimals).ToString(string.Format("F{0}", decimals), dbCulture))
                    : array.Select(r => r.ToString(dbCulture)));
        }
    }
}
