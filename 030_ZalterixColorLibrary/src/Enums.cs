namespace Zalterix.ColorLibrary
{
    /// <summary>
    /// Light sources. Unknown is 0 and UniversalPlasma closes the range of illuminants that are
    /// parsed from text or numbers; Max follows as the end marker. Undefined (-1) is the "not set"
    /// value that callers give a sample's metamerism illuminant, so that it is written as a name.
    /// </summary>
    public enum IlluminantType
    {
        Undefined = -1,
        Unknown = 0,
        A,
        B,
        C,
        D50,
        D55,
        D65,
        D75,
        F2,
        F7,
        F11,
        F12,
        T8G,
        M1,
        D40,
        XePulse,
        LowPressureSodium,
        HighPressureSodium,
        UniversalPlasma,
        Max,
    }

    /// <summary>CIE standard observers: 1931 (2 degree) and 1964 (10 degree).</summary>
    public enum ObserverType
    {
        Unknown = 0,
        CIE_1931,
        CIE_1964,
        Max,
    }

    /// <summary>
    /// Density filters: spectral (no filter), the ISO 5-3 status responses, DIN 16536 wide and
    /// narrow band, the visual response, and single channels.
    /// </summary>
    public enum FilterType
    {
        Unknown = -1,
        NONE_FILTER = 0,
        STATUS_A_FILTER,
        STATUS_E_FILTER,
        STATUS_I_FILTER,
        STATUS_T_FILTER,
        STATUS_M_FILTER,
        DIN16536,
        DIN16536_NB,
        Visual,
        DoubleWideVisual_M,
        Auto,
        Cyan,
        Magenta,
        Yellow,
        Black,
        BlackSpectral,
    }

    /// <summary>Colour difference formulas, in the order the query lists show them.</summary>
    public enum DeltaEFormulaType
    {
        CIE1976 = 0,
        CMC,
        CIE1994,
        CIE2000,
        CIE_UV,
        CIE_99,
        NOT_VALID,
    }

    /// <summary>ISO 13655 measurement conditions M0 to M3 and the older density conditions.</summary>
    public enum MeasurementConditionType
    {
        Undefined = -1,
        M0 = 0,
        M1 = 1,
        M2 = 2,
        M3 = 3,
        ISOT,
        ISOT2,
        ISOE1,
        ISOE2,
        DINE,
        Spex,
        D50_2,
        Viewing,
    }

    public enum PolarizationFilterType
    {
        None = 0,
        M0,
        M1,
        AutoPol,
    }

    public enum WhiteRefType
    {
        NONE_WHITE = 0,
        Absolute,
        Paper,
        DIN_UGRA,
    }

    /// <summary>
    /// White reference in the instrument's numbering, which counts one above WhiteRefType (the
    /// device reader steps its value down by one).
    /// </summary>
    public enum WhiteReferenceType
    {
        NONE_WHITE = 1,
        Absolute,
        Paper,
        DIN_UGRA,
    }
}
