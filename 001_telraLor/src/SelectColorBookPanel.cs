using System;
using System.Windows.Forms;
using System.Drawing;
using Zalterix;
using Zalterix.Object;
using Zalterix.DradeVio;
using Zalterix.PantoneLIVE;
using Zalterix.BarCode;
using System.Collections.Generic;

namespace telraLor {
    /// <summary>
    /// Contains all the GUI code for the Color Book selection panel.
    /// </summary>
    public partial class SelectColorBookPanel : UserControl {
        /// <summary>
        /// Enumerates the columns of the color book list.
        /// </summary>
        enum Column : int {
            /// <summary> The ColorBook object. </summary>
            ColorBook = 0,
            /// <summary> The PantonePalID. null for non-PantoneLIVE. </summary>
            PantonePalID = 1,
            /// <summary> The library name. </summary>
            LibName,
            /// <summary> The color book name. </summary>
            BookName,
            /// <summary> The department standard code. </summary>
            DepStdCode,
            /// <summary> The number of colors included. </summary>
            NumColors,
            /// <summary> The last modified date-time of the color book.</summary>
            LastMod,
            /// <summary> Indicates whether the book is chosen.</summary>
            IsLoaded
        }
        /// <summary>
        /// Enumerates the columns of the color book list for when the list is loaded with PantoneLIVE books.
        /// </summary>
        enum PL_Column : int {
            /// <summary> The ColorBook object. </summary>
            ColorBook = 0,
            /// <summary> The PantonePalID. null for non-PantoneLIVE. </summary>
            PantonePalID = 1,
            /// <summary> The library name. </summary>
            LibName,
            /// <summary> The color book name. </summary>
            BookName,
            /// <summary> The department standard code. </summary>
            DepStdCode,
            /// <summary> The number of colors included. </summary>
            NumColors,
            /// <summary> The last modified date-time of the color book.</summary>
            LastMod,
            /// <summary> Indicates whether the book is chosen.</summary>
            IsLoaded
        }

        /// <summary>
        /// Gets/sets whether touch screen mode is enabled.
        /// </summary>
        public bool IsTouchScreen { 
            get { return m_isTouchScreen; } 
            set { 
                m_isTouchScreen = value;

                // Each toggle builds a new Font at 11 pt for touch mode or 9 pt otherwise, keeping
                // the current family.
                Font = m_isTouchScreen ? new Font(Font.FontFamily, 11f) : new Font(Font.FontFamily, 9f);

                // The row template height applies only to rows added after this point, so set
                // touch mode before loading a list.
                gridView.RowTemplate.Height = m_isTouchScreen ? 40 : 32;
                gridView.ColumnHeadersHeight = m_isTouchScreen ? 41 : 32;

                backButton.Height = m_isTouchScreen ? 40 : 25;
                // Centers Back in the strip between the grid border and the panel bottom. Example:
                // border bottom 400, panel height 460, button height 40 gives Top = 430 - 20 =
                // 410.
                backButton.Top = (gridViewBorder.Bottom + this.Height) / 2 - backButton.Height / 2;
                // Next and Cancel copy Back's height and top, so Back must be placed first.
                nextButton.Height = backButton.Height;
                nextButton.Top = backButton.Top;
                cancelButton.Height = backButton.Height;
                cancelButton.Top = backButton.Top;
            }
        }

        public void HideButtons()
        {
            // Stretches the grid down to the bottom edge of Next, so it fills the space the hidden
            // buttons leave.
            gridView.Height = nextButton.Bottom - gridView.Top;
            cancelButton.Hide();
            backButton.Hide();
            nextButton.Hide();
            label1.Font = new Font(label1.Font.FontFamily, 9f, FontStyle.Bold);
        }

        bool m_isTouchScreen;
        bool m_isLoading; // Set while a search is running
        List<PL_CxF3.Palette> m_pantoneBookList;
        List<ColorLibrary> m_clibList;
        public bool ToBook = false;

        /// <summary>
        /// Invoked when the Next button is clicked.
        /// </summary>
        public event EventHandler ClickedNext;
        /// <summary>
        /// Invoked when the Cancel button is clicked.
        /// </summary>
        public event EventHandler ClickedCancel;

        /// <summary>
        /// Initializes the child GUI elements.
        /// </summary>
        public SelectColorBookPanel() {
            // InitializeComponent must run first so the grid and search controls exist before
            // handlers are attached.
            InitializeComponent();
            gridView.SortCompare += new DataGridViewSortCompareEventHandler(gridView_SortCompare);
            gridView.CellDoubleClick += new DataGridViewCellEventHandler(gridView_CellDoubleClick);
            gridView.CellPainting += new DataGridViewCellPaintingEventHandler(GridView_CellPainting);
            searchBox.KeyDown += new KeyEventHandler(searchBox_KeyDown);
            searchBox.TextChanged += new EventHandler(SearchBox_TextChanged);
            searchButton.Click += new EventHandler(searchButton_Click);
            resetSearchButton.Click += new EventHandler(resetSearchButton_Click);
            // Sets the starting state: with an empty search box, reset is hidden and search is
            // disabled.
            updateControls();
        }

        /// <summary>
        /// Paints a bottom border under each cell in the grid view, and a left border for some header cells.
        /// </summary>
        void GridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Marking the event handled stops default painting. e.Paint then draws the normal cell
            // before the lines are added on top.
            e.Handled = true;
            e.Paint(e.ClipBounds, e.PaintParts);

            // Raw line objects
            Point startPoint = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
            // Bottom - 1 and Right - 1 keep the line inside the cell, because those rectangle
            // edges are exclusive.
            Point endPoint = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);

            e.Graphics.DrawLine(Utilities.GrayOutlinePen, startPoint, endPoint);

            // header cells right of the library name column also get a left border
            if (e.RowIndex != -1 || e.ColumnIndex <= (int)Column.LibName) return;

            startPoint = new Point(e.CellBounds.Left, e.CellBounds.Top);
            endPoint = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);

            e.Graphics.DrawLine(Utilities.GrayOutlinePen, startPoint, endPoint);
        }

        void SearchBox_TextChanged(object sender, EventArgs e)
        {
            updateControls();
        }

        /// <summary>
        /// If the [Enter/Return] key is pressed while the searchBox control has focus, trigger a search.
        /// </summary>
        void searchBox_KeyDown(object sender, KeyEventArgs e) {
            // SuppressKeyPress stops a KeyPress for Enter from reaching the text box.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) {
                e.Handled = true;
                e.SuppressKeyPress = true;
                
                // An empty box still runs the search, which reloads the full list; the button is
                // disabled then, so the length check lets it through.
                if (searchButton.Enabled || searchBox.Text.Length == 0)
                    searchButton_Click(searchButton, EventArgs.Empty);
            } else {
                // At KeyDown the text has not changed yet; TextChanged also calls updateControls.
                updateControls();
            }
        }

        /// <summary>
        /// Search loaded color library's color books to include those with the given query string in the name  
        /// </summary>
        List<ColorLibrary> findLibrariesWithBookNamesContaining(string upperSearchString)
        {
            // The query must already be upper-cased. Libraries with no matching book are left out.
            // Each kept library is a new object sharing Groups with the original, so m_clibList
            // itself is not altered.
            List<ColorLibrary> result = new List<ColorLibrary>();

            foreach (ColorLibrary originalLibrary in m_clibList) {
                ColorBook[] matchingBooks = Array.FindAll(originalLibrary.ColorBooks, (book) => book.Name.ToUpper().Contains(upperSearchString) );

                if (matchingBooks.Length == 0)
                    continue;

                ColorLibrary matchingLibrary = new ColorLibrary() {
                    Id = originalLibrary.Id,
                    Name = originalLibrary.Name,
                    Groups = originalLibrary.Groups,
                    ColorBooks = matchingBooks
                };
                result.Add(matchingLibrary);
            }

            return result;
        }

        /// <summary>
        /// Filters the color book list by the search text, or shows all books when it is empty.
        /// </summary>
        void searchButton_Click(object sender, EventArgs e) {
            m_isLoading = true;
            // Trimmed and upper-cased once for both branches. Text made only of whitespace counts
            // as empty.
            var searchString = searchBox.Text.Trim().ToUpper();
            if (searchString.Length > 0) {
                // Library lists take precedence. The two Load methods leave at most one source
                // non-null.
                if (m_clibList != null) {
                    List<ColorLibrary> matchingLibList = findLibrariesWithBookNamesContaining(searchString);
                    loadDataGridView(matchingLibList);
                } else if (m_pantoneBookList != null) {
                    List<PL_CxF3.Palette> matchingPalList = m_pantoneBookList.FindAll((PL_CxF3.Palette pal) => pal.name.ToUpper().Contains(searchString));
                    loadDataGridView(matchingPalList);
                }
            } else {
                // An empty search restores the full list from whichever source is loaded. With
                // neither loaded, the grid is left as is.
                if (m_clibList != null) {
                    loadDataGridView(m_clibList);
                } else if (m_pantoneBookList != null) {
                    loadDataGridView(m_pantoneBookList);
                }
            }
            updateControls();
            m_isLoading = false;
        }

        private void updateControls() {
            if (searchBox.Text.Length > 0) {
                resetSearchButton.Show();
            } else {
                resetSearchButton.Hide();
            }

            searchButton.Enabled = searchBox.Text.Length > 0;

            // For the Library Name column, the width is set to the max among the names of all
            // libraries loaded when searching is reset and when filtered by color book name while searched.
            if (gridView.Columns[(int)Column.LibName].Width < 150) {
                gridView.Columns[(int)Column.LibName].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            } else {
                gridView.Columns[(int)Column.LibName].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                gridView.Columns[(int)Column.LibName].Width = 150;
            }

            // Same the for Book Name column
            if (gridView.Columns[(int)Column.BookName].Width < 150) {
                gridView.Columns[(int)Column.BookName].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            } else {
                gridView.Columns[(int)Column.BookName].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                gridView.Columns[(int)Column.BookName].Width = 150;
            }
        }

        /// <summary>
        /// Triggers reset of the searchBox text and the color books list without filter.
        /// </summary>
        void resetSearchButton_Click(object sender, EventArgs e)
        {
            // Setting Text fires TextChanged, which updates the controls before the reload.
            searchBox.Text = String.Empty;
            searchButton_Click(searchButton, EventArgs.Empty);
        }

        /// <summary>
        /// Automatically invoke nextButton_Click if a color book row was double clocked.
        /// </summary>
        void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if(e.RowIndex == -1)
                return;

            // The row is selected first so the Next handlers read the clicked row.
            gridView.Rows[e.RowIndex].Selected = true;
            nextButton_Click(nextButton, EventArgs.Empty);
        }

        /// <summary>
        /// Returns the selected color book from the color library or null if none are selected.
        /// </summary>
        /// <returns>The selected color book.</returns>
        public ColorBook GetSelectedColorBook() {
            // MultiSelect is off, so at most one row is selected.
            if (gridView.SelectedRows.Count < 1) {
                return null;
            }
            var rowIndex = gridView.SelectedRows[0].Index;
            // Null for PantoneLIVE rows, whose ColorBook cell is null; callers use this to tell
            // the two kinds apart.
            return (ColorBook)gridView.Rows[rowIndex].Cells[(int)Column.ColorBook].Value;
        }

        /// <summary>
        /// Returns the OID of the Pantone Palette.
        /// </summary>
        public string GetSelectedPalette(out string paletteName)
        {
            if (gridView.SelectedRows.Count < 1) {
                paletteName = null;
                return null;
            }

            var rowIndex = gridView.SelectedRows[0].Index;
            // The out value is the BookName cell. For a library row the returned ID is an empty
            // string.
            paletteName = (string)gridView.Rows[rowIndex].Cells[(int)Column.BookName].Value;
            return (string)gridView.Rows[rowIndex].Cells[(int)Column.PantonePalID].Value;
        }

        /// <summary>
        /// Loads the passed libraries into the gridview and drops any loaded PantoneLIVE books.
        /// </summary>
        public void LoadColorLibraries(List<ColorLibrary> clibList) {
            // Only one source is kept; loading libraries drops any PantoneLIVE list.
            loadDataGridView(clibList);
            m_clibList = clibList;
            updateControls();

            if (m_pantoneBookList != null) {
                // Clear also empties the list object the caller passed to LoadPantoneBooks,
                // because the same reference is held here.
                m_pantoneBookList.Clear();
                m_pantoneBookList = null;
            }
        }

        void loadDataGridView(List<ColorLibrary> clibList) {
            // Drops all rows, so each load replaces the previous contents.
            gridView.RowCount = 0;

            // One array is reused for every row; Rows.Add copies its values into new cells.
            object[] row = new object[gridView.ColumnCount];
            // DepStdCode is hidden for libraries and shown by the palette overload.
            gridView.Columns[(int)Column.DepStdCode].Visible = false;

            foreach (var clib in clibList) {
                foreach (var book in clib.ColorBooks) {

                    // fake load for empty color books
                    if (book.Colors == null)
                        book.Colors = new ColorObject[book.ColorCount];

                    row[(int)Column.ColorBook] = book;
                    row[(int)Column.PantonePalID] = "";
                    row[(int)Column.LibName] = clib.Name;
                    row[(int)Column.BookName] = book.Name;
                    row[(int)Column.DepStdCode] = "";
                    // Counts and dates are stored as strings; gridView_SortCompare parses them
                    // back so they sort by value.
                    row[(int)Column.NumColors] = book.ColorCount.ToString();
                    row[(int)Column.LastMod] = book.ClientLastModified.ToString();
                    row[(int)Column.IsLoaded] = false;

                    gridView.Rows.Add(row);
                }
            }
        }

        void loadDataGridView(List<PL_CxF3.Palette> palList) {
            gridView.RowCount = 0;

            object[] row = new object[gridView.ColumnCount];
            // Indexed through Column below; its values match PL_Column one for one.
            gridView.Columns[(int)PL_Column.DepStdCode].Visible = true;

            foreach (var pal in palList) {
                row[(int)Column.ColorBook] = null;
                row[(int)Column.PantonePalID] = pal.paletteOID;
                row[(int)Column.LibName] = "PantoneLIVE";
                row[(int)Column.BookName] = pal.name;
                row[(int)Column.DepStdCode] = pal.depStdCode;
                row[(int)Column.NumColors] = pal.stdNum;
                row[(int)Column.LastMod] = pal.lasModified.ToString();
                row[(int)Column.IsLoaded] = false;

                gridView.Rows.Add(row);
            }
        }

        /// <summary>
        /// Loads the passed PantoneLIVE books into the gridview and drops any loaded color libraries.
        /// </summary>
        public void LoadPantoneBooks(List<PL_CxF3.Palette> palList) {
            loadDataGridView(palList);
            m_pantoneBookList = palList;
            updateControls();

            // Only one source is kept; loading palettes drops any library list, and Clear also
            // empties the caller's list.
            if (m_clibList != null) {
                m_clibList.Clear();
                m_clibList = null;
            }
        }

        /// <summary>
        /// Selects the given color book in the gridview.
        /// </summary>
        /// <param name="book">The ColorBook to highlight.</param>
        public void SelectColorBook(ColorBook book) {
            // A book with a PantoneLIVE palette ID is matched on the PantonePalID cell, otherwise
            // on ColorBook Id. The first match is selected and scrolled into view. With no match,
            // the selection is unchanged.
            for (int i = 0; i < gridView.RowCount; ++i) {


                var expectedPantonePalID = book.GetPantonePaletteID();
                if(!String.IsNullOrEmpty(expectedPantonePalID)) {
                    var currentPantonePalID = gridView[(int)Column.PantonePalID, i].Value as string;
                    if(currentPantonePalID != expectedPantonePalID)
                        continue;
                } else {
                    var currentBook = gridView[(int)Column.ColorBook, i].Value as ColorBook;
                    if(currentBook == null || currentBook.Id != book.Id)
                        continue;
                }

                gridView.Rows[i].Selected = true;
                gridView.FirstDisplayedScrollingRowIndex = i;
                gridView.Refresh();
                break;
            }
         }

        /// <summary>
        /// Values that fail to parse become 0 or DateTime.MinValue and sort first when ascending.
        /// Other columns keep the default comparison.
        /// </summary>
        void gridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {
            switch ((Column)e.Column.Index) {
                case Column.NumColors:
                    int c1, c2;
                    int.TryParse((string)e.CellValue1, out c1);
                    int.TryParse((string)e.CellValue2, out c2);
                    e.SortResult = c1.CompareTo(c2);
                    e.Handled = true;
                    break;
                case Column.LastMod:
                    DateTime t1, t2;
                    DateTime.TryParse((string)e.CellValue1, out t1);
                    DateTime.TryParse((string)e.CellValue2, out t2);
                    e.SortResult = t1.CompareTo(t2);
                    e.Handled = true;
                    break;
            }
        }

        void nextButton_Click(object sender, EventArgs e) {
            ClickedNext?.Invoke(this, EventArgs.Empty);
        }

        void cancelButton_Click(object sender, EventArgs e) {
            ClickedCancel?.Invoke(this, EventArgs.Empty);
        }
    }
}
