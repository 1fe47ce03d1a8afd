/*
 * Holds one job spot-colour measurement row as a data contract, with three parallel groups of
 * values: the sample's own, the Std_ group and the Set_ group. SetSampleValues, SetStdValues and
 * SetSetValues each convert a measured Lab triple and a reference Lab triple through
 * ColorLib.LabToLabCh. Each rounds every component to two decimals and stores five components plus
 * density. Each also stores the absolute differences from the reference and a delta E from
 * ColorLib.DeltaE. The three methods write disjoint property groups, so they can run in any order
 * and each overwrites only its own group.
 */
using Zalterix.ColorLibrary;

namespace Zalterix.Object
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Spot color measurement data for job spot samples.
    /// </summary>
    [DataContract]
    public class JobSpotSample
    {
        /// <summary>
        /// The account GUID.
        /// </summary>
        [DataMember]
        public string AccountGuid { get; set; }

        /// <summary>
        /// Nullable, so these identifiers stay null until assigned and serialize that way.
        /// </summary>
        [DataMember]
        public int? Id { get; set; }

        [DataMember]
        public int? AccountId { get; set; }

        /// <summary>
        /// The creation datetime in UTC.
        /// </summary>
        [DataMember]
        public DateTime UtcCreateDate { get; set; }

        /// <summary>
        /// The last modified datetime in UTC.
        /// </summary>
        [DataMember]
        public DateTime? UtcModifiedDate { get; set; }

        /// <summary>
        /// The date and time of last modification on the client.
        /// </summary>
        [DataMember]
        public DateTime? UtcClientLastModified { get; set; }

        /// <summary>
        /// The Job Id.
        /// </summary>
        [DataMember]
        public int JobId { get; set; }

        /// <summary>
        /// Plain ints, so unlike the nullable measurement members they default to 0.
        /// </summary>
        [DataMember]
        public int StandardIndex { get; set; }

        [DataMember]
        public int SetIndex { get; set; }

        [DataMember]
        public int SampleIndex { get; set; }

        /// <summary>
        /// Sample group: every member stays null until SetSampleValues assigns all of them
        /// together.
        /// </summary>
        [DataMember]
        public double? L { get; set; }

        [DataMember]
        public double? a { get; set; }

        [DataMember]
        public double? b { get; set; }

        [DataMember]
        public double? C { get; set; }

        [DataMember]
        public double? H { get; set; }

        [DataMember]
        public double? Density { get; set; }

        [DataMember]
        public double? DeltaL { get; set; }

        [DataMember]
        public double? Deltaa { get; set; }

        [DataMember]
        public double? Deltab { get; set; }

        [DataMember]
        public double? DeltaC { get; set; }

        [DataMember]
        public double? DeltaH { get; set; }
        
        [DataMember]
        public double? DeltaE { get; set; }

        [DataMember]
        public double? DeltaD { get; set; }

        /// <summary>
        /// Std group, assigned together by SetStdValues; its layout mirrors the sample group.
        /// </summary>
        [DataMember]
        public double? Std_L { get; set; }

        [DataMember]
        public double? Std_a { get; set; }

        [DataMember]
        public double? Std_b { get; set; }

        [DataMember]
        public double? Std_C { get; set; }

        [DataMember]
        public double? Std_H { get; set; }

        [DataMember]
        public double? Std_Density { get; set; }

        [DataMember]
        public double? Std_DeltaL { get; set; }

        [DataMember]
        public double? Std_Deltaa { get; set; }

        [DataMember]
        public double? Std_Deltab { get; set; }

        [DataMember]
        public double? Std_DeltaC { get; set; }

        [DataMember]
        public double? Std_DeltaH { get; set; }

        [DataMember]
        public double? Std_DeltaE { get; set; }
        
        [DataMember]
        public double? Std_MaxDeltaE { get; set; }

        [DataMember]
        public double? Std_DeltaD { get; set; }

        /// <summary>
        /// Set group, assigned together by SetSetValues.
        /// </summary>
        [DataMember]
        public double? Set_L { get; set; }

        [DataMember]
        public double? Set_a { get; set; }

        [DataMember]
        public double? Set_b { get; set; }

        [DataMember]
        public double? Set_C { get; set; }

        [DataMember]
        public double? Set_H { get; set; }

        [DataMember]
        public double? Set_Density { get; set; }

        [DataMember]
        public double? Set_DeltaL { get; set; }

        [DataMember]
        public double? Set_Deltaa { get; set; }

        [DataMember]
        public double? Set_Deltab { get; set; }

        [DataMember]
        public double? Set_DeltaC { get; set; }

        [DataMember]
        public double? Set_DeltaH { get; set; }

        [DataMember]
        public double? Set_DeltaE { get; set; }

        [DataMember]
        public double? Set_MaxDeltaE { get; set; }

        [DataMember]
        public double? Set_DeltaD { get; set; }        

        [DataMember]
        public string Notes { get; set; }

        [DataMember]
        public bool IsProduction { get; set; }

        [DataMember]
        public bool IsOkSheet { get; set; }

        [DataMember]
        public bool IsPaper { get; set; }

        /// <summary>
        /// Fills the Set_ group from setLab against refLab. Both Lab arrays need at least three
        /// entries and the converted arrays at least five, or an exception is thrown. Every
        /// assignment comes after the conversions, so a null or short array leaves every Set_
        /// property unchanged.
        /// </summary>
        public void SetSetValues(double[] refLab, double refDensity, double[] setLab, double setDensity,  DeltaEFormulaType deForm, double[] deFormFactors)
        {
            double[] lch = ColorLib.LabToLabCh(setLab[0], setLab[1], setLab[2]);
            double[] lchRef = ColorLib.LabToLabCh(refLab[0], refLab[1], refLab[2]);

            for (int i = 0; i < lch.Length; i++)
            {
                // Rounding happens before any difference is taken, so deltas and delta E come from
                // two-decimal values: L values 50.004 and 49.996 both become 50.00, and Set_DeltaL
                // is 0, not 0.008.
                lch[i] = Math.Round(lch[i], 2);
            }
            for (int i = 0; i < lchRef.Length; i++)
            {
                lchRef[i] = Math.Round(lchRef[i], 2);
            }
            // Density is rounded the same way before Set_DeltaD is taken; for example 1.456 and
            // 1.40 give 1.46 and 1.4, a difference of about 0.06.
            double density = Math.Round(setDensity, 2);
            double refDens = Math.Round(refDensity, 2);
            Set_L = lch[0];
            Set_a = lch[1];
            Set_b = lch[2];
            Set_C = lch[3];
            Set_H = lch[4];
            Set_Density = density;
            // Each delta is an absolute value, so it records the size of a difference but not its
            // direction, and it is not rounded a second time.
            Set_DeltaL = Math.Abs(lch[0] - lchRef[0]);
            Set_Deltaa = Math.Abs(lch[1] - lchRef[1]);
            Set_Deltab = Math.Abs(lch[2] - lchRef[2]);
            Set_DeltaC = Math.Abs(lch[3] - lchRef[3]);
            Set_DeltaH = Math.Abs(lch[4] - lchRef[4]);
            Set_DeltaD = Math.Abs(density - refDens);
            // DeltaE receives the rounded five-entry arrays with the reference first, and the
            // formula type and factors unchanged; its result is rounded to two decimals.
            Set_DeltaE = Math.Round(ColorLib.DeltaE(lchRef, lch, deForm, deFormFactors), 2);
        }

        /// <summary>
        /// Same computation as SetSetValues, writing the Std_ group from stdLab; keep the three
        /// setters in step when changing any of them.
        /// </summary>
        public void SetStdValues(double[] refLab, double refDensity, double[] stdLab, double stdDensity,  DeltaEFormulaType deForm, double[] deFormFactors)
        {
            double[] lch = ColorLib.LabToLabCh(stdLab[0], stdLab[1], stdLab[2]);
            double[] lchRef = ColorLib.LabToLabCh(refLab[0], refLab[1], refLab[2]);

            for (int i = 0; i < lch.Length; i++)
            {
                lch[i] = Math.Round(lch[i], 2);
            }
            for (int i = 0; i < lchRef.Length; i++)
            {
                lchRef[i] = Math.Round(lchRef[i], 2);
            }
            double density = Math.Round(stdDensity, 2);
            double refDens = Math.Round(refDensity, 2);
            Std_L = lch[0];
            Std_a = lch[1];
            Std_b = lch[2];
            Std_C = lch[3];
            Std_H = lch[4];
            Std_Density = density;
            Std_DeltaL = Math.Abs(lch[0] - lchRef[0]);
            Std_Deltaa = Math.Abs(lch[1] - lchRef[1]);
            Std_Deltab = Math.Abs(lch[2] - lchRef[2]);
            Std_DeltaC = Math.Abs(lch[3] - lchRef[3]);
            Std_DeltaH = Math.Abs(lch[4] - lchRef[4]);
            Std_DeltaD = Math.Abs(density - refDens);
            Std_DeltaE = Math.Round(ColorLib.DeltaE(lchRef, lch, deForm, deFormFactors), 2);
        }

        /// <summary>
        /// Same computation again, writing the unprefixed sample group from sampleLab.
        /// </summary>
        public void SetSampleValues(double[] refLab, double refDensity, double[] sampleLab, double sampleDensity,  DeltaEFormulaType deForm, double[] deFormFactors)
        {
            double[] lch = ColorLib.LabToLabCh(sampleLab[0], sampleLab[1], sampleLab[2]);
            double[] lchRef = ColorLib.LabToLabCh(refLab[0], refLab[1], refLab[2]);

            for (int i = 0; i < lch.Length; i++)
            {
                lch[i] = Math.Round(lch[i], 2);
            }
            for (int i = 0; i < lchRef.Length; i++)
            {
                lchRef[i] = Math.Round(lchRef[i], 2);
            }
            double density = Math.Round(sampleDensity, 2);
            double refDens = Math.Round(refDensity, 2);
            L = lch[0];
            a = lch[1];
            b = lch[2];
            C = lch[3];
            H = lch[4];
            Density = density;
            DeltaL = Math.Abs(lch[0] - lchRef[0]);
            Deltaa = Math.Abs(lch[1] - lchRef[1]);
            Deltab = Math.Abs(lch[2] - lchRef[2]);
            DeltaC = Math.Abs(lch[3] - lchRef[3]);
            DeltaH = Math.Abs(lch[4] - lchRef[4]);
            DeltaD = Math.Abs(density - refDens);
            DeltaE = Math.Round(ColorLib.DeltaE(lchRef, lch, deForm, deFormFactors), 2);
        }
    }
}
