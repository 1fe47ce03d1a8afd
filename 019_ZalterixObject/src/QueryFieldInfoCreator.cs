/*
 * Builds and serves the list of fields a job query can use. Each QueryFieldInfo entry ties a
 * display FieldName to a database ColumnName and TableName, along with a data type, an input
 * style, option lists and three flags: whether the field may be a criterion, an order-by key or an
 * output. The constructor fills FieldInfoList once. It uses either the JobPatchRef plus
 * JobScanPatch set or, for match jobs, the JobSpotReference plus JobSpotSample set, then appends
 * one entry per job custom field type, stamps a category rank on each entry and finally records
 * each entry's position as ColumnIndex. Later calls read that list to filter by flag, look up by
 * column or field name, group by category, list operators for a data type, or emit C# source text
 * for loader classes. Static helpers turn groups, enums and custom field values into QueryFieldId
 * option lists, and fixed display tables map option names to labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Zalterix.ColorLibrary;
using PelvaNix;

namespace Zalterix.Object
{
	/// <summary>
	/// Only the four members marked DataMember take part in data contract serialization. The query,
	/// lookup and grouping methods below work from FieldInfoList, so that list is the state they
	/// depend on.
	/// </summary>
	[DataContract]
	public class QueryFieldInfoCreator
	{

		/// <summary>
		/// Kept as passed. The Group entry's options are built from the groups argument as a new
		/// list at construction, so reassigning Groups later does not change them.
		/// </summary>
		[DataMember]
		public Group[] Groups { get; set; }

		/// <summary>
		/// Read only during construction, to append the custom field entries. Reassigning it
		/// afterwards leaves FieldInfoList as it was.
		/// </summary>
		[DataMember]
		public JobCustomFieldData JobCustomFieldData { get; set; }

		/// <summary>
		/// The Job User Name entries take this exact list instance as their Options, so adding to
		/// or removing from it after construction changes what those entries carry.
		/// </summary>
		[DataMember]
		public List<QueryFieldId> UserNames { get; set; }


		/// <summary>
		/// Master list that the query methods read. It is a public field initialised before the
		/// constructor body runs, so the fill methods can append to it straight away. Its order is
		/// insertion order, and that order becomes ColumnIndex.
		/// </summary>
		[DataMember]
		public List<QueryFieldInfo> FieldInfoList = new List<QueryFieldInfo>();

		/// <summary>
		/// groups must be non-null and jobCustomFieldData must have a non-null FieldTypes array, or
		/// filling throws. isMatchJobQuery chooses which table set is built; custom fields are
		/// added in both modes.
		/// </summary>
		public QueryFieldInfoCreator(Group[] groups, JobCustomFieldData jobCustomFieldData, List<QueryFieldId> userNames, bool isMatchJobQuery = false)
		{
			Groups = groups;
			JobCustomFieldData = jobCustomFieldData;
			// Must come before CreateFileInfoList, because the Job User Name entries copy the
			// UserNames property reference at the moment they are built. If this were set later,
			// their Options would stay null.
			UserNames = userNames;

			CreateFileInfoList(groups, jobCustomFieldData, isMatchJobQuery);
		}

		/// <summary>
		/// The order of steps fixes the final layout: reference-table entries first, then measured
		/// entries, then custom fields. For a non-match query the first JobPatchRef entry therefore
		/// gets ColumnIndex 0 and custom fields get the highest indexes. OrderCategory only stamps
		/// a rank and does not reorder, so ColumnIndex follows insertion order, not category order.
		/// </summary>
		void CreateFileInfoList (Group[] groups, JobCustomFieldData jobCustomFieldData, bool isMatchJobQuery = false)
		{
			// The same flag is tested twice, once per table set, so a match query never mixes
			// JobPatchRef or JobScanPatch entries with JobSpotReference or JobSpotSample ones.
			if (isMatchJobQuery)
			{
				FillMatchSpotJobRefFields(groups, ref FieldInfoList);
			}
			else
			{
				FillJobPatchRefFields(groups, ref FieldInfoList);
			}

			if (isMatchJobQuery)
			{
				FillMatchJobSampleFields(ref FieldInfoList);
			}
			else
			{
				FillJobScanPatchFields(ref FieldInfoList);
			}

			// Custom fields come after both table sets in either mode, so their ColumnIndex values
			// depend on how many built-in entries the chosen mode added.
			FillJobCustomFields(ref FieldInfoList, jobCustomFieldData);

			// Must run after every entry exists, custom ones included, because it only sets
			// CategoryOrder on entries already in the list. GetQueryCategoryList orders categories
			// by these ranks.
			OrderCategory();

			// Runs last so that every entry, custom ones included, receives its final position.
			AddColumnIndex(ref FieldInfoList);
		}

		/// <summary>
		/// Appends the reference-side entries for non-match queries, all with TableName
		/// JobPatchRef, which makes the generators give their properties the suffix Ref. Entries
		/// with all three Can flags false never reach the criteria, output or order-by lists, nor
		/// the generated code. They still take a ColumnIndex, appear in GetQueryCategoryList and
		/// can be found by the name lookups.
		/// </summary>
		void FillJobPatchRefFields(Group[] groups, ref List<QueryFieldInfo> fieldInfoList)
		{
			// As the first entry added in non-match mode it gets ColumnIndex 0. Being an output
			// String field, it becomes a string property named JobNameRef in generated code.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Job Name",
				ColumnName = "JobName",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// Hidden entry that sets no query modes, so CriteriaQueryMode and ReturnQueryMode keep
			// their default value. GetFieldInfoFromColumnName("JobId") still returns it.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Job Id Ref",
				ColumnName = "JobId",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Job Info"
			});

			// Shares column IsPantoneLive with the PantoneLIVE entry below, but is typed Int and
			// hidden. Because it is added first, GetFieldInfoFromColumnName("IsPantoneLive")
			// returns this entry rather than the Bool one.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "IsPantoneLive Ref",
				ColumnName = "IsPantoneLive",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Job Info"
			});

			// The visible Bool view of IsPantoneLive: a criterion in Basic and Advanced, but
			// returned only in Advanced. With type Bool, GetOperatorList offers just Equals and
			// NotEquals. The generators emit a bool? property named IsPantoneLiveRef.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "PantoneLIVE",
				ColumnName = "IsPantoneLive",
				QueryDataType = QueryFieldDataType.Bool,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = false,
				CanBeOutput = true,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Options is the UserNames property as it stands when this line runs, shared by
			// reference and not copied.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Job User Name",
				ColumnName = "UserName",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = UserNames,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// Bool column EnableColorDrive. Unlike PantoneLIVE, it can also be an order-by key and
			// is returned in Basic mode.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "ColorDrive Enabled",
				ColumnName = "EnableColorDrive",
				QueryDataType = QueryFieldDataType.Bool,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// Enum field. nameof(JobType) yields the text "JobType", which the generators paste in
			// as the property type, giving JobType? JobTypeRef. Options come from
			// GetEnumList<JobType>, one per member with Id set to its integer value;
			// OptionsDisplay holds the labels. It is a criterion only in Advanced mode.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measurement Device",
				ColumnName = "JobType",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = nameof(JobType),
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<JobType>(),
				OptionsDisplay = JobTypeDisplay(),
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// PatchIndex also exists in JobScanPatch. This entry is added first, so a lookup by
			// column name "PatchIndex" in non-match mode returns this one.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Patch Index",
				ColumnName = "PatchIndex",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Color Bar",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Category "Color Bar Info" has no case in OrderCategory, so this entry ranks 10.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Patch Id Ref",
				ColumnName = "PatchId",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Color Bar Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// EnumName is assembled from nameof pieces and reads "Zalterix.Object.PatchType", so
			// the generated property becomes Zalterix.Object.PatchType? PatchTypeDetailRef.
			// OptionsDisplay is PatchTypeDetailDisplay, whose Name values are what GetDisplayName
			// compares against.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Patch Category",
				ColumnName = "PatchTypeDetail",
				QueryDataType = QueryFieldDataType.Enum,
				InputType = QueryFieldInputType.Option,
				EnumName = $"Zalterix.{nameof(Object)}.{nameof(PatchType)}",
				Options = GetEnumList<PatchType>(),
				OptionsDisplay = PatchTypeDetailDisplay(),
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Color Bar",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// DateTime type: GetOperatorList gives Equals, NotEquals, Between, GreaterThan and
			// LessThan. The generated loaders pass the raw cell through ConvertTimeFromUtc2 before
			// storing it in a DateTime? property.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Date Last Modified",
				ColumnName = "JobUtcClientLastModified",
				QueryDataType = QueryFieldDataType.DateTime,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// EnumName "ColorCMYKPlusN.ColorType" names a nested enum, so generated code reaches
			// it through its outer type. The options come from the same nested enum via
			// GetEnumList.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Color Type",
				ColumnName = "ColorType",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"{nameof(ColorCMYKPlusN)}.{nameof(ColorCMYKPlusN.ColorType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<ColorCMYKPlusN.ColorType>(),
				OptionsDisplay = ColorTypeDisplay(),
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Color Bar",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Typed String but offered as an Option list, with one QueryFieldId per group carrying
			// the group's Id and Name. GetGroupList finds this entry by ColumnName "GroupList". An
			// empty groups array gives an empty list, not null.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Group",
				ColumnName = "GroupList",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Option,
				Options = GetGroupListNames(groups),
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Groups",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// Hidden from all three flag-filtered lists even though query modes are set, because
			// those lists test only the Can flags.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Color Bar Name",
				ColumnName = "ColorBarName",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Color Bar",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "ColorBarId",
				ColumnName = "ColorBarId",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Color Bar",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Color Bar Preview",
				ColumnName = "ColorBarPreview",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Color Bar",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// No OptionsDisplay is set, unlike Observer below, so it keeps its default and only
			// the enum member names from Options are available.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Illuminant",
				ColumnName = "Illuminant",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"{nameof(IlluminantType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<IlluminantType>(),
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// OptionsDisplay maps ObserverType member names to labels; for example, CIE_1931 is
			// shown as "O2".
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Observer",
				ColumnName = "Observer",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"{nameof(ObserverType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<ObserverType>(),
				OptionsDisplay = ObserverDisplay(),
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// The Process and Spot filter columns are hidden; only the combined DensityFilter
			// entry further down is a criterion, order-by key and output. All three use the
			// FilterType enum and its display table.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Density Filter - Process",
				ColumnName = "DensityFilterProcess",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"Zalterix.{nameof(ColorLibrary)}.{nameof(FilterType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<FilterType>(),
				OptionsDisplay = FilterTypeDisplay(),
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Density Filter - Spot",
				ColumnName = "DensityFilterSpot",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"Zalterix.{nameof(ColorLibrary)}.{nameof(FilterType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<FilterType>(),
				OptionsDisplay = FilterTypeDisplay(),
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// The generated property type is Zalterix.ColorLibrary.FilterType?, named
			// DensityFilterRef.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Density Filter",
				ColumnName = "DensityFilter",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"Zalterix.{nameof(ColorLibrary)}.{nameof(FilterType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<FilterType>(),
				OptionsDisplay = FilterTypeDisplay(),
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// As an Enum field, DeltaEFormula gets only Equals and NotEquals from GetOperatorList.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Delta E Formula",
				ColumnName = "DeltaEFormula",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"{nameof(DeltaEFormulaType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<DeltaEFormulaType>(),
				OptionsDisplay = DeltaEFormulaTypeDisplay(),
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// Hidden enum entry with no OptionsDisplay.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "ToleranceType Ref",
				ColumnName = "ToleranceType",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"{nameof(ToleranceType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<ToleranceType>(),
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// The EnumName text here names the enum type used in GetEnumList. Generated
			// code uses the EnumName text, not the type.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tint Calculation",
				ColumnName = "SpotColorToneValue",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"{nameof(SpotColorToneValueType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<SpotColorToneValueType>(),
				OptionsDisplay = SpotColorToneValueDisplay(),
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Usable as a criterion in Basic and Advanced, but returned only in Advanced.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Color Name",
				ColumnName = "ColorName",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// DisplayColorName and RGBValue are hidden string entries. They serve name lookups and
			// category grouping but are never emitted by the generators.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Display Color Name Ref",
				ColumnName = "DisplayColorName",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Color Patch Value",
				ColumnName = "RGBValue",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// The L, a, b, C and H reference values share their ColumnNames with the JobScanPatch
			// measured entries. The generators keep them apart by suffix (LRef here, LMea there),
			// while GetFieldInfoFromColumnName("L") returns this reference entry because it is
			// added first.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Reference - L",
				ColumnName = "L",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Reference - a",
				ColumnName = "a",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Reference - b",
				ColumnName = "b",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Reference - C",
				ColumnName = "C",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Reference - H",
				ColumnName = "H",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Category "Ref Data" has no OrderCategory case, so R, G and B Ref rank 10; all three
			// are hidden.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "R Ref",
				ColumnName = "RGB_R",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Ref Data",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "G Ref",
				ColumnName = "RGB_G",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Ref Data",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "B Ref",
				ColumnName = "RGB_B",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Ref Data",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// Pairs with Measured - Density in JobScanPatch: the same column Density becomes
			// DensityRef here and DensityMea there.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Reference - Density",
				ColumnName = "Density",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Column MaxDeltaE is also used by Delta E Tolerance in the match-job set. The two
			// never coexist, because one instance builds only one mode.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tolerance - Delta E",
				ColumnName = "MaxDeltaE",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Tolerance",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tolerance - Density",
				ColumnName = "MaxDeltaD",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Tolerance",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Reference - TVI",
				ColumnName = "TVI",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "TVI Curve Name",
				ColumnName = "TVICurveName",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});


			// The FieldName ends with a space, so a lookup by field name must include it.
			// CreateLoadObjectLists writes it the same way into its case label and field list.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tolerance - TVI ",
				ColumnName = "MaxDeltaTVI",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Tolerance",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tolerance - Midtone Spread",
				ColumnName = "MidToneSpread",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Tolerance",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});



			// The G7 tolerance columns that follow each have a Measured counterpart in
			// JobScanPatch with the same ColumnName, giving pairs such as AvgWeightedDeltaChRef
			// and AvgWeightedDeltaChMea.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tolerance - G7 Avg Weighted Delta Ch",
				ColumnName = "AvgWeightedDeltaCh",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Tolerance",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tolerance - G7 Max Weighted Delta Ch",
				ColumnName = "MaxWeightedDeltaCh",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Tolerance",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tolerance - G7 CMY Avg Weighted Delta L",
				ColumnName = "CMYAvgWeightedDeltaL",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Tolerance",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tolerance - G7 CMY Max Weighted Delta L",
				ColumnName = "CMYMaxWeightedDeltaL",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				Category = "Tolerance",
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tolerance - G7 K Avg Weighted Delta L",
				ColumnName = "KAvgWeightedDeltaL",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Tolerance",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tolerance - G7 K Max Weighted Delta L",
				ColumnName = "KMaxWeightedDeltaL",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Tolerance",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// This set has separate Max Trap and Min Trap columns, while JobScanPatch has a single
			// Trap column.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tolerance - Max Trap",
				ColumnName = "MaxTrap",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Tolerance",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Tolerance - Min Trap",
				ColumnName = "MinTrap",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Tolerance",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Minimum Passing Score",
				ColumnName = "MinimumPassingScore",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Returned in Basic mode as well, unlike Minimum Passing Score above.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Job Score",
				ColumnName = "JobScore",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// Output-only. It appears in GetOutputFieldList and in generated code as
			// AveJobScoreRef, but not among criteria or order-by fields.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Average Job Score",
				ColumnName = "AveJobScore",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = true,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Production Score Passed Value",
				ColumnName = "ProductionScorePassedValue",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "SCCA",
				ColumnName = "SCCA",
				QueryDataType = QueryFieldDataType.Bool,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// Category is Measured, but the entry is read from JobPatchRef, so its suffix is Ref:
			// AveDeltaERef. The suffix depends on TableName alone, never on Category.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Average Delta E",
				ColumnName = "AveDeltaE",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Max Delta E",
				ColumnName = "MaxMeaDeltaE",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Max Delta E Ref",
				ColumnName = "MaxMeaRefDeltaE",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "MaxMeaDeltaEColorName",
				ColumnName = "MaxMeaDeltaEColorName",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "MaxMeaDeltaERGB",
				ColumnName = "MaxMeaDeltaERGB",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Same FieldName as the match-job entry but a different column: ColorObjectId here
			// versus ColorObjectOrigId there. A lookup by field name therefore resolves to a
			// different column in each mode.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Color OrigId",
				ColumnName = "ColorObjectId",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobPatchRef",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});
		}

		/// <summary>
		/// This is the match job counterpart of FillJobPatchRefFields. All entries use TableName
		/// "JobSpotReference", which the generators treat as a reference table, so these entries get
		/// the suffix "Ref" as well.
		/// </summary>
		void FillMatchSpotJobRefFields(Group[] groups, ref List<QueryFieldInfo> fieldInfoList)
		{
			// Match-job counterpart of the entry list above, built only when isMatchJobQuery is
			// true; together with the JobSpotSample entries it replaces the patch and scan sets.
			// TableName JobSpotReference also gets the suffix Ref. This first entry gets
			// ColumnIndex 0 in match mode.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Job Name",
				ColumnName = "JobName",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// Hidden here, while JobSpotSample adds a visible entry with the same FieldName and
			// column. GetFieldInfoFromFieldName("Job Id Ref") returns this hidden one because it
			// is added first.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Job Id Ref",
				ColumnName = "JobId",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Job Info"
			});
			
			// Shares the UserNames list instance exactly as the patch-set entry does.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Job User Name",
				ColumnName = "UserName",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = UserNames,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// StandardIndex also appears in JobSpotSample. The generators keep the two apart as
			// StandardIndexRef and StandardIndexMea.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Standard Index",
				ColumnName = "StandardIndex",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Color Bar",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Date Last Modified",
				ColumnName = "JobUtcClientLastModified",
				QueryDataType = QueryFieldDataType.DateTime,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Job Info",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Group",
				ColumnName = "GroupList",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Option,
				Options = GetGroupListNames(groups),
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Groups",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Illuminant",
				ColumnName = "Illuminant",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"{nameof(IlluminantType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<IlluminantType>(),
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Observer",
				ColumnName = "Observer",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"{nameof(ObserverType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<ObserverType>(),
				OptionsDisplay = ObserverDisplay(),
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// Unlike the JobPatchRef set, DensityFilter is hidden in match mode, so match queries
			// get no generated DensityFilterRef property.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Density Filter",
				ColumnName = "DensityFilter",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"Zalterix.{nameof(ColorLibrary)}.{nameof(FilterType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<FilterType>(),
				OptionsDisplay = FilterTypeDisplay(),
				TableName = "JobSpotReference",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Delta E Formula",
				ColumnName = "DeltaEFormula",
				QueryDataType = QueryFieldDataType.Enum,
				EnumName = $"{nameof(DeltaEFormulaType)}",
				InputType = QueryFieldInputType.Option,
				Options = GetEnumList<DeltaEFormulaType>(),
				OptionsDisplay = DeltaEFormulaTypeDisplay(),
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// The three DeltaE factor columns exist only in the match set. As Decimal values they
			// get the five numeric operators.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Delta E L_Factor",
				ColumnName = "DeltaE_LFactor",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Delta E C_Factor",
				ColumnName = "DeltaE_CFactor",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Delta E H_Factor",
				ColumnName = "DeltaE_HFactor",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// Reads ColorName under the label Standard Name. Its generated name is ColorNameRef,
			// the same as the Color Name entry in the patch set.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Standard Name",
				ColumnName = "ColorName",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});
			
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Delta E Tolerance",
				ColumnName = "MaxDeltaE",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Field names here have no dash ("Reference L"), while the patch set uses "Reference -
			// L". Field-name lookups must use the form of the active mode.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Reference L",
				ColumnName = "L",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Reference a",
				ColumnName = "a",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Reference b",
				ColumnName = "b",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Reference C",
				ColumnName = "C",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Reference H",
				ColumnName = "H",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Read from JobSpotReference columns ending in ForJob, so the generated names are
			// AvgDeltaEForJobRef and MaxDeltaEForJobRef despite the Measured category.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Average Delta E",
				ColumnName = "AvgDeltaEForJob",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Max Delta E",
				ColumnName = "MaxDeltaEForJob",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			// Column ColorObjectOrigId, whereas the patch set's Color OrigId reads ColorObjectId.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Color OrigId",
				ColumnName = "ColorObjectOrigId",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotReference",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Reference",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});
		}

		/// <summary>
		/// Copies Id and Name of each group into a new QueryFieldId, keeping array order. groups
		/// must be non-null; an empty array gives an empty list. Example: a single group with Id 4
		/// and Name "A" yields one option with Id 4 and Name "A".
		/// </summary>
		public static List<QueryFieldId> GetGroupListNames(Group[] groups)
		{
			List<QueryFieldId> groupsList = new List<QueryFieldId>();

			for (int i = 0; i < groups.Length; i++)
			{
				QueryFieldId groupName = new QueryFieldId()
				{
					Id = groups[i].Id,
					Name = groups[i].Name
				};

				groupsList.Add(groupName);
			}

			return groupsList;
		}

		/// <summary>
		/// T must be an enum whose underlying type is int. Enum.GetValues rejects a non-enum type,
		/// and the (int) unboxing fails for other underlying types. Each member yields Id set to
		/// its numeric value and Name set to its name, in the value order GetValues returns.
		/// Example: an enum { A = 0, B = 2 } gives {0, "A"} then {2, "B"}.
		/// </summary>
		public static List<QueryFieldId> GetEnumList<T>()
		{
			List<QueryFieldId> enumList = new List<QueryFieldId>();

			foreach (var enumVal in Enum.GetValues(typeof(T)))
			{
				QueryFieldId enumName = new QueryFieldId()
				{
					Id = (int)enumVal,
					Name = enumVal.ToString()
				};

				enumList.Add(enumName);
			}

			return enumList;
		}

		/// <summary>
		/// Appends the measured-side entries for non-match queries; TableName JobScanPatch gives
		/// them the suffix Mea in generated code. Many columns (L, a, b, C, H, Density, TVI,
		/// MidToneSpread, the G7 values, PatchIndex, UserName, RGB_R/G/B) repeat names from the
		/// JobPatchRef set. Column-name lookups return the first match, so those names resolve to
		/// the reference entry.
		/// </summary>
		void FillJobScanPatchFields (ref List<QueryFieldInfo> fieldInfoList)
		{
			// Column ScanUtcClientLastModified is distinct from the reference set's
			// JobUtcClientLastModified, so both dates can be output side by side.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Scan Date",
				ColumnName = "ScanUtcClientLastModified",
				QueryDataType = QueryFieldDataType.DateTime,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Scan Index",
				ColumnName = "ScanIndex",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Hidden PatchIndex from the scan table; lookups by "PatchIndex" reach the JobPatchRef
			// entry first.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Patch Index Meas",
				ColumnName = "PatchIndex",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// DateTimeString gets the same operators as DateTime, but generated code stores the
			// raw cell's ToString() in a string property with no UTC conversion. On DBNull,
			// CreateLoadObject yields null and CreateLoadObjectLists yields an empty string.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "ColorDrive Submit Date",
				ColumnName = "SubmitDate",
				QueryDataType = QueryFieldDataType.DateTimeString,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Bool column IsOkSheet; as a Bool it offers only Equals and NotEquals.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "OK Sheet",
				ColumnName = "IsOkSheet",
				QueryDataType = QueryFieldDataType.Bool,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Production here reads IsMakeReady; the match set's Production entry reads
			// IsProduction instead.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Production",
				ColumnName = "IsMakeReady",
				QueryDataType = QueryFieldDataType.Bool,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - L",
				ColumnName = "L",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - a",
				ColumnName = "a",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - b",
				ColumnName = "b",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - C",
				ColumnName = "C",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - H",
				ColumnName = "H",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Delta L",
				ColumnName = "DeltaL",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Delta a",
				ColumnName = "Deltaa",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Delta b",
				ColumnName = "Deltab",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Delta C",
				ColumnName = "DeltaC",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Delta H",
				ColumnName = "DeltaH",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// R, G and B Meas are hidden, like their Ref counterparts.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "R Meas",
				ColumnName = "RGB_R",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "G Meas",
				ColumnName = "RGB_G",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "B Meas",
				ColumnName = "RGB_B",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Density",
				ColumnName = "Density",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Becomes DeltaEMea in generated code. The reference set has no plain DeltaE column,
			// only MaxDeltaE and AveDeltaE.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Delta E",
				ColumnName = "DeltaE",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Delta E Passed Value",
				ColumnName = "DeltaEPassedValue",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Delta Density",
				ColumnName = "DeltaD",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Delta Ch",
				ColumnName = "DeltaCh",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - TVI",
				ColumnName = "TVI",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Delta TVI",
				ColumnName = "DeltaTVI",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Midtone Spread",
				ColumnName = "MidToneSpread",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});



			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - G7 Avg Weighted Delta Ch",
				ColumnName = "AvgWeightedDeltaCh",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - G7 Max Weighted Delta Ch",
				ColumnName = "MaxWeightedDeltaCh",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - G7 CMY Avg Weighted Delta L",
				ColumnName = "CMYAvgWeightedDeltaL",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - G7 CMY Max Weighted Delta L",
				ColumnName = "CMYMaxWeightedDeltaL",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - G7 K Avg Weighted Delta L",
				ColumnName = "KAvgWeightedDeltaL",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - G7 K Max Weighted Delta L",
				ColumnName = "KMaxWeightedDeltaL",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// A single Trap column, compared with the reference set's Max Trap and Min Trap.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Trap",
				ColumnName = "Trap",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Scan Score reads column TotalScore.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Scan Score",
				ColumnName = "TotalScore",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Scan Notes",
				ColumnName = "ScanNotes",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Unlike Job User Name, this entry has no Options. Its ColumnName UserName matches the
			// JobPatchRef entry, giving UserNameRef and UserNameMea, and a lookup by column
			// "UserName" returns Job User Name.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Scan User Name",
				ColumnName = "UserName",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Int column, so it gets the numeric operator set, including Between.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Roll Number",
				ColumnName = "RollNumber",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Roll Description",
				ColumnName = "RollDescription",
				QueryDataType = QueryFieldDataType.String,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Both Roll Distance entries read RollDistance_mm and are output fields.
			// GetFieldInfoFromColumnName("RollDistance_mm") returns this (ft) entry because it is
			// added first.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Roll Distance (ft)",
				ColumnName = "RollDistance_mm",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Roll Distance (m)",
				ColumnName = "RollDistance_mm",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobScanPatch",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measurement Info",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});
		}

		/// <summary>
		/// Measured-side entries for match queries, all in JobSpotSample and so suffixed Mea. The
		/// Std_ and Set_ entries use the same text for FieldName and ColumnName, so their generated
		/// properties are, for example, Std_LMea and Set_DeltaEMea.
		/// </summary>
		void FillMatchJobSampleFields(ref List<QueryFieldInfo> fieldInfoList)
		{
			// Column UtcClientLastModified, a DateTime, so range operators apply.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Date",
				ColumnName = "UtcClientLastModified",
				QueryDataType = QueryFieldDataType.DateTime,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// The visible Job Id Ref, generated as JobIdMea. The JobSpotReference entry of the
			// same name is hidden.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Job Id Ref",
				ColumnName = "JobId",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Standard Index",
				ColumnName = "StandardIndex",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measurement Set Index",
				ColumnName = "SetIndex",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Hidden SampleIndex; it takes a ColumnIndex but is never emitted.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Index",
				ColumnName = "SampleIndex",
				QueryDataType = QueryFieldDataType.Int,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = false,
				CanBeOrderBy = false,
				CanBeOutput = false,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Reads IsProduction, while the non-match Production entry reads IsMakeReady.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Production",
				ColumnName = "IsProduction",
				QueryDataType = QueryFieldDataType.Bool,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// L through H here mirror the JobSpotReference L, a, b, C and H columns. LMea versus
			// LRef keeps them apart in generated code.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Measured - L",
				ColumnName = "L",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Measured - a",
				ColumnName = "a",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Measured - b",
				ColumnName = "b",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Measured - C",
				ColumnName = "C",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Measured - H",
				ColumnName = "H",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Same FieldName as the scan set's Measured - Density. Only one of the two exists per
			// instance.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Density",
				ColumnName = "Density",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Measured - Delta L",
				ColumnName = "DeltaL",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Measured - Delta a",
				ColumnName = "Deltaa",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Measured - Delta b",
				ColumnName = "Deltab",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Measured - Delta C",
				ColumnName = "DeltaC",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Measured - Delta H",
				ColumnName = "DeltaH",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Sample Measured - Delta E",
				ColumnName = "DeltaE",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Measured - Delta Density",
				ColumnName = "DeltaD",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Std_ block: each entry is a Decimal criterion, order-by key and output in Advanced
			// mode, named identically in FieldName and ColumnName.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_L",
				ColumnName = "Std_L",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_a",
				ColumnName = "Std_a",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_b",
				ColumnName = "Std_b",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_C",
				ColumnName = "Std_C",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_H",
				ColumnName = "Std_H",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_Density",
				ColumnName = "Std_Density",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_DeltaL",
				ColumnName = "Std_DeltaL",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_Deltaa",
				ColumnName = "Std_Deltaa",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_Deltab",
				ColumnName = "Std_Deltab",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_DeltaC",
				ColumnName = "Std_DeltaC",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_DeltaH",
				ColumnName = "Std_DeltaH",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_DeltaE",
				ColumnName = "Std_DeltaE",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Std_DeltaD",
				ColumnName = "Std_DeltaD",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			// Set_ block, laid out the same way as the Std_ block above.
			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_L",
				ColumnName = "Set_L",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_a",
				ColumnName = "Set_a",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_b",
				ColumnName = "Set_b",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_C",
				ColumnName = "Set_C",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_H",
				ColumnName = "Set_H",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_Density",
				ColumnName = "Set_Density",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_DeltaL",
				ColumnName = "Set_DeltaL",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_Deltaa",
				ColumnName = "Set_Deltaa",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_Deltab",
				ColumnName = "Set_Deltab",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_DeltaC",
				ColumnName = "Set_DeltaC",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_DeltaH",
				ColumnName = "Set_DeltaH",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_DeltaE",
				ColumnName = "Set_DeltaE",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Set_DeltaD",
				ColumnName = "Set_DeltaD",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "Notes",
				ColumnName = "Notes",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});

			fieldInfoList.Add(new QueryFieldInfo()
			{
				FieldName = "IsPaper",
				ColumnName = "IsPaper",
				QueryDataType = QueryFieldDataType.Decimal,
				InputType = QueryFieldInputType.Value,
				Options = null,
				TableName = "JobSpotSample",
				CanBeCriteria = true,
				CanBeOrderBy = true,
				CanBeOutput = true,
				Category = "Measured",
				CriteriaQueryMode = QueryMode.Advanced,
				ReturnQueryMode = QueryMode.Advanced
			});
		}

		/// <summary>
		/// Adds one entry per item of jobCustomFieldData.FieldTypes, in array order, all in table
		/// JobField and so suffixed Mea by the generators. jobCustomFieldData and its FieldTypes
		/// must be non-null; an empty array adds nothing. Only CUSTOM field types can be criteria,
		/// order-by keys or outputs, and they go in "Custom Fields". Every other JobFieldType goes
		/// in "ColorDrive Fields", which the name lookups skip.
		/// </summary>
		void FillJobCustomFields (ref List<QueryFieldInfo> fieldInfoList, JobCustomFieldData jobCustomFieldData)
		{
			for (int i = 0; i < jobCustomFieldData.FieldTypes.Length; i++)
			{
				// FieldName gets a trailing "*", so a custom field named "Job Name" becomes "Job
				// Name*" and does not collide with the built-in entry. InputType: Editable with at
				// least one value gives ValueOption, values without Editable give Option, and no
				// values gives Value. These are the only entries in this class given an Id, which
				// GetOutputFieldList and GetOrderByFieldList pass on.
				QueryFieldInfo fieldInfo = new QueryFieldInfo()
				{
					FieldName = $"{jobCustomFieldData.FieldTypes[i].Name}*",
					ColumnName = jobCustomFieldData.GetCustomFieldColName(jobCustomFieldData.FieldTypes[i]),
					Id = jobCustomFieldData.FieldTypes[i].Id,
					QueryDataType = QueryFieldDataType.String,
					InputType = jobCustomFieldData.FieldTypes[i].Editable && jobCustomFieldData.FieldTypes[i].Values != null && jobCustomFieldData.FieldTypes[i].Values.Length > 0 ? QueryFieldInputType.ValueOption : jobCustomFieldData.FieldTypes[i].Values != null && jobCustomFieldData.FieldTypes[i].Values.Length > 0 ? QueryFieldInputType.Option : QueryFieldInputType.Value,
					Options = GetFieldTypeValues(jobCustomFieldData.FieldTypes[i]),
					TableName = "JobField",
					CanBeCriteria = jobCustomFieldData.FieldTypes[i].JobFieldType == JobFieldType.CUSTOM,
					CanBeOrderBy = jobCustomFieldData.FieldTypes[i].JobFieldType == JobFieldType.CUSTOM,
					CanBeOutput = jobCustomFieldData.FieldTypes[i].JobFieldType == JobFieldType.CUSTOM,
					Category = jobCustomFieldData.FieldTypes[i].JobFieldType == JobFieldType.CUSTOM ? "Custom Fields" : "ColorDrive Fields",
					IsEditable = jobCustomFieldData.FieldTypes[i].Editable,
					CriteriaQueryMode = QueryMode.Basic | QueryMode.Advanced,
					ReturnQueryMode = QueryMode.Basic | QueryMode.Advanced
				};

				fieldInfoList.Add(fieldInfo);
			}
		}

		/// <summary>
		/// Stamps a rank from 1 to 10 on each entry by its Category text, without moving entries.
		/// Matching is exact and case-sensitive. Example: a "Tolerance" entry gets 8, so
		/// GetQueryCategoryList lists Tolerance after Measurement Info (7).
		/// </summary>
		void OrderCategory ()
		{
			for (int i = 0; i < FieldInfoList.Count; i++)
			{
				switch (FieldInfoList[i].Category)
				{
					case "Job Info":
						FieldInfoList[i].CategoryOrder = 1;
						break;

					case "Custom Fields":
						FieldInfoList[i].CategoryOrder = 2;
						break;

					case "Reference":
						FieldInfoList[i].CategoryOrder = 3;
						break;

					case "Measured":
						FieldInfoList[i].CategoryOrder = 4;
						break;

					case "Color Bar":
						FieldInfoList[i].CategoryOrder = 5;
						break;

					case "Groups":
						FieldInfoList[i].CategoryOrder = 6;
						break;

					case "Measurement Info":
						FieldInfoList[i].CategoryOrder = 7;
						break;

					case "Tolerance":
						FieldInfoList[i].CategoryOrder = 8;
						break;

					case "ColorDrive Fields":
						FieldInfoList[i].CategoryOrder = 9;
						break;

					// Catches every Category not listed, such as "Ref Data" or "Color Bar Info",
					// and also a null Category, since a switch on a null string falls to default.
					default:
						FieldInfoList[i].CategoryOrder = 10;
						break;
				}
			}
		}

		/// <summary>
		/// Sets ColumnIndex to the entry's 0-based position; for example, the third entry gets 2.
		/// Nothing later reorders FieldInfoList, so ColumnIndex stays equal to the entry's index in
		/// it.
		/// </summary>
		void AddColumnIndex (ref List<QueryFieldInfo> fieldInfoList)
		{
			for (int i = 0; i < fieldInfoList.Count; i++)
			{
				fieldInfoList[i].ColumnIndex = i;
			}
		}

		/// <summary>
		/// field must be non-null. Returns null when Values is null or empty, and the custom entry
		/// then carries null Options.
		/// </summary>
		public static List<QueryFieldId> GetFieldTypeValues(FieldType field)
		{
			List<QueryFieldId> optionsList = new List<QueryFieldId>();

			// The trimmed, non-blank values are gathered only to test that at least one exists. If
			// none does, as with Values { " ", "" }, the result is an empty list, not null.
			if (field.Values != null && field.Values.Length > 0)
			{
				List<string> valueList = new List<string>();

				for (int j = 0; j < field.Values.Length; j++)
				{
					if (field.Values[j].Trim().Length > 0)
					{
						valueList.Add(field.Values[j].Trim());
					}
				}

				if (valueList.Count > 0)
				{
					// One option per entry of Values, with only Name set, so each option's Id
					// keeps its default.
					for (int j = 0; j < field.Values.Length; j++)
					{
						QueryFieldId option = new QueryFieldId()
						{
							Name = field.Values[j]
						};

						optionsList.Add(option);
					}
				}

				return optionsList;
			}

			return null;
		}

		/// <summary>
		/// Get list of QueryFieldInfo that can be criteria
		/// </summary>
		public List<QueryFieldInfo> GetCriteriaFieldList()
		{
			// Returns the same QueryFieldInfo instances, not copies, in ColumnIndex order, so
			// changes made through the result show up in FieldInfoList.
			List<QueryFieldInfo> criteriaFieldList = new List<QueryFieldInfo>();

			foreach(QueryFieldInfo fieldInfo in FieldInfoList)
			{
				if (fieldInfo.CanBeCriteria)
				{
					criteriaFieldList.Add(fieldInfo);
				}
			}

			return criteriaFieldList;
		}

		/// <summary>
		/// Projects each output entry to a QueryFieldId with Name set to FieldName and Id set to
		/// Id. Since only custom fields receive an Id here, built-in entries carry the default.
		/// Order follows FieldInfoList, and both Roll Distance entries appear under their own
		/// names.
		/// </summary>
		public List<QueryFieldId> GetOutputFieldList()
		{
			List<QueryFieldId> criteriaFieldList = new List<QueryFieldId>();

			foreach (QueryFieldInfo fieldInfo in FieldInfoList)
			{
				if (fieldInfo.CanBeOutput)
				{
					criteriaFieldList.Add(new QueryFieldId()
					{
						Name = fieldInfo.FieldName,
						Id = fieldInfo.Id
					});
				}
			}

			return criteriaFieldList;
		}

		/// <summary>
		/// Same projection as GetOutputFieldList, but filtered on CanBeOrderBy. Average Job Score,
		/// which is output-only, therefore appears there but not here.
		/// </summary>
		public List<QueryFieldId> GetOrderByFieldList()
		{
			List<QueryFieldId> criteriaFieldList = new List<QueryFieldId>();

			foreach (QueryFieldInfo fieldInfo in FieldInfoList)
			{
				if (fieldInfo.CanBeOrderBy)
				{
					criteriaFieldList.Add(new QueryFieldId()
					{
						Name = fieldInfo.FieldName,
						Id = fieldInfo.Id
					});
				}
			}

			return criteriaFieldList;
		}

		public List<QueryFieldId> GetGroupList ()
		{
			// Both table sets add an entry with ColumnName "GroupList", so Find locates the Group
			// entry in either mode.
			QueryFieldInfo groupList = FieldInfoList.Find(x => x.ColumnName == "GroupList");
			List<QueryFieldId> optionsDetailsList = new List<QueryFieldId>();

			if (groupList.Options == null)
			{
				return null;
			}

			// Returns fresh QueryFieldId copies of the group options, so callers can change them
			// without touching the entry's Options. An empty group array yields an empty list.
			foreach (QueryFieldId fieldId in groupList.Options)
			{
				QueryFieldId newFieldId = new QueryFieldId()
				{
					Id = fieldId.Id,
					Name = fieldId.Name
				};

				optionsDetailsList.Add(newFieldId);
			}

			return optionsDetailsList;
		}

		/// <summary>
		/// gets the operator list based on the QueryFieldDataType
		/// </summary>
		public List<QueryOperatorStruct> GetOperatorList(QueryFieldInfo qfi)
		{
			// Chooses operators from qfi.QueryDataType alone; the entry's flags and InputType are
			// not consulted. Bool and Enum get Equals and NotEquals. DateTime, DateTimeString,
			// Decimal and Int add Between, GreaterThan and LessThan. String gets Equals,
			// NotEquals, Contains, NotContains and StartsWith. Any other data type returns an
			// empty list. Each Name is the operator's Description text, or its member name when it
			// has none.
			List<QueryOperatorStruct> operatorList = new List<QueryOperatorStruct>();

			if (qfi.QueryDataType == QueryFieldDataType.Bool)
			{
				QueryOperatorStruct operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.Equals),
					QueryOperatorType = QueryOperatorType.Equals
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.NotEquals),
					QueryOperatorType = QueryOperatorType.NotEquals
				};

				operatorList.Add(operatorType);
			}
			else if (qfi.QueryDataType == QueryFieldDataType.DateTime)
			{
				// The order added here (Equals, NotEquals, Between, GreaterThan, LessThan) is the
				// order callers receive, and the same order is used for every range-capable type.
				QueryOperatorStruct operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.Equals),
					QueryOperatorType = QueryOperatorType.Equals
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.NotEquals),
					QueryOperatorType = QueryOperatorType.NotEquals
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.Between),
					QueryOperatorType = QueryOperatorType.Between
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.GreaterThan),
					QueryOperatorType = QueryOperatorType.GreaterThan
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.LessThan),
					QueryOperatorType = QueryOperatorType.LessThan
				};

				operatorList.Add(operatorType);
			}
			else if (qfi.QueryDataType == QueryFieldDataType.DateTimeString)
			{
				// DateTimeString gets the DateTime operator set even though its generated property
				// is a string.
				QueryOperatorStruct operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.Equals),
					QueryOperatorType = QueryOperatorType.Equals
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.NotEquals),
					QueryOperatorType = QueryOperatorType.NotEquals
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.Between),
					QueryOperatorType = QueryOperatorType.Between
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.GreaterThan),
					QueryOperatorType = QueryOperatorType.GreaterThan
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.LessThan),
					QueryOperatorType = QueryOperatorType.LessThan
				};

				operatorList.Add(operatorType);
			}
			else if (qfi.QueryDataType == QueryFieldDataType.Decimal)
			{
				QueryOperatorStruct operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.Equals),
					QueryOperatorType = QueryOperatorType.Equals
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.NotEquals),
					QueryOperatorType = QueryOperatorType.NotEquals
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.Between),
					QueryOperatorType = QueryOperatorType.Between
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.GreaterThan),
					QueryOperatorType = QueryOperatorType.GreaterThan
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.LessThan),
					QueryOperatorType = QueryOperatorType.LessThan
				};

				operatorList.Add(operatorType);
			}
			else if (qfi.QueryDataType == QueryFieldDataType.Enum)
			{
				// Enum values allow only equality tests; no range operators are offered even
				// though their options carry integer Ids.
				QueryOperatorStruct operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.Equals),
					QueryOperatorType = QueryOperatorType.Equals
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.NotEquals),
					QueryOperatorType = QueryOperatorType.NotEquals
				};

				operatorList.Add(operatorType);
			}
			else if (qfi.QueryDataType == QueryFieldDataType.Int)
			{
				QueryOperatorStruct operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.Equals),
					QueryOperatorType = QueryOperatorType.Equals
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.NotEquals),
					QueryOperatorType = QueryOperatorType.NotEquals
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.Between),
					QueryOperatorType = QueryOperatorType.Between
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.GreaterThan),
					QueryOperatorType = QueryOperatorType.GreaterThan
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.LessThan),
					QueryOperatorType = QueryOperatorType.LessThan
				};

				operatorList.Add(operatorType);
			}
			else if (qfi.QueryDataType == QueryFieldDataType.String)
			{
				// String is the only type given the text-matching operators Contains, NotContains
				// and StartsWith.
				QueryOperatorStruct operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.Equals),
					QueryOperatorType = QueryOperatorType.Equals
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.NotEquals),
					QueryOperatorType = QueryOperatorType.NotEquals
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.Contains),
					QueryOperatorType = QueryOperatorType.Contains
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.NotContains),
					QueryOperatorType = QueryOperatorType.NotContains
				};

				operatorList.Add(operatorType);

				operatorType = new QueryOperatorStruct()
				{
					Name = QueryFieldDataTypeDescription(QueryOperatorType.StartsWith),
					QueryOperatorType = QueryOperatorType.StartsWith
				};

				operatorList.Add(operatorType);
			}

			return operatorList;
		}

		/// <summary>
		/// Returns the first entry, in list order, whose ColumnName matches exactly (ordinal,
		/// case-sensitive), skipping "ColorDrive Fields" entries; returns null when nothing
		/// matches. ColumnNames repeat across tables, so for "L" the reference entry is returned
		/// because it is added before the measured one.
		/// </summary>
		public QueryFieldInfo GetFieldInfoFromColumnName (string ColumnName)
		{
			return FieldInfoList.Find(x => (x.ColumnName == ColumnName) && (x.Category != "ColorDrive Fields"));
		}

		/// <summary>
		/// Exact FieldName match: first hit, ColorDrive fields excluded, null when absent. Custom
		/// field names carry the trailing "*", so callers must include it.
		/// </summary>
		public QueryFieldInfo GetFieldInfoFromFieldName(string FieldName)
		{
			return FieldInfoList.Find(x => (x.FieldName == FieldName) && (x.Category != "ColorDrive Fields"));
		}

		/// <summary>
		/// Despite the parameter name, GetOperatorList passes QueryOperatorType values here.
		/// Reflection finds the enum field by the value's name, so the value must be a single named
		/// member for GetField to find it.
		/// </summary>
		public string QueryFieldDataTypeDescription(Enum QueryFieldDataType)
		{
			DescriptionAttribute[] attributes = (DescriptionAttribute[])
				QueryFieldDataType.GetType().GetField(QueryFieldDataType.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
			// The first DescriptionAttribute's text is used when present; otherwise the member
			// name is returned.
			if (attributes.Length > 0)
			{
				return attributes[0].Description;
			}
			return QueryFieldDataType.ToString();
		}

		/// <summary>
		/// Builds one group per distinct Category. Categories come in CategoryOrder order, with
		/// ties (such as the rank-10 ones) kept in first-appearance order because OrderBy is
		/// stable. Each group's Fields are the matching entries in FieldInfoList order, hidden ones
		/// included. A category with no entries is absent; for example, with no CUSTOM field types
		/// there is no "Custom Fields" group. FieldInfoList itself is not reordered.
		/// </summary>
		public List<QueryFieldCategory> GetQueryCategoryList()
		{
			List<string> categoryList = new List<string>();

			foreach (QueryFieldInfo field in FieldInfoList.OrderBy(f => f.CategoryOrder).ToList())
			{
				if (!categoryList.Contains(field.Category))
				{
					categoryList.Add(field.Category);
				}
			}

			List<QueryFieldCategory> queryFieldCategoryList = new List<QueryFieldCategory>();

			foreach (string category in categoryList)
			{
				QueryFieldCategory queryFieldCategory = new QueryFieldCategory()
				{
					Category = category,
					Fields = FieldInfoList.FindAll(x => x.Category == category)
				};

				queryFieldCategoryList.Add(queryFieldCategory);
			}

			return queryFieldCategoryList;
		}

		/// <summary>
		/// Generates C# source fragments as text: property declarations, per-row load assignments,
		/// Has flags, and the logic that sets those flags. It covers only output fields. Each
		/// property is named ColumnName plus "Ref" for JobPatchRef or JobSpotReference, or "Mea" for any other table, so
		/// column L from JobScanPatch becomes LMea and HasLMea. A data type not matched below still
		/// gets its Has flag but no property.
		/// </summary>
		public Tuple<string, string, string, string> CreateLoadObject(List<QueryFieldInfo> fieldInfoList)
		{
			// The generated text uses names it never declares (dr, MyObject, Helper, myChromaQA,
			// returnList, CultureInfo), so it compiles only where those exist. Rows are read by
			// ColumnName plus suffix, so the query's result columns must carry that alias, for
			// example dr["LMea"].
			StringBuilder loadVariables = new StringBuilder();
			StringBuilder loadLogic = new StringBuilder();
			StringBuilder loadCheckVariables = new StringBuilder();
			StringBuilder loadCheckLogic = new StringBuilder();
			// Roll Distance (ft) and (m) both read column RollDistance_mm, so its property is
			// generated once.
			HashSet<string> properties = new HashSet<string>();

			for (int i = 0; i < fieldInfoList.Count; i++)
			{
				if (fieldInfoList[i].CanBeOutput)
				{
					var patchRef = (fieldInfoList[i].TableName == "JobPatchRef" || fieldInfoList[i].TableName == "JobSpotReference") ? "Ref" : "Mea";
					// Add returns false for a name already generated, so the later field is
					// skipped entirely, Has flag included. The first field with a given name
					// therefore decides the property type.
					if (!properties.Add(fieldInfoList[i].ColumnName + patchRef))
						continue;

					if (fieldInfoList[i].QueryDataType == QueryFieldDataType.Bool)
					{
						loadVariables.Append("public bool? " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						// Every assignment tests for DBNull first and stores null otherwise. The
						// Bool and Int conversions use CultureInfo.InvariantCulture.
						loadLogic.Append("MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"] != DBNull.Value ?  (bool?)(Convert.ToBoolean(dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"], CultureInfo.InvariantCulture)) : null;\n");
					}
					else if (fieldInfoList[i].QueryDataType == QueryFieldDataType.DateTime)
					{
						loadVariables.Append("public DateTime? " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						// DateTime cells go through Helper.ConvertTimeFromUtc2 together with
						// myChromaQA before being stored.
						loadLogic.Append("MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"] != DBNull.Value ?   (DateTime?) Helper.ConvertTimeFromUtc2(myChromaQA,dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"])  : null;\n");
					}
					else if (fieldInfoList[i].QueryDataType == QueryFieldDataType.DateTimeString)
					{
						loadVariables.Append("public string " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						loadLogic.Append("MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"] != DBNull.Value ?   dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"].ToString() : null;\n");
					}
					else if (fieldInfoList[i].QueryDataType == QueryFieldDataType.Decimal)
					{
						loadVariables.Append("public double? " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						loadLogic.Append("MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"] != DBNull.Value ?   (double?)Convert.ToDouble(dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"]) : null;\n");
					}
					else if (fieldInfoList[i].QueryDataType == QueryFieldDataType.Enum)
					{
						// The property type is EnumName followed by "?". Values are parsed with
						// Enum.Parse from the cell's string form, which accepts a member name or
						// its numeric text, so EnumName must name a type visible to the generated
						// code.
						loadVariables.Append("public " + fieldInfoList[i].EnumName + "? " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						loadLogic.Append("MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"] != DBNull.Value ?   (" + fieldInfoList[i].EnumName + "?) Enum.Parse(typeof(" + fieldInfoList[i].EnumName + "),dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"].ToString()) : null;\n");
					}
					else if (fieldInfoList[i].QueryDataType == QueryFieldDataType.Int)
					{
						loadVariables.Append("public int? " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						loadLogic.Append("MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"] != DBNull.Value ?   (int?)Convert.ToInt32(dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"], CultureInfo.InvariantCulture) : null;\n");
					}
					else if (fieldInfoList[i].QueryDataType == QueryFieldDataType.String)
					{
						loadVariables.Append("public string " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						loadLogic.Append("MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"] != DBNull.Value ?   dr[\"" + fieldInfoList[i].ColumnName + patchRef + "\"].ToString() : null;\n");
					}

					// Emitted for every output field that passed the duplicate check, whatever its
					// data type. The generated test appends the same suffix to each returnList
					// entry's ColumnName and to this field's name, so it matches on ColumnName
					// alone; for example, HasLMea is set by any entry whose ColumnName is "L".
					loadCheckVariables.Append("public bool Has" + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
					loadCheckLogic.Append("Has" + fieldInfoList[i].ColumnName + patchRef + " = returnList.Find( x=> x.ColumnName + \"" + patchRef + "\" == \"" + fieldInfoList[i].ColumnName + patchRef + "\") != null; \n");
				}
			}

			// Tuple order: property declarations, load assignments, Has declarations, Has logic.
			return new Tuple<string, string, string, string>(loadVariables.ToString(), loadLogic.ToString(), loadCheckVariables.ToString(), loadCheckLogic.ToString());
		}

		/// <summary>
		/// Variant of CreateLoadObject that returns each fragment as a list of strings, plus a
		/// field list. The loader it produces loops over the DataRow's columns and switches on each
		/// column name, so result columns must be named by FieldName, and a row only needs the
		/// columns it has. Output FieldNames must be unique, since each becomes a case label and
		/// duplicate labels do not compile. String and DateTimeString cells that are DBNull become
		/// an empty string here.
		/// </summary>
		public Tuple<List<string>, List<string>, List<string>, List<string>, List<string>>
			CreateLoadObjectLists(List<QueryFieldInfo> fieldInfoList)
		{
			List<string> loadVariables = new List<string>();
			List<string> loadLogic = new List<string>();
			List<string> loadCheckVariables = new List<string>();
			List<string> loadCheckLogic = new List<string>();
			// Starts with a header line, then one "FieldName,ColumnName" line per output field in
			// list order, for example "Reference - L,L".
			List<string> FieldDict = new List<string>();

			// Roll Distance (ft) and (m) both read column RollDistance_mm: each keeps its case, but
			// they share one property and one Has flag, which either of them sets.
			HashSet<string> properties = new HashSet<string>();

			FieldDict.Add("Field Name, Column Name");
			// Opens a for loop and a switch that the default entry added after the loop closes.
			// The loadLogic entries form valid code only when joined in order.
			loadLogic.Add(@"for (int i = 0; i < dr.Table.Columns.Count; i++)
                  {
                    switch (dr.Table.Columns[i].ColumnName)
                    {");

			for (int i = 0; i < fieldInfoList.Count; i++)
			{
				if (fieldInfoList[i].CanBeOutput)
				{
					var patchRef = (fieldInfoList[i].TableName == "JobPatchRef" || fieldInfoList[i].TableName == "JobSpotReference") ? "Ref" : "Mea";
					// True for a field whose property name was already seen. Unlike
					// CreateLoadObject, that field is still processed so its own column gets a
					// case label.
					bool repeated = !properties.Add(fieldInfoList[i].ColumnName + patchRef);

					// A repeated field produces a declaration string identical to the first one,
					// which the Distinct call at the end collapses.
					if (fieldInfoList[i].QueryDataType == QueryFieldDataType.Bool)
					{
						loadVariables.Add("public bool? " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						loadLogic.Add("case \"" + fieldInfoList[i].FieldName + "\":\n" + "MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].FieldName + "\"] != DBNull.Value ?  (bool?)(Convert.ToBoolean(dr[\"" + fieldInfoList[i].FieldName + "\"], CultureInfo.InvariantCulture)) : null;\n\nbreak;\n");
					}
					else if (fieldInfoList[i].QueryDataType == QueryFieldDataType.DateTime)
					{
						loadVariables.Add("public DateTime? " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						// Calls ConvertTimeFromUtc2 without the Helper prefix that
						// CreateLoadObject uses, so the generated context must provide it
						// directly.
						loadLogic.Add("case \"" + fieldInfoList[i].FieldName + "\":\n" + "MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].FieldName + "\"] != DBNull.Value ?  (DateTime?) ConvertTimeFromUtc2(myChromaQA,dr[\"" + fieldInfoList[i].FieldName + "\"])  : null;\n\nbreak;\n");
					}
					else if (fieldInfoList[i].QueryDataType == QueryFieldDataType.DateTimeString)
					{
						loadVariables.Add("public string " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						loadLogic.Add("case \"" + fieldInfoList[i].FieldName + "\":\n" + "MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].FieldName + "\"] != DBNull.Value ?   dr[\"" + fieldInfoList[i].FieldName + "\"].ToString() : \"\";\n\nbreak;\n");
					}
					else if (fieldInfoList[i].QueryDataType == QueryFieldDataType.Decimal)
					{
						loadVariables.Add("public double? " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						loadLogic.Add("case \"" + fieldInfoList[i].FieldName + "\":\n" + "MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].FieldName + "\"] != DBNull.Value ?   (double?)Convert.ToDouble(dr[\"" + fieldInfoList[i].FieldName + "\"]) : null;\n\nbreak;\n");
					}
					else if (fieldInfoList[i].QueryDataType == QueryFieldDataType.Enum)
					{
						loadVariables.Add("public " + fieldInfoList[i].EnumName + "? " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						loadLogic.Add("case \"" + fieldInfoList[i].FieldName + "\":\n" + "MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].FieldName + "\"] != DBNull.Value ?  (" + fieldInfoList[i].EnumName + "?) Enum.Parse(typeof(" + fieldInfoList[i].EnumName + "),dr[\"" + fieldInfoList[i].FieldName + "\"].ToString()) : null;\n\nbreak;\n");
					}
					else if (fieldInfoList[i].QueryDataType == QueryFieldDataType.Int)
					{
						loadVariables.Add("public int? " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						// Roll Distance (ft) and (m) both land in this branch and assign
						// RollDistance_mmMea. When a row has both columns, the one later in the
						// table's column order leaves its value.
						loadLogic.Add("case \"" + fieldInfoList[i].FieldName + "\":\n" + "MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].FieldName + "\"] != DBNull.Value ?   (int?)Convert.ToInt32(dr[\"" + fieldInfoList[i].FieldName + "\"], CultureInfo.InvariantCulture) : null;\n\nbreak;\n");
					}
					else if (fieldInfoList[i].QueryDataType == QueryFieldDataType.String)
					{
						loadVariables.Add("public string " + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
						loadLogic.Add("case \"" + fieldInfoList[i].FieldName + "\":\n" + "MyObject." + fieldInfoList[i].ColumnName + patchRef + " = dr[\"" + fieldInfoList[i].FieldName + "\"] != DBNull.Value ?   dr[\"" + fieldInfoList[i].FieldName + "\"].ToString() : \"\";\n\nbreak;\n");
					}

					// Only the first field declares HasX; a repeated one ORs its own result into
					// it with |=, so HasRollDistance_mmMea is true when either Roll Distance field
					// was requested. Here returnList entries are compared by Name against
					// FieldName, not by ColumnName.
					if (!repeated)
						loadCheckVariables.Add("public bool Has" + fieldInfoList[i].ColumnName + patchRef + " {get; set;}\n");
					loadCheckLogic.Add("Has" + fieldInfoList[i].ColumnName + patchRef + (repeated ? " |= " : " = ") + "returnList.Find( x=> x.Name == \"" + fieldInfoList[i].FieldName + "\") != null; \n");

					// Written for every output field, repeated ones included, so both Roll
					// Distance lines appear.
					FieldDict.Add(fieldInfoList[i].FieldName + "," + fieldInfoList[i].ColumnName);
				}
			}

			// Closes the switch and the for loop opened before the field loop.
			loadLogic.Add("default:\n" + "break;\n" + "}\n" + "}\n");
			// Only loadVariables goes through Distinct; the other lists keep one entry per output
			// field.
			return new Tuple<List<string>, List<string>, List<string>, List<string>, List<string>>(loadVariables.Distinct().ToList(), loadLogic, loadCheckVariables, loadCheckLogic, FieldDict);
		}

		public QueryFieldInfo GetQueryFieldInfoFromFieldName (string fieldName)
		{
			// Same lookup as GetFieldInfoFromFieldName: exact match, first hit, ColorDrive fields
			// skipped, null when absent.
			return FieldInfoList.Find(x => (x.FieldName == fieldName) && (x.Category != "ColorDrive Fields"));
		}

		public void DisplayToVal(List<QueryFieldId> displayList, List<QueryFieldId> d)
		{
		}

		/// <summary>
		/// Returns a new list on each call, pairing Name strings with labels for the Patch Category
		/// options; the G7 entry has Show set to false. GetDisplayName matches on Name, so these
		/// Names must equal the option names to get a label.
		/// </summary>
		public static List<QueryFieldId> PatchTypeDetailDisplay ()
		{
			return new List<QueryFieldId>()
			{
				new QueryFieldId(){DisplayName = "Solid", Name = "PATCH_TYPE_SOLIDS"},
				new QueryFieldId(){DisplayName = "Tint", Name = "PATCH_TYPE_TINTS"},
				new QueryFieldId(){DisplayName = "Overprint", Name = "PATCH_TYPE_OVERPRINTS"},
				new QueryFieldId(){DisplayName = "GrayBalance", Name = "PATCH_TYPE_GRAYBAL"},
				new QueryFieldId(){DisplayName = "G7", Name = "PATCH_TYPE_G7", Show = false},
				new QueryFieldId(){DisplayName = "Substrate", Name = "PATCH_TYPE_SUBSTRATE" }
			};
		}

		/// <summary>
		/// Short codes mapped to labels, for example "CM" to "CM (Blue)". Every entry from CMYK
		/// onward has Show set to false. Each call returns a new list.
		/// </summary>
		public static List<QueryFieldId> PatchTypeDisplay()
		{
			return new List<QueryFieldId>()
			{
				new QueryFieldId(){ DisplayName = "Solid", Name = "SD" },
				new QueryFieldId(){ DisplayName = "Tint", Name = "DP" },
				new QueryFieldId(){ DisplayName = "CM (Blue)", Name = "CM" },
				new QueryFieldId(){ DisplayName = "CY (Green)", Name = "CY" },
				new QueryFieldId(){ DisplayName = "MY (Red)", Name = "MY" },
				new QueryFieldId(){ DisplayName = "Balance", Name = "BAL" },
				new QueryFieldId(){ DisplayName = "Paper", Name = "PAP" },
				new QueryFieldId(){ DisplayName = "CMYK", Name = "CMYK", Show = false },
				new QueryFieldId(){ DisplayName = "HC CMY", Name = "HC_CMY", Show = false },
				new QueryFieldId(){ DisplayName = "HC K", Name = "HC_K", Show = false },
				new QueryFieldId(){ DisplayName = "HR CMY", Name = "HR_CMY", Show = false },
				new QueryFieldId(){ DisplayName = "HR K", Name = "HR_K", Show = false },
				new QueryFieldId(){ DisplayName = "HR CMY", Name = "HR_CMY", Show = false },
				new QueryFieldId(){ DisplayName = "HR K", Name = "HR_K", Show = false },
				new QueryFieldId(){ DisplayName = "SC CMY", Name = "SC_CMY", Show = false },
				new QueryFieldId(){ DisplayName = "SC K", Name = "SC_K", Show = false },
				new QueryFieldId(){ DisplayName = "All", Name = "All", Show = false }
			};
		}

		/// <summary>
		/// Mostly identity labels; the overprint, gray and substrate entries differ. For example,
		/// GetDisplayName("CMY50", ColorTypeDisplay()) returns "50% CMY". Only Undefined has Show
		/// set to false.
		/// </summary>
		public static List<QueryFieldId> ColorTypeDisplay()
		{
			return new List<QueryFieldId>()
			{
				new QueryFieldId(){ DisplayName = "C", Name = "C" },
				new QueryFieldId(){ DisplayName = "M", Name = "M" },
				new QueryFieldId(){ DisplayName = "Y", Name = "Y" },
				new QueryFieldId(){ DisplayName = "K", Name = "K" },
				new QueryFieldId(){ DisplayName = "P5", Name = "P5" },
				new QueryFieldId(){ DisplayName = "P6", Name = "P6" },
				new QueryFieldId(){ DisplayName = "P7", Name = "P7" },
				new QueryFieldId(){ DisplayName = "P8", Name = "P8" },
				new QueryFieldId(){ DisplayName = "S1", Name = "S1" },
				new QueryFieldId(){ DisplayName = "S2", Name = "S2" },
				new QueryFieldId(){ DisplayName = "S3", Name = "S3" },
				new QueryFieldId(){ DisplayName = "S4", Name = "S4" },
				new QueryFieldId(){ DisplayName = "S5", Name = "S5" },
				new QueryFieldId(){ DisplayName = "S6", Name = "S6" },
				new QueryFieldId(){ DisplayName = "S7", Name = "S7" },
				new QueryFieldId(){ DisplayName = "S8", Name = "S8" },
				new QueryFieldId(){ DisplayName = "100% CM", Name = "CM" },
				new QueryFieldId(){ DisplayName = "100% CY", Name = "CY" },
				new QueryFieldId(){ DisplayName = "100% MY", Name = "MY" },
				new QueryFieldId(){ DisplayName = "100% CMY", Name = "CMY" },
				new QueryFieldId(){ DisplayName = "25% CMY", Name = "CMY25" },
				new QueryFieldId(){ DisplayName = "50% CMY", Name = "CMY50" },
				new QueryFieldId(){ DisplayName = "75% CMY", Name = "CMY75" },
				new QueryFieldId(){ DisplayName = "Substrate", Name = "Substrate" },
				new QueryFieldId(){ DisplayName = "Undefined", Name = "Undefined", Show = false },
			};
		}

		/// <summary>
		/// Labels come from Job.JobTypeToString. The Name values are string literals rather than
		/// member ToString() results, so they must be kept equal to the JobType member names by
		/// hand for GetDisplayName to match the options from GetEnumList&lt;JobType&gt;. None has
		/// Show set to false.
		/// </summary>
		public static List<QueryFieldId> JobTypeDisplay()
		{
			return new List<QueryFieldId>()
			{
				new QueryFieldId(){ DisplayName = Job.JobTypeToString(JobType.None), Name = "None", Show = false },
				new QueryFieldId(){ DisplayName = Job.JobTypeToString(JobType.Basic), Name = "Basic" },
				new QueryFieldId(){ DisplayName = Job.JobTypeToString(JobType.SpectroEdge), Name = "SpectroEdge" },
				new QueryFieldId(){ DisplayName = Job.JobTypeToString(JobType.SpectroEdge2), Name = "SpectroEdge2" },
				new QueryFieldId(){ DisplayName = Job.JobTypeToString(JobType.DradeVio), Name = "DradeVio"},
				new QueryFieldId(){ DisplayName = Job.JobTypeToString(JobType.DatacolorPSeries), Name = "DatacolorPSeries" }
			};
		}

		/// <summary>
		/// Names come from the members' ToString(), so they follow any rename of the members. MAX
		/// has Show set to false.
		/// </summary>
		public static List<QueryFieldId> SpotColorToneValueDisplay()
		{
			return new List<QueryFieldId>()
			{
				new QueryFieldId(){ Name = $"{SpotColorToneValueType.Murray_Davis.ToString()}", DisplayName = "Murray_Davis" },
				new QueryFieldId(){ Name = $"{SpotColorToneValueType.SCTV_ISO_20654.ToString()}", DisplayName = "SCTV_ISO_20654" },
				new QueryFieldId(){ Name = $"{SpotColorToneValueType.MAX.ToString()}", DisplayName = "Max", Show = false }
			};
		}

		/// <summary>
		/// CIE_1931 is shown as "O2" and CIE_1964 as "O10"; Unknown and Max have Show set to false.
		/// </summary>
		public static List<QueryFieldId> ObserverDisplay()
		{
			return new List<QueryFieldId>()
			{
				new QueryFieldId(){ Name = $"{ObserverType.Unknown.ToString()}", DisplayName = "NONE", Show = false },
				new QueryFieldId(){ Name = $"{ObserverType.CIE_1931.ToString()}", DisplayName = "O2" },
				new QueryFieldId(){ Name = $"{ObserverType.CIE_1964.ToString()}", DisplayName = "O10" },
				new QueryFieldId(){ Name = $"{ObserverType.Max.ToString()}", DisplayName = "Max", Show = false }
			};
		}

		/// <summary>
		/// CIE1976 is shown as "CIELAB" and CIE1994 as "CIE94". CIE_UV, CIE_99 and NOT_VALID have
		/// Show set to false.
		/// </summary>
		public static List<QueryFieldId> DeltaEFormulaTypeDisplay()
		{
			return new List<QueryFieldId>()
			{
				new QueryFieldId(){ Name = $"{DeltaEFormulaType.CIE1976.ToString()}", DisplayName = "CIELAB" },
				new QueryFieldId(){ Name = $"{DeltaEFormulaType.CMC.ToString()}", DisplayName = "CMC" },
				new QueryFieldId(){ Name = $"{DeltaEFormulaType.CIE1994.ToString()}", DisplayName = "CIE94" },
				new QueryFieldId(){ Name = $"{DeltaEFormulaType.CIE2000.ToString()}", DisplayName = "CIE2000" },
				new QueryFieldId(){ Name = $"{DeltaEFormulaType.CIE_UV.ToString()}", DisplayName = "CIE_UV", Show = false },
				new QueryFieldId(){ Name = $"{DeltaEFormulaType.CIE_99.ToString()}", DisplayName = "CIE_99", Show = false },
				new QueryFieldId(){ Name = $"{DeltaEFormulaType.NOT_VALID.ToString()}", DisplayName = "NOT_VALID", Show = false }
			};
		}

		/// <summary>
		/// NONE_FILTER is shown as "Spectral Density", and the status filters as ISO_I, ISO_T and
		/// ISO_E. This table is used by all three density filter entries.
		/// </summary>
		public static List<QueryFieldId> FilterTypeDisplay()
		{
			return new List<QueryFieldId>()
			{
				new QueryFieldId(){ Name = $"{FilterType.NONE_FILTER.ToString()}", DisplayName = "Spectral Density" },
				new QueryFieldId(){ Name = $"{FilterType.DIN16536.ToString()}", DisplayName = "DIN_16536" },
				new QueryFieldId(){ Name = $"{FilterType.DIN16536_NB.ToString()}", DisplayName = "DIN_16536_NB" },
				new QueryFieldId(){ Name = $"{FilterType.STATUS_I_FILTER.ToString()}", DisplayName = "ISO_I" },
				new QueryFieldId(){ Name = $"{FilterType.STATUS_T_FILTER.ToString()}", DisplayName = "ISO_T" },
				new QueryFieldId(){ Name = $"{FilterType.STATUS_E_FILTER.ToString()}", DisplayName = "ISO_E" }
			};
		}

		/// <summary>
		/// Returns the DisplayName of the first entry whose Name equals name exactly, or an empty
		/// string when none matches. displayList must be non-null. Example:
		/// GetDisplayName("CIE_1931", ObserverDisplay()) returns "O2".
		/// </summary>
		public static string GetDisplayName(string name, List<QueryFieldId> displayList)
		{
			string result = "";

			QueryFieldId d = displayList.Find(x => x.Name == name);

			if (d != null)
			{
				result = d.DisplayName;
			}

			return result;
		}
	}
}
