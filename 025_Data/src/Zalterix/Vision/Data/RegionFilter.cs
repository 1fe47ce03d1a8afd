/*
 * Selects which region kinds to include, colors and barcodes; All is true only when both are set.
 * The parameterless constructor leaves both false.
 */
namespace Zalterix.Vision.Data
{
    public class RegionFilter
    {
        public bool Colors;
        public bool BarCodes;
        public bool All
        {
            get { return this.Colors && this.BarCodes; }
        }

        public RegionFilter()
        {

        }
        public RegionFilter(bool colors, bool barcodes)
        {
            this.Colors = colors;
            this.BarCodes = barcodes;
        }
    }
}
