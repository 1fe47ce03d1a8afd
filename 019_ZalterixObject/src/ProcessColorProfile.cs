/*
 * Stores the process-color part of a job as a serializable profile: a name, AniloxLutId, group
 * ids, target colors and tolerances. The default constructor gives empty arrays and -1 ids. The
 * Job constructor filters the job's standards and tolerances into the profile and copies its
 * anilox id and profile name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Zalterix.ColorLibrary;
using DaldaVex.Extensions;

namespace Zalterix.Object
{
	[DataContract]
	public class ProcessColorProfile : Base, IProcessColorProfile
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public int AniloxLutId { get; set; }
		
		[DataMember]
		public int[] GroupIds { get; set; }

		[DataMember]
		public ColorObject[] Targets { get; set; }

		[DataMember]
		public Tolerance[] Tolerances { get; set; }
		
		public ProcessColorProfile()
		{
			Id = -1;
			AniloxLutId = -1;
			Name = string.Empty;
			GroupIds = new int[0];
			Targets = new ColorObject[0];
			Tolerances = new Tolerance[0];
		}

		/// <summary>
		/// GroupIds is left empty here and is not taken from the job.
		/// </summary>
		public ProcessColorProfile(Job job)
		{
			Id = -1;
			GroupIds = new int[0];

			var processColorTargets = new List<ColorObject>();
			// A standard for which IsSpot() is true is dropped, even when its ObjectType is
			// ProcessColor. Otherwise only ProcessColor and Substrate standards are kept.
			foreach (var standard in job.Standards)
				if (!standard.IsSpot() && (standard.ObjectType == ColorObjectType.ProcessColor || standard.ObjectType == ColorObjectType.Substrate))
					processColorTargets.Add(standard);

			var processColorTolerances = new List<Tolerance>();
			foreach (var tolerance in job.Tolerances)
			{
				//spot color custom tolerance type and SensDev tolerance type should not be stored in Profile
				if (tolerance.StandardColorType >= ColorCMYKPlusN.ColorType.SensDeltaE && tolerance.StandardColorType <= ColorCMYKPlusN.ColorType.SensDevYxy) continue;
				// Both skips test inclusive ranges by enum order, so any ColorType value that lies
				// between SensDeltaE and SensDevYxy, or between SpotMathematicalND and
				// SpotMathematicalCmyk, is dropped too.
				if (tolerance.StandardColorType >= ColorCMYKPlusN.ColorType.SpotMathematicalND
					&& tolerance.StandardColorType <= ColorCMYKPlusN.ColorType.SpotMathematicalCmyk) continue;

				processColorTolerances.Add(tolerance);
			}

			Targets = processColorTargets.ToArray();
			Tolerances = processColorTolerances.ToArray();
			AniloxLutId = job.AniloxLutId;
		
			// A null job profile name is stored as the empty string.
			Name = string.IsNullOrEmpty(job.ProcessColorProfileName) ? string.Empty : job.ProcessColorProfileName;
		}
	}
}
