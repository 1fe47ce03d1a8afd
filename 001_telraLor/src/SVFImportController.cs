/*
 * Polls a hot folder for .svf files and turns each accepted file into spectral data laid out in
 * the current job's color bar order. Start or a timer tick calls checkHotFolderForSVFFile. That
 * method takes the oldest unlocked file, has findValidFile validate it, builds the spectral array
 * with processFileToRef31Values, raises ScanReceived, disposes of the file and re-arms the
 * one-shot timer through Continue. The print-unit color map and the latched SVF job name are
 * filled from the first accepted file after SetJob, and every later file is checked against them.
 * SetJob must come before Start; otherwise each check fails, raises Error and stops polling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using System.IO;
using System.Threading;
using FileInfo = System.IO.FileInfo;

namespace telraLor
{
    public class SVFImportController
    {
        /// <summary>
        /// Stopped means no tick is pending. Paused is set while a tick is checking the folder.
        /// Running means Continue has armed the next tick.
        /// </summary>
        public enum TimerState { Stopped = 0, Paused = 1, Running = 2}

        /// <summary>
        /// One-shot timer, created lazily by Continue with period -1 so it fires once per arming.
        /// Stop disarms it with Change(-1, -1) rather than disposing it.
        /// </summary>
        private System.Threading.Timer m_timer = null;
        /// <summary>
        /// Used as the due time before the next check, not as a repeating period.
        /// </summary>
        private int m_timerPeriod_msecs = 5000;
        private string m_hotFolderPath = string.Empty;
        private SVFProcessedFileOptionType m_processedFileOption = SVFProcessedFileOptionType.AutoDelete;
        private Job m_job = null;
        /// <summary>
        /// The job's solid standards, or null when no job is set. They drive the first file's Lab
        /// check and the building of the print-unit map.
        /// </summary>
        private ColorObject[] m_jobColors = null;
        /// <summary>
        /// Links each job color type to an SVF print unit number and a target Lab. It stays empty
        /// until the first accepted file after SetJob, and whether it is empty decides which Lab
        /// check findValidFile runs.
        /// </summary>
        private List<SVFPrintUnitColor> m_printUnitColorMap = null;
        /// <summary>
        /// Stays null until an existing hot folder is set, so every write to it is guarded.
        /// </summary>
        private Log m_errorLog = null;
        private TimerState m_timerState = TimerState.Stopped;
        /// <summary>
        /// Job name of the first file processed since SetJob. Any later file must carry the same
        /// name or it is rejected.
        /// </summary>
        private string m_svfJobName = string.Empty;
        private SelmeRia.SVFFile m_lastFile = null;
        /// <summary>
        /// Set just before a validation or missing-patch exception is thrown. The catch block
        /// compares messages to decide whether to raise these richer args, which carry the file and
        /// its moved path.
        /// </summary>
        private SVFErrorEventArgs m_invalidFileError = null;
        /// <summary>
        /// Second accepted ink count. At its default of 0 only the job's solid count passes,
        /// because a file with no inks is already rejected for missing InkNames.
        /// </summary>
        private int m_allowedSVFColorCount = 0;        

        /// <summary>
        /// Only configures the controller; polling does not begin until Start is called.
        /// </summary>
        public SVFImportController(string hotFolderPath, SVFProcessedFileOptionType processedFileOption)
        {
            m_printUnitColorMap = new List<SVFPrintUnitColor>();
            SetHotFolderPath(hotFolderPath);
            SetProcessedFileOption(processedFileOption);
        }

        /// <summary>
        /// Any pending check is halted and the old log is closed. The path is adopted only if it
        /// exists, in which case its Errors subfolder and ErrorLog.txt are created. An empty or
        /// nonexistent path leaves the previous hot folder path in place.
        /// </summary>
        public void SetHotFolderPath(string path)
        {            
            bool running = false;
            if (m_timerState != TimerState.Stopped)
            {
                Stop();
                running = true;
            }
            if (m_errorLog != null) m_errorLog.Close();
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                m_hotFolderPath = path;
                string errorFolderPath = Path.Combine(m_hotFolderPath, "Errors");
                if (!Directory.Exists(errorFolderPath)) Directory.CreateDirectory(errorFolderPath);
                m_errorLog = new Log(Path.Combine(errorFolderPath, "ErrorLog.txt"));
                m_errorLog.Enabled = true;
            }
            // Restarts only if polling was Running or Paused before the change. Start checks the
            // new folder immediately on this thread.
            if (running) Start();
        }

        public void SetProcessedFileOption(SVFProcessedFileOptionType option)
        {
            m_processedFileOption = option;
        }

        /// <summary>
        /// Resets per-job state so the next accepted file rebuilds the print-unit map and
        /// re-latches the job name. Old error files are purged. Polling stays stopped until the
        /// caller calls Start.
        /// </summary>
        public void SetJob(Job job)
        {
            Stop();
            m_job = job;
            m_jobColors = (job == null) ? null : job.FindSolidStandards();
            m_svfJobName = string.Empty;
            m_printUnitColorMap.Clear();
            purgeErrors();
        }

        /// <summary>
        /// Runs on a thread-pool thread when the one-shot timer fires. Paused records that no
        /// further tick is pending while the folder is being checked.
        /// </summary>
        private void timerTick(object obj)
        {
            m_timerState = TimerState.Paused;
            checkHotFolderForSVFFile();
        }

        /// <summary>
        /// Every failure, including the guard checks below, is thrown inside the try so the catch
        /// stops polling and reports it through Error. Polling then resumes only when Start is
        /// called again.
        /// </summary>
        private void checkHotFolderForSVFFile()
        {
            try
            {
                if (m_job == null) throw new Exception("Job is not set.");
                if (string.IsNullOrEmpty(m_hotFolderPath)) throw new Exception("Hot folder is not set.");
                if (!Directory.Exists(m_hotFolderPath)) throw new Exception("Hot folder path does not exist: " + m_hotFolderPath);

                DirectoryInfo hotDirInfo = new DirectoryInfo(m_hotFolderPath);
                FileInfo[] svfFInfos = hotDirInfo.GetFiles("*.svf");
                // Sorts by ascending last write time, so the oldest file is considered first.
                Array.Sort(svfFInfos, delegate(FileInfo fi1, FileInfo fi2) { return fi1.LastWriteTime.CompareTo(fi2.LastWriteTime); });
                
                // Returns null when no unlocked file exists. An invalid first unlocked file is
                // moved to Errors and an exception is thrown instead.
                string validSVFPathName = findValidFile(m_jobColors, svfFInfos);
                if (!string.IsNullOrEmpty(validSVFPathName))
                {
                    // The file is parsed again from disk; this instance is the one passed to
                    // handlers and used for processing.
                    m_lastFile = SelmeRia.SVFFile.FromFile(validSVFPathName);
                    
                    // The map is built only once per job, from the first accepted file, and later
                    // files are validated against it.
                    if (m_printUnitColorMap.Count == 0)
                    {
                        UpdatePrintUnitTargetColors(m_lastFile);
                    }

                    double[] paperRef31 = null;
                    double[] patchalRef31 = processFileToRef31Values(m_job, m_lastFile, out paperRef31);
                    if (ScanReceived != null) ScanReceived(this, new SVFScanEventArgs(patchalRef31, paperRef31, m_lastFile));
                    // ScanReceived handlers run synchronously before this line, so the file still
                    // sits at its hot-folder path while they run.
                    handleProcessedFile(m_lastFile.PathName);
                    // Re-arms the timer so the next file is picked up after the delay.
                    Continue();
                }
                else
                {
                    Continue();
                }
            }
            catch (Exception ex)
            {
                // The timer is not re-armed, so one bad file halts polling until Start is called
                // again.
                Stop();
                if (m_errorLog != null) m_errorLog.WriteLine(ex.Message);
                // A matching message identifies a validation or missing-patch failure. Other
                // exceptions, such as IO errors, become message-only args.
                if (m_invalidFileError != null && ex.Message == m_invalidFileError.Message)
                {
                    if (Error != null) Error(this, m_invalidFileError);
                }
                else
                {
                    if (Error != null) Error(this, new SVFErrorEventArgs(ex.Message));
                }
            }

        }

        /// <summary>
        /// For each job solid, picks the SVF solid patch whose target Lab is nearest by DeltaE76
        /// and records that patch's print unit and target Lab. Solids with no solid patch, or whose
        /// nearest patch has a non-numeric print unit, are left out. Example: a solid nearest to a
        /// patch on unit "3" at deltaE 0.3 yields an entry with the solid's color type, unit 3 and
        /// that patch's target Lab.
        /// </summary>
        private List<SVFPrintUnitColor> fillPrintUnitColorMap(ColorObject[] solids, SelmeRia.SVFFile svfFile)
        {
            List<SVFPrintUnitColor> map = new List<SVFPrintUnitColor>();
            for (int i = 0; i < solids.Length; i++)
            {
                int j = findClosestSVFScanValueIndex(svfFile, solids[i].GetLab(null, null));
                if (j != -1)
                {
                    int printUnit;
                    if (int.TryParse(svfFile.ScanValues[j].PrintUnit, out printUnit))
                    {
                        SVFPrintUnitColor newColor = new SVFPrintUnitColor();
                        newColor.ColorType = solids[i].GetColorType();
                        newColor.PrintUnit = printUnit;
                        newColor.TargetLab = svfFile.ScanValues[j].TgtLab;
                        map.Add(newColor);
                    }
                }
            }
            return map;
        }

        /// <summary>
        /// Returns the target Lab of the first solid patch whose print unit parses to the requested
        /// number, or null if there is none. The "solid" type test is an exact, case-insensitive
        /// comparison.
        /// </summary>
        private double[] findSVFTargetLabForPrintUnit(SelmeRia.SVFFile svf, int printUnit)
        {
            for (int i = 0; i < svf.ScanValues.Length; i++)
            {
                if (svf.ScanValues[i].Type.ToLower() == "solid")
                {
                    int solidPrintUnit = -1;
                    if (int.TryParse(svf.ScanValues[i].PrintUnit, out solidPrintUnit))
                    {
                        if (solidPrintUnit == printUnit)
                        {
                            return svf.ScanValues[i].TgtLab;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns -1 when the file has no solid patches. The strict comparison keeps the earliest
        /// patch on ties.
        /// </summary>
        private int findClosestSVFScanValueIndex(SelmeRia.SVFFile svf, double[] tgtLab)
        {
            double minDeltaE = double.MaxValue;
            int minIndex = -1;
            for (int i = 0; i < svf.ScanValues.Length; i++)
            {
                if (svf.ScanValues[i].Type.ToLower() == "solid")
                {
                    double deltaE = ColorLib.DeltaE76(tgtLab, svf.ScanValues[i].TgtLab);
                    if (deltaE < minDeltaE)
                    {
                        minDeltaE = deltaE;
                        minIndex = i;
                    }
                }
            }
            return minIndex;
        }

        /// <summary>
        /// Builds one flat array of 31 values per color bar patch, with patch i at offsets i*31 to
        /// i*31+30; for example, 3 patches give 93 values and patch 2 fills 62 to 92. All missing
        /// patches are collected and reported in one error, which moves the file to Errors and
        /// throws. The SVF job name is latched only on success.
        /// </summary>
        private double[] processFileToRef31Values(Job job, SelmeRia.SVFFile svfFile, out double[] paperRef31)
        {
            int colors = job.ColorBar.Patches.Length;
            double[] measRef31 = new double[colors * 31];
            paperRef31 = findSVFPaperPatchRef31(svfFile);
            List<Patch> missingPatches = new List<Patch>();

            bool paperFound = false;
            for (int i = 0; i < job.ColorBar.Patches.Length; i++)
            {
                double[] currRef31 = null;
                // Substrate patches take the averaged paper spectrum rather than a print-unit
                // lookup.
                if (job.ColorBar.Patches[i].ColorObject.ObjectType == ColorObjectType.Substrate)
                {
                    currRef31 = paperRef31;
                    paperFound = true;
                }
                else
                {
                    ColorCMYKPlusN.ColorType colorType = job.ColorBar.Patches[i].ColorObject.GetColorType();
                    double dotPercent = job.ColorBar.Patches[i].ColorObject.GetDotPercent();
                    currRef31 = findSVFPatchRef31(svfFile, colorType, dotPercent);
                }

                if (currRef31 != null)
                {
                    currRef31.CopyTo(measRef31, i * 31);
                }
                else
                {
                    missingPatches.Add(job.ColorBar.Patches[i]);
                }
            }

            // Even when the color bar has no substrate patch, paper data is required because it is
            // passed out to ScanReceived.
            if (!paperFound)
            {
                if (paperRef31 == null)
                {
                    // A placeholder substrate patch is added so the missing paper counts in the
                    // error's total and label list.
                    ColorObject colObj = new ColorObject();
                    colObj.ObjectType = ColorObjectType.Substrate;
                    Patch patch = new Patch(colObj);
                    missingPatches.Add(patch);
                }
            }

            if (missingPatches.Count > 0)
            {
                m_invalidFileError = handleSVFParseRef31Error(svfFile, missingPatches);
                // The thrown message equals the stored args' message, so the catch in
                // checkHotFolderForSVFFile raises those args.
                throw new Exception(m_invalidFileError.Message);
            }

            if (string.IsNullOrEmpty(m_svfJobName)) m_svfJobName = svfFile.JobName;

            return measRef31;
        }

        private SVFErrorEventArgs handleSVFParseRef31Error(SelmeRia.SVFFile svf, List<Patch> missingPatchList)
        {
            string msg = string.Empty;
            string missing = string.Empty;
            foreach (Patch patch in missingPatchList)
            {
                missing += patch.Label;
                missing += ", ";
            }
            missing = missing.TrimEnd(new char[] { ' ', ',' });

            if (missingPatchList.Count == 1) msg = string.Format("{0:S} is missing 1 patch type required for this job: {1:S}", Path.GetFileName(svf.PathName), missing);
            else msg = string.Format("{0:S} is missing {1:D} patch types required for this job: {2:S}",
                Path.GetFileName(svf.PathName), missingPatchList.Count, missing);
            
            SVFErrorEventArgs result = new SVFErrorEventArgs(SVFError.MissingPatch, msg, svf);
            result.ErrorFilePath = moveInvalidFile(svf.PathName, svf.JobName);
            return result;
        }

        /// <summary>
        /// Translates a color type into the sorted print units it is printed on, using the map.
        /// Single inks give one unit, two-color overprints give two, and CMY and its gray levels
        /// give three. Example: with M on 5 and Y on 3, MY gives {3, 5}. The result is empty if any
        /// needed color is unmapped or the type is not listed.
        /// </summary>
        private int[] colorTypeToPrintUnits(ColorCMYKPlusN.ColorType colorType)
        {
            int[] printUnits = new int[0];
            switch (colorType)
            {
                case ColorCMYKPlusN.ColorType.K:
                case ColorCMYKPlusN.ColorType.C:
                case ColorCMYKPlusN.ColorType.M:
                case ColorCMYKPlusN.ColorType.Y:
                case ColorCMYKPlusN.ColorType.P5:
                case ColorCMYKPlusN.ColorType.P6:
                case ColorCMYKPlusN.ColorType.P7:
                case ColorCMYKPlusN.ColorType.P8:
                case ColorCMYKPlusN.ColorType.S1:
                case ColorCMYKPlusN.ColorType.S2:
                case ColorCMYKPlusN.ColorType.S3:
                case ColorCMYKPlusN.ColorType.S4:
                case ColorCMYKPlusN.ColorType.S5:
                case ColorCMYKPlusN.ColorType.S6:
                case ColorCMYKPlusN.ColorType.S7:
                case ColorCMYKPlusN.ColorType.S8:
                    {
                        int j = m_printUnitColorMap.FindIndex(m => m.ColorType == colorType);
                        if (j != -1)
                        {
                            printUnits = new int[] { m_printUnitColorMap[j].PrintUnit };
                        }
                        break;
                    }
                case ColorCMYKPlusN.ColorType.MY:
                    {
                        int j = m_printUnitColorMap.FindIndex(m => m.ColorType == ColorCMYKPlusN.ColorType.M);
                        int k = m_printUnitColorMap.FindIndex(m => m.ColorType == ColorCMYKPlusN.ColorType.Y);
                        if (j != -1 &&  k!= -1)
                        {
                            printUnits = new int[] { m_printUnitColorMap[j].PrintUnit, m_printUnitColorMap[k].PrintUnit };
                        }
                        break;
                    }
                case ColorCMYKPlusN.ColorType.CY:
                    {
                        int j = m_printUnitColorMap.FindIndex(m => m.ColorType == ColorCMYKPlusN.ColorType.C);
                        int k = m_printUnitColorMap.FindIndex(m => m.ColorType == ColorCMYKPlusN.ColorType.Y);
                        if (j != -1 && k != -1)
                        {
                            printUnits = new int[] { m_printUnitColorMap[j].PrintUnit, m_printUnitColorMap[k].PrintUnit };
                        }
                        break;
                    }
                case ColorCMYKPlusN.ColorType.CM:
                    {
                        int j = m_printUnitColorMap.FindIndex(m => m.ColorType == ColorCMYKPlusN.ColorType.C);
                        int k = m_printUnitColorMap.FindIndex(m => m.ColorType == ColorCMYKPlusN.ColorType.M);
                        if (j != -1 && k != -1)
                        {
                            printUnits = new int[] { m_printUnitColorMap[j].PrintUnit, m_printUnitColorMap[k].PrintUnit };
                        }
                        break;
                    }
                case ColorCMYKPlusN.ColorType.CMY:
                case ColorCMYKPlusN.ColorType.CMY75:
                case ColorCMYKPlusN.ColorType.CMY50:
                case ColorCMYKPlusN.ColorType.CMY25:
                    {
                        int j = m_printUnitColorMap.FindIndex(m => m.ColorType == ColorCMYKPlusN.ColorType.C);
                        int k = m_printUnitColorMap.FindIndex(m => m.ColorType == ColorCMYKPlusN.ColorType.M);
                        int n = m_printUnitColorMap.FindIndex(m => m.ColorType == ColorCMYKPlusN.ColorType.Y);
                        if (j != -1 && k != -1 && n != -1)
                        {
                            printUnits = new int[] { m_printUnitColorMap[j].PrintUnit, m_printUnitColorMap[k].PrintUnit, m_printUnitColorMap[n].PrintUnit };
                        }
                        break;
                    }
            }
            // Sorting lets printUnitsMatch compare element by element against parsePrintUnits
            // output, which is also sorted.
            Array.Sort(printUnits);
            return printUnits;
        }

        /// <summary>
        /// Only the first 31 entries are touched; both arrays must hold at least 31 values.
        /// </summary>
        private void addRef31(ref double[] ref31, double[] ref31ToAdd)
        {
            for (int i = 0; i < 31; i++)
            {
                ref31[i] += ref31ToAdd[i];
            }
        }
        private void divRef31(ref double[] ref31, double divBy)
        {
            for (int i = 0; i < 31; i++)
            {
                ref31[i] /=divBy;
            }
        }

        /// <summary>
        /// Reads the digits after the first four characters of the part before the first '-'.
        /// Example: "Gray50-x" gives "Gray50", then "50", then 50. "Gray" alone, or non-numeric
        /// digits, give 0.
        /// </summary>
        private int getGrayPercent(string svfPatchType)
        {
            if (svfPatchType.ToLower().StartsWith("gray"))
            {
                string[] parts = svfPatchType.Split(new char[] { '-' });
                if (parts.Length > 0)
                {
                    string grayStr = parts[0].Substring(4);
                    int gray;
                    if (int.TryParse(grayStr, out gray)) return gray;
                }
            }
            return 0;
        }

        /// <summary>
        /// Splits on '+' and spaces, drops non-numeric tokens and sorts the rest. Example: "3+1"
        /// gives {1, 3}, and "2 + 4" gives {2, 4} because the empty tokens between separators fail
        /// to parse.
        /// </summary>
        private int[] parsePrintUnits(string printUnits)
        {
            List<int> intVals = new List<int>();
            string[] vals = printUnits.Trim().Split(new char[] { '+', ' ' });
            foreach (string val in vals)
            {
                int intVal;
                if (int.TryParse(val, out intVal)) intVals.Add(intVal);
            }

            intVals.Sort();
            return intVals.ToArray();
        }

        /// <summary>
        /// Order-sensitive, so both arrays must already be sorted, as both producers ensure.
        /// </summary>
        private bool printUnitsMatch(int[] printUnits1, int[] printUnits2)
        {
            if (printUnits1.Length != printUnits2.Length) return false;
            for (int i = 0; i < printUnits1.Length; i++)
            {
                if (printUnits1[i] != printUnits2[i]) return false;
            }
            return true;
        }

        /// <summary>
        /// Averages MeasRef31 over every scan value whose print-unit set equals the color type's
        /// set and whose Type fits. Gray percent bands select the CMY levels: 0-37 for CMY25, 38-62
        /// for CMY50, 63-87 for CMY75 and 88-100 for CMY. Pairs use overprint patches, and other
        /// types use tint patches by dot percent or solid patches at 100. Returns null when nothing
        /// fits.
        /// </summary>
        private double[] findSVFPatchRef31(SelmeRia.SVFFile svfFile, ColorCMYKPlusN.ColorType colorType, double dotPercent)
        {
            int[] printUnits = colorTypeToPrintUnits(colorType);
            double[] resultRef31 = new double[31];
            int count = 0;

            SelmeRia.SVFPatch[] scanValues = svfFile.ScanValues;
            for (int i = 0; i < scanValues.Length; i++)
            {
                int[] svfPrintUnits = parsePrintUnits(scanValues[i].PrintUnit);
                if (printUnitsMatch(printUnits, svfPrintUnits))
                {
                    switch (colorType)
                    {
                        case ColorCMYKPlusN.ColorType.CMY25:
                            {
                                if (scanValues[i].Type.ToLower().StartsWith("gray"))
                                {
                                    int svfPercent = getGrayPercent(scanValues[i].Type);
                                    // This break leaves the inner switch, so a gray patch outside
                                    // the band is skipped. An unparsable gray percent reads as 0
                                    // and so falls in the CMY25 band.
                                    if (svfPercent < 0 || svfPercent > 37) break;
                                    addRef31(ref resultRef31, scanValues[i].MeasRef31);
                                    count++;
                                }
                                break;
                            }
                        case ColorCMYKPlusN.ColorType.CMY50:
                            {
                                if (scanValues[i].Type.ToLower().StartsWith("gray"))
                                {
                                    int svfPercent = getGrayPercent(scanValues[i].Type);
                                    if (svfPercent < 38 || svfPercent > 62) break;
                                    addRef31(ref resultRef31, scanValues[i].MeasRef31);
                                    count++;
                                }
                                break;
                            }
                        case ColorCMYKPlusN.ColorType.CMY75:
                            {
                                if (scanValues[i].Type.ToLower().StartsWith("gray"))
                                {
                                    int svfPercent = getGrayPercent(scanValues[i].Type);
                                    if (svfPercent < 63|| svfPercent > 87) break;
                                    addRef31(ref resultRef31, scanValues[i].MeasRef31);
                                    count++;
                                }
                                break;
                            }
                        case ColorCMYKPlusN.ColorType.CMY:
                            {
                                if (scanValues[i].Type.ToLower().StartsWith("gray"))
                                {
                                    int svfPercent = getGrayPercent(scanValues[i].Type);
                                    if (svfPercent < 88 || svfPercent > 100) break;
                                    addRef31(ref resultRef31, scanValues[i].MeasRef31);
                                    count++;
                                }
                                break;
                            }
                        case ColorCMYKPlusN.ColorType.MY:
                        case ColorCMYKPlusN.ColorType.CY:
                        case ColorCMYKPlusN.ColorType.CM:
                            {
                                if (scanValues[i].Type.ToLower().StartsWith("overprint"))
                                {
                                    addRef31(ref resultRef31, scanValues[i].MeasRef31);
                                    count++;
                                }
                                break;
                            }
                        default:
                            {
                                if (dotPercent < 100)
                                {
                                    if (scanValues[i].Type.ToLower().StartsWith("tint"))
                                    {
                                        // "Tint40" gives 40, which is compared with the job dot
                                        // percent truncated to an int.
                                        string svfPercent = scanValues[i].Type.Substring(4);
                                        int theDotPercent;
                                        if (int.TryParse(svfPercent, out theDotPercent))
                                        {
                                            if (theDotPercent == (int)dotPercent)
                                            {
                                                addRef31(ref resultRef31, scanValues[i].MeasRef31);
                                                count++;
                                            }
                                        }
                                        else
                                        {
                                            // When the text after "tint" is not an integer, the
                                            // dot percent is estimated as tint density over
                                            // average solid density on the first print unit, which
                                            // is the only one for a single ink. Example: 0.60 over
                                            // 1.50 gives 40, which is then snapped to the nearest
                                            // job tint of this color type.
                                            double avgSVFSolidDens = calcAvgDensityForSVFSolid(scanValues, printUnits[0].ToString());
                                            double currTintDens = scanValues[i].MeasDensity;
                                            double tintVal = 100 * currTintDens / avgSVFSolidDens;
                                            theDotPercent = findClosestDotPercentInJob(colorType, tintVal);
                                            if (theDotPercent == dotPercent)
                                            {
                                                addRef31(ref resultRef31, scanValues[i].MeasRef31);
                                                count++;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // At 100 percent or more, the color's solid patches are used
                                    // instead of tints.
                                    if (scanValues[i].Type.ToLower().StartsWith("solid"))
                                    {
                                        addRef31(ref resultRef31, scanValues[i].MeasRef31);
                                        count++;
                                    }
                                }
                                break;
                            }
                    }
                }
            }
            // With one match the sum already is the value; with several, dividing gives the mean
            // spectrum.
            if (count > 1) divRef31(ref resultRef31, count);
            if (count > 0) return resultRef31;
            else return null;
        }

        /// <summary>
        /// Among the job's tint patches of the given color type, finds the dot percent closest to
        /// dotVal and returns it truncated to an int. Returns 0 when no job is set or no such tint
        /// exists; ties keep the first patch.
        /// </summary>
        private int findClosestDotPercentInJob(ColorCMYKPlusN.ColorType colorType, double dotVal)
        {
            if (m_job == null) return 0;

            double diff = double.MaxValue;
            double jobVal = 0;
            foreach (Patch p in m_job.ColorBar.Patches)
            {
                if (p.PatchType == PatchType.PATCH_TYPE_TINTS)
                {
                    if (p.ColorObject.GetColorType() == colorType)
                    {
                        double tempVal = p.ColorObject.GetDotPercent();
                        double tempDiff = Math.Abs(tempVal - dotVal);
                        if (tempDiff < diff)
                        {
                            diff = tempDiff;
                            jobVal = tempVal;
                        }
                    }
                }
            }
            return (int)jobVal;
        }

        /// <summary>
        /// Print units are compared as exact strings. Returns 0 when no solid matches, and the
        /// plain value when only one matches.
        /// </summary>
        private double calcAvgDensityForSVFSolid(SelmeRia.SVFPatch[] patches, string printUnit)
        {
            double result = 0;
            int count = 0;
            foreach (SelmeRia.SVFPatch patch in patches)
            {
                if (patch.PrintUnit == printUnit)
                {
                    if (patch.Type.ToLower() == "solid")
                    {
                        result += patch.MeasDensity;
                        count++;
                    }
                }
            }
            if (count > 1) result /= count;
            return result;
        }

        /// <summary>
        /// Averages every patch whose type starts with "paper", case-insensitively, or returns null
        /// when there is none.
        /// </summary>
        private double[] findSVFPaperPatchRef31(SelmeRia.SVFFile svfFile)
        {
            double[] resultRef31 = new double[31];
            int count = 0;

            SelmeRia.SVFPatch[] scanValues = svfFile.ScanValues;
            for (int i = 0; i < scanValues.Length; i++)
            {
                if (scanValues[i].Type.ToLower().StartsWith("paper"))
                {
                    addRef31(ref resultRef31, scanValues[i].MeasRef31);
                    count++;
                }
            }
            if (count > 1) divRef31(ref resultRef31, count);
            if (count > 0) return resultRef31;
            else return null;
        }

        /// <summary>
        /// AutoDelete removes the file. ManualDelete moves it to Processed/&lt;job
        /// folder&gt;/&lt;name&gt;_&lt;timestamp&gt;&lt;ext&gt;. Any other option value leaves the
        /// file where it is.
        /// </summary>
        private void handleProcessedFile(string filePath)
        {
            switch (m_processedFileOption)
            {
                case SVFProcessedFileOptionType.AutoDelete:
                    File.Delete(filePath);
                    break;
                case SVFProcessedFileOptionType.ManualDelete:
                    string processedFolderPath = Path.Combine(m_hotFolderPath, "Processed");
                    if (!Directory.Exists(processedFolderPath)) Directory.CreateDirectory(processedFolderPath);
                    // m_svfJobName has already been latched by processFileToRef31Values for this
                    // file.
                    string jobFolder = Zalterix.Utility.Utility.SafeDirectoryName(m_svfJobName);
                    string jobFolderPath = Path.Combine(processedFolderPath, jobFolder);
                    if (!Directory.Exists(jobFolderPath)) Directory.CreateDirectory(jobFolderPath);
                    // The timestamp suffix keeps repeated scans with the same file name from
                    // colliding.
                    string fileName = Path.GetFileNameWithoutExtension(filePath) + "_" + DateTime.Now.ToString("yyyyMMddhhmmssfff") + Path.GetExtension(filePath);
                    File.Move(filePath, Path.Combine(jobFolderPath, fileName));
                    break;
            }
        }

        /// <summary>
        /// Returns the new path, or an empty string if building the path or the move fails. The
        /// failure is logged and the file stays in the hot folder.
        /// </summary>
        private string moveInvalidFile(string filePath, string svfJobName)
        {
            string errorPath = string.Empty;
            try
            {
                errorPath = createErrorFilePath(filePath, svfJobName);
                File.Move(filePath, errorPath);
                return errorPath;
            }
            catch (Exception ex)
            {
                if (m_errorLog != null) m_errorLog.WriteLine(ex.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds Errors/&lt;safe job name&gt;/&lt;name&gt;_&lt;timestamp&gt;&lt;ext&gt; under the
        /// hot folder, creating folders as needed, but does not move anything.
        /// </summary>
        private string createErrorFilePath(string origInvalidFilePath, string svfJobName)
        {
            string svfFolderPath = Path.Combine(m_hotFolderPath, "Errors");
            if (!Directory.Exists(svfFolderPath)) Directory.CreateDirectory(svfFolderPath);
            string jobFolder = Zalterix.Utility.Utility.SafeDirectoryName(svfJobName);
            string jobFolderPath = Path.Combine(svfFolderPath, jobFolder);
            if (!Directory.Exists(jobFolderPath)) Directory.CreateDirectory(jobFolderPath);
            string fileName = Path.GetFileNameWithoutExtension(origInvalidFilePath) + "_" + DateTime.Now.ToString("yyyyMMddhhmmssfff") + Path.GetExtension(origInvalidFilePath);
            string errorPath = Path.Combine(jobFolderPath, fileName);
            return errorPath;
        }

        /// <summary>
        /// Deletes .svf files older than 30 days, measured by creation time, inside each job
        /// subfolder of Errors, then removes subfolders left empty. Files directly in Errors, such
        /// as the log, are not scanned. Delete failures are ignored.
        /// </summary>
        private void purgeErrors()
        {
            string svfFolderPath = Path.Combine(m_hotFolderPath, "Errors");
            if (Directory.Exists(svfFolderPath))
            {
                DirectoryInfo svfDirInfo = new DirectoryInfo(svfFolderPath);
                DirectoryInfo[] jobDirs = svfDirInfo.GetDirectories();
                for (int i = 0; i < jobDirs.Length; i++)
                {
                    FileInfo[] files = jobDirs[i].GetFiles("*.*");
                    for (int j = 0; j < files.Length; j++)
                    {
                        if (files[j].FullName.ToLower().EndsWith(".svf"))
                        {
                            TimeSpan span = DateTime.Now.Subtract(files[j].CreationTime);
                            if (span.TotalDays > 30)
                            {
                                try { File.Delete(files[j].FullName); }
                                catch { }
                            }
                        }
                    }
                    files = jobDirs[i].GetFiles("*.*");
                    if (files.Length == 0)
                    {
                        try { Directory.Delete(jobDirs[i].FullName); }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Attempts an exclusive read/write open; any exception, including a missing file or denied
        /// access, counts as locked. A file still being written is therefore skipped and tried
        /// again on a later tick.
        /// </summary>
        private bool isFileLocked(string pathName)
        {
            try
            {
                FileStream fs = File.Open(pathName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                fs.Close();
                return false;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Only the first unlocked file in the sorted list is judged each call; later files wait
        /// for later ticks. Checks run in order, each only if the earlier ones passed: required
        /// fields, job name, ink count, then target Lab values. A failing file is moved to Errors,
        /// its color counts are recorded, and an exception is thrown.
        /// </summary>
        private string findValidFile(ColorObject[] jobColorObjs, FileInfo[] svfFInfos)
        {
            List<string> jobPatchNames = new List<string>();
            for (int i = 0; i < jobColorObjs.Length; i++) jobPatchNames.Add(jobColorObjs[i].Name);
            foreach (FileInfo svfFInfo in svfFInfos)
            {
                if (isFileLocked(svfFInfo.FullName))
                {
                    continue;
                }
                SelmeRia.SVFFile file = SelmeRia.SVFFile.FromFile(svfFInfo.FullName);
                // Cleared per file so an error left from an earlier file cannot be mistaken for
                // this one's.
                m_invalidFileError = null;

                List<string> missingFields = findMissingSVFFields(file);
                if (missingFields.Count > 0)
                {
                    // At most 10 field names are listed, followed by "..." if there are more; with
                    // 12 missing fields, the first 10 appear.
                    int maxMissingFields = 10;
                    string tempMsg = "";
                    for (int i = 0; i < Math.Min(maxMissingFields, missingFields.Count); i++)
                        tempMsg += missingFields[i] + ", ";
                    tempMsg = tempMsg.TrimEnd(new char[] { ',', ' ' });
                    if (missingFields.Count > maxMissingFields) tempMsg += "...";
                    m_invalidFileError = new SVFErrorEventArgs(SVFError.BadFormat, string.Format("{0:S} is missing required fields: {1:S}", svfFInfo.Name, tempMsg), file);
                }
                if (m_invalidFileError == null)
                {
                    // The job name is only enforced once a file has been processed since SetJob.
                    if (!string.IsNullOrEmpty(m_svfJobName))
                    {
                        if (file.JobName != m_svfJobName)
                        {
                            m_invalidFileError = new SVFErrorEventArgs(SVFError.MismatchedJobName, string.Format("{0:S} has incorrect job name. Expected '{1:S}' but found '{2:S}'.", svfFInfo.Name, m_svfJobName, file.JobName), file);
                        }
                    }
                }
                if (m_invalidFileError == null)
                {
                    // Passes when the ink count equals either the job's solid count or the allowed
                    // count.
                    if (file.InkNames.Length != jobPatchNames.Count && file.InkNames.Length != m_allowedSVFColorCount)
                    {
                        m_invalidFileError = new SVFErrorEventArgs(SVFError.MismatchedInkCount, string.Format("{0:S} has incorrect number of ink colors. Expected {1:D} but found {2:D}.", svfFInfo.Name, jobPatchNames.Count, file.InkNames.Length), file);
                    }
                }
                if (m_invalidFileError == null)
                {
                    // Before the map exists, each job solid needs some solid patch whose target
                    // Lab is within DeltaE76 0.5. Once it exists, each mapped print unit's solid
                    // must stay within 0.5 of its stored Lab.
                    if (m_printUnitColorMap.Count == 0)
                    {
                        for (int i = 0; i < jobColorObjs.Length; i++)
                        {
                            if (!svfHasMatchingJobColor(file, jobColorObjs[i]))
                            {
                                m_invalidFileError = new SVFErrorEventArgs(SVFError.MismatchedInkValues, string.Format("{0:S} has mismatched target color Lab values.", svfFInfo.Name), file);
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < m_printUnitColorMap.Count; i++)
                        {
                            if (!svfHasMatchingPrintUnitColor(file, m_printUnitColorMap[i]))
                            {
                                m_invalidFileError = new SVFErrorEventArgs(SVFError.MismatchedInkValues, string.Format("{0:S} has mismatched target color Lab values.", svfFInfo.Name), file);
                                break;
                            }
                        }
                    }
                }
                if (m_invalidFileError != null)
                {
                    m_invalidFileError.ErrorFilePath = moveInvalidFile(svfFInfo.FullName, file.JobName);
                    m_invalidFileError.JobColorCount = jobPatchNames.Count;
                    if (file.InkNames != null) m_invalidFileError.SVFColorCount = file.InkNames.Length;
                    throw new Exception(m_invalidFileError.Message);
                }
                return svfFInfo.FullName;
            }
            return null;
        }

        /// <summary>
        /// Collects names of empty file-level fields and, for each scan value, its missing channel,
        /// spectrum, printing unit or target color, labelled by index.
        /// </summary>
        private List<string> findMissingSVFFields(SelmeRia.SVFFile svf)
        {
            List<string> missingFields = new List<string>();

            if (string.IsNullOrEmpty(svf.DensityStatus))
            {
                missingFields.Add("DenStatus");
            }
            if (string.IsNullOrEmpty(svf.IllumObs))
            {
                missingFields.Add("Ill_Obs");
            }
            if (svf.InkNames == null || svf.InkNames.Length == 0)
            {
                missingFields.Add("InkNames");
            }
            if (string.IsNullOrEmpty(svf.JobName))
            {
                missingFields.Add("JobName");
            }
            if (svf.ScanValues == null || svf.ScanValues.Length == 0)
            {
                missingFields.Add("ScanValues");
            }

            if (svf.ScanValues != null)
            {
                for (int j = 0; j < svf.ScanValues.Length; j++)
                {
                    SelmeRia.SVFPatch p = svf.ScanValues[j];
                    if (string.IsNullOrEmpty(p.Channel)) missingFields.Add(string.Format("Patch({0:D}).Channel", j));
                    if (p.MeasRef31 == null) missingFields.Add(string.Format("Patch({0:D}).Meas. Spectral", j));
                    if (string.IsNullOrEmpty(p.PrintUnit)) missingFields.Add(string.Format("Patch({0:D}).PrintingUnit", j));
                    if (p.TgtLab == null) missingFields.Add(string.Format("Patch({0:D}).Target Color", j));
                }
            }

            return missingFields;
        }

        /// <summary>
        /// Returns true if any solid patch's target Lab lies within DeltaE76 0.5 of the job color's
        /// Lab. DeltaE76 is the Euclidean Lab distance, so (50,0,0) against (50,0.3,0.3) gives
        /// about 0.42 and passes.
        /// </summary>
        private bool svfHasMatchingJobColor(SelmeRia.SVFFile svf, ColorObject colorObj)
        {
            double[] objLab = colorObj.GetLab(null, null);
            for (int j = 0; j < svf.ScanValues.Length; j++)
            {
                if (svf.ScanValues[j].Type.ToLower() == "solid")
                {
                    double[] svfLab = svf.ScanValues[j].TgtLab;
                    double deltaE = ColorLib.DeltaE76(objLab, svfLab);
                    if (deltaE < 0.5) return true;
                }
            }
            return false;
        }

        private bool svfHasMatchingPrintUnitColor(SelmeRia.SVFFile svf, SVFPrintUnitColor printUnitColor)
        {
            for (int j = 0; j < svf.ScanValues.Length; j++)
            {
                if (svf.ScanValues[j].Type.ToLower() == "solid")
                {
                    int printUnit;
                    // On a failed parse TryParse leaves printUnit at 0, so such a patch is
                    // compared as unit 0.
                    int.TryParse(svf.ScanValues[j].PrintUnit, out printUnit);
                    if (printUnit == printUnitColor.PrintUnit)
                    {
                        double[] svfLab = svf.ScanValues[j].TgtLab;
                        double deltaE = ColorLib.DeltaE76(printUnitColor.TargetLab, svfLab);
                        if (deltaE < 0.5) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Written from the timer thread during ticks, so a reader may see a state that is about to
        /// change.
        /// </summary>
        public TimerState State { get { return m_timerState; } }

        /// <summary>
        /// Raised on whichever thread runs the check: the caller of Start, or a thread-pool thread
        /// for timer ticks. Handlers receive SVFScanEventArgs or SVFErrorEventArgs as the plain
        /// EventArgs parameter.
        /// </summary>
        public event EventHandler ScanReceived;
        public event EventHandler Error;

        /// <summary>
        /// Checks the folder synchronously on the calling thread; that check re-arms the timer
        /// itself on success or when no file is found.
        /// </summary>
        public void Start()
        {
            checkHotFolderForSVFFile();
        }

        /// <summary>
        /// Disarms any pending tick but keeps the timer object for reuse by Continue.
        /// </summary>
        public void Stop()
        {
            if (m_timer != null) m_timer.Change(-1, -1);
            m_timerState = TimerState.Stopped;
        }

        /// <summary>
        /// Arms a single tick after the delay, creating the timer on first use.
        /// </summary>
        public void Continue()
        {
            if (m_timer == null) m_timer = new System.Threading.Timer(timerTick, null, m_timerPeriod_msecs, -1);
            else m_timer.Change(m_timerPeriod_msecs, -1);
            m_timerState = TimerState.Running;
        }

        /// <summary>
        /// On the first call, builds the map from the job solids if a job is set. On later calls,
        /// refreshes each print unit's target Lab from the file's solid on that unit, and keeps the
        /// old Lab when the file has none. Each entry is written back so the list holds the change
        /// whether SVFPrintUnitColor is a struct or a class.
        /// </summary>
        public void UpdatePrintUnitTargetColors(SelmeRia.SVFFile svfFile)
        {
            if (m_printUnitColorMap.Count == 0)
            {
                if (m_jobColors != null) m_printUnitColorMap = fillPrintUnitColorMap(m_jobColors, svfFile);
            }
            else
            {
                for (int i = 0; i < m_printUnitColorMap.Count; i++)
                {
                    double[] targetLab = findSVFTargetLabForPrintUnit(svfFile, m_printUnitColorMap[i].PrintUnit);
                    if (targetLab != null)
                    {
                        SVFPrintUnitColor newUnitColor = m_printUnitColorMap[i];
                        newUnitColor.TargetLab = targetLab;
                        m_printUnitColorMap[i] = newUnitColor;
                    }
                }
            }
        }

        public void UpdateAllowedSVFColorCount(int svfColorCount)
        {
            m_allowedSVFColorCount = svfColorCount;
        }

        /// <summary>
        /// Moves a file from Errors back to its original hot-folder path so a later check picks it
        /// up again. Nothing happens if the error file no longer exists.
        /// </summary>
        public void RestoreErrorFile(SelmeRia.SVFFile svfFile, string svfErrorPath)
        {
            if (File.Exists(svfErrorPath))
            {
                File.Move(svfErrorPath, svfFile.PathName);
            }
        }
    }
}
