/*
 * Lets a user grade one visual score family of a job scan by picking a score in an owner-drawn
 * combo box and ticking defects in five tabbed grids: artwork, color, ink, print and substrate.
 * InitFromJob must run first, because LoadFromScan and SaveToScan read the family it stores in
 * m_visFamily. LoadFromScan copies a scan's stored score and defect names into the controls, and
 * SaveToScan writes the selection back through ColorDriveUtils. Each checkbox change passes
 * through gridView_CellValueChanged into updateSelectedDefects, which rebuilds the summary label
 * and the XML defect list that SaveToScan reads. The m_isLoading flag stops changes made by code
 * from raising ValuesChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Every defect grid shares one row layout: column 0 is the checkbox, column 1 the display name
    /// and column 2 the XML name stored in the scan. LoadFromScan, updateSelectedDefects and
    /// gridView_CellValueChanged all index cells by these positions.
    /// </summary>
    public class ColorDriveVisualView : UserControl
    {
        #region Constants

        /// <summary>
        /// getScore returns this when there is no usable selection; SaveToScan and ValidateData
        /// compare against it with ==, which holds because -1 is exact in a double.
        /// </summary>
        private const int UNDEFINED_SCORE = -1;
        /// <summary>
        /// LoadFromScan clamps a stored score into the range MIN_SCORE to MAX_SCORE before matching
        /// it to a combo item, so a stored 0.7 selects the 1.00 item.
        /// </summary>
        private const int MIN_SCORE = 1;
        private const int MAX_SCORE = 5;

        #endregion

        #region Members

        /// <summary>
        /// Set by InitFromJob. It holds the family id that LoadFromScan and SaveToScan use, and
        /// SaveToScan also writes the formatted score into it.
        /// </summary>
        private ColorDriveFamily m_visFamily;
        /// <summary>
        /// True while LoadFromScan fills the controls and while the score handler restores its
        /// index. Both ScoreComboBox1_SelectedIndexChanged and updateSelectedDefects check it
        /// before raising ValuesChanged.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// XML names of the ticked rows, in tab order. updateSelectedDefects clears and refills it
        /// on every change, and SaveToScan compares it with the scan's defects.
        /// </summary>
        private List<string> m_selectedXMLDefectsList;

        #endregion

        #region Events

        /// <summary>
        /// Raised when the user picks a score or when the summary text of ticked defects changes.
        /// It is not raised while m_isLoading is true.
        /// </summary>
        public event EventHandler ValuesChanged;

        #endregion

        #region Constructor

        public ColorDriveVisualView()
        {
            // The grids must exist before the init methods below add their rows, so
            // InitializeComponent has to run first.
            InitializeComponent();

            // Initialize the XML list member
            m_selectedXMLDefectsList = new List<string>();

            // Each init method fills its grid and hooks the shared click and value-changed
            // handlers, so all five grids follow the same path into updateSelectedDefects.
            initArtworkDefects();
            initColorDefects();
            initInkDefects();
            initPrintDefects();
            initSubstrateDefects();

            selectedDefects.Text = string.Empty;

            // DrawItem is required because the designer sets the combo to OwnerDrawFixed; without
            // this handler the items would not be drawn.
            scoreComboBox1.SelectedIndexChanged += ScoreComboBox1_SelectedIndexChanged;
            scoreComboBox1.DrawItem += comboBox_DrawItem;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Tells listeners that the score changed, then assigns the same index back under
        /// m_isLoading. If a ValuesChanged subscriber changed the selection, this restores the
        /// user's pick, and the flag keeps that assignment from raising the event a second time.
        /// </summary>
        private void ScoreComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            ComboBox comboBox = sender as ComboBox;
            int selIdx = comboBox.SelectedIndex;
            ValuesChanged?.Invoke(this, new EventArgs());

            m_isLoading = true;
            comboBox.SelectedIndex = selIdx;
            m_isLoading = false;
        }

        #endregion

        #region Public Interface

        // looks up the visual family in the job
        public void InitFromJob(Job job)
        {
            // Resets the score and all checkboxes before the family is looked up. This runs with
            // m_isLoading false, so the resets can raise ValuesChanged if anything was selected.
            clearData();

            m_visFamily = ColorDriveUtils.VisualFamilyFromJob(job);
        }

        /// <summary>
        /// Requires InitFromJob first, since m_visFamily.id is read here. With an index out of
        /// range, the controls are only cleared and the summary is refreshed.
        /// </summary>
        public void LoadFromScan(Job job, int scanIndex)
        {
            // Setting the combo and the cells from code fires SelectedIndexChanged and
            // CellValueChanged. The flag keeps all of those from raising ValuesChanged for the
            // loaded values.
            m_isLoading = true;

            clearData();

            if (scanIndex >= 0 && scanIndex < job.ScanCount)
            {
                // set the score in the combo box if that metric exists at scanIndex in the tag
                ColorDriveScore score = ColorDriveUtils.FamilyScoreFromScan(m_visFamily.id, job.Scans[scanIndex]);

                // The stored score is always parsed as en-US text. If parsing fails, the combo
                // stays at no selection, as clearData left it.
                if (double.TryParse(score.score, NumberStyles.Any, new CultureInfo("en-US"), out double scoreDouble))
                {
                    scoreDouble = Math.Min(Math.Max(MIN_SCORE, scoreDouble), MAX_SCORE);
                    // The text is built in the UI culture so it matches the localized item text.
                    // For example, 3.5 becomes "3.50", or "3,50" in a culture that uses a decimal
                    // comma.
                    string scoreString = scoreDouble.ToString("F2", Thread.CurrentThread.CurrentUICulture);

                    // look thru the existing combo box items for one with the same value
                    foreach (var item in scoreComboBox1.Items)
                    {
                        var s = item as string;

                        // The first item whose text contains the formatted value is selected. If
                        // none matches, the selection stays empty.
                        if (s.Contains(scoreString))
                        {
                            scoreComboBox1.SelectedItem = item;
                            break;
                        }
                    }
                }

                // get the defects in the scan and set the check boxes appropriately
                string[] defects = ColorDriveUtils.DefectsFromScan(job.Scans[scanIndex]);

                // A row is ticked when its XML name is in the scan's list. BarcodeLegibility and
                // MoireAngleConflict use the same XML name on the artwork and print tabs, so one
                // stored entry ticks both rows.
                for (int r = 0; r < artworkGridView.RowCount; r++)
                {
                    string val = artworkGridView[2, r].Value as string;
                    artworkGridView[0, r].Value = defects.Contains(val);
                }

                for (int r = 0; r < colorGridView.RowCount; r++)
                {
                    string val = colorGridView[2, r].Value as string;
                    colorGridView[0, r].Value = defects.Contains(val);
                }

                for (int r = 0; r < inkGridView.RowCount; r++)
                {
                    string val = inkGridView[2, r].Value as string;
                    inkGridView[0, r].Value = defects.Contains(val);
                }

                for (int r = 0; r < printGridView.RowCount; r++)
                {
                    string val = printGridView[2, r].Value as string;
                    printGridView[0, r].Value = defects.Contains(val);
                }

                for (int r = 0; r < substrateGridView.RowCount; r++)
                {
                    string val = substrateGridView[2, r].Value as string;
                    substrateGridView[0, r].Value = defects.Contains(val);
                }
            }

            // Runs whether or not the scan was found, so the summary label and
            // m_selectedXMLDefectsList always match the grids that were just set.
            updateSelectedDefects();

            m_isLoading = false;
        }

        // converts combo box's selected item, which is a string to a double between 1.00 and 5.00 in .25 increments
        private double getScore()
        {
            double result = UNDEFINED_SCORE;

            if (scoreComboBox1.SelectedItem != null)
            {
                var sel = scoreComboBox1.SelectedItem as string;

                if (sel.StartsWith("1") && sel.Contains("00"))
                    result = 1.0;
                else if (sel.StartsWith("1") && sel.Contains("25"))
                    result = 1.25;
                else if (sel.StartsWith("1") && sel.Contains("50"))
                    result = 1.50;
                else if (sel.StartsWith("1") && sel.Contains("75"))
                    result = 1.75;
                else if (sel.StartsWith("2") && sel.Contains("00"))
                    result = 2.0;
                else if (sel.StartsWith("2") && sel.Contains("25"))
                    result = 2.25;
                else if (sel.StartsWith("2") && sel.Contains("50"))
                    result = 2.50;
                else if (sel.StartsWith("2") && sel.Contains("75"))
                    result = 2.75;
                else if (sel.StartsWith("3") && sel.Contains("00"))
                    result = 3.0;
                else if (sel.StartsWith("3") && sel.Contains("25"))
                    result = 3.25;
                else if (sel.StartsWith("3") && sel.Contains("50"))
                    result = 3.50;
                else if (sel.StartsWith("3") && sel.Contains("75"))
                    result = 3.75;
                else if (sel.StartsWith("4") && sel.Contains("00"))
                    result = 4.0;
                else if (sel.StartsWith("4") && sel.Contains("25"))
                    result = 4.25;
                else if (sel.StartsWith("4") && sel.Contains("50"))
                    result = 4.50;
                else if (sel.StartsWith("4") && sel.Contains("75"))
                    result = 4.75;
                else if (sel.StartsWith("5"))
                    result = 5.0;
            }

            return result;
        }

        /// <summary>
        /// Returns false only when no family has been set. With no score selected, nothing is
        /// written and true is returned. Otherwise the score is written and defects are compared;
        /// the return value reports whether the defect list was rewritten.
        /// </summary>
        public bool SaveToScan(Job job, int scanIndex)
        {
            if (m_visFamily == null)
                return false;

            double score = getScore();

            if (score == UNDEFINED_SCORE)
                return true;

            bool shouldSave = false;

            // The score is always stored in en-US form: 3.25 becomes "3.25" whatever the UI
            // culture, which is the same culture LoadFromScan parses with.
            string scoreString = score.ToString("F2", CultureInfo.GetCultureInfo("en-US"));

            // if the scan doesn't have the metric, add it to the end of the list in the scan's tag
            if (!ColorDriveUtils.ScanHasScoreFamily(m_visFamily.id, job.Scans[scanIndex]))
            {
                m_visFamily.score = scoreString;
                // The family with its new score is appended when the scan lacks it; otherwise only
                // the score text of the existing entry is replaced.
                ColorDriveUtils.AddScoreFamilyToScan(m_visFamily, job.Scans[scanIndex]);
                shouldSave = true;
            }
            else
            {
                // if the scan already has this metric, save the value from the visual to scan
                m_visFamily.score = scoreString;

                ColorDriveUtils.SetFamilyScoreInScan(m_visFamily.id, m_visFamily.score, job.Scans[scanIndex]);

                shouldSave = true;
            }

            // get the string array that represents the defects in the scan
            string[] scannedDefects = ColorDriveUtils.DefectsFromScan(job.Scans[scanIndex]);

            // convert the list of selected XML defects
            string[] selectedDefectsArray = new string[m_selectedXMLDefectsList.Count];
            // The list is copied into an array so it can be compared by position with the scan's
            // array and passed to SetVisualDefectsInScan.
            m_selectedXMLDefectsList.CopyTo(selectedDefectsArray);

            // compare defects
            shouldSave = (scannedDefects.Length != selectedDefectsArray.Length);

            // The comparison depends on order. A scan holding [A, B] and a selection of [B, A]
            // count as different, so the defects are rewritten in the tab order that
            // updateSelectedDefects produces.
            if (!shouldSave)
            {
                // loop through the elements of the array
                for (int i = 0; i < selectedDefectsArray.Length && !shouldSave; i++)
                {
                    if (!shouldSave)
                        shouldSave = !selectedDefectsArray[i].Equals(scannedDefects[i]);
                }
            }

            if (shouldSave)
            {
                // The whole defect list in the scan is replaced with the current selection, and
                // only when it differs from what was read.
                ColorDriveUtils.SetVisualDefectsInScan(selectedDefectsArray, job.Scans[scanIndex]);
            }

            return shouldSave;            
        }

        #endregion

        #region Private member funciotns

        #region Event handlers

        /// <summary>
        /// A checkbox edit is normally committed only when the cell loses focus. Committing on
        /// click makes CellValueChanged fire at once, so the tab count and summary follow each
        /// tick. Header clicks, with row -1, and clicks on other columns are ignored.
        /// </summary>
        private void gridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0)
                return;

            if (e.RowIndex < 0)
                return;

            var view = sender as DataGridView;

            view.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Counts the ticked rows of the grid that raised the event and rewrites the count in its
        /// tab caption. The cast assumes every checkbox cell holds a bool, which holds because the
        /// init methods add each row with false.
        /// </summary>
        private void gridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0)
                return;

            if (e.RowIndex < 0)
                return;

            var view = sender as DataGridView;

            int sum = 0;

            for (int r = 0; r < view.RowCount; r++)
            {
                if ((bool)view[0, r].Value)
                    sum++;
            }

            if (view.Parent is TabPage)
            {
                var page = view.Parent as TabPage;
                string s = page.Text;
                // The caption must already contain '(' because Remove with -1 throws. "Ink (0)"
                // keeps "Ink " and becomes "Ink (3)" when three rows are ticked.
                int parIdx = s.IndexOf('(');
                s = s.Remove(parIdx);
                s += $"({sum:D})";
                page.Text = s;
            }

            // The tab count is updated first; then the summary and the XML list are rebuilt across
            // all five grids.
            updateSelectedDefects();
        }

        #endregion

        // clears the values in the data fields
        private void clearData()
        {
            // -1 clears the combo, and comboBox_DrawItem then shows the gray prompt.
            scoreComboBox1.SelectedIndex = -1;

            clearDefects(artworkGridView);
            clearDefects(colorGridView);
            clearDefects(inkGridView);
            clearDefects(printGridView);
            clearDefects(substrateGridView);
        }

        private void initArtworkDefects()
        {
            // names and xmlnames are parallel arrays. Entry q of each forms one row, so both
            // arrays must keep the same length and order.
            string[] names = new string[] {
                Strings.ColorDriveStrings.WrongIPMSNumber,
                Strings.ColorDriveStrings.BarcodeLegibility,
                Strings.ColorDriveStrings.DefectivePrintTool,
                Strings.ColorDriveStrings.MoireAngleConflict,
                Strings.ColorDriveStrings.UPCIssuesArt,
                Strings.ColorDriveStrings.WrongInk
            };

            string[] xmlnames = new string[] {
                Common.ColorDriveXMLStrings.WrongIPMSNumber,
                Common.ColorDriveXMLStrings.BarcodeLegibility,
                Common.ColorDriveXMLStrings.DefectivePrintTool,
                Common.ColorDriveXMLStrings.MoireAngleConflict,
                Common.ColorDriveXMLStrings.UPCIssuesArt,
                Common.ColorDriveXMLStrings.WrongInk
            };

            for (int q = 0; q < names.Length; q++)
            {
                // New rows start unticked, and the XML name sits in column 2, where LoadFromScan
                // and updateSelectedDefects look for it.
                artworkGridView.Rows.Add(new object[] { false, names[q], xmlnames[q] });
            }

            artworkGridView.CellContentClick += gridView_CellContentClick;
            artworkGridView.CellValueChanged += gridView_CellValueChanged;
        }

        private void initColorDefects()
        {
            // Same parallel layout as the artwork list. Display text comes from localized strings,
            // and the stored name comes from the XML string set.
            string[] names = new string[] {
                Strings.ColorDriveStrings.ColorBalance,
                Strings.ColorDriveStrings.ColorVariationDE,
                Strings.ColorDriveStrings.Density,
                Strings.ColorDriveStrings.DotGain,
                Strings.ColorDriveStrings.OverallVisual
            };

            string[] xmlnames = new string[] {
                Common.ColorDriveXMLStrings.ColorBalance,
                Common.ColorDriveXMLStrings.ColorVariationDE,
                Common.ColorDriveXMLStrings.Density,
                Common.ColorDriveXMLStrings.DotGain,
                Common.ColorDriveXMLStrings.OverallVisual
            };

            for (int q = 0; q < names.Length; q++)
            {
                colorGridView.Rows.Add(new object[] { false, names[q], xmlnames[q] });
            }

            colorGridView.CellContentClick += gridView_CellContentClick;
            colorGridView.CellValueChanged += gridView_CellValueChanged;
        }

        private void initInkDefects()
        {
            // Same parallel layout. Any entry added to one array needs its partner at the same
            // position in the other.
            string[] names = new string[] {
                Strings.ColorDriveStrings.Adhesion,
                Strings.ColorDriveStrings.Bleed,
                Strings.ColorDriveStrings.Blocking,
                Strings.ColorDriveStrings.Brittleness,
                Strings.ColorDriveStrings.CellPluggingOrDryingIn,
                Strings.ColorDriveStrings.CuringUV,
                Strings.ColorDriveStrings.Inkdryingfast,
                Strings.ColorDriveStrings.Inkdryingslow,
                Strings.ColorDriveStrings.InkPiling,
                Strings.ColorDriveStrings.InkTrapping,
                Strings.ColorDriveStrings.Odor,
                Strings.ColorDriveStrings.PickingOrLinting,
                Strings.ColorDriveStrings.PinHolingOrFisheyes,
                Strings.ColorDriveStrings.PoorCureOrInadequateDrying,
                Strings.ColorDriveStrings.PoorInkTransfer,
                Strings.ColorDriveStrings.PoorRubOrScuffResistance,
                Strings.ColorDriveStrings.ScreeningInk,
                Strings.ColorDriveStrings.Slinging,
                Strings.ColorDriveStrings.Smearing,
                Strings.ColorDriveStrings.Snowflaking,
                Strings.ColorDriveStrings.Streaks,
                Strings.ColorDriveStrings.Striations,
                Strings.ColorDriveStrings.StrikeThrough,
                Strings.ColorDriveStrings.WeakPatchyPrintInk
            };

            string[] xmlnames = new string[] {
                Common.ColorDriveXMLStrings.Adhesion,
                Common.ColorDriveXMLStrings.Bleed,
                Common.ColorDriveXMLStrings.Blocking,
                Common.ColorDriveXMLStrings.Brittleness,
                Common.ColorDriveXMLStrings.CellPluggingOrDryingIn,
                Common.ColorDriveXMLStrings.CuringUV,
                Common.ColorDriveXMLStrings.Inkdryingfast,
                Common.ColorDriveXMLStrings.Inkdryingslow,
                Common.ColorDriveXMLStrings.InkPiling,
                Common.ColorDriveXMLStrings.InkTrapping,
                Common.ColorDriveXMLStrings.Odor,
                Common.ColorDriveXMLStrings.PickingOrLinting,
                Common.ColorDriveXMLStrings.PinHolingOrFisheyes,
                Common.ColorDriveXMLStrings.PoorCureOrInadequateDrying,
                Common.ColorDriveXMLStrings.PoorInkTransfer,
                Common.ColorDriveXMLStrings.PoorRubOrScuffResistance,
                Common.ColorDriveXMLStrings.ScreeningInk,
                Common.ColorDriveXMLStrings.Slinging,
                Common.ColorDriveXMLStrings.Smearing,
                Common.ColorDriveXMLStrings.Snowflaking,
                Common.ColorDriveXMLStrings.Streaks,
                Common.ColorDriveXMLStrings.Striations,
                Common.ColorDriveXMLStrings.StrikeThrough,
                Common.ColorDriveXMLStrings.WeakPatchyPrintInk
            };

            for (int q = 0; q < names.Length; q++)
            {
                inkGridView.Rows.Add(new object[] { false, names[q], xmlnames[q] });
            }

            inkGridView.CellContentClick += gridView_CellContentClick;
            inkGridView.CellValueChanged += gridView_CellValueChanged;
        }

        private void initPrintDefects()
        {
            // BarcodeLegibility and MoireAngleConflict also appear on the artwork tab with the
            // same XML name, so ticking both adds that name twice to m_selectedXMLDefectsList.
            string[] names = new string[] {
                Strings.ColorDriveStrings.AniloxLines,
                Strings.ColorDriveStrings.Backtrapping,
                Strings.ColorDriveStrings.BarcodeLegibility,
                Strings.ColorDriveStrings.ChatterGearingBarring,
                Strings.ColorDriveStrings.DirtyPrint,
                Strings.ColorDriveStrings.FillingIn,
                Strings.ColorDriveStrings.Ghosting,
                Strings.ColorDriveStrings.Halo,
                Strings.ColorDriveStrings.HickeysOrSpots,
                Strings.ColorDriveStrings.Misting,
                Strings.ColorDriveStrings.Moire,
                Strings.ColorDriveStrings.MoireAngleConflict,
                Strings.ColorDriveStrings.MoireAniloxConflict,
                Strings.ColorDriveStrings.MottledPrint,
                Strings.ColorDriveStrings.Offset,
                Strings.ColorDriveStrings.OverImpression,
                Strings.ColorDriveStrings.PlateBounce,
                Strings.ColorDriveStrings.PlateWear,
                Strings.ColorDriveStrings.PlateLift,
                Strings.ColorDriveStrings.PrintOrClarityIssues,
                Strings.ColorDriveStrings.RegistrationOrMisregistration,
                Strings.ColorDriveStrings.ScreeningPrint,
                Strings.ColorDriveStrings.ScummingOrTinting,
                Strings.ColorDriveStrings.SkipOut,
                Strings.ColorDriveStrings.Slur,
                Strings.ColorDriveStrings.Tracking,
                Strings.ColorDriveStrings.UPCIssuesPrint,
                Strings.ColorDriveStrings.WeakPatchyPrint
            };

            string[] xmlnames = new string[] {
                Common.ColorDriveXMLStrings.AniloxLines,
                Common.ColorDriveXMLStrings.Backtrapping,
                Common.ColorDriveXMLStrings.BarcodeLegibility,
                Common.ColorDriveXMLStrings.ChatterGearingBarring,
                Common.ColorDriveXMLStrings.DirtyPrint,
                Common.ColorDriveXMLStrings.FillingIn,
                Common.ColorDriveXMLStrings.Ghosting,
                Common.ColorDriveXMLStrings.Halo,
                Common.ColorDriveXMLStrings.HickeysOrSpots,
                Common.ColorDriveXMLStrings.Misting,
                Common.ColorDriveXMLStrings.Moire,
                Common.ColorDriveXMLStrings.MoireAngleConflict,
                Common.ColorDriveXMLStrings.MoireAniloxConflict,
                Common.ColorDriveXMLStrings.MottledPrint,
                Common.ColorDriveXMLStrings.Offset,
                Common.ColorDriveXMLStrings.OverImpression,
                Common.ColorDriveXMLStrings.PlateBounce,
                Common.ColorDriveXMLStrings.PlateWear,
                Common.ColorDriveXMLStrings.PlateLift,
                Common.ColorDriveXMLStrings.PrintOrClarityIssues,
                Common.ColorDriveXMLStrings.RegistrationOrMisregistration,
                Common.ColorDriveXMLStrings.ScreeningPrint,
                Common.ColorDriveXMLStrings.ScummingOrTinting,
                Common.ColorDriveXMLStrings.SkipOut,
                Common.ColorDriveXMLStrings.Slur,
                Common.ColorDriveXMLStrings.Tracking,
                Common.ColorDriveXMLStrings.UPCIssuesPrint,
                Common.ColorDriveXMLStrings.WeakPatchyPrint
            };

            for (int q = 0; q < names.Length; q++)
            {
                printGridView.Rows.Add(new object[] { false, names[q], xmlnames[q] });
            }

            printGridView.CellContentClick += gridView_CellContentClick;
            printGridView.CellValueChanged += gridView_CellValueChanged;
        }

        private void initSubstrateDefects()
        {
            // Same parallel layout. This is the last grid that updateSelectedDefects scans, so its
            // names close the summary text.
            string[] names = new string[] {
                Strings.ColorDriveStrings.InkBuildUp,
                Strings.ColorDriveStrings.FeatheringWhiskering,
                Strings.ColorDriveStrings.Wrinkling,
                Strings.ColorDriveStrings.Creasing,
                Strings.ColorDriveStrings.DefectInSubstrate,
                Strings.ColorDriveStrings.HickeysSpotsSubstrate
            };

            string[] xmlnames = new string[] {
                Common.ColorDriveXMLStrings.InkBuildUp,
                Common.ColorDriveXMLStrings.FeatheringWhiskering,
                Common.ColorDriveXMLStrings.Wrinkling,
                Common.ColorDriveXMLStrings.Creasing,
                Common.ColorDriveXMLStrings.DefectInSubstrate,
                Common.ColorDriveXMLStrings.HickeysSpotsSubstrate
            };

            for (int q = 0; q < names.Length; q++)
            {
                substrateGridView.Rows.Add(new object[] { false, names[q], xmlnames[q] });
            }

            substrateGridView.CellContentClick += gridView_CellContentClick;
            substrateGridView.CellValueChanged += gridView_CellValueChanged;
        }

        /// <summary>
        /// Only column 0 is reset. Because each assignment raises CellValueChanged, each tab count
        /// and the summary are also refreshed.
        /// </summary>
        private void clearDefects(DataGridView gridView)
        {
            for (int r = 0; r < gridView.RowCount; r++)
            {
                gridView[0, r].Value = false;
            }
        }

        /// <summary>
        /// Owner-draw handler for the score combo. With no item (index -1), it draws the
        /// SelectScore prompt in gray. Otherwise it draws the item text in black, or in white when
        /// the item is selected or hot in the open list and the combo is enabled.
        /// </summary>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cBox = (ComboBox)sender;

            // no item selected: draw the prompt text
            if (e.Index < 0)
            {
                string s = Strings.StringConstants.SelectScore;
                e.Graphics.DrawString(s, cBox.Font, Brushes.Gray, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                return;
            }

            //Check the State of the ListItem
            int itemState = (int)e.State;

            //Control "selected" & "focused" flags
            int selectedFlag = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            // The ComboBoxEdit flag marks the closed edit area. There the default background and
            // focus rectangle are skipped and the text stays black.
            int isComboBoxEdit = (int)DrawItemState.ComboBoxEdit;

            //By default Black text
            Brush itemBackBrush = Brushes.Black;

            //Control "selected" & "focused" & "enabled" flags
            if (((itemState & selectedFlag) != 0) && (itemState & isComboBoxEdit) == 0 && cBox.Enabled)
            {
                itemBackBrush = Brushes.White;
            }

            //Draw default item background
            if ((itemState & isComboBoxEdit) == 0) e.DrawBackground();

            //DRAW ITEM STRING
            if (cBox.Items[e.Index] is string)
            {
                string s = (string)cBox.Items[e.Index];
                e.Graphics.DrawString(s, cBox.Font, itemBackBrush, e.Bounds);
            }

            //DRAW CELL FOCUS
            if ((itemState & isComboBoxEdit) == 0) e.DrawFocusRectangle();
        }

        /// <summary>
        /// Walks the grids in tab order (artwork, color, ink, print, substrate) and joins the
        /// display names of ticked rows while collecting their XML names in the same order. With
        /// Odor on the ink tab and Halo on the print tab ticked, the text becomes "Odor,Halo".
        /// ValuesChanged is raised only when that text differs from before and no load is in
        /// progress.
        /// </summary>
        private void updateSelectedDefects()
        {
            int numSelected = 0;
            string s = string.Empty;

            // The old text is kept so that a change can be detected after the rebuild. Comparing
            // display text means that ticking a duplicate row counts only if it changes the joined
            // string.
            string oldSelectedDefects = selectedDefects.Text;

            m_selectedXMLDefectsList.Clear();

            for (int r = 0; r < artworkGridView.RowCount; r++)
            {
                if ((bool)artworkGridView[0, r].Value)
                {
                    numSelected++;
                    s += (string)artworkGridView[1, r].Value;
                    s += ",";
                    m_selectedXMLDefectsList.Add((string)artworkGridView[2, r].Value);
                }
            }

            for (int r = 0; r < colorGridView.RowCount; r++)
            {
                if ((bool)colorGridView[0, r].Value)
                {
                    numSelected++;
                    s += (string)colorGridView[1, r].Value;
                    s += ",";
                    m_selectedXMLDefectsList.Add((string)colorGridView[2, r].Value);
                }
            }

            for (int r = 0; r < inkGridView.RowCount; r++)
            {
                if ((bool)inkGridView[0, r].Value)
                {
                    numSelected++;
                    s += (string)inkGridView[1, r].Value;
                    s += ",";
                    m_selectedXMLDefectsList.Add((string)inkGridView[2, r].Value);
                }
            }

            for (int r = 0; r < printGridView.RowCount; r++)
            {
                if ((bool)printGridView[0, r].Value)
                {
                    numSelected++;
                    s += (string)printGridView[1, r].Value;
                    s += ",";
                    m_selectedXMLDefectsList.Add((string)printGridView[2, r].Value);
                }
            }

            for (int r = 0; r < substrateGridView.RowCount; r++)
            {
                if ((bool)substrateGridView[0, r].Value)
                {
                    numSelected++;
                    s += (string)substrateGridView[1, r].Value;
                    // This loop appends ", " where the others append ",", so the trim below
                    // removes both commas and spaces from the end.
                    s += ", ";
                    m_selectedXMLDefectsList.Add((string)substrateGridView[2, r].Value);
                }
            }

            // manage the selectedLabel text
            string labelText = selectedLabel.Text;
            // Like the tab captions, the label text must contain '(' so that the count can be
            // replaced, for example "Selected (0)" becomes "Selected (2)".
            int idxParen = labelText.IndexOf('(');
            labelText = labelText.Remove(idxParen);
            labelText += $"({numSelected:D})";
            selectedLabel.Text = labelText;

            // manage the selected text
            selectedDefects.Text = s.TrimEnd(',', ' ');


            if (!m_isLoading)
            {
                if (!selectedDefects.Text.Equals(oldSelectedDefects))
                {
                    ValuesChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// A score is required. Any score below 5.0 also needs at least one ticked defect: 4.75
        /// with none ticked fails, while 5.00 with none ticked passes.
        /// </summary>
        public bool ValidateData()
        {
            double score = getScore();

            if (score == UNDEFINED_SCORE)
                return false;

            if (score < 5.0)
            {
                if (selectedDefects.Text.Length == 0)
                    return false;
            }

            return true;
        }

        private void selectedDefects_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region Designer

        private IContainer components = null;

        private Label label6;
        private Label label15;
        private Label titleLabel;
        private ToolTip toolTip1;
        private Label label1;
        private SeperatorLine seperatorLine1;
        private ComboBox scoreComboBox1;
        /// <summary>
        /// Each grid below gets a checkbox column followed by two text columns in
        /// InitializeComponent, giving the 0, 1, 2 layout the code relies on.
        /// </summary>
        private DataGridView artworkGridView;
        private DataGridView colorGridView;
        private DataGridView inkGridView;
        private DataGridView printGridView;
        private DataGridView substrateGridView;
        private TabControl tabControl1;
        private TabPage artPage;
        private TabPage colorPage;
        private TabPage inkPage;
        private TabPage printPage;
        private TabPage substratePage;
        private Label selectedLabel;
        private Label selectedDefects;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewCheckBoxColumn Column1;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column2;

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, along with the base control's
        /// resources.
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
        /// Builds the layout, and fills the score combo with seventeen entries from the resource
        /// file. getScore and LoadFromScan work only from the text of these entries, so it must
        /// keep a leading digit and a two-digit fraction.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColorDriveVisualView));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.label6 = new Label();
            this.label15 = new Label();
            this.titleLabel = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.label1 = new Label();
            this.seperatorLine1 = new SeperatorLine();
            this.scoreComboBox1 = new ComboBox();
            this.artworkGridView = new DataGridView();
            this.Column1 = new DataGridViewCheckBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.colorGridView = new DataGridView();
            this.dataGridViewCheckBoxColumn1 = new DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.inkGridView = new DataGridView();
            this.dataGridViewCheckBoxColumn2 = new DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.printGridView = new DataGridView();
            this.dataGridViewCheckBoxColumn3 = new DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            this.substrateGridView = new DataGridView();
            this.dataGridViewCheckBoxColumn4 = new DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.tabControl1 = new TabControl();
            this.artPage = new TabPage();
            this.colorPage = new TabPage();
            this.inkPage = new TabPage();
            this.printPage = new TabPage();
            this.substratePage = new TabPage();
            this.selectedLabel = new Label();
            this.selectedDefects = new Label();
            ((ISupportInitialize)(this.artworkGridView)).BeginInit();
            ((ISupportInitialize)(this.colorGridView)).BeginInit();
            ((ISupportInitialize)(this.inkGridView)).BeginInit();
            ((ISupportInitialize)(this.printGridView)).BeginInit();
            ((ISupportInitialize)(this.substrateGridView)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.artPage.SuspendLayout();
            this.colorPage.SuspendLayout();
            this.inkPage.SuspendLayout();
            this.printPage.SuspendLayout();
            this.substratePage.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = Color.FromArgb(28, 28, 28);
            this.label6.Name = "label6";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = Color.FromArgb(28, 28, 28);
            this.label15.Name = "label15";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.BackColor = Color.Transparent;
            this.titleLabel.ForeColor = Color.FromArgb(28, 28, 28);
            this.titleLabel.Name = "titleLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // seperatorLine1
            // 
            resources.ApplyResources(this.seperatorLine1, "seperatorLine1");
            this.seperatorLine1.BackColor = Color.Transparent;
            this.seperatorLine1.ForeColor = Color.Silver;
            this.seperatorLine1.IsVertical = false;
            this.seperatorLine1.Name = "seperatorLine1";
            // 
            // scoreComboBox1
            // 
            this.scoreComboBox1.BackColor = Color.FromArgb(250, 250, 250);
            this.scoreComboBox1.DrawMode = DrawMode.OwnerDrawFixed;
            this.scoreComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.scoreComboBox1, "scoreComboBox1");
            this.scoreComboBox1.ForeColor = Color.FromArgb(28, 28, 28);
            this.scoreComboBox1.FormattingEnabled = true;
            this.scoreComboBox1.Items.AddRange(new object[] {
                resources.GetString("scoreComboBox1.Items"),
                resources.GetString("scoreComboBox1.Items1"),
                resources.GetString("scoreComboBox1.Items2"),
                resources.GetString("scoreComboBox1.Items3"),
                resources.GetString("scoreComboBox1.Items4"),
                resources.GetString("scoreComboBox1.Items5"),
                resources.GetString("scoreComboBox1.Items6"),
                resources.GetString("scoreComboBox1.Items7"),
                resources.GetString("scoreComboBox1.Items8"),
                resources.GetString("scoreComboBox1.Items9"),
                resources.GetString("scoreComboBox1.Items10"),
                resources.GetString("scoreComboBox1.Items11"),
                resources.GetString("scoreComboBox1.Items12"),
                resources.GetString("scoreComboBox1.Items13"),
                resources.GetString("scoreComboBox1.Items14"),
                resources.GetString("scoreComboBox1.Items15"),
                resources.GetString("scoreComboBox1.Items16")});
            this.scoreComboBox1.Name = "scoreComboBox1";
            // 
            // artworkGridView
            // 
            this.artworkGridView.AllowUserToAddRows = false;
            this.artworkGridView.AllowUserToDeleteRows = false;
            this.artworkGridView.AllowUserToResizeColumns = false;
            this.artworkGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.artworkGridView, "artworkGridView");
            this.artworkGridView.BackgroundColor = Color.White;
            this.artworkGridView.BorderStyle = BorderStyle.None;
            this.artworkGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.artworkGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.artworkGridView.ColumnHeadersVisible = false;
            this.artworkGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.Column1,
                this.Column4,
                this.Column2});
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 11F);
            dataGridViewCellStyle1.ForeColor = Zalterix.Utilities.TextColor;
            dataGridViewCellStyle1.Format = "N2";
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.artworkGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.artworkGridView.GridColor = Color.White;
            this.artworkGridView.MultiSelect = false;
            this.artworkGridView.Name = "artworkGridView";
            this.artworkGridView.RowHeadersVisible = false;
            this.artworkGridView.RowTemplate.Resizable = DataGridViewTriState.False;
            this.artworkGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            // 
            // colorGridView
            // 
            this.colorGridView.AllowUserToAddRows = false;
            this.colorGridView.AllowUserToDeleteRows = false;
            this.colorGridView.AllowUserToResizeColumns = false;
            this.colorGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.colorGridView, "colorGridView");
            this.colorGridView.BackgroundColor = Color.White;
            this.colorGridView.BorderStyle = BorderStyle.None;
            this.colorGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.colorGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.colorGridView.ColumnHeadersVisible = false;
            this.colorGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewCheckBoxColumn1,
                this.dataGridViewTextBoxColumn1,
                this.dataGridViewTextBoxColumn5});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 11F);
            dataGridViewCellStyle2.ForeColor = Zalterix.Utilities.TextColor;
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.colorGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.colorGridView.GridColor = Color.White;
            this.colorGridView.MultiSelect = false;
            this.colorGridView.Name = "colorGridView";
            this.colorGridView.RowHeadersVisible = false;
            this.colorGridView.RowTemplate.Resizable = DataGridViewTriState.False;
            this.colorGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.toolTip1.SetToolTip(this.colorGridView, resources.GetString("colorGridView.ToolTip"));
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.dataGridViewCheckBoxColumn1, "dataGridViewCheckBoxColumn1");
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // inkGridView
            // 
            this.inkGridView.AllowUserToAddRows = false;
            this.inkGridView.AllowUserToDeleteRows = false;
            this.inkGridView.AllowUserToResizeColumns = false;
            this.inkGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.inkGridView, "inkGridView");
            this.inkGridView.BackgroundColor = Color.White;
            this.inkGridView.BorderStyle = BorderStyle.None;
            this.inkGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.inkGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.inkGridView.ColumnHeadersVisible = false;
            this.inkGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewCheckBoxColumn2,
                this.dataGridViewTextBoxColumn2,
                this.dataGridViewTextBoxColumn6});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 11F);
            dataGridViewCellStyle3.ForeColor = Zalterix.Utilities.TextColor;
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.SelectionBackColor = Color.White;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.inkGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.inkGridView.GridColor = Color.White;
            this.inkGridView.MultiSelect = false;
            this.inkGridView.Name = "inkGridView";
            this.inkGridView.RowHeadersVisible = false;
            this.inkGridView.RowTemplate.Resizable = DataGridViewTriState.False;
            this.inkGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.dataGridViewCheckBoxColumn2, "dataGridViewCheckBoxColumn2");
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // printGridView
            // 
            this.printGridView.AllowUserToAddRows = false;
            this.printGridView.AllowUserToDeleteRows = false;
            this.printGridView.AllowUserToResizeColumns = false;
            this.printGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.printGridView, "printGridView");
            this.printGridView.BackgroundColor = Color.White;
            this.printGridView.BorderStyle = BorderStyle.None;
            this.printGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.printGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.printGridView.ColumnHeadersVisible = false;
            this.printGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewCheckBoxColumn3,
                this.dataGridViewTextBoxColumn3,
                this.dataGridViewTextBoxColumn7});
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.Font = new Font("Segoe UI", 11F);
            dataGridViewCellStyle4.ForeColor = Zalterix.Utilities.TextColor;
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewCellStyle4.SelectionBackColor = Color.White;
            dataGridViewCellStyle4.SelectionForeColor = Color.Black;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            this.printGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.printGridView.GridColor = Color.White;
            this.printGridView.MultiSelect = false;
            this.printGridView.Name = "printGridView";
            this.printGridView.RowHeadersVisible = false;
            this.printGridView.RowTemplate.Resizable = DataGridViewTriState.False;
            this.printGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // 
            // dataGridViewCheckBoxColumn3
            // 
            this.dataGridViewCheckBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.dataGridViewCheckBoxColumn3, "dataGridViewCheckBoxColumn3");
            this.dataGridViewCheckBoxColumn3.Name = "dataGridViewCheckBoxColumn3";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn7
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            // 
            // substrateGridView
            // 
            this.substrateGridView.AllowUserToAddRows = false;
            this.substrateGridView.AllowUserToDeleteRows = false;
            this.substrateGridView.AllowUserToResizeColumns = false;
            this.substrateGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.substrateGridView, "substrateGridView");
            this.substrateGridView.BackgroundColor = Color.White;
            this.substrateGridView.BorderStyle = BorderStyle.None;
            this.substrateGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.substrateGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.substrateGridView.ColumnHeadersVisible = false;
            this.substrateGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewCheckBoxColumn4,
                this.dataGridViewTextBoxColumn4,
                this.dataGridViewTextBoxColumn8});
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = Color.White;
            dataGridViewCellStyle5.Font = new Font("Segoe UI", 11F);
            dataGridViewCellStyle5.ForeColor = Zalterix.Utilities.TextColor;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            dataGridViewCellStyle5.SelectionBackColor = Color.White;
            dataGridViewCellStyle5.SelectionForeColor = Color.Black;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.substrateGridView.DefaultCellStyle = dataGridViewCellStyle5;
            this.substrateGridView.GridColor = Color.White;
            this.substrateGridView.MultiSelect = false;
            this.substrateGridView.Name = "substrateGridView";
            this.substrateGridView.RowHeadersVisible = false;
            this.substrateGridView.RowTemplate.Resizable = DataGridViewTriState.False;
            this.substrateGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // 
            // dataGridViewCheckBoxColumn4
            // 
            this.dataGridViewCheckBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.dataGridViewCheckBoxColumn4, "dataGridViewCheckBoxColumn4");
            this.dataGridViewCheckBoxColumn4.Name = "dataGridViewCheckBoxColumn4";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.artPage);
            this.tabControl1.Controls.Add(this.colorPage);
            this.tabControl1.Controls.Add(this.inkPage);
            this.tabControl1.Controls.Add(this.printPage);
            this.tabControl1.Controls.Add(this.substratePage);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // artPage
            // 
            this.artPage.Controls.Add(this.artworkGridView);
            resources.ApplyResources(this.artPage, "artPage");
            this.artPage.Name = "artPage";
            this.artPage.UseVisualStyleBackColor = true;
            // 
            // colorPage
            // 
            this.colorPage.Controls.Add(this.colorGridView);
            resources.ApplyResources(this.colorPage, "colorPage");
            this.colorPage.Name = "colorPage";
            this.colorPage.UseVisualStyleBackColor = true;
            // 
            // inkPage
            // 
            this.inkPage.Controls.Add(this.inkGridView);
            resources.ApplyResources(this.inkPage, "inkPage");
            this.inkPage.Name = "inkPage";
            this.inkPage.UseVisualStyleBackColor = true;
            // 
            // printPage
            // 
            this.printPage.Controls.Add(this.printGridView);
            resources.ApplyResources(this.printPage, "printPage");
            this.printPage.Name = "printPage";
            this.printPage.UseVisualStyleBackColor = true;
            // 
            // substratePage
            // 
            this.substratePage.Controls.Add(this.substrateGridView);
            resources.ApplyResources(this.substratePage, "substratePage");
            this.substratePage.Name = "substratePage";
            this.substratePage.UseVisualStyleBackColor = true;
            // 
            // selectedLabel
            // 
            resources.ApplyResources(this.selectedLabel, "selectedLabel");
            this.selectedLabel.ForeColor = Color.FromArgb(28, 28, 28);
            this.selectedLabel.Name = "selectedLabel";
            // 
            // selectedDefects
            // 
            resources.ApplyResources(this.selectedDefects, "selectedDefects");
            this.selectedDefects.AutoEllipsis = true;
            this.selectedDefects.ForeColor = Color.FromArgb(28, 28, 28);
            this.selectedDefects.Name = "selectedDefects";
            this.selectedDefects.Click += new EventHandler(this.selectedDefects_Click);
            // 
            // ColorDriveVisualView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.selectedDefects);
            this.Controls.Add(this.selectedLabel);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.scoreComboBox1);
            this.Controls.Add(this.seperatorLine1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label6);
            this.Name = "ColorDriveVisualView";
            ((ISupportInitialize)(this.artworkGridView)).EndInit();
            ((ISupportInitialize)(this.colorGridView)).EndInit();
            ((ISupportInitialize)(this.inkGridView)).EndInit();
            ((ISupportInitialize)(this.printGridView)).EndInit();
            ((ISupportInitialize)(this.substrateGridView)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.artPage.ResumeLayout(false);
            this.colorPage.ResumeLayout(false);
            this.inkPage.ResumeLayout(false);
            this.printPage.ResumeLayout(false);
            this.substratePage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
