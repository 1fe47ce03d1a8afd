/*
 * Presents a WinForms panel where the user picks colors from a source grid and assigns them to a
 * column of destination rows, then hands the result back through events and the SelectedColors
 * property. Source colors come from a color file, a paged and searchable color book, or a palette
 * built from a color list; each load fills the grid, and the search box filters that same source.
 * Destination rows are built from a job's color bar, one per substrate, solid, overprint, gray and
 * G7 K patch, each with a type label, swatch, name, copy and clear buttons and, for later rows, a
 * density dial. Controls for row N are found by the name suffix N, and m_rowCount bounds every row
 * index, so rows must be added through addDestinationRow. Reading SelectedColors turns each filled
 * row back into a ColorObject typed from its label text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using Zalterix.ZalterixDevices;
using System.IO;
using SelmeRia;
using Zalterix.BarCode;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using Zalterix.Utility;
using Color = System.Drawing.Color;
using System.Linq;

namespace telraLor
{
    /// <summary>
    /// The host handles ClickedImport, ClickedCancel and ClickedBack. The loaded source is held in
    /// m_colorLibraries, m_colorBook or m_pantonePalette, and which of these is set decides how
    /// search behaves.
    /// </summary>
    public class SelectColorsPanel : UserControl
    {
        #region CONSTANTS
        /// <summary>
        /// Values are grid column indexes in AddRange order: Column3, Column1, Column2, Column4.
        /// </summary>
        private enum Column
        {
            /// <summary>
            /// Holds the row number as text, counted from the first number of the current page.
            /// </summary>
            Num,
            /// <summary>
            /// Has no value of its own; its cell background is painted with the row's color, so it
            /// acts as the grid swatch.
            /// </summary>
            Ref,
            /// <summary>
            /// Holds the color's name. The selection readers skip rows whose name cell has the
            /// GrayText fore color.
            /// </summary>
            Name,
            /// <summary>
            /// Holds the ColorObject itself, which the selection methods read back with a cast.
            /// </summary>
            ColorObject
        };
        #endregion

        /// <summary>
        /// Raised by the import button only after the density and name-length checks pass.
        /// </summary>
        public event EventHandler ClickedImport;
        public event EventHandler ClickedCancel;
        public event EventHandler ClickedBack;

        /// <summary>
        /// Holds the color book from the last LoadColorBook call. The page buttons and search use
        /// it, and a non-null value makes search filter the book's colors instead of a file
        /// library.
        /// </summary>
        private ColorBook m_colorBook;
        private PL_CxF3.Palette m_palette;

        /// <summary>
        /// Setting this to true rescales fonts, sizes and positions for touch input. Setting it to
        /// false only stores the flag and leaves the layout unchanged. loadColorGridView also reads
        /// the flag to give new grid rows a 40 px height.
        /// </summary>
        public bool IsTouchScreen
        {
            get { return m_isTouchScreen; }
            set
            {
                m_isTouchScreen = value;
                if (m_isTouchScreen)
                {
                    // With touch on, the panel font becomes 11 pt and library combo items become
                    // 32 px tall.
                    Font = m_isTouchScreen ? new System.Drawing.Font(Font.FontFamily, 11) : new System.Drawing.Font(Font.FontFamily, 9);
                    sampleSetPopup.ItemHeight = m_isTouchScreen ? 32 : 15;
                    // Centers the library combo box vertically on the title label. For example,
                    // with a 20 px label at top 10 and a 24 px box, the box's top is 10 + 10 - 12
                    // = 8.
                    sampleSetPopup.Top = selectColorsLabel.Top + selectColorsLabel.Height / 2 - sampleSetPopup.Height / 2;

                    resetSearchButton.Image = Properties.Resources.reset_sm2;

                    pnlsearchBox.Height = m_isTouchScreen ? 40 : searchBox.Height + 2;
                    // The search button is made square, as tall as the search panel, and pinned to
                    // the grid border's right edge. The search panel then fills the remaining
                    // width less one pixel.
                    searchButton.Width = searchButton.Height = pnlsearchBox.Height;
                    searchButton.Left = gridViewBorder.Right - searchButton.Width;

                    pnlsearchBox.Width = gridViewBorder.Width - searchButton.Width - 1;
                    // The grid and the destination column start 3 px below the search panel, and
                    // the grid stretches down to 3 px above the total-colors label. The
                    // destination column then gets the same top and height so both lists line up.
                    destContainerBorder.Top = gridViewBorder.Top = pnlsearchBox.Bottom + 3;

                    gridViewBorder.Height = totalColors.Top - 3 - gridViewBorder.Top;
                    destContainerBorder.Top = gridViewBorder.Top;
                    destContainerBorder.Height = gridViewBorder.Height;

                    // Row 1's copy button becomes square, and its label, panel and clear button
                    // are resized and realigned to it. addDestinationRow copies these sizes when
                    // it clones rows, so rows added before this runs keep the old sizes.
                    destCopyButton1.Width = destCopyButton1.Height = m_isTouchScreen ? 40 : 25;
                    destLabel1.Left = destCopyButton1.Right + destCopyButton1.Margin.Horizontal;
                    destLabel1.Top = destCopyButton1.Top + destCopyButton1.Height / 2 - destLabel1.Height / 2;
                    destPanel1.Height = destCopyButton1.Height;
                    destClearButton1.Height = destClearButton1.Width = destCopyButton1.Height;
                    destClearButton1.Image = Properties.Resources.reset_sm2;

                    densityDial1.Font = m_isTouchScreen ? new System.Drawing.Font(this.Font.FontFamily, 11) : new System.Drawing.Font(this.Font.FontFamily, 9);

                    // The three bottom buttons share one height and are centered in the strip
                    // between the destination column's bottom and the panel's bottom.
                    backButton.Height = cancelButton.Height = importButton.Height = m_isTouchScreen ? 40 : 25;
                    backButton.Top = cancelButton.Top = importButton.Top = (destContainerBorder.Bottom + this.Height) / 2 - backButton.Height / 2;
                }
            }
        }

        public int MaxAllowed { set { m_maxAllowed = value; } }
        /// <summary>
        /// Counts the rows now in the grid, which after a search is the number of matches rather
        /// than the size of the source.
        /// </summary>
        public int ColorCount { get { return gridView.RowCount; } }
        /// <summary>
        /// Each read rebuilds the array from the destination rows and writes type and density into
        /// the ColorObjects held in the swatch tags. Those calls are therefore applied again on
        /// every read.
        /// </summary>
        public ColorObject[] SelectedColors { get { return colorObjectsFromDestinationContainer(); } }
        /// <summary>
        /// Gives the same result as SelectedColors, by the same path.
        /// </summary>
        public ColorObject[] SelectedPLColors { get { return colorObjectsFromDestinationContainer(); } }

        /// <summary>
        /// Returns a new ColorObject built from the first selected grid row's color. It is null
        /// when no row is selected or when the selected row is grayed out.
        /// </summary>
        private ColorObject selectedColor
        {
            get
            {
                ColorObject[] colors = selectedColors();
                if (colors.Length > 0)
                    return new ColorObject(colors[0]);
                return null;
            }
        }

        /// <summary>
        /// Returns the palette reader's view of the current grid selection; CopyButton_Click
        /// prefers it when it carries a non-empty color ID.
        /// </summary>
        private ColorObject pantoneSelectedColor
        {
            get
            {
                return pantoneColorObjectFromInkGridViewSelection();
            }
        }

        /// <summary>
        /// Holds the libraries from the last file or color book load and is indexed by the library
        /// combo box's selected index. LoadPalette sets it to null so that search takes the palette
        /// branch.
        /// </summary>
        private Zalterix.ZalterixDevices.ColorLibraryCollection m_colorLibraries = null;
        /// <summary>
        /// Holds the full palette from LoadPalette. Search filters this array, and an empty keyword
        /// reloads all of it.
        /// </summary>
        private Zalterix.Object.ColorObject[] m_pantonePalette = null;
        /// <summary>
        /// Holds the loaded file's path, or the color book's name. When there are no libraries,
        /// loadColorSetMenu shows its file name without extension as the only entry.
        /// </summary>
        private string m_filePath = string.Empty;
        private int m_maxAllowed = 0;
        /// <summary>
        /// Counts the destination rows. Row i's controls carry the suffix i + 1, and every index
        /// passed to the find helpers and to InsertColor is checked against this count.
        /// </summary>
        private int m_rowCount = 0;
        /// <summary>
        /// Palette name shown above the grid whenever a grid load finds it non-null.
        /// </summary>
        private string m_PL_ColorBook_Name;
        /// <summary>
        /// Keeps the designer's title so loadColorSetMenu can restore it before appending a library
        /// name; without this, names would pile up over repeated loads.
        /// </summary>
        private string m_origTitle;
        /// <summary>
        /// Set while page controls are rebuilt or a page loads, so that cbPage_SelectedIndexChanged
        /// ignores the index changes these cause.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// True after file and palette loads. updatePageControls then returns at once, and the
        /// palette grid writes its own total-colors text.
        /// </summary>
        private bool m_isFromFile = false;

        /// <summary>
        /// LoadColorsFromSelected sets these two flags from the job only when the panel is opened
        /// in press. CopyButton_Click shows a row's density dial only when the flag for that row's
        /// kind, spot or process, is true.
        /// </summary>
        private bool m_allowSpotDensity = false;
        private bool m_allowProcessDensity = false;
        private bool m_isTouchScreen = false;
        /// <summary>
        /// Set by LoadPalette so that every later grid load keeps the library combo box hidden.
        /// </summary>
        private bool m_hideSampleSetPopUp = false;
        /// <summary>
        /// Name prefix of the per-row density dials; the dial for row N is named this prefix
        /// followed by N.
        /// </summary>
        private const string DENSITYDIAL_PREFIX = "densityDial";

        /// <summary>
        /// Params of the last LoadColorBook call, compared with the next call's params to decide
        /// whether the book must be read again.
        /// </summary>
        private ColorBookColorsBatchParams m_batchParams;
        #region CONTROLS

        private System.Windows.Forms.Button nextPageButton;
        private System.Windows.Forms.ComboBox pageComboBox;
        private System.Windows.Forms.Button backPageButton;
        private System.Windows.Forms.ComboBox sampleSetPopup;
        private System.Windows.Forms.Panel destContainer;
        private BorderPanel destPanel1;
        private System.Windows.Forms.Label destName1;
        private System.Windows.Forms.Label destSwatch1;
        private System.Windows.Forms.Button destCopyButton1;
        private System.Windows.Forms.Label destLabel1;
        private System.Windows.Forms.Button destClearButton1;
        private System.Windows.Forms.Button resetSearchButton;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.DataGridView gridView;
        private System.Windows.Forms.Label selectColorsLabel;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Label totalColors;
        private System.Windows.Forms.Button searchButton;
        private NumericUpDown densityDial1;
        private System.Windows.Forms.Label densityLabel;
        private System.Windows.Forms.Label plColorBookNameLabel;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn PL_ColorObject;
        private Panel gridViewBorder;
        private Panel destContainerBorder;
        private Panel searchBorder;
        private Panel pnlsearchBox;
        #endregion
        private IContainer components = null;

        public SelectColorsPanel()
        {
            InitializeComponent();

            // store the original 'Select XXXXX' title
            m_origTitle = selectColorsLabel.Text;

            // Starts with an empty collection so the library handler and search see a non-null
            // collection before any load.
            m_colorLibraries = new Zalterix.ZalterixDevices.ColorLibraryCollection();
            MaxAllowed = 0;

            gridView.CellDoubleClick += new DataGridViewCellEventHandler(gridView_CellDoubleClick);
            gridView.SelectionChanged += gridView_SelectionChanged;
            gridView.CellPainting += GridView_CellPainting;

            sampleSetPopup.SelectedIndexChanged += new EventHandler(sampleSetPopup_SelectedIndexChanged);

            destCopyButton1.Click += new EventHandler(CopyButton_Click);
            destClearButton1.Click += new EventHandler(ClearButton_Click);

            nextPageButton.Click += new EventHandler(nextPageButton_Click);
            backPageButton.Click += new EventHandler(backPageButton_Click);

            searchBox.KeyDown += searchBox_KeyDown;
            searchBox.TextChanged += SearchBox_TextChanged;

            // Both combo boxes ignore the mouse wheel, so scrolling over them does not change the
            // page or the library and reload the grid.
            pageComboBox.MouseWheel += ComboBox_MouseWheel;
            sampleSetPopup.MouseWheel += ComboBox_MouseWheel;

            // The designer sets this tag to the string "false". Replacing it with a bool is needed
            // because showingDensityDials counts only bool tags and importButton_Click casts the
            // tag to bool.
            densityDial1.Tag = false;
            densityDial1.ValueChanged += new System.EventHandler(this.densityDial_ValueChanged);
            densityDial1.Enter += new System.EventHandler(this.densityDial1_Enter);
            densityDial1.DoubleClick += new System.EventHandler(this.densityDial1_DoubleClick);
            // The first refresh runs with no destination rows, so import stays disabled and the
            // search buttons follow the empty search box.
            updateControls();
        }

        /// <summary>
        /// Replaces the default cell painting. Each cell is drawn normally, then a gray line along
        /// its bottom edge forms the row separators, since the grid's own cell borders are turned
        /// off in InitializeComponent.
        /// </summary>
        private void GridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            e.Handled = true;
            e.Paint(e.ClipBounds, e.PaintParts);

            var pt0 = new System.Drawing.Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
            var pt1 = new System.Drawing.Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, pt0, pt1);

            // Header cells after the first also get a line on their left edge, which separates the
            // columns in the header row.
            if (e.RowIndex == -1 && e.ColumnIndex > 0)
            {
                pt0 = new System.Drawing.Point(e.CellBounds.Left, e.CellBounds.Top);
                pt1 = new System.Drawing.Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, pt0, pt1);
            }
        }

        private void SearchBox_TextChanged(object sender, System.EventArgs e)
        {
            updateControls();
        }

        /// <summary>
        /// WinForms passes HandledMouseEventArgs for wheel events. Marking the event handled stops
        /// the combo box from stepping its selection.
        /// </summary>
        private void ComboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Enter runs the search only while the search button is enabled, that is, while the box
        /// has text. The key is marked handled and suppressed so the text box does not process it,
        /// and any other key just refreshes the buttons.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (searchButton.Enabled)
                    searchButton_Click(searchButton, new EventArgs());
            }
            else
            {
                updateControls();
            }
        }

        /// <summary>
        /// Empties destination row N, with N parsed from the button name: "destClearButton3" gives
        /// 3 and index 2. A name without a number parses to 0, giving index -1, so nothing happens.
        /// The row goes back to a white swatch with a null tag and the gray none-selected name, so
        /// countSelectedColors and SelectedColors no longer include it.
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            string buttonName = button.Name.Replace("destClearButton", "");
            int btnNum = 0;
            int.TryParse(buttonName, out btnNum);

            int index = btnNum - 1;
            if (index >= 0 && index < m_rowCount)
            {
                Label swatch = findDestSwatchAtIndex(index);
                if (swatch != null)
                {
                    swatch.Tag = null;
                    swatch.BackColor = Color.White;
                }

                Label name = findDestNameAtIndex(index);
                if (name != null)
                {
                    name.Text = Strings.MasterLocalizationList.NoneSelected;
                    name.ForeColor = Color.Gray;
                }

                if (button != null)
                {
                    // The clear button hides itself; CopyButton_Click or InsertColor shows it
                    // again when the row is filled.
                    button.Hide();
                }

                Button copyButton = findDestCopyButtonAtIndex(index);
                if (copyButton != null)
                {
                    copyButton.Enabled = true;
                }

                updateControls();
            }
        }

        /// <summary>
        /// Each find helper maps a 0-based row index to the control named with the 1-based suffix
        /// and returns null when no such control exists. Labels, copy buttons, clear buttons and
        /// dials sit directly in destContainer, while the swatch and name sit inside the row's
        /// BorderPanel.
        /// </summary>
        private Label findDestLabelAtIndex(int index)
        {
            string copyButtonName = "destLabel" + (index + 1).ToString();
            foreach (Control c in destContainer.Controls)
            {
                if (c is Label && copyButtonName == c.Name)
                {
                    return (c as Label);
                }
            }
            return null;
        }

        private BorderPanel findDestPanelAtIndex(int index)
        {
            string copyButtonName = "destPanel" + (index + 1).ToString();
            foreach (Control c in destContainer.Controls)
            {
                if (c is BorderPanel && copyButtonName == c.Name)
                {
                    return (c as BorderPanel);
                }
            }
            return null;
        }

        private Button findDestCopyButtonAtIndex(int index)
        {
            string copyButtonName = "destCopyButton" + (index + 1).ToString();
            foreach (Control c in destContainer.Controls)
            {
                if (c is Button && copyButtonName == c.Name)
                {
                    return (c as Button);
                }
            }
            return null;
        }

        private Button findDestClearButtonAtIndex(int index)
        {
            string copyButtonName = "destClearButton" + (index + 1).ToString();
            foreach (Control c in destContainer.Controls)
            {
                if (c is Button && copyButtonName == c.Name)
                {
                    return (c as Button);
                }
            }
            return null;
        }

        /// <summary>
        /// Looks inside the row's panel for the first label whose name contains "Swatch". It
        /// returns null when the row has no panel.
        /// </summary>
        private Label findDestSwatchAtIndex(int index)
        {
            BorderPanel bp = findDestPanelAtIndex(index);
            if (bp != null)
            {
                foreach (Control c in bp.Controls)
                {
                    if (c is Label && c.Name.Contains("Swatch"))
                    {
                        return (c as Label);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first NumericUpDown whose name contains the prefix and the 1-based row
        /// number. Rows created by the one-argument addDestinationRow get no dial of their own.
        /// </summary>
        private NumericUpDown findDensityDialAtIndex(int index)
        {
            foreach (Control c in destContainer.Controls)
            {
                if (c is NumericUpDown && c.Name.Contains(DENSITYDIAL_PREFIX + (index + 1).ToString()))
                {
                    return (c as NumericUpDown);
                }
            }
            return null;
        }

        /// <summary>
        /// Looks inside the row's panel for the first label whose name contains "Name". It returns
        /// null when the row has no panel.
        /// </summary>
        private Label findDestNameAtIndex(int index)
        {
            BorderPanel bp = findDestPanelAtIndex(index);
            if (bp != null)
            {
                foreach (Control c in bp.Controls)
                {
                    if (c is Label && c.Name.Contains("Name"))
                    {
                        return (c as Label);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Copies the current grid selection into destination row N, with N taken from the button
        /// name as in ClearButton_Click. A palette color with a non-empty color ID is preferred;
        /// otherwise the first selected library row is used. With no selection the color is null
        /// and nothing changes.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            string buttonName = button.Name.Replace("destCopyButton", "");
            int btnNum = 0;
            int.TryParse(buttonName, out btnNum);

            int index = btnNum - 1;
            if (index >= 0 && index < m_rowCount)
            {
                ColorObject color = new ColorObject();
                ColorObject pantoneSelected = pantoneSelectedColor;
                if( null != pantoneSelectedColor && !string.IsNullOrEmpty(pantoneSelectedColor.PantoneColorID))
                    color = new ColorObject(pantoneSelected);
                else
                    color = selectedColor;
                if (color != null)
                {
                    Label swatch = findDestSwatchAtIndex(index);
                    if (swatch != null)
                    {
                        // The swatch tag keeps the ColorObject itself, and countSelectedColors and
                        // colorObjectsFromDestinationContainer read it back from here.
                        swatch.Tag = color;
                        swatch.BackColor = color.GetColor();
                    }

                    // first if it's a spot color the label of button will start with 'S'
                    // that knowledge will be used to determine whether the control should allow
                    //   a spot density to be specified
                    bool isSpotColor = false;
                    Label colorTypeLabel = findDestLabelAtIndex(index);
                    if (colorTypeLabel != null)
                    {
                        isSpotColor = colorTypeLabel.Text.StartsWith("S");
                    }

                    Label name = findDestNameAtIndex(index);
                    if (name != null)
                    {
                        name.ForeColor = Color.Black;
                        name.Text = color.Name;
                    }

                    Button clearButton = findDestClearButtonAtIndex(index);
                    if (clearButton != null)
                    {
                        clearButton.Show();
                    }

                    // The row's dial moves to the copy button's top. It is shown and tagged true
                    // only when density is allowed for this row's kind and the color has neither
                    // an Undefined nor a CMYKPlusN value type. Once tagged true, import requires
                    // the dial to hold a non-zero value.
                    NumericUpDown densityDialAtIndex = findDensityDialAtIndex(index);
                    if (densityDialAtIndex != null)
                    {
                        densityDialAtIndex.Top = button.Top;
                        // if it's a spot color & spot density allowed
                        // or not a spot color and process density allowed
                        if ((isSpotColor && m_allowSpotDensity) ||
                          (!isSpotColor && m_allowProcessDensity))
                        {
                            if (!color.HasColorValueType(ColorValueType.Undefined) &&
                              !color.HasColorValueType(ColorValueType.CMYKPlusN))
                            {
                                densityDialAtIndex.Show();
                                densityDialAtIndex.Tag = true;
                            }
                        }
                    }

                    // After a copy, the grid selection moves one row down and wraps to the first
                    // row. With 10 rows and row 9 selected, idx becomes 10 and then 0, so the next
                    // copy takes the next source color.
                    if (gridView.SelectedRows != null && gridView.SelectedRows.Count > 0)
                    {
                        int idx = gridView.SelectedRows[0].Index;
                        ++idx;
                        if (idx >= gridView.RowCount)
                            idx = 0;

                        if (idx >= 0 && idx <= gridView.RowCount)
                            gridView.Rows[idx].Selected = true;
                    }
                    updateControls();
                }
            }
        }

        /// <summary>
        /// A double-click fills the first destination row whose name label equals the localized
        /// destName1 text, by simulating a click on that row's copy button. Rows showing other text
        /// are passed over, and nothing happens when no row matches.
        /// </summary>
        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridView.SelectedRows.Count == 0)
                return;
            for (int i = 0; i < m_rowCount; i++)
            {
                Label name = findDestNameAtIndex(i);
                if (name.Text.Equals(Strings.MasterLocalizationList.destName1))
                {
                    Button copyButton = findDestCopyButtonAtIndex(i);
                    if (copyButton != null)
                    {
                        CopyButton_Click(copyButton, new EventArgs());
                    }
                    break;
                }
            }
        }

        #region ColorSelection
        /// <summary>
        /// Reads the ColorObject of the selected grid row for palette use. The grid has MultiSelect
        /// turned off, so SelectedRows holds at most one row. The result is null when no row is
        /// selected.
        /// </summary>
        private ColorObject pantoneColorObjectFromInkGridViewSelection()
        {
            if (gridView.SelectedRows != null)
            {
                int[] selected = new int[gridView.SelectedRows.Count];
                for (int i = 0; i < gridView.SelectedRows.Count; i++)
                {
                    int ndx = gridView.SelectedRows[i].Index;
                    if (!(gridView[(int)Column.Name, ndx].Style.ForeColor == System.Drawing.SystemColors.GrayText))
                        selected[i] = ndx;
                }
                Array.Sort(selected);

                ColorObject[] colors = new ColorObject[selected.Length];

                for (int i = 0; i < selected.Length; i++)
                {
                    ColorObject color = (ColorObject)gridView[(int)Column.ColorObject, selected[i]].Value;
                    colors[i] = color;
                }

                if (colors.Length > 0)
                    return colors[0];
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Collects the selected rows whose name cell is not grayed out, sorts them by row index
        /// and returns their ColorObjects. With no selection, or only grayed rows, the array is
        /// empty.
        /// </summary>
        protected ColorObject[] selectedColors()
        {
            ColorObject[] colors = new ColorObject[0];
            if (gridView.SelectedRows != null)
            {
                List<int> selected = new List<int>();
                for (int i = 0; i < gridView.SelectedRows.Count; i++)
                {
                    int ndx = gridView.SelectedRows[i].Index;
                    if (!(gridView[(int)Column.Name, ndx].Style.ForeColor == System.Drawing.SystemColors.GrayText))
                        selected.Add(ndx);
                }
                selected.Sort();

                colors = new ColorObject[selected.Count];

                for (int i = 0; i < colors.Length; i++)
                {
                    colors[i] = (ColorObject)gridView[(int)Column.ColorObject, selected[i]].Value;
                }
            }
            return colors;
        }
        #endregion


        /// <summary>
        /// Loads the chosen library into the grid. It also fires when loadColorSetMenu sets index
        /// 0, so the grid is filled once from here before the caller's own load.
        /// </summary>
        private void sampleSetPopup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_colorLibraries != null)
            {
                if (sampleSetPopup.SelectedIndex < m_colorLibraries.Count)
                    loadColorGridView(m_colorLibraries[sampleSetPopup.SelectedIndex]);
            }
        }

        /// <summary>
        /// Counts rows whose swatch tag holds a ColorObject with a non-empty name. A nameless color
        /// kept white in press therefore does not count toward enabling import.
        /// </summary>
        private int countSelectedColors()
        {
            int count = 0;
            for (int i = 0; i < m_rowCount; i++)
            {
                Label swatch = findDestSwatchAtIndex(i);
                if (swatch.Tag != null && swatch.Tag is ColorObject)
                {
                    ColorObject color = swatch.Tag as ColorObject;
                    if (color.Name != string.Empty)
                    {
                        ++count;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Import is enabled only while at least one row holds a named color. The reset and search
        /// buttons follow whether the search box has text, and the density caption shows only when
        /// some dial is tagged true.
        /// </summary>
        private void updateControls()
        {
            int selectedCount = countSelectedColors();
            int colorsCount = gridView.RowCount;

            importButton.Enabled = selectedCount > 0;

            if (searchBox.Text.Length > 0)
                resetSearchButton.Show();
            else
                resetSearchButton.Hide();

            searchButton.Enabled = searchBox.Text.Length > 0;

            densityLabel.Visible = showingDensityDials();
        }

        /// <summary>
        /// Scans destContainer for dials whose names start with the prefix and returns true at the
        /// first whose tag is the bool true. String tags are ignored.
        /// </summary>
        private bool showingDensityDials()
        {
            foreach (Control c in destContainer.Controls)
            {
                if (c is NumericUpDown && c.Name.StartsWith(DENSITYDIAL_PREFIX))
                {
                    if (c.Tag is bool)
                    {
                        if ((bool)c.Tag == true)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private void gridView_SelectionChanged(object sender, System.EventArgs e)
        {
            updateControls();
        }

        /// <summary>
        /// Picks the illumination for CxF3 data before building libraries. When the file has color
        /// specifications, the default is "M0_Incandescent"; a single available illumination
        /// replaces it, and more than one asks the user. Cancelling returns false before
        /// m_colorLibraries is set. Without specifications the XML document is loaded directly.
        /// </summary>
        bool loadFromCXF3(CXF3File cxf)
        {
            if (cxf.retrieveColorSpecifications() > 0)
            {
                string devIllum = "M0_Incandescent";
                List<string> deviceIlluminationsWithSpectralData = cxf.retrieveListDeviceIlluminations();
                if (deviceIlluminationsWithSpectralData.Count == 1)
                {
                    devIllum = deviceIlluminationsWithSpectralData[0];
                }
                if (deviceIlluminationsWithSpectralData.Count > 1)
                {
                    DeviceIlluminationSelectionDlg dlg = new DeviceIlluminationSelectionDlg(deviceIlluminationsWithSpectralData);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        devIllum = dlg.SelectedDeviceIllumination;
                    }
                    else
                    {
                        return false;
                    }
                }
                cxf.RetrieveColorLibraries(devIllum);
                m_colorLibraries = cxf.ColorLibraries;
            }
            else
            {
                cxf.LoadXmlDoc(false);
                m_colorLibraries = cxf.ColorLibraries;
            }
            return true;
        }

        /// <summary>
        /// Loads a color file, choosing the reader by extension, and fills the library menu and
        /// grid. Paging and back controls are hidden, and cancel moves into the back button's
        /// place. An unknown extension or an empty result shows an error and clears the grid; a
        /// cancelled dialog returns false early.
        /// </summary>
        public bool LoadColorsFromFile(string filePath)
        {
            // These start at their enum defaults. In the text-file branch they carry the last
            // non-null dialog choice from one measurement to the next.
            IlluminantType illuminant = default(IlluminantType);
            ObserverType observer = default(ObserverType);
            MeasurementConditionType measurementCondition = default(MeasurementConditionType);

            bool retVal = false;
            m_colorLibraries = null;
            m_filePath = filePath;
            m_isFromFile = true;

            pageComboBox.Visible = false;
            backPageButton.Visible = false;
            nextPageButton.Visible = false;
            backButton.Visible = false;
            cancelButton.Left = backButton.Left;

            this.Cursor = Cursors.WaitCursor;

            // The extension is lower-cased, so ".CXF" and ".cxf" take the same branch.
            switch (Path.GetExtension(filePath).ToLowerInvariant())
            {
                case ".cxf":
                    // A .cxf file is read as CxF3 when it is in that format; otherwise the older
                    // CXF reader is used.
                    if (CXF3File.IsCxF3Format(filePath))
                    {
                        CXF3File cxf3 = CXF3File.FromFile(filePath, null);
                        if (!loadFromCXF3(cxf3))
                            return false;
                    }
                    else
                    {
                        CXFFile cxf = CXFFile.FromFile(filePath);
                        m_colorLibraries = cxf.ColorLibraries;
                    }
                    break;
                case ".mif":
                    MIFFile mif = MIFFile.FromFile(filePath);
                    m_colorLibraries = mif.ColorLibraries;
                    retVal = m_colorLibraries != null;
                    break;
                case ".csv":
                    var csv = new CSVFile(filePath);
                    m_colorLibraries = csv.ColorLibraries;
                    retVal = m_colorLibraries != null;
                    break;
                case ".ink":
                    INKFile ink = new INKFile(filePath);
                    m_colorLibraries = ink.ColorLibraries;
                    retVal = m_colorLibraries != null;
                    break;
                case ".txt":
                case ".pqx":
                    // .txt and .pqx files are tried as PQX first. When that yields CxF sample
                    // data, it goes through loadFromCXF3; otherwise the file is read as CGATS text
                    // and converted into libraries.
                    PQXFile pqx = PQXFile.FromFile(filePath);
                    if (pqx != null && pqx.CxFSampleData != null)
                    {
                        CXF3File cxf = pqx.CxFSampleData;
                        if (!loadFromCXF3(cxf))
                            return false;
                    }
                    else
                    {
                        CGATS_ASCII cgats = CGATS_ASCII.FromFile(filePath);
                        m_colorLibraries = SelmeRia.Converters.CGATS_ASCIIToColorLibraryCollectionConverter.Instance.Convert(cgats);
                        // The first measurement of the first library seeds the dialog with its
                        // illuminant, observer and measurement condition. With no library or no
                        // measurement, the dialog starts with nulls.
                        Zalterix.ZalterixDevices.ColorLibrary colorLibrary = m_colorLibraries.Cast<Zalterix.ZalterixDevices.ColorLibrary>().FirstOrDefault();
                        Zalterix.ZalterixDevices.SDMeasurement measurement = (colorLibrary == null) 
                            ? null 
                            : colorLibrary.Measurements.Cast<Zalterix.ZalterixDevices.SDMeasurement>().FirstOrDefault();
                        var dlg = new SelectIlluminantObserverAndMeasurementConditionFromTextDialog()
                        {
                            TextBoxContent = File.ReadAllText(filePath),
                            Illuminant = measurement?.Illuminant,
                            Observer = measurement?.Observer,
                            MeasurementCondition = measurement?.MeasurementCondition,
                        };
                        // Cancelling this dialog aborts the whole load and restores the cursor.
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            this.Cursor = Cursors.Default;
                            return false;
                        }

                        // The dialog's choices are applied to every measurement of every library.
                        // A null choice keeps the previous value, so if the dialog returns no
                        // observer, every measurement gets default(ObserverType).
                        foreach (Zalterix.ZalterixDevices.ColorLibrary lib in m_colorLibraries)
                        {
                            foreach (Zalterix.ZalterixDevices.SDMeasurement meas in lib.Measurements)
                            {
                                illuminant = dlg.Illuminant ?? illuminant;
                                meas.Illuminant = illuminant;
                                observer = dlg.Observer ?? observer;
                                meas.Observer = observer;
                                measurementCondition = dlg.MeasurementCondition ?? measurementCondition;
                                meas.MeasurementCondition = measurementCondition;
                            }
                        }
                    }
                    retVal = m_colorLibraries != null;
                    break;
            }

            // The first library is renamed to the file's name with its extension. A single-library
            // file "inks.cxf" therefore shows "inks.cxf" in the title through loadColorSetMenu.
            if (m_colorLibraries != null && m_colorLibraries.Count > 0)
            {
                m_colorLibraries[0].Name = Path.GetFileName(m_filePath);
                loadColorSetMenu(m_colorLibraries);
                loadColorGridView(m_colorLibraries[sampleSetPopup.SelectedIndex]);
                this.Cursor = Cursors.Default;
                retVal = true;
            }
            else
            {
                loadColorSetMenu(null);
                loadColorGridView(null);
                this.Cursor = Cursors.Default;
                MessageBox.Show(string.Format(Strings.MessageBoxStrings.ErrorLoading, filePath));
            }
            // Clearing the search box fires TextChanged, which refreshes the buttons.
            searchBox.Text = "";
            return retVal;
        }

        /// <summary>
        /// Adds one destination row per color of the job's bar, in a fixed order: substrates,
        /// solids, overprints, gray balance, then G7 K tints. Each group is taken only when one of
        /// its listed job flags is set. These rows show the bar colors themselves.
        /// </summary>
        public void LoadColorsFromJob(Job job)
        {
            ColorObject[] substrates = new ColorObject[0];
            if (job.AllowSubstrateDE || job.EnableColorDrive) substrates = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_SUBSTRATE);
            foreach (var i in substrates)
                addDestinationRow(i);

            ColorObject[] solids = new ColorObject[0];
            if (job.AllowSpotSolidsDD || job.AllowSpotSolidsDE || job.AllowProcessSolidsDD || job.AllowProcessSolidsDE || job.EnableColorDrive)
                solids = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_SOLIDS);
            foreach (var i in solids)
            {
                addDestinationRow(i);
            }

            var overprints = new ColorObject[0];
            if (job.AllowOverprintsDE || job.AllowOverprintsTrap || job.EnableColorDrive)
                overprints = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_OVERPRINTS);
            foreach (var i in overprints)
                addDestinationRow(i);

            var grays = new ColorObject[0];
            if (job.AllowGrayBalanceDE || job.AllowG7DLCh || job.EnableColorDrive)
                grays = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_GRAYBAL);
            // Gray rows come in CMY25, CMY50, CMY75, CMY order, and slots left null by the sort
            // add no row.
            grays = sortGrayBalanceColors(grays);
            foreach (var i in grays)
                if (i != null)
                    addDestinationRow(i);
                
            // For G7, the first K patch at 25, 50 and 75 percent dot is added when it is found and
            // its index lies inside the patch array. A missing tint adds no row.
            if(job.AllowG7DLCh)
            {
                int[] cmyPatch25Indexes = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 25);
                int[] cmyPatch50Indexes = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 50);
                int[] cmyPatch75Indexes = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 75);
                if (cmyPatch25Indexes.Length > 0 && cmyPatch25Indexes[0] >= 0 && cmyPatch25Indexes[0] < job.ColorBar.Patches.Length)
                {
                    ColorObject color25 = job.ColorBar.Patches[cmyPatch25Indexes[0]].ColorObject;
                    addDestinationRow(color25);
                }
                if (cmyPatch50Indexes.Length > 0 && cmyPatch50Indexes[0] >= 0 && cmyPatch50Indexes[0] < job.ColorBar.Patches.Length)
                {
                    ColorObject color50 = job.ColorBar.Patches[cmyPatch50Indexes[0]].ColorObject;
                    addDestinationRow(color50);
                }
                if (cmyPatch75Indexes.Length > 0 && cmyPatch75Indexes[0] >= 0 && cmyPatch75Indexes[0] < job.ColorBar.Patches.Length)
                {
                    ColorObject color75 = job.ColorBar.Patches[cmyPatch75Indexes[0]].ColorObject;
                    addDestinationRow(color75);
                }
                
            }
        }

        /// <summary>
        /// Tells whether the profile already has a target for this bar color: substrates match any
        /// substrate target, and other colors match on color type. A null profile has no targets,
        /// so nothing is skipped.
        /// </summary>
        private bool profileHasTarget(ProcessColorProfile profile, ColorObject target)
        {
            if (profile == null)
                return false;
            if (target.ObjectType == ColorObjectType.Substrate)
            {
                return Array.Find(profile.Targets, t => t.ObjectType == ColorObjectType.Substrate) != null;
            }
            else
            {
                return Array.Find(profile.Targets, t => t.GetColorType() == target.GetColorType()) != null;
            }
        }

        /// <summary>
        /// Rebuilds the destination column for a job, pairing each bar color with the user's
        /// earlier choice from selectedColors. The keys are "substrates", "solids", "overprints",
        /// "grays" or "g7Cmys", and "g7Ks". Bar colors that already have a profile target get no
        /// row. The bar color sets the row's type label and the stored choice fills its swatch; a
        /// missing choice leaves the row showing none selected.
        /// </summary>
        public void LoadColorsFromSelected(Dictionary<string, ColorObject[]> selectedColors, Job job, ProcessColorProfile profile, bool openedInPress)
        {
            // Density dials are offered only in press; elsewhere both flags are cleared, so
            // CopyButton_Click never shows a dial.
            if (openedInPress)
            {
                m_allowProcessDensity = job.AllowProcessSolidsDD;
                m_allowSpotDensity = job.AllowSpotSolidsDD;
            }
            else
            {
                m_allowProcessDensity = false;
                m_allowSpotDensity = false;
            }

            ColorObject[] substrates = null;
            ColorObject[] substratesInBar = new ColorObject[0];
            if (job.AllowSubstrateDE || job.EnableColorDrive)
            {
                substratesInBar = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_SUBSTRATE);
                selectedColors.TryGetValue("substrates", out substrates);
            }
            for (int i = 0; i < substratesInBar.Length; ++i)
            {
                if (profileHasTarget(profile, substratesInBar[i])) continue;//if target exist in the profile, skip adding it to
                // Substrate and solid choices are matched to bar colors by position, so the stored
                // array must be at least as long as the bar's list. A position skipped for a
                // profile target still uses up its entry.
                ColorObject color = substrates != null ? substrates[i] : null;
                addDestinationRow(color, substratesInBar[i], openedInPress);
            }

            ColorObject[] solids = null;
            ColorObject[] solidsInBar = new ColorObject[0];
            if (job.AllowSpotSolidsDD || job.AllowSpotSolidsDE || job.AllowProcessSolidsDD || job.AllowProcessSolidsDE || job.EnableColorDrive)
            {
                solidsInBar = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_SOLIDS);
                selectedColors.TryGetValue("solids", out solids);
            }
            for (int i = 0; i < solidsInBar.Length; ++i)
            {
                if (profileHasTarget(profile, solidsInBar[i])) continue;
                ColorObject color = solids != null ? solids[i] : null;
                addDestinationRow(color, solidsInBar[i], openedInPress);
            }

            ColorObject[] overprints = null;
            ColorObject[] overprintsInBar = new ColorObject[0];
            if (job.AllowOverprintsDE || job.AllowOverprintsTrap || job.EnableColorDrive)
            {
                overprintsInBar = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_OVERPRINTS);
                selectedColors.TryGetValue("overprints", out overprints);
            }
            for (int i = 0; i < overprintsInBar.Length; ++i)
            {
                if (profileHasTarget(profile, overprintsInBar[i])) continue;
                // Overprint choices are matched by color type rather than position, taking the
                // first non-null choice of the same type. This loop reads the stored array
                // whenever the bar has overprints.
                ColorObject color = null;
                foreach (ColorObject overprint in overprints)
                {
                    if (overprint != null && overprint.GetColorType() == overprintsInBar[i].GetColorType())
                    {
                        color = overprint;
                        break;
                    }
                }
                addDestinationRow(color, overprintsInBar[i], openedInPress);
            }

            ColorObject[] grays = null;
            ColorObject[] graysInBar = new ColorObject[0];
            if (job.AllowGrayBalanceDE || job.AllowG7DLCh || job.EnableColorDrive)
            {
                graysInBar = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_GRAYBAL);
                graysInBar = sortGrayBalanceColors(graysInBar);
                // Stored grays come from "grays" when AllowGrayBalanceDE is set, otherwise from
                // "g7Cmys". Their positions line up with the sorted bar grays.
                if (job.AllowGrayBalanceDE)
                    selectedColors.TryGetValue("grays", out grays);
                else
                    selectedColors.TryGetValue("g7Cmys", out grays);
                for (int i = 0; i < graysInBar.Length; ++i)
                {
                    if (graysInBar[i] == null || profileHasTarget(profile, graysInBar[i])) continue;
                    // A position beyond the stored array gives no choice, so a short array leaves
                    // the later gray rows showing none selected.
                    ColorObject color = grays != null && grays.Length > i ? grays[i] : null;
                    if (color != null)
                    {
                        if (color.ColorValues.Length < 2)//typically color value length is 4; if this passes the filter it's within ink limits
                            color = null;
                    }
                    addDestinationRow(color, graysInBar[i], openedInPress);
                }
            }
            // The G7 K choices are read from fixed slots: 0 for 25%, 1 for 50% and 2 for 75%.
            if (job.AllowG7DLCh)
            {
                int[] cmyPatch25Indexes = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 25);
                int[] cmyPatch50Indexes = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 50);
                int[] cmyPatch75Indexes = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 75);
                ColorObject[] g7ks = null;
                selectedColors.TryGetValue("g7Ks", out g7ks);

                if (cmyPatch25Indexes.Length > 0 && cmyPatch25Indexes[0] >= 0 && cmyPatch25Indexes[0] < job.ColorBar.Patches.Length)
                {
                    ColorObject color25 = job.ColorBar.Patches[cmyPatch25Indexes[0]].ColorObject;
                    ColorObject g7kColor25 = g7ks != null ? g7ks[0] : null;
                    if (!profileHasTarget(profile, color25))
                        addDestinationRow(g7kColor25, color25, openedInPress);
                }
                if (cmyPatch50Indexes.Length > 0 && cmyPatch50Indexes[0] >= 0 && cmyPatch50Indexes[0] < job.ColorBar.Patches.Length)
                {
                    ColorObject color50 = job.ColorBar.Patches[cmyPatch50Indexes[0]].ColorObject;
                    ColorObject g7kColor50 = g7ks != null ? g7ks[1] : null;
                    if (!profileHasTarget(profile, color50))
                        addDestinationRow(g7kColor50, color50, openedInPress);
                }
                if (cmyPatch75Indexes.Length > 0 && cmyPatch75Indexes[0] >= 0 && cmyPatch75Indexes[0] < job.ColorBar.Patches.Length)
                {
                    ColorObject color75 = job.ColorBar.Patches[cmyPatch75Indexes[0]].ColorObject;
                    ColorObject g7kColor75 = g7ks != null ? g7ks[2] : null;
                    if (!profileHasTarget(profile, color75))
                        addDestinationRow(g7kColor75, color75, openedInPress);
                }
            }
        }

        /// <summary>
        /// Instance wrapper around the static sort, so both row builders order grays the same way.
        /// </summary>
        private ColorObject[] sortGrayBalanceColors(ColorObject[] grays)
        {
            return SortGrayBalanceColorsOut(grays);
        }

        /// <summary>
        /// Orders grays as CMY25, CMY50, CMY75, then CMY, taking only the first patch of each type. The
        /// result has the input's length, and unfilled slots stay null; for example [CMY, CMY25]
        /// becomes [CMY25, CMY], and [CMY25, X] with X of another type becomes [CMY25, null]. It returns
        /// early once every slot is filled.
        /// </summary>
        public static ColorObject[] SortGrayBalanceColorsOut(ColorObject[] grays)
        {
            int count = 0;
            ColorObject[] graysOut = new ColorObject[grays.Length];
            foreach (var gray in grays)
            {
                if (gray.GetColorType() == ColorCMYKPlusN.ColorType.CMY25)
                {
                    graysOut[count++] = gray;
                    break;
                }
            }
            // Each pass adds at most one entry, and the method returns once the output is full.
            // For example, the input [CMY50] finds nothing in the first pass, fills its only slot
            // in the second, and returns there.
            if (count >= grays.Length)
                return graysOut;
            foreach (var gray in grays)
            {
                if (gray.GetColorType() == ColorCMYKPlusN.ColorType.CMY50)
                {
                    graysOut[count++] = gray;
                    break;
                }
            }
            if (count >= grays.Length)
                return graysOut;
            foreach (var gray in grays)
            {
                if (gray.GetColorType() == ColorCMYKPlusN.ColorType.CMY75)
                {
                    graysOut[count++] = gray;
                    break;
                }
            }
            if (count >= grays.Length)
                return graysOut;
            foreach (var gray in grays)
            {
                if (gray.GetColorType() == ColorCMYKPlusN.ColorType.CMY)
                {
                    graysOut[count++] = gray;
                    break;
                }
            }
            return graysOut;
        }

        private string destLabelTextFromColor(ColorObject color)
        {
            return DestLabelTextFromColorOut(color);
        }

        /// <summary>
        /// Builds the text of a destination row's type label. This text is parsed back later:
        /// colorObjectTypeFromDestIndex looks for "Substrate", colorTypeFromDestIndex maps the CMY
        /// and K tint texts back to types, and CopyButton_Click treats labels that start with "S"
        /// as spot colors. Changing these strings changes those results.
        /// </summary>
        static public string DestLabelTextFromColorOut(ColorObject color)
        {
            string colorTypeString = string.Empty;
            if (color.IsSubstrate)
            {
                colorTypeString = "Substrate";
            }
            else
            {
                ColorCMYKPlusN.ColorType colorType = color.GetColorType();
                switch (colorType)
                {
                    case ColorCMYKPlusN.ColorType.CMY25:
                        colorTypeString = "CMY (25%)";
                        break;
                    case ColorCMYKPlusN.ColorType.CMY50:
                        colorTypeString = "CMY (50%)";
                        break;
                    case ColorCMYKPlusN.ColorType.CMY75:
                        colorTypeString = "CMY (75%)";
                        break;
                    case ColorCMYKPlusN.ColorType.CMY:
                        colorTypeString = "CMY (100%)";
                        break;
                    default:
                        // Solids and other types use the enum name, with the dot percent added
                        // only below 100. A 50% tint of black gives "K (50%)", and a full solid
                        // gives just "K".
                        colorTypeString = colorType.ToString();
                        int dotPercent = (int)color.GetDotPercent();
                        if (dotPercent < 100)
                        {
                            colorTypeString += $" ({dotPercent:D}%)";
                        }
                        break;
                }
            }
            return colorTypeString;
        }

        /// <summary>
        /// Produces the same text as DestLabelTextFromColorOut, by the same rules.
        /// </summary>
        static public string GetColorType(ColorObject color)
        {
            string colorTypeString = string.Empty;
            if (color.IsSubstrate)
            {
                colorTypeString = "Substrate";
            }
            else
            {
                ColorCMYKPlusN.ColorType colorType = color.GetColorType();
                switch (colorType)
                {
                    case ColorCMYKPlusN.ColorType.CMY25:
                        colorTypeString = "CMY (25%)";
                        break;
                    case ColorCMYKPlusN.ColorType.CMY50:
                        colorTypeString = "CMY (50%)";
                        break;
                    case ColorCMYKPlusN.ColorType.CMY75:
                        colorTypeString = "CMY (75%)";
                        break;
                    case ColorCMYKPlusN.ColorType.CMY:
                        colorTypeString = "CMY (100%)";
                        break;
                    default:
                        colorTypeString = colorType.ToString();
                        int dotPercent = (int)color.GetDotPercent();
                        if (dotPercent < 100)
                        {
                            colorTypeString += $" ({dotPercent:D}%)";
                        }
                        break;
                }
            }
            return colorTypeString;
        }

        /// <summary>
        /// Adds a row that shows the color itself. Row 1 reuses the designer controls and only sets
        /// its label. Later rows clone row 1's controls, moved down one step per existing row. No
        /// density dial is created here.
        /// </summary>
        private void addDestinationRow(ColorObject color)
        {
            // The first call fills the designer's row 1 instead of creating controls, which is why
            // row 1 always exists in destContainer.
            if (m_rowCount == 0)
            {
                destLabel1.Text = destLabelTextFromColor(color);
                ++m_rowCount;
                InsertColor(color, 0, false);
            }
            else
            {
                // One row step is the copy button's height plus its vertical margin. With a 25 px
                // button and a 6 px margin a step is 31 px, so the fourth row (m_rowCount 3) sits
                // 93 px below row 1.
                int colOffset = destCopyButton1.Height + destCopyButton1.Margin.Vertical;
                Button copyButton = new Button();
                copyButton.Name = "destCopyButton" + (m_rowCount + 1).ToString();
                copyButton.Cursor = destCopyButton1.Cursor;
                copyButton.FlatStyle = destCopyButton1.FlatStyle;
                copyButton.FlatAppearance.BorderColor = destCopyButton1.FlatAppearance.BorderColor;
                copyButton.FlatAppearance.BorderSize = destCopyButton1.FlatAppearance.BorderSize;
                copyButton.BackColor = destCopyButton1.BackColor;
                copyButton.ForeColor = destCopyButton1.ForeColor;
                copyButton.UseVisualStyleBackColor = destCopyButton1.UseVisualStyleBackColor;
                copyButton.Size = destCopyButton1.Size;
                copyButton.Image = destCopyButton1.Image;
                copyButton.Left = destCopyButton1.Left;
                copyButton.Top = destCopyButton1.Top + m_rowCount * colOffset;

                copyButton.Click += new EventHandler(this.CopyButton_Click);

                // Each cloned control goes into destContainer, or into the row panel, under a name
                // ending in the 1-based row number; the find helpers locate it by that name.
                destContainer.Controls.Add(copyButton);

                Label label = new Label();
                label.Name = "destLabel" + (m_rowCount + 1).ToString();
                label.Text = destLabelTextFromColor(color);
                label.AutoSize = destLabel1.AutoSize;
                label.Font = destLabel1.Font;
                label.Left = destLabel1.Left;
                label.Top = destLabel1.Top + m_rowCount * colOffset;
                label.TextAlign = destLabel1.TextAlign;
                label.Size = destLabel1.Size;
                destContainer.Controls.Add(label);

                BorderPanel panel = new BorderPanel();
                panel.Name = "destPanel" + (m_rowCount + 1).ToString();
                panel.BorderColor = destPanel1.BorderColor;
                panel.BackColor = destPanel1.BackColor;
                panel.Size = destPanel1.Size;
                panel.Left = destPanel1.Left;
                panel.Top = destPanel1.Top + m_rowCount * colOffset;

                destContainer.Controls.Add(panel);

                Label swatch = new Label();
                swatch.Name = "destSwatch" + (m_rowCount + 1).ToString();
                swatch.BackColor = destSwatch1.BackColor;
                swatch.AutoSize = destSwatch1.AutoSize;
                swatch.Size = destSwatch1.Size;
                swatch.Location = destSwatch1.Location;
                panel.Controls.Add(swatch);

                Label name = new Label();
                name.Name = "destName" + (m_rowCount + 1).ToString();
                name.Anchor = destName1.Anchor;
                name.TextAlign = destName1.TextAlign;
                name.AutoEllipsis = destName1.AutoEllipsis;
                name.Font = destName1.Font;
                name.ForeColor = destName1.ForeColor;
                name.Size = destName1.Size;
                name.AutoSize = destName1.AutoSize;
                name.Text = destName1.Text;
                name.Location = new System.Drawing.Point(destName1.Location.X, destName1.Location.Y);

                panel.Controls.Add(name);

                Button clearButton = new Button();
                clearButton.Name = "destClearButton" + (m_rowCount + 1).ToString();
                clearButton.Cursor = destClearButton1.Cursor;
                clearButton.FlatStyle = destClearButton1.FlatStyle;
                clearButton.FlatAppearance.BorderColor = destClearButton1.FlatAppearance.BorderColor;
                clearButton.FlatAppearance.BorderSize = destClearButton1.FlatAppearance.BorderSize;
                clearButton.FlatAppearance.MouseDownBackColor = destClearButton1.FlatAppearance.MouseDownBackColor;
                clearButton.FlatAppearance.MouseOverBackColor = destClearButton1.FlatAppearance.MouseOverBackColor;

                clearButton.BackColor = destClearButton1.BackColor;
                clearButton.ForeColor = destClearButton1.ForeColor;
                clearButton.Image = destClearButton1.Image;
                clearButton.Size = destClearButton1.Size;
                clearButton.Left = destClearButton1.Left;
                clearButton.Top = destClearButton1.Top + m_rowCount * colOffset;
                clearButton.Click += new EventHandler(this.ClearButton_Click);
                clearButton.Visible = destClearButton1.Visible;
                destContainer.Controls.Add(clearButton);

                // The count is raised before InsertColor runs, since InsertColor ignores any index
                // not below m_rowCount.
                ++m_rowCount;
                InsertColor(color, m_rowCount - 1, false);
            }
        }

        /// <summary>
        /// Adds a row whose type label comes from the bar color cbColor, while its swatch and name
        /// come from the user's choice color. A null choice leaves the row white, showing none
        /// selected, with no tag. Each later row also gets its own hidden density dial tagged
        /// false.
        /// </summary>
        private void addDestinationRow(ColorObject color, ColorObject cbColor, bool openedInPress, bool colorDrive = false)
        {
            bool keepSwatchWhite = false;
            // In press, a choice with an empty name marks the row to stay white; InsertColor still
            // stores that color in the swatch tag.
            if (null != color)
            {
                if (String.IsNullOrEmpty(color.Name) & openedInPress)
                    keepSwatchWhite = true; //if a color exists in RPC like <black overprint> for an ENT missing the same color in the file, we remove it
            }

            if (m_rowCount == 0)
            {
                destLabel1.Text = destLabelTextFromColor(cbColor);
                ++m_rowCount;
                if (null != color)
                    InsertColor(color, 0, keepSwatchWhite);
            }
            else
            {
                int colOffset = destCopyButton1.Height + destCopyButton1.Margin.Vertical;
                Button copyButton = new Button();
                copyButton.Name = "destCopyButton" + (m_rowCount + 1).ToString();
                copyButton.Cursor = destCopyButton1.Cursor;
                copyButton.FlatStyle = destCopyButton1.FlatStyle;
                copyButton.FlatAppearance.BorderColor = destCopyButton1.FlatAppearance.BorderColor;
                copyButton.FlatAppearance.BorderSize = destCopyButton1.FlatAppearance.BorderSize;
                copyButton.BackColor = destCopyButton1.BackColor;
                copyButton.ForeColor = destCopyButton1.ForeColor;
                copyButton.UseVisualStyleBackColor = destCopyButton1.UseVisualStyleBackColor;
                copyButton.Size = destCopyButton1.Size;
                copyButton.Image = destCopyButton1.Image;
                copyButton.Left = destCopyButton1.Left;
                copyButton.Top = destCopyButton1.Top + m_rowCount * colOffset;

                copyButton.Click += new EventHandler(this.CopyButton_Click);

                destContainer.Controls.Add(copyButton);

                Label label = new Label();
                label.Name = "destLabel" + (m_rowCount + 1).ToString();
                label.Text = destLabelTextFromColor(cbColor);
                label.AutoSize = destLabel1.AutoSize;
                label.Font = destLabel1.Font;
                label.Left = destLabel1.Left;
                label.Top = destLabel1.Top + m_rowCount * colOffset;
                destContainer.Controls.Add(label);

                BorderPanel panel = new BorderPanel();
                panel.Name = "destPanel" + (m_rowCount + 1).ToString();
                panel.BorderColor = destPanel1.BorderColor;
                panel.BackColor = destPanel1.BackColor;
                panel.Size = destPanel1.Size;
                panel.Left = destPanel1.Left;
                panel.Top = destPanel1.Top + m_rowCount * colOffset;

                destContainer.Controls.Add(panel);

                Label swatch = new Label();
                swatch.Name = "destSwatch" + (m_rowCount + 1).ToString();
                swatch.BackColor = destSwatch1.BackColor;
                swatch.AutoSize = destSwatch1.AutoSize;
                swatch.Size = destSwatch1.Size;
                swatch.Location = destSwatch1.Location;
                // The swatch and name start white and show none selected when there is no choice
                // or the row is kept white, so the row looks empty even when InsertColor tags the
                // swatch.
                if (openedInPress & keepSwatchWhite || null == color)
                {
                    swatch.BackColor = System.Drawing.Color.White;
                }
                panel.Controls.Add(swatch);

                Label name = new Label();
                name.Name = "destName" + (m_rowCount + 1).ToString();
                name.AutoEllipsis = destName1.AutoEllipsis;
                name.Anchor = destName1.Anchor;
                name.Font = destName1.Font;
                name.ForeColor = destName1.ForeColor;
                name.Size = destName1.Size;
                name.AutoSize = destName1.AutoSize;
                name.Text = destName1.Text;
                name.Location = new System.Drawing.Point(destName1.Location.X, destName1.Location.Y);
                if (openedInPress & keepSwatchWhite || null == color)
                {
                    name.Text = Strings.MasterLocalizationList.NoneSelected;
                    name.ForeColor = Color.Gray;
                    name.BackColor = Color.White;
                }
                name.TextAlign = destName1.TextAlign;
                panel.Controls.Add(name);

                Button clearButton = new Button();
                clearButton.Name = "destClearButton" + (m_rowCount + 1).ToString();
                clearButton.Cursor = destClearButton1.Cursor;
                clearButton.FlatStyle = destClearButton1.FlatStyle;
                clearButton.FlatAppearance.BorderColor = destClearButton1.FlatAppearance.BorderColor;
                clearButton.FlatAppearance.BorderSize = destClearButton1.FlatAppearance.BorderSize;
                clearButton.FlatAppearance.MouseDownBackColor = destClearButton1.FlatAppearance.MouseDownBackColor;
                clearButton.FlatAppearance.MouseOverBackColor = destClearButton1.FlatAppearance.MouseOverBackColor;

                clearButton.BackColor = destClearButton1.BackColor;
                clearButton.ForeColor = destClearButton1.ForeColor;
                clearButton.Image = destClearButton1.Image;
                clearButton.Size = destClearButton1.Size;
                clearButton.Left = destClearButton1.Left;
                clearButton.Top = destClearButton1.Top + m_rowCount * colOffset;
                clearButton.Click += new EventHandler(this.ClearButton_Click);
                clearButton.Visible = destClearButton1.Visible;
                destContainer.Controls.Add(clearButton);

                // Each added row gets its own density dial, named with the prefix and row number
                // and copying row 1's range, step and decimals. It stays hidden and tagged false
                // until CopyButton_Click enables it.
                NumericUpDown densityDialAtIndex = new NumericUpDown();
                densityDialAtIndex.Name = DENSITYDIAL_PREFIX + (m_rowCount + 1).ToString();
                densityDialAtIndex.Tag = false;
                densityDialAtIndex.Size = densityDial1.Size;
                densityDialAtIndex.Left = densityDial1.Left;
                densityDialAtIndex.Top = destClearButton1.Top + m_rowCount * colOffset;
                densityDialAtIndex.Maximum = densityDial1.Maximum;
                densityDialAtIndex.Minimum = densityDial1.Minimum;
                densityDialAtIndex.DecimalPlaces = densityDial1.DecimalPlaces;
                densityDialAtIndex.Visible = false;
                densityDialAtIndex.Increment = densityDial1.Increment;
                densityDialAtIndex.ValueChanged += new System.EventHandler(this.densityDial_ValueChanged);

                destContainer.Controls.Add(densityDialAtIndex);

                ++m_rowCount;
                if (null != color)
                    InsertColor(color, m_rowCount - 1, keepSwatchWhite);
            }
        }

        /// <summary>
        /// Puts a color into an existing row. The swatch tag keeps the color, and the swatch shows
        /// it unless the row is kept white. The name shows the color's name unless the row is kept
        /// white or the color is an overprint with at most one color value. The clear button is
        /// shown only when the name shows a color. A null color, or an index outside 0 to
        /// m_rowCount - 1, changes nothing.
        /// </summary>
        private void InsertColor(ColorObject color, int index, bool keepSwatchWhite, bool densityAllowed = false)
        {
            int activeIdx = index;
            if (activeIdx >= 0 && activeIdx < m_rowCount)
            {
                if (null != color)
                {
                    Label swatch = findDestSwatchAtIndex(activeIdx);
                    if (swatch != null)
                    {
                        swatch.Tag = color;
                        if (keepSwatchWhite)
                            swatch.BackColor = Color.White;
                        else
                            swatch.BackColor = color.GetColor();
                    }

                    Label name = findDestNameAtIndex(activeIdx);
                    if (name != null)
                    {
                        // overprints without color values (e.g. <White overprint>) are shown as not selected
                        if (keepSwatchWhite || (color.IsOverprint && !(color.ColorValues.Length > 1)))
                        {
                            name.ForeColor = Color.Gray;
                            name.Text = Strings.MasterLocalizationList.NoneSelected;
                        }
                        else
                        {
                            name.ForeColor = System.Drawing.Color.Black;
                            name.Text = color.Name;
                        }
                    }

                    Button clearButton = findDestClearButtonAtIndex(activeIdx);
                    if (clearButton != null)
                    {
                        clearButton.Visible = name != null && name.Text != Strings.MasterLocalizationList.NoneSelected;
                    }

                    updateControls();
                }
            }
        }

        /// <summary>
        /// Params from the last LoadColorBook call.
        /// </summary>
        public ColorBookColorsBatchParams BatchParams { get { return m_batchParams; } }

        /// <summary>
        /// Loads a color book into the grid at the page given by cbcbp. Params that name another
        /// book are replaced with fresh ones. When the previous params had the same book, page and
        /// filters, the book is not read again and the earlier libraries are reused. Returns false
        /// for a null book, or when no library could be built; in that case it clears the grid and
        /// shows an error.
        /// </summary>
        public bool LoadColorBook(ColorBook cbook, ColorBookColorsBatchParams cbcbp = null)
        {
            bool retVal = false;

            bool reusingParams = false;
            if (cbook == null)
                return false;

            if (cbcbp == null)
            {
                cbcbp = new ColorBookColorsBatchParams(cbook.Id);
            }
            else if (cbcbp.ColorBookId != cbook.Id)
            {
                // pretty sure something went wrong
                cbcbp = new ColorBookColorsBatchParams(cbook.Id);
            }
            else if (m_batchParams != null)
            {
                reusingParams = m_batchParams.ColorBookId == cbook.Id &&
                    m_batchParams.PageIndex == cbcbp.PageIndex &&
                    m_batchParams.Filters == cbcbp.Filters;
            }

            if (!reusingParams)
            {
                Cursor = Cursors.WaitCursor;
                // The helper may replace cbook with a copy read from the database, so the book
                // stored here and the colors shown below come from that copy.
                m_colorLibraries = ColorLibraryCollectionFromColorBook(ref cbook);
                m_colorBook = cbook;
                Cursor = Cursors.Default;
            }
            // The book's name stands in for a file path, so loadColorSetMenu can use it when there
            // are no libraries.
            m_filePath = cbook.Name;
            

            m_batchParams = new ColorBookColorsBatchParams(cbcbp);
            if (m_colorLibraries != null && m_colorLibraries.Count > 0)
            {
                // Row numbers continue across pages: page 3 with a page size of 20 starts at 1 + 2
                // * 20 = 41.
                int firstNum = 1 + (cbcbp.PageIndex - 1) * cbcbp.PageSize;
                loadColorSetMenu(m_colorLibraries);
                // The book's own colors are passed as well, and loadColorGridView uses them
                // instead of the library when they are non-empty.
                loadColorGridView(m_colorLibraries[sampleSetPopup.SelectedIndex], cbook.Colors, firstNum);

                retVal = true;
            }
            else
            {
                loadColorSetMenu(null);
                loadColorGridView(null);
                MessageBox.Show(string.Format(Strings.MessageBoxStrings.ErrorLoadingFormat3, cbook.Name));
            }

            return retVal;
        }

        /// <summary>
        /// Loads a palette from a color list and a palette ID. Paging is hidden, the library combo
        /// box stays hidden on later loads, and m_colorLibraries is cleared so that search filters
        /// the palette. Any exception while reading leaves the grid as it was and returns false.
        /// </summary>
        public bool LoadPalette(string colorList, string paletteName, string palID)
        {
            bool retVal = false;

            m_PL_ColorBook_Name = paletteName;
            m_colorLibraries = null;
            m_pantonePalette = null;
            m_isFromFile = true;
            m_hideSampleSetPopUp = true;
            pageComboBox.Visible = false;
            backPageButton.Visible = false;
            nextPageButton.Visible = false;

            this.Cursor = Cursors.WaitCursor;

            try
            {
                CXF3File cxf = new CXF3File(colorList, palID, null, null);
                m_pantonePalette = new ColorObject[cxf.PantonePalette.Length];
                m_pantonePalette = cxf.PantonePalette;
                loadPantoneColorGridView(cxf.PantonePalette);
                retVal = true;
            }
            catch (Exception)
            {

            }

            searchBox.Text = "";
            this.Cursor = Cursors.Default;
            return retVal;
        }

        /// <summary>
        /// A row counts as a substrate when its type label contains "Substrate"; every other row is
        /// Standard.
        /// </summary>
        private ColorObjectType colorObjectTypeFromDestIndex(int index)
        {
            Label label = findDestLabelAtIndex(index);
            if (label.Text.Contains("Substrate"))
                return ColorObjectType.Substrate;
            else
                return ColorObjectType.Standard;
        }

        /// <summary>
        /// Maps a row's type label back to a color type. It first tries the text as an enum name,
        /// which is how DestLabelTextFromColorOut writes full solids, then the fixed CMY and K tint
        /// texts; K at 25, 50 or 75 percent all give K. Any other text gives the out-of-range value
        /// -1.
        /// </summary>
        private ColorCMYKPlusN.ColorType colorTypeFromDestIndex(int index)
        {
            Label label = findDestLabelAtIndex(index);
            ColorCMYKPlusN.ColorType colorType = (ColorCMYKPlusN.ColorType)(-1);
            if( !ColorCMYKPlusN.ColorType.TryParse(label.Text, out colorType) )
            {
                if (label.Text == "CMY (25%)")
                    colorType = ColorCMYKPlusN.ColorType.CMY25;
                else if (label.Text == "CMY (50%)")
                    colorType = ColorCMYKPlusN.ColorType.CMY50;
                else if (label.Text == "CMY (75%)")
                    colorType = ColorCMYKPlusN.ColorType.CMY75;
                else if (label.Text == "CMY (100%)")
                    colorType = ColorCMYKPlusN.ColorType.CMY;
                else if (label.Text == "K (25%)")   // we still need this because an n-color print might have SKCMY25K50 (patches were actually CMY25 before adding ink correction block
                    colorType = ColorCMYKPlusN.ColorType.K;
                else if (label.Text == "K (50%)")
                    colorType = ColorCMYKPlusN.ColorType.K;
                else if (label.Text == "K (75%)")
                    colorType = ColorCMYKPlusN.ColorType.K;
                else
                    colorType = (ColorCMYKPlusN.ColorType)(-1);
            }
            return colorType;
        }

        /// <summary>
        /// adds colors that have non-zero values and are not just <none selected>
        /// </summary>
        /// <returns></returns>
        private ColorObject[] colorObjectsFromDestinationContainer()
        {
            // Object type, color type and density are written into the tagged ColorObject itself
            // before it is added to the list.
            List<ColorObject> listOfColors = new List<ColorObject>();
            for (int i = 0; i < m_rowCount; ++i)
            {
                Label swatch = findDestSwatchAtIndex(i);
                if (swatch != null)
                {
                    if (swatch.Tag != null && swatch.Tag is ColorObject)
                    {
                        ColorObject color = swatch.Tag as ColorObject;
                        Label label = findDestLabelAtIndex(i);
                        color.ObjectType = colorObjectTypeFromDestIndex(i);
                        // there's no blue in G7 mode so don't assign type in these cases
                        if (color.HasColorValueType(ColorValueType.CMYKPlusN))
                            color.SetCMYKPlusN(new ColorCMYKPlusN(colorTypeFromDestIndex(i)));
                        // K tint rows also carry their tint percent: "K (25%)" gives 25, "K (50%)"
                        // gives 50, and any other label containing "K (" gives 75.
                        if (label.Text.Contains("K ("))
                        {
                            string s = label.Text;
                            double pct = s == "K (25%)" ? 25 : s == "K (50%)" ? 50 : 75;
                            color.AddCMYKPlusN(new ColorCMYKPlusN(colorTypeFromDestIndex(i), pct));
                        }
                        else
                            color.AddCMYKPlusN(new ColorCMYKPlusN(colorTypeFromDestIndex(i)));

                        // A density is added only when the row's dial is tagged true, that is,
                        // shown by CopyButton_Click. The value uses the color's own density
                        // filter.
                        NumericUpDown densityDialAtIndex = findDensityDialAtIndex(i);
                        if (densityDialAtIndex != null && (bool)densityDialAtIndex.Tag == true)
                        {
                            color.AddDensity(new ColorDensity((double)densityDialAtIndex.Value, color.GetDensityFilter()));
                        }
                        listOfColors.Add(color);
                    }
                }
            }
            ColorObject[] colors = new ColorObject[listOfColors.Count];
            listOfColors.CopyTo(colors);
            return colors;
        }

        /// <summary>
        /// Wraps a color book in a collection holding one library, whose measurements come from the
        /// book's non-null colors. When the book reports colors but its array is missing, empty or
        /// all null, it is read again from the global database and the ref parameter is replaced.
        /// All records are treated as one page, and the page controls are updated from that.
        /// </summary>
        private ColorLibraryCollection ColorLibraryCollectionFromColorBook(ref ColorBook cbook)
        {
            ColorLibraryCollection colLibCollection = new ColorLibraryCollection();
            Zalterix.ZalterixDevices.ColorLibrary lib = new Zalterix.ZalterixDevices.ColorLibrary(cbook.Name);

            lib.Measurements = new Zalterix.ZalterixDevices.MeasurementCollection();
            var anyColor = cbook.Colors == null ? null : cbook.Colors.FirstOrDefault(x => x != null);
            if (cbook.ColorCount > 0 && (cbook.Colors == null || cbook.Colors.Length < 1 || anyColor == null ))
            {
                cbook = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook(cbook.Id, cbook.Name, false, false, false);
            }
            ColorBookColorsBatchResults cbcbr = new ColorBookColorsBatchResults();
            cbcbr.PageCount = 1;
            // The record count and the page size are both the array length, so updatePageControls
            // works out a single page.
            cbcbr.RecordCount = cbook.Colors.Length;
            cbcbr.ColorBook = cbook;
            cbcbr.ColorBookColorsBatchParams = new ColorBookColorsBatchParams()
            {
                ColorBookId = cbook.Id,
                Filters = null,
                PageIndex = 1,
                PageSize = cbcbr.RecordCount
            };

            foreach (ColorObject c in cbook.Colors)
            {
                if (c != null)
                {
                    lib.Measurements.Add(c.ToMeasurement());
                }
            }

            colLibCollection.Add(lib);

            updatePageControls(cbcbr);

            return colLibCollection;
        }

        /// <summary>
        /// Rebuilds the page combo box and the range text from the batch results; file and palette
        /// loads skip this. The page count is the record count divided by the page size, rounded
        /// up, and the page index is clamped to 1 through the page count. For example, 45 records
        /// at page size 20 on page 3 give 3 pages and the range 41 to 45 of 45.
        /// </summary>
        private void updatePageControls(ColorBookColorsBatchResults cbcbr)
        {
            if (m_isFromFile)
                return;

            // Set during the rebuild because setting SelectedIndex below fires
            // cbPage_SelectedIndexChanged, which would otherwise load the book again.
            m_isLoading = true;

            pageComboBox.Items.Clear();

            int recordCount = cbcbr.RecordCount;

            int pageSize = cbcbr.ColorBookColorsBatchParams.PageSize;
            int pageCount = cbcbr.PageCount;

            if (pageSize > 0)
            {
                pageCount = recordCount / pageSize;
                if (recordCount % pageSize != 0)
                    pageCount++;
            }

            // With zero records the page count is 0 and the clamp yields 0, so no item is selected
            // and both page buttons are disabled.
            int pageIndex = Math.Min(pageCount, Math.Max(1, cbcbr.ColorBookColorsBatchParams.PageIndex));
            for (int i = 0; i < pageCount; i++)
            {
                pageComboBox.Items.Add( (i + 1).ToString() );
            }

            if (pageIndex > 0 && pageIndex <= pageComboBox.Items.Count)
            {
                pageComboBox.SelectedIndex = pageIndex - 1;
            }

            pageComboBox.Enabled = pageCount > 1;
            nextPageButton.Enabled = pageCount > 1 && pageIndex < pageCount;
            backPageButton.Enabled = pageCount > 1 && pageIndex > 1;


            if (recordCount > 0)
            {
                int firstNum = ((pageIndex - 1) * pageSize) + 1;
                int lastNum = (pageIndex) * pageSize;
                if (lastNum > recordCount)
                    lastNum = recordCount;
                totalColors.Text = String.Format(Strings.MasterLocalizationList.OfColors,firstNum, lastNum, recordCount);
            }
            else
            {
                 totalColors.Text = string.Empty;
            }

            m_isLoading = false;
        }

        /// <summary>
        /// Fills the library combo box; without libraries, it shows the loaded path's file name
        /// without extension. The title is reset to its original text. With a single entry the
        /// combo box is hidden, and the entry's name, or the color book's full name when that name
        /// starts with the entry, is appended to the title.
        /// </summary>
        protected void loadColorSetMenu(Zalterix.ZalterixDevices.ColorLibraryCollection inkLib)
        {
            sampleSetPopup.Items.Clear();
            if (inkLib != null)
            {
                for (int i = 0; i < inkLib.Count; ++i)
                {
                    sampleSetPopup.Items.Add(inkLib[i].Name);
                }
            }

            if (sampleSetPopup.Items.Count < 1)
            {
                // no color libraries, so maybe it's just a CXF? use that filename
                string fileName = System.IO.Path.GetFileNameWithoutExtension(m_filePath);
                sampleSetPopup.Items.Add(fileName);
            }

            // Selecting index 0 fires the library handler, which loads that library into the grid
            // before the caller's own grid load replaces it.
            sampleSetPopup.SelectedIndex = 0;

            // reset title to orig
            selectColorsLabel.Text = m_origTitle;

            if (sampleSetPopup.Items.Count == 1)
            {
                sampleSetPopup.Hide();
                string title = sampleSetPopup.Items[0] as string;
                if (m_colorBook != null && m_colorBook.Name.StartsWith(title))
                    title = m_colorBook.Name;
                selectColorsLabel.Text += " " + title;
            }
            else if (sampleSetPopup.Items.Count > 1)
            {
                sampleSetPopup.Show();
            }
            else
            {
                sampleSetPopup.Hide();
            }
        }

        /// <summary>
        /// Fills the grid straight from palette colors, numbering rows from firstNum and painting
        /// each Ref cell with its color. The selection color equals the background, so a selected
        /// row still shows its swatch color. The total-colors text is written only for file and
        /// palette loads.
        /// </summary>
        private void loadPantoneColorGridView(Zalterix.Object.ColorObject[] colorObjArray, int firstNum = 1)
        {
            gridView.RowCount = 0;
            if (null != m_PL_ColorBook_Name)
            {
                plColorBookNameLabel.Text = m_PL_ColorBook_Name;
                plColorBookNameLabel.Show();
            }
            if (colorObjArray != null)
            {
                // Set Rows
                for (int i = 0; i < colorObjArray.Length; i++)
                {
                    object[] row = new object[gridView.ColumnCount];
                    row[(int)Column.Num] = (i + firstNum).ToString();
                    row[(int)Column.Name] = colorObjArray[i].Name;
                    row[(int)Column.ColorObject] = colorObjArray[i];

                    gridView.Rows.Add(row);

                    gridView[(int)Column.Ref, i].Style.BackColor = colorObjArray[i].GetColor();
                    gridView[(int)Column.Ref, i].Style.SelectionBackColor = gridView[(int)Column.Ref, i].Style.BackColor;
                }
            }
            if (m_isFromFile)
                totalColors.Text = String.Format(Strings.MasterLocalizationList.TotalColors + "  {0:D}", gridView.RowCount);
            if (m_hideSampleSetPopUp)
            {
                sampleSetPopup.Hide();
            }

            updateControls();
        }

        /// <summary>
        /// Fills the grid from colorObjs when that array is non-empty, otherwise from the library's
        /// measurements, each wrapped in a new ColorObject. With neither, the grid stays empty. Any
        /// exception shows an error, and the buttons are refreshed afterwards either way.
        /// </summary>
        protected void loadColorGridView(Zalterix.ZalterixDevices.ColorLibrary clib = null, ColorObject[] colorObjs = null, int firstNum = 1)
        {

            gridView.RowCount = 0;
            try
            {
                if (null != m_PL_ColorBook_Name)
                {
                    plColorBookNameLabel.Text = m_PL_ColorBook_Name;
                    plColorBookNameLabel.Show();
                }
                if (IsTouchScreen)
                {
                    // The row template height must change before rows are added, since it applies
                    // only to rows created after the change.
                    gridView.RowTemplate.Height = 40;
                }
                if (colorObjs != null && colorObjs.Length != 0)
                {
                    // Set Rows
                    for (int i = 0; i < colorObjs.Length; i++)
                    {
                        object[] row = new object[gridView.ColumnCount];
                        row[(int)Column.Num] = (i + firstNum).ToString();
                        row[(int)Column.Name] = colorObjs[i].Name;
                        row[(int)Column.ColorObject] = colorObjs[i];

                        gridView.Rows.Add(row);

                        gridView[(int)Column.Ref, i].Style.BackColor = colorObjs[i].GetColor();
                        gridView[(int)Column.Ref, i].Style.SelectionBackColor = gridView[(int)Column.Ref, i].Style.BackColor;
                    }
                }
                else if (clib != null)
                {
                    // Set Rows
                    for (int i = 0; i < clib.Measurements.Count; i++)
                    {
                        object[] row = new object[gridView.ColumnCount];
                        ColorObject color = new ColorObject(clib.Measurements[i],"");
                        row[(int)Column.Num] = (i + firstNum).ToString();
                        row[(int)Column.Name] = color.Name;
                        row[(int)Column.ColorObject] = color;

                        gridView.Rows.Add(row);

                        gridView[(int)Column.Ref, i].Style.BackColor = color.GetColor();
                        gridView[(int)Column.Ref, i].Style.SelectionBackColor = gridView[(int)Column.Ref, i].Style.BackColor;
                    }
                }
                totalColors.Text = String.Format(Strings.MessageBoxStrings.TotalColorCount, gridView.RowCount);
                if (m_hideSampleSetPopUp)
                {
                    sampleSetPopup.Hide();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorWithColon + "\n" +
                    Utility.ExceptionMsgToString(ex, "\n", true));
            }
            updateControls();
        }

        /// <summary>
        /// Returns false when any selected grid row has a name longer than 50 characters. Only the
        /// grid selection is checked, not the destination rows.
        /// </summary>
        private bool validateSelectedColors()
        {
            if (gridView.SelectedRows != null)
            {
                for (int i = 0; i < gridView.SelectedRows.Count; ++i)
                {
                    int ndx = gridView.SelectedRows[i].Index;
                    if (gridView[(int)Column.Name, ndx].Value is string)
                    {
                        string name = gridView[(int)Column.Name, ndx].Value as string;
                        if (name.Length > 50)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Goes back one page. The combo box index is 0-based, so on page 3 it is 2, which read as
        /// a 1-based page index is page 2. The search text is sent as the filter.
        /// </summary>
        private void backPageButton_Click(object sender, EventArgs e)
        {
            m_isLoading = true;
            var cbcbp = new ColorBookColorsBatchParams();
            cbcbp.ColorBookId = m_colorBook.Id;
            cbcbp.PageIndex = pageComboBox.SelectedIndex;
            cbcbp.Filters = searchBox.Text;

            LoadColorBook(m_colorBook, cbcbp);

            m_isLoading = false;
        }

        /// <summary>
        /// Goes forward one page: on page 3 the 0-based index 2 plus 2 gives page 4. Nothing loads
        /// when no book is loaded.
        /// </summary>
        private void nextPageButton_Click(object sender, EventArgs e)
        {
            m_isLoading = true;

            var cbcbp = new ColorBookColorsBatchParams();
            if (m_colorBook == null)
                return;
            cbcbp.ColorBookId = m_colorBook.Id;
            cbcbp.PageIndex = pageComboBox.SelectedIndex + 2;
            cbcbp.Filters = searchBox.Text;
            LoadColorBook(m_colorBook, cbcbp);

            m_isLoading = false;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            m_isLoading = true;

            var cbcbp = new ColorBookColorsBatchParams();
            cbcbp.ColorBookId = m_colorBook.Id;
            cbcbp.Filters = searchBox.Text;
            LoadColorBook(m_colorBook, cbcbp);

            m_isLoading = false;
        }
        /// <summary>
        /// Import first requires a non-zero value in every dial tagged true, then checks name
        /// lengths, and only then raises ClickedImport.
        /// </summary>
        private void importButton_Click(object sender, EventArgs e)
        {
            foreach (Control c in destContainer.Controls)
            {
                if (c is NumericUpDown && c.Name.StartsWith(DENSITYDIAL_PREFIX))
                {
                    if ((bool)c.Tag == true)
                    {
                        if ((c as NumericUpDown).Value == 0)
                        {
                            MessageBox.Show(Strings.MessageBoxStrings.PleaseEnterDensityValues);
                            return;
                        }
                    }
                }
            }
            this.Cursor = Cursors.WaitCursor;
            bool valid = validateSelectedColors();
            this.Cursor = Cursors.Default;

            if (!valid)
            {
                MessageBox.Show(Strings.MessageBoxStrings.ColorNamesTooLong);
            }
            else if(ClickedImport != null)
                ClickedImport(this, new System.EventArgs());
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (ClickedCancel != null)
                ClickedCancel(this, new System.EventArgs());
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            if (ClickedBack != null)
                ClickedBack(this, new System.EventArgs());
        }

        /// <summary>
        /// Picking a page in the combo box loads that 1-based page. The pick is ignored while
        /// m_isLoading is set by a load in progress.
        /// </summary>
        private void cbPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            m_isLoading = true;

            var cbcbp = new ColorBookColorsBatchParams();
            cbcbp.ColorBookId = m_colorBook.Id;
            cbcbp.PageIndex = pageComboBox.SelectedIndex + 1;
            cbcbp.Filters = searchBox.Text;
            LoadColorBook(m_colorBook, cbcbp);

            m_isLoading = false;
        }

        /// <summary>
        /// Search works on whichever source is loaded. That is the selected file library when no
        /// book is loaded, the book's colors when one is, or the palette when only a palette is
        /// loaded. An empty keyword reloads the full source, and matching ignores case by
        /// upper-casing both sides.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            m_isLoading = true;
            bool updated = true;
            string keyword = searchBox.Text.Trim();
            if (m_pantonePalette == null && m_colorLibraries != null)
            {
                if (keyword.Length > 0)
                {
                    if (m_colorBook == null)
                    {
                        loadColorGridView(findAllColorsByKeyword(keyword, false));
                    }
                    else
                    {
                        ColorObject[] foundLibrary = findAllStdColorsByKeyword(keyword, false);
                        if (foundLibrary == null)
                            return;

                        loadColorGridView(null, foundLibrary);
                    }
                }
                else
                {
                    loadColorGridView(m_colorLibraries[sampleSetPopup.SelectedIndex]);
                }
            }
            else if (m_pantonePalette != null && m_colorLibraries == null)
            {
                if (keyword.Length > 0)
                {
                    ColorObject[] foundPalette = findAllPantoneLiveColorsByKeyword(keyword, false);
                    if (foundPalette == null)
                        return;
                    loadPantoneColorGridView(foundPalette);
                }
                else
                {
                    loadPantoneColorGridView(m_pantonePalette);
                }
            }
            m_isLoading = false;
        }

        /// <summary>
        /// Clearing the box and running search again reloads the full source.
        /// </summary>
        private void resetSearchButton_Click(object sender, EventArgs e)
        {
            searchBox.Text = string.Empty;
            searchButton_Click(searchButton, new EventArgs());
        }
        /// <summary>
        /// Returns the book colors whose names contain the keyword. It returns null when the book
        /// has no colors, which makes the caller skip the reload.
        /// </summary>
        private ColorObject[] findAllStdColorsByKeyword(string keyword, bool caseSensitive)
        {
            var foundColors = new List<ColorObject>();

            if (m_colorBook.Colors.Length == 0)
                return null;

            foreach (ColorObject measure in m_colorBook.Colors)
            {
                string name = measure.Name;
                if (!caseSensitive)
                {
                    name = name.ToUpper();
                    keyword = keyword.ToUpper();
                }

                if (name.Contains(keyword))
                {
                    foundColors.Add(measure);
                }
            }
            return foundColors.ToArray();
        }

        /// <summary>
        /// Returns the palette colors whose names contain the keyword. It returns null for an empty
        /// palette, so the caller leaves the grid as it is.
        /// </summary>
        private ColorObject[] findAllPantoneLiveColorsByKeyword(string keyword, bool caseSensitive)
        {
            List<ColorObject> foundColors = new List<ColorObject>();

            if (m_pantonePalette.Length == 0)
                return null;

            foreach (ColorObject measurement in m_pantonePalette)
            {
                string name = measurement.Name;
                if (!caseSensitive)
                {
                    name = name.ToUpper();
                    keyword = keyword.ToUpper();
                }

                if (name.Contains(keyword))
                {
                    foundColors.Add(measurement);
                }
            }
            return foundColors.ToArray();

        }

        /// <summary>
        /// Searches only the library selected in the combo box, falling back to the first when the
        /// index is out of range. A measurement's name comes from its Info bytes as UTF-8 when they
        /// start with a non-zero byte, otherwise from Name. Matches go into a new library that the
        /// caller loads into the grid.
        /// </summary>
        private Zalterix.ZalterixDevices.ColorLibrary findAllColorsByKeyword(string keyword, bool caseSensitive)
        {
            Zalterix.ZalterixDevices.ColorLibrary foundMeasurements = new Zalterix.ZalterixDevices.ColorLibrary();
            if (m_colorLibraries.Count == 0)
                return foundMeasurements;

            int index = sampleSetPopup.SelectedIndex;
            if (index < 0 || index >= m_colorLibraries.Count)
                index = 0;

            foreach (SDMeasurement measurement in m_colorLibraries[index].Measurements)
            {
                string name = (measurement.Info != null && measurement.Info.Length > 0 && measurement.Info[0] != 0) ?
                  System.Text.Encoding.UTF8.GetString(measurement.Info) : measurement.Name;
                if (!caseSensitive)
                {
                    name = name.ToUpper();
                    keyword = keyword.ToUpper();
                }

                if (name.Contains(keyword))
                {
                    foundMeasurements.Measurements.Add(measurement);
                }
            }

            return foundMeasurements;
        }

        /// <summary>
        /// Double-clicking row 1's dial selects all its text so the value can be typed over.
        /// </summary>
        private void densityDial1_DoubleClick(object sender, EventArgs e)
        {
            densityDial1.Select(0, densityDial1.Text.Length);
        }
        private void densityDial1_Enter(object sender, EventArgs e)
        {
        }
        private void densityDial_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading == true)
                return;

            NumericUpDown dialSender = sender as NumericUpDown;
            m_isLoading = true;
            m_isLoading = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every designer control, including row 1's destination controls that
        /// addDestinationRow copies for later rows. The grid has five columns, the first four
        /// indexed by the Column enum; it uses full-row, single selection and hidden headers.
        /// Layout is suspended while properties are set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectColorsPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pageComboBox = new System.Windows.Forms.ComboBox();
            this.sampleSetPopup = new System.Windows.Forms.ComboBox();
            this.destContainer = new System.Windows.Forms.Panel();
            this.densityLabel = new System.Windows.Forms.Label();
            this.densityDial1 = new System.Windows.Forms.NumericUpDown();
            this.destPanel1 = new BorderPanel();
            this.destName1 = new System.Windows.Forms.Label();
            this.destSwatch1 = new System.Windows.Forms.Label();
            this.destLabel1 = new System.Windows.Forms.Label();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PL_ColorObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectColorsLabel = new System.Windows.Forms.Label();
            this.backButton = new System.Windows.Forms.Button();
            this.totalColors = new System.Windows.Forms.Label();
            this.plColorBookNameLabel = new System.Windows.Forms.Label();
            this.pnlsearchBox = new System.Windows.Forms.Panel();
            this.importButton = new System.Windows.Forms.Button();
            this.gridViewBorder = new System.Windows.Forms.Panel();
            this.destContainerBorder = new System.Windows.Forms.Panel();
            this.searchBorder = new System.Windows.Forms.Panel();
            this.resetSearchButton = new System.Windows.Forms.Button();
            this.destCopyButton1 = new System.Windows.Forms.Button();
            this.destClearButton1 = new System.Windows.Forms.Button();
            this.backPageButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.nextPageButton = new System.Windows.Forms.Button();
            this.searchButton = new System.Windows.Forms.Button();
            this.destContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.densityDial1)).BeginInit();
            this.destPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.pnlsearchBox.SuspendLayout();
            this.gridViewBorder.SuspendLayout();
            this.destContainerBorder.SuspendLayout();
            this.searchBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // pageComboBox
            // 
            resources.ApplyResources(this.pageComboBox, "pageComboBox");
            this.pageComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pageComboBox.FormattingEnabled = true;
            this.pageComboBox.Name = "pageComboBox";
            this.pageComboBox.SelectedIndexChanged += new System.EventHandler(this.cbPage_SelectedIndexChanged);
            // 
            // sampleSetPopup
            // 
            this.sampleSetPopup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sampleSetPopup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.sampleSetPopup.FormattingEnabled = true;
            resources.ApplyResources(this.sampleSetPopup, "sampleSetPopup");
            this.sampleSetPopup.Name = "sampleSetPopup";
            // 
            // destContainer
            // 
            resources.ApplyResources(this.destContainer, "destContainer");
            this.destContainer.BackColor = System.Drawing.Color.White;
            this.destContainer.Controls.Add(this.densityLabel);
            this.destContainer.Controls.Add(this.densityDial1);
            this.destContainer.Controls.Add(this.destPanel1);
            this.destContainer.Controls.Add(this.destCopyButton1);
            this.destContainer.Controls.Add(this.destLabel1);
            this.destContainer.Controls.Add(this.destClearButton1);
            this.destContainer.Name = "destContainer";
            // 
            // densityLabel
            // 
            this.densityLabel.AutoEllipsis = true;
            resources.ApplyResources(this.densityLabel, "densityLabel");
            this.densityLabel.ForeColor = System.Drawing.Color.Black;
            this.densityLabel.Name = "densityLabel";
            // 
            // densityDial1
            // 
            this.densityDial1.DecimalPlaces = 2;
            resources.ApplyResources(this.densityDial1, "densityDial1");
            this.densityDial1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.densityDial1.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.densityDial1.Name = "densityDial1";
            this.densityDial1.Tag = "false";
            this.densityDial1.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.densityDial1.DoubleClick += new System.EventHandler(this.densityDial1_DoubleClick);
            this.densityDial1.Enter += new System.EventHandler(this.densityDial1_Enter);
            // 
            // destPanel1
            // 
            this.destPanel1.BackColor = System.Drawing.Color.White;
            this.destPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.destPanel1.Controls.Add(this.destName1);
            this.destPanel1.Controls.Add(this.destSwatch1);
            this.destPanel1.CornerRadius = 0;
            this.destPanel1.FillColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.destPanel1, "destPanel1");
            this.destPanel1.Name = "destPanel1";
            // 
            // destName1
            // 
            resources.ApplyResources(this.destName1, "destName1");
            this.destName1.AutoEllipsis = true;
            this.destName1.ForeColor = System.Drawing.Color.Gray;
            this.destName1.Name = "destName1";
            // 
            // destSwatch1
            // 
            resources.ApplyResources(this.destSwatch1, "destSwatch1");
            this.destSwatch1.Name = "destSwatch1";
            // 
            // destLabel1
            // 
            resources.ApplyResources(this.destLabel1, "destLabel1");
            this.destLabel1.Name = "destLabel1";
            // 
            // searchBox
            // 
            resources.ApplyResources(this.searchBox, "searchBox");
            this.searchBox.BackColor = System.Drawing.Color.White;
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.searchBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.searchBox.Name = "searchBox";
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.BackgroundColor = System.Drawing.Color.White;
            this.gridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridView.ColumnHeadersVisible = false;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column3,
            this.Column1,
            this.Column2,
            this.Column4,
            this.PL_ColorObject});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.GridColor = System.Drawing.Color.White;
            resources.ApplyResources(this.gridView, "gridView");
            this.gridView.MultiSelect = false;
            this.gridView.Name = "gridView";
            this.gridView.RowHeadersVisible = false;
            this.gridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridView.RowTemplate.Height = 32;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // PL_ColorObject
            // 
            resources.ApplyResources(this.PL_ColorObject, "PL_ColorObject");
            this.PL_ColorObject.Name = "PL_ColorObject";
            this.PL_ColorObject.ReadOnly = true;
            this.PL_ColorObject.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // selectColorsLabel
            // 
            resources.ApplyResources(this.selectColorsLabel, "selectColorsLabel");
            this.selectColorsLabel.Name = "selectColorsLabel";
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.backButton.Name = "backButton";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // totalColors
            // 
            resources.ApplyResources(this.totalColors, "totalColors");
            this.totalColors.AutoEllipsis = true;
            this.totalColors.ForeColor = System.Drawing.Color.Black;
            this.totalColors.Name = "totalColors";
            // 
            // plColorBookNameLabel
            // 
            resources.ApplyResources(this.plColorBookNameLabel, "plColorBookNameLabel");
            this.plColorBookNameLabel.Name = "plColorBookNameLabel";
            // 
            // pnlsearchBox
            // 
            this.pnlsearchBox.BackColor = System.Drawing.Color.White;
            this.pnlsearchBox.Controls.Add(this.searchBox);
            this.pnlsearchBox.Controls.Add(this.resetSearchButton);
            resources.ApplyResources(this.pnlsearchBox, "pnlsearchBox");
            this.pnlsearchBox.Name = "pnlsearchBox";
            // 
            // importButton
            // 
            resources.ApplyResources(this.importButton, "importButton");
            this.importButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.importButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.importButton.FlatAppearance.BorderSize = 0;
            this.importButton.ForeColor = System.Drawing.Color.White;
            this.importButton.Name = "importButton";
            this.importButton.UseVisualStyleBackColor = false;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // gridViewBorder
            // 
            resources.ApplyResources(this.gridViewBorder, "gridViewBorder");
            this.gridViewBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.gridViewBorder.Controls.Add(this.gridView);
            this.gridViewBorder.Name = "gridViewBorder";
            // 
            // destContainerBorder
            // 
            resources.ApplyResources(this.destContainerBorder, "destContainerBorder");
            this.destContainerBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.destContainerBorder.Controls.Add(this.destContainer);
            this.destContainerBorder.Name = "destContainerBorder";
            // 
            // searchBorder
            // 
            this.searchBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.searchBorder.Controls.Add(this.pnlsearchBox);
            resources.ApplyResources(this.searchBorder, "searchBorder");
            this.searchBorder.Name = "searchBorder";
            // 
            // resetSearchButton
            // 
            this.resetSearchButton.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.resetSearchButton, "resetSearchButton");
            this.resetSearchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.resetSearchButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.resetSearchButton.FlatAppearance.BorderSize = 0;
            this.resetSearchButton.ForeColor = System.Drawing.Color.White;
            this.resetSearchButton.Image = global::telraLor.Properties.Resources.reset_sm2;
            this.resetSearchButton.Name = "resetSearchButton";
            this.resetSearchButton.TabStop = false;
            this.resetSearchButton.UseVisualStyleBackColor = false;
            this.resetSearchButton.Click += new System.EventHandler(this.resetSearchButton_Click);
            // 
            // destCopyButton1
            // 
            this.destCopyButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.destCopyButton1.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.destCopyButton1, "destCopyButton1");
            this.destCopyButton1.ForeColor = System.Drawing.Color.White;
            this.destCopyButton1.Image = global::telraLor.Properties.Resources.right_arrow;
            this.destCopyButton1.Name = "destCopyButton1";
            this.destCopyButton1.UseVisualStyleBackColor = true;
            // 
            // destClearButton1
            // 
            this.destClearButton1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.destClearButton1, "destClearButton1");
            this.destClearButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.destClearButton1.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.destClearButton1.FlatAppearance.BorderSize = 0;
            this.destClearButton1.ForeColor = System.Drawing.Color.White;
            this.destClearButton1.Image = global::telraLor.Properties.Resources.reset_sm2;
            this.destClearButton1.Name = "destClearButton1";
            this.destClearButton1.TabStop = false;
            this.destClearButton1.UseVisualStyleBackColor = false;
            // 
            // backPageButton
            // 
            resources.ApplyResources(this.backPageButton, "backPageButton");
            this.backPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backPageButton.FlatAppearance.BorderSize = 0;
            this.backPageButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.backPageButton.Image = global::telraLor.Properties.Resources.left_arrow;
            this.backPageButton.Name = "backPageButton";
            this.backPageButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.Image = global::telraLor.Properties.Resources.reset_sm2;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // nextPageButton
            // 
            resources.ApplyResources(this.nextPageButton, "nextPageButton");
            this.nextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextPageButton.FlatAppearance.BorderSize = 0;
            this.nextPageButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.nextPageButton.Image = global::telraLor.Properties.Resources.right_arrow;
            this.nextPageButton.Name = "nextPageButton";
            this.nextPageButton.UseVisualStyleBackColor = true;
            // 
            // searchButton
            // 
            this.searchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.searchButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.searchButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.searchButton.Image = global::telraLor.Properties.Resources.search_sm_black;
            this.searchButton.Name = "searchButton";
            this.searchButton.TabStop = false;
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // SelectColorsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.searchBorder);
            this.Controls.Add(this.destContainerBorder);
            this.Controls.Add(this.gridViewBorder);
            this.Controls.Add(this.totalColors);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.backPageButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.nextPageButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.pageComboBox);
            this.Controls.Add(this.plColorBookNameLabel);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.selectColorsLabel);
            this.Controls.Add(this.sampleSetPopup);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "SelectColorsPanel";
            this.destContainer.ResumeLayout(false);
            this.destContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.densityDial1)).EndInit();
            this.destPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.pnlsearchBox.ResumeLayout(false);
            this.pnlsearchBox.PerformLayout();
            this.gridViewBorder.ResumeLayout(false);
            this.destContainerBorder.ResumeLayout(false);
            this.searchBorder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }//end class
}//end namespace
