/*
 * Compares a reference colour with a sample colour. Each measurement arrives as a Ref31 array,
 * either from the TDService RemissionReceived event or from the DeviceRegistry MeasurementReceived
 * event. It is converted to L, a, b, C, h with ColorLib and stored in whichever swatch is
 * selected, and the selection then moves to the other swatch. Once both sides hold values, the
 * form fills the signed per-channel differences. It then computes delta E with the formula and
 * factors taken from the combo box and dials, colours the pass/fail result against the tolerance,
 * and draws the graph. m_isLoading stops the change handlers from recalculating while LoadDefaults
 * sets the controls.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.Devices;
using Zalterix.CommonControls.Properties;
using DaldaVex.OmniConnect.Interfaces;
using DaldaVex.OmniConnect;
using System.Collections.ObjectModel;
using Zalterix.Extensions.ColorLib;
using Zalterix.CommonControls.FocusTracking;
using Zalterix.ColorLibrary;

namespace Zalterix.CommonControls.QuickCompare
{
	public partial class QuickCompareDlg : FocusTrackingForm
	{
		#region Member Variables
		/// <summary>
		/// True when the next measurement goes to the sample swatch, false when it goes to the
		/// reference. processRef31FromDevice flips it after every measurement.
		/// </summary>
		private bool m_sampleIsSelected;
		/// <summary>
		/// Holds the values in the order L, a, b, C, h, as they are displayed. It stays null until
		/// a reference loads, and every recalculation is skipped while either side is null.
		/// </summary>
		private double[] m_refLabCh = null;
		private IlluminantType m_refIllum;
		private ObserverType m_refObs;
		private double[] m_sampleLabCh = null;
		private IlluminantType m_sampleIllum;
		private ObserverType m_sampleObs;
		private TDService m_tdService = null;
		private bool m_isLoading = false;
		/// <summary>
		/// -1 means no illuminant has been chosen yet. hideAndCancelFromMeasureParamsDialog checks
		/// this value to decide whether to prompt, and it is the only place that assigns m_illum.
		/// </summary>
		private IlluminantType m_illum = (IlluminantType)(-1);
		private ObserverType m_obs = (ObserverType)(-1);
		/// <summary>
		/// Keeps the dial factors for each formula so that switching formulas restores that
		/// formula's values. adjustDeltaEFormulaFactorsVisibility reads these arrays only when CMC
		/// or CIE2000 is selected, and the constructor selects CIE1976, so they are not read there.
		/// </summary>
		private double[] m_de2000Factors = null;
		private double[] m_deCMCFactors = null;
	    private MeasurementConditionType m_measurementCondition;
		private DeviceRegistry m_omniDeviceRegistry = null;
		/// <summary>
		/// Holds the formula that was active before the latest combo change.
		/// DeComboBox_SelectedIndexChanged uses it to save the dial values under the previous
		/// formula.
		/// </summary>
		private DeltaEFormulaType m_deForm;
		#endregion

		/// <summary>
		/// The host sets these localized texts. showWarningIfInvalidMode joins them into its
		/// message.
		/// </summary>
		public string IsSetToDeltaModeString { get; set; }
		public string SetDeltaModeToOffString { get; set; }
		public string DeviceErrorString { get; set; }
		public string HasItsMeasurementModeSetToString { get; set; }
		public string PleaseSelectOneOfTheFollowingModesString { get; set; }
		public string CIEColorCircleString { get; set; }
		public string RemissionCurveString { get; set; }
		public string InvalidDeviceModeString { get; set; }

		#region Public Methods
		
		/// <summary>
		/// This border colour marks the swatch that will receive the next measurement.
		/// </summary>
		private Color HiliteColor
		{
			get { return Color.Lime; }
		}
		/// <summary>
		/// The setter unsubscribes the previous service before subscribing the new one, so a
		/// replaced service no longer raises events into this form. Assigning null only detaches.
		/// </summary>
		public TDService ZalterixDeviceService
		{
			set
			{
				if (m_tdService != null)
				{
					m_tdService.RemissionReceived -= tdService_RemissionReceived;
				}
				if (m_tdService != null)
				{
					m_tdService.InvalidMode -= tdService_InvalidMode;
				}
				m_tdService = value;
				if (m_tdService != null)
				{
					m_tdService.RemissionReceived += tdService_RemissionReceived;
				}
				if (m_tdService != null)
				{
					m_tdService.InvalidMode += tdService_InvalidMode;
				}
			}
		}

		/// <summary>
		/// The setter subscribes without removing an earlier registry's handler. A null value
		/// throws here because it is dereferenced.
		/// </summary>
		public DeviceRegistry OmniDeviceRegistry
		{
			set
			{
				m_omniDeviceRegistry = value;
				m_omniDeviceRegistry.MeasurementReceived += OmniRegistryOnMeasurementReceived;
			}
		}

		/// <summary>
		/// The designer limits the dial to 0 to 99.00 with two decimals and starts it at 1.00.
		/// </summary>
		public double DeltaETolerance
		{
			get { return (double)deToleranceDial.Value; }
		}
		
		#endregion

		#region Constructor
		/// <summary>
		/// The order matters. The menu must be filled before the visibility step reads
		/// SelectedIndex, clearData hides the graph until both swatches exist, and the reference
		/// swatch starts highlighted.
		/// </summary>
		public QuickCompareDlg()
		{
			InitializeComponent();
			initDEFormulaMenu();
			adjustDeltaEFormulaFactorsVisibility();
			clearData();
			refBorderPanel.BackColor = HiliteColor;
			sampleBorderPanel.BackColor = BackColor;
			m_sampleIsSelected = false;
			refPanel.MouseDown += RefPanel_MouseDown;
			samplePanel.MouseDown += SamplePanel_MouseDown;
			deComboBox.SelectedIndexChanged += DeComboBox_SelectedIndexChanged;
			deToleranceDial.ValueChanged += Dial_ValueChanged;
			kLDial.ValueChanged += Dial_ValueChanged;
			kCDial.ValueChanged += Dial_ValueChanged;
			kHDial.ValueChanged += Dial_ValueChanged;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Recomputes only the delta E block. The per-channel differences and the graph are not
		/// refreshed here.
		/// </summary>
		private void Dial_ValueChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;

			if (m_refLabCh != null && m_sampleLabCh != null) {
				loadDeltaEInfo(m_refLabCh, m_sampleLabCh);
			}
		}

		/// <summary>
		/// Dial values are saved under the previous formula (m_deForm) before the dials are
		/// reloaded for the new one. For example, switching from CMC to CIE2000 stores kL and kC
		/// into m_deCMCFactors and then loads m_de2000Factors into the dials. m_deForm is updated
		/// last so that this save step still sees the old formula.
		/// </summary>
		private void DeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;

			if (m_deForm == DeltaEFormulaType.CIE2000) {
				m_de2000Factors = getDeltaEFormLCHFactorsFromDials(m_deForm);
			} else if (m_deForm == DeltaEFormulaType.CMC) {
				m_deCMCFactors = getDeltaEFormLCHFactorsFromDials(m_deForm);
			}
			adjustDeltaEFormulaFactorsVisibility();
			if (m_refLabCh != null && m_sampleLabCh != null) {
				loadDeltaEInfo(m_refLabCh, m_sampleLabCh);
			}
			m_deForm = deltaEFormulaTypeFromMenuInex(deComboBox.SelectedIndex);
		}


		/// <summary>
		/// Detaches from every event source so that a closed form is not called again.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (m_tdService != null) {
				m_tdService.RemissionReceived -= tdService_RemissionReceived;
			}
			if (m_tdService != null) {
				m_tdService.InvalidMode -= tdService_InvalidMode;
			}
		    if (m_omniDeviceRegistry != null) {
		        m_omniDeviceRegistry.MeasurementReceived -= OmniRegistryOnMeasurementReceived;
		    }
			base.OnFormClosing(e);
		}

		/// <summary>
		/// Measurements are dropped while the form is hidden or disposed. Calls from other threads
		/// are marshalled to the UI thread by re-entering through Invoke. The illuminant and
		/// observer are read from the device for each measurement.
		/// </summary>
		private void tdService_RemissionReceived(object sender, EventArgs e)
		{
			TDService device = sender as TDService;
			if (device == null || IsDisposed || !Visible)
			{
				return;
			}
			if (InvokeRequired)
			{
				Invoke(new Action(() => { tdService_RemissionReceived(sender, e); }));
				return;
			}
			IlluminantType illum = device.GetIlluminant();
			ObserverType obs = device.GetObserver();
			processRef31FromDevice(device.Ref31, illum, obs);
		}

	    /// <summary>
	    /// Highlights the sample border and sends the reference border behind, so the highlighted
	    /// border draws over any overlap.
	    /// </summary>
	    private void SamplePanel_MouseDown(object sender, MouseEventArgs e)
		{
			sampleBorderPanel.BackColor = HiliteColor;
			refBorderPanel.BackColor = BackColor;
			refBorderPanel.SendToBack();
			m_sampleIsSelected = true;
		}

		private void RefPanel_MouseDown(object sender, MouseEventArgs e)
		{
			refBorderPanel.BackColor = HiliteColor;
			sampleBorderPanel.BackColor = BackColor;
			sampleBorderPanel.SendToBack();
			m_sampleIsSelected = false;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Load the settings from the Options Dialog
		/// </summary>
		/// <param name="deMax"></param>
		/// <param name="deForm"></param>
		/// <param name="de2000Factors"></param>
		/// <param name="deCMCFactors"></param>
		public void LoadDefaults(double deMax, DeltaEFormulaType deForm, double[] de2000Factors, double[] deCMCFactors)
		{
			// Suppresses the dial and combo handlers while the controls are being set.
			m_isLoading = true;

			deToleranceDial.Value = (decimal)deMax;

			m_de2000Factors = de2000Factors;
			m_deCMCFactors = deCMCFactors;
			m_deForm = deForm;
			// The text must match the item that initDEFormulaMenu added. For example, CMC becomes
			// "CMC l:c" so that SelectedItem finds the entry.
			string formulaString = deForm.ToString();
			if (deForm == DeltaEFormulaType.CMC) {
				formulaString += " l:c";
			}
			else if (deForm == DeltaEFormulaType.CIE2000) {
				formulaString += " kL:kC:kH";
			}
			deComboBox.SelectedItem = formulaString;  
			adjustDeltaEFormulaFactorsVisibility();
			m_isLoading = false;
		    
		}

		/// <summary>
		/// Show/hide the LCH_Factor text fields depending on the deltaE formula menu selection
		/// </summary>
		private void adjustDeltaEFormulaFactorsVisibility()
		{
			// CMC is detected through the index and CIE2000 through the item's text prefix. Each
			// factor is clamped into the dial range of 0.1 to 10 before it is assigned. For
			// example, 20 becomes 10 and 0 becomes 0.1, because NumericUpDown throws on values
			// outside Minimum and Maximum.
			if (deltaEFormulaTypeFromMenuInex(deComboBox.SelectedIndex) == DeltaEFormulaType.CMC) {
				lchFactorPanel.Show();
				kLDial.Value = Math.Min(kLDial.Maximum, Math.Max(kLDial.Minimum, (decimal)m_deCMCFactors[0]));
				kCDial.Value = Math.Min(kCDial.Maximum, Math.Max(kCDial.Minimum, (decimal)m_deCMCFactors[1]));
				// CMC uses only the l and c factors, so the kH dial is hidden.
				kHDial.Hide();
			} else if (deComboBox.SelectedItem is string && ((string)deComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CIE2000.ToString())) {
				lchFactorPanel.Show();
				kLDial.Value = Math.Min(kLDial.Maximum, Math.Max(kLDial.Minimum, (decimal)m_de2000Factors[0]));
				kCDial.Value = Math.Min(kCDial.Maximum, Math.Max(kCDial.Minimum, (decimal)m_de2000Factors[1]));
				kHDial.Value = Math.Min(kHDial.Maximum, Math.Max(kHDial.Minimum, (decimal)m_de2000Factors[2]));
				kHDial.Show();
			} else {
				lchFactorPanel.Hide();
			}
		}

		/// <summary>
		/// Reset the data shown in the text fields
		/// </summary>
		private void clearData()
		{
			// Empties every value label and hides the graph until both swatches are loaded.
			refLVal.Text = "";
			refAVal.Text = "";
			refBVal.Text = "";
			refCVal.Text = "";
			refHVal.Text = "";
			refIllumObs.Text = "";

			sampleLVal.Text = "";
			sampleAVal.Text = "";
			sampleBVal.Text = "";
			sampleCVal.Text = "";
			sampleHVal.Text = "";
			sampleIllumObs.Text = "";

			deltaLValue.Text = "";
			deltaAValue.Text = "";
			deltaBValue.Text = "";
			deltaCValue.Text = "";
			deltahValue.Text = "";
			dHValue.Text = "";

			deltaReasonText.Text = "";
			passFailLabel.Text = "";
			deltaEResult.Text = "";
			deltaLabGraph1.Hide();
		}

		private void initDEFormulaMenu()
		{
			// The order of the items sets the index-to-formula mapping used everywhere else.
			deComboBox.Items.Clear();
			deComboBox.Items.Add(DeltaEFormulaType.CIE1976.ToString());
			deComboBox.Items.Add(DeltaEFormulaType.CIE1994.ToString());
			deComboBox.Items.Add(DeltaEFormulaType.CMC.ToString() + " l:c");
			deComboBox.Items.Add(DeltaEFormulaType.CIE2000.ToString() + " kL:kC:kH");
			deComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Maps an item to a formula by its text. An index outside the list, such as -1 when
		/// nothing is selected, falls back to CIE1976.
		/// </summary>
		private DeltaEFormulaType deltaEFormulaTypeFromMenuInex(int index)
		{
			if (0 <= index && index < deComboBox.Items.Count) {
				string text = (string)deComboBox.Items[index];
				if (text == DeltaEFormulaType.CIE1976.ToString())
					return DeltaEFormulaType.CIE1976;
				if (text == DeltaEFormulaType.CIE1994.ToString())
					return DeltaEFormulaType.CIE1994;
				if (text.StartsWith(DeltaEFormulaType.CMC.ToString()))
					return DeltaEFormulaType.CMC;
				if (text.StartsWith(DeltaEFormulaType.CIE2000.ToString()))
					return DeltaEFormulaType.CIE2000;
			}
			return DeltaEFormulaType.CIE1976;
		}

		/// <summary>
		/// Translate the delta and maxDelta values into an adjective
		/// </summary>
		/// <param name="delta"></param>
		/// <param name="maxDelta"></param>
		/// <returns></returns>
		private string getDeltaAdjective(double delta, double maxDelta)
		{
			// Uses thresholds of 2× and 3× maxDelta on the absolute value. With maxDelta 0.5: 1.6
			// is above 1.5 and gives Significantly, 1.2 is above 1.0 and gives Moderately, and 0.7
			// gives Slightly.
			string adjective = "";
		    double newDelta = Math.Abs(delta);
            if (newDelta > 3 * maxDelta)
			{
				adjective = Resources.Significantly;
			}
            else if (newDelta > 2 * maxDelta)
			{
				adjective = Resources.Moderately;
			}
			else
			{
				adjective = Resources.Slightly;
			}
			return adjective;
		}

		/// <summary>
		/// Fill in the L, a, b, C, h, ΔL, Δa, Δb, ΔC and Δh fields 
		/// </summary>
		/// <param name="refLabCh"></param>
		/// <param name="refIllum"></param>
		/// <param name="refObs"></param>
		/// <param name="sampleLabCh"></param>
		/// <param name="sampleIllum"></param>
		/// <param name="sampleObs"></param>
		private void loadDeltaLabChValues(double[] refLabCh, IlluminantType refIllum, ObserverType refObs, double[] sampleLabCh, IlluminantType sampleIllum, ObserverType sampleObs)
		{
			if (refLabCh == null || sampleLabCh == null) {
				return;
			}


			// The first five results are shown with a sign from addPlusMinus. The sixth (ΔH) is
			// shown without a sign.
			double[] deltaLabCh = ColorLib.CalcDeltaLabChH(refLabCh, sampleLabCh);

			deltaLValue.Text = addPlusMinus(deltaLabCh[0], refLabCh[0], sampleLabCh[0]);
			deltaAValue.Text = addPlusMinus(deltaLabCh[1], refLabCh[1], sampleLabCh[1]);
			deltaBValue.Text = addPlusMinus(deltaLabCh[2], refLabCh[2], sampleLabCh[2]);
			deltaCValue.Text = addPlusMinus(deltaLabCh[3], refLabCh[3], sampleLabCh[3]);
			deltahValue.Text = addPlusMinus(deltaLabCh[4], refLabCh[4], sampleLabCh[4]);
			dHValue.Text = string.Format("ΔH {0:F2}", deltaLabCh[5]);
		}

		/// <summary>
		/// Add either a '-' or a '+' character prior to a numeric value 
		/// indicating whether the refVal is less than or greater than the sampleVal
		/// </summary>
		/// <param name="val"></param>
		/// <param name="refVal"></param>
		/// <param name="sampleVal"></param>
		/// <returns></returns>
		private string addPlusMinus(double val, double refVal, double sampleVal)
		{
			// The sign comes from comparing the reference and sample values, not from val. A
			// reference L of 50 and a sample L of 52 gives a "+" prefix, and equal values give no
			// prefix.
			if ((refVal - sampleVal) > 0) {
				return "-" + string.Format("{0:F2}", val);
			} else if ((refVal - sampleVal) < 0) {
				return "+" + string.Format("{0:F2}", val);
			} else {
				return string.Format("{0:F2}", val);
			}
		}

		/// <summary>
		/// Fill in the Delta E breakdown text and evaluate whether tolerances have been met
		/// </summary>
		/// <param name="refLabCh"></param>
		/// <param name="sampleLabCh"></param>
		private void loadDeltaEInfo(double[] refLabCh, double[] sampleLabCh)
		{
			if (refLabCh == null || sampleLabCh == null) {
				return;
			}
			DeltaEFormulaType deForm = deltaEFormulaTypeFromMenuInex(deComboBox.SelectedIndex);
			// The tolerance and delta E are both rounded to two places, so the pass test agrees
			// with the displayed numbers. For example, a delta E of 1.004 shows as 1.00 and passes
			// a tolerance of 1.00.
			double deTolerance = Math.Round((double)deToleranceDial.Value, 2);
			double[] LCH_Factors = getDeltaEFormLCHFactorsFromDials(deForm);
			double deltaE = Math.Round(ColorLib.DeltaE(refLabCh, sampleLabCh, deForm, LCH_Factors), 2);
			deltaEResult.Text = deltaE.ToString("F2");

			// The axis differences use the same two-decimal rounding as the displayed L, a and b
			// values.
			double dL = Math.Abs(Math.Round(sampleLabCh[0], 2) - Math.Round(refLabCh[0], 2));
            double da = Math.Abs(Math.Round(sampleLabCh[1], 2) - Math.Round(refLabCh[1], 2));
            double db = Math.Abs(Math.Round(sampleLabCh[2], 2) - Math.Round(refLabCh[2], 2));

			string reasonText = "";
			if (deltaE <= deTolerance) {
				deltaEResult.ForeColor = Color.Green;
			} else {
				deltaEResult.ForeColor = Color.Red;
			}
			// Above 0.5, one line is added for each axis whose difference exceeds 0.5, with its
			// direction. For example, a sample L of 55.00 against a reference of 53.80 gives dL
			// 1.20, which produces "Moderately" plus Light. If no single axis exceeds 0.5, one
			// general line is built from delta E. At or below 0.5 the text reports a match,
			// whatever the tolerance.
			if (deltaE > 0.5) {
				if (dL > 0.5) {
					reasonText += "• ";
					reasonText += getDeltaAdjective(dL, .5);
					reasonText += (sampleLabCh[0] > refLabCh[0] ? " " + Resources.Light + "\n" : " " + Resources.Dark + "\n");
				}
				if (da > 0.5) {
					reasonText += "• ";
					reasonText += getDeltaAdjective(da, .5);
					reasonText += (sampleLabCh[1] > refLabCh[1] ? " " + Resources.Red + "\n" : " " + Resources.Green + "\n");
				}
				if (db > 0.5) {
					reasonText += "• ";
					reasonText += getDeltaAdjective(db, .5);
					reasonText += (sampleLabCh[2] > refLabCh[2] ? " " + Resources.Yellow + "\n" : " " + Resources.Blue + "\n");
				}
				if (reasonText.Length < 1) {
					reasonText += "• ";
					reasonText += getDeltaAdjective(deltaE, .5);
					reasonText += " " + Resources.off + "\n";
				}
			} else {
				reasonText += "• ";
				reasonText += Resources.AMatch;
			}
			deltaReasonText.Text = reasonText;
			// Pass/fail reuses the same comparison as the colour of deltaEResult, so the two
			// labels always agree.
			passFailLabel.Text = (deltaE <= deTolerance ? Resources.PASS : Resources.FAIL);
			passFailLabel.ForeColor = deltaEResult.ForeColor;
		}

		/// <summary>
		/// CIE1976 and CIE1994 get an array of zeros. CMC leaves the third element at zero.
		/// </summary>
		private double[] getDeltaEFormLCHFactorsFromDials(DeltaEFormulaType deForm)
		{
			double[] factors = new double[3];
			if (deForm == DeltaEFormulaType.CMC) {
				factors[0] = (double)kLDial.Value;
				factors[1] = (double)kCDial.Value;
			} else if (deForm == DeltaEFormulaType.CIE2000) {
				factors[0] = (double)kLDial.Value;
				factors[1] = (double)kCDial.Value;
				factors[2] = (double)kHDial.Value;
			}
			return factors;
		}

		/// <summary>
		/// The graph receives the unrounded dial tolerance and the same formula and factors as
		/// loadDeltaEInfo.
		/// </summary>
		private void loadChromaHueGraph(double[] refLabCh, double[] sampleLabCh)
		{
			DeltaEFormulaType deForm = deltaEFormulaTypeFromMenuInex(deComboBox.SelectedIndex);
			double[] LCH_Factors = getDeltaEFormLCHFactorsFromDials(deForm);
			double deMax = (double)deToleranceDial.Value;
			deltaLabGraph1.LoadData(refLabCh, sampleLabCh, deMax, deForm, LCH_Factors, true);
			deltaLabGraph1.SetEllipseAnchor(AnchorStyles.Top | AnchorStyles.Left);
			deltaLabGraph1.Show();
		}

		/// <summary>
		/// After loading, the highlight moves to the other swatch, so successive measurements
		/// alternate: reference, sample, reference. Any exception is shown to the user instead of
		/// propagating to the device event.
		/// </summary>
		private void processRef31FromDevice(double[] Ref31, IlluminantType illum, ObserverType obs)
		{
		  		 try {
					loadSelectedSwatch(Ref31, illum, obs);
					if (m_sampleIsSelected) {
						RefPanel_MouseDown(refPanel, null);
					} else {
						SamplePanel_MouseDown(samplePanel, null);
					}
				} catch (Exception ex) {
					MessageBox.Show(this, ex.Message);
				}
		}

		/// <summary>
		/// Load the reference or sample swatch depending on which was last selected
		/// </summary>
		/// <param name="ref31"></param>
		/// <param name="illum"></param>
		/// <param name="obs"></param>
		private void loadSelectedSwatch(double[] ref31, IlluminantType illum, ObserverType obs)
		{
			// All three comparison views are refreshed only once both sides hold values.
			if (m_sampleIsSelected) {
				loadSampleSwatch(ref31, illum, obs);
			} else {
				loadReferenceSwatch(ref31, illum, obs);
			}

			if (m_refLabCh != null && m_sampleLabCh != null) {
				loadDeltaLabChValues(m_refLabCh, m_refIllum, m_refObs, m_sampleLabCh, m_sampleIllum, m_sampleObs);
				loadDeltaEInfo(m_refLabCh, m_sampleLabCh);
				loadChromaHueGraph(m_refLabCh, m_sampleLabCh);
			}

		}

		/// <summary>
		/// Populate the reference L,a,b,C,h values and the reference color swatch
		/// </summary>
		/// <param name="ref31"></param>
		/// <param name="illum"></param>
		/// <param name="obs"></param>
		private void loadReferenceSwatch(double[] ref31, IlluminantType illum, ObserverType obs)
		{
			// A null array is ignored, so the previous reference values stay in place.
			if (ref31 == null)
				return;
			double[] LabCh = ColorLib.Ref31ToLabCh(ref31, illum, obs);
			refLVal.Text = Math.Round(LabCh[0], 2).ToString("F2");
			refAVal.Text = Math.Round(LabCh[1], 2).ToString("F2");
			refBVal.Text = Math.Round(LabCh[2], 2).ToString("F2");
			refCVal.Text = Math.Round(LabCh[3], 2).ToString("F2");
			refHVal.Text = Math.Round(LabCh[4], 2).ToString("F2");
			refIllumObs.Text = string.Format("{0}/{1}", illum, obs);
			refPanel.BackColor = ColorLib.Ref31ToColor(ref31);
			// The label text is black on light swatches (L above 50) and white otherwise.
			refLabel.ForeColor = (LabCh[0] > 50 ? Color.Black : Color.White);
			m_refLabCh = LabCh;
			m_refIllum = illum;
			m_refObs = obs;
		}

		/// <summary>
		/// Populate the sample L,a,b,C,h values and the sample color swatch
		/// </summary>
		/// <param name="ref31"></param>
		/// <param name="illum"></param>
		/// <param name="obs"></param>
		private void loadSampleSwatch(double[] ref31, IlluminantType illum, ObserverType obs)
		{
			if (ref31 == null)
				return;
			double[] LabCh = ColorLib.Ref31ToLabCh(ref31, illum, obs);
			sampleLVal.Text = Math.Round(LabCh[0], 2).ToString("F2");
			sampleAVal.Text = Math.Round(LabCh[1], 2).ToString("F2");
			sampleBVal.Text = Math.Round(LabCh[2], 2).ToString("F2");
			sampleCVal.Text = Math.Round(LabCh[3], 2).ToString("F2");
			sampleHVal.Text = Math.Round(LabCh[4], 2).ToString("F2");
			sampleIllumObs.Text = string.Format("{0}/{1}", illum, obs);
			samplePanel.BackColor = ColorLib.Ref31ToColor(ref31);
			sampleLabel.ForeColor = (LabCh[0] > 50 ? Color.Black : Color.White);
			m_sampleLabCh = LabCh;
			m_sampleIllum = illum;
			m_sampleObs = obs;
		}
		#endregion

		#region TD Methods
		private void OmniRegistryOnMeasurementReceived(
			object sender,
		    ReadOnlyDictionary<MeasurementType, double[]> e)
		{
			// Only the last-focused tracking form handles registry measurements, so several open
			// dialogs do not all take the same reading.
			if (!FocusTrackingRegistry.IsLastFocused(this)) return;
			if (InvokeRequired)
			{
				Invoke(new Action(() => OmniRegistryOnMeasurementReceived(sender, e)));
				return;
			}

			try
			{
				var sphericalDevice = sender as ISphericalDevice;
				if (sphericalDevice != null)
				{
					// Cancelling the parameters dialog drops this measurement. TryGetRef31 is
					// tried first with true and then with false.
					if (hideAndCancelFromMeasureParamsDialog(true)) return;
					double[] ref31;
					if (sphericalDevice.TryGetRef31(e, true, out ref31) || sphericalDevice.TryGetRef31(e, false, out ref31))
						processRef31FromDevice(ref31, m_illum, m_obs);
				}
				// Handle 45/0 device
				var fortyFiveDevice = sender as IZeroFortyFiveDevice;
				// This check is independent of the spherical branch, so a sender that implements
				// both interfaces is processed by both.
				if (fortyFiveDevice != null)
				{
					if (hideAndCancelFromMeasureParamsDialog(false)) return;
					double[] ref31;
					if (fortyFiveDevice.TryGetRef31(
						e,
						m_measurementCondition,
						out ref31))
					{
						processRef31FromDevice(ref31, m_illum, m_obs);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message + "\r\n" + ex.StackTrace);
			}
		}
		#endregion
		
		#region Show Invalid Mode Methods
		/// <summary>
		/// Besides the disposed and hidden checks, the warning appears only when this form's
		/// top-level form is the active form.
		/// </summary>
		private void tdService_InvalidMode(object sender, EventArgs e)
		{
			if (this == null)
			{
				return;
			}
			if (IsDisposed)
			{
				return;
			}
			if (!Visible)
			{
				return;
			}
			if (TopLevelControl is Form)
			{
				if (Form.ActiveForm != (Form)TopLevelControl)
				{
					return;
				}
			}
			if (InvokeRequired)
			{
				Invoke(new Action(() => {tdService_InvalidMode(sender, e);}));
				return;
			}
			showWarningIfInvalidMode();
		}

		private void showWarningIfInvalidMode()
		{
			// Any DeltaMode other than "0" produces the delta-mode message. A MeasurementMode
			// starting with "Error:" is shown directly and ends the method.
			string message = TDService.GlobalTDService.Device;
			if (TDService.GlobalTDService.DeltaMode != "0")
			{
				message = message + " " + IsSetToDeltaModeString;
				message = message + "\n\n" + SetDeltaModeToOffString;
			}
			else
			{
				if (TDService.GlobalTDService.MeasurementMode.StartsWith("Error:"))
				{
					MessageBox.Show(TDService.GlobalTDService.MeasurementMode, DeviceErrorString);
					return;
				}
				else
				{
					message = message + " " + HasItsMeasurementModeSetToString;
					message += TDService.GlobalTDService.MeasurementMode;
					message = message + "'\n\n" + PleaseSelectOneOfTheFollowingModesString + " CIE L*a*b*\n" + CIEColorCircleString + "\nCIE XYZ\n" + RemissionCurveString + "\nCIE L*C*h*ab\nCIE L*u*v*\nCIE L*C*h*uv\nCIE xyY\nDIN Lab99\nScan";
				}
			}
			MessageBox.Show(message, InvalidDeviceModeString);
		}
		
		/// <summary>
		/// Returns true only when the user cancels. The prompt appears only while m_illum is still
		/// -1, so the illuminant, observer and condition chosen for the first measurement are
		/// reused for all later ones.
		/// </summary>
		private bool hideAndCancelFromMeasureParamsDialog(bool hideMeasurementCondition)
		{
			if ((int)m_illum == -1)
			{
				var measureParamsDlg = new MeasureParamsDlg(hideMeasurementCondition);
				if (measureParamsDlg.ShowDialog(this) == DialogResult.Cancel)
				{
					return true;
				}
				m_illum = measureParamsDlg.Illuminant;
				m_obs = measureParamsDlg.Observer;
				m_measurementCondition = measureParamsDlg.MeasurementCondition;
			}
			return false;
		}
		#endregion
	}
}
