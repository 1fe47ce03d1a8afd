using Zalterix;
using Zalterix.Object;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using telraLor.Properties;
using DaldaVex.OmniConnect;
using telraLor.Strings;
using Zalterix.Vision.Data;
using Zalterix.ProductRegistration.Data;
using Zalterix.BarCode;
using Zalterix.Proxy;
using System.Net.Http;
using DaldaVex.WinformsReactivity;
using Zalterix.DradeVio;
using System.Security.Permissions;

namespace telraLor
{
    /// <summary>
    /// Standards Window in ChromaQA. This display's all the ColorBooks (standards) you(the client)
    /// has in the database.
    /// </summary>
    public partial class StandardsWindow : Form
    {
        #region Edit Books Book Properties

        /// <summary>
        /// Handler for painting the cells of the ink/standards grid view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InkGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // A cell is being painted. We generally paint cells ourselves so
            // we don't want the control to paint the default way.

            // Handled property to true to indicate to the control that the cell has been
            // painted and it doesn't have to try painting it on its own.
            e.Handled = true;

            // if we are painting the header we do some special things, like paint
            // bottom border and the top and bottom border around the Color cell. If not
            // we paint the same as we would normally.
            Point pt1, pt2;
            if (e.RowIndex < 0)
            {
                e.Paint(e.ClipBounds, e.PaintParts);
                // paint bottom border
                pt1 = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
                pt2 = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(Utilities.GrayOutlinePen, pt1, pt2);
                // paint bottom and top border around color cell
                if (e.ColumnIndex > 0)
                {
                    pt1 = new Point(e.CellBounds.Left, e.CellBounds.Top);
                    pt2 = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
                    e.Graphics.DrawLine(Utilities.GrayOutlinePen, pt1, pt2);
                }
            }
            else
            {
                if (e.ColumnIndex == 1) // Color column
                {
                    // paint the grid view background
                    SolidBrush backgroundBrush = new SolidBrush(inkGridView.BackgroundColor);
                    e.Graphics.FillRectangle(backgroundBrush, e.CellBounds);
                    // paint the inside of the color cell
                    Rectangle insideRect = e.CellBounds;
                    insideRect.Inflate(0, -2);
                    SolidBrush cellBackgroundBrush = new SolidBrush(e.CellStyle.BackColor);
                    e.Graphics.FillRectangle(cellBackgroundBrush, insideRect);
                }
                else
                {
                    e.Paint(e.ClipBounds, e.PaintParts);
                }
                // paint bottom border
                pt1 = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
                pt2 = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(Utilities.GrayOutlinePen, pt1, pt2);
            }
        }


        /// <summary>
        /// Methods inside here handle the edit pencil in around the L*a*b's and 
        /// show a new dialog used to edit the drawdown (xy)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorDetailsView2_EditClicked(object sender, EventArgs e)
        {
            if (inkGridView.SelectedRows.Count > 0)
                showStandardsAverageDlg(inkGridView.SelectedRows[0].Index);
        }

        private List<string> getStdNamesExcept(int exceptIndex)
        {
            List<string> usedNames = new List<string>();
            for (int i = 0; i < inkGridView.RowCount; i++)
            {
                if (i == exceptIndex) continue;
                usedNames.Add((inkGridView[2, i].Value as string));
            }
            return usedNames;
        }

        /// <summary>
        /// Shows the standards average dialog when the user hits enter
        /// on a cell in the standards ggid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InkGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (editToolStripMenuItem.Enabled)
            {
                showStandardsAverageDlg(e.RowIndex);
            }
        }

        /// <summary>
        /// Display a dialog where the user can edit the ACES or Labs for the standard.
        /// User can enter the image size or sheet size for a colorant set, or DataColor/X-Rite -1, 0, 1 for graphics absolute.
        /// </summary>
        /// <param name="rowIndex"></param>
        private void showStandardsAverageDlg(int rowIndex)
        {
            if (rowIndex == -1) // no selection
                return;

            StandardsAverageDlg dlg = new StandardsAverageDlg();

            if (SelectedBookIsColorantSet)
            {
                dlg.CupSizes = ChromaDatabase.GlobalChromaDatabase.SelectSmartInkCupSizes();
                dlg.CupWeightUnits = ChromaDatabase.GlobalChromaDatabase.SelectSmartInkStandardWeightUnits(false);
            }

            dlg.ColorObj = inkGridView[10, rowIndex].Value as ColorObject;
            dlg.ColorIsInk = SelectedBookIsColorantSet;
            dlg.UsedNameList = getStdNamesExcept(rowIndex);

            GUITools.AdjustFormSizeToFitInsideScreen(this, dlg);

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                ColorObject rgo = dlg.ColorObj;

                inkGridView[10, rowIndex].Value = rgo;   // so we know name
                inkGridView[2, rowIndex].Value = rgo.Name;
                inkGridView[1, rowIndex].Style.BackColor = rgo.GetColor();
                inkGridView[1, rowIndex].Style.SelectionBackColor = inkGridView[1, m_selectedIndex].Style.BackColor;

                m_colorBookMerger.AddColorToLocalChangeList(rgo);

                colorDetailsView2.InkName = rgo.Name;
                updateColorDetailsFromInkSelection();
                updateColorCompareFromInkSelection();

                updateInMemoryColorList();
            }
        }

        /// <summary>
        /// standard resize methods to resize the graph to sthe window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardsWindow_Resize(object sender, EventArgs e)
        {
            deltaEDetailsView.ResizeGraphs();
        }
        #endregion
        /// <summary>
        /// Property to get and set a flag to indicate if the selected book is a
        /// Smart Ink colorant set.
        /// </summary>
        private bool SelectedBookIsColorantSet
        {
            get { return _selectedBookIsColorantSet; }
            set
            {
                if (_selectedBookIsColorantSet == value) return;
                _selectedBookIsColorantSet = value;
                if (m_isLoading) return;    // this check needs to occur AFTER setting and saving the value of _selectedBookIsColorantSet
                ColorBranchTreeNode cbtn = getSelectedCBTN();
                if (cbtn == null || cbtn.Type != NodeType.ColorBook) return;
                ColorBook cb = cbtn.CBook;
                if (cb == null) return;
                if (_selectedBookIsColorantSet)
                {
                    cb.IsColorantSet = true;
                }
                else
                {  
                    cb.IsColorantSet = false;
                }
                updatePropertiesDlg(colorTreeView.SelectedNode);
                colorTreeView.SelectedNode.ImageIndex = GetNodeTypeForBook(cb);
                bookIcon.ImageIndex = GetNodeTypeForBook(cb);
                colorTreeView.SelectedNode.SelectedImageIndex = GetNodeTypeForBook(cb);
                if (!cb.IsColorantSet)
                    clearAllColorsAsSubstrate();
                updateControls();
            }
        }

        #region Ink Cortection Charge Check

        private void GlobalKonicaSpectro_OnSaveStatus(KonicaSpectro sender, int count, int total)
        {

            if (this == null || this.IsDisposed || !this.Visible) return;

            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    handleSaveStatusFromKonicaSpectro(count, total);
                });

            }
            else
            {
                handleSaveStatusFromKonicaSpectro(count, total);
            }
        }

        private void handleSaveStatusFromKonicaSpectro(int count, int total)
        {
            if (m_waitForKonicaDlg != null)
            {
                if (total > 0)
                    m_waitForKonicaDlg.SetProgressPercentage((int)(100f * count / total));
            }
        }
        #endregion

        #region Toolstrip Events & Color Compare Events

        /// <summary>
        /// Handler for when the ColorCompare emits an event (slider, min, max etc) that would result in a new standard modified reference (updated)
        /// this handler knows about it and executes a a refresh into the tree view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorCompareList1_NewStdToBook(object sender, EventArgs e)
        {
            ColorBook book = colorCompareList1.BookToReload;
            if (book != null)
            {
                refreshBookInTreeView(book);   // This is the better way to update the tree
            }
        }
        #endregion

        private void uploadTagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region Initial validation of selection
            TreeNode tn = getSelectedColorBookTN();
            if (tn == null)
            {
                MessageBox.Show(MessageBoxStrings.InvalidColorBook);
                return;
            }
            #endregion

            #region Check for current book changes
            if (IsDirty())
            {
                DialogResult dr = MessageBox.Show(MessageBoxStrings.UnsavedChanges, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
                if (dr == DialogResult.Cancel) return;
                if (dr == DialogResult.Yes)  
                {
                    if (!saveToSelectedColorBook()) return;
                }
            }
            #endregion

            #region Ask user for CSV file
            string fname = string.Empty;
            if (!GUITools.AskUserForCSVFile(out fname)) return;
            #endregion

            this.Cursor = Cursors.WaitCursor;
            // "Please wait while information is uploaded" dialog
            WaitDlg waitDlg = new WaitDlg();
            waitDlg.Show(this);
            try
            {
                #region Read tag file and update collections
                // Load the file into a collection of tag sets and tag types
                waitDlg.Message = "Importing tags...";
                SelmeRia.ColorTagsFile thisColorTagsFile = new SelmeRia.ColorTagsFile(fname);
                if (thisColorTagsFile.LastError != String.Empty)
                    throw new Exception(thisColorTagsFile.LastError);

                // Update the admin database tags
                waitDlg.Message = "Updating tags in admin...";
                int updatedCount = 0;
                int newCount = 0;
                if (!ChromaDatabase.GlobalChromaDatabase.UpdateColorTagsInAdminDatabase(thisColorTagsFile.TagTypes, out updatedCount, out newCount))
                    throw new Exception(ChromaDatabase.GlobalChromaDatabase.LastError);

                // Update color book tags
                ColorBranchTreeNode cbtn = tn.Tag as ColorBranchTreeNode;
                ColorBook cb = cbtn.CBook;
                waitDlg.Message = "Updating tags in book...";
                int newCountForBook = 0;
                if (!ChromaDatabase.GlobalChromaDatabase.UpdateColorTagsInColorBookInDatabase(thisColorTagsFile.TagSetList, ref cb, out newCountForBook))
                    throw new Exception(ChromaDatabase.GlobalChromaDatabase.LastError);
                cbtn.CBook = cb;
                tn.Tag = cbtn;

                // Update the UI to reflect the changed tags and restore the cursor
                loadColorBook(tn, true);
                standardsSearchPanel1.UpdateSearchColorFieldsFromAdmin(ChromaDatabase.GlobalChromaDatabase);
                this.Cursor = Cursors.Default;
                waitDlg.Close();

                // And finally inform the user
                string message = String.Empty;
                if (newCount > 0) message += String.Format("{0:D} New tag names were added to Admin\n\n", newCount);
                if (updatedCount > 0) message += String.Format("{0:D} Existing tag names were updated in Admin\n\n", updatedCount);
                if (newCountForBook > 0) message += String.Format("{0:D} New tag sets were added to the book", newCountForBook);
                if (message == String.Empty) message += "No new tag sets were imported.";
                MessageBox.Show(message, MasterLocalizationList.ImportResults, MessageBoxButtons.OK, MessageBoxIcon.Information);
                #endregion
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                waitDlg.Close();
                MessageBox.Show(ex.Message);
            }
        }

        #region Tree View and Tab Control Flat Menu functions

        /// <summary>
        /// Handler for when the user changes selected tabs. 
        /// Since we change the object in the right
        /// pane based on the tab, this loads the data for that view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExplorerTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateControls();
            ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(UserInteraction.Types.STANDARDS_BOOK_SEARCH);
        }
        #endregion

        /// <summary>
        /// We subscribe to this handler so we know when the 
        /// search results have changed. When this happens
        /// we update the search results in the color tree view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardsSearchPanel1_ColorBooksChanged(object sender, EventArgs e)
        {
            ColorBooksChangedEventArgs ev = e as ColorBooksChangedEventArgs;

            // refresh tree from the database
            List<string> expandedItems = getExpandedNodes();
            bool shouldLoadSelectedWorkView = false;
            refreshTreeViewfromDb(shouldLoadSelectedWorkView);
            setExpandedNodes(expandedItems);

            // if we were in search result view and the user copied a standard into
            // the workbench, it shows the workbench for that color book.
            if (activeWorkbenchView == 2)
            {
                if (!string.IsNullOrEmpty(standardsSearchPanel1.SelectedColorPath))
                {
                    TreeNode selectedNode = findTreeNodeBySearchPath(standardsSearchPanel1.SelectedColorPath);
                    TreeNode parentNode = selectedNode.Parent;

                    if (parentNode != null)
                    {
                        ColorBranchTreeNode cbtn = parentNode.Tag as ColorBranchTreeNode;
                        if (cbtn.Type == NodeType.ColorBook)
                        {
                            loadSelectedWorkbenchView(parentNode);
                            updateSelectedWorkbenchView(parentNode);
                            updateColorDetailsFromInkSelection();
                            updateControls();
                        }
                    }
                }
            }

            // If delta E details are visible, and the search results have disappeared,
            // we need to hide the details.
            if (ev.DeletedReference)
            {
                deltaEDetailsView.ClearAll();
            }

            if (IsShowingDeltaEDetails())
            {
                if (!standardsSearchPanel1.HasDeltaESearchResults || ev.DeletedReference)
                {
                    hideDeltaEDetails();
                }
            }
            else
            {
                if (standardsSearchPanel1.HasDeltaESearchResults && !ev.DeletedReference)
                {
                    showDeltaEDetails();
                }
            }
        }

        internal bool IsShowingDeltaEDetails()
        {
            return deltaEDetailsView.Visible;
        }

        #region Color Field Panel Functions

        /// <summary>
        /// This function handles what happens when the user changes a value in the 
        /// colorPropertyPanel (vision split, non vision split, supplier tags etc)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorFieldsPanel1_FieldValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            if (m_selectedIndex < 0 || m_selectedIndex >= inkGridView.RowCount) return;

            ColorObject co = inkGridView[10, m_selectedIndex].Value as ColorObject;
            if (co == null) return;

            Zalterix.Object.ColorFieldSet[] newFieldSets = colorFieldsPanel1.FieldSets;
            Zalterix.Object.ColorFieldSet[] oldFieldSets = co.ColorFieldSetArray;

            List<Tuple<int, string>> addedFields = ColorFieldSet.FindAddedFields(oldFieldSets, newFieldSets);
            List<Tuple<int, string>> editedFields = ColorFieldSet.FindEditedFields(oldFieldSets, newFieldSets);
            List<Tuple<int, string>> deletedFields = ColorFieldSet.FindDeletedFields(oldFieldSets, newFieldSets);

            co.ColorFieldSetArray = newFieldSets;   // We edited a local copy, so we can't relly on PopulateFromEditPanel to do the right thng
            co.LastModified = DateTime.Now;
            co.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
            m_colorBookMerger.AddColorAndFieldNamesToLocalChangeList(co, addedFields, editedFields, deletedFields);
            inkGridView[10, m_selectedIndex].Value = co;
            updateControls();
        }

        #endregion

        /// <summary>
        /// Getter to find out which nodes in the tree are currently expanded.
        /// </summary>
        /// <returns></returns>
        private List<string> getExpandedNodes()
        {
            List<string> expandedNodes = new List<string>();
            if (!rootTreeNode.IsExpanded) return expandedNodes;
            expandedNodes.Add(rootTreeNode.FullPath);
            foreach (TreeNode level1Node in rootTreeNode.Nodes)
            {
                if (level1Node.IsExpanded)
                {
                    expandedNodes.Add(level1Node.FullPath);
                    foreach (TreeNode level2Node in level1Node.Nodes)
                    {
                        if (level2Node.IsExpanded)
                            expandedNodes.Add(level2Node.FullPath);
                    }
                }
            }
            return expandedNodes;
        }

        /// <summary>
        /// Setter to expand only the nodes in the tree in the list that was passed in.
        /// </summary>
        /// <param name="expandedList"></param>
        private void setExpandedNodes(List<string> expandedList)
        {
            rootTreeNode.Collapse(false);
            if (expandedList.Contains(rootTreeNode.FullPath)) rootTreeNode.Expand(); else return;
            foreach (TreeNode level1Node in rootTreeNode.Nodes)
            {
                if (expandedList.Contains(level1Node.FullPath))
                {
                    level1Node.Expand();
                    foreach (TreeNode level2Node in level1Node.Nodes)
                    {
                        if (expandedList.Contains(level2Node.FullPath))
                            level2Node.Expand();
                    }
                }
            }
        }

        /// <summary>
        /// Finds a tree view node in the tree based on a full tree view path
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        private TreeNode findTreeViewNodeByFullPath(string fullPath)
        {
            if (rootTreeNode.FullPath == fullPath) return rootTreeNode;
            foreach (TreeNode level1Node in rootTreeNode.Nodes)
            {
                if (level1Node.FullPath == fullPath) return level1Node;
                foreach (TreeNode level2Node in level1Node.Nodes)
                {
                    if (level2Node.FullPath == fullPath) return level2Node;
                }
            }
            return null;
        }

        /// <summary>
        /// Handler to get notifified when the search results are empty.
        /// If they are, the "go" button appears, no colors can be 
        /// selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardsSearchPanel1_SearchResultsEmpty(object sender, EventArgs e)
        {
            updateControls();
        }

        /// <summary>
        /// Handler to notifiy us when the user right clicks in the delta E 
        /// graph and wants to delete a standard from the search results.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardsDetailsView1_DeleteStdFromLabGraphClick(object sender, EventArgs e)
        {
            standardsSearchPanel1.DeleteFromChromaHueRightClick(deltaEDetailsView.StdToDelete);
        }

        #region Color Book Tree View and Drag And Drop Functions
        private void StandardsSearchPanel1_SearchResults_MouseDownDrag(object sender, EventArgs e)
        {
            dragSourceControl = "searchResultsGridView";
        }

        /// <summary>
        /// Handler for when the user double clicks a search result in the 
        /// Search grid in the Standards Window. This handler CHANGES the colorTreeView to the Active Book
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardsSearchPanel1_SearchResultDoubleClicked(object sender, EventArgs e)
        {
            // set the tree node view and the color view to where this
            //result is stored
            WaitDlg.StartWait(this, WaitMessageStrings.Loading);

            if (!string.IsNullOrEmpty(standardsSearchPanel1.SelectedColorPath))
            {
                TreeNode selectedNode = findTreeNodeBySearchPath(standardsSearchPanel1.SelectedColorPath);
                ColorBranchTreeNode cbtn = selectedNode != null ? selectedNode.Tag as ColorBranchTreeNode : null;

                if (selectedNode != null)
                {
                    TreeNode parentNode = selectedNode.Parent;
                    if (parentNode != null)
                    {
                        loadSelectedWorkbenchView(parentNode);
                        updateSelectedWorkbenchView(parentNode);

                        selectListViewColor(selectedNode.Index, cbtn.CObject);

                        bool savedIsLoading = m_isLoading;
                        m_isLoading = true;
                        colorTreeView.SelectedNode = parentNode;
                        updatePropertiesDlg(parentNode);
                        m_isLoading = savedIsLoading;

                        if (cbtn.CObject != null)
                            ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(UserInteraction.Types.STANDARDS_BOOK_SEARCH);
                    }
                }
            }

            WaitDlg.EndWait();

            colorFieldsPanel1.ScrollMatchingTagSetIntoViewAndHighlight(standardsSearchPanel1.GetSelectedFields().ToDictionary(field => field.Name, field => field.Values)); 
        }
        #endregion

        /// <summary>
        /// Handler to let us know that the user has selected something in 
        /// the delta E search results. This results in a loading of the delta
        /// E graphs using those values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardsSearchPanel1_SearchSelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (standardsSearchPanel1.ReferenceColor != null && standardsSearchPanel1.SelectedColor != null)
            {
                if (standardsSearchPanel1.SelectedColor.Count == 1)
                    deltaEDetailsView.LoadFromSelectedIndex(
                        standardsSearchPanel1.ReferenceColor,
                        standardsSearchPanel1.SelectedColor,
                        standardsSearchPanel1.DeltaEFormula,
                        standardsSearchPanel1.MeasurementCondition,
                        standardsSearchPanel1.DeltaETolerance,
                        standardsSearchPanel1.DeltaEFormulaLCHFactors,
                        standardsSearchPanel1.SelectedRowIndex);
                else if (standardsSearchPanel1.SelectedColor.Count > 1)
                {
                    deltaEDetailsView.LoadAllFromSelectedColors(
                        standardsSearchPanel1.ReferenceColor,
                        standardsSearchPanel1.SelectedColor,
                        standardsSearchPanel1.DeltaEFormula,
                        standardsSearchPanel1.MeasurementCondition,
                        standardsSearchPanel1.DeltaETolerance,
                        standardsSearchPanel1.DeltaEFormulaLCHFactors);
                }
                else
                {
                    deltaEDetailsView.ClearAll();
                }
            }
            else
            {
                deltaEDetailsView.ClearAll();
            }
        }

        private void StandardsSearchPanel1_SearchClicked(object sender, EventArgs e)
        {
            if (m_userIsSavingBook) return;

            if (standardsSearchPanel1.HasDeltaESearchResults)
            {
                showDeltaEDetailsButton.Show();
                showDeltaEDetails();
            }
            else if (!standardsSearchPanel1.HasDeltaESearchEnabled)
            {
                showDeltaEDetailsButton.Hide();
                hideDeltaEDetails();
            }
            updateControls();
        }

        /// <summary>
        /// When we lose focus, we remember that this window no longer has it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardsWindow_Deactivate(object sender, EventArgs e)
        {
            m_thisWindowHasFocus = false;
        }

        /// <summary>
        /// When we regain focus, we need to update the menu options
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardsWindow_Activated(object sender, EventArgs e)
        {
            m_thisWindowHasFocus = true;
            updateControls(false, true);
        }

        /// <summary>
        /// This function compares the original opened color booked with the one currently on the screen.
        /// If they are different, then it alerts the user to that the ColorBook should be saved.
        /// </summary>
        public bool IsDirty()
        {
            if (m_origColorBook == null) return false;
            if (m_isViewOnly) return false;
            ColorBook cb = colorBookFromInkGridView(false);
            if (cb != null)
            {
                FieldType[] cfts = ChromaDatabase.GlobalChromaDatabase.GetCustomColorFields(false);
                bool shouldCheckColorantSetBooleans = false;
                if (!m_origColorBook.ColorBookCompare(cb, cfts, shouldCheckColorantSetBooleans))
                    return true;
                if (InkCorrection.InkCorrectionsChanged(m_bookOrigInkCorrections, m_bookInkCorrections))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// When the window closes, confirm that closing is appropriate.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorLibEditWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (!prepareClose())
                {
                    e.Cancel = true;
                    return;
                }
            }
            try
            {
                m_colorBookMerger.ClearLocalLists();
                inkGridView.Rows.Clear();   // This fixes a memory leak
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// Determines if a drop operation is appropriate for the inkGridView.
        /// Called when a drag movement enters the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void inkGridView_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = (dragSourceControl != null && isInkGridViewSortedByColorPosition() && !isInkGridViewShowingSearchResults()) ? 
                (dragSourceControl == "inkGridView" ? DragDropEffects.Move : DragDropEffects.Copy) : 
                DragDropEffects.None;
        }

        /// <summary>
        /// Determines if a drop operation is appropriate for the inkGridView.
        /// Called when a drag movement is over the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void inkGridView_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = (dragSourceControl != null && isInkGridViewSortedByColorPosition() && !isInkGridViewShowingSearchResults()) ?
                (dragSourceControl == "inkGridView" ? DragDropEffects.Move : DragDropEffects.Copy) :
                DragDropEffects.None;
        }

        /// <summary>
        /// Handles dropping data from the inkGridView and either making a clone
        /// at the specified position or moving it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void inkGridView_DragDrop(object sender, DragEventArgs e)
        {
            #region Dragging from TreeView
            if (e.Data.GetDataPresent(typeof(TreeNode).ToString(), false))
            {
                TreeNode tn = (TreeNode)e.Data.GetData(typeof(TreeNode).ToString());
                if (tn == null) return;
                ColorBranchTreeNode cbtn = (ColorBranchTreeNode)tn.Tag;
                if (cbtn != null)
                {
                    Point point = new Point(e.X, e.Y);
                    Point clientPoint = inkGridView.PointToClient(point);
                    DataGridView.HitTestInfo info = inkGridView.HitTest(clientPoint.X, clientPoint.Y);
                    if (info == null) return;
                    int rowOffset = (info.RowIndex == -1) ? inkGridView.RowCount : info.RowIndex;

                    if (cbtn.Type == NodeType.ColorBook)
                    {
                        if (!cbtn.CBook.IsColorantSet)
                        {
                            foreach (ColorObject color in cbtn.CBook.Colors.Where(c => c != null))
                            {
                                color.PigmentLoad = null;
                            }
                        }
                        InkGridViewInsertColorBook(rowOffset, cbtn.CBook, _selectedBookIsColorantSet);
                    }
                    else if (cbtn.Type == NodeType.ColorItem)
                    {
                        if (tn.Parent == null)
                            return;
                        ColorBranchTreeNode cbtnParent = (ColorBranchTreeNode)tn.Parent.Tag;
                        if (cbtnParent.Type != NodeType.ColorBookLocked)
                        {
                            ColorObject co = cbtnParent.CBook.Colors.Where(c => c != null).ElementAt(tn.Index);
                            if (co == null)
                            {
                                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                                return;
                            }

                            if (!cbtnParent.CBook.IsColorantSet)
                            {
                                co.PigmentLoad = null;
                            }

                            Cursor = Cursors.WaitCursor;
                            ColorObject clone = new ColorObject(co);
                            clone.ObjectType = ColorObjectType.Standard;
                            clone.ApplyBookFieldSets(((ColorBranchTreeNode)tn.Parent.Tag).CBook.ColorFieldSetArray);
                            cbtn.CObject = clone;
                            InkGridViewInsertColorItem(rowOffset, tn.Text, clone, _selectedBookIsColorantSet);
                            Cursor = Cursors.Default;
                        }
                        else
                        {
                            MessageBox.Show(MessageBoxStrings.CannotCopyColors);
                        }

                    }
                    else if (cbtn.Type == NodeType.ColorBookLocked)
                    {
                        MessageBox.Show(MessageBoxStrings.CannotCopy);
                        return;
                    }
                }
            }
            #endregion

            #region Dragging results from Standards Search Panel
            else if (e.Data.GetDataPresent(typeof(DataGridViewRow).ToString(), false))
            {
                DataGridViewRow rowData = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                if (rowData != null)
                {
                    Point clientPoint = inkGridView.PointToClient(new Point(e.X, e.Y));
                    rowIndexOfItemfromInkGridViewMouseToDrop = inkGridView.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
                    switch (dragSourceControl)
                    {
                        case "searchResultsGridView":   // from Search Results Control in Standards Window
                            if (e.Effect == DragDropEffects.Copy && standardsSearchPanel1.RowIndexFromTreeViewSearchMouseDown != -1)
                            {
                                if (rowData.Cells[5].Value == null || rowData.Cells[1].Value == null)
                                {
                                    MessageBox.Show(MessageBoxStrings.ErrorCopying);
                                    return;
                                }
                                string csn = (string)rowData.Cells[1].Value;//clonedStdName
                                SearchResult sr = (SearchResult)rowData.Cells[5].Value;
                                InkGridViewInsertColorItem(rowIndexOfItemfromInkGridViewMouseToDrop, csn, sr.ColorObj, false);
                            }
                            break;
                        case "inkGridView":    // from Standards List
                            if (e.Effect == DragDropEffects.Move && rowIndexFromInkGridViewMouseDown != -1)
                            {
                                string sname = (string)rowData.Cells[2].Value;
                                ColorObject dgo = (ColorObject)rowData.Cells[10].Value;
                                bool isReference = rowData.Cells[0].Style.ForeColor == Color.Red;
                                if (sname != null && dgo != null)
                                {
                                    InkGridViewMoveColorItem(rowIndexFromInkGridViewMouseDown, rowIndexOfItemfromInkGridViewMouseToDrop, sname, dgo, isReference);
                                }
                            }
                            break;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Set up what might be dragged when the mouse is pressed/down/left button
        /// and start dragging.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void inkGridView_MouseDown(object sender, MouseEventArgs e)
        {
            dragSourceControl = "inkGridView";
            rowIndexFromInkGridViewMouseDown = inkGridView.HitTest(e.X, e.Y).RowIndex;
            if (rowIndexFromInkGridViewMouseDown != -1)
            {
                Size dragSize = SystemInformation.DragSize;
                dragBoxFromInkGridViewMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
                if (e.Button == MouseButtons.Right && inkGridView.SelectedRows.Count == 1)
                {
                    selectRowInInkGridView(rowIndexFromInkGridViewMouseDown);
                }
            }
            else
            {
                dragBoxFromInkGridViewMouseDown = Rectangle.Empty;
            }
        }

        private void selectRowInInkGridView(int rowIndex)
        {
            inkGridView.ClearSelection();
            inkGridView.Rows[rowIndex].Selected = true;
        }

        /// <summary>
        /// Set up what might be dropped/accepted when the mouse is pressed/down/left button.
        /// and setup what is dragged when the mouse is pressed/down/left button and moved.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void inkGridView_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (dragBoxFromInkGridViewMouseDown != Rectangle.Empty &&
                    !dragBoxFromInkGridViewMouseDown.Contains(e.X, e.Y) &&
                    isInkGridViewSortedByColorPosition() && !isInkGridViewShowingSearchResults())
                {
                    if (rowIndexFromInkGridViewMouseDown >= 0 && rowIndexFromInkGridViewMouseDown < inkGridView.RowCount)
                    {
                        DragDropEffects dde = inkGridView.DoDragDrop(inkGridView.Rows[rowIndexFromInkGridViewMouseDown], DragDropEffects.Move);
                    }
                }
            }
        }

        /// <summary>
        /// Show an error message if an empty cell is in the standard name column
        /// and set the default value in it. The tree can't handle empty cells.
        /// </summary>
        private void showMessageIfEmptyInkName()
        {
            for (int x = 0; x < inkGridView.Rows.Count; ++x)
            {
                if (inkGridView[2, x].Value == null)
                {
                    MessageBox.Show(MessageBoxStrings.CannotHaveEmptyInkName + (x + 1).ToString());
                    inkGridView[2, x].Value = "Ink Name";
                }
            }
        }

        /// <summary>
        /// Selects the given color in the ink grid view and refreshes the
        /// details, compare and tag panels for it.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colorObject"></param>
        private void selectListViewColor(int rowIndex, ColorObject colorObject)
        {
            if (rowIndex > -1 && rowIndex < inkGridView.RowCount)
            {
                bool savedIsLoading = m_isLoading;
                m_isLoading = true;
                deselectAllRows();
                if (colorObject != null)
                {
                    selectMatchingColorInInkGridView(colorObject);
                }
                updateColorDetailsFromInkSelection();
                updateColorCompareFromInkSelection();
                updateColorTagsFromInkSelection();
                updateInMemoryColorList();
                scrollSelectionsIntoView();
                updateControls();
                if (IsShowingDeltaEDetails())
                {
                    hideDeltaEDetails();
                }
                m_isLoading = savedIsLoading;
            }
        }

        /// <summary>
        /// Handles what happens when we change the selection in the ink
        /// grid view control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void inkGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (m_isDeleting) return;   // We're deleting a row right now so we skip this event.
            if (m_isLoading) return;
            if (m_isSearching) return;
            Cursor savedCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            showMessageIfEmptyInkName();
            updateInkGridViewFromColorDetails();
            updateInkGridViewFromColorCompare();
            updateColorDetailsFromInkSelection();
            updateColorCompareFromInkSelection();
            updateColorTagsFromInkSelection();
            ColorObject co = selectedColor();
            bool hasGeneratedSpectralData = co != null && co.SpectralGenerationColorantSetId != -1;
            generateSpectralDataToolStripMenuItem.Visible = co != null && (!co.HasRef31 || hasGeneratedSpectralData);
            generateSpectralDataToolStripMenuItem.Text = hasGeneratedSpectralData ? MasterLocalizationList.EditSpectralData : MasterLocalizationList.GenerateSpectralData;
            updateControls();
            this.Cursor = savedCursor;
        }

        #region Update Color Compare, Details, Tags, Etc.
        private void updateColorTagsFromInkSelection(int sel = -1)
        {
        }

        private void updateInkGridViewFromColorCompare()
        {
            if (m_addingNewStandardFromSample) return;

            bool savedIsLoading = m_isLoading;
            m_isLoading = true;

            try
            {
                {
                    if (m_selectedIndex >= 0 && m_selectedIndex < inkGridView.RowCount)
                    {
                        bool masterChanged = false;
                        ColorObject go = inkGridView[10, m_selectedIndex].Value as ColorObject;
                        if (go != null)
                        {
                            if ((colorCompareList1.Ref != null) && (colorCompareList1.Ref.Name == go.Name))
                            {
                                masterChanged = !go.DrawDownsEqual(colorCompareList1.Ref);
                                go.DrawDownValues = colorCompareList1.Ref.DrawDownValues;
                                inkGridView[10, m_selectedIndex].Value = go;
                                refreshInkGridViewIcons(m_selectedIndex);

                                if (masterChanged)
                                {
                                    m_colorBookMerger.AddColorAndDrawDownsToLocalChangeList(
                                   go, colorCompareList1.AddedSampleNames,
                                   colorCompareList1.EditedSampleNames,
                                   colorCompareList1.DeletedSampleNames);
                                    go.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;   // Change the LastModified user
                                    go.LastModified = DateTime.Now;
                                }
                            }

                        }
                    }
                }
            }
            catch
            { }

            m_isLoading = savedIsLoading;
        }
        #endregion
    }
}
