/*
 * Reads single cells of a DataRow by column name and turns them into typed values: bools, strings,
 * dates, numbers, enums, byte arrays and delimited arrays of strings or numbers. Each nullable
 * reader first checks that the column exists and that the cell is not DBNull, and returns null in
 * both cases. It then takes the stored value directly when it already has the target type, and
 * otherwise parses its ToString text. The non-nullable readers wrap a nullable one and throw
 * DataRowParseException where it gives null. Each reader also has a static overload that takes
 * only the column and options and returns a Func<DataRow, T> with them captured, ready to pass to
 * a row loader.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using DaldaVex.QueryTools.Exceptions;

namespace DaldaVex.QueryTools.Extensions
{
    public static class DataRowExtensions
    {
        #region Bool

        /// <summary>
        /// A bool cell comes back unchanged, while other cells go through their text. There "0" and
        /// "1" map to false and true, and anything else must pass bool.TryParse, which accepts
        /// "true" and "false" in any letter case. So an integer cell holding 1 gives true, but one
        /// holding 2, or text such as "yes", throws DataRowParseException.
        /// </summary>
        public static bool? ParseAsNullableBool(this DataRow row, string column)
        {
            if(!row.Table.Columns.Contains(column))
            {
                return (null);
            }
            if(row[column] == DBNull.Value)
            {
                return (null);
            }

            if(row[column] is bool b)
            {
                return (b);
            }

            string raw = row[column].ToString();
            switch(raw)
            {
                case "0":
                    return (false);
                case "1":
                    return (true);
                default:
                    if(bool.TryParse(raw, out bool value))
                    {
                        return (value);
                    }
                    else
                    {
                        throw (new DataRowParseException(column));
                    }
            }
        }

        /// <summary>
        /// Captures the column so the same read can be applied to many rows, for example as the
        /// loader passed to LoadObjects.
        /// </summary>
        public static Func<DataRow, bool?> ParseAsNullableBool(string column) => (DataRow row) => row.ParseAsNullableBool(column);

        /// <summary>
        /// A missing column or a DBNull cell, both null from the nullable reader, becomes
        /// DataRowParseException here; the nullable read runs a second time to fetch the value.
        /// </summary>
        public static bool ParseAsBool(this DataRow row, string column) => row.ParseAsNullableBool(column).HasValue ? (row.ParseAsNullableBool(column).Value) : throw (new DataRowParseException(column));

        public static Func<DataRow, bool> ParseAsBool(string column) => (DataRow row) => row.ParseAsBool(column);
        #endregion

        #region Strings

        /// <summary>
        /// A string cell is returned as is, and any other type is turned into text through its
        /// ToString. So numbers and dates come back formatted by the current culture; for example,
        /// a decimal 1.5 reads as "1,5" under a culture that uses a comma separator.
        /// </summary>
        public static string ParseAsNullableString(this DataRow row, string column)
        {
            if(!row.Table.Columns.Contains(column))
            {
                return (null);
            }
            if(row[column] == DBNull.Value)
            {
                return (null);
            }

            return (row[column] is string str ? str : row[column].ToString());
        }

        public static Func<DataRow, string> ParseAsNullableString(string column) => row => row.ParseAsNullableString(column);

        /// <summary>
        /// Throws DataRowParseException for a missing column or DBNull cell; an empty string is
        /// still a value and passes through.
        /// </summary>
        public static string ParseAsString(this DataRow row, string column) => row.ParseAsNullableString(column) ?? throw new DataRowParseException(column);

        public static Func<DataRow, string> ParseAsString(string column) => row => row.ParseAsString(column);
        #endregion

        #region DateTimes

        // Without zones the stored value is taken as it is (UTC to UTC).
        public static DateTime ParseAsDateTime(this DataRow row, string column) => row.ParseAsDateTime(column, TimeZoneInfo.Utc, TimeZoneInfo.Utc);

        /// <summary>
        /// Same UTC-to-UTC pass-through as the non-nullable form, but a missing, DBNull or
        /// unparseable cell yields null.
        /// </summary>
        public static DateTime? ParseAsNullableDateTime(this DataRow row, string column) => row.ParseAsNullableDateTime(column, TimeZoneInfo.Utc, TimeZoneInfo.Utc);

        /// <summary>
        /// Throws DataRowParseException wherever the nullable form gives null, which includes text
        /// that DateTime.TryParse cannot read.
        /// </summary>
        public static DateTime ParseAsDateTime(this DataRow row, string column, TimeZoneInfo fromZone, TimeZoneInfo toZone) => row.ParseAsNullableDateTime(
                        column: column,
                        fromZone: fromZone,
                        toZone: toZone
                    ).HasValue ? (row.ParseAsNullableDateTime(
                        column: column,
                        fromZone: fromZone,
                        toZone: toZone
                    ).Value) : throw (new DataRowParseException(column));

        /// <summary>
        /// Neither date delegate factory has an overload without zones, so both zones must be
        /// passed here, unlike the readers above.
        /// </summary>
        public static Func<DataRow, DateTime> ParseAsDateTime(string column, TimeZoneInfo fromZone, TimeZoneInfo toZone) => row => row.ParseAsDateTime(
                        column: column,
                        fromZone: fromZone,
                        toZone: toZone
                    );

        /// <summary>
        /// Reads a date cell as wall-clock time in fromZone and shifts it to the wall-clock time in
        /// toZone. The kind is forced to Unspecified before conversion because
        /// TimeZoneInfo.ConvertTime throws when a Utc or Local kind disagrees with the source zone.
        /// The result is marked Unspecified too, so callers must track which zone it belongs to.
        /// For example, a stored 12:00 read from UTC into a zone two hours ahead at that moment
        /// comes back as 14:00.
        /// </summary>
        public static DateTime? ParseAsNullableDateTime(this DataRow row, string column, TimeZoneInfo fromZone, TimeZoneInfo toZone)
        {
            if(!row.Table.Columns.Contains(column))
            {
                return (null);
            }
            if(row[column] == DBNull.Value)
            {
                return (null);
            }

            if(row[column] is DateTime dt)
            {
                return (DateTime.SpecifyKind(
                        value: TimeZoneInfo.ConvertTime(
                            dateTime: DateTime.SpecifyKind(
                                value: dt,
                                kind: DateTimeKind.Unspecified
                            ),
                            sourceTimeZone: fromZone,
                            destinationTimeZone: toZone
                        ),
                        kind: DateTimeKind.Unspecified
                    ));
            }
            else if(DateTime.TryParse(
                    s: row[column].ToString(),
                    result: out dt
                ))
            {
                // Non-DateTime cells are parsed from their text using the current culture's date
                // formats, then shifted exactly as above. Text that does not parse falls through
                // to the null at the end rather than throwing.
                return (DateTime.SpecifyKind(
                        value: TimeZoneInfo.ConvertTime(
                            dateTime: DateTime.SpecifyKind(
                                value: dt,
                                kind: DateTimeKind.Unspecified
                            ),
                            sourceTimeZone: fromZone,
                            destinationTimeZone: toZone
                        ),
                        kind: DateTimeKind.Unspecified
                    ));
            }

            return (null);
        }

        public static Func<DataRow, DateTime?> ParseAsNullableDateTime(string column, TimeZoneInfo fromZone, TimeZoneInfo toZone) => row => row.ParseAsNullableDateTime(
                        column: column,
                        fromZone: fromZone,
                        toZone: toZone
                    );
        #endregion

        #region String Arrays

        /// <summary>
        /// Splits the cell's text on the delimiter with no trimming and keeps empty parts: "a,,b"
        /// gives three items with an empty middle one, and "a, b" keeps the space in " b". An empty
        /// string gives an empty array, not null, so only a missing column or DBNull yields null.
        /// </summary>
        public static string[] ParseAsNullableStringArray(this DataRow row, string column, char delimiter = ',')
        {
            if(!row.Table.Columns.Contains(column))
            {
                return (null);
            }
            if(row[column] == DBNull.Value)
            {
                return (null);
            }

            // Non-string cells are split on their ToString text; for example, an integer 42 gives
            // a one-item array.
            string raw = row[column] as string ?? row[column].ToString();
            return (raw != null ? raw == string.Empty ? Array.Empty<string>() : raw.Split(delimiter) : null);
        }

        public static Func<DataRow, string[]> ParseAsNullableStringArray(string column, char delimiter = ',') => (DataRow row) => row.ParseAsNullableStringArray(
                        column: column,
                        delimiter: delimiter
                    );
        #endregion

        #region Double Arrays

        /// <summary>
        /// Builds on the string-array reader, so null and empty follow its rules, and then parses
        /// every part. The allowed styles are sign, decimal point and exponent only, with no
        /// whitespace or thousands separators. So "1,-2e3" gives 1 and -2000, but "1, 2" throws
        /// because of the space before 2, as does "1,,2" because of the empty part.
        /// </summary>
        public static double[] ParseAsNullableDoubleArray(this DataRow row, string column, char delimiter = ',', CultureInfo cultureInfo = null)
        {
            string[] raw = row.ParseAsNullableStringArray(
                        column: column,
                        delimiter: delimiter
                    );
            if(raw == null)
            {
                return (null);
            }

            // A culture passed by the caller is used; a null one falls back to
            // EnumerableExtensions.DbCulture rather than the current culture used by the
            // single-value readers.
            cultureInfo = cultureInfo ?? EnumerableExtensions.DbCulture;
            DataRowParseException exception = null;
            // A failing part records an exception and yields 0 instead of throwing inside the
            // lambda. ToArray forces every part to be parsed before the check below, which then
            // throws if any part failed.
            double[] values = raw.Select(
                        (string d) =>
                        {
                            if(double.TryParse(
                                            s: d,
                                            style: NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent,
                                            provider: cultureInfo,
                                            result: out double value
                                        ))
                            {
                                return (value);
                            }
                            else
                            {
                                exception = new DataRowParseException(column);
                                return (0.0);
                            }
                        }
                    ).ToArray();

            if(exception != null)
            {
                throw (exception);
            }

            return (values);
        }

        public static Func<DataRow, double[]> ParseAsNullableDoubleArray(string column, char delimiter = ',', CultureInfo cultureInfo = null) => (DataRow row) => row.ParseAsNullableDoubleArray(
                        column: column,
                        delimiter: delimiter,
                        cultureInfo: cultureInfo
                    );
        #endregion

        #region Int Arrays

        /// <summary>
        /// Same flow as the double-array reader, but NumberStyles.Integer permits leading and
        /// trailing whitespace while forbidding decimal points and exponents. So "1, 2" gives 1 and
        /// 2, whereas "1.0" or "1e3" throws.
        /// </summary>
        public static int[] ParseAsNullableIntArray(this DataRow row, string column, char delimiter = ',', CultureInfo cultureInfo = null)
        {
            string[] raw = row.ParseAsNullableStringArray(
                        column: column,
                        delimiter: delimiter
                    );
            if(raw == null)
            {
                return (null);
            }

            cultureInfo = cultureInfo ?? EnumerableExtensions.DbCulture;
            DataRowParseException exception = null;
            int[] values = raw.Select(
                        (string d) =>
                        {
                            if(int.TryParse(
                                            s: d,
                                            style: NumberStyles.Integer,
                                            provider: cultureInfo,
                                            result: out int value
                                        ))
                            {
                                return (value);
                            }
                            else
                            {
                                exception = new DataRowParseException(column);
                                return (0);
                            }
                        }
                    ).ToArray();

            if(exception != null)
            {
                throw (exception);
            }

            return (values);
        }

        public static Func<DataRow, int[]> ParseAsNullableIntArray(string column, char delimiter = ',', CultureInfo cultureInfo = null) => (DataRow row) => row.ParseAsNullableIntArray(
                        column: column,
                        delimiter: delimiter,
                        cultureInfo: cultureInfo
                    );
        #endregion

        #region Float Arrays

        /// <summary>
        /// Same flow and styles as the double-array reader, parsed to float, so each part is
        /// rounded to the nearest float.
        /// </summary>
        public static float[] ParseAsNullableFloatArray(this DataRow row, string column, char delimiter = ',', CultureInfo cultureInfo = null)
        {
            string[] raw = row.ParseAsNullableStringArray(
                        column: column,
                        delimiter: delimiter
                    );
            if(raw == null)
            {
                return (null);
            }

            cultureInfo = cultureInfo ?? EnumerableExtensions.DbCulture;
            DataRowParseException exception = null;
            float[] values = raw.Select(
                        (string d) =>
                        {
                            if(float.TryParse(
                                            s: d,
                                            style: NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent,
                                            provider: cultureInfo,
                                            result: out float value
                                        ))
                            {
                                return (value);
                            }
                            else
                            {
                                exception = new DataRowParseException(column);
                                return (0.0F);
                            }
                        }
                    ).ToArray();

            if(exception != null)
            {
                throw (exception);
            }

            return (values);
        }

        public static Func<DataRow, float[]> ParseAsNullableFloatArray(string column, char delimiter = ',', CultureInfo cultureInfo = null) => (DataRow row) => row.ParseAsNullableFloatArray(
                        column: column,
                        delimiter: delimiter,
                        cultureInfo: cultureInfo
                    );
        #endregion

        #region Decimal Arrays

        /// <summary>
        /// Same flow and styles as the double-array reader, parsed to decimal; an exponent such as
        /// "15e-1" gives 1.5 because AllowExponent is included.
        /// </summary>
        public static decimal[] ParseAsNullableDecimalArray(this DataRow row, string column, char delimiter = ',', CultureInfo cultureInfo = null)
        {
            string[] raw = row.ParseAsNullableStringArray(
                        column: column,
                        delimiter: delimiter
                    );
            if(raw == null)
            {
                return (null);
            }

            cultureInfo = cultureInfo ?? EnumerableExtensions.DbCulture;
            DataRowParseException exception = null;
            decimal[] values = raw.Select(
                        (string d) =>
                        {
                            if(decimal.TryParse(
                                            s: d,
                                            style: NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent,
                                            provider: cultureInfo,
                                            result: out decimal value
                                        ))
                            {
                                return (value);
                            }
                            else
                            {
                                exception = new DataRowParseException(column);
                                return (0m);
                            }
                        }
                    ).ToArray();

            if(exception != null)
            {
                throw (exception);
            }

            return (values);
        }

        public static Func<DataRow, decimal[]> ParseAsNullableDecimalArray(string column, char delimiter = ',', CultureInfo cultureInfo = null) => (DataRow row) => row.ParseAsNullableDecimalArray(
                        column: column,
                        delimiter: delimiter,
                        cultureInfo: cultureInfo
                    );
        #endregion

        #region Byte Arrays - No backup

        /// <summary>
        /// Only a cell that already holds a byte[] succeeds. There is no text fallback, so a string
        /// cell throws DataRowParseException even from this nullable reader.
        /// </summary>
        public static byte[] ParseAsNullableByteArray(this DataRow row, string column)
        {
            if(!row.Table.Columns.Contains(column))
            {
                return (null);
            }
            if(row[column] == DBNull.Value)
            {
                return (null);
            }

            return (row[column] as byte[] ?? throw (new DataRowParseException(column)));
        }

        public static Func<DataRow, byte[]> ParseAsNullableByteArray(string column) => (DataRow row) => row.ParseAsNullableByteArray(
                        column: column
                    );

        /// <summary>
        /// Adds DataRowParseException for a missing column or DBNull cell; an empty byte[] is still
        /// returned.
        /// </summary>
        public static byte[] ParseAsByteArray(this DataRow row, string column) => row.ParseAsNullableByteArray(
                        column: column
                    ) ?? throw (new DataRowParseException(column));

        public static Func<DataRow, byte[]> ParseAsByteArray(string column) => (DataRow row) => row.ParseAsByteArray(
                        column: column
                    );
        #endregion

        #region Enums

        /// <summary>
        /// Parses the cell's text with Enum.TryParse, which takes a member name with matching case
        /// or a number, then keeps the value only if Enum.IsDefined finds it as a single member. So
        /// for members A = 1 and B = 2, "B" and "2" give B, while "7", "b" or a combined "A, B"
        /// return null rather than throwing. T must be an enum type; other structs make these Enum
        /// calls throw.
        /// </summary>
        public static T? ParseAsNullableEnum<T>(this DataRow row, string column)
                    where T : struct
        {
            if(!row.Table.Columns.Contains(column))
            {
                return (null);
            }
            if(row[column] == DBNull.Value)
            {
                return (null);
            }

            if(Enum.TryParse(
                        value: row[column].ToString(),
                        result: out T val
                    ) && Enum.IsDefined(
                        enumType: typeof(T),
                        value: val
                    ))
            {
                return (val);
            }

            return (null);
        }

        public static Func<DataRow, T?> ParseAsNullableEnum<T>(string column)
                    where T : struct => (DataRow row) => row.ParseAsNullableEnum<T>(
                        column: column
                    );

        /// <summary>
        /// Because the nullable reader returns null for undefined or unreadable text, this form
        /// throws DataRowParseException for those cases as well as for a missing column or DBNull.
        /// </summary>
        public static T ParseAsEnum<T>(this DataRow row, string column)
                    where T : struct => row.ParseAsNullableEnum<T>(column).HasValue ? (row.ParseAsNullableEnum<T>(column).Value) : throw (new DataRowParseException(column));

        public static Func<DataRow, T> ParseAsEnum<T>(string column)
                    where T : struct => (DataRow row) => row.ParseAsEnum<T>(column);
        #endregion

        #region Ints

        /// <summary>
        /// Only a boxed int is taken directly; any other type, including long, short or decimal,
        /// goes through ToString and int.TryParse. The styles default to Integer and the provider
        /// to the current culture. So a long 5 gives 5, a long beyond the int range throws, and a
        /// decimal 5.0, whose text has a decimal point, throws DataRowParseException.
        /// </summary>
        public static int? ParseAsNullableInt(this DataRow row, string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null)
        {
            if(!row.Table.Columns.Contains(column))
            {
                return (null);
            }
            if(row[column] == DBNull.Value)
            {
                return (null);
            }

            if(row[column] is int t)
            {
                return (t);
            }

            if(int.TryParse(
                    s: row[column].ToString(),
                    style: numberStyles ?? NumberStyles.Integer,
                    provider: formatProvider ?? CultureInfo.CurrentCulture,
                    result: out int res
                ))
            {
                return (res);
            }
            else
            {
                throw (new DataRowParseException(column));
            }
        }

        public static Func<DataRow, int?> ParseAsNullableInt(string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => (DataRow row) => row.ParseAsNullableInt(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    );

        /// <summary>
        /// Null from the nullable reader can only mean a missing column or DBNull here, since
        /// unreadable text already throws there.
        /// </summary>
        public static int ParseAsInt(this DataRow row, string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => row.ParseAsNullableInt(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    ).HasValue ? (row.ParseAsNullableInt(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    ).Value) : throw (new DataRowParseException(column));

        public static Func<DataRow, int> ParseAsInt(string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => (DataRow row) => row.ParseAsInt(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    );
        #endregion

        #region Longs

        /// <summary>
        /// Mirrors the int reader with long. An int or short column is not a boxed long, so it is
        /// read through its text; for example, an int 42 becomes "42" and then 42L.
        /// </summary>
        public static long? ParseAsNullableLong(this DataRow row, string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null)
        {
            if(!row.Table.Columns.Contains(column))
            {
                return (null);
            }
            if(row[column] == DBNull.Value)
            {
                return (null);
            }

            if(row[column] is long l)
            {
                return (l);
            }

            if(long.TryParse(
                    s: row[column].ToString(),
                    style: numberStyles ?? NumberStyles.Integer,
                    provider: formatProvider ?? CultureInfo.CurrentCulture,
                    result: out long res
                ))
            {
                return (res);
            }
            else
            {
                throw (new DataRowParseException(column));
            }
        }

        public static Func<DataRow, long?> ParseAsNullableLong(string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => (DataRow row) => row.ParseAsNullableLong(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    );

        public static long ParseAsLong(this DataRow row, string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => row.ParseAsNullableLong(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    ).HasValue ? (row.ParseAsNullableLong(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    ).Value) : throw (new DataRowParseException(column));

        public static Func<DataRow, long> ParseAsLong(string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => (DataRow row) => row.ParseAsLong(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    );
        #endregion

        #region Doubles

        /// <summary>
        /// Only a boxed double is taken directly. A float cell is read through its text, so 0.1f
        /// becomes "0.1" and then the double 0.1 rather than the float's exact binary value. The
        /// default NumberStyles.Float allows sign, decimal point, exponent and surrounding
        /// whitespace, but not thousands separators.
        /// </summary>
        public static double? ParseAsNullableDouble(this DataRow row, string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null)
        {
            if(!row.Table.Columns.Contains(column))
            {
                return (null);
            }
            if(row[column] == DBNull.Value)
            {
                return (null);
            }

            if(row[column] is double d)
            {
                return (d);
            }

            if(double.TryParse(
                    s: row[column].ToString(),
                    style: numberStyles ?? NumberStyles.Float,
                    provider: formatProvider ?? CultureInfo.CurrentCulture,
                    result: out double res
                ))
            {
                return (res);
            }
            else
            {
                throw (new DataRowParseException(column));
            }
        }

        public static Func<DataRow, double?> ParseAsNullableDouble(string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => (DataRow row) => row.ParseAsNullableDouble(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    );

        public static double ParseAsDouble(this DataRow row, string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => row.ParseAsNullableDouble(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    ).HasValue ? (row.ParseAsNullableDouble(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    ).Value) : throw (new DataRowParseException(column));

        public static Func<DataRow, double> ParseAsDouble(string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => (DataRow row) => row.ParseAsDouble(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    );
        #endregion

        #region Floats

        /// <summary>
        /// Same flow as the double reader, targeting float: a double cell such as 0.1 is read
        /// through its text and rounded to the nearest float.
        /// </summary>
        public static float? ParseAsNullableFloat(this DataRow row, string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null)
        {
            if(!row.Table.Columns.Contains(column))
            {
                return (null);
            }
            if(row[column] == DBNull.Value)
            {
                return (null);
            }

            if(row[column] is float f)
            {
                return (f);
            }

            if(float.TryParse(
                    s: row[column].ToString(),
                    style: numberStyles ?? NumberStyles.Float,
                    provider: formatProvider ?? CultureInfo.CurrentCulture,
                    result: out float res
                ))
            {
                return (res);
            }
            else
            {
                throw (new DataRowParseException(column));
            }
        }

        public static Func<DataRow, float?> ParseAsNullableFloat(string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => (DataRow row) => row.ParseAsNullableFloat(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    );

        public static float ParseAsFloat(this DataRow row, string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => row.ParseAsNullableFloat(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    ).HasValue ? (row.ParseAsNullableFloat(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    ).Value) : throw (new DataRowParseException(column));

        public static Func<DataRow, float> ParseAsFloat(string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => (DataRow row) => row.ParseAsFloat(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    );
        #endregion

        #region Decimals

        /// <summary>
        /// The default NumberStyles.Number allows thousands separators, signs and a decimal point
        /// but no exponent. So with a culture using comma groups, "1,234.5" gives 1234.5, while a
        /// double cell whose text is "1E-05" throws DataRowParseException.
        /// </summary>
        public static decimal? ParseAsNullableDecimal(this DataRow row, string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null)
        {
            if(!row.Table.Columns.Contains(column))
            {
                return (null);
            }
            if(row[column] == DBNull.Value)
            {
                return (null);
            }

            if(row[column] is decimal e)
            {
                return (e);
            }

            if(decimal.TryParse(
                    s: row[column].ToString(),
                    style: numberStyles ?? NumberStyles.Number,
                    provider: formatProvider ?? CultureInfo.CurrentCulture,
                    result: out decimal res
                ))
            {
                return (res);
            }
            else
            {
                throw (new DataRowParseException(column));
            }
        }

        public static Func<DataRow, decimal?> ParseAsNullableDecimal(string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => (DataRow row) => row.ParseAsNullableDecimal(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    );

        public static decimal ParseAsDecimal(this DataRow row, string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => row.ParseAsNullableDecimal(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    ).HasValue ? (row.ParseAsNullableDecimal(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    ).Value) : throw (new DataRowParseException(column));

        public static Func<DataRow, decimal> ParseAsDecimal(string column, NumberStyles? numberStyles = null, IFormatProvider formatProvider = null) => (DataRow row) => row.ParseAsDecimal(
                        column: column,
                        numberStyles: numberStyles,
                        formatProvider: formatProvider
                    );
        #endregion
    }
}
