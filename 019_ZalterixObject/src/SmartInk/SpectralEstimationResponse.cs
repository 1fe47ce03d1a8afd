using System.Runtime.Serialization;

namespace Zalterix.Object.SmartInk
{
    /// <summary>
    /// The estimated spectrum and the hashes of the colorants it was built from.
    /// </summary>
    [DataContract]
    public class SpectralEstimationResponse : Base
    {
        [DataMember] public double[] Remission { get; set; }
        [DataMember] public int[] ColorantHashes { get; set; }
    }
}
