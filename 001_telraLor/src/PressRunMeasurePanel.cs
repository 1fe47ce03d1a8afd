/*
 * Runs the press-run measurement screen for one job at a time. It holds the job in m_job and its
 * scans, takes spectral readings from several instrument sources and from SVF hot-folder files,
 * stores each reading in the selected scan, and then refreshes the patch strip, dashboard and
 * analysis tabs from that scan. Readings can arrive on device or timer threads; they are
 * marshalled to the UI thread and passed to handleRef31DataFromHandheldDevice or
 * handleRef31DataFromSVFFile, which call updateFromScan, and updateFromScan reloads every view
 * through LoadFromScan. The entries in scansComboBox match m_job.Scans one-to-one by index, and
 * m_isLoading mutes the selection handlers while those entries are rewritten. Call
 * LoadFromDatabase to set permissions, then InitFromJob to bind a job; the host handles saving,
 * reports and on-the-fly patch edits through the events this panel raises.
 */
using Zalterix.CommonControls.FocusTracking;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Zalterix;
using Zalterix.CommonControls;
using Zalterix.Devices;
using Zalterix.DradeVio;
using Zalterix.Extensions.ColorLib;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using Zalterix.OpenColor;
using Zalterix.Proxy;
using Zalterix.Utility;
using SelmeRia;
using PelvaNix;
using DaldaVex.OmniConnect;
using DaldaVex.OmniConnect.Devices;
using DaldaVex.OmniConnect.Interfaces;
using DaldaVex.WinformsReactivity;
using static telraLor.GUITools;
using Job = PelvaNix.Job;
using Ref31 = PelvaNix.Ref31;
using Scan = PelvaNix.Scan;
using Utility = Zalterix.Utility.Utility;
using ScoreCard = Zalterix.Object.ScoreCard;
using ColorLib = PelvaNix.ColorLib;
using DashboardCellType = Zalterix.Object.DashboardCellType;
using JobType = PelvaNix.JobType;
using PatchType = PelvaNix.PatchType;
using ScoreCardType = PelvaNix.ScoreCardType;

namespace telraLor {
    /// <summary>
    /// Every public Init or Load method replaces the panel's per-job state, so the panel shows and
    /// edits exactly one job at a time.
    /// </summary>
    public class PressRunMeasurePanel : FocusTrackingUserControl {

        // index icon in PressRunMeasurePanel.imageList1;
        const int MAKEREADY_UNDEFINED = -1;
        /// <summary>
        /// These are image indexes into imageList1. They must keep the order in which
        /// InitializeComponent keys the images (pending, pass, fail, five scoring grades, warning),
        /// because tab icons are chosen by these numbers alone.
        /// </summary>
        const int PENDING_IMAGE_INDEX = 0;
        const int PASS_IMAGE_INDEX = 1;
        const int FAIL_IMAGE_INDEX = 2;
        const int COLORDRIVE_FAIL_IMAGE_INDEX = 3;
        const int COLORDRIVE_POOR_IMAGE_INDEX = 4;
        const int COLORDRIVE_SATISFACTORY_IMAGE_INDEX = 5;
        const int COLORDRIVE_GOOD_IMAGE_INDEX = 6;
        const int COLORDRIVE_EXCELLENT_IMAGE_INDEX = 7;
        const int WARNING_IMAGE_INDEX = 8;

        // corresponding tabPages index
        const int DASH_TAB_INDEX = 0;
        /// <summary>
        /// These are the positions of the pages in tabControl2 as the designer lays them out. The
        /// constructor captures m_tabPages in this same order, so these constants index m_tabPages
        /// even after InitFromJob has removed pages from the visible control.
        /// </summary>
        const int SOLIDS_TAB_INDEX = 1;
        const int TINTS_TAB_INDEX = 2;
        const int OVERPRINTS_TAB_INDEX = 3;
        const int GRAYS_TAB_INDEX = 4;
        const int G7_TAB_INDEX = 5;
        const int SUBSTRATE_TAB_INDEX = 6;
        const int SCORECARD_TAB_INDEX = 7;
        const int COLORDRIVE_TAB_INDEX = 8;

        /// <summary>
        /// Patch indexes below zero are sentinels. SUBSTRATE_PATCH selects the separate substrate
        /// patch and NO_PATCH clears every selection; selectPatch handles both cases.
        /// </summary>
        const int SUBSTRATE_PATCH = -1;
        const int NO_PATCH = -2;

        /// <summary>
        /// Holds the patch to reselect when an editable scan is loaded. Only selectPatch and
        /// InitFromJob write it, and LoadFromScan passes it back to selectPatch.
        /// </summary>
        private int m_editPatchIndex = NO_PATCH;

        // scansComboBox.SelectedItem tag
        private struct ScanMenuItem
        {
            /// <summary>
            /// There is one entry per scan, in the same order as m_job.Scans. num is one-based for
            /// display, and canEdit is the only per-scan edit lock the panel checks. Because this
            /// is a struct, a change shows only after the item is copied out, changed and stored
            /// back into scansComboBox.Items.
            /// </summary>
            public int num;
            public string date;
            public string user;
            public string rollNum;
            public string rollDesc;
            public string rollDist;
            public bool canEdit;
            public bool isProduction;
            public bool isOKSheet;
        }

        // moreOptionsComboBox.SelectedItem tag
        // most of the values are fixed, very few of them changes dynamically
        private struct MoreOptionsMenuItem
        {
            /// <summary>
            /// This is also a struct, so setting enabled takes effect only once the changed copy is
            /// written back into moreOptionsComboBox.Items. The draw handler greys out disabled
            /// entries and never highlights them, and the selection handler does not run them.
            /// </summary>
            public bool enabled;
            public string title;
            public Bitmap icon;
        }

        /// <summary>
        /// Signature used when the TD service handlers call themselves again on the UI thread.
        /// </summary>
        private delegate void TDServiceMessageReceivedCallback(object sender, EventArgs e);

        /// <summary>
        /// Positions of the entries in the options menu. They must match the order in which
        /// loadMoreOptionsMenu adds the entries, because both the dispatch switch and
        /// updateControls index Items with these constants.
        /// </summary>
        const int MoreOptions_SetOkSheet = 0;
        const int MoreOptions_AddNoteToScan = 1;
        const int MoreOptions_ExportScanToCXF = 2;
        const int MoreOptions_ExportScanToPQX = 3;
        const int MoreOptions_ExportJobToCSV = 4;
        const int MoreOptions_ExportJobToXML = 5;
        const int MoreOptions_ExportTVICurves = 6;
        const int MoreOptions_OpenReport = 7; 
        const int MoreOptions_MeasurementSettings = 8;
        const int MoreOptions_DisablePatchAlerts = 9;
        
        // public events
        public event EventHandler<bool> SaveClicked;
        /// <summary>
        /// These events notify the host. The panel does not save, report or change patches itself;
        /// it raises these events and the subscriber does the work.
        /// </summary>
        public event EventHandler ScanCountChanged;
        public event EventHandler AddOnTheFlyPatchClicked;
        public event EventHandler DeleteOnTheFlyPatchClicked;
        public event EventHandler EditOnTheFlyPatchClicked;
        public event EventHandler PatchSelectionChanged;
        public event EventHandler OkSheetApplied;
        public event EventHandler SVFJobNameChanged;
        public event EventHandler ReportClicked;

        // contained job
        public Job Job {
            get { return m_job; }
            set { m_job = value; }
        }

        public void SetJobId(int jobId)
        {
            // Changes only the ID on the job object; nothing is reloaded or redrawn.
            m_job.ID = jobId;
        }

        /// <summary>
        /// Read once in the constructor. tryAddNewScan uses its calibration-interval setting and
        /// skips the calibration check when this is null.
        /// </summary>
        GlobalPreference GlobalPrefs;

        // internal data
        bool m_isLoading = false;
        /// <summary>
        /// m_job is the working copy that every edit changes. m_newJob is the other object model
        /// that InitFromJob receives with it, and this panel never writes m_newJob afterwards. Code
        /// paths that need current readings therefore convert m_job again with ObjectConverter.
        /// </summary>
        Job m_job = null;
        Zalterix.Object.Job m_newJob = null;
        /// <summary>
        /// Holds every designer tab page. It lets InitFromJob re-add pages it removed earlier, and
        /// lets the code set a page's icon even while that page is hidden.
        /// </summary>
        TabPage[] m_tabPages = null;
        /// <summary>
        /// All four flags stay false until LoadFromDatabase runs or the user changes. Until then
        /// the panel is view-only and most buttons are disabled.
        /// </summary>
        bool m_canAdd = false, m_canEdit = false, m_canDelete = false, m_canReport = false;
        /// <summary>
        /// Starts empty and is replaced in LoadFromDatabase. It is passed to scoreCardView1 each
        /// time a scan is loaded.
        /// </summary>
        ScoreCard[] m_scoreCards = null;
        /// <summary>
        /// Colour shown on the substrate patch whenever the scan has no paper reading.
        /// </summary>
        Color UNDEFINED_SUBSTRATE_COLOR = Color.White;

        /// <summary>
        /// Set from the global preference in LoadFromDatabase. It only decides whether the G7
        /// formula section appears in the measurement-conditions text.
        /// </summary>
        bool m_useG7DeltaEFormula = false;

        /// <summary>
        /// These fields hold the delegate instances that the constructor attaches to the TD
        /// service's reading and invalid-mode events.
        /// </summary>
        TDEventHandler m_tdRemissionEventHandler = null;
        TDEventHandler m_tdInvalidModeEventHandler = null;
        /// <summary>
        /// Watches the hot folder and raises ScanReceived or Error. InitFromJob binds it to each
        /// job, and updateControls stops it whenever SVF import does not apply.
        /// </summary>
        private SVFImportController m_svfController = null;
        /// <summary>
        /// Indexes of the colour-bar patches that are paper patches. When the list is empty the
        /// separate substrate patch is used instead (see isSubstratePanelNeeded). A reading stored
        /// at any listed index also becomes the scan's PaperRef.
        /// </summary>
        int[] m_paperPatches = null;

        /// <summary>
        /// Stays null when bell.wav is missing next to the executable; completed scans then make no
        /// sound.
        /// </summary>
        private SoundPlayer m_bell = null;
        /// <summary>
        /// Decides which of the gray-balance and G7 tabs InitFromJob may show; None shows neither.
        /// </summary>
        G7Colors.GrayType m_grayType = G7Colors.GrayType.None;
        /// <summary>
        /// Holds the last tab statuses in the order solids, tints, overprints, grays, substrate,
        /// G7, score card. InitFromJob resets it to null.
        /// </summary>
        TriStatus[] m_lastTabStatusValues = null;

        /// <summary>
        /// Patches whose out-of-tolerance alerts the user turned off. Every tab-status calculation
        /// receives this list; InitFromJob clears it and the alerts dialog replaces it.
        /// </summary>
        List<PatchAlertStatus> m_ignorePatches = new List<PatchAlertStatus>();

        /// <summary>
        /// True only while a brand-new scan is being added. The scans-menu selection that follows
        /// reads it, so the views load with isNew set.
        /// </summary>
        bool m_newScan = false;

        /// <summary>
        /// Builds the panel and connects every input source. It does not load a job, so nothing can
        /// be measured until LoadFromDatabase and InitFromJob have run.
        /// </summary>
        public PressRunMeasurePanel()
        {
            InitializeComponent();
            // Draws a light-gray frame just inside the edges of the roll description label.
            rollDescription.Paint += RollDescription_Paint;
            m_ignorePatches = new List<PatchAlertStatus>();

            // The SVF controller starts with the saved hot folder and processed-file option. Later
            // changes reach it through UserSettings_PropertyChanged.
            string hotFolderPath = telraLor.Properties.Settings.UserSettings.SVFHotFolderPath;
            var processedOption = (SVFProcessedFileOptionType)telraLor.Properties.Settings.UserSettings.SVFProcessedOption;
            m_svfController = new SVFImportController(hotFolderPath, processedOption);
            m_svfController.ScanReceived += svfController_ScanReceived;
            m_svfController.Error += svfController_Error;

            // An empty array rather than null, so scoreCardView1 always receives an array, even
            // before LoadFromDatabase runs.
            m_scoreCards = new ScoreCard[] { };

            // beep when complete scan is added
            string wavPath = Path.Combine(Application.StartupPath, "bell.wav");
            // The completion bell is optional; without bell.wav next to the program, m_bell stays
            // null.
            if (File.Exists(wavPath))
            {
                m_bell = new SoundPlayer(wavPath);
            }

            // Subscribes to measurements from the Omni device registry. The handler is removed
            // when the control's handle is destroyed, so the panel stops receiving them once its
            // window is gone.
            Program.OmniRegistry.MeasurementReceived += OmniRegistryOnMeasurementReceived;
            HandleDestroyed += (sender, args) => Program.OmniRegistry.MeasurementReceived -= OmniRegistryOnMeasurementReceived;

            // TD service readings, TD invalid-mode notices and the global spectro's OnMeasure all
            // end either in handleRef31DataFromHandheldDevice or in a warning to the user.
            m_tdRemissionEventHandler = new TDEventHandler(GlobalTDService_RemissionReceived);
            TDService.GlobalTDService.RemissionReceived += m_tdRemissionEventHandler;

            m_tdInvalidModeEventHandler = new TDEventHandler(GlobalTDService_InvalidMode);
            TDService.GlobalTDService.InvalidMode += m_tdInvalidModeEventHandler;

            KonicaSpectro.GlobalKonicaSpectro.OnMeasure += GlobalKonicaSpectro_OnMeasure;

            substratePatch.Click += substratePatch_Click;

            // Takes a snapshot of every designer page before InitFromJob starts removing and
            // re-adding them. The order matches the *_TAB_INDEX constants.
            m_tabPages = new TabPage[tabControl2.TabPages.Count];
            for (int i = 0; i < m_tabPages.Length; i++)
                m_tabPages[i] = tabControl2.TabPages[i];

            // call whenever a color patch is selected by user action or by programatically updating the right panel.
            solidsTabControl1.PatchSelectionChanged += solidsTabControl1_PatchSelectionChanged;
            tintsTabControl1.PatchSelectionChanged += tintsTabControl1_PatchSelectionChanged;
            overprintsTabControl1.PatchSelectionChanged += overprintsTabControl1_PatchSelectionChanged;
            graysTabControl1.PatchSelectionChanged += graysTabControl1_PatchSelectionChanged;
            // A selection in the patch strip is copied into m_editPatchIndex through selectPatch.
            // Export, add, delete and edit requests from the strip are forwarded.
            splitPatchPanel1.SelectionChanged += splitPatchPanel1_SelectionChanged;
            splitPatchPanel1.ExportSelected += splitPatchPanel1_ExportSelected;
            splitPatchPanel1.AddPatchClicked += splitPatchPanel1_AddPatchClicked;
            splitPatchPanel1.DeletePatchClicked += splitPatchPanel1_DeletePatchClicked;
            splitPatchPanel1.EditPatchClicked += splitPatchPanel1_EditPatchClicked;

            colorDriveTabControl1.ColorDriveDataChanged += colorDriveTabControl1_ColorDriveDataChanged;

            // Both combo boxes are owner-drawn so they can show scan details and icons. The mouse
            // wheel is swallowed on both, so scrolling over a closed box cannot change its
            // selection.
            scansComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            scansComboBox.DrawItem += scansComboBox_DrawItem;
            scansComboBox.MouseWheel += scansComboBox_MouseWheel;

            // The options menu must be filled before updateControls runs below, because
            // updateControls casts the menu items found at fixed indexes.
            loadMoreOptionsMenu();
            moreOptionsComboBox.DropDownWidth = 320; // the restricts it to the size of ribbon bar menu
            moreOptionsComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            moreOptionsComboBox.DrawItem += moreOptionsComboBox_DrawItem;
            moreOptionsComboBox.MouseWheel += scansComboBox_MouseWheel;
            // Choosing an option runs its action and then clears the selection (see
            // moreOptionsComboBox_SelectedIndexChanged).
            moreOptionsComboBox.SelectedIndexChanged += moreOptionsComboBox_SelectedIndexChanged;

            // Double-clicking any of the four dashboard cells opens the tab that shows that cell's
            // data in detail.
            dashboardPanel1.DashboardCell1DoubleClicked += dashboardPanel1_DashboardCell1DoubleClicked;
            dashboardPanel1.DashboardCell2DoubleClicked += dashboardPanel1_DashboardCell2DoubleClicked;
            dashboardPanel1.DashboardCell3DoubleClicked += dashboardPanel1_DashboardCell3DoubleClicked;
            dashboardPanel1.DashboardCell4DoubleClicked += dashboardPanel1_DashboardCell4DoubleClicked;

            tviRadioButtonBar.SelectedIndexChanged += TviRadioButtonBar_SelectedIndexChanged;

            // Restores the Lab/LCh choice; index 1 is LCh, matching the button titles set in
            // InitializeComponent. The change handler is attached only after the index is set, so
            // this restore does not save the setting again.
            bool showLCH = telraLor.Properties.Settings.UserSettings.ShowLCH;
            labRadioButtonBar.SelectedIndex = showLCH ? 1 : 0;
            graysTabControl1.ShowLCH = showLCH;
            overprintsTabControl1.ShowLCH = showLCH;
            solidsTabControl1.ShowLCH = showLCH;
            substrateTabControl1.ShowLCH = showLCH;
            labRadioButtonBar.SelectedIndexChanged += LabRadioButtonBar_SelectedIndexChanged;

            UpdateScanNotesButton("");
            
            // When the user changes, the add, edit, delete and report permissions are recomputed.
            ChromaDatabase.GlobalChromaDatabase.UserChanged += GlobalChromaDatabase_UserChanged;

            // Changes to the light-tower and SVF settings are applied while the panel is open.
            telraLor.Properties.Settings.UserSettings.PropertyChanged += UserSettings_PropertyChanged;

            toolTip1.SetToolTip(productionButton, Strings.MessageStrings.ProductionFlagButtonToolTip);
            // Preferences are read once here, and this class never refreshes GlobalPrefs
            // afterwards.
            GlobalPrefs = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference();

            // Sets the button and menu states for the case with no job: most actions are disabled
            // because the scan list is empty and the permission flags are still false.
            updateControls();

            // The save button's state is then set directly from the current user's edit right,
            // replacing what updateControls chose a moment earlier.
            saveButton.Enabled = UserUtils.CanEditPressBranch(ChromaDatabase.GlobalChromaDatabase.User);
        }

        private void RollDescription_Paint(object sender, PaintEventArgs e) {
            e.Graphics.DrawRectangle(Pens.LightGray, new Rectangle(0, 0, rollDescription.Width - 1, rollDescription.Height - 1));
        }

        /// <summary>
        /// Handles a reading from the Omni device registry by reducing it to one 31-value
        /// reflectance block and passing it to handleRef31DataFromHandheldDevice. The reading is
        /// dropped when another panel last had focus, when the device is not enabled for this
        /// program, or when no reflectance can be obtained from it.
        /// </summary>
        private void OmniRegistryOnMeasurementReceived(
            object sender,
            ReadOnlyDictionary<MeasurementType, double[]> e)
        {
            // ensure that unintended input from a device at odd times does not
            // drive changes in the app, and that the currently focused app is where the data input goes too.
            if (!IsLastFocused) {
                return;
            }
            
            // The registry may raise this event on a worker thread. In that case the handler
            // re-runs itself synchronously on the UI thread, and that second call does the work.
            if (InvokeRequired)
            {
                Invoke(new Action(() => OmniRegistryOnMeasurementReceived(sender, e)));
                return;
            }

            try
            {
                // Only IDevice senders are handled; any other sender is ignored.
                if (!(sender is IDevice device))
                    return;
                if (!InstrumentUtils.OmniInstrumentEnabled(device))
                    return;
                
                // One device type is handled first. After the InstrumentUtils check passes, the
                // array stored under the dictionary's first key is used as the reading, whatever
                // that key is.
                if (device is DatacolorPSeries pSeries)
                {
                    if (!InstrumentUtils.OmniColorEnsure(pSeries, e))
                        return;

                    double[] remission = e[e.Keys.First()];
                    handleRef31DataFromHandheldDevice(remission);
                    return;
                }

                // general catch all for every device that doesn't otherwise implement the above special casing
                // the rquest of the job has the illuminat and observer to use, and this extension method will prioritize
                // selecting a Ref31 value, performing a conversion if necessary.
                if (!(device is IZeroFortyFiveDevice convertablelDevice))
                    return;
                // TryGetRef31 picks the data for the job's measurement condition, converting it if
                // needed. A false result drops the reading without telling the user.
                if (!convertablelDevice.TryGetRef31(e, Job.MeasurementCondition, out var remissionValues))
                    return;
                
                handleRef31DataFromHandheldDevice(remissionValues);

            }
            catch (Exception ex)
            {
                // Any failure while storing the reading is shown to the user in a message box
                // instead of being thrown back into the device callback.
                MessageBox.Show(ex.Message, Strings.MasterLocalizationList.MeasurementError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Fills the options menu with all ten entries, each enabled, in the order the
        /// MoreOptions_* constants expect. updateControls later disables entries depending on the
        /// job and the user's permissions.
        /// </summary>
        private void loadMoreOptionsMenu()
        {
            moreOptionsComboBox.Items.Clear();

            MoreOptionsMenuItem item;

            item = new MoreOptionsMenuItem()
            {
                enabled = true,
                title = Strings.MasterLocalizationList.MoreOptions_SetOKSheet,
                icon = Properties.Resources.target
            };
            moreOptionsComboBox.Items.Add(item);

            item = new MoreOptionsMenuItem()
            {
                enabled = true,
                title = Strings.MasterLocalizationList.MoreOptions_AddNoteToScan,
                icon = Properties.Resources.note_icon_small01
            };
            moreOptionsComboBox.Items.Add(item);

            item = new MoreOptionsMenuItem()
            {
                enabled = true,
                title = Strings.MasterLocalizationList.MoreOptions_ExportScanToCXF,
                icon = Properties.Resources.export_file
            };
            moreOptionsComboBox.Items.Add(item);

            item = new MoreOptionsMenuItem()
            {
                enabled = true,
                title = Strings.MasterLocalizationList.MoreOptions_ExportScanToPQX,
                icon = Properties.Resources.ExportPQX
            };
            moreOptionsComboBox.Items.Add(item);

            item = new MoreOptionsMenuItem()
            {
                enabled = true,
                title = Strings.MasterLocalizationList.MoreOptions_ExportJobToCSV,
                icon = Properties.Resources.ExportAll
            };
            moreOptionsComboBox.Items.Add(item);

            item = new MoreOptionsMenuItem()
            {
                enabled = true,
                title = Strings.MasterLocalizationList.MoreOptions_ExportJobToXML,
                icon = Properties.Resources.export_xml
            };
            moreOptionsComboBox.Items.Add(item);

            item = new MoreOptionsMenuItem
            {
                enabled = true,
                title = Strings.MasterLocalizationList.MoreOptions_ExportTVICurves,
                icon = Properties.Resources.export_xml
            };
            moreOptionsComboBox.Items.Add(item);

            item = new MoreOptionsMenuItem()
            {
                enabled = true,
                title = Strings.MasterLocalizationList.MoreOptions_OpenReport,
                icon = Properties.Resources.reports_black18
            };
            moreOptionsComboBox.Items.Add(item);

            item = new MoreOptionsMenuItem()
            {
                enabled = true,
                title = Strings.MasterLocalizationList.MoreOptions_MeasurementSettings,
                icon = Properties.Resources.settings
            };
            moreOptionsComboBox.Items.Add(item);

            item = new MoreOptionsMenuItem()
            {
                enabled = true,
                title = Strings.MasterLocalizationList.MoreOptions_DisableOutOfToleranceAlerts,
                icon = Properties.Resources.stopAlarm_18
            };
            moreOptionsComboBox.Items.Add(item);
        }

        #region user change settings handlers

        /// <summary>
        /// Switches the grays, overprints, solids and substrate tables between Lab and LCh display
        /// (index 1 means LCh) and saves the choice immediately.
        /// </summary>
        private void LabRadioButtonBar_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool showLCH = labRadioButtonBar.SelectedIndex == 1;
            graysTabControl1.ShowLCH = showLCH;
            overprintsTabControl1.ShowLCH = showLCH;
            solidsTabControl1.ShowLCH = showLCH;
            substrateTabControl1.ShowLCH = showLCH;
            telraLor.Properties.Settings.UserSettings.ShowLCH = showLCH;
            telraLor.Properties.Settings.UserSettings.Save();

            measCond.Focus(); // focus moves away from main grid for no reason
        }

        /// <summary>
        /// Switches the tints tab and the dashboard between the two tone-value views; index 1 turns
        /// ShowDotArea on. The wait cursor stays up while both properties are set.
        /// </summary>
        private void TviRadioButtonBar_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            bool showDotArea = tviRadioButtonBar.SelectedIndex == 1;
            tintsTabControl1.ShowDotArea = showDotArea;
            dashboardPanel1.ShowDotArea = showDotArea;
            Cursor = System.Windows.Forms.Cursors.Default;

            measCond.Focus(); // focus moves away from main grid for no reason
        }

        /// <summary>
        /// Opens the measurement settings dialog filled from the user settings. Only OK stores both
        /// values and calls updateControls, because CreateNewScansManually changes which buttons
        /// and patch states apply.
        /// </summary>
        private void SettingsButton_Click(object sender, EventArgs e)
        {
            MeasureSettingsDlg dlg = new MeasureSettingsDlg();
            dlg.MeasureSubstrateBeforeScan = telraLor.Properties.Settings.UserSettings.MeasureSubstrateBeforeEveryScan;
            dlg.CreateNewScansManually = telraLor.Properties.Settings.UserSettings.CreateNewScansManually;
            if (dlg.ShowDialog(TopLevelControl) == DialogResult.OK) {
                telraLor.Properties.Settings.UserSettings.MeasureSubstrateBeforeEveryScan = dlg.MeasureSubstrateBeforeScan;
                telraLor.Properties.Settings.UserSettings.CreateNewScansManually = dlg.CreateNewScansManually;
                telraLor.Properties.Settings.UserSettings.Save();

                updateControls();
            }
        }

        /// <summary>
        /// Readings from the global spectro instance are accepted only when this panel is visible
        /// and its form is the active form, so a background window does not receive them.
        /// </summary>
        private void GlobalKonicaSpectro_OnMeasure(KonicaSpectro sender, double[] ref31)
        {
            if (this == null || this.IsDisposed || !Visible)
                return;

            if (this.TopLevelControl is Form)
                if (Form.ActiveForm != (Form)this.TopLevelControl)
                    return;

            // BeginInvoke queues the work on the UI thread without waiting for it. Errors are
            // shown in a message box rather than thrown back into the device event.
            Action action = () => {
                try
                {
                    handleRef31DataFromHandheldDevice(ref31);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            };
            this.BeginInvoke(action);
        }
        #endregion
        #region more options combobox

        /// <summary>
        /// Runs the action for the chosen menu entry. The selection is first reset to -1 with
        /// m_isLoading set, so the menu never keeps a selected item and the reset does not re-enter
        /// this handler. Disabled entries are ignored after the reset.
        /// </summary>
        private void moreOptionsComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_isLoading) return;
            bool savedIsLoading = m_isLoading;
            m_isLoading = true;

            bool enabled = false;
            int index = -1;
            if (moreOptionsComboBox.SelectedItem is MoreOptionsMenuItem) {
                enabled = ((MoreOptionsMenuItem)moreOptionsComboBox.SelectedItem).enabled;
                index = moreOptionsComboBox.SelectedIndex;
            }

            moreOptionsComboBox.SelectedIndex = -1;

            m_isLoading = savedIsLoading;

            // When the selection is not a menu entry, enabled stays false and no action runs.
            if (enabled) {
                switch (index) {
                    case MoreOptions_SetOkSheet:
                        okSheetButton_Click(sender, e);
                        break;
                    case MoreOptions_AddNoteToScan:
                        ScanNotesButton_Click(sender, e);
                        break;
                    case MoreOptions_ExportScanToCXF:
                        exportCXFButton_Click(sender, e);
                        break;
                    case MoreOptions_ExportScanToPQX:
                        exportPQXButton_Click(sender, e);
                        break;
                    case MoreOptions_ExportJobToCSV:
                        exportCSVButton_Click(sender, e);
                        break;
                    case MoreOptions_ExportJobToXML:
                        exportXMLButton_Click(sender, e);
                        break;
                    case MoreOptions_ExportTVICurves:
                        showExportTviCurvesDlg();
                        break;
                    case MoreOptions_OpenReport:
                        reportButton_Click(sender, e);
                        break;
                    case MoreOptions_MeasurementSettings:
                        SettingsButton_Click(sender, e);
                        break;
                    case MoreOptions_DisablePatchAlerts:
                        showDisablePatchAlertsDlg();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Lets the user choose patches whose out-of-tolerance alerts should be ignored. The OK
        /// result assigns the returned list to m_ignorePatches, and when a scan is selected,
        /// updateScanStatus recalculates every tab icon with that list.
        /// </summary>
        private void showDisablePatchAlertsDlg() {
            var dlg = new PatchAlertsDlg(m_forceMask: false, m_newJob);
            dlg.DisabledPatches = this.m_ignorePatches;
            if (dlg.ShowDialog(TopLevelControl) == DialogResult.OK) {
                // if dlg is used for global prefs, assume OK button should save all changes
                m_ignorePatches = dlg.DisabledPatches;
                if (this.m_job != null && this.scansComboBox.SelectedIndex != -1)
                    updateScanStatus(this.m_job, this.scansComboBox.SelectedIndex, isNewScan: false);
            }
        }

        /// <summary>
        /// Gives the TVI export dialog a fresh conversion of m_job so it sees the current readings.
        /// Nothing else happens here after the dialog closes, whatever its result.
        /// </summary>
        private void showExportTviCurvesDlg() {
            var exportTviDlg = new Zalterix.CommonControls.ExportTVICurves.ExportTviDlg();
            var newJob = ObjectConverter.OldJobToNewJob(m_job);
            exportTviDlg.LoadFromJob(newJob);
            if (exportTviDlg.ShowDialog(TopLevelControl) != DialogResult.OK)
                return;
        }
        #endregion

        #region right panel event handlers

        /// <summary>
        /// This handler and the two below forward the strip's on-the-fly patch requests as this
        /// panel's own events, with this panel as sender; the host makes the change.
        /// </summary>
        void splitPatchPanel1_EditPatchClicked(object sender, EventArgs e)
        {
            EditOnTheFlyPatchClicked?.Invoke(this, EventArgs.Empty);
        }
     
        private void splitPatchPanel1_DeletePatchClicked(object sender, EventArgs e)
        {
            DeleteOnTheFlyPatchClicked?.Invoke(this, EventArgs.Empty);
        }

        private void splitPatchPanel1_AddPatchClicked(object sender, EventArgs e)
        {
            AddOnTheFlyPatchClicked?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region left panel event handlers
        /// <summary>
        /// Dot percentages currently chosen in each dashboard cell. The double-click handlers treat
        /// -1 as "no selection".
        /// </summary>
        public double SelectedDotPercent1 {
            get { return dashboardPanel1.SelectedDotPercentCell1; }
        }
        public double SelectedDotPercent2 {
            get { return dashboardPanel1.SelectedDotPercentCell2; }
        }
        public double SelectedDotPercent3 {
            get { return dashboardPanel1.SelectedDotPercentCell3; }
        }
        public double SelectedDotPercent4 {
            get { return dashboardPanel1.SelectedDotPercentCell4; }
        }
        /// <summary>
        /// Moves from dashboard cell 1 to the tab that holds the same data and asks that tab to
        /// show the matching view. Cell types are grouped by target tab. For the TVI trend view the
        /// tints group also passes cell 1's chosen dot percent, or 0 when the cell has none (-1).
        /// Unknown types do nothing.
        /// </summary>
        private void dashboardPanel1_DashboardCell1DoubleClicked(object sender, EventArgs e) {
            DashboardCellType cellType = dashboardPanel1.ReturnSelectedCell1Type();
            switch (cellType) {
                case DashboardCellType.SolidsTable:
                case DashboardCellType.SolidsDeltaE:
                case DashboardCellType.SolidsDeltaD:
                case DashboardCellType.SolidsSpider:
                case DashboardCellType.SolidsChromaHue:
                case DashboardCellType.SolidsCurves:
                case DashboardCellType.SolidsDeltaETrend:
                case DashboardCellType.SolidsDeltaDTrend:
                case DashboardCellType.SolidsInkCheck:
                    {
                        // Jump to tab
                        string cellTypeString = "solidsPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        solidsTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.TintsTable:
                case DashboardCellType.TintsTVI:
                case DashboardCellType.TintsTVITrend:
                    {
                        // Jump to tab
                        // if the dot size has a current selection, pass the value for cell1
                        string cellTypeString = "tintsPage";
                        double sizeSelection = 0;
                        // Example: a TVI-trend cell showing 50% passes 50; any other tints view,
                        // or a cell reporting -1, passes 0.
                        if (cellType == DashboardCellType.TintsTVITrend && SelectedDotPercent1 != -1) {
                            sizeSelection = SelectedDotPercent1;
                        }
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        tintsTabControl1.SelectNewTab(cellType, sizeSelection);
                    }
                    break;
                case DashboardCellType.OverprintsTable:
                case DashboardCellType.OverprintsDeltaETrend:
                    {
                        // Jump to tab
                        string cellTypeString = "overprintsPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        overprintsTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.GrayBalTable:
                case DashboardCellType.GrayBalDeltaLab:
                case DashboardCellType.GrayBalanceDeltaETrend:
                    {
                        // Jump to tab
                        string cellTypeString = "graysPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        graysTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.G7Table:
                case DashboardCellType.G7HC:
                case DashboardCellType.G7HR:
                case DashboardCellType.G7SC:
                case DashboardCellType.G7CMY100: {
                    var cellCopy = cellType;
                    string cellTypeString = "g7Page";
                    tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    g7TabControl1.SelectNewTab(cellCopy);
                    }
                    break;
                case DashboardCellType.SubstrateTable:
                case DashboardCellType.SubstrateDeltaLab:
                case DashboardCellType.SubstrateDeltaETrend:
                    {
                        // Jump to tab
                        string cellTypeString = "substratePage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        substrateTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.OverprintsChromaHue:
                    {
                        // Jump to tab
                        string cellTypeString = "overprintsPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        overprintsTabControl1.SelectNewTab(cellType);
                    }
                    break;
                // The score card and scoring tabs have no sub-view to choose, so only the selected
                // tab changes.
                case DashboardCellType.ScoreCard:
                    {
                        // Jump to tab
                        string cellTypeString = "scorePage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    }
                    break;
                case DashboardCellType.ColorDriveSummary:
                    {
                        // Jump to tab
                        string cellTypeString = "colorDrivePage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    }
                    break;
                // Vision cell types
                case DashboardCellType.VisionLive: {
                    // Jump to tab
                    string cellTypeString = "visionPage";
                    tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    break;
                }
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the position of the visible tab whose page Name matches, searching tabControl2
        /// as it is now, after InitFromJob removed unused pages. It returns 0, the dashboard, when
        /// the page is hidden. Example: a job without tint patches has no tintsPage, so a tints
        /// cell opens the dashboard while the tints control is still told to switch views.
        /// </summary>
        private int FindTabIndex(String cellType) {
            for (int i = 0; i < tabControl2.TabPages.Count; i++) {
                if (cellType == tabControl2.TabPages[i].Name.ToString()) {
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// Same mapping as the cell 1 handler, using cell 2's type and cell 2's dot percent.
        /// </summary>
        private void dashboardPanel1_DashboardCell2DoubleClicked(object sender, EventArgs e) {
            DashboardCellType cellType = dashboardPanel1.ReturnSelectedCell2Type();
            switch (cellType) {
                case DashboardCellType.SolidsTable:
                case DashboardCellType.SolidsDeltaE:
                case DashboardCellType.SolidsDeltaD:
                case DashboardCellType.SolidsSpider:
                case DashboardCellType.SolidsChromaHue:
                case DashboardCellType.SolidsCurves:
                case DashboardCellType.SolidsDeltaETrend:
                case DashboardCellType.SolidsDeltaDTrend:
                case DashboardCellType.SolidsInkCheck:
                    {
                        // Jump to tab
                        string cellTypeString = "solidsPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        solidsTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.TintsTable:
                case DashboardCellType.TintsTVI:
                case DashboardCellType.TintsTVITrend:
                    {
                        // Jump to tab
                        // if the dot size has a current selection, pass the value for cell2
                        string cellTypeString = "tintsPage";
                        double sizeSelection = 0;
                        if (cellType == DashboardCellType.TintsTVITrend && SelectedDotPercent2 != -1) {
                            sizeSelection = SelectedDotPercent2;
                        }
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        tintsTabControl1.SelectNewTab(cellType, sizeSelection);
                    }
                    break;
                case DashboardCellType.OverprintsTable:
                case DashboardCellType.OverprintsDeltaETrend:
                    {
                        // Jump to tab
                        string cellTypeString = "overprintsPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        overprintsTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.GrayBalTable:
                case DashboardCellType.GrayBalDeltaLab:
                case DashboardCellType.GrayBalanceDeltaETrend:
                    {
                        // Jump to tab
                        string cellTypeString = "graysPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        graysTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.G7Table:
                case DashboardCellType.G7HC:
                case DashboardCellType.G7HR:
                case DashboardCellType.G7SC:
                case DashboardCellType.G7CMY100: {
                    var cellCopy = cellType;
                    string cellTypeString = "g7Page";
                    tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    g7TabControl1.SelectNewTab(cellCopy);
                }
                    break;
                case DashboardCellType.SubstrateTable:
                case DashboardCellType.SubstrateDeltaLab:
                case DashboardCellType.SubstrateDeltaETrend:
                    {
                        // Jump to tab
                        string cellTypeString = "substratePage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        substrateTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.OverprintsChromaHue:
                    {
                        // Jump to tab
                        string cellTypeString = "overprintsPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        overprintsTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.ScoreCard:
                    {
                        // Jump to tab
                        string cellTypeString = "scorePage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    }
                    break;
                case DashboardCellType.ColorDriveSummary:
                    {
                        // Jump to tab
                        string cellTypeString = "colorDrivePage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    }
                    break;
                // Vision cell types
                case DashboardCellType.VisionLive: {
                    // Jump to tab
                    string cellTypeString = "visionPage";
                    tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    break;
                }
                default:
                    break;
            }
        }
        /// <summary>
        /// Same mapping as the cell 1 handler, using cell 3's type and cell 3's dot percent.
        /// </summary>
        private void dashboardPanel1_DashboardCell3DoubleClicked(object sender, EventArgs e) {
            DashboardCellType cellType = dashboardPanel1.ReturnSelectedCell3Type();
            switch (cellType) {
                case DashboardCellType.SolidsTable:
                case DashboardCellType.SolidsDeltaE:
                case DashboardCellType.SolidsDeltaD:
                case DashboardCellType.SolidsSpider:
                case DashboardCellType.SolidsChromaHue:
                case DashboardCellType.SolidsCurves:
                case DashboardCellType.SolidsDeltaETrend:
                case DashboardCellType.SolidsDeltaDTrend:
                case DashboardCellType.SolidsInkCheck:
                    {
                        // Jump to tab
                        string cellTypeString = "solidsPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        solidsTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.TintsTable:
                case DashboardCellType.TintsTVI:
                case DashboardCellType.TintsTVITrend:
                    {
                        // Jump to tab
                        // if the dot size has a current selection, pass the value for cell3
                        string cellTypeString = "tintsPage";
                        double sizeSelection = 0;
                        if (cellType == DashboardCellType.TintsTVITrend && SelectedDotPercent3 != -1) {
                            sizeSelection = SelectedDotPercent3;
                        }
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        tintsTabControl1.SelectNewTab(cellType, sizeSelection);
                    }
                    break;
                case DashboardCellType.OverprintsTable:
                case DashboardCellType.OverprintsDeltaETrend:
                    {
                        // Jump to tab
                        string cellTypeString = "overprintsPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        overprintsTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.GrayBalTable:
                case DashboardCellType.GrayBalDeltaLab:
                case DashboardCellType.GrayBalanceDeltaETrend:
                    {
                        // Jump to tab
                        string cellTypeString = "graysPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        graysTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.G7Table:
                case DashboardCellType.G7HC:
                case DashboardCellType.G7HR:
                case DashboardCellType.G7SC:
                case DashboardCellType.G7CMY100: {
                    var cellCopy = cellType;
                    string cellTypeString = "g7Page";
                    tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    g7TabControl1.SelectNewTab(cellCopy);
                }
                    break;
                case DashboardCellType.SubstrateTable:
                case DashboardCellType.SubstrateDeltaLab:
                case DashboardCellType.SubstrateDeltaETrend:
                    {
                        // Jump to tab
                        string cellTypeString = "substratePage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        substrateTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.OverprintsChromaHue:
                    {
                        // Jump to tab
                        string cellTypeString = "overprintsPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        overprintsTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.ScoreCard:
                    {
                        // Jump to tab
                        string cellTypeString = "scorePage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    }
                    break;
                case DashboardCellType.ColorDriveSummary:
                    {
                        // Jump to tab
                        string cellTypeString = "colorDrivePage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    }
                    break;
                // Vision cell types
                case DashboardCellType.VisionLive: {
                    // Jump to tab
                    string cellTypeString = "visionPage";
                    tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    break;
                }
                default:
                    break;
            }
        }
        /// <summary>
        /// Same mapping as the cell 1 handler, using cell 4's type and cell 4's dot percent.
        /// </summary>
        private void dashboardPanel1_DashboardCell4DoubleClicked(object sender, EventArgs e) {
            DashboardCellType cellType = dashboardPanel1.ReturnSelectedCell4Type();
            switch (cellType) {
                case DashboardCellType.SolidsTable:
                case DashboardCellType.SolidsDeltaE:
                case DashboardCellType.SolidsDeltaD:
                case DashboardCellType.SolidsSpider:
                case DashboardCellType.SolidsChromaHue:
                case DashboardCellType.SolidsCurves:
                case DashboardCellType.SolidsDeltaETrend:
                case DashboardCellType.SolidsDeltaDTrend:
                case DashboardCellType.SolidsInkCheck:
                    {
                        // Jump to tab
                        string cellTypeString = "solidsPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        solidsTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.TintsTable:
                case DashboardCellType.TintsTVI:
                case DashboardCellType.TintsTVITrend:
                    {
                        // Jump to tab
                        // if the dot size has a current selection, pass the value for cell4
                        string cellTypeString = "tintsPage";
                        double sizeSelection = 0;
                        if (cellType == DashboardCellType.TintsTVITrend && SelectedDotPercent4 != -1) {
                            sizeSelection = SelectedDotPercent4;
                        }
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        tintsTabControl1.SelectNewTab(cellType, sizeSelection);
                    }
                    break;
                case DashboardCellType.OverprintsTable:
                case DashboardCellType.OverprintsDeltaETrend:
                    {
                        // Jump to tab
                        string cellTypeString = "overprintsPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        overprintsTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.GrayBalTable:
                case DashboardCellType.GrayBalDeltaLab:
                case DashboardCellType.GrayBalanceDeltaETrend:
                    {
                        // Jump to tab
                        string cellTypeString = "graysPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        graysTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.G7Table:
                case DashboardCellType.G7HC:
                case DashboardCellType.G7HR:
                case DashboardCellType.G7SC:
                case DashboardCellType.G7CMY100:
                    {
                        var cellCopy = cellType;
                        string cellTypeString = "g7Page";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        g7TabControl1.SelectNewTab(cellCopy);
                    }
                    break;
                case DashboardCellType.SubstrateTable:
                case DashboardCellType.SubstrateDeltaLab:
                case DashboardCellType.SubstrateDeltaETrend:
                    {
                        // Jump to tab
                        string cellTypeString = "substratePage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        substrateTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.OverprintsChromaHue:
                    {
                        // Jump to tab
                        string cellTypeString = "overprintsPage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                        overprintsTabControl1.SelectNewTab(cellType);
                    }
                    break;
                case DashboardCellType.ScoreCard:
                    {
                        // Jump to tab
                        string cellTypeString = "scorePage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    }
                    break;
                case DashboardCellType.ColorDriveSummary:
                    {
                        // Jump to tab
                        string cellTypeString = "colorDrivePage";
                        tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    }
                    break;
                // Vision cell types
                case DashboardCellType.VisionLive: {
                    // Jump to tab
                    string cellTypeString = "visionPage";
                    tabControl2.SelectedIndex = FindTabIndex(cellTypeString);
                    break;
                }
                default:
                    break;
            }
        }
        #endregion
        
        #region color drive event handlers
        /// <summary>
        /// Applies setting changes made elsewhere. Any setting whose name starts with LightTower
        /// reloads the selected scan so its views use the new values. SVFEnabled re-checks which
        /// SVF and scan buttons are shown. The hot-folder path and processed-file option go
        /// straight to the SVF controller. Other properties are ignored.
        /// </summary>
        private void UserSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.StartsWith("LightTower"))
            {
                if (scansComboBox.Items.Count > 0)
                {
                    // SelectedIndex may be -1 here; LoadFromScan does nothing for an index out of
                    // range.
                    LoadFromScan(m_job, scansComboBox.SelectedIndex);
                }
            }
            else if (e.PropertyName == "SVFEnabled")
            {
                updateControls();
            }
            else if (e.PropertyName == "SVFHotFolderPath")
            {
                m_svfController.SetHotFolderPath(telraLor.Properties.Settings.UserSettings.SVFHotFolderPath);
            }
            else if (e.PropertyName == "SVFProcessedOption")
            {

                m_svfController.SetProcessedFileOption((SVFProcessedFileOptionType)telraLor.Properties.Settings.UserSettings.SVFProcessedOption);
            }
        }

        private void submitButton_Click(object sender, EventArgs e)
        {
            int currentFormulaScanIndex = scansComboBox.SelectedIndex;
            if (colorDriveTabControl1.SubmitFinalColorDriveScores(currentFormulaScanIndex))
                updateControls();
        }

        /// <summary>
        /// Copies results from the scoring tab into the job. The job-level XML is always copied;
        /// the scan-level data is copied only when the selected index is valid. The handler then
        /// marks that scan dirty, refreshes the tab icon and the dashboard, and locks the scan's
        /// menu entry once its data reaches FINAL.
        /// </summary>
        void colorDriveTabControl1_ColorDriveDataChanged(object sender, EventArgs e)
        {
            // If the sender is a Job, it replaces m_job entirely; any other sender keeps the
            // current job.
            if (sender is Job) // threading param
                m_job = (Job)sender;

            // update job xml and current scan's color drive data
            m_job.ColorDriveXmlT1Response = colorDriveTabControl1.ColorDriveJobData;
            int scanIndex = scansComboBox.SelectedIndex;
            if (scanIndex >= 0 && scanIndex < m_job.ScanCount)
            {
                m_job.Scans[scanIndex].ColorDriveData = colorDriveTabControl1.ColorDriveScanData;
                m_job.Scans[scanIndex].IsDirty = true;
                setColorDriveTabIndicator(calcColorDriveStatus(m_job));

                // updating formula performance
                Zalterix.Object.Job job = ObjectConverter.OldJobToNewJob(m_job);
                // The dashboard receives a fresh conversion because m_job has just changed.
                dashboardPanel1.LoadFromScan(job, m_job, scanIndex, false);
                if (ColorDriveUtils.StateFromScan(m_job.Scans[scanIndex].ColorDriveData) == ColorDriveState.FINAL
                    && scansComboBox.SelectedItem is ScanMenuItem)
                {
                    // Copy, change, store back: ScanMenuItem is a struct, so assigning the changed
                    // item into Items is what removes the pencil icon.
                    ScanMenuItem item = (ScanMenuItem)scansComboBox.SelectedItem;
                    item.canEdit = false;
                    scansComboBox.Items[scansComboBox.SelectedIndex] = item;
                    scansComboBox.Refresh();
                }
                updateControls();
            }
        }
        #endregion

        #region user info event handlers
        /// <summary>
        /// Recomputes the four permission flags for the new user. Button states change only on the
        /// next updateControls call.
        /// </summary>
        void GlobalChromaDatabase_UserChanged(object sender, EventArgs e)
        {
            m_canAdd = UserUtils.CanAddPressBranch(ChromaDatabase.GlobalChromaDatabase.User);
            m_canEdit = UserUtils.CanEditPressBranch(ChromaDatabase.GlobalChromaDatabase.User);
            m_canDelete = UserUtils.CanDeletePressBranch(ChromaDatabase.GlobalChromaDatabase.User);
            m_canReport = UserUtils.CanEnterReportsBranch(ChromaDatabase.GlobalChromaDatabase.User);
        }
        #endregion

        #region drop down menu event handlers
        private void tabControl2_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.State == DrawItemState.Selected)
                e.Graphics.FillRectangle(Brushes.Gray, e.Bounds);
            else
                e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(tabControl2.TabPages[e.Index].Text, tabControl2.TabPages[e.Index].Font, Brushes.Black, e.Bounds, stringFormat);

            int imageIndex = tabControl2.TabPages[e.Index].ImageIndex;
            if (imageIndex >= 0 && imageIndex < tabControl2.ImageList.Images.Count)
            {
                Rectangle rect = new Rectangle(e.Bounds.Right - 20, e.Bounds.Top + (e.Bounds.Height - 18) / 2, 18, 18);
                e.Graphics.DrawImage(tabControl2.ImageList.Images[imageIndex], rect);
            }
        }

        private void scansComboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // turn off the mouse wheel since it clutters the promise feature. existing combobox code was
            // updating the selected index without even displaying the menu options.
            // Related SO issue: http://stackoverflow.com/questions/223374/avoiding-ugly-winforms-combo-box-mouse-wheel-behavior
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Draws one scan entry. From left to right it draws the bold scan number, the date, the
        /// user, the bold roll number and the roll distance, each starting 2 px after the measured
        /// width of the previous text. Up to three 16x16 icons are pinned to the right edge.
        /// </summary>
        private void scansComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            int state = (int)e.State;

            // A row is highlighted when it is selected or hot. The closed box (ComboBoxEdit state)
            // keeps its own background.
            int dropDown = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            int noBkg = (int)DrawItemState.ComboBoxEdit; // this seems to indicate window background should not be filled

            Brush brush = Brushes.Black;
            if ((state & noBkg) == 0)
            {
                if ((state & dropDown) != 0)
                    e.Graphics.FillRectangle(new SolidBrush(Utilities.HiliteColor), e.Bounds);
                else
                    e.Graphics.FillRectangle(new SolidBrush(comboBox.BackColor), e.Bounds);
            }

            if (e.Index >= 0 && e.Index < comboBox.Items.Count && comboBox.Items[e.Index] is ScanMenuItem) {
                Font normalFont = new Font(e.Font, FontStyle.Regular);
                Font boldFont = new Font(e.Font, FontStyle.Bold);
                Font italicFont = new Font(e.Font, FontStyle.Italic);
                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.LineAlignment = StringAlignment.Center;
                
                ScanMenuItem item = (ScanMenuItem)comboBox.Items[e.Index];

                string num = string.Format(Strings.MessageBoxStrings.ScanNumber, item.num);
                Rectangle rect = e.Bounds;
                e.Graphics.DrawString(num, boldFont, brush, rect, stringFormat);
                // Example: if the number text starts at X 0 and measures 60.7 px wide, the date
                // starts at X 62 (60 after truncation, plus the 2 px gap). The width is then
                // reduced so the text still ends at the item's right edge.
                rect.X += (int)e.Graphics.MeasureString(num, boldFont).Width;
                rect.X += 2;
                rect.Width = e.Bounds.Right - rect.Left;

                e.Graphics.DrawString(item.date, normalFont, brush, rect, stringFormat);
                rect.X += (int)e.Graphics.MeasureString(item.date, normalFont).Width;
                rect.X += 2;
                rect.Width = e.Bounds.Right - rect.Left;

                if (!string.IsNullOrEmpty(item.user))
                {
                    e.Graphics.DrawString(item.user, normalFont, brush, rect, stringFormat);
                    rect.X += (int)e.Graphics.MeasureString(item.user, normalFont).Width;
                    rect.X += 2;
                    rect.Width = e.Bounds.Right - rect.Left;
                }

                // Roll distance is drawn only after a roll number, which matches loadScansMenu,
                // where it is filled only when a roll is set.
                if (!string.IsNullOrEmpty(item.rollNum))
                {
                    e.Graphics.DrawString(item.rollNum, boldFont, brush, rect, stringFormat);
                    rect.X += (int)e.Graphics.MeasureString(item.rollNum, boldFont).Width;
                    rect.X += 2;
                    rect.Width = e.Bounds.Right - rect.Left;

                    if (!string.IsNullOrEmpty(item.rollDist))
                    {
                        e.Graphics.DrawString(item.rollDist, normalFont, brush, rect, stringFormat);
                        rect.X += (int)e.Graphics.MeasureString(item.rollDist, normalFont).Width;
                        rect.X += 2;
                        rect.Width = e.Bounds.Right - rect.Left;
                    }
                }

                if (item.canEdit)
                {
                    // draw pencil image
                    Rectangle pencilRect = e.Bounds;
                    // The pencil marks the editable scan. It sits 24 px in from the right edge and
                    // is centred vertically; in a 20 px row it starts 2 px down, since (20 - 16) /
                    // 2 = 2.
                    pencilRect.X = pencilRect.Right - 24;
                    pencilRect.Width = 16;
                    pencilRect.Height = 16;
                    pencilRect.Y += (e.Bounds.Height - pencilRect.Height) / 2;
                    e.Graphics.DrawImage(Properties.Resources.pencil, pencilRect);
                }

                if (item.isProduction)
                {
                    // draw a flag
                    Rectangle flagRect = e.Bounds;
                    // The flag marks a production (not make-ready) scan. It sits 20 px left of the
                    // pencil slot so both can show at once.
                    flagRect.X = flagRect.Right - 44;
                    flagRect.Width = 16;
                    flagRect.Height = 16;
                    flagRect.Y += (e.Bounds.Height - flagRect.Height) / 2;
                    e.Graphics.DrawImage(Properties.Resources.flag, flagRect);
                }

                if (item.isOKSheet)
                {
                    // draw a target
                    Rectangle targetRect = e.Bounds;
                    targetRect.X = targetRect.Right - 66; // 2 pics apart
                    targetRect.Width = 16;
                    targetRect.Height = 16;
                    targetRect.Y += (e.Bounds.Height - targetRect.Height) / 2;
                    e.Graphics.DrawImage(Properties.Resources.target, targetRect);
                }
            }
        }

        /// <summary>
        /// Draws the options menu. The closed box (ComboBoxEdit state) shows only a centred menu
        /// icon, because the selection is always reset to -1 and so no entry text is found. Rows in
        /// the drop-down show the entry title; disabled entries are greyed and never highlighted.
        /// </summary>
        private void moreOptionsComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // http://stackoverflow.com/questions/1327791/owner-drawn-combobox-without-a-group-box
            ComboBox comboBox = (ComboBox)sender;
            int state = (int)e.State;

            int dropDown = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            int noBkg = (int)DrawItemState.ComboBoxEdit; // this seems to indicate window background should not be filled

            string itemText = string.Empty;
            Bitmap itemImage = (state & noBkg) > 0 ? Properties.Resources.hamburger_18 : null;
            bool enabled = true;
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.LineAlignment = StringAlignment.Center;

            if (e.Index >= 0 && e.Index < comboBox.Items.Count)
            {
                if (comboBox.Items[e.Index] is MoreOptionsMenuItem)
                {
                    stringFormat.Alignment = StringAlignment.Near;
                    MoreOptionsMenuItem item = (MoreOptionsMenuItem)comboBox.Items[e.Index];

                    itemText = item.title;
                    enabled = item.enabled;
                }
            }

            if ((state & noBkg) == 0)
            {
                if ((state & dropDown) != 0 & enabled)
                    e.Graphics.FillRectangle(new SolidBrush(Utilities.HiliteColor), e.Bounds);
                else
                    e.Graphics.FillRectangle(new SolidBrush(comboBox.BackColor), e.Bounds);
            }



            if (itemImage != null)
            {
                int imageWidth = Math.Min(e.Bounds.Width, itemImage.Width);
                int imageHeight = Math.Min(e.Bounds.Height, itemImage.Height);
                // Centres the icon. Example: a box 40 px wide with an 18 px icon places it at Left
                // + 20 - 9 = Left + 11; Math.Max keeps the position from going negative.
                int x = Math.Max(0, e.Bounds.Left + e.Bounds.Width / 2 - imageWidth / 2);
                int y = Math.Max(0, e.Bounds.Top + e.Bounds.Height / 2 - imageHeight / 2);

                Rectangle itemRect = new Rectangle(x, y, imageWidth, imageHeight);
                e.Graphics.DrawImage(itemImage, itemRect);
            }

            // Text starts 6 px in and is pushed right past the icon's width when an icon is drawn.
            Rectangle rect = e.Bounds;
            rect.X = e.Bounds.X + 6;
            if (itemImage != null)
                rect.X += itemImage.Width; // scoot the text to the right past the image
            rect.Width = e.Bounds.Width - rect.Left;
            SolidBrush itemColor = new SolidBrush(enabled ? comboBox.ForeColor : Color.Gray);
            e.Graphics.DrawString(itemText, comboBox.Font, itemColor, rect, stringFormat);

        }
        #endregion

        #region update panel UIs
        /// <summary>
        /// Lays out the patch area for a job. When the job needs a separate substrate patch it is
        /// shown and the strip is narrowed; otherwise it is hidden and the strip widens into its
        /// space. The method also places the readyForScan label and selects the first patch to
        /// measure.
        /// </summary>
        void updateSubstratePanel(Job job)
        {
            int firstPatchIndex = calcFirstPatchIndex();
            if (isSubstratePanelNeeded())
            {
                substrateLabel.Show();
                substratePanelBorder.Show();
                // Width is calculated from the current Right before the move, so the strip's right
                // edge stays where it was and only its left edge moves to 6 px past the substrate
                // panel.
                splitPatchPanelBorder.Width = splitPatchPanelBorder.Right - (substratePanelBorder.Right + 6);
                splitPatchPanelBorder.Location = new Point(substratePanelBorder.Right + 6, splitPatchPanelBorder.Location.Y);
               
                if (firstPatchIndex == SUBSTRATE_PATCH)
                {
                    // The substrate is to be read first, so it shows as undefined. The else branch
                    // is reached only when scan 0 has a PaperRef, as calcFirstPatchIndex
                    // guarantees.
                    substratePatch.MeaColor = UNDEFINED_SUBSTRATE_COLOR;           
                }
                else
                {
                    substratePatch.MeaColor = ColorLib.Ref31ToColor(job.Scans[0].PaperRef.Values);
                }
            }
            else
            {
                substrateLabel.Hide();
                substratePanelBorder.Hide();
                splitPatchPanelBorder.Width = splitPatchPanelBorder.Right - substratePanelBorder.Left;
                splitPatchPanelBorder.Location = substratePanelBorder.Location;
            }

            // For a colour bar with several rows, the label sits after the last row's patches.
            // Example: 24 px patches with 10 in that row give Left + 6 + 240; the label is then
            // pulled back if it would run past the strip's right edge.
            if (job.ColorBar.NumRowPatches.Length > 1)
            {
                readyForScan.Left = splitPatchPanel1.Left + 6 + splitPatchPanel1.PatchSize.Width * job.ColorBar.NumRowPatches[job.ColorBar.NumRowPatches.Length - 1];
                if (readyForScan.Right > splitPatchPanel1.Right)
                    readyForScan.Left = splitPatchPanel1.Right - readyForScan.Width;
            }
            else
            {
                readyForScan.Left = splitPatchPanel1.Left + 1;
            }

            selectPatch(firstPatchIndex);
        }

        /// <summary>
        /// Returns SUBSTRATE_PATCH when the separate substrate patch is in use and must be read
        /// first: either the setting asks for it before every scan, or the first scan has no paper
        /// reading yet. In every other case it returns 0, the first strip patch.
        /// </summary>
        int calcFirstPatchIndex()
        {
            if (isSubstratePanelNeeded())
            {
                if (telraLor.Properties.Settings.UserSettings.MeasureSubstrateBeforeEveryScan)
                    return SUBSTRATE_PATCH;

                // Only the first scan's PaperRef counts as "substrate measured".
                bool substrateIsMeasured = m_job.Scans.Length > 0 && m_job.Scans[0].PaperRef != null;

                if (!substrateIsMeasured)
                    return SUBSTRATE_PATCH;
            }

            return 0;
        }

        /// <summary>
        /// Clicking the substrate patch makes it the target of the next reading.
        /// </summary>
        void substratePatch_Click(object sender, EventArgs e)
        {
            selectPatch(SUBSTRATE_PATCH);
        }

        /// <summary>
        /// Turns selection on or off for the substrate patch and the strip together.
        /// </summary>
        void setPatchesSelectable(bool canSelect)
        {
            substratePatch.IsSelectable = canSelect;
            splitPatchPanel1.SetSelectable(canSelect);
        }
       
        /// <summary>
        /// Saves one measured patch of the selected scan as a CxF3 file containing a single library
        /// and a single measurement, named after the patch's colour description. It returns
        /// silently when no job, scan or matching reading exists, and warns the user when the patch
        /// was never measured.
        /// </summary>
        void exportPatch(SplitPatch patch)
        {
            if (!patch.HasMeasuredValue) {
                showMessageBox(Strings.MessageBoxStrings.NoMeasuredValue);
                return;
            }

            int scanIndex = scansComboBox.SelectedIndex;
            int patchIndex = patch.Index;

            if (m_job == null) return;
            if (scanIndex < 0 || scanIndex >= m_job.ScanCount) return;
            if (patchIndex < 0 || patchIndex >= m_job.Scans[scanIndex].Ref31s.Count) return;

            string filePath = string.Empty;
            int idx = 0;
            // The suggested file name uses the one-based patch number; for example, index 4
            // becomes 5.
            if (ShowSaveColorLibraryDialog(TopLevelControl, "CxF3 file|*.cxf", string.Format(Strings.MessageBoxStrings.Samplecxf, patchIndex + 1), ref filePath, ref idx))
            {
                // The reading and the job settings are taken from the export copy of the job, not
                // from m_job.
                Job job = this.getExportPantoneLivejob(this.m_job);
                Zalterix.ZalterixDevices.SDMeasurement cxfMeasurement = ColorLib.NewSDMeasurement();      
                Ref31 ref31 = (Ref31)job.Scans[scansComboBox.SelectedIndex].Ref31s[patchIndex];
                cxfMeasurement.MeasurementCondition = job.MeasurementCondition;
                cxfMeasurement.Illuminant = job.Illuminant;
                cxfMeasurement.Observer = job.Observer;
                cxfMeasurement.RemissionValue = ColorLib.CreateRemission31(ref31.Values, ColorLib.Ref31WaveLengths);
                cxfMeasurement.Name = JobUtils.findColorDescription(job, patchIndex);


                var cxfColorLibraries = new Zalterix.ZalterixDevices.ColorLibraryCollection();
                var cxfColorLibrary = new Zalterix.ZalterixDevices.ColorLibrary();
                cxfColorLibrary.Measurements.Add(cxfMeasurement);
                cxfColorLibraries.Add(cxfColorLibrary);
               
                var cxf3File = new CXF3File(cxfColorLibraries);
                cxf3File.Save(filePath, AppInfo.Product);
            }
        }

        /// <summary>
        /// Applies a selection to both patch displays and stores it in m_editPatchIndex. NO_PATCH
        /// clears both, and the strip receives -1. SUBSTRATE_PATCH selects the substrate patch and
        /// also passes -1 to the strip. Any other value selects that strip patch.
        /// </summary>
        void selectPatch(int patchIndex)
        {
            switch (patchIndex) {
                case NO_PATCH:
                    substratePatch.IsSelected = false;
                    splitPatchPanel1.SelectPatch(-1);
                    break;
                case SUBSTRATE_PATCH:
                    substratePatch.IsSelected = true;
                    splitPatchPanel1.SelectPatch(SUBSTRATE_PATCH);
                    break;
                default:
                    substratePatch.IsSelected = false;
                    splitPatchPanel1.SelectPatch(patchIndex);
                    break;
            }

            m_editPatchIndex = patchIndex;
        }
        #endregion

        #region handle spectro plugged in
        /// <summary>
        /// Takes the TD service's latest reflectance (its Ref31 property) when this panel is
        /// visible in the active form. Calls from other threads re-run themselves synchronously on
        /// the UI thread, and failures are shown in a message box.
        /// </summary>
        void GlobalTDService_RemissionReceived(object sender, EventArgs e)
        {
            if (this == null)
                return;
            if (IsDisposed) return;
            if (!Visible) return;

            if (TopLevelControl is Form)
                if (Form.ActiveForm != (Form) TopLevelControl)
                    return;
            if (InvokeRequired)
            {
                TDServiceMessageReceivedCallback back = new TDServiceMessageReceivedCallback(GlobalTDService_RemissionReceived);
                Invoke(back, new object[]{sender, e});
            }
            else {
                try{
                    handleRef31DataFromHandheldDevice(TDService.GlobalTDService.Ref31);
                }catch(Exception ex){
                    showMessageBox(ex.Message);
                }
            }
        }
        
        /// <summary>
        /// True only when the job's last scan, which need not be the selected one, has readings for
        /// every patch in the strip. False when there is no job or no scan.
        /// </summary>
        bool latestScanIsComplete() {
            if (m_job != null && m_job.Scans.Length > 0)
            {
                return m_job.Scans[m_job.Scans.Length - 1].IsComplete(splitPatchPanel1.PatchCount);
            }
            return false;
        }
        /// <summary>
        /// Main entry point for a reading. It decides which scan and patch receive the reading,
        /// stores it, moves the selection on and reloads the views. In automatic mode it first
        /// creates a new scan when none is selected or the last one is complete. Every 31 values
        /// form one patch; only devices in scan mode and SVF jobs may fill several consecutive
        /// patches at once.
        /// </summary>
        private void handleRef31DataFromHandheldDevice(double[] ref31Values, bool eXact = false) {
            //conditions to create a scan manually
            if (!telraLor.Properties.Settings.UserSettings.CreateNewScansManually) {
                // if no exsiting scans, or the last scan is complete and we have a new spectro measure is gonna automatically create one
                if (this.scansComboBox.SelectedItem == null || latestScanIsComplete())
                {
                    // If tryAddNewScan fails, or if its checks applied device settings or ran a
                    // calibration, the reading in hand is discarded and the next reading goes into
                    // the new scan.
                    bool colorEnsureChangedDevice;
                    bool added = tryAddNewScan(out colorEnsureChangedDevice);
                    if (!added || colorEnsureChangedDevice)
                        return;
                }

            }
            if (scansComboBox.SelectedItem == null)
            {
                showMessageBox(Strings.MessageBoxStrings.StartNewScan);
                return;
            }

            // Only the editable scan, the one with the pencil in the menu, accepts readings.
            if (!canEditSelectedScan()) {
                showMessageBox(Strings.MessageBoxStrings.CannotModifyScan);
                return;
            }

            // A reading needs a target: either the substrate patch or a strip patch must be
            // selected.
            if (!substratePatch.IsSelected && splitPatchPanel1.SelectedPatch() == null) {
                showMessageBox(Strings.MessageBoxStrings.SelectPatchtoReScan);
                return;
            }

            // The scan is taken from m_job by menu index, which relies on the menu and m_job.Scans
            // staying aligned.
            Scan scan = m_job.Scans[scansComboBox.SelectedIndex];
            int scanIndex = scansComboBox.SelectedIndex;
            // Whether the scan was complete before this reading is kept, so the bell and the
            // selection change happen only for the reading that completes the scan, not for
            // rescans of a scan that was already complete.
            bool wasScanCompleteBeforeAddOrEdit = scan.IsComplete(splitPatchPanel1.PatchCount);
            bool isScanComplete = false;
           
            // Example: 93 values make 3 patches; a handheld that is not in SCAN mode keeps only
            // the first.
            int patchCount = ref31Values.Length / 31;
            bool isScanMode = TDService.GlobalTDService.MeasurementMode.ToUpperInvariant() == "SCAN" || m_job.JobType == JobType.SVFImport;
            if (!isScanMode)
                patchCount = Math.Min(patchCount, 1); // only 1 patch could be measured on portable device, even if data block contains multiple curves (e.g. user has rescan mode enabled)

            // A substrate reading becomes the scan's PaperRef. If patches are still missing, the
            // selection then moves to patch 0.
            if (substratePatch.IsSelected) { // add or edit substrate raw density
                scan.PaperRef = new Ref31(ref31Values);
                System.Console.WriteLine("filled in substrate patch   " + Environment.StackTrace);
                substratePatch.MeaColor = ColorLib.Ref31ToColor(scan.PaperRef.Values);
                isScanComplete = scan.IsComplete(splitPatchPanel1.PatchCount);
                
                if (!isScanComplete) {
                    System.Console.WriteLine("now that we have SUBSTRATE measured, select the first color patch.");
                    selectPatch(0); // select first patch on scan panel
                }
            }
            else { // add or edit color raw density
                // fill raw density
                int patchIndex = splitPatchPanel1.SelectedPatch().Index;
                int offset = 0;
                //  if res mode, record multiple patches. else, record one patch
                for (int i = 0; i < patchCount; ++i)
                {
                    // Readings beyond the last strip patch are dropped.
                    if (patchIndex >= splitPatchPanel1.PatchCount)
                        break;
                    // Writing past the stored readings first pads with empty ones. Example: with 2
                    // stored and a target of 5, empty readings are added at 2, 3 and 4, and the
                    // reading is appended at 5.
                    if (patchIndex >= scan.PatchCount)
                    {
                        for (int p = scan.PatchCount; p < patchIndex; p++)
                            scan.AddEmptyRef31();
                        scan.AddRef31(ref31Values, offset);
                    }
                    else
                    {
                        scan.SetRef31(patchIndex, ref31Values, offset);
                    }
                    // A reading stored in a colour-bar paper patch also becomes the scan's
                    // substrate.
                    if (m_paperPatches.Contains(patchIndex))
                    {
                        scan.PaperRef = new Ref31(ref31Values, offset);
                        substratePatch.MeaColor = ColorLib.Ref31ToColor(scan.PaperRef.Values);
                    }
                    // Any new reading clears the scan's stored scoring data.
                    scan.ColorDriveData = String.Empty;

                    offset += 31;
                    ++patchIndex;
                }
            
                splitPatchPanel1.LoadFromScan(scan);

                isScanComplete = scan.IsComplete(splitPatchPanel1.PatchCount);
                // if it's a rescan of a complete job BUT, the scan wasnt complete before we added new data
                if ((!wasScanCompleteBeforeAddOrEdit) && isScanComplete) // alert user of completion, make selection
                {
                    if (m_bell != null)
                        m_bell.Play();
                    // After completion, manual mode clears the selection until the user starts
                    // another scan, and automatic mode selects the patch where the next scan will
                    // start.
                    if (telraLor.Properties.Settings.UserSettings.CreateNewScansManually)
                        selectPatch(NO_PATCH);
                    else
                        selectPatch(calcFirstPatchIndex());
                    // Recorded as one created scan in the user-interaction log.
                    ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(UserInteraction.Types.PRESS_CREATE_SCAN);
                }
                else
                {
                    if (!isScanComplete)
                    {
                        // The scan is still incomplete, so measuring continues at the patch after
                        // the last one written. Once that passes the end of the strip, the
                        // selection wraps to the first patch to measure.
                        if (patchIndex >= splitPatchPanel1.PatchCount)
                        {
                            selectPatch(calcFirstPatchIndex());
                        }
                        else
                        {
                            selectPatch(patchIndex);
                        }
                    }
                }
            }

            // The changed scan takes the make-ready flag of the scan just before the selected one.
            if (m_job.Scans.Length > 1)
            {
                // use the previous scan to set makeready flag
                scan.IsMakeReady = m_job.Scans[scanIndex - 1].IsMakeReady;
            }

            // updateFromScan stamps the time, the user and the dirty flag, writes the scan back
            // into the job and reloads every view.
            updateFromScan(scan, false);

            updateControls();
            bool autoOpenFormulaDlg = telraLor.Properties.Settings.UserSettings.AutoCalculateColorDrive;
            // Scoring runs automatically only when the scan is complete, scoring is enabled for
            // the job and the user setting allows it.
            if (isScanComplete && m_job.EnableColorDrive && autoOpenFormulaDlg)
            {
                colorDriveTabControl1.CalculateRunningColorDriveScores();
            }
        }
        
        /// <summary>
        /// Stamps the scan and writes it into the job. With isNew the scan is appended to m_job and
        /// to the menu; m_newScan is true during the menu addition, so the selection change that
        /// follows loads the views as for a new scan. Otherwise the scan replaces the selected one,
        /// its menu entry is refreshed and the views are reloaded.
        /// </summary>
        void updateFromScan(Scan scan, bool isNew)
        {
            // Kind Unspecified means the stored time is marked as neither UTC nor local.
            m_job.LastModified = DateTime.SpecifyKind (DateTime.Now, DateTimeKind.Unspecified);
            // SVF scans keep the timestamp from their file; all other scans take the time of this
            // edit.
            if (m_job.JobType != JobType.SVFImport)
                scan.DateTicks = m_job.LastModified.Ticks;
            scan.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
            scan.IsDirty = true;
            if (isNew) {
                m_job.addScan(scan);
                this.m_newScan = true;
                this.addNewScanToScansMenu(scan);
                this.m_newScan = false;
            }
            else {
                int scanIndex = scansComboBox.SelectedIndex;
                if (scanIndex >= 0 && scanIndex < m_job.ScanCount) { 
                    m_job.Scans[scanIndex] = scan;

                    if (scansComboBox.SelectedItem is ScanMenuItem) {
                        ScanMenuItem item = (ScanMenuItem)scansComboBox.SelectedItem;
                        // The menu date follows the same rule as the scan timestamp above.
                        if (m_job.JobType ==  JobType.SVFImport)
                            item.date = new DateTime(scan.DateTicks).ToString();
                        else
                            item.date = m_job.LastModified.ToString();
                        // Once a scan's scoring data is FINAL, its menu entry loses the edit
                        // pencil here.
                        if (item.canEdit) {
                            if (ColorDriveUtils.StateFromScan(scan.ColorDriveData) == ColorDriveState.FINAL)
                                item.canEdit = false; // once the color drive data is set to final, overview and formula values can't be changed
                        }
                        if (scansComboBox.SelectedIndex >= 0 && scansComboBox.SelectedIndex < scansComboBox.Items.Count)
                        {
                            // m_isLoading keeps the item replacement from triggering a second
                            // load; LoadFromScan is called explicitly below instead.
                            m_isLoading = true;
                            scansComboBox.Items[scansComboBox.SelectedIndex] = item;
                            m_isLoading = false;
                            scansComboBox.Refresh();
                        }
                    }
                    LoadFromScan(m_job, scanIndex, isNew);
                }
            }
        }
        /// <summary>
        /// Makes the same visibility, active-form and thread checks as the reading handler, then
        /// explains the instrument's mode problem to the user.
        /// </summary>
        void GlobalTDService_InvalidMode(object sender, EventArgs e)
        {
            if (this == null)
                return;
            if (IsDisposed) return;
            if (!Visible) return;
            if (TopLevelControl is Form)
                if (Form.ActiveForm != (Form)TopLevelControl)
                    return;

            if (InvokeRequired)
            {
                TDServiceMessageReceivedCallback back = new TDServiceMessageReceivedCallback(GlobalTDService_InvalidMode);
                Invoke(back, new object[] { sender, e });
            }
            else
                showWarningIfInvalidMode();
        }

        #endregion

        #region tab and patch event handlers
        /// <summary>
        /// The per-tab patch-selection handlers do nothing beyond checking m_isLoading.
        /// </summary>
        void graysTabControl1_PatchSelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
        }

        void overprintsTabControl1_PatchSelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
        }

        private void tintsTabControl1_PatchSelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
        }

        void solidsTabControl1_PatchSelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
        }
        /// <summary>
        /// Copies the strip's selection into selectPatch, and so into m_editPatchIndex, then raises
        /// PatchSelectionChanged again from this panel. A null selection leaves m_editPatchIndex
        /// unchanged.
        /// </summary>
        void splitPatchPanel1_SelectionChanged(object sender, EventArgs e)
        {
            if (splitPatchPanel1.SelectedPatch() != null) {
                selectPatch(splitPatchPanel1.SelectedPatch().Index);
            }
            
            if (PatchSelectionChanged != null)
                PatchSelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The strip reports the patch to export through its ExportPatch property; null means there
        /// is nothing to export.
        /// </summary>
        void splitPatchPanel1_ExportSelected(object sender, EventArgs e)
        {
            SplitPatch patch = splitPatchPanel1.ExportPatch;
            if (patch != null) {
                exportPatch(patch);
            }
        }
        
        /// <summary>
        /// Sets the icon matching a status on the stored page, whether or not that page is shown. A
        /// value outside the four handled cases leaves the icon unchanged.
        /// </summary>
        void setTabIndicator(int tabIndex, TriStatus status)
        {
            switch (status) {
                case TriStatus.none:
                    m_tabPages[tabIndex].ImageIndex = PENDING_IMAGE_INDEX;
                    break;
                case TriStatus.pass:
                    m_tabPages[tabIndex].ImageIndex = PASS_IMAGE_INDEX;
                    break;
                case TriStatus.fail:
                    m_tabPages[tabIndex].ImageIndex = FAIL_IMAGE_INDEX;
                    break;
                case TriStatus.warning:
                    m_tabPages[tabIndex].ImageIndex = WARNING_IMAGE_INDEX;
                    break;
            }
        }

        /// <summary>
        /// Does the same for the scoring tab, with pending plus five grades.
        /// </summary>
        void setColorDriveTabIndicator(ColorDriveStatus status)
        {
            switch (status) {
                case ColorDriveStatus.none:
                    m_tabPages[COLORDRIVE_TAB_INDEX].ImageIndex = PENDING_IMAGE_INDEX;
                    break;
                case ColorDriveStatus.fail:
                    m_tabPages[COLORDRIVE_TAB_INDEX].ImageIndex = COLORDRIVE_FAIL_IMAGE_INDEX;
                    break;
                case ColorDriveStatus.poor:
                    m_tabPages[COLORDRIVE_TAB_INDEX].ImageIndex = COLORDRIVE_POOR_IMAGE_INDEX;
                    break;
                case ColorDriveStatus.satisfactory:
                    m_tabPages[COLORDRIVE_TAB_INDEX].ImageIndex = COLORDRIVE_SATISFACTORY_IMAGE_INDEX;
                    break;
                case ColorDriveStatus.good:
                    m_tabPages[COLORDRIVE_TAB_INDEX].ImageIndex = COLORDRIVE_GOOD_IMAGE_INDEX;
                    break;
                case ColorDriveStatus.excellent: 
                    m_tabPages[COLORDRIVE_TAB_INDEX].ImageIndex = COLORDRIVE_EXCELLENT_IMAGE_INDEX;
                    break;
            }
        }
        #endregion

        #region high level panel UI and init methods
        /// <summary>
        /// Reads the current user's permissions, the score cards and the G7 formula preference, and
        /// initialises the dashboard. InitFromJob uses these flags for the view-only label, so this
        /// method should run first.
        /// </summary>
        public void LoadFromDatabase(ChromaDatabase dbase)
        {
            m_canAdd = UserUtils.CanAddPressBranch(dbase.User);
            m_canEdit = UserUtils.CanEditPressBranch(dbase.User);
            m_canDelete = UserUtils.CanDeletePressBranch(dbase.User);
            m_canReport = UserUtils.CanEnterReportsBranch(dbase.User);
            m_scoreCards = dbase.GetScoreCards(false);
            m_useG7DeltaEFormula = dbase.GetGlobalPreference(false).AllowG7DeltaEFormula;

            dashboardPanel1.InitFromDatabase(dbase);
           
            rollDescription.Text = string.Empty;
        }

        /// <summary>
        /// Builds the one-line conditions text: illuminant and observer, the fixed " | NO POL |
        /// ABS", the measurement condition, then a process-colour section, a spot-colour section
        /// and, when allowed, a gray balance/G7 section. When a job has both process and spot
        /// colours, each section starts after three spaces with a "Process: " or "Spot: " heading;
        /// with only one kind, the section is joined with " | ".
        /// </summary>
        string makeMeasurementConditionsString(Job job)
        {
            string conditions = job.Illuminant.ToString() + " " + job.Observer.ToString() + "°";
            conditions += " | NO POL";

            conditions += " | ABS";

            conditions += " | " + job.MeasurementCondition.ToString();

            if (JobUtils.HasProcessColor(job)) {
                if (JobUtils.HasSpotColor(job))
                    conditions += "   " + "Process: ";
                else
                    conditions += " | ";

                // An Unknown filter is shown using the spectral filter name from GlobalPreference.
                conditions += job.Filter == FilterType.Unknown ? GlobalPreference.SPECTRAL_FILTER_TYPE : job.Filter.ToString();
                conditions += " | ";
                conditions += GlobalPreference.SpotColorToneValueTypeToDisplayString((Zalterix.Object.SpotColorToneValueType)job.ProcessColorToneValue);
                conditions += " | " + job.ProcessDeltaEFormula.ToString();
                double[] factors = job.ProcessDeltaEFormulaLCHFactors;
                // LCH formulas also show their factors: two for CMC, three for CIE2000,
                // for example " 2:1".
                if (job.ProcessDeltaEFormula == DeltaEFormulaType.CMC)
                    conditions += string.Format(" {0:S}:{1:S}", factors[0].ToString(), factors[1].ToString());
                else if (job.ProcessDeltaEFormula == DeltaEFormulaType.CIE2000)
                    conditions += string.Format(" {0:S}:{1:S}:{2:S}", factors[0].ToString(), factors[1].ToString(), factors[2].ToString());
            }

            if (JobUtils.HasSpotColor(job)) {
                if (JobUtils.HasProcessColor(job))
                    conditions += "   " + "Spot: ";
                else
                    conditions += " | ";

                conditions += job.SpotDensityFilter == FilterType.Unknown ? GlobalPreference.SPECTRAL_FILTER_TYPE : job.SpotDensityFilter.ToString();
                conditions += " | ";
                conditions += GlobalPreference.SpotColorToneValueTypeToDisplayString((Zalterix.Object.SpotColorToneValueType)job.SpotColorToneValue);
                conditions += " | " + job.SpotDeltaEFormula.ToString();

                double[] factors = job.SpotDeltaEFormulaLCHFactors;
                if (job.SpotDeltaEFormula == DeltaEFormulaType.CMC)
                    conditions += string.Format(" {0:S}:{1:S}", factors[0].ToString(), factors[1].ToString());
                else if (job.SpotDeltaEFormula == DeltaEFormulaType.CIE2000)
                    conditions += string.Format(" {0:S}:{1:S}:{2:S}", factors[0].ToString(), factors[1].ToString(), factors[2].ToString());
            }

            // The G7 section needs both the global preference and at least one CMY colour in the
            // job.
            if (m_useG7DeltaEFormula && JobUtils.HasCMYColor(job)) {
                conditions += "   " + "Gray Bal/G7: ";
                conditions += job.G7DeltaEFormula.ToString();
                double[] factors = job.G7DeltaEFormulaLCHFactors;
                if (job.G7DeltaEFormula == DeltaEFormulaType.CMC)
                    conditions += string.Format(" {0:S}:{1:S}", factors[0].ToString(), factors[1].ToString());
                else if (job.G7DeltaEFormula == DeltaEFormulaType.CIE2000)
                    conditions += string.Format(" {0:S}:{1:S}:{2:S}", factors[0].ToString(), factors[1].ToString(), factors[2].ToString());
            }

            return conditions;
        }

        /// <summary>
        /// Binds a job to the panel. It clears the ignored alerts and caches, sets the view-only
        /// state and picks the first patch according to manual or automatic scan creation. It then
        /// rebuilds the visible tabs from the job's settings and colour bar, initialises every
        /// child view, fills the scans menu (which loads the last scan) and rebinds the SVF
        /// controller. The previously selected tab position is restored when still in range, so it
        /// can land on a different tab if the set of tabs changed.
        /// </summary>
        public void InitFromJob(Job job, Zalterix.Object.Job newJob, G7Colors.GrayType grayType)
        {
            m_ignorePatches.Clear();
            // clear caches
            m_job = job;
            m_newJob = newJob;
            m_grayType = grayType;
            m_paperPatches = job.ColorBar.PaperPatchIndexes;
            m_lastTabStatusValues = null;

            // The panel is view-only when the user can neither add, edit nor delete; the roll
            // description then ends before the view-only label.
            bool viewOnly = !m_canAdd && !m_canEdit && !m_canDelete;
            viewOnlyLabel.Visible = viewOnly;
            splitPatchPanel1.ShowEditButtons(false);

            rollDescription.Text = string.Empty;
            if (viewOnly)
                rollDescription.Width = viewOnlyLabel.Left - 3 - rollDescription.Left;
            else
                rollDescription.Width = topPanel.Width - rollDescription.Left;


            // init measCond
            if (telraLor.Properties.Settings.UserSettings.CreateNewScansManually) {
                // Manual mode starts with nothing selected and selection turned off until a scan
                // is created. Automatic mode preselects where the next reading will go.
                m_editPatchIndex = NO_PATCH;
                setPatchesSelectable(false);
            }else {
                m_editPatchIndex = calcFirstPatchIndex();
                setPatchesSelectable(true);
            }
            

            // SpectroEdge jobs hide the conditions line.
            if (m_job.JobType == JobType.SpectroEdge) {
                measCond.Hide();
            }
            else {
                measCond.Text = makeMeasurementConditionsString(job);
                measCond.Show();
            }

            int tabSelectionIndex = tabControl2.SelectedIndex;

            // refresh displayed tabs
            tabControl2.TabPages.Clear();

            // The dashboard always comes first. Each other page is added, in its fixed order, only
            // when the job enables it and the colour bar has the patch types it needs; each added
            // page is reset to the pending icon.
            tabControl2.TabPages.Add(m_tabPages[DASH_TAB_INDEX]);

            // The solids tab needs at least one solids check enabled, plus inks or SD patches.
            if (job.AllowProcessSolidsDE || job.AllowProcessSolidsDD
                || job.AllowSpotSolidsDE || job.AllowSpotSolidsDD) {
                // check for inks or Solids patches
                if (job.Inks.Length > 0 || job.ColorBar.HasPatchType(PatchType.SD)) {
                    m_tabPages[SOLIDS_TAB_INDEX].ImageIndex = PENDING_IMAGE_INDEX;
                    tabControl2.TabPages.Add(m_tabPages[SOLIDS_TAB_INDEX]);
                }
            }
            if (job.AllowTintsTVI || job.AllowTintsMTS) {
                if (job.ColorBar.HasPatchType(PatchType.DP)) {
                    m_tabPages[TINTS_TAB_INDEX].ImageIndex = PENDING_IMAGE_INDEX;
                    tabControl2.TabPages.Add(m_tabPages[TINTS_TAB_INDEX]);
                }
            }
            // The overprints tab needs at least one CM, CY or MY patch.
            if (job.AllowOverprintsDE || job.AllowOverprintsTrap) {
                // check for inks or solids patches
                if (job.ColorBar.HasPatchType(PatchType.CM)
                    || job.ColorBar.HasPatchType(PatchType.CY)
                    || job.ColorBar.HasPatchType(PatchType.MY)) {
                    m_tabPages[OVERPRINTS_TAB_INDEX].ImageIndex = PENDING_IMAGE_INDEX;
                    tabControl2.TabPages.Add(m_tabPages[OVERPRINTS_TAB_INDEX]);
                }
            }

            // At most one of the gray-balance and G7 tabs is offered, chosen by grayType.
            switch (m_grayType) {
                case G7Colors.GrayType.GrayBalance:
                    if (job.AllowGrayBalanceDE) {
                        m_tabPages[GRAYS_TAB_INDEX].ImageIndex = PENDING_IMAGE_INDEX;
                        tabControl2.TabPages.Add(m_tabPages[GRAYS_TAB_INDEX]);
                    }
                    break;
                case G7Colors.GrayType.G7:
                    if (job.AllowG7DLCh) {
                        m_tabPages[G7_TAB_INDEX].ImageIndex = PENDING_IMAGE_INDEX;
                        tabControl2.TabPages.Add(m_tabPages[G7_TAB_INDEX]);
                    }
                    break;
            }
        

            if (job.AllowSubstrateDE) {
                // check for paper index
                if (job.ColorBar.HasPatchType(PatchType.PAP)) {
                    m_tabPages[SUBSTRATE_TAB_INDEX].ImageIndex = PENDING_IMAGE_INDEX;
                    tabControl2.TabPages.Add(m_tabPages[SUBSTRATE_TAB_INDEX]);
                }
            }

            // The score card tab needs a score card type and weights that add up to exactly 100.
            if ((job.ScoreCardType != ScoreCardType.None.ToString()) &&
                (job.ScoreWeights.Sum == 100)) {
                m_tabPages[SCORECARD_TAB_INDEX].ImageIndex = PENDING_IMAGE_INDEX;
                tabControl2.TabPages.Add(m_tabPages[SCORECARD_TAB_INDEX]);
            }

            // job score panel
            if (shouldShowProductionScore(job)) {
                jobScorePanel.Show();
                splitPatchPanelBorder.Width = jobScorePanel.Left - jobScorePanel.Margin.Horizontal - splitPatchPanelBorder.Left;
            }
            else {
                jobScorePanel.Hide();
                splitPatchPanelBorder.Width = topPanel.Right - splitPatchPanelBorder.Left;
            }

            // A job with no scans gets a score of zero instead of whatever value it held.
            if (job.ScanCount == 0)
                job.JobScore = 0.0;

            if (job.EnableColorDrive) {
                m_tabPages[COLORDRIVE_TAB_INDEX].ImageIndex = PENDING_IMAGE_INDEX;
                tabControl2.TabPages.Add(m_tabPages[COLORDRIVE_TAB_INDEX]);
            }
           
            // init panels
            splitPatchPanel1.InitFromJob(job, newJob);
            // Runs after the strip has been set up for this job, so the layout uses its patch size
            // and the first-patch selection lands on the new patches.
            updateSubstratePanel(job);
            dashboardPanel1.InitFromJob(newJob, job);
            solidsTabControl1.InitFromJob(job, newJob);
            tintsTabControl1.InitFromJob(job, newJob);
            overprintsTabControl1.InitFromJob(job, newJob);
            graysTabControl1.InitFromJob(job, newJob);
            substrateTabControl1.InitFromJob(job, newJob);
            scoreCardView1.ClearData();
            g7TabControl1.InitFromJob(newJob);
            colorDriveTabControl1.InitFromJob(newJob);

            // init scans menu
            loadScansMenu(job, false);

            // update SVF controller
            m_svfController.SetJob(newJob);

            // restore panel to previously selected tab
            if (tabSelectionIndex >= 0 && tabSelectionIndex < tabControl2.TabPages.Count)
                tabControl2.SelectedIndex = tabSelectionIndex;

            // Sets the final button states for the loaded job.
            updateControls();
        }

        void updateButtonColor(Button button)
        {
            if (button.FlatStyle != FlatStyle.Flat)
            { }
        }

        Zalterix.ColorLibrary.Lab[] LabsFromScan(Scan scan)
        {
            List<Zalterix.ColorLibrary.Lab> labs = new List<Zalterix.ColorLibrary.Lab>();
            for (int i = 0; i < scan.Ref31s.Count; ++i)
            {
                if (scan.Ref31s[i] == null) break;

                Ref31 ref31 = scan.Ref31s[i] as Ref31;
                Zalterix.ColorLibrary.Lab lab = null;
                bool isTintPatch = false;
                bool isNoPatch = false;
                if (i < m_job.ColorBar.PatchCount) {
                    isTintPatch = m_job.ColorBar.Patches[i].PatchType == PatchType.DP;
                    isNoPatch = m_job.ColorBar.Patches[i].PatchType == PatchType.NONE;
                }
                if (!isTintPatch && !isNoPatch) 
                    lab = ColorLib.Ref31ToLab(ref31.Values, m_job.Illuminant, m_job.Observer);
                labs.Add(lab);
            }
            return labs.ToArray();
        }

        /// <summary>
        /// Rebuilds the menu from job.Scans, one entry per scan in the same order, then selects the
        /// last entry. Unless m_isLoading is set, that selection fires the handler that loads the
        /// scan. Only the last entry can carry the edit pencil, and only when canEditLastItem is
        /// true.
        /// </summary>
        void loadScansMenu(Job job, bool canEditLastItem)
        {
            scansComboBox.Items.Clear();
            for (int i = 0; i < job.ScanCount; i++) {
                // DateTicks is shown with the default DateTime text format.
                DateTime date = new DateTime(job.Scans[i].DateTicks);

                ScanMenuItem item;
                item.num = i + 1;
                item.date = date.ToString();
                item.user = string.Empty;
                item.rollNum = string.Empty;
                item.rollDesc = string.Empty;
                item.rollDist = string.Empty;
                item.user = job.Scans[i].UserName;
                if (job.Scans[i].RollNumber > 0) {
                    item.rollNum = "Roll #" + job.Scans[i].RollNumber.ToString();

                    item.rollDesc = job.Scans[i].RollDescription;

                    // Distance is shown only for vision jobs with a non-negative distance.
                    // Example: 45720 mm shows as 150 ft (divided by 304.8) or as 46 m (45.72
                    // rounded).
                    if (job.IsVisionJob && job.Scans[i].RollDistance_mm >= 0) {
                        if (telraLor.Properties.Settings.UserSettings.DistanceAndSpeedUnits == "US")
                            item.rollDist = string.Format("{0:D} ft", (int)(Math.Round(job.Scans[i].RollDistance_mm / 304.8)));
                        else
                            item.rollDist = string.Format("{0:D} m", (int)Math.Round(job.Scans[i].RollDistance_mm / 1000f));
                    }
                }
                if (i == (job.ScanCount - 1))
                    item.canEdit = canEditLastItem; // can't edit all scans, but the last one can be edited
                else
                    item.canEdit = false; // can't edit all scans, but the last one can be edited
                // The flag icon means production, that is, not make-ready; the target icon marks
                // the OK-sheet scan.
                item.isProduction = !job.Scans[i].IsMakeReady;
                item.isOKSheet = i == job.OKSheetIndex;

                scansComboBox.Items.Add(item);
            }

            if (scansComboBox.Items.Count > 0) {
                int lastIndex = scansComboBox.Items.Count - 1;
                scansComboBox.SelectedIndex = lastIndex;
                UpdateScanNotesButton(job.Scans[scansComboBox.SelectedIndex].Comment);
            }

            MoreOptionsMenuItem addNoteItem = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_AddNoteToScan]; // menu option 1: add notes
            addNoteItem.enabled = scansComboBox.Items.Count > 0;
        }

        /// <summary>
        /// Appends an entry for a scan just added to the job and selects it. The new entry is
        /// always editable and is numbered one past the current count, so this must be called right
        /// after the scan is appended to m_job.
        /// </summary>
        void addNewScanToScansMenu(Scan scan)
        {
            DateTime date = new DateTime(scan.DateTicks);

            ScanMenuItem item;
            item.num = scansComboBox.Items.Count + 1;
            item.date = date.ToString();
            item.user = string.Empty;
            item.rollNum = string.Empty;
            item.rollDesc = string.Empty;
            item.rollDist = string.Empty;
            if (m_job != null)
            {
                item.user = scan.UserName;
                if (scan.RollNumber > 0) {
                    item.rollNum = "Roll #" + scan.RollNumber.ToString();

                    item.rollDesc = scan.RollDescription;

                    if (m_job.IsVisionJob && scan.RollDistance_mm >= 0) {
                        if (telraLor.Properties.Settings.UserSettings.DistanceAndSpeedUnits == "US")
                            item.rollDist = string.Format("{0:D} ft", (int)Math.Round(scan.RollDistance_mm / 304.8));
                        else
                            item.rollDist = string.Format("{0:D} m", (int)Math.Round(scan.RollDistance_mm / 1000f));
                    }
                }
            }
            item.canEdit = true; // can't edit all scans, but the last one can be edited
            item.isProduction = scan.IsProduction;
            item.isOKSheet = false;

            scansComboBox.Items.Add(item);
            // Selecting the entry triggers scansComboBox_SelectedIndexChanged, which loads the
            // scan with m_newScan as isNew.
            scansComboBox.SelectedIndex = scansComboBox.Items.Count - 1;

            UpdateScanNotesButton(scan.Comment);
            MoreOptionsMenuItem addNoteItem = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_AddNoteToScan]; // menu option 1: add notes
            addNoteItem.enabled = true;
        }
        #endregion

        #region panel controls tri state updates
        /// <summary>
        /// Each tab status is none when the job has no scans; otherwise the tab's control computes
        /// it while honouring the ignored alerts.
        /// </summary>
        TriStatus calcSolidsTriStatus(Job job)
        {
            if (job.ScanCount == 0)
                return TriStatus.none;
            return solidsTabControl1.CalcStatus(this.m_ignorePatches); 
        }

        /// <summary>
        /// The tints status also needs DP patches in the colour bar.
        /// </summary>
        TriStatus calcTintsTriStatus(Job job)
        {
            if (job.ScanCount == 0)
                return TriStatus.none; else if (!job.ColorBar.HasPatchType(PatchType.DP))
            return TriStatus.none;
            return tintsTabControl1.CalcStatus(this.m_ignorePatches);
        }

        TriStatus calcOverprintsTriStatus(Job job)
        {
            if (job.ScanCount == 0)
                return TriStatus.none;
            if (!job.ColorBar.HasPatchType(PatchType.CM) && 
                !job.ColorBar.HasPatchType(PatchType.CY) && 
                !job.ColorBar.HasPatchType(PatchType.MY))
                return TriStatus.none;
            return overprintsTabControl1.CalcStatus(this.m_ignorePatches);
        }

        /// <summary>
        /// The grays, G7, substrate and score card statuses are none when their page is not
        /// currently shown.
        /// </summary>
        TriStatus calcGraysTriStatus(Job job)
        {
            if (job.ScanCount == 0)
                return TriStatus.none;
            if (!this.tabControl2.TabPages.Contains(this.graysPage))
                return TriStatus.none;
            return graysTabControl1.CalcStatus(this.m_ignorePatches);
        }

        TriStatus calcG7TriStatus(Job job)
        {
            if (job.ScanCount == 0)
                return TriStatus.none;
            if (!this.tabControl2.TabPages.Contains(this.g7Page))
                return TriStatus.none;
            return g7TabControl1.CalcStatus(this.m_ignorePatches);
        }

        TriStatus calcSubstrateTriStatus(Job job)
        {
            if (job.ScanCount == 0)
                return TriStatus.none;
            if (!this.tabControl2.TabPages.Contains(this.substratePage))
                return TriStatus.none;
            return substrateTabControl1.CalcStatus(this.m_ignorePatches);
        }

        /// <summary>
        /// The score card is graded only when the selected scan is complete against the colour
        /// bar's patch count.
        /// </summary>
        TriStatus calcScoreCardTriStatus(Job job, bool isNew = false)
        {
            if (job.ScanCount == 0)
                return TriStatus.none;
            if (!this.tabControl2.TabPages.Contains(this.scorePage))
                return TriStatus.none;
            if (scansComboBox.SelectedIndex < 0 || scansComboBox.SelectedIndex >= job.Scans.Length)
                return TriStatus.none;
            bool isComplete = job.Scans[scansComboBox.SelectedIndex].IsComplete(job.ColorBar.PatchCount);
            if (!isComplete)
                return TriStatus.none;
            return scoreCardView1.CalcStatus();
        }

        /// <summary>
        /// The scoring status follows the same rules: none when there are no scans or when the tab
        /// is hidden.
        /// </summary>
        ColorDriveStatus calcColorDriveStatus(Job job)
        {
            if (job.ScanCount == 0)
                return ColorDriveStatus.none;
            if (!tabControl2.TabPages.Contains(colorDrivePage))
                return ColorDriveStatus.none;
            return colorDriveTabControl1.CalcStatus();
        }
        #endregion

        #region load scans methods

        /// <summary>
        /// Before switching, saves the scoring tab's data into the scan it was showing, provided
        /// that index is still in range and scoring is enabled, so edits are not lost. Then loads
        /// the newly selected scan. Does nothing while m_isLoading is set or when there is no job.
        /// </summary>
        void scansComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return; 
            if (m_job == null)
                return;

            // don't allow for a scan index to go unsaved 
            int index = colorDriveTabControl1.ScanIndex;

            if (index >= 0 && index < m_job.ScanCount) {
                if (m_job.EnableColorDrive) {
                    m_job.Scans[index].ColorDriveData = colorDriveTabControl1.GetScanColorDriveData();
                    m_job.Scans[index].IsDirty = true; 
                }
            }

            LoadFromScan (m_job, scansComboBox.SelectedIndex, m_newScan);
        }

        /// <summary>
        /// Swaps in a job object and reloads the selected scan. The menu is not rebuilt, so the new
        /// job must have the same scans in the same order.
        /// </summary>
        public void ReloadAllScans(Job job) {
            this.m_job = job;
            LoadFromScan (this.m_job, this.scansComboBox.SelectedIndex);
        }
        /// <summary>
        /// Recomputes the seven analysis-tab statuses, sets their icons and records them in
        /// m_lastTabStatusValues. The scoring tab is handled separately in LoadFromScan.
        /// </summary>
        void updateScanStatus( Job job, int scanIndex, bool isNewScan) {
            var status = new List<TriStatus>();
            var solidsStatus = calcSolidsTriStatus(job);
            setTabIndicator(SOLIDS_TAB_INDEX, solidsStatus);
            status.Add(solidsStatus);
            var tintsStatus = calcTintsTriStatus(job);
            setTabIndicator(TINTS_TAB_INDEX, tintsStatus);
            status.Add(tintsStatus);
            var overprintStatus = calcOverprintsTriStatus(job);
            setTabIndicator(OVERPRINTS_TAB_INDEX, overprintStatus);
            status.Add(overprintStatus);
            var grayBalanceStatus = calcGraysTriStatus(job);
            setTabIndicator(GRAYS_TAB_INDEX, grayBalanceStatus);
            status.Add(grayBalanceStatus);
            var substrateStatus = calcSubstrateTriStatus(job);
            setTabIndicator(SUBSTRATE_TAB_INDEX, substrateStatus);
            status.Add(substrateStatus);
            var g7Status = calcG7TriStatus(job);
            setTabIndicator(G7_TAB_INDEX, g7Status);
            status.Add(g7Status);
            var scoreCardStatus = calcScoreCardTriStatus(job, isNewScan);
            setTabIndicator(SCORECARD_TAB_INDEX, scoreCardStatus);
            status.Add(scoreCardStatus);
            m_lastTabStatusValues = status.ToArray();
        }

        /// <summary>
        /// Loads one scan into every view: substrate colour, patch strip, dashboard, each analysis
        /// tab, score card and scoring tab. It then updates editability, notes, roll text,
        /// production score, tab icons and buttons. All views share a single conversion of the job.
        /// A null job or an out-of-range index does nothing.
        /// </summary>
        public void LoadFromScan(Job job, int scanIndex, bool isNew = false, bool isOkSheet = false)
        {
            if (job == null) return;
            if (scanIndex < 0 || scanIndex >= job.ScanCount) return;

            Cursor tempCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            // load scan into spanel
            if (job.Scans[scanIndex].PaperRef != null)
                substratePatch.MeaColor = ColorLib.Ref31ToColor(job.Scans[scanIndex].PaperRef.Values);
            else
                substratePatch.MeaColor = UNDEFINED_SUBSTRATE_COLOR;
            // After an OK sheet change, the strip's reference colours are rebuilt from the job
            // before the scan is loaded.
            if (isOkSheet) {
                splitPatchPanel1.RefreshRefColors(job); // We could just update the refcolors on the SplitPatchPanel1,
                                                        // cpuld iterate the SplitPath and refcolors that are views...

            }
            splitPatchPanel1.LoadFromScan(job.Scans[scanIndex]);

            Zalterix.Object.Job newJob = ObjectConverter.OldJobToNewJob(job);
            
            dashboardPanel1.LoadFromScan(newJob, job, scanIndex, isNew);
            solidsTabControl1.LoadFromScan(job, newJob, scanIndex, isNew, isOkSheet);
            tintsTabControl1.LoadFromScan(job, newJob, scanIndex, isNew);
            overprintsTabControl1.LoadFromScan(job, newJob, scanIndex);
            graysTabControl1.LoadFromScan(job, newJob, scanIndex);
            substrateTabControl1.LoadFromScan(job, newJob, scanIndex, isNew);
            g7TabControl1.LoadFromScan(newJob, scanIndex);
            scoreCardView1.LoadData(m_scoreCards, newJob, scanIndex, isNew);
            colorDriveTabControl1.LoadFromScan(newJob, scanIndex, isNew);
            setColorDriveTabIndicator(calcColorDriveStatus(job));

            // Patches are selectable only on the editable scan, and the remembered patch is
            // selected again there.
            bool canEdit = canEditSelectedScan();
            setPatchesSelectable(canEdit);
            if (canEdit) {
                selectPatch(m_editPatchIndex);
            }
            
            // update display content in scan panel
            UpdateScanNotesButton(job.Scans[scanIndex].Comment);
            MoreOptionsMenuItem addNoteItem = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_AddNoteToScan]; // menu option 1: add notes
            addNoteItem.enabled = scansComboBox.Items.Count > 0;
            string rollDescription = job.Scans[scanIndex].RollDescription;
            this.rollDescription.Text = string.IsNullOrEmpty(rollDescription) ? string.Empty : rollDescription;
            loadProductionScore(job);

            updateScanStatus(job, scanIndex, isNew);

            updateControls();

            this.Cursor = tempCursor;
        }

        // update job score label and visibility
        private void loadProductionScore(Job job)
        {
            // Computes and stores the job score, then colours it. It shows green when the score is
            // at least MinPassingScore rounded to one decimal (for example, a minimum of 74.96
            // becomes 75.0) and red below that; it shows "NA" in black when no score can be
            // computed. The strip's border shrinks or grows to make room for the score panel.
            if (shouldShowProductionScore(job))
            {
                job.JobScore = CalculateProductionScore(job);
                
                if (job.JobScore != null)
                {
                    double score = (double)m_job.JobScore;
                    bool isPassing = score >= Math.Round(job.MinPassingScore, 1);
                    jobScore.Text = score.ToString("F1");
                    jobScore.ForeColor = (isPassing ? Color.Green : Color.Red);
                }
                else
                {
                    jobScore.Text = "NA";
                    jobScore.ForeColor = Color.Black;
                }

                jobScore.BackColor = Color.FromArgb(200, Color.White);
                jobScoreLabel.BackColor = jobScore.BackColor;
                jobScoreLabel.ForeColor = jobScore.ForeColor;
                jobScorePanel.BackColor = jobScore.ForeColor;
                jobScorePanel.Show();
                splitPatchPanelBorder.Width = jobScorePanel.Left - jobScorePanel.Margin.Horizontal - splitPatchPanelBorder.Left;
            }
            else
            {
                jobScorePanel.Hide();
                splitPatchPanelBorder.Width = topPanel.Right - splitPatchPanelBorder.Left;
            }
            splitPatchPanel1.Refresh();
        }

        /// <summary>
        /// Scores a fresh conversion of the job; a null result means no score.
        /// </summary>
        public Double? CalculateProductionScore(Job job) {
            Zalterix.Object.Job njob = ObjectConverter.OldJobToNewJob(job);

            return JobUtils2.CalculateProductionScore(njob);
        }

        /// <summary>
        /// Makes the selected scan the OK sheet. The job's tolerances are reset from that scan, the
        /// colour bar is updated from the inks, cached ink corrections are dropped, and the
        /// live-library colour and palette IDs on every ink and tolerance are cleared. A user
        /// without the right may authorise with another user's credentials. Each check, and the
        /// confirmation, can abort before anything changes.
        /// </summary>
        private void okSheetButton_Click(object sender, EventArgs e) // menu option 0
        {
            MoreOptionsMenuItem item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_SetOkSheet]; // menu option 0: set ok sheet
            item.enabled = true;
            // use current scan as formula
            int currentFormulaScanIndex = scansComboBox.SelectedIndex;
            if (currentFormulaScanIndex < 0 || currentFormulaScanIndex >= m_job.ScanCount)
            {
                item.enabled = true;
                return;
            }
            
            // check for permission to set ok sheet
            if (!UserUtils.CanRunMakeOkPressBranch(ChromaDatabase.GlobalChromaDatabase.User))
            {
                // Asks for another user who has the right. Cancelling, a login error, an unknown
                // user or a user without the right each stop the operation here.
                GetUser getUser = new GetUser();
                getUser.FormText = Strings.MasterLocalizationList.MakeOkFormText;
                getUser.InstructionLabel = Strings.MasterLocalizationList.MakeOkInstructText;
                getUser.ShowDialog(TopLevelControl);
                if (getUser.Canceled)
                {
                    item.enabled = true;
                    return;
                }
                if (!string.IsNullOrWhiteSpace(getUser.Error))
                {
                    showMessageBox(getUser.Error);
                    item.enabled = true;
                    return;
                }
                if (getUser.User == null)
                {
                    showMessageBox(Strings.MasterLocalizationList.UserDoesNotExsit);
                    item.enabled = true;
                    return;
                }
                else
                {
                    if (!UserUtils.CanRunMakeOkPressBranch(getUser.User))
                    {
                        showMessageBox(Strings.MasterLocalizationList.NoAccessForFeature);
                        item.enabled = true;
                        return;
                    }
                }
            }

            int selectedScanIndex = scansComboBox.SelectedIndex;
            bool wasOkSheetEditable = canEditScanAtIndex(currentFormulaScanIndex);

            // Verify correct input
            string strMessageDisplay = Strings.StringConstants.OkToChangeJobColorStandards;
            // The confirmation adds a warning when stored ink corrections for this job will be
            // lost.
            if (ChromaDatabase.GlobalChromaDatabase.JobHasInkCorrections(m_job.ID))
            {
                strMessageDisplay += "\n\n";
                strMessageDisplay += Strings.StringConstants.SmartInkHistoryWillBeRemoved;
            }

            bool displayMessage = true;
            if (displayMessage) {
                DialogResult result = System.Windows.Forms.DialogResult.None;
                result = MessageBox.Show(strMessageDisplay, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (result != System.Windows.Forms.DialogResult.OK) {
                    item.enabled = true;
                    return;
                }
            }

            Cursor = Cursors.WaitCursor;
            WaitDlg waitDlg = new WaitDlg();
            waitDlg.Show(this);
            waitDlg.Message = string.Format(Strings.MasterLocalizationList.SettingOkSheet, currentFormulaScanIndex + 1);

            // Order matters: the index is set first, then tolerances are derived from that scan,
            // then the colour bar is rebuilt from the inks.
            m_job.OKSheetIndex = currentFormulaScanIndex;
            JobUtils.setTolerancesFromScan(ref m_job, currentFormulaScanIndex);
            m_job.updateColorBarFromInks();
            ChromaDatabase.GlobalChromaDatabase.RemoveJobInkCorrectionsFromCache(m_job.ID);
            
            for (int i = 0; i < m_job.Inks.Length; i++) {
                m_job.Inks[i].PantoneLiveColorID = "";
                m_job.Inks[i].PantoneLivePaletteID = "";
            }
            for (int i = 0; i < m_job.Tolerances.Length; i++) {
                m_job.Tolerances[i].PantoneLiveColorID = "";
                m_job.Tolerances[i].PantoneLivePaletteID = "";
            }
            // assume the ok sheet changes toleranceID and mark both ok sheet scan and selected scan as dirty
            if (m_job.OKSheetIndex >= 0 && m_job.OKSheetIndex < m_job.Scans.Length)
                m_job.Scans[m_job.OKSheetIndex].IsDirty = true;
            m_job.Scans[currentFormulaScanIndex].IsDirty = true;

            // The panel is reloaded with isOkSheet so reference colours refresh, the menu is
            // rebuilt for the new target icon, and the earlier selection is restored. An exception
            // here is swallowed, so the wait dialog still closes.
            try {
                // reload ui with new ok sheet
                LoadFromScan(m_job, currentFormulaScanIndex, false, true);
                loadScansMenu(m_job, wasOkSheetEditable);
                scansComboBox.SelectedIndex = selectedScanIndex;
            }
            catch (Exception) {

            }


            waitDlg.Close();

            item.enabled = true;
            Cursor = Cursors.Default;
            measCond.Focus(); // focus moves away from main grid for no reason
            // The host is notified only after the UI has been reset.
            OkSheetApplied?.Invoke(this, EventArgs.Empty);
        }
       
        /// <summary>
        /// The score is shown only when a score card is configured with weights summing to 100 and
        /// at least one scan in m_job is marked production.
        /// </summary>
        private bool shouldShowProductionScore(Job job)
        {
            // scorecard enabled
            if (job.ScoreCardType != ScoreCardType.None.ToString() &&
                    job.ScoreWeights.Sum == 100) {

                // job contains at least one scan
                // any scan is labeled as production
                if (m_job.ScanCount > 0 && m_job.Scans.ToList().Exists(s => s.IsProduction))
                    return true;
            }
            return false;
        }

        #endregion

        // event handler for make ready flag in the upperleft panel
        public void ToggleProductionMode() {
            // Flips the selected scan between make-ready and production, records it as
            // MakeReadyIndex, marks it dirty, and rebuilds the menu with the selection restored.
            // Only the last scan asks for confirmation, and vision jobs skip even that.
            int selectedScanIndex = this.scansComboBox.SelectedIndex;
                bool wasSelectedScanMenuItemEditable = canEditScanAtIndex (selectedScanIndex);

                string strMessageDisplay = "";
                if (selectedScanIndex == scansComboBox.Items.Count - 1)
                { // if last scan overview
                    
                    if (!m_job.IsVisionJob) { // loose restriction on vision jobs for lighttower
                        if (m_job.Scans[selectedScanIndex].IsMakeReady)
                            strMessageDisplay = string.Format(Strings.MessageBoxStrings.ProductionReady, selectedScanIndex + 1);
                        else
                            strMessageDisplay = string.Format(Strings.MessageBoxStrings.ProductionNotReady, selectedScanIndex + 1);
                        DialogResult result = MessageBox.Show(strMessageDisplay, "", MessageBoxButtons.OKCancel);
                        if (result == DialogResult.Cancel) {
                            return;
                        }
                    }

                }
                Cursor = Cursors.WaitCursor;

                int currentFormulaScanIndex = selectedScanIndex; // added to simplify refactoring
                m_job.Scans[currentFormulaScanIndex].IsMakeReady = !m_job.Scans[currentFormulaScanIndex].IsMakeReady;
                m_job.Scans[currentFormulaScanIndex].IsDirty = true;
                m_job.MakeReadyIndex = currentFormulaScanIndex;
                loadScansMenu(m_job, wasSelectedScanMenuItemEditable);
                scansComboBox.SelectedIndex = selectedScanIndex;

                Cursor = Cursors.Default;


            return;
        }
        /// <summary>
        /// Same toggle as ToggleProductionMode, except that the last scan asks for confirmation on
        /// every job type and the production score is recalculated.
        /// </summary>
        private void productionButton_Click(object sender, EventArgs e)
        {
            int selectedScanIndex = this.scansComboBox.SelectedIndex;
            bool wasSelectedScanMenuItemEditable = canEditScanAtIndex(selectedScanIndex);

            String strMessageDisplay = "";
            if(selectedScanIndex == scansComboBox.Items.Count - 1)
            { // if last scan overview

                strMessageDisplay = m_job.Scans[selectedScanIndex].IsMakeReady
                    ? string.Format(Strings.MessageBoxStrings.ProductionReady, selectedScanIndex + 1)
                    : string.Format(Strings.MessageBoxStrings.ProductionNotReady, selectedScanIndex + 1);
                DialogResult result = MessageBox.Show(strMessageDisplay, "", MessageBoxButtons.OKCancel);
                if (result == DialogResult.Cancel) {
                    return;
                }
            }
            Cursor = Cursors.WaitCursor;

            int currentFormulaScanIndex = selectedScanIndex; // added to simplify refactoring
            m_job.Scans[currentFormulaScanIndex].IsMakeReady = !m_job.Scans[currentFormulaScanIndex].IsMakeReady;
            m_job.Scans[currentFormulaScanIndex].IsDirty = true;
            m_job.MakeReadyIndex = currentFormulaScanIndex;
            loadProductionScore(m_job);
            loadScansMenu(m_job, wasSelectedScanMenuItemEditable);
            scansComboBox.SelectedIndex = selectedScanIndex;

            Cursor = Cursors.Default;
            measCond.Focus(); // focus moves away from main grid for no reason
        }

        private void newScanButton_Click(object sender, EventArgs e)
        {
            tryAddNewScan();
        }
        /// <summary>
        /// Overload for callers that do not need to know whether the device changed.
        /// </summary>
        bool tryAddNewScan() {
            bool ignore;
            return tryAddNewScan(out ignore);
        }
        /// <summary>
        /// Adds an empty scan after device checks: an instrument must be connected; if a spectro is
        /// connected, its settings must agree with the job; and when the calibration interval is on
        /// and the database reports an internet connection, the calibration must be valid. Any
        /// failed check returns false and adds no scan. colorEnsureChangedDevice reports that
        /// settings were applied or a calibration ran.
        /// </summary>
        bool tryAddNewScan(out bool colorEnsureChangedDevice) {
            colorEnsureChangedDevice = false;
            //  checks p4 prior to adding scan
            if (!Program.DeviceIsConnected) {
                showMessageBox(Strings.MessageBoxStrings.InstrumentNotConnected);
                measCond.Focus();
                return false;
            }

            Cursor = Cursors.WaitCursor;

            // check instrument is the same as job
            bool applySettings = false;
            if (TDService.GlobalTDService.IsSpectroDensConnected && TDService.GlobalTDService.TDServiceConnection().Connected && 
                !InstrumentUtils.CheckInstrumentAgreementWithJob(m_job, true, out applySettings)) {
                    Cursor = Cursors.Default;
                    measCond.Focus();
                    return false;
            }
            if (applySettings) {
                colorEnsureChangedDevice = true;
            }

            // check instrument calibration
            if (GlobalPrefs != null && GlobalPrefs.AllowCalibrationInterval) {
                bool didCalibrate = false;
                if (ChromaDatabase.GlobalChromaDatabase.IsConnectedToInternet()
                    && !InstrumentUtils.CheckInstrumentCalibration(GlobalPrefs, out didCalibrate)) {
                    Cursor = Cursors.Default;
                    measCond.Focus();
                    return false;
                }
                if (didCalibrate) {
                    colorEnsureChangedDevice = true;
                }
            }
            Cursor = Cursors.Default;

            // m_newScan is set around the addition so the menu selection loads the scan as a new
            // one.
            m_newScan = true;
            setPatchesSelectable(true);

            int firstPatchIndex = calcFirstPatchIndex();

            Scan newScan = new Scan();
            newScan.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;

            // Roll number and roll description carry over from the last scan.
            if (scansComboBox.Items.Count > 0) // copy values for roll from prior scan
            {
                Scan lastScan = m_job.Scans[scansComboBox.Items.Count-1];
                newScan.RollNumber = lastScan.RollNumber;
                newScan.RollDescription = lastScan.RollDescription;
            }
            //copy values from last scan
            if (m_job.Scans.Length > 0)
            {
                // The make-ready flag carries over from the last scan; the very first scan starts
                // as make-ready.
                newScan.IsMakeReady = m_job.Scans[m_job.Scans.Length - 1].IsMakeReady;
                // When the substrate panel is shown but need not be read first, the previous
                // scan's paper reading is reused.
                if (isSubstratePanelNeeded() && firstPatchIndex != SUBSTRATE_PATCH)
                    newScan.PaperRef = m_job.Scans[m_job.Scans.Length - 1].PaperRef;
            }
            else
                newScan.IsMakeReady = true; // use this as default flag for 1st scan

            updateFromScan(newScan, true); // add scan

            selectPatch(firstPatchIndex);
            updateControls();

            m_newScan = false;
            measCond.Focus(); // focus moves away from main grid for no reason
            return true;
        }

        // logic for whether it is necessary to show substrate panel
        private bool isSubstratePanelNeeded()
        {
            // The separate substrate patch is needed only for non-vision jobs whose colour bar has
            // no paper patch. It returns false before a job is bound.
            if (m_paperPatches == null || m_job == null)
                return false;
            else
                return m_paperPatches.Length == 0 && !m_job.IsVisionJob;
        }

        public event EventHandler SetUpExact;

        // save all scans
        public void Save(bool isAutoSave = false)
        {
            // Scoring data is copied into the current scan first, so the saved scans include the
            // scoring tab's current state.
            saveColorDriveInfoToCurrentScan();

            // The panel writes nothing itself; isAutoSave tells the SaveClicked subscriber how the
            // save started.
            if (SaveClicked != null)
                SaveClicked(this, isAutoSave);
            measCond.Focus(); // focus moves away from main grid for no reason
        }
        private void saveButton_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Copies the scoring tab's data into the selected scan, but only when scoring is enabled
        /// and the scan already holds some scoring data.
        /// </summary>
        private void saveColorDriveInfoToCurrentScan()
        {
            // save curent xml to ref31 data store for curent scan (value needs to be read before scans are resaved)
            int currentScanIndex = scansComboBox.SelectedIndex;
            if (m_job.ColorBar != null && currentScanIndex >= 0 && currentScanIndex < m_job.ScanCount) {
                if (m_job.Scans[currentScanIndex].ColorDriveData.Length > 0 && m_job.EnableColorDrive) {
                    m_job.Scans[currentScanIndex].ColorDriveData = colorDriveTabControl1.GetScanColorDriveData();
                    m_job.Scans[currentScanIndex].IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Removes the selected scan after a yes/no prompt and rebuilds the menu. If no scans
        /// remain, the whole job is initialised again. ScanCountChanged carries the new count.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            DialogResult result = System.Windows.Forms.DialogResult.None;
            result = MessageBox.Show(Strings.MessageBoxStrings.DeleteScan, "", System.Windows.Forms.MessageBoxButtons.YesNo);
            if (result == System.Windows.Forms.DialogResult.No) return;

            //  remove current scan
            int scanIndex = scansComboBox.SelectedIndex;
            m_job.removeScan(scanIndex);
            // Resetting the scoring tab's scan index stops the coming selection change from
            // writing its data into whichever scan now sits at the old index.
            colorDriveTabControl1.ScanIndex = -1;
            bool wasMenuItemEditable = !canEditSelectedScan();
            loadScansMenu(m_job, wasMenuItemEditable);
            // An empty menu means the job has no scans left, and InitFromJob resets the tabs and
            // the selection for that state.
            if (scansComboBox.Items.Count == 0) {
                InitFromJob(m_job, m_newJob, m_grayType);
            }
            // The selection returns to where the next scan would start.
            selectPatch(calcFirstPatchIndex());

            if (ScanCountChanged != null) ScanCountChanged(this, new ScanCountChangedEventArgs(scansComboBox.Items.Count));
            updateControls();

            measCond.Focus(); // focus moves away from main grid for no reason
        }

        #region utility methods
        /// <summary>
        /// Explains a device mode problem. If delta mode is on (DeltaMode is not "0"), it asks the
        /// user to turn it off. A mode reported as "Error:" text is shown as it is. Any other mode
        /// is named together with the list of accepted modes.
        /// </summary>
        void showWarningIfInvalidMode()
        {
            string errMessage = TDService.GlobalTDService.Device;
            if (TDService.GlobalTDService.DeltaMode != "0")
            {
                errMessage += " " + Strings.MasterLocalizationList.IsSetToDeltaMode;
                errMessage += "\n\n" + Strings.MasterLocalizationList.SetDeltaModeToOff;
            }
            else
            {
                if (TDService.GlobalTDService.MeasurementMode.StartsWith("Error:"))
                {
                    MessageBox.Show(TDService.GlobalTDService.MeasurementMode, Strings.MessageBoxStrings.DeviceError);
                    return;
                }

                else
                {
                    errMessage += " " + Strings.MasterLocalizationList.HasItsMeasurementModeSetTo;
                    errMessage += TDService.GlobalTDService.MeasurementMode;
                    errMessage += "'\n\n"
                    + Strings.MasterLocalizationList.PleaseSelectOneOfTheFollowingModes
                    + " CIE L*a*b*\n"
                    + Strings.MasterLocalizationList.CIEColorCircle
                    + "\nCIE XYZ\n"
                    + Strings.MasterLocalizationList.RemissionCurve
                    + "\nCIE L*C*h*ab\nCIE L*u*v*\nCIE L*C*h*uv\nCIE xyY\nDIN Lab99\nScan";
                }
            }
            MessageBox.Show(errMessage, Strings.MessageBoxStrings.InvalidDeviceMode);
        }

        /// <summary>
        /// Recomputes every button and menu state from the job, the permissions, the scan list, the
        /// settings and the SVF state. It is called after almost every change. Besides UI state, it
        /// stops the SVF controller when SVF import does not apply and may move the patch selection
        /// to where the next scan starts.
        /// </summary>
        void updateControls()
        {
            // SVF import requires both the user setting and a job of type SVFImport.
            bool isSvfSupported = telraLor.Properties.Settings.UserSettings.SVFEnabled && m_job != null && m_job.JobType == JobType.SVFImport;
            bool isVisionJob = m_job != null && m_job.IsVisionJob;
            scansComboBox.Enabled = m_job != null;
            // Delete requires the permission, at least one scan and no active SVF import.
            if (!m_canDelete)
                deleteButton.Enabled = false;
            else
                deleteButton.Enabled = scansComboBox.Items.Count > 0 && !svfIsActive;

            // user can't add a scan while an SVF import is active or job is vision job
            bool canAddScan = m_canAdd && m_job != null && !m_job.IsVisionJob && scansComboBox.Items.Count < Job.MAX_SCANS
                && (!canEditSelectedScan() || !JobUtils.LastScanIsUnfinished(this.m_job));
            // hide new scan button if SVF is supported or its a vision job
            if (!isSvfSupported && !isVisionJob && telraLor.Properties.Settings.UserSettings.CreateNewScansManually) {
                // In manual mode the new-scan button is shown. It is enabled when the user may
                // add, the job is not a vision job, MAX_SCANS has not been reached, and either the
                // selected scan is locked or the last scan is finished.
                newScanButton.Show();
                newScanButton.Enabled = canAddScan;
            }
            else {
                newScanButton.Hide();
            }

            // only show the SVF button if SVF functionality is enabled and job type is VERIFY
            if (isSvfSupported) {
                // The SVF button toggles between start and stop, and its tooltip and image follow
                // svfIsActive.
                svfButton.Show();
                svfButton.Enabled = canAddScan;
                if (svfIsActive) {
                    toolTip1.SetToolTip(svfButton, "Stop SVF import");
                    svfButton.Image = Properties.Resources.stop_red;
                }
                else {
                    toolTip1.SetToolTip(svfButton, "Start SVF import");
                    svfButton.Image = Properties.Resources.play_sm_green;
                }
            }
            else {
                // Outside SVF jobs the controller is always stopped.
                m_svfController.Stop();
                svfButton.Hide();
            }

            // disable formula overview value edits if the last scan overview is unfinished
            colorDriveTabControl1.EnableKeyPresses = !(canEditSelectedScan() && JobUtils.LastScanIsUnfinished(this.m_job)) ||
                this.scansComboBox.SelectedIndex == -1;

            // Menu entries are structs, so each is copied, changed and written back at the same
            // index.
            MoreOptionsMenuItem okSheetItem = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_SetOkSheet];
            if (!m_canEdit) {
                productionButton.Enabled = false;
                okSheetItem.enabled = false;
            }
            else {
                productionButton.Enabled = scansComboBox.Items.Count > 0;
                // The OK sheet option also requires the job to allow OK sheets.
                okSheetItem.enabled = m_job != null && scansComboBox.Items.Count > 0 && m_job.AllowOKSheet;
            }
            moreOptionsComboBox.Items[MoreOptions_SetOkSheet] = okSheetItem;

            if (!m_canDelete && !m_canAdd && !m_canEdit)
                saveButton.Enabled = false;
            else
                saveButton.Enabled = !svfIsActive;
            editRollButton.Enabled = scansComboBox.Items.Count > 0 &&
                UserUtils.CanEditPressBranch(ChromaDatabase.GlobalChromaDatabase.User);
            
            MoreOptionsMenuItem reportItem = ((MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_OpenReport]);
            reportItem.enabled = m_canReport && scansComboBox.Items.Count > 0 && !svfIsActive;
            moreOptionsComboBox.Items[MoreOptions_OpenReport] = reportItem;

            // The TVI view switch, and through it the TVI export entry, depend on the job having
            // DP patches.
            tviRadioButtonBar.Enabled = m_job != null && m_job.ColorBar.HasPatchType(PatchType.DP);
            bool isScanMenuActive = scansComboBox.Items.Count > 0 && !svfIsActive;

            MoreOptionsMenuItem item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_ExportScanToCXF];
            item.enabled = isScanMenuActive;
            moreOptionsComboBox.Items[MoreOptions_ExportScanToCXF] = item;
            item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_ExportScanToPQX];
            item.enabled = isScanMenuActive;
            moreOptionsComboBox.Items[MoreOptions_ExportScanToPQX] = item;
            item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_ExportJobToCSV];
            item.enabled = isScanMenuActive;
            moreOptionsComboBox.Items[MoreOptions_ExportJobToCSV] = item;
            item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_ExportJobToXML];
            item.enabled = isScanMenuActive;
            moreOptionsComboBox.Items[MoreOptions_ExportJobToXML] = item;
            item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_ExportTVICurves];
            item.enabled = isScanMenuActive && tviRadioButtonBar.Enabled;
            moreOptionsComboBox.Items[MoreOptions_ExportTVICurves] = item;
            item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_AddNoteToScan];
            item.enabled = scansComboBox.Items.Count > 0;
            if (MoreOptions_DisablePatchAlerts < moreOptionsComboBox.Items.Count) {
                item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_DisablePatchAlerts];
                item.enabled = m_job != null;
            }

            // update buttons colors (monochrome skin has white buttons)
            foreach (Control c in topPanel.Controls) {
                if (c is Button)
                    updateButtonColor(c as Button);
            }

            // update panels
            if (m_job != null)
                setPatchesSelectable(canEditSelectedScan() || !telraLor.Properties.Settings.UserSettings.CreateNewScansManually);
            // The substrate patch is enabled only while it is the next patch to measure.
            if (isSubstratePanelNeeded())
            {
                substratePanel.Enabled = calcFirstPatchIndex() == SUBSTRATE_PATCH;
                substrateLabel.Enabled = substratePanel.Enabled;
            }
            // readyForScan shows in automatic mode when the next reading will start a new scan;
            // the selection then moves to where that scan begins.
            bool readyForScanVisible = !isVisionJob && !telraLor.Properties.Settings.UserSettings.CreateNewScansManually
                && (scansComboBox.SelectedItem == null || latestScanIsComplete());
            readyForScan.Visible = readyForScanVisible;
            if (readyForScanVisible)
                selectPatch(calcFirstPatchIndex());
        }

        /// <summary>
        /// Returns the selected entry's pencil flag, or false when nothing is selected.
        /// </summary>
        bool canEditSelectedScan()
        {
            if (scansComboBox.SelectedItem != null)
                return ((ScanMenuItem)scansComboBox.SelectedItem).canEdit;

            return false;
        }

        /// <summary>
        /// Same check by index; an index out of range gives false.
        /// </summary>
        bool canEditScanAtIndex(int index) { 
            if (index >= 0 && index < scansComboBox.Items.Count) 
                return ((ScanMenuItem)scansComboBox.Items[index]).canEdit; 
            return false; 
        } 

        public event EventHandler CloseMeasureCapture;
        #endregion

        #region export methods

        /// <summary>
        /// Builds a CxF3 file with one colour library per scan in the inclusive, zero-based range
        /// selection.Item1 to selection.Item2, using the export copy of m_job. Each library lists
        /// the substrate first, when the colour bar has a PAP patch and the scan has a paper
        /// reading, and then every patch reading, named "&lt;colour description&gt;_&lt;scan
        /// number&gt;". Returns null for an empty range, or after showing an error.
        /// </summary>
        private SelmeRia.CXF3File createCXFFileFromScans(Job job, Tuple<int, int> selection, bool includeStandards = false)
        {
            try {
                Job pantoneLiveFriendlyJob = this.getExportPantoneLivejob(this.m_job);

                var scans = pantoneLiveFriendlyJob.Scans
                    .Select((scan, index) => new { Scan = scan, Index = index })
                    .Where(scan => scan.Index >= selection.Item1 && scan.Index <= selection.Item2).ToArray();

                if (scans.Length == 0) {
                    return null;
                }

                var cxfColorLibraries = new Zalterix.ZalterixDevices.ColorLibraryCollection();

                bool hasSubstrate = job.ColorBar.HasPatchType(PatchType.PAP);

                var cxfColorLibrariesCollection = scans.Select(scan => {
                    // Library names use the zero-based scan index, while measurement names use the
                    // one-based scan number.
                    var cxfColorLibrary = new Zalterix.ZalterixDevices.ColorLibrary(Strings.MasterLocalizationList.ScanNumber + scan.Index.ToString());

                    //add substrate patch first
                    Ref31 paperRef = null;
                    if (hasSubstrate && (paperRef = scan.Scan.PaperRef) != null)
                    {
                        var substrateMeasurement = ColorLib.NewSDMeasurement();
                        substrateMeasurement.Name = "substrate";
                        substrateMeasurement.Info = Encoding.UTF8.GetBytes("substrate");
                        substrateMeasurement.Illuminant = pantoneLiveFriendlyJob.Illuminant;
                        substrateMeasurement.Observer = pantoneLiveFriendlyJob.Observer;
                        substrateMeasurement.MeasurementCondition = pantoneLiveFriendlyJob.MeasurementCondition;
                        substrateMeasurement.RemissionValue = ColorLib.CreateRemission31(paperRef.Values, ColorLib.Ref31WaveLengths);
                        cxfColorLibrary.Measurements.Add(substrateMeasurement);
                    }

                    //then other color patches  
                    int patchIdx = 0;
                    foreach (Ref31 ref31 in scan.Scan.Ref31s.Cast<Ref31>())
                    {
                        var cxfMeasurement = ColorLib.NewSDMeasurement();
                        string name = $"{JobUtils.findColorDescription(job, patchIdx++)}_{scan.Index + 1}";
                        cxfMeasurement.Name = name;
                        cxfMeasurement.Info = Encoding.UTF8.GetBytes(name);
                        cxfMeasurement.Illuminant = pantoneLiveFriendlyJob.Illuminant;
                        cxfMeasurement.Observer = pantoneLiveFriendlyJob.Observer;
                        cxfMeasurement.MeasurementCondition = pantoneLiveFriendlyJob.MeasurementCondition;
                        cxfMeasurement.RemissionValue = ColorLib.CreateRemission31(ref31.Values, ColorLib.Ref31WaveLengths);
                        cxfMeasurement.Status = 0b_1111_0001; // measure .9 | complete .1 | truncated .0 | short .0 | valid .1
                        cxfColorLibrary.Measurements.Add(cxfMeasurement);
                    }

                    return cxfColorLibrary;
                });

                foreach (Zalterix.ZalterixDevices.ColorLibrary cxfColorLibraryItem in cxfColorLibrariesCollection)
                    cxfColorLibraries.Add(cxfColorLibraryItem);

                return new CXF3File(cxfColorLibraries);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }

            return null;
        }

        private CXF3File createCXFFileFromScan(int scanIndex)
        {
            CXF3File cxf3File = null;

            Job job = this.getExportPantoneLivejob(this.m_job);
            try {
                var cxfColorLibrary = new Zalterix.ZalterixDevices.ColorLibrary(scansComboBox.Text);

                //add substrate patch first
                if (!job.ColorBar.HasPatchType(PatchType.PAP)) {
                    if (job.Scans[scanIndex].PaperRef != null) {
                        var substrateMeasurement = ColorLib.NewSDMeasurement();
                        substrateMeasurement.Name = "substrate";
                        substrateMeasurement.Illuminant = job.Illuminant;
                        substrateMeasurement.Observer = job.Observer;
                        substrateMeasurement.MeasurementCondition = job.MeasurementCondition;
                        substrateMeasurement.RemissionValue = ColorLib.CreateRemission31(job.Scans[scanIndex].PaperRef.Values, ColorLib.Ref31WaveLengths);
                        cxfColorLibrary.Measurements.Add(substrateMeasurement);
                    }
                }

                //then other color patches
                int i = 0;
                foreach (Ref31 ref31 in job.Scans[scanIndex].Ref31s) {
                    var cxfMeasurement = ColorLib.NewSDMeasurement();
                    cxfMeasurement.Name = JobUtils.findColorDescription(job, i++);
                    cxfMeasurement.Illuminant = job.Illuminant;
                    cxfMeasurement.Observer = job.Observer;
                    cxfMeasurement.MeasurementCondition = job.MeasurementCondition;
                    cxfMeasurement.RemissionValue = ColorLib.CreateRemission31(ref31.Values, ColorLib.Ref31WaveLengths);
                    cxfColorLibrary.Measurements.Add(cxfMeasurement);
                }

                var cxfColorLibraries = new Zalterix.ZalterixDevices.ColorLibraryCollection();
                cxfColorLibraries.Add(cxfColorLibrary);
                cxf3File = new CXF3File(cxfColorLibraries);
            }
            catch (Exception ex) {
                showMessageBox(ex.Message);
            }
            return cxf3File;
        }

        /// <summary>
        /// Asks for a scan range, suggests a file name built from the one-based range and the job's
        /// last-modified time (or its creation time), builds the file and saves it, adding ".cxf"
        /// when missing. Example: selection (0, 2) fills in "1-3".
        /// </summary>
        private void exportCXFButton_Click(object sender, EventArgs e) // menu option 2
        {
            var newJob = ObjectConverter.OldJobToNewJob(this.m_job);
            var selectionExportCxfDlg = new telraLor.Common.ExportScanRangeDlg(newJob);
            if (selectionExportCxfDlg.ShowDialog() != DialogResult.OK)
                return;

            var fileName = Strings.MessageBoxStrings.ScanFileName;
            var rangeString = ((selectionExportCxfDlg.Selection.Item1 + 1) + "-" + (selectionExportCxfDlg.Selection.Item2 + 1));
            var lastModified = newJob.ClientLastModified;
            string fileNameSuggestion = string.Format(fileName, rangeString, (lastModified.HasValue ? lastModified.GetValueOrDefault() : newJob.CreateDate).ToString("yyyyMMddHHmmss.fff"));
            if (!GUITools.ShowSaveCXFFileDialog(TopLevelControl, fileNameSuggestion, out string filePath)) return;

            var cxf3File = createCXFFileFromScans(this.m_job, selectionExportCxfDlg.Selection, includeStandards: false);

            if (cxf3File == null) return;

            if (!filePath.EndsWith(".cxf")) filePath += ".cxf";
            cxf3File.Save(filePath, Application.CompanyName);
        }

        /// <summary>
        /// Loads the account preferences XML, using a new object when it cannot be read, and shows
        /// the report filter dialog with it. On OK it saves the chosen filters back as XML and then
        /// exports; Cancel exports nothing.
        /// </summary>
        private void exportCSVButton_Click(object sender, EventArgs e)
        {
            // menu option 4: export CSV
            ReportFilterDlg reportFilterDlg;
            MoreOptionsMenuItem item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_ExportJobToCSV];
            item.enabled = false;

            GlobalPreference gPreference = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference();

            string xmlString = gPreference.AccountPreferences;

            AccountPreferences accountPreferences = Utility.FromXml<AccountPreferences>(xmlString);
            if (accountPreferences == null)
                accountPreferences = new AccountPreferences();

            reportFilterDlg = new ReportFilterDlg();
            reportFilterDlg.AccountPreferences = accountPreferences;
            DialogResult result = reportFilterDlg.ShowDialog();
            if (result == DialogResult.OK) {
                // save filter flags
                accountPreferences.ReportFilterSettings = new List<ReportFilterPair>();
                foreach (KeyValuePair<string, bool> pair in reportFilterDlg.FilterList) {
                    ReportFilterPair reportFilterPair = new ReportFilterPair()
                    {
                        Name = pair.Key,
                        Value = pair.Value
                    };
                    accountPreferences.ReportFilterSettings.Add(reportFilterPair);
                }
                xmlString = Utility.GetXMLFromObject(accountPreferences);
                ChromaDatabase.GlobalChromaDatabase.UpdateAccountPreferences(xmlString);

                doExportJobAsCSV(reportFilterDlg.FilterList);
            }

            measCond.Focus(); // focus moves away from main grid for no reason
            item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_ExportJobToCSV];
            item.enabled = true;
            measCond.Focus(); // focus moves away from main grid for no reason
        }

        void showSoftKeyboard()
        {
            try {
                string keyFileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "osk.exe");
                System.Diagnostics.ProcessStartInfo processInfo = new System.Diagnostics.ProcessStartInfo(keyFileName);
                System.Diagnostics.Process.Start(processInfo);
            }
            catch (Exception) {
                return;
            }
        }

        /*=====================
        Scan notes button related
        ======================*/
        public event EventHandler NotesDlgOpened;
        public event EventHandler NotesDlgClosed;

        /// <summary>
        /// Edits the selected scan's note in a modal dialog. NotesDlgOpened and NotesDlgClosed are
        /// raised before and after it, whatever the result. The scan is marked dirty only when the
        /// text actually changed.
        /// </summary>
        private void ScanNotesButton_Click(object sender, EventArgs e)
        {
            // Menu option 1: Add Note to Scan
            ScanNotesDlg scanNotesDlg = new ScanNotesDlg();
            if (! (this.m_job.Scans != null && this.m_job.Scans.Length >= 1) || this.scansComboBox.SelectedIndex < 0)
                return;
            int selectedScanIndex = this.scansComboBox.SelectedIndex;
            scanNotesDlg.ScanNotes = this.m_job.Scans[selectedScanIndex].Comment;
            scanNotesDlg.Text = Strings.MasterLocalizationList.NotesForScan + (selectedScanIndex + 1).ToString();

            MoreOptionsMenuItem item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_AddNoteToScan];
            item.enabled = false;

            if (NotesDlgOpened != null) {
                NotesDlgOpened(this, EventArgs.Empty);
            }


            DialogResult result = scanNotesDlg.ShowDialog();
            if (result == DialogResult.OK) {
                if (NotesDlgClosed != null) {
                    NotesDlgClosed(this, EventArgs.Empty);
                }
                if (!this.m_job.Scans[selectedScanIndex].Comment.Equals(scanNotesDlg.ScanNotes)) {
                    this.m_job.Scans[selectedScanIndex].Comment = scanNotesDlg.ScanNotes;
                    this.m_job.Scans[selectedScanIndex].IsDirty = true;
                }
                // update button text only if this is the current scan
                if (selectedScanIndex == this.scansComboBox.SelectedIndex)
                    this.UpdateScanNotesButton(scanNotesDlg.ScanNotes);
            }
            else {
                if (NotesDlgClosed != null) {
                    NotesDlgClosed(this, EventArgs.Empty);
                }
            }

            measCond.Focus(); // focus moves away from main grid for no reason
            item.enabled = true;
        }

        //  exports to CSV. called from this.exportCSVButton_Click, default config only has one row per patch?
        private void doExportJobAsCSV(Dictionary<string, bool> _filterOptions)
        {
            // Suggests the job name as the file name; nothing is written if the dialog is
            // cancelled.
            string saveToCSVFilePath = string.Empty;
            if (GUITools.ShowSaveCSVFileDialog(TopLevelControl, this.m_job.Name, out saveToCSVFilePath)) {
                this.saveToCSVFile(saveToCSVFilePath, _filterOptions);
            }
        }

        /// <summary>
        /// Produces an export copy of a job: it converts the job to the other object model, builds
        /// the export-friendly job there, and converts that back.
        /// </summary>
        private Job getExportPantoneLivejob(Job fullJob) {
            var newJob = ObjectConverter.OldJobToNewJob(fullJob);
            Zalterix.Object.Job pantoneLiveFriendlyNewJob = Zalterix.Object.Job.CeatePantoneLiveFriendlyJobForExport(newJob);
            return ObjectConverter.NewJobToOldJob(pantoneLiveFriendlyNewJob);
        }

        /// <summary>
        /// Writes all scans of the export copy, index 0 to ScanCount - 1, as a report file with the
        /// chosen filters. A wait dialog appears only when there are more than 10 scans. Errors are
        /// shown, and the cursor is reset in either case.
        /// </summary>
        private void saveToCSVFile(string fileName, Dictionary<string, bool> _filterOptions)
        {
            this.Cursor = Cursors.WaitCursor;
            this.updateControls();
            try {
                WaitDlg waitDlg = null;
                if (this.m_job.ScanCount > 10) {
                    waitDlg = new WaitDlg();
                    waitDlg.Show(this.TopLevelControl);
                    waitDlg.Message = Strings.WaitMessageStrings.ExportingJobtoCSV;
                }
                var newFile = new ReportFile(AppInfo.Product, AppInfo.Version, this.getExportPantoneLivejob(this.m_job));
                newFile.FirstScanIndex = 0;
                newFile.LastScanIndex = this.m_job.ScanCount - 1;
                newFile.Save(fileName, _filterOptions, waitDlg);
                if (waitDlg != null) waitDlg.Close();
            }
            catch (Exception ex) {
                this.showMessageBox(ex.Message);
            }
            this.Cursor = Cursors.Default;
            this.updateControls();
        }

        private void UpdateScanNotesButton(string notes)
        {
            string btnText = string.IsNullOrEmpty(notes) ? Strings.StringConstants.AddNotes : notes;
        }
        #endregion
        private void sccaOnOff_Click(object sender, EventArgs e)
        {
            measCond.Focus(); // focus moves away from main grid for no reason

        }
        void showMessageBox(string msg)
        {
            MessageBox.Show(msg);
        }

        /// <summary>
        /// Serialises the export-friendly form of the job to XML at the chosen path, suggesting
        /// "&lt;job name&gt;.xml". A wait dialog appears when there are more than 10 scans, and
        /// errors are shown.
        /// </summary>
        private void exportXMLButton_Click(object sender, EventArgs e) // menu option 5
        {
            string sug = m_job.Name + ".xml";
            string filePath = string.Empty;
            MoreOptionsMenuItem item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_ExportJobToXML]; //menu option 5: export XML
            item.enabled = false;
            if (GUITools.ShowSaveXMLFileDialog(TopLevelControl, sug, out filePath))
            {
                this.Cursor = Cursors.WaitCursor;

                WaitDlg waitDlg = null;
                if (this.m_job.ScanCount > 10)
                {
                    waitDlg = new WaitDlg();
                    waitDlg.Show(TopLevelControl);
                    waitDlg.Message = Strings.WaitMessageStrings.ExportingJobToXML;
                }

                try
                {
                    Zalterix.Object.Job newJob = ObjectConverter.OldJobToNewJob(this.m_job);

                    // Modify the :job/scans to only show required information
                    string xmlString = Zalterix.Utility.Utility.ObjectToXml<Zalterix.Object.Job>(Zalterix.Object.Job.CeatePantoneLiveFriendlyJobForExport(newJob));
                    using (System.IO.StreamWriter w = new System.IO.StreamWriter(filePath)) {
                        w.Write(xmlString);
                    }
                }
                catch (Exception ex)
                {
                    showMessageBox(ex.Message);
                    item.enabled = true;
                    measCond.Focus(); // focus moves away from main grid for no reason
                }

                if (waitDlg != null)
                    waitDlg.Close();

                this.Cursor = Cursors.Default;
                item.enabled = true;
                measCond.Focus(); // focus moves away from main grid for no reason
            }
        }

        /// <summary>
        /// Exports the selected scan on its own as a PQX file. The dialog collects the header
        /// information and the path; the ink, CxF sample and reference, and sample sections come
        /// from m_newJob with that single scan index. The dialog is kept no taller than this panel,
        /// and both success and failure are reported in a message box.
        /// </summary>
        private void exportPQXButton_Click(object sender, EventArgs e) // menu option 3
        {
            int scanIndex = scansComboBox.SelectedIndex;
            if (scanIndex < 0 || scanIndex >= m_job.ScanCount)
                return;

            PQXEditDlg pqxDlg = new PQXEditDlg();
            pqxDlg.JobName = m_job.Name;
            pqxDlg.InkNames = PQXUtils.PQXInkNamesFromJob(m_newJob);
            pqxDlg.DatePrinted = (m_newJob.ClientLastModified.HasValue) ? m_newJob.ClientLastModified.Value : DateTime.Now;
            pqxDlg.Height = Math.Min(pqxDlg.Height, this.Height); // can't make it taller than main form
            if (pqxDlg.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // use PQX Lib

                    int[] samplesToInclude = new int[] { scanIndex };
                    string saveToPath = pqxDlg.SaveToPath;

                    // create a PQX File from Job and save to path
                    SelmeRia.PQXFile pqxFile = new SelmeRia.PQXFile();
                    pqxFile.PQXInfo = pqxDlg.PQXInfo;
                    pqxFile.PrinterInfo = pqxDlg.PrinterInfo;
                    pqxFile.PressRunInfo = pqxDlg.PressRunInfo;
                    pqxFile.CustomerItemCollection = pqxDlg.CustomerItemCollection;
                    pqxFile.InkCollection = PQXUtils.PQXInkCollectionFromJob(m_newJob, pqxDlg.InkNames);
                    pqxFile.ReporterCollection = GUITools.CreatePQXReporterCollection();
                    pqxFile.CxFSampleData = PQXUtils.CxFSampleDataFromJob(m_newJob, samplesToInclude, false /* false = No External References */);
                    pqxFile.CxFReferenceData = PQXUtils.CxFReferenceDataFromJob(m_newJob);
                    pqxFile.SampleCollection = PQXUtils.PQXSampleCollectionFromJob(m_newJob, samplesToInclude, pqxFile.InkCollection);

                    string pqxToolData = string.Format(Strings.MessageBoxStrings.VBy, AppInfo.Product, AppInfo.Version, AppInfo.Company);
                    pqxFile.Save(saveToPath, pqxToolData);

                    this.Cursor = Cursors.Default;

                    MessageBox.Show(Strings.MasterLocalizationList.PQXSaved + "\n\n" + saveToPath, "", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception exp)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(Strings.MasterLocalizationList.PQXSaveError + "\n\n" + exp.Message, "", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            measCond.Focus(); // focus moves away from main grid for no reason
        }

        private void exportPQXButton_Click_old(object sender, EventArgs e) // menu option 3
        {
            int scanIndex = scansComboBox.SelectedIndex;    // only export 1 scan with optional substrate per PQX
            if (scanIndex < 0 || scanIndex >= m_job.ScanCount) 
                return;

            MoreOptionsMenuItem item = (MoreOptionsMenuItem)moreOptionsComboBox.Items[MoreOptions_ExportScanToPQX]; //menu option 3: export PQX File
            item.enabled = false;
            DateTime prodDate = new DateTime(m_job.Scans[scanIndex].DateTicks);

            string sug = string.Format(Strings.MessageBoxStrings.ScanFileName, (scanIndex + 1), prodDate.ToString("yyyyMMddHHmmss.fff").ToString());
            string filePath = string.Empty;
            int idx = 0;

            PQXFile pqxFile = new PQXFile();

            PQXInfo pqxInfo = new PQXInfo();
            pqxInfo.Date = DateTime.UtcNow.ToString("yyyy-MM-dd");
            pqxInfo.Id = Guid.NewGuid().ToString();
            pqxFile.PQXInfo = pqxInfo;

            PQXPrinterInfo pqxPrinter = new PQXPrinterInfo();
            string str = m_newJob.FindFieldValueByName("PrinterLocation");
            if (!string.IsNullOrWhiteSpace(str)) pqxPrinter.LocationDesignator = str;
            str = m_newJob.FindFieldValueByName("PrinterParentCompany");
            if (!string.IsNullOrWhiteSpace(str)) pqxPrinter.ParentCompany = str;
            str = m_newJob.FindFieldValueByName("Printer");
            if (!string.IsNullOrWhiteSpace(str)) pqxPrinter.Printer = str;
            str = m_newJob.FindFieldValueByName("PrinterContact");
            if (!string.IsNullOrWhiteSpace(str)) pqxPrinter.ContactDesignator = str;
            pqxFile.PrinterInfo = pqxPrinter;

            PQXPressRunInfo pqxRunInfo = new PQXPressRunInfo();

            if (m_newJob.ClientLastModified.HasValue)
            {
                DateTime dateTime = m_newJob.ClientLastModified.Value.ToUniversalTime();
                string dtTxt = dateTime.ToString("yyyy-MM-dd");
                if (!string.IsNullOrWhiteSpace(dtTxt)) pqxRunInfo.DatePrinted = dtTxt;
            }
            str = m_newJob.FindFieldValueByName("PrinterLotId");
            if (!string.IsNullOrWhiteSpace(str)) pqxRunInfo.PrinterLotId = str;
            str = m_newJob.FindFieldValueByName("PrintMethod");
            if (!string.IsNullOrWhiteSpace(str))
                pqxRunInfo.PrintMethod = (PrintMethodType)Enum.Parse(typeof(PrintMethodType), str);
            str = m_newJob.FindFieldValueByName("PrintSide");
            if (!string.IsNullOrWhiteSpace(str))
                pqxRunInfo.PrintSide = (PrintSideType)Enum.Parse(typeof(PrintSideType), str);
            str = m_newJob.FindFieldValueByName("PressLine");
            if (!string.IsNullOrWhiteSpace(str)) pqxRunInfo.PressLine = str;
            str = m_newJob.FindFieldValueByName("PressOperator");
            if (!string.IsNullOrWhiteSpace(str)) pqxRunInfo.PressOperator = str;
            str = m_newJob.FindFieldValueByName("PrinterJobDescription");
            if (!string.IsNullOrWhiteSpace(str)) pqxRunInfo.PrinterJobDescription = str;
            else pqxRunInfo.PrinterJobDescription = m_newJob.Name;
            str = m_newJob.FindFieldValueByName("PrinterJobNumber");
            if (!string.IsNullOrWhiteSpace(str)) pqxRunInfo.PrinterJobNumber = str;
            pqxFile.PressRunInfo = pqxRunInfo;

            // add cxf:CxF/cxf:SampleData/cxf:Object/cxf:Data
            CXF3File cxFile = createCXFFileFromScan(scanIndex);

            if (cxFile != null)
                pqxFile.CxFSampleData = cxFile;

            if (!filePath.EndsWith(".pqx")) filePath += ".pqx";
            pqxFile.Save(filePath, Application.CompanyName);
            measCond.Focus(); // focus moves away from main grid for no reason
            item.enabled = true;
            measCond.Focus(); // focus moves away from main grid for no reason
        }

        /// <summary>
        /// Any controller state other than Stopped counts as active, and most actions are disabled
        /// while import is active.
        /// </summary>
        private bool svfIsActive {
            get {
                if (m_svfController.State == SVFImportController.TimerState.Stopped)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Starts or stops watching the hot folder, then refreshes the buttons for the new state.
        /// </summary>
        private void svfButton_Click(object sender, EventArgs e)
        {
            if (!svfIsActive) {
                m_svfController.Start();
            }
            else {
                m_svfController.Stop();
            }
            updateControls();
        }

        /// <summary>
        /// Errors arrive from the controller's thread and are handled on the UI thread.
        /// </summary>
        private void svfController_Error(object sender, EventArgs e)
        {
            SVFErrorEventArgs evt = (e as SVFErrorEventArgs);
            if (InvokeRequired) {
                Invoke(new MethodInvoker(() =>
                {
                    handleErrorFromSVFFile(evt);
                }));
            }
            else {
                handleErrorFromSVFFile(evt);
            }
        }

        /// <summary>
        /// Scans from the hot folder are ignored while the panel is hidden or disposed; otherwise
        /// they are processed on the UI thread. Unlike the instrument handlers, this does not check
        /// for the active form.
        /// </summary>
        private void svfController_ScanReceived(object sender, EventArgs e)
        {
            if (this == null)
                return;
            if (this.IsDisposed)
                return;
            if (!this.Visible)
                return;

            SVFScanEventArgs evt = (e as SVFScanEventArgs);
            if (InvokeRequired) {
                Invoke(new MethodInvoker(() =>
                {
                    handleRef31DataFromSVFFile(evt);
                }));
            }
            else {
                handleRef31DataFromSVFFile(evt);
            }
        }
        
        /// <summary>
        /// Import stops whenever a file is rejected. For changed target colours, the user may
        /// accept the new targets; when the file has more colours than the job expects, the user
        /// may raise the allowed count. Accepting restores the rejected file and restarts the
        /// import. Fewer colours than expected, or any other error, only shows the message.
        /// </summary>
        private void handleErrorFromSVFFile(SVFErrorEventArgs evt)
        {
            string svfMessageBoxMsg = "SVF importing stopped because an invalid file was found in the hot folder.\n\n";
            m_svfController.Stop();
            updateControls();

            switch (evt.Code) {
                case SVFError.MismatchedInkValues:
                    var resultMsgString = string.Empty;
                    if (scansComboBox.Items.Count == 0)
                        resultMsgString = "Target color values in the SVF do not match those in the job template.\n\nDo you want to continue anyway?";
                    else
                        resultMsgString = "Target color values in the SVF no longer match those in the job template.\n\nDo you want to continue anyway?";
                    DialogResult result = MessageBox.Show(TopLevelControl, resultMsgString, "",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes) {
                        m_svfController.UpdatePrintUnitTargetColors(evt.File);
                        m_svfController.RestoreErrorFile(evt.File, evt.ErrorFilePath);
                        m_svfController.Start();
                        updateControls();
                    }
                    break;
                case SVFError.MismatchedInkCount:
                    if (evt.JobColorCount < evt.SVFColorCount) {
                        string messageString = string.Format("We were expecting only {0:D} colors in the SVF but found {1:D}.\n\nDo you want to continue anyway?", evt.JobColorCount, evt.SVFColorCount);

                        DialogResult result2 = MessageBox.Show(TopLevelControl, messageString, "",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result2 == DialogResult.Yes) {
                            m_svfController.UpdateAllowedSVFColorCount(evt.SVFColorCount);
                            m_svfController.RestoreErrorFile(evt.File, evt.ErrorFilePath);
                            m_svfController.Start();
                            updateControls();
                        }
                    }
                    else {
                        MessageBox.Show(TopLevelControl,
                            svfMessageBoxMsg + evt.Message,
                            Strings.MasterLocalizationList.SVFError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                default:
                    MessageBox.Show(TopLevelControl,
                        svfMessageBoxMsg + evt.Message,
                        Strings.MasterLocalizationList.SVFError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Turns one SVF file into a new scan. Template jobs whose file carries a different job
        /// name raise SVFJobNameChanged. The scan takes the file's timestamp, production flag and
        /// paper reading and is added through updateFromScan. It then receives one reading per 31
        /// values and is written back and reloaded by a second updateFromScan. The selection is
        /// cleared after the bell.
        /// </summary>
        private void handleRef31DataFromSVFFile(SVFScanEventArgs evt)
        {
            if (m_job.IsTemplate && evt.File.JobName != m_job.Name) {
                // send event to update name
                SVFJobNameChanged?.Invoke(this, new SVFJobNameEventArgs(evt.File.JobName));
            }

            m_newScan = true;
            Scan scan = new Scan();
            scan.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
            scan.DateTicks = evt.File.ScanDateTime.Ticks;
            scan.IsMakeReady = !evt.File.IsProduction;
            // fill substrate raw density
            scan.PaperRef = new Ref31(evt.PaperRef31);
            updateFromScan(scan, true); // add scan
            substratePatch.MeaColor = ColorLib.Ref31ToColor(evt.PaperRef31);
            // fill raw density
            int patchCount = evt.ScanRef31s.Length / 31;
            double[] values = new double[31]; // always keep values among 31 wavelengths. fit to length on need
            // Example: 620 values make 20 patches, appended in order from offsets 0, 31, 62 and so
            // on.
            for (int i = 0; i < patchCount; ++i) {
                scan.AddRef31(evt.ScanRef31s, i * 31);
            }

            // update main form panels
            splitPatchPanel1.LoadFromScan(scan);
            
            if (m_bell != null)
                m_bell.Play();
            selectPatch(NO_PATCH);
            updateFromScan(scan, false);
            updateControls();
        }

        /// <summary>
        /// Unbinds the SVF controller from any job.
        /// </summary>
        public void CloseSVFController()
        {
            m_svfController.SetJob(null);
        }

        /// <summary>
        /// Copies scoring data into the current scan before the host opens the report.
        /// </summary>
        private void reportButton_Click(object sender, EventArgs e) // menu option 7.
        {
            saveColorDriveInfoToCurrentScan();
            if (ReportClicked != null)
                ReportClicked(this, EventArgs.Empty);
        }

        private void readyForScan_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Edits the roll number and roll description of the selected scan and updates its menu
        /// text; the roll distance is left as it was.
        /// </summary>
        private void editRollButton_Click(object sender, EventArgs e)
        {
            Scan scan = m_job.Scans[scansComboBox.SelectedIndex];
       
            RollDlg rollDlg = new RollDlg();
            rollDlg.ScanNumber = scansComboBox.SelectedIndex + 1;
            rollDlg.RollNumber = scan.RollNumber;
            rollDlg.RollDescription = scan.RollDescription;

            if (rollDlg.ShowDialog(TopLevelControl) == DialogResult.OK)
            {
                scan.RollDescription = rollDlg.RollDescription;
                scan.RollNumber = rollDlg.RollNumber;

                m_job.Scans[scansComboBox.SelectedIndex] = scan;
                ScanMenuItem item = (ScanMenuItem)scansComboBox.Items[scansComboBox.SelectedIndex];
                item.rollNum = "Roll #" + scan.RollNumber.ToString();
                item.rollDesc = scan.RollDescription;
                scansComboBox.Items[scansComboBox.SelectedIndex] = item;
                scansComboBox.Refresh();
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The designer adds this control's pages in the order dash, solids, tints, overprints,
        /// grays, G7, substrate, score card, scoring; the *_TAB_INDEX constants rely on that order.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage solidsPage;
        private System.Windows.Forms.TabPage tintsPage;
        private System.Windows.Forms.TabPage overprintsPage;
        private System.Windows.Forms.TabPage graysPage;
        private System.Windows.Forms.TabPage substratePage;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.ComboBox scansComboBox;
        private System.Windows.Forms.Button productionButton;
        private SplitPatchPanel splitPatchPanel1;
        private SolidsTabControl solidsTabControl1;
        private System.Windows.Forms.Button newScanButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private TintsTabControl tintsTabControl1;
        private OverprintsTabControl overprintsTabControl1;
        private GraysTabControl graysTabControl1;
        private System.Windows.Forms.Label measCond;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.Label substrateLabel;
        private SplitPatch substratePatch;
        private System.Windows.Forms.Panel substratePanel;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.TabPage dashPage;
        private DashboardPanel dashboardPanel1;
        /// <summary>
        /// The order of images keyed into this list must match the *_IMAGE_INDEX constants.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private SubstrateTabControl substrateTabControl1;
        private System.Windows.Forms.Label viewOnlyLabel;
        private System.Windows.Forms.TabPage g7Page;
        private G7TabControl g7TabControl1;
        private System.Windows.Forms.TabPage scorePage;
        private ScoreCardView scoreCardView1;
        private System.Windows.Forms.TabPage colorDrivePage;
        private ColorDriveTabControl colorDriveTabControl1;
        private System.Windows.Forms.Button sccaOnOff;
        private System.Windows.Forms.Label jobScore;
        private System.Windows.Forms.Label jobScoreLabel;
        private System.Windows.Forms.ComboBox moreOptionsComboBox;
        private System.Windows.Forms.Button svfButton;
        private System.Windows.Forms.Label readyForScan;
        private System.Windows.Forms.Panel scansPanel;
        private RadioButtonBar tviRadioButtonBar;
        private RadioButtonBar labRadioButtonBar;
        private System.Windows.Forms.Panel moreOptionsPanel;
        private System.Windows.Forms.Button editRollButton;
        private System.Windows.Forms.Label rollDescription;
        private System.Windows.Forms.Label rollLabel;
        private System.Windows.Forms.Panel jobScorePanel;
        private System.Windows.Forms.Panel substratePanelBorder;
        private System.Windows.Forms.Panel splitPatchPanelBorder;

        /// <summary>
        /// Disposes the designer container and the components registered in it, such as the image
        /// list and the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates every control, applies localized resources and connects the
        /// button and scan-menu handlers. The constructor adds the remaining handlers after this
        /// runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PressRunMeasurePanel));
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.dashPage = new System.Windows.Forms.TabPage();
            this.dashboardPanel1 = new DashboardPanel();
            this.solidsPage = new System.Windows.Forms.TabPage();
            this.solidsTabControl1 = new SolidsTabControl();
            this.tintsPage = new System.Windows.Forms.TabPage();
            this.tintsTabControl1 = new TintsTabControl();
            this.overprintsPage = new System.Windows.Forms.TabPage();
            this.overprintsTabControl1 = new OverprintsTabControl();
            this.graysPage = new System.Windows.Forms.TabPage();
            this.graysTabControl1 = new GraysTabControl();
            this.g7Page = new System.Windows.Forms.TabPage();
            this.g7TabControl1 = new G7TabControl();
            this.substratePage = new System.Windows.Forms.TabPage();
            this.substrateTabControl1 = new SubstrateTabControl();
            this.scorePage = new System.Windows.Forms.TabPage();
            this.scoreCardView1 = new ScoreCardView();
            this.colorDrivePage = new System.Windows.Forms.TabPage();
            this.colorDriveTabControl1 = new ColorDriveTabControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.scansComboBox = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.productionButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.newScanButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.sccaOnOff = new System.Windows.Forms.Button();
            this.svfButton = new System.Windows.Forms.Button();
            this.editRollButton = new System.Windows.Forms.Button();
            this.measCond = new System.Windows.Forms.Label();
            this.substrateLabel = new System.Windows.Forms.Label();
            this.substratePanel = new System.Windows.Forms.Panel();
            this.substratePatch = new SplitPatch();
            this.topPanel = new System.Windows.Forms.Panel();
            this.rollLabel = new System.Windows.Forms.Label();
            this.rollDescription = new System.Windows.Forms.Label();
            this.moreOptionsPanel = new System.Windows.Forms.Panel();
            this.moreOptionsComboBox = new System.Windows.Forms.ComboBox();
            this.labRadioButtonBar = new RadioButtonBar();
            this.tviRadioButtonBar = new RadioButtonBar();
            this.scansPanel = new System.Windows.Forms.Panel();
            this.viewOnlyLabel = new System.Windows.Forms.Label();
            this.jobScoreLabel = new System.Windows.Forms.Label();
            this.jobScore = new System.Windows.Forms.Label();
            this.splitPatchPanel1 = new SplitPatchPanel();
            this.readyForScan = new System.Windows.Forms.Label();
            this.jobScorePanel = new System.Windows.Forms.Panel();
            this.substratePanelBorder = new System.Windows.Forms.Panel();
            this.splitPatchPanelBorder = new System.Windows.Forms.Panel();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.tabControl2.SuspendLayout();
            this.dashPage.SuspendLayout();
            this.solidsPage.SuspendLayout();
            this.tintsPage.SuspendLayout();
            this.overprintsPage.SuspendLayout();
            this.graysPage.SuspendLayout();
            this.g7Page.SuspendLayout();
            this.substratePage.SuspendLayout();
            this.scorePage.SuspendLayout();
            this.colorDrivePage.SuspendLayout();
            this.substratePanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.moreOptionsPanel.SuspendLayout();
            this.scansPanel.SuspendLayout();
            this.jobScorePanel.SuspendLayout();
            this.substratePanelBorder.SuspendLayout();
            this.splitPatchPanelBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl2
            // 
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Controls.Add(this.dashPage);
            this.tabControl2.Controls.Add(this.solidsPage);
            this.tabControl2.Controls.Add(this.tintsPage);
            this.tabControl2.Controls.Add(this.overprintsPage);
            this.tabControl2.Controls.Add(this.graysPage);
            this.tabControl2.Controls.Add(this.g7Page);
            this.tabControl2.Controls.Add(this.substratePage);
            this.tabControl2.Controls.Add(this.scorePage);
            this.tabControl2.Controls.Add(this.colorDrivePage);
            this.tabControl2.ImageList = this.imageList1;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.TabStop = false;
            this.toolTip1.SetToolTip(this.tabControl2, resources.GetString("tabControl2.ToolTip"));
            // 
            // dashPage
            // 
            resources.ApplyResources(this.dashPage, "dashPage");
            this.dashPage.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dashPage.Controls.Add(this.dashboardPanel1);
            this.dashPage.ForeColor = System.Drawing.Color.Black;
            this.dashPage.Name = "dashPage";
            this.toolTip1.SetToolTip(this.dashPage, resources.GetString("dashPage.ToolTip"));
            // 
            // dashboardPanel1
            // 
            resources.ApplyResources(this.dashboardPanel1, "dashboardPanel1");
            this.dashboardPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dashboardPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.dashboardPanel1.Name = "dashboardPanel1";
            this.dashboardPanel1.TabStop = false;
            this.toolTip1.SetToolTip(this.dashboardPanel1, resources.GetString("dashboardPanel1.ToolTip"));
            // 
            // solidsPage
            // 
            resources.ApplyResources(this.solidsPage, "solidsPage");
            this.solidsPage.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.solidsPage.Controls.Add(this.solidsTabControl1);
            this.solidsPage.Name = "solidsPage";
            this.solidsPage.Tag = "0";
            this.toolTip1.SetToolTip(this.solidsPage, resources.GetString("solidsPage.ToolTip"));
            // 
            // solidsTabControl1
            // 
            resources.ApplyResources(this.solidsTabControl1, "solidsTabControl1");
            this.solidsTabControl1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.solidsTabControl1.Name = "solidsTabControl1";
            this.solidsTabControl1.SelectedPatch = -1;
            this.solidsTabControl1.ShowLCH = false;
            this.toolTip1.SetToolTip(this.solidsTabControl1, resources.GetString("solidsTabControl1.ToolTip"));
            // 
            // tintsPage
            // 
            resources.ApplyResources(this.tintsPage, "tintsPage");
            this.tintsPage.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tintsPage.Controls.Add(this.tintsTabControl1);
            this.tintsPage.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.tintsPage.Name = "tintsPage";
            this.tintsPage.Tag = "1";
            this.toolTip1.SetToolTip(this.tintsPage, resources.GetString("tintsPage.ToolTip"));
            // 
            // tintsTabControl1
            // 
            resources.ApplyResources(this.tintsTabControl1, "tintsTabControl1");
            this.tintsTabControl1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tintsTabControl1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.tintsTabControl1.Name = "tintsTabControl1";
            this.tintsTabControl1.SelectedPatch = -1;
            this.toolTip1.SetToolTip(this.tintsTabControl1, resources.GetString("tintsTabControl1.ToolTip"));
            // 
            // overprintsPage
            // 
            resources.ApplyResources(this.overprintsPage, "overprintsPage");
            this.overprintsPage.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.overprintsPage.Controls.Add(this.overprintsTabControl1);
            this.overprintsPage.Name = "overprintsPage";
            this.overprintsPage.Tag = "2";
            this.toolTip1.SetToolTip(this.overprintsPage, resources.GetString("overprintsPage.ToolTip"));
            // 
            // overprintsTabControl1
            // 
            resources.ApplyResources(this.overprintsTabControl1, "overprintsTabControl1");
            this.overprintsTabControl1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.overprintsTabControl1.Name = "overprintsTabControl1";
            this.overprintsTabControl1.SelectedPatch = -1;
            this.overprintsTabControl1.ShowLCH = false;
            this.toolTip1.SetToolTip(this.overprintsTabControl1, resources.GetString("overprintsTabControl1.ToolTip"));
            // 
            // graysPage
            // 
            resources.ApplyResources(this.graysPage, "graysPage");
            this.graysPage.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.graysPage.Controls.Add(this.graysTabControl1);
            this.graysPage.Name = "graysPage";
            this.graysPage.Tag = "3";
            this.toolTip1.SetToolTip(this.graysPage, resources.GetString("graysPage.ToolTip"));
            // 
            // graysTabControl1
            // 
            resources.ApplyResources(this.graysTabControl1, "graysTabControl1");
            this.graysTabControl1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.graysTabControl1.Name = "graysTabControl1";
            this.graysTabControl1.SelectedPatch = -1;
            this.graysTabControl1.ShowLCH = false;
            this.toolTip1.SetToolTip(this.graysTabControl1, resources.GetString("graysTabControl1.ToolTip"));
            // 
            // g7Page
            // 
            resources.ApplyResources(this.g7Page, "g7Page");
            this.g7Page.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.g7Page.Controls.Add(this.g7TabControl1);
            this.g7Page.Name = "g7Page";
            this.toolTip1.SetToolTip(this.g7Page, resources.GetString("g7Page.ToolTip"));
            // 
            // g7TabControl1
            // 
            resources.ApplyResources(this.g7TabControl1, "g7TabControl1");
            this.g7TabControl1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.g7TabControl1.Name = "g7TabControl1";
            this.g7TabControl1.SelectedPatch = -1;
            this.toolTip1.SetToolTip(this.g7TabControl1, resources.GetString("g7TabControl1.ToolTip"));
            // 
            // substratePage
            // 
            resources.ApplyResources(this.substratePage, "substratePage");
            this.substratePage.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.substratePage.Controls.Add(this.substrateTabControl1);
            this.substratePage.Name = "substratePage";
            this.substratePage.Tag = "5";
            this.toolTip1.SetToolTip(this.substratePage, resources.GetString("substratePage.ToolTip"));
            // 
            // substrateTabControl1
            // 
            resources.ApplyResources(this.substrateTabControl1, "substrateTabControl1");
            this.substrateTabControl1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.substrateTabControl1.Name = "substrateTabControl1";
            this.substrateTabControl1.ShowLCH = false;
            this.toolTip1.SetToolTip(this.substrateTabControl1, resources.GetString("substrateTabControl1.ToolTip"));
            // 
            // scorePage
            // 
            resources.ApplyResources(this.scorePage, "scorePage");
            this.scorePage.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.scorePage.Controls.Add(this.scoreCardView1);
            this.scorePage.Name = "scorePage";
            this.toolTip1.SetToolTip(this.scorePage, resources.GetString("scorePage.ToolTip"));
            // 
            // scoreCardView1
            // 
            resources.ApplyResources(this.scoreCardView1, "scoreCardView1");
            this.scoreCardView1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.scoreCardView1.Name = "scoreCardView1";
            this.toolTip1.SetToolTip(this.scoreCardView1, resources.GetString("scoreCardView1.ToolTip"));
            // 
            // colorDrivePage
            // 
            resources.ApplyResources(this.colorDrivePage, "colorDrivePage");
            this.colorDrivePage.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.colorDrivePage.Controls.Add(this.colorDriveTabControl1);
            this.colorDrivePage.Name = "colorDrivePage";
            this.toolTip1.SetToolTip(this.colorDrivePage, resources.GetString("colorDrivePage.ToolTip"));
            // 
            // colorDriveTabControl1
            // 
            resources.ApplyResources(this.colorDriveTabControl1, "colorDriveTabControl1");
            this.colorDriveTabControl1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.colorDriveTabControl1.EnableKeyPresses = false;
            this.colorDriveTabControl1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.colorDriveTabControl1.Name = "colorDriveTabControl1";
            this.colorDriveTabControl1.ScanIndex = -1;
            this.toolTip1.SetToolTip(this.colorDriveTabControl1, resources.GetString("colorDriveTabControl1.ToolTip"));
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "pending_20x20.png");
            this.imageList1.Images.SetKeyName(1, "pass_20x20.png");
            this.imageList1.Images.SetKeyName(2, "red_x_tab_18x18.png");
            this.imageList1.Images.SetKeyName(3, "colordrive_1_28.png");
            this.imageList1.Images.SetKeyName(4, "colordrive_2_28.png");
            this.imageList1.Images.SetKeyName(5, "colordrive_3_28.png");
            this.imageList1.Images.SetKeyName(6, "colordrive_4_28.png");
            this.imageList1.Images.SetKeyName(7, "colordrive_5_28.png");
            this.imageList1.Images.SetKeyName(8, "warning_icon_18x18.png");
            // 
            // scansComboBox
            // 
            resources.ApplyResources(this.scansComboBox, "scansComboBox");
            this.scansComboBox.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.scansComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.scansComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.scansComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scansComboBox.FormattingEnabled = true;
            this.scansComboBox.Name = "scansComboBox";
            this.scansComboBox.TabStop = false;
            this.toolTip1.SetToolTip(this.scansComboBox, resources.GetString("scansComboBox.ToolTip"));
            this.scansComboBox.SelectedIndexChanged += new System.EventHandler(this.scansComboBox_SelectedIndexChanged);
            // 
            // productionButton
            // 
            resources.ApplyResources(this.productionButton, "productionButton");
            this.productionButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.productionButton.FlatAppearance.BorderSize = 0;
            this.productionButton.Image = telraLor.Properties.Resources.flag_icon_18x18;
            this.productionButton.Name = "productionButton";
            this.productionButton.TabStop = false;
            this.toolTip1.SetToolTip(this.productionButton, resources.GetString("productionButton.ToolTip"));
            this.productionButton.UseVisualStyleBackColor = true;
            this.productionButton.Click += new System.EventHandler(this.productionButton_Click);
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deleteButton.FlatAppearance.BorderSize = 0;
            this.deleteButton.Image = telraLor.Properties.Resources.delete_icon_18x18;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.TabStop = false;
            this.toolTip1.SetToolTip(this.deleteButton, resources.GetString("deleteButton.ToolTip"));
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // newScanButton
            // 
            resources.ApplyResources(this.newScanButton, "newScanButton");
            this.newScanButton.BackColor = System.Drawing.Color.Transparent;
            this.newScanButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.newScanButton.FlatAppearance.BorderSize = 0;
            this.newScanButton.ForeColor = System.Drawing.Color.Black;
            this.newScanButton.Image = telraLor.Properties.Resources.add_icon_18x18;
            this.newScanButton.Name = "newScanButton";
            this.newScanButton.TabStop = false;
            this.toolTip1.SetToolTip(this.newScanButton, resources.GetString("newScanButton.ToolTip"));
            this.newScanButton.UseVisualStyleBackColor = false;
            this.newScanButton.Click += new System.EventHandler(this.newScanButton_Click);
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.FlatAppearance.BorderSize = 0;
            this.saveButton.Image = telraLor.Properties.Resources.save_icon_18x18;
            this.saveButton.Name = "saveButton";
            this.saveButton.TabStop = false;
            this.toolTip1.SetToolTip(this.saveButton, resources.GetString("saveButton.ToolTip"));
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // sccaOnOff
            // 
            resources.ApplyResources(this.sccaOnOff, "sccaOnOff");
            this.sccaOnOff.Name = "sccaOnOff";
            this.toolTip1.SetToolTip(this.sccaOnOff, resources.GetString("sccaOnOff.ToolTip"));
            this.sccaOnOff.UseVisualStyleBackColor = true;
            this.sccaOnOff.Click += new System.EventHandler(this.sccaOnOff_Click);
            // 
            // svfButton
            // 
            resources.ApplyResources(this.svfButton, "svfButton");
            this.svfButton.BackColor = System.Drawing.Color.Transparent;
            this.svfButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.svfButton.FlatAppearance.BorderSize = 0;
            this.svfButton.ForeColor = System.Drawing.Color.Black;
            this.svfButton.Image = telraLor.Properties.Resources.play_sm_green;
            this.svfButton.Name = "svfButton";
            this.svfButton.TabStop = false;
            this.toolTip1.SetToolTip(this.svfButton, resources.GetString("svfButton.ToolTip"));
            this.svfButton.UseVisualStyleBackColor = false;
            this.svfButton.Click += new System.EventHandler(this.svfButton_Click);
            // 
            // editRollButton
            // 
            resources.ApplyResources(this.editRollButton, "editRollButton");
            this.editRollButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editRollButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.editRollButton.FlatAppearance.BorderSize = 0;
            this.editRollButton.Image = telraLor.Properties.Resources.roll_icon_18x18;
            this.editRollButton.Name = "editRollButton";
            this.editRollButton.TabStop = false;
            this.toolTip1.SetToolTip(this.editRollButton, resources.GetString("editRollButton.ToolTip"));
            this.editRollButton.UseVisualStyleBackColor = true;
            this.editRollButton.Click += new System.EventHandler(this.editRollButton_Click);
            // 
            // measCond
            // 
            resources.ApplyResources(this.measCond, "measCond");
            this.measCond.BackColor = System.Drawing.Color.Transparent;
            this.measCond.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.measCond.Name = "measCond";
            this.toolTip1.SetToolTip(this.measCond, resources.GetString("measCond.ToolTip"));
            // 
            // substrateLabel
            // 
            resources.ApplyResources(this.substrateLabel, "substrateLabel");
            this.substrateLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.substrateLabel.Name = "substrateLabel";
            this.toolTip1.SetToolTip(this.substrateLabel, resources.GetString("substrateLabel.ToolTip"));
            // 
            // substratePanel
            // 
            resources.ApplyResources(this.substratePanel, "substratePanel");
            this.substratePanel.BackColor = System.Drawing.Color.White;
            this.substratePanel.Controls.Add(this.substrateLabel);
            this.substratePanel.Controls.Add(this.substratePatch);
            this.substratePanel.Name = "substratePanel";
            this.toolTip1.SetToolTip(this.substratePanel, resources.GetString("substratePanel.ToolTip"));
            // 
            // substratePatch
            // 
            resources.ApplyResources(this.substratePatch, "substratePatch");
            this.substratePatch.BackColor = System.Drawing.Color.White;
            this.substratePatch.ForeColor = System.Drawing.Color.Gray;
            this.substratePatch.Index = 0;
            this.substratePatch.IsIgnored = true;
            this.substratePatch.IsSelectable = true;
            this.substratePatch.IsSelected = false;
            this.substratePatch.MeaColor = System.Drawing.Color.Gray;
            this.substratePatch.Name = "substratePatch";
            this.substratePatch.RefColor = System.Drawing.Color.White;
            this.substratePatch.TabStop = false;
            this.toolTip1.SetToolTip(this.substratePatch, resources.GetString("substratePatch.ToolTip"));
            // 
            // topPanel
            // 
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.BackColor = System.Drawing.Color.Transparent;
            this.topPanel.Controls.Add(this.rollLabel);
            this.topPanel.Controls.Add(this.rollDescription);
            this.topPanel.Controls.Add(this.editRollButton);
            this.topPanel.Controls.Add(this.moreOptionsPanel);
            this.topPanel.Controls.Add(this.labRadioButtonBar);
            this.topPanel.Controls.Add(this.tviRadioButtonBar);
            this.topPanel.Controls.Add(this.scansPanel);
            this.topPanel.Controls.Add(this.viewOnlyLabel);
            this.topPanel.Controls.Add(this.productionButton);
            this.topPanel.Controls.Add(this.deleteButton);
            this.topPanel.Controls.Add(this.saveButton);
            this.topPanel.Controls.Add(this.sccaOnOff);
            this.topPanel.Controls.Add(this.newScanButton);
            this.topPanel.Controls.Add(this.svfButton);
            this.topPanel.Name = "topPanel";
            this.toolTip1.SetToolTip(this.topPanel, resources.GetString("topPanel.ToolTip"));
            // 
            // rollLabel
            // 
            resources.ApplyResources(this.rollLabel, "rollLabel");
            this.rollLabel.AutoEllipsis = true;
            this.rollLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.rollLabel.Name = "rollLabel";
            this.toolTip1.SetToolTip(this.rollLabel, resources.GetString("rollLabel.ToolTip"));
            // 
            // rollDescription
            // 
            resources.ApplyResources(this.rollDescription, "rollDescription");
            this.rollDescription.AutoEllipsis = true;
            this.rollDescription.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.rollDescription.Name = "rollDescription";
            this.toolTip1.SetToolTip(this.rollDescription, resources.GetString("rollDescription.ToolTip"));
            // 
            // moreOptionsPanel
            // 
            resources.ApplyResources(this.moreOptionsPanel, "moreOptionsPanel");
            this.moreOptionsPanel.BackColor = System.Drawing.Color.LightGray;
            this.moreOptionsPanel.Controls.Add(this.moreOptionsComboBox);
            this.moreOptionsPanel.Name = "moreOptionsPanel";
            this.toolTip1.SetToolTip(this.moreOptionsPanel, resources.GetString("moreOptionsPanel.ToolTip"));
            // 
            // moreOptionsComboBox
            // 
            resources.ApplyResources(this.moreOptionsComboBox, "moreOptionsComboBox");
            this.moreOptionsComboBox.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.moreOptionsComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.moreOptionsComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.moreOptionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.moreOptionsComboBox.ForeColor = System.Drawing.Color.Black;
            this.moreOptionsComboBox.FormattingEnabled = true;
            this.moreOptionsComboBox.Name = "moreOptionsComboBox";
            this.toolTip1.SetToolTip(this.moreOptionsComboBox, resources.GetString("moreOptionsComboBox.ToolTip"));
            // 
            // labRadioButtonBar
            // 
            resources.ApplyResources(this.labRadioButtonBar, "labRadioButtonBar");
            this.labRadioButtonBar.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.labRadioButtonBar.BorderColor = System.Drawing.Color.LightGray;
            this.labRadioButtonBar.ButtonTitles = new string[] { "Lab", "LCh" };
            this.labRadioButtonBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labRadioButtonBar.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.labRadioButtonBar.IsVertical = false;
            this.labRadioButtonBar.Name = "labRadioButtonBar";
            this.labRadioButtonBar.SelectedBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            this.labRadioButtonBar.SelectedForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.labRadioButtonBar.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.labRadioButtonBar, resources.GetString("labRadioButtonBar.ToolTip"));
            // 
            // tviRadioButtonBar
            // 
            resources.ApplyResources(this.tviRadioButtonBar, "tviRadioButtonBar");
            this.tviRadioButtonBar.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tviRadioButtonBar.BorderColor = System.Drawing.Color.LightGray;
            this.tviRadioButtonBar.ButtonTitles = new string[] { Strings.MasterLocalizationList.TVI, Strings.MasterLocalizationList.TV };
            this.tviRadioButtonBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tviRadioButtonBar.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.tviRadioButtonBar.IsVertical = false;
            this.tviRadioButtonBar.Name = "tviRadioButtonBar";
            this.tviRadioButtonBar.SelectedBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            this.tviRadioButtonBar.SelectedForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.tviRadioButtonBar.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.tviRadioButtonBar, resources.GetString("tviRadioButtonBar.ToolTip"));
            // 
            // scansPanel
            // 
            resources.ApplyResources(this.scansPanel, "scansPanel");
            this.scansPanel.BackColor = System.Drawing.Color.LightGray;
            this.scansPanel.Controls.Add(this.scansComboBox);
            this.scansPanel.Name = "scansPanel";
            this.toolTip1.SetToolTip(this.scansPanel, resources.GetString("scansPanel.ToolTip"));
            // 
            // viewOnlyLabel
            // 
            resources.ApplyResources(this.viewOnlyLabel, "viewOnlyLabel");
            this.viewOnlyLabel.AutoEllipsis = true;
            this.viewOnlyLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.viewOnlyLabel.Name = "viewOnlyLabel";
            this.toolTip1.SetToolTip(this.viewOnlyLabel, resources.GetString("viewOnlyLabel.ToolTip"));
            // 
            // jobScoreLabel
            // 
            resources.ApplyResources(this.jobScoreLabel, "jobScoreLabel");
            this.jobScoreLabel.BackColor = System.Drawing.Color.PaleGreen;
            this.jobScoreLabel.ForeColor = System.Drawing.Color.DarkGreen;
            this.jobScoreLabel.Name = "jobScoreLabel";
            this.toolTip1.SetToolTip(this.jobScoreLabel, resources.GetString("jobScoreLabel.ToolTip"));
            // 
            // jobScore
            // 
            resources.ApplyResources(this.jobScore, "jobScore");
            this.jobScore.BackColor = System.Drawing.Color.PaleGreen;
            this.jobScore.ForeColor = System.Drawing.Color.Green;
            this.jobScore.Name = "jobScore";
            this.toolTip1.SetToolTip(this.jobScore, resources.GetString("jobScore.ToolTip"));
            // 
            // splitPatchPanel1
            // 
            resources.ApplyResources(this.splitPatchPanel1, "splitPatchPanel1");
            this.splitPatchPanel1.BackColor = System.Drawing.Color.White;
            this.splitPatchPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.splitPatchPanel1.Name = "splitPatchPanel1";
            this.splitPatchPanel1.PatchSize = new System.Drawing.Size(24, 24);
            this.splitPatchPanel1.PatchSpacing = new System.Drawing.Size(4, 4);
            this.toolTip1.SetToolTip(this.splitPatchPanel1, resources.GetString("splitPatchPanel1.ToolTip"));
            // 
            // readyForScan
            // 
            resources.ApplyResources(this.readyForScan, "readyForScan");
            this.readyForScan.BackColor = System.Drawing.Color.White;
            this.readyForScan.ForeColor = System.Drawing.Color.LimeGreen;
            this.readyForScan.Name = "readyForScan";
            this.toolTip1.SetToolTip(this.readyForScan, resources.GetString("readyForScan.ToolTip"));
            this.readyForScan.Click += new System.EventHandler(this.readyForScan_Click);
            // 
            // jobScorePanel
            // 
            resources.ApplyResources(this.jobScorePanel, "jobScorePanel");
            this.jobScorePanel.BackColor = System.Drawing.Color.DarkGreen;
            this.jobScorePanel.Controls.Add(this.jobScoreLabel);
            this.jobScorePanel.Controls.Add(this.jobScore);
            this.jobScorePanel.Name = "jobScorePanel";
            this.toolTip1.SetToolTip(this.jobScorePanel, resources.GetString("jobScorePanel.ToolTip"));
            // 
            // substratePanelBorder
            // 
            resources.ApplyResources(this.substratePanelBorder, "substratePanelBorder");
            this.substratePanelBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.substratePanelBorder.Controls.Add(this.substratePanel);
            this.substratePanelBorder.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.substratePanelBorder.Name = "substratePanelBorder";
            this.toolTip1.SetToolTip(this.substratePanelBorder, resources.GetString("substratePanelBorder.ToolTip"));
            // 
            // splitPatchPanelBorder
            // 
            resources.ApplyResources(this.splitPatchPanelBorder, "splitPatchPanelBorder");
            this.splitPatchPanelBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.splitPatchPanelBorder.Controls.Add(this.readyForScan);
            this.splitPatchPanelBorder.Controls.Add(this.splitPatchPanel1);
            this.splitPatchPanelBorder.Name = "splitPatchPanelBorder";
            this.toolTip1.SetToolTip(this.splitPatchPanelBorder, resources.GetString("splitPatchPanelBorder.ToolTip"));
            // 
            // dataGridViewImageColumn1
            // 
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Image = telraLor.Properties.Resources.spectral_curve;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewImageColumn2
            // 
            resources.ApplyResources(this.dataGridViewImageColumn2, "dataGridViewImageColumn2");
            this.dataGridViewImageColumn2.Image = telraLor.Properties.Resources.spectral_curve;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // PressRunMeasurePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.splitPatchPanelBorder);
            this.Controls.Add(this.substratePanelBorder);
            this.Controls.Add(this.jobScorePanel);
            this.Controls.Add(this.measCond);
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.topPanel);
            this.Name = "PressRunMeasurePanel";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.tabControl2.ResumeLayout(false);
            this.dashPage.ResumeLayout(false);
            this.solidsPage.ResumeLayout(false);
            this.tintsPage.ResumeLayout(false);
            this.overprintsPage.ResumeLayout(false);
            this.graysPage.ResumeLayout(false);
            this.g7Page.ResumeLayout(false);
            this.substratePage.ResumeLayout(false);
            this.scorePage.ResumeLayout(false);
            this.scorePage.PerformLayout();
            this.colorDrivePage.ResumeLayout(false);
            this.substratePanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.moreOptionsPanel.ResumeLayout(false);
            this.scansPanel.ResumeLayout(false);
            this.jobScorePanel.ResumeLayout(false);
            this.jobScorePanel.PerformLayout();
            this.substratePanelBorder.ResumeLayout(false);
            this.splitPatchPanelBorder.ResumeLayout(false);
            this.splitPatchPanelBorder.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
