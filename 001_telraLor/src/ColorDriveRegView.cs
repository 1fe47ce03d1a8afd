/*
 * Shows one row per solid standard in a job (color swatch, name and score drop-down) and moves the
 * chosen scores to and from a scan. InitFromJob builds the rows by copying the designer's first
 * row. LoadFromScan fills the selections from stored samples, SaveToScan writes them back, and
 * ValidateData checks that each row has a score. Rows are found either by the name "scoreComboBox"
 * plus (index + 1) or by a Tag holding the standard's name. InitFromJob must run first, since it
 * sets the family and row count that the other methods rely on.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Zalterix.Object;
using System.Threading;

namespace telraLor
{
    public partial class ColorDriveRegView : UserControl
    {
        private const int NO_SCORE = 0;
        /// <summary>
        /// MIN_SCORE and MAX_SCORE bound the clamp applied to stored scores in LoadFromScan.
        /// </summary>
        private const int MIN_SCORE = 1;
        private const int MAX_SCORE = 5;

        /// <summary>
        /// Stays null until InitFromJob finds a registration family; while null, LoadFromScan only
        /// clears and SaveToScan returns false.
        /// </summary>
        private ColorDriveFamily m_regFamily = null;
        /// <summary>
        /// True while code sets selections itself, so the change handler does not raise
        /// ValuesChanged for them.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// Number of rows built; index i in 0..m_scoreCount-1 maps to the control named
        /// "scoreComboBox" + (i + 1).
        /// </summary>
        private int m_scoreCount = 0;

        public ColorDriveRegView()
        {
            InitializeComponent();

            // Only the designer's first combo is wired here; combos added later are wired in
            // InitFromJob.
            scoreComboBox1.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            scoreComboBox1.SelectedIndexChanged += new EventHandler(ScoreComboBox_SelectedIndexChanged);
        }

        private void ScoreComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            ComboBox currentComboBox = sender as ComboBox;
            int currentSelection = currentComboBox.SelectedIndex;

            // Raised only for user changes, because the guard above drops programmatic ones.
            if (this.ValuesChanged != null)
                ValuesChanged(this, new EventArgs());

            // Puts back the selection captured before the event, with the flag set so the
            // reassignment does not raise the event again; any change a handler made to this combo
            // is overwritten.
            m_isLoading = true;
            currentComboBox.SelectedIndex = currentSelection;
            m_isLoading = false;
        }

        public void InitFromJob(Job job)
        {
            // Removes the rows of any earlier job and resets m_scoreCount before new rows are
            // built.
            ClearData();

            m_regFamily = ColorDriveUtils.RegFamilyFromJob(job);
            // With no family no rows are counted, so ValidateData returns true and SaveToScan
            // returns false.
            if (m_regFamily == null)
                return;

            // Row pitch is swatch height plus 6 pixels; with a 20-pixel swatch, row i = 2 sits 52
            // pixels below the first.
            int verticalItemSpace = swatch1.Height + 6;
            var solids = job.FindSolidStandards();
            for (int i=0; i < solids.Length; i++)
            {
                if (i == 0)
                {
                    // The first standard reuses the designer controls; each later one gets copies
                    // of them, shifted down by i rows.
                    swatch1.BackColor = solids[i].GetColor();
                    colorName1.Text = solids[i].Name;
                    // The Tag holds the standard's name so findScoreComboBoxForPatchName can match
                    // stored samples to this row.
                    scoreComboBox1.Tag = solids[i].Name;
                }
                else
                {
                    Label currentLabel = new Label();
                    // The numbered names let findScoreComboBoxAtIndex and ClearData find these
                    // controls again.
                    currentLabel.Name = "swatch" + (i+1).ToString();
                    currentLabel.AutoSize = swatch1.AutoSize;
                    currentLabel.Size = swatch1.Size;
                    currentLabel.BackColor = solids[i].GetColor();
                    currentLabel.BorderStyle = swatch1.BorderStyle;
                    currentLabel.Location = 
                        new Point(swatch1.Left, swatch1.Top + (i * verticalItemSpace));
                    Controls.Add(currentLabel);

                    Label nameLabel = new Label();
                    nameLabel.Name = "colorName" + (i + 1).ToString();
                    nameLabel.AutoEllipsis = colorName1.AutoEllipsis;
                    nameLabel.AutoSize = colorName1.AutoSize;
                    nameLabel.Size = colorName1.Size;
                    nameLabel.Location = 
                        new Point(colorName1.Left, colorName1.Top + (i * verticalItemSpace));
                    nameLabel.Font = colorName1.Font;
                    nameLabel.Text = solids[i].Name;
                    Controls.Add(nameLabel);

                    ComboBox currentComboBox = new ComboBox();
                    currentComboBox.Tag = solids[i].Name;
                    currentComboBox.Name = "scoreComboBox" + (i+1).ToString();
                    currentComboBox.DrawMode = scoreComboBox1.DrawMode;
                    currentComboBox.DropDownStyle = scoreComboBox1.DropDownStyle;
                    // Copies the first combo's score texts so every row offers the same choices.
                    foreach (object item in scoreComboBox1.Items)
                        currentComboBox.Items.Add(item);
                    currentComboBox.Size = scoreComboBox1.Size;
                    currentComboBox.Location = 
                        new Point(scoreComboBox1.Left, scoreComboBox1.Top + (i * verticalItemSpace));
                    currentComboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
                    // Cleared before the handler is attached, so this reset raises no event.
                    currentComboBox.SelectedIndex = -1;
                    currentComboBox.SelectedIndexChanged += 
                        new EventHandler(ScoreComboBox_SelectedIndexChanged);
                    Controls.Add(currentComboBox);
                }
                // Counts every standard, the first one included.
                m_scoreCount++;
            }
        }

        /// <summary>
        /// Scans the controls in order and returns the first combo whose Tag equals the name, or
        /// null if none match; when two standards share a name, only the first matching combo is
        /// returned.
        /// </summary>
        private ComboBox findScoreComboBoxForPatchName(string patchName)
        {
            foreach (Control aControl in Controls)
            {
                if (aControl is ComboBox)
                {
                    if (aControl.Tag is string)
                    {
                        if ((string)aControl.Tag == patchName)
                            return aControl as ComboBox;
                    }
                }
            }
            return null;
        }

        private ComboBox findScoreComboBoxAtIndex(int index)
        {
            // Index 0 maps to "scoreComboBox1", the designer's combo.
            string comboName = "scoreComboBox" + (index + 1).ToString();
            foreach (Control aControl in Controls)
            {
                if (aControl is ComboBox)
                {
                    if (aControl.Name == comboName)
                    {
                        return aControl as ComboBox;
                    }
                }
            }
            return null;
        }

        private void clearScoreValues()
        {
            for (int i=0; i < m_scoreCount; i++)
            {
                ComboBox theComboBox = findScoreComboBoxAtIndex(i);
                if (theComboBox != null)
                    theComboBox.SelectedIndex = -1;
            }
        }

        public void LoadFromScan(Job job, int scanIndex)
        {
            // Set for the whole load so selections made below do not raise ValuesChanged.
            m_isLoading = true;

            clearScoreValues();

            // An out-of-range scan index or a missing family leaves every row cleared.
            if (m_regFamily != null && scanIndex >= 0 && scanIndex < job.ScanCount)
            {
                ColorDriveScore[] samples = ColorDriveUtils.SampleScoresFromScan(m_regFamily.id, job.Scans[scanIndex]);
                foreach (ColorDriveScore aSample in samples)
                {
                    ComboBox scoreComboBox = findScoreComboBoxForPatchName(aSample.name);
                    if (scoreComboBox != null)
                    {
                        double scoreDouble;
                        // Parsed with en-US rules so a stored "3.5" reads the same on any machine
                        // culture; scores that fail to parse leave the row empty.
                        if (double.TryParse(aSample.score, System.Globalization.NumberStyles.Any, 
                            new System.Globalization.CultureInfo("en-US"), out scoreDouble))
                        {
                            // Clamps to 1..5, then rounds up: 3.2 gives 4, 0.4 gives 1, 7 gives 5.
                            scoreDouble = Math.Ceiling(Math.Min(Math.Max(MIN_SCORE, scoreDouble), MAX_SCORE));
                            // The number is formatted in the UI culture and matched by substring,
                            // so the first item whose text contains it is selected; if none does,
                            // the row stays empty.
                            string searchString = scoreDouble.ToString(Thread.CurrentThread.CurrentUICulture);
                            foreach (object scoreItem in scoreComboBox.Items)
                            {
                                string scoreString = scoreItem as string;
                                if (scoreString.Contains(searchString))
                                {
                                    scoreComboBox.SelectedItem = scoreItem;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            m_isLoading = false;
        }

        /// <summary>
        /// scanIndex is used without a range check here, so the caller passes a valid index;
        /// returns true if anything was added to or changed in the scan.
        /// </summary>
        public bool SaveToScan(Job job, int scanIndex)
        {
            if (m_regFamily == null)
                return false;

            bool isChanged = false;

            // A scan without the score family gets it added first, which counts as a change.
            if (!ColorDriveUtils.ScanHasScoreFamily(m_regFamily.id, job.Scans[scanIndex]))
            {
                ColorDriveUtils.AddScoreFamilyToScan(m_regFamily, job.Scans[scanIndex]);
                isChanged = true;
            }

            for (int i=0; i < m_scoreCount; i++)
            {
                ComboBox theComboBox = findScoreComboBoxAtIndex(i);
                // The sample id is the row index as text: "0", "1" and so on.
                string sampleId = i.ToString();
                string patchName = theComboBox.Tag as string;
                string score = string.Empty;

                if (theComboBox.SelectedItem != null)
                {
                    string fullString = theComboBox.SelectedItem as string;
                    // Takes the first of the digits 1 to 5 found in the item text, in that order;
                    // with no selection the score is saved as an empty string.
                    if (fullString.Contains("1"))
                        score = "1";
                    else if (fullString.Contains("2"))
                        score = "2";
                    else if (fullString.Contains("3"))
                        score = "3";
                    else if (fullString.Contains("4"))
                        score = "4";
                    else if (fullString.Contains("5"))
                        score = "5";
                }

                ColorDriveScore theSample = 
                    ColorDriveUtils.SampleScoreFromScan(m_regFamily.id, sampleId, job.Scans[scanIndex]);
                if (theSample == null)
                {
                    theSample = new ColorDriveScore();
                    theSample.id = sampleId;
                    theSample.name = patchName;
                    theSample.score = score;
                    ColorDriveUtils.AddSampleScoreToScan(m_regFamily.id, theSample, job.Scans[scanIndex]);
                    isChanged = true;
                }
                else if (!(theSample.name.Equals(patchName) && theSample.score.Equals(score)))
                {
                    theSample.name = patchName;
                    theSample.score = score;
                    ColorDriveUtils.SetSampleScoreInScan(m_regFamily.id, theSample, job.Scans[scanIndex]);
                    isChanged = true;
                }
            }
            
            return isChanged;
        }

        public void ClearData()
        {
            // Keeps the caller's flag, so a clear made during a load does not end the load early.
            bool wasLoading = m_isLoading;
            m_isLoading = true;
            scoreComboBox1.SelectedIndex = -1;
            m_isLoading = wasLoading;

            // Walks backwards because RemoveAt shifts the later indexes; the designer's first-row
            // controls are kept.
            for (int i = this.Controls.Count - 1; i >= 0;  i--)
            {
                if (this.Controls[i].Name.StartsWith("swatch") &&
                    !this.Controls[i].Name.Equals("swatch1"))
                {
                    this.Controls.RemoveAt(i);
                }
                else if (this.Controls[i].Name.StartsWith("colorName") &&
                    !this.Controls[i].Name.Equals("colorName1"))
                {
                    this.Controls.RemoveAt(i);
                }
                else if (this.Controls[i].Name.StartsWith("scoreComboBox") &&
                    !this.Controls[i].Name.Equals("scoreComboBox1"))
                {
                    this.Controls.RemoveAt(i);
                }
            }

            m_scoreCount = 0;
        }

        /// <summary>
        /// Owner-draws the score items; with no selection (index -1) it draws gray placeholder text
        /// instead.
        /// </summary>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox currentCombo = (ComboBox)sender;

            if (e.Index < 0)
            {
                string condFormatting = telraLor.Strings.StringConstants.SelectScore;
                e.Graphics.DrawString(condFormatting, currentCombo.Font, Brushes.Gray,
                    new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            }
            else
            {
                int nState = (int)e.State;
                int itemSelectedBit = (int)(DrawItemState.Selected | DrawItemState.HotLight);
                int comboBoxEditBit = (int)DrawItemState.ComboBoxEdit;
                Brush scoreBrush = Brushes.Black;

                // White text only for a selected or hot item in the open list, not in the edit
                // part, and only when the combo is enabled.
                if (((nState & itemSelectedBit) != 0) && (nState & comboBoxEditBit) == 0
                    && currentCombo.Enabled)
                    scoreBrush = Brushes.White;

                // Background and focus rectangle are drawn only for list items, not for the edit
                // part of the box.
                if ((nState & comboBoxEditBit) == 0)
                    e.DrawBackground();

                if (currentCombo.Items[e.Index] is string)
                {
                    string scoreString = (string)currentCombo.Items[e.Index];
                    e.Graphics.DrawString(scoreString, currentCombo.Font, scoreBrush, e.Bounds);
                }

                if ((nState & comboBoxEditBit) == 0)
                    e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Returns false as soon as a row has no selection; rows whose combo cannot be found are
        /// skipped, and zero rows gives true.
        /// </summary>
        public bool ValidateData()
        {
            for (int i=0; i < m_scoreCount; i++)
            {
                ComboBox theComboBox = findScoreComboBoxAtIndex(i);
                if (theComboBox != null)
                {
                    if (theComboBox.SelectedIndex == -1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Raised after the user changes any row's score.
        /// </summary>
        public event EventHandler ValuesChanged;
    }
}
