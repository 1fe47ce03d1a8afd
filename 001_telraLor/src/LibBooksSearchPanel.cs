/*
 * Lets the user build rows of library-and-book pairs, each a panel with a library drop-down, an
 * "=" label, an auto-complete book box and a delete button. The designer's row one is only ever
 * shown or hidden; adding clones it into panels named libPanel2, libPanel3 and so on, and deleting
 * shifts later rows' values up and removes the last panel, so names stay 1..N without gaps.
 * Lookups go by those names, and each row control holds its zero-based row index in Tag. Picking a
 * library refills that row's book list, m_isLoading mutes selection handlers during programmatic
 * changes, and SelectionChanged notifies the host.
 */
using Zalterix.CommonControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    public partial class LibBooksSearchPanel : UserControl
    {
        /// <summary>
        /// Indexes into imageList1, whose designer keys put the expand image at 0 and the collapse
        /// image at 1.
        /// </summary>
        private const int EXPAND_IMAGE = 0;
        private const int COLLAPSE_IMAGE = 1;

        // event when the user changes a selection
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Source of every library and book name shown; it is replaced from the global database on
        /// each add click and by ResetLibraries, or set directly through Libs.
        /// </summary>
        private List<ColorLibrary> m_colorLibList;
        public List<ColorLibrary> Libs
        {
            get { return m_colorLibList; }
            set { m_colorLibList = value; }
        }

        /// <summary>
        /// Library names in the order they were added to the library combo boxes, with empty names
        /// left out, so a library box's SelectedIndex is also an index into this list.
        /// </summary>
        List<string> m_libNames;

        /// <summary>
        /// True while the code itself sets selections; the SelectedValueChanged handlers return at
        /// once, so those changes neither reload book lists nor raise SelectionChanged.
        /// </summary>
        bool m_isLoading = false;

        public LibBooksSearchPanel()
        {
            InitializeComponent();

            // setup callback routines for the mouse wheel so the combobox values aren't changed accidentally
            // when the user scrolls up or down on a combobox
            libNamesComboBox1.MouseWheel += new MouseEventHandler(combobox_MouseWheel);
            // The book box gets the same wheel guard; marking the HandledMouseEventArgs as handled
            // keeps the wheel from changing its selection.
            bookNamesComboBox1.MouseWheel += new MouseEventHandler(combobox_MouseWheel);
            // Only book boxes get the DropDown hook, which arms the one-shot key handler in
            // comboBox_PreviewKeyDown.
            bookNamesComboBox1.DropDown += new EventHandler(comboBox_DropDown);
            this.MouseClick += new MouseEventHandler(LibBooksSearchPanel_MouseClick);
            // The designer stores these tags as strings, but the handlers unbox Tag with (int), so
            // row one's tags are replaced by the int row index 0; a string tag would make those
            // casts throw.
            libNamesComboBox1.Tag = 0;  //track the combobox index
            bookNamesComboBox1.Tag = 0; //track the combobox index
            deleteButton1.Tag = 0;
            // Row one is still hidden here, so no panel is counted: the add button moves to its
            // top margin and stays enabled.
            adjustAddButton();
            updateControls();
        }

        /// <summary>
        /// Clicking empty space on the panel closes the suggestion list of every visible row's book
        /// box; the index loop reaches all rows because visible rows are named contiguously from 1.
        /// </summary>
        private void LibBooksSearchPanel_MouseClick(object sender, MouseEventArgs e)
        {
            int count = countLibPanels();
            for (int index = 0; index < count; index++)
            {
                AutoCompleteComboBox bookNamesComboBox = findBookNamesComboBoxByIndex(index);
                if (bookNamesComboBox != null)
                    bookNamesComboBox.HideSuggestionList();
            }
        }

        //accidental selection of a combo box mouse wheel scroll
        private void combobox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        //number of controls on form that are Panels
        private int countLibPanels()
        {
            // Visible rows only, so a hidden row one gives 0; the add button is the only direct
            // child that is not a row panel.
            int count = 0;
            foreach (Control control in this.Controls)
            {
                if ((control is Panel) && control.Visible)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Maps a zero-based row index to libNamesComboBox{index+1} inside libPanel{index+1}; e.g.
        /// index 2 gives libNamesComboBox3 in libPanel3. Returns null when the panel or the box is
        /// absent.
        /// </summary>
        private ComboBox findLibNamesComboBoxByIndex(int index)
        {
            foreach (Control control in this.Controls)
            {
                if (control is Panel)
                {
                    Panel panelCtrl = control as Panel;
                    if (panelCtrl.Name == "libPanel" + (index + 1).ToString())
                    {
                        for (int i = 0; i < panelCtrl.Controls.Count; i++)
                        {
                            Control panelMemberControl = panelCtrl.Controls[i];
                            // The book box is also a ComboBox, so the name check, not the type
                            // test, is what picks the library box.
                            if (panelMemberControl is ComboBox)
                            {
                                ComboBox comboBoxCtrl = panelMemberControl as ComboBox;
                                if (comboBoxCtrl.Name == "libNamesComboBox" + (index + 1).ToString())
                                {
                                    return comboBoxCtrl;
                                }

                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup for the row's book box, bookNamesComboBox{index+1}; returns null when the
        /// row or box is missing.
        /// </summary>
        private AutoCompleteComboBox findBookNamesComboBoxByIndex(int index)
        {
            foreach (Control control in this.Controls)
            {
                if (control is Panel)
                {
                    Panel panelCtrl = control as Panel;
                    if (panelCtrl.Name == "libPanel" + (index + 1).ToString())
                    {
                        for (int i = 0; i < panelCtrl.Controls.Count; i++)
                        {
                            Control panelMemberControl = panelCtrl.Controls[i];
                            if (panelMemberControl is AutoCompleteComboBox)
                            {
                                AutoCompleteComboBox comboBoxCtrl = panelMemberControl as AutoCompleteComboBox;
                                if (comboBoxCtrl.Name == "bookNamesComboBox" + (index + 1).ToString())
                                {
                                    return comboBoxCtrl;
                                }

                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Copies a library's book names in order, including null or empty ones, or returns an
        /// empty array when the library or its book array is null.
        /// </summary>
        private string[] bookNamesFromLib(ColorLibrary lib)
        {
            if (lib == null)
                return new string[0];
            if (lib.ColorBooks == null)
                return new string[0];
            string[] bookNames = new string[lib.ColorBooks.Length];
            for (int i = 0; i < lib.ColorBooks.Length; i++)
            {
                bookNames[i] = lib.ColorBooks[i].Name;
            }
            return bookNames;
        }

        /// <summary>
        /// Gathers book names from every library whose Name equals libName exactly, so two
        /// libraries sharing a name contribute both book sets; an empty name yields an empty array.
        /// </summary>
        private string[] bookNamesFromLibName(string libName)
        {
            if (libName == string.Empty)
                return new string[0];
            List<string> bookNames = new List<string>();
            for (int i = 0; i < m_colorLibList.Count; i++)
            {
                if (m_colorLibList[i].Name == libName)
                {
                    for (int j = 0; j < m_colorLibList[i].ColorBooks.Length; j++)
                    {
                        bookNames.Add(m_colorLibList[i].ColorBooks[j].Name);
                    }
                }
            }
            return bookNames.ToArray();
        }

        /// <summary>
        /// Skips libraries whose Name is empty, which is why combo box indexes line up with
        /// m_libNames rather than with the library list itself.
        /// </summary>
        private List<string> getLibNamesListFromColorLibs(List<ColorLibrary> colorLibs)
        {
            List<string> libNames = new List<string>();
            for (int i = 0; i < colorLibs.Count; i++)
            {
                if (colorLibs[i].Name != "")
                    libNames.Add(colorLibs[i].Name);
            }
            return libNames;
        }
        
        //load the first row combo boxes with library and book names
        private void loadRowOne(List<ColorLibrary> colorLibs)
        {
            // Stored before the empty check, so even an empty list replaces the current one.
            m_colorLibList = colorLibs;
            if (colorLibs.Count < 1)
                return;
            ComboBox libNamesComboBox = findLibNamesComboBoxByIndex(0);
            if (libNamesComboBox == null)
                return;
            // Row one's library box is row index 0.
            libNamesComboBox.Tag = 0;
            m_libNames = getLibNamesListFromColorLibs(m_colorLibList);
            libNamesComboBox.Items.Clear();
            foreach (string libName in m_libNames)
            {
                libNamesComboBox.Items.Add(libName);
            }
            libNamesComboBox.SelectedValueChanged += new EventHandler(LibNamesComboBox_SelectedValueChanged);

            ComboBox bookNamesComboBox = findBookNamesComboBoxByIndex(0);
            if (bookNamesComboBox == null)
                return;
            // Book handlers are attached here, after the items are loaded, so filling the list
            // raises no selection events.
            bookNamesComboBox.SelectedValueChanged += new EventHandler(BookNamesComboBox_SelectedValueChanged);
            bookNamesComboBox.TextChanged += new EventHandler(BookNamesComboBox_TextChanged);
            // Setting the default index raises SelectedValueChanged, which fills row one's book
            // list.
            if (libNamesComboBox.Items.Count > 0)
                libNamesComboBox.SelectedIndex = findDefaultFieldNameIndex();
        }

        /// <summary>
        /// Handles typing in a book box: while nothing is selected and the text equals an item
        /// exactly (case-sensitive), that item becomes the selection, e.g. typing "All" selects
        /// index 0. The add button state and SelectionChanged are then updated here.
        /// </summary>
        private void BookNamesComboBox_TextChanged(object sender, EventArgs e)
        {
            ComboBox comboBoxCtrl = sender as ComboBox;
            // Tag holds the zero-based row, so one handler serves every row's book box.
            int index = (int)comboBoxCtrl.Tag;
            ComboBox libNameComboBox = findLibNamesComboBoxByIndex(index);
            if (libNameComboBox != null && libNameComboBox.SelectedItem != null)
            {
                string selectedColorLib = libNameComboBox.SelectedItem.ToString();
                string[] bookNames = bookNamesFromLibName(selectedColorLib);
                ComboBox bookNamesComboBox = findBookNamesComboBoxByIndex(index);
                if(bookNamesComboBox != null)
                {
                    if(bookNamesComboBox.SelectedIndex == -1 || bookNamesComboBox.SelectedItem == null)
                    {
                        foreach(string item in bookNamesComboBox.Items)
                        {
                            if(item == bookNamesComboBox.Text)
                            {
                                // Set under m_isLoading so the value handler does not also run for
                                // this change.
                                m_isLoading = true;
                                bookNamesComboBox.SelectedItem = item;
                                m_isLoading = false;
                            }
                        }
                    }
                }
            }
            // Runs on every text change, matched or not, so the host hears about each keystroke.
            updateControls();
            if (SelectionChanged != null)
                SelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// User-driven book choice: recheck the add button and notify the host.
        /// </summary>
        private void BookNamesComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            updateControls();
            if (SelectionChanged != null)
                SelectionChanged(this, new EventArgs());
        }

        private void LibNamesComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            // The sender's Tag gives the row whose book list must be rebuilt.
            ComboBox libNameComboBox = sender as ComboBox;
            loadBookNamesComboBoxFromLibNameComboBox(libNameComboBox);
            // The rebuilt book box has no selection, so if this is the last row the add button is
            // disabled until a book is chosen.
            updateControls();
        }

        /// <summary>
        /// Finds the same row's book box through the library box's Tag, clears its selection and
        /// items, then loads the chosen library's books; with no library chosen the book list stays
        /// empty.
        /// </summary>
        private void loadBookNamesComboBoxFromLibNameComboBox(ComboBox libNameComboBox)
        {
            ComboBox bookNamesComboBox = findBookNamesComboBoxByIndex((int)libNameComboBox.Tag);
            bookNamesComboBox.SelectedIndex = -1;
            if (bookNamesComboBox == null)
                return;
            clearItemsAndAutoCompleteSource(bookNamesComboBox);
            if (libNameComboBox.SelectedIndex == -1)
                return;
            string selectedLib = libNameComboBox.SelectedItem.ToString();
            if (selectedLib == null)
                return;
            loadBookNamesComboBox(selectedLib, bookNamesComboBox);
        }

        /// <summary>
        /// Fills a book box with "All" followed by the non-empty book names of every library named
        /// selectedLib, then sets the drop-down width suggested by the box. E.g. books X, "" and Y
        /// give items All, X, Y.
        /// </summary>
        private void loadBookNamesComboBox(string selectedLib, ComboBox bookNamesComboBox)
        {
            if (bookNamesComboBox == null)
                return;
            List<string> bookNames = new List<string>();
            for (int i = 0; i < m_colorLibList.Count; i++)
            {
                if (m_colorLibList[i].Name == selectedLib)
                {
                    for (int j = 0; j < m_colorLibList[i].ColorBooks.Length; j++)
                    {
                        bookNames.Add(m_colorLibList[i].ColorBooks[j].Name);
                    }

                }
            }
            // "All" is always item 0, even when the library has no books, so a row's book list is
            // never empty once a library is chosen.
            bookNamesComboBox.Items.Add("All");
            foreach (string bookName in bookNames)
            {
                if (!string.IsNullOrEmpty(bookName))
                {
                    bookNamesComboBox.Items.Add(bookName);
                }
            }
            ((AutoCompleteComboBox)bookNamesComboBox).DropDownWidth = ((AutoCompleteComboBox)bookNamesComboBox).CalcSuggestedDropDownWidth();
        }

        /// <summary>
        /// Enables the add button only when the last visible row has both a library and a book
        /// selected; earlier rows are not checked. E.g. with three rows, index 2 checks
        /// libNamesComboBox3 and bookNamesComboBox3.
        /// </summary>
        private void updateControls()
        {
            addButton.Enabled = true;   //assume the row can be added
            int index = countLibPanels() - 1;
            // No visible rows: the button stays enabled so the first row can be shown.
            if (index < 0)
                return;
            ComboBox libNamesComboBox = findLibNamesComboBoxByIndex(index);
            ComboBox bookNamesComboBox = findBookNamesComboBoxByIndex(index);
            if (libNamesComboBox != null && bookNamesComboBox != null)
            {
                if (libNamesComboBox.SelectedIndex == -1 || bookNamesComboBox.SelectedIndex == -1)
                {
                    addButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Only the items are cleared; a null box is ignored.
        /// </summary>
        private void clearItemsAndAutoCompleteSource(ComboBox cBox)
        {
            if (cBox == null)
                return;
            if (cBox.Items != null)
                cBox.Items.Clear();
        }

        /// <summary>
        /// Lets the host re-run the add button placement.
        /// </summary>
        public void AdjustAdd()
        {
            adjustAddButton();
        }

        /// <summary>
        /// Places the add button just below the lowest visible row, offset by its top margin; e.g.
        /// one row at top 0 with height 29 and a margin of 3 puts it at 32, and with no visible
        /// rows it sits at its margin.
        /// </summary>
        private void adjustAddButton()
        {
            int bottom = 0;
            foreach (Control control in this.Controls)
            {
                if ((control is Panel) && control.Visible)
                {
                    bottom = Math.Max(bottom, control.Bottom);
                }
            }
            addButton.Top = bottom + addButton.Margin.Top;
        }


        public int PreferredHeight
        {
            get
            {
                // Height needed to show every row and the add button: the button's bottom plus its
                // bottom margin.
                return addButton.Bottom + addButton.Margin.Bottom;
            }
        }

        /// <summary>
        /// Reloads the library list only; rows already filled keep their items.
        /// </summary>
        public void ResetLibraries()
        {
            m_colorLibList = ChromaDatabase.GlobalChromaDatabase.ColorLibraryList;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // Reloaded on each click so the row being added lists the current libraries.
            m_colorLibList = ChromaDatabase.GlobalChromaDatabase.ColorLibraryList;

            // While row one is hidden, adding just shows and fills it; otherwise a new panel is
            // cloned from row one.
            if (!libPanel1.Visible)
            {
                // Mono: the hidden row is not re-anchored when this panel is docked narrower than
                // its designer width, and the panel's handle creation then keeps the row's old width
                // as its anchored width; it takes the panel's width before it shows.
                libPanel1.Width = ClientSize.Width - libPanel1.Left;
                libPanel1.Show();
                loadRowOne(m_colorLibList);
                // The book box is registered with the top-level window while its row is in use,
                // and delete calls RemoveFromTopLevelWindow for the same box.
                bookNamesComboBox1.AddToTopLevelWindow();
                adjustAddButton();
                updateControls();
            }
            else
            {
                // Starts at 1 and adds one per row panel, so it ends as the new row's number: with
                // libPanel1 and libPanel2 present it is 3, giving libPanel3 with Tag 2 placed
                // below libPanel2. All row panels are visible here, since delete removes every
                // panel except row one.
                int count = 1;
                foreach (Control control in this.Controls)
                {
                    if ((control is Panel))
                    {
                        Panel panelCtrl = control as Panel;
                        if (panelCtrl.Name.Contains("libPanel"))
                        {
                            count++;
                        }
                    }
                }

                Panel prevPanel = findLibPanelByName("libPanel" + (count - 1).ToString());
                // Create new Panel control and assign its values
                Panel newPanel = new Panel();
                newPanel.AutoSize = libPanel1.AutoSize;
                newPanel.Name = "libPanel" + count.ToString();
                newPanel.Left = libPanel1.Left;
                // Geometry and anchors copy row one so the clone lines up and resizes with it.
                newPanel.Size = libPanel1.Size;
                // Zero-based row index, the same value every control of the row carries.
                newPanel.Tag = count - 1;
                newPanel.Top = prevPanel.Bottom;
                newPanel.Anchor = libPanel1.Anchor;

                // Create a new ComboBox control for library names and assign its values
                ComboBox newLibNamesComboBox = new ComboBox();
                newLibNamesComboBox.DropDownStyle = libNamesComboBox1.DropDownStyle;
                newLibNamesComboBox.Left = libNamesComboBox1.Left;
                newLibNamesComboBox.Top = libNamesComboBox1.Top;
                newLibNamesComboBox.Width = libNamesComboBox1.Width;
                newLibNamesComboBox.Name = "libNamesComboBox" + count.ToString();
                newLibNamesComboBox.Tag = count - 1;
                // Rebuilt from the freshly loaded list, so m_libNames matches this box's items for
                // findDefaultFieldNameIndex below.
                m_libNames = getLibNamesListFromColorLibs(m_colorLibList);
                foreach (string libName in m_libNames)
                {
                    newLibNamesComboBox.Items.Add(libName);
                }

                // Copying properties does not copy event handlers, so each one is attached here as
                // on row one.
                newLibNamesComboBox.SelectedValueChanged += new EventHandler(LibNamesComboBox_SelectedValueChanged);
                newLibNamesComboBox.MouseWheel += new MouseEventHandler(combobox_MouseWheel);
                newLibNamesComboBox.Anchor = libNamesComboBox1.Anchor;
                newPanel.Controls.Add(newLibNamesComboBox);

                // Create new Label control and assign its values
                Label newEqualsLabel = new Label();
                newEqualsLabel.Left = equalsLabel1.Left;
                newEqualsLabel.Top = newLibNamesComboBox.Top;
                newEqualsLabel.Size = equalsLabel1.Size;
                newEqualsLabel.Text = equalsLabel1.Text;
                newEqualsLabel.Font = equalsLabel1.Font;
                newEqualsLabel.Name = "equalsLabel" + count.ToString();
                newEqualsLabel.Anchor = equalsLabel1.Anchor;
                newPanel.Controls.Add(newEqualsLabel);

                // Create new ComboBox control for book names and assign its values
                AutoCompleteComboBox newBookNamesComboBox = new AutoCompleteComboBox();
                newBookNamesComboBox.DropDownStyle = bookNamesComboBox1.DropDownStyle;
                newBookNamesComboBox.Left = bookNamesComboBox1.Left;
                newBookNamesComboBox.Top = newLibNamesComboBox.Top;
                newBookNamesComboBox.Size = bookNamesComboBox1.Size;
                newBookNamesComboBox.Name = "bookNamesComboBox" + count.ToString();
                // Same handlers as row one's book box; the Tag set below is what they read.
                newBookNamesComboBox.SelectedValueChanged += new EventHandler(BookNamesComboBox_SelectedValueChanged);
                newBookNamesComboBox.TextChanged += new EventHandler(BookNamesComboBox_TextChanged);
                newBookNamesComboBox.MouseWheel += new MouseEventHandler(combobox_MouseWheel);
                newBookNamesComboBox.DropDown += new EventHandler(comboBox_DropDown);
                newBookNamesComboBox.Tag = count - 1;
                newBookNamesComboBox.Anchor = bookNamesComboBox1.Anchor;
                newPanel.Controls.Add(newBookNamesComboBox);

                // Create new Button control and assign its values
                Button newDeleteButton = new Button();
                newDeleteButton.Cursor = deleteButton1.Cursor;
                newDeleteButton.FlatStyle = deleteButton1.FlatStyle;
                newDeleteButton.FlatAppearance.BorderSize = deleteButton1.FlatAppearance.BorderSize;
                newDeleteButton.ForeColor = deleteButton1.ForeColor;
                newDeleteButton.BackColor = deleteButton1.BackColor;
                newDeleteButton.UseVisualStyleBackColor = deleteButton1.UseVisualStyleBackColor;
                newDeleteButton.Left = deleteButton1.Left;
                newDeleteButton.Image = deleteButton1.Image;
                newDeleteButton.Top = newLibNamesComboBox.Top;
                newDeleteButton.Size = deleteButton1.Size;
                newDeleteButton.Name = "deleteButton" + count.ToString();
                newDeleteButton.Click += new EventHandler(deleteButton_Click);
                newDeleteButton.Tag = count - 1;
                newDeleteButton.Anchor = deleteButton1.Anchor;
                newPanel.Controls.Add(newDeleteButton);

                // Add the new Panel control to the form
                this.Controls.Add(newPanel);
                // Registered only after the panel is part of the control tree.
                newBookNamesComboBox.AddToTopLevelWindow();
                adjustAddButton();
                updateControls();
                // Scrolls the auto-scrolling panel so the moved add button is visible.
                this.ScrollControlIntoView(addButton);

                // Set SelectedIndex after all event handlers are added and
                // all controls are placed so to avoid events on load
                if (newLibNamesComboBox.Items.Count > 0)
                    newLibNamesComboBox.SelectedIndex = findDefaultFieldNameIndex();
            }
        }

        /// <summary>
        /// Picks the first library not already chosen in any visible row, so a new row starts on an
        /// unused library; returns 0 when all are taken and -1 when there are no names. E.g. names
        /// A, B, C with rows on 0 and 2 gives 1.
        /// </summary>
        private int findDefaultFieldNameIndex()
        {
            // m_libNames must already be loaded; loadRowOne and the add branch fill it before
            // calling this.
            if (m_libNames.Count == 0)
                return -1;
            List<int> indexes = selectedLibNameIndexes();
            for (int i = 0; i < m_libNames.Count; i++)
            {
                if (!indexes.Contains(i))
                    return i;
            }
            return 0;
        }

        //the combobox display indicies of the selected colors
        private List<int> selectedLibNameIndexes()
        {
            // Collects each visible row's library box SelectedIndex, skipping rows with nothing
            // chosen; these are combo box positions, which match m_libNames.
            List<int> indexes = new List<int>();
            int count = countLibPanels();
            for (int i = 0; i < count; i++)
            {
                ComboBox comboBox = findLibNamesComboBoxByIndex(i);
                if (comboBox != null)
                {
                    if(comboBox.SelectedIndex >= 0)
                        indexes.Add(comboBox.SelectedIndex);
                }
            }
            return indexes;
        }

        /// <summary>
        /// Deletes by shifting values: all rows' selections are read first, every row except the
        /// clicked one is written back in order from row 0, and the last panel is removed. E.g.
        /// rows (A,x), (B,y), (C,z) with row 1 deleted become (A,x), (C,z). This keeps row names
        /// gapless for the index lookups and the add count.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Button deleteButton = sender as Button;
            // Zero-based row of the clicked button.
            int index = (int)deleteButton.Tag; //which row?
            // Snapshot taken before any box changes, since rewriting rows overwrites the values
            // being moved.
            List<Tuple<string, string>> libBookStringList = selectedLibBookPairs();
            int count = libBookStringList.Count;
            if (count > 1)
            {
                // The last row's panel is the one removed; its values have either moved up or
                // belonged to the deleted row.
                Panel panelCtrl = findLibPanelByName("libPanel" + count.ToString());
                if (panelCtrl != null)
                {
                    // Mutes the selection handlers while rows are rewritten; book lists are
                    // reloaded explicitly below instead.
                    m_isLoading = true;
                    int newRow = 0;
                    //there are more than one row?
                    for (int row = 0; row < libBookStringList.Count; row++)
                    {
                        if (row == index) //is this row to be deleted?
                            continue;
                        ComboBox libNamesComboBox = findLibNamesComboBoxByIndex(newRow);
                        if (libNamesComboBox != null)
                        {
                            // A library is restored only if this row's box lists it; otherwise the
                            // box is cleared.
                            if (libNamesComboBox.Items.Contains(libBookStringList[row].Item1))
                            {
                                libNamesComboBox.SelectedItem = libBookStringList[row].Item1;
                                // The book list has to be refilled for the restored library before
                                // its book can be selected.
                                loadBookNamesComboBoxFromLibNameComboBox(libNamesComboBox);
                            }
                            else
                            {
                                libNamesComboBox.SelectedIndex = -1;
                                libNamesComboBox.Text = string.Empty;
                            }
                            ComboBox bookNamesComboBox = findBookNamesComboBoxByIndex(newRow);
                            if (bookNamesComboBox != null)
                            {
                                // The book is restored only if the refilled list holds it;
                                // otherwise the book box is cleared.
                                if (bookNamesComboBox.Items.Contains(libBookStringList[row].Item2))
                                {
                                    bookNamesComboBox.SelectedItem = libBookStringList[row].Item2;
                                }
                                else
                                {
                                    bookNamesComboBox.SelectedIndex = -1;
                                    bookNamesComboBox.Text = string.Empty;
                                }
                            }
                        }
                        newRow++;
                    }
                    // The removed row's book box is unregistered before its panel leaves the
                    // control tree.
                    AutoCompleteComboBox bookNamesCombobox = findBookNamesComboBoxByIndex(count - 1);
                    if (bookNamesCombobox != null)
                        bookNamesCombobox.RemoveFromTopLevelWindow();
                    this.Controls.Remove(panelCtrl);
                    m_isLoading = false;
                }
            }
            else //delete the only row
            {
                // With one row left, row one is cleared and hidden rather than removed, since
                // clones copy their layout from it.
                m_isLoading = true;
                libNamesComboBox1.SelectedIndex = -1;
                bookNamesComboBox1.SelectedIndex = -1;
                bookNamesComboBox1.RemoveFromTopLevelWindow();
                m_isLoading = false;
                libPanel1.Hide();
            }

            // The add button moves up to sit under the remaining rows.
            adjustAddButton();
            updateControls();
            this.Cursor = Cursors.Default;
            // Raised after either branch, so the host rereads the rows after any delete.
            if (SelectionChanged != null)
                SelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Returns one (library, book) pair per visible row in row order, with empty strings where
        /// nothing is selected.
        /// </summary>
        private List<Tuple<string, string>> selectedLibBookPairs()
        {
            int count = countLibPanels();
            List<Tuple<string, string>> libBookStringList = new List<Tuple<string, string>>();
            for (int i = 0; i < count; i++)
            {
                string libName = "";
                string bookName = "";
                ComboBox libNamesComboBox = findLibNamesComboBoxByIndex(i);
                ComboBox bookNamesComboBox = findBookNamesComboBoxByIndex(i);
                if (libNamesComboBox != null && libNamesComboBox.SelectedItem != null)
                    libName = libNamesComboBox.SelectedItem.ToString();
                else
                    libName = string.Empty;
                if (bookNamesComboBox != null && bookNamesComboBox.SelectedItem != null)
                    bookName = bookNamesComboBox.SelectedItem.ToString();
                else
                    bookName = string.Empty;
                libBookStringList.Add(new Tuple<string, string>(libName, bookName));
            }
            return libBookStringList;
        }

        /// <summary>
        /// Returns the first direct child panel with exactly this name, or null.
        /// </summary>
        private Panel findLibPanelByName(string libName)
        {
            foreach (Control control in this.Controls)
            {
                if (control is Panel)
                {
                    Panel panel = control as Panel;
                    if (panel.Name == libName)
                    {
                        return panel;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs once per drop-down: it detaches itself and, if the list is still open, moves focus
        /// to the box.
        /// </summary>
        private void comboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            //Detach event handler
            comboBox.PreviewKeyDown -= comboBox_PreviewKeyDown;
            if (comboBox.DroppedDown) comboBox.Focus();
        }

        /// <summary>
        /// Arms the handler above each time a book box drops down.
        /// </summary>
        private void comboBox_DropDown(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            comboBox.PreviewKeyDown += comboBox_PreviewKeyDown;
        }
    }
}
