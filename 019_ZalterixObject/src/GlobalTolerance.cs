/*
 * Holds a serializable set of color tolerances: delta E and density limits for process and spot
 * solids, TVI limits for three tint bands, overprint delta E and trap, gray balance and G7 limits,
 * substrate limits, a warning threshold and a color-standards delta E, with a lock flag for each
 * group. The constructor fills in default values. Four lookup methods map a color type or a dot
 * percent to the tolerance that applies. A color type outside a method's groups gets 0.0.
 */
using System;
using Zalterix.ProductRegistration.Data;
using System.Runtime.Serialization;
using Zalterix.ColorLibrary;

namespace Zalterix.Object
{
    /// <summary>
    /// Every property below is serialized except MidToneSpread, which has no storage of its own.
    /// </summary>
    [DataContract]
    public class GlobalTolerance : Base
    {
        [DataMember]
        public Double ProcessSolidsDeltaE { get; set; }
        [DataMember]
        public Double ProcessSolidsDeltaD { get; set; }
        [DataMember]
        public Double SpotSolidsDeltaE { get; set; }
        [DataMember]
        public Double SpotSolidsDeltaD { get; set; }

        [DataMember]
        public Double TintsDeltaTVI_25 { get; set; }
        [DataMember]
        public Double TintsDeltaTVI_50 { get; set; }
        [DataMember]
        public Double TintsDeltaTVI_75 { get; set; }
        [DataMember]
        public Double TintsTVI_MTS_25 { get; set; }
        [DataMember]
        public Double TintsTVI_MTS_50 { get; set; }
        [DataMember]
        public Double TintsTVI_MTS_75 { get; set; }
        /// <summary>
        /// An alias with no backing field. Reading or writing it goes straight to TintsTVI_MTS_25,
        /// so a value set here is serialized under that member. TintsTVI_MTS_50 and TintsTVI_MTS_75
        /// are never touched through it.
        /// </summary>
        public Double MidToneSpread { get { return TintsTVI_MTS_25; } set { TintsTVI_MTS_25 = value; } }

        [DataMember]
        public Double OverprintsDeltaE { get; set; }
        [DataMember]
        public Double OverprintsDeltaTrap { get; set; }

        [DataMember]
        public Double GrayBalDeltaE { get; set; }
        [DataMember]
        public Double G7DeltaE { get; set; }

        [DataMember]
        public Double SubstrateDeltaE { get; set; }
        [DataMember]
        public Double SubstrateDeltaL { get; set; }
        [DataMember]
        public Double SubstrateDeltaA { get; set; }
        [DataMember]
        public Double SubstrateDeltaB { get; set; }
        [DataMember]
        public Boolean SubstrateUseDeltaE { get; set; }

        [DataMember]
        public Double WarningThreshold { get; set; }

        [DataMember]
        public Double ColorStandardsDeltaE { get; set; }

        [DataMember]
        public Boolean SolidsLocked { get; set; }
        [DataMember]
        public Boolean TintsLocked { get; set; }
        [DataMember]
        public Boolean OverprintsLocked { get; set; }
        [DataMember]
        public Boolean GrayBalanceLocked { get; set; }
        [DataMember]
        public Boolean SubstrateLocked { get; set; }
        [DataMember]
        public Boolean G7Locked { get; set; }
        [DataMember]
        public Boolean WarningThresholdLocked { get; set; }
        [DataMember]
        public Boolean WarningThresholdOn { get; set; }
        [DataMember]
        public Boolean ColorStandardsDeltaELocked { get; set; }

        [DataMember]
        public Double G7_CMYAvgDCH { get; set; }
        [DataMember]
        public Double G7_CMYMaxDCH { get; set; }
        [DataMember]
        public Double G7_CMYAvgDL { get; set; }
        [DataMember]
        public Double G7_CMYMaxDL { get; set; }
        [DataMember]
        public Double G7_KAvgDL { get; set; }
        [DataMember]
        public Double G7_KMaxDL { get; set; }

        [DataMember]
        public bool FactoryDefault { get; set; }

        /// <summary>
        /// Defaults for a new instance. Every lock flag starts false, and FactoryDefault is false
        /// until a caller sets it.
        /// </summary>
        public GlobalTolerance() {
            FactoryDefault = false;

            ProcessSolidsDeltaD = 0.05;
            ProcessSolidsDeltaE = 2;
            SpotSolidsDeltaD = 0.05;
            SpotSolidsDeltaE = 2;
            SolidsLocked = false;

            TintsDeltaTVI_25 = 5;
            TintsDeltaTVI_50 = 8;
            TintsDeltaTVI_75 = 5;
            // Goes through the alias, so TintsTVI_MTS_25 becomes 5. The 50 and 75 mid-tone values
            // are not set here and keep the Double default of 0.
            MidToneSpread = 5;
            TintsLocked = false;

            OverprintsDeltaE = 3;
            OverprintsDeltaTrap = 5;
            OverprintsLocked = false;

            GrayBalDeltaE = 5;
            G7_CMYAvgDCH = 1.5;
            G7_CMYMaxDCH = 3;
            G7_CMYAvgDL = 1.5;
            G7_CMYMaxDL = 3;
            G7_KAvgDL = 1.5;
            G7_KMaxDL = 3;
            GrayBalanceLocked = false;


            // Both substrate modes get values: the single delta E and the separate L, a and b
            // limits. The flag starts false.
            SubstrateUseDeltaE = false;
            SubstrateDeltaE = 3;
            SubstrateDeltaL = 2;
            SubstrateDeltaA = 2;
            SubstrateDeltaB = 2;
            SubstrateLocked = false;

            // The threshold has a value of 85 but is switched off by default.
            WarningThreshold = 85;
            WarningThresholdLocked = false;
            WarningThresholdOn = false;

            ColorStandardsDeltaE = 1;
        }

        /// <summary>
        /// Overprint pairs CM, CY and MY give OverprintsDeltaE. CMY and its 25/50/75 tints give
        /// GrayBalDeltaE. C, M, Y, K and P5 to P8 give ProcessSolidsDeltaE. S1 to S12 give
        /// SpotSolidsDeltaE. Example with defaults: CMY50 gives GrayBalDeltaE = 5, and S3 gives
        /// SpotSolidsDeltaE = 2.
        /// </summary>
        public Double DeltaEForColorType(ColorCMYKPlusN.ColorType ctype) {
            switch(ctype) {
                case ColorCMYKPlusN.ColorType.CM:
                case ColorCMYKPlusN.ColorType.CY:
                case ColorCMYKPlusN.ColorType.MY:
                    return OverprintsDeltaE;

                case ColorCMYKPlusN.ColorType.CMY:
                case ColorCMYKPlusN.ColorType.CMY25:
                case ColorCMYKPlusN.ColorType.CMY50:
                case ColorCMYKPlusN.ColorType.CMY75:
                    return GrayBalDeltaE;

                case ColorCMYKPlusN.ColorType.C:
                case ColorCMYKPlusN.ColorType.M:
                case ColorCMYKPlusN.ColorType.Y:
                case ColorCMYKPlusN.ColorType.K:
                case ColorCMYKPlusN.ColorType.P5:
                case ColorCMYKPlusN.ColorType.P6:
                case ColorCMYKPlusN.ColorType.P7:
                case ColorCMYKPlusN.ColorType.P8:
                    return ProcessSolidsDeltaE;

                case ColorCMYKPlusN.ColorType.S1:
                case ColorCMYKPlusN.ColorType.S2:
                case ColorCMYKPlusN.ColorType.S3:
                case ColorCMYKPlusN.ColorType.S4:
                case ColorCMYKPlusN.ColorType.S5:
                case ColorCMYKPlusN.ColorType.S6:
                case ColorCMYKPlusN.ColorType.S7:
                case ColorCMYKPlusN.ColorType.S8:
                case ColorCMYKPlusN.ColorType.S9:
                case ColorCMYKPlusN.ColorType.S10:
                case ColorCMYKPlusN.ColorType.S11:
                case ColorCMYKPlusN.ColorType.S12:
                    return SpotSolidsDeltaE;
            }
            // Any color type not listed falls through to 0.0. This is the same value a tolerance
            // explicitly set to zero would return.
            return 0.0d;
        }

        /// <summary>
        /// Only solids have a density tolerance: process colors give ProcessSolidsDeltaD (0.05 by
        /// default) and spot colors give SpotSolidsDeltaD. Overprints, gray balance and any other
        /// type get 0.0.
        /// </summary>
        public Double DeltaDensityForColorType(ColorCMYKPlusN.ColorType ctype) {
            switch (ctype) {
                case ColorCMYKPlusN.ColorType.C:
                case ColorCMYKPlusN.ColorType.M:
                case ColorCMYKPlusN.ColorType.Y:
                case ColorCMYKPlusN.ColorType.K:
                case ColorCMYKPlusN.ColorType.P5:
                case ColorCMYKPlusN.ColorType.P6:
                case ColorCMYKPlusN.ColorType.P7:
                case ColorCMYKPlusN.ColorType.P8:
                    return ProcessSolidsDeltaD;

                case ColorCMYKPlusN.ColorType.S1:
                case ColorCMYKPlusN.ColorType.S2:
                case ColorCMYKPlusN.ColorType.S3:
                case ColorCMYKPlusN.ColorType.S4:
                case ColorCMYKPlusN.ColorType.S5:
                case ColorCMYKPlusN.ColorType.S6:
                case ColorCMYKPlusN.ColorType.S7:
                case ColorCMYKPlusN.ColorType.S8:
                case ColorCMYKPlusN.ColorType.S9:
                case ColorCMYKPlusN.ColorType.S10:
                case ColorCMYKPlusN.ColorType.S11:
                case ColorCMYKPlusN.ColorType.S12:
                    return SpotSolidsDeltaD;
            }
            return 0.0d;
        }

        /// <summary>
        /// Maps a dot percent to one of three bands. Below 30 gives the 25% value. 30 through 60
        /// inclusive gives the 50% value. Above 60 gives the 75% value. With defaults: 29 gives 5,
        /// 30 gives 8, 60 gives 8, 61 gives 5. Negative or over-100 inputs are not rejected; they
        /// land in the lowest or highest band.
        /// </summary>
        public Double DeltaTVIForDotPercent(Int32 dotPercent) {
            if(dotPercent < 30) return TintsDeltaTVI_25;
            if(dotPercent <= 60) return TintsDeltaTVI_50;
            return TintsDeltaTVI_75;
        }

        /// <summary>
        /// Only the two-color overprints CM, CY and MY have a trap tolerance. Every other type
        /// returns 0.0.
        /// </summary>
        public Double DeltaTrapForColorType(ColorCMYKPlusN.ColorType ctype) {
            switch (ctype) {
                case ColorCMYKPlusN.ColorType.CM:
                case ColorCMYKPlusN.ColorType.CY:
                case ColorCMYKPlusN.ColorType.MY:
                    return OverprintsDeltaTrap;
            }
            return 0.0d;
        }
    }
}
