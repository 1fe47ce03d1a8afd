/*
 * Compares a found colour standard with a reference colour and shows the result. It fills a table
 * with the L, a, b, C and h values of the reference, of the found colour and of their signed
 * differences, writes the delta E with a short worded reason, paints both colours in a split
 * swatch and passes the pair to a chroma-hue graph. LoadFromSelectedIndex and
 * LoadFromMatchingStandardsList each show one pair. LoadAllFromSelectedColors has the graph
 * average many colours and shows that average against the reference. The load methods store the
 * reference, the list and the formula settings in fields, and later calls (ResizeGraphs,
 * ReloadFromNewMatchSelection, the clear methods) read them back, so a list must be stored before
 * calcDeltaLabAndVisualDescription indexes it.
 */
using Zalterix.ColorLibrary;
using Zalterix.Object;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace telraLor
{
    public partial class StandardsDetailsView : UserControl
    {
        private enum Column { ColorName, Path, DeltaE }

        /// <summary>
        /// Light grey painted into a swatch half when there is no colour, or when the colour has no
        /// LCh values; clearLabCHTextRefAndFound uses Color.Empty instead.
        /// </summary>
        private readonly Color EMPTY_COLOR = Color.FromArgb(240, 240, 240);

        /// <summary>
        /// Full result rows from LoadFromMatchingStandardsList; only the colour (Item1) and the
        /// delta E (Item2) are read in this class. This field holds the caller's list, so clearData
        /// empties that list in place.
        /// </summary>
        private List<Tuple<ColorObject, double, double[], string>> m_matchingStdsList;
        private ColorObject m_reference;
        private DeltaEFormulaType m_deFormula;
        private MeasurementConditionType m_measCond;
        private double m_deTolerance;
        private double[] m_deFormLCH;
        private bool m_isLoading;

        /// <summary>
        /// Colour and delta E pairs that calcDeltaLabAndVisualDescription reads by index and
        /// loadAllLab hands to the graph. LoadFromSelectedIndex and LoadAllFromSelectedColors store
        /// the caller's own list here, so the Clear in clearData also empties it for the caller;
        /// LoadFromMatchingStandardsList stores a new projected list.
        /// </summary>
        private List<Tuple<ColorObject, double>> m_matchingStdWithDE;

        /// <summary>
        /// Arguments of the last single-pair graph, cached by loadChromaHueGraph so ResizeGraphs
        /// can redraw it; a null m_match tells ResizeGraphs to draw the all-matches graph instead.
        /// </summary>
        private ColorObject m_match = null;
        private ColorObject m_std = null;
        private double m_maxDE;
        private DeltaEFormulaType m_deForm;
        private double[] m_cmc;
        private bool m_multiSelect;

        /// <summary>
        /// Carries no data of its own; handlers read StdToDelete, which is set just before the
        /// event is raised.
        /// </summary>
        public event EventHandler DeleteStdFromLabGraphClick;

        public ColorObject StdToDelete { get; set; }

        /// <summary>
        /// True once a delta E is shown. It stays false when the delta E is negative, because the
        /// load methods then write an empty string, and it turns false again after any clear.
        /// </summary>
        public bool HasData
        {
            get
            {
                return (this.deltaEResult.Text != string.Empty);
            }
        }

        /// <summary>
        /// InitializeComponent must run first because every later line uses the controls it
        /// creates. The graph background matches the control's own back colour (250, 250, 250), and
        /// the two clears leave a blank table, the NoData reason and grey swatches.
        /// </summary>
        public StandardsDetailsView()
        {
            InitializeComponent();
            this.chromaHueView1.SetGraphBackColor(System.Drawing.Color.FromArgb(250, 250, 250));
            this.chromaHueView1.HideTitleLabel();
            this.chromaHueView1.DeleteSampleFromMouseClick += new EventHandler(ChromaHueView1_DeleteSampleFromMouseClick);
            this.clearLabCHTextRefAndFound();
            ClearAll();
        }

        /// <summary>
        /// Redraws from the state cached by the last load, not from new input. If a single pair is
        /// cached, it repeats loadChromaHueGraph with the same arguments. Otherwise, if a reference
        /// is known, it redraws all matches and discards the averages that loadAllLab returns. With
        /// neither, nothing is drawn.
        /// </summary>
        public void ResizeGraphs()
        {
            double avgDE = 0;
            double[] avgLABCH = new double[5];

            if (m_match != null)
            {
                loadChromaHueGraph(m_match, m_std, m_maxDE, m_deForm, m_cmc);
            }
            else if (m_reference != null)
            {
                this.loadAllLab(out avgDE, out avgLABCH);
            }
        }

        /// <summary>
        /// Blanks every value cell and the delta E and sets the reason to NoData. Unlike
        /// clearLabCHText, it leaves the reference row empty even when a reference is stored, and
        /// it sets the found swatch to Color.Empty rather than EMPTY_COLOR.
        /// </summary>
        private void clearLabCHTextRefAndFound()
        {
            this.measLVal.Text = string.Empty;
            this.measAVal.Text = string.Empty;
            this.measBVal.Text = string.Empty;
            this.measCVal.Text = string.Empty;
            this.measHVal.Text = string.Empty;

            this.deltaLValue.Text = string.Empty;
            this.deltaAValue.Text = string.Empty;
            this.deltaBValue.Text = string.Empty;
            this.deltaCValue.Text = string.Empty;
            this.deltahValue.Text = string.Empty;
            this.dHValue.Text = string.Empty;

            this.deltaEResult.Text = string.Empty;
            this.deltaReasonText.Text = telraLor.Strings.MasterLocalizationList.NoData;

            this.refLVal.Text = string.Empty;
            this.refAVal.Text = string.Empty;
            this.refBVal.Text = string.Empty;
            this.refCVal.Text = string.Empty;
            this.refHVal.Text = string.Empty;

            this.splitMeasRefPanel1.MeaColor = Color.Empty;
        }

        private void selectAllMatchRows()
        {
        
        }

        /// <summary>
        /// Shows one colour of matchingStdWithDE against reference. The list must be stored in
        /// m_matchingStdWithDE before calcDeltaLabAndVisualDescription runs, because that method
        /// reads the entry from the field, not from the parameter.
        /// </summary>
        internal void LoadFromSelectedIndex(ColorObject reference, List<Tuple<ColorObject, double>> matchingStdWithDE, DeltaEFormulaType deForm, MeasurementConditionType measCond, double deTol, double[] deFormulaLCH, int index = 0)
        {
            m_isLoading = true;

            m_multiSelect = false;

            this.m_isLoading = false;
            this.m_matchingStdWithDE = matchingStdWithDE;
            this.m_reference = reference;
            this.m_deFormula = deForm;
            this.m_measCond = measCond;
            this.m_deTolerance = deTol;
            this.m_deFormLCH = deFormulaLCH;

            // The list holds only the selected colours, so the one shown is always the first.
            index = 0;

            if (matchingStdWithDE.Count == 0)
            {
                //agree to leave graphs as they are and toast message
                return;
            }

            ColorObject std = matchingStdWithDE[index].Item1;
            double deltaE = matchingStdWithDE[index].Item2;
            // Example: a delta E of 1.236 shows as 1.24; a negative value leaves the cell empty,
            // so HasData reports false.
            if (deltaE >= 0)
                this.deltaEResult.Text = (Math.Round(deltaE, 2)).ToString("F2");
            else
                this.deltaEResult.Text = string.Empty;
            //Use measured deltaE from search criteria for the 'Delta E' color description
            double[] deltaLABHL;
            double[] matchLABCH;
            double[] refLABCH;
            // Also rewrites deltaEResult and deltaReasonText, and returns the three arrays that
            // the next call writes into the table.
            calcDeltaLabAndVisualDescription(index, reference.GetLab(), out matchLABCH, out refLABCH, out deltaLABHL);
            displayRefAndFoundLABCH(matchLABCH, refLABCH, deltaLABHL);

            // The found standard goes in as the graph's match and the reference as its standard;
            // the call also caches both for ResizeGraphs.
            loadChromaHueGraph(std, reference, deTol, deForm, deFormulaLCH);

            this.dEFormulaLabel.Text = m_deFormula.ToString();
            // The label gets the weighting factors: for CMC with {2, 1} it reads "CMC 2:1", for
            // CIE2000 with {1, 1, 1} it reads "CIE2000 1:1:1", and any other formula shows its
            // bare name.
            if (deForm == DeltaEFormulaType.CMC)
                this.dEFormulaLabel.Text += " " + deFormulaLCH[0] + ":" + deFormulaLCH[1];
            else if (deForm == DeltaEFormulaType.CIE2000)
                this.dEFormulaLabel.Text += " " + deFormulaLCH[0] + ":" + deFormulaLCH[1] + ":" + deFormulaLCH[2];

            // The swatches come last; both calls also make the L, a, b, C and H header labels
            // visible.
            this.loadReferenceSwatch(reference);
            this.loadMatchSwatch(std);
        }

        /// <summary>
        /// Runs the same display steps as LoadFromSelectedIndex, but for full result rows. The rows
        /// are projected into a new list of colour and delta E pairs for
        /// calcDeltaLabAndVisualDescription, and selectedIndex picks the row shown, so it must lie
        /// between 0 and Count - 1. newRef only resets the multi-select flag.
        /// </summary>
        public void LoadFromMatchingStandardsList(ColorObject reference, List<Tuple<ColorObject, double, double[], string>> matchingStdsList, DeltaEFormulaType deForm, MeasurementConditionType measCond, double deTol, double[] deFormLCH, int selectedIndex = 0, bool newRef = false)
        {
            m_isLoading = true;

            if (newRef)
            {                
                m_multiSelect = false;
            }

            this.m_isLoading = false;
            this.m_reference = reference;
            this.m_matchingStdsList = matchingStdsList;
            this.m_matchingStdWithDE = matchingStdsList.Select(t => Tuple.Create(t.Item1, t.Item2)).ToList();
            this.m_deFormula = deForm;
            this.m_measCond = measCond;
            this.m_deTolerance = deTol;
            this.m_deFormLCH = deFormLCH;

            int index = selectedIndex;

            // On an empty list the fields are already replaced, but the display keeps its previous
            // contents.
            if (matchingStdsList.Count == 0)
            {
                return;
            }

            ColorObject match = matchingStdsList[index].Item1;
            double deltaE = matchingStdsList[index].Item2;
            if (deltaE >= 0)
                this.deltaEResult.Text = (Math.Round(deltaE, 2)).ToString("F2");
            else
                this.deltaEResult.Text = string.Empty;
            //Use measured deltaE from search criteria for the 'Delta E' color description
            double[] deltaLABHL;
            double[] matchLABCH;
            double[] refLABCH;
            calcDeltaLabAndVisualDescription(index, reference.GetLab(), out matchLABCH, out refLABCH, out deltaLABHL);
            displayRefAndFoundLABCH(matchLABCH, refLABCH, deltaLABHL);

            loadChromaHueGraph(match, reference, deTol, deForm, deFormLCH);

            this.dEFormulaLabel.Text = m_deFormula.ToString();
            // Here only CMC gets its factor suffix; CIE2000 shows the bare name, unlike in
            // LoadFromSelectedIndex.
            if (deForm == DeltaEFormulaType.CMC)
                this.dEFormulaLabel.Text += " " + deFormLCH[0] + ":" + deFormLCH[1];

            this.loadReferenceSwatch(reference);
            this.loadMatchSwatch(match);
        }

        /// <summary>
        /// Paints the reference half of the split swatch. A null colour gets EMPTY_COLOR and
        /// returns before the header labels are made visible; a colour whose GetLabch is null also
        /// falls back to EMPTY_COLOR after its colour was set.
        /// </summary>
        private void loadReferenceSwatch(ColorObject std)
        {
            //varify null std
            if (std == null)
            {
                this.splitMeasRefPanel1.RefColor = EMPTY_COLOR;
                return;
            }

            Label[] labelArray = new Label[] { this.L_Label, this.A_Label, this.B_Label, this.C_Label, this.H_Label };

            foreach (Label ColorObjectLabel in labelArray)
                ColorObjectLabel.Visible = true;

            this.splitMeasRefPanel1.RefColor = std.GetColor();

            double[] labch = std.GetLabch();
            if (labch == null)
            {
                this.splitMeasRefPanel1.RefColor = EMPTY_COLOR;
                return;
            }
        }

        /// <summary>
        /// Paints the found half in the same way, but shows the header labels first, so they become
        /// visible even for a null colour, as happens in clearData.
        /// </summary>
        private void loadMatchSwatch(ColorObject sampleAsCO)
        {
            Label[] labelArray = new Label[] { this.L_Label, this.A_Label, this.B_Label, this.C_Label, this.H_Label };
            foreach (Label ColorObjectLabel in labelArray)
                ColorObjectLabel.Visible = true;

            //varify null std
            if (sampleAsCO == null)
            {
                this.splitMeasRefPanel1.MeaColor = EMPTY_COLOR;
                return;
            }

            this.splitMeasRefPanel1.MeaColor = sampleAsCO.GetColor();

            double[] labch = sampleAsCO.GetLabch();
            if (labch == null)
            {
                this.splitMeasRefPanel1.MeaColor = EMPTY_COLOR;
               
                return;
            }
        }

        /// <summary>
        /// Forwards a delete request from the graph: the clicked standard is taken from
        /// SampleClickEventArgs and kept in StdToDelete for the handlers of
        /// DeleteStdFromLabGraphClick.
        /// </summary>
        void ChromaHueView1_DeleteSampleFromMouseClick(object sender, EventArgs e)
        {
            SampleClickEventArgs args = e as SampleClickEventArgs;
            ColorObject std = args.SelectedStd;
            this.StdToDelete = std;
            this.DeleteStdFromLabGraphClick?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Draws the pair on the chroma-hue graph and caches every argument so ResizeGraphs can
        /// repeat the same call; afterwards a non-null m_match marks the view as showing one pair.
        /// </summary>
        private void loadChromaHueGraph(ColorObject match, ColorObject std, double maxDE, DeltaEFormulaType deForm, double[] cmc)
        {
            bool controlKeyIsDown = true;

            //Find which std from the standards list is selected and load appropriate structures into the labloader
            this.chromaHueView1.LoadFromStandard(match, std, maxDE, deForm, cmc, null, controlKeyIsDown, true);
            this.m_match = match;
            this.m_std = std;
            this.m_maxDE = maxDE;
            this.m_cmc = cmc;
            this.m_deForm = deForm;
        }

        /// <summary>
        /// Writes the three table rows from arrays ordered L, a, b, C, h, each value rounded to two
        /// decimals (52.346 shows as 52.35). A row is written only when its array is present and
        /// long enough, so a null array leaves that row as it was; FindAvgLabchAndDeltas relies on
        /// this by passing null deltas. The delta row also indexes refLABCH and foundLABCH for the
        /// signs, so those need five entries whenever deltas are given. averaged switches the row
        /// captions to their Avg forms.
        /// </summary>
        private void displayRefAndFoundLABCH(double[] foundLABCH, double[] refLABCH, double[] deltas, bool averaged = false)
        {
            //the lab and lch values should all be from the standard
            if ((refLABCH != null) && (refLABCH.Length >= 5))
            {
                this.refLVal.Text = Math.Round(refLABCH[0], 2).ToString("F2");
                this.refAVal.Text = Math.Round(refLABCH[1], 2).ToString("F2");
                this.refBVal.Text = Math.Round(refLABCH[2], 2).ToString("F2");
                this.refCVal.Text = Math.Round(refLABCH[3], 2).ToString("F2");
                this.refHVal.Text = Math.Round(refLABCH[4], 2).ToString("F2");
            }

            //the lab and LCH found values should come from the mesured value, as they are currently
            if ((foundLABCH != null) && (foundLABCH.Length >= 5))
            {
                this.measLVal.Text = Math.Round(foundLABCH[0], 2).ToString("F2");
                this.measAVal.Text = Math.Round(foundLABCH[1], 2).ToString("F2");
                this.measBVal.Text = Math.Round(foundLABCH[2], 2).ToString("F2");
                this.measCVal.Text = Math.Round(foundLABCH[3], 2).ToString("F2");
                this.measHVal.Text = Math.Round(foundLABCH[4], 2).ToString("F2");
            }

            //the delta LCH
            if ((deltas != null) && (deltas.Length >= 6))
            {
                this.deltaLValue.Text = AddPlusMinus(deltas[0], refLABCH[0], foundLABCH[0]);
                this.deltaAValue.Text = AddPlusMinus(deltas[1], refLABCH[1], foundLABCH[1]);
                this.deltaBValue.Text = AddPlusMinus(deltas[2], refLABCH[2], foundLABCH[2]);
                this.deltaCValue.Text = AddPlusMinus(deltas[3], refLABCH[3], foundLABCH[3]);
                this.deltahValue.Text = AddPlusMinus(deltas[4], refLABCH[4], foundLABCH[4]);
                // The sixth entry is the hue difference derived from a, b and chroma in
                // calcDeltaLabAndVisualDescription, shown with its own caption.
                this.dHValue.Text = "∆H " + Math.Round(deltas[5], 2).ToString("F2");
            }

            if (averaged)
            {
                this.measLabel.Text = telraLor.Strings.MasterLocalizationList.AvgFound;
                this.refLabel.Text = telraLor.Strings.MasterLocalizationList.AvgRef;
                this.deltaLabel.Text = telraLor.Strings.MasterLocalizationList.AvgDelta;
            }
            else
            {
                this.measLabel.Text = telraLor.Strings.MasterLocalizationList.Found;
                this.refLabel.Text = telraLor.Strings.MasterLocalizationList.Reference;
                this.deltaLabel.Text = telraLor.Strings.MasterLocalizationList.Delta;
            }
        }   
        
        /// <summary>
        /// Paints the found half with the averaged colour: ColorLib converts avgLab (L, a, b) to
        /// RGB, and the swatch falls back to EMPTY_COLOR if LabToLabCh returns null. std is only
        /// checked for null; without it the swatch is left unchanged.
        /// </summary>
        private void loadAvgMatchSwatch(ColorObject std, double[] avgLab)
        {
            //varify null std
            if (std == null)
                return;

            Label[] labelArray = new Label[] { this.L_Label, this.A_Label, this.B_Label, this.C_Label, this.H_Label };
            foreach (Label ColorObjectLabel in labelArray)
                ColorObjectLabel.Visible = true;

            double[] labch = avgLab;
            byte[] rgb = ColorLib.LabToRGB(labch[0], labch[1], labch[2]);
            Color clr = Color.FromArgb(rgb[0], rgb[1], rgb[2]);
            this.splitMeasRefPanel1.MeaColor = clr;

            double[] avgLabch = ColorLib.LabToLabCh(avgLab[0], avgLab[1], avgLab[2]);
            if (avgLabch == null)
            {
                this.splitMeasRefPanel1.MeaColor = EMPTY_COLOR;
            }                
        }

        /// <summary>
        /// Returns the first direct child Label whose text equals solidGraphName, or null; labels
        /// inside the panels and the table are not searched.
        /// </summary>
        private Label FindLabelForGraph(string solidGraphName)
        {
            foreach (var item in this.Controls)
            {
                if (item is Label)
                {
                    if (((Label)item).Text == solidGraphName)
                        return item as Label;
                }
            }
            return null;
        }

        /// <summary>
        /// Computes the table values and the worded reason for entry index of m_matchingStdWithDE.
        /// The found colour's Lab comes from its Ref31 data, converted with its own illuminant and
        /// observer, when that data is present, and from GetLab otherwise. If no Lab is available
        /// it returns early with zero-filled arrays, so the caller writes 0.00 in every cell and
        /// the reason text stays as it was.
        /// </summary>
        private void calcDeltaLabAndVisualDescription(int index, double[] referenceLab, out double[] matchLabch, out double[] refLabch, out double[] deltaLabch)
        {
            matchLabch = new double[5];
            refLabch = new double[5];
            deltaLabch = new double[6];

            ColorObject foundStd = m_matchingStdWithDE[index].Item1;
            double deltaE = Math.Round(m_matchingStdWithDE[index].Item2, 2);

            double[] refLab = referenceLab;
            double[] matchLab;
            if (foundStd.GetRef31() != null)
                matchLab = ColorLib.Ref31ToLab(foundStd.GetRef31(), foundStd.GetIlluminantType(), foundStd.GetObserverType());
            else
                matchLab = foundStd.GetLab();

            if (matchLab == null)
                return;

            if (deltaE >= 0)
                this.deltaEResult.Text = deltaE.ToString("F2");
            else
                this.deltaEResult.Text = string.Empty;

            // Each component is rounded before subtracting and kept unsigned; AddPlusMinus adds
            // the sign later. Example: found L 52.346 and reference L 50.001 give |52.35 - 50.00|
            // = 2.35.
            double deltaL = Math.Abs(Math.Round(matchLab[0], 2) - Math.Round(refLab[0], 2));
            double deltaA = Math.Abs(Math.Round(matchLab[1], 2) - Math.Round(refLab[1], 2));
            double deltaB = Math.Abs(Math.Round(matchLab[2], 2) - Math.Round(refLab[2], 2));
            matchLabch = ColorLib.LabToLabCh(matchLab[0], matchLab[1], matchLab[2]);
            refLabch = ColorLib.LabToLabCh(refLab[0], refLab[1], refLab[2]);
            double deltaC = Math.Abs(Math.Round(matchLabch[3], 2) - Math.Round(refLabch[3], 2));
            // deltaH is the plain difference of the hue angles, while deltaHab below is the hue
            // difference derived from a, b and chroma.
            double deltaH = Math.Abs(Math.Round(matchLabch[4], 2) - Math.Round(refLabch[4], 2));

            // Computes sqrt(Δa² + Δb² − ΔC²), rounded to two decimals. Example: Δa 3, Δb 4 and ΔC
            // 3 give sqrt(9 + 16 − 9) = 4.
            double deltaHab = Math.Round(Math.Sqrt(Math.Pow(matchLabch[1] - refLabch[1], 2) + 
                Math.Pow(matchLabch[2] - refLabch[2], 2) - 
                Math.Pow(matchLabch[3] - refLabch[3], 2)), 2);

            deltaLabch = new double[6] { deltaL, deltaA, deltaB, deltaC, deltaH, deltaHab };

            string deltaReason = "";

            // Above 0.5, the reason lists each of L, a and b that differs by more than 0.5, with
            // its direction: a higher L gives the Light string, a higher a Red and a higher b
            // Yellow, and the opposite gives Dark, Green or Blue. Example: ΔE 1.8 with the found L
            // 2.2 above the reference, and a and b within 0.5, gives the single line Significantly
            // plus Light.
            if (deltaE > .5)
            {
                if (deltaL > .5)
                {
                    deltaReason += "• ";
                    deltaReason += getDeltaAdjective(deltaL, .5);
                    deltaReason += matchLab[0] > refLab[0] ? " " + telraLor.Strings.MasterLocalizationList.Light + "\n" : " " + telraLor.Strings.MasterLocalizationList.Dark + "\n";
                }

                if (deltaA > .5)
                {
                    deltaReason += "• ";
                    deltaReason += getDeltaAdjective(deltaA, .5);
                    deltaReason += matchLab[1] > refLab[1] ? " " + telraLor.Strings.MasterLocalizationList.Red + "\n" : " " + telraLor.Strings.MasterLocalizationList.Green + "\n";
                }

                if (deltaB > .5)
                {
                    deltaReason += "• ";
                    deltaReason += getDeltaAdjective(deltaB, .5);
                    deltaReason += matchLab[2] > refLab[2] ? " " + telraLor.Strings.MasterLocalizationList.Yellow + "\n" : " " + telraLor.Strings.MasterLocalizationList.Blue + "\n";
                }

                // When ΔE is above 0.5 but no single component passes 0.5, one generic line grades
                // ΔE itself and adds the off string.
                if (deltaReason.Length < 1)
                {
                    deltaReason += "• ";
                    deltaReason += getDeltaAdjective(deltaE, .5);
                    deltaReason += " " + telraLor.Strings.MasterLocalizationList.off + "\n";
                }
            }
            else
            {
                deltaReason += "• ";
                deltaReason += telraLor.Strings.MasterLocalizationList.AMatch;
            }
            deltaReasonText.Text = deltaReason;
        }

        /// <summary>
        /// Grades an absolute difference against multiples of maxDelta. With 0.5 this means above
        /// 1.5 is Significantly, above 1.0 up to 1.5 is Moderately, and 1.0 or less is Slightly. A
        /// value on a boundary gets the lower grade, so exactly 1.5 is Moderately.
        /// </summary>
        private string getDeltaAdjective(double delta, double maxDelta)
        {
            string res = "";
            double dDelta = Math.Abs(delta);
            if (dDelta > (3 * maxDelta))
            {
                res = telraLor.Strings.MasterLocalizationList.Significantly;
            }
            else if (dDelta > (2 * maxDelta))
            {
                res = telraLor.Strings.MasterLocalizationList.Moderately;
            }
            else
            {
                res = telraLor.Strings.MasterLocalizationList.Slightly;
            }
            return res;
        }

        /// <summary>
        /// Writes the worded reason for an average colour against refColor. It follows
        /// calcDeltaLabAndVisualDescription except for the L threshold, and avgDE is shown without
        /// a negative check.
        /// </summary>
        private void calcAvgDeltaEDescription(ColorObject refColor, double avgDE, double[] avgLab)
        {
            //no match selected, can't calculate deltas
            if (refColor == null)
                return;

            double deltaETol = m_deTolerance;
            double[] matchLab = avgLab;
            double[] refLab = refColor.GetLab();

            this.deltaEResult.Text = avgDE.ToString("F2");

            double deltaL = Math.Abs(Math.Round(matchLab[0], 2) - Math.Round(refLab[0], 2));
            double deltaA = Math.Abs(Math.Round(matchLab[1], 2) - Math.Round(refLab[1], 2));
            double deltaB = Math.Abs(Math.Round(matchLab[2], 2) - Math.Round(refLab[2], 2));

            string deltaReason = "";

            if (avgDE > .5)
            {
                // The L threshold scales with the tolerance: a tolerance of 2.0 gives maxDeltaL
                // 0.67, so L is reported once it differs by more than 0.335. a and b keep the
                // fixed 0.5, and the adjective still grades against 0.5.
                double maxDeltaL = Math.Round(deltaETol / 3, 2);

                if (deltaL > .5 * maxDeltaL)
                {
                    deltaReason += "• ";
                    deltaReason += getDeltaAdjective(deltaL, .5);
                    deltaReason += matchLab[0] > refLab[0] ? " " + telraLor.Strings.MasterLocalizationList.Light + "\n" : " " + telraLor.Strings.MasterLocalizationList.Dark + "\n";
                }

                if (deltaA > .5)
                {
                    deltaReason += "• ";
                    deltaReason += getDeltaAdjective(deltaA, .5);
                    deltaReason += matchLab[1] > refLab[1] ? " " + telraLor.Strings.MasterLocalizationList.Red + "\n" : " " + telraLor.Strings.MasterLocalizationList.Green + "\n";
                }

                if (deltaB > .5)
                {
                    deltaReason += "• ";
                    deltaReason += getDeltaAdjective(deltaB, .5);
                    deltaReason += matchLab[2] > refLab[2] ? " " + telraLor.Strings.MasterLocalizationList.Yellow + "\n" : " " + telraLor.Strings.MasterLocalizationList.Blue + "\n";
                }

                if (deltaReason.Length < 1)
                {
                    deltaReason += "• ";
                    deltaReason += getDeltaAdjective(avgDE, .5);
                    deltaReason += " " + telraLor.Strings.MasterLocalizationList.off + "\n";
                }
            }
            else
            {
                deltaReason += "• ";
                deltaReason += telraLor.Strings.MasterLocalizationList.AMatch;
            }
            deltaReasonText.Text = deltaReason;
        }

        /// <summary>
        /// Fills the delta row from ColorLib.CalcDeltaLabChH, reading its six results as L, a, b,
        /// C, h and ΔH; both input arrays need five entries for the signs.
        /// </summary>
        private void calculateDeltaLABCH(double[] measLABCH, double[] refLABCH)
        {
            double[] deltas = ColorLib.CalcDeltaLabChH(refLABCH, measLABCH);

            deltaLValue.Text = AddPlusMinus(deltas[0], refLABCH[0], measLABCH[0]);
            deltaAValue.Text = AddPlusMinus(deltas[1], refLABCH[1], measLABCH[1]);
            deltaBValue.Text = AddPlusMinus(deltas[2], refLABCH[2], measLABCH[2]);
            deltaCValue.Text = AddPlusMinus(deltas[3], refLABCH[3], measLABCH[3]);
            deltahValue.Text = AddPlusMinus(deltas[4], refLABCH[4], measLABCH[4]);
            dHValue.Text = string.Format("ΔH {0:F2}", deltas[5]);
        }

        /// <summary>
        /// Prefixes val with a sign taken from the unrounded values, not from val itself. Reference
        /// 50.0 and found 52.0 give "+2.00", the reverse gives "-2.00", and equal values give no
        /// sign. val is expected to be a magnitude.
        /// </summary>
        private string AddPlusMinus(double val, double refVal, double meaVal)
        {
            if (refVal - meaVal > 0)
                return "-" + string.Format("{0:F2}", val);
            else if (refVal - meaVal < 0)
                return "+" + string.Format("{0:F2}", val);
            else
                return string.Format("{0:F2}", val);
        }

        /// <summary>
        /// Clears with no reference, so the reference swatch turns grey; m_reference itself is
        /// kept, and clearLabCHText refills the reference row from it.
        /// </summary>
        public void ClearAll()
        {
            clearData(DeltaEFormulaType.CIE2000, null);
        }

        /// <summary>
        /// Resets the graph, the cached pair, the lists and both swatches, then the text. Setting
        /// m_match to null makes ResizeGraphs use its all-matches branch. The lists are cleared in
        /// place, so a list a caller passed to a load method is emptied too.
        /// </summary>
        private void clearData(DeltaEFormulaType deForm, ColorObject reference)
        {
            this.chromaHueView1.ClearData();
            this.m_match = null;

            if (m_matchingStdsList != null)
                m_matchingStdsList.Clear();
            if (m_matchingStdWithDE != null)
                m_matchingStdWithDE.Clear();
            this.loadMatchSwatch(null);
            this.loadReferenceSwatch(reference);
            this.clearLabCHText();
        }

        /// <summary>
        /// Blanks the found, delta and reference cells and the delta E, which also makes HasData
        /// false, and sets the reason to NoData.
        /// </summary>
        private void clearLabCHText()
        {
            this.measLVal.Text = string.Empty;
            this.measAVal.Text = string.Empty;
            this.measBVal.Text = string.Empty;
            this.measCVal.Text = string.Empty;
            this.measHVal.Text = string.Empty;

            this.deltaLValue.Text = string.Empty;
            this.deltaAValue.Text = string.Empty;
            this.deltaBValue.Text = string.Empty;
            this.deltaCValue.Text = string.Empty;
            this.deltahValue.Text = string.Empty;
            this.dHValue.Text = string.Empty;

            this.deltaEResult.Text = string.Empty;
            this.deltaReasonText.Text = telraLor.Strings.MasterLocalizationList.NoData;

            this.refLVal.Text = string.Empty;
            this.refAVal.Text = string.Empty;
            this.refBVal.Text = string.Empty;
            this.refCVal.Text = string.Empty;
            this.refHVal.Text = string.Empty;

            //if we do have a standard, display those values in the ref fields
            if (this.m_reference != null)
                displayStdLabCH();
        }

        /// <summary>
        /// Fills the reference row straight from the stored reference's LCh values; GetLabch must
        /// return at least five entries here, because there is no null or length check.
        /// </summary>
        private void displayStdLabCH()
        {
            double[] labch = m_reference.GetLabch();
            this.refLVal.Text = Math.Round(labch[0], 2).ToString("F2");
            this.refAVal.Text = Math.Round(labch[1], 2).ToString("F2");
            this.refBVal.Text = Math.Round(labch[2], 2).ToString("F2");
            this.refCVal.Text = Math.Round(labch[3], 2).ToString("F2");
            this.refHVal.Text = Math.Round(labch[4], 2).ToString("F2");
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// In multi-select mode it redraws the averaged view inside an m_isLoading bracket.
        /// Otherwise it reloads a single pair from the stored list and settings, passing
        /// matchToLoad as the reference argument.
        /// </summary>
        private void ReloadFromNewMatchSelection(ColorObject matchToLoad, int index = 0)
        {
            if (m_multiSelect)
            {
                m_isLoading = true;
                this.loadAllMatchesIntoGraphs();
                m_isLoading = false;
            }
            else
                this.LoadFromSelectedIndex(matchToLoad, m_matchingStdWithDE, m_deFormula, m_measCond, m_deTolerance, m_deFormLCH, index);
        }

        /// <summary>
        /// Has the graph draw every stored pair against m_reference and return the average delta E
        /// and the average values. With no reference or an empty list nothing is drawn, and the
        /// outputs stay 0 and five zeros.
        /// </summary>
        private void loadAllLab(out double avgDE, out double[] avgLABCH)
        {
            avgDE = 0;
            avgLABCH = new double[5];

            if (m_reference != null)
            {
                if (m_matchingStdWithDE.Count > 0)
                    this.chromaHueView1.LoadAllMatchesSearchByDE(m_reference, m_deTolerance, m_deFormula, m_deFormLCH, m_matchingStdWithDE, out avgDE, out avgLABCH, false, true);
            }
        }

        private void calcAvgVisualDescription(ColorObject reference, double avgDE, double[] avgLab)
        {
            if (reference != null)
            {
                calcAvgDeltaEDescription(reference, avgDE, avgLab);
            }
        }

        /// <summary>
        /// Converts the average Lab to LCh and shows it against the reference's own LCh values;
        /// returns early without a reference.
        /// </summary>
        private void FindAvgLabchAndDeltas(ColorObject reference, double[] avgLab)
        {
            if (reference == null)
                return;

            double[] matchLabch;
            double[] refLabch = reference.GetLabch();
            matchLabch = ColorLib.LabToLabCh(avgLab[0], avgLab[1], avgLab[2]);
            // The delta row is written first; displayRefAndFoundLABCH then gets null deltas, so it
            // fills only the found and reference rows and switches their captions to the Avg
            // forms.
            this.calculateDeltaLABCH(matchLabch, refLabch);
            this.displayRefAndFoundLABCH(matchLabch, refLabch, null, true);
        }

        /// <summary>
        /// Shows the average of selectedColors against m_reference, the reference stored by an
        /// earlier load; the formula settings also come from fields. loadAllLab must run first,
        /// because the averages it returns feed the description, the table and the swatch.
        /// </summary>
        internal void LoadAllFromSelectedColors(ColorObject measuredColor, List<Tuple<ColorObject, double>> selectedColors, DeltaEFormulaType deltaEFormula, MeasurementConditionType measurementCondition, double deltaETolerance, double[] deFormLCH)
        {
            m_matchingStdWithDE = selectedColors;
            double avgDE = 0;
            double[] avgLABCH = new double[5];
            List<ColorObject> matches = new List<ColorObject>();

            foreach (var item in selectedColors)
            {
                ColorObject co = item.Item1;
                matches.Add(co);
            }

            this.loadAllLab(out avgDE, out avgLABCH);
            // Only L, a and b of the averages are passed on; C and h are recomputed from them
            // where needed.
            double[] avgLabToCalcDeltaLabch = new double[] { avgLABCH[0], avgLABCH[1], avgLABCH[2] };
            this.calcAvgVisualDescription(m_reference, avgDE, avgLabToCalcDeltaLabch);

            FindAvgLabchAndDeltas(m_reference, avgLabToCalcDeltaLabch);
            this.loadReferenceSwatch(m_reference);
            this.loadAvgMatchSwatch(m_reference, avgLabToCalcDeltaLabch);
        }

        /// <summary>
        /// Gives the same averaged display as LoadAllFromSelectedColors, using the list already
        /// stored in m_matchingStdWithDE. With an empty list the averages stay zero, so the later
        /// steps work from Lab 0, 0, 0 and a delta E of 0.
        /// </summary>
        private void loadAllMatchesIntoGraphs()
        {
            double avgDE = 0;
            double[] avgLABCH = new double[5];

            this.loadAllLab(out avgDE, out avgLABCH);
            double[] avgLabToCalcDeltaLabch = new double[] { avgLABCH[0], avgLABCH[1], avgLABCH[2] };
            this.calcAvgVisualDescription(m_reference, avgDE, avgLabToCalcDeltaLabch);

            FindAvgLabchAndDeltas(m_reference, avgLabToCalcDeltaLabch);
            this.loadReferenceSwatch(m_reference);
            this.loadAvgMatchSwatch(m_reference, avgLabToCalcDeltaLabch);
        }
    }
}
