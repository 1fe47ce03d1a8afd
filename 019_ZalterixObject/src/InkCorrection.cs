using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Zalterix.Object.SmartInk;

namespace Zalterix.Object
{
	/// <summary>
	/// Represents a single ink color adjustment in an ink overlay recipe
	/// </summary>
	[DataContract]
	public class InkCorrection : Base
	{
        [DataMember]
        public int AccountId { get; set; }

        /// <summary>
		/// Pantone (or other) Book ID for the starting ink
		/// </summary>
		[DataMember]
		public int BookId { get; set; }

		/// <summary>
		/// The ID within the starting book
		/// </summary>
		[DataMember]
		public int StdOrigId { get; set; }

		/// <summary>
		/// The index of the measurement sample the correction was calculated for
		/// </summary>
		[DataMember]
		public int SampleIndex { get; set; }

        /// <summary>
        /// The index of the last measurement samples the correction was calculated for
        /// </summary>
        [DataMember]
        public int[] SampleHistoryIndexes { get; set; }

		/// <summary>
		/// Initial amount of ink on film, grams
		/// </summary>
		[DataMember]
		public double StartAmount { get; set; }

		/// <summary>
		/// Maximum amount of ink that can be added, grams
		/// </summary>
		[DataMember]
		public double MaxAddition { get; set; }

		/// <summary>
		/// Units of StartAmount and MaxAddition (g or kg)
		/// </summary>
		[DataMember]
		public string AmountUnits { get; set; }

		/// <summary>
		/// Pentaprism and transfer factor effects, used to predict surface Ref3 from internal
		/// film Ref3
		/// </summary>
		[DataMember]
		public double InternalSurfaceReflectance { get; set; }

		/// <summary>
		/// Factor used to convert from g to the units that the mixing system uses
		/// </summary>
		[DataMember]
		public double ScaleFactor { get; set; }

		/// <summary>
		/// Colorant set ID for colorants in ColorantIndexes
		/// </summary>
		[DataMember]
		public int ColorantSetBookId { get; set; }

		/// <summary>
		/// Colorant set colorants added to the starting ink
		/// </summary>
		[DataMember]
		public int[] ColorantIndexes { get; set; }

		/// <summary>
		/// Amount of each colorant added to the starting ink, grams
		/// </summary>
		[DataMember]
		public double[] ColorantCorrections { get; set; }

		/// <summary>
		/// Predicted ink Ref3 resulting from addition of the colorants,
		/// Relative to ColorantSetBookId, reflection as in the stored sample
		/// </summary>
		[DataMember]
		public double[] CorrectedRef31 { get; set; }

		/// <summary>
		/// Is the correction color within tolerance?
		/// </summary>
		[DataMember]
		public bool Passed { get; set; }

		/// <summary>
		/// Difference between BookId:StdOrigId and SampleIndex Lab values
		/// </summary>
		[DataMember]
		public double DeltaE { get; set; }

        /// <summary>
        /// Job Id
        /// </summary>
        [DataMember]
        public int JobId { get; set; }

        /// <summary>
        /// Store Color Type (Primary, guards and broad) if specified
        /// </summary>
        [DataMember]
        public ColorCMYKPlusN.ColorType JobColorType { get; set; }

        /// <summary>
        /// Job's scan index
        /// </summary>
        [DataMember]
        public int JobScanIndex { get; set; }

        /// <summary>
        /// Job's Press Side
        /// </summary>
        [DataMember]
        public PressSideType JobPressSide { get; set; }

        /// <summary>
        /// Job color-index
        /// </summary>
        [DataMember]
        public int JobSetIndex { get; set; }

        /// <summary>
        /// Set-average scan index
        /// </summary>
        [DataMember]
        public int JobSetStandardIndex { get; set; }

        /// <summary>
        /// Whether the statistics for this Job Set (Primary or Broad Set)
        /// reflect averaged measurement samples
        /// </summary>
        [DataMember]
        public bool JobSetAveraged { get; set; }

        [DataMember]
        public string PantoneColorId { get; set; }

        [DataMember]
        public OptimizationMethod? OptimizationMethod { get; set; }

        [DataMember]
        public decimal? AniloxVolume { get; set; }

        private void init()
        {
            // -1 marks an id or index that has not been assigned yet.
            this.Id = -1;
            this.AccountId = -1;
            // Kind is set to Unspecified so the local time is not shifted by serialization or
            // storage that treats local or UTC times differently.
            this.CreateDate = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            this.ModifiedDate = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            this.BookId = -1;
            this.StdOrigId = -1;
            this.SampleIndex = -1;
            this.SampleHistoryIndexes = new int[0];
            this.AmountUnits = String.Empty;
            this.ColorantIndexes = new int[0];
            this.ColorantCorrections = new double[0];
            // Sized to 31 because the equality check walks this array by index, so both sides need
            // the same length.
            this.CorrectedRef31 = new double[31];
            this.Passed = false;

            this.JobId = -1;
            this.JobColorType = ColorCMYKPlusN.ColorType.Undefined;
            this.JobScanIndex = -1;
            this.JobPressSide = PressSideType.Both;
            this.JobSetIndex = -1;
            this.JobSetStandardIndex = -1;
            this.JobSetAveraged = false;
            this.PantoneColorId = String.Empty;
            // Defaults to Automatic rather than null, even though the property is nullable.
            this.OptimizationMethod = Object.SmartInk.OptimizationMethod.Automatic;
        }

        public InkCorrection()
		{
			this.init();
		}

		public InkCorrection(InkCorrection inCopy)
		{
			// init runs before copy so that any field the copy does not set still gets its
			// default.
			this.init();
			this.copy(inCopy);

            this.AccountId = inCopy.AccountId;
            this.BookId = inCopy.BookId;
			this.StdOrigId = inCopy.StdOrigId;
			this.SampleIndex = inCopy.SampleIndex;
            // Arrays are assigned by reference, so the copy shares SampleHistoryIndexes,
            // ColorantIndexes, ColorantCorrections and CorrectedRef31 with the source; writing an
            // element through one object changes the other.
            this.SampleHistoryIndexes = inCopy.SampleHistoryIndexes;
			this.StartAmount = inCopy.StartAmount;
			this.MaxAddition = inCopy.MaxAddition;
			this.AmountUnits = inCopy.AmountUnits;
			this.InternalSurfaceReflectance = inCopy.InternalSurfaceReflectance;
			this.ScaleFactor = inCopy.ScaleFactor;
			this.ColorantSetBookId = inCopy.ColorantSetBookId;
			this.ColorantIndexes = inCopy.ColorantIndexes;
			this.ColorantCorrections = inCopy.ColorantCorrections;
			this.CorrectedRef31 = inCopy.CorrectedRef31;
			this.Passed = inCopy.Passed;
			this.DeltaE = inCopy.DeltaE;

            this.JobId = inCopy.JobId;
            this.JobColorType = inCopy.JobColorType;
            this.JobScanIndex = inCopy.JobScanIndex;
            this.JobPressSide =inCopy.JobPressSide;
            this.JobSetIndex = inCopy.JobSetIndex;
            this.JobSetStandardIndex = inCopy.JobSetStandardIndex;
            this.JobSetAveraged = inCopy.JobSetAveraged;
            this.PantoneColorId = inCopy.PantoneColorId;
            this.OptimizationMethod = inCopy.OptimizationMethod;
            this.AniloxVolume = inCopy.AniloxVolume;
		}

        /// <summary>
        /// Compares sample history as an unordered set of indexes rather than position by position.
        /// </summary>
        public bool EqualsSampleHistory(int[] sampleHistoryIndexes)
        {
            // Lengths must match first; with equal lengths every element of this array must appear
            // somewhere in the other. Either array being null throws.
            if (this.SampleHistoryIndexes.Length != sampleHistoryIndexes.Length)
                return false;

            for (int i = 0; i < this.SampleHistoryIndexes.Length; i++)
            {
                // Only membership is tested, so order is ignored and duplicates are not counted:
                // {1,1,2} matches {1,2,2}.
                int indexOffset = Array.IndexOf(sampleHistoryIndexes, this.SampleHistoryIndexes[i]);
                if (indexOffset == -1)
                    return false;
            }

            return true;
        }

		/// <summary>
		/// Field-by-field value comparison; doubles are compared with exact equality, so results
		/// that differ only by rounding count as different. Id and dates are not compared.
		/// </summary>
		public bool Equals(InkCorrection inkCorrection)
		{
			if (inkCorrection == null)
				return false;

            if (this.AccountId != inkCorrection.AccountId)
                return false;

            if (this.BookId != inkCorrection.BookId)
				return false;
			if (this.StdOrigId != inkCorrection.StdOrigId)
				return false;
			if (this.SampleIndex != inkCorrection.SampleIndex)
				return false;
			if (this.StartAmount != inkCorrection.StartAmount)
				return false;
			if (this.MaxAddition != inkCorrection.MaxAddition)
				return false;
			if (this.AmountUnits != inkCorrection.AmountUnits)
				return false;
			if (this.InternalSurfaceReflectance != inkCorrection.InternalSurfaceReflectance)
				return false;
			if (this.ScaleFactor != inkCorrection.ScaleFactor)
				return false;
			if (this.ColorantSetBookId != inkCorrection.ColorantSetBookId)
				return false;

			// Lengths are checked here so the element loops below can index both ColorantIndexes
			// and ColorantCorrections safely.
			if (this.ColorantIndexes.Length != inkCorrection.ColorantIndexes.Length)
				return false;
			if (this.ColorantCorrections.Length != inkCorrection.ColorantCorrections.Length)
				return false;

			if (this.Passed != inkCorrection.Passed)
				return false;
			if (this.DeltaE != inkCorrection.DeltaE)
				return false;

            if (this.JobId != inkCorrection.JobId ||
                this.JobColorType != inkCorrection.JobColorType ||
                this.JobScanIndex != inkCorrection.JobScanIndex ||
                this.JobPressSide != inkCorrection.JobPressSide ||
                this.JobSetIndex != inkCorrection.JobSetIndex ||
                this.JobSetStandardIndex != inkCorrection.JobSetStandardIndex ||
                this.JobSetAveraged != inkCorrection.JobSetAveraged ||
                this.PantoneColorId != inkCorrection.PantoneColorId ||
                this.OptimizationMethod != inkCorrection.OptimizationMethod ||
                this.AniloxVolume != inkCorrection.AniloxVolume)
                return false;

            for (int i = 0; i < this.ColorantIndexes.Length; i++)
			{
				if (this.ColorantIndexes[i] != inkCorrection.ColorantIndexes[i])
					return false;
			}
			for (int i = 0; i < this.ColorantCorrections.Length; i++)
			{
				if (this.ColorantCorrections[i] != inkCorrection.ColorantCorrections[i])
					return false;
			}
			// Loops over this object's CorrectedRef31 length with no length check first, so a
			// shorter array on the other side throws IndexOutOfRangeException.
			for (int i = 0; i < this.CorrectedRef31.Length; i++)
			{
				if (this.CorrectedRef31[i] != inkCorrection.CorrectedRef31[i])
					return false;
			}

            if (!this.EqualsSampleHistory(inkCorrection.SampleHistoryIndexes))
                return false;

            return true;
		}

        /// <summary>
        /// Returns true when the counts differ or any pair at the same position is unequal, so
        /// reordering alone counts as a change. Null arrays or null elements in the old array
        /// throw.
        /// </summary>
        public static bool InkCorrectionsChanged(InkCorrection[] oldInkCorrs, InkCorrection[] newInkCorrs)
        {
            if (newInkCorrs.Length != oldInkCorrs.Length)
                return true;

            for (int i = 0; i < oldInkCorrs.Length; i++)
            {
                if (!oldInkCorrs[i].Equals(newInkCorrs[i]))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// List version of the array overload, with the same position-by-position rules.
        /// </summary>
        public static bool InkCorrectionsChanged(List<InkCorrection> oldInkCorrs, List<InkCorrection> newInkCorrs)
        {
            if (newInkCorrs.Count != oldInkCorrs.Count)
                return true;

            for (int i = 0; i < oldInkCorrs.Count; i++)
            {
                if (!oldInkCorrs[i].Equals(newInkCorrs[i]))
                    return true;
            }
            return false;
        }
	}
}
