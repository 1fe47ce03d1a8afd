/*
 * Keeps a grid of color readings and shows their average, with swatches, a Lab graph and a per-row
 * delta E. The readings are spectra sent by instruments, or one Lab row for a color without
 * measurements. Setting ColorObj fills the grid and the controls from a color object. Device
 * events call addRef31FromDevice to add rows. Each change recomputes the average into the Lab, Ch
 * and density dials, and reading ColorObj writes that average back into the object. The
 * m_isLoading flag stops the ValueChanged and SelectionChanged handlers from reacting to values
 * the code sets itself. Set CupSizes and CupWeightUnits before ColorObj, because the CupSizes
 * setter resets the cup selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using telraLor.Properties;
using telraLor.Strings;
using Zalterix.Object; //ColorValue type from Zalterix.Object
using Zalterix.Devices; //TDService
using Zalterix.Vision.Data;
using Zalterix.DradeVio;
using DaldaVex.OmniConnect; //MeasurementType
using DaldaVex.OmniConnect.Interfaces; //IDevice
using DaldaVex.OmniConnect.Devices; //DatacolorPSeries
using System.Collections.ObjectModel;
using Zalterix.Extensions.ColorLib; //TryGetRef31
using Zalterix.ColorLibrary;
using Zalterix.CommonControls.FocusTracking;

namespace telraLor
{
    public partial class StandardsAverageDlg : FocusTrackingForm
    {
        /// <summary>
        /// Indices into measList columns, in the order the columns are added. Columns 0 to 4 hold
        /// display strings, LabCh_Column holds the full-precision L,a,b,C,h array, Ref31_Column the
        /// 31-value spectrum and Density_Column a density value.
        /// </summary>
        const int Num_Column = 0;
        const int L_Column = 1;
        const int a_Column = 2;
        const int b_Column = 3;
        const int dE_Column = 4;
        const int LabCh_Column = 5;
        const int Ref31_Column = 6;
        const int Density_Column = 7;

        private int m_lastSelectedIndex = -1; //index of item in measList that was last selected
        /// <summary>
        /// Set while code writes dials, selections or rows itself, so the handlers that check it
        /// return early instead of starting recalculations in the middle of an update.
        /// </summary>
        private bool m_isLoading = false;
        Zalterix.Object.ColorObject m_colorObj;
        /// <summary>
        /// Average spectrum from the last refreshAverageLabCh that found spectra. It is zeroed at
        /// the start of each recalculation, and loadColorObjFromMeasurements stores it on the
        /// color.
        /// </summary>
        double[] m_avgRef31 = new double[31];

        /// <summary>
        /// Each formula keeps its own k factors, so switching between CMC and CIE2000 in deComboBox
        /// puts back the values last used for that formula.
        /// </summary>
        double[] m_deltaECMC_LC; //store CMC l:c here
        double[] m_delatE2K_LCH; //store 2000 KL:KC:KH here

        private InkCupSize[] m_cupSizes;
        private string m_cupWeightUnits;

        private bool _colorIsInk = false;
        /// <summary>
        /// Also controls whether SaveButton_Click requires a reduction and at least one
        /// measurement.
        /// </summary>
        public bool ColorIsInk
        {
            get => _colorIsInk;
            set { _colorIsInk = value; colorantGroupBox.Visible = value; }
        }

        /// <summary>
        /// Each read writes the current average, settings and name into the same m_colorObj
        /// instance and returns it, so reading this property changes the object that was assigned.
        /// </summary>
        public Zalterix.Object.ColorObject ColorObj
        {
            get
            {
                loadColorObjFromMeasurements(ref m_colorObj);
                return m_colorObj;
            }
            set
            {
                    m_colorObj = value;
                    loadMeasurementsFromColorObj(value);
                    updateControls();
            }
        }

        /// <summary>
        /// SaveButton_Click refuses a name found here by an exact, case-sensitive List.Contains
        /// match; with null there is no check.
        /// </summary>
        public List<string> UsedNameList { private get; set; }

        /// <summary>
        /// Item 0 is always the None entry, so combo index i+1 stands for m_cupSizes[i]; CupSize_ML
        /// depends on this offset. The selection goes back to None on every assignment, which drops
        /// any cup loaded earlier.
        /// </summary>
        public InkCupSize[] CupSizes
        {
            set
            {
                m_cupSizes = value;
                cupSizeComboBox.Items.Clear();
                cupSizeComboBox.Items.Add(StringConstants.None2);
                if (m_cupSizes != null && m_cupSizes.Length > 0)
                {
                    foreach (var size in m_cupSizes)
                        cupSizeComboBox.Items.Add(size.ToString());
                    cupSizeLabel.Show();
                    cupSizeComboBox.Show();
                    cupWeightTextBox.Show();
                }
                else
                {
                    cupSizeLabel.Hide();
                    cupSizeComboBox.Hide();
                    cupWeightTextBox.Hide();
                }
                cupSizeComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The unit string that CupWeight_grams uses to convert the typed weight to and from grams.
        /// </summary>
        public string CupWeightUnits
        {
            set
            {
                m_cupWeightUnits = value;
                cupSizeLabel.Text = string.Format(MasterLocalizationList.CupSizeAndWeightHeader, value);
            }
        }


        /// <summary>
        /// The menus are filled before their SelectedIndexChanged handlers are attached, so the
        /// first selections made in the init methods start no recalculation. initDEFormulaMenu also
        /// creates the k-factor arrays that kLCHDial_ValueChanged writes to.
        /// </summary>
        public StandardsAverageDlg()
        {
            InitializeComponent();
            initDEFormulaMenu();
            initIllumObsMenu();
            initMeasurementConditionMenu();
            initDensityFilterMenu();

            // The Omni handler is detached when the window handle is destroyed; the TDService and
            // Konica handlers are detached in StandardsAverageDlg_FormClosing.
            Program.OmniRegistry.MeasurementReceived += OmniRegistryOnMeasurementReceived;
            HandleDestroyed += (sender, args) => Program.OmniRegistry.MeasurementReceived -= OmniRegistryOnMeasurementReceived;

            TDService.GlobalTDService.RemissionReceived += GlobalTDService_RemissionReceived;
            TDService.GlobalTDService.InvalidMode += GlobalTDService_InvalidMode;
            KonicaSpectro.GlobalKonicaSpectro.OnMeasure += GlobalKonicaSpectro_OnMeasure;

            nameTextBox.TextChanged += NameTextBox_TextChanged;
            measList.SelectionChanged += MeasList_SelectionChanged;
            measList.CellPainting += MeasList_CellPainting;
            deleteMeasButton.Click += DeleteMeasButton_Click;
            deComboBox.SelectedIndexChanged += DeComboBox_SelectedIndexChanged;
            kLDial.ValueChanged += kLCHDial_ValueChanged;
            kCDial.ValueChanged += kLCHDial_ValueChanged;
            kHDial.ValueChanged += kLCHDial_ValueChanged;

            deltaLabGraph1.DeleteItemFromRightClick += DeltaLabGraph1_DeleteItemFromRightClick;
            illumObsComboBox.SelectedIndexChanged += IllumObsComboBox_SelectedIndexChanged;

            LDial.ValueChanged += LabDial_ValueChanged;
            aDial.ValueChanged += LabDial_ValueChanged;
            bDial.ValueChanged += LabDial_ValueChanged;

            CDial.ValueChanged += ChDial_ValueChanged;
            hDial.ValueChanged += ChDial_ValueChanged;

            densityFilterComboBox.SelectedIndexChanged += DensityFilterComboBox_SelectedIndexChanged;
            saveButton.Click += SaveButton_Click;
            FormClosing += StandardsAverageDlg_FormClosing;

            colorantGroupBox.Visible = false;
            reductionTextBox.KeyPress += handleIntegerKeyPress;
            reductionTextBox.LostFocus += ReductionTextBoxLostFocus;
            cupWeightTextBox.KeyPress += handleFloatKeyPress;
            cupSizeComboBox.SelectedIndexChanged += CupSizeComboBox_SelectedIndexChanged;

            // Sets the enabled state for an empty grid, which also re-enables the illuminant menu
            // that initIllumObsMenu disabled.
            updateControls();
        }


        private void CupSizeComboBox_SelectedIndexChanged(object sender, EventArgs e) { updateControls(); }


        /// <summary>
        /// Allows digits, control keys such as Backspace, and the first character of the current
        /// input language's decimal separator. Any other typed key is dropped. Whether the text
        /// parses is decided later in CupWeight_grams.
        /// </summary>
        private void handleFloatKeyPress(object sender, KeyPressEventArgs e)
        {
            char allowedChar = System.Windows.Forms.Application.CurrentInputLanguage.Culture.NumberFormat.NumberDecimalSeparator[0];
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != allowedChar) 
                e.Handled = true; //ignore key
            TextBox tb = sender as TextBox;
            // Any key clears the pink warning that SaveButton_Click may have set.
            tb.BackColor = Color.White;
        }


        /// <summary>
        /// Only text that parses as Int32 is corrected: 150 becomes "100" and -5 becomes empty.
        /// Text too long for Int32 is left alone, and the Reduction getter then caps it at 100.
        /// </summary>
        private void ReductionTextBoxLostFocus(object sender, EventArgs e)
        {
            //if reduction is > 100, set it to 100
            int reductionInt;
            if (Int32.TryParse(reductionTextBox.Text.Trim(), out reductionInt))
            {
                if (reductionInt > 100) reductionTextBox.Text = "100";
                else if (reductionInt < 0) reductionTextBox.Text = "";
            }
        }


        /// <summary>
        /// Digits only, so a minus sign or a decimal separator cannot be typed, though pasted text
        /// is not filtered here.
        /// </summary>
        private void handleIntegerKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true; //ignore key
            reductionTextBox.BackColor = Color.White;
        }

        /// <summary>
        /// Converts the percent text to a fraction: "45" gives 0.45, "150" gives 1 (capped at 100
        /// first), and empty or unparsable text gives null. The setter goes the other way and
        /// clamps to 0..100 percent: 0.45 shows as 45, 1.2 as 100 and a negative value as 0.
        /// </summary>
        private decimal? Reduction
        {
            get
            {
                const int FACTOR = 100;
                decimal? result = null;

                string reductionString = reductionTextBox.Text.Trim();
                if (!string.IsNullOrEmpty(reductionString))
                {
                    double reduction;
                    if (double.TryParse(reductionString, out reduction))
                        result = (decimal)Math.Min(100, reduction) / FACTOR;
                }

                return result;
            }
            set
            {
                if (value == null)
                    reductionTextBox.Text = string.Empty;
                else
                    reductionTextBox.Text = Math.Max(0, Math.Min(100 * value.Value, 100)).ToString();
            }
        }

        /// <summary>
        /// The grid draws no cell borders, so each cell, headers included, is painted in the
        /// default way and then gets a one-pixel line along its bottom edge. Setting Handled stops
        /// the default painting from running a second time.
        /// </summary>
        private void MeasList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            e.Handled = true;
            e.Paint(e.ClipBounds, e.PaintParts);
            Point start = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
            Point end = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, start, end);
        }

        /// <summary>
        /// Returns unless this form was the last focused one, so only the dialog in front takes the
        /// reading. A call from another thread is sent to the UI thread by calling this handler
        /// again through Invoke. Errors, including an empty dictionary passed to First(), show up
        /// as a message box.
        /// </summary>
        private void OmniRegistryOnMeasurementReceived(object sender, ReadOnlyDictionary<MeasurementType, double[]> e)
        {
            double[] ref31;

            if (!this.IsLastFocused()) return; //WE'RE IN THE BACKGROUND!!!!

            if (base.InvokeRequired)
            {
                //Be best not to directly call delegates because a LiveColor may cause a cross thread exception.
                base.Invoke(new Action(() => OmniRegistryOnMeasurementReceived(sender, e)));
                return;
            }

            try
            {
                var s = sender as IDevice;
                if (s == null)
                    return;

                if (!InstrumentUtils.OmniInstrumentEnabled(s))
                    return; //Do nothing if given device doesn't match the current instrument setting.

                switch (s)
                {
                    // Takes the spectrum under the dictionary's first key once OmniColorEnsure
                    // accepts the reading. The agreement and calibration check is skipped (false).
                    case DatacolorPSeries pSeries:
                        if (!InstrumentUtils.OmniColorEnsure(pSeries, e))
                            return;
                        addRef31FromDevice(e[e.Keys.First()], false);
                        break;
                    // Picks the spectrum for the measurement condition selected in the combo; when
                    // TryGetRef31 fails, no row is added. Devices of any other type fall through
                    // the switch and are ignored.
                    case IZeroFortyFiveDevice classicOmniColorDevice:
                        if (!classicOmniColorDevice.TryGetRef31(e, selectedMeasurementCondition(), out ref31))
                            return;
                        addRef31FromDevice(ref31, false);
                        break;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, MasterLocalizationList.MeasurementError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void NameTextBox_TextChanged(object sender, EventArgs e)
        {
            updateControls();
        }

        private void StandardsAverageDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            TDService.GlobalTDService.RemissionReceived -= GlobalTDService_RemissionReceived;
            TDService.GlobalTDService.InvalidMode -= GlobalTDService_InvalidMode;
            KonicaSpectro.GlobalKonicaSpectro.OnMeasure -= GlobalKonicaSpectro_OnMeasure;
        }

        /// <summary>
        /// With a grid of spectra the average density is recomputed under the new filter. A manual
        /// entry keeps the density dial value.
        /// </summary>
        private void DensityFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (hasRef31Data())
            {
                refreshAverageDensity();
            }
        }


        /// <summary>
        /// Returns null when None (index 0) is selected or no sizes are set. Otherwise it finds the
        /// size whose ToString matches the selected text. The setter matches whole millilitres, so
        /// a stored 250.4 selects a 250 ml size; when nothing matches, the current selection stays.
        /// </summary>
        private double? CupSize_ML
        {
            get
            {
                if (cupSizeComboBox.SelectedIndex <= 0 || m_cupSizes == null) return null;
                var selectedName = cupSizeComboBox.SelectedItem as string;
                foreach (var size in m_cupSizes)
                    if (size.ToString() == selectedName)
                        return size.VolumeMilliliters;
                return null;
            }
            set
            {
                if (value == null)
                {
                    if (cupSizeComboBox.Items.Count > 0) cupSizeComboBox.SelectedIndex = 0;
                }
                else if (m_cupSizes != null)
                {
                    for (int i = 0; i < m_cupSizes.Length; i++)
                    {
                        if (Math.Round(m_cupSizes[i].VolumeMilliliters, 0) == Math.Round(value.Value, 0))
                        {
                            cupSizeComboBox.SelectedIndex = i + 1;
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Parses the weight in the current culture and converts it from m_cupWeightUnits to grams.
        /// The setter converts grams back to those units and rounds to two decimals.
        /// </summary>
        private double? CupWeight_grams
        {
            get
            {
                double? result = null;
                string cupString = cupWeightTextBox.Text.Trim();
                if (!string.IsNullOrEmpty(cupString))
                {
                    if (double.TryParse(cupString, out var cup))
                        result = InkCupSize.ConvertWeightToGrams(cup, m_cupWeightUnits);
                }
                return result;
            }
            set
            {
                if (value == null)
                    cupWeightTextBox.Text = string.Empty;
                else
                    cupWeightTextBox.Text = Math.Round(InkCupSize.ConvertWeightFromGrams(value.Value, m_cupWeightUnits), 2)
                                                .ToString();
            }
        }


        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Ink colors first need a reduction and at least one measurement row. Each failed
            // check returns at once, so only the first problem is reported.
            if (ColorIsInk)
            {
                if (Reduction == null)
                {
                    reductionTextBox.BackColor = Color.Pink;
                    // saveButton carries no DialogResult (under Mono the dialog would close on it
                    // despite the failed check); the result is set to OK below once every check passed.
                    DialogResult = DialogResult.None;
                    MessageBox.Show(this, MasterLocalizationList.PleaseEnterReductionPercentage, string.Empty,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (measList.RowCount <= 0)
                {
                    DialogResult = DialogResult.None;
                    MessageBox.Show(this, MasterLocalizationList.PleaseAddSpectral, string.Empty,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // The remaining checks form a single else-if chain: a duplicate name, then a cup size
            // without a weight, then a weight without a cup size. DialogResult becomes OK only
            // when none of them applies.
            if (UsedNameList != null && UsedNameList.Contains(nameTextBox.Text))
            {
                DialogResult = DialogResult.None;
                var message = string.Format(MasterLocalizationList.TheName + " {0:S} " +
                                            MasterLocalizationList.AlreadyExistsInTheColorBook,
                                            nameTextBox.Text);
                MessageBox.Show(this, message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (cupSizeComboBox.SelectedIndex > 0 && string.IsNullOrEmpty(cupWeightTextBox.Text))
            {
                cupWeightTextBox.BackColor = Color.Pink;
                DialogResult = DialogResult.None;
                MessageBox.Show(this, MasterLocalizationList.CupSizeAndWeightWarning, string.Empty,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (cupSizeComboBox.SelectedIndex <= 0 && !string.IsNullOrEmpty(cupWeightTextBox.Text))
            {
                DialogResult = DialogResult.None;
                MessageBox.Show(this, MasterLocalizationList.CupSizeAndWeightWarning, string.Empty,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A typed C or h changes a and b through refreshabDials, so the Lab and Ch dials describe
        /// the same color. The swatch and graph then follow.
        /// </summary>
        private void ChDial_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            refreshabDials();
            refreshSwatches();
            refreshLabGraphs();
        }


        /// <summary>
        /// The reverse of ChDial_ValueChanged: a typed L, a or b recomputes C and h.
        /// </summary>
        private void LabDial_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            refeshChDials();
            refreshSwatches();
            refreshLabGraphs();
        }


        /// <summary>
        /// m_isLoading is raised so that writing CDial and hDial does not call ChDial_ValueChanged,
        /// which would then rewrite a and b. Elements 1 and 2 of the result are taken as C and h,
        /// and each is clamped to its dial's range; a=3, b=4 gives C=5 and h of about 53.13.
        /// </summary>
        private void refeshChDials()
        {
            m_isLoading = true;
            double[] avgLabCh = getAvgLabCh();
            double[] lCh = ColorLib.LabToLCh(avgLabCh);
            CDial.Value = Math.Min(CDial.Maximum, Math.Max(CDial.Minimum, (decimal)lCh[1]));
            hDial.Value = Math.Min(hDial.Maximum, Math.Max(hDial.Minimum, (decimal)lCh[2]));
            m_isLoading = false;
        }

        /// <summary>
        /// Builds an L,C,h triple from the dials, converts it to Lab and writes only a and b; C=5
        /// with h=90 gives a close to 0 and b=5. The flag stops LabDial_ValueChanged from
        /// converting back.
        /// </summary>
        private void refreshabDials()
        {
            m_isLoading = true;
            double[] avgLabCh = getAvgLabCh();
            double[] newLabCh = { avgLabCh[0], avgLabCh[3], avgLabCh[4] };
            double[] newLab = ColorLib.LChToLab(newLabCh);
            aDial.Value = Math.Min(aDial.Maximum, Math.Max(aDial.Minimum, (decimal)newLab[1]));
            bDial.Value = Math.Min(bDial.Maximum, Math.Max(bDial.Minimum, (decimal)newLab[2]));
            m_isLoading = false;
        }

        /// <summary>
        /// Only spectra can be evaluated under another illuminant or observer, so with a manual Lab
        /// entry nothing is recomputed. The average is rebuilt before the delta Es, because
        /// refreshDeltaEs reads the average from the dials.
        /// </summary>
        private void IllumObsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (hasRef31Data())
            {
                refreshAverageLabCh();
                refreshLabsInList();
                refreshLabGraphs();
                refreshDeltaEs();
            }
        }

        /// <summary>
        /// Each illuminant is listed with the 2 and 10 degree observers, in the "illum/obs" form
        /// that selectedIlluminant and selectedObserver parse. The Enabled = false here is
        /// overridden by updateControls, which always enables the menu.
        /// </summary>
        private void initIllumObsMenu()
        {
            illumObsComboBox.Items.Clear();
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.A, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.A, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.B, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.B, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.C, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.C, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.D50, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.D50, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.D55, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.D55, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.D65, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.D65, ObserverType.CIE_1964));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.F11, ObserverType.CIE_1931));
            illumObsComboBox.Items.Add(illumObsItemName(IlluminantType.F11, ObserverType.CIE_1964));
            illumObsComboBox.Enabled = false;
        }

        private void initMeasurementConditionMenu()
        {
            comboBoxMeasurementConditions.Items.Clear();
            comboBoxMeasurementConditions.Items.Add(MeasurementConditionType.M0.ToString());
            comboBoxMeasurementConditions.Items.Add(MeasurementConditionType.M1.ToString());
            comboBoxMeasurementConditions.Items.Add(MeasurementConditionType.M2.ToString());
            comboBoxMeasurementConditions.Items.Add(MeasurementConditionType.M3.ToString());
        }

        /// <summary>
        /// D65 with CIE_1964 gives "D65/10", and A with CIE_1931 gives "A/2".
        /// </summary>
        private string illumObsItemName(IlluminantType illum, ObserverType obs)
        {
            string s_obs = (obs == ObserverType.CIE_1964) ? "10" : "2";
            return string.Format("{0:S}/{1:S}", illum.ToString(), s_obs);
        }

        /// <summary>
        /// Matches the start of the selected text against illuminant names. It returns C when
        /// nothing is selected or no name matches.
        /// </summary>
        private IlluminantType selectedIlluminant()
        {
            IlluminantType result = IlluminantType.C;
            string illumObsStr = (string)illumObsComboBox.SelectedItem;
            if (illumObsStr == null) return result;

            if (illumObsStr.StartsWith(IlluminantType.A.ToString()))
            {
                result = IlluminantType.A;
            }
            else if (illumObsStr.StartsWith(IlluminantType.B.ToString()))
            {
                result = IlluminantType.B;
            }
            else if (illumObsStr.StartsWith(IlluminantType.C.ToString()))
            {
                result = IlluminantType.C;
            }
            else if (illumObsStr.StartsWith(IlluminantType.D50.ToString()))
            {
                result = IlluminantType.D50;
            }
            else if (illumObsStr.StartsWith(IlluminantType.D55.ToString()))
            {
                result = IlluminantType.D55;
            }
            else if (illumObsStr.StartsWith(IlluminantType.D65.ToString()))
            {
                result = IlluminantType.D65;
            }
            else if (illumObsStr.StartsWith(IlluminantType.D75.ToString()))
            {
                result = IlluminantType.D75;
            }
            else if (illumObsStr.StartsWith(IlluminantType.F11.ToString()))
            {
                result = IlluminantType.F11;
            }
            return result;
        }

        /// <summary>
        /// Reads the observer from the end of the text: "D65/2" gives CIE_1931 and "D65/10" gives
        /// CIE_1964. It returns CIE_1931 when nothing is selected.
        /// </summary>
        private ObserverType selectedObserver()
        {
            ObserverType result = ObserverType.CIE_1931;
            string illumObsStr = (string)illumObsComboBox.SelectedItem;
            if (illumObsStr == null) return result;

            if (illumObsStr.EndsWith("2"))
            {
                result = ObserverType.CIE_1931;
            }
            else if (illumObsStr.EndsWith("10"))
            {
                result = ObserverType.CIE_1964;
            }
            return result;
        }

        /// <summary>
        /// No selection or an unknown text gives M0.
        /// </summary>
        private MeasurementConditionType selectedMeasurementCondition()
        {
            string condStr = comboBoxMeasurementConditions.SelectedItem as string;
            if (condStr == MeasurementConditionType.M1.ToString())
                return MeasurementConditionType.M1;
            if (condStr == MeasurementConditionType.M2.ToString())
                return MeasurementConditionType.M2;
            if (condStr == MeasurementConditionType.M3.ToString())
                return MeasurementConditionType.M3;

            return MeasurementConditionType.M0; //this is default
        }

        /// <summary>
        /// The localized Spectral item matches none of the filter names, so it gives BlackSpectral,
        /// as does an empty selection.
        /// </summary>
        private FilterType selectedDensityFilter()
        {
            FilterType result = FilterType.BlackSpectral;
            string densFilterStr = (string)densityFilterComboBox.SelectedItem;
            if (densFilterStr == null) return result;

            if (densFilterStr == FilterType.Yellow.ToString())
            {
                result = FilterType.Yellow;
            }
            else if (densFilterStr == FilterType.Visual.ToString())
            {
                result = FilterType.Visual;
            }
            else if (densFilterStr == FilterType.Cyan.ToString())
            {
                result = FilterType.Cyan;
            }
            else if (densFilterStr == FilterType.Magenta.ToString())
            {
                result = FilterType.Magenta;
            }
            else if (densFilterStr == FilterType.Black.ToString())
            {
                result = FilterType.Black;
            }
            return result;
        }

        /// <summary>
        /// m_isLoading stops MeasList_SelectionChanged from firing while the row is removed and row
        /// 0 is selected. The averages are recomputed before refreshDeltaEs, which reads them from
        /// the dials. Deleting the last row resets the dials to white (L 100) and hides the
        /// measurement swatch.
        /// </summary>
        private void deleteMeasurement(int deleteIndex)
        {
            m_isLoading = true;
            measList.Rows.RemoveAt(deleteIndex);
            refreshAverageLabCh();
            refreshAverageDensity();
            refreshDeltaEs();
            if (measList.RowCount > 0)
            {
                measList.Rows[0].Selected = true;
                m_lastSelectedIndex = 0;
            }
            refreshMeasurementNumbers();
            refreshLabGraphs();
            refreshMeasurementCount();
            refreshSwatches();
            m_isLoading = false;
            // Runs after the flag is cleared, so the delete button is disabled once the grid is
            // empty.
            updateControls();
        }

        /// <summary>
        /// The graph's point indices line up with grid rows, because refreshLabGraphs passes the
        /// points in row order.
        /// </summary>
        private void DeltaLabGraph1_DeleteItemFromRightClick(object sender, EventArgs e)
        {
            deleteMeasurement(deltaLabGraph1.DeleteItemIndex);
        }

        /// <summary>
        /// Copies the dials into the array for the active formula, so showHideDeltaEFormLCHDials
        /// can restore them later. For CMC, kH is not stored, though refreshDeltaEs always passes
        /// all three dials.
        /// </summary>
        private void kLCHDial_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            DeltaEFormulaType deForm = deltaEFormulaTypeFromMenuIndex(deComboBox.SelectedIndex);
			if (deForm == DeltaEFormulaType.CIE2000)
            {
                m_delatE2K_LCH[0] = (double)kLDial.Value;
                m_delatE2K_LCH[1] = (double)kCDial.Value;
                m_delatE2K_LCH[2] = (double)kHDial.Value;
            }
            else if (deForm == DeltaEFormulaType.CMC)
            {
                m_deltaECMC_LC[0] = (double)kLDial.Value;
                m_deltaECMC_LC[1] = (double)kCDial.Value;
            }
            refreshDeltaEs();
        }

        private void DeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            showHideDeltaEFormLCHDials();
            refreshDeltaEs();
        }

        /// <summary>
        /// Records the new row and updates the single-measurement swatch and the highlighted graph
        /// point. Selections made by code under m_isLoading are ignored here.
        /// </summary>
        private void MeasList_SelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            m_lastSelectedIndex = measList.SelectedRows[0].Index;
            refreshSwatches();
            refreshLabGraphs();
            updateControls();
        }

        /// <summary>
        /// With two or more rows the Lab/Ch and density headings switch to their average wording.
        /// </summary>
        private void refreshMeasurementCount()
        {
            measurementsLabel.Text = string.Format(MasterLocalizationList.Measurements + " [{0:D}]", Math.Max(0, measList.RowCount));
            labchLabel.Text = measList.RowCount > 1 ? MasterLocalizationList.AvgLabCH : "LabCh";
            densityLabel.Text = measList.RowCount > 1 ? MasterLocalizationList.AvgDensity : MasterLocalizationList.Density;
        }

        /// <summary>
        /// Paints the average swatch from the dial values, with black text when L is above 40 and
        /// white text otherwise: L 55 gives black, L 30 gives white. With two or more rows the
        /// swatch shrinks to the measurement panel's width and the selected row is shown next to
        /// it. Otherwise it stretches to that panel's right edge. SelectedRows[0] needs a selected
        /// row; every caller selects one before calling.
        /// </summary>
        private void refreshSwatches()
        {
            double[] avgLabCh = getAvgLabCh();
            averagePanel.BackColor = ColorLib.LabToColor(avgLabCh);
            averageLabel.ForeColor = (avgLabCh[0] > 40) ? Color.Black : Color.White;

            if (measList.RowCount >= 2)
            {
                averageLabel.Text = MasterLocalizationList.Average;

                averagePanel.Width = measurementPanel.Width;
                averagePanel.BorderStyle = BorderStyle.None;

                measurementPanel.Show();
                int selRowIndex = measList.SelectedRows[0].Index;
                double[] labCh = measList[LabCh_Column, selRowIndex].Value as double[];
                measurementPanel.BackColor = ColorLib.LabToColor(labCh);
                measurementLabel.ForeColor = (labCh[0] > 40) ? Color.Black : Color.White;
                measurementLabel.Text = MasterLocalizationList.Measurement + " " + (selRowIndex + 1).ToString();
            }
            else
            {
                averageLabel.Text = string.Empty;
                averagePanel.Width = measurementPanel.Right - averagePanel.Left;
                averagePanel.BorderStyle = BorderStyle.FixedSingle;
                measurementPanel.Hide();
            }
        }

        /// <summary>
        /// The button is enabled only while a row is selected (see updateControls), so
        /// SelectedRows[0] exists.
        /// </summary>
        private void DeleteMeasButton_Click(object sender, EventArgs e)
        {
            deleteMeasurement(measList.SelectedRows[0].Index);
        }

        /// <summary>
        /// Only row 0 is checked. A grid holds either spectra from measurements or a single Lab
        /// row, so its first row shows which kind it is.
        /// </summary>
        private bool hasRef31Data()
        {
            if (measList.RowCount > 0)
            {
                if (measList[Ref31_Column, 0].Value != null) return true;
            }
            return false;
        }

        /// <summary>
        /// The Lab, Ch and density dials can be edited only for a manual entry; with spectra they
        /// show computed averages. The measurement condition locks once any row exists. Delta E
        /// settings appear only with two or more rows, and Save needs a name that is not blank.
        /// </summary>
        private void updateControls()
        {
            deleteMeasButton.Enabled = measList.SelectedRows.Count > 0;

            LDial.Enabled = !hasRef31Data();
            aDial.Enabled = !hasRef31Data();
            bDial.Enabled = !hasRef31Data();

            CDial.Enabled = !hasRef31Data();
            hDial.Enabled = !hasRef31Data();

            illumObsComboBox.Enabled = true;
            comboBoxMeasurementConditions.Enabled = (measList.RowCount == 0);

            densityDial.Enabled = !hasRef31Data();

            deFormPanel.Visible = (measList.RowCount >= 2);

            saveButton.Enabled = !String.IsNullOrWhiteSpace(nameTextBox.Text);
            cupSizeRedStar.Visible = cupSizeComboBox.SelectedIndex > 0;
        }


        /// <summary>
        /// With spectra it stores the average spectrum; otherwise it stores the dial Lab and
        /// removes any Ref31 value, so the manual Lab is what the color keeps. colorObj is changed
        /// in place.
        /// </summary>
        private void loadColorObjFromMeasurements(ref Zalterix.Object.ColorObject colorObj)
        {
            if (hasRef31Data())
            {
                double[] avgRef31 = getAvgRef31();
                if (avgRef31 == null) return;
                colorObj.AddReflectanceSpectrum(new Zalterix.Object.ReflectanceSpectrum(avgRef31));
            }
            else
            {
                double[] avgLabCh = getAvgLabCh();
                if (avgLabCh == null) return;
                colorObj.AddLab(new Zalterix.Object.ColorCIELab(avgLabCh[0], avgLabCh[1], avgLabCh[2]));
                colorObj.RemoveColorValue(ColorValueType.Ref31);
            }
            
            // Illuminant, observer, condition and density filter come from the combos, and the
            // density from the dial.
            colorObj.SetIlluminantType(selectedIlluminant());
            colorObj.SetObserverType(selectedObserver());
            colorObj.SetMeasurementConditionType(selectedMeasurementCondition());

            double density = getAvgDensity();
            colorObj.AddDensity(new Zalterix.Object.ColorDensity(density, selectedDensityFilter()));

            // Keeps each row's own spectrum; rows without one are skipped, so a manual entry
            // stores an empty array.
            List<ReflectanceSpectrum> ref31List = new List<ReflectanceSpectrum>();
            for (int i = 0; i < measList.RowCount; ++i)
            {
                var ref31 = measList[Ref31_Column, i].Value as double[];

                if (ref31 == null) continue;

                ref31List.Add(new ReflectanceSpectrum(ref31));
            }
            colorObj.Measurements = ref31List.ToArray();

            colorObj.Name = nameTextBox.Text;
            // The creator and creation date are filled in only while unset, so editing an existing
            // color keeps them. The last user and modification time are updated every time.
            if (string.IsNullOrEmpty(colorObj.CreateUserName))
                colorObj.CreateUserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
            colorObj.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
            colorObj.LastModified = DateTime.Now;
            if (colorObj.CreateDate == DateTime.MinValue)
                colorObj.CreateDate = colorObj.LastModified.Value;
            colorObj.Reduction = Reduction;
            colorObj.ColorantCupVolumeML = CupSize_ML;
            colorObj.ColorantCupWeightGrams = CupWeight_grams;
        }

        /// <summary>
        /// Under Mono, Rows.Add(values) sizes the AllCells columns before the new row holds its
        /// values (a reading's L*, a* and b* were cut): the row is built filled, then added.
        /// </summary>
        private void addMeasRow(object[] values)
        {
            // CreateCells makes one cell per grid column and fills it from values in column order.
            var row = new DataGridViewRow();
            row.CreateCells(measList, values);
            measList.Rows.Add(row);
        }

        /// <summary>
        /// Rebuilds the grid from the object. m_isLoading stays raised throughout, so selection and
        /// dial changes made here start no handlers.
        /// </summary>
        private void loadMeasurementsFromColorObj(Zalterix.Object.ColorObject colorObj)
        {
            m_isLoading = true;
            measList.Rows.Clear();
            // The same array is reused for every row, because CreateCells copies the values into
            // new cells.
            object[] gridRow = new object[measList.Columns.Count];
            // A color without stored measurements but with a spectrum becomes a single row that
            // uses the object's own Lab and density. A color with neither gets no row, and its
            // values go straight to the dials below.
            if (colorObj.Measurements.Length <= 0)
            {
                if (colorObj.HasRef31)
                {
                    double[] labch = colorObj.GetLabch();
                    if (labch != null)
                    {
                        gridRow[Num_Column] = "1";
                        gridRow[L_Column] = Math.Round(labch[0], 1).ToString("F1");
                        gridRow[a_Column] = Math.Round(labch[1], 1).ToString("F1");
                        gridRow[b_Column] = Math.Round(labch[2], 1).ToString("F1");
                        gridRow[dE_Column] = "";
                        gridRow[LabCh_Column] = labch;
                        gridRow[Ref31_Column] = colorObj.GetRef31();
                        gridRow[Density_Column] = colorObj.GetDensity(colorObj.GetDensityFilter());
                        addMeasRow(gridRow);
                    }
                }
            }
            else
            {
                // Each spectrum is converted with the object's own illuminant, observer and
                // density filter, not with the combos, which are not yet synchronised at this
                // point.
                for (int i = 0; i < colorObj.Measurements.Length; ++i)
                {
                    double[] labch = ColorLib.Ref31ToLabCh(colorObj.Measurements[i].Values,
                                                           colorObj.GetIlluminantType(), colorObj.GetObserverType());
                    double dens = ColorLib.Ref31ToDensity(colorObj.Measurements[i].Values,
                                                          colorObj.GetDensityFilter());
                    gridRow[Num_Column] = (i + 1).ToString();
                    gridRow[L_Column] = Math.Round(labch[0], 1).ToString("F1");
                    gridRow[a_Column] = Math.Round(labch[1], 1).ToString("F1");
                    gridRow[b_Column] = Math.Round(labch[2], 1).ToString("F1");
                    gridRow[dE_Column] = "";
                    gridRow[LabCh_Column] = labch;
                    gridRow[Ref31_Column] = colorObj.Measurements[i].Values;
                    gridRow[Density_Column] = dens;
                    addMeasRow(gridRow);
                }
            }
            // The cup fields can only be restored after CupSizes and CupWeightUnits have been set.
            Reduction = colorObj.Reduction;
            CupSize_ML = colorObj.ColorantCupVolumeML;
            CupWeight_grams = colorObj.ColorantCupWeightGrams;
            if (measList.RowCount > 0)
            {
                // The averages here use the combos' current illuminant and filter. If the refresh
                // calls below change those selections, their handlers, which do not check
                // m_isLoading, recompute with the object's settings.
                refreshAverageLabCh();
                refreshAverageDensity();
            }
            else
            {
                loadAvgLabCh(colorObj);
                loadAvgDensity(colorObj);
            }
            refreshIlluminantObserver(colorObj);
            refreshMeasurementCondition(colorObj);
            refreshDensityFilter(colorObj);
            refreshDeltaEs();
            // The last row is selected, so refreshSwatches has a selected row to show.
            if (measList.RowCount > 0)
            {
                m_lastSelectedIndex = measList.RowCount - 1;
                measList.Rows[m_lastSelectedIndex].Selected = true;
            }
            refreshSwatches();
            refreshLabGraphs();
            refreshMeasurementCount();
            // Setting the text raises NameTextBox_TextChanged, so updateControls runs and Save is
            // enabled for a non-blank name.
            nameTextBox.Text = colorObj.Name;

            m_isLoading = false;
        }

        private void refreshIlluminantObserver(Zalterix.Object.ColorObject colorObj)
        {
            illumObsComboBox.SelectedItem = illumObsItemName(colorObj.GetIlluminantType(), colorObj.GetObserverType());
        }

        private void refreshMeasurementCondition(Zalterix.Object.ColorObject colorObj)
        {
            comboBoxMeasurementConditions.SelectedItem = colorObj.GetMeasurementConditionType().ToString();
        }

        /// <summary>
        /// Menu items are filter enum names, except for the localized Spectral item.
        /// </summary>
        private void refreshDensityFilter(Zalterix.Object.ColorObject colorObj)
        {
            // A filter value of -1 is shown as the Spectral item. A filter the menu lacks keeps the
            // selection (Admin's), as the framework's SelectedItem does (Mono's would clear it).
            if ((int)colorObj.GetDensityFilter() == -1)
                densityFilterComboBox.SelectedItem = MasterLocalizationList.Spectral;
            else if (densityFilterComboBox.Items.Contains(colorObj.GetDensityFilter().ToString()))
                densityFilterComboBox.SelectedItem = colorObj.GetDensityFilter().ToString();
        }

        /// <summary>
        /// Without rows, the average alone is plotted as the only point. Row 0 is highlighted when
        /// nothing is selected.
        /// </summary>
        private void refreshLabGraphs()
        {
            double[] avgLabCh = getAvgLabCh();
            double[] labs = getLabsFromMeasList();
            if (labs.Length == 0)
            {
                labs = new double[] { avgLabCh[0], avgLabCh[1], avgLabCh[2] };
            }
            int selRow = (measList.SelectedRows.Count > 0) ? measList.SelectedRows[0].Index : 0;
            deltaLabGraph1.Size = deltaLabGraph1.Size; //HACK because of bugs: normally their sizes match or
                                                       //                   the previous illuminantA line is
                                                       //                   the wrong length.
            deltaLabGraph1.LoadData(avgLabCh, labs, selRow, true);
        }


        /// <summary>
        /// Flat array L0,a0,b0,L1,a1,b1,… built from the full-precision LabCh cells; two rows give
        /// six values.
        /// </summary>
        private double[] getLabsFromMeasList()
        {
            double[] labs = new double[3 * Math.Max(0, measList.RowCount)];
            for (int i = 0; i < measList.RowCount; ++i)
            {
                double[] labch = measList[LabCh_Column, i].Value as double[];
                labs[i * 3] = labch[0]; //L
                labs[i * 3 + 1] = labch[1]; //a
                labs[i * 3 + 2] = labch[2]; //b
            }
            return labs;
        }

        /// <summary>
        /// Returns the LabCh array stored in the last row, or three zeros for an empty grid; it
        /// takes no average.
        /// </summary>
        private double[] getAvgLabFromMeasList()
        {
            double[] avgLab = new double[3];
            if (measList.RowCount > 0)
            {
                avgLab = measList[LabCh_Column, measList.RowCount - 1].Value as double[];
            }
            return avgLab;
        }

        /// <summary>
        /// The dials are where the average is kept: refresh methods write it there, and everything
        /// downstream reads it back from them, including values typed for a manual entry.
        /// </summary>
        private double[] getAvgLabCh()
        {
            //L, a, b, C, h
            double[] avgLabCh = new double[5];
            avgLabCh[0] = (double)LDial.Value;
            avgLabCh[1] = (double)aDial.Value;
            avgLabCh[2] = (double)bDial.Value;
            avgLabCh[3] = (double)CDial.Value;
            avgLabCh[4] = (double)hDial.Value;
            return avgLabCh;
        }

        private double getAvgDensity()
        {
            return (double)densityDial.Value;
        }


        /// <summary>
        /// Returns the field itself, not a copy.
        /// </summary>
        private double[] getAvgRef31()
        {
            return m_avgRef31;
        }


        /// <summary>
        /// Starts from white (100,0,0,0,0), which is what an empty grid shows. A single row without
        /// a spectrum supplies its stored Lab. Otherwise the spectra are summed and divided by the
        /// row count at each wavelength: 40% and 60% at one wavelength give 50%.
        /// </summary>
        private void refreshAverageLabCh()
        {
            double[] avgRef31 = new double[31];
            double[] labch = new double[5] { 100, 0, 0, 0, 0 }; // init to this for single white measurement case

            for (int i = 0; i < m_avgRef31.Length; i++)
                m_avgRef31[i] = 0;

            if (measList.RowCount > 0)
            {
                if (measList.RowCount == 1 && measList[Ref31_Column, 0].Value == null) // If we only have 1 row in measList grid, and it contains Lab, no ref31
                {
                    labch = measList[LabCh_Column, 0].Value as double[];
                }
                else // If we have ref31
                {
                    for (int i = 0; i < measList.RowCount; ++i)
                    {
                        double[] r31 = measList[Ref31_Column, i].Value as double[];
                        JobUtils2.AddRef31(ref avgRef31, r31);
                    }
                    if (measList.RowCount > 1) // no need to average if there's only 1 measurement
                    {
                        JobUtils2.DivideRef31(ref avgRef31, measList.RowCount);
                    }
                    labch = ColorLib.Ref31ToLabCh(avgRef31, selectedIlluminant(), selectedObserver());
                    // The new array replaces the field, and loadColorObjFromMeasurements stores it
                    // later.
                    m_avgRef31 = avgRef31; // save ref31 because needed for tolerance
                }
            }
            // Values outside a dial's range are pinned to its Minimum or Maximum. Each assignment
            // raises ValueChanged, and unless m_isLoading is set the Lab and Ch handlers react to
            // it.
            LDial.Value = Math.Min(LDial.Maximum, Math.Max(LDial.Minimum, (decimal)labch[0]));
            aDial.Value = Math.Min(aDial.Maximum, Math.Max(aDial.Minimum, (decimal)labch[1]));
            bDial.Value = Math.Min(bDial.Maximum, Math.Max(bDial.Minimum, (decimal)labch[2]));
            CDial.Value = Math.Min(CDial.Maximum, Math.Max(CDial.Minimum, (decimal)labch[3]));
            hDial.Value = Math.Min(hDial.Maximum, Math.Max(hDial.Minimum, (decimal)labch[4]));
        }

        /// <summary>
        /// A spectrum counts only with exactly 31 values and at least one non-zero value.
        /// Array.Find returns 0 here only when no non-zero element exists.
        /// </summary>
        private bool isValidRef31(double[] ref31)
        {
            if (ref31.Length != 31)
                return false;
            if (Array.Find(ref31, r => r != 0) == 0) //Found no non-zero values in the array
                return false;
            return true;
        }

        /// <summary>
        /// Each row's density comes from its spectrum under the selected filter, or from the stored
        /// Density cell when the spectrum is all zeros. Densities 1.2 and 1.4 average to 1.3,
        /// clamped to the dial's range.
        /// </summary>
        private void refreshAverageDensity()
        {
            double avgDensity = 0;
            if (measList.RowCount > 0)
            {
                if (measList.RowCount == 1 && measList[Ref31_Column, 0].Value == null) // If we only have 1 row in measList grid, and it contains Lab, no ref31
                {
                    avgDensity = (double)measList[Density_Column, 0].Value;
                }
                else // If we have ref31
                {
                    for (int i = 0; i < measList.RowCount; ++i)
                    {
                        double density;
                        double[] r31 = measList[Ref31_Column, i].Value as double[];
                        if (isValidRef31(r31))
                            density = ColorLib.Ref31ToDensity(r31, selectedDensityFilter());
                        else
                            density = (double)measList[Density_Column, i].Value;
                        avgDensity += density;
                    }
                    if (measList.RowCount > 1) // no need to average if there's only 1 measurement
                    {
                        avgDensity /= measList.RowCount;
                    }
                }
            }
            densityDial.Value = Math.Min(densityDial.Maximum, Math.Max(densityDial.Minimum, (decimal)avgDensity));
        }

        /// <summary>
        /// Copies the stored L,a,b,C,h into the dials; when the object has none, the dials keep
        /// their values.
        /// </summary>
        private void loadAvgLabCh(Zalterix.Object.ColorObject colorObj)
        {
            double[] labch = colorObj.GetLabch();
            if (labch != null)
            {
                LDial.Value = Math.Min(LDial.Maximum, Math.Max(LDial.Minimum, (decimal)labch[0]));
                aDial.Value = Math.Min(aDial.Maximum, Math.Max(aDial.Minimum, (decimal)labch[1]));
                bDial.Value = Math.Min(bDial.Maximum, Math.Max(bDial.Minimum, (decimal)labch[2]));
                CDial.Value = Math.Min(CDial.Maximum, Math.Max(CDial.Minimum, (decimal)labch[3]));
                hDial.Value = Math.Min(hDial.Maximum, Math.Max(hDial.Minimum, (decimal)labch[4]));
            }
        }

        /// <summary>
        /// Used only when the grid is empty, with the density stored for the object's own filter.
        /// </summary>
        private void loadAvgDensity(Zalterix.Object.ColorObject colorObj)
        {
            double density = colorObj.GetDensity(colorObj.GetDensityFilter());
            densityDial.Value = Math.Min(densityDial.Maximum, Math.Max(densityDial.Minimum, (decimal)density));
        }

        /// <summary>
        /// Recomputes the displayed and stored Lab of each row that has a spectrum under the
        /// current illuminant and observer; rows without a spectrum are left as they are.
        /// </summary>
        private void refreshLabsInList()
        {
            for (int i = 0; i < measList.RowCount; ++i)
            {
                double[] r31 = measList[Ref31_Column, i].Value as double[];
                if (r31 != null)
                {
                    double[] labch = ColorLib.Ref31ToLabCh(r31, selectedIlluminant(), selectedObserver());
                    measList[L_Column, i].Value = Math.Round(labch[0], 1).ToString("F1");
                    measList[a_Column, i].Value = Math.Round(labch[1], 1).ToString("F1");
                    measList[b_Column, i].Value = Math.Round(labch[2], 1).ToString("F1");
                    measList[LabCh_Column, i].Value = labch;
                }
            }
        }

        /// <summary>
        /// Compares each row with the dial average, using the chosen formula and the three k dials,
        /// and shows two decimals. An empty grid leaves the column untouched.
        /// </summary>
        private void refreshDeltaEs()
        {
            if (measList.RowCount < 1) return;
            double[] avgLabCh = getAvgLabCh();
            double[] lc = { (double)kLDial.Value, (double)kCDial.Value, (double)kHDial.Value };
            DeltaEFormulaType deForm = deltaEFormulaTypeFromMenuIndex(deComboBox.SelectedIndex);
            for (int i = 0; i < measList.RowCount; ++i)
            {
                double de = ColorLib.DeltaE(avgLabCh, measList[LabCh_Column, i].Value as double[], deForm, lc);
                measList[dE_Column, i].Value = Math.Round(de, 2).ToString("F2");
            }
        }



        /// <summary>
        /// Renumbers rows 1..n after a deletion so the numbers stay consecutive.
        /// </summary>
        private void refreshMeasurementNumbers()
        {
            for (int i = 0; i < measList.RowCount; ++i)
            {
                measList[Num_Column, i].Value = (i + 1).ToString();
            }
        }


        /// <summary>
        /// TDService readings keep the default and go through the instrument agreement and
        /// calibration check, which can reject them. Omni and Konica readings pass false, so
        /// isNotInstrumentCalibrated stays false and they are always added.
        /// </summary>
        private void addRef31FromDevice(double[] ref31, bool checkInstrumentAgreementAndCalibration = true)
        {
            IlluminantType illum = selectedIlluminant();
            ObserverType obs = selectedObserver();
            MeasurementConditionType cond = selectedMeasurementCondition();
            bool isNotInstrumentCalibrated = false;
            if (checkInstrumentAgreementAndCalibration &&
                !InstrumentUtils.CheckInstrumentAgreementAndCalibration(illum, obs, cond, out isNotInstrumentCalibrated))
                return;

            if (isNotInstrumentCalibrated == true)
                return;

            m_isLoading = true;
            // The row's Lab uses the current combo settings. Its Density cell is left empty, and
            // refreshAverageDensity computes density from the spectrum instead.
            double[] labch = ColorLib.Ref31ToLabCh(ref31, illum, obs);
            object[] gridRow = new object[measList.Columns.Count];
            gridRow[Num_Column] = (measList.RowCount + 1).ToString();
            gridRow[L_Column] = Math.Round(labch[0], 1).ToString("F1");
            gridRow[a_Column] = Math.Round(labch[1], 1).ToString("F1");
            gridRow[b_Column] = Math.Round(labch[2], 1).ToString("F1");
            gridRow[dE_Column] = "";
            gridRow[LabCh_Column] = labch;
            gridRow[Ref31_Column] = ref31;
            addMeasRow(gridRow);
            refreshAverageLabCh();
            refreshAverageDensity();
            // The new row is selected while m_isLoading is still raised, so
            // MeasList_SelectionChanged does not run a second time.
            measList.Rows[measList.RowCount - 1].Selected = true;
            m_lastSelectedIndex = measList.RowCount - 1;
            
            refreshDeltaEs();
            refreshSwatches();
            refreshLabGraphs();
            refreshMeasurementCount();
            updateControls();
            m_isLoading = false;
        }

        /// <summary>
        /// The CMC and CIE2000 items carry suffixes, so the lookups use StartsWith and Contains
        /// rather than equality. The starting formula and both k-factor arrays come from the global
        /// preference. A formula the menu lacks leaves index -1, which counts as CIE1976.
        /// </summary>
        private void initDEFormulaMenu()
        {
            deComboBox.Items.Clear();
            deComboBox.Items.Add(DeltaEFormulaType.CIE1976.ToString());
            deComboBox.Items.Add(DeltaEFormulaType.CIE1994.ToString());
            deComboBox.Items.Add(DeltaEFormulaType.CMC.ToString() + " l:c");
            deComboBox.Items.Add(DeltaEFormulaType.CIE2000.ToString() + " kL:kC:kH");

            GlobalPreference pref = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
            deComboBox.SelectedIndex = menuIndexFromDeltaEFormulaType(pref.SpotDeltaEFormulaType);
            m_delatE2K_LCH = new double[] { pref.SpotDE2000KFactors[0], pref.SpotDE2000KFactors[1], pref.SpotDE2000KFactors[2] };
            m_deltaECMC_LC = new double[] { pref.SpotCMCRatio[0], pref.SpotCMCRatio[1] };
            showHideDeltaEFormLCHDials();
        }

        /// <summary>
        /// Spectral comes first; the preference filter picks the starting item through
        /// menuIndexFromFilterType.
        /// </summary>
        private void initDensityFilterMenu()
        {
            densityFilterComboBox.Items.Clear();
            densityFilterComboBox.Items.Add(MasterLocalizationList.Spectral);
            densityFilterComboBox.Items.Add(FilterType.Black.ToString());
            densityFilterComboBox.Items.Add(FilterType.Cyan.ToString());
            densityFilterComboBox.Items.Add(FilterType.Magenta.ToString());
            densityFilterComboBox.Items.Add(FilterType.Yellow.ToString());
            densityFilterComboBox.Items.Add(FilterType.Visual.ToString());
            GlobalPreference pref = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
            densityFilterComboBox.SelectedIndex = menuIndexFromFilterType(pref.SpotDensityFilterType);
        }

        /// <summary>
        /// The flag is needed because setting kLDial would otherwise call kLCHDial_ValueChanged,
        /// which copies all three dials, kCDial still holding the other formula's value, into the
        /// stored array. CMC shows only kL and kC; other formulas hide the panel.
        /// </summary>
        private void showHideDeltaEFormLCHDials()
        {
            m_isLoading = true;
            switch (deltaEFormulaTypeFromMenuIndex(deComboBox.SelectedIndex))
            {
                case DeltaEFormulaType.CIE2000:
                    lchFactorPanel.Show();
                    kLDial.Value = Math.Max(kLDial.Minimum, Math.Min(kLDial.Maximum, (decimal)m_delatE2K_LCH[0]));
                    kCDial.Value = Math.Max(kCDial.Minimum, Math.Min(kCDial.Maximum, (decimal)m_delatE2K_LCH[1]));
                    kHDial.Value = Math.Max(kHDial.Minimum, Math.Min(kHDial.Maximum, (decimal)m_delatE2K_LCH[2]));
                    kLDial.Show();
                    kCDial.Show();
                    kHDial.Show();
                    break;
                case DeltaEFormulaType.CMC:
                    lchFactorPanel.Show();
                    kLDial.Value = Math.Max(kLDial.Minimum, Math.Min(kLDial.Maximum, (decimal)m_deltaECMC_LC[0]));
                    kCDial.Value = Math.Max(kCDial.Minimum, Math.Min(kCDial.Maximum, (decimal)m_deltaECMC_LC[1]));
                    kLDial.Show();
                    kCDial.Show();
                    kHDial.Hide();
                    break;
                default:
                    lchFactorPanel.Hide();
                    break;
            }
            m_isLoading = false;
        }

        /// <summary>
        /// A missing or out-of-range index, including -1, gives CIE1976.
        /// </summary>
        private DeltaEFormulaType deltaEFormulaTypeFromMenuIndex(int index)
        {
            if (index >= 0 && index < deComboBox.Items.Count)
            {
                string str = (string)deComboBox.Items[index];
                if (str == DeltaEFormulaType.CIE1976.ToString()) return DeltaEFormulaType.CIE1976;
                if (str == DeltaEFormulaType.CIE1994.ToString()) return DeltaEFormulaType.CIE1994;
                if (str.StartsWith(DeltaEFormulaType.CMC.ToString())) return DeltaEFormulaType.CMC;
                if (str.StartsWith(DeltaEFormulaType.CIE2000.ToString())) return DeltaEFormulaType.CIE2000;
            }
            return DeltaEFormulaType.CIE1976;
        }

        /// <summary>
        /// Returns the first item whose text contains the formula name, or -1 when none does.
        /// </summary>
        private int menuIndexFromDeltaEFormulaType(DeltaEFormulaType deForm)
        {
            for (int i = 0; i < deComboBox.Items.Count; ++i)
            {
                string str = deComboBox.Items[i] as string;
                if (str.Contains(deForm.ToString())) return i;
            }
            return -1;
        }

        /// <summary>
        /// BlackSpectral matches no filter name and falls to the Spectral check at index 0, while
        /// Black matches its own item at index 1.
        /// </summary>
        private int menuIndexFromFilterType(FilterType filter)
        {
            for (int i = 0; i < densityFilterComboBox.Items.Count; ++i)
            {
                string str = densityFilterComboBox.Items[i] as string;
                if (str.Contains(filter.ToString()))
                    return i;
                // The localized Spectral item stands for BlackSpectral, and for Admin's Spectral (-1).
                if (str.Equals(MasterLocalizationList.Spectral) && (filter == FilterType.BlackSpectral || filter == FilterType.Unknown))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Takes the reading only while the dialog is visible and its top-level form is active,
        /// then runs on the UI thread. These readings are added with the agreement and calibration
        /// check.
        /// </summary>
        private void GlobalTDService_RemissionReceived(object sender, EventArgs e)
        {
            // Only handles reading from devices when user switches between applications

            if (!(this != null && !IsDisposed) || !Visible) return;
            if (!(TopLevelControl is Form) || Form.ActiveForm == TopLevelControl)
            {
                if (base.InvokeRequired)
                {
                    base.Invoke((MethodInvoker)delegate
                    {
                        addRef31FromDevice(TDService.GlobalTDService.Ref31);
                    });
                }
                else
                {
                    addRef31FromDevice(TDService.GlobalTDService.Ref31);
                }
            }
        }

        /// <summary>
        /// Uses the same visibility and active-form test as the remission handler before warning
        /// about the device mode.
        /// </summary>
        private void GlobalTDService_InvalidMode(object sender, EventArgs e)
        {
            if (!(this != null && !IsDisposed) || !Visible) return;
            if (!(TopLevelControl is Form) || Form.ActiveForm == TopLevelControl)
            {
                if (base.InvokeRequired)
                {
                    base.Invoke((MethodInvoker)delegate
                    {
                        showWarningIfInvalidMode();
                    });
                }
                else
                {
                    showWarningIfInvalidMode();
                }
            }
        }

        /// <summary>
        /// A DeltaMode other than "0" gets the warning to turn delta mode off. A mode text starting
        /// with "Error:" is shown as it is. Any other mode gets a list of the modes to choose
        /// instead.
        /// </summary>
        private void showWarningIfInvalidMode()
        {
            string message = TDService.GlobalTDService.Device;
            if (TDService.GlobalTDService.DeltaMode != "0")
            {
                message = message + " " + MasterLocalizationList.IsSetToDeltaMode;
                message = message + "\n\n" + MasterLocalizationList.SetDeltaModeToOff;
            }
            else
            {
                if (TDService.GlobalTDService.MeasurementMode.StartsWith("Error:"))
                {
                    MessageBox.Show(TDService.GlobalTDService.MeasurementMode, MessageBoxStrings.DeviceError);
                    return;
                }

                message = message + " " + MasterLocalizationList.HasItsMeasurementModeSetTo;
                message += TDService.GlobalTDService.MeasurementMode;
                message = message + "'\n\n" + MasterLocalizationList.PleaseSelectOneOfTheFollowingModes +
                          " CIE L*a*b*"
                          + "\n" + MasterLocalizationList.CIEColorCircle +
                          "\nCIE XYZ\n" + MasterLocalizationList.RemissionCurve +
                          "\nCIE L*C*h*ab\nCIE L*u*v*\nCIE L*C*h*uv\nCIE xyY\nDIN Lab99\nScan";
            }
            MessageBox.Show(message, MessageBoxStrings.InvalidDeviceMode);
        }
        
        /// <summary>
        /// Applies the same visibility and active-form test and adds the spectrum without the
        /// calibration check.
        /// </summary>
        private void GlobalKonicaSpectro_OnMeasure(KonicaSpectro sender, double[] ref31)
        {
            if (!(this != null && !IsDisposed) || !Visible) return;
            if (!(TopLevelControl is Form) || Form.ActiveForm == TopLevelControl)
            {
                if (base.InvokeRequired)
                {
                    base.Invoke((MethodInvoker)delegate
                    {
                        addRef31FromDevice(ref31, false);
                    });
                }
                else
                {
                    addRef31FromDevice(ref31, false);
                }
            }
        }
    }
}
