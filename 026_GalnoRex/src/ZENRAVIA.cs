/*
 * Serves three encrypted calculation requests: proof check, ink check and gray guide. Each public
 * method decrypts its input with BlowFish in ECB mode using the caller's key and splits it into
 * lines. It parses each line as an L*a*b* triple or a 31-value remission, runs the colour
 * calculation, and returns the tab-separated result encrypted with the same key. Validation
 * problems return plain, unencrypted strings starting with "Error". Exceptions are logged as
 * warnings and returned the same way.
 */
using Zalterix.ColorLibrary;
using ICSharpCode.Core;

namespace GalnoRex
{
    public static class ZENRAVIA
    {
        /// <summary>
        /// Uses the first 31 tokens split on semicolon, tab or space; empty and extra tokens are
        /// ignored. Returns an empty string on success. On failure, rem is a new empty Remission
        /// and the error text is returned. Parsing follows the current culture's number format.
        /// </summary>
        private static string ParseRemissionValue(string parameters, out Remission rem)
        {
            string[] sarr = parameters.Split(new[] { ';', '\t', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (sarr.Length < 31)
            {
                rem = new Remission();
                return "Error: not enough remission values in '" + parameters + "'!";
            }
            else
            {
                double[] remValues = new double[31];
                for (int i = 0; i < 31; i++)
                {
                    if (!double.TryParse(sarr[i], out remValues[i]))
                    {
                        rem = new Remission();
                        return "Error: 0x00002003" + System.Environment.NewLine + "Description: Unable to parse double value.";
                    }
                }

                rem = new Remission();
                rem.Values = remValues;
                return "";
            }
        }

        /// <summary>
        /// Splits the same way as the remission parser; the first three tokens become L*, a* and
        /// b*, and illob is attached to the Lab. Each component reports its own parse error.
        /// </summary>
        private static string ParseLabValue(string parameter, IlluminantObserver illob, out Lab lab)
        {
            string[] sarr = parameter.Split(new[] { ';', '\t', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (sarr.Length < 3)
            {
                lab = new Lab();
                return "Error: not enough CIE L*a*b* values in '" + parameter + "'!";
            }

            double L;
            if (!double.TryParse(sarr[0], out L))
            {
                lab = new Lab();
                return "Error: 0x00002003" + System.Environment.NewLine + "Description: Unable to parse double value (CIE L*).";
            }

            double a;
            if (!double.TryParse(sarr[1], out a))
            {
                lab = new Lab();
                return "Error: 0x00002003" + System.Environment.NewLine + "Description: Unable to parse double value (CIE a*).";
            }

            double b;
            if (!double.TryParse(sarr[2], out b))
            {
                lab = new Lab();
                return "Error: 0x00002003" + System.Environment.NewLine + "Description: Unable to parse double value (CIE b*).";
            }

            lab = new Lab(L, a, b, illob);
            return "";
        }

        /// <summary>
        /// Expects at least four decrypted lines: print Lab, proof Lab, gamut offset in percent,
        /// and gamut threshold. Returns two encrypted lines, the print Lab and the paper Lab after
        /// the transformation, each as three values with two decimals.
        /// </summary>
        public static string SetProofCheck(string parameters, byte[] symmetricKey)
        {
            try
            {
                Lab labProof = new Lab();
                Lab labPaper = new Lab();
                Lab labPrint = new Lab();

                // default values
                double GamutThresh = 0;
                double GamutOffset = 100;
                // Proof-check Labs are always parsed with D50 and the CIE 1931 observer, whatever
                // the caller uses elsewhere.
                IlluminantObserver illob = new IlluminantObserver(IlluminantType.D50, ObserverType.CIE_1931, WhiteRefType.Paper, false);

                Encryption.BlowFish cryptoProvider = new Encryption.BlowFish(symmetricKey);
                string data = cryptoProvider.Decrypt_ECB(parameters);
                // Splitting on \r, \n and NewLine with empty entries removed accepts either line
                // ending and skips blank lines, so positions count only non-empty lines.
                string[] sarrData = data.Split(new[] { "\r", "\n", System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
                if (sarrData.Length < 4)
                {
                    return "Error: not enough parameters (at least 4) in '" + parameters + "'!";
                }

                string errText = ParseLabValue(sarrData[0], illob, out labPrint);
                if (errText != "")
                {
                    return errText;
                }

                errText = ParseLabValue(sarrData[1], illob, out labProof);
                if (errText != "")
                {
                    return errText;
                }

                // GamutOffset is read in percent and later divided by 100, so 100 becomes 1.0.
                if (!double.TryParse(sarrData[2], out GamutOffset))
                {
                    return "Error: 0x00002003" + System.Environment.NewLine + "Description: Unable to parse double value.";
                }

                if (!double.TryParse(sarrData[3], out GamutThresh))
                {
                    return "Error: 0x00002003" + System.Environment.NewLine + "Description: Unable to parse double value.";
                }

                // All four parameters scale with the factor 1 + GamutThresh/3. Example: a
                // threshold of 3 gives a factor of 2, so kd 2, C0 0.8, H0 0 and Hf 0.6; H0 is 0
                // for any threshold.
                double kd = 1.0 * (1.0 + (double)GamutThresh / 3.0);
                double C0 = 0.4 * (1.0 + (double)GamutThresh / 3.0);
                double H0 = 0.0 * (1.0 + (double)GamutThresh / 3.0);
                double Hf = 0.3 * (1.0 + (double)GamutThresh / 3.0);

                // The proof Lab and the scaled parameters go to InitTransformation, then Transform
                // takes the print Lab together with labPaper, whose values are formatted
                // afterwards.
                LabTransformation.InitTransformation(labProof.L, labProof.a, labProof.b, kd, C0, H0, Hf, GamutOffset / 100);
                LabTransformation.Transform(labPrint, labPaper);

                string returnData = string.Format("{0:f2}\t{1:f2}\t{2:f2}", labPrint.L, labPrint.a, labPrint.b);
                returnData += System.Environment.NewLine + string.Format("{0:f2}\t{1:f2}\t{2:f2}", labPaper.L, labPaper.a, labPaper.b);

                string retVal = cryptoProvider.Encrypt_ECB(returnData);
                return retVal;
            }
            catch (System.Exception ex)
            {
                LoggingService.Warn("Error in ProofCheck calculation:" + ex.Message);
                LoggingService.Warn(ex.StackTrace);
                return "Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Expects three lines: multi-measurement remission, ink library Lab, and process
        /// remission. Returns five encrypted lines: delta E between the measurement and the ink
        /// library Lab together with the EstimateBestColor error, the measurement CMYK, the winner
        /// CMYK, the winner's remission values to four decimals, and the winner's Lab.
        /// </summary>
        public static string SetInkCheck(string parameters, byte[] symmetricKey, IlluminantObserver illob, DensityFilter df, DeltaEFormulaType dEFormula)
        {
            try
            {
                Remission remMultiMeasurement = new Remission();
                Remission remInkLib = new Remission();
                Remission remProcess = new Remission();
                Lab labInkLib = new Lab();

                Encryption.BlowFish cryptoProvider = new Encryption.BlowFish(symmetricKey);
                string data = cryptoProvider.Decrypt_ECB(parameters);
                string[] sarrData = data.Split(new[] { "\r", "\n", System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
                if (sarrData.Length < 3)
                {
                    return "Error: not enough parameters (at least 3) in '" + parameters + "'!";
                }

                string errText = ParseRemissionValue(sarrData[0], out remMultiMeasurement);
                if (errText != "")
                {
                    return errText;
                }

                errText = ParseLabValue(sarrData[1], illob, out labInkLib);
                if (errText != "")
                {
                    return errText;
                }

                errText = ParseRemissionValue(sarrData[2], out remProcess);
                if (errText != "")
                {
                    return errText;
                }

                GraphD graphProcess = ColorTransform.RemissionToGraphD(remProcess);

                // do the Best-Color-calculation
                ColorGuide ReferenceObj = new ColorGuide(remMultiMeasurement, labInkLib, graphProcess, dEFormula);
                Remission winnerRem = new Remission();
                double winnerMinError = 0;
                // EstimateBestColor fills winnerRem and winnerMinError through ref, and its return
                // value is the error printed beside the measurement's delta E.
                double userMinError = ReferenceObj.EstimateBestColor(ref winnerRem, ref winnerMinError);

                // calculate and return the cmyk values
                Lab multiMLab = ColorTransform.RemissionToLab(remMultiMeasurement, illob.Illuminant, illob.Observer);
                double deltaEMultiM = multiMLab.DeltaE(labInkLib, dEFormula);
                CMYK multiMCMYK = ColorTransform.RemissionToCMYK(remMultiMeasurement, df.Filter);
                // This reference CMYK comes from the process remission, not from the ink library
                // Lab.
                CMYK inkLibCMYK = ColorTransform.RemissionToCMYK(remProcess, df.Filter);
                CMYK winnerCMYK = ColorTransform.RemissionToCMYK(winnerRem, df.Filter);
                CMYK deltas = multiMCMYK, deltaw = winnerCMYK;

                // With an absolute white reference, both CMYK lines become differences from the
                // process CMYK; otherwise the raw values are reported.
                if (df.Reference == WhiteRefType.Absolute)
                {
                    deltas -= inkLibCMYK;
                    deltaw -= inkLibCMYK;
                }
                System.Text.StringBuilder resultStr = new System.Text.StringBuilder();
                resultStr.AppendLine(string.Format("{0:f2}\t{1:f2}", deltaEMultiM, userMinError));
                resultStr.AppendLine(string.Format("{0:f2}\t{1:f2}\t{2:f2}\t{3:f2}", deltas.C, deltas.M, deltas.Y, deltas.K));
                resultStr.AppendLine(string.Format("{0:f2}\t{1:f2}\t{2:f2}\t{3:f2}", deltaw.C, deltaw.M, deltaw.Y, deltaw.K));
                // All remission values go on one line, each followed by a tab, and the AppendLine
                // below closes that line.
                for (int i = 0; i < winnerRem.Values.Length; i++)
                {
                    resultStr.AppendFormat("{0:f4}\t", winnerRem.Values[i]);
                }
                Lab winnerLab = ColorTransform.RemissionToLab(winnerRem, illob.Illuminant, illob.Observer);
                resultStr.AppendLine();
                resultStr.AppendLine(string.Format("{0:f2}\t{1:f2}\t{2:f2}", winnerLab.L, winnerLab.a, winnerLab.b));

                // Trim removes the final line break before encryption.
                string returnData = resultStr.ToString().Trim();
                string retVal = cryptoProvider.Encrypt_ECB(returnData);
                return retVal;
            }
            catch (System.Exception ex)
            {
                LoggingService.Warn("Error in InkCheck calculation:" + ex.Message);
                LoggingService.Warn(ex.StackTrace);
                return "Error: " + ex.Message;
            }

        }

        /// <summary>
        /// Expects seven lines: paper Lab, target Lab, then remissions for the base patch, cyan,
        /// magenta, yellow and paper. The first Lab is passed to calcG7DensCorrections as the
        /// measured value, and the base remission is passed as the gray-balance patch. Returns one
        /// encrypted line with the cyan, magenta and yellow corrections to two decimals.
        /// </summary>
        public static string SetGrayGuide(string parameters,
                                            byte[] symmetricKey,
                                            IlluminantObserver illob,
                                            DensityFilter df)
        {
            try
            {
                Encryption.BlowFish cryptoProvider = new Encryption.BlowFish(symmetricKey);
                string data = cryptoProvider.Decrypt_ECB(parameters);
                // The line count is not checked here; with fewer than seven lines the indexing
                // below throws, and the catch returns that as an Error string.
                string[] sarrData = data.Split(new[] { "\r", "\n", System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
                Lab labPaper = new Lab();
                string errText = ParseLabValue(sarrData[0], illob, out labPaper);
                if (errText != "")
                {
                    return errText;
                }

                Lab targetLab = new Lab();
                errText = ParseLabValue(sarrData[1], illob, out targetLab);
                if (errText != "")
                {
                    return errText;
                }

                Remission remBase = new Remission();
                errText = ParseRemissionValue(sarrData[2], out remBase);
                if (errText != "")
                {
                    return errText;
                }

                Remission remC = new Remission();
                errText = ParseRemissionValue(sarrData[3], out remC);
                if (errText != "")
                {
                    return errText;
                }

                Remission remM = new Remission();
                errText = ParseRemissionValue(sarrData[4], out remM);
                if (errText != "")
                {
                    return errText;
                }

                Remission remY = new Remission();
                errText = ParseRemissionValue(sarrData[5], out remY);
                if (errText != "")
                {
                    return errText;
                }

                Remission remPaper = new Remission();
                errText = ParseRemissionValue(sarrData[6], out remPaper);
                if (errText != "")
                {
                    return errText;
                }

                // A null result also ends in the catch, because cmyCorr is indexed directly.
                System.Collections.Generic.List<double> cmyCorr = ColorCheck.calcG7DensCorrections(labPaper, targetLab, df.Filter, illob, remBase, remC, remM, remY, remPaper);
                string returnData = string.Format("{0:f2}\t{1:f2}\t{2:f2}", cmyCorr[0], cmyCorr[1], cmyCorr[2]);
                string retVal = cryptoProvider.Encrypt_ECB(returnData);
                return retVal;
            }
            catch (System.Exception ex)
            {
                LoggingService.Warn("Error in GrayGuide calculation:" + ex.Message);
                LoggingService.Warn(ex.StackTrace);
                return "Error: " + ex.Message;
            }
        }
    }

}
