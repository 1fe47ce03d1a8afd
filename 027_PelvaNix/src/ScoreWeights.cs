/*
 * Stores 21 double weights, each behind a plain get/set property with no validation. Sum adds all
 * 21 and rounds the total to a whole number. The default constructor starts every weight at zero,
 * the copy constructor duplicates every weight, and Equals compares every weight. Each of these
 * four routines lists the members by hand and in its own order. Adding or removing a weight
 * therefore means editing the fields, Sum, both constructors and Equals together.
 */
using System;
using PelvaNix;

namespace PelvaNix
{
    public class ScoreWeights
    {
        /// <summary>
        /// Each field backs one property below. Sum and the default constructor use the fields
        /// directly, while the copy constructor and Equals go through the properties.
        /// </summary>
        double m_deltaE_substrates;
        double m_process_deltaE_solids;
        double m_spot_deltaE_solids;
        double m_TVI25_tints;
        double m_TVI50_tints;
        double m_TVI75_tints;
        double m_midToneSpread_tints;
        double m_deltaE_overprints;
        double m_trapPercent_overprints;
        double m_process_deltaD_solids;
        double m_spot_deltaD_solids;
        /// <summary>
        /// The six G7 weights are independent of one another; no Avg weight is tied to its Max
        /// counterpart.
        /// </summary>
        double m_Avg_CMY_deltaCh_G7;
        double m_Avg_CMY_deltaL_G7;
        double m_Avg_K_deltaL_G7;
        double m_Max_CMY_deltaCh_G7;
        double m_Max_CMY_deltaL_G7;
        double m_Max_K_deltaL_G7;
        double m_gb_cmy25;
        double m_gb_cmy50;
        double m_gb_cmy75;
        double m_gb_cmy100;

        /// <summary>
        /// Adds the weights in field order and passes the total to Math.Round, which rounds to the
        /// nearest whole number with halves going to the even neighbour. For example, 33.3 + 33.3 +
        /// 33.4 gives 100, 99.5 gives 100 and 100.5 also gives 100. A total slightly off a whole
        /// number therefore reads as that whole number: Sum cannot tell 99.6 from 100.
        /// </summary>
        public double Sum
        {
            get
            {
                return Math.Round(
                        m_deltaE_substrates +
                        m_process_deltaE_solids +
                        m_spot_deltaE_solids +
                        m_TVI25_tints +
                        m_TVI50_tints +
                        m_TVI75_tints +
                        m_midToneSpread_tints +
                        m_deltaE_overprints +
                        m_trapPercent_overprints +
                        m_process_deltaD_solids +
                        m_spot_deltaD_solids +
                        m_Avg_CMY_deltaCh_G7 +
                        m_Avg_CMY_deltaL_G7 +
                        m_Avg_K_deltaL_G7 +
                        m_Max_CMY_deltaCh_G7 +
                        m_Max_CMY_deltaL_G7 +
                        m_Max_K_deltaL_G7 +
                        m_gb_cmy25 +
                        m_gb_cmy50 +
                        m_gb_cmy75 +
                        m_gb_cmy100
                    );
            }
        }

        /// <summary>
        /// Like every weight property, get and set pass the value straight through. Negative, zero
        /// or infinite weights are stored as given and reach Sum unchanged, and a NaN weight makes
        /// Sum NaN.
        /// </summary>
        public double DeltaE_Substrates
        {
            get 
            {
                return m_deltaE_substrates;
            }
            set
            {
                m_deltaE_substrates = value;
            }
        }

        public double Process_DeltaE_Solids
        {
            get
            {
                return m_process_deltaE_solids;
            }
            set
            {
                m_process_deltaE_solids = value;
            }
        }

        public double Spot_DeltaE_Solids
        {
            get
            {
                return m_spot_deltaE_solids;
            }
            set
            {
                m_spot_deltaE_solids = value;
            }
        }

        /// <summary>
        /// The 25, 50 and 75 tint weights are separate values; nothing ties them to each other or
        /// to MidToneSpread_Tints.
        /// </summary>
        public double TVI25_Tints
        {
            get
            {
                return m_TVI25_tints;
            }
            set
            {
                m_TVI25_tints = value;
            }
        }

        public double TVI50_Tints
        {
            get
            {
                return m_TVI50_tints;
            }
            set
            {
                m_TVI50_tints = value;
            }
        }

        public double TVI75_Tints
        {
            get
            {
                return m_TVI75_tints;
            }
            set
            {
                m_TVI75_tints = value;
            }
        }

        public double DeltaE_Overprints
        {
            get
            {
                return m_deltaE_overprints;
            }
            set
            {
                m_deltaE_overprints = value;
            }
        }

        public double TrapPercent_Overprints
        {
            get
            {
                return m_trapPercent_overprints;
            }
            set
            {
                m_trapPercent_overprints = value;
            }
        }

        /// <summary>
        /// The GB_DE_CMY properties store into the m_gb_cmy fields, so a rename has to follow both
        /// spellings.
        /// </summary>
        public double GB_DE_CMY25
        {
            get
            {
                return m_gb_cmy25;
            }
            set
            {
                m_gb_cmy25 = value;
            }
        }

        public double GB_DE_CMY50
        {
            get
            {
                return m_gb_cmy50;
            }
            set
            {
                m_gb_cmy50 = value;
            }
        }

        public double GB_DE_CMY75
        {
            get
            {
                return m_gb_cmy75;
            }
            set
            {
                m_gb_cmy75 = value;
            }
        }

        public double GB_DE_CMY100
        {
            get
            {
                return m_gb_cmy100;
            }
            set
            {
                m_gb_cmy100 = value;
            }
        }

        /// <summary>
        /// Declared after the GB properties but added into Sum right after the TVI weights; the
        /// position has no effect on the total.
        /// </summary>
        public double MidToneSpread_Tints
        {
            get
            {
                return m_midToneSpread_tints;
            }
            set
            {
                m_midToneSpread_tints = value;
            }
        }

        public double Process_DeltaD_Solids
        {
            get
            {
                return m_process_deltaD_solids;
            }
            set
            {
                m_process_deltaD_solids = value;
            }
        }

        public double Spot_DeltaD_Solids
        {
            get
            {
                return m_spot_deltaD_solids;
            }
            set
            {
                m_spot_deltaD_solids = value;
            }
        }

        public double Avg_CMY_deltaCh_G7
        {
            get
            {
                return m_Avg_CMY_deltaCh_G7;
            }
            set
            {
                m_Avg_CMY_deltaCh_G7 = value;
            }
        }

        public double Avg_CMY_deltaL_G7
        {
            get
            {
                return m_Avg_CMY_deltaL_G7;
            }
            set
            {
                m_Avg_CMY_deltaL_G7 = value;
            }
        }

        public double Avg_K_deltaL_G7
        {
            get
            {
                return m_Avg_K_deltaL_G7;
            }
            set
            {
                m_Avg_K_deltaL_G7 = value;
            }
        }

        public double Max_CMY_deltaCh_G7
        {
            get
            {
                return m_Max_CMY_deltaCh_G7;
            }
            set
            {
                m_Max_CMY_deltaCh_G7 = value;
            }
        }

        public double Max_CMY_deltaL_G7
        {
            get
            {
                return m_Max_CMY_deltaL_G7;
            }
            set
            {
                m_Max_CMY_deltaL_G7 = value;
            }
        }

        public double Max_K_deltaL_G7
        {
            get
            {
                return m_Max_K_deltaL_G7;
            }
            set
            {
                m_Max_K_deltaL_G7 = value;
            }
        }


        /// <summary>
        /// Sets all 21 weights to 0.0, so a new instance has Sum 0 and equals any other
        /// default-built instance.
        /// </summary>
        public ScoreWeights()
        {
            m_deltaE_substrates = 0.0;
            m_process_deltaE_solids = 0.0;
            m_spot_deltaE_solids = 0.0;
            m_TVI25_tints = 0.0;
            m_TVI50_tints = 0.0;
            m_TVI75_tints = 0.0;
            m_deltaE_overprints = 0.0;
            m_trapPercent_overprints = 0.0;
            m_gb_cmy25 = 0.0;
            m_gb_cmy50 = 0.0;
            m_gb_cmy75 = 0.0;
            m_gb_cmy100 = 0.0;
            m_midToneSpread_tints = 0.0;
            m_process_deltaD_solids = 0.0;
            m_spot_deltaD_solids = 0.0;
            m_Avg_CMY_deltaCh_G7 = 0.0;
            m_Avg_CMY_deltaL_G7 = 0.0;
            m_Avg_K_deltaL_G7 = 0.0;
            m_Max_CMY_deltaCh_G7 = 0.0;
            m_Max_CMY_deltaL_G7 = 0.0;
            m_Max_K_deltaL_G7 = 0.0;
        }

        /// <summary>
        /// Copies each weight through the properties, in the same order Equals checks them. The new
        /// instance compares equal to inCopy unless a weight is NaN. inCopy must not be null, or
        /// the first property read throws NullReferenceException.
        /// </summary>
        public ScoreWeights(ScoreWeights inCopy)
        {
            DeltaE_Substrates = inCopy.DeltaE_Substrates;
            Process_DeltaE_Solids = inCopy.Process_DeltaE_Solids;
            Spot_DeltaE_Solids = inCopy.Spot_DeltaE_Solids;
            TVI25_Tints = inCopy.TVI25_Tints;
            TVI50_Tints = inCopy.TVI50_Tints;
            TVI75_Tints = inCopy.TVI75_Tints;
            DeltaE_Overprints = inCopy.DeltaE_Overprints;
            TrapPercent_Overprints = inCopy.TrapPercent_Overprints;
            GB_DE_CMY25 = inCopy.GB_DE_CMY25;
            GB_DE_CMY50 = inCopy.GB_DE_CMY50;
            GB_DE_CMY75 = inCopy.GB_DE_CMY75;
            GB_DE_CMY100 = inCopy.GB_DE_CMY100;
            MidToneSpread_Tints = inCopy.MidToneSpread_Tints;
            Process_DeltaD_Solids = inCopy.Process_DeltaD_Solids;
            Spot_DeltaD_Solids = inCopy.Spot_DeltaD_Solids;
            Avg_CMY_deltaCh_G7 = inCopy.Avg_CMY_deltaCh_G7;
            Avg_CMY_deltaL_G7 = inCopy.Avg_CMY_deltaL_G7;
            Avg_K_deltaL_G7 = inCopy.Avg_K_deltaL_G7;
            Max_CMY_deltaCh_G7 = inCopy.Max_CMY_deltaCh_G7;
            Max_CMY_deltaL_G7 = inCopy.Max_CMY_deltaL_G7;
            Max_K_deltaL_G7 = inCopy.Max_K_deltaL_G7;
        }

        /// <summary>
        /// Compares the 21 weights with exact double inequality and returns false at the first
        /// difference. So 0.1 + 0.2 and 0.3 differ, 0.0 and -0.0 match, and a NaN weight makes an
        /// instance unequal even to its own copy.
        /// </summary>
        public override bool Equals(object obj)
        {
            // obj is tested with 'as', so anything that is not a ScoreWeights does not reach
            // the field comparisons.
            ScoreWeights target = obj as ScoreWeights;
            if (target == null)
                return false;

            if (DeltaE_Substrates != target.DeltaE_Substrates)
                return false;
            if (Process_DeltaE_Solids != target.Process_DeltaE_Solids)
                return false;
            if (Spot_DeltaE_Solids != target.Spot_DeltaE_Solids)
                return false;
            if (TVI25_Tints != target.TVI25_Tints)
                return false;
            if (TVI50_Tints != target.TVI50_Tints)
                return false;
            if (TVI75_Tints != target.TVI75_Tints)
                return false;
            if (DeltaE_Overprints != target.DeltaE_Overprints)
                return false;
            if (TrapPercent_Overprints != target.TrapPercent_Overprints)
                return false;
            if (GB_DE_CMY25 != target.GB_DE_CMY25)
                return false;
            if (GB_DE_CMY50 != target.GB_DE_CMY50)
                return false;
            if (GB_DE_CMY75 != target.GB_DE_CMY75)
                return false;
            if (GB_DE_CMY100 != target.GB_DE_CMY100)
                return false;
            if (MidToneSpread_Tints != target.MidToneSpread_Tints)
                return false;
            if (Process_DeltaD_Solids != target.Process_DeltaD_Solids)
                return false;
            if (Spot_DeltaD_Solids != target.Spot_DeltaD_Solids)
                return false;
            if (Avg_CMY_deltaCh_G7 != target.Avg_CMY_deltaCh_G7)
                return false;
            if (Avg_CMY_deltaL_G7 != target.Avg_CMY_deltaL_G7)
                return false;
            if (Avg_K_deltaL_G7 != target.Avg_K_deltaL_G7)
                return false;
            if (Max_CMY_deltaCh_G7 != target.Max_CMY_deltaCh_G7)
                return false;
            if (Max_CMY_deltaL_G7 != target.Max_CMY_deltaL_G7)
                return false;
            if (Max_K_deltaL_G7 != target.Max_K_deltaL_G7)
                return false;
         
            // Reached only when all 21 comparisons matched.
            return true;
        }
    }
}
