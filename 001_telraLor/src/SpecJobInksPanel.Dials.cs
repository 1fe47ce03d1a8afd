/*
 * Handles edits to the colour-target dials of the job inks panel. Each ValueChanged handler finds
 * the dial set that raised the event and builds a new ColorObject from the selected item of the
 * matching combo box. It writes the dial values into that object, then either inserts it at the
 * top of the list as a "(Custom)" entry or puts it in place of the selected entry. The m_isLoading
 * flag is shared with the rest of the class: every ValueChanged handler returns at once while it
 * is set, and the solid, overprint, gray-balance and G7 handlers set it themselves while they
 * rewrite their combo box. Enter and DoubleClick handlers pre-select dial text so values can be
 * typed over, and the rest covers save validation, the anilox lookup-table menu and showing the
 * substrate and solids boxes.
 */
using System;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
	/// <summary>
	/// Displays the job target colors and lets the user change them.
	/// </summary>
	public partial class SpecJobInksPanel : UserControl
	{
		/// <summary>
		/// Applies the three substrate dials to a copy of the selected substrate colour. It does
		/// nothing during loading, or when the selected item is not a ColorObject, which includes
		/// the case where nothing is selected.
		/// </summary>
		private void subLabDial_ValueChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			if (!(substrateComboBox.SelectedItem is ColorObject)) return;

			ColorObject color = new ColorObject((ColorObject)substrateComboBox.SelectedItem);

			// An existing Lab value is overwritten in place. Otherwise Lab is added and any Ref31
			// spectral curve is dropped, so the new Lab becomes the colour's measurement.
			if (color.HasColorValueType(ColorValueType.Lab))
			{
				color.SetLab((double)subLDial.Value, (double)subADial.Value, (double)subBDial.Value);
			}
			else
			{
				color.AddLab(new ColorCIELab((double)subLDial.Value, (double)subADial.Value, (double)subBDial.Value));
				//Remove the spectral curve
				if (color.HasColorValueType(ColorValueType.Ref31)) color.RemoveColorValue(ColorValueType.Ref31);
			}

			// Example: editing "Paper" gives a copy named "Paper (Custom)", inserted at index 0
			// and selected. The original "Paper" stays one place lower. A second edit finds the
			// suffix and takes the other branch.
			if (!color.Name.EndsWith("(Custom)"))
			{
				color.Name += " (Custom)";
                substrateComboBox.Items.Insert(0, color);
                substrateComboBox.SelectedIndex = 0;
			}
			else
			{
                // The selected entry is already custom, so the new copy takes its slot rather than
                // adding another row. Refresh redraws the box so the changed values show.
                substrateComboBox.Items[substrateComboBox.SelectedIndex] = color;
                substrateComboBox.Refresh();
			}

			// updateCustomLabel runs only after the combo box holds the edited colour.
			updateCustomLabel();
		}

		/// <summary>
		/// Applies one solid row's L, A, B and density dials to a copy of that row's selected
		/// colour. The row is found through m_solidRows rather than by control name, so one handler
		/// serves every solid row.
		/// </summary>
		private void solidDial_ValueChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;

			NumericUpDown dial = sender as NumericUpDown;
			// Each solid dial's Tag must hold a boxed int that indexes m_solidRows; the unboxing
			// cast throws for any other Tag.
			int rowId = (int)dial.Tag;

			//Copy the color.
			ComboBox colorBox = m_solidRows[rowId].comboBox;
			NumericUpDown LDial = m_solidRows[rowId].LDial;
			NumericUpDown ADial = m_solidRows[rowId].ADial;
			NumericUpDown BDial = m_solidRows[rowId].BDial;
			NumericUpDown DDial = m_solidRows[rowId].DDial;
			if (!(colorBox.SelectedItem is ColorObject)) return;

            // Set before the combo box is changed, so any ValueChanged raised while items are
            // inserted or reselected returns at the guard instead of re-entering this handler.
            m_isLoading = true;
			ColorObject color = new ColorObject((ColorObject)colorBox.SelectedItem);

			//Set the values from the dials.
			if (color.HasColorValueType(ColorValueType.Lab)) color.SetLab((double)LDial.Value, (double)ADial.Value, (double)BDial.Value);
			else color.AddLab(new ColorCIELab((double)LDial.Value, (double)ADial.Value, (double)BDial.Value));

			// Spot colours get their density under the job's spot filter and all others under the
			// process filter, and the same filter is passed whether density is set or added.
			FilterType filterType = (color.IsSpot()) ? m_job.SpotDensityFilter : m_job.DensityFilter;
			if (color.HasColorValueType(ColorValueType.Density)) color.SetDensity((double)DDial.Value, filterType);
			else color.AddDensity(new ColorDensity((double)DDial.Value, filterType));

			// A change from a density dial (name starting "solidD") is not treated as a custom
			// edit. It keeps any Ref31 curve and never creates a new "(Custom)" entry. Only L, A
			// and B changes do both.
			bool isCustom = !dial.Name.StartsWith("solidD");

            //If we have a spectral curve should be normalized to the new values. Delete it.
            if (isCustom && color.HasColorValueType(ColorValueType.Ref31)) color.RemoveColorValue(ColorValueType.Ref31);

            //Always update if the color is not (Custom).
            if (!color.Name.EndsWith("(Custom)") && isCustom)
			{
				color.Name += " (Custom)";
                colorBox.Items.Insert(0, color);
                colorBox.SelectedIndex = 0;
			}
			else
			{
                // Reached for an entry that is already custom and for every density-only edit.
                // Both replace the selected item in place and keep its name, so a density change
                // to "Black" leaves it named "Black".
                colorBox.Items[colorBox.SelectedIndex] = color;
                colorBox.Refresh();
			}

			updateCustomLabel();
            // Cleared only after updateCustomLabel, so the label update also runs with
            // ValueChanged suppressed.
            m_isLoading = false;
        }

        /// <summary>
        /// Applies an overprint row's Lab and trap dials to a copy of its selected colour. The
        /// dial's name prefix ("my", "cy" or "cm") picks the row, and any other name is ignored.
        /// </summary>
        private void overprintDial_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            NumericUpDown dial = sender as NumericUpDown;

            //Choose the control set depending on where the signal is coming from.
            ComboBox colorComboBox = null;
            NumericUpDown colorLDial = null, colorADial = null, colorBDial = null, colorTrapDial = null;
            if (dial.Name.StartsWith("my")) { colorComboBox = myComboBox; colorLDial = myLDial; colorADial = myADial; colorBDial = myBDial; colorTrapDial = myTrapDial; }
            else if (dial.Name.StartsWith("cy")) { colorComboBox = cyComboBox; colorLDial = cyLDial; colorADial = cyADial; colorBDial = cyBDial; colorTrapDial = cyTrapDial; }
            else if (dial.Name.StartsWith("cm")) { colorComboBox = cmComboBox; colorLDial = cmLDial; colorADial = cmADial; colorBDial = cmBDial; colorTrapDial = cmTrapDial; }
            else return;

            //Copy the color.
            if (!(colorComboBox.SelectedItem is ColorObject)) return;
            m_isLoading = true;
            ColorObject color = new ColorObject((ColorObject)colorComboBox.SelectedItem);

            //Set the values from the dials.
            if (color.HasColorValueType(ColorValueType.Lab)) color.SetLab((double)colorLDial.Value, (double)colorADial.Value, (double)colorBDial.Value);
            else color.AddLab(new ColorCIELab((double)colorLDial.Value, (double)colorADial.Value, (double)colorBDial.Value));

            // Trap is written on every call, including a Lab-only change, because the handler
            // always reads all four dials of the row.
            if (color.HasColorValueType(ColorValueType.Trap)) color.SetTrap((double)colorTrapDial.Value);
            else color.AddTrap((double)colorTrapDial.Value);

			// Only a trap-dial change counts as non-custom. It keeps Ref31 and never adds a new
			// entry, mirroring how density edits are handled for solids.
			bool isCustom = !dial.Name.Contains("Trap");

            //If we have a spectral curve should be normalized to the new values. Delete it.
            if (isCustom && color.HasColorValueType(ColorValueType.Ref31)) color.RemoveColorValue(ColorValueType.Ref31);

            //Always update if the color is not (Custom).
            if (!color.Name.EndsWith("(Custom)") && isCustom)
            {
                // The suffix is appended with no leading space here, giving names like
                // "Red(Custom)". The new entry is chosen through selectColor rather than by
                // setting SelectedIndex.
                color.Name += "(Custom)";
                colorComboBox.Items.Insert(0, color);
                selectColor(colorComboBox, color);
            }
            else
            {
                colorComboBox.Items[colorComboBox.SelectedIndex] = color;
                colorComboBox.Refresh();
            }

            updateCustomLabel();
            m_isLoading = false;
        }

        /// <summary>
        /// Applies a gray-balance row's Lab dials to a copy of its selected colour. The prefixes
        /// grayBal25, grayBal50, grayBal75 and grayBal100 pick the row, and only the 100 row sets
        /// isBlack.
        /// </summary>
        private void grayBalDial_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            NumericUpDown dial = sender as NumericUpDown;
            bool isBlack = false;

            //Choose the control set depending on where the signal is coming from.
            ComboBox colorComboBox = null;
            NumericUpDown colorLDial = null, colorADial = null, colorBDial = null;
            if (dial.Name.StartsWith("grayBal25")) { colorComboBox = grayBal25ComboBox; colorLDial = grayBal25LDial; colorADial = grayBal25ADial; colorBDial = grayBal25BDial; }
            else if (dial.Name.StartsWith("grayBal50")) { colorComboBox = grayBal50ComboBox; colorLDial = grayBal50LDial; colorADial = grayBal50ADial; colorBDial = grayBal50BDial; }
            else if (dial.Name.StartsWith("grayBal75")) { colorComboBox = grayBal75ComboBox; colorLDial = grayBal75LDial; colorADial = grayBal75ADial; colorBDial = grayBal75BDial; }
            else if (dial.Name.StartsWith("grayBal100")) { colorComboBox = grayBal100ComboBox; colorLDial = grayBal100LDial; colorADial = grayBal100ADial; colorBDial = grayBal100BDial; isBlack = true; }
            else return;

            //Copy the color.
			if (!(colorComboBox.SelectedItem is ColorObject)) return;
			m_isLoading = true;
            ColorObject color = new ColorObject((ColorObject)colorComboBox.SelectedItem);

            //Set the value from the dials.
            if (color.HasColorValueType(ColorValueType.Lab)) color.SetLab((double)colorLDial.Value, (double)colorADial.Value, (double)colorBDial.Value);
            else color.AddLab(new ColorCIELab((double)colorLDial.Value, (double)colorADial.Value, (double)colorBDial.Value));

            //If we have a spectral curve should be normalized to the new values. Delete it.
            if (color.HasColorValueType(ColorValueType.Ref31)) color.RemoveColorValue(ColorValueType.Ref31);

            // Only the 100 row can create a new "(Custom)" entry. For the 25, 50 and 75 rows the
            // edited copy replaces the selected item in place with its name unchanged, even on the
            // first edit.
            if (!color.Name.EndsWith("(Custom)") & isBlack)
            {
                color.Name += "(Custom)";
                colorComboBox.Items.Insert(0, color);
                selectColor(colorComboBox, color);
            }
            else
            {
                colorComboBox.Items[colorComboBox.SelectedIndex] = color;
                colorComboBox.Refresh();
            }

            updateCustomLabel();
            m_isLoading = false;
        }
        /// <summary>
        /// True only when a standard is selected and its global colour list returns a match for
        /// this exact name: the G7 list when G7 is selected, otherwise the ISO list when ISO is
        /// selected. With neither selected, the result is false.
        /// </summary>
        private bool isStandardColor(ColorObject color)
        {
            if (isG7StandardSelected())
            {
                if (G7Colors.GlobalG7Colors.FindColorByName(color.Name) != null)
                    return true;
            }
            else if (isISOStandardSelected())
            {
                if (ISOColors.GlobalIsoColors.FindColorByName(color.Name) != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Applies a G7 row's dials to a copy of its selected colour. CMY rows 25, 50 and 75 carry
        /// L, A, B and density dials, the 100 row has no density dial, and the k rows carry only L
        /// and density, so the unused dial variables stay null.
        /// </summary>
        private void g7Dial_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            NumericUpDown dial = sender as NumericUpDown;
            bool isBlack = false;

            //Choose the control set depending on where the signal is coming from.
            ComboBox colorComboBox = null;
            NumericUpDown colorLDial = null, colorADial = null, colorBDial = null, colorDDial = null;
            if (dial.Name.StartsWith("g7_25"))
            {
                colorComboBox = g7_cmy25ComboBox;
                colorLDial = g7_25LDial; colorADial = g7_25ADial; colorBDial = g7_25BDial; colorDDial = g7_25DDial;
            }
            else if (dial.Name.StartsWith("g7_50"))
            {
                colorComboBox = g7_cmy50ComboBox;
                colorLDial = g7_50LDial; colorADial = g7_50ADial; colorBDial = g7_50BDial; colorDDial = g7_50DDial;
            }
            else if (dial.Name.StartsWith("g7_75"))
            {
                colorComboBox = g7_cmy75ComboBox;
                colorLDial = g7_75LDial; colorADial = g7_75ADial; colorBDial = g7_75BDial; colorDDial = g7_75DDial;
            }
            else if (dial.Name.StartsWith("g7_100"))
            {
                colorComboBox = g7_cmy100ComboBox;
                colorLDial = g7_100LDial; colorADial = g7_100ADial; colorBDial = g7_100BDial;
            }
            else if (dial.Name.StartsWith("g7_k25"))
            {
                colorComboBox = g7_k25ComboBox; colorLDial = g7_k25LDial; colorDDial = g7_k25DDial;
                isBlack = true;
            }
            else if (dial.Name.StartsWith("g7_k50"))
            {
                colorComboBox = g7_k50ComboBox; colorLDial = g7_k50LDial; colorDDial = g7_k50DDial;
                isBlack = true;
            }
            else if (dial.Name.StartsWith("g7_k75"))
            {
                colorComboBox = g7_k75ComboBox; colorLDial = g7_k75LDial; colorDDial = g7_k75DDial;
                isBlack = true;
            }
            else return;

            //Copy the color.         
			if (!(colorComboBox.SelectedItem is ColorObject)) return;
			m_isLoading = true;
			ColorObject color = new ColorObject((ColorObject)colorComboBox.SelectedItem);

            //Set the values from the dials.
            bool isLAB = !dial.Name.Contains("DDial");
			bool isD = !isLAB;
			if (isLAB)
			{
				// Dials a row lacks read as 0.0. Example: for the k50 row, an L value of 62 stores
				// Lab (62, 0, 0).
				double L = colorLDial != null ? (double)colorLDial.Value : 0.0;
				double A = colorADial != null ? (double)colorADial.Value : 0.0;
				double B = colorBDial != null ? (double)colorBDial.Value : 0.0;
				if (color.HasColorValueType(ColorValueType.Lab)) 
					color.SetLab(L, A, B);
				else 
					color.AddLab(new ColorCIELab(L, A, B));

				if (isLAB)
				{
					//If we have a spectral curve should be normalized to the new values. Delete it.
					if (color.HasColorValueType(ColorValueType.Ref31)) color.RemoveColorValue(ColorValueType.Ref31);
				}
			}

			// The density branch keeps Ref31 and uses the same spot/process filter choice as the
			// solid rows. The 100 row has no density dial and no name containing "DDial", so it
			// never reaches here.
			if (isD)
			{
				FilterType filterType = (color.IsSpot()) ? m_job.SpotDensityFilter : m_job.DensityFilter;
				if (color.HasColorValueType(ColorValueType.Density)) 
					color.SetDensity((double)colorDDial.Value, filterType);
				else 
					color.AddDensity(new ColorDensity((double)colorDDial.Value, filterType));
			}

			// A new "(Custom)" entry is created only when the name is in the selected standard's
			// list. Example: with ISO selected, an edit to a colour named in the ISO list inserts
			// the renamed copy at the top. A colour not in the list is replaced in place under its
			// own name.
			if (!color.Name.EndsWith("(Custom)") && isStandardColor(color))
			{
				color.Name += "(Custom)";
				colorComboBox.Items.Insert(0, color);
				selectColor(colorComboBox, color);
			}
			else
			{
				colorComboBox.Items[colorComboBox.SelectedIndex] = color;
				colorComboBox.Refresh();
			}

            updateCustomLabel();
            m_isLoading = false;
        }

        /// <summary>
        /// Runs the section validators in a fixed order and returns false at the first failure, so
        /// later sections are not checked. showWarning is passed to each validator.
        /// </summary>
        public bool CanSave(bool showWarning = false)
        {
            if (!validateSubstrate(showWarning)) return false;
            else if (!validateSolids(showWarning)) return false;
            else if (!validateTints(showWarning)) return false;
            else if (!validateOverprints(showWarning)) return false;
            else if (!validateGrayBalance(showWarning)) return false;
            else if (!validateG7(showWarning)) return false;
            else return true;
        }

        /// <summary>
        /// The substrate and other Lab rows chain their Enter events: entering one dial pre-selects
        /// the whole text of the next dial in the row (L to A, A to B).
        /// </summary>
        private void subLDial_Enter(object sender, EventArgs e)
        {
            subADial.Select(0, subADial.Text.Length);
        }

        private void subADial_Enter(object sender, EventArgs e)
        {
            subBDial.Select(0, subBDial.Text.Length);
        }

        /// <summary>
        /// Double-clicking a dial selects all of its own text so a new value can be typed over it.
        /// </summary>
        private void subLDial_DoubleClick(object sender, EventArgs e)
        {
            subLDial.Select(0, subLDial.Text.Length);
        }

        private void subADial_DoubleClick(object sender, EventArgs e)
        {
            subADial.Select(0, subADial.Text.Length);
        }

        private void subBDial_DoubleClick(object sender, EventArgs e)
        {
            subBDial.Select(0, subBDial.Text.Length);
        }

        private void solidLDial1_Enter(object sender, EventArgs e)
        {
            solidADial1.Select(0, solidADial1.Text.Length);
        }

        private void solidADial1_Enter(object sender, EventArgs e)
        {
            solidBDial1.Select(0, solidBDial1.Text.Length);
        }

        /// <summary>
        /// Unlike the fixed-name handlers, this finds its row through the Tag index. It does
        /// nothing if that row has no ColorObject selected. Whether solidDDial1 is visible decides
        /// the next target: the next row's L dial when hidden, solidDDial1 itself when shown.
        /// </summary>
        private void solidBDial1_Enter(object sender, EventArgs e)
        {
            NumericUpDown dial = sender as NumericUpDown;
            int rowId = (int)dial.Tag;

            //Copy the color.
            ComboBox colorBox = m_solidRows[rowId].comboBox;
            if (!(colorBox.SelectedItem is ColorObject)) return;

            // The bound check skips the last row, which has no next row to move to.
            if (!solidDDial1.Visible && rowId + 1 < m_solidRows.Length)
            {
                NumericUpDown nextLDial = m_solidRows[rowId + 1].LDial;
                nextLDial.Select(0, nextLDial.Text.Length);
            }

            if (solidDDial1.Visible) solidDDial1.Select(0, solidDDial1.Text.Length);
        }

        private void solidLDial1_DoubleClick(object sender, EventArgs e)
        {
            solidLDial1.Select(0, solidLDial1.Text.Length);
        }

        private void solidADial1_DoubleClick(object sender, EventArgs e)
        {
            solidADial1.Select(0, solidADial1.Text.Length);
        }

        private void solidBDial1_DoubleClick(object sender, EventArgs e)
        {
            solidBDial1.Select(0, solidBDial1.Text.Length);
        }

        private void solidDDial1_DoubleClick(object sender, EventArgs e)
        {
            solidDDial1.Select(0, solidDDial1.Text.Length);
        }

        private void myLDial_Enter(object sender, EventArgs e)
        {
            myADial.Select(0, myADial.Text.Length);
        }

        private void myADial_Enter(object sender, EventArgs e)
        {
            myBDial.Select(0, myBDial.Text.Length);
        }

        /// <summary>
        /// The trap dial comes next only when it is visible. Otherwise the chain skips to the next
        /// overprint row's L dial, if that row is visible.
        /// </summary>
        private void myBDial_Enter(object sender, EventArgs e)
        {
            if (myTrapDial.Visible) myTrapDial.Select(0, myTrapDial.Text.Length);
            else if (cyLDial.Visible) cyLDial.Select(0, cyLDial.Text.Length);
        }

        private void myTrapDial_Enter(object sender, EventArgs e)
        {
            // After the trap dial the chain continues with the cy row's L dial.
            cyLDial.Select(0, cyLDial.Text.Length);
        }

        private void cyLDial_Enter(object sender, EventArgs e)
        {
            cyADial.Select(0, cyADial.Text.Length);
        }

        private void cyADial_Enter(object sender, EventArgs e)
        {
            cyBDial.Select(0, cyBDial.Text.Length);
        }

        private void cyBDial_Enter(object sender, EventArgs e)
        {
            if (cyTrapDial.Visible) cyTrapDial.Select(0, cyTrapDial.Text.Length);
            else if (cmLDial.Visible) cmLDial.Select(0, cmLDial.Text.Length);
        }

        private void cyTrapDial_Enter(object sender, EventArgs e)
        {
            cmLDial.Select(0, cmLDial.Text.Length);
        }

        private void cmLDial_Enter(object sender, EventArgs e)
        {
            cmADial.Select(0, cmADial.Text.Length);
        }

        private void cmADial_Enter(object sender, EventArgs e)
        {
            cmBDial.Select(0, cmBDial.Text.Length);
        }

        /// <summary>
        /// End of the overprint chain: the last row can only move on to its own trap dial.
        /// </summary>
        private void cmBDial_Enter(object sender, EventArgs e)
        {
            if (cmTrapDial.Visible) cmTrapDial.Select(0, cmTrapDial.Text.Length);
        }

        private void myLDial_DoubleClick(object sender, EventArgs e)
        {
            myLDial.Select(0, myLDial.Text.Length);
        }

        private void myADial_DoubleClick(object sender, EventArgs e)
        {
            myADial.Select(0, myADial.Text.Length);
        }

        private void myBDial_DoubleClick(object sender, EventArgs e)
        {
            myBDial.Select(0, myBDial.Text.Length);
        }

        private void cyLDial_DoubleClick(object sender, EventArgs e)
        {
            cyLDial.Select(0, cyLDial.Text.Length);
        }

        private void cyADial_DoubleClick(object sender, EventArgs e)
        {
            cyADial.Select(0, cyADial.Text.Length);
        }

        private void cyBDial_DoubleClick(object sender, EventArgs e)
        {
            cyBDial.Select(0, cyBDial.Text.Length);
        }

        private void cmLDial_DoubleClick(object sender, EventArgs e)
        {
            cmLDial.Select(0, cmLDial.Text.Length);
        }

        private void cmADial_DoubleClick(object sender, EventArgs e)
        {
            cmADial.Select(0, cmADial.Text.Length);
        }

        private void cmBDial_DoubleClick(object sender, EventArgs e)
        {
            cmBDial.Select(0, cmBDial.Text.Length);
        }

        private void myTrapDial_DoubleClick(object sender, EventArgs e)
        {
            myTrapDial.Select(0, myTrapDial.Text.Length);
        }

        private void cyTrapDial_DoubleClick(object sender, EventArgs e)
        {
            cyTrapDial.Select(0, cyTrapDial.Text.Length);
        }

        private void cmTrapDial_DoubleClick(object sender, EventArgs e)
        {
            cmTrapDial.Select(0, cmTrapDial.Text.Length);
        }

        /// <summary>
        /// Gray-balance rows chain L to A to B within each row. The B-dial Enter handlers further
        /// down carry the chain into the next row.
        /// </summary>
        private void grayBal25LDial_Enter(object sender, EventArgs e)
        {
            grayBal25ADial.Select(0, grayBal25ADial.Text.Length);
        }

        private void grayBal25ADial_Enter(object sender, EventArgs e)
        {
            grayBal25BDial.Select(0, grayBal25BDial.Text.Length);
        }

        private void grayBal50LDial_Enter(object sender, EventArgs e)
        {
            grayBal50ADial.Select(0, grayBal50ADial.Text.Length);
        }

        private void grayBal50ADial_Enter(object sender, EventArgs e)
        {
            grayBal50BDial.Select(0, grayBal50BDial.Text.Length);
        }

        private void grayBal75LDial_Enter(object sender, EventArgs e)
        {
            grayBal75ADial.Select(0, grayBal75ADial.Text.Length);
        }

        private void grayBal75ADial_Enter(object sender, EventArgs e)
        {
            grayBal75BDial.Select(0, grayBal75BDial.Text.Length);
        }

        private void grayBal100LDial_Enter(object sender, EventArgs e)
        {
            grayBal100ADial.Select(0, grayBal100ADial.Text.Length);
        }

        private void grayBal100ADial_Enter(object sender, EventArgs e)
        {
            grayBal100BDial.Select(0, grayBal100BDial.Text.Length);
        }

        /// <summary>
        /// Double-click handlers for each gray-balance dial select that dial's own text.
        /// </summary>
        private void grayBal25LDial_DoubleClick(object sender, EventArgs e)
        {
            grayBal25LDial.Select(0, grayBal25LDial.Text.Length);
        }

        private void grayBal25ADial_DoubleClick(object sender, EventArgs e)
        {
            grayBal25ADial.Select(0, grayBal25ADial.Text.Length);
        }

        private void grayBal25BDial_DoubleClick(object sender, EventArgs e)
        {
            grayBal25BDial.Select(0, grayBal25BDial.Text.Length);
        }

        private void grayBal50LDial_DoubleClick(object sender, EventArgs e)
        {
            grayBal50LDial.Select(0, grayBal50LDial.Text.Length);
        }

        private void grayBal50ADial_DoubleClick(object sender, EventArgs e)
        {
            grayBal50ADial.Select(0, grayBal50ADial.Text.Length);
        }

        private void grayBal50BDial_DoubleClick(object sender, EventArgs e)
        {
            grayBal50BDial.Select(0, grayBal50BDial.Text.Length);
        }

        private void grayBal75LDial_DoubleClick(object sender, EventArgs e)
        {
            grayBal75LDial.Select(0, grayBal75LDial.Text.Length);
        }

        private void grayBal75ADial_DoubleClick(object sender, EventArgs e)
        {
            grayBal75ADial.Select(0, grayBal75ADial.Text.Length);
        }

        private void grayBal75BDial_DoubleClick(object sender, EventArgs e)
        {
            grayBal75BDial.Select(0, grayBal75BDial.Text.Length);
        }

        private void grayBal100LDial_DoubleClick(object sender, EventArgs e)
        {
            grayBal100LDial.Select(0, grayBal100LDial.Text.Length);
        }

        private void grayBal100ADial_DoubleClick(object sender, EventArgs e)
        {
            grayBal100ADial.Select(0, grayBal100ADial.Text.Length);
        }

        private void grayBal100BDial_DoubleClick(object sender, EventArgs e)
        {
            grayBal100BDial.Select(0, grayBal100BDial.Text.Length);
        }

        /// <summary>
        /// G7 CMY rows chain L, A, B and then density. The density Enter handlers below move on to
        /// the next row's L dial.
        /// </summary>
        private void g7_25LDial_Enter(object sender, EventArgs e)
        {
            g7_25ADial.Select(0, g7_25ADial.Text.Length);
        }

        private void g7_25ADial_Enter(object sender, EventArgs e)
        {
            g7_25BDial.Select(0, g7_25BDial.Text.Length);
        }

        private void g7_25BDial_Enter(object sender, EventArgs e)
        {
            g7_25DDial.Select(0, g7_25DDial.Text.Length);
        }

        private void g7_50LDial_Enter(object sender, EventArgs e)
        {
            g7_50ADial.Select(0, g7_50ADial.Text.Length);
        }

        private void g7_50ADial_Enter(object sender, EventArgs e)
        {
            g7_50BDial.Select(0, g7_50BDial.Text.Length);
        }

        private void g7_50BDial_Enter(object sender, EventArgs e)
        {
            g7_50DDial.Select(0, g7_50DDial.Text.Length);
        }

        private void g7_75LDial_Enter(object sender, EventArgs e)
        {
            g7_75ADial.Select(0, g7_75ADial.Text.Length);
        }

        private void g7_75ADial_Enter(object sender, EventArgs e)
        {
            g7_75BDial.Select(0, g7_75BDial.Text.Length);
        }

        private void g7_75BDial_Enter(object sender, EventArgs e)
        {
            g7_75DDial.Select(0, g7_75DDial.Text.Length);
        }

        /// <summary>
        /// The 100 row has no density dial, so its chain ends at B.
        /// </summary>
        private void g7_100LDial_Enter(object sender, EventArgs e)
        {
            g7_100ADial.Select(0, g7_100ADial.Text.Length);
        }

        private void g7_100ADial_Enter(object sender, EventArgs e)
        {
            g7_100BDial.Select(0, g7_100BDial.Text.Length);
        }

        /// <summary>
        /// Double-click handlers for each G7 CMY dial select that dial's own text.
        /// </summary>
        private void g7_25LDial_DoubleClick(object sender, EventArgs e)
        {
            g7_25LDial.Select(0, g7_25LDial.Text.Length);
        }

        private void g7_25ADial_DoubleClick(object sender, EventArgs e)
        {
            g7_25ADial.Select(0, g7_25ADial.Text.Length);
        }

        private void g7_25BDial_DoubleClick(object sender, EventArgs e)
        {
            g7_25BDial.Select(0, g7_25BDial.Text.Length);
        }

        private void g7_25DDial_DoubleClick(object sender, EventArgs e)
        {
            g7_25DDial.Select(0, g7_25DDial.Text.Length);
        }

        private void g7_50LDial_DoubleClick(object sender, EventArgs e)
        {
            g7_50LDial.Select(0, g7_50LDial.Text.Length);
        }

        private void g7_50ADial_DoubleClick(object sender, EventArgs e)
        {
            g7_50ADial.Select(0, g7_50ADial.Text.Length);
        }

        private void g7_50BDial_DoubleClick(object sender, EventArgs e)
        {
            g7_50BDial.Select(0, g7_50BDial.Text.Length);
        }

        private void g7_50DDial_DoubleClick(object sender, EventArgs e)
        {
            g7_50DDial.Select(0, g7_50DDial.Text.Length);
        }

        private void g7_75LDial_DoubleClick(object sender, EventArgs e)
        {
            g7_75LDial.Select(0, g7_75LDial.Text.Length);
        }

        private void g7_75ADial_DoubleClick(object sender, EventArgs e)
        {
            g7_75ADial.Select(0, g7_75ADial.Text.Length);
        }

        private void g7_75BDial_DoubleClick(object sender, EventArgs e)
        {
            g7_75BDial.Select(0, g7_75BDial.Text.Length);
        }

        private void g7_75DDial_DoubleClick(object sender, EventArgs e)
        {
            g7_75DDial.Select(0, g7_75DDial.Text.Length);
        }

        private void g7_100LDial_DoubleClick(object sender, EventArgs e)
        {
            g7_100LDial.Select(0, g7_100LDial.Text.Length);
        }

        private void g7_100ADial_DoubleClick(object sender, EventArgs e)
        {
            g7_100ADial.Select(0, g7_100ADial.Text.Length);
        }

        private void g7_100BDial_DoubleClick(object sender, EventArgs e)
        {
            g7_100BDial.Select(0, g7_100BDial.Text.Length);
        }

        /// <summary>
        /// The k rows have only L and density, so entering L pre-selects that row's density dial.
        /// </summary>
        private void g7_k25LDial_Enter(object sender, EventArgs e)
        {
            g7_k25DDial.Select(0, g7_k25DDial.Text.Length);
        }

        private void g7_k50LDial_Enter(object sender, EventArgs e)
        {
            g7_k50DDial.Select(0, g7_k50DDial.Text.Length);
        }

        private void g7_k75LDial_Enter(object sender, EventArgs e)
        {
            g7_k75DDial.Select(0, g7_k75DDial.Text.Length);
        }

        /// <summary>
        /// Double-click handlers for the G7 k dials select the clicked dial's own text.
        /// </summary>
        private void g7_k25LDial_DoubleClick(object sender, EventArgs e)
        {
            g7_k25LDial.Select(0, g7_k25LDial.Text.Length);
        }

        private void g7_k25DDial_DoubleClick(object sender, EventArgs e)
        {
            g7_k25DDial.Select(0, g7_k25DDial.Text.Length);
        }

        private void g7_k50LDial_DoubleClick(object sender, EventArgs e)
        {
            g7_k50LDial.Select(0, g7_k50LDial.Text.Length);
        }

        private void g7_k50DDial_DoubleClick(object sender, EventArgs e)
        {
            g7_k50DDial.Select(0, g7_k50DDial.Text.Length);
        }

        private void g7_k75LDial_DoubleClick(object sender, EventArgs e)
        {
            g7_k75LDial.Select(0, g7_k75LDial.Text.Length);
        }

        private void g7_k75DDial_DoubleClick(object sender, EventArgs e)
        {
            g7_k75DDial.Select(0, g7_k75DDial.Text.Length);
        }

        /// <summary>
        /// A gray-balance B dial hands over to the next row's L dial: 25 to 50, 50 to 75, 75 to
        /// 100.
        /// </summary>
        private void grayBal25BDial_Enter(object sender, EventArgs e)
        {
            grayBal50LDial.Select(0, grayBal50LDial.Text.Length);
        }

        private void grayBal50BDial_Enter(object sender, EventArgs e)
        {
            grayBal75LDial.Select(0, grayBal75LDial.Text.Length);
        }

        private void grayBal75BDial_Enter(object sender, EventArgs e)
        {
            grayBal100LDial.Select(0, grayBal100LDial.Text.Length);
        }

        /// <summary>
        /// A G7 density dial hands over to the next row's L dial. The 75 row continues to the 100
        /// row, which has no density dial of its own.
        /// </summary>
        private void g7_25DDial_Enter(object sender, EventArgs e)
        {
            g7_50LDial.Select(0, g7_50LDial.Text.Length);
        }

        private void g7_50DDial_Enter(object sender, EventArgs e)
        {
            g7_75LDial.Select(0, g7_75LDial.Text.Length);
        }

        private void g7_75DDial_Enter(object sender, EventArgs e)
        {
            g7_100LDial.Select(0, g7_100LDial.Text.Length);
        }

        /// <summary>
        /// The k25 and k50 density dials lead to the next k row. k75 has no handler here, so the k
        /// chain ends with it.
        /// </summary>
        private void g7_k25DDial_Enter(object sender, EventArgs e)
        {
            g7_k50LDial.Select(0, g7_k50LDial.Text.Length);
        }

        private void g7_k50DDial_Enter(object sender, EventArgs e)
        {
            g7_k75LDial.Select(0, g7_k75LDial.Text.Length);
        }

        /// <summary>
        /// Needs the same int Tag as the other solid dials, and does nothing when the row has no
        /// ColorObject selected.
        /// </summary>
        private void solidDDial1_Enter(object sender, EventArgs e)
        {
            NumericUpDown dial = sender as NumericUpDown;
            int rowId = (int)dial.Tag;

            //Copy the color.
            ComboBox colorBox = m_solidRows[rowId].comboBox;
            if (!(colorBox.SelectedItem is ColorObject)) return;

            //Jump ahead to the L dial of the next row.
            if (rowId + 1 < m_solidRows.Length)
            {
                NumericUpDown nextLDial = m_solidRows[rowId + 1].LDial;
                nextLDial.Select(0, nextLDial.Text.Length);
            }
        }

        /// <summary>
        /// Passes six containers to SpecJobInfoPanel.SetAllComboBoxesToFillInAtRunTime: the
        /// substrate, solids, overprint and gray-balance panels, plus the G7 gray-balance and NPDC
        /// boxes.
        /// </summary>
        private void selectAllLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //We are going to select all of the combo boxes in the substrate, solids, and tints panels.
            SpecJobInfoPanel.SetAllComboBoxesToFillInAtRunTime(substratePanel);
            SpecJobInfoPanel.SetAllComboBoxesToFillInAtRunTime(solidsPanel);
            SpecJobInfoPanel.SetAllComboBoxesToFillInAtRunTime(overprintsPanel);
            SpecJobInfoPanel.SetAllComboBoxesToFillInAtRunTime(grayBalancePanel);

            //G7 colors
            SpecJobInfoPanel.SetAllComboBoxesToFillInAtRunTime(g7_grayBalBox);
            SpecJobInfoPanel.SetAllComboBoxesToFillInAtRunTime(g7_NPDCBox);
        }

        /// <summary>
        /// Keeps the table array so selectedAniloxLutId can map names and Ids later. The menu is
        /// rebuilt from scratch, with the fill-in-at-run-time entry at index 0 and one table name
        /// per entry after it.
        /// </summary>
        private void loadAniloxMenu(AniloxLookupTable[] luts)
        {
            m_aniloxLuts = luts;

            aniloxComboBox.Items.Clear();
            aniloxComboBox.Items.Add(StringConstants.ToBeFilledInAtRunTime);
			if (luts != null) foreach (AniloxLookupTable name in luts) aniloxComboBox.Items.Add(name.Name);

            // With null or empty luts only the placeholder remains (Count 1), so the label and
            // combo box are hidden. Otherwise the combo box is shown with the placeholder
            // selected.
            if (!(aniloxComboBox.Items.Count > 1))
            {
                aniloxLabel.Hide();
                aniloxComboBox.Hide();
            }
            else
            {
                aniloxComboBox.Show();
                aniloxComboBox.SelectedIndex = 0;
            }
		}
		/// <summary>
		/// Maps the menu selection to a lookup-table Id, with -1 meaning none. The getter returns
		/// -1 when no tables are loaded, when the placeholder (index 0) or nothing is selected, or
		/// when no table has the selected name. With duplicate names, Array.Find returns the first
		/// match.
		/// </summary>
		private int selectedAniloxLutId
		{
			get
			{
				if (m_aniloxLuts != null)
                {
					if (aniloxComboBox.SelectedIndex > 0)
					{
						string selectedName = aniloxComboBox.SelectedItem as string;
						AniloxLookupTable lut = Array.Find(m_aniloxLuts, lookupTable => lookupTable.Name == selectedName);
                        if (lut != null)
                        {
							return lut.Id;
						}

					}
				}
				return -1;
            }
			// Selects the name of the first table with the given Id and falls back to the
			// placeholder at index 0 in every other case. It relies on loadAniloxMenu having run
			// first so that index 0 exists.
			set
			{
				if (m_aniloxLuts != null)
                {
					AniloxLookupTable lut = Array.Find(m_aniloxLuts, lookupTable => lookupTable.Id == value);
					if (lut != null)
					{
						if (aniloxComboBox.Items.Contains(lut.Name)) aniloxComboBox.SelectedItem = lut.Name;
                        else aniloxComboBox.SelectedIndex = 0;
					}
					else
					{
						aniloxComboBox.SelectedIndex = 0;
                    }
				}
				else
				{
					aniloxComboBox.SelectedIndex = 0;
				}
            }
        }

        /// <summary>
        /// Records whether the substrate box is shown, which showSolidsBox reads when it lays out
        /// the solids box, so this must be called first.
        /// </summary>
        private void showSubstrateBox(bool show)
        {
            m_showSubstrate = show;
            substrateTitle.Visible = show;
            substrateBorder.Visible = show;
        }

        /// <summary>
        /// Shows or hides the solids title and border. Showing them also repositions them, while
        /// hiding leaves their positions unchanged.
        /// </summary>
        private void showSolidsBox(bool show)
        {
            m_showSolids = show;
            solidsTitle.Visible = show;
            solidsBorder.Visible = show;

            if (show)
            {
                // With the substrate shown, the solids title sits 3 pixels below the substrate
                // border. Otherwise it moves up to the substrate title's top, taking over the
                // empty slot. The border is then placed directly under the title.
                if (m_showSubstrate) solidsTitle.Top = substrateBorder.Bottom + 3;
                else solidsTitle.Top = substrateTitle.Top;

                solidsBorder.Top = solidsTitle.Bottom;
            }
        }
    }
}
