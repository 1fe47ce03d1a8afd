namespace Dradevio.Util { class _x{} }
namespace Dradevio.CMMISDK.Util { class _x{} }
namespace Dradevio {
public class ReturnMessage { public int errorCode; public System.Collections.Generic.List<string> errorMessage; }
public static class ErrorDefine { public const int CMMISDK_NORMAL=0, CMMISDK_PARAM=25, CMMISDK_NONSUPPORT_COMMAND=30; public static bool IsNormalCode(int c)=>true; public static bool IsNormalOrNoDataCode(int c)=>true;}
public class CMMISDKException : System.Exception { public CMMISDKException(ExceptionCode c){} }
public enum CapType { CAPTYPE_LIST_SINGLE }
public enum CalDataType { CALTYPE_15, CALTYPE_MAV, CALTYPE_SAV, UCALTYPE_15 }
public enum ToleranceId {}
public enum ColorSpace { COLOR_DEFAULT, COLOR_HLAB, COLOR_LAB, COLOR_LCH, COLOR_MUNSELL_C, COLOR_XYZ, COLOR_YXY }
public enum DataType { ANGLE_110, ANGLE_15, ANGLE_25, ANGLE_45, ANGLE_75, ANGLE_M15, CMYK, DATATYPE_BACKBLACK, DATATYPE_BACKWHITE, DATATYPE_UVCUT, DATATYPE_UVFULL, LAB, NO_PARAM, SC_SCE, SC_SCI, SC_SCI_UVFULL, SPEC_DATA, VALUE_PARAM }
public enum DataId { DATAID_BACKBLACK, DATAID_BACKWHITE, DATAID_GLOSS, DATAID_SCE, DATAID_SCE_0DI_BOTH, DATAID_SCE_0DI_REAR, DATAID_SCE_0DI_TOP, DATAID_SCE_45G_BOTH, DATAID_SCE_45G_REAR, DATAID_SCE_45G_TOP, DATAID_SPEC, DATAID_SPEC_0DI_BOTH, DATAID_SPEC_0DI_REAR, DATAID_SPEC_0DI_TOP, DATAID_SPEC_45G_BOTH, DATAID_SPEC_45G_REAR, DATAID_SPEC_45G_TOP, DATAID_UVCUT, DATAID_UVFULL, ID_SC_ABS }
public enum DateType { ZEROCALTYPE_A, ZEROCALTYPE_M }
public enum DateFormat { YYMMDD }
public enum DataAttr { DATAATTR_HLAB, DATAATTR_LAB, DATAATTR_SPECTRUM, DATAATTR_XYZ, DATA_ATTR_SPEC }
public enum CalStatus { StatusZero }
public enum CustomItem { NONE }
public enum DisplayData { AVERAGE }
public enum CondUvAdjust { UVADJ_NONE }
public enum CanOutType { CanOutAlways, CanOutAngle, CanOutColorData, CanOutDirection, CanOutDirectionReverse, CanOutGloss, CanOutUvBrightness, CanOutUvBrightness0, CanOutUvBrightness100, CanOutUvBrightness50, CanOutUvNM400 }
public class DataForm {}
public class UvAdjustIndex {}
public class UvAdjustGG {}
public class UvAdjustCoef {}
public class MeasCondSMC {}
public class ToleranceData {}
public class ParametricCoef {}
public class ColorCalData {}
public class GlossCalData {}
public class UserCalData {}
public class UserCalData2 {}
public class TargetData {}
public class TargetDataPack {}
public class InstrumentInfo {}
public class InstrumentInfoEx {}
public class InstInfoEx {}
public class ImageInfo {}
public class SampleData {}
public class SampleDataPack {}
public class JobInfo {}
public class JobStepOperation {}
public class JobStepResult {}
public class JobImage {}
public class SupportMemo {}
public class DiagnosisInfo {}
public class SpecData {}
public class MeasDataColor {}
public class ColorValue {}
}
