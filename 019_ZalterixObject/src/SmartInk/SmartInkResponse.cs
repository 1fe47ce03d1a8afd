using System.Runtime.Serialization;

namespace Zalterix.Object.SmartInk
{
    /// <summary>
    /// The correction found: the addition for each colorant named in ColorantIndices (the binder
    /// addition last) and the spectrum the corrected ink is predicted to print.
    /// </summary>
    [DataContract]
    public class SmartInkResponse : Base
    {
        [DataMember] public string CorrectionId { get; set; }
        [DataMember] public int[] ColorantIndices { get; set; }
        [DataMember] public double[] Additions { get; set; }
        [DataMember] public double[] PredictedRemission { get; set; }
    }
}
