/*
 * Hosts an ink-correction panel. A standard, a measured sample and a paper remission are loaded
 * from a job scan, from a sample set or through LoadData directly. They are shown as split
 * patches, colour tables, a spectral chart and a delta graph, and the selected colorant set is
 * listed as checkable rows. RunInkCorrection sends these remissions and the checked rows to the
 * database's SmartInk call, turns the returned additions into per-row amounts in the chosen units,
 * and appends the result to a history list that can be reselected, deleted, flagged or written to
 * an ink-dispenser file. The m_isLoading flag is shared by most handlers: code that changes
 * controls itself sets it, and the handlers return early while it is set. The Load* methods read
 * the m_stdColor, m_beforeRef31 and m_afterRef31 fields, and the tables must be filled before
 * LoadChart because the chart legend copies their ΔE text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Zalterix;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls;
using Zalterix.CommonControls.SmartInk;
using Zalterix.Extensions.ColorLib;
using Zalterix.Object;
using static Zalterix.Object.ColorCMYKPlusN;
using Zalterix.Object.Notification.Teams;
using Zalterix.Object.SmartInk;
using static Zalterix.Object.UserInteraction;
using Zalterix.Utility.UnitConverters;
using SelmeRia;
using DaldaVex.Extensions.Ellipsize;
using DaldaVex.WinformsReactivity;
using DaldaVex.WinformsReactivity.Extensions;
using telraLor.Properties;
using telraLor.Strings;
using DialogResult = System.Windows.Forms.DialogResult;

namespace telraLor.Common.SmartInk
{
    public partial class SmartInkPanel : UserControl {
		
		/// <summary>
		/// Indexes of the two autoManualButtons buttons; the designer titles them Manual then Auto,
		/// so 0 is manual and 1 is auto.
		/// </summary>
		private const int MANUAL_MODE = 0;
        private const int AUTO_MODE = 1;
        
        /// <summary>
        /// Bindable state behind the numeric inputs, the unit list and the standard selector. The
        /// ViewModel setter binds control properties to these property names as strings, so
        /// renaming a property here means renaming it in those binding strings too.
        /// </summary>
        public interface IViewModel : INotifyPropertyChanged {
            string InkUnitsToString(InkUnits units);
            InkUnits StringToInkUnits(string units);
            /// <summary>
            /// Started without awaiting from OnVisibleChanged and StdComboBox_SelectedIndexChanged,
            /// and only while the panel is visible.
            /// </summary>
            Task FetchStartingAmountMass();
            
            bool IsMassUnit(InkUnits unit);
            bool IsVolumeUnit(InkUnits unit);
            
            ColorObject SelectedStandard { get; set; }

            /// <summary>
            /// Null means no starting amount yet. RunInkCorrection refuses to run while it is null,
            /// and job loads and standard switches reset it to null.
            /// </summary>
            decimal? StartingAmount { get; set; }

            InkUnits CorrectionUnits { get; set; }
            
            string CorrectionUnitsString { get; }

            Color StartingAmountInputColor { get; }

            /// <summary>
            /// Mirrors the user setting SmartInk_MaxAddWeight; together with StartingAmount it
            /// gives the request's addition limit, e.g. 20 / 100 = 0.2.
            /// </summary>
            decimal MaxAddition { get; set; }

            /// <summary>
            /// Sent with the request and stored in history only when the selected colorant set is
            /// flexo; otherwise null is used.
            /// </summary>
            decimal? AniloxVolume { get; set; }

            Color AniloxVolumeInputColor { get; }
        }

        /// <summary>
        /// Each control's bindings are cleared before new ones are added, so assigning a different
        /// view model replaces the old bindings instead of stacking a second binding on the same
        /// property.
        /// </summary>
        public IViewModel ViewModel {
            get => _viewModel;
            private set {
                _viewModel = value;
                // Set up container bindings
                startAmountDial.DataBindings.Clear();
                startAmountDial.DataBindings.Add(value.GetBinding("Value", "StartingAmount"));
                startAmountDial.DataBindings.Add(value.GetBinding("BackColor", "StartingAmountInputColor"));
                maxAmountDial.DataBindings.Clear();
                maxAmountDial.DataBindings.Add(value.GetBinding("Value", "MaxAddition"));
                aniloxVolumeDial.DataBindings.Clear();
                aniloxVolumeDial.DataBindings.Add(value.GetBinding("Value", "AniloxVolume"));
                aniloxVolumeDial.DataBindings.Add(value.GetBinding("BackColor", "AniloxVolumeInputColor"));
                currentUnits.DataBindings.Clear();
                currentUnits.DataBindings.Add(value.GetBinding("SelectedValue", "CorrectionUnits"));
                maxUnits.DataBindings.Clear();
                maxUnits.DataBindings.Add(value.GetBinding("Text", "CorrectionUnitsString"));
                stdComboBox.DataBindings.Clear();
                stdComboBox.DataBindings.Add(value.GetBinding("SelectedValue", "SelectedStandard"));
                
            }
        }

        /// <summary>
        /// Job id of the last successful job or sample-set load; -1 until then.
        /// </summary>
        public int JobId => m_jobId;

        public int JobSetIndex => m_jobSetIndex;

        public int JobStandardIndex => m_jobStandardIndex;

        /// <summary>
        /// Job context filled only after a complete load. AddCorrectionToHistory copies these
        /// fields into every correction and caches it only when JobColorType or JobSetIndex is set.
        /// </summary>
        private Job m_job = null;
        private int m_jobId = -1;
		private ColorCMYKPlusN.ColorType m_jobColorType = ColorCMYKPlusN.ColorType.Undefined;
		private int m_jobScanIndex = -1;
        private PressSideType m_jobPressSide = PressSideType.Both;
        private int m_jobSetIndex = -1;
        private int m_jobStandardIndex = -1;
        private int[] m_jobSampleIndexes = null;
        private bool m_jobSetAveraged = false;
        private int[] m_sampleHistoryIndexes = null;
        
		/// <summary>
		/// Colorant sets offered in colorantComboBox, in the same order as its items, so a combo
		/// index is an index into this array.
		/// </summary>
		private ColorBook[] m_colorantSets;
		
		/// <summary>
		/// One row per listed colorant in listing order: the set's substrate row first when it has
		/// one, then its standards. A row's position in this list is the colorant index used by the
		/// selection, history and weight code.
		/// </summary>
		private List<SmartInkPanelRow> m_rowPanelList = null;
		/// <summary>
		/// Row indexes the user checked in manual mode; when empty, every row is checked on return
		/// to manual mode.
		/// </summary>
		public List<int> m_manualSelectedColorantIndexes = null;

        /// <summary>
        /// Standard colour, then the paper, measured (before) and predicted (after) remissions; the
        /// Load* methods skip or blank their part when these are null.
        /// </summary>
        private ColorObject m_stdColor = null;
        private double[] m_paperRef31 = null;
        private double[] m_beforeRef31 = null;
        private double[] m_afterRef31 = null;
        /// <summary>
        /// Addition ratios of the last correction, one per checked row in row order, binder first;
        /// LoadColorantWeights hands them out to the checked rows in that order.
        /// </summary>
        private double[] m_afterColorantAddRatio;
        private double m_afterBinderAddRatio = 0.0;
        private double m_afterDeltaE;

        /// <summary>
        /// Chart series taken by position in designer order: standard, before and after.
        /// </summary>
        private Series m_stdSeries, m_beforeSeries, m_afterSeries;
        private IlluminantType m_illuminant = IlluminantType.D50;
        private ObserverType m_observer = ObserverType.CIE_1931;
        private DeltaEFormulaType m_deFormula = DeltaEFormulaType.CIE2000;
        /// <summary>
        /// Weights passed to the ΔE formula; CalcInkCorrection reads exactly three entries.
        /// </summary>
        private double[] m_deFormulaFactors = new double [] { 1.0, 1.0, 1.0 };
        /// <summary>
        /// ΔE tolerance: a correction passes when its rounded ΔE is at most this, and the delta
        /// graph is scaled by it.
        /// </summary>
        private double m_deMax = 1.0;

        /// <summary>
        /// Re-entrancy guard set while code changes controls itself, so selection and check
        /// handlers return at once. Callers save the previous value and restore it rather than
        /// clearing it, so nested loads stay guarded.
        /// </summary>
        private bool m_isLoading = false;

        /// <summary>
        /// True while the totals area shows the cups checkbox; UpdateControls then makes that area
        /// 56 pixels tall.
        /// </summary>
        private bool m_showingCupsCheckbox = false;
        
        /// <summary>
        /// Remission of the substrate entry in the selected colorant set, or null when the set has
        /// none; CalcInkCorrection then uses the measured paper instead.
        /// </summary>
        private double[] m_colorantPaperRef31 = null;

        /// <summary>
        /// Multiplier applied in ColorantAddRatioToAmount; LoadColorantList resets it to 1.0.
        /// </summary>
        private double m_baseInkAdjustmentFactor = 1.0;

        /// <summary>
        /// Weighted colorants built by LoadColorantWeights, sorted clear first then heaviest first,
        /// and written out when the dispenser link is clicked.
        /// </summary>
        private List<InkDispenserColorant> m_inkDispenserColorantList;
        
        private IViewModel _viewModel;

        /// <summary>
        /// Tracks whether afterPanel sits under beforePanel, so SetStandardSize moves it only when
        /// the orientation changes.
        /// </summary>
        private bool m_isVerticalOrientation = true;
        
        /// <summary>
        /// Unit choices bound to currentUnits; the constructor falls back to the first entry,
        /// pounds, when the saved unit is not in this list.
        /// </summary>
        private readonly ComboBoxItem<InkUnits>[] _unitsComboBoxItems = {
            new ComboBoxItem<InkUnits>("lbs", InkUnits.Pounds),
            new ComboBoxItem<InkUnits>("kg", InkUnits.Kilograms),
            new ComboBoxItem<InkUnits>("g", InkUnits.Grams),
            new ComboBoxItem<InkUnits>("ltrs", InkUnits.Litres),
            new ComboBoxItem<InkUnits>("gals", InkUnits.Gallons),
            new ComboBoxItem<InkUnits>("qts", InkUnits.Quarts)
        };
	    
	    /// <summary>
	    /// Correction units; convertCorrectionWeightToMilliliters handles each of the six and
	    /// throws on any other value.
	    /// </summary>
	    public enum InkUnits {
		    Pounds,
		    Kilograms,
		    Grams,
		    Litres,
		    Gallons,
		    Quarts
	    }
        
        #region Event Handlers

        /// <summary>
        /// Raised with the chosen history entry before it is loaded, and only for history changes
        /// made outside m_isLoading.
        /// </summary>
        public event EventHandler<InkCorrection> CorrectionSelected;
        /// <summary>
        /// Raised after a correction is added to or deleted from the history.
        /// </summary>
        public event EventHandler CorrectionsChanged;

	    private string _correctionId;
	    
	    /// <summary>
	    /// Colour objects of checked rows in row order; CalcInkCorrection takes their remissions
	    /// and treats the first one as the binder.
	    /// </summary>
	    private ColorObject[] SelectedColorants {
	        get {
				List<ColorObject> selectedColorants = new List<ColorObject>();
				for (int i = 0; i < m_rowPanelList.Count; i++) {
					if (m_rowPanelList[i].InkCheckBox.Checked) {
						selectedColorants.Add(m_rowPanelList[i].InkColorObj);
					}
				}
				return selectedColorants.ToArray();
	        }
	    }

	    /// <summary>
	    /// The getter returns checked row indexes in ascending order. The setter checks exactly the
	    /// rows whose index is in the value and forces the substrate row back on, so setting an
	    /// empty array still leaves the substrate checked.
	    /// </summary>
	    private int[] SelectedColorantIndexes {
	        get {
				List<int> selectedIndexes = new List<int>();
				for (int i = 0; i < m_rowPanelList.Count; i++) {
					if (m_rowPanelList[i].InkCheckBox.Checked) selectedIndexes.Add(i);
				}
				return selectedIndexes.ToArray();
	        }
	        set {
				for (int i = 0; i < m_rowPanelList.Count; i++) {
					m_rowPanelList[i].InkCheckBox.Checked = value.Contains(i);
                    if (m_rowPanelList[i].InkColorObj.IsSubstrate) m_rowPanelList[i].InkCheckBox.Checked = true;
				}
	        }
	    }

        /// <summary>
        /// Assigning the list can change the history selection, so m_isLoading is held during the
        /// assignment to keep NewHistoryComboBoxOnSelectionChanged from loading a correction.
        /// </summary>
        public BindingListWithRemoveEvent<InkCorrection> InkCorrections {
            get => newHistoryComboBox.InkCorrections;
            set {
                bool prevLoadingState = m_isLoading;
                m_isLoading = true;
                newHistoryComboBox.InkCorrections = value;
                m_isLoading = prevLoadingState;
            }
        }

        public InkCorrection SelectedCorrection => newHistoryComboBox.SelectedCorrection;

	    /// <summary>
	    /// The flag link is visible only while an id from a run is held; CalcInkCorrection clears
	    /// it before a run and sets it from the response.
	    /// </summary>
	    private string CorrectionId {
		    get => _correctionId;
		    set {
			    _correctionId = value;
			    flagForReviewButton.Visible = !string.IsNullOrEmpty(value);
		    }
	    }

	    /// <summary>
	    /// Copied into each new correction by AddCorrectionToHistory.
	    /// </summary>
	    public int SampleIndex { private get; set; }

        /// <summary>
        /// Null is stored as an empty array, so AddCorrectionToHistory never records null.
        /// </summary>
        public int[] SampleHistoryIndexes {
            set {
                if (value == null) m_sampleHistoryIndexes = new int[0]; else m_sampleHistoryIndexes = value;
            }
        }

        /// <summary>
        /// A null value empties the current list, or creates one when there is none, so the history
        /// box always receives a non-null list.
        /// </summary>
        public BindingListWithRemoveEvent<InkCorrection> NewInkCorrections
        {
            get => _newInkCorrections;
            set
            {
                if (value == null)
                {
                    if (_newInkCorrections != null) _newInkCorrections.Clear();
                    else _newInkCorrections = new BindingListWithRemoveEvent<InkCorrection>();
                }
                else
                {
                    _newInkCorrections = value;
                }
 
                newHistoryComboBox.InkCorrections = _newInkCorrections;
            }
        }
        
        /// <summary>
        /// Raised by the flag flow with the correction id, the typed note and account details.
        /// </summary>
        public event EventHandler<BaseSmartInkAlertArgs> SubmitSmartInkCorrectionForReview;
        #endregion
        #region ComboBox events
        private BindingListWithRemoveEvent<InkCorrection> _newInkCorrections;
        
	    /// <summary>
	    /// Shows the standard selector and moves the history label and box to the right of it; the
	    /// box width ends one margin before the delete button.
	    /// </summary>
	    private void showStandardsComboBox() {
	        stdLabel.Show();
	        stdComboBoxBorder.Show();
	        historyLabel.Left = chromaHuePanel.Left;
	        historyComboBoxBorder.Left = historyLabel.Left;
	        historyComboBoxBorder.Width = deleteHistoryButton.Left - historyComboBoxBorder.Margin.Horizontal - historyComboBoxBorder.Left;
        }

        /// <summary>
        /// Hides the standard selector and moves the history controls into its place, widening the
        /// history box up to the delete button.
        /// </summary>
        private void hideStandardsComboBox() {
            stdLabel.Hide();
            stdComboBoxBorder.Hide();
            historyLabel.Left = stdLabel.Left;
            historyComboBoxBorder.Left = stdComboBoxBorder.Left;
            historyComboBoxBorder.Width = deleteHistoryButton.Left - historyComboBoxBorder.Margin.Horizontal - historyComboBoxBorder.Left;
        }
        
        /// <summary>
        /// Describes the newest history entry, which is the last item and may differ from the
        /// selected one, asks for a note and raises the submit event. Errors from the account
        /// lookup or the event handlers are caught and shown instead of escaping, and the flag link
        /// is hidden only after the event returns.
        /// </summary>
        private void FlagForReviewButtonOnClick(object sender, EventArgs e) {
	        InkCorrection lastInkCorrection = newHistoryComboBox.Items.Count > 0 ? newHistoryComboBox.Items[newHistoryComboBox.Items.Count - 1] as InkCorrection : null;
	        // With an empty history the message carries an empty correction description.
	        string inkCorrectionString = lastInkCorrection == null ? string.Empty : makeInkCorrectionString(lastInkCorrection);
	        
	        var msg = string.Format(MasterLocalizationList.FlagForReview + "\n\n{0:S}", inkCorrectionString);
	        
	        // Cancel or closing the box ends the flow without sending anything.
	        var inputBoxResult = InputBox.Show(TopLevelControl as Form, MasterLocalizationList.SendData, msg, MessageBoxButtons.OKCancel);
	        if (inputBoxResult.DialogResult != DialogResult.OK) return;
            Cursor = Cursors.WaitCursor;

            var errMsg = string.Empty;
            try {
                var dealer = ChromaDatabase.GlobalChromaDatabase.GetChromaQA();
                
                // CompanyName falls back to a fixed text when any link of the account info chain
                // is null.
                SubmitSmartInkCorrectionForReview?.Invoke(this, new BaseSmartInkAlertArgs {
	                CorrectionGuid = CorrectionId,
	                Note = inputBoxResult.InputText,
	                AccountGuid = dealer.AccountGUID,
	                CompanyName =  dealer.Info?.ProductAccountInfo.ProductAccount.Name ?? "Not Available",
	                CustomerName = ChromaDatabase.GlobalChromaDatabase.User.Name,
                });
	            flagForReviewButton.Hide();
            }
            catch (Exception ex) {
                errMsg = "Error sending data to Northwind Color\n\n" + ex.Message;
            }
            // The cursor is restored before either message box, so the dialog is not shown under a
            // wait cursor.
            Cursor = Cursors.Default;
            if (!string.IsNullOrEmpty(errMsg))
                MessageBox.Show(errMsg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else
                MessageBox.Show(MasterLocalizationList.DataSent, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        
        /// <summary>
        /// Rearranges the panel for the wider colour-compare layout: before and after panels side
        /// by side, the graph area below them, the view toggle turned vertical to their left, and
        /// the controls block under the colorant list.
        /// </summary>
        public void AdjustLayoutForColorCompare()
        {
            // Puts the boundary between the two panels at the midpoint of the space right of
            // autoManualButtons; e.g. Right 300 and Width 1100 give 700, so a 250-wide panel with
            // a right margin of 3 starts at 447.
            beforePanel.Left = (autoManualButtons.Right + Width) / 2 - beforePanel.Width - beforePanel.Margin.Right;
            afterPanel.Left = beforePanel.Right + afterPanel.Margin.Horizontal;
            afterPanel.Top = beforePanel.Top;
            chromaHuePanel.Top = beforePanel.Bottom;
            chromaHuePanel.Left = beforePanel.Left;
            // The graph area fills the remaining height and spans the width of both panels.
            chromaHuePanel.Height = Height - chromaHuePanel.Top;
            chromaHuePanel.Width = afterPanel.Right-chromaHuePanel.Left;
            chromaHuePanel.BackColor = BackColor;
            // The curves panel takes the same bounds, so toggling views swaps two panels in the
            // same place.
            curvesPanel.Location = chromaHuePanel.Location;
            curvesPanel.Size = chromaHuePanel.Size;
            curvesPanel.BackColor = chromaHuePanel.BackColor;
            chromaHueCurvesRadioButton.IsVertical = true;
            chromaHueCurvesRadioButton.Height = 60;
            chromaHueCurvesRadioButton.Width = 28;
            // Centres the 60-pixel-high toggle vertically on the graph area, just left of it.
            chromaHueCurvesRadioButton.Top = chromaHuePanel.Top + chromaHuePanel.Height / 2 - chromaHueCurvesRadioButton.Height / 2;
            chromaHueCurvesRadioButton.Left = chromaHuePanel.Left - chromaHuePanel.Margin.Horizontal - chromaHueCurvesRadioButton.Width;
            chromaHueCurvesRadioButton.ButtonImages = new Image [] { Resources.ellipse, Resources.spectral_curve };
            controlsPanel.Anchor = AnchorStyles.Top|AnchorStyles.Left;
            controlsPanel.Left = colorantBorder.Left;
            // Aligns the bottom of the controls block with the bottom of the graph area, then
            // shrinks the colorant list to end 12 pixels above it.
            controlsPanel.Top = curvesPanel.Bottom - controlsPanel.Height;
            controlsPanel.Width = colorantBorder.Width;
            colorantBorder.Height = controlsPanel.Top - 12 - colorantBorder.Top;
            deltaLabGraph1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // The graph is inset one pixel inside its bordered panel and then redrawn at the new
            // size.
            deltaLabGraph1.Size = new Size(chromaHuePanel.Width - 2, chromaHuePanel.Height - 2);
            deltaLabGraph1.Location = new Point(1, 1);
            deltaLabGraph1.BackColor = BackColor;
            lineChart.BackColor = BackColor;
            lineChart.Legends[0].BackColor = BackColor;
            LoadDeltaLabGraph();
        }
        /// <summary>
        /// Index 0 shows the chroma-hue graph; any other index shows the spectral curves.
        /// </summary>
        private void ChromaHueCurvesRadioButton_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (chromaHueCurvesRadioButton.SelectedIndex == 0)
            {
                chromaHuePanel.Show();
                curvesPanel.Hide();
            }
            else
            {
                chromaHuePanel.Hide();
                curvesPanel.Show();
            }
        }
        
        /// <summary>
        /// Ignored while m_isLoading is set, which covers history changes made by this class
        /// itself.
        /// </summary>
        private void NewHistoryComboBoxOnSelectionChanged(object sender, InkCorrection selection)
        {
            if (m_isLoading) return;

            CorrectionSelected?.Invoke(this, selection);
            LoadInkCorrection(selection);
        }

        /// <summary>
        /// Keeps the history label text in step with the history box's LabelText.
        /// </summary>
        private void NewHistoryComboBoxOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is HistoryComboBox box)) return;
            switch (e.PropertyName)
            {
                case "LabelText":
                    historyLabel.Text = box.LabelText;
                    break;
            }
        }
        
        /// <summary>
        /// Keeps the view model in step when the max-add setting changes elsewhere;
        /// MaxAmountDial_ValueChanged returns early when the value already matches, so the two do
        /// not loop.
        /// </summary>
        private void UserSettingsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Settings.SmartInk_MaxAddWeight):
                    ViewModel.MaxAddition = Settings.UserSettings.SmartInk_MaxAddWeight;
                    break;
            }
        }
        
        /// <summary>
        /// Lays out the default size: the graph and curves panels fill to 12 pixels from the right
        /// and bottom edges, and the listed controls are anchored top-left so later resizing does
        /// not move them.
        /// </summary>
        public void SetStandardSize()
        {
	        const bool isVertical = true;
	        // With isVertical fixed at true, afterPanel is placed under beforePanel whenever
	        // m_isVerticalOrientation was false.
	        if (!isVertical && m_isVerticalOrientation)
	        {
		        afterPanel.Top = beforePanel.Top;
		        afterPanel.Left = beforePanel.Right + beforePanel.Margin.Horizontal;
		        m_isVerticalOrientation = false;
	        }
	        else if (isVertical && !m_isVerticalOrientation)
	        {
		        afterPanel.Top = beforePanel.Bottom + beforePanel.Margin.Vertical;
		        afterPanel.Left = beforePanel.Left;
		        m_isVerticalOrientation = true;
	        }
	        
	        deltaLabGraph1.Dock = DockStyle.None;	            
	        deltaLabGraph1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
	        chromaHuePanel.Width = Width - 12 - chromaHuePanel.Left;
	        chromaHuePanel.Height = Height - 12 - chromaHuePanel.Top;
	        curvesPanel.Size = chromaHuePanel.Size; 
	        AnchorStyles theAnchorStyles = AnchorStyles.Top|AnchorStyles.Left;
	        chromaHuePanel.Anchor = theAnchorStyles;
	        curvesPanel.Anchor = theAnchorStyles;
	        chromaHueCurvesRadioButton.Anchor = theAnchorStyles;
	        deleteHistoryButton.Anchor = theAnchorStyles;
	        historyComboBoxBorder.Anchor = theAnchorStyles;
	        colorantBorder.Anchor = theAnchorStyles;
	        deltaLabGraph1.Location = new Point(1, 1);
	        deltaLabGraph1.Size = new Size(chromaHuePanel.Width - 2, chromaHuePanel.Height - 2);
	        deltaLabGraph1.BackColor = BackColor;
	        lineChart.BackColor = BackColor;
	        lineChart.Legends[0].BackColor = BackColor;
	        LoadDeltaLabGraph();
        }
        
        /// <summary>
        /// Builds the one-line summary used in the flag message, e.g. "1.23 ΔE (Passed)
        /// &lt;date&gt;    &lt;colorants&gt;", with the date left empty when ModifiedDate is null.
        /// </summary>
        private string makeInkCorrectionString(InkCorrection inkCorrection)
        {
	        var dE = Math.Round(inkCorrection.DeltaE, 2).ToString("F2") + " ΔE";
	        var passed = inkCorrection.Passed ? StringConstants.Passed : StringConstants.Failed;
	        var date = inkCorrection.ModifiedDate?.ToString("G") ?? "";
	        var colorantString = HistoryFormatter(inkCorrection);
	        
	        return $"{dE} ({passed})    {date}    {colorantString}";
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// Order matters here. The view model must exist before bindings and settings are applied,
        /// and the units data source must be set before CorrectionUnits. Units_SelectedIndexChanged
        /// is attached only after the initial unit is chosen, so startup does not save settings.
        /// </summary>
        public SmartInkPanel()
        {
            InitializeComponent();
            // Column headers follow the saved display mode. The link text names the mode it
            // switches to, so "Lab" means C and h are on screen.
            if (Settings.UserSettings.SmartInkUseLCh)
            {
                lchLink.Text = "Lab";
                beforeLabel_a.Text = "C";
                beforeLabel_b.Text = "h";
                afterLabel_a.Text = "C";
                afterLabel_b.Text = "h";
            }
            else
            {
                lchLink.Text = "LCh";
                beforeLabel_a.Text = "a";
                beforeLabel_b.Text = "b";
                afterLabel_a.Text = "a";
                afterLabel_b.Text = "b";
            }
            // Assigning through the private setter creates all data bindings.
            ViewModel = new SmartInkPanelViewModel();
            m_sampleHistoryIndexes = new int[0];
            m_inkDispenserColorantList = new List<InkDispenserColorant>();
            newHistoryComboBox.PropertyChanged += NewHistoryComboBoxOnPropertyChanged;
            newHistoryComboBox.ItemFormatter = HistoryFormatter;
            newHistoryComboBox.SelectionChanged += NewHistoryComboBoxOnSelectionChanged;
            // Assigned through the property so the initial list is set under m_isLoading.
            InkCorrections = new BindingListWithRemoveEvent<InkCorrection>();
            colorantComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            colorantComboBox.DrawItem += ColorantComboBox_DrawItem;
            colorantComboBox.MouseWheel += ComboBox_MouseWheel;
            colorantComboBox.SelectedIndexChanged += ColorantComboBox_SelectedIndexChanged;
            stdComboBox.SelectedIndexChanged += StdComboBox_SelectedIndexChanged;
            stdComboBox.DrawItem += stdComboBox_DrawItem;
            stdComboBox.MouseWheel += ComboBox_MouseWheel;
            aniloxVolumeDial.ValueChanged += AniloxVolumeDialOnValueChanged;
            colorantSelectAllLink.Click += ColorantSelectAllLinkOnClick;
            colorantDeselectAllLink.Click += ColorantDeselectAllLinkOnClick;
            this.VisibleChanged += OnVisibleChanged;
            checkBox1.Cursor = Cursors.Hand;
            checkBox1.Hide();
            swatch1.Hide();
            name1.Hide();
            weight1.Hide();
            cups1.Hide();
            // Caches the three designer series by position; LoadChart clears and refills them.
            m_stdSeries = lineChart.Series[0];
            m_beforeSeries = lineChart.Series[1];
            m_afterSeries = lineChart.Series[2];
            m_rowPanelList = new List<SmartInkPanelRow>();
            m_colorantSets = new ColorBook[0];
            m_manualSelectedColorantIndexes = new List<int>();
            currentUnits.DisplayMember = "Label";
            currentUnits.ValueMember = "Value";
            // DisplayMember and ValueMember are set before DataSource, so items show their Label
            // and SelectedValue yields the InkUnits value.
            currentUnits.DataSource = _unitsComboBoxItems;
            SelectedOptimizeMethod = (OptimizationMethod) Settings.UserSettings.SmartInk_OptimizationMethod;
            var settingsUnits = ViewModel.StringToInkUnits(Settings.UserSettings.InkCorrection_Units);
            // Falls back to the first unit when the saved string maps to none of the listed units.
            if (_unitsComboBoxItems.Any(item => item.Value == settingsUnits)) ViewModel.CorrectionUnits = settingsUnits;
            else ViewModel.CorrectionUnits = _unitsComboBoxItems[0].Value;
            currentUnits.SelectedIndexChanged += Units_SelectedIndexChanged;
            
            swatch1.Margin = new Padding(3, 1, 3, 0);
            name1.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            weight1.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            cups1.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            // Clears every view and hides the standard selector before the rest of the setup.
            ClearData();
            ViewModel.MaxAddition = Settings.UserSettings.SmartInk_MaxAddWeight;
            // Lifts the designer's maximum of 1000, so large starting amounts and additions are
            // accepted.
            startAmountDial.Maximum = decimal.MaxValue;
            maxAmountDial.Maximum = decimal.MaxValue;
            lchLink.Click += LchLink_Click;
            runButton.Click += RunButton_Click;
            checkBox1.CheckedChanged += CheckBox_CheckedChanged;
            deleteHistoryButton.Click += DeleteHistoryButton_Click;
            startAmountDial.ValueChanged += StartAmountDial_ValueChanged;
            maxAmountDial.ValueChanged += MaxAmountDial_ValueChanged;
            autoManualButtons.SelectedIndexChanged += AutoManualButtons_SelectedIndexChanged;
            Settings.UserSettings.PropertyChanged += UserSettingsOnPropertyChanged;
            // Detaches from the shared settings object on dispose, so a disposed panel stops
            // reacting to setting changes.
            Disposed += (sender, e) => Settings.UserSettings.PropertyChanged -= UserSettingsOnPropertyChanged;
            // Set after the mode handler is attached; the explicit call below then applies the
            // mode to the rows.
            autoManualButtons.SelectedIndex = Settings.UserSettings.InkCorrection_IsAuto ? AUTO_MODE : MANUAL_MODE;
            UpdateColorantsForAutoManualSelection();
            flagForReviewButton.Click += FlagForReviewButtonOnClick;
            flagForReviewButton.Hide();
            sendToInkDispenserLink.Hide();
            deltaLabGraph1.BackColor = BackColor;
            lineChart.BackColor = BackColor;
            lineChart.Legends[0].BackColor = BackColor;
            CorrectionId = null;
            chromaHueCurvesRadioButton.ButtonImages = new Image[] { Resources.ellipse, Resources.spectral_curve };
            chromaHueCurvesRadioButton.SelectedIndexChanged += ChromaHueCurvesRadioButton_SelectedIndexChanged;
            chromaHueCurvesRadioButton.SelectedIndex = 0;
            // Called directly so that panel visibility is set even if assigning the same index
            // raises no event.
            ChromaHueCurvesRadioButton_SelectedIndexChanged(chromaHueCurvesRadioButton, new EventArgs());

            // Set up before panel sheet
            {
                // The ΔE cell spans the three value columns and is drawn bold and centred.
                beforeLayoutPanel.SetColumnSpan(before_dE, 3);
                before_dE.Font = new Font(beforeLayoutPanel.Font, FontStyle.Bold);
                before_dE.Dock = DockStyle.Fill;
                before_dE.TextAlign = ContentAlignment.MiddleCenter;
            }
            
            UpdateControls();
        }

        /// <summary>
        /// Refreshes the starting amount each time the panel becomes visible; the returned task is
        /// not awaited.
        /// </summary>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (Visible) ViewModel.FetchStartingAmountMass();
        }

        /// <summary>
        /// The setter still re-checks the substrate row.
        /// </summary>
        private void ColorantDeselectAllLinkOnClick(object sender, EventArgs e) {
	        SelectedColorantIndexes = Array.Empty<int>();
	        UpdateControls();
        }

        /// <summary>
        /// Selects indexes 0 to n-1 for the n colours of the current set, or nothing when no set is
        /// selected.
        /// </summary>
        private void ColorantSelectAllLinkOnClick(object sender, EventArgs e) {
	        SelectedColorantIndexes = SelectedColorantSet?.Colors.Select((_, index) => index).ToArray() ?? Array.Empty<int>();
	        UpdateControls();
        }

        private void AniloxVolumeDialOnValueChanged(object sender, EventArgs e) {
            UpdateControls();
        }

		#endregion
		#region Finalizers

        /// <summary>
        /// Finalizer that detaches the handlers attached in the constructor, including the one on
        /// the shared settings object.
        /// </summary>
        ~SmartInkPanel() {
            newHistoryComboBox.PropertyChanged -= NewHistoryComboBoxOnPropertyChanged;
            newHistoryComboBox.SelectionChanged -= NewHistoryComboBoxOnSelectionChanged;
            colorantComboBox.DrawItem -= ColorantComboBox_DrawItem;
            colorantComboBox.MouseWheel -= ComboBox_MouseWheel;
			colorantComboBox.SelectedIndexChanged -= ColorantComboBox_SelectedIndexChanged;
			stdComboBox.SelectedIndexChanged -= StdComboBox_SelectedIndexChanged;
			stdComboBox.DrawItem -= stdComboBox_DrawItem;
			stdComboBox.MouseWheel -= ComboBox_MouseWheel;
			currentUnits.SelectedIndexChanged -= Units_SelectedIndexChanged;
			lchLink.Click -= LchLink_Click;
			runButton.Click -= RunButton_Click;
			checkBox1.CheckedChanged -= CheckBox_CheckedChanged;
			deleteHistoryButton.Click -= DeleteHistoryButton_Click;
			startAmountDial.ValueChanged -= StartAmountDial_ValueChanged;
			maxAmountDial.ValueChanged -= MaxAmountDial_ValueChanged;
			autoManualButtons.SelectedIndexChanged -= AutoManualButtons_SelectedIndexChanged;
			Settings.UserSettings.PropertyChanged -= UserSettingsOnPropertyChanged;
			flagForReviewButton.Click -= FlagForReviewButtonOnClick;
			chromaHueCurvesRadioButton.SelectedIndexChanged -= ChromaHueCurvesRadioButton_SelectedIndexChanged;
			aniloxVolumeDial.ValueChanged -= AniloxVolumeDialOnValueChanged;
			colorantSelectAllLink.Click -= ColorantSelectAllLinkOnClick;
			colorantDeselectAllLink.Click -= ColorantDeselectAllLinkOnClick;
			this.VisibleChanged -= OnVisibleChanged;
        }

        #endregion

		#region Public Methods

		/// <summary>
		/// Loads a job scan. It resets the amounts, fills the standard selector for the press side,
		/// and, when paper, sample and tolerance are all found, loads the data and the job's cached
		/// history and stores the job context. It returns early with no job, an unfinished scan or
		/// no standard, leaving m_job null.
		/// </summary>
		public void LoadFromJob(Job job, int scanIndex, PressSideType pressSide) {
            ViewModel.StartingAmount = null;
            ViewModel.AniloxVolume = null;
            m_job = null;
            if (job == null) return;
            if (JobUtils2.ScanIsUnfinished(job, scanIndex, true)) return;
            showStandardsComboBox();
            loadStdComboBox(job, pressSide);
            // Stops when no standard with patches on the requested sides could be selected.
            if (ViewModel.SelectedStandard == null) return;
			List<int> validPatches = JobUtils2.FindValidPatchesForSides(job, pressSide);
            // Spot standards use the job's spot filter and ΔE formula, other standards the process
            // ones; the LCh factors are always those for CIE2000.
            FilterType filterType = ViewModel.SelectedStandard.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
			DeltaEFormulaType formulaType = ViewModel.SelectedStandard.IsSpot() ? job.GetSpotDeltaEFormula() : job.GetProcessDeltaEFormula();
			double [] formulaFactors = ViewModel.SelectedStandard.IsSpot() ? job.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000) : job.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);
			ColorObject paper = job.FindMeasuredColorForSubstrate(scanIndex, filterType, validPatches);
			ColorObject sample = job.FindMeasuredColorForStandard(ViewModel.SelectedStandard, scanIndex, validPatches);
            var tolerance = job.FindToleranceForSolid(ViewModel.SelectedStandard.Name);
			// Job fields are stored only when paper, sample and tolerance were all found, so
			// loadForNewStandard works only after a complete load.
			if (paper != null && sample != null && tolerance != null) {
				LoadData(ViewModel.SelectedStandard, paper.GetRef31(), sample.GetRef31(), job.GetIlluminant(), job.GetObserver(), formulaType, formulaFactors, tolerance.ColorObject.GetDeltaE());
                ClearHistory();
                // History is limited to this job, colour type, scan and press side.
                foreach (var inkCorrection in ChromaDatabase.GlobalChromaDatabase.GetJobInkCorrectionsFromCache(job.Id, ViewModel.SelectedStandard.GetColorType(), scanIndex, pressSide))
                {
                    InkCorrections.Add(inkCorrection);
                }
                // Selecting the last entry loads it through the selection handler, since
                // m_isLoading is not set at this point.
                newHistoryComboBox.SelectLast();
                m_job = job;
                m_jobId = job.Id;
                m_jobColorType = ViewModel.SelectedStandard.GetColorType();
                m_jobScanIndex = scanIndex;
                m_jobPressSide = pressSide;
            }
            UpdateControls();
		}

        /// <summary>
        /// Uses the averaged samples of the set; std and paper are not read because the set
        /// supplies both.
        /// </summary>
        public void LoadFromJobForAllSamplesInASet(Job job, ColorObject std, ColorObject paper, int sampleSetIndex, int stdIndex) {
            LoadFromJobAsSampleSet(job, sampleSetIndex, stdIndex, true, null);
        }

        /// <summary>
        /// Loads one standard of a sample set. Each index is range-checked and any missing piece
        /// returns early, leaving the views as they were apart from the reset amounts.
        /// </summary>
        public void LoadFromJobAsSampleSet(Job job, int setIndex, int standardIndex, bool doAvg, int[] sampleIndexes = null) {
            ViewModel.StartingAmount = null;
            ViewModel.AniloxVolume = null;
            if (job == null || setIndex < 0 || setIndex >= job.Sets.Length) return;
            SampleSet set = job.Sets[setIndex];
            if (set == null) return;
            if (standardIndex < 0 || standardIndex >= set.StandardSet.Length) return;
            ColorObject std = set.StandardSet[standardIndex];
            if (std == null) return;
            ColorDrawDown[] drawDowns = std.DrawDownValues;
            if (drawDowns.Length == 0) return;
            // When sampleIndexes is given, keeps only the draw-downs at those positions; e.g. [0,
            // 2] of five keeps the first and third. An empty result returns.
            if (sampleIndexes != null && sampleIndexes.Length > 0) {
                List<ColorDrawDown> s = new List<ColorDrawDown>();
                for (int i = 0; i < drawDowns.Length; i++) {
                    if (sampleIndexes.Contains(i)) s.Add(drawDowns[i]);
                }
                drawDowns = s.ToArray();
                if (drawDowns.Length == 0) return;
            }
            // Paper always comes from the first sample set, whatever setIndex is.
            ColorObject paper = JobUtils2.PaperFromFirstSampleSet(job); if (paper == null) return;
            DeltaEFormulaType deFormula = job.GetSpotDeltaEFormula();
            double[] deFormulaFactors = job.GetSpotDeltaEFormulaLCHFactors(deFormula);
            Tolerance tolerance = job.FindToleranceByColorType(job.StandardsNoSubstrate[standardIndex].GetColorType());
            if (tolerance == null) return;
            var maxTolerance = tolerance.ColorObject.GetDeltaE();
            // A zero tolerance is replaced by 5, so Passed and the graph scale get a nonzero
            // limit.
            if (maxTolerance == 0) maxTolerance = 5;
            // With doAvg the kept draw-downs are averaged; otherwise only the last one is used.
            double[] ref31 = doAvg ? JobUtils2.CalcAvgRef31FromSamples(drawDowns) : drawDowns[drawDowns.Length - 1].Ref31.Values;
            LoadData(std, paper.GetRef31(), ref31, job.GetIlluminant(), job.GetObserver(), deFormula, deFormulaFactors, maxTolerance);
            
            // Cleared without m_isLoading, unlike ClearHistory.
            InkCorrections.Clear();
            historyLabel.Text = MasterLocalizationList.History;
            foreach (InkCorrection inkCorrection in ChromaDatabase.GlobalChromaDatabase.GetJobInkCorrectionsFromCache(job.Id, setIndex, standardIndex, sampleIndexes)) {
                InkCorrections.Add(inkCorrection);
            }
            IsDirty = false;
            newHistoryComboBox.SelectLast();
            m_job = job;
            m_jobId = job.Id;
            m_jobSetIndex = setIndex;
            m_jobStandardIndex = standardIndex;
            // Stored as given; null becomes an empty array.
            SampleHistoryIndexes = sampleIndexes;
            
            UpdateControls();
        }

        /// <summary>
        /// Same as the averaged set load but restricted to sampleIndexes.
        /// </summary>
        public void LoadFromJobForSelectedSamplesInASet(Job job, ColorObject std, ColorObject paper, int sampleSetIndex, int stdIndex, int[] sampleIndexes) {
            LoadFromJobAsSampleSet(job, sampleSetIndex, stdIndex, true, sampleIndexes);
        }

        /// <summary>
        /// Empties the history under m_isLoading so the resulting selection change loads nothing.
        /// </summary>
        public void ClearHistory() {
            bool prevLoadingState = m_isLoading;
            m_isLoading = true;
            InkCorrections.Clear();
            historyLabel.Text = MasterLocalizationList.History;
            UpdateControls();
            m_isLoading = prevLoadingState;
        }

        /// <summary>
        /// Resets all views, data fields and the standard list to the empty state; dropping m_job
        /// means a standard switch does nothing until the next job load.
        /// </summary>
        public void ClearData() {
            ClearBeforeSplitPatch();
            ClearAfterSplitPatch();
            ClearBeforeTable();
            ClearAfterTable();
            ClearDeltaLabGraph();
            ClearChart();
            m_stdColor = null;
            m_paperRef31 = null;
            m_beforeRef31 = null;
            m_afterRef31 = null;
            m_job = null;
            IsDirty = false;
            stdComboBox.DataSource = new List<ColorObject>();
            hideStandardsComboBox();
            UpdateControls();
        }

        /// <summary>
        /// Clears only the sample side, keeping the standard, paper and selectors; both measured
        /// halves are painted in the panel background.
        /// </summary>
        public void ClearSampleData() {
            beforeSplitPatch.MeaColor = BackColor;
            beforeSplitSampleLabel.BackColor = beforeSplitPatch.MeaColor;
            beforeSplitSampleLabel.ForeColor = Color.Black;
            afterSplitPatch.MeaColor = BackColor;
            afterSplitSampleLabel.BackColor = afterSplitPatch.MeaColor;
            afterSplitSampleLabel.ForeColor = Color.Black;
            beforeSample_L.Text = string.Empty;
            beforeSample_a.Text = string.Empty;
            beforeSample_b.Text = string.Empty;
            beforeDelta_L.Text = string.Empty;
            beforeDelta_a.Text = string.Empty;
            beforeDelta_b.Text = string.Empty;
            before_dE.Text = string.Empty;
            afterSample_L.Text = string.Empty;
            afterSample_a.Text = string.Empty;
            afterSample_b.Text = string.Empty;
            afterDelta_L.Text = string.Empty;
            afterDelta_a.Text = string.Empty;
            afterDelta_b.Text = string.Empty;
            after_dE.Text = string.Empty;
            ClearColorantWeights();
            ClearDeltaLabGraph();
            ClearChart();
            m_beforeRef31 = null;
            m_afterRef31 = null;
            UpdateControls();
        }

		#endregion
		#region Events

        #endregion
        #region Button

		#endregion
        #region Private Methods
		/// <summary>
		/// Leaving manual mode first records the checked rows, so a return to manual restores them.
		/// The update runs under m_isLoading so row check changes do not each call UpdateControls.
		/// </summary>
		private void AutoManualButtons_SelectedIndexChanged(object sender, EventArgs e) {
			bool loadState = m_isLoading;
			m_isLoading = true;
            if (autoManualButtons.SelectedIndex == AUTO_MODE)
            {
                m_manualSelectedColorantIndexes = SelectedColorantIndexes.ToList();
            }
			UpdateColorantsForAutoManualSelection();
			UpdateControls();
			m_isLoading = loadState;
		}

		/// <summary>
		/// Shows checkboxes only in manual mode. A row is checked in auto mode, when it is the
		/// substrate, when no manual selection is stored, or when its index is in the stored
		/// selection.
		/// </summary>
		private void UpdateColorantsForAutoManualSelection() {
			bool isAutoMode = autoManualButtons.SelectedIndex == AUTO_MODE;
			for (int i = 0; i < m_rowPanelList.Count; i++) {
				if (!isAutoMode) m_rowPanelList[i].ShowCheckBox(); else m_rowPanelList[i].HideCheckBox();
				bool isChecked = isAutoMode || m_rowPanelList[i].InkColorObj.IsSubstrate || m_manualSelectedColorantIndexes.Count == 0 || m_manualSelectedColorantIndexes.Contains(i); 
				m_rowPanelList[i].InkCheckBox.Checked = isChecked;
			}
		}

		/// <summary>
		/// Returns when the setting already matches, so saving and the round trip through
		/// UserSettingsOnPropertyChanged happen once per change.
		/// </summary>
		private void MaxAmountDial_ValueChanged(object sender, EventArgs e) {
			if (Settings.UserSettings.SmartInk_MaxAddWeight == maxAmountDial.Value) return;
			Settings.UserSettings.SmartInk_MaxAddWeight = maxAmountDial.Value;
			Settings.UserSettings.Save();
			UpdateControls();
		}

		/// <summary>
		/// Skips the refresh when a starting amount is set and differs from the saved starting
		/// weight; otherwise refreshes the controls.
		/// </summary>
		private void StartAmountDial_ValueChanged(object sender, EventArgs e) {
			if (Settings.UserSettings.SmartInk_StartingWeight != ViewModel.StartingAmount && ViewModel.StartingAmount.HasValue) return;
			UpdateControls();
		}

		/// <summary>
		/// Removes the selected entry from the cache and the list. If the old selection index now
		/// points past the end, the last entry is selected; e.g. deleting the last of three leaves
		/// index 2 with count 2.
		/// </summary>
		private void DeleteHistoryButton_Click(object sender, EventArgs e) {
			if (SelectedCorrection == null) return;
            ChromaDatabase.GlobalChromaDatabase.RemoveJobInkCorrectionFromCache(SelectedCorrection);
            InkCorrections.Remove(SelectedCorrection);
            if (InkCorrections.Count <= newHistoryComboBox.SelectedIndex) newHistoryComboBox.SelectLast();
            UpdateControls();
            CorrectionsChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Replaces the measured remission and redraws the before views; the table is filled before
		/// the chart because the chart legend reads its ΔE text.
		/// </summary>
		public void SetBeforeRef31(double[] ref31) {
			m_beforeRef31 = ref31;
            LoadBeforeSplitPatch();
			LoadBeforeTable();
			LoadChart();
			LoadDeltaLabGraph();
			UpdateControls();
		}
        #endregion

        #region ColorBook Methods
        /// <summary>
        /// Toggles between showing a and b or C and h, saves the choice and redraws both tables;
        /// the link text always names the other mode.
        /// </summary>
        private void LchLink_Click(object sender, EventArgs e) {
			if (lchLink.Text == "LCh") {
				lchLink.Text = "Lab";
				beforeLabel_a.Text = "C";
				beforeLabel_b.Text = "h";
				afterLabel_a.Text = "C";
				afterLabel_b.Text = "h";
				Settings.UserSettings.SmartInkUseLCh = true;
			}else {
				lchLink.Text = "LCh";
				beforeLabel_a.Text = "a";
				beforeLabel_b.Text = "b";
				afterLabel_a.Text = "a";
				afterLabel_b.Text = "b";
				Settings.UserSettings.SmartInkUseLCh = false;
			}
			Settings.UserSettings.Save();
            LoadBeforeTable();
            LoadAfterTable();
        }

		/// <summary>
		/// Works out which rows manual mode should check for a stored correction.
		/// </summary>
		private List<int> FindManualSelectedColorantIndexes(InkCorrection inkCorrection) {
			List<int> manualColorantIndexes = new List<int>();
			bool isNowManual = inkCorrection.ColorantIndexes.Length == m_rowPanelList.Count; //If ChromaQA were in auto mode the Manual mode would account for all the inks that were in the Ink correction.
			// A correction covering every row counts as an auto run, and its positive ratios mark
			// the rows; e.g. ratios [0.02, 0, 0.05] give rows 0 and 2.
			if (isNowManual) {
				for (int i = 0; i < inkCorrection.ColorantCorrections.Length; i++) {
					if (inkCorrection.ColorantCorrections[i] > 0) manualColorantIndexes.Add(i);
				}
			}else {
				// Otherwise the stored row selection is used as it is.
				manualColorantIndexes = inkCorrection.ColorantIndexes.ToList();
			}
			return manualColorantIndexes;
		}

        /// <summary>
        /// Null resets the after side to no prediction and to the saved auto or manual mode.
        /// Otherwise the correction's set, selection, amounts, ratios and prediction are restored
        /// and redrawn; a correction whose set id is not in m_colorantSets is ignored.
        /// </summary>
        private void LoadInkCorrection(InkCorrection inkCorrection) {
            if (inkCorrection == null) {
                autoManualButtons.SelectedIndex = Settings.UserSettings.InkCorrection_IsAuto ? AUTO_MODE : MANUAL_MODE;
                m_afterColorantAddRatio = new double[0];
                m_afterRef31 = null;
                LoadAfterSplitPatch();
                LoadAfterTable();
                LoadChart();
                LoadDeltaLabGraph();
                ClearColorantWeights();
                CorrectionId = null;
				UpdateColorantsForAutoManualSelection();
				UpdateControls();
            } else {
                int index = Array.FindIndex(m_colorantSets, s => s.Id == inkCorrection.ColorantSetBookId);
                if (index == -1) return;
                // Changing the set index rebuilds the rows through
                // ColorantComboBox_SelectedIndexChanged, so it comes before the selection is
                // applied.
                colorantComboBox.SelectedIndex = index;
				m_manualSelectedColorantIndexes = FindManualSelectedColorantIndexes(inkCorrection);
                // Checks the stored rows; the setter forces the substrate row on.
                SelectedColorantIndexes = inkCorrection.ColorantIndexes;
                ViewModel.MaxAddition = (decimal)inkCorrection.MaxAddition;
                ViewModel.StartingAmount = (decimal)inkCorrection.StartAmount;
                ViewModel.AniloxVolume = inkCorrection.AniloxVolume;
                m_afterColorantAddRatio = inkCorrection.ColorantCorrections;
                m_afterRef31 = inkCorrection.CorrectedRef31;
                // Corrections without a stored method use the enum's default.
                SelectedOptimizeMethod = inkCorrection.OptimizationMethod ?? default;
				LoadAfterSplitPatch();
				LoadAfterTable();
				LoadChart();
				LoadDeltaLabGraph();
				// Weights are computed after the view model amounts above are set, because they
				// read StartingAmount.
				LoadColorantWeights(SelectedColorantIndexes);
				// A correction that covered every row restores auto mode, else manual; the switch
				// is held under m_isLoading so row check changes during it do not each refresh the
				// controls.
				bool isAutoMode = inkCorrection.ColorantIndexes.Length == m_rowPanelList.Count;
                bool prevLoadingState = m_isLoading;
                m_isLoading = true;
				autoManualButtons.SelectedIndex = isAutoMode ? AUTO_MODE : MANUAL_MODE;
				UpdateColorantsForAutoManualSelection();
                m_isLoading = prevLoadingState;
                UpdateControls();
            }
        }

        /// <summary>
        /// Drops the last correction's ratios and the manual selection, then checks all rows in
        /// auto mode or only the substrate row in manual mode, and blanks every weight.
        /// </summary>
        private void ClearColorantWeights() {
            m_afterColorantAddRatio = new double[0];
            m_afterBinderAddRatio = 0.0;
            m_manualSelectedColorantIndexes.Clear();
			SelectedColorantIndexes = autoManualButtons.SelectedIndex == AUTO_MODE ? allColorantIndexes() : m_manualSelectedColorantIndexes.ToArray();
            LoadColorantWeights(SelectedColorantIndexes);
        }

		/// <summary>
		/// Row indexes 0 to n-1 for the n listed rows.
		/// </summary>
		private int[] allColorantIndexes() {
			int[] indexes = new int[m_rowPanelList.Count];
			for (int i = 0; i < indexes.Length; i++) indexes[i] = i;
			return indexes;
		}

		#endregion
		#region Load Methods

        /// <summary>
        /// Entry point for all measurement data: stores the standard, paper and sample, clears any
        /// prediction, reloads the colorant sets and rows, then redraws every view. The cups
        /// checkbox is set under m_isLoading so its handler neither saves nor warns.
        /// </summary>
        public void LoadData(ColorObject std, double[] paperRef31, double[] beforeRef31, IlluminantType illum, ObserverType obs, DeltaEFormulaType deForm, double [] deFormFactors, double deMax) {
			m_stdColor = std;
			m_paperRef31 = paperRef31;
			m_beforeRef31 = beforeRef31;
			m_afterRef31 = null;
			m_deFormula = deForm;
			m_deFormulaFactors = deFormFactors;
			m_deMax = deMax;
			m_illuminant = illum;
			m_observer = obs;
			bool isLoading = m_isLoading;
			m_isLoading = true;
            showCupsCheckBox.Checked = Settings.UserSettings.SmartInkShowCups;
            m_isLoading = isLoading;
			LoadColorantSetMenu();
			LoadColorantList();
			LoadBeforeSplitPatch();
			LoadBeforeTable();
            LoadAfterSplitPatch();
            LoadAfterTable();
            LoadChart();
			LoadDeltaLabGraph();
			UpdateControls();
		}

        /// <summary>
        /// Selects the newest history entry if there is one, which loads it; otherwise applies the
        /// saved auto or manual mode to the rows.
        /// </summary>
        public void LoadDefaultInkCorrection() {
            if (InkCorrections.Count > 0) {
                newHistoryComboBox.SelectLast();
            }
            else {
                autoManualButtons.SelectedIndex = Settings.UserSettings.InkCorrection_IsAuto ? AUTO_MODE : MANUAL_MODE;
                UpdateColorantsForAutoManualSelection();
            }
        }

        /// <summary>
        /// Paints both halves and their labels in the background colour; label text is black on
        /// colours brighter than 0.7 and white otherwise.
        /// </summary>
        void ClearBeforeSplitPatch() {
            beforeSplitPatch.RefColor = BackColor;
            beforeSplitPatch.MeaColor = BackColor;
            beforeSplitStdLabel.BackColor = beforeSplitPatch.RefColor;
            beforeSplitStdLabel.ForeColor = (beforeSplitPatch.RefColor.GetBrightness() > 0.7) ? Color.Black : Color.White;
            beforeSplitSampleLabel.BackColor = beforeSplitPatch.MeaColor;
            beforeSplitSampleLabel.ForeColor = (beforeSplitPatch.MeaColor.GetBrightness() > 0.7) ? Color.Black : Color.White;
        }

		void ClearBeforeTable() {
			beforeStd_L.Text = string.Empty;
			beforeStd_a.Text = string.Empty;
			beforeStd_b.Text = string.Empty;
			beforeSample_L.Text = string.Empty;
			beforeSample_a.Text = string.Empty;
			beforeSample_b.Text = string.Empty;
			beforeDelta_L.Text = string.Empty;
			beforeDelta_a.Text = string.Empty;
			beforeDelta_b.Text = string.Empty;
			before_dE.Text = string.Empty;
		}

        void ClearAfterSplitPatch() {
            afterSplitPatch.RefColor = BackColor;
            afterSplitPatch.MeaColor = BackColor;
            afterSplitStdLabel.BackColor = afterSplitPatch.RefColor;
            afterSplitStdLabel.ForeColor = (afterSplitPatch.RefColor.GetBrightness() > 0.7) ? Color.Black : Color.White;
            afterSplitSampleLabel.BackColor = afterSplitPatch.MeaColor;
            afterSplitSampleLabel.ForeColor = (afterSplitPatch.MeaColor.GetBrightness() > 0.7) ? Color.Black : Color.White;
        }

		void ClearAfterTable() {
			afterStd_L.Text = string.Empty;
			afterStd_a.Text = string.Empty;
			afterStd_b.Text = string.Empty;
			afterSample_L.Text = string.Empty;
			afterSample_a.Text = string.Empty;
			afterSample_b.Text = string.Empty;
			afterDelta_L.Text = string.Empty;
			afterDelta_a.Text = string.Empty;
			afterDelta_b.Text = string.Empty;
			after_dE.Text = string.Empty;
		}

        /// <summary>
        /// Updates only the halves whose data is present, so a null sample keeps the previous
        /// measured colour.
        /// </summary>
        void LoadBeforeSplitPatch() {
            if (m_stdColor != null) {
                beforeSplitPatch.RefColor = m_stdColor.GetColor();
                beforeSplitStdLabel.BackColor = beforeSplitPatch.RefColor;
                beforeSplitStdLabel.ForeColor = (beforeSplitPatch.RefColor.GetBrightness() > 0.7) ? Color.Black : Color.White;
            }
            if (m_beforeRef31 != null) {
                beforeSplitPatch.MeaColor = ColorLib.Ref31ToColor(m_beforeRef31);
                beforeSplitSampleLabel.BackColor = beforeSplitPatch.MeaColor;
                beforeSplitSampleLabel.ForeColor = (beforeSplitPatch.MeaColor.GetBrightness() > 0.7) ? Color.Black : Color.White;
            }
        }

		/// <summary>
		/// Fills the before table. Nothing happens without a standard, and the sample, delta and ΔE
		/// cells stay unchanged without a measured remission.
		/// </summary>
		void LoadBeforeTable() {
			if (m_stdColor == null) return;
			bool dispLab = lchLink.Text == "Lab";
			double[] stdLab = m_stdColor.GetLab(m_illuminant, m_observer);
			double[]stdLabCh = ColorLib.LabToLabCh(stdLab[0], stdLab[1], stdLab[2]);
			// Values are rounded before deltas and ΔE are taken, so the deltas match the displayed
			// numbers; e.g. 50.004 and 49.996 both show 50.00 and give 0.00.
			for (int i = 0; i < stdLabCh.Length; i++) stdLabCh[i] = Math.Round(stdLabCh[i], 2);
			beforeStd_L.Text = stdLabCh[0].ToString("F2");
			// "Lab" link text means C and h are on screen, taken from entries 3 and 4 of the
			// array; entries 1 and 2 hold a and b.
			if (dispLab) {
				beforeStd_a.Text = stdLabCh[3].ToString("F2");
				beforeStd_b.Text = stdLabCh[4].ToString("F2");
			} else {
				beforeStd_a.Text = stdLabCh[1].ToString("F2");
				beforeStd_b.Text = stdLabCh[2].ToString("F2");
			}
			if (m_beforeRef31 == null) return;
			double[] sampleLabCh = ColorLib.Ref31ToLabCh(m_beforeRef31, m_illuminant, m_observer);
			for (int i = 0; i < sampleLabCh.Length; i++) sampleLabCh[i] = Math.Round(sampleLabCh[i], 2);
			beforeSample_L.Text = sampleLabCh[0].ToString("F2");
			if (dispLab) {
				beforeSample_a.Text = sampleLabCh[3].ToString("F2");
				beforeSample_b.Text = sampleLabCh[4].ToString("F2");
			} else {
				beforeSample_a.Text = sampleLabCh[1].ToString("F2");
				beforeSample_b.Text = sampleLabCh[2].ToString("F2");
			}
			double delta_L = sampleLabCh[0] - stdLabCh[0];
			beforeDelta_L.Text = delta_L.ToString("F2");
			if (dispLab) {
				double delta_C = sampleLabCh[3] - stdLabCh[3];
				double delta_h = sampleLabCh[4] - stdLabCh[4];
				beforeDelta_a.Text = delta_C.ToString("F2");
				beforeDelta_b.Text = delta_h.ToString("F2");
			} else {
				double delta_a = sampleLabCh[1] - stdLabCh[1];
				double delta_b = sampleLabCh[2] - stdLabCh[2];
				beforeDelta_a.Text = delta_a.ToString("F2");
				beforeDelta_b.Text = delta_b.ToString("F2");
			}
            // ΔE uses the loaded formula and weights on the rounded values.
            double deltaE = ColorLib.DeltaE(stdLabCh, sampleLabCh, m_deFormula, m_deFormulaFactors);
            before_dE.Text = Math.Round(deltaE, 2).ToString("F2");
        }

        /// <summary>
        /// The measured half is white until a prediction exists.
        /// </summary>
        void LoadAfterSplitPatch() {
            if (m_stdColor == null) return;
            afterSplitPatch.RefColor = m_stdColor.GetColor();
            if (m_afterRef31 != null) afterSplitPatch.MeaColor = ColorLib.Ref31ToColor(m_afterRef31);
            else afterSplitPatch.MeaColor = Color.White;
            afterSplitStdLabel.BackColor = afterSplitPatch.RefColor;
            afterSplitStdLabel.ForeColor = (afterSplitPatch.RefColor.GetBrightness() > 0.7) ? Color.Black : Color.White;
            afterSplitSampleLabel.BackColor = afterSplitPatch.MeaColor;
            afterSplitSampleLabel.ForeColor = (afterSplitPatch.MeaColor.GetBrightness() > 0.7) ? Color.Black : Color.White;
        }

        /// <summary>
        /// Like LoadBeforeTable but for the prediction; the sample, delta and ΔE cells are blanked
        /// when there is none. The rounded ΔE is kept in m_afterDeltaE for the history entry's
        /// Passed flag.
        /// </summary>
        void LoadAfterTable() {
			if (m_stdColor == null) return;
			bool dispLab = lchLink.Text == "Lab";
			double[] stdLab = m_stdColor.GetLab(m_illuminant, m_observer);
			double[] stdLabCh = ColorLib.LabToLabCh(stdLab[0], stdLab[1], stdLab[2]);
			for (int i = 0; i < stdLabCh.Length; i++) stdLabCh[i] = Math.Round(stdLabCh[i], 2);
			afterStd_L.Text = stdLabCh[0].ToString("F2");
			if (dispLab) {
				afterStd_a.Text = stdLabCh[3].ToString("F2");
				afterStd_b.Text = stdLabCh[4].ToString("F2");
			} else {
				afterStd_a.Text = stdLabCh[1].ToString("F2");
				afterStd_b.Text = stdLabCh[2].ToString("F2");
			}
			double[] sampleLabCh = null;
			if (m_afterRef31 != null) {
				sampleLabCh = ColorLib.Ref31ToLabCh(m_afterRef31, m_illuminant, m_observer);
				for (int i = 0; i < stdLabCh.Length; i++) sampleLabCh[i] = Math.Round(sampleLabCh[i], 2);
				afterSample_L.Text = sampleLabCh[0].ToString("F2");
				if (dispLab) {
					afterSample_a.Text = sampleLabCh[3].ToString("F2");
					afterSample_b.Text = sampleLabCh[4].ToString("F2");
				} else {
					afterSample_a.Text = sampleLabCh[1].ToString("F2");
					afterSample_b.Text = sampleLabCh[2].ToString("F2");
				}
			} else {
				afterSample_L.Text = string.Empty;
				afterSample_a.Text = string.Empty;
				afterSample_b.Text = string.Empty;
			}
			if (sampleLabCh != null) {
				double delta_L = sampleLabCh[0] - stdLabCh[0];
				afterDelta_L.Text = delta_L.ToString("F2");
				if (dispLab) {
					double delta_C = sampleLabCh[3] - stdLabCh[3];
					double delta_h = sampleLabCh[4] - stdLabCh[4];
					afterDelta_a.Text = delta_C.ToString("F2");
					afterDelta_b.Text = delta_h.ToString("F2");
				} else {
					double delta_a = sampleLabCh[1] - stdLabCh[1];
					double delta_b = sampleLabCh[2] - stdLabCh[2];
					afterDelta_a.Text = delta_a.ToString("F2");
					afterDelta_b.Text = delta_b.ToString("F2");
				}
			} else {
				afterDelta_L.Text = string.Empty;
				afterDelta_a.Text = string.Empty;
				afterDelta_b.Text = string.Empty;
			}
			if (sampleLabCh != null) {
				// Rounded to two places before storing, so Passed compares the same value that is
				// displayed.
				m_afterDeltaE = ColorLib.DeltaE(stdLabCh, sampleLabCh, m_deFormula, m_deFormulaFactors);
				m_afterDeltaE = Math.Round(m_afterDeltaE, 2);
				after_dE.Text = m_afterDeltaE.ToString("F2");
			} else {
				after_dE.Text = string.Empty;
			}
		}

		/// <summary>
		/// Hides the chart; LoadChart shows it again.
		/// </summary>
		void ClearChart() {
            lineChart.Hide();
		}

		/// <summary>
		/// Redraws the three spectral curves. Each remission entry i is plotted at 400 + 10·i nm as
		/// a percentage, so entry 30 lands at 700 nm. Series without data are left out of the
		/// legend, and the after series is also disabled.
		/// </summary>
		void LoadChart() {
			m_stdSeries.Points.Clear();
            m_stdSeries.Color = Color.Black;
            m_stdSeries.IsVisibleInLegend = false;
			if (m_stdColor != null) {
				double[] stdRef31 = m_stdColor.GetRef31();
				if (stdRef31 != null) {
					for (int i = 0; i < stdRef31.Length; i++) {
						m_stdSeries.Points.AddXY(400 + i * 10, 100 * stdRef31[i]);
					}
                    m_stdSeries.IsVisibleInLegend = true;
                }
			}
			m_beforeSeries.Points.Clear();
            m_beforeSeries.Color = Color.Red;
            m_beforeSeries.IsVisibleInLegend = false;
			if (m_beforeRef31 != null) {
				for (int i = 0; i < m_beforeRef31.Length; i++) {
					m_beforeSeries.Points.AddXY(400 + i * 10, 100 * m_beforeRef31[i]);
				}
				// The legend copies before_dE's text, so LoadBeforeTable must run first.
				m_beforeSeries.LegendText = string.Format(SmartInkStrings.Before + " (∆E {0:S})", before_dE.Text);
                m_beforeSeries.IsVisibleInLegend = true;
            }
			m_afterSeries.Points.Clear();
            m_afterSeries.Color = Color.LimeGreen;
            m_afterSeries.IsVisibleInLegend = false;
			if (m_afterRef31 != null) {
				for (int i = 0; i < m_afterRef31.Length; i++) {
					m_afterSeries.Points.AddXY(400 + i * 10, 100 * m_afterRef31[i]);
				}
				// Likewise the prediction's legend needs LoadAfterTable to have run.
				m_afterSeries.LegendText = string.Format(SmartInkStrings.Predicted + " (∆E {0:S})", after_dE.Text);
                m_afterSeries.Enabled = true;
                m_afterSeries.IsVisibleInLegend = true;
			} else {
                m_afterSeries.Color = BackColor;
                m_afterSeries.LegendText = string.Empty;
                m_afterSeries.Enabled = false;
			}
            lineChart.Show();
		}

        /// <summary>
        /// Hides the delta graph; LoadDeltaLabGraph shows it again once data exists.
        /// </summary>
        void ClearDeltaLabGraph() {
            deltaLabGraph1.Hide();
        }
        
		/// <summary>
		/// Draws the delta graph when a standard and a measured sample exist, adding the prediction
		/// when present; values are rounded to two places like the tables. Otherwise the graph is
		/// hidden.
		/// </summary>
		void LoadDeltaLabGraph() {
            deltaLabGraph1.Size = deltaLabGraph1.Size;
			if (m_stdColor != null && m_beforeRef31 != null) {
				double[] stdLab = m_stdColor.GetLab(m_illuminant, m_observer);
				double[] stdLabCh = ColorLib.LabToLabCh(stdLab[0], stdLab[1], stdLab[2]);
				double[] sampleLabCh = ColorLib.Ref31ToLabCh(m_beforeRef31, m_illuminant, m_observer);
				double[] predLabCh = m_afterRef31 == null ? null : ColorLib.Ref31ToLabCh(m_afterRef31, m_illuminant, m_observer);
                for (int i = 0; i < stdLabCh.Length; i++) {
                    stdLabCh[i] = Math.Round(stdLabCh[i], 2);
                    sampleLabCh[i] = Math.Round(sampleLabCh[i], 2);
                    if (predLabCh != null) predLabCh[i] = Math.Round(predLabCh[i], 2);
                }
                deltaLabGraph1.LoadData(stdLabCh, sampleLabCh, predLabCh, m_deMax, m_deFormula, m_deFormulaFactors, showMask: true);
                deltaLabGraph1.Show();
			} else {
                ClearDeltaLabGraph();
			}
		}

		#endregion
        #region Combo Box
		/// <summary>
		/// A different set rebuilds the rows, which also reapplies the auto or manual checks.
		/// </summary>
		private void ColorantComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            LoadColorantList();
            UpdateControls();
		}

        /// <summary>
        /// Saves the chosen unit; ignored during loads.
        /// </summary>
        private void Units_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            Settings.UserSettings.InkCorrection_Units = ViewModel.CorrectionUnitsString;
            Settings.UserSettings.Save();
        }

        /// <summary>
        /// True when both arrays hold the same number of sets and each pair has the same colours in
        /// the same order by ColorObjectCompare.
        /// </summary>
        private static bool ColorantsSetsEqual(ColorBook[] set1, ColorBook[] set2) {
            if (set1.Length != set2.Length) return false;
            for (int i = 0; i < set1.Length; i++) {
                if (set1[i].Colors.Length != set2[i].Colors.Length) return false;
                for (int j = 0; j < set1[i].Colors.Length; j++) {
                    if (!set1[i].Colors[j].ColorObjectCompare(set2[i].Colors[j])) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The set at the colorant combo's index, or null when nothing is selected or the index is
        /// out of range.
        /// </summary>
        public ColorBook SelectedColorantSet {
            get {
                if ((m_colorantSets.Length > 0) && (colorantComboBox.SelectedIndex > -1) && (colorantComboBox.SelectedIndex < m_colorantSets.Length)) {
                    return m_colorantSets[colorantComboBox.SelectedIndex];
                }else {
                    return null;
                }
            }
        }
		#endregion

        /// <summary>
        /// True when at any wavelength the substrate reflects less than 95% of the standard, with
        /// the default ratio; e.g. standard 0.80 gives a threshold of 0.76, so 0.75 counts. Only
        /// the common length of the two arrays is compared.
        /// </summary>
        private bool IsSubstrateLessReflectiveThanStandard(double[] substrateRemission, double[] standardRemission, double maxDifferentialRatio = 0.05) {
            return standardRemission.Zip(substrateRemission, (standardRef, substrateRef) => (standardRef, substrateRef)).Any(wl => wl.substrateRef < wl.standardRef * (1.0 - maxDifferentialRatio));
        }

        /// <summary>
        /// Set after a successful run; cleared by ClearData and by sample-set loads.
        /// </summary>
        public bool IsDirty { get; private set; }

		#region calcInkCorrection
        /// <summary>
        /// Validates the inputs, runs the calculation behind a wait dialog, redraws the after views
        /// and weights, and appends the correction to history. Any exception, including the
        /// no-improvement failure, closes the dialog and is shown; the auto mode setting is saved
        /// either way.
        /// </summary>
        private void RunInkCorrection() {
            if (ViewModel.StartingAmount == null) {
                MessageBox.Show(SmartInkStrings.StartAmountNullError, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Flexo sets also need an anilox volume before a run.
            if (SelectedColorantSet.PrintTechnology == PrintTechnologyType.Flexo && ViewModel.AniloxVolume == null) {
                MessageBox.Show(SmartInkStrings.AniloxVolumeInputError, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            WaitDlg dlg = new WaitDlg();
            dlg.Show(this.TopLevelControl);
            dlg.Message = SmartInkStrings.RunWaitDialogMessage;
	        try {
		        CalcInkCorrection();
		        LoadAfterSplitPatch();
		        LoadAfterTable();
		        LoadChart();
		        LoadDeltaLabGraph();
		        LoadColorantWeights(SelectedColorantIndexes);
		        // Adds the new correction under m_isLoading so it is not reloaded.
		        int x = AddCorrectionToHistory();

		        if (SelectedCorrection != null) {
					// Refreshes the remembered manual selection from the correction just added.
					m_manualSelectedColorantIndexes = FindManualSelectedColorantIndexes(SelectedCorrection);
				}
				// Saves the set's display text, which LoadColorantSetMenu matches on the next
				// load.
				Settings.UserSettings.InkCorrection_BaseInkSet = colorantComboBox.SelectedItem as string;
		        Settings.UserSettings.Save();
		        IsDirty = true;
		        dlg.Close();
		        this.Cursor = Cursors.Default;
		        // Logs a usage event chosen by the hosting form's name; other hosts log nothing.
		        switch (this.ParentForm?.Name) {
			        case "ColorCompareDlg":
				        ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(Types.STANDARDS_RUN_SMARTINK);
				        break;
			        case "PressRunWindow":
				        ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(Types.PRESS_RUN_SMARTINK);
				        break;
			        case "SpotMeasureDlg":
				        ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(Types.MATCH_RUN_SMARTINK);
				        break;
		        }
	        } catch (Exception ex) {
		        dlg.Close();
		        this.Cursor = Cursors.Default;
		        MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	        }
	        UpdateControls();
	        Settings.UserSettings.InkCorrection_IsAuto = autoManualButtons.SelectedIndex == AUTO_MODE;
	        Settings.UserSettings.Save();
        }

        /// <summary>
        /// Formats a correction as "name [amount units]" parts, largest ratio first, joined by
        /// three spaces; names are passed through Ellipsize(15). Zero amounts and indexes beyond
        /// the set's colours are left out, and an unknown set gives an empty string. E.g. ratios
        /// [0.02, 0.05] at indexes [0, 3] with a 100 kg start give "&lt;colour 3&gt; [5.00 kg]
        /// &lt;colour 0&gt; [2.00 kg]".
        /// </summary>
        private string HistoryFormatter(InkCorrection inkCorrection)
        {
	        ColorBook colorantBook = m_colorantSets.FirstOrDefault(colorBook => colorBook.Id == inkCorrection.ColorantSetBookId);
	        if (colorantBook == null)
	        {
		        return string.Empty;
	        }
	        
	        return inkCorrection.ColorantCorrections.Zip(inkCorrection.ColorantIndexes,
			        (addRatio, colorantIndex) => (addRatio, colorantIndex,
				        addAmount: ColorantAddRatioToAmount(addRatio, inkCorrection.StartAmount)))
		        .Where(correction => correction.addAmount > 0 && correction.colorantIndex < colorantBook.Colors.Length)
				.OrderBy(correction => -correction.addRatio)
		        .Aggregate(string.Empty,
			        (name, correction) => {
				        var shortName = colorantBook.Colors[correction.colorantIndex].Name.Ellipsize(15);
				        return name + $"{shortName} [{correction.addAmount:F2} {inkCorrection.AmountUnits}]" + "   ";
			        }).TrimEnd(' ');
        }

        /// <summary>
        /// The minimum-selection check applies only while the manual button is selected: with at
        /// least two rows listed, fewer than two checked rows stops the run with a message.
        /// </summary>
        private void RunButton_Click(object sender, EventArgs e) {
			int minimumColorants = 2;
			bool autoMode = autoManualButtons.SelectedIndex == MANUAL_MODE;
			if (autoMode) {
				if (m_rowPanelList.Count >= minimumColorants && SelectedColorantIndexes.Length < minimumColorants) {
					MessageBox.Show(this.TopLevelControl, string.Format(SmartInkStrings.PleaseSelectAtLeastNBaseInks, minimumColorants));
					return;
				}
			}
			RunInkCorrection();
        }

		/// <summary>
		/// Builds the SmartInk request from the standard, the measured sample, the paper and the
		/// checked colorants, runs it, rejects a prediction that is no better than the sample, and
		/// stores the additions and the predicted remission. It throws on failure, and
		/// RunInkCorrection catches it.
		/// </summary>
		private void CalcInkCorrection() {
	        CorrectionId = null;
            var illuminant = m_stdColor.GetIlluminantType();
            var observer = m_stdColor.GetObserverType();
	        // Remissions of the checked rows in row order; entry 0 is treated as the binder when
	        // the additions are mapped below.
	        double[][] colorants = SelectedColorants.Select(colorant => colorant.GetRef31()).ToArray();
            double[] stdRef31 = m_stdColor.HasRef31 ? m_stdColor.GetRef31() : null;
            // The measured paper serves as the substrate of both the standard and the sample.
            double[] sampleRef31 = m_paperRef31;
            double[] substrateRef31 = m_colorantPaperRef31;

	        // Checked only when the standard has a remission.
	        bool isSubstrateLessReflective = stdRef31 != null && IsSubstrateLessReflectiveThanStandard(sampleRef31, stdRef31);

	        // Without a substrate in the colorant set, the user is warned and the measured paper
	        // stands in for it, with a second warning if that paper is darker than the standard.
	        if (substrateRef31 == null) {
		        MessageBox.Show(SmartInkStrings.InkSetNoSubstrateWarning, SmartInkStrings.InkSetNoSubstrateWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		        if (isSubstrateLessReflective) {
			        MessageBox.Show(SmartInkStrings.InvalidSampleSubstrateWarning, SmartInkStrings.InvalidSampleSubstrateTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		        }
		        substrateRef31 = sampleRef31;
	        } else if (isSubstrateLessReflective) {
		        // With both substrates present and a dark measured paper, Yes swaps in the set's
		        // substrate for the standard and the sample.
		        DialogResult dialogResult = MessageBox.Show(SmartInkStrings.UseInkSetSubstrateWarning, SmartInkStrings.InvalidSampleSubstrateTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
		        if (dialogResult == DialogResult.Yes)
		        {
			        sampleRef31 = substrateRef31;
		        }
	        }
            
            Lab stdLab = m_stdColor.GetLab().ToLab(new IlluminantObserver(illuminant, observer));
            // Clear colorants are left out of the set. SelectedColorantIndices drops the first
            // checked row and shifts the rest down by one, e.g. rows {0, 2, 3} become {1, 2}.
            var smartInkRequest = new SmartInkRequest {
                Options = new Options {
                    SurfaceReflectance = Settings.Default.SmartInk_SurfaceReflectance,
                    InternalSurfaceReflectance = Settings.Default.SmartInk_InternalSurfaceReflectance,
                    Illuminant = m_stdColor.GetIlluminantType(),
                    Observer = m_stdColor.GetObserverType()
                },
                Standard = new Standard {
                    Remission = stdRef31,
                    SubstrateRemission = sampleRef31,
                    Xyz = ColorTransform.LabToXYZ(stdLab).ToArray()
                },
                Sample = new Sample {
                    Remission = m_beforeRef31,
                    SubstrateRemission = sampleRef31,
                    AniloxVolume = SelectedColorantSet.PrintTechnology == PrintTechnologyType.Flexo
	                    ? ViewModel.AniloxVolume
	                    : null
                },
                ColorantSet = new ColorantSet {
                    Colorants = SelectedColorantSet.Colors
                        .Where(c => !c.IsClear)
                        .Select((color, index) => new Colorant {
                            Name = color.Name,
                            Remission = color.GetRef31(),
                            PigmentLoad = color.PigmentLoad.Value,
                        })
                        .ToArray(),
                    AniloxVolume = SelectedColorantSet.AniloxVolume,
                    SubstrateRemission = substrateRef31
                },
                SelectedColorantIndices = SelectedColorantIndexes
                    .Skip(1)
                    .Select(v => v - 1)
                    .ToArray(),
            };

            decimal maxAddition = ViewModel.MaxAddition;
            decimal? startingAmount = ViewModel.StartingAmount;
            // The addition limit is a fraction of the starting amount, e.g. 20 / 100 = 0.2; a zero
            // starting amount throws DivideByZeroException here.
            smartInkRequest.AdditionLimit = (double)(maxAddition / startingAmount).Value;
            // The combo index maps directly onto OptimizationMethod.
            smartInkRequest.OptimizationMethod = (OptimizationMethod)optimizeMethodComboBox.SelectedIndex;

            SmartInkResponse result = ChromaDatabase.GlobalChromaDatabase.RunSmartInk(smartInkRequest);
            // The id is stored before the ΔE check below.
            CorrectionId = result.CorrectionId;

            // Both ΔE values are measured against the standard's Lab under its own illuminant and
            // observer, with the loaded formula weights.
            Lab totalStd = ColorTransform.RemissionToLab(new Remission() { Values = m_beforeRef31 }, illuminant, observer);
	        double totalSampleDeltaE = totalStd.DeltaE(stdLab, m_deFormula, m_deFormulaFactors[0], m_deFormulaFactors[1], m_deFormulaFactors[2]);

            Lab totalCorrected = ColorTransform.RemissionToLab(new Remission { Values = result.PredictedRemission }, illuminant, observer);
	        double totalCorrectedDeltaE = totalCorrected.DeltaE(stdLab, m_deFormula, m_deFormulaFactors[0], m_deFormulaFactors[1], m_deFormulaFactors[2]);

	        // Compares at two decimals, so a prediction that ties the sample also fails; e.g.
	        // 2.341 against 2.344 rounds to 2.34 each and throws.
	        if (Math.Round(totalCorrectedDeltaE, 2) >= Math.Round(totalSampleDeltaE, 2)) {
		        throw new Exception(SmartInkStrings.CorrectionFailureMessage);
	        }

	        // Maps the response back to checked-row order: the binder first from the last
	        // addition, then each remaining row's addition found by its position in
	        // ColorantIndices, or 0 when the response leaves it out. E.g. three rows,
	        // ColorantIndices [1] and Additions [0.05, 0.02] give [0.02, 0.0, 0.05]. Found values
	        // are kept at least double.Epsilon.
	        m_afterColorantAddRatio = new [] {
		        Math.Max(result.Additions.Last(), double.Epsilon) // invariant: binder addition is always last
	        }.Concat(
		        colorants
			        .Skip(1) // skip binder
			        .Select((_, index) => {
                        int indexInResult = Array.IndexOf(result.ColorantIndices, index);
				        if (indexInResult == -1) {
					        return 0.0;
				        }
				        return Math.Max(result.Additions[indexInResult], double.Epsilon);
			        })
	        ).ToArray();

            m_afterRef31 = result.PredictedRemission;
        }

		/// <summary>
		/// An unselected combo reads as Automatic; values outside the item range are not applied.
		/// </summary>
		private OptimizationMethod SelectedOptimizeMethod {
			get {
				if (optimizeMethodComboBox.SelectedIndex == -1) return OptimizationMethod.Automatic;
				return (OptimizationMethod)optimizeMethodComboBox.SelectedIndex;
			}
			set {
				int n = (int)value;
				if (n >= 0 && n < optimizeMethodComboBox.Items.Count) optimizeMethodComboBox.SelectedIndex = n;
			}
		}
		#endregion

		#region Load Methods

		/// <summary>
		/// Fetches the sets and rebuilds the combo only when they differ from the cached ones, so
		/// an unchanged list keeps the current selection; in that case only the weight texts are
		/// blanked.
		/// </summary>
		private void LoadColorantSetMenu() {
			this.Cursor = Cursors.WaitCursor;
            var sets = ChromaDatabase.GlobalChromaDatabase.GetColorantSets("Default Primaries").OrderBy(set => set.Name).ToArray();
			this.Cursor = Cursors.Default;

			if (!ColorantsSetsEqual(m_colorantSets, sets)) {
                m_colorantSets = sets;
                //Fill up menu
                colorantComboBox.Items.Clear();
				foreach (ColorBook set in m_colorantSets) {
					// Flexo sets show their anilox volume and unit in the name, and that text is
					// what the settings store.
					string name = (set.PrintTechnology == PrintTechnologyType.Flexo) ? string.Format("{0} ({1} {2})", set.Name, set.AniloxVolume, set.AniloxVolumeUnitsString) : set.Name;
					colorantComboBox.Items.Add(name);
				}
				if (colorantComboBox.Items.Count > 0) {
					string name = telraLor.Properties.Settings.UserSettings.InkCorrection_BaseInkSet;
					// Falls back to the first set when the saved name is not found.
					int index = Math.Max(0, colorantComboBox.Items.IndexOf(name));
					// Setting the index rebuilds the rows through the selection handler.
					colorantComboBox.SelectedIndex = index;
				}
            }else {
                foreach (SmartInkPanelRow r in m_rowPanelList) {
                    r.InkWeight.Text = string.Empty;
                }
           }
        }
        
		/// <summary>
		/// Lists named solid standards that have at least one patch on the valid sides, sorted by
		/// name, and reselects the previous index when it still exists, else the first. Runs under
		/// m_isLoading so StdComboBox_SelectedIndexChanged does not load a standard while the list
		/// is rebuilt.
		/// </summary>
		private void loadStdComboBox(Job job, PressSideType pressSide) {
            List<ColorObject> stdList = new List<ColorObject>();
            ColorObject[] standards = job.FindSolidStandards();
            // PressSideType.Split is searched as Both.
            PressSideType j = (pressSide == PressSideType.Split) ? PressSideType.Both : pressSide;
            List<int> list = JobUtils2.FindValidPatchesForSides(job, j);
            foreach (ColorObject std in standards) {
                int[] indexes = job.ColorBar.FindPatchIndexesForStandard(std, list);
                if (!string.IsNullOrEmpty(std.Name) && (indexes.Length > 0)) stdList.Add(std);
            }
            if (stdList.Count > 1) {
                stdList = stdList.OrderBy(c => c.Name).ToList();
            }

			// Remember the selected value
			bool prevLoadingState = m_isLoading;
			m_isLoading = true;
			int prevIndex = stdComboBox.SelectedIndex;

			stdComboBox.DataSource = stdList;
			if (prevIndex >= 0 && prevIndex < stdComboBox.Items.Count) {
				stdComboBox.SelectedIndex = prevIndex;
				// Manually update the view model because the binding doesn't update properly on init
				ViewModel.SelectedStandard = stdList[prevIndex];
			} else if (stdComboBox.Items.Count > 0) {
				stdComboBox.SelectedIndex = 0;
				ViewModel.SelectedStandard = stdList.FirstOrDefault();
			}
			
			m_isLoading = prevLoadingState;
		}

        /// <summary>
        /// Owner-draws the standard list: the highlight or background fill is skipped for the edit
        /// area, then a colour square as tall as the item and the name are drawn.
        /// </summary>
        private void stdComboBox_DrawItem(object sender, DrawItemEventArgs e) {
            if (!(sender is ComboBox cb)) return;
			
			int state = (int)e.State;
            const int selectedComplementState = (int)DrawItemState.ComboBoxEdit;
            const int selectedState = (int)(DrawItemState.Selected | DrawItemState.HotLight); 
            if ((state & selectedComplementState) == 0) {
                if ((state & selectedState) != 0)
                    e.Graphics.FillRectangle(new SolidBrush(Utilities.HiliteColor), e.Bounds);
                else
                    e.Graphics.FillRectangle(new SolidBrush(cb.BackColor), e.Bounds);
            }

            // Nothing more is drawn for an index outside the item list.
            if ((e.Index < 0) || (e.Index >= cb.Items.Count)) return;
            Rectangle rect = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, e.Bounds.Height, e.Bounds.Height - 4);
            string nameString = string.Empty;
            switch (cb.Items[e.Index]) {
                case ColorObject measurementObj:
                    e.Graphics.FillRectangle(new SolidBrush(measurementObj.GetColor()), rect);
                    nameString = measurementObj.Name;
                    break;
                case string colorantObj:
                    nameString = colorantObj;
                    break;
            }
            if (nameString.Length <= 0) return;
            Rectangle rect2 = new Rectangle(rect.Right + 2, e.Bounds.Y, e.Bounds.Width - rect.Width - 4, e.Bounds.Height);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Near;
            e.Graphics.DrawString(nameString, cb.Font, new SolidBrush(cb.ForeColor), rect2, format);
        }

        /// <summary>
        /// A user change of standard resets the amounts, reloads data and history for it, and
        /// refreshes the starting amount when visible.
        /// </summary>
        private void StdComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			if (m_isLoading) return;

            ViewModel.StartingAmount = null;
            ViewModel.AniloxVolume = null;
            
            loadForNewStandard(stdComboBox.SelectedItem as ColorObject);
            
            if (Visible) ViewModel.FetchStartingAmountMass();
		}

		/// <summary>
		/// Reuses the scan, press side, paper, illuminant and ΔE settings from the last complete
		/// job load; with m_job null or no measurement for this standard it does nothing.
		/// </summary>
		private void loadForNewStandard(ColorObject std)
		{
			if (std == null || m_job == null) return;
			List<int> validPatches = JobUtils2.FindValidPatchesForSides(m_job, m_jobPressSide);
			ColorObject color = m_job.FindMeasuredColorForStandard(std, m_jobScanIndex, validPatches);
			if (color == null) return;
			LoadData(std, m_paperRef31, color.GetRef31(), m_illuminant, m_observer, m_deFormula, m_deFormulaFactors, m_deMax);
			m_jobColorType = std.GetColorType();
			ClearHistory();
			foreach (var inkCorrection in ChromaDatabase.GlobalChromaDatabase.GetJobInkCorrectionsFromCache(m_job.Id, std.GetColorType(), m_jobScanIndex, m_jobPressSide))
            {
                InkCorrections.Add(inkCorrection);
            }
			newHistoryComboBox.SelectLast();
			m_jobColorType = std.GetColorType();
			UpdateControls();
		}

        /// <summary>
        /// Owner-draws set names on one line; highlighted items in the open list use white text
        /// when the combo is enabled.
        /// </summary>
        public void ColorantComboBox_DrawItem(object sender, DrawItemEventArgs e) {
            var sen = (ComboBox)sender;
            int state = (int)e.State;
            const int selectedState = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            const int complementState = (int)DrawItemState.ComboBoxEdit;
            Brush brush = Brushes.Black;
            if (((state & selectedState) != 0) && ((state & complementState) == 0) && sen.Enabled) brush = Brushes.White;
            if ((e.Index >= 0) && sen.Items[e.Index] is string) {
                string colorbookName = (string)(sen.Items[e.Index]);
                if ((state & complementState) == 0) e.DrawBackground();
                StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(colorbookName, sen.Font, brush, e.Bounds, stringFormat);
            }
            if ((state & complementState) == 0) e.DrawFocusRectangle();
        }

	    /// <summary>
	    /// Marks wheel events handled so scrolling over a closed combo does not change its
	    /// selection.
	    /// </summary>
	    private void ComboBox_MouseWheel(object sender, MouseEventArgs e) {
		    ((HandledMouseEventArgs)e).Handled = true;
	    }

	    #endregion

		#region UpdateControls

        /// <summary>
        /// Rebuilds the rows for the selected set: the set's substrate first, as a new object built
        /// from its Lab that keeps the cup data, then every standard with a remission. The
        /// substrate remission goes to m_colorantPaperRef31, which stays null when the set has
        /// none.
        /// </summary>
        private void LoadColorantList() {
            ClearColorantRows();
            m_baseInkAdjustmentFactor = 1.0;
            m_colorantPaperRef31 = null;
            ColorBook colorantSet = SelectedColorantSet;
	        if (colorantSet != null) {
                IEnumerable<ColorObject> colorants = colorantSet.Colors.Where(color => color.ObjectType == ColorObjectType.Standard && color.HasRef31);
                ColorObject batchPaper = colorantSet.Colors.FirstOrDefault(color => color.ObjectType == ColorObjectType.Substrate && color.HasRef31);
                if (batchPaper != null) {
                    var ref31 = batchPaper.GetLab();
                    var bPaper = new ColorObject(batchPaper.Name, ref31[0], ref31[1], ref31[2], batchPaper.GetIlluminantType(), batchPaper.GetObserverType(), batchPaper.GetMeasurementConditionType());
                    bPaper.ColorantCupVolumeML = batchPaper.ColorantCupVolumeML;
                    bPaper.ColorantCupWeightGrams = batchPaper.ColorantCupWeightGrams;
                    bPaper.ObjectType = ColorObjectType.Substrate;
                    AddColorantRow(bPaper);
                    m_colorantPaperRef31 = batchPaper.GetRef31();
                }

                foreach (ColorObject color in colorants) {
					AddColorantRow(color);
				}
				UpdateColorantsForAutoManualSelection();
				UpdateControls();
			}
		}

		/// <summary>
		/// Repositions a copy of the rows in RowWeightComparer order with alternating backgrounds;
		/// m_rowPanelList keeps its order, which the index-based selection and weight code depends
		/// on.
		/// </summary>
		private void sortColorantRows() {
			colorantPanel.AutoScrollPosition = new Point(0, 0);
			List<SmartInkPanelRow> rows = new List<SmartInkPanelRow>();
			for (int i = 0; i < m_rowPanelList.Count; i++) {
				rows.Add(m_rowPanelList[i]);
			}
			rows.Sort(new RowWeightComparer());
			int newTop = 0;
			for (int i = 0; i < rows.Count; i++) {
				rows[i].Top = newTop;
				rows[i].BackColor = (i % 2 == 1) ? Color.WhiteSmoke : this.BackColor;
				newTop = rows[i].Bottom;
			}
			// Copies position and colour back by row name; the copy holds the same row instances.
			for (int i = 0; i < m_rowPanelList.Count; i++) {
				SmartInkPanelRow row = rows.Find(r => r.Name == m_rowPanelList[i].Name);
				if (row != null) {
					m_rowPanelList[i].Top = row.Top;
					m_rowPanelList[i].BackColor = row.BackColor;
				}
			}
		}
        /// <summary>
        /// Restacks rows top to bottom in their current vertical order after their heights change.
        /// </summary>
        private void adjustRowPositions() {
            colorantPanel.AutoScrollPosition = new Point(0, 0);
            List<SmartInkPanelRow> rows = new List<SmartInkPanelRow>();
            for (int i = 0; i < m_rowPanelList.Count; i++) {
                rows.Add(m_rowPanelList[i]);
            }
            rows.Sort(new RowYComparer());
            int newTop = 0;
            for (int i = 0; i < rows.Count; i++) {
                rows[i].Top = newTop;
                rows[i].BackColor = (i % 2 == 1) ? Color.WhiteSmoke : this.BackColor;
                newTop = rows[i].Bottom;
            }
        }

        /// <summary>
        /// Cups text is shown only when the checkbox is on and the row has cups text.
        /// </summary>
        private void adjustRowHeights() {
            foreach (SmartInkPanelRow row in m_rowPanelList) {
                if (showCupsCheckBox.Checked && !string.IsNullOrEmpty(row.InkCups.Text)) {
                    row.ShowCups();
                } else {
                    row.HideCups();
                }
            }
        }

        /// <summary>
        /// Removes rows from the end, detaching their check handler, then blanks and hides the
        /// totals area.
        /// </summary>
        private void ClearColorantRows() {
            colorantPanel.AutoScrollPosition = new Point(colorantPanel.HorizontalScroll.Minimum, colorantPanel.VerticalScroll.Minimum);
            for (int i = m_rowPanelList.Count - 1; i >= 0; i--) {
                m_rowPanelList[i].InkCheckBox_CheckedChanged -= CheckBox_CheckedChanged;
                colorantPanel.Controls.Remove(m_rowPanelList[i]);
                m_rowPanelList.RemoveAt(i);
            }
            totalWeightValue.Text = string.Empty;
	        totalWeightLabel.Hide();
            showCupsCheckBox.Hide();
            m_showingCupsCheckbox = false;
        }

		/// <summary>
		/// Adds a checked row stacked under the previous ones; the substrate row's checkbox is
		/// disabled so it stays selected.
		/// </summary>
		private void AddColorantRow(ColorObject colorObj) {
			int rowCount = m_rowPanelList.Count;
			SmartInkPanelRow row = new SmartInkPanelRow();
			row.Name = "rowPanel" + (rowCount + 1).ToString();
			row.Left = 0;
			row.Top = rowCount * row.Height;
			// Leaves room for a vertical scrollbar.
			row.Width = colorantPanel.Width - SystemInformation.VerticalScrollBarWidth;
			row.InkCheckBox.Checked = true;
			row.InkCheckBox.Enabled = !colorObj.IsSubstrate;
			row.InkCheckBox_CheckedChanged += CheckBox_CheckedChanged;
			row.InkSwatch.BackColor = colorObj.GetColor();
			row.InkName.Text = colorObj.Name;
			row.InkWeight.Text = string.Empty;
			row.InkCups.Text = string.Empty;
			row.InkColorObj = colorObj;
			row.OrigLocation = row.Location;
			row.BackColor = (rowCount % 2 == 1) ? Color.WhiteSmoke : this.BackColor;
			colorantPanel.Controls.Add(row);
			m_rowPanelList.Add(row);
		}
        
        /// <summary>
        /// Check changes refresh the controls; those made during loads are ignored.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e) {
            if (m_isLoading) return;
            UpdateControls();
		}
        
        /// <summary>
        /// Writes weights for the rows in colorantIndexes, giving the k-th such row the k-th ratio,
        /// and blanks the rest. E.g. rows {0, 2, 3}, ratios [0.02, 0.0, 0.05] and a start of 100
        /// give 2.00, blank and 5.00, for a total of 7.00. Reads StartingAmount.Value for each
        /// weighted row.
        /// </summary>
        private void LoadColorantWeights(int[] colorantIndexes)
        {
            bool prevLoadingState = m_isLoading;
            m_isLoading = true;
            // The cups choice is read before the box is cleared, and the box is re-checked below
            // only if every weighted colorant has cup data.
            var showCups = showCupsCheckBox.Checked || Settings.UserSettings.SmartInkShowCups;
            showCupsCheckBox.Checked = false;
            m_inkDispenserColorantList.Clear();
	        double totalWeight = 0.0;
	        int i = 0;
	        for (int m_rowPanelIndex = 0; m_rowPanelIndex < m_rowPanelList.Count; m_rowPanelIndex++) {
		        double weight = 0.0;
                if (colorantIndexes.Contains(m_rowPanelIndex)) {
                    // Rows past the end of the ratios get no weight.
                    if (i < m_afterColorantAddRatio.Length) {
                        weight = ColorantAddRatioToAmount(m_afterColorantAddRatio[i++],
	                        (double) ViewModel.StartingAmount.Value);
                    }
                }
        		
        		if (weight > 0) {
        			m_rowPanelList[m_rowPanelIndex].InkWeight.Text = $"{weight:F2} {ViewModel.CorrectionUnitsString}";
        			int numTextLines = 0;
        			m_rowPanelList[m_rowPanelIndex].InkCups.Text = calcCorrectionInCups(m_rowPanelList[m_rowPanelIndex].InkColorObj, weight, ViewModel.CorrectionUnits, out numTextLines);
        			// The cups label grows by one font line per cup size listed.
        			m_rowPanelList[m_rowPanelIndex].InkCups.Height = numTextLines * m_rowPanelList[m_rowPanelIndex].InkCups.Font.Height;
        			var idc = new InkDispenserColorant();
        			{
        				idc.Name = m_rowPanelList[m_rowPanelIndex].InkName.Text;
        				// Dispenser entries keep five decimals of the already two-place weight.
        				idc.Weight = Math.Round(weight, 5);
        				idc.IsClear = m_rowPanelList[m_rowPanelIndex].InkColorObj.IsClear;
        			}
        			m_inkDispenserColorantList.Add(idc);
        		} else {
        			m_rowPanelList[m_rowPanelIndex].InkWeight.Text = string.Empty;
        			m_rowPanelList[m_rowPanelIndex].InkCups.Text = string.Empty;
        		}
        		totalWeight += weight;
        	}
	        sortColorantRows();
            // Clear colorants first, then heaviest first.
            m_inkDispenserColorantList.Sort(new InkDispenserColorantComparer());
            if (totalWeight > 0.0) {
				totalWeightValue.Text = $"{totalWeight:F2} {ViewModel.CorrectionUnitsString}";
				totalWeightLabel.Show();
				showCupsCheckBox.Show();
                m_showingCupsCheckbox = true;
                var cupSizes = ChromaDatabase.GlobalChromaDatabase.SelectSmartInkCupSizes();
                // With no cup sizes in the database, the cups option is hidden.
                if (cupSizes != null && cupSizes.Length > 0) {
	                if (showCups) {
		                List<ColorObject> noCups = colorantsWithWeightsAndNoCups();
		                if (noCups.Count == 0) {
			                showCupsCheckBox.Checked = true;
			                colorantPanel.AutoScrollPosition = new Point(0, 0);
			                adjustRowHeights();
			                adjustRowPositions();
		                }
	                }
                } else {
                    showCupsCheckBox.Hide();
                    m_showingCupsCheckbox = false;
                }
			}
			else {
				totalWeightValue.Text = string.Empty;
				totalWeightLabel.Hide();
				showCupsCheckBox.Hide();
                m_showingCupsCheckbox = false;
			}
			// The dispenser link appears only when at least one colorant has a positive weight.
			sendToInkDispenserLink.Visible = (m_inkDispenserColorantList.Count > 0);
			m_isLoading = prevLoadingState;
		}


        /// <summary>
        /// Name, weight and clear flag of one colorant for the dispenser file.
        /// </summary>
        private struct InkDispenserColorant {
            public string Name;
            public double Weight;
            public bool IsClear;
        }

        private class InkDispenserColorantComparer : IComparer<InkDispenserColorant> {

            /// <summary>
            /// Clear entries sort before others, then heavier before lighter; equal weights compare
            /// equal.
            /// </summary>
            public int Compare(InkDispenserColorant entry1, InkDispenserColorant entry2) {
                if (entry1.IsClear) return -1; else if (entry2.IsClear) return 1;
				if (entry1.Weight < entry2.Weight) { //entry1 is less
                    return 1; //Lower percentage to the bottom
                }
                else if (entry1.Weight > entry2.Weight) { //entry1 is greater
                    return -1;//Greater percentage to top
                }
                return 0;
            }
        }

        /// <summary>
        /// Converts a ratio into an amount in the current units, rounded to two places; e.g. 0.05 ×
        /// 100 = 5.00.
        /// </summary>
        private double ColorantAddRatioToAmount(double addRatio, double startAmount) {
	        return Math.Round(m_baseInkAdjustmentFactor * addRatio * startAmount, 2);
        }

        /// <summary>
        /// Recomputes visibility and enablement from current state: anilox inputs for flexo sets,
        /// select and deselect links only in manual mode, the totals area height, and the run and
        /// delete buttons.
        /// </summary>
        private void UpdateControls() {
			bool showAnilox = SelectedColorantSet?.PrintTechnology == PrintTechnologyType.Flexo;
            aniloxVolumeLabel.Visible = showAnilox;
            aniloxVolumeDial.Visible = showAnilox;
            aniloxVolumeUnitsLabel.Visible = showAnilox;
            aniloxVolumeUnitsLabel.Text = SelectedColorantSet?.AniloxVolumeUnitsString ?? string.Empty;
			colorantSelectAllPanel.Visible = true;
			// All-selected compares the checked row count with the set's colour count.
			bool colorantsAllSelected = SelectedColorantIndexes.Length == SelectedColorantSet?.Colors.Length;
            colorantSelectAllLink.Visible = !colorantsAllSelected && autoManualButtons.SelectedIndex == MANUAL_MODE;
            colorantDeselectAllLink.Visible = colorantsAllSelected && autoManualButtons.SelectedIndex == MANUAL_MODE;
			// The totals area is 56 pixels while cups are offered, 32 in manual mode for the
			// links, and collapsed otherwise.
			if (m_showingCupsCheckbox) colorantSelectAllPanel.Height = 56; else colorantSelectAllPanel.Height = (autoManualButtons.SelectedIndex == MANUAL_MODE) ? 32 : 0;
			// Running needs a standard, a sample, paper, a positive max addition and a colorant
			// set.
			runButton.Enabled = (m_stdColor != null && m_beforeRef31 != null && m_paperRef31 != null && ViewModel.MaxAddition > 0 && SelectedColorantSet != null);
			deleteHistoryButton.Enabled = (SelectedCorrection != null);
		}

        /// <summary>
        /// Records the current run as an InkCorrection with the job context, adds and selects it
        /// under m_isLoading so it is not reloaded, caches it only for job-based loads, and returns
        /// its index. Passed means m_afterDeltaE is at most m_deMax.
        /// </summary>
        private int AddCorrectionToHistory() {
            InkCorrection inkCorrection = new InkCorrection {
                StdOrigId = m_stdColor.OrigId ?? -1,
                SampleIndex = SampleIndex,
                SampleHistoryIndexes = m_sampleHistoryIndexes,
                AmountUnits = ViewModel.CorrectionUnitsString,
                ColorantIndexes = SelectedColorantIndexes,
                ColorantCorrections = m_afterColorantAddRatio,
                ColorantSetBookId = SelectedColorantSet.Id,
                StartAmount = (double) ViewModel.StartingAmount.Value,
                MaxAddition = (double) ViewModel.MaxAddition,
                CorrectedRef31 = m_afterRef31,
                InternalSurfaceReflectance = Settings.UserSettings.SmartInk_InternalSurfaceReflectance,
                ScaleFactor = 0.0,
                Passed = (m_afterDeltaE <= m_deMax),
                DeltaE = m_afterDeltaE,
                JobId = m_jobId,
                JobColorType = m_jobColorType,
                JobScanIndex = m_jobScanIndex,
                JobPressSide = m_jobPressSide,
                JobSetIndex = m_jobSetIndex,
                JobSetStandardIndex = m_jobStandardIndex,
                JobSetAveraged = m_jobSetAveraged,
                PantoneColorId = m_stdColor.PantoneColorID ?? string.Empty,
                OptimizationMethod = SelectedOptimizeMethod,
                AniloxVolume = SelectedColorantSet.PrintTechnology == PrintTechnologyType.Flexo
	                ? ViewModel.AniloxVolume
	                : null
            };
            bool prevLoadingState = m_isLoading;
            m_isLoading = true;
            InkCorrections.Add(inkCorrection);
            newHistoryComboBox.SelectLast();
            m_isLoading = prevLoadingState;
            if (inkCorrection.JobColorType != ColorCMYKPlusN.ColorType.Undefined || inkCorrection.JobSetIndex != -1) ChromaDatabase.GlobalChromaDatabase.AddJobInkCorrectionToCache(inkCorrection);
            CorrectionsChanged?.Invoke(this, EventArgs.Empty);
            return newHistoryComboBox.SelectedIndex;
        }

        /// <summary>
        /// Writes the weighted colorants to the configured dispenser file, asking before
        /// overwriting. Each component's share is its weight over the total, rounded to five
        /// places, e.g. 2 and 6 give 0.25 and 0.75. Errors are shown rather than thrown.
        /// </summary>
        private void sendToInkDispenserLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
				var RezFilePath = Path.Combine(Settings.UserSettings.RezFolderLocation, Settings.UserSettings.RezFileName);
				if (File.Exists(RezFilePath)) {
					DialogResult result = MessageBox.Show(this.TopLevelControl, string.Format(MasterLocalizationList.InkDispenserFileExistsWarning, RezFilePath), "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
					if (result == DialogResult.No) return;
				}
                Cursor = Cursors.WaitCursor;
                
                var rf = new RezFile();
                {
                    rf.ID = (m_stdColor.Name);
                    rf.MeasuredRef31 = m_stdColor?.GetRef31();
                    rf.RecipeRef31 = m_afterRef31;
                }
                double quantity = 0.0;
                // The total is positive here, because the link is visible only when entries with
                // positive weight exist.
                foreach (var idc in m_inkDispenserColorantList) {
                    quantity += idc.Weight;
                }
                rf.Quantity = quantity;
                foreach (var idc in m_inkDispenserColorantList) {
                    double percentage = Math.Round(idc.Weight / quantity, 5);
                    rf.AddComponent(idc.Name, percentage);
                }
                rf.Save(RezFilePath);

                Cursor = Cursors.Default;
                MessageBox.Show(this.TopLevelControl, MasterLocalizationList.InkDispenserDataSuccessfullySentTo + "\n\n" + RezFilePath, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } catch (Exception ex) {
                Cursor = Cursors.Default;
                MessageBox.Show(this.TopLevelControl, MasterLocalizationList.ErrorSendingInkDispenserData + "\n\n" + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turning cups on is refused with a list of weighted colorants that lack cup data, and the
        /// box is unchecked under m_isLoading. Otherwise rows are resized and restacked and the
        /// choice is saved.
        /// </summary>
        private void showCupsCheckBox_CheckedChanged(object sender, EventArgs e) {
            if (m_isLoading) return;
            if (showCupsCheckBox.Checked) {
                List<ColorObject> noCups = colorantsWithWeightsAndNoCups();
                if (noCups.Count > 0) {
                    string msg = MasterLocalizationList.CannotShowCups + "\n\n";
                    foreach (ColorObject color in noCups) msg += color.Name + ", ";
                    msg = msg.TrimEnd(',', ' ');
                    MessageBox.Show(this.TopLevelControl, msg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_isLoading = true;
                    showCupsCheckBox.Checked = false;
                    m_isLoading = false;
                    return;
                }
            }
            colorantPanel.AutoScrollPosition = new Point(0, 0);
            adjustRowHeights();
            adjustRowPositions();
            Settings.UserSettings.SmartInkShowCups = showCupsCheckBox.Checked;
            Settings.UserSettings.Save();
        }

        /// <summary>
        /// Splits the volume of a weight into cups, going through sizes in CupSizeComparer order.
        /// Each size but the last takes as many whole cups as fit and passes the remainder on, and
        /// the last size rounds what is left. E.g. sizes 1000 then 250 ml and 1600 ml give 1 of the
        /// first and 2 of the second, since 600/250 = 2.4. Returns empty text when the colour lacks
        /// cup data.
        /// </summary>
        private string calcCorrectionInCups(ColorObject color, double weight, InkUnits units, out int numTextLines) {
            string cups = string.Empty;
	        numTextLines = 0;
            InkCupSize[] sizes = ChromaDatabase.GlobalChromaDatabase.SelectSmartInkCupSizes();
            List<InkCupSize> list = (sizes == null) ? new List<InkCupSize>() : sizes.OfType<InkCupSize>().ToList();
            if (color.ColorantCupVolumeML != null && color.ColorantCupWeightGrams != null) {
                double volumeMiliters = convertCorrectionWeightToMilliliters(color, weight, units);
                list.Sort(new CupSizeComparer());
                for (int i = 0; i < list.Count; i++) {
                    InkCupSize size = list[i];
                    if (i == list.Count - 1) {
                        double cup = Math.Round(volumeMiliters / size.VolumeMilliliters, 0);
                        if (cup > 0) {
                            string cupWord = (cup > 1) ? "cups" : "cup";
                            cups += $"{(int) cup:D} - {size.ToString():S} {cupWord:S}";
                            cups += Environment.NewLine;
                            numTextLines++;
                        }
                    } else {
                        int cup = (int)(volumeMiliters / size.VolumeMilliliters);
                        if (cup > 0) {
                            string cupWord = (cup > 1) ? "cups" : "cup";
                            cups += $"{cup:D} - {size.ToString():S} {cupWord:S}";
                            cups += Environment.NewLine;
                            numTextLines++;
                            volumeMiliters = volumeMiliters - (cup * size.VolumeMilliliters);
                        }
                    }
                }
                // Drops the trailing line break.
                cups = cups.TrimEnd('\n', '\r');
            }
            return cups;
        }

	    /// <summary>
	    /// Converts the weight of a correction for a given Color to milliliters.
	    /// </summary>
	    /// <param name="color">A color object with <see cref="ColorObject.ColorantCupVolumeML"/> and
	    /// <see cref="ColorObject.ColorantCupWeightGrams"/> set</param>
	    /// <param name="weight">A weight in <paramref name="units"/> to convert</param>
	    /// <param name="units"><see cref="InkUnits"/> of the weight</param>
	    /// <returns>The correction weight in milliliters</returns>
	    private double convertCorrectionWeightToMilliliters(ColorObject color, double weight, InkUnits units) {
            if (color.ColorantCupWeightGrams == null) throw new ArgumentException("Cup weight must be defined to perform the conversion", nameof(color));
            if (color.ColorantCupVolumeML == null) throw new ArgumentException("Volume must be defined to perform the conversion", nameof(color));
            double cupWeightG = color.ColorantCupWeightGrams.Value;
            double cupVolumeMilliters = color.ColorantCupVolumeML.Value;
            // This colorant's cup weight and cup volume define the density used for the
            // conversion.
            var converter = new FixedDensityConverter((decimal) cupWeightG, MassConverter.Units.Grams, (decimal) cupVolumeMilliters, VolumeConverter.Units.Millilitre);

            switch (units) {
                case InkUnits.Pounds:
                    return (double) converter.Convert((decimal)weight, FixedDensityConverter.Units.Pounds, FixedDensityConverter.Units.Millilitre);
                case InkUnits.Kilograms:
                    return (double) converter.Convert((decimal)weight, FixedDensityConverter.Units.Kilograms, FixedDensityConverter.Units.Millilitre);
                case InkUnits.Grams:
                    return (double) converter.Convert((decimal)weight, FixedDensityConverter.Units.Grams, FixedDensityConverter.Units.Millilitre);
                case InkUnits.Litres:
                    return (double) converter.Convert((decimal)weight, FixedDensityConverter.Units.Litres, FixedDensityConverter.Units.Millilitre);
                case InkUnits.Gallons:
                    return (double) converter.Convert((decimal)weight, FixedDensityConverter.Units.Gallons, FixedDensityConverter.Units.Millilitre);
                case InkUnits.Quarts:
                    return (double) converter.Convert((decimal)weight, FixedDensityConverter.Units.Quarts, FixedDensityConverter.Units.Millilitre);
                default:
                    throw new ArgumentOutOfRangeException(nameof(units), units, null);
            }
        }


        /// <summary>
        /// Weighted rows whose colour lacks cup volume or cup weight; used to refuse, or skip,
        /// showing cups.
        /// </summary>
        private List<ColorObject> colorantsWithWeightsAndNoCups()
        {
            List<ColorObject> list = new List<ColorObject>();
            foreach(SmartInkPanelRow r in m_rowPanelList) {
                if (!string.IsNullOrEmpty(r.InkWeight.Text)) {
                    if (r.InkColorObj.ColorantCupVolumeML == null || r.InkColorObj.ColorantCupWeightGrams == null) list.Add(r.InkColorObj);
                }
            }
            return list;
        }
		#endregion
    }
}
