/*
 * Estimates cyan, magenta and yellow corrections that move a gray-balance patch toward a target
 * CIE L*a*b* value. calcG7DensCorrections converts the patch and the three ink remissions to
 * GraphD curves. It then repeatedly asks getcorrection for integer steps, chosen from fixed tables
 * by the direction of the L*, a* and b* differences. It adds the scaled ink curves to the patch
 * curve and measures the patch's Lab again. The tables and the (a, b) to row dictionary are static
 * and shared, and the static constructor fills the dictionary before any lookup can run. The
 * result is the CMYK change between the corrected patch and the original patch.
 */
using Zalterix.ColorLibrary;
using System.Collections.Generic;

namespace GalnoRex
{
    public static class ColorCheck
    {

        /////////////////////////////////////////////////////////////////
        // DensSearch for G7 Calculation Tool

        private const double d_grcl_search_threshold = 0.2;
        private static int[,] m_tableCyanCorrect = { 
			{1, -1, -2},
			{2, 0, -2}, 
			{3,  1, -1}, 
			{2,  1, -1}, 
			{2,  0, -2}, 
			{2,  0, -1}, 
			{2,  0, -2}, 
			{1, -1, -2}, 		
			{1, -1, -2}		
		};

        /// <summary>
        /// Magenta steps, indexed the same way as the cyan table.
        /// </summary>
        private static int[,] m_tableMagCorrect = { 
			{2, 1, -1}, 
			{2, 0, -2}, 
			{1, -1, -2}, 
			{1, -1, -2}, 
			{2, 0, -2}, 
			{1, -1, -2}, 		
			{2, 0, -2}, 
			{2, 1, -1}, 		
			{2, 1, -1}		
		};

        /// <summary>
        /// Yellow steps, indexed the same way; each table needs nine rows to match dictionary
        /// indices 0 to 8.
        /// </summary>
        private static int[,] m_tableYlwCorrect = { 
			{1, -1, -3}, 	
			{1, -1, -3}, 
			{1, -1, -3}, 
			{2, 0, -2},	
			{2, 0, -2}, 
			{3, 1, 0}, 
			{3, 1, -1}, 
			{2, 1, -1}, 
			{1, 0, -2}		
		};


        /// <summary>
        /// Maps an (a*, b*) direction pair, each part -1, 0 or +1, to a table row.
        /// </summary>
        private static Dictionary<KeyValuePair<int, int>, int> m_abIndexDict = null;

		// input:// delta a = -1; delta b = +1;  Index 0 
		// input:// delta a = 0 ; delta b = +1;  Index 1 
		// input:// delta a = +1; delta b = +1;  Index 2 
		// input:// delta a = +1; delta b = 0 ;  Index 3		
		// input:// delta a = 0 ; delta b = 0 ;  Index 4 
		// input:// delta a = +1; delta b = -1;  Index 5 
		// input:// delta a = 0 ; delta b = -1;  Index 6 
		// input:// delta a = -1; delta b = -1;  Index 7
		// input:// delta a = -1; delta b = 0 ;  Index 8 
        public static int[,] TableCyanCorrect { get { return m_tableCyanCorrect; } }
        /// <summary>
        /// These properties return the same array and dictionary instances, so writes through them
        /// change what getcorrection reads.
        /// </summary>
        public static int[,] TableMagCorrect { get { return m_tableMagCorrect; } }
        public static int[,] TableYlwCorrect { get { return m_tableYlwCorrect; } }
        public static Dictionary<KeyValuePair<int, int>, int> AbIndexDict { get { return m_abIndexDict; } }
        /// <summary>
        /// Adds all nine combinations of -1, 0 and +1, so every key getcorrection can build is
        /// present; a duplicate Add would throw during type initialization.
        /// </summary>
        static ColorCheck()
        {
            m_abIndexDict = null;
            // ab dictionary </> a(-1|0|1), /> b(1|0|-1), table-index(0-8)
            m_abIndexDict = new Dictionary<KeyValuePair<int, int>, int>();

            // ----------------
            // row 0: delta a = -1; delta b = +1;  Index 0 
            KeyValuePair<int, int> key = new KeyValuePair<int, int>(-1, 1);
            m_abIndexDict.Add(key, 0);
            // row 1: delta a = 0 ; delta b = +1;  Index 1
            key = new KeyValuePair<int, int>(0, 1);
            m_abIndexDict.Add(key, 1);
            // row 2: delta a = +1; delta b = +1;  Index 2
            key = new KeyValuePair<int, int>(1, 1);
            m_abIndexDict.Add(key, 2);
            // row 3: delta a = +1; delta b = 0 ;  Index 3
            key = new KeyValuePair<int, int>(1, 0);
            m_abIndexDict.Add(key, 3);
            // row 4: delta a = 0 ; delta b = 0 ;  Index 4
            key = new KeyValuePair<int, int>(0, 0);
            m_abIndexDict.Add(key, 4);
            // row 5: delta a = +1; delta b = -1;  Index 5
            key = new KeyValuePair<int, int>(1, -1);
            m_abIndexDict.Add(key, 5);
            // row 6: delta a = 0 ; delta b = -1;  Index 6
            key = new KeyValuePair<int, int>(0, -1);
            m_abIndexDict.Add(key, 6);
            // row 7: delta a = -1; delta b = -1;  Index 7
            key = new KeyValuePair<int, int>(-1, -1);
            m_abIndexDict.Add(key, 7);
            // row 8: delta a = -1; delta b = 0 ;  Index 8
            key = new KeyValuePair<int, int>(-1, 0);
            m_abIndexDict.Add(key, 8);
        }

        /// <summary>
        /// Classes each difference (measured minus target) as +1 above 0.2, -1 below -0.2, and 0
        /// otherwise; for L* this class selects a column, with the order reversed. Example: delta L
        /// 0.5, a -0.1, b 0.3 gives column 0 and key (0, 1), which is row 1, so cyan 2, magenta 2,
        /// yellow 1. A difference of exactly 0.2 stays in the middle class.
        /// </summary>
        private static List<int> getcorrection(double delta_L, double delta_a, double delta_b)
        {
            // Correction value 
            int delta_a_index = 0;
            int delta_b_index = 0;
            int delta_l_index = 1;

            if (delta_L > d_grcl_search_threshold) delta_l_index = 0;
            if (delta_L < (-0.2)) delta_l_index = 2;

            if (delta_a > d_grcl_search_threshold)
                delta_a_index = 1;
            else if (delta_a < -0.2)
                delta_a_index = -1;

            if (delta_b > d_grcl_search_threshold)
                delta_b_index = 1;
            else if (delta_b < -0.2)
                delta_b_index = -1;

            // get key from dictionary
            KeyValuePair<int, int> key = new KeyValuePair<int, int>(delta_a_index, delta_b_index);
            int rowIndex = -1;
            // As built by the static constructor, every key exists; the out parameter overwrites
            // the -1 either way.
            m_abIndexDict.TryGetValue(key, out rowIndex);

            int colIndex = delta_l_index; ;
            List<int> retVal = new List<int>();

            // The order is cyan, magenta, yellow, matching graphRefs in calcG7DensCorrections
            // index for index.
            retVal.Add(m_tableCyanCorrect[rowIndex, colIndex]);
            retVal.Add(m_tableMagCorrect[rowIndex, colIndex]);
            retVal.Add(m_tableYlwCorrect[rowIndex, colIndex]);
            return retVal;
        }


        /// <summary>
        /// Returns null when any ink remission is null or converts to a null GraphD; otherwise
        /// returns a list of three C, M and Y changes.
        /// </summary>
        public static List<double> calcG7DensCorrections(Lab measuredLab_HR, Lab targetLab_HR, FilterType filterType, IlluminantObserver illObs, Remission grayBalPatchRem, Remission remCyn, Remission remMag, Remission remYlw, Remission remPaperWhite)
        {
            // The original CMYK is taken from the unmodified patch, before the loop alters its
            // curve.
            CMYK cmyk_org = ColorTransform.RemissionToCMYK(grayBalPatchRem, filterType);
            List<GraphD> graphRefs = new List<GraphD>();

            if (remCyn == null || remMag == null || remYlw == null)
                return null;

            graphRefs.Add(ColorTransform.RemissionToGraphD(remCyn));
            graphRefs.Add(ColorTransform.RemissionToGraphD(remMag));
            graphRefs.Add(ColorTransform.RemissionToGraphD(remYlw));

            if (graphRefs.Contains(null))
                return null;

            // main iteration
            double d_delta_L = measuredLab_HR.L - targetLab_HR.L;
            double d_delta_a = measuredLab_HR.a - targetLab_HR.a;
            double d_delta_b = measuredLab_HR.b - targetLab_HR.b;

            List<int> enCorrValue = null;
            // This curve is changed in place on every pass and is the only state carried from one
            // iteration to the next.
            GraphD gd_graph_correction = ColorTransform.RemissionToGraphD(grayBalPatchRem);
            bool increase = false;
            int try_mess = 0;
            // Each pass picks steps from the current differences and adds step × 0.002 × ink curve
            // to the first 31 patch values. It then converts back to remission and to Lab under
            // the given illuminant and observer. Example: a cyan step of 2 adds 0.004 times the
            // cyan curve.
            do
            {
                enCorrValue = getcorrection(d_delta_L, d_delta_a, d_delta_b);
                for (int i = 0; i < enCorrValue.Count; i++)
                {
                    int color_index = i;
                    double correction = 0.002 * (float)enCorrValue[i];

                    if (enCorrValue[i] != 0.0)
                    {
                        for (int j = 0; j < 31; j++)
                            gd_graph_correction.Values[j] += correction * graphRefs[color_index].Values[j];
                    }
                }
                Lab newMeasuredLab_HR = ColorTransform.RemissionToLab(ColorTransform.GraphDToRemission(gd_graph_correction), illObs.Illuminant, illObs.Observer);
                d_delta_L = newMeasuredLab_HR.L - targetLab_HR.L;
                d_delta_a = newMeasuredLab_HR.a - targetLab_HR.a;
                d_delta_b = newMeasuredLab_HR.b - targetLab_HR.b;
                try_mess++;
                // Stops after 50 passes, or after a pass whose steps were all zero. With these
                // tables that happens only when all three differences lie within ±0.2, and such a
                // pass leaves the curve unchanged.
                increase = ((try_mess < 50) && (!(enCorrValue[0] == 0 && enCorrValue[1] == 0 && enCorrValue[2] == 0)));
            } while (increase);

            // Removes the paper white curve value by value; the paper remission is converted again
            // on each iteration.
            for (int i = 0; i < gd_graph_correction.Values.Length; i++) // paper intensity correction
            {
                gd_graph_correction.Values[i] -= ColorTransform.RemissionToGraphD(remPaperWhite).Values[i];
            }
            Remission NewPatchRem = ColorTransform.GraphDToRemission(gd_graph_correction);
            CMYK newCmyk = ColorTransform.RemissionToCMYK(NewPatchRem, filterType);

            List<double> retVal = new List<double>();
            CMYK cmykPaperWhite = ColorTransform.RemissionToCMYK(remPaperWhite, filterType);
            // Adding the paper CMYK back offsets the paper curve subtracted from the corrected
            // patch, which the original patch value never had removed.
            retVal.Add(newCmyk.C - cmyk_org.C + cmykPaperWhite.C);
            retVal.Add(newCmyk.M - cmyk_org.M + cmykPaperWhite.M);
            retVal.Add(newCmyk.Y - cmyk_org.Y + cmykPaperWhite.Y);

            // Only while a debugger is attached, writes the inputs and the corrections to
            // G7InputData.txt in the application base directory, replacing any earlier file.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                string data = "Measured Lab: " + measuredLab_HR.L + "; " + measuredLab_HR.a + "; " + measuredLab_HR.b + System.Environment.NewLine;
                data += "Target Lab: " + targetLab_HR.L + "; " + targetLab_HR.a + "; " + targetLab_HR.b + System.Environment.NewLine;
                data += "Filter: " + filterType.ToString() + System.Environment.NewLine;
                data += "Ill/Obs: " + illObs.Illuminant.ToString() + "; " + illObs.Observer.ToString() + System.Environment.NewLine;
                data += "Rem gray Bal: ";
                for (int i = 0; i < grayBalPatchRem.Values.Length; i++)
                {
                    data += string.Format("{0:F2}", grayBalPatchRem.Values[i]) + "; ";
                }
                data += System.Environment.NewLine + "Rem cyan: ";
                for (int i = 0; i < remCyn.Values.Length; i++)
                {
                    data += string.Format("{0:F2}", remCyn.Values[i]) + "; ";
                }
                data += System.Environment.NewLine + "Rem mag: ";
                for (int i = 0; i < remMag.Values.Length; i++)
                {
                    data += string.Format("{0:F2}", remMag.Values[i]) + "; ";
                }
                data += System.Environment.NewLine + "Rem yellow: ";
                for (int i = 0; i < remYlw.Values.Length; i++)
                {
                    data += string.Format("{0:F2}", remYlw.Values[i]) + "; ";
                }
                data += System.Environment.NewLine + "Rem paper: ";
                for (int i = 0; i < remPaperWhite.Values.Length; i++)
                {
                    data += string.Format("{0:F2}", remPaperWhite.Values[i]) + "; ";
                }

                data += System.Environment.NewLine + "Corrections: ";
                data += retVal[0] + "; " + retVal[1] + "; " + retVal[2];

                System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + "\\G7InputData.txt", data);
            }

            return retVal;
        }

    }
}
