/*
 * Wraps remote data access around a single ChromaQA context object, which every proxy call in this
 * class receives, and adds caching, wait dialogs and error capture to those calls. A shared
 * instance is created on first access, and setters change the account and location on the context
 * that later calls use. Loaders fetch color bars, job batches and single jobs, then patch old or
 * zero values (modification dates, CMC ratios, report metrics) before storing the results in
 * public properties. Most failures end up in LastError, either through the HandleErrors wrappers
 * or through local catch blocks, so callers check return values and LastError. Static helpers
 * convert between vision-system patch shapes and color objects and rebuild color bars from
 * regions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zalterix.Object;
using telraLor.Properties;
using Zalterix.Vision.Data;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;
using Zalterix.Proxy;
using System.Runtime.InteropServices;
using telraLor.Strings;
using System.Runtime.CompilerServices;
using Zalterix.Utility;
using System.Security.Policy;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Principal;
using Zalterix.ProductRegistration.Data;
using System.Threading.Tasks;
using Zalterix.Object.SmartInk;
using Zalterix.Object.Notification.Teams;
using Color = System.Drawing.Color;


namespace telraLor
{
    public partial class ChromaDatabase
    {
        #region Private Member Vars
        /// <summary>
        /// Set by LoadJobListBatch to the job in a batch flagged as the special TVI curves job;
        /// later batches without such a job leave it unchanged.
        /// </summary>
        public Job CustCurvesJob;
        /// <summary>
        /// Connection context passed to every proxy call here; the constructor creates it, so the
        /// null checks elsewhere only matter if it is later set to null.
        /// </summary>
        private ChromaQA m_chromaQA;
        private ColorLibrary m_plIib;
        /// <summary>
        /// Cleared along with the library list in ClearColorLibrariesList.
        /// </summary>
        private List<InkCorrection> m_stdInkCorrections;
        private List<InkCorrection> m_jobInkCorrectionList;
        private FieldType[] m_customColorFields;
        /// <summary>
        /// Backing field for GlobalChromaDatabase.
        /// </summary>
        private static ChromaDatabase s_dbase;
        /// <summary>
        /// Set once LoadColorBarList has fetched the full list; while true, later calls reuse the
        /// cached bars and skip the server.
        /// </summary>
        private bool m_IsColorBarFullyLoaded;
        /// <summary>
        /// Set when LoadColorBarList fetched a single bar rather than the full list.
        /// </summary>
        private bool m_IsColorBarLiteLoaded;
        private Group[] _groups;
        private OpenColorServerConfig[] m_openColorServerConnections;
        private List<OpenColorServerConfig> m_ocServerConnectionsDB;
        private FieldType[] m_customJobFields;
        private GlobalPreference m_globalPrefs;
        private GlobalTolerance m_globalTolerances;
        private ScoreCard[] m_scoreCards;
        private Job m_TVI_Job;
        private QueryFieldId[] m_usersForQuery;
        private DeviceCalibration m_deviceCalibration;
        /// <summary>
        /// Dropped whenever UserChanged is raised (see OnUserChanged), so that data cached for one
        /// user does not carry over to the next.
        /// </summary>
        private ColorBook[] m_colorantSets;
        public const int MinBaseInks = 2;
        private static ColorObject[] s_defaultProcessColors;
        private static ColorObject[] s_defaultSpotColors;

        #endregion

        /// <summary>
        /// Returns the shared context, creating it if needed, and forces PopulateTimerData off on
        /// every call, including for an existing instance.
        /// </summary>
        public ChromaQA GetChromaQA()
        {
            m_chromaQA = m_chromaQA ?? new ChromaQA();
            m_chromaQA.PopulateTimerData = false;
            return m_chromaQA;
        }

        /// <summary>
        /// Builds any missing pieces on the way down (the context, then its Info), so the product
        /// account info can be set before anything else has run.
        /// </summary>
        public void SetInfo(Zalterix.ProductRegistration.Data.ProductAccountInfo pai)
        {
            m_chromaQA = m_chromaQA ?? new ChromaQA();
            m_chromaQA.Info = m_chromaQA.Info ?? new Info();
            m_chromaQA.Info.ProductAccountInfo = pai;
        }
        /// <summary>
        /// Returns false for a null array; otherwise returns true if at least one feature has the
        /// Demo branch id.
        /// </summary>
        public static bool IsDemoKey(ProductAccountFeature[] productAccountFeatures)
        { 
            return productAccountFeatures != null && productAccountFeatures.Any(productAccountFeature => productAccountFeature.FeatureId == (int)ProductAccount.Branches.Demo);
        }
        #region Event Handlers

        /// <summary>
        /// The constructor subscribes OnUserChanged, so raising this event always clears the cached
        /// colorant sets before other handlers run.
        /// </summary>
        public event EventHandler UserChanged;

        #endregion

        #region Time Out Error Handling

        /// <summary>
        /// Created on first access and returned on every later access; the constructor is public,
        /// so other separate instances can still be made.
        /// </summary>
        public static ChromaDatabase GlobalChromaDatabase
        {
            get
            {
                if (s_dbase == null)
                {
                    s_dbase = new ChromaDatabase();
                }
                return s_dbase;
            }
        }

        /// <summary>
        /// Only GetUserByUserNamePassword calls this before its request; the other wrappers never
        /// reset LastError on success, so an old message stays until it is cleared or overwritten.
        /// </summary>
        public void ClearLastError()
        {
            LastError = string.Empty;
        }

        /// <summary>
        /// Runs the action and turns any failure into LastError: a timeout stores TIMEOUT_MESSAGE,
        /// and any other exception stores ERROR_MESSAGE followed by its message. With rethrow set,
        /// the bare throw passes the original exception on with its stack trace intact.
        /// </summary>
        private void HandleErrors(Action method, bool rethrow = false, [CallerMemberName]string caller = null)
        {
            try
            {
                method();
            }
            catch (TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
                if (rethrow)
                {
                    throw;
                }
            }
            catch (Exception exception)
            {
                LastError = ERROR_MESSAGE + exception.Message;
                if (rethrow)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Same capture as the void overload, but returns the function's result, or onError after a
        /// swallowed failure; onError defaults to default(T), which is null for reference types
        /// such as User or ColorBar.
        /// </summary>
        private T HandleErrors<T>(Func<T> method, T onError = default, bool rethrow = false, [CallerMemberName] string caller=null)
        {
            try
            {
                return method();
            }
            catch (TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
                if (rethrow)
                {
                    throw;
                }
            }
            catch (Exception exception)
            {
                LastError = ERROR_MESSAGE + exception.Message;
                if (rethrow)
                {
                    throw;
                }
            }
            // Reached only when an exception was caught and rethrow was false.
            return onError;
        }
        #endregion Time Out Error Handling

        #region Alerts
        private AlertMessage LastAlertMessage { get; set; }

        /// <summary>
        /// The dialog is modal, so AlertReceived fires (with a null sender) only after the user
        /// closes it; the message is stored first so that ShowLastAlertMessage can show it again.
        /// </summary>
        public void ShowAlertMessage(AlertMessage alertMessage)
        {
            LastAlertMessage = alertMessage;
            new AlertDisplay(alertMessage).ShowDialog();
            this.AlertReceived?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Does nothing until at least one alert has been shown.
        /// </summary>
        public void ShowLastAlertMessage()
        {
            if (LastAlertMessage != null)
            {
                ShowAlertMessage(LastAlertMessage);
            }
        }

        public bool HasAlert => LastAlertMessage != null;

        public event EventHandler AlertReceived;


        #endregion Alerts

        #region Private Data Access

        /// <summary>
        /// Returns an empty string when the context or its AccountGUID is null, so callers such as
        /// GetChromaVideoAuthLink never get null.
        /// </summary>
        public string AccountID
        {
            get
            {
                return (m_chromaQA?.AccountGUID ?? String.Empty);
            }
        }

        public User User { get; private set; }

        #endregion

        #region Job Data Access

        public JobBatchResults JobBatchResults { get; private set; }

        #endregion

        #region Color Bar Data Access

        public List<ColorBar> ColorBarList { get; private set; }

        /// <summary>
        /// Returns the TVI job id to its -1 "none" value and drops the cached TVI job.
        /// </summary>
        private void clearJobsList()
        {
            m_TVI_JobId = -1;
            m_TVI_Job = null;
        }

        /// <summary>
        /// Nulling the list, not only emptying it, makes the next LoadColorBarList start with a
        /// fresh list.
        /// </summary>
        public void ClearColorBarsList()
        {
            ColorBarList?.Clear();
            ColorBarList = null;
        }

        #endregion Color Bar Data Access

        #region ColorLibrary Data Access

        /// <summary>
        /// Tracks whether the list exists, not whether it has entries; an empty list still counts
        /// as loaded.
        /// </summary>
        public bool ColorLibrariesLoaded => ColorLibraryList!=null;

        /// <summary>
        /// False when no list is loaded; an empty list, or libraries with no books, give true,
        /// because All returns true on an empty sequence.
        /// </summary>
        public bool ColorBooksFullyLoaded => ColorLibraryList?.All(lib => lib.ColorBooks.All(book => book.IsFullyLoaded)) ?? false;

        public List<ColorLibrary> ColorLibraryList { get; private set; }

        /// <summary>
        /// Nulling the list turns ColorLibrariesLoaded back to false; the standard ink corrections
        /// are cleared even if no list was loaded.
        /// </summary>
        public void ClearColorLibrariesList()
        {
            if (ColorLibraryList != null)
            {
                ColorLibraryList.Clear();
                ColorLibraryList = null;
            }
            m_stdInkCorrections.Clear();
        }
        #endregion ColorLibrary Data Access

        #region PantoneLIVE Server Data

        public string PantoneLIVEServer { get; set; }

        #endregion PantoneLIVE Server Data

        #region Locking and Updates of ColorBooks

        List<LockInfo> m_cbookLockList = null;

        #endregion //Locking and Updates of ColorBooks

        public string LastError { get; private set; } = string.Empty;
        private DateTime m_lastOnlineUserCheckTime = DateTime.Now;

        private int m_TVI_JobId = -1; // Track the TVI/Calibration Job stored in the database

        /// <summary>
        /// Starts with a "REMOTE" location at version 5; setChromaQALocation can change the
        /// location later, which changes which training-video endpoint is chosen.
        /// </summary>
        public ChromaDatabase()
        {
            m_chromaQA = new ChromaQA() { Location = "REMOTE", Version = 5 };
            m_stdInkCorrections = new List<InkCorrection>();
            m_jobInkCorrectionList = new List<InkCorrection>();
            UserChanged += OnUserChanged;
        }

        private void OnUserChanged(object sender, EventArgs e)
        {
            m_colorantSets = null;
        }


        #region Training Video Wistia Access Methods

        /// <summary>
        /// Posts the account GUID and current user credentials as JSON and blocks until the
        /// response arrives. On success it returns the response body as text with errorString
        /// empty; on a non-success status it returns null and puts the reason phrase into
        /// errorString. Exceptions are not wrapped, so network failures reach the caller, wrapped
        /// in AggregateException by Wait.
        /// </summary>
        public string GetChromaVideoAuthLink(out string errorString)
        {
            errorString = string.Empty;
            // Create HTTPClient for Wistia Auth Generation URL call
            HttpClient httpClient = new HttpClient();

            // Fill in StringContent for post body.  Use for auth match.
            string postContent = "{\"accountGUID\":\"" + GlobalChromaDatabase.AccountID + "\",\"username\":\"" + GlobalChromaDatabase.User.Name + "\",\"password\":\"" + GlobalChromaDatabase.User.Password + "\"}";

            // The body is sent as UTF-8 with a JSON content type.
            StringContent httpContent = new StringContent(postContent, System.Text.Encoding.UTF8, "application/json");

            // Determine if this is a regular Chroma unit or ABX
            string endpointUrlStr = GetChromaQA().Location.ToLower().Contains("abx") ? TRAINING_VIDEO_ABX_AUTH_GENERATE : TRAINING_VIDEO_AUTH_GENERATE;

            // Add locale
            string endpointUrlLocaleStr = endpointUrlStr + "?locale=" + Settings.UserSettings.Language.ToLower();

            // Wait blocks the calling thread, the UI thread if called from a form, until the POST
            // finishes.
            Task<HttpResponseMessage> responseMsgTask = httpClient.PostAsync(endpointUrlLocaleStr, httpContent);
            responseMsgTask.Wait();
            HttpResponseMessage responseMsg = responseMsgTask.Result;

            // Only 2xx statuses count as success here.
            if (responseMsg.IsSuccessStatusCode)
            {
                Task<string> autGenRespTask = responseMsg.Content.ReadAsStringAsync();
                autGenRespTask.Wait();
                return autGenRespTask.Result;
            }
            else
            {
                Console.WriteLine(responseMsg.ReasonPhrase);
                errorString = responseMsg.ReasonPhrase;
                return null;
            }
        }
        #endregion

        #region SmartInk 2.0
        /// <summary>
        /// Each SmartInk call uses rethrow, so LastError is set and the exception still reaches the
        /// caller; the null onError value is never actually returned.
        /// </summary>
        public SmartInkColorantValidationResponse ValidateColorants(SmartInkColorantValidationRequest request)
        {
            return HandleErrors(() => InkCorrectionProxy.ValidateColorants(m_chromaQA, request), onError: null, rethrow: true);
        }

        public SmartInkResponse RunSmartInk(SmartInkRequest request)
        {
            return HandleErrors(() => InkCorrectionProxy.RunSmartInk(m_chromaQA, request), onError: null, rethrow: true);
        }
        public SpectralEstimationResponse EstimateSpectral(SpectralEstimationRequest request)
        {
            return HandleErrors(() => InkCorrectionProxy.EstimateSpectral(m_chromaQA, request), onError: null, rethrow: true);
        }
        /// <summary>
        /// Failures are recorded in LastError and then rethrown to the caller.
        /// </summary>
        public void PushSmartInkAlert(BaseSmartInkAlertArgs args)
        {
            HandleErrors(() => NotificationProxy.PushSmartInkAlert(m_chromaQA, args), rethrow: true);
        }
        public void PushSmartInkColorantSetValidationAlert(ColorantSetValidationAlertArgs args)
        {
            HandleErrors(() => NotificationProxy.PushSmartInkColorantSetValidationAlert(m_chromaQA, args), rethrow: true);
        }
        #endregion SmartInk 2.0


        /// <summary>
        /// Not rethrown, so failures show up only in LastError. User.Id is read inside the lambda,
        /// so a null User is also caught and recorded there instead of escaping.
        /// </summary>
        public void AddUserInteraction(UserInteraction.Types type)
        {
            HandleErrors(() => UserProxy.AddUserInteraction(m_chromaQA, UserInteraction.GetForType(type, User.Id)));
        }
        /// <summary>
        /// Ignored when the context is null; otherwise later proxy calls use the new account GUID.
        /// </summary>
        public void setAccountGuid(String accountId)
        {
            if (m_chromaQA != null)
            {
                m_chromaQA.AccountGUID = accountId;
            }
        }

        public void setChromaQALocation(String location)
        {
            if (m_chromaQA != null)
            {
                m_chromaQA.Location = location;
            }
        }

        /// <summary>
        /// Returns null when the lookup throws; LastError is cleared first, so a non-empty
        /// LastError afterwards means this call failed.
        /// </summary>
        public User GetUserByUserNamePassword(string username, string password)
        {
            ClearLastError();
            return HandleErrors(()=>UserProxy.GetUser(m_chromaQA, username, password));
        }

        #region Multi-Select
        //This is a very expensive call when called with selected==-1.
        public bool LoadColorBarList(int selected = -1, int scanCount = 0)
        {
            // Set to true as soon as the fetch step succeeds, so a failure while the bars are
            // being processed still returns true, with LastError set and the list possibly only
            // partly rebuilt.
            Boolean ret = false;
            WaitDlg waitDlg = new WaitDlg();

            waitDlg.ProgressBar.Hide();
            waitDlg.Show();
            waitDlg.Message = WaitMessageStrings.LoadingColorBars;

            try
            {
                if (ColorBarList == null)
                    ColorBarList = new List<ColorBar>();

                // Starts from the cached bars, so any path that does not fetch rebuilds the list
                // from what is already there.
                ColorBar[] cbList = ColorBarList.ToArray();
                // Full mode: selected == -1 or scanCount == 0. The server is queried only when the
                // full list has not been loaded yet or the cache is empty; otherwise the cached
                // bars are run through the loop again. If SelectAll returns null, the existing
                // list is left as it was, but the full-load flag is still set.
                if ((selected == -1) || (scanCount == 0))
                {
                    if ((!m_IsColorBarFullyLoaded) || (ColorBarList.Count < 1))
                    {
                        UserProxy.Online(m_chromaQA, "LoadColorBarList");
                        cbList = ColorBarProxy.SelectAll(m_chromaQA);
                    }

                    m_IsColorBarFullyLoaded = true;
                }
                else
                {
                    if (!m_IsColorBarFullyLoaded)
                    {
                        UserProxy.Online(m_chromaQA, "LoadColorBarList");
                        ColorBar singleColorBar = ColorBarProxy.Select(m_chromaQA, selected);
                        m_IsColorBarLiteLoaded = true;

                        if (singleColorBar != null)
                        {
                            cbList = new ColorBar[1];
                            cbList[0] = singleColorBar;
                        }
                    }
                }
                ret = true;

                if (cbList != null)
                {
                    ColorBarList.Clear();

                    for (int i = 0; i < cbList.Length; i++)
                    {
                        // Each bar goes through the same fix-ups as SelectColorBar: row-patch
                        // validation, a modification date before 2010 replaced by the creation
                        // date, and default report metrics. Bars with an empty name are then
                        // dropped.
                        ColorBar.ValidateNumRowPatches(cbList[i]);
                        DateTime lmd = cbList[i].ClientLastModified.Value;
                        if (lmd.Year < 2010)
                            cbList[i].ClientLastModified = new DateTime(cbList[i].CreateDate.Ticks);
                        validateColorBarReportingMetrics(cbList[i]);
                        if (cbList[i].Name.Length > 0)
                        {
                            ColorBarList.Add(cbList[i]);
                        }
                    }
                }
            }
            catch (TimeoutException)
            {
                this.LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                this.LastError = ERROR_MESSAGE + ex.Message;
            }

            // Not in a finally block, but both catch blocks swallow their exceptions, so the
            // dialog is always closed.
            waitDlg.Close();

            return ret;
        }

        /// <summary>
        /// Gives a bar that has no report metrics a default set built from the global preference; a
        /// null bar or existing metrics are left unchanged.
        /// </summary>
        private void validateColorBarReportingMetrics(ColorBar cbar)
        {
            if (cbar == null) return;
            if(cbar.ReportMetrics == null) cbar.ReportMetrics = new ReportMetrics( GetGlobalPreference());
        }

        /// <summary>
        /// Always goes to the server, even if the bar is in ColorBarList; returns null and sets
        /// LastError on failure.
        /// </summary>
        public ColorBar SelectColorBar(int cbId)
        {
            return HandleErrors(() => {

                UserProxy.Online(m_chromaQA, "SelectColorBar");
                ColorBar cbar = ColorBarProxy.Select(m_chromaQA, cbId);
                ColorBar.ValidateNumRowPatches(cbar);
                validateColorBarReportingMetrics(cbar);

                return cbar;
            });
        }

        #endregion

        public bool LoadJobListBatch(Control parent, JobBatchParams jbp)
        {
            Boolean ret = false;
            String waitMessage = string.Empty;
            // Template return type 0 shows the templates message, 1 shows the jobs message, and
            // any other value shows the combined message.
            if (jbp.JobTemplateReturnType == 0)
                waitMessage = MasterLocalizationList.LoadingTemplates;
            else if (jbp.JobTemplateReturnType == 1)
                waitMessage = WaitMessageStrings.LoadingJobs;
            else 
                waitMessage = MasterLocalizationList.LoadingJobsAndTemplates;

            WaitDlg.StartWait(parent, waitMessage);

            try
            {
                // Emptying the jobs before the fetch means a failed fetch leaves JobBatchResults
                // with no jobs, not the previous batch.
                if (JobBatchResults == null)
                    JobBatchResults = new JobBatchResults();
                else
                    JobBatchResults.Jobs = new Job[0];

                UserProxy.Online(m_chromaQA, "LoadJobListBatch");
                JobBatchResults jbr = JobProxy.SelectByBatch(m_chromaQA, jbp);
                jbr.JobBatchParams = jbp;

                if (jbr != null)
                {
                    // The server's TVI job id comes first; any job in the batch flagged as the
                    // special TVI curves job overrides it below, and the last flagged job wins.
                    m_TVI_JobId = jbr.TviCurveJobId;
                }

                Job[] jobList = jbr.Jobs;
                ret = true;

                if (jobList != null)
                {
                    for (int i = 0; i < jobList.Length; i++)
                    {
                        DateTime lmd = jobList[i].ClientLastModified.Value;
                        if (lmd.Year < 2010)
                            jobList[i].ClientLastModified = new DateTime(jobList[i].CreateDate.Ticks);
                        // The TVI curves job is kept aside in CustCurvesJob, and CMC ratio
                        // defaults apply only to ordinary jobs.
                        if (jobList[i].IsSpecialTVICurvesJob == true)
                        {
                            m_TVI_JobId = jobList[i].Id;
                            CustCurvesJob = jobList[i];
                        }
                        else
                        {
                            // A zero CMC ratio entry is replaced by its default, 2.0 for the first
                            // and 1.0 for the second; a stored ratio of 0:0 therefore becomes 2:1,
                            // while nonzero values are kept.
                            if (jobList[i].CMCRatio[0] == 0.0d) jobList[i].CMCRatio[0] = 2.0d;
                            if (jobList[i].CMCRatio[1] == 0.0d) jobList[i].CMCRatio[1] = 1.0d;
                        }
                    }
                }

                // Replaced only when everything above succeeded; on failure the emptied results
                // from the start of the method remain.
                JobBatchResults = jbr;
            }
            catch (TimeoutException)
            {
                this.LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                this.LastError = ERROR_MESSAGE + ex.Message;
            }

            WaitDlg.EndWait();

            return ret;
        }

        /// <summary>
        /// Returns null, with LastError set, if the online check or the query throws.
        /// </summary>
        public DataTable SelectAllJobIdNameList()
        {
            return HandleErrors(() =>
            {
                UserProxy.Online(m_chromaQA, "SelectAllJobIdNameList");
                return JobProxy.SelectAllJobIdNameList(m_chromaQA);
            });
        }

        /// <summary>
        /// Returns the fully prepared job, or null with LastError set if any step throws, including
        /// vision-data errors unless ignoreSpectroEdgeError is set. A wait dialog appears only when
        /// showWait is set and parent is a Form; EndWait is still called in every case.
        /// </summary>
        public Job GetJob(Control parent, int id, bool getScans = true, bool showWait = true, bool ignoreSpectroEdgeError = false, bool gettingTemplate = false)
        {
            string message = string.Empty;
            if (gettingTemplate)
                message = MasterLocalizationList.GettingTemplate;
            else
                message = WaitMessageStrings.GettingJob;

            WaitDlg waitDlg = null;

            if (showWait && (parent != null) && (parent is Form))
                waitDlg= WaitDlg.StartWait(parent, message);

            Stopwatch sw = new Stopwatch ();

            Job job=null;

            try
            {
                DateTime at = DateTime.Now;
                UserProxy.Online(m_chromaQA, "GetJob");
                sw.Restart();
                job = JobProxy.Select(m_chromaQA, id);
                // Logs the fetch time in whole seconds, truncated by the int cast.
                Console.WriteLine (String.Format ("JobProxy.Select took {0:D} secs", (int)sw.Elapsed.TotalSeconds));
                // The steps below repeat the batch loader's fix-ups for a single job: an old
                // modification date becomes the creation date, and zero CMC ratios become 2.0 and
                // 1.0.
                DateTime lmd = job.ClientLastModified.Value;
                if (lmd.Year < 2010)
                    job.ClientLastModified = new DateTime(job.CreateDate.Ticks);
                if (job.CMCRatio[0] == 0.0d) job.CMCRatio[0] = 2.0d;
                if (job.CMCRatio[1] == 0.0d) job.CMCRatio[1] = 1.0d;

                // Metrics and runtime fields are validated and the job's ink corrections cached
                // before any vision work, so these still happen when vision errors are ignored.
                validateJobMetrics(ref job);
                validateFillAtRuntimeInCustomJobFields(ref job);
                DownloadJobInkCorrectionsToCache(job.Id);

                // For vision jobs, the markup data replaces job.ColorBar and rewrites SpectroXML
                // on the job; the returned markup and barcode flag are not used here.
                if (job.IsVisionJob)
                {
                    try
                    {
                        if(waitDlg!=null)
                            waitDlg.Message = WaitMessageStrings.GettingImages;
                        Boolean hasBarCode = false;
                        MarkupFile markupData = getSpectroEdgeData(ref job, out hasBarCode);
                    }
                    catch (Exception e)
                    {
                        // With ignoreSpectroEdgeError set, a job with missing or unreadable vision
                        // data is still returned, keeping the color bar it was loaded with.
                        if (!ignoreSpectroEdgeError)
                        {
                            throw e;
                        }
                    }
                }

                // Runs last, so it applies to whichever color bar the job ends up with, including
                // one rebuilt from markup.
                job.UpdateColorBarFromStandards();

            }
            catch (TimeoutException)
            {
                this.LastError = TIMEOUT_MESSAGE;
                job = null;
            }
            catch (Exception ex)
            {
                this.LastError = ERROR_MESSAGE + ex.Message;
                job = null;
            }

            WaitDlg.EndWait ();

            return job;
        }

        /// <summary>
        /// For each custom field, sets the fill-at-runtime flag when the stored value is the
        /// runtime placeholder or when the field's press-fill flag is set. The flag is only ever
        /// set, never cleared, by this pass.
        /// </summary>
        private void validateFillAtRuntimeInCustomJobFields(ref Job job)
        {
            for (int i = 0; i < job.JobCustomFieldData.FieldTypes.Length; i++)
            {
                FieldType fType = job.JobCustomFieldData.FieldTypes[i];

                string fName = fType.Name;

                string fValue = job.FindFieldValueByNameAndType(fName, fType.JobFieldType);

                if (IsFieldValueFillInAtRunTime(fValue))
                    job.JobCustomFieldData.SetCustomFieldValueFillInAtRunTime(fType, true);
                else if (job.JobCustomFieldData.GetCustomFieldValuePressFill(fType) == true)
                    job.JobCustomFieldData.SetCustomFieldValueFillInAtRunTime(fType, true);
            }
        }

        /// <summary>
        /// Returns a new array; standards with no PantoneColorID are always kept, and those with an
        /// ID are kept only when it is exactly 36 characters long.
        /// </summary>
        private ColorObject[] cleanStandards(Job job)
        {

            List<ColorObject> cStandards = new List<ColorObject>();

            for (int i = 0; i < job.Standards.Length; i++)
            {
                if (!String.IsNullOrEmpty(job.Standards[i].PantoneColorID))
                {
                    // Don't use sets as standards, if a set found we only need one instance - so skip the rest
                    if (job.Standards[i].PantoneColorID.Length == 36)
                        cStandards.Add(job.Standards[i]);
                }
                else
                {
                    cStandards.Add(job.Standards[i]);
                }
            }

            return cStandards.ToArray();
        }

        /// <summary>
        /// Keeps the name stored inside the vision markup equal to the job name. Non-vision jobs,
        /// unreadable markup and names that already match return without changes, so SpectroXML is
        /// reserialized only when the name really changed.
        /// </summary>
        public static void UpdateSpectroEdgeDataForNewJobName(ref Job job)
        {
            if (!job.IsVisionJob) return;
            MarkupFile markupData = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
            if (markupData == null) return;
            if (job.Name == markupData.Name) return;
            markupData.Name = job.Name;
            job.SpectroXML = markupData.SerializeToString();
        }

        /// <summary>
        /// Throws when SpectroXML is empty or cannot be parsed, which GetJob may ignore. Otherwise
        /// it rebuilds job.ColorBar from the markup, copies the job name into it, upgrades old
        /// frequency fields and writes the result back to job.SpectroXML. hasBarCode is always
        /// false on return.
        /// </summary>
        private MarkupFile getSpectroEdgeData(ref Job job, out bool hasBarCode)
        {

            hasBarCode = false;
            MarkupFile markupData = null;

            if (!String.IsNullOrEmpty(job.SpectroXML))
                markupData = MarkupFile.LoadXMLFromDBString(job.SpectroXML);

            if (markupData == null)
            {
                throw new Exception("Job is missing vision system data.");
            }

            job.ColorBar = ColorBarFromMarkup(markupData, job);
            markupData.Name = job.Name;

            //Old data patch: re-arrange a few attributes to new arrangements
            if (markupData.MeasFreqType == 0)
            {
                if (markupData.NumImpressions > 0)
                {
                    markupData.MeasFreqType = 1;
                    markupData.MeasFreq = markupData.NumImpressions;
                }
                else if (markupData.DistanceBetweenMeasures > 0)
                {
                    markupData.MeasFreqType = 2;
                    markupData.MeasFreq = markupData.DistanceBetweenMeasures / 1000;
                }
                else if (markupData.TimeBetweenMeasures > 0)
                {
                    markupData.MeasFreqType = 4;
                    markupData.MeasFreq = 0;
                }
            }
            job.SpectroXML = markupData.SerializeToString();
            return markupData;
        }

        /// <summary>
        /// Builds a process-color object from a patch's 16 color slots. It then reclassifies
        /// substrate, QR-mark, spacer and ignored patches, takes RGB from the job's full-strength
        /// standard of the same color type when one exists, lightens the RGB for tints, and copies
        /// the standard's Lab for solid patches. The job may be null, in which case the patch's own
        /// RGB is used.
        /// </summary>
        public static ColorObject ColorObjectFromPatchObject(PatchObject patchObj, Job job)
        {
            ColorCMYKPlusN ch = new ColorCMYKPlusN();
            ch.Cyan = (double)patchObj.Colors[(int)PatchObject.ColorIndex.C];
            ch.Magenta = (double)patchObj.Colors[(int)PatchObject.ColorIndex.M];
            ch.Yellow = (double)patchObj.Colors[(int)PatchObject.ColorIndex.Y];
            ch.Black = (double)patchObj.Colors[(int)PatchObject.ColorIndex.K];
            ColorCMYKPlusN.ColorType type = ColorCMYKPlusN.ColorType.CMY;

            // Scans the spot slots from P5 up to slot 15, and the first slot with a positive value
            // becomes the single spot color, named after its ColorIndex member; any later spot
            // slots are ignored.
            for (int i = (int)PatchObject.ColorIndex.P5; i < 16; ++i)
            {
                if (patchObj.Colors[i] > 0)
                {
                    // we have a spot color:- do a super hacky thing and ***assume*** there can be only one
                    ch.SpotColors = new ColorCMYKPlusNSpotColor[1];
                    ch.SpotColors[0] = new ColorCMYKPlusNSpotColor();
                    ch.SpotColors[0].Name = ((PatchObject.ColorIndex)i).ToString();
                    ch.SpotColors[0].Percentage = patchObj.Colors[i];
                    break;
                }
            }
            ColorObject colObj = new ColorObject();
            colObj.AddCMYKPlusN(ch);

            colObj.ObjectType = ColorObjectType.ProcessColor;

            //if we have a substrate, set the object type
            if (patchObj.IsSubstrate)
                colObj.ObjectType = ColorObjectType.Substrate;
            else if (patchObj.IsQRMark)
            {
                colObj.ObjectType = ColorObjectType.Undefined;
                colObj.Name = Patch.QRMARK_NAME;
            }
            else if (patchObj.SpacerSize_mm > 0)
            {
                colObj.ObjectType = ColorObjectType.Undefined;
                colObj.Name = Patch.SPACER_NAME;
            }
            else if (patchObj.Ignore)
                colObj.ObjectType = ColorObjectType.Undefined;

            //add the lab
            //  we don't get the rgb from the Region, so ...
            //  ... Let's check for the color in the standards
            ColorObject std = null;
            if (job != null)
            {
                std = job.FindStandardByColorTypeAndDotPercent(colObj.GetColorType(), 100.0);
            }
            byte r, g, b;
            if (std != null && std.RGB != null)
            {
                r = std.GetColor().R;
                g = std.GetColor().G;
                b = std.GetColor().B;
            }
            else
            {
                r = patchObj.RGB[0];
                g = patchObj.RGB[1];
                b = patchObj.RGB[2];
            }

            colObj.SetRgb(r, g, b);

            // A tint's percentage is first rescaled from 0–100 onto 20–100, then used to raise
            // brightness toward white and scale saturation down. For 50%: dotPC becomes
            // 80*50/100+20 = 60, toWhite = 0.4 and toBlue = 0.6, so brightness 0.5 becomes
            // 0.5+0.4*0.5 = 0.7 and saturation is multiplied by 0.6.
            double dotPC = colObj.GetDotPercent();
            if (dotPC > 0 && dotPC < 100)
            {
                //fix the RGB, because otherwise it is sure to be wrong
                double[] hsb = ColorLib.ColorToHSB(Color.FromArgb((int)r, (int)g, (int)b));
                if (dotPC > 0)
                    dotPC = (80 * dotPC / 100) + 20;
                double toWhite = 1.0 - (dotPC / 100.0);
                double toBlue = (dotPC / 100.0);
                hsb[2] += toWhite * (1 - hsb[2]);
                hsb[1] *= toBlue;
                Color c = ColorLib.HSBToColor(hsb[0], hsb[1], hsb[2]);
                colObj.SetRgb((int)c.R, (int)c.G, (int)c.B);
            }

            // dotPC was rescaled only for tints, and tints always land below 100, so Lab is copied
            // only for patches that were exactly 100% to begin with and matched a standard.
            if (std != null && dotPC == 100)
            {
                double[] stdLab = std.GetLab();
                if (stdLab != null)
                {
                    colObj.AddLab(new ColorCIELab(stdLab[0], stdLab[1], stdLab[2]));
                }
            }

            return colObj;
        }

        /// <summary>
        /// The reverse of ColorObjectFromPatchObject: it fills a fresh 16-slot array with CMYK,
        /// taken only when the object has a CMYK+N value, and writes the percentage of the object's
        /// first spot color into the slot for its color type. Any previous colors on the shape are
        /// replaced, even when the object has no CMYK+N value, in which case all slots are zero.
        /// </summary>
        public static void ShapeColorFromColorObject( ColorObject colorObj, ref PatchObject shape )
        {
            // the colors of the Region are stored in an array of 16: CMYK, then the spot colors.
            int[] colors = new int[16];
            if (colorObj.HasColorValueType (ColorValueType.CMYKPlusN)) {
                ColorValue colorValue = colorObj.GetColorValueByType (ColorValueType.CMYKPlusN);
                colors [(int)PatchObject.ColorIndex.C] = (int)colorValue.ColorCMYKPlusN.Cyan;
                colors [(int)PatchObject.ColorIndex.M] = (int)colorValue.ColorCMYKPlusN.Magenta;
                colors [(int)PatchObject.ColorIndex.Y] = (int)colorValue.ColorCMYKPlusN.Yellow;
                colors [(int)PatchObject.ColorIndex.K] = (int)colorValue.ColorCMYKPlusN.Black;
                // Each spot case reads SpotColors[0], so a spot color type requires at least one
                // spot entry on the value; plain CMY types match no case and leave the spot slots
                // at zero.
                switch( colorObj.GetColorType() )
                {
                    case ColorCMYKPlusN.ColorType.P5:
                        colors[(int)PatchObject.ColorIndex.P5] = (int)colorValue.ColorCMYKPlusN.SpotColors[0].Percentage;
                        break;
                    case ColorCMYKPlusN.ColorType.P7:
                        colors[(int)PatchObject.ColorIndex.P6] = (int)colorValue.ColorCMYKPlusN.SpotColors[0].Percentage;
                        break;
                    case ColorCMYKPlusN.ColorType.P6:
                        colors[(int)PatchObject.ColorIndex.P7] = (int)colorValue.ColorCMYKPlusN.SpotColors[0].Percentage;
                        break;
                    case ColorCMYKPlusN.ColorType.P8:
                        colors[(int)PatchObject.ColorIndex.P8] = (int)colorValue.ColorCMYKPlusN.SpotColors[0].Percentage;
                        break;
                    case ColorCMYKPlusN.ColorType.S1:
                        colors[(int)PatchObject.ColorIndex.S1] = (int)colorValue.ColorCMYKPlusN.SpotColors[0].Percentage;
                        break;
                    case ColorCMYKPlusN.ColorType.S2:
                        colors[(int)PatchObject.ColorIndex.S2] = (int)colorValue.ColorCMYKPlusN.SpotColors[0].Percentage;
                        break;
                    case ColorCMYKPlusN.ColorType.S3:
                        colors[(int)PatchObject.ColorIndex.S3] = (int)colorValue.ColorCMYKPlusN.SpotColors[0].Percentage;
                        break;
                    case ColorCMYKPlusN.ColorType.S4:
                        colors[(int)PatchObject.ColorIndex.S4] = (int)colorValue.ColorCMYKPlusN.SpotColors[0].Percentage;
                        break;
                    case ColorCMYKPlusN.ColorType.S5:
                        colors[(int)PatchObject.ColorIndex.S5] = (int)colorValue.ColorCMYKPlusN.SpotColors[0].Percentage;
                        break;
                    case ColorCMYKPlusN.ColorType.S6:
                        colors[(int)PatchObject.ColorIndex.S6] = (int)colorValue.ColorCMYKPlusN.SpotColors[0].Percentage;
                        break;
                    case ColorCMYKPlusN.ColorType.S7:
                        colors[(int)PatchObject.ColorIndex.S7] = (int)colorValue.ColorCMYKPlusN.SpotColors[0].Percentage;
                        break;
                    case ColorCMYKPlusN.ColorType.S8:
                        colors[(int)PatchObject.ColorIndex.S8] = (int)colorValue.ColorCMYKPlusN.SpotColors[0].Percentage;
                        break;
                }
            }
            shape.Colors = colors;
    
            // RGB is written into the shape's existing RGB array, so that array must already hold
            // at least three entries.
            Color c = colorObj.GetColor ();
            shape.RGB [0] = c.R;
            shape.RGB [1] = c.G;
            shape.RGB [2] = c.B;
            shape.IsSubstrate = colorObj.IsSubstrate;
            // A QR mark is an Undefined object carrying the QR mark name; only non-QR shapes get
            // Ignore set, so for QR marks the existing Ignore value is kept.
            shape.IsQRMark = (colorObj.ObjectType == ColorObjectType.Undefined && colorObj.Name == Patch.QRMARK_NAME);
            if ( ! shape.IsQRMark )
                shape.Ignore = (colorObj.ObjectType == ColorObjectType.Undefined);
        }

        /// <summary>
        /// Converts each region patch in order, then lays the patches out in rows. For 12 patches
        /// and 3 columns: 12/3 = 4 across, 3 down, and NumRowPatches = [4, 4, 4]. Integer division
        /// drops any remainder, so 13 patches still give 4 across, and a region with zero columns
        /// throws DivideByZeroException.
        /// </summary>
        public static ColorBar ColorBarFromRegion( Region rgn, Job job )
        {
            List<ColorObject> colorObjects = new List<ColorObject>();
            foreach (PatchObject patchObj in rgn.Patches)
            {
                ColorObject colObj = ColorObjectFromPatchObject(patchObj, job);
                colorObjects.Add(colObj);
            }
            ColorBar colorbar = new ColorBar();

            colorbar.Id = rgn.ColorBarId;
            colorbar.Name = rgn.Description;
            colorbar.Patches = new Patch[colorObjects.Count];
            colorbar.NumPatchesAcross = colorObjects.Count / rgn.NumColumns;
            colorbar.NumPatchesDown = rgn.NumColumns;
            colorbar.NumRowPatches = new int[rgn.NumColumns];
            for (int j = 0; j < rgn.NumColumns; j++)
                colorbar.NumRowPatches[j] = colorbar.NumPatchesAcross;
            //if we have patches, use their dimensions.  We don't have patches for emport from a web form, so must defauilt.
            if( rgn.Patches.Count > 0)
            {
                colorbar.PatchWidth = rgn.PatchHeight_mm;
                colorbar.PatchHeight = rgn.PatchWidth_mm;
            }

            // Spacer patches take their own spacer size as width; every other patch takes the
            // bar's patch width. All patches share the bar height, and the bar length is then
            // computed from those widths.
            for (int i = 0; i < colorObjects.Count; i++)
            {
                colorbar.Patches[i] = new Patch(colorObjects[i]);
                if( rgn.Patches[i].SpacerSize_mm > 0 )
                    colorbar.Patches[i].Width_mm = rgn.Patches[i].SpacerSize_mm;
                else 
                    colorbar.Patches[i].Width_mm = colorbar.PatchWidth;
                colorbar.Patches[i].Height_mm = colorbar.PatchHeight;
            }
            colorbar.Length = colorbar.CalcWidth_mm();
            return colorbar;
        }

        #region ColorBook Locks

        /// <summary>
        /// WinINet call that reports whether the machine currently has an internet connection, with
        /// connection flags returned through the out parameter.
        /// </summary>
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int description, int reservedValue);

        #endregion

    }
}
