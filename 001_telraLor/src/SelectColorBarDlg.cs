/*
 * Lets the user pick a color bar in two steps: a grid of bars loaded from a ChromaDatabase, then,
 * when color selection is allowed, a panel of per-channel checkboxes with an optional left-right
 * reversal. The ColorBar getter builds the result each time it is read. It starts from the bar
 * stored in the selected row, reverses it if asked, then blanks the patches of unchecked channels
 * and trims gaps at both ends. Add, edit, delete and duplicate go through
 * ChromaDatabase.GlobalChromaDatabase, open SpecJobColorBarDlg where needed and reload the grid
 * afterwards. Rows are found by id or name, so LoadFromAdmin must fill the grid before
 * LoadFromJob, the ColorBar setter or SelectColorBar can select anything. m_isLoading makes
 * colorList_CheckedChanged ignore checkbox changes made by code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalterix.Object;
using System.Drawing;
using Zalterix.ColorLibrary;
using System.Linq;
using Zalterix.Vision.Data;

namespace telraLor
{
    public partial class SelectColorBarDlg : Form
    {
        /// <summary>
        /// Each value's ordinal is the index of its column in the order the designer adds them
        /// (Column1, Column7, Column2, …), and it is cast to int to address cells. Reordering
        /// either list breaks every cell lookup. The obj column holds the ColorBar object itself,
        /// not text.
        /// </summary>
        private enum GridColumn
        {
            obj,
            preview,
            name,
            colors,
            patches,
            patchSize,
            groups,
            lastMod

        }

        public Zalterix.Vision.Data.Region.SideType Side
        {
            // Any state where the gear radio button is not checked reads as Operator.
            get
            {
                if (gearRadioButton.Checked) return Zalterix.Vision.Data.Region.SideType.Gear;
                else return Zalterix.Vision.Data.Region.SideType.Operator;
            }
            set
            {
                gearRadioButton.Checked = value == Zalterix.Vision.Data.Region.SideType.Gear;
                operatorRadioButton.Checked = value == Zalterix.Vision.Data.Region.SideType.Operator;
            }
        }

        public ColorBar ColorBar
        {
            get
            {
                // With no selected row the result is null. With every channel checked and no
                // reversal, the row's own ColorBar instance is returned; otherwise a new bar is
                // built. Before step two, colorsPanel is empty, so 0 of 0 checked counts as all
                // checked and nothing is filtered.
                if (gridView.SelectedRows.Count > 0)
                {
                    ColorBar bar = (ColorBar)gridView[(int)GridColumn.obj, gridView.SelectedRows[0].Index].Value;
                    if (reverseCheckBox.Checked) bar = reversePatches(bar);
                    bar = applySelectedColors(bar);
                    return bar;
                }
                else
                    return null;
            }
            set
            {
                // A bar with no patches selects no row and sets the selection colors equal to the
                // normal colors, so any selection is drawn invisibly until a later assignment or
                // SelectColorBar restores them.
                if (value.Patches.Length == 0)
                {
                    gridView.DefaultCellStyle.SelectionBackColor = gridView.DefaultCellStyle.BackColor;
                    gridView.DefaultCellStyle.SelectionForeColor = gridView.DefaultCellStyle.ForeColor;
                }
                else
                {
                    gridView.DefaultCellStyle.SelectionBackColor = m_origSelectionBackColor;
                    gridView.DefaultCellStyle.SelectionForeColor = m_origSelectionForeColor;

                    // Only the stored obj cell is replaced; the preview image and text columns of
                    // that row keep the values from createRow.
                    int row = findRowIndexByIdInGridView(value.Id);
                    if (row != -1)
                    {
                        m_isLoading = true;
                        gridView[(int)GridColumn.obj, row].Value = value;
                        gridView.FirstDisplayedScrollingRowIndex = row;
                        gridView.Rows[row].Selected = true;
                        m_isLoading = false;
                    }
                }

                updateControls();
            }
        }

        /// <summary>
        /// Selects an existing row by id without replacing its stored bar, and undoes any selection
        /// hiding left by assigning an empty bar.
        /// </summary>
        public void SelectColorBar(int barId)
        {
            gridView.DefaultCellStyle.SelectionBackColor = m_origSelectionBackColor;
            gridView.DefaultCellStyle.SelectionForeColor = m_origSelectionForeColor;

            int row = findRowIndexByIdInGridView(barId);
            if (row != -1)
            {
                m_isLoading = true;
                gridView.FirstDisplayedScrollingRowIndex = row;
                gridView.Rows[row].Selected = true;
                m_isLoading = false;
            }

            updateControls();
        }

        /// <summary>
        /// -1 means no original bar was given; with m_currentJobHasScanData it decides whether
        /// editButton_Click refuses to edit that bar.
        /// </summary>
        int m_origColorBarID = -1;
        bool m_currentJobHasScanData = false, m_canEdit = false, m_isLoading = false;
        Color m_origSelectionBackColor;
        Color m_origSelectionForeColor;
        bool m_allowColorSelection = false;
        double m_minPatchWidth_mm;
        double m_minPatchHeight_mm;
        /// <summary>
        /// Total width of the leading gap patches removed by the last applySelectedColors call;
        /// reset to 0 at the start of each call.
        /// </summary>
        double m_leadingDistanceRemoved_mm = 0;

        /// <summary>
        /// init runs first, so the field values below are set after the handlers are attached but
        /// before any grid load reads them. Without color selection, nextButton carries the select
        /// text and closes the dialog with OK. A hidden side panel still leaves Side reading Gear,
        /// because the designer checks gearRadioButton.
        /// </summary>
        public SelectColorBarDlg(double minPatchWidth_mm, double minPatchHeight_mm, bool allowColorSelection, bool showSideMenu = false)
        {
            InitializeComponent();
            init();
            pressSpeedInfoLabel.Show();

            m_minPatchWidth_mm = minPatchWidth_mm;
            m_minPatchHeight_mm = minPatchHeight_mm;

            m_allowColorSelection = allowColorSelection;
            if (!m_allowColorSelection)
            {
                nextButton.Text = selectButton.Text; // makes select the main button
            }

            if (!showSideMenu)
            {
                sidePanel.Hide();
            }
        }

        /// <summary>
        /// The minimum patch sizes stay 0, so LoadFromAdmin keeps every bar that has patches. Color
        /// selection stays off, so nextButton closes the dialog directly, and the side panel stays
        /// visible.
        /// </summary>
        public SelectColorBarDlg()
        {
            InitializeComponent();
            init();
        }

        private void init()
        {
            // Saves the designer's selection colors before anything can change them, so the
            // ColorBar setter and SelectColorBar can restore them after an empty bar hid the
            // selection.
            m_origSelectionBackColor = gridView.DefaultCellStyle.SelectionBackColor;
            m_origSelectionForeColor = gridView.DefaultCellStyle.SelectionForeColor;

            gridView.SelectionChanged += gridView_SelectionChanged;
            gridView.CellDoubleClick += gridView_CellDoubleClick;
            gridView.SortCompare += gridView_SortCompare;

            addButton.Click += addButton_Click;
            delButton.Click += delButton_Click;
            editButton.Click += editButton_Click;
            duplicateButton.Click += duplicateButton_Click;
            nextButton.Click += nextButton_Click;

            // This is stuff that can be editable but defaults to the following range
            colorBarThumbnail1.SetMinPatchSize(8, 8);
            colorBarThumbnail1.SetMaxPatchSize(16, 16);

            Text = Strings.MasterLocalizationList.SelectColorBar;

            barListPanel.Show();
            barInfoPanel.Hide();
        }

        void gridView_SelectionChanged(object sender, EventArgs e)
        {
            updateControls();
        }

        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report row index -1 and are ignored. Double-clicking a row selects it
            // and then acts as the next button.
            if (e.RowIndex != -1)
            {
                gridView.Rows[e.RowIndex].Selected = true;
                nextButton.PerformClick();
            }
        }

        private void gridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Sorting numerical columns as text was causing problems.

            switch ((GridColumn)e.Column.Index)
            {
                // Both columns hold integers as strings. Compared as text, "10" sorts before "9";
                // parsed, 9 < 10. A value that fails to parse counts as 0.
                case GridColumn.colors:
                case GridColumn.patches:
                    {
                        int i, j;
                        Int32.TryParse((string)e.CellValue1, out i);
                        Int32.TryParse((string)e.CellValue2, out j);

                        e.SortResult = i.CompareTo(j);
                        e.Handled = true;
                    }
                    break;

                // A date that fails to parse becomes DateTime.MinValue and sorts first. Columns
                // not listed leave Handled false and keep the grid's default comparison.
                case GridColumn.lastMod:
                    {
                        DateTime i, j;
                        DateTime.TryParse((string)e.CellValue1, out i);
                        DateTime.TryParse((string)e.CellValue2, out j);

                        e.SortResult = i.CompareTo(j);
                        e.Handled = true;
                    }
                    break;
            }

        }

        private object[] createRow(ColorBar cbar)
        {
            // The array is indexed by GridColumn, so its length must match the column count and
            // its slot order must match the enum.
            object[] row = new object[gridView.ColumnCount];

            ColorBarThumbnail cbt = new ColorBarThumbnail();
            cbt.BackColor = Color.White;
            // The thumbnail is sized to the preview cell and drawn to a bitmap, so the image
            // column stores a picture rather than a control. With the row height of 32, the
            // largest patch drawn is 16 by 16.
            cbt.Size = new Size(gridView.Columns[(int)GridColumn.preview].Width, gridView.RowTemplate.Height);

            // This is stuff that can be editable but defaults to the following range
            cbt.SetMinPatchSize(8, 8);
            cbt.SetMaxPatchSize(gridView.RowTemplate.Height / 2, gridView.RowTemplate.Height / 2);

            ColorBar source = cbar;
            cbt.SetColorBar(source);

            // The colors column counts unique solid patches, not all patches.
            int numColors = cbar.CountUniquePatchesOfType(PatchType.PATCH_TYPE_SOLIDS);
            string groups = ChromaDatabase.GroupsToCSVString(cbar.Groups);

            row[(int)GridColumn.obj] = cbar;
            row[(int)GridColumn.preview] = cbt.ToBitmap();
            row[(int)GridColumn.name] = cbar.Name;
            row[(int)GridColumn.colors] = numColors.ToString();
            row[(int)GridColumn.patches] = cbar.Patches.Length.ToString();
            // Shown as height x width to two decimals, e.g. height 6.5 and width 4 give "6.50 x
            // 4.00".
            row[(int)GridColumn.patchSize] = cbar.PatchHeight.ToString("F2") + " x " + cbar.PatchWidth.ToString("F2");
            row[(int)GridColumn.groups] = ChromaDatabase.FilterCSVGroupsForUser(groups);
            row[(int)GridColumn.lastMod] = cbar.ClientLastModified.Value.ToString();

            return row;
        }

        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            // Clears all rows first, so a failed load leaves the grid empty and m_canEdit
            // unchanged. The error shown comes from the global database, not from dbase.
            gridView.RowCount = 0;

            // Now that we've joined the legacy DB up with the spec branch we need this to load ALL the 
            // bars and filter the USER list after we retrieve enough data to determine that the colorbar
            // is usable by the current user.
            if (!dbase.LoadColorBarList(-1, 0/*ControlID*/))
            {
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }

            foreach (ColorBar bar in dbase.ColorBarList)
            {
                // A bar is listed only if both patch dimensions reach the minimums given to the
                // constructor and it has at least one patch; rows get the context menu one by one.
                if (bar.PatchWidth >= m_minPatchWidth_mm && bar.PatchHeight >= m_minPatchHeight_mm)  // probably should be narrower search to maximize performance, but not now.
                { 
                    if(bar.Patches.Length != 0)
                    {
                        gridView.Rows.Add(createRow(bar));
                        gridView.Rows[gridView.RowCount - 1].ContextMenuStrip = contextMenuStrip1;
                    }
                }
            }
            
            // Only editing depends on this flag; add, delete and duplicate are enabled by
            // selection alone.
            m_canEdit = UserUtils.CanEditSpecBranch( dbase.User );

            updateControls();
        }

        public void LoadFromJob(Job job)
        {
            // A null job or bar leaves the selection and the scan flag untouched.
            if (job == null) return;
            if (job.ColorBar == null) return;

            // Recorded for editButton_Click, which refuses to edit the job's original bar once the
            // job has scans.
            m_currentJobHasScanData = job.ScanCount > 0;
            ColorBar = job.ColorBar;
        }

        private int findRowIndexByNameInGridView(string name)
        {
            // Returns the first row whose name matches exactly, using case-sensitive ordinal
            // string equality, or -1.
            for (int i = 0; i < gridView.RowCount; i++)
            {
                if ((string)gridView[(int)GridColumn.name, i].Value == name)
                {
                    return i;
                }
            }
            return -1;
        }

        public void SetOrigColorBarID(int id)
        {
            m_origColorBarID = id;
        }

        private int findRowIndexByIdInGridView(int Id)
        {
            for (int i = 0; i < gridView.RowCount; i++)
            {
                // Cells that do not hold a ColorBar are skipped rather than cast.
                if (gridView[(int)GridColumn.obj, i].Value is ColorBar)
                {
                    if (((ColorBar)gridView[(int)GridColumn.obj, i].Value).Id == Id)
                        return i;
                }
            }

            return -1;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            bool isNewBar = true;

            // The editor opens at this dialog's position with a default bar, and this dialog hides
            // while it is modal and shows again on either result.
            SpecJobColorBarDlg colorBarEditor = new SpecJobColorBarDlg(m_minPatchWidth_mm, m_minPatchHeight_mm, isNewBar);

            colorBarEditor.Left = this.Left;
            colorBarEditor.Top = this.Top;
            colorBarEditor.ColorBar = ChromaDatabase.GlobalChromaDatabase.CreateDefaultColorBar();
            colorBarEditor.LoadReportingMetricsFromAdmin(ChromaDatabase.GlobalChromaDatabase);

            Hide();
            if (colorBarEditor.ShowDialog(this) == DialogResult.OK)
            {
                // On OK the whole list is reloaded and the new bar is selected by its id through
                // the ColorBar setter.
                LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase);
                ColorBar = colorBarEditor.ColorBar;
            }

            Show();
        }

        private void delButton_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show(Strings.MessageBoxStrings.DeleteColorBar, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (res != DialogResult.OK) return;

            Cursor = Cursors.WaitCursor;
            // The id is read through the ColorBar getter, so a selected row is required; the
            // button and menu item are enabled only when one exists.
            int id = ColorBar.Id;

            // A locked bar is not deleted. After a successful delete the grid is reloaded, which
            // drops the selection.
            if (ChromaDatabase.GlobalChromaDatabase.GetColorBarLocked(id))
            {
                Cursor = Cursors.Default;
                MessageBox.Show(Strings.MessageBoxStrings.ColorBarLocked);
            }
            else if (!ChromaDatabase.GlobalChromaDatabase.DeleteColorBar(id))
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }
            else
            {
                LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase);
                Cursor = Cursors.Default;
            }
        }

        private void updateControls()
        {
            addButton.Enabled = true;
            // Delete, next and duplicate need a selected row; edit also needs the user's edit
            // right. The context menu items copy the button states.
            delButton.Enabled = gridView.SelectedRows.Count > 0;
            nextButton.Enabled = gridView.SelectedRows.Count > 0;
            editButton.Enabled = m_canEdit && gridView.SelectedRows.Count > 0;
            duplicateButton.Enabled = gridView.SelectedRows.Count > 0;

            addToolStripMenuItem.Enabled = addButton.Enabled;
            editToolStripMenuItem.Enabled = editButton.Enabled;
            deleteToolStripMenuItem.Enabled = delButton.Enabled;
            duplicateToolStripMenuItem.Enabled = duplicateButton.Enabled;

            nextButton.Enabled = gridView.SelectedRows.Count > 0;
            // On step two, unchecking every channel disables select, so at least one channel has
            // to stay checked.
            selectButton.Enabled = selectedColorCount > 0 ;

        }

        private void editButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            WaitDlg waitDlg = new WaitDlg();
            waitDlg.Show(this);
            waitDlg.Message = Strings.MasterLocalizationList.GettingColorBar;
            ColorBar colorBar = ColorBar;

            // The job's original bar cannot be edited once the job has scans; every other bar goes
            // on to the lock checks.
            if (m_origColorBarID != -1 && colorBar.Id == m_origColorBarID)
            {
                if (m_currentJobHasScanData) // we don't want them to change colorbars after getting scans
                {
                    Cursor = Cursors.Default;
                    waitDlg.Close();
                    MessageBox.Show(Strings.MessageBoxStrings.JobContainsScanData);
                    return;
                }
            }

            // A bar already locked is refused. Otherwise this dialog takes the lock before opening
            // the editor and releases it after the editor closes, whether or not the edit was
            // accepted.
            if (ChromaDatabase.GlobalChromaDatabase.GetColorBarLocked(colorBar.Id))
            {
                Cursor = Cursors.Default;
                waitDlg.Close();
                MessageBox.Show(Strings.MessageBoxStrings.ColorBarLocked);
            }
            else if (!ChromaDatabase.GlobalChromaDatabase.SetColorBarLocked(colorBar.Id, true))
            {
                Cursor = Cursors.Default;
                waitDlg.Close();
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }
            else
            {
                bool isNewBar = true;

                SpecJobColorBarDlg colorBarEditor = new SpecJobColorBarDlg(m_minPatchWidth_mm, m_minPatchHeight_mm, isNewBar);

                colorBarEditor.Left = this.Left;
                colorBarEditor.Top = this.Top;
                // The editor gets a fresh copy fetched from the database by id, not the object
                // stored in the grid row.
                colorBar = ChromaDatabase.GlobalChromaDatabase.SelectColorBar(colorBar.Id);
                colorBarEditor.ColorBar = colorBar;

                Cursor = Cursors.Default;
                waitDlg.Close();
                Hide();
                if (colorBarEditor.ShowDialog(this) == DialogResult.OK)
                {
                    LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase);

                    // The row is found again by the name the editor returned, since the list was
                    // rebuilt and the name may have changed.
                    int row = findRowIndexByNameInGridView(colorBarEditor.ColorBar.Name);
                    if (row != -1)
                    {
                        gridView.Rows[row].Selected = true;
                        gridView.FirstDisplayedScrollingRowIndex = row;
                    }
                }
                ChromaDatabase.GlobalChromaDatabase.SetColorBarLocked(colorBar.Id, false);

                Show();
            }
        }

        private void duplicateButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            WaitDlg waitDlg = new WaitDlg();
            waitDlg.Show(this);
            waitDlg.Message = Strings.MasterLocalizationList.Duplicating;

            // Copies the database version of the selected bar under a new unique name. AddColorBar
            // returns the new id, or -1 when it fails.
            ColorBar cbar = ChromaDatabase.GlobalChromaDatabase.SelectColorBar(ColorBar.Id);
            ColorBar newBar = new ColorBar(cbar);
            newBar.Name = createDuplicateColorBarName(newBar.Name);
            newBar.Id = ChromaDatabase.GlobalChromaDatabase.AddColorBar(newBar);
            if (newBar.Id == -1)
            {
                waitDlg.Close();
                Cursor = Cursors.Default;
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }

            // On success the new row is appended, selected and scrolled to without reloading the
            // list, so it stays at the end even when the grid is sorted.
            gridView.Rows.Add(createRow(newBar));
            gridView.Rows[gridView.RowCount - 1].Selected = true;
            gridView.Rows[gridView.RowCount - 1].ContextMenuStrip = contextMenuStrip1;
            gridView.FirstDisplayedScrollingRowIndex = gridView.RowCount - 1;
            waitDlg.Close();
            Cursor = Cursors.Default;
        }

        private string createDuplicateColorBarName(string name)
        {
            string newName = name;

            // A name that already contains the copy word loses its trailing digits and spaces, so
            // a copy of a numbered copy is numbered afresh.
            if (newName.Contains(" " + Strings.QueryStrings.Copy))
            {
                newName = newName.TrimEnd(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                newName = newName.Trim();
            }
            else
            {
                newName = newName + " " + Strings.QueryStrings.Copy;
            }

            // Worked example with the copy word being Copy: "Bar" becomes "Bar Copy"; if that name
            // is taken it becomes "Bar Copy 1", then "Bar Copy 2", and so on. Only names in the
            // grid are checked, so bars filtered out by patch size are not seen.
            int i = 0;
            while (true)
            {
                if (-1 == findRowIndexByNameInGridView(newName))
                {
                    break;
                }
                newName = newName.TrimEnd(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                newName = newName.Trim();
                newName += " ";
                newName += (++i).ToString();
            }

            return newName;
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            // Without color selection this button is the final select and closes the dialog with
            // OK.
            if (!m_allowColorSelection)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else
            {
                // The button is enabled only with a selected row. The bar is read straight from
                // the row here, because the checkboxes for the channel filter do not exist yet.
                ColorBar bar = (ColorBar)gridView[(int)GridColumn.obj, gridView.SelectedRows[0].Index].Value;
                ColorBar src = reverseCheckBox.Checked ? reversePatches(bar) : bar;

                // Every channel starts checked, so src needs no filtering to match what the
                // ColorBar getter will return.
                loadColorList(src);

                // E.g. bar "A" with 12 patches of 6.5 by 4 mm gives "A / 12 patches / 6.50 x 4.00
                // mm".
                string label = string.Format("{0:S} / {1:D} patches / {2:F2} x {3:F2} mm", src.Name, src.Patches.Length, Math.Round(src.PatchHeight, 2), Math.Round(src.PatchWidth, 2));
                colorBarLabel.Text = label;

                colorBarThumbnail1.SetColorBar(src);

                barInfoPanel.Show();
                barListPanel.Hide();

                updateControls();
            }
        }

        private ColorBar reversePatches(ColorBar inBar)
        {
            // Mirrors every row of patches left to right. With 2 rows of 3 patches, [0,1,2,3,4,5]
            // becomes [2,1,0,5,4,3]. Slots beyond NumPatchesDown × NumPatchesAcross stay null.
            Patch[] inPatches = new Patch[inBar.Patches.Length];
            int i = 0;

            for (int down = 0; down < inBar.NumPatchesDown; down++)
            {
                for (int across = 0; across < inBar.NumPatchesAcross; across++)
                {
                    if (i >= inPatches.Length) break;
                    int j = (down * inBar.NumPatchesAcross) + (inBar.NumPatchesAcross - 1 - across);
                    inPatches[i++] = inBar.Patches[j];
                }
            }

            // The copy gets the new patch order; the stored bar is not changed.
            ColorBar reversedBar = new ColorBar(inBar);
            reversedBar.Patches = inPatches;
            return reversedBar;
        }

        /// <summary>
        /// Each context menu item forwards to the matching button handler; updateControls keeps
        /// their Enabled states equal.
        /// </summary>
        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addButton_Click(addButton, e);
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            delButton_Click(delButton, e);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editButton_Click(editButton, e);
        }

        private void duplicateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            duplicateButton_Click(duplicateButton, e);
        }

        private void selectAllLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The flag keeps each checkbox from rebuilding the preview; one refresh follows the
            // loop. Every control in colorsPanel is a CheckBox made by loadColorList.
            m_isLoading = true;
            for (int i = 0; i < colorsPanel.Controls.Count; i++)
            {
                (colorsPanel.Controls[i] as CheckBox).Checked = true;
            }
            m_isLoading = false;

            colorList_CheckedChanged(null, null);
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            // The channel checkboxes stay in colorsPanel after going back, so the ColorBar getter
            // keeps filtering with them until nextButton rebuilds them for the newly selected bar.
            barListPanel.Show();
            barInfoPanel.Hide();
        }

        private void loadColorList(ColorBar cbar)
        {
            m_isLoading = true;
            // Builds one checkbox per color channel the bar uses, all checked and stacked down the
            // panel at y = i × (height + 6).
            colorsPanel.Controls.Clear();

            ColorCMYKPlusN.ColorType[] ctypes = cbar.FindColorChannels();

            for (int i = 0; i < ctypes.Length; i++)
            {
                CheckBox cb = new CheckBox();
                cb.Cursor = Cursors.Hand;
                cb.Margin = new Padding(8, 3, 8, 3);

                // The text is the enum name, which getSelectedColorTypes parses back, so it must
                // not be localized or reformatted.
                cb.Text = ctypes[i].ToString();
                cb.Checked = true;
                cb.Location = new Point(cb.Margin.Left, i * (cb.Height + cb.Margin.Vertical));
                cb.CheckedChanged += colorList_CheckedChanged;
                cb.Parent = colorsPanel;
            }
            m_isLoading = false;
        }

        private void colorList_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores changes made by code while the flag is set. Otherwise it rebuilds the result
            // through the ColorBar getter, so reversal and the channel filter both apply to the
            // label and the thumbnail.
            if (m_isLoading) return;

            var cbar = ColorBar;
            string label = string.Format("{0:S} / {1:D} patches / {2:F2} x {3:F2} mm", cbar.Name, cbar.Patches.Length, Math.Round(cbar.PatchHeight, 2), Math.Round(cbar.PatchWidth, 2));
            colorBarLabel.Text = label;
            colorBarThumbnail1.SetColorBar(cbar);

            updateControls();
        }

        private ColorCMYKPlusN.ColorType[] getSelectedColorTypes()
        {
            // Returns the types of the checked boxes whose text parses as a ColorType; text that
            // does not parse is skipped.
            List<ColorCMYKPlusN.ColorType> colorTypeList = new List<ColorCMYKPlusN.ColorType>();

            for (int i = 0; i < colorsPanel.Controls.Count; i++)
            {
                if ((colorsPanel.Controls[i] as CheckBox).Checked)
                {
                    ColorCMYKPlusN.ColorType type;
                    if (Enum.TryParse(colorsPanel.Controls[i].Text, out type))
                    {
                        colorTypeList.Add(type);
                    }
                }
            }

            return colorTypeList.ToArray();
        }

        private bool patchColorIsSelected(Patch patch)
        {
            // Marker, substrate, spacer and undefined patches are kept whatever is checked.
            if (patch.PatchType == PatchType.PATCH_TYPE_QRMARK) return true;
            if (patch.PatchType == PatchType.PATCH_TYPE_SUBSTRATE) return true;
            if (patch.PatchType == PatchType.PATCH_TYPE_SPACER) return true;
            if (patch.PatchType == PatchType.Undefined) return true;

            ColorCMYKPlusN.ColorType[] types = getSelectedColorTypes();
            switch (patch.ColorObject.GetColorType())
            {
                // An overprint is kept only when each component channel is checked, e.g. CM needs
                // both C and M, and every CMY tint needs C, M and Y. Any other color is kept when
                // its own type is checked.
                case ColorCMYKPlusN.ColorType.CM: return types.Contains(ColorCMYKPlusN.ColorType.C) && types.Contains(ColorCMYKPlusN.ColorType.M);
                case ColorCMYKPlusN.ColorType.MY: return types.Contains(ColorCMYKPlusN.ColorType.M) && types.Contains(ColorCMYKPlusN.ColorType.Y);
                case ColorCMYKPlusN.ColorType.CY: return types.Contains(ColorCMYKPlusN.ColorType.C) && types.Contains(ColorCMYKPlusN.ColorType.Y);
                case ColorCMYKPlusN.ColorType.CMY25:
                case ColorCMYKPlusN.ColorType.CMY50:
                case ColorCMYKPlusN.ColorType.CMY75:
                case ColorCMYKPlusN.ColorType.CMY: return types.Contains(ColorCMYKPlusN.ColorType.C) && types.Contains(ColorCMYKPlusN.ColorType.M) && types.Contains(ColorCMYKPlusN.ColorType.Y);
                default: return types.Contains(patch.ColorObject.GetColorType());
            }
        }

        private int selectedColorCount
        {
            get
            {
                int n = 0;
                for (int i = 0; i < colorsPanel.Controls.Count; i++)
                {
                    if ((colorsPanel.Controls[i] as CheckBox).Checked) n++;
                }

                return n;
            }
        }

        private ColorBar applySelectedColors(ColorBar cbar)
        {
            // With every channel checked (including 0 of 0) the input bar is returned as it is.
            m_leadingDistanceRemoved_mm = 0;

            if (selectedColorCount == colorsPanel.Controls.Count) return cbar;

            List<Patch> allPatches = new List<Patch>();

            for (int i = 0; i < cbar.Patches.Length; i++)
            {
                // A patch of an unchecked channel is replaced by a colorless patch of the same
                // size, so the positions of the remaining patches stay the same.
                if (!patchColorIsSelected(cbar.Patches[i]))
                {
                    Patch blank = new Patch((ColorObject)null);
                    blank.Width_mm = cbar.Patches[i].Width_mm;
                    blank.Height_mm = cbar.Patches[i].Height_mm;
                    allPatches.Add(blank);
                }
                else
                {
                    allPatches.Add(cbar.Patches[i]);
                }
            }

            // Both counts treat undefined and spacer patches as gaps, and both are taken before
            // anything is removed.
            int numLeadingGap = 0;
            for (int i = 0; i < allPatches.Count; i++)
            {
                if (allPatches[i].PatchType == PatchType.Undefined || allPatches[i].PatchType == PatchType.PATCH_TYPE_SPACER)
                    numLeadingGap++;
                else
                    break;
            }

            int numTrailingGap = 0;
            for (int i = allPatches.Count - 1; i >= 0; i--)
            {
                if (allPatches[i].PatchType == PatchType.Undefined || allPatches[i].PatchType == PatchType.PATCH_TYPE_SPACER)
                    numTrailingGap++;
                else
                    break;
            }

            // The leading gaps are removed and their widths summed; e.g. two leading 5 mm gaps
            // leave m_leadingDistanceRemoved_mm at 10.
            for (int i = numLeadingGap - 1; i >= 0; i--)
            {
                m_leadingDistanceRemoved_mm += allPatches[i].Width_mm;
                allPatches.RemoveAt(i);
            }

            // Trace for [gap, A, B, gap, gap]: 1 leading and 2 trailing gaps. Removing the first
            // leaves 4 patches, so the last index kept is max(0, 4 - 2 - 1) = 1, leaving [A, B]. A
            // bar made only of gaps ends up empty.
            int lastIndexToKeep = Math.Max(0, allPatches.Count - numTrailingGap - 1);
            for (int i = allPatches.Count - 1; i > lastIndexToKeep; i--)
                allPatches.RemoveAt(i);

            ColorBar outBar = new ColorBar(cbar);
            outBar.Patches = allPatches.ToArray();
            return outBar;
        }

        private void reverseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Reversal is applied inside the ColorBar getter, so it uses the same refresh as a
            // channel change.
            colorList_CheckedChanged(sender, e);
        }

    }
}
