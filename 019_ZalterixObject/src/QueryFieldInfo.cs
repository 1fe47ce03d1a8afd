/*
 * Describes one field that a query can use: its name, the column and table it maps to, its data
 * and input types, its selectable options, and whether it may serve as criteria, output or
 * ordering. The class is a data contract, so each property marked DataMember takes part in
 * serialization. The copy constructor clones an instance, and CorrectField refreshes one in place;
 * both go through CopyInto, which copies a fixed subset of properties and deep-copies Options.
 * QueryFieldInfoArr is a flat form that stores the enum values as ints and Options as an array.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using System;

namespace Zalterix.Object
{
    /// <summary>
    /// With DataContract applied, DataContractSerializer writes only members marked DataMember, so
    /// a new property must carry that attribute to be serialized.
    /// </summary>
    [DataContract]
    public class QueryFieldInfo
    {
        [DataMember]
        public string FieldName { get; set; }
        [DataMember]
        public string ColumnName { get; set; }
        [DataMember]
        public string TableName { get; set; }
        [DataMember]
        public string EnumName { get; set; }
        [DataMember]
        public QueryFieldDataType QueryDataType { get; set; }
        [DataMember]
        public QueryFieldInputType InputType { get; set; }
        /// <summary>
        /// Holds the choices for the field. CopyInto and QueryFieldInfoArr copy each entry through
        /// the QueryFieldId copy constructor rather than sharing the list.
        /// </summary>
        [DataMember]
        public List<QueryFieldId> Options { get; set; }
        /// <summary>
        /// CopyInto does not copy this list, and QueryFieldInfoArr has no matching property, so
        /// clones and corrected fields keep their own value.
        /// </summary>
        [DataMember]
        public List<QueryFieldId> OptionsDisplay { get; set; }
        [DataMember]
        public bool CanBeCriteria { get; set; }
        [DataMember]
        public bool CanBeOutput { get; set; }
        [DataMember]
        public bool CanBeOrderBy { get; set; }
        [DataMember]
        public int ColumnIndex { get; set; }
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Category { get; set; }
        [DataMember]
        public int CategoryOrder { get; set; }
        [DataMember]
        public bool IsEditable { get; set; }
        [DataMember]
        public QueryMode CriteriaQueryMode { get; set; }
        [DataMember]
        public QueryMode ReturnQueryMode { get; set; }
        [DataMember]
        public bool OnlyForOtherField { get; set; }

        /// <summary>
        /// Every property except OnlyForOtherField keeps its type default, so Options stays null
        /// until it is assigned.
        /// </summary>
        public QueryFieldInfo()
        {
            OnlyForOtherField = false;
        }

        /// <summary>
        /// Overwrites this instance's copied properties with the definition that qfic returns for
        /// fieldName. Properties that CopyInto skips, such as Category, IsEditable and the query
        /// modes, keep their current values.
        /// </summary>
        public void CorrectField(QueryFieldInfoCreator qfic, string fieldName)
        {
            QueryFieldInfo found = qfic.GetFieldInfoFromFieldName(fieldName);
            // When no definition is found, the method returns and leaves the instance unchanged.
            if (found != null)
            {
                CopyInto(found);
            }
        }

        /// <summary>
        /// A null argument makes CopyInto throw when it reads copyFrom.FieldName.
        /// </summary>
        public QueryFieldInfo(QueryFieldInfo copyFrom)
        {
            CopyInto(copyFrom);
        }

        /// <summary>
        /// Copies the names, the two enum types, the three capability flags, ColumnIndex and Id. It
        /// leaves OptionsDisplay, Category, CategoryOrder, IsEditable, CriteriaQueryMode,
        /// ReturnQueryMode and OnlyForOtherField as they were.
        /// </summary>
        private void CopyInto(QueryFieldInfo copyFrom)
        {
            this.FieldName = copyFrom.FieldName;
            this.ColumnName = copyFrom.ColumnName;
            this.TableName = copyFrom.TableName;
            this.EnumName = copyFrom.EnumName;
            this.InputType = copyFrom.InputType;
            this.QueryDataType = copyFrom.QueryDataType;
            // When the source has no options, the target's Options is not touched. A fresh
            // instance then stays null, while a field being corrected keeps its old list.
            if (copyFrom.Options != null)
            {
                // Builds a new list so that later edits to either instance's options do not reach
                // the other.
                this.Options = new List<QueryFieldId>();
                foreach (QueryFieldId qfi in copyFrom.Options)
                {
                    this.Options.Add(new QueryFieldId(qfi));
                }
            }
            this.CanBeCriteria = copyFrom.CanBeCriteria;
            this.CanBeOutput = copyFrom.CanBeOutput;
            this.CanBeOrderBy = copyFrom.CanBeOrderBy;
            this.ColumnIndex = copyFrom.ColumnIndex;
            this.Id = copyFrom.Id;
        }

        /// <summary>
        /// A fixed set of column names that matches case-sensitively under the default string
        /// comparer, so "deltaE" is not a member while "DeltaE" is.
        /// </summary>
        private static readonly HashSet<string> AllowedColumnNames = new HashSet<string>
        {
            "AveDeltaE"
            , "AveJobScore"
            , "AvgDeltaEForJob"
            , "AvgWeightedDeltaCh"
            , "C"
            , "CMYAvgWeightedDeltaL"
            , "CMYMaxWeightedDeltaL"
            , "ColorBarId"
            , "ColorBarName"
            , "ColorBarPreview"
            , "ColorName"
            , "ColorObjectId"
            , "ColorObjectOrigId"
            , "ColorType"
            , "DeltaC"
            , "DeltaCh"
            , "DeltaD"
            , "DeltaE"
            , "DeltaEFormula"
            , "DeltaEPassedValue"
            , "DeltaE_CFactor"
            , "DeltaE_HFactor"
            , "DeltaE_LFactor"
            , "DeltaH"
            , "DeltaL"
            , "DeltaTVI"
            , "Deltaa"
            , "Deltab"
            , "Density"
            , "DensityFilter"
            , "DensityFilterProcess"
            , "DensityFilterSpot"
            , "DisplayColorName"
            , "EnableColorDrive"
            , "GroupList"
            , "H"
            , "Illuminant"
            , "IsMakeReady"
            , "IsOkSheet"
            , "IsPantoneLive"
            , "IsPaper"
            , "IsProduction"
            , "JobId"
            , "JobName"
            , "JobScore"
            , "JobType"
            , "JobUtcClientLastModified"
            , "KAvgWeightedDeltaL"
            , "KMaxWeightedDeltaL"
            , "L"
            , "MaxDeltaD"
            , "MaxDeltaE"
            , "MaxDeltaEForJob"
            , "MaxDeltaTVI"
            , "MaxMeaDeltaE"
            , "MaxMeaDeltaEColorName"
            , "MaxMeaDeltaERGB"
            , "MaxMeaRefDeltaE"
            , "MaxTrap"
            , "MaxWeightedDeltaCh"
            , "MidToneSpread"
            , "MinTrap"
            , "MinimumPassingScore"
            , "Notes"
            , "Observer"
            , "PatchId"
            , "PatchIndex"
            , "PatchType"
            , "PatchTypeDetail"
            , "ProductionScorePassedValue"
            , "RGBValue"
            , "RGB_B"
            , "RGB_G"
            , "RGB_R"
            , "RollDescription"
            , "RollDistance_mm"
            , "RollNumber"
            , "SCCA"
            , "SampleIndex"
            , "ScanIndex"
            , "ScanNotes"
            , "ScanUtcClientLastModified"
            , "SetIndex"
            , "Set_C"
            , "Set_DeltaC"
            , "Set_DeltaD"
            , "Set_DeltaE"
            , "Set_DeltaH"
            , "Set_DeltaL"
            , "Set_Deltaa"
            , "Set_Deltab"
            , "Set_Density"
            , "Set_H"
            , "Set_L"
            , "Set_a"
            , "Set_b"
            , "SpotColorToneValue"
            , "StandardIndex"
            , "Std_C"
            , "Std_DeltaC"
            , "Std_DeltaD"
            , "Std_DeltaE"
            , "Std_DeltaH"
            , "Std_DeltaL"
            , "Std_Deltaa"
            , "Std_Deltab"
            , "Std_Density"
            , "Std_H"
            , "Std_L"
            , "Std_a"
            , "Std_b"
            , "SubmitDate"
            , "TVI"
            , "TVICurveName"
            , "ToleranceType"
            , "TotalScore"
            , "Trap"
            , "UserName"
            , "UtcClientLastModified"
            , "a"
            , "b"
        };

        /// <summary>
        /// A fixed set of five table names, which also matches case-sensitively under the default
        /// comparer.
        /// </summary>
        private static readonly HashSet<string> AllowedTableNames = new HashSet<string>
        {
            "JobPatchRef"
            , "JobSpotReference"
            , "JobScanPatch"
            , "JobSpotSample"
            , "JobField"
        };

        /// <summary>
        /// A flat copy of a QueryFieldInfo with arrays and plain ints in place of lists and enums.
        /// It carries the same subset of properties that CopyInto copies.
        /// </summary>
        public class QueryFieldInfoArr
        {
            public string FieldName { get; set; }
            public string ColumnName { get; set; }
            public string TableName { get; set; }
            public string EnumName { get; set; }
            public int QueryDataType { get; set; }
            public int InputType { get; set; }
            public QueryFieldId[] Options { get; set; }
            public bool CanBeCriteria { get; set; }
            public bool CanBeOutput { get; set; }
            public bool CanBeOrderBy { get; set; }
            public int ColumnIndex { get; set; }
            public int Id { get; set; }
            public QueryFieldInfoArr()
            {
            }
            /// <summary>
            /// Like CopyInto, this dereferences copyFrom at once, so a null argument throws.
            /// </summary>
            public QueryFieldInfoArr(QueryFieldInfo copyFrom)
            {
                this.FieldName = copyFrom.FieldName;
                this.ColumnName = copyFrom.ColumnName;
                this.TableName = copyFrom.TableName;
                this.EnumName = copyFrom.EnumName;
                // Casts each enum to its underlying int. Reading the value back needs the reverse
                // cast to QueryFieldInputType or QueryFieldDataType.
                this.InputType = (int)copyFrom.InputType;
                this.QueryDataType = (int)copyFrom.QueryDataType;
                // A null source list leaves Options null. A list of three entries yields an array
                // of length 3, with each slot filled by a new QueryFieldId built from the entry at
                // the same index.
                if (copyFrom.Options != null)
                {
                    this.Options = new QueryFieldId[copyFrom.Options.Count];
                    for (int i = 0; i < copyFrom.Options.Count; ++i)
                    {
                        Options[i] = new QueryFieldId(copyFrom.Options[i]);
                    }
                }
                this.CanBeCriteria = copyFrom.CanBeCriteria;
                this.CanBeOutput = copyFrom.CanBeOutput;
                this.CanBeOrderBy = copyFrom.CanBeOrderBy;
                this.ColumnIndex = copyFrom.ColumnIndex;
                this.Id = copyFrom.Id;
            }
        }
    }
}
