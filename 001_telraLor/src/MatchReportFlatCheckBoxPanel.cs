/*
 * Collects a report's settings from the user: report type, the scan or sample sets it covers, a
 * logo, and which report sections to include. SetJob fills the production index lists and the
 * scan, range and production-range combo boxes from a job. LoadReportTemplate pushes a template
 * into the controls, and GetReportTemplate reads them back into the last loaded template or a new
 * one. The selected type decides which pickers show and how SelectedScanIndexes builds its result.
 * While code is changing controls, m_isLoading is raised so change handlers skip their work and
 * raise neither TemplateChanged nor ScanSelectionChanged; each method restores the earlier value,
 * so nested calls leave it raised.
 */
using Zalterix.Object;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using Zalterix.CommonControls;

namespace telraLor 
{
    public partial class MatchReportFlatCheckBoxPanel : UserControl
    {
        #region --- fields
        /// <summary>
        /// Logo image that GetReportTemplate returns when the logo box is checked. It is set from
        /// the default logo file, from a loaded template, or from the browse dialog.
        /// </summary>
        Bitmap m_logoBitMap = null;
        string m_logoFilePath = string.Empty;
        /// <summary>
        /// Positions of scans whose IsMakeReady is false, filled by SetJob for non-spot jobs. The
        /// entries of fromComboBox2/toComboBox2 follow the order of this list. The constructor
        /// creates it empty.
        /// </summary>
        List<int> m_productionScanIndexes = null;
        /// <summary>
        /// Production sample set indexes, assigned by SetJob only when the job is a spot job and
        /// null before that. UpdateTypeComboboxOptions, the production range menus and the
        /// average-production branch of SelectedScanIndexes all read it.
        /// </summary>
        List<int> m_productionSampleSetIndexes = null;
        /// <summary>
        /// The designer's type options, copied in the constructor. Options are removed from
        /// typeComboBox by object reference, so this copy still finds each option by its designer
        /// position after removals.
        /// </summary>
        object[] m_typeOptions = null;
        /// <summary>
        /// Template given to the last LoadReportTemplate call. When it is set, GetReportTemplate
        /// writes into this same object instead of a new one.
        /// </summary>
        ReportTemplate m_reportTemplate = null;
        bool m_isLoading = false;
        Zalterix.Object.Job m_job = null;
        /// <summary>
        /// Current position of each report type in typeComboBox. They start in designer order, 0 to
        /// 3. UpdateTypeComboboxOptions and loadTypeMenu reassign them when options are removed,
        /// using -1 for a type that is no longer listed. Removing an option shifts the later ones
        /// down: without trend production, average production moves from 3 to 2.
        /// </summary>
        int SINGLE_TYPE_INDEX = 0;
        int TREND_TYPE_INDEX = 1;
        int TREND_PRODUCTION_TYPE_INDEX = 2;
        int AVERAGE_PRODUCTION_TYPE_INDEX = 3;

        /// <summary>
        /// TemplateChanged follows user changes to the type, logo or section check boxes;
        /// ScanSelectionChanged follows user changes to any scan picker.
        /// </summary>
        public event EventHandler TemplateChanged = null;
        public event EventHandler ScanSelectionChanged = null;
        #endregion

        #region --- constructor
        /// <summary>
        /// Copies the type options before anything can remove them, loads the default logo, and
        /// selects the single type. Only after that does it attach the handlers, so this setup
        /// raises no events.
        /// </summary>
        public MatchReportFlatCheckBoxPanel()
        {
            InitializeComponent();

            m_productionScanIndexes = new List<int>();
            // Taken while every designer option is still listed, so each array position matches
            // the original type order.
            m_typeOptions = new object[typeComboBox.Items.Count];
            for (int i = 0; i < m_typeOptions.Length; i++)
                m_typeOptions[i] = typeComboBox.Items[i];

            this.DoubleBuffered = true;
            
            initLogoControls();

            // Set before the handler below is attached, so this initial choice runs no type-change
            // logic and raises no TemplateChanged.
            typeComboBox.SelectedIndex = SINGLE_TYPE_INDEX; 
            typeComboBox.SelectedIndexChanged += new EventHandler(typeComboBox_SelectedIndexChanged);
            typeComboBox.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            logoLayoutComboBox.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            scanComboBox.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            scanComboBox.SelectedIndexChanged += new EventHandler(scanComboBox_SelectedIndexChanged);
            // Owner drawing lets scansComboBox_DrawItem add a flag icon to entries; the same
            // handler draws the single, range and production-range boxes.
            scanComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            scanComboBox.DrawItem += new DrawItemEventHandler(scansComboBox_DrawItem);
            fromComboBox.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            fromComboBox.SelectedIndexChanged += new EventHandler(fromComboBox_SelectedIndexChanged);
            fromComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            fromComboBox.DrawItem += new DrawItemEventHandler(scansComboBox_DrawItem);
            toComboBox.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            toComboBox.SelectedIndexChanged += new EventHandler(toComboBox_SelectedIndexChanged);
            toComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            toComboBox.DrawItem += new DrawItemEventHandler(scansComboBox_DrawItem);
            fromComboBox2.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            // The production range boxes share the plain range handlers. Those handlers pick the
            // partner box from the current type, so they work for both pairs.
            fromComboBox2.SelectedIndexChanged += new EventHandler(fromComboBox_SelectedIndexChanged);
            fromComboBox2.DrawMode = DrawMode.OwnerDrawFixed;
            fromComboBox2.DrawItem += new DrawItemEventHandler(scansComboBox_DrawItem);
            toComboBox2.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            toComboBox2.SelectedIndexChanged += new EventHandler(toComboBox_SelectedIndexChanged);
            toComboBox2.DrawMode = DrawMode.OwnerDrawFixed;
            toComboBox2.DrawItem += new DrawItemEventHandler(scansComboBox_DrawItem);
            genInfoParent.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            measInfoParent.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            scanNotes.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            summaryParent.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            elementParent.CheckedChanged += new EventHandler(checkBox_CheckedChanged);

            SelectingLogo = false;
        }

        /// <summary>
        /// Keeps a trend range in order. When the new start is at or past the current end, the end
        /// is moved past the start, and ScanSelectionChanged is raised either way. For trend
        /// production, skipIndex walks forward to the next production scan index or until it
        /// reaches the to box's item count minus one. Example: start 4, end 3, production scans
        /// {2,6,9}: skipIndex goes 5, then 6, and stops. If no item carries that index, the last to
        /// entry is selected.
        /// </summary>
        void fromComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            if (isTrendSelected())
            {
                var fromCB = sender as System.Windows.Forms.ComboBox;
                int prevIndex = scanIndexFromMenuItem(fromCB.SelectedItem);
                var toCB = typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX ? toComboBox2 : toComboBox;
                int nextIndex = scanIndexFromMenuItem(toCB.SelectedItem);
                if (nextIndex <= prevIndex)
                {
                    // Raised so that moving the end does not re-enter
                    // toComboBox_SelectedIndexChanged and start a second correction.
                    m_isLoading = true;
                    int skipIndex = prevIndex + 1;
                    if (typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX)
                    {
                        while (!m_productionScanIndexes.Contains(skipIndex) && skipIndex < toCB.Items.Count - 1)
                            skipIndex++;
                    }
                    // The matching item is searched for in fromCB by decoded scan index and then
                    // assigned to toCB.
                    var atMenuItem = menuItemFromScanIndex(fromCB, skipIndex);
                    if (atMenuItem != null)
                        toCB.SelectedItem = atMenuItem;
                    else
                        toCB.SelectedIndex = toCB.Items.Count - 1;
                    m_isLoading = false;
                }
            }
            if (ScanSelectionChanged != null)
                ScanSelectionChanged(this, new EventArgs());
        }


        /// <summary>
        /// Compares the selected position with the current trend positions, which follow any option
        /// removal.
        /// </summary>
        public bool isTrendSelected()
        {
            return typeComboBox.SelectedIndex == TREND_TYPE_INDEX || typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX;
        }


        /// <summary>
        /// Mirror of the start handler. When the new end is at or before the start, the start moves
        /// to the scan just before the end. For trend production, skipIndex walks backward to the
        /// nearest production scan index, stopping at 0. Example: end set to 5 with production
        /// scans {2,6}: skipIndex goes 4, 3, 2 and stops at 2. If no item carries that index, the
        /// first from entry is selected.
        /// </summary>
        void toComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            if (isTrendSelected())
            {
                var toCB = sender as System.Windows.Forms.ComboBox;
                int nextIndex = scanIndexFromMenuItem(toCB.SelectedItem);
                var fromCB = typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX ? fromComboBox2 : fromComboBox;
                int prevIndex = scanIndexFromMenuItem(fromCB.SelectedItem);
                if (nextIndex <= prevIndex)
                {
                    // Raised so that moving the start does not re-enter
                    // fromComboBox_SelectedIndexChanged.
                    m_isLoading = true;
                    int skipIndex = nextIndex - 1;
                    if (typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX)
                    {
                        while (!m_productionScanIndexes.Contains(skipIndex) && skipIndex > 0)
                            skipIndex--;
                    }
                    var atMenuItem = menuItemFromScanIndex(fromCB, skipIndex);
                    if (atMenuItem != null)
                        fromCB.SelectedItem = atMenuItem;
                    else
                        fromCB.SelectedIndex = 0;
                    m_isLoading = false;
                }
            }
            if (ScanSelectionChanged != null)
                ScanSelectionChanged(this, new EventArgs());
        }       

        /// <summary>
        /// Linear search that returns the first item whose decoded scan index equals scanIndex. It
        /// returns null when nothing matches, including when the box is empty.
        /// </summary>
        object menuItemFromScanIndex(System.Windows.Forms.ComboBox cbox, int scanIndex)
        {
            foreach (object menuItem in cbox.Items)
            {
                int index = scanIndexFromMenuItem(menuItem);
                if (index == scanIndex)
                    return menuItem;
            }
            return null;
        }

        /// <summary>
        /// Decodes a zero-based scan index from a combo item. A ScanMenuItem gives its Index
        /// directly, and null gives -1. Any other item is read as a string: the digits after the
        /// first '#' up to the next space are parsed and reduced by one, so "#12 ..." yields 11.
        /// Text that does not parse yields -1.
        /// </summary>
        int scanIndexFromMenuItem(object menuItem)
        {
            if (menuItem == null)
                return -1;

            var scanMenu = menuItem as ScanMenuItem;
            if (scanMenu != null)
                return scanMenu.Index;

            var str = (menuItem as string);
            // IndexOf returns -1 when there is no '#', so startIndex becomes 0 and parsing starts
            // at the beginning of the string.
            int startIndex = str.IndexOf('#') + 1;
            int length = str.Substring(startIndex).IndexOf(' ');
            int retVal = 0;
            if (!int.TryParse(str.Substring(startIndex, length), out retVal))
                return -1;

            // Labels count from 1 while scan indexes start at 0.
            return retVal - 1;
        }
        #endregion

        /// <summary>
        /// Builds the scan indexes that the current type covers, in ascending order. When the start
        /// index is past the end index, the range loops add nothing and the array is empty.
        /// </summary>
        public int[] SelectedScanIndexes
        {
            get
            {
                List<int> indexes = new List<int>();
                // Plain trend includes every index from start to end: from 2 to 5 gives [2,3,4,5].
                if (typeComboBox.SelectedIndex == TREND_TYPE_INDEX)
                {
                    int startIndex = scanIndexFromMenuItem(fromComboBox.SelectedItem);
                    int endIndex = scanIndexFromMenuItem(toComboBox.SelectedItem);
                    for (int i = startIndex; i <= endIndex; i++)
                        indexes.Add(i);
                }
                else if (typeComboBox.SelectedIndex == TREND_PRODUCTION_TYPE_INDEX)
                {
                    int startIndex = scanIndexFromMenuItem(fromComboBox2.SelectedItem);
                    int endIndex = scanIndexFromMenuItem(toComboBox2.SelectedItem);
                    // Spot jobs filter by sample set indexes and other jobs by production scan
                    // indexes. Example: range 2..8 with production {3,6,9} gives [3,6].
                    var productionIndexes = (m_job != null && m_job.IsSpotJob) ? m_productionSampleSetIndexes : m_productionScanIndexes;
                    for (int i = startIndex; i <= endIndex; i++)
                    {
                        if (productionIndexes.Contains(i))
                            indexes.Add(i);
                    }    
                }
                else if (typeComboBox.SelectedIndex == AVERAGE_PRODUCTION_TYPE_INDEX)
                {
                    // Average production ignores the pickers and takes every production sample set
                    // index.
                    foreach (var i in m_productionSampleSetIndexes)
                        indexes.Add(i);
                }
                else
                {
                    // The position is used directly as the index because loadScanMenu adds one
                    // entry per scan or set, in order. No selection gives -1.
                    indexes.Add(scanComboBox.SelectedIndex);
                }

                return indexes.ToArray();
            }
        }

        /// <summary>
        /// Removes the production types the sample-set count cannot support, then recomputes the
        /// type positions. Average production needs at least one production sample set and trend
        /// production at least two. Example with one set: average (position 3) is removed, and
        /// trend production is removed too because three options remain, which is more than two;
        /// the positions become 0, 1, -1, -1. With two or more sets nothing is removed.
        /// </summary>
        internal void UpdateTypeComboboxOptions(Zalterix.Object.Job job)
        {
            bool hasTrendProduction = true;
            bool hasAverageProduction = true;

            if (m_productionSampleSetIndexes.Count < 1)
            {
                if (AVERAGE_PRODUCTION_TYPE_INDEX > -1 && AVERAGE_PRODUCTION_TYPE_INDEX < typeComboBox.Items.Count
                    && typeComboBox.Items.Contains(typeComboBox.Items[AVERAGE_PRODUCTION_TYPE_INDEX]))
                {
                    // Removal is by the designer's option object, so it does not depend on where
                    // that option currently sits in the list.
                    typeComboBox.Items.Remove(m_typeOptions[AVERAGE_PRODUCTION_TYPE_INDEX]);
                    hasAverageProduction = false;
                }
            }

            if (m_productionSampleSetIndexes.Count < 2)
            {
                if (typeComboBox.Items.Count > 2)
                {
                    typeComboBox.Items.Remove(m_typeOptions[TREND_PRODUCTION_TYPE_INDEX]);
                    hasTrendProduction = false;
                }
            }

            // Positions are rebuilt from the flags. Average production takes 3 when trend
            // production is still listed, 2 when it was removed, and -1 when average production
            // itself was removed.
            SINGLE_TYPE_INDEX = 0;
            TREND_TYPE_INDEX = 1;
            TREND_PRODUCTION_TYPE_INDEX = hasTrendProduction ? 2 : -1;
            if (hasTrendProduction && hasAverageProduction)
                AVERAGE_PRODUCTION_TYPE_INDEX = 3;
            else if (!hasTrendProduction && hasAverageProduction)
                AVERAGE_PRODUCTION_TYPE_INDEX = 2;
            else
                AVERAGE_PRODUCTION_TYPE_INDEX = -1;
        }
       
        #region --- funcs
        /// <summary>
        /// Shows only the pickers the type uses and resets their selection to the default range.
        /// checkPanel is moved below the last visible picker, keeping the gap that separates
        /// typeComboBox from seperatorLine1. Example: if that gap is 8 pixels, the panel sits 8
        /// pixels under the picker. The flag is raised so these resets raise no events.
        /// </summary>
        void updateScanSelectionForType(int typeIndex)
        {
            var prevLoadingMode = m_isLoading;
            m_isLoading = true;

            if (typeIndex == SINGLE_TYPE_INDEX)
            {
                fromLabel.Hide();
                toLabel.Hide();
                fromComboBox.Hide();
                toComboBox.Hide();
                fromComboBox2.Hide();
                toComboBox2.Hide();
                scanComboBox.Show();
                checkPanel.Top = scanComboBox.Bottom + (seperatorLine1.Top - typeComboBox.Bottom);
                showSampleNotes();
                // Single type defaults to the newest scan or set.
                scanComboBox.SelectedIndex = scanComboBox.Items.Count - 1;
            }
            else if (typeIndex == TREND_TYPE_INDEX)
            {
                scanComboBox.Hide();
                fromComboBox2.Hide();
                toComboBox2.Hide();
                fromLabel.Show();
                toLabel.Show();
                fromComboBox.Show();
                toComboBox.Show();
                checkPanel.Top = toComboBox.Bottom + (seperatorLine1.Top - typeComboBox.Bottom);
                hideSampleNotes();
                fromComboBox.SelectedIndex = 0;
                // The to list depends on the from selection, so it is rebuilt only after from is
                // reset to the first entry.
                loadToScanMenu();
                toComboBox.SelectedIndex = toComboBox.Items.Count - 1;
            }
            else if (typeIndex == TREND_PRODUCTION_TYPE_INDEX)
            {
                scanComboBox.Hide();
                fromComboBox.Hide();
                toComboBox.Hide();
                fromLabel.Show();
                toLabel.Show();
                fromComboBox2.Show();
                toComboBox2.Show();
                checkPanel.Top = toComboBox2.Bottom + (seperatorLine1.Top - typeComboBox.Bottom);
                hideSampleNotes();              
                // The production boxes can be empty, and setting index 0 on an empty ComboBox
                // throws, hence the checks here and below.
                if (fromComboBox2.Items.Count > 0)
                    fromComboBox2.SelectedIndex = 0;
                loadToProductionScanMenu(m_job);
                if (toComboBox2.Items.Count > 0)
                    toComboBox2.SelectedIndex = toComboBox2.Items.Count - 1;
            }
            else if (typeIndex == AVERAGE_PRODUCTION_TYPE_INDEX)
            {
                scanComboBox.Hide();
                fromLabel.Hide();
                toLabel.Hide();
                fromComboBox.Hide();
                toComboBox.Hide();
                fromComboBox2.Hide();
                toComboBox2.Hide();
                // Average production shows no picker, so the panel moves up to the separator line.
                checkPanel.Top = seperatorLine1.Top;                  
                hideSampleNotes();
            }
            // Restores the earlier value instead of false, so a caller that had already raised the
            // flag keeps it raised.
            m_isLoading = prevLoadingMode;         
        }

        /// <summary>
        /// Shows the scan notes box and stacks the summary and element boxes below it, one vertical
        /// margin apart.
        /// </summary>
        void showSampleNotes()
        {
            scanNotes.Show();
            summaryParent.Top = scanNotes.Bottom + scanNotes.Margin.Vertical;
            elementParent.Top = summaryParent.Bottom + summaryParent.Margin.Vertical;
        }

        /// <summary>
        /// Hides the scan notes box and moves the summary box into its slot; the element box
        /// follows under the summary box.
        /// </summary>
        void hideSampleNotes()
        {
            scanNotes.Hide();
            summaryParent.Top = scanNotes.Top;
            elementParent.Top = summaryParent.Bottom + summaryParent.Margin.Vertical;
        }

        /// <summary>
        /// Runs only for user changes. updateTrendControls runs after updateScanSelectionForType
        /// because the show/hide notes step places summaryParent first, and elementParent is then
        /// positioned relative to it.
        /// </summary>
        void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            updateScanSelectionForType(typeComboBox.SelectedIndex);
            updateTrendControls(); 
            if (TemplateChanged != null)
                TemplateChanged(this, new EventArgs());
        }

        /// <summary>
        /// Trend types hide the summary box and move the element box into its place; other types
        /// show it again. The summary box keeps its Checked state while hidden, so
        /// GetReportTemplate still writes summary items from it.
        /// </summary>
        void updateTrendControls()
        {
            var prevLoadingMode = m_isLoading;
            m_isLoading = true;
            var trend = isTrendSelected();
            if (trend)
            {
                summaryParent.Hide();
                elementParent.Top = summaryParent.Top;
            }
            else
            {
                summaryParent.Show();
                elementParent.Top = summaryParent.Bottom + summaryParent.Margin.Vertical;
            }
            m_isLoading = prevLoadingMode;
        }

        /// <summary>
        /// Maps the template's type onto the current type position, lays out the pickers, copies
        /// the logo and section settings, and then fixes summary visibility. The whole run happens
        /// under m_isLoading, so no events fire. A null template selects the single type and leaves
        /// the other controls as they were.
        /// </summary>
        public void LoadReportTemplate(ReportTemplate template)
        {
            var prevLoadingMode = m_isLoading;
            m_isLoading = true;

            m_reportTemplate = template; //need this to finish gathering when completing GetReportTemplate
            if (template == null)
                typeComboBox.SelectedIndex = SINGLE_TYPE_INDEX;
            else
            {
                // A type value at or past the number of designer options, or one whose option is
                // no longer listed, falls back to the single type.
                if ((int)template.Type < m_typeOptions.Length)
                {
                    // A type whose option was removed has position -1. Setting SelectedIndex to -1
                    // clears the selection, and the check below then falls back to the single
                    // type.
                    switch (template.Type)
                    {
                        case ReportTemplate.ReportType.Trend:
                            typeComboBox.SelectedIndex = TREND_TYPE_INDEX; break;
                        case ReportTemplate.ReportType.TrendProduction:
                             typeComboBox.SelectedIndex = TREND_PRODUCTION_TYPE_INDEX; break;
                        case ReportTemplate.ReportType.AverageProduction:
                             typeComboBox.SelectedIndex = AVERAGE_PRODUCTION_TYPE_INDEX; break;
                        default:
                            typeComboBox.SelectedIndex = SINGLE_TYPE_INDEX; break;
                    }
                    if (typeComboBox.SelectedIndex < 0)
                        typeComboBox.SelectedIndex = SINGLE_TYPE_INDEX;
                }
                else
                {
                    typeComboBox.SelectedIndex = SINGLE_TYPE_INDEX;
                }
            }
            updateScanSelectionForType(typeComboBox.SelectedIndex);

            if (template != null)
            {
                // Without a logo only the check box is cleared; logoLabel and m_logoBitMap keep
                // their earlier values. Because m_isLoading is raised, logoCheckBox_CheckedChanged
                // returns early, so updateLogoPanel is not run by this change.
                logoCheckBox.Checked = (template.Logo != null);
                if (template.Logo != null)
                {
                    logoLabel.Text = template.LogoFileName;
                    m_logoBitMap = (Bitmap)template.Logo;
                }
                // A layout value outside the listed options leaves the current layout selected.
                if((int)template.LogoLayout < logoLayoutComboBox.Items.Count)
                    logoLayoutComboBox.SelectedIndex = (int)template.LogoLayout;

                // Each section box is read back from one marker: any info item,
                // GeneralMeasurementSettings, Total, or ColorStrip.
                genInfoParent.Checked = (template.InfoItems.Length != 0);
                measInfoParent.Checked = template.MeasureInfoItems.Contains(ReportTemplate.MeasureInfoType.GeneralMeasurementSettings);
                scanNotes.Checked = template.ShowScanNotes;
                summaryParent.Checked = template.SummaryItems.Contains(ReportTemplate.SummaryType.Total);
                elementParent.Checked = template.SolidItems.Contains(ReportTemplate.SolidElementType.ColorStrip);
            }

            updateTrendControls();

            m_isLoading = prevLoadingMode; 
        }

        /// <summary>
        /// Writes into the last loaded template when there is one, so fields this panel does not
        /// manage keep their values; otherwise it uses a new template. The returned object is that
        /// same reference. The type comes from the selected position, and any position that matches
        /// no special type maps to OneItem.
        /// </summary>
        public ReportTemplate GetReportTemplate()
        {
            var template = new ReportTemplate();
            if (m_reportTemplate != null)
                template = m_reportTemplate;

            if (typeComboBox.SelectedIndex == TREND_TYPE_INDEX)
            {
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
                template.Type = ReportTemplate.ReportType.OneItem;
            }
            template.Logo = (logoCheckBox.Checked == true ? m_logoBitMap : null);
            // Cast straight from the combo position, the reverse of the mapping in
            // LoadReportTemplate.
            template.LogoLayout = (ReportTemplate.LogoLayoutType)logoLayoutComboBox.SelectedIndex;
            // Taken from the label even when the logo box is unchecked and Logo is null.
            template.LogoFileName = logoLabel.Text;
            template.ShowScanNotes = scanNotes.Checked;
            if (genInfoParent.Checked)
            {
                template.InfoItems = new string[] { "All" };
            }
            else
            {
                template.InfoItems = new string[0];
            }

            if (measInfoParent.Checked)
            {
                // Fills ten slots: slot i holds the enum value whose number is i, except the four
                // listed here, which become None. The array length stays ten either way.
                template.MeasureInfoItems = new ReportTemplate.MeasureInfoType[10];
                for (int i = 0; i < 10; i++)
                {
                    switch (i)
                    {
                        case (int)ReportTemplate.MeasureInfoType.BlackGeneration:
                        case (int)ReportTemplate.MeasureInfoType.TACValue:
                        case (int)ReportTemplate.MeasureInfoType.SlurValue:
                        case (int)ReportTemplate.MeasureInfoType.Gamut:
                            template.MeasureInfoItems[i] = ReportTemplate.MeasureInfoType.None;
                            break;                       
                        default:
                            template.MeasureInfoItems[i] = (ReportTemplate.MeasureInfoType)i; break;
                    }
                }
            }
            else
            {
                template.MeasureInfoItems = new ReportTemplate.MeasureInfoType[0];
            }
            if (summaryParent.Checked)
            {
                template.SummaryItems = new ReportTemplate.SummaryType[1];
                template.SummaryItems[0] = ReportTemplate.SummaryType.Total;
            }
            else
            {
                template.SummaryItems = new ReportTemplate.SummaryType[0];
            }
            if (elementParent.Checked)
            {
                // Checking the element box writes both ColorStrip and Gamut, while
                // LoadReportTemplate looks only for ColorStrip when reading it back.
                template.SolidItems = new ReportTemplate.SolidElementType[2];
                template.SolidItems[0] = ReportTemplate.SolidElementType.ColorStrip;
                template.SolidItems[1] = ReportTemplate.SolidElementType.Gamut;
            }
            else
            {
                template.SolidItems = new ReportTemplate.SolidElementType[0];
            }

            return template;
        }

        /// <summary>
        /// For a job with at most one set, removes every type except single and marks those
        /// positions -1; it then selects single. Nothing in this class adds removed options back.
        /// SetJob calls this with m_isLoading raised, so the type handler returns early and does
        /// not update the layout.
        /// </summary>
        void loadTypeMenu(Zalterix.Object.Job job)
        {
            if (job.SetCount <= 1)
            {
                typeComboBox.Items.Remove(m_typeOptions[TREND_PRODUCTION_TYPE_INDEX]);
                typeComboBox.Items.Remove(m_typeOptions[TREND_TYPE_INDEX]);
                typeComboBox.Items.Remove(m_typeOptions[AVERAGE_PRODUCTION_TYPE_INDEX]);
                AVERAGE_PRODUCTION_TYPE_INDEX = TREND_TYPE_INDEX = TREND_PRODUCTION_TYPE_INDEX = -1;
            }
            
            typeComboBox.SelectedIndex = SINGLE_TYPE_INDEX;
        }

        /// <summary>
        /// Collects scan positions whose IsMakeReady is false, in ascending order. Example: scans
        /// [ready, ready, not, not] give [2,3]. The loop is bounded by ScanCount.
        /// </summary>
        List<int> findProductionScans(Zalterix.Object.Job job)
        {
            List<int> productionScanArray = new List<int>();
            for (int i = 0; i < job.ScanCount; i++)
            {
                if (!job.Scans[i].IsMakeReady)
                    productionScanArray.Add(i);
            }
            return productionScanArray;
        }

        /// <summary>
        /// Loads a job into every picker. The order matters: the production lists come before the
        /// menus that read them. scanComboBox is filled before loadToScanMenu copies items from it.
        /// Each from menu is filled before its to menu, which starts after the from selection. Spot
        /// jobs replace only the sample set list and other jobs only the scan list, so the other
        /// list keeps its earlier value.
        /// </summary>
        public void SetJob(Zalterix.Object.Job job)
        {
            m_job = job;
            var prevLoadingMode = m_isLoading;
            m_isLoading = true;

            if(job.IsSpotJob)
                m_productionSampleSetIndexes = job.GetProductionSampleSetIndexes().ToList();
            else
                m_productionScanIndexes = findProductionScans(job);
            
            loadTypeMenu(job);
            loadScanMenu(job);
            loadFromScanMenu(job);
            loadToScanMenu();

            loadFromProductionScanMenu(job);
            loadToProductionScanMenu(job);

            m_isLoading = prevLoadingMode;
        }
        #endregion

        #region --- local logo file handling
        /// <summary>
        /// Checks the logo box when the default logo file exists and loads that image. The handlers
        /// are attached afterwards, so setting Checked and the layout here raises no
        /// TemplateChanged.
        /// </summary>
        void initLogoControls()
        {
            logoCheckBox.Checked = File.Exists(ReportTemplate.DEFAULT_LOGO_FILE);
            if (logoCheckBox.Checked)
            {
                m_logoBitMap = new Bitmap(ReportTemplate.DEFAULT_LOGO_FILE);
                logoLabel.Text = Path.GetFileName(ReportTemplate.DEFAULT_LOGO_FILE);
            }

            logoLayoutComboBox.SelectedIndex = 0;
            updateLogoPanel();

            logoLayoutComboBox.SelectedIndexChanged += new EventHandler(logoLayoutComboBox_SelectedIndexChanged);
            logoCheckBox.CheckedChanged += new EventHandler(logoCheckBox_CheckedChanged);
            logoBrowseButton.Click += new EventHandler(logoBrowseButton_Click);
        }
        #endregion

        /// <summary>
        /// A change in the single-scan picker only raises ScanSelectionChanged.
        /// </summary>
        void scanComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            if (ScanSelectionChanged != null)
                ScanSelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Takes a one-based scan number and ignores values outside 1 to the item count. Example: 3
        /// selects position 2. The handler above then raises ScanSelectionChanged unless loading is
        /// in progress.
        /// </summary>
        public void SetScanIndex(int scanIndex)
        {
            if ((scanIndex < 1) || (scanIndex > scanComboBox.Items.Count))
            {
                return;
            }

            scanComboBox.SelectedIndex = scanIndex-1;
        }

        /// <summary>
        /// True only while the logo browse dialog is running.
        /// </summary>
        public bool SelectingLogo { get; set; }

        #region --- combo box event handlers
        /// <summary>
        /// Loads the chosen file as a Bitmap. If loading throws, the message is shown and the
        /// previous bitmap and label stay. TemplateChanged fires only after a successful load.
        /// </summary>
        void logoBrowseButton_Click(object sender, EventArgs e)
        {
            SelectingLogo = true;
            var dlg = new OpenFileDialog();
            dlg.Filter = "Image files (*.png;*.jpg)|*.png;*.jpg";
            dlg.FilterIndex = 0;
            dlg.Title = Strings.MasterLocalizationList.SelectImageFile;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    m_logoBitMap = new Bitmap(dlg.FileName);
                    logoLabel.Text = Path.GetFileName(dlg.FileName);
                    
                    if (TemplateChanged != null)
                        TemplateChanged(this, new EventArgs());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            SelectingLogo = false;
        }

        /// <summary>
        /// Shows a wait cursor while the logo controls are refreshed and TemplateChanged listeners
        /// run.
        /// </summary>
        void logoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            this.Cursor = Cursors.WaitCursor;
            updateLogoPanel();
            TemplateChanged?.Invoke(this, new EventArgs());

            this.Cursor = Cursors.Default;
        }

        void logoLayoutComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            TemplateChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// When the logo is off, the label turns grey and the browse button and layout list are
        /// disabled.
        /// </summary>
        void updateLogoPanel()
        {
            logoLabel.ForeColor = (logoCheckBox.Checked ? System.Drawing.Color.Black : System.Drawing.Color.Silver);
            logoBrowseButton.Enabled = logoCheckBox.Checked;
            logoLayoutComboBox.Enabled = logoCheckBox.Checked;
        }

        /// <summary>
        /// Marks wheel events over the combo boxes as handled, which relies on WinForms passing
        /// HandledMouseEventArgs here.
        /// </summary>
        void comboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true; // disabled mouse wheel event
        }
        #endregion

        #region --- loading combo boxes
        /// <summary>
        /// Adds one entry per set for spot jobs, or per scan otherwise. Each entry is labelled with
        /// its one-based number and the last modified time, or the creation date when that is
        /// missing. Set entries are plain strings, which scanIndexFromMenuItem parses; scan entries
        /// are ScanMenuItem objects carrying the zero-based index. The newest entry is selected.
        /// </summary>
        void loadScanMenu(Zalterix.Object.Job job)
        {
            var prevLoadingMode = m_isLoading;
            m_isLoading = true;

            scanComboBox.Items.Clear();

            if (job.IsSpotJob)
            {
                for (int i = 0; i < job.Sets.Length; i++)
                {
                    DateTime timeObj;
                    // ClientLastModified is nullable, so an unset value falls back to CreateDate.
                    if (job.Sets[i].ClientLastModified != null)
                        timeObj = job.Sets[i].ClientLastModified.Value;
                    else
                        timeObj = job.Sets[i].CreateDate;

                    // The label number is i + 1; scanIndexFromMenuItem subtracts one to get i
                    // back.
                    string objMenuName = string.Format(Strings.MasterLocalizationList.MeasSetNum +"{0:D} {1:S}", i + 1, timeObj.ToString());
                    scanComboBox.Items.Add(objMenuName);
                }
            }
            else
            {
                for (int i = 0; i < job.Scans.Length; i++)
                {
                    DateTime timeObj;
                    if (job.Scans[i].ClientLastModified != null)
                        timeObj = job.Scans[i].ClientLastModified.Value;
                    else
                        timeObj = job.Scans[i].CreateDate;

                    string objMenuName = string.Format(Strings.MessageBoxStrings.ScanNumber2, i + 1, timeObj.ToString());
                    scanComboBox.Items.Add(new ScanMenuItem(i, string.Format(Strings.MessageBoxStrings.ScanNumber2, i +1, timeObj.ToString())));
                }
            }

            if (scanComboBox.Items.Count > 0)
                scanComboBox.SelectedIndex = scanComboBox.Items.Count - 1;

            m_isLoading = prevLoadingMode;
        }

        /// <summary>
        /// Uses the same labels but leaves out the last scan or set, because a range needs a later
        /// end. Example: five scans give from entries 1 to 4. The first entry is selected.
        /// </summary>
        void loadFromScanMenu(Zalterix.Object.Job job)
        {
            var prevLoadingMode = m_isLoading;
            m_isLoading = true;

            fromComboBox.Items.Clear();

            if (job.IsSpotJob)
            {
                for (int i = 0; i < job.Sets.Length - 1; i++)
                {
                    DateTime timeObj;
                    if (job.Sets[i].ClientLastModified != null)
                        timeObj = job.Sets[i].ClientLastModified.Value;
                    else
                        timeObj = job.Sets[i].CreateDate;

                    string objMenuName = "";
                    objMenuName = string.Format(Strings.MasterLocalizationList.MeasSetNum + "{0:D} {1:S}", i + 1, timeObj.ToString());
                    fromComboBox.Items.Add(objMenuName);
                }

            }
            else
            {
                for (int i = 0; i < job.Scans.Length - 1; i++)
                {
                    DateTime timeObj;
                    if (job.Scans[i].ClientLastModified != null)
                        timeObj = job.Scans[i].ClientLastModified.Value;
                    else
                        timeObj = job.Scans[i].CreateDate;

                    string objMenuName = string.Format(Strings.MessageBoxStrings.ScanNumber2, i + 1, timeObj.ToString());
                    fromComboBox.Items.Add(new ScanMenuItem(i, string.Format(Strings.MessageBoxStrings.ScanNumber2, i + 1, timeObj.ToString())));
                }
            }

            if (fromComboBox.Items.Count > 0)
                fromComboBox.SelectedIndex = 0;

            m_isLoading = prevLoadingMode;
        }

        /// <summary>
        /// Copies the scanComboBox items after the from position, so the to list always starts one
        /// past the start. This relies on both lists sharing positions. Example: from position 1 of
        /// 5 scans gives to entries for positions 2 to 4. The previous choice is kept when an equal
        /// item is still listed; otherwise the last entry is selected.
        /// </summary>
        void loadToScanMenu()
        {
            var prevLoadingMode = m_isLoading;
            m_isLoading = true;

            object prevSelItem = toComboBox.SelectedItem;
            toComboBox.Items.Clear();
            if (fromComboBox.SelectedIndex > -1)  
            {
                for (int i = fromComboBox.SelectedIndex + 1; i < scanComboBox.Items.Count; i++)
                {                    
                    toComboBox.Items.Add(scanComboBox.Items[i]);
                }
            }

            if (toComboBox.Items.Count > 0)
            {
                if (prevSelItem != null && toComboBox.Items.Contains(prevSelItem))
                {
                    toComboBox.SelectedItem = prevSelItem;
                }
                else
                {
                    toComboBox.SelectedIndex = toComboBox.Items.Count - 1;
                } 
            }

            m_isLoading = prevLoadingMode;			
        }

        /// <summary>
        /// Lists every production index except the last, labelled with the job-wide number (index +
        /// 1) rather than the position in the production list. Entries are always plain strings.
        /// Example: production scans {1,4,7} give from entries numbered 2 and 5.
        /// </summary>
        void loadFromProductionScanMenu(Zalterix.Object.Job job)
        {
            var prevLoadingMode = m_isLoading;
            m_isLoading = true;

            fromComboBox2.Items.Clear();

            if (job.IsSpotJob)
            {
                for (int i = 0; i < m_productionSampleSetIndexes.Count - 1; i++)
                {
                    var index = m_productionSampleSetIndexes[i];
                    DateTime timeObj;
                    if (job.Sets[index].ClientLastModified != null)
                        timeObj = job.Sets[index].ClientLastModified.Value;
                    else
                        timeObj = job.Sets[index].CreateDate;

                    string objMenuName = "";
                    objMenuName = string.Format(Strings.MasterLocalizationList.MeasSetNum + "{0:D} {1:S}", index + 1, timeObj.ToString());
                    fromComboBox2.Items.Add(objMenuName);
                }
            }
            else
            {
                for (int i = 0; i < m_productionScanIndexes.Count - 1; i++)
                {
                    var index = m_productionScanIndexes[i];
                    DateTime timeObj;
                    if (job.Scans[index].ClientLastModified != null)
                        timeObj = job.Scans[index].ClientLastModified.Value;
                    else
                        timeObj = job.Scans[index].CreateDate;
                    string objMenuName = string.Format(Strings.MessageBoxStrings.ScanNumber2, index + 1, timeObj.ToString());
                    fromComboBox2.Items.Add(objMenuName);
                }
            }

            if (fromComboBox2.Items.Count > 0)
                fromComboBox2.SelectedIndex = 0;

            m_isLoading = prevLoadingMode;
        }

        /// <summary>
        /// Lists the production indexes whose list positions come after the from box's selected
        /// position. Continuing the example, a from choice at position 0 gives to entries numbered
        /// 5 and 8. The previous choice is kept when an equal label remains; otherwise the last
        /// entry is selected.
        /// </summary>
        void loadToProductionScanMenu(Zalterix.Object.Job job)
        {
            var prevLoadingMode = m_isLoading;
            m_isLoading = true;

            object prevSelItem = toComboBox2.SelectedItem;
            toComboBox2.Items.Clear();
            if (fromComboBox2.SelectedIndex > -1)
            {
                if (job.IsSpotJob)
                {
                    for (int i = fromComboBox2.SelectedIndex + 1; i < m_productionSampleSetIndexes.Count; i++)
                    {
                        var index = m_productionSampleSetIndexes[i];
                        DateTime timeObj;
                        if (job.Sets[index].ClientLastModified != null)
                            timeObj = job.Sets[index].ClientLastModified.Value;
                        else
                            timeObj = job.Sets[index].CreateDate;

                        string objMenuName = "";
                        objMenuName = string.Format(Strings.MasterLocalizationList.MeasSetNum + "{0:D} {1:S}", index + 1, timeObj.ToString());

                        toComboBox2.Items.Add(objMenuName);
                    }

                }
                else
                {
                    for (int i = fromComboBox2.SelectedIndex + 1; i < m_productionScanIndexes.Count; i++)
                    {
                        var index = m_productionScanIndexes[i];
                        DateTime timeObj;
                        if (job.Scans[index].ClientLastModified != null)
                            timeObj = job.Scans[index].ClientLastModified.Value;
                        else
                            timeObj = job.Scans[index].CreateDate;

                        string objMenuName = string.Format(Strings.MessageBoxStrings.ScanNumber2, index + 1, timeObj.ToString());
                        toComboBox2.Items.Add(objMenuName);
                    }
                }
            }

            if (toComboBox2.Items.Count > 0)
            {
                if (prevSelItem != null && toComboBox2.Items.Contains(prevSelItem))
                {
                    toComboBox2.SelectedItem = prevSelItem;
                }
                else
                {
                    toComboBox2.SelectedIndex = toComboBox2.Items.Count - 1;
                }
            }

            m_isLoading = prevLoadingMode;
        }
        #endregion

        /// <summary>
        /// Returns a one-based number: a ScanMenuItem's index plus one, or else the first run of
        /// digits in the item's text.
        /// </summary>
        private int GetScanNumberFromItem(object menuItem)
        {
            var scanMenu = menuItem as ScanMenuItem;
            if (scanMenu != null)
                return scanMenu.Index +1;

            return GetScanNumberByRegex(menuItem == null ? null : menuItem.ToString());
        }
        #region --- combo box ui
        //user defines the bitmap to be drawn
        void scansComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Draws each item's text and, for a scan or set that is not make-ready, a 16×16 flag
            // near the right edge. Background and focus rectangle are drawn only for dropdown
            // items, not for the edit portion. Text turns white only for highlighted dropdown
            // items in an enabled box.
            ComboBox cmb = (ComboBox)sender;
            PelvaNix.Job oldJob = null;
            try
            {
                if (m_job != null)
                {
                    // Converted on every draw. A failed conversion is ignored and leaves oldJob
                    // null.
                    oldJob = ObjectConverter.NewJobToOldJob(m_job);
                }
            }
            catch
            {
            }

            //this is used to determine if the item is in a dropdown list or not
            int state = (int)e.State;

            // Either Selected or HotLight counts as highlighted.
            int focused = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            int nosides = (int)DrawItemState.ComboBoxEdit;
            Brush fontcolor = Brushes.Black;

            if ((state & focused) != 0 && (state & nosides) == 0 && cmb.Enabled)
                fontcolor = Brushes.White;
            
            if ((state & nosides) == 0)
                e.DrawBackground();

            // Need to do double check to prevent call color access before initialized
            if (e.Index >= 0 && e.Index < cmb.Items.Count && (cmb.Items[e.Index].ToString() != ""))
            {
                bool datetimeIsDeviceDefault = true;
                Font font = new Font(e.Font, FontStyle.Regular);
               
                // The drawn text is decoded with GetScanNumberFromItem and reduced by one to index
                // Scans or Sets.
                string itemstr = cmb.Items[e.Index].ToString();

                //show flag on unprocessed measurements                
                int currScanIndex = GetScanNumberFromItem(itemstr) - 1;

                //draw text
                Rectangle rectText = e.Bounds;
                e.Graphics.DrawString(itemstr, font, fontcolor, rectText);

                // For scan jobs the flag check needs a converted oldJob and reads IsMakeReady from
                // its scans; spot jobs read it from m_job's sets.
                if ((m_job.Scans != null && m_job.Scans.Length != 0 && oldJob != null) || (m_job.Sets != null && m_job.Sets.Length != 0))
                {
                    int move_left = 20;
                    bool processed = true;

                    if (!m_job.IsSpotJob)
                    {
                        if (!oldJob.Scans[currScanIndex].IsMakeReady)
                            processed = false;
                    }
                    else
                    {
                        if (!m_job.Sets[currScanIndex].IsMakeReady)
                            processed = false;
                        else
                            processed = true;
                    }

                    if (!processed)
                    {
                        Rectangle flagRect = e.Bounds;
                        // Example: bounds Right 200 puts the flag at X 176, spanning to 192. With
                        // an item height of 20, Y moves down 2 to centre it.
                        flagRect.X = flagRect.Right - 44 + move_left;
                        flagRect.Width = 16;
                        flagRect.Height = 16;
                        flagRect.Y = flagRect.Y + (e.Bounds.Height - flagRect.Height) / 2;
                        e.Graphics.DrawImage(telraLor.Properties.Resources.flag, flagRect);
                    }
                }
            }
            if ((state & nosides) == 0)
                e.DrawFocusRectangle();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Shared by the five section check boxes; it only raises TemplateChanged.
        /// </summary>
        void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            if (TemplateChanged != null)
                TemplateChanged(this, new EventArgs());
        }

        /// <summary>
        /// Returns the first run of digits as an int, for example 7 from "Set 07 x". It returns -1
        /// for null or empty text, text with no digits, or a run that does not fit in an int.
        /// </summary>
        private int GetScanNumberByRegex(string str)
        {
            if (string.IsNullOrEmpty(str))
                return -1;
            Match match = Regex.Match(str, @"\d+");
            if (match.Success)
            {
                int val;
                if (int.TryParse(match.Value, out val))
                    return val;
            }
            return -1;
        }
        #endregion
    }
}
