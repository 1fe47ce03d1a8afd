/*
 * Compares one reference ink color with a measured sample and shows how far off it is. LoadRefData
 * stores the reference and the settings for the calculation (illuminant, observer, ΔE formula and
 * weights, tolerance, density filter) and hides the results. LoadMeasData then needs that
 * reference: it computes both Lab values, calls Perifarbe.CalcDensityDeltaECurve and fills the
 * density and ΔE labels, the adjustment icon and a text that describes the color difference. A
 * separate anilox combo box lists lookup-table entries after a leading "none" item, so combo index
 * equals entry index plus one. Clicks on child controls are raised as the control's own Click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarsaLor;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using DaldaVex.Extensions.Linq;
using telraLor.Strings;

namespace telraLor
{
    public partial class SolidsInkCheckPanel : UserControl
    {
        /// <summary>
        /// Calculation settings: the constructor sets defaults and LoadRefData replaces all of
        /// them.
        /// </summary>
        protected IlluminantType m_illum;
        protected ObserverType m_obs;
        protected FilterType m_densityFilter;
        protected double m_maxDE;
        protected DeltaEFormulaType m_deForm;
        /// <summary>
        /// Three weights passed to the ΔE formula; the default of 1,1,1 weights every term equally.
        /// </summary>
        protected double[] m_lchRatio;
        protected bool m_hilited = false;
        protected bool m_hasMeasData = false;
        protected ColorObject m_refColor;
        protected double m_sampleDE;
        protected double m_sampleDensity;
        /// <summary>
        /// Density/ΔE pairs from the last LoadMeasData. The same list is cleared and refilled each
        /// time, so a reference taken from Curve sees later results.
        /// </summary>
        protected List<KeyValuePair<double, double>> m_curve;
        /// <summary>
        /// Kept so SetAniloxSelection(string) can search entry notes after loading.
        /// </summary>
        private AniloxLookupTable m_lut;

        public event EventHandler AniloxChanged;

        public System.Windows.Forms.ComboBox AniloxComboBox { get => aniloxComboBox; }

        /// <summary>
        /// Subtracts the leading "none" item: "none" gives -1, and no selection (SelectedIndex -1)
        /// gives -2.
        /// </summary>
        public int AniloxLutEntryIndex => aniloxComboBox.SelectedIndex - 1;

        public FilterType DensityFilter
        {
            get { return m_densityFilter; }
        }

        public ColorObject RefColor
        {
            get { return m_refColor; }
            // Setting the reference updates the name label and reference swatch at once.
            set
            {
                m_refColor = value;
                this.colorNameLabel.Text = m_refColor.Name;
                this.refSwatch.BackColor = m_refColor.GetColor();
            }
        }

        public Zalterix.Object.PressSideType PressSide { get; set; }

        public List<KeyValuePair<double, double>> Curve
        {
            get { return m_curve; }
        }

        public double MaxDE
        {
            get
            {
                return m_maxDE;
            }
        }

        public double SampleDE
        {
            get
            {
                return m_sampleDE;
            }
        }

        public double SampleDensity
        {
            get
            {
                return m_sampleDensity;
            }
        }

        public event EventHandler Hilited;

        public bool HasMeasuredData
        {
            get { return m_hasMeasData; }
        }

        public bool IsHilited
        {
            get
            {
                return m_hilited;
            }
            set
            {
                m_hilited = value;
                // The highlight is the control's own background. Hilited fires each time true is
                // assigned, even if it was already true, and never fires on false.
                BackColor = m_hilited ? Color.DodgerBlue : Color.Transparent;

                if (m_hilited && Hilited != null)
                    Hilited(this, new EventArgs());
            }
        }

        public SolidsInkCheckPanel()
        {
            InitializeComponent();

            m_illum = IlluminantType.D65;
            m_obs = ObserverType.CIE_1931;
            m_densityFilter = FilterType.STATUS_E_FILTER;
            m_deForm = DeltaEFormulaType.CIE2000;
            m_lchRatio = new double[] { 1.0, 1.0, 1.0 };

            m_curve = new List<KeyValuePair<double, double>>();

            // Only adjustmentPanel and the direct children of adjustmentPanel and panel1 forward
            // clicks. Controls nested deeper, or added later, are not hooked.
            this.adjustmentPanel.Click += new EventHandler(Ctrl_Click);
            foreach (Control ctrl in this.adjustmentPanel.Controls)
            {
                ctrl.Click += new EventHandler(Ctrl_Click);
            }
            foreach (Control ctrl in this.panel1.Controls)
            {
                ctrl.Click += new EventHandler(Ctrl_Click);
            }
            this.aniloxComboBox.SelectedIndexChanged += AniloxComboBox_SelectedIndexChanged;
        }

        private void AniloxComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items.Clear and the reset to index 0 inside LoadAniloxData change the selection. The
            // flag keeps those changes from raising AniloxChanged. Calls from ClearAniloxSelection
            // and SetAniloxSelection are not guarded and do raise it.
            if (_isLoading) return;
            AniloxChanged?.Invoke(this, new EventArgs());
        }

        bool _isLoading = false;
        protected void Ctrl_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        public void LoadAniloxData(AniloxLookupTable lut)
        {
            _isLoading = true;
            m_lut = lut;
            // A null or empty table hides the selector but leaves any earlier items in the combo
            // box.
            if (lut == null || lut.Entries.Length == 0)
            {
                this.aniloxLabel.Hide();
                this.aniloxComboBox.Hide();
            }
            else
            {
                this.aniloxLabel.Show();
                this.aniloxComboBox.Show();
                this.aniloxComboBox.Items.Clear();
                // The "none" item is always inserted first, which is the offset of one that the
                // index methods depend on.
                this.aniloxComboBox.Items.Add(telraLor.Strings.StringConstants.None2);
                foreach (var entry in lut.Entries)
                    aniloxComboBox.Items.Add(string.Format("{0:S} - {1:S}", entry.VolumeUnitString, entry.Notes));
                aniloxComboBox.SelectedIndex = 0; // None selected
            }
            _isLoading = false;
        }

        public void LoadMeasData(ColorObject measColor, ColorObject measPaper)
        {
            // If either the sample or the paper measurement is missing, the control shows the
            // no-data label and reports no measured data.
            if (measColor == null || measPaper == null)
            {
                panel1.Hide();
                noDataLabel.Show();

                m_hasMeasData = false;
            }
            else
            {
                m_hasMeasData = true;

                meaSwatch.BackColor = measColor.GetColor();

                currentDensityValue.Text = Math.Round(measColor.GetDensity(m_densityFilter), 2).ToString("F2");

                // Both Lab values are rounded to two decimals. ΔE and the per-channel differences
                // are then computed at the same precision as the displayed numbers.
                double[] refLab = m_refColor.GetLab(m_illum, m_obs);
                refLab[0] = Math.Round(refLab[0], 2);
                refLab[1] = Math.Round(refLab[1], 2);
                refLab[2] = Math.Round(refLab[2], 2);

                double[] measLab = measColor.GetLab(m_illum, m_obs);
                measLab[0] = Math.Round(measLab[0], 2);
                measLab[1] = Math.Round(measLab[1], 2);
                measLab[2] = Math.Round(measLab[2], 2);

                // The paper and sample spectra go in. The result gives the sample's density and
                // ΔE, the best reachable ΔE with its density, the density change AdjD and the
                // curve.
                DDEResult r = Perifarbe.CalcDensityDeltaECurve(measPaper.GetRef31(), measColor.GetRef31(), refLab, m_illum, m_obs, m_deForm, m_lchRatio, m_densityFilter, m_maxDE);

                m_sampleDensity = r.MeasD;
                m_sampleDE = r.MeasDE;
                m_curve.Clear();
                for (int i = 0; i < r.Curve.Length; i++)
                {
                    m_curve.Add(new KeyValuePair<double, double>(r.Curve[i].D, r.Curve[i].DE));
                }

                this.currentDensityValue.Text = m_sampleDensity.ToString("F2");
                this.currentDEValue.Text = m_sampleDE.ToString("F2");
                // A value exactly equal to the tolerance still counts as passing (green).
                this.currentDEValue.ForeColor = m_sampleDE <= m_maxDE ? Color.Green : Color.Red;
                this.bestDEValue.Text = r.BestDE.ToString("F2");
                this.bestDEValue.ForeColor = r.BestDE <= m_maxDE ? Color.Green : Color.Red;
                this.bestDensityValue.Text = r.BestD.ToString("F2");
                // Only the size of the adjustment is shown; the icon shows its direction. An AdjD
                // of exactly 0 leaves the text empty.
                this.densityAdjValue.Text = r.AdjD != 0 ? Math.Abs(r.AdjD).ToString("F2") : "";
                this.densityAdjustmentArrow.BackgroundImage = DensityAdjustIcon(m_sampleDE, m_maxDE, r.AdjD, r.BestDE);

                this.deltaReasonText.Text = getDeltaReasonDescription(refLab, measLab, m_maxDE, m_deForm, m_lchRatio);

                this.panel1.Show();
                this.noDataLabel.Hide();
            }
        }

        public void ClearAniloxSelection()
        {
            if (this.aniloxComboBox.Items.Count > 0)
                this.aniloxComboBox.SelectedIndex = 0;
        }

        public void SetAniloxSelection(int LutEntryIndex)
        {
            // Example: entry index 2 selects combo item 3 if there are at least 4 items; otherwise
            // "none" is chosen. Index -1 maps to "none". Index -2 maps to -1, which clears the
            // selection.
            int i = LutEntryIndex + 1;
            if (this.aniloxComboBox.Items.Count > i)
                this.aniloxComboBox.SelectedIndex = i;
            else if (this.aniloxComboBox.Items.Count > 0)
                this.aniloxComboBox.SelectedIndex = 0;
        }

        public void SetAniloxSelection(string aniloxId)
        {
            // The matching index is cast to int? so that "no match", or a null table, gives null.
            // The pattern then skips the call and leaves the selection unchanged. Notes are
            // trimmed before they are compared, but aniloxId is not.
            if (m_lut?.Entries.SelectWhere((_, index) => (int?)index,
                                           entry => entry.Notes.Trim() == aniloxId).FirstOrDefault() is
                { } i)
                SetAniloxSelection(i);
        }

        /// <summary>
        /// Reference values are applied at once, but earlier measurement results stay hidden until
        /// LoadMeasData runs again.
        /// </summary>
        public void LoadRefData(ColorObject refColor, IlluminantType illum, ObserverType obs, double maxDE, DeltaEFormulaType deForm, double[] lchRatio, FilterType densityFilter)
        {
            RefColor = refColor;
            this.meaSwatch.BackColor = Color.White;

            this.panel1.Hide();
            noDataLabel.Show();

            m_illum = illum;
            m_obs = obs;
            m_maxDE = maxDE;
            m_deForm = deForm;
            m_lchRatio = lchRatio;
            m_densityFilter = densityFilter;
        }

        /// <summary>
        /// Chooses the icon by whether a density change helps. Example with maxDE 2 and measDE 4:
        /// bestDE 1.5 and adjustD -0.1 give a green down arrow; bestDE 3 gives a red down arrow. If
        /// bestDE is not below measDE, the result is the match icon when measDE ≤ maxDE, and the
        /// stop icon otherwise.
        /// </summary>
        public static Image DensityAdjustIcon(double measDE, double maxDE, double adjustD, double bestDE)
        {
            Image result = telraLor.Properties.Resources.red_stop_460x460;
            if (bestDE < measDE)
            {
                if (bestDE <= maxDE)
                {
                    if (adjustD < 0)
                        result = telraLor.Properties.Resources.density_green_arrow_down_44x44;
                    else if (adjustD > 0)
                        result = telraLor.Properties.Resources.density_green_arrow_up_44x44;
                    else
                        result = telraLor.Properties.Resources.density_match_indicator_44x44;
                }
                else
                {
                    if (adjustD < 0)
                        result = telraLor.Properties.Resources.density_red_arrow_down_44x44;
                    else if (adjustD > 0)
                        result = telraLor.Properties.Resources.density_red_arrow_up_44x44;
                    else
                        result = telraLor.Properties.Resources.red_stop_460x460;
                }
            }
            else
            {
                if (measDE <= maxDE)
                    result = telraLor.Properties.Resources.density_match_indicator_44x44;
                else
                    result = telraLor.Properties.Resources.red_stop_460x460;
            }

            return result;
        }

        /// <summary>
        /// A ΔE of 0.5 or less reports a match. Above that, each Lab channel that differs by more
        /// than 0.5 adds an adjective and a direction, joined by bullets. Example: reference L 50,
        /// sample L 51.2 gives dL 1.2, which is "Moderately Light". If no single channel passes
        /// 0.5, the overall ΔE is described as "off" instead.
        /// </summary>
        protected string getDeltaReasonDescription(double[] refLab, double[] measLab, double deMax, DeltaEFormulaType deForm, double[] cmcRatio)
        {
            double delta = Math.Round(ColorLib.DeltaE(refLab, measLab, deForm, cmcRatio), 2);
            double dLTemp = Math.Abs(Math.Round(measLab[0], 2) - Math.Round(refLab[0], 2));
            double dATemp = Math.Abs(Math.Round(measLab[1], 2) - Math.Round(refLab[1], 2));
            double dBTemp = Math.Abs(Math.Round(measLab[2], 2) - Math.Round(refLab[2], 2));

            string message = "";
            if (delta > 0.5) // if not within rounding error, get more descriptive
            {
                //if deltaL is off by more than 0.5, add to deltaReason
                if (dLTemp > 0.5)
                {
                    if (message.Length > 0)
                        message += "  •  ";
                    message += getDeltaAdjective(dLTemp, 0.5) + " ";
                    // A higher measured L means lighter than the reference, a higher a means
                    // redder and a higher b means yellower.
                    message += measLab[0] > refLab[0] ? MasterLocalizationList.Light : MasterLocalizationList.Dark;
                }

                //if deltaa is off by more than 0.5, add to deltaReason
                if (dATemp > 0.5)
                {
                    if (message.Length > 0)
                        message += "  •  ";
                    message += getDeltaAdjective(dATemp, 0.5) + " ";
                    message += measLab[1] > refLab[1] ? MasterLocalizationList.Red : MasterLocalizationList.Green;
                }

                //if deltab is off by more than 0.5, add to deltaReason
                if (dBTemp > 0.5)
                {
                    if (message.Length > 0)
                        message += "  •  ";
                    message += getDeltaAdjective(dBTemp, 0.5) + " ";
                    message += measLab[2] > refLab[2] ? MasterLocalizationList.Yellow : MasterLocalizationList.Blue;
                }

                // if off but deltaL, deltaA, and deltaB are within half of a rounded unit
                if (message.Length < 1)
                {
                    if (message.Length > 0)
                        message += "  •  ";
                    message += getDeltaAdjective(delta, 0.5) + " ";
                    message += MasterLocalizationList.off;
                }
            } // if
            else  // add match statement
            {
                if (message.Length > 0)
                    message += "  •  ";
                message += MasterLocalizationList.AMatch;
            }
            return message;
        }

        /// <summary>
        /// With maxDelta 0.5: above 1.5 gives Significantly, above 1.0 gives Moderately, and
        /// anything else gives Slightly. The sign of delta is ignored.
        /// </summary>
        protected string getDeltaAdjective(double delta, double maxDelta)
        {
            string message = "";
            double deltaTemp = Math.Abs(delta);
            if (deltaTemp > 3 * maxDelta)
            {
                message = MasterLocalizationList.Significantly;
            }
            else if (deltaTemp > 2 * maxDelta)
            {
                message = MasterLocalizationList.Moderately;
            }
            else
            {
                message = MasterLocalizationList.Slightly;
            }
            return message;
        }
    }

    /// <summary>
    /// Orders density/ΔE pairs by their key (density) only, ignoring the value, so it fits
    /// List.Sort on Curve.
    /// </summary>
    public class KeyComparer : IComparer<KeyValuePair<double, double>>
    {
        public int Compare(KeyValuePair<double, double> pair1, KeyValuePair<double, double> pair2)
        {
            return pair1.Key.CompareTo(pair2.Key);
        }
    }
}
