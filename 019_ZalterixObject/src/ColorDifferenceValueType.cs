namespace Zalterix.Object
{

    //The following are supported at this time
    //Delta E (DeltaE)
    //Delta L 
    //Delta Lab (Separate DeltaE)
    //Delta Density (DeltaD)
    //Delta TVI (DeltaTVI)
    //Delta TVI @ 50%
    //Mid-tone Spread (MTS)
    //Delta Trapping

    public enum ColorDifferenceValueType
    {
        /// <summary>
        /// Undefined is -1 so that the real types start at 0; new types should continue after 9
        /// instead of reusing numbers.
        /// </summary>
        Undefined = -1,
        DeltaE = 0,
        DeltaLab = 1,
        DeltaDensity = 2,
        DeltaTVI = 3,
        MidToneSpread = 4,
        DeltaTrap = 5,
        AvgDeltaL = 6,
        MaxDeltaL = 7,
        AvgDeltaCH = 8,
        MaxDeltaCH = 9
    };



}
