/*
 * Describes one anilox volume with its measured densities and RGB bytes, and derives an average
 * density and a display string from them. The default constructor sets empty arrays, BCM units and
 * an Unknown density filter. The copy constructor duplicates both arrays, so a copy can be changed
 * without affecting its source.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class AniloxLookupTableEntry
    {
        [DataMember]
        public int AniloxLookupTableId { get; set; }

        [DataMember]
        public string Notes { get; set; }

        /// <summary>
        /// Volume in units as defined by the Units property.
        /// </summary>
        [DataMember]
        public double Volume { get; set; }

        [DataMember]
        public AniloxVolumeUnits Units { get; set; }

        [DataMember]
        public double[] Densities { get; set; }

        [DataMember]
        public byte[] RGBs { get; set; }

        /// <summary>
        /// Stores which density filter was used to store the info in the `Densities` property.
        /// </summary>
        [DataMember]
        public Zalterix.ColorLibrary.FilterType DensityFilter { get; set; }

        public AniloxLookupTableEntry()
        {
            //std defaults
            this.Notes = string.Empty;
            this.Densities = Array.Empty<double>();
            this.RGBs = Array.Empty<byte>();
            this.Units = AniloxVolumeUnits.Bcm;

            //sentinal value (not set yet)
            this.DensityFilter = Zalterix.ColorLibrary.FilterType.Unknown;
        }

        public AniloxLookupTableEntry(AniloxLookupTableEntry inCopy)
        {
            this.AniloxLookupTableId = inCopy.AniloxLookupTableId;
            this.Notes = inCopy.Notes;
            this.Volume = inCopy.Volume;
            this.Units = inCopy.Units;
            this.Densities = inCopy.Densities?.ToArray();
            this.RGBs = inCopy.RGBs?.ToArray();
            this.DensityFilter = inCopy.DensityFilter;
        }

        /// <summary>
        /// Returns the mean of Densities, or 0 for an empty array because Average would throw
        /// there; {1.2, 1.4} gives 1.3.
        /// </summary>
        [XmlIgnore]
        public double AverageDensity {
            get
            {
                if (!this.Densities.Any())
                {
                    return 0;
                }

                return this.Densities.Average();
            }
        }

        [XmlIgnore]
        public string VolumeUnitString
        {
            get
            {
                // Rounds to two places and formats with two decimals in the current culture. Any
                // unit other than Bcm is shown as cm3/m2, so a Volume of 3.456 in Bcm reads "3.46
                // BCM".
                var volumeVal = Math.Round(this.Volume, 2);
                var volumeUnits = this.Units == AniloxVolumeUnits.Bcm ? "BCM" : "cm3/m2";

                return $"{volumeVal:F2} {volumeUnits}";
            }
        }
    }
}
