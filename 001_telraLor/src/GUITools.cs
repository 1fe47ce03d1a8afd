/*
 * Collects the program's shared WinForms helpers: file dialogs for opening and saving colour
 * libraries, colour bars, jobs and other files; window sizing and placement across screens;
 * control and bitmap scaling; and rounded-rectangle drawing. The open helpers attach a FileOk
 * handler and, for several dialogs, put a value in the dialog's Tag. The handler reads the Tag and
 * cancels the dialog, keeping it open, when the chosen file fails a check. Most dialogs are shown
 * through STAShowDialog, which runs them on a separate STA thread and blocks the caller until they
 * close. Save helpers take a starting path and return the chosen path through ref or out
 * parameters.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Specialized;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Zalterix.ZalterixDevices;
using PelvaNix;
using SelmeRia;
using System.Collections.Generic;

namespace telraLor
{
    class GUITools
    {
        /// <summary>
        /// One-entry open filter whose pattern list is the same as ALL_OPEN_COLOR_FILE_TYPES plus
        /// *.ifsx; AskUserForColorLibraryFileEx picks it when allowIfsxImport is true.
        /// </summary>
        private static string ALL_OPEN_COLOR_FILE_TYPES_PLUS_IFSX =
            "Color files (*.set;*.job;*.cxf;*.mif;*.tcb;*.csv;*.ink;*.txt;*.pqx;*.zip;*.tkcs;*.ifsx)|" +
            "*.set;*.job;*.cxf;*.mif;*.tcb;*.csv;*.ink;*.txt;*.pqx;*.zip;*.tkcs;*.ifsx";

        /// <summary>
        /// The filter has a single entry, so FilterIndex 0 or 1 both select it and every listed
        /// extension shows at once.
        /// </summary>
        private static string ALL_OPEN_COLOR_FILE_TYPES =
            "Color files (*.set;*.job;*.cxf;*.mif;*.tcb;*.csv;*.ink;*.txt;*.pqx;*.zip;*.tkcs)|" +
            "*.set;*.job;*.cxf;*.mif;*.tcb;*.csv;*.ink;*.txt;*.pqx;*.zip;*.tkcs";

        /// <summary>
        /// Save filter with nine entries; the position of each entry is what
        /// ShowSaveColorLibraryDialog returns as fTypeIndex. The first two both use *.cxf, so the
        /// index, not the extension, tells the CxF3 and CxF choices apart.
        /// </summary>
        private static string ALL_SAVE_COLOR_FILE_TYPES =
            "CxF3 file|*.cxf|" +
            "CxF file|*.cxf|" +
            "MIF file|*.mif|" +
            "TCB file|*.tcb|" +
            "CSV file|*.csv|" +
            "INK file|*.ink|" +
            "CGATS file|*.txt|" +
            "PQX file|*.pqx|" +
            "ZIP file|*.zip";

        /// <summary>
        /// Shorter save list used when any ink has a nonzero Type. Indices shift against the full
        /// list: TCB is entry 3 in ALL_SAVE_COLOR_FILE_TYPES but entry 2 here.
        /// </summary>
        private static string LAB_SAVE_COLOR_FILE_TYPES =
            "CxF3 file|*.cxf|" +
            "TCB file|*.tcb|" +
            "CSV file|*.csv|" +
            "PQX file|*.pqx|" +
            "ZIP file|*.zip";

        /// <summary>
        /// Same as LAB_SAVE_COLOR_FILE_TYPES without the CSV entry, so PQX moves from index 4 to 3.
        /// </summary>
        private static string LAB_NO_CSV_FILE_TYPES =
            "CxF3 file|*.cxf|" +
            "TCB file|*.tcb|" +
            "PQX file|*.pqx|" +
            "ZIP file|*.zip";

        /// <summary>
        /// Builds "&lt;assembly file name without extension&gt; &lt;version&gt;" from the executing
        /// assembly, used as the reporter Id in CreatePQXReporterCollection.
        /// </summary>
        public static string MakeAssemblyNameVersion()
        {
            string str = 
                System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().Location);

            str += " ";

            // If Version is null the ?. yields null, which concatenates as nothing and leaves the
            // string ending in the space.
            str += System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.ToString();

            return str;
        }

        // open file dialog single file
        public static bool AskUserForColorLibraryFile(
            out string fileName)
        {
            // The result is true only when the user confirms; fileName stays empty otherwise.
            bool retVal = false;
            fileName = "";

            OpenFileDialog fileDlg = new OpenFileDialog();
            
            // colorLibrary_FileOk runs before the dialog closes and cancels the OK when the file
            // cannot be opened for reading.
            fileDlg.FileOk += new System.ComponentModel.CancelEventHandler(colorLibrary_FileOk);
            fileDlg.Filter = ALL_OPEN_COLOR_FILE_TYPES;
            fileDlg.FilterIndex = 0;
            fileDlg.Title = Strings.StringConstants.Import;
            fileDlg.RestoreDirectory = false;
            // A new dialog's InitialDirectory is empty, and Directory.Exists returns false for an
            // empty string, so this always falls back to the Personal folder.
            if (!Directory.Exists(fileDlg.InitialDirectory))
                fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Runs the dialog on its own STA thread, so no owner window is set and the calling
            // thread waits until it closes.
            if (STAShowDialog(fileDlg) == DialogResult.OK)
            {
                retVal = true;
                fileName = fileDlg.FileName;
            }

            return retVal;
        }

        /// <summary>
        /// Variant of AskUserForColorLibraryFile that starts in, and afterwards saves, the last
        /// used colour library folder, can show the dialog over an owner window, and can add .ifsx
        /// to the filter.
        /// </summary>
        public static bool AskUserForColorLibraryFileEx(
            out string fileName,
            out string safeFileName,
            IWin32Window owner = null,
            bool allowIfsxImport = false)
        {
            bool retVal = false;
            fileName = "";
            safeFileName = "";

            OpenFileDialog fileDlg = new OpenFileDialog();

            fileDlg.FileOk += new System.ComponentModel.CancelEventHandler(colorLibrary_FileOk);

            fileDlg.Filter = allowIfsxImport ? ALL_OPEN_COLOR_FILE_TYPES_PLUS_IFSX : ALL_OPEN_COLOR_FILE_TYPES;
            fileDlg.FilterIndex = 0;
            fileDlg.Title = Strings.StringConstants.Import;
            fileDlg.RestoreDirectory = false;
            // The directory stored by an earlier successful call; the next check falls back to
            // Personal when it is empty or no longer exists.
            fileDlg.InitialDirectory = Properties.Settings.UserSettings.LastColorLibraryDirectory;

            if (!Directory.Exists(fileDlg.InitialDirectory))
                fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            DialogResult dRes = DialogResult.None;
            // With an owner the dialog is shown modally on the calling thread; without one it goes
            // through STAShowDialog.
            if (owner != null)
                dRes = fileDlg.ShowDialog(owner);
            else
                dRes = STAShowDialog(fileDlg);

            if (dRes == DialogResult.OK)
            {
                retVal = true;
                fileName = fileDlg.FileName;
                safeFileName = fileDlg.SafeFileName;
                // Remembers the folder of the chosen file and persists it at once, so the next
                // call opens there even after a restart.
                Properties.Settings.UserSettings.LastColorLibraryDirectory = Path.GetDirectoryName(fileDlg.FileName);
                Properties.Settings.UserSettings.Save();
            }

            return retVal;
        }

        /// <summary>
        /// Lets the user pick several colour library files; fileNames stays null when the dialog is
        /// cancelled.
        /// </summary>
        public static bool AskUserForMultipleColorLibraryFiles(
            out string[] fileNames)
        {
            bool retVal = false;
            fileNames = null;

            OpenFileDialog fileDlg = new OpenFileDialog();

            fileDlg.Multiselect = true;
            // With Multiselect, FileName returns the first selected file, so colorLibrary_FileOk
            // tests only that file for readability.
            fileDlg.FileOk += new System.ComponentModel.CancelEventHandler(colorLibrary_FileOk);
            fileDlg.Filter = ALL_OPEN_COLOR_FILE_TYPES;
            fileDlg.FilterIndex = 0;
            fileDlg.Title = Strings.MasterLocalizationList.SelectColorLibs;
            fileDlg.RestoreDirectory = false;
            if (!Directory.Exists(fileDlg.InitialDirectory))
                fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (STAShowDialog(fileDlg) == DialogResult.OK)
            {
                retVal = true;
                fileNames = fileDlg.FileNames;
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether the file can be opened for reading, without telling the user; any
        /// exception, including for a null or missing path, gives false.
        /// </summary>
        public static bool FileIsReadable(
            String filePath)
        {
            bool retVal = true;
            FileStream fs = null;

            try
            {
                fs = File.OpenRead(filePath);
            }
            catch
            {
                retVal = false;
            }

            // The stream is opened only as a probe and closed straight away.
            if (fs!=null)
                fs.Close();
                    
            return retVal;
        }

        // test once more if the file is still available
        private static bool TestFileReadability(String filePath)
        {
            bool retVal = true;
            FileStream fs = null;

            try
            {
                fs = File.OpenRead(filePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(Strings.MessageBoxStrings.CannotReadFile, AppInfo.Product, ex.Message),
                    "",
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                retVal = false;
            }

            if (fs != null)
                fs.Close();

            return retVal;
        }
        

        private static void colorLibrary_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The handler is also reachable through the generic CancelEventHandler, so any other
            // sender is ignored and the dialog closes normally.
            if (sender is OpenFileDialog)
            {
                OpenFileDialog ofd = (OpenFileDialog)sender;
                // Setting Cancel to true keeps the dialog open so the user can choose another
                // file.
                e.Cancel = !TestFileReadability(ofd.FileName);
            }  
        }

        // open file dialog accept only one file
        public static bool AskUserForColorBarFile( 
            int numInks,
            out string fileName )
        {
            bool retVal = false;
            fileName = "";

            OpenFileDialog fileDlg = new OpenFileDialog();
            // The expected ink count travels to colorBar_FileOk through Tag; 0 turns the ink check
            // off.
            fileDlg.Tag = numInks;
            fileDlg.FileOk += new System.ComponentModel.CancelEventHandler(colorBar_FileOk);
            // The pattern "*.stp" lists colour bar files.
            // Names the user types are still checked by colorBar_FileOk.
            fileDlg.Filter = "(*.stp)|*.stp";
            fileDlg.FilterIndex = 0;
            fileDlg.Title = Strings.MasterLocalizationList.OpenColorBar;
            // Unlike the other open helpers, this dialog restores the current directory after it
            // closes.
            fileDlg.RestoreDirectory = true;
            if (!Directory.Exists(fileDlg.InitialDirectory))
                fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            
            if (STAShowDialog(fileDlg) == DialogResult.OK)
            {
                retVal = true;
                fileName = fileDlg.FileName;
            }

            return retVal;
        }

        /// <summary>
        /// Asks for a .set or .job file; job_FileOk rejects it unless its ink count equals numInks,
        /// and numInks 0 skips that check.
        /// </summary>
        public static bool AskUserForJobFile(
            int numInks,
            out string fileName)
        {
            bool retVal = false;
            fileName = "";

            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Tag = numInks;
            fileDlg.FileOk += new System.ComponentModel.CancelEventHandler(job_FileOk);
            fileDlg.Filter = "Job files|*.set;*.job";
            fileDlg.FilterIndex = 0;
            fileDlg.Title = Strings.MasterLocalizationList.OpenJobFile;

            fileDlg.RestoreDirectory = false;
            if (!Directory.Exists(fileDlg.InitialDirectory))
                fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (STAShowDialog(fileDlg) == DialogResult.OK)
            {
                retVal = true;
                fileName = fileDlg.FileName;
            }

            return retVal;
        }

        public static bool AskUserForXMLFile(
            out string fileName)
        {
            bool retVal = false;
            fileName = "";

            OpenFileDialog fileDlg = new OpenFileDialog();
            // Tag 0 makes job_FileOk return after the readability test, so only readability is
            // checked for this XML dialog, as for the CSV and EXE dialogs below.
            fileDlg.Tag = 0;

            fileDlg.FileOk += new System.ComponentModel.CancelEventHandler(job_FileOk);
            fileDlg.Filter = "XML files|*.xml";
            fileDlg.FilterIndex = 0;
            fileDlg.Title = Strings.MasterLocalizationList.Open;

            fileDlg.RestoreDirectory = false;
            if (!Directory.Exists(fileDlg.InitialDirectory))
                fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (STAShowDialog(fileDlg) == DialogResult.OK)
            {
                retVal = true;
                fileName = fileDlg.FileName;
            }

            return retVal;
        }

        public static bool AskUserForCSVFile(
            out string fileName)
        {
            bool retVal = false;
            fileName = "";

            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Tag = 0;

            fileDlg.FileOk += new System.ComponentModel.CancelEventHandler(job_FileOk);
            fileDlg.Filter = "CSV files|*.csv";
            fileDlg.FilterIndex = 0;
            fileDlg.Title = Strings.MasterLocalizationList.Open;

            fileDlg.RestoreDirectory = false;
            if (!Directory.Exists(fileDlg.InitialDirectory))
                fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (STAShowDialog(fileDlg) == DialogResult.OK)
            {
                retVal = true;
                fileName = fileDlg.FileName;
            }

            return retVal;
        }

        public static bool AskUserForExeFile(
            out string fileName)
        {
            bool retVal = false;
            fileName = "";

            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Tag = 0;

            fileDlg.FileOk += new System.ComponentModel.CancelEventHandler(job_FileOk);
            fileDlg.Filter = "EXE files|*.exe";
            fileDlg.FilterIndex = 0;
            fileDlg.Title = Strings.MasterLocalizationList.Open;

            fileDlg.RestoreDirectory = false;
            if (!Directory.Exists(fileDlg.InitialDirectory))
                fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (STAShowDialog(fileDlg) == DialogResult.OK)
            {
                retVal = true;
                fileName = fileDlg.FileName;
            }

            return retVal;
        }

        /// <summary>
        /// Validates a colour bar choice in three steps, stopping at the first cancel: the file
        /// must be readable, its ink count must match the expected count in Tag, and the user must
        /// confirm when the file has patch types that are not supported.
        /// </summary>
        private static void colorBar_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!(sender is OpenFileDialog))
                return;

            OpenFileDialog ofd = (OpenFileDialog)sender;
            if (!TestFileReadability(ofd.FileName))
            { 
                e.Cancel = true;
                return;
            }

            int numInks = 0;
            // A Tag that is not an int, or is absent, leaves numInks at 0 and skips the ink count
            // check.
            if (ofd.Tag is int)
                numInks = (int)ofd.Tag;

            if (numInks != 0)
            {
                int nInks = 0;

                // The ink count is read with the reader that matches the lower-cased extension.
                // Any other extension leaves nInks at 0, which then fails the check whenever an
                // ink count was asked for.
                if (ofd.FileName.ToLower().EndsWith(".stp"))
                { nInks = STPFile.FindNumInks(ofd.FileName); }
                else if (ofd.FileName.ToLower().EndsWith(".job"))
                { nInks = Job.FindNumInks(ofd.FileName); }
                else if (ofd.FileName.ToLower().EndsWith(".set"))
                { nInks = Job.FindNumInks(ofd.FileName); }

                // Example: AskUserForColorBarFile(4, ...) and a .stp file for which
                // STPFile.FindNumInks returns 3 shows the wrong-ink message and keeps the dialog
                // open.
                if (nInks != numInks)
                {
                    MessageBox.Show(Strings.MessageBoxStrings.WrongInkNumber);
                    e.Cancel = true;
                }
            }

            if (!e.Cancel)
            {
                // Runs for any extension once the earlier checks passed. OK accepts the file
                // anyway; Cancel or closing the message box keeps the dialog open.
                if (STPFile.HasUnsupportedPatchType(ofd.FileName))
                {
                    DialogResult dr = MessageBox.Show(
                        Strings.MessageBoxStrings.PatchTypesNotSupported,
                        "",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Information);
                    if (dr != DialogResult.OK)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a job file only if it is readable and, once loaded into a Job, has at least one
        /// score card.
        /// </summary>
        private static void job_ScoreCardsOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!(sender is OpenFileDialog))
                return;

            OpenFileDialog ofd = (OpenFileDialog)sender;
            if (!TestFileReadability(ofd.FileName))
            {
                e.Cancel = true;
                return;
            }

            // The whole job is loaded inside the FileOk event, so the dialog stays open while the
            // file is parsed.
            Job job = new Job(ofd.FileName);

            if (job.ScoreCards.Length < 1)
            {
                MessageBox.Show(Strings.MessageBoxStrings.NoScoreCards);
                e.Cancel = true;
                return;
            }

            ColorBar cbar = null;
            if (ofd.Tag is ColorBar)
                cbar = (ColorBar)ofd.Tag;
        }

        /// <summary>
        /// Two bars are similar when both are non-null, have the same PatchCount, and have patches
        /// equal by Equals at each index in order.
        /// </summary>
        private static bool colorBarsAreSimilar(ColorBar cbar1, ColorBar cbar2)
        {
            if (cbar1 == null || cbar2 == null)
                return false;

            if (!(cbar1.PatchCount == cbar2.PatchCount))
                return false;

            for (int i = 0; i < cbar1.Patches.Length; i++)
                if (!cbar1.Patches[i].Equals(cbar2.Patches[i]))
                    return false;

            return true;
        }

        // files: jobs or set
        private static void job_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!(sender is OpenFileDialog))
                return;

            OpenFileDialog ofd = (OpenFileDialog)sender;
            if (!TestFileReadability(ofd.FileName))
            {
                e.Cancel = true;
                return;
            }

            int numInks = 0;
            if (ofd.Tag is int)
                numInks = (int)ofd.Tag;
            if (numInks == 0)
                return;

            int nInks = 0;

            // Both .job and .set go through Job.FindNumInks; any other extension keeps nInks at 0
            // and is rejected when a count was asked for.
            if (ofd.FileName.ToLower().EndsWith(".job"))
            { nInks = Job.FindNumInks(ofd.FileName); }
            else if (ofd.FileName.ToLower().EndsWith(".set"))
            { nInks = Job.FindNumInks(ofd.FileName); }

            if (nInks != numInks)
            {
                MessageBox.Show(Strings.MessageBoxStrings.WrongInkNumber);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Checks that every selected job matches a reference job: readable, at least one scan, the
        /// same number of inks and equal inks in the same order, and the same number of tolerances
        /// with equal values. The first failing file shows a message naming it and cancels the OK.
        /// </summary>
        private static void job_CompatibleFilesOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!(sender is OpenFileDialog))
                return;

            OpenFileDialog ofd = (OpenFileDialog)sender;
            if (ofd.FileNames.Length < 1)
                return;

            Job jobFirst = null;
            // The reference is a Job passed in Tag, or else the first selected file. In the second
            // case the first file is compared with a second load of itself, so for it only the
            // readability and scan checks can fail.
            if (ofd.Tag is Job)
                jobFirst = (Job)ofd.Tag;
            else
                jobFirst = new Job(ofd.FileNames[0]);

            for (int i = 0; i < ofd.FileNames.Length; i++)
            {
                if (!TestFileReadability(ofd.FileNames[i]))
                {
                    e.Cancel = true;
                    return;
                }

                Job jcol = new Job(ofd.FileNames[i]);

                // Only the file name, not the full path, goes into the messages.
                string fname = Path.GetFileName(ofd.FileNames[i]);

                if (jcol.ScanCount < 1)
                {
                    MessageBox.Show(
                        string.Format(Strings.MessageBoxStrings.NoMeasurements, fname), 
                        Strings.MessageBoxStrings.JobInvalid,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                    e.Cancel = true;
                    return;
                }

                if (jobFirst != null)
                { 
                    if (jobFirst.Inks.Length != jcol.Inks.Length)
                    {
                        MessageBox.Show(
                            string.Format(Strings.MessageBoxStrings.IncompatibleInkNumber, fname),
                            Strings.MessageBoxStrings.JobInvalid,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);
                        e.Cancel = true;
                        return;
                    }

                    // Inks are compared by position, so two jobs holding the same inks in a
                    // different order are rejected.
                    for (int p = 0; p < jobFirst.Inks.Length; p++)
                    {
                        if (!(jobFirst.Inks[p].Equals(jcol.Inks[p])))
                        {
                            MessageBox.Show(
                                string.Format(Strings.MessageBoxStrings.IncompatibleInkColors, fname),
                                Strings.MessageBoxStrings.JobInvalid,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1);
                            e.Cancel = true;
                            return;
                        }
                    }

                    if (jobFirst.Tolerances.Length != jcol.Tolerances.Length)
                    {
                        MessageBox.Show(
                            string.Format(Strings.MessageBoxStrings.TolerancesIncompatible, fname),
                            Strings.MessageBoxStrings.JobInvalid,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);
                        e.Cancel = true;
                        return;
                    }

                    for (int j = 0; j < jobFirst.Tolerances.Length; j++)
                    {
                        if (!(jobFirst.Tolerances[j].Equals(jcol.Tolerances[j])))
                        {
                            MessageBox.Show(
                                string.Format(Strings.MessageBoxStrings.TolerancesIncompatible, fname),
                                Strings.MessageBoxStrings.JobInvalid,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1);
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cancels the OK when any selected file cannot be read; the warning names the first
        /// failing file and the rest are not tested.
        /// </summary>
        private static void job_FilesOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!(sender is OpenFileDialog))
                return;

            OpenFileDialog ofd = (OpenFileDialog)sender;
            if (ofd.FileNames.Length < 1)
                return;

            for (int i = 0; i < ofd.FileNames.Length; i++)
            {
                if (!TestFileReadability(ofd.FileNames[i]))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        // determine file types
        public static string CalcSaveColorFileTypes(
            Zalterix.ZalterixDevices.ColorLibraryCollection clibs,
            bool leaveOutCsv = false)
        {
            string saveFileFilter = ALL_SAVE_COLOR_FILE_TYPES;

            // A null or empty collection returns the full list at once, even when leaveOutCsv is
            // true.
            if (clibs == null || clibs.Count < 1)
                return saveFileFilter;

            for (int i = 0; i < clibs[0].Measurements.Count; i++)
            {
                PelvaNix.Ink ink = new PelvaNix.Ink(clibs[0].Measurements[i]);
                if ((int)ink.Type != 0)
                {
                    saveFileFilter = LAB_SAVE_COLOR_FILE_TYPES;
                    break;
                }
            }

            // Replaces whatever the loop chose, so with leaveOutCsv the Lab list without CSV is
            // returned even when every Type is 0.
            if (leaveOutCsv)
            {
                saveFileFilter = LAB_NO_CSV_FILE_TYPES;            
            }

            return saveFileFilter;
        }

        /// <summary>
        /// Same rule as the collection overload, applied to an ink array. Null elements are
        /// skipped, but the array itself must not be null; an all-null or empty array gives the
        /// full list.
        /// </summary>
        public static string CalcSaveColorFileTypes(
            PelvaNix.Ink[] inks)
        {
            string saveFileFilter = ALL_SAVE_COLOR_FILE_TYPES;

            for (int i = 0; i < inks.Length; i++)
            {
                if (inks[i] != null)
                {
                    if ((int)inks[i].Type != 0)
                    {
                        saveFileFilter = LAB_SAVE_COLOR_FILE_TYPES;
                        break;
                    }
                }
            }

            return saveFileFilter;
        }

        // save file dialog
        public static bool ShowSaveColorLibraryDialog(
            Control owner,
            string fTypes,
            string fileName,
            ref string filePath,
            ref int fTypeIndex)
        {
            bool retVal = false;
            SaveFileDialog fileDlg = new SaveFileDialog();

            fileDlg.FileName = fileName;
            fileDlg.Filter = fTypes;
            // FilterIndex is one-based in WinForms, so fTypeIndex should be the position of an
            // entry in fTypes, such as the value returned by an earlier call.
            fileDlg.FilterIndex = fTypeIndex;
            fileDlg.Title = Strings.QueryStrings.SaveAs;
            fileDlg.RestoreDirectory = false;

            // With both a name and a path, the given name is kept and only the path's folder is
            // used. With only a path, the name comes from the path without its extension. With
            // neither, the name becomes "untitled".
            if (fileName != "" && filePath.Length > 0)
            {
                fileDlg.FileName = fileName;
                fileDlg.InitialDirectory = System.IO.Path.GetDirectoryName(filePath);
            }
            else if (filePath.Length > 0)
            {
                fileDlg.FileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
                fileDlg.InitialDirectory = System.IO.Path.GetDirectoryName(filePath);
            }
            else
            {
                if (fileName == "")
                    fileDlg.FileName = "untitled";
            }

            if (!Directory.Exists(fileDlg.InitialDirectory))
                fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Shown modally over owner on the calling thread, not through STAShowDialog.
            if (fileDlg.ShowDialog(owner) == DialogResult.OK)
            {
                retVal = true;
                filePath = fileDlg.FileName;
                fTypeIndex = fileDlg.FilterIndex;
            }

            return retVal;
        }

        /// <summary>
        /// Offers a CSV save dialog that starts from filePath's folder and base name and writes the
        /// chosen path back to filePath only on OK.
        /// </summary>
        public static bool ShowSaveCSVFileDialog(
            Control parent,
            ref string filePath)
        {
            bool retVal = false;
            SaveFileDialog fileDlg = new SaveFileDialog();

            fileDlg.Filter = "CSV file (*.csv)|*.csv";
            fileDlg.FilterIndex = 1;
            fileDlg.Title = Strings.QueryStrings.SaveAs;
            fileDlg.RestoreDirectory = false;

            // Example: "C:\data\run.csv" starts the dialog in "C:\data" with the name "run"; an
            // empty path gives "untitled" and the Personal folder.
            if (filePath.Length > 0)
            {
                fileDlg.FileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
                fileDlg.InitialDirectory = System.IO.Path.GetDirectoryName(filePath);
            }
            else
            {
                fileDlg.FileName = "untitled";
            }

            if (!Directory.Exists(fileDlg.InitialDirectory))
                fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (fileDlg.ShowDialog(parent) == DialogResult.OK)
            {
                retVal = true;
                filePath = fileDlg.FileName;
            }

            return retVal;
        }

        /// <summary>
        /// Overload that starts from a bare file name and returns the path through out; it uses
        /// ShowSaveFileDialog and so starts in no set folder.
        /// </summary>
        public static bool ShowSaveCSVFileDialog(
            Control parent,
            string fileName,
            out string filePath)
        {
            return ShowSaveFileDialog(
                parent,
                fileName,
                "CSV file (*.csv)|*.csv",
                out filePath);
        }

        public static bool ShowSaveXMLFileDialog(
            Control parent,
            string fileName,
            out string filePath)
        {
            return ShowSaveFileDialog(
                parent,
                fileName,
                "XML file (*.xml)|*.xml",
                out filePath);
        }

        public static bool ShowSaveCXFFileDialog(
            Control parent,
            string fileName,
            out string filePath)
        {
            return ShowSaveFileDialog(
                parent,
                fileName,
                "CxF file (*.cxf)|*.cxf",
                out filePath);
        }

        /// <summary>
        /// Unlike the other save helpers, the given initialDirectory is used as passed, with no
        /// check that it exists and no Personal folder fallback. filePath is empty unless the user
        /// confirms.
        /// </summary>
        public static bool ShowSavePQXFileDialog(
            Form parent,
            string initialDirectory,
            string fileName,
            out string filePath)
        {
            bool retVal = false;
            filePath = string.Empty;

            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.Filter = "PQX file (*.pqx)|*.pqx";
            saveFileDlg.FilterIndex = 1;
            saveFileDlg.Title = Strings.MasterLocalizationList.Save;
            saveFileDlg.RestoreDirectory = false;
            saveFileDlg.InitialDirectory = initialDirectory;
            saveFileDlg.FileName = fileName;

            if (saveFileDlg.ShowDialog(parent) == DialogResult.OK)
            {
                retVal = true;
                filePath = saveFileDlg.FileName;
            }

            return retVal;
        }

        /// <summary>
        /// Shared save dialog behind the CSV, XML and CxF overloads: one filter, index 1, the given
        /// file name, and the chosen path on OK or an empty string otherwise.
        /// </summary>
        public static bool ShowSaveFileDialog(
            Control parent,
            string fileName,
            string filter,
            out string filePath)
        {
            bool retVal = false;
            filePath = string.Empty;

            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.Filter = filter;
            saveFileDlg.FilterIndex = 1;
            saveFileDlg.Title = Strings.MasterLocalizationList.Save;
            saveFileDlg.RestoreDirectory = false;
            saveFileDlg.FileName = fileName;

            if (saveFileDlg.ShowDialog(parent) == DialogResult.OK)
            {
                retVal = true;
                filePath = saveFileDlg.FileName;
            }

            return retVal;
        }
        /// <summary>
        /// helper class to get FileDialog to show on another thread
        /// </summary>
        public class DialogState
        {
            /// <summary>
            /// Written by the dialog thread and read by STAShowDialog after Join, so the value is
            /// complete when it is read.
            /// </summary>
            public DialogResult result;
            public FileDialog dialog;

            public void ThreadProcShowDialog()
            {
                // Shown without an owner, because the dialog runs on a thread that owns no window
                // of the application.
                result = dialog.ShowDialog();
            }
        }

        /// <summary>
        /// single thread displays file open or save dialog
        /// </summary>
        public static DialogResult STAShowDialog(FileDialog dialog)
        {
            // The file dialogs need a thread in a single-threaded apartment. A fresh STA thread
            // lets them be shown from any thread, including one set to MTA.
            DialogState state = new DialogState();
            state.dialog = dialog;
            System.Threading.Thread t = new System.Threading.Thread(state.ThreadProcShowDialog);
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            t.Start();
            // Join blocks the caller until the dialog closes, so the call acts like a modal
            // ShowDialog and returns its result.
            t.Join();
            return state.result;
        }

        /// <summary>
        /// Returns a new collection holding the paths in the order given by FileModDateComparer;
        /// the ArrayList is a copy, so the input collection keeps its order.
        /// </summary>
        public static StringCollection SortFilePathsByModDate(
            StringCollection filePaths)
        {
            ArrayList tempFilePath = new ArrayList(filePaths);
            tempFilePath.Sort(new FileModDateComparer());

            StringCollection strList = new StringCollection();

            for (int i = 0; i < tempFilePath.Count; i++)
            {
                strList.Add((string)tempFilePath[i]);
            }

            return strList;
        }

        /// <summary>
        /// Multiplies position, size and margins by scale, rounding each with Math.Round, which
        /// rounds halves to even. For example, scale 1.25 turns Left 10 into 12 (12.5 rounds down
        /// to the even value) and Width 14 into 18 (17.5 rounds up).
        /// </summary>
        public static void ApplyScaleToControl(double scale, Control ctrl)
        {
            ctrl.Left = (int)Math.Round(scale * ctrl.Left);
            ctrl.Top = (int)Math.Round(scale * ctrl.Top);
            ctrl.Width = (int)Math.Round(scale * ctrl.Width);
            ctrl.Height = (int)Math.Round(scale * ctrl.Height);
            ctrl.Margin = new Padding((int)Math.Round(scale * ctrl.Margin.Left),
                                      (int)Math.Round(scale * ctrl.Margin.Top),
                                      (int)Math.Round(scale * ctrl.Margin.Right),
                                      (int)Math.Round(scale * ctrl.Margin.Bottom));

            if (ctrl is System.Windows.Forms.DataGridView)
            {
                System.Windows.Forms.DataGridView dgv = ctrl as System.Windows.Forms.DataGridView;
                foreach (System.Windows.Forms.DataGridViewColumn dgvc in dgv.Columns)
                {
                    // Fill columns take their width from the grid's remaining space, so only
                    // columns with a fixed or automatic width are scaled.
                    if (dgvc.AutoSizeMode != System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill)
                        dgvc.Width = (int)Math.Round(scale * dgvc.Width);
                }

                dgv.ColumnHeadersHeight = (int)Math.Round(scale * dgv.ColumnHeadersHeight);
                dgv.RowTemplate.Height = (int)Math.Round(scale * dgv.RowTemplate.Height);
            }

            if (ctrl.Parent != null) //hopefully the parent has been already scaled; otherwise, its font won't be scaled
            {
                // A font whose size equals its parent's is left alone. It would normally follow
                // the parent, and scaling it again would apply the factor twice.
                if (ctrl.Font.SizeInPoints != ctrl.Parent.Font.SizeInPoints)
                    ctrl.Font = new Font(ctrl.Font.FontFamily, ctrl.Font.SizeInPoints * (float)scale, ctrl.Font.Style);
            }
            else
                ctrl.Font = new Font(ctrl.Font.FontFamily, ctrl.Font.SizeInPoints * (float)scale, ctrl.Font.Style);
        }

        #region Graphics extensions
        /// <summary>
        /// Builds a closed path of four corner arcs joined by straight edges. For example, bounds
        /// (0,0,100,50) with radius 10 give a 20 by 20 arc box at (0,0), (80,0), (80,30) and
        /// (0,30), drawn clockwise from the top left. The caller owns the returned path and must
        /// dispose it.
        /// </summary>
        public static GraphicsPath RoundedRect(
            Rectangle bounds,
            int radius)
        {
            int diameter = radius * 2;
            Size size = new Size(diameter, diameter);
            Rectangle arc = new Rectangle(bounds.Location, size);
            GraphicsPath path = new GraphicsPath();

            // A zero radius would give arcs with a zero-size box, so a plain rectangle is returned
            // instead.
            if (radius == 0)
            {
                path.AddRectangle(bounds);
                return path;
            }

            // top left arc  
            path.AddArc(arc, 180, 90);

            // top right arc  
            arc.X = bounds.Right - diameter;
            path.AddArc(arc, 270, 90);

            // bottom right arc  
            arc.Y = bounds.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // bottom left arc 
            arc.X = bounds.Left;
            path.AddArc(arc, 90, 90);

            path.CloseFigure();
            return path;
        }

        public static void DrawRoundedRectangle(
            Graphics graphics,
            Pen pen,
            Rectangle bounds,
            int cornerRadius)
        {
            if (graphics == null)
                throw new ArgumentNullException("graphics");
            if (pen == null)
                throw new ArgumentNullException("pen");

            // The temporary path is disposed as soon as it has been drawn; FillRoundedRectangle
            // below does the same after filling.
            using (GraphicsPath path = RoundedRect(bounds, cornerRadius))
            {
                graphics.DrawPath(pen, path);
            }
        }

        public static void FillRoundedRectangle(
            Graphics graphics,
            Brush brush,
            Rectangle bounds,
            int cornerRadius)
        {
            if (graphics == null)
                throw new ArgumentNullException("graphics");
            if (brush == null)
                throw new ArgumentNullException("brush");

            using (GraphicsPath path = RoundedRect(bounds, cornerRadius))
            {
                graphics.FillPath(brush, path);
            }
        }
        #endregion

        /// <summary>
        /// Returns a one-item list whose only reporter is identified by the assembly name and
        /// version from MakeAssemblyNameVersion.
        /// </summary>
        public static List<PQXReporter> CreatePQXReporterCollection()
        {
            List<PQXReporter> rep = new List<PQXReporter>();

            PQXReporter newRep = new PQXReporter();
            newRep.Id = MakeAssemblyNameVersion();

            rep.Add(newRep);

            return rep;
        }

        /// <summary>
        /// Shows a borderless black window at 62% opacity over the whole screen holding the centre
        /// of form, owned by form. It is returned so that the caller can close it later.
        /// </summary>
        public static Form DarkenWindow(
            Form form)
        {
            Form darkForm = new Form();
            darkForm.FormBorderStyle = FormBorderStyle.None;
            darkForm.BackColor = Color.Black;
            darkForm.Opacity = 0.62;
            darkForm.StartPosition = FormStartPosition.Manual;
            darkForm.WindowState = FormWindowState.Normal;

            System.Drawing.Point darkFormTestPoint = 
                new System.Drawing.Point(form.Left + form.Width / 2, form.Top + form.Height / 2);

            Screen[] screens = Screen.AllScreens;
            foreach (Screen s in screens)
            {
                // With a single screen that screen is always used, even when the centre lies
                // outside it. With several screens and no match, the overlay keeps its default
                // bounds.
                if (s.Bounds.Contains(darkFormTestPoint) || screens.Length == 1)
                {
                    darkForm.SetBounds(s.Bounds.X, s.Bounds.Y, s.Bounds.Width, s.Bounds.Height);
                    break;
                }
            }

            darkForm.Show(form);

            return darkForm;
        }

        /// <summary>
        /// Example: parent at (100,100) sized 800 by 600 and a form sized 400 by 300 gives the
        /// location (300,250).
        /// </summary>
        public static void CenterFormOnParent(
            Form form,
            Control parent)
        {
            System.Drawing.Point pt;
            pt = new System.Drawing.Point();
            pt.X = parent.Location.X + ((parent.Width / 2) - (form.Width / 2));
            pt.Y = parent.Location.Y + ((parent.Height / 2) - (form.Height / 2));
            FormWindowState fws = form.WindowState;
            // The form is briefly set to Normal so that the new Location applies, then its earlier
            // state is restored.
            form.WindowState = FormWindowState.Normal;
            form.Location = pt;
            form.WindowState = fws;
        }

        /// <summary>
        /// Shrinks form, never grows it, to the working area of the screen that holds the parent's
        /// centre; when no screen holds that point the size stays unchanged.
        /// </summary>
        public static void AdjustFormSizeToFitInsideScreen(
            Form parent,
            Form form)
        {
            System.Drawing.Point pt = 
                new System.Drawing.Point(
                    parent.Bounds.Left + parent.Width / 2, 
                    parent.Bounds.Top + parent.Bounds.Height / 2);

            Screen[] screens = Screen.AllScreens;
            foreach (Screen s in screens)
            {
                if (s.Bounds.Contains(pt))
                {
                    if (form.Width > s.WorkingArea.Width)
                        form.Width = s.WorkingArea.Width;
                    if (form.Height > s.WorkingArea.Height)
                        form.Height = s.WorkingArea.Height;
                }
            }
        }

        /// <summary>
        /// Moves the form inside its screen's working area. Mono does not keep a CenterParent
        /// dialog there as Windows does, so the dialogs that can be centred past the screen's edge
        /// call this once shown.
        /// </summary>
        public static void KeepInsideWorkingArea(Form form)
        {
            Rectangle area = Screen.FromControl(form).WorkingArea;
            form.Location = new Point(Math.Max(area.Left, Math.Min(form.Left, area.Right - form.Width)), Math.Max(area.Top, Math.Min(form.Top, area.Bottom - form.Height)));
        }

        /// <summary>
        /// Sets form to exactly the working-area size of the screen holding the parent's centre;
        /// only the size changes, not the location.
        /// </summary>
        public static void AdjustFormSizeToFillParentScreen(
            Form parent,
            Form form)
        {
            System.Drawing.Point pt =
                new System.Drawing.Point(
                    parent.Bounds.Left + parent.Width / 2,
                    parent.Bounds.Top + parent.Bounds.Height / 2);

            Screen[] screens = Screen.AllScreens;
            foreach (Screen s in screens)
            {
                if (s.Bounds.Contains(pt))
                {
                    form.Width = s.WorkingArea.Width;
                    form.Height = s.WorkingArea.Height;
                }
            }
        }

        /// <summary>
        /// With two or more screens, the form becomes borderless and covers whichever of the first
        /// two screens has the smaller X. With one screen, forceFill covers it borderless.
        /// Otherwise a sizable, topmost window is inset on the first screen.
        /// </summary>
        public static void FillLeftScreen(
            Form form, 
            bool forceFill = false)
        {
            Screen[] screens = Screen.AllScreens;
            Screen screen = screens[0];
            // The bounds set below take effect only in the Normal state, so a maximized or
            // minimized form is restored first.
            form.WindowState = FormWindowState.Normal;
            if (screens.Length > 1)
            {
                screen = screens[0].Bounds.X < screens[1].Bounds.X ? screens[0] : screens[1];
                form.FormBorderStyle = FormBorderStyle.None;
                form.SetBounds(
                    screen.Bounds.X,
                    screen.Bounds.Y,
                    screen.Bounds.Width,
                    screen.Bounds.Height);
            }
            else if (forceFill)
            {
                form.FormBorderStyle = FormBorderStyle.None;
                form.SetBounds(
                    screen.Bounds.X,
                    screen.Bounds.Y,
                    screen.Bounds.Width,
                    screen.Bounds.Height);
            }
            else
            {
                form.FormBorderStyle = FormBorderStyle.Sizable;
                form.TopMost = true;
                // Example: a 1920 by 1080 screen at (0,0) gives bounds (96,20) sized 1824 by 1060,
                // so the window keeps the screen's right and bottom edges.
                form.SetBounds(
                    screen.Bounds.X + 96,
                    screen.Bounds.Y + 20,
                    screen.Bounds.Width - 96,
                    screen.Bounds.Height - 20);
            }
        }

        /// <summary>
        /// Mirror of FillLeftScreen that picks the screen with the larger X among the first two. On
        /// a single screen without forceFill the window is sizable and topmost but covers the whole
        /// of that screen, with no inset.
        /// </summary>
        public static void FillRightScreen(
            Form form,
            bool forceFill = false)
        {
            Screen[] screens = Screen.AllScreens;
            Screen screen = screens[0];
            form.WindowState = FormWindowState.Normal;
            if (screens.Length > 1)
            {
                screen = screens[0].Bounds.X < screens[1].Bounds.X ? screens[1] : screens[0];
                form.FormBorderStyle = FormBorderStyle.None;
                form.SetBounds(
                    screen.Bounds.X,
                    screen.Bounds.Y,
                    screen.Bounds.Width,
                    screen.Bounds.Height);
            }
            else if (forceFill)
            {
                form.FormBorderStyle = FormBorderStyle.None;
                form.SetBounds(
                    screen.Bounds.X,
                    screen.Bounds.Y,
                    screen.Bounds.Width,
                    screen.Bounds.Height);
            }
            else
            {
                // run on primary display
                form.FormBorderStyle = FormBorderStyle.Sizable;
                form.TopMost = true;
                form.SetBounds(
                    screen.Bounds.X,
                    screen.Bounds.Y,
                    screen.Bounds.Width,
                    screen.Bounds.Height);
            }
        }

        /// <summary>
        /// Covers the screen that holds the centre of parent when there are several screens,
        /// checking only screens[0] and otherwise using screens[1]. On one screen it behaves like
        /// FillLeftScreen.
        /// </summary>
        public static void FillParentScreen(
            Control parent,
            Form form,
            bool forceFill = false)
        {
            Screen[] screens = Screen.AllScreens;
            form.WindowState = FormWindowState.Normal;
            if (screens.Length > 1)
            {
                form.FormBorderStyle = FormBorderStyle.None;
                System.Drawing.Point pt;
                pt = new System.Drawing.Point();
                // The centre is computed from parent.Location, which is in screen coordinates for
                // a top-level form.
                pt.X = parent.Location.X + parent.Width / 2;
                pt.Y = parent.Location.Y + parent.Height / 2;
                if (screens[0].Bounds.Contains(pt))
                    form.SetBounds(
                        screens[0].Bounds.X,
                        screens[0].Bounds.Y,
                        screens[0].Bounds.Width,
                        screens[0].Bounds.Height);
                else
                    form.SetBounds(
                        screens[1].Bounds.X,
                        screens[1].Bounds.Y,
                        screens[1].Bounds.Width,
                        screens[1].Bounds.Height);
            }
            else if (forceFill)
            {
                form.FormBorderStyle = FormBorderStyle.None;
                form.SetBounds(
                        screens[0].Bounds.X,
                        screens[0].Bounds.Y,
                        screens[0].Bounds.Width,
                        screens[0].Bounds.Height);
            }
            else
            {
                form.FormBorderStyle = FormBorderStyle.Sizable;
                form.TopMost = true;
                form.SetBounds(
                    screens[0].Bounds.X + 96,
                    screens[0].Bounds.Y + 20,
                    screens[0].Bounds.Width - 96,
                    screens[0].Bounds.Height - 20);
            }
        }

        /// <summary>
        /// Returns a new bitmap scaled by the given factor, with each side truncated toward zero;
        /// for example 0.5 on 101 by 60 gives 50 by 30. The source bitmap is left unchanged.
        /// </summary>
        public static Bitmap ScaleBitmap(
            Bitmap bitmap,
            double scale)
        {
            Bitmap retVal = null;

            try
            {
                int newW = (int)(scale * bitmap.Width);
                int newH = (int)(scale * bitmap.Height);
                retVal = new Bitmap(bitmap, new Size(newW, newH));
            }
            catch (Exception)
            {
                retVal = null;
            }

            return retVal;
        }
    }
}
