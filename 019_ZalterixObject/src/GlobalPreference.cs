using System.Runtime.Serialization;
using Zalterix.ColorLibrary;

namespace Zalterix.Object
{
    /// <summary>
    /// Account-wide preferences: which metrics the reports allow and the Delta E formula settings
    /// for process, spot and G7 colours, each with its lock.
    /// </summary>
    [DataContract]
    public class GlobalPreference : Base
    {
        [DataMember] public bool AllowSubstrateDE { get; set; }
        [DataMember] public bool AllowProcessSolidsDE { get; set; }
        [DataMember] public bool AllowProcessSolidsDD { get; set; }
        [DataMember] public bool AllowSpotSolidsDE { get; set; }
        [DataMember] public bool AllowSpotSolidsDD { get; set; }
        [DataMember] public bool AllowTintsTVI { get; set; }
        [DataMember] public bool AllowTintsMTS { get; set; }
        [DataMember] public bool AllowOverprintsDE { get; set; }
        [DataMember] public bool AllowOverprintsTrap { get; set; }
        [DataMember] public bool AllowGrayBalanceDE { get; set; }
        [DataMember] public bool AllowG7DLCh { get; set; }
        [DataMember] public bool AllowG7DD { get; set; }

        [DataMember] public DeltaEFormulaType ProcessDeltaEFormulaType { get; set; }
        [DataMember] public double[] ProcessCMCRatio { get; set; }
        [DataMember] public double[] ProcessDE2000KFactors { get; set; }
        [DataMember] public bool ProcessDeltaEFormulaLocked { get; set; }
        [DataMember] public bool ProcessCMCRatioLocked { get; set; }
        [DataMember] public bool ProcessDE2000KFactorsLocked { get; set; }

        [DataMember] public DeltaEFormulaType SpotDeltaEFormulaType { get; set; }
        [DataMember] public double[] SpotCMCRatio { get; set; }
        [DataMember] public double[] SpotDE2000KFactors { get; set; }
        [DataMember] public bool SpotDeltaEFormulaLocked { get; set; }
        [DataMember] public bool SpotCMCRatioLocked { get; set; }
        [DataMember] public bool SpotDE2000KFactorsLocked { get; set; }

        [DataMember] public DeltaEFormulaType G7DeltaEFormulaType { get; set; }
        [DataMember] public double[] G7CMCRatio { get; set; }
        [DataMember] public double[] G7DE2000KFactors { get; set; }
        [DataMember] public bool G7DeltaEFormulaLocked { get; set; }
        [DataMember] public bool G7CMCRatioLocked { get; set; }
        [DataMember] public bool G7DE2000KFactorsLocked { get; set; }
    }
}
