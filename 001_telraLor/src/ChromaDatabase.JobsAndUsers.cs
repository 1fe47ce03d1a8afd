/*
 * Connects the client to a ChromaQA server for jobs, colour bars, groups, roles, users, web
 * analytics users and OpenColor server configs, through the proxy classes and the shared
 * m_chromaQA connection. Most network methods call UserProxy.Online first, then one proxy call,
 * and on an exception put a message in LastError and return false, null or an empty array instead
 * of throwing. AddJob and UpdateJob show a WaitDlg, take a vision job's colour bar off while the
 * job is sent and put it back, then rebuild query data through UpdateJobQueryData and upload
 * cached ink corrections for non-template jobs. Writes that affect the cached _groups,
 * m_usersForQuery or m_openColorServerConnections clear or reload them.
 */
using Zalterix.Object;
using Zalterix.Proxy;
using Zalterix.Utility;
using Zalterix.Vision.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace telraLor
{
    /*
     * This class allows for easy access to ChromaQA DB Network functions from this VEXPRESS User Interface.
     */
    public partial class ChromaDatabase
    {
        /*
         * Static Methods 
         */
        public static ColorBar ColorBarFromMarkup(MarkupFile markup, Job job)
        {
            // patchesList and dimensions are parallel lists. Entry i of dimensions is the size of
            // patch i, and both are added to together so the loop at the end can pair them by
            // index.
            List<ColorObject> patchesList = new List<ColorObject>();
            List<SizeF> dimensions = new List<SizeF>();
            ColorBar newBar = new ColorBar();

            // A null markup or job gives null rather than an empty bar.
            if (markup == null || job == null)
                return null;

            // On-the-fly markup: every patch gets the same minimum size, worked out from the press
            // speed, and there are no spacers.
            if (markup.IsOnTheFly)
            {
                SpectroData.CalcMinPatchSize(markup.MaxPressSpeed_mmPerSec, out double patchHeight_mm, out double patchWidth_mm);
                // The height from CalcMinPatchSize becomes the bar's patch width and the width
                // becomes its height, the same crossing the region branch makes below.
                newBar.PatchWidth = patchHeight_mm;
                newBar.PatchHeight = patchWidth_mm;
                // Sorting with OnTheFlyPtComparer sets the order of the patches in the bar. The
                // sort reorders the markup's own list in place, so the caller's markup object is
                // changed too.
                markup.OnTheFlyPoints.Sort(new OnTheFlyPtComparer());
                for (int ptIndex = 0; ptIndex < markup.OnTheFlyPoints.Count; ptIndex++)
                {
                    // A point whose standard name has no match in the job is dropped, so the bar
                    // can end up with fewer patches than there are points.
                    ColorObject color = job.FindStandardByName(markup.OnTheFlyPoints[ptIndex].StandardName);
                    if (color != null)
                    {
                        patchesList.Add(color);
                        dimensions.Add(new SizeF((float)newBar.PatchWidth, (float)newBar.PatchHeight));
                    }
                }
            }
            else
            {
                // Only Bar and Spot regions contribute. Their patches are joined in region order
                // into one row.
                foreach (Zalterix.Vision.Data.Region region in markup.RgnList)
                {
                    if (region.RgnType == Zalterix.Vision.Data.Region.RegionType.Bar || region.RgnType == Zalterix.Vision.Data.Region.RegionType.Spot)
                    {
                        // The patch size comes from the first contributing region only. Patches of
                        // later regions get that same size even if their region's sizes differ.
                        if (patchesList.Count == 0)
                        {
                            newBar.PatchWidth = region.PatchHeight_mm;  //Note: confusing, x is PatchHeight since we are rotating.
                            newBar.PatchHeight = region.PatchWidth_mm;
                        }
                        foreach (PatchObject patch in region.Patches)
                        {
                            ColorObject color = ColorObjectFromPatchObject(patch, job);

                            patchesList.Add(color);

                            // A patch with a positive SpacerSize_mm uses the spacer size as its
                            // width. For example, a spacer of 2.5 with a patch height of 6 gives
                            // SizeF(2.5, 6). Zero or a negative value uses the normal patch width.
                            if (patch.SpacerSize_mm > 0)
                                dimensions.Add(new SizeF((float)patch.SpacerSize_mm, (float)newBar.PatchHeight));
                            else
                                dimensions.Add(new SizeF((float)newBar.PatchWidth, (float)newBar.PatchHeight));
                        }
                    }
                }
            }

            // Generate a bar with all the patches in one row.
            newBar.NumPatchesAcross = patchesList.Count;

            // The bar is one row: for 12 patches NumPatchesAcross is 12, NumRowPatches is {12} and
            // NumPatchesDown is 1.
            newBar.NumRowPatches = new int[] { newBar.NumPatchesAcross };
            newBar.NumPatchesDown = 1;
            newBar.Patches = new Patch[patchesList.Count];
            for (int i = 0; i < patchesList.Count; i++)
            {
                // Each Patch is built from its colour object and then gets the size stored at the
                // same index.
                newBar.Patches[i] = new Patch(patchesList[i]);
                newBar.Patches[i].Width_mm = dimensions[i].Width;
                newBar.Patches[i].Height_mm = dimensions[i].Height;
            }
            // Length is worked out only after every patch has its size, so spacer widths count
            // toward it.
            newBar.Length = newBar.CalcWidth_mm();

            return newBar;
        }

        /**
         * ChromaQA Methods
         */

        public Job AddJob(Job job, bool addingTemplate = false, int prevJobId = -1)
        {
            // The dialog is shown before any work. Its Maximum is 15 plus 2 per scan, so 4 scans
            // give 23. This method and UpdateJobQueryData advance it as the steps finish.
            WaitDlg dlg = new WaitDlg();
            dlg.Show();
            dlg.ProgressBar.Style = ProgressBarStyle.Continuous;
            dlg.ProgressBar.Maximum = 15 + 2 * job.ScanCount;
            dlg.ProgressBar.Show();
            if (addingTemplate)
                dlg.Message = telraLor.Strings.MasterLocalizationList.AddingTemplate;
            else
                dlg.Message = telraLor.Strings.WaitMessageStrings.AddingJob;

            
            // Declared outside the try so both catch blocks can put a detached bar back on the
            // job.
            ColorBar barOnlyIfVision = null;
            int jobIdResult = -1;
            // Stays null on every failure path, so a caller sees null and reads LastError for the
            // reason.
            Job result = null;

            try
            {
                Stopwatch sw = new Stopwatch();
                Stopwatch totalWatch = new Stopwatch();
                totalWatch.Restart();
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "AddJob", false);
                dlg.IncrementProgress(1);

                // Stamps the local time with Kind set to Unspecified.
                job.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

                // ValiidateFields throws when a custom field value is too long. The generic catch
                // below then ends the add and puts the message in LastError.
                if (job.JobCustomFieldData != null)
                    ValiidateFields(job.JobCustomFieldData.GetAllFields());
                dlg.IncrementProgress(1);

                // The colours are counted as UpdateJob counts them, before a vision job's bar is
                // detached below.
                if (job.ColorCount == 0 && job.ColorBar != null)
                    job.ColorCount = job.ColorBar.CountUniquePatchesOfType(PatchType.PATCH_TYPE_SOLIDS);

                //We don't want the client colorbar to save here.  This is a very very slow table to insert into.
                if (job.IsVisionJob)
                {
                    // barOnlyIfVision holds the bar for the rest of the call. The success path and
                    // both catch blocks put it back.
                    barOnlyIfVision = job.ColorBar;
                    job.ColorBar = null;
                }

                job.UserName = User.Name;

                // The standards sent to the server are replaced with what cleanStandards returns
                // for this job.
                job.Standards = cleanStandards(job);

                dlg.IncrementProgress(1);

                if (job.IsVisionJob)
                {
                    // The stored markup XML is parsed, given the job's current name and serialized
                    // again, so the saved markup carries the same name as the job.
                    MarkupFile markup = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                    markup.Name = job.Name;
                    job.SpectroXML = markup.SerializeToString();
                }
                // Spot jobs replace the bar-based count above with the number of standards,
                // substrate excluded.
                if (job.IsSpotJob)
                    job.ColorCount = job.StandardsNoSubstrate.Length;

                sw.Restart();
                // JobProxy.Add returns the new id. A value of 0 or less skips the query-data and
                // ink-correction steps below.
                jobIdResult = JobProxy.Add(m_chromaQA, job);
				System.Console.WriteLine(String.Format("JobProxy.Add: took {0:D} secs", (int)sw.Elapsed.TotalSeconds));

                // Runs before job.Id is set. Cached ink corrections held under prevJobId (default
                // -1) are moved to the new id, so the upload after the query-data step can find
                // them.
                updateJobIdInInkCorrectionsCache(prevJobId, jobIdResult);
                job.Id = jobIdResult;

                //Plug colorbar back in so it's available in local client
                if (barOnlyIfVision != null)
                    job.ColorBar = barOnlyIfVision;

                dlg.IncrementProgress(1);
                // result is set before the query-data step. If a later call throws, the job is
                // still returned, with LastError holding the message.
                result = job;

                // Templates and failed adds skip this. deleteOldScans is passed as false, so no
                // existing scan patches are deleted.
                if (jobIdResult > 0 && !job.IsTemplate)
                {
                    UpdateJobQueryData(job, dlg, false);
                    UploadJobInkCorrectionsFromCache(job);
                }

                System.Console.WriteLine(String.Format("ChromaDatabase.AddJob: took {0:D} secs", (int)totalWatch.Elapsed.TotalSeconds));
            }
            catch (System.TimeoutException)
            {
                // A timeout gets the fixed timeout message instead of the exception text.
                jobIdResult = -1;
                LastError = TIMEOUT_MESSAGE;
                // The bar is put back only if it is still off, meaning the failure came before the
                // re-attach.
                if (barOnlyIfVision != null && job.ColorBar == null)
                    job.ColorBar = barOnlyIfVision;
            }
            catch (Exception exception)
            {
                jobIdResult = -1;
                LastError = ERROR_MESSAGE + exception.Message;
                if (barOnlyIfVision != null && job.ColorBar == null)
                    job.ColorBar = barOnlyIfVision;
            }
            // Both catch blocks swallow the exception, so the dialog is always closed here.
            dlg.Close();

            return result;
        }

        /// <summary>
        /// Builds spot reference and sample rows with QueryJobDataProcessor, adds the references,
        /// deletes old samples when asked, then adds the new samples in batches of 250. Errors show
        /// a message box with the stack trace and are not rethrown, so the caller cannot tell that
        /// the step failed.
        /// </summary>
        public void UpdateSpotJobQueryData(Job job, WaitDlg waitDlg, bool deleteOldScans)
        {
            try
            {
                QueryJobDataProcessor processor = new QueryJobDataProcessor();

                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "UpdateSpotJobQueryData", false);

                waitDlg.Message = telraLor.Strings.WaitMessageStrings.CalculatingQueryData;

                List<JobSpotReference> refList = new List<JobSpotReference>();
                List<JobSpotSample> sampleList = new List<JobSpotSample>();

                // The out parameters replace the lists created above.
                processor.ProcessSpotJob(job, out refList, out sampleList, waitDlg);

                var jobQueryData = new Tuple<List<JobSpotReference>, List<JobSpotSample>>(refList, sampleList);
                
                if (jobQueryData != null)
                {
                    //Very first add to query data in DB.
                    QueryProxy.AddSpotJobRefs(m_chromaQA, jobQueryData.Item1);
                    waitDlg.IncrementProgress(1);

                    // Make sure we actually have some data
                    if (jobQueryData.Item2 != null && jobQueryData.Item2.Count > 0)
                    {
                        // Wipe out query data if it's a reprint.
                        if (deleteOldScans)
                        {
                            //for printing old to duplicate to the new Job.  If you have not modifed the scan data with this duplicate.
                            waitDlg.Message = telraLor.Strings.WaitMessageStrings.RemovingOldQueryData;
                            // Old samples are deleted only when there are new samples to write, so
                            // a run that produces none keeps the stored ones.
                            QueryProxy.DeleteSpotJobSamples(m_chromaQA, job.Id);
                            waitDlg.IncrementProgress(1);
                        }

                        // Update new info
                        waitDlg.Message = telraLor.Strings.WaitMessageStrings.UpdatingQueryData;

                        //// Add the data 250 at a time
                        List<JobSpotSample> writeData = new List<JobSpotSample>();

                        // Samples go up in batches of 250. For 600 samples, the loop sends two
                        // batches of 250 and the block after it sends the last 100, advancing
                        // progress three times.
                        for (int index = 0; index < jobQueryData.Item2.Count; index++)
                        {
                            writeData.Add(jobQueryData.Item2[index]);
                            if (writeData.Count >= 250)
                            {   
                                QueryProxy.AddSpotJobSamples(m_chromaQA, writeData);
                                waitDlg.IncrementProgress(1);
                                writeData.Clear();
                            }
                        }

                        // Sends whatever the loop left over after the last full batch.
                        if (writeData.Count > 0)
                        {
                            QueryProxy.AddSpotJobSamples(m_chromaQA, writeData);
                            waitDlg.IncrementProgress(1);
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                // The stack trace is put into the message, not the exception message.
                MessageBox.Show(string.Format(telraLor.Strings.MasterLocalizationList.ErrorQueryDidNotSave, exception.StackTrace));
            }
        }

        /// <summary>
        /// Spot jobs are handed to UpdateSpotJobQueryData and return at once. Other jobs use the
        /// score cards to build patch references and scan patches, which are written in one call
        /// each.
        /// </summary>
        public void UpdateJobQueryData(Job job, WaitDlg waitDlg, bool deleteOldScans)
        {
            int i = -1;
            try
            {
                if (job.IsSpotJob)
                {
                    UpdateSpotJobQueryData(job, waitDlg, deleteOldScans);
                    return;
                }
                QueryJobDataProcessor processor = new QueryJobDataProcessor();

                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "UpdateJobQueryData", false);

                // Get the score cards to do the query process
                ScoreCard[] cards = GlobalChromaDatabase.GetScoreCards(false);
                // This progress step follows GetScoreCards, which reloads nothing because false is
                // passed.
                waitDlg.IncrementProgress(1);
                Stopwatch sw = new Stopwatch();
                waitDlg.Message = telraLor.Strings.WaitMessageStrings.CalculatingQueryData;
                sw.Restart();
                // ProcessJob returns the references and scan patches as a pair. A null result
                // skips every write.
                Tuple<List<JobPatchRef>, List<JobScanPatch>> jobQueryData = processor.ProcessJob(job, cards, waitDlg);
                System.Console.WriteLine(String.Format("QueryJobDataProcessor.ProcessJob took {0:D} secs", (int)sw.Elapsed.TotalSeconds));
                if (jobQueryData != null)
                {
                    sw.Restart();
                    QueryProxy.AddJobPatchRefs(m_chromaQA, jobQueryData.Item1);
                    // References are always written when there is a result, even if it holds no
                    // scan patches.
                    waitDlg.IncrementProgress(1);
                    System.Console.WriteLine(String.Format("QueryJobDataProcessor.AddJobPatchRefs took {0:D} secs", (int)sw.Elapsed.TotalSeconds));
                    // Make sure we actually have some data
                    if (jobQueryData.Item2 != null && jobQueryData.Item2.Count > 0)
                    {
                        // Wipe out query data if it's a reprint.
                        if (deleteOldScans)
                        {
                            sw.Restart();
                            waitDlg.Message = telraLor.Strings.WaitMessageStrings.RemovingOldQueryData;
                            // Every stored scan patch for the job id is deleted before the new set
                            // is added, but only when there is a new set.
                            QueryProxy.DeleteJobScanPatches(m_chromaQA, job.Id);
                            System.Console.WriteLine(String.Format("QueryJobDataProcessor.DeleteJobScanPatches took {0:D} secs", (int)sw.Elapsed.TotalSeconds));
                            waitDlg.IncrementProgress(1);
                        }
                        sw.Restart();
                        // Update new info
                        waitDlg.Message = telraLor.Strings.WaitMessageStrings.UpdatingQueryData;

                        // All scan patches go up in a single call here, unlike the spot path,
                        // which sends batches of 250.
                        QueryProxy.AddJobScanPatches(m_chromaQA, jobQueryData.Item2);
                        waitDlg.IncrementProgress(1);
                        System.Console.WriteLine(String.Format("QueryJobDataProcessor.AddJobScan took {0:D} secs for all scans", (int)sw.Elapsed.TotalSeconds));
                    }
                }
            }
            catch (System.Exception exception)
            {
                System.Console.WriteLine(String.Format("QueryJobDataProcessor.AddJobScan bad patch index= {0:D}", i));
                // The failure is reported in a message box and not rethrown, so AddJob and
                // UpdateJob carry on as if the query data had been saved.
                MessageBox.Show(string.Format(telraLor.Strings.MasterLocalizationList.ErrorQueryDidNotSave, exception.StackTrace));
            }
        }

        /// <summary>
        /// Follows the same steps as AddJob, but updates the existing job. It passes true to
        /// UpdateJobQueryData so old scan patches are replaced, and it sets the result only after
        /// the query-data and ink-correction steps finish.
        /// </summary>
        public Job UpdateJob(Job job, bool updateImage = false, bool updatingTemplate = false)
        {
            Stopwatch sw = new Stopwatch();
            Stopwatch totalWatch = new Stopwatch();
            WaitDlg dlg = new WaitDlg();

            dlg.Show();
            dlg.ProgressBar.Style = ProgressBarStyle.Continuous;
            // The same progress scale as AddJob: 15 plus 2 per scan.
            dlg.ProgressBar.Maximum = 15 + 2 * job.ScanCount;
            dlg.ProgressBar.Show();
            totalWatch.Restart();
            if (updatingTemplate)
                dlg.Message = telraLor.Strings.MasterLocalizationList.UpdatingTemplate;
            else
                dlg.Message = telraLor.Strings.WaitMessageStrings.UpdatingJob;
            Job result = null;
            ColorBar barOnlyIfVision = null;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "UpdateJob", false);
                dlg.IncrementProgress(1);

                //updating dirty counts.
                if (job.ColorCount == 0 && job.ColorBar != null)
                    job.ColorCount = job.ColorBar.CountUniquePatchesOfType(PatchType.PATCH_TYPE_SOLIDS);
                // Spot jobs replace the bar-based count with the number of standards, substrate
                // excluded.
                if (job.IsSpotJob)
                    job.ColorCount = job.StandardsNoSubstrate.Length;

                job.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

                // Custom fields are checked unless the job is a special TVI curves job. Too long a
                // value throws and ends the update through the catch below.
                if (job.IsSpecialTVICurvesJob == false)
                    ValiidateFields(job.JobCustomFieldData.GetAllFields());
                dlg.IncrementProgress(1);

                barOnlyIfVision = null;

                if (job.IsVisionJob)
                {
                    // As in AddJob, the markup gets the job's current name before it is serialized
                    // back.
                    MarkupFile markup = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                    markup.Name = job.Name;

                    // The bar is detached only for vision jobs and put back after the update. It
                    // is also restored in the catch blocks if the update throws.
                    barOnlyIfVision = job.ColorBar;
                    job.ColorBar = null;

                    job.SpectroXML = markup.SerializeToString();
                }

                job.UserName = User.Name;

                sw.Restart();
                // The job goes to the server with ColorBar null when it is a vision job.
                JobProxy.Update(m_chromaQA, job);
                dlg.IncrementProgress(1);
                System.Console.WriteLine(String.Format("JobProxy.Update took {0:D} secs", (int)sw.Elapsed.TotalSeconds));

                //Plug colorbar back in so it's available in local client
                if (barOnlyIfVision != null)
                    job.ColorBar = barOnlyIfVision;

                if (job.IsTemplate == false)
                {
                    // true makes UpdateJobQueryData delete the job's stored scan patches before
                    // adding the new ones.
                    UpdateJobQueryData(job, dlg, true);
                    UploadJobInkCorrectionsFromCache(job);
                }
                // result is set last, so an exception from the query-data or ink-correction calls
                // leaves it null.
                result = job;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
                if (barOnlyIfVision != null && job.ColorBar == null)
                    job.ColorBar = barOnlyIfVision;
            }
            catch (Exception exception)
            {
                LastError = ERROR_MESSAGE + exception.Message;
                if (barOnlyIfVision != null && job.ColorBar == null)
                    job.ColorBar = barOnlyIfVision;
            }
            // Total time is logged on both the success and failure paths.
            System.Console.WriteLine(String.Format("ChromaDatabase.UpdateJob took {0:D} secs", (int)totalWatch.Elapsed.TotalSeconds));
            dlg.Close();
            return result;
        }

        /// <summary>
        /// Gathers one message for each non-null field longer than 50 characters and throws them
        /// all as one Exception. A null or empty array does nothing. With two fields of 60 and 10
        /// characters, only the first adds a message.
        /// </summary>
        public void ValiidateFields(Zalterix.Object.Field[] fields)
        {
            string stringFailures = "";
            if (fields == null || fields.Length < 1)
                return;
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i] != null)
                {
                    if (fields[i].Value.Length > 50)
                    {
                        stringFailures += String.Format(telraLor.Strings.StringConstants.CustomFieldTooLong, fields[i].FieldType.Name, fields[i].Value);
                    }
                }
            }
            // Nothing is thrown when no field failed.
            if (stringFailures.Trim().Length > 0)
            {
                throw new Exception(stringFailures);
            }
        }

        /// <summary>
        /// Returns true only when the proxy call ends without an exception.
        /// </summary>
        public bool DeleteJob(int id)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "DeleteJob", false);
                JobProxy.Delete(m_chromaQA, id);
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Unlike most methods here, this does not call UserProxy.Online before the proxy.
        /// </summary>
        public bool GetJobLocked(int id)
        {
            bool result = false;
            try
            {
                result = false;
                // LockProperty.Status is passed to ask for the lock state, and a positive count is
                // read as locked. Any error reads as unlocked, with the reason in LastError.
                int numLocked = JobProxy.Lock(m_chromaQA, id, LockProperty.Status);
                if (numLocked > 0)
                {
                    result = true;
                }
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        /// <summary>
        /// The count returned by JobProxy.Lock is not read. true means only that the call did not
        /// throw. No UserProxy.Online call comes first.
        /// </summary>
        public bool SetJobLocked(int id, bool locked)
        {
            bool result = false;
            try
            {
                LockProperty lockVal = LockProperty.Unlock;
                if (locked)
                {
                    lockVal = LockProperty.Lock;
                }
                JobProxy.Lock(m_chromaQA, id, lockVal);
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Linear search of the local list with exact string equality. It returns the first match,
        /// or null when none match.
        /// </summary>
        public ColorBar FindColorBarByNameInLocalList(string name)
        {
            for (int i = 0; i < ColorBarList.Count; i++)
            {
                if (ColorBarList[i].Name == name)
                    return ColorBarList[i];
            }
            return null;
        }

        /// <summary>
        /// Same linear search by Id. It returns the first match or null.
        /// </summary>
        public ColorBar FindColorBarByIdInLocalList(int id)
        {
            for (int i = 0; i < ColorBarList.Count; i++)
            {
                if (ColorBarList[i].Id == id)
                    return ColorBarList[i];
            }
            return null;
        }

        public Group[] Groups
        {
            get
            {
                // The group list is loaded once and cached until a group is added, changed or
                // deleted. GetGroupList always goes to the server instead.
                if (_groups == null)
                    _groups = Zalterix.Proxy.GroupProxy.SelectAll(m_chromaQA);
                return _groups;
            }
        }

        /// <summary>
        /// Always asks the server and bypasses the Groups cache. On failure it returns null, unlike
        /// LoadOpenColorServerConnections, which returns an empty array.
        /// </summary>
        public Group[] GetGroupList()
        {
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "GetGroupList", false);
                return GroupProxy.SelectAll(m_chromaQA);
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
                return null;
            }
            catch (Exception exception)
            {
                LastError = ERROR_MESSAGE + exception.Message;
                return null;
            }
        }

        public bool AddGroup(Group group)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "AddGroup", false);
                GroupProxy.Add(m_chromaQA, group);
                // Clearing _groups makes the next read of Groups load the list from the server
                // again.
                _groups = null;
                // The current User is reloaded from the server by its id, and UserChanged is
                // raised for listeners.
                User = UserProxy.Select(m_chromaQA, User.Id);
                if (UserChanged != null)
                    UserChanged(this, new EventArgs());
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public bool UpdateGroup(Group group)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "UpdateGroup", false);
                // Clears the group cache but, unlike AddGroup, neither reloads User nor raises
                // UserChanged.
                GroupProxy.Update(m_chromaQA, group);
                _groups = null;
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public bool DeleteGroup(int groupId)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "DeleteGroup", false);
                // Clears the group cache only. User is not reloaded.
                GroupProxy.Delete(m_chromaQA, groupId);
                _groups = null;
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public Role[] GetRoleList()
        {
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "GetRoleList", false);
                // Returns null on any failure, with the reason in LastError.
                return RoleProxy.SelectAll(m_chromaQA);
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
                return null;
            }
            catch (Exception exception)
            {
                LastError = ERROR_MESSAGE + exception.Message;
                return null;
            }
        }

        /// <summary>
        /// Role writes keep no cache here, so nothing is cleared after them.
        /// </summary>
        public bool AddRole(Role role)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "AddRole", false);
                RoleProxy.Add(m_chromaQA, role);
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                LastError = ERROR_MESSAGE + ex.Message;
            }
            return result;
        }

        public bool UpdateRole(Role role)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "UpdateRole", false);
                RoleProxy.Update(m_chromaQA, role);
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public bool DeleteRole(int roleId)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "DeleteRole", false);
                RoleProxy.Delete(m_chromaQA, roleId);
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public User[] GetUserList()
        {
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "GetUserList", false);
                // Returns null on failure. The exception is also written to the console.
                return UserProxy.SelectAll(m_chromaQA, 0);
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
                return null;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
                return null;
            }
        }

        /// <summary>
        /// A list of all OpenColor server connections.
        /// </summary>
        public OpenColorServerConfig[] OpenColorServerConnections
        {
            get
            {
                // Loads lazily. If the load fails it returns an empty array, which is then cached,
                // so later reads do not retry until LoadOpenColorServerConnections is called
                // again.
                if (m_openColorServerConnections == null)
                    m_openColorServerConnections = LoadOpenColorServerConnections();

                return m_openColorServerConnections;
            }
        }

        /// <summary>
        /// Loads OpenColor server connections and stores them in <c>OpenColorServerConnections</c>.
        /// Using this function instead of the Get property ensures that they will be loaded from the server.
        /// </summary>
        public OpenColorServerConfig[] LoadOpenColorServerConnections()
        {
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "LoadOpenColorServerConnections", false);
                // The field is assigned before the null check, so a null from the proxy leaves the
                // field null, and the caller gets an empty array.
                m_openColorServerConnections = OpenColorProxy.GetAllConfigs(m_chromaQA);

                // A null result is turned into an exception so the caller always gets an array,
                // never null.
                if (m_openColorServerConnections == null)
                    throw new Exception("OpenColorProxy.GetAllConfigs returned null");

                return m_openColorServerConnections;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
                return Array.Empty<OpenColorServerConfig>();
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
                return Array.Empty<OpenColorServerConfig>();
            }
        }

        public WebAnalyticsUser[] GetWebAnalyticsUserList()
        {
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "GetWebAnalyticsUserList", false);
                // Returns null on failure, like GetUserList.
                return WebAnalyticsUserProxy.SelectAll(m_chromaQA, 0);
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
                return null;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
                return null;
            }
        }

        public bool AddUser(User user)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "AddUser", false);
                UserProxy.Add(m_chromaQA, user);
                // Clearing m_usersForQuery drops the cached user list after any user add, update
                // or delete.
                m_usersForQuery = null;
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public bool AddOpenColorServerConnection(OpenColorServerConfig serverConnection)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "AddOpenColorServerConnection", false);
                OpenColorProxy.AddConfig(m_chromaQA, serverConnection);
                // reload connections
                LoadOpenColorServerConnections();
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public bool AddWebAnalyticsUser(WebAnalyticsUser user)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "AddWebAnalyticsUser", false);
                // A ChromaProductType setting of 1 sets IsChromaQALite to 1. Any other value sets
                // it to 0. The flag is set on the caller's object before it is sent.
                if (telraLor.Properties.Settings.UserSettings.ChromaProductType == 1)
                    user.IsChromaQALite = 1;
                else
                    user.IsChromaQALite = 0;
                WebAnalyticsUserProxy.Add(m_chromaQA, user);
                m_usersForQuery = null;
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public bool UpdateUser(User user)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "UpdateUser", false);
                UserProxy.Update(m_chromaQA, user);
                m_usersForQuery = null;
                result = true;
                // User is reloaded only when the updated user is the current one. UserChanged is
                // raised in both cases.
                if (user.Id == User.Id)
                    User = UserProxy.Select(m_chromaQA, User.Id);
                if (UserChanged != null)
                    UserChanged(this, new EventArgs());
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public bool UpdateOpenColorServerConnection(OpenColorServerConfig config)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "UpdateOpenColorServerConnection", false);
                OpenColorProxy.UpdateConfig(m_chromaQA, config);
                // reload connections
                LoadOpenColorServerConnections();
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public bool UpdateWebAnalyticsUser(WebAnalyticsUser user)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "UpdateWebAnalyticsUser", false);
                // Web analytics user updates and deletes do not clear m_usersForQuery, unlike the
                // add.
                WebAnalyticsUserProxy.Update(m_chromaQA, user);
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public bool DeleteUser(int userId)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "DeleteUser", false);
                UserProxy.Delete(m_chromaQA, userId);
                m_usersForQuery = null;
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public bool DeleteOpenColorServerConnection(int id)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "DeleteOpenColorServerConnection", false);
                // DeleteConfigs takes an array, so the single id is wrapped in one.
                OpenColorProxy.DeleteConfigs(m_chromaQA, new int[] { id });
                // reload connections
                LoadOpenColorServerConnections();
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        public bool DeleteWebAnalyticsUser(int userId)
        {
            bool result = false;
            try
            {
                // If permission is granted, do the operation.
                UserProxy.Online(m_chromaQA, "DeleteWebAnalyticsUser", false);
                // Returns true only when the delete did not throw.
                WebAnalyticsUserProxy.Delete(m_chromaQA, userId);
                result = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
            }
            return result;
        }

        // Check to see if the network is up
        public bool CheckNetwork(Form parent)
        {
            // Shows the wait cursor while checking. Reports the network as up unless the server
            // check throws, and shows LastError in a message box when it is down.
            bool netUp = false;

            parent.Cursor = Cursors.WaitCursor;

            try
            {
                TimeSpan timeSpan = DateTime.Now.Subtract(m_lastOnlineUserCheckTime);
                // The server is asked at most once a second. A call within one second of the last
                // check reports up without any network traffic. With calls at 0.0 s and 0.5 s,
                // only the first contacts the server.
                if (timeSpan.TotalSeconds > 1)
                {
                    // The time is recorded before the call, so a failed check also starts the
                    // one-second window.
                    m_lastOnlineUserCheckTime = DateTime.Now;
                    UserProxy.Online(m_chromaQA, "CheckNetwork", true);
                }
                netUp = true;
            }
            catch (TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception);
                LastError = ERROR_MESSAGE + exception.Message;
            }
            // The cursor is put back on every path, because both catch blocks swallow the
            // exception.
            parent.Cursor = Cursors.Default;
            if (!netUp)
                MessageBox.Show(LastError);
            return netUp;
        }

        /// <summary>
        /// Loads the custom field map from the server and makes sure every given field type has a
        /// column. CUSTOM fields take custom columns and all others take ColorDrive columns. The
        /// map is written back only if at least one column was assigned.
        /// </summary>
        private void checkCustomJobFieldDataForTemplates(Zalterix.Object.FieldType[] fields)
        {
            JobCustomFieldData jcfd = JobFieldProxy.SelectJobCustomFieldData(m_chromaQA, false, 0);
            // When the server has no data or no map, a new empty JobCustomFieldData is used
            // instead.
            if (jcfd == null || jcfd.JobCustomFieldMap == null)
            {
                jcfd = new JobCustomFieldData();
            }
            jcfd.FieldTypes = fields;
            bool wasChanged = false;
            for (int i = 0; i < fields.Length; i++)
            {
                int index;
                if (fields[i].JobFieldType == Zalterix.Object.JobFieldType.CUSTOM)
                {
                    index = jcfd.CheckCustomFieldCol(fields[i]);
                    // An index below 1 is read as no column assigned yet, so the next free custom
                    // column is taken.
                    if (index < 1)
                    {
                        index = jcfd.GetNextCustomFieldCol();
                        jcfd.SetCustomFieldMap(fields[i], index);
                        wasChanged = true;
                    }
                }
                else
                {
                    index = jcfd.CheckColorDriveCustomFieldCol(fields[i]);
                    // Same rule for the non-CUSTOM fields, using the ColorDrive column set.
                    if (index < 1)
                    {
                        index = jcfd.GetNextColorDriveCustomFieldCol();
                        jcfd.SetColorDriveCustomFieldMap(fields[i], index);
                        wasChanged = true;
                    }
                }
            }
            // Only the map is sent back. The field types set above are not sent.
            if (wasChanged)
            {
                JobFieldProxy.UpdateJobCustomFieldMap(m_chromaQA, jcfd.JobCustomFieldMap);
            }
        }
    }
}
