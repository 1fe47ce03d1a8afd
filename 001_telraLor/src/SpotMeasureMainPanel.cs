/*
 * Runs the spot-color measuring screen for one job. It takes reflectance spectra from three
 * instrument sources, files each one as a drawdown under a standard of the selected sample set,
 * and keeps a summary view, per-standard CIELab panels and per-standard ΔE trend panels in step
 * with the job. Omni registry and TD service readings are marshalled to the UI thread and end in
 * handleRef31DataFromDevice; Konica readings end in handleRef31DataFromKonicaSpectro. Both append
 * the drawdown either to the highlighted standard or to the standard with the lowest ΔE. The
 * sample-set combo's SelectedIndex is the shared cursor that most handlers use to index
 * m_job.Sets, and m_isLoading silences that combo's change handler while code rebuilds it. The
 * summary panel holds the one highlighted standard index, which is mirrored onto the lab, trend
 * and details panels; most handlers read m_job, which stays null until LoadFromJob is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Collections.ObjectModel;

using telraLor.Common;
using telraLor.Properties;
using telraLor.Strings;

using Zalterix;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls;
using Zalterix.CommonControls.FocusTracking;
using Zalterix.Extensions.ColorLib;
using Zalterix.Devices;
using ZalterixDevices = Zalterix.Devices;
using Zalterix.DradeVio;
using Zalterix.Object;
using Zalterix.Proxy;
using Zalterix.Utility;
using SelmeRia;
using DaldaVex.OmniConnect;
using DaldaVex.OmniConnect.Devices;
using DaldaVex.OmniConnect.Interfaces;
using DaldaVex.QueryTools;

namespace telraLor {
    public partial class SpotMeasureMainPanel : FocusTrackingUserControl {
        /// <summary>
        /// Positions of the two entries that loadMoreOptionsMenu adds to moreOptionsComboBox, in
        /// the same order. moreOptionsComboBox_SelectedIndexChanged switches on these values, so
        /// reordering the added items means changing these constants as well.
        /// </summary>
        private const int MoreOptions_ExportScanToCXF = 0;
        private const int MoreOptions_ExportJobToCSV = 1;

        /// <summary>
        /// Raised by the save button. The shown code always passes false, and the listener decides
        /// what the save does.
        /// </summary>
        public event EventHandler<bool> SaveClicked = null;
        public event EventHandler BackClickedFromReportWizard;
        /// <summary>
        /// Raised after any graph, trend or lab details action has switched this panel into its
        /// details view.
        /// </summary>
        public event EventHandler GraphDoubleClick;
        /// <summary>
        /// Raised by the back button after the selected set's notes have been copied into the job.
        /// </summary>
        public event EventHandler BackClicked;
        /// <summary>
        /// Forwarded from the details panel with a fresh ReloadJobEventArgs that carries the new
        /// job.
        /// </summary>
        public event EventHandler ReloadFromNewJob;

        /// <summary>
        /// True only while addSampleSetButton_Click creates and loads a new set.
        /// sampleSetComboBox_SelectedIndexChanged passes it to LoadFromSampleSet as isNew.
        /// </summary>
        private bool m_newSet = false;
        /// <summary>
        /// The TD service handlers are kept as the delegate instances that init subscribes to the
        /// global service events.
        /// </summary>
        private ZalterixDevices.TDEventHandler m_tdRemissionEventHandler = null;
        private ZalterixDevices.TDEventHandler m_tdInvalidModeEventHandler = null;
        /// <summary>
        /// -1 means no size was supplied, and calcPreferredGraphSize then falls back to
        /// graphsPanel's current size. LoadFromJob, LoadLabGraphs and LoadTrendGraphs overwrite
        /// both values only when they receive a width and height that are neither -1 nor 0.
        /// </summary>
        private int m_maximizedWidth = -1;
        private int m_maximizedHeight = -1;
        /// <summary>
        /// Graphs of the trend panels now placed in graphsPanel. LoadTrendGraphs appends one per
        /// panel, and ClearTrendData empties it when it removes the panels.
        /// </summary>
        private List<TrendGraphView> m_trendGraphList = new List<TrendGraphView>();
        /// <summary>
        /// Sample index from the latest view-details context-menu request on a lab graph. It is
        /// recorded before that request is range-checked.
        /// </summary>
        private int m_sampleIndexFromContextMenuViewDetailsClick = -1;
        private Job m_job;
        private Job m_origJob;

        /// <summary>
        /// Texts toggled on lchButton. The button shows the mode that a click switches to, so when
        /// it reads "Lab" the lab panels are in LCh display (ShowLCH true).
        /// </summary>
        private const string LAB = "Lab";
        private const string LCH = "LCh";
        /// <summary>
        /// Item positions in labOptionsComboBox, whose two items come from resources. Index 0 shows
        /// averaged measurements and index 1 the last one; init maps the ShowAvgMeasurement user
        /// setting onto one of these.
        /// </summary>
        private const int MENU_INDEX_SHOW_AVG = 0;
        private const int MENU_INDEX_SHOW_LAST = 1;

        /// <summary>
        /// Item positions in trendOptionsComboBox. Index 1 limits trend graphs to the indexes
        /// returned by GetProductionSampleSetIndexes.
        /// </summary>
        private const int MENU_INDEX_SHOW_ALL = 0;
        private const int MENU_INDEX_SHOW_PROD = 1;

        /// <summary>
        /// Tab positions matching the TabTitles order on tabBar1 (Info, Summary, CIELab, ΔE trend).
        /// The switch statements in this class use them to decide which panels and option combos
        /// are visible.
        /// </summary>
        private const int TAB_INDEX_INFO = 0;
        private const int TAB_INDEX_SUMMARY = 1;
        private const int TAB_INDEX_CIELAB = 2;
        private const int TAB_INDEX_TREND = 3;
        private const int TAB_INDEX_SMARTINK = 4;

        /// <summary>
        /// Standard index that rollBackSingleClickChanges restores when it re-highlights. -1 means
        /// none.
        /// </summary>
        private int m_previousManualStdIndex = -1;
        /// <summary>
        /// Two-second timer that stops itself on its first tick. After a reading is filed to an
        /// automatically matched standard, the matching panels stay highlighted until
        /// grayOutTimer_Tick clears them.
        /// </summary>
        private Timer m_grayOutTimer;

        /// <summary>
        /// 500 ms window that DeltaLabPanel_HiliteSelectionChanged uses to ignore the second click
        /// of a double click. doubleClickTimer_Tick stops it when the window ends.
        /// </summary>
        private Timer m_doubleClickTimer = new Timer();
        /// <summary>
        /// Set in init from the current user's rights. When true, updateControls disables the
        /// editing controls and TD service readings are dropped.
        /// </summary>
        private bool m_viewOnly = false;
        private bool m_sampleSetExists = false;

        /// <summary>
        /// Positions of the pass, fail and warning images in imageList2, matching the key order set
        /// in InitializeComponent.
        /// </summary>
        private const int PASS_INDEX = 0;
        private const int FAIL_INDEX = 1;
        private const int WARNING_INDEX = 2;

        /// <summary>
        /// Re-entrancy guard. It is set while code changes a combo's items or selection, so the
        /// SelectedIndexChanged handlers return without reloading anything.
        /// </summary>
        private bool m_isLoading = false;

        // hilite controls
        private bool m_receivingDataDontChangeHilite = false;

        // pantone controls
        private const int H_MARGIN = 0;
        private const int V_MARGIN = 0;
        /// <summary>
        /// Pixel gap between graph panels, both across and down. calcPreferredGraphSize subtracts
        /// it once per gap when it splits graphsPanel into cells.
        /// </summary>
        private const int OBJ_SPACING = 10;

        // custom combo item structs
        private struct MeasurementMenuItem {
            /// <summary>
            /// 1-based measurement number that sampleComboBox_DrawItem draws before the date text.
            /// </summary>
            public int num;
            public string date;
        }

        /// <summary>
        /// One row of sampleSetComboBox, stored in Items and read back by
        /// SampleSetComboBox_DrawItem and canEditSampleSetAtIndex. Being a struct, an edited copy
        /// has no effect until it is written back into Items, as updateFromSampleSet does.
        /// </summary>
        private struct SampleSetMenuItem {
            public int num;
            public string date;
            /// <summary>
            /// loadSampleSetMenu sets this to the opposite of the set's IsMakeReady; when true, the
            /// row draws the flag icon.
            /// </summary>
            public bool isProduction;
            /// <summary>
            /// Only the last set can have this set, and only when loadSampleSetMenu receives
            /// canEditLastItem true. It draws the pencil icon.
            /// </summary>
            public bool canEdit;
        }

        /// <summary>
        /// An entry of moreOptionsComboBox. When enabled is false, the title is drawn gray and
        /// selecting the entry runs nothing.
        /// </summary>
        private struct MoreOptionsMenuItem {
            public bool enabled;
            public string title;
            public Bitmap icon;
        }

        /// <summary>
        /// Signature used to re-invoke the TD service callbacks on the UI thread through Invoke.
        /// </summary>
        private delegate void TDServiceMessageReceivedCallback(object sender, EventArgs e);

        /// <summary>
        /// Tab index recorded at the end of each tabButtonBar_SelectedIndexChanged call.
        /// </summary>
        private int m_tabIndex = -1;

        /// <summary>
        /// Paper measurement for the job, taken from the first sample set or from the paper dialog.
        /// It is passed to the summary and details panels with each load.
        /// </summary>
        private ColorObject m_paper;
        /// <summary>
        /// True while MatchPaperWhiteDlg is open in addSampleSetButton_Click.
        /// </summary>
        private bool m_paperDlgOpen = false;

        /// <summary>
        /// All setup lives in init, which must call InitializeComponent before it touches any
        /// designer field.
        /// </summary>
        public SpotMeasureMainPanel() {
            init();
        }

        /// <summary>
        /// HiliteIndex is -1 when no standard is highlighted. The measurement handlers use it to
        /// choose between the highlighted standard and automatic matching.
        /// </summary>
        public Job Job { get { return m_job; } }
        public int HiliteIndex { get { return spotSummaryPanel1.HiliteIndex; } }
        public string SampleNotes { get { return notesTextBox.Text.Trim(); } }
        /// <summary>
        /// Write-only pass-through to the details panel.
        /// </summary>
        public bool SuspendInkCheckLayout { set { spotMeasureDetailsPanel1.SuspendInkCheckLayout = value; } }

        public void SetStandardSize() {
            spotSummaryPanel1.SetStandardSize();
        }

         /// <summary>
        /// 
        /// </summary>
        private void DisableDeleteNotesProdSaveButtons() {
            // Turns off the set-related actions, but saveButton is not touched here. The
            // updateControls call at the end then sets delete, notes and save from m_viewOnly
            // alone, so only print and more-options are certain to stay off, and production
            // follows updateControls' own rule.
            deleteSampleButton.Enabled = false;
            notesTextBox.Enabled = false;
            productionButton.Enabled = false;
            printReportButton.Enabled = false;
            moreOptionsComboBox.Enabled = false;
            updateControls();
        }

        /// <summary>
        /// 
        /// </summary>
        private void EnableDeleteNotesProdSaveButtons() {
            // Turns the set-related actions on. updateControls then narrows delete, notes, save
            // and production again by m_viewOnly and by whether any set exists.
            deleteSampleButton.Enabled = true;
            notesTextBox.Enabled = true;
            productionButton.Enabled = true;
            saveButton.Enabled = true;
            printReportButton.Enabled = true;
            moreOptionsComboBox.Enabled = true;
            updateControls();
        }
        #region MoreOptionsCombo

        /// <summary>
        /// 
        /// </summary>
        private void loadMoreOptionsMenu() {

            // Rebuilds the menu from scratch. The entries must stay in the order of the
            // MoreOptions_ constants; titles come from the localization list and icons from
            // resources.
            moreOptionsComboBox.Items.Clear();
            MoreOptionsMenuItem menuItem1;
            menuItem1 = new MoreOptionsMenuItem();

            menuItem1.enabled = true;
            menuItem1.title = MasterLocalizationList.MoreOptions_ExportScanToCXF;
            menuItem1.icon = Resources.export_file;
            moreOptionsComboBox.Items.Add(menuItem1);

            MoreOptionsMenuItem menuItem2;
            menuItem2 = new MoreOptionsMenuItem();

            menuItem2.enabled = true;
            menuItem2.title = MasterLocalizationList.MoreOptions_ExportJobToCSV;
            menuItem2.icon = Resources.ExportAll;
            moreOptionsComboBox.Items.Add(menuItem2);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moreOptionsComboBox_DrawItem(object sender, DrawItemEventArgs e) {

            // Owner-draws the more-options combo. The closed box (ComboBoxEdit state) gets the
            // hamburger icon centred in its bounds and no background fill. Dropdown rows get the
            // highlight fill when selected or hot and enabled, otherwise the combo back color.
            // Because the selection handler resets the selection to -1 after each pick, the closed
            // box has no item index to title and shows the icon alone.
            ComboBox combo = (ComboBox)sender;
            int state = (int)e.State;
            // Either the Selected or the HotLight bit counts as highlighted for dropdown rows.
            int hiliteAndFocused = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            int comboBoxEdit = (int)DrawItemState.ComboBoxEdit;
            string menuTitle = string.Empty;
            var menuIconId = (state & comboBoxEdit) > 0 ? Resources.hamburger_18 : null;
            var showContent = true;

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;

            if (e.Index >= 0 && e.Index < combo.Items.Count) {
                if (combo.Items[e.Index] is MoreOptionsMenuItem) {
                    sf.Alignment = StringAlignment.Near;
                    MoreOptionsMenuItem item = (MoreOptionsMenuItem)combo.Items[e.Index];
                    menuTitle = item.title;
                    showContent = item.enabled;
                }
            }

            if ((state & comboBoxEdit) == 0) {
                if ((state & hiliteAndFocused) != 0 & showContent) e.Graphics.FillRectangle(new SolidBrush(Zalterix.Utilities.HiliteColor), e.Bounds);
                else e.Graphics.FillRectangle(new SolidBrush(combo.BackColor), e.Bounds);
            }

            // Centres the icon after clamping it to the bounds. For example, 40x24 bounds and an
            // 18x18 image give offsets of 40/2 - 18/2 = 11 across and 24/2 - 18/2 = 3 down from
            // the bounds' corner.
            if (menuIconId != null) {
                var iconWidth = Math.Min(e.Bounds.Width, menuIconId.Width);
                var iconHeight = Math.Min(e.Bounds.Height, menuIconId.Height);
                var left = Math.Max(0, e.Bounds.Left + ((e.Bounds.Width / 2) - (iconWidth / 2)));
                var top = Math.Max(0, e.Bounds.Top + ((e.Bounds.Height / 2) - (iconHeight / 2)));
                Rectangle iconBounds = new Rectangle(left, top, iconWidth, iconHeight);
                e.Graphics.DrawImage(menuIconId, iconBounds);
            }

            // Draw Measurement Num and Date
            Rectangle bounds = e.Bounds;
            // The title starts 6 pixels in, plus the icon width when the icon is drawn. Disabled
            // entries are drawn in gray.
            bounds.X = e.Bounds.X + 6;
            if (menuIconId != null) {

                bounds.X += menuIconId.Width;
            }
            bounds.Width = e.Bounds.Width - bounds.Left;
            Brush menuTitleBrush = new SolidBrush(showContent ? combo.ForeColor : System.Drawing.Color.Gray);
            e.Graphics.DrawString(menuTitle, combo.Font, menuTitleBrush, bounds, sf);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moreOptionsComboBox_SelectedIndexChanged(object sender, EventArgs e) {

            // Setting SelectedIndex to -1 below raises this event again, and m_isLoading makes
            // that nested call return at once. The earlier flag value is restored rather than
            // simply cleared.
            if (m_isLoading) return;
            var previousLoadState = m_isLoading;
            m_isLoading = true;

            int selectedIndex;
            bool showContent = false;

            // The pick is captured and then cleared, so the combo works as an action menu. The
            // closed box never keeps a selected entry, and choosing the same entry twice still
            // raises the event.
            selectedIndex = -1;
            if (moreOptionsComboBox.SelectedItem is MoreOptionsMenuItem) {
                showContent = ((MoreOptionsMenuItem)moreOptionsComboBox.SelectedItem).enabled;
                selectedIndex = moreOptionsComboBox.SelectedIndex;
            }

            moreOptionsComboBox.SelectedIndex = -1;
            m_isLoading = previousLoadState;
            // Runs the action for the captured index. Disabled entries and an index of -1 do
            // nothing.
            if (showContent) {
                switch (selectedIndex) {
                    case MoreOptions_ExportScanToCXF:
                        exportCXFButton_Click(sender, e);
                        break;
                    case MoreOptions_ExportJobToCSV:
                        exportCSVButton_Click(sender, e);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportCXFButton_Click(object sender, EventArgs e) {
            // Asks for a range of sets. Selection holds zero-based first and last indexes, which
            // are shown 1-based in the file name, so a pick of sets 0 to 2 gives "1-3". The name's
            // timestamp is the job's ClientLastModified, or CreateDate when that is null,
            // formatted down to milliseconds.
            var dlg = new Common.ExportScanRangeDlg(Job);
            if (dlg.ShowDialog() != DialogResult.OK) return;

            string filter = MessageBoxStrings.ScanFileName;

            var numStr = string.Format("{0}-{1}", dlg.Selection.Item1 + 1, dlg.Selection.Item2 + 1);
            var filename = string.Format(filter, numStr, Job.ClientLastModified.GetValueOrDefault(Job.CreateDate).ToString("yyyyMMddHHmmss.fff"));
            // Nothing is built until the user confirms a path. A null result from
            // createCXFFileFromSampleSets (an empty range, or an error already shown) ends the
            // export without saving. The .cxf extension is added when missing, using a
            // case-sensitive check.
            if (!GUITools.ShowSaveCXFFileDialog(this.TopLevelControl, filename, out string path)) return;

            var cxfFile = createCXFFileFromSampleSets(Job, dlg.Selection);
            if (cxfFile == null) return;
            if (!path.EndsWith(".cxf")) path += ".cxf";
            cxfFile.Save(path, Application.CompanyName);
        }

        /// <summary>
        /// Builds a CXF3 file from an inclusive range of sets. The sets come from the job's export
        /// form returned by CeatePantoneLiveFriendlyJobForExport and are paired with their
        /// zero-based index before filtering, so a selection of (1, 2) keeps the second and third
        /// sets. With includeStandards, a "Standards" library comes first; it holds the substrate
        /// (named "substrate") and each standard of the first selected set, using their own
        /// spectra.
        /// </summary>
        SelmeRia.CXF3File createCXFFileFromSampleSets(Job job, Tuple<int, int> selection, bool includeStandards = false) {
            try {
                var sets = Job.CeatePantoneLiveFriendlyJobForExport(job).Sets
                    .Select((set, index) => new { Set = set, Index = index })
                    .Where(set => set.Index >= selection.Item1 && set.Index <= selection.Item2)
                    .ToArray();
                if (sets.Length == 0) return null;

                var libs = new Zalterix.ZalterixDevices.ColorLibraryCollection();
                if (includeStandards) {
                    var standardsLib = new Zalterix.ZalterixDevices.ColorLibrary("Standards");
                    var substrate = sets[0].Set.StandardSet.FirstOrDefault((standardSet) => standardSet.ObjectType == ColorObjectType.Substrate);
                    if (substrate != null) {
                        var m = ColorLib.NewSDMeasurement();
                        m.Name = "substrate";
                        m.Info = System.Text.Encoding.UTF8.GetBytes(m.Name);
                        m.Illuminant = substrate.GetIlluminantType();
                        m.Observer = substrate.GetObserverType();
                        m.MeasurementCondition = substrate.GetMeasurementConditionType();
                        m.RemissionValue = ColorLib.CreateRemission31(
                            substrate.GetRef31(), ColorLib.Ref31WaveLengths);
                        standardsLib.Measurements.Add(m);
                    }
                    var standards = sets[0].Set.StandardSet.Where((standardSet) => standardSet.ObjectType == ColorObjectType.Standard);
                    foreach (var standard in standards) {
                        var m = ColorLib.NewSDMeasurement();
                        m.Name = standard.Name;
                        m.Info = System.Text.Encoding.UTF8.GetBytes(m.Name);
                        m.Illuminant = standard.GetIlluminantType();
                        m.Observer = standard.GetObserverType();
                        m.MeasurementCondition = standard.GetMeasurementConditionType();
                        m.RemissionValue = ColorLib.CreateRemission31(
                            standard.GetRef31(), ColorLib.Ref31WaveLengths);
                        standardsLib.Measurements.Add(m);
                    }

                    libs.Add(standardsLib);
                }
                // One library per set, named MeasSetNum plus the zero-based set index. It holds
                // one measurement per standard that has drawdowns, carrying the averaged drawdown
                // spectrum and named standard name, underscore, 1-based set number (set 0 with
                // "Cyan" gives "Cyan_1"). Select is lazy, so these libraries are actually built in
                // the foreach below, which is still inside the try.
                var measSets = sets.Select((sampleSet) => {
                    var lib = new Zalterix.ZalterixDevices.ColorLibrary(MasterLocalizationList.MeasSetNum + sampleSet.Index.ToString());
                    foreach (var std in sampleSet.Set.StandardSet.Where((ss) => ss.ObjectType == ColorObjectType.Standard && ss.DrawDownValues.Any())) {
                        var m = ColorLib.NewSDMeasurement();
                        m.Name = string.Format("{0}_{1}", std.Name, sampleSet.Index + 1);
                        m.Info = System.Text.Encoding.UTF8.GetBytes(string.Format("{0}_{1}", std.Name, sampleSet.Index + 1));
                        m.Illuminant = std.GetIlluminantType();
                        m.Observer = std.GetObserverType();
                        m.MeasurementCondition = std.GetMeasurementConditionType();
                        m.RemissionValue = ColorLib.CreateRemission31(
                            std.GetAverageDrawDownRef31(), ColorLib.Ref31WaveLengths);
                        m.Status = 241;
                        lib.Measurements.Add(m);
                    }
                    return lib;
                });

                foreach(var lib in measSets) libs.Add(lib);
                return new SelmeRia.CXF3File(libs);
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportCSVButton_Click(object sender, EventArgs e) {
            // The suggested file name is the job name, or the localized Samples text plus ".csv"
            // when the name is empty. Jobs with Pantone colors are written in their export form
            // and others as they are. When SaveMeasurementSetsToFile returns false,
            // CsvWriter.LastError is shown.
            string filename = m_job.Name.Length > 0 ? m_job.Name : MasterLocalizationList.Samples + ".csv";
            string path;
            if (!GUITools.ShowSaveCSVFileDialog(this.TopLevelControl, filename, out path)) return;
            var jobToSave = m_job.HasPantoneColors() ? Job.CeatePantoneLiveFriendlyJobForExport(m_job) : m_job;
            if (!CsvWriter.SaveMeasurementSetsToFile(jobToSave, path)) {
                MessageBox.Show(MasterLocalizationList.ErrorExportingCSVFile + "\n\n" + CsvWriter.LastError);
            }
        }
        #endregion
        /// <summary>
        /// 
        /// </summary>
        /// <param name="numGraphs"></param>
        /// <param name="numAcross"></param>
        /// <param name="numDown"></param>
        /// <param name="maxGraphPanelWidth"></param>
        /// <param name="maxGraphPanelHeight"></param>
        /// <returns></returns>
        private Size calcPreferredGraphSize(int numGraphs, out int numAcross, out int numDown, int maxGraphPanelWidth = -1, int maxGraphPanelHeight = -1) {
            // Picks a grid and splits the area into equal cells. Up to 2 graphs go in one row (at
            // least one column, even for 0), 3 or 4 go 2x2, 5 or 6 go 3x2, and more keep the
            // default 4x2, so the layout loops put the extra graphs in further rows. For 5 graphs
            // in 800x400, width = (800 - 2*10)/3 = 260 and height = (400 - 10)/2 = 195.
            numAcross = 4;
            numDown = 2;

            int containingWidth;
            int containingHeight;
            // A width of -1 means use graphsPanel's size. Only the width is tested, so a caller
            // that passes a width must also pass a height.
            if (maxGraphPanelWidth == -1) {
                containingWidth = graphsPanel.Width;
                containingHeight = graphsPanel.Height;
            }
            else {
                containingWidth = maxGraphPanelWidth;
                containingHeight = maxGraphPanelHeight;
            }

            if (numGraphs <= 2) {
                numAcross = Math.Max(1, numGraphs);
                numDown = 1;
            }
            else if (numGraphs <= 4) {
                numAcross = 2;
                numDown = 2;
            }
            else if (numGraphs <= 6) {
                numAcross = 3;
                numDown = 2;
            }
            int width = ((containingWidth - (numAcross - 1) * OBJ_SPACING) / numAcross);
            int height = (containingHeight - (numDown - 1) * OBJ_SPACING) / numDown;
            return new Size(width, height);
        }

        /// <summary>
        /// 
        /// </summary>
        private void init() {
            // Order matters here. The designer controls are built first, then each option combo
            // gets its starting index before its handler is attached, so startup does not reload
            // graphs while no job exists.
            InitializeComponent();

            // local registrations
            labOptionsComboBox.SelectedIndex = Properties.Settings.UserSettings.ShowAvgMeasurement ? MENU_INDEX_SHOW_AVG : MENU_INDEX_SHOW_LAST;
            labOptionsComboBox.SelectedIndexChanged += labOptionsComboBox_SelectedIndexChanged;

            trendOptionsComboBox.SelectedIndex = MENU_INDEX_SHOW_ALL;
            trendOptionsComboBox.SelectedIndexChanged += trendOptionsComboBox_SelectedIndexChanged;
            trendOptionsComboBox.DrawItem += TrendComboBox_DrawItem;

            spotSummaryPanel1.LoadDetailsFromSummaryDoubleClick += SpotSummaryPanel1_LoadDetailsFromSummaryDoubleClick;

            // The button shows the opposite of the saved ShowLCH setting, following the convention
            // described at the LAB and LCH constants.
            lchButton.Text = Properties.Settings.UserSettings.ShowLCH ? LAB : LCH;

            // omni
            Program.OmniRegistry.MeasurementReceived += OmniRegistryOnMeasurementReceived;
            // The Omni subscription is removed when the handle is destroyed, so a destroyed panel
            // stops handling those readings.
            HandleDestroyed += (sender, args) => Program.OmniRegistry.MeasurementReceived -= OmniRegistryOnMeasurementReceived;

            // td service
            m_tdRemissionEventHandler = new ZalterixDevices.TDEventHandler(GlobalTDService_RemissionReceived);
            // The TD service handlers are subscribed through the stored delegate fields.
            ZalterixDevices.TDService.GlobalTDService.RemissionReceived += m_tdRemissionEventHandler;
            m_tdInvalidModeEventHandler = new ZalterixDevices.TDEventHandler(GlobalTDService_InvalidMode);
            ZalterixDevices.TDService.GlobalTDService.InvalidMode += m_tdInvalidModeEventHandler;

            // spectrophotometer communicator
            KonicaSpectro.GlobalKonicaSpectro.OnMeasure += GlobalKonicaSpectro_OnMeasure;

            sampleSetComboBox.DrawItem += SampleSetComboBox_DrawItem;
            // Wheel events over the set combo are marked handled so that scrolling cannot change
            // the selected set.
            sampleSetComboBox.MouseWheel += ComboBox_MouseWheel;

            spotMeasureDetailsPanel1.DetailsExitClicked += SpotMeasureDetailsPanel1_DetailsExitClicked;
            spotMeasureDetailsPanel1.SampleDeleted += SpotMeasureDetailsPanel1_SampleDeleted;
            spotMeasureDetailsPanel1.HiliteChanged += SpotMeasureDetailsPanel1_HiliteChanged;
            spotMeasureDetailsPanel1.ReloadFromNewJob += SpotMeasureDetailsPanel1_ReloadFromNewJob;
            spotSummaryPanel1.HiliteSelectionChanged += SpotSummaryPanel1_HiliteSelectionChanged;

            toolTip1.SetToolTip(this.productionButton, MessageStrings.ProductionFlagButtonToolTip);

            // custom controls
            m_doubleClickTimer.Interval = 500;
            m_doubleClickTimer.Tick += doubleClickTimer_Tick;

            // Both timers run on the UI thread. The gray-out one ends the flash that follows an
            // automatic match.
            m_grayOutTimer = new System.Windows.Forms.Timer();
            m_grayOutTimer.Interval = 2000;
            m_grayOutTimer.Tick += grayOutTimer_Tick;

            // The tab titles are assigned again in code: Info, the localized Summary text, CIELab
            // and the localized ΔE trend text.
            tabBar1.TabTitles = new string[] { "Info", MasterLocalizationList.Summary, "CIELab", MasterLocalizationList.DeltaETrend };
            hideShowTrendGraphPanels(false);

            notesTextBox.Text = string.Empty;
            // No job is loaded yet. updateControls, called from the disable helper, relies on
            // sampleSetComboBox being empty: its Items.Count test comes before m_job.Sets, so the
            // null m_job is never read.
            DisableDeleteNotesProdSaveButtons();
            
            if (this.Visible) {
                tabBar1.Show();
                backButton.Show();
            }

            showSpectroDensNotesControls();
            // The tab handler is called directly for the starting Summary tab and subscribed only
            // afterwards, so it runs once here.
            tabBar1.SelectedIndex = TAB_INDEX_SUMMARY;
            tabButtonBar_SelectedIndexChanged(tabBar1, EventArgs.Empty);
            tabBar1.SelectedIndexChanged += tabButtonBar_SelectedIndexChanged;

            // m_viewOnly is only known after the user's rights are checked, so earlier calls in
            // init saw the default false, and the final updateControls call applies the real
            // value.
            m_viewOnly = !UserUtils.CanEditMatchJobsContainingMeasurements(ChromaDatabase.GlobalChromaDatabase.User);

            loadMoreOptionsMenu();
            // The more-options combo is switched to owner draw and given its draw and selection
            // handlers only after its items are loaded.
            moreOptionsComboBox.DropDownWidth = 320;
            moreOptionsComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            moreOptionsComboBox.DrawItem += moreOptionsComboBox_DrawItem;
            moreOptionsComboBox.SelectedIndexChanged += moreOptionsComboBox_SelectedIndexChanged;
            
            updateControls();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OmniRegistryOnMeasurementReceived(object sender, ReadOnlyDictionary<MeasurementType, double[]> e)
        {
            // Several panels may subscribe to the same registry, and only the one that
            // FocusTrackingRegistry reports as last focused handles a reading. Calls from another
            // thread re-enter this method on the UI thread through Invoke.
            if (!FocusTrackingRegistry.IsLastFocused(this))
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new Action(() => OmniRegistryOnMeasurementReceived(sender, e)));
                return;
            }

            try
            {
                // Only P-series and 0/45 devices are handled; other senders and disabled
                // instruments are ignored. A P-series reading, once OmniColorEnsure accepts it,
                // uses the spectrum under the dictionary's first key. A 0/45 device converts the
                // data using the job's measurement condition and returns when that fails.
                var instrument = sender as IDevice;
                if (instrument == null) return;
                if (!InstrumentUtils.OmniInstrumentEnabled(instrument)) return;

                switch (instrument)
                {
                    case DatacolorPSeries pSeries:
                        if (!InstrumentUtils.OmniColorEnsure(pSeries, e)) return;
                        handleRef31DataFromDevice(e[e.Keys.First()]);
                        break;
                    case IZeroFortyFiveDevice zeroFortyFive:
                        if(!zeroFortyFive.TryGetRef31(e, Job.GetMeasurementCondition(), out var remission)) return;
                        handleRef31DataFromDevice(remission);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors while filing the reading are shown as a measurement error instead of
                // being thrown back to the registry.
                MessageBox.Show(ex.Message, MasterLocalizationList.MeasurementError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ref31"></param>
        private void GlobalKonicaSpectro_OnMeasure(KonicaSpectro sender, double[] ref31) {
            // Readings are accepted only when this panel is visible and, inside a form, that form
            // is the active one. BeginInvoke queues the handling on the UI thread and returns at
            // once, so exceptions are caught and shown inside the queued action.
            if (!(this != null && !this.IsDisposed) || !Visible) return;
            if (TopLevelControl is Form) {
                Console.WriteLine(string.Format("Active Form: {0}", Form.ActiveForm));
                if (Form.ActiveForm != TopLevelControl) return;
            }
            BeginInvoke(new Action(() => {
                try {
                    handleRef31DataFromKonicaSpectro(ref31);
                }
                catch (Exception e) {
                    MessageBox.Show(e.Message);
                }
            }));
        }


        /// <summary>
        /// receive - process the remission data obtained from the instrument
        /// </summary>
        /// <param name="ref31Values">Remission data in ref31 format</param>
        private void handleRef31DataFromKonicaSpectro(double[] ref31Values) {

            // The visibility and active-form checks are repeated because this runs later on the UI
            // thread, after BeginInvoke, when the state may have changed. A null spectrum is
            // ignored.
            if (ref31Values == null) {
                return;
            }

            if (!Visible) return;
            if (TopLevelControl is Form) {
                if (Form.ActiveForm != TopLevelControl) return;
            }

            // receive the response to one of the measuring commands we sent earlier
            if (sampleSetComboBox.SelectedItem == null) {
                // Without a selected set there is no place to file the reading, so a message is
                // shown and the reading is dropped.
                MessageBox.Show(MasterLocalizationList.UseTheGreenButton);
            }

            else if (!canEditSampleSet()) {
                MessageBox.Show(MasterLocalizationList.CannotModifySample);
            }
            else {
                // The new drawdown records the anilox table and entry chosen on the summary panel,
                // with -1 as the table id when none is chosen. UserName is left empty on this
                // path.
                var newDrawDown = new ColorDrawDown();
                newDrawDown.UserName = "";
                newDrawDown.Ref31 = new ReflectanceSpectrum(ref31Values);
                newDrawDown.AniloxLutId = spotSummaryPanel1.SelectedAniloxLUT == null ? -1 : spotSummaryPanel1.SelectedAniloxLUT.Id;
                newDrawDown.AniloxLutEntryIndex = spotSummaryPanel1.SelectedAniloxLUTEntryIndex;
                // find closest standard with DE minimum, add sample to list

                int standardIndex = -1;
                int sampleIndex;
                ColorObject closestStandard = new ColorObject();
                // With no highlighted standard, the reading goes to the standard with the lowest
                // ΔE in the selected set; otherwise it is put on the highlighted one.
                if (HiliteIndex == -1) {
                    closestStandard = findMatchingStandard(newDrawDown, out standardIndex);
                }
                else {
                    standardIndex = HiliteIndex;
                    closestStandard = m_job.Sets[this.sampleSetComboBox.SelectedIndex].StandardSet[standardIndex];
                }
                // Appends the drawdown to the standard's array. sampleIndex is its new position,
                // which the details panel reload uses.
                closestStandard = updateSamplesInRef(closestStandard, newDrawDown, out sampleIndex);

                // we want to update the job with the new set
                SampleSet newSet = m_job.Sets[this.sampleSetComboBox.SelectedIndex];
                // The set is timestamped and the updated standard written back into the selected
                // set before the views reload.
                newSet.ClientLastModified = DateTime.Now;

                newSet.StandardSet[standardIndex] = closestStandard;

                int oldSelectedIndex = sampleSetComboBox.SelectedIndex;

                // Passing the standard index makes the reload refresh only this standard's graphs,
                // unless the trend filter forces a full trend rebuild.
                updateFromSampleSet(newSet, false, standardIndex);

                // When the details view is open, it switches to the new reading.
                if (spotMeasureDetailsPanel1.Visible) {
                    ColorObject measuredStd = new ColorObject();
                    measuredStd.AddReflectanceSpectrum(newDrawDown.Ref31);
                    measuredStd.ModifiedDate = newDrawDown.ClientLastModified;
                    measuredStd.ObjectType = ColorObjectType.Standard;

                    spotMeasureDetailsPanel1.ReloadFromSample(newDrawDown, measuredStd, closestStandard, standardIndex, true, sampleIndex);
                }

                var deltaLabPanel = deltaLabPanelAtStandardIndex(standardIndex);
                var deltaETrendPanel = trendPanelAtStandardIndex(standardIndex);
                // Automatic matches make the chosen panels flash: they are highlighted, and the
                // two-second gray-out timer clears them. When the timer is already running, the
                // flash is not restarted.
                if (HiliteIndex == -1) {
                    if (!m_grayOutTimer.Enabled) {
                        if (deltaLabPanel != null) deltaLabPanel.SetHilited(true, m_job.StandardsNoSubstrate.Length);
                        if (deltaETrendPanel != null) deltaETrendPanel.SetHilited(true);
                        m_grayOutTimer.Start();
                    }
                }

                // Scrolls graphsPanel so that the updated standard's panels are in view.
                if (deltaLabPanel != null) graphsPanel.ScrollControlIntoView(deltaLabPanel);
                if (deltaETrendPanel != null) graphsPanel.ScrollControlIntoView(deltaETrendPanel);
                // For a job with more than one set and a selected index above 1, the make-ready
                // flag is copied from the set just before the selected one.
                if (m_job.Sets.Length > 1) {
                    // good spot to ensure last set make ready value set initially
                    if (oldSelectedIndex > 1) {
                        newSet.IsMakeReady = m_job.Sets[oldSelectedIndex - 1].IsMakeReady;
                    }
                }
                // if measure tab is not the active tab switch to it
                if (tabBar1.SelectedIndex == TAB_INDEX_INFO) {
                    tabBar1.SelectedIndex = TAB_INDEX_SUMMARY;
                    tabButtonBar_SelectedIndexChanged(this, EventArgs.Empty);
                }
                // ensure after adding sample controls behave correctly
                updateControls();
            }
        }

        /// <summary>
        /// Restores the normal tab view on Summary and forwards the new job to this panel's own
        /// ReloadFromNewJob subscribers. e is cast to ReloadJobEventArgs.
        /// </summary>
        private void SpotMeasureDetailsPanel1_ReloadFromNewJob(object sender, EventArgs e) {
            var reloadJobEventArgs = (e as ReloadJobEventArgs);
            tabBar1.Show();
            tabBar1.SelectedIndex = TAB_INDEX_SUMMARY;
            backButton.Show();
            tabButtonBar_SelectedIndexChanged(tabBar1, EventArgs.Empty);
            ReloadFromNewJob?.Invoke(this, new ReloadJobEventArgs(reloadJobEventArgs.NewJob));
        }

        /// <summary>
        /// True when the lab options combo is on its average entry.
        /// </summary>
        public bool ShowAvgMeasurements { get { return labOptionsComboBox.SelectedIndex == MENU_INDEX_SHOW_AVG; } }

        /// <summary>
        /// Opens the details view for a standard double-clicked on the summary, showing that
        /// standard's last drawdown in the selected set. The job, set index and standard index are
        /// range-checked first, and a standard with no drawdowns does nothing.
        /// </summary>
        private void SpotSummaryPanel1_LoadDetailsFromSummaryDoubleClick(object sender, EventArgs e) {
            var standardDoubleClickEA = (e as StandardDoubleClickEventArgs);
            int panelIndex = standardDoubleClickEA.StandardIndex;
            if (m_job == null) return;
            if (sampleSetComboBox.SelectedIndex < 0 || sampleSetComboBox.SelectedIndex >= m_job.Sets.Length) return;
            if (panelIndex < 0 || panelIndex >= m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet.Length) return;
            var standard = m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet[panelIndex];
            if (standard == null || standard.DrawDownValues.Length < 1) return;
            spotSummaryPanel1.Hide();
            trendOptonsComboBoxBorder.Hide();
            labOptionsComboBoxBorder.Hide();
            // we want the last sample from the selected set
            ColorObject colorObject = new ColorObject();
            ColorDrawDown theDrawDown = null;
            colorObject.AddReflectanceSpectrum(standard.DrawDownValues[standard.DrawDownValues.Length - 1].Ref31);
            colorObject.ModifiedDate = standard.DrawDownValues[standard.DrawDownValues.Length - 1].ClientLastModified;
            colorObject.ObjectType = ColorObjectType.Standard;
            theDrawDown = standard.DrawDownValues[standard.DrawDownValues.Length - 1];

            // The job's spot ΔE formula and its LCH factors are passed to the details panel
            // together with the 1-based set number, the paper and the index of the last drawdown.
            DeltaEFormulaType spotDeltaEFormula = m_job.GetSpotDeltaEFormula();
            double[] dEFactors = m_job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEFormula);

            spotMeasureDetailsPanel1.LoadFromJobStandard(colorObject, standard, panelIndex, spotDeltaEFormula, dEFactors,
                    m_job, (sampleSetComboBox.SelectedIndex + 1), m_paper, theDrawDown, (standard.DrawDownValues.Length-1),
                    false, true, null, true);

            graphsPanelBorder.Hide();
            tabBar1.Hide();
            backButton.Hide();
            spotSummaryPanel1.Hide();
            spotMeasureDetailsPanel1.Show();
        }

        /// <summary>
        /// A highlight chosen on the summary is mirrored onto the matching lab and trend panels.
        /// </summary>
        private void SpotSummaryPanel1_HiliteSelectionChanged(object sender, EventArgs e) {
            var index = spotSummaryPanel1.HiliteIndex;
            hiliteDeltaLabPanel(index, true);
            hiliteTrendPanel(index, true);
        }

        /// <summary>
        /// A highlight changed in the details panel is mirrored onto the lab and trend panels, and
        /// the summary's index becomes that standard or -1.
        /// </summary>
        private void SpotMeasureDetailsPanel1_HiliteChanged(object sender, EventArgs e) {
            var index = spotMeasureDetailsPanel1.StandardIndex;
            var isHilited = spotMeasureDetailsPanel1.IsHilited;
            hiliteDeltaLabPanel(index, isHilited);
            hiliteTrendPanel(index, isHilited);
            spotSummaryPanel1.HiliteIndex = isHilited ? index : -1;
        }

        /// <summary>
        /// A sample removed in the details panel triggers a full reload of the selected set, which
        /// rebuilds every standard's graphs.
        /// </summary>
        private void SpotMeasureDetailsPanel1_SampleDeleted(object sender, EventArgs e) {
            int sampleSetIndex = getSampleSetIndex();
            LoadFromSampleSet(m_job, sampleSetIndex, false);
        }

        /// <summary>
        /// Ends the flash started when a reading was matched automatically. It stops the timer so
        /// that it fires only once, unhighlights every lab and trend panel (not only the flashed
        /// one), and clears m_receivingDataDontChangeHilite.
        /// </summary>
        private void grayOutTimer_Tick(object sender, EventArgs e) {
            if (m_grayOutTimer.Enabled) m_grayOutTimer.Stop();
            foreach (Control c in graphsPanel.Controls) {
                if (c is SpotDeltaLabPanel) ((SpotDeltaLabPanel)c).SetHilited(false, m_job.StandardsNoSubstrate.Length);
                else if (c is SpotDeltaETrendPanel) ((SpotDeltaETrendPanel)c).SetHilited(false);
            }
            if (m_receivingDataDontChangeHilite) m_receivingDataDontChangeHilite = false;
        }

        /// <summary>
        /// refactored from exit click and rescan handler
        /// </summary>
        private void handleExitingDetailsView() {
            // Returns from the details view to the tab that was active. On Summary the summary
            // panel comes back with the graphs hidden; on any other tab the graphs border is
            // shown.
            spotSummaryPanel1.RefreshAniloxInfoFromJob();

            if (tabBar1.SelectedIndex == TAB_INDEX_SUMMARY) {
                spotSummaryPanel1.Show();

                hideShowLabGraphPanels(false);
                hideShowTrendGraphPanels(false);
                trendOptonsComboBoxBorder.Hide();
                infoPanel1.Hide();
                labOptionsComboBoxBorder.Show();
            }
            else {
                graphsPanelBorder.Show();
            }

            spotMeasureDetailsPanel1.Hide();

            tabBar1.Show();
            backButton.Show();

            // Sets which option combo is visible for the restored tab, matching the rules in
            // tabButtonBar_SelectedIndexChanged.
            switch (tabBar1.SelectedIndex) {
                case TAB_INDEX_INFO:
                    trendOptonsComboBoxBorder.Hide();
                    labOptionsComboBoxBorder.Hide();
                    break;
                case TAB_INDEX_SUMMARY:
                    trendOptonsComboBoxBorder.Hide();
                    labOptionsComboBoxBorder.Show();
                    break;
                case TAB_INDEX_CIELAB:
                    trendOptonsComboBoxBorder.Hide();
                    labOptionsComboBoxBorder.Show();
                    break;
                case TAB_INDEX_TREND:
                    trendOptonsComboBoxBorder.Show();
                    labOptionsComboBoxBorder.Hide();
                    break;
                case TAB_INDEX_SMARTINK:
                    trendOptonsComboBoxBorder.Hide();
                    labOptionsComboBoxBorder.Show();
                    break;
            }
        }

        private void SpotMeasureDetailsPanel1_DetailsExitClicked(object sender, EventArgs e) {
            handleExitingDetailsView();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sampleComboBox_DrawItem(object sender, DrawItemEventArgs e) {
            // Draws MeasurementMenuItem rows: a bold "number:" label, then the date in regular
            // weight, 2 pixels after the measured width of the label. Text is white on highlighted
            // dropdown rows of an enabled combo and black otherwise. The closed box gets neither
            // the background nor the focus rectangle.
            ComboBox combo = (ComboBox)sender;
            int state = (int)e.State;
            int hiliteAndFocused = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            int comboBoxEdit = (int)DrawItemState.ComboBoxEdit;
            Brush fgBrush = Brushes.Black;

            if ((state & hiliteAndFocused) != 0 && (state & comboBoxEdit) == 0 && combo.Enabled) fgBrush = Brushes.White;

            if ((state & comboBoxEdit) == 0) e.DrawBackground();

            if (e.Index >= 0 && e.Index < combo.Items.Count) {
                if (combo.Items[e.Index] is MeasurementMenuItem) {
                    var regular = new Font(e.Font, FontStyle.Regular);
                    var bold = new Font(e.Font, FontStyle.Bold);
                    MeasurementMenuItem item = (MeasurementMenuItem)combo.Items[e.Index];

                    // Draw Measurement num and date
                    string numStr = string.Format(MasterLocalizationList.MeasSetNum + ":{0:D}", item.num);
                    Rectangle bounds = e.Bounds;
                    e.Graphics.DrawString(numStr, bold, fgBrush, bounds);
                    bounds.X = bounds.X + (int)e.Graphics.MeasureString(numStr, bold).Width;
                    bounds.X += 2;
                    bounds.Width = e.Bounds.Right - bounds.Left;
                    e.Graphics.DrawString(item.date, regular, fgBrush, bounds);
                }
            }
            if ((state & comboBoxEdit) == 0) e.DrawFocusRectangle();
        }

        /// <summary>
        /// WinForms passes HandledMouseEventArgs for wheel events, and setting Handled stops the
        /// combo from changing its selection.
        /// </summary>
        private void ComboBox_MouseWheel(object sender, MouseEventArgs e) {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Draws each set as its set number in semibold followed by its date, both centred
        /// vertically. The 16x16 icons are also centred vertically: the pencil for the editable
        /// last set starts 24 pixels left of the right edge and the production flag 44 pixels left,
        /// so both can show side by side. With 24-pixel rows the icons sit 4 pixels down.
        /// </summary>
        private void SampleSetComboBox_DrawItem(object sender, DrawItemEventArgs e) {
            ComboBox combo = (ComboBox)sender;
            int state = (int)e.State;
            int hiliteAndFocused = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            int comboBoxEdit = (int)DrawItemState.ComboBoxEdit;
            Brush hiliteBrush = new SolidBrush(Zalterix.Utilities.HiliteColor);
            Brush bkgndBrush = new SolidBrush(combo.BackColor);
            Brush fgBrush = Zalterix.Utilities.TextBrush;

            if ((state & comboBoxEdit) == 0) {
                if ((state & hiliteAndFocused) != 0) {
                    e.Graphics.FillRectangle(hiliteBrush, e.Bounds);
                }
                else {
                    e.Graphics.FillRectangle(bkgndBrush, e.Bounds);
                }
            }

            if (e.Index >= 0 && e.Index < combo.Items.Count) {
                if (combo.Items[e.Index] is SampleSetMenuItem) {
                    var regular = new Font(e.Font, FontStyle.Regular);

                    var semiBold = new Font("Segoe UI Semibold", e.Font.Size,
                        FontStyle.Regular);

                    StringFormat stringFormat = new StringFormat();
                    stringFormat.LineAlignment = StringAlignment.Center;

                    SampleSetMenuItem item = (SampleSetMenuItem)combo.Items[e.Index];

                    // Draw Measurement num and date
                    string numStr = string.Format(MasterLocalizationList.MeasSetNum + "{0:D}", item.num);
                    Rectangle bounds = e.Bounds;
                    e.Graphics.DrawString(numStr, semiBold, fgBrush, bounds, stringFormat);
                    bounds.X = bounds.X + (int)e.Graphics.MeasureString(numStr, semiBold).Width;                        
                    bounds.X += 2;
                    bounds.Width = e.Bounds.Right - bounds.Left;
                    e.Graphics.DrawString(item.date, regular, fgBrush, bounds, stringFormat);

                    // draw pencil icon or flag icon
                    if (item.canEdit) {
                        var icon = Resources.pencil;

                        Rectangle iconBounds = e.Bounds;
                        iconBounds.X = iconBounds.Right - 24;
                        iconBounds.Width = 16;
                        iconBounds.Height = 16;
                        iconBounds.Y += ((e.Bounds.Height - iconBounds.Height) / 2);
                        e.Graphics.DrawImage(icon, iconBounds);
                    }
                    
                    if (item.isProduction) {
                        var icon = Resources.flag;

                        Rectangle iconBounds = e.Bounds;
                        iconBounds.X = iconBounds.Right - 44;
                        iconBounds.Width = 16;
                        iconBounds.Height = 16;
                        iconBounds.Y += ((e.Bounds.Height - iconBounds.Height) / 2);
                        e.Graphics.DrawImage(icon, iconBounds);
                    }
                }
            }
            if ((state & comboBoxEdit) == 0) e.DrawFocusRectangle();
        }


        /// <summary>
        /// Overwrites the loaded job's Id, so a job must already be loaded.
        /// </summary>
        public void SetJobId(int jobId) {
            m_job.Id = jobId;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool jobContainsPressFillFields() {
            // Reports whether any field in the admin's ordered field list has a value on this job
            // that is marked to be filled in at run time. It stops at the first such field.
            List<FieldType> fieldTypes = ChromaDatabase.GlobalChromaDatabase.LoadOrderedJobFieldsFromAdmin();
            for (int i = 0; i < fieldTypes.Count; i++) {
                if (ChromaDatabase.IsFieldValueFillInAtRunTime(m_job.FindFieldValueByName(fieldTypes[i].Name)))
                {
                     return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="job"></param>
        /// <returns></returns>
        public bool LoadFromJob(Job job, int MaxDlgWidth = -1, int MaxDlgHeight = -1) {
            // checks
            m_job = job;
            // m_job is replaced before the null check, so a null job also clears the panel's
            // current job. A maximised size is remembered only when both values are real sizes
            // (neither -1 nor 0), and later graph loads reuse it.
            if (MaxDlgWidth != -1 && MaxDlgHeight != -1 && MaxDlgWidth != 0 && MaxDlgHeight != 0) {
                m_maximizedWidth = MaxDlgWidth;
                m_maximizedHeight = MaxDlgHeight;
            }
            if (job == null) return false;
            // When a spectro-densitometer is connected through the TD service, the job must agree
            // with the instrument, or loading stops and returns false. The check is the same
            // whether or not the job has sets; only the button enabling differs.
            if (job.Sets.Length != 0) {
                if (TDService.GlobalTDService.IsSpectroDensConnected && TDService.GlobalTDService.TDServiceConnection().Connected) {
                    if (!InstrumentUtils.CheckInstrumentAgreementWithJob(m_job, true)) return false;
                }
                EnableDeleteNotesProdSaveButtons();
            }
            else {
                if (TDService.GlobalTDService.IsSpectroDensConnected && TDService.GlobalTDService.TDServiceConnection().Connected) {
                    if (!InstrumentUtils.CheckInstrumentAgreementWithJob(m_job, true)) return false;
                }
                DisableDeleteNotesProdSaveButtons();
            }

            // update local controls
            m_isLoading = true;
            // Resetting the trend filter to all sets under m_isLoading keeps its handler from
            // loading trend graphs before the rest of the job is in place.
            trendOptionsComboBox.SelectedIndex = MENU_INDEX_SHOW_ALL;
            m_isLoading = false;

            // Templates open on the Info tab and ordinary jobs on Summary.
            if (job.IsTemplate) {
                tabBar1.SelectedIndex = TAB_INDEX_INFO;
                tabButtonBar_SelectedIndexChanged(tabBar1, EventArgs.Empty);
            }
            else {
                tabBar1.SelectedIndex = TAB_INDEX_SUMMARY;
                tabButtonBar_SelectedIndexChanged(tabBar1, EventArgs.Empty);
            }

            // Sets option-combo visibility for the chosen tab, the same way
            // tabButtonBar_SelectedIndexChanged does.
            switch (tabBar1.SelectedIndex) {
                case TAB_INDEX_INFO:
                    trendOptonsComboBoxBorder.Hide();
                    labOptionsComboBoxBorder.Hide();
                    break;
                case TAB_INDEX_SUMMARY:
                    trendOptonsComboBoxBorder.Hide();
                    labOptionsComboBoxBorder.Show();
                    break;
                case TAB_INDEX_CIELAB:
                    trendOptonsComboBoxBorder.Hide();
                    labOptionsComboBoxBorder.Show();
                    break;
                case TAB_INDEX_TREND:
                    trendOptonsComboBoxBorder.Show();
                    labOptionsComboBoxBorder.Hide();
                    break;
                case TAB_INDEX_SMARTINK:
                    trendOptonsComboBoxBorder.Hide();
                    labOptionsComboBoxBorder.Show();
                    break;
            }

            // populate controls from the selected job
            loadSampleSetMenu(job, true, true);

            // set paper measurement
            if (sampleSetComboBox.Items.Count > 0) m_paper = JobUtils2.PaperFromFirstSampleSet(m_job);
            
            // loadSampleSetMenu has already selected the last set, and the paper was taken from
            // the first set. The notes box now shows the selected set's notes.
            updateSampleNotesTextBox();

            // load graphs
            bool showAvg = labOptionsComboBox.SelectedIndex == MENU_INDEX_SHOW_AVG;
            // The summary, info, lab and trend views are filled in that order. The summary shows
            // the selected set only when sets exist, starting at standard index 0.
            spotSummaryPanel1.InitFromJob(m_job);
            infoPanel1.LoadFromJob(m_job, false, false); // in case we're coming from load data...
            if (sampleSetComboBox.Items.Count > 0) {
                spotSummaryPanel1.LoadMeasurement(sampleSetComboBox.SelectedIndex, 0, m_paper, showAvg);
            }
            LoadLabGraphs(m_job, m_maximizedWidth, m_maximizedHeight);
            LoadTrendGraphs(m_job, m_maximizedWidth, m_maximizedHeight);
            return true;
        }

        /// <summary>
        /// Allows error dialogs (e.g. in AddSample) to fix incorrect field values
        /// </summary>
        /// <returns></returns>
        public List<string> GetIncompleteRequiredFieldsList()
        {
            // Pass-through to the info panel's list of required fields that are still empty.
            return infoPanel1.GetIncompleteRequiredFieldsList();
        }



        public Panel GraphPanel {
            get { return graphsPanel; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="trendPanel"></param>
        /// <param name="job"></param>
        /// <param name="colorObject"></param>
        /// <param name="standardIndex"></param>
        private void loadTrendGraphPanel(SpotDeltaETrendPanel trendPanel, Job job, ColorObject
                colorObject, int standardIndex) {
            // Refills one existing trend panel for a standard without rebuilding the layout. For
            // each set, the matched drawdown spectra are summed and divided by their count,
            // converted to Lab under the job's illuminant and observer, and compared with the
            // standard's Lab using the job's spot ΔE formula. That ΔE, the tolerance and the set
            // index form one point.
            trendPanel.Header = job.StandardsNoSubstrate[standardIndex].Name;
            trendPanel.StdSwatchColor = job.StandardsNoSubstrate[standardIndex].GetColor();
            trendPanel.Tag = standardIndex;
            trendPanel.Graph.Tag = job.StandardsNoSubstrate[standardIndex].Name;
            double tolDeltaE = 0.0;
            ColorObject[] matchedColors;

            var points = new List<Tuple<ColorObject, double, double, int>>();
            points.Clear();

            // A set whose drawdowns for this standard give no matched color adds no point. This
            // path does not apply the production-only filter.
            for (int j = 0; j < job.Sets.Length; j++) {
                int sampleIndex = j;
                if (sampleIndex == -1 || sampleIndex > job.Sets.Length - 1)
                    continue;

                matchedColors = new ColorObject[job.Sets[sampleIndex].StandardSet[standardIndex].DrawDownValues.Length];
                double[] labch = new double[5];
                List<Tuple<ColorObject, double[]>> sampleData = new List<Tuple<ColorObject, double[]>>();
                double[] avgRef31Spectrum = new double[31];
                int sampleCount = 0;

                for (int i = 0; i < job.Sets[sampleIndex].StandardSet[standardIndex].DrawDownValues.Length; i++) {
                    matchedColors[i] = job.FindMeasuredColorForSpotStandard(
                        job.Sets[sampleIndex].StandardSet[standardIndex],
                        job.Sets[sampleIndex].StandardSet[standardIndex].DrawDownValues[i], sampleIndex);
                    if (matchedColors[i] != null) {
                        labch = matchedColors[i].GetLabch();
                        if (labch != null) sampleData.Add(new Tuple<ColorObject, double[]>(matchedColors[i], labch));
                        // avg for Ref31
                        JobUtils2.AddRef31(ref avgRef31Spectrum, matchedColors[i].GetRef31());
                        sampleCount++;
                    }
                }

                // DeltaE
                var spotDeltaEFormula = m_job.GetSpotDeltaEFormula();
                var dEFactors = m_job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEFormula);

                if (sampleCount > 0) {
                    // avg for Ref31
                    IlluminantType illuminant = job.GetIlluminant();
                    ObserverType observer = job.GetObserver();
                    JobUtils2.DivideRef31(ref avgRef31Spectrum, sampleCount);
                    var stdLab = job.StandardsNoSubstrate[standardIndex].GetLab(illuminant, observer);
                    var avgLab = ColorLib.Ref31ToLab(avgRef31Spectrum, illuminant, observer);
                    // DeltaE
                    var tolDE = ColorLib.DeltaE(stdLab, avgLab, spotDeltaEFormula, dEFactors);
                    ColorObject sampleColor = new ColorObject();
                    sampleColor.AddReflectanceSpectrum(new ReflectanceSpectrum(avgRef31Spectrum));
                    sampleColor.AddLab(new ColorCIELab(avgLab[0], avgLab[1], avgLab[2]));
                    byte[] rGB = ColorLib.LabToRGB(avgLab[0], avgLab[1], avgLab[2]);
                    sampleColor.RGB = new RGB(rGB[0], rGB[1], rGB[2]);

                    Tolerance spotTol = m_job.FindToleranceByColorType(job.StandardsNoSubstrate[standardIndex].GetColorType());
                    tolDeltaE = spotTol.ColorObject.GetDeltaE();

                    // A tolerance ΔE of 0 is treated as 5. The value from the last set processed
                    // is also passed to LoadData as the panel's tolerance.
                    if (tolDeltaE == 0) tolDeltaE = 5;
                    points.Add(new Tuple<ColorObject, double, double, int>(sampleColor, tolDE, tolDeltaE, sampleIndex));
                }
            }
            // Load data from all measurement sets for this standard into this DeltaETrendGraphPanel
            trendPanel.LoadData(null, points, tolDeltaE, job.StandardsNoSubstrate[standardIndex], job);
            trendPanel.SetHilited(HiliteIndex == standardIndex);
        }

        /// <summary>
        /// Rebuilds every trend panel. It removes the old ones and then creates one per
        /// non-substrate standard, placed in the grid from calcPreferredGraphSize and visible only
        /// on the trend tab. With productionOnly, any set whose index is missing from
        /// GetProductionSampleSetIndexes is skipped.
        /// </summary>
        public void LoadTrendGraphs (Job job, int MaxDlgWidth = -1, int MaxDlgHeight = -1, bool productionOnly = false) {

            // clear previously loaded data
            ClearTrendData();

            if (MaxDlgWidth != -1 && MaxDlgHeight != -1 && MaxDlgWidth != 0 && MaxDlgHeight != 0) {
                m_maximizedWidth = MaxDlgWidth;
                m_maximizedHeight = MaxDlgHeight;
            }
            Point location = new Point(H_MARGIN, V_MARGIN);

            ColorObject[] stds = job.StandardsNoSubstrate;
            int numAcross;
            int numDown;
            Size size = calcPreferredGraphSize(stds.Length, out numAcross, out numDown, m_maximizedWidth, m_maximizedHeight);

            ColorObject[] matchedColors;
            ColorObject[] spotStds = job.FindSpotStandardsAndTolerances();

            var spotDeltaEFormula = m_job.GetSpotDeltaEFormula();
            var dEFactors = m_job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEFormula);

            int i = 0;
            var points = new List<Tuple<ColorObject, double, double, int>>();

            if (job.Sets == null || job.Sets.Length == 0) {
                matchedColors = null;
            }

            for (int j = 0; j <  stds.Length; j++)
            {
                // Each panel keeps its standard index in Tag, which the lookup, highlight and
                // details handlers read back.
                var trendPanel = new SpotDeltaETrendPanel();
                trendPanel.Location = location;
                trendPanel.Size = size;
                trendPanel.Header = stds[j].Name;
                trendPanel.StdSwatchColor = stds[j].GetColor();
                trendPanel.Tag = j;
                trendPanel.Graph.Tag = stds[j].Name;
                trendPanel.Graph.BackColor = Color.White;
                trendPanel.DetailsButtonClick += TrendPanel_DetailsButtonClick;
                trendPanel.HiliteSelectionChanged += TrendPanel_HiliteSelectionChanged;
                 trendPanel.SetHilited(j == HiliteIndex);
                trendPanel.Visible = (tabBar1.SelectedIndex == TAB_INDEX_TREND);
                double tolDeltaE = 0.0;
                points.Clear();
                // Each point covers one set. Its y value is the mean of the rounded per-drawdown
                // ΔE values from calcDeltaE (for example, 1.20 and 1.80 give 1.50), while its
                // color comes from the averaged spectrum.
                for (int k = 0; k < job.Sets.Length; k++) {

                    int sampleIndex = k;

                    int[] prodSetIdxs = job.GetProductionSampleSetIndexes();
                    if (productionOnly && !prodSetIdxs.Contains(sampleIndex))
                        continue;

                    if (sampleIndex == -1 || sampleIndex > job.Sets.Length - 1)
                        continue;

                    matchedColors = new ColorObject[job.Sets[sampleIndex].StandardSet[j].DrawDownValues.Length];
                    double[] labch = new double[5];
                    List<Tuple<ColorObject, double[]>> sampleData = new List<Tuple<ColorObject, double[]>>();
                    double sumDeltaE = 0;
                    double avgDeltaE = 0;
                    double[] avgRef31Spectrum = new double[31];
                    int sampleCount = 0;

                    // Sets with no drawdowns for this standard add no point.
                    if (job.Sets[sampleIndex].StandardSet[j].DrawDownValues.Length == 0) continue;

                    for (int n = 0; n < job.Sets[sampleIndex].StandardSet[j].DrawDownValues.Length; n++) {
                        matchedColors[n] = job.FindMeasuredColorForSpotStandard(job.Sets[sampleIndex].StandardSet[j],
                                                job.Sets[sampleIndex].StandardSet[j].DrawDownValues[n], sampleIndex);
                        if (matchedColors[n] != null) {
                            labch = matchedColors[n].GetLabch();
                            if (labch != null) {
                                sampleData.Add(new Tuple<ColorObject, double[]>(matchedColors[n], labch));
                            }
                            // avg for deltaE calculation
                            var deltaE = calcDeltaE(job.Sets[sampleIndex].StandardSet[j], job.Sets[sampleIndex].StandardSet[j].DrawDownValues[n]);
                            sumDeltaE += deltaE;
                            // avg for Ref31
                            JobUtils2.AddRef31(ref avgRef31Spectrum, matchedColors[n].GetRef31());
                            sampleCount++;
                        }
                    }

                    if (sampleCount > 0) {
                        avgDeltaE = sumDeltaE / sampleCount;
                        // avg for Ref31
                        JobUtils2.DivideRef31(ref avgRef31Spectrum, sampleCount);
                    }

                    // avg for Ref31
                    ColorObject sampleColor = new ColorObject();
                    sampleColor.SetReflectanceSpectrum(avgRef31Spectrum);
                    var avgLab = ColorLib.Ref31ToLab(avgRef31Spectrum, job.GetIlluminant(), job.GetObserver());
                    ColorCIELab cieLab = new ColorCIELab(avgLab[0], avgLab[1], avgLab[2]);
                    sampleColor.AddLab(cieLab);
                    byte[] rGB = ColorLib.LabToRGB(avgLab[0], avgLab[1], avgLab[2]);
                    sampleColor.RGB = new RGB(rGB[0], rGB[1], rGB[2]);
                    double[] stdLabCh = stds[j].GetLabch();

                    Tolerance spotTol = m_job.FindToleranceByColorType(stds[j].GetColorType());
                    tolDeltaE = spotTol.ColorObject.GetDeltaE();

                    // A tolerance ΔE of 0 is treated as 5. The panel receives the tolerance from
                    // the last set that added a point, or 0.0 when no set did.
                    if (tolDeltaE == 0) tolDeltaE = 5;
                    points.Add(new Tuple<ColorObject, double, double, int>(sampleColor, avgDeltaE, tolDeltaE, sampleIndex));
                }

                // Load data from all measurement sets for this standard into this DeltaETrendGraphPanel
                trendPanel.LoadData(null, points, tolDeltaE, stds[j], job);
                m_trendGraphList.Add(trendPanel.Graph);
                graphsPanel.Controls.Add(trendPanel);
                // i counts the panels placed. After every numAcross panels the next one starts at
                // x 0 below this one; otherwise it goes to the right. With numAcross 3 and width
                // w, the first row sits at x 0, w+10 and 2w+20.
                i++;
                if (i % numAcross == 0) {
                    location.X = 0;
                    location.Y = trendPanel.Bottom + OBJ_SPACING;
                }
                else {
                    location.X += trendPanel.Width + OBJ_SPACING;
                }

            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrendPanel_DetailsButtonClick(object sender, EventArgs e) {
            // Opens the details view from a trend panel for the standard in the panel's Tag,
            // within the selected set. It needs a selected set and at least one drawdown, and the
            // sample shown is built from the standard's first drawdown.
            if (sampleSetComboBox.SelectedIndex == -1) return;
            var trendPanel = sender as SpotDeltaETrendPanel;
            if (trendPanel != null) {
                int panelIndex = (int)trendPanel.Tag;
                if (panelIndex < 0 || panelIndex >= m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet.Length) return;
                var standard = m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet[panelIndex];
                if (standard == null || standard.DrawDownValues.Length < 1) return;
                // While a reading is being matched automatically, the details panel's highlight is
                // left alone; otherwise it follows the trend panel's.
                if (!m_receivingDataDontChangeHilite) spotMeasureDetailsPanel1.SetHilite(trendPanel.IsHilited);
                ColorObject colorObject = new ColorObject();
                ColorDrawDown theDrawDown = null;

                colorObject.Name = "Sample 1";
                colorObject.AddReflectanceSpectrum(standard.DrawDownValues[0].Ref31);
                colorObject.ModifiedDate = standard.DrawDownValues[0].ClientLastModified;
                colorObject.ObjectType = ColorObjectType.Standard;
                theDrawDown = standard.DrawDownValues[0];

                DeltaEFormulaType spotDeltaEFormula = m_job.GetSpotDeltaEFormula();
                double[] dEFactors = m_job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEFormula);

                spotMeasureDetailsPanel1.LoadFromJobStandard(colorObject, standard, panelIndex, spotDeltaEFormula, dEFactors,
                        m_job, (sampleSetComboBox.SelectedIndex + 1), m_paper, theDrawDown, standard.DrawDownValues.Length-1, false, true, null, true);

                trendOptonsComboBoxBorder.Hide();
                labOptionsComboBoxBorder.Hide();
                graphsPanelBorder.Hide();
                tabBar1.Hide();
                backButton.Hide();
                spotMeasureDetailsPanel1.Show();

                // Tells the host that the details view has opened.
                GraphDoubleClick?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="job"></param>
        /// <param name="standardIndex"></param>
        /// <param name="productionOnly"></param>
        /// <returns></returns>
        private bool reloadTrendGraph(Job job, int standardIndex, bool productionOnly = false) {
            // Refreshes the existing trend panel for one standard. Returns false when no panel has
            // that Tag or the index is past the last non-substrate standard.
            var trendPanel = trendPanelAtStandardIndex(standardIndex);
            if (trendPanel == null) return false;
            ColorObject[] colorObjects = job.StandardsNoSubstrate;
            if (standardIndex >= colorObjects.Length) return false;
            loadTrendGraphPanel(trendPanel, job, colorObjects[standardIndex], standardIndex);
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="job"></param>
        /// <param name="standardIndex"></param>
        /// <returns></returns>
        private bool reloadLabGraph(Job job, int standardIndex) {
            // Refreshes the existing lab panel for one standard. Returns false when no panel has
            // that Tag or the index is past the last non-substrate standard.
            var deltaLabPanel = deltaLabPanelAtStandardIndex(standardIndex);
            if (deltaLabPanel == null) return false;
            ColorObject[] colorObjects = job.StandardsNoSubstrate;
            if (standardIndex >= colorObjects.Length) return false;
            loadLabGraphPanel(deltaLabPanel, job, colorObjects[standardIndex], standardIndex);
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="job"></param>
        public void LoadLabGraphs(Job job, int MaxDlgWidth = -1, int MaxDlgHeight = -1) {
            // Removes and disposes every lab panel, then builds one per non-substrate standard at
            // the grid cell size, placed left to right. (i + 1) % numAcross starts a new row after
            // every numAcross panels, for example after the third when numAcross is 3.
            removeAllDeltaLabPanels();

            if (MaxDlgWidth != -1 && MaxDlgHeight != -1 && MaxDlgWidth != 0 && MaxDlgHeight != 0) {
                m_maximizedWidth = MaxDlgWidth;
                m_maximizedHeight = MaxDlgHeight;
            }
            Point location = new Point(H_MARGIN, V_MARGIN);
            ColorObject[] colorObjects = job.StandardsNoSubstrate;
            int numAcross;
            int numDown;
            Size size = calcPreferredGraphSize(colorObjects.Length, out numAcross, out numDown, m_maximizedWidth, m_maximizedHeight);

            for (int i = 0; i < colorObjects.Length; i++) {
                SpotDeltaLabPanel deltaLabPanel = createLabGraphPanel(job, size);

                loadLabGraphPanel(deltaLabPanel, job, colorObjects[i], i);

                deltaLabPanel.Location = location;
                deltaLabPanel.SetHilited(i == HiliteIndex, m_job.StandardsNoSubstrate.Length);
                graphsPanel.Controls.Add(deltaLabPanel);
                if ((i + 1) % numAcross == 0) {
                    location.X = 0;
                    location.Y = deltaLabPanel.Bottom + OBJ_SPACING;
                }
                else {
                    location.X += deltaLabPanel.Width + OBJ_SPACING;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="job"></param>
        /// <param name="panelSize"></param>
        /// <returns></returns>
        private SpotDeltaLabPanel createLabGraphPanel(Job job, Size panelSize) {
            // Sizes a new lab panel to the grid cell and fits its graph to the largest 4:3 area in
            // the space left after the panel's own margins. For a 300x250 space, height =
            // min(3*300/4, 250) = 225 and width = min(4*225/3, 300) = 300, so the graph is
            // 300x225, and the 25 pixels of height it gives up move it down by 12 to centre it.
            SpotDeltaLabPanel deltaLabPanel = new SpotDeltaLabPanel(ViewType.Normal, job.StandardsNoSubstrate.Length);
            deltaLabPanel.Size = panelSize;
            deltaLabPanel.ShowAverageMeasurement = labOptionsComboBox.SelectedIndex == MENU_INDEX_SHOW_AVG;
            deltaLabPanel.HideLabels(hide: false);
            var graphPanelMargin = deltaLabPanel.Width - deltaLabPanel.Graph.Width;
            var graphPanelMarginHeight  = deltaLabPanel.Height - deltaLabPanel.Graph.Height;
            var newGraphSize = new Size(panelSize.Width - graphPanelMargin, panelSize.Height - graphPanelMarginHeight);
            var expandedSize = new Size( newGraphSize.Width, newGraphSize.Height);
            expandedSize.Height = Math.Min((3 * expandedSize.Width) / 4, newGraphSize.Height);
            expandedSize.Width = Math.Min((4 * expandedSize.Height) / 3, newGraphSize.Width);
            deltaLabPanel.Graph.EllipsePanel.Dock = DockStyle.Fill;
            deltaLabPanel.Graph.Size = expandedSize;
            var newMargin = deltaLabPanel.Width - deltaLabPanel.Graph.Width;
            var newMarginHeight = deltaLabPanel.Height - deltaLabPanel.Graph.Height;
            if (newMargin > graphPanelMargin) deltaLabPanel.Graph.Left += (newMargin - graphPanelMargin) / 2;
            if (newMarginHeight > graphPanelMarginHeight) deltaLabPanel.Graph.Top += (newMarginHeight - graphPanelMarginHeight) / 2;

            deltaLabPanel.Graph.BackColor = Color.White;
            deltaLabPanel.Graph.GraphBackColor = Color.White;

            // Fixed font and colors for the graph title and L-bar labels; the Padding sets the
            // ellipse graph's margins.
            deltaLabPanel.Graph.SpotEllipseGraph.Margins = new Padding(25, 23, 18, 20);
            var font = new System.Drawing.Font("Segoe UI", 8.0f, FontStyle.Regular);
            deltaLabPanel.Graph.SpotEllipseGraph.Font = font;
            deltaLabPanel.Graph.LightTitle.Font = font;
            deltaLabPanel.Graph.LBarLabel1.Font = font;
            deltaLabPanel.Graph.LBarLabel2.Font = font;
            deltaLabPanel.Graph.LBarLabel3.Font = font;
            deltaLabPanel.Graph.LBarLabel4.Font = font;
            deltaLabPanel.Graph.LBarLabel5.Font = font;

            var foreColor = Color.Black;
            deltaLabPanel.Graph.LightTitle.ForeColor = foreColor;
            deltaLabPanel.Graph.LBarLabel1.ForeColor = foreColor;
            deltaLabPanel.Graph.LBarLabel2.ForeColor = foreColor;
            deltaLabPanel.Graph.LBarLabel3.ForeColor = foreColor;
            deltaLabPanel.Graph.LBarLabel4.ForeColor = foreColor;
            deltaLabPanel.Graph.LBarLabel5.ForeColor = foreColor;

            // Subscribes the panel's details, right-click delete, right-click view and highlight
            // events. removeAllDeltaLabPanels later disposes the panel without unsubscribing them.
            deltaLabPanel.DetailsButtonClick += DeltaLabPanel_DetailsButtonClick;
            deltaLabPanel.Graph.DeleteSampleFromRightClick += Graph_DeleteSampleFromRightClick;
            deltaLabPanel.Graph.ViewSampleDetailsFromRightClick += Graph_ViewSampleDetailsFromRightClick;
            deltaLabPanel.HiliteSelectionChanged += DeltaLabPanel_HiliteSelectionChanged;
            deltaLabPanel.Visible = (tabBar1.SelectedIndex == TAB_INDEX_CIELAB);
            // The panel starts with no data until loadLabGraphPanel fills it. ShowLCH is restored
            // from lchButton's text.
            deltaLabPanel.HasNoData = true;

            // reinit to restore last LCH setting
            deltaLabPanel.ShowLCH = lchButton.Text == "Lab";
            return deltaLabPanel;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="deltaLabPanel"></param>
        /// <param name="job"></param>
        /// <param name="std"></param>
        /// <param name="stdIndex"></param>
        private void loadLabGraphPanel(SpotDeltaLabPanel deltaLabPanel, Job job, ColorObject std, int stdIndex) {
            // Fills one lab panel for a standard from the selected set only. Each drawdown becomes
            // a color through SampleToColorObject, and valid spectra are summed for the average.
            // The last drawdown's L, a, b, C, h, rounded ΔE and pass/fail icon fill the Last
            // fields, and the averaged spectrum's values fill the Avg fields.
            deltaLabPanel.Tag = stdIndex;
            deltaLabPanel.Header = std.Name;
            deltaLabPanel.StdSwatchColor = std.GetColor();
            deltaLabPanel.ShowAverageMeasurement = labOptionsComboBox.SelectedIndex == MENU_INDEX_SHOW_AVG;
            deltaLabPanel.HideLabels(hide: false);
            deltaLabPanel.Graph.Tag = std.Name;
            deltaLabPanel.Graph.BackColor = Color.White;
            deltaLabPanel.Graph.GraphBackColor = Color.White;
            deltaLabPanel.SetHilited(stdIndex == HiliteIndex, job.StandardsNoSubstrate.Length);

            int selectedIndex = getSampleSetIndex();
            ColorObject[] matchedColors;
            int sampleCount = 0;
            double deltaE = 0.0;
            DeltaEFormulaType spotDeltaEFormula = m_job.GetSpotDeltaEFormula();
            var dEFactors = m_job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEFormula);

            // A job with an empty Sets array shows an empty graph. The selected-index check below
            // then fails, because Sets.Length - 1 is -1.
            if (job.Sets == null || job.Sets.Length == 0) {
                matchedColors = null;
                double[] labch = new double[5];
                deltaLabPanel.Graph.LoadData(labch, null, 0, spotDeltaEFormula, dEFactors, drawDottedLine: true, m_job.StandardsNoSubstrate.Length, false, null, noData: true);
                deltaLabPanel.HasNoData = true;
            }

            if (selectedIndex != -1 && selectedIndex <= (job.Sets.Length - 1)) {
                matchedColors = new ColorObject[job.Sets[selectedIndex].StandardSet[stdIndex].DrawDownValues.Length];
                double[] labch = new double[5];
                List<Tuple<ColorObject, double[]>> sampleData = new List<Tuple<ColorObject, double[]>>();
                double[] avgRef31Spectrum = new double[31];
                for (int i = 0; i < job.Sets[selectedIndex].StandardSet[stdIndex].DrawDownValues.Length; i++) {
                    matchedColors[i] = JobUtils2.SampleToColorObject(job, job.Sets[selectedIndex].StandardSet[stdIndex].DrawDownValues[i]);
                    if (matchedColors[i] != null) {
                        // avg for Ref31
                        var ref31 = matchedColors[i].GetRef31();
                        if (ref31 != null) JobUtils2.AddRef31(ref avgRef31Spectrum, ref31);

                        labch = matchedColors[i].GetLabch();
                        if (labch != null) {
                            sampleData.Add(new Tuple<ColorObject, double[]>(matchedColors[i], labch));
                            // Only the last drawdown in the array fills the Last fields.
                            if (i == job.Sets[selectedIndex].StandardSet[stdIndex].DrawDownValues.Length - 1) {
                                deltaLabPanel.LastL = Math.Round(labch[0], 2).ToString();
                                deltaLabPanel.LastA = Math.Round(labch[1], 2).ToString();
                                deltaLabPanel.LastB = Math.Round(labch[2], 2).ToString();
                                deltaLabPanel.LastC = Math.Round(labch[3], 2).ToString();
                                deltaLabPanel.LastH = Math.Round(labch[4], 2).ToString();
                                deltaE = calcDeltaE(job.Sets[selectedIndex].StandardSet[stdIndex], job.Sets[selectedIndex].StandardSet[stdIndex].DrawDownValues[i]);
                                deltaLabPanel.LastDE = Math.Round(deltaE, 2).ToString("F2");
                                deltaLabPanel.LastDeltaEStatusIcon = setTriStatusIndicator(deltaE, job.Sets[selectedIndex].StandardSet[stdIndex]);
                            }
                        }
                        sampleCount++;
                    }
                }
                // The averaged spectrum is converted to Lab and compared with the standard's Labch
                // values using the job's spot formula and factors.
                if (sampleCount > 0) {
                    // avg for Ref31
                    double[] stdLab = std.GetLabch();
                    JobUtils2.DivideRef31(ref avgRef31Spectrum, sampleCount);
                    var avgLab = ColorLib.Ref31ToLab(avgRef31Spectrum, job.GetIlluminant(), job.GetObserver());
                    double avgDE = ColorLib.DeltaE(stdLab, avgLab, spotDeltaEFormula, dEFactors);
                    Tolerance spotTol = m_job.FindToleranceByColorType(job.Sets[selectedIndex].StandardSet[stdIndex].GetColorType());
                    var toleranceDeltaE = spotTol.ColorObject.GetDeltaE();
                    // A tolerance ΔE of 0 is drawn as 5 on the graph. The status icon is computed
                    // by setTriStatusIndicator from the stored tolerance.
                    if (toleranceDeltaE == 0) toleranceDeltaE = 5;
                    deltaLabPanel.Graph.LoadData(stdLab, labch, toleranceDeltaE, spotDeltaEFormula, dEFactors, drawDottedLine: true, m_job.StandardsNoSubstrate.Length, false, sampleData);
                    deltaLabPanel.HasNoData = false;
                    // Averages are shown with two decimals, so 1.456 becomes "1.46".
                    deltaLabPanel.AvgDeltaE = Math.Round(avgDE, 2).ToString("F2");
                    var labCh = ColorLib.LabToLabCh(avgLab[0], avgLab[1], avgLab[2]);
                    deltaLabPanel.AvgL = Math.Round(labCh[0], 2).ToString("F2");
                    deltaLabPanel.AvgA = Math.Round(labCh[1], 2).ToString("F2");
                    deltaLabPanel.AvgB = Math.Round(labCh[2], 2).ToString("F2");
                    deltaLabPanel.AvgC = Math.Round(labCh[3], 2).ToString("F2");
                    deltaLabPanel.AvgH = Math.Round(labCh[4], 2).ToString("F2");
                    deltaLabPanel.DeltaEStatusIcon = setTriStatusIndicator(avgDE, job.Sets[selectedIndex].StandardSet[stdIndex]);
                }
                else {
                    // When no drawdown yields a color, the graph is left in its no-data state.
                    double[] labCh = new double[5];
                    deltaLabPanel.Graph.LoadData(labCh, labch, 0, spotDeltaEFormula, dEFactors, drawDottedLine: true, m_job.StandardsNoSubstrate.Length, false, sampleData, noData: true);
                    deltaLabPanel.HasNoData = true;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Graph_ViewSampleDetailsFromRightClick(object sender, EventArgs e) {
            // Opens the details view for the exact sample right-clicked on a lab graph. The
            // standard index comes from the Tag of the graph's parent panel, and an out-of-range
            // set, standard or sample index returns without changing the view.
            var sampleClicked = (e as SampleClickEventArgs);
            int sampleIndex = sampleClicked.SampleIndex;
            if (m_job == null) return;
            if (m_job.Sets == null) return;

            m_sampleIndexFromContextMenuViewDetailsClick = sampleIndex;

            if (sampleSetComboBox.SelectedIndex >= m_job.Sets.Length) return;
            SpotDeltaLabGraph deltaLabGraph = sender as SpotDeltaLabGraph;
            int standardIndex = (int)deltaLabGraph.Parent.Tag;
            if (m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet == null || standardIndex >= m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet.Length) return;
            if (sampleIndex > m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet[standardIndex].DrawDownValues.Length - 1 ||
                    sampleIndex <= -1) return;

            ColorObject thisStandard = m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet[standardIndex];
            ColorDrawDown thisDrawDown = thisStandard.DrawDownValues[sampleIndex];
            ColorObject colorObject = JobUtils2.SampleToColorObject(m_job, thisDrawDown);

            DeltaEFormulaType spotDeltaEFormula = m_job.GetSpotDeltaEFormula();
            var dEFactors = m_job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEFormula);

            spotMeasureDetailsPanel1.LoadFromJobStandard(colorObject, thisStandard, standardIndex, spotDeltaEFormula, dEFactors, m_job, (sampleSetComboBox.SelectedIndex + 1), m_paper, thisDrawDown, sampleIndex, false, false, null, true);
            graphsPanelBorder.Hide();
            tabBar1.Hide();
            labOptionsComboBoxBorder.Hide();
            backButton.Hide();
            spotMeasureDetailsPanel1.Show();

            GraphDoubleClick?.Invoke(this, EventArgs.Empty);
        }


        /// <summary>
        /// The first click starts the 500 ms timer and applies the highlight. A second click while
        /// the timer runs stops it and returns, so the two clicks of a double click toggle the
        /// highlight only once. The highlight is then mirrored onto the trend panel and the
        /// summary, and the details panel is highlighted only when it shows the same standard.
        /// </summary>
        private void DeltaLabPanel_HiliteSelectionChanged(object sender, EventArgs e) {
            // a second click within the double-click interval is ignored
            if (!m_doubleClickTimer.Enabled) m_doubleClickTimer.Start();
            else {
                m_doubleClickTimer.Stop();
                return;
            }

            var deltaLabPanel = sender as SpotDeltaLabPanel;
            int index = (int)deltaLabPanel.Tag;
            bool isHilited = deltaLabPanel.IsHilited;
            hiliteDeltaLabPanel(index, isHilited);
            hiliteTrendPanel(index, isHilited);
            spotSummaryPanel1.HiliteIndex = isHilited ? index : -1;
            
            if (!isHilited) spotMeasureDetailsPanel1.SetHilite(false);
            else if (spotMeasureDetailsPanel1.StandardIndex == index) spotMeasureDetailsPanel1.SetHilite(true);
        }

        /// <summary>
        /// Same mirroring as for lab panels, without the double-click filter.
        /// </summary>
        private void TrendPanel_HiliteSelectionChanged(object sender, EventArgs e) {
            var deltaETrendPanel = sender as SpotDeltaETrendPanel;
            int index = (int)deltaETrendPanel.Tag;
            bool isHilited = deltaETrendPanel.IsHilited;
            hiliteDeltaLabPanel(index, isHilited);
            hiliteTrendPanel(index, isHilited);
            spotSummaryPanel1.HiliteIndex = isHilited ? index : -1;

            if (!isHilited) spotMeasureDetailsPanel1.SetHilite(false);
            else if (spotMeasureDetailsPanel1.StandardIndex == index) spotMeasureDetailsPanel1.SetHilite(true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="panelIndex"></param>
        /// <param name="isHilited"></param>
        private void hiliteDeltaLabPanel(int panelIndex, bool isHilited) {
            // adjust hilite on automatic selections
            SpotDeltaLabPanel deltaLabPanel = deltaLabPanelAtStandardIndex(panelIndex);
            // Keeps at most one lab panel highlighted. Highlighting one clears every other
            // highlighted lab panel, while unhighlighting touches only the given one; an index
            // with no panel (such as -1) still clears the others when isHilited is true.
            if (deltaLabPanel != null) deltaLabPanel.SetHilited(isHilited, m_job.StandardsNoSubstrate.Length);
            if (isHilited) {
                for (int i = 0; i < GraphPanel.Controls.Count; i++) {
                    if (GraphPanel.Controls[i] is SpotDeltaLabPanel) {
                        SpotDeltaLabPanel sdlp = GraphPanel.Controls[i] as SpotDeltaLabPanel;
                        int tag = (int)sdlp.Tag;
                        if (tag != panelIndex) {
                            if (sdlp.IsHilited) sdlp.SetHilited(false, m_job.StandardsNoSubstrate.Length);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="panelIndex"></param>
        /// <param name="isHilited"></param>
        private void hiliteTrendPanel(int panelIndex, bool isHilited) {
            // adjust hilite on automatic selections
            SpotDeltaETrendPanel trendPanel = trendPanelAtStandardIndex(panelIndex);
            // Keeps at most one trend panel highlighted, by the same rules as hiliteDeltaLabPanel.
            if (trendPanel != null) trendPanel.SetHilited(isHilited);
            if (isHilited) {
                for (int i = 0; i < GraphPanel.Controls.Count; i++) {
                    if (GraphPanel.Controls[i] is SpotDeltaETrendPanel) {
                        SpotDeltaETrendPanel sdtp = GraphPanel.Controls[i] as SpotDeltaETrendPanel;
                        int tag = (int)sdtp.Tag;
                        if (tag != panelIndex) {
                            if (sdtp.IsHilited) sdtp.SetHilited(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The delete sample context menu click handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Graph_DeleteSampleFromRightClick(object sender, EventArgs e) {
            // Removes the right-clicked drawdown from the standard in the selected set by copying
            // every other entry into a new array; an index outside the array removes nothing. Then
            // only that standard's graphs are reloaded, unless the trend filter forces a full
            // trend rebuild.
            var sampleClicked = (e as SampleClickEventArgs);
            int sampleIndex = sampleClicked.SampleIndex;
            SpotDeltaLabGraph deltaLabGraph = sender as SpotDeltaLabGraph;
            int standardIndex = (int)deltaLabGraph.Parent.Tag;
            int sampleSetIndex = getSampleSetIndex();
            ColorObject theStandard = m_job.Sets[sampleSetIndex].StandardSet[standardIndex];
            List<ColorDrawDown> drawDowns = new List<ColorDrawDown>();

            for (int i = 0; i < theStandard.DrawDownValues.Length; i++) {
                if (i == sampleIndex) continue;
                drawDowns.Add(theStandard.DrawDownValues[i]);
            }

            theStandard.DrawDownValues = drawDowns.ToArray();

            // reload interface
            LoadFromSampleSet(m_job, sampleSetIndex, false, standardIndex);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeltaLabPanel_DetailsButtonClick(object sender, EventArgs e) {
            // Opens details for the last drawdown of the panel's standard. The double-click timer
            // is stopped, so the highlight handler treats the next click as a new first click.
            if (sampleSetComboBox.SelectedIndex == -1) return;
            var clickedDeltaLabPanel = sender as SpotDeltaLabPanel;

            if (clickedDeltaLabPanel != null) {

                if (m_doubleClickTimer.Enabled)
                    m_doubleClickTimer.Stop();

                int panelIndex = (int)clickedDeltaLabPanel.Tag;
                if (panelIndex < 0 || panelIndex >= m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet.Length) return;
                var standard = m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet[panelIndex];
                if (standard == null || standard.DrawDownValues.Length < 1) return;
                if (!m_receivingDataDontChangeHilite) spotMeasureDetailsPanel1.SetHilite(clickedDeltaLabPanel.IsHilited);
                // we want the last sample
                ColorObject colorObject = new ColorObject();
                ColorDrawDown theDrawDown = null;

                // The shown sample is named after the drawdown count, for example "Sample 3" when
                // there are three drawdowns.
                colorObject.Name = string.Format(Strings.MasterLocalizationList.Sample + " {0}", standard.DrawDownValues.Length);
                colorObject.AddReflectanceSpectrum(standard.DrawDownValues[standard.DrawDownValues.Length - 1].Ref31);
                var ref31 = standard.DrawDownValues[standard.DrawDownValues.Length - 1].Ref31.Values;
                double[] sampleLab = ColorLib.Ref31ToLab(ref31, m_job.GetIlluminant(), m_job.GetObserver());
                ColorCIELab cieLab = new ColorCIELab();
                colorObject.ModifiedDate = standard.DrawDownValues[standard.DrawDownValues.Length - 1].ClientLastModified;
                colorObject.ObjectType = ColorObjectType.Standard;
                theDrawDown = standard.DrawDownValues[standard.DrawDownValues.Length - 1];

                DeltaEFormulaType spotDeltaEFormula = m_job.GetSpotDeltaEFormula();
                var dEFactors = m_job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEFormula);

                spotMeasureDetailsPanel1.LoadFromJobStandard(colorObject, standard, panelIndex, spotDeltaEFormula, dEFactors,
                            m_job, (sampleSetComboBox.SelectedIndex + 1), m_paper, theDrawDown,
                            standard.DrawDownValues.Length - 1, false, true, null, true);
                trendOptonsComboBoxBorder.Hide();
                labOptionsComboBoxBorder.Hide();
                graphsPanelBorder.Hide();
                tabBar1.Hide();
                backButton.Hide();
                spotMeasureDetailsPanel1.Show();

                GraphDoubleClick?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="panel"></param>
        private void rollBackSingleClickChanges(SpotDeltaLabPanel panel) {
            // Reverses a single-click highlight. If the panel is highlighted, the remembered index
            // is cleared and the panel unhighlighted; otherwise the previously remembered standard
            // is highlighted again on the lab, trend and summary views.
            var thisDeltaLabPanelIsHilited = !panel.IsHilited;
            if (!thisDeltaLabPanelIsHilited) {
                m_previousManualStdIndex = -1;
                panel.SetHilited(false, m_job.StandardsNoSubstrate.Length);
            }
            else {
                hiliteDeltaLabPanel(m_previousManualStdIndex, thisDeltaLabPanelIsHilited);
                hiliteTrendPanel(m_previousManualStdIndex, thisDeltaLabPanelIsHilited);
                spotSummaryPanel1.HiliteIndex = m_previousManualStdIndex;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="std"></param>
        /// <param name="sample"></param>
        /// <param name="sampleMeasLABCH"></param>
        /// <returns></returns>
        private double calcDeltaD(ColorObject std, ColorDrawDown sample, double[] sampleMeasLABCH) {
            // Returns the sample's density minus the standard's, both taken with the job's spot
            // density filter and each rounded to two decimals first. For example, 1.456 and 1.403
            // become 1.46 and 1.40, giving about 0.06.
            double sampleDensity = ColorLib.Ref31ToDensity(sample.Ref31.Values, m_job.SpotDensityFilter);
            sampleDensity = Math.Round(sampleDensity, 2);
            double stdDensity = ColorLib.Ref31ToDensity(std.GetRef31(), m_job.SpotDensityFilter);
            stdDensity = Math.Round(stdDensity, 2);
            return sampleDensity - stdDensity;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="avgDE"></param>
        /// <param name="std"></param>
        /// <returns></returns>
        private Image setTriStatusIndicator(double avgDE, ColorObject std) {
            // Returns the pass image when the ΔE is strictly below the stored tolerance of the
            // standard's color type, and the fail image otherwise; a ΔE equal to a 2.0 tolerance
            // fails.
            Image imageForStatusIndicator = null;
            Tolerance tol = m_job.FindToleranceByColorType(std.GetColorType());
            var tolerance = tol.ColorObject.GetDeltaE();
            if (avgDE < tolerance) {
                imageForStatusIndicator = Resources.pass_20x20;
            }
            else imageForStatusIndicator = Resources.fail_20x20;
            return imageForStatusIndicator;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void doubleClickTimer_Tick(object sender, EventArgs e) {
            // Closes the double-click window, so the next highlight click counts as a first click.
            m_doubleClickTimer.Stop();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private int getSampleSetIndex() {
            // The combo's selection is the index into m_job.Sets, and -1 when nothing is selected.
            return sampleSetComboBox.SelectedIndex;
        }

        /// <summary>
        /// Converts the drawdown spectrum to Lab under the job's illuminant and observer, and
        /// returns its ΔE from the reference's stored Lab using the job's spot formula, rounded to
        /// two decimals (for example, 2.347 becomes 2.35).
        /// </summary>
        private double calcDeltaE(ColorObject refColor, ColorDrawDown sample) {
            DeltaEFormulaType spotDeltaEFormula = m_job.GetSpotDeltaEFormula();
            var dEFactors = m_job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEFormula);
            Tolerance spotTol = m_job.FindToleranceByColorType(refColor.GetColorType());
            var toleranceDeltaE = spotTol.ColorObject.GetDeltaE();
            var ref31 = sample.Ref31.Values;
            double[] sampleLab = ColorLib.Ref31ToLab(ref31, m_job.GetIlluminant(), m_job.GetObserver());
            double[] stdLab = refColor.GetLab();
            return Math.Round(ColorLib.DeltaE(stdLab, sampleLab, spotDeltaEFormula, dEFactors), 2);
        }

        /// <summary>
        /// Linear search of graphsPanel by Tag. Returns the first lab panel with that standard
        /// index, or null.
        /// </summary>
        private SpotDeltaLabPanel deltaLabPanelAtStandardIndex(int index) {
            foreach (Control ctrl in graphsPanel.Controls) {
                if (ctrl is SpotDeltaLabPanel) {
                    if (index == (int)ctrl.Tag) return ctrl as SpotDeltaLabPanel;
                }
            }
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private SpotDeltaETrendPanel trendPanelAtStandardIndex(int index) {
            foreach (Control ctrl in graphsPanel.Controls) {
                if (ctrl is SpotDeltaETrendPanel) {
                    if (index == (int)ctrl.Tag) return ctrl as SpotDeltaETrendPanel;
                }
            }
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        private void removeAllDeltaLabPanels() {
            // Walks backwards so that RemoveAt does not shift controls that have not yet been
            // visited; each removed panel is disposed.
            for (int i = graphsPanel.Controls.Count - 1; i >= 0; i--) {
                if (this.graphsPanel.Controls[i] is SpotDeltaLabPanel) {
                    SpotDeltaLabPanel deltaLabPanel = (SpotDeltaLabPanel)this.graphsPanel.Controls[i];
                    graphsPanel.Controls.RemoveAt(i);
                    deltaLabPanel.Dispose();
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void ClearTrendData() {
            // Same backward removal for trend panels, then the matching graph list is emptied.
            for (int i = graphsPanel.Controls.Count - 1; i >= 0; i--) {
                if (this.graphsPanel.Controls[i] is SpotDeltaETrendPanel) {
                    SpotDeltaETrendPanel trendpanel = (SpotDeltaETrendPanel)this.graphsPanel.Controls[i];
                    graphsPanel.Controls.RemoveAt(i);
                    trendpanel.Dispose();
                }
            }
            // clear list
            m_trendGraphList.Clear();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addSampleSetButton_Click(object sender, EventArgs e) {
            // Starts a new sample set. The instrument must be connected; with a TD-service
            // spectro-densitometer, the job must agree with it and, when the global preference
            // enables a calibration interval, must also pass CheckInstrumentCalibration. The wait
            // cursor covers only these checks and is reset on each early return.
            if (!Program.DeviceIsConnected) {
                MessageBox.Show(MessageBoxStrings.InstrumentNotConnected);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            if (TDService.GlobalTDService.IsSpectroDensConnected && TDService.GlobalTDService.TDServiceConnection().Connected) {
                if (!InstrumentUtils.CheckInstrumentAgreementWithJob(m_job, true)) {
                    this.Cursor = Cursors.Default;
                    return;
                }
            }

            var globalPref = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference();
            if (globalPref.AllowCalibrationInterval) {
                if (TDService.GlobalTDService.IsSpectroDensConnected && TDService.GlobalTDService.TDServiceConnection().Connected) {
                    if (!InstrumentUtils.CheckInstrumentCalibration(globalPref)) {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
            }
            this.Cursor = Cursors.Default;

            // A new set is refused while the last set has no drawdown for any standard.
            if (m_job.Sets.Length != 0) {
                // if the last one has no data don't proceed
                var lastSample = m_job.Sets[m_job.Sets.Length - 1];
                var canProceed = false;
                foreach (var standard in lastSample.StandardSet) {
                    if (standard.DrawDownValues.Length != 0) {
                        canProceed = true;
                        break;
                    }
                }

                if (!canProceed) {
                    MessageBox.Show(MasterLocalizationList.CurrentSampleHasNoData);
                    return;
                }
            }

            // Adding a set from the Info tab switches to Summary first.
            if (tabBar1.SelectedIndex == TAB_INDEX_INFO) {
                tabBar1.SelectedIndex = TAB_INDEX_SUMMARY;
                tabButtonBar_SelectedIndexChanged(this, EventArgs.Empty);
            }

            SampleSet set = new SampleSet();

            // The new set takes its make-ready flag from the last set; the first set is
            // make-ready.
            if (m_job.Sets.Length != 0) {
                set.IsMakeReady = m_job.Sets[m_job.Sets.Length - 1].IsMakeReady;
            }
            else set.IsMakeReady = true;

            // Every job standard has its drawdowns reset to an empty array, and each non-substrate
            // one is added to the new set, so the set starts with one empty entry per standard.
            foreach (ColorObject obj in m_job.Standards) {
                obj.DrawDownValues = new ColorDrawDown[0];
                if (obj.ObjectType != ColorObjectType.Substrate) set.AddStandard(obj);
            }

            // The paper comes from the first existing set. When there is none, MatchPaperWhiteDlg
            // asks for a measurement, which is added to the new set as a standard; cancelling
            // stops the new set with a message.
            m_paper = null;
            if (sampleSetComboBox.Items.Count > 0) m_paper = JobUtils2.PaperFromFirstSampleSet(m_job);
            if (m_paper == null) {
                using (MatchPaperWhiteDlg dlg = new MatchPaperWhiteDlg()) {
                    dlg.MeasurementCond = m_job.GetMeasurementCondition();
                    m_paperDlgOpen = true;
                    label1.Focus();

                    if (dlg.ShowDialog() == DialogResult.OK) {
                        set.AddStandard(dlg.Paper);
                        m_paper = dlg.Paper;
                        m_paperDlgOpen = false;
                    }
                    else if (dlg.DialogResult == DialogResult.Cancel) {
                        m_paperDlgOpen = false;
                        MessageBox.Show(telraLor.Strings.MasterLocalizationList.CannotContinueWithoutPaperMeasurement);
                        return;
                    }
                }
            }
            m_paperDlgOpen = false;

            // we need the new set to be populated with one of each standards
            // and empty measured values...
            
            m_newSet = true;
            
            // updateFromSampleSet adds the set to the job and rebuilds the menu, which selects the
            // new last set. The graphs are then rebuilt for it with m_newSet true, and the flag is
            // cleared afterwards.
            updateFromSampleSet(set, isNew: true);

            // lastly, log to the user tracking database that they
            // added a sample
            ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(Zalterix.Object.UserInteraction.Types.MATCH_START_MEASUREMENT_SET);

            // call to reload on new sample on new set above
            loadGraphsFromSampleSet(this.sampleSetComboBox.SelectedIndex, this.m_newSet);
            m_newSet = false;
            label1.Focus();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="newSet"></param>
        /// <param name="isNew"></param>
        private void updateFromSampleSet(SampleSet newSet, bool isNew, int standardIndex = -1) {
            // Stamps the job and the set with the same local time (Kind Unspecified) and marks the
            // set dirty.
            m_job.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            newSet.ClientLastModified = m_job.ClientLastModified;
            newSet.IsDirty = true;

            // The current set's notes are saved before the new set is appended, because the menu
            // rebuild that follows moves the selection to the new set and refills the notes box.
            if (isNew) {
                m_job.AddSampleSet(newSet);
                SaveSelectedSampleSetNotes();
                loadSampleSetMenu(m_job, true);
            }
            else {
                // For an existing set, the combo item's date text is refreshed. The edited struct
                // copy is written back into Items under m_isLoading to keep SelectedIndexChanged
                // from reloading. Then the set is reloaded, narrowed to standardIndex when one is
                // given.
                int selectedSetIndex = sampleSetComboBox.SelectedIndex;
                if (selectedSetIndex >= 0 && selectedSetIndex < m_job.SetCount) {
                    if (sampleSetComboBox.SelectedItem is SampleSetMenuItem) {
                        SampleSetMenuItem item = (SampleSetMenuItem)sampleSetComboBox.SelectedItem;
                        item.date = m_job.ClientLastModified.ToString();
                        if (sampleSetComboBox.SelectedIndex >= 0 && sampleSetComboBox.SelectedIndex < sampleSetComboBox.Items.Count) {
                            m_isLoading = true;
                            sampleSetComboBox.Items[sampleSetComboBox.SelectedIndex] = item;
                            sampleSetComboBox.Refresh();
                            m_isLoading = false;
                        }
                    }
                    LoadFromSampleSet(m_job, selectedSetIndex, isNew, standardIndex);
                }
            }
        }

        /// <summary>
        /// Reloads the views for one set; a null job or an invalid index returns at once. The
        /// option combo visibility follows the tab and whether the graphs or the details view are
        /// showing.
        /// </summary>
        private void LoadFromSampleSet(Job job, int selectedSetIndex, bool isNew, int standardIndex = -1) {
            if (job == null) return;
            if (selectedSetIndex < 0 || selectedSetIndex >= job.SetCount) return;

            // controls
            if (tabBar1.SelectedIndex == TAB_INDEX_TREND && graphsPanelBorder.Visible) {
                trendOptonsComboBoxBorder.Show();
                labOptionsComboBoxBorder.Hide();
            }
            else if (tabBar1.SelectedIndex == TAB_INDEX_CIELAB && graphsPanelBorder.Visible) {
                trendOptonsComboBoxBorder.Hide();
                labOptionsComboBoxBorder.Show();
            }
            else if (tabBar1.SelectedIndex == TAB_INDEX_SUMMARY && !spotMeasureDetailsPanel1.Visible) {
                trendOptonsComboBoxBorder.Hide();
                labOptionsComboBoxBorder.Show();
            }
            else if (tabBar1.SelectedIndex == TAB_INDEX_SMARTINK) {
                trendOptonsComboBoxBorder.Hide();
                labOptionsComboBoxBorder.Show();
            }
            else {
                trendOptonsComboBoxBorder.Hide();
                labOptionsComboBoxBorder.Hide();
            }
            
            // Buttons are enabled or disabled by whether the job has any set, then adjusted by
            // updateControls.
            if (job.Sets.Length != 0) {
                EnableDeleteNotesProdSaveButtons();
            } else DisableDeleteNotesProdSaveButtons();
          
            // load graphs
            bool showAvg = labOptionsComboBox.SelectedIndex == MENU_INDEX_SHOW_AVG;

            // The summary loads the combo's selected set, not selectedSetIndex; callers keep the
            // two equal.
            spotSummaryPanel1.LoadMeasurement(sampleSetComboBox.SelectedIndex, standardIndex, m_paper, showAvg);

            // With a standard index, only that standard's lab panel is refreshed; otherwise all
            // lab panels are rebuilt.
            if (standardIndex != -1) reloadLabGraph(job, standardIndex);
            else LoadLabGraphs(job);

            // Trend graphs are fully rebuilt when the production filter is on, because
            // reloadTrendGraph does not apply that filter.
            if (standardIndex != -1 && (trendOptionsComboBox.SelectedIndex != MENU_INDEX_SHOW_PROD)) reloadTrendGraph(job, standardIndex);
            else LoadTrendGraphs(job, -1, -1, trendOptionsComboBox.SelectedIndex == MENU_INDEX_SHOW_PROD);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="job"></param>
        private void loadSampleSetMenu(Job job, bool canEditLastItem, bool isNew = false) {
            // do custom labeling
            m_isLoading = true;
            // Rebuilds the set menu under m_isLoading, so selecting an item does not run the
            // selection handler.
            sampleSetComboBox.Items.Clear();
            
            for (int i = 0; i < job.SetCount; i++) {
                DateTime? date = job.Sets[i].ClientLastModified;
                SampleSetMenuItem item;
                item = new SampleSetMenuItem();
                item.num = i + 1;
                // Items are numbered from 1 and dated with the set's ClientLastModified, which
                // gives empty text when it is null. Only the last item can be editable, and
                // production is the opposite of IsMakeReady.
                item.date = date.ToString();
                if (i == job.SetCount - 1)
                    item.canEdit = canEditLastItem;
                else
                    item.canEdit = false;

                item.isProduction = !job.Sets[i ].IsMakeReady;
                sampleSetComboBox.Items.Add(item);
            }

            // When any sets exist, the last one is selected and its notes are shown.
            if (sampleSetComboBox.Items.Count > 0) {
                m_sampleSetExists = true;
                int lastIndex = sampleSetComboBox.Items.Count - 1;
                sampleSetComboBox.SelectedIndex = lastIndex;
                updateSampleNotesTextBox();
            }
            m_isLoading = false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sampleSetIndex"></param>
        /// <param name="isNew"></param>
        private void loadGraphsFromSampleSet(int sampleSetIndex, bool isNew) {
            // Refreshes the summary for the selected set with no standard index, rebuilds the lab
            // graphs and clears the details panel.
            bool showAvg = labOptionsComboBox.SelectedIndex == MENU_INDEX_SHOW_AVG;
            // reset summary tab
            spotSummaryPanel1.LoadMeasurement(sampleSetComboBox.SelectedIndex, -1, m_paper, showAvg);

            // reset graphs
            LoadLabGraphs(m_job);
            // Trend graphs are rebuilt only when sampleSetIndex is above 1, that is, from the
            // third set on.
            if (sampleSetIndex > 1) {
                LoadTrendGraphs(m_job, -1, -1, trendOptionsComboBox.SelectedIndex == MENU_INDEX_SHOW_PROD);
            }

            // clear details if showing
            spotMeasureDetailsPanel1.ClearData(m_job, this.sampleSetComboBox.SelectedIndex);
        }

        /// <summary>
        /// The same visibility and active-form checks as the other instrument paths.
        /// </summary>
        private void GlobalTDService_RemissionReceived(object sender, EventArgs e) {
            if (!(this != null && !IsDisposed) || !Visible) return;

            // Is this child window?
            if (TopLevelControl is Form) {
                if (Form.ActiveForm != TopLevelControl) return;
            }
            // Readings are dropped for view-only users. Off the UI thread, the handler re-invokes
            // itself synchronously through Invoke, then reads the spectrum from the service's
            // Ref31 property.
            if (m_viewOnly) return;
            if (InvokeRequired) {
                var args = new TDServiceMessageReceivedCallback(GlobalTDService_RemissionReceived);
                Invoke(args, new object[] { sender, e });
            }
            else {
                // Message received from ZalterixDeviceService API
                // receive the response to one of the measuring commands we sent earlier
                try {
                    handleRef31DataFromDevice(TDService.GlobalTDService.Ref31);
                }
                catch (Exception exception) {
                    MessageBox.Show(exception.Message);
                }
            }
        }

        /// <summary>
        /// receive - process the remission data obtained from the instrument
        /// </summary>
        /// <param name="ref31Values">Remission data in ref31 format</param>
        private void handleRef31DataFromDevice(double[] ref31Values) {
            // Shared handler for Omni and TD readings. It re-checks instrument agreement when a
            // spectro-densitometer is connected, then files the spectrum through the same steps as
            // handleRef31DataFromKonicaSpectro, except that UserName is the logged-in user.
            if (TDService.GlobalTDService.IsSpectroDensConnected && TDService.GlobalTDService.TDServiceConnection().Connected) {
                if (!InstrumentUtils.CheckInstrumentAgreementWithJob(m_job, true)) {
                    return;
                }
            }

            // receive the response to one of the measuring commands we sent earlier
            if (sampleSetComboBox.SelectedItem == null) {
                MessageBox.Show(MasterLocalizationList.UseTheGreenButton);
            }

            else if (!canEditSampleSet()) {
                MessageBox.Show(MasterLocalizationList.CannotModifySample);
            }
            else {
                var newDrawDown = new ColorDrawDown();
                newDrawDown.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
                newDrawDown.Ref31 = new ReflectanceSpectrum(ref31Values);
                newDrawDown.AniloxLutId = spotSummaryPanel1.SelectedAniloxLUT == null ? -1 : spotSummaryPanel1.SelectedAniloxLUT.Id;
                newDrawDown.AniloxLutEntryIndex = spotSummaryPanel1.SelectedAniloxLUTEntryIndex;
                // find closest standard with DE minimum, add sample to list

                int standardIndex = -1;
                int sampleIndex;
                ColorObject closestStandard = new ColorObject();
                if (HiliteIndex == -1) {
                    // During automatic matching, this flag stops the details buttons from pushing
                    // the flash highlight onto the details panel; the gray-out tick clears it.
                    m_receivingDataDontChangeHilite = true;
                    closestStandard = findMatchingStandard(newDrawDown, out standardIndex);
                }
                else {
                    standardIndex = HiliteIndex;
                    closestStandard = m_job.Sets[this.sampleSetComboBox.SelectedIndex].StandardSet[standardIndex];
                }
                closestStandard = updateSamplesInRef(closestStandard, newDrawDown, out sampleIndex);

                // we want to update the job with the new set
                SampleSet newSet = m_job.Sets[this.sampleSetComboBox.SelectedIndex];
                newSet.ClientLastModified = DateTime.Now;
                newSet.StandardSet[standardIndex] = closestStandard;

                int oldSelectedIndex = sampleSetComboBox.SelectedIndex;

                // Passing the standard index keeps the reload narrowed to the matched standard.
                updateFromSampleSet(newSet, isNew: false, standardIndex: standardIndex);

                if (spotMeasureDetailsPanel1.Visible) {
                    ColorObject measuredStd = new ColorObject();
                    measuredStd.AddReflectanceSpectrum(newDrawDown.Ref31);
                    measuredStd.ModifiedDate = newDrawDown.ClientLastModified;
                    measuredStd.ObjectType = ColorObjectType.Standard;

                    spotMeasureDetailsPanel1.ReloadFromSample(newDrawDown, measuredStd, closestStandard, standardIndex, true, sampleIndex);
                }

                var deltaLabPanel = deltaLabPanelAtStandardIndex(standardIndex);
                var deltaETrendPanel = trendPanelAtStandardIndex(standardIndex);
                if (HiliteIndex == -1) {
                    if (!m_grayOutTimer.Enabled) {
                        if (deltaLabPanel != null) deltaLabPanel.SetHilited(true, m_job.StandardsNoSubstrate.Length);
                        if (deltaETrendPanel != null) deltaETrendPanel.SetHilited(true);
                        m_grayOutTimer.Start();
                    }
                }

                if (deltaLabPanel != null) graphsPanel.ScrollControlIntoView(deltaLabPanel);
                if (deltaETrendPanel != null) graphsPanel.ScrollControlIntoView(deltaETrendPanel);
                if (m_job.Sets.Length > 1) {
                    if (oldSelectedIndex > 1) {
                        newSet.IsMakeReady = m_job.Sets[oldSelectedIndex].IsMakeReady;
                    }
                }
                // if measure tab is not the active tab switch to it
                if (tabBar1.SelectedIndex == TAB_INDEX_INFO) {
                    tabBar1.SelectedIndex = TAB_INDEX_SUMMARY;
                    tabButtonBar_SelectedIndexChanged(this, EventArgs.Empty);
                }
                // ensure after adding sample controls behave correctly
                updateControls();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void updateControls() {
            // Applies the view-only rules on top of whatever the enable and disable helpers set.
            // Production needs at least one set in both the combo and the job; the combo count is
            // tested first, so this works while m_job is still null and the combo is empty, as in
            // init.
            productionButton.Enabled = !m_viewOnly && sampleSetComboBox.Items.Count > 0 && m_job.Sets.Length > 0;
            addSampleSetButton.Enabled = !m_viewOnly;
            deleteSampleButton.Enabled = !m_viewOnly;
            saveButton.Enabled = !m_viewOnly;
            notesTextBox.Enabled = !m_viewOnly;

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="color"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private ColorObject findMatchingStandard(ColorDrawDown color, out int index) {
            // Computes the rounded ΔE from the drawdown to each named standard of the selected
            // set, sorts them ascending, and returns the first standard whose name equals the
            // lowest one's, together with its index. For ΔE values 3.2, 1.1 and 4.0 the second
            // standard is chosen. Unnamed standards are skipped.
            index = -1;

            List<Tuple<string, double>> deltaEForEachStd = new List<Tuple<string, double>>();
            for (int standardIndex = 0; standardIndex < m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet.Length; standardIndex++) {
                if (string.IsNullOrEmpty(m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet[standardIndex].Name)) continue;
                string name = m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet[standardIndex].Name;
                var deltaE = calcDeltaE(m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet[standardIndex], color);
                deltaEForEachStd.Add(new Tuple<string, double>(name, deltaE));
            }
            // OrderBy is stable, so equal ΔE values keep their set order and the earlier standard
            // wins. Standards that share a name resolve to the earliest one in the loop below.
            var sortedDeltaES = from item in deltaEForEachStd orderby item.Item2 select item;

            for (int i = 0; i < m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet.Length; i++) {
                ColorObject standard = m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet[i];
                if (standard.Name == sortedDeltaES.ElementAt(0).Item1) {
                    index = i;
                    return standard;
                }
            }

            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="closestStandard"></param>
        /// <param name="sample"></param>
        /// <returns></returns>
        private ColorObject updateSamplesInRef(ColorObject closestStandard, ColorDrawDown sample, out int sampleIndex) {
            // Appends the sample as the new last drawdown of closestStandard and returns the same
            // object with an array one longer. sampleIndex is the old length, so with 2 existing
            // drawdowns the sample lands at index 2, and with none at index 0.
            sampleIndex = -1;
            ColorDrawDown[] drawDowns = new ColorDrawDown[closestStandard.DrawDownValues.Length + 1];
            for (int i = 0; i < drawDowns.Length; i++) {
                if (closestStandard.DrawDownValues.Length == 0) {
                    drawDowns[i] = sample;
                    sampleIndex = i;
                    break;
                }
                if (i == closestStandard.DrawDownValues.Length) {
                    drawDowns[i] = sample;
                    sampleIndex = i;
                }
                else if (1 == drawDowns.Length + 1) {
                    drawDowns[i] = sample;
                    sampleIndex = i;
                }
                else {
                    drawDowns[i] = closestStandard.DrawDownValues[i];
                }
            }
            closestStandard.DrawDownValues = drawDowns;
            return closestStandard;
        }


        /// <summary>
        /// Same visibility, active-form and UI-thread handling as the remission callback, then
        /// shows the mode warning.
        /// </summary>
        private void GlobalTDService_InvalidMode(object sender, EventArgs e) {
            if (!(this != null && !IsDisposed) || !Visible) return;

            // Is this child window?
            if (TopLevelControl is Form) {
                if (Form.ActiveForm != TopLevelControl) return;
            }

            if (InvokeRequired) {
                var args = new TDServiceMessageReceivedCallback(GlobalTDService_InvalidMode);
                Invoke(args, new object[] { sender, e });
            }
            else showWarningIfInvalidMode();
        }

        /// <summary>
        /// 
        /// </summary>
        private void showWarningIfInvalidMode() {
            // Builds a message that starts with the device name. A DeltaMode other than "0" asks
            // for delta mode to be switched off; a MeasurementMode that begins with "Error:" is
            // shown on its own as a device error; otherwise the message names the current mode and
            // lists the modes to choose from.
            var msg = TDService.GlobalTDService.Device;
            if (TDService.GlobalTDService.DeltaMode != "0") {
                msg += " " + MasterLocalizationList.IsSetToDeltaMode;
                msg += "\n\n" + MasterLocalizationList.SetDeltaModeToOff;
            }
            else {
                if (TDService.GlobalTDService.MeasurementMode.StartsWith("Error:")) {
                    MessageBox.Show(TDService.GlobalTDService.MeasurementMode, MessageBoxStrings.DeviceError);
                    return;
                }
                msg += " " + MasterLocalizationList.HasItsMeasurementModeSetTo;
                msg += TDService.GlobalTDService.MeasurementMode;
                msg += "'\n\n" + MasterLocalizationList.PleaseSelectOneOfTheFollowingModes + " CIE L*a*b*\n" + MasterLocalizationList.CIEColorCircle + "\nCIE XYZ\n" + MasterLocalizationList.RemissionCurve + "\nCIE L*C*h*ab\nCIE L*u*v*\nCIE L*C*h*uv\nCIE xyY\nDIN Lab99\nScan";
            }

            MessageBox.Show(msg, MessageBoxStrings.InvalidDeviceMode);
        }

        private bool canEditSampleSet() {
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sampleSetComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // Ignored while the menu is being rebuilt or before a job is loaded.
            if (m_isLoading) return;
            if (m_job == null) return;

            LoadFromSampleSet(m_job, sampleSetComboBox.SelectedIndex, m_newSet);

            // The details view stays open only if the new set's standard at the details panel's
            // index has drawdowns. The null-conditional chain with ElementAtOrDefault turns any
            // missing set, standard or array into false instead of throwing. In that case the last
            // drawdown is shown; otherwise the details close and the tab bar returns.
            var stayInDetailsView = spotMeasureDetailsPanel1.Visible && m_job.Sets?.ElementAtOrDefault(sampleSetComboBox.SelectedIndex)?.StandardSet?.ElementAtOrDefault(spotMeasureDetailsPanel1.StandardIndex)?.DrawDownValues?.Any() == true;
            if (stayInDetailsView) {
                var standardIndex = spotMeasureDetailsPanel1.StandardIndex;
                var standard = m_job.Sets[sampleSetComboBox.SelectedIndex].StandardSet[standardIndex];

                var sampleIndex = standard.DrawDownValues.Length - 1;
                var drawdown = standard.DrawDownValues[sampleIndex];
                var sample = JobUtils2.SampleToColorObject(m_job, drawdown);

                spotMeasureDetailsPanel1.ReloadFromSample(drawdown, sample, standard, standardIndex, true, sampleIndex, sampleSetComboBox.SelectedIndex);

            } else {
                spotMeasureDetailsPanel1.Hide();
                tabBar1.Show();
                backButton.Show();
            }

            updateSampleNotesTextBox();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deleteSampleSetButton_Click(object sender, EventArgs e) {
            // Asks for confirmation, removes the selected set from the job and rebuilds the menu,
            // which selects the last remaining set. When no set remains, the details view is
            // closed and the whole job is reloaded; otherwise the newly selected set's views are
            // rebuilt.
            DialogResult answer;
            answer = MessageBox.Show(MasterLocalizationList.AreYouSureDeleteSample, "", MessageBoxButtons.YesNo);
            if (answer == DialogResult.No) return;
            int selectedIndex = sampleSetComboBox.SelectedIndex;
            m_job.removeSet(selectedIndex);
            bool canEditLastItem = !canEditSampleSet();
            loadSampleSetMenu(m_job, canEditLastItem);
            if (sampleSetComboBox.Items.Count == 0) {
                handleExitingDetailsView();
                LoadFromJob(m_job);
            }
            else {
                LoadFromSampleSet(m_job, selectedSetIndex: sampleSetComboBox.SelectedIndex, isNew: false, standardIndex: -1);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveButton_Click(object sender, EventArgs e) {
            // Raises SaveClicked with false, then moves focus to label1.
            SaveClicked?.Invoke(this, false);
            label1.Focus();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="show"></param>
        private void hideShowLabGraphPanels(bool show) {
            // Shows or hides only the lab panels in graphsPanel; trend panels are left as they
            // are.
            foreach (Control ctrl in graphsPanel.Controls) {
                if (ctrl is SpotDeltaLabPanel) {
                    if (show) ctrl.Show();
                    else ctrl.Hide();
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void showSpectroDensNotesControls() {
            notesLabel.Show();
            notesTextBox.Show();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="show"></param>
        private void hideShowTrendGraphPanels(bool show) {

            foreach (Control ctrl in graphsPanel.Controls) {
                if (ctrl is SpotDeltaETrendPanel) {
                    if (show) ctrl.Show();
                    else ctrl.Hide();
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabButtonBar_SelectedIndexChanged(object sender, EventArgs e) {

            // reset controls
            infoPanel1.Hide();
            // Hides every tab's content first and then shows only the chosen tab's panels and
            // option combo. Because of this hide-then-show order, views from the previous tab do
            // not stay on screen.
            spotSummaryPanel1.Hide();
            hideShowLabGraphPanels(false);
            hideShowTrendGraphPanels(false);
            graphsPanelBorder.Hide();
            trendOptonsComboBoxBorder.Hide();
            labOptionsComboBoxBorder.Hide();
            spotMeasureDetailsPanel1.Hide();

            switch (tabBar1.SelectedIndex) {
                case TAB_INDEX_INFO:
                    infoPanel1.Show();
                    break;
                case TAB_INDEX_SUMMARY:
                    spotSummaryPanel1.Show();
                    labOptionsComboBoxBorder.Show();
                    break;
                case TAB_INDEX_CIELAB:
                    graphsPanelBorder.Show();
                    hideShowLabGraphPanels(true);
                    labOptionsComboBoxBorder.Show();
                    break;
                case TAB_INDEX_TREND:
                    graphsPanelBorder.Show();
                    hideShowTrendGraphPanels(true);
                    trendOptonsComboBoxBorder.Show();
                    break;
                case TAB_INDEX_SMARTINK:
                    labOptionsComboBoxBorder.Show();
                    break;
            }
            // Recorded after the layout is applied.
            m_tabIndex = tabBar1.SelectedIndex;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool canEditSampleSetAtIndex(int index) {
            // Returns false for an index outside the combo; otherwise the row's canEdit flag.
            if (index < 0 || index >= sampleSetComboBox.Items.Count) return false;
            return ((SampleSetMenuItem)(sampleSetComboBox.Items[index])).canEdit;
        }

        private void productionButton_Click(object sender, EventArgs e) {

            // Toggles the selected set between make-ready and production. Only the last set asks
            // for confirmation, with wording based on its current state and its 1-based number.
            int selectedSetIndex = sampleSetComboBox.SelectedIndex;
            bool canEditLastItem = canEditSampleSetAtIndex(selectedSetIndex);

            // prompt the user if it's the last sample set
            if (selectedSetIndex == sampleSetComboBox.Items.Count - 1) {
                var message = (m_job.Sets[selectedSetIndex].IsMakeReady) ? string.Format(MessageBoxStrings.ProductionReady, selectedSetIndex + 1) : string.Format(MessageBoxStrings.ProductionNotReady, selectedSetIndex + 1);
                var answer = MessageBox.Show(message, "", MessageBoxButtons.OKCancel);
                if (answer == DialogResult.Cancel) return; 
            }

            this.Cursor = Cursors.WaitCursor;
            var setIndex = selectedSetIndex;
            if (m_job.Sets.Length == 0) return;
            // The set is marked dirty and the menu rebuilt, which selects the last set, and then
            // the original selection is restored. Because m_isLoading is false by then, that
            // assignment runs the selection handler and reloads the set whenever the index
            // changes, before the trend graphs are rebuilt with the current filter.
            m_job.Sets[setIndex].IsMakeReady = !m_job.Sets[setIndex].IsMakeReady;
            m_job.Sets[setIndex].IsDirty = true;
            loadSampleSetMenu(m_job, canEditLastItem);
            sampleSetComboBox.SelectedIndex = selectedSetIndex;
            LoadTrendGraphs(m_job, -1, -1, trendOptionsComboBox.SelectedIndex == MENU_INDEX_SHOW_PROD);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The report wizard is loaded under a wait cursor and then shown modally.
        /// </summary>
        private void RunReport(Job job) {
            if (job == null) return;
            this.Cursor = Cursors.WaitCursor;
            MatchReportWizard reportWizard = new MatchReportWizard();
            reportWizard.LoadData(ChromaDatabase.GlobalChromaDatabase, job);
            this.Cursor = Cursors.Default;
            reportWizard.ShowDialog();
        }

        private void printReportButton_Click(object sender, EventArgs e) {
            // The notes box and the press fill values are copied into the job before the report
            // runs, so the report reads the current values.
            m_job.Sets[sampleSetComboBox.SelectedIndex].Notes = notesTextBox.Text.Trim();
            SaveNewPressFillValues(m_job);
            RunReport(m_job);
        }

        public void SaveNewPressFillValues(Job job) {
            infoPanel1.SaveNewPressFillValues(job);
        }

        private void backButton_Click(object sender, EventArgs e) {
            // Saves the notes before telling the host, so leaving the screen keeps the typed
            // notes.
            SaveSelectedSampleSetNotes();
            BackClicked?.Invoke(this, EventArgs.Empty);
        }

        private void updateSampleNotesTextBox() {
            string text = string.Empty;
            // Shows the selected set's notes, or empty text when there are no sets or no
            // selection.
            if (m_job.Sets == null || m_job.Sets.Length < 1 || sampleSetComboBox.SelectedIndex < 0) {
                text = string.Empty;
            }
            else if (sampleSetComboBox.SelectedIndex >= 0 && sampleSetComboBox.SelectedIndex < m_job.Sets.Length) {

                text = m_job.Sets[sampleSetComboBox.SelectedIndex].Notes;

                if (!string.IsNullOrEmpty(text)) {
                    text = text.Replace("\r\n", Environment.NewLine);
                    text = text.Replace("\n", Environment.NewLine);
                }
            }
            notesTextBox.Text = text;
        }

        public void SaveSelectedSampleSetNotes() {
            // Copies the trimmed notes box into the selected set. It does nothing when there is no
            // job, set or selection, or when that set's Notes is null.
            if (m_job == null || m_job.Sets == null || sampleSetComboBox == null || sampleSetComboBox.SelectedIndex == -1 || m_job.Sets[sampleSetComboBox.SelectedIndex].Notes == null) return;
            if (sampleSetComboBox.SelectedIndex < m_job.Sets.Length) {
                if (m_job.Sets[sampleSetComboBox.SelectedIndex] != null) m_job.Sets[sampleSetComboBox.SelectedIndex].Notes = notesTextBox.Text.Trim();
            }
        }
        
        private void lchButton_Click(object sender, EventArgs e) {
            // Toggles the label and applies the matching mode to every lab panel, then stores it
            // in the user settings.
            lchButton.Text = lchButton.Text == LCH ? LAB : LCH;
            var showLCH = lchButton.Text == LAB;
            for (int i = 0; i < GraphPanel.Controls.Count; i++) {
                if (GraphPanel.Controls[i] is SpotDeltaLabPanel) {
                    SpotDeltaLabPanel sdlp = GraphPanel.Controls[i] as SpotDeltaLabPanel;
                    sdlp.ShowLCH = showLCH;
                }
            }
            // save user prefs
            Properties.Settings.UserSettings.ShowLCH = showLCH;
            Properties.Settings.UserSettings.Save();
        }

        private void sampleSetComboBox_MouseClick(object sender, MouseEventArgs e) {
            // Saves the notes on click, before the dropdown can change which set is selected.
            SaveSelectedSampleSetNotes();
        }

        private void trendOptionsComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // Rebuilds all trend graphs with or without the production filter, unless a load is in
            // progress.
            if (m_isLoading) return;
            bool showAllProdOnly = trendOptionsComboBox.SelectedIndex == MENU_INDEX_SHOW_PROD;
            LoadTrendGraphs(m_job, -1, -1, showAllProdOnly);
        }

        private void labOptionsComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // Applies the current LCh mode and the average-or-last choice to every lab panel.
            bool showAvg = labOptionsComboBox.SelectedIndex == MENU_INDEX_SHOW_AVG;

            foreach (Control ctrl in graphsPanel.Controls) {
                if (ctrl is SpotDeltaLabPanel) {
                    SpotDeltaLabPanel sdlp = ctrl as SpotDeltaLabPanel;
                    sdlp.ShowLCH = lchButton.Text == "Lab";
                    sdlp.ShowAverageMeasurement = showAvg;
                }
            }

            // Reloads the summary for the selected set when there is one.
            if (sampleSetComboBox.SelectedIndex != -1)
                spotSummaryPanel1.LoadMeasurement(sampleSetComboBox.SelectedIndex, -1, m_paper, showAvg);
        }

        private void TrendComboBox_DrawItem(object sender, DrawItemEventArgs e) {
            // Items are plain strings from resources. Rows get the highlight fill when selected or
            // hot; the closed box keeps its default background.
            ComboBox combo = (ComboBox)sender;
            int state = (int)e.State;
            int hiliteAndFocused = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            int comboBoxEdit = (int)DrawItemState.ComboBoxEdit;
            Brush hiliteBrush = new SolidBrush(Zalterix.Utilities.HiliteColor);
            Brush bkgndBrush = new SolidBrush(combo.BackColor);
            Brush fgBrush = Zalterix.Utilities.TextBrush;

            if ((state & comboBoxEdit) == 0) {
                if ((state & hiliteAndFocused) != 0) e.Graphics.FillRectangle(hiliteBrush, e.Bounds);
                else e.Graphics.FillRectangle(bkgndBrush, e.Bounds);
            }

            if (e.Index > -1 && e.Index < combo.Items.Count) {
                string msg = (string)combo.Items[e.Index];
                e.Graphics.DrawString(msg, combo.Font, fgBrush, e.Bounds);
            }
            if ((state & comboBoxEdit) == 0) e.DrawFocusRectangle();
        }
    }
}
