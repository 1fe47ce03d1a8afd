/*
 * Holds string constants, each equal to its own name, so code can use these short keys as
 * compile-time constants instead of literals.
 */
using Dradevio.CMMISDK.API;

namespace Dradevio
{
    public class CommonDefine
    {
        /// <summary>
        /// 惵暥帪偵巊梡偡傞楢撪棑杮眰廳抜洖宯
        /// </summary>
        public const string L = "L";
        /// <summary>
        /// Case matters: a and b differ from the uppercase constants, and x and y from X and Y.
        /// </summary>
        public const string a = "a";
        public const string b = "b";
        public const string C = "C";
        public const string H = "H";
        public const string HL = "HL";
        public const string Ha = "Ha";
        public const string Hb = "Hb";
        public const string X = "X";
        public const string Y = "Y";
        public const string Z = "Z";
        public const string x = "x";
        public const string y = "y";

        /// <summary>
        /// These three keep the same name-equals-value rule.
        /// </summary>
        public const string MslC = "MslC";
        public const string MslH = "MslH";
        public const string MslV = "MslV";
    }
}
