namespace GarsaLor
{
    /// <summary>
    /// One point of a density / delta E curve: the ink's density and its colour difference to the
    /// reference at that density.
    /// </summary>
    public class DDEPoint
    {
        public double D;
        public double DE;

        public DDEPoint(double d, double de)
        {
            D = d;
            DE = de;
        }
    }
}
