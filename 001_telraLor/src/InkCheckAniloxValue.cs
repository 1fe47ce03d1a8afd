/*
 * Carries one density value with its volume label and best and current flags.
 */
namespace telraLor
{
    public struct InkCheckAniloxValue
    {
        public double Density;
        public string VolumeLabel;
        public bool IsBest;
        public bool IsCurrent;
    }
}
