/*
 * Holds a two-slot ratio array that takes one of two forms: a plain pair of weights, or the kLCH
 * marker in slot 0 with three one-decimal weights packed into slot 1. DE2000_kLCH and DECMC_LC
 * both read the same array. Each returns fixed defaults when the array holds the other form, so
 * one converter can serve both readers.
 */
using System;
using System.Security.Cryptography;

namespace Zalterix.Object
{
    public class CMCRatioConverter {

        /// <summary>
        /// Marks the packed form in slot 0. Both getters compare against the literal 123 rather
        /// than this constant, so the two values must stay equal.
        /// </summary>
        const int kLCH = 123;

        private double[] m_cmcRatio = null;

        /// <summary>
        /// Copies only the first two entries, so the caller's array needs at least two and later
        /// changes to it don't reach this converter. A first entry of 123 is read back as the
        /// packed form.
        /// </summary>
        public CMCRatioConverter(double[] cmcRatio) {
            m_cmcRatio = new double[2];
            m_cmcRatio[0] = cmcRatio[0];
            m_cmcRatio[1] = cmcRatio[1];
        }

        public CMCRatioConverter(double L,double C) {
            m_cmcRatio = new double[2];
            m_cmcRatio[0] = L;
            m_cmcRatio[1] = C;
        }

        /// <summary>
        /// Slot 1 holds all three weights as one integer-valued double, each rounded to one decimal
        /// first.
        /// </summary>
        public CMCRatioConverter(double kL, double kC, double kH)
        {
            m_cmcRatio = new double[2]; 
            m_cmcRatio[0] = kLCH;
            m_cmcRatio[1] = pack_doubles(kL, kC, kH);
        }

        /// <summary>
        /// Returns the internal array itself, so writes through it change what both getters report.
        /// </summary>
        public  double[] CMCRatio { 
            get {
                return m_cmcRatio;
            }
        }

        public double[] DE2000_kLCH
        {
            get
            {
                double[] kLCH = new double[3];
                // Packed form yields the unpacked weights. A plain pair yields 1, 1, 1.
                if (m_cmcRatio[0] == 123)
                {
                    kLCH = unpack_doubles(m_cmcRatio[1]);
                }
                else
                {
                    kLCH[0] = 1;
                    kLCH[1] = 1;
                    kLCH[2] = 1;
                }

                return kLCH;
            }
        }

        public double[] DECMC_LC
        {
            get
            {
                double[] LC = new double[2];
                // The packed form stores no pair, so the fixed pair 2, 1 is returned. Otherwise
                // the stored pair is returned.
                if (m_cmcRatio[0] == 123)
                {
                    LC[0] = 2;
                    LC[1] = 1;
                }
                else
                {
                    LC[0] = m_cmcRatio[0];
                    LC[1] = m_cmcRatio[1];
                }

                return LC;
            }
        }
        private double pack_doubles(double d1, double d2, double d3)
        {
            double multplr = 10;

            uint u1, u2, u3;
            // Each weight becomes tenths in its own byte. For example, 2, 1, 1 gives 20, 10, 10,
            // and 20<<16 | 10<<8 | 10 = 1313290.
            u1 = (uint)(multplr * Math.Round(d1,1));
            u2 = (uint)(multplr * Math.Round(d2,1));
            u3 = (uint)(multplr * Math.Round(d3,1));

            return ((u1 << 16) | (u2 << 8) | u3);
        }

        private double[] unpack_doubles(double d)
        {
            double divisor = 10;
            double[] result = new double[3];

            // Reads back bytes at bits 16-23, 8-15 and 0-7 and divides each by 10. With eight bits
            // per field, only weights from 0 to 25.5 survive the round trip; 1313290 returns to
            // 2.0, 1.0, 1.0.
            uint d2 = (uint)d;

            uint u1 = (d2 >> 16) & 0xff;
            uint u2 = (d2 >> 8) & 0xff;
            uint u3 = (d2) & 0xff;

            result[0] = Math.Round(u1 / divisor,1);
            result[1] = Math.Round(u2 / divisor,1);
            result[2] = Math.Round(u3 / divisor,1);

            return result;
        }
    }
}
