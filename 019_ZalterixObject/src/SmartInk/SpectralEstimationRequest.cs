using System.Runtime.Serialization;
using Zalterix.ColorLibrary;

namespace Zalterix.Object.SmartInk
{
    /// <summary>
    /// Asks for a spectrum that a colorant set can print and that matches the target XYZ under the
    /// target illuminant and observer within the Delta E 2000 tolerance.
    /// </summary>
    [DataContract]
    public class SpectralEstimationRequest : Base
    {
        [DataMember] public ColorBook ColorantSet { get; set; }
        [DataMember] public IlluminantType TargetIlluminant { get; set; }
        [DataMember] public ObserverType TargetObserver { get; set; }
        [DataMember] public double[] TargetXyz { get; set; }
        [DataMember] public double? DeltaE2000Tolerance { get; set; }
        [DataMember] public int[] SelectedColorantHashes { get; set; }
    }
}
