using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using telraLor.Strings;
using telraLor.Properties;
using Zalterix.CommonControls.SmartInk;
using Zalterix.Object;
using Zalterix.ProductRegistration.Data;


namespace telraLor
{
    public partial class StandardsWindow : Form
    {
        /// <summary>
        /// Returns true only when isColorBookNode accepts the selected node, so duplication is
        /// offered for color books and not for libraries, the root or single colors.
        /// </summary>
        private bool treeViewDuplicateButtonEnabled()
        {
            bool retVal = false;

            if (isColorBookNode(colorTreeView.SelectedNode)) retVal = true;

            return retVal;
        }

        /// <summary>
        /// Copies the selected color book into the same library under a new name. The copy is saved
        /// to the database first, and tree nodes for it are built only if that save succeeds, so
        /// the tree never shows a copy that was not stored.
        /// </summary>
        private void colorTreeView_duplicateTreeNode(object sender, EventArgs e)
        {
            if ((colorTreeView.SelectedNode != null) && (isColorBookNode(colorTreeView.SelectedNode)))
            {
                Cursor = Cursors.WaitCursor;
                // The selected book's parent node must carry a library branch node; the check
                // below leaves the tree and database untouched for any other parent type.
                ColorBranchTreeNode parentCBTN = (ColorBranchTreeNode)colorTreeView.SelectedNode.Parent.Tag;
                ColorBranchTreeNode cbtn = (ColorBranchTreeNode)colorTreeView.SelectedNode.Tag;

                if ((cbtn != null) && (parentCBTN != null) && (parentCBTN.Type == NodeType.Library))
                {
                    // The new name is derived from the source book's name, checked against the
                    // nodes already under the same library, so siblings do not share a label.
                    string uniqueName = RetrieveUniqueNodeName(colorTreeView.SelectedNode.Parent, cbtn.CBook.Name);

                    ColorBook cb = new ColorBook();
                    cb.Name = uniqueName;

                    // The array is sized to the source book's color count so the loop below can
                    // fill it index for index.
                    cb.Colors = new ColorObject[cbtn.CBook.Colors.Length];
                    // Colorant-set flag, print technology and anilox settings carry over, so a
                    // duplicated colorant set keeps its press options.
                    cb.IsColorantSet = cbtn.CBook.IsColorantSet;
                    cb.PrintTechnology = cbtn.CBook.PrintTechnology;
                    cb.AniloxVolume = cbtn.CBook.AniloxVolume;
                    cb.AniloxVolumeUnits = cbtn.CBook.AniloxVolumeUnits;

                    for (var i = 0; i < cbtn.CBook.Colors.Length; i++)
                    {
                        // Each color is rebuilt through the ColorObject constructor that takes the
                        // source color, rather than putting the source array's entries into the
                        // new book.
                        cb.Colors[i] = new ColorObject(cbtn.CBook.Colors[i]);
                    }

                    // The save is keyed by the parent library's Id, which places the stored copy
                    // in the same library as the original.
                    if (saveColorBookToDb(parentCBTN.Clib.Id, cb))
                    {
                        ColorBranchTreeNode copiedCBTN = new ColorBranchTreeNode(NodeType.ColorBook, uniqueName, cb);
                        if (copiedCBTN != null)
                        {
                            TreeNode colorBookNode = new TreeNode(uniqueName);
                            // The book's icon comes from GetNodeTypeForBook, so a colorant-set
                            // copy and a plain book copy can show different images.
                            colorBookNode.ImageIndex = GetNodeTypeForBook(cb);
                            colorBookNode.SelectedImageIndex = GetNodeTypeForBook(cb);
                            colorBookNode.Tag = copiedCBTN;

                            // One child node per color, in array order; image index 3 is the icon
                            // used for color items throughout this file.
                            for (var i = 0; i < cb.Colors.Length; i++)
                            {
                                TreeNode colorNode = new TreeNode(cb.Colors[i].Name);
                                colorNode.ImageIndex = 3;
                                colorNode.SelectedImageIndex = 3;

                                ColorBranchTreeNode colorCBTN = new ColorBranchTreeNode(NodeType.ColorItem, cb.Colors[i].Name, cb.Colors[i]);
                                colorNode.Tag = colorCBTN;
                                colorBookNode.Nodes.Add(colorNode);
                            }

                            // The copy is appended after the existing books of the library; the
                            // selection stays on the original book.
                            colorTreeView.SelectedNode.Parent.Nodes.Add(colorBookNode);
                        }
                    }
                }
                Cursor = Cursors.Default;
            }
        }

        private void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        /// <summary>
        /// nodeExpandingCollapsing is raised only here, before a collapse, and cleared by the other
        /// three expand/collapse handlers. While it is set, single clicks do not start a rename and
        /// label edits are cancelled.
        /// </summary>
        private void colorTreeView_beforeNodeCollapse(object sender, TreeViewCancelEventArgs e)
        {
           nodeExpandingCollapsing = true;
        }

        private void colorTreeView_beforeNodeExpand(object sender, TreeViewCancelEventArgs e)
        {
            nodeExpandingCollapsing = false;
        }

        /// <summary>
        /// After a library expands, each of its books that is not yet fully loaded gets a lite copy
        /// from the database, and that book's child nodes are rebuilt from it. Expanding a book or
        /// the root does nothing beyond resetting the flag and cursor.
        /// </summary>
        private void colorTreeView_afterNodeExpand(object sender, TreeViewEventArgs e)
        {
            nodeExpandingCollapsing = false;
            Cursor = Cursors.WaitCursor;

            // Every node is expected to carry a ColorBranchTreeNode in Tag; its Type decides
            // whether the children are books that need loading.
            ColorBranchTreeNode cbtn = e.Node.Tag as ColorBranchTreeNode;

            if (cbtn.Type == NodeType.Library)
            {
                foreach (TreeNode tn in e.Node.Nodes)
                {
                    ColorBranchTreeNode colorBookCbtn = tn.Tag as ColorBranchTreeNode;

                    // This method does not set IsFullyLoaded, so the flag stays as
                    // RetrieveColorBookLite returned it; colorTreeView_afterSelect sets it after
                    // its own full retrieval.
                    if (!colorBookCbtn.CBook.IsFullyLoaded)
                    {
                        ColorBook cb = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBookLite(colorBookCbtn.CBook.Id, colorBookCbtn.CBook.Name, false);
                        if (cb == null)
                        {
                            MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                            // On the first failed retrieval the error is shown and the loop stops,
                            // so later books in the library keep their current children until the
                            // next expand.
                            break;
                        }

                        colorBookCbtn.CBook = cb;
                        // Clearing first keeps the rebuild from adding the colors next to the
                        // children that were already there.
                        tn.Nodes.Clear();

                        for (int jj = 0; jj < cb.Colors.Length; jj++)
                        {
                            ColorObject colorCopy = cb.Colors[jj];
                            TreeNode colorNode = new TreeNode(cb.Colors[jj].Name);
                            colorNode.ImageIndex = 3;
                            colorNode.SelectedImageIndex = 3;
                            ColorBranchTreeNode colorCBTN = new ColorBranchTreeNode(NodeType.ColorItem, cb.Colors[jj].Name, colorCopy);
                            colorNode.Tag = colorCBTN;
                            tn.Nodes.Add(colorNode);
                        }
                    }
                }
            }

            Cursor = Cursors.Default;
        }

        private void colorTreeView_afterNodeCollapse(object sender, TreeViewEventArgs e)
        {
            nodeExpandingCollapsing = false;
        }

        private void ImportBookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            handleImportColorBook(false);
        }

        /// <summary>
        /// Deletes the selected library or book after a Yes/No confirmation that shows the node's
        /// full path. The tree node is removed only if the database removal reports success.
        /// </summary>
        private void colorTreeView_deleteSelectedTreeNode(object sender, EventArgs e)
        {
            if (colorTreeView.SelectedNode != null)
            {
                DialogResult dr = MessageBox.Show(string.Format(MessageStrings.DeleteConfirmation, colorTreeView.SelectedNode.FullPath),
                                                    string.Format(MessageStrings.MessageBoxWarningTag),
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (dr == DialogResult.Yes)
                {
                    if (removeSelectedItemfromDb(colorTreeView.SelectedNode))
                    {
                        // The parent is read before Remove because a removed TreeNode no longer
                        // has a Parent; it is then used as the new selection.
                        TreeNode parentNode = colorTreeView.SelectedNode.Parent;
                        // The tracked selected color book is cleared before the node goes away, so
                        // nothing keeps pointing at the deleted book.
                        setSelectedColorBookTN(null);
                        colorTreeView.SelectedNode.Remove();
                        colorTreeView.SelectedNode = parentNode;
                    }
                }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Dispatches removal by node type: libraries and books are removed by Id. A book branch
        /// with no CBook counts as removed, because there is nothing stored to delete. Every other
        /// type, including root, color items and locked books, returns false, so the caller keeps
        /// the node.
        /// </summary>
        bool removeSelectedItemfromDb(TreeNode tn)
        {
            bool retVal = false;

            if (tn != null)
            {
                ColorBranchTreeNode cbtn = (ColorBranchTreeNode)tn.Tag;

                switch (cbtn.Type)
                {
                    case NodeType.Library:
                        retVal = removeColorLibraryFromDb(cbtn.Clib.Id);
                        break;

                    case NodeType.ColorBook:
                        if (cbtn.CBook != null) retVal = removeColorBookFromDb(cbtn.CBook.Id);
                        else retVal = true;
                        break;

                }

            }

            return retVal;
        }

        /// <summary>
        /// Starts tracking a node whose rename is being saved: remembers it, resets the draw
        /// counter and shows the wait cursor until checkLabelEdit ends the tracking.
        /// </summary>
        private void startLabelEdit(TreeNode node)
        {
            m_editNode = node;
            m_editNodeDrawCount = 0;
            Cursor = Cursors.WaitCursor;

        }

        private void endLabelEdit()
        {
            m_editNode = null;
            Cursor = Cursors.Default;

        }

        /// <summary>
        /// Counts calls for the tracked node and ends the wait state on the fifth. The match is by
        /// Index and Level only, so a node at the same position and depth under a different parent
        /// also counts; for example, with the tracked node at level 1, index 2, the node at level
        /// 1, index 2 of any other library increments the counter.
        /// </summary>
        private void checkLabelEdit(TreeNode node)
        {
            if (m_editNode == null)
                return;

            if ((node.Index== m_editNode.Index) && (node.Level == m_editNode.Level))
            {
                if (++m_editNodeDrawCount >= 5)
                {
                    endLabelEdit();
                }
            }
          
        }

        private void colorTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Accepts a rename only when a non-empty label without '@', '.', ',' or '!' is
            // supplied; Label is null when the user cancels or leaves the text unchanged. The
            // branch node's name is changed before the database update, and the visible text and
            // dependent panels are updated only if that update succeeds.
            if ((e != null) && (e.Label != null) && (e.Label.Length > 0) && (e.Label.IndexOfAny(new char[] { '@', '.', ',', '!' }) == -1))
            {
                TreeNode tn = e.Node;

                startLabelEdit(tn);

                updateCBTNName(tn, e.Label);

                if (updateDbItem(tn))
                {
                    tn.Text = e.Label;
                    updateWorkbench(tn);
                    updatePropertiesDlg(tn);
                    updateColorBookName(tn);
                    e.Node.EndEdit(false);
                }
                else
                {
                    // On a failed database update the new text is discarded and the editor is
                    // reopened on the same node so the user can try again.
                    e.CancelEdit = true;
                    e.Node.BeginEdit();
                }
            }
            else
            {
                // Only labels with rejected characters produce a message; null and empty labels
                // are ignored silently, leaving the old text.
                if ((e != null) && (e.Label != null) && (e.Label.Length > 0) && (e.Label.IndexOfAny(new char[] { '@', '.', ',', '!' }) != -1))
                {
                    MessageBox.Show(MessageStrings.InvalidTreeNodeLabel
                                                           + MessageStrings.InvalidCharacters, MessageStrings.ItemRenameDlgTitle);
                }
            }
        }

        /// <summary>
        /// Renames the branch node and, for a library or unlocked book, the underlying library or
        /// book object too. For other node types only the branch node's Name changes.
        /// </summary>
        private void updateCBTNName(TreeNode tn, string newName)
        {
            if (tn != null)
            {
                ColorBranchTreeNode cbtn = (ColorBranchTreeNode)tn.Tag;

                if (cbtn != null)
                {
                    cbtn.Name = newName;

                    switch (cbtn.Type)
                    {
                        case NodeType.Library:
                            cbtn.Clib.Name = newName;
                            break;

                        case NodeType.ColorBook:
                            cbtn.CBook.Name = newName;
                            break;
                    }
                }
            }

        }

        // This can get called multiple times due to refactoring 
        // colorTreeView.SelectedNode = somenode statements
        private void colorTreeView_afterSelect(object sender, TreeViewEventArgs e)
        {

            // m_isLoading is raised around selection changes made by the code itself (see the
            // Cancel branch below), so the AfterSelect they trigger returns here instead of
            // prompting and reloading again.
            if (m_isLoading)
                return;


            // Get the color branch tree node at the current selected node 
            // in the tree view. Every tree node is associated with a colorbranch
            // tree node.

            ColorBranchTreeNode cbtn = e.Node.Tag as ColorBranchTreeNode;
            // Nodes without a branch tag are ignored entirely, including the final updateControls
            // call.
            if (cbtn == null)
            {
                return;
            }

            // Both unlocked and locked books are loaded on first selection; libraries, the root
            // and color items skip this block.
            if ((cbtn.Type == NodeType.ColorBook) || (cbtn.Type == NodeType.ColorBookLocked))
            {
                // If this ColorBranchTreeNode.CBook is empty, it means the user switched 
                // the selected tree view node to the colorBook associated with 'colorTN'.
                // So we must load all of the colors of this color book into the tree view

                if (cbtn.CBook == null)
                {
                    // A book branch without a CBook has nothing to load or show, so the handler
                    // stops before the save prompt and the panel updates.
                    return;
                }

                if (!cbtn.CBook.IsFullyLoaded)
                {
                    Cursor = Cursors.WaitCursor;
                    // The full book replaces the tag's copy; the Cursor is reset right after the
                    // call so a failure does not leave the wait cursor showing behind the message
                    // box.
                    ColorBook cb = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook(cbtn.CBook.Id, cbtn.CBook.Name, false, false, false);
                    Cursor = Cursors.Default;

                    if (cb == null)
                    {
                        MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                        return;
                    }

                    cbtn.CBook = cb;
                    // Marking the book fully loaded makes later selections and library expands
                    // skip the database for this book.
                    cb.IsFullyLoaded = true;
                    // The old children, possibly built from the lite load, are replaced with nodes
                    // for the full color list.
                    e.Node.Nodes.Clear();

                    for (int jj = 0; jj < cb.Colors.Length; jj++)
                    {
                        ColorObject colorCopy = cb.Colors[jj];
                        TreeNode colorNode = new TreeNode(cb.Colors[jj].Name);
                        colorNode.ImageIndex = 3;
                        colorNode.SelectedImageIndex = 3;
                        ColorBranchTreeNode colorCBTN = new ColorBranchTreeNode(NodeType.ColorItem, cb.Colors[jj].Name, colorCopy);
                        colorNode.Tag = colorCBTN;
                        e.Node.Nodes.Add(colorNode);
                    }
                }
            }

            // The program may have changed colorTreeView.SelectedNode to another node to deal with dirty data in the data grid and workspace
            //  don't want this to cause executing this set of code more than once. So save these and use them temporarily.
            Cursor cache_Cursor = Cursor;
            // Both values are restored after the try block, so any cursor change or flag change
            // inside it is undone before updateControls runs.
            bool cache_loading = m_isLoading;

            try
            {
                if (colorTreeView.SelectedNode != null)
                {
                    // The current label is cached here and in colorTreeView_beforeLabelEdit.
                    CachRenameNodeText = colorTreeView.SelectedNode.Text;
                    Console.WriteLine(CachRenameNodeText);
                    bool showColorBook = false;

                    // If the user selects a Color Book other than the current selected one, the color book someone is working on
                    // the application must save the state of that color book to the database first
                    if ((cbtn != null) && 
                            ((cbtn.Type != NodeType.ColorItem) && (colorTreeView.SelectedNode != getSelectedColorBookTN())))
                    {
                        // The previously tracked color book is the one whose edits may be unsaved;
                        // the prompt appears only if there is one and IsDirty reports changes.
                        TreeNode cache_SelectedColorBook = getSelectedColorBookTN();
                        if (cache_SelectedColorBook != null)
                        {
                            if (IsDirty())
                            {
                                DialogResult reslt = MessageBox.Show(string.Format(MessageStrings.SaveBeforeExit, cache_SelectedColorBook.Text),
                                                                    string.Format(MessageStrings.MessageBoxWarningTag), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                                if (reslt == DialogResult.Cancel)
                                {
                                    // With m_isLoading raised, reselecting the old book fires
                                    // AfterSelect, which returns at once; the handler then returns
                                    // without showing the new node or calling updateControls.
                                    m_isLoading = true;
                                    colorTreeView.SelectedNode = cache_SelectedColorBook;
                                    m_isLoading = cache_loading;
                                    return;
                                }
                                else
                                if (reslt == DialogResult.Yes)
                                {
                                    // Yes stores the edited book and then continues to show the
                                    // newly selected node.
                                    saveColorBookToDb();
                                }
                                else if (reslt == DialogResult.No)
                                {
                                    // if data grid has been changed then get the database's untouched version of the color book
                                    // will be shown instead.
                                    if (cache_SelectedColorBook.Tag is ColorBranchTreeNode)
                                    {
                                        ColorBranchTreeNode cb = cache_SelectedColorBook.Tag as ColorBranchTreeNode;
                                        if (cb.Type == NodeType.ColorBook)
                                        {
                                            Cursor = Cursors.WaitCursor;
                                            // No discards the edits by reloading the old book from
                                            // the database. If that fails, the error is shown and
                                            // an exception is thrown, which the catch below logs;
                                            // the new node is then not shown, but the state
                                            // restore and updateControls still run.
                                            cb.CBook = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook(cb.CBook.Id, cb.CBook.Name, false, true, false);
                                            Cursor = Cursors.Default;

                                            if (cb.CBook == null)
                                            {
                                                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                                                throw new Exception(ChromaDatabase.GlobalChromaDatabase.LastError);
                                            }

                                            // The old book's tree node and the properties panel
                                            // are refreshed from the reloaded copy so they no
                                            // longer show the discarded edits.
                                            updateColorBookNode(cache_SelectedColorBook, cb.CBook);
                                            updatePropertiesDlg(cache_SelectedColorBook);

                                        }
                                    }

                                }

                            }
                        }
                    }

                    // showColorBook is always true at this point, so the display block below runs
                    // for every selection that gets this far.
                    Cursor = Cursors.WaitCursor;
                        showColorBook = true;

                    if (showColorBook)
                    {
                        // SelectedNode differs from e.Node when the handler is called directly, as
                        // the double-click handler does with a color's parent book, or when the
                        // selection moved during the prompt; the panels are then built for e.Node.
                        if (colorTreeView.SelectedNode != e.Node)
                        {
                            updatePropertiesDlg(e.Node);
                            loadSelectedWorkbenchView(e.Node);
                            updateSelectedWorkbenchView(e.Node);
                        }
                        else
                        {
                            // m_bookClicked is true only while these three calls run, for a
                            // selection that matches the tree's own SelectedNode.
                            m_bookClicked = true;
                            updatePropertiesDlg(colorTreeView.SelectedNode);
                            loadSelectedWorkbenchView(colorTreeView.SelectedNode);
                            updateSelectedWorkbenchView(colorTreeView.SelectedNode);
                            m_bookClicked = false;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the prompt or display steps is only written to the console, so
                // the tree keeps working and the cleanup below still runs.
                Console.WriteLine(MessageStrings.ColorBranchTreeViewOutputTag + ex.Message);
            }

            m_isLoading = cache_loading;
            Cursor = cache_Cursor;

            // Controls are refreshed after every selection that reaches the end, including ones
            // where loading failed inside the try block.
            updateControls(false, false);

        }

        /// <summary>
        /// Double-clicking runs the selection logic for a book. When the selected node is a color,
        /// its parent book is used instead. The grid row for the clicked color is then selected and
        /// the detail panels are reset.
        /// </summary>
        private void colorTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (colorTreeView.SelectedNode == null) return;

            ColorBranchTreeNode colorBranchNode = colorTreeView.SelectedNode.Tag as ColorBranchTreeNode;
            if (colorBranchNode == null) return;

            TreeNode node = e.Node;
            // The type is taken from the tree's selected node, not from e.Node, and for a color
            // the parent of the selected node is the one shown.
            if (colorBranchNode.Type == NodeType.ColorItem) node = colorTreeView.SelectedNode.Parent;

            // simulate a colortreeview selection
            TreeViewEventArgs afterSelectArgs = new TreeViewEventArgs(node);
            colorTreeView_afterSelect(sender, afterSelectArgs);

            // Select the right color in the ink grid, based on where the control was double clicked
            selectMatchingColorInInkGridView(colorBranchNode.CObject);

            // If not doing this, the ink and stats panels will be displayed 
            // incorrectly in color std panels
            updateColorDetailsFromInkSelection(-1);
            updateColorCompareFromInkSelection(-1);
            updateControls(false, false);

            // Runs last, after the tree, grid and panels are updated, so the final selections are
            // the ones scrolled into view.
            scrollSelectionsIntoView();

        }

        /// <summary>
        /// Column 10 of the ink grid holds each row's ColorObject. Each such row is selected
        /// exactly when it compares equal to cObject, so several rows can end up selected and rows
        /// without a ColorObject are left as they are.
        /// </summary>
        private void selectMatchingColorInInkGridView(ColorObject cObject)
        {
            if (cObject == null) return;

            for (var i = 0; i < inkGridView.Rows.Count; i++)
            {
                if (inkGridView[10, i].Value is ColorObject)
                {
                    ColorObject co = inkGridView[10, i].Value as ColorObject;
                    bool bComp = co.ColorObjectCompare(cObject, null);
                    if (bComp && inkGridView.Rows[i].Selected)
                    {
                        // DataGridView raises SelectionChanged only when a selection changes, so
                        // for a matching row that is already selected the handler is called
                        // directly to refresh the dependent views.
                        inkGridView_SelectionChanged(inkGridView, new EventArgs());
                    }
                    else
                    {
                        inkGridView.Rows[i].Selected = bComp;
                    }
                }
            }

        }

        /// <summary>
        /// A single click on any non-root node starts a rename, except while a collapse is in
        /// progress.
        /// </summary>
        private void colorTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
                if ((e.Node != null) && (!(isRootNode(e.Node))))
                {
                    if (!nodeExpandingCollapsing)
                        beginNodeRename(e.Node);
                 }

        }

        #region Library and Color Book Creation

        /// <summary>
        /// Returns the Id of the selected library, or of the library that holds the selected book;
        /// for example, a book under a library with Id 7 gives 7. No selection, an untagged node,
        /// the root, a color item, a locked book, or a book whose parent is not a library gives -1.
        /// </summary>
        public int SelectedLibraryId()
        {
            if ((colorTreeView.SelectedNode == null) || (colorTreeView.SelectedNode.Tag == null)) return -1;
            else
            {
                ColorBranchTreeNode cbtn = (ColorBranchTreeNode)colorTreeView.SelectedNode.Tag;

                if (cbtn.Type == NodeType.Library) return cbtn.Clib.Id;
                else
                if (cbtn.Type == NodeType.ColorBook)
                {
                    if ((colorTreeView.SelectedNode.Parent != null) && (colorTreeView.SelectedNode.Parent.Tag != null))
                    {
                        cbtn = (ColorBranchTreeNode)colorTreeView.SelectedNode.Parent.Tag;

                        if (cbtn.Type == NodeType.Library)
                        {
                            return cbtn.Clib.Id;
                        }
                    }
                }
            }

            return -1;

        }

        private void newLibButton_Click(object sender, EventArgs e)
        {
            // The new library is created relative to the current selection, starting from the
            // default library name.
            createNewLibrary(colorTreeView.SelectedNode, Resources.DefaultLibraryName);
        }

        private void addBookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The final false makes a plain color book; the colorant-set handler below passes true
            // with its own default name.
            createNewColorBook(colorTreeView.SelectedNode, MasterLocalizationList.NewColorBook, false);
        }
        #endregion

        private void ImportColorantSetToolStripMenuItemOnClick(object sender, EventArgs e)
        {
            handleImportColorBook(true);
        }

        private void AddColorantSetToolStripMenuItemOnClick(object sender, EventArgs e)
        {
            createNewColorBook(colorTreeView.SelectedNode, MasterLocalizationList.NewColorantSet, true);
        }

        #region Drag and Drop

        /// <summary>
        /// Drops onto the tree are refused, while DragOver shows a copy cursor. Drags that start
        /// here carry the TreeNode to other controls, and mouseDown records the source name those
        /// targets can check.
        /// </summary>
        private void colorTreeView_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }
        private void colorTreeView_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }
        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }
        private void colorTreeView_giveFeedback(object sender, GiveFeedbackEventArgs e)
        {
        }

        private void colorTreeView_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void colorTreeView_mouseDown(object sender, MouseEventArgs e)
        {
            // Set on every mouse press in the tree, so later drop targets can tell that the drag
            // came from this control.
            dragSourceControl = "colorTreeView";
        }

        /// <summary>
        /// Cancels label editing for users without standards-edit rights, for the root and color
        /// items, and while a collapse is in progress. This keeps renames to libraries and books.
        /// </summary>
        private void colorTreeView_beforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node == null) return;

            bool allowed = UserUtils.CanEditStandardsBranch(ChromaDatabase.GlobalChromaDatabase.User);

            if ((!allowed) || (isRootNode(e.Node)) || (isColorItemNode(e.Node)) || (nodeExpandingCollapsing))
            {
                // The current text is cached before the edit is cancelled, and EndEdit(true)
                // discards any typed text.
                CachRenameNodeText = e.Node.Text;
                e.Node.EndEdit(true);
                e.CancelEdit = true;
 
            }

        }
        #endregion

        private void colorTreeView_exportColorBook(object sender, EventArgs e)
        {
            askUserToExport();
        }

        /// <summary>
        /// Reloads the whole tree from the database. Unsaved edits to a selected book or color are
        /// offered for saving first, and Cancel aborts the refresh. Expansion and selection are
        /// saved as paths and reapplied to the rebuilt nodes.
        /// </summary>
        private void colorTreeView_RefreshButton_Click(object sender, EventArgs e)
        {
            // Save whatever we have now
            ColorBranchTreeNode cbtn = getSelectedCBTN();
            // The save prompt appears only for a selected book or color whose data is dirty and
            // only while m_origColorBook is set; Cancel returns before anything is cleared.
            if ((cbtn != null) && (cbtn.Type != NodeType.Library) && (cbtn.Type != NodeType.Root))
            {
                if (IsDirty())
                {
                    if (m_origColorBook != null)
                    {
                        DialogResult reslt = MessageBox.Show(string.Format(MessageStrings.SaveBeforeExit, m_origColorBook.Name),
                                                                    string.Format(MessageStrings.MessageBoxWarningTag), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        switch (reslt)
                        {
                            case DialogResult.Yes:
                                saveColorBookToDb();
                                break;
                            case DialogResult.Cancel:
                                return;
                            case DialogResult.No:
                                break;
                        }
                    }
                }

            }

            Cursor = Cursors.WaitCursor;
            WaitDlg waitDlg = new WaitDlg();
            // The wait dialog shows only a message; the progress bar is hidden because the reload
            // reports no progress.
            waitDlg.ProgressBar.Hide();
            waitDlg.Show();
            waitDlg.Message = WaitMessageStrings.ReloadingColorStandards;

            // Clear out the color book selected
            m_origColorBook = null;

            // Clear the color library list
            ChromaDatabase.GlobalChromaDatabase.ClearColorLibrariesList();
            // The state has to be taken before the rebuild because refreshTreeViewfromDb replaces
            // the nodes; it is kept as FullPath strings so it can be matched against the new
            // nodes.
            saveTreeState();

            bool loadSelectedWorkbench = false;
            refreshTreeViewfromDb(loadSelectedWorkbench);

            // Restoring the selection assigns SelectedNode, which fires AfterSelect for the
            // restored node.
            restoreTreeState();
            standardsSearchPanel1.ResetSearchByLibsList();


            waitDlg.Close();
            Cursor = Cursors.Default;

        }

        /// <summary>
        /// Records the selected node's path and the paths of expanded nodes in the root, library
        /// and book levels. Nothing is recorded when the root is collapsed, and children of a
        /// collapsed node are skipped even if they are expanded.
        /// </summary>
        private void saveTreeState()
        {
            if (m_saveExpandedNodePaths == null)
                m_saveExpandedNodePaths = new List<string>();

            m_saveExpandedNodePaths.Clear();

            // Stays null when nothing is selected, which makes restoreTreeState fall back to the
            // root.
            m_saveSelectedNodePath = colorTreeView.SelectedNode?.FullPath;


            if (rootTreeNode == null)
                return;

            if (rootTreeNode.IsExpanded == true)
            {
                m_saveExpandedNodePaths.Add(rootTreeNode.FullPath);
                foreach (TreeNode tn in rootTreeNode.Nodes)
                {
                    if (tn.IsExpanded)
                    {
                        m_saveExpandedNodePaths.Add(tn.FullPath);

                        foreach (TreeNode tn2 in tn.Nodes)
                        {
                            if (tn2.IsExpanded)
                            {
                                m_saveExpandedNodePaths.Add(tn2.FullPath);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Walks the rebuilt tree down the same three levels, expanding nodes whose paths were
        /// saved and collapsing the rest, while looking for the saved selected path. Color items
        /// are searched only under expanded books and only if no match was found higher up. With no
        /// match the root is selected.
        /// </summary>
        private void restoreTreeState()
        {
            if (m_saveExpandedNodePaths == null)
                return;

            if (rootTreeNode == null)
                return;

            TreeNode selectedNode = null;

            if (m_saveExpandedNodePaths.Contains(rootTreeNode.FullPath))
            {
                rootTreeNode.Expand();
                foreach (TreeNode tn in rootTreeNode.Nodes)
                {
                    // Matching is by FullPath, so a renamed or deleted node is not found. Among
                    // siblings with the same path the last one wins here, while the color-level
                    // search keeps the first.
                    if (tn.FullPath == m_saveSelectedNodePath)
                        selectedNode = tn;

                    if (m_saveExpandedNodePaths.Contains(tn.FullPath))
                    {
                        tn.Expand();

                        foreach (TreeNode tn2 in tn.Nodes)
                        {
                            if (tn2.FullPath == m_saveSelectedNodePath)
                                selectedNode = tn2;

                            if (m_saveExpandedNodePaths.Contains(tn2.FullPath))
                            {
                                tn2.Expand();

                                if (selectedNode == null)
                                {
                                    foreach (TreeNode tn3 in tn2.Nodes)
                                    {
                                        if (tn3.FullPath == m_saveSelectedNodePath)
                                        {
                                            selectedNode = tn3;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                tn2.Collapse();
                            }
                        }
                    }
                    else
                    {
                        tn.Collapse();
                    }
                }
            }
            else
            {
                rootTreeNode.Collapse();
            }

            if (selectedNode != null)
                colorTreeView.SelectedNode = selectedNode;
            else
                colorTreeView.SelectedNode = rootTreeNode;
        }

        /// <summary>
        /// Opens the colorant-set options dialog filled from the cached print technology and anilox
        /// fields, and on OK writes the result onto the selected book. This method makes no
        /// database call; it only updates the in-memory book, the cached fields and the property
        /// rows.
        /// </summary>
        private void editPropertyButton2_Click(object sender, EventArgs e)
        {
            var viewModel = new ColorantSetOptionsViewModel
            {
                PrintTechnology = m_printTechnology,
                AniloxVolume = m_aniloxVolume,
                AniloxVolumeUnits = m_aniloxVolumeUnits
            };
            var dialog = new ColorantSetOptionsDlg()
            {
                ViewModel = viewModel
            };
            var result = dialog.ShowDialog();
            if (result != DialogResult.OK) return;

            // Get selected ColorBook, set new value
            ColorBranchTreeNode cbtn = getSelectedCBTN();
            // The selected branch node must carry a book, since the dialog's values are written
            // straight onto CBook.
            cbtn.CBook.PrintTechnology = viewModel.PrintTechnology;
            cbtn.CBook.AniloxVolume = viewModel.AniloxVolume;
            cbtn.CBook.AniloxVolumeUnits = viewModel.AniloxVolumeUnits;

            // print technology
            propertiesLabel3.Visible = true;
            propertiesLabel3.Text = MasterLocalizationList.PrintTechnology;
            propertiesValue3.Visible = true;
            m_printTechnology = cbtn.CBook.PrintTechnology;
            // A null technology shows as not set; every listed enum value has its own label.
            switch (cbtn.CBook.PrintTechnology)
            {
                case null:
                    propertiesValue3.Text = MasterLocalizationList.NotSet;
                    break;
                case PrintTechnologyType.Other:
                    propertiesValue3.Text = MasterLocalizationList.Other;
                    break;
                case PrintTechnologyType.Flexo:
                    propertiesValue3.Text = MasterLocalizationList.Flexo;
                    break;
                case PrintTechnologyType.Offset:
                    propertiesValue3.Text = MasterLocalizationList.Offset;
                    break;
                case PrintTechnologyType.Gravure:
                    propertiesValue3.Text = MasterLocalizationList.Gravure;
                    break;
                default:
                    // A value that is none of the listed print technologies throws here, before
                    // the anilox row is updated.
                    throw new ArgumentOutOfRangeException();
            }
            editPropertyButton2.Enabled = true;
            editPropertyButton2.Visible = true;

            // The anilox row is shown only for flexo. For other technologies the cached anilox
            // values are cleared and the row is hidden.
            if (cbtn.CBook.PrintTechnology == PrintTechnologyType.Flexo)
            {
                m_aniloxVolume = cbtn.CBook.AniloxVolume;
                m_aniloxVolumeUnits = cbtn.CBook.AniloxVolumeUnits;
                propertiesLabel4.Text = MasterLocalizationList.AniloxVolume;
                // With a volume of 4, for example, the text is "4" followed by a space and the
                // book's units string.
                propertiesValue4.Text = cbtn.CBook.AniloxVolume == null
                    ? MasterLocalizationList.NotSet
                    : $"{cbtn.CBook.AniloxVolume} {cbtn.CBook.AniloxVolumeUnitsString}";
                propertiesLabel4.Visible = true;
                propertiesValue4.Visible = true;
            }
            else
            {
                m_aniloxVolume = null;
                m_aniloxVolumeUnits = null;
                propertiesLabel4.Visible = false;
                propertiesValue4.Visible = false;
            }
            updateControls(false, false);
        }

        /// <summary>
        /// With a color book selected this opens the color fields editor. Otherwise it edits the
        /// group list of the loaded library through the save dialog, merging the user's choices
        /// with the groups the user does not belong to.
        /// </summary>
        private void editPropertyButton1_Click(object sender, EventArgs e)
        {
            if (!(string.IsNullOrEmpty(SelectedColorBookName)))
            {
                colorFieldsButton_Click(sender, e);
            }
            else
            {  
                SaveColorBookDlg dlg = new SaveColorBookDlg();
                dlg.Text = telraLor.Strings.StringConstants.Groups2;

                if (loadedLibraryNode != null)
                {
                    ColorBranchTreeNode cbtn = (ColorBranchTreeNode)loadedLibraryNode.Tag;
                    if ((cbtn != null) && (cbtn.Type == NodeType.Library))
                    {

                        dlg.SelectedName = loadedLibraryNode.Text;
                        dlg.SetCLib(cbtn.Clib.Id, cbtn.Clib.Name, ChromaDatabase.GroupsToCSVString(cbtn.Clib.Groups));

                        // Groups of the library that are not among the user's groups are always
                        // kept. The user's own groups are kept only if still ticked, and newly
                        // ticked groups are appended. For example, library {A,B,X}, user {A,B} and
                        // chosen {B,C} give {B,X,C}.
                        List<Group> saveRemainder = new List<Group>();
                       
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            Cursor = Cursors.WaitCursor;
                            Group[] newGroups = dlg.SelectedGroups;
                            Group[] currentGroups;

                            // Get groups that are not in the User permissions list.
                            for (int jj = 0; jj < cbtn.Clib.Groups.Length; jj++)
                            {
                                if (isGroupInArray(ChromaDatabase.GlobalChromaDatabase.User.Groups, cbtn.Clib.Groups[jj]))
                                {
                                    if (isGroupInArray(newGroups, cbtn.Clib.Groups[jj]))
                                    {
                                        saveRemainder.Add(cbtn.Clib.Groups[jj]);
                                    }
                                }
                                else
                                {
                                    saveRemainder.Add(cbtn.Clib.Groups[jj]);
                                }
                            }

                            // currentGroups is taken before the append loop, so a group listed
                            // twice in the dialog's result is added twice.
                            currentGroups = saveRemainder.ToArray();

                            for (int jj = 0; jj < newGroups.Count(); jj++)
                            {
                                if (!isGroupInArray(currentGroups, newGroups[jj]))
                                {
                                    saveRemainder.Add(newGroups[jj]);
                                }
                            }

                            cbtn.Clib.Groups = saveRemainder.ToArray();
                            
                            // The merged list is stored on the library object before the database
                            // update, and the properties panel is then redrawn from that object.
                            updateColorLibraryInDb(cbtn.Clib);

                            updatePropertiesDlg(loadedLibraryNode);
                            Cursor = Cursors.Default;
                        }
                        // Focus returns to the tree whether the dialog was confirmed or cancelled.
                        colorTreeView.Focus();
                    }
                }
            }
        }
    }

}
