using Zalterix.ProductRegistration.Data;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
	/// <summary>
	/// This class encapsulates a group of tolerances, or reporting metrics. It has a Source property that indicates where
	/// the metrics came from so the actual metrics values may be written back out to the source later.
	/// NOTE: The Source values should be prioritized, thus Job takes precedence.
	/// </summary>
	[DataContractAttribute]
	public class ReportMetrics
	{
		/// <summary>
		/// Enumerates where the report's metric were sourced.
		/// </summary>
		[DataContractAttribute]
		public enum SourceType
		{
			/// <summary>
			/// The metrics are element wise related to the colorbar of the report's machine. This must be set after this object
			/// is created.
			/// </summary>
			[EnumMember]
			ColorBar = 0,
			/// <summary>
			/// Indicates that the values are classwide defaults from Zalterix preferences.
			/// </summary>
			[EnumMember]
			Prefs = 1,
			/// <summary>
			/// Indicates that the metrics are job related.
			/// </summary>
			[EnumMember]
			Job
		}

		/// <summary>
		/// Gets or sets the identifier of the colorbar that these metrics were generated from.
		/// </summary>
		[DataMemberAttribute]
		public int ColorBarId { get; set; }

		/// <summary>
		/// Get or Set the Source of this object's data.
		/// </summary>
		[DataMemberAttribute]
		public SourceType Source { get; set; }

		/// <summary>
		/// Gets or sets weather substrate difference is to be reported.
		/// </summary>
		[DataMemberAttribute]
		public bool AllowSubstrateDE { get; set; }

		/// <summary>
		/// Gets or sets weather solid difference is to be reported ON PROCESS COLORS.
		/// </summary>
		[DataMemberAttribute]
		public bool AllowProcessSolidsDE { get; set; }

		/// <summary>
		/// Gets or sets weather solid density difference is to be reported ON PROCESS COLORS.
		/// </summary>
		[DataMemberAttribute]
		public bool AllowProcessSolidsDD { get; set; }

		/// <summary>
		/// Gets or sets weather solid difference is to be reported ON SPOT COLORS.
		/// </summary>
		[DataMemberAttribute]
		public bool AllowSpotSolidsDE { get; set; }

		/// <summary>
		/// Gets or sets weather solid density difference is to be reported ON SPOT COLORS.
		/// </summary>
		[DataMemberAttribute]
		public bool AllowSpotSolidsDD { get; set; }

		/// <summary>
		/// Gets or sets weather tint value increase is to be reported.
		/// </summary>
		[DataMemberAttribute]
		public bool AllowTintsTVI { get; set; }

		/// <summary>
		/// Gets or sets weather midtone spread is to be reported.
		/// </summary>
		[DataMemberAttribute]
		public bool AllowTintsMTS { get; set; }

		/// <summary>
		/// Gets or sets weather overprint difference is to be reported.
		/// </summary>
		[DataMemberAttribute]
		public bool AllowOverprintsDE { get; set; }

		/// <summary>
		/// Gets or sets weather overprint is to be reported.
		/// </summary>
		[DataMemberAttribute]
		public bool AllowOverprintsTrap { get; set; }

		/// <summary>
		/// Gets or sets weather GB color difference is to be reported
		/// </summary>
		[DataMemberAttribute]
		public bool AllowGrayBalanceDE { get; set; }

		/// <summary>
		/// Gets or sets weather dL, dC and dH is to be reported for G7.
		/// </summary>
		[DataMemberAttribute]
		public bool AllowG7DLCh { get; set; }

		/// <summary>
		/// Gets or sets weather deltas to G7 GB is to be reported
		/// </summary>
		[DataMemberAttribute]
		public bool AllowG7DD { get; set; }

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ReportMetrics()
		{
			// ColorBarId is left at zero; callers set it after construction.
			Source = SourceType.ColorBar;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="inCopy">Metrics object to copy</param>
		public ReportMetrics(ReportMetrics inCopy)
		{
			// ColorBarId is not copied, so a copy always has zero there.
			Source = inCopy.Source;
			AllowG7DD = inCopy.AllowG7DD;
			AllowG7DLCh = inCopy.AllowG7DLCh;
			AllowGrayBalanceDE = inCopy.AllowGrayBalanceDE;
			AllowOverprintsDE = inCopy.AllowOverprintsDE;
			AllowOverprintsTrap = inCopy.AllowOverprintsTrap;
			AllowProcessSolidsDD = inCopy.AllowProcessSolidsDD;
			AllowProcessSolidsDE = inCopy.AllowProcessSolidsDE;
			AllowSpotSolidsDD = inCopy.AllowSpotSolidsDD;
			AllowSpotSolidsDE = inCopy.AllowSpotSolidsDE;
			AllowSubstrateDE = inCopy.AllowSubstrateDE;
			AllowTintsMTS = inCopy.AllowTintsMTS;
			AllowTintsTVI = inCopy.AllowTintsTVI;
		}

		/// <summary>
		/// Creates a ReportMetrics object, sets the source to "Prefs", and sets the metrics to the appropriate 
		/// preference values.
		/// </summary>
		/// <param name="prefs">Zalterix GlobalPreference object with class-wide preferences set.</param>
		/// <remarks>
		/// This does not set the ColorBarId property!
		/// </remarks>
		public ReportMetrics(GlobalPreference prefs)
		{
			// ColorBarId is left at zero here as well; a null prefs throws.
			Source = SourceType.Prefs;
			AllowG7DD = prefs.AllowG7DD;
			AllowG7DLCh = prefs.AllowG7DLCh;
			AllowGrayBalanceDE = prefs.AllowGrayBalanceDE;
			AllowOverprintsDE = prefs.AllowOverprintsDE;
			AllowOverprintsTrap = prefs.AllowOverprintsTrap;
			AllowProcessSolidsDD = prefs.AllowProcessSolidsDD;
			AllowProcessSolidsDE = prefs.AllowProcessSolidsDE;
			AllowSpotSolidsDD = prefs.AllowSpotSolidsDD;
			AllowSpotSolidsDE = prefs.AllowSpotSolidsDE;
			AllowSubstrateDE = prefs.AllowSubstrateDE;
			AllowTintsMTS = prefs.AllowTintsMTS;
			AllowTintsTVI = prefs.AllowTintsTVI;
		}

		/// <summary>
		/// Creates a ReportMetrics object, sets the source to "Job", and sets the metrics to the appropriate job 
		/// values.
		/// </summary>
		/// <param name="job">Zalterix Job object with job-specific settings set.</param>
		/// <remarks>
		/// This does not set the ColorBarId property!
		/// </remarks>
		public ReportMetrics(Job job)
		{
			Source = SourceType.Job;
			AllowG7DD = job.AllowG7DD;
			AllowG7DLCh = job.AllowG7DLCh;
			AllowGrayBalanceDE = job.AllowGrayBalanceDE;
			AllowOverprintsDE = job.AllowOverprintsDE;
			AllowOverprintsTrap = job.AllowOverprintsTrap;
			AllowProcessSolidsDD = job.AllowProcessSolidsDD;
			AllowProcessSolidsDE = job.AllowProcessSolidsDE;
			AllowSpotSolidsDD = job.AllowSpotSolidsDD;
			AllowSpotSolidsDE = job.AllowSpotSolidsDE;
			AllowSubstrateDE = job.AllowSubstrateDE;
			AllowTintsMTS = job.AllowTintsMTS;
			AllowTintsTVI = job.AllowTintsTVI;
		}

		/// <summary>
		/// Writes every Allow flag back to the job but leaves Source and ColorBarId out; the job
		/// reference itself is never replaced, so ref has no effect on the caller's variable.
		/// </summary>
		public void SaveToJob(ref Job job)
		{
			job.AllowG7DD = AllowG7DD;
			job.AllowG7DLCh = AllowG7DLCh;
			job.AllowGrayBalanceDE = AllowGrayBalanceDE;
			job.AllowOverprintsDE = AllowOverprintsDE;
			job.AllowOverprintsTrap = AllowOverprintsTrap;
			job.AllowProcessSolidsDD = AllowProcessSolidsDD;
			job.AllowProcessSolidsDE = AllowProcessSolidsDE;
			job.AllowSpotSolidsDD = AllowSpotSolidsDD;
			job.AllowSpotSolidsDE = AllowSpotSolidsDE;
			job.AllowSubstrateDE = AllowSubstrateDE;
			job.AllowTintsMTS = AllowTintsMTS;
			job.AllowTintsTVI = AllowTintsTVI;
		}

	}

}
