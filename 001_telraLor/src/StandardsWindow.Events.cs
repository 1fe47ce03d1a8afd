/*
 * Event handlers and helpers for a colour-standards form: a tree of libraries and books drives a
 * grid (inkGridView) whose rows each carry a number in column 0, a swatch colour in column 1, a
 * name in column 2 and the standard's ColorObject in column 10. Most handlers change grid rows,
 * then call updateInMemoryColorList and updateControls so that the detail, compare and tag panels
 * follow the grid. Flags such as m_isDeleting, m_isSearching, m_isLoading and LockNotes are set
 * around operations so that other handlers can tell what is in progress. Switching to and from the
 * live standards tab saves or discards that tab's edits and reloads the tree books it changed.
 * Book OrigIds can be updated from a two-column CSV, and selected grid rows can be exported to CSV
 * in grid-number order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Devices;
using Zalterix.Object;
using Zalterix.Object.Notification.Teams;
using DaldaVex.Extensions.CopyProperties;
using telraLor.ChromaStandards;
using telraLor.Common.SmartInk;
using Color = System.Drawing.Color;

namespace telraLor
{
    public partial class StandardsWindow : Form
    {
        #region Support Functions

        /// <summary>
        /// Applies each tuple (old name, new colour, merge flag) in turn. If the new name is absent
        /// or names the same row, the old row is overwritten in place. If the new name is on
        /// another row, the old row is removed and, when the flag is set, deep copies of its field
        /// sets are added to that other row. Example: replacing "Red" with a colour named "Blue"
        /// while "Blue" is already a row drops the "Red" row and keeps the existing "Blue"
        /// ColorObject.
        /// </summary>
        void replaceColorsInInkGridView(List<Tuple<string, ColorObject, bool>> colorsToReplace)
        {
            bool currentRowIsDeleted = false;
            // Captured once, before any rows are removed, so that it can be compared with the rows
            // rewritten in place.
            int selectedRowIndex = inkGridView.SelectedRows.Count > 0 ? inkGridView.SelectedRows[0].Index : -1;

            for (int j = 0; j < colorsToReplace.Count; j++)
            {
                string oldName = colorsToReplace[j].Item1;
                ColorObject newColor = colorsToReplace[j].Item2;
                bool writeOverExistingColor = colorsToReplace[j].Item3;

                // Both names are looked up again on every pass, so rows removed by earlier tuples
                // never leave a stale index behind.
                int oldRow = findColorByName(oldName);
                if (oldRow == -1)
                {
                    continue; // skip the row if oldName is not found in the inkgridview. 
                }

                //find out if newColor.Name exists in the inkGridView already
                int newRow = findColorByName(newColor.Name);

                // Example: replacing "Red" with a colour also named "Red" gives newRow == oldRow,
                // so the row keeps its place and only its contents change.
                if (newRow == -1 || newRow == oldRow)
                {
                    //then just change out the values in the grid view cell
                    ColorObject oldColor = inkGridView[10, oldRow].Value as ColorObject;
                    if (writeOverExistingColor)
                    {
                        //newcolor receives the same fieldsets as the original color
                        newColor.ColorFieldSetArray = oldColor?.ColorFieldSetArray?.ToArray() ?? Array.Empty<ColorFieldSet>();
                    }
                    if (newColor.ObjectType == ColorObjectType.Undefined) newColor.ObjectType = ColorObjectType.Standard;   // a colour read from a file replaces as the standard it is stored as
                    inkGridView[2, oldRow].Value = newColor.Name ?? string.Empty;                           // change name
                    inkGridView[10, oldRow].Value = newColor;                                               // change colorObject
                    inkGridView[1, oldRow].Style.BackColor = newColor.GetColor();                           // change the color
                    inkGridView[1, oldRow].Style.SelectionBackColor = inkGridView[1, oldRow].Style.BackColor;            // change the color
                    refreshInkGridViewIcons(oldRow);                                                        // change icons in source and verified columns

                    // The details panels show the selected row, so they must be reset after the
                    // loop once that row's colour has been swapped out.
                    if (oldRow == selectedRowIndex)
                        currentRowIsDeleted = true;
                }
                else
                {
                    // The tuple's newColor object is not stored in this branch; only the row that
                    // already has the new name survives.
                    if (writeOverExistingColor)
                    {
                        //then add the fieldsets of the replaced color to the existing color:
                        ColorObject oldColorObjVal = inkGridView[10, oldRow].Value as ColorObject;
                        ColorObject newColorObjVal = inkGridView[10, newRow].Value as ColorObject;

                        if (newColorObjVal != null)
                        {
                            // The field sets are appended after the existing ones. Each set and
                            // each of its ColorFields is copied into a fresh object, so the
                            // surviving colour shares no field object with the removed row's
                            // colour.
                            newColorObjVal.ColorFieldSetArray = newColorObjVal.ColorFieldSetArray
                                .Concat((oldColorObjVal?.ColorFieldSetArray?.ToArray() ?? Array.Empty<ColorFieldSet>()).Select(colorFieldSet =>
                                {
                                    ColorFieldSet copy = colorFieldSet.CopyPropertiesTo(new ColorFieldSet(), false);
                                    copy.ColorFields = colorFieldSet.ColorFields.Select(cf => cf.CopyPropertiesTo(new ColorField(), false)).ToArray();
                                    return copy;
                                })).ToArray();
                        }
                    }

                    inkGridView.Rows.RemoveAt(oldRow);                                              // delete the replaced row
                }
            }

            // Rebuilt once after all replacements, not per tuple.
            updateInMemoryColorList();

            if (currentRowIsDeleted)
            {
                // the details panel shows the details of the current row,
                // in the event that we replace that current row, 
                // update controls to show details of no row index
                updateColorDetailsFromInkSelection(-1);
                updateColorCompareFromInkSelection(-1);
                updateColorTagsFromInkSelection(-1);
            }
        }


        /// <summary>
        /// Scans Application.OpenForms and compares each Form.Name with string.Equals, which is
        /// ordinal and case-sensitive. Returns false if no open form matches, including when no
        /// forms are open.
        /// </summary>
        private bool isWindowOpen(string windowName)
        {
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if (Application.OpenForms[i].Name.Equals(windowName)) {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Appends the colour as the last row, makes it the only selected row and scrolls it into
        /// view. Search info is then cleared, and the notes and colour-field panels are locked.
        /// </summary>
        private void addRow(ColorObject colorObj)
        {
            appendInkGridView(colorObj);
            deselectAllRows();
            inkGridView.Rows[inkGridView.RowCount - 1].Selected = true;
            inkGridView.FirstDisplayedCell = inkGridView[0, inkGridView.RowCount - 1];
            clearPreSearchInfo();
            // The LockNotes setter already calls updateControls, but colorFieldsPanel1 is locked
            // only afterwards, so the final updateControls call is the one that sees both locks.
            LockNotes = true;
            colorFieldsPanel1.Lock = true;
            updateControls(false, false);

        }

        #endregion // Support Functions


        #region Buttons and Menuitems


        /// <summary>
        /// Runs the instrument checks only when a spectro-densitometer is connected, the service
        /// connection is up and global preferences exist; otherwise instrumentIsOk stays true and
        /// adding proceeds. The calibration check runs only if the tolerance agreement passes and
        /// the preferences allow a calibration interval.
        /// </summary>
        private void addColorButton_Click(object sender, EventArgs e)
        {
            bool instrumentIsOk = true;

            if (TDService.GlobalTDService.IsSpectroDensConnected && TDService.GlobalTDService.TDServiceConnection().Connected && m_globalPrefs != null)
            {
                //instrument connected, check tolerances and calibration
                Cursor = Cursors.WaitCursor;
                // Filled by the agreement check but not read in this handler.
                bool usingDefaults = false;
                if (!InstrumentUtils.CheckInstrumentAgreementWithGlobalPrefs(m_globalPrefs, true, out usingDefaults))
                {
                    instrumentIsOk = false;
                }
                else if (m_globalPrefs.AllowCalibrationInterval)
                {
                    // If the connection has dropped by now, the calibration check is skipped and
                    // the instrument still counts as OK.
                    if (TDService.GlobalTDService.TDServiceConnection().Connected) //need to check this again because a call to the server can cause loss of connection
                    {
                        if (!InstrumentUtils.CheckInstrumentCalibration(m_globalPrefs))
                        {
                            instrumentIsOk = false;
                        }
                    }
                }
            }

            if (instrumentIsOk)
            {
                //Changed "Average" to "Add" for this dialog since we can add non-average colors, too
                StandardsAverageDlg dlg = new StandardsAverageDlg();
                GUITools.AdjustFormSizeToFitInsideScreen(this, dlg);

                // Cup sizes and weight units are loaded only for colorant-set books; other books
                // leave the dialog's defaults.
                if (this.SelectedBookIsColorantSet)
                {
                    dlg.CupSizes = ChromaDatabase.GlobalChromaDatabase.SelectSmartInkCupSizes();
                    dlg.CupWeightUnits = ChromaDatabase.GlobalChromaDatabase.SelectSmartInkStandardWeightUnits();
                }
                dlg.ColorObj = createNewColorObj();
                dlg.ColorIsInk = SelectedBookIsColorantSet;
                dlg.UsedNameList = getStdNamesExcept(-1);  // We're adding a new color, so no name to leave out, get the entire list.

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The row is added and the interaction recorded only when the dialog returns
                    // OK.
                    addRow(dlg.ColorObj);
                    ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(UserInteraction.Types.STANDARDS_CREATE_COLOR);
                }
            }

            // Reached whether the instrument check failed, the dialog was cancelled or a colour
            // was added, so the button and cursor are always restored.
            addColorButton.Enabled = true;
            Cursor = Cursors.Default;
        }

        private void deleteColorButton_Click(object sender, EventArgs e)
        {
            // Raised for the whole deletion so that grid events fired by row removal can recognise
            // it; it is lowered before focus moves away.
            m_isDeleting = true;
            if (inkGridView.SelectedRows != null)
            {
                Cursor = Cursors.WaitCursor;
                // Indexes are copied out first because SelectedRows changes as rows are removed.
                int[] rowIndexes = new int[inkGridView.SelectedRows.Count];
                for (int i = 0; i < inkGridView.SelectedRows.Count; i++)
                {
                    rowIndexes[i] = inkGridView.SelectedRows[i].Index;
                }
                deleteColors(rowIndexes);
                Cursor = Cursors.Default;
            }
            m_isDeleting = false;
            moduleTitle.Focus();  // needed to force the control to commit changes before continuing.
        }


        /// <summary>
        /// Sorts the indexes ascending, keeps the smallest one for renumbering, then removes rows
        /// from the highest index down. Example: [5, 2, 8] sorts to [2, 5, 8] and rows 8, 5, 2 are
        /// removed in that order; removing row 2 first would move the old row 5 to index 4.
        /// </summary>
        private void deleteColors(int[] rowIndexes)
        {
            Array.Sort(rowIndexes);
            int firstIndex = rowIndexes[0];

            // Delete in reverse order so indexes do not move
            for (int i = rowIndexes.Length - 1; i >= 0; i--)
            {
                // Only cells that actually hold a ColorObject are put on the merger's local delete
                // list, and this is done before the row disappears.
                if (inkGridView[10,rowIndexes[i]].Value is ColorObject)
                    m_colorBookMerger.AddColorToLocalDeleteList((ColorObject)inkGridView[10,rowIndexes[i]].Value);
                inkGridView.Rows.RemoveAt(rowIndexes[i]);
            }

            // Numbering restarts at the first deleted position, since rows above it did not move.
            updateInkGridViewColorNumbers(firstIndex, true);

            // The deleted rows may have included the shown one, so the details, compare and tag
            // panels are all reset to "no row".
            updateColorDetailsFromInkSelection(-1);
            updateColorCompareFromInkSelection(-1);
            updateColorTagsFromInkSelection(-1);
            clearPreSearchInfo();
            updateControls(false, false);
            updateInMemoryColorList();
        }


        /// <summary>
        /// Returns null when m_selectedIndex is outside 0..RowCount-1, or when column 10 of that
        /// row does not hold a ColorObject.
        /// </summary>
        ColorObject selectedColor()
        {
            if (m_selectedIndex < 0 || m_selectedIndex >= inkGridView.RowCount)
                return null;
            else
            {
                return (inkGridView[10, m_selectedIndex].Value as ColorObject);
            }
        }


        /// <summary>
        /// Copies the ColorObject at m_selectedIndex through its copy constructor, gives it a name
        /// unused in the grid, and stamps the current database user as both creator and last
        /// editor, with the local time as the modification time.
        /// </summary>
        void duplicateColorButton_Click(object sender, EventArgs e)
        {
            string origName = inkGridView[2, m_selectedIndex].Value as string;
            string newName = RetrieveUniqueColorNameForInkGridView(origName);

            ColorObject newColorObj = new ColorObject((inkGridView[10, m_selectedIndex].Value as ColorObject));
            newColorObj.Name = newName;
            newColorObj.CreateUserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
            newColorObj.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
            newColorObj.LastModified = DateTime.Now;

            // An index equal to RowCount places the copy after the last row.
            int newRow = inkGridView.RowCount;
            InkGridViewInsertColorItem(newRow, newName, newColorObj, false);

            moduleTitle.Focus();  // needed to force the control to commit changes before continuing.
        }



        /// <summary>
        /// The setter swaps the lock icon and sets the tooltip to the action a click would perform
        /// (Unlock while locked, Lock while unlocked). Every set calls updateControls.
        /// </summary>
        private bool LockNotes
        {
            get => m_lockNotes;
            set
            {
                m_lockNotes = value;
                lockNoteButton.Image = m_lockNotes ? Properties.Resources.lucide_lock : Properties.Resources.lucide_lock_open;
                toolTip1.SetToolTip(lockNoteButton, m_lockNotes ? Strings.MasterLocalizationList.Unlock : Strings.MasterLocalizationList.Lock);
                updateControls(false, false);
            }
        }
        
        /// <summary>
        /// Toggles the lock. If the service is connected, m_mc, m_illum and m_obs are refreshed
        /// from its current measurement condition, illuminant and observer; otherwise the previous
        /// values are kept.
        /// </summary>
        private void lockNoteButton_Click(object sender, EventArgs e)
        {
            LockNotes = !LockNotes;

            if (TDService.GlobalTDService.TDServiceConnection().Connected)
            {
                m_mc = TDService.GlobalTDService.GetMeasurementCondition();
                m_illum = TDService.GlobalTDService.GetIlluminant();
                m_obs = TDService.GlobalTDService.GetObserver();
            }
                      
            updateControls(false, false);

            moduleTitle.Focus();  // needed to force the control to commit changes before continuing.
        }


        private void colorTreeView_Click(object sender, EventArgs e)
        {
            // Only clicks on library nodes refresh the properties dialog; book and colour nodes
            // are ignored.
            if (colorTreeView.SelectedNode != null && isLibraryNode(colorTreeView.SelectedNode))
            {
                updatePropertiesDlg(colorTreeView.SelectedNode);
            }
        }


        /// <summary>
        /// Ignored while m_isLoading is set. If the compare list already has samples and the
        /// details view's measurement condition (compared as trimmed text) differs from the list's,
        /// the user must confirm. Cancel reverts the details view to the list's condition and
        /// stops; OK empties the compare list. The grid is then updated from both panels.
        /// </summary>
        private void colorDetailsView2_DataChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            if (colorCompareList1.ExistingSampleNames.Count > 0)
            {
                if (colorDetailsView2.MeasurementConditionValue.ToString().Trim() != colorCompareList1.MeasurementConditionValue.ToString().Trim())
                {   // We can't "Re-set" the measure Condition once a sample results from a particular condition.
                    DialogResult result = MessageBox.Show(Strings.MasterLocalizationList.ExistSmplUseDiffMeaCondMsg, "", MessageBoxButtons.OKCancel);
                    if (result == DialogResult.Cancel)
                    {
                        colorDetailsView2.RevertMeasurementConditionValue(colorCompareList1.MeasurementConditionValue);
                        return;
                    }
                    colorCompareList1.Clear();
                }
            }

            updateInkGridViewFromColorDetails();
            updateInkGridViewFromColorCompare();
            updateControls(false, false);
        }


        private void showDeltaEDetailsButton_Click(object sender, EventArgs e)
        {
            // The button text doubles as the view state: showDeltaEDetails sets it to the
            // localized "hide" text, so a match means the details view is showing.
            if (showDeltaEDetailsButton.Text == Strings.MasterLocalizationList.HideDeltaEDetails)
            {
                hideDeltaEDetails();
            }
            else
            {
                showDeltaEDetails();
            }
        }


        private void showDeltaEDetails()
        {
            // The browser, book and library panels are hidden so that the delta E view is the only
            // one in that area; the graphs are resized after it becomes visible.
            rootBrowserPanel.Hide();
            bookPanel.Hide();
            libraryListPanel.Hide();
            deltaEDetailsView.Show();
            deltaEDetailsView.BringToFront();
            deltaEDetailsView.ResizeGraphs();
            showDeltaEDetailsButton.Text = Strings.MasterLocalizationList.HideDeltaEDetails;
            updateControls(false, false);
        }


        private void hideDeltaEDetails()
        {
            // Returns to the workbench view that matches the currently selected tree node.
            updateSelectedWorkbenchView(colorTreeView.SelectedNode);
            updateControls(false, false);
        }


        /// <summary>
        /// Returns false only when the live tab's book has edits and the user picks Cancel. Yes
        /// saves and clears the dirty flag; No clears it without saving. In every other case, the
        /// live entry is removed from the library list and the tree books that the tab changed are
        /// reloaded.
        /// </summary>
        private bool isOkayToLeavePantoneLiveTab()
        {
            // Before leaving PantoneLIVE check if we modify the current selected book. If yes ask the user if he wants to save the changes before leaving.
            //
            if (pantoneLiveStandards1.IsDirtyBook)
            {
                //Do you want to Save the book ...... ?
                DialogResult result = MessageBox.Show(string.Format(Strings.MessageStrings.SaveBeforeExit, pantoneLiveStandards1.SelectedColorBookName), string.Format(Strings.MessageStrings.MessageBoxWarningTag), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                if (result == DialogResult.No)
                {
                    pantoneLiveStandards1.MakeNotDirty();
                }
                if (result == DialogResult.Yes)
                {
                    pantoneLiveStandards1.SaveSelectedColorBook();
                    pantoneLiveStandards1.MakeNotDirty();
                }
                if (result == DialogResult.Cancel)
                {
                    return false;
                }
            }

            ChromaDatabase.GlobalChromaDatabase.RemovePlFromColorLibraryList();
            if (pantoneLiveStandards1.BooksToReload != null && pantoneLiveStandards1.BooksToReload.Count > 0)
            {
                // Tree expansion and selection are saved before the reload and restored after it,
                // because reloadBooks rewrites book nodes.
                saveTreeState();

                for (int i = 0; i < pantoneLiveStandards1.BooksToReload.Count; i++)
                {
                    reloadBooks(i);
                }

                restoreTreeState();
                // Cleared so that the same books are not reloaded on the next tab switch.
                pantoneLiveStandards1.BooksToReload.Clear();
            }

            return true;
        }


        /// <summary>
        /// Runs three steps in order and stops at the first failure: the live entry is added to the
        /// library list (on failure, LastError is shown), the login is checked, and then the tab's
        /// data is loaded.
        /// </summary>
        private bool isOkayToLeaveStandardsTab()
        {
            // Here we fetch PLBook data and load the PantoneLIVE standards
            if (!ChromaDatabase.GlobalChromaDatabase.AddPLToColorLibraryList())
            {
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                return false;
            }
            if (!PantoneLIVELogin.CheckPantoneLIVELogin(this))
                return false;

            Cursor = Cursors.WaitCursor;
            // The wait dialog is shown modeless around LoadData, which runs on the UI thread, and
            // is closed as soon as loading returns.
            WaitDlg wait = new WaitDlg();
            wait.Show(this);
            wait.Message = Strings.MasterLocalizationList.LoadingPLStandardsMsg;
            pantoneLiveStandards1.LoadData();
            wait.Close();
            Cursor = Cursors.Default;

            return true;
        }


        /// <summary>
        /// Reload color libraries that are PantoneLIVE books modified in PantoneLIVE tab
        /// 
        /// </summary>
        /// <param name="i">index of array pantoneLiveStandards1.BooksToReload</param>
        void reloadBooks(int i)
        {
            // Finds the library holding the book by Id, then walks the tree at three levels: root
            // nodes, library nodes whose text equals the library name, and book nodes whose
            // ColorBranchTreeNode book has the same name as the reloaded book. A matching node is
            // rebuilt. If it is also the selected node, the grid and the working book state are
            // refilled from it.
            ColorLibrary colorLibrary = ChromaDatabase.GlobalChromaDatabase.FindColorLibraryContainingColorBook(pantoneLiveStandards1.BooksToReload[i].Id);

            foreach (TreeNode colorLib in colorTreeView.Nodes)
            {
                foreach (TreeNode libNode in colorLib.Nodes)
                {
                    if (colorLibrary.Name != libNode.Text)
                    {
                        continue;
                    }

                    foreach (TreeNode treenode in libNode.Nodes)
                    {
                        ColorBranchTreeNode colorBookTag = treenode.Tag as ColorBranchTreeNode;

                        // Nodes whose tag has no book (non-book branches) are skipped.
                        if (colorBookTag.CBook == null)
                            continue;

                        if (colorBookTag.CBook.Name == pantoneLiveStandards1.BooksToReload[i].Name)
                        {
                            if (colorLibrary.Name == treenode.Parent.Text)
                                updateColorBookNode(treenode, pantoneLiveStandards1.BooksToReload[i]);

                            if (treenode.IsSelected)
                            {
                                // Setting RowCount to 0 removes every row before the refill from
                                // the node's children.
                                inkGridView.RowCount = 0; // clear the old values
                                foreach (TreeNode node in treenode.Nodes)
                                {
                                    appendInkGridView(node);
                                }
                                sortInkGridView();

                                if (inkGridView.RowCount > 0)
                                    inkGridView.Rows[inkGridView.RowCount - 1].Selected = true;
                                m_origColorBook = pantoneLiveStandards1.BooksToReload[i];

                                // Initialize editable (current) list of fieldsets for this book so that we can edit and insert rows that don't conflict with what the user opened
                                // note: copy since this object is a reference type
                                m_bookFieldSetArray = new ColorFieldSet[m_origColorBook.ColorFieldSetArray.Length];
                                m_origColorBook.ColorFieldSetArray.CopyTo(m_bookFieldSetArray, 0);
                                // Ink corrections are fetched for the reloaded book's Id, so they
                                // match m_origColorBook.
                                m_bookInkCorrections = ChromaDatabase.GlobalChromaDatabase.InkCorrectionsForBook(m_origColorBook.Id);
                            }
                        }
                    }
                }
            }
        }

        private void resetSearchButton_Click(object sender, EventArgs e)
        {
            // Rows are copied out, the grid is cleared, each row is made visible and all are added
            // back. m_isSearching stays raised throughout, so handlers fired by Clear and AddRange
            // can tell this is a search reset.
            Cursor = Cursors.WaitCursor;
            m_isSearching = true;
            DataGridViewRow[] rows = new DataGridViewRow[inkGridView.RowCount];
            // The copy has to happen before Clear, which empties the collection the rows came
            // from.
            inkGridView.Rows.CopyTo(rows, 0);
            inkGridView.Rows.Clear();
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i].Visible = true;
            }
            inkGridView.Rows.AddRange(rows);
            searchTextBox.Text = "";
            searchColorsLabel.Show();
            clearPreSearchInfo();

            // With an empty grid nothing is selected or scrolled; otherwise only the first row is
            // selected and shown at the top.
            if (inkGridView.RowCount > 0)
            {
                deselectAllRows();
                inkGridView.Rows[0].Selected = true;
                inkGridView.FirstDisplayedScrollingRowIndex = 0;
            }

            m_isSearching = false;
            Cursor = Cursors.Default;
            updateControls(false, false);
        }


        ///
        /// This event sits on the Standards Tab, 
        ///
        private void StandardsWindow_VisibleChanged(object sender, EventArgs e)
        {
            //Unset the Standards window's respondant module for ease updating paper manually
            colorCompareList1.Paper = null;
            // Runs on every visibility change, both showing and hiding, and both clears the
            // compare list's paper and updates the search view.
            standardsSearchPanel1.UpdateSearchViewOnStandardsWinExit();
        }

        private void StandardsWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Unset the Standards window's respondant module for ease updating paper manually
            colorCompareList1.Paper = null;
        }

        #endregion  //Buttons and Menuitems

        #region New csv function

        ///
        /// Returns the number of ColorObjs in colorBook that have a new or re-valued OrigId
        ///
        /// csvFilePath is to a CSV File header describes: Name, OrigId
        /// 
        private int fixColorBookOrigIDs(string csvFilePath, ColorBook colorBook)
        {
            // Returns how many colours got a different OrigId. Example: the CSV has "Red,12" and
            // the book's Red has OrigId 7, so it becomes 12 and the count is 1. Had it already
            // been 12, nothing would be counted; colours not named in the CSV are left alone.
            List<Tuple<string, int>> nameOrigIdList = nameOrigIdListFromCSV(csvFilePath);

            // An empty CSV list leaves the book untouched.
            if (nameOrigIdList.Count == 0)
                return 0;

            int countChanged = 0;
            for (int i = 0; i < colorBook.Colors.Length; i++)
            {
                int origId = findOrigIdByName(nameOrigIdList, colorBook.Colors[i].Name);
                // -1 is the "name not found" value, so a CSV OrigId of -1 is never applied.
                if (origId != -1)
                {
                    if (colorBook.Colors[i].OrigId != origId)
                    {
                        colorBook.Colors[i].OrigId = origId;
                        countChanged++;
                    }
                }
            }
            return countChanged;
        }
        /// <summary>
        /// Linear search using case-sensitive ==; the first entry with the name wins, so later
        /// duplicates in the CSV are ignored.
        /// </summary>
        private int findOrigIdByName(List<Tuple<string, int>> list, string name)
        {
            foreach (var nameAndId in list)
            {
                if (nameAndId.Item1 == name)
                    return nameAndId.Item2;
            }
            return -1;
        }

        /// <summary>
        /// Skips the header line, then reads "name,number" lines until end of file. Reading stops
        /// at the first line without a comma (fewer than two fields), and the rest of the file is
        /// ignored; fields after the second are dropped. Example: "Cyan,42" gives ("Cyan", 42). A
        /// non-numeric second field makes int.Parse throw, which reaches the caller.
        /// </summary>
        private List<Tuple<string, int>> nameOrigIdListFromCSV(string csvFilePath)
        {
            List<Tuple<string, int>> list = new List<Tuple<string, int>>();
            using (StreamReader sr = new StreamReader(csvFilePath))
            {
                sr.ReadLine();  // skip first line
                while (true)
                {
                    string line = sr.ReadLine();
                    if (line == null)
                        break;
                    string[] fields = line.Split(',');
                    if (fields.Length < 2) // if the number of commas are different then you have your old-standard csv file.
                        break;
                    string name = fields[0];
                    int origId = int.Parse(fields[1]);
                    list.Add(new Tuple<string, int>(name, origId));
                }
                sr.Close();
            }
            return list;
        }

        private void exportToCsv(SearchResult[] selectedResults, Dictionary<string, bool> options)
        {
            int len = selectedResults.Length;
            // With more than one result, the suggested file name is built from the count; with
            // one, from that colour's name.
            string fileName = len > 1 ? FileExportUtilities.GetPath(len, ".csv") : FileExportUtilities.GetPath(selectedResults[0].ColorObj.Name, ".csv");
            
            // The file is written only when the save dialog is confirmed, and with the possibly
            // edited fileName it returns.
            if (GUITools.ShowSaveCSVFileDialog(this, ref fileName))
            {
                saveToCSVFile(fileName, options, selectedResults);
            }
        }

        /// <summary>
        /// Any exception from building or saving the CSV is shown as a message box; the cursor is
        /// reset on both paths.
        /// </summary>
        private void saveToCSVFile(string fileName, Dictionary<string, bool> options, SearchResult[] selectedResults)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                var swatchPairs = getColorObjectBookPairs(selectedResults);
               //Write the pairs (Colorobj, ColorBook) to the csvFile
                StandardColorCsvFile csvFile = new StandardColorCsvFile(swatchPairs);
                csvFile.Save(fileName, options);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Pairs are produced in the same order as the search results, which fixes the row order in
        /// the CSV.
        /// </summary>
        private List<Tuple<ColorObject, ColorBook>> getColorObjectBookPairs(SearchResult[] searchResults)
        {
            List<Tuple<ColorObject, ColorBook>> pairs = new List<Tuple<ColorObject, ColorBook>>();
            foreach (SearchResult result in searchResults)
            {
                var newColor = result.ColorObj;
                var newBook = result.ColorBook;
                pairs.Add( new Tuple< ColorObject, ColorBook>( newColor, newBook ));
            }
            return pairs;
        }
        #endregion

        #region Context Menu functions


        private void exportToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // With exactly one selected row, that row's column-2 name is the default file name;
            // with none or several, a fixed default is used.
            if (inkGridView.SelectedRows.Count == 1)
            {
                string name = (string)inkGridView[2, inkGridView.SelectedRows[0].Index].Value;
                askUserToSaveToFile(true, name);
            }
            else
            {
                askUserToSaveToFile(true, "New Colors");
            }
        }


        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            deleteColorButton_Click(sender, e);
        }

        private void duplicateToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            duplicateColorButton_Click(sender, e);
        }

        #endregion // context menu

        private void stdNotes_TextChanged(object sender, EventArgs e)
        {

        }

        private void clearAllSearchButton_Click(object sender, EventArgs e)
        {
            standardsSearchPanel1.ClearEntirePanel();
        }

        private void exportToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception in the whole export, including the options dialog, ends in one
                // generic error message.
                ExportStandardsAsCsvOptionsDlg dlg = new ExportStandardsAsCsvOptionsDlg();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ColorBranchTreeNode node = getSelectedCBTN();
                    ColorBook book = colorBookFromInkGridView(false);

                    // Exporting requires a selected book node and a book built from the grid.
                    if (node == null || node.Type != NodeType.ColorBook || book == null)
                    {
                        MessageBox.Show(Strings.MessageBoxStrings.CannotExportCSV);
                        return;
                    }

                    // Creates a list of Tuple of Ints. Int 1 represents the original Materials tab row number, Int 2 holds the int value of the row number in the
                    // first column.
                    var orderedList = new List<Tuple<int, int>>();
                    for (int i = 0; i < inkGridView.SelectedRows.Count; i++)
                    {
                        var index = inkGridView.SelectedRows[i].Index;
                        // Rows hidden by a search are skipped even when selected.
                        if (inkGridView.Rows[index].Visible)
                        {
                            // A number that does not parse becomes 0, so such rows sort first.
                            // Example: selected indexes 4 and 1 with numbers "7" and "3" give
                            // (4,7) and (1,3), which are then ordered (1,3), (4,7).
                            int.TryParse((string) inkGridView[0, index].Value, out int rowNumber);
                            orderedList.Add(new Tuple<int, int>(index, rowNumber));
                        }
                    }

                    // Sorts the list  by comparing the numbers in the first column. Creates a SearchResult list in this ordering to feed to the CSV exporter.
                    var ordered = orderedList.OrderBy(item => item.Item2);
                    var searchResults = new List<SearchResult>();
                    foreach (var col in ordered)
                    {
                        var index = col.Item1;
                        var obj = (ColorObject) inkGridView[10, index].Value;
                        // Writes the grid's name back onto the ColorObject stored in the cell, so
                        // the export uses the name shown in the grid.
                        obj.Name = inkGridView[2, index].Value.ToString();
                        SearchResult res = default(SearchResult);
                        res.ColorObj = obj;
                        res.ColorBook = book;
                        searchResults.Add(res);
                    }

                    exportToCsv(searchResults.ToArray(), dlg.FilterList);
                }
            }
            catch
            {
                MessageBox.Show(Strings.MessageBoxStrings.ErrorExportCSV);
            }
        }


        /// <summary>
        /// Every row whose ColorObject is a Substrate becomes Undefined and has its column-6 icon
        /// cleared, so no row is marked as substrate afterwards.
        /// </summary>
        private void clearAllColorsAsSubstrate()
        {
            for (int i = 0; i < inkGridView.RowCount; i++)
            {
                var colorObj = inkGridView[10, i].Value as ColorObject;
                if (colorObj.ObjectType == ColorObjectType.Substrate)
                {
                    colorObj.ObjectType = ColorObjectType.Undefined;
                    inkGridView[10, i].Value = colorObj;
                    inkGridView[6, i].Value = Properties.Resources.empty;
                }
            }
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // used when user right clicks.
            int index = inkGridView.SelectedRows.Count > 0 ? inkGridView.SelectedRows[0].Index : -1;
            showStandardsAverageDlg(index);
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Works only when a book node is selected; otherwise it returns before the dialog is
        /// shown. After OK, the book's colours are replaced with the dialog's inks and the grid is
        /// sorted by number. Each row's validated flag and icon are then copied from the book
        /// colour at the same position.
        /// </summary>
        private void validateButton_Click(object sender, EventArgs e)
        {
            ColorantSetValidationDlg dlg = new ColorantSetValidationDlg();
            dlg.SubmitColorantSetVerificationForReview += new EventHandler<ColorantSetValidationAlertArgs>(DlgOnSubmitColorantSetVerificationForReview);
            
            var node = getSelectedCBTN();
            if (node == null || node.Type != NodeType.ColorBook)
                return;

            dlg.LoadBaseInks(node.CBook.Colors);
            if( dlg.ShowDialog(this) != DialogResult.OK )
                return;
            
            // the user saved data, update tha grid
            node.CBook.Colors = dlg.GetBaseInks();

            // The loop below pairs grid row i with Colors[i], so the grid must be in ascending
            // number order matching the array returned by GetBaseInks.
            inkGridView.Sort( inkGridView.Columns[(int)InkColumn.Num], ListSortDirection.Ascending );

            // update the validation state of every row
            for(int index = 0; index < inkGridView.RowCount; index++)
            {
                var colorObject = inkGridView[10,index].Value as ColorObject;

                colorObject.IsValidated = node.CBook.Colors[index].IsValidated;

                inkGridView[10,index].Value = colorObject;
                inkGridView[(int)InkColumn.IsVerified,index].Value = colorObject.IsValidated ? Properties.Resources.lucide_circle_check : Properties.Resources.empty;
            }
        }

        ///
        ///     Saves validations to acct portal
        ///
        private void DlgOnSubmitColorantSetVerificationForReview(object sender, ColorantSetValidationAlertArgs args)
        {
            // Resolves the selected library Id to an entry in the library list. If none matches,
            // no alert is sent; otherwise the library and colorant-set names are filled in before
            // the alert is pushed.
            var libraryId = SelectedLibraryId();

            // Despite its name, this holds the ColorLibrary object or null.
            var libraryName = ChromaDatabase.GlobalChromaDatabase.ColorLibraryList.FirstOrDefault(lib => lib.Id == libraryId);

            if (libraryName == null)
                return;

            args.LibraryName = libraryName.Name;
            args.ColorantSetName = this.SelectedColorBookName;
            ChromaDatabase.GlobalChromaDatabase.PushSmartInkColorantSetValidationAlert(args);
        }

        private void generateSpectralDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            colorDetailsView2.ShowGenerateSpectralDataDlg();
        }


        /// <summary>
        /// Property bag for one grid row: the number and name texts, the standard's ColorObject,
        /// its display Color and a HasChange flag.
        /// </summary>
        private class InMemoryColorRow
        {
            public string Num { get; set; }
            public string Name { get; set; }

            public ColorObject standardObject { get; set; }
            public Color color { get; set; }

            public bool HasChange { get; set; }
        }


        /// <summary>
        /// Grid column positions. The literal indexes used above (0, 1, 2, 6, 7, 10) are Num, Ref,
        /// Name, IsClear, IsVerified and Ink.
        /// </summary>
        private enum InkColumn : int
        {
            Num = 0,
            Ref = 1,
            Name = 2,
            NoSpectral = 3,
            Note = 4,
            Samples = 5,
            IsClear = 6,
            IsVerified = 7,
            Source = 8,
            deltaE = 9,
            Ink = 10,
        }
    }
}
