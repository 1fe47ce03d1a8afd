using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using Zalterix.ColorLibrary;

namespace Zalterix.Object
{
    /// <summary>
    /// A press job (or a job template): its colour bar, the standards and tolerances the patches are
    /// judged against, the measurement settings and the scans measured on press. Scan.Values holds
    /// one measured colour per colour bar patch, in patch order.
    /// </summary>
    [DataContract]
    public class Job : Base
    {
        public const int MAX_PROCESS_COLORS = 8;
        public const int MAX_SPOT_COLORS = 8;
        public const int MAX_COLORS = MAX_PROCESS_COLORS + MAX_SPOT_COLORS;
        public const int MAX_SCANS = 1000;
        /// <summary>
        /// Name of the job (and of its colour bar) that holds the custom TVI curves.
        /// </summary>
        public const string TVI_CURVES_JOB_NAME_PREFIX = "TVI Curves";

        // The global preference defaults: CMC l:c ratio and CIE2000 L, C, H factors. A job that
        // holds no factors for the formula asked about gets these.
        private static double[] s_defaultProcessCMCRatio = { 2.0, 1.0 };
        private static double[] s_defaultProcessLCHFactors = { 1.0, 1.0, 1.0 };
        private static double[] s_defaultSpotCMCRatio = { 2.0, 1.0 };
        private static double[] s_defaultSpotLCHFactors = { 1.0, 1.0, 1.0 };

        public static void SetDefaultProcessCMCRatio(double[] ratio) { s_defaultProcessCMCRatio = ratio; }
        public static void SetDefaultProcessLCHFactors(double[] factors) { s_defaultProcessLCHFactors = factors; }
        public static void SetDefaultSpotCMCRatio(double[] ratio) { s_defaultSpotCMCRatio = ratio; }
        public static void SetDefaultSpotLCHFactors(double[] factors) { s_defaultSpotLCHFactors = factors; }

        private static double[] defaultFactors(DeltaEFormulaType formula, double[] cmcRatio, double[] lchFactors)
        {
            if (formula == DeltaEFormulaType.CMC && cmcRatio != null) return cmcRatio;
            if (formula == DeltaEFormulaType.CIE2000 && lchFactors != null) return lchFactors;
            return new double[] { 1, 1, 1 };
        }

        [DataMember] public string Name { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public DateTime? ClientLastModified { get; set; }
        [DataMember] public bool IsTemplate { get; set; }
        [DataMember] public JobType JobType { get; set; }
        [DataMember] public Group[] Groups { get; set; }

        [DataMember] public ColorBar ColorBar { get; set; }
        [DataMember] public ColorObject[] Standards { get; set; }
        [DataMember] public Tolerance[] Tolerances { get; set; }
        [DataMember] public Scan[] Scans { get; set; }
        [DataMember] public SampleSet[] Sets { get; set; }

        [DataMember] public IlluminantType Illuminant { get; set; }
        [DataMember] public ObserverType Observer { get; set; }
        [DataMember] public MeasurementConditionType MeasurementCondition { get; set; }
        [DataMember] public FilterType DensityFilter { get; set; }
        [DataMember] public FilterType SpotDensityFilter { get; set; }

        [DataMember] public DeltaEFormulaType ProcessDeltaEFormula { get; set; }
        [DataMember] public DeltaEFormulaType SpotDeltaEFormula { get; set; }
        [DataMember] public DeltaEFormulaType G7DeltaEFormula { get; set; }
        [DataMember] public double[] ProcessDeltaEFormulaLCHFactors { get; set; }
        [DataMember] public double[] SpotDeltaEFormulaLCHFactors { get; set; }
        [DataMember] public double[] G7DeltaEFormulaLCHFactors { get; set; }

        [DataMember] public SpotColorToneValueType SpotColorToneValue { get; set; }
        [DataMember] public SpotColorToneValueType ProcessColorToneValue { get; set; }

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

        [DataMember] public bool IsSpotJob { get; set; }
        [DataMember] public int ColorCount { get; set; }
        [DataMember] public string SpectroXML { get; set; }

        [DataMember] public ScoreWeight ScoreWeights { get; set; }
        [DataMember] public string ScoreCardType { get; set; }
        [DataMember] public double MinPassingScore { get; set; }
        [DataMember] public JobCustomFieldData JobCustomFieldData { get; set; }
        [DataMember] public bool AllowOKSheet { get; set; }
        [DataMember] public bool EnableWarningThreshold { get; set; }
        [DataMember] public double SpecWarningThreshold { get; set; }
        [DataMember] public bool EnableColorDrive { get; set; }
        [DataMember] public string ColorDriveXmlT1Response { get; set; }
        [DataMember] public string ColorStandardFileName { get; set; }
        [DataMember] public bool ResetScanSubmitDates { get; set; }

        [DataMember] public string ProcessColorProfileName { get; set; }
        [DataMember] public int AniloxLutId { get; set; }

        private void init()
        {
            Id = -1;
            Name = string.Empty;
            UserName = string.Empty;
            ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            Groups = new Group[0];
            ColorBar = new ColorBar();
            Standards = new ColorObject[0];
            Tolerances = new Tolerance[0];
            Scans = new Scan[0];
            Sets = new SampleSet[0];
            ProcessDeltaEFormulaLCHFactors = new double[] { 1, 1, 1 };
            SpotDeltaEFormulaLCHFactors = new double[] { 1, 1, 1 };
            G7DeltaEFormulaLCHFactors = new double[] { 1, 1, 1 };
            ProcessColorProfileName = string.Empty;
            AniloxLutId = -1;
            SpectroXML = string.Empty;
            ScoreWeights = new ScoreWeight();
            ScoreCardType = string.Empty;
            JobCustomFieldData = new JobCustomFieldData();
            ColorDriveXmlT1Response = string.Empty;
            ColorStandardFileName = string.Empty;
        }

        public Job()
        {
            init();
        }

        /// <summary>
        /// A job row of a job list: only the header columns the row holds are read; colour bar,
        /// standards and scans stay empty until the full job is loaded.
        /// </summary>
        public static Job LoadLightObject(ChromaQA myChromaQA, DataRow dr)
        {
            Job job = new Job();
            DataColumnCollection cols = dr.Table.Columns;
            if (cols.Contains("Id") && dr["Id"] != DBNull.Value)
                job.Id = Convert.ToInt32(dr["Id"], System.Globalization.CultureInfo.InvariantCulture);
            if (cols.Contains("Name") && dr["Name"] != DBNull.Value)
                job.Name = dr["Name"].ToString();
            if (cols.Contains("UserName") && dr["UserName"] != DBNull.Value)
                job.UserName = dr["UserName"].ToString();
            if (cols.Contains("IsTemplate") && dr["IsTemplate"] != DBNull.Value)
                job.IsTemplate = Convert.ToBoolean(dr["IsTemplate"], System.Globalization.CultureInfo.InvariantCulture);
            if (cols.Contains("JobType") && dr["JobType"] != DBNull.Value)
                job.JobType = (JobType)Convert.ToInt32(dr["JobType"], System.Globalization.CultureInfo.InvariantCulture);
            if (cols.Contains("ScanCount") && dr["ScanCount"] != DBNull.Value)
                job.ScanCount = Convert.ToInt32(dr["ScanCount"], System.Globalization.CultureInfo.InvariantCulture);
            if (cols.Contains("ColorCount") && dr["ColorCount"] != DBNull.Value)
                job.ColorCount = Convert.ToInt32(dr["ColorCount"], System.Globalization.CultureInfo.InvariantCulture);
            if (cols.Contains("GroupNameList") && dr["GroupNameList"] != DBNull.Value)
                job.Groups = dr["GroupNameList"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(name => new Group { Name = name }).ToArray();
            if (cols.Contains("UtcClientLastModified"))
                job.ClientLastModified = Helper.ConvertTimeFromUtc2(myChromaQA, dr["UtcClientLastModified"]);
            return job;
        }

        /// <summary>
        /// The display name of a job type.
        /// </summary>
        public static string JobTypeToString(JobType jobType)
        {
            switch (jobType)
            {
                case JobType.None: return "None";
                case JobType.Basic: return "Basic";
                case JobType.SpectroEdge: return "SpectroEdge";
                case JobType.SVFImport: return "SVF Import";
                case JobType.SpectroEdge2: return "SpectroEdge 2";
                case JobType.DradeVio: return "DradeVio";
                case JobType.DatacolorPSeries: return "Datacolor P-Series";
                default: return jobType.ToString();
            }
        }

        /// <summary>
        /// A job as the job service returns it: table "Table" holds the job row. Its column
        /// "JobData", when present, holds the whole job written by the DataContractSerializer;
        /// otherwise only the header columns are read (see LoadLightObject). Null when the set
        /// holds no job row.
        /// </summary>
        public static Job LoadFromDataSet(ChromaQA myChromaQA, DataSet ds)
        {
            if (ds == null || !ds.Tables.Contains("Table") || ds.Tables["Table"].Rows.Count == 0)
                return null;
            DataRow dr = ds.Tables["Table"].Rows[0];
            if (dr.Table.Columns.Contains("JobData") && dr["JobData"] != DBNull.Value)
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(Job));
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.StringReader(dr["JobData"].ToString())))
                {
                    return (Job)serializer.ReadObject(reader);
                }
            }
            return LoadLightObject(myChromaQA, dr);
        }

        private int m_scanCount;

        /// <summary>
        /// The number of scans: those loaded, or where none are loaded the count stored with the
        /// job (a job list row, or a spot job's sample sets).
        /// </summary>
        [DataMember] public int ScanCount
        {
            get { return Scans != null && Scans.Length > 0 ? Scans.Length : m_scanCount; }
            set { m_scanCount = value; }
        }

        public ColorObject[] GetStandards()
        {
            return Standards ?? new ColorObject[0];
        }

        public IlluminantType GetIlluminant() { return Illuminant; }

        public ObserverType GetObserver() { return Observer; }

        public MeasurementConditionType GetMeasurementCondition() { return MeasurementCondition; }

        /// <summary>
        /// The illuminant, observer and measurement condition that the job's values are read under.
        /// </summary>
        public ColorSpecification GetColorSpecification()
        {
            return new ColorSpecification(Illuminant, Observer, MeasurementCondition);
        }

        /// <summary>
        /// Indexes of the scans that are not make-ready scans.
        /// </summary>
        public int[] GetProductionScanIndexes()
        {
            List<int> ret = new List<int>();
            for (int i = 0; i < ScanCount; i++)
            {
                if (!Scans[i].IsMakeReady)
                    ret.Add(i);
            }
            return ret.ToArray();
        }

        /// <summary>
        /// A vision job is measured with a SpectroEdge (as PelvaNix's Job reads it); its markup
        /// (SpectroXML) holds the regions measured. Other jobs may carry a markup too: the Spec
        /// editor gives every template one for its colour bar settings.
        /// </summary>
        public bool IsVisionJob => JobType == JobType.SpectroEdge || JobType == JobType.SpectroEdge2;

        public ColorObject[] StandardsNoSubstrate => GetStandards().Where(s => !s.IsSubstrate).ToArray();

        public ColorObject[] FindSolidStandards()
        {
            return GetStandards().Where(s => !s.IsSubstrate && s.IsSolid).ToArray();
        }

        public ColorObject[] FindOverprintStandards()
        {
            return GetStandards().Where(s => s.IsOverprint).ToArray();
        }

        public ColorObject[] FindGrayBalanceStandards()
        {
            return GetStandards().Where(s => s.IsGrayBalance).ToArray();
        }

        public ColorObject FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType ctype, double dotPercent)
        {
            return GetStandards().FirstOrDefault(s => !s.IsSubstrate && s.GetColorType() == ctype && s.GetDotPercent() == dotPercent);
        }

        public Tolerance FindToleranceForSubstrate()
        {
            ColorObject substrate = FindStandardForSubstrate();
            return substrate == null ? null : (Tolerances ?? new Tolerance[0]).FirstOrDefault(t => t.StandardName == substrate.Name);
        }

        public DeltaEFormulaType GetProcessDeltaEFormula() { return ProcessDeltaEFormula; }
        public DeltaEFormulaType GetSpotDeltaEFormula() { return SpotDeltaEFormula; }
        public DeltaEFormulaType GetG7DeltaEFormula() { return G7DeltaEFormula; }

        /// <summary>
        /// The L, C, H weights of the job's process formula when it is the formula asked about;
        /// otherwise the default CMC ratio or CIE2000 factors, or 1, 1, 1 for other formulas.
        /// </summary>
        public double[] GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType formula)
        {
            return formula == ProcessDeltaEFormula && ProcessDeltaEFormulaLCHFactors != null ? ProcessDeltaEFormulaLCHFactors : defaultFactors(formula, s_defaultProcessCMCRatio, s_defaultProcessLCHFactors);
        }

        public double[] GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType formula)
        {
            return formula == SpotDeltaEFormula && SpotDeltaEFormulaLCHFactors != null ? SpotDeltaEFormulaLCHFactors : defaultFactors(formula, s_defaultSpotCMCRatio, s_defaultSpotLCHFactors);
        }

        public double[] GetG7DeltaEFormulaLCHFactors(DeltaEFormulaType formula)
        {
            return formula == G7DeltaEFormula && G7DeltaEFormulaLCHFactors != null ? G7DeltaEFormulaLCHFactors : new double[] { 1, 1, 1 };
        }

        /// <summary>
        /// The colour bar patches that carry the standard: the substrate patches for the substrate,
        /// else the patches of its colour type and dot percentage; none when the job has no such
        /// standard (null).
        /// </summary>
        private int[] PatchIndexesForStandard(ColorObject standard)
        {
            if (standard == null || ColorBar == null || ColorBar.Patches == null)
                return new int[0];
            return ColorBar.FindPatchIndexesForStandard(standard);
        }

        /// <summary>
        /// The average measured colour of the standard's patches in one scan (for the substrate
        /// also the paper reading ahead of the patches); patchIndexList, when given, limits the
        /// patches. Null when nothing was measured.
        /// </summary>
        public ColorObject FindMeasuredColorForStandard(ColorObject standard, int scanIndex, List<int> patchIndexList = null)
        {
            return AverageMeasuredColors(new[] { scanIndex }, PatchIndexesForStandard(standard), patchIndexList, standard, standard != null && standard.IsSubstrate);
        }

        /// <summary>
        /// The average measured colour of the standard's patches over the given scans.
        /// </summary>
        public ColorObject FindAvgMeasuredColorForStandard(ColorObject standard, int[] scanIndexes, List<int> patchIndexList = null)
        {
            return AverageMeasuredColors(scanIndexes, PatchIndexesForStandard(standard), patchIndexList, standard, standard != null && standard.IsSubstrate);
        }

        public ColorObject FindMeasuredColorForSubstrate(int scanIndex, FilterType filter, List<int> validPatchList = null)
        {
            return FindAvgMeasuredColorForSubstrate(new[] { scanIndex }, filter, validPatchList);
        }

        /// <summary>
        /// After the job's anilox table changed: every drawdown in the sample sets loses its anilox
        /// entry (-1, no entry).
        /// </summary>
        public void ClearAniloxDataInSets()
        {
            foreach (SampleSet set in Sets ?? new SampleSet[0])
                foreach (ColorObject std in set.StandardSet)
                    foreach (ColorDrawDown dd in std.DrawDownValues ?? new ColorDrawDown[0])
                    {
                        dd.AniloxLutId = -1;
                        dd.AniloxLutEntryIndex = -1;
                    }
        }

        /// <summary>
        /// After the job's anilox table changed: every scan loses its per-ink anilox entries.
        /// </summary>
        public void ClearAniloxDataInScans()
        {
            foreach (Scan scan in Scans ?? new Scan[0])
                scan.AniloxValues = new ScanAnilox[0];
        }

        /// <summary>
        /// Tone value increase of a measured tint: dot area from the densities of tint, solid and
        /// substrate (from tristimulus Z for yellow) minus the nominal dot percentage.
        /// </summary>
        public double CalcTVI(ColorObject substrate, ColorObject solid, ColorObject tint, double dotPercent)
        {
            FilterType filter = tint.IsSpot() ? SpotDensityFilter : DensityFilter;
            return TviUtils.calcTVI(solid.GetRef31(), substrate.GetRef31(), tint.GetRef31(), dotPercent, Illuminant, Observer, filter, tint.GetColorType());
        }

        /// <summary>
        /// Spot colour tone value (ISO 20654) of a measured tint, less the nominal dot percentage.
        /// </summary>
        public double CalcSCTV(ColorObject substrate, ColorObject solid, ColorObject tint, double dotPercent)
        {
            return TviUtils.calcSCTV(solid.GetRef31(), substrate.GetRef31(), tint.GetRef31(), dotPercent, Illuminant, Observer);
        }

        /// <summary>
        /// The tolerance of the named solid: the one with a Delta E or Delta Density limit.
        /// </summary>
        public Tolerance FindToleranceForSolid(string standardName)
        {
            return (Tolerances ?? new Tolerance[0]).FirstOrDefault(t => t.StandardName == standardName &&
                (t.ColorObject.HasDeltaE || t.ColorObject.HasColorDifferenceValueType(ColorDifferenceValueType.DeltaDensity)));
        }

        /// <summary>
        /// The Delta TVI tolerance of the named solid's tint at the dot percentage.
        /// </summary>
        public Tolerance FindToleranceForTint(string solidName, double dotPercent)
        {
            return (Tolerances ?? new Tolerance[0]).FirstOrDefault(t => t.StandardName == solidName &&
                t.ColorObject.HasColorDifferenceValueType(ColorDifferenceValueType.DeltaTVI) && t.GetDotPercent() == dotPercent);
        }

        public Tolerance FindToleranceByColorTypeAndDifferenceType(ColorCMYKPlusN.ColorType ctype, ColorDifferenceValueType diffType)
        {
            return (Tolerances ?? new Tolerance[0]).FirstOrDefault(t => t.StandardColorType == ctype && t.ColorObject.HasColorDifferenceValueType(diffType));
        }

        /// <summary>
        /// The job field of that name, read from the job's custom field data; null when there is none.
        /// </summary>
        public Field FindFieldByName(string name)
        {
            return (JobCustomFieldData?.GetAllFields() ?? new Field[0]).FirstOrDefault(f => f.FieldType != null && f.FieldType.Name == name);
        }

        public Field FindFieldByNameAndType(string name, JobFieldType type)
        {
            return (JobCustomFieldData?.GetAllFields() ?? new Field[0]).FirstOrDefault(f => f.FieldType != null && f.FieldType.Name == name && f.FieldType.JobFieldType == type);
        }

        public string FindFieldValueByName(string name)
        {
            return FindFieldByName(name)?.Value ?? string.Empty;
        }

        public string FindFieldValueByNameAndType(string name, JobFieldType type)
        {
            return FindFieldByNameAndType(name, type)?.Value ?? string.Empty;
        }

        public int SetCount => Sets == null ? 0 : Sets.Length;

        public void SetIlluminant(IlluminantType illuminant) { Illuminant = illuminant; }
        public void SetObserver(ObserverType observer) { Observer = observer; }
        public void SetMeasurementCondition(MeasurementConditionType mc) { MeasurementCondition = mc; }

        public void SetProcessDeltaEFormula(DeltaEFormulaType formula, double[] lchFactors)
        {
            ProcessDeltaEFormula = formula;
            ProcessDeltaEFormulaLCHFactors = lchFactors;
        }

        public void SetSpotDeltaEFormula(DeltaEFormulaType formula, double[] lchFactors)
        {
            SpotDeltaEFormula = formula;
            SpotDeltaEFormulaLCHFactors = lchFactors;
        }

        public void SetG7DeltaEFormula(DeltaEFormulaType formula, double[] lchFactors)
        {
            G7DeltaEFormula = formula;
            G7DeltaEFormulaLCHFactors = lchFactors;
        }

        public int AddTolerance(Tolerance tolerance)
        {
            Tolerances = (Tolerances ?? new Tolerance[0]).Concat(new[] { tolerance }).ToArray();
            return Tolerances.Length - 1;
        }

        public int AddSampleSet(SampleSet set)
        {
            Sets = (Sets ?? new SampleSet[0]).Concat(new[] { set }).ToArray();
            return Sets.Length - 1;
        }

        /// <summary>
        /// Indexes of the sample sets that are not make-ready sets.
        /// </summary>
        public int[] GetProductionSampleSetIndexes()
        {
            List<int> ret = new List<int>();
            for (int i = 0; i < SetCount; i++)
            {
                if (Sets[i].IsProduction)
                    ret.Add(i);
            }
            return ret.ToArray();
        }

        public bool HasPantoneColors()
        {
            return GetStandards().Any(s => !string.IsNullOrEmpty(s.PantoneColorID));
        }

        /// <summary>
        /// A copy of the job to store: standards that come from PantoneLIVE keep their palette and
        /// colour ids, CMYK+N and TVI values, but not the library colour values, which are loaded
        /// from PantoneLIVE again. With includeSets the standards of the sample sets are treated
        /// the same way. The job itself is not changed.
        /// </summary>
        public static Job CeatePantoneLiveFriendlyJob(Job job, bool includeSets = false)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(Job));
            Job copy;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                serializer.WriteObject(stream, job);
                stream.Position = 0;
                copy = (Job)serializer.ReadObject(stream);
            }
            foreach (ColorObject std in copy.GetStandards())
                removePantoneLiveValues(std);
            if (includeSets && copy.Sets != null)
                foreach (SampleSet set in copy.Sets)
                    foreach (ColorObject std in set.StandardSet)
                        removePantoneLiveValues(std);
            return copy;
        }

        /// <summary>
        /// A copy of the job to export: the PantoneLIVE library values are left out of the job's
        /// standards and of the standards of its sample sets.
        /// </summary>
        public static Job CeatePantoneLiveFriendlyJobForExport(Job job)
        {
            return CeatePantoneLiveFriendlyJob(job, true);
        }

        private static void removePantoneLiveValues(ColorObject std)
        {
            if (std == null || string.IsNullOrEmpty(std.PantoneColorID) || std.ColorValues == null)
                return;
            std.ColorValues = std.ColorValues.Where(v => v.ColorValueType == ColorValueType.CMYKPlusN || v.ColorValueType == ColorValueType.TVI).ToArray();
        }

        public ColorObject FindStandardByName(string name)
        {
            return GetStandards().FirstOrDefault(s => s.Name == name);
        }

        public Tolerance FindToleranceByStandardName(string name)
        {
            return (Tolerances ?? new Tolerance[0]).FirstOrDefault(t => t.StandardName == name);
        }

        /// <summary>
        /// The standard a colour bar patch is measured against: the substrate for a substrate patch,
        /// else the standard of the patch's colour type and dot percentage.
        /// </summary>
        public ColorObject FindStandardForPatch(Patch patch)
        {
            if (patch == null || patch.ColorObject == null)
                return null;
            if (patch.ColorObject.IsSubstrate)
                return FindStandardForSubstrate();
            return FindStandardByColorTypeAndDotPercent(patch.ColorObject.GetColorType(), patch.ColorObject.GetDotPercent());
        }

        /// <summary>
        /// The tint standards of the solid's colour type, lightest dot first; without any (a saved
        /// run's standards are made from its tolerances, which keep no tints) copies of the colour
        /// bar's tints of that type, one for each dot percentage, named by the type alone ("C"), as
        /// the report's summary puts the percentage before a tint's name.
        /// </summary>
        public ColorObject[] FindTintColors(ColorObject solid)
        {
            ColorCMYKPlusN.ColorType ctype = solid.GetColorType();
            ColorObject[] tints = GetStandards().Where(s => s.IsTint && s.GetColorType() == ctype).ToArray();
            if (tints.Length == 0 && ColorBar?.Patches != null)
                tints = ColorBar.Patches.Select(p => p?.ColorObject).Where(c => c != null && c.IsTint && c.GetColorType() == ctype).GroupBy(c => c.GetDotPercent()).Select(g => new ColorObject(g.First()) { Name = ctype.ToString() }).ToArray();
            return tints.OrderBy(s => s.GetDotPercent()).ToArray();
        }

        public ColorObject FindStandardByColorType(ColorCMYKPlusN.ColorType ctype)
        {
            return GetStandards().FirstOrDefault(s => !s.IsSubstrate && s.GetColorType() == ctype);
        }

        public ColorObject FindStandardForSubstrate()
        {
            return GetStandards().FirstOrDefault(s => s.IsSubstrate);
        }

        /// <summary>
        /// The tolerance whose standard colour type is ctype; null when there is none.
        /// </summary>
        public Tolerance FindToleranceByColorType(ColorCMYKPlusN.ColorType ctype)
        {
            return (Tolerances ?? new Tolerance[0]).FirstOrDefault(t => t.StandardColorType == ctype);
        }

        /// <summary>
        /// The measured colour of one patch in one scan, holding only the values read under cs (and
        /// those with no specification). A scan that starts with the paper reading holds patch i
        /// at value i + 1. Null when the scan or patch is out of range.
        /// </summary>
        public ColorObject FindMeasuredColorForPatch(int scanIndex, int patchIndex, ColorSpecification cs)
        {
            if (patchIndex < 0)
                return null;
            return measuredValue(scanIndex, patchIndex + (FirstScannedValueIsPrependedPaper(scanIndex) ? 1 : 0), cs);
        }

        /// <summary>
        /// A copy of the scan's value at valueIndex, holding only the values read under cs (and
        /// those with no specification). Null when the scan or value is out of range.
        /// </summary>
        private ColorObject measuredValue(int scanIndex, int valueIndex, ColorSpecification cs)
        {
            if (scanIndex < 0 || scanIndex >= ScanCount)
                return null;
            Scan scan = Scans[scanIndex];
            if (scan.Values == null || valueIndex < 0 || valueIndex >= scan.Values.Length || scan.Values[valueIndex] == null)
                return null;
            ColorObject measured = new ColorObject(scan.Values[valueIndex]);
            if (cs != null)
            {
                measured.ColorValues = measured.ColorValues
                    .Where(v => v.ColorSpecification == null || v.ColorSpecificationCompare(cs))
                    .ToArray();
            }
            return measured;
        }

        /// <summary>
        /// The average of the measured colours of the colour bar patches of type ctype at
        /// dotPercent, in the given scan, or in every production scan when
        /// averageProductionScans is set. validPatchList, when given, limits the patches. Null when
        /// nothing was measured.
        /// </summary>
        public ColorObject FindAvgMeasuredColorByTypeAndDotPercent(int scanIndex, ColorCMYKPlusN.ColorType ctype, double dotPercent,
            bool averageProductionScans = false, List<int> validPatchList = null)
        {
            if (ColorBar == null || ColorBar.Patches == null)
                return null;
            int[] patchIndexes = ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ctype, dotPercent);
            int[] scanIndexes = averageProductionScans ? GetProductionScanIndexes() : new[] { scanIndex };
            ColorObject template = patchIndexes.Length > 0 ? ColorBar.Patches[patchIndexes[0]].ColorObject : null;
            return AverageMeasuredColors(scanIndexes, patchIndexes, validPatchList, template);
        }

        /// <summary>
        /// The average of the measured paper over the given scans: the substrate patches of the
        /// bar, and the paper reading that a scan holds ahead of the patches (where the run stores
        /// it when the bar has no substrate patch). The density filter names the filter the
        /// caller reads the result with; the densities are read from the averaged spectrum.
        /// </summary>
        public ColorObject FindAvgMeasuredColorForSubstrate(int[] scanIndexes, FilterType filter, List<int> validPatchList = null)
        {
            if (ColorBar == null || ColorBar.Patches == null)
                return null;
            List<int> patchIndexes = new List<int>();
            for (int i = 0; i < ColorBar.Patches.Length; i++)
            {
                if (ColorBar.Patches[i].ColorObject.IsSubstrate)
                    patchIndexes.Add(i);
            }
            int paperScan = scanIndexes.Where(FirstScannedValueIsPrependedPaper).DefaultIfEmpty(-1).First();
            ColorObject template = patchIndexes.Count > 0 ? ColorBar.Patches[patchIndexes[0]].ColorObject : paperScan >= 0 ? Scans[paperScan].Values[0] : null;
            ColorObject avg = AverageMeasuredColors(scanIndexes, patchIndexes.ToArray(), validPatchList, template, true);
            if (avg != null)
            {
                double[] ref31 = avg.GetRef31();
                if (ref31 != null)
                    avg.AddColorValue(new ColorValue(GetColorSpecification(), ColorLib.Ref31ToDensity(ref31, filter), filter));
            }
            return avg;
        }

        /// <summary>
        /// Averages the spectra and Lab values measured on the given patches of the given scans, and
        /// with withPaper the paper reading a scan holds ahead of its patches. The result takes
        /// name, type and CMYK+N value from template.
        /// </summary>
        private ColorObject AverageMeasuredColors(IEnumerable<int> scanIndexes, int[] patchIndexes, List<int> validPatchList, ColorObject template, bool withPaper = false)
        {
            ColorSpecification cs = GetColorSpecification();
            ReflectanceSpectrum sumRef31 = null;
            int countRef31 = 0;
            double[] sumLab = new double[3];
            int countLab = 0;

            foreach (int scanIndex in scanIndexes)
            {
                List<ColorObject> values = patchIndexes.Where(p => validPatchList == null || validPatchList.Contains(p))
                    .Select(p => FindMeasuredColorForPatch(scanIndex, p, cs)).ToList();
                if (withPaper && FirstScannedValueIsPrependedPaper(scanIndex))
                    values.Add(measuredValue(scanIndex, 0, cs));
                foreach (ColorObject measured in values)
                {
                    if (measured == null)
                        continue;
                    double[] ref31 = measured.GetRef31();
                    if (ref31 != null)
                    {
                        if (sumRef31 == null)
                            sumRef31 = new ReflectanceSpectrum(ref31);
                        else
                            sumRef31.Add(ref31);
                        countRef31++;
                    }
                    ColorValue lab = measured.GetColorValueByType(ColorValueType.Lab);
                    if (lab != null && lab.ColorCIELab != null)
                    {
                        sumLab[0] += lab.ColorCIELab.L;
                        sumLab[1] += lab.ColorCIELab.A;
                        sumLab[2] += lab.ColorCIELab.B;
                        countLab++;
                    }
                }
            }

            if (countRef31 == 0 && countLab == 0)
                return null;

            ColorObject avg = new ColorObject();
            if (template != null)
            {
                avg.Name = template.Name;
                avg.ObjectType = template.ObjectType;
                ColorValue cmyk = template.GetColorValueByType(ColorValueType.CMYKPlusN);
                if (cmyk != null)
                    avg.AddColorValue(new ColorValue(cmyk));
            }
            if (countRef31 > 0)
            {
                sumRef31.Div(countRef31);
                avg.AddColorValue(new ColorValue(cs, sumRef31));
                if (countLab == 0)
                {
                    double[] lab = ColorLib.Ref31ToLab(sumRef31.Values, Illuminant, Observer);
                    avg.AddColorValue(new ColorValue(cs, new ColorCIELab(lab[0], lab[1], lab[2])));
                }
            }
            if (countLab > 0)
                avg.AddColorValue(new ColorValue(cs, new ColorCIELab(sumLab[0] / countLab, sumLab[1] / countLab, sumLab[2] / countLab)));
            return avg;
        }

        /// <summary>
        /// A copy of the job that shares nothing with it: every stored value is copied through the
        /// data contract, so changing the copy's standards, tolerances or scans leaves the original
        /// as it was. Values that are not part of the data contract are copied as they are.
        /// </summary>
        public Job(Job inCopy)
        {
            Job clone = cloneByDataContract(inCopy);
            foreach (System.Reflection.PropertyInfo p in typeof(Job).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0)
                    continue;
                bool stored = p.IsDefined(typeof(DataMemberAttribute), true);
                p.SetValue(this, p.GetValue(stored ? clone : inCopy));
            }
        }

        private static Job cloneByDataContract(Job job)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(Job));
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                serializer.WriteObject(stream, job);
                stream.Position = 0;
                return (Job)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// True when both jobs hold the same stored values. Without compareMeasurements the scans
        /// and sample sets are left out, so only the job's set-up is compared.
        /// </summary>
        public bool Equals(Job other, bool compareMeasurements)
        {
            if (other == null)
                return false;
            return contractText(this, compareMeasurements) == contractText(other, compareMeasurements);
        }

        private static string contractText(Job job, bool withMeasurements)
        {
            Job copy = cloneByDataContract(job);
            if (!withMeasurements)
            {
                copy.Scans = new Scan[0];
                copy.Sets = new SampleSet[0];
                copy.ScanCount = 0;
            }
            DataContractSerializer serializer = new DataContractSerializer(typeof(Job));
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                serializer.WriteObject(stream, copy);
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// The scan count as the job row stores it (the number of scans, or of sample sets for a
        /// spot job), whether or not the scans themselves are loaded.
        /// </summary>
        public int ScanCountNotFromScanArr => m_scanCount;

        /// <summary>
        /// The job's CMC l:c ratio.
        /// </summary>
        [DataMember] public double[] CMCRatio { get; set; } = new double[] { 2.0, 1.0 };
        [DataMember] public bool ApplyG7SCCA { get; set; }
        [DataMember] public bool SCCA { get; set; }
        [DataMember] public double? JobScore { get; set; }
        [DataMember] public JobFile Logo { get; set; }

        /// <summary>
        /// The names of the job's groups, comma separated.
        /// </summary>
        public string GroupNameList => string.Join(",", (Groups ?? new Group[0]).Where(g => g != null).Select(g => g.Name));

        /// <summary>
        /// The job that holds the custom TVI curves, known by its name.
        /// </summary>
        public bool IsSpecialTVICurvesJob => Name != null && Name.StartsWith(TVI_CURVES_JOB_NAME_PREFIX, StringComparison.Ordinal);

        public bool HasValidScoreWeights()
        {
            return ScoreWeights != null && ScoreWeights.Sum == 100;
        }

        public bool HasDrawDownValues()
        {
            return (Sets ?? new SampleSet[0]).Any(set => set?.StandardSet != null &&
                set.StandardSet.Any(std => std?.DrawDownValues != null && std.DrawDownValues.Length > 0));
        }

        public void removeSet(int index)
        {
            if (Sets == null || index < 0 || index >= Sets.Length)
                return;
            Sets = Sets.Where((s, i) => i != index).ToArray();
        }

        public double[] GetProcessDeltaEFormulaLCHFactors() { return GetProcessDeltaEFormulaLCHFactors(ProcessDeltaEFormula); }
        public double[] GetSpotDeltaEFormulaLCHFactors() { return GetSpotDeltaEFormulaLCHFactors(SpotDeltaEFormula); }
        public double[] GetG7DeltaEFormulaLCHFactors() { return GetG7DeltaEFormulaLCHFactors(G7DeltaEFormula); }

        /// <summary>
        /// The G7 gray (CMY) tolerance: the one with average and maximum Delta L and Delta Ch limits.
        /// </summary>
        public Tolerance FindToleranceForG7CMY()
        {
            return (Tolerances ?? new Tolerance[0]).FirstOrDefault(t => t.ColorObject != null &&
                t.ColorObject.HasColorDifferenceValueType(ColorDifferenceValueType.AvgDeltaCH));
        }

        /// <summary>
        /// The G7 black tolerance: Delta L limits only, no Delta Ch.
        /// </summary>
        public Tolerance FindToleranceForG7K()
        {
            return (Tolerances ?? new Tolerance[0]).FirstOrDefault(t => t.ColorObject != null &&
                t.ColorObject.HasColorDifferenceValueType(ColorDifferenceValueType.AvgDeltaL) &&
                !t.ColorObject.HasColorDifferenceValueType(ColorDifferenceValueType.AvgDeltaCH));
        }

        /// <summary>
        /// The gray balance tolerance: the one of the CMY gray standards (CMY, 25, 50 or 75).
        /// </summary>
        public Tolerance FindToleranceForGrayBalance()
        {
            ColorCMYKPlusN.ColorType[] grays = { ColorCMYKPlusN.ColorType.CMY, ColorCMYKPlusN.ColorType.CMY25, ColorCMYKPlusN.ColorType.CMY50, ColorCMYKPlusN.ColorType.CMY75 };
            return (Tolerances ?? new Tolerance[0]).FirstOrDefault(t => t.ColorObject != null && grays.Contains(t.StandardColorType));
        }

        public Tolerance FindToleranceForMidToneSpread()
        {
            return (Tolerances ?? new Tolerance[0]).FirstOrDefault(t => t.ColorObject != null && t.ColorObject.HasMidToneSpread);
        }

        /// <summary>
        /// The standard that records the job's measurement conditions: the one standard that is
        /// neither substrate nor of a colour type. Null when the job has none.
        /// </summary>
        public ColorObject FindMeasurementConditionsStandard()
        {
            return GetStandards().FirstOrDefault(s => !s.IsSubstrate && s.GetColorType() == ColorCMYKPlusN.ColorType.Undefined);
        }

        /// <summary>
        /// Copies of the standards, each carrying the difference limits of its tolerance.
        /// </summary>
        private ColorObject[] withTolerances(IEnumerable<ColorObject> standards)
        {
            List<ColorObject> result = new List<ColorObject>();
            foreach (ColorObject std in standards)
            {
                ColorObject copy = new ColorObject(std);
                Tolerance tol = FindToleranceForSolid(std.Name) ?? FindToleranceByStandardName(std.Name);
                if (tol?.ColorObject?.ColorDifferenceValues != null)
                    copy.ColorDifferenceValues = tol.ColorObject.ColorDifferenceValues.Select(v => new ColorDifferenceValue(v)).ToArray();
                result.Add(copy);
            }
            return result.ToArray();
        }

        public ColorObject[] FindSolidStandardsAndTolerances() { return withTolerances(FindSolidStandards()); }
        public ColorObject[] FindSpotStandardsAndTolerances() { return withTolerances(FindSolidStandards().Where(s => s.IsSpot())); }
        public ColorObject[] FindOverprintsStandardsAndTolerances() { return withTolerances(FindOverprintStandards()); }

        /// <summary>
        /// The average measured colour of the colour bar patches of that colour type in the scan,
        /// whatever their dot percentage. Null when nothing was measured.
        /// </summary>
        public ColorObject FindAvgMeasuredColorByType(int scanIndex, ColorCMYKPlusN.ColorType ctype)
        {
            if (ColorBar == null || ColorBar.Patches == null)
                return null;
            int[] patchIndexes = ColorBar.FindPatchIndexesByColorType(ctype);
            ColorObject template = patchIndexes.Length > 0 ? ColorBar.Patches[patchIndexes[0]].ColorObject : null;
            return AverageMeasuredColors(new[] { scanIndex }, patchIndexes, null, template);
        }

        /// <summary>
        /// True when the scan starts with a substrate reading taken ahead of the colour bar: it
        /// holds one value more than the bar has patches, or (a scan still being measured) its
        /// first value is a substrate while the bar has no substrate patch.
        /// </summary>
        public bool FirstScannedValueIsPrependedPaper(int scanIndex)
        {
            if (scanIndex < 0 || scanIndex >= ScanCount || Scans[scanIndex]?.Values == null || ColorBar?.Patches == null)
                return false;
            ColorObject[] values = Scans[scanIndex].Values;
            return values.Length == ColorBar.Patches.Length + 1
                || (values.Length > 0 && values[0] != null && values[0].IsSubstrate && !ColorBar.Patches.Any(p => p.ColorObject != null && p.ColorObject.IsSubstrate));
        }

        /// <summary>
        /// True when the scan holds a measured value for every colour bar patch; with skipSpacers
        /// the spacer patches, which are never measured, are not asked for.
        /// </summary>
        public bool IsScanComplete(int scanIndex, bool skipSpacers)
        {
            if (scanIndex < 0 || scanIndex >= ScanCount || Scans[scanIndex]?.Values == null || ColorBar?.Patches == null)
                return false;
            int offset = FirstScannedValueIsPrependedPaper(scanIndex) ? 1 : 0;
            for (int p = 0; p < ColorBar.Patches.Length; p++)
            {
                if (skipSpacers && ColorBar.Patches[p].PatchType == PatchType.PATCH_TYPE_SPACER)
                    continue;
                int v = p + offset;
                if (v >= Scans[scanIndex].Values.Length || Scans[scanIndex].Values[v] == null)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Puts the job's standards into the colour bar: each patch takes the values of the
        /// standard it is measured against, keeping its own size. With keepPatchNames the patches
        /// keep their labels, else they take the standards' names.
        /// </summary>
        public void UpdateColorBarFromStandards(bool keepPatchNames = true)
        {
            if (ColorBar?.Patches == null)
                return;
            foreach (Patch patch in ColorBar.Patches)
            {
                ColorObject std = FindStandardForPatch(patch);
                if (std == null)
                    continue;
                string label = patch.ColorObject.Name;
                patch.ColorObject = new ColorObject(std);
                if (keepPatchNames)
                    patch.ColorObject.Name = label;
            }
        }

        /// <summary>
        /// The colour of one drawdown of a spot standard in a sample set, read under the job's
        /// illuminant and observer and named after the standard. Null when the drawdown holds no
        /// spectrum.
        /// </summary>
        public ColorObject FindMeasuredColorForSpotStandard(ColorObject standard, ColorDrawDown drawDown, int setIndex)
        {
            if (standard == null || drawDown?.Ref31?.Values == null)
                return null;
            return measuredSpotColor(standard.Name, standard, new[] { drawDown.Ref31.Values });
        }

        /// <summary>
        /// As FindMeasuredColorForSpotStandard, but named after the drawdown, for the per-sample
        /// details.
        /// </summary>
        public ColorObject FindMeasuredColorForSpotStandardDetails(ColorObject standard, ColorDrawDown drawDown, int setIndex)
        {
            ColorObject color = FindMeasuredColorForSpotStandard(standard, drawDown, setIndex);
            if (color != null && !string.IsNullOrEmpty(drawDown.Name))
                color.Name = drawDown.Name;
            return color;
        }

        /// <summary>
        /// The average of all drawdowns of the spot standard in the sample set. Null when none
        /// holds a spectrum.
        /// </summary>
        public ColorObject FindMeasuredColorForSpotStandard(ColorObject standard, int setIndex)
        {
            if (standard?.DrawDownValues == null)
                return null;
            double[][] spectra = standard.DrawDownValues.Where(d => d?.Ref31?.Values != null).Select(d => d.Ref31.Values).ToArray();
            return spectra.Length == 0 ? null : measuredSpotColor(standard.Name, standard, spectra);
        }

        public ColorObject FindAverageMeasuredSpotStandard(int standardIndex, int setIndex)
        {
            if (setIndex < 0 || setIndex >= SetCount || Sets[setIndex]?.StandardSet == null ||
                standardIndex < 0 || standardIndex >= Sets[setIndex].StandardSet.Length)
                return null;
            return FindMeasuredColorForSpotStandard(Sets[setIndex].StandardSet[standardIndex], setIndex);
        }

        private ColorObject measuredSpotColor(string name, ColorObject standard, double[][] spectra)
        {
            ColorSpecification cs = GetColorSpecification();
            ReflectanceSpectrum sum = new ReflectanceSpectrum(spectra[0]);
            for (int i = 1; i < spectra.Length; i++)
                sum.Add(spectra[i]);
            sum.Div(spectra.Length);
            ColorObject color = new ColorObject();
            color.Name = name;
            color.ObjectType = standard.ObjectType;
            ColorValue cmyk = standard.GetColorValueByType(ColorValueType.CMYKPlusN);
            if (cmyk != null)
                color.AddColorValue(new ColorValue(cmyk));
            color.AddColorValue(new ColorValue(cs, sum));
            double[] lab = ColorLib.Ref31ToLab(sum.Values, Illuminant, Observer);
            color.AddColorValue(new ColorValue(cs, new ColorCIELab(lab[0], lab[1], lab[2])));
            return color;
        }
    }
}
