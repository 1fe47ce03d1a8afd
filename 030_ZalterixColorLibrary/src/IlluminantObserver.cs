namespace Zalterix.ColorLibrary
{
    /// <summary>
    /// The viewing conditions a colour value was taken under: illuminant, observer, white
    /// reference and polarization filter. Lab and XYZ values carry them.
    /// </summary>
    public class IlluminantObserver
    {
        public IlluminantType Illuminant { get; set; }
        public ObserverType Observer { get; set; }
        public WhiteRefType Reference { get; set; }
        public PolarizationFilterType Polfilter { get; set; }

        public IlluminantObserver()
        {
        }

        public IlluminantObserver(IlluminantType illuminant, ObserverType observer)
        {
            Illuminant = illuminant;
            Observer = observer;
        }

        /// <summary>The white reference object stands for an absolute (instrument) white.</summary>
        public IlluminantObserver(IlluminantType illuminant, ObserverType observer, WhiteReference whiteReference)
            : this(illuminant, observer)
        {
            Reference = WhiteRefType.Absolute;
        }

        /// <summary>A polarized measurement uses the automatic polarization filter.</summary>
        public IlluminantObserver(IlluminantType illuminant, ObserverType observer, WhiteRefType reference, bool polarized)
            : this(illuminant, observer)
        {
            Reference = reference;
            Polfilter = polarized ? PolarizationFilterType.AutoPol : PolarizationFilterType.None;
        }

        internal void CopyConditions(IlluminantObserver other)
        {
            if (other == null)
            {
                return;
            }

            Illuminant = other.Illuminant;
            Observer = other.Observer;
            Reference = other.Reference;
            Polfilter = other.Polfilter;
        }
    }

    /// <summary>A white reference taken from the instrument's own (absolute) white.</summary>
    public class WhiteReference
    {
    }

    /// <summary>The density filter and the white that densities are measured against.</summary>
    public class DensityFilter
    {
        public FilterType Filter { get; set; }
        public WhiteRefType Reference { get; set; }
    }
}
