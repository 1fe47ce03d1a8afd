/*
 * Edits a list of TVI curves in a grid, one curve per row, holding its name, the live ColorTVI
 * object and, for curves that were loaded, a copy made at load time. Selecting a row fills
 * nameBox, two parallel rows of point text boxes (tvi boxes for y, tv boxes for x) and the line
 * graph from that curve. Edits flow back through the TextChanged handlers straight into the
 * selected curve. m_isLoading is the shared guard that stops those handlers from writing back
 * while code fills the boxes itself. On save, changed or new curves whose names clash with another
 * row keep the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
	public partial class TVICurvesDlg : Form
	{
		/// <summary>
		/// Cell column indexes: row label, the ColorTVI being edited, and the copy taken when the
		/// curve was loaded (null for added or duplicated rows).
		/// </summary>
		private const int COLUMN_NAME = 0;
		private const int COLUMN_OBJ = 1;
		private const int COLUMN_ORIG = 2;

		#region properties
		/// <summary>
		/// The getter returns the live objects from the object column, so edits made in the dialog
		/// are visible to the caller.
		/// </summary>
		public ColorTVI[] TVICurves
		{
			get
			{
				ColorTVI[] curves = new ColorTVI[dataGridView1.RowCount];
				for (int i = 0; i < dataGridView1.RowCount; i++)
				{
					curves[i] = (ColorTVI)dataGridView1[COLUMN_OBJ, i].Value;
				}
				return curves;
			}
			set
			{
				// The setter rebuilds the grid, skipping curves with fewer than 3 points, which
				// matches the 3-box minimum enforced by updateControls.
				dataGridView1.RowCount = 0;
				foreach (ColorTVI tviCurve in value)
				{
					//-- don't even add curves without at least 3 points
					if (tviCurve.Points.Length > 2)
					{
						// Stored in the original column so SaveButton_Click can tell whether the
						// curve was edited.
						ColorTVI original = new ColorTVI(tviCurve);
						dataGridView1.Rows.Add(new object[] { tviCurve.Name, tviCurve, original });
					}
				}
				if (dataGridView1.RowCount > 0)
					dataGridView1.Rows[0].Selected = true;
				updateControls();
			}
		}
		#endregion

		/// <summary>
		/// Parallel lists indexed by point number; each box's Tag holds its index into these lists
		/// and into the curve's Points array.
		/// </summary>
		List<TextBox> m_tviTextBoxes;
		List<TextBox> m_tvTextBoxes;
		/// <summary>
		/// Last valid text per box, restored when new text fails to parse.
		/// </summary>
		List<string> m_prev_tviText;
		List<string> m_prev_tvText;
		/// <summary>
		/// While true, the box and name TextChanged handlers return at once, so text set by code is
		/// not written back into the curve.
		/// </summary>
		bool m_isLoading = false;
		ColorTVI m_tviOrig = null;
		ColorTVI m_tviCurrent = null;

		#region constructor
		public TVICurvesDlg()
		{
			InitializeComponent();
			// Tag is the point index read by the TextChanged handlers; it must be an int, not the
			// empty string set in the designer.
			tviBox1.Tag = 0;
			tvBox1.Tag = 0;
			tviBox1.TextChanged += tviBox_TextChanged;
			tviBox1.Leave += TextBox_Leave;
			tvBox1.TextChanged += tvBox_TextChanged;
			tvBox1.Leave += TextBox_Leave;
			m_tviTextBoxes = new List<TextBox>();
			m_tviTextBoxes.Add(tviBox1);
			m_tvTextBoxes = new List<TextBox>();
			m_tvTextBoxes.Add(tvBox1);
			m_prev_tviText = new List<string>();
			m_prev_tviText.Add(tviBox1.Text);
			m_prev_tvText = new List<string>();
			m_prev_tvText.Add(tvBox1.Text);
			dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
			saveButton.Click += SaveButton_Click;
		}
		#endregion

		/// <summary>
		/// saveButton already carries DialogResult.OK from the designer, so setting DialogResult to
		/// None here is what keeps the form open on a name clash.
		/// </summary>
		private void SaveButton_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < dataGridView1.RowCount; i++)
			{
				ColorTVI curr = (ColorTVI)dataGridView1[COLUMN_OBJ, i].Value;
				ColorTVI orig = (ColorTVI)dataGridView1[COLUMN_ORIG, i].Value;
				for (int j = 0; j < dataGridView1.RowCount; j++)
				{
					ColorTVI check = (ColorTVI)dataGridView1[COLUMN_OBJ, j].Value;
					// Row i is only checked when it is new (no original) or ColorTVICompare
					// against its original returns false; two unedited rows that share a name
					// pass.
					if (i != j && (orig != null && !curr.ColorTVICompare(orig) || (orig == null)) && curr.Name == check.Name)
					{
						MessageBox.Show(Strings.MessageBoxStrings.MultipleCurvesExist);
						this.DialogResult = DialogResult.None;
						return;
					}
				}
			}
			this.DialogResult = DialogResult.OK;
		}
		#region dataGridView_functions
		private void dataGridView1_SelectionChanged(object sender, EventArgs e)
		{
			if (dataGridView1.SelectedRows.Count < 1)
				return; // bail if we don't have a selected row

			//-- don't trigger textbox changed events while loading
			bool wasLoading = m_isLoading;
			// Setting nameBox.Text below would otherwise fire name_TextChanged and write the name
			// back into the grid.
			m_isLoading = true;
			ColorTVI tvi = (ColorTVI)dataGridView1[COLUMN_OBJ, dataGridView1.SelectedRows[0].Index].Value;

			nameBox.Text = tvi.Name;
			loadPointBoxes(tvi);
			loadLineGraph(tvi);

			updateControls();//-- update enabled state of controls

			m_isLoading = wasLoading;
		}

		private void loadPointBoxes(ColorTVI tvi)
		{
			setNumPtBoxes(tvi.Points.Length);

			// put loaded points into text boxes
			for (int i = 0; i < tvi.Points.Length; i++)
			{
				// Example: a y of 15.456 shows as "15.46".
				m_tviTextBoxes[i].Text = Math.Round(tvi.Points[i].y,2).ToString();
				m_tvTextBoxes[i].Text = Math.Round(tvi.Points[i].x, 2).ToString();
			}
		}

		private void loadLineGraph(ColorTVI tvi)
		{
			double[] y = new double[tvi.Points.Length];
			double[] x = new double[tvi.Points.Length];
			for (int i = 0; i < tvi.Points.Length; i++)
			{
				// The graph plots values rounded to one decimal, coarser than the two shown in the
				// boxes.
				y[i] = Math.Round(tvi.Points[i].y, 1);
				x[i] = Math.Round(tvi.Points[i].x, 1);
			}
			// Replaces curve 0 of the graph while keeping its current color.
			tintLineGraph1.setCurve(0, x, y, tintLineGraph1.Curves[0].Color, false);
			tintLineGraph1.Refresh();
		}

		#endregion

		#region add/del functions
		private bool curveNameExists(string name)
		{
			for (int i = 0; i < dataGridView1.RowCount; i++)
			{
				if ((string)dataGridView1[COLUMN_NAME, i].Value == name)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Appends " 1", " 2" and so on until no row label matches; the base is cut to 45
		/// characters only once a clash occurs, so a longer unused name is returned as is.
		/// </summary>
		private string makeUniqueNewCurveName
		(
			string baseName
		)
		{
			string candidateName = baseName;
			int counter = 1;
			while (curveNameExists(candidateName))
			{
				if (baseName.Length > 45)
					baseName = baseName.Substring(0, 45);
				candidateName = string.Format("{0:S} {1:D}", baseName, counter++);
			}
			return candidateName;
		}
		private ColorTVI makeNewCurve()
		{
			// Five points at x 0, 25, 50, 75, 100 rising to y 20 in the middle.
			double[] x = new double[] { 0, 25, 50, 75, 100 };
			double[] y = new double[] { 0, 15, 20, 15, 0 };
			return new ColorTVI(makeUniqueNewCurveName(Strings.StringConstants.NewCurve), x, y);
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			ColorTVI tviCurve = makeNewCurve();
			// A null original marks the row as new, so the duplicate-name check on save always
			// applies to it.
			dataGridView1.Rows.Add(new object[] { tviCurve.Name, tviCurve, null });
			int selectedRow = dataGridView1.RowCount - 1;
			// Selecting the row fires SelectionChanged, which loads its boxes and graph.
			dataGridView1.Rows[selectedRow].Selected = true;
			dataGridView1.FirstDisplayedScrollingRowIndex = selectedRow;
		}

		private void delButton_Click(object sender, EventArgs e)
		{
			// Relies on a selected row; the button is enabled only when one exists.
			int selectedRow = dataGridView1.SelectedRows[0].Index;
			dataGridView1.Rows.RemoveAt(selectedRow);

			// Keeps the same index, or the new last row when the last row was deleted; for example
			// deleting index 2 of 3 rows selects index 1. With no rows left, -1 skips selection
			// and updateControls hides the edit panel.
			selectedRow = Math.Min(selectedRow, dataGridView1.RowCount - 1);
			if (selectedRow >= 0)
			{
				dataGridView1.Rows[selectedRow].Selected = true;
				dataGridView1.FirstDisplayedScrollingRowIndex = selectedRow; // for some reason on very first delete the scroll bar becomes unresponsive before selection makes it to top row
			}
			else
			{
				updateControls();
			}
		}

		private void updateControls()
		{
			delButton.Enabled = dataGridView1.SelectedRows.Count > 0;
			dupButton.Enabled = dataGridView1.SelectedRows.Count > 0;
			// Bounds the point count to between 3 and 21 boxes.
			addPtButton.Enabled = m_tviTextBoxes.Count < 21;
			delPtButton.Enabled = m_tviTextBoxes.Count > 3;

			// show/hide appropriate help text
			if (dataGridView1.RowCount == 0)
			{
				instructionLabel.Show();
				panel1.Hide();
			}
			else
			{
				instructionLabel.Hide();
				panel1.Show();
			}
		}
		#endregion

		private void tvBox_TextChanged(object sender, EventArgs e)
		{
			// when loading, we trigger these events and we don't want to update the state
			if (m_isLoading)
				return;

			// shortcut references
			TextBox tvBox = (TextBox)sender;

			if (string.IsNullOrWhiteSpace(tvBox.Text))
				return; // let the Leave function reset this

			// int parse only, so typing "-" alone is rejected and restored, unlike the tvi boxes.
			int index = (int)tvBox.Tag;

			// update currCurve point values according to text box data
			// if value is not valid, restore previous value and bail
			int x;
			if (!int.TryParse(tvBox.Text, out x))
			{
				// The guard keeps the restoring assignment from re-entering this handler.
				m_isLoading = true;
				tvBox.Text = m_prev_tvText[index];
				m_isLoading = false;
				return;
			}
			m_prev_tvText[index] = tvBox.Text;

			int selectedRow = dataGridView1.SelectedRows[0].Index;
			ColorTVI curr = (ColorTVI)dataGridView1[COLUMN_OBJ, selectedRow].Value;


			curr.Points[index].x = x;

			loadLineGraph(curr);
		}

		//call this when adding or deleting ctrl points
		private void updateTVICurveFromPointBoxes(ColorTVI tvi)
		{
			// Replaces the Points array with one sized to the box count; a box that fails to parse
			// yields 0 because TryParse sets its out value to 0 on failure.
			tvi.Points = new ColorTVI.TVIPoint[m_tviTextBoxes.Count];

			// update tvi by parsing values from text boxes
			for (int i = 0; i < tvi.Points.Length; i++)
			{
				double tviValue; int tvValue;
				double.TryParse(m_tviTextBoxes[i].Text, out tviValue);
				int.TryParse(m_tvTextBoxes[i].Text, out tvValue);
				tvi.Points[i].y = tviValue;
				tvi.Points[i].x = tvValue;
			}
		}

		private void tviBox_TextChanged(object sender, EventArgs e)
		{
			// when loading, we trigger these events and we don't want to update the state
			if (m_isLoading)
				return;

			// shortcut references
			TextBox tvBox = (TextBox)sender;

			// "-" and "." are accepted as partial entries so a negative or decimal value can be
			// typed; TextBox_Leave turns them into "0".
			if (string.IsNullOrWhiteSpace(tvBox.Text) || tvBox.Text == "-"
				|| tvBox.Text == ".")
			{
				return; // let the Leave function reset this
			}

			int index = (int)tvBox.Tag;

			// update currCurve point values according to text box data
			// if value is not valid, restore previous value and bail
			double y;
			if (!double.TryParse(tvBox.Text, out y))
			{
				m_isLoading = true;
				tvBox.Text = m_prev_tviText[index];
				m_isLoading = false;
				return;
			}
			m_prev_tviText[index] = tvBox.Text;

			int selectedRow = dataGridView1.SelectedRows[0].Index;
			ColorTVI curr = (ColorTVI)dataGridView1[COLUMN_OBJ, selectedRow].Value;

			curr.Points[index].y = y;

			loadLineGraph(curr);
		}

		private void TextBox_Leave(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			// default to 0 when leaving
			if (string.IsNullOrWhiteSpace(tb.Text) || tb.Text == "-"
					|| tb.Text == ".")
			{
				m_isLoading = false;
				// m_isLoading is false here, so the TextChanged handler runs on "0" and stores 0
				// into the selected curve's point.
				tb.Text = "0";
				m_isLoading = false;
			}
		}

		private void name_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			// Set before the grid cell is written so any change events raised by the grid see the
			// guard.
			m_isLoading = true;
			if (dataGridView1.SelectedRows.Count > 0)
			{
				int selectedRow = dataGridView1.SelectedRows[0].Index;
				dataGridView1[COLUMN_NAME, selectedRow].Value = nameBox.Text;
				ColorTVI currTvi = (ColorTVI)dataGridView1[COLUMN_OBJ, selectedRow].Value;
				currTvi.Name = nameBox.Text;
				dataGridView1.Refresh();
			}
			m_isLoading = false;
		}

		private void dupButton_Click(object sender, EventArgs e)
		{
			if (dataGridView1.SelectedRows.Count < 1)
				return;

			int currRow = dataGridView1.SelectedRows[0].Index;
			ColorTVI currTvi = (ColorTVI)dataGridView1[1, currRow].Value;
			// The copy gets a unique name from its source's name and a null original, so it is
			// treated as new on save.
			ColorTVI dup = new ColorTVI(currTvi);
			dup.Name = makeUniqueNewCurveName(dup.Name);

			dataGridView1.Rows.Add(new object[] { dup.Name, dup, null });

			//-- select new row
			int newLastRow = dataGridView1.RowCount - 1;
			dataGridView1.Rows[newLastRow].Selected = true;
			dataGridView1.FirstDisplayedScrollingRowIndex = newLastRow;
		}

		private void addPtButton_Click(object sender, EventArgs e)
		{
			// Order matters: boxes are added and refilled first, then the curve is rebuilt from
			// them, because updateTVICurveFromPointBoxes sizes Points from the box count.
			addPtBoxes();
			smoothTextBoxValuesForCurve();
			updateTabIndexes();
			//-- update current tvi's points from the point box values
			int selectedRow = dataGridView1.SelectedRows[0].Index;
			ColorTVI currTvi = (ColorTVI)dataGridView1[1, selectedRow].Value;
			updateTVICurveFromPointBoxes(currTvi);
			//-- update the graph and controls
			loadLineGraph(currTvi);
			updateControls();
		}

		private void delPtButton_Click(object sender, EventArgs e)
		{
			deletePtBoxes();
			smoothTextBoxValuesForCurve();
			updateTabIndexes();
			//-- update current tvi's points from the point box values
			int selectedRow = dataGridView1.SelectedRows[0].Index;
			ColorTVI currTvi = (ColorTVI)dataGridView1[1, selectedRow].Value;
			updateTVICurveFromPointBoxes(currTvi);
			//-- update the graph and controls
			loadLineGraph(currTvi);
			updateControls();
		}
		private void updateTabIndexes()
		{
			// Numbers tab stops consecutively from the first tvi box: all tvi boxes, then all tv
			// boxes. With 3 points and tviBox1 at 5, tvi boxes get 5 to 7 and tv boxes 8 to 10.
			int min = m_tviTextBoxes[0].TabIndex;
			for (int i = 0; i < m_tviTextBoxes.Count; i++)
				m_tviTextBoxes[i].TabIndex = min++;
			for (int i = 0; i < m_tvTextBoxes.Count; i++)
				m_tvTextBoxes[i].TabIndex = min++;
		}
		private void addPtBoxes()
		{
			bool wasLoading = m_isLoading;
			m_isLoading = true;
			// shortcut textbox
			TextBox currTviBox = m_tviTextBoxes[m_tviTextBoxes.Count - 1];
			TextBox currTvBox = m_tvTextBoxes[m_tvTextBoxes.Count - 1];

			// set up and align new text box
			TextBox newTviBox = new TextBox();
			// The new box's Tag is its index, which equals the list count before it is added.
			newTviBox.Tag = m_tviTextBoxes.Count;
			newTviBox.Name = "tviBox" + (m_tviTextBoxes.Count + 1).ToString();
			newTviBox.Text = "0";
			newTviBox.Size = currTviBox.Size;
			// last box + padding
			newTviBox.Location = new Point(currTviBox.Right + 3, currTviBox.Top);

			newTviBox.TextChanged += tviBox_TextChanged;
			newTviBox.Leave += TextBox_Leave;

			// store in panel first so that xPos calc works
			tviBox1.Parent.Controls.Add(newTviBox);
			// add to collection
			m_tviTextBoxes.Add(newTviBox);
			m_prev_tviText.Add(newTviBox.Text);

			// set up and align new text box
			TextBox newTvBox = new TextBox();
			newTvBox.Tag = m_tvTextBoxes.Count;
			newTvBox.Name = "tvBox" + (m_tvTextBoxes.Count + 1).ToString();
			newTvBox.Text = "0";
			newTvBox.Size = currTvBox.Size;
			// last box + padding
			newTvBox.Location = new Point(currTvBox.Right + 3, currTvBox.Top);

			newTvBox.TextChanged += tvBox_TextChanged;
			newTvBox.Leave += TextBox_Leave;
			// store in panel first so that xPos calc works
			tviBox1.Parent.Controls.Add(newTvBox);
			// add to collection
			m_tvTextBoxes.Add(newTvBox);
			m_prev_tvText.Add(newTvBox.Text);

			m_isLoading = wasLoading;
		}
		/// <summary>
		/// Discards the curve's y values except their maximum and rebuilds a symmetric shape rising
		/// from 0 at both ends; the maximum starts at 0, so all-negative values give all zeros.
		/// </summary>
		private void smoothTextBoxValuesForCurve()
		{
			bool wasLoading = m_isLoading;
			m_isLoading = true;
			double max = 0;

			foreach (TextBox tb in m_tviTextBoxes)
				max = Math.Max(max, Double.Parse(tb.Text));

			// Example with 6 boxes and max 20: halfway 3, even count so increment 10, giving 0,
			// 10, 20, 20, 10, 0. With 5 boxes: halfway 2, increment 10, giving 0, 10, 20, 10, 0.
			int halfway = m_tviTextBoxes.Count / 2;
			double increment = (m_tviTextBoxes.Count % 2 == 0) ? 
				max / (halfway - 1) : 
				max / halfway;
			double val = 0;
			for (int i = 0; i < halfway; i++)
			{
				m_tviTextBoxes[i].Text = Math.Round(val).ToString();
				val += increment;
			}
			val = 0;
			for (int i = m_tviTextBoxes.Count - 1; i >= halfway; i--)
			{
				m_tviTextBoxes[i].Text = Math.Round(val).ToString();
				val += increment;
			}

			// x values are spread evenly over 0 to 100; 4 boxes give 0, 33, 67, 100.
			double incr = 100.0 / (m_tvTextBoxes.Count - 1);
			for (int i = 0; i < m_tvTextBoxes.Count; i++)
			{
				m_tvTextBoxes[i].Text = Math.Round(i*incr).ToString();
			}

			m_isLoading = wasLoading;
		}

		private void deletePtBoxes()
		{
			// Always removes the last tvi and tv box together, keeping all four lists the same
			// length.
			tviBox1.Parent.Controls.Remove(m_tviTextBoxes[m_tviTextBoxes.Count - 1]);
			m_tviTextBoxes.RemoveAt(m_tviTextBoxes.Count - 1);
			m_prev_tviText.RemoveAt(m_prev_tviText.Count - 1);

			tvBox1.Parent.Controls.Remove(m_tvTextBoxes[m_tvTextBoxes.Count - 1]);
			m_tvTextBoxes.RemoveAt(m_tvTextBoxes.Count - 1);
			m_prev_tvText.RemoveAt(m_prev_tvText.Count - 1);
		}

		private void setNumPtBoxes(int num)
		{
			// cache the count before we start adding
			int origCount = m_tviTextBoxes.Count;
			// New boxes start at "0"; loadPointBoxes overwrites them right after this call.
			if (origCount < num)
			{
				for (int i = origCount; i < num; i++)
				{
					addPtBoxes();
				}
			}
			else if (m_tviTextBoxes.Count > num)
			{
				for (int i = origCount; i > num; i--)
				{
					deletePtBoxes();
				}
			}
			updateTabIndexes();
		}
	}
}
