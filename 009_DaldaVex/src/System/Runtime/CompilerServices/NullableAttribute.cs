/*
 * Declares the attribute type that records nullable-reference annotations, using one flag byte or
 * an array of flag bytes.
 */
#nullable enable

using System;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event |
        AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// Holds the flags as given; the single-byte constructor wraps its flag in a one-element
        /// array.
        /// </summary>
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte nullableFlag)
        {
            NullableFlags = new byte[] { nullableFlag };
        }

        public NullableAttribute(byte[] nullableFlags)
        {
            NullableFlags = nullableFlags;
        }
    }
}
