/*
 * Implements the settings and login part of ChromaDatabase: most public methods call
 * UserProxy.Online and then make one server call through a proxy. They report failure by setting
 * LastError and returning false, -1, null or a default object instead of throwing. The members
 * m_customJobFields, m_customColorFields, m_globalPrefs, m_globalTolerances and m_scoreCards are
 * filled lazily by the Get methods, and the write methods null them (or reload them) so the next
 * Get reads the server again, while ColorBarList is patched in place. LogIn empties every one of
 * these caches, plus the job, library and color bar lists, before loading global preferences for
 * the new user. Connect puts the address and encrypted credentials on m_chromaQA before LogIn, and
 * IsConnected depends only on whether User is non-null.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading;
using Zalterix.Object;
using Zalterix.Proxy;
using Zalterix.ColorLibrary;
using Zalterix.ProductRegistration.Data;
using Zalterix.Utility;
using Zalterix.PantoneLIVE;
using telraLor.Properties;
using telraLor.Strings;
using System.Windows.Forms;
using Zalterix.CommonControls;
using DaldaVex.WinformsReactivity;

namespace telraLor
{
    public partial class ChromaDatabase
    {
        #region JobFields
        /// <summary>
        /// Normalizes the job field list read from the server. ColorDrive measurement fields named
        /// MEAS_KEY_SHEET are deleted on the server. Fields named MEAS_KEY_ROLL are deleted and
        /// re-added as a copy named "RollOrSheet". Any default ColorDrive field that is missing is
        /// then added. If any of these server writes happened, the whole list is reloaded and
        /// checked against templates, so the caller gets the server's records rather than the
        /// locally edited array.
        /// </summary>
        private FieldType[] validateCustomJobFields(FieldType[] fields)
        {
            // Set by renames and additions as well as deletions; it only decides whether the array
            // is rebuilt and later reloaded from the server.
            bool bDeleted = false;
            List<FieldType> fieldTypeList = new List<FieldType>(fields);

            // Walks from the end so that RemoveAt(i) only shifts entries that were already
            // visited.
            for (int i = fieldTypeList.Count() - 1; i >= 0; i--)
            {
                if (fieldTypeList[i].JobFieldType == JobFieldType.COLORDRIVE_MEASINFO && fieldTypeList[i].Name == ColorDrive.MEAS_KEY_SHEET)
                {
                    // The bool returned by the delete is not checked; whatever the server really
                    // holds comes back with the reload below.
                    DeleteCustomJobField(fieldTypeList[i].Id);
                    fieldTypeList.RemoveAt(i);
                    bDeleted = true;
                }
                else if (fieldTypeList[i].JobFieldType == JobFieldType.COLORDRIVE_MEASINFO && fieldTypeList[i].Name == ColorDrive.MEAS_KEY_ROLL)
                {
                    //Since change "Roll" to "Roll/Sheet", here need to change it into new Object Tag before system change real Roll Custom Field
                    FieldType sheetMode = new FieldType(fieldTypeList[i]);
                    // Only the name of the copy is changed here; the old entry is then replaced by
                    // delete plus add rather than by an update.
                    sheetMode.Name = "RollOrSheet";
                    // Deleting first and adding second leaves the server with one field under the
                    // new name. The local slot holds the copy until the reload below replaces the
                    // whole array.
                    DeleteCustomJobField(fieldTypeList[i].Id);
                    AddCustomJobField(sheetMode);
                    fieldTypeList[i] = sheetMode;
                    bDeleted = true;
                }
            }
            if (bDeleted)
            {
                // Rebuilds the array so that the mandatory-field check below sees the removed and
                // renamed entries, not the original input.
                fields = new FieldType[fieldTypeList.Count];
                fieldTypeList.CopyTo(fields);
            }

            //check for mandatory color drive fields
            FieldType[] checkMandatoryFields = CreateDefaultColorDriveFields();
            // For each default field from CreateDefaultColorDriveFields that
            // containsColorDriveField cannot find, one AddCustomJobField call is made. For
            // example, two missing defaults cause two adds and then one reload.
            foreach (FieldType checkField in checkMandatoryFields)
            {
                if (!containsColorDriveField(fields, checkField))
                {
                    AddCustomJobField(checkField);
                    bDeleted = true;
                }
            }
            if (bDeleted)
            {
                // The list is reloaded rather than patched so that newly added fields come back
                // with the ids the server assigned.
                fields = JobFieldProxy.SelectAll(m_chromaQA);
                checkCustomJobFieldDataForTemplates(fields);
            }
            // When nothing was changed on the server, this is the input array, returned unchanged.
            return fields;
        }

        /// <summary>
        /// Returns the cached color standard fields, loading them when the cache is empty or
        /// refresh is true. Only entries whose JobFieldType is COLORSTANDARD_FIELD are kept. They
        /// are sorted by Position, then Name, then Id, so fields that share a position still come
        /// out in a fixed order. On any exception it sets LastError, returns null and leaves the
        /// cache as it was.
        /// </summary>
        public FieldType[] GetCustomColorFields(bool refresh = false)
        {
            FieldType[] fieldTypes = null;
            try
            {
                if (m_customColorFields == null || refresh)
                {
                    UserProxy.Online(m_chromaQA, "GetCustomColorFields");
                    fieldTypes = JobFieldProxy.SelectAllColorFields(m_chromaQA);
                    // In case the updating of the positions for fields order failed the fields order will be: ID, Position.
                    // This order is to prevent ID duplications.
                    // In order to re-corder by positions all new and moved fields - we need to order here by position and name.
                    if (fieldTypes != null)
                        fieldTypes = fieldTypes.Where(f => f.JobFieldType == JobFieldType.COLORSTANDARD_FIELD).OrderBy(f => f.Position).ThenBy(f => f.Name).ThenBy(f => f.Id).ToArray();
                    // A null result from the proxy is cached as null, so the next call tries the
                    // server again even without refresh.
                    m_customColorFields = fieldTypes;
                }
                return m_customColorFields;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;
            }
            // Reached only through one of the catch blocks.
            return null;
        }

        /// <summary>
        /// Returns a list of custom job fields from the server.
        /// </summary>
        /// <returns>A list of custom job fields.</returns>
        public FieldType[] GetCustomJobFields(bool refresh = false)
        {
            try
            {
                // On a cache miss, validateCustomJobFields may add, delete or rename fields on the
                // server before anything is cached.
                if (m_customJobFields == null || refresh)
                {
                    UserProxy.Online(m_chromaQA, "GetCustomJobFields");
                    FieldType[] fieldTypes = JobFieldProxy.SelectAll(m_chromaQA);
                    fieldTypes = validateCustomJobFields(fieldTypes);
                    // Assigned only after validation, because the add and delete calls inside
                    // validation set m_customJobFields to null, which would wipe an earlier
                    // assignment.
                    m_customJobFields = fieldTypes;
                }

                return m_customJobFields;

            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
                return null;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns the id produced by JobFieldProxy.Add, or -1 if any call throws. Only
        /// m_customColorFields is cleared; m_customJobFields is left as it is.
        /// </summary>
        public int AddCustomColorField(FieldType myCustomJobField)
        {
            int result = -1;
            try
            {
                UserProxy.Online(m_chromaQA, "AddCustomColorField");
                result = JobFieldProxy.Add(m_chromaQA, myCustomJobField);
                m_customColorFields = null;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }

        /// <summary>
        /// Uses the same proxy Add as the color variant but discards the returned id. It returns
        /// true only when no call threw, and clears just m_customJobFields.
        /// </summary>
        public bool AddCustomJobField(FieldType myCustomJobField)
        {
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "AddCustomJobField");
                JobFieldProxy.Add(m_chromaQA, myCustomJobField);
                result = true;
                m_customJobFields = null;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;

            }
            return result;
        }

        /// <summary>
        /// Identical server call to DeleteCustomColorField. The two differ only in which cache they
        /// clear, so callers must use the one that matches the field kind, or the other list stays
        /// stale.
        /// </summary>
        public bool DeleteCustomJobField(int customJobFieldId)
        {
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "DeleteCustomJobField");
                JobFieldProxy.Delete(m_chromaQA, customJobFieldId);
                result = true;
                m_customJobFields = null;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }

        /// <summary>
        /// Clears only m_customColorFields; a color field deleted here can still appear in a job
        /// field list that was cached earlier.
        /// </summary>
        public bool DeleteCustomColorField(int customJobFieldId)
        {
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "DeleteCustomColorField");
                JobFieldProxy.Delete(m_chromaQA, customJobFieldId);
                result = true;
                m_customColorFields = null;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }

        /// <summary>
        /// Same JobFieldProxy.Update as UpdateCustomColorField; this one invalidates only the job
        /// field cache.
        /// </summary>
        public bool UpdateCustomJobField(FieldType myCustomJobField)
        {
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateCustomJobField");
                JobFieldProxy.Update(m_chromaQA, myCustomJobField);
                result = true;
                m_customJobFields = null;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }

        /// <summary>
        /// Invalidates only the color field cache, so the next GetCustomColorFields reloads and
        /// re-sorts.
        /// </summary>
        public bool UpdateCustomColorField(FieldType myCustomJobField)
        {
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateCustomColorField");
                JobFieldProxy.Update(m_chromaQA, myCustomJobField);
                result = true;
                m_customColorFields = null;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }

        /// <summary>
        /// Passes the xml string to JobFieldProxy.UpdatePositions without checking it. Clearing the
        /// cache makes the next GetCustomJobFields return the new order.
        /// </summary>
        public bool UpdateCustomJobFieldPositions(string xml)
        {
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateCustomJobFieldPositions");
                JobFieldProxy.UpdatePositions(m_chromaQA, xml);
                result = true;
                m_customJobFields = null;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;

            }
            return result;
        }

        /// <summary>
        /// Same proxy call as the job variant. Afterwards GetCustomColorFields re-sorts by
        /// Position, then Name, then Id when it reloads.
        /// </summary>
        public bool UpdateCustomColorFieldPositions(string xml)
        {
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateCustomColorFieldPositions");
                JobFieldProxy.UpdatePositions(m_chromaQA, xml);
                result = true;
                m_customColorFields = null;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }
        #endregion

        # region GlobalPreferences
        /// <summary>
        /// Fills unset preference values from a freshly constructed GlobalPreference and then
        /// settles the device flags. A null or empty string or array counts as unset.
        /// GlobalPreference is a reference type, so these assignments change the caller's object in
        /// place. On the server path that object is the cached m_globalPrefs itself.
        /// </summary>
        private void validatePrefs(ref GlobalPreference prefs)
        {
            GlobalPreference prefTest = new GlobalPreference();
            // A CMCRatio such as {2.0, 0.0} is replaced wholesale by the default because either
            // zero entry triggers it. A non-null array needs at least two entries, otherwise the
            // indexing throws and GetGlobalPreference falls back to a default object.
            if (prefs.CMCRatio == null || prefs.CMCRatio[0] == 0.0d || (prefs.CMCRatio[1] == 0.0d))
                prefs.CMCRatio = prefTest.CMCRatio;
            if (prefs.ProcessDeltaEFormula == null || prefs.ProcessDeltaEFormula.Length == 0)
                prefs.ProcessDeltaEFormula = prefTest.ProcessDeltaEFormula;
            if (prefs.DensityFilter == null || prefs.DensityFilter.Length == 0)
                prefs.DensityFilter = prefTest.DensityFilter;
            if (prefs.DisplayColorFormat == null || prefs.DisplayColorFormat.Length == 0)
                prefs.DisplayColorFormat = prefTest.DisplayColorFormat;
            if (prefs.Illuminant == null || prefs.Illuminant.Length == 0)
                prefs.Illuminant = prefTest.Illuminant;
            if (prefs.Observer == null || prefs.Observer.Length == 0)
                prefs.Observer = prefTest.Observer;
            if (prefs.PolFilter == null || prefs.PolFilter.Length == 0)
                prefs.PolFilter = prefTest.PolFilter;
            if (prefs.SpotDensityFilter == null || prefs.SpotDensityFilter.Length == 0)
                prefs.SpotDensityFilter = prefTest.SpotDensityFilter;
            if (prefs.TintFormula == null || prefs.TintFormula.Length == 0)
                prefs.TintFormula = prefTest.TintFormula;
            // The default is built as the production server type and URL constants joined by a
            // colon.
            if (prefs.ColorDriveServerInfo == null || prefs.ColorDriveServerInfo.Length == 0)
                prefs.ColorDriveServerInfo = GlobalPreference.COLORDRIVE_PRODUCTION_SERVER_TYPE + ":" + GlobalPreference.COLORDRIVE_PRODUCTION_SERVER_URL;

            // If none of the five device flags is set, SpectroDensDevice is turned on and
            // DefaultDeviceSelected becomes 1. If exactly one is set, DefaultDeviceSelected gets
            // that device's code: SpectroDens 1, SpectroEdge 2, SpectroEdge2 4, DradeVio 5,
            // DatacolorPSeries 6. With two or more set, the stored DefaultDeviceSelected is kept.
            if (AllowMultipleDevices)
            {
                if (!prefs.SpectroDensDevice && !prefs.SpectroEdgeDevice && !prefs.SpectroEdge2Device && !prefs.DradeVioDevice && !prefs.DatacolorPSeriesDevice)
                { prefs.SpectroDensDevice = true; prefs.DefaultDeviceSelected = 1; }
                else if (prefs.SpectroDensDevice && !prefs.SpectroEdgeDevice && !prefs.SpectroEdge2Device && !prefs.DradeVioDevice && !prefs.DatacolorPSeriesDevice)
                    prefs.DefaultDeviceSelected = 1;
                else if (!prefs.SpectroDensDevice && prefs.SpectroEdgeDevice && !prefs.SpectroEdge2Device && !prefs.DradeVioDevice && !prefs.DatacolorPSeriesDevice)
                    prefs.DefaultDeviceSelected = 2;
                else if (!prefs.SpectroDensDevice && !prefs.SpectroEdgeDevice && prefs.SpectroEdge2Device && !prefs.DradeVioDevice && !prefs.DatacolorPSeriesDevice)
                    prefs.DefaultDeviceSelected = 4;
                else if (!prefs.SpectroDensDevice && !prefs.SpectroEdgeDevice && !prefs.SpectroEdge2Device && prefs.DradeVioDevice && !prefs.DatacolorPSeriesDevice)
                    prefs.DefaultDeviceSelected = 5;
                else if (!prefs.SpectroDensDevice && !prefs.SpectroEdgeDevice && !prefs.SpectroEdge2Device && !prefs.DradeVioDevice && prefs.DatacolorPSeriesDevice)
                    prefs.DefaultDeviceSelected = 6;
            }
            else
            {
                prefs.SpectroDensDevice = true;
                prefs.SpectroEdgeDevice = false;
                prefs.DefaultDeviceSelected = 1;
            }

        }

        public bool AllowMultipleDevices => true;

        /// <summary>
        /// Initializes the global preferences with default values or 
        /// returns a list of global preferences from the server
        /// </summary>
        /// <returns>A list of GlobalPreference objects, or default objects if there was a problem retrieving data from the server.</returns>
        public GlobalPreference GetGlobalPreference(bool useDefaultSettings = false, bool refresh = false)
        {
            // LastError is cleared first, so after the call a non-empty LastError means this load
            // failed.
            this.LastError = string.Empty;
            try
            {
                GlobalPreference gpref = null;
                // Default settings bypass both the server and m_globalPrefs, leaving the cache
                // untouched.
                if (useDefaultSettings)
                {
                    gpref = new GlobalPreference();
                }
                else
                {
                    // Loads from the server only when nothing is cached or refresh is true;
                    // otherwise the cached object is reused.
                    if (m_globalPrefs == null || refresh)
                    {
                        UserProxy.Online(m_chromaQA, "GetGlobalPreference");
                        m_globalPrefs = GlobalPreferenceProxy.Select(m_chromaQA);
                    }

                    gpref = m_globalPrefs;
                }

                // If the proxy returned null, validatePrefs throws on the first member access. The
                // catch below then returns a default object, while m_globalPrefs stays null.
                validatePrefs(ref gpref);
                // The four process and spot CMC and DE2000 defaults on Job are pushed from the
                // validated result, including on the default-settings path.
                Job.SetDefaultProcessCMCRatio(gpref.ProcessCMCRatio);
                Job.SetDefaultProcessLCHFactors(gpref.ProcessDE2000KFactors);
                Job.SetDefaultSpotCMCRatio(gpref.SpotCMCRatio);
                Job.SetDefaultSpotLCHFactors(gpref.SpotDE2000KFactors);

                return gpref;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;
            }
            // The fallback object is not passed through validatePrefs and does not update the Job
            // defaults.
            return new GlobalPreference();
        }

        /// <summary>
        /// Updates the global preferences.
        /// </summary>
        /// <param name="myGlobalPreference">The GlobalPreference object to save.</param>
        /// <returns>True for success, otherwise false.</returns>
        public bool UpdateGlobalPreference(GlobalPreference myGlobalPreference)
        {
            // After the update it reselects from the server, so the cache holds what the server
            // stored rather than the caller's object, and the Job defaults come from that copy. If
            // the update succeeds but the reselect throws, the method returns false even though
            // the server already changed.
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateGlobalPreference");
                GlobalPreferenceProxy.Update(m_chromaQA, myGlobalPreference);
                m_globalPrefs = GlobalPreferenceProxy.Select(m_chromaQA);
                Job.SetDefaultProcessCMCRatio(m_globalPrefs.ProcessCMCRatio);
                Job.SetDefaultProcessLCHFactors(m_globalPrefs.ProcessDE2000KFactors);
                Job.SetDefaultSpotCMCRatio(m_globalPrefs.SpotCMCRatio);
                Job.SetDefaultSpotLCHFactors(m_globalPrefs.SpotDE2000KFactors);
                result = true;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;

            }
            return result;
        }

        /// <summary>
        /// Updates the account specific preferences.
        /// </summary>
        /// <param name="accountPreferences">The formatted string contains JobList filter options.</param>
        /// <returns>True for success, otherwise false.</returns>
        public bool UpdateAccountPreferences(string accountPreferences)
        {
            // The preferences string goes to the proxy unchanged. Only m_globalPrefs is reloaded;
            // the Job defaults are not touched here.
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateAccountPreferences");
                GlobalPreferenceProxy.UpdateAccountPreferences(m_chromaQA, accountPreferences);
                m_globalPrefs = GlobalPreferenceProxy.Select(m_chromaQA);
                result = true;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;

            }
            return result;
        }

        #endregion

        # region Tolerance
        /// <summary>
        /// Initializes the global tolerance with default values or 
        /// returns the tolerance from the server.
        /// </summary>
        /// <returns>A GlobalTolerance object, or null if there was a problem retrieving data from the server.</returns>
        public GlobalTolerance GetTolerance(bool useDefaultSettings = false, bool refresh = false)
        {
            // Default settings return a new GlobalTolerance without reading or changing
            // m_globalTolerances. Unlike GetGlobalPreference, a failure returns null, not a
            // default object.
            try
            {
                if (useDefaultSettings)
                {
                    return new GlobalTolerance();
                }

                if (m_globalTolerances == null || refresh)
                {
                    UserProxy.Online(m_chromaQA, "GetTolerance");
                    m_globalTolerances = GlobalToleranceProxy.Select(m_chromaQA);
                }

                return m_globalTolerances;

            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
                return null;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;
                return null;
            }
        }

        /// <summary>
        /// Updates the tolerance.
        /// </summary>
        /// <param name="myTolerance">The GlobalTolerance object to save.</param>
        /// <returns>True for success, otherwise false.</returns>
        public bool UpdateTolerance(GlobalTolerance myTolerance)
        {
            // The cache is only nulled, not reloaded, so the next GetTolerance reads the server
            // again.
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateTolerance");
                GlobalToleranceProxy.Update(m_chromaQA, myTolerance);
                m_globalTolerances = null;
                result = true;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = e.Message;
            }
            return result;
        }
        # endregion

        #region ScoreCards
        /// <summary>
        /// Returns a list of score cards from the server
        /// </summary>
        /// <returns>A list of score cards, or null if there was a problem retrieving data from the server.</returns>
        public ScoreCard[] GetScoreCards(bool refresh = false)
        {
            // Lazy cache: the server is read only when m_scoreCards is null or refresh is true. On
            // failure it returns null and keeps any older cached array.
            try
            {
                if (m_scoreCards == null || refresh)
                {
                    UserProxy.Online(m_chromaQA, "GetScoreCards");
                    m_scoreCards = ScoreCardProxy.SelectAll(m_chromaQA);
                }

                return m_scoreCards;

            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
                return null;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;
                return null;
            }
        }

        /// <summary>
        /// Creates a new score card on the server.
        /// </summary>
        /// <param name="myScoreCard">The ScoreCard object to create.</param>
        /// <returns>True for success, otherwise false.</returns>
        public bool AddScoreCard(ScoreCard myScoreCard)
        {
            // The id returned by ScoreCardProxy.Add is discarded. Callers that need it must reload
            // with GetScoreCards, which the cleared cache forces anyway.
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "AddScoreCard");
                int id = ScoreCardProxy.Add(m_chromaQA, myScoreCard);
                m_scoreCards = null;
                result = true;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;

            }
            return result;
        }

        /// <summary>
        /// Deletes a score card from the server.
        /// </summary>
        /// <param name="scoreCardId">The Id value of the score card to be deleted.</param>
        /// <returns>True for success, otherwise false.</returns>
        public bool DeleteScoreCard(int scoreCardId)
        {
            // Clears the whole score card cache rather than removing one entry, so the next
            // GetScoreCards re-reads the full list.
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "DeleteScoreCard");
                ScoreCardProxy.Delete(m_chromaQA, scoreCardId);
                m_scoreCards = null;
                result = true;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;

            }
            return result;
        }

        /// <summary>
        /// Updates score card info.
        /// </summary>
        /// <param name="myScoreCard">The ScoreCard object to update.</param>
        /// <returns>True for success, otherwise false.</returns>
        public bool UpdateScoreCard(ScoreCard myScoreCard)
        {
            // Like the other score card writes, returns true only when neither proxy call threw.
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateScoreCard");
                ScoreCardProxy.Update(m_chromaQA, myScoreCard);
                m_scoreCards = null;
                result = true;

            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }
        # endregion

        #region ColorBars

        /// <summary>
        /// Adds a color bar to the server.
        /// </summary>
        /// <param name="cbar">ColorBar to add (color bar id must be valid).</param>
        /// <returns>Added color bar id if successful, otherwise -1.</returns>
        public int AddColorBar(ColorBar cbar)
        {
            // Stamps ClientLastModified, adds the bar and writes the returned id back into the
            // caller's object. It then reads the server's copy back and appends that copy, not the
            // caller's object, to ColorBarList. If Add succeeds but Select throws, the new id is
            // still returned and LastError is set, but the bar is missing from ColorBarList.
            int result = -1;
            try
            {
                UserProxy.Online(m_chromaQA, "AddColorBar");
                // SpecifyKind keeps the local clock reading and marks it Unspecified instead of
                // Local.
                cbar.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
                result = ColorBarProxy.Add(m_chromaQA, cbar);
                cbar.Id = result;
                // Rebinding cbar changes only the local variable; the caller's object keeps just
                // the new Id and timestamp.
                cbar = ColorBarProxy.Select(m_chromaQA, result);
                ColorBarList.Add(cbar);
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }

        /// <summary>
        /// Updates the bar on the server, reads it back and replaces the list entry that has the
        /// same Id. If no entry matches, the list is left unchanged and the method still returns
        /// true.
        /// </summary>
        public bool UpdateColorBar(ColorBar cbar)
        {
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateColorBar");
                cbar.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
                ColorBarProxy.Update(m_chromaQA, cbar);
                cbar = ColorBarProxy.Select(m_chromaQA, cbar.Id);
                result = true;

                // update cbar in color bar list
                for (int i = 0; i < ColorBarList.Count; i++)
                {
                    if (ColorBarList[i].Id == cbar.Id)
                    {
                        ColorBarList[i] = cbar;
                        break;
                    }
                }
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }

        /// <summary>
        /// Removes only the first list entry with the given Id; the break also keeps the index
        /// valid after RemoveAt.
        /// </summary>
        public bool DeleteColorBar(int cbarId)
        {
            bool result = false;
            try
            {
                UserProxy.Online(m_chromaQA, "DeleteColorBar");
                ColorBarProxy.Delete(m_chromaQA, cbarId);
                result = true;

                // remove from color bar list
                for (int i = 0; i < ColorBarList.Count; i++)
                {
                    if (ColorBarList[i].Id == cbarId)
                    {
                        ColorBarList.RemoveAt(i);
                        break;
                    }
                }
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }

        /// <summary>
        /// Asks the server for the lock holder with LockProperty.Status and treats any non-empty
        /// result as locked. Errors also return false, so callers can tell a failure from an
        /// unlocked bar only through LastError.
        /// </summary>
        public bool GetColorBarLocked(int id)
        {
            bool locked = false;
            try
            {
                locked = false;
                var lockedBy = ColorBarProxy.LockedBy(m_chromaQA, id, LockProperty.Status);
                if (lockedBy.Length > 0)
                {
                    locked = true;
                }
                return locked;
            }
            catch (TimeoutException te)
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
        /// Uses the same LockedBy call with Lock or Unlock and ignores what it returns. True only
        /// means that no exception was thrown.
        /// </summary>
        public bool SetColorBarLocked(int id, bool locked)
        {
            bool result = false;
            try
            {
                LockProperty lockVal = locked ? LockProperty.Lock : LockProperty.Unlock;
                ColorBarProxy.LockedBy(m_chromaQA, id, lockVal);
                result = true;
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }
        #endregion

        #region Users

        /// <summary>
        /// Returns whatever UserProxy.ForceLogout returns, or -1 if either call throws.
        /// </summary>
        public int ForceLogout(int userId)
        {
            int result = -1;
            try
            {
                UserProxy.Online(m_chromaQA, "ForceLogout");
                result = UserProxy.ForceLogout(m_chromaQA, userId);
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }

        /// <summary>
        /// Takes the physical address of the first entry from GetAllNetworkInterfaces;
        /// PhysicalAddress.ToString gives the hex digits with no separators. If there are no
        /// interfaces, it returns an empty string, which is still sent with authentication.
        /// </summary>
        private string GetMacAddress()
        {
            string macAddr = string.Empty;
            System.Net.NetworkInformation.NetworkInterface[] allNetworkInterfaces =
                System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

            if (allNetworkInterfaces.Count() > 0)
            {
                macAddr = allNetworkInterfaces[0].GetPhysicalAddress().ToString();
            }

            return macAddr;
        }

        /// <summary>
        /// Checks credentials without changing User, m_chromaQA.UserId, the caches or LastError;
        /// any message goes only to the out parameter. Any exception during authentication gives
        /// "Login failed. Invalid server address." followed by the exception text.
        /// </summary>
        public bool CheckIfValidUser(string userName, string password, out String newErrorMessage)
        {
            newErrorMessage = string.Empty;
            bool result;
            User user = new User();
            user.AuthorizationStatus = AuthorizationResult.Failed;
            var MacAddr = GetMacAddress();
            try
            {
                user = UserProxy.Authenticate(m_chromaQA, userName, password, MacAddr);
            }
            catch (Exception ex)
            {
                user.AuthorizationStatus = AuthorizationResult.Error;
                newErrorMessage = "Login failed. Invalid server address.";
                newErrorMessage += "\n\n" + ex.Message;
                return false;
            }
            if (user.AuthorizationStatus == AuthorizationResult.OK)
                result = true;
            else
            {
                // Maps each non-OK status to a message: Failed gives the bad-credentials text,
                // AlreadyLoggedOn gives the already-logged-in text, and any other status gives the
                // generic login failure.
                if (user.AuthorizationStatus == AuthorizationResult.Failed)
                    newErrorMessage = StringConstants.InvalidUserNamePassword;
                else if (user.AuthorizationStatus == AuthorizationResult.AlreadyLoggedOn)
                    newErrorMessage = StringConstants.UserAlreadyLoggedIn;
                else
                    newErrorMessage = StringConstants.LoginFailed;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Logs in a user to the server.
        /// </summary>
        /// <param name="userName">The user's name.</param>
        /// <param name="password">The user's password.</param>
        /// <returns>True for success, otherwise false.</returns>
        public bool LogIn(string userName, string password)
        {
            bool result = false;
            // User is reset before authenticating. If the call throws before a successful
            // login, User is set back to null, so IsConnected returns false.
            User = new User();
            // The placeholder is replaced by the server's object on success, and is set back to
            // null by the catch blocks below if authentication throws.
            User.AuthorizationStatus = AuthorizationResult.Failed;
            var MacAddr = GetMacAddress();
            try
            {
                // If the server returns null, reading AuthorizationStatus throws. The general
                // catch then leaves User null, so IsConnected reports false.
                User = UserProxy.Authenticate(m_chromaQA, userName, password, MacAddr);

                if (User.AuthorizationStatus == AuthorizationResult.OK)
                {
                    // The new user's id is stored on m_chromaQA, and the plain password is kept on
                    // User after a successful login.
                    m_chromaQA.UserId = User.Id;
                    User.Password = password;
                    // Clear jobs taken from the previous user
                    clearJobsList();
                    // Every per-user cache and list is emptied before anything new is loaded, so
                    // nothing from the previous account is served to this one.
                    ClearColorLibrariesList();
                    ClearColorBarsList();
                    m_customJobFields = null;
                    m_customColorFields = null;
                    m_globalTolerances = null;
                    m_globalPrefs = null;
                    m_scoreCards = null;
                    m_usersForQuery = null;

                    // Refills m_globalPrefs and the Job defaults for the new user; the returned
                    // object is not used. A failure here only sets LastError, because
                    // GetGlobalPreference catches its own exceptions, so the login still succeeds.
                    GlobalPreference tmpPrefs = GetGlobalPreference(false);
                    result = true;
                    // Access Manager logic
                    if (UserChanged != null)
                        UserChanged(this, new EventArgs());
                }
                else
                {
                    if (User.AuthorizationStatus == AuthorizationResult.Failed)
                        LastError = StringConstants.InvalidUserNamePassword;
                    else if (User.AuthorizationStatus == AuthorizationResult.AlreadyLoggedOn)
                        LastError = StringConstants.UserAlreadyLoggedIn;
                    else
                        LastError = StringConstants.LoginFailed;
                }
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
                // User is dropped only if it never reached OK. If a UserChanged handler throws
                // after a successful authentication, User stays set even though LogIn returns
                // false.
                if (User != null && User.AuthorizationStatus != AuthorizationResult.OK)
                    User = null;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
                if (User != null && User.AuthorizationStatus != AuthorizationResult.OK)
                    User = null;
            }
            return result;
        }

        /// <summary>
        /// Logs out a user from the server
        /// </summary>
        /// <param name="userId">The ID of the user to log out.</param>
        /// <returns>True for success, otherwise false.</returns>
        public bool LogOut(int userId)
        {
            // A userId of -1 skips every server call but still saves the user settings. Otherwise
            // it closes any open Pantone_Live handles for both app ids, then calls ForceLogout and
            // Logout. A timeout leaves the result true, while other exceptions return false. User
            // itself is cleared by Disconnect, not here.
            bool result = true;

            try
            {

                if (userId != -1)
                {
                    UserProxy.Online(m_chromaQA, "LogOut");
                    if (Pantone_Live.PantoneLiveUserLoggedIn)
                    {
                        Pantone_Live.CloseHandle(Pantone_Live.CurrentPantoneHandle);
                        Pantone_Live.ExitPL(Pantone_Live.CurrentPantoneHandle, Pantone_Live.AppIDChroma);
                    }
                    if (Pantone_Live.PantoneLiveUserLoggedInSpectroDens)
                    {
                        Pantone_Live.CloseHandle(Pantone_Live.CurrentPantoneHandleSpectroDens);
                        Pantone_Live.ExitPL(Pantone_Live.CurrentPantoneHandleSpectroDens, Pantone_Live.AppIDSpectroDens);
                    }
                    UserProxy.ForceLogout(m_chromaQA, userId);
                    UserProxy.Logout(m_chromaQA, userId);
                }
                // Runs even when userId is -1, but is skipped if any call above throws.
                telraLor.Properties.Settings.UserSettings.Save();
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                result = false;
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }

        /// <summary>
        /// Establishes a connection with the database
        /// </summary>
        /// <param name="addr">The server address.</param>
        /// <param name="user">The user name.</param>
        /// <param name="pw">The user password.</param>
        /// <returns>True for success, otherwise false.</returns>
        public bool Connect(String addr, String user, String pw)
        {
            // User is nulled first, so IsConnected is false during the attempt. The address and
            // the encrypted credentials are stored on m_chromaQA before LogIn, which receives the
            // plain text.
            bool result = false;
            try
            {
                User = null;
                m_chromaQA.Location = addr;
                m_chromaQA.Password = EncryptDecrypt.AES_Encrypt(pw);
                m_chromaQA.UserName = EncryptDecrypt.AES_Encrypt(user);

                result = LogIn(user, pw);

                // A failed login is turned into an exception carrying LastError; the catch writes
                // the same text back, so LastError holds LogIn's message.
                if (!result)
                    throw new Exception(LastError);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LastError = e.Message;
            }
            return result;
        }
        /// <summary>
        /// Returns true if the database is connected, otherwise false.
        /// </summary>
        public bool IsConnected()
        {
            // No server call is made; a User left over after a dropped connection still counts as
            // connected.
            return User != null;
        }
        /// <summary>
        /// Logs out the current user and clears connection information.
        /// </summary>
        /// <returns>True</returns>
        public bool Disconnect()
        {
            // With no User, it returns true without any server call. Otherwise it returns LogOut's
            // result and clears User even when LogOut fails.
            bool result = true;
            if (User != null)
            {
                result = LogOut(User.Id);
                User = null;
            }
            return result;
        }

        /// <summary>
        /// Gets the user ID from the username and password.
        /// This method does not require a database connection.
        /// </summary>
        /// <param name="userName">The case sensitive username.</param>
        /// <param name="pw">The case sensitive password.</param>
        /// <returns>An integer for the user's ID, if found.  If not found, the value is -1.
        /// <para>Set LastError on exception.</para></returns>
        public int SelectUserIdFromLoginCredentials(String userName, String pw)
        {
            // A null or empty name or password returns -1 at once, without touching the server or
            // LastError. Otherwise it goes through m_chromaQA like every other call.
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(pw))
                return -1;

            int result = -1;
            try
            {
                UserProxy.Online(m_chromaQA, "SelectUserIdFromLoginCredentials");
                result = UserProxy.SelectUserIdFromLoginCredentials(m_chromaQA, userName, pw);
            }
            catch (TimeoutException te)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception e)
            {
                LastError = ERROR_MESSAGE + e.Message;
            }
            return result;
        }

        /// <summary>
        /// Joins the group names with commas; for example names A and B give "A,B", and an empty
        /// array gives "". TrimEnd removes every trailing comma, including any at the end of the
        /// last name itself.
        /// </summary>
        public static string GroupsToCSVString(Group[] grps)
        {
            string csv = "";

            for (int i = 0; i < grps.Length; i++)
            {
                csv += grps[i].Name;
                csv += ",";
            }

            csv = csv.TrimEnd(',');

            return csv;
        }

        /// <summary>
        /// Filters a list of CSV groups to include only ones that the logged in user can access.
        /// 
        /// If the current user is NULL, it returns a default empty string.
        /// </summary>
        /// <param name="csvGroups">A comma delineated string list of Group names defining who could
        /// access a certain piece of information.</param>
        /// <returns>A CSV string with entries that at minimum overlap with the current user's
        /// groups.</returns>
        public static string FilterCSVGroupsForUser(string csvGroups)
        {
            // Splits csvGroups on commas and keeps each entry that JobFilterDlg.StringsOverlap
            // matches against the current user's group names. The kept entries are rejoined with
            // commas, so duplicates stay. For example "A,B,C" where only B and C match builds
            // "B,C," and returns "B,C".
            string retVal = string.Empty;

            // Loop through the CSV seperated names and see if they overlap with the user's groups.
            User cUser = GlobalChromaDatabase.User;
            // The group names come from the static GlobalChromaDatabase.User, not from this
            // instance's User.
            string[] strArrGroups = new string[cUser.Groups.Length];

            for (int ii = 0; ii < strArrGroups.Length; ii++)
                strArrGroups[ii] = cUser.Groups[ii].Name;

            // Entries are not trimmed before matching or appending; only the ends of the final
            // string lose commas and spaces.
            string[] strArrCsvGroups = csvGroups.Split(',');
            foreach (string strCsvGrp in strArrCsvGroups)
            {
                // Case-insensitive comparisons. Used to simply get the strings, but it broke UPPER and lower case compares.
                if (JobFilterDlg.StringsOverlap(strCsvGrp, strArrGroups))
                {
                    retVal += strCsvGrp;
                    retVal += ",";
                }
            }

            // 2) Clean up the trailing "," at the end.
            return retVal.Trim(new char[] { ',', ' ' });
        }


        #endregion
    }
}
