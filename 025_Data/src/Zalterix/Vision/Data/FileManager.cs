/*
 * Builds and manages the folder layout on disk: a setup folder, and under per-user application
 * data the jobs tree, the log tree and per-job scan, log and barcode folders. Every folder getter
 * creates its folder when it is missing, so reading a path also creates directories. Job names go
 * through CleanDirectoryName before use. The move, purge and delete helpers catch errors per file,
 * so one failure does not stop the loop. The class also writes and reads spectral records as CSV,
 * scaling values between fractional text and integer samples.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Zalterix.ES5000;

namespace Zalterix.Vision.Data
{
    public class FileManager
    {
        public static string ZalterixSetupPath
        {
            get
            {
                // Uses the root of the drive that holds the executable (for example C:\), not the
                // application folder, so the setup folder sits at the top level of that drive.
                string DirRoot = Directory.GetDirectoryRoot(Application.ExecutablePath);
                string zalterixPath = Path.Combine(DirRoot, "ZalteRixSetup");
                if (!Directory.Exists(zalterixPath))
                    Directory.CreateDirectory(zalterixPath);
                return zalterixPath;
            }
        }
        public static string ZalterixJobsPath
        {
            get
            {
                // Resolving VisionDataFolderPath also creates its parent folders when they are
                // missing.
                string VisionData = VisionDataFolderPath();
                string jobsPath = Path.Combine(VisionData, "Jobs");

                if (!Directory.Exists(jobsPath))
                    Directory.CreateDirectory(jobsPath);
                return jobsPath;
            }
        }
        public static string ZalterixLogDirPath
        {
            get 
            {
                string VisionData = VisionDataFolderPath();
                string logPath = Path.Combine(VisionData, "Log");
                if (!Directory.Exists(logPath))
                    Directory.CreateDirectory(logPath);
                return logPath;
            }
        }
        public static string ZalterixLogStagingDirPath
        {
            get
            {
                // Builds on ZalterixLogDirPath, which creates the Log folder first if it is
                // missing.
                string stagingDirPath = Path.Combine(ZalterixLogDirPath, "Staging");
                if (!Directory.Exists(stagingDirPath))
                    Directory.CreateDirectory(stagingDirPath);
                return stagingDirPath;
            }
        }
        public static string ZalterixLogSentDirPath
        {
            get
            {
                string sentDirPath = Path.Combine(ZalterixLogDirPath, "Sent");
                if (!Directory.Exists(sentDirPath))
                    Directory.CreateDirectory(sentDirPath);
                return sentDirPath;
            }
        }

        public static string ZalterixMediaSynxDirPath
        {
            get
            {
                string VisionData = VisionDataFolderPath();
                string mediaSynxPath = Path.Combine(VisionData, "MediaSynx");
                if (!Directory.Exists(mediaSynxPath))
                    Directory.CreateDirectory(mediaSynxPath);
                return mediaSynxPath;
            }
        }
        public static string ZalterixSpectroFirmwareLogFilePath
        {
            // Only builds the path; the file itself is not created here, though reading
            // ZalterixLogDirPath creates the Log folder.
            get { return Path.Combine(FileManager.ZalterixLogDirPath, "spectro_firmware_log.txt"); }
        }
        /// <summary>
        /// Replaces each invalid path character, and each of : ? * " &lt; &gt;, with '_' after trimming. Path separators are valid
        /// path characters, so a name with '\' still produces nested folders.
        /// </summary>
        public static string CleanDirectoryName(string dirName)
        {
            string cleanString = dirName.Trim();
            char[] invalids = (new string(System.IO.Path.GetInvalidPathChars()) + ":?*\"<>").ToCharArray();

            // Loops over the untrimmed input, but Replace changes every occurrence in cleanString,
            // so a repeated bad character is simply replaced again with no effect. For example, "
            // a:b?c " becomes "a_b_c". A null name throws at Trim.
            foreach (char dirChar in dirName)
            {
                if (Array.FindIndex(invalids, delegate (char c) { return (c == dirChar); }) != -1)
                {
                    cleanString = cleanString.Replace(dirChar, '_');
                }
            }

            return cleanString;
        }

        /// <summary>
        /// Moves the files from each direct subfolder of the old job folder into a subfolder of the
        /// same name in the new job folder, and returns how many files moved. Files sitting
        /// directly in the old job folder, and folders nested deeper, are not moved. Both
        /// JobDirPath calls create their folders, so a missing old job folder gets created and then
        /// yields no subfolders.
        /// </summary>
        public static int MoveJobFiles(string oldJobName, string newJobName)
        {
            int numMoved = 0;
            string oldPath = JobDirPath(oldJobName);
            string newPath = JobDirPath(newJobName);

            DirectoryInfo dirInfo = new DirectoryInfo(oldPath);
            if (dirInfo != null)
            {
                foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
                {
                    if (subDir != null)
                    {
                        string subOldPath = subDir.FullName;
                        string subNewPath = Path.Combine(newPath, subDir.Name);
                        if (!Directory.Exists(subNewPath))
                            Directory.CreateDirectory(subNewPath);

                        numMoved += MoveFiles(subOldPath, subNewPath);

                        try
                        {
                            // A non-recursive Delete fails while anything is left in the folder,
                            // such as a file that could not be moved or a nested folder. The error
                            // is swallowed so the remaining subfolders are still processed.
                            Directory.Delete(subOldPath);
                        }
                        catch { };
                    }
                }
            }

            return numMoved;
        }

        /// <summary>
        /// Moves top-level files only. When a move fails, for example because a file with the
        /// target name already exists, the error is logged to the console, the file is skipped and
        /// it is not counted. A missing source folder makes GetFiles throw, and that is not caught
        /// here.
        /// </summary>
        public static int MoveFiles(string fromDirPath, string toDirPath)
        {
            int numMoved = 0;
            DirectoryInfo fromDirInfo = new DirectoryInfo(fromDirPath);
            if (fromDirInfo != null)
            {
                foreach (FileInfo fromFileInfo in fromDirInfo.GetFiles())
                {
                    string toFilePath = Path.Combine(toDirPath, fromFileInfo.Name);

                    try
                    {
                        File.Move(fromFileInfo.FullName, toFilePath);
                        numMoved++;
                    }
                    catch (Exception e)
                    {

                        System.Console.WriteLine(e.Message);
                    }
                }
            }

            return numMoved;
        }

        public static string ZalterixCalLogFilePath
        {
            get { return Path.Combine(FileManager.ZalterixLogDirPath, "calibration_log.csv"); }
        }

        public static string ScansDirPath(string jobName)
        {
            string dirPath = Path.Combine(JobDirPath (jobName), "Scans");
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);
            return dirPath;
        }

        public static string LogsDirPath(string jobName)
        {
            string dirPath = Path.Combine(JobDirPath(jobName), "Logs");
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);
            return dirPath;
        }

        public static void PurgeScans(string jobName)
        {
            // Each call removes scan files whose creation time is at least 30 days old.
            const double NUM_DAYS = 30.0;
            string scansDirPath = ScansDirPath(jobName);
            PurgeFiles(scansDirPath, NUM_DAYS);
        }

        public static void PurgeFiles(string dirPath, double olderThanNDays)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
            FileInfo[] scanFiles = dirInfo.GetFiles();

            var now = DateTime.Now;

            foreach (var scanFile in scanFiles)
            {
                // Age is judged by creation time, not last write time. With 30 days, a file
                // created 30 days and one second ago is deleted and one created 29 days ago is
                // kept. Passing 0 makes every file eligible.
                var creationTime = scanFile.CreationTime;
                var dt = creationTime.AddDays(olderThanNDays);
                if (now.CompareTo(dt) >= 0)
                {
                    // scanFile created at least N days ago so ok to delete
                    try { scanFile.Delete(); }
                    catch { };
                }
              }
        }

        public static string JobDirPath(string jobName)
        {
            // Cleaning maps names that differ only in invalid characters to the same folder: "A:B"
            // and "A?B" both become "A_B".
            string cleanName = CleanDirectoryName(jobName);
            string dirPath = Path.Combine(ZalterixJobsPath, cleanName);
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);
            return dirPath;
        }

        public static string ScannedBarCodesDirPath(string jobName)
        {
            string dirPath = Path.Combine(JobDirPath(jobName), "ScannedBarCodes");
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);
            return dirPath;
        }

        public static string TempImagesDirPath()
        {
            // This folder is not per job: a single temp folder sits directly under the jobs root,
            // next to the job folders.
            string dirPath = Path.Combine(ZalterixJobsPath, "Temp Images");
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);
            return dirPath;
        }

        public static void ClearRef16CsvFiles()
        {
            DirectoryInfo dirInfo = new DirectoryInfo(ZalterixLogDirPath);
            foreach (FileInfo fileInfo in dirInfo.GetFiles())
            {
                // The REF16 part is matched without regard to case, but the .csv ending is matched
                // with case, so a name ending in ".CSV" is kept.
                if (fileInfo.Name.ToUpper().Contains("REF16") && fileInfo.Name.EndsWith(".csv"))
                {
                    try
                    {
                        fileInfo.Delete();
                    }
                    catch (Exception e)
                    {
                        System.Console.WriteLine(e.Message);
                    }
                }
            }
        }

        public static void ClearJpgsFromLogFolder()
        {
            DirectoryInfo dirInfo = new DirectoryInfo(ZalterixLogDirPath);
            foreach (FileInfo fileInfo in dirInfo.GetFiles())
            {
                // The ending is matched with case, so only names ending exactly in ".jpg" are
                // deleted, and ".JPG" or ".jpeg" files remain.
                if (fileInfo.Name.EndsWith(".jpg"))
                {
                    try
                    {
                        fileInfo.Delete();
                    }
                    catch (Exception e)
                    {
                        System.Console.WriteLine(e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the first numRecs records, one CSV row each, and returns the file path; numRecs
        /// must not exceed ref16Values.Length. With an empty job name the file goes to the shared
        /// Log folder, otherwise to the job's Scans folder. The timestamp has one-second
        /// resolution, so two writes with the same label and result within one second target the
        /// same name, and the second overwrites the first because append is false.
        /// </summary>
        public static string WriteRef16DataToCsvFile(string jobName, string rgnLabel, int numRecs, tk_data[] ref16Values, ScanResult scanResult)
        {
            string baseName = rgnLabel + "_ref16_" + DateTime.Now.ToString ("yyyyMMddHHmmss") + "_" + scanResult.ToString () + ".csv";
            string logDir = string.IsNullOrEmpty(jobName) ? ZalterixLogDirPath : ScansDirPath (jobName);
            string path = System.IO.Path.Combine(logDir, baseName);
            System.IO.StreamWriter sw = new System.IO.StreamWriter(path, false);

            // The header lists 16 wavelength columns, 400 to 700 nm in 20 nm steps, after two
            // leading columns; ReadRef16DataFromCsvFile skips those two and reads the next 16.
            string line = "Sync,Time(secs),400nm,420nm,440nm,460nm,480nm,500nm,520nm,540nm,560nm,580nm,600nm,620nm,640nm,660nm,680nm,700nm";
            sw.WriteLine(line);

            for (int i = 0; i < numRecs; i++)
            {
                double[] data = SpectroMessage.doublesFromTk_data(4, ref16Values[i], false, false);
                // Every row starts with the same fixed text for the two leading columns, followed
                // by one column per converted value, each written with four decimals.
                line = "0 0 0 0,0";
                for (int p = 0; p < data.Length; p++)
                {
                    line += ",";
                    line += data[p].ToString("F4");
                }
                sw.WriteLine(line);
            }

            // Closing flushes the buffered rows to disk, so the file is only complete after this
            // call.
            sw.Close();

            return path;
        }


        /// <summary>
        /// Reads a CSV laid out as written above and returns one record per data row, or null when
        /// the header has fewer than 18 columns. The file must have a header line. Each data row
        /// needs at least 18 comma-separated fields, or the indexing throws; a field that does not
        /// parse becomes 0 instead of failing.
        /// </summary>
        public static tk_data[] ReadRef16DataFromCsvFile(string csvPath)
        {
            System.Collections.Generic.List<tk_data> records = new System.Collections.Generic.List<tk_data>();

            System.IO.StreamReader sr = new System.IO.StreamReader(csvPath, false);
            string line = sr.ReadLine();
            var lineSplit = line.Split(',');
            if (lineSplit.Length < 18) return null;

            // The scale factor is int.MaxValue / 1.5, about 1,431,655,765, so 0.5000 becomes about
            // 715,827,882; values must stay within ±1.5 for the product to fit in an int.
            double center = int.MaxValue / 1.5;

            while (true)
            {
                line = sr.ReadLine();
                if (line == null) break;

                lineSplit = line.Split(',');

                tk_data rec = new tk_data();
                // The two leading columns are ignored, so time is set to 0 and val gets 16 entries
                // taken from columns 3 through 18.
                rec.time = 0;
                rec.val = new int[16];

                for (int i = 0; i < 16; i++)
                {
                    double.TryParse(lineSplit[i + 2], out double val);
                    rec.val[i] = (int)Math.Round(val * center);
                }

                records.Add(rec);
            }

            sr.Close();

            return records.ToArray();
        }

        public static string VisionDataFolderPath()
        {
            // Per-user local application data, so each Windows user gets a separate jobs and log
            // tree.
            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string zalteRixPath = Path.Combine(appDataPath, "Zalterix USA");
            if (!System.IO.Directory.Exists(zalteRixPath))
                System.IO.Directory.CreateDirectory(zalteRixPath);
            string visionDataPath = Path.Combine(zalteRixPath, "VisionData");
            if (!Directory.Exists(visionDataPath))
                Directory.CreateDirectory(visionDataPath);
            return visionDataPath;
        }
    }
}
