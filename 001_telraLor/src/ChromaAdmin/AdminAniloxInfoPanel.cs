/*
 * Shows the anilox lookup tables from the global chroma database in a read-only grid and lets
 * users with edit rights add, edit or delete them through a dialog. LoadFromDatabase clears and
 * refills the grid, putting each table object in the fifth cell of its row so the handlers can
 * read it back; it runs again whenever the database's user changes. Add, edit and delete each
 * write to the database, reload every row, then select and scroll to the affected row. The context
 * menu items and a double-click call the same button handlers, and updateControls ties their
 * enabled state to edit rights and selection.
 */
using telraLor.Properties;
using telraLor.Strings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.Vision.Data;
using PelvaNix;

namespace telraLor.ChromaAdmin
{
	public partial class AdminAniloxInfoPanel : UserControl
	{
		/// <summary>
		/// Column positions, in the same order as the values passed to Rows.Add in
		/// LoadFromDatabase.
		/// </summary>
		const int Column_Name = 0;
		const int Column_InkSys = 1;
		const int Column_Substrate = 2;
		const int Column_Groups = 3;
		const int Column_LutObj = 4;

		/// <summary>
		/// Stays true until LoadFromDatabase checks the user's rights; updateControls reads it to
		/// enable Add, Edit and Delete.
		/// </summary>
		bool m_canEdit = true;

		public AdminAniloxInfoPanel()
		{
			InitializeComponent();

			aniloxGridView.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI Semibold", 9);
			aniloxGridView.CellDoubleClick += aniloxGridView_CellDoubleClick;
			aniloxGridView.SelectionChanged += aniloxGridView_SelectionChanged;
			aniloxGridView.CellPainting += AniloxGridView_CellPainting;
			buttonBar.Paint += ButtonBar_Paint;
			// A user change reloads the grid, so both the rows and the edit rights follow the new
			// user.
			ChromaDatabase.GlobalChromaDatabase.UserChanged += GlobalChromaDatabase_UserChanged;
			// Before any load there is no selection, so only Add and its menu item start out
			// enabled.
			updateControls();
		}

		private void GlobalChromaDatabase_UserChanged(object sender, EventArgs e)
		{
			LoadFromDatabase(ChromaDatabase.GlobalChromaDatabase);
		}

		private void AniloxGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			// Handled stops the grid's own drawing, so the default parts are painted here first
			// and a one-pixel line is added along the cell's bottom edge, since the designer turns
			// cell borders off.
			e.Handled = true;
			e.Paint(e.ClipBounds, e.PaintParts);

			Point start = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
			Point end = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
			e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, start, end);

			// Hooking this up to the column header row proved too difficult, so manually
			// drawing the left border's first column helps close the outline.
			if (e.RowIndex == -1 && e.ColumnIndex > 0)
			{
				start = new Point(e.CellBounds.Left, e.CellBounds.Top);
				end = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
				e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, start, end);
			}
		}

		private void ButtonBar_Paint(object sender, PaintEventArgs e)
		{
			// Draws a line across the top edge of the bar to separate it from the grid above.
			Panel bar = sender as Panel;
			Point start = new Point(0, 0);
			Point end = new Point(bar.Width - 1, 0);
			e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, start, end);
		}

		private void aniloxGridView_SelectionChanged(object sender, EventArgs e)
		{
			updateControls();
		}

		void aniloxGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// The Edit button is enabled only for an editing user with a selected row, so a
			// double-click follows the same rule; row -1 is the header row.
			if (!aniloxEditButton.Enabled) return;

			if (e.RowIndex != -1)
			{
				this.aniloxGridView.Rows[e.RowIndex].Selected = true;
				this.aniloxEditButton_Click(this.aniloxEditButton, new EventArgs());
			}
		}


		/// <summary>
		/// Always returns true; a null result from the database leaves the grid empty. A group id
		/// with no matching group yields null, which String.Join writes as an empty entry, as in
		/// "A, , B".
		/// </summary>
		public bool LoadFromDatabase(ChromaDatabase dbase)
		{
			m_canEdit = UserUtils.CanEditAdminAniloxInfo(dbase.User);
			viewOnlyLabel.Visible = !m_canEdit;

			aniloxGridView.Rows.Clear();

			AniloxLookupTable[] aniloxTables = dbase.SelectAniloxLookupTables();
			if (aniloxTables != null)
			{
				foreach (AniloxLookupTable table in aniloxTables)
				{
					aniloxGridView.Rows.Add(
						table.Name,
						table.InkSystem,
						table.Substrate,
                        String.Join(", ",
                            table.GroupIds
                                .Select(gid => ChromaDatabase.GlobalChromaDatabase.Groups.FirstOrDefault(g => g.Id == gid)?.Name)
                        ),
                        table
                    );
				}
			}

			updateControls();

			return true;
		}

		List<string> LutNames
		{
			get
			{
				// A new list is built on each call, so callers may change it; the edit handler
				// removes the current row's name from it.
				List<string> list = new List<string>();
				for (int i = 0; i < aniloxGridView.RowCount; i++)
					list.Add(aniloxGridView[0, i].Value as string);
				return list;
			}
		}

		void aniloxAddButton_Click(object sender, EventArgs e)
		{
			AdminAniloxInfoDlg dlg = new AdminAniloxInfoDlg();
			dlg.ExistingNames = LutNames;
			dlg.LoadFromDatabase(ChromaDatabase.GlobalChromaDatabase);
			if (dlg.ShowDialog(this.TopLevelControl) == DialogResult.OK)
			{
				Cursor = Cursors.WaitCursor;
				int newId = ChromaDatabase.GlobalChromaDatabase.AddAniloxLookupTable(dlg.LUT);
				Cursor = Cursors.Default;
				// AddAniloxLookupTable returns the new table's Id, or -1 on failure, in which case
				// LastError is shown.
				if (newId != -1)
				{
					LoadFromDatabase(ChromaDatabase.GlobalChromaDatabase);
					// The reload rebuilds every row, so the new table is found again by Id and not
					// by its old position. Mono keeps the reloaded first row selected beside it, so
					// the selection is cleared first (as after Edit and Delete).
					int scrollToRow = rowIndexFromLUTId(newId);
					if (scrollToRow != -1)
					{
						aniloxGridView.ClearSelection();
						aniloxGridView.Rows[scrollToRow].Selected = true;
						aniloxGridView.FirstDisplayedScrollingRowIndex = scrollToRow;
					}
				}
				else
				{
					MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
				}
			}
		}

		int rowIndexFromLUTId(int Id)
		{
			// Scans every row's fifth cell for the table with this Id; returns -1 when no row
			// holds it.
			for (int row = 0; row < aniloxGridView.Rows.Count; row++)
			{
				AniloxLookupTable t = aniloxGridView[4, row].Value as AniloxLookupTable;
				if (t.Id == Id)
					return row;
			}
			return -1;
		}

		void aniloxDelButton_Click(object sender, EventArgs e)
		{
			DialogResult dlg_result = MessageBox.Show(MessageBoxStrings.DeleteAniloxLUT, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
			if (dlg_result == DialogResult.OK)
			{
				// Only one row can be selected, since MultiSelect is off, and the button is
				// enabled only while a row is selected.
				int select = aniloxGridView.SelectedRows[0].Index;
				AniloxLookupTable toDelete = (AniloxLookupTable)aniloxGridView[4, select].Value;

				Cursor = Cursors.WaitCursor;
				bool result = ChromaDatabase.GlobalChromaDatabase.DeleteAniloxLookupTable(toDelete);
				Cursor = Cursors.Default;

				if (result)
				{
					LoadFromDatabase(ChromaDatabase.GlobalChromaDatabase);
					// Keeps the same position, or the new last row when the last row was deleted:
					// deleting row 4 of 5 leaves 4 rows, and Min(4, 3) gives 3. An empty grid
					// gives -1 and skips selection.
					select = Math.Min(select, aniloxGridView.RowCount - 1);
					if (select >= 0)
					{
						aniloxGridView.ClearSelection();
						aniloxGridView.Rows[select].Selected = true;
						aniloxGridView.FirstDisplayedScrollingRowIndex = select;
					}
					// Runs again because the selection was changed after the reload's own update.
					updateControls();
				}
				else
				{
					MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
				}
			}

		}

		void aniloxEditButton_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;

			AdminAniloxInfoDlg dlg = new AdminAniloxInfoDlg();
			dlg.LoadFromDatabase(ChromaDatabase.GlobalChromaDatabase);
			int selectedRow = aniloxGridView.SelectedRows[0].Index;
			dlg.LUT = (AniloxLookupTable)aniloxGridView[4, selectedRow].Value;
			List<string> names = LutNames;
			// Leaves the table's own name out of the list given to the dialog, so only the other
			// tables' names are passed.
			names.Remove(aniloxGridView[0, selectedRow].Value as string);
			dlg.ExistingNames = names;
            Cursor = Cursors.Default;

			if (dlg.ShowDialog(this.TopLevelControl) == DialogResult.OK)
			{
				Cursor = Cursors.WaitCursor;
				bool result = ChromaDatabase.GlobalChromaDatabase.UpdateAniloxLookupTable(dlg.LUT);
				Cursor = Cursors.Default;
				if (result)
				{
					LoadFromDatabase(ChromaDatabase.GlobalChromaDatabase);
					// The reload rebuilds every row, so the edited table is found again by its Id.
					int scrollToRow = rowIndexFromLUTId(dlg.LUT.Id);
					if (scrollToRow != -1)
					{
						aniloxGridView.ClearSelection();
						aniloxGridView.Rows[scrollToRow].Selected = true;
						aniloxGridView.FirstDisplayedScrollingRowIndex = scrollToRow;
					}
                }
				else
				{
					MessageBox.Show(this.TopLevelControl, ChromaDatabase.GlobalChromaDatabase.LastError);
				}
			}
		}

		void updateControls()
		{
			aniloxAddButton.Enabled = m_canEdit;
			// Edit and Delete both read SelectedRows[0], so they need a selected row.
			aniloxEditButton.Enabled = m_canEdit && aniloxGridView.SelectedRows.Count > 0;
			aniloxDelButton.Enabled = m_canEdit && aniloxGridView.SelectedRows.Count > 0;
			newMenuItem.Enabled = aniloxAddButton.Enabled;
			editMenuItem.Enabled = aniloxEditButton.Enabled;
			delMenuItem.Enabled = aniloxDelButton.Enabled;
			// The label shows the localized total text followed by the row count, for example the
			// text and then 12 for 12 tables.
			totalAnilox.Text = string.Format("{0:S} {1:D}", MasterLocalizationList.TotalWithColon, aniloxGridView.RowCount);

		}

		private void newMenuItem_Click(object sender, EventArgs e)
		{
			aniloxAddButton_Click(aniloxAddButton, new EventArgs());
		}

		private void delMenuItem_Click(object sender, EventArgs e)
		{
			aniloxDelButton_Click(aniloxDelButton, new EventArgs());
		}

		private void editMenuItem_Click(object sender, EventArgs e)
		{
			aniloxEditButton_Click(aniloxEditButton, new EventArgs());
		}

	}
}
