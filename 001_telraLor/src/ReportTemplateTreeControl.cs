/*
 * Builds and manages a Windows Forms panel of cascading check boxes and combo boxes that edits a
 * ReportTemplate for a given Job. SetAdmin builds the sections that do not depend on the job once,
 * and rebuilds the job-field boxes on every call. SetJob fills the scan, report-type and bar-code
 * menus and rebuilds the summary and element boxes from what the job allows. SetReportTemplate
 * pushes a template into the controls and GetReportTemplate reads them back. Each collapsible
 * section is a parent check box plus a Button whose Tag holds a bool open state, and the
 * handle*Disclosure and adjust*Location methods relayout every section below a change by passing a
 * running Y position down the chain. Programmatic changes set m_isLoading so the change handlers
 * return early, while user changes raise TemplateChanged or ScanSelectionChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using telraLor.Properties;
using PelvaNix;
using Zalterix.BarCode;
using Zalterix.Object;
using telraLor.Strings;
using Zalterix.Vision.Data;
using Zalterix.Utility;
using Job = Zalterix.Object.Job;
using Scan = Zalterix.Object.Scan;
using GlobalPreference = Zalterix.Object.GlobalPreference;
using Region = Zalterix.Vision.Data.Region;
using PatchType = Zalterix.Object.PatchType;
using ScoreCardType = Zalterix.Object.ScoreCardType;
using Tolerance = Zalterix.Object.Tolerance;


namespace telraLor
{
    /// <summary>
    /// A UserControl whose controls are positioned by code rather than by a layout panel. The
    /// designer creates the fixed controls, and the remaining check boxes are generated at runtime
    /// and added straight to this.Controls, which is why several methods search Controls by name
    /// prefix.
    /// </summary>
    public class ReportTemplateTreeControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// One box per job field from the admin list, rebuilt on every SetAdmin call. These boxes
        /// are matched to template entries by their Text rather than by a Tag.
        /// </summary>
        private System.Windows.Forms.CheckBox[] m_genInfoChildren;
        /// <summary>
        /// Six boxes whose Tag is the ReportTemplate.MoreInfoType with the same ordinal as their
        /// position, created once in initMoreInfoControls.
        /// </summary>
        private System.Windows.Forms.CheckBox[] m_moreInfoChildren;
        /// <summary>
        /// Boxes tagged with their ReportTemplate.MeasureInfoType. The array can be shorter than
        /// the enum range because two types are skipped by preference.
        /// </summary>
        private System.Windows.Forms.CheckBox[] m_measInfoChildren;
        /// <summary>
        /// One box per summary type the current job supports, rebuilt by SetJob. The array is null
        /// between removeSummaryCheckBoxes and the rebuild.
        /// </summary>
        private System.Windows.Forms.CheckBox[] m_summaryChildren;
        /// <summary>
        /// One box per supported summary type, shown under elementParent. Each box acts as the
        /// group parent for the matching grandchild array below.
        /// </summary>
        private System.Windows.Forms.CheckBox[] m_elementChildren;
        /// <summary>
        /// This array and the five below hold grandchild boxes under the element box of the same
        /// summary type. Each stays null when the job does not offer that type, so every reader
        /// checks for null first.
        /// </summary>
        private System.Windows.Forms.CheckBox[] m_solidChildren;
        private System.Windows.Forms.CheckBox[] m_tintChildren;
        private System.Windows.Forms.CheckBox[] m_overprintChildren;
        private System.Windows.Forms.CheckBox[] m_grayChildren;
        private System.Windows.Forms.CheckBox[] m_g7Children;
        private System.Windows.Forms.CheckBox[] m_substrateChildren;
        /// <summary>
        /// Scan indexes, in job order, of scans that are not make-ready. These indexes feed the
        /// production-only trend menus and the filtering in SelectedScanIndexes.
        /// </summary>
        private List<int> m_productionScanIndexes;
        /// <summary>
        /// Raised after a user edit changes anything that GetReportTemplate would return. Changes
        /// made while m_isLoading is set never raise it.
        /// </summary>
        public event EventHandler TemplateChanged = null;
        /// <summary>
        /// Raised when the set of selected scans may have changed, so a listener can re-query
        /// SelectedScanIndexes or SelectedBarCodeScanIndexes.
        /// </summary>
        public event EventHandler ScanSelectionChanged = null;
        /// <summary>
        /// Guards initControls so it runs only on the first SetAdmin call. initControls also
        /// attaches event handlers, and a second run would attach them twice.
        /// </summary>
        private bool m_didInitControls = false;

        /// <summary>
        /// The Windows message that turns redrawing of a window off or on, sent through SendMessage
        /// by SuspendDrawing and ResumeDrawing.
        /// </summary>
        private const int WM_SETREDRAW = 11;
        private System.Windows.Forms.Button moreInfoDisclosure;
        private System.Windows.Forms.CheckBox moreInfoParent;
        private System.Windows.Forms.Button elementDisclosure;
        private System.Windows.Forms.CheckBox elementParent;
        private System.Windows.Forms.CheckBox summaryParent;
        private System.Windows.Forms.CheckBox colorBar;
        private System.Windows.Forms.Button genInfoDisclosure;
        private System.Windows.Forms.CheckBox jobFieldsParent;
        private System.Windows.Forms.Button logoDisclosure;
        private System.Windows.Forms.ComboBox logoLayoutComboBox;
        private System.Windows.Forms.Button logoBrowseButton;
        private System.Windows.Forms.Label logoLabel;
        private System.Windows.Forms.CheckBox logoCheckBox;
        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.ComboBox fromComboBox;
        private System.Windows.Forms.Label fromLabel;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.ComboBox toComboBox;
        private System.Windows.Forms.Button measInfoDisclosure;
        private System.Windows.Forms.CheckBox measInfoParent;
        private System.Windows.Forms.CheckBox colorDriveInfo;
        private System.Windows.Forms.CheckBox scanNotes;
        private System.Windows.Forms.Button summaryDisclosure;
        private System.Windows.Forms.ComboBox fromComboBox2;
        private System.Windows.Forms.ComboBox toComboBox2;
        private System.Windows.Forms.ComboBox labLchComboBox;
        private System.Windows.Forms.ComboBox barCodesComboBox;
        private System.Windows.Forms.Label barCodesLabel;
        private System.Windows.Forms.ComboBox barCodesToComboBox;
        private System.Windows.Forms.ComboBox barCodesFromComboBox;
        private System.Windows.Forms.Label barCodesToLabel;
        private System.Windows.Forms.Label barCodesFromLabel;
        private System.ComponentModel.IContainer components = null;
        #region Member Variables

        /// <summary>
        /// Fixed positions of the two entries in labLchComboBox. This menu is never rebuilt, so
        /// these values do not change.
        /// </summary>
        private int LAB_INDEX = 0, LCH_INDEX = 1;
        /// <summary>
        /// Current positions of each report type in typeComboBox. loadTypeMenu and
        /// UpdateTypeComboboxOptions rewrite them as options are removed, and a value of -1 means
        /// that type is not offered. Every comparison against typeComboBox.SelectedIndex must use
        /// these fields and not literal numbers.
        /// </summary>
        private int SINGLE_TYPE_INDEX = 0, TREND_TYPE_INDEX = 1, TREND_PRODUCTION_TYPE_INDEX = 2, AVERAGE_PRODUCTION_TYPE_INDEX = 3;
        /// <summary>
        /// Positions in barCodesComboBox, rewritten by loadBarCodesMenu and set to -1 when absent.
        /// BARCODE_SCAN_INDEX is the item index of the first per-scan entry, so the entry for scan
        /// k sits at BARCODE_SCAN_INDEX + k.
        /// </summary>
        private int BARCODE_NONE_INDEX = 0, BARCODE_TREND_INDEX = 1, BARCODE_TREND_PRODUCTION_INDEX = 2, BARCODE_SCAN_INDEX = 3;
        /// <summary>
        /// The logo image that GetReportTemplate stores when logoCheckBox is checked. It is loaded
        /// from the default logo file, a chosen file or an incoming template.
        /// </summary>
        private Bitmap m_logoBitMap = null;
        /// <summary>
        /// Set around every programmatic change to controls. Each change handler returns
        /// immediately while it is true, so filling menus or applying a template raises no events
        /// and starts no cascades. Methods save and restore the previous value so that nested calls
        /// keep an outer caller's setting.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// Read-only mode flag set through CanEdit. Every generated check box copies it into
        /// Enabled when created, and updateEnabledCheckBoxesForType combines it with the trend
        /// rules.
        /// </summary>
        private bool m_canEdit = true;
        /// <summary>
        /// Copied from Job.EnableColorDrive by adjustColorDriveInfo. It gates whether
        /// colorDriveInfo takes a row in the layout and whether ColorDrive settings are written
        /// into the template.
        /// </summary>
        private bool m_enableColorDrive = false;
        private Job m_job = null;
        private ReportTemplate m_reportTemplate = null;
        /// <summary>
        /// A snapshot of the four original typeComboBox items taken in the constructor. Removed
        /// options can still be referenced through it, and a ReportType value can be mapped to its
        /// original position even after items are removed.
        /// </summary>
        private object[] m_typeOptions;

        #endregion
        #region Construction

        /// <summary>
        /// Win32 SendMessage, used only to send WM_SETREDRAW so this control stops repainting
        /// during bulk relayout.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);


        /// <summary>
        /// Creates the designer controls, snapshots the type options and wires owner-draw and wheel
        /// handlers. Section contents and most Tags are set later by SetAdmin and SetJob.
        /// </summary>
        public ReportTemplateTreeControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Starts empty so that UpdateTypeComboboxOptions and the production menus can run
            // before SetJob fills the list.
            m_productionScanIndexes = new List<int>();

            // Copies item references before any removal, so that later Remove calls and Contains
            // checks match these exact objects.
            m_typeOptions = new object[typeComboBox.Items.Count];
            for (int i = 0; i < m_typeOptions.Length; ++i) m_typeOptions[i] = typeComboBox.Items[i];

            // Reduces flicker while many check boxes are shown, hidden and moved during relayout.
            DoubleBuffered = true;

            BackColorChanged += new EventHandler(ReportTemplateTreeControl_BackColorChanged);
            // Only the summary and element disclosure buttons get their click handler here. The
            // other four are wired in initControls, and all six share disclosureButton_Click.
            summaryDisclosure.Click += new EventHandler(disclosureButton_Click);
            elementDisclosure.Click += new EventHandler(disclosureButton_Click);
            // The designer sets these Tags to an empty string, but the handle*Disclosure methods
            // cast Tag to bool. A bool must be in place before any of them runs.
            summaryDisclosure.Tag = false;
            elementDisclosure.Tag = false;
            labLchComboBox.SelectedIndexChanged += new EventHandler(labLchComboBox_SelectedIndexChanged);
            // Swallows wheel scrolling so that moving the mouse wheel over a closed combo box
            // cannot change its selection.
            labLchComboBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(comboBox_MouseWheel);
            // Owner drawing lets comboBox_DrawItem paint the text with its own brush rules.
            labLchComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            labLchComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(comboBox_DrawItem);
            typeComboBox.SelectedIndexChanged += new EventHandler(typeComboBox_SelectedIndexChanged);
            typeComboBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(comboBox_MouseWheel);
            typeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            typeComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(comboBox_DrawItem);
            logoLayoutComboBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(comboBox_MouseWheel);
            logoLayoutComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            logoLayoutComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(comboBox_DrawItem);
            fromComboBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(comboBox_MouseWheel);
            fromComboBox.SelectedIndexChanged += new EventHandler(fromComboBox_SelectedIndexChanged);
            toComboBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(comboBox_MouseWheel);
            toComboBox.SelectedIndexChanged += new EventHandler(toComboBox_SelectedIndexChanged);
            fromComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            // The From, To and single-scan menus use scansComboBox_DrawItem, which adds production
            // and OK-sheet icons next to the scan text.
            fromComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(scansComboBox_DrawItem);
            toComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            toComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(scansComboBox_DrawItem);
            scanComboBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(comboBox_MouseWheel);
            scanComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            scanComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(scansComboBox_DrawItem);
            fromComboBox2.MouseWheel += new System.Windows.Forms.MouseEventHandler(comboBox_MouseWheel);
            fromComboBox2.SelectedIndexChanged += new EventHandler(fromComboBox_SelectedIndexChanged);
            toComboBox2.MouseWheel += new System.Windows.Forms.MouseEventHandler(comboBox_MouseWheel);
            toComboBox2.SelectedIndexChanged += new EventHandler(toComboBox_SelectedIndexChanged);
            fromComboBox2.DrawMode = DrawMode.OwnerDrawFixed;
            fromComboBox2.DrawItem += new System.Windows.Forms.DrawItemEventHandler(scansComboBox_DrawItem);
            toComboBox2.DrawMode = DrawMode.OwnerDrawFixed;
            toComboBox2.DrawItem += new System.Windows.Forms.DrawItemEventHandler(scansComboBox_DrawItem);
            barCodesComboBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(comboBox_MouseWheel);
            barCodesComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            // The bar-code menus use their own drawing method, which strips the ";True"/";False"
            // suffix from each item and draws a flag icon for production scans.
            barCodesComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(barCodesComboBox_DrawItem);
            barCodesToComboBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(comboBox_MouseWheel);
            barCodesToComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            barCodesToComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(barCodesComboBox_DrawItem);
            barCodesFromComboBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(comboBox_MouseWheel);
            barCodesFromComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            barCodesFromComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(barCodesComboBox_DrawItem);
        }
        /// <summary>
        /// Holds one item per job scan, in job order, so its SelectedIndex equals the scan index.
        /// SelectedScanIndexes and loadToScanMenu both rely on this.
        /// </summary>
        private System.Windows.Forms.ComboBox scanComboBox;
        #endregion
        #region Methods

        /// <summary>
        /// Write-only property. It enables or disables every combo box, check box and button that
        /// sits directly in this control, including the generated check boxes, and then re-enables
        /// the scan pickers and disclosure buttons so a read-only user can still browse scans and
        /// expand sections.
        /// </summary>
        public bool CanEdit
        {
            set
            {
                m_canEdit = value;

                for (int i = 0; i < this.Controls.Count; i++)
                {
                    // Only direct children are visited. Labels are not listed, so they keep their
                    // state.
                    if (this.Controls[i] is ComboBox) this.Controls[i].Enabled = m_canEdit;
                    else if (this.Controls[i] is CheckBox) this.Controls[i].Enabled = m_canEdit;
                    else if (this.Controls[i] is Button) this.Controls[i].Enabled = m_canEdit;
                }
                // These are forced back on after the loop because choosing which scans to view
                // does not change the template.
                fromComboBox.Enabled = true;
                toComboBox.Enabled = true;
                fromComboBox2.Enabled = true;
                toComboBox2.Enabled = true;
                scanComboBox.Enabled = true;
                barCodesComboBox.Enabled = true;
                barCodesToComboBox.Enabled = true;
                barCodesFromComboBox.Enabled = true;
                logoDisclosure.Enabled = true;
                genInfoDisclosure.Enabled = true;
                moreInfoDisclosure.Enabled = true;
                measInfoDisclosure.Enabled = true;
                summaryDisclosure.Enabled = true;
                elementDisclosure.Enabled = true;
            }
        }

        /// <summary>
        /// True for both the all-scans trend and the production-only trend. The average-production
        /// type counts as non-trend.
        /// </summary>
        private bool isTrendSelected()
        {
            return typeComboBox.SelectedIndex == TREND_TYPE_INDEX || typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX;
        }

        /// <summary>
        /// Returns the first item in cbox whose parsed scan index equals scanIndex, or null if none
        /// matches. Items are strings, so the returned object can be assigned to another combo
        /// box's SelectedItem, where an equal string is matched.
        /// </summary>
        private object menuItemFromScanIndex(ComboBox cbox, int scanIndex)
        {
            foreach (object o in cbox.Items)
            {
                int i = scanIndexFromMenuItem(o);
                if (i == scanIndex) return o;
            }
            return null;
        }

        /// <summary>
        /// Parses the scan number that follows '#' in an item string and returns it minus one, so
        /// that "Scan #12  ..." yields 11. It returns -1 for null or for a number that does not
        /// parse.
        /// </summary>
        private int scanIndexFromMenuItem(object menuItem)
        {
            if (menuItem == null) return -1;
            string str = (string)menuItem;
            // With no '#' present, IndexOf gives -1, so i becomes 0 and the parse runs on the
            // first word, which fails and returns -1.
            int i = str.IndexOf('#') + 1;
            // j is the offset of the first space after the number, measured within the substring.
            // An item with no space after the number gives -1 here, and the Substring call on the
            // next line then throws.
            int j = str.Substring(i).IndexOf(' ');
            int index = 0;
            if (!int.TryParse(str.Substring(i, j), out index)) return -1;
            return index - 1;
        }

        /// <summary>
        /// Bar-code items end in ";True" or ";False", as appended by loadBarCodesMenu. This returns
        /// true only when the second segment equals bool.ToString() of true, and returns false when
        /// there is no ';'.
        /// </summary>
        private bool barCodesScanProductionFlagFromMenuItem(object menuItem)
        {
            if (menuItem == null) return false;
            bool found = false;
            string str = (string)menuItem;
            string[] words = str.Split(';');
            if (words.Length > 1) found = words[1] == true.ToString();
            return found;
        }

        /// <summary>
        /// Returns the scan indexes the report covers, based on the report type. Trend returns the
        /// inclusive From to To range, for example From "Scan #2" to "Scan #5" gives [1,2,3,4].
        /// Production trend keeps only production scans in that range, so production scans [0,2,4]
        /// over 1 to 4 give [2,4]. Every other type returns scanComboBox's selected index, which is
        /// -1 when nothing is selected.
        /// </summary>
        public int[] SelectedScanIndexes
        {
            get
            {
                List<int> selectedIndexes = new List<int>();

                if (typeComboBox.SelectedIndex == TREND_TYPE_INDEX)
                {
                    int f = scanIndexFromMenuItem(fromComboBox.SelectedItem);
                    int t = scanIndexFromMenuItem(toComboBox.SelectedItem);
                    // If either menu has no parseable selection, the bound is -1. With f = -1 and
                    // t valid, the result includes -1 as its first element.
                    for (int i = f; i <= t; ++i) selectedIndexes.Add(i);
                }
                else if (typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX)
                {
                    int f = scanIndexFromMenuItem(fromComboBox2.SelectedItem);
                    int t = scanIndexFromMenuItem(toComboBox2.SelectedItem);
                    for (int i = f; i <= t; ++i)
                    {
                        // Filters the range against the job's production scan list instead of
                        // parsing toComboBox2's items, so make-ready scans between the bounds are
                        // dropped.
                        if (m_productionScanIndexes.Contains(i)) selectedIndexes.Add(i);
                    }
                }
                else
                {
                    // Single and average-production both fall through to here. This works because
                    // scanComboBox item order matches scan order.
                    selectedIndexes.Add(scanComboBox.SelectedIndex);
                }

                return selectedIndexes.ToArray();
            }
        }

        /// <summary>
        /// Returns the scan indexes whose bar codes the report includes, or an empty array when
        /// nothing is selected or "None" is chosen. A per-scan entry maps straight to one index.
        /// The trend modes walk From to To, and the production mode keeps only scans whose entry
        /// carries the production flag.
        /// </summary>
        public int[] SelectedBarCodeScanIndexes
        {
            get
            {
                List<int> selectedIndexes = new List<int>();
                int i = 0;
                if (barCodesComboBox.SelectedIndex != -1)
                {
                    // Per-scan entries start at BARCODE_SCAN_INDEX. For example, with None, Trend
                    // and Trend (Production Only) at 0 to 2, BARCODE_SCAN_INDEX is 3 and selecting
                    // item 5 gives scan index 2.
                    if (barCodesComboBox.SelectedIndex >= BARCODE_SCAN_INDEX)
                    {
                        i = barCodesComboBox.SelectedIndex - BARCODE_SCAN_INDEX;
                        selectedIndexes.Add(i);
                    }
                    else if (barCodesComboBox.SelectedIndex == BARCODE_TREND_INDEX)
                    {
                        int f = scanIndexFromMenuItem(barCodesFromComboBox.SelectedItem);
                        int t = scanIndexFromMenuItem(barCodesToComboBox.SelectedItem);
                        // The trend bounds come from parsing the From and To entries, so they
                        // depend on those entries carrying the scan number after '#' followed by a
                        // space.
                        for (i = f; i <= t; ++i) selectedIndexes.Add(i);
                    }
                    else if (barCodesComboBox.SelectedIndex == BARCODE_TREND_PRODUCTION_INDEX)
                    {
                        int f = scanIndexFromMenuItem(barCodesFromComboBox.SelectedItem);
                        int t = scanIndexFromMenuItem(barCodesToComboBox.SelectedItem);
                        // Shifts the scan-index bounds into item positions in barCodesComboBox,
                        // where scan k sits at BARCODE_SCAN_INDEX + k, so that each per-scan
                        // entry's flag can be read.
                        for (i = BARCODE_SCAN_INDEX + f; i <= BARCODE_SCAN_INDEX + t; ++i)
                        {
                            // Only entries flagged as production are kept. The index is re-parsed
                            // from the item text rather than derived from i.
                            if (barCodesScanProductionFlagFromMenuItem(barCodesComboBox.Items[i]))
                            {
                                selectedIndexes.Add(scanIndexFromMenuItem(barCodesComboBox.Items[i]));
                            }
                        }
                    }
                }

                return selectedIndexes.ToArray();
            }
        }

        /// <summary>
        /// Removes report types the job cannot support and rewrites the type index fields to match
        /// the shrunken menu. With no production scans, AverageProduction is removed. With fewer
        /// than two production scans, TrendProduction is removed. For example, one production scan
        /// removes only TrendProduction, so AverageProduction moves from 3 to 2.
        /// </summary>
        internal void UpdateTypeComboboxOptions(Job job)
        {
            bool hasTrendProduction = true;
            bool hasAverageProduction = true;

            // Reads m_productionScanIndexes, so this method must run after SetJob has filled that
            // list for the same job.
            if (m_productionScanIndexes.Count < 1)
            {
                if (AVERAGE_PRODUCTION_TYPE_INDEX > -1 && AVERAGE_PRODUCTION_TYPE_INDEX < typeComboBox.Items.Count && typeComboBox.Items.Contains(typeComboBox.Items[AVERAGE_PRODUCTION_TYPE_INDEX]))
                {
                    // Removes by the snapshot reference, so nothing changes if that option is
                    // already gone. hasAverageProduction becomes false only when this branch runs.
                    typeComboBox.Items.Remove(m_typeOptions[AVERAGE_PRODUCTION_TYPE_INDEX]);
                    hasAverageProduction = false;
                }
            }

            // A production trend needs at least two production scans, one for From and one for To.
            if (job.GetProductionScanIndexes().Length < 2)
            {
                if (typeComboBox.Items.Count > 2)
                {
                    // The guard on item count keeps this from running when the menu is already
                    // down to Single and Trend.
                    typeComboBox.Items.Remove(m_typeOptions[TREND_PRODUCTION_TYPE_INDEX]);
                    hasTrendProduction = false;
                }
            }

            // Single and Trend always stay at 0 and 1 after this method. The two production types
            // get 2, 3 or -1 depending on which were removed.
            SINGLE_TYPE_INDEX = 0;
            TREND_TYPE_INDEX = 1;
            TREND_PRODUCTION_TYPE_INDEX = hasTrendProduction ? 2 : -1;
            // Both kept gives 3, only TrendProduction removed gives 2, and AverageProduction
            // removed gives -1.
            AVERAGE_PRODUCTION_TYPE_INDEX = (hasTrendProduction && hasAverageProduction) ? 3 : ((!hasTrendProduction && hasAverageProduction) ? 2 : -1);
        }

        /// <summary>
        /// Shows the bar-code From/To pickers only for the two trend modes, and only while the
        /// bar-code menu itself is visible. Before showing them it reloads both lists, because the
        /// production-only mode filters the From list differently.
        /// </summary>
        private void barCodeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            // barCodesComboBox is hidden when the job has no bar-code results. In that case the
            // range pickers stay hidden whatever the index.
            bool trendVisible = barCodesComboBox.Visible && (barCodesComboBox.SelectedIndex == BARCODE_TREND_INDEX || barCodesComboBox.SelectedIndex == BARCODE_TREND_PRODUCTION_INDEX);
            if (trendVisible)
            {
                // The From list must be loaded before the To list, because loadBarCodesToScanMenu
                // builds its items from the From list's current selection.
                loadBarCodesFromScanMenu(m_job);
                loadBarCodesToScanMenu(m_job);
            }
            barCodesFromLabel.Visible = trendVisible;
            barCodesFromComboBox.Visible = trendVisible;
            barCodesToLabel.Visible = trendVisible;
            barCodesToComboBox.Visible = trendVisible;
            // A bar-code choice changes both the selected scans and the saved template, so both
            // events are raised.
            ScanSelectionChanged?.Invoke(this, new EventArgs());
            TemplateChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// One-time setup of the job-independent sections, from top to bottom. The order matters:
        /// each init method places its header below the previous section's last control, so the
        /// more-info, measure, color-drive, color-bar and scan-notes rows must be created in this
        /// sequence.
        /// </summary>
        private void initControls(bool showG7DeltaEFormula, bool showMediaSynx)
        {
            // The previous value is restored at the end, so a caller that was already loading
            // stays in loading mode.
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            // Also sets logoDisclosure.Tag to false, which handleLogoDisclosure below needs.
            initLogoControls();

            initGenInfoControls();

            initMoreInfoControls();

            initMeasureInfoControls(showG7DeltaEFormula, showMediaSynx);

            // Placed below the last measure-info box, so it must follow initMeasureInfoControls.
            initColorDriveInfoControls();

            initColorBarControls();

            initScanNotesControls();


            // Stacks the bar-code controls under elementParent and attaches their handlers. It
            // runs only once because initControls does.
            initBarCodeControls();

            // Default selections: Lab charts and a single-scan report.
            labLchComboBox.SelectedIndex = LAB_INDEX;
            typeComboBox.SelectedIndex = SINGLE_TYPE_INDEX;
            // Setting SelectedIndex while loading does not reach
            // typeComboBox_SelectedIndexChanged, so the enabled state is applied directly.
            updateEnabledCheckBoxesForType(typeComboBox.SelectedIndex);
            // Lays out the whole panel from the scan pickers down, based on the chosen type.
            handleScansDisclosure();

            // Each of these applies its section's stored open state and relays out everything
            // below it. Running them in order leaves every section in a consistent position.
            handleLogoDisclosure();
            handleGenInfoDisclosure();
            handleMoreInfoDisclosure();
            handleMeasureInfoDisclosure();
            handleSummaryDisclosure();
            handleElementDisclosure();

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Flat disclosure buttons would otherwise show a different hover or press colour. Matching
        /// both to the control's background keeps them invisible apart from their image.
        /// </summary>
        private void ReportTemplateTreeControl_BackColorChanged(object sender, EventArgs e)
        {
            logoDisclosure.FlatAppearance.MouseDownBackColor = this.BackColor;
            logoDisclosure.FlatAppearance.MouseOverBackColor = this.BackColor;
            genInfoDisclosure.FlatAppearance.MouseDownBackColor = this.BackColor;
            genInfoDisclosure.FlatAppearance.MouseOverBackColor = this.BackColor;
            moreInfoDisclosure.FlatAppearance.MouseDownBackColor = this.BackColor;
            moreInfoDisclosure.FlatAppearance.MouseOverBackColor = this.BackColor;
            measInfoDisclosure.FlatAppearance.MouseDownBackColor = this.BackColor;
            measInfoDisclosure.FlatAppearance.MouseOverBackColor = this.BackColor;
            summaryDisclosure.FlatAppearance.MouseDownBackColor = this.BackColor;
            summaryDisclosure.FlatAppearance.MouseOverBackColor = this.BackColor;
            elementDisclosure.FlatAppearance.MouseDownBackColor = this.BackColor;
            elementDisclosure.FlatAppearance.MouseOverBackColor = this.BackColor;
        }

        /// <summary>
        /// Handles both trend From menus. In a trend mode, if the new From is at or after the
        /// current To, it moves To to the scan after From, or to To's last item when no such scan
        /// exists. For example, with To at scan index 2 and From changed to 3, To moves to index 4
        /// if fromCbox lists it.
        /// </summary>
        private void fromComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            // Single and average modes have no From/To pair, so only the selection event is
            // raised.
            if (isTrendSelected())
            {
                ComboBox fromCbox = sender as ComboBox;
                // sender is whichever From menu fired, so one handler serves fromComboBox and
                // fromComboBox2.
                int fromScanIndex = scanIndexFromMenuItem(fromCbox.SelectedItem);

                // Picks the To menu that matches the active trend type, since the two trend modes
                // use separate menu pairs.
                ComboBox toCbox = (typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX) ? toComboBox2 : toComboBox;
                int toScanIndex = scanIndexFromMenuItem(toCbox.SelectedItem);

                // Re-adjust To menu selection to stay greater that current From menu selection
                if (toScanIndex <= fromScanIndex)
                {
                    m_isLoading = true;
                    // The search starts at the scan directly after From.
                    int index = fromScanIndex + 1;
                    // In production mode the index is advanced until it reaches a production scan
                    // or until it is one below the To menu's item count.
                    if (typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX)
                    {
                        while (!m_productionScanIndexes.Contains(index) && index < toCbox.Items.Count - 1) ++index;
                    }
                    // The item is looked up in the From menu, and the To menu is then set by equal
                    // string. If the target scan is the last one, which From lists never contain,
                    // the lookup returns null and the fallback picks To's last item.
                    object o = menuItemFromScanIndex(fromCbox, index);
                    if (o != null) toCbox.SelectedItem = o;
                    else toCbox.SelectedIndex = toCbox.Items.Count - 1;
                    m_isLoading = false;
                }
            }

            // Raised even when no adjustment was needed, because the From choice alone changes the
            // selected range.
            if (ScanSelectionChanged != null) ScanSelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Same From/To adjustment as fromComboBox_SelectedIndexChanged, for the bar-code range. It
        /// does not skip non-production scans, and unlike the scan version it runs whatever the
        /// bar-code mode.
        /// </summary>
        private void barCodesFromComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            ComboBox fromCbox = sender as ComboBox;
            int fromScanIndex = scanIndexFromMenuItem(fromCbox.SelectedItem);

            ComboBox toCbox = barCodesToComboBox;
            int toScanIndex = scanIndexFromMenuItem(toCbox.SelectedItem);

            // Re-adjust To menu selection to stay greater that current From menu selection
            if (toScanIndex <= fromScanIndex)
            {
                m_isLoading = true;
                // Targets the scan after From. A null lookup, as for the last scan, falls back to
                // To's final item.
                int index = fromScanIndex + 1;
                object o = menuItemFromScanIndex(fromCbox, index);
                if (o != null) toCbox.SelectedItem = o;
                else toCbox.SelectedIndex = toCbox.Items.Count - 1;
                m_isLoading = false;
            }

            ScanSelectionChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Mirror of the From handler. When the new To is at or before From, From moves to the scan
        /// before To, stepping down to a production scan in production mode, or to the first From
        /// item when no match is found.
        /// </summary>
        private void toComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            if (isTrendSelected())
            {
                ComboBox toCbox = (ComboBox)sender;
                int toScanIndex = scanIndexFromMenuItem(toCbox.SelectedItem);

                ComboBox fromCbox = (typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX) ? fromComboBox2 : fromComboBox;
                int fromScanIndex = scanIndexFromMenuItem(fromCbox.SelectedItem);

                // Re-adjust From menu selection to stay less that current To menu selection
                if (toScanIndex <= fromScanIndex)
                {
                    m_isLoading = true;
                    // Starts one scan before To. For example, To at scan index 3 makes From try
                    // index 2.
                    int index = toScanIndex - 1;
                    // The step-down stops at index 0, so it never goes below the first scan.
                    if (typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX)
                    {
                        while (!m_productionScanIndexes.Contains(index) && index > 0) --index;
                    }
                    // Looks the index up in the From menu itself, and falls back to its first item
                    // when that scan is not listed.
                    object o = menuItemFromScanIndex(fromCbox, index);
                    if (o != null) fromCbox.SelectedItem = o;
                    else fromCbox.SelectedIndex = 0;
                    m_isLoading = false;
                }
            }

            if (ScanSelectionChanged != null) ScanSelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Keeps the bar-code From before To in the same way as toComboBox_SelectedIndexChanged,
        /// without any production stepping.
        /// </summary>
        private void barCodesToComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            ComboBox toCbox = (ComboBox)sender;
            int toScanIndex = scanIndexFromMenuItem(toCbox.SelectedItem);

            ComboBox fromCbox = barCodesFromComboBox;
            int fromScanIndex = scanIndexFromMenuItem(fromCbox.SelectedItem);

            // Re-adjust From menu selection to stay less that current To menu selection
            if (toScanIndex <= fromScanIndex)
            {
                m_isLoading = true;
                int index = toScanIndex - 1;
                object o = menuItemFromScanIndex(fromCbox, index);
                if (o != null) fromCbox.SelectedItem = o;
                else fromCbox.SelectedIndex = 0;
                m_isLoading = false;
            }

            ScanSelectionChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Resets the scan pickers to defaults for a newly chosen type. Single and average select
        /// the latest scan. The trend types select the first From scan and the last To scan. Events
        /// are suppressed while this runs.
        /// </summary>
        private void updateScanSelectionForType(int typeIndex)
        {
            // Saves and restores m_isLoading so that none of these selection changes triggers the
            // From/To adjustment handlers.
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            if (typeIndex == SINGLE_TYPE_INDEX)
            {
                scanComboBox.Show();
                // Defaults to the newest scan, which is the last item.
                scanComboBox.SelectedIndex = scanComboBox.Items.Count - 1;
            }
            else if (typeIndex == TREND_PRODUCTION_TYPE_INDEX)
            {
                // The To list depends on the From selection, so From is set first and the To list
                // is then rebuilt before the last entry is chosen.
                fromComboBox2.SelectedIndex = 0;
                loadToProductionScanMenu(m_job);
                toComboBox2.SelectedIndex = toComboBox2.Items.Count - 1;
            }
            else if (typeIndex == TREND_TYPE_INDEX)
            {
                // Same order as the production branch: set From, rebuild To from scanComboBox's
                // items, then choose the newest scan.
                fromComboBox.SelectedIndex = 0;
                loadToScanMenu();
                toComboBox.SelectedIndex = toComboBox.Items.Count - 1;
            }
            else if (typeIndex == AVERAGE_PRODUCTION_TYPE_INDEX)
            {
                // The average report has no per-scan picker, but a selection is still set so that
                // SelectedScanIndexes returns the newest scan.
                scanComboBox.Hide();
                scanComboBox.SelectedIndex = scanComboBox.Items.Count - 1;
            }
            else
            {
                // Reached when the index matches none of the known types, for example -1.
                scanComboBox.Hide();
            }

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Reacts to a user change of report type. The order is: collapse every section, reset scan
        /// pickers, apply the trend rules to the summary and element boxes, then relayout. Drawing
        /// is suspended throughout so the intermediate layouts are not painted.
        /// </summary>
        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            // Must be paired with the ResumeDrawing below, because the counter only re-enables
            // drawing when it returns to zero.
            SuspendDrawing();
            // Closing every section first gives the relayout a known state, and it also resets
            // each disclosure Tag to a bool.
            collapseAll();
            // Runs before updateTrendControls, so the scan menus already reflect the new type when
            // listeners later query the selection.
            updateScanSelectionForType(typeComboBox.SelectedIndex);
            // Hides or shows the summary section and changes which element boxes are enabled.
            updateTrendControls();
            // Positions the pickers for the new type and recomputes every section position below
            // them.
            handleScansDisclosure();
            ResumeDrawing();
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        /// <summary>
        /// Returns the Checked state of each element box in array order, one entry per box. It
        /// throws if SetJob has not yet built m_elementChildren.
        /// </summary>
        private List<bool> GetAllElementStatus()
        {
            List<bool> status = new List<bool>();
            foreach (CheckBox cbox in m_elementChildren)
            {
                status.Add(cbox.Checked);
            }
            return status;
        }


        /// <summary>
        /// Sets all six disclosure Tags to false with the closed image, then runs each section's
        /// handler. That hides all children and stacks the headers directly under one another.
        /// </summary>
        private void collapseAll()
        {
            logoDisclosure.Tag = false;
            logoDisclosure.Image = Resources.disclosure_closed;
            genInfoDisclosure.Tag = false;
            genInfoDisclosure.Image = Resources.disclosure_closed;
            moreInfoDisclosure.Tag = false;
            moreInfoDisclosure.Image = Resources.disclosure_closed;
            measInfoDisclosure.Tag = false;
            measInfoDisclosure.Image = Resources.disclosure_closed;
            summaryDisclosure.Tag = false;
            summaryDisclosure.Image = Resources.disclosure_closed;
            elementDisclosure.Tag = false;
            elementDisclosure.Image = Resources.disclosure_closed;

            handleLogoDisclosure();
            handleGenInfoDisclosure();
            handleMoreInfoDisclosure();
            handleMeasureInfoDisclosure();
            handleSummaryDisclosure();
            handleElementDisclosure();
        }

        /// <summary>
        /// Enables each grandchild box by report type. The trend-only metrics (ProcessDEMax,
        /// ProcessDMax, MaxTVI, overprint DE, BalanceMax and the substrate Max values) are enabled
        /// only for trend reports, and every other metric only for non-trend reports. All of them
        /// are also gated by m_canEdit. Disabled boxes are then ignored by
        /// updateParentFromChildren.
        /// </summary>
        private void updateEnabledCheckBoxesForType(int typeIndex)
        {
            // Uses the passed index rather than isTrendSelected, so callers can apply the rules
            // for a type before or after the menu changes.
            bool isTrend = typeIndex == TREND_TYPE_INDEX || typeIndex == TREND_PRODUCTION_TYPE_INDEX;

            if (m_solidChildren != null)
            {
                foreach (CheckBox cbox in m_solidChildren)
                {
                    if (cbox.Tag is ReportTemplate.SolidElementType)
                    {
                        switch ((ReportTemplate.SolidElementType)cbox.Tag)
                        {
                            case ReportTemplate.SolidElementType.ProcessDEMax:
                            case ReportTemplate.SolidElementType.ProcessDMax:
                                // Trend-only entries. In read-only mode they stay disabled
                                // whatever the type.
                                cbox.Enabled = isTrend && m_canEdit;
                                break;
                            default:
                                // Every solid metric not listed above is treated as single-scan
                                // only.
                                cbox.Enabled = (!isTrend) && m_canEdit;
                                break;
                        }
                    }
                }
            }

            if (m_tintChildren != null)
            {
                foreach (CheckBox cbox in m_tintChildren)
                {
                    if (cbox.Tag is ReportTemplate.TintElementType)
                    {
                        switch ((ReportTemplate.TintElementType)cbox.Tag)
                        {
                            case ReportTemplate.TintElementType.MaxTVI:
                                cbox.Enabled = isTrend && m_canEdit;
                                break;
                            default:
                                cbox.Enabled = (!isTrend) && m_canEdit;
                                break;
                        }
                    }
                }
            }

            if (m_overprintChildren != null)
            {
                foreach (CheckBox cbox in m_overprintChildren)
                {
                    if (cbox.Tag is ReportTemplate.OverprintElementType)
                    {
                        switch ((ReportTemplate.OverprintElementType)cbox.Tag)
                        {
                            case ReportTemplate.OverprintElementType.DE:
                                cbox.Enabled = isTrend && m_canEdit;
                                break;
                            default:
                                cbox.Enabled = (!isTrend) && m_canEdit;
                                break;
                        }
                    }
                }
            }

            if (m_grayChildren != null)
            {
                foreach (CheckBox cbox in m_grayChildren)
                {
                    if (cbox.Tag is ReportTemplate.GrayElementType)
                    {
                        switch ((ReportTemplate.GrayElementType)cbox.Tag)
                        {
                            case ReportTemplate.GrayElementType.BalanceMax:
                                cbox.Enabled = isTrend && m_canEdit;
                                break;
                            default:
                                cbox.Enabled = (!isTrend) && m_canEdit;
                                break;
                        }
                    }
                }
            }

            if (m_g7Children != null)
            {
                foreach (CheckBox cbox in m_g7Children)
                {
                    if (cbox.Tag is ReportTemplate.G7ElementType)
                    {
                        // Every G7 metric is single-scan only, so in trend mode the whole G7 group
                        // is disabled.
                        cbox.Enabled = (!isTrend) && m_canEdit;
                    }
                }
            }

            if (m_substrateChildren != null)
            {
                foreach (CheckBox cbox in m_substrateChildren)
                {
                    if (cbox.Tag is ReportTemplate.SubstrateElementType)
                    {
                        switch ((ReportTemplate.SubstrateElementType)cbox.Tag)
                        {
                            case ReportTemplate.SubstrateElementType.MaxDE00:
                            case ReportTemplate.SubstrateElementType.MaxDL:
                            case ReportTemplate.SubstrateElementType.MaxDa:
                            case ReportTemplate.SubstrateElementType.MaxDb:
                                // The substrate maximum values are trend-only, while the averages
                                // are single-scan only.
                                cbox.Enabled = isTrend && m_canEdit;
                                break;
                            default:
                                cbox.Enabled = (!isTrend) && m_canEdit;
                                break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Applies the trend/single switch to the panel. Trend hides the summary section and
        /// renames the element header to the trend-graph label. It then re-enables boxes for the
        /// type and, when elementParent is unchecked, recomputes each group parent because the set
        /// of enabled children has changed.
        /// </summary>
        private void updateTrendControls()
        {
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            // Read once, so the summary branch and the relabel below agree.
            bool trendSelected = isTrendSelected();

            if (trendSelected)
            {
                // hideSummary also collapses the summary section if it was open.
                hideSummary();
                elementParent.Text = StringConstants.TrendGraphs;
            }
            else
            {
                showSummary();
                elementParent.Text = StringConstants.TablesAndGraphs;
            }

            // Must run before the parent recomputation below, since updateParentFromChildren
            // counts only enabled children.
            updateEnabledCheckBoxesForType(typeComboBox.SelectedIndex);

            // When elementParent is checked the parents are left alone. updateParentFromChildren
            // keeps a parent with no enabled children checked, so nothing changes in that case.
            if (!elementParent.Checked)
            {
                if (m_solidChildren != null)
                {
                    CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.Solids);
                    if (parent != null) updateParentFromChildren(m_solidChildren, parent);
                }

                if (m_tintChildren != null)
                {
                    CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.Tints);
                    if (parent != null) updateParentFromChildren(m_tintChildren, parent);
                }

                if (m_overprintChildren != null)
                {
                    CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.Overprints);
                    if (parent != null) updateParentFromChildren(m_overprintChildren, parent);
                }

                if (m_grayChildren != null)
                {
                    CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.GrayBalance);
                    if (parent != null) updateParentFromChildren(m_grayChildren, parent);
                }

                if (m_g7Children != null)
                {
                    CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.G7);
                    if (parent != null) updateParentFromChildren(m_g7Children, parent);
                }

                if (m_substrateChildren != null)
                {
                    CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.Substrate);
                    if (parent != null) updateParentFromChildren(m_substrateChildren, parent);
                }

                // The top-level element parent is recomputed last, from the group parents just
                // updated.
                updateParentFromChildren(m_elementChildren, elementParent);
            }

            // Shows or hides element and grandchild boxes by the new trend rules and moves the
            // bar-code section up or down.
            handleElementDisclosure();

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Returns the element box whose Tag equals the given summary type, or null when the job
        /// does not offer that type or the element boxes have not been built.
        /// </summary>
        private CheckBox findElementCheckBox(ReportTemplate.SummaryType ctype)
        {
            if (m_elementChildren == null) return null;
            foreach (CheckBox cbox in m_elementChildren)
            {
                if (cbox.Tag is ReportTemplate.SummaryType)
                {
                    if ((ReportTemplate.SummaryType)cbox.Tag == ctype) return cbox;
                }
            }
            return null;
        }

        /// <summary>
        /// Pushes a saved template into the controls, with events suppressed and drawing paused.
        /// The report type falls back to Single when the job's menu lacks the saved type. Check
        /// boxes are set from the template's item lists, group parents are then recomputed
        /// bottom-up, and finally the trend rules and layout are applied. SetJob must have run
        /// first, because the summary and element arrays are read here.
        /// </summary>
        public void SetReportTemplate(ReportTemplate template)
        {
            // Setting m_isLoading keeps every Checked and SelectedIndex change below from raising
            // TemplateChanged or starting parent/child cascades.
            bool loadingSetting = m_isLoading;
            m_isLoading = true;
            SuspendDrawing();
            m_reportTemplate = template;

            // Row 1 - LAB/LCH settings
            labLchComboBox.SelectedIndex = template.ShowLCH ? LCH_INDEX : LAB_INDEX;

            // Row 2 - Report Type - Single/Trend
            if (typeComboBox.Items.Contains(m_typeOptions[(int)template.Type]))
            {
                // Reached only when the job is offered the saved type; otherwise Single is used.
                // For example, a Trend template on a one-scan job gets Single, since only Single
                // remains.
                switch (template.Type)
                {
                    // The index fields give the position the type currently occupies in the
                    // possibly shrunken menu.
                    case ReportTemplate.ReportType.Trend:
                        typeComboBox.SelectedIndex = TREND_TYPE_INDEX;
                        break;
                    case ReportTemplate.ReportType.TrendProduction:
                        typeComboBox.SelectedIndex = TREND_PRODUCTION_TYPE_INDEX;
                        break;
                    case ReportTemplate.ReportType.AverageProduction:
                        typeComboBox.SelectedIndex = AVERAGE_PRODUCTION_TYPE_INDEX;
                        break;
                    default:
                        typeComboBox.SelectedIndex = SINGLE_TYPE_INDEX;
                        break;
                }
            }
            else
            {
                // Used when the saved type's original option has been removed from the menu for
                // this job.
                typeComboBox.SelectedIndex = SINGLE_TYPE_INDEX;
            }

            // Manual because above line doesn't currently do this
            updateEnabledCheckBoxesForType(typeComboBox.SelectedIndex);
            // Chooses default scans for the applied type. The template carries no scan choice.
            updateScanSelectionForType(typeComboBox.SelectedIndex);

            // Row 3 - Logo stuff
            logoCheckBox.Checked = template.Logo != null;
            // A template without a logo leaves the current bitmap and file name in place and only
            // unchecks the box.
            if (template.Logo != null)
            {
                logoLabel.Text = template.LogoFileName;
                // The cast assumes the template's image is a Bitmap.
                m_logoBitMap = (Bitmap)template.Logo;
            }
            // Layout values past the menu's item count are ignored, leaving the current layout
            // selected.
            if ((int)template.LogoLayout < logoLayoutComboBox.Items.Count) logoLayoutComboBox.SelectedIndex = (int)template.LogoLayout;

            // Job Info Control(s)
            for (int i = 0; i < m_genInfoChildren.Length; ++i)
            {
                // Job fields are matched by display text, so a field renamed in admin no longer
                // matches a saved template entry.
                m_genInfoChildren[i].Checked = template.InfoItems.Contains(m_genInfoChildren[i].Text);
            }
            updateParentFromChildren(m_genInfoChildren, jobFieldsParent);

            // More Info Control(s)
            for (int i = 0; i < m_moreInfoChildren.Length; ++i)
            {
                // The other groups are matched by the enum value stored in each box's Tag.
                m_moreInfoChildren[i].Checked = template.MoreInfoItems.Contains((ReportTemplate.MoreInfoType)m_moreInfoChildren[i].Tag);
            }
            updateParentFromChildren(m_moreInfoChildren, moreInfoParent);

            // Measurement Info Control(s)
            for (int i = 0; i < m_measInfoChildren.Length; ++i)
            {
                m_measInfoChildren[i].Checked = template.MeasureInfoItems.Contains((ReportTemplate.MeasureInfoType)m_measInfoChildren[i].Tag);
            }
            updateParentFromChildren(m_measInfoChildren, measInfoParent);

            // ChromaDrive metrics on Cover page
            colorDriveInfo.Checked = template.ShowColorDriveInfo;

            // Thumb Image of Colorbar
            colorBar.Checked = template.PreviewColorBar;

            // Scan notes
            scanNotes.Checked = template.ShowScanNotes;

            // Barcodes
            switch (template.BarCodes)
            {
                // Applies the saved bar-code mode. For a job without bar-code results every index
                // field is -1, so each branch clears the selection.
                case ReportTemplate.BarCodeType.None:
                    barCodesComboBox.SelectedIndex = BARCODE_NONE_INDEX;
                    break;
                case ReportTemplate.BarCodeType.Trend:
                    barCodesComboBox.SelectedIndex = BARCODE_TREND_INDEX;
                    break;
                case ReportTemplate.BarCodeType.TrendProduction:
                    barCodesComboBox.SelectedIndex = BARCODE_TREND_PRODUCTION_INDEX;
                    break;
                default:
                    // The saved per-scan choice is not stored, so the last entry, the newest scan,
                    // is selected.
                    barCodesComboBox.SelectedIndex = barCodesComboBox.Items.Count - 1;
                    break;
            }

            // Because events are suppressed, barCodeComboBox_SelectedIndexChanged does not run.
            // Its visibility rule is therefore repeated here.
            bool barCodesTrendVisible = barCodesComboBox.Visible && (barCodesComboBox.SelectedIndex == BARCODE_TREND_INDEX || barCodesComboBox.SelectedIndex == BARCODE_TREND_PRODUCTION_INDEX);
            barCodesFromLabel.Visible = barCodesTrendVisible;
            barCodesFromComboBox.Visible = barCodesTrendVisible;
            barCodesToLabel.Visible = barCodesTrendVisible;
            barCodesToComboBox.Visible = barCodesTrendVisible;

            // Summary Control(s)
            for (int i = 0; i < m_summaryChildren.Length; ++i)
            {
                // Each summary box's Tag is a SummaryType, matched against the saved list.
                m_summaryChildren[i].Checked = template.SummaryItems.Contains((ReportTemplate.SummaryType)m_summaryChildren[i].Tag);
            }
            updateParentFromChildren(m_summaryChildren, summaryParent);

            // Element Control(s)
            if (m_solidChildren != null)
            {
                // Each grandchild group is applied first, and its element box is then derived from
                // it. Scorecard and ColorDrive have no grandchildren and are set directly below.
                for (int i = 0; i < m_solidChildren.Length; ++i)
                {
                    // Checking a box that is disabled for the current type still records the saved
                    // value. GetReportTemplate filters by trend validity on the way out.
                    m_solidChildren[i].Checked = template.SolidItems.Contains((ReportTemplate.SolidElementType)m_solidChildren[i].Tag);
                }
                CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.Solids);
                if (parent != null) updateParentFromChildren(m_solidChildren, parent);
            }

            if (m_tintChildren != null)
            {
                for (int i = 0; i < m_tintChildren.Length; ++i)
                {
                    m_tintChildren[i].Checked = template.TintItems.Contains((ReportTemplate.TintElementType)m_tintChildren[i].Tag);
                }
                CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.Tints);
                if (parent != null) updateParentFromChildren(m_tintChildren, parent);
            }

            if (m_overprintChildren != null)
            {
                for (int i = 0; i < m_overprintChildren.Length; ++i)
                {
                    m_overprintChildren[i].Checked = template.OverprintItems.Contains((ReportTemplate.OverprintElementType)m_overprintChildren[i].Tag);
                }
                CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.Overprints);
                if (parent != null) updateParentFromChildren(m_overprintChildren, parent);
            }

            if (m_grayChildren != null)
            {
                for (int i = 0; i < m_grayChildren.Length; ++i)
                {
                    m_grayChildren[i].Checked = template.GrayItems.Contains((ReportTemplate.GrayElementType)m_grayChildren[i].Tag);
                }
                CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.GrayBalance);
                if (parent != null) updateParentFromChildren(m_grayChildren, parent);
            }

            if (m_g7Children != null)
            {
                for (int i = 0; i < m_g7Children.Length; ++i)
                {
                    m_g7Children[i].Checked = template.G7Items.Contains((ReportTemplate.G7ElementType)m_g7Children[i].Tag);
                }
                CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.G7);
                if (parent != null) updateParentFromChildren(m_g7Children, parent);
            }

            if (m_substrateChildren != null)
            {
                for (int i = 0; i < m_substrateChildren.Length; ++i)
                {
                    m_substrateChildren[i].Checked = template.SubstrateItems.Contains((ReportTemplate.SubstrateElementType)m_substrateChildren[i].Tag);
                }
                CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.Substrate);
                if (parent != null) updateParentFromChildren(m_substrateChildren, parent);
            }

            // Scorecard has no grandchildren, so its element box is checked directly from the
            // template.
            CheckBox sc = findElementCheckBox(ReportTemplate.SummaryType.Scorecard);
            if (sc != null) sc.Checked = template.ScoreCardItems.Contains(ReportTemplate.ScoreCardElementType.Scorecard);

            // ColorDrive is treated the same way, using the CIELAB patches entry.
            CheckBox cd = findElementCheckBox(ReportTemplate.SummaryType.ColorDrive);
            if (cd != null) cd.Checked = template.ColorDriveItems.Contains(ReportTemplate.ColorDriveElementType.CIELABPatches);

            // The top-level element parent is derived last, from the group states just set.
            updateParentFromChildren(m_elementChildren, elementParent);

            // Runs after all boxes are set, so the trend enabling and parent recomputation see the
            // template's values.
            updateTrendControls();
            // A full relayout, because the type, logo and bar-code rows may have changed size.
            handleScansDisclosure();
            ResumeDrawing();
            // Restored only after ResumeDrawing, so the repaint also happens in loading mode.
            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Builds a new template from the current control state. Items that do not apply to the
        /// chosen type are dropped: a trend report gets no summary items and no scan notes, every
        /// element list keeps only entries valid for the type, and ColorDrive data is kept only for
        /// a single-scan report on a job with ColorDrive enabled.
        /// </summary>
        public ReportTemplate GetReportTemplate()
        {
            // A new template is created on every call, so the template passed to SetReportTemplate
            // is never modified.
            ReportTemplate template = new ReportTemplate();

            // LAB CHART settings
            template.ShowLCH = labLchComboBox.SelectedIndex == LCH_INDEX;

            // Report Type (single\trend)
            if (typeComboBox.SelectedIndex == TREND_TYPE_INDEX)
            {
                // Compared against the index fields, because positions shift when options are
                // removed.
                template.Type = ReportTemplate.ReportType.Trend;
            }
            else if (typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX)
            {
                template.Type = ReportTemplate.ReportType.TrendProduction;
            }
            else if (typeComboBox.SelectedIndex == AVERAGE_PRODUCTION_TYPE_INDEX)
            {
                template.Type = ReportTemplate.ReportType.AverageProduction;
            }
            else
            {
                template.Type = ReportTemplate.ReportType.Single;
            }

            // Logo
            template.Logo = logoCheckBox.Checked ? m_logoBitMap : null;
            // The selected position is cast straight to the layout enum, so menu order must match
            // enum order. With nothing selected this casts -1.
            template.LogoLayout = (ReportTemplate.LogoLayoutType)logoLayoutComboBox.SelectedIndex;
            // The label keeps the last file name even when the logo box is unchecked.
            template.LogoFileName = logoLabel.Text;

            // Thumb Image of Colorbar
            template.PreviewColorBar = colorBar.Checked;


            // Scan notes
            bool trendSelected = isTrendSelected();
            // Scan notes are hidden in trend mode, so they are always stored as off there.
            template.ShowScanNotes = scanNotes.Checked && !trendSelected;

            // Barcodes
            if (barCodesComboBox.SelectedIndex == BARCODE_NONE_INDEX) template.BarCodes = ReportTemplate.BarCodeType.None;
            else if (barCodesComboBox.SelectedIndex == BARCODE_TREND_INDEX) template.BarCodes = ReportTemplate.BarCodeType.Trend;
            else if (barCodesComboBox.SelectedIndex == BARCODE_TREND_PRODUCTION_INDEX) template.BarCodes = ReportTemplate.BarCodeType.TrendProduction;
            else template.BarCodes = ReportTemplate.BarCodeType.Single;

            // ChromaDrive metrics on Cover page
            template.ShowColorDriveInfo = m_enableColorDrive && colorDriveInfo.Checked;

            // Job Info Control(s)
            ArrayList infoItemsList = new ArrayList();
            // Job fields are stored by display text, which is how SetReportTemplate matches them
            // back.
            for (int i = 0; i < m_genInfoChildren.Length; ++i)
            {
                if (m_genInfoChildren[i].Checked)
                {
                    infoItemsList.Add(m_genInfoChildren[i].Text);
                }
            }
            // ArrayList.CopyTo into a typed array needs the exact count. Each group below sizes
            // its array from its list in the same way.
            template.InfoItems = new string[infoItemsList.Count];
            infoItemsList.CopyTo(template.InfoItems, 0);

            // More Info Control(s)
            ArrayList moreInfoItemsList = new ArrayList();
            for (int i = 0; i < m_moreInfoChildren.Length; ++i)
            {
                if (m_moreInfoChildren[i].Checked)
                {
                    // Stores the boxed enum from Tag. CopyTo unboxes it into the typed array.
                    moreInfoItemsList.Add(m_moreInfoChildren[i].Tag);
                }
            }
            template.MoreInfoItems = new ReportTemplate.MoreInfoType[moreInfoItemsList.Count];
            moreInfoItemsList.CopyTo(template.MoreInfoItems, 0);

            // Measurement Info Control(s)
            ArrayList measInfoItemsList = new ArrayList();
            for (int i = 0; i < m_measInfoChildren.Length; ++i)
            {
                if (m_measInfoChildren[i].Checked)
                {
                    measInfoItemsList.Add(m_measInfoChildren[i].Tag);
                }
            }
            template.MeasureInfoItems = new ReportTemplate.MeasureInfoType[measInfoItemsList.Count];
            measInfoItemsList.CopyTo(template.MeasureInfoItems, 0);

            // Summary Control(s)
            ArrayList summaryItemsList = new ArrayList();
            // Summary items apply only to non-trend reports, so a trend template gets an empty
            // array.
            if (!isTrendSelected())
            {
                if (m_summaryChildren != null)
                {
                    for (int i = 0; i < m_summaryChildren.Length; ++i)
                    {
                        if (m_summaryChildren[i].Checked)
                        {
                            summaryItemsList.Add(m_summaryChildren[i].Tag);
                        }
                    }
                }
            }
            // Arrays are always created, even when empty, so template readers never see null for
            // these lists.
            template.SummaryItems = new ReportTemplate.SummaryType[summaryItemsList.Count];
            summaryItemsList.CopyTo(template.SummaryItems, 0);

            // Element Control(s)
            ArrayList solidItemsList = new ArrayList();
            if (m_solidChildren != null)
            {
                for (int i = 0; i < m_solidChildren.Length; ++i)
                {
                    // Only checked entries that are valid for the current type are kept. A
                    // trend-only metric checked in single mode is dropped.
                    if (m_solidChildren[i].Checked && isValidSolidChild(i)) solidItemsList.Add(m_solidChildren[i].Tag);
                }
            }
            template.SolidItems = new ReportTemplate.SolidElementType[solidItemsList.Count];
            solidItemsList.CopyTo(template.SolidItems, 0);

            ArrayList tintItemsList = new ArrayList();
            if (m_tintChildren != null)
            {
                for (int i = 0; i < m_tintChildren.Length; ++i)
                {
                    if (m_tintChildren[i].Checked && isValidTintChild(i)) tintItemsList.Add(m_tintChildren[i].Tag);
                }
            }
            template.TintItems = new ReportTemplate.TintElementType[tintItemsList.Count];
            tintItemsList.CopyTo(template.TintItems, 0);

            ArrayList overprintItemsList = new ArrayList();
            if (m_overprintChildren != null)
            {
                for (int i = 0; i < m_overprintChildren.Length; ++i)
                {
                    if (m_overprintChildren[i].Checked && isValidOverprintChild(i)) overprintItemsList.Add(m_overprintChildren[i].Tag);
                }
            }
            template.OverprintItems = new ReportTemplate.OverprintElementType[overprintItemsList.Count];
            overprintItemsList.CopyTo(template.OverprintItems, 0);

            ArrayList grayItemsList = new ArrayList();
            if (m_grayChildren != null)
            {
                for (int i = 0; i < m_grayChildren.Length; ++i)
                {
                    if (m_grayChildren[i].Checked && isValidGraysChild(i)) grayItemsList.Add(m_grayChildren[i].Tag);
                }
            }
            template.GrayItems = new ReportTemplate.GrayElementType[grayItemsList.Count];
            grayItemsList.CopyTo(template.GrayItems, 0);

            ArrayList g7ItemsList = new ArrayList();
            if (m_g7Children != null)
            {
                for (int i = 0; i < m_g7Children.Length; ++i)
                {
                    if (m_g7Children[i].Checked && isValidG7Child(i)) g7ItemsList.Add(m_g7Children[i].Tag);
                }
            }
            template.G7Items = new ReportTemplate.G7ElementType[g7ItemsList.Count];
            g7ItemsList.CopyTo(template.G7Items, 0);

            ArrayList substrateItemsList = new ArrayList();
            if (m_substrateChildren != null)
            {
                for (int i = 0; i < m_substrateChildren.Length; ++i)
                {
                    if (m_substrateChildren[i].Checked && isValidSubstrateChild(i)) substrateItemsList.Add(m_substrateChildren[i].Tag);
                }
            }
            template.SubstrateItems = new ReportTemplate.SubstrateElementType[substrateItemsList.Count];
            substrateItemsList.CopyTo(template.SubstrateItems, 0);

            CheckBox scoreCardParent = findElementCheckBox(ReportTemplate.SummaryType.Scorecard);
            // A missing Scorecard element box, because the job does not qualify, yields an empty
            // array.
            if ((scoreCardParent != null) && scoreCardParent.Checked)
            {
                template.ScoreCardItems = new ReportTemplate.ScoreCardElementType[] { ReportTemplate.ScoreCardElementType.Scorecard };
            }
            else
            {
                template.ScoreCardItems = new ReportTemplate.ScoreCardElementType[] { };
            }

            CheckBox colorDriveParent = findElementCheckBox(ReportTemplate.SummaryType.ColorDrive);
            // ColorDrive items need all four conditions. Any other case stores an empty array.
            if ((colorDriveParent != null) && colorDriveParent.Checked && m_enableColorDrive && template.Type == ReportTemplate.ReportType.Single)
            {
                template.ColorDriveItems = new ReportTemplate.ColorDriveElementType[] { ReportTemplate.ColorDriveElementType.CIELABPatches };
            }
            else
            {
                template.ColorDriveItems = new ReportTemplate.ColorDriveElementType[] { };
            }

            if (barCodesComboBox.SelectedIndex == BARCODE_NONE_INDEX) template.BarCodes = ReportTemplate.BarCodeType.None;
            else if (barCodesComboBox.SelectedIndex == BARCODE_TREND_INDEX) template.BarCodes = ReportTemplate.BarCodeType.Trend;
            else if (barCodesComboBox.SelectedIndex == BARCODE_TREND_PRODUCTION_INDEX) template.BarCodes = ReportTemplate.BarCodeType.TrendProduction;
            else template.BarCodes = ReportTemplate.BarCodeType.Single;

            return template;
        }

        /// <summary>
        /// For a job with at most one scan, removes every type except Single and marks the other
        /// indexes -1. This method only removes options; it never adds any back.
        /// </summary>
        private void loadTypeMenu(Job job)
        {
            // Zero or one scan leaves nothing to trend or average across.
            if (job.ScanCount <= 1)
            {
                for (int i = 0; i < m_typeOptions.Length; ++i)
                {
                    // Removes by snapshot reference. Removing an option that is already gone has
                    // no effect.
                    if (i != SINGLE_TYPE_INDEX) typeComboBox.Items.Remove(m_typeOptions[i]);
                }
                // Keeps the index fields in step with the menu so that index comparisons never
                // match a removed type.
                TREND_TYPE_INDEX = TREND_PRODUCTION_TYPE_INDEX = AVERAGE_PRODUCTION_TYPE_INDEX = -1;
            }

            // Always starts a job on Single. The SelectedIndexChanged handler is skipped because
            // SetJob has set m_isLoading.
            typeComboBox.SelectedIndex = SINGLE_TYPE_INDEX;
        }

        /// <summary>
        /// Lists the summary types the job can report, in a fixed order that also fixes the order
        /// of the summary and element boxes. A type needs the matching patch type in the color bar
        /// and at least one allowed metric. Gray balance and G7 are exclusive, chosen by the gray
        /// type for the job. Scorecard needs a scorecard type other than None and weights summing
        /// to exactly 100. ColorDrive needs the job flag.
        /// </summary>
        private ReportTemplate.SummaryType[] calcValidSummaryTypes(Job job)
        {
            List<ReportTemplate.SummaryType> summaryTypes = new List<ReportTemplate.SummaryType>();

            // Solids are listed when the bar has solid patches and any of the four solid checks is
            // allowed.
            if (job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_SOLIDS) && (job.AllowProcessSolidsDE || job.AllowProcessSolidsDD || job.AllowSpotSolidsDE || job.AllowSpotSolidsDD))
                summaryTypes.Add(ReportTemplate.SummaryType.Solids);

            if (job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_TINTS) && (job.AllowTintsTVI || job.AllowTintsMTS))
                summaryTypes.Add(ReportTemplate.SummaryType.Tints);

            if (job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_OVERPRINTS) && (job.AllowOverprintsDE || job.AllowOverprintsTrap))
                summaryTypes.Add(ReportTemplate.SummaryType.Overprints);

            // At most one of G7 or GrayBalance is added, depending on the job's gray type, and
            // then only if its metric is allowed.
            switch (G7Colors.CalcGrayTypeFromJob(job))
            {
                case G7Colors.GrayType.G7:
                    if (job.AllowG7DLCh) summaryTypes.Add(ReportTemplate.SummaryType.G7);
                    break;
                case G7Colors.GrayType.GrayBalance:
                    if (job.AllowGrayBalanceDE) summaryTypes.Add(ReportTemplate.SummaryType.GrayBalance);
                    break;
            }

            if (job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_SUBSTRATE) && job.AllowSubstrateDE) summaryTypes.Add(ReportTemplate.SummaryType.Substrate);

            // Weights summing to 99 or 101 leave the Scorecard out.
            if (job.ScoreCardType != ScoreCardType.None.ToString() && job.ScoreWeights.Sum == 100) summaryTypes.Add(ReportTemplate.SummaryType.Scorecard);

            // Added last, which places the ColorDrive box after every other element box.
            if (job.EnableColorDrive) summaryTypes.Add(ReportTemplate.SummaryType.ColorDrive);

            ReportTemplate.SummaryType[] types = new ReportTemplate.SummaryType[summaryTypes.Count];
            summaryTypes.CopyTo(types, 0);
            return types;
        }

        /// <summary>
        /// Returns, in ascending order, the index of every scan whose IsMakeReady is false. Scans
        /// [make-ready, production, production] give [1,2].
        /// </summary>
        private List<int> findProductionScans(Job job)
        {
            List<int> indexes = new List<int>();
            for (int i = 0; i < job.ScanCount; ++i)
            {
                // Iterates up to job.ScanCount and indexes job.Scans, so the two must agree.
                if (!job.Scans[i].IsMakeReady) indexes.Add(i);
            }
            return indexes;
        }

        /// <summary>
        /// Loads a job into the panel, with events suppressed. It records the job and its
        /// production scans, collapses all sections, rebuilds the type, scan and bar-code menus,
        /// applies the ColorDrive row, and recreates the summary and element boxes. Call
        /// SetReportTemplate afterwards to apply saved choices.
        /// </summary>
        public void SetJob(Job job)
        {
            // Kept for the drawing and menu-reload methods that run later.
            m_job = job;

            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            // Must be filled before the production From/To menus are loaded, since they read it.
            m_productionScanIndexes = findProductionScans(job);

            // Collapsing first also guarantees that every disclosure Tag is a bool before any
            // handle*Disclosure call below.
            collapseAll();

            // May remove options and set type indexes to -1 for single-scan jobs. Note that it
            // does not restore options removed for an earlier job.
            loadTypeMenu(job);

            // The scan menu must be filled before loadToScanMenu, which copies its items, and
            // before the From menu, whose selection defines the To list's start.
            loadScanMenu(job);
            loadFromScanMenu(job);
            // Builds the To list from the From selection just set.
            loadToScanMenu();

            // Production From must be loaded before production To for the same reason.
            loadFromProductionScanMenu(job);
            loadToProductionScanMenu(job);

            // Bar-code menu first, because the From/To loaders read its selection to decide
            // production-only filtering.
            loadBarCodesMenu(job);
            loadBarCodesFromScanMenu(job);
            loadBarCodesToScanMenu(job);

            // Sets m_enableColorDrive, which the layout methods read, before the summary and
            // element boxes are positioned.
            adjustColorDriveInfo(job);

            // Summary boxes are placed under scanNotes, so the ColorDrive and scan-notes rows must
            // already be in place.
            createSummaryCheckBoxes(job);
            // All new boxes start checked, so the parent becomes checked unless no child is
            // enabled.
            updateParentFromChildren(m_summaryChildren, summaryParent);
            handleSummaryDisclosure();

            // Element boxes are placed under summaryParent, so they are built after the summary
            // section.
            createElementCheckBoxes(job);
            handleElementDisclosure();

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Applies admin-level settings. On the first call it runs initControls with the G7 formula
        /// preference and, for vision jobs, the MediaSynx option. On every call it rebuilds the
        /// job-field boxes from the ordered admin list and then re-stacks each section below them.
        /// </summary>
        public void SetAdmin(ChromaDatabase dbase, Job job)
        {
            bool loadState = m_isLoading;
            m_isLoading = true;

            // Note: we don't know if this method will be called just once per job
            // so controls that are not dependant on Job object will only be inited once

            if (!m_didInitControls)
            {
                // Read only on the first call, so later preference changes do not alter the
                // measure-info boxes already built.
                GlobalPreference pref = dbase.GetGlobalPreference(false, false);
                // The MediaSynx measure option is offered only for vision jobs.
                bool showMediaSynx = job.IsVisionJob;
                // Runs once. A later call with a different job keeps the measure options chosen
                // for the first job.
                initControls(pref.AllowG7DeltaEFormula, showMediaSynx);
                m_didInitControls = true;
            }

            Font boldFont = new Font(this.Font, FontStyle.Bold);

            // Old job-field boxes are removed from Controls before the new set is built, so
            // repeated calls do not stack duplicates.
            if (m_genInfoChildren != null)
            {
                for (int i = 0; i < m_genInfoChildren.Length; ++i) this.Controls.Remove(m_genInfoChildren[i]);
            }

            // Children are indented 23 pixels from their parent header, the same indent used by
            // every generated group.
            Point loc = jobFieldsParent.Location;
            loc.X += 23;
            // The first child row starts one vertical margin below the header.
            loc.Y = jobFieldsParent.Bottom + jobFieldsParent.Margin.Vertical;

            List<FieldType> infoNames = dbase.LoadOrderedJobFieldsFromAdmin();
            List<CheckBox> cboxes = new List<CheckBox>();
            for (int i = 0; i < infoNames.Count; ++i)
            {
                // These three field types never get a report box.
                if (infoNames[i].JobFieldType == JobFieldType.InspectorName || infoNames[i].JobFieldType == JobFieldType.NONE || infoNames[i].JobFieldType == JobFieldType.Customer)
                {
                    continue;
                }
                // Names use the index in the admin list, so skipped fields leave gaps in the
                // numbering, for example infoChild1, infoChild3.
                CheckBox cbox = createCheckBox("infoChild" + (i + 1).ToString(), loc, infoNames[i].Name, this.Font, new EventHandler(infoChild_CheckedChanged));
                cboxes.Add(cbox);
                this.Controls.Add(cbox);
                // Each box is placed below the previous one using its measured height, which
                // AutoSize fills when the box is created.
                loc.Y = loc.Y + (cbox.Height + cbox.Margin.Vertical);
            }
            // Replaces the array only after all boxes are built, so the array length equals the
            // number of boxes kept.
            m_genInfoChildren = new CheckBox[cboxes.Count];
            cboxes.CopyTo(m_genInfoChildren, 0);

            // Each adjust call places its section at the given Y and returns the next free Y, so
            // the sections below are re-stacked under the new job-field list.
            loc.Y = adjustMoreInfoLocation(loc.Y);
            loc.Y = adjustMeasInfoLocation(loc.Y);
            loc.Y = adjustColorDriveInfoLocation(loc.Y);
            loc.Y = adjustColorBarLocation(loc.Y);
            loc.Y = adjustScanNotesLocation(loc.Y);
            loc.Y = adjustSummaryLocation(loc.Y);
            loc.Y = adjustElementLocation(loc.Y);
            loc.Y = adjustBarCodesLocation(loc.Y);
            // Applies the job-field section's open state to the new boxes, which are created
            // visible, and relays out everything below.
            handleGenInfoDisclosure();

            m_isLoading = loadState;
        }

        /// <summary>
        /// Sets up the logo row. If the default logo file exists, the logo starts enabled with that
        /// image and file name. Then the layout default is applied and the handlers are attached
        /// once.
        /// </summary>
        private void initLogoControls()
        {
            logoDisclosure.Tag = false;

            // The checkbox state comes from the file's existence, and it is set before the
            // CheckedChanged handler is attached below, so no event fires here.
            logoCheckBox.Checked = File.Exists(ReportTemplate.DEFAULT_LOGO_FILE);
            if (logoCheckBox.Checked)
            {
                // Loaded through the Bitmap file constructor. Any exception from it propagates out
                // of SetAdmin.
                m_logoBitMap = new Bitmap(ReportTemplate.DEFAULT_LOGO_FILE);
                logoLabel.Text = Path.GetFileName(ReportTemplate.DEFAULT_LOGO_FILE);
            }
            logoLayoutComboBox.SelectedIndex = 0;

            // Greys the label and disables browse and layout when no logo is used.
            updateLogoPanel();

            // Handlers are attached after the defaults are set, so setting the defaults raised no
            // events.
            logoLayoutComboBox.SelectedIndexChanged += new EventHandler(logoLayoutComboBox_SelectedIndexChanged);
            logoDisclosure.Click += new EventHandler(disclosureButton_Click);
            logoCheckBox.CheckedChanged += new EventHandler(logoCheckBox_CheckedChanged);
            logoBrowseButton.Click += new EventHandler(logoBrowseButton_Click);
        }

        /// <summary>
        /// Starts the job-field section collapsed and checked. Its children are built later by
        /// SetAdmin.
        /// </summary>
        private void initGenInfoControls()
        {
            genInfoDisclosure.Tag = false;

            genInfoDisclosure.Click += new EventHandler(disclosureButton_Click);

            // Set before the handler is attached, so no cascade runs against the not-yet-built
            // children.
            jobFieldsParent.Checked = true;
            jobFieldsParent.CheckedChanged += new EventHandler(genInfoParent_CheckedChanged);
        }

        /// <summary>
        /// Creates one box per MoreInfoType ordinal from 0 to 5 under moreInfoParent, all checked
        /// and collapsed, and hooks the parent handler.
        /// </summary>
        private void initMoreInfoControls()
        {
            moreInfoDisclosure.Tag = false;
            moreInfoDisclosure.Click += new EventHandler(disclosureButton_Click);

            // On this first pass m_genInfoChildren is still null, because SetAdmin builds the
            // job-field boxes after initControls. The header therefore goes directly below
            // jobFieldsParent.
            if (m_genInfoChildren != null && m_genInfoChildren.Length > 0)
                moreInfoParent.Location = new Point(moreInfoParent.Left, m_genInfoChildren[m_moreInfoChildren.Length - 1].Bottom + moreInfoParent.Margin.Vertical);
            else
                moreInfoParent.Location = new Point(moreInfoParent.Left, jobFieldsParent.Bottom + jobFieldsParent.Margin.Vertical);

            // Children are indented 23 pixels and start one margin below the header.
            Point loc = moreInfoParent.Location;
            loc.X += 23;
            loc.Y = moreInfoParent.Bottom + moreInfoParent.Margin.Vertical;

            // A fixed count of six, so the enum must have at least six values for the casts below
            // to name real types.
            m_moreInfoChildren = new CheckBox[6];
            for (int i = 0; i < m_moreInfoChildren.Length; ++i)
            {
                // The label text comes from the enum's display string, and the Tag stores the enum
                // so templates are matched by value.
                m_moreInfoChildren[i] = createCheckBox("moreInfoChild" + (i + 1).ToString(), loc, ReportTemplate.MoreInfoTypeToString((ReportTemplate.MoreInfoType)i), Font, new EventHandler(moreInfoChild_CheckedChanged));
                m_moreInfoChildren[i].Tag = (ReportTemplate.MoreInfoType)i;
                this.Controls.Add(m_moreInfoChildren[i]);
                // Spacing uses the parent's margin, which createCheckBox copies from
                // elementParent, so all rows share one gap.
                loc.Y = loc.Y + (m_moreInfoChildren[i].Height + moreInfoParent.Margin.Vertical);
            }

            // Checked before the handler is attached, matching the children's initial checked
            // state.
            moreInfoParent.Checked = true;
            moreInfoParent.CheckedChanged += new EventHandler(moreInfoParent_CheckedChanged);
        }

        /// <summary>
        /// Creates measure-info boxes for MeasureInfoType ordinals 0 to 10. The G7 delta-E formula
        /// entry is skipped unless the preference allows it, and MediaSynx is skipped unless this
        /// is a vision job, so the group has nine to eleven boxes.
        /// </summary>
        private void initMeasureInfoControls(bool showG7DeltaEFormula, bool showMediaSynx)
        {
            measInfoDisclosure.Tag = false;
            measInfoDisclosure.Click += new EventHandler(disclosureButton_Click);

            // The six more-info boxes always exist at this point, so the header goes below the
            // last one.
            if (m_moreInfoChildren != null && m_moreInfoChildren.Length > 0)
                measInfoParent.Location = new Point(measInfoParent.Left, m_moreInfoChildren[m_moreInfoChildren.Length - 1].Bottom + measInfoParent.Margin.Vertical);
            else
                measInfoParent.Location = new Point(measInfoParent.Left, measInfoParent.Bottom + measInfoParent.Margin.Vertical);

            Point loc = measInfoParent.Location;
            loc.X += 23;
            loc.Y = measInfoParent.Bottom + measInfoParent.Margin.Vertical;

            List <CheckBox> cboxesList = new List <CheckBox>();
            // Eleven is the count of measure types this group shows. Skipped ordinals leave no gap
            // in position, because loc only advances when a box is added.
            for (int i = 0; i < 11; ++i)
            {
                // Skipped entries never exist as boxes, so templates containing them keep no
                // checked state here.
                if ((i == (int)ReportTemplate.MeasureInfoType.G7DE00) && !showG7DeltaEFormula) continue;
                if ((i == (int)ReportTemplate.MeasureInfoType.MediaSynx) && !showMediaSynx) continue;

                CheckBox cbox = createCheckBox("measInfoChild" + (i + 1).ToString(), loc, ReportTemplate.MeasureInfoTypeToString((ReportTemplate.MeasureInfoType)i), Font, new EventHandler(measInfoChild_CheckedChanged));
                cbox.Tag = (ReportTemplate.MeasureInfoType)i;
                this.Controls.Add(cbox);
                loc.Y = loc.Y + (cbox.Height + measInfoParent.Margin.Vertical);
                cboxesList.Add(cbox);
            }
            // At least nine boxes always result, which initColorBarControls relies on when it
            // reads the last one.
            m_measInfoChildren = cboxesList.ToArray();

            measInfoParent.Checked = true;
            measInfoParent.CheckedChanged += new EventHandler(measInfoParent_CheckedChanged);
        }
        /// <summary>
        /// Places the ColorDrive cover-info box below the last measure box, checked by default, and
        /// hooks its change event.
        /// </summary>
        private void initColorDriveInfoControls()
        {
            // The measure group always has boxes at this point, so the first branch is the one
            // taken during init.
            if (m_measInfoChildren != null && m_measInfoChildren.Length > 0)
                colorDriveInfo.Location = new Point(colorDriveInfo.Left, m_measInfoChildren[m_measInfoChildren.Length - 1].Bottom + colorDriveInfo.Margin.Vertical);
            else
                colorDriveInfo.Location = new Point(colorDriveInfo.Left, measInfoParent.Bottom + measInfoParent.Margin.Vertical);

            // Defaults to checked. GetReportTemplate still stores false unless the job enables
            // ColorDrive.
            colorDriveInfo.Checked = true;
            colorDriveInfo.CheckedChanged += new EventHandler(colorDriveInfo_CheckedChanged);
        }

        /// <summary>
        /// Only reports a template change. The box has no children to cascade to.
        /// </summary>
        private void colorDriveInfo_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        /// <summary>
        /// Places the color-bar preview box under the ColorDrive row when that row is in use,
        /// otherwise under the last measure box. At this point m_enableColorDrive holds whatever
        /// the most recent SetJob stored, or false if SetJob has not run.
        /// </summary>
        private void initColorBarControls()
        {
            // Indexes the last measure box without a null check. initMeasureInfoControls always
            // creates at least nine, so this is in range during init.
            if (!m_enableColorDrive)
                colorBar.Location = new Point(colorBar.Left, m_measInfoChildren[m_measInfoChildren.Length - 1].Bottom + colorBar.Margin.Vertical);
            else
                colorBar.Location = new Point(colorBar.Left, colorDriveInfo.Bottom + colorBar.Margin.Vertical);

            colorBar.Checked = true;
            colorBar.CheckedChanged += new EventHandler(colorBar_CheckedChanged);
        }

        /// <summary>
        /// Places the scan-notes box directly below the color-bar box, checked by default.
        /// </summary>
        private void initScanNotesControls()
        {
            scanNotes.Location = new Point(scanNotes.Left, colorBar.Bottom + colorBar.Margin.Vertical);

            scanNotes.Checked = true;
            scanNotes.CheckedChanged += new EventHandler(scanNotes_CheckedChanged);
        }

        /// <summary>
        /// Stacks the bar-code label, menu and From/To controls below elementParent and attaches
        /// their selection handlers. Later layout passes recompute these positions in
        /// adjustBarCodesLocation.
        /// </summary>
        private void initBarCodeControls()
        {
            // Each control's Top is its predecessor's Bottom plus the predecessor's bottom margin
            // plus its own top margin.
            barCodesLabel.Top = elementParent.Bottom + elementParent.Margin.Bottom + barCodesLabel.Margin.Top;

            barCodesComboBox.Top = barCodesLabel.Bottom + barCodesLabel.Margin.Bottom + barCodesComboBox.Margin.Top;
            barCodesComboBox.SelectedIndexChanged += new EventHandler(barCodeComboBox_SelectedIndexChanged);

            barCodesFromLabel.Top = barCodesComboBox.Bottom + barCodesComboBox.Margin.Bottom + barCodesFromLabel.Margin.Top;

            barCodesFromComboBox.Top = barCodesFromLabel.Bottom + barCodesFromLabel.Margin.Bottom + barCodesFromComboBox.Margin.Top;
            barCodesFromComboBox.SelectedIndexChanged += new EventHandler(barCodesFromComboBox_SelectedIndexChanged);

            barCodesFromLabel.Top = barCodesFromComboBox.Bottom + barCodesFromComboBox.Margin.Bottom + barCodesFromLabel.Margin.Top;
            barCodesToComboBox.Top = barCodesFromLabel.Bottom + barCodesFromLabel.Margin.Bottom + barCodesToComboBox.Margin.Top;
            barCodesToComboBox.SelectedIndexChanged += new EventHandler(barCodesToComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Removes every check box whose Name starts with "summaryChild" and clears the array, so
        /// createSummaryCheckBoxes can rebuild the group for a new job.
        /// </summary>
        private void removeSummaryCheckBoxes()
        {
            // Walks backwards so that RemoveAt does not shift the unvisited controls into
            // already-visited positions.
            for (int i = this.Controls.Count - 1; i >= 0; --i)
            {
                if (this.Controls[i] is CheckBox)
                {
                    if (this.Controls[i].Name.StartsWith("summaryChild"))
                    {
                        this.Controls.RemoveAt(i);
                    }
                }
            }

            m_summaryChildren = null;
        }

        /// <summary>
        /// Rebuilds the summary group for the job. The header goes under scanNotes, one box per
        /// valid summary type is created with its type as Tag, and the header is checked. The group
        /// starts collapsed.
        /// </summary>
        private void createSummaryCheckBoxes(Job job)
        {
            summaryDisclosure.Tag = false;

            // Anchored to scanNotes. adjustSummaryLocation later re-stacks it when sections above
            // open or close.
            summaryParent.Location = new Point(summaryParent.Left, scanNotes.Bottom + scanNotes.Margin.Vertical);

            Point loc = summaryParent.Location;
            loc.X += 23;
            loc.Y = summaryParent.Bottom + summaryParent.Margin.Vertical;

            // Computed before the old boxes are removed. The same list also drives the element
            // boxes, so both groups list the same types.
            ReportTemplate.SummaryType[] validTypes = calcValidSummaryTypes(job);

            // Also sets m_summaryChildren to null until the new array is assigned below.
            removeSummaryCheckBoxes();

            // A job that qualifies for no type gets an empty array, not null, so the handlers and
            // layout still iterate safely.
            m_summaryChildren = new CheckBox[validTypes.Length];

            for (int i = 0; i < m_summaryChildren.Length; ++i)
            {
                m_summaryChildren[i] = createCheckBox("summaryChild" + (i + 1).ToString(), loc, ReportTemplate.SummaryTypeToString(validTypes[i]), this.Font, new EventHandler(summaryChild_CheckedChanged));
                m_summaryChildren[i].Tag = validTypes[i];
                // createCheckBox already applies m_canEdit, so this repeats that setting.
                m_summaryChildren[i].Enabled = m_canEdit;
                this.Controls.Add(m_summaryChildren[i]);
                // Uses the box's own Bottom after placement, since AutoSize has set its height.
                loc.Y = m_summaryChildren[i].Bottom + summaryParent.Margin.Vertical;
            }

            // Checked while m_isLoading is set by SetJob, so the parent-to-child cascade does not
            // run.
            summaryParent.Checked = true;
            // Removing before adding keeps exactly one subscription across repeated SetJob calls.
            // Delegates that reference the same method on the same instance compare equal, so the
            // removal matches.
            summaryParent.CheckedChanged -= new EventHandler(summaryParent_CheckedChanged);
            summaryParent.CheckedChanged += new EventHandler(summaryParent_CheckedChanged);
        }

        /// <summary>
        /// Removes every generated element and grandchild box by name prefix and resets all seven
        /// arrays to null, so absent groups stay null after the next build.
        /// </summary>
        private void removeElementCheckBoxes()
        {
            for (int i = this.Controls.Count - 1; i >= 0; --i)
            {
                if (this.Controls[i] is CheckBox)
                {
                    if (this.Controls[i].Name.StartsWith("elementChild") ||
                        this.Controls[i].Name.StartsWith("solidsChild") ||
                        this.Controls[i].Name.StartsWith("tintsChild") ||
                        this.Controls[i].Name.StartsWith("overprintsChild") ||
                        this.Controls[i].Name.StartsWith("graysChild") ||
                        this.Controls[i].Name.StartsWith("g7Child") ||
                        this.Controls[i].Name.StartsWith("substrateChild"))
                    {
                        this.Controls.RemoveAt(i);
                    }
                }
            }

            m_elementChildren = null;
            m_solidChildren = null;
            m_tintChildren = null;
            m_overprintChildren = null;
            m_grayChildren = null;
            m_g7Children = null;
            m_substrateChildren = null;
        }

        /// <summary>
        /// Lists the solid metrics the job's allowances support. The order fixes box order: the six
        /// single-scan entries first, then ProcessDEMax and ProcessDMax, which
        /// createElementCheckBoxes lays out in a second pass starting at the first row.
        /// </summary>
        private ReportTemplate.SolidElementType[] calcValidSolidElementTypes(Job job)
        {
            List<ReportTemplate.SolidElementType> types = new List<ReportTemplate.SolidElementType>();
            // SpotDE's condition covers every other solid condition, so whenever any solid metric
            // is listed SpotDE is at position 0. createElementCheckBoxes reads that position for
            // the second pass.
            if (job.AllowProcessSolidsDE || job.AllowProcessSolidsDD || job.AllowSpotSolidsDE || job.AllowSpotSolidsDD) types.Add(ReportTemplate.SolidElementType.SpotDE);
            if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE) types.Add(ReportTemplate.SolidElementType.ProcessDE);
            if (job.AllowProcessSolidsDD || job.AllowSpotSolidsDD) types.Add(ReportTemplate.SolidElementType.SpotDD);
            // The two delta-E maximum entries share the delta-E condition.
            if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE) types.Add(ReportTemplate.SolidElementType.SpotDEMax);
            if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE) types.Add(ReportTemplate.SolidElementType.SpotDMax);
            if (job.AllowProcessSolidsDE || job.AllowProcessSolidsDD || job.AllowSpotSolidsDE || job.AllowSpotSolidsDD) types.Add(ReportTemplate.SolidElementType.SpotDDMax);
            // The trend-only entries come last, after every single-scan entry. The layout relies
            // on this order.
            if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE) types.Add(ReportTemplate.SolidElementType.ProcessDEMax);
            if (job.AllowProcessSolidsDD || job.AllowSpotSolidsDD) types.Add(ReportTemplate.SolidElementType.ProcessDMax);
            ReportTemplate.SolidElementType[] validTypes = new ReportTemplate.SolidElementType[types.Count];
            types.CopyTo(validTypes, 0);
            return validTypes;
        }

        /// <summary>
        /// AvgTVI is offered when either tint metric is allowed. The two maximum entries need the
        /// TVI allowance.
        /// </summary>
        private ReportTemplate.TintElementType[] calcValidTintElementTypes(Job job)
        {
            List<ReportTemplate.TintElementType> types = new List<ReportTemplate.TintElementType>();
            if (job.AllowTintsTVI || job.AllowTintsMTS) types.Add(ReportTemplate.TintElementType.AvgTVI);
            if (job.AllowTintsTVI) types.Add(ReportTemplate.TintElementType.MaxMTS);
            if (job.AllowTintsTVI) types.Add(ReportTemplate.TintElementType.MaxTVI);
            ReportTemplate.TintElementType[] validTypes = new ReportTemplate.TintElementType[types.Count];
            types.CopyTo(validTypes, 0);
            return validTypes;
        }

        /// <summary>
        /// MinTrap is offered when either overprint metric is allowed. DE, the trend entry, needs
        /// the delta-E allowance.
        /// </summary>
        private ReportTemplate.OverprintElementType[] calcValidOverprintElementTypes(Job job)
        {
            List<ReportTemplate.OverprintElementType> types = new List<ReportTemplate.OverprintElementType>();
            if (job.AllowOverprintsDE || job.AllowOverprintsTrap) types.Add(ReportTemplate.OverprintElementType.MinTrap);
            if (job.AllowOverprintsDE) types.Add(ReportTemplate.OverprintElementType.DE);
            ReportTemplate.OverprintElementType[] validTypes = new ReportTemplate.OverprintElementType[types.Count];
            types.CopyTo(validTypes, 0);
            return validTypes;
        }

        /// <summary>
        /// All three gray entries depend only on the gray balance delta-E allowance, so the list
        /// has either zero or three entries.
        /// </summary>
        private ReportTemplate.GrayElementType[] calcValidGrayBalanceElementTypes(Job job)
        {
            List<ReportTemplate.GrayElementType> types = new List<ReportTemplate.GrayElementType>();
            if (job.AllowGrayBalanceDE) types.Add(ReportTemplate.GrayElementType.AvgDE00);
            if (job.AllowGrayBalanceDE) types.Add(ReportTemplate.GrayElementType.MaxDE00);
            if (job.AllowGrayBalanceDE) types.Add(ReportTemplate.GrayElementType.BalanceMax);
            ReportTemplate.GrayElementType[] validTypes = new ReportTemplate.GrayElementType[types.Count];
            types.CopyTo(validTypes, 0);
            return validTypes;
        }

        /// <summary>
        /// With the G7 allowance, four averages and maximums are always listed. Balance is added
        /// only when the color bar has CMY patches.
        /// </summary>
        private ReportTemplate.G7ElementType[] calcValidG7ElementTypes(Job job)
        {
            List<ReportTemplate.G7ElementType> types = new List<ReportTemplate.G7ElementType>();
            if (job.AllowG7DLCh)
            {
                types.Add(ReportTemplate.G7ElementType.AvgDE00);
                types.Add(ReportTemplate.G7ElementType.MaxDE00);
                types.Add(ReportTemplate.G7ElementType.AvgDL00);
                types.Add(ReportTemplate.G7ElementType.AvgDa00);
                // Only the count is used, to decide whether a Balance entry makes sense for this
                // bar.
                int[] solidPatchIndexes = job.ColorBar.FindPatchIndexesByColorType(ColorCMYKPlusN.ColorType.CMY, false);
                if (solidPatchIndexes.Length > 0) types.Add(ReportTemplate.G7ElementType.Balance);
            }
            ReportTemplate.G7ElementType[] validTypes = new ReportTemplate.G7ElementType[types.Count];
            types.CopyTo(validTypes, 0);
            return validTypes;
        }

        /// <summary>
        /// Substrate averages need the substrate allowance. The maximum entries also depend on the
        /// substrate tolerance: a delta-E tolerance gives MaxDE00, any other gives MaxDL, MaxDa and
        /// MaxDb, and no tolerance gives no maximums.
        /// </summary>
        private ReportTemplate.SubstrateElementType[] calcValidSubstrateElementTypes(Job job)
        {
            List<ReportTemplate.SubstrateElementType> types = new List<ReportTemplate.SubstrateElementType>();
            if (job.AllowSubstrateDE) types.Add(ReportTemplate.SubstrateElementType.AvgDE00);
            if (job.AllowSubstrateDE) types.Add(ReportTemplate.SubstrateElementType.AvgDL);
            if (job.AllowSubstrateDE)
            {
                // Looked up only when the allowance is set.
                Tolerance tol = job.FindToleranceForSubstrate();
                if (tol != null)
                {
                    // Exactly one of the two branches adds entries, so the trend view shows either
                    // a single delta-E maximum or three component maximums.
                    if (tol.ColorObject.HasDeltaE)
                    {
                        types.Add(ReportTemplate.SubstrateElementType.MaxDE00);
                    }
                    else
                    {
                        types.Add(ReportTemplate.SubstrateElementType.MaxDL);
                        types.Add(ReportTemplate.SubstrateElementType.MaxDa);
                        types.Add(ReportTemplate.SubstrateElementType.MaxDb);
                    }
                }
            }
            ReportTemplate.SubstrateElementType[] validTypes = new ReportTemplate.SubstrateElementType[types.Count];
            types.CopyTo(validTypes, 0);
            return validTypes;
        }

        /// <summary>
        /// Rebuilds the element group. There is one box per valid summary type, and for each type
        /// with metrics a further indented column of grandchild boxes. The header is placed under
        /// summaryParent and checked, and every box starts checked and collapsed.
        /// </summary>
        private void createElementCheckBoxes(Job job)
        {
            elementDisclosure.Tag = false;

            // Anchored to summaryParent. adjustElementLocation re-stacks it later.
            elementParent.Location = new Point(elementParent.Left, summaryParent.Bottom + summaryParent.Margin.Vertical);

            // Recomputed here rather than shared with createSummaryCheckBoxes, but both calls read
            // the same job and so give the same list.
            ReportTemplate.SummaryType[] validTypes = calcValidSummaryTypes(job);

            removeElementCheckBoxes();

            Point loc = elementParent.Location;
            loc.X += 23;
            loc.Y = elementParent.Bottom + elementParent.Margin.Vertical;

            // One element box per valid type. Scorecard and ColorDrive boxes get no grandchildren.
            m_elementChildren = new CheckBox[validTypes.Length];

            for (int i = 0; i < m_elementChildren.Length; ++i)
            {
                m_elementChildren[i] = createCheckBox("elementChild" + (i + 1).ToString(), loc, ReportTemplate.SummaryTypeToString(validTypes[i]), this.Font, new EventHandler(elementChild_CheckedChanged));
                m_elementChildren[i].Tag = validTypes[i];
                m_elementChildren[i].Enabled = m_canEdit;
                this.Controls.Add(m_elementChildren[i]);

                // Grandchildren are indented a further 23 pixels. The matching subtraction at the
                // end of the loop body restores the element column.
                loc.X += 23;
                loc.Y = m_elementChildren[i].Bottom + m_elementChildren[i].Margin.Vertical;
                // Tracks the lowest point reached, so the two-pass solid layout can resume below
                // its taller column.
                int bottom = loc.Y;

                switch (validTypes[i])
                {
                    case ReportTemplate.SummaryType.Solids:
                        ReportTemplate.SolidElementType[] solidValidTypes = calcValidSolidElementTypes(job);
                        m_solidChildren = new CheckBox[solidValidTypes.Length];
                        for (int c = 0; c < m_solidChildren.Length; ++c)
                        {
                            // When the trend-only entries start, Y rewinds to the first solid row,
                            // so they occupy the same rows as the single-scan entries. The two
                            // sets are never shown together because their validity depends on
                            // trend mode.
                            if (solidValidTypes[c] == ReportTemplate.SolidElementType.ProcessDEMax) loc.Y = m_solidChildren[0].Top;
                            m_solidChildren[c] = createCheckBox("solidsChild" + (c + 1).ToString(), loc, ReportTemplate.SolidElementTypeToString(solidValidTypes[c]), this.Font, new EventHandler(solidsChild_CheckedChanged));
                            m_solidChildren[c].Tag = solidValidTypes[c];
                            m_solidChildren[c].Enabled = m_canEdit;
                            this.Controls.Add(m_solidChildren[c]);
                            loc.Y = m_solidChildren[c].Bottom + m_solidChildren[c].Margin.Vertical;
                            // bottom keeps the deeper of the two passes. For example, six single
                            // entries and two trend entries end at the sixth row.
                            bottom = Math.Max(bottom, loc.Y);
                        }
                        // Continues below the deepest solid row, not below the shorter trend pass.
                        loc.Y = bottom;
                        // The element box starts checked, so this checks every enabled grandchild.
                        // They were created checked, so the call mainly sets ThreeState off on the
                        // element box.
                        updateChildrenFromParent(m_elementChildren[i], m_solidChildren);
                        break;
                    case ReportTemplate.SummaryType.Tints:
                        ReportTemplate.TintElementType[] tintValidTypes = calcValidTintElementTypes(job);
                        m_tintChildren = new CheckBox[tintValidTypes.Length];
                        for (int c = 0; c < m_tintChildren.Length; ++c)
                        {
                            m_tintChildren[c] = createCheckBox("tintsChild" + (c + 1).ToString(), loc, ReportTemplate.TintElementTypeToString(tintValidTypes[c]), this.Font, new EventHandler(tintsChild_CheckedChanged));
                            m_tintChildren[c].Tag = tintValidTypes[c];
                            m_tintChildren[c].Enabled = m_canEdit;
                            this.Controls.Add(m_tintChildren[c]);
                            loc.Y = m_tintChildren[c].Bottom + m_tintChildren[c].Margin.Vertical;
                        }
                        updateChildrenFromParent(m_elementChildren[i], m_tintChildren);
                        break;
                    case ReportTemplate.SummaryType.Overprints:
                        ReportTemplate.OverprintElementType[] overprintValidTypes = calcValidOverprintElementTypes(job);
                        m_overprintChildren = new CheckBox[overprintValidTypes.Length];
                        for (int c = 0; c < m_overprintChildren.Length; ++c)
                        {
                            m_overprintChildren[c] = createCheckBox("overprintsChild" + (c + 1).ToString(), loc, ReportTemplate.OverprintElementTypeToString(overprintValidTypes[c]), this.Font, new EventHandler(overprintsChild_CheckedChanged));
                            m_overprintChildren[c].Tag = overprintValidTypes[c];
                            m_overprintChildren[c].Enabled = m_canEdit;
                            this.Controls.Add(m_overprintChildren[c]);
                            loc.Y = m_overprintChildren[c].Bottom + m_overprintChildren[c].Margin.Vertical;
                        }
                        updateChildrenFromParent(m_elementChildren[i], m_overprintChildren);
                        break;
                    case ReportTemplate.SummaryType.GrayBalance:
                        ReportTemplate.GrayElementType[] grayValidTypes = calcValidGrayBalanceElementTypes(job);
                        m_grayChildren = new CheckBox[grayValidTypes.Length];
                        for (int c = 0; c < m_grayChildren.Length; ++c)
                        {
                            m_grayChildren[c] = createCheckBox("graysChild" + (c + 1).ToString(), loc, ReportTemplate.GrayElementTypeToString(grayValidTypes[c]), this.Font, new EventHandler(graysChild_CheckedChanged));
                            m_grayChildren[c].Tag = grayValidTypes[c];
                            m_grayChildren[c].Enabled = m_canEdit;
                            this.Controls.Add(m_grayChildren[c]);
                            loc.Y = m_grayChildren[c].Bottom + m_grayChildren[c].Margin.Vertical;
                        }
                        updateChildrenFromParent(m_elementChildren[i], m_grayChildren);
                        break;
                    case ReportTemplate.SummaryType.G7:
                        ReportTemplate.G7ElementType[] g7ValidTypes = calcValidG7ElementTypes(job);
                        m_g7Children = new CheckBox[g7ValidTypes.Length];
                        for (int c = 0; c < m_g7Children.Length; ++c)
                        {
                            m_g7Children[c] = createCheckBox("g7Child" + (c + 1).ToString(), loc, ReportTemplate.G7ElementTypeToString(g7ValidTypes[c]), this.Font, new EventHandler(g7Child_CheckedChanged));
                            m_g7Children[c].Tag = g7ValidTypes[c];
                            m_g7Children[c].Enabled = m_canEdit;
                            this.Controls.Add(m_g7Children[c]);
                            loc.Y = m_g7Children[c].Bottom + m_g7Children[c].Margin.Vertical;
                        }
                        updateChildrenFromParent(m_elementChildren[i], m_g7Children);
                        break;
                    case ReportTemplate.SummaryType.Substrate:
                        ReportTemplate.SubstrateElementType[] subValidTypes = calcValidSubstrateElementTypes(job);
                        m_substrateChildren = new CheckBox[subValidTypes.Length];
                        for (int c = 0; c < m_substrateChildren.Length; ++c)
                        {
                            m_substrateChildren[c] = createCheckBox("substrateChild" + (c + 1).ToString(), loc, ReportTemplate.SubstrateElementTypeToString(subValidTypes[c]), this.Font, new EventHandler(substrateChild_CheckedChanged));
                            m_substrateChildren[c].Tag = subValidTypes[c];
                            m_substrateChildren[c].Enabled = m_canEdit;
                            this.Controls.Add(m_substrateChildren[c]);
                            loc.Y = m_substrateChildren[c].Bottom + m_substrateChildren[c].Margin.Vertical;
                        }
                        updateChildrenFromParent(m_elementChildren[i], m_substrateChildren);
                        break;
                }
                // Returns X to the element column for the next summary type.
                loc.X -= 23;
            }

            // Checked while m_isLoading is set by SetJob, so elementParent_CheckedChanged does not
            // cascade.
            elementParent.Checked = true;
            elementParent.CheckedChanged -= new EventHandler(elementParent_CheckedChanged);
            elementParent.CheckedChanged += new EventHandler(elementParent_CheckedChanged);
        }

        /// <summary>
        /// Creates an auto-sized, checked box with the given name, text and font. It takes its
        /// margin and cursor from elementParent and its enabled state from m_canEdit. The caller
        /// adds it to Controls and sets its Tag.
        /// </summary>
        private CheckBox createCheckBox(string name, Point loc, string title, Font font, EventHandler checkedHandler)
        {
            CheckBox result = new CheckBox();
            result.Name = name;
            result.Text = title;
            result.Font = font;
            result.Location = loc;
            result.AutoSize = true;
            // Set before the handler is attached on the next line, so creating a box never raises
            // a change event.
            result.Checked = true;
            // The handler is attached only once per box, since each box is created new.
            result.CheckedChanged += checkedHandler;
            // Read-only mode applies to generated boxes from the moment they exist.
            result.Enabled = m_canEdit;
            result.Margin = elementParent.Margin;
            result.Cursor = elementParent.Cursor;
            return result;
        }

        /// <summary>
        /// Pushes a parent's two-state choice down to its children. A checked parent checks only
        /// enabled children, an unchecked parent unchecks all of them, and an indeterminate parent
        /// changes nothing. Events are suppressed so child handlers do not push changes back up.
        /// </summary>
        private void updateChildrenFromParent(CheckBox parent, CheckBox[] children)
        {
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            for (int i = 0; i < children.Length; ++i)
            {
                // CheckState is tested rather than Checked, because Checked is also true when the
                // state is indeterminate.
                if (parent.CheckState == CheckState.Checked)
                {
                    // Disabled children, such as trend-only metrics in single mode, keep their
                    // current value when the parent is checked.
                    if (children[i].Enabled)
                    {
                        children[i].Checked = true;
                        // Once the parent is resolved to a definite state, ThreeState is turned
                        // off so a user click toggles only between checked and unchecked.
                        parent.ThreeState = false;
                    }
                }
                else if (parent.CheckState == CheckState.Unchecked)
                {
                    // Unchecking reaches disabled children too, so they end up cleared.
                    children[i].Checked = false;
                    parent.ThreeState = false;
                }
            }

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Derives a parent's state from its enabled children. All checked gives Checked, none
        /// checked gives Unchecked, and a mix gives Indeterminate with ThreeState on. With no
        /// enabled children the parent keeps its current checked value, so a parent that was
        /// indeterminate ends checked.
        /// </summary>
        private void updateParentFromChildren(CheckBox[] children, CheckBox parent)
        {
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            bool allChecked = true;
            bool allUnchecked = true;

            bool foundEnabled = false;

            for (int i = 0; i < children.Length; ++i)
            {
                // Disabled children, and children whose text contains "ColorDrive", do not count
                // toward the parent's state.
                if (children[i].Enabled && !children[i].Text.Contains("ColorDrive"))
                {
                    if (children[i].CheckState != CheckState.Unchecked) allUnchecked = false;
                    if (children[i].CheckState != CheckState.Checked) allChecked = false;
                    foundEnabled = true;
                }
            }

            // No countable children: the parent is made two-state and keeps its Checked value.
            if (!foundEnabled && !parent.Checked)
            {
                parent.ThreeState = false;
                parent.CheckState = CheckState.Unchecked;
            }
            else if (!foundEnabled && parent.Checked)
            {
                // Checked is true for Indeterminate too, so an indeterminate parent lands here and
                // becomes fully checked.
                parent.ThreeState = false;
                parent.CheckState = CheckState.Checked;
            }
            else if (allChecked)
            {
                // Every countable child is checked.
                parent.ThreeState = false;
                parent.CheckState = CheckState.Checked;
            }
            else if (allUnchecked)
            {
                parent.ThreeState = false;
                parent.CheckState = CheckState.Unchecked;
            }
            else
            {
                // A mix, for example two of three enabled children checked, shows the parent as
                // indeterminate.
                parent.ThreeState = true;
                parent.CheckState = CheckState.Indeterminate;
            }

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Places the logo header at vPos and its label, browse button and layout menu beneath it.
        /// It returns the Y below the layout menu when the section is open, or below the checkbox
        /// when it is closed. Controls are positioned even while hidden.
        /// </summary>
        private int adjustLogoLocation(int vPos)
        {
            logoDisclosure.Location = new Point(logoDisclosure.Left, vPos);
            logoCheckBox.Location = new Point(logoCheckBox.Left, vPos);

            // The file-name label starts at the checkbox's bottom edge.
            logoLabel.Location = new Point(logoLabel.Left, logoCheckBox.Bottom);

            // The browse button's bottom is aligned with the label's bottom.
            logoBrowseButton.Location = new Point(logoBrowseButton.Left, logoLabel.Bottom - logoBrowseButton.Height);

            logoLayoutComboBox.Location = new Point(logoLayoutComboBox.Left, logoLabel.Bottom);

            // Casts Tag to bool, so logoDisclosure.Tag must already be a bool.
            vPos = ((bool)logoDisclosure.Tag) ? logoLayoutComboBox.Bottom + logoLayoutComboBox.Margin.Vertical : logoCheckBox.Bottom + logoCheckBox.Margin.Vertical;
            return vPos;
        }

        /// <summary>
        /// Places the job-field header at vPos and stacks its children below it. It returns the Y
        /// below the last child when open, or below the header when closed. Hidden children are
        /// still moved so they are already in place when the section opens.
        /// </summary>
        private int adjustGenInfoLocation(int vPos)
        {
            genInfoDisclosure.Location = new Point(genInfoDisclosure.Location.X, vPos);
            jobFieldsParent.Location = new Point(jobFieldsParent.Location.X, vPos);
            vPos = jobFieldsParent.Bottom + jobFieldsParent.Margin.Vertical;

            // Null before SetAdmin first builds the job-field boxes.
            if (m_genInfoChildren != null)
            {
                for (int i = 0; i < m_genInfoChildren.Length; ++i)
                {
                    m_genInfoChildren[i].Location = new Point(m_genInfoChildren[i].Location.X, vPos);
                    vPos = m_genInfoChildren[i].Bottom + jobFieldsParent.Margin.Vertical;
                }
            }

            // Collapsed sections return the header's bottom, so the next section rises to cover
            // the hidden children.
            vPos = ((bool)genInfoDisclosure.Tag) ? vPos : jobFieldsParent.Bottom + jobFieldsParent.Margin.Vertical;
            return vPos;
        }

        /// <summary>
        /// Same placement rule as adjustGenInfoLocation, for the more-info header and its six
        /// children.
        /// </summary>
        private int adjustMoreInfoLocation(int vPos)
        {
            moreInfoDisclosure.Location = new Point(moreInfoDisclosure.Location.X, vPos);
            moreInfoParent.Location = new Point(moreInfoParent.Location.X, vPos);
            vPos = moreInfoParent.Bottom + moreInfoParent.Margin.Vertical;

            if (m_moreInfoChildren != null)
            {
                for (int i = 0; i < m_moreInfoChildren.Length; ++i)
                {
                    m_moreInfoChildren[i].Location = new Point(m_moreInfoChildren[i].Location.X, vPos);
                    vPos = m_moreInfoChildren[i].Bottom + moreInfoParent.Margin.Vertical;
                }
            }

            vPos = ((bool)moreInfoDisclosure.Tag) ? vPos : moreInfoParent.Bottom + moreInfoParent.Margin.Vertical;
            return vPos;
        }

        /// <summary>
        /// Same placement rule for the measure-info header and its children.
        /// </summary>
        private int adjustMeasInfoLocation(int vPos)
        {
            measInfoDisclosure.Location = new Point(measInfoDisclosure.Location.X, vPos);
            measInfoParent.Location = new Point(measInfoParent.Location.X, vPos);
            vPos = measInfoParent.Bottom + measInfoParent.Margin.Vertical;

            if (m_measInfoChildren != null)
            {
                for (int i = 0; i < m_measInfoChildren.Length; ++i)
                {
                    m_measInfoChildren[i].Location = new Point(m_measInfoChildren[i].Location.X, vPos);
                    vPos = m_measInfoChildren[i].Bottom + measInfoParent.Margin.Vertical;
                }
            }

            vPos = ((bool)measInfoDisclosure.Tag) ? vPos : measInfoParent.Bottom + measInfoParent.Margin.Vertical;
            return vPos;
        }

        /// <summary>
        /// The ColorDrive row takes space only when the job enables ColorDrive. Otherwise vPos
        /// passes through unchanged, and the hidden box keeps its old position.
        /// </summary>
        private int adjustColorDriveInfoLocation(int vPos)
        {
            if (m_enableColorDrive)
            {
                colorDriveInfo.Location = new Point(colorDriveInfo.Location.X, vPos);
                vPos = colorDriveInfo.Bottom + colorDriveInfo.Margin.Vertical;
            }

            return vPos;
        }

        /// <summary>
        /// The color-bar row always takes one row.
        /// </summary>
        private int adjustColorBarLocation(int vPos)
        {
            colorBar.Location = new Point(colorBar.Location.X, vPos);
            vPos = colorBar.Bottom + colorBar.Margin.Vertical;
            return vPos;
        }

        /// <summary>
        /// Hides scan notes in trend mode without using any space. In single mode it shows the box
        /// at vPos and returns the Y below it.
        /// </summary>
        private int adjustScanNotesLocation(int vPos)
        {
            if (isTrendSelected())
            {
                scanNotes.Hide();
            }
            else
            {
                scanNotes.Show();
                scanNotes.Location = new Point(scanNotes.Location.X, vPos);
                vPos = scanNotes.Bottom + scanNotes.Margin.Vertical;
            }
            return vPos;
        }

        /// <summary>
        /// Stacks the bar-code label, menu and both range pickers from vPos down. It returns the Y
        /// below the To picker when a trend bar-code mode is selected, or below the menu otherwise.
        /// </summary>
        private int adjustBarCodesLocation(int vPos)
        {
            barCodesLabel.Top = vPos;

            barCodesComboBox.Top = barCodesLabel.Bottom + barCodesLabel.Margin.Bottom + barCodesComboBox.Margin.Top;

            barCodesFromLabel.Top = barCodesComboBox.Bottom + barCodesComboBox.Margin.Bottom + barCodesLabel.Margin.Top;

            barCodesFromComboBox.Top = barCodesFromLabel.Bottom + barCodesFromLabel.Margin.Bottom + barCodesFromComboBox.Margin.Top;

            barCodesToLabel.Top = barCodesFromComboBox.Bottom + barCodesFromComboBox.Margin.Bottom + barCodesToLabel.Margin.Top;

            barCodesToComboBox.Top = barCodesToLabel.Bottom + barCodesToLabel.Margin.Bottom + barCodesToComboBox.Margin.Top;

            // The range pickers are positioned in every mode, but they count toward height only in
            // the two trend modes.
            if (barCodesComboBox.SelectedIndex == BARCODE_TREND_INDEX || barCodesComboBox.SelectedIndex == BARCODE_TREND_PRODUCTION_INDEX)
            {
                return barCodesToComboBox.Bottom + barCodesToComboBox.Margin.Vertical;
            }
            else
            {
                return barCodesComboBox.Bottom + barCodesComboBox.Margin.Vertical;
            }
        }

        /// <summary>
        /// In trend mode the hidden summary section takes no space and vPos passes through.
        /// Otherwise it places the header and its children and returns the next Y, as the other
        /// sections do.
        /// </summary>
        private int adjustSummaryLocation(int vPos)
        {
            // Returns before touching Tag. hideSummary relies on this to let the element section
            // take the summary's place.
            if (isTrendSelected()) return vPos;

            summaryDisclosure.Location = new Point(summaryDisclosure.Location.X, vPos);
            summaryParent.Location = new Point(summaryParent.Location.X, vPos);
            vPos = summaryParent.Bottom + summaryParent.Margin.Vertical;

            if (m_summaryChildren != null)
            {
                for (int i = 0; i < m_summaryChildren.Length; ++i)
                {
                    m_summaryChildren[i].Location = new Point(m_summaryChildren[i].Location.X, vPos);
                    vPos = m_summaryChildren[i].Bottom + summaryParent.Margin.Vertical;
                }
            }

            // Unlike the other sections, this checks that Tag is a bool before casting, so it also
            // tolerates the designer's initial empty-string Tag.
            vPos = ((summaryDisclosure.Tag is bool) && ((bool)summaryDisclosure.Tag)) ? vPos : summaryParent.Bottom + summaryParent.Margin.Vertical;
            return vPos;
        }

        /// <summary>
        /// Places the element header and, in order, each element box valid for the current type,
        /// each followed by its own valid grandchildren. It returns the Y below the last placed row
        /// when open, or below the header when closed.
        /// </summary>
        private int adjustElementLocation(int vPos)
        {
            elementDisclosure.Location = new Point(elementDisclosure.Location.X, vPos);
            elementParent.Location = new Point(elementParent.Location.X, vPos);
            vPos = elementParent.Bottom + elementParent.Margin.Vertical;

            if (m_elementChildren != null)
            {
                for (int j = 0; j < m_elementChildren.Length; ++j)
                {
                    // Element boxes that are invalid for the current type, for example G7 in trend
                    // mode, are skipped and take no row.
                    if (!isValidElementChild(j)) continue;

                    m_elementChildren[j].Location = new Point(m_elementChildren[j].Location.X, vPos);
                    vPos = m_elementChildren[j].Bottom + elementParent.Margin.Vertical;

                    // -1 selects no case in the switch, so a box whose Tag is not a SummaryType
                    // places no grandchildren.
                    ReportTemplate.SummaryType stype = (ReportTemplate.SummaryType)(-1);
                    if (m_elementChildren[j].Tag is ReportTemplate.SummaryType) stype = (ReportTemplate.SummaryType)m_elementChildren[j].Tag;
                    // Each case indexes its grandchild array without a null check. An element box
                    // of a type exists only when createElementCheckBoxes built that array in the
                    // same pass.
                    switch (stype)
                    {
                        case ReportTemplate.SummaryType.Solids:
                            for (int i = 0; i < m_solidChildren.Length; ++i)
                            {
                                if (isValidSolidChild(i))
                                {
                                    m_solidChildren[i].Location = new Point(m_solidChildren[i].Location.X, vPos);
                                    vPos = m_solidChildren[i].Bottom + elementParent.Margin.Vertical;
                                }
                            }
                            break;
                        case ReportTemplate.SummaryType.Tints:
                            for (int i = 0; i < m_tintChildren.Length; ++i)
                            {
                                if (isValidTintChild(i))
                                {
                                    m_tintChildren[i].Location = new Point(m_tintChildren[i].Location.X, vPos);
                                    vPos = m_tintChildren[i].Bottom + elementParent.Margin.Vertical;
                                }
                            }
                            break;
                        case ReportTemplate.SummaryType.Overprints:
                            for (int i = 0; i < m_overprintChildren.Length; ++i)
                            {
                                if (isValidOverprintChild(i))
                                {
                                    m_overprintChildren[i].Location = new Point(m_overprintChildren[i].Location.X, vPos);
                                    vPos = m_overprintChildren[i].Bottom + elementParent.Margin.Vertical;
                                }
                            }
                            break;
                        case ReportTemplate.SummaryType.GrayBalance:
                            for (int i = 0; i < m_grayChildren.Length; ++i)
                            {
                                if (isValidGraysChild(i))
                                {
                                    m_grayChildren[i].Location = new Point(m_grayChildren[i].Location.X, vPos);
                                    vPos = m_grayChildren[i].Bottom + elementParent.Margin.Vertical;
                                }
                            }
                            break;
                        case ReportTemplate.SummaryType.G7:
                            for (int i = 0; i < m_g7Children.Length; ++i)
                            {
                                if (isValidG7Child(i))
                                {
                                    m_g7Children[i].Location = new Point(m_g7Children[i].Location.X, vPos);
                                    vPos = m_g7Children[i].Bottom + elementParent.Margin.Vertical;
                                }
                            }
                            break;
                        case ReportTemplate.SummaryType.Substrate:
                            for (int i = 0; i < m_substrateChildren.Length; ++i)
                            {
                                if (isValidSubstrateChild(i))
                                {
                                    m_substrateChildren[i].Location = new Point(m_substrateChildren[i].Location.X, vPos);
                                    vPos = m_substrateChildren[i].Bottom + elementParent.Margin.Vertical;
                                }
                            }
                            break;
                    }
                }

                // Scorecard and ColorDrive have no grandchildren. After the loop vPos is taken
                // from the Scorecard box's bottom and then, if it exists, the ColorDrive box's
                // bottom.
                CheckBox sc = findElementCheckBox(ReportTemplate.SummaryType.Scorecard);
                if (sc != null) vPos = sc.Bottom + sc.Margin.Vertical;

                CheckBox cd = findElementCheckBox(ReportTemplate.SummaryType.ColorDrive);
                if (cd != null) vPos = cd.Bottom + cd.Margin.Vertical;
            }

            // The cast requires elementDisclosure.Tag to be a bool, which the constructor
            // guarantees.
            vPos = ((bool)elementDisclosure.Tag) ? vPos : elementParent.Bottom + elementParent.Margin.Vertical;
            return vPos;
        }

        /// <summary>
        /// Shows the scan pickers that match the selected type: the From/To pair for trend, the
        /// second pair for production trend, nothing for average, and the single-scan menu
        /// otherwise. It then lays out the whole panel from the logo down.
        /// </summary>
        private void handleScansDisclosure()
        {
            bool forceAdjustLocation = false;
            bool showScanComboBox = true;

            // Trend uses fromComboBox and toComboBox. The From and To labels are shared by both
            // trend modes.
            if (typeComboBox.SelectedIndex == TREND_TYPE_INDEX)
            {
                fromLabel.Visible = true;
                fromComboBox.Visible = true;
                toLabel.Visible = true;
                toComboBox.Visible = true;
                scanComboBox.Visible = false;

                fromComboBox2.Visible = false;
                toComboBox2.Visible = false;
                // The layout then starts below the To picker.
                forceAdjustLocation = true;
            }
            else if (typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX)
            {
                fromLabel.Visible = true;
                fromComboBox.Visible = false;
                toLabel.Visible = true;
                toComboBox.Visible = false;
                scanComboBox.Visible = false;

                fromComboBox2.Visible = true;
                toComboBox2.Visible = true;
                // Production trend also starts below toComboBox, so the second pair is assumed to
                // occupy the same position as the first.
                forceAdjustLocation = true;
            }
            else if (typeComboBox.SelectedIndex == AVERAGE_PRODUCTION_TYPE_INDEX)
            {
                fromLabel.Visible = false;
                fromComboBox.Visible = false;
                toLabel.Visible = false;
                toComboBox.Visible = false;
                scanComboBox.Visible = false;

                fromComboBox2.Visible = false;
                toComboBox2.Visible = false;
                forceAdjustLocation = false;
                // The average report shows no scan picker, so the layout starts right below the
                // type menu.
                showScanComboBox = false;
            }
            else
            {
                fromLabel.Visible = false;
                fromComboBox.Visible = false;
                toLabel.Visible = false;
                toComboBox.Visible = false;
                scanComboBox.Visible = true;

                fromComboBox2.Visible = false;
                toComboBox2.Visible = false;
            }

            int vPos = 0;
            // Picks where the logo row starts: below the To picker for both trend modes, below the
            // single-scan menu otherwise, and below the type menu for the average type.
            if (forceAdjustLocation) vPos = toComboBox.Bottom + toComboBox.Margin.Vertical;
            else if (showScanComboBox) vPos = scanComboBox.Bottom + scanComboBox.Margin.Vertical;
            else vPos = typeComboBox.Bottom + typeComboBox.Margin.Vertical;
            // The full chain from logo to bar codes. Each call returns the Y where the next
            // section begins.
            vPos = adjustLogoLocation(vPos);
            vPos = adjustGenInfoLocation(vPos);
            vPos = adjustMoreInfoLocation(vPos);
            vPos = adjustMeasInfoLocation(vPos);
            vPos = adjustColorDriveInfoLocation(vPos);
            vPos = adjustColorBarLocation(vPos);
            vPos = adjustScanNotesLocation(vPos);
            vPos = adjustSummaryLocation(vPos);
            vPos = adjustElementLocation(vPos);
            vPos = adjustBarCodesLocation(vPos);
        }

        /// <summary>
        /// Shows or hides the logo panel from its Tag, then relays out every section from job
        /// fields down.
        /// </summary>
        private void handleLogoDisclosure()
        {
            bool showPanel = (bool)logoDisclosure.Tag;
            logoLabel.Visible = showPanel;
            logoBrowseButton.Visible = showPanel;
            logoLayoutComboBox.Visible = showPanel;

            int nextPos;
            // An open panel ends at the layout menu, and a closed one at the logo checkbox.
            if (showPanel)
                nextPos = logoLayoutComboBox.Bottom + logoLayoutComboBox.Margin.Vertical;
            else
                nextPos = logoCheckBox.Bottom + logoCheckBox.Margin.Vertical;
            // The same chain as handleScansDisclosure, starting one section lower.
            nextPos = adjustGenInfoLocation(nextPos);
            nextPos = adjustMoreInfoLocation(nextPos);
            nextPos = adjustMeasInfoLocation(nextPos);
            nextPos = adjustColorDriveInfoLocation(nextPos);
            nextPos = adjustColorBarLocation(nextPos);
            nextPos = adjustScanNotesLocation(nextPos);
            nextPos = adjustSummaryLocation(nextPos);
            nextPos = adjustElementLocation(nextPos);
            nextPos = adjustBarCodesLocation(nextPos);
        }

        /// <summary>
        /// Shows or hides the job-field boxes from the Tag, then relays out the sections below from
        /// the right starting Y.
        /// </summary>
        private void handleGenInfoDisclosure()
        {
            bool showPanel = (bool)genInfoDisclosure.Tag;
            if (m_genInfoChildren != null)
            {
                for (int i = 0; i < m_genInfoChildren.Length; ++i)
                {
                    m_genInfoChildren[i].Visible = showPanel;
                }
            }

            int nextPos;
            // An open section with no job-field boxes starts the next section under the header,
            // the same as a closed one.
            if (showPanel && m_genInfoChildren != null && m_genInfoChildren.Length > 0) nextPos = m_genInfoChildren[m_genInfoChildren.Length - 1].Bottom + jobFieldsParent.Margin.Vertical;
            else nextPos = jobFieldsParent.Bottom + jobFieldsParent.Margin.Vertical;
            nextPos = adjustMoreInfoLocation(nextPos);
            nextPos = adjustMeasInfoLocation(nextPos);
            nextPos = adjustColorDriveInfoLocation(nextPos);
            nextPos = adjustColorBarLocation(nextPos);
            nextPos = adjustScanNotesLocation(nextPos);
            nextPos = adjustSummaryLocation(nextPos);
            nextPos = adjustElementLocation(nextPos);
            nextPos = adjustBarCodesLocation(nextPos);
        }

        /// <summary>
        /// Same pattern for the more-info section. It relays out from the measure-info section
        /// down.
        /// </summary>
        private void handleMoreInfoDisclosure()
        {
            bool showPanel = (bool)moreInfoDisclosure.Tag;

            if (m_moreInfoChildren != null)
            {
                for (int i = 0; i < m_moreInfoChildren.Length; ++i)
                {
                    m_moreInfoChildren[i].Visible = showPanel;
                }
            }

            int nextPos;
            if (showPanel && m_moreInfoChildren != null && m_moreInfoChildren.Length > 0)
                nextPos = m_moreInfoChildren[m_moreInfoChildren.Length - 1].Bottom + moreInfoParent.Margin.Vertical;
            else
                nextPos = moreInfoParent.Bottom + moreInfoParent.Margin.Vertical;
            nextPos = adjustMeasInfoLocation(nextPos);
            nextPos = adjustColorDriveInfoLocation(nextPos);
            nextPos = adjustColorBarLocation(nextPos);
            nextPos = adjustScanNotesLocation(nextPos);
            nextPos = adjustSummaryLocation(nextPos);
            nextPos = adjustElementLocation(nextPos);
            nextPos = adjustBarCodesLocation(nextPos);
        }

        /// <summary>
        /// Same pattern for the measure-info section. It relays out from the ColorDrive row down.
        /// </summary>
        private void handleMeasureInfoDisclosure()
        {
            bool showPanel = (bool)measInfoDisclosure.Tag;

            if (m_measInfoChildren != null)
            {
                for (int i = 0; i < m_measInfoChildren.Length; ++i)
                {
                    m_measInfoChildren[i].Visible = showPanel;
                }
            }

            int nextPos;
            if (showPanel && m_measInfoChildren != null && m_measInfoChildren.Length > 0)
                nextPos = m_measInfoChildren[m_measInfoChildren.Length - 1].Bottom + measInfoParent.Margin.Vertical;
            else
                nextPos = measInfoParent.Bottom + measInfoParent.Margin.Vertical;
            nextPos = adjustColorDriveInfoLocation(nextPos);
            nextPos = adjustColorBarLocation(nextPos);
            nextPos = adjustScanNotesLocation(nextPos);
            nextPos = adjustSummaryLocation(nextPos);
            nextPos = adjustElementLocation(nextPos);
            nextPos = adjustBarCodesLocation(nextPos);
        }

        /// <summary>
        /// Trend-mode counterpart of showSummary. It collapses the summary section if it was open,
        /// hides the header and its button, and moves the element and bar-code sections up to where
        /// the summary header was.
        /// </summary>
        private void hideSummary()
        {
            bool showPanel = (bool)summaryDisclosure.Tag;

            // Collapsing through handleSummaryDisclosure hides the summary children, which
            // otherwise would stay visible under a hidden header.
            if (showPanel)
            {
                summaryDisclosure.Tag = false;
                handleSummaryDisclosure();
            }

            summaryDisclosure.Visible = false;
            summaryParent.Visible = false;

            // The element section starts at the summary header's top, taking over its row.
            int nextPos = summaryParent.Top;
            nextPos = adjustElementLocation(nextPos);
            nextPos = adjustBarCodesLocation(nextPos);
        }

        /// <summary>
        /// Shows the summary header and button and pushes the element and bar-code sections below
        /// it. The summary children keep their previous open or closed state.
        /// </summary>
        private void showSummary()
        {
            summaryDisclosure.Visible = true;
            summaryParent.Visible = true;

            int nextPos = summaryParent.Bottom + summaryParent.Margin.Vertical;
            nextPos = adjustElementLocation(nextPos);
            nextPos = adjustBarCodesLocation(nextPos);
        }

        /// <summary>
        /// Shows or hides the summary boxes from the Tag, then relays out the element and bar-code
        /// sections below the last visible summary row.
        /// </summary>
        private void handleSummaryDisclosure()
        {
            bool showPanel = (bool)summaryDisclosure.Tag;

            if (m_summaryChildren != null)
            {
                for (int i = 0; i < m_summaryChildren.Length; ++i)
                {
                    m_summaryChildren[i].Visible = showPanel;
                }
            }

            int nextPos;
            if (showPanel && m_summaryChildren != null && m_summaryChildren.Length > 0)
                nextPos = m_summaryChildren[m_summaryChildren.Length - 1].Bottom + summaryParent.Margin.Vertical;
            else
                nextPos = summaryParent.Bottom + summaryParent.Margin.Vertical;
            nextPos = adjustElementLocation(nextPos);
            nextPos = adjustBarCodesLocation(nextPos);
        }

        /// <summary>
        /// Whether an element box applies to the current type. The metric groups and Scorecard
        /// always apply, G7 and ColorDrive only in non-trend mode, and any other type never.
        /// </summary>
        private bool isValidElementChild(int elementIndex)
        {
            bool trendSelected = isTrendSelected();
            ReportTemplate.SummaryType eType = (ReportTemplate.SummaryType)m_elementChildren[elementIndex].Tag;
            switch (eType)
            {
                case ReportTemplate.SummaryType.Solids:
                case ReportTemplate.SummaryType.Tints:
                case ReportTemplate.SummaryType.Overprints:
                case ReportTemplate.SummaryType.GrayBalance:
                case ReportTemplate.SummaryType.Substrate:
                case ReportTemplate.SummaryType.Scorecard:
                    return true;
                // These two groups have no trend view.
                case ReportTemplate.SummaryType.G7:
                case ReportTemplate.SummaryType.ColorDrive:
                    return !trendSelected;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Splits the solid metrics by mode. The six single-scan entries apply only to non-trend
        /// reports, and ProcessDEMax and ProcessDMax only to trend reports.
        /// </summary>
        private bool isValidSolidChild(int solidIndex)
        {
            bool trendSelected = isTrendSelected();
            ReportTemplate.SolidElementType sType = (ReportTemplate.SolidElementType)m_solidChildren[solidIndex].Tag;
            switch (sType)
            {
                case ReportTemplate.SolidElementType.SpotDE:
                case ReportTemplate.SolidElementType.ProcessDE:
                case ReportTemplate.SolidElementType.SpotDD:
                case ReportTemplate.SolidElementType.SpotDEMax:
                case ReportTemplate.SolidElementType.SpotDMax:
                case ReportTemplate.SolidElementType.SpotDDMax:
                    return !trendSelected;
                // These two entries are the trend graphs that share rows with the single entries
                // in the two-pass layout.
                case ReportTemplate.SolidElementType.ProcessDEMax:
                case ReportTemplate.SolidElementType.ProcessDMax:
                    return trendSelected;
                default:
                    return false;
            }
        }

        /// <summary>
        /// AvgTVI and MaxMTS are single-scan only. MaxTVI is trend only.
        /// </summary>
        private bool isValidTintChild(int tintIndex)
        {
            bool trendSelected = isTrendSelected();
            ReportTemplate.TintElementType tType = (ReportTemplate.TintElementType)m_tintChildren[tintIndex].Tag;
            switch (tType)
            {
                case ReportTemplate.TintElementType.AvgTVI:
                case ReportTemplate.TintElementType.MaxMTS:
                    return !trendSelected;
                case ReportTemplate.TintElementType.MaxTVI:
                    return trendSelected;
                default:
                    return false;
            }
        }

        /// <summary>
        /// MinTrap is single-scan only. DE is trend only.
        /// </summary>
        private bool isValidOverprintChild(int overprintIndex)
        {
            bool trendSelected = isTrendSelected();
            ReportTemplate.OverprintElementType oType = (ReportTemplate.OverprintElementType)m_overprintChildren[overprintIndex].Tag;
            switch (oType)
            {
                case ReportTemplate.OverprintElementType.MinTrap:
                    return !trendSelected;
                case ReportTemplate.OverprintElementType.DE:
                    return trendSelected;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The two gray delta-E entries are single-scan only. BalanceMax is trend only.
        /// </summary>
        private bool isValidGraysChild(int grayIndex)
        {
            bool trendSelected = isTrendSelected();
            ReportTemplate.GrayElementType gType = (ReportTemplate.GrayElementType)m_grayChildren[grayIndex].Tag;
            switch (gType)
            {
                case ReportTemplate.GrayElementType.AvgDE00:
                case ReportTemplate.GrayElementType.MaxDE00:
                    return !trendSelected;
                case ReportTemplate.GrayElementType.BalanceMax:
                    return trendSelected;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Every G7 metric applies only to non-trend reports. The index parameter is not consulted.
        /// </summary>
        private bool isValidG7Child(int g7Index)
        {
            bool trendSelected = isTrendSelected();
            return !trendSelected;
        }

        /// <summary>
        /// The substrate averages are single-scan only. All four maximum entries are trend only.
        /// </summary>
        private bool isValidSubstrateChild(int subIndex)
        {
            bool trendSelected = isTrendSelected();
            ReportTemplate.SubstrateElementType sType = (ReportTemplate.SubstrateElementType)m_substrateChildren[subIndex].Tag;
            switch (sType)
            {
                case ReportTemplate.SubstrateElementType.AvgDE00:
                case ReportTemplate.SubstrateElementType.AvgDL:
                    return !trendSelected;
                case ReportTemplate.SubstrateElementType.MaxDE00:
                case ReportTemplate.SubstrateElementType.MaxDL:
                case ReportTemplate.SubstrateElementType.MaxDa:
                case ReportTemplate.SubstrateElementType.MaxDb:
                    return trendSelected;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Shows or hides each element box and grandchild from the Tag and the trend validity
        /// rules, tracking the bottom of the last shown control. It then places the bar-code
        /// section one margin below that point.
        /// </summary>
        private void handleElementDisclosure()
        {
            bool showPanel = (bool)elementDisclosure.Tag;

            // Starts at the header's bottom, so a collapsed section leaves the bar codes right
            // under elementParent.
            int nextPos = elementParent.Bottom;

            if (m_elementChildren != null)
            {
                for (int j = 0; j < m_elementChildren.Length; ++j)
                {
                    // Invalid boxes are hidden even when the section is open.
                    if (showPanel && isValidElementChild(j))
                    {
                        m_elementChildren[j].Show();
                        nextPos = m_elementChildren[j].Bottom;
                    }
                    else m_elementChildren[j].Hide();
                }
            }

            if (m_solidChildren != null)
            {
                for (int i = 0; i < m_solidChildren.Length; ++i)
                {
                    // The same validity check decides both visibility and the tracked bottom, so
                    // hidden boxes never extend the section.
                    m_solidChildren[i].Visible = showPanel && isValidSolidChild(i);
                    if (showPanel && isValidSolidChild(i)) nextPos = m_solidChildren[i].Bottom;
                }
            }

            if (m_tintChildren != null)
            {
                for (int i = 0; i < m_tintChildren.Length; ++i)
                {
                    m_tintChildren[i].Visible = showPanel && isValidTintChild(i);
                    if (showPanel && isValidTintChild(i)) nextPos = m_tintChildren[i].Bottom;
                }
            }

            if (m_overprintChildren != null)
            {
                for (int i = 0; i < m_overprintChildren.Length; ++i)
                {
                    m_overprintChildren[i].Visible = showPanel && isValidOverprintChild(i);
                    if (showPanel && isValidOverprintChild(i)) nextPos = m_overprintChildren[i].Bottom;
                }
            }

            if (m_grayChildren != null)
            {
                for (int i = 0; i < m_grayChildren.Length; ++i)
                {
                    m_grayChildren[i].Visible = showPanel && isValidGraysChild(i);
                    if (showPanel && isValidGraysChild(i)) nextPos = m_grayChildren[i].Bottom;
                }
            }

            if (m_g7Children != null)
            {
                for (int i = 0; i < m_g7Children.Length; ++i)
                {
                    m_g7Children[i].Visible = showPanel && isValidG7Child(i);
                    if (showPanel && isValidG7Child(i)) nextPos = m_g7Children[i].Bottom;
                }
            }

            if (m_substrateChildren != null)
            {
                for (int i = 0; i < m_substrateChildren.Length; ++i)
                {
                    m_substrateChildren[i].Visible = showPanel && isValidSubstrateChild(i);
                    if (showPanel && isValidSubstrateChild(i)) nextPos = m_substrateChildren[i].Bottom;
                }
            }

            // Scorecard and ColorDrive boxes are checked last. When present, their bottoms
            // override the tracked point.
            if (showPanel)
            {
                CheckBox sc = findElementCheckBox(ReportTemplate.SummaryType.Scorecard);
                if (sc != null) nextPos = sc.Bottom;

                CheckBox cd = findElementCheckBox(ReportTemplate.SummaryType.ColorDrive);
                if (cd != null) nextPos = cd.Bottom;
            }

            // Only the bar-code section is moved here. The summary and earlier sections are above
            // and stay where they are.
            nextPos = adjustBarCodesLocation(nextPos + elementParent.Margin.Vertical);
        }

        /// <summary>
        /// Shared click handler for all six disclosure buttons. It flips the bool in Tag, swaps the
        /// image, and calls the matching section handler by button Name.
        /// </summary>
        private void disclosureButton_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            bool showPanel = (bool)btn.Tag;
            // The cast throws if Tag is still the designer's empty string, so every button's Tag
            // must be set to a bool before the first click.
            btn.Tag = !showPanel;
            // showPanel holds the old state. A section that was open gets the closed image, and
            // the reverse.
            btn.Image = showPanel ? Resources.disclosure_closed : Resources.disclosure_opened;
            // Dispatch uses the designer Name, so renaming a button in the designer disconnects
            // its section.
            if (btn.Name == "genInfoDisclosure") handleGenInfoDisclosure();
            else if (btn.Name == "moreInfoDisclosure") handleMoreInfoDisclosure();
            else if (btn.Name == "measInfoDisclosure") handleMeasureInfoDisclosure();
            else if (btn.Name == "summaryDisclosure") handleSummaryDisclosure();
            else if (btn.Name == "elementDisclosure") handleElementDisclosure();
            else if (btn.Name == "logoDisclosure") handleLogoDisclosure();
        }

        /// <summary>
        /// Only reports a template change. The box has no children.
        /// </summary>
        private void colorBar_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void scanNotes_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        /// <summary>
        /// A user change to the job-field header pushes its state to all job-field boxes, then
        /// reports the change.
        /// </summary>
        private void genInfoParent_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            // Runs with m_isLoading set inside, so the child handlers do not fire back up.
            updateChildrenFromParent(jobFieldsParent, m_genInfoChildren);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        /// <summary>
        /// A user change to one job-field box recomputes the header's checked, unchecked or
        /// indeterminate state.
        /// </summary>
        private void infoChild_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            updateParentFromChildren(m_genInfoChildren, jobFieldsParent);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void moreInfoParent_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            updateChildrenFromParent(moreInfoParent, m_moreInfoChildren);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void moreInfoChild_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            updateParentFromChildren(m_moreInfoChildren, moreInfoParent);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void measInfoParent_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            updateChildrenFromParent(measInfoParent, m_measInfoChildren);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void measInfoChild_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            updateParentFromChildren(m_measInfoChildren, measInfoParent);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void summaryParent_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            updateChildrenFromParent(summaryParent, m_summaryChildren);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void summaryChild_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            updateParentFromChildren(m_summaryChildren, summaryParent);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        /// <summary>
        /// A user change to the top element header cascades two levels. The header state goes to
        /// every element box, and each group box then pushes its new state to its grandchildren.
        /// </summary>
        private void elementParent_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            // Only enabled element boxes follow a checked header. Any grandchild group whose
            // element box stays as it was is pushed to that unchanged state.
            updateChildrenFromParent(elementParent, m_elementChildren);
            // Scorecard and ColorDrive boxes match no case and have no grandchildren to update.
            foreach (CheckBox cbox in m_elementChildren)
            {
                if (cbox.Tag is ReportTemplate.SummaryType)
                {
                    switch ((ReportTemplate.SummaryType)cbox.Tag)
                    {
                        case ReportTemplate.SummaryType.Solids:
                            updateChildrenFromParent(cbox, m_solidChildren);
                            break;
                        case ReportTemplate.SummaryType.Tints:
                            updateChildrenFromParent(cbox, m_tintChildren);
                            break;
                        case ReportTemplate.SummaryType.Overprints:
                            updateChildrenFromParent(cbox, m_overprintChildren);
                            break;
                        case ReportTemplate.SummaryType.GrayBalance:
                            updateChildrenFromParent(cbox, m_grayChildren);
                            break;
                        case ReportTemplate.SummaryType.G7:
                            updateChildrenFromParent(cbox, m_g7Children);
                            break;
                        case ReportTemplate.SummaryType.Substrate:
                            updateChildrenFromParent(cbox, m_substrateChildren);
                            break;
                    }
                }
            }
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        /// <summary>
        /// A user change to one element box updates the top header from the element boxes, then
        /// pushes the box's state to its own grandchildren.
        /// </summary>
        private void elementChild_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            // The header is recomputed first, while the grandchildren still hold their old values.
            // Grandchildren do not feed the header directly.
            updateParentFromChildren(m_elementChildren, elementParent);
            CheckBox cb = sender as CheckBox;
            // A Tag that is not a SummaryType leaves -1, which matches no case.
            ReportTemplate.SummaryType stype = (ReportTemplate.SummaryType)(-1);
            if (cb.Tag is ReportTemplate.SummaryType) stype = (ReportTemplate.SummaryType)cb.Tag;
            // Each case passes the grandchild array without a null check. These arrays exist
            // whenever an element box of that type does.
            switch (stype)
            {
                case ReportTemplate.SummaryType.Solids:
                    updateChildrenFromParent(cb, m_solidChildren);
                    break;
                case ReportTemplate.SummaryType.Tints:
                    updateChildrenFromParent(cb, m_tintChildren);
                    break;
                case ReportTemplate.SummaryType.Overprints:
                    updateChildrenFromParent(cb, m_overprintChildren);
                    break;
                case ReportTemplate.SummaryType.GrayBalance:
                    updateChildrenFromParent(cb, m_grayChildren);
                    break;
                case ReportTemplate.SummaryType.G7:
                    updateChildrenFromParent(cb, m_g7Children);
                    break;
                case ReportTemplate.SummaryType.Substrate:
                    updateChildrenFromParent(cb, m_substrateChildren);
                    break;
            }
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        /// <summary>
        /// Parses the trailing number of an "elementChildN" name and returns N minus one, so
        /// "elementChild3" gives 2. Any other name, or a non-numeric tail, gives -1.
        /// </summary>
        private int findElementChildIndex(CheckBox cbox)
        {
            string pattern = "elementChild";
            if (cbox.Name.StartsWith(pattern))
            {
                string numStr = cbox.Name.Substring(pattern.Length);
                int index = -1;
                // Element boxes are named from 1 in createElementCheckBoxes, so N minus one is the
                // position in m_elementChildren.
                if (int.TryParse(numStr, out index)) return index - 1;
            }
            return -1;
        }

        /// <summary>
        /// A user change to one solid metric recomputes the Solids element box from its children,
        /// then recomputes the top element header from the element boxes.
        /// </summary>
        private void solidsChild_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.Solids);
            // Null only if the job has no Solids box, which does not happen while solid
            // grandchildren exist.
            if (parent != null) updateParentFromChildren(m_solidChildren, parent);
            // The two updates go bottom-up, so the top header sees the new Solids state.
            updateParentFromChildren(m_elementChildren, elementParent);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void tintsChild_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.Tints);
            if (parent != null) updateParentFromChildren(m_tintChildren, parent);
            updateParentFromChildren(m_elementChildren, elementParent);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void overprintsChild_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.Overprints);
            if (parent != null) updateParentFromChildren(m_overprintChildren, parent);
            updateParentFromChildren(m_elementChildren, elementParent);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void graysChild_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.GrayBalance);
            if (parent != null) updateParentFromChildren(m_grayChildren, parent);
            updateParentFromChildren(m_elementChildren, elementParent);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void g7Child_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.G7);
            if (parent != null) updateParentFromChildren(m_g7Children, parent);
            updateParentFromChildren(m_elementChildren, elementParent);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void substrateChild_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            CheckBox parent = findElementCheckBox(ReportTemplate.SummaryType.Substrate);
            if (parent != null) updateParentFromChildren(m_substrateChildren, parent);
            updateParentFromChildren(m_elementChildren, elementParent);
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        /// <summary>
        /// Lets the user choose a PNG or JPEG logo. On success it replaces the bitmap and file name
        /// and raises TemplateChanged. If the image fails to load, the exception message is shown
        /// and the current logo is kept.
        /// </summary>
        private void logoBrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // The display text and the pattern list are separated by '|', and the two patterns by
            // ';'.
            dlg.Filter = "Image files (*.png;*.jpg)|*.png;*.jpg";
            dlg.FilterIndex = 0;
            dlg.Title = MasterLocalizationList.SelectImageFile;

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The Bitmap constructor throws for unreadable or non-image files. The catch keeps
                // that from leaving a half-updated state.
                try
                {
                    m_logoBitMap = new Bitmap(dlg.FileName);
                    logoLabel.Text = Path.GetFileName(dlg.FileName);
                    if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
                }
                catch (Exception x)
                {
                    // The label and bitmap are assigned only after the load succeeds, so a failure
                    // leaves both unchanged.
                    MessageBox.Show(x.Message);
                }
            }
        }

        /// <summary>
        /// Updates the grey or black styling and the enabled state of the logo controls, then
        /// reports the change.
        /// </summary>
        private void logoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            updateLogoPanel();
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        private void logoLayoutComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        /// <summary>
        /// Black label text and enabled browse and layout controls when a logo is used. Otherwise
        /// the text is silver and the controls are disabled. Read-only mode keeps both controls
        /// disabled in either case.
        /// </summary>
        private void updateLogoPanel()
        {
            // The colour change shows at a glance whether the chosen file will be included.
            logoLabel.ForeColor = logoCheckBox.Checked ? Color.Black : Color.Silver;
            logoBrowseButton.Enabled = logoCheckBox.Checked && m_canEdit;
            logoLayoutComboBox.Enabled = logoCheckBox.Checked && m_canEdit;
        }

        /// <summary>
        /// Marks every wheel event as handled so the wheel does not cycle the selection of a closed
        /// combo box. The cast relies on WinForms raising MouseWheel with HandledMouseEventArgs.
        /// </summary>
        private void comboBox_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ((System.Windows.Forms.HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Fills the single-scan menu with one item per job scan, in order, and selects the newest
        /// scan. Events are suppressed while it runs.
        /// </summary>
        private void loadScanMenu(Job job)
        {
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            scanComboBox.Items.Clear();
            for (int i = 0; i < job.Scans.Length; ++i)
            {
                string str = makeScanItemString(job, i);
                scanComboBox.Items.Add(str);
            }

            // An empty job leaves the menu empty with no selection.
            if (scanComboBox.Items.Count > 0) scanComboBox.SelectedIndex = scanComboBox.Items.Count - 1;

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Rebuilds the bar-code menu from the job's stored markup. It is hidden and all index
        /// fields are -1 unless the markup has bar-code results. Otherwise it lists "None", the two
        /// trend modes when there is more than one scan, and one entry per scan tagged with its
        /// production flag, and selects the last scan.
        /// </summary>
        private void loadBarCodesMenu(Job job)
        {
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            // Hidden by default, so a job without markup or bar-code results shows no bar-code
            // row.
            barCodesLabel.Hide();
            barCodesComboBox.Hide();
            barCodesComboBox.Items.Clear();
            // -1 for every index makes all bar-code mode comparisons fail until the menu is
            // rebuilt below.
            BARCODE_NONE_INDEX = -1;
            BARCODE_TREND_INDEX = -1;
            BARCODE_TREND_PRODUCTION_INDEX = -1;
            BARCODE_SCAN_INDEX = -1;

            // Job.SpectroXML is the only source of bar-code data. Empty or whitespace markup skips
            // everything.
            if (!String.IsNullOrWhiteSpace(job.SpectroXML))
            {
                MarkupFile file = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                if (file != null && file.BarCodeResults.Count > 0)
                {
                    Region[] barCodeRegions = file.FindRegionsOfType(Zalterix.Vision.Data.Region.RegionType.BarCode);
                    int barCodeCount = barCodeRegions.Length;
                    // Results are stored per scan per bar-code region, so the scan count is
                    // results divided by regions. For example, 6 results and 2 regions give 3
                    // scans. Results without any bar-code region make this a division by zero.
                    int scanCount = file.BarCodeResults.Count / barCodeCount;

                    barCodesLabel.Show();
                    barCodesComboBox.Show();
                    barCodesComboBox.Items.Clear();

                    // The "None" entry is always first, so BARCODE_NONE_INDEX is 0 whenever the
                    // menu is shown.
                    barCodesComboBox.Items.Add("None");
                    BARCODE_NONE_INDEX = barCodesComboBox.Items.Count - 1;
                    // Trend modes need at least two scans. With one scan the only items are "None"
                    // and that scan's entry.
                    if (scanCount > 1)
                    {
                        barCodesComboBox.Items.Add("Trend");
                        BARCODE_TREND_INDEX = barCodesComboBox.Items.Count - 1;
                        barCodesComboBox.Items.Add("Trend (Production Only)");
                        BARCODE_TREND_PRODUCTION_INDEX = barCodesComboBox.Items.Count - 1;
                    }
                    // Set to the item count before any scan entries are added, so it is the
                    // position of the first scan entry: 3 with trend modes, 1 without.
                    BARCODE_SCAN_INDEX = barCodesComboBox.Items.Count;
                    for (int i = 0; i < scanCount; ++i)
                    {
                        // The first result of scan i sits at i times the region count. Its
                        // timestamp and production flag stand for the whole scan.
                        int barCodeIndex = i * barCodeCount;

                        string barCodeDisplayText = string.Empty;
                        if (file.BarCodeResults[barCodeIndex].ClientLastModified.HasValue)
                        {
                            barCodeDisplayText = file.BarCodeResults[barCodeIndex].ClientLastModified.Value.ToString();
                        }

                        // The text after ';' carries the production flag as bool.ToString().
                        // barCodesComboBox_DrawItem strips it for display, and the flag readers
                        // parse it.
                        string str = string.Format(MessageBoxStrings.ScanNumber2, i + 1, barCodeDisplayText) + ";" + file.BarCodeResults[barCodeIndex].IsProduction.ToString();
                        barCodesComboBox.Items.Add(str);
                    }

                    // Defaults to the newest scan's entry, which matches the Single bar-code type
                    // in GetReportTemplate.
                    if (barCodesComboBox.Items.Count > 0) barCodesComboBox.SelectedIndex = barCodesComboBox.Items.Count - 1;
                }
            }

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Fills the trend From menu with every scan except the last and selects the first. The
        /// last scan is left out so at least one scan always remains for To.
        /// </summary>
        private void loadFromScanMenu(Job job)
        {
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            fromComboBox.Items.Clear();
            // The loop bound is Scans.Length - 1, so the item positions equal scan indexes 0 to
            // n-2.
            for (int i = 0; i < job.Scans.Length - 1; ++i)
            {
                string str = makeScanItemString(job, i);
                fromComboBox.Items.Add(str);
            }

            if (fromComboBox.Items.Count > 0) fromComboBox.SelectedIndex = 0;

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Fills the production From menu with every production scan except the last one and
        /// selects the first.
        /// </summary>
        private void loadFromProductionScanMenu(Job job)
        {
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            fromComboBox2.Items.Clear();
            // With fewer than two production scans the menu stays empty.
            for (int i = 0; i < m_productionScanIndexes.Count - 1; ++i)
            {
                int index = m_productionScanIndexes[i];
                string str = makeScanItemString(job, index);
                fromComboBox2.Items.Add(str);
            }

            if (fromComboBox2.Items.Count > 0) fromComboBox2.SelectedIndex = 0;

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Rebuilds the bar-code From list from the job markup: every scan but the last, and only
        /// production scans in production-only mode. It shows the From controls only when there is
        /// more than one scan, and selects the first entry.
        /// </summary>
        private void loadBarCodesFromScanMenu(Job job)
        {
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            // Read before the controls are hidden, so the mode chosen in barCodesComboBox decides
            // the filtering.
            bool productionOnly = barCodesComboBox.SelectedIndex == BARCODE_TREND_PRODUCTION_INDEX;

            barCodesFromLabel.Hide();
            barCodesFromComboBox.Hide();

            if (!String.IsNullOrWhiteSpace(job.SpectroXML))
            {
                MarkupFile file = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                if (file != null && file.BarCodeResults.Count > 0)
                {
                    Region[] barCodeRegions = file.FindRegionsOfType(Zalterix.Vision.Data.Region.RegionType.BarCode);
                    int barCodeCount = barCodeRegions.Length;
                    int scanCount = file.BarCodeResults.Count / barCodeCount;

                    // With one scan there is no range to choose, so the From controls stay hidden.
                    if (scanCount > 1)
                    {
                        barCodesFromLabel.Show();
                        barCodesFromComboBox.Show();
                        barCodesFromComboBox.Items.Clear();

                        // Stops before the last scan, leaving it for the To list, which appends it
                        // separately.
                        for (int i = 0; i < scanCount - 1; ++i)
                        {
                            int barCodeIndex = i * barCodeCount;
                            // Non-production scans are skipped, but item text keeps the original
                            // scan number, so entries stay parseable to their true index.
                            if (productionOnly && !file.BarCodeResults[barCodeIndex].IsProduction) continue;

                            string barCodeDisplayText = string.Empty;
                            if (file.BarCodeResults[barCodeIndex].ClientLastModified.HasValue)
                            {
                                barCodeDisplayText = file.BarCodeResults[barCodeIndex].ClientLastModified.Value.ToString();
                            }

                            // Built the same way as in loadBarCodesMenu, so equal strings in both
                            // menus stand for the same scan.
                            string str = string.Format(MessageBoxStrings.ScanNumber2, i + 1, barCodeDisplayText) + ";" + file.BarCodeResults[barCodeIndex].IsProduction.ToString();
                            barCodesFromComboBox.Items.Add(str);
                        }

                        if (barCodesFromComboBox.Items.Count > 0) barCodesFromComboBox.SelectedIndex = 0;
                    }
                }
            }
            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Builds the display text for a scan: "Scan #N" (1-based), two spaces, and the
        /// client-modified time or else the creation time. Vision jobs also get the user name and,
        /// for positive roll numbers, the roll number and distance. The scan number followed by a
        /// space is the part scanIndexFromMenuItem and GetScanNumber parse back.
        /// </summary>
        private string makeScanItemString(Job job, int scanIndex)
        {
            // The number is 1-based, so scan index 0 shows as "Scan #1".
            string itemText = "Scan #" + (scanIndex + 1).ToString();

            Scan scan = job.Scans[scanIndex];

            DateTime time;
            // The client modification time takes priority over the creation date.
            if (scan.ClientLastModified.HasValue) time = scan.ClientLastModified.Value;
            else time = scan.CreateDate;

            // Two spaces separate the number from the time, which ends the number for the parsers.
            itemText = itemText + "  " + time.ToString();
            // Extra details are added only for vision jobs. Other jobs show just number and time.
            if (job.IsVisionJob)
            {
                if (!String.IsNullOrWhiteSpace(scan.UserName))
                {
                    itemText += "  ";
                    itemText += scan.UserName;
                }
                if (scan.RollNumber > 0)
                {
                    itemText += "  Roll #";
                    itemText += scan.RollNumber.ToString();
                    if (scan.RollDistance_mm >= 0)
                    {
                        itemText += "  ";
                        // Converts millimetres to whole feet (304.8 mm per foot) or whole metres,
                        // rounded. For example, 1524 mm gives 5 ft or 2 m. Distances below zero
                        // are not shown.
                        if (Settings.UserSettings.DistanceAndSpeedUnits == "US") itemText += string.Format("{0:D} ft", (int)Math.Round((scan.RollDistance_mm / 304.8)));
                        else itemText += string.Format("{0:D} m", (int)Math.Round((scan.RollDistance_mm / 1000.0f)));
                    }
                }
            }

            return itemText;
        }

        /// <summary>
        /// Rebuilds the trend To list from every scan after the From selection, copied from
        /// scanComboBox, keeping the previous To when it is still listed and otherwise picking the
        /// newest scan.
        /// </summary>
        private void loadToScanMenu()
        {
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            // Captured before Clear, so the previous choice can be restored when the new list
            // still contains an equal string.
            object o = toComboBox.SelectedItem;
            toComboBox.Items.Clear();
            if (fromComboBox.SelectedIndex > -1)
            {
                // From positions equal scan indexes, so starting at From + 1 lists exactly the
                // later scans, including the last one.
                for (int i = fromComboBox.SelectedIndex + 1; i < scanComboBox.Items.Count; ++i)
                {
                    toComboBox.Items.Add(scanComboBox.Items[i]);
                }
            }
            if (toComboBox.Items.Count > 0)
            {
                // Restoring depends on string equality, which holds because both menus use
                // makeScanItemString for the same scan.
                if (o != null && toComboBox.Items.Contains(o))
                {
                    toComboBox.SelectedItem = o;
                }
                else
                {
                    toComboBox.SelectedIndex = toComboBox.Items.Count - 1;
                }
            }

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Production counterpart of loadToScanMenu: lists every production scan after the selected
        /// production From, then restores the previous To or picks the last one.
        /// </summary>
        private void loadToProductionScanMenu(Job job)
        {
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            object o = toComboBox2.SelectedItem;
            toComboBox2.Items.Clear();
            if (fromComboBox2.SelectedIndex > -1)
            {
                // fromComboBox2 positions equal positions in m_productionScanIndexes, so From + 1
                // starts at the next production scan.
                for (int i = fromComboBox2.SelectedIndex + 1; i < m_productionScanIndexes.Count; ++i)
                {
                    int index = m_productionScanIndexes[i];
                    string str = makeScanItemString(job, index);
                    toComboBox2.Items.Add(str);
                }
            }
            if (toComboBox2.Items.Count > 0)
            {
                if (o != null && toComboBox2.Items.Contains(o))
                {
                    toComboBox2.SelectedItem = o;
                }
                else
                {
                    toComboBox2.SelectedIndex = toComboBox2.Items.Count - 1;
                }
            }

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Returns the position of the last barCodesComboBox entry flagged as production, or -1
        /// when none is. Non-scan entries such as "None" have no ';' and read as false.
        /// </summary>
        private int barCodesFindLastProductionScanIndex()
        {
            int index = -1;
            for (int i = barCodesComboBox.Items.Count - 1; i >= 0; --i)
            {
                bool productionFlag = barCodesScanProductionFlagFromMenuItem(barCodesComboBox.Items[i]);
                if (productionFlag)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Rebuilds the bar-code To list. It takes From entries after the selected one, then
        /// appends the final scan entry from barCodesComboBox, because From lists never include the
        /// last scan. In production-only mode that final entry is the last production scan. The
        /// previous selection is restored if still listed, otherwise the last entry is chosen.
        /// </summary>
        private void loadBarCodesToScanMenu(Job job)
        {
            bool loadingSetting = m_isLoading;
            m_isLoading = true;

            // Captured before Clear so the prior selection can be matched after the rebuild.
            object o = barCodesToComboBox.SelectedItem;
            barCodesToLabel.Hide();
            barCodesToComboBox.Hide();
            barCodesToComboBox.Items.Clear();

            if (barCodesFromComboBox.Items.Count > 0 && barCodesFromComboBox.SelectedIndex > -1)
            {
                // Later From entries are copied as they are, so production filtering already
                // applied to From carries over.
                for (int i = barCodesFromComboBox.SelectedIndex + 1; i < barCodesFromComboBox.Items.Count; ++i)
                {
                    barCodesToComboBox.Items.Add(barCodesFromComboBox.Items[i]);
                }

                // The production mode appends the last production scan's entry, and the other
                // modes append the menu's last entry.
                int index = (barCodesComboBox.SelectedIndex == BARCODE_TREND_PRODUCTION_INDEX) ? barCodesFindLastProductionScanIndex() : barCodesComboBox.Items.Count - 1;
                // A production mode with no production entry adds nothing. The To list can then be
                // empty and stays hidden.
                if (index != -1) barCodesToComboBox.Items.Add(barCodesComboBox.Items[index]);
            }

            if (barCodesToComboBox.Items.Count > 0)
            {
                barCodesToLabel.Show();
                barCodesToComboBox.Show();
                // Matching uses string equality with the items built in loadBarCodesMenu and
                // loadBarCodesFromScanMenu.
                if (o != null && barCodesToComboBox.Items.Contains(o))
                {
                    barCodesToComboBox.SelectedItem = o;
                }
                else
                {
                    barCodesToComboBox.SelectedIndex = barCodesToComboBox.Items.Count - 1;
                }
            }

            m_isLoading = loadingSetting;
        }

        /// <summary>
        /// Owner-draws a scan item: the text, a flag icon for a production scan, and a target icon
        /// for the job's OK sheet. The job is converted to the PelvaNix form on each draw. If that
        /// conversion throws, the error is ignored and only the text is drawn.
        /// </summary>
        private void scansComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox scansCombo = (ComboBox)sender;
            PelvaNix.Job db_job = null;
            try
            {
                if (m_job != null)
                {
                    // The conversion runs on every item paint, and any exception leaves db_job
                    // null, which skips the icons below.
                    db_job = ObjectConverter.NewJobToOldJob(m_job);
                }
            }
            catch (Exception)
            {

            }
            int state = (int)e.State;
            // A row counts as highlighted when it is selected or hot-tracked.
            int selected = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            int focused = (int)DrawItemState.ComboBoxEdit;
            Brush brush = Brushes.Black;
            // White text only for highlighted rows in the open list of an enabled control. The
            // closed edit portion always draws black.
            if ((state & selected) != 0 && (state & focused) == 0 && scansCombo.Enabled) brush = Brushes.White;

            // Background and focus rectangle are drawn only for list rows, so the edit portion
            // keeps the combo box's own background.
            if ((state & focused) == 0) e.DrawBackground();
            if (e.Index >= 0 && e.Index < scansCombo.Items.Count)
            {
                bool drawFlags = true;

                Font font = new Font(e.Font, FontStyle.Regular);
                string text = scansCombo.Items[e.Index].ToString();
                // The scan number is parsed from the item text, so the icons follow the scan named
                // in the text, not the row position.
                int scanIndex = GetScanNumber(text) - 1;
                Rectangle bounds = e.Bounds;
                e.Graphics.DrawString(text, font, brush, bounds);
                // Icons are drawn only when the job has scans and the conversion succeeded.
                if (m_job.Scans != null && m_job.Scans.Length > 0 && db_job != null)
                {
                    int flagSpacing = 20;
                    // Scans that are not make-ready are production scans and get the flag icon.
                    if (!db_job.Scans[scanIndex].IsMakeReady)
                    {
                        bounds = e.Bounds;
                        // 44 minus the 20-pixel spacing puts the 16-pixel flag at Right - 24,
                        // leaving 8 pixels at the right edge.
                        bounds.X = bounds.Right - 44 + flagSpacing;
                        bounds.Width = 16;
                        bounds.Height = 16;
                        // Centres the icon vertically. For example, a 20-pixel row gives a 2-pixel
                        // offset.
                        bounds.Y = bounds.Y + ((e.Bounds.Height - bounds.Height) / 2);
                        e.Graphics.DrawImage(Properties.Resources.flag, bounds);
                    }
                    // The target marks the OK-sheet scan. An OKSheetIndex of -1 means no OK sheet.
                    if (db_job.OKSheetIndex == scanIndex && db_job.OKSheetIndex > -1)
                    {
                        bounds = e.Bounds;
                        // 68 minus 20 puts the target at Right - 48, one 24-pixel slot left of the
                        // flag.
                        bounds.X = bounds.Right - 68 + flagSpacing;
                        bounds.Width = 16;
                        bounds.Height = 16;
                        bounds.Y = bounds.Y + ((e.Bounds.Height - bounds.Height) / 2);
                        e.Graphics.DrawImage(Properties.Resources.target, bounds);
                    }
                }
            }
            // The focus rectangle is drawn after the content so it sits on top, and only for list
            // rows.
            if ((state & focused) == 0) e.DrawFocusRectangle();
        }

        /// <summary>
        /// Owner-draws plain text items with the same highlight colours as the scan menus, without
        /// icons.
        /// </summary>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            int state = (int)e.State;
            int selected = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            int focused = (int)DrawItemState.ComboBoxEdit;
            Brush brush = Brushes.Black;
            if ((state & selected) != 0 && (state & focused) == 0 && comboBox.Enabled) brush = Brushes.White;

            if ((state & focused) == 0) e.DrawBackground();
            if (e.Index >= 0 && e.Index < comboBox.Items.Count)
            {
                bool drawFlags = true;

                Font font = new Font(e.Font, FontStyle.Regular);
                string text = comboBox.Items[e.Index].ToString();
                Rectangle bounds = e.Bounds;
                e.Graphics.DrawString(text, font, brush, bounds);
            }
            if ((state & focused) == 0) e.DrawFocusRectangle();
        }

        /// <summary>
        /// Owner-draws a bar-code item. It shows the text before ';' and, when the suffix reads
        /// true, a 16-pixel flag at the right edge.
        /// </summary>
        private void barCodesComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            int state = (int)e.State;
            int selected = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            int focused = (int)DrawItemState.ComboBoxEdit;
            Brush brush = Brushes.Black;
            if ((state & selected) != 0 && (state & focused) == 0 && comboBox.Enabled) brush = Brushes.White;

            if ((state & focused) == 0) e.DrawBackground();
            if (e.Index >= 0 && e.Index < comboBox.Items.Count)
            {
                Font font = new Font(e.Font, FontStyle.Regular);
                string text = comboBox.Items[e.Index].ToString();
                // The suffix after ';' is the production flag added in loadBarCodesMenu. Items
                // without ';' such as "None" draw unchanged with no flag.
                string[] words = text.Split(';');
                string str = words[0];
                bool productionFlag = false;
                if (words.Length > 1) productionFlag = words[1] == true.ToString();
                Rectangle bounds = e.Bounds;
                e.Graphics.DrawString(str, font, brush, bounds);
                if (productionFlag)
                {
                    bounds = e.Bounds;
                    // Places the flag at Right - 24, the same slot the scan menus use.
                    bounds.X = bounds.Right - 24;
                    bounds.Width = 16;
                    bounds.Height = 16;
                    bounds.Y = bounds.Y + ((e.Bounds.Height - bounds.Height) / 2);
                    e.Graphics.DrawImage(Properties.Resources.flag, bounds);
                }
            }
            if ((state & focused) == 0) e.DrawFocusRectangle();
        }

        /// <summary>
        /// Returns the 1-based number between '#' and the next space, so "Scan #7  ..." gives 7.
        /// Unlike scanIndexFromMenuItem, it throws when the text does not parse.
        /// </summary>
        private int GetScanNumber(string str)
        {
            int numberStart = str.IndexOf("#") + 1;
            int numberEnd = str.IndexOf(" ", numberStart);
            // A missing space after the number makes the length negative and Substring throws.
            return int.Parse(str.Substring(numberStart, numberEnd - numberStart));
        }

        /// <summary>
        /// Turns off repainting the first time it is called and counts nested calls, so only the
        /// outermost ResumeDrawing turns painting back on.
        /// </summary>
        private void SuspendDrawing()
        {
            // Reading Handle creates the window handle if it does not exist yet.
            if (suspendCounter == 0) SendMessage(this.Handle, WM_SETREDRAW, false, 0);
            suspendCounter++;
        }

        /// <summary>
        /// Lowers the counter and, when it reaches zero, re-enables repainting and forces a full
        /// refresh. Each call must match an earlier SuspendDrawing, or the counter goes negative
        /// and drawing stays enabled.
        /// </summary>
        private void ResumeDrawing()
        {
            suspendCounter--;
            if (suspendCounter == 0)
            {
                SendMessage(this.Handle, WM_SETREDRAW, true, 0);
                // Refresh is needed because changes made while redraw was off were never painted.
                this.Refresh();
            }
        }

        /// <summary>
        /// Nesting depth for SuspendDrawing. Zero means drawing is enabled.
        /// </summary>
        private int suspendCounter = 0;
        #endregion

        /// <summary>
        /// Records the job's ColorDrive flag, shows or hides the ColorDrive row, and re-stacks the
        /// rows from the color bar through the element section. The bar-code section is not moved
        /// here. SetJob later repositions it through the element disclosure handler.
        /// </summary>
        private void adjustColorDriveInfo(Job job)
        {
            m_enableColorDrive = job.EnableColorDrive;
            int vPos;

            if (m_enableColorDrive)
            {
                colorDriveInfo.Show();
                // When shown, the color bar starts at the ColorDrive row's bottom, with no added
                // margin.
                vPos = colorDriveInfo.Bottom;
            }
            else
            {
                colorDriveInfo.Hide();
                // When hidden, the color bar takes the ColorDrive row's place under the measure
                // section, open or closed. measInfoDisclosure.Tag must be a bool, which SetJob's
                // earlier collapseAll ensures.
                bool showPanel = (bool)measInfoDisclosure.Tag;
                if (showPanel && m_measInfoChildren != null && m_measInfoChildren.Length > 0)
                    vPos = m_measInfoChildren[m_measInfoChildren.Length - 1].Bottom + measInfoParent.Margin.Vertical;
                else
                    vPos = measInfoParent.Bottom + measInfoParent.Margin.Vertical;
            }

            vPos = adjustColorBarLocation(vPos);
            vPos = adjustScanNotesLocation(vPos);
            vPos = adjustSummaryLocation(vPos);
            vPos = adjustElementLocation(vPos);
        }

        /// <summary>
        /// Reports a single-scan choice made by the user. Programmatic selections made while
        /// loading raise nothing.
        /// </summary>
        private void scanComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (ScanSelectionChanged != null) ScanSelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Selects a scan by 1-based number. For example, 3 selects item 2. Numbers outside 1 to
        /// the item count are ignored. Outside loading, this also raises ScanSelectionChanged
        /// through the menu's handler.
        /// </summary>
        public void SetScanIndex(int scanIndex)
        {
            // A job with no scans has a count of 0, so every value is rejected.
            if (scanIndex < 1 || scanIndex > scanComboBox.Items.Count)
            {
                return; // index out of range
            }
            scanComboBox.SelectedIndex = scanIndex - 1;
        }

        /// <summary>
        /// Reports a switch between Lab and LCh charts as a template change.
        /// </summary>
        private void labLchComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (TemplateChanged != null) TemplateChanged(this, new EventArgs());
        }

        /// <summary>
        /// Disposes the designer's component container when disposing. The generated controls
        /// belong to this.Controls and are disposed by the base class.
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
        /// Designer-generated construction of the fixed controls. It applies localized resources,
        /// sets colours and menu items, and adds each control to this.Controls. It sets each
        /// disclosure button's Tag to an empty string, which the constructor, initControls and
        /// collapseAll replace with a bool before any handle*Disclosure cast runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportTemplateTreeControl));
            this.moreInfoDisclosure = new System.Windows.Forms.Button();
            this.moreInfoParent = new System.Windows.Forms.CheckBox();
            this.elementDisclosure = new System.Windows.Forms.Button();
            this.elementParent = new System.Windows.Forms.CheckBox();
            this.summaryParent = new System.Windows.Forms.CheckBox();
            this.colorBar = new System.Windows.Forms.CheckBox();
            this.genInfoDisclosure = new System.Windows.Forms.Button();
            this.jobFieldsParent = new System.Windows.Forms.CheckBox();
            this.logoDisclosure = new System.Windows.Forms.Button();
            this.logoLayoutComboBox = new System.Windows.Forms.ComboBox();
            this.logoBrowseButton = new System.Windows.Forms.Button();
            this.logoLabel = new System.Windows.Forms.Label();
            this.logoCheckBox = new System.Windows.Forms.CheckBox();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.fromComboBox = new System.Windows.Forms.ComboBox();
            this.fromLabel = new System.Windows.Forms.Label();
            this.toLabel = new System.Windows.Forms.Label();
            this.toComboBox = new System.Windows.Forms.ComboBox();
            this.measInfoDisclosure = new System.Windows.Forms.Button();
            this.measInfoParent = new System.Windows.Forms.CheckBox();
            this.colorDriveInfo = new System.Windows.Forms.CheckBox();
            this.scanNotes = new System.Windows.Forms.CheckBox();
            this.summaryDisclosure = new System.Windows.Forms.Button();
            this.scanComboBox = new System.Windows.Forms.ComboBox();
            this.fromComboBox2 = new System.Windows.Forms.ComboBox();
            this.toComboBox2 = new System.Windows.Forms.ComboBox();
            this.labLchComboBox = new System.Windows.Forms.ComboBox();
            this.barCodesComboBox = new System.Windows.Forms.ComboBox();
            this.barCodesLabel = new System.Windows.Forms.Label();
            this.barCodesToComboBox = new System.Windows.Forms.ComboBox();
            this.barCodesFromComboBox = new System.Windows.Forms.ComboBox();
            this.barCodesToLabel = new System.Windows.Forms.Label();
            this.barCodesFromLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // moreInfoDisclosure
            // 
            this.moreInfoDisclosure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.moreInfoDisclosure.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.moreInfoDisclosure.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.moreInfoDisclosure, "moreInfoDisclosure");
            this.moreInfoDisclosure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.moreInfoDisclosure.Image = global::telraLor.Properties.Resources.disclosure_closed;
            this.moreInfoDisclosure.Name = "moreInfoDisclosure";
            this.moreInfoDisclosure.Tag = "";
            this.moreInfoDisclosure.UseVisualStyleBackColor = true;
            // 
            // moreInfoParent
            // 
            resources.ApplyResources(this.moreInfoParent, "moreInfoParent");
            this.moreInfoParent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.moreInfoParent.ForeColor = System.Drawing.Color.Black;
            this.moreInfoParent.Name = "moreInfoParent";
            this.moreInfoParent.UseVisualStyleBackColor = true;
            // 
            // elementDisclosure
            // 
            this.elementDisclosure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.elementDisclosure.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.elementDisclosure.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.elementDisclosure, "elementDisclosure");
            this.elementDisclosure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.elementDisclosure.Image = global::telraLor.Properties.Resources.disclosure_closed;
            this.elementDisclosure.Name = "elementDisclosure";
            this.elementDisclosure.Tag = "";
            this.elementDisclosure.UseVisualStyleBackColor = true;
            // 
            // elementParent
            // 
            resources.ApplyResources(this.elementParent, "elementParent");
            this.elementParent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.elementParent.ForeColor = System.Drawing.Color.Black;
            this.elementParent.Name = "elementParent";
            this.elementParent.UseVisualStyleBackColor = true;
            // 
            // summaryParent
            // 
            resources.ApplyResources(this.summaryParent, "summaryParent");
            this.summaryParent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.summaryParent.ForeColor = System.Drawing.Color.Black;
            this.summaryParent.Name = "summaryParent";
            this.summaryParent.UseVisualStyleBackColor = true;
            // 
            // colorBar
            // 
            resources.ApplyResources(this.colorBar, "colorBar");
            this.colorBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.colorBar.ForeColor = System.Drawing.Color.Black;
            this.colorBar.Name = "colorBar";
            this.colorBar.UseVisualStyleBackColor = true;
            // 
            // genInfoDisclosure
            // 
            this.genInfoDisclosure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.genInfoDisclosure.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.genInfoDisclosure.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.genInfoDisclosure, "genInfoDisclosure");
            this.genInfoDisclosure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.genInfoDisclosure.Image = global::telraLor.Properties.Resources.disclosure_closed;
            this.genInfoDisclosure.Name = "genInfoDisclosure";
            this.genInfoDisclosure.Tag = "";
            this.genInfoDisclosure.UseVisualStyleBackColor = true;
            // 
            // jobFieldsParent
            // 
            resources.ApplyResources(this.jobFieldsParent, "jobFieldsParent");
            this.jobFieldsParent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobFieldsParent.ForeColor = System.Drawing.Color.Black;
            this.jobFieldsParent.Name = "jobFieldsParent";
            this.jobFieldsParent.UseVisualStyleBackColor = true;
            // 
            // logoDisclosure
            // 
            this.logoDisclosure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.logoDisclosure.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.logoDisclosure.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.logoDisclosure, "logoDisclosure");
            this.logoDisclosure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.logoDisclosure.Image = global::telraLor.Properties.Resources.disclosure_closed;
            this.logoDisclosure.Name = "logoDisclosure";
            this.logoDisclosure.Tag = "";
            this.logoDisclosure.UseVisualStyleBackColor = true;
            // 
            // logoLayoutComboBox
            // 
            resources.ApplyResources(this.logoLayoutComboBox, "logoLayoutComboBox");
            this.logoLayoutComboBox.BackColor = System.Drawing.Color.White;
            this.logoLayoutComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.logoLayoutComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.logoLayoutComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.logoLayoutComboBox.FormattingEnabled = true;
            this.logoLayoutComboBox.Items.AddRange(new object[] {
            resources.GetString("logoLayoutComboBox.Items"),
            resources.GetString("logoLayoutComboBox.Items1"),
            resources.GetString("logoLayoutComboBox.Items2")});
            this.logoLayoutComboBox.Name = "logoLayoutComboBox";
            // 
            // logoBrowseButton
            // 
            resources.ApplyResources(this.logoBrowseButton, "logoBrowseButton");
            this.logoBrowseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.logoBrowseButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.logoBrowseButton.FlatAppearance.BorderSize = 0;
            this.logoBrowseButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.logoBrowseButton.Image = global::telraLor.Properties.Resources.edit_22x22;
            this.logoBrowseButton.Name = "logoBrowseButton";
            this.logoBrowseButton.TabStop = false;
            this.logoBrowseButton.UseVisualStyleBackColor = true;
            // 
            // logoLabel
            // 
            resources.ApplyResources(this.logoLabel, "logoLabel");
            this.logoLabel.AutoEllipsis = true;
            this.logoLabel.BackColor = System.Drawing.Color.Transparent;
            this.logoLabel.ForeColor = System.Drawing.Color.Gray;
            this.logoLabel.Name = "logoLabel";
            // 
            // logoCheckBox
            // 
            resources.ApplyResources(this.logoCheckBox, "logoCheckBox");
            this.logoCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.logoCheckBox.ForeColor = System.Drawing.Color.Black;
            this.logoCheckBox.Name = "logoCheckBox";
            this.logoCheckBox.UseVisualStyleBackColor = true;
            // 
            // typeComboBox
            // 
            resources.ApplyResources(this.typeComboBox, "typeComboBox");
            this.typeComboBox.BackColor = System.Drawing.Color.White;
            this.typeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.Items.AddRange(new object[] {
            resources.GetString("typeComboBox.Items"),
            resources.GetString("typeComboBox.Items1"),
            resources.GetString("typeComboBox.Items2"),
            resources.GetString("typeComboBox.Items3")});
            this.typeComboBox.Name = "typeComboBox";
            // 
            // fromComboBox
            // 
            resources.ApplyResources(this.fromComboBox, "fromComboBox");
            this.fromComboBox.BackColor = System.Drawing.Color.White;
            this.fromComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.fromComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fromComboBox.FormattingEnabled = true;
            this.fromComboBox.Name = "fromComboBox";
            this.fromComboBox.SelectedIndexChanged += new System.EventHandler(this.fromComboBox_SelectedIndexChanged);
            // 
            // fromLabel
            // 
            resources.ApplyResources(this.fromLabel, "fromLabel");
            this.fromLabel.Name = "fromLabel";
            // 
            // toLabel
            // 
            resources.ApplyResources(this.toLabel, "toLabel");
            this.toLabel.Name = "toLabel";
            // 
            // toComboBox
            // 
            resources.ApplyResources(this.toComboBox, "toComboBox");
            this.toComboBox.BackColor = System.Drawing.Color.White;
            this.toComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.toComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toComboBox.FormattingEnabled = true;
            this.toComboBox.Name = "toComboBox";
            this.toComboBox.SelectedIndexChanged += new System.EventHandler(this.toComboBox_SelectedIndexChanged);
            // 
            // measInfoDisclosure
            // 
            this.measInfoDisclosure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.measInfoDisclosure.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.measInfoDisclosure.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.measInfoDisclosure, "measInfoDisclosure");
            this.measInfoDisclosure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.measInfoDisclosure.Image = global::telraLor.Properties.Resources.disclosure_closed;
            this.measInfoDisclosure.Name = "measInfoDisclosure";
            this.measInfoDisclosure.Tag = "";
            this.measInfoDisclosure.UseVisualStyleBackColor = true;
            // 
            // measInfoParent
            // 
            resources.ApplyResources(this.measInfoParent, "measInfoParent");
            this.measInfoParent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.measInfoParent.ForeColor = System.Drawing.Color.Black;
            this.measInfoParent.Name = "measInfoParent";
            this.measInfoParent.UseVisualStyleBackColor = true;
            // 
            // colorDriveInfo
            // 
            resources.ApplyResources(this.colorDriveInfo, "colorDriveInfo");
            this.colorDriveInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.colorDriveInfo.ForeColor = System.Drawing.Color.Black;
            this.colorDriveInfo.Name = "colorDriveInfo";
            this.colorDriveInfo.UseVisualStyleBackColor = true;
            // 
            // scanNotes
            // 
            this.scanNotes.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.scanNotes, "scanNotes");
            this.scanNotes.ForeColor = System.Drawing.Color.Black;
            this.scanNotes.Name = "scanNotes";
            this.scanNotes.UseVisualStyleBackColor = true;
            // 
            // summaryDisclosure
            // 
            this.summaryDisclosure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.summaryDisclosure.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.summaryDisclosure.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.summaryDisclosure, "summaryDisclosure");
            this.summaryDisclosure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.summaryDisclosure.Image = global::telraLor.Properties.Resources.disclosure_closed;
            this.summaryDisclosure.Name = "summaryDisclosure";
            this.summaryDisclosure.Tag = "";
            this.summaryDisclosure.UseVisualStyleBackColor = true;
            // 
            // scanComboBox
            // 
            resources.ApplyResources(this.scanComboBox, "scanComboBox");
            this.scanComboBox.BackColor = System.Drawing.Color.White;
            this.scanComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.scanComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scanComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.scanComboBox.FormattingEnabled = true;
            this.scanComboBox.Name = "scanComboBox";
            this.scanComboBox.SelectedIndexChanged += new System.EventHandler(this.scanComboBox_SelectedIndexChanged);
            // 
            // fromComboBox2
            // 
            resources.ApplyResources(this.fromComboBox2, "fromComboBox2");
            this.fromComboBox2.BackColor = System.Drawing.Color.White;
            this.fromComboBox2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.fromComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fromComboBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.fromComboBox2.FormattingEnabled = true;
            this.fromComboBox2.Name = "fromComboBox2";
            // 
            // toComboBox2
            // 
            resources.ApplyResources(this.toComboBox2, "toComboBox2");
            this.toComboBox2.BackColor = System.Drawing.Color.White;
            this.toComboBox2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.toComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toComboBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.toComboBox2.FormattingEnabled = true;
            this.toComboBox2.Name = "toComboBox2";
            // 
            // labLchComboBox
            // 
            resources.ApplyResources(this.labLchComboBox, "labLchComboBox");
            this.labLchComboBox.BackColor = System.Drawing.Color.White;
            this.labLchComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.labLchComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.labLchComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.labLchComboBox.FormattingEnabled = true;
            this.labLchComboBox.Items.AddRange(new object[] {
            resources.GetString("labLchComboBox.Items"),
            resources.GetString("labLchComboBox.Items1")});
            this.labLchComboBox.Name = "labLchComboBox";
            // 
            // barCodesComboBox
            // 
            resources.ApplyResources(this.barCodesComboBox, "barCodesComboBox");
            this.barCodesComboBox.BackColor = System.Drawing.Color.White;
            this.barCodesComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.barCodesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.barCodesComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.barCodesComboBox.FormattingEnabled = true;
            this.barCodesComboBox.Items.AddRange(new object[] {
            resources.GetString("barCodesComboBox.Items"),
            resources.GetString("barCodesComboBox.Items1")});
            this.barCodesComboBox.Name = "barCodesComboBox";
            // 
            // barCodesLabel
            // 
            resources.ApplyResources(this.barCodesLabel, "barCodesLabel");
            this.barCodesLabel.ForeColor = System.Drawing.Color.Black;
            this.barCodesLabel.Name = "barCodesLabel";
            // 
            // barCodesToComboBox
            // 
            resources.ApplyResources(this.barCodesToComboBox, "barCodesToComboBox");
            this.barCodesToComboBox.BackColor = System.Drawing.Color.White;
            this.barCodesToComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.barCodesToComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.barCodesToComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.barCodesToComboBox.FormattingEnabled = true;
            this.barCodesToComboBox.Name = "barCodesToComboBox";
            // 
            // barCodesFromComboBox
            // 
            resources.ApplyResources(this.barCodesFromComboBox, "barCodesFromComboBox");
            this.barCodesFromComboBox.BackColor = System.Drawing.Color.White;
            this.barCodesFromComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.barCodesFromComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.barCodesFromComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.barCodesFromComboBox.FormattingEnabled = true;
            this.barCodesFromComboBox.Name = "barCodesFromComboBox";
            // 
            // barCodesToLabel
            // 
            resources.ApplyResources(this.barCodesToLabel, "barCodesToLabel");
            this.barCodesToLabel.Name = "barCodesToLabel";
            // 
            // barCodesFromLabel
            // 
            resources.ApplyResources(this.barCodesFromLabel, "barCodesFromLabel");
            this.barCodesFromLabel.Name = "barCodesFromLabel";
            // 
            // ReportTemplateTreeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.barCodesToComboBox);
            this.Controls.Add(this.barCodesFromComboBox);
            this.Controls.Add(this.barCodesToLabel);
            this.Controls.Add(this.barCodesFromLabel);
            this.Controls.Add(this.barCodesLabel);
            this.Controls.Add(this.barCodesComboBox);
            this.Controls.Add(this.labLchComboBox);
            this.Controls.Add(this.summaryDisclosure);
            this.Controls.Add(this.scanNotes);
            this.Controls.Add(this.colorDriveInfo);
            this.Controls.Add(this.measInfoDisclosure);
            this.Controls.Add(this.measInfoParent);
            this.Controls.Add(this.toLabel);
            this.Controls.Add(this.fromLabel);
            this.Controls.Add(this.moreInfoDisclosure);
            this.Controls.Add(this.moreInfoParent);
            this.Controls.Add(this.elementDisclosure);
            this.Controls.Add(this.elementParent);
            this.Controls.Add(this.summaryParent);
            this.Controls.Add(this.colorBar);
            this.Controls.Add(this.genInfoDisclosure);
            this.Controls.Add(this.jobFieldsParent);
            this.Controls.Add(this.logoDisclosure);
            this.Controls.Add(this.logoLayoutComboBox);
            this.Controls.Add(this.logoBrowseButton);
            this.Controls.Add(this.logoLabel);
            this.Controls.Add(this.logoCheckBox);
            this.Controls.Add(this.typeComboBox);
            this.Controls.Add(this.scanComboBox);
            this.Controls.Add(this.toComboBox2);
            this.Controls.Add(this.toComboBox);
            this.Controls.Add(this.fromComboBox2);
            this.Controls.Add(this.fromComboBox);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "ReportTemplateTreeControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
