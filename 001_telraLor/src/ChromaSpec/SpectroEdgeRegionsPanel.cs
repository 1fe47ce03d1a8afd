/*
 * A wizard page that lets the user define the measurement regions of a job in a grid: color bars,
 * single-color spots and bar codes. It also holds the stock width and alignment, the bar-code
 * passing grade and which reporting metrics are allowed. LoadFromJob clears the grid, rebuilds
 * rows from the job's saved SpectroXML markup and lays out the metric rows from the job's color
 * bar. Later edits change the Region objects held in the grid's region column and, for bars and
 * spots, rebuild m_job.ColorBar and the metric rows. Row positions come from three per-type
 * counters that keep bars first, then spots, then bar codes. SaveToJob serializes the grid into
 * markup, updates the job's color bar, color count and standards when the bar changed, and copies
 * the metric check boxes back into the job, while the navigation buttons only raise events for the
 * owner to act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Zalterix.Vision.Data;
using Zalterix.Object;
using Zalterix.BarCode;
using Zalterix.CommonControls;

using telraLor.Properties;
using telraLor.Strings;

using Region = Zalterix.Vision.Data.Region;

namespace telraLor.ChromaSpec
{
    /// <summary>
    /// Each grid row's RGN_COLUMN cell holds the Region that row shows. Saving, validation and
    /// color bar rebuilding all read regions back from those cells, so the grid itself is the
    /// panel's region store.
    /// </summary>
    public class SpectroEdgeRegionsPanel : UserControl
    {
        /// <summary>
        /// updateControls disables addBarCodeButton once m_barCodeCount reaches this value, so the
        /// Add Bar Code button stops at two bar codes.
        /// </summary>
        const int MAX_BARCODES = 2;

        /// <summary>
        /// Image-rectangle size, in millimetres, of the single patch of a new spot region built by
        /// CreateSpotRegion; that patch's print and measure sizes come from the press speed
        /// instead.
        /// </summary>
        const float SPOT_IMAGE_HEIGHT_MM = 25.0f;
        const float SPOT_IMAGE_WIDTH_MM = 25.0f;

        /// <summary>
        /// Image-rectangle size, in millimetres, for every patch of a color bar region built by
        /// createBarRgn; each patch's print and measure sizes are the bar's patch size.
        /// </summary>
        const float BAR_IMAGE_WIDTH_MM = 25.0f;
        const float BAR_IMAGE_HEIGHT_MM = 25.0f;

        /// <summary>
        /// Text written into TYPE_COLUMN for each kind of row. The findNext*Label methods count
        /// rows by comparing against these strings, so changing one changes label numbering.
        /// </summary>
        const string SPOT_TYPE = "Point";
        const string BAR_TYPE = "Bar";
        const string BARCODE_TYPE = "Bar Code";

        /// <summary>
        /// Default labels are a prefix plus a 1-based number, e.g. P3, B1, BC2. After a delete, the
        /// isDefault*Label checks decide which labels may be renumbered.
        /// </summary>
        const string SPOT_LABEL_PREFIX = "P";
        const string BAR_LABEL_PREFIX = "B";
        const string BARCODE_LABEL_PREFIX = "BC";

        /// <summary>
        /// Cell indices into regionGridView. They follow the order in which InitializeComponent
        /// adds the seven columns, so the designer column names say nothing about contents; go by
        /// these constants. RGN_COLUMN holds the Region object itself.
        /// </summary>
        const int LABEL_COLUMN = 0;
        const int LOCATOR_MARK_COLUMN = 1;
        const int IMAGE_COLUMN = 2;
        const int DESC_COLUMN = 3;
        const int TYPE_COLUMN = 4;
        const int SIDE_COLUMN = 5;
        const int RGN_COLUMN = 6;

        const int MENU_ITEM_GRAYBAL = 0;
        const int MENU_ITEM_G7 = 1;

        /// <summary>
        /// Job being edited, set by LoadFromJob. Bar and spot edits overwrite its ColorBar through
        /// refreshReportingMetricsFromRegions, and saveToSpectroEdgeXML writes its SpectroXML, so
        /// those paths need a loaded job.
        /// </summary>
        Zalterix.Object.Job m_job = null;

        /// <summary>
        /// Markup parsed by the last successful loadFromSpectroXML. createSpotRegion takes the
        /// maximum press speed from it, and falls back to a default markup file while this is null.
        /// </summary>
        MarkupFile m_markupData = null;

        /// <summary>
        /// Number of grid rows of each kind, which must match the grid. The add methods compute
        /// insertion rows from them (bars, then spots, then bar codes), deleteButton_Click
        /// decrements them and clearData resets all three.
        /// </summary>
        int m_colorBarCount = 0;
        int m_barCodeCount = 0;
        int m_spotCount = 0;
        /// <summary>
        /// Minimum patch size passed to SelectColorBarDlg. It stays at 4 mm until
        /// loadFromSpectroXML recomputes it from the markup's maximum press speed.
        /// </summary>
        double m_minPatchHeight_mm = 4.0;
        double m_minPatchWidth_mm = 4.0;

        /// <summary>
        /// Whether the job's color bar has each patch type. loadReportingMetricsFromJob records
        /// these at the same time as it shows or hides the matching metric row.
        /// </summary>
        bool m_hasSubstrate;
        bool m_hasSolids;
        bool m_hasTints;
        bool m_hasOverprints;
        bool m_hasGrayBalance;

        Tabber m_tabber;

        /// <summary>
        /// Raised by the navigation buttons for the owning page host. Next and Save are raised only
        /// after ValidateData passes; Back and Cancel are raised without checks.
        /// </summary>
        public event EventHandler NextClicked;
        public event EventHandler BackClicked;
        public event EventHandler CancelClicked;
        public event EventHandler SaveClicked;

        #region Component Designer variable

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor

        /// <summary>
        /// Fills the alignment list with three localized entries, the same strings StockAlignment
        /// compares against. It then wires every button and grid handler, builds the bar-code grade
        /// menu and restores the stock width from user settings.
        /// </summary>
        public SpectroEdgeRegionsPanel()
        {
            InitializeComponent();

            m_tabber = new Tabber(this);

            ////////// Stock Alignment combobox ///////////
            alignComboBox.Items.Clear();
            alignComboBox.Items.Add(MasterLocalizationList.OperatorSide);
            alignComboBox.Items.Add(MasterLocalizationList.Center);
            alignComboBox.Items.Add(MasterLocalizationList.GearSide);

            // Each change writes the chosen alignment text to user settings and saves at once.
            // This includes changes made through the StockAlignment setter while markup is
            // loading.
            alignComboBox.SelectedIndexChanged += new EventHandler(AlignComboBox_SelectedIndexChanged);
            
            ////////// Add Spot button ///////////
            addPointButton.Click += new EventHandler(addSpotButton_Click);

            ////////// Add Bar button ///////////
            addBarButton.Click += new EventHandler(addBarButton_Click);

            ////////// Add Bar Code button ///////////
            addBarCodeButton.Click += new EventHandler(addBarCodeButton_Click);

            ////////// Edit button ///////////
            editButton.Click += new EventHandler(editButton_Click);

            ////////// Delete button ///////////
            deleteButton.Click += new EventHandler(deleteButton_Click);

            ////////// Duplicate button ///////////
            duplicateButton.Click += new EventHandler(duplicateButton_Click);

            saveButton.Click += new EventHandler(saveButton_Click);
            cancelButton.Click += new EventHandler(cancelButton_Click);
            nextButton.Click += new EventHandler(nextButton_Click);
            backButton.Click += new EventHandler(backButton_Click);

            regionGridView.SelectionChanged += new EventHandler(regionGridView_SelectionChanged);
            regionGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(regionGridView_CellDoubleClick);

            // Custom painting draws the row separators, because InitializeComponent sets the
            // grid's own cell border style to None.
            regionGridView.CellPainting += new DataGridViewCellPaintingEventHandler(RegionGridView_CellPainting);

            // Built before any markup is loaded, so loadFromSpectroXML can select the stored
            // passing score by matching its formatted text.
            loadBarCodePassingGradeMenu();

            // Assigned before the ValueChanged handler below is attached, so this initial value
            // does not run updateControls, which queries the global preferences.
            this.StockWidth_mm = Properties.Settings.UserSettings.StockWidth_mm;

            stockWidthDial.ValueChanged += new EventHandler(stockWidthDial_ValueChanged);

            setAtRunTimeCheckBox.CheckedChanged += new EventHandler(SetAtRunTimeCheckBox_CheckedChanged);

            grayComboBox.SelectedIndexChanged += new EventHandler(GrayComboBox_SelectedIndexChanged);
        }
        #endregion

        /// <summary>
        /// Lets the default painting run first, then draws a one-pixel gray line along the bottom
        /// of every cell, header cells included. Header cells (RowIndex -1) after the first column
        /// also get a vertical line on their left edge, so column separators appear only in the
        /// header.
        /// </summary>
        private void RegionGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Take control of how the cell is painted
            e.Handled = true;

            // Paint cell the way it was already painted
            e.Paint(e.ClipBounds, e.PaintParts);

            // Bottom - 1 and Right - 1 put the line on the cell's own last pixel row and column,
            // not on the first pixel of the neighbouring cell.
            Point start = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
            Point end = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, start, end);

            if (e.RowIndex == -1 && e.ColumnIndex > 0)
            {
                start = new Point(e.CellBounds.Left, e.CellBounds.Top);
                end = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, start, end);
            }
        }

        /// <summary>
        /// Stores the displayed localized string, not an AlignmentType. Markup saving goes through
        /// StockAlignment, which maps the string back.
        /// </summary>
        private void AlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.UserSettings.StockAlignment = alignComboBox.SelectedItem as string;
            Properties.Settings.UserSettings.Save();
        }

        /// <summary>
        /// The choice lives in user settings, so it carries across jobs: loadFromSpectroXML reads
        /// it back from settings rather than from the markup. updateControls then enables or
        /// disables the stock width and alignment inputs to match.
        /// </summary>
        private void SetAtRunTimeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.UserSettings.SetImpressionSizeAtRuntime = setAtRunTimeCheckBox.Checked;
            Properties.Settings.UserSettings.Save();
            updateControls();
        }

        /// <summary>
        /// Stock width decides whether the warning label shows and whether Next is enabled.
        /// </summary>
        private void stockWidthDial_ValueChanged(object sender, EventArgs e)
        {
            updateControls();
        }

        /// <summary>
        /// Double-clicking a data row selects it if it is not already selected and opens the same
        /// editor as the Edit button. Header clicks carry RowIndex -1 and are ignored.
        /// </summary>
        private void regionGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignore double clicks on the column headers
            if (e.RowIndex < 0)
                return;

            // Select the same row
            if (regionGridView.SelectedRows[0].Index != e.RowIndex)
                regionGridView.Rows[e.RowIndex].Selected = true;

            // Open the 'Edit' dialog
            editButton_Click(editButton, new EventArgs());
        }

        /// <summary>
        /// Lets the user pick a color bar, passing the current minimum patch height and width to
        /// the dialog, and adds the result as a new bar region.
        /// </summary>
        private void addBarButton_Click(object sender, EventArgs e)
        {
            SelectColorBarDlg dlg = new SelectColorBarDlg(m_minPatchHeight_mm, m_minPatchWidth_mm, true, true);

            // The wait cursor covers the database load of the dialog's bar list.
            this.Cursor = Cursors.WaitCursor;
            dlg.LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase);
            this.Cursor = Cursors.Default;

            if (dlg.ShowDialog(TopLevelControl) == DialogResult.OK)
            {
                // The label is B plus the next bar number. With two bars already in the grid the
                // new label is B3, and the row goes in at index 2, after the existing bars and
                // before any spot.
                ColorBar colorBar = dlg.ColorBar;

                // For a Lite color bar, complete it first
                if (colorBar.IsLite)
                {
                    Cursor = Cursors.WaitCursor;
                    WaitDlg progressDlg = new WaitDlg();
                    progressDlg.Show();
                    progressDlg.Message = "Getting color bar...";
                    // A Lite bar is replaced by the full bar fetched again by its Id, because
                    // createBarRgn reads every patch and its color object.
                    colorBar = ChromaDatabase.GlobalChromaDatabase.SelectColorBar(colorBar.Id);
                    progressDlg.Close();
                    Cursor = Cursors.Default;
                }

                /* Create default label string from marker count */
                string label = BAR_LABEL_PREFIX + (m_colorBarCount + 1);

                // Create a new, basically complete, Region object
                Region rgn = createBarRgn(label, colorBar);
                // The side comes from the dialog because createBarRgn does not set one.
                rgn.Side = dlg.Side;

                // Add the region to a new row in the RegionGridView
                int rowIdx = addBarToRegionGridView(rgn);
                // Show the new item
                regionGridView.Rows[rowIdx].Selected = true;

                // Store reporting metrics based on new reference values
                refreshReportingMetricsFromRegions();

                updateControls();
            }
        }

        /// <summary>
        /// Fills the grade menu with 17 entries, from 4.00 down to 0.00 in steps of 0.25, each
        /// showing the score with two decimals followed by its grade in parentheses. Quarter steps
        /// are exact in binary floating point, so the loop reaches 0.0 exactly and the text matches
        /// what loadFromSpectroXML formats. MinPassingGrade parses the first four characters back
        /// into a number.
        /// </summary>
        private void loadBarCodePassingGradeMenu()
        {
            // 4.00 (A)
            barCodeGradeComboBox.Items.Clear();    // Clear preexisting values
            for (double minScore = 4.0; minScore >= 0.0; minScore -= 0.25)
            {
                string minScoreString = string.Format("{0:F2} ({1:S})", minScore, BarCode.ScoreToGrade(minScore));
                barCodeGradeComboBox.Items.Add(minScoreString);
            }
        }


        /// <summary>
        /// Whether Edit, Delete and Duplicate are enabled depends on there being a selected row.
        /// </summary>
        private void regionGridView_SelectionChanged(object sender, EventArgs e)
        {
            updateControls();
        }

        /// <summary>
        /// Create a new spot data row and add to the spot data grid view.
        /// </summary>
        /// <param name="spotRgn">Spot data to insert in grid view.</param>
        /// <returns>Index of inserted row</returns>
        private int addSpotToRegionGridView(Zalterix.Vision.Data.Region spotRgn)
        {
            // Initialize Patch image
            Bitmap patchImage = null;
            // A spot's color comes from its first patch. With no patches, the image cell shows the
            // empty resource.
            if (spotRgn.Patches.Count > 0)
            {
                ColorObject colorObj = ChromaDatabase.ColorObjectFromPatchObject(spotRgn.Patches[0], m_job);
                // The swatch is RowTemplate.Height - 3 pixels square, which is 29 px with the
                // 32-pixel row template, leaving a margin inside the row.
                patchImage = colorObj.ToPatchImage(regionGridView.RowTemplate.Height - 3, regionGridView.RowTemplate.Height - 3);
            }

            // Get bitmap image for the displayed spot side
            Bitmap sideImage = SideTypeToImage(spotRgn.Side);

            // Add directly to the end of added spots
            int rowIdx = Math.Min(m_colorBarCount + m_spotCount, regionGridView.RowCount);

            // Spots go after all bars and existing spots. With 2 bars and 3 spots the new row is
            // index 5, which pushes any bar codes down. Math.Min keeps the index valid if a
            // counter exceeds the row count.
            regionGridView.Rows.Insert(rowIdx, 1);
            regionGridView[LABEL_COLUMN, rowIdx].Value = spotRgn.Label;
            regionGridView[IMAGE_COLUMN, rowIdx].Value = (patchImage != null) ? patchImage : Resources.empty;
            regionGridView[DESC_COLUMN, rowIdx].Value = spotRgn.Description;
            regionGridView[TYPE_COLUMN, rowIdx].Value = SPOT_TYPE;
            regionGridView[SIDE_COLUMN, rowIdx].Value = sideImage;
            regionGridView[LOCATOR_MARK_COLUMN, rowIdx].Value = Resources.empty;
            regionGridView[RGN_COLUMN, rowIdx].Value = spotRgn;

            // The counter is raised only after the row exists, so the insertion index above was
            // computed from the old count.
            m_spotCount++;

            return rowIdx;
        }

        /// <summary>
        /// Create a new color bar data row and add to the spot data grid view.
        /// </summary>
        /// <param name="barRgn">Color bar data to insert in grid view.</param>
        /// <returns>Idx of inserted row</returns>
        private int addBarToRegionGridView(Zalterix.Vision.Data.Region barRgn)
        {
            // Create the ColorObject that corresponds the Color Bar
            ColorBar colorBar = ChromaDatabase.ColorBarFromRegion(barRgn, m_job);

            // Create patch (color) display description
            string patchDescription = string.Format("{0:S} / {1:D} patches / {2:F2} x {3:F2} mm", barRgn.Description,
                colorBar.Patches.Length, Math.Round(colorBar.PatchHeight, 2), Math.Round(colorBar.PatchWidth, 2));

            // Create the thumbnail image, set all parameters.
            ColorBarThumbnail colorBarThumb = new ColorBarThumbnail();
            colorBarThumb.BackColor = Color.White;
            // The thumbnail is as wide as the image column and one 32-pixel row tall per patch the
            // bar has down, e.g. 64 pixels for NumPatchesDown of 2. The grid row is given the same
            // height below.
            colorBarThumb.Size = new Size(regionGridView.Columns[IMAGE_COLUMN].Width,
                regionGridView.RowTemplate.Height * colorBar.NumPatchesDown);
            colorBarThumb.SetMinPatchSize(8, 8);
            // Swatches are drawn between 8 pixels and half a row, which is 16 pixels with the
            // 32-pixel template.
            int maxSwatchSize = regionGridView.RowTemplate.Height / 2;
            colorBarThumb.SetMaxPatchSize(maxSwatchSize, maxSwatchSize);

            // The thumbnail settings are ready, draw the thumbnail
            int selectedIdx = -1;
            // The first swatch is highlighted only when the label contains ".1" and the region has
            // no QR mark patch; otherwise -1 is passed.
            if ((barRgn.Label.Contains(".1")) && (!barRgn.HasQRMarkPatch))
                selectedIdx = 0; // highlight the first swatch
            colorBarThumb.SetColorBar(colorBar, selectedIdx);

            // Get bitmap image for the displayed spot side
            Bitmap sideImage = SideTypeToImage(barRgn.Side);

            Bitmap lockImage = Resources.empty;   // no more lock

            // Add bars before spots
            int rowIdx = Math.Min(m_colorBarCount, regionGridView.RowCount);

            // Bars always go at the end of the bar block, before every spot and bar code. With 2
            // bars the new row is index 2.
            regionGridView.Rows.Insert(rowIdx, 1);
            regionGridView[LABEL_COLUMN, rowIdx].Value = barRgn.Label;
            regionGridView[IMAGE_COLUMN, rowIdx].Value = colorBarThumb.ToBitmap();
            regionGridView[DESC_COLUMN, rowIdx].Value = patchDescription;
            regionGridView[TYPE_COLUMN, rowIdx].Value = BAR_TYPE;
            regionGridView[SIDE_COLUMN, rowIdx].Value = sideImage;
            regionGridView[LOCATOR_MARK_COLUMN, rowIdx].Value = lockImage;
            regionGridView[RGN_COLUMN, rowIdx].Value = barRgn;
            // Rows are not of uniform height: a bar row takes its thumbnail's height.
            regionGridView.Rows[rowIdx].Height = colorBarThumb.Size.Height;

            m_colorBarCount++;

            return rowIdx;
        }

        /// <summary>
        /// Adds a bar-code row after all other rows. Bar codes carry no color, so the image is a
        /// fixed bar-code icon and the description cell is blank.
        /// </summary>
        private int addBarCodeToRegionGridView(Zalterix.Vision.Data.Region bcRgn)
        {
            // Initialize image
            Bitmap barCodeImage = Resources.start_barcode_blk;

            // Get bitmap image for the displayed spot side
            Bitmap sideImage = SideTypeToImage(bcRgn.Side);

            // Add directly to the end of added bar codes
            int rowIdx = Math.Min(m_colorBarCount + m_spotCount + m_barCodeCount, regionGridView.RowCount);

            // With 2 bars, 3 spots and 1 bar code, the new row is index 6, at the end of the grid.
            regionGridView.Rows.Insert(rowIdx, 1);
            regionGridView[LABEL_COLUMN, rowIdx].Value = bcRgn.Label;
            regionGridView[IMAGE_COLUMN, rowIdx].Value = barCodeImage;
            regionGridView[DESC_COLUMN, rowIdx].Value = "";
            regionGridView[TYPE_COLUMN, rowIdx].Value = BARCODE_TYPE;
            regionGridView[SIDE_COLUMN, rowIdx].Value = sideImage;
            regionGridView[LOCATOR_MARK_COLUMN, rowIdx].Value = Resources.empty;
            regionGridView[RGN_COLUMN, rowIdx].Value = bcRgn;

            m_barCodeCount++;

            return rowIdx;
        }

        /// <summary>
        /// Maps the region's side to a 16x16 icon: gear side to the gear, operator side to the
        /// person, and any other value to the blank image.
        /// </summary>
        private Bitmap SideTypeToImage(Zalterix.Vision.Data.Region.SideType side)
        {
            switch (side)
            {
                case Zalterix.Vision.Data.Region.SideType.Gear:
                    return Resources.gear_16x16;
                case Zalterix.Vision.Data.Region.SideType.Operator:
                    return Resources.person_16x16;
                default:
                    break;
            }

            return Resources.empty;
        }

        /// <summary>
        /// Read data from the Location database and initialize the state of the panel's
        /// archived config.
        /// </summary>
        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            // Initialize reporting metrics from Locations admin
            loadReportingMetricsFromAdmin(dbase);

            updateControls();
        }

        /// <summary>
        /// Read data from the job data and initialize the state of the panel's
        /// archived config.
        /// </summary>
        public void LoadFromJob(Zalterix.Object.Job job)
        {
            // A null job leaves the panel and m_job unchanged.
            if (job == null)
                return;

            this.Cursor = Cursors.Default;
            // m_job must be set before clearData and the loading steps. updateControls reads its
            // ScanCount, and the row-adding methods resolve colors against it.
            m_job = job;

            // Clearing resets the counters to zero, so the rows added by loadFromSpectroXML land
            // at positions computed from a fresh count.
            clearData();

            // Loaded from saved spectroxml
            if (job.SpectroXML != string.Empty)
                loadFromSpectroXML(job);

            // Initialize reporting metrics from the job
            loadReportingMetricsFromJob(job);

            updateControls();
        }

        /// <summary>
        /// Don't update the job with new data until the user is ready to save it to the database.
        /// </summary>
        public void SaveToJob(ref Zalterix.Object.Job job)
        {
            // Serializes the grid regions into markup before that markup is read back below.
            saveToSpectroEdgeXML(ref job);

            MarkupFile markup = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
            // If the markup cannot be parsed, the color bar and standards are left alone and only
            // the metric flags are saved.
            if (markup != null)
            {
                ColorBar colorBarFromMarkup = ChromaDatabase.ColorBarFromMarkup(markup, job);

                // Save the job's color bar (after all edits) IF it has changed
                if (!colorBarFromMarkup.Equals(job.ColorBar))
                {
                    // When the rebuilt bar differs, the job takes it, and its color count becomes
                    // the number of unique solid patches in the new bar.
                    job.ColorBar = colorBarFromMarkup;
                    job.ColorCount = job.ColorBar.CountUniquePatchesOfType(PatchType.PATCH_TYPE_SOLIDS);

                    // Standards are filtered against the new bar. Process colors and targets are
                    // kept only when the bar has at least one patch index for them; every other
                    // standard type is kept as is. For example, removing the region that carried a
                    // target's patch drops that target from job.Standards.
                    List<ColorObject> newStandards = new List<ColorObject>();
                    foreach (ColorObject standard in job.Standards)
                    {
                        if (standard.ObjectType == ColorObjectType.ProcessColor || standard.ObjectType == ColorObjectType.Target)
                        {
                            int[] indices = colorBarFromMarkup.FindPatchIndexesForStandard(standard, null);
                            if (indices.Length > 0)
                            {
                                newStandards.Add(standard);
                            }
                        }
                        else
                        {
                            newStandards.Add(standard);
                        }
                    }
                    job.Standards = newStandards.ToArray();
                }
            }
            // Save reporting metrics
            saveReportingMetricsToJob(ref job);
        }


        /// <summary>
        /// Update control state.
        /// </summary>
        private void updateControls()
        {
            // Once the job has been scanned, adding points and bar codes, editing, deleting,
            // duplicating and the metric check boxes are all disabled.
            bool scanned = m_job != null && m_job.ScanCount > 0;

            // The warning shows only when the width is needed, that is when run-time sizing is off
            // and the width is zero or less.
            stockWidthWarning.Visible = (StockWidth_mm <= 0 && !setAtRunTimeCheckBox.Checked);

            // Stock size is only relevant if Impression Size cannot be determined at
            // run time.
            stockWidthDial.Enabled = !setAtRunTimeCheckBox.Checked;
            alignComboBox.Enabled = !setAtRunTimeCheckBox.Checked;

            // Save starts disabled and only the bar-code-only case below enables it, so CanSave is
            // true only then.
            saveButton.Enabled = false;
            backButton.Enabled = true;
            // Next needs at least one region and either run-time sizing or a positive stock width.
            // For example, one spot with width 0 and run-time sizing off keeps Next disabled.
            nextButton.Enabled = (m_spotCount + m_colorBarCount + m_barCodeCount > 0) &&
                                 (setAtRunTimeCheckBox.Checked || StockWidth_mm > 0);

            // Main control buttons active?
            addPointButton.Enabled = !scanned;
            deleteButton.Enabled = (regionGridView.SelectedRows.Count > 0) && (!scanned);
            editButton.Enabled = (regionGridView.SelectedRows.Count > 0) && (!scanned);
            duplicateButton.Enabled = (regionGridView.SelectedRows.Count > 0) && (!scanned);

            // With MAX_BARCODES at 2, the button turns off when the second bar code is added and
            // back on after one is deleted.
            addBarCodeButton.Enabled = !scanned && (m_barCodeCount < MAX_BARCODES);

            // There is a bar code and no other regions
            if (m_barCodeCount != 0 && m_colorBarCount == 0 && m_spotCount == 0)
            {
                // Special case where user is saving job with only barcodes
                // This is the case of importing datafile barcodes analysis jobs
                saveButton.Enabled = UserUtils.CanEditSpecBranch(ChromaDatabase.GlobalChromaDatabase.User);
                // Next is off in this case, so the only way forward is Save, whose state comes
                // from UserUtils.CanEditSpecBranch for the current user.
                nextButton.Enabled = false;
            }

            barCodeGradeDivider.Visible = (m_barCodeCount > 0);
            barCodeGradeLabel.Visible = (m_barCodeCount > 0);
            // The grade controls are shown only while at least one bar code exists. The metrics
            // panel then moves below the grade combo box, keeping the same gap as between the
            // divider and the combo box: a divider bottom of 300 and a combo box spanning 308 to
            // 331 give a top of 339. Without bar codes, the panel takes the divider's own top.
            barCodeGradeComboBox.Visible = (m_barCodeCount > 0);

            // Move the panel with reporting metrics lock buttons
            reportMetricsPanel.Top = (m_barCodeCount > 0) ? 
                (barCodeGradeComboBox.Bottom + (barCodeGradeComboBox.Top - barCodeGradeDivider.Bottom))
                : barCodeGradeDivider.Top;

            // Global preferences are read again on each call. A locked metric keeps its check box
            // disabled whatever the job says.
            GlobalPreference globalPref = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);

            // There is a substrate row?
            substrateDECheckBox.Enabled = !globalPref.AllowSubstrateLocked && !scanned;

            // There is a solids row?
            processSolidsDECheckBox.Enabled = !globalPref.AllowSolidsLocked && !scanned;
            processSolidsDDCheckBox.Enabled = !globalPref.AllowSolidsLocked && !scanned;
            spotSolidsDECheckBox.Enabled = !globalPref.AllowSolidsLocked && !scanned;
            spotSolidsDDCheckBox.Enabled = !globalPref.AllowSolidsLocked && !scanned;

            // There is a tints row?
            tintsTVICheckBox.Enabled = !globalPref.AllowTintsLocked && !scanned;
            tintsMTSCheckBox.Enabled = !globalPref.AllowTintsLocked && !scanned;

            // There is an overprints row?
            overprintsDECheckBox.Enabled = !globalPref.AllowOverprintsLocked && !scanned;
            overprintsTrapCheckBox.Enabled = !globalPref.AllowOverprintsLocked && !scanned;

            // There is a gray balance row? 
            grayBalanceDECheckBox.Enabled = !globalPref.AllowGrayBalanceLocked && !scanned;
            // G7 has its own lock flag, separate from the dE gray-balance flag.
            g7LCHCheckBox.Enabled = !globalPref.AllowG7Locked && !scanned;
        }

        /// <summary>
        /// Reports the Save button's state as last set by updateControls, which is true only for a
        /// bar-code-only job the current user may edit.
        /// </summary>
        public bool CanSave()
        {
            if (!saveButton.Enabled)
                return false;

            return true;
        }

        /// <summary>
        /// Stock width in millimetres, whatever unit the dial shows. The unit is decided by the
        /// literal text of stockWidthUnits, which loadFromSpectroXML sets to "inches" or "mm".
        /// Example: a dial value of 10.00 with "inches" reads 254 mm, and setting 254 mm writes 10.
        /// The setter clamps to the dial's range, whose maximum InitializeComponent sets to 20000,
        /// so out-of-range values are pulled in rather than rejected.
        /// </summary>
        private double StockWidth_mm
        {
            get
            {
                if (stockWidthUnits.Text == "inches")
                    return (double)stockWidthDial.Value * 25.4;
                return (double)stockWidthDial.Value;
            }
            set
            {
                double dialValue = value;
                if (stockWidthUnits.Text == "inches")
                    dialValue /= 25.4;
                stockWidthDial.Value = Math.Max(stockWidthDial.Minimum, Math.Min(stockWidthDial.Maximum, (decimal)dialValue));
            }
        }

        /// <summary>
        /// Maps the alignment combo box's localized text to AlignmentType and back. Any text other
        /// than the operator-side or gear-side string, including no selection, reads as Center, and
        /// any value other than Operator or Gear selects Center.
        /// </summary>
        private AlignmentType StockAlignment
        {
            get
            {
                if (alignComboBox.SelectedItem as string == MasterLocalizationList.OperatorSide)
                    return AlignmentType.Operator;
                else if (alignComboBox.SelectedItem as string == MasterLocalizationList.GearSide)
                    return AlignmentType.Gear; ;
                return AlignmentType.Center;
            }
            set
            {
                switch (value)
                {
                    case AlignmentType.Operator:
                        alignComboBox.SelectedItem = MasterLocalizationList.OperatorSide;
                        break;
                    case AlignmentType.Gear:
                        alignComboBox.SelectedItem = MasterLocalizationList.GearSide;
                        break;
                    default:
                        alignComboBox.SelectedItem = MasterLocalizationList.Center;
                        break;
                }
            }
        }

        /// <summary>
        /// Create a new spot region: choose a default label based on the number of spots.
        /// 
        /// </summary>
        /// <param name="prototype">Patch providing the colors for the shape.</param>
        /// <returns>New spot region.</returns>
        private Zalterix.Vision.Data.Region createSpotRegion(PatchObject prototype)
        {
            // The label number follows the spot counter: with 3 spots the new region is P4.
            int idx = m_spotCount + 1;
            // m_markupData is assigned only in loadFromSpectroXML. A job without markup uses the
            // press speed of a default markup file.
            MarkupFile markup = (m_markupData != null) ? m_markupData : SpecJobInfoPanel.CreateDefaultMarkupFile(false);
            // A null result means the press speed gave a zero patch size. The user is then told to
            // check the press size, and addSpotButton_Click adds nothing.
            Region regionToReturn = CreateSpotRegion(prototype, SPOT_LABEL_PREFIX + idx.ToString(), markup.MaxPressSpeed_mmPerSec);

            if (regionToReturn == null)
            {
                MessageBox.Show(MessageBoxStrings.CheckPressSize);
            }
            return regionToReturn;
        }

        /// <summary>
        /// Create a new spot region with the given label.
        /// 
        /// </summary>
        /// <param name="prototype">Patch providing the colors for the shape.</param>
        /// <returns>New spot region.</returns>
        public  static Zalterix.Vision.Data.Region CreateSpotRegion(PatchObject prototype, string label, double maxPressSpeed_mmPerSec)
        {
            // The press speed is rounded to whole mm/s before the minimum patch size is computed.
            // The resulting width and height become both the print size and the measure size of
            // the spot's patch.
            double width, height;
            SpectroData.CalcMinPatchSize((int)Math.Round(maxPressSpeed_mmPerSec), out width, out height);
            SizeF pressSize = new SizeF((float)width, (float)height);

            // A zero width or height leaves no usable patch size, which is signalled by returning
            // null.
            if (pressSize.Width == 0 || pressSize.Height == 0)
            {
                return null;
            }

            Zalterix.Vision.Data.PatchObject patch = new Zalterix.Vision.Data.PatchObject(new PointF(0f, 0f), new SizeF(SPOT_IMAGE_WIDTH_MM, SPOT_IMAGE_HEIGHT_MM), pressSize, pressSize);

            // Only the listed properties come from the prototype; position and sizes come from the
            // new patch built above.
            patch.Colors = prototype.Colors;
            patch.RGB = prototype.RGB;
            patch.Ignore = prototype.Ignore;
            patch.IsSubstrate = prototype.IsSubstrate;
            patch.IsQRMark = prototype.IsQRMark;
            patch.SpacerSize_mm = prototype.SpacerSize_mm;
            // Each call gives the region a fresh GUID as its name, and saveToSpectroEdgeXML
            // replaces names again on every save.
            Guid id = Guid.NewGuid();
            List<Zalterix.Vision.Data.PatchObject> patches = new List<Zalterix.Vision.Data.PatchObject>();
            patches.Add(patch);

            Zalterix.Vision.Data.Region region = new Zalterix.Vision.Data.Region(id.ToString(), label, Zalterix.Vision.Data.Region.RegionType.Spot, patches);

            return region;
        }

        /// <summary>
        /// Builds a bar-code region with one 38 mm square patch at the origin (Math.Max of 38 and
        /// 26 is 38). It is labeled BC plus the next bar-code number and given the description
        /// ",,". Any exception is swallowed and null is returned.
        /// </summary>
        private Zalterix.Vision.Data.Region createBarCodeRegion()
        {
            Zalterix.Vision.Data.Region regionToReturn = null;
            try
            {
                float squareWidth = Math.Max(38.0f, 26.0f);
                float squareHeight = squareWidth;

                PatchObject patchToCreate = new PatchObject(new PointF(0f, 0f), new SizeF(squareWidth, squareHeight));

                List<PatchObject> patcheObjects = new List<Zalterix.Vision.Data.PatchObject>();
                patcheObjects.Add(patchToCreate);

                Guid rgnId = Guid.NewGuid();
                regionToReturn = new Zalterix.Vision.Data.Region(rgnId.ToString(), BARCODE_LABEL_PREFIX + (m_barCodeCount + 1).ToString(), Zalterix.Vision.Data.Region.RegionType.BarCode, patcheObjects);
                regionToReturn.Description = ",,";
            }
            catch (Exception)
            {
            }

            return regionToReturn;
        }

        /// <summary>
        /// Dispatches on the selected region's type. With MultiSelect off and full-row selection,
        /// SelectedRows[0] is the one selected row.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            if (regionGridView.SelectedRows.Count < 1)
                return;

            int selectedRowIndex = regionGridView.SelectedRows[0].Index;
            Zalterix.Vision.Data.Region selectedRegion = regionGridView[RGN_COLUMN, selectedRowIndex].Value as Zalterix.Vision.Data.Region;

            switch (selectedRegion.RgnType)
            {
                case Zalterix.Vision.Data.Region.RegionType.Spot:
                    editSpotRegion(selectedRowIndex, selectedRegion);
                    break;
                case Zalterix.Vision.Data.Region.RegionType.Bar:
                    editBarRegion(selectedRowIndex, selectedRegion);
                    break;
                case Zalterix.Vision.Data.Region.RegionType.BarCode:
                    editBarCodeRegion(selectedRowIndex, selectedRegion);
                    break;
            }
        }

        /// <summary>
        /// Opens the color picker preset to the spot's current color and side. On OK it reshapes
        /// the first patch, passed by ref and stored back into the list, then takes the description
        /// from the chosen color's patch label and the side from the dialog. The row's image,
        /// description and side cells are refreshed, while its label and position stay the same.
        /// </summary>
        private void editSpotRegion(int selectedRowIndex, Zalterix.Vision.Data.Region spotRgn)
        {
            ColorPickerDlg dlg = new ColorPickerDlg(true);
            dlg.SelectedColor = ChromaDatabase.ColorObjectFromPatchObject(spotRgn.Patches[0], m_job);
            dlg.Side = spotRgn.Side;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Shape the first patch object from the selected color
                Zalterix.Vision.Data.PatchObject patch = spotRgn.Patches[0];
                ChromaDatabase.ShapeColorFromColorObject(dlg.SelectedColor, ref patch);
                spotRgn.Patches[0] = patch;
                // Set new description
                Patch pp = new Patch(dlg.SelectedColor);
                spotRgn.Description = pp.Label;
                spotRgn.Side = dlg.Side;

                // Update cells IMAGE_COLUMN, DESC_COLUMN and SIDE_COLUMN with the new values
                regionGridView[IMAGE_COLUMN, selectedRowIndex].Value = dlg.SelectedColor.ToPatchImage(regionGridView.RowTemplate.Height - 3, regionGridView.RowTemplate.Height - 3);
                regionGridView[DESC_COLUMN, selectedRowIndex].Value = spotRgn.Description;
                regionGridView[SIDE_COLUMN, selectedRowIndex].Value = SideTypeToImage(spotRgn.Side);
                // The spot's color may have changed, so the job color bar and metric rows are
                // rebuilt.
                refreshReportingMetricsFromRegions();
            }
        }

        /// <summary>
        /// Counts spot rows by their TYPE_COLUMN text and returns the next number: three spot rows
        /// give P4. Renamed spots still count, because the count goes by type, not by label.
        /// </summary>
        private string findNextSpotLabel()
        {
            int idx = 0;

            // Count the existing spots
            for (int row = 0; row < regionGridView.RowCount; row++)
            {
                string type = regionGridView[TYPE_COLUMN, row].Value as string;
                if (type == SPOT_TYPE)
                    idx++;
            }
            idx++;  // Assign next greater index to the new spot

            // Use idx for the label suffix
            return SPOT_LABEL_PREFIX + idx.ToString();
        }

        /// <summary>
        /// Same counting as findNextSpotLabel, for bar rows: two bar rows give B3.
        /// </summary>
        private string findNextBarLabel()
        {
            int idx = 0;

            // Count the existing bars
            for (int row = 0; row < regionGridView.RowCount; row++)
            {
                string type = regionGridView[TYPE_COLUMN, row].Value as string;
                if (type == BAR_TYPE)
                    idx++;
            }
            idx++; // Assign next greater index to the new color bar

            // Use idx for the label suffix
            return BAR_LABEL_PREFIX + idx.ToString();
        }

        /// <summary>
        /// Same counting as findNextSpotLabel, for bar-code rows: one bar-code row gives BC2.
        /// </summary>
        private string findNextBarCodeLabel()
        {
            int idx = 0;

            // Count the existing bar codes
            for (int row = 0; row < regionGridView.RowCount; row++)
            {
                string type = regionGridView[TYPE_COLUMN, row].Value as string;
                if (type == BARCODE_TYPE)
                    idx++;
            }
            idx++;  // Assign next greater index to the new bar code

            // Use idx for the label suffix
            return BARCODE_LABEL_PREFIX + idx.ToString();
        }

        /// <summary>
        /// Copies the region through Region's copy constructor and moves the copy to the other
        /// side: gear becomes operator, and operator or any other side becomes gear. The copy gets
        /// the next spot number and is added and selected. Its row position comes from the
        /// counters, not from the selected row.
        /// </summary>
        private void duplicateSpotRegion(int selectedRowIndex, Zalterix.Vision.Data.Region spotRgn)
        {
            Zalterix.Vision.Data.Region dupRgn = new Region(spotRgn);
            dupRgn.Side = (dupRgn.Side == Zalterix.Vision.Data.Region.SideType.Gear) ? Zalterix.Vision.Data.Region.SideType.Operator : Zalterix.Vision.Data.Region.SideType.Gear;
            dupRgn.Label = findNextSpotLabel();
            int rowIdx = addSpotToRegionGridView(dupRgn);

            regionGridView.Rows[rowIdx].Selected = true;
            updateControls();
        }

        /// <summary>
        /// Same as duplicateSpotRegion, for a color bar; addBarToRegionGridView rebuilds the
        /// thumbnail from the copied region.
        /// </summary>
        private void duplicateBarRegion(int selectedRowIndex, Zalterix.Vision.Data.Region barRgn)
        {
            Zalterix.Vision.Data.Region dupRgn = new Region(barRgn);
            dupRgn.Side = (dupRgn.Side == Zalterix.Vision.Data.Region.SideType.Gear) ? Zalterix.Vision.Data.Region.SideType.Operator : Zalterix.Vision.Data.Region.SideType.Gear;

            dupRgn.Label = findNextBarLabel();
            int rowIdx = addBarToRegionGridView(dupRgn);

            regionGridView.Rows[rowIdx].Selected = true;
            updateControls();
        }

        /// <summary>
        /// Same as duplicateSpotRegion, for a bar code, which is placed after all other rows.
        /// </summary>
        private void duplicateBarCodeRegion(int selectedRowIndex, Zalterix.Vision.Data.Region barCodeRgn)
        {
            Zalterix.Vision.Data.Region dupRgn = new Region(barCodeRgn);
            dupRgn.Side = (dupRgn.Side == Zalterix.Vision.Data.Region.SideType.Gear) ? Zalterix.Vision.Data.Region.SideType.Operator : Zalterix.Vision.Data.Region.SideType.Gear;
            dupRgn.Label = findNextBarCodeLabel();
            int rowIdx = addBarCodeToRegionGridView(dupRgn);

            regionGridView.Rows[rowIdx].Selected = true;
            updateControls();
        }

        /// <summary>
        /// Reopens the bar dialog with the current bar preselected by Id and the current side. On
        /// OK, a Lite bar is fetched in full, and UpdateColorBarFromStandards(false) is applied to
        /// a temporary Job built from m_job and given the chosen bar. That bar becomes a new region
        /// that keeps the old label. The row's cells and height are rewritten in place and the new
        /// Region replaces the old one in RGN_COLUMN, so the counters and row order do not change.
        /// </summary>
        private void editBarRegion(int selectedRowIndex, Zalterix.Vision.Data.Region barRgn)
        {
            /** Re-use logic from add color bar operation **/
            SelectColorBarDlg dlg = new SelectColorBarDlg(m_minPatchHeight_mm, m_minPatchWidth_mm, true, true);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            dlg.LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase);
            ColorBar colorBar = ChromaDatabase.ColorBarFromRegion(barRgn, m_job);
            dlg.SelectColorBar(colorBar.Id);
            dlg.Side = barRgn.Side;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            if (dlg.ShowDialog(TopLevelControl) == DialogResult.OK)
            {
                colorBar = dlg.ColorBar;

                // For a Lite color bar, complete it first
                if (colorBar.IsLite)
                {
                    Cursor = Cursors.WaitCursor;
                    WaitDlg progressDlg = new WaitDlg();
                    progressDlg.Show();
                    progressDlg.Message = "Getting color bar...";
                    colorBar = ChromaDatabase.GlobalChromaDatabase.SelectColorBar(colorBar.Id);
                    progressDlg.Close();
                    Cursor = Cursors.Default;
                }

                Job tempJob = new Job(m_job);
                tempJob.ColorBar = new ColorBar(colorBar);
                tempJob.UpdateColorBarFromStandards(false);
                barRgn = createBarRgn(barRgn.Label, tempJob.ColorBar);
                barRgn.Side = dlg.Side;

                // Create patch (color) display description
                string patchDescription = string.Format("{0:S} / {1:D} patches / {2:F2} x {3:F2} mm", barRgn.Description,
                    tempJob.ColorBar.Patches.Length, Math.Round(tempJob.ColorBar.PatchHeight, 2), Math.Round(tempJob.ColorBar.PatchWidth, 2));

                // Create the thumbnail image, set all parameters.
                ColorBarThumbnail colorBarThumb = new ColorBarThumbnail();
                colorBarThumb.BackColor = Color.White;
                // The height uses the region's NumColumns, which createBarRgn set from the bar's
                // NumPatchesDown, so it matches the height addBarToRegionGridView computes for the
                // same bar.
                colorBarThumb.Size = new Size(regionGridView.Columns[IMAGE_COLUMN].Width, regionGridView.RowTemplate.Height * barRgn.NumColumns);
                colorBarThumb.SetMinPatchSize(8, 8);
                int y = regionGridView.RowTemplate.Height / 2;
                colorBarThumb.SetMaxPatchSize(y, y);

                // The thumbnail settings are ready, draw the thumbnail
                colorBarThumb.SetColorBar(tempJob.ColorBar, -1);

                // Update cells IMAGE_COLUMN and DESC_COLUMN with the new values
                regionGridView[IMAGE_COLUMN, selectedRowIndex].Value = colorBarThumb.ToBitmap();
                regionGridView[DESC_COLUMN, selectedRowIndex].Value = patchDescription;
                regionGridView[SIDE_COLUMN, selectedRowIndex].Value = SideTypeToImage(barRgn.Side);
                regionGridView[LOCATOR_MARK_COLUMN, selectedRowIndex].Value = Resources.empty;
                regionGridView[RGN_COLUMN, selectedRowIndex].Value = barRgn;
                // Update the row height
                regionGridView.Rows[selectedRowIndex].Height = colorBarThumb.Size.Height;

                // The bar's patches may have changed, so the job color bar and metric rows are
                // rebuilt.
                refreshReportingMetricsFromRegions();
            }
        }

        /// <summary>
        /// Only the side of a bar code can be edited; its label and patch stay unchanged.
        /// </summary>
        private void editBarCodeRegion(int selectedRowIndex, Zalterix.Vision.Data.Region bcRgn)
        {
            BarCodeInfoDlg dlg = new BarCodeInfoDlg();

            dlg.Side = bcRgn.Side;
            if (dlg.ShowDialog(TopLevelControl) == DialogResult.OK)
            {
                bcRgn.Side = dlg.Side;
                // Update cells SIDE_COLUMN and RGN_COLUMN with the new values
                regionGridView[SIDE_COLUMN, selectedRowIndex].Value = SideTypeToImage(bcRgn.Side);
                regionGridView[RGN_COLUMN, selectedRowIndex].Value = bcRgn;
                updateControls();
            }
        } 

        /// <summary>
        /// Builds a prototype patch from the picked color, makes a spot region from it with the
        /// next P label, and inserts that region after the bars and existing spots. Nothing is
        /// added if the region could not be sized.
        /// </summary>
        private void addSpotButton_Click(object sender, EventArgs e)
        {
            ColorPickerDlg dlg = new ColorPickerDlg(true);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Shape the first patch object from the selected color
                PatchObject prototypePatch = new PatchObject();
                // The prototype only carries color. CreateSpotRegion creates the real patch and
                // copies the color properties across.
                ChromaDatabase.ShapeColorFromColorObject(dlg.SelectedColor, ref prototypePatch);
                Zalterix.Vision.Data.Region spotRgn = createSpotRegion(prototypePatch);
                if (spotRgn == null)
                    return;
                spotRgn.Side = dlg.Side;

                // Create initial description
                Patch pp = new Patch(dlg.SelectedColor);
                spotRgn.Description = pp.Label;

                int rowIdx = addSpotToRegionGridView(spotRgn);
                regionGridView.Rows[rowIdx].Selected = true;

                // Store reporting metrics based on new reference values
                refreshReportingMetricsFromRegions();

                updateControls();
            }
        }

        /// <summary>
        /// True for P followed by text that int.TryParse accepts, e.g. P12; false for P, Pa or
        /// Paper. Because TryParse allows a sign and surrounding white space, P-1 also counts as a
        /// default label.
        /// </summary>
        bool isDefaultSpotLabel(string label)
        {
            if (label.Length < 2)
                return false;

            //  If it does not start with prefix
            if (!label.StartsWith(SPOT_LABEL_PREFIX))
                return false;

            // # If it does not end with a number
            string sufix = label.Remove(0, 1);
            int number;  // not used
            // check if there is a number in the args
            if (!int.TryParse(sufix, out number))
                return false;

            return true;
        }

        /// <summary>
        /// Same test with the two-letter prefix BC: BC2 is a default label, while BC and BCx are
        /// not. A label needs at least three characters.
        /// </summary>
        bool isDefaultBarCodeLabel(string label)
        {
            if (label.Length < 3)
                return false;

            // If it does not start with prefix
            if (!label.StartsWith(BARCODE_LABEL_PREFIX))
                return false;

            // # If it does not end with a number
            string sufix = label.Remove(0, 2);
            int number;  // not used
            // check if there is a number in the args
            if (!int.TryParse(sufix, out number))
                return false;

            return true;
        }

        /// <summary>
        /// Dispatches to the per-type duplicate method for the selected row; nothing happens when
        /// no row is selected.
        /// </summary>
        private void duplicateButton_Click(object sender, EventArgs e)
        {
            if (regionGridView.SelectedRows.Count < 1)
                return;

            int selectedRowIndex = regionGridView.SelectedRows[0].Index;

            Zalterix.Vision.Data.Region selectedRegion = regionGridView[RGN_COLUMN, selectedRowIndex].Value as Zalterix.Vision.Data.Region;

            switch (selectedRegion.RgnType)
            {
                case Zalterix.Vision.Data.Region.RegionType.Spot:
                    duplicateSpotRegion(selectedRowIndex, selectedRegion);
                    break;
                case Zalterix.Vision.Data.Region.RegionType.Bar:
                    duplicateBarRegion(selectedRowIndex, selectedRegion);
                    break;
                case Zalterix.Vision.Data.Region.RegionType.BarCode:
                    duplicateBarCodeRegion(selectedRowIndex, selectedRegion);
                    break;
            }
        }

        /// <summary>
        /// Removes the selected row, lowers the matching counter, renumbers default labels of the
        /// same type, selects a neighbouring row and rebuilds the color bar and metrics.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Delete any rows currently selected
            if (regionGridView.SelectedRows.Count < 1)
                return;

            int rowIdx = regionGridView.SelectedRows[0].Index;

            Zalterix.Vision.Data.Region deletedRgn = regionGridView[RGN_COLUMN, rowIdx].Value as Zalterix.Vision.Data.Region;
            // Delete the specified region
            regionGridView.Rows.RemoveAt(rowIdx);
            // The counter must drop together with the row, because later insertion positions are
            // computed from it.
            switch (deletedRgn.RgnType)
            {
                case Zalterix.Vision.Data.Region.RegionType.Spot:
                    m_spotCount--;
                    break;
                case Zalterix.Vision.Data.Region.RegionType.Bar:
                    m_colorBarCount--;
                    break;
                case Zalterix.Vision.Data.Region.RegionType.BarCode:
                    m_barCodeCount--;
                    break;
            }

            // Adjust any default labels to be ordered, can't renumber renamed labels!
            int j = 0;
            // j counts every remaining region of the deleted type in grid order. Default labels
            // are therefore renumbered by position, while custom labels keep their text but still
            // use up a number. Example: deleting P2 from P1, P2, Black, P4 leaves P1, Black, P4,
            // which become P1, Black, P3.
            for (int i = 0; i < regionGridView.RowCount; i++)
            {
                Zalterix.Vision.Data.Region regionToCompare = regionGridView[RGN_COLUMN, i].Value as Zalterix.Vision.Data.Region;
                if (regionToCompare.RgnType == deletedRgn.RgnType)
                {
                    switch (regionToCompare.RgnType)
                    {
                        case Zalterix.Vision.Data.Region.RegionType.Spot:
                            if (isDefaultSpotLabel(regionToCompare.Label))
                                regionToCompare.Label = SPOT_LABEL_PREFIX + (j + 1).ToString();
                            break;
                        case Zalterix.Vision.Data.Region.RegionType.Bar:
                            if (isDefaultBarLabel(regionToCompare.Label))
                                regionToCompare.Label = BAR_LABEL_PREFIX + (j + 1).ToString();
                            break;
                        case Zalterix.Vision.Data.Region.RegionType.BarCode:
                            if (isDefaultBarCodeLabel(regionToCompare.Label))
                                regionToCompare.Label = BARCODE_LABEL_PREFIX + (j + 1).ToString();
                            break;
                    }

                    // The label cell is rewritten from the region so the grid shows the new
                    // number.
                    regionGridView[RGN_COLUMN, i].Value = regionToCompare;
                    regionGridView[LABEL_COLUMN, i].Value = regionToCompare.Label;
                    j++;
                }
            }

            // Select a useful row in the grid view, and if no rows remain, deselect altogether
            if (rowIdx < regionGridView.RowCount)
            {
                // The row that moved into the deleted slot is selected. If the last row was
                // deleted, the new last row is selected instead, and an empty grid is left with no
                // selection.
                regionGridView.Rows[rowIdx].Selected = true;
            }
            else if (regionGridView.RowCount > 0)
            {
                regionGridView.Rows[regionGridView.RowCount - 1].Selected = true;
            }

            // Deleting a bar or spot can remove patch types, so the metric rows are rebuilt from
            // the regions that remain.
            refreshReportingMetricsFromRegions();
            updateControls();
        }

        /// <summary>
        /// Same test with the one-letter prefix B. A bar-code label such as BC1 fails it, because
        /// C1 is not an integer.
        /// </summary>
        bool isDefaultBarLabel(string label)
        {
            if (label.Length < 2)
                return false;

            //  If it does not start with prefix
            if (!label.StartsWith(BAR_LABEL_PREFIX))
                return false;

            // # If it does not end with a number
            string sufix = label.Remove(0, 1);
            int number;  // not used
            // check if there is a number in the args
            if (!int.TryParse(sufix, out number))
                return false;

            return true;
        }

        /// <summary>
        /// Ask parent (SpectroEdgePanel) to save results to database file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // Validation runs with message boxes, and SaveClicked is raised only when it passes.
            bool showWarning = true;
            // Validate so that at least one region is selected
            if (!ValidateData(showWarning))
                return;

            // Prompt owner to save the resulting defintions in a database table.
            if (SaveClicked != null)
                SaveClicked(this, new EventArgs());
        }

        /// <summary>
        /// Ask parent to move to next panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nextButton_Click(object sender, EventArgs e)
        {
            // Same validation as Save; NextClicked is raised only when it passes.
            bool showWarning = true;
            // Validate so that at least one region is selected
            if (!ValidateData(showWarning))
                return;

            // Prompt owner to advance to next panel.
            if (NextClicked != null)
                NextClicked(this, new EventArgs());
        }

        /// <summary>
        /// Ask parent to move to previous panel (no save operations are performed).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backButton_Click(object sender, EventArgs e)
        {
            if (BackClicked != null)
                BackClicked(this, new EventArgs());
        }

        /// <summary>
        /// Ask the parent to cancel this panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null)
                CancelClicked(this, new EventArgs());
        }

        /// <summary>
        /// Create a full color bar region, basically fill in all the known constant
        /// values.
        /// </summary>
        /// <param name="label"></param>
        /// <param name="bar"></param>
        private Zalterix.Vision.Data.Region createBarRgn(string label, ColorBar bar)
        {
            // The size of the whole color bar...
            SizeF patchSize_mm = new SizeF((float)bar.PatchHeight, (float)bar.PatchWidth);
            // The first patch gets a 25 mm square image rectangle and patchSize_mm as both its
            // print and measure size. The overload below copies these sizes to every later patch.
            PatchObject firstPatchObj = new PatchObject(new PointF(0f, 0f), new SizeF(BAR_IMAGE_WIDTH_MM, BAR_IMAGE_HEIGHT_MM),
                patchSize_mm, patchSize_mm);

            // If the first patch in the bar is a spacer, set its spacer size
            if (bar.Patches[0].PatchType == PatchType.PATCH_TYPE_SPACER)
            {
                // A leading spacer keeps its width as the spacer size; the overload's loop does
                // the same for later spacers.
                firstPatchObj.SpacerSize_mm = bar.Patches[0].Width_mm;
            }

            // .. is composed of patches, each of which have these default sizes and the model
            // colors of the first patch
            int patchIdx = 0;
            // The first patch takes its color from patch 0 of the bar.
            ChromaDatabase.ShapeColorFromColorObject(bar.Patches[patchIdx].ColorObject, ref firstPatchObj);

            // New id
            Guid rgnId = Guid.NewGuid();
            // The overload lays out the remaining patches and sets the patch size and ValidState.
            // ColorBarId, Description and NumColumns are set here afterwards, and editBarRegion
            // later reads NumColumns for the thumbnail height.
            Region cbRgn = createBarRgn(firstPatchObj, rgnId.ToString(), label, bar.Patches, bar.NumPatchesDown,
                patchSize_mm);
            // Add extra properties from the color bar - can't be identified easily later
            cbRgn.ColorBarId = bar.Id;
            cbRgn.Description = bar.Name;
            cbRgn.NumColumns = bar.NumPatchesDown;
            return cbRgn;
        }

        /// <summary>
        /// Check the region definitions: a spot or bar region must contain at least one
        /// substrate patch.
        /// </summary>
        /// <returns></returns>
        private bool validateSubstrate()
        {
            // Returns at the first substrate patch found in any spot or bar region. Bar codes are
            // skipped, and an empty grid returns false.
            for (int rowIdx = 0; rowIdx < regionGridView.RowCount; rowIdx++)
            {
                Zalterix.Vision.Data.Region rgn = regionGridView[RGN_COLUMN, rowIdx].Value as Zalterix.Vision.Data.Region;

                // Look for substrate patch(es)
                if (rgn.RgnType == Zalterix.Vision.Data.Region.RegionType.Spot || rgn.RgnType == Zalterix.Vision.Data.Region.RegionType.Bar)
                {
                    foreach (PatchObject patch in rgn.Patches)
                    {
                        if (patch.IsSubstrate)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Check that regions are defined, that a substrate is present and that the stock width is set.
        /// </summary>
        /// <returns></returns>
        public bool ValidateData(bool showWarning)
        {
            // Checks run in order and stop at the first failure: no regions at all, then bars or
            // spots without a substrate patch, then a zero stock width while run-time sizing is
            // off. A bar-code-only job skips the substrate check. With showWarning false the
            // result is returned without any message box.
            if ((m_barCodeCount + m_colorBarCount + m_spotCount) == 0)
            {
                if (showWarning)
                    MessageBox.Show(this.TopLevelControl, MasterLocalizationList.PleaseSelectRegionToMeasure, "",
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            // If any bars or points are defined, substrate must be specified as one of the regions.
            if (m_colorBarCount > 0 || m_spotCount > 0)
            {
                if (!validateSubstrate())
                {
                    if (showWarning)
                        MessageBox.Show(this.TopLevelControl, MasterLocalizationList.AddPointToMeasure, "",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return false;
                }
            }

            if (!setAtRunTimeCheckBox.Checked && StockWidth_mm == 0)
            {
                if (showWarning)
                    MessageBox.Show(this.TopLevelControl, MasterLocalizationList.EnterStockWidth, "",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Create a color bar region from its first patch object and the patches of the bar.
        /// </summary>
        /// <param name="firstPatchObj"></param>
        /// <param name="name"></param>
        /// <param name="label"></param>
        /// <param name="patches"></param>
        /// <param name="numColumns"></param>
        /// <param name="patchSize_mm"></param>
        /// <returns></returns>
        private Zalterix.Vision.Data.Region createBarRgn(PatchObject firstPatchObj,
            string name, string label, Patch[] patches, int numColumns, SizeF patchSize_mm)
        {

            /////////
            // Create the shapes - a serpentine arrangement of shapes
            /////////

            // Create an array of patches: first patch already created
            List<PatchObject> patches_mm = new List<PatchObject>();
            patches_mm.Add(firstPatchObj);

            // How many colors in each direction, eg, number of columns in bar
            // Bar.NumPatchesDown is actually the number of "columns" in the bar
            int numRows = patches.Length / numColumns;

            // Next set of patch coordinates - start down the column offset to top ..
            float x = firstPatchObj.CenterX_mm;
            // Layout starts one patch height below the first patch, in the same column. numRows is
            // the number of patches per column, e.g. 12 patches in 2 columns give 6.
            float y = firstPatchObj.CenterY_mm + patchSize_mm.Height;

            // ..starting at the top left, work down from the top, and then
            // jump over to the top of the next row and step back up.
            for (int k = 1; k < patches.Length; k++)
            {
                // Create a new patch object from the previous one
                PatchObject patch = new PatchObject(new PointF(x, y),
                    firstPatchObj.ImageRect_mm.Size,
                    firstPatchObj.PrintRect_mm.Size,
                    firstPatchObj.MeasureRect_mm.Size);

                // If the patch is type spacer, set the correct spacer size
                if (patches[k].PatchType == PatchType.PATCH_TYPE_SPACER)
                {
                    patch.SpacerSize_mm = (float)patches[k].Width_mm;
                }

                // Patch index
                int idx = k;
                // Assign the color - always defensive
                ChromaDatabase.ShapeColorFromColorObject(patches[idx].ColorObject, ref patch);

                patches_mm.Add(patch);

                // Calculate new patch coordinates - within a column, next patch is a patch-height down
                // If end of a column, next patch is one-row to the right, up to top
                if (k % numRows == 0)
                {
                    // After patch k is placed, a k that is a multiple of numRows moves the next
                    // position one patch width to the right and back to the first patch's y. Any
                    // other k moves it one patch height down.
                    x += patchSize_mm.Width;
                    y = firstPatchObj.CenterY_mm;
                }
                else
                {
                    y += patchSize_mm.Height;
                }
            }

            /////////
            // Create a region from the list of shapes
            /////////
            Zalterix.Vision.Data.Region rgn = new Zalterix.Vision.Data.Region(name, label, Zalterix.Vision.Data.Region.RegionType.Bar, patches_mm);

            // The region records its patch size from patchSize_mm and is marked as having passed
            // validation.
            rgn.PatchWidth_mm = patchSize_mm.Width;
            rgn.PatchHeight_mm = patchSize_mm.Height;
            rgn.ValidState = Zalterix.Vision.Data.Region.ValidateTestState.Passed;

            return rgn;
        }


        /// <summary>
        /// Clear out the grid view.
        /// </summary>
        private void clearData()
        {
            // Gridview
            regionGridView.Rows.Clear();

            // Reset region mixes
            m_spotCount = 0;
            m_colorBarCount = 0;
            m_barCodeCount = 0;

            // Controls states
            updateControls();
        }

        /// <summary>
        /// Produce the region definition xml string for the job and write a copy to the job directory.
        /// </summary>
        public void saveToSpectroEdgeXML(ref Zalterix.Object.Job job)
        {
            // With a null job nothing is written.
            if (job == null)
                return;

            try
            {
                // Starts from the job's current markup, so settings not edited on this page carry
                // over. A job without parseable markup starts from the default markup file.
                MarkupFile markupFile = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                if (markupFile == null)
                {
                    markupFile = SpecJobInfoPanel.CreateDefaultMarkupFile(false);
                }

                // Always set stock width + alignment to the user defined value
                markupFile.Name = job.Name;
                // 0 is stored when the impression size is set at run time; otherwise the dial
                // value converted to millimetres is stored.
                markupFile.StockWidth_mm = this.setAtRunTimeCheckBox.Checked ?
                                               0f : (float)StockWidth_mm;
                markupFile.StockAlignment = this.StockAlignment;
                markupFile.AllowDeselectColorsAtRunTime = deselectColorsAtRunTimeCheckBox.Checked;

                // Regions are gathered in three passes (bars, spots, bar codes), so the saved list
                // keeps that order. Every region gets a new GUID name on every save.
                List<Zalterix.Vision.Data.Region> rgnList = new List<Zalterix.Vision.Data.Region>();

                //  Get region definitions - bars first so the indexing works out
                for (int rowIdx = 0; rowIdx < regionGridView.RowCount; rowIdx++)
                {
                    Zalterix.Vision.Data.Region rgn = regionGridView[RGN_COLUMN, rowIdx].Value as Zalterix.Vision.Data.Region;
                    if (rgn.RgnType == Zalterix.Vision.Data.Region.RegionType.Bar)
                    {
                        rgn.Name = Guid.NewGuid().ToString();
                        rgnList.Add(rgn);
                    }
                }
                // .. spots 2nd ..
                for (int rowIdx = 0; rowIdx < regionGridView.RowCount; rowIdx++)
                {
                    Zalterix.Vision.Data.Region rgn = regionGridView[RGN_COLUMN, rowIdx].Value as Zalterix.Vision.Data.Region;

                    if (rgn.RgnType == Zalterix.Vision.Data.Region.RegionType.Spot)
                    {
                        rgn.Name = Guid.NewGuid().ToString();
                        rgnList.Add(rgn);
                    }
                }
                // .. and barcodes last
                for (int rowIdx = 0; rowIdx < regionGridView.RowCount; rowIdx++)
                {
                    Zalterix.Vision.Data.Region rgn = regionGridView[RGN_COLUMN, rowIdx].Value as Zalterix.Vision.Data.Region;
                    if (rgn.RgnType == Zalterix.Vision.Data.Region.RegionType.BarCode)
                    {
                        rgn.Name = Guid.NewGuid().ToString();
                        rgnList.Add(rgn);
                    }
                }
                // The passing score is written only when a grade is selected; otherwise the markup
                // keeps the value it already had.
                if (barCodeGradeComboBox.SelectedItem != null)
                    markupFile.BarCodePassingScore = MinPassingGrade;
                markupFile.RgnList = rgnList;

                // Save a back-up of the files in the Spectro directory
                m_job.SpectroXML = markupFile.SerializeToString();
                // A copy of the markup is written as the cleaned job name plus ".xml" in the job
                // directory. SpectroXML is assigned before the file write, so a failed write still
                // leaves the in-memory markup updated.
                string xmlPath = Path.Combine(FileManager.JobDirPath(m_job.Name), FileManager.CleanDirectoryName(m_job.Name) + ".xml");
                markupFile.WriteToFile(xmlPath);

            }
            catch (Exception ex)
            {
                // Any failure, including a file write error, is reported in a message box and not
                // rethrown, so callers are not told of it.
                MessageBox.Show(this.TopLevelControl, ex.Message, MasterLocalizationList.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parses the first four characters of the selected entry, e.g. "3.75" from an entry
        /// starting "3.75 (", matching the F2 format used to build the menu. A failed parse gives
        /// 0. A selected item is required, which saveToSpectroEdgeXML checks before reading this.
        /// </summary>
        private float MinPassingGrade
        {
            get
            {
                string val = (string)barCodeGradeComboBox.SelectedItem;
                float minPassingGrade;
                float.TryParse(val.Substring(0, 4), out minPassingGrade);
                return minPassingGrade;
            }
        }

        private void loadFromSpectroXML(Zalterix.Object.Job job)
        {
            string sxml = job.SpectroXML;
            // LoadFromJob calls this only for non-empty markup; if an empty string arrives anyway,
            // an error box reports it.
            if (sxml == string.Empty)
            {
                MessageBox.Show(MasterLocalizationList.MissingSpectroEdgeDate, MasterLocalizationList.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Parse the saved SpectroEdge xml string
            m_markupData = MarkupFile.LoadXMLFromDBString(sxml);

            // On error stop here
            if (m_markupData == null)
            {
                // A parse failure leaves the grid empty, since clearData ran before this call.
                MessageBox.Show(MasterLocalizationList.ErrorLoadingSpectroEdge, MasterLocalizationList.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The unit label is set before StockWidth_mm is assigned, because the setter converts
            // by that label. DistanceAndSpeedUnits of 1 means inches, and any other value shows
            // millimetres.
            stockWidthUnits.Text = (m_markupData.DistanceAndSpeedUnits == 1) ? "inches" : "mm";
            StockWidth_mm = m_markupData.StockWidth_mm;
            StockAlignment = m_markupData.StockAlignment;
            // The run-time sizing choice comes from user settings, not from the markup.
            setAtRunTimeCheckBox.Checked = Properties.Settings.UserSettings.SetImpressionSizeAtRuntime;
            deselectColorsAtRunTimeCheckBox.Checked = m_markupData.AllowDeselectColorsAtRunTime;

            // Calculate a spot patch size based on the max press speed - used when a user
            // enters a new Spot
            SpectroData.CalcMinPatchSize(m_markupData.MaxPressSpeed_mmPerSec, out m_minPatchWidth_mm, out m_minPatchHeight_mm);

            // Each stored region is routed to the add method for its type. Those methods insert by
            // counters, so the grid ends up as bars, spots, then bar codes whatever order the
            // markup lists them in. Regions of any other type are skipped.
            for (int rgnIdx = 0; rgnIdx < m_markupData.RgnList.Count; rgnIdx++)
            {
                Zalterix.Vision.Data.Region rgn = m_markupData.RgnList[rgnIdx];
                if (rgn.RgnType == Zalterix.Vision.Data.Region.RegionType.Spot)
                {
                    this.addSpotToRegionGridView(rgn);
                }
                else if (rgn.RgnType == Zalterix.Vision.Data.Region.RegionType.Bar)
                {
                    this.addBarToRegionGridView(rgn);
                }
                else if (rgn.RgnType == Zalterix.Vision.Data.Region.RegionType.BarCode)
                {
                    this.addBarCodeToRegionGridView(rgn);
                }
            }
            // Select the passing grade in the drop menu
            barCodeGradeComboBox.SelectedItem = string.Format("{0:F2} ({1:S})", m_markupData.BarCodePassingScore, BarCode.ScoreToGrade(m_markupData.BarCodePassingScore));

            // Select the first row
            if (regionGridView.RowCount > 0)
                regionGridView.Rows[0].Selected = true;
        }

        /// <summary>
        /// Asks for a side, then appends a bar-code region after every other row. Unlike bar and
        /// spot adds, the color bar and metric rows are not rebuilt, since colorBarFromRegions
        /// ignores bar codes.
        /// </summary>
        private void addBarCodeButton_Click(object sender, EventArgs e)
        {
            BarCodeInfoDlg dlg = new BarCodeInfoDlg();

            if (dlg.ShowDialog(TopLevelControl) == DialogResult.OK)
            {
                // create a new bar code
                Zalterix.Vision.Data.Region bcRgn = createBarCodeRegion();
                bcRgn.Side = dlg.Side;

                int rowIdx = addBarCodeToRegionGridView(bcRgn);
                regionGridView.Rows[rowIdx].Selected = true;

                updateControls();
            }
        }

        /// <summary>
        /// Show/hide the two metrics gray balance checkboxes based on which one is selected
        /// on the grayComboBox
        /// Also - set the appropriate lock image visibility on the selected comboBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GrayComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The lock images follow the global preferences, which are read again on each change.
            // The visible check box is the one saveReportingMetricsToJob saves; the hidden one's
            // state is ignored.
            GlobalPreference gp = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
            // show dE gray balance
            if (grayComboBox.SelectedIndex == 0)
            {
                grayBalanceDECheckBox.Show();
                grayBalanceLockImage.Visible = gp.AllowGrayBalanceLocked;
                g7LCHCheckBox.Hide();
                g7LockImage.Hide();
            }
            else // show G7 gray balance
            {
                grayBalanceDECheckBox.Hide();
                grayBalanceLockImage.Hide();
                g7LCHCheckBox.Show();
                g7LockImage.Visible = gp.AllowG7Locked;
            }
        }

        /// <summary>
        /// Set initial lock data from admin database.
        /// </summary>
        private void loadReportingMetricsFromAdmin(ChromaDatabase dbase)
        {
            // Get the default values
            GlobalPreference gp = dbase.GetGlobalPreference(false, false);

            // Lock images show which metric groups the global preferences lock. The gray-balance
            // pair is handled by calling the combo box handler, which also picks which gray check
            // box is visible.
            substrateLockImage.Visible = gp.AllowSubstrateLocked;
            solidsProcessLockImage.Visible = gp.AllowSolidsLocked;
            solidsSpotLockImage.Visible = gp.AllowSolidsLocked;
            tintsLockImage.Visible = gp.AllowTintsLocked;
            overprintsLockImage.Visible = gp.AllowOverprintsLocked;
            GrayComboBox_SelectedIndexChanged(grayComboBox, new EventArgs());
        }

        /// <summary>
        /// Set initial lock GUI from specific Job definition.
        /// </summary>
        public void loadReportingMetricsFromJob(Zalterix.Object.Job job)
        {
            if (job == null)
                return;

            // Visible rows are stacked downward from the substrate row's position, and each shown
            // row advances pt.Y by its height minus one so that neighbouring borders overlap.
            // Example: a 28-pixel substrate row at y 40 puts the solids row at 67, and hidden rows
            // take no space. job.ColorBar is read throughout, so it must be set.
            Point pt = substrateRow.Location;

            // Substrate check
            m_hasSubstrate = job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_SUBSTRATE);
            if (m_hasSubstrate)
            {
                substrateDECheckBox.Checked = job.AllowSubstrateDE;
                substrateRow.Show();
                pt.Y += substrateRow.Height - 1;   // - 1 to overlap border lines
            }
            else
            {
                substrateRow.Hide();
            }

            // Solids check
            // If there are no Process solids - don't allow checking Process Solids options
            // The same if there are no Spot colors
            m_hasSolids = job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_SOLIDS);
            // Check boxes are loaded from the job only for the kinds of solids the bar has. The
            // other pair keeps its previous state and is hidden by adjustSolidsRowVisibility.
            if (m_hasSolids)
            {
                solidsRow.Location = pt;

                // If there are processSolids allow to set Process Measurement Mode
                if (job.ColorBar.HasProcessSolids)
                {
                    processSolidsDECheckBox.Checked = job.AllowProcessSolidsDE;
                    processSolidsDDCheckBox.Checked = job.AllowProcessSolidsDD;
                }
                // If there are Spot solids allow to set Spot Measurement Mode
                if (job.ColorBar.HasSpotColors)
                {
                    spotSolidsDECheckBox.Checked = job.AllowSpotSolidsDE;
                    spotSolidsDDCheckBox.Checked = job.AllowSpotSolidsDD;
                }
                // Adjust Solids Row Height and Visibility
                adjustSolidsRowVisibility(job);

                solidsRow.Show();
                pt.Y += solidsRow.Height - 1;
            }
            else
            {
                solidsRow.Hide();
            }

            // Tints check
            m_hasTints = job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_TINTS);
            if (m_hasTints)
            {
                tintsRow.Location = pt;

                tintsTVICheckBox.Checked = job.AllowTintsTVI;

                // If the ColorBar has MidTones then show MTS checkbox
                if (job.ColorBar.HasMidTones())
                {
                    // Disable 3ptMTS if the bar does not have process solids
                    if (job.ColorBar.HasSpotColors && !job.ColorBar.HasProcessSolids)
                    {
                        tintsMTSCheckBox.Enabled = false;
                        tintsMTSCheckBox.Checked = false;
                    }
                    else
                    {
                        tintsMTSCheckBox.Checked = job.AllowTintsMTS;
                    }
                    tintsMTSCheckBox.Show();
                }
                else
                {
                    tintsMTSCheckBox.Hide();
                }

                tintsRow.Show();
                pt.Y += tintsRow.Height - 1;
            }
            else
            {
                tintsRow.Hide();
            }

            // Overprint check
            m_hasOverprints = job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_OVERPRINTS);
            if (m_hasOverprints)
            {
                overprintsRow.Location = pt;

                overprintsDECheckBox.Checked = job.AllowOverprintsDE;
                overprintsTrapCheckBox.Checked = job.AllowOverprintsTrap;

                overprintsRow.Show();
                pt.Y += overprintsRow.Height - 1;
            }
            else
            {
                overprintsRow.Hide();
            }

            // Gray balance check
            m_hasGrayBalance = job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_GRAYBAL);
            // If both job flags are true, dE wins because it is tested first.
            if (m_hasGrayBalance)
            {
                //
                // If the job contains metrics preferences then load them all
                // as they were set
                //
                if (job.AllowGrayBalanceDE == true)
                {
                    grayBalanceDECheckBox.Checked = true;
                    g7LCHCheckBox.Checked = false;
                    // Setting SelectedIndex raises GrayComboBox_SelectedIndexChanged when the
                    // index changes, which swaps the visible check box.
                    grayComboBox.SelectedIndex = 0;
                }
                else if (job.AllowG7DLCh == true)
                {
                    grayBalanceDECheckBox.Checked = false;
                    g7LCHCheckBox.Checked = true;
                    grayComboBox.SelectedIndex = 1;
                }
                else
                {
                    // Neither: the combo box keeps its choice and both boxes are cleared (the
                    // metrics page's Back brings a gray metric cleared there).
                    grayBalanceDECheckBox.Checked = false;
                    g7LCHCheckBox.Checked = false;
                }

                grayBalanceRow.Location = pt;
                grayBalanceRow.Show();
                pt.Y += grayBalanceRow.Height - 1;
            }
            else
            {
                grayBalanceRow.Hide();
            }
        }

        /// <summary>
        /// Show/Hide solids row rows and panels depending on the color bar composition
        /// </summary>
        /// <param name="job"> ColorBar to get Process and Spot Solids and measurement mutual visibility </param>
        private void adjustSolidsRowVisibility(Zalterix.Object.Job job)
        {
            // Process and spot controls are shown or hidden separately, each with its lock image
            // following the solids lock preference.
            GlobalPreference globalPref = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
            // indicates whether all the panels for Solids are hidden to hide
            // the border Panel for the solids checkboxes
            bool forceRowHide = false;
            if (job.ColorBar.HasProcessSolids)
            {
                // show process controls
                solidsProcessLabel.Show();
                processSolidsDECheckBox.Show();
                processSolidsDDCheckBox.Show();
                solidsProcessLockImage.Visible = globalPref.AllowSolidsLocked;
            }
            else
            {
                // hide process controls
                solidsProcessLabel.Hide();
                processSolidsDECheckBox.Hide();
                processSolidsDDCheckBox.Hide();
                solidsProcessLockImage.Hide();

                // adjust the forceRowHide value
                forceRowHide = true;
            }

            bool forceSpotHide = false;
            if (job.ColorBar.HasSpotColors)
            {
                // show spot controls
                solidSpotsLabel.Show();
                spotSolidsDECheckBox.Show();
                spotSolidsDDCheckBox.Show();
                solidsSpotLockImage.Visible = globalPref.AllowSolidsLocked;
            }
            else
            {
                // hide spot controls
                solidSpotsLabel.Hide();
                spotSolidsDECheckBox.Hide();
                spotSolidsDDCheckBox.Hide();
                solidsSpotLockImage.Hide();

                // adjust the forceSpotHide value
                forceSpotHide = true;
            }

            // The row is 28 pixels tall when exactly one kind of solid is shown and 56 otherwise,
            // giving room for one or two lines of controls.
            if ((!forceSpotHide && forceRowHide) || ((forceSpotHide && !forceRowHide)))
                solidsRow.Height = 28;
            else
                solidsRow.Height = 56;

            // With spot solids only, the spot controls take the process controls' places on the
            // first line; otherwise they sit 26 pixels below them on the second line.
            if (!forceSpotHide && forceRowHide)
            {
                solidSpotsLabel.Location = solidsProcessLabel.Location;
                spotSolidsDECheckBox.Location = processSolidsDECheckBox.Location;
                spotSolidsDDCheckBox.Location = processSolidsDDCheckBox.Location;
                solidsSpotLockImage.Location = solidsProcessLockImage.Location;
            }
            else
            {
                solidSpotsLabel.Location = new Point(solidsProcessLabel.Location.X, solidsProcessLabel.Location.Y + 26);
                spotSolidsDECheckBox.Location = new Point(processSolidsDECheckBox.Location.X, processSolidsDECheckBox.Location.Y + 26);
                spotSolidsDDCheckBox.Location = new Point(processSolidsDDCheckBox.Location.X, processSolidsDDCheckBox.Location.Y + 26);
                solidsSpotLockImage.Location = new Point(solidsProcessLockImage.Location.X, solidsProcessLockImage.Location.Y + 26);

            }
        }

        /// <summary>
        /// Save archived metrics back to job record
        /// </summary>
        private void saveReportingMetricsToJob(ref Zalterix.Object.Job job)
        {
            // Every metric check box is copied into the job flags, whether or not its row is
            // visible.
            if (job == null)
                return;

            job.AllowSubstrateDE = substrateDECheckBox.Checked;
            job.AllowProcessSolidsDD = processSolidsDDCheckBox.Checked;
            job.AllowProcessSolidsDE = processSolidsDECheckBox.Checked;
            job.AllowSpotSolidsDD = spotSolidsDDCheckBox.Checked;
            job.AllowSpotSolidsDE = spotSolidsDECheckBox.Checked;
            job.AllowTintsTVI = tintsTVICheckBox.Checked;
            job.AllowTintsMTS = tintsMTSCheckBox.Checked;
            job.AllowOverprintsDE = overprintsDECheckBox.Checked;
            job.AllowOverprintsTrap = overprintsTrapCheckBox.Checked;

            // Only one type of gray is selectable at a time
            if (grayComboBox.SelectedIndex == 0)  // 0 is dE Gray Balance
            {
                job.AllowGrayBalanceDE = grayBalanceDECheckBox.Checked;
                // The hidden gray type is forced off, so at most one gray metric is ever saved as
                // allowed.
                job.AllowG7DLCh = false;
            }
            else  // 1 is G7 Gray Balance
            {
                job.AllowGrayBalanceDE = false;
                job.AllowG7DLCh = g7LCHCheckBox.Checked;
            }
        }

        /// <summary>
        /// After a job-modifying operation on regions, update reporting metrics.
        /// </summary>
        private void refreshReportingMetricsFromRegions()
        {
            // Needs m_job to be loaded. The job's color bar is replaced with one built from the
            // grid's bars and spots, then the metric rows are laid out again from it.
            m_job.ColorBar = colorBarFromRegions();
            loadReportingMetricsFromJob(m_job);
        }

        /// <summary>
        /// Hack up a method of getting color bar from regions
        /// </summary>
        /// <returns></returns>
        private ColorBar colorBarFromRegions()
        {
            // Start from a default markup file
            MarkupFile markup = SpecJobInfoPanel.CreateDefaultMarkupFile(false);

            // Build a list of the bar and spot regions
            List<Region> regionList = new List<Region>();

            // Bars are collected first and spots second, the same order saveToSpectroEdgeXML uses;
            // bar codes are left out.
            for (int rowIdx = 0; rowIdx < regionGridView.RowCount; rowIdx++)
            {
                Region rgn = regionGridView[RGN_COLUMN, rowIdx].Value as Region;

                if (rgn.RgnType == Zalterix.Vision.Data.Region.RegionType.Bar)
                {
                    // Add region to the list
                    regionList.Add(rgn);
                }
            }

            // .. and spots ..
            for (int rowIdx = 0; rowIdx < regionGridView.RowCount; rowIdx++)
            {
                Zalterix.Vision.Data.Region rgn = regionGridView[RGN_COLUMN, rowIdx].Value as Zalterix.Vision.Data.Region;

                if (rgn.RgnType == Zalterix.Vision.Data.Region.RegionType.Spot)
                {
                    // Add region to the list
                    regionList.Add(rgn);
                }
            }

            // Complete the markup file definition
            markup.RgnList = regionList;

            // Only RgnList differs from the default markup; every other markup setting used for
            // the conversion is a default.
            return ChromaDatabase.ColorBarFromMarkup(markup, m_job);
        }

        /// <summary>
        /// Wired in InitializeComponent rather than in the constructor, and persists the check box
        /// to user settings. loadFromSpectroXML sets the box from the markup, which also fires this
        /// handler when the value changes.
        /// </summary>
        private void deselectColorsAtRunTimeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.UserSettings.AllowDeselectColorsAtRunTime = deselectColorsAtRunTimeCheckBox.Checked;
            Properties.Settings.UserSettings.Save();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpectroEdgeRegionsPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.editButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.regionGridView = new System.Windows.Forms.DataGridView();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.itemSide = new System.Windows.Forms.DataGridViewImageColumn();
            this.itemIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemValue = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addPointButton = new System.Windows.Forms.Button();
            this.setAtRunTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.stockWidthWarning = new System.Windows.Forms.Label();
            this.alignComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.stockWidthUnits = new System.Windows.Forms.Label();
            this.stockWidthDial = new System.Windows.Forms.NumericUpDown();
            this.stockWidthLabel = new System.Windows.Forms.Label();
            this.barCodeGradeComboBox = new System.Windows.Forms.ComboBox();
            this.barCodeGradeLabel = new System.Windows.Forms.Label();
            this.addBarButton = new System.Windows.Forms.Button();
            this.addBarCodeButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.duplicateButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.saveButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.regionGridViewBorder = new System.Windows.Forms.Panel();
            this.toolPanel = new System.Windows.Forms.Panel();
            this.buttonsTable = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.barCodeGradeDivider = new System.Windows.Forms.Panel();
            this.metricsInfo = new System.Windows.Forms.Label();
            this.metricsTitle = new System.Windows.Forms.Label();
            this.reportMetricsPanel = new System.Windows.Forms.Panel();
            this.substrateRow = new BorderPanel();
            this.substrateLockImage = new System.Windows.Forms.Label();
            this.substrateLabel = new System.Windows.Forms.Label();
            this.substrateDECheckBox = new System.Windows.Forms.CheckBox();
            this.solidsRow = new BorderPanel();
            this.solidsSpotLockImage = new System.Windows.Forms.Label();
            this.solidSpotsLabel = new System.Windows.Forms.Label();
            this.spotSolidsDECheckBox = new System.Windows.Forms.CheckBox();
            this.spotSolidsDDCheckBox = new System.Windows.Forms.CheckBox();
            this.solidsProcessLockImage = new System.Windows.Forms.Label();
            this.solidsProcessLabel = new System.Windows.Forms.Label();
            this.processSolidsDECheckBox = new System.Windows.Forms.CheckBox();
            this.processSolidsDDCheckBox = new System.Windows.Forms.CheckBox();
            this.tintsRow = new BorderPanel();
            this.tintsLockImage = new System.Windows.Forms.Label();
            this.tintsLabel = new System.Windows.Forms.Label();
            this.tintsTVICheckBox = new System.Windows.Forms.CheckBox();
            this.tintsMTSCheckBox = new System.Windows.Forms.CheckBox();
            this.overprintsRow = new BorderPanel();
            this.overprintsLockImage = new System.Windows.Forms.Label();
            this.overprintsLabel = new System.Windows.Forms.Label();
            this.overprintsDECheckBox = new System.Windows.Forms.CheckBox();
            this.overprintsTrapCheckBox = new System.Windows.Forms.CheckBox();
            this.grayBalanceRow = new BorderPanel();
            this.grayBalanceDECheckBox = new System.Windows.Forms.CheckBox();
            this.g7LCHCheckBox = new System.Windows.Forms.CheckBox();
            this.grayComboBox = new System.Windows.Forms.ComboBox();
            this.g7LockImage = new System.Windows.Forms.Label();
            this.grayBalanceLockImage = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deselectColorsAtRunTimeCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.regionGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stockWidthDial)).BeginInit();
            this.regionGridViewBorder.SuspendLayout();
            this.toolPanel.SuspendLayout();
            this.buttonsTable.SuspendLayout();
            this.reportMetricsPanel.SuspendLayout();
            this.substrateRow.SuspendLayout();
            this.solidsRow.SuspendLayout();
            this.tintsRow.SuspendLayout();
            this.overprintsRow.SuspendLayout();
            this.grayBalanceRow.SuspendLayout();
            this.SuspendLayout();
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.editButton.FlatAppearance.BorderSize = 0;
            this.editButton.Image = global::telraLor.Properties.Resources.edit_22x22;
            this.editButton.Name = "editButton";
            this.toolTip1.SetToolTip(this.editButton, resources.GetString("editButton.ToolTip"));
            this.editButton.UseVisualStyleBackColor = true;
            // 
            // deleteButton
            // 
            this.deleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.FlatAppearance.BorderSize = 0;
            this.deleteButton.Image = global::telraLor.Properties.Resources.delete_icon_18x18;
            this.deleteButton.Name = "deleteButton";
            this.toolTip1.SetToolTip(this.deleteButton, resources.GetString("deleteButton.ToolTip"));
            this.deleteButton.UseVisualStyleBackColor = true;
            // 
            // regionGridView
            // 
            this.regionGridView.AllowUserToAddRows = false;
            this.regionGridView.AllowUserToDeleteRows = false;
            this.regionGridView.AllowUserToResizeRows = false;
            this.regionGridView.BackgroundColor = System.Drawing.Color.White;
            this.regionGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.regionGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.regionGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.regionGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.regionGridView, "regionGridView");
            this.regionGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.regionGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column3,
            this.Column4,
            this.itemSide,
            this.itemIndex,
            this.Column1,
            this.itemValue,
            this.Column2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.regionGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.regionGridView.EnableHeadersVisualStyles = false;
            this.regionGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.regionGridView.MultiSelect = false;
            this.regionGridView.Name = "regionGridView";
            this.regionGridView.RowHeadersVisible = false;
            this.regionGridView.RowTemplate.Height = 32;
            this.regionGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // itemSide
            // 
            this.itemSide.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.itemSide, "itemSide");
            this.itemSide.Name = "itemSide";
            this.itemSide.ReadOnly = true;
            this.itemSide.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // itemIndex
            // 
            this.itemIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.itemIndex, "itemIndex");
            this.itemIndex.Name = "itemIndex";
            this.itemIndex.ReadOnly = true;
            this.itemIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // itemValue
            // 
            this.itemValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.itemValue, "itemValue");
            this.itemValue.Name = "itemValue";
            this.itemValue.ReadOnly = true;
            this.itemValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // addPointButton
            // 
            resources.ApplyResources(this.addPointButton, "addPointButton");
            this.addPointButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addPointButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.addPointButton.FlatAppearance.BorderSize = 0;
            this.addPointButton.Name = "addPointButton";
            this.toolTip1.SetToolTip(this.addPointButton, resources.GetString("addPointButton.ToolTip"));
            this.addPointButton.UseVisualStyleBackColor = true;
            // 
            // setAtRunTimeCheckBox
            // 
            resources.ApplyResources(this.setAtRunTimeCheckBox, "setAtRunTimeCheckBox");
            this.setAtRunTimeCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.setAtRunTimeCheckBox.Name = "setAtRunTimeCheckBox";
            this.setAtRunTimeCheckBox.UseVisualStyleBackColor = true;
            // 
            // stockWidthWarning
            // 
            resources.ApplyResources(this.stockWidthWarning, "stockWidthWarning");
            this.stockWidthWarning.ForeColor = System.Drawing.Color.Red;
            this.stockWidthWarning.Name = "stockWidthWarning";
            // 
            // alignComboBox
            // 
            this.alignComboBox.BackColor = System.Drawing.Color.White;
            this.alignComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.alignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.alignComboBox, "alignComboBox");
            this.alignComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.alignComboBox.FormattingEnabled = true;
            this.alignComboBox.Name = "alignComboBox";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // stockWidthUnits
            // 
            resources.ApplyResources(this.stockWidthUnits, "stockWidthUnits");
            this.stockWidthUnits.Name = "stockWidthUnits";
            // 
            // stockWidthDial
            // 
            this.stockWidthDial.DecimalPlaces = 2;
            resources.ApplyResources(this.stockWidthDial, "stockWidthDial");
            this.stockWidthDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.stockWidthDial.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.stockWidthDial.Name = "stockWidthDial";
            // 
            // stockWidthLabel
            // 
            resources.ApplyResources(this.stockWidthLabel, "stockWidthLabel");
            this.stockWidthLabel.Name = "stockWidthLabel";
            // 
            // barCodeGradeComboBox
            // 
            this.barCodeGradeComboBox.BackColor = System.Drawing.Color.White;
            this.barCodeGradeComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.barCodeGradeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.barCodeGradeComboBox, "barCodeGradeComboBox");
            this.barCodeGradeComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.barCodeGradeComboBox.FormattingEnabled = true;
            this.barCodeGradeComboBox.Name = "barCodeGradeComboBox";
            // 
            // barCodeGradeLabel
            // 
            resources.ApplyResources(this.barCodeGradeLabel, "barCodeGradeLabel");
            this.barCodeGradeLabel.Name = "barCodeGradeLabel";
            // 
            // addBarButton
            // 
            resources.ApplyResources(this.addBarButton, "addBarButton");
            this.addBarButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addBarButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.addBarButton.FlatAppearance.BorderSize = 0;
            this.addBarButton.Name = "addBarButton";
            this.toolTip1.SetToolTip(this.addBarButton, resources.GetString("addBarButton.ToolTip"));
            this.addBarButton.UseVisualStyleBackColor = true;
            // 
            // addBarCodeButton
            // 
            resources.ApplyResources(this.addBarCodeButton, "addBarCodeButton");
            this.addBarCodeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addBarCodeButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.addBarCodeButton.FlatAppearance.BorderSize = 0;
            this.addBarCodeButton.Name = "addBarCodeButton";
            this.toolTip1.SetToolTip(this.addBarCodeButton, resources.GetString("addBarCodeButton.ToolTip"));
            this.addBarCodeButton.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Image = global::telraLor.Properties.Resources.print_direction_horiz;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // duplicateButton
            // 
            resources.ApplyResources(this.duplicateButton, "duplicateButton");
            this.duplicateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.duplicateButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.duplicateButton.FlatAppearance.BorderSize = 0;
            this.duplicateButton.Image = global::telraLor.Properties.Resources.dupBookButton;
            this.duplicateButton.Name = "duplicateButton";
            this.toolTip1.SetToolTip(this.duplicateButton, resources.GetString("duplicateButton.ToolTip"));
            this.duplicateButton.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.saveButton.FlatAppearance.BorderSize = 0;
            this.saveButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.saveButton.Image = global::telraLor.Properties.Resources.save_icon_18x18;
            this.saveButton.Name = "saveButton";
            this.saveButton.TabStop = false;
            this.saveButton.UseVisualStyleBackColor = true;
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.backButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.backButton.Name = "backButton";
            this.backButton.TabStop = false;
            this.backButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cancelButton.Image = global::telraLor.Properties.Resources.reset_sm2;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabStop = false;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.nextButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.nextButton.FlatAppearance.BorderSize = 0;
            this.nextButton.ForeColor = System.Drawing.Color.White;
            this.nextButton.Name = "nextButton";
            this.nextButton.TabStop = false;
            this.nextButton.UseVisualStyleBackColor = false;
            // 
            // regionGridViewBorder
            // 
            this.regionGridViewBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.regionGridViewBorder.Controls.Add(this.regionGridView);
            this.regionGridViewBorder.Controls.Add(this.toolPanel);
            resources.ApplyResources(this.regionGridViewBorder, "regionGridViewBorder");
            this.regionGridViewBorder.Name = "regionGridViewBorder";
            // 
            // toolPanel
            // 
            this.toolPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.toolPanel.Controls.Add(this.buttonsTable);
            resources.ApplyResources(this.toolPanel, "toolPanel");
            this.toolPanel.Name = "toolPanel";
            // 
            // buttonsTable
            // 
            resources.ApplyResources(this.buttonsTable, "buttonsTable");
            this.buttonsTable.Controls.Add(this.addPointButton, 0, 0);
            this.buttonsTable.Controls.Add(this.duplicateButton, 5, 0);
            this.buttonsTable.Controls.Add(this.editButton, 4, 0);
            this.buttonsTable.Controls.Add(this.deleteButton, 3, 0);
            this.buttonsTable.Controls.Add(this.addBarButton, 1, 0);
            this.buttonsTable.Controls.Add(this.addBarCodeButton, 2, 0);
            this.buttonsTable.Name = "buttonsTable";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // barCodeGradeDivider
            // 
            this.barCodeGradeDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            resources.ApplyResources(this.barCodeGradeDivider, "barCodeGradeDivider");
            this.barCodeGradeDivider.Name = "barCodeGradeDivider";
            // 
            // metricsInfo
            // 
            resources.ApplyResources(this.metricsInfo, "metricsInfo");
            this.metricsInfo.Name = "metricsInfo";
            // 
            // metricsTitle
            // 
            resources.ApplyResources(this.metricsTitle, "metricsTitle");
            this.metricsTitle.Name = "metricsTitle";
            // 
            // reportMetricsPanel
            // 
            this.reportMetricsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.reportMetricsPanel.Controls.Add(this.metricsTitle);
            this.reportMetricsPanel.Controls.Add(this.metricsInfo);
            this.reportMetricsPanel.Controls.Add(this.substrateRow);
            this.reportMetricsPanel.Controls.Add(this.solidsRow);
            this.reportMetricsPanel.Controls.Add(this.tintsRow);
            this.reportMetricsPanel.Controls.Add(this.overprintsRow);
            this.reportMetricsPanel.Controls.Add(this.grayBalanceRow);
            resources.ApplyResources(this.reportMetricsPanel, "reportMetricsPanel");
            this.reportMetricsPanel.Name = "reportMetricsPanel";
            // 
            // substrateRow
            // 
            this.substrateRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.substrateRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.substrateRow.Controls.Add(this.substrateLockImage);
            this.substrateRow.Controls.Add(this.substrateLabel);
            this.substrateRow.Controls.Add(this.substrateDECheckBox);
            this.substrateRow.CornerRadius = 0;
            this.substrateRow.FillColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.substrateRow, "substrateRow");
            this.substrateRow.Name = "substrateRow";
            // 
            // substrateLockImage
            // 
            this.substrateLockImage.Image = global::telraLor.Properties.Resources.padlock;
            resources.ApplyResources(this.substrateLockImage, "substrateLockImage");
            this.substrateLockImage.Name = "substrateLockImage";
            // 
            // substrateLabel
            // 
            resources.ApplyResources(this.substrateLabel, "substrateLabel");
            this.substrateLabel.ForeColor = System.Drawing.Color.Black;
            this.substrateLabel.Name = "substrateLabel";
            // 
            // substrateDECheckBox
            // 
            resources.ApplyResources(this.substrateDECheckBox, "substrateDECheckBox");
            this.substrateDECheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.substrateDECheckBox.Name = "substrateDECheckBox";
            this.substrateDECheckBox.UseVisualStyleBackColor = true;
            // 
            // solidsRow
            // 
            this.solidsRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.solidsRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.solidsRow.Controls.Add(this.solidsSpotLockImage);
            this.solidsRow.Controls.Add(this.solidSpotsLabel);
            this.solidsRow.Controls.Add(this.spotSolidsDECheckBox);
            this.solidsRow.Controls.Add(this.spotSolidsDDCheckBox);
            this.solidsRow.Controls.Add(this.solidsProcessLockImage);
            this.solidsRow.Controls.Add(this.solidsProcessLabel);
            this.solidsRow.Controls.Add(this.processSolidsDECheckBox);
            this.solidsRow.Controls.Add(this.processSolidsDDCheckBox);
            this.solidsRow.CornerRadius = 0;
            this.solidsRow.FillColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.solidsRow, "solidsRow");
            this.solidsRow.Name = "solidsRow";
            // 
            // solidsSpotLockImage
            // 
            this.solidsSpotLockImage.Image = global::telraLor.Properties.Resources.padlock;
            resources.ApplyResources(this.solidsSpotLockImage, "solidsSpotLockImage");
            this.solidsSpotLockImage.Name = "solidsSpotLockImage";
            // 
            // solidSpotsLabel
            // 
            resources.ApplyResources(this.solidSpotsLabel, "solidSpotsLabel");
            this.solidSpotsLabel.ForeColor = System.Drawing.Color.Black;
            this.solidSpotsLabel.Name = "solidSpotsLabel";
            // 
            // spotSolidsDECheckBox
            // 
            resources.ApplyResources(this.spotSolidsDECheckBox, "spotSolidsDECheckBox");
            this.spotSolidsDECheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotSolidsDECheckBox.Name = "spotSolidsDECheckBox";
            this.spotSolidsDECheckBox.UseVisualStyleBackColor = true;
            // 
            // spotSolidsDDCheckBox
            // 
            resources.ApplyResources(this.spotSolidsDDCheckBox, "spotSolidsDDCheckBox");
            this.spotSolidsDDCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotSolidsDDCheckBox.Name = "spotSolidsDDCheckBox";
            this.spotSolidsDDCheckBox.UseVisualStyleBackColor = true;
            // 
            // solidsProcessLockImage
            // 
            this.solidsProcessLockImage.Image = global::telraLor.Properties.Resources.padlock;
            resources.ApplyResources(this.solidsProcessLockImage, "solidsProcessLockImage");
            this.solidsProcessLockImage.Name = "solidsProcessLockImage";
            // 
            // solidsProcessLabel
            // 
            resources.ApplyResources(this.solidsProcessLabel, "solidsProcessLabel");
            this.solidsProcessLabel.ForeColor = System.Drawing.Color.Black;
            this.solidsProcessLabel.Name = "solidsProcessLabel";
            // 
            // processSolidsDECheckBox
            // 
            resources.ApplyResources(this.processSolidsDECheckBox, "processSolidsDECheckBox");
            this.processSolidsDECheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.processSolidsDECheckBox.Name = "processSolidsDECheckBox";
            this.processSolidsDECheckBox.UseVisualStyleBackColor = true;
            // 
            // processSolidsDDCheckBox
            // 
            resources.ApplyResources(this.processSolidsDDCheckBox, "processSolidsDDCheckBox");
            this.processSolidsDDCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.processSolidsDDCheckBox.Name = "processSolidsDDCheckBox";
            this.processSolidsDDCheckBox.UseVisualStyleBackColor = true;
            // 
            // tintsRow
            // 
            this.tintsRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tintsRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tintsRow.Controls.Add(this.tintsLockImage);
            this.tintsRow.Controls.Add(this.tintsLabel);
            this.tintsRow.Controls.Add(this.tintsTVICheckBox);
            this.tintsRow.Controls.Add(this.tintsMTSCheckBox);
            this.tintsRow.CornerRadius = 0;
            this.tintsRow.FillColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tintsRow, "tintsRow");
            this.tintsRow.Name = "tintsRow";
            // 
            // tintsLockImage
            // 
            this.tintsLockImage.Image = global::telraLor.Properties.Resources.padlock;
            resources.ApplyResources(this.tintsLockImage, "tintsLockImage");
            this.tintsLockImage.Name = "tintsLockImage";
            // 
            // tintsLabel
            // 
            resources.ApplyResources(this.tintsLabel, "tintsLabel");
            this.tintsLabel.ForeColor = System.Drawing.Color.Black;
            this.tintsLabel.Name = "tintsLabel";
            // 
            // tintsTVICheckBox
            // 
            resources.ApplyResources(this.tintsTVICheckBox, "tintsTVICheckBox");
            this.tintsTVICheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintsTVICheckBox.Name = "tintsTVICheckBox";
            this.tintsTVICheckBox.UseVisualStyleBackColor = true;
            // 
            // tintsMTSCheckBox
            // 
            resources.ApplyResources(this.tintsMTSCheckBox, "tintsMTSCheckBox");
            this.tintsMTSCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintsMTSCheckBox.Name = "tintsMTSCheckBox";
            this.tintsMTSCheckBox.UseVisualStyleBackColor = true;
            // 
            // overprintsRow
            // 
            this.overprintsRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.overprintsRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.overprintsRow.Controls.Add(this.overprintsLockImage);
            this.overprintsRow.Controls.Add(this.overprintsLabel);
            this.overprintsRow.Controls.Add(this.overprintsDECheckBox);
            this.overprintsRow.Controls.Add(this.overprintsTrapCheckBox);
            this.overprintsRow.CornerRadius = 0;
            this.overprintsRow.FillColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.overprintsRow, "overprintsRow");
            this.overprintsRow.Name = "overprintsRow";
            // 
            // overprintsLockImage
            // 
            this.overprintsLockImage.Image = global::telraLor.Properties.Resources.padlock;
            resources.ApplyResources(this.overprintsLockImage, "overprintsLockImage");
            this.overprintsLockImage.Name = "overprintsLockImage";
            // 
            // overprintsLabel
            // 
            resources.ApplyResources(this.overprintsLabel, "overprintsLabel");
            this.overprintsLabel.ForeColor = System.Drawing.Color.Black;
            this.overprintsLabel.Name = "overprintsLabel";
            // 
            // overprintsDECheckBox
            // 
            resources.ApplyResources(this.overprintsDECheckBox, "overprintsDECheckBox");
            this.overprintsDECheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.overprintsDECheckBox.Name = "overprintsDECheckBox";
            this.overprintsDECheckBox.UseVisualStyleBackColor = true;
            // 
            // overprintsTrapCheckBox
            // 
            resources.ApplyResources(this.overprintsTrapCheckBox, "overprintsTrapCheckBox");
            this.overprintsTrapCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.overprintsTrapCheckBox.Name = "overprintsTrapCheckBox";
            this.overprintsTrapCheckBox.UseVisualStyleBackColor = true;
            // 
            // grayBalanceRow
            // 
            this.grayBalanceRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.grayBalanceRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.grayBalanceRow.Controls.Add(this.grayBalanceDECheckBox);
            this.grayBalanceRow.Controls.Add(this.g7LCHCheckBox);
            this.grayBalanceRow.Controls.Add(this.grayComboBox);
            this.grayBalanceRow.Controls.Add(this.g7LockImage);
            this.grayBalanceRow.Controls.Add(this.grayBalanceLockImage);
            this.grayBalanceRow.CornerRadius = 0;
            this.grayBalanceRow.FillColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.grayBalanceRow, "grayBalanceRow");
            this.grayBalanceRow.Name = "grayBalanceRow";
            // 
            // grayBalanceDECheckBox
            // 
            resources.ApplyResources(this.grayBalanceDECheckBox, "grayBalanceDECheckBox");
            this.grayBalanceDECheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grayBalanceDECheckBox.Name = "grayBalanceDECheckBox";
            this.grayBalanceDECheckBox.UseVisualStyleBackColor = true;
            // 
            // g7LCHCheckBox
            // 
            resources.ApplyResources(this.g7LCHCheckBox, "g7LCHCheckBox");
            this.g7LCHCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.g7LCHCheckBox.Name = "g7LCHCheckBox";
            this.g7LCHCheckBox.UseVisualStyleBackColor = true;
            // 
            // grayComboBox
            // 
            this.grayComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.grayComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.grayComboBox.FormattingEnabled = true;
            this.grayComboBox.Items.AddRange(new object[] {
            resources.GetString("grayComboBox.Items"),
            resources.GetString("grayComboBox.Items1")});
            resources.ApplyResources(this.grayComboBox, "grayComboBox");
            this.grayComboBox.Name = "grayComboBox";
            // 
            // g7LockImage
            // 
            this.g7LockImage.Image = global::telraLor.Properties.Resources.padlock;
            resources.ApplyResources(this.g7LockImage, "g7LockImage");
            this.g7LockImage.Name = "g7LockImage";
            // 
            // grayBalanceLockImage
            // 
            this.grayBalanceLockImage.Image = global::telraLor.Properties.Resources.padlock;
            resources.ApplyResources(this.grayBalanceLockImage, "grayBalanceLockImage");
            this.grayBalanceLockImage.Name = "grayBalanceLockImage";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // deselectColorsAtRunTimeCheckBox
            // 
            resources.ApplyResources(this.deselectColorsAtRunTimeCheckBox, "deselectColorsAtRunTimeCheckBox");
            this.deselectColorsAtRunTimeCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deselectColorsAtRunTimeCheckBox.Name = "deselectColorsAtRunTimeCheckBox";
            this.deselectColorsAtRunTimeCheckBox.UseVisualStyleBackColor = true;
            this.deselectColorsAtRunTimeCheckBox.CheckedChanged += new System.EventHandler(this.deselectColorsAtRunTimeCheckBox_CheckedChanged);
            // 
            // SpectroEdgeRegionsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.deselectColorsAtRunTimeCheckBox);
            this.Controls.Add(this.reportMetricsPanel);
            this.Controls.Add(this.barCodeGradeDivider);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barCodeGradeComboBox);
            this.Controls.Add(this.barCodeGradeLabel);
            this.Controls.Add(this.setAtRunTimeCheckBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.alignComboBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.stockWidthWarning);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.regionGridViewBorder);
            this.Controls.Add(this.stockWidthUnits);
            this.Controls.Add(this.stockWidthDial);
            this.Controls.Add(this.stockWidthLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "SpectroEdgeRegionsPanel";
            ((System.ComponentModel.ISupportInitialize)(this.regionGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stockWidthDial)).EndInit();
            this.regionGridViewBorder.ResumeLayout(false);
            this.toolPanel.ResumeLayout(false);
            this.toolPanel.PerformLayout();
            this.buttonsTable.ResumeLayout(false);
            this.buttonsTable.PerformLayout();
            this.reportMetricsPanel.ResumeLayout(false);
            this.reportMetricsPanel.PerformLayout();
            this.substrateRow.ResumeLayout(false);
            this.substrateRow.PerformLayout();
            this.solidsRow.ResumeLayout(false);
            this.solidsRow.PerformLayout();
            this.tintsRow.ResumeLayout(false);
            this.tintsRow.PerformLayout();
            this.overprintsRow.ResumeLayout(false);
            this.overprintsRow.PerformLayout();
            this.grayBalanceRow.ResumeLayout(false);
            this.grayBalanceRow.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Button deleteButton;
        /// <summary>
        /// The order of its columns defines the *_COLUMN index constants, and each row's last cell
        /// holds the Region it shows.
        /// </summary>
        private System.Windows.Forms.DataGridView regionGridView;
        private System.Windows.Forms.Button addPointButton;
        private System.Windows.Forms.ComboBox alignComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label stockWidthUnits;
        /// <summary>
        /// Holds the stock width, with two decimals, in the unit named by stockWidthUnits; it is
        /// read and written through StockWidth_mm.
        /// </summary>
        private System.Windows.Forms.NumericUpDown stockWidthDial;
        private System.Windows.Forms.Label stockWidthLabel;
        private System.Windows.Forms.Button addBarButton;
        private System.Windows.Forms.Button addBarCodeButton;
        /// <summary>
        /// Entries are built by loadBarCodePassingGradeMenu.
        /// </summary>
        private System.Windows.Forms.ComboBox barCodeGradeComboBox;
        private System.Windows.Forms.Label barCodeGradeLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label stockWidthWarning;
        /// <summary>
        /// When checked, the stock width is saved as 0 and the width and alignment inputs are
        /// disabled.
        /// </summary>
        private System.Windows.Forms.CheckBox setAtRunTimeCheckBox;
        private System.Windows.Forms.Button duplicateButton;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// By the order in which they are added to the grid: Column3 is LABEL_COLUMN, Column4
        /// LOCATOR_MARK_COLUMN, itemSide IMAGE_COLUMN, itemIndex DESC_COLUMN, Column1 TYPE_COLUMN,
        /// itemValue SIDE_COLUMN and Column2 RGN_COLUMN.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewImageColumn Column4;
        private System.Windows.Forms.DataGridViewImageColumn itemSide;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewImageColumn itemValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Panel regionGridViewBorder;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel barCodeGradeDivider;
        private System.Windows.Forms.Panel toolPanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.Label metricsInfo;
        private System.Windows.Forms.Label metricsTitle;
        /// <summary>
        /// The metric rows are BorderPanels inside reportMetricsPanel, positioned at run time by
        /// loadReportingMetricsFromJob.
        /// </summary>
        private BorderPanel substrateRow;
        private System.Windows.Forms.Label substrateLockImage;
        private System.Windows.Forms.Label substrateLabel;
        private System.Windows.Forms.CheckBox substrateDECheckBox;
        private BorderPanel solidsRow;
        private System.Windows.Forms.Label solidSpotsLabel;
        private System.Windows.Forms.CheckBox spotSolidsDECheckBox;
        private System.Windows.Forms.CheckBox spotSolidsDDCheckBox;
        private System.Windows.Forms.Label solidsProcessLockImage;
        private System.Windows.Forms.Label solidsProcessLabel;
        private System.Windows.Forms.CheckBox processSolidsDECheckBox;
        private System.Windows.Forms.CheckBox processSolidsDDCheckBox;
        private BorderPanel overprintsRow;
        private System.Windows.Forms.Label overprintsLockImage;
        private System.Windows.Forms.Label overprintsLabel;
        private System.Windows.Forms.CheckBox overprintsDECheckBox;
        private System.Windows.Forms.CheckBox overprintsTrapCheckBox;
        private BorderPanel tintsRow;
        private System.Windows.Forms.Label tintsLockImage;
        private System.Windows.Forms.Label tintsLabel;
        private System.Windows.Forms.CheckBox tintsTVICheckBox;
        private System.Windows.Forms.CheckBox tintsMTSCheckBox;
        private BorderPanel grayBalanceRow;
        private System.Windows.Forms.Label grayBalanceLockImage;
        private System.Windows.Forms.CheckBox grayBalanceDECheckBox;
        private System.Windows.Forms.CheckBox g7LCHCheckBox;
        /// <summary>
        /// Index 0 selects dE gray balance and index 1 selects G7, as read by
        /// GrayComboBox_SelectedIndexChanged and saveReportingMetricsToJob.
        /// </summary>
        private System.Windows.Forms.ComboBox grayComboBox;
        private System.Windows.Forms.Label g7LockImage;
        private System.Windows.Forms.Panel reportMetricsPanel;
        private System.Windows.Forms.Label solidsSpotLockImage;
        private System.Windows.Forms.TableLayoutPanel buttonsTable;
        /// <summary>
        /// Its state is saved into the markup as AllowDeselectColorsAtRunTime.
        /// </summary>
        private System.Windows.Forms.CheckBox deselectColorsAtRunTimeCheckBox;
    }
}
