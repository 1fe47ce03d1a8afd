using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Common layout of the Admin list tabs, as in the anilox panel: a grid with one row per
    /// object (the object itself kept in the row's Tag), and New / Edit / Delete buttons under it
    /// with the total. Users without edit rights see the list only. The concrete panels say how a
    /// row is shown and which ChromaDatabase calls add, change and delete the object, and reload
    /// their list from the database after each change.
    /// </summary>
    public abstract class AdminListPanel : UserControl
    {
        protected readonly DataGridView gridView;
        protected readonly Panel buttonBar;
        protected readonly Button addButton;
        protected readonly Button editButton;
        protected readonly Button delButton;
        protected readonly Label totalLabel;
        protected readonly Label viewOnlyLabel;

        /// <summary>
        /// Starts true, so New is enabled until the first load checks the user's rights.
        /// </summary>
        protected bool m_canEdit = true;

        protected AdminListPanel(params string[] columnHeaders)
        {
            gridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                ReadOnly = true,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = Color.FromArgb(250, 250, 250),
                BorderStyle = BorderStyle.None
            };
            gridView.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI Semibold", 9);
            foreach (string header in columnHeaders)
                gridView.Columns.Add(header, header);
            gridView.SelectionChanged += (s, e) => updateControls();
            gridView.CellDoubleClick += gridView_CellDoubleClick;

            addButton = createButton("New", addButton_Click);
            editButton = createButton(StringConstants.Edit, editButton_Click);
            delButton = createButton("Delete", delButton_Click);
            totalLabel = new Label { AutoSize = true, Dock = DockStyle.Right, TextAlign = ContentAlignment.MiddleRight };
            viewOnlyLabel = new Label { AutoSize = true, Dock = DockStyle.Right, ForeColor = Color.Gray, Text = StringConstants.ViewOnly, Visible = false };

            buttonBar = new Panel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(4) };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            buttons.Controls.AddRange(new Control[] { addButton, editButton, delButton });
            buttonBar.Controls.Add(buttons);
            buttonBar.Controls.Add(viewOnlyLabel);
            buttonBar.Controls.Add(totalLabel);

            Controls.Add(gridView);
            Controls.Add(buttonBar);
            BackColor = Color.FromArgb(250, 250, 250);
            updateControls();
        }

        private Button createButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Fills the grid, one row per item, and keeps the item in the row's Tag.
        /// </summary>
        protected void loadRows<T>(IEnumerable<T> items, Func<T, object[]> cells)
        {
            gridView.Rows.Clear();
            if (items != null)
            {
                foreach (T item in items)
                {
                    if (item == null) continue;
                    int row = gridView.Rows.Add(cells(item));
                    gridView.Rows[row].Tag = item;
                }
            }
            updateControls();
        }

        protected object SelectedItem
        {
            get { return gridView.SelectedRows.Count > 0 ? gridView.SelectedRows[0].Tag : null; }
        }

        /// <summary>
        /// Names of the listed objects (first column), for dialogs that refuse a duplicate name.
        /// </summary>
        protected List<string> ListedNames
        {
            get
            {
                var names = new List<string>();
                foreach (DataGridViewRow row in gridView.Rows)
                    names.Add(row.Cells[0].Value as string);
                return names;
            }
        }

        /// <summary>
        /// Asks for a new object and stores it; true when it was added.
        /// </summary>
        protected abstract bool addItem();

        /// <summary>
        /// Lets the user change the object and stores it; true when it was changed.
        /// </summary>
        protected abstract bool editItem(object item);

        /// <summary>
        /// Deletes the object from the database; true on success.
        /// </summary>
        protected abstract bool deleteItem(object item);

        /// <summary>
        /// Reads the list again from the database.
        /// </summary>
        protected abstract void reloadFromDatabase();

        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-click follows the edit button, so view-only users cannot open the editor.
            if (!editButton.Enabled || e.RowIndex < 0) return;
            gridView.Rows[e.RowIndex].Selected = true;
            editButton_Click(editButton, EventArgs.Empty);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            if (addItem())
                reloadFromDatabase();
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            object item = SelectedItem;
            if (item != null && editItem(item))
                reloadFromDatabase();
        }

        private void delButton_Click(object sender, EventArgs e)
        {
            object item = SelectedItem;
            if (item == null)
                return;
            if (MessageBox.Show(TopLevelControl, MasterLocalizationList.AreYouSureContinue, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                return;

            int select = gridView.SelectedRows[0].Index;
            Cursor = Cursors.WaitCursor;
            bool result = deleteItem(item);
            Cursor = Cursors.Default;
            if (!result)
            {
                showLastError();
                return;
            }
            reloadFromDatabase();
            // The selection stays at the same place, or on the new last row. Mono keeps the
            // reloaded first row selected beside it (MultiSelect off or not), so it is cleared.
            select = Math.Min(select, gridView.RowCount - 1);
            gridView.ClearSelection();
            if (select >= 0)
                gridView.Rows[select].Selected = true;
        }

        /// <summary>
        /// Shows the database's last error, when it has one.
        /// </summary>
        protected void showLastError()
        {
            string error = ChromaDatabase.GlobalChromaDatabase.LastError;
            MessageBox.Show(TopLevelControl, string.IsNullOrEmpty(error) ? ChromaDatabase.ERROR_MESSAGE : error);
        }

        /// <summary>
        /// Runs a database call with the wait cursor and shows the last error when it fails.
        /// </summary>
        protected bool store(Func<bool> call)
        {
            Cursor = Cursors.WaitCursor;
            bool result = call();
            Cursor = Cursors.Default;
            if (!result)
                showLastError();
            return result;
        }

        protected void updateControls()
        {
            viewOnlyLabel.Visible = !m_canEdit;
            addButton.Enabled = m_canEdit;
            // Edit and delete act on the selected row, so they stay disabled without one.
            editButton.Enabled = m_canEdit && gridView.SelectedRows.Count > 0;
            delButton.Enabled = m_canEdit && gridView.SelectedRows.Count > 0;
            totalLabel.Text = string.Format("{0} {1}", MasterLocalizationList.TotalWithColon, gridView.RowCount);
        }
    }
}
