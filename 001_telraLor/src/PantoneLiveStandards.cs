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
    /// PantoneLIVE tab of the standards window: the PantoneLIVE palettes of the signed-in account
    /// as a tree, and the colours of the chosen palette. A palette can be saved as a colour book of
    /// the database's PantoneLIVE library; a palette whose saved copy differs from PantoneLIVE is
    /// dirty until saved or dismissed. Books saved here are listed in BooksToReload so the standards
    /// tree can be refreshed.
    /// </summary>
    public class PantoneLiveStandards : UserControl
    {
        private readonly PantoneLiveTreePanel pantoneLiveTreePanel1;
        private readonly ListView colorsListView;
        private readonly Button saveButton;
        private ColorBook m_selectedBook;
        private bool m_isDirty;

        public PantoneLiveStandards()
        {
            pantoneLiveTreePanel1 = new PantoneLiveTreePanel { Dock = DockStyle.Left, Width = 300 };
            pantoneLiveTreePanel1.SelectedNodeChanged += (s, e) => showSelectedBook();
            colorsListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            colorsListView.Columns.Add(MasterLocalizationList.ColorName, 220);
            colorsListView.Columns.Add("L*a*b*", 220);
            saveButton = new Button { Text = MasterLocalizationList.Save, AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            saveButton.Click += (s, e) => { SaveSelectedColorBook(); MakeNotDirty(); };
            var buttonBar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            buttonBar.Controls.Add(saveButton);
            Controls.Add(colorsListView);
            Controls.Add(pantoneLiveTreePanel1);
            Controls.Add(buttonBar);
            BooksToReload = new List<ColorBook>();
            updateControls();
        }

        public bool CanEdit { get; set; }

        /// <summary>
        /// The standards window's colour grid, when it shares it with this tab.
        /// </summary>
        public DataGridView InkGridView2 { get; set; }

        public bool StandardsWindowHasFocus { get; set; }

        /// <summary>
        /// Colour books saved by this tab since the list was last cleared.
        /// </summary>
        public List<ColorBook> BooksToReload { get; private set; }

        public bool IsDirtyBook { get { return m_isDirty && m_selectedBook != null; } }

        public string SelectedColorBookName { get { return m_selectedBook?.Name ?? string.Empty; } }

        /// <summary>
        /// Loads the palettes of the PantoneLIVE account into the tree.
        /// </summary>
        public void LoadData()
        {
            m_selectedBook = null;
            m_isDirty = false;
            colorsListView.Items.Clear();
            pantoneLiveTreePanel1.LoadPantoneLiveData();
            updateControls();
        }

        /// <summary>
        /// Editing follows the user's rights to edit standards.
        /// </summary>
        public void SetPermissionVariables()
        {
            CanEdit = UserUtils.CanEditStandardsBranch(ChromaDatabase.GlobalChromaDatabase.User);
            updateControls();
        }

        public void MakeNotDirty()
        {
            m_isDirty = false;
            updateControls();
        }

        /// <summary>
        /// Saves the chosen palette as a book of the database's PantoneLIVE library (replacing the
        /// saved copy of the same name).
        /// </summary>
        public void SaveSelectedColorBook()
        {
            if (m_selectedBook == null) return;
            ColorLibrary library = ChromaDatabase.GlobalChromaDatabase.FindPantoneLiveLibrary();
            if (library == null)
            {
                MessageBox.Show(TopLevelControl, ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }
            Cursor = Cursors.WaitCursor;
            ColorBook saved = (library.ColorBooks ?? new ColorBook[0]).FirstOrDefault(b => b != null && b.Name == m_selectedBook.Name);
            bool ok;
            if (saved != null)
            {
                m_selectedBook.Id = saved.Id;
                ok = ChromaDatabase.GlobalChromaDatabase.UpdateColorBook(m_selectedBook);
            }
            else
            {
                int id = ChromaDatabase.GlobalChromaDatabase.AddColorBook(library.Id, m_selectedBook);
                ok = id != -1;
                if (ok) m_selectedBook.Id = id;
            }
            Cursor = Cursors.Default;
            if (!ok)
            {
                MessageBox.Show(TopLevelControl, ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }
            if (!BooksToReload.Any(b => b.Id == m_selectedBook.Id))
                BooksToReload.Add(m_selectedBook);
        }

        /// <summary>
        /// Asks about an unsaved palette before the window closes; true lets the window close
        /// (StandardsWindow.prepareClose returns it as its own answer).
        /// </summary>
        public bool prepareClose()
        {
            if (!IsDirtyBook) return true;
            DialogResult result = MessageBox.Show(string.Format(MessageStrings.SaveBeforeExit, SelectedColorBookName), MessageStrings.MessageBoxWarningTag, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            if (result == DialogResult.Cancel) return false;
            if (result == DialogResult.Yes) SaveSelectedColorBook();
            MakeNotDirty();
            return true;
        }

        public void updateControls()
        {
            saveButton.Enabled = CanEdit && m_selectedBook != null;
        }

        private void showSelectedBook()
        {
            var branch = pantoneLiveTreePanel1.SelectedNode?.Tag as ColorBranchTreeNode;
            ColorBook book = branch?.CBook;
            if (book == null) return;
            m_selectedBook = book;
            colorsListView.BeginUpdate();
            colorsListView.Items.Clear();
            foreach (ColorObject color in book.Colors ?? new ColorObject[0])
            {
                if (color == null) continue;
                double[] lab = color.GetLab();
                string labText = lab == null ? string.Empty : string.Format("{0:F2} {1:F2} {2:F2}", lab[0], lab[1], lab[2]);
                colorsListView.Items.Add(new ListViewItem(new[] { color.Name, labText }) { Tag = color });
            }
            colorsListView.EndUpdate();

            // The palette is dirty when the database holds an older copy of it.
            ColorLibrary library = ChromaDatabase.GlobalChromaDatabase.FindPantoneLiveLibrary();
            ColorBook saved = library?.ColorBooks?.FirstOrDefault(b => b != null && b.Name == book.Name);
            m_isDirty = saved != null && !sameColors(saved, book);
            updateControls();
        }

        private static bool sameColors(ColorBook a, ColorBook b)
        {
            var an = (a.Colors ?? new ColorObject[0]).Where(c => c != null).Select(c => c.Name).OrderBy(n => n);
            var bn = (b.Colors ?? new ColorObject[0]).Where(c => c != null).Select(c => c.Name).OrderBy(n => n);
            return an.SequenceEqual(bn);
        }
    }
}
