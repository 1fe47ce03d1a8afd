/*
 * Converts between a uint that packs four 8-bit version parts, high byte first, and its dotted
 * string.
 */
using System;
using System.Linq;

namespace DaldaVex.Extensions.Version
{
    public static class VersionExtension
    {
        public static String ToVersionString(this uint version)
        {
            return String.Join(
                ".",
                new uint[] {
                    (version >> 24) & 0xFF,
                    (version >> 16) & 0xFF,
                    (version >> 8)  & 0xFF,
                    (version >> 0)  & 0xFF
                }
            );
        }

        public static uint ToVersionUInt(this String str)
        {
            // Each part is shifted by 8*(3-index) and OR-ed in, so "1.2" becomes 0x01020000.
            return str.Split('.')
                .Select(uint.Parse)
                .Select((uint versionComponent, int index) => versionComponent << (8 * (3 - index)))
                .Aggregate((uint version, uint versionComponent) => version | versionComponent);
        }
    }
}
