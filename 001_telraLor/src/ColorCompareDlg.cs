/*
 * Hosts a dialog that compares the drawdown samples of one reference color object, swapping
 * between a paper-white measurement panel and a color comparison panel so only one is visible at a
 * time. The caller sets Ref, InkCorrections and ExistingNames, and may call LoadFromAdmin; the Ref
 * setter snapshots the drawdowns so later edits can be detected. SelectedSampleIndex is the hinge
 * of the design: each change first writes the panel's current sample and ink corrections back into
 * Ref and the local correction list, then loads the newly chosen sample. New samples are appended
 * at once, or after a paper measurement when PaperMeasurementFreq is not None. Saving renames
 * samples and closes with OK, while a user close asks for confirmation if sampleChanged reports
 * edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.Object.Notification.Teams;
using DaldaVex.WinformsReactivity;

namespace telraLor
{
    public class ColorCompareDlg : Form
    {
        /* fields */
        ColorObject m_selectedRef = null;
        /// <summary>
        /// Set only by LoadFromAdmin; paperWhitePanel1_TookPaperMeasurement hands it back to the
        /// panel to load tolerances.
        /// </summary>
        ChromaDatabase m_dbase = null;
        /// <summary>
        /// Holds the corrections of every sample at once, each tagged with its SampleIndex; the
        /// panel only ever sees the subset for the selected index.
        /// </summary>
        List<InkCorrection> m_refInkCorrections = null;  // we use our own copy of the corrections

        /// <summary>
        /// Ids of color books that received a standard through Save As Standard, each id stored at
        /// most once; created in the constructor so the public getter never returns null.
        /// </summary>
        List<Int32> m_NewStdAddedBookIdList = null;

        public PaperMeasurementFreqType PaperMeasurementFreq { get; set; }

        /// <summary>
        /// Read by findSampleByName, so it must be set through ExistingNames before a new sample is
        /// created.
        /// </summary>
        List<String> m_ExistingNames;
        public bool isPantoneLive { get; set; }
        /// <summary>
        /// -1 means no sample is selected; the two save helpers do nothing in that state.
        /// </summary>
        Int32 m_selectedSampleIndex = -1;
        /// <summary>
        /// True while a new sample waits for a paper measurement; a measurement completes the
        /// sample, while Cancel drops it.
        /// </summary>
        bool m_processingNewSampleClick = false;
        /// <summary>
        /// Chosen by the StartNewSample caller: when true, cancelling the paper step closes the
        /// whole dialog with Cancel instead of returning to the compare panel.
        /// </summary>
        private bool m_closeOnCancelPaper = false;
        /// <summary>
        /// When false, a paper measurement loads tolerances into the compare panel because
        /// LoadFromAdmin has not done so.
        /// </summary>
        bool m_didLoadFromAdmin = false;


        bool m_EditMode;
        bool m_ViewMode;

        public ColorCompareDlg()
        {
            InitializeComponent();

            VisibleChanged += ColorCompareDlg_VisibleChanged;
            FormClosing += ColorCompareDlg_FormClosing;

            paperWhitePanel1.TookPaperMeasurement += paperWhitePanel1_TookPaperMeasurement;
            paperWhitePanel1.DoneClicked += PaperWhitePanel1_DoneClicked;
            paperWhitePanel1.CancelClicked += PaperWhitePanel1_CancelClicked;

            colorComparePanel1.SaveClicked += colorComparePanel1_SaveClicked;
            colorComparePanel1.SaveAsStandardClicked += ColorComparePanel1_SaveAsStandardClicked;
            colorComparePanel1.MeasurePaperClicked += colorComparePanel1_MeasurePaperClicked;
            colorComparePanel1.LeftClicked += ColorComparePanel1_LeftClicked;
            colorComparePanel1.RightClicked += ColorComparePanel1_RightClicked;
            colorComparePanel1.NewSampleClicked += ColorComparePanel1_NewSampleClicked;
            colorComparePanel1.SubmitSmartInkCorrectionForReview += ColorComparePanel1OnSubmitSmartInkCorrectionForReview;

            colorComparePanel1.SetStandardSize();
            m_NewStdAddedBookIdList = new List<int>();
            // Runs while Ref is null and the index is -1, so both navigation buttons start
            // disabled.
            updateControls();
        }

        // forward it on..
        public event EventHandler<StandardsSmartInkAlertArgs> SubmitSmartInkCorrectionForReview;
        /// <summary>
        /// Re-raises the panel's event with the panel as sender, so owners only need to subscribe
        /// to the dialog.
        /// </summary>
        private void ColorComparePanel1OnSubmitSmartInkCorrectionForReview(object sender, StandardsSmartInkAlertArgs args)
        {
            SubmitSmartInkCorrectionForReview?.Invoke(sender, args);
        }
        
        /* private methods */
        private int findSampleByName(string name)
        {
            // Exact, case-sensitive linear search; returns the position in m_ExistingNames or -1
            // when the name is absent.
            for (int sampindx = 0; sampindx < m_ExistingNames.Count; sampindx++)
            {
                if (m_ExistingNames[sampindx] == name)
                {
                    return sampindx;
                }
            }

            return -1;
        }

        private string findUniqueSampleName(string sampleName)
        {
            // Appends an increasing counter until the name is free, e.g. with "Sample" and "Sample
            // (1)" taken, the loop tries "Sample (1)", then returns "Sample (2)".
            string res = sampleName;

            int iter = 1;

            while (findSampleByName(res) != -1)
            {
                res = String.Format(sampleName + " ({0:D})", iter);
                iter++;
            }

            return res;
        }

        private void ColorComparePanel1_NewSampleClicked(object sender, EventArgs e)
        {
            StartNewSample(false);
        }

        public void StartNewSample(bool closeOnCancelPaper)
        {
            // The current sample is saved first so its edits are kept when the selection later
            // moves to the new sample.
            saveCurrentSample();
            saveInkCorrectionsForCurrentSample(); 

            // With a measurement frequency set, the panels are swapped and the new sample is
            // finished later in paperWhitePanel1_TookPaperMeasurement.
            if (PaperMeasurementFreq != PaperMeasurementFreqType.None)
            {
                paperWhitePanel1.Show();
                paperWhitePanel1.ShowDoneButton = false;
                paperWhitePanel1.ShowCancelButton = true;

                colorComparePanel1.Hide();

                m_processingNewSampleClick = true;
                m_closeOnCancelPaper = closeOnCancelPaper;
            }
            else
            {
                // Stays null when the panel has no paper, so the new sample then gets no paper
                // reflectance.
                double[] refvals = null;
                if (colorComparePanel1.Paper != null)
                    refvals = colorComparePanel1.Paper.GetRef31();
                finishNewSampleClicked(refvals);
            }
        }

        private void finishNewSampleClicked(double[] paperRef31)
        {
            // Before appending, the name of the current last sample is added to the known names
            // and pushed to the panel, so the uniqueness check covers it.
            if (m_selectedRef.DrawDownValues.Length != 0)
            {
                m_ExistingNames.Add(Ref.DrawDownValues[m_selectedRef.DrawDownValues.Length - 1].Name);
                colorComparePanel1.ExistingNames = m_ExistingNames;     // update names in the panel
            }

            ColorDrawDown dd = new ColorDrawDown();
            dd.Name = findUniqueSampleName(telraLor.Strings.MasterLocalizationList.Sample);
            // New drawdown value for sample may come from an add by CGATS/PDF/Excel.. Convert the time to unspecified so that the value is presented as it is
            dd.CreateDate = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            dd.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

            // The new sample inherits the panel's delta E formula and tolerance settings, so it is
            // judged the same way as the existing samples.
            dd.DeltaEFormula = colorComparePanel1.DeltaEFormula;
            dd.CMCRatio = colorComparePanel1.CMCRatio;
            dd.DE2000KFactors = colorComparePanel1.DE2000KFactors;
            dd.DeltaETolerance = colorComparePanel1.DeltaETolerance;

            // Paper reflectance is stored only when present; the paper-measurement path passes
            // null, so no value is set there.
            if (!ColorComparePanel.IsNullOrEmpty(paperRef31))
                dd.SamplePaperRef31 = new ReflectanceSpectrum(paperRef31);

            // DrawDownValues is an array, so it is copied to a list, extended and assigned back as
            // a new array.
            List<ColorDrawDown> sampleList =
                m_selectedRef.DrawDownValues.ToList();
            sampleList.Add(dd);

            m_selectedRef.DrawDownValues = sampleList.ToArray();
            // Selecting the last index saves the previous sample and then loads the new one into
            // the panel.
            SelectedSampleIndex = sampleList.Count - 1;
        }

        private void PaperWhitePanel1_CancelClicked(object sender, EventArgs e)
        {
            // Cancelling abandons any pending new sample; the drawdown list is left unchanged.
            m_processingNewSampleClick = false;

            if (!m_closeOnCancelPaper)
            {
                paperWhitePanel1.Hide();
                colorComparePanel1.Show();

                /* Set DialogResult to None, as the panel that was closed should not be treated as a dialog */
                this.DialogResult = DialogResult.None;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
        /// <summary>
        /// Builds a standard from the current sample and preselects RefBook in the save dialog; on
        /// OK the chosen book's id is recorded, and the standard is added in memory only when that
        /// book is RefBook.
        /// </summary>
        private void ColorComparePanel1_SaveAsStandardClicked(object sender, EventArgs e)
        {
            SaveSampleAsStandardDlg dlg = new SaveSampleAsStandardDlg(createNewStandardFromSelectedSample());
            if (RefBook != null)
                dlg.SelectedColorBook = RefBook;

            var dialogResult = dlg.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                if (!m_NewStdAddedBookIdList.Contains(dlg.SelectedColorBook.Id))
                    m_NewStdAddedBookIdList.Add(dlg.SelectedColorBook.Id);


                if (RefBook != null && dlg.SelectedColorBook.Id == RefBook.Id)
                {
                    RefBook.AddColorObject(dlg.NewStandard);
                }
            }
        }

        private void ColorComparePanel1_RightClicked(object sender, EventArgs e)
        {
            // The setter does not clamp; updateControls disables the buttons at either end so the
            // index stays in range.
            SelectedSampleIndex++;
            updateControls();
        }

        private void ColorComparePanel1_LeftClicked(object sender, EventArgs e)
        {
            SelectedSampleIndex--;
            updateControls();
        }

        /// <summary>
        /// Only reachable from the Measure Paper path; any measurement was already applied by
        /// paperWhitePanel1_TookPaperMeasurement, so this just swaps the panels back.
        /// </summary>
        private void PaperWhitePanel1_DoneClicked(object sender, EventArgs e)
        {
            paperWhitePanel1.Hide();
            colorComparePanel1.Show();
        }

        void paperWhitePanel1_TookPaperMeasurement(object sender, EventArgs e)
        {
            if (!m_didLoadFromAdmin)
            {
                colorComparePanel1.LoadFromAdmin(m_dbase);  //load tolerances
            }

            // set the PaperMeasurementFreq to NONE is current freq is ONCE
            if (PaperMeasurementFreq == PaperMeasurementFreqType.Once)
                PaperMeasurementFreq = PaperMeasurementFreqType.None;

            m_closeOnCancelPaper = false;

            // A pending new sample is finished with null paper reflectance, before the compare
            // panel receives the measured paper below.
            if (m_processingNewSampleClick)
            {
                m_processingNewSampleClick = false;
                finishNewSampleClicked(null);
            }

            paperWhitePanel1.Hide();
            colorComparePanel1.Paper = paperWhitePanel1.Paper;
            colorComparePanel1.Show();
        }

        private void colorComparePanel1_SaveClicked(object sender, EventArgs e)
        {
            SaveAllSamplesDlg dlg = new SaveAllSamplesDlg();
            // The save dialog edits the names in drawdown order with the current sample
            // preselected; the indexes line up with DrawDownValues.
            dlg.SampleNames = sampleNamesFromColorObject(m_selectedRef);
            dlg.SelectedSampleIndex = m_selectedSampleIndex;

            DialogResult res = dlg.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                // Current sample and corrections are written back before renaming, so nothing
                // shown in the panel is lost.
                saveCurrentSample();
                saveInkCorrectionsForCurrentSample();

                sampleNamesToColorObject(dlg.SampleNames, ref m_selectedRef);

                // On a modal form this closes the dialog (under Mono at once, closing events and
                // all, so the close query is dropped first).
                FormClosing -= ColorCompareDlg_FormClosing; // also query the user on close, so avoid double throw
                DialogResult = DialogResult.OK;
            }
            else
            {
                // Keeps the modal dialog open when the save dialog is cancelled.
                DialogResult = DialogResult.None;
            }
        }

        private string[] sampleNamesFromColorObject(ColorObject co)
        {
            // Index i of the result is the name of drawdown i.
            string[] names = new string[co.DrawDownValues.Length];

            for (int i = 0; i < names.Length; i++)
                names[i] = co.DrawDownValues[i].Name;

            return names;
        }

        private void sampleNamesToColorObject(string[] sampleNames, ref ColorObject co)
        {
            // Copies names by index up to the shorter of the two lengths; extra names or samples
            // are left as they were.
            for (int i = 0; i < sampleNames.Length && i < co.DrawDownValues.Length; i++)
            {
                co.DrawDownValues[i].Name = sampleNames[i];
            }
        }

        private ColorObject createNewStandardFromSelectedSample()
        {
            ColorObject newStandard = new ColorObject();
            // Prefers the sample built from the panel's selected measurements and falls back to
            // the whole sample.
            ColorDrawDown sample = 
                colorComparePanel1.SampleFromSelectedMeasurements != null ? 
                colorComparePanel1.SampleFromSelectedMeasurements : colorComparePanel1.Sample;

            newStandard.Name = sample.Name;

            // The spectrum is stored under the reference's illuminant, observer and measurement
            // condition, and the Lab value below is computed with the same illuminant and
            // observer.
            ColorSpecification col_specs = new ColorSpecification(m_selectedRef.GetIlluminantType(),
                m_selectedRef.GetObserverType(), m_selectedRef.GetMeasurementConditionType());
            newStandard.AddColorValue(new ColorValue(col_specs, sample.Ref31));

            double[] tmpLab = ColorLib.Ref31ToLab(sample.Ref31.Values, m_selectedRef.GetIlluminantType(), m_selectedRef.GetObserverType());
            ColorCIELab thisLab = new ColorCIELab(tmpLab[0], tmpLab[1], tmpLab[2]);
            
            newStandard.AddLab(thisLab);
            // Notes always come from the panel's full sample, even when the spectrum came from the
            // selected measurements.
            newStandard.Notes = colorComparePanel1.Sample.Note;
            // New color object for this sample may come from an add by CGATS/PDF/Excel.. Convert the time to unspecified so that the value is presented as it is
            newStandard.CreateDate = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            newStandard.ModifiedDate = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            newStandard.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;

            return newStandard;
        }

        private void colorComparePanel1_MeasurePaperClicked(object sender, EventArgs e)
        {
            // Opened from the compare panel, the paper step shows only Done, so it cannot close
            // the dialog and does not create a sample.
            colorComparePanel1.Hide();
            paperWhitePanel1.ShowDoneButton = true;
            paperWhitePanel1.ShowCancelButton = false;
            paperWhitePanel1.Show();
        }

        private void ColorCompareDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes are questioned, and only when something differs from the
            // snapshot taken when Ref was set.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (sampleChanged())
                {
                    DialogResult res = MessageBox.Show(telraLor.Strings.MasterLocalizationList.ModifiedSampleAreYouSure,
                        "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    switch (res)
                    {
                        case DialogResult.No:
                            // Answering No keeps the dialog open; Yes lets it close with Cancel,
                            // dropping the edits.
                            e.Cancel = true;
                            break;
                        case DialogResult.Yes:
                            DialogResult = DialogResult.Cancel;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(res));
                    }

                }
            }
        }

        /* Public methods and properties */
        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            // Marks tolerances as loaded so a later paper measurement does not load them again.
            m_didLoadFromAdmin = true;

            paperWhitePanel1.Hide();
            colorComparePanel1.Show();

            colorComparePanel1.LoadFromAdmin(dbase);

            m_dbase = dbase;
        }

        public ColorBook RefBook { get; set; }

        public ColorObject Ref
        {
            get { return m_selectedRef; }
            set
            {
                // The panel receives the object itself, so edits made there and here act on the
                // same ColorObject.
                m_selectedRef = value;
                colorComparePanel1.Ref = value;
                if (m_selectedRef != null)
                {
                    // The paper panel measures under the same condition as the reference.
                    paperWhitePanel1.MeasurementCond = m_selectedRef.GetMeasurementConditionType();

                    // add LAB data for standards that only have spectral data
                    if (!m_selectedRef.HasDeltaLab && m_selectedRef.GetRef31() != null)
                    {
                        // Lab is derived from the reflectance using the reference's own illuminant
                        // and observer.
                        double[] tmpLab = ColorLib.Ref31ToLab(m_selectedRef.GetRef31(),
                            m_selectedRef.GetIlluminantType(), m_selectedRef.GetObserverType());
                        ColorCIELab thisLab = new ColorCIELab(tmpLab[0], tmpLab[1], tmpLab[2]);
                        m_selectedRef.AddLab(thisLab);
                    }

                    // Snapshots the drawdowns for sampleChanged and for each sample's
                    // OriginalSample.
                    fillOrigSampleLast(m_selectedRef);
                }
                updateControls();
            }
        }

        public ColorObject Paper
        {
            get { return colorComparePanel1.Paper; }
            set { colorComparePanel1.Paper = value; }
        }

        /// <summary>
        /// Returns the reference's array itself, so it reflects every saved sample and appended
        /// drawdown.
        /// </summary>
        public ColorDrawDown[] Samples => m_selectedRef.DrawDownValues;

        public List<InkCorrection> InkCorrections
        {
            get { return m_refInkCorrections; }
            set
            {
                // Copies the list so adding or removing corrections here leaves the caller's list
                // unchanged.
                m_refInkCorrections = value.ToList(); //let's make a copy, as this may be altered permanently in interface
            }
        }

        public List<int> NewStdAddedBookIdList
        {
            get { return m_NewStdAddedBookIdList; }
        }

        public List<InkCorrection> InkCorrectionsForSample(int sampleIndex)
        {
            // Returns a new list of the corrections tagged with the given index; unsaved edits of
            // the selected sample appear only after saveInkCorrectionsForCurrentSample.
            return m_refInkCorrections.FindAll((ic) => ic.SampleIndex == sampleIndex);
        }

        private void saveInkCorrectionsForCurrentSample()
        {
            if (m_selectedSampleIndex == -1) return;  // something is funny.. here
            // All corrections stored for the current index are replaced by the panel's list as a
            // whole.
            m_refInkCorrections.RemoveAll(
                (ic) => ic.SampleIndex == m_selectedSampleIndex);
            m_refInkCorrections.AddRange(colorComparePanel1.InkCorrections);
        }

        private void saveCurrentSample()
        {
            var sample = colorComparePanel1.Sample;
            // Writes the panel's sample into its slot only when one is loaded and the index falls
            // inside the array.
            if (sample != null && m_selectedSampleIndex >= 0 && m_selectedSampleIndex < m_selectedRef.DrawDownValues.Length)
            {
                m_selectedRef.DrawDownValues[m_selectedSampleIndex] = sample;
            }
        }

        public Int32 SelectedSampleIndex
        {
            get { return m_selectedSampleIndex; }
            set
            {
                // Saving before the field changes is what keeps the old sample's edits; after the
                // assignment they would go to the new index.
                saveCurrentSample();
                saveInkCorrectionsForCurrentSample();

                m_selectedSampleIndex = value;

                // An out-of-range value still updates the field, but the panel keeps showing the
                // previous sample.
                if (m_selectedSampleIndex >= 0 && m_selectedSampleIndex < m_origSampleList.Count)
                {
                    colorComparePanel1.OriginalSample = m_origSampleList[m_selectedSampleIndex];
                }

                if (Ref != null && m_selectedSampleIndex >= 0 && m_selectedSampleIndex < Ref.DrawDownValues.Length)
                {
                    ColorDrawDown sample = Ref.DrawDownValues[m_selectedSampleIndex];
                    if (sample != null)
                    {
                        colorComparePanel1.SelectedSampleIndex = m_selectedSampleIndex;
                        colorComparePanel1.Sample = sample;
                        // For example, index 1 of three samples shows "Sample 2 of 3".
                        colorComparePanel1.SampleNum = String.Format("{0:S} {1:D} of {2:D}", Strings.MasterLocalizationList.Sample, m_selectedSampleIndex + 1, Ref.DrawDownValues.Length);

                        List<InkCorrection> ics = m_refInkCorrections.FindAll((ic) => ic.SampleIndex == m_selectedSampleIndex);
                        // The panel gets a new list built from the matching corrections; they
                        // return to m_refInkCorrections on the next save.
                        colorComparePanel1.InkCorrections = new BindingListWithRemoveEvent<InkCorrection>(ics);

                        if (sample != null)
                            this.Text = String.Format(Strings.MasterLocalizationList.Sample + ": {0:S}", sample.Name);
                    }
                }

                updateControls();
            }
        }

        /// <summary>
        /// The same list instance is shared with the panel.
        /// </summary>
        public List<String> ExistingNames { set { m_ExistingNames = value; colorComparePanel1.ExistingNames = value; } }

        /// <summary>
        /// Copies of the drawdowns taken when Ref was set, aligned by index with DrawDownValues.
        /// </summary>
        private List<ColorDrawDown> m_origSampleList;

        private void fillOrigSampleLast(ColorObject refColor)
        {
            // The list is reused and cleared, so a new Ref replaces the old snapshot completely.
            if (m_origSampleList == null) m_origSampleList = new List<ColorDrawDown>();
            else m_origSampleList.Clear();

            foreach (ColorDrawDown dd in refColor.DrawDownValues)
            {
                m_origSampleList.Add(new ColorDrawDown(dd));
            }
        }

        public bool EditMode
        {
            get { return m_EditMode; }
            set
            {
                // Pushed to both panels so they agree on whether editing is allowed.
                m_EditMode = value;
                colorComparePanel1.EditMode = value;
                paperWhitePanel1.EditMode = value;
            }
        }

        public bool ViewMode
        {
            get { return m_ViewMode; }
            set
            {
                m_ViewMode = value;
                // The compare panel calls this mode ViewOnlyMode.
                colorComparePanel1.ViewOnlyMode = value;
                paperWhitePanel1.ViewMode = value;
            }
        }

        private void ColorCompareDlg_VisibleChanged(object sender, EventArgs e)
        {
            updateControls();
        }

        public Boolean sampleChanged()
        {
            // Reports a change when the panel has one, when samples were added, or when any slot
            // differs in nullness or by Equals from its snapshot.
            if (colorComparePanel1.sampleChanged()) return true;

            if (m_origSampleList.Count != Ref.DrawDownValues.Length) return true;

            for (int i = 0; i < m_origSampleList.Count; i++)
            {
                if (m_origSampleList[i] == null && Ref.DrawDownValues[i] != null) return true;
                if (m_origSampleList[i] != null && Ref.DrawDownValues[i] == null) return true;
                if (m_origSampleList[i] != null && Ref.DrawDownValues[i] != null)
                {
                    if (!Ref.DrawDownValues[i].Equals(m_origSampleList[i])) return true;
                }
            }

            return false;
        }

        public void updateControls()
        {
            // Right is enabled only when a later sample exists and Left when an earlier one does;
            // with three samples at index 2, Right is disabled and Left enabled.
            colorComparePanel1.RightButton.Enabled = Ref != null && m_selectedSampleIndex < (Ref.DrawDownValues.Length - 1);
            colorComparePanel1.LeftButton.Enabled = m_selectedSampleIndex > 0;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorCompareDlg));
            this.colorComparePanel1 = new telraLor.ColorComparePanel();
            this.paperWhitePanel1 = new telraLor.PaperWhitePanel();
            this.SuspendLayout();
            // 
            // colorComparePanel1
            // 
            this.colorComparePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.colorComparePanel1, "colorComparePanel1");
            this.colorComparePanel1.EditMode = false;
            this.colorComparePanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorComparePanel1.LoadingPaper = false;
            this.colorComparePanel1.Name = "colorComparePanel1";
            this.colorComparePanel1.OriginalSample = null;
            this.colorComparePanel1.Paper = null;
            this.colorComparePanel1.Ref = null;
            this.colorComparePanel1.Sample = null;
            this.colorComparePanel1.ViewOnlyMode = false;
            // 
            // paperWhitePanel1
            // 
            this.paperWhitePanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.paperWhitePanel1, "paperWhitePanel1");
            this.paperWhitePanel1.EditMode = false;
            this.paperWhitePanel1.Name = "paperWhitePanel1";
            this.paperWhitePanel1.Paper = null;
            this.paperWhitePanel1.ViewMode = false;
            // 
            // ColorCompareDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.colorComparePanel1);
            this.Controls.Add(this.paperWhitePanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ColorCompareDlg";
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// Both panels are created in InitializeComponent and always added; the dialog switches
        /// between them with Show and Hide.
        /// </summary>
        private ColorComparePanel colorComparePanel1;
        private PaperWhitePanel paperWhitePanel1;
    }
}
