namespace Dradevio
{
    /// <summary>Kind of a capability list read from the instrument.</summary>
    public enum CapType
    {
        CAPTYPE_LIST_SINGLE = 0,
    }

    /// <summary>White calibration data kind; MAV and SAV match the aperture numbers.</summary>
    public enum CalDataType
    {
        CALTYPE_MAV = 0,
        CALTYPE_SAV = 1,
    }

    /// <summary>Date kind of a zero calibration.</summary>
    public enum DateType
    {
        ZEROCALTYPE_M = 0,
        ZEROCALTYPE_A = 1,
    }

    /// <summary>Date format shown on the instrument.</summary>
    public enum DateFormat
    {
        YYMMDD = 0,
    }

    /// <summary>Calibration status read from the instrument.</summary>
    public enum CalStatus
    {
        StatusZero = 0,
    }

    /// <summary>Tolerance item id; the numbers are the SDK's tolerance ids.</summary>
    public enum ToleranceId
    {
    }

    /// <summary>
    /// Colour space of colour values. Lab to Yxy are the SDK's colour space numbers 0 to 4
    /// (ReadAllLatestData accepts only those); Munsell is given as text; DEFAULT asks for no
    /// colour values.
    /// </summary>
    public enum ColorSpace
    {
        COLOR_DEFAULT = -1,
        COLOR_LAB = 0,
        COLOR_LCH = 1,
        COLOR_HLAB = 2,
        COLOR_XYZ = 3,
        COLOR_YXY = 4,
        COLOR_MUNSELL_C = 5,
    }

    /// <summary>
    /// Data selector of a DataForm. SC_SCI and SC_SCE are 0 and 1 (they index the white
    /// calibration types directly); the angle members run 3 to 8 (value minus 3 is the CM-M6
    /// angle index); SPEC_DATA to VALUE_PARAM run in the order of the tolerance types that follow
    /// each base type.
    /// </summary>
    public enum DataType
    {
        NO_PARAM = -1,
        SC_SCI = 0,
        SC_SCE = 1,
        SC_SCI_UVFULL = 2,
        ANGLE_M15 = 3,
        ANGLE_15 = 4,
        ANGLE_25 = 5,
        ANGLE_45 = 6,
        ANGLE_75 = 7,
        ANGLE_110 = 8,
        DATATYPE_BACKWHITE = 9,
        DATATYPE_BACKBLACK = 10,
        DATATYPE_UVFULL = 11,
        DATATYPE_UVCUT = 12,
        SPEC_DATA = 20,
        LAB = 21,
        CMYK = 22,
        VALUE_PARAM = 23,
    }

    /// <summary>
    /// Stored data id; the number is the SDK data type passed to the target and sample calls
    /// (gloss 0, SCI 1, SCE 2; on the CM-M6, 0-5 left, 6-11 right, 12-17 both directions).
    /// </summary>
    public enum DataId
    {
        DATAID_GLOSS = 0,
        DATAID_SPEC = 1,
        DATAID_SCE = 2,
        DATAID_BACKWHITE = 3,
        DATAID_BACKBLACK = 4,
        DATAID_UVFULL = 5,
        DATAID_UVCUT = 6,
        DATAID_SPEC_0DI_TOP = 20,
        DATAID_SCE_0DI_TOP = 21,
        DATAID_SPEC_0DI_REAR = 22,
        DATAID_SCE_0DI_REAR = 23,
        DATAID_SPEC_0DI_BOTH = 24,
        DATAID_SCE_0DI_BOTH = 25,
        DATAID_SPEC_45G_TOP = 26,
        DATAID_SCE_45G_TOP = 27,
        DATAID_SPEC_45G_REAR = 28,
        DATAID_SCE_45G_REAR = 29,
        DATAID_SPEC_45G_BOTH = 30,
        DATAID_SCE_45G_BOTH = 31,
        ID_SC_ABS = 40,
    }

    /// <summary>
    /// Attribute of stored target data: a spectrum or colour values in one colour space.
    /// </summary>
    public enum DataAttr
    {
        DATAATTR_SPECTRUM = 0,
        DATAATTR_LAB = 1,
        DATAATTR_HLAB = 2,
        DATAATTR_XYZ = 3,
    }

    /// <summary>Warning state stored with a measurement.</summary>
    public enum DataWarning
    {
        NORMAL_DATA = 0,
    }

    /// <summary>Result of one self-diagnosis item.</summary>
    public enum DiagnosisResult
    {
    }

    /// <summary>Item shown in the custom display; the number is the SDK's index.</summary>
    public enum CustomItem
    {
        NONE = -1,
    }

    /// <summary>Which direction's data the instrument displays.</summary>
    public enum DisplayData
    {
        AVERAGE = 2,
    }

    /// <summary>UV adjustment condition; the number is passed to the SDK.</summary>
    public enum CondUvAdjust
    {
        UVADJ_NONE = -1,
    }

    /// <summary>Rule deciding when a data id of a model can be output (see ToDataIds).</summary>
    public enum CanOutType
    {
        CanOutAlways,
        CanOutColorData,
        CanOutGloss,
        CanOutDirection,
        CanOutDirectionReverse,
        CanOutAngle,
        CanOutUvNM400,
        CanOutUvBrightness,
        CanOutUvBrightness100,
        CanOutUvBrightness50,
        CanOutUvBrightness0,
    }
}
