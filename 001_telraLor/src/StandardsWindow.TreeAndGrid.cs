using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Tree building from the database, library and book create/rename/delete, loading a book
    /// into the colour grid, grid row handling (append, insert, move, icons, sort), saving and
    /// exporting the book, and the enabling of the window's controls.
    /// </summary>
    public partial class StandardsWindow : Form
    {
        #region Constants and state

        private const string COLOR_ITEM_PROP_COMMA = ", ";
        /// <summary>Width of the swatch drawn left of a colour item in the tree.</summary>
        private const int COLOR_SWATCH_WIDTH = 16;
        /// <summary>Extra width given to a node's text so long names are not clipped at the label bounds.</summary>
        private const int TREEVIEW_NODE_WIDTH_OFFSET = 40;
        /// <summary>0x20; the designer also uses it as the 32 px row and item height.</summary>
        private const int MOUSEEVENTF_MIDDLEDOWN = 0x0020;

        // Permissions of the signed-in user, set by LoadFromAdmin.
        private bool m_canEdit = false;
        private bool m_canAdd = false;
        private bool m_canAddTags = false;
        private bool m_canDelete = false;
        private bool m_canImportTags = false;
        private bool m_samplesEditAccess = false;
        private bool m_isSamplesOnly = false;
        private bool m_isViewOnly = true;

        private bool m_isDeleting = false;
        private bool m_isSearching = false;
        private GlobalPreference m_globalPrefs = null;

        // Label editing of a tree node (see startLabelEdit / checkLabelEdit).
        private TreeNode m_editNode = null;
        private int m_editNodeDrawCount = 0;

        // Colorant set properties of the selected book, kept for colorBookFromInkGridView.
        private PrintTechnologyType? m_printTechnology = null;
        private decimal? m_aniloxVolume = null;
        private AniloxVolumeUnits? m_aniloxVolumeUnits = null;

        private string m_lastSpectroDensError = string.Empty;

        // Drag and drop into the colour grid.
        private string dragSourceControl = null;
        private int rowIndexFromInkGridViewMouseDown = -1;
        private int rowIndexOfItemfromInkGridViewMouseToDrop = -1;

        #endregion

        #region Public interface

        /// <summary>Name of the colour book shown in the grid; empty when none is loaded.</summary>
        public string SelectedColorBookName
        {
            get
            {
                TreeNode tn = getSelectedColorBookTN();
                return tn != null ? tn.Text : string.Empty;
            }
        }

        /// <summary>A dark overlay over this window's screen, to own a modal dialog; the caller closes it.</summary>
        public Form DarkenWindow()
        {
            Form dark = GUITools.DarkenWindow(this);
            dark.Show(this);
            return dark;
        }

        /// <summary>Tree image index for a book: locked, colorant set (complete or not) or plain book.</summary>
        public static int GetNodeTypeForBook(ColorBook cb)
        {
            if (cb == null) return (int)NodeType.ColorBook;
            if (cb.IsLock) return (int)NodeType.ColorBookLocked;
            if (cb.IsColorantSet)
                return cb.IsValidColorantSet() ? (int)NodeType.ColorantSet : (int)NodeType.ColorantSetIncomplete;
            return (int)NodeType.ColorBook;
        }

        /// <summary>
        /// Loads the colour libraries the user can see and builds the tree: the root, one node
        /// per library and one per book with its colours. Returns false when the libraries could
        /// not be read (the database error is shown).
        /// </summary>
        public bool InitializeColorTree(bool avoidFullyLoadingBooks)
        {
            ChromaDatabase db = ChromaDatabase.GlobalChromaDatabase;
            if (!db.ColorLibrariesLoaded && !db.LoadColorLibraryList(avoidFullyLoadingBooks))
            {
                MessageBox.Show(this, db.LastError);
                return false;
            }

            colorTreeView.BeginUpdate();
            colorTreeView.Nodes.Clear();
            rootTreeNode = new TreeNode(StringConstants.Root)
            {
                Tag = new ColorBranchTreeNode(NodeType.Root, StringConstants.Root),
                ImageIndex = (int)NodeType.Root,
                SelectedImageIndex = (int)NodeType.Root
            };
            colorTreeView.Nodes.Add(rootTreeNode);

            foreach (ColorLibrary lib in db.ColorLibraryList ?? new List<ColorLibrary>())
                addLibraryNode(lib);

            rootTreeNode.Expand();
            colorTreeView.EndUpdate();
            // Mono's Nodes.Clear() leaves SelectedNode on a removed node below a removed one.
            if (colorTreeView.SelectedNode?.TreeView == null)
                colorTreeView.SelectedNode = rootTreeNode;
            updateControls(false, false);
            statusStrip1.RefreshAll();
            return true;
        }

        #endregion

        #region Tree

        private TreeNode addLibraryNode(ColorLibrary lib)
        {
            TreeNode libNode = new TreeNode(lib.Name)
            {
                Tag = new ColorBranchTreeNode(NodeType.Library, lib.Name, lib),
                ImageIndex = (int)NodeType.Library,
                SelectedImageIndex = (int)NodeType.Library
            };
            rootTreeNode.Nodes.Add(libNode);
            foreach (ColorBook cb in lib.ColorBooks ?? new ColorBook[0])
                if (cb != null)
                    loadColorBookFromDb(libNode, cb);
            return libNode;
        }

        /// <summary>
        /// Reads the libraries again and rebuilds the tree, selecting again the selected node (by
        /// path; a colour's book) when it still exists, which loads its view as a click does.
        /// </summary>
        private void refreshTreeViewfromDb(bool loadSelectedWorkbench)
        {
            TreeNode selected = colorTreeView.SelectedNode;
            string selectedPath = (selected?.Level == 3 ? selected.Parent : selected)?.FullPath;
            ChromaDatabase.GlobalChromaDatabase.ClearColorLibrariesList();
            if (!InitializeColorTree(false))
                return;

            TreeNode sel = selectedPath != null ? findTreeViewNodeByFullPath(selectedPath) : null;
            if (sel != null)
            {
                colorTreeView.SelectedNode = sel;
                if (loadSelectedWorkbench)
                    loadSelectedWorkbenchView(sel);
            }
        }

        /// <summary>
        /// The tree node of a search result path: "library\book\colour" (or with '/'). Returns the
        /// deepest node found along the path, the root when nothing matches.
        /// </summary>
        private TreeNode findTreeNodeBySearchPath(string path)
        {
            TreeNode node = rootTreeNode;
            if (node == null || string.IsNullOrEmpty(path))
                return node;
            foreach (string part in path.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                TreeNode next = node.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == part);
                if (next == null)
                    break;
                node = next;
            }
            return node;
        }

        /// <summary>Reloads the book's node from the database copy (after a colour was added elsewhere).</summary>
        private void refreshBookInTreeView(ColorBook book)
        {
            if (book == null || rootTreeNode == null) return;
            foreach (TreeNode libNode in rootTreeNode.Nodes)
            {
                foreach (TreeNode bookNode in libNode.Nodes)
                {
                    ColorBranchTreeNode cbtn = bookNode.Tag as ColorBranchTreeNode;
                    if (cbtn?.CBook == null || cbtn.CBook.Id != book.Id) continue;
                    ColorBook fresh = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook(book.Id, book.Name, false, true) ?? book;
                    updateColorBookNode(bookNode, fresh);
                    if (bookNode == getSelectedColorBookTN())
                        loadColorBook(bookNode, true);
                    return;
                }
            }
        }

        private void createNewLibrary(TreeNode parent, string baseName)
        {
            if (!isRootNode(parent) || !m_canAdd) return;
            ColorLibrary lib = new ColorLibrary
            {
                Name = RetrieveUniqueNodeName(parent, baseName),
                ColorBooks = new ColorBook[0]
            };
            Cursor = Cursors.WaitCursor;
            int id = ChromaDatabase.GlobalChromaDatabase.AddColorLibrary(lib);
            Cursor = Cursors.Default;
            if (id == -1)
            {
                MessageBox.Show(this, ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }
            lib.Id = id;
            TreeNode libNode = addLibraryNode(lib);
            colorTreeView.SelectedNode = libNode;
            updatePropertiesDlg(libNode);
            beginNodeRename(libNode);
            updateControls(false, false);
        }

        private void createNewColorBook(TreeNode libNode, string baseName, bool isColorantSet)
        {
            ColorBranchTreeNode libItem = libNode?.Tag as ColorBranchTreeNode;
            if (libItem == null || libItem.Type != NodeType.Library || !m_canAdd) return;

            ColorBook book = new ColorBook
            {
                Name = RetrieveUniqueNodeName(libNode, baseName),
                IsColorantSet = isColorantSet,
                Colors = new ColorObject[0]
            };
            Cursor = Cursors.WaitCursor;
            int id = addColorBookToDb(libItem.Clib.Id, book);
            Cursor = Cursors.Default;
            if (id == -1) return;
            book.Id = id;

            // AddColorBook has put the book into the cached library (lib).
            ColorLibrary lib = libItem.Clib;
            loadColorBookFromDb(libNode, book);
            TreeNode bookNode = libNode.Nodes[libNode.Nodes.Count - 1];
            ((ColorBranchTreeNode)bookNode.Tag).Clib = lib;
            libNode.Expand();
            colorTreeView.SelectedNode = bookNode;
            updatePropertiesDlg(bookNode);
            loadBookGridView(libNode);
            beginNodeRename(bookNode);
            updateControls(false, false);
        }

        /// <summary>Adds a book to a library in the database; returns its id, -1 on failure (the error is shown).</summary>
        private int addColorBookToDb(int libId, ColorBook cbook)
        {
            int id = ChromaDatabase.GlobalChromaDatabase.AddColorBook(libId, cbook);
            if (id == -1)
                MessageBox.Show(this, ChromaDatabase.GlobalChromaDatabase.LastError);
            return id;
        }

        /// <summary>Adds a copy of a book to a library; on success the book carries its new id.</summary>
        private bool saveColorBookToDb(int libId, ColorBook cbook)
        {
            int id = addColorBookToDb(libId, cbook);
            if (id == -1) return false;
            cbook.Id = id;
            return true;
        }

        private bool removeColorLibraryFromDb(int id)
        {
            bool ok = ChromaDatabase.GlobalChromaDatabase.DeleteColorLibrary(id);
            if (!ok) MessageBox.Show(this, ChromaDatabase.GlobalChromaDatabase.LastError);
            return ok;
        }

        private bool removeColorBookFromDb(int id)
        {
            bool ok = ChromaDatabase.GlobalChromaDatabase.DeleteColorBook(id);
            if (!ok) MessageBox.Show(this, ChromaDatabase.GlobalChromaDatabase.LastError);
            else if (getSelectedCBTN()?.CBook?.Id == id)
                unloadColorBook();
            return ok;
        }

        private void updateColorLibraryInDb(ColorLibrary lib)
        {
            if (!ChromaDatabase.GlobalChromaDatabase.UpdateColorLibrary(lib))
                MessageBox.Show(this, ChromaDatabase.GlobalChromaDatabase.LastError);
        }

        /// <summary>Writes a renamed library or book (its tag already holds the new name) to the database.</summary>
        private bool updateDbItem(TreeNode tn)
        {
            ColorBranchTreeNode cbtn = tn?.Tag as ColorBranchTreeNode;
            if (cbtn == null) return false;
            bool ok;
            switch (cbtn.Type)
            {
                case NodeType.Library:
                    ok = ChromaDatabase.GlobalChromaDatabase.UpdateColorLibrary(cbtn.Clib);
                    break;
                case NodeType.ColorBook:
                case NodeType.ColorBookLocked:
                    ok = ChromaDatabase.GlobalChromaDatabase.UpdateColorBookName(cbtn.CBook);
                    break;
                default:
                    return false;
            }
            if (!ok) MessageBox.Show(this, ChromaDatabase.GlobalChromaDatabase.LastError);
            return ok;
        }

        /// <summary>Shows the renamed item in the workbench: the library's book list or the loaded book's title.</summary>
        private void updateWorkbench(TreeNode tn)
        {
            ColorBranchTreeNode cbtn = tn?.Tag as ColorBranchTreeNode;
            if (cbtn == null) return;
            if (cbtn.Type == NodeType.Library && loadedLibraryNode == tn)
                loadBookGridView(tn);
            else if (cbtn.Type == NodeType.ColorBook && tn.Parent != null && loadedLibraryNode == tn.Parent)
                loadBookGridView(tn.Parent);
        }

        private void updateColorBookName(TreeNode tn)
        {
            if (tn != null && tn == getSelectedColorBookTN())
            {
                colorBookNameTextBox.Text = tn.Text;
                if (m_origColorBook != null)
                    m_origColorBook.Name = tn.Text;
            }
        }

        /// <summary>Lists the books of a library in the book grid (type, name, colour count, dates).</summary>
        private void loadBookGridView(TreeNode libNode)
        {
            loadedLibraryNode = libNode;
            bookGridView.Rows.Clear();
            if (libNode == null) return;
            foreach (TreeNode bookNode in libNode.Nodes)
            {
                ColorBranchTreeNode cbtn = bookNode.Tag as ColorBranchTreeNode;
                ColorBook cb = cbtn?.CBook;
                if (cb == null) continue;
                int imageIndex = GetNodeTypeForBook(cb);
                Image typeImage = imageIndex < treeViewImageList.Images.Count ? treeViewImageList.Images[imageIndex] : null;
                int count = cb.Colors != null && cb.Colors.Length > 0 ? cb.Colors.Length : cb.ColorCount;
                DateTime? modified = cb.ClientLastModified ?? cb.ModifiedDate;
                bookGridView.Rows.Add(typeImage, cb.Name, count.ToString(),
                    modified.HasValue ? modified.Value.ToString("g") : string.Empty,
                    cb.CreateDate == DateTime.MinValue ? string.Empty : cb.CreateDate.ToString("g"),
                    bookNode);
            }
        }

        #endregion

        #region Loading a book into the grid

        /// <summary>
        /// Shows a book's colours in the grid. The book is read in full from the database when the
        /// tree only holds a summary, or always when reload is set.
        /// </summary>
        private void loadColorBook(TreeNode tn, bool reload)
        {
            ColorBranchTreeNode cbtn = tn?.Tag as ColorBranchTreeNode;
            if (cbtn?.CBook == null) return;

            Cursor = Cursors.WaitCursor;
            ColorBook book = cbtn.CBook;
            if (reload || !book.IsFullyLoaded || book.Colors == null)
            {
                ColorBook full = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook(book.Id, book.Name, false, reload);
                if (full == null)
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(this, ChromaDatabase.GlobalChromaDatabase.LastError);
                    return;
                }
                book = full;
                cbtn.CBook = full;
            }

            bool prevLoading = m_isLoading;
            m_isLoading = true;
            unloadColorBook();
            setSelectedColorBookTN(tn);

            m_origColorBook = new ColorBook(book);
            m_bookFieldSetArray = ColorFieldSet.CleanColorFieldSets(book.ColorFieldSetArray ?? new ColorFieldSet[0]);
            m_printTechnology = book.PrintTechnology;
            m_aniloxVolume = book.AniloxVolume;
            m_aniloxVolumeUnits = book.AniloxVolumeUnits;
            SelectedBookIsColorantSet = book.IsColorantSet;
            colorBookNameTextBox.Text = book.Name;
            bookIcon.ImageIndex = GetNodeTypeForBook(book);

            List<InkCorrection> corrections = ChromaDatabase.GlobalChromaDatabase.InkCorrectionsForBook(book.Id) ?? new List<InkCorrection>();
            m_bookInkCorrections = new List<InkCorrection>(corrections);
            m_bookOrigInkCorrections = new List<InkCorrection>(corrections);

            foreach (ColorObject co in book.Colors)
                if (co != null)
                    appendRow(new ColorObject(co), false);
            updateInMemoryColorList();

            m_isLoading = prevLoading;
            if (inkGridView.RowCount > 0)
            {
                inkGridView.Rows[0].Selected = true;
                m_selectedIndex = 0;
                updateColorDetailsFromInkSelection(0);
                updateColorCompareFromInkSelection(0);
                updateColorTagsFromInkSelection(0);
            }
            else
            {
                updateColorDetailsFromInkSelection(-1);
                updateColorCompareFromInkSelection(-1);
                updateColorTagsFromInkSelection(-1);
            }
            Cursor = Cursors.Default;
            updateControls(false, false);
        }

        #endregion

        #region Grid rows

        /// <summary>
        /// Adds a colour as the last grid row. A row added in this session (edited) has its number
        /// in red; colorBookFromInkGridView stamps those with the user and time.
        /// </summary>
        private int appendRow(ColorObject co, bool edited)
        {
            // The row is filled before it is added: the first row becomes current at once, and
            // SelectionChanged must see its number, name and colour.
            DataGridViewRow r = new DataGridViewRow();
            r.CreateCells(inkGridView);
            fillRow(r, inkGridView.RowCount + 1, co, edited);
            int row = inkGridView.Rows.Add(r);
            refreshInkGridViewIcons(row);
            return row;
        }

        private void fillRow(DataGridViewRow r, int number, ColorObject co, bool edited)
        {
            r.Cells[(int)InkColumn.Num].Value = number.ToString();
            r.Cells[(int)InkColumn.Num].Style.ForeColor = edited ? Color.Red : inkGridView.DefaultCellStyle.ForeColor;
            r.Cells[(int)InkColumn.Ref].Value = string.Empty;
            r.Cells[(int)InkColumn.Ref].Style.BackColor = co.GetColor();
            r.Cells[(int)InkColumn.Ref].Style.SelectionBackColor = co.GetColor();
            r.Cells[(int)InkColumn.Name].Value = co.Name ?? string.Empty;
            r.Cells[(int)InkColumn.Ink].Value = co;
            refreshInkGridViewIcons(r.Index);
        }

        /// <summary>Appends a new colour to the grid as a change of the loaded book.</summary>
        private void appendInkGridView(ColorObject co)
        {
            if (co == null) return;
            co.Name = RetrieveUniqueColorNameForInkGridView(co.Name ?? string.Empty);
            // A colour of no type (read from a file) joins the book as the standard it is stored as.
            if (co.ObjectType == ColorObjectType.Undefined) co.ObjectType = ColorObjectType.Standard;
            appendRow(co, true);
            m_colorBookMerger.AddColorToLocalChangeList(co);
            updateInMemoryColorList();
        }

        /// <summary>Appends the colours of a book (an import). A non-empty name renames a single colour.</summary>
        private void appendInkGridView(ColorBook book, string name)
        {
            if (book?.Colors == null) return;
            foreach (ColorObject co in book.Colors.Where(c => c != null))
            {
                if (!string.IsNullOrEmpty(name) && book.Colors.Length == 1)
                    co.Name = name;
                appendInkGridView(co);
            }
        }

        /// <summary>Appends measured colours; nonTruncatedColorName replaces the device's shortened name of a single colour.</summary>
        private void appendInkGridView(Zalterix.ZalterixDevices.ColorLibrary clib, string nonTruncatedColorName)
        {
            if (clib == null) return;
            ColorBook book = SelmeRia.Converters.ColorLibraryToColorBookConverter.Instance.Convert(clib);
            appendInkGridView(book, nonTruncatedColorName);
        }

        /// <summary>Appends a colour item node of the tree as a stored (unchanged) row.</summary>
        private void appendInkGridView(TreeNode node)
        {
            ColorBranchTreeNode cbtn = node?.Tag as ColorBranchTreeNode;
            ColorObject co = cbtn?.CObject;
            if (co == null && node?.Parent?.Tag is ColorBranchTreeNode parent && parent.CBook?.Colors != null && node.Index < parent.CBook.Colors.Length)
                co = parent.CBook.Colors[node.Index];
            if (co != null)
                appendRow(new ColorObject(co), false);
        }

        /// <summary>
        /// Inserts the colours of a dragged book at a grid position, renumbering the rows after
        /// it. Colours dropped into a colorant set keep their pigment data; others lose it.
        /// </summary>
        private void InkGridViewInsertColorBook(int rowOffset, ColorBook book, bool toColorantSet)
        {
            if (book == null) return;
            ColorBook full = (book.IsFullyLoaded && book.Colors != null) ? book
                : ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook(book.Id, book.Name) ?? book;
            int offset = rowOffset;
            foreach (ColorObject co in full.Colors ?? new ColorObject[0])
            {
                if (co == null) continue;
                ColorObject clone = new ColorObject(co);
                applyBookFieldSets(clone, full.ColorFieldSetArray);
                InkGridViewInsertColorItem(offset++, clone.Name, clone, toColorantSet);
            }
        }

        /// <summary>Inserts one colour at a grid position under a unique name and selects it.</summary>
        private void InkGridViewInsertColorItem(int rowOffset, string name, ColorObject color, bool toColorantSet)
        {
            if (color == null) return;
            if (m_isViewOnly || !m_canEdit)
            {
                MessageBox.Show(this, MessageBoxStrings.CannotCopy);
                return;
            }
            ColorObject co = new ColorObject(color);
            if (!toColorantSet)
                co.PigmentLoad = null;
            co.Name = RetrieveUniqueColorNameForInkGridView(string.IsNullOrEmpty(name) ? co.Name : name);

            int row = (rowOffset < 0 || rowOffset > inkGridView.RowCount) ? inkGridView.RowCount : rowOffset;
            inkGridView.Rows.Insert(row, 1);
            fillRow(inkGridView.Rows[row], row + 1, co, true);
            renumberRows();
            m_colorBookMerger.AddColorToLocalChangeList(co);

            deselectAllRows();
            inkGridView.Rows[row].Selected = true;
            updateInMemoryColorList();
            updateControls(false, false);
        }

        /// <summary>Moves a row to another position (drag within the grid) and renumbers the rows.</summary>
        private void InkGridViewMoveColorItem(int fromRow, int toRow, string name, ColorObject color, bool isReference)
        {
            if (fromRow < 0 || fromRow >= inkGridView.RowCount) return;
            if (toRow < 0 || toRow >= inkGridView.RowCount) toRow = inkGridView.RowCount - 1;
            if (toRow == fromRow) return;

            m_isLoading = true;
            inkGridView.Rows.RemoveAt(fromRow);
            inkGridView.Rows.Insert(toRow, 1);
            fillRow(inkGridView.Rows[toRow], toRow + 1, color, isReference);
            inkGridView[(int)InkColumn.Name, toRow].Value = name;
            renumberRows();
            // Moving changes the book's order, which is saved with the book.
            inkGridView[(int)InkColumn.Num, toRow].Style.ForeColor = Color.Red;
            m_isLoading = false;

            deselectAllRows();
            inkGridView.Rows[toRow].Selected = true;
            m_selectedIndex = toRow;
            updateInMemoryColorList();
            updateControls(false, false);
        }

        /// <summary>Numbers the rows 1..n in their current order (the "#" column is the book order).</summary>
        private void renumberRows()
        {
            for (int i = 0; i < inkGridView.RowCount; i++)
                inkGridView[(int)InkColumn.Num, i].Value = (i + 1).ToString();
        }

        /// <summary>
        /// The given name, or the name with " (n)" appended when another row already uses it:
        /// "Red", "Red (1)", "Red (2)"...
        /// </summary>
        private string RetrieveUniqueColorNameForInkGridView(string name)
        {
            HashSet<string> used = new HashSet<string>(inkGridView.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[(int)InkColumn.Name].Value as string).Where(n => n != null));
            if (!used.Contains(name)) return name;
            int n = 1;
            while (used.Contains(string.Format("{0} ({1})", name, n))) n++;
            return string.Format("{0} ({1})", name, n);
        }

        /// <summary>Row index of the colour with this name, -1 when none.</summary>
        private int findColorByName(string name)
        {
            for (int i = 0; i < inkGridView.RowCount; i++)
                if ((inkGridView[(int)InkColumn.Name, i].Value as string) == name)
                    return i;
            return -1;
        }

        /// <summary>
        /// Refreshes a row's status columns from its colour: spectral data missing, note,
        /// samples, clear (substrate), verified, source (PantoneLIVE / OpenColor) and dE.
        /// </summary>
        private void refreshInkGridViewIcons(int row)
        {
            if (row < 0 || row >= inkGridView.RowCount) return;
            ColorObject co = inkGridView[(int)InkColumn.Ink, row].Value as ColorObject;
            if (co == null) return;
            Image empty = Properties.Resources.empty;
            inkGridView[(int)InkColumn.NoSpectral, row].Value = co.HasRef31 ? empty : Properties.Resources.lucide_x;
            inkGridView[(int)InkColumn.Note, row].Value = string.IsNullOrWhiteSpace(co.Notes) ? empty : Properties.Resources.lucide_pencil;
            inkGridView[(int)InkColumn.Samples, row].Value = (co.Measurements != null && co.Measurements.Length > 1) ? Properties.Resources.lucide_droplets : empty;
            inkGridView[(int)InkColumn.IsClear, row].Value = co.IsClear ? Properties.Resources.lucide_star : empty;
            inkGridView[(int)InkColumn.IsVerified, row].Value = co.IsValidated ? Properties.Resources.lucide_circle_check : empty;
            inkGridView[(int)InkColumn.Source, row].Value =
                !string.IsNullOrEmpty(co.PantoneColorID) ? "PantoneLIVE" :
                co.SpectralGenerationColorantSetId > 0 ? "SmartInk" : string.Empty;
        }

        private void deselectAllRows()
        {
            inkGridView.ClearSelection();
        }

        /// <summary>Sorts the grid by its "#" column (the book order).</summary>
        private void sortInkGridView()
        {
            renumberRowsIfMissing();
            inkGridView.Sort(inkGridView.Columns[(int)InkColumn.Num], ListSortDirection.Ascending);
        }

        private void renumberRowsIfMissing()
        {
            for (int i = 0; i < inkGridView.RowCount; i++)
            {
                int n;
                if (!int.TryParse(inkGridView[(int)InkColumn.Num, i].Value as string, out n))
                    inkGridView[(int)InkColumn.Num, i].Value = (i + 1).ToString();
            }
        }

        /// <summary>Dragging rows is allowed only while the grid shows the book order.</summary>
        private bool isInkGridViewSortedByColorPosition()
        {
            return inkGridView.SortedColumn == null ||
                   (inkGridView.SortedColumn.Index == (int)InkColumn.Num && inkGridView.SortOrder != SortOrder.Descending);
        }

        private bool isInkGridViewShowingSearchResults()
        {
            return inkGridViewIsShowingSearchResults();
        }

        /// <summary>Rebuilds the in-memory copy of the grid rows (number, name, colour, changed).</summary>
        private void updateInMemoryColorList()
        {
            m_inMemoryColorList.Clear();
            for (int i = 0; i < inkGridView.RowCount; i++)
            {
                ColorObject co = inkGridView[(int)InkColumn.Ink, i].Value as ColorObject;
                m_inMemoryColorList.Add(new InMemoryColorRow
                {
                    Num = inkGridView[(int)InkColumn.Num, i].Value as string,
                    Name = inkGridView[(int)InkColumn.Name, i].Value as string,
                    standardObject = co,
                    color = co != null ? co.GetColor() : Color.Empty,
                    HasChange = inkGridView[(int)InkColumn.Num, i].Style.ForeColor == Color.Red
                });
            }
        }

        /// <summary>A new colour for the add dialog, with the book's default tag sets.</summary>
        private ColorObject createNewColorObj()
        {
            ColorObject co = new ColorObject();
            co.Name = RetrieveUniqueColorNameForInkGridView("New Color");
            co.ObjectType = ColorObjectType.Standard;
            applyBookFieldSets(co, m_bookFieldSetArray);
            return co;
        }

        /// <summary>Gives a colour copies of the book's tag sets it does not carry yet (matched by Guid).</summary>
        private static void applyBookFieldSets(ColorObject co, ColorFieldSet[] bookSets)
        {
            if (bookSets == null || bookSets.Length == 0) return;
            List<ColorFieldSet> sets = new List<ColorFieldSet>(co.ColorFieldSetArray ?? new ColorFieldSet[0]);
            foreach (ColorFieldSet set in bookSets)
                if (set != null && !sets.Any(s => s.Guid == set.Guid))
                    sets.Add(new ColorFieldSet(set));
            co.ColorFieldSetArray = sets.ToArray();
        }

        #endregion

        #region Import / save / export

        /// <summary>Asks for a colour file and imports its colours into the loaded book.</summary>
        private void handleImportColor(bool toColorantSet)
        {
            string filePath, safeName;
            if (!GUITools.AskUserForColorLibraryFileEx(out filePath, out safeName, this, toColorantSet))
                return;
            m_clibPath = filePath;
            importColorsFromFile(filePath, toColorantSet);
        }

        /// <summary>Asks for a colour file and imports it as a new book (or colorant set) of the selected library.</summary>
        private void handleImportColorBook(bool asColorantSet)
        {
            if (!isLibraryNode(colorTreeView.SelectedNode))
                return;
            string filePath, safeName;
            if (!GUITools.AskUserForColorLibraryFileEx(out filePath, out safeName, this, asColorantSet))
                return;
            m_clibPath = filePath;

            ImportColorLibraryDlg dlg = new ImportColorLibraryDlg(this, true);
            dlg.AllowLabOnlyColors = !asColorantSet;
            if (!dlg.LoadColorLib(filePath, asColorantSet) || dlg.ShowDialog(this) != DialogResult.OK)
                return;
            Zalterix.ZalterixDevices.ColorLibrary selected = dlg.SelectedColors;
            if (selected == null || selected.Measurements.Count == 0)
                return;

            ColorBook book = SelmeRia.Converters.ColorLibraryToColorBookConverter.Instance.Convert(selected);
            book.IsColorantSet = asColorantSet;
            string name = RetrieveUniqueNodeName(colorTreeView.SelectedNode, System.IO.Path.GetFileNameWithoutExtension(safeName));
            importNewColorBook(name, book);
        }

        /// <summary>
        /// Saves the grid to the loaded book in the database, with its ink corrections. On success
        /// the tree node, the saved copy and the change markers are brought up to date.
        /// </summary>
        private bool saveToSelectedColorBook()
        {
            TreeNode bookNode = getSelectedColorBookTN();
            ColorBranchTreeNode cbtn = bookNode?.Tag as ColorBranchTreeNode;
            if (cbtn?.CBook == null) return false;
            if (m_isViewOnly)
            {
                MessageBox.Show(this, MessageBoxStrings.CannotCopy);
                return false;
            }

            ColorBook book = colorBookFromInkGridView(false);
            book.Id = cbtn.CBook.Id;
            book.Name = bookNode.Text;
            book.IsLock = cbtn.CBook.IsLock;
            book.PantoneLivePalID = cbtn.CBook.PantoneLivePalID;

            Cursor = Cursors.WaitCursor;
            m_userIsSavingBook = true;
            bool ok = ChromaDatabase.GlobalChromaDatabase.UpdateColorBook(book);
            if (ok && InkCorrection.InkCorrectionsChanged(m_bookOrigInkCorrections, m_bookInkCorrections))
                ok = ChromaDatabase.GlobalChromaDatabase.UpdateInkCorrectionsForBook(book.Id, m_bookInkCorrections);
            m_userIsSavingBook = false;
            Cursor = Cursors.Default;
            if (!ok)
            {
                MessageBox.Show(this, ChromaDatabase.GlobalChromaDatabase.LastError);
                return false;
            }

            ColorBook stored = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook(book.Id, book.Name, false, true) ?? book;
            updateColorBookNode(bookNode, stored);
            m_origColorBook = new ColorBook(stored);
            m_bookOrigInkCorrections = new List<InkCorrection>(m_bookInkCorrections);
            m_colorBookMerger.ClearLocalLists();
            for (int i = 0; i < inkGridView.RowCount; i++)
                inkGridView[(int)InkColumn.Num, i].Style.ForeColor = inkGridView.DefaultCellStyle.ForeColor;
            updateInMemoryColorList();
            updatePropertiesDlg(bookNode);
            return true;
        }

        /// <summary>Exports all or the selected colours to a colour file of the user's choice.</summary>
        private bool askUserToSaveToFile(bool selectionOnly, string fileName)
        {
            Zalterix.ZalterixDevices.ColorLibraryCollection lc = getColorLibraryCollection(selectionOnly, false);
            if (lc.Count == 0) return false;

            string fTypes = GUITools.CalcSaveColorFileTypes(lc);
            string filePath = m_clibPath ?? string.Empty;
            int fTypeIndex = 1;
            if (!GUITools.ShowSaveColorLibraryDialog(this, fTypes, fileName, ref filePath, ref fTypeIndex))
                return false;

            Cursor = Cursors.WaitCursor;
            bool ok;
            try
            {
                ok = saveColorLib(lc, filePath, fTypes, fTypeIndex, selectionOnly);
            }
            catch (Exception ex)
            {
                ok = false;
                MessageBox.Show(this, ex.Message);
            }
            Cursor = Cursors.Default;
            if (ok)
            {
                m_clibPath = filePath;
                FileExported?.Invoke(this, EventArgs.Empty);
            }
            return ok;
        }

        /// <summary>Sends all or the selected colours to the connected Konica spectrophotometer as a colour book.</summary>
        private bool askUserToSaveToKonicaSpectro(bool selectionOnly, string bookName)
        {
            ColorBook book = colorBookFromInkGridView(selectionOnly);
            book.Name = bookName;
            Cursor = Cursors.WaitCursor;
            bool ok = saveColorBookToKonicaSpectro(book);
            Cursor = Cursors.Default;
            MessageBox.Show(this, ok ? string.Format(MessageBoxStrings.SuccessfullySavedtoSpectro, bookName)
                                     : string.Format(MessageBoxStrings.ErrorSavingtoSpectro, bookName, m_lastSpectroDensError));
            return ok;
        }

        #endregion

        #region Controls

        /// <summary>
        /// Enables the tree and grid commands from the selection and the user's rights.
        /// refreshMenus also rebuilds the OpenColor import menu (when the window regains focus).
        /// </summary>
        private void updateControls(bool isLoading = false, bool refreshMenus = false)
        {
            if (refreshMenus)
                updateOpenColorMenuOptions();

            TreeNode sel = colorTreeView.SelectedNode;
            libAddButton.Enabled = m_canAdd && (treeViewNewLibraryButtonEnabled() || treeViewNewColorBookButtonEnabled());
            delButton.Enabled = m_canDelete && treeViewDeleteButtonEnabled();
            dupButton.Enabled = m_canAdd && treeViewDuplicateButtonEnabled();
            importButton.Enabled = m_canAdd && (treeViewImportColorBookButtonEnabled() || (m_canImportTags && treeViewImportTagsButtonEnabled()));
            exportButton.Enabled = treeViewExportColorBookButtonEnabled();
            refreshButton.Enabled = !isLoading;

            bool bookLoaded = getSelectedColorBookTN() != null;
            ColorBranchTreeNode book = getSelectedCBTN();
            bool locked = book?.CBook != null && book.CBook.IsLock;
            bool canChangeBook = bookLoaded && !locked && !m_isViewOnly && !m_isSamplesOnly;
            bool rowSelected = inkGridView.SelectedRows.Count > 0;

            addColorButton.Enabled = canChangeBook && m_canAdd;
            importColorsButton.Enabled = canChangeBook && m_canAdd;
            deleteColorButton.Enabled = canChangeBook && m_canDelete && rowSelected;
            duplicateColorButton.Enabled = canChangeBook && m_canAdd && rowSelected;
            editColorButton.Enabled = bookLoaded && !locked && (m_canEdit || m_samplesEditAccess) && inkGridView.SelectedRows.Count == 1;
            // The details view's edit pencil and spectral link edit the standard itself.
            colorDetailsView2.CanEdit = canChangeBook && m_canEdit;
            validateButton.Enabled = bookLoaded && SelectedBookIsColorantSet && inkGridView.RowCount > 0;
            saveAsButton.Enabled = bookLoaded && !locked && !m_isViewOnly && IsDirty();
            lockNoteButton.Enabled = bookLoaded && !locked && m_canEdit && rowSelected;
            searchButton.Enabled = bookLoaded && inkGridView.RowCount > 0;
            editPropertyButton1.Enabled = editPropertyButton1.Visible && m_canEdit && sel != null && !isRootNode(sel);
            editPropertyButton2.Enabled = editPropertyButton2.Visible && m_canEdit && bookLoaded;
        }

        #endregion
    }
}
