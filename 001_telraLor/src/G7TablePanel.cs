/*
 * Shows a G7 summary for one job in three read-only grids. The first is a per-patch table of gray
 * balance patches and 25, 50 and 75 percent K tints, with reference and measured Lab, density and
 * deltas. The second is a two-row gray balance table, and the third is a four-row NPDC table of
 * weighted L* differences. InitFromJob must run first: it builds the patch rows, stacks the grids
 * and stores the job and color specification that later calls read. LoadFromScan then fills the
 * rows and summary tables from one scan or from the average of the production scans. The summary
 * tables hold {value, tolerance} arrays, which the cell painters draw as coloured numbers and bars
 * and CalcStatus grades into pass, warning or fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalterix.Object;
using System.Drawing;
using System.Windows.Forms;
using telraLor.Strings;
using Zalterix.ColorLibrary;

namespace telraLor {
	public partial class G7TablePanel : UserControl {

		private const string NA_STR = "";

		/// <summary>
		/// Indexes into g7GridView's columns, in the order the columns were added to the grid.
		/// Every row array built in addG7RowFromPatch is laid out by these indexes.
		/// IS_PANTONE_COLUMN holds "true" or "false" as text, which the cell painter compares
		/// against.
		/// </summary>
		private const int PATCH_COLUMN = 0;
		private const int NAME_COLUMN = 1;
		private const int SPLIT_COLUMN = 2;
		private const int REF_LAB_COLUMN = 3;
		private const int REF_D_COLUMN = 4;
		private const int MEA_LAB_COLUMN = 5;
		private const int MEA_D_COLUMN = 6;
		private const int DL_COLUMN = 7;
		private const int DCH_COLUMN = 8;
		private const int DD_COLUMN = 9;
		private const int IS_PANTONE_COLUMN = 10;
		/// <summary>
		/// Positions inside the two-colour array stored in the split column: the reference colour
		/// is at REF_SPLIT_INDEX and the measured colour is at MEA_SPLIT_INDEX.
		/// </summary>
		private static int REF_SPLIT_INDEX = 0;
		private static int MEA_SPLIT_INDEX = 1;
		/// <summary>
		/// Column and row indexes for the two summary grids. The row constants must match the order
		/// in which init adds those rows.
		/// </summary>
		private const int GBAL_TITLE_COLUMN = 0;
		private const int GBAL_REF_COLUMN = 1;
		private const int GBAL_MEA_COLUMN = 2;
		private const int GBAL_AVG_ROW = 0;
		private const int GBAL_MAX_ROW = 1;
		private const int NPDC_TITLE_COLUMN = 0;
		private const int NPDC_REF_COLUMN = 1;
		private const int NPDC_MEA_COLUMN = 2;
		private const int NPDC_CMY_AVG_ROW = 0;
		private const int NPDC_CMY_MAX_ROW = 1;
		private const int NPDC_K_AVG_ROW = 2;
		private const int NPDC_K_MAX_ROW = 3;

		/// <summary>
		/// When true, the reference Lab cell of any row whose Pantone flag is "true" is painted
		/// empty instead of showing its values.
		/// </summary>
		public bool PantoneColorsHidden { get; set; }

		/// <summary>
		/// Raised only for selection changes that do not come from the SelectedRow or
		/// SelectedPatchIndex setters.
		/// </summary>
		public event EventHandler SelectionChanged;

		/// <summary>
		/// Background for cells that can hold no value. It is set for both the normal and the
		/// selection back colour, so that these cells keep the same look when their row is
		/// selected.
		/// </summary>
		private Color INVALID_CELL_COLOR = Color.FromArgb(250, 250, 250);

		/// <summary>
		/// Set while the selection setters run, so that g7GridView_SelectionChanged does not
		/// forward changes made by code.
		/// </summary>
		private bool m_isLoading = false;
		/// <summary>
		/// False only in the Dashboard view. InitFromJob reads it to decide whether the gray
		/// balance grid is stacked under the patch grid.
		/// </summary>
		private bool m_isShowingG7GridView = true;
		/// <summary>
		/// Last known width of the name column. g7GridView_ColumnWidthChanged uses it to compute
		/// how much the width changed.
		/// </summary>
		private int m_nameColumnWidth = 100;
		private ViewType m_viewType = ViewType.Normal;
		/// <summary>
		/// Set by InitFromJob and read by CalcStatus, so CalcStatus needs InitFromJob to have run
		/// first.
		/// </summary>
		private Job m_job;
		/// <summary>
		/// Color specification taken from the job in InitFromJob. It is passed to
		/// FindMeasuredColorForPatch when single or averaged scans are loaded.
		/// </summary>
		private ColorSpecification m_colorSpec;

		public G7TablePanel() {
			init();
		}

		/// <summary>
		/// Builds the panel and then changes its layout for the view type. Dashboard hides the
		/// patch table and its labels and keeps only the two summary grids. Report enlarges fonts,
		/// rows and columns. Normal keeps the designer layout.
		/// </summary>
		public G7TablePanel(ViewType type) {
			init();
			m_viewType = type;
			if (type == ViewType.Dashboard) {
				meaHeaderLabel.Hide();
				refHeaderLabel.Hide();
				deltaHeaderLabel.Hide();
				g7GridView.Hide();
				m_isShowingG7GridView = false;

				grayBalGridView.Location = new Point(0, 0);
				// Shrinks the grid by the same amount the graph column shrinks, so no empty space
				// is left. For example, a 200-pixel column makes the grid 120 pixels narrower and
				// then becomes 80 pixels wide.
				grayBalGridView.Width -= grayBalGridView.Columns[2].Width - 80;
				grayBalGridView.Columns[2].Width = 80;
				grayBalGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(240, 240, 240);
				grayBalGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

				// Placed one pixel above the gray balance grid's bottom, so the two borders
				// overlap into a single line.
				npdcGridView.Location = new Point(0, grayBalGridView.Bottom - 1);
				npdcGridView.Width -= npdcGridView.Columns[2].Width - 80;
				npdcGridView.Columns[2].Width = 80;
				npdcGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(240, 240, 240);
				npdcGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
				// Fits the four rows added in init plus the header, so the grid does not scroll.
				// Rows that InitFromJob later hides are still counted here.
				npdcGridView.Height = npdcGridView.RowCount * npdcGridView.RowTemplate.Height + npdcGridView.ColumnHeadersHeight;
			} else if (type == ViewType.Report) {
				this.AutoScroll = false;

				g7GridView.ScrollBars = ScrollBars.None;
				// The report font is 28 points in the patch grid's own font family. It is assigned
				// to the panel and to every cell style of the three grids.
				Font f = new Font(g7GridView.Font.FontFamily, 28f);
				this.Font = f;
				// The cells take the panel's type, as the framework's grid does when its font changes
				// (Mono's keeps its cell styles' own font).
				foreach (DataGridView grid in new[] { g7GridView, grayBalGridView, npdcGridView })
					grid.DefaultCellStyle.Font = grid.ColumnHeadersDefaultCellStyle.Font = f;

				// resize header labels
				refHeaderLabel.Height = 60;
				meaHeaderLabel.Height = 60;
				deltaHeaderLabel.Height = 60;

				// position grids
				g7GridView.Top = refHeaderLabel.Bottom;
				// The patch grid fills the space between the header labels and the gray balance
				// grid's designer position.
				g7GridView.Height = grayBalGridView.Top - g7GridView.Top;

				// resize rows and headers
				g7GridView.RowTemplate.Height = 54;
				g7GridView.ColumnHeadersHeight = 54;

				// fill name column
				g7GridView.Columns[NAME_COLUMN].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

				// resize columns
				for (int i = 0; i < g7GridView.ColumnCount; i++) {
					// Triples every visible column whose Resizable is not True. For example, a
					// 60-pixel column becomes 180 pixels.
					if (g7GridView.Columns[i].Visible && g7GridView.Columns[i].Resizable != DataGridViewTriState.True) {
						g7GridView.Columns[i].Width *= 3;
					}
				}

				// Adjust columns ad'hoc.
				g7GridView.Columns[DL_COLUMN].Width = (int)(0.6 * g7GridView.Columns[DL_COLUMN].Width);
				// Together with the line above, this brings DL and DCH to 0.6 of their tripled
				// width, which is 1.8 times the designer width. For example, 50 pixels become 150
				// and then 90.
				g7GridView.Columns[DCH_COLUMN].Width = (int)(0.6 * g7GridView.Columns[DCH_COLUMN].Width);

				// resize grid
				g7GridView.Width = this.Width;

				// anchoring
				g7GridView.Anchor |= AnchorStyles.Right;

				// resize rows and headers
				grayBalGridView.RowTemplate.Height = 54;
				grayBalGridView.ColumnHeadersHeight = 54;

				// fill rows
				for (int i = 0; i < grayBalGridView.RowCount; i++) {
					// The two rows were already added in init with the old template height, so the
					// template change alone would not resize them.
					grayBalGridView.Rows[i].Height = grayBalGridView.RowTemplate.Height;
				}

				// resize columns
				for (int i = 0; i < grayBalGridView.ColumnCount; i++) {
					if (grayBalGridView.Columns[i].Visible && grayBalGridView.Columns[i].Resizable != DataGridViewTriState.True) {
						grayBalGridView.Columns[i].Width *= 3;
					}
				}

				// resize grid
				grayBalGridView.ScrollBars = ScrollBars.None;
				grayBalGridView.Width = this.Width;

				// anchoring
				grayBalGridView.Anchor |= AnchorStyles.Right;

				// Sized to the header and the two fixed rows, so the table shows no empty area
				// below them.
				grayBalGridView.Height = grayBalGridView.ColumnHeadersHeight + 2 * grayBalGridView.RowTemplate.Height + 2;

				// resize rows and headers
				npdcGridView.RowTemplate.Height = 54;
				npdcGridView.ColumnHeadersHeight = 54;

				// fill rows
				for (int i = 0; i < npdcGridView.RowCount; i++) {
					// The four NPDC rows also exist already, so each is resized the same way as
					// the gray balance rows.
					npdcGridView.Rows[i].Height = npdcGridView.RowTemplate.Height;
				}

				// resize columns
				for (int i = 0; i < npdcGridView.ColumnCount; i++) {
					if (npdcGridView.Columns[i].Visible && npdcGridView.Columns[i].Resizable != DataGridViewTriState.True) {
						npdcGridView.Columns[i].Width *= 3;
					}
				}

				// resize grid
				npdcGridView.ScrollBars = ScrollBars.None;
				npdcGridView.Width = this.Width;

				// anchoring
				npdcGridView.Anchor |= AnchorStyles.Right;

				// position grid
				npdcGridView.Top = grayBalGridView.Bottom;
				// The NPDC grid takes the remaining height of the panel below the gray balance
				// grid.
				npdcGridView.Height = this.Height - npdcGridView.Top;

				// header
				refHeaderLabel.BackColor = g7GridView.ColumnHeadersDefaultCellStyle.BackColor;
				// The header labels take the patch grid's header colours, so the labels and the
				// column headers read as one header band.
				refHeaderLabel.ForeColor = g7GridView.ColumnHeadersDefaultCellStyle.ForeColor;
				meaHeaderLabel.BackColor = refHeaderLabel.BackColor;
				meaHeaderLabel.ForeColor = refHeaderLabel.ForeColor;
				deltaHeaderLabel.BackColor = refHeaderLabel.BackColor;
				deltaHeaderLabel.ForeColor = refHeaderLabel.ForeColor;

				grayBalGridView.ColumnHeadersDefaultCellStyle.BackColor = refHeaderLabel.BackColor;
				grayBalGridView.ColumnHeadersDefaultCellStyle.ForeColor = refHeaderLabel.ForeColor;
				// The last column fills whatever width remains after the tripled columns.
				grayBalGridView.Columns[grayBalGridView.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

				npdcGridView.ColumnHeadersDefaultCellStyle.BackColor = refHeaderLabel.BackColor;
				npdcGridView.ColumnHeadersDefaultCellStyle.ForeColor = refHeaderLabel.ForeColor;
				npdcGridView.Columns[npdcGridView.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				// Resynchronises the stored name column width after the Fill mode and resizing
				// above. The next ColumnWidthChanged is then measured from the width actually in
				// use.
				m_nameColumnWidth = g7GridView.Columns[NAME_COLUMN].Width;
			}
			// Runs for every view type, after any column widths have changed, so the three labels
			// sit above their column groups.
			alignHeaderLabelsWithGridViewHeaders();
		}

		/// <summary>
		/// Shared setup for both constructors. It creates the controls, wires the painting,
		/// selection and colour handlers, and adds the fixed summary rows. These rows are created
		/// only once; clearData only blanks their value cells.
		/// </summary>
		private void init() {
			InitializeComponent();
			// Alpha 255 makes the grid background an opaque copy of the panel colour, even when
			// the panel colour carries transparency.
			g7GridView.BackgroundColor = Color.FromArgb(255, this.BackColor);
			g7GridView.CellPainting += new DataGridViewCellPaintingEventHandler(g7GridView_CellPainting);
			g7GridView.SelectionChanged += new EventHandler(g7GridView_SelectionChanged);
			this.BackColorChanged += new EventHandler(G7TablePanel_BackColorChanged);
			m_isShowingG7GridView = true;
			g7GridView.ColumnWidthChanged += new DataGridViewColumnEventHandler(g7GridView_ColumnWidthChanged);
			m_nameColumnWidth = g7GridView.Columns[NAME_COLUMN].Width;

			grayBalGridView.BackgroundColor = Color.FromArgb(255, this.BackColor);
			grayBalGridView.CellPainting += new DataGridViewCellPaintingEventHandler(grayBalGridView_CellPainting);
			// Row order here defines GBAL_AVG_ROW and GBAL_MAX_ROW. Both value cells start empty
			// until a scan is loaded.
			grayBalGridView.Rows.Add(StringConstants.AvgWeightedDCH, NA_STR, NA_STR);
			grayBalGridView.Rows.Add(StringConstants.MaxWeightedDCH, NA_STR, NA_STR);

			npdcGridView.BackgroundColor = Color.FromArgb(255, this.BackColor);
			npdcGridView.CellPainting += new DataGridViewCellPaintingEventHandler(npdcGridView_CellPainting);
			// Row order here defines the NPDC row constants: the CMY average and maximum rows come
			// first, then the K average and maximum rows.
			npdcGridView.Rows.Add(StringConstants.CMYAvgWeightedDL, NA_STR, NA_STR);
			npdcGridView.Rows.Add(StringConstants.CMYMaxWeightedDL, NA_STR, NA_STR);
			npdcGridView.Rows.Add(StringConstants.KAvgWeightedDL, NA_STR, NA_STR);
			npdcGridView.Rows.Add(StringConstants.KMaxWeightedDL, NA_STR, NA_STR);
		}

		/// <summary>
		/// Only name column changes matter here. Outside the Report view, the grid widens or
		/// narrows by the same delta, so the other columns keep their widths. For example, a name
		/// column that goes from 100 to 140 pixels widens the grid by 40. The header labels are
		/// then realigned in every view.
		/// </summary>
		private void g7GridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
			if (e.Column.Index == NAME_COLUMN) {
				int colWidthChange = e.Column.Width - m_nameColumnWidth;
				m_nameColumnWidth = g7GridView.Columns[NAME_COLUMN].Width;
				if (m_viewType != ViewType.Report)
					g7GridView.Width += colWidthChange;
				alignHeaderLabelsWithGridViewHeaders();
			}
		}

		private void grayBalGridView_CellPainting(Object sender, DataGridViewCellPaintingEventArgs e) {
			// Header cells (row -1) and out-of-range rows fall through to the grid's own painting.
			if (e.RowIndex < 0 || e.RowIndex >= grayBalGridView.RowCount) return;
			if (e.ColumnIndex == 2) { // col 2 is graph cell
				DrawDeltaGraphCell(m_viewType, e);
			}
		}

		/// <summary>
		/// Paints a summary cell whose value is a double array holding {measured delta, tolerance}.
		/// The number is red when it exceeds the tolerance and green otherwise. Outside the Report
		/// view, a bar is drawn to its right if the cell is wide enough. Cells without such an
		/// array are left to the default painter. This method is public and static so that other
		/// grids can paint the same way.
		/// </summary>
		public static void DrawDeltaGraphCell(ViewType viewType, DataGridViewCellPaintingEventArgs e) {
			if (e.RowIndex < 0) return;
			if (e.Value == null || !(e.Value is double[])) return;
			e.PaintBackground(e.ClipBounds, true);
			double[] arr = (double[])e.Value;
			double deltaVal = arr[0];
			double tolerance = arr[1];
			Color c = deltaVal > tolerance ? Color.Red : Color.Green;
			Brush b = new SolidBrush(c);
			Rectangle r = e.CellBounds;
			// The width of "-99.00" in the cell font serves as the fixed text width. The bar
			// therefore starts at the same x position in every row, whatever the number shown.
			SizeF fontSize = e.Graphics.MeasureString("-99.00", e.CellStyle.Font);
			r.Width = (int)fontSize.Width;
			// The text box is at most one font line high and is centred vertically in the cell.
			r.Height = Math.Min(r.Height, e.CellStyle.Font.Height);
			r.Y = r.Y + ((e.CellBounds.Height - r.Height) / 2);
			string displayTxt = string.Format("{0:F2}", Math.Round(deltaVal, 2));
			e.Graphics.DrawString(displayTxt, e.CellStyle.Font, b, r);

			int maxGraphWidth = (int)(1.5 * fontSize.Width);
			// The bar needs 1.5 text widths after the text. Narrower cells and every Report-view
			// cell show only the number.
			if (e.CellBounds.Width >= maxGraphWidth + r.Width && viewType != ViewType.Report) {
				Rectangle graphArea = e.CellBounds;
				graphArea.X += r.Width;
				graphArea.Width = maxGraphWidth;
				graphArea.Inflate(-4, -4);

				Rectangle filledArea = graphArea;
				int maxWidth = filledArea.Width;
				// Twice the tolerance fills the bar, so a delta equal to the tolerance fills half
				// of it. For example, with tolerance 1.50, delta 0.75 and a 60-pixel area, the
				// fill is 15 pixels. The Math.Min call caps larger deltas at the full width.
				int percentWidth = Math.Min(maxWidth, (int)(deltaVal / (2 * tolerance) * maxWidth));
				filledArea.Width = percentWidth;

				e.Graphics.FillRectangle(b, filledArea);
				e.Graphics.DrawRectangle(new Pen(Color.LightGray), graphArea);
			}
			// Marks the cell as painted, so the grid does not paint the raw array value over the
			// drawing.
			e.Handled = true;
		}

		/// <summary>
		/// Same painting as the gray balance grid: column 2 of each NPDC row holds the {delta,
		/// tolerance} array.
		/// </summary>
		private void npdcGridView_CellPainting(Object sender, DataGridViewCellPaintingEventArgs e) {
			if (e.RowIndex < 0 || e.RowIndex >= npdcGridView.RowCount) return;
			if (e.ColumnIndex == 2) { // col 2 is graph cell
				DrawDeltaGraphCell(m_viewType, e);
			}
		}

		/// <summary>
		/// Keeps all three grid backgrounds in step with the panel colour, forced opaque as in
		/// init.
		/// </summary>
		private void G7TablePanel_BackColorChanged(Object sender, EventArgs e) {
			g7GridView.BackgroundColor = Color.FromArgb(255, this.BackColor);
			grayBalGridView.BackgroundColor = Color.FromArgb(255, this.BackColor);
			npdcGridView.BackgroundColor = Color.FromArgb(255, this.BackColor);
		}

		/// <summary>
		/// Index of the first selected row, or -1 when nothing is selected. The setter ignores
		/// out-of-range values and does not raise SelectionChanged.
		/// </summary>
		public int SelectedRow {
			get {
				if (g7GridView.SelectedRows.Count > 0)
					return g7GridView.SelectedRows[0].Index;
				return -1;
			}
			set {
				m_isLoading = true;
				if (value >= 0 && value < g7GridView.RowCount)
					g7GridView.Rows[value].Selected = true;
				m_isLoading = false;
			}
		}

		/// <summary>
		/// Selection expressed as a zero-based index into the job's colour bar patches. The index
		/// is translated through the patch number text in each row. If no row shows the patch, the
		/// selection stays as it was.
		/// </summary>
		public int SelectedPatchIndex {
			get {
				if (g7GridView.SelectedRows.Count > 0)
					return findPatchIndexFromRow(g7GridView.SelectedRows[0].Index);
				return -1;
			}
			set {
				m_isLoading = true;
				int row = findRowFromPatchIndex(value);
				if (row >= 0 && row < g7GridView.RowCount) {
					g7GridView.Rows[row].Selected = true;
				}
				m_isLoading = false;
			}
		}

		private void g7GridView_SelectionChanged(object sender, EventArgs e) {
			if (m_isLoading) return;
			// A new EventArgs is passed rather than the handler's own argument. Listeners query
			// SelectedRow or SelectedPatchIndex for the actual selection.
			if (SelectionChanged != null) SelectionChanged(this, new EventArgs());
		}

		/// <summary>
		/// Custom painting for the split-colour column and both Lab columns. All other columns use
		/// the grid's own painting.
		/// </summary>
		private void g7GridView_CellPainting(Object sender, DataGridViewCellPaintingEventArgs e) {
			if (e.RowIndex < 0 || e.RowIndex >= g7GridView.RowCount) return;
			switch (e.ColumnIndex) {
				case SPLIT_COLUMN:
					SolidsTablePanel.DrawSplitPatchCell(e);
					break;
				case REF_LAB_COLUMN:
					// Pantone rows are recognised by the text flag stored when the row was built.
					// Their reference Lab cell gets only a background.
					if (PantoneColorsHidden && (string)g7GridView[IS_PANTONE_COLUMN, e.RowIndex].Value == "true") {
						e.PaintBackground(e.ClipBounds, true);
						e.Handled = true;
					} else {
						SolidsTablePanel.DrawMultivalueCell(e);
					}
					break;
				case MEA_LAB_COLUMN:
					SolidsTablePanel.DrawMultivalueCell(e);
					break;
			}
		}

		/// <summary>
		/// BCMYK are false for density
		/// </summary>
		private bool patchHasDensity(Patch patch) {
			// Only G7 patches of colour type CMY lack density; every other patch has one.
			if (patch.PatchType == PatchType.PATCH_TYPE_GRAYBAL) {
				if (patch.ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.CMY) return false;
			}
			return true;
		}

		/// <summary>
		/// False if the patch has no Lab value
		/// </summary>
		private bool patchHasLab(Patch patch) {
			// False only when the patch colour has no Lab value by type. Any other result counts
			// as having Lab.
			if (patch.ColorObject.GetColorValueByType(ColorValueType.Lab) == null) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Builds the row label. Tints show their dot percent truncated to an integer, so 49.9
		/// becomes "49% K". Gray balance types map to fixed labels, and any other patch type uses
		/// its own Label.
		/// </summary>
		private string getG7NameFromPatch(Patch patch) {
			if (patch.PatchType == PatchType.PATCH_TYPE_TINTS) {
				return string.Format("{0:D}% K", (int)(patch.ColorObject.GetDotPercent()));
			} else if (patch.PatchType == PatchType.PATCH_TYPE_GRAYBAL) {
				if (patch.ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.CMY25) {
					return "25% CMY (HC)";
				} else if (patch.ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.CMY50) {
					return "50% CMY (HR)";
				} else if (patch.ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.CMY75) {
					return "75% CMY (SC)";
				} else {
					// Any gray balance type other than CMY25 to CMY75 is labeled 100% CMY.
					return "100% CMY";
				}
			}
			return patch.Label;
		}

        /// <summary>
        /// Appends one patch-table row with reference data only; the measured and delta cells are
        /// empty. No row is added for an index outside the patches, for a missing tolerance or for
        /// a missing standard. The patch table can therefore have fewer rows than isPatchForG7
        /// selected.
        /// </summary>
        private void addG7RowFromPatch(Job job, int patchIndex) {
            if (patchIndex < 0 || patchIndex >= job.ColorBar.Patches.Length) return;
            Patch patch = job.ColorBar.Patches[patchIndex];
            ColorObject standard = job.FindStandardForPatch(patch);

            // a second check to get tolerance if error before
            Tolerance tolerance = null;
            // K patches use the G7 K tolerance and all others use the G7 CMY tolerance. The same
            // split is used when scans are loaded.
            if (patch.ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.K) {
                tolerance = job.FindToleranceForG7K();
            } else {
                tolerance = job.FindToleranceForG7CMY();
            }
            if (tolerance == null) return;

            // start build G7 table from job, add pantone index property
            object[] objectArr = new object[g7GridView.ColumnCount];
            // Patch numbers are stored 1-based as text. findPatchIndexFromRow parses this text
            // back to the zero-based index.
            objectArr[PATCH_COLUMN] = (patchIndex + 1).ToString();
            objectArr[NAME_COLUMN] = getG7NameFromPatch(patch);

            string isPantone = string.IsNullOrEmpty(patch.ColorObject.PantoneColorID) ? "false" : "true";
            objectArr[IS_PANTONE_COLUMN] = isPantone;

            Color[] splitCellArr = new Color[2];
            // The measured half starts white until a scan provides a colour.
            splitCellArr[REF_SPLIT_INDEX] = patch.ColorObject.GetColor();
            splitCellArr[MEA_SPLIT_INDEX] = Color.White;
            objectArr[SPLIT_COLUMN] = splitCellArr;

            // The array is already filled at this point, but returning here means it is never
            // added to the grid.
            if (standard == null) return;

            // Gray patches show only the reference L.
            double[] refLabArr = standard.GetLab();
            double refDensity = standard.GetDensity(job.DensityFilter);
            // Tint rows are the K rows. They show only L* in the Lab column and have no DCH value.
            bool isSolid = patch.PatchType == PatchType.PATCH_TYPE_TINTS;

            //add reference columns
            if (refLabArr != null) {
                if (isSolid) {
                    objectArr[REF_LAB_COLUMN] = string.Format("{0:F2}", Math.Round(refLabArr[0], 2));
                } else {
                    objectArr[REF_LAB_COLUMN] = string.Format("{0:F2} {1:F2} {2:F2}", Math.Round(refLabArr[0], 2), Math.Round(refLabArr[1], 2), Math.Round(refLabArr[2], 2));
                }
            }
            if (!patchHasDensity(patch)) {
                objectArr[REF_D_COLUMN] = NA_STR;
            } else {
                // Reference density uses the job's density filter and is shown to two decimals.
                objectArr[REF_D_COLUMN] = string.Format("{0:F2}", Math.Round(refDensity, 2));
            }

            //skip mea and delta columns
            objectArr[MEA_LAB_COLUMN] = string.Empty;
            objectArr[MEA_D_COLUMN] = string.Empty;
            objectArr[DL_COLUMN] = string.Empty;
            objectArr[DCH_COLUMN] = string.Empty;
            objectArr[DD_COLUMN] = string.Empty;

            // The row is added before it is styled, so RowCount - 1 addresses the new row.
            g7GridView.Rows.Add(objectArr);
            if (!patchHasDensity(patch)) {
                g7GridView[REF_D_COLUMN, g7GridView.RowCount - 1].Style.BackColor = INVALID_CELL_COLOR;
                g7GridView[REF_D_COLUMN, g7GridView.RowCount - 1].Style.SelectionBackColor = INVALID_CELL_COLOR;
            }
            // DCH is not computed for K tint rows, so that cell is marked as having no value.
            if (isSolid) {
                g7GridView[DCH_COLUMN, g7GridView.RowCount - 1].Style.BackColor = INVALID_CELL_COLOR;
                g7GridView[DCH_COLUMN, g7GridView.RowCount - 1].Style.SelectionBackColor = INVALID_CELL_COLOR;
            }
        }

		/// <summary>
		/// Selects every gray balance (CMY) patch, plus gray-type K tints at exactly 25, 50 or 75 percent.
		/// The exact comparison means a tint reported as 49.9 is left out.
		/// </summary>
		private bool isPatchForG7(Patch patch) {
			if (patch.PatchType == PatchType.PATCH_TYPE_GRAYBAL) return true;
			else if (patch.PatchType == PatchType.PATCH_TYPE_TINTS &&
					patch.ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.K) {
				double percent = patch.ColorObject.GetDotPercent();
				if (percent == 25 || percent == 50 || percent == 75) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Removes every patch row but keeps the fixed summary rows. Only their reference and
		/// measured cells are blanked, leaving the title column intact.
		/// </summary>
		private void clearData() {
			g7GridView.RowCount = 0;
			for (int r = 0; r < grayBalGridView.RowCount; r++) {
				grayBalGridView[GBAL_REF_COLUMN, r].Value = string.Empty;
				grayBalGridView[GBAL_MEA_COLUMN, r].Value = string.Empty;
			}
			for (int r = 0; r < npdcGridView.RowCount; r++) {
				npdcGridView[NPDC_REF_COLUMN, r].Value = string.Empty;
				npdcGridView[NPDC_MEA_COLUMN, r].Value = string.Empty;
			}
		}

		/// <summary>
		/// Rebuilds the panel for a job: it clears old data, stores the job and its color
		/// specification, adds one row per qualifying patch, restacks the grids and writes the
		/// tolerance references into the summary tables. It must precede LoadFromScan and
		/// CalcStatus, which read the stored fields.
		/// </summary>
		public void InitFromJob(Job job) {
			clearData();

			m_job = job;
			m_colorSpec = job.GetColorSpecification();

			// Patches are added in colour bar order, so rows follow the bar order and skip non-G7
			// patches.
			for (int i = 0; i < job.ColorBar.Patches.Length; i++) {
				if (isPatchForG7(job.ColorBar.Patches[i])) {
					addG7RowFromPatch(job, i);
				}
			}

			// resize grid
			int g7TableHeight = g7GridView.ColumnHeadersHeight + g7GridView.RowCount * g7GridView.RowTemplate.Height;
			int grayBalTableHeight = grayBalGridView.ColumnHeadersHeight + grayBalGridView.RowCount * grayBalGridView.RowTemplate.Height;
			int npdcTableHeight = npdcGridView.ColumnHeadersHeight + npdcGridView.RowCount * npdcGridView.RowTemplate.Height;
			// Each grid is made exactly tall enough for its header and rows, so none of them
			// scrolls. For example, a 30-pixel header and five 32-pixel rows give 190 pixels. Each
			// grid starts one pixel above the previous grid's bottom, so the borders overlap.
			if (m_isShowingG7GridView) {
				g7GridView.Height = g7TableHeight;
				grayBalGridView.Location = new Point(grayBalGridView.Left, g7GridView.Bottom - 1);
				grayBalGridView.Height = grayBalTableHeight;
				npdcGridView.Location = new Point(npdcGridView.Left, grayBalGridView.Bottom - 1);
				npdcGridView.Height = npdcTableHeight;
			} else {
				// In the Dashboard view the patch grid is hidden and the gray balance grid keeps
				// the position set by the constructor.
				grayBalGridView.Height = grayBalTableHeight;
				npdcGridView.Location = new Point(npdcGridView.Left, grayBalGridView.Bottom - 1);
			}

			// Reference columns show the tolerance limits rounded to two decimals. The measured
			// columns stay blank until a scan is loaded.
			Tolerance fiftyCmyTol = job.FindToleranceForG7CMY();
			Tolerance fiftyKTol = job.FindToleranceForG7K();
			if (fiftyCmyTol != null) {
				grayBalGridView[GBAL_REF_COLUMN, 0].Value = Math.Round(fiftyCmyTol.ColorObject.GetDeltaValue(ColorDifferenceValueType.AvgDeltaCH), 2).ToString("F2");
				grayBalGridView[GBAL_REF_COLUMN, 1].Value = Math.Round(fiftyCmyTol.ColorObject.GetDeltaValue(ColorDifferenceValueType.MaxDeltaCH), 2).ToString("F2");

				npdcGridView[NPDC_REF_COLUMN, NPDC_CMY_AVG_ROW].Value = Math.Round(fiftyCmyTol.ColorObject.GetDeltaValue(ColorDifferenceValueType.AvgDeltaL), 2).ToString("F2");
				npdcGridView[NPDC_REF_COLUMN, NPDC_CMY_MAX_ROW].Value = Math.Round(fiftyCmyTol.ColorObject.GetDeltaValue(ColorDifferenceValueType.MaxDeltaL), 2).ToString("F2");
			}
			// K rows are shown only when a K tolerance exists and the colour bar reports a G7 K
			// tint. In every other case both K rows are hidden.
			if (fiftyKTol != null && job.ColorBar.HasG7KTint()) {
				npdcGridView[NPDC_REF_COLUMN, NPDC_K_AVG_ROW].Value = Math.Round(fiftyKTol.ColorObject.GetDeltaValue(ColorDifferenceValueType.AvgDeltaL), 2).ToString("F2");
				npdcGridView[NPDC_REF_COLUMN, NPDC_K_MAX_ROW].Value = Math.Round(fiftyKTol.ColorObject.GetDeltaValue(ColorDifferenceValueType.MaxDeltaL), 2).ToString("F2");
				npdcGridView.Rows[NPDC_K_AVG_ROW].Visible = true;
				npdcGridView.Rows[NPDC_K_MAX_ROW].Visible = true;
			} else {
				// Hide if not -K
				npdcGridView.Rows[NPDC_K_AVG_ROW].Visible = false;
				npdcGridView.Rows[NPDC_K_MAX_ROW].Visible = false;
			}
		}

		/// <summary>
		/// Linear search over rows for the first whose patch number matches. Returns -1 when no row
		/// shows the patch.
		/// </summary>
		private int findRowFromPatchIndex(int patchIndex) {
			for (int row = 0; row < g7GridView.RowCount; row++) {
				if (findPatchIndexFromRow(row) == patchIndex) return row;
			}
			return -1;
		}

		/// <summary>
		/// Parses the 1-based patch number text of a row. For example, "3" gives patch index 2.
		/// Text that does not parse gives -1.
		/// </summary>
		private int findPatchIndexFromRow(int rowIndex) {
			string patchStr = (string)g7GridView[PATCH_COLUMN, rowIndex].Value;
			int i = 0;
			if (int.TryParse(patchStr, out i)) return i - 1;
			return -1;
		}

		/// <summary>
		/// Delegates to findPatchIndexFromRow, so it returns the same zero-based patch index.
		/// </summary>
		private int findInkIndexFromRow(int rowIndex) {
			return findPatchIndexFromRow(rowIndex);
		}

		/// <summary>
		/// For a given row, print data of the patch from the scan at scanIndex.
		/// </summary>
		/// <param name="job">Job to load data from</param>
		/// <param name="scanIndex">Index of scan select in main window</param>
		/// <param name="rowIndex">Row index of row to print from scan in table</param>
		private void loadRowFromScannedPatch(Job job, int scanIndex, int rowIndex) {
			// check values
			if (rowIndex < 0 || rowIndex >= g7GridView.RowCount) return;
			// Out-of-range rows or scans leave the row untouched.
			if (scanIndex < 0 || scanIndex >= job.ScanCount) return;
            // Need to find patch index from ROW, not scanIndex (paper patch)
            int patchIndex = findPatchIndexFromRow(rowIndex);
			// The row's own patch number selects the patch. The scan index only chooses which scan
			// to read.
			if (patchIndex < 0 || patchIndex >= job.ColorBar.Patches.Length) return;

			// Tint rows are the K rows. This flag picks the K or CMY tolerance and the L-only
			// display, matching addG7RowFromPatch.
			bool isSolid = job.ColorBar.Patches[patchIndex].PatchType == PatchType.PATCH_TYPE_TINTS;
			Tolerance tolerance = isSolid ? job.FindToleranceForG7K() : job.FindToleranceForG7CMY();
			// Without a tolerance the row keeps whatever it showed before.
			if (tolerance == null) return;
			ColorObject standard = job.FindStandardForPatch(job.ColorBar.Patches[patchIndex]);
			double[] refLab = standard.GetLab();
			// Reference Lab is rounded to two decimals before any difference is taken, so the
			// deltas agree with the figures on screen. For example, a reference L of 50.004
			// becomes 50.00, a measured L of 52.126 becomes 52.13, and DL is 2.13.
			refLab[0] = Math.Round(refLab[0], 2);
			refLab[1] = Math.Round(refLab[1], 2);
			refLab[2] = Math.Round(refLab[2], 2);
			double refDensity = standard.GetDensity(job.DensityFilter);
			refDensity = Math.Round(refDensity, 2);

			ColorObject measured = job.FindMeasuredColorForPatch(scanIndex, patchIndex, m_colorSpec);

            if (measured != null) {
				double[] meaLab = measured.GetLab();
				meaLab[0] = Math.Round(meaLab[0], 2);
				meaLab[1] = Math.Round(meaLab[1], 2);
				meaLab[2] = Math.Round(meaLab[2], 2);
				// The measured density filter is the spot filter when the standard is a spot
				// colour and the job's density filter otherwise. The reference density always uses
				// the job's density filter.
				FilterType spotDensityFilterType = standard.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
				double meaDensity = measured.GetDensity(spotDensityFilterType);
				double DL = Math.Abs(meaLab[0] - refLab[0]);
				// DCH is the distance in the a*b* plane. For example, reference (1.00, -2.00) and
				// measured (4.00, 2.00) give the square root of 9 + 16, which is 5.00.
				double DCH = Math.Sqrt((meaLab[1] - refLab[1]) * (meaLab[1] - refLab[1]) + (meaLab[2] - refLab[2]) * (meaLab[2] - refLab[2]));
				DCH = Math.Abs(Math.Round(DCH, 2));
				ColorObject substrate = job.FindMeasuredColorForSubstrate(scanIndex, spotDensityFilterType);
				if (substrate != null) {
					double substrateDensity = substrate.GetDensity(spotDensityFilterType);
					// Density is made relative to the substrate measured in the same scan, when
					// there is one. For example, 1.45 minus a paper density of 0.07 gives 1.38.
					meaDensity -= substrateDensity;
				}
				meaDensity = Math.Round(meaDensity, 2);
				// DD keeps its sign: a measured density below the reference gives a negative
				// value.
				double DD = meaDensity - refDensity;
				// The two-colour array is read from the cell, its measured slot is replaced, and
				// the array is assigned back so the grid takes the new value.
				Color[] refMeaColors = (Color[])g7GridView[SPLIT_COLUMN, rowIndex].Value;
				refMeaColors[MEA_SPLIT_INDEX] = measured.GetColor();
				g7GridView[SPLIT_COLUMN, rowIndex].Value = refMeaColors;

				if (isSolid) {
					g7GridView[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2}", refLab[0]);
				} else {
					g7GridView[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refLab[0], refLab[1], refLab[2]);
				}
				if (isSolid) {
					g7GridView[MEA_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2}", meaLab[0]);
				} else {
					g7GridView[MEA_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", meaLab[0], meaLab[1], meaLab[2]);
				}
				g7GridView[DL_COLUMN, rowIndex].Value = string.Format("{0:F2}", DL);
				if (isSolid) {
					g7GridView[DCH_COLUMN, rowIndex].Value = "";
					g7GridView[DCH_COLUMN, rowIndex].Style.BackColor = INVALID_CELL_COLOR;
					g7GridView[DCH_COLUMN, rowIndex].Style.SelectionBackColor = INVALID_CELL_COLOR;
				} else {
					g7GridView[DCH_COLUMN, rowIndex].Value = string.Format("{0:F2}", DCH);
				}
				// some patches have no density (BCMYK)
				if (standard.GetColorType() == ColorCMYKPlusN.ColorType.CMY) {
					g7GridView[REF_D_COLUMN, rowIndex].Value = "";
					g7GridView[MEA_D_COLUMN, rowIndex].Value = "";
					g7GridView[DD_COLUMN, rowIndex].Value = "";
					g7GridView[REF_D_COLUMN, rowIndex].Style.BackColor = INVALID_CELL_COLOR;
					g7GridView[REF_D_COLUMN, rowIndex].Style.SelectionBackColor = INVALID_CELL_COLOR;
					g7GridView[MEA_D_COLUMN, rowIndex].Style.BackColor = INVALID_CELL_COLOR;
					g7GridView[MEA_D_COLUMN, rowIndex].Style.SelectionBackColor = INVALID_CELL_COLOR;
					g7GridView[DD_COLUMN, rowIndex].Style.BackColor = INVALID_CELL_COLOR;
					g7GridView[DD_COLUMN, rowIndex].Style.SelectionBackColor = INVALID_CELL_COLOR;
				} else {
					g7GridView[REF_D_COLUMN, rowIndex].Value = string.Format("{0:F2}", refDensity);
					// A result of exactly -1 is treated as no measured density, and both measured
					// density and DD are left blank. The check runs after substrate subtraction
					// and rounding.
					if (meaDensity == -1) {
						g7GridView[MEA_D_COLUMN, rowIndex].Value = string.Empty;
						g7GridView[DD_COLUMN, rowIndex].Value = string.Empty;
					} else {
						g7GridView[MEA_D_COLUMN, rowIndex].Value = string.Format("{0:F2}", meaDensity);
						g7GridView[DD_COLUMN, rowIndex].Value = string.Format("{0:F2}", DD);
					}
				}
			} else {
				// With no measurement for this patch in the scan, the row returns to
				// reference-only data and the measured half of the split cell turns white. In this
				// branch the reference Lab is always written with all three values.
				Color[] refMeaColors = (Color[])g7GridView[SPLIT_COLUMN, rowIndex].Value;
				refMeaColors[MEA_SPLIT_INDEX] = Color.White;
				g7GridView[SPLIT_COLUMN, rowIndex].Value = refMeaColors;

				g7GridView[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refLab[0], refLab[1], refLab[2]);
				if (standard.GetColorType() == ColorCMYKPlusN.ColorType.CMY) {
					g7GridView[REF_D_COLUMN, rowIndex].Value = "";
					g7GridView[REF_D_COLUMN, rowIndex].Style.BackColor = INVALID_CELL_COLOR;
					g7GridView[REF_D_COLUMN, rowIndex].Style.SelectionBackColor = INVALID_CELL_COLOR;
				} else {
					g7GridView[REF_D_COLUMN, rowIndex].Value = string.Format("{0:F2}", refDensity);
				}
				g7GridView[MEA_LAB_COLUMN, rowIndex].Value = string.Empty;
				g7GridView[MEA_D_COLUMN, rowIndex].Value = string.Empty;
				g7GridView[DL_COLUMN, rowIndex].Value = string.Empty;
				g7GridView[DCH_COLUMN, rowIndex].Value = string.Empty;
				g7GridView[DD_COLUMN, rowIndex].Value = string.Empty;
			}
		}

		/// <summary>
		/// Formats a number with an explicit sign and two decimals. For example, 1.234 gives
		/// "+1.23", -0.5 gives "-0.50" and 0 gives "0.00".
		/// </summary>
		private string AddPlusMinus(double val, double formattedVal) {
			if (val > 0) return "+" + string.Format("{0:F2}", val);
			else if (val < 0) return "-" + string.Format("{0:F2}", Math.Abs(val));
			else return string.Format("{0:F2}", val);
		}

		/// <summary>
		/// This method loads all the rows in the G7Table for the patches
		/// for the given scan index. If avgProdScans true, it avgs the prod scans.
		/// </summary>
		public void LoadFromScan(Job job, int scanIndex, bool averageProdScans = false) {
			// Fills every patch row first, either from the single scan or from the production-scan
			// average. Then the summary tables are filled from the same source.
			for (int r = 0; r < g7GridView.RowCount; r++) {
				if (averageProdScans)
					loadRowFromAverageProdScans(job, r);
				else
					loadRowFromScannedPatch(job, scanIndex, r);
			}

			if (averageProdScans) {
				loadGrayBalAverageTableFromProdScans(job, grayBalGridView);
				loadCMYRowsOfNPDCTableFromAvgProdScans(job, npdcGridView);
				loadKRowsOfNPDCTableFromAvgProdScans(job, npdcGridView);
			} else {
				loadGrayBalTableFromScan(job, scanIndex, grayBalGridView);
				loadCMYRowsOfNPDCTableFromScan(job, scanIndex, npdcGridView);
				loadKRowsOfNPDCTableFromScan(job, scanIndex, npdcGridView);
			}

			// Forces an immediate repaint, so the custom-painted cells show the new values.
			this.Refresh();
		}

		private void alignHeaderLabelsWithGridViewHeaders() {
			// Each label starts at the sum of the widths of the columns to its left. For example,
			// patch, name and split widths of 40, 100 and 60 place the reference label 200 pixels
			// from the grid's left edge.
			refHeaderLabel.Left = g7GridView.Left
				+ g7GridView.Columns[PATCH_COLUMN].Width
				+ g7GridView.Columns[NAME_COLUMN].Width
				+ g7GridView.Columns[SPLIT_COLUMN].Width;
			meaHeaderLabel.Left = g7GridView.Left
				+ g7GridView.Columns[PATCH_COLUMN].Width
				+ g7GridView.Columns[NAME_COLUMN].Width
				+ g7GridView.Columns[SPLIT_COLUMN].Width
				+ g7GridView.Columns[REF_LAB_COLUMN].Width
				+ g7GridView.Columns[REF_D_COLUMN].Width;
			deltaHeaderLabel.Left = g7GridView.Left
				+ g7GridView.Columns[PATCH_COLUMN].Width
				+ g7GridView.Columns[NAME_COLUMN].Width
				+ g7GridView.Columns[SPLIT_COLUMN].Width
				+ g7GridView.Columns[REF_LAB_COLUMN].Width
				+ g7GridView.Columns[REF_D_COLUMN].Width
				+ g7GridView.Columns[MEA_LAB_COLUMN].Width
				+ g7GridView.Columns[MEA_D_COLUMN].Width;
		}

		/// <summary>
		/// Result of a summary loader. A null Avg or Max means that no value was computed.
		/// </summary>
		public class AvgMax {
			public double? Avg { get; set; }
			public double? Max { get; set; }
		}

        /// <summary>
        /// Fills the K rows of an NPDC grid from all production scans, or just computes the values
        /// when the grid is null. Each scan gets an average and a maximum of the weighted L*
        /// difference over its 25, 50 and 75 percent K tints. The job values are the means of those
        /// per-scan figures. The result stays an AvgMax with null values when there is no K
        /// tolerance or no production scan.
        /// </summary>
        private static AvgMax loadKRowsOfNPDCTableFromAvgProdScans(Job job, DataGridView npdcGridView) {
            double totalAvgDL = 0;
            double totalMaxDL = 0;
            int validScans = 0;
            int[] scans = job.GetProductionScanIndexes();
            IlluminantType illuminant = job.GetIlluminant();
            ObserverType observer = job.GetObserver();
            foreach (int s in scans) {
                double avgDL = 0;
                double maxDL = 0;
                int validPatches = 0;
                // When a scan's first value is the paper, scan value p belongs to patch p - 1.
                // Value 0 is skipped, and the loop stops once it runs past the last patch. For
                // example, with 12 values and 10 patches, values 1 to 10 map to patches 0 to 9 and
                // value 11 ends the loop.
                bool addOne = job.FirstScannedValueIsPrependedPaper(s);
                for (int p = 0; p < job.Scans[s].Values.Length; p++) {
                    int matchPatch = addOne ? p - 1 : p;
                    if (matchPatch == -1) {
                        continue;
                    }
                    // checking number of patches per row to access patches bounds
                    if (matchPatch > job.ColorBar.Patches.Length - 1) {
                        break;
                    }
                    if (job.ColorBar.Patches[matchPatch].PatchType != PatchType.PATCH_TYPE_TINTS
                        || job.Scans[s].Values[p] == null
                        || job.ColorBar.Patches[matchPatch].ColorObject.GetColorType() != ColorCMYKPlusN.ColorType.K)
                        continue;
                    double percent = job.ColorBar.Patches[matchPatch].ColorObject.GetDotPercent();
                    if (percent != 25 && percent != 50 && percent != 75)
                        continue;
                    ColorObject standard = job.FindStandardForPatch(job.ColorBar.Patches[matchPatch]);
                    if (standard == null) continue;
                    double[] refLab = standard.GetLab();
                    refLab[0] = Math.Round(refLab[0], 2);
                    refLab[1] = Math.Round(refLab[1], 2);
                    refLab[2] = Math.Round(refLab[2], 2);

                    ColorObject measured = job.Scans[s].Values[p];
                    if (measured != null) {
                        double[] meaLab = measured.GetLab(illuminant, observer);
                        meaLab[0] = Math.Round(meaLab[0], 2);
                        meaLab[1] = Math.Round(meaLab[1], 2);
                        meaLab[2] = Math.Round(meaLab[2], 2);
                        double DL = Math.Abs(meaLab[0] - refLab[0]);
                        double dotPercent = job.ColorBar.Patches[matchPatch].ColorObject.GetDotPercent();
                        // Patches up to 50 percent keep their full difference. Above 50 percent
                        // the weight falls linearly, down to 0.25 at 100 percent. For example, a
                        // 75 percent tint gets 1 - 0.5 × 0.75 = 0.625, so a DL of 2.00 counts as
                        // 1.25.
                        double weightedDL = DL * (1 - Math.Max(0, (dotPercent - 50) / (100 - 50) * 0.75));
                        avgDL += weightedDL;
                        maxDL = Math.Max(maxDL, weightedDL);
                        validPatches++;
                    }
                }
                // Dividing only when there are two or more patches leaves one patch as its own
                // average and no patches as 0.
                if (validPatches > 1) avgDL /= validPatches;
                totalAvgDL += avgDL;
                totalMaxDL += maxDL;
                // Every production scan is counted, so a scan without any matching measured patch
                // adds 0 to both sums and still raises the divisor.
                validScans++;
            }
            double jobAvgDL = 0;
            double jobMaxDL = 0;
            if (validScans > 0) {
                jobAvgDL = totalAvgDL / validScans;
                // The job maximum is the mean of the per-scan maxima, not the largest of them. For
                // example, per-scan maxima of 2.00 and 4.00 give 3.00.
                jobMaxDL = totalMaxDL / validScans;
            }
            AvgMax returnVal = new AvgMax();
            Tolerance tolerance = job.FindToleranceForG7K();
            if (tolerance != null) {
                double defaultAvgDL = Math.Round(tolerance.ColorObject.GetDeltaValue(ColorDifferenceValueType.AvgDeltaL), 2);
                double defaultMaxDL = Math.Round(tolerance.ColorObject.GetDeltaValue(ColorDifferenceValueType.MaxDeltaL), 2);
                // A null grid is allowed, so the method can serve purely as a calculation.
                if (npdcGridView != null) {
                    npdcGridView[NPDC_REF_COLUMN, NPDC_K_AVG_ROW].Value = defaultAvgDL.ToString("F2");
                    npdcGridView[NPDC_REF_COLUMN, NPDC_K_MAX_ROW].Value = defaultMaxDL.ToString("F2");
                }
                if (validScans > 0) {
                    // The measured cell gets {value, tolerance}, which DrawDeltaGraphCell paints
                    // and calcStatusForRow grades.
                    double[] npdcCMYAvgVals = { Math.Round(jobAvgDL, 2), defaultAvgDL };
                    if (npdcGridView != null) {
                        npdcGridView[NPDC_MEA_COLUMN, NPDC_K_AVG_ROW].Value = npdcCMYAvgVals;
                    }
                    double[] npdcCMYMaxVals = { Math.Round(jobMaxDL, 2), defaultMaxDL };
                    if (npdcGridView != null) {
                        npdcGridView[NPDC_MEA_COLUMN, NPDC_K_MAX_ROW].Value = npdcCMYMaxVals;
                    }
                    returnVal.Avg = Math.Round(jobAvgDL, 2);
                    returnVal.Max = Math.Round(jobMaxDL, 2);
                } else {
                    if (npdcGridView != null) {
                        // With no production scans the measured cells are cleared. The painters
                        // and CalcStatus then treat those rows as having no value.
                        npdcGridView[NPDC_MEA_COLUMN, NPDC_K_AVG_ROW].Value = null;
                        npdcGridView[NPDC_MEA_COLUMN, NPDC_K_MAX_ROW].Value = null;
                    }
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Same averaging as the K loader, over all gray balance patches with the CMY tolerance. It
        /// returns null when there is no CMY tolerance, where the K and gray balance loaders return
        /// an AvgMax with null values.
        /// </summary>
        private static AvgMax loadCMYRowsOfNPDCTableFromAvgProdScans(Job job, DataGridView npdcGridView) {
            double totalAvgDL = 0;
            double totalMaxDL = 0;
            int validScans = 0;
            int[] scans = job.GetProductionScanIndexes();
            IlluminantType illuminant = job.GetIlluminant();
            ObserverType observer = job.GetObserver();
            foreach (int s in scans) {
                bool addOne = job.FirstScannedValueIsPrependedPaper(s);
                double avgDL = 0;
                double maxDL = 0;
                int validPatches = 0;
                for (int p = 0; p < job.Scans[s].Values.Length; p++) {
                    int matchPatch = addOne ? p - 1 : p;
                    if (matchPatch == -1) {
                        continue;
                    }
                    // checking number of patches per row to access patches bounds
                    if (matchPatch > job.ColorBar.Patches.Length - 1) {
                        break;
                    }
                    if (job.ColorBar.Patches[matchPatch].PatchType != PatchType.PATCH_TYPE_GRAYBAL)
                        continue;
                    ColorObject standard = job.FindStandardForPatch(job.ColorBar.Patches[matchPatch]);
                    if (standard == null) continue;
                    double[] refLab = standard.GetLab();
                    refLab[0] = Math.Round(refLab[0], 2);
                    refLab[1] = Math.Round(refLab[1], 2);
                    refLab[2] = Math.Round(refLab[2], 2);

                    ColorObject measured = job.Scans[s].Values[p];
                    if (measured != null) {
                        double[] meaLab = measured.GetLab(illuminant, observer);
                        meaLab[0] = Math.Round(meaLab[0], 2);
                        meaLab[1] = Math.Round(meaLab[1], 2);
                        meaLab[2] = Math.Round(meaLab[2], 2);
                        // The square root of a square equals the absolute L* difference.
                        double DL = Math.Sqrt((refLab[0] - meaLab[0]) * (refLab[0] - meaLab[0]));
                        double dotPercent = job.ColorBar.Patches[matchPatch].ColorObject.GetDotPercent();
                        double weightedDL = DL * (1 - Math.Max(0, (dotPercent - 50) / (100 - 50) * 0.75));
                        avgDL += weightedDL;
                        maxDL = Math.Max(maxDL, weightedDL);
                        validPatches++;
                    }
                }
                if (validPatches > 1) avgDL /= validPatches;
                totalAvgDL += avgDL;
                totalMaxDL += maxDL;
                validScans++;
            }
            double jobAvgDL = 0;
            double jobMaxDL = 0;
            if (validScans > 0) {
                jobAvgDL = totalAvgDL / validScans;
                jobMaxDL = totalMaxDL / validScans;
            }
            Tolerance tolerance = job.FindToleranceForG7CMY();
            AvgMax returnVal = new AvgMax();
            if (tolerance != null) {
                // The CMY tolerance limits are taken as absolute values before they are shown and
                // compared.
                double defaultAvgDL = Math.Abs(Math.Round(tolerance.ColorObject.GetDeltaValue(ColorDifferenceValueType.AvgDeltaL), 2));
                double defaultMaxDL = Math.Abs(Math.Round(tolerance.ColorObject.GetDeltaValue(ColorDifferenceValueType.MaxDeltaL), 2));
                if (npdcGridView != null) {
                    npdcGridView[NPDC_REF_COLUMN, NPDC_CMY_AVG_ROW].Value = defaultAvgDL.ToString("F2");
                    npdcGridView[NPDC_REF_COLUMN, NPDC_CMY_MAX_ROW].Value = defaultMaxDL.ToString("F2");
                }
                if (validScans > 0) {
                    double[] npdcCMYAvgVals = { Math.Round(jobAvgDL, 2), defaultAvgDL };
                    if (npdcGridView != null) {
                        npdcGridView[NPDC_MEA_COLUMN, NPDC_CMY_AVG_ROW].Value = npdcCMYAvgVals;
                    }
                    double[] npdcCMYMaxVals = { Math.Round(jobMaxDL, 2), defaultMaxDL };
                    if (npdcGridView != null) {
                        npdcGridView[NPDC_MEA_COLUMN, NPDC_CMY_MAX_ROW].Value = npdcCMYMaxVals;
                    }
                    returnVal.Avg = Math.Round(jobAvgDL, 2);
                    returnVal.Max = Math.Round(jobMaxDL, 2);
                } else {
                    if (npdcGridView != null) {
                        npdcGridView[NPDC_MEA_COLUMN, NPDC_CMY_AVG_ROW].Value = null;
                        npdcGridView[NPDC_MEA_COLUMN, NPDC_CMY_MAX_ROW].Value = null;
                    }
                }
                // Returned inside the tolerance branch; without a CMY tolerance the method returns
                // null.
                return returnVal;
            }
            return null;
        }

        /// <summary>
        /// Gray balance counterpart of the NPDC loaders: weighted a*b* distance of the gray balance
        /// patches, averaged over production scans.
        /// </summary>
        private static AvgMax loadGrayBalAverageTableFromProdScans(Job job, DataGridView grayBalGridView) {
            double totalAvgDCH = 0;
            double totalMaxDCH = 0;
            int validScans = 0;
            int[] scans = job.GetProductionScanIndexes();
            IlluminantType illuminant = job.GetIlluminant();
            ObserverType observer = job.GetObserver();
            foreach (int s in scans) {
                double avgDCH = 0;
                double maxDCH = 0;
                int validPatches = 0;
                bool addOne = job.FirstScannedValueIsPrependedPaper(s);
                for (int p = 0; p < job.Scans[s].Values.Length; p++) {
                    int matchPatch = addOne ? p - 1 : p;
                    if (matchPatch == -1) {
                        continue;
                    }
                    if (matchPatch > job.ColorBar.Patches.Length - 1) {
                        break;
                    }
                    if (job.ColorBar.Patches[matchPatch].PatchType != PatchType.PATCH_TYPE_GRAYBAL)
                        continue;
                    ColorObject standard = job.FindStandardForPatch(job.ColorBar.Patches[matchPatch]);
                    if (standard == null) continue;
                    double[] refLab = standard.GetLab();
                    refLab[0] = Math.Round(refLab[0], 2);
                    refLab[1] = Math.Round(refLab[1], 2);
                    refLab[2] = Math.Round(refLab[2], 2);

                    ColorObject measured = job.Scans[s].Values[p];
                    if (measured != null) {
                        double[] meaLab = measured.GetLab(illuminant, observer);
                        meaLab[0] = Math.Round(meaLab[0], 2);
                        meaLab[1] = Math.Round(meaLab[1], 2);
                        meaLab[2] = Math.Round(meaLab[2], 2);
                        // Distance in the a*b* plane between reference and measured, both rounded
                        // to two decimals first.
                        double DCH = Math.Sqrt((refLab[1] - meaLab[1]) * (refLab[1] - meaLab[1])
                            + (refLab[2] - meaLab[2]) * (refLab[2] - meaLab[2]));
                        double dotPercent = job.ColorBar.Patches[matchPatch].ColorObject.GetDotPercent();
                        // Same weighting as the L* loaders: full weight up to 50 percent, and
                        // 0.625 at 75 percent.
                        double weightedDCH = DCH * (1 - Math.Max(0, (dotPercent - 50) / (100 - 50) * 0.75));
                        avgDCH += weightedDCH;
                        maxDCH = Math.Max(maxDCH, weightedDCH);
                        validPatches++;
                    }
                }
                if (validPatches > 1) avgDCH /= validPatches;
                totalAvgDCH += avgDCH;
                totalMaxDCH += maxDCH;
                validScans++;
            }
            double jobAvgDCH = 0;
            double jobMaxDCH = 0;
            if (validScans > 0) {
                jobAvgDCH = totalAvgDCH / validScans;
                jobMaxDCH = totalMaxDCH / validScans;
            }
            Tolerance tolerance = job.FindToleranceForG7CMY();
            AvgMax returnVal = new AvgMax();
            if (tolerance != null) {
                double defaultAvgDCH = Math.Round(tolerance.ColorObject.GetDeltaValue(ColorDifferenceValueType.AvgDeltaCH), 2);
                double defaultMaxDCH = Math.Round(tolerance.ColorObject.GetDeltaValue(ColorDifferenceValueType.MaxDeltaCH), 2);
                if (grayBalGridView != null) {
                    grayBalGridView[GBAL_REF_COLUMN, 0].Value = defaultAvgDCH.ToString("F2");
                    grayBalGridView[GBAL_REF_COLUMN, 1].Value = defaultMaxDCH.ToString("F2");
                }
                if (validScans > 0) {
                    double[] grayBalAvgVals = { Math.Round(jobAvgDCH, 2), defaultAvgDCH };
                    if (grayBalGridView != null) {
                        grayBalGridView[GBAL_MEA_COLUMN, 0].Value = grayBalAvgVals;
                    }
                    double[] grayBalMaxVals = { Math.Round(jobMaxDCH, 2), defaultMaxDCH };
                    if (grayBalGridView != null) {
                        grayBalGridView[GBAL_MEA_COLUMN, 1].Value = grayBalMaxVals;
                    }
                    returnVal.Avg = Math.Round(jobAvgDCH, 2);
                    returnVal.Max = Math.Round(jobMaxDCH, 2);
                } else {
                    if (grayBalGridView != null) {
                        grayBalGridView[GBAL_MEA_COLUMN, 0].Value = null;
                        grayBalGridView[GBAL_MEA_COLUMN, 1].Value = null;
                    }
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Fills one patch row from the average over production scans. Unlike the summary loaders,
        /// it averages the measured L*, a*, b* and density first and computes the deltas once from
        /// those averages. For example, L values of 50 and 54 against a reference of 51 give DL =
        /// |52 - 51| = 1.00.
        /// </summary>
        private void loadRowFromAverageProdScans(Job job, int rowIndex) {
            int[] prodScanIndexes = job.GetProductionScanIndexes();
            // check values
            if (rowIndex < 0 || rowIndex >= g7GridView.RowCount) return;
            int patchIndex = findPatchIndexFromRow(rowIndex);
            if (patchIndex < 0 || patchIndex >= job.ColorBar.Patches.Length) return;
            bool isSolid = job.ColorBar.Patches[patchIndex].PatchType == PatchType.PATCH_TYPE_TINTS;
            Tolerance tolerance = isSolid ? job.FindToleranceForG7K() : job.FindToleranceForG7CMY();
            if (tolerance == null) return;
            ColorObject standard = job.FindStandardForPatch(job.ColorBar.Patches[patchIndex]);
            double[] refLab = standard.GetLab();
            refLab[0] = Math.Round(refLab[0], 2);
            refLab[1] = Math.Round(refLab[1], 2);
            refLab[2] = Math.Round(refLab[2], 2);
            double refDensity = standard.GetDensity(job.DensityFilter);
            refDensity = Math.Round(refDensity, 2);
            double avgML = 0, avgMM = 0, avgMH = 0, avgDD = 0;
            int validScans = 0;
            FilterType spotDensityFilterType = standard.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
            // A single production scan without a measurement for this patch switches the whole row
            // to reference-only data, even if other scans measured it.
            bool hasMeasures = true;
            bool nonexistentDensity = false;
            foreach (int si in prodScanIndexes) {
                ColorObject measured = job.FindMeasuredColorForPatch(si, patchIndex, m_colorSpec);
                if (measured != null) {
                    // Get average Lab vals from prodscans
                    double[] colorArrLab = measured.GetLab();
                    double ML = colorArrLab[0];
                    avgML += ML;
                    double MM = colorArrLab[1];
                    avgMM += MM;
                    double MH = colorArrLab[2];
                    avgMH += MH;

                    // Get avg density vals from prodscans
                    double piDensity = measured.GetDensity(spotDensityFilterType);
                    
                    ColorObject substrate = job.FindMeasuredColorForSubstrate(si, spotDensityFilterType);
					if (substrate != null) {
						double substrateDensity = substrate.GetDensity(spotDensityFilterType);
						piDensity -= substrateDensity;
					}
                    avgDD += piDensity;
                    // Any scan whose substrate-relative density equals exactly -1 blanks the
                    // averaged measured density and DD.
                    if (piDensity == -1) nonexistentDensity = true;
                    validScans++;
                } else hasMeasures = false;
            }
            if (hasMeasures) {
                // Show average measurements in rows
                if (validScans > 0) {
                    avgML /= validScans;
					avgMM /= validScans;
					avgMH /= validScans;
					avgDD /= validScans;
                    double DL = Math.Abs(avgML - refLab[0]);
					double DCH = Math.Sqrt((avgMM - refLab[1]) * (avgMM - refLab[1])
						+ (avgMH - refLab[2]) * (avgMH - refLab[2]));
					DCH = Math.Abs(Math.Round(DCH, 2));
					avgDD = Math.Round(avgDD, 2);
					double DD = avgDD - refDensity;
					// Set avg colors in table
					Color[] refMeaColors = (Color[])g7GridView[SPLIT_COLUMN, rowIndex].Value;
					// The averaged Lab is converted to an RGB colour for the measured half of the
					// split cell, with bytes 0, 1 and 2 used as red, green and blue.
					byte[] avgColorRGB = ColorLib.LabToRGB(avgML, avgMM, avgMH);
					refMeaColors[MEA_SPLIT_INDEX] = Color.FromArgb(avgColorRGB[0], avgColorRGB[1], avgColorRGB[2]);
					g7GridView[SPLIT_COLUMN, rowIndex].Value = refMeaColors;
					if (isSolid) {
						g7GridView[MEA_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2}", avgML);
					} else {
						g7GridView[MEA_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", avgML, avgMM, avgMH);
					}
					g7GridView[DL_COLUMN, rowIndex].Value = string.Format("{0:F2}", DL);
					if (isSolid) {
						g7GridView[DCH_COLUMN, rowIndex].Value = "";
						g7GridView[DCH_COLUMN, rowIndex].Style.BackColor = INVALID_CELL_COLOR;
						g7GridView[DCH_COLUMN, rowIndex].Style.SelectionBackColor = INVALID_CELL_COLOR;
					} else g7GridView[DCH_COLUMN, rowIndex].Value = string.Format("{0:F2}", DCH);
					// some patches have no density (BCMYK)
					if (standard.GetColorType() == ColorCMYKPlusN.ColorType.CMY) {
						g7GridView[REF_D_COLUMN, rowIndex].Value = "";
						g7GridView[MEA_D_COLUMN, rowIndex].Value = "";
						g7GridView[DD_COLUMN, rowIndex].Value = "";
						g7GridView[REF_D_COLUMN, rowIndex].Style.BackColor = INVALID_CELL_COLOR;
						g7GridView[REF_D_COLUMN, rowIndex].Style.SelectionBackColor = INVALID_CELL_COLOR;
						g7GridView[MEA_D_COLUMN, rowIndex].Style.BackColor = INVALID_CELL_COLOR;
						g7GridView[MEA_D_COLUMN, rowIndex].Style.SelectionBackColor = INVALID_CELL_COLOR;
						g7GridView[DD_COLUMN, rowIndex].Style.BackColor = INVALID_CELL_COLOR;
						g7GridView[DD_COLUMN, rowIndex].Style.SelectionBackColor = INVALID_CELL_COLOR;
					} else {
						g7GridView[REF_D_COLUMN, rowIndex].Value = string.Format("{0:F2}", refDensity);
						if (nonexistentDensity) {
							g7GridView[MEA_D_COLUMN, rowIndex].Value = string.Empty;
							g7GridView[DD_COLUMN, rowIndex].Value = string.Empty;
						} else {
							g7GridView[MEA_D_COLUMN, rowIndex].Value = string.Format("{0:F2}", avgDD);
							g7GridView[DD_COLUMN, rowIndex].Value = string.Format("{0:F2}", DD);
						}
					}
				}
				if (isSolid) {
					g7GridView[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2}", refLab[0]);
				} else {
					g7GridView[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refLab[0], refLab[1], refLab[2]);
				}
			} else if (!hasMeasures) {
				// If no measurements are present, just show reference info
				Color[] refMeaColors = (Color[])g7GridView[SPLIT_COLUMN, rowIndex].Value;
				refMeaColors[MEA_SPLIT_INDEX] = Color.White;
				g7GridView[SPLIT_COLUMN, rowIndex].Value = refMeaColors;
				// In this reference-only branch the reference Lab is written with all three values
				// for every row type.
				g7GridView[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refLab[0], refLab[1], refLab[2]);
				if (standard.GetColorType() == ColorCMYKPlusN.ColorType.CMY) {
					g7GridView[REF_D_COLUMN, rowIndex].Value = "";
					g7GridView[REF_D_COLUMN, rowIndex].Style.BackColor = INVALID_CELL_COLOR;
					g7GridView[REF_D_COLUMN, rowIndex].Style.SelectionBackColor = INVALID_CELL_COLOR;
				} else {
					g7GridView[REF_D_COLUMN, rowIndex].Value = string.Format("{0:F2}", refDensity);
				}
				g7GridView[MEA_LAB_COLUMN, rowIndex].Value = string.Empty;
				g7GridView[MEA_D_COLUMN, rowIndex].Value = string.Empty;
				g7GridView[DL_COLUMN, rowIndex].Value = string.Empty;
				g7GridView[DCH_COLUMN, rowIndex].Value = string.Empty;
				g7GridView[DD_COLUMN, rowIndex].Value = string.Empty;
			}
		}

		/// <summary>
		/// Gray balance summary for one scan: weighted a*b* distance over gray balance patches,
		/// compared with the CMY tolerances. Static so it can fill another panel's grid, or none
		/// when the grid is null.
		/// </summary>
		public static AvgMax loadGrayBalTableFromScan(Job job, int scanIndex, DataGridView grayBalGridView = null) {
			double avgCH = 0;
			double maxCH = 0;
			int validPatches = 0;
			// Same scan-to-patch mapping as the production-scan loaders: a prepended paper value
			// shifts the patch index down by one.
			bool addOne = job.FirstScannedValueIsPrependedPaper(scanIndex);
			IlluminantType illuminant = job.GetIlluminant();
			ObserverType observer = job.GetObserver();
			for (int p = 0; p < job.Scans[scanIndex].Values.Length; p++) {
				int matchPatch = addOne ? p - 1 : p;
				if (matchPatch == -1) {
					continue; // discard first value (paper)
				}
				// checking number of patches to access patches bounds
				if (matchPatch > job.ColorBar.Patches.Length - 1) {
					break;
				}
				if (job.ColorBar.Patches[matchPatch].PatchType != PatchType.PATCH_TYPE_GRAYBAL)
					continue;
				ColorObject standard = job.FindStandardForPatch(job.ColorBar.Patches[matchPatch]);
				if (standard == null) continue;
				double[] refLab = standard.GetLab();
				refLab[0] = Math.Round(refLab[0], 2);
				refLab[1] = Math.Round(refLab[1], 2);
				refLab[2] = Math.Round(refLab[2], 2);

				ColorObject measured = job.Scans[scanIndex].Values[p];
				if (measured != null) {
					double[] meaLab = measured.GetLab(illuminant, observer);
					meaLab[0] = Math.Round(meaLab[0], 2);
					meaLab[1] = Math.Round(meaLab[1], 2);
					meaLab[2] = Math.Round(meaLab[2], 2);
					double DCH = Math.Sqrt((refLab[1] - meaLab[1]) * (refLab[1] - meaLab[1])
						+ (refLab[2] - meaLab[2]) * (refLab[2] - meaLab[2]));
					double dotPercent = job.ColorBar.Patches[matchPatch].ColorObject.GetDotPercent();
					double weightedDCH = DCH * (1 - Math.Max(0, (dotPercent - 50) / (100 - 50) * 0.75));
					avgCH += weightedDCH;
					maxCH = Math.Max(maxCH, weightedDCH);
					validPatches++;
				}
			}
			// For one scan the average is the plain mean of the weighted DCH values. For example,
			// 1.00, 2.00 and 3.00 give 2.00. With no measured patch it stays 0.
			if (validPatches > 1) avgCH /= validPatches;
			Tolerance tolerance = job.FindToleranceForG7CMY();
			// Stays null in both fields when there is no CMY tolerance or no measured gray balance
			// patch.
			AvgMax returnVal = new AvgMax() { Avg = null, Max = null };
			if (tolerance != null) {
				double defaultAvgDCH = Math.Round(tolerance.ColorObject.GetDeltaValue(ColorDifferenceValueType.AvgDeltaCH), 2);
				double defaultMaxDCH = Math.Round(tolerance.ColorObject.GetDeltaValue(ColorDifferenceValueType.MaxDeltaCH), 2);
				if (grayBalGridView != null) {
					grayBalGridView[GBAL_REF_COLUMN, 0].Value = defaultAvgDCH.ToString("F2");
					grayBalGridView[GBAL_REF_COLUMN, 1].Value = defaultMaxDCH.ToString("F2");
				}
				// Measured cells are set only when at least one gray balance patch was measured.
				// Otherwise they are cleared, which shows an empty cell and a status of none.
				if (validPatches > 0) {
					double[] grayBalAvgVals = { Math.Round(avgCH, 2), defaultAvgDCH };
					if (grayBalGridView != null) {
						grayBalGridView[GBAL_MEA_COLUMN, 0].Value = grayBalAvgVals;
					}
					double[] grayBalMaxVals = { Math.Round(maxCH, 2), defaultMaxDCH };
					if (grayBalGridView != null) {
						grayBalGridView[GBAL_MEA_COLUMN, 1].Value = grayBalMaxVals;
					}
					returnVal = new AvgMax() {
						Avg = Math.Round(avgCH, 2),
						Max = Math.Round(maxCH, 2)
					};
				} else {
					if (grayBalGridView != null) {
						grayBalGridView[GBAL_MEA_COLUMN, 0].Value = null;
						grayBalGridView[GBAL_MEA_COLUMN, 1].Value = null;
					}
				}
			}
			return returnVal;
		}

		/// <summary>
		/// CMY rows of the NPDC table for one scan, using weighted L* differences of the gray balance
		/// patches. Returns null when there is no CMY tolerance.
		/// </summary>
		public static AvgMax loadCMYRowsOfNPDCTableFromScan(Job job, int scanIndex, DataGridView npdcGridView = null) {
			double avgDL = 0;
			double maxDL = 0;
			int validPatches = 0;
			bool addOne = job.FirstScannedValueIsPrependedPaper(scanIndex);
			IlluminantType illuminant = job.GetIlluminant();
			ObserverType observer = job.GetObserver();
			for (int p = 0; p < job.Scans[scanIndex].Values.Length; p++) {
				int matchPatch = addOne ? p - 1 : p;
				if (matchPatch == -1) {
					continue;
				}
				// checking number of patches to access patches bounds
				if (matchPatch > job.ColorBar.Patches.Length - 1) {
					break;
				}
				if (job.ColorBar.Patches[matchPatch].PatchType != PatchType.PATCH_TYPE_GRAYBAL)
					continue;
				ColorObject standard = job.FindStandardForPatch(job.ColorBar.Patches[matchPatch]);
				if (standard == null) continue;
				double[] refLab = standard.GetLab();
				refLab[0] = Math.Round(refLab[0], 2);
				refLab[1] = Math.Round(refLab[1], 2);
				refLab[2] = Math.Round(refLab[2], 2);

				ColorObject measured = job.Scans[scanIndex].Values[p];
				if (measured != null) {
					double[] meaLab = measured.GetLab(illuminant, observer);
					meaLab[0] = Math.Round(meaLab[0], 2);
					meaLab[1] = Math.Round(meaLab[1], 2);
					meaLab[2] = Math.Round(meaLab[2], 2);
					// Absolute L* difference, written as the root of a square.
					double DL = Math.Sqrt((refLab[0] - meaLab[0]) * (refLab[0] - meaLab[0]));
					double dotPercent = job.ColorBar.Patches[matchPatch].ColorObject.GetDotPercent();
					double weightedDL = DL * (1 - Math.Max(0, (dotPercent - 50) / (100 - 50) * 0.75));
					avgDL += weightedDL;
					maxDL = Math.Max(maxDL, weightedDL);
					validPatches++;
				}
			}
			if (validPatches > 1) avgDL /= validPatches;
			Tolerance tolerance = job.FindToleranceForG7CMY();
			AvgMax returnVal = new AvgMax() { Avg = null, Max = null };
			if (tolerance != null) {
				// The CMY L* tolerances are used as absolute values, as in the production-scan
				// version.
				double defaultAvgDL = Math.Abs(Math.Round(tolerance.ColorObject.GetDeltaValue(ColorDifferenceValueType.AvgDeltaL), 2));
				double defaultMaxDL = Math.Abs(Math.Round(tolerance.ColorObject.GetDeltaValue(ColorDifferenceValueType.MaxDeltaL), 2));
				if (npdcGridView != null) {
					npdcGridView[NPDC_REF_COLUMN, NPDC_CMY_AVG_ROW].Value = defaultAvgDL.ToString("F2");
					npdcGridView[NPDC_REF_COLUMN, NPDC_CMY_MAX_ROW].Value = defaultMaxDL.ToString("F2");
				}
				if (validPatches > 0) {
					double[] npdcCMYAvgVals = { Math.Round(avgDL, 2), defaultAvgDL };
					if (npdcGridView != null) {
						npdcGridView[NPDC_MEA_COLUMN, NPDC_CMY_AVG_ROW].Value = npdcCMYAvgVals;
					}
					double[] npdcCMYMaxVals = { Math.Round(maxDL, 2), defaultMaxDL };
					if (npdcGridView != null) {
						npdcGridView[NPDC_MEA_COLUMN, NPDC_CMY_MAX_ROW].Value = npdcCMYMaxVals;
					}
					returnVal = new AvgMax() { Avg = Math.Round(avgDL, 2), Max = Math.Round(maxDL, 2) };
				} else {
					if (npdcGridView != null) {
						npdcGridView[NPDC_MEA_COLUMN, NPDC_CMY_AVG_ROW].Value = null;
						npdcGridView[NPDC_MEA_COLUMN, NPDC_CMY_MAX_ROW].Value = null;
					}
				}
				return returnVal;
			}
			return null;
		}

		/// <summary>
		/// K rows of an NPDC grid for one scan: the weighted L* difference over measured 25, 50 and
		/// 75 percent K tints, compared with the K tolerance. The result holds nulls when there is
		/// no tolerance or no such patch.
		/// </summary>
		public static AvgMax loadKRowsOfNPDCTableFromScan(Job job, int scanIndex, DataGridView npdcGridView = null) {
			double avgDL = 0;
			double maxDL = 0;
			int validPatches = 0;
			bool addOne = job.FirstScannedValueIsPrependedPaper(scanIndex);
			IlluminantType illuminant = job.GetIlluminant();
			ObserverType observer = job.GetObserver();
			for (int p = 0; p < job.Scans[scanIndex].Values.Length; p++) {
				int matchPatch = addOne ? p - 1 : p;
				if (matchPatch == -1) {
					continue;
				}
				// checking number of patches to access patches bounds
				if (matchPatch > job.ColorBar.Patches.Length - 1) {
					break;
				}
				// Unmeasured values, non-tint patches and tints of any colour other than K are
				// skipped before the standard is looked up.
				if (job.ColorBar.Patches[matchPatch].PatchType != PatchType.PATCH_TYPE_TINTS
					|| job.Scans[scanIndex].Values[p] == null
					|| job.ColorBar.Patches[matchPatch].ColorObject.GetColorType() != ColorCMYKPlusN.ColorType.K)
					continue;
				double percent = job.ColorBar.Patches[matchPatch].ColorObject.GetDotPercent();
				// Exact comparison: only tints reported as exactly 25, 50 or 75 percent take part.
				// For these the weight is 1, 1 and 0.625.
				if (percent != 25 && percent != 50 && percent != 75)
					continue;
				ColorObject standard = job.FindStandardForPatch(job.ColorBar.Patches[matchPatch]);
				if (standard == null) continue;
				double[] refLab = standard.GetLab();
				refLab[0] = Math.Round(refLab[0], 2);
				refLab[1] = Math.Round(refLab[1], 2);
				refLab[2] = Math.Round(refLab[2], 2);

				ColorObject measured = job.Scans[scanIndex].Values[p];
				if (measured != null) {
					double[] meaLab = measured.GetLab(illuminant, observer);
					meaLab[0] = Math.Round(meaLab[0], 2);
					meaLab[1] = Math.Round(meaLab[1], 2);
					meaLab[2] = Math.Round(meaLab[2], 2);
					double DL = Math.Sqrt((refLab[0] - meaLab[0]) * (refLab[0] - meaLab[0]));
					double dotPercent = job.ColorBar.Patches[matchPatch].ColorObject.GetDotPercent();
					double weightedDL = DL * (1 - Math.Max(0, (dotPercent - 50) / (100 - 50) * 0.75));
					avgDL += weightedDL;
					maxDL = Math.Max(maxDL, weightedDL);
					validPatches++;
				}
			}
			if (validPatches > 1) avgDL /= validPatches;
			Tolerance tolerance = job.FindToleranceForG7K();
			AvgMax returnVal = new AvgMax() { Avg = null, Max = null };
			if (tolerance != null) {
				double defaultAvgDL = Math.Round(tolerance.ColorObject.GetDeltaValue(ColorDifferenceValueType.AvgDeltaL), 2);
				double defaultMaxDL = Math.Round(tolerance.ColorObject.GetDeltaValue(ColorDifferenceValueType.MaxDeltaL), 2);
				if (npdcGridView != null) {
					npdcGridView[NPDC_REF_COLUMN, NPDC_K_AVG_ROW].Value = defaultAvgDL.ToString("F2");
					npdcGridView[NPDC_REF_COLUMN, NPDC_K_MAX_ROW].Value = defaultMaxDL.ToString("F2");
				}
				if (validPatches > 0) {
					double[] npdcCMYAvgVals = { Math.Round(avgDL, 2), defaultAvgDL };
					if (npdcGridView != null) {
						npdcGridView[NPDC_MEA_COLUMN, NPDC_K_AVG_ROW].Value = npdcCMYAvgVals;
					}
					double[] npdcCMYMaxVals = { Math.Round(maxDL, 2), defaultMaxDL };
					if (npdcGridView != null) {
						npdcGridView[NPDC_MEA_COLUMN, NPDC_K_MAX_ROW].Value = npdcCMYMaxVals;
					}
					returnVal = new AvgMax() { Avg = Math.Round(avgDL, 2), Max = Math.Round(maxDL, 2) };
				} else {
					if (npdcGridView != null) {
						npdcGridView[NPDC_MEA_COLUMN, NPDC_K_AVG_ROW].Value = null;
						npdcGridView[NPDC_MEA_COLUMN, NPDC_K_MAX_ROW].Value = null;
					}
				}
			}
			return returnVal;
		}

		/// <summary>
		/// Height needed to show all three grids without scrolling, plus 20 pixels. RowCount
		/// includes the K rows that InitFromJob may have hidden.
		/// </summary>
		public int FilledHeight {
			get {
				int result = refHeaderLabel.Height + g7GridView.ColumnHeadersHeight + g7GridView.RowCount * g7GridView.RowTemplate.Height
					+ grayBalGridView.ColumnHeadersHeight + grayBalGridView.RowCount * grayBalGridView.RowTemplate.Height
					+ npdcGridView.ColumnHeadersHeight + npdcGridView.RowCount * npdcGridView.RowTemplate.Height + 20;
				return result;
			}
		}

		/// <summary>
		/// Grades a summary row from its {value, tolerance} array and returns none when the cell
		/// holds no such array. With the warning threshold on, a value is a warning when it is
		/// above the threshold percentage of the tolerance and at most the tolerance. For example,
		/// threshold 80 and tolerance 2.00 make 1.70 a warning, 2.10 a fail and 1.50 a pass.
		/// </summary>
		private TriStatus calcStatusForRow(DataGridView gridView, int rowIndex) {
			int meaColIndex = gridView == grayBalGridView ? GBAL_MEA_COLUMN : NPDC_MEA_COLUMN;
			if (gridView[meaColIndex, rowIndex].Value != null && gridView[meaColIndex, rowIndex].Value is double[]) {
				double[] valArr = (double[])gridView[meaColIndex, rowIndex].Value;
				if (m_job.EnableWarningThreshold) {
					if (valArr[0] > valArr[1]) return TriStatus.fail;
					else if (valArr[0] > (m_job.SpecWarningThreshold / 100.0) * valArr[1] && valArr[0] <= valArr[1]) return TriStatus.warning;
					else return TriStatus.pass;
				} else {
					if (valArr[0] > valArr[1]) return TriStatus.fail;
					else return TriStatus.pass;
				}
			}
			return TriStatus.none;
		}

		/// <summary>
		/// Specific status for G7 table. Checks Gray Bal and NPDC tables.
		/// </summary>
		public TriStatus CalcStatus(List<PatchAlertStatus> ignorePatches) {
			TriStatus finalStatus = TriStatus.none;

			TriStatus status;

			int warningCount = 0;

			// Any ignore entry with the G7DLCH metric turns every row to none, so the method then
			// returns none.
			bool ignoreDLCHrows =   // DL CH Index -1 == false, index 0+ == true
				ignorePatches.FindIndex(p => p.Metric == PatchAlertMetricType.G7DLCH) != -1;

			if (m_job.EnableWarningThreshold) {
				// Rows from grayBal table
				status = ignoreDLCHrows ? TriStatus.none : calcStatusForRow(grayBalGridView, 0); // DLCH
				// This condition reduces to status == pass: a passing row lifts the result from
				// none to pass.
				if (status != TriStatus.none && status == TriStatus.pass) finalStatus = TriStatus.pass;
				if (status == TriStatus.warning) warningCount++;
				if (status == TriStatus.fail) return status;
				status = ignoreDLCHrows ? TriStatus.none : calcStatusForRow(grayBalGridView, 1); // DLCH
				if (status != TriStatus.none && status == TriStatus.pass) finalStatus = TriStatus.pass;
				if (status == TriStatus.warning) warningCount++;
				if (status == TriStatus.fail) return status;

				// Rows from NPDC Table
				status = ignoreDLCHrows ? TriStatus.none : calcStatusForRow(npdcGridView, 0); // DL
				if (status != TriStatus.none && status == TriStatus.pass) finalStatus = TriStatus.pass;
				if (status == TriStatus.warning) warningCount++;
				if (status == TriStatus.fail) return status;
				status = ignoreDLCHrows ? TriStatus.none : calcStatusForRow(npdcGridView, 1); // DL
				if (status != TriStatus.none && status == TriStatus.pass) finalStatus = TriStatus.pass;
				if (status == TriStatus.warning) warningCount++;
				if (status == TriStatus.fail) return status;
				// With the warning threshold on, each K row is graded only while it is visible.
				if (npdcGridView.Rows[NPDC_K_AVG_ROW].Visible) {
					status = ignoreDLCHrows ? TriStatus.none : calcStatusForRow(npdcGridView, 2); // DL -K
					if (status != TriStatus.none && status == TriStatus.pass) finalStatus = TriStatus.pass;
					if (status == TriStatus.warning) warningCount++;
					if (status == TriStatus.fail) return status;
				}
				if (npdcGridView.Rows[NPDC_K_MAX_ROW].Visible) {
					status = ignoreDLCHrows ? TriStatus.none : calcStatusForRow(npdcGridView, 3); // DL -K
					if (status != TriStatus.none && status == TriStatus.pass) finalStatus = TriStatus.pass;
					if (status == TriStatus.warning) warningCount++;
					if (status == TriStatus.fail) return status;
				}

				// warnings 
				if (warningCount > 0) {
					return TriStatus.warning;
				}
			} else {
				// Without the warning threshold, rows can only pass, fail or be none. The two K
				// rows are graded here whether or not they are visible.
				status = ignoreDLCHrows ? TriStatus.none : calcStatusForRow(grayBalGridView, 0); // DLCH
				if (status != TriStatus.none && status == TriStatus.pass) finalStatus = TriStatus.pass;
				if (status == TriStatus.fail) return status;
				status = ignoreDLCHrows ? TriStatus.none : calcStatusForRow(grayBalGridView, 1); // DLCH
				if (status != TriStatus.none) finalStatus = TriStatus.pass;
				if (status == TriStatus.fail) return status;
				status = ignoreDLCHrows ? TriStatus.none : calcStatusForRow(npdcGridView, 0); // DL
				if (status != TriStatus.none) finalStatus = TriStatus.pass;
				if (status == TriStatus.fail) return status;
				status = ignoreDLCHrows ? TriStatus.none : calcStatusForRow(npdcGridView, 1); // DL
				if (status != TriStatus.none) finalStatus = TriStatus.pass;
				if (status == TriStatus.fail) return status;
				status = ignoreDLCHrows ? TriStatus.none : calcStatusForRow(npdcGridView, 2); // DL -K
				if (status != TriStatus.none) finalStatus = TriStatus.pass;
				if (status == TriStatus.fail) return status;
				status = ignoreDLCHrows ? TriStatus.none : calcStatusForRow(npdcGridView, 3); // DL -K
				if (status != TriStatus.none) finalStatus = TriStatus.pass;
				if (status == TriStatus.fail) return status;
			}
			// Reached with no failure and no warning: pass if any row passed, otherwise none.
			return finalStatus;
		}
	}
}
