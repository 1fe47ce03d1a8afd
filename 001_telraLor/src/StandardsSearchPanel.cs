using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.CommonControls;
using Zalterix.CommonControls.FocusTracking;
using Zalterix.ColorLibrary;
using Zalterix.Devices;
using Zalterix.DradeVio;
using ZalterixDevices = Zalterix.ZalterixDevices;
using telraLor.ChromaStandards;
using Zalterix.Extensions.ColorLib;
using telraLor.Strings;
using telraLor.Properties;
using Zalterix.Extensions;

namespace telraLor
{
    /// <summary>
    /// Keeps its search state in fields that are read again at search time rather than bound to the
    /// controls, so code that changes a control and expects a new result must go through
    /// searchButton_Click.
    /// </summary>
    public class StandardsSearchPanel : FocusTrackingUserControl
    {
        /// <summary>
        /// Indexes into imageList1 for the expand/collapse buttons of each section.
        /// adjustVisiblePanels treats a section as open only when its button shows COLLAPSE_IMAGE,
        /// so the image index is also the open/closed state.
        /// </summary>
        private const int COLLAPSE_IMAGE = 0;
        private const int EXPAND_IMAGE = 1;
        /// <summary>
        /// Order matters: selectedMeasurementCondition casts a position in this list to
        /// MeasurementConditionType, and LoadFromAdmin indexes it with the enum cast to int, so
        /// "M2" must sit at the enum value of M2.
        /// </summary>
        private List<string> m_measCondStrings;
        /// <summary>
        /// Reentrancy guard. While true, searchButton_Click, LabDial_ValueChanged, SelectionChanged
        /// and the sub-panel handlers return early. Methods that set it save and restore the
        /// previous value, so nested calls do not clear it too soon.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// Both TD handlers are kept as delegate instances so the same objects are attached to
        /// TDService.GlobalTDService.
        /// </summary>
        private TDEventHandler m_tdRemissionEventHandler = null;
        private TDEventHandler m_tdInvalidModeEventHandler = null;
        /// <summary>
        /// The measurement condition, illuminant and observer below are taken from the reference
        /// color in loadColorPanel and overwritten from the combos when a search runs.
        /// </summary>
        private MeasurementConditionType m_measCond = MeasurementConditionType.M0;
        private IlluminantType m_illumType;
        private ObserverType m_obsType = ObserverType.CIE_1931;
        private DeltaEFormulaType m_deFormula;
        private double m_deltaETolerance;
        /// <summary>
        /// The color that difference searches compare against. clearLabVals in the constructor
        /// fills it, so it is non-null after construction until a delete removes that color or the
        /// ReferenceColor setter clears it.
        /// </summary>
        private ColorObject m_referenceColor = null;
        /// <summary>
        /// Set only at the end of a LoadFromAdmin that found no database error;
        /// RefreshSearchResults passes it to UpdateSearchColorFieldsFromAdmin.
        /// </summary>
        private ChromaDatabase m_dbase;
        /// <summary>
        /// Read by the TD remission handler for agreement and calibration checks. It is assigned
        /// before the database error test in LoadFromAdmin, so it is set even when loading fails.
        /// </summary>
        private GlobalPreference m_prefs;

        /// <summary>
        /// Remembered factor sets, one per formula, so switching the formula combo puts back the
        /// dial values last used with it. CMC keeps two values (l, c) and CIE2000 keeps three (kL,
        /// kC, kH).
        /// </summary>
        private double[] m_deltaECMC_LC;
        private double[] m_delatE2K_LCH;

        /// <summary>
        /// Debounce for typing in the name box: every TextChanged restarts it, and a search runs
        /// only after 750 ms without a keystroke.
        /// </summary>
        private Timer m_textSearchTimer;
        private Tabber m_tabber;

        /// <summary>
        /// Row under the last mouse press (-1 for none). Context menu actions fall back to it when
        /// nothing is selected, and the drag starts from it.
        /// </summary>
        private int rowIndexFromTreeViewSearchMouseDown;
        /// <summary>
        /// Area around the press point that the mouse must leave before a drag starts;
        /// Rectangle.Empty means no drag is pending.
        /// </summary>
        private Rectangle dragBoxFromTreeViewSearchMouseDown;

        public event EventHandler SearchClicked;
        public event EventHandler SearchSelectionChanged;
        public event EventHandler SearchResultsEmpty;
        public event EventHandler SearchResults_MouseDownDrag;
        public event EventHandler ColorBooksChanged;
        public event EventHandler SearchResultDoubleClicked;

        /// <summary>
        /// Exposes the row hit by the last mouse press so a host can identify the row being dragged
        /// after SearchResults_MouseDownDrag.
        /// </summary>
        public int RowIndexFromTreeViewSearchMouseDown
        {
            get { return rowIndexFromTreeViewSearchMouseDown; }
        }

        /// <summary>
        /// Builds one (color, ΔE) pair per selected row, reading the color from the hidden
        /// ResultObj column and parsing the ΔE column text. An empty ΔE cell gives -1.0, so a row
        /// showing "1.23" yields 1.23 and a name-only result yields -1.0. Returns null, not an
        /// empty list, when no row is selected.
        /// </summary>
        public List<Tuple<ColorObject, double>> SelectedColor
        {
            get
            {
                var colors = new List<Tuple<ColorObject, double>>();
                var c = new ColorObject();
                if (searchResultsGridView.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < searchResultsGridView.SelectedRows.Count; i++)
                    {
                        double dE = -1.0;
                        int row = searchResultsGridView.SelectedRows[i].Index;
                        if (row != -1)
                        {
                            c = ((SearchResult)searchResultsGridView[(int)ResultsColumn.ResultObj, row].Value).ColorObj;

                            string dEStr = (string)searchResultsGridView[(int)ResultsColumn.dE, row].Value;
                            // The ΔE text was written with DeltaE.ToString() in loadSearchResults,
                            // so it parses back under the same culture.
                            if (!string.IsNullOrEmpty(dEStr))
                                double.TryParse(dEStr, out dE);
                        }
                        colors.Add(new Tuple<ColorObject, double>(c, dE));
                    }
                    return colors;
                }
                return null;
            }
        }

        /// <summary>
        /// When true, loadSearchResults selects every new row as it is added. searchButton_Click
        /// clears it before a search and replays the select-all link afterwards, and
        /// SelectionChanged clears it as soon as fewer than all rows are selected.
        /// </summary>
        public bool SelectAllMode
        {
            get;
            set;
        }

        public int SelectedRowIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Setting this directly stores the color only; unlike loadColorPanel it does not repaint
        /// the swatch, move the dials or change m_measCond, m_illumType and m_obsType.
        /// </summary>
        public ColorObject ReferenceColor
        {
            get { return m_referenceColor; }
            set { m_referenceColor = value; }
        }

        public MeasurementConditionType MeasurementCondition
        {
            get { return m_measCond; }
            set { m_measCond = value; }
        }

        public DeltaEFormulaType DeltaEFormula
        {
            get { return m_deFormula; }
            set { m_deFormula = value; }
        }

        public double DeltaETolerance
        {
            get { return m_deltaETolerance; }
            set { m_deltaETolerance = value; }
        }

        /// <summary>
        /// Factors for the formula shown in deComboBox, matched by the "CMC" or "CIE2000" text in
        /// its item. Example: CMC with kL 2.0 and kC 1.0 returns {2, 1, 1}, and CIE1976 returns {1,
        /// 1, 1}. The setter clamps each value into its dial's range and does nothing when value is
        /// null or no formula is selected.
        /// </summary>
        public double[] DeltaEFormulaLCHFactors
        {
            get
            {
                var cmcRatio = new double[] { 1.0, 1.0, 1.0 };
                if (deComboBox.SelectedItem != null && deComboBox.SelectedItem is string)
                {
                    var dEStr = (string)deComboBox.SelectedItem;
                    if (dEStr.Contains(DeltaEFormulaType.CMC.ToString()))
                    {
                        cmcRatio[0] = (double)kLDial.Value;
                        cmcRatio[1] = (double)kCDial.Value;
                    }
                    else if (dEStr.Contains(DeltaEFormulaType.CIE2000.ToString()))
                    {
                        cmcRatio[0] = (double)kLDial.Value;
                        cmcRatio[1] = (double)kCDial.Value;
                        cmcRatio[2] = (double)kHDial.Value;
                    }
                }
                return cmcRatio;
            }
            set
            {
                if (value == null)
                    return;
                if (deComboBox.SelectedItem == null)
                    return;
                if (((string)deComboBox.SelectedItem).Contains(DeltaEFormulaType.CMC.ToString()))
                {
                    kLDial.Value = Math.Max(Math.Min((decimal)value[0], kLDial.Maximum), kLDial.Minimum);
                    kCDial.Value = Math.Max(Math.Min((decimal)value[1], kCDial.Maximum), kCDial.Minimum);
                }
                else if (((string)deComboBox.SelectedItem).Contains(DeltaEFormulaType.CIE2000.ToString()))
                {
                    kLDial.Value = Math.Max(Math.Min((decimal)value[0], kLDial.Maximum), kLDial.Minimum);
                    kCDial.Value = Math.Max(Math.Min((decimal)value[1], kCDial.Maximum), kCDial.Minimum);
                    kHDial.Value = Math.Max(Math.Min((decimal)value[2], kHDial.Maximum), kHDial.Minimum);
                }
            }
        }

        /// <summary>
        /// True only when difference search is on, a reference color exists and the first selected
        /// row has a ΔE text; a search run without a Lab criterion leaves that cell empty for every
        /// row.
        /// </summary>
        public bool HasDeltaESearchResults
        {
            get
            {
                if (!deCheckBox.Checked)
                    return false;
                if (m_referenceColor == null)
                    return false;
                if (searchResultsGridView.SelectedRows.Count <= 0)
                    return false;
                int selRow = searchResultsGridView.SelectedRows[0].Index;
                var dEval = searchResultsGridView[(int)ResultsColumn.dE, selRow].Value as string;
                if (string.IsNullOrEmpty(dEval))
                    return false;
                return true;
            }
        }

        public bool HasDeltaESearchEnabled
        {
            get { return deCheckBox.Checked; }
        }

        private string m_lastWarnedColorBookName = string.Empty;

        /// <summary>
        /// Builds the controls, subscribes to instrument events, fills the menus and sets the
        /// default criteria. Handlers that would search are wired last, after the initial state is
        /// in place.
        /// </summary>
        public StandardsSearchPanel()
        {
            // Raised for the whole constructor so that setting the checkboxes below, which raises
            // their CheckedChanged handlers, does not run searchButton_Click before the panel is
            // loaded.
            m_isLoading = true;

            InitializeComponent();

            m_tabber = new Tabber(this);

            m_textSearchTimer = new Timer();
            m_textSearchTimer.Interval = 750;
            m_textSearchTimer.Tick += textSearchTimer_Tick;

            searchResultsGridView.CellPainting += SearchResultsGridView_CellPainting;

            m_deltaECMC_LC = new double[] { 2.0, 1.0 };
            m_delatE2K_LCH = new double[] { 1.0, 1.0, 1.0 };

            // Unsubscribing when the handle is destroyed stops the process-wide registry from
            // calling into a closed panel.
            Program.OmniRegistry.MeasurementReceived += OmniRegistryOnMeasurementReceived;
            HandleDestroyed += (sender, args) =>
                Program.OmniRegistry.MeasurementReceived -= OmniRegistryOnMeasurementReceived;

            m_tdRemissionEventHandler = new TDEventHandler(GlobalTDService_RemissionReceived);
            TDService.GlobalTDService.RemissionReceived += m_tdRemissionEventHandler;
            // With the button hidden, loadColorPanel skips moving focus to refocusLabel.
            measureButton.Visible = false;
            m_tdInvalidModeEventHandler = new TDEventHandler(GlobalTDService_InvalidMode);
            TDService.GlobalTDService.InvalidMode += m_tdInvalidModeEventHandler;
            KonicaSpectro.GlobalKonicaSpectro.OnMeasure += GlobalKonicaSpectro_OnMeasure;

            // Must match the MeasurementConditionType values in order; see m_measCondStrings.
            string[] standards = { "M0", "M1", "M2", "M3" };
            m_measCondStrings = new List<string>();
            foreach (var s in standards)
                m_measCondStrings.Add(s);

            // The combos are filled here but nothing is selected in them; LoadFromAdmin later
            // selects the preferred items.
            initDeltaEFormulaMenu();
            initIllumObsMenu();
            initMeasCondMenu();
            nameCheckBox.Checked = true;
            libBookCheckBox.Checked = false;
            fieldsCheckBox.Checked = false;
            deCheckBox.Checked = false;

            // initial arrows
            libBookButton.ImageIndex = EXPAND_IMAGE;
            fieldsButton.ImageIndex = EXPAND_IMAGE;
            deButton.ImageIndex = EXPAND_IMAGE;

            // Must follow the checkbox and image assignments, because it reads both to decide
            // which sections are shown and how tall they are.
            adjustVisiblePanels();

            // Seeds a default reference color so m_referenceColor is never null after
            // construction; the empty grid is then shown in its "no results" state.
            clearLabVals();
            ClearSearchResults(true);

            // Attach other methods to UI events
            nameTextBox.KeyDown += nameTextBox_KeyDown;
            // Attached after the initial setup, so changes made while filling the combos do not
            // trigger a search.
            illumObsComboBox.SelectedIndexChanged += IllumObsComboBox_SelectedIndexChanged;
            measCondComboBox.SelectedIndexChanged += MeasCondComboBox_SelectedIndexChanged;
            LDial.ValueChanged += LabDial_ValueChanged;
            aDial.ValueChanged += LabDial_ValueChanged;
            bDial.ValueChanged += LabDial_ValueChanged;

            // All three factor dials share one handler that saves their values into the remembered
            // array for the current formula.
            kLDial.ValueChanged += KLCHDial_ValueChanged;
            kCDial.ValueChanged += KLCHDial_ValueChanged;
            kHDial.ValueChanged += KLCHDial_ValueChanged;

            dETolDial.ValueChanged += DETolDial_ValueChanged;
            deComboBox.SelectedIndexChanged += DeComboBox_SelectedIndexChanged;

            // Initialize the button states
            UpdateControls();

            m_isLoading = false;
        }

        #region Events

        /// <summary>
        /// Takes over painting of every data row; the header row (index -1) is left to the grid.
        /// Column 0 is the Ref swatch: it is drawn as the grid background with an inset band in the
        /// cell's own BackColor, which loadSearchResults sets to the sample color. Other columns
        /// paint normally. Each cell then gets a one-pixel gray line along its bottom, since the
        /// grid's CellBorderStyle is None.
        /// </summary>
        private void SearchResultsGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            e.Handled = true;

            if (e.ColumnIndex == 0)
            {
                var b = new SolidBrush(searchResultsGridView.BackgroundColor);
                e.Graphics.FillRectangle(b, e.CellBounds);

                Rectangle padding = e.CellBounds;
                // Shrinks the swatch by 2 px at top and bottom; with the 32 px row template the
                // band is 28 px high, leaving a white gap between neighbouring swatches.
                padding.Inflate(0, -2);

                b = new SolidBrush(e.CellStyle.BackColor);
                e.Graphics.FillRectangle(b, padding);
            }
            else
            {
                e.Paint(e.ClipBounds, e.PaintParts);
            }

            var lineStart = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
            var lineEnd = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, lineStart, lineEnd);
        }

        /// <summary>
        /// Handles a measurement from the Omni registry. Only the panel that last had focus reacts,
        /// so several panels can share one registry without all taking the reading. The call is
        /// re-entered on the UI thread through Invoke.
        /// </summary>
        private void OmniRegistryOnMeasurementReceived(object sender, ReadOnlyDictionary<DaldaVex.OmniConnect.MeasurementType, double[]> e)
        {
            if (!FocusTrackingRegistry.IsLastFocused(this))
                return;

            if (InvokeRequired)
            {
                Invoke(new Action(() => OmniRegistryOnMeasurementReceived(sender, e)));
                return;
            }

            // Starts empty and is filled only by the two device cases below.
            double[] ref31 = new double[0];
            try
            {
                var d = sender as DaldaVex.OmniConnect.Interfaces.IDevice;
                if (d == null)
                    return;

                if (!InstrumentUtils.OmniInstrumentEnabled(d))
                    return;

                switch (d)
                {
                    // For this device the first array in the dictionary is taken after
                    // OmniColorEnsure accepts the data; any other result returns without changing
                    // the reference.
                    case DaldaVex.OmniConnect.Devices.DatacolorPSeries dev:
                    {
                        if (!InstrumentUtils.OmniColorEnsure(dev, e))
                            return;
                        ref31 = e[e.Keys.First()];
                        break;
                    }
                    case DaldaVex.OmniConnect.Interfaces.IZeroFortyFiveDevice od:
                    {
                        double[] remission = null;
                        // 0/45 devices pick the reflectance that belongs to the measurement
                        // condition chosen in the panel.
                        if (od.TryGetRef31(e, selectedMeasurementCondition(), out remission))
                            ref31 = remission;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MasterLocalizationList.MeasurementError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The reading is converted under the panel's selected condition, illuminant and
            // observer, not settings reported by the device.
            var color = getMeasurementAsColorObject(ref31, selectedMeasurementCondition(),
                selectedIlluminant(), selectedObserver());

            loadColorPanel(color);

            if (deCheckBox.Checked)
                searchButton_Click(this, null);
        }

        /// <summary>
        /// Handles a Konica reading only while this panel is visible and its top-level form is
        /// active. BeginInvoke queues the work on the UI thread without blocking the device
        /// callback, and any exception is shown in a message box instead of escaping.
        /// </summary>
        private void GlobalKonicaSpectro_OnMeasure(KonicaSpectro sender, double[] ref31)
        {
            if (this == null)
                return;

            if (this.IsDisposed)
                return;

            if (!this.Visible)
                return;

            if (this.TopLevelControl is Form)
            {
                if (Form.ActiveForm != (Form)this.TopLevelControl)
                    return;
            }

            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    handleRef31DataFromDradeVioDevice(ref31);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }));
        }

        /// <summary>
        /// Fired by the debounce timer; searchButton_Click stops the timer, so each pause in typing
        /// gives one search.
        /// </summary>
        private void textSearchTimer_Tick(object sender, EventArgs e)
        {
            searchButton_Click(sender, e);
        }

        /// <summary>
        /// Enter runs the search at once instead of waiting for the timer. SuppressKeyPress stops
        /// the key from reaching the text box. UpdateControls runs for every key.
        /// </summary>
        private void nameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                searchButton_Click(sender, EventArgs.Empty);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            UpdateControls();
        }

        /// <summary>
        /// This setting only affects ΔE matching, so results are refreshed only while difference
        /// search is on. The IllumObs, MeasCond and tolerance handlers below follow the same rule.
        /// </summary>
        private void DeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (deCheckBox.Checked)
                searchButton_Click(sender, e);
        }

        private void DETolDial_ValueChanged(object sender, EventArgs e)
        {
            if (deCheckBox.Checked)
                searchButton_Click(sender, e);
        }

        private void MeasCondComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (deCheckBox.Checked)
                searchButton_Click(sender, e);
        }

        private void IllumObsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (deCheckBox.Checked)
                searchButton_Click(sender, e);
        }

        /// <summary>
        /// Stores the dials into the array for the selected formula, so re-selecting that formula
        /// in deComboBox_SelectedIndexChanged restores them; then re-runs a ΔE search.
        /// </summary>
        private void KLCHDial_ValueChanged(object sender, EventArgs e)
        {
            if (((string)deComboBox.SelectedItem).Contains(DeltaEFormulaType.CMC.ToString()))
            {
                m_deltaECMC_LC[0] = (double)kLDial.Value;
                m_deltaECMC_LC[1] = (double)kCDial.Value;
            }
            else if (((string)deComboBox.SelectedItem).Contains(DeltaEFormulaType.CIE2000.ToString()))
            {
                m_delatE2K_LCH[0] = (double)kLDial.Value;
                m_delatE2K_LCH[1] = (double)kCDial.Value;
                m_delatE2K_LCH[2] = (double)kHDial.Value;
            }
            if (deCheckBox.Checked)
                searchButton_Click(sender, e);
        }

        /// <summary>
        /// True when at least one criterion is both switched on and non-empty, for example the name
        /// box checked with non-blank text. RefreshSearchResults uses it to decide whether a search
        /// can be repeated.
        /// </summary>
        private bool canSearch()
        {
            return (nameCheckBox.Checked && string.IsNullOrWhiteSpace(nameTextBox.Text) == false) ||
                (fieldsCheckBox.Checked && GetSelectedFields().Length > 0) ||
                (libBookCheckBox.Checked && getSelectedLibs().Count > 0) ||
                (deCheckBox.Checked && m_referenceColor != null);
        }

        /// <summary>
        /// Delete is allowed only for users with delete rights and exactly one selected row; the
        /// menu item mirrors the button. The select-all link is enabled only when rows exist, and
        /// its text names the action its next click will perform.
        /// </summary>
        public void UpdateControls()
        {
            int selectedCount = 0;
            if (UserUtils.CanDeleteStandardsBranch(ChromaDatabase.GlobalChromaDatabase.User))
            {
                if (searchResultsGridView != null && searchResultsGridView.SelectedRows != null)
                    selectedCount = searchResultsGridView.SelectedRows.Count;
            }
            deleteResultButton.Enabled = (selectedCount == 1);
            deleteToolStripMenuItem.Enabled = deleteResultButton.Enabled;

            selectAllLink.Enabled = searchResultsGridView.RowCount > 0;
            selectAllLink.Text = SelectAllMode ? StringConstants.UnselectAll : StringConstants.SelectAll;
        }

        /// <summary>
        /// CMC and CIE2000 items carry a factor suffix, so code matches them with StartsWith or
        /// Contains. The CIE1976 and CIE1994 items are bare enum names, because searchButton_Click
        /// turns them back into enum values with Enum.Parse.
        /// </summary>
        private void initDeltaEFormulaMenu()
        {
            deComboBox.Items.Clear();
            deComboBox.Items.Add(DeltaEFormulaType.CIE1976.ToString());
            deComboBox.Items.Add(DeltaEFormulaType.CIE1994.ToString());
            deComboBox.Items.Add(DeltaEFormulaType.CMC.ToString() + " l:c");
            deComboBox.Items.Add(DeltaEFormulaType.CIE2000.ToString() + " kL:kC:kH");
        }

        private void initMeasCondMenu()
        {
            foreach (string s in m_measCondStrings)
            {
                measCondComboBox.Items.Add(s);
            }
        }

        /// <summary>
        /// Every item has the form "Illuminant/Observer" as built by illumObsItemName.
        /// selectedIlluminant reads the prefix back and selectedObserver the suffix, so any new
        /// item must keep that shape.
        /// </summary>
        private void initIllumObsMenu()
        {
            illumObsComboBox.Items.Clear();

            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.A, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.A, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.C, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.C, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.D50, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.D50, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.D65, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.D65, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.F2, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.F2, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.F7, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.F7, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.F11, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.F11, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.T8G, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.T8G, ObserverType.CIE_1964));
        }

        /// <summary>
        /// The ":S" specifier has no effect on string arguments, so the result is the two enum
        /// names joined by a slash, for example "D65/CIE_1964".
        /// </summary>
        private string illumObsItemName(IlluminantType illum, ObserverType obs)
        {
            return string.Format("{0:S}/{1:S}", illum.ToString(), obs.ToString());
        }

        /// <summary>
        /// Parses the illuminant from the start of the selected item, for example "D65/CIE_1931"
        /// gives D65; with no selection, or a prefix not listed, the result is D50.
        /// </summary>
        private IlluminantType selectedIlluminant()
        {
            IlluminantType illum = IlluminantType.D50;
            string str = (string)illumObsComboBox.SelectedItem;
            if (str == null)
                return illum;

            if (str.StartsWith(IlluminantType.A.ToString()))
            {
                illum = IlluminantType.A;
            }
            else if (str.StartsWith(IlluminantType.C.ToString()))
            {
                illum = IlluminantType.C;
            }
            else if (str.StartsWith(IlluminantType.D50.ToString()))
            {
                illum = IlluminantType.D50;
            }
            else if (str.StartsWith(IlluminantType.D65.ToString()))
            {
                illum = IlluminantType.D65;
            }
            else if (str.StartsWith(IlluminantType.F2.ToString()))
            {
                illum = IlluminantType.F2;
            }
            else if (str.StartsWith(IlluminantType.F7.ToString()))
            {
                illum = IlluminantType.F7;
            }
            else if (str.StartsWith(IlluminantType.F11.ToString()))
            {
                illum = IlluminantType.F11;
            }
            else if (str.StartsWith(IlluminantType.T8G.ToString()))
            {
                illum = IlluminantType.T8G;
            }

            return illum;
        }

        /// <summary>
        /// Parses the observer from the end of the selected item; with no selection or an unknown
        /// suffix the result is CIE_1931.
        /// </summary>
        private ObserverType selectedObserver()
        {
            ObserverType obs = ObserverType.CIE_1931;
            string str = (string)illumObsComboBox.SelectedItem;
            if (str == null)
                return obs;

            if (str.EndsWith(ObserverType.CIE_1931.ToString()))
            {
                obs = ObserverType.CIE_1931;
            }
            else if (str.EndsWith(ObserverType.CIE_1964.ToString()))
            {
                obs = ObserverType.CIE_1964;
            }

            return obs;
        }

        /// <summary>
        /// The position of the selected text in m_measCondStrings, cast to the enum; "M2" at index
        /// 2 gives the enum value 2.
        /// </summary>
        private MeasurementConditionType selectedMeasurementCondition()
        {
            return (MeasurementConditionType)m_measCondStrings.IndexOf((string) measCondComboBox.SelectedItem);
        }

        /// <summary>
        /// Selects the combo item whose text equals the preferred illuminant/observer pair, using
        /// the same format as illumObsItemName.
        /// </summary>
        public void updateDefaultIllumOb(GlobalPreference globalPrefs)
        {
            if (globalPrefs != null)
            {
                illumObsComboBox.SelectedItem = illumObsItemName(globalPrefs.IlluminantType, globalPrefs.ObserverType);
            }
        }

        /// <summary>
        /// Loads preferences and tolerance from dbase and applies them to the controls, then
        /// rebuilds the field and library sub-panels. On a database error it only shows the message
        /// and returns, so m_dbase and the sub-panels stay as they were. refreshGlobalPref is
        /// passed to GetGlobalPreference.
        /// </summary>
        public void LoadFromAdmin(ChromaDatabase dbase, bool refreshGlobalPref = false)
        {
            GlobalPreference prefs = dbase.GetGlobalPreference(refreshGlobalPref);
            GlobalTolerance tol = dbase.GetTolerance(false);
            m_prefs = prefs;

            if (dbase.LastError.Length > 0)
            {
                MessageBox.Show(MasterLocalizationList.ErrorLoadingPreferences + ": " + dbase.LastError);
            }
            else
            {
                if (prefs != null)
                {
                    m_measCond = prefs.MeasurementConditionType;
                    m_obsType = prefs.ObserverType;
                    m_illumType = prefs.IlluminantType;
                    m_deFormula = prefs.ProcessDeltaEFormulaType;

                    // These combo selections are made before m_isLoading is raised below, so their
                    // change handlers run; while difference search is on, each of them starts a
                    // search.
                    measCondComboBox.SelectedItem = m_measCondStrings[(int)prefs.MeasurementConditionType];
                    updateDefaultIllumOb(prefs);
                }

                // defaults from admin table
                m_isLoading = true;

                if (prefs != null)
                {
                    // Preferences store the bare formula name, while the combo items for CMC and
                    // CIE2000 carry a suffix; "CMC" becomes "CMC l:c" so the SelectedItem
                    // assignment finds the item.
                    string selDE = prefs.SpotDeltaEFormula;
                    if (selDE == DeltaEFormulaType.CMC.ToString())
                        selDE = selDE + " l:c";
                    if (selDE == DeltaEFormulaType.CIE2000.ToString())
                        selDE = selDE + " kL:kC:kH";
                    // Selecting the formula first raises deComboBox_SelectedIndexChanged, which
                    // loads the dials from the old remembered arrays. The preference values
                    // written just after overwrite them, so this order matters.
                    deComboBox.SelectedItem = selDE;

                    if (prefs.SpotDeltaEFormula == DeltaEFormulaType.CMC.ToString())
                    {
                        setDialValue(kLDial, prefs.SpotCMCRatio[0]);
                        setDialValue(kCDial, prefs.SpotCMCRatio[1]);
                    }
                    else if (prefs.SpotDeltaEFormula == DeltaEFormulaType.CIE2000.ToString())
                    {
                        setDialValue(kLDial, prefs.SpotDE2000KFactors[0]);
                        setDialValue(kCDial, prefs.SpotDE2000KFactors[1]);
                        setDialValue(kHDial, prefs.SpotDE2000KFactors[2]);
                    }

                    // Replacing the remembered arrays afterwards makes later formula switches
                    // restore the preference values.
                    m_deltaECMC_LC = prefs.SpotCMCRatio;
                    m_delatE2K_LCH = prefs.SpotDE2000KFactors;
                }

                if (tol != null)
                {
                    setDialValue(dETolDial, tol.ProcessSolidsDeltaE);
                }

                // Both sub-panels are disposed and recreated, which clears any rows the user had
                // filled in.
                loadSearchColorFields(dbase.GetCustomColorFields());
                loadSearchByLibBooks();

                m_dbase = dbase;

                m_isLoading = false;
            }
        }

        /// <summary>
        /// Eventhandler for Remission Message received from Td2 device service
        /// </summary>
        private void GlobalTDService_RemissionReceived(object sender, EventArgs e)
        {
            if (!deCheckBox.Checked)
                return;

            if (this == null)
                return;

            if (this.IsDisposed)
                return;

            if (!this.Visible)
                return;

            if (this.TopLevelControl is Form)
            {
                if (Form.ActiveForm != (Form)this.TopLevelControl)
                    return;
            }

            if (this.InvokeRequired)
            {
                TDServiceMessageReceivedCallback cb = new TDServiceMessageReceivedCallback(GlobalTDService_RemissionReceived);
                this.Invoke(cb, new object[] { sender, e });
            }
            else
            {
                try
                {
                    bool useIso78Tolerance = false;
                    // The reading is dropped when the agreement check against m_prefs fails, when
                    // it reports the ISO 78 tolerance flag, or when a calibration update is
                    // reported. The calibration check runs only when calibration intervals are
                    // allowed and the service is connected.
                    if (!InstrumentUtils.CheckInstrumentAgreementWithGlobalPrefs(m_prefs, true, out useIso78Tolerance))
                        return;

                    // do agreement checking before calibration
                    bool updateCalib = false;
                    if (m_prefs.AllowCalibrationInterval)
                    {
                        if (TDService.GlobalTDService.TDServiceConnection().Connected)
                        {
                            InstrumentUtils.CheckInstrumentCalibration(m_prefs, out updateCalib);
                        }
                    }

                    if (useIso78Tolerance || updateCalib)
                        return;

                    double[] ref31 = TDService.GlobalTDService.Ref31;
                    handleRef31DataFromTDServiceDevice(ref31);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Unlike the Omni path, the condition, illuminant and observer here come from the TD
        /// service itself, so the reference keeps the device's settings.
        /// </summary>
        private void handleRef31DataFromTDServiceDevice(double[] ref31Values)
        {
            if (ref31Values == null)
                return;

            MeasurementConditionType mc = TDService.GlobalTDService.GetMeasurementCondition();
            IlluminantType illum = TDService.GlobalTDService.GetIlluminant();
            ObserverType obser = TDService.GlobalTDService.GetObserver();
            ColorObject color = getMeasurementAsColorObject(ref31Values, mc, illum, obser);
            loadColorPanel(color);

            if (deCheckBox.Checked)
                searchButton_Click(this, null);
        }

        /// <summary>
        /// Converts a Konica reading into the reference color using the observer and illuminant
        /// strings the device reports. The measurement condition is fixed at M0.
        /// </summary>
        private void handleRef31DataFromDradeVioDevice(double[] ref31Values)
        {
            if (ref31Values == null)
                return;

            string observerString = string.Empty;
            string illumString = string.Empty;
            KonicaSpectro.GlobalKonicaSpectro.GetObserverAndIlluminant(ref observerString, ref illumString);

            // Any observer text containing "10" is taken as CIE_1964; everything else, including
            // an empty string, becomes CIE_1931.
            ObserverType obser = observerString.ToUpper().Contains("10") ? ObserverType.CIE_1964 : ObserverType.CIE_1931;

            // The tests are independent and the last matching suffix wins; text ending in none of
            // them leaves D50. For example "D65" matches only the D65 test.
            IlluminantType illum = IlluminantType.D50;
            if (illumString.ToUpper().EndsWith("A"))
                illum = IlluminantType.A;
            if (illumString.ToUpper().EndsWith("C"))
                illum = IlluminantType.C;
            if (illumString.ToUpper().EndsWith("D50"))
                illum = IlluminantType.D50;
            if (illumString.ToUpper().EndsWith("D65"))
                illum = IlluminantType.D65;
            if (illumString.ToUpper().EndsWith("F2"))
                illum = IlluminantType.F2;
            if (illumString.ToUpper().EndsWith("F7"))
                illum = IlluminantType.F7;
            if (illumString.ToUpper().EndsWith("F11"))
                illum = IlluminantType.F11;
            if (illumString.ToUpper().EndsWith("T8G"))
                illum = IlluminantType.T8G;

            MeasurementConditionType mc = MeasurementConditionType.M0;

            ColorObject color = getMeasurementAsColorObject(ref31Values, mc, illum, obser);
            loadColorPanel(color);

            if (deCheckBox.Checked)
                searchButton_Click(this, null);
        }

        /// <summary>
        /// Pushes Lab values and settings into the dials and combos with m_isLoading raised, so
        /// LabDial_ValueChanged does not rebuild the reference from the values being loaded. Each
        /// value is rounded to two decimals and clamped into its dial's range, so an L of 100.004
        /// is shown as 100.00.
        /// </summary>
        private void loadLabVals(double L, double A, double B,
            string measCond, string illum, string obs)
        {
            bool currIsLoading = m_isLoading;
            m_isLoading = true;

            L = Math.Round(L, 2);
            A = Math.Round(A, 2);
            B = Math.Round(B, 2);

            LDial.Value = Math.Max(Math.Min((decimal)L, LDial.Maximum), LDial.Minimum);
            aDial.Value = Math.Max(Math.Min((decimal)A, aDial.Maximum), aDial.Minimum);
            bDial.Value = Math.Max(Math.Min((decimal)B, bDial.Maximum), bDial.Minimum);

            illumObsComboBox.SelectedItem = illum + "/" + obs;
            measCondComboBox.SelectedItem = measCond;

            // Text on the swatch is black over light colors (L above 60) and white over dark ones,
            // so labels stay readable; L 55 gives white text.
            Color modeColor = L > 60.0 ? Color.Black : Color.White;
            L_label.ForeColor = modeColor;

            importColorButton.ForeColor = modeColor;
            browseColorButton.ForeColor = modeColor;
            measureButton.ForeColor = modeColor;

            m_isLoading = currIsLoading;
        }

        /// <summary>
        /// Single entry point for a new reference color. It stores the color, copies its condition,
        /// illuminant and observer into the fields, paints the swatch and its buttons with the
        /// display color, loads the dials, and refreshes the buttons. Callers run the search
        /// themselves if one is wanted.
        /// </summary>
        private void loadColorPanel(ColorObject inColor)
        {
            m_referenceColor = inColor;
            m_measCond = inColor.GetMeasurementConditionType();
            m_illumType = inColor.GetIlluminantType();
            m_obsType = inColor.GetObserverType();

            colorPanel.BackColor = inColor.GetColor();
            importColorButton.BackColor = colorPanel.BackColor;
            browseColorButton.BackColor = colorPanel.BackColor;
            measureButton.BackColor = colorPanel.BackColor;

            if (measureButton.Visible)
                refocusLabel.Focus();

            double[] lab = inColor.GetLab();
            loadLabVals(lab[0], lab[1], lab[2], m_measCond.ToString(), m_illumType.ToString(), m_obsType.ToString());
            UpdateControls();
        }

        /// <summary>
        /// Builds a color from a 31-value reflectance: one value holds the reflectance and a second
        /// holds the Lab computed from it under the given illuminant and observer, both under the
        /// same specification. calcDeltaE prefers the reflectance when it is present.
        /// </summary>
        private ColorObject getMeasurementAsColorObject(double[] ref31Values,
            MeasurementConditionType dev_mc, IlluminantType dev_illum, ObserverType dev_obser)
        {
            var colorObj = new ColorObject();

            // Add our ref 31 values
            ColorSpecification cSpec = new ColorSpecification(dev_illum, dev_obser, dev_mc);
            ReflectanceSpectrum refSpec = new ReflectanceSpectrum(ref31Values);
            colorObj.AddColorValue(new ColorValue(cSpec, refSpec));

            // Convert to L*a*b* using our current settings and add it
            var cieLab = ColorLib.Ref31ToLab(ref31Values, dev_illum, dev_obser);
            ColorCIELab labSpec = new ColorCIELab(cieLab[0], cieLab[1], cieLab[2]);
            colorObj.AddColorValue(new ColorValue(cSpec, labSpec));
            return colorObj;
        }

        /// <summary>
        /// Same visibility, active-form and thread guards as the remission handler, then shows the
        /// mode warning on the UI thread.
        /// </summary>
        private void GlobalTDService_InvalidMode(object sender, EventArgs e)
        {
            if (this == null)
                return;

            if (this.IsDisposed)
                return;

            if (!this.Visible)
                return;

            if (this.TopLevelControl is Form)
            {
                if (Form.ActiveForm != (Form)this.TopLevelControl)
                    return;
            }

            if (this.InvokeRequired)
            {
                TDServiceMessageReceivedCallback cb = new TDServiceMessageReceivedCallback(GlobalTDService_InvalidMode);
                this.Invoke(cb, new object[] { sender, e });
            }
            else
                showWarningIfInvalidMode();
        }

        /// <summary>
        /// A non-"0" DeltaMode produces a message asking the user to switch delta mode off.
        /// Otherwise a MeasurementMode beginning "Error:" is shown on its own as a device error.
        /// Any other mode produces a message that names the current mode and lists the modes that
        /// are accepted.
        /// </summary>
        private void showWarningIfInvalidMode()
        {
            string warningMessage = TDService.GlobalTDService.Device;
            if (TDService.GlobalTDService.DeltaMode != "0")
            {
                warningMessage += " " + MasterLocalizationList.IsSetToDeltaMode;
                warningMessage += "\n\n" + MasterLocalizationList.SetDeltaModeToOff;
            }
            else
            {
                if (TDService.GlobalTDService.MeasurementMode.StartsWith("Error:"))
                {
                    MessageBox.Show(TDService.GlobalTDService.MeasurementMode, MessageBoxStrings.DeviceError);
                    return;
                }

                warningMessage += " " + MasterLocalizationList.HasItsMeasurementModeSetTo;
                warningMessage += TDService.GlobalTDService.MeasurementMode;
                warningMessage += "'\n\n" + MasterLocalizationList.PleaseSelectOneOfTheFollowingModes + " CIE L*a*b*\n" +
                    MasterLocalizationList.CIEColorCircle + "\n" +
                    "CIE XYZ\n" +
                    MasterLocalizationList.RemissionCurve + "\n" +
                    "CIE L*C*h*ab\n" +
                    "CIE L*u*v*\n" +
                    "CIE L*C*h*uv\n" +
                    "CIE xyY\n" +
                    "DIN Lab99\n" +
                    "Scan";
            }
            MessageBox.Show(warningMessage, MessageBoxStrings.InvalidDeviceMode);
        }

        /// <summary>
        /// Resets the reference to L*=100, a*=0, b*=0 under D50, CIE 1931 and M0, keeping the old
        /// reference's name so the panel label does not change.
        /// </summary>
        private void clearLabVals()
        {
            ColorObject colorObj = new ColorObject();

            if (m_referenceColor != null)
                colorObj.Name = m_referenceColor.Name;

            ColorSpecification cSpec = new ColorSpecification(IlluminantType.D50, ObserverType.CIE_1931, MeasurementConditionType.M0);
            ColorValue labSpec = new ColorValue(cSpec, new ColorCIELab(100.0, 0.0, 0.0));
            colorObj.AddColorValue(labSpec);
            loadColorPanel(colorObj);
        }

        /// <summary>
        /// Gathers the active criteria from the controls and runs one search. With no usable
        /// criterion it only clears the grid; otherwise it may ask about unsaved book changes,
        /// resolves the ΔE settings, searches and reloads the grid. SearchClicked is raised on both
        /// paths.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            // A pending debounce tick would repeat this search, so it is cancelled.
            m_textSearchTimer.Stop();

            bool hasSearchString = false;
            bool hasSelectedLibs = false;
            bool hasSelectedFields = false;
            bool hasDevParams = false;
            string stdName = string.Empty;

            // Primary search...ex: "name"                
            if (nameCheckBox.Checked)
            {
                stdName = nameTextBox.Text.Trim();
                if (stdName.Length > 0)
                    hasSearchString = true;
            }

            // Secondary search...ex "libs/books" or "fields"
            Dictionary<string, string> libBooks = new Dictionary<string, string>();
            // The library criterion counts only when at least one row has both a library and a
            // book chosen; getSelectedLibs returns null when a row's combos cannot be found.
            if (libBookCheckBox.Checked)
            {
                libBooks = getSelectedLibs();
                if (libBooks == null)
                    hasSelectedLibs = false;
                else if (libBooks.Count > 0)
                    hasSelectedLibs = true;
            }

            FieldType[] stdFields = new FieldType[] { };
            if (fieldsCheckBox.Checked)
            {
                stdFields = GetSelectedFields();
                if (stdFields == null)
                    hasSelectedFields = false;
                else if (stdFields.Length > 0)
                    hasSelectedFields = true;
            }

            // Ternary search...ex "dE"
            double[] stdLab = null;
            // The ΔE criterion needs both the checkbox and a reference color that can produce Lab
            // values.
            if (deCheckBox.Checked)
            {
                if (m_referenceColor != null)
                    stdLab = m_referenceColor.GetLab();
                if (stdLab != null)
                    hasDevParams = true;
            }

            if (!hasSearchString && !hasSelectedLibs && !hasSelectedFields && !hasDevParams)
            {
                // Clearing with true also raises SearchResultsEmpty, so the host learns that
                // nothing is shown.
                ClearSearchResults(true); // no search criteria, don't do search
                if (SearchClicked != null)
                    SearchClicked(this, EventArgs.Empty);
            }
            else
            {
                // The prompt appears once per book name: m_lastWarnedColorBookName records the
                // book already warned about, and RefreshSearchResults resets it. Choosing Cancel
                // leaves the previous results untouched.
                if (StandardsWindow.GlobalStandardsWindow.CanSaveBook && StandardsWindow.GlobalStandardsWindow.IsDirty())
                {
                    // do not prompt about unsaved changes if user already responded to prior prompt for this session
                    if (m_lastWarnedColorBookName != StandardsWindow.GlobalStandardsWindow.SelectedColorBookName)
                    {
                        m_lastWarnedColorBookName = StandardsWindow.GlobalStandardsWindow.SelectedColorBookName;

                        DialogResult saveResults = MessageBox.Show(MasterLocalizationList.CurrentBookHasUnsavedChanges, string.Empty,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                        if (saveResults == DialogResult.Cancel)
                            return;
                    }
                }

                // Cleared so loadSearchResults does not select every new row; if it was set, the
                // select-all link is replayed at the end, which flips it back on and selects all
                // new rows.
                var wasSelectAllMode = SelectAllMode;
                SelectAllMode = false;

                var resultsData = new List<SearchResult>();

                // calcDeltaE reads m_deFormula, so it must be resolved before searchDatabase. "CMC
                // l:c" gives CMC, "CIE2000 kL:kC:kH" gives CIE2000, and "CIE1994" is parsed by
                // name; with no selection it stays NOT_VALID.
                m_deFormula = DeltaEFormulaType.NOT_VALID;
                if (deComboBox.SelectedItem is string)
                {
                    if (((string)deComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CMC.ToString()))
                        m_deFormula = DeltaEFormulaType.CMC;
                    else if (((string)deComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CIE2000.ToString()))
                        m_deFormula = DeltaEFormulaType.CIE2000;
                    else
                        m_deFormula = (DeltaEFormulaType)Enum.Parse(typeof(DeltaEFormulaType), (string)deComboBox.SelectedItem);
                }
                // A hidden combo or an empty selection leaves the previous values in place.
                if (measCondComboBox.Visible)
                {
                    if (measCondComboBox.SelectedIndex != -1)
                        m_measCond = selectedMeasurementCondition();
                }
                if (illumObsComboBox.Visible)
                {
                    if (illumObsComboBox.SelectedIndex != -1)
                    {
                        m_illumType = selectedIlluminant();
                        m_obsType = selectedObserver();
                    }
                }

                Cursor = Cursors.WaitCursor;

                resultsData = searchDatabase(stdName, stdFields, stdLab, hasSelectedLibs, libBooks);

                // The ΔE column is shown only for difference searches; for other searches the Path
                // column is set to fill the freed width.
                bool hideDE = !deCheckBox.Checked;

                loadSearchResults(resultsData, hideDE);
                // Recorded after the search so DeltaETolerance reports the tolerance of the
                // results now shown.
                m_deltaETolerance = (double)dETolDial.Value;

                if (SearchClicked != null)
                    SearchClicked(this, EventArgs.Empty);

                UpdateControls();

                Cursor = Cursors.Default;

                // if the user had "select all" active, select all results again
                if (wasSelectAllMode)
                    selectAllLink_LinkClicked(selectAllLink, null);
            }
        }

        /// <summary>
        /// Context menu action that turns the chosen result into the reference color and searches
        /// by ΔE alone. The name, library and field filters are switched off and difference search
        /// switched on. Each Checked change raises its own CheckedChanged handler, which runs
        /// searchButton_Click with the state at that moment, before the final search below.
        /// </summary>
        private void searchByColorSelectedInNameResults()
        {
            if (m_isLoading)
                return;

            // With nothing selected, the row under the last right-click is used; -1 means the
            // click hit no row.
            if (searchResultsGridView.SelectedRows.Count == 0)
            {
                if (rowIndexFromTreeViewSearchMouseDown == -1)
                    return;
                searchResultsGridView.Rows[rowIndexFromTreeViewSearchMouseDown].Selected = true;
            }

            var selectedRow = searchResultsGridView.SelectedRows.Cast<DataGridViewRow>().FirstOrDefault();
            if (selectedRow == null) return;
            SearchResult resultObj = (SearchResult)searchResultsGridView[(int)ResultsColumn.ResultObj, selectedRow.Index].Value;
            if (resultObj.ColorObj == null)
            {
                MessageBox.Show(telraLor.Strings.MessageBoxStrings.SelectedColorNotFound);
                return;
            }

            ColorObject refColor = resultObj.ColorObj;
            nameTextBox.Text = string.Empty;
            nameCheckBox.Checked = false;
            libBookCheckBox.Checked = false;
            if (fieldsCheckBox.Checked)
            {
                fieldsCheckBox.Checked = false;
            }

            double[] lab = refColor.GetLab();
            // A color with no Lab cannot be the center of a ΔE search, so the results are cleared
            // instead.
            if (lab == null)
            {
                ClearSearchResults(true);
                return;
            }

            deCheckBox.Checked = true;

            loadColorPanel(refColor);

            if (StandardsWindow.GlobalStandardsWindow.CanSaveBook && StandardsWindow.GlobalStandardsWindow.IsDirty())
            {
                // do not prompt about unsaved changes if user already responded to prior prompt for this session
                if (m_lastWarnedColorBookName != StandardsWindow.GlobalStandardsWindow.SelectedColorBookName)
                {
                    m_lastWarnedColorBookName = StandardsWindow.GlobalStandardsWindow.SelectedColorBookName;

                    DialogResult saveResults = MessageBox.Show(MasterLocalizationList.CurrentBookHasUnsavedChanges, string.Empty,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                    if (saveResults == DialogResult.Cancel)
                        return;
                }
            }

            var wasSelectAllMode = SelectAllMode;
            SelectAllMode = false;

            m_deFormula = DeltaEFormulaType.NOT_VALID;
            var deFormulaName = deComboBox.SelectedItem as string;
            if (deFormulaName != null)
            {
                if (deFormulaName.StartsWith(DeltaEFormulaType.CMC.ToString()))
                {
                    m_deFormula = DeltaEFormulaType.CMC;
                }
                else if (deFormulaName.StartsWith(DeltaEFormulaType.CIE2000.ToString()))
                {
                    m_deFormula = DeltaEFormulaType.CIE2000;
                }
                else
                {
                    m_deFormula = (DeltaEFormulaType)Enum.Parse(typeof(DeltaEFormulaType), deFormulaName);
                }
            }
            if (measCondComboBox.Visible)
            {
                if (measCondComboBox.SelectedIndex != -1)
                    m_measCond = selectedMeasurementCondition();
            }
            if (illumObsComboBox.Visible)
            {
                if (illumObsComboBox.SelectedIndex != -1)
                {
                    m_illumType = selectedIlluminant();
                    m_obsType = selectedObserver();
                }
            }

            Cursor = Cursors.WaitCursor;

            // Only the Lab criterion is passed, so every standard with matching illuminant,
            // observer and condition within tolerance is returned.
            List<SearchResult> resultsData = searchDatabase(string.Empty, new FieldType[] { }, lab, false, new Dictionary<string, string>());

            bool hideDE = !deCheckBox.Checked;

            // Load UI
            loadSearchResults(resultsData, hideDE);
            m_deltaETolerance = (double)dETolDial.Value;

            if (SearchClicked != null)
                SearchClicked(this, EventArgs.Empty);

            UpdateControls();

            Cursor = Cursors.Default;

            // if the user had "select all" active, select all results again
            if (wasSelectAllMode)
                selectAllLink_LinkClicked(selectAllLink, null);
        }

        /// <summary>
        /// Replaces the grid contents with resultList. The clear does not raise SearchResultsEmpty
        /// because rows follow at once, and the grid is shown only if the list is not empty. Each
        /// row gets its cells from the ResultsColumn positions, its swatch color and a selection
        /// state from SelectAllMode. Afterwards the first row is selected, which raises
        /// SelectionChanged for the host.
        /// </summary>
        private void loadSearchResults(List<SearchResult> resultList, bool hideDeltaE = false)
        {
            searchResultsGridView.SuspendLayout();
            ClearSearchResults(false);
            var cellValues = new object[searchResultsGridView.ColumnCount];
            if (resultList.Count > 0)
            {
                noResultsLabel.Hide();
                searchResultsGridView.Show();
                selectAllDeletePanel.Show();
            }

            foreach (SearchResult result in resultList)
            {
                cellValues[(int)ResultsColumn.Name] = result.ColorObj.Name;

                // Icon choice: no reflectance gives the no_spectral image; reflectance with a
                // generation colorant set id other than -1 gives add_spectral; plain measured
                // reflectance shows no icon.
                if (!result.ColorObj.HasRef31)
                {
                    cellValues[(int)ResultsColumn.NoSpectral] = Resources.no_spectral;
                }
                else if (result.ColorObj.SpectralGenerationColorantSetId != -1)
                {
                    cellValues[(int)ResultsColumn.NoSpectral] = Resources.add_spectral;
                }
                else
                {
                    cellValues[(int)ResultsColumn.NoSpectral] = Resources.empty;
                }

                cellValues[(int)ResultsColumn.Path] = result.Path;
                // A ΔE of -1.0 marks "not computed" and is shown as an empty cell, which
                // SelectedColor and HasDeltaESearchResults read back as no value.
                cellValues[(int)ResultsColumn.dE] = result.DeltaE != -1.0 ? result.DeltaE.ToString() : string.Empty;
                cellValues[(int)ResultsColumn.ResultObj] = result;

                // The row gets its values before it is added: under Mono, Rows.Add(values) adds the
                // row (raising SelectionChanged on the first one) before it sets them.
                DataGridViewRow newRow = new DataGridViewRow();
                newRow.CreateCells(searchResultsGridView, cellValues);
                searchResultsGridView.Rows.Add(newRow);

                // The new row is the last one because AllowUserToAddRows is false, so no
                // placeholder row follows it.
                int row = searchResultsGridView.RowCount - 1;

                Color sampleColor = result.ColorObj.GetColor();
                // CellPainting draws the Ref column from this BackColor; SelectionBackColor is set
                // to match so a selected row keeps its true swatch color.
                searchResultsGridView[(int)ResultsColumn.Ref, row].Style.BackColor = sampleColor;
                searchResultsGridView[(int)ResultsColumn.Ref, row].Style.SelectionBackColor = sampleColor;
                searchResultsGridView.Rows[row].Selected = SelectAllMode;
            }

            searchResultsGridView.Columns[(int)ResultsColumn.dE].Visible = !hideDeltaE;
            var fc = searchResultsGridView.Columns[(int)ResultsColumn.Path];
            fc.AutoSizeMode = hideDeltaE ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None;

            resultsLabel.Text = string.Format("{0}: {1}", MasterLocalizationList.Results, resultList.Count);

            if (searchResultsGridView.RowCount > 0)
                searchResultsGridView.Rows[0].Selected = true;

            searchResultsGridView.ResumeLayout();
        }

        /// <summary>
        /// Returns the ΔE between the standard passed as refColor and the Lab in measLab, rounded
        /// to two places (1.2345 becomes 1.23), or -1.0 when either is missing. The standard's Lab
        /// is recomputed from its reflectance under its own illuminant and observer when it has
        /// one, otherwise its stored Lab is used. CMC and CIE2000 take their factors from the dials
        /// at call time.
        /// </summary>
        private double calcDeltaE(ColorObject refColor, double[] measLab)
        {
            if (refColor == null || measLab == null)
                return -1.0;

            DeltaEFormulaType deFormula = m_deFormula;
            double[] cmcRatio = new double[] { 1.0, 1.0, 1.0 };
            if (deFormula == DeltaEFormulaType.CMC)
            {
                cmcRatio[0] = (double)kLDial.Value;
                cmcRatio[1] = (double)kCDial.Value;
            }
            else if (deFormula == DeltaEFormulaType.CIE2000)
            {
                cmcRatio[0] = (double)kLDial.Value;
                cmcRatio[1] = (double)kCDial.Value;
                cmcRatio[2] = (double)kHDial.Value;
            }

            double[] refLab = new double[3];
            if (refColor.GetRef31() != null)
                refLab = ColorLib.Ref31ToLab(refColor.GetRef31(), refColor.GetIlluminantType(), refColor.GetObserverType());
            else
                refLab = refColor.GetLab();

            if (refLab == null)
                return -1.0;

            return Math.Round(ColorLib.DeltaE(refLab, measLab, deFormula, cmcRatio), 2);
        }

        /// <summary>
        /// CMC uses two factors, so kH is hidden; CIE2000 shows all three; other formulas take no
        /// factors and the panel is hidden.
        /// </summary>
        private void adjustLCHFactorsVisibility()
        {
            if (deComboBox.SelectedItem is string && ((string)deComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CMC.ToString()))
            {
                lchFactorsPanel.Show();
                kHDial.Hide();
            }
            else if (deComboBox.SelectedItem is string && ((string)deComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CIE2000.ToString()))
            {
                lchFactorsPanel.Show();
                kHDial.Show();
            }
            else
            {
                lchFactorsPanel.Hide();
            }
        }

        /// <summary>
        /// Clamps into the dial's Minimum..Maximum, since assigning an out-of-range Value to a
        /// NumericUpDown throws. A NaN or a double outside decimal range makes the cast throw
        /// OverflowException.
        /// </summary>
        private void setDialValue(NumericUpDown dial, double value)
        {
            dial.Value = Math.Max(Math.Min((decimal)value, dial.Maximum), dial.Minimum);
        }

        /// <summary>
        /// Attached in InitializeComponent and therefore before DeComboBox_SelectedIndexChanged, so
        /// the remembered factors are back on the dials before that handler runs the search. Each
        /// setDialValue can raise KLCHDial_ValueChanged, which also searches when difference search
        /// is on.
        /// </summary>
        private void deComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (deComboBox.SelectedItem is string && ((string)deComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CMC.ToString()))
            {
                setDialValue(kLDial, m_deltaECMC_LC[0]);
                setDialValue(kCDial, m_deltaECMC_LC[1]);
            }
            else if (deComboBox.SelectedItem is string && ((string)deComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CIE2000.ToString()))
            {
                setDialValue(kLDial, m_delatE2K_LCH[0]);
                setDialValue(kCDial, m_delatE2K_LCH[1]);
                setDialValue(kHDial, m_delatE2K_LCH[2]);
            }
            adjustLCHFactorsVisibility();
        }

        /// <summary>
        /// Lets the user pick a color library file, loads it under a wait cursor and shows the
        /// selection dialog. The first measurement of the chosen colors becomes the reference, with
        /// an empty name.
        /// </summary>
        private void importColorButton_Click(object sender, EventArgs e)
        {
            if (GUITools.AskUserForColorLibraryFileEx(out string filePath, out string extension, this))
            {
                ImportColorLibraryDlg dlg = new ImportColorLibraryDlg(this.TopLevelControl, false, null);

                Cursor = Cursors.WaitCursor;
                var loaded = dlg.LoadColorLib(filePath, false);
                Cursor = Cursors.Default;

                if (loaded && (dlg.ShowDialog() == DialogResult.OK))
                {
                    ZalterixDevices.ColorLibrary clib = dlg.SelectedColors;
                    ColorObject tmpColor = new ColorObject(clib.Measurements[0], "");
                    loadColorPanel(tmpColor);
                    if (deCheckBox.Checked)
                        searchButton_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Rebuilds the reference color from the three dials under the condition, illuminant and
        /// observer chosen in the combos, keeping the current name. The m_isLoading check breaks
        /// the loop in which loadColorPanel sets the dials through loadLabVals and would call this
        /// again.
        /// </summary>
        private void LabDial_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            m_measCond = selectedMeasurementCondition();
            m_illumType = selectedIlluminant();
            m_obsType = selectedObserver();

            double[] lab = new double[3];
            lab[0] = (double)LDial.Value;
            lab[1] = (double)aDial.Value;
            lab[2] = (double)bDial.Value;

            ColorObject colorObj = new ColorObject();

            if (m_referenceColor != null)
                colorObj.Name = m_referenceColor.Name;

            ColorSpecification cSpec = new ColorSpecification(m_illumType, m_obsType, m_measCond);
            ColorValue labSpec = new ColorValue(cSpec, new ColorCIELab(lab[0], lab[1], lab[2]));
            colorObj.AddColorValue(labSpec);
            loadColorPanel(colorObj);

            if (deCheckBox.Checked)
                searchButton_Click(sender, e);
        }

        private void searchResultsGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Get the index of the item the mouse is below.
            rowIndexFromTreeViewSearchMouseDown = searchResultsGridView.HitTest(e.X, e.Y).RowIndex;

            if (rowIndexFromTreeViewSearchMouseDown != -1)
            {
                // Remember the point where the mouse down occurred. 
                // The DragSize indicates the size that the mouse can move 
                // before a drag event should be started.                
                Size dragSize = SystemInformation.DragSize;

                // Create a rectangle using the DragSize, with the mouse position being
                // at the center of the rectangle.
                dragBoxFromTreeViewSearchMouseDown =
                    new System.Drawing.Rectangle(new System.Drawing.Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);

                // Raised on every press over a row, before any drag starts, so the host can note
                // the row at once.
                if (SearchResults_MouseDownDrag != null)
                    SearchResults_MouseDownDrag(sender, EventArgs.Empty);
            }
            else
                // Reset the rectangle if the mouse is not over an item.
                dragBoxFromTreeViewSearchMouseDown = System.Drawing.Rectangle.Empty;
        }

        /// <summary>
        /// A drag starts only while the left button is held and the pointer has left the box
        /// recorded on mouse down; the dragged data is the DataGridViewRow itself.
        /// </summary>
        private void searchResultsGridView_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
                return;

            // If the mouse moves outside the rectangle, start the drag          
            if (dragBoxFromTreeViewSearchMouseDown != Rectangle.Empty && !dragBoxFromTreeViewSearchMouseDown.Contains(e.X, e.Y))
            {
                // Rows may have been removed since the press, for example by a delete, so an index
                // beyond the grid aborts the drag.
                if (rowIndexFromTreeViewSearchMouseDown > searchResultsGridView.Rows.Count - 1)
                    return;

                // Proceed with the drag and drop, passing in the list item.                    
                searchResultsGridView.DoDragDrop(searchResultsGridView.Rows[rowIndexFromTreeViewSearchMouseDown], DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Accepting drags onto the grid with Copy keeps the no-drop cursor away while a row is
        /// dragged over its own grid.
        /// </summary>
        private void searchResultsGridView_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        public string SelectedColorPath { get; set; }

        /// <summary>
        /// Stores the Path of the double-clicked row and raises SearchResultDoubleClicked only when
        /// it is non-empty; the host reads SelectedColorPath to open the color.
        /// </summary>
        private void searchResultsGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            Cursor = Cursors.WaitCursor;
            SelectedColorPath = searchResultsGridView[(int)ResultsColumn.Path, e.RowIndex].Value as string;
            if (!string.IsNullOrEmpty(SelectedColorPath))
            {
                if (SearchResultDoubleClicked != null)
                    SearchResultDoubleClicked(this, EventArgs.Empty);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Resets every criterion. Each checkbox change raises its handler, and with every
        /// criterion off searchButton_Click only clears the grid. Extra rows are removed from the
        /// field and library sub-panels, row 1 is hidden and its first-row combos cleared, then
        /// LoadFromAdmin re-reads preferences and rebuilds both sub-panels from the database.
        /// </summary>
        private void clearEntirePanel()
        {
            nameCheckBox.Checked = false;
            nameTextBox.Clear();
            fieldsCheckBox.Checked = false;
            // Walks backwards because RemoveAt shifts the following controls down; going forwards
            // would skip the control after each removed one.
            for (int i = searchFieldPanel.Controls.Count - 1; i >= 0; i--)
            {
                if (searchFieldPanel.Controls[i] is ColorFieldSearchPanel)
                {
                    ColorFieldSearchPanel clfPanel = searchFieldPanel.Controls[i] as ColorFieldSearchPanel;

                    for (int j=clfPanel.Controls.Count -1; j>=0;j--)
                    {
                        if (clfPanel.Controls[j] is Panel)
                        {
                            Panel fieldPanel = clfPanel.Controls[j] as Panel;

                            // Row 1 is kept but hidden and the other numbered rows are removed;
                            // its combos whose names end in "1" are reset to no selection.
                            if (fieldPanel.Name == "fieldPanel1")
                            {
                                clfPanel.Controls[j].Hide();
                            }
                            if (fieldPanel.Name.Contains("fieldPanel") && fieldPanel.Name!="fieldPanel1")
                            {
                                clfPanel.Controls.RemoveAt(j);
                            }
                            for (int k = fieldPanel.Controls.Count - 1; k >= 0; k--)
                            {
                                if (fieldPanel.Controls[k] is ComboBox)
                                {
                                    ComboBox cb = fieldPanel.Controls[k] as ComboBox;
                                    if (cb.Name.Last().ToString() == "1")
                                    {
                                        cb.SelectedIndex = -1;
                                    }
                                }
                            }

                        }
                    }
                    clfPanel.AdjustAdd();
                }
            }

            libBookCheckBox.Checked = false;
            for (int i = librariesSearchPanel.Controls.Count - 1; i >= 0; i--)
            {
                if (librariesSearchPanel.Controls[i] is LibBooksSearchPanel)
                {
                    LibBooksSearchPanel libPanel = librariesSearchPanel.Controls[i] as LibBooksSearchPanel;

                    for (int j = libPanel.Controls.Count - 1; j >= 0; j--)
                    {
                        if (libPanel.Controls[j] is Panel)
                        {
                            Panel l2Panel = libPanel.Controls[j] as Panel;

                            if (l2Panel.Name == "libPanel1")
                            {
                                libPanel.Controls[j].Hide();
                            }
                            if (l2Panel.Name.Contains("libPanel") && l2Panel.Name != "libPanel1")
                            {
                                libPanel.Controls.RemoveAt(j);
                            }
                            for (int k = l2Panel.Controls.Count - 1; k >= 0; k--)
                            {
                                if (l2Panel.Controls[k] is ComboBox)
                                {
                                    ComboBox cb = l2Panel.Controls[k] as ComboBox;
                                    if (cb.Name.Last().ToString() == "1")
                                    {
                                        cb.SelectedIndex = -1;
                                    }
                                }
                            }
                        }
                        libPanel.AdjustAdd();
                    }
                }
            }
            deCheckBox.Checked = false;
            deButton.ImageIndex = EXPAND_IMAGE;

            adjustVisiblePanels();
            clearLabVals();
            LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase, true);
            ClearSearchResults(true);
        }

        /// <summary>
        /// Update the search results panel without updating the color books
        /// </summary>
        public void UpdateSearchViewOnStandardsWinExit()
        {
            ClearSearchResults(true);
            nameTextBox.Clear();

            if (SearchResultsEmpty != null)
                SearchResultsEmpty(this, EventArgs.Empty);
        }

        /// <summary>
        /// hideButton decides whether SearchResultsEmpty is raised; loadSearchResults passes false
        /// because it refills the grid straight away.
        /// </summary>
        public void ClearSearchResults(bool hideButton = true)
        {
            searchResultsGridView.Rows.Clear();

            resultsLabel.Text = MasterLocalizationList.Results + ": 0";
            noResultsLabel.Show();
            searchResultsGridView.Hide();
            selectAllDeletePanel.Hide();

            // Deactivate the delete button. 
            // The button will be activated when a row in result is selected.
            UpdateControls();
            if (hideButton)
            {
                if (SearchResultsEmpty != null)
                    SearchResultsEmpty(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Keeps SelectedRowIndex and SelectedColorPath on the first selected row, with -1 and an
        /// empty path when nothing is selected, and drops SelectAllMode once the selection is
        /// partial. Ignored while m_isLoading, so bulk selection and row removal each report once
        /// at the end.
        /// </summary>
        private void searchResultsGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            if (searchResultsGridView.SelectedRows.Count == 0)
            {
                SelectedRowIndex = -1;
                SelectedColorPath = string.Empty;
                SelectAllMode = false;
            }
            else
            {
                if (searchResultsGridView.SelectedRows.Count < searchResultsGridView.Rows.Count)
                    SelectAllMode = false;

                SelectedRowIndex = searchResultsGridView.SelectedRows[0].Index;
                if (SelectedRowIndex != -1)
                    SelectedColorPath = searchResultsGridView.Rows[SelectedRowIndex].Cells[(int)ResultsColumn.Path].Value as string;
            }

            UpdateControls();
            SearchSelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Flips SelectAllMode and applies it to every row with m_isLoading raised, so the grid's
        /// per-row SelectionChanged events are ignored and the host gets one
        /// SearchSelectionChanged. Unselecting leaves row 0 selected so the panel still has a
        /// current row.
        /// </summary>
        private void selectAllLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_isLoading = true;
            SelectAllMode = !SelectAllMode;
            for (int i = 0; i < searchResultsGridView.Rows.Count; i++)
            {
                searchResultsGridView.Rows[i].Selected = SelectAllMode;
            }
            if (!SelectAllMode && searchResultsGridView.RowCount > 0)
            {
                searchResultsGridView.Rows[0].Selected = true;
                SelectedRowIndex = 0;
            }

            UpdateControls();
            SearchSelectionChanged?.Invoke(this, EventArgs.Empty);
            m_isLoading = false;
        }

        private void deleteResultButton_Click(object sender, EventArgs e)
        {
            DialogResult dRes = MessageBox.Show(MasterLocalizationList.AreYouSureDeleteSelectedColors, string.Empty,
                MessageBoxButtons.OKCancel);
            if (dRes == DialogResult.OK)
            {
                deleteSelectedResultsFromBooks();
            }
        }

        /// <summary>
        /// Distinct book ids of the selected rows, in first-seen order; rows from books 4, 4 and 7
        /// give {4, 7}.
        /// </summary>
        private int[] selectedBookIds()
        {
            List<int> bookIds = new List<int>();
            foreach (DataGridViewRow row in searchResultsGridView.SelectedRows)
            {
                SearchResult result = (SearchResult)searchResultsGridView[(int)ResultsColumn.ResultObj, row.Index].Value;
                if (!bookIds.Contains(result.BookId))
                    bookIds.Add(result.BookId);
            }
            return bookIds.ToArray();
        }

        /// <summary>
        /// Removes the selected results from their books. Each affected book is fetched again from
        /// the database, every matching color is dropped by Id, and the book is written back once
        /// if anything changed. When thisColorOnly is given, only rows whose color Id equals it are
        /// removed from the books. The grid rows are then removed and ColorBooksChanged reports the
        /// books and whether the reference color was among the deleted colors.
        /// </summary>
        private void deleteSelectedResultsFromBooks(ColorObject thisColorOnly = null)
        {
            WaitDlg waitDlg = new WaitDlg();
            waitDlg.Show();
            Cursor = Cursors.WaitCursor;

            bool deleteMasterColorPanelRef = false;

            var books2search = selectedBookIds();
            foreach (int bookId in books2search)
            {
                ColorBook book = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook(bookId, string.Empty, false, false, false);
                if (book != null)
                {
                    bool updateBook = false;
                    waitDlg.Message = MasterLocalizationList.Updating + " " + book.Name + "...";
                    List<ColorObject> colorList = book.Colors.ToList();
                    foreach (DataGridViewRow row in searchResultsGridView.SelectedRows)
                    {
                        SearchResult result = (SearchResult)searchResultsGridView[(int)ResultsColumn.ResultObj, row.Index].Value;                        
                        if (bookId == result.BookId)
                        {
                            if (thisColorOnly != null)
                            {
                                if (thisColorOnly.Id != result.ColorObj.Id)
                                {
                                    continue;
                                }
                            }

                            // FindIndex returns -1 when the book no longer holds the color, and
                            // the range test below then skips it.
                            int foundIdx = colorList.FindIndex((c) => c.Id == result.ColorObj.Id);

                            if (foundIdx >= 0 && foundIdx < colorList.Count)
                            {
                                // Check whether the reference color is being deleted
                                if (m_referenceColor != null)
                                {
                                    // A deleted reference color is dropped from the panel, and the
                                    // flag tells the host through ColorBooksChangedEventArgs.
                                    if (result.ColorObj.Id == m_referenceColor.Id)
                                    {
                                        m_referenceColor = null;
                                        deleteMasterColorPanelRef = true;
                                    }
                                }

                                colorList.RemoveAt(foundIdx);
                                updateBook = true;
                            }
                        }
                    }
                    if (updateBook)
                    {
                        book.Colors = colorList.ToArray();
                        ChromaDatabase.GlobalChromaDatabase.UpdateColorBook(book, false);
                    }
                }
            }
            int rowsDeleted = removeSelectedRowsFromSearchResults();
            waitDlg.Close();
            Cursor = Cursors.Default;

            if (ColorBooksChanged != null)
                ColorBooksChanged(this, new ColorBooksChangedEventArgs(books2search.ToArray(), deleteMasterColorPanelRef));

            if (rowsDeleted > 0)
                SearchSelectionChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Deletes the given color through the same path as the delete button, restricted to rows
        /// that are selected and carry that color's Id.
        /// </summary>
        public void DeleteFromChromaHueRightClick(ColorObject color)
        {
            deleteSelectedResultsFromBooks(color);
        }

        /// <summary>
        /// Returns the number of grid rows removed. Indices are collected first because
        /// SelectedRows changes as rows go. Removal runs from the last row up so earlier indices
        /// stay valid: with rows 1 and 3 of 5 selected, row 3 goes first, then row 1. m_isLoading
        /// is held so SelectionChanged is ignored meanwhile.
        /// </summary>
        private int removeSelectedRowsFromSearchResults()
        {
            var currIsLoading = m_isLoading;
            m_isLoading = true;

            int count = 0;

            // Enumerate through the selection and add it indices to a list.
            var selectedRowIndices = new List<int>();
            for (int i = 0; i < searchResultsGridView.SelectedRows.Count; i++)
                selectedRowIndices.Add(searchResultsGridView.SelectedRows[i].Index);

            // Enumerate through the results grid and remove rows that are contained within selected indices
            for (int i = searchResultsGridView.RowCount - 1; i >= 0; i--)
            {
                if (selectedRowIndices.Contains(i))
                {
                    searchResultsGridView.Rows.RemoveAt(i);
                    count++;
                }
            }

            m_isLoading = currIsLoading;
            return count;
        }

        /// <summary>
        /// The menu item follows the button's rule of one selected row and delete rights.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (deleteResultButton.Enabled)
                deleteResultButton_Click(this, EventArgs.Empty);
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            deleteToolStripMenuItem.Enabled = deleteResultButton.Enabled;
        }

        internal void UpdateBookName(int id, string name)
        {
            // books keep the same id through a rename, so the results need no update
        }
        #endregion Events

        #region Search Database

        /// <summary>
        /// Core search: walks every library, book and color and keeps colors that pass every active
        /// test. The tests are a case-insensitive name substring, the field criteria, and for a Lab
        /// criterion a matching illuminant, observer and condition plus ΔE within the dial
        /// tolerance. Results are sorted by ΔE when a Lab criterion was given, otherwise by name.
        /// </summary>
        private List<SearchResult> searchDatabase(string stdName, FieldType[] stdFields, double[] stdLab,
            bool searchOnLibBooks, Dictionary<string, string> libBooks)
        {
            List<SearchResult> resultsData = new List<SearchResult>();

            List<ColorLibrary> libList = ChromaDatabase.GlobalChromaDatabase.ColorLibraryList;            
            double dE = -1.0;
            // Starts as the Lab of white and is replaced by stdLab or the reference color's Lab
            // before any ΔE is computed.
            double[] measLab = new double[] { 100.0, 0.0, 0.0 };

            double deTol = (double)dETolDial.Value;

            // Modifications to color values
            IlluminantType illumType = selectedIlluminant();
            ObserverType obsType = selectedObserver();
            MeasurementConditionType measCond = selectedMeasurementCondition();

            // name search
            string lowerStdName = stdName.Trim().ToLower();

            List<string> libBooksSub = new List<string>();

            // Perform Database Search
            for (int libIdx = 0; libIdx < libList.Count; libIdx++)
            {
                // With library filtering on, libraries missing from the dictionary are skipped and
                // the chosen library's comma list gives the books to search; {"LibA":
                // "Book1,Book2"} searches only those two books of LibA.
                if (searchOnLibBooks && libBooks.ContainsKey(libList[libIdx].Name))
                    libBooksSub = libBooks[libList[libIdx].Name].Split(',').ToList();
                else if (searchOnLibBooks)
                    continue;

                ColorBook[] colorBooks = libList[libIdx].ColorBooks;
                if (colorBooks == null)
                    continue;
                for (int i = 0; i < colorBooks.Length; i++)
                {
                    if (searchOnLibBooks && libBooksSub != null && libBooksSub.Count > 0)
                    {
                        // A book named "All" in the list admits every book of that library.
                        if (!libBooksSub.Contains(colorBooks[i].Name) && !libBooksSub.Contains("All"))
                        {
                            continue;
                        }
                    }
                    

                    ColorObject[] colorArray = colorBooks[i].Colors;
                    if (colorArray == null)
                        continue;
                    for (int j = 0; j < colorArray.Length; j++)
                    {
                        // Skip colors without values
                        if (colorArray[j].ColorValues == null || colorArray[j].ColorValues.Length < 1)
                            continue;

                        bool hasNamePass = false;
                        bool hasStdFieldsPass = false;
                        bool hasSpotPass = false;

                        // Check for contained string against color name
                        if (lowerStdName.Length > 0)
                        {
                            hasNamePass = (!string.IsNullOrEmpty(colorArray[j].Name) && colorArray[j].Name.ToLower().Contains(lowerStdName));
                            if (!hasNamePass)
                                continue;
                        }

                        // Check against fields
                        if (stdFields.Length > 0)
                        {
                            hasStdFieldsPass = standardHasAllMatchingFields(colorBooks[i], colorArray[j], stdFields);
                            if (!hasStdFieldsPass)
                                continue;
                        }

                        // Check against dEspot                        
                        if (stdLab != null)
                        {
                            // A standard is compared only under the same illuminant, observer and
                            // measurement condition as the panel's selection, so a D65 standard
                            // never matches while D50 is selected.
                            IlluminantType sIllum = colorArray[j].GetIlluminantType();
                            ObserverType sObs = colorArray[j].GetObserverType();
                            MeasurementConditionType sMC = colorArray[j].GetMeasurementConditionType();

                            // Don't match if illum/obs don't agree
                            if (sIllum != illumType || sObs != obsType)
                                continue;

                            // Don't match if MC doesn't agree
                            if (sMC != measCond)
                                continue;

                            measLab = stdLab;

                            dE = calcDeltaE(colorArray[j], measLab);
                            // -1.0 means no Lab could be formed, so the standard is excluded. With
                            // tolerance 2.0, ΔE 1.5 and 2.0 pass and 2.01 fails.
                            hasSpotPass = (dE != -1.0) && (dE <= deTol);
                            if (!hasSpotPass)
                                continue;
                        }
                        else if (m_referenceColor != null)
                        {
                            measLab = m_referenceColor.GetLab();
                            dE = calcDeltaE(colorArray[j], measLab);
                        }

                        SearchResult result = new SearchResult();
                        result.LibraryId = libList[libIdx].Id;
                        result.BookId = colorBooks[i].Id;
                        result.ColorObj = colorArray[j];
                        result.ColorBook = colorBooks[i];
                        result.Path = libList[libIdx].Name + "\\" + colorBooks[i].Name + "\\" + colorArray[j].Name;
                        result.DeltaE = dE;

                        // Results are unique by "Library\Book\Color" path, so a second color of
                        // the same name in the same book is not listed.
                        if (!resultsData.Exists((m) => m.Path == result.Path))
                            resultsData.Add(result);
                    }
                }
            }

            if (stdLab != null)
                resultsData.Sort(new SearchResultComparer(SortType.DeltaE));
            else
                resultsData.Sort(new SearchResultComparer(SortType.Name));

            return resultsData;
        }

        /// <summary>
        /// True when either the book or the color reports a matching value for the field.
        /// </summary>
        private bool standardHasMatchingField(ColorBook book, ColorObject color, FieldType field)
        {
            if (book.HasMatchingFieldValue(field))
                return true;
            if (color.HasMatchingFieldValue(field))
                return true;
            return false;
        }

        /// <summary>
        /// Pools the book's and the color's field sets, then passes if a single set satisfies every
        /// criterion: a field whose name equals the criterion's name ignoring case and that shares
        /// at least one value with it. Criteria met only across different sets do not count.
        /// Example: Finish=Matte in the book and Substrate=Paper in the color fail a
        /// Finish+Substrate search. Values are compared case-sensitively.
        /// </summary>
        private bool standardHasAllMatchingFields(ColorBook book, ColorObject color, FieldType[] criteria)
        {
            IEnumerable<ColorFieldSet> fieldSetsUnion = book.ColorFieldSetArray.Concat(color.ColorFieldSetArray);
            return fieldSetsUnion.Any(fieldSet =>
                criteria.All(criterion =>
                    fieldSet.ColorFields.Any(colorField =>
                        string.Equals(colorField.Name, criterion.Name, StringComparison.CurrentCultureIgnoreCase) &&
                        colorField.Values.Intersect(criterion.Values).Any()
                    )
                )
            );
        }

        /// <summary>
        /// Reads the library/book rows into a map from library name to a comma-joined list of book
        /// names. Rows missing a library or a book are skipped, and a missing combo makes the whole
        /// result null. Rows (LibA, Book1), (LibA, Book2) and (LibB, All) give {LibA:
        /// "Book1,Book2", LibB: "All"}, the shape searchDatabase splits on commas.
        /// </summary>
        private Dictionary<string, string> getSelectedLibs()
        {
            Dictionary<string, string> retDictionary = new Dictionary<string, string>();
            for (int i = 0; i < librariesSearchPanel.Controls.Count; i++)
            {
                if (librariesSearchPanel.Controls[i] is LibBooksSearchPanel)
                {
                    LibBooksSearchPanel libPanel = librariesSearchPanel.Controls[i] as LibBooksSearchPanel;

                    for (int j = 0; j < libPanel.Controls.Count; j++)
                    {
                        if (libPanel.Controls[j] is Panel)
                        {
                            Panel l2Panel = libPanel.Controls[j] as Panel;
                            if (l2Panel.Name.Contains("libPanel"))
                            { 
                                string libName = "";

                                int rowNumber = 1;

                                // The row number is the last character of the panel name; if that
                                // is not a digit, TryParse sets rowNumber to 0.
                                int.TryParse(l2Panel.Name.Last().ToString(), out rowNumber);

                                // Combos are found by name with the row number appended, for
                                // example "libNamesComboBox2" in row 2.
                                ComboBox libCombo = findLibNamesComboBoxByIndex(l2Panel, rowNumber);
                                if (libCombo == null)
                                    return null;
                                if (libCombo.SelectedItem == null || string.IsNullOrEmpty(libCombo.SelectedItem.ToString()))
                                    continue;

                                libName = libCombo.SelectedItem.ToString();


                                ComboBox bookCombo = findBookNamesComboBoxByIndex(l2Panel, rowNumber);
                                if (bookCombo == null)
                                    return null;
                                if (bookCombo.SelectedItem == null || string.IsNullOrEmpty(bookCombo.SelectedItem.ToString()))
                                    continue;
                                string bookname = bookCombo.SelectedItem.ToString();

                                if (retDictionary.ContainsKey(libName) && !string.IsNullOrEmpty(retDictionary[libName]))
                                {
                                    retDictionary[libName] = retDictionary[libName] + "," + bookname;
                                }
                                else
                                {
                                    retDictionary.Add(libName, bookname);
                                }
                            }
                        }
                    }
                }
            }
            return retDictionary;
        }

        /// <summary>
        /// Turns the field rows into criteria, one entry per field name holding all values chosen
        /// for it. Rows (Finish, Matte), (Finish, Gloss) and (Ink, Cyan) give Finish {Matte, Gloss}
        /// and Ink {Cyan}. Rows without a name or value are skipped, and a missing combo makes the
        /// whole result null.
        /// </summary>
        public FieldType[] GetSelectedFields()
        {
            List<FieldType> fields = new List<FieldType>();
            List<string> fieldNames = new List<string>();
            for (int i = 0; i < searchFieldPanel.Controls.Count; i++)
            {
                if (!(searchFieldPanel.Controls[i] is ColorFieldSearchPanel)) continue;
                ColorFieldSearchPanel clfPanel = searchFieldPanel.Controls[i] as ColorFieldSearchPanel;
                List<FieldType> fieldsInThis = new List<FieldType>();
                for (int j = 0; j < clfPanel.Controls.Count; j++)
                {
                    if (!(clfPanel.Controls[j] is Panel))
                        continue;
                    Panel fieldPanel = clfPanel.Controls[j] as Panel;
                    if (!fieldPanel.Name.Contains("fieldPanel"))
                        continue;

                    FieldType fld = new FieldType();

                    int rowNumber = 1;

                    // The row number comes from the last character of the panel name, in the same
                    // way as in getSelectedLibs.
                    int.TryParse(fieldPanel.Name.Last().ToString(), out rowNumber);

                    ComboBox namesCombo = findFieldNamesComboBoxByIndex(fieldPanel, rowNumber);
                    if (namesCombo == null)
                        return null;
                    if (namesCombo.SelectedItem == null || string.IsNullOrEmpty(namesCombo.SelectedItem.ToString()))
                        continue;

                    fld.Name = namesCombo.SelectedItem.ToString();
                    // Looks for an entry already collected under this name in the current panel;
                    // when found, fld is taken from it and the branch below appends the new value
                    // to its Values.
                    var existField = fieldsInThis.FindIndex(x => x.Name == fld.Name);
                    if (existField != -1)
                        fld = fieldsInThis[existField];

                    ComboBox valuesCombo = findFieldValuesComboBoxByIndex(fieldPanel, rowNumber);
                    if (valuesCombo == null)
                        return null;

                    string value;
                    // An editable combo supplies its typed text, so free-form values can be
                    // searched; a list-only combo supplies its selected item.
                    if (valuesCombo.DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        value = valuesCombo.Text;
                    }
                    else
                    {
                        value = valuesCombo.SelectedItem == null ? string.Empty : valuesCombo.SelectedItem.ToString();
                    }

                    if (string.IsNullOrEmpty(value))
                        continue;

                    List<string> values = new List<string>() { value };


                    if (fieldNames.Contains(fld.Name))
                    {
                        if (fld.Values.Length > 0)
                        {
                            var valList = fld.Values.ToList();                            
                            valList.Add(value);                            
                            fld.Values = valList.ToArray();
                        }
                        else if (fld.Values.Length==0)
                        {
                            fld.Values = new string[] { };
                        }
                    }
                    else
                    {
                        if (values.Count <= 0)
                            continue;
                        fld.Values = values.ToArray();
                        fields.Add(fld);
                        fieldNames.Add(fld.Name);
                        fieldsInThis.Add(fld);
                    }
                }
            }
            return fields.ToArray();
        }

        /// <summary>
        /// Finds the values combo of one field row by its numbered name, for example
        /// "fieldValuesComboBox3" for position 3; null when that row has none.
        /// </summary>
        private ComboBox findFieldValuesComboBoxByIndex(Panel fieldPanel, int position)
        {
            for (int i = 0; i < fieldPanel.Controls.Count; i++)
            {
                if (fieldPanel.Controls[i] is ComboBox)
                {
                    ComboBox cmb = fieldPanel.Controls[i] as ComboBox;
                    if (cmb.Name == "fieldValuesComboBox" + position.ToString())
                    {
                        return cmb;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the book combo of one library row, named "bookNamesComboBox" plus the position;
        /// null when absent.
        /// </summary>
        private ComboBox findBookNamesComboBoxByIndex(Panel libPanel, int position)
        {
            for (int i = 0; i < libPanel.Controls.Count; i++)
            {
                if (libPanel.Controls[i] is ComboBox)
                {
                    ComboBox cmb = libPanel.Controls[i] as ComboBox;
                    if (cmb.Name == "bookNamesComboBox" + position.ToString())
                    {
                        return cmb;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the field-name combo of one field row, named "fieldNamesComboBox" plus the
        /// position; null when absent.
        /// </summary>
        private ComboBox findFieldNamesComboBoxByIndex(Panel fieldPanel, int position)
        {
            for (int i = 0; i < fieldPanel.Controls.Count; i++)
            {
                if (fieldPanel.Controls[i] is ComboBox)
                {
                    ComboBox cmb = fieldPanel.Controls[i] as ComboBox;
                    if (cmb.Name == "fieldNamesComboBox" + position.ToString())
                    {
                        return cmb;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the library combo of one library row, named "libNamesComboBox" plus the position;
        /// null when absent.
        /// </summary>
        private ComboBox findLibNamesComboBoxByIndex(Panel libPanel, int position)
        {
            for (int i = 0; i < libPanel.Controls.Count; i++)
            {
                if (libPanel.Controls[i] is ComboBox)
                {
                    ComboBox cmb = libPanel.Controls[i] as ComboBox;
                    if (cmb.Name == "libNamesComboBox" + position.ToString())
                    {
                        return cmb;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Disposes any existing library sub-panel and adds one new panel filled with the current
        /// library list. Its SelectionChanged is the only hook through which library choices start
        /// a search.
        /// </summary>
        private void loadSearchByLibBooks()
        {
            for (int i = librariesSearchPanel.Controls.Count - 1; i >= 0; i--)
            {
                if (librariesSearchPanel.Controls[i] is LibBooksSearchPanel)
                {
                    LibBooksSearchPanel libPanel = librariesSearchPanel.Controls[i] as LibBooksSearchPanel;
                    librariesSearchPanel.Controls.RemoveAt(i);
                    libPanel.Dispose();
                }
            }

            LibBooksSearchPanel newPanel = new LibBooksSearchPanel();
            newPanel.Margin = new Padding(0, 0, 0, 1);
            newPanel.Name = "masterPanel";
            newPanel.Dock = DockStyle.Fill;
            newPanel.Libs = ChromaDatabase.GlobalChromaDatabase.ColorLibraryList;
            newPanel.SelectionChanged += LibPanel_SelectionChanged;
            librariesSearchPanel.Controls.Add(newPanel);
        }

        /// <summary>
        /// Resets only the first library sub-panel found; loadSearchByLibBooks creates just one.
        /// </summary>
        public void ResetSearchByLibsList()
        {
            for (int i = librariesSearchPanel.Controls.Count - 1; i >= 0; i--)
            {
                if (librariesSearchPanel.Controls[i] is LibBooksSearchPanel)
                {
                    LibBooksSearchPanel libPanel = librariesSearchPanel.Controls[i] as LibBooksSearchPanel;
                    libPanel.ResetLibraries();
                    return;
                }
            }
        }

        /// <summary>
        /// Choices made while library filtering is off only refresh the buttons; they take effect
        /// when the checkbox is turned on, which runs a search.
        /// </summary>
        private void LibPanel_SelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (libBookCheckBox.Checked)
                searchButton_Click(sender, e);
            else UpdateControls();
        }

        /// <summary>
        /// Keeps only color-standard fields and orders them by Position, then Name, then Id, so the
        /// list order is stable when positions tie. The old panel is disposed and a single new one
        /// added, which drops the user's rows.
        /// </summary>
        private void loadSearchColorFields(FieldType[] fields)
        {
            fields = fields.Where(f => f.JobFieldType == JobFieldType.COLORSTANDARD_FIELD)
                .OrderBy(f => f.Position)
                .ThenBy(f => f.Name)
                .ThenBy(f => f.Id)
                .ToArray();

            for (int i = searchFieldPanel.Controls.Count - 1; i >= 0; i--)
            {
                if (searchFieldPanel.Controls[i] is ColorFieldSearchPanel)
                {
                    ColorFieldSearchPanel clfPanel = searchFieldPanel.Controls[i] as ColorFieldSearchPanel;
                    searchFieldPanel.Controls.RemoveAt(i);
                    clfPanel.Dispose();
                }
            }

            ColorFieldSearchPanel newPanel = new ColorFieldSearchPanel();
            newPanel.Margin = new Padding(0, 0, 0, 1);
            newPanel.Name = "masterPanel";
            newPanel.Dock = DockStyle.Fill;
            newPanel.Fields = fields;
            newPanel.SelectionChanged += FieldPanel_SelectionChanged;
            newPanel.SelectionStarting += FieldPanel_SelectionStarting;
            searchFieldPanel.Controls.Add(newPanel);
        }

        /// <summary>
        /// Warns once per book name that the open book has unsaved changes. This only informs; the
        /// field change goes ahead whatever the user clicks.
        /// </summary>
        private void FieldPanel_SelectionStarting(object sender, EventArgs e)
        {
            if (StandardsWindow.GlobalStandardsWindow.CanSaveBook && StandardsWindow.GlobalStandardsWindow.IsDirty())
            {
                // do not prompt about unsaved changes if user already responded to prior prompt for this session
                if (m_lastWarnedColorBookName != StandardsWindow.GlobalStandardsWindow.SelectedColorBookName)
                {
                    m_lastWarnedColorBookName = StandardsWindow.GlobalStandardsWindow.SelectedColorBookName;

                    MessageBox.Show(MasterLocalizationList.CurrentBookHasUnsavedChanges, string.Empty,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Same filter and order as loadSearchColorFields, but the new list is assigned to the
        /// existing panels instead of rebuilding them.
        /// </summary>
        public void UpdateSearchColorFieldsFromAdmin(ChromaDatabase dbase)
        {
            FieldType[] fields = dbase.GetCustomColorFields();
            fields = fields.Where(f => f.JobFieldType == JobFieldType.COLORSTANDARD_FIELD)
                .OrderBy(f => f.Position)
                .ThenBy(f => f.Name)
                .ThenBy(f => f.Id)
                .ToArray();

            for (int i = 0; i < searchFieldPanel.Controls.Count; i++)
            {
                if (searchFieldPanel.Controls[i] is ColorFieldSearchPanel)
                {
                    ColorFieldSearchPanel clfPanel = searchFieldPanel.Controls[i] as ColorFieldSearchPanel;
                    clfPanel.Fields = fields;
                }
            }
        }

        /// <summary>
        /// Like LibPanel_SelectionChanged: field choices search only while field filtering is on.
        /// </summary>
        private void FieldPanel_SelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (fieldsCheckBox.Checked)
                searchButton_Click(sender, e);
            else UpdateControls();
        }

        #endregion

        #region Other
        /// <summary>
        /// Lets the user pick a stored color as the reference; a cancelled dialog or a null
        /// selection leaves the reference unchanged.
        /// </summary>
        private void browseColorButton_Click(object sender, EventArgs e)
        {
            SearchByDETreeDlg dlg = new SearchByDETreeDlg();
            dlg.LoadFromDb();
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                if (dlg.SelectedColor != null)
                {
                    loadColorPanel(dlg.SelectedColor);
                    if (deCheckBox.Checked)
                        searchButton_Click(sender, e);
                }
            }
        }
        #endregion

        /// <summary>
        /// Each criterion checkbox updates the layout and re-runs the search so the results always
        /// reflect the active criteria. Checking the lib/book, field or ΔE box also opens its
        /// section by showing the collapse image; unchecking leaves the image but hides the button
        /// and section.
        /// </summary>
        private void nameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            adjustVisiblePanels();

            searchButton_Click(sender, e);
        }

        private void libBookCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (libBookCheckBox.Checked)
                libBookButton.ImageIndex = COLLAPSE_IMAGE;

            adjustVisiblePanels();

            searchButton_Click(sender, e);
        }

        private void fieldsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (fieldsCheckBox.Checked)
                fieldsButton.ImageIndex = COLLAPSE_IMAGE;

            adjustVisiblePanels();

            searchButton_Click(sender, e);
        }

        private void deCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (deCheckBox.Checked)
                deButton.ImageIndex = COLLAPSE_IMAGE;

            adjustVisiblePanels();

            searchButton_Click(sender, e);
        }

        /// <summary>
        /// Lays the sections out by hand from top to bottom: library/book, then fields, then ΔE,
        /// then the results header and the grid down to the bottom panel. An open section is as
        /// tall as its inner panel, while a closed one keeps just its checkbox and margins. The
        /// no-results label is centered between the header and the control's bottom: header bottom
        /// 300, Height 600 and label height 20 give a top of 440.
        /// </summary>
        private void adjustVisiblePanels()
        {
            bool hasName = nameCheckBox.Checked;
            // A section's body shows only when its checkbox is on and its button shows
            // COLLAPSE_IMAGE.
            bool hasLibs = libBookCheckBox.Checked && libBookButton.ImageIndex == COLLAPSE_IMAGE;
            bool hasFields = fieldsCheckBox.Checked && fieldsButton.ImageIndex == COLLAPSE_IMAGE;
            bool hasDE = deCheckBox.Checked && deButton.ImageIndex == COLLAPSE_IMAGE;

            fieldsButton.Visible = fieldsCheckBox.Checked;
            libBookButton.Visible = libBookCheckBox.Checked;
            deButton.Visible = deCheckBox.Checked;

            nameTextBox.Visible = hasName;
            searchFieldBorderPanel.Visible = hasFields;
            librariesSearchBorderPanel.Visible = hasLibs;
            colorBorderPanel.Visible = hasDE;
            searchTolerancePanel.Visible = hasDE;

            // adjust heights
            if (hasLibs)
            {
                libsBooksPanel.Height = librariesSearchBorderPanel.Top + librariesSearchBorderPanel.Height + librariesSearchBorderPanel.Margin.Bottom;
            }
            else
            {
                libsBooksPanel.Height = libBookCheckBox.Margin.Top + libBookCheckBox.Height +
                libBookCheckBox.Margin.Bottom;
            }

            fieldsPanel.Top = libsBooksPanel.Bottom + libsBooksPanel.Margin.Bottom + fieldsPanel.Margin.Top;

            if (hasFields)
            {
                fieldsPanel.Height = searchFieldBorderPanel.Top + searchFieldBorderPanel.Height + searchFieldBorderPanel.Margin.Bottom;
            }
            else
            {
                fieldsPanel.Height = fieldsCheckBox.Margin.Top + fieldsCheckBox.Height +
                fieldsCheckBox.Margin.Bottom;
            }

            dePanel.Top = fieldsPanel.Bottom + fieldsPanel.Margin.Bottom + dePanel.Margin.Top;

            if (hasDE)
            {
                dePanel.Height = searchTolerancePanel.Bottom;
            }
            else
            {
                dePanel.Height = deCheckBox.Margin.Top + deCheckBox.Height +
                deCheckBox.Margin.Bottom;
            }

            resultsHeader.Top = dePanel.Bottom + dePanel.Margin.Bottom + resultsHeader.Margin.Top;
            searchResultsGridView.Top = resultsHeader.Bottom - 1;
            searchResultsGridView.Height = selectAllDeletePanel.Top - searchResultsGridView.Top;

            noResultsLabel.Top = (resultsHeader.Bottom + Height) / 2 - noResultsLabel.Height / 2;
        }

        /// <summary>
        /// Toggling the image opens or closes the section without changing the criteria, so no
        /// search runs.
        /// </summary>
        private void libBookButton_Click(object sender, EventArgs e)
        {
            libBookButton.ImageIndex = (libBookButton.ImageIndex == COLLAPSE_IMAGE) ? EXPAND_IMAGE : COLLAPSE_IMAGE;
            adjustVisiblePanels();
        }

        private void fieldsButton_Click(object sender, EventArgs e)
        {
            fieldsButton.ImageIndex = (fieldsButton.ImageIndex == COLLAPSE_IMAGE) ? EXPAND_IMAGE : COLLAPSE_IMAGE;
            adjustVisiblePanels();
        }

        private void deButton_Click(object sender, EventArgs e)
        {
            deButton.ImageIndex = (deButton.ImageIndex == COLLAPSE_IMAGE) ? EXPAND_IMAGE : COLLAPSE_IMAGE;
            adjustVisiblePanels();
        }

        /// <summary>
        /// Reloads the field definitions from the last database given to LoadFromAdmin. The current
        /// search is repeated only if criteria are active and the grid currently shows rows.
        /// Clearing m_lastWarnedColorBookName lets the next search warn about unsaved changes
        /// again.
        /// </summary>
        public void RefreshSearchResults()
        {
            UpdateSearchColorFieldsFromAdmin(m_dbase);

            if (canSearch() && searchResultsGridView.Rows.Count > 0) // never searched
                searchButton_Click(null, null);

            m_lastWarnedColorBookName = string.Empty;
        }

        /// <summary>
        /// Restarting the timer on each change means typing "abc" quickly gives a single search 750
        /// ms after the last key. With name search off, only the buttons are updated.
        /// </summary>
        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (nameCheckBox.Checked)
            {
                m_textSearchTimer.Stop();
                m_textSearchTimer.Start();
            }
            else
                UpdateControls();
        }

        private void deltaESearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            searchByColorSelectedInNameResults();
        }

        /// <summary>
        /// Exports the selected rows, or the right-clicked row when none is selected, through the
        /// color library save dialog; the first color's name is used as the default file name.
        /// </summary>
        private void exportCxFStripMenuItem_Click(object sender, EventArgs e)
        {
            if (searchResultsGridView.SelectedRows.Count == 0)
            {
                if (rowIndexFromTreeViewSearchMouseDown == -1)
                    return;
                searchResultsGridView.Rows[rowIndexFromTreeViewSearchMouseDown].Selected = true;
            }


            var colors = new ColorObject[searchResultsGridView.SelectedRows.Count];
            int i = 0;

            foreach (DataGridViewRow row in searchResultsGridView.SelectedRows)
            {
                SearchResult result = (SearchResult)searchResultsGridView[(int)ResultsColumn.ResultObj, searchResultsGridView.SelectedRows[i].Index].Value;
                colors[i] = result.ColorObj;
                i++;
            }

            var defaultFileName = colors[0].Name;

            askUserToSaveToCxFFile(true, defaultFileName, colors);
        }

        /// <summary>
        /// Packs the colors' measurements into one library inside a collection, asks GUITools which
        /// file types suit it, shows the save dialog and writes the file through saveColorLib.
        /// Returns false when the dialog is cancelled.
        /// </summary>
        private bool askUserToSaveToCxFFile(bool selectionOnly, string fileName, ColorObject[] selectedColors)
        {
            string filePath = selectedColors.Length > 1 ? FileExportUtilities.GetPath(selectedColors.Length, ".csv")
                : FileExportUtilities.GetPath(selectedColors[0].Name, ".csv");
            string initialName = Path.GetFileNameWithoutExtension(filePath);


            ZalterixDevices.ColorLibrary clib = new ZalterixDevices.ColorLibrary();
            var clibs = new ZalterixDevices.ColorLibraryCollection();

            foreach (var c in selectedColors)
            {
                clib.Measurements.Add(c.ToMeasurement());
            }

            clibs.Add(clib);

            string fTypes = GUITools.CalcSaveColorFileTypes(clibs);

            // Ask user for file save path
            int filterIndex = 1;
            if (GUITools.ShowSaveColorLibraryDialog(this.TopLevelControl, fTypes, initialName, ref filePath, ref filterIndex))
            {
                // Write to file
                return saveColorLib(clibs, filePath, fTypes, filterIndex);
            }
            return false;
        }

        /// <summary>
        /// Asks for a CSV path, starting from a default built from the result count or the single
        /// color's name, and saves only if the dialog is confirmed.
        /// </summary>
        private void exportToCsv(SearchResult[] selectedResults, Dictionary<string, bool> options)
        {
            string defaultFileName = selectedResults.Length > 1 ? FileExportUtilities.GetPath(selectedResults.Length, ".csv")
                : FileExportUtilities.GetPath(selectedResults[0].ColorObj.Name, ".csv");
            if (GUITools.ShowSaveCSVFileDialog(this.TopLevelControl, ref defaultFileName))
            {
                saveToCSVFile(defaultFileName, options, selectedResults);
            }
        }

        /// <summary>
        /// Any failure while writing is shown in a message box, and the cursor is restored on both
        /// paths.
        /// </summary>
        private void saveToCSVFile(string fileName, Dictionary<string, bool> options, SearchResult[] selectedResults)
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                var colorBookPairs = getColorObjectBookPairs(selectedResults);
                StandardColorCsvFile file = new StandardColorCsvFile(colorBookPairs);
                file.Save(fileName, options);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Pairs each result's color with its book, in the order of the results.
        /// </summary>
        private List<Tuple<ColorObject, ColorBook>> getColorObjectBookPairs(SearchResult[] searchResults)
        {
            var outList = new List<Tuple<ColorObject, ColorBook>>();

            foreach (var result in searchResults)
            {
                var obj = result.ColorObj;
                var book = result.ColorBook;
                outList.Add(new Tuple<ColorObject, ColorBook>(obj, book));
            }

            return outList;
        }

        /// <summary>
        /// Asks which columns to export, then saves the selected results as CSV; any exception,
        /// including one from the dialogs, ends in a generic export error message.
        /// </summary>
        private void exportCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (searchResultsGridView.SelectedRows.Count == 0)
            {
                if (rowIndexFromTreeViewSearchMouseDown == -1)
                    return;
                searchResultsGridView.Rows[rowIndexFromTreeViewSearchMouseDown].Selected = true;
            }

            try
            {
                ExportStandardsAsCsvOptionsDlg dlg = new ExportStandardsAsCsvOptionsDlg();
                if (dlg.ShowDialog() == DialogResult.OK)                 
                {
                    // Save all the selected color objects
                    SearchResult[] colors;
                    colors = new SearchResult[this.searchResultsGridView.SelectedRows.Count];
                    for (int i = 0; i < this.searchResultsGridView.SelectedRows.Count; i++)
                    {
                        SearchResult result = (SearchResult)searchResultsGridView[(int)ResultsColumn.ResultObj, this.searchResultsGridView.SelectedRows[i].Index].Value;
                        colors[i] = result;
                    }

                    exportToCsv(colors, dlg.FilterList);
                }

            }
            catch
            {
                MessageBox.Show(telraLor.Strings.MessageBoxStrings.ErrorExportingToCSV);
            }
        }

        public void ClearEntirePanel()
        {
            clearEntirePanel();
        }        

        /// <summary>
        /// Names the library after the file, then picks a writer from the lowercased extension.
        /// Returns true when a file was written; an unlisted extension, or declining the truncation
        /// prompt for .tcb, writes nothing and returns false.
        /// </summary>
        private bool saveColorLib(ZalterixDevices.ColorLibraryCollection clibs, string filePath, string fTypes, int fTypeIndex)
        {
            bool overwriteOutput = false;
            clibs[0].Name = Path.GetFileNameWithoutExtension(filePath);
            string productsInfo = string.Format(MessageBoxStrings.VBy, AppInfo.Product, AppInfo.Version, AppInfo.Company);

            switch (Path.GetExtension(filePath).ToLowerInvariant())
            {
                case ".cxf":
                    string[] filters = fTypes.Split('|');
                    // The dialog filter alternates description and pattern, so the 1-based
                    // filterIndex i maps to description (i-1)*2; index 2 reads filters[2]. That
                    // description decides between the CxF3 writer and the older CxF converter.
                    if (filters[(fTypeIndex - 1) * 2].Contains("CxF3"))
                    {
                        SelmeRia.CXF3File cxfFile = new SelmeRia.CXF3File(clibs);
                        cxfFile.Save(filePath, productsInfo);
                    }
                    else
                    {
                        SelmeRia.CXFFile cxfFile = SelmeRia.Converters.ColorLibraryCollectionToCXFConverter.Instance.Convert(clibs);
                        cxfFile.Save(filePath);
                    }
                    overwriteOutput = true;
                    break;

                case ".mif":
                    SelmeRia.MIFFile mifFile = new SelmeRia.MIFFile(clibs);
                    mifFile.Save(filePath);
                    overwriteOutput = true;
                    break;

                case ".tcb":
                    SelmeRia.TCBFile tcbFile = new SelmeRia.TCBFile(clibs);
                    // The .tcb format limits ink name length; the user must confirm truncation,
                    // and No is the default button.
                    if (tcbFile.HasTruncatedInkNames)
                    {
                        DialogResult tcbDialogResult = System.Windows.Forms.MessageBox.Show(
                            string.Format(telraLor.Strings.MessageBoxStrings.InksTruncated, SelmeRia.TCBFile.MaxInkNameCharacters)
                            , telraLor.Strings.MessageBoxStrings.Warning
                            , MessageBoxButtons.YesNo
                            , MessageBoxIcon.Warning
                            , MessageBoxDefaultButton.Button2);

                        if (tcbDialogResult == DialogResult.Yes)
                        {
                            tcbFile.Save(filePath);
                            overwriteOutput = true;
                        }
                    }
                    else
                    {
                        tcbFile.Save(filePath);
                        overwriteOutput = true;
                    }
                    break;

                case ".csv":
                    SelmeRia.CSVFile csvFile = new SelmeRia.CSVFile(clibs);
                    csvFile.Save(filePath);
                    overwriteOutput = true;
                    break;

                case ".ink":
                    SelmeRia.INKFile inkFile = new SelmeRia.INKFile(clibs);
                    inkFile.Save(filePath);
                    overwriteOutput = true;
                    break;

                case ".txt":
                    SelmeRia.CGATSFile txtFile = new SelmeRia.CGATSFile(clibs);
                    txtFile.Save(filePath);
                    overwriteOutput = true;
                    break;
                case ".pqx":
                    SelmeRia.PQXFile pqxFile = new SelmeRia.PQXFile();
                    SelmeRia.PQXInfo info = new SelmeRia.PQXInfo();
                    // A .pqx file gets a UTC date, a fresh GUID as id and the colors as CxF3
                    // sample data.
                    info.Date = DateTime.UtcNow.ToString("yyyy-MM-dd");
                    info.Id = Guid.NewGuid().ToString();
                    pqxFile.PQXInfo = info;
                    pqxFile.CxFSampleData = new SelmeRia.CXF3File(clibs);
                    pqxFile.Save(filePath, Application.CompanyName);
                    overwriteOutput = true;
                    break;
            }
            return overwriteOutput;
        }

        private void clearLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            clearEntirePanel();
        }

        /// <summary>
        /// Each value is the position of a grid column as added in InitializeComponent (Ref first,
        /// BookObj ninth). Code casts these to int to index cells, so reordering the columns or the
        /// enum breaks every lookup.
        /// </summary>
        internal enum ResultsColumn
        {
            Ref = 0,
            Name = 1,
            NoSpectral = 2,
            Path = 3,
            dE = 4,
            ResultObj = 5,
            LibraryId = 6,
            BookId = 7,
            BookObj = 8,
        }

        /// <summary>
        /// Matches the TD handlers' signature so they can re-invoke themselves on the UI thread.
        /// </summary>
        private delegate void TDServiceMessageReceivedCallback(object sender, EventArgs e);

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container holding the context menu, image list and tool tip,
        /// then the base control.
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
        /// Creates and lays out all child controls from resources. It also wires the grid,
        /// checkbox, link and button events, the LDial change handler and the designer deComboBox
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardsSearchPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.colorPanel = new System.Windows.Forms.Panel();
            this.LDial = new System.Windows.Forms.NumericUpDown();
            this.importColorButton = new System.Windows.Forms.Button();
            this.browseColorButton = new System.Windows.Forms.Button();
            this.measureButton = new System.Windows.Forms.Button();
            this.L_label = new System.Windows.Forms.Label();
            this.bDial = new System.Windows.Forms.NumericUpDown();
            this.measCondComboBox = new System.Windows.Forms.ComboBox();
            this.illumObsComboBox = new System.Windows.Forms.ComboBox();
            this.aDial = new System.Windows.Forms.NumericUpDown();
            this.dETolDial = new System.Windows.Forms.NumericUpDown();
            this.dETolLabel = new System.Windows.Forms.Label();
            this.searchResultsGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoSpectral = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeltaE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColorObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BookObj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deltaESearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchTolerancePanel = new System.Windows.Forms.Panel();
            this.deComboBox = new System.Windows.Forms.ComboBox();
            this.lchFactorsPanel = new System.Windows.Forms.Panel();
            this.kHDial = new System.Windows.Forms.NumericUpDown();
            this.kLDial = new System.Windows.Forms.NumericUpDown();
            this.kCDial = new System.Windows.Forms.NumericUpDown();
            this.noResultsLabel = new System.Windows.Forms.Label();
            this.selectAllDeletePanel = new System.Windows.Forms.Panel();
            this.clearLink = new System.Windows.Forms.LinkLabel();
            this.resultsLabel = new System.Windows.Forms.Label();
            this.refocusLabel = new System.Windows.Forms.Label();
            this.selectAllLink = new System.Windows.Forms.LinkLabel();
            this.deleteResultButton = new System.Windows.Forms.Button();
            this.searchFieldPanel = new System.Windows.Forms.Panel();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.deCheckBox = new System.Windows.Forms.CheckBox();
            this.fieldsCheckBox = new System.Windows.Forms.CheckBox();
            this.nameCheckBox = new System.Windows.Forms.CheckBox();
            this.namePanel = new System.Windows.Forms.Panel();
            this.fieldsPanel = new System.Windows.Forms.Panel();
            this.searchFieldBorderPanel = new System.Windows.Forms.Panel();
            this.fieldsButton = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dePanel = new System.Windows.Forms.Panel();
            this.colorBorderPanel = new System.Windows.Forms.Panel();
            this.deButton = new System.Windows.Forms.Button();
            this.resultsHeader = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.libsBooksPanel = new System.Windows.Forms.Panel();
            this.librariesSearchBorderPanel = new System.Windows.Forms.Panel();
            this.librariesSearchPanel = new System.Windows.Forms.Panel();
            this.libBookButton = new System.Windows.Forms.Button();
            this.libBookCheckBox = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.colorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dETolDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchResultsGridView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.searchTolerancePanel.SuspendLayout();
            this.lchFactorsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kHDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kLDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kCDial)).BeginInit();
            this.selectAllDeletePanel.SuspendLayout();
            this.namePanel.SuspendLayout();
            this.fieldsPanel.SuspendLayout();
            this.searchFieldBorderPanel.SuspendLayout();
            this.dePanel.SuspendLayout();
            this.colorBorderPanel.SuspendLayout();
            this.resultsHeader.SuspendLayout();
            this.libsBooksPanel.SuspendLayout();
            this.librariesSearchBorderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorPanel
            // 
            this.colorPanel.BackColor = System.Drawing.Color.White;
            this.colorPanel.Controls.Add(this.LDial);
            this.colorPanel.Controls.Add(this.importColorButton);
            this.colorPanel.Controls.Add(this.browseColorButton);
            this.colorPanel.Controls.Add(this.measureButton);
            this.colorPanel.Controls.Add(this.L_label);
            this.colorPanel.Controls.Add(this.bDial);
            this.colorPanel.Controls.Add(this.measCondComboBox);
            this.colorPanel.Controls.Add(this.illumObsComboBox);
            this.colorPanel.Controls.Add(this.aDial);
            resources.ApplyResources(this.colorPanel, "colorPanel");
            this.colorPanel.Name = "colorPanel";
            // 
            // LDial
            // 
            this.LDial.DecimalPlaces = 2;
            this.LDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.LDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.LDial, "LDial");
            this.LDial.Name = "LDial";
            this.LDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.LDial.ValueChanged += new System.EventHandler(this.LabDial_ValueChanged);
            // 
            // importColorButton
            // 
            this.importColorButton.BackColor = System.Drawing.Color.Transparent;
            this.importColorButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.importColorButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.importColorButton, "importColorButton");
            this.importColorButton.Name = "importColorButton";
            this.toolTip1.SetToolTip(this.importColorButton, resources.GetString("importColorButton.ToolTip"));
            this.importColorButton.UseVisualStyleBackColor = false;
            this.importColorButton.Click += new System.EventHandler(this.importColorButton_Click);
            // 
            // browseColorButton
            // 
            this.browseColorButton.BackColor = System.Drawing.Color.Transparent;
            this.browseColorButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.browseColorButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.browseColorButton, "browseColorButton");
            this.browseColorButton.Name = "browseColorButton";
            this.toolTip1.SetToolTip(this.browseColorButton, resources.GetString("browseColorButton.ToolTip"));
            this.browseColorButton.UseVisualStyleBackColor = false;
            this.browseColorButton.Click += new System.EventHandler(this.browseColorButton_Click);
            // 
            // measureButton
            // 
            this.measureButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.measureButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.measureButton, "measureButton");
            this.measureButton.Name = "measureButton";
            this.measureButton.TabStop = false;
            this.toolTip1.SetToolTip(this.measureButton, resources.GetString("measureButton.ToolTip"));
            this.measureButton.UseVisualStyleBackColor = true;
            // 
            // L_label
            // 
            resources.ApplyResources(this.L_label, "L_label");
            this.L_label.Name = "L_label";
            // 
            // bDial
            // 
            this.bDial.DecimalPlaces = 2;
            this.bDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.bDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.bDial, "bDial");
            this.bDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.bDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.bDial.Name = "bDial";
            // 
            // measCondComboBox
            // 
            resources.ApplyResources(this.measCondComboBox, "measCondComboBox");
            this.measCondComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.measCondComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.measCondComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.measCondComboBox.FormattingEnabled = true;
            this.measCondComboBox.Name = "measCondComboBox";
            // 
            // illumObsComboBox
            // 
            resources.ApplyResources(this.illumObsComboBox, "illumObsComboBox");
            this.illumObsComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.illumObsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.illumObsComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.illumObsComboBox.FormattingEnabled = true;
            this.illumObsComboBox.Name = "illumObsComboBox";
            // 
            // aDial
            // 
            this.aDial.DecimalPlaces = 2;
            this.aDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.aDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.aDial, "aDial");
            this.aDial.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.aDial.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.aDial.Name = "aDial";
            // 
            // dETolDial
            // 
            this.dETolDial.DecimalPlaces = 1;
            this.dETolDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.dETolDial.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            resources.ApplyResources(this.dETolDial, "dETolDial");
            this.dETolDial.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.dETolDial.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.dETolDial.Name = "dETolDial";
            this.dETolDial.TabStop = false;
            this.dETolDial.Tag = "false";
            this.dETolDial.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // dETolLabel
            // 
            this.dETolLabel.AutoEllipsis = true;
            resources.ApplyResources(this.dETolLabel, "dETolLabel");
            this.dETolLabel.ForeColor = System.Drawing.Color.Black;
            this.dETolLabel.Name = "dETolLabel";
            // 
            // searchResultsGridView
            // 
            this.searchResultsGridView.AllowDrop = true;
            this.searchResultsGridView.AllowUserToAddRows = false;
            this.searchResultsGridView.AllowUserToDeleteRows = false;
            this.searchResultsGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.searchResultsGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.searchResultsGridView, "searchResultsGridView");
            this.searchResultsGridView.BackgroundColor = System.Drawing.Color.White;
            this.searchResultsGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.searchResultsGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.searchResultsGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.searchResultsGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.searchResultsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.searchResultsGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.NoSpectral,
            this.dataGridViewTextBoxColumn4,
            this.DeltaE,
            this.ColorObject,
            this.Column1,
            this.Column2,
            this.BookObj});
            this.searchResultsGridView.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.searchResultsGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.searchResultsGridView.EnableHeadersVisualStyles = false;
            this.searchResultsGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.searchResultsGridView.Name = "searchResultsGridView";
            this.searchResultsGridView.RowHeadersVisible = false;
            this.searchResultsGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.searchResultsGridView.RowTemplate.Height = 32;
            this.searchResultsGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.searchResultsGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.searchResultsGridView_CellDoubleClick);
            this.searchResultsGridView.SelectionChanged += new System.EventHandler(this.searchResultsGridView_SelectionChanged);
            this.searchResultsGridView.DragOver += new System.Windows.Forms.DragEventHandler(this.searchResultsGridView_DragOver);
            this.searchResultsGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.searchResultsGridView_MouseDown);
            this.searchResultsGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.searchResultsGridView_MouseMove);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn3.FillWeight = 25F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.MaxInputLength = 256;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // NoSpectral
            // 
            resources.ApplyResources(this.NoSpectral, "NoSpectral");
            this.NoSpectral.Name = "NoSpectral";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn4.FillWeight = 75F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // DeltaE
            // 
            this.DeltaE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.DeltaE, "DeltaE");
            this.DeltaE.Name = "DeltaE";
            this.DeltaE.ReadOnly = true;
            // 
            // ColorObject
            // 
            resources.ApplyResources(this.ColorObject, "ColorObject");
            this.ColorObject.Name = "ColorObject";
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // BookObj
            // 
            resources.ApplyResources(this.BookObj, "BookObj");
            this.BookObj.Name = "BookObj";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deltaESearchToolStripMenuItem,
            this.exportStripMenuItem,
            this.exportCSVToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // deltaESearchToolStripMenuItem
            // 
            this.deltaESearchToolStripMenuItem.Name = "deltaESearchToolStripMenuItem";
            resources.ApplyResources(this.deltaESearchToolStripMenuItem, "deltaESearchToolStripMenuItem");
            this.deltaESearchToolStripMenuItem.Click += new System.EventHandler(this.deltaESearchToolStripMenuItem_Click);
            // 
            // exportStripMenuItem
            // 
            this.exportStripMenuItem.Name = "exportStripMenuItem";
            resources.ApplyResources(this.exportStripMenuItem, "exportStripMenuItem");
            this.exportStripMenuItem.Click += new System.EventHandler(this.exportCxFStripMenuItem_Click);
            // 
            // exportCSVToolStripMenuItem
            // 
            this.exportCSVToolStripMenuItem.Name = "exportCSVToolStripMenuItem";
            resources.ApplyResources(this.exportCSVToolStripMenuItem, "exportCSVToolStripMenuItem");
            this.exportCSVToolStripMenuItem.Click += new System.EventHandler(this.exportCSVToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // searchTolerancePanel
            // 
            resources.ApplyResources(this.searchTolerancePanel, "searchTolerancePanel");
            this.searchTolerancePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.searchTolerancePanel.Controls.Add(this.dETolDial);
            this.searchTolerancePanel.Controls.Add(this.deComboBox);
            this.searchTolerancePanel.Controls.Add(this.lchFactorsPanel);
            this.searchTolerancePanel.Controls.Add(this.dETolLabel);
            this.searchTolerancePanel.Name = "searchTolerancePanel";
            // 
            // deComboBox
            // 
            resources.ApplyResources(this.deComboBox, "deComboBox");
            this.deComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deComboBox.FormattingEnabled = true;
            this.deComboBox.Name = "deComboBox";
            this.deComboBox.TabStop = false;
            this.deComboBox.SelectedIndexChanged += new System.EventHandler(this.deComboBox_SelectedIndexChanged);
            // 
            // lchFactorsPanel
            // 
            resources.ApplyResources(this.lchFactorsPanel, "lchFactorsPanel");
            this.lchFactorsPanel.Controls.Add(this.kHDial);
            this.lchFactorsPanel.Controls.Add(this.kLDial);
            this.lchFactorsPanel.Controls.Add(this.kCDial);
            this.lchFactorsPanel.Name = "lchFactorsPanel";
            // 
            // kHDial
            // 
            this.kHDial.DecimalPlaces = 1;
            this.kHDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.kHDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.kHDial, "kHDial");
            this.kHDial.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.kHDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.kHDial.Name = "kHDial";
            this.kHDial.TabStop = false;
            this.kHDial.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // kLDial
            // 
            this.kLDial.DecimalPlaces = 1;
            this.kLDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.kLDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.kLDial, "kLDial");
            this.kLDial.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.kLDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.kLDial.Name = "kLDial";
            this.kLDial.TabStop = false;
            this.kLDial.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // kCDial
            // 
            this.kCDial.DecimalPlaces = 1;
            this.kCDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.kCDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.kCDial, "kCDial");
            this.kCDial.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.kCDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.kCDial.Name = "kCDial";
            this.kCDial.TabStop = false;
            this.kCDial.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // noResultsLabel
            // 
            resources.ApplyResources(this.noResultsLabel, "noResultsLabel");
            this.noResultsLabel.AutoEllipsis = true;
            this.noResultsLabel.ForeColor = System.Drawing.Color.Gray;
            this.noResultsLabel.Name = "noResultsLabel";
            // 
            // selectAllDeletePanel
            // 
            resources.ApplyResources(this.selectAllDeletePanel, "selectAllDeletePanel");
            this.selectAllDeletePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.selectAllDeletePanel.Controls.Add(this.clearLink);
            this.selectAllDeletePanel.Controls.Add(this.resultsLabel);
            this.selectAllDeletePanel.Controls.Add(this.refocusLabel);
            this.selectAllDeletePanel.Controls.Add(this.selectAllLink);
            this.selectAllDeletePanel.Controls.Add(this.deleteResultButton);
            this.selectAllDeletePanel.Name = "selectAllDeletePanel";
            // 
            // clearLink
            // 
            resources.ApplyResources(this.clearLink, "clearLink");
            this.clearLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.clearLink.Name = "clearLink";
            this.clearLink.TabStop = true;
            this.toolTip1.SetToolTip(this.clearLink, resources.GetString("clearLink.ToolTip"));
            this.clearLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.clearLink_LinkClicked);
            // 
            // resultsLabel
            // 
            resources.ApplyResources(this.resultsLabel, "resultsLabel");
            this.resultsLabel.Name = "resultsLabel";
            // 
            // refocusLabel
            // 
            resources.ApplyResources(this.refocusLabel, "refocusLabel");
            this.refocusLabel.Name = "refocusLabel";
            // 
            // selectAllLink
            // 
            resources.ApplyResources(this.selectAllLink, "selectAllLink");
            this.selectAllLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.selectAllLink.Name = "selectAllLink";
            this.selectAllLink.TabStop = true;
            this.toolTip1.SetToolTip(this.selectAllLink, resources.GetString("selectAllLink.ToolTip"));
            this.selectAllLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAllLink_LinkClicked);
            // 
            // deleteResultButton
            // 
            resources.ApplyResources(this.deleteResultButton, "deleteResultButton");
            this.deleteResultButton.BackColor = System.Drawing.Color.Transparent;
            this.deleteResultButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deleteResultButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.deleteResultButton.FlatAppearance.BorderSize = 0;
            this.deleteResultButton.Image = global::telraLor.Properties.Resources.lucide_trash;
            this.deleteResultButton.Name = "deleteResultButton";
            this.toolTip1.SetToolTip(this.deleteResultButton, resources.GetString("deleteResultButton.ToolTip"));
            this.deleteResultButton.UseVisualStyleBackColor = false;
            this.deleteResultButton.Click += new System.EventHandler(this.deleteResultButton_Click);
            // 
            // searchFieldPanel
            // 
            resources.ApplyResources(this.searchFieldPanel, "searchFieldPanel");
            this.searchFieldPanel.BackColor = System.Drawing.Color.White;
            this.searchFieldPanel.Name = "searchFieldPanel";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            // 
            // deCheckBox
            // 
            resources.ApplyResources(this.deCheckBox, "deCheckBox");
            this.deCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deCheckBox.ForeColor = System.Drawing.Color.Black;
            this.deCheckBox.Name = "deCheckBox";
            this.deCheckBox.UseVisualStyleBackColor = true;
            this.deCheckBox.CheckedChanged += new System.EventHandler(this.deCheckBox_CheckedChanged);
            // 
            // fieldsCheckBox
            // 
            resources.ApplyResources(this.fieldsCheckBox, "fieldsCheckBox");
            this.fieldsCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fieldsCheckBox.ForeColor = System.Drawing.Color.Black;
            this.fieldsCheckBox.Name = "fieldsCheckBox";
            this.fieldsCheckBox.UseVisualStyleBackColor = true;
            this.fieldsCheckBox.CheckedChanged += new System.EventHandler(this.fieldsCheckBox_CheckedChanged);
            // 
            // nameCheckBox
            // 
            resources.ApplyResources(this.nameCheckBox, "nameCheckBox");
            this.nameCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nameCheckBox.ForeColor = System.Drawing.Color.Black;
            this.nameCheckBox.Name = "nameCheckBox";
            this.nameCheckBox.UseVisualStyleBackColor = true;
            this.nameCheckBox.CheckedChanged += new System.EventHandler(this.nameCheckBox_CheckedChanged);
            // 
            // namePanel
            // 
            resources.ApplyResources(this.namePanel, "namePanel");
            this.namePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.namePanel.Controls.Add(this.nameCheckBox);
            this.namePanel.Controls.Add(this.nameTextBox);
            this.namePanel.Name = "namePanel";
            // 
            // fieldsPanel
            // 
            resources.ApplyResources(this.fieldsPanel, "fieldsPanel");
            this.fieldsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.fieldsPanel.Controls.Add(this.searchFieldBorderPanel);
            this.fieldsPanel.Controls.Add(this.fieldsButton);
            this.fieldsPanel.Controls.Add(this.fieldsCheckBox);
            this.fieldsPanel.Name = "fieldsPanel";
            // 
            // searchFieldBorderPanel
            // 
            resources.ApplyResources(this.searchFieldBorderPanel, "searchFieldBorderPanel");
            this.searchFieldBorderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.searchFieldBorderPanel.Controls.Add(this.searchFieldPanel);
            this.searchFieldBorderPanel.Name = "searchFieldBorderPanel";
            // 
            // fieldsButton
            // 
            resources.ApplyResources(this.fieldsButton, "fieldsButton");
            this.fieldsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fieldsButton.FlatAppearance.BorderSize = 0;
            this.fieldsButton.ImageList = this.imageList1;
            this.fieldsButton.Name = "fieldsButton";
            this.fieldsButton.TabStop = false;
            this.fieldsButton.UseVisualStyleBackColor = true;
            this.fieldsButton.Click += new System.EventHandler(this.fieldsButton_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "collapse.PNG");
            this.imageList1.Images.SetKeyName(1, "expand.PNG");
            // 
            // dePanel
            // 
            resources.ApplyResources(this.dePanel, "dePanel");
            this.dePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dePanel.Controls.Add(this.colorBorderPanel);
            this.dePanel.Controls.Add(this.deButton);
            this.dePanel.Controls.Add(this.deCheckBox);
            this.dePanel.Controls.Add(this.searchTolerancePanel);
            this.dePanel.Name = "dePanel";
            // 
            // colorBorderPanel
            // 
            resources.ApplyResources(this.colorBorderPanel, "colorBorderPanel");
            this.colorBorderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.colorBorderPanel.Controls.Add(this.colorPanel);
            this.colorBorderPanel.Name = "colorBorderPanel";
            // 
            // deButton
            // 
            resources.ApplyResources(this.deButton, "deButton");
            this.deButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deButton.FlatAppearance.BorderSize = 0;
            this.deButton.ImageList = this.imageList1;
            this.deButton.Name = "deButton";
            this.deButton.TabStop = false;
            this.deButton.UseVisualStyleBackColor = true;
            this.deButton.Click += new System.EventHandler(this.deButton_Click);
            // 
            // resultsHeader
            // 
            resources.ApplyResources(this.resultsHeader, "resultsHeader");
            this.resultsHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.resultsHeader.Controls.Add(this.label1);
            this.resultsHeader.Name = "resultsHeader";
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // libsBooksPanel
            // 
            resources.ApplyResources(this.libsBooksPanel, "libsBooksPanel");
            this.libsBooksPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.libsBooksPanel.Controls.Add(this.librariesSearchBorderPanel);
            this.libsBooksPanel.Controls.Add(this.libBookButton);
            this.libsBooksPanel.Controls.Add(this.libBookCheckBox);
            this.libsBooksPanel.Name = "libsBooksPanel";
            // 
            // librariesSearchBorderPanel
            // 
            resources.ApplyResources(this.librariesSearchBorderPanel, "librariesSearchBorderPanel");
            this.librariesSearchBorderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.librariesSearchBorderPanel.Controls.Add(this.librariesSearchPanel);
            this.librariesSearchBorderPanel.Name = "librariesSearchBorderPanel";
            // 
            // librariesSearchPanel
            // 
            resources.ApplyResources(this.librariesSearchPanel, "librariesSearchPanel");
            this.librariesSearchPanel.BackColor = System.Drawing.Color.White;
            this.librariesSearchPanel.Name = "librariesSearchPanel";
            // 
            // libBookButton
            // 
            resources.ApplyResources(this.libBookButton, "libBookButton");
            this.libBookButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.libBookButton.FlatAppearance.BorderSize = 0;
            this.libBookButton.ImageList = this.imageList1;
            this.libBookButton.Name = "libBookButton";
            this.libBookButton.TabStop = false;
            this.libBookButton.UseVisualStyleBackColor = true;
            this.libBookButton.Click += new System.EventHandler(this.libBookButton_Click);
            // 
            // libBookCheckBox
            // 
            resources.ApplyResources(this.libBookCheckBox, "libBookCheckBox");
            this.libBookCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.libBookCheckBox.ForeColor = System.Drawing.Color.Black;
            this.libBookCheckBox.Name = "libBookCheckBox";
            this.libBookCheckBox.UseVisualStyleBackColor = true;
            this.libBookCheckBox.CheckedChanged += new System.EventHandler(this.libBookCheckBox_CheckedChanged);
            // 
            // StandardsSearchPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.libsBooksPanel);
            this.Controls.Add(this.noResultsLabel);
            this.Controls.Add(this.resultsHeader);
            this.Controls.Add(this.selectAllDeletePanel);
            this.Controls.Add(this.searchResultsGridView);
            this.Controls.Add(this.namePanel);
            this.Controls.Add(this.fieldsPanel);
            this.Controls.Add(this.dePanel);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "StandardsSearchPanel";
            this.colorPanel.ResumeLayout(false);
            this.colorPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dETolDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchResultsGridView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.searchTolerancePanel.ResumeLayout(false);
            this.searchTolerancePanel.PerformLayout();
            this.lchFactorsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kHDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kLDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kCDial)).EndInit();
            this.selectAllDeletePanel.ResumeLayout(false);
            this.selectAllDeletePanel.PerformLayout();
            this.namePanel.ResumeLayout(false);
            this.namePanel.PerformLayout();
            this.fieldsPanel.ResumeLayout(false);
            this.fieldsPanel.PerformLayout();
            this.searchFieldBorderPanel.ResumeLayout(false);
            this.dePanel.ResumeLayout(false);
            this.dePanel.PerformLayout();
            this.colorBorderPanel.ResumeLayout(false);
            this.resultsHeader.ResumeLayout(false);
            this.resultsHeader.PerformLayout();
            this.libsBooksPanel.ResumeLayout(false);
            this.libsBooksPanel.PerformLayout();
            this.librariesSearchBorderPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel colorPanel;
        private System.Windows.Forms.NumericUpDown dETolDial;
        private System.Windows.Forms.Label dETolLabel;
        private System.Windows.Forms.Panel lchFactorsPanel;
        /// <summary>
        /// Shared by two formulas: holds l for CMC and kL for CIE2000.
        /// </summary>
        private System.Windows.Forms.NumericUpDown kLDial;
        /// <summary>
        /// Holds c for CMC and kC for CIE2000.
        /// </summary>
        private System.Windows.Forms.NumericUpDown kCDial;
        private System.Windows.Forms.ComboBox deComboBox;
        private System.Windows.Forms.Button importColorButton;
        private System.Windows.Forms.Panel searchTolerancePanel;
        private System.Windows.Forms.ComboBox illumObsComboBox;
        private System.Windows.Forms.ComboBox measCondComboBox;
        private System.Windows.Forms.NumericUpDown LDial;
        private System.Windows.Forms.NumericUpDown aDial;
        private System.Windows.Forms.NumericUpDown bDial;
        private System.Windows.Forms.Label L_label;
        /// <summary>
        /// Holds one row per result; the hidden ResultObj column carries the SearchResult that
        /// every selection, export and delete reads back.
        /// </summary>
        private System.Windows.Forms.DataGridView searchResultsGridView;
        private System.Windows.Forms.Label noResultsLabel;
        private System.Windows.Forms.Panel selectAllDeletePanel;
        private System.Windows.Forms.Button deleteResultButton;
        private System.Windows.Forms.LinkLabel selectAllLink;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.Button measureButton;
        /// <summary>
        /// Focus target used by loadColorPanel when the measure button is visible.
        /// </summary>
        private System.Windows.Forms.Label refocusLabel;
        /// <summary>
        /// Used only by CIE2000; adjustLCHFactorsVisibility hides it for CMC.
        /// </summary>
        private System.Windows.Forms.NumericUpDown kHDial;
        /// <summary>
        /// Host for the single ColorFieldSearchPanel that loadSearchColorFields creates.
        /// </summary>
        private System.Windows.Forms.Panel searchFieldPanel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Button browseColorButton;
        private System.Windows.Forms.CheckBox deCheckBox;
        private System.Windows.Forms.CheckBox fieldsCheckBox;
        private System.Windows.Forms.CheckBox nameCheckBox;
        private System.Windows.Forms.Panel namePanel;
        private System.Windows.Forms.Panel fieldsPanel;
        private System.Windows.Forms.Panel dePanel;
        private System.Windows.Forms.Label resultsLabel;
        private System.Windows.Forms.Button fieldsButton;
        /// <summary>
        /// Holds the collapse image at index 0 and the expand image at index 1, matching
        /// COLLAPSE_IMAGE and EXPAND_IMAGE.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button deButton;
        private System.Windows.Forms.Panel resultsHeader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem deltaESearchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportCSVToolStripMenuItem;
        private System.Windows.Forms.Panel libsBooksPanel;
        private System.Windows.Forms.Button libBookButton;
        private System.Windows.Forms.CheckBox libBookCheckBox;
        /// <summary>
        /// Host for the single LibBooksSearchPanel that loadSearchByLibBooks creates.
        /// </summary>
        private System.Windows.Forms.Panel librariesSearchPanel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewImageColumn NoSpectral;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeltaE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColorObject;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn BookObj;
        private System.Windows.Forms.Panel searchFieldBorderPanel;
        private System.Windows.Forms.Panel colorBorderPanel;
        private System.Windows.Forms.Panel librariesSearchBorderPanel;
        private System.Windows.Forms.LinkLabel clearLink;

        #endregion
    }
}
