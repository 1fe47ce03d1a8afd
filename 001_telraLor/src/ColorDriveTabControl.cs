/*
 * Shows the Color Drive data of one scan in a job: a two-column grid lists tabs, and picking a row
 * shows the matching stacked view and hides the rest. InitFromJob decides which tabs and views are
 * active from the job's families and custom info fields, and stores that choice in the m_has flags
 * that gate every later validate, save and load. LoadFromScan then binds a scan index, which the
 * calculate and submit methods need before they do anything. Those methods write the views'
 * entered values into the scan, send a T2a, T2b or T2c request through ColorDrive, store the
 * response, reload all views and raise ColorDriveDataChanged.
 */
namespace telraLor
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Zalterix.Object;

    using telraLor.Strings;

    public partial class ColorDriveTabControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Stays null until InitFromJob or LoadFromScan runs; while it is null, every public
        /// operation returns false or an empty string.
        /// </summary>
        private Job m_job = null;

        /// <summary>
        /// These labels are written into the grid's text column, and tabGridView_SelectionChanged
        /// matches the selected row's text against them, so a row's label must equal one of them
        /// exactly or every view is hidden.
        /// </summary>
        private string TAB_SCORES = StringConstants.Scores;
        private string TAB_REG = StringConstants.Reg;
        private string TAB_VISUAL = StringConstants.Visual;
        private string TAB_OPACITY = StringConstants.Opacity;
        private string TAB_GLOSS = StringConstants.Gloss;
        private string TAB_INFO = StringConstants.Info;

        /// <summary>
        /// -1 means no scan is bound. InitFromJob resets it to -1; LoadFromScan and the ScanIndex
        /// setter assign it. Some methods test only for -1, while others also check that it is
        /// below ScanCount.
        /// </summary>
        private int m_scanIndex = -1;
        /// <summary>
        /// Set only by InitFromJob. The gloss flag gates only the gloss tab and LoadFromScan; the
        /// other flags also gate validation and saving.
        /// </summary>
        private bool m_hasReg = false;
        private bool m_hasVisual = false;
        private bool m_hasOpacity = false;
        private bool m_hasGloss = false;
        private bool m_hasInfo = false;

        // Add an event so the form that is hosting this control can be notified when the Color Drive data changes.
        public event EventHandler ColorDriveDataChanged = null;

        #endregion


        /// <summary>
        /// InitializeComponent must run first, because the handlers below attach to controls that
        /// it creates.
        /// </summary>
        public ColorDriveTabControl()
        {
            InitializeComponent();

            this.tabGridView.SelectionChanged += this.tabGridView_SelectionChanged;

            this.colorDriveSummary1.CalculateClicked += this.colorDriveSummary1_CalculateClicked;
            this.colorDriveSummary1.SubmitClicked += this.colorDriveSummary1_SubmitClicked;

            this.colorDriveRegView1.ValuesChanged += this.UserEnteredDataView_ValuesChanged;
            this.colorDriveVisualView1.ValuesChanged += this.UserEnteredDataView_ValuesChanged;
            this.colorDriveOpacityView1.ValuesChanged += this.UserEnteredDataView_ValuesChanged;
            this.colorDriveInfoView1.ValuesChanged += this.UserEnteredDataView_ValuesChanged;
        }

        #region Methods

        public bool EnableKeyPresses { get; set; }

        /// <summary>
        /// Returns the job's stored T1 response as it stands, or an empty string when no job is
        /// set.
        /// </summary>
        public string ColorDriveJobData
        {
            get
            {
                if (m_job != null)
                    return m_job.ColorDriveXmlT1Response;

                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the bound scan's stored data, or an empty string when there is no job or the
        /// index is outside 0..ScanCount-1. Unlike GetScanColorDriveData, it does not first save
        /// values that are still only in the views.
        /// </summary>
        public string ColorDriveScanData
        {
            get
            {
                if (m_job != null && m_scanIndex >= 0 && m_scanIndex < m_job.ScanCount)
                    return m_job.Scans[m_scanIndex].ColorDriveData;

                return string.Empty;
            }
        }

        /// <summary>
        /// Shared by the reg, visual, opacity and info views.
        /// </summary>
        private void UserEnteredDataView_ValuesChanged(object sender, EventArgs e)
        {
            if (m_job == null)
                return;

            if (m_scanIndex < 0 || m_scanIndex >= m_job.ScanCount)
                return;

            // The reg, visual and opacity branches each clear the scores in the scan that depend
            // on that view's input, and their return value decides whether the scan is reloaded. A
            // change in the info view always forces a reload. Any other sender leaves recalc
            // false.
            bool recalc = false;

            if (sender is ColorDriveRegView)
            {
                recalc = ColorDriveUtils.ClearRegFamilyScoresInScan(m_job.Scans[m_scanIndex]);
            }
            else if (sender is ColorDriveVisualView)
                recalc = ColorDriveUtils.ClearVisualFamilyScoreInScan(m_job.Scans[m_scanIndex]);
            else if (sender is ColorDriveOpacityView)
                recalc = ColorDriveUtils.ClearOpacityScoreInScan(m_job.Scans[m_scanIndex]);
            else if (sender is ColorDriveInfoView)
                recalc = true;

            if (recalc)
            {
                // Unlike the other views, the info view is saved here without checking m_hasInfo.
                this.colorDriveInfoView1.SaveToScan(m_job, m_scanIndex);
                
                if (m_hasReg)
                    this.colorDriveRegView1.SaveToScan(m_job, m_scanIndex);

                if (m_hasVisual)
                    this.colorDriveVisualView1.SaveToScan(m_job, m_scanIndex);

                if (m_hasOpacity)
                    this.colorDriveOpacityView1.SaveToScan(m_job, m_scanIndex);

                // The final state is cleared after the views are saved, and LoadFromScan then
                // reloads every view, so the summary and scores show the cleared results.
                ColorDriveUtils.ClearFinalStateInScan(m_job.Scans[m_scanIndex]);

                LoadFromScan(m_job, m_scanIndex);
            }

            // Raised whenever a job and an in-range scan exist, even when recalc stayed false.
            if (ColorDriveDataChanged != null)
                ColorDriveDataChanged(this, new EventArgs());

        }


        /// <summary>
        /// The action depends on the summary's state. FINAL does nothing. RUNNING goes straight to
        /// the full calculation, which shows a message if validation fails.
        /// </summary>
        private void colorDriveSummary1_CalculateClicked(object sender, EventArgs e)
        {
            switch (this.colorDriveSummary1.State)
            {
                case ColorDriveState.FINAL:
                    break;
                case ColorDriveState.RUNNING:
                    CalculateRunningAndFinalColorDriveScores();
                    break;
                // The views are checked silently here. The else-if chain stops at the first view
                // that fails. If all pass, both running and final scores are calculated; otherwise
                // only the running scores are, since that step needs no validation. For example, a
                // job with a Reg family whose reg view fails ValidateData gets only the T2a
                // request.
                case ColorDriveState.NONE:
                    bool valid = true;

                    if (m_hasReg && !this.colorDriveRegView1.ValidateData())
                        valid = false;
                    else if (m_hasVisual && !this.colorDriveVisualView1.ValidateData())
                        valid = false;
                    else if (m_hasOpacity && !this.colorDriveOpacityView1.ValidateData())
                        valid = false;
                    else if (m_hasInfo && !this.colorDriveInfoView1.ValidateData())
                        valid = false;

                    if (valid)
                        CalculateRunningAndFinalColorDriveScores();
                    else
                        CalculateRunningColorDriveScores();
                    break;
            }
        }

        /// <summary>
        /// Submits the scan that is currently bound.
        /// </summary>
        private void colorDriveSummary1_SubmitClicked(object sender, EventArgs e)
        {
            SubmitFinalColorDriveScores(m_scanIndex);
        }

        // Calculate and save the running and final scores if all required data is available.
        public bool CalculateRunningAndFinalColorDriveScores()
        {
            // Returns false with no message when there is no job or no scan. A validation failure
            // shows a message for the first failing view only, in the order reg, visual, opacity,
            // info.
            bool result = false;

            if (m_job == null)
                return false;

            if (m_scanIndex == -1)
                return false;

            // Validate data first.
            if (m_hasReg && !this.colorDriveRegView1.ValidateData())
            {
                MessageBox.Show(MessageBoxStrings.RegistrationScore, MessageBoxStrings.CD);
                return false;
            }
            else if (m_hasVisual && !this.colorDriveVisualView1.ValidateData())
            {
                MessageBox.Show(MessageBoxStrings.VisualScore, MessageBoxStrings.CD);
                return false;
            }
            else if (m_hasOpacity && !this.colorDriveOpacityView1.ValidateData())
            {
                MessageBox.Show(MessageBoxStrings.SubstrateOpacityValue, MessageBoxStrings.CD);
                return false;
            }
            else if (m_hasInfo && !this.colorDriveInfoView1.ValidateData())
            {
                MessageBox.Show(ColorDriveStrings.InfoValueMissing, MessageBoxStrings.CD);
                return false;
            }
            // The wait cursor and dialog are set up before the blocking requests. Both exits after
            // this point, success and failure, close the dialog and restore the cursor further
            // down.
            Cursor = Cursors.WaitCursor;
            WaitDlg wait_dlg = new WaitDlg();
            wait_dlg.ProgressBar.Hide();

            wait_dlg.Show();
            wait_dlg.Message = WaitMessageStrings.RunningandFinalScores;


            if (m_hasInfo)
                this.colorDriveInfoView1.SaveToScan(m_job, m_scanIndex);

            if (m_hasReg)
                this.colorDriveRegView1.SaveToScan(m_job, m_scanIndex);

            if (m_hasVisual)
                this.colorDriveVisualView1.SaveToScan(m_job, m_scanIndex);

            if (m_hasOpacity)
                this.colorDriveOpacityView1.SaveToScan(m_job, m_scanIndex);

            // Calculate running scores using T2a.
            string t2aRequest = ColorDriveUtils.CreateT2aRequestXml(m_job, m_scanIndex);
            ColorDrive colorDrive = new ColorDrive();
            result = colorDrive.SendReceiveT2a(t2aRequest);

            if (result)
            {
                // The t2aRequest variable is reused to hold the T2b request.
                t2aRequest = ColorDriveUtils.CreateT2bRequestXml(this.m_job, m_scanIndex);

                result = colorDrive.SendReceiveT2b(t2aRequest);

                if (result)
                {
                    // Replaces the scan's data with the raw response.
                    // CalculateFinalColorDriveScores passes its response through
                    // PrepXmlResponseForScan first.
                    this.m_job.Scans[m_scanIndex].ColorDriveData = colorDrive.LastXmlResponse;

                    // The info, visual and opacity views are saved again after ColorDriveData is
                    // replaced, so their entered values go back into the new data. The reg view is
                    // not saved again, and the info view is saved without checking m_hasInfo.
                    this.colorDriveInfoView1.SaveToScan(m_job, m_scanIndex);

                    if (m_hasVisual)
                        this.colorDriveVisualView1.SaveToScan(m_job, m_scanIndex);

                    if (m_hasOpacity)
                        this.colorDriveOpacityView1.SaveToScan(m_job, m_scanIndex);

                    LoadFromScan(m_job, m_scanIndex);

                    if (ColorDriveDataChanged != null)
                        ColorDriveDataChanged(this, new EventArgs());
                }
            }

            wait_dlg.Close();
            Cursor = Cursors.Default;

            // The error text is LastResponseDetails when it is non-empty, and LastResponse
            // otherwise.
            if (!result)
            {
                string msg = (colorDrive.LastResponseDetails.Length > 0) ? colorDrive.LastResponseDetails : colorDrive.LastResponse;
                MessageBox.Show(msg, MessageBoxStrings.CDMessages);
            }
            return result;
        }
        /// <summary>
        /// Uses the same guards and validation messages as CalculateRunningAndFinalColorDriveScores
        /// but sends only a T2b request. The response goes through PrepXmlResponseForScan before it
        /// is stored, and afterwards the info view is saved again only when m_hasInfo is set.
        /// </summary>
        public bool CalculateFinalColorDriveScores()
        {
            bool result = false;

            if (m_job == null)
                return false;

            if (m_scanIndex == -1)
                return false;

            // Validate data first.
            if (m_hasReg && !this.colorDriveRegView1.ValidateData())
            {
                MessageBox.Show(MessageBoxStrings.RegistrationScore, MessageBoxStrings.CD);
                return false;
            }
            else if (m_hasVisual && !this.colorDriveVisualView1.ValidateData())
            {
                MessageBox.Show(MessageBoxStrings.VisualScore, MessageBoxStrings.CD);
                return false;
            }
            else if (m_hasOpacity && !this.colorDriveOpacityView1.ValidateData())
            {
                MessageBox.Show(MessageBoxStrings.SubstrateOpacityValue, MessageBoxStrings.CD);
                return false;
            }
            else if (m_hasInfo && !this.colorDriveInfoView1.ValidateData())
            {
                MessageBox.Show(ColorDriveStrings.InfoValueMissing, MessageBoxStrings.CD);
                return false;
            }

            Cursor = Cursors.WaitCursor;
            WaitDlg wait_dlg = new WaitDlg();
            wait_dlg.ProgressBar.Hide();

            wait_dlg.Show();
            wait_dlg.Message = WaitMessageStrings.FinalScores;


            if (m_hasInfo)
                this.colorDriveInfoView1.SaveToScan(m_job, m_scanIndex);

            if (m_hasReg)
                this.colorDriveRegView1.SaveToScan(m_job, m_scanIndex);

            if (m_hasVisual)
                this.colorDriveVisualView1.SaveToScan(m_job, m_scanIndex);

            if (m_hasOpacity)
                this.colorDriveOpacityView1.SaveToScan(m_job, m_scanIndex);

            // Calculate final scores using T2b.
            string t2bRequest = ColorDriveUtils.CreateT2bRequestXml(m_job, m_scanIndex);
            ColorDrive colorDrive = new ColorDrive();
            result = colorDrive.SendReceiveT2b(t2bRequest);

            if (result)
            {
                m_job.Scans[m_scanIndex].ColorDriveData = ColorDriveUtils.PrepXmlResponseForScan(colorDrive.LastXmlResponse);

                if (m_hasVisual)
                    this.colorDriveVisualView1.SaveToScan(m_job, m_scanIndex);

                if (m_hasOpacity)
                    this.colorDriveOpacityView1.SaveToScan(m_job, m_scanIndex);

                if (m_hasInfo)
                    this.colorDriveInfoView1.SaveToScan(m_job, m_scanIndex);

                LoadFromScan(m_job, m_scanIndex);

                if (ColorDriveDataChanged != null)
                    ColorDriveDataChanged(this, new EventArgs());
            }

            wait_dlg.Close();
            Cursor = Cursors.Default;

            if (!result)
            {
                string msg = (colorDrive.LastResponseDetails.Length > 0) ? colorDrive.LastResponseDetails : colorDrive.LastResponse;
                MessageBox.Show(msg, MessageBoxStrings.CDMessages);
            }
            return result;
        }

        /// <summary>
        /// Skips validation entirely, so it also works when some views hold incomplete data.
        /// SaveToScan is not called on any view beforehand, so the T2a request is built from what
        /// the scan already holds.
        /// </summary>
        public bool CalculateRunningColorDriveScores()
        {
            bool result = false;

            if (m_job == null)
                return false;

            if (m_scanIndex == -1)
                return false;

            Cursor = Cursors.WaitCursor;
            WaitDlg wait_dlg = new WaitDlg();
            wait_dlg.ProgressBar.Hide();
            wait_dlg.Show();
            wait_dlg.Message = WaitMessageStrings.RunningScores;


            string t2aRequest = ColorDriveUtils.CreateT2aRequestXml(m_job, m_scanIndex);
            ColorDrive colorDrive = new ColorDrive();
            result = colorDrive.SendReceiveT2a(t2aRequest);

            if (result)
            {
                // The T2a response is passed to SaveT2aResponseToScan with the scan, rather than
                // being assigned to ColorDriveData directly as in the T2b paths.
                ColorDriveUtils.SaveT2aResponseToScan(colorDrive.LastXmlResponse, m_job.Scans[m_scanIndex]);
                LoadFromScan(m_job, m_scanIndex);

                if (ColorDriveDataChanged != null)
                    ColorDriveDataChanged(this, new EventArgs());
                
            }

            wait_dlg.Close();
            Cursor = Cursors.Default;

            if (!result)
            {
                string msg = (colorDrive.LastResponseDetails.Length > 0) ? colorDrive.LastResponseDetails : colorDrive.LastResponse;
                MessageBox.Show(msg, MessageBoxStrings.CDMessages);
            }
            return result;
        }


        /// <summary>
        /// The guards test the field m_scanIndex, not the argument. The argument alone picks the
        /// scan that is sent and then stamped with a submit date. No view values are saved before
        /// the request is built.
        /// </summary>
        public bool SubmitFinalColorDriveScores(int scanIndex)
        {
            bool result = false;

            if (m_job == null)
                return false;

            if (m_scanIndex == -1)
                return false;

            Cursor = Cursors.WaitCursor;
            WaitDlg wait_dlg = new WaitDlg();
            wait_dlg.ProgressBar.Hide();
            wait_dlg.Show();
            wait_dlg.Message = WaitMessageStrings.SubmittingJobtoColorDrive;
            string t2cRequest = ColorDriveUtils.CreateT2cRequestXml(m_job, scanIndex);
            ColorDrive colorDrive = new ColorDrive();
            result = colorDrive.SendReceiveT2c(t2cRequest);

            if (result)
            {
                Scan currentScan = m_job.Scans[scanIndex];
                // The submit date is the current time converted to UTC and formatted with
                // DateTime.ToString(), so its text follows the current culture's default format.
                DateTime Timeconvert = DateTime.Now;
                Timeconvert = Timeconvert.ToUniversalTime();
                currentScan.SubmitDate = Timeconvert.ToString();

                if (ColorDriveDataChanged != null)
                {
                    // Here the event's sender is a job converted to the PelvaNix type, not
                    // this control as in every other raise. Handlers must check the sender's type
                    // before using it.
                    PelvaNix.Job newJob = ObjectConverter.NewJobToOldJob(m_job);
                    ColorDriveDataChanged(newJob, new EventArgs());
                }
            }

            wait_dlg.Close();
            Cursor = Cursors.Default;

            if (!result)
            {
                string msg = (colorDrive.LastResponseDetails.Length > 0) ? colorDrive.LastResponseDetails : colorDrive.LastResponse;
                MessageBox.Show(msg, MessageBoxStrings.CDMessages);
            }
            return result;
        }
        #endregion

        #region Control Events

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle r = ClientRectangle;
            r.Width--;
            r.Height--;
        }


        #endregion

        #region Methods -- Custom Fields

        /// <summary>
        /// A linear, case-sensitive search for an exact match on name. An empty array returns
        /// false.
        /// </summary>
        private bool hasFamilyName(ColorDriveFamily[] families, string name)
        {
            foreach (ColorDriveFamily f in families)
            {
                if (f.name == name)
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Returns true as soon as one custom job field from GetCustomJobFields(false) is both
        /// marked SendToColorDrive and of type CUSTOM. If no field matches, including when the list
        /// is empty, it returns false.
        /// </summary>
        private bool hasInfoFields()
        {
            FieldType[] job_field_types = ChromaDatabase.GlobalChromaDatabase.GetCustomJobFields(false);

            foreach (FieldType fieldType in job_field_types)
            {
                if (fieldType.SendToColorDrive == true)
                {
                    if (fieldType.JobFieldType == JobFieldType.CUSTOM)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public void InitFromJob(Job job)
        {
            // The scan index is reset to -1, so calculations and submits return false until
            // LoadFromScan or ScanIndex binds a scan.
            m_job = job;
            m_scanIndex = -1;

            ColorDriveFamily[] families = ColorDriveUtils.FamiliesFromJob(job);

            // The family names must match exactly. For example, a job whose families are "Reg" and
            // "dGLS" sets only m_hasReg and m_hasGloss, and m_hasInfo then depends only on the
            // database's custom fields.
            m_hasReg = hasFamilyName(families, "Reg");
            m_hasVisual = hasFamilyName(families, "Visual");
            m_hasOpacity = hasFamilyName(families, "dOPA");
            m_hasGloss = hasFamilyName(families, "dGLS");
            m_hasInfo = hasInfoFields();

            // Initialize the tab list.
            this.tabGridView.RowCount = 0;
            // The Scores tab is always listed first. The other tabs appear only when the job has
            // the matching family or info fields.
            // The row gets its values before it is added: under Mono, Rows.Add(values) adds the row
            // (raising SelectionChanged on the first one) before it sets them, and no view would show.
            DataGridViewRow firstRow = new DataGridViewRow();
            firstRow.CreateCells(this.tabGridView, telraLor.Properties.Resources.measured, TAB_SCORES);
            this.tabGridView.Rows.Add(firstRow);

            // The rows after the first follow a fixed order: Info, Reg, Visual, Opacity, Gloss.
            // For the example above, the grid lists Scores, Reg, Gloss.
            if (m_hasInfo)
                this.tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.info, TAB_INFO });

            if (m_hasReg)
                this.tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.registration, TAB_REG });
            if (m_hasVisual)
                this.tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.manual, TAB_VISUAL });
            if (m_hasOpacity)
                this.tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.opaque, TAB_OPACITY });
            if (m_hasGloss)
                this.tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.gloss, TAB_GLOSS });

            // Initialize controls.
            this.colorDriveSummary1.InitFromJob(job);
            // The summary and scores views always get InitFromJob. The info view is set up from
            // the global database, only reg and visual get InitFromJob, and the opacity and gloss
            // views get no initialization here.
            this.colorDriveScoresView1.InitFromJob(job);
            
            if (m_hasInfo)
                this.colorDriveInfoView1.InitFromDatabase(ChromaDatabase.GlobalChromaDatabase);

            if (m_hasReg)
                this.colorDriveRegView1.InitFromJob(job);
            if (m_hasVisual)
                this.colorDriveVisualView1.InitFromJob(job);
        }

        /// <summary>
        /// The setter only stores the value. It neither checks the range nor reloads the views;
        /// LoadFromScan does both binding and reloading.
        /// </summary>
        public int ScanIndex
        {
            get { return m_scanIndex; }
            set { m_scanIndex = value; }
        }

        // This data is needed for scanner presets.
        public string GetScanColorDriveData()
        {
            // Returns an empty string when there is no job, the index is out of range or the job
            // has Color Drive disabled.
            if (m_job == null)
                return string.Empty;
            else if (m_scanIndex < 0 || m_scanIndex >= m_job.ScanCount)
                return string.Empty;
            else if (m_job.EnableColorDrive == false)
                return string.Empty;

            // Save all input values shown in the UI to the scan.
            this.colorDriveInfoView1.SaveToScan(m_job, m_scanIndex);
            // All four input views are saved here regardless of their m_has flags, so views hidden
            // for this job also write to the scan.
            this.colorDriveRegView1.SaveToScan(m_job, m_scanIndex);
            this.colorDriveVisualView1.SaveToScan(m_job, m_scanIndex);
            this.colorDriveOpacityView1.SaveToScan(m_job, m_scanIndex);

            return m_job.Scans[m_scanIndex].ColorDriveData;
        }

        /// <summary>
        /// Rebinds the job as well as the index, so it can also be called without an earlier
        /// InitFromJob. In that case the m_has flags keep their earlier values and may not match
        /// the job.
        /// </summary>
        public void LoadFromScan(Job job, int scanIndex, bool isNew = false)
        {
            m_job = job;
            m_scanIndex = scanIndex;


            this.colorDriveSummary1.LoadFromScan(m_job, scanIndex);
            // The scores view always receives false, while isNew is passed only to the info view.
            this.colorDriveScoresView1.LoadFromScan(m_job, scanIndex, false);
            

            // The views are loaded per their m_has flags, so views for families the job lacks keep
            // whatever they showed before.
            if (m_hasInfo)
                this.colorDriveInfoView1.LoadFromScan(m_job, scanIndex, isNew);

            if (m_hasReg)
                this.colorDriveRegView1.LoadFromScan(m_job, scanIndex);
            if (m_hasVisual)
                this.colorDriveVisualView1.LoadFromScan(m_job, scanIndex);
            if (m_hasOpacity)
                this.colorDriveOpacityView1.LoadFromScan(m_job, scanIndex);
            if (m_hasGloss)
                this.colorDriveGlossView1.LoadFromScan(m_job, scanIndex);
        }

        /// <summary>
        /// Returns the summary's current status as last loaded and performs no calculation of its
        /// own.
        /// </summary>
        public ColorDriveStatus CalcStatus()
        {
            return this.colorDriveSummary1.CurrentStatus;
        }

        #endregion

        #region Control Events

        /// <summary>
        /// With MultiSelect off and FullRowSelect on, at most one row is selected. Column index 1
        /// is the text column; column 0 holds the image.
        /// </summary>
        private void tabGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (this.tabGridView.SelectedRows.Count < 1)
                return;

            // The cell value is cast to string. The label then selects exactly one view to show
            // and hides the other five.
            string tabSelected = (string)this.tabGridView[1, this.tabGridView.SelectedRows[0].Index].Value;

            if (tabSelected == TAB_SCORES)
            {
                this.colorDriveScoresView1.Show();
                this.colorDriveRegView1.Hide();
                this.colorDriveVisualView1.Hide();
                this.colorDriveOpacityView1.Hide();
                this.colorDriveGlossView1.Hide();
                this.colorDriveInfoView1.Hide();
            }
            else if (tabSelected == TAB_REG)
            {
                this.colorDriveScoresView1.Hide();
                this.colorDriveRegView1.Show();
                this.colorDriveVisualView1.Hide();
                this.colorDriveOpacityView1.Hide();
                this.colorDriveGlossView1.Hide();
                this.colorDriveInfoView1.Hide();
            }
            else if (tabSelected == TAB_VISUAL)
            {
                this.colorDriveScoresView1.Hide();
                this.colorDriveRegView1.Hide();
                this.colorDriveVisualView1.Show();
                this.colorDriveOpacityView1.Hide();
                this.colorDriveGlossView1.Hide();
                this.colorDriveInfoView1.Hide();
            }
            else if (tabSelected == TAB_OPACITY)
            {
                this.colorDriveScoresView1.Hide();
                this.colorDriveRegView1.Hide();
                this.colorDriveVisualView1.Hide();
                this.colorDriveOpacityView1.Show();
                this.colorDriveGlossView1.Hide();
                this.colorDriveInfoView1.Hide();
            }
            else if (tabSelected == TAB_GLOSS)
            {
                this.colorDriveScoresView1.Hide();
                this.colorDriveRegView1.Hide();
                this.colorDriveVisualView1.Hide();
                this.colorDriveOpacityView1.Hide();
                this.colorDriveGlossView1.Show();
                this.colorDriveInfoView1.Hide();
            }
            else if (tabSelected == TAB_INFO)
            {
                this.colorDriveScoresView1.Hide();
                this.colorDriveRegView1.Hide();
                this.colorDriveVisualView1.Hide();
                this.colorDriveOpacityView1.Hide();
                this.colorDriveGlossView1.Hide();
                this.colorDriveInfoView1.Show();
            }
            else
            {
                this.colorDriveScoresView1.Hide();
                this.colorDriveRegView1.Hide();
                this.colorDriveVisualView1.Hide();
                this.colorDriveOpacityView1.Hide();
                this.colorDriveGlossView1.Hide();
                this.colorDriveInfoView1.Hide();
            }
        }

        #endregion


        /// <summary>
        /// Only the row template changes, so rows added before this call keep their height of 40.
        /// It must run before InitFromJob fills the grid to affect the tab rows.
        /// </summary>
        public void AdjustForTouchScreen()
        {
            tabGridView.RowTemplate.Height = 64;
        }

        // Don't allow user to edit values when scan in process.
        internal void UpdateControlsForExactJob()
        {
            // Only the info view is changed here; the other views stay editable.
            this.colorDriveInfoView1.DisableDuringScanForExactJobs();
        }
    }
}
