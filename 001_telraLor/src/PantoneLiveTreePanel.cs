/*
 * Shows a three-level tree of color palettes fetched through the Pantone_Live calls: a root node,
 * one library node, a node for each color book, and a color-item leaf for each color.
 * LoadPantoneLiveData reads the palette info for the current handle and turns each palette into a
 * ColorBook shell of blank ColorObjects, sized by its stdNum. It adds one placeholder leaf per
 * shell entry. The first time a book node is selected or expanded, the handlers fetch the full
 * CxF3 palette, merge in draw-down values from the global ChromaDatabase, swap the tag's CBook and
 * rebuild the leaves. Owner drawing takes each leaf's swatch from the parent book's Colors by node
 * index, so leaves must stay in the same order as CBook.Colors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;

using Zalterix;
using Zalterix.Object;
using telraLor.Strings;
using SelmeRia;

using Zalterix.PantoneLIVE;

namespace telraLor
{
    public partial class PantoneLiveTreePanel : UserControl
    {
        /// <summary>
        /// The swatch is 40 pixels wide and sits just left of the leaf's label bounds, inset 4
        /// pixels from the top. The text rectangle is widened by 2 pixels on each side, shifted
        /// right by 5 and made 50 pixels wider.
        /// </summary>
        private const int COLOR_SWATCH_COLOR_SEPARATOR = 4;
        private const int COLOR_SWATCH_WIDTH = 40;
        private const int TREEVIEW_NODE_X_OFFSET = 5;
        private const int TREEVIEW_NODE_TEXT_OFFSET = 2;   // locate text of tree selection col
        private const int TREEVIEW_NODE_WIDTH_OFFSET = 50; // locate text of tree selection col

        /// <summary>
        /// Written by loadLibraryFromPantoneLive each time a non-null palette list is converted.
        /// </summary>
        private ColorLibrary m_PantoneLiveColorLibrary;

        // retain name after searching
        private string CachRenameNodeText = "Default";

        /// <summary>
        /// Holds the PL_CxF3 built from the last palette info string in GetPantoneLivePalettes.
        /// </summary>
        private PL_CxF3 m_palettes;

        // for PantoneLIVE
        TreeNode m_rootTreeNode = null;

        public PantoneLiveTreePanel()
        {
            // The handlers are attached after InitializeComponent, because colorTreeView exists
            // only once that call has run.
            InitializeComponent();
            colorTreeView.BeforeExpand += new TreeViewCancelEventHandler(colorTreeView_BeforeExpand_1);
            colorTreeView.DrawNode += new DrawTreeNodeEventHandler(colorTreeView_DrawNode_1);
            colorTreeView.AfterSelect += new TreeViewEventHandler(colorTreeView_AfterSelect_1);

            // Pan panel open double click
            colorTreeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(ColorTreeView_NodeMouseDoubleClick);

            // locate text of tree selection col
            colorTreeView.MouseClick += new MouseEventHandler(ColorTreeView_MouseClick);
        }

        // locate text of tree selection col
        private void ColorTreeView_MouseClick(object sender, MouseEventArgs e)
        {
            // A plain TreeView selects a node only when its label is clicked. Selecting on a
            // RightOfLabel hit makes a click in the painted part of the wide row select it as
            // well, which fires AfterSelect.
            if (e.Button == MouseButtons.Left)
            {
                TreeViewHitTestInfo tree = colorTreeView.HitTest(e.Location);
                if (tree.Location == TreeViewHitTestLocations.RightOfLabel)
                {
                    if (tree.Node != null)
                    {
                        colorTreeView.SelectedNode = tree.Node;
                    }
                }
            }
        }

        // Pan panel open double click
        private void ColorTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Forwards the original TreeNodeMouseClickEventArgs, but with this panel as the sender
            // instead of the inner TreeView.
            if (NodeDoubleClicked != null)
            {
                NodeDoubleClicked(this, e);
            }
        }

        public Zalterix.Object.ColorObject SelectedColor
        {
            get
            {
                // Returns a color only for item leaves; the root, library and book nodes, or no
                // selection, give null. A leaf added from a shell book holds a blank ColorObject
                // until its book is fully loaded.
                if (colorTreeView.SelectedNode != null)
                {
                    ColorBranchTreeNode t = colorTreeView.SelectedNode.Tag as ColorBranchTreeNode;
                    if (t != null && t.Type == NodeType.ColorItem)
                        return t.CObject;
                }
                return null;
            }
        }

        public event EventHandler SelectedNodeChanged;
        public event EventHandler NodeDoubleClicked;

        public TreeView ColorTreeView
        {
            get
            {
                return colorTreeView;
            }
        }

        public TreeNode SelectedNode
        {
            get
            {
                return colorTreeView.SelectedNode;
            }
            set
            {
                colorTreeView.SelectedNode = value;
            }
        }

        /// <summary>
        /// Stays null until LoadPantoneLiveData has run.
        /// </summary>
        public TreeNode RootNode
        {
            get
            {
                return m_rootTreeNode;
            }
        }

        public string PathSeparator
        {
            get
            {
                return colorTreeView.PathSeparator;
            }
        }

        /////////////////////////////////////////////////////////// PantoneLIVE ///////////////////////////////////////////////////////////
        public bool LoadPantoneLiveData()
        {
            // PL row refresh
            if (m_rootTreeNode != null)
                m_rootTreeNode.Remove();
            // The previous root is removed first, so a refresh call replaces the tree instead of
            // adding a second root.
            m_rootTreeNode = null;

            m_rootTreeNode = new TreeNode("PantoneLIVE");
            if (m_rootTreeNode != null)
            {
                // node tag
                ColorBranchTreeNode t = new ColorBranchTreeNode(NodeType.Root, "PantoneLIVE");
                m_rootTreeNode.Tag = t;
                m_rootTreeNode.ImageIndex = 0;
                m_rootTreeNode.SelectedImageIndex = 0;
                // The root is added before the palette query, so it stays in the tree even when
                // the method later returns false.
                colorTreeView.Nodes.Add(m_rootTreeNode);
                this.Cursor = Cursors.WaitCursor;
                string paletteInfo = Pantone_Live.GetPaletteInfo(Pantone_Live.CurrentPantoneHandle, null);

                // if we get back a valid handle, but no info, then we are in a weird state where we can't even
                //  open the tree properly, so bail out
                if (!Pantone_Live.HandleGetPaletteInfoError(Pantone_Live.CurrentPantoneHandle) || string.IsNullOrWhiteSpace(paletteInfo))
                {
                    // The early return skips the cursor reset further down, so the cursor is
                    // restored here before the message box.
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(MasterLocalizationList.ErrorAccessingPLDataMsg);
                    return false;
                }

                // Parses the palette info into the list of palettes available for the current
                // handle.
                List<PL_CxF3.Palette> palettes = GetPantoneLivePalettes(Pantone_Live.CurrentPantoneHandle, paletteInfo);

                loadLibraryFromPantoneLive(m_rootTreeNode, palettes);

                // loadLibraryFromPantoneLive left the library node selected; selecting the root
                // here fires AfterSelect and SelectedNodeChanged again. Expanding the root and its
                // first child, the library node, shows the book nodes.
                colorTreeView.SelectedNode = m_rootTreeNode;
                colorTreeView.SelectedNode.Expand();
                if (m_rootTreeNode.Nodes.Count > 0)
                    m_rootTreeNode.Nodes[0].Expand();
                this.Cursor = Cursors.Default;
            }

            return true;
        }

        /// <summary>
        /// If node is null, the first top-level node is used instead. Children are added only under
        /// a node tagged Root or Library: one library node labelled PLColorBooks, carrying the
        /// library in its tag, then one book subtree per ColorBook. Image indexes 0 to 3 (root,
        /// library, book, item) follow the key order of the designer's ImageList.
        /// </summary>
        private void loadLibraryFromPantoneLive(TreeNode node, List<PL_CxF3.Palette> palettes)
        {
            ColorLibrary myLibrary = null;
            if (palettes != null)
            {
                myLibrary = ConvertPalettesToLibrary(palettes);
                m_PantoneLiveColorLibrary = myLibrary;
            }

            if (node == null)
                node = ColorTreeView.Nodes[0];

            if (node != null)
            {
                ColorBranchTreeNode tag = node.Tag as ColorBranchTreeNode;
                if (tag != null && (tag.Type == NodeType.Root || tag.Type == NodeType.Library))
                {
                    TreeNode cLibNode = new TreeNode(telraLor.Strings.MasterLocalizationList.PLColorBooks);
                    if (cLibNode != null)
                    {
                        cLibNode.Tag = new ColorBranchTreeNode(NodeType.Library, telraLor.Strings.MasterLocalizationList.PLColorBooks, myLibrary);
                        cLibNode.ImageIndex = 1;
                        cLibNode.SelectedImageIndex = 1;
                        node.Nodes.Add(cLibNode);
                        // Selecting the library node fires AfterSelect while the tree is still
                        // being built.
                        ColorTreeView.SelectedNode = cLibNode;
                    }

                    foreach (ColorBook cb in myLibrary.ColorBooks)
                    {
                        loadColorBookFromPantoneLive(cLibNode, cb);
                    }
                }
            }
        }

        /// <summary>
        /// Books are added only under a node whose tag type is Library. For a shell book the leaves
        /// are placeholders, one per blank ColorObject, and they are replaced the first time the
        /// book is selected or expanded.
        /// </summary>
        private void loadColorBookFromPantoneLive(TreeNode node, ColorBook cb)
        {
            if (node != null && node.Tag != null)
            {
                if (((ColorBranchTreeNode)(node.Tag)).Type == NodeType.Library)
                {
                    TreeNode cbNode = new TreeNode(cb.Name);
                    if (cbNode != null)
                    {
                        ColorBranchTreeNode nTag = new ColorBranchTreeNode(NodeType.ColorBook, cb.Name, cb);
                        cbNode.ImageIndex = 2;
                        cbNode.SelectedImageIndex = 2;
                        cbNode.Tag = nTag;
                        node.Nodes.Add(cbNode);
                        for (int i = 0; i < cb.Colors.Length; i++)
                        {
                            TreeNode tn = new TreeNode(cb.Colors[i].Name);
                            tn.ImageIndex = 3;
                            tn.SelectedImageIndex = 3;
                            // 4.0
                            ColorBranchTreeNode t = new ColorBranchTreeNode(NodeType.ColorItem, cb.Colors[i].Name, cb.Colors[i]);
                            tn.Tag = t;
                            cbNode.Nodes.Add(tn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The library is named PLColorBooks and takes the shell books built from the palette list.
        /// </summary>
        public static ColorLibrary ConvertPalettesToLibrary(List<PL_CxF3.Palette> paletteList)
        {
            ColorLibrary myLibrary = new ColorLibrary();
            myLibrary.Name = telraLor.Strings.MasterLocalizationList.PLColorBooks;
            ColorBook[] colorBooks = GetPantoneLiveColorBookShells(paletteList);

            if (colorBooks != null)
                myLibrary.ColorBooks = colorBooks;

            return myLibrary;
        }

        /// <summary>
        /// Builds one shell book per palette, in list order. Each shell gets the palette name, its
        /// paletteOID as PantoneLivePalID, and stdNum as both ColorCount and the number of blank
        /// ColorObjects.
        /// </summary>
        public static ColorBook[] GetPantoneLiveColorBookShells(List<PL_CxF3.Palette> paletteList)
        {
            List<ColorBook> colorBooks = new List<ColorBook>();

            foreach (PL_CxF3.Palette p in paletteList)
            {
                ColorBook myColorBook = new ColorBook();
                myColorBook.Name = p.name;
                myColorBook.PantoneLivePalID = p.paletteOID;
                // For example, a palette whose stdNum converts to 12 gives a book with 12 blank
                // colors, and so 12 placeholder leaves in the tree.
                int pSizeCount = Convert.ToInt32(p.stdNum);
                myColorBook.ColorCount = pSizeCount;
                ColorObject[] colors = new ColorObject[pSizeCount];
                for (int j = 0; j < pSizeCount; j++)
                {
                    ColorObject color0 = new ColorObject();
                    colors[j] = color0;
                }
                myColorBook.Colors = colors;
                if (myColorBook != null)
                    colorBooks.Add(myColorBook);
            }

            return colorBooks.ToArray();
        }

        public static ColorBook LoadPantoneLiveColorBookForThisPalette(IntPtr plHandle, String paletteName, String paletteID) // PL
        {
            Stopwatch stopwatch = new Stopwatch();

            // The palette is requested with tints first; the request without tints is tried only
            // when that returns null. If both return null, the method returns null.
            String cxf = Pantone_Live.GetPalette(plHandle, paletteID, 1);//1 = include tints
            

            if (cxf == null)
            {
                cxf = Pantone_Live.GetPaletteWithoutTints(plHandle, paletteID, 0);//0 = do not include tints
            }

            if(cxf != null)
            {
                // The CxF3 text is parsed, and its PantonePalette array becomes the colors of a
                // book named paletteName.
                CXF3File cxf3 = new CXF3File(cxf, paletteID, null, null);
                // we want to convert colorObject[] returned from the file into a colorBook. No known current way to do this unfortunately
                ColorBook myColorBook1 = ColorObjectArrayToColorBook(cxf3.PantonePalette, paletteName);
                // Draw-down values are looked up in the global ChromaDatabase by the new book's
                // palette ID and merged in only when a match is found.
                var drawDowns = ChromaDatabase.GlobalChromaDatabase.FindColorBookByPantonePaletteID(myColorBook1.GetPantonePaletteID());
                if (drawDowns != null)
                    addDrawDownsToColorBook(drawDowns, ref myColorBook1);
                return myColorBook1;
            }
            return null;
        }

        //adds the draw down values to a cxf3 derived color book
        static void addDrawDownsToColorBook(ColorBook drawDowns, ref ColorBook colorBook)
        {
            //not all swatches will have draw downs, hence the outer loop for safety
            for (int i = 0; i < drawDowns.Colors.Length; i++)
            {
                // Matches by PantoneColorID, and only the first book color with that ID is
                // updated. For example, draw-downs for IDs A and B against book colors B and C
                // update only B; A is ignored and C keeps its values.
                var index = Array.FindIndex(colorBook.Colors, (ColorObject c) => { return c.PantoneColorID == drawDowns.Colors[i].PantoneColorID; });
                if (index >= 0)
                    colorBook.Colors[index].DrawDownValues = drawDowns.Colors[i].DrawDownValues;
            }
        }


        //note that we want to convert colorObject[] returned from the file into a colorBook. No known current way to do this unfortunately
        static ColorBook ColorObjectArrayToColorBook(ColorObject[] colorObjects, String name)
        {
            // we want to convert colorObject[] returned from the file into a colorBook. No known current way to do this unfortunately
            ColorBook ret = new ColorBook();
            ret.Name = name;
            ret.Colors = colorObjects;
            // ColorCount is taken from the array length, so it always equals the number of colors.
            ret.ColorCount = colorObjects.Length;
            return ret;
        }

        private List<PL_CxF3.Palette> GetPantoneLivePalettes(IntPtr m_handle, string paletteInfo)
        {
            
            // The PL_CxF3 is kept in m_palettes, then asked for the palettes available on the
            // current Pantone_Live handle.
            PL_CxF3 t = new PL_CxF3("Test",paletteInfo);
            m_palettes = t;
            return t.GetAvailablePalettes(Pantone_Live.CurrentPantoneHandle, t);
        }

        // 4.0
        private void colorTreeView_DrawNode_1(object sender, DrawTreeNodeEventArgs e)
        {
            // DrawDefault starts true, so any node that exits before it is cleared is painted by
            // the system. This covers a node without a ColorBranchTreeNode tag and a node whose
            // label starts at x 0.
            e.DrawDefault = true;
            try
            {
                ColorBranchTreeNode t = e.Node.Tag as ColorBranchTreeNode;

                // retain name after searching
                if (e.Node.Text == "" && CachRenameNodeText != null &&
                    (t.Type == NodeType.Library || t.Type == NodeType.ColorBook))
                {
                    // Only Library and ColorBook nodes with empty text get it back, from the text
                    // of the node selected last.
                    e.Node.Text = CachRenameNodeText;
                }

                if (t != null)
                {
                    // get rid of root node
                    if (e.Node.Bounds.X == 0)
                        return;
                    e.DrawDefault = false;
                    bool IsHilite = e.Node.IsEditing || e.Node.IsSelected;
                    Brush tBrush = Utilities.TextBrush;
                    Brush bBrush = IsHilite ? Utilities.HiliteBrush : new SolidBrush(e.Node.TreeView.BackColor);
                    Rectangle r = e.Bounds;
                    // The row fill runs from the row's left edge to the panel's right edge, so
                    // highlight and background cover the whole row and not just the label.
                    r.Width = this.Width - r.Left;
                    e.Graphics.FillRectangle(bBrush, r);
                    if (t.Type == NodeType.ColorItem)
                    {
                        // color swatch
                        Rectangle r2 = e.Node.Bounds;
                        // For example, label bounds X=100, Y=64, Height=32 give a swatch at X=60,
                        // Width=40, Y=68, Height=28.
                        r2.X -= COLOR_SWATCH_WIDTH;
                        r2.Width = COLOR_SWATCH_WIDTH;
                        r2.Y += COLOR_SWATCH_COLOR_SEPARATOR;
                        r2.Height -= COLOR_SWATCH_COLOR_SEPARATOR;
                        // The swatch color comes from the parent book's CBook by this leaf's
                        // index, not from the leaf's own tag.
                        ColorObject color = ((ColorBranchTreeNode)e.Node.Parent.Tag).CBook.Colors[e.Node.Index];
                        SolidBrush colorB = new SolidBrush(color.GetColor());
                        e.Graphics.FillRectangle(colorB, r2);
                        colorB.Dispose();
                    }

                    Font tFont = e.Node.NodeFont;
                    if (tFont == null) tFont = ((TreeView)sender).Font;
                    // For example, bounds X=100, Width=80 become X=98, Width=84 after inflating,
                    // then X=103, Width=134. The label text drawn is t.Label, not the node's Text.
                    Rectangle textR = Rectangle.Inflate(e.Bounds, TREEVIEW_NODE_TEXT_OFFSET, 0);
                    textR.X += TREEVIEW_NODE_X_OFFSET;
                    textR.Width += TREEVIEW_NODE_WIDTH_OFFSET;
                    StringFormat sf = new StringFormat();
                    sf.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(t.Label, tFont, tBrush, textR, sf);
                    // A gray separator runs along the bottom pixel row, across the full panel
                    // width.
                    Point p0 = new Point(0, e.Bounds.Bottom - 1);
                    Point p1 = new Point(this.Width - 1, e.Bounds.Bottom - 1);
                    e.Graphics.DrawLine(Utilities.GrayOutlinePen, p0, p1);
                }
            }
            catch (Exception ex)
            {
                // A paint error is only written to the console, so one bad node does not stop the
                // rest of the tree from painting.
                Console.WriteLine("ColorBranchTreeView: " + ex.Message);
            }
        }

        private bool isColorBookNode(TreeNode tn)
        {
            // Returns true only for a node whose tag is a ColorBranchTreeNode of type ColorBook; a
            // null node gives false.
            bool ret = false;
            if (tn != null)
            {
                ColorBranchTreeNode t = tn.Tag as ColorBranchTreeNode;
                if (t != null && t.Type == NodeType.ColorBook)
                    ret = true;
            }
            return ret;
        }

        // 4.0
        private void colorTreeView_AfterSelect_1(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (colorTreeView.SelectedNode != null)
                {
                    // retain name after searching
                    CachRenameNodeText = colorTreeView.SelectedNode.Text;

                    ColorBranchTreeNode t = colorTreeView.SelectedNode.Tag as ColorBranchTreeNode;
                    // Only a book whose CBook is not yet IsFullyLoaded is fetched. Marking the new
                    // book fully loaded stops later selections or expands from fetching it again.
                    if (isColorBookNode(colorTreeView.SelectedNode) && !t.CBook.IsFullyLoaded)
                    {
                        // this color book was just selected. Populate it with the resized colors
                        this.Cursor = Cursors.WaitCursor;
                        ColorBook myColorBook = new ColorBook();
                        if (isColorBookNode(colorTreeView.SelectedNode))
                            myColorBook = LoadPantoneLiveColorBookForThisPalette(Pantone_Live.CurrentPantoneHandle, t.Name, t.CBook.GetPantonePaletteID());
                        //only the accurate way if pulling color books from the database...
                        if (myColorBook == null)
                        {
                            this.Cursor = Cursors.Default;
                            // A null book means neither palette request returned data; the message
                            // shown is the global database's LastError. SelectedNodeChanged is not
                            // raised on this path.
                            MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                            return;
                        }

                        {
                            // The tag's book is replaced before the leaves are rebuilt, so
                            // DrawNode, which indexes the parent's CBook, sees the loaded colors
                            // for the new leaves. Clearing removes the placeholder leaves from the
                            // shell.
                            t.CBook = myColorBook;
                            myColorBook.IsFullyLoaded = true;
                            colorTreeView.SelectedNode.Nodes.Clear();
                            for (int i = 0; i < myColorBook.Colors.Length; i++)
                            {
                                ColorObject cobj = myColorBook.Colors[i];
                                TreeNode tn = new TreeNode(myColorBook.Colors[i].Name);
                                tn.ImageIndex = 3;
                                tn.SelectedImageIndex = 3;
                                ColorBranchTreeNode t1 = new ColorBranchTreeNode(NodeType.ColorItem, myColorBook.Colors[i].Name, cobj);
                                tn.Tag = t1;
                                colorTreeView.SelectedNode.Nodes.Add(tn);
                            }
                        }
                    }
                }

                // Raised after any lazy load, so handlers see the loaded leaves. It fires for
                // every selection, not only for book nodes.
                if (SelectedNodeChanged != null)
                {
                    SelectedNodeChanged(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(MessageStrings.ColorBranchTreeViewOutputTag + ex.Message);
            }
            // Restores the cursor on both the normal path and the exception path.
            this.Cursor = Cursors.Default;
        }

        // 4.0
        private void colorTreeView_BeforeExpand_1(object sender, TreeViewCancelEventArgs e)
        {
            // Repeats the lazy load for the node being expanded, so expanding a book before
            // selecting it fills it here. It runs only while some node is selected, and e.Cancel
            // is never set, so the expand goes ahead even if loading fails.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (colorTreeView.SelectedNode != null)
                {
                    ColorBranchTreeNode t = e.Node.Tag as ColorBranchTreeNode;
                    if (isColorBookNode(e.Node) && !t.CBook.IsFullyLoaded)
                    {
                        // this color book was just selected. Populate it with the resized colors
                        ColorBook myColorBook = new ColorBook();
                        if (isColorBookNode(e.Node))
                            myColorBook = LoadPantoneLiveColorBookForThisPalette(Pantone_Live.CurrentPantoneHandle, t.Name, t.CBook.GetPantonePaletteID());
                        //only the accurate way if pulling color books from the database...
                        if (myColorBook == null)
                        {
                            this.Cursor = Cursors.Default;
                            MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                            return;
                        }

                        {
                            t.CBook = myColorBook;
                            myColorBook.IsFullyLoaded = true;
                            e.Node.Nodes.Clear();
                            for (int i = 0; i < myColorBook.Colors.Length; i++)
                            {
                                ColorObject cobj = myColorBook.Colors[i];
                                TreeNode tn = new TreeNode(myColorBook.Colors[i].Name);
                                tn.ImageIndex = 3;
                                tn.SelectedImageIndex = 3;
                                ColorBranchTreeNode t1 = new ColorBranchTreeNode(NodeType.ColorItem, myColorBook.Colors[i].Name, cobj);
                                tn.Tag = t1;
                                e.Node.Nodes.Add(tn);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(MessageStrings.ColorBranchTreeViewOutputTag + ex.Message);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Moves to the next sibling. From the last sibling it wraps to the parent's first child,
        /// and a top-level node with no next sibling goes to the first top-level node. For example,
        /// in a book of 5 leaves, leaf 4 goes to leaf 0. Nothing happens when no node is selected,
        /// and each move fires AfterSelect.
        /// </summary>
        public void SelectNextColor()
        {
            if (this.colorTreeView.SelectedNode != null)
            {
                if (this.colorTreeView.SelectedNode.NextNode != null)
                    this.colorTreeView.SelectedNode = this.colorTreeView.SelectedNode.NextNode;
                else if (this.colorTreeView.SelectedNode.Parent != null)
                    this.colorTreeView.SelectedNode = this.colorTreeView.SelectedNode.Parent.Nodes[0];
                else
                    this.colorTreeView.SelectedNode = this.colorTreeView.Nodes[0];
            }
        }
    }
}
