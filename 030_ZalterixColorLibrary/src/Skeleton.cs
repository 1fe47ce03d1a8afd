namespace Zalterix.ColorLibrary
{
    public enum IlluminantType { Unknown, A, C, D50, D55, D65, D75, F2, F7, F11, UniversalPlasma }
    public enum ObserverType { Unknown, CIE_1931, CIE_1964 }
    public enum FilterType { Unknown, NONE_FILTER, STATUS_A_FILTER, STATUS_E_FILTER, STATUS_T_FILTER, STATUS_M_FILTER }
    public enum DeltaEFormulaType { CIE1976, CIE1994, CMC, CIE2000 }
    public enum MeasurementConditionType { M0, M1, M2, M3 }
    public enum PolarizationFilterType { Off }
    public enum WhiteRefType { NONE_WHITE, Absolute, Paper }
    public enum WhiteReferenceType { }
    public class Lab { }
    public class XYZ { }
    public class RGB { }
    public class CMYK { }
    public class LChab { }
    public class Luv { }
    public class Lab99 { }
    public class Remission { }
    public class GraphD { }
    public class DensityFilter { }
    public class WhiteReference { }
    public class IlluminantObserver { }
    public static class ColorTransform { }
}
namespace Zalterix.ColorLibrary.Spectral { internal class _P {} }
namespace Zalterix.ColorLibrary.Extended { internal class _P {} }
