/*
 * Stores one weight per scoring metric and derives totals from them. A metric counts as active
 * when its weight is above zero. FindNumberOfActiveMetrics and AddWeightToActiveMetrics use that
 * same test, which lets an amount be spread across exactly the counted metrics. Sum, Equals, the
 * count and the adjustment all cover the same 21 weights, while DeltaE_GrayBals is only
 * initialized and copied.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class ScoreWeight : Base
    {
        [DataMember] public double DeltaE_Substrates { get; set; }
        [DataMember] public double Process_DeltaE_Solids { get; set; }
        [DataMember] public double Spot_DeltaE_Solids { get; set; }
        [DataMember] public double TVI25_Tints { get; set; }
        [DataMember] public double TVI50_Tints { get; set; }
        [DataMember] public double TVI75_Tints { get; set; }
        [DataMember] public double DeltaE_Overprints { get; set; }
        [DataMember] public double TrapPercent_Overprints { get; set; }
        /// <summary>
        /// Set to zero and copied, but left out of Sum, Equals, FindNumberOfActiveMetrics and
        /// AddWeightToActiveMetrics, so it never affects totals, equality or activity.
        /// </summary>
        [DataMember] public double DeltaE_GrayBals { get; set; }
        [DataMember] public double MidToneSpread_Tints { get; set; }
        [DataMember] public double Process_DeltaD_Solids { get; set; }
        [DataMember] public double Spot_DeltaD_Solids { get; set; }
        [DataMember] public double Avg_CMY_deltaCh_G7 { get; set; }
        [DataMember] public double Avg_CMY_deltaL_G7 { get; set; }
        [DataMember] public double Avg_K_deltaL_G7 { get; set; }
        [DataMember] public double Max_CMY_deltaCh_G7 { get; set; }
        [DataMember] public double Max_CMY_deltaL_G7 { get; set; }
        [DataMember] public double Max_K_deltaL_G7 { get; set; }
        [DataMember] public double GB_DE_25CMY { get; set; }
        [DataMember] public double GB_DE_50CMY { get; set; }
        [DataMember] public double GB_DE_75CMY { get; set; }
        [DataMember] public double GB_DE_100CMY { get; set; }

        /// <summary>
        /// Total of the 21 weights, rounded to a whole number with Math.Round's default to-even
        /// rule: 99.6 gives 100, 2.5 gives 2 and 3.5 gives 4. Because of that rounding, comparing
        /// Sum with 100 cannot tell a raw total of 99.6 from 100.4.
        /// </summary>
        public double Sum
        {
            get
            {
                return Math.Round(DeltaE_Substrates +
                    Process_DeltaE_Solids + Spot_DeltaE_Solids +
                    TVI25_Tints + TVI50_Tints + TVI75_Tints +
                    MidToneSpread_Tints + DeltaE_Overprints +
                    TrapPercent_Overprints +
                    Process_DeltaD_Solids + Spot_DeltaD_Solids +
                    Avg_CMY_deltaCh_G7 + Avg_CMY_deltaL_G7 + Avg_K_deltaL_G7 +
                    Max_CMY_deltaCh_G7 + Max_CMY_deltaL_G7 + Max_K_deltaL_G7+
                    GB_DE_25CMY + GB_DE_50CMY + GB_DE_75CMY + GB_DE_100CMY);
            }
        }

        /// <summary>
        /// Every weight starts at zero, so a new instance has no active metrics and a Sum of 0.
        /// </summary>
        public ScoreWeight()
        {
            DeltaE_Substrates = 0.0;
            Process_DeltaE_Solids = 0.0;
            Spot_DeltaE_Solids = 0.0;
            TVI25_Tints = 0.0;
            TVI50_Tints = 0.0;
            TVI75_Tints = 0.0;
            DeltaE_Overprints = 0.0;
            TrapPercent_Overprints = 0.0;
            DeltaE_GrayBals = 0.0;
            MidToneSpread_Tints = 0.0;
            Process_DeltaD_Solids = 0.0;
            Spot_DeltaD_Solids = 0.0;
            Avg_CMY_deltaCh_G7 = 0.0;
            Avg_CMY_deltaL_G7 = 0.0;
            Avg_K_deltaL_G7 = 0.0;
            Max_CMY_deltaCh_G7 = 0.0;
            Max_CMY_deltaL_G7 = 0.0;
            Max_K_deltaL_G7 = 0.0;
            GB_DE_25CMY = 0.0;
            GB_DE_50CMY = 0.0;
            GB_DE_75CMY = 0.0;
            GB_DE_100CMY = 0.0;
        }

        /// <summary>
        /// Copies all 22 weights, including DeltaE_GrayBals; inCopy must not be null, because its
        /// first property is read without a check.
        /// </summary>
        public ScoreWeight(ScoreWeight inCopy)
        {
            this.DeltaE_Substrates = inCopy.DeltaE_Substrates;
            this.Process_DeltaE_Solids = inCopy.Process_DeltaE_Solids;
            this.Spot_DeltaE_Solids = inCopy.Spot_DeltaE_Solids;
            this.TVI25_Tints = inCopy.TVI25_Tints;
            this.TVI50_Tints = inCopy.TVI50_Tints;
            this.TVI75_Tints = inCopy.TVI75_Tints;
            this.DeltaE_Overprints = inCopy.DeltaE_Overprints;
            this.TrapPercent_Overprints = inCopy.TrapPercent_Overprints;
            this.DeltaE_GrayBals = inCopy.DeltaE_GrayBals;
            this.MidToneSpread_Tints = inCopy.MidToneSpread_Tints;
            this.Process_DeltaD_Solids = inCopy.Process_DeltaD_Solids;
            this.Spot_DeltaD_Solids = inCopy.Spot_DeltaD_Solids;
            this.Avg_CMY_deltaCh_G7 = inCopy.Avg_CMY_deltaCh_G7;
            this.Avg_CMY_deltaL_G7 = inCopy.Avg_CMY_deltaL_G7;
            this.Avg_K_deltaL_G7 = inCopy.Avg_K_deltaL_G7;
            this.Max_CMY_deltaCh_G7 = inCopy.Max_CMY_deltaCh_G7;
            this.Max_CMY_deltaL_G7 = inCopy.Max_CMY_deltaL_G7;
            this.Max_K_deltaL_G7 = inCopy.Max_K_deltaL_G7;
            this.GB_DE_25CMY = inCopy.GB_DE_25CMY;
            this.GB_DE_50CMY = inCopy.GB_DE_50CMY;
            this.GB_DE_75CMY = inCopy.GB_DE_75CMY;
            this.GB_DE_100CMY = inCopy.GB_DE_100CMY;
        }

        /// <summary>
        /// Exact double comparison of the 21 weights, so values that differ only by rounding noise
        /// count as unequal. A null argument throws when its first property is read. This is an
        /// overload taking ScoreWeight, not an override of object.Equals.
        /// </summary>
        public bool Equals(ScoreWeight inWeights)
        {
            if (this.DeltaE_Substrates != inWeights.DeltaE_Substrates) return false;
            if (this.Process_DeltaE_Solids != inWeights.Process_DeltaE_Solids) return false;
            if (this.Spot_DeltaE_Solids != inWeights.Spot_DeltaE_Solids) return false;
            if (this.TVI25_Tints != inWeights.TVI25_Tints) return false;
            if (this.TVI50_Tints != inWeights.TVI50_Tints) return false;
            if (this.TVI75_Tints != inWeights.TVI75_Tints) return false;
            if (this.DeltaE_Overprints != inWeights.DeltaE_Overprints) return false;
            if (this.TrapPercent_Overprints != inWeights.TrapPercent_Overprints) return false;
            if (this.MidToneSpread_Tints != inWeights.MidToneSpread_Tints) return false;
            if (this.Process_DeltaD_Solids != inWeights.Process_DeltaD_Solids) return false;
            if (this.Spot_DeltaD_Solids != inWeights.Spot_DeltaD_Solids) return false;
            if (this.Avg_CMY_deltaCh_G7 != inWeights.Avg_CMY_deltaCh_G7) return false;
            if (this.Avg_CMY_deltaL_G7 != inWeights.Avg_CMY_deltaL_G7) return false;
            if (this.Avg_K_deltaL_G7 != inWeights.Avg_K_deltaL_G7) return false;
            if (this.Max_CMY_deltaCh_G7 != inWeights.Max_CMY_deltaCh_G7) return false;
            if (this.Max_CMY_deltaL_G7 != inWeights.Max_CMY_deltaL_G7) return false;
            if (this.Max_K_deltaL_G7 != inWeights.Max_K_deltaL_G7) return false;
            if (this.GB_DE_25CMY != inWeights.GB_DE_25CMY) return false;
            if (this.GB_DE_50CMY != inWeights.GB_DE_50CMY) return false;
            if (this.GB_DE_75CMY != inWeights.GB_DE_75CMY) return false;
            if (this.GB_DE_100CMY != inWeights.GB_DE_100CMY) return false;
            return true;
        }

        /// <summary>
        /// Counts weights strictly above zero; zero and negative weights are inactive. Example:
        /// weights of 40, 30 and 0 on three metrics give a count of 2.
        /// </summary>
        public int FindNumberOfActiveMetrics()
        {
            int inNumOfMetrics = 0;

            if (DeltaE_Substrates > 0.0) inNumOfMetrics++;
            if (Process_DeltaE_Solids > 0.0) inNumOfMetrics++;
            if (Spot_DeltaE_Solids > 0.0) inNumOfMetrics++;
            if (Process_DeltaD_Solids > 0.0) inNumOfMetrics++;
            if (Spot_DeltaD_Solids > 0.0) inNumOfMetrics++;
            if (TVI25_Tints > 0.0) inNumOfMetrics++;
            if (TVI50_Tints > 0.0) inNumOfMetrics++;
            if (TVI75_Tints > 0.0) inNumOfMetrics++;
            if (MidToneSpread_Tints > 0.0) inNumOfMetrics++;
            if (DeltaE_Overprints > 0.0) inNumOfMetrics++;
            if (TrapPercent_Overprints > 0.0) inNumOfMetrics++;
            if (Avg_CMY_deltaCh_G7 > 0.0) inNumOfMetrics++;
            if (Avg_CMY_deltaL_G7 > 0.0) inNumOfMetrics++;
            if (Avg_K_deltaL_G7 > 0.0) inNumOfMetrics++;
            if (Max_CMY_deltaCh_G7 > 0.0) inNumOfMetrics++;
            if (Max_CMY_deltaL_G7 > 0.0) inNumOfMetrics++;
            if (Max_K_deltaL_G7 > 0.0) inNumOfMetrics++;
            if (GB_DE_25CMY > 0.0) inNumOfMetrics++;
            if (GB_DE_50CMY > 0.0) inNumOfMetrics++;
            if (GB_DE_75CMY > 0.0) inNumOfMetrics++;
            if (GB_DE_100CMY > 0.0) inNumOfMetrics++;

            return inNumOfMetrics;
        }

        /// <summary>
        /// Adds wt to each weight that is above zero and leaves inactive ones alone. Example: three
        /// weights of 30 with wt = 10/3.0, that is 10 split over the 3 active metrics, become about
        /// 33.33 each, and Sum rounds the new total to 100. A negative wt can push a weight to zero
        /// or below, after which that metric no longer counts as active.
        /// </summary>
        public void AddWeightToActiveMetrics(double wt)
        {
            if (DeltaE_Substrates > 0.0) DeltaE_Substrates += wt;
            if (Process_DeltaE_Solids > 0.0) Process_DeltaE_Solids += wt;
            if (Spot_DeltaE_Solids > 0.0) Spot_DeltaE_Solids += wt;
            if (Process_DeltaD_Solids > 0.0) Process_DeltaD_Solids += wt;
            if (Spot_DeltaD_Solids > 0.0) Spot_DeltaD_Solids += wt;
            if (TVI25_Tints > 0.0) TVI25_Tints += wt;
            if (TVI50_Tints > 0.0) TVI50_Tints += wt;
            if (TVI75_Tints > 0.0) TVI75_Tints += wt;
            if (MidToneSpread_Tints > 0.0) MidToneSpread_Tints += wt;
            if (DeltaE_Overprints > 0.0) DeltaE_Overprints += wt;
            if (TrapPercent_Overprints > 0.0) TrapPercent_Overprints += wt;
            if (Avg_CMY_deltaCh_G7 > 0.0) Avg_CMY_deltaCh_G7 += wt;
            if (Avg_CMY_deltaL_G7 > 0.0) Avg_CMY_deltaL_G7 += wt;
            if (Avg_K_deltaL_G7 > 0.0) Avg_K_deltaL_G7 += wt;
            if (Max_CMY_deltaCh_G7 > 0.0) Max_CMY_deltaCh_G7 += wt;
            if (Max_CMY_deltaL_G7 > 0.0) Max_CMY_deltaL_G7 += wt;
            if (Max_K_deltaL_G7 > 0.0) Max_K_deltaL_G7 += wt;
            if (GB_DE_25CMY > 0.0) GB_DE_25CMY += wt;
            if (GB_DE_50CMY > 0.0) GB_DE_50CMY += wt;
            if (GB_DE_75CMY > 0.0) GB_DE_75CMY += wt;
            if (GB_DE_100CMY > 0.0) GB_DE_100CMY += wt;
        }
    }
}
