// TEMPORARY (H8): placeholder of Zalterix.ColorLibrary until 030 is ready. Delete.
namespace Zalterix.ColorLibrary {
 public class Lab { public double L,a,b; }
 public class Lab99 { public double L99,a99,b99; }
 public class LChab { public double L,C,h; }
 public class LChuv { public double L,C,h; }
 public class Luv { public double L,u,v; }
 public class XYZ { public double X,Y,Z; }
 public class xyY { public double x,y,Y; }
 public class RGB { public double R,G,B; }
 public class CMYK { public double C,M,Y,K; public double MainDensity; }
 public class Remission { public double[] Values = new double[31]; }
 public class GraphD { public double[] Values = new double[31]; }
 public enum IlluminantType {A}
 public enum ObserverType {A}
 public enum FilterType {NotApplicable}
 public enum WhiteRefType {PAPER, DIN_UGRA}
 public enum DeltaEFormulaType {DELTA_E_2000_PRINT}
 public enum MeasurementConditionType {DINE}
 public class DensityFilter {}
 public class IlluminantObserver {}
 public static class ColorTransform {}
}
