namespace GarsaLor
{
    /// <summary>
    /// The outcome of an ink check: the measured density and delta E, the density at which the
    /// ink comes closest to the reference (with that colour, its delta E and the density's
    /// wavelength), the change from the measured to the best density, and the curve between.
    /// Error is empty when a curve could be found, else it says why not.
    /// </summary>
    public class DDEResult
    {
        public double MeasD;
        public double MeasDE;
        public double BestD;
        public double BestDE;
        public double AdjD;
        public double[] BestLab;
        public int BestWL;
        public DDEPoint[] Curve = new DDEPoint[0];
        public string Error = string.Empty;
    }
}
