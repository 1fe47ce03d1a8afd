/*
 * Holds one row of a color-measurement query as a serializable data object. It has a block of
 * reference values ending in Ref, a block of measured values ending in Mea, and a bool Has flag
 * for each value. It has no methods: callers fill the auto-properties, and DataContractSerializer
 * reads or writes only the members marked DataMember. Value members are nullable, so an absent
 * value stays null rather than becoming a default. The Has flags are separate booleans that are
 * not computed from those values, so a flag and its value can disagree unless the caller sets
 * both.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;





using Zalterix.ColorLibrary;
using DaldaVex.Extensions;
using PelvaNix;

using Zalterix.Object;

using Zalterix.Utility;
using DaldaVex.Serialization;

using System.Runtime.Serialization;


using DaldaVex.QueryTools;

namespace Zalterix.Object
{
    #region QueryResult
    [DataContract]
    public partial class QueryResult
    {
        /// <summary>
        /// No DataMember here sets Order, so DataContractSerializer writes members alphabetically
        /// by name rather than in declaration order. Renaming a property changes both its element
        /// name and its position in the XML.
        /// </summary>
        [DataMember]
        public string JobNameRef { get; set; }

        /// <summary>
        /// Nullable int: null means no patch index was supplied, and it cannot be confused with
        /// index 0.
        /// </summary>
        [DataMember]
        public System.Nullable<int> PatchIndexRef { get; set; }


        /// <summary>
        /// Two patch-type members exist, and they have different types. PatchTypeDetailRef uses the
        /// PatchType visible through the imported namespaces, while PatchTypeRef names
        /// PelvaNix.PatchType explicitly. Keep the qualification on the second one, because
        /// removing it could change which type it binds to.
        /// </summary>
        [DataMember]
        public System.Nullable<PatchType> PatchTypeDetailRef { get; set; }

        /// <summary>
        /// PelvaNix is also imported with a using directive, so the explicit qualification
        /// here is what fixes which PatchType this member uses.
        /// </summary>
        [DataMember]
        public System.Nullable<PelvaNix.PatchType> PatchTypeRef { get; set; }

        /// <summary>
        /// DataContractSerializer writes a DateTime together with its Kind. A value meant as UTC
        /// must carry DateTimeKind.Utc to round-trip as UTC.
        /// </summary>
        [DataMember]
        public System.Nullable<System.DateTime> JobUtcClientLastModifiedRef { get; set; }

        /// <summary>
        /// ColorType is qualified through ColorCMYKPlusN, so it binds to the ColorType under that
        /// name rather than to one brought in by a using directive.
        /// </summary>
        [DataMember]
        public System.Nullable<ColorCMYKPlusN.ColorType> ColorTypeRef { get; set; }

        /// <summary>
        /// Held as a single string; any list structure inside it is neither parsed nor validated by
        /// this class.
        /// </summary>
        [DataMember]
        public string GroupListRef { get; set; }

        [DataMember]
        public string ColorBarNameRef { get; set; }

        [DataMember]
        public System.Nullable<IlluminantType> IlluminantRef { get; set; }

        [DataMember]
        public System.Nullable<ObserverType> ObserverRef { get; set; }

        /// <summary>
        /// Process and spot density filters are separate members of the same FilterType, so each
        /// can be null independently of the other.
        /// </summary>
        [DataMember]
        public System.Nullable<FilterType> DensityFilterProcessRef { get; set; }

        [DataMember]
        public System.Nullable<FilterType> DensityFilterSpotRef { get; set; }

        /// <summary>
        /// The formula choice travels with the row as an enum value; no Delta E is computed in this
        /// class.
        /// </summary>
        [DataMember]
        public System.Nullable<DeltaEFormulaType> DeltaEFormulaRef { get; set; }

        [DataMember]
        public System.Nullable<ToleranceType> ToleranceTypeRef { get; set; }

        [DataMember]
        public string ColorNameRef { get; set; }

        [DataMember]
        public string DisplayColorNameRef { get; set; }
         
        /// <summary>
        /// Reference color coordinates are each nullable on their own, so a row may carry some
        /// components and not others. Nothing checks that the components agree with each other.
        /// </summary>
        [DataMember]
        public System.Nullable<double> LRef { get; set; }

        [DataMember]
        public System.Nullable<double> aRef { get; set; }
        
        [DataMember]
        public System.Nullable<double> bRef { get; set; }
        
        [DataMember]
        public System.Nullable<double> CRef { get; set; }

        [DataMember]
        public System.Nullable<double> HRef { get; set; }

        /// <summary>
        /// RGB components are plain nullable ints with no range enforced, so a value outside 0 to
        /// 255 is stored and serialized as given.
        /// </summary>
        [DataMember]
        public System.Nullable<int> RGB_RRef { get; set; }

        [DataMember]
        public System.Nullable<int> RGB_GRef { get; set; }

        [DataMember]
        public System.Nullable<int> RGB_BRef { get; set; }

        [DataMember]
        public System.Nullable<double> DensityRef { get; set; }

        /// <summary>
        /// MaxDeltaERef sits beside the measured DeltaEMea, but no comparison between them happens
        /// in this class.
        /// </summary>
        [DataMember]
        public System.Nullable<double> MaxDeltaERef { get; set; }

        [DataMember]
        public System.Nullable<double> MaxDeltaDRef { get; set; }

        [DataMember]
        public System.Nullable<double> TVIRef { get; set; }

        [DataMember]
        public System.Nullable<double> MidToneSpreadRef { get; set; }

        /// <summary>
        /// Weighted members come as Avg and Max pairs in three groups, Ch, CMY L and K L. Each is
        /// an independent nullable value with nothing derived here.
        /// </summary>
        [DataMember]
        public System.Nullable<double> AvgWeightedDeltaChRef { get; set; }

        [DataMember]
        public System.Nullable<double> MaxWeightedDeltaChRef { get; set; }

        [DataMember]
        public System.Nullable<double> CMYAvgWeightedDeltaLRef { get; set; }

        [DataMember]
        public System.Nullable<double> CMYMaxWeightedDeltaLRef { get; set; }

        [DataMember]
        public System.Nullable<double> KAvgWeightedDeltaLRef { get; set; }

        [DataMember]
        public System.Nullable<double> KMaxWeightedDeltaLRef { get; set; }

        /// <summary>
        /// The reference side carries both MaxTrapRef and MinTrapRef, while the measured side has a
        /// single TrapMea.
        /// </summary>
        [DataMember]
        public System.Nullable<double> MaxTrapRef { get; set; }

        [DataMember]
        public System.Nullable<double> MinTrapRef { get; set; }



        /// <summary>
        /// The measured block starts here. It mirrors many Ref members and adds scan metadata and
        /// Delta values that exist only on this side.
        /// </summary>
        [DataMember]
        public System.Nullable<System.DateTime> ScanUtcClientLastModifiedMea { get; set; }

        [DataMember]
        public System.Nullable<int> ScanIndexMea { get; set; }

        [DataMember]
        public System.Nullable<int> PatchIndexMea { get; set; }

        /// <summary>
        /// SubmitDateMea is a string, unlike the DateTime timestamps. Its format is whatever the
        /// caller supplies, and it is serialized as text without any date parsing.
        /// </summary>
        [DataMember]
        public string SubmitDateMea { get; set; }

        /// <summary>
        /// Nullable bool has three states: true, false and null for unknown. A test such as
        /// IsOkSheetMea == true treats null as not true.
        /// </summary>
        [DataMember]
        public System.Nullable<bool> IsOkSheetMea { get; set; }

        [DataMember]
        public System.Nullable<bool> IsMakeReadyMea { get; set; }

        [DataMember]
        public System.Nullable<double> LMea { get; set; }

        [DataMember]
        public System.Nullable<double> aMea { get; set; }

        [DataMember]
        public System.Nullable<double> bMea { get; set; }

        [DataMember]
        public System.Nullable<double> CMea { get; set; }

        [DataMember]
        public System.Nullable<double> HMea { get; set; }

        /// <summary>
        /// Delta values are stored as given, not computed from the Ref and Mea coordinates. For
        /// example, DeltaLMea is not required to equal LMea minus LRef.
        /// </summary>
        [DataMember]
        public System.Nullable<double> DeltaLMea { get; set; }

        [DataMember]
        public System.Nullable<double> DeltaaMea { get; set; }

        [DataMember]
        public System.Nullable<double> DeltabMea { get; set; }

        [DataMember]
        public System.Nullable<double> DeltaCMea { get; set; }

        [DataMember]
        public System.Nullable<double> DeltaHMea { get; set; }

        [DataMember]
        public System.Nullable<int> RGB_RMea { get; set; }

        [DataMember]
        public System.Nullable<int> RGB_GMea { get; set; }

        [DataMember]
        public System.Nullable<int> RGB_BMea { get; set; }

        [DataMember]
        public System.Nullable<double> DensityMea { get; set; }

        [DataMember]
        public System.Nullable<double> DeltaEMea { get; set; }

        [DataMember]
        public System.Nullable<double> DeltaDMea { get; set; }

        [DataMember]
        public System.Nullable<double> DeltaChMea { get; set; }

        [DataMember]
        public System.Nullable<double> TVIMea { get; set; }

        [DataMember]
        public System.Nullable<double> DeltaTVIMea { get; set; }

        [DataMember]
        public System.Nullable<double> MidToneSpreadMea { get; set; }

        [DataMember]
        public System.Nullable<double> AvgWeightedDeltaChMea { get; set; }

        [DataMember]
        public System.Nullable<double> MaxWeightedDeltaChMea { get; set; }

        [DataMember]
        public System.Nullable<double> CMYAvgWeightedDeltaLMea { get; set; }

        [DataMember]
        public System.Nullable<double> CMYMaxWeightedDeltaLMea { get; set; }

        [DataMember]
        public System.Nullable<double> KAvgWeightedDeltaLMea { get; set; }

        [DataMember]
        public System.Nullable<double> KMaxWeightedDeltaLMea { get; set; }

        [DataMember]
        public System.Nullable<double> TrapMea { get; set; }

        /// <summary>
        /// TotalScoreMea has no Ref counterpart.
        /// </summary>
        [DataMember]
        public System.Nullable<double> TotalScoreMea { get; set; }


        /// <summary>
        /// Presence flags, one per value member above and in the same order. Each is a non-nullable
        /// bool that defaults to false and is always serialized, even when the matching value is
        /// null. Setting a value does not set its flag, and setting a flag does not set its value.
        /// </summary>
        [DataMember]
        public bool HasJobNameRef { get; set; }

        [DataMember]
        public bool HasPatchIndexRef { get; set; }


        /// <summary>
        /// The two differently typed patch-type values each get their own flag, so one can be
        /// marked present while the other is not.
        /// </summary>
        [DataMember]
        public bool HasPatchTypeDetailRef { get; set; }

        [DataMember]
        public bool HasPatchTypeRef { get; set; }

        [DataMember]
        public bool HasJobUtcClientLastModifiedRef { get; set; }

        [DataMember]
        public bool HasColorTypeRef { get; set; }

        [DataMember]
        public bool HasGroupListRef { get; set; }

        [DataMember]
        public bool HasColorBarNameRef { get; set; }

        [DataMember]
        public bool HasIlluminantRef { get; set; }

        [DataMember]
        public bool HasObserverRef { get; set; }

        [DataMember]
        public bool HasDensityFilterProcessRef { get; set; }

        [DataMember]
        public bool HasDensityFilterSpotRef { get; set; }

        [DataMember]
        public bool HasDeltaEFormulaRef { get; set; }

        [DataMember]
        public bool HasToleranceTypeRef { get; set; }

        [DataMember]
        public bool HasColorNameRef { get; set; }

        [DataMember]
        public bool HasDisplayColorNameRef { get; set; }

        [DataMember]
        public bool HasLRef { get; set; }

        [DataMember]
        public bool HasaRef { get; set; }

        [DataMember]
        public bool HasbRef { get; set; }

        [DataMember]
        public bool HasCRef { get; set; }

        [DataMember]
        public bool HasHRef { get; set; }

        [DataMember]
        public bool HasRGB_RRef { get; set; }

        [DataMember]
        public bool HasRGB_GRef { get; set; }

        [DataMember]
        public bool HasRGB_BRef { get; set; }

        [DataMember]
        public bool HasDensityRef { get; set; }

        [DataMember]
        public bool HasMaxDeltaERef { get; set; }

        [DataMember]
        public bool HasMaxDeltaDRef { get; set; }

        [DataMember]
        public bool HasTVIRef { get; set; }

        [DataMember]
        public bool HasMidToneSpreadRef { get; set; }

        [DataMember]
        public bool HasAvgWeightedDeltaChRef { get; set; }

        [DataMember]
        public bool HasMaxWeightedDeltaChRef { get; set; }

        [DataMember]
        public bool HasCMYAvgWeightedDeltaLRef { get; set; }

        [DataMember]
        public bool HasCMYMaxWeightedDeltaLRef { get; set; }

        [DataMember]
        public bool HasKAvgWeightedDeltaLRef { get; set; }

        [DataMember]
        public bool HasKMaxWeightedDeltaLRef { get; set; }

        [DataMember]
        public bool HasMaxTrapRef { get; set; }

        [DataMember]
        public bool HasMinTrapRef { get; set; }



        /// <summary>
        /// Flags for the measured block follow the same pattern: one per Mea member, in the order
        /// those members are declared.
        /// </summary>
        [DataMember]
        public bool HasScanUtcClientLastModifiedMea { get; set; }

        [DataMember]
        public bool HasScanIndexMea { get; set; }

        [DataMember]
        public bool HasPatchIndexMea { get; set; }

        [DataMember]
        public bool HasSubmitDateMea { get; set; }

        [DataMember]
        public bool HasIsOkSheetMea { get; set; }

        [DataMember]
        public bool HasIsMakeReadyMea { get; set; }

        [DataMember]
        public bool HasLMea { get; set; }

        [DataMember]
        public bool HasaMea { get; set; }

        [DataMember]
        public bool HasbMea { get; set; }

        [DataMember]
        public bool HasCMea { get; set; }

        [DataMember]
        public bool HasHMea { get; set; }

        [DataMember]
        public bool HasDeltaLMea { get; set; }

        [DataMember]
        public bool HasDeltaaMea { get; set; }

        [DataMember]
        public bool HasDeltabMea { get; set; }

        [DataMember]
        public bool HasDeltaCMea { get; set; }

        [DataMember]
        public bool HasDeltaHMea { get; set; }

        [DataMember]
        public bool HasRGB_RMea { get; set; }

        [DataMember]
        public bool HasRGB_GMea { get; set; }

        [DataMember]
        public bool HasRGB_BMea { get; set; }

        [DataMember]
        public bool HasDensityMea { get; set; }

        [DataMember]
        public bool HasDeltaEMea { get; set; }

        [DataMember]
        public bool HasDeltaDMea { get; set; }

        [DataMember]
        public bool HasDeltaChMea { get; set; }

        [DataMember]
        public bool HasTVIMea { get; set; }

        [DataMember]
        public bool HasDeltaTVIMea { get; set; }

        [DataMember]
        public bool HasMidToneSpreadMea { get; set; }

        [DataMember]
        public bool HasAvgWeightedDeltaChMea { get; set; }

        [DataMember]
        public bool HasMaxWeightedDeltaChMea { get; set; }

        [DataMember]
        public bool HasCMYAvgWeightedDeltaLMea { get; set; }

        [DataMember]
        public bool HasCMYMaxWeightedDeltaLMea { get; set; }

        [DataMember]
        public bool HasKAvgWeightedDeltaLMea { get; set; }

        [DataMember]
        public bool HasKMaxWeightedDeltaLMea { get; set; }

        [DataMember]
        public bool HasTrapMea { get; set; }

        /// <summary>
        /// Adding a value member does not create a flag. The pairing between a value and its Has
        /// flag exists only through matching names.
        /// </summary>
        [DataMember]
        public bool HasTotalScoreMea { get; set; }


    }
    #endregion //QueryResult
}
