/*
 * Part of ChromaDatabase that handles color book locks and lookups, custom TVI curves, ColorDrive
 * field setup, saved queries, device calibrations and syncing color tags. Most remote calls go
 * through static proxy classes on the m_chromaQA connection, usually after UserProxy.Online. On
 * TimeoutException or any other exception they store a message in LastError and return false, -1
 * or null instead of throwing. Custom TVI curves are the color values of the first standard of one
 * job, cached in m_TVI_Job and m_TVI_JobId, and that standard's Name holds the default curve index
 * as text. The tag methods merge imported tags into the admin color fields, add tag sets to
 * colors, and prune book and color field sets against the admin fields before saving books back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.Proxy;
using SelmeRia;
using DaldaVex.WinformsReactivity;
using ColorTagSet = SelmeRia.ColorTagSet;

namespace telraLor
{
    public partial class ChromaDatabase
    {
        /// <summary>
        /// Reports a lock held by anyone, including the current user. A false result can also mean
        /// the server call failed, and LastError is not cleared here, so a caller must not read an
        /// old message as a new failure.
        /// </summary>
        public bool IsColorBookLocked(int id)
        {
            // When m_cbookLockList is loaded, the answer comes only from that cached list and no
            // server call is made, so a lock taken after the list was loaded is not seen.
            if (m_cbookLockList != null)
            {
                foreach (LockInfo lockInfo in m_cbookLockList)
                {
                    if (lockInfo.Id == id)
                        return true;
                }
                return false;
            }

            try
            {
                UserProxy.Online(m_chromaQA);
                bool isLocked = false;
                string lockedBy = ColorBookProxy.LockedBy(m_chromaQA, id, LockProperty.Status);
                // An empty lockedBy string means nobody holds the lock.
                if (lockedBy.Length > 0)
                {
                    isLocked = true;
                }
                return isLocked;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }

            return false;
        }

        /// <summary>
        /// Two results: the return value says whether the server call completed, and didLock says
        /// whether the lock was actually obtained within timeoutSecs. didLock is set false first so
        /// it is defined on every failure path.
        /// </summary>
        public bool LockColorBookWhenAvailable(int colorBookId, int timeoutSecs, out bool didLock)
        {
            didLock = false;
            try
            {
                UserProxy.Online(m_chromaQA);
                didLock = ColorBookProxy.LockWhenAvailable(m_chromaQA, colorBookId, timeoutSecs);
                return true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }

            return false;
        }

        /// <summary>
        /// Same as IsColorBookLocked, except that locks held under User.Name do not count. Example:
        /// a cached entry {Id = 5, lockedBy = current user} gives false for id 5, while the same
        /// entry under another user name gives true.
        /// </summary>
        public bool IsColorBookLockedExternally(int id)
        {
            if (m_cbookLockList != null)
            {
                foreach (LockInfo lockInfo in m_cbookLockList)
                {
                    if (lockInfo.Id == id && lockInfo.lockedBy != User.Name )
                        return true;
                }
                return false;
            }

            try
            {
                UserProxy.Online(m_chromaQA);
                bool isLocked = false;
                string lockedBy = ColorBookProxy.LockedBy(m_chromaQA, id, LockProperty.Status);
                if (lockedBy.Length > 0 && lockedBy != User.Name)
                {
                    isLocked = true;
                }
                return isLocked;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }

            return false;
        }

        /// <summary>
        /// Returns the proxy's value unchanged, or null when the call throws; LastError then holds
        /// the reason.
        /// </summary>
        public DateTime? GetColorBookLastModifiedDate(int id)
        {
            DateTime? lastModified = null;
            try
            {
                UserProxy.Online(m_chromaQA);
                lastModified = ColorBookProxy.SelectUtcClientLastModified(m_chromaQA, id);
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }

            return lastModified;
        }

        /// <summary>
        /// Linear search over the cached libraries only; it does not load ColorLibraryList, so it
        /// returns null both when the list is not loaded and when no library holds the id. The
        /// first library that holds the book wins, and libraries with null ColorBooks are skipped.
        /// </summary>
        public ColorLibrary FindColorLibraryContainingColorBook(int bookId)
        {
            if (ColorLibraryList != null)
            {
                foreach (ColorLibrary lib in ColorLibraryList)
                {
                    if (lib.ColorBooks != null)
                    {
                        foreach (ColorBook book in lib.ColorBooks)
                        {
                            if (book.Id == bookId)
                                return lib;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches the library name exactly and case-sensitively; the first library with that name
        /// is returned.
        /// </summary>
        public ColorLibrary FindPantoneLiveLibrary()
        {
            if (ColorLibraryList != null)
            {
                foreach (ColorLibrary lib in ColorLibraryList)
                {
                    if (lib.Name.Equals("PantoneLIVE Library"))
                        return lib;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the palette id of the first color of each book in the PantoneLIVE library; books
        /// with no colors are skipped. Unlike the other lookups here, it first asks
        /// GlobalChromaDatabase to load the library list when ColorLibraryList is null, then checks
        /// the list again.
        /// </summary>
        public List<string> SavedPantoneLivePaletteIDs()
        {
            List<string> palList = new List<string>();
            if (ColorLibraryList == null)
                GlobalChromaDatabase.LoadColorLibraryList();

            if (ColorLibraryList != null)
            {
                foreach (ColorLibrary lib in ColorLibraryList)
                {
                    if (lib.Name.Equals("PantoneLIVE Library"))
                    {
                        foreach (ColorBook book in lib.ColorBooks)
                        {
                            if (book.Colors.Length > 0)
                            {
                                palList.Add(book.Colors[0].PantonePaletteID);
                            }
                        }
                        // Only the first library with the PantoneLIVE name is read.
                        break;
                    }
                }
            }
            return palList;
        }

        /// <summary>
        /// Reverse of SavedPantoneLivePaletteIDs: finds the book whose first color carries
        /// paletteId. It does not load the library list, and it keeps scanning any later libraries
        /// with the same name until a match is found.
        /// </summary>
        public ColorBook FindColorBookByPantonePaletteID(string paletteId)
        {
            if (ColorLibraryList != null)
            {
                foreach (ColorLibrary lib in ColorLibraryList)
                {
                    if (lib.Name == "PantoneLIVE Library")
                    {
                        foreach (ColorBook book in lib.ColorBooks)
                        {
                            if (book.Colors.Length > 0)
                            {
                                if (book.Colors[0].PantonePaletteID == paletteId)
                                {
                                    return book;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// m_globalPrefs is fetched once and then reused. The CUSTOM formula type uses the stored
        /// custom curve, which may be null; any other type is mapped to a built-in ISO curve.
        /// </summary>
        public ColorTVI GetDefaultTVICurve()
        {
            if (m_globalPrefs == null)
                m_globalPrefs = GetGlobalPreference(false);

            if (m_globalPrefs.TintFormulaType == TintFormulaType.CUSTOM)
                return GetDefaultCustomTVICurve();

            return ColorTVI.FindISOColorTVIByTintFormulaType(m_globalPrefs.TintFormulaType);
        }

        /// <summary>
        /// Standards[0].Name holds the default curve's index as text. When TryParse fails, index is
        /// 0, so an unparsable name, such as the empty string SetDefaultCustomTVICurve writes when
        /// no curve matches, selects the first curve. An empty curve list gives null.
        /// </summary>
        public ColorTVI GetDefaultCustomTVICurve()
        {
            if (m_TVI_Job == null)
                return null;

            ColorTVI[] colorTVIArray = GetCustomTVICurveList();
            int index;
            Int32.TryParse(m_TVI_Job.Standards[0].Name, out index);
            if (index < colorTVIArray.Length)
                return colorTVIArray[index];

            return null;
        }

        /// <summary>
        /// Stores the position of the first curve whose Name equals curve.Name and then saves the
        /// job. Example: curves named A, B, C and a curve named B store "1". With no match an empty
        /// string is stored, which GetDefaultCustomTVICurve reads as index 0.
        /// </summary>
        public void SetDefaultCustomTVICurve(ColorTVI curve)
        {
            if (m_TVI_Job == null)
                return;

            string curveInx = string.Empty;
            ColorTVI[] colorTVIArray = GetCustomTVICurveList();
            for (int i = 0; i < colorTVIArray.Length; i++)
            {
                if (colorTVIArray[i].Name == curve.Name)
                {
                    curveInx = i.ToString();
                    break;
                }
            }
            m_TVI_Job.Standards[0].Name = curveInx;
            UpdateJob(m_TVI_Job);
        }

        /// <summary>
        /// Loads the curve job once and caches it. When m_TVI_JobId is below 1 and CustCurvesJob
        /// exists, that job's id is used; otherwise m_TVI_JobId is used unless it is -1. The
        /// template flag only matters on this first load; once the job is cached it has no effect.
        /// </summary>
        public ColorTVI[] GetCustomTVICurveList(bool template = false)
        {
            if (m_TVI_Job == null)
            {
                if (m_TVI_JobId < 1 && CustCurvesJob != null)
                    m_TVI_Job = GetJob(null, CustCurvesJob.Id, false, false, false, template);
                else if (m_TVI_JobId != -1)
                    m_TVI_Job = GetJob(null, m_TVI_JobId, false, false, false, template);

                if (m_TVI_Job == null)
                {
                    // Marking the id -1 stops later retries by id, but the CustCurvesJob branch
                    // above still applies on the next call whenever that job exists.
                    m_TVI_JobId = -1;
                    return new ColorTVI[0];
                }
            }

            if (m_TVI_Job.Standards == null || m_TVI_Job.Standards.Length < 1 || m_TVI_Job.Standards[0] == null)
                return new ColorTVI[0];

            // One curve per color value of the first standard, in the same order, so an array
            // index here is the same index that SetDefaultCustomTVICurve stores as text.
            ColorTVI[] curveList = new ColorTVI[m_TVI_Job.Standards[0].ColorValues.Length];
            for (int i = 0; i < curveList.Length; i++)
            {
                curveList[i] = m_TVI_Job.Standards[0].ColorValues[i].ColorTVI;
            }

            return curveList;
        }

        /// <summary>
        /// Replaces the whole curve list and stores it as a single standard. Nothing is saved when
        /// GetGroupList returns null. Returns whether the add or update call produced a job.
        /// </summary>
        public bool SetCustomTVICurveList(ColorTVI[] curves)
        {
            Group[] groupList = GetGroupList();
            if (groupList == null)
                return false;

            // The standard is named "0", so replacing the list also resets the stored default
            // curve to index 0. Every color value shares this one ColorSpecification instance.
            ColorObject obj = new ColorObject();
            ColorSpecification spec = new ColorSpecification();
            obj.Name = "0";
            obj.ColorValues = new ColorValue[curves.Length];
            for (int i = 0; i < curves.Length; i++)
            {
                obj.ColorValues[i] = new ColorValue(spec, curves[i]);
            }

            // Adopts CustCurvesJob when nothing is cached, or when the cached job has no valid id.
            // Its standards are overwritten, and then it is updated rather than added.
            if ((m_TVI_Job == null && CustCurvesJob != null) || (m_TVI_Job != null && m_TVI_Job.Id < 1 && CustCurvesJob != null))
            {
                m_TVI_Job = CustCurvesJob;
                m_TVI_Job.Standards = new ColorObject[1];
                m_TVI_Job.Standards[0] = obj;

                Job updatedJob = UpdateJob(m_TVI_Job);
                return updatedJob != null;

            }
            else if (m_TVI_Job == null)
            {
                // With no job at all, a new one is created, named with the TVI prefix, given every
                // group from GetGroupList, and given a color bar with the same name.
                m_TVI_Job = new Job();
                m_TVI_Job.Name = Job.TVI_CURVES_JOB_NAME_PREFIX;
                m_TVI_Job.Groups = groupList;
                m_TVI_Job.ColorBar = new ColorBar();
                m_TVI_Job.ColorBar.Name = Job.TVI_CURVES_JOB_NAME_PREFIX;
                m_TVI_Job.Standards = new ColorObject[1];
                m_TVI_Job.Standards[0] = obj;

                // Custom field data is fetched without values for job 0, then given an empty value
                // object.
                m_TVI_Job.JobCustomFieldData = GlobalChromaDatabase.SelectJobCustomFieldData(false, 0);
                m_TVI_Job.JobCustomFieldData.JobCustomFieldValue = new JobCustomFieldValue();

                // AddJob's result replaces the cache. When it is null, the id becomes -1 and the
                // method returns false, and m_TVI_Job is left null.
                m_TVI_Job = AddJob(m_TVI_Job, false, -1);
                m_TVI_JobId = m_TVI_Job?.Id ?? -1;

                return m_TVI_JobId != -1;
            }
            else
            {
                // A cached job with a valid id only has its standard replaced before the update.
                m_TVI_Job.Standards = new ColorObject[1];
                m_TVI_Job.Standards[0] = obj;

                Job updatedJob = UpdateJob(m_TVI_Job);
                return updatedJob != null;
            }

        }



        #region ColorDrive

        /// <summary>
        /// These keys depend on the order of ColorDrive_JobInfoNames: its first three entries are
        /// read as brand, printer and location.
        /// </summary>
        public static string ColorDriveKey_Brand => ColorDrive_JobInfoNames[0];
        public static string ColorDriveKey_Printer => ColorDrive_JobInfoNames[1];
        public static string ColorDriveKey_Location => ColorDrive_JobInfoNames[2];

        /// <summary>
        /// Exact, case-sensitive match against three field names; any other name, including null,
        /// gives false.
        /// </summary>
        public static bool IsColorDriveDateField(string fieldName)
        {
            switch (fieldName)
            {
                case "PrintedOn":
                case "MeasuredOn":
                case "ReceivedOn":
                    return true;

                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Builds one FieldType per name in three lists, filled in this order: job info, production
        /// info, measurement info. _count is the running slot index, and the array is sized to the
        /// total of all three. Every field starts editable and not sent to ColorDrive.
        /// </summary>
        public FieldType[] CreateDefaultColorDriveFields()
        {
            FieldType[] colorDrive_Fields = new FieldType[ColorDrive_JobInfoNames.Length +
                ColorDrive_ProductionInfoNames.Length + ColorDrive_MeasurementInfoNames.Length];

            int _count = 0;
            foreach (string s in ColorDrive_JobInfoNames)
            {
                colorDrive_Fields[_count] = new FieldType();
                colorDrive_Fields[_count].Name = s;
                colorDrive_Fields[_count].Editable = true;
                colorDrive_Fields[_count].SendToColorDrive = false;
                colorDrive_Fields[_count].JobFieldType = JobFieldType.COLORDRIVE_JOBINFO;
                // Brand, Printer and Location are the only fields sent to ColorDrive, and they are
                // also read-only.
                if (s == "Brand" || s == "Printer" || s == "Location")
                {
                    colorDrive_Fields[_count].SendToColorDrive = true;
                    colorDrive_Fields[_count].Editable = false;
                }

                // CompanyName and Product are read-only but are not sent.
                if (s == "CompanyName" || s == "Product")
                {
                    colorDrive_Fields[_count].Editable = false;
                }

                _count++;
            }

            foreach (string s in ColorDrive_ProductionInfoNames)
            {
                colorDrive_Fields[_count] = new FieldType();
                colorDrive_Fields[_count].Name = s;
                colorDrive_Fields[_count].Editable = true;
                colorDrive_Fields[_count].SendToColorDrive = false;
                colorDrive_Fields[_count].JobFieldType = JobFieldType.COLORDRIVE_PRODUCTINFO;
                // PrintMethod is the only read-only production field.
                if (s == "PrintMethod")
                {
                    colorDrive_Fields[_count].Editable = false;
                }
  
                _count++;
            }

            foreach (string s in ColorDrive_MeasurementInfoNames)
            {
                colorDrive_Fields[_count] = new FieldType();
                colorDrive_Fields[_count].Name = s;
                colorDrive_Fields[_count].Editable = true;
                colorDrive_Fields[_count].SendToColorDrive = false;
                colorDrive_Fields[_count].JobFieldType = JobFieldType.COLORDRIVE_MEASINFO;

                // MeasurementDevice is the only read-only measurement field.
                if (s == "MeasurementDevice")
                {
                    colorDrive_Fields[_count].Editable = false;
                }
                _count++;
            }

            return colorDrive_Fields;
        }

        /// <summary>
        /// A match needs both the same JobFieldType and the same name; the same name under another
        /// field type does not count.
        /// </summary>
        private bool containsColorDriveField(FieldType[] allFields, FieldType colorDriveField)
        {
            foreach (FieldType ft in allFields) 
            {
                if (ft.JobFieldType == colorDriveField.JobFieldType && ft.Name == colorDriveField.Name)
                    return true;
            }
            return false;
        }

        #endregion
        #region Query

        /// <summary>
        /// Shows a wait dialog with its progress bar hidden while the call runs, and closes it on
        /// every path. ClientLastModified is stamped with local DateTime.Now before sending, so the
        /// caller's query object is changed even when the add fails. Returns the server id, or -1
        /// on failure.
        /// </summary>
        public int AddQuery(Query query)
        {
            WaitDlg wd = new WaitDlg();
            wd.ProgressBar.Hide();
            wd.Show();
            wd.Message = Strings.MasterLocalizationList.AddingQuery;

            int id = -1;

            try
            {
                UserProxy.Online(m_chromaQA);
                query.ClientLastModified = DateTime.Now;
                id = QueryProxy.AddQuery(m_chromaQA, query);
            }
            catch (System.TimeoutException)
            {
                id = -1;
                LastError = TIMEOUT_MESSAGE;

            }
            catch (Exception e)
            {
                id = -1;
                LastError = ERROR_MESSAGE + e.Message;
            }

            wd.Close();
            return id;
        }

        /// <summary>
        /// Same pattern as AddQuery, including the timestamp. True only when the proxy call
        /// returned without throwing.
        /// </summary>
        public bool UpdateQuery(Query query)
        {
            WaitDlg wd = new WaitDlg();
            wd.ProgressBar.Hide();
            wd.Show();
            wd.Message = Strings.MasterLocalizationList.UpdatingQuery;

            bool isSuccessful = false;

            try
            {
                UserProxy.Online(m_chromaQA);
                query.ClientLastModified = DateTime.Now;
                QueryProxy.UpdateQuery(m_chromaQA, query);
                isSuccessful = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }

            wd.Close();
            return isSuccessful;
        }

        /// <summary>
        /// getAll is passed straight to the proxy. Returns null on failure, with LastError set.
        /// </summary>
        public Query SelectQuery(int id, bool getAll)
        {
            WaitDlg wd = new WaitDlg();
            wd.ProgressBar.Hide();
            wd.Show();
            wd.Message = Strings.MasterLocalizationList.GettingQuery;

            Query query = null;

            try
            {
                UserProxy.Online(m_chromaQA);
                query = QueryProxy.SelectQuery(m_chromaQA, id, getAll);
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }

            wd.Close();
            return query;
        }

        /// <summary>
        /// No wait dialog is shown for this call; null means failure.
        /// </summary>
        [Obsolete]
        public QueryBatchResults SelectQueryBatches(QueryBatchParams qbp)
        {
            QueryBatchResults qbr = null;

            try
            {
                UserProxy.Online(m_chromaQA);
                qbr = QueryProxy.SelectQueryBatches(m_chromaQA, qbp);
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }

            return qbr;
        }

        /// <summary>
        /// Returns null on failure; the wait dialog is closed on every path.
        /// </summary>
        public DataTable SelectQueryNames()
        {
            WaitDlg wd = new WaitDlg();
            wd.ProgressBar.Hide();
            wd.Show();
            wd.Message = Strings.MasterLocalizationList.GettingQueryNames;

            DataTable dt = null;

            try
            {
                UserProxy.Online(m_chromaQA);
                dt = QueryProxy.SelectQueryNames(m_chromaQA);
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }

            wd.Close();
            return dt;
        }

        /// <summary>
        /// LastError is cleared first, so after the call an empty LastError means the query
        /// succeeded. The user interaction is logged only after a successful run. If that logging
        /// throws, output is already assigned and still returned, even though LastError is set.
        /// </summary>
        public QueryOutput RunQuery(Query query)
        {
            WaitDlg wd = new WaitDlg();
            wd.ProgressBar.Hide();
            wd.Show();
            wd.Message = Strings.MasterLocalizationList.RunningQuery;
            QueryOutput output = null;
            LastError = "";
            try
            {
                UserProxy.Online(m_chromaQA);
                output = QueryProxy.RunQuery(m_chromaQA, query);
                AddUserInteraction(UserInteraction.Types.QUERY_RUN_SEARCH);
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }

            wd.Close();
            return output;
        }

        /// <summary>
        /// No wait dialog is shown. deleteAll is passed to the proxy unchanged.
        /// </summary>
        public bool DeleteQuery(int id, bool deleteAll)
        {
            bool success = false;

            try
            {
                UserProxy.Online(m_chromaQA);
                QueryProxy.DeleteQuery(m_chromaQA, id, deleteAll);
                success = true;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }

            return success;
        }

        /// <summary>
        /// Neither wrapped in try/catch nor preceded by UserProxy.Online, so any proxy exception
        /// reaches the caller.
        /// </summary>
        public JobCustomFieldData SelectJobCustomFieldData(bool getValues, int jobId = -1)
        {
            return JobFieldProxy.SelectJobCustomFieldData(m_chromaQA, getValues, jobId);
        }

        /// <summary>
        /// When m_usersForQuery is null or refresh is true, the fetched list is returned directly;
        /// m_usersForQuery is only read here. Otherwise, and after a failed fetch, the field's
        /// current value is returned, which may be null.
        /// </summary>
        public QueryFieldId[] GetUsersForQuery(bool refresh = false)
        {
            try
            {
                if (m_usersForQuery == null | refresh)
                {
                    UserProxy.Online(m_chromaQA);
                    return QueryProxy.GetUsersForQuery(m_chromaQA);
                }
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }
            return m_usersForQuery;
        }
        #endregion Query


        #region Device Cal
        /// <summary>
        /// Not wrapped in try/catch, so exceptions reach the caller. The result, even null,
        /// replaces the cached m_deviceCalibration.
        /// </summary>
        public DeviceCalibration SelectDeviceCalibration(string serialNum)
        {
            m_deviceCalibration = AccountProxy.SelectDeviceCalibration(m_chromaQA, serialNum);
            return m_deviceCalibration;
        }
        /// <summary>
        /// The cache is updated only after the save returns. On failure LastError gets the raw
        /// exception message, without the ERROR_MESSAGE prefix used elsewhere.
        /// </summary>
        public bool SaveDeviceCalibration(DeviceCalibration dc)
        {
            bool success = false;
            try
            {
                AccountProxy.SaveDeviceCalibration(m_chromaQA, dc);
                m_deviceCalibration = dc;
                success = true;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
            }
            return success;
        }

        /// <summary>
        /// Deletes by serial number and leaves m_deviceCalibration unchanged. LastError gets the
        /// raw message on failure.
        /// </summary>
        public bool DeleteDeviceCalibration(string serialNum)
        {
            bool success = false;
            try
            {
                AccountProxy.DeleteDeviceCalibration(m_chromaQA, serialNum);
                success = true;
            }
            catch(Exception ex)
            {
                LastError = ex.Message;
            }

            return success;
        }

        /// <summary>
        /// LastError is cleared first, so a null result with an empty LastError means the proxy
        /// itself returned null.
        /// </summary>
        public DeviceCalibration[] SelectAllSpectroCheck()
        {
            DeviceCalibration[] dcList = null;
            LastError = string.Empty;

            try
            {
                dcList = AccountProxy.SelectAllSpectroCheck(m_chromaQA);
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }

            return dcList;
        }

        /// <summary>
        /// An existing record is saved again and, if the save returns a new id, the old one is
        /// then deleted; dc.Id is updated to the returned id.
        /// </summary>
        public int SaveSpectroCheck(DeviceCalibration dc)
        {
            int id = -1;
            try
            {
                // The old id is captured before dc.Id is overwritten. Example: oldId 12 and
                // returned id 15 give dc.Id = 15, and record 12 is deleted. A returned 12 deletes
                // nothing, and a new record with oldId 0 deletes nothing.
                int oldId = dc.Id;
                id = AccountProxy.SaveSpectroCheck(m_chromaQA, dc);
                dc.Id = id;
                m_deviceCalibration = dc;
                if (oldId > 0 && id > 0 && oldId != id)
                {
                    AccountProxy.DeleteDeviceCalibrationById(m_chromaQA, oldId);
                }
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }

            // -1 means the save failed; the old record is then left in place.
            return id;
        }
        #endregion Device Cal

        #region Internet Detection
        /// <summary>
        /// A "LOCAL" location, compared case-insensitively, counts as connected without any check.
        /// Otherwise the system connection state is asked for, its flags output is discarded, and
        /// any exception gives false.
        /// </summary>
        public bool IsConnectedToInternet()
        {
            if (m_chromaQA.Location.ToUpper() == "LOCAL") return true;
            
            try
            {
                int Desc;
                return ChromaDatabase.InternetGetConnectedState(out Desc, 0);
            }
            catch
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Drops all three ColorDrive field types, keeps custom fields only when they are not sent
        /// to ColorDrive, and keeps every other type. The result is ordered by Position, then Name,
        /// then Id.
        /// </summary>
        public List<FieldType> LoadOrderedJobFieldsFromAdmin()
        {
            FieldType[] adminFields = GetCustomJobFields();
            List<FieldType> fields = new List<FieldType>();
            foreach (FieldType cf in adminFields)
            {
                switch (cf.JobFieldType)
                {
                    case JobFieldType.COLORDRIVE_JOBINFO:
                    case JobFieldType.COLORDRIVE_PRODUCTINFO:
                    case JobFieldType.COLORDRIVE_MEASINFO:
                        continue;
                    case JobFieldType.CUSTOM:
                        if (!cf.SendToColorDrive)
                            fields.Add(cf);
                        break;
                    default:
                        fields.Add(cf);
                        break;
                }
                // The list is re-sorted after each field is handled; the final order is the same
                // as one sort at the end.
                fields = fields.OrderBy(ft => ft.Position).ThenBy(ft => ft.Name).ThenBy(ft => ft.Id).ToList();
            }
            return fields;
        }

        /// <summary>
        /// A value counts as the run-time placeholder when it equals the FilledInAtRunTime resource
        /// text in any of five cultures. This lets a value saved under another UI language still be
        /// recognized. The comparison is exact and case-sensitive, and blank or null values never
        /// match.
        /// </summary>
        public static bool IsFieldValueFillInAtRunTime(string value)
        {
            if (String.IsNullOrWhiteSpace(value))
                return false;

            CultureInfo ci = new CultureInfo("en-US");
            string s = Strings.MasterLocalizationList.ResourceManager.GetString("FilledInAtRunTime", ci);
            if (value == s) return true;

            ci = new CultureInfo("de-DE");
            s = Strings.MasterLocalizationList.ResourceManager.GetString("FilledInAtRunTime", ci);
            if (value == s) return true;

            ci = new CultureInfo("es-ES");
            s = Strings.MasterLocalizationList.ResourceManager.GetString("FilledInAtRunTime", ci);
            if (value == s) return true;

            ci = new CultureInfo("it-IT");
            s = Strings.MasterLocalizationList.ResourceManager.GetString("FilledInAtRunTime", ci);
            if (value == s) return true;

            ci = new CultureInfo("zh-CN");
            s = Strings.MasterLocalizationList.ResourceManager.GetString("FilledInAtRunTime", ci);
            if (value == s) return true;
            
            return false;
        }

        /// <summary>
        /// Merges imported tag types into the admin color fields, matching names exactly. A new
        /// name becomes a COLORSTANDARD_FIELD placed after the current fields; for example, with 3
        /// fields its Position is 4. An existing field gets any missing values appended after its
        /// current ones, and is updated only when something was appended. The first failed server
        /// call returns false, leaving earlier adds and updates stored and the counts at the work
        /// done so far.
        /// </summary>
        public bool UpdateColorTagsInAdminDatabase(TagType[] tagTypes, out int tagTypesAdded, out int tagTypesUpdated)
        {
            FieldType[] adminFields = GetCustomColorFields();
            List<FieldType> fields = adminFields.ToList();

            tagTypesAdded = tagTypesUpdated = 0;

            foreach (TagType tagType in tagTypes)
            {
                int findFieldInx = fields.FindIndex(field => field.Name == tagType.Name);

                if (findFieldInx == -1) //add the tag type
                {
                    FieldType fieldType = new FieldType();
                    fieldType.Name = tagType.Name;
                    fieldType.Values = tagType.ValueList.ToArray();
                    fieldType.JobFieldType = JobFieldType.COLORSTANDARD_FIELD;
                    fieldType.Position = fields.Count + 1;
                    fieldType.Id = AddCustomColorField(fieldType);
                    // An id of -1 from AddCustomColorField means the add failed.
                    if (fieldType.Id == -1)
                        return false;
                    fields.Add(fieldType);
                    ++tagTypesAdded;
                }
                else  //verify the tag values are a subset 
                {
                    bool fieldNeedsUpdate = false;
                    FieldType fieldType = fields[findFieldInx];
                    List<string> values = fieldType.Values.ToList();

                    foreach (string value in tagType.ValueList)
                    {
                        if (!values.Contains(value))
                        {
                            values.Add(value);
                            fieldNeedsUpdate = true;
                        }
                    }

                    if (fieldNeedsUpdate)
                    {
                        fieldType.Values = values.ToArray();
                        fields[findFieldInx] = fieldType;
                        if (!UpdateCustomColorField(fieldType))
                            return false; 
                        ++tagTypesUpdated;
                    }
                }
            }

            // Positions are sent as XML for the full field list, and only when something was
            // added, since updates keep their positions.
            if (tagTypesAdded > 0)
            {
                string positions = FieldType.GetFieldArrayXml(fields.ToArray(), AccountID);
                if (!UpdateCustomColorFieldPositions(positions))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The book is changed in place through ref. It is saved only when at least one tag set was
        /// added. tagSetsAdded keeps the number of in-memory additions even when the save fails.
        /// </summary>
        public bool UpdateColorTagsInColorBookInDatabase(List<ColorTagSet> tagSetList, ref ColorBook book, out int tagSetsAdded)
        {
            tagSetsAdded = UpdateColorTagsInBook(ref book, tagSetList);
            if (tagSetsAdded > 0)
            {
                if (!UpdateColorBook(book, true))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Prunes tag data in every cached book against adminFields, saving only books that
        /// changed. The progress bar maximum is the total book count, advanced once per book before
        /// it is checked. The first failed save closes the dialog and returns false, and books
        /// saved before it stay saved.
        /// </summary>
        public bool UpdateColorTagsInColorStandardsDatabase(FieldType[] adminFields)
        {
            WaitDlg wd = new WaitDlg();
            wd.Show();
            wd.Message = Strings.WaitMessageStrings.UpdatingColorStandards;

            List<ColorLibrary> libList = ColorLibraryList;
            int count = 0;
            foreach (ColorLibrary lib in libList)
            {
                count += lib.ColorBooks.Length;
            }

            wd.ProgressBar.Style = ProgressBarStyle.Continuous;
            wd.ProgressBar.Maximum = count;
            wd.ProgressBar.Value = 0;
            wd.ProgressBar.Show();

            foreach (ColorLibrary lib in libList)
            {
                for (int bookInx = 0; bookInx < lib.ColorBooks.Length; bookInx++)
                {
                    wd.IncrementProgress(1);
                    // Passing the array element by ref lets the pruned book replace the cached
                    // entry directly.
                    if (UpdateColorTagsInBook(ref lib.ColorBooks[bookInx], adminFields))
                    {
                        if (!UpdateColorBook(lib.ColorBooks[bookInx], false))
                        {
                            wd.Close();
                            return false;
                        }
                    }
                }
            }

            wd.Close();
            return true;
        }

        /// <summary>
        /// Adds each tag set to the color named by ColorName. Sets whose color is not in the book,
        /// or that the color already holds, are skipped. Returns how many were added; for example,
        /// 3 sets with one unknown color and one duplicate return 1.
        /// </summary>
        public int UpdateColorTagsInBook(ref ColorBook book, List<ColorTagSet> tagSetList)
        {
            int count = 0;
            foreach (ColorTagSet ctSet in tagSetList)
            {
                int colorInx = book.FindColorByName(ctSet.ColorName);
                if (colorInx == -1)
                    continue;

                if (ColorFieldSetArrayContainsTagSet(book.Colors[colorInx].ColorFieldSetArray, ctSet))
                    continue;

                book.Colors[colorInx].ColorFieldSetArray = AddTagSetToColorFieldSetArray(book.Colors[colorInx].ColorFieldSetArray, ctSet);
                ++count;
            }
            return count;
        }

        /// <summary>
        /// Prunes the book-level field sets and then each color's field sets against adminTags.
        /// Every color is processed even after a change is found. True when any of them changed.
        /// </summary>
        public bool UpdateColorTagsInBook(ref ColorBook book, FieldType[] adminTags)
        {
            bool didUpdate = false;

            bool bookFieldsDidUpdate;
            book.ColorFieldSetArray = validateColorFieldSets(book.ColorFieldSetArray, adminTags, out bookFieldsDidUpdate);

            for (int i = 0; i < book.Colors.Length; i++)
            {
                bool colorFieldsDipUpdate;
                book.Colors[i].ColorFieldSetArray = validateColorFieldSets(book.Colors[i].ColorFieldSetArray, adminTags, out colorFieldsDipUpdate);
                if (colorFieldsDipUpdate) didUpdate = true;
            }
            
            return (bookFieldsDidUpdate || didUpdate);
        }

        /// <summary>
        /// Validates each set, then keeps a result only if it still has fields and no equal set,
        /// per ColorFieldSetComparer, was kept before it, so the first copy wins. A set that was
        /// already empty, or a duplicate, is removed without setting didUpdate, so such a removal
        /// alone does not cause a save.
        /// </summary>
        private ColorFieldSet[] validateColorFieldSets(ColorFieldSet[] inColorFieldSets, FieldType[] adminTags, out bool didUpdate)
        {
            List<ColorFieldSet> colorFieldSets = new List<ColorFieldSet>();
            ColorFieldSetComparer cfsc = new ColorFieldSetComparer();
            
            didUpdate = false;

            for (int i = 0; i < inColorFieldSets.Length; i++)
            {
                ColorFieldSet colorFieldSet = validateColorFieldSet(inColorFieldSets[i], adminTags, out bool colorFieldSetDidUpdate);

                if (colorFieldSet.ColorFields.Length > 0 && !colorFieldSets.Contains(colorFieldSet, cfsc))
                    colorFieldSets.Add(colorFieldSet);

                if (colorFieldSetDidUpdate)
                    didUpdate = true;
            }

            return colorFieldSets.ToArray();
        }

        /// <summary>
        /// A field counts as filled only when its first value is not blank; a null or empty Values
        /// array counts as empty, and an empty list gives true.
        /// </summary>
        private bool allFieldValuesAreEmpty(List<ColorField> fieldList)
        {
            foreach (ColorField cf in fieldList)
            {
                if (cf.Values != null && cf.Values.Length > 0 && !String.IsNullOrWhiteSpace(cf.Values[0]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Keeps a field only when adminTags has a field with the same name and that admin field's
        /// values contain this field's first value. Example: a set {Finish = Gloss, Old = X} with
        /// an admin field Finish [Gloss, Matte] keeps only Finish and reports an update.
        /// </summary>
        private ColorFieldSet validateColorFieldSet(ColorFieldSet inColorFieldSet, FieldType[] adminTags, out bool didUpdate)
        {
            List<FieldType> fields = adminTags.ToList();
            List<ColorField> colorFields = new List<ColorField>();
            didUpdate = false;

            for (int i = 0; i < inColorFieldSet.ColorFields.Length; i++)
            {
                // fields is a copy of adminTags in the same order, so this index also addresses
                // adminTags below.
                int findFieldInx = fields.FindIndex(field => field.Name == inColorFieldSet.ColorFields[i].Name);
                if (findFieldInx == -1)
                    continue;

                List<string> values = adminTags[findFieldInx].Values.ToList();
                if (inColorFieldSet.ColorFields[i].Values.Length > 0 && values.Contains(inColorFieldSet.ColorFields[i].Values[0]))
                {
                    colorFields.Add(inColorFieldSet.ColorFields[i]);
                    continue;
                }
            } 

            // When every kept field's first value is blank, the whole set is emptied, and the
            // caller then drops it.
            if (allFieldValuesAreEmpty(colorFields)) 
                colorFields.Clear();

            // Fields are only ever removed, so a different count means something was removed. An
            // unchanged set is returned as the same instance.
            if (inColorFieldSet.ColorFields.Length != colorFields.Count)
            {
                didUpdate = true;
                ColorFieldSet colorFieldSet = new ColorFieldSet();
                colorFieldSet.ColorFields = colorFields.ToArray();
                return colorFieldSet;
            }
            return inColorFieldSet;
        }

    }
}
