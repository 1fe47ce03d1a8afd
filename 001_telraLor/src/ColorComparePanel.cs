using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DaldaVex.Extensions.CopyProperties;
using DaldaVex.OmniConnect;
using DaldaVex.OmniConnect.Devices;
using DaldaVex.OmniConnect.Interfaces;
using DaldaVex.WinformsReactivity;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls.FocusTracking;
using Zalterix.Devices;
using Zalterix.DradeVio;
using Zalterix.Extensions.ColorLib;
using Zalterix.Object;
using Zalterix.Object.Notification.Teams;
using telraLor.Common.SmartInk;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Compares one sample (draw-down) of a colour standard with the standard: both swatches with
    /// their Lab values and the ΔE between them, the sample's measurements (a choice of them can be
    /// averaged into the sample), its note, and the SmartInk corrections for it. The arrows step
    /// through the samples, which the owning dialog handles; the other buttons are passed on too.
    /// Instrument readings taken while the panel is shown are added to the sample's measurements,
    /// as the paper white panel beside it takes the paper.
    /// </summary>
    public class ColorComparePanel : FocusTrackingUserControl
    {
        private readonly Button leftButton;
        private readonly Button rightButton;
        private readonly Label sampleNumLabel;
        private readonly Button newSampleButton;
        private readonly Button measurePaperButton;
        private readonly Panel refSwatch;
        private readonly Panel sampleSwatch;
        private readonly Label refLabel;
        private readonly Label sampleLabel;
        private readonly Label deltaELabel;
        private readonly CheckedListBox measurementsListBox;
        private readonly TextBox noteTextBox;
        private readonly SmartInkPanel smartInkPanel1;
        private readonly Button saveButton;
        private readonly Button saveAsStandardButton;

        private ColorObject m_ref;
        private ColorDrawDown m_sample;
        private ColorObject m_paper;
        private bool m_editMode;
        private bool m_viewOnlyMode;
        private bool m_loading;

        public event EventHandler LeftClicked;
        public event EventHandler RightClicked;
        public event EventHandler NewSampleClicked;
        public event EventHandler MeasurePaperClicked;
        public event EventHandler SaveClicked;
        public event EventHandler SaveAsStandardClicked;
        public event EventHandler<StandardsSmartInkAlertArgs> SubmitSmartInkCorrectionForReview;

        public ColorComparePanel()
        {
            leftButton = createButton("◀", (s, e) => LeftClicked?.Invoke(this, e));
            rightButton = createButton("▶", (s, e) => RightClicked?.Invoke(this, e));
            sampleNumLabel = new Label { AutoSize = true, Padding = new Padding(6, 8, 6, 0) };
            newSampleButton = createButton(MasterLocalizationList.Sample + " +", (s, e) => NewSampleClicked?.Invoke(this, e));
            measurePaperButton = createButton("Paper", (s, e) => MeasurePaperClicked?.Invoke(this, e));
            var topBar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36, WrapContents = false };
            topBar.Controls.AddRange(new Control[] { leftButton, sampleNumLabel, rightButton, newSampleButton, measurePaperButton });

            refSwatch = new Panel { Size = new Size(80, 60), BorderStyle = BorderStyle.FixedSingle };
            sampleSwatch = new Panel { Size = new Size(80, 60), BorderStyle = BorderStyle.FixedSingle };
            refLabel = new Label { AutoSize = true };
            sampleLabel = new Label { AutoSize = true };
            deltaELabel = new Label { AutoSize = true, Font = new Font("Segoe UI Semibold", 10f) };
            var compareBar = new TableLayoutPanel { Dock = DockStyle.Top, Height = 110, ColumnCount = 3 };
            compareBar.Controls.Add(refSwatch, 0, 0);
            compareBar.Controls.Add(sampleSwatch, 1, 0);
            compareBar.Controls.Add(deltaELabel, 2, 0);
            compareBar.Controls.Add(refLabel, 0, 1);
            compareBar.Controls.Add(sampleLabel, 1, 1);

            measurementsListBox = new CheckedListBox { Dock = DockStyle.Left, Width = 150, CheckOnClick = true };
            // Items added checked before the handle exists (Sample, as the dialog is filled) raise
            // ItemCheck too; Sample updates the comparison itself.
            measurementsListBox.ItemCheck += (s, e) => { if (IsHandleCreated) BeginInvoke((Action)updateCompare); };
            noteTextBox = new TextBox { Dock = DockStyle.Bottom, Height = 48, Multiline = true };
            noteTextBox.TextChanged += (s, e) => { if (!m_loading && m_sample != null) m_sample.Note = noteTextBox.Text; };

            // The SmartInk part keeps its own size (its layout and graphs are sized from it) and
            // scrolls in the room left.
            smartInkPanel1 = new SmartInkPanel();
            smartInkPanel1.AdjustLayoutForColorCompare();
            var smartInkHost = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            smartInkHost.Controls.Add(smartInkPanel1);
            smartInkPanel1.SubmitSmartInkCorrectionForReview += (s, args) =>
                SubmitSmartInkCorrectionForReview?.Invoke(this, args.CopyPropertiesTo(new StandardsSmartInkAlertArgs(), true));

            saveButton = createButton(MasterLocalizationList.Save, (s, e) => SaveClicked?.Invoke(this, e));
            saveAsStandardButton = createButton("Save as standard", (s, e) => SaveAsStandardClicked?.Invoke(this, e));
            var bottomBar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            bottomBar.Controls.AddRange(new Control[] { saveButton, saveAsStandardButton });

            Controls.Add(smartInkHost);
            Controls.Add(measurementsListBox);
            Controls.Add(noteTextBox);
            Controls.Add(compareBar);
            Controls.Add(topBar);
            Controls.Add(bottomBar);

            DeltaEFormula = DeltaEFormulaType.CIE2000;
            CMCRatio = new double[] { 2, 1 };
            DE2000KFactors = new double[] { 1, 1, 1 };
            DeltaETolerance = 2.0;
            ExistingNames = new List<string>();
            updateControls();

            Program.OmniRegistry.MeasurementReceived += OmniRegistryOnMeasurementReceived;
            TDService.GlobalTDService.RemissionReceived += GlobalTDService_RemissionReceived;
            KonicaSpectro.GlobalKonicaSpectro.OnMeasure += GlobalKonicaSpectro_OnMeasure;
            HandleDestroyed += (sender, args) =>
            {
                Program.OmniRegistry.MeasurementReceived -= OmniRegistryOnMeasurementReceived;
                TDService.GlobalTDService.RemissionReceived -= GlobalTDService_RemissionReceived;
                KonicaSpectro.GlobalKonicaSpectro.OnMeasure -= GlobalKonicaSpectro_OnMeasure;
            };
        }

        private Button createButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            button.Click += click;
            return button;
        }

        #region Properties

        public Button LeftButton { get { return leftButton; } }
        public Button RightButton { get { return rightButton; } }

        public DeltaEFormulaType DeltaEFormula { get; set; }
        public double[] CMCRatio { get; set; }
        public double[] DE2000KFactors { get; set; }
        public double DeltaETolerance { get; set; }

        /// <summary>
        /// Sample names already used by the standard.
        /// </summary>
        public List<string> ExistingNames { get; set; }

        /// <summary>
        /// True while a paper measurement is being taken for this panel.
        /// </summary>
        public bool LoadingPaper { get; set; }

        public int SelectedSampleIndex { get; set; }

        public string SampleNum
        {
            get { return sampleNumLabel.Text; }
            set { sampleNumLabel.Text = value; }
        }

        public ColorObject Ref
        {
            get { return m_ref; }
            set { m_ref = value; updateCompare(); }
        }

        public ColorObject Paper
        {
            get { return m_paper; }
            set { m_paper = value; updateCompare(); }
        }

        /// <summary>
        /// The sample as stored when it was selected; sampleChanged compares against it.
        /// </summary>
        public ColorDrawDown OriginalSample { get; set; }

        public ColorDrawDown Sample
        {
            get { return m_sample; }
            set
            {
                m_sample = value;
                m_loading = true;
                noteTextBox.Text = value?.Note ?? string.Empty;
                measurementsListBox.Items.Clear();
                // Numbered, so that two readings of one minute are two items (Mono's list keeps
                // the check marks by item).
                ColorDrawDownMeasurement[] history = value?.Ref31History ?? new ColorDrawDownMeasurement[0];
                for (int i = 0; i < history.Length; i++)
                    measurementsListBox.Items.Add((i + 1) + "  " + (history[i].Date.HasValue ? history[i].Date.Value.ToString("g") : MasterLocalizationList.Measurement), true);
                m_loading = false;
                updateCompare();
            }
        }

        /// <summary>
        /// The sample with its spectrum averaged over the measurements ticked in the list, or null
        /// when all of them (or none) are ticked.
        /// </summary>
        public ColorDrawDown SampleFromSelectedMeasurements
        {
            get
            {
                if (m_sample?.Ref31History == null) return null;
                var ticked = measurementsListBox.CheckedIndices.Cast<int>().Where(i => i < m_sample.Ref31History.Length).ToList();
                if (ticked.Count == 0 || ticked.Count == m_sample.Ref31History.Length) return null;
                double[] avg = new double[31];
                foreach (int i in ticked)
                {
                    double[] v = m_sample.Ref31History[i].Ref31?.Values;
                    if (v == null) return null;
                    for (int k = 0; k < avg.Length && k < v.Length; k++) avg[k] += v[k] / ticked.Count;
                }
                var sample = new ColorDrawDown(m_sample);
                sample.Ref31 = new ReflectanceSpectrum(avg);
                sample.Ref31History = ticked.Select(i => new ColorDrawDownMeasurement(m_sample.Ref31History[i])).ToArray();
                return sample;
            }
        }

        public BindingListWithRemoveEvent<InkCorrection> InkCorrections
        {
            get { return smartInkPanel1.InkCorrections; }
            set { smartInkPanel1.InkCorrections = value; }
        }

        public bool EditMode
        {
            get { return m_editMode; }
            set { m_editMode = value; updateControls(); }
        }

        public bool ViewOnlyMode
        {
            get { return m_viewOnlyMode; }
            set { m_viewOnlyMode = value; updateControls(); }
        }

        #endregion

        /// <summary>
        /// The ΔE formula, its factors and the tolerance come from the global spot preferences and
        /// tolerances.
        /// </summary>
        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            GlobalPreference gp = dbase.GetGlobalPreference(false, false);
            if (gp != null)
            {
                DeltaEFormula = gp.SpotDeltaEFormulaType;
                if (gp.SpotCMCRatio != null) CMCRatio = gp.SpotCMCRatio;
                if (gp.SpotDE2000KFactors != null) DE2000KFactors = gp.SpotDE2000KFactors;
            }
            GlobalTolerance tol = dbase.GetTolerance(false, false);
            if (tol != null)
                DeltaETolerance = tol.ColorStandardsDeltaE;
            updateCompare();
        }

        /// <summary>
        /// Sizes the SmartInk part for a standard (not a job sample).
        /// </summary>
        public void SetStandardSize()
        {
            smartInkPanel1.SetStandardSize();
        }

        /// <summary>
        /// True when the sample or its ink corrections were changed since it was selected.
        /// </summary>
        public bool sampleChanged()
        {
            if (smartInkPanel1.IsDirty) return true;
            if (m_sample == null) return OriginalSample != null;
            return OriginalSample == null || !m_sample.Equals(OriginalSample);
        }

        public static bool IsNullOrEmpty(double[] values)
        {
            return values == null || values.Length == 0;
        }

        private double[] factors()
        {
            return DeltaEFormula == DeltaEFormulaType.CMC ? CMCRatio : DE2000KFactors;
        }

        /// <summary>
        /// Draws both swatches and the ΔE of the sample (or of the ticked measurements) against the
        /// standard, and loads the SmartInk part with them.
        /// </summary>
        private void updateCompare()
        {
            refLabel.Text = sampleLabel.Text = deltaELabel.Text = string.Empty;
            refSwatch.BackColor = sampleSwatch.BackColor = Color.White;
            if (m_ref == null) return;

            IlluminantType illum = m_ref.GetIlluminantType();
            ObserverType obs = m_ref.GetObserverType();
            double[] refLab = m_ref.GetLab();
            if (refLab != null)
            {
                refSwatch.BackColor = ColorLib.LabToColor(refLab);
                refLabel.Text = string.Format("{0}\nL {1:F2} a {2:F2} b {3:F2}", m_ref.Name, refLab[0], refLab[1], refLab[2]);
            }

            ColorDrawDown sample = SampleFromSelectedMeasurements ?? m_sample;
            double[] sampleRef31 = sample?.Ref31?.Values;
            if (IsNullOrEmpty(sampleRef31) || refLab == null) return;

            double[] sampleLab = ColorLib.Ref31ToLab(sampleRef31, illum, obs);
            sampleSwatch.BackColor = ColorLib.LabToColor(sampleLab);
            sampleLabel.Text = string.Format("{0}\nL {1:F2} a {2:F2} b {3:F2}", sample.Name, sampleLab[0], sampleLab[1], sampleLab[2]);
            double deltaE = Math.Round(ColorLib.DeltaE(refLab, sampleLab, DeltaEFormula, factors()), 2);
            deltaELabel.Text = string.Format("∆E {0:F2}", deltaE);
            deltaELabel.ForeColor = deltaE > Math.Round(DeltaETolerance, 2) ? Color.Firebrick : Color.Green;

            double[] paperRef31 = m_paper?.GetRef31() ?? sample.SamplePaperRef31?.Values;
            smartInkPanel1.LoadData(m_ref, paperRef31, sampleRef31, illum, obs, DeltaEFormula, factors(), DeltaETolerance);
        }

        private void OmniRegistryOnMeasurementReceived(object sender, ReadOnlyDictionary<MeasurementType, double[]> e)
        {
            // The registry is shared, so only the panel that was shown or focused last takes a reading.
            if (!IsLastFocused)
                return;

            if (InvokeRequired)
            {
                Invoke(new Action(() => OmniRegistryOnMeasurementReceived(sender, e)));
                return;
            }

            try
            {
                IDevice device = sender as IDevice;
                if (device == null || !InstrumentUtils.OmniInstrumentEnabled(device)) return;

                double[] ref31;
                switch (device)
                {
                    case DatacolorPSeries pSeries:
                        if (!InstrumentUtils.OmniColorEnsure(pSeries, e)) return;
                        addSampleMeasurement(e[e.Keys.First()]);
                        break;

                    case IZeroFortyFiveDevice zeroFortyFive:
                        // The reading is taken under the standard's measurement condition.
                        if (m_ref == null || !zeroFortyFive.TryGetRef31(e, m_ref.GetMeasurementConditionType(), out ref31)) return;
                        addSampleMeasurement(ref31);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MasterLocalizationList.MeasurementError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void GlobalTDService_RemissionReceived(object sender, EventArgs e)
        {
            if (IsDisposed || !Visible)
                return;
            if (TopLevelControl is Form && Form.ActiveForm != TopLevelControl)
                return;

            if (InvokeRequired)
            {
                Invoke(new TDEventHandler(GlobalTDService_RemissionReceived), sender, e);
                return;
            }

            // The spectrum is read from the shared service; the event carries none.
            addSampleMeasurement(TDService.GlobalTDService.Ref31);
        }

        private void GlobalKonicaSpectro_OnMeasure(KonicaSpectro sender, double[] ref31)
        {
            if (IsDisposed || !Visible)
                return;
            if (TopLevelControl is Form && Form.ActiveForm != TopLevelControl)
                return;

            BeginInvoke((Action)(() => addSampleMeasurement(ref31)));
        }

        /// <summary>
        /// Adds a reading to the shown sample's measurements; the sample's spectrum becomes their
        /// average (a spectrum stored without measurements counts as the first one), measured on
        /// the panel's paper.
        /// </summary>
        private void addSampleMeasurement(double[] ref31)
        {
            if (m_sample == null || m_viewOnlyMode || !Visible || IsNullOrEmpty(ref31))
                return;

            var history = new List<ColorDrawDownMeasurement>(m_sample.Ref31History ?? new ColorDrawDownMeasurement[0]);
            if (history.Count == 0 && !IsNullOrEmpty(m_sample.Ref31?.Values))
                history.Add(new ColorDrawDownMeasurement(m_sample.ClientLastModified, m_sample.Ref31.Values, null, null));
            history.Add(new ColorDrawDownMeasurement(DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified), ref31, null, null));

            double[] avg = new double[ref31.Length];
            foreach (ColorDrawDownMeasurement m in history)
                for (int k = 0; k < avg.Length && k < m.Ref31.Values.Length; k++) avg[k] += m.Ref31.Values[k] / history.Count;

            m_sample.Ref31History = history.ToArray();
            m_sample.Ref31 = new ReflectanceSpectrum(avg);
            double[] paperRef31 = m_paper?.GetRef31();
            if (!IsNullOrEmpty(paperRef31))
                m_sample.SamplePaperRef31 = new ReflectanceSpectrum(paperRef31);
            Sample = m_sample;
        }

        private void updateControls()
        {
            // The dialog opens a new sample without EditMode and an existing one with it; both
            // take readings and are saved, so only the view-only mode locks the panel.
            bool editable = !m_viewOnlyMode;
            noteTextBox.ReadOnly = !editable;
            measurementsListBox.Enabled = !m_viewOnlyMode;
            newSampleButton.Enabled = editable;
            measurePaperButton.Enabled = editable;
            saveButton.Enabled = editable;
            saveAsStandardButton.Enabled = !m_viewOnlyMode;
        }
    }
}
