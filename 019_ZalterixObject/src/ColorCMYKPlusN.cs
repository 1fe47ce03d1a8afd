/*
 * A serializable ink mix of cyan, magenta, yellow and black percentages plus named spot colours.
 * ColorType gives a coarse label for a mix. The constructors build standard mixes from a label,
 * and GetColorType recovers the label by testing channels in a fixed priority and then parsing
 * spot names. IsTint, IsSolid, IsOverprint, IsGrayBalance and IsSpot all classify through
 * GetColorType, so changing its order changes all of them.
 */
using System;
using System.Runtime.Serialization;
using DaldaVex.Extensions;

namespace Zalterix.Object
{
    [DataContract]
    public class ColorCMYKPlusN : Base {

        /// <summary>
        /// Spot colours built from a label are named with the member's name, and GetColorType
        /// parses those names back. Renaming a member therefore stops stored spots from being
        /// recognised.
        /// </summary>
        public enum ColorType {
            Undefined = -1,
            C, M, Y, K,
            P5, P6,P7, P8,
            S1, S2, S3, S4, S5, S6, S7, S8,
            CM, CY, MY, CMY, CMY25, CMY50, CMY75,
            S9,S10,S11,S12,
            SpotMathematicalND, SpotMathematicalCmyk,
            SensDeltaE, SensDevYxy
        };

        public const int MAX_SPOTS = 12;

        [DataMember]
        public double Cyan { get; set; }
        [DataMember]
        public double Magenta { get; set; }
        [DataMember]
        public double Yellow { get; set; }
        [DataMember]
        public double Black { get; set; }
        [DataMember]
        public ColorCMYKPlusNSpotColor[] SpotColors { get; set; }

        private void init() {
            Id = -1;
            Cyan = 0;
            Magenta = 0;
            Yellow = 0;
            Black = 0;
            // An empty spot array, not null, so the loops below need no null check.
            SpotColors = new ColorCMYKPlusNSpotColor[0];

        }

        public ColorCMYKPlusN() {
            init();
        }

        public ColorCMYKPlusN(ColorCMYKPlusN inCopy)
        {
            init();
            copy(inCopy);
            Cyan = inCopy.Cyan;
            Magenta = inCopy.Magenta;
            Yellow = inCopy.Yellow;
            Black = inCopy.Black;
            // Spot colours are rebuilt with their copy constructor into a fresh array.
            SpotColors = new ColorCMYKPlusNSpotColor[inCopy.SpotColors.Length];
            for (int i = 0; i < SpotColors.Length; i++)
            {
                SpotColors[i] =new ColorCMYKPlusNSpotColor( inCopy.SpotColors[i]);
            }
        }

        public ColorCMYKPlusN(double C, double M,double Y, double K) {
            init();
            Cyan = C;
            Magenta = M;
            Yellow = Y;
            Black = K;
        }

        /// <summary>
        /// Channel labels set that channel to 100. S and P labels create a single spot named after
        /// the label at 100. Undefined and the SpotMathematical and Sens labels fall through and
        /// leave an all-zero mix.
        /// </summary>
        public ColorCMYKPlusN(ColorType ctype) {
            init();
            switch (ctype) {
                case ColorType.C:
                    Cyan=100;
                    break;
                case ColorType.M:
                    Magenta =100;
                    break;
                case ColorType.Y:
                    Yellow =100;
                    break;
                case ColorType.K:
                    Black =100;
                    break;
                case ColorType.S1:
                case ColorType.S2:
                case ColorType.S3:
                case ColorType.S4:
                case ColorType.S5:
                case ColorType.S6:
                case ColorType.S7:
                case ColorType.S8:
                case ColorType.S9:
                case ColorType.S10:
                case ColorType.S11:
                case ColorType.S12:
                case ColorType.P5:
                case ColorType.P6:
                case ColorType.P7:
                case ColorType.P8:
                    SpotColors = new ColorCMYKPlusNSpotColor[1];
                    SpotColors[0] = new ColorCMYKPlusNSpotColor( ctype.ToString() ,100);
                    break;
                case ColorType.CM:
                    Cyan = 100;
                    Magenta = 100;
                    break;
                case ColorType.CY:
                    Cyan = 100;
                    Yellow = 100;
                    break;
                case ColorType.MY:
                    Magenta = 100;
                    Yellow  = 100;
                    break;
                case ColorType.CMY:
                    Cyan = 100;
                    Magenta = 100;
                    Yellow = 100;
                    break;
                case ColorType.CMY25:
                    Cyan = 25;
                    Magenta = 25;
                    Yellow = 25;
                    break;
                case ColorType.CMY50:
                    Cyan = 50;
                    Magenta = 50;
                    Yellow = 50;
                    break;
                case ColorType.CMY75:
                    Cyan = 75;
                    Magenta = 75;
                    Yellow = 75;
                    break;
            }

        }

        /// <summary>
        /// The percent is used only by single-channel and spot labels. Overprint and grey labels
        /// ignore it, so (CM, 40) still gives cyan 100 and magenta 100.
        /// </summary>
        public ColorCMYKPlusN(ColorType ctype, double percent)
        {
            init();
            switch (ctype)
            {
                case ColorType.C:
                    Cyan = percent;
                    break;
                case ColorType.M:
                    Magenta = percent;
                    break;
                case ColorType.Y:
                    Yellow = percent;
                    break;
                case ColorType.K:
                    Black = percent;
                    break;
                case ColorType.S1:
                case ColorType.S2:
                case ColorType.S3:
                case ColorType.S4:
                case ColorType.S5:
                case ColorType.S6:
                case ColorType.S7:
                case ColorType.S8:
                case ColorType.S9:
                case ColorType.S10:
                case ColorType.S11:
                case ColorType.S12:
                case ColorType.P5:
                case ColorType.P6:
                case ColorType.P7:
                case ColorType.P8:
                    SpotColors = new ColorCMYKPlusNSpotColor[1];
                    SpotColors[0] = new ColorCMYKPlusNSpotColor(ctype.ToString(), percent);
                    break;
                case ColorType.CM:
                    Cyan = 100;
                    Magenta = 100;
                    break;
                case ColorType.CY:
                    Cyan = 100;
                    Yellow = 100;
                    break;
                case ColorType.MY:
                    Magenta = 100;
                    Yellow = 100;
                    break;
                case ColorType.CMY:
                    Cyan = 100;
                    Magenta = 100;
                    Yellow = 100;
                    break;
                case ColorType.CMY25:
                    Cyan = 25;
                    Magenta = 25;
                    Yellow = 25;
                    break;
                case ColorType.CMY50:
                    Cyan = 50;
                    Magenta = 50;
                    Yellow = 50;
                    break;
                case ColorType.CMY75:
                    Cyan = 75;
                    Magenta = 75;
                    Yellow = 75;
                    break;
            }

        }

        public ColorType GetColorType() {


            // All three of C, M and Y above zero always classify as a CMY type, whatever black is.
            // Only exact 25, 50 or 75 on all three give the graded labels, so C=25, M=25, Y=25,
            // K=100 is CMY25.
            if (Cyan > 0 && Magenta > 0 && Yellow > 0)
            {
                if (Cyan == 25 && Magenta == 25 && Yellow == 25)
                {
                    return ColorType.CMY25;
                }
                else if (Cyan == 50 && Magenta == 50 && Yellow == 50)
                {
                    return ColorType.CMY50;
                }
                else if (Cyan == 75 && Magenta == 75 && Yellow == 75)
                {
                    return ColorType.CMY75;
                }

                return ColorType.CMY;
            }
            else if (Cyan > 0 && Magenta > 0 )
            {
                return ColorType.CM;
            }
            else if (Cyan > 0 && Yellow > 0)
            {
                return ColorType.CY;
            }
            else if (Magenta > 0 && Yellow > 0)
            {
                return ColorType.MY;
            }
            else if (Cyan > 0)
            {
                return ColorType.C;
            }
            else if (Magenta > 0)
            {
                return ColorType.M;
            }
            else if (Yellow > 0)
            {
                return ColorType.Y;
            }
            else if (Black > 0)
            {
                return ColorType.K;
            }
            else { 
                int i;
            
                // The first spot whose name parses as a member wins, whatever its percentage.
                // Enum.TryParse is case-sensitive here and also accepts numeric names, so a spot
                // named "3" parses as K. Names like "Reflex Blue" give Undefined.
                for(i=0; i < SpotColors.Length;i++) {
                    ColorType ctype;
                    if (Enum.TryParse(SpotColors[i].Name, out ctype)) {
                        return ctype;
                    }
                }

                return ColorType.Undefined;
            }
        }

        public int GetNumColors() {
            // Counts channels above zero plus spots above zero. Zero-percent spots are not
            // counted.
            int num_colors = 0;

            if (Cyan > 0) num_colors++;
            if (Magenta > 0) num_colors++;
            if (Yellow > 0) num_colors++;
            if (Black > 0) num_colors++;

            for (int i = 0; i < SpotColors.Length; i++) {
                if (SpotColors[i].Percentage > 0) {
                    num_colors++;
                }
            }

            return num_colors;
        }


        public bool IsTint() {
            // Single-channel types are always above 0, so this means a value strictly between 0
            // and 100. Spot types check only the first spot's percentage, and every multi-channel
            // type gives false.
            switch (GetColorType()) {
                case ColorType.C:
                    return Cyan<100;
                case ColorType.M:
                    return Magenta <100;
                case ColorType.Y:
                    return Yellow <100;
                case ColorType.K:
                    return Black <100;
                case ColorType.S1:
                case ColorType.S2:
                case ColorType.S3:
                case ColorType.S4:
                case ColorType.S5:
                case ColorType.S6:
                case ColorType.S7:
                case ColorType.S8:
                case ColorType.S9:
                case ColorType.S10:
                case ColorType.S11:
                case ColorType.S12:
                case ColorType.P5:
                case ColorType.P6:
                case ColorType.P7:
                case ColorType.P8:
                    return SpotColors.Length>0?(SpotColors[0].Percentage < 100):false;
            }
            return false;
        }

        public bool IsSolid() {
            // Uses exact double equality with 100. Spot types check the first spot only.
            switch (GetColorType()) {
                case ColorType.C:
                    return Cyan == 100;
                case ColorType.M:
                    return Magenta ==100;
                case ColorType.Y:
                    return Yellow == 100;
                case ColorType.K:
                    return Black == 100;
                case ColorType.S1:
                case ColorType.S2:
                case ColorType.S3:
                case ColorType.S4:
                case ColorType.S5:
                case ColorType.S6:
                case ColorType.S7:
                case ColorType.S8:
                case ColorType.S9:
                case ColorType.S10:
                case ColorType.S11:
                case ColorType.S12:
                case ColorType.P5:
                case ColorType.P6:
                case ColorType.P7:
                case ColorType.P8:
                    return SpotColors.Length > 0 ? (SpotColors[0].Percentage == 100) : false;
            }
            return false;
        }

        public bool IsOverprint() {
            var ctype = GetColorType();
            // Only the two-colour pairs count; a three-colour CMY mix is not an overprint here.
            switch (ctype) {
                case ColorType.CM:
                case ColorType.CY:
                case ColorType.MY:
                    return true;
            }
            return false;
        }

        public bool IsGrayBalance() {
            var ctype = GetColorType();
            // Any mix with C, M and Y all above zero is classed CMY, so an uneven 10/80/30 mix
            // also counts as grey balance.
            switch (ctype)
            {
                case ColorType.CMY25:
                case ColorType.CMY50:
                case ColorType.CMY75:
                case ColorType.CMY:
                    return true;
            }
            return false;
        }

        public bool IsSpot() {
            return IsSpotColorType(GetColorType());
        }

        public static bool IsSpotColorType(ColorType ctype) {
            // Only S1 to S12 count as spots here. P5 to P8 do not, even though the constructors
            // store them as spot colours.
            switch (ctype) {
                case ColorType.S1:
                case ColorType.S2:
                case ColorType.S3:
                case ColorType.S4:
                case ColorType.S5:
                case ColorType.S6:
                case ColorType.S7:
                case ColorType.S8:
                case ColorType.S9:
                case ColorType.S10:
                case ColorType.S11:
                case ColorType.S12:
                    return true;
            }
            return false;
        }
    }
}
