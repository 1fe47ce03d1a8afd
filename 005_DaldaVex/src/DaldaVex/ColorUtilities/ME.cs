/*
 * Stores fixed tables of three-number rows, one per illuminant and observer pair over a spectrum,
 * and lets callers fetch a table by those three parts. Each table is an ME built in a static
 * property of a nested class, which passes the key "illuminant.observer.spectrum" to its Registrar
 * base. The static constructor forces every nested class to initialize, so those instances exist
 * before Lookup rebuilds the same key and reads Registered. The constructor requires one row per
 * wavelength of the spectrum and three numbers per row. Enumeration hands each row back as a
 * sequence that cannot be written through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DaldaVex.ColorUtilities.Exceptions;

namespace DaldaVex.ColorUtilities
{
    /// <summary>
    /// Deriving from Registrar&lt;ME&gt; gives the type its keyed Registered store. Implementing
    /// IEnumerable&lt;IEnumerable&lt;double&gt;&gt; lets a foreach over an ME walk its rows in
    /// stored order.
    /// </summary>
    public class ME : Registrar<ME>, IEnumerable<IEnumerable<double>>
    {
        /// <summary>
        /// The table properties live in nested static classes, whose initializers would otherwise
        /// wait until each nested class is first touched. Running all fourteen type initializers
        /// here builds every table, including its base constructor call with its key, as soon as ME
        /// itself is initialized. That way Lookup can see all of them without any caller touching
        /// D50.O2 and the like first.
        /// </summary>
        static ME()
        {
            // A type initializer runs at most once, so this call does nothing for a nested class
            // that was already accessed. The order of these calls does not change the result.
            RuntimeHelpers.RunClassConstructor(typeof(D50.O2).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(D50.O10).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(D65.O2).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(D65.O10).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(A.O2).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(A.O10).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(C.O2).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(C.O10).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(F2.O2).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(F2.O10).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(F7.O2).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(F7.O10).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(F11.O2).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(F11.O10).TypeHandle);
        }

        /// <summary>
        /// There is one row per entry of Spectrum.Wavelengths, each row holding exactly three
        /// numbers. Only the counts are checked, so the row's index is the only thing tying a row
        /// to a wavelength.
        /// </summary>
        internal double[][] Values { get; }
        /// <summary>
        /// Stored exactly as given and never validated. Every built-in table passes 1 here.
        /// </summary>
        internal double QuotientNormal { get; }
        /// <summary>
        /// The three white point numbers are stored unchecked. Every built-in table passes 100 for
        /// Y.
        /// </summary>
        internal double WhitePointX { get; }
        internal double WhitePointY { get; }
        internal double WhitePointZ { get; }

        /// <summary>
        /// These three objects supply the Name parts of the registry key, in illuminant, observer,
        /// spectrum order.
        /// </summary>
        public Illuminant Illuminant { get; }
        public Observer Observer { get; }
        public Spectrum Spectrum { get; }

        /// <summary>
        /// The constructor is private, so outside code can build instances only through Create.
        /// `params` allows rows to be passed one by one, while the nested tables pass a single
        /// array of rows.
        /// </summary>
        private ME(
            Illuminant illuminant,
            Observer observer,
            Spectrum spectrum,
            double quotientNormal,
            double whitePointX,
            double whitePointY,
            double whitePointZ,
            params double[][] values) : base($"{illuminant.Name}.{observer.Name}.{spectrum.Name}")
        {
            // Each argument is checked before the count checks, which read spectrum.Wavelengths
            // and enumerate values.
            ArgumentNullExceptionPolyfill.ThrowIfNull(illuminant, nameof(illuminant));
            ArgumentNullExceptionPolyfill.ThrowIfNull(observer, nameof(observer));
            ArgumentNullExceptionPolyfill.ThrowIfNull(spectrum, nameof(spectrum));
            ArgumentNullExceptionPolyfill.ThrowIfNull(values, nameof(values));

            // Every built-in table has 31 rows, so each of them initializes only if
            // Spectrum.Nm400To700By10.Wavelengths.Count is 31. With any other count, the nested
            // type initializer fails when it is run.
            EnumerableCountException.ThrowIfCountNot(values, spectrum.Wavelengths.Count, nameof(values));

            // Each row must have exactly three entries. A two-number row, for example, fails this
            // check even when the row count is right.
            foreach (var subValue in values)
            {
                EnumerableCountException.ThrowIfCountNot(subValue, 3, nameof(subValue));
            }

            // ToArray gives the instance its own outer array. Each row is still the same double[]
            // object the caller passed in.
            Values = values.ToArray();

            // These fields are assigned only after every check has passed.
            Illuminant = illuminant;
            Observer = observer;
            Spectrum = spectrum;
            QuotientNormal = quotientNormal;
            WhitePointX = whitePointX;
            WhitePointY = whitePointY;
            WhitePointZ = whitePointZ;
        }

        /// <summary>
        /// This public route to the private constructor applies the same checks. The instance gets
        /// a key built the same way as the nested tables' keys, but it is not reachable through any
        /// nested class.
        /// </summary>
        public static ME Create(
            Illuminant illuminant,
            Observer observer,
            Spectrum spectrum,
            double quotientNormal,
            double whitePointX,
            double whitePointY,
            double whitePointZ,
            params double[][] values)
            => new ME(
                illuminant,
                observer,
                spectrum,
                quotientNormal,
                whitePointX,
                whitePointY,
                whitePointZ,
                values);

        /// <summary>
        /// Returns the instance stored in Registered under the dotted key. Any combination with no
        /// entry, such as a spectrum other than Nm400To700By10 for the built-in tables, ends in an
        /// exception rather than a null.
        /// </summary>
        public static ME Lookup(Illuminant illuminant, Observer observer, Spectrum spectrum)
        {
            // The key must match the base constructor argument character for character. For
            // Observer.O2 the middle part is "O2", giving "{illuminant name}.O2.{spectrum name}".
            var key = $"{illuminant.Name}.{observer.Name}.{spectrum.Name}";
            if (!Registered.TryGetValue(key, out var me))
            {
                // The key is passed as the exception's parameter-name argument, so it shows up in
                // the error text.
                throw new ArgumentOutOfRangeException(key);
            }

            return me;
        }

        /// <summary>
        /// The iterator method runs lazily, yielding rows in the order of Values. Each foreach
        /// starts again from the first row.
        /// </summary>
        public IEnumerator<IEnumerable<double>> GetEnumerator()
        {
            foreach (var subValue in Values)
            {
                // Wrapping the row in Select returns a projection rather than the double[] itself.
                // A caller therefore cannot cast it back to an array and overwrite the table's
                // numbers.
                yield return subValue.Select(v => v);
            }
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both produce the same rows.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();

        /// <summary>
        /// This class groups the two tables built with Illuminant.D50, one for each observer. Both
        /// use Spectrum.Nm400To700By10.
        /// </summary>
        public static class D50
        {
            /// <summary>
            /// The type initializer creates the single table below. ME's static constructor runs it
            /// explicitly.
            /// </summary>
            public static class O2
            {
                /// <summary>
                /// This is built once and shared, since the property has only a getter. The third
                /// column reaches 0.000 at row 25 and stays there through row 31.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.D50, Observer.O2, Spectrum.Nm400To700By10, 1, 96.422, 100, 82.521,
                    new[] {
                    new[] { 0.076, 0.002, 0.361 },
                    new[] { 0.234, 0.006, 1.113 },
                    new[] { 0.775, 0.023, 3.723 },
                    new[] { 1.610, 0.066, 7.862 },
                    new[] { 2.453, 0.162, 12.309 },
                    new[] { 2.777, 0.313, 14.647 },
                    new[] { 2.500, 0.514, 14.346 },
                    new[] { 1.717, 0.798, 11.299 },
                    new[] { 0.861, 1.239, 7.309 },
                    new[] { 0.283, 1.839, 4.128 },
                    new[] { 0.040, 2.948, 2.466 },
                    new[] { 0.088, 4.632, 1.447 },
                    new[] { 0.593, 6.587, 0.736 },
                    new[] { 1.590, 8.308, 0.401 },
                    new[] { 2.799, 9.197, 0.196 },
                    new[] { 4.207, 9.650, 0.085 },
                    new[] { 5.657, 9.471, 0.037 },
                    new[] { 7.132, 8.902, 0.020 },
                    new[] { 8.540, 8.112, 0.015 },
                    new[] { 9.255, 6.829, 0.010 },
                    new[] { 9.835, 5.838, 0.007 },
                    new[] { 9.469, 4.753, 0.004 },
                    new[] { 8.009, 3.573, 0.002 },
                    new[] { 5.926, 2.443, 0.001 },
                    new[] { 4.171, 1.629, 0.000 },
                    new[] { 2.609, 0.984, 0.000 },
                    new[] { 1.541, 0.570, 0.000 },
                    new[] { 0.855, 0.313, 0.000 },
                    new[] { 0.434, 0.158, 0.000 },
                    new[] { 0.194, 0.070, 0.000 },
                    new[] { 0.191, 0.068, 0.000 },
                });
            }

            /// <summary>
            /// The Observer.O10 counterpart of D50.O2, with the same spectrum and row count.
            /// </summary>
            public static class O10
            {
                /// <summary>
                /// The third column drops from 0.001 at row 17 to 0.000 for every remaining row.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.D50, Observer.O10, Spectrum.Nm400To700By10, 1, 96.720, 100, 81.427,
                    new[] {
                    new[] { 0.087, 0.009, 0.386 },
                    new[] { 0.427, 0.044, 1.966 },
                    new[] { 1.049, 0.110, 4.989 },
                    new[] { 1.668, 0.204, 8.231 },
                    new[] { 2.487, 0.403, 12.758 },
                    new[] { 2.814, 0.677, 15.129 },
                    new[] { 2.404, 1.012, 13.886 },
                    new[] { 1.565, 1.490, 10.528 },
                    new[] { 0.671, 2.108, 6.442 },
                    new[] { 0.135, 2.779, 3.392 },
                    new[] { 0.035, 3.850, 1.824 },
                    new[] { 0.317, 5.143, 0.960 },
                    new[] { 1.010, 6.513, 0.513 },
                    new[] { 2.098, 7.791, 0.269 },
                    new[] { 3.341, 8.525, 0.120 },
                    new[] { 4.745, 8.877, 0.035 },
                    new[] { 6.183, 8.742, 0.001 },
                    new[] { 7.560, 8.222, 0.000 },
                    new[] { 8.733, 7.485, 0.000 },
                    new[] { 9.273, 6.449, 0.000 },
                    new[] { 9.586, 5.613, 0.000 },
                    new[] { 8.959, 4.592, 0.000 },
                    new[] { 7.419, 3.452, 0.000 },
                    new[] { 5.471, 2.392, 0.000 },
                    new[] { 3.721, 1.550, 0.000 },
                    new[] { 2.268, 0.910, 0.000 },
                    new[] { 1.316, 0.519, 0.000 },
                    new[] { 0.728, 0.285, 0.000 },
                    new[] { 0.354, 0.138, 0.000 },
                    new[] { 0.155, 0.060, 0.000 },
                    new[] { 0.142, 0.055, 0.000 },
                });
            }
        }

        /// <summary>
        /// This class groups the Illuminant.D65 tables for the O2 and O10 observers.
        /// </summary>
        public static class D65
        {
            public static class O2
            {
                /// <summary>
                /// This has 31 rows like every other table. The third column is 0.000 from row 24
                /// onward.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.D65, Observer.O2, Spectrum.Nm400To700By10, 1, 95.047, 100, 108.883,
                    new[] {
                    new[] { 0.131, 0.004, 0.618 },
                    new[] { 0.376, 0.010, 1.788 },
                    new[] { 1.200, 0.035, 5.765 },
                    new[] { 2.396, 0.098, 11.698 },
                    new[] { 3.418, 0.226, 17.150 },
                    new[] { 3.699, 0.417, 19.506 },
                    new[] { 3.227, 0.664, 18.520 },
                    new[] { 2.149, 0.998, 14.137 },
                    new[] { 1.042, 1.501, 8.850 },
                    new[] { 0.333, 2.164, 4.856 },
                    new[] { 0.045, 3.352, 2.802 },
                    new[] { 0.098, 5.129, 1.602 },
                    new[] { 0.637, 7.076, 0.791 },
                    new[] { 1.667, 8.708, 0.420 },
                    new[] { 2.884, 9.474, 0.202 },
                    new[] { 4.250, 9.752, 0.086 },
                    new[] { 5.626, 9.419, 0.037 },
                    new[] { 6.988, 8.722, 0.019 },
                    new[] { 8.214, 7.802, 0.014 },
                    new[] { 8.730, 6.442, 0.010 },
                    new[] { 9.015, 5.351, 0.007 },
                    new[] { 8.492, 4.263, 0.003 },
                    new[] { 7.050, 3.145, 0.001 },
                    new[] { 5.124, 2.113, 0.000 },
                    new[] { 3.516, 1.373, 0.000 },
                    new[] { 2.167, 0.818, 0.000 },
                    new[] { 1.252, 0.463, 0.000 },
                    new[] { 0.678, 0.248, 0.000 },
                    new[] { 0.341, 0.124, 0.000 },
                    new[] { 0.153, 0.055, 0.000 },
                    new[] { 0.151, 0.053, 0.000 },
                });
            }

            /// <summary>
            /// Holds the second D65 table, keyed with Observer.O10's name.
            /// </summary>
            public static class O10
            {
                /// <summary>
                /// The third column is 0.000 from row 18 to the end.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.D65, Observer.O10, Spectrum.Nm400To700By10, 1, 94.811, 100, 107.304,
                    new[] {
                    new[] { 0.145, 0.015, 0.643 },
                    new[] { 0.676, 0.069, 3.110 },
                    new[] { 1.603, 0.168, 7.627 },
                    new[] { 2.451, 0.300, 12.095 },
                    new[] { 3.418, 0.554, 17.537 },
                    new[] { 3.699, 0.890, 19.888 },
                    new[] { 3.064, 1.290, 17.695 },
                    new[] { 1.933, 1.838, 13.000 },
                    new[] { 0.802, 2.520, 7.699 },
                    new[] { 0.156, 3.226, 3.938 },
                    new[] { 0.039, 4.320, 2.046 },
                    new[] { 0.347, 5.621, 1.049 },
                    new[] { 1.070, 6.907, 0.544 },
                    new[] { 2.170, 8.059, 0.278 },
                    new[] { 3.397, 8.668, 0.122 },
                    new[] { 4.732, 8.855, 0.035 },
                    new[] { 6.070, 8.581, 0.001 },
                    new[] { 7.311, 7.951, 0.000 },
                    new[] { 8.291, 7.106, 0.000 },
                    new[] { 8.634, 6.004, 0.000 },
                    new[] { 8.672, 5.079, 0.000 },
                    new[] { 7.930, 4.065, 0.000 },
                    new[] { 6.446, 2.999, 0.000 },
                    new[] { 4.669, 2.042, 0.000 },
                    new[] { 3.095, 1.290, 0.000 },
                    new[] { 1.859, 0.746, 0.000 },
                    new[] { 1.056, 0.417, 0.000 },
                    new[] { 0.570, 0.223, 0.000 },
                    new[] { 0.274, 0.107, 0.000 },
                    new[] { 0.121, 0.047, 0.000 },
                    new[] { 0.109, 0.043, 0.000 },
                });
            }
        }

        /// <summary>
        /// This class groups the Illuminant.A tables.
        /// </summary>
        public static class A
        {
            public static class O2
            {
                /// <summary>
                /// The first row has 0.000 as its middle entry. The extra spaces inside rows only
                /// change layout, not values. The third column is 0.000 from row 25 on.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.A, Observer.O2, Spectrum.Nm400To700By10, 1, 109.850, 100, 35.585,
                    new[] {
                    new[] {  0.023,  0.000 , 0.110 },
                    new[] {  0.070,  0.002 , 0.333 },
                    new[] {  0.272,  0.008 , 1.309 },
                    new[] {  0.644,  0.027 , 3.144 },
                    new[] {  0.924,  0.061 , 4.635 },
                    new[] {  1.036,  0.117 , 5.461 },
                    new[] {  1.017,  0.209 , 5.838 },
                    new[] {  0.779,  0.362 , 5.128 },
                    new[] {  0.428,  0.618 , 3.639 },
                    new[] {  0.160,  1.039 , 2.332 },
                    new[] {  0.024,  1.802 , 1.513 },
                    new[] {  0.059,  3.091 , 0.962 },
                    new[] {  0.428,  4.756 , 0.533 },
                    new[] {  1.210,  6.320 , 0.305 },
                    new[] {  2.313,  7.599 , 0.162 },
                    new[] {  3.735,  8.571 , 0.075 },
                    new[] {  5.511,  9.219 , 0.036 },
                    new[] {  7.573,  9.456 , 0.021 },
                    new[] {  9.718,  9.224 , 0.017 },
                    new[] { 11.583,  8.543 , 0.013 },
                    new[] { 12.706,  7.547 , 0.010 },
                    new[] { 12.671,  6.360 , 0.005 },
                    new[] { 11.347,  5.061 , 0.002 },
                    new[] {  9.010,  3.716 , 0.001 },
                    new[] {  6.551,  2.559 , 0.000 },
                    new[] {  4.345,  1.639 , 0.000 },
                    new[] {  2.626,  0.971 , 0.000 },
                    new[] {  1.457,  0.533 , 0.000 },
                    new[] {  0.794,  0.289 , 0.000 },
                    new[] {  0.406,  0.147 , 0.000 },
                    new[] {  0.429,  0.154 , 0.000 },
                });
            }

            /// <summary>
            /// Holds the Illuminant.A table for Observer.O10.
            /// </summary>
            public static class O10
            {
                /// <summary>
                /// The third column is 0.000 from row 18 onward, after 0.001 at row 17.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.A, Observer.O10, Spectrum.Nm400To700By10, 1, 111.144, 100, 35.200,
                    new[] {
                    new[] {  0.027,  0.003,  0.118 },
                    new[] {  0.134,  0.014,  0.615 },
                    new[] {  0.377,  0.039,  1.792 },
                    new[] {  0.686,  0.084,  3.386 },
                    new[] {  0.964,  0.156,  4.944 },
                    new[] {  1.080,  0.259,  5.806 },
                    new[] {  1.006,  0.424,  5.812 },
                    new[] {  0.731,  0.696,  4.919 },
                    new[] {  0.343,  1.082,  3.300 },
                    new[] {  0.078,  1.616,  1.973 },
                    new[] {  0.022,  2.422,  1.152 },
                    new[] {  0.218,  3.529,  0.658 },
                    new[] {  0.750,  4.840,  0.382 },
                    new[] {  1.642,  6.100,  0.211 },
                    new[] {  2.842,  7.250,  0.102 },
                    new[] {  4.336,  8.114,  0.032 },
                    new[] {  6.200,  8.758,  0.001 },
                    new[] {  8.262,  8.988,  0.000 },
                    new[] { 10.227,  8.760,  0.000 },
                    new[] { 11.945,  8.304,  0.000 },
                    new[] { 12.746,  7.468,  0.000 },
                    new[] { 12.337,  6.323,  0.000 },
                    new[] { 10.817,  5.033,  0.000 },
                    new[] {  8.560,  3.744,  0.000 },
                    new[] {  6.014,  2.506,  0.000 },
                    new[] {  3.887,  1.560,  0.000 },
                    new[] {  2.309,  0.911,  0.000 },
                    new[] {  1.276,  0.499,  0.000 },
                    new[] {  0.666,  0.259,  0.000 },
                    new[] {  0.336,  0.130,  0.000 },
                    new[] {  0.328,  0.129,  0.000 },
                });
            }
        }

        /// <summary>
        /// This class groups the Illuminant.C tables.
        /// </summary>
        public static class C
        {
            public static class O2
            {
                /// <summary>
                /// The third column is 0.000 from row 24 onward.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.C, Observer.O2, Spectrum.Nm400To700By10, 1, 98.074, 100, 118.232,
                    new[] {
                    new[] {  0.099,  0.003,  0.463 },
                    new[] {  0.325,  0.009,  1.547 },
                    new[] {  1.292,  0.038,  6.207 },
                    new[] {  2.968,  0.123, 14.496 },
                    new[] {  3.959,  0.261, 19.860 },
                    new[] {  3.931,  0.443, 20.728 },
                    new[] {  3.360,  0.692, 19.286 },
                    new[] {  2.283,  1.061, 15.022 },
                    new[] {  1.116,  1.612,  9.479 },
                    new[] {  0.363,  2.358,  5.286 },
                    new[] {  0.048,  3.414,  2.868 },
                    new[] {  0.092,  4.842,  1.512 },
                    new[] {  0.578,  6.449,  0.720 },
                    new[] {  1.519,  7.936,  0.381 },
                    new[] {  2.786,  9.145,  0.195 },
                    new[] {  4.285,  9.831,  0.086 },
                    new[] {  5.877,  9.834,  0.038 },
                    new[] {  7.323,  9.148,  0.020 },
                    new[] {  8.414,  7.990,  0.015 },
                    new[] {  8.985,  6.629,  0.010 },
                    new[] {  8.958,  5.321,  0.007 },
                    new[] {  8.324,  4.177,  0.003 },
                    new[] {  7.055,  3.146,  0.001 },
                    new[] {  5.327,  2.196,  0.000 },
                    new[] {  3.692,  1.442,  0.000 },
                    new[] {  2.352,  0.887,  0.000 },
                    new[] {  1.360,  0.503,  0.000 },
                    new[] {  0.713,  0.261,  0.000 },
                    new[] {  0.364,  0.132,  0.000 },
                    new[] {  0.172,  0.062,  0.000 },
                    new[] {  0.154,  0.055,  0.000 },
                });
            }

            /// <summary>
            /// Holds the Illuminant.C table for Observer.O10.
            /// </summary>
            public static class O10
            {
                /// <summary>
                /// The third column is 0.000 from row 18 onward.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.C, Observer.O10, Spectrum.Nm400To700By10, 1, 97.285, 100, 116.145,
                    new[] {
                    new[] {  0.108,  0.012,  0.480 },
                    new[] {  0.594,  0.060,  2.728 },
                    new[] {  1.705,  0.179,  8.117 },
                    new[] {  3.025,  0.372, 14.933 },
                    new[] {  3.944,  0.638, 20.229 },
                    new[] {  3.919,  0.941, 21.068 },
                    new[] {  3.178,  1.340, 18.361 },
                    new[] {  2.047,  1.948, 13.768 },
                    new[] {  0.856,  2.695,  8.218 },
                    new[] {  0.171,  3.502,  4.273 },
                    new[] {  0.040,  4.387,  2.088 },
                    new[] {  0.325,  5.291,  0.986 },
                    new[] {  0.970,  6.274,  0.493 },
                    new[] {  1.971,  7.319,  0.252 },
                    new[] {  3.271,  8.339,  0.117 },
                    new[] {  4.755,  8.896,  0.035 },
                    new[] {  6.319,  8.928,  0.001 },
                    new[] {  7.637,  8.311,  0.000 },
                    new[] {  8.464,  7.253,  0.000 },
                    new[] {  8.855,  6.158,  0.000 },
                    new[] {  8.589,  5.032,  0.000 },
                    new[] {  7.747,  3.969,  0.000 },
                    new[] {  6.427,  2.990,  0.000 },
                    new[] {  4.837,  2.116,  0.000 },
                    new[] {  3.240,  1.350,  0.000 },
                    new[] {  2.011,  0.807,  0.000 },
                    new[] {  1.143,  0.451,  0.000 },
                    new[] {  0.597,  0.234,  0.000 },
                    new[] {  0.292,  0.114,  0.000 },
                    new[] {  0.136,  0.053,  0.000 },
                    new[] {  0.114,  0.043,  0.000 },
                });
            }
        }

        /// <summary>
        /// This class groups the Illuminant.F2 tables.
        /// </summary>
        public static class F2
        {
            public static class O2
            {
                /// <summary>
                /// The third column is 0.000 from row 24 onward.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.F2, Observer.O2, Spectrum.Nm400To700By10, 1, 99.186, 100, 67.393,
                    new[] {
                    new[] {  0.082,  0.002 , 0.388},
                    new[] {  0.169,  0.005 , 0.802},
                    new[] {  0.173,  0.001 , 0.806},
                    new[] {  2.860,  0.136, 14.065},
                    new[] {  3.931,  0.234, 19.588},
                    new[] {  1.338,  0.162,  7.114},
                    new[] {  1.421,  0.294,  8.161},
                    new[] {  1.011,  0.470,  6.652},
                    new[] {  0.502,  0.723,  4.257},
                    new[] {  0.166,  1.078,  2.418},
                    new[] {  0.022,  1.614,  1.356},
                    new[] {  0.045,  2.425,  0.757},
                    new[] {  0.310,  3.466,  0.387},
                    new[] {  0.793,  4.424,  0.223},
                    new[] {  2.935,  9.137,  0.175},
                    new[] {  5.305, 12.533,  0.122},
                    new[] {  6.428, 10.676,  0.039},
                    new[] { 10.089, 12.520,  0.028},
                    new[] { 13.508, 12.872,  0.024},
                    new[] { 13.082,  9.655,  0.015},
                    new[] { 11.989,  7.125,  0.009},
                    new[] {  9.453,  4.746,  0.004},
                    new[] {  6.393,  2.850,  0.001},
                    new[] {  3.711,  1.529,  0.000},
                    new[] {  1.929,  0.753,  0.000},
                    new[] {  0.906,  0.341,  0.000},
                    new[] {  0.387,  0.143,  0.000},
                    new[] {  0.152,  0.055,  0.000},
                    new[] {  0.059,  0.021,  0.000},
                    new[] {  0.023,  0.008,  0.000},
                    new[] {  0.013,  0.004,  0.000},
                });
            }

            /// <summary>
            /// Holds the Illuminant.F2 table for Observer.O10.
            /// </summary>
            public static class O10
            {
                /// <summary>
                /// Row 17 has -0.001 in its third entry. The constructor checks only counts, so
                /// negative numbers are stored and enumerated as given.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.F2, Observer.O10, Spectrum.Nm400To700By10, 1, 103.279, 100, 69.027,
                    new[] {
                    new[] {  0.124,  0.013,  0.561 },
                    new[] {  0.311,  0.032,  1.425 },
                    new[] {  0.310,  0.025,  1.418 },
                    new[] {  2.977,  0.395, 14.861 },
                    new[] {  4.074,  0.617, 20.711 },
                    new[] {  1.393,  0.354,  7.553 },
                    new[] {  1.402,  0.593,  8.103 },
                    new[] {  0.946,  0.900,  6.363 },
                    new[] {  0.401,  1.261,  3.852 },
                    new[] {  0.081,  1.671,  2.039 },
                    new[] {  0.019,  2.165,  1.030 },
                    new[] {  0.169,  2.764,  0.515 },
                    new[] {  0.543,  3.517,  0.277 },
                    new[] {  1.093,  4.262,  0.154 },
                    new[] {  3.562,  8.685,  0.107 },
                    new[] {  6.166, 11.838,  0.055 },
                    new[] {  7.209, 10.117, -0.001 },
                    new[] { 10.967, 11.867,  0.000 },
                    new[] { 14.182, 12.191,  0.000 },
                    new[] { 13.453,  9.357,  0.000 },
                    new[] { 11.997,  7.032,  0.000 },
                    new[] {  9.183,  4.707,  0.000 },
                    new[] {  6.075,  2.825,  0.000 },
                    new[] {  3.517,  1.537,  0.000 },
                    new[] {  1.767,  0.736,  0.000 },
                    new[] {  0.808,  0.324,  0.000 },
                    new[] {  0.339,  0.134,  0.000 },
                    new[] {  0.133,  0.052,  0.000 },
                    new[] {  0.049,  0.019,  0.000 },
                    new[] {  0.019,  0.007,  0.000 },
                    new[] {  0.011,  0.004,  0.000 },
                });
            }
        }

        /// <summary>
        /// This class groups the Illuminant.F7 tables.
        /// </summary>
        public static class F7
        {
            public static class O2
            {
                /// <summary>
                /// The third column is 0.000 from row 24 onward.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.F7, Observer.O2, Spectrum.Nm400To700By10, 1, 95.041, 100, 108.747,
                    new[] {
                    new[] {  0.115,  0.003,  0.546 },
                    new[] {  0.269,  0.007,  1.282 },
                    new[] {  0.475,  0.009,  2.249 },
                    new[] {  3.951,  0.183, 19.408 },
                    new[] {  5.466,  0.331, 27.269 },
                    new[] {  2.547,  0.300, 13.501 },
                    new[] {  2.585,  0.534, 14.846 },
                    new[] {  1.840,  0.854, 12.103 },
                    new[] {  0.915,  1.318,  7.764 },
                    new[] {  0.302,  1.964,  4.405 },
                    new[] {  0.041,  2.979,  2.499 },
                    new[] {  0.087,  4.507,  1.404 },
                    new[] {  0.556,  6.177,  0.691 },
                    new[] {  1.258,  6.924,  0.347 },
                    new[] {  3.644,  11.327,  0.217},
                    new[] {  5.522,  13.146,  0.130},
                    new[] {  4.932,  8.167,   0.029},
                    new[] {  7.145,  8.839,   0.019},
                    new[] {  9.610,  9.176,   0.017},
                    new[] {  8.888,  6.553,   0.010},
                    new[] {  8.828,  5.241,   0.007},
                    new[] {  7.951,  3.991,   0.003},
                    new[] {  6.485,  2.892,   0.001},
                    new[] {  4.721,  1.947,   0.000},
                    new[] {  3.106,  1.213,   0.000},
                    new[] {  1.949,  0.735,   0.000},
                    new[] {  1.093,  0.404,   0.000},
                    new[] {  0.449,  0.164,   0.000},
                    new[] {  0.181,  0.066,   0.000},
                    new[] {  0.078,  0.028,   0.000},
                    new[] {  0.053,  0.019,   0.000},
                });
            }

            /// <summary>
            /// Holds the Illuminant.F7 table for Observer.O10.
            /// </summary>
            public static class O10
            {
                /// <summary>
                /// Row 17 carries -0.002 in its third entry, which is kept as is.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.F7, Observer.O10, Spectrum.Nm400To700By10, 1, 95.792, 100, 107.686,
                    new[] {
                    new[] {  0.161,  0.016,  0.722},
                    new[] {  0.486,  0.050,  2.229},
                    new[] {  0.715,  0.067,  3.341},
                    new[] {  4.000,  0.524, 19.933},
                    new[] {  5.496,  0.842, 27.981},
                    new[] {  2.569,  0.639, 13.889},
                    new[] {  2.473,  1.046, 14.292},
                    new[] {  1.669,  1.587, 11.224},
                    new[] {  0.709,  2.230,  6.810},
                    new[] {  0.144,  2.951,  3.603},
                    new[] {  0.035,  3.873,  1.840},
                    new[] {  0.308,  4.979,  0.927},
                    new[] {  0.943,  6.080,  0.479},
                    new[] {  1.674,  6.466,  0.232},
                    new[] {  4.286, 10.438,  0.129},
                    new[] {  6.229, 12.041,  0.059},
                    new[] {  5.360,  7.501, -0.002},
                    new[] {  7.528,  8.122,  0.000},
                    new[] {  9.783,  8.424,  0.000},
                    new[] {  8.861,  6.158,  0.000},
                    new[] {  8.563,  5.015,  0.000},
                    new[] {  7.486,  3.837,  0.000},
                    new[] {  5.977,  2.780,  0.000},
                    new[] {  4.337,  1.897,  0.000},
                    new[] {  2.757,  1.149,  0.000},
                    new[] {  1.685,  0.676,  0.000},
                    new[] {  0.929,  0.367,  0.000},
                    new[] {  0.380,  0.149,  0.000},
                    new[] {  0.147,  0.057,  0.000},
                    new[] {  0.062,  0.024,  0.000},
                    new[] {  0.041,  0.016,  0.000},
                });
            }
        }

        /// <summary>
        /// This class groups the Illuminant.F11 tables, the last pair that ME's static constructor
        /// initializes.
        /// </summary>
        public static class F11
        {
            public static class O2
            {
                /// <summary>
                /// This table has several negative entries, all accepted because only counts are
                /// checked. They are the middle of row 3, the first entry of rows 13 and 14, and
                /// the third entry of row 17.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.F11, Observer.O2, Spectrum.Nm400To700By10, 1, 100.962, 100, 64.350,
                    new[] {
                    new[] {  0.055,  0.002,  0.261 },
                    new[] {  0.097,  0.003,  0.463 },
                    new[] {  0.024, -0.004,  0.087 },
                    new[] {  2.687,  0.128, 13.207 },
                    new[] {  3.952,  0.237, 19.705 },
                    new[] {  1.471,  0.177,  7.819 },
                    new[] {  1.328,  0.274,  7.621 },
                    new[] {  0.723,  0.295,  4.685 },
                    new[] {  0.448,  0.803,  4.044 },
                    new[] {  0.326,  1.905,  4.458 },
                    new[] {  0.020,  1.104,  1.005 },
                    new[] {  0.006,  0.499,  0.121 },
                    new[] { -0.012,  0.244,  0.038 },
                    new[] { -0.155,  0.163,  0.037 },
                    new[] {  8.983, 26.955,  0.483 },
                    new[] { 10.520, 26.054,  0.291 },
                    new[] {  0.993,  1.348, -0.007 },
                    new[] {  1.064,  1.283,  0.002 },
                    new[] {  6.717,  6.191,  0.011 },
                    new[] {  8.697,  6.590,  0.010 },
                    new[] {  6.188,  3.669,  0.005 },
                    new[] { 27.072, 13.415,  0.009 },
                    new[] { 13.847,  6.329,  0.003 },
                    new[] {  4.003,  1.614,  0.000 },
                    new[] {  0.864,  0.335,  0.000 },
                    new[] {  0.541,  0.203,  0.000 },
                    new[] {  0.301,  0.111,  0.000 },
                    new[] {  0.096,  0.035,  0.000 },
                    new[] {  0.046,  0.017,  0.000 },
                    new[] {  0.028,  0.010,  0.000 },
                    new[] {  0.034,  0.013,  0.000 },
                });
            }

            /// <summary>
            /// Holds the Illuminant.F11 table for Observer.O10.
            /// </summary>
            public static class O10
            {
                /// <summary>
                /// Negative entries sit at row 14's first value (-0.145) and row 17's third value
                /// (-0.010). The third column is 0.000 from row 18 onward.
                /// </summary>
                public static ME Nm400To700By10 { get; } = new ME(Illuminant.F11, Observer.O10, Spectrum.Nm400To700By10, 1, 103.863, 100, 65.607,
                    new[] {
                    new[] {  0.089,  0.009,  0.407 },
                    new[] {  0.182,  0.019,  0.829 },
                    new[] {  0.098,  0.003,  0.415 },
                    new[] {  2.796,  0.372, 13.964 },
                    new[] {  4.103,  0.625, 20.873 },
                    new[] {  1.534,  0.388,  8.310 },
                    new[] {  1.314,  0.554,  7.586 },
                    new[] {  0.681,  0.578,  4.498 },
                    new[] {  0.343,  1.380,  3.625 },
                    new[] {  0.176,  2.955,  3.789 },
                    new[] {  0.009,  1.506,  0.773 },
                    new[] {  0.034,  0.564,  0.074 },
                    new[] {  0.005,  0.257,  0.028 },
                    new[] { -0.145,  0.170,  0.027 },
                    new[] { 10.852, 25.656,  0.293 },
                    new[] { 12.320, 24.661,  0.148 },
                    new[] {  1.096,  1.274, -0.010 },
                    new[] {  1.157,  1.214,  0.000 },
                    new[] {  7.036,  5.881,  0.000 },
                    new[] {  8.982,  6.382,  0.000 },
                    new[] {  6.204,  3.629,  0.000 },
                    new[] { 26.264, 13.321,  0.000 },
                    new[] { 13.228,  6.279,  0.000 },
                    new[] {  3.797,  1.631,  0.000 },
                    new[] {  0.794,  0.329,  0.000 },
                    new[] {  0.481,  0.192,  0.000 },
                    new[] {  0.264,  0.104,  0.000 },
                    new[] {  0.084,  0.033,  0.000 },
                    new[] {  0.038,  0.015,  0.000 },
                    new[] {  0.023,  0.009,  0.000 },
                    new[] {  0.027,  0.010,  0.000 },
                });
            }
        }
    }
}
