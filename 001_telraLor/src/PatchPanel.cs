/*
 * Shows a scrollable grid of PatchControl children, each holding an optional Patch, and lets the
 * grid be grown, shrunk, inserted into, removed from, mirrored and repeated through a context
 * menu, drag-and-drop and public methods. The grid is modelled by m_gridCells, a list of
 * row/column cells pointing at the child controls. NumRows and NumColumns create or destroy those
 * controls, while most edits only move Patch values between existing controls. After content
 * changes, updatePatchSizes recomputes each control's pixel size, then refreshes the row and
 * column number labels, the scroll extent and every control's location, in that order. Summary
 * counters read the same cells to report totals, distinct solid inks and empty cells inside rows.
 */
using Zalterix.Object;
using System.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using telraLor.Strings;

namespace telraLor
{
	/// <summary>
	/// The code adds two kinds of child controls: patch cells, recognised by their Name, and number
	/// captions, recognised by being Labels; refreshLabels and the sort helpers rely on this split.
	/// </summary>
	public class PatchPanel : UserControl
	{
		/// <summary>
		/// Raised after grid dimensions or patch contents change; handlers run inside the changing
		/// call, so they already see the updated grid.
		/// </summary>
		public event EventHandler LayoutChanged;

		/// <summary>
		/// These limits only decide whether the add and insert menu items are enabled; they do not
		/// bound NumRows, NumColumns or the repeat methods. Both start at 1, so those items stay
		/// disabled until a caller raises the limits, and a new limit shows the next time the menu
		/// state is refreshed.
		/// </summary>
		public int MaxRows { set { m_maxRows = value; } }
		public int MaxColumns { set { m_maxColumns = value; } }

		/// <summary>
		/// Blank border in pixels before the first row and column; it also sets the width of the
		/// row-number labels. Setting it moves nothing until the next layout update.
		/// </summary>
		public Size MarginSize
		{
			get { return m_marginSize; }
			set { m_marginSize = value; }
		}

		public int NumColumns
		{
			get { return m_columns; }
			set { setNumColumns(value); }
		}

        /// <summary>
        /// Adds or deletes whole columns of cells so that every row has the given number of cells.
        /// Growing an empty grid first makes one row, so setting 3 on a 0x0 grid gives 1x3;
        /// shrinking to 0 also sets rows to 0, so the grid is either empty or at least 1x1. New
        /// cells are added row by row, left to right, because each new cell's X comes from the
        /// widths of cells already to its left.
        /// </summary>
        private void setNumColumns(int columns)
        {
            if (columns > m_columns)
            {
                if (m_rows == 0)
                    m_rows = 1;
                    
                for (int r = 0; r < m_rows; r++)
                {
                    for (int i = m_columns; i < columns; i++)
                    {
                        addEmptyPatchAtRowColumn(r, i);
                    }
                }
            }
            else
            {
                // Removes from the rightmost column inward; when Find has no match it yields a
                // default GridCell whose patch is null, and the null check skips it.
                for (int r = 0; r < m_rows; r++)
                {
                    for (int i = m_columns - 1; i >= columns; i--)
                    {
                        GridCell? gridCell = m_gridCells.Find(g => g.loc.row == r && g.loc.column == i);
                        if (gridCell != null && gridCell.Value.patch != null)
                        {
                            // The control leaves the panel and its cell leaves the model together,
                            // so the two stay in step.
                            Controls.Remove(gridCell.Value.patch);
                            m_gridCells.Remove(gridCell.Value);
                        }
                    }
                }
                
                if (columns == 0)
                    m_rows = 0;
            }

            // Stored only after the loops, because both loops use the old count as their starting
            // index.
            m_columns = columns;
            // Scroll extent, number labels and menu states all depend on the new count, so they
            // are refreshed after it is stored.
            adjustScrollMinSize();
            refreshLabels();
            updateContextMenu();

			if (LayoutChanged != null)
				LayoutChanged(this, new EventArgs());
		}

		public int NumRows
		{
			get { return m_rows; }
			set { setNumRows(value); }
		}

		/// <summary>
		/// Row counterpart of setNumColumns: growing an empty grid first makes one column, and
		/// shrinking to 0 rows also clears the columns. New cells are added column by column, so
		/// when a cell is placed, the cells to its left in the same row already exist and their
		/// widths can be summed.
		/// </summary>
		private void setNumRows(int rows)
		{
			if (rows > m_rows)
			{
				if (m_columns == 0)
					m_columns = 1;
					
				for (int c = 0; c < m_columns; c++)
				{
					for (int r = m_rows; r < rows; r++)
					{
						addEmptyPatchAtRowColumn(r, c);
					}
				}
			}
			else
			{
				for (int c = 0; c < m_columns; c++)
				{
					for (int r = m_rows - 1; r >= rows; r--)
					{
						GridCell? gridCell = m_gridCells.Find(g => g.loc.row == r && g.loc.column == c);
						if (gridCell != null && gridCell.Value.patch != null)
						{
							Controls.Remove(gridCell.Value.patch);
							m_gridCells.Remove(gridCell.Value);
						}
					}
				}
				
				if (rows == 0)
					m_columns = 0;
			}

			m_rows = rows;
			refreshLabels();
			updateContextMenu();

			if (LayoutChanged != null)
				LayoutChanged(this, new EventArgs());
		}

		private void adjustScrollMinSize()
		{
			var size = calcMinSize();
			AutoScrollMinSize = size;
		}

		/// <summary>
		/// Read only by refreshLabels, which returns at once when this is false.
		/// </summary>
		public bool ShowLabels
		{
			get { return m_showLabels; }
			set { m_showLabels = value; }
		}

		/// <summary>
		/// Nominal pixel size of every cell; new cells start at this size, and setting it re-sizes
		/// and re-places all existing cells through updatePatchSizes.
		/// </summary>
		public Size PatchSize
		{
			get { return m_patchSize; }
			set 
			{ 
				m_patchSize = value;
                this.updatePatchSizes();
			}
		}

		/// <summary>
		/// Physical size matching PatchSize; together they give PixelsPerMM, and updatePatchSizes
		/// writes this size back into each held Patch, with width taken from it only for non-spacer
		/// patches.
		/// </summary>
		public SizeF PatchSize_mm { get; set; }

        /// <summary>
        /// Extra pixel gap, added between rows and, in calcPatchLocationFromRowColumn, for each
        /// column to the left after the first.
        /// </summary>
        public Size PatchSpacing { get; set; }

        /// <summary>
        /// The control whose patch is being dragged; because the setter is public, it may also be a
        /// PatchControl outside this panel.
        /// </summary>
        PatchControl m_draggingPatch = null;
		public PatchControl DraggingPatch
		{
			get { return m_draggingPatch; }
			set 
			{ 
				// Subscribing to the control's MouseUp lets a drag started on a control outside
				// this panel still end in draggingPatch_MouseUp. Cells made here are also
				// subscribed in addEmptyPatchAtRowColumn, and the handler returns early once
				// DraggingPatch has been cleared.
				m_draggingPatch = value;
				if (value != null)
				{
					m_draggingPatch.MouseUp += new MouseEventHandler(draggingPatch_MouseUp);
				}
			}
		}

		Size m_marginSize = new Size(20, 20);
		Size m_patchSize = new Size(24, 24);
        /// <summary>
        /// Pixels per millimetre on each axis, e.g. 24 px over 6 mm gives 4; the int pixel size is
        /// divided by a float, so the result keeps its fraction.
        /// </summary>
        SizeF PixelsPerMM { get { return new SizeF(PatchSize.Width / PatchSize_mm.Width, PatchSize.Height / PatchSize_mm.Height); } }
		bool m_showLabels = true;
		/// <summary>
		/// Current grid size; the setters keep both zero or both nonzero, and 0x0 means there are
		/// no cells.
		/// </summary>
		int m_columns = 0;
		int m_rows = 0;
		int m_maxRows = 1;
		int m_maxColumns = 1;

		/// <summary>
		/// Row and column index of a cell; Equals compares both fields and is what movePatch uses
		/// to find the drop target.
		/// </summary>
		struct GridLoc
		{
			public int row;
			public int column;

			public GridLoc(int inRow, int inColumn)
			{
				row = inRow;
				column = inColumn;
			}

			public bool Equals(GridLoc inLoc)
			{
				return (row == inLoc.row && column == inLoc.column);
			}
		}

		/// <summary>
		/// Links a grid position to the PatchControl placed there. Being a struct, a GridCell taken
		/// from m_gridCells is a copy; only the referenced control, not the stored cell, can be
		/// changed through it.
		/// </summary>
		struct GridCell
		{
			public GridLoc loc;
			public PatchControl patch;

			public GridCell(int inRow, int inColumn, PatchControl inPatch)
			{
				loc = new GridLoc(inRow, inColumn);
				patch = inPatch;
			}

			/// <summary>
			/// Hit test in panel client coordinates with inclusive edges. Cells in a row advance by
			/// width minus one when PatchSpacing is zero, so a point on a shared edge matches two
			/// cells, and List.Find returns the one listed first.
			/// </summary>
			public bool ContainsPt(Point loc)
			{
				if (loc.X < patch.Left)
					return false;
				else if (loc.X > patch.Right)
					return false;
				else if (loc.Y < patch.Top)
					return false;
				else if (loc.Y > patch.Bottom)
					return false;

				return true;
			}

			/// <summary>
			/// Identifies a cell by comparing Tag strings rather than references; cells made in
			/// addEmptyPatchAtRowColumn each carry a fresh GUID string, so their tags pick out
			/// exactly one cell.
			/// </summary>
			public bool ContainsPatch(PatchControl inPatch)
			{
				// There could be a scenario where the patch being tested has no tag assigned to it. We must
				// check for that before doing the comparison.
				if ((inPatch.Tag != null) && (patch.Tag != null))
				{
					string lhsTag = inPatch.Tag as string;
					string rhsTag = patch.Tag as string;
					return lhsTag == rhsTag;
				}
				else
					return false;
			}
		}

		/// <summary>
		/// The grid model, with one entry per cell, appended as cells are created. The row and
		/// column helpers return cells in this list order and callers index the result by column or
		/// row, so they rely on each row's and column's cells appearing in index order.
		/// </summary>
		List<GridCell> m_gridCells;
		ContextMenuStrip m_patchMenu;
        Point m_lastMouseDownGridLoc;
        /// <summary>
        /// Patch cells are recognised by this Name in the drag handler, calcFilledPatchCount and
        /// the sort helper.
        /// </summary>
        private const string PatchControlName = "PatchControl";
        
		/// <summary>
		/// Menu captions double as command identifiers: m_patchMenu_ItemClicked compares the
		/// clicked item's Text against these strings.
		/// </summary>
		string ADD_ROW = StringConstants.AddRow;
        string ADD_COLUMN = StringConstants.AddColumn;
        string ADD_PATCH = StringConstants.AddPatch;
        string INSERT_ROW = StringConstants.InsertRow;
        string INSERT_COLUMN = StringConstants.InsertColumn;
        string INSERT_PATCH = StringConstants.InsertPatch;
        string REMOVE_ROW = StringConstants.RemoveRow;
        string REMOVE_COLUMN = StringConstants.RemoveColumn;
        string REMOVE_PATCH = StringConstants.RemovePatch;

        /// <summary>
        /// Setting NumColumns to the initial 0 runs setNumColumns on an empty grid, which builds
        /// the context menu and sets its item states before any cell exists. Mouse-move tracking
        /// and the panel's own menu are attached later, in Load.
        /// </summary>
        public PatchPanel()
		{
			InitializeComponent();
			m_gridCells = new List<GridCell>();
            NumColumns = m_columns;

			Load += new EventHandler(PatchPanel_Load);
		}

		/// <summary>
		/// Item indices follow the insertion order in the contextMenu getter: the first three items
		/// act on columns, the last three on rows. Remove stays enabled only while more than one
		/// column or row remains, so the menu cannot empty the grid.
		/// </summary>
		private void updateContextMenu() 
		{
			// Only a minimum 1x1 set of patches is enforced while their maximum limits in quantity are still
			// governed by MaxRows and MaxColumns.
			contextMenu.Items[0].Enabled = (NumColumns < m_maxColumns);
			contextMenu.Items[1].Enabled = (NumColumns < m_maxColumns);
			contextMenu.Items[2].Enabled = (NumColumns > 1);

			contextMenu.Items[3].Enabled = (NumRows < m_maxRows);
			contextMenu.Items[4].Enabled = (NumRows < m_maxRows);
			contextMenu.Items[5].Enabled = (NumRows > 1);

            // The wording switches on NumRows, so a single-row grid reads as a strip of patches,
            // e.g. a 1x4 grid shows ADD_PATCH instead of ADD_COLUMN; the click handler accepts
            // either wording.
            contextMenu.Items[0].Text = NumRows > 1 ? ADD_COLUMN : ADD_PATCH;
            contextMenu.Items[1].Text = NumRows > 1 ? INSERT_COLUMN : INSERT_PATCH;
            contextMenu.Items[2].Text = NumRows > 1 ? REMOVE_COLUMN : REMOVE_PATCH;
		}

		/// <summary>
		/// Created on first use and then shared by the panel and every cell, so one ItemClicked
		/// handler serves them all and SourceControl tells which cell was right-clicked.
		/// </summary>
		private ContextMenuStrip contextMenu
		{
			get
			{
				if (m_patchMenu == null)
				{
					m_patchMenu = new ContextMenuStrip();
					m_patchMenu.Items.Add(ADD_PATCH);
					m_patchMenu.Items.Add(INSERT_PATCH);
					m_patchMenu.Items.Add(REMOVE_PATCH);
					m_patchMenu.Items.Add(ADD_ROW);
					m_patchMenu.Items.Add(INSERT_ROW);
					m_patchMenu.Items.Add(REMOVE_ROW);
					
					m_patchMenu.ItemClicked += new ToolStripItemClickedEventHandler(m_patchMenu_ItemClicked);
				}

				return m_patchMenu;
			}
		}

		/// <summary>
		/// Drags over the panel background are tracked from here on; cells get the same handler
		/// when they are created.
		/// </summary>
		void PatchPanel_Load(object sender, EventArgs e)
		{
			MouseMove += new MouseEventHandler(PatchPanel_MouseMove);
			ContextMenuStrip = contextMenu;
		}

        /// <summary>
        /// Minimum scroll extent: margins on both sides plus each column's or row's nominal size
        /// minus the one shared pixel, e.g. margin 20 and 24-px patches over 5 columns give 40 + 23
        /// * 5 = 155.
        /// </summary>
        private Size calcMinSize()
        {
            Size m = new Size();

            // The height & width that the columns and rows need to take up
            m.Width = (2 * m_marginSize.Width) + ((m_patchSize.Width - 1) * m_columns);
            m.Height = (2 * m_marginSize.Height) + ((m_patchSize.Height - 1) * m_rows);

            return m;
        }

		/// <summary>
		/// Ends a left-button drag. The location arrives relative to the control where the drag
		/// began, which keeps the mouse until release, so it is converted through screen
		/// coordinates into this panel's client space before cells are hit-tested.
		/// </summary>
		private void draggingPatch_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

            if (DraggingPatch == null)
                return;

            Control s = (System.Windows.Forms.Control)sender;
            Point mouseLoc = s.PointToScreen(e.Location);
            mouseLoc = PointToClient(mouseLoc);

			// Dropping on a cell moves or copies the patch there; dropping on open panel area adds
			// a column and uses its bottom cell; dropping outside the panel only ends the drag.
			GridCell? gridCell = m_gridCells.Find(g => g.ContainsPt(mouseLoc));
			if (gridCell != null && gridCell.Value.patch != null)
            {
				bool indexedPatchExists = patchAlreadyExists(DraggingPatch.Patch);
                movePatch(DraggingPatch, gridCell.Value.loc);
                Refresh();
            }
            else if (ClientRectangle.Contains(mouseLoc))
            {
                NumColumns = NumColumns + 1;
                // Targets the new column's cell in the last row, e.g. a 2x3 grid grows to 2x4 and
                // the patch lands at row 1, column 3.
                GridLoc loc = new GridLoc(NumRows - 1, NumColumns - 1);
                movePatch(DraggingPatch, loc);
                Refresh();
            }

			// Clearing the drag state here makes any further MouseUp calls for the same release
			// return early.
			DraggingPatch = null;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Walks the sorted cells backwards over the trailing run of empty cells and returns the
		/// first cell of that run, or null when the last cell is filled. E.g. sorted [A, empty, B,
		/// empty, empty] gives the cell at index 3; the gap at index 1 is not reused.
		/// </summary>
		private PatchControl findNextPatchToFill()
		{
			PatchControl nextPatchToFill = null;
			PatchControl[] sortedControls = GetPatchControls();

			for (int i = sortedControls.Length - 1; i >= 0; i--)
			{
				if (isPatchEmpty(sortedControls[i]))
					nextPatchToFill = sortedControls[i];
				else
					break;
			}

			return nextPatchToFill;
		}
        
        /// <summary>
        /// Scans at most m_columns cells in sorted order and stops at the first one whose right
        /// edge passes the panel's right bounds edge. It returns the last cell seen before that
        /// point other than exceptThisPatch, or null if none qualifies.
        /// </summary>
        private PatchControl findLastVisiblePatch(PatchControl exceptThisPatch)
        {
            PatchControl foundPatch = null;
            PatchControl[] sortedControls = GetPatchControls();

            int sortedCount = Math.Min(sortedControls.Length, m_columns);
            Rectangle visibleRect = new Rectangle(Bounds.Location, Bounds.Size);

            for (var i = 0; i < sortedCount; i++)
            {
                Rectangle visiblePatchRect = new Rectangle(sortedControls[i].Bounds.Location, sortedControls[i].Bounds.Size);
                if (visiblePatchRect.Right > visibleRect.Right)
                    break;
                else if (!sortedControls[i].Equals(exceptThisPatch))
                    foundPatch = sortedControls[i];
            }

            return foundPatch;
        }

		/// <summary>
		/// With no match, List.Find yields a default GridCell whose patch is null, so the result is
		/// null in that case too.
		/// </summary>
		private PatchControl findPatchAtRowColumn(int row, int column)
		{
			GridCell? gridCell = m_gridCells.Find(g => g.loc.row == row && g.loc.column == column);
			if (gridCell != null)
				return gridCell.Value.patch;
			else
				return null;
		}


		/// <summary>
		/// Puts a patch in the first cell of the trailing empty run. If the grid ends in a filled
		/// cell, one column is added to every row and the search repeats. Returns false only when
		/// no empty trailing cell is found even then.
		/// </summary>
		public bool fillNextEmptyPatch(Patch inPatch)
		{
			bool isPatchFilled = false;

			PatchControl nextPatchToFill = findNextPatchToFill();

			// if there's no room to add a patch, that means we've hit the end, so allocate another column
			if (nextPatchToFill == null)
			{
				NumColumns += 1;
				nextPatchToFill = findNextPatchToFill();
			}

			if (nextPatchToFill != null)
			{
				bool indexedPatchExists = patchAlreadyExists(inPatch);

				// Sizes and locations are refreshed because a spacer patch changes the width of
				// its cell.
				nextPatchToFill.Patch = inPatch;
				isPatchFilled = true;
				updatePatchSizes();

				if (LayoutChanged != null)
					LayoutChanged(this, new EventArgs());
			}

			return isPatchFilled;
		}

        /// <summary>
        /// Scans every PatchControl child and compares its patch using the given patch's Equals; a
        /// null patch never counts as present.
        /// </summary>
        private bool patchAlreadyExists(Patch inPatch)
        {
            if (inPatch == null)
                return false;

            for (var i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is PatchControl)
                {
                    var patchControl = (PatchControl)Controls[i];
                    if (inPatch.Equals(patchControl.Patch))
                        return true;
                }
            }

            return false;
        }
    
		/// <summary>
		/// Creates one empty cell at a grid position: a control fixed at PatchSize, tagged with a
		/// new GUID string that findRowColumnFromPatch later uses to find it, sharing the panel's
		/// menu and wired to the drag, double-click and mouse-down handlers. The location is
		/// computed before the cell joins m_gridCells, so it depends only on cells already to its
		/// left in the same row.
		/// </summary>
		private void addEmptyPatchAtRowColumn(int row, int column)
		{
			PatchControl patch = new PatchControl();
			patch.Tag = Guid.NewGuid().ToString();
			patch.MinimumSize = PatchSize;
			patch.MaximumSize = PatchSize;
			patch.Size = PatchSize;
			patch.NominalSize = PatchSize;
			patch.Location = calcPatchLocationFromRowColumn(row, column);
			patch.Pressable = false;
			patch.DoubleClick += new EventHandler(Patch_DoubleClick);
			patch.ContextMenuStrip = contextMenu;
			patch.Pressable = true;
			patch.MouseDown += new MouseEventHandler(Patch_MouseDown);
			patch.MouseMove += new MouseEventHandler(PatchPanel_MouseMove);
			patch.MouseUp += new MouseEventHandler(draggingPatch_MouseUp);
			patch.Patch = null;
			patch.BorderStyle = BorderStyle.None;
            patch.Cursor = Cursors.SizeAll;

			Controls.Add(patch);
			m_gridCells.Add(new GridCell(row, column, patch));
		}

        void Patch_MouseDown(object sender, MouseEventArgs e)
        {
            PatchControl patch = sender as PatchControl;
            m_lastMouseDownGridLoc = patch.Location;
        }

		/// <summary>
		/// Keeps one Label per row and per column: row numbers in the left margin beside each row,
		/// column numbers under the bottom row. First it adds or removes Labels until their count
		/// is rows plus columns; then, in Controls order, the first m_rows labels become row labels
		/// and the rest column labels. E.g. a 2x3 grid has 5 labels: 1 and 2 down the left, then 1,
		/// 2 and 3 along the bottom.
		/// </summary>
		private void refreshLabels()
		{
			if (m_showLabels == false) 
                return;

			int numLabelsNeeded = m_columns + m_rows;
			int numLabelsFound = 0;

            for (var i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is Label)
                    numLabelsFound++;
            }

			// A regular-style copy of the panel font, used for new labels and as the base for the
			// smaller font on long column numbers.
			var labelFont = new Font(Font, FontStyle.Regular);
			if (numLabelsNeeded > numLabelsFound)
			{
				for (var i = numLabelsFound; i < numLabelsNeeded; i++)
				{
					Label label = new Label();
					label.Size = PatchSize;
					label.Font = labelFont;
					label.ForeColor = Color.DarkGray;
					label.BackColor = Color.Transparent;
					label.TextAlign = ContentAlignment.MiddleCenter;

					this.Controls.Add(label);
				}
			}
			else if (numLabelsNeeded < numLabelsFound)
			{
				// Removes labels from the end of Controls until the count matches; going backwards
				// keeps the indices of controls not yet visited valid after each removal.
				for (var i = this.Controls.Count - 1; i >= 0; i--)
				{
					if (Controls[i] is Label)
					{
						Controls.Remove(Controls[i]);

						numLabelsFound--;
						if (numLabelsFound <= numLabelsNeeded)
							break;
					}
				}
			}

			//refresh the labels...
			if (numLabelsNeeded < 1)
				return;

            // Column labels sit one patch height below the top of the last row; row labels start
            // one margin width left of column 0, at the left edge of the scrolled content.
            Point bottomPatchLoc = calcPatchLocationFromRowColumn(m_rows - 1, 0);
			bottomPatchLoc.Y += m_patchSize.Height;

            Point topPatchLoc = calcPatchLocationFromRowColumn(0, 0);
			topPatchLoc.X -= m_marginSize.Width;

			int rowAt = 0;
			int columnAt = 0;

			// Stops as soon as every row and column has a label, leaving later controls unvisited.
			for (var i = 0; i < Controls.Count && (rowAt < m_rows || columnAt < m_columns); i++)
			{
				if (Controls[i] is Label)
				{
					if (rowAt < m_rows)
					{
                        Point curPatchLoc = calcPatchLocationFromRowColumn(rowAt++, 0);
						
						// rowAt has already been incremented, so labels are 1-based: row 0 reads
						// 1.
						Controls[i].Text = (rowAt).ToString();
						Controls[i].Location = new Point(topPatchLoc.X, curPatchLoc.Y);
						Controls[i].Size = new Size(m_marginSize.Width, m_patchSize.Height);
					}
					else if (columnAt < m_columns)
					{
						// The label takes the width of the bottom-row cell in this column plus 2
						// pixels, so a label under a wide spacer spans it.
						var patch = findPatchAtRowColumn(m_rows - 1, columnAt);
                        Point curPatchLoc = calcPatchLocationFromRowColumn(0, columnAt++);
						
                        // This is needed when the number of columns becomes 3 digits long (or potentially greater)
                        // and the font size needs to be adjusted accordingly.
                        if (columnAt > 99)
                            Controls[i].Font = new Font(labelFont.FontFamily, labelFont.SizeInPoints - 1.0F, FontStyle.Regular, GraphicsUnit.Point);

                        Controls[i].Text = (columnAt).ToString();
						Controls[i].Location = new Point(curPatchLoc.X, bottomPatchLoc.Y);
                        Controls[i].Size = new Size(patch.Width + 2, labelFont.Height);
					}
				}
			}
		}

		/// <summary>
		/// Writes only into an existing cell; a position outside the grid is ignored and no cell is
		/// created.
		/// </summary>
		private void setPatchAtRowColumn(int row, int column, Patch inPatch)
		{
			PatchControl patchControl = findPatchAtRowColumn(row, column);
			if (patchControl != null)
			{
                patchControl.Patch = inPatch;
			}
		}

		/// <summary>
		/// Re-raises a cell's double-click as the panel's own DoubleClick, so a listener on the
		/// panel hears double-clicks on any cell.
		/// </summary>
		private void Patch_DoubleClick(object sender, EventArgs e)
		{
			this.OnDoubleClick(new EventArgs());
		}

        // This handler is for mouse move over the Patch Panel and also for Patch control.
        public void PatchPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // A left-button move over a control named PatchControlName starts a drag on that
            // control; moves without the left button, or over other controls with no drag in
            // progress, are ignored.
            if (e.Button != MouseButtons.Left) return;

            if (DraggingPatch == null)
            {
                Control c = (System.Windows.Forms.Control)sender;
                if (c.Name.Equals(PatchControlName))
                    DraggingPatch = (PatchControl)sender;
            }

            if (DraggingPatch == null)
                return;

            // Over the dragged control itself, a Static source shows its add cursor, matching
            // movePatch, which leaves a Static source filled; everywhere else the drag cursor
            // shows.
            if (sender == DraggingPatch && DraggingPatch.Static)
                Cursor = DraggingPatch.AddCursor;
            else
                Cursor = DraggingPatch.DragCursor;
        }

		/// <summary>
		/// Inserts an empty row at the given cell's row by adding a row at the bottom and shifting
		/// patch contents down. Controls stay in place; only their patches and widths move. E.g.
		/// rows A, B, C with the menu opened on B become A, empty, B, C.
		/// </summary>
		private void insertRow(PatchControl patch)
		{
			NumRows += 1;

            if (NumRows < 2)
                return;

            GridLoc? patchLoc = findRowColumnFromPatch(patch);
            if (patchLoc == null)
                return;

            for (var c = 0; c < NumColumns; c++)
            {
                PatchControl[] pControls = getPatchControlsForColumn(c);

                // Copies from the bottom up so each value is moved before it is overwritten; the
                // array is indexed by row, relying on a column's cells being listed in row order.
                for (var i = NumRows - 1; i > patchLoc.Value.row; i--)
                {
                    pControls[i].Patch = pControls[i - 1].Patch;
                    pControls[i].Width = pControls[i - 1].Width;
                }

                pControls[patchLoc.Value.row].Patch = null;
                // The freed cell returns to its nominal size, since it may have held a wide
                // spacer.
                pControls[patchLoc.Value.row].Size = pControls[patchLoc.Value.row].NominalSize;
            }
            
            updatePatchSizes();
			updateContextMenu();
		}

		/// <summary>
		/// Column counterpart of insertRow: contents shift right from the chosen column in every
		/// row. Widths are not copied here; updatePatchSizes recalculates them from the moved
		/// patches.
		/// </summary>
		private void insertColumn(PatchControl patch)
		{
			NumColumns += 1;
            if (NumColumns < 2)
                return;

            GridLoc? patchLoc = findRowColumnFromPatch(patch);
            if (patchLoc == null)
                return;

            for (var r = 0; r < NumRows; r++)
			{
                PatchControl[] pControls = getPatchControlsForRow(r);

				for (var i = NumColumns - 1; i > patchLoc.Value.column; i--)
				{
                    pControls[i].Patch = pControls[i - 1].Patch;
				}

                pControls[patchLoc.Value.column].Patch = null;
            }
            
            updatePatchSizes();
			updateContextMenu();
        }
		/// <summary>
		/// Acts only when the menu was opened on a cell; the panel background shows the same menu,
		/// but its clicks do nothing. The item is identified by its text, and both the column and
		/// the patch wording are accepted.
		/// </summary>
		void m_patchMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			ContextMenuStrip strip = (ContextMenuStrip)sender;

			if (strip.SourceControl as PatchControl != null)
			{
				PatchControl patch = (PatchControl)strip.SourceControl;

                if (patch != null)
                {
                    if (e.ClickedItem.Text.Equals(ADD_ROW))
                    {
                        NumRows += 1;
                    }
                    else if (e.ClickedItem.Text.Equals(ADD_COLUMN) || e.ClickedItem.Text.Equals(ADD_PATCH))
                    {
                        NumColumns += 1;
                        
                        // Scrolls the new bottom-right cell into view; the default GridCell
                        // returned when nothing matches has a null patch and is skipped.
                        GridCell? g = m_gridCells.Find(gc => gc.loc.row == NumRows - 1 && gc.loc.column == NumColumns - 1);
                        if (g != null && g.Value.patch != null)
                            ScrollControlIntoView(g.Value.patch);
                    }
                    else if (e.ClickedItem.Text.Equals(INSERT_ROW))
                    {
                        insertRow(patch);
                    }
                    else if (e.ClickedItem.Text.Equals(INSERT_COLUMN) || e.ClickedItem.Text.Equals(INSERT_PATCH))
                    {
                        insertColumn(patch);
                    }
                    else if (e.ClickedItem.Text.Equals(REMOVE_ROW))
                    {
                        removeRow(patch);
                    }
                    else if (e.ClickedItem.Text.Equals(REMOVE_COLUMN) || e.ClickedItem.Text.Equals(REMOVE_PATCH))
                    {
                        removeColumn(patch);
                    }
				}
			}
		}

		/// <summary>
		/// Counts cells, filled or empty.
		/// </summary>
		public int PatchCount()
		{
			return m_rows * m_columns;
		}

        /// <summary>
        /// Counts distinct ink types among solid, non-spot patches that have a CMYKPlusN colour
        /// value; empty cells and patches without that value are skipped. E.g. three solids of the
        /// same ink type count once.
        /// </summary>
        public int CountProcessSolidsUsed()
        {
            var inkValues = new List<ColorCMYKPlusN.ColorType>();
            for (var i = 0; i < m_gridCells.Count; i++)
            {
                var p = m_gridCells[i].patch.Patch;
                if (p == null)
                    continue;

                if (p.ColorObject.IsSolid == false || p.IsSpot() == true)
                    continue;

                var cv = p.ColorObject.GetColorValueByType(ColorValueType.CMYKPlusN);
                if (cv != null)
                {
                    if (inkValues.Contains(cv.ColorCMYKPlusN.GetColorType()) == false)
                    {
                        inkValues.Add(cv.ColorCMYKPlusN.GetColorType());
                    }
                }
            }

            return inkValues.Count;
        }
            
        /// <summary>
        /// Counts empty cells row by row. A wholly empty row adds all its columns; a row whose
        /// filled span misses either end adds the empty cells strictly between its first and last
        /// filled cells; a row filled at both ends adds nothing. E.g. in six columns, [empty, A,
        /// empty, B, empty, empty] adds 1, while [A, empty, B] in three columns adds 0.
        /// </summary>
        public int CountNonScannableEmptyPatches()
        {
            int scannableEmptyPatches = 0;

            for (var r = 0; r < NumRows; r++)
            {
                var firstNonEmptyPatch = findFirstNonEmptyPatchInRow(r);
                
                if (firstNonEmptyPatch == -1)
                {
                    scannableEmptyPatches += NumColumns;
                }
                else
                {
                    var lastNonEmptyPatch = findLastNonEmptyPatchInRow(r);

                    if (lastNonEmptyPatch == -1)
                    {
                        scannableEmptyPatches += NumColumns;
                    }
                    else if ((firstNonEmptyPatch > 0) || (lastNonEmptyPatch < (NumColumns - 1)))
                    {
                        PatchControl[] pControls = getPatchControlsForRow(r);
                        for (var c = firstNonEmptyPatch + 1; c < lastNonEmptyPatch; c++)
                        {
                            if (pControls[c].IsEmpty)
                            {
                                scannableEmptyPatches++;
                            }
                        }
                    }
                }
            }

            return scannableEmptyPatches;
        }

        /// <summary>
        /// Returns the column of the leftmost filled cell, taking the array index as the column, or
        /// -1 for a wholly empty row.
        /// </summary>
        private int findFirstNonEmptyPatchInRow(int row)
        {
            var pControls = getPatchControlsForRow(row);
            for (var c = 0; c < pControls.Length; c++)
            {
                if (pControls[c].IsEmpty == false)
                    return c;
            }

            return -1;
        }

        /// <summary>
        /// Same scan from the right: the column of the rightmost filled cell, or -1.
        /// </summary>
        private int findLastNonEmptyPatchInRow(int row)
        {
            var pControls = getPatchControlsForRow(row);
            for (var c = pControls.Length - 1; c >= 0; c--)
            {
                if (pControls[c].IsEmpty == false)
                    return c;
            }

            return -1;
        }

        /// <summary>
        /// Same as CountProcessSolidsUsed, but only spot solids are counted.
        /// </summary>
        public int CountSpotSolidsUsed()
        {
            var inkValues = new List<ColorCMYKPlusN.ColorType>();
            for (var i = 0; i < m_gridCells.Count; i++)
            {
                var p = m_gridCells[i].patch.Patch;
                if (p == null)
                    continue;

                if (p.ColorObject.IsSolid == false || p.IsSpot() == false)
                    continue;

                var cv = p.ColorObject.GetColorValueByType(ColorValueType.CMYKPlusN);
                if (cv != null)
                {
                    if (inkValues.Contains(cv.ColorCMYKPlusN.GetColorType()) == false)
                    {
                        inkValues.Add(cv.ColorCMYKPlusN.GetColorType());
                    }
                }
            }

            return inkValues.Count;
        }

        /// <summary>
        /// Counts filled cells whose patch type equals ptype; empty cells never match.
        /// </summary>
        public int CountPatchesOfType(PatchType ptype)
        {
            int patchCount = 0;
            for (int k = 0; k < m_gridCells.Count; k++)
            {
                Patch patch = m_gridCells[k].patch.Patch;
                if (patch == null)
                    continue;

                if (patch.PatchType.Equals(ptype))
                    patchCount++;
            }

            return patchCount;
        }

		/// <summary>
		/// Counts every child named PatchControlName, empty or not;
		/// getPatchControlsSortedByPosition sizes its array with this count, so both must use the
		/// same name test.
		/// </summary>
		private int calcFilledPatchCount()
		{
			int filledPatchCount = 0;
			for (var c = 0; c < this.Controls.Count; c++)
			{
				if (this.Controls[c].Name.Equals(PatchControlName))
					filledPatchCount++;
			}

			return filledPatchCount;
		}

		/// <summary>
		/// Computes a cell's top-left in client coordinates. X adds, for each column to the left,
		/// that cell's actual width minus one for the shared edge, plus PatchSpacing.Width for each
		/// left column after the first; Y uses the nominal height for every row. Scroll offsets are
		/// subtracted because child locations in a scrolled panel are relative to the visible area.
		/// E.g. margin 20, 24-px cells, spacing 2: column 3 gets X = 20 + 23 + 25 + 25 = 93, and
		/// row 2 gets Y = 20 + 2 * 25 = 70.
		/// </summary>
		private Point calcPatchLocationFromRowColumn(int row, int column)
		{
            Size s = m_marginSize;

            // Setting this on each call keeps the scroll margin equal to the current MarginSize.
            this.AutoScrollMargin = s; // Oddly, AutoScrollMargin is a property and NOT a field.
            Point loc = new Point(m_marginSize.Width, m_marginSize.Height);

			for (var col = 0; col < column; col++)
			{
                // Uses the width of the cell in the same row, so a spacer shifts only the later
                // cells of its own row.
                GridCell? gridCell = m_gridCells.Find(g => g.loc.row == row && g.loc.column == col);

                if (gridCell != null && gridCell.Value.patch != null)
                     loc.X += gridCell.Value.patch.Width - 1;
                else
					loc.X += m_patchSize.Width - 1;

                if (col > 0)
                    loc.X += PatchSpacing.Width;
            }

			loc.X -= this.HorizontalScroll.Value;
            loc.Y += row * (PatchSpacing.Height + (m_patchSize.Height - 1)) - this.VerticalScroll.Value;

			return loc;
		}

		/// <summary>
		/// Finds a cell's position by matching Tag through ContainsPatch rather than by reference.
		/// </summary>
		private GridLoc? findRowColumnFromPatch(PatchControl patchCtrl)
		{
			GridCell? gridCell = m_gridCells.Find(g => g.ContainsPatch(patchCtrl));
			if (gridCell != null)
				return gridCell.Value.loc;
			else
				return null;
		}

		/// <summary>
		/// Removes the given cell's column by shifting patch contents left from it, clearing the
		/// last column and then deleting the last column's controls. E.g. columns A B C D with the
		/// menu on B become A C D. The cell to scroll to is chosen first, while the grid still has
		/// its old width.
		/// </summary>
		public void removeColumn(PatchControl inPatch)
		{
            PatchControl lastVisiblePatch = findLastVisiblePatch(inPatch);

            GridLoc? loc = findRowColumnFromPatch(inPatch);
            if (loc == null)
                return;

			int column = loc.Value.column;

			for (var c = column; c < m_columns; c++)
			{
				for (var r = 0; r < m_rows; r++)
				{
					var pControl = findPatchAtRowColumn(r, c);
					if (pControl != null)
					{
                        if (c == (m_columns - 1))
                        {
                            pControl.Patch = null;
                        }
						else
						{
							var nextPControl = findPatchAtRowColumn(r, c + 1);
							if (nextPControl != null)
							{
								pControl.Patch = nextPControl.Patch;
							}
						}
					}
				}
			}

			NumColumns--;
            // Brings the remembered cell back into view after the grid has narrowed.
            ScrollControlIntoView(lastVisiblePatch);

            updatePatchSizes();
			if (LayoutChanged != null)
				LayoutChanged(this, new EventArgs());

			updateContextMenu();
		}

		/// <summary>
		/// Row counterpart of removeColumn: contents shift up from the given cell's row, then the
		/// bottom row is cleared and deleted. E.g. rows A, B, C with the menu on A become B, C.
		/// </summary>
		public void removeRow(PatchControl inPatch)
		{
            GridLoc? loc = findRowColumnFromPatch(inPatch);
            int row = loc.Value.row;

			for (var c = 0; c < m_columns; c++)
			{
				for (var r = row; r < m_rows; r++)
				{
					var pControl = findPatchAtRowColumn(r, c);
					if (pControl != null)
					{
						if (r == (m_rows - 1))
						{
							pControl.Patch = null;
						}
						else
						{
							var nextPControl = findPatchAtRowColumn(r + 1, c);
							if (nextPControl != null)
							{
								pControl.Patch = nextPControl.Patch;
							}
						}
					}
				}
			}

			NumRows--;
			if (LayoutChanged != null)
            {
				LayoutChanged(this, new EventArgs());
            }

			updateContextMenu();
		}

		/// <summary>
		/// findNextPatchToFill, findLastVisiblePatch and GetPatches all rely on this order, which
		/// comes from PatchControl's own comparison.
		/// </summary>
		public PatchControl[] GetPatchControls() // this returns sorted patch controls from near right bottom to upper left
		{
			return getPatchControlsSortedByPosition(SortOrder.Ascending);
		}

		/// <summary>
		/// Collects filled cells in sorted order, each as a new Patch built from the cell's patch;
		/// empty cells are skipped, so grid positions are not kept in the result.
		/// </summary>
		public Patch[] GetPatches()
		{
            PatchControl[] sortedControls = GetPatchControls();
            List<Patch> ps =  new List<Patch>();
            for (int i = 0; i < sortedControls.Length; i++)
            {
                if (!sortedControls[i].IsEmpty)
					ps.Add(new Patch(sortedControls[i].Patch));
            }

            return ps.ToArray();
		}

		/// <summary>
		/// Counts filled cells in one row; a row index outside the grid yields 0.
		/// </summary>
		public int CountNonEmptyPatchesForRow(int rowIndex)
		{
			int numNonEmpty = 0;

			var patchControls = getPatchControlsForRow(rowIndex);
			
			for (var i = 0; i < patchControls.Length; i++)
			{
				if (!patchControls[i].IsEmpty)
					numNonEmpty++;
			}

			return numNonEmpty;
		}

		/// <summary>
		/// Returns the row's controls in m_gridCells order, which callers treat as column order.
		/// </summary>
		private PatchControl[] getPatchControlsForRow(int row)
		{
			var gridCells = m_gridCells.FindAll(g => g.loc.row == row);
			PatchControl[] patchControls = new PatchControl[gridCells.Count];

			for (var i = 0; i < patchControls.Length; i++)
			{
				patchControls[i] = gridCells[i].patch;
			}

			return patchControls;
		}

		/// <summary>
		/// Returns the column's controls in m_gridCells order, which insertRow treats as row order.
		/// </summary>
		private PatchControl[] getPatchControlsForColumn(int col)
		{
			var gridCells = m_gridCells.FindAll(g => g.loc.column == col);
			PatchControl[] patchControls = new PatchControl[gridCells.Count];

			for (var i = 0; i < patchControls.Length; i++)
			{
				patchControls[i] = gridCells[i].patch;
			}

			return patchControls;
		}

		/// <summary>
		/// Descending counterpart of GetPatchControls.
		/// </summary>
		public PatchControl[] getReversedPatchControls()
		{
			return getPatchControlsSortedByPosition(SortOrder.Descending);
		}

		public enum SortOrder
		{
			Ascending,
			Descending
		}

		/// <summary>
		/// Gathers the children named PatchControlName and sorts them with the default comparer for
		/// PatchControl, since each element is its own key; the sorted sequence is then copied into
		/// a new array.
		/// </summary>
		private PatchControl[] getPatchControlsSortedByPosition(SortOrder order)
		{
			PatchControl[] sorted = new PatchControl[calcFilledPatchCount()];
            
            int i = 0;
			foreach (Control c in Controls)
			{
				if (c.Name.Equals(PatchControlName))
					sorted[i++] = (PatchControl)c;
			}

			if (order == SortOrder.Ascending)
			{
                var s = sorted.OrderBy(patch => patch);
                sorted = new PatchControl[sorted.Length];
                i = 0;
                foreach (PatchControl p in s)
                    sorted[i++] = p;
			}
			else
			{
                var s = sorted.OrderByDescending(patch => patch);
				sorted = new PatchControl[sorted.Length];
				i = 0;
                foreach (PatchControl p in s)
                    sorted[i++] = p;
			}

			return sorted;
		}

		/// <summary>
		/// Empties every cell but keeps the grid's size and controls; updatePatchSizes then returns
		/// former spacer cells to nominal width.
		/// </summary>
		public void Clear()
		{
			for (var i = 0; i < m_gridCells.Count; i++)
			{
				m_gridCells[i].patch.Patch = null;
			}

			updatePatchSizes();

			if (LayoutChanged != null)
				LayoutChanged(this, new EventArgs());
		}

		/// <summary>
		/// Doubles the column count and copies each cell's patch to the same row, oldColumns
		/// further right, e.g. A B C becomes A B C A B C.
		/// </summary>
		public void repeatAcross()
		{
			int oldColumns = NumColumns;
			NumColumns *= 2;
			for (var col = 0; col < oldColumns; col++)
			{
				for (var row = 0; row < m_rows; row++)
				{
					PatchControl oldPatch = findPatchAtRowColumn(row, col);
					PatchControl newPatch = findPatchAtRowColumn(row, col + oldColumns);

					newPatch.Patch = oldPatch.Patch;
				}
			}

			updatePatchSizes();

			if (LayoutChanged != null)
				LayoutChanged(this, new EventArgs());

			updateContextMenu();
		}

		/// <summary>
		/// Doubles the row count and copies each cell's patch oldRows further down, e.g. rows A, B
		/// become A, B, A, B.
		/// </summary>
		public void repeatDown()
		{
			int oldRows = NumRows;
			NumRows *= 2;
			for (var col = 0; col < m_columns; col++)
			{
				for (var row = 0; row < oldRows; row++)
				{
					PatchControl oldPatch = findPatchAtRowColumn(row, col);
					PatchControl newPatch = findPatchAtRowColumn(row + oldRows, col);

					newPatch.Patch = oldPatch.Patch;

				}
			}

			updatePatchSizes();

			if (LayoutChanged != null)
				LayoutChanged(this, new EventArgs());

			updateContextMenu();
		}

		/// <summary>
		/// Mirrors each row left to right, e.g. A B C becomes C B A: the list from
		/// getReversedPatches reads each row backwards and is written back in ordinary row-major
		/// order.
		/// </summary>
		public void reverse()
		{
			Patch[] reversedPatches = getReversedPatches();

			for (var i = 0; i < m_gridCells.Count; i++)
			{
				// Entry i goes to the cell at row i / m_columns, column i % m_columns, matching the
				// row-major order of getReversedPatches.
				setPatchAtRowColumn(i / m_columns, i % m_columns, reversedPatches[i]);
			}

			updatePatchSizes();

			if (LayoutChanged != null)
				LayoutChanged(this, new EventArgs());
		}

		/// <summary>
		/// Builds a row-major list in which each row is read from its last column to its first,
		/// wrapping each patch in a new Patch and keeping empty cells as null so positions are
		/// preserved.
		/// </summary>
		private Patch[] getReversedPatches()
		{
			Patch[] reversed = new Patch[m_gridCells.Count];
			int patchChannelIter = 0;

            for (var r = 0; r < m_rows; r++)
            {
                for (var c = 0; c < m_columns; c++)
				{
					// Stops once the array holds one entry per cell.
					if (patchChannelIter >= reversed.Length)
						return reversed;

                    Patch patch = null;
                    GridCell? gridCell = m_gridCells.Find(g => g.loc.row == r && g.loc.column == (m_columns - 1 - c));
                    if (gridCell != null)
                    {
                        patch = gridCell.Value.patch.Patch;
					}

	                if (patch == null)
						reversed[patchChannelIter++] = null;
					else
						reversed[patchChannelIter++] = new Patch(patch);
				}
			}

			return reversed;
		}

		/// <summary>
		/// Puts the dragged control's patch and width into the cell at inLoc; dropping a control on
		/// itself changes nothing. A non-Static source is then emptied and reset to its nominal
		/// width, so the drop is a move; a Static source keeps its patch, so the drop is a copy.
		/// </summary>
		private void movePatch(PatchControl inPatch, GridLoc inLoc)
		{
			GridCell? gridCell = m_gridCells.Find(g => g.loc.Equals(inLoc));

			// The same location means the target cell is the dragged control itself.
			if (gridCell != null && gridCell.Value.patch != null)
				if (inPatch.Location.Equals(gridCell.Value.patch.Location))
					return;

            if (gridCell != null)
            {
                // patch must be passed, since the dereferenced gridCell is a copy and won't update reality...
                gridCell.Value.patch.Patch = new Patch(inPatch.Patch);
				gridCell.Value.patch.Width = inPatch.Width;

				if (inPatch.Static == false)
				{
					inPatch.Patch = null;
					inPatch.Width = inPatch.NominalSize.Width;
				}

                updatePatchSizes();
				if (LayoutChanged != null)
					LayoutChanged(this, new EventArgs());
            }
		}

		/// <summary>
		/// Re-places every cell through calcPatchLocationFromRowColumn; it must run after cell
		/// widths are final, since each X depends on the widths to its left.
		/// </summary>
		private void updatePatchLocations()
		{
			for (var row = 0; row < NumRows; row++)
			{
				for (var col = 0; col < NumColumns; col++)
				{
                    GridCell? gridCell = m_gridCells.Find(g => g.loc.column == col && g.loc.row == row);
                    if (gridCell == null)
						continue;
					else if (gridCell.Value.patch == null)
						continue;

					gridCell.Value.patch.Location = calcPatchLocationFromRowColumn(row, col);
				}
			}
		}

		/// <summary>
		/// Treats a missing control the same as an empty one.
		/// </summary>
		public bool isPatchEmpty(PatchControl patch)
		{
			if (patch == null || patch.IsEmpty == true)
				return true;
			else
				return false;
		}


        /// <summary>
        /// Fills cells in row-major order without resizing the grid: entries beyond the cell count
        /// are ignored, and cells past the array's end keep their patches. E.g. five patches on a
        /// 2x3 grid fill row 0 and the first two cells of row 1. A null or empty array changes
        /// nothing and raises no event.
        /// </summary>
        public void setPatches(Patch[] inPatches)
		{
			if (inPatches == null || inPatches.Length == 0) 
                return;
            
            int p = 0;
			for (var r = 0; r < NumRows && p < inPatches.Length; r++)
			{
				for (var c = 0; c < NumColumns; c++)
				{
					setPatchAtRowColumn(r,c, inPatches[p]);
						
					p++;
					if (p >= inPatches.Length)
						break;
				}
			}

            updatePatchSizes();
			updateContextMenu();
			if (LayoutChanged != null)
				LayoutChanged(this, new EventArgs());
		}

        // This method is critical as it's responsible for refreshing and resizing
        // patches in the patch panel. Whenever number of rows or columns change, this
        // method must be called to update patch sizes and locations consistently and accurately.
        private void updatePatchSizes()
        {
            // Every cell gets PatchSize, except spacer patches, whose width is Width_mm times
            // PixelsPerMM, truncated to whole pixels; e.g. at 24 px per 6 mm, a 2.5 mm spacer
            // becomes 10 px wide.
            for (var k = 0; k < m_gridCells.Count; k++)
            {
                Size pixDim = PatchSize;
                double mm_width = PatchSize_mm.Width;
                double mm_height = PatchSize_mm.Height;

                if (m_gridCells[k].patch.Patch != null && m_gridCells[k].patch.Patch.PatchType == PatchType.PATCH_TYPE_SPACER)
                {
                    // Patch size can be set to that of an Xtra patch only if there's an Xtra patch present in the Patch Panel
                    // and is loaded in the patch controls. Width_mm on the patch objects is a user settable field, which then gets
                    // updated into Patch Controls -below.
                    mm_width = m_gridCells[k].patch.Patch.Width_mm;
                    pixDim.Width = (int)(mm_width*PixelsPerMM.Width);
                }

                m_gridCells[k].patch.MinimumSize = pixDim;
                m_gridCells[k].patch.MaximumSize = pixDim;
                m_gridCells[k].patch.Size = pixDim;

                if (m_gridCells[k].patch.Patch != null)
                {
                    // Writes the millimetre size back into the patch: spacers keep their own
                    // width, other patches take PatchSize_mm.Width, and all take
                    // PatchSize_mm.Height.
                    m_gridCells[k].patch.Patch.Width_mm = mm_width;
                    m_gridCells[k].patch.Patch.Height_mm = mm_height;
                }
            }

            // Labels and locations both read the cell widths just set, so they come after the size
            // loop; locations are refreshed last, just before repainting.
            refreshLabels();
            adjustScrollMinSize();
            updatePatchLocations();
            Refresh();
        }

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AllowDrop = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "PatchPanel";
			this.Size = new System.Drawing.Size(386, 98);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
