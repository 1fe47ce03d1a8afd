using System;
using System.Collections.Generic;
using System.Linq;

namespace DaldaVex.ColorUtilities.Exceptions
{
    /// <summary>
    /// Thrown when a sequence does not hold the number of elements a table needs.
    /// </summary>
    public sealed class EnumerableCountException : ArgumentException
    {
        public int ExpectedCount { get; }
        public int ActualCount { get; }

        public EnumerableCountException(int expectedCount, int actualCount, string paramName)
            : base($"Expected {expectedCount} elements but found {actualCount}.", paramName)
        {
            ExpectedCount = expectedCount;
            ActualCount = actualCount;
        }

        public static void ThrowIfCountNot<TItem>(IEnumerable<TItem> values, int expectedCount, string paramName)
        {
            var actualCount = values.Count();
            if (actualCount != expectedCount)
            {
                throw new EnumerableCountException(expectedCount, actualCount, paramName);
            }
        }
    }
}
