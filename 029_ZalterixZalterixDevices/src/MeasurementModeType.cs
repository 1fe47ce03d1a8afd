/*
 * Lists measurement modes as fixed integer values, grouped in ranges that start at 0, 40 and 50,
 * which leaves 29 to 39 and 42 to 49 unassigned.
 */
using System;

namespace Zalterix.ZalterixDevices
{
    [Serializable]
    public enum MeasurementModeType
    {
        Automatic_Density = 0,
        Densities_CMYK = 1,
        Dot_Area = 2,
        Dot_Gain_Contrast = 3,
        Trapping = 4,
        Printing_Curve = 5,
        Printing_Plate = 6,
        Slur_and_Doubling = 7,
        Density_Graph = 8,
        Free = 9,
        /// <summary>
        /// Shares value 9 with Free, so the two compare equal and converting 9 back to text gives
        /// only one of the two names.
        /// </summary>
        LCDSpot = 9,

        CIELab = 10,
        CIEGraph = 11,
        Remission_Curve = 12,
        CIELChab = 13,
        CIELuv = 14,
        CIELChuv = 15,
        CIEXYZ = 16,
        CIExyY = 17,
        DINLab99 = 18,
        Metamerie = 19,
        Whiteness_Yellowness = 20,
        PassFail = 21,
        MediaWedge = 22,
        ColorGuide = 23,
        ExPressoMini = 24,
        GrayGuide = 25,
        ISOCheck = 26,
        Scan = 27,
        Opacity = 28,

        SCTV = 40,
        Printing_Curve_SCTV = 41,

        SED = 50,
        LAB = 51,
        Ref31 = 52,
        Lab = 53
    }
}
