using System.Runtime.Serialization;
using Zalterix.ColorLibrary;

namespace Zalterix.Object.SmartInk
{
    /// <summary>
    /// An ink correction request: the standard to reach, the sample as printed, the colorant set
    /// to correct with and which of its colorants may be added.
    /// </summary>
    [DataContract]
    public class SmartInkRequest : Base
    {
        [DataMember] public Options Options { get; set; }
        [DataMember] public Standard Standard { get; set; }
        [DataMember] public Sample Sample { get; set; }
        [DataMember] public ColorantSet ColorantSet { get; set; }
        /// <summary>Indexes into ColorantSet.Colorants of the colorants the correction may add.</summary>
        [DataMember] public int[] SelectedColorantIndices { get; set; }
        /// <summary>The largest addition allowed, as a fraction of the starting amount.</summary>
        [DataMember] public double AdditionLimit { get; set; }
        [DataMember] public OptimizationMethod OptimizationMethod { get; set; }
    }

    [DataContract]
    public class Options
    {
        [DataMember] public double SurfaceReflectance { get; set; }
        [DataMember] public double InternalSurfaceReflectance { get; set; }
        [DataMember] public IlluminantType Illuminant { get; set; }
        [DataMember] public ObserverType Observer { get; set; }
    }

    [DataContract]
    public class Standard
    {
        [DataMember] public double[] Remission { get; set; }
        [DataMember] public double[] SubstrateRemission { get; set; }
        [DataMember] public double[] Xyz { get; set; }
    }

    [DataContract]
    public class Sample
    {
        [DataMember] public double[] Remission { get; set; }
        [DataMember] public double[] SubstrateRemission { get; set; }
        [DataMember] public decimal? AniloxVolume { get; set; }
    }

    [DataContract]
    public class ColorantSet
    {
        [DataMember] public Colorant[] Colorants { get; set; }
        [DataMember] public decimal? AniloxVolume { get; set; }
        [DataMember] public double[] SubstrateRemission { get; set; }
    }

    [DataContract]
    public class Colorant
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public double[] Remission { get; set; }
        [DataMember] public decimal PigmentLoad { get; set; }
    }
}
