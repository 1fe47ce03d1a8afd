/*
 * Converts ink weights between grams and lbs, oz or kg, and volumes between millilitres and fluid
 * ounces. It also describes one ink cup size as a Volume plus a Units string. VolumeMilliliters
 * runs the stored pair through ConvertVolumeToML, so Units must hold one of the two volume
 * constants. The nested converter limits property-grid editing of Units to those same two strings.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalterix.Object
{
    /// <summary>
    /// Represents a size of an ink cup, including conversion factors between different units of measurement.
    /// </summary>
    [DataContract]
    public class InkCupSize : Base
    {
        public const string WeightUnits_Lbs = "lbs";
        public const string WeightUnits_Oz = "oz";
        public const string WeightUnits_Kg = "kg";
        public const string WeightUnits_g = "g";

        public const string VolumeUnits_FlOz = "fl oz";
        public const string VolumeUnits_mL = "mL";

        /// <summary>
        /// Convenience method to convert the passed in weight from grams to the given units.
        /// </summary>
        /// <param name="weight_grams"></param>
        public static double ConvertWeightFromGrams(double weight_grams, string toUnits)
        {
            // Unit strings are matched exactly and case-sensitively, so "Lbs" or "KG" fall to
            // default and throw, and so does null.
            switch (toUnits)
            {
                case WeightUnits_Lbs:
                    // Example: 1000 g to "lbs" gives 0.00220462 * 1000 = 2.20462.
                    return (0.00220462 * weight_grams);
                case WeightUnits_Oz:
                    return (0.03527396 * weight_grams);
                case WeightUnits_Kg:
                    return ((1 / 1000d) * weight_grams);
                case WeightUnits_g:
                    return (weight_grams);
                default:
                    throw new ArgumentException("Invalid value for toUnits: " + toUnits, "toUnits");
            }
        }

        /// <summary>
        /// Convenience method to convert the passed in weight to grams from the given units.
        /// </summary>
        /// <param name="weight"></param>
        public static double ConvertWeightToGrams(double weight, string fromUnits)
        {
            switch (fromUnits)
            {
                case WeightUnits_Lbs:
                    // Example: 2 lbs gives 453.59237 * 2 = 907.18474 g, which
                    // ConvertWeightFromGrams turns back into about 2 lbs.
                    return (453.59237 * weight);
                case WeightUnits_Oz:
                    return (28.3495231 * weight);
                case WeightUnits_Kg:
                    return (1000d * weight);
                case WeightUnits_g:
                    return (weight);
                default:
                    throw new ArgumentException("Invalid value for fromUnits: " + fromUnits, "fromUnits");
            }
        }

        /// <summary>
        /// Convenience method to convert the passed in volume from mililiters to the given units.
        /// </summary>
        /// <param name="volume_ml"></param>
        public static double ConvertVolumeFromML(double volume_ml, string toUnits)
        {
            switch (toUnits)
            {
                case VolumeUnits_FlOz:
                    return (0.03381402 * volume_ml);
                case VolumeUnits_mL:
                    return (volume_ml);
                default:
                    throw new ArgumentException("Invalid value for toUnits: " + toUnits, "toUnits");
            }
        }
        /// <summary>
        /// Inverse of ConvertVolumeFromML; 2 "fl oz" gives 59.147059 mL, and any weight unit string
        /// throws ArgumentException here.
        /// </summary>
        public static double ConvertVolumeToML(double volume, string fromUnits)
        {
            switch (fromUnits)
            {
                case VolumeUnits_FlOz:
                    return (29.5735295 * volume);
                case VolumeUnits_mL:
                    return (volume);
                default:
                    throw new ArgumentException("Invalid value for fromUnits: " + fromUnits, "fromUnits");
            }
        }

        [DataMember]
        public double Volume { get; set; }

        /// <summary>
        /// One of the volume units above; the property grid offers only those.
        /// </summary>
        [DataMember]
        [TypeConverter(typeof(VolumeUnitsConverter))]
        public string Units { get; set; }

        /// <summary>
        /// Lets a property grid show a drop-down for Units instead of free text; plain code can
        /// still assign any string.
        /// </summary>
        private class VolumeUnitsConverter : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
            /// <summary>
            /// Returning true makes the drop-down list the only values the grid accepts, so weight
            /// units cannot be picked there.
            /// </summary>
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new StandardValuesCollection(new[] { VolumeUnits_FlOz, VolumeUnits_mL });
            }
        }

        /// <summary>
        /// Computed on each read and never stored; it throws ArgumentException whenever Units is
        /// not "fl oz" or "mL".
        /// </summary>
        [XmlIgnore]
        public double VolumeMilliliters { get { return ConvertVolumeToML(this.Volume, this.Units); } }

        public override string ToString()
        {
            // Example: Volume 12 with Units "fl oz" prints "12 fl oz".
            return String.Format("{0} {1}", this.Volume, this.Units);
        }

        public InkCupSize()
        {
            this.CreateDate = DateTime.Now;
            this.ModifiedDate = DateTime.Now;

            this.Volume = 0;
            // A new cup defaults to 0 fl oz, so VolumeMilliliters is 0 rather than throwing.
            this.Units = VolumeUnits_FlOz;
        }

        public InkCupSize(InkCupSize inCopy)
        {
            // Copies Id and both dates directly, so the copy keeps the source's identity and
            // timestamps rather than taking new ones.
            this.Id = inCopy.Id;
            this.CreateDate = inCopy.CreateDate;
            this.ModifiedDate = inCopy.ModifiedDate;

            this.Volume = inCopy.Volume;
            this.Units = inCopy.Units;
        }
    }
}
