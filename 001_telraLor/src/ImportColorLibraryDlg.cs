/*
 * Lists the colours read from a colour file in a grid so the user can choose which to import. When
 * a target ColorBook with colours is given, it also flags each incoming colour that matches a book
 * colour by name, or by colour difference within a tolerance. LoadColorLib picks a reader by file
 * extension and fills m_colorLibraries; loadColorGridView then turns one library into grid rows,
 * runs duplicate detection and greys out rows that cannot be imported. m_allColorRows keeps every
 * row of that library, so search, the duplicates-only filter and reload rebuild the visible grid
 * from it. The per-row import choice is kept in the ImportOption cell's Tag and decides which rows
 * SelectedColors and BookColorsToReplace return. The delta E settings are read from user settings
 * on construction and written back on import.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using telraLor.Common;
using telraLor.Properties;
using telraLor.Strings;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls;
using Zalterix.Object;
using Zalterix.ZalterixDevices;
using SelmeRia;
using SelmeRia.Converters;
using DaldaVex.QueryTools;
using Zalterix.Utility;
using ColorLibrary = Zalterix.ZalterixDevices.ColorLibrary;

namespace telraLor
{
    /// <summary>
    /// Callers construct it with the target book, set AllowLabOnlyColors, InvalidColors or
    /// MaxAllowed as needed, call LoadColorLib and show it as a dialog. They then read
    /// SelectedColors, AllColors, the ColorBook variants or BookColorsToReplace. AllowLabOnlyColors
    /// must be set before LoadColorLib because rows are only built there.
    /// </summary>
    public class ImportColorLibraryDlg : Form
    {
        /// <summary>
        /// Every library read from the file. sampleSetPopup entries are added one per library in
        /// the same order, so the popup's index selects the library to show. LoadColorLib sets this
        /// to null first and leaves it null when no reader matched or reading threw.
        /// </summary>
        private ColorLibraryCollection m_colorLibraries = null;
        /// <summary>
        /// A row whose colour compares equal to any measurement here is greyed and not importable.
        /// An empty library makes IsColorInvalid loop zero times, so nothing is rejected by this
        /// check.
        /// </summary>
        private ColorLibrary m_invalidColors = null;
        private String m_filePath = "";
        /// <summary>
        /// Upper bound on the number of colours AllColors returns. Zero or less means no bound.
        /// </summary>
        private int m_maxAllowed = 0;
        /// <summary>
        /// Guard that event handlers check so that code-driven changes to the search box, popup or
        /// selection do not trigger a search, a reload or a control update. Each place that sets it
        /// saves and restores the previous value, so guarded calls can nest.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// Target book for duplicate checks. Duplicates are looked for only when it is non-null and
        /// has at least one colour.
        /// </summary>
        private ColorBook m_curBook;
        /// <summary>
        /// Doubles as a state marker: rows whose Name cell has this fore colour are treated as not
        /// importable by the counting, selection and export helpers. Changing how rows are greyed
        /// must keep this colour on the Name cell.
        /// </summary>
        private Color m_invalidTextColor = Color.DarkGray;
        /// <summary>
        /// Master list of every row built for the shown library. The grid holds only a subset while
        /// a search or the duplicates-only filter is active, and the same row objects are added
        /// back later, so their cell values, Tags and styles travel with them.
        /// </summary>
        private List<DataGridViewRow> m_allColorRows;
        private Tabber m_tabber;
        /// <summary>
        /// Owner for the progress dialog when this form is not visible yet.
        /// </summary>
        private Control m_caller;
        /// <summary>
        /// Row the import option menu was opened for. -1 means none, and
        /// ImportOptionMenu_ItemClicked then does nothing.
        /// </summary>
        private int m_clickedImportOptionsRowIndex = -1;
        /// <summary>
        /// Indices into m_curBook.Colors that some row has already claimed with a Replace choice.
        /// Other rows sharing one of these book colours are not offered Replace.
        /// </summary>
        private List<int> m_replacedDuplicateList;

        /// <summary>
        /// Grid column indices. The values must match the order of the columns in the
        /// Columns.AddRange call in InitializeComponent. DupsData holds a DuplicateInfo[] and
        /// ColorObj holds the ColorObject, not text. Ref shows only a colour swatch through its
        /// cell background.
        /// </summary>
        private enum Column
        {
            Num = 0,
            Ref = 1,
            Name = 2,
            NoSpectral = 3,
            DupNames = 4,
            DupDeltaEs = 5,
            ImportOption = 6,
            DupsData = 7,
            ColorObj = 8
        }

        /// <summary>
        /// multiSelectTrue sets the grid's MultiSelect. A book with colours turns on the duplicate
        /// columns, panel and handlers.
        /// </summary>
        public ImportColorLibraryDlg(Control caller, bool multiSelectTrue, ColorBook book = null)
        {
            InitializeComponent();
            m_caller = caller;
            m_tabber = new Tabber(this);
            // The link's text doubles as the filter mode flag: this text means all rows are shown,
            // and the ShowAll text means only rows with duplicates are shown. Several methods
            // compare the text to decide which rows to rebuild.
            dupsOnlyLink.Text = MasterLocalizationList.ImportDlg_ShowDuplicatesOnly;
            m_replacedDuplicateList = new List<int>();
            m_allColorRows = new List<DataGridViewRow>();
            initDeltaEFormulaMenu();
            deComboBox.SelectedIndexChanged += DeComboBox_SelectedIndexChanged;
            exportDupsButton.Click += ExportDupsButton_Click;

            //load settings for color library dlg
            DeltaEFormulaType formula;
            // If the stored text does not parse, formula keeps its default value and the combo
            // setter may select nothing.
            Enum.TryParse(Settings.UserSettings.ImportDEFormula, out formula);
            // The stored value must hold at least three ';'-separated parts, as importButton_Click
            // writes them, e.g. "1.00;2.00;1.00". A part that does not parse becomes 0, which the
            // factor setter then clamps to the dial minimum.
            String[] lchstrs = Settings.UserSettings.ImportDELCHFactors.Split(';');
            double l, c, h;
            double.TryParse(lchstrs[0], out l);
            double.TryParse(lchstrs[1], out c);
            double.TryParse(lchstrs[2], out h);
            double de = Settings.UserSettings.ImportDE;

            //set controls with settings
            dETolDial.Value = Math.Min(dETolDial.Maximum, Math.Max(dETolDial.Minimum, (Decimal)de));
            // The formula must be selected before the factors are assigned, because the factor
            // setter looks at the combo selection to decide which dials to set. Selecting it also
            // fires DeComboBox_SelectedIndexChanged, which shows the matching dials.
            DeltaEFormula = formula;
            DeltaEFormulaLCHFactors = new double[] { l, c, h };
            m_curBook = book;

            // Runs after m_curBook is assigned because mustCheckForDuplicates reads it.
            adjustForDuplicatesCheck();

            //add reload button here because it's after the designer generated code
            reloadButton.Left = kHDial.Right +12;
            reloadButton.Top = kHDial.Top;
            reloadButton.Click += ReloadButton_Click;

            //this makes sure that we won't be left with a null reference after calling LoadColorLibrary
            m_colorLibraries = new ColorLibraryCollection();

            //if we don't have a single ink, it will disable checks
            m_invalidColors = new ColorLibrary();
            // Zero means AllColors returns every valid colour.
            MaxAllowed = 0;

            //setup grid view
            gridView.CellDoubleClick += new DataGridViewCellEventHandler(gridView_CellDoubleClick);
            gridView.SelectionChanged += gridView_SelectionChanged;
            gridView.CellPainting += GridView_CellPainting;
            gridView.SortCompare += GridView_SortCompare;
            gridView.MultiSelect = multiSelectTrue;
            // The right-click menu, its item handler and the duplicates-only link are wired only
            // when there is a book to compare with. Without one, these controls are hidden by
            // adjustForDuplicatesCheck and have no handlers.
            if (mustCheckForDuplicates)
            {
                gridView.CellMouseDown += GridView_CellMouseDown;
                importOptionMenu.ItemClicked += ImportOptionMenu_ItemClicked;
                dupsOnlyLink.Click += DupsOnlyLink_Click;
            }
            sampleSetPopup.SelectedIndexChanged += sampleSetPopup_SelectedIndexChanged;
            searchBox.TextChanged += searchBox_TextChanged;

            //set focus
            searchBox.Select();
        }

        /// <summary>
        /// Exports the shown rows that have duplicates to a CSV file in the temp folder and opens
        /// it with the system's default handler for .csv. The query export dialog is reused only to
        /// pick the separator character; its OK button is relabelled if a child control named
        /// okButton is found.
        /// </summary>
        private void ExportDupsButton_Click(object sender, EventArgs e)
        {
            QueryExportResultsDlg saveDlg = new QueryExportResultsDlg();
            saveDlg.Text = MasterLocalizationList.OpenInExcel;

            Control[] okControl = saveDlg.Controls.Find("okButton", true);
            if (okControl.Length > 0)
                okControl[0].Text = MasterLocalizationList.Open;

            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The wait cursor is reset on both the success and the exception path, because
                    // the catch shows a message box.
                    Cursor = Cursors.WaitCursor;
                    // GetTempFileName creates a unique file; appending ".csv" gives a separate
                    // path that the associated program opens by extension.
                    string tempfile = Path.GetTempFileName() + ".csv";
                    string csv = DuplicatesToCSVString(gridView, saveDlg.SeparatorChar);
                    FileIO.WriteFullFile(tempfile, csv);

                    Zalterix.Utilities.OpenDocument(tempfile);
                    Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(MasterLocalizationList.ErrorExportingToExcel + "\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Builds CSV text from the rows currently in the grid, so rows removed by a search or by
        /// the duplicates-only filter are not exported. The first line "sep=X" tells spreadsheet
        /// programs which separator to use. After that come a header line of visible column titles
        /// and one line per row whose DupNames cell is non-empty. The Ref column is left out
        /// because it holds only a colour swatch.
        /// </summary>
        private string DuplicatesToCSVString(DataGridView dgv, Char csvSeparator)
        {
            StringBuilder sb = new StringBuilder();
            String sepString = csvSeparator.ToString();

            //append cvs header first
            sb.Append("sep=");
            sb.Append(sepString);
            sb.Append("\n");
            // Only visible columns are written, so the duplicate columns appear only when
            // adjustForDuplicatesCheck has shown them.
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                if (dgv.Columns[i].Visible && i != (int)Column.Ref)
                {
                    if (i != (int)Column.DupNames)//this column contains the separator char inside, must quote
                        sb.Append("\"");
                    sb.Append(dgv.Columns[i].HeaderText);
                    if (i != (int)Column.DupNames)
                        sb.Append("\"");
                    if (i < dgv.Columns.Count)
                        sb.Append(sepString);
                }
            }
            sb.Append("\n");

            //go thru all rows
            for (int r = 0; r < dgv.Rows.Count; r++)
            {
                //only dup rows
                if ((dgv[(Int32)Column.DupNames, r].Value as string) == string.Empty)
                    continue;

                for (int i = 0; i < dgv.Columns.Count; i++)
                {
                    if (dgv.Columns[i].Visible && i != (int)Column.Ref)
                    {
                        // A null cell becomes an empty, unquoted field, and the separator still
                        // follows so the columns stay aligned.
                        if (dgv.Rows[r].Cells[i].Value == null)
                        {
                            sb.Append("");
                        }
                        else
                        {
                            String val = dgv.Rows[r].Cells[i].Value.ToString();
                            // These cells join one entry per book colour with Environment.NewLine.
                            // Inside quotes, a bare "\n" keeps the entries on separate lines
                            // within one cell while the row stays one CSV record.
                            if (i == (int)Column.DupNames || i == (int)Column.DupDeltaEs)
                            {
                                //encapsulated in ""
                                val = val.Replace("\r\n", "\n");
                            }
                            sb.Append("\"");
                            sb.Append(val);
                            sb.Append("\"");
                        }
                        if (i < dgv.Columns.Count)
                            sb.Append(sepString);
                    }
                }
                sb.Append("\n");
            }

            return sb.ToString();
        }

        /// <summary>
        /// A right-click on the import option cell of a data row opens the option menu. Only rows
        /// with duplicates have a non-empty option, because loadDuplicateColors leaves it empty
        /// otherwise. For other rows, the clicked row is forgotten and the menu emptied, so the
        /// menu attached to that column has nothing to offer.
        /// </summary>
        private void GridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.ColumnIndex == (int)Column.ImportOption && e.RowIndex != -1)
                {
                    if ((gridView[e.ColumnIndex, e.RowIndex].Value as string) != string.Empty)
                    {
                        m_clickedImportOptionsRowIndex = e.RowIndex;
                        showImportOptionsMenu(new int[] { e.RowIndex });
                    }
                    else
                    {
                        m_clickedImportOptionsRowIndex = -1;
                        importOptionMenu.Items.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// The Num cells hold strings, so the default sort would order "10" before "2". Both values
        /// are parsed and compared as integers instead; a value that does not parse counts as 0.
        /// Other columns fall through to the grid's own comparison because Handled stays false.
        /// </summary>
        private void GridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Index == (Int32)Column.Num)
            {
                //numeric compare instead of lexicographical
                int val1 = 0;
                int.TryParse(e.CellValue1 as string, out val1);
                int val2 = 0;
                int.TryParse(e.CellValue2 as string, out val2);

                e.SortResult = val1.CompareTo(val2);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Toggles between showing every saved row and only rows with duplicates, rebuilding the
        /// grid from m_allColorRows. The search text is cleared afterwards because the rebuilt rows
        /// ignore it; clearSearchBox raises the loading guard so the clear does not run a new
        /// search.
        /// </summary>
        private void DupsOnlyLink_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            gridView.Rows.Clear();
            if (dupsOnlyLink.Text == MasterLocalizationList.ImportDlg_ShowDuplicatesOnly)
            {
                for (int i = 0; i < m_allColorRows.Count; i++)
                {
                    if (m_allColorRows[i].Cells[(Int32)Column.DupNames].Value as string != string.Empty)
                        gridView.Rows.Add(m_allColorRows[i]);
                }
                dupsOnlyLink.Text = MasterLocalizationList.ImportDlg_ShowAll;

                // Select all is hidden in duplicates-only mode. updateControls can show it again
                // based on the valid-row count.
                selectAllLink.Hide();
            }
            else
            {
                for (int i = 0; i < m_allColorRows.Count; i++)
                {
                    gridView.Rows.Add(m_allColorRows[i]);
                }
                dupsOnlyLink.Text = MasterLocalizationList.ImportDlg_ShowDuplicatesOnly;

                selectAllLink.Show();
            }

            //apply previous sorting
            if (gridView.SortedColumn != null)
            {
                if (gridView.SortOrder == SortOrder.Ascending)
                    gridView.Sort(gridView.SortedColumn, ListSortDirection.Ascending);
                else if (gridView.SortOrder == SortOrder.Descending)
                    gridView.Sort(gridView.SortedColumn, ListSortDirection.Descending);
            }

            clearSearchBox();
            updateControls();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Replaces the text of the NoSpectral header with a centred icon. Example: a header at x
        /// 100 and 40 pixels wide with a 16-pixel image gives x = 100 + 20 - 8 = 112. The default
        /// parts are painted first, and Handled stops the grid from painting over the image.
        /// </summary>
        private void GridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //Draw centered image in header cell
            if (e.ColumnIndex == (Int32)Column.NoSpectral && e.RowIndex == -1)
            {
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

                Bitmap b = Resources.no_spectral;
                Rectangle rect = new Rectangle(0, 0, b.Width, b.Height);
                rect.X = e.CellBounds.X + e.CellBounds.Width / 2 - rect.Width / 2;
                rect.Y = e.CellBounds.Y + e.CellBounds.Height / 2 - rect.Height / 2;

                e.Graphics.DrawImage(b, rect);

                e.Handled = true;
            }
        }

        #region Dup handling stuff

        /// <summary>
        /// Rebuilds the claimed book-colour indices from scratch by scanning the rows in the grid.
        /// Rows whose option Tag is a Replace or ReplaceKeepTags type add the ExistingColorIndex of
        /// each of their duplicates once. Rows without an OptionType Tag have no duplicates and are
        /// skipped. Rebuilding instead of updating releases indices when a row switches away from
        /// Replace.
        /// </summary>
        private void updateReplacedDuplicateList()
        {
            m_replacedDuplicateList.Clear();
            for (int r = 0; r < gridView.Rows.Count; r++)
            {
                MenuItemOption.OptionType menuItemType;
                object ot = gridView[(Int32)Column.ImportOption, r].Tag;
                if (ot is MenuItemOption.OptionType)
                {
                    menuItemType = (MenuItemOption.OptionType)ot;
                    if (!MenuItemOption.IsReplace(menuItemType) && !MenuItemOption.IsReplaceKeepTags(menuItemType))
                        continue;
                }
                else
                    continue;

                DuplicateInfo[] dups = gridView[(Int32)Column.DupsData, r].Value as DuplicateInfo[];
                if (dups == null)
                    return;
                foreach (DuplicateInfo item in dups)
                {
                    if (!m_replacedDuplicateList.Contains(item.ExistingColorIndex))
                        m_replacedDuplicateList.Add(item.ExistingColorIndex);
                }
            }
        }

        /// <summary>
        /// Replace is offered when the row already holds a Replace choice, so it can keep or switch
        /// it. Otherwise it is offered only when none of the row's duplicates is claimed by another
        /// row. Example: rows A and B both match book colour 5; once A picks Replace, 5 is claimed
        /// and B's menu shows only Import and Do not import.
        /// </summary>
        private bool isReplaceImportOptionAllowed(int rowIndex)
        {
            if (rowIndex == -1)
                return false;

            MenuItemOption.OptionType menuItemType;
            object ot = gridView[(Int32)Column.ImportOption, rowIndex].Tag;
            if (ot is MenuItemOption.OptionType)
            {
                menuItemType = (MenuItemOption.OptionType)ot;
                if (MenuItemOption.IsReplace(menuItemType) || MenuItemOption.IsReplaceKeepTags(menuItemType))
                    return true;
            }

            DuplicateInfo[] dups = gridView[(Int32)Column.DupsData, rowIndex].Value as DuplicateInfo[];
            if (dups == null)
                return false;
            else
                return dups.All(dup => !m_replacedDuplicateList.Contains(dup.ExistingColorIndex));
        }

        #endregion Dup handling stuff

        #region Import Options Menu

        /// <summary>
        /// Stores the chosen label and option type in the clicked row's cell. The menu index can be
        /// compared with ImportOption because showImportOptionsMenu adds items in that enum's
        /// order, with Replace at index 2 whenever Replace items are shown.
        /// updateReplacedDuplicateList then recomputes the claimed indices, and
        /// updateColorSelectability greys rows set to Do not import.
        /// </summary>
        private void ImportOptionMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (m_clickedImportOptionsRowIndex == -1)
                return;

            gridView[(Int32)Column.ImportOption, m_clickedImportOptionsRowIndex].Value = e.ClickedItem.Text;
            gridView[(Int32)Column.ImportOption, m_clickedImportOptionsRowIndex].Tag = e.ClickedItem.Tag;

            int index = importOptionMenu.Items.IndexOf(e.ClickedItem);

            //add the duplicates of the row to the m_replacedDuplicateList
            if (index == (int)ImportOption.Replace)
            {
                DuplicateInfo[] dups = gridView[(Int32)Column.DupsData, m_clickedImportOptionsRowIndex].Value as DuplicateInfo[];
                foreach (DuplicateInfo s in dups)
                {
                    if (!m_replacedDuplicateList.Contains(s.ExistingColorIndex))
                        m_replacedDuplicateList.Add(s.ExistingColorIndex);
                }
            }

            updateReplacedDuplicateList();
            updateColorSelectability();
            updateControls();
        }

        /// <summary>
        /// Pairs an option type with its menu label. The type is kept in the Tag of both the
        /// ToolStripMenuItem and the grid cell, so a choice made in the menu can be read back from
        /// the row.
        /// </summary>
        private class MenuItemOption
        {
            public OptionType Type;
            public string Label;

            /// <summary>
            /// The Single, Multi and Generic variants of an action differ only in label wording.
            /// The Is* helpers below group them into the four actions of ImportOption.
            /// </summary>
            public enum OptionType
            {
                None = -1,
                SingleColorImport = 0,
                GenericColorImport = 1,
                SingleColorDoNotImport = 2,
                GenericDoNotImport = 3,
                SingleColorReplace = 4,
                MultiColorReplace = 5,
                GenericReplace = 6,
                SingleColorReplaceKeepTags = 7,
                MultiColorReplaceKeepTags = 8,
                GenericReplaceKeepTags = 9
            }

            public ToolStripMenuItem ToToolStripMenuItem()
            {
                ToolStripMenuItem toReturn = new ToolStripMenuItem(Label)
                {
                    Tag = Type
                };
                return toReturn;
            }

            /// <summary>
            /// Throws when the item's Tag is not an OptionType, so it suits only items built by
            /// ToToolStripMenuItem.
            /// </summary>
            public static MenuItemOption FromToolStripMenuItem(ToolStripMenuItem toolStripMenuItem)
            {
                OptionType type;
                var tag = toolStripMenuItem.Tag;
                if (tag is OptionType)
                    type = (OptionType)tag;
                else
                    throw new Exception("Invalid tag");

                return new MenuItemOption()
                {
                    Type = type,
                    Label = toolStripMenuItem.Text
                };
            }

            /// <summary>
            /// Chooses the option type and label from the action and the context. Import and Do not
            /// import use the colour name when there is one and a generic text otherwise. The
            /// Replace actions depend on the number of duplicates: more than one gives the Multi
            /// label with the new name, exactly one names the book colour and the new colour, and
            /// none gives the generic label. Example: three duplicates with Replace give
            /// MultiColorReplace. An action outside the enum throws ArgumentOutOfRangeException.
            /// </summary>
            public static MenuItemOption FromContext
            (
                string colorName,
                string originalColorName,
                DuplicateInfo[] duplicates,
                ImportOption importOption
            )
            {
                // duplicates must not be null. Callers pass an empty array when there are none.
                var numOverlap = duplicates.Length;
                switch (importOption)
                {
                    case ImportOption.Import:
                        return colorName != string.Empty
                            ? new MenuItemOption()
                            {
                                Type = OptionType.SingleColorImport,
                                Label = string.Format(MasterLocalizationList.ImportDlg_ImportNamed, colorName)
                            }
                            : new MenuItemOption()
                            {
                                Type = OptionType.GenericColorImport,
                                Label = MasterLocalizationList.ImportDlg_ImportGeneric
                            };

                    case ImportOption.DoNotImport:
                        return colorName != string.Empty
                            ? new MenuItemOption()
                            {
                                Type = OptionType.SingleColorDoNotImport,
                                Label = string.Format(MasterLocalizationList.ImportDlg_DoNotImportNamed, colorName)
                            }
                            : new MenuItemOption()
                            {
                                Type = OptionType.GenericDoNotImport,
                                Label = MasterLocalizationList.ImportDlg_DoNotImportGeneric
                            };

                    case ImportOption.Replace:
                        return numOverlap > 1
                            ? new MenuItemOption()
                            {
                                Type = OptionType.MultiColorReplace,
                                Label = string.Format
                                    (MasterLocalizationList.ImportDlg_ReplaceDuplicatesNamed, colorName)
                            }
                            : numOverlap == 1
                                ? new MenuItemOption()
                                {
                                    Type = OptionType.SingleColorReplace,
                                    Label = string.Format
                                    (
                                        MasterLocalizationList.ImportDlg_ReplaceNamedWithNamed,
                                        originalColorName,
                                        colorName
                                    )
                                }
                                : new MenuItemOption()
                                {
                                    Type = OptionType.GenericReplace,
                                    Label = MasterLocalizationList.ImportDlg_ReplaceDuplicatesGeneric
                                };

                    case ImportOption.ReplaceKeepExistingTags:
                        return numOverlap > 1
                            ? new MenuItemOption()
                            {
                                Type = OptionType.MultiColorReplaceKeepTags,
                                Label = string.Format
                                (
                                    MasterLocalizationList.ImportDlg_ReplaceDuplicatesKeepTagsNamed,
                                    colorName
                                )
                            }
                            : numOverlap == 1
                                ? new MenuItemOption()
                                {
                                    Type = OptionType.SingleColorReplaceKeepTags,
                                    Label = string.Format
                                    (
                                        MasterLocalizationList.ImportDlg_ReplaceNamedWithNamedKeepTags,
                                        originalColorName,
                                        colorName
                                    )
                                }
                                : new MenuItemOption()
                                {
                                    Type = OptionType.GenericReplaceKeepTags,
                                    Label = MasterLocalizationList.ImportDlg_ReplaceDuplicatesKeepTagsGeneric
                                };

                    default:
                        throw new ArgumentOutOfRangeException(nameof(importOption), importOption, null);
                }
            }

            /// <summary>
            /// True for any of the three Replace variants. BookColorsToReplace and
            /// updateReplacedDuplicateList test IsReplace together with IsReplaceKeepTags.
            /// </summary>
            public static bool IsReplace(OptionType optionType)
            {
                return
                    optionType == OptionType.GenericReplace ||
                    optionType == OptionType.MultiColorReplace ||
                    optionType == OptionType.SingleColorReplace;
            }

            /// <summary>
            /// True for any Replace variant that keeps the existing tags. BookColorsToReplace
            /// passes the result on as the tuple's third item.
            /// </summary>
            public static bool IsReplaceKeepTags(OptionType optionType)
            {
                return
                    optionType == OptionType.GenericReplaceKeepTags ||
                    optionType == OptionType.MultiColorReplaceKeepTags ||
                    optionType == OptionType.SingleColorReplaceKeepTags;
            }

            /// <summary>
            /// okayToImportColorAtRow lets a row with an option into SelectedColors only when this
            /// is true.
            /// </summary>
            public static bool IsImport(OptionType optionType)
            {
                return
                    optionType == OptionType.GenericColorImport ||
                    optionType == OptionType.SingleColorImport;
            }

            /// <summary>
            /// updateColorSelectability greys rows whose option satisfies this.
            /// </summary>
            public static bool IsDoNotImport(OptionType optionType)
            {
                return
                    optionType == OptionType.GenericDoNotImport ||
                    optionType == OptionType.SingleColorDoNotImport;
            }
        }

        /// <summary>
        /// The declaration order is also the menu order, and ImportOptionMenu_ItemClicked relies on
        /// it when comparing the clicked index with Replace.
        /// </summary>
        enum ImportOption
        {
            Import,
            DoNotImport,
            Replace,
            ReplaceKeepExistingTags
        }

        /// <summary>
        /// Fills the option menu for one row and shows it at the mouse position. The single caller
        /// passes a one-element array.
        /// </summary>
        private void showImportOptionsMenu(int[] rowIndexes)
        {
            int rowIndex = rowIndexes.Length > 1 ? -1 : rowIndexes[0];
            // A row without duplicate data is treated as having none.
            DuplicateInfo[] dups = gridView[(Int32)Column.DupsData, rowIndex].Value as DuplicateInfo[] ?? Array.Empty<DuplicateInfo>();
            string colorName = gridView[(Int32)Column.Name, rowIndex].Value as string ?? string.Empty;
            // The name of the first matching book colour is used only by the single-duplicate
            // Replace labels.
            string originalColorName = m_curBook.Colors[dups[0].ExistingColorIndex].Name ?? string.Empty;

            importOptionMenu.Items.Clear();
            importOptionMenu.Items.Add
            (
                MenuItemOption
                    .FromContext(colorName, originalColorName, dups, ImportOption.Import)
                    .ToToolStripMenuItem()
            );
            importOptionMenu.Items.Add
            (
                MenuItemOption
                    .FromContext(colorName, originalColorName, dups, ImportOption.DoNotImport)
                    .ToToolStripMenuItem()
            );

            // Import and Do not import are always items 0 and 1. The two Replace items are added
            // only when isReplaceImportOptionAllowed passes.
            if (isReplaceImportOptionAllowed(rowIndex))
            {
                importOptionMenu.Items.Add
                (
                    MenuItemOption
                        .FromContext(colorName, originalColorName, dups, ImportOption.Replace)
                        .ToToolStripMenuItem()
                );

                importOptionMenu.Items.Add
                (
                    MenuItemOption
                        .FromContext(colorName, originalColorName, dups, ImportOption.ReplaceKeepExistingTags)
                        .ToToolStripMenuItem()
                );
            }

            // Cursor.Position is in screen coordinates, which is what ContextMenuStrip.Show(Point)
            // expects.
            Point cp = Cursor.Position;
            importOptionMenu.Show(cp);
        }

        #endregion Import Options Menu

        #region Delta E menu

        /// <summary>
        /// Shows only the weighting dials the selected formula uses: kL, kC and kH for CIE2000, and
        /// l and c (the kL and kC dials) for CMC. The CIE1976 and CIE1994 choices hide all three
        /// dials, and DeltaEFormulaLCHFactors then returns 1 for each. Changing the formula does
        /// not recompute duplicates; that happens on reload.
        /// </summary>
        private void DeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (DeltaEFormula)
            {
                case DeltaEFormulaType.CIE2000:
                    kLDial.Show();
                    kCDial.Show();
                    kHDial.Show();
                    break;

                case DeltaEFormulaType.CMC:
                    kLDial.Show();
                    kCDial.Show();
                    kHDial.Hide();
                    break;

                default:
                    kLDial.Hide();
                    kCDial.Hide();
                    kHDial.Hide();
                    break;
            }
        }

        #endregion Delta E menu

        #region Toggle checking for duplicates

        /// <summary>
        /// Recomputes duplicates with the current tolerance, formula and factors.
        /// loadDuplicateColors resets every row's import option and clears the claimed list, so
        /// choices the user made are lost. Rows are deselected, the duplicates-only filter and the
        /// sort are applied again, and the greying is recomputed for the reset options.
        /// </summary>
        private void ReloadButton_Click(object sender, EventArgs e)
        {
            // Every row is put back first so that rows removed by a search or the duplicates
            // filter are recomputed too.
            gridView.Rows.Clear();
            for (int i = 0; i < m_allColorRows.Count; i++)
                gridView.Rows.Add(m_allColorRows[i]);

            // Runs over all saved rows because the grid was just refilled from m_allColorRows.
            loadDuplicateColors();
            deselectAllRows();

            //if showing only selected rows, update rows visibility
            if (dupsOnlyLink.Text == MasterLocalizationList.ImportDlg_ShowAll)
            {
                // In duplicates-only mode, only rows that still have duplicates are added back.
                gridView.Rows.Clear();
                for (int i = 0; i < m_allColorRows.Count; i++)
                {
                    if (m_allColorRows[i].Cells[(Int32)Column.DupNames].Value as string != string.Empty)
                        gridView.Rows.Add(m_allColorRows[i]);
                }
            }

            //apply previous sorting
            if (gridView.SortedColumn != null)
            {
                if (gridView.SortOrder == SortOrder.Ascending)
                    gridView.Sort(gridView.SortedColumn, ListSortDirection.Ascending);
                else if (gridView.SortOrder == SortOrder.Descending)
                    gridView.Sort(gridView.SortedColumn, ListSortDirection.Descending);
            }

            updateColorSelectability();
            clearSearchBox();
            updateControls();
        }

        /// <summary>
        /// Raising the guard keeps searchBox_TextChanged from running a search when the text is
        /// cleared in code. The previous guard value is restored, so calls made during a load keep
        /// the guard up.
        /// </summary>
        private void clearSearchBox()
        {
            bool loading = m_isLoading;
            m_isLoading = true;
            resetSearchButton.Visible = false;
            searchBox.Text = "";
            m_isLoading = loading;
        }

        #endregion Toggle checking for duplicates

        #region Behavior

        /// <summary>
        /// A double-click on a data row imports at once, but only in single-select mode, where it
        /// cannot discard a multi-row selection.
        /// </summary>
        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //do not import on header click
            if (e.RowIndex == -1)
                return;
            if (gridView.SelectedRows.Count == 0)
                return;
            if (gridView.MultiSelect) //if in multiselect mode, ignore double click
                return;
            // Goes through importButton_Click, so name validation and saving the settings still
            // happen.
            importButton_Click(importButton, new EventArgs());
        }

        /// <summary>
        /// True only when there is a target book with at least one colour; the duplicate columns,
        /// handlers and checks all depend on it.
        /// </summary>
        private bool mustCheckForDuplicates
        {
            get { return m_curBook != null && m_curBook.Colors.Length > 0; }
        }

        /// <summary>
        /// Lays the form out for one of two modes. With a book, the Name column gets a fixed width,
        /// the duplicate columns and the import option column (which fills the rest) are shown, and
        /// the duplicate controls appear. Without one, those controls are hidden, the select-all
        /// link and selected label move up to the hidden panel's bottom, the grid grows to just
        /// above them, and the form shrinks to its minimum width.
        /// </summary>
        private void adjustForDuplicatesCheck()
        {
            if (mustCheckForDuplicates)
            {
                //re-adjust the Name's column size as we no longer use fill size if multiple columns are required to display
                gridView.Columns[(Int32)Column.Name].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                gridView.Columns[(Int32)Column.Name].Width = 150;

                gridView.Columns[(Int32)Column.DupNames].Visible = true;
                gridView.Columns[(Int32)Column.DupDeltaEs].Visible = true;
                gridView.Columns[(Int32)Column.ImportOption].Visible = true;
                gridView.Columns[(Int32)Column.ImportOption].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                totalDupsLabel.Show();
                dupDEPanel.Show();
                dupsOnlyLink.Show();
                exportDupsButton.Show();
            }
            else
            {
                gridView.Columns[(Int32)Column.Name].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gridView.Columns[(Int32)Column.DupNames].Visible = false;
                gridView.Columns[(Int32)Column.DupDeltaEs].Visible = false;
                gridView.Columns[(Int32)Column.ImportOption].Visible = false;
                totalDupsLabel.Hide();
                dupDEPanel.Hide();
                dupsOnlyLink.Hide();
                exportDupsButton.Hide();

                //push the [Select all] link and [Selected...Of..] label below the grid view
                selectAllLink.Top = dupDEPanel.Bottom - selectAllLink.Height;
                selectedLabel.Top = selectAllLink.Top;

                //reset the grid view height to the baseline
                gridView.Height =
                    selectAllLink.Top - selectAllLink.Margin.Top - gridView.Margin.Bottom - gridView.Top;

                this.Width = this.MinimumSize.Width;
            }
        }

        /// <summary>
        /// Read only by AllColors.
        /// </summary>
        public int MaxAllowed { set { m_maxAllowed = value; } }

        /// <summary>
        /// Refreshes the controls because the select-all link is shown only in multi-select mode.
        /// </summary>
        public bool MultiSelect
        {
            set { gridView.MultiSelect = value; updateControls(); }
        }

        /// <summary>
        /// Recomputes the greying at once, so it can be set before or after LoadColorLib. Null
        /// turns the check off.
        /// </summary>
        public ColorLibrary InvalidColors
        {
            set
            {
                m_invalidColors = value;
                updateColorSelectability();
                updateControls();
            }
        }

        /// <summary>
        /// Counts only the rows currently shown, so it changes with a search or the duplicates-only
        /// filter.
        /// </summary>
        public int ColorCount { get { return gridView.RowCount; } }

        /// <summary>
        /// Selected rows that are importable, in grid order, as measurements.
        /// </summary>
        public ColorLibrary SelectedColors
        {
            get { return colorLibraryFromInkGridViewSelection(); }
        }

        /// <summary>
        /// Every non-greyed row in the grid, whatever the selection or import options, capped by
        /// MaxAllowed.
        /// </summary>
        public ColorLibrary AllColors
        {
            get { return colorLibraryFromInkGridView(); }
        }

        /// <summary>
        /// Copies every selected row, greyed ones included, stamped as new standards by the current
        /// user.
        /// </summary>
        public ColorBook SelectedColorsInColorBook
        {
            get { return colorBookFromInkGridViewSelection(); }
        }

        /// <summary>
        /// Copies every row shown in the grid, stamped the same way as the selection variant.
        /// </summary>
        public ColorBook AllColorsInColorBook
        {
            get { return colorBookFromInkGridView(); }
        }

        /// <summary>
        /// For each selected row with a Replace option, yields one tuple per matching book colour:
        /// the book colour's name, the incoming colour and whether existing tags are kept. Example:
        /// a row matching book colours 2 and 7 with a keep-tags option gives (name of 2, colour,
        /// true) and (name of 7, colour, true). Rows with these options are left out of
        /// SelectedColors by okayToImportColorAtRow, so replacements come only from here.
        /// </summary>
        public List<Tuple<string, ColorObject, bool>> BookColorsToReplace
        {
            get
            {
                List<Tuple<string, ColorObject, bool>> list = new List<Tuple<string, ColorObject, bool>>();
                try
                {
                    for (int i = 0; i < gridView.SelectedRows.Count; i++)
                    {
                        MenuItemOption.OptionType menuItemType;
                        int rowIndex = gridView.SelectedRows[i].Index;
                        object ot = gridView[(Int32)Column.ImportOption, rowIndex].Tag;
                        if (ot is MenuItemOption.OptionType)
                        {
                            menuItemType = (MenuItemOption.OptionType)ot;
                            if (!MenuItemOption.IsReplace(menuItemType) && !MenuItemOption.IsReplaceKeepTags(menuItemType))
                                continue;
                        }
                        else
                            continue;

                        DuplicateInfo[] dups = gridView[(Int32)Column.DupsData, rowIndex].Value as DuplicateInfo[];
                        if (dups == null)
                            return list;
                        ColorObject importColor = gridView[(Int32)Column.ColorObj, rowIndex].Value as ColorObject;
                        if (importColor == null)
                            return list;

                        // Indices past the end of the book's colour array are skipped.
                        list.AddRange(dups.Where(dup => dup.ExistingColorIndex < m_curBook.Colors.Length)
                            .Select(dup => m_curBook.Colors[dup.ExistingColorIndex].Name)
                            .Select
                            (
                                (bookColorName) =>
                                {
                                    return new Tuple<string, ColorObject, bool>
                                    (
                                        bookColorName,
                                        importColor,
                                        MenuItemOption.IsReplaceKeepTags(menuItemType)
                                    );
                                }
                            )
                        );
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is written to the console, and the tuples gathered until then
                    // are returned.
                    Console.WriteLine(ex);
                }
                return list;
            }
        }

        /// <summary>
        /// The first importable selected colour in grid order, as a new ColorObject, or null when
        /// none is selected or importable.
        /// </summary>
        public ColorObject SelectedInk
        {
            get
            {
                ColorLibrary inkLib = colorLibraryFromInkGridViewSelection();

                if (inkLib.Measurements.Count > 0)
                    return new ColorObject(inkLib.Measurements[0], "");

                return null;
            }
        }

        /// <summary>
        /// SelectedRows is not in display order, so the row indices are sorted first and the
        /// measurements come out in grid order. Each row is filtered by okayToImportColorAtRow.
        /// </summary>
        private ColorLibrary colorLibraryFromInkGridViewSelection()
        {
            ColorLibrary toReturn = new ColorLibrary();
            List<int> selectedRows = new List<int>();

            for (int i = 0; i < gridView.SelectedRows.Count; i++)
            {
                int rowIndex = gridView.SelectedRows[i].Index;
                if (okayToImportColorAtRow(rowIndex))
                    selectedRows.Add(rowIndex);
            }

            int[] array = selectedRows.ToArray();
            Array.Sort(array);

            foreach (int row in array)
            {
                ColorObject color = (ColorObject)gridView[(Int32)Column.ColorObj, row].Value;

                toReturn.Measurements.Add(color.ToMeasurement());
            }

            return toReturn;
        }

        /// <summary>
        /// When false, colours whose HasRef31 is false are dropped while the grid is built; when
        /// true they are listed with the no-spectral icon. Read only in loadColorGridView.
        /// </summary>
        public bool AllowLabOnlyColors { get; set; }

        /// <summary>
        /// A greyed row is never importable. Without a book every other row is importable. A row
        /// with no option Tag has no duplicates and is importable; a row with a Tag is importable
        /// only for an Import option, so Replace and Do not import rows are excluded.
        /// </summary>
        private bool okayToImportColorAtRow(int rowIndex)
        {
            //the ColorObject is invalid, or
            if (gridView[(Int32)Column.Name, rowIndex].Style.ForeColor == m_invalidTextColor)
                return false;
            //no checking, always okay to import or

            if (mustCheckForDuplicates == false)
                return true;

            //check for import option set
            object t = gridView[(Int32)Column.ImportOption, rowIndex].Tag;
            bool isImport = t is MenuItemOption.OptionType
                ? MenuItemOption.IsImport((MenuItemOption.OptionType)t)
                : true;

            return isImport;
        }

        /// <summary>
        /// Builds a new book from every row shown, copying each ColorObject and stamping it with
        /// the current user, the current time and the Standard type. Greying and import options are
        /// not consulted.
        /// </summary>
        private ColorBook colorBookFromInkGridView()
        {
            ColorBook toReturn = new ColorBook();

            toReturn.Colors = new ColorObject[gridView.RowCount];
            for (int i = 0; i < gridView.RowCount; i++)
            {
                ColorObject color = new ColorObject((ColorObject)gridView[(Int32)Column.ColorObj, i].Value);
                color.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
                color.CreateUserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
                color.LastModified = DateTime.Now;
                color.ObjectType = ColorObjectType.Standard;
                toReturn.Colors[i] = color;
            }

            return toReturn;
        }

        /// <summary>
        /// Same stamping as colorBookFromInkGridView, for the selected rows sorted into grid order.
        /// The book's creation date is also set to now.
        /// </summary>
        private ColorBook colorBookFromInkGridViewSelection()
        {
            ColorBook toReturn = new ColorBook();

            if (gridView.SelectedRows != null)
            {
                int[] inds = new int[gridView.SelectedRows.Count];
                for (int i = 0; i < gridView.SelectedRows.Count; i++)
                {
                    inds[i] = gridView.SelectedRows[i].Index;
                }
                Array.Sort(inds);

                toReturn.Colors = new ColorObject[inds.Length]; //preallocate
                toReturn.CreateDate = DateTime.Now;
                for (int s = 0; s < inds.Length; s++)
                {
                    int i = inds[s];
                    ColorObject color = new ColorObject((ColorObject)gridView[(Int32)Column.ColorObj, i].Value);
                    color.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
                    color.CreateUserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
                    color.LastModified = DateTime.Now;
                    color.ObjectType = ColorObjectType.Standard;
                    toReturn.Colors[s] = color;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Walks rows in grid order, skips greyed ones and stops once the cap is reached. Example:
        /// with MaxAllowed 3, the third valid colour is added and the loop ends.
        /// </summary>
        private ColorLibrary colorLibraryFromInkGridView()
        {
            ColorLibrary toReturn = new ColorLibrary();

            for (int i = 0; i < gridView.RowCount; i++)
            {
                if (gridView[(Int32)Column.Name, i].Style.ForeColor == m_invalidTextColor)
                    continue; //do not return invalid ink

                ColorObject color = (ColorObject)gridView[(Int32)Column.ColorObj, i].Value;

                toReturn.Measurements.Add(color.ToMeasurement());

                if (m_maxAllowed > 0 && toReturn.Measurements.Count >= m_maxAllowed)
                {
                    break;
                }
            }

            return toReturn;
        }
        #endregion Behavior

        /// <summary>
        /// Shows the library chosen in the popup. The guard skips the change loadColorSetMenu makes
        /// when it selects index 0 during a load, since LoadColorLib loads the grid itself.
        /// </summary>
        private void sampleSetPopup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            if (m_colorLibraries != null)
            {
                if (sampleSetPopup.SelectedIndex < m_colorLibraries.Count)
                    loadColorGridView(m_colorLibraries[sampleSetPopup.SelectedIndex]);
            }
        }

        /// <summary>
        /// Counts selected rows that are not greyed. It does not look at import options, so a
        /// selected row set to a Replace option counts here but is not in SelectedColors.
        /// </summary>
        private int countSelectedColors()
        {
            //counts visible AND selected colors
            int count = 0;
            for (int i = 0; i < gridView.SelectedRows.Count; i++)
            {
                int rowIndex = gridView.SelectedRows[i].Index;
                if (gridView[(Int32)Column.Name, rowIndex].Style.ForeColor != m_invalidTextColor)
                    count++;
            }

            return count;
        }

        /// <summary>
        /// Rows shown and not greyed; updateControls compares this with the selected count to pick
        /// the select-all text.
        /// </summary>
        private int countValidColors()
        {
            int count = 0;
            for (int rowIndex = 0; rowIndex < gridView.Rows.Count; rowIndex++)
            {
                if (gridView[(Int32)Column.Name, rowIndex].Style.ForeColor != m_invalidTextColor)
                    count++;
            }

            return count;
        }

        /// <summary>
        /// Counts shown rows with a non-empty duplicate list; always 0 without a book. It enables
        /// the export button.
        /// </summary>
        private int countRowsWithDuplicates()
        {
            int count = 0;
            if (mustCheckForDuplicates)
            {
                for (int i = 0; i < gridView.Rows.Count; i++)
                {
                    if (gridView[(Int32)Column.DupNames, i].Value as string != string.Empty)
                        count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Compares the colour with each invalid measurement in turn, building a ColorObject for
        /// every comparison.
        /// </summary>
        private bool IsColorInvalid(ColorObject color)
        {
            if (m_invalidColors == null)
                return false;

            for (int k = 0; k < m_invalidColors.Measurements.Count; k++)
            {
                ColorObject invalidColor = new ColorObject(m_invalidColors.Measurements[k], "");
                if (invalidColor.ColorObjectCompare(color))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Looks for an equal colour in rows startIndex to endIndex inclusive, stopping at the last
        /// row. It returns false when endIndex is below startIndex, as it is for the first row.
        /// </summary>
        private bool IsColorDuplicated(ColorObject color, int startIndex, int endIndex)
        {
            for (int i = startIndex; i <= endIndex && i < gridView.RowCount; i++)
            {
                ColorObject compareColor = (ColorObject)gridView[(Int32)Column.ColorObj, i].Value;
                if (compareColor.ColorObjectCompare(color))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Greys a row when its colour is in InvalidColors, repeats an earlier row's colour, or has
        /// a Do not import option. Example: if rows 0 and 3 hold equal colours, row 0 stays normal
        /// and row 3 is greyed. All cells except Ref are restyled; Ref keeps its swatch colours.
        /// The Name cell's fore colour is the marker the other helpers read.
        /// </summary>
        private void updateColorSelectability()
        {
            for (int i = 0; i < gridView.RowCount; i++)
            {
                ColorObject color = (ColorObject)gridView[(Int32)Column.ColorObj, i].Value;

                bool invalid = IsColorInvalid(color);

                if (!invalid)
                    invalid = IsColorDuplicated(color, 0, i - 1);

                if (!invalid && mustCheckForDuplicates)
                {
                    object t = gridView[(Int32)Column.ImportOption, i].Tag;
                    invalid = t is MenuItemOption.OptionType ? MenuItemOption.IsDoNotImport((MenuItemOption.OptionType)t) : false;
                }

                for (int j = 0; j < gridView.ColumnCount; j++)
                {
                    if (j == (Int32)Column.Ref)
                        continue;

                    if (invalid)
                    {
                        gridView[j, i].Style.ForeColor = m_invalidTextColor;
                        // Matching the selection background to the grid background makes a
                        // selected greyed row look unselected.
                        gridView[j, i].Style.SelectionBackColor = gridView.BackgroundColor;
                        gridView[j, i].Style.SelectionForeColor = m_invalidTextColor;
                        if (j == (Int32)Column.ImportOption)
                        {
                            //allow editing color that can be imported, good condition when adding color in ProductInk dlg
                            gridView[j, i].Style.ForeColor = SystemColors.WindowText;
                            gridView[j, i].Style.SelectionForeColor = SystemColors.WindowText;
                        }
                    }
                    else
                    {
                        gridView[j, i].Style.ForeColor = SystemColors.WindowText;
                        gridView[j, i].Style.SelectionBackColor = SystemColors.Highlight;
                        gridView[j, i].Style.SelectionForeColor = SystemColors.HighlightText;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the "Selected n of total" label, enables Import when at least one non-greyed
        /// row is selected and Export when any shown row has duplicates. In multi-select mode the
        /// link reads Unselect all when every valid row is selected; e.g. 5 valid and 5 selected
        /// gives Unselect all. The link is hidden when there are no valid rows or in single-select
        /// mode.
        /// </summary>
        private void updateControls()
        {
            int selected = countSelectedColors();
            int valid = countValidColors();
            int total = gridView.RowCount;
            int dups = countRowsWithDuplicates();
            selectedLabel.Text = MasterLocalizationList.SelectedWithColon + " " + selected.ToString() + " " + MasterLocalizationList.Of + " " + total.ToString();
            importButton.Enabled = selected > 0;
            exportDupsButton.Enabled = dups > 0;
            if (gridView.MultiSelect)
            {
                selectAllLink.Text = selected == valid ?
                    StringConstants.UnselectAll : StringConstants.SelectAll;
                selectAllLink.Visible = valid > 0;
            }
            else
            {
                selectAllLink.Visible = false;
            }
        }

        /// <summary>
        /// Skipped while loading so rebuilding rows does not refresh the controls once per row.
        /// </summary>
        private void gridView_SelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            updateControls();
        }

        /// <summary>
        /// For a CxF3 file with colour specifications, chooses the device illumination: a fixed
        /// default name, the only one the file lists, or the user's choice when it lists several.
        /// It then builds the libraries for that illumination. Other CxF3 content is loaded as a
        /// standard XML document. It returns false only when the user cancels the illumination
        /// choice.
        /// </summary>
        private bool loadFromCXF3(CXF3File cxf)
        {
            if (cxf.retrieveColorSpecifications() > 0)
            {
                String t = "M0_Incandescent";
                List<String> deviceIlluminations = cxf.retrieveListDeviceIlluminations();
                if (deviceIlluminations.Count == 1)
                {
                    t = deviceIlluminations[0];
                }
                if (deviceIlluminations.Count > 1)
                {
                    DeviceIlluminationSelectionDlg illuminationsDlg = new DeviceIlluminationSelectionDlg(deviceIlluminations);
                    if (illuminationsDlg.ShowDialog() == DialogResult.OK)
                    {
                        t = illuminationsDlg.SelectedDeviceIllumination;
                    }
                    else
                    {
                        // LoadColorLib set the wait cursor before calling, so a cancel resets it
                        // here.
                        Cursor = Cursors.Default;
                        return false; //cancel
                    }
                }
                cxf.RetrieveColorLibraries(t);
                m_colorLibraries = cxf.ColorLibraries;
            }
            else //load standard
            {
                cxf.LoadXmlDoc(false);

                m_colorLibraries = cxf.ColorLibraries;
            }
            return true;
        }

        /// <summary>
        /// Chooses a reader by lower-cased file extension and fills m_colorLibraries. An unknown
        /// extension, a reader that finds nothing, or an exception all leave it null or empty and
        /// end in the loading error message. It returns true only when at least one library was
        /// read. A user cancel in an illumination or text-settings dialog returns false without the
        /// message.
        /// </summary>
        public bool LoadColorLib(string filePath, bool loadToColorantSet = false)
        {
            bool loaded = false;

            // Reset first, so a failing reader cannot leave the libraries of an earlier file
            // behind.
            m_colorLibraries = null;
            m_filePath = filePath;
            Text = String.Format(MessageBoxStrings.ImportColors, filePath);

            Cursor = Cursors.WaitCursor;

            String ext = Path.GetExtension(filePath).ToLowerInvariant();
            try
            {
                switch (ext)
                {
                    case (".cxf"):
                        // CxF3 files go through loadFromCXF3; other .cxf files use the older CXF
                        // reader.
                        if (CXF3File.IsCxF3Format(filePath))
                        {
                            CXF3File cxf = CXF3File.FromFile(filePath);
                            if (!loadFromCXF3(cxf))
                            {
                                Cursor = Cursors.Default;
                                return false;
                            }
                        }
                        else
                        {
                            CXFFile cxf = CXFFile.FromFile(filePath);
                            m_colorLibraries = cxf.ColorLibraries;
                        }
                        break;

                    case (".mif"):
                        MIFFile mif = MIFFile.FromFile(filePath);
                        m_colorLibraries = mif.ColorLibraries;
                        break;

                    case (".csv"):
                        CSVFile csv = new CSVFile(filePath);
                        m_colorLibraries = csv.ColorLibraries;
                        break;

                    case (".ink"):
                        INKFile ink = new INKFile(filePath);
                        m_colorLibraries = ink.ColorLibraries;
                        break;

                    // Plain-text CGATS data is converted first, then a dialog shows the file's
                    // text with the first measurement's illuminant, observer and measurement
                    // condition filled in. The user's choices are written to every measurement in
                    // every library; a choice left without a value keeps what was read. Cancel
                    // returns false.
                    case (".txt"):
                        CGATS_ASCII txt = CGATS_ASCII.FromFile(filePath);
                        m_colorLibraries = CGATS_ASCIIToColorLibraryCollectionConverter.Instance.Convert(txt);
                        // Null when there are no libraries or the first library has no
                        // measurements, so the dialog then starts with empty fields.
                        var firstMeasurement =
                            m_colorLibraries
                                .Cast<ColorLibrary>()
                                .FirstOrDefault()
                                ?.Measurements
                                .Cast<SDMeasurement>()
                                .FirstOrDefault();

                        var dlg = new SelectIlluminantObserverAndMeasurementConditionFromTextDialog
                        {
                            TextBoxContent = File.ReadAllText(filePath),
                            Illuminant = firstMeasurement?.Illuminant,
                            Observer = firstMeasurement?.Observer,
                            MeasurementCondition = firstMeasurement?.MeasurementCondition
                        };

                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            Cursor = Cursors.Default;

                            return false;
                        }

                        // Each measurement is cast to SDMeasurement; a different type throws, and
                        // the catch below turns that into the loading error.
                        foreach (ColorLibrary colorLibrary in m_colorLibraries)
                        {
                            foreach (SDMeasurement colorLibraryMeasurementCondition in colorLibrary.Measurements)
                            {
                                if (dlg.Illuminant.HasValue)
                                {
                                    colorLibraryMeasurementCondition.Illuminant = dlg.Illuminant.Value;
                                }

                                if (dlg.Observer.HasValue)
                                {
                                    colorLibraryMeasurementCondition.Observer = dlg.Observer.Value;
                                }

                                if (dlg.MeasurementCondition.HasValue)
                                {
                                    colorLibraryMeasurementCondition.MeasurementCondition = dlg.MeasurementCondition.Value;
                                }
                            }
                        }

                        break;

                    // A PQX file yields libraries only when it carries CxF sample data; otherwise
                    // the collection stays null and the load fails.
                    case (".pqx"):
                        var pqx = PQXFile.FromFile(filePath);
                        if (pqx?.CxFSampleData != null)
                        {
                            var cxf = pqx.CxFSampleData;
                            if (!loadFromCXF3(cxf))
                            {
                                Cursor = Cursors.Default;
                                return false;
                            }
                        }
                        break;

                    case (".zip"):
                        // A book exported as .zip; an unreadable file gives null and ends in the
                        // loading error.
                        ColorBook zipBook = Zalterix.Proxy.ColorBookProxy.ReadBookFromZipFile(filePath);
                        if (zipBook != null)
                            m_colorLibraries = colorLibrariesFromBook(zipBook);
                        break;

                    // The TKCS file is converted to a book, then to a one-library collection like
                    // the .zip case.
                    case (".tkcs"):
                        TKCSFile tkcs = TKCSFile.FromFile(filePath);
                        m_colorLibraries = colorLibrariesFromBook(TKCSFileToColorBookConverter.Instance.Convert(tkcs));
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception text goes only to the console; the user sees the generic loading
                // error below.
                string str = ex.Message;
                Console.WriteLine(str);
            }

            // Names are made unique before the popup and grid are filled, so the search and the
            // duplicate checks see each name once per library.
            if (m_colorLibraries != null && m_colorLibraries.Count > 0)
            {
                //making sure that the color libraries contain only unique color names
                removeDuplicateColorNames(ref m_colorLibraries);

                loadColorSetMenu(m_colorLibraries);
                // sampleSetPopup is hidden with no selection when no library has a name, so the
                // first library is shown then.
                if (sampleSetPopup.SelectedIndex >= 0 && sampleSetPopup.SelectedIndex < m_colorLibraries.Count)
                    loadColorGridView(m_colorLibraries[sampleSetPopup.SelectedIndex]);
                else if (m_colorLibraries.Count > 0)
                    loadColorGridView(m_colorLibraries[0]);

                Cursor = Cursors.Default;
                loaded = true;
            }
            else
            {
                // Clears the popup and grid so nothing from an earlier file stays on screen.
                loadColorSetMenu(null);
                loadColorGridView(null);
                Cursor = Cursors.Default;
                MessageBox.Show(String.Format(MessageBoxStrings.ErrorLoading, filePath));
            }

            // Clears any search text left from the previous file without triggering a search.
            clearSearchBox();

            return loaded;
        }

        /// <summary>
        /// The book's colours as the measurements of one library named after the book.
        /// </summary>
        private static ColorLibraryCollection colorLibrariesFromBook(ColorBook book)
        {
            ColorLibrary lib = new ColorLibrary(book.Name);
            // A book without a colour array gives an empty library, and null colours are skipped.
            foreach (ColorObject color in book.Colors ?? new ColorObject[0])
            {
                if (color != null)
                    lib.Measurements.Add(color.ToMeasurement());
            }
            ColorLibraryCollection libs = new ColorLibraryCollection();
            libs.Add(lib);
            return libs;
        }

        /// <summary>
        /// Keeps only the first measurement of each name within each library; uniqueness is not
        /// checked across libraries. A non-empty name stored in Info, with a non-zero first byte,
        /// is decoded as UTF-8 and used instead of Name. Example: names A, B, A, C, B collect
        /// indices 2 and 4, which are removed in reverse so the lower index stays valid, leaving A,
        /// B, C.
        /// </summary>
        private void removeDuplicateColorNames(ref ColorLibraryCollection colorLibs)
        {
            for (int i = 0; i < colorLibs.Count; i++)
            {
                List<string> nameList = new List<string>();
                List<int> dupIndices = new List<int>();
                for (int j = 0; j < colorLibs[i].Measurements.Count; j++)
                {
                    //for some reasons color name can end up in Info with trailing ..
                    string name =
                        !(colorLibs[i].Measurements[j].Info.Length == 0
                        || colorLibs[i].Measurements[j].Info[0] == 0) ?
                        System.Text.Encoding.UTF8.GetString(colorLibs[i].Measurements[j].Info) : colorLibs[i].Measurements[j].Name;
                    if (!nameList.Contains(name))
                    {
                        nameList.Add(name);
                    }
                    else
                    {
                        dupIndices.Add(j);
                    }
                }
                for (int k = dupIndices.Count - 1; k >= 0; k--)
                    colorLibs[i].Measurements.RemoveAt(dupIndices[k]);
            }
        }

        /// <summary>
        /// Fills the sample-set popup with one entry per library when any library is named, and
        /// hides it when none is.
        /// m_isLoading keeps the selection change from reloading the grid.
        /// </summary>
        private void loadColorSetMenu(ColorLibraryCollection inkLib)
        {
            bool loading = m_isLoading;
            m_isLoading = true;
            sampleSetPopup.Items.Clear();
            // Entries are added for every library, null names as empty text, so popup indices stay
            // aligned with the collection whenever at least one name exists.
            if (inkLib != null && Enumerable.Range(0, inkLib.Count).Any(i => !String.IsNullOrEmpty(inkLib[i].Name)))
            {
                for (int i = 0; i < inkLib.Count; i++)
                {
                    sampleSetPopup.Items.Add(inkLib[i].Name ?? string.Empty);
                }
            }

            if (sampleSetPopup.Items.Count > 0)
            {
                sampleSetPopup.SelectedIndex = 0;
                sampleSetPopup.Show();
            }
            else
            {
                sampleSetPopup.Hide();
            }

            m_isLoading = loading;
        }

        /// <summary>
        /// Rebuilds the grid from one library under the loading guard. Num is the 1-based position
        /// in the library, so skipped lab-only colours leave gaps, e.g. 1, 3, 4. The Ref cell shows
        /// the colour as its background, selected or not. Duplicate detection runs next, then the
        /// rows are saved as the master list before the duplicates-only filter can remove any, and
        /// finally greying and controls are refreshed. Null clears the grid.
        /// </summary>
        private void loadColorGridView(ColorLibrary clib)
        {
            bool loading = m_isLoading;
            m_isLoading = true;
            gridView.RowCount = 0;

            // Marks Num ascending as the grid's sort, which the re-sort code in the search and
            // filter handlers reuses.
            gridView.Sort(gridView.Columns[(Int32)Column.Num], ListSortDirection.Ascending);
            if (clib != null)
            {
                for (int i = 0; i < clib.Measurements.Count; i++)
                {
                    object[] rows = new object[gridView.ColumnCount];
                    ColorObject color = new ColorObject((SDMeasurement)clib.Measurements[i], "");

                    // Don't add lab only colors
                    if (!AllowLabOnlyColors && !color.HasRef31)
                    {
                        continue;
                    }

                    rows[(Int32)Column.Num] = (i + 1).ToString();
                    rows[(Int32)Column.Name] = color.Name;
                    rows[(Int32)Column.NoSpectral] = color.HasRef31 ? Resources.empty : Resources.no_spectral;
                    rows[(Int32)Column.ColorObj] = color;
                    rows[(Int32)Column.DupNames] = string.Empty;
                    rows[(Int32)Column.DupDeltaEs] = string.Empty;
                    rows[(Int32)Column.ImportOption] = string.Empty;

                    gridView.Rows.Add(rows);
                    gridView[(Int32)Column.Ref, gridView.RowCount - 1].Style.BackColor = color.GetColor();
                    gridView[(Int32)Column.Ref, gridView.RowCount - 1].Style.SelectionBackColor = gridView[(Int32)Column.Ref, gridView.RowCount - 1].Style.BackColor;
                }
            }

            loadDuplicateColors();
            saveColorRows();

            if (mustCheckForDuplicates)
            {
                if (dupsOnlyLink.Text == MasterLocalizationList.ImportDlg_ShowAll)
                {
                    gridView.Rows.Clear();
                    for (int i = 0; i < m_allColorRows.Count; i++)
                    {
                        if (m_allColorRows[i].Cells[(Int32)Column.DupNames].Value as string != string.Empty)
                            gridView.Rows.Add(m_allColorRows[i]);
                    }
                }
            }

            updateColorSelectability();
            updateControls();

            m_isLoading = loading;
        }

        /// <summary>
        /// Stores the row objects themselves, not copies, so later edits to cells are seen through
        /// the list.
        /// </summary>
        private void saveColorRows()
        {
            m_allColorRows.Clear();
            for (int i = 0; i < gridView.RowCount; i++)
            {
                m_allColorRows.Add(gridView.Rows[i]);
            }
        }

        /// <summary>
        /// Progress runs from 0 to the row count, one step per row checked. The dialog is owned by
        /// this form when it is shown, else by the caller, else by nothing.
        /// </summary>
        private WaitDlg showWaitDlg()
        {
                WaitDlg waitDlg = new WaitDlg();
                waitDlg.ProgressBar.Style = ProgressBarStyle.Continuous;
                waitDlg.ProgressBar.Show();
                waitDlg.ProgressBar.Maximum = gridView.RowCount;

                if (Visible)
                    waitDlg.Show(this);
                else if (m_caller != null)
                    waitDlg.Show(m_caller);
                else waitDlg.Show();
                waitDlg.Message = "Checking for duplicates...";
                return waitDlg;
        }

        /// <summary>
        /// For every row, finds matching book colours with the current tolerance settings, writes
        /// the name and delta E lists and stores the DuplicateInfo[] in DupsData. Each row's option
        /// is cleared; rows with duplicates get Do not import as their starting option. The claimed
        /// Replace list is cleared because all options are reset. A progress dialog appears when
        /// rows times book colours exceeds 100000, e.g. 500 rows and 300 colours give 150000.
        /// </summary>
        private void loadDuplicateColors()
        {
            if (mustCheckForDuplicates == false)
                return;

            m_replacedDuplicateList.Clear();

            //change cursor
            Cursor savedCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            WaitDlg waitDlg = null;
            int operations = gridView.RowCount * m_curBook.Colors.Length;
            if (operations > 100000) waitDlg = showWaitDlg();


            int totalDuplicates = 0;
            for (int r = 0; r < gridView.RowCount; r++)
            {
                if (waitDlg != null)
                    waitDlg.IncrementProgress(1);

                ColorObject currentRowColor = gridView[(Int32)Column.ColorObj, r].Value as ColorObject;
                DuplicateInfo[] existingDupInfos = findDuplicateColors(currentRowColor);

                string dupNamesString = makeDupNamesString(existingDupInfos);
                gridView[(Int32)Column.DupNames, r].Value = dupNamesString;
                gridView[(Int32)Column.DupDeltaEs, r].Value = makeDupDeltaEsString(existingDupInfos);

                // The Do not import label needs no duplicate data, so an empty array is passed.
                MenuItemOption menuItemOption =
                    MenuItemOption.FromContext
                    (
                        gridView[(Int32)Column.Name, r].Value as string ?? string.Empty,
                        string.Empty,
                        Array.Empty<DuplicateInfo>(),
                        ImportOption.DoNotImport
                    );

                gridView[(Int32)Column.ImportOption, r].Value = string.Empty;
                gridView[(Int32)Column.ImportOption, r].Tag = null;
                if (dupNamesString != string.Empty)
                {
                    gridView[(Int32)Column.ImportOption, r].Value = menuItemOption.Label;
                    gridView[(Int32)Column.ImportOption, r].Tag = menuItemOption.Type;
                }

                gridView[(Int32)Column.DupsData, r].Value = existingDupInfos;
                // Counts duplicate pairs, not rows: a colour matching two book colours adds 2.
                totalDuplicates += existingDupInfos.Length;
            }

            dupDEDesc.Text = MasterLocalizationList.DeltaETolerance + " " + m_curBook.Name;
            totalDupsLabel.Text = MasterLocalizationList.TotalDuplicatesWithColon + " " + totalDuplicates.ToString();

            //reset cursor
            Cursor = savedCursor;

            if (waitDlg != null) waitDlg.Close();
        }

        /// <summary>
        /// One book colour name per line with the trailing line break trimmed. No duplicates gives
        /// string.Empty, which every other method reads as a row without duplicates.
        /// </summary>
        private string makeDupNamesString(DuplicateInfo[] dups)
        {
            string toReturn = string.Empty;
            foreach (DuplicateInfo dup in dups)
            {
                toReturn += string.Format("{0:S}{1:S}", m_curBook.Colors[dup.ExistingColorIndex].Name, Environment.NewLine);
            }

            return toReturn.TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// One line per duplicate, aligned with the name list. A -1 delta E marks a name match
        /// under a different measurement condition and is shown as NA; other values are rounded to
        /// two places, e.g. 0.456 gives "0.46".
        /// </summary>
        private string makeDupDeltaEsString(DuplicateInfo[] dups)
        {
            string toReturn = string.Empty;
            foreach (DuplicateInfo dup in dups)
            {
                //NA for name dup
                if (dup.DeltaE == -1)
                    toReturn += string.Format("NA{0:S}", Environment.NewLine);
                else
                    toReturn += string.Format("{0:F2}{1:S}", Math.Round(dup.DeltaE, 2), Environment.NewLine);
            }

            return toReturn.TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Reads tolerance, formula and factors once and compares the colour with each non-null
        /// book colour. An equal name is always a duplicate, upgraded to NameAndDeltaE when both
        /// share a measurement condition and the delta E is within tolerance. A different name
        /// counts only under the same measurement condition and within tolerance. Different name
        /// and condition never match. Without a book the result is empty.
        /// </summary>
        private DuplicateInfo[] findDuplicateColors(ColorObject color)
        {
            List<DuplicateInfo> dupIndices = new List<DuplicateInfo>();

            //cant get a book, or no colors
            if (m_curBook == null || m_curBook.Colors.Length == 0)
                return dupIndices.ToArray();

            double deTol = (double)dETolDial.Value;
            DeltaEFormulaType deFormula = DeltaEFormula;
            double[] deLchFactors = DeltaEFormulaLCHFactors;
            double lTol = deltaLToleranceFromDE(deTol, deFormula, deLchFactors);

            //find all the dups in the current book
            for (int j = 0; j < m_curBook.Colors.Length; j++)
            {
                if (m_curBook.Colors[j] == null)
                    continue;

                double[] existingLab = m_curBook.Colors[j].GetLab();
                MeasurementConditionType existingMctype = m_curBook.Colors[j].GetMeasurementConditionType();

                if (color.Name == m_curBook.Colors[j].Name)
                {
                    DuplicateInfo dup;
                    dup.ExistingColorIndex = j;
                    dup.DupType = DuplicateType.Name;
                    dup.DeltaE = -1;

                    //if existing lab and candidate lab were computed using the same mctype, compute delta e to see if it's a de dup
                    if (color.GetMeasurementConditionType() == existingMctype)
                    {
                        var lab = color.GetLab();
                        dup.DeltaE = ColorLib.DeltaE(existingLab[0], existingLab[1], existingLab[2], lab[0], lab[1], lab[2], deFormula, deLchFactors);
                        if (dup.DeltaE <= deTol)
                            dup.DupType = DuplicateType.NameAndDeltaE;
                    }

                    dupIndices.Add(dup);
                }
                //dealing with the color by its lab + mctype, no need to compute lab if we don't have the same mctype
                else if (color.GetMeasurementConditionType() == existingMctype)
                {
                    double[] candidateLab = color.GetLab();

                    //check L first, as it's the only quick one to compute
                    double lDiff = Math.Abs(candidateLab[0] - existingLab[0]);
                    if (lDiff > lTol)
                        continue;

                    //check for any DupType.DeltaE
                    double deltaE = ColorLib.DeltaE(existingLab[0], existingLab[1], existingLab[2], candidateLab[0], candidateLab[1], candidateLab[2], deFormula, deLchFactors);
                    if (deltaE <= deTol)
                    {
                        DuplicateInfo dup;
                        dup.ExistingColorIndex = j;
                        dup.DeltaE = deltaE;
                        dup.DupType = DuplicateType.DeltaE;
                        dupIndices.Add(dup);
                    }
                }
            }

            return dupIndices.ToArray();
        }

        /// <summary>
        /// Bound on the lightness difference for the prefilter. For CIE1976 the delta E is the
        /// Euclidean Lab distance, so a lightness gap above the tolerance already exceeds it.
        /// CIE1994 doubles the tolerance, and CMC and CIE2000 also multiply by the lightness
        /// factor; e.g. CIE2000 with tolerance 1.0 and kL 1.5 gives 3.0. Any other formula value
        /// uses the tolerance unchanged.
        /// </summary>
        private double deltaLToleranceFromDE(double deTol, DeltaEFormulaType deForm, double[] lchFactors)
        {
            double toReturn = deTol;
            switch (deForm)
            {
                case DeltaEFormulaType.CIE1976:
                    toReturn = deTol;
                    break;

                case DeltaEFormulaType.CIE1994:
                    toReturn = deTol * 2;
                    break;

                case DeltaEFormulaType.CMC:
                    toReturn = deTol * 2 * lchFactors[0];
                    break;

                case DeltaEFormulaType.CIE2000:
                    toReturn = deTol * 2 * lchFactors[0];
                    break;
            }
            return toReturn;
        }

        /// <summary>
        /// Closes with Cancel; settings are not saved.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Rejects the selection if any selected row's name is a string longer than 100 characters.
        /// Rows whose name is not a string pass.
        /// </summary>
        private bool validateSelectedColors()
        {
            if (gridView.SelectedRows != null)
            {
                for (int i = 0; i < gridView.SelectedRows.Count; i++)
                {
                    int index = gridView.SelectedRows[i].Index;

                    //color names longer than 100 characters are not allowed
                    if(
                        gridView[(Int32)Column.Name, index].Value is String &&
                        (gridView[(Int32)Column.Name, index].Value as string).Length > 100)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Setting DialogResult to None on a long name keeps the dialog open. Only a successful
        /// import stores the tolerance, formula and factors, the factors as three two-decimal
        /// values joined by ';', e.g. "2.00;1.00;1.00", which the constructor splits again.
        /// </summary>
        private void importButton_Click(object sender, EventArgs e)
        {
            //validate color names, they can be too long
            Cursor = Cursors.WaitCursor;
            bool valid = validateSelectedColors();
            Cursor = Cursors.Default;
            if (!valid)
            {
                MessageBox.Show(MessageBoxStrings.ColorNamesTooLong);
                DialogResult = DialogResult.None;
                return;
            }

            //store settings here, as dialog is closing
            Settings.UserSettings.ImportDE = (double)dETolDial.Value;
            Settings.UserSettings.ImportDEFormula = DeltaEFormula.ToString();
            double[] lch = DeltaEFormulaLCHFactors;
            Settings.UserSettings.ImportDELCHFactors = string.Format("{0:F2};{1:F2};{2:F2}", lch[0], lch[1], lch[2]);
            Settings.UserSettings.Save();

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Ends a search by rebuilding the grid from the master list, keeping the duplicates-only
        /// filter when it is on, and reapplying the sort. clearSearchBox also hides this button.
        /// </summary>
        private void resetSearchButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            gridView.Rows.Clear();

            //if we want to only show duplicate rows
            if (mustCheckForDuplicates && dupsOnlyLink.Text == MasterLocalizationList.ImportDlg_ShowAll)
            {
                for (int i = 0; i < m_allColorRows.Count; i++)
                {
                    if (m_allColorRows[i].Cells[(Int32)Column.DupNames].Value as string != string.Empty)
                        gridView.Rows.Add(m_allColorRows[i]);
                }
            }
            else
            {
                for (int i = 0; i < m_allColorRows.Count; i++)
                {
                    gridView.Rows.Add(m_allColorRows[i]);
                }
            }

            //apply previous sorting
            if (gridView.SortedColumn != null)
            {
                if (gridView.SortOrder == SortOrder.Ascending)
                    gridView.Sort(gridView.SortedColumn, ListSortDirection.Ascending);
                else if (gridView.SortOrder == SortOrder.Descending)
                    gridView.Sort(gridView.SortedColumn, ListSortDirection.Descending);
            }

            clearSearchBox();

            updateControls();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Searches on every keystroke unless the text was changed in code under the loading guard.
        /// </summary>
        private void searchBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            Cursor = Cursors.WaitCursor;
            doSearch();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Keeps the saved rows whose Num matches a row whose name contains the trimmed search
        /// text, case-insensitively. The match draws on every saved row, whatever the
        /// duplicates-only setting. The reset button is shown even for empty text, which matches
        /// every row.
        /// </summary>
        private void doSearch()
        {
            string text = searchBox.Text.Trim();
            List<string> allColors = findAllColorsByKeyword(text, false);

            gridView.Rows.Clear();

            foreach (DataGridViewRow row in m_allColorRows)
            {
                string rowId = (string)row.Cells[(Int32)Column.Num].Value;
                if (allColors.Contains(rowId))
                    gridView.Rows.Add(row);
            }

            //apply previous sorting
            if (gridView.SortedColumn != null)
            {
                if (gridView.SortOrder == SortOrder.Ascending)
                    gridView.Sort(gridView.SortedColumn, ListSortDirection.Ascending);
                else if (gridView.SortOrder == SortOrder.Descending)
                    gridView.Sort(gridView.SortedColumn, ListSortDirection.Descending);
            }

            //show reset search button
            resetSearchButton.Visible = true;

            //update selections
            updateControls();
        }

        /// <summary>
        /// Returns Num strings. An empty keyword returns every saved row's Num. Otherwise names are
        /// upper-cased along with the keyword when caseSensitive is false and matched by substring,
        /// e.g. "blu" finds "Light Blue". Rows without a name or Num are skipped.
        /// </summary>
        private List<string> findAllColorsByKeyword(string keyword, bool caseSensitive)
        {
            List<string> toReturn = new List<string>();

            if (keyword.Length == 0)
            {
                return m_allColorRows.Select((row) => (string)row.Cells[(Int32)Column.Num].Value).ToList();
            }

            //make keyword upper for case insensitive search
            if (!caseSensitive)
            {
                keyword = keyword.ToUpper();
            }

            foreach (DataGridViewRow row in m_allColorRows)
            {
                string name = row.Cells[(Int32)Column.Name].Value as string;
                string id = row.Cells[(Int32)Column.Num].Value as string;
                if (name == null || id == null)
                    continue;

                //make string upper
                if (!caseSensitive)
                {
                    name = name.ToUpper();
                }

                if (name.Contains(keyword))
                {
                    toReturn.Add(id);
                }
            }

            return toReturn;
        }

        private void deselectAllRows()
        {
            for (int i = 0; i < gridView.RowCount; i++)
            {
                gridView.Rows[i].Selected = false;

            }
        }

        /// <summary>
        /// Only visible rows are selected, matching what the user can see.
        /// </summary>
        private void selectAllRows()
        {
            for (int i = 0; i < gridView.RowCount; i++)
            {
                if (gridView.Rows[i].Visible) //only select visible rows
                    gridView.Rows[i].Selected = true;
            }
        }

        /// <summary>
        /// The link's current text decides between select and unselect. The guard keeps
        /// SelectionChanged from refreshing once per row, and a single updateControls follows.
        /// </summary>
        private void selectAllLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            bool loading = m_isLoading;
            m_isLoading = true;
            if (selectAllLink.Text.Contains(StringConstants.UnselectAll))
            {
                deselectAllRows();
            }
            else
            {
                selectAllRows();
            }
            m_isLoading = loading;
            updateControls();
        }

        /// <summary>
        /// The item order must match the indices used by the DeltaEFormula setter. The CMC and
        /// CIE2000 items carry a factor suffix, so the getter identifies them by prefix and the
        /// factor code by substring.
        /// </summary>
        private void initDeltaEFormulaMenu()
        {
            deComboBox.Items.Clear();
            deComboBox.Items.Add(DeltaEFormulaType.CIE1976.ToString());
            deComboBox.Items.Add(DeltaEFormulaType.CIE1994.ToString());
            deComboBox.Items.Add(DeltaEFormulaType.CMC + " l:c");
            deComboBox.Items.Add(DeltaEFormulaType.CIE2000 + " kL:kC:kH");
        }

        /// <summary>
        /// The two suffixed items are matched by prefix; the other two are exact enum names and are
        /// parsed. With nothing selected, the preset value is returned unchanged.
        /// </summary>
        private DeltaEFormulaType DeltaEFormula
        {
            get
            {
                DeltaEFormulaType toReturn = (DeltaEFormulaType)7;
                if (deComboBox.SelectedItem is string)
                {
                    if (((string)deComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CMC.ToString()))
                        toReturn = DeltaEFormulaType.CMC;
                    else if (((string)deComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CIE2000.ToString()))
                        toReturn = DeltaEFormulaType.CIE2000;
                    else
                        toReturn = (DeltaEFormulaType)Enum.Parse(typeof(DeltaEFormulaType), (string)deComboBox.SelectedItem);
                }
                return toReturn;
            }
            // Selects the item for the formula, which also fires DeComboBox_SelectedIndexChanged.
            // Any other value leaves the selection as it is.
            set
            {
                switch (value)
                {
                    case DeltaEFormulaType.CIE1976:
                        deComboBox.SelectedIndex = 0;
                        break;

                    case DeltaEFormulaType.CIE1994:
                        deComboBox.SelectedIndex = 1;
                        break;

                    case DeltaEFormulaType.CMC:
                        deComboBox.SelectedIndex = 2;
                        break;

                    case DeltaEFormulaType.CIE2000:
                        deComboBox.SelectedIndex = 3;
                        break;
                }
            }
        }

        /// <summary>
        /// Defaults to 1 for all three factors. CMC fills the first two from the kL and kC dials
        /// and leaves the third at 1; CIE2000 fills all three. Example: CMC with dials 2 and 1
        /// gives {2, 1, 1}.
        /// </summary>
        private double[] DeltaEFormulaLCHFactors
        {
            get
            {
                double[] toReturn = new double[] { 1, 1, 1 };
                if (deComboBox.SelectedItem != null && deComboBox.SelectedItem is string)
                {
                    string formulaText = (string)deComboBox.SelectedItem;
                    if (formulaText.Contains(DeltaEFormulaType.CMC.ToString()))
                    {
                        toReturn[0] = (double)kLDial.Value;
                        toReturn[1] = (double)kCDial.Value;
                    }
                    else if (formulaText.Contains(DeltaEFormulaType.CIE2000.ToString()))
                    {
                        toReturn[0] = (double)kLDial.Value;
                        toReturn[1] = (double)kCDial.Value;
                        toReturn[2] = (double)kHDial.Value;
                    }
                }
                return toReturn;
            }
            // Writes only the dials the selected formula uses, clamping each value into the dial's
            // range, so the formula must be selected first. Null or no selection changes nothing,
            // and CIE1976 or CIE1994 ignore the values.
            set
            {
                if (value == null)
                    return;
                if (deComboBox.SelectedItem == null)
                    return;
                if (((string)deComboBox.SelectedItem).Contains(DeltaEFormulaType.CMC.ToString()))
                {
                    kLDial.Value = Math.Max(Math.Min((decimal)value[0], kLDial.Maximum), kLDial.Minimum);
                    kCDial.Value = Math.Max(Math.Min((decimal)value[1], kCDial.Maximum), kCDial.Minimum);
                }
                else if (((string)deComboBox.SelectedItem).Contains(DeltaEFormulaType.CIE2000.ToString()))
                {
                    kLDial.Value = Math.Max(Math.Min((decimal)value[0], kLDial.Maximum), kLDial.Minimum);
                    kCDial.Value = Math.Max(Math.Min((decimal)value[1], kCDial.Maximum), kCDial.Minimum);
                    kHDial.Value = Math.Max(Math.Min((decimal)value[2], kHDial.Maximum), kHDial.Minimum);
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns importOptionMenu, which is created with this container, and is disposed with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the grid columns added here sets the indices the Column enum relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportColorLibraryDlg));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.sampleSetPopup = new ComboBox();
            this.gridView = new DataGridView();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.NoSpectralData = new DataGridViewImageColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.importOptionMenu = new ContextMenuStrip(this.components);
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.importButton = new Button();
            this.cancelButton = new Button();
            this.resetSearchButton = new Button();
            this.searchBox = new TextBox();
            this.button1 = new Button();
            this.dupDEDesc = new Label();
            this.dupDEPanel = new Panel();
            this.reloadButton = new Button();
            this.dETolDial = new NumericUpDown();
            this.deComboBox = new ComboBox();
            this.kHDial = new NumericUpDown();
            this.kLDial = new NumericUpDown();
            this.kCDial = new NumericUpDown();
            this.selectedLabel = new Label();
            this.selectAllLink = new LinkLabel();
            this.totalDupsLabel = new Label();
            this.dupsOnlyLink = new LinkLabel();
            this.exportDupsButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.dupDEPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dETolDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kHDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kLDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kCDial)).BeginInit();
            this.SuspendLayout();
            // 
            // sampleSetPopup
            // 
            this.sampleSetPopup.Cursor = Cursors.Hand;
            this.sampleSetPopup.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.sampleSetPopup, "sampleSetPopup");
            this.sampleSetPopup.FormattingEnabled = true;
            this.sampleSetPopup.Name = "sampleSetPopup";
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.gridView, "gridView");
            this.gridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.gridView.BackgroundColor = Color.White;
            this.gridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridView.Columns.AddRange(new DataGridViewColumn[] {
            this.Column3,
            this.Column1,
            this.Column2,
            this.NoSpectralData,
            this.Column5,
            this.Column8,
            this.Column6,
            this.Column7,
            this.Column4});
            this.gridView.EnableHeadersVisualStyles = false;
            this.gridView.GridColor = Color.FromArgb(230, 230, 230);
            this.gridView.Name = "gridView";
            this.gridView.RowHeadersVisible = false;
            this.gridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridView.RowTemplate.Height = 32;
            this.gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = DataGridViewTriState.False;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // NoSpectralData
            // 
            this.NoSpectralData.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.NoSpectralData, "NoSpectralData");
            this.NoSpectralData.Name = "NoSpectralData";
            this.NoSpectralData.ReadOnly = true;
            this.NoSpectralData.Resizable = DataGridViewTriState.False;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.Column8.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Column6.ContextMenuStrip = this.importOptionMenu;
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = DataGridViewTriState.True;
            this.Column6.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // importOptionMenu
            // 
            this.importOptionMenu.Name = "importOptionMenu";
            resources.ApplyResources(this.importOptionMenu, "importOptionMenu");
            // 
            // Column7
            // 
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // importButton
            // 
            resources.ApplyResources(this.importButton, "importButton");
            this.importButton.Cursor = Cursors.Hand;
            this.importButton.FlatAppearance.BorderColor = Color.Silver;
            this.importButton.Name = "importButton";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new EventHandler(this.importButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = Cursors.Hand;
            this.cancelButton.FlatAppearance.BorderColor = Color.Silver;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // resetSearchButton
            // 
            resources.ApplyResources(this.resetSearchButton, "resetSearchButton");
            this.resetSearchButton.BackColor = Color.Transparent;
            this.resetSearchButton.BackgroundImage = Resources.reset_sm2;
            this.resetSearchButton.FlatAppearance.BorderSize = 0;
            this.resetSearchButton.FlatAppearance.MouseDownBackColor = Color.Gainsboro;
            this.resetSearchButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.resetSearchButton.Name = "resetSearchButton";
            this.resetSearchButton.TabStop = false;
            this.resetSearchButton.UseVisualStyleBackColor = false;
            this.resetSearchButton.Click += new EventHandler(this.resetSearchButton_Click);
            // 
            // searchBox
            // 
            resources.ApplyResources(this.searchBox, "searchBox");
            this.searchBox.Name = "searchBox";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = Color.Transparent;
            this.button1.BackgroundImage = Resources.search;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = Color.Gainsboro;
            this.button1.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button1.Name = "button1";
            this.button1.TabStop = false;
            this.button1.UseVisualStyleBackColor = false;
            // 
            // dupDEDesc
            // 
            resources.ApplyResources(this.dupDEDesc, "dupDEDesc");
            this.dupDEDesc.ForeColor = Color.Black;
            this.dupDEDesc.Name = "dupDEDesc";
            // 
            // dupDEPanel
            // 
            resources.ApplyResources(this.dupDEPanel, "dupDEPanel");
            this.dupDEPanel.BackColor = Color.White;
            this.dupDEPanel.BorderStyle = BorderStyle.FixedSingle;
            this.dupDEPanel.Controls.Add(this.reloadButton);
            this.dupDEPanel.Controls.Add(this.dETolDial);
            this.dupDEPanel.Controls.Add(this.deComboBox);
            this.dupDEPanel.Controls.Add(this.kHDial);
            this.dupDEPanel.Controls.Add(this.kLDial);
            this.dupDEPanel.Controls.Add(this.kCDial);
            this.dupDEPanel.Controls.Add(this.dupDEDesc);
            this.dupDEPanel.Name = "dupDEPanel";
            // 
            // reloadButton
            // 
            this.reloadButton.BackColor = Color.FromArgb(250, 250, 250);
            this.reloadButton.Cursor = Cursors.Hand;
            this.reloadButton.FlatAppearance.BorderColor = Color.Silver;
            resources.ApplyResources(this.reloadButton, "reloadButton");
            this.reloadButton.Name = "reloadButton";
            this.reloadButton.UseVisualStyleBackColor = false;
            // 
            // dETolDial
            // 
            this.dETolDial.DecimalPlaces = 2;
            this.dETolDial.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            resources.ApplyResources(this.dETolDial, "dETolDial");
            this.dETolDial.Name = "dETolDial";
            this.dETolDial.TabStop = false;
            this.dETolDial.Tag = "false";
            this.dETolDial.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // deComboBox
            // 
            this.deComboBox.Cursor = Cursors.Hand;
            this.deComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.deComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.deComboBox, "deComboBox");
            this.deComboBox.Name = "deComboBox";
            this.deComboBox.TabStop = false;
            // 
            // kHDial
            // 
            this.kHDial.DecimalPlaces = 1;
            this.kHDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.kHDial, "kHDial");
            this.kHDial.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.kHDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.kHDial.Name = "kHDial";
            this.kHDial.TabStop = false;
            this.kHDial.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // kLDial
            // 
            this.kLDial.DecimalPlaces = 1;
            this.kLDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.kLDial, "kLDial");
            this.kLDial.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.kLDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.kLDial.Name = "kLDial";
            this.kLDial.TabStop = false;
            this.kLDial.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // kCDial
            // 
            this.kCDial.DecimalPlaces = 1;
            this.kCDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.kCDial, "kCDial");
            this.kCDial.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.kCDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.kCDial.Name = "kCDial";
            this.kCDial.TabStop = false;
            this.kCDial.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // selectedLabel
            // 
            resources.ApplyResources(this.selectedLabel, "selectedLabel");
            this.selectedLabel.ForeColor = Color.Black;
            this.selectedLabel.Name = "selectedLabel";
            // 
            // selectAllLink
            // 
            resources.ApplyResources(this.selectAllLink, "selectAllLink");
            this.selectAllLink.LinkColor = Color.Black;
            this.selectAllLink.Name = "selectAllLink";
            this.selectAllLink.TabStop = true;
            this.selectAllLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.selectAllLink_LinkClicked);
            // 
            // totalDupsLabel
            // 
            resources.ApplyResources(this.totalDupsLabel, "totalDupsLabel");
            this.totalDupsLabel.ForeColor = Color.Black;
            this.totalDupsLabel.Name = "totalDupsLabel";
            // 
            // dupsOnlyLink
            // 
            resources.ApplyResources(this.dupsOnlyLink, "dupsOnlyLink");
            this.dupsOnlyLink.LinkColor = Color.Black;
            this.dupsOnlyLink.Name = "dupsOnlyLink";
            this.dupsOnlyLink.TabStop = true;
            // 
            // exportDupsButton
            // 
            resources.ApplyResources(this.exportDupsButton, "exportDupsButton");
            this.exportDupsButton.Cursor = Cursors.Hand;
            this.exportDupsButton.FlatAppearance.BorderColor = Color.Silver;
            this.exportDupsButton.Name = "exportDupsButton";
            this.exportDupsButton.UseVisualStyleBackColor = true;
            // 
            // ImportColorLibraryDlg
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.exportDupsButton);
            this.Controls.Add(this.dupsOnlyLink);
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.totalDupsLabel);
            this.Controls.Add(this.selectedLabel);
            this.Controls.Add(this.selectAllLink);
            this.Controls.Add(this.dupDEPanel);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.resetSearchButton);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.sampleSetPopup);
            this.ForeColor = Color.FromArgb(28, 28, 28);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportColorLibraryDlg";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.dupDEPanel.ResumeLayout(false);
            this.dupDEPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dETolDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kHDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kLDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kCDial)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ComboBox sampleSetPopup;
        /// <summary>
        /// Rows are unbound: cells are filled in code, and ColorObj and DupsData hold objects the
        /// helpers read back.
        /// </summary>
        private DataGridView gridView;
        private Button importButton;
        private Button cancelButton;
        private Button resetSearchButton;
        private TextBox searchBox;
        private Button button1;
        private Label dupDEDesc;
        private Panel dupDEPanel;
        /// <summary>
        /// Delta E tolerance for duplicate checks; clamped from, and saved to, user settings.
        /// </summary>
        private NumericUpDown dETolDial;
        private ComboBox deComboBox;
        /// <summary>
        /// The kH, kL and kC dials share a range set here, into which the factor setter clamps
        /// values.
        /// </summary>
        private NumericUpDown kHDial;
        private NumericUpDown kLDial;
        private NumericUpDown kCDial;
        /// <summary>
        /// Placed beside the kH dial in the constructor, not here.
        /// </summary>
        private Button reloadButton;
        private Label selectedLabel;
        private LinkLabel selectAllLink;
        private Label totalDupsLabel;
        /// <summary>
        /// Attached to the import option column and also filled and shown by showImportOptionsMenu.
        /// </summary>
        private ContextMenuStrip importOptionMenu;
        private LinkLabel dupsOnlyLink;
        private Button exportDupsButton;
        /// <summary>
        /// Index 0, Num: the 1-based position in the library, sorted numerically by
        /// GridView_SortCompare.
        /// </summary>
        private DataGridViewTextBoxColumn Column3;
        /// <summary>
        /// Index 1, Ref: the colour swatch, not sortable and skipped by restyling and CSV export.
        /// </summary>
        private DataGridViewTextBoxColumn Column1;
        /// <summary>
        /// Index 2, Name: its fore colour marks greyed rows.
        /// </summary>
        private DataGridViewTextBoxColumn Column2;
        /// <summary>
        /// Index 3, NoSpectral: shows an icon for colours without spectral data and has a
        /// custom-painted header.
        /// </summary>
        private DataGridViewImageColumn NoSpectralData;
        /// <summary>
        /// Index 4, DupNames: matching book colour names, one per line.
        /// </summary>
        private DataGridViewTextBoxColumn Column5;
        /// <summary>
        /// Index 5, DupDeltaEs: delta E per duplicate, aligned with DupNames.
        /// </summary>
        private DataGridViewTextBoxColumn Column8;
        /// <summary>
        /// Index 6, ImportOption: the option label, with the option type in the cell Tag.
        /// </summary>
        private DataGridViewTextBoxColumn Column6;
        /// <summary>
        /// Index 7, DupsData: the DuplicateInfo[] for the row.
        /// </summary>
        private DataGridViewTextBoxColumn Column7;
        /// <summary>
        /// Index 8, ColorObj: the row's ColorObject.
        /// </summary>
        private DataGridViewTextBoxColumn Column4;

        #endregion
    }
}
