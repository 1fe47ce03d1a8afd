using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Searches the colours of a colour tree by name: the owner hands in the tree (ColorTreeView
    /// and RootTreeNode); typing lists the colours whose name contains the text, with their book.
    /// </summary>
    public class ColorSearchPanel : UserControl
    {
        private readonly TextBox searchTextBox;
        private readonly ListView resultsListView;

        public ColorSearchPanel()
        {
            searchTextBox = new TextBox { Dock = DockStyle.Top };
            searchTextBox.TextChanged += (s, e) => search();
            resultsListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
            resultsListView.Columns.Add(MasterLocalizationList.ColorName, 200);
            resultsListView.Columns.Add("", 200);
            Controls.Add(resultsListView);
            Controls.Add(searchTextBox);
        }

        public TreeView ColorTreeView { get; set; }

        /// <summary>
        /// The node whose colours are searched.
        /// </summary>
        public TreeNode RootTreeNode { get; set; }

        public ColorObject SelectedColor
        {
            get { return resultsListView.SelectedItems.Count > 0 ? resultsListView.SelectedItems[0].Tag as ColorObject : null; }
        }

        /// <summary>
        /// Moves the selection to the next result (the first one when none is selected).
        /// </summary>
        public void SelectNextRow()
        {
            if (resultsListView.Items.Count == 0) return;
            int index = resultsListView.SelectedIndices.Count > 0 ? resultsListView.SelectedIndices[0] + 1 : 0;
            if (index >= resultsListView.Items.Count) return;
            resultsListView.Items[index].Selected = true;
            resultsListView.Items[index].EnsureVisible();
        }

        private void search()
        {
            resultsListView.BeginUpdate();
            resultsListView.Items.Clear();
            string text = searchTextBox.Text.Trim();
            if (text.Length > 0 && RootTreeNode != null)
                addMatches(RootTreeNode, text);
            resultsListView.EndUpdate();
        }

        private void addMatches(TreeNode node, string text)
        {
            foreach (TreeNode child in node.Nodes)
            {
                var branch = child.Tag as ColorBranchTreeNode;
                if (branch != null && branch.Type == NodeType.ColorBook && branch.CBook?.Colors != null)
                {
                    foreach (ColorObject color in branch.CBook.Colors)
                        if (color?.Name != null && color.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                            resultsListView.Items.Add(new ListViewItem(new[] { color.Name, branch.CBook.Name }) { Tag = color });
                }
                else if (branch != null && branch.Type == NodeType.ColorItem && branch.CObject?.Name != null
                         && branch.CObject.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    resultsListView.Items.Add(new ListViewItem(new[] { branch.CObject.Name, node.Text }) { Tag = branch.CObject });
                }
                else
                {
                    addMatches(child, text);
                }
            }
        }
    }

    /// <summary>
    /// Picks one colour: the colour libraries, their books and colours as a tree, with a name
    /// search beside it. OK needs a colour.
    /// </summary>
    public class ColorTreeViewDlg : SimpleDialog
    {
        protected readonly TreeView colorTreeView;
        protected readonly ColorSearchPanel colorSearchPanel1;
        protected readonly TreeNode rootTreeNode;

        public ColorTreeViewDlg()
        {
            Text = MasterLocalizationList.PleaseSelectAColorBook;
            var split = new SplitContainer { Width = 600, Height = 400 };
            colorTreeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            colorTreeView.NodeMouseDoubleClick += (s, e) => { if (SelectedColor != null) { DialogResult = DialogResult.OK; Close(); } };
            colorSearchPanel1 = new ColorSearchPanel { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(colorTreeView);
            split.Panel2.Controls.Add(colorSearchPanel1);
            contentPanel.Controls.Add(split);
            rootTreeNode = new TreeNode(MasterLocalizationList.ChromaStandards);
            colorTreeView.Nodes.Add(rootTreeNode);
            colorSearchPanel1.ColorTreeView = colorTreeView;
            colorSearchPanel1.RootTreeNode = rootTreeNode;
            ClientSize = new Size(640, 480);
            FormBorderStyle = FormBorderStyle.Sizable;
            LoadFromDb();
        }

        /// <summary>
        /// The colour chosen in the tree, or else in the search results.
        /// </summary>
        public ColorObject SelectedColor
        {
            get
            {
                var branch = colorTreeView.SelectedNode?.Tag as ColorBranchTreeNode;
                if (branch != null && branch.Type == NodeType.ColorItem)
                    return branch.CObject;
                return colorSearchPanel1.SelectedColor;
            }
        }

        /// <summary>
        /// Builds the tree from the colour libraries the database holds.
        /// </summary>
        public virtual void LoadFromDb()
        {
            rootTreeNode.Nodes.Clear();
            List<ColorLibrary> libraries = ChromaDatabase.GlobalChromaDatabase.ColorLibraryList;
            if (libraries == null) return;
            foreach (ColorLibrary library in libraries)
                if (library != null)
                    rootTreeNode.Nodes.Add(libraryNode(library));
            rootTreeNode.Expand();
        }

        /// <summary>
        /// The tree node of a library, with a node for each of its books and their colours.
        /// </summary>
        protected static TreeNode libraryNode(ColorLibrary library)
        {
            TreeNode libNode = new TreeNode(library.Name) { Tag = new ColorBranchTreeNode(NodeType.Library, library.Name, library) };
            foreach (ColorBook book in library.ColorBooks ?? new ColorBook[0])
            {
                if (book == null) continue;
                TreeNode bookNode = new TreeNode(book.Name) { Tag = new ColorBranchTreeNode(NodeType.ColorBook, book.Name, book) };
                foreach (ColorObject color in book.Colors ?? new ColorObject[0])
                    if (color != null)
                        bookNode.Nodes.Add(new TreeNode(color.Name) { Tag = new ColorBranchTreeNode(NodeType.ColorItem, color.Name, color) });
                libNode.Nodes.Add(bookNode);
            }
            return libNode;
        }

        protected override bool validateInput()
        {
            return SelectedColor != null;
        }
    }

    /// <summary>
    /// Picks the colour to search by ΔE from the colour libraries.
    /// </summary>
    public class SearchByDETreeDlg : ColorTreeViewDlg
    {
    }

    /// <summary>
    /// Picks a PantoneLIVE colour: the tree holds the PantoneLIVE library of the database. Without
    /// a PantoneLIVE session the dialog is born cancelled.
    /// </summary>
    public class PantoneLiveTreeViewDlg : ColorTreeViewDlg
    {
        public PantoneLiveTreeViewDlg(IntPtr pantoneHandle)
        {
            if (pantoneHandle == IntPtr.Zero || !Zalterix.PantoneLIVE.Pantone_Live.PantoneLiveUserLoggedIn)
                DialogResult = DialogResult.Cancel;
        }

        public override void LoadFromDb()
        {
            rootTreeNode.Nodes.Clear();
            ColorLibrary library = ChromaDatabase.GlobalChromaDatabase.FindPantoneLiveLibrary();
            if (library == null) return;
            rootTreeNode.Nodes.Add(libraryNode(library));
            rootTreeNode.ExpandAll();
        }
    }

    /// <summary>
    /// Saves a sample as a new standard: its name, and the colour book (of the libraries the
    /// database holds) it is added to.
    /// </summary>
    public class SaveSampleAsStandardDlg : SimpleDialog
    {
        private readonly TextBox nameTextBox;
        private readonly ComboBox bookComboBox;
        private readonly List<ColorBook> m_books = new List<ColorBook>();

        public SaveSampleAsStandardDlg(ColorObject newStandard)
        {
            NewStandard = newStandard;
            Text = MasterLocalizationList.NewColorBook;
            addLabel(MasterLocalizationList.ColorName);
            nameTextBox = addControl(new TextBox { Text = newStandard?.Name ?? string.Empty });
            addLabel(MasterLocalizationList.PleaseSelectAColorBook);
            bookComboBox = addControl(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            foreach (ColorLibrary library in ChromaDatabase.GlobalChromaDatabase.ColorLibraryList ?? new List<ColorLibrary>())
                foreach (ColorBook book in library?.ColorBooks ?? new ColorBook[0])
                    if (book != null)
                    {
                        m_books.Add(book);
                        bookComboBox.Items.Add(library.Name + " / " + book.Name);
                    }
            ClientSize = new Size(380, 180);
        }

        /// <summary>
        /// The standard to save; OK gives it the name entered.
        /// </summary>
        public ColorObject NewStandard { get; private set; }

        public ColorBook SelectedColorBook
        {
            get { return bookComboBox.SelectedIndex >= 0 ? m_books[bookComboBox.SelectedIndex] : null; }
            set
            {
                int index = value == null ? -1 : m_books.FindIndex(b => b.Id == value.Id);
                bookComboBox.SelectedIndex = index;
            }
        }

        protected override bool validateInput()
        {
            if (nameTextBox.Text.Trim().Length == 0 || SelectedColorBook == null)
            {
                MessageBox.Show(this, MasterLocalizationList.PleaseSelectAColorBook);
                return false;
            }
            if (NewStandard != null)
                NewStandard.Name = nameTextBox.Text.Trim();
            return true;
        }
    }
}
