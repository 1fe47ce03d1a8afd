/*
 * Declares an attribute that stores nullability flag bytes, alongside a separate static string
 * hasher; the two types share no state.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(
    AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field |
    AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue |
    AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed partial class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte flag) => NullableFlags = new byte[] { flag };
        /// <summary>
        /// Stores the caller's array reference as given, whereas the single-byte overload builds a
        /// new one-element array.
        /// </summary>
        public NullableAttribute(byte[] flags) => NullableFlags = flags;
    }
}

internal sealed class StringHash
{
    internal static uint ComputeStringHash(string s)
    {
        // Null input skips the loop and returns 0.
        uint hash = 0;
        if (s != null)
        {
            // Uses 32-bit FNV-1a: it starts from the offset basis, then for each UTF-16 char XORs
            // and multiplies, and the product wraps modulo 2^32; "a" gives 0xE40C292C.
            hash = 2166136261;

            for (int i = 0; i < s.Length; i++)
                hash = (((uint)s[i]) ^ hash) * 16777619;
        }

        return hash;
    }
}
