/*
 * Drives the ink grid of the standards window: keyword search over color names, building export
 * payloads from grid rows, and copying the selected color between the grid and the details, fields
 * and compare panels. Column 0 holds the "#" number text, column 2 the name and column 10 the
 * ColorObject, and export and selection both order rows by the parsed "#" value rather than by row
 * position. m_selectedIndex links the grid to the panels, and edits made in the details panel are
 * written back into the grid before searching or exporting. Export picks a file writer by
 * extension, or sends a library or book to a spectro device.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls;
using telraLor.Strings;

namespace telraLor
{
    public partial class StandardsWindow : Form
    {
        #region Public Methods

        /// <summary>
        /// Replaces the stored ink corrections for the selected standard with those now held by the
        /// compare list. Corrections are matched by the standard's OrigId, so a color with no
        /// OrigId leaves m_bookInkCorrections as it is.
        /// </summary>
        private void updateInkCorrectionsFromColorCompare()
        {
            if (m_selectedIndex >= 0 && m_selectedIndex < this.inkGridView.RowCount)
            {
                ColorObject co = this.inkGridView[10, m_selectedIndex].Value as ColorObject;
                if (co.OrigId.HasValue)
                {
                    // Removing first keeps each standard's corrections from piling up when this
                    // runs more than once for the same standard.
                    m_bookInkCorrections.RemoveAll(ic => ic.StdOrigId == co.OrigId.Value);
                    m_bookInkCorrections.AddRange(this.colorCompareList1.InkCorrectionsForRef);
                }
            }
        }

        /// <summary>
        /// Scrolls so the selected row with the smallest grid index is the first one shown.
        /// </summary>
        private void scrollSelectionsIntoView()
        {
            if (this.inkGridView.SelectedRows.Count > 0)
            {
                int lowestRow = 100000;
                for (int i = 0; i < this.inkGridView.SelectedRows.Count; i++)
                {
                    lowestRow = Math.Min(lowestRow, this.inkGridView.SelectedRows[i].Index);
                }
                this.inkGridView.FirstDisplayedScrollingRowIndex = lowestRow;
            }
        }

        #region Search

        /// <summary>
        /// Typing restarts the search timer, so a search runs only after a pause. Clearing the box
        /// instead shows the placeholder label and resets the search right away.
        /// </summary>
        private void searchBox_TextChanged(object sender, EventArgs e)
        {
            if (searchTextBox.Text.Length > 0)
            {
                // Stop then Start restarts the interval, so each keystroke pushes the pending
                // search back by one full interval.
                m_textSearchTimer.Stop();
                m_textSearchTimer.Start();
                searchColorsLabel.Hide();
            }
            else
            {
                searchColorsLabel.Show();
                resetSearchButton.Hide();
                resetSearchButton_Click(sender, e);
            }
        }

        /// <summary>
        /// Enter runs the search at once instead of waiting for the timer, and the key is marked
        /// handled so it is not passed on to the text box.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                doSearch();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void textSearchTimer_Tick(object sender, EventArgs e)
        {
            // The timer fires once the user stops typing; doSearch stops it again so it does not
            // repeat.
            doSearch();
        }

        /// <summary>
        /// Filters the grid to rows whose name contains the trimmed keyword, ignoring case, then
        /// selects the first match and reloads the panels from it. A blank or whitespace-only
        /// keyword does nothing.
        /// </summary>
        private void doSearch()
        {
            // Stopping the timer here also cancels a pending tick when the search was started by
            // the Enter key.
            this.m_textSearchTimer.Stop();

            string keyword = this.searchTextBox.Text.Trim();
            if (keyword.Length < 1) return;

            Cursor c = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            // Pending edits from the details and compare panels are copied into the grid first,
            // because the grid rows are detached and re-added while the results are shown.
            updateInkGridViewFromColorDetails();
            updateInkGridViewFromColorCompare();

            m_isSearching = true;
            List<int> indexes = findAllInkGridViewColorsByKeyword(keyword, false);
            showTheseInkGridViewRows(indexes);
            m_isSearching = false;

            this.resetSearchButton.Show();

            m_isLoading = true;
            deselectAllRows();
            // Matches are collected in grid order, so the first result is the matching row with
            // the lowest index; with no match nothing is selected and the details panel is
            // cleared.
            int firstResult = indexes.Count > 0 ? indexes[0] : -1;
            if (firstResult != -1) this.inkGridView.Rows[firstResult].Selected = true;
            updateColorDetailsFromInkSelection(firstResult);
            // The compare and tag panels get -1, which makes them use the lowest-numbered selected
            // row.
            updateColorCompareFromInkSelection(-1);
            updateColorTagsFromInkSelection(-1);

            m_isLoading = false;

            this.Cursor = c;

            if (!this.searchTextBox.Focused) this.searchTextBox.Focus();
        }

        /// <summary>
        /// Hides every row whose index is not in rowIndexes by detaching all rows, setting Visible
        /// on each, and adding them back in the same order. Contains is a linear search, so the
        /// cost grows with rows times matches.
        /// </summary>
        private void showTheseInkGridViewRows(List<int> rowIndexes)
        {
            DataGridViewRow[] rows = new DataGridViewRow[this.inkGridView.RowCount];
            this.inkGridView.Rows.CopyTo(rows, 0);
            this.inkGridView.Rows.Clear();
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i].Visible = rowIndexes.Contains(i);
            }
            this.inkGridView.Rows.AddRange(rows);
        }

        private bool inkGridViewIsShowingSearchResults()
        {
            // True whenever at least one row is hidden, which after doSearch means a filter is
            // applied.
            return this.inkGridView.Rows.GetRowCount(DataGridViewElementStates.Visible) < this.inkGridView.RowCount;
        }

        /// <summary>
        /// Returns the indexes of rows whose displayed name in column 2 contains the keyword. When
        /// caseSensitive is false both sides are upper-cased, so "red" matches "Dark Red". An empty
        /// result means nothing matched.
        /// </summary>
        private List<int> findAllInkGridViewColorsByKeyword(string keyword, bool caseSensitive)
        {
            List<int> rows = new List<int>();
            for (int i = 0; i < this.inkGridView.RowCount; i++)
            {
                // FormattedValue is the text as the grid shows it, so the match follows the
                // displayed name.
                string name = (string)this.inkGridView[2, i].FormattedValue;
                if (!caseSensitive)
                {
                    name = name.ToUpper();
                    keyword = keyword.ToUpper();
                }
                if (name.Contains(keyword))
                {
                    rows.Add(i);
                }
            }
            return rows;
        }

        #endregion Search

        private void clearPreSearchInfo()
        {
            updateControls(false, false);
        }

        #endregion

        #region ColorBooks

        /// <summary>
        /// Builds a collection holding at most one library, from the selected rows or from all
        /// rows. When that library would have no measurements the collection is left empty, so
        /// callers check Count before using element 0.
        /// </summary>
        private Zalterix.ZalterixDevices.ColorLibraryCollection getColorLibraryCollection(bool selectionOnly, bool truncateColorNames = true)
        {
            // Copies the details panel's edits into the grid so the export includes the latest
            // changes.
            updateInkGridViewFromColorDetails();

            Zalterix.ZalterixDevices.ColorLibraryCollection coll = new Zalterix.ZalterixDevices.ColorLibraryCollection();
            if (selectionOnly)
            {
                Zalterix.ZalterixDevices.ColorLibrary libSelection = colorLibraryFromInkGridViewSelection(truncateColorNames);
                if (libSelection.Measurements.Count > 0) coll.Add(libSelection);
            }
            else
            {
                Zalterix.ZalterixDevices.ColorLibrary libAll = colorLibraryFromInkGridView(truncateColorNames);
                if (libAll.Measurements.Count > 0) coll.Add(libAll);
            }
            return coll;
        }

        /// <summary>
        /// Converts every grid row, hidden ones included, into a measurement ordered by the "#"
        /// column. A number that fails to parse counts as 0 and sorts first. The grid name is
        /// written back onto each ColorObject before it is converted.
        /// </summary>
        public Zalterix.ZalterixDevices.ColorLibrary colorLibraryFromInkGridView(bool truncateColorNames = true)
        {
            Zalterix.ZalterixDevices.ColorLibrary cLib = new Zalterix.ZalterixDevices.ColorLibrary();

            List<Tuple<int, int>> rowNumbersAndIds;
            rowNumbersAndIds = new List<Tuple<int, int>>();
            for (int i = 0; i < this.inkGridView.Rows.Count; i++)
            {
                int rowNumber;
                Int32.TryParse(((string)this.inkGridView[0, i].Value), out rowNumber);
                rowNumbersAndIds.Add(new Tuple<int, int>(i, rowNumber));
            }
            // OrderBy is stable, so rows with equal numbers keep their grid order.
            var uidOrder = rowNumbersAndIds.OrderBy(item => item.Item2);
            foreach (var uiIndexAndId in uidOrder)
            {
                int i = uiIndexAndId.Item1;
                ColorObject co = (ColorObject)this.inkGridView[10, i].Value;
                co.Name = this.inkGridView[2, i].Value.ToString();
                // Every measurement is created with the D50_2 condition and unknown illuminant and
                // observer.
                cLib.Measurements.Add(co.ToMeasurement(false, IlluminantType.Unknown, ObserverType.Unknown, MeasurementConditionType.D50_2));
            }
            return cLib;
        }

        /// <summary>
        /// Builds a ColorBook from the grid, or from the selected rows only, ordered by the "#"
        /// column. Rows whose column 10 holds no ColorObject are left out. The book's field-set
        /// array is a copy of m_bookFieldSetArray, so later changes to one do not resize the other.
        /// </summary>
        public Zalterix.Object.ColorBook colorBookFromInkGridView(bool onlySelected = false)
        {
            // The compare panel's state is written back into the grid first, so the book carries
            // its latest values.
            updateInkGridViewFromColorCompare();

            // Unlike the library export, when onlySelected is false hidden rows are included here
            // too.
            var rows = onlySelected ? this.inkGridView.SelectedRows.Cast<DataGridViewRow>() : this.inkGridView.Rows.Cast<DataGridViewRow>();
            Zalterix.Object.ColorBook cBook = new Zalterix.Object.ColorBook()
            {
                Name = this.colorBookNameTextBox.Text,
                ColorFieldSetArray = new ColorFieldSet[m_bookFieldSetArray.Length],
                IsColorantSet = this.SelectedBookIsColorantSet,
                PrintTechnology = m_printTechnology,
                AniloxVolume = m_aniloxVolume,
                AniloxVolumeUnits = m_aniloxVolumeUnits,
                Colors = rows.OrderBy(r => { int n; Int32.TryParse(r.Cells[0].Value as string, out n); return n; })       // order by "#" column
                             .Select(r => r.Cells).Select(cells => {
                                 ColorObject colorObject = cells[10].Value as ColorObject;
                                 if (colorObject == null)
                                     return null;
                                 colorObject.Name = cells[2].Value.ToString();
                                 // Red "#" text is set by updateInkGridViewFromColorDetails when
                                 // the details panel was dirty, so only edited colors are stamped
                                 // with the current user and time.
                                 if (cells[0].Style.ForeColor == Color.Red)  // add current user name and time stamp to contents of red cells
                                 {
                                     colorObject.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
                                     colorObject.LastModified = DateTime.Now;
                                 }
                                 return colorObject;
                             })
                             .Where(colorObject => colorObject != null)
                             .ToArray()
            };
            m_bookFieldSetArray.CopyTo(cBook.ColorFieldSetArray, 0);
            return cBook;
        }

        /// <summary>
        /// Like colorLibraryFromInkGridView but limited to selected rows that are visible, so rows
        /// hidden by a search are left out even if they are still selected.
        /// </summary>
        public Zalterix.ZalterixDevices.ColorLibrary colorLibraryFromInkGridViewSelection(bool truncateColorNames = true)
        {
            Zalterix.ZalterixDevices.ColorLibrary cLib = new Zalterix.ZalterixDevices.ColorLibrary();

            if (this.inkGridView.SelectedRows != null)
            {
                List<Tuple<int, int>> rowNumbersAndIds = new List<Tuple<int, int>>();
                for (int i = 0; i < this.inkGridView.SelectedRows.Count; i++)
                {
                    int rowIndex = this.inkGridView.SelectedRows[i].Index;
                    if (this.inkGridView.Rows[rowIndex].Visible)
                    {
                        int rowNumber;
                        Int32.TryParse(((string)this.inkGridView[0, rowIndex].Value), out rowNumber);
                        rowNumbersAndIds.Add(new Tuple<int, int>(rowIndex, rowNumber));
                    }
                }
                var uidOrder = rowNumbersAndIds.OrderBy(item => item.Item2);
                foreach (var uiIndexAndId in uidOrder)
                {
                    int i = uiIndexAndId.Item1;
                    ColorObject co = (ColorObject)this.inkGridView[10, i].Value;
                    co.Name = this.inkGridView[2, i].Value.ToString();
                    cLib.Measurements.Add(co.ToMeasurement(false, IlluminantType.Unknown, ObserverType.Unknown, MeasurementConditionType.D50_2));
                }
            }
            return cLib;
        }

        /// <summary>
        /// Loads the details, notes, user lines and color fields panels from one grid row: sel, or
        /// the lowest-numbered selected row when sel is -1. With no selection, every panel is
        /// cleared and m_selectedIndex becomes -1. The previous m_isLoading value is restored on
        /// every exit path.
        /// </summary>
        private void updateColorDetailsFromInkSelection(int sel = -1)
        {
            bool wasLoading = m_isLoading;
            m_isLoading = true;

            if (this.inkGridView.SelectedRows != null && this.inkGridView.SelectedRows.Count > 0 && this.inkGridView.Rows.Count > 0)
            {
                // firstSelectedInkGridRowIndex returns -1 when no selected "#" value parses, so a
                // valid "#" is expected on selected rows.
                m_selectedIndex = sel == -1 ? firstSelectedInkGridRowIndex() : sel;
                LockNotes = true;
                this.colorFieldsPanel1.Lock = true;

                ColorObject co = this.inkGridView[10, m_selectedIndex].Value as ColorObject;
                if (co == null)
                {
                    m_isLoading = wasLoading;
                    return;
                }

                this.colorDetailsView2.ColorObj = co;
                // The grid name overrides the name held in the ColorObject.
                this.colorDetailsView2.ColorObj.Name = this.inkGridView[2, m_selectedIndex].Value.ToString();

                DateTime? createdDate = null;
                DateTime? modifiedDate = null;
                // The created date prefers OrigDate over CreateDate.
                if (co.OrigDate.HasValue)
                    createdDate = co.OrigDate;
                else
                    createdDate = co.CreateDate;

                // The modified date is never shown earlier than the created date. For example,
                // with LastModified on the 1st and created on the 5th, the 5th is shown; with no
                // LastModified, the created date is used.
                if (co.LastModified.HasValue)
                {
                    if (createdDate.HasValue)
                        modifiedDate = DateTime.Compare(co.LastModified.Value, createdDate.Value) < 0 ? createdDate : co.LastModified;
                    else
                        modifiedDate = co.LastModified;
                }
                else
                {
                    modifiedDate = createdDate;
                }

                if (!string.IsNullOrEmpty(co.UserName)) this.lastModifiedUser.Text = co.UserName;
                else this.lastModifiedUser.Text = MasterLocalizationList.Unknown;
                if (modifiedDate.HasValue)
                {
                    this.lastModifiedUser.Text = this.lastModifiedUser.Text + "  " + MasterLocalizationList.On + "  " + modifiedDate.ToString();
                }

                if (!string.IsNullOrEmpty(co.CreateUserName)) this.createUser.Text = co.CreateUserName;
                else this.createUser.Text = MasterLocalizationList.Unknown;
                if (createdDate.HasValue)
                {
                    this.createUser.Text = this.createUser.Text + "  " + MasterLocalizationList.On + "  " + createdDate.ToString();
                }

                // Notes from the color are loaded only when the notes box is empty, so text
                // already in the box is kept.
                if (this.stdNotes.Text == "")
                {
                    if (!string.IsNullOrEmpty(co.Notes))
                    {
                        this.stdNotes.Text = co.Notes;
                    }
                }

                bool hasNoOrigDate = !co.OrigDate.HasValue;
                // Field sets added by the merger are looked up only for colors that carry an
                // OrigId; others pass null.
                List<int> addedFieldSets = co.OrigId.HasValue ? m_colorBookMerger.FindAddedColorFieldSets(co.OrigId.Value) : null;
                this.colorFieldsPanel1.LoadFields(m_bookFieldSetArray, co.ColorFieldSetArray, null, addedFieldSets, hasNoOrigDate);
            }
            else
            {
                m_selectedIndex = -1;
                this.colorDetailsView2.ColorObj = null;
                this.stdNotes.Text = "";
                this.lastModifiedUser.Text = "";
                this.createUser.Text = "";
                this.colorFieldsPanel1.LoadFields(null, null, null, null, false);
            }

            m_isLoading = wasLoading;
        }

        /// <summary>
        /// Sets the compare list's reference color to the chosen row and gives it the stored
        /// corrections for that standard. A color without OrigId uses -1 as its key, so it only
        /// picks up corrections whose StdOrigId is -1.
        /// </summary>
        private void updateColorCompareFromInkSelection(int sel = -1)
        {
            bool wasLoading = m_isLoading;
            m_isLoading = true;

            if (this.inkGridView.SelectedRows != null && this.inkGridView.SelectedRows.Count > 0 && this.inkGridView.Rows.Count > 0)
            {
                m_selectedIndex = sel == -1 ? firstSelectedInkGridRowIndex() : sel;
                ColorObject co = this.inkGridView[10, m_selectedIndex].Value as ColorObject;
                if (co == null)
                {
                    m_isLoading = wasLoading;
                    return;
                }
                co.Name = (string)this.inkGridView[2, m_selectedIndex].Value;
                this.colorCompareList1.Ref = co;
                int stdOrigId = co.OrigId.HasValue ? co.OrigId.Value : -1;
                this.colorCompareList1.InkCorrectionsForRef = m_bookInkCorrections.FindAll(ic => ic.StdOrigId == stdOrigId);
            }
            else
            {
                m_selectedIndex = -1;
                this.colorCompareList1.Ref = null;
                this.colorCompareList1.InkCorrectionsForRef.Clear();
            }

            m_isLoading = wasLoading;
        }

        /// <summary>
        /// Returns the grid index of the selected row with the smallest parsed "#" value, ignoring
        /// rows whose "#" does not parse. For example, selected rows numbered 4 and 2 give the
        /// index of the row numbered 2. With no parsable selection the result is -1.
        /// </summary>
        private int firstSelectedInkGridRowIndex()
        {
            int firstIndex = -1;
            int lowestNumber = int.MaxValue;
            if (this.inkGridView.SelectedRows.Count > 0)
            {
                for (int i = 0; i < this.inkGridView.SelectedRows.Count; i++)
                {
                    int rowIndex = this.inkGridView.SelectedRows[i].Index;
                    int number;
                    if (int.TryParse(this.inkGridView[0, rowIndex].Value as string, out number))
                    {
                        if (number < lowestNumber)
                        {
                            lowestNumber = number;
                            firstIndex = rowIndex;
                        }
                    }
                }
            }
            return firstIndex;
        }

        /// <summary>
        /// Renumbers the "#" column as 1..n while keeping the current relative order. For example,
        /// rows 0, 1 and 2 holding "3", "7" and "5" become "1", "3" and "2". Unparsable numbers
        /// count as 0, so those rows move to the front. The parameters are not read here.
        /// </summary>
        private void updateInkGridViewColorNumbers(int lowestIndex = 0, bool useLowestIndex = false)
        {
            List<Tuple<int, int>> rowNumbersAndIds = new List<Tuple<int, int>>();
            for (int i = 0; i < this.inkGridView.RowCount; i++)
            {
                int rowNumber;
                Int32.TryParse(((string)this.inkGridView[0, i].Value), out rowNumber);
                rowNumbersAndIds.Add(new Tuple<int, int>(i, rowNumber));
            }
            Tuple<int, int>[] ordered = rowNumbersAndIds.OrderBy(item => item.Item2).ToArray();

            int number = 1;
            for (int i = 0; i < ordered.Length; i++)
            {
                int rowIndex = ordered[i].Item1;
                this.inkGridView.Rows[rowIndex].Cells[0].Value = number.ToString();
                number++;
            }
        }

        /// <summary>
        /// Writes the details panel's color back into the selected grid row. The grid's name,
        /// users, dates and object type are copied onto the details color, so those grid values
        /// win; the field sets come from the fields panel. It returns early when nothing is
        /// selected or either color is missing.
        /// </summary>
        private void updateInkGridViewFromColorDetails()
        {
            if (m_selectedIndex == -1) return;

            ColorObject detailsColor = this.colorDetailsView2.ColorObj;
            if (detailsColor == null) return;

            ColorObject gridColor = this.inkGridView[10, m_selectedIndex].Value as ColorObject;
            if (gridColor == null) return;

            m_isLoading = true;

            detailsColor.ColorFieldSetArray = this.colorFieldsPanel1.FieldSets;
            detailsColor.Name = gridColor.Name;
            detailsColor.UserName = gridColor.UserName;
            detailsColor.CreateUserName = gridColor.CreateUserName;
            detailsColor.LastModified = gridColor.LastModified;
            detailsColor.OrigDate = gridColor.OrigDate;
            detailsColor.ObjectType = gridColor.ObjectType;

            this.inkGridView[10, m_selectedIndex].Value = detailsColor;
            // The swatch in column 1 keeps the same color when the row is selected.
            this.inkGridView[1, m_selectedIndex].Style.BackColor = detailsColor.GetColor();
            this.inkGridView[1, m_selectedIndex].Style.SelectionBackColor = this.inkGridView[1, m_selectedIndex].Style.BackColor;
            refreshInkGridViewIcons(m_selectedIndex);

            // A dirty edit marks the "#" cell bold red and records the color in the merger's local
            // change list. colorBookFromInkGridView later stamps the user and time on colors
            // marked this way.
            if (this.colorDetailsView2.IsDirty)
            {
                Font boldFont = new Font(this.inkGridView.DefaultCellStyle.Font, FontStyle.Bold);
                this.inkGridView[0, m_selectedIndex].Style.Font = boldFont;
                this.inkGridView[0, m_selectedIndex].Style.ForeColor = Color.Red;
                this.inkGridView[0, m_selectedIndex].Style.SelectionForeColor = Color.Red;
                m_colorBookMerger.AddColorToLocalChangeList(detailsColor);
            }

            m_isLoading = false;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void saveAsButton_Click(object sender, EventArgs e)
        {
            if (saveToSelectedColorBook())
            {
                LockNotes = true;
                this.colorFieldsPanel1.Lock = true;
                updateControls(false, false);
            }

            this.moduleTitle.Focus();  // focus somewhere else so cellValidating handler doesn't kick in unexpectedly
        }

        private void saveColorBookToDb()
        {
            saveToSelectedColorBook();
            updateControls(false, false);
        }

        /// <summary>
        /// Returns false when closing should be stopped. When tab 1 is shown, the decision is left
        /// to that tab's own control. Otherwise, unsaved changes bring up a Yes/No/Cancel prompt:
        /// Cancel, or a failed save after Yes, keeps the window open, and No drops the compare
        /// list. On every path that allows closing, the book node is deselected.
        /// </summary>
        public bool prepareClose()
        {
            if (tabBar1.SelectedIndex == 1) //pantone
            {
                if (pantoneLiveStandards1.prepareClose()) return true;
                else return false;
            }

            if (IsDirty()) // User has modified the data
            {
                ColorBranchTreeNode tnode = getSelectedCBTN();
                if (tnode != null)
                {
                    DialogResult result = MessageBox.Show(this, MessageBoxStrings.TheColorBook + " " + tnode.Name +  " " +
                        MessageBoxStrings.HasBeenModified, MessageBoxStrings.Warning,
                                                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        bool saved = saveToSelectedColorBook();
                        updateControls(false, false);
                        if (!saved) return false;
                    }
                    else if (result == DialogResult.No)
                    {
                        colorCompareList1.Clear();
                    }

                }
            }
            setSelectedColorBookTN(null);
            return true;
        }

        /// <summary>
        /// Matches groups by Id only, so two different objects with the same Id count as found.
        /// </summary>
        private bool isGroupInArray(Zalterix.Object.Group[] groups, Zalterix.Object.Group item)
        {
            bool found = false;
            foreach (Zalterix.Object.Group g in groups)
            {
                if (g.Id == item.Id)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Shows the export dialog with the book name and the counts of all and selected colors,
        /// then sends the choice on. A file is checked first; a spectro target goes to the
        /// connected spectro device if it is connected, and otherwise to the TD service device.
        /// Cancelling the dialog returns false.
        /// </summary>
        private bool askUserToExport()
        {
            bool ret = false;

            showMessageIfEmptyInkName();
            

            ExportColorBookDlg dlg = new ExportColorBookDlg(false);
            
            int numAllColors = this.inkGridView.RowCount;
            TreeNode tNode = getSelectedColorBookTN();
            if (tNode != null)
                dlg.ColorBookName = tNode.Text;
            dlg.NumAllColors = Int32.Parse(numAllColors.ToString());

            int numSelectedColors = 0;
            if (this.inkGridView.SelectedRows != null) numSelectedColors = this.inkGridView.SelectedRows.Count;
            dlg.NumSelectedColors = Int32.Parse(numSelectedColors.ToString());

            if (dlg.ShowDialog(this) != DialogResult.OK) return ret;

            if (dlg.SaveToFile) return askUserToSaveToFile(dlg.SaveSelectionOnly, dlg.ColorBookName);
            else if (dlg.SaveToSpectro && Zalterix.DradeVio.KonicaSpectro.GlobalKonicaSpectro.IsConnected) return askUserToSaveToKonicaSpectro(dlg.SaveSelectionOnly, dlg.ColorBookName);
            else if (dlg.SaveToSpectro) return askUserToSaveToSpectroDens(dlg.SaveSelectionOnly, dlg.ColorBookName);

            return ret;
        }

        /// <summary>
        /// Resets the window to having no book: it clears the selection, field sets, merger lists,
        /// grid rows, search text, in-memory list and both correction lists.
        /// </summary>
        private void unloadColorBook()
        {
            setSelectedColorBookTN(null);
            m_selectedIndex = -1;
            m_bookFieldSetArray = new ColorFieldSet[0];
            m_colorBookMerger.ClearLocalLists();
            this.inkGridView.Rows.Clear();
            this.searchTextBox.Text = "";
            this.clearPreSearchInfo();
            updateInMemoryColorList();
            m_bookInkCorrections.Clear();
            m_bookOrigInkCorrections.Clear();
        }

        /// <summary>
        /// Stores a library on the device through the TD service. A stored library with the same
        /// name, found by its position in the semicolon-separated name list, is deleted first. The
        /// measurement condition is D50_2 when the library has none, the only one when there is
        /// one, and a user choice when there are several; cancelling that choice returns false.
        /// Success means the reply is as long as the XML sent; any other reply is kept in
        /// m_lastSpectroDensError.
        /// </summary>
        private bool saveColorLibToSpectroDens(Zalterix.ZalterixDevices.ColorLibrary clib)
        {
            bool ret = false;

            //Check if SpectroDens already has Library stored
            string tdLibStorage = Zalterix.Devices.TDService.GlobalTDService.GetProperty("LibStorageColorBookNames");
            string[] libStorageList = tdLibStorage.Split(';');
            int numExist = -1;
            for (int i = 0; i < libStorageList.Length; i++)
            {
                if (libStorageList[i] == clib.Name)
                {
                    numExist = i;
                    break;
                }
            }

            if (numExist != -1)
            {
                Zalterix.Devices.TDService.GlobalTDService.SetProperty("DeleteLibStorage", numExist.ToString());
            }

            MeasurementConditionType mct = MeasurementConditionType.D50_2;
            List<MeasurementConditionType> mcList = getListMeasurementConditions(clib);
            if (mcList.Count == 1)
            {
                mct = mcList[0];
            }

            if (mcList.Count > 1)
            {
                MeasurementConditionSelectionDlg mcs = new MeasurementConditionSelectionDlg(mcList, null);

                if (mcs.ShowDialog() == DialogResult.OK)
                {
                    mct = mcs.SelectedDeviceIllumination;
                }
                else
                {
                    return false;
                }
            }

            string libStorage = Zalterix.Object.ColorLib.ColorLibraryToXML(clib,mct);
            string reply = Zalterix.Devices.TDService.GlobalTDService.SetProperty("AddLibStorage", libStorage);
            ret = (reply.Length == libStorage.Length);
            m_lastSpectroDensError = ret ? "" : reply;

            return ret;
        }

        /// <summary>
        /// Sends the book to the connected spectro device, using each color's GetRef31 values and
        /// skipping colors that return null. A book with no such colors, or any exception, gives
        /// false and the error message.
        /// </summary>
        private bool saveColorBookToKonicaSpectro(Zalterix.Object.ColorBook cbook)
        {
            bool ret = false;
            try
            {
                List<Tuple<string, double[]>> measurements = new List<Tuple<string, double[]>>();

                foreach (ColorObject colorObj in cbook.Colors)
                {
                    double[] lab = colorObj.GetRef31();
                    if (lab != null)
                    {
                        measurements.Add(new Tuple<string, double[]>(colorObj.Name, lab));
                    }
                }

                if (measurements.Count() == 0) throw new Exception("Color book has no colors with spectral data");

                Zalterix.DradeVio.KonicaColorBook kcbook = new Zalterix.DradeVio.KonicaColorBook(cbook.Name, measurements);
                Zalterix.DradeVio.KonicaSpectro.GlobalKonicaSpectro.SaveColorBooks(kcbook, out ret);
                if (!ret) m_lastSpectroDensError = Zalterix.DradeVio.KonicaSpectro.GlobalKonicaSpectro.LastError;
            }
            catch (Exception ex)
            {
                m_lastSpectroDensError = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns each distinct measurement condition in the library, in the order first seen; an
        /// empty library gives an empty list.
        /// </summary>
        public List<MeasurementConditionType> getListMeasurementConditions(Zalterix.ZalterixDevices.ColorLibrary clib)
        {
            List<MeasurementConditionType> mcs = new List<MeasurementConditionType>();

            if (clib.Measurements.Count > 0)
            {
                for (int x = 0; x < clib.Measurements.Count; x++)
                {
                    if (!isInList(mcs, clib.Measurements[x].MeasurementCondition))
                    {
                        mcs.Add(clib.Measurements[x].MeasurementCondition);
                    }
                }
            }
            return mcs;
        }

        public bool isInList(List<MeasurementConditionType> mcList, MeasurementConditionType meaCon)
        {
            for (int i = 0; i < mcList.Count; i++)
            {
                if (mcList[i] == meaCon) return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the libraries to filePath in the format chosen by its extension, compared
        /// case-insensitively; an unknown extension writes nothing and returns false. The first
        /// library is renamed to the file name without its extension. The .zip and .tkcs formats
        /// rebuild a ColorBook from the grid instead of using clibs, so they carry field sets and
        /// user stamps.
        /// </summary>
        private bool saveColorLib(Zalterix.ZalterixDevices.ColorLibraryCollection clibs, string filePath, string fTypes, int fTypeIndex, bool selectionOnly)
        {
            bool ret = false;

            clibs[0].Name = System.IO.Path.GetFileNameWithoutExtension(filePath);

            string generator = string.Format(MessageBoxStrings.VBy, AppInfo.Product, AppInfo.Version, AppInfo.Company);
            
            switch (System.IO.Path.GetExtension(filePath).ToLowerInvariant())
            {
                case ".cxf":
                    string[] versions = fTypes.Split('|');
                    // fTypes is a dialog filter of description|pattern pairs, and fTypeIndex is
                    // 1-based, so the description for index 2 is element 2. A description
                    // containing CxF3 picks the CxF3 writer; any other picks the older converter.
                    if (versions[(fTypeIndex - 1) * 2].Contains("CxF3"))
                    {
                        SelmeRia.CXF3File cxf3File = new SelmeRia.CXF3File(clibs);
                        cxf3File.Save(filePath, generator);
                    }
                    else
                    {
                        SelmeRia.CXFFile cxfFile = SelmeRia.Converters.ColorLibraryCollectionToCXFConverter.Instance.Convert(clibs);
                        cxfFile.Save(filePath);
                    }
                    ret = true;
                    break;

                case ".mif":
                    SelmeRia.MIFFile mif = new SelmeRia.MIFFile(clibs);
                    mif.Save(filePath);
                    ret = true;
                    break;

                case ".tcb":
                    SelmeRia.TCBFile tcb = new SelmeRia.TCBFile(clibs);
                    // When ink names would be cut to the format's limit the user is asked first,
                    // with No as the default button; answering No writes nothing and returns
                    // false.
                    if (tcb.HasTruncatedInkNames)
                    {
                        DialogResult dr = MessageBox.Show(string.Format(MessageBoxStrings.InksTruncated, SelmeRia.TCBFile.MaxInkNameCharacters), MessageBoxStrings.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                        if (dr == DialogResult.Yes)
                        {
                            tcb.Save(filePath);
                            ret = true;
                        }
                    }
                    else
                    {
                        tcb.Save(filePath);
                        ret = true;
                    }
                    break;

                case ".csv":
                    SelmeRia.CSVFile csv = new SelmeRia.CSVFile(clibs);
                    csv.Save(filePath);
                    ret = true;
                    break;

                case ".ink":
                    SelmeRia.INKFile ink = new SelmeRia.INKFile(clibs);
                    ink.Save(filePath);
                    ret = true;
                    break;

                case ".txt":
                    SelmeRia.CGATSFile cgats = new SelmeRia.CGATSFile(clibs);
                    cgats.Save(filePath);
                    ret = true;
                    break;

                case ".pqx":
                    SelmeRia.PQXFile pqx = new SelmeRia.PQXFile();
                    SelmeRia.PQXInfo info = new SelmeRia.PQXInfo();
                    // The info block gets today's UTC date and a fresh GUID each time it is saved.
                    info.Date = DateTime.UtcNow.ToString("yyyy-MM-dd");
                    info.Id = System.Guid.NewGuid().ToString();
                    pqx.PQXInfo = info;

                    pqx.CxFSampleData = new SelmeRia.CXF3File(clibs);
                    pqx.Save(filePath, generator);
                    ret = true;
                    break;

                case ".zip":
                    Zalterix.Object.ColorBook bookToZip = colorBookFromInkGridView(selectionOnly);
                    ret = Zalterix.Proxy.ColorBookProxy.WriteBookToZipFile(bookToZip, filePath);
                    break;

                case ".tkcs":
                    Zalterix.Object.ColorBook colorBook = colorBookFromInkGridView(selectionOnly);
                    SelmeRia.TKCSFile tkcsFile = SelmeRia.Converters.ColorBookToTKCSFileConverter.Instance.Convert(colorBook);
                    tkcsFile.ToFile(filePath);
                    ret = true;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Exports the chosen colors to the TD service device under fileName and reports the result
        /// in a message box. It returns false when there is nothing to export, when the user
        /// rejects name truncation, or when storing fails.
        /// </summary>
        private bool askUserToSaveToSpectroDens(bool selectionOnly, string fileName)
        {
            bool ret = false;

            Zalterix.ZalterixDevices.ColorLibraryCollection lc = getColorLibraryCollection(selectionOnly);
            if (lc.Count == 0) return ret;

            // A measurement's name is its Info bytes read as UTF-8, or its Name when Info is empty
            // or starts with a zero byte; truncation is needed when any such name is longer than
            // the ink-name limit.
            bool needsTruncation = lc[0].Measurements.Cast<Zalterix.ZalterixDevices.SDMeasurement>().Any(m => (m.Info.Length == 0 || m.Info[0] == 0 ? m.Name : Encoding.UTF8.GetString(m.Info)).Length > SelmeRia.TCBFile.MaxInkNameCharacters);

            if (needsTruncation)
            {
                string msg = string.Format(MessageBoxStrings.ColorNamesTruncated, SelmeRia.TCBFile.MaxInkNameCharacters);
                DialogResult dr = MessageBox.Show(this, msg, MessageBoxStrings.Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (dr != DialogResult.OK) return ret;
            }

            this.Cursor = Cursors.WaitCursor;

            // The library is named after the dialog's name, which is the name the device uses for
            // the replace-by-name check.
            lc[0].Name = fileName;

            ret = saveColorLibToSpectroDens(lc[0]);

            this.Cursor = Cursors.Default;

            string msgstr = ret ? string.Format(MessageBoxStrings.SuccessfullySavedtoSpectro, fileName) : string.Format(MessageBoxStrings.ErrorSavingtoSpectro,fileName,m_lastSpectroDensError);

            MessageBox.Show(msgstr);

            return ret;
        }
        #endregion
    }
}
