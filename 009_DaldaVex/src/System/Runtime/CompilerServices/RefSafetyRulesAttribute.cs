#nullable enable

using System;

namespace System.Runtime.CompilerServices
{
    /// <summary>Specifies which version of rules was used in the ref-safety analysis.</summary>
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        /// <summary>
        /// The version number of the rules, stored exactly as passed to the constructor.
        /// </summary>
        public readonly int Version;

        public RefSafetyRulesAttribute(int version)
        {
            Version = version;
        }
    }
}
