/*
 * Shows the samples (ColorDrawDown values) of one selected standard in a grid and lets the user
 * add, edit and delete them. Setting Ref stores a private copy of the standard and builds one row
 * per sample. Add and edit open a modal ColorCompareDlg on a further copy of that standard. On OK
 * they rebuild or patch the rows, take the dialog's standard, samples and ink corrections, and
 * raise DataChangeEvent. Delete removes rows and rebuilds the standard's samples and ink
 * corrections from the grid. Names of added, edited and deleted samples collect in three lists
 * that callers read through public properties, and updateControls enables the buttons from the
 * current user's permissions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using System.Linq;
using Zalterix.Object.Notification.Teams;

namespace telraLor
{
    public partial class ColorCompareList : UserControl
    {
        /// <summary>
        /// Column indexes follow the order in which the designer adds the columns: ColorObj,
        /// sampleName, Column1, Column2, lastModified, Column3. The note column is the image
        /// column, and the last column holds an InkCorrection[] per row.
        /// </summary>
        private const int COLOR_DRAWDOWN_COLUMN = 0;
        private const int SAMPLE_NAME_COLUMN = 1;
        private const int USER_COLUMN = 2;
        private const int NOTE_COLUMN = 3;
        private const int LAST_MODIFIED_COLUMN = 4;
        private const int INK_CORRECTIONS_COLUMN = 5;

        /// <summary>
        /// Read only by add and edit, to decide whether to run the instrument calibration check;
        /// when null that check is skipped.
        /// </summary>
        public GlobalPreference GlobalPrefs { get; set; }
        /// <summary>
        /// Private copy of the standard shown in the grid, replaced by the dialog's standard after
        /// an add or edit ends with OK.
        /// </summary>
        private ColorObject m_selectedRef = null;
        /// <summary>
        /// Returns the tracking list itself, so a caller's changes to it affect later tracking.
        /// </summary>
        public List<string> DeletedSampleNames
        {
            get { return m_deletedSampleNames; }
        }
        public List<string> EditedSampleNames
        {
            get { return m_editedSampleNames; }
        }
        public List<string> AddedSampleNames
        {
            get { return m_addedSampleNames; }
        }

        /// <summary>
        /// Copied onto every ColorCompareDlg this control opens.
        /// </summary>
        public bool isPantoneLive { set; get; } = false;
        /// <summary>
        /// Set to the retrieved book just before each NewStdToBook is raised, so handlers must read
        /// it during that event.
        /// </summary>
        public ColorBook BookToReload { set; get; } = null;

        /// <summary>
        /// Created in the constructor before anything can set Ref, whose setter clears them; they
        /// grow until Ref is set to a different standard.
        /// </summary>
        private List<string>
            m_deletedSampleNames,
            m_editedSampleNames,
            m_addedSampleNames;

        /// <summary>
        /// Used to save the current sample colors across multiple ColorCompareDlg instances
        /// </summary>
        public ColorObject Paper { set; get; } = null;

        /// <summary>
        /// Set to the last color in RefBook.Colors when a dialog reports a new standard added to
        /// RefBook, just before NewStdFromSample is raised.
        /// </summary>
        private ColorObject m_stdFromSample = null;
        public ColorObject StdFromSample
        {
            set { m_stdFromSample = value; }
            get { return m_stdFromSample; }
        }

        /// <summary>
        /// Assigning rebuilds every row; assigning null leaves the grid empty and disables Add
        /// Sample.
        /// </summary>
        public ColorObject Ref
        {
            get { return m_selectedRef; }
            set {
                // Two standards count as the same when both have an OrigId and the ids match;
                // otherwise the names are compared. For example, two unsaved standards both named
                // "Blue" count as the same, so the tracking lists are kept.
                bool bSameRef = false;
                if (value != null && m_selectedRef != null)
                {
                    if (value.OrigId != null && m_selectedRef.OrigId != null)
                    {
                        bSameRef = value.OrigId == m_selectedRef.OrigId;
                    }
                    else
                    {
                        bSameRef = value.Name == m_selectedRef.Name;
                    }
                }
                // The tracking lists are reset only when a different standard is shown;
                // reassigning the same one keeps its recorded changes.
                if (!bSameRef) {
                    m_addedSampleNames.Clear();
                    m_editedSampleNames.Clear();
                    m_deletedSampleNames.Clear();
                }

                if (value != null)
                {
                    // make a new copy because objects can otherwise get edited outside of this function modifying 
                    // our local copy
                    m_selectedRef = new ColorObject(value);
                    // OrigDate and OrigId are assigned explicitly after the copy, the same way the
                    // add and edit paths do for the copies they hand to the dialog.
                    m_selectedRef.OrigDate = value.OrigDate;
                    m_selectedRef.OrigId = value.OrigId;
                }
                else
                {
                    m_selectedRef = null;
                }

                // Runs after the new standard is stored; Clear appends the name of every row still
                // in the grid to the deleted list before emptying it.
                Clear();

                // One row per drawdown in array order, so row index equals drawdown index, which
                // ink-correction SampleIndex values and the edit comparison rely on.
                if (m_selectedRef != null && m_selectedRef.DrawDownValues != null)
                {
                    foreach (ColorDrawDown drawDown in m_selectedRef.DrawDownValues)
                    {
                        // The ink-corrections cell is left null here; InkCorrectionsForRef fills
                        // it afterwards.
                        Object[] itemValues = new object[sampleList.ColumnCount];

                        itemValues[COLOR_DRAWDOWN_COLUMN] = drawDown;
                        itemValues[SAMPLE_NAME_COLUMN] = drawDown.Name;
                        itemValues[USER_COLUMN] = drawDown.UserName != null ? drawDown.UserName : "";
                        itemValues[NOTE_COLUMN] = !string.IsNullOrWhiteSpace(drawDown.Note) ? Properties.Resources.Note_18x18 : Properties.Resources.empty;
                        itemValues[LAST_MODIFIED_COLUMN] = drawDown.ClientLastModified;

                        // Updated only when the standard has at least one drawdown; otherwise the
                        // previous value stays.
                        MeasurementConditionValue = m_selectedRef.GetMeasurementConditionType();

                        sampleList.Rows.Add(itemValues);
                        // Each new row becomes the only selection, so the last row ends up
                        // selected and SelectionChanged runs updateControls.
                        sampleList.ClearSelection();
                        sampleList.Rows[sampleList.RowCount - 1].Selected = true;
                    }
                }

                // Add Sample follows the standard now shown (emptying the list above disabled it
                // while none was, and a standard without samples selects no row to enable it).
                updateControls();
            }
        }

        /// <summary>
        /// Created on first read, so the property never returns null and callers can Clear or
        /// AddRange without checks.
        /// </summary>
        private List<InkCorrection> m_selectedInkCorrections;
        private List<InkCorrection> selectedInkCorrections
        {
            get
            {
                if (m_selectedInkCorrections == null)
                {
                    m_selectedInkCorrections = new List<InkCorrection>();
                }
                return m_selectedInkCorrections;
            }
            set
            {
                m_selectedInkCorrections = value;
            }
        }

        /// <summary>
        /// Only fills rows that already exist, so it must be set after Ref. Null is ignored. Each
        /// row gets the corrections whose SampleIndex equals its index: corrections with
        /// SampleIndex 0, 0 and 2 over three rows give row 0 two entries, row 1 an empty array and
        /// row 2 one entry.
        /// </summary>
        public List<InkCorrection> InkCorrectionsForRef
        {
            get
            {
                return selectedInkCorrections;
            }
            set
            {
                if (value == null) { return; }
                selectedInkCorrections = value;

                // Update the grid
                for (int i = 0; i < sampleList.RowCount; i++)
                {
                    // FindAll runs at once, so each row receives its own filtered array built with
                    // the current value of i.
                    sampleList[INK_CORRECTIONS_COLUMN, i].Value =
                        selectedInkCorrections.FindAll(ic => ic.SampleIndex == i).ToArray();
                }
            }
        }
        public ColorBook RefBook { set; get; } = null;


        /// <summary>
        /// Trimmed names of all rows in grid order, handed to each dialog as the names already in
        /// use.
        /// </summary>
        public List<string> ExistingSampleNames
        {
            get
            {
                List<string> existingSampleNames = new List<string>();

                for (int i = 0; i < sampleList.RowCount; i++)
                {
                    string name = sampleList[SAMPLE_NAME_COLUMN, i].Value.ToString().Trim();
                    existingSampleNames.Add(name);
                }

                return existingSampleNames;
            }
        }

        /// <summary>
        /// Stays M0 until a Ref with at least one drawdown is shown.
        /// </summary>
        public MeasurementConditionType MeasurementConditionValue { get; set; } = MeasurementConditionType.M0;


        /// <summary>
        /// The tracking lists are created before any handler can touch them. Double-click and the
        /// context-menu handlers are wired in the designer; the buttons, selection and painting are
        /// wired here.
        /// </summary>
        public ColorCompareList ()
        {
            InitializeComponent();

            m_deletedSampleNames = new List<string>();
            m_editedSampleNames = new List<string>();
            m_addedSampleNames = new List<string>();

            sampleDelButton.Click += new EventHandler(sampleDelButton_Click);
            sampleList.SelectionChanged += new EventHandler(sampleList_SelectionChanged);
            addSampleButton.Click += new EventHandler(addSampleButton_Click);
            editSampleButton.Click += new EventHandler(editSampleButton_Click);
            buttonBar.Paint += ButtonBar_Paint;
            sampleList.CellPainting += SampleList_CellPainting;
        }

        /// <summary>
        /// Only data rows are drawn here; header cells (RowIndex -1) keep default painting. Each
        /// cell is painted normally and then given a one-pixel line along its bottom edge, which
        /// gives the rows separators since the grid's cell borders are set to None.
        /// </summary>
        private void SampleList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                e.Handled = true;
                e.Paint(e.ClipBounds, e.PaintParts);

                Point leftPoint = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
                Point rightPoint = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, leftPoint, rightPoint);
            }
        }

        /// <summary>
        /// Draws a single line across the top edge of the button bar to separate it from the grid.
        /// </summary>
        private void ButtonBar_Paint(object sender, PaintEventArgs e)
        {
            Panel p = sender as Panel;
            Point borderLeft = new Point(0, 0);
            Point borderRight = new Point(p.Width - 1, 0);

            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, borderLeft, borderRight);
        }

        /// <summary>
        /// Every selected row's name is recorded as deleted. When more than one row was deleted,
        /// the last remaining row is selected. The standard's drawdowns and ink corrections are
        /// then rebuilt from the grid before listeners are told.
        /// </summary>
        private void sampleDelButton_Click(object sender, EventArgs e)
        {
            bool onlyOneRowSelected = sampleList.SelectedRows.Count == 1;
            // iterate backwards -- avoids the situation where you select rows 0, 1 and 2 and
            // after deleting 0, 2 becomes 1
            for (int i = sampleList.SelectedRows.Count - 1; i >= 0; i--)
            {
                int index = sampleList.SelectedRows[i].Index;
                m_deletedSampleNames.Add(sampleList[SAMPLE_NAME_COLUMN, index].Value.ToString());
                sampleList.Rows.RemoveAt(index);
            }

            if (!onlyOneRowSelected)
            {
                // select last row
                if (sampleList.Rows.Count > 0)
                {
                    sampleList.ClearSelection();
                    sampleList.Rows[sampleList.Rows.Count - 1].Selected = true;
                }
            }
            
            updateSamplesInRef();
            DataChange();
            updateControls();
        }

        private void sampleList_SelectionChanged(object sender, EventArgs e)
        {
            updateControls();
        }

        /// <summary>
        /// readOnly overrides everything else. Otherwise editing is allowed for users who can edit,
        /// sample-only users, or users who can add or tag when the standard has no OrigId yet.
        /// Example: a user who can only add sees Add enabled for an unsaved standard, but not once
        /// it has OrigId 42. Add also needs a standard; edit and delete need a selected row.
        /// </summary>
        public void updateControls(bool isInEditMode = true)
        {
            bool readOnly = UserUtils.StandardsBranchViewOnly(ChromaDatabase.GlobalChromaDatabase.User);
            bool sampleOnly = UserUtils.SamplesOnly(ChromaDatabase.GlobalChromaDatabase.User);
            bool canEdit = UserUtils.CanEditStandardsBranch(ChromaDatabase.GlobalChromaDatabase.User);
            bool canAdd = 
                UserUtils.CanAddStandardsBranch(ChromaDatabase.GlobalChromaDatabase.User) || 
                UserUtils.CanAddTagsStandardsBranch(ChromaDatabase.GlobalChromaDatabase.User);
            bool canAddToSample = canAdd && Ref != null && !Ref.OrigId.HasValue;
            bool canEditNonReadOnly = !readOnly && (canEdit || sampleOnly || canAddToSample);
            addSampleButton.Enabled = createNewSampleToolStripMenuItem.Enabled = canEditNonReadOnly && m_selectedRef != null;
            editToolStripMenuItem.Enabled = editSampleButton.Enabled = sampleDelButton.Enabled = deleteToolStripMenuItem.Enabled = canEditNonReadOnly && sampleList.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Checked before opening either dialog to decide whether the instrument and its
        /// calibration are verified first.
        /// </summary>
        private bool isSpectroDensConnected ()
        {
            return Zalterix.Devices.TDService.GlobalTDService.IsSpectroDensConnected;
        }

        /// <summary>
        /// Stops with a message when no device is connected. When the spectro-densitometer is
        /// connected and disagrees with the standard's measurement conditions, the cursor is
        /// restored and nothing opens. Otherwise, when calibration intervals are enabled, the
        /// calibration check runs after a one-second pause.
        /// </summary>
        private void addSampleButton_Click (object sender, EventArgs e)
        {
            if (!Program.DeviceIsConnected)
            {
                MessageBox.Show(Strings.MessageBoxStrings.InstrumentNotConnected);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            GlobalPreference gp;
            if (isSpectroDensConnected())
            {
                bool isDensitometer;
                if (!InstrumentUtils.CheckInstrumentAgreementWithMeasurementConditions(m_selectedRef, true, out isDensitometer))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }else if(GlobalPrefs != null && GlobalPrefs.AllowCalibrationInterval)
                {
                    System.Threading.Thread.Sleep(1000);
                    InstrumentUtils.CheckInstrumentCalibration(GlobalPrefs);
                }
            }

            this.Cursor = Cursors.Default;
            gp = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
            using (ColorCompareDlg ccd = new ColorCompareDlg())
            {
                ccd.isPantoneLive = isPantoneLive;
                ccd.SubmitSmartInkCorrectionForReview += (object s, StandardsSmartInkAlertArgs args) =>
                {
                    SubmitSmartInkCorrectionForReview?.Invoke(s, args);
                };
                ccd.LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase);
                // Paper is measured for every sample when the global preference forces it, once
                // when no paper has been kept yet, and not at all when a paper from an earlier
                // dialog is reused.
                if (gp.ForceSamplePaperMeasurement) ccd.PaperMeasurementFreq = PaperMeasurementFreqType.EverySample; //every sample
                else if (Paper == null) ccd.PaperMeasurementFreq = PaperMeasurementFreqType.Once; //first sample
                else ccd.PaperMeasurementFreq = PaperMeasurementFreqType.None;
                ccd.Paper = Paper;
                // The dialog works on a copy, so m_selectedRef stays unchanged if the dialog is
                // cancelled.
                ccd.Ref = new ColorObject(m_selectedRef);
                ccd.Ref.OrigId = m_selectedRef.OrigId;
                ccd.Ref.OrigDate = m_selectedRef.OrigDate;
                ccd.InkCorrections = selectedInkCorrections;
                ccd.RefBook = RefBook;
                ccd.ExistingNames = ExistingSampleNames;
                ccd.StartPosition = FormStartPosition.CenterScreen;
                // Puts the dialog into new-sample mode before it is shown.
                ccd.StartNewSample(true);

                var standardsWindowForm = StandardsWindow.GlobalStandardsWindow;
                // The darkened window is used as the dialog's owner and is closed after the dialog
                // returns, whatever the result.
                var darkenForm = standardsWindowForm.DarkenWindow();
                var dlgResult = ccd.ShowDialog(darkenForm);
                darkenForm.Close();
                // On OK a paper from the dialog replaces the kept one only when it is not null.
                // Every row is rebuilt from the dialog's samples.
                if (dlgResult == DialogResult.OK)
                {
                    if (ccd.Paper != null) Paper = ccd.Paper;
                    updateSamplesFromColorCompareDlg(ccd);
                    ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(UserInteraction.Types.STANDARDS_CREATE_SAMPLE);
                    // we need to get
                    // 1) the changes to the values of the existing standard
                    // 2) the current measurement condition
                    m_selectedRef = ccd.Ref;
                    // the readings might have changed as a result of the filter change
                    m_selectedRef.DrawDownValues = ccd.Samples;

                    // Goes through the property setter, which stores the reference without
                    // touching the grid; the validation below then edits that list in place.
                    selectedInkCorrections = ccd.InkCorrections;
                    // validate ink corrections
                    validateInkCorrections(ref m_selectedInkCorrections);

                    sampleList.Refresh();
                    DataChange();
                }
                // Runs whether or not the dialog ended with OK, since standards may have been
                // added to books either way.
                processNewStandardsFromColorCompareDlg(ccd);
            }

            updateControls();
        }

        /// <summary>
        /// Stamps every non-null correction with RefBook's id and fills a StdOrigId of -1 from the
        /// standard's OrigId when it has one. For example, a correction with StdOrigId -1 under a
        /// standard with OrigId 42 gets 42. The list is changed in place.
        /// </summary>
        private void validateInkCorrections (ref List<InkCorrection> inkCorrections)
        {
            if (inkCorrections == null) { return; }
            for (int i = 0; i < inkCorrections.Count; i++)
            {
                if (inkCorrections[i] == null)
                {
                    continue;
                }
                if (RefBook != null) inkCorrections[i].BookId = RefBook.Id;
                if (inkCorrections[i].StdOrigId == -1 &&
                    Ref != null && Ref.OrigId != null)
                {
                    inkCorrections[i].StdOrigId = (int)Ref.OrigId;
                }
            }
        }

        /// <summary>
        /// Raised after StdFromSample is set to the standard the dialog added to RefBook.
        /// </summary>
        public event EventHandler NewStdFromSample;
        /// <summary>
        /// Raised once for each book id other than RefBook's that the dialog reports, with
        /// BookToReload set just before.
        /// </summary>
        public event EventHandler NewStdToBook;

        /// <summary>
        /// Forwards the dialog's event of the same name to this control's subscribers.
        /// </summary>
        public event EventHandler<StandardsSmartInkAlertArgs> SubmitSmartInkCorrectionForReview;

        /// <summary>
        /// Needs RefBook to be non-null whenever the dialog reports added standards. A duplicated
        /// id in the list raises NewStdToBook again for the same book.
        /// </summary>
        private void processNewStandardsFromColorCompareDlg(ColorCompareDlg dlg)
        {
            if (dlg.NewStdAddedBookIdList.Count > 0)
            {
                if (dlg.NewStdAddedBookIdList.Contains(RefBook.Id))
                {
                    StdFromSample = RefBook.Colors[RefBook.Colors.Length - 1];
                    if (NewStdFromSample != null)
                        NewStdFromSample(this, new EventArgs());
                }

                foreach (int id in dlg.NewStdAddedBookIdList)
                {
                    if (id != RefBook.Id)
                    {
                        BookToReload = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook(id);
                        if (NewStdToBook != null)
                            NewStdToBook(this, new EventArgs());
                    }
                }
            }
        }


        /// <summary>
        /// Replaces every row with the dialog's samples, so after an add the added list holds every
        /// sample name, including ones that already existed. The deleted list is untouched because
        /// Clear is not used. The last row is selected, which needs at least one sample.
        /// </summary>
        private void updateSamplesFromColorCompareDlg(ColorCompareDlg dlg)
        {
            // update sample list and std selected
            sampleList.SuspendLayout();
            sampleList.Rows.Clear();
            m_addedSampleNames.Clear();
            for (int i = 0; i < dlg.Samples.Length; i++)
            {
                addSampleRow(dlg, i);
            }
            sampleList.ClearSelection();
            sampleList.Rows[sampleList.RowCount - 1].Selected = true;
            sampleList.ResumeLayout();
        }

        /// <summary>
        /// Adds the dialog's sample i as a new row and records its name as added.
        /// </summary>
        private void addSampleRow(ColorCompareDlg dlg, int i)
        {
            // Unlike rows built by the Ref setter, the ink-corrections cell is filled here from
            // the dialog.
            Object[] itemValues = new object[sampleList.ColumnCount];
            ColorDrawDown drawDown = dlg.Samples[i];

            itemValues[COLOR_DRAWDOWN_COLUMN] = drawDown;
            itemValues[INK_CORRECTIONS_COLUMN] = dlg.InkCorrectionsForSample(i).ToArray();
            itemValues[SAMPLE_NAME_COLUMN] = drawDown.Name;
            itemValues[USER_COLUMN] = drawDown.UserName;
            itemValues[NOTE_COLUMN] = !string.IsNullOrWhiteSpace(drawDown.Note) ? Properties.Resources.Note_18x18 : Properties.Resources.empty;
            itemValues[LAST_MODIFIED_COLUMN] = drawDown.ClientLastModified;

            sampleList.Rows.Add(itemValues);
            m_addedSampleNames.Add(drawDown.Name);
        }

        /// <summary>
        /// Used by the edit path: updates changed rows in place, then appends rows for samples the
        /// dialog added.
        /// </summary>
        private void processModifiedSamplesFromColorCompareDlg(ColorCompareDlg dlg)
        {
            // Samples are compared by index, so the grid and m_selectedRef.DrawDownValues must
            // match the first rows of dlg.Samples in length and order.
            for (int i = 0; i < sampleList.RowCount; i++)
            {
                ColorDrawDown origDrawDown = m_selectedRef.DrawDownValues[i];
                ColorDrawDown newDrawDown = dlg.Samples[i];
                InkCorrection[] origInkCorrections =
                    selectedInkCorrections.FindAll(ic => ic.SampleIndex == i).ToArray();
                InkCorrection[] newInkCorrections = dlg.InkCorrectionsForSample(i).ToArray();

                // A row counts as changed when its drawdown differs or, failing that, when its ink
                // corrections differ from those held before the dialog opened.
                bool changed = !newDrawDown.Equals(origDrawDown);
                if (!changed)
                {
                    changed = InkCorrection.InkCorrectionsChanged(origInkCorrections, newInkCorrections);
                }
                if (changed)
                {
                    // Local time with Unspecified kind, matching the stamp the edit path puts on
                    // the standard's LastModified.
                    newDrawDown.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
                    sampleList[COLOR_DRAWDOWN_COLUMN, i].Value = newDrawDown;
                    sampleList[INK_CORRECTIONS_COLUMN, i].Value = newInkCorrections.ToArray();
                    sampleList[SAMPLE_NAME_COLUMN, i].Value = newDrawDown.Name;
                    sampleList[USER_COLUMN, i].Value = newDrawDown.UserName;
                    sampleList[NOTE_COLUMN, i].Value = !string.IsNullOrWhiteSpace(newDrawDown.Note) ? Properties.Resources.Note_18x18 : Properties.Resources.empty;
                    sampleList[LAST_MODIFIED_COLUMN, i].Value = newDrawDown.ClientLastModified;
                    // Editing the same sample in several dialogs appends its name again each time.
                    m_editedSampleNames.Add(newDrawDown.Name);
                }
            }
            // Samples added in the dialog (New Sample) get rows of their own and are recorded as
            // added.
            for (int i = sampleList.RowCount; i < dlg.Samples.Length; i++)
            {
                addSampleRow(dlg, i);
            }
        }

        /// <summary>
        /// Makes the grid the source of truth after rows are removed: drawdowns are rebuilt in row
        /// order from the first column, and corrections are rebuilt from the non-null arrays in the
        /// last column.
        /// </summary>
        private void updateSamplesInRef()
        {
            m_selectedRef.DrawDownValues = new ColorDrawDown[sampleList.RowCount];
            for (int i = 0; i < sampleList.RowCount; i++)
            {
                m_selectedRef.DrawDownValues[i] = (ColorDrawDown)sampleList[COLOR_DRAWDOWN_COLUMN, i].Value;
            }

            // The next two lines were added as a result of situation where the user had deleted
            // a column and is NOT going to add another. After this function, m_selectedInkCorrections
            // still had a correction for the non-existent column. This makes sure we clear corrections
            // out if no longer valid.
            selectedInkCorrections.Clear();
            for (int i = 0; i < sampleList.RowCount; i++)
            {
                if (sampleList[INK_CORRECTIONS_COLUMN, i].Value != null)
                    selectedInkCorrections.AddRange((InkCorrection[])sampleList[INK_CORRECTIONS_COLUMN, i].Value);
            }
        }

        /// <summary>
        /// Edits the first selected row; returns at once when the grid is empty. The instrument
        /// checks match the add path.
        /// </summary>
        private void editSampleButton_Click (object sender, EventArgs e)
        {
            if (sampleList.Rows.Count <= 0)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            if (isSpectroDensConnected())
            {
                bool isDensitometer;
                if (!InstrumentUtils.CheckInstrumentAgreementWithMeasurementConditions(m_selectedRef, true, out isDensitometer))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                else if (GlobalPrefs != null && GlobalPrefs.AllowCalibrationInterval)
                {
                    System.Threading.Thread.Sleep(1000);
                    InstrumentUtils.CheckInstrumentCalibration(GlobalPrefs);
                }
            }

            int selectedRow = sampleList.SelectedRows[0].Index;

            ColorCompareDlg ccd = new ColorCompareDlg();
            ccd.isPantoneLive = isPantoneLive;
            ccd.SubmitSmartInkCorrectionForReview += (object s, StandardsSmartInkAlertArgs args) =>
            {
                SubmitSmartInkCorrectionForReview?.Invoke(s, args);
            };
            ccd.EditMode = true;
            ccd.LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase);
            GlobalPreference gp = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
            if (gp.ForceSamplePaperMeasurement) ccd.PaperMeasurementFreq = PaperMeasurementFreqType.EverySample; //every sample
            else if (Paper == null) ccd.PaperMeasurementFreq = PaperMeasurementFreqType.Once; //first sample
            else ccd.PaperMeasurementFreq = PaperMeasurementFreqType.None;
            ccd.Paper = Paper;
            ColorObject sampleTemp = new ColorObject(m_selectedRef);
            sampleTemp.OrigId = m_selectedRef.OrigId;
            sampleTemp.OrigDate = m_selectedRef.OrigDate;
            ccd.Ref = sampleTemp;
            ccd.RefBook = RefBook;
            ccd.InkCorrections = selectedInkCorrections;
            // Tells the dialog which sample to open on; its Samples array still holds all of them.
            ccd.SelectedSampleIndex = selectedRow;
            ccd.ExistingNames = ExistingSampleNames;
            ccd.StartPosition = FormStartPosition.CenterScreen;

            this.Cursor = Cursors.Default;

            var standardsWindowForm = StandardsWindow.GlobalStandardsWindow;
            var darkenForm = standardsWindowForm.DarkenWindow();
            var dlgResult = ccd.ShowDialog(darkenForm);
            darkenForm.Close();
            if (dlgResult == DialogResult.OK)
            {
                if (ccd.Paper != null) Paper = ccd.Paper;
                // Only changed rows are updated and recorded as edited. Unlike the add path, it
                // also stamps the standard's LastModified with the current local time.
                processModifiedSamplesFromColorCompareDlg(ccd);
                // we need to save the changes to the value of the existing standard
                m_selectedRef = ccd.Ref;
                // the readings might have changed as a result of the filter change
                m_selectedRef.LastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
                // Must follow the row update above, which compared the dialog's samples against
                // the old DrawDownValues and ink corrections before they are replaced here.
                m_selectedRef.DrawDownValues = ccd.Samples;

                // Assigned after the comparison that read the previous list, then validated in
                // place as on the add path.
                selectedInkCorrections = ccd.InkCorrections;
                // validate ink corrections
                validateInkCorrections(ref m_selectedInkCorrections);

                sampleList.Refresh();
                DataChange();
            }
            // As on the add path, this runs even when the dialog was cancelled.
            processNewStandardsFromColorCompareDlg(ccd);
            updateControls();
        }

        /// <summary>
        /// Raised after a delete and after an add or edit ends with OK; setting Ref does not raise
        /// it.
        /// </summary>
        private void DataChange ()
        {
            if (DataChangeEvent != null)
                DataChangeEvent();
        }

        /// <summary>
        /// Checks the edit button's Enabled state, so double-click obeys the same permission and
        /// selection rules as the button.
        /// </summary>
        private void sampleList_DoubleClick (object sender, EventArgs e)
        {
            if (editSampleButton.Enabled)
            {
                editSampleButton_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Records every row's name as deleted before emptying the grid; Ref's setter calls this
        /// each time it is assigned.
        /// </summary>
        public void Clear ()
        {
            for (int i = 0; i < sampleList.RowCount; i++)
                m_deletedSampleNames.Add(sampleList[SAMPLE_NAME_COLUMN, i].Value.ToString());

            sampleList.Rows.Clear();
            sampleList.Refresh();
        }

        #region LocalEvents

        /// <summary>
        /// Goes through the button's handler, so the device and instrument checks still apply.
        /// </summary>
        private void createNewSampleToolStripMenuItem_Click (object sender, EventArgs e)
        {
            addSampleButton_Click(addSampleButton, new EventArgs());
        }

        /// <summary>
        /// Does nothing without a selected row, since the edit handler reads the first selected
        /// row.
        /// </summary>
        private void editToolStripMenuItem_Click (object sender, EventArgs e)
        {
            if (sampleList.Rows.Count <= 0)
            {
                return;
            }
            if (sampleList.SelectedRows.Count <= 0)
            {
                return;
            }
            editSampleButton_Click(editSampleButton, new EventArgs());
        }

        /// <summary>
        /// Does nothing without a selected row, then reuses the button's delete logic.
        /// </summary>
        private void deleteToolStripMenuItem_Click (object sender, EventArgs e)
        {
            if (sampleList.Rows.Count <= 0)
            {
                return;
            }
            if (sampleList.SelectedRows.Count <= 0)
            {
                return;
            }
            sampleDelButton_Click(sampleDelButton, new EventArgs());
        }

        #endregion

        /// <summary>
        /// Has no arguments; listeners read the lists and properties of this control to see what
        /// changed.
        /// </summary>
        public event DataChangeHandler DataChangeEvent;
    }
}
