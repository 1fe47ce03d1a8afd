/*
 * Rebuilds and lays out the rows of a job-inks panel so they match the patches found in a job's
 * color bar. Solid and tint rows are built at run time: the first row is the designer's controls,
 * and each further row copies that row's settings and is stacked below it. The gray balance, G7
 * and overprint sections instead show or hide a fixed set of designer rows and move the visible
 * ones up to close the gaps. Each section ends by sizing its border control to the last row
 * position, and the adjust methods record which patch types exist in the m_has* fields. The update
 * methods push the chosen solid standards into the tint graphs and the color bar patches, and the
 * latter then raises ColorBarChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls;
using Zalterix.Object;

namespace telraLor
{
    public partial class SpecJobInksPanel : UserControl
    {
        /// <summary>
        /// Replaces m_solidRows with one row per unique solid in the job's color bar. Row 0 reuses
        /// the designer controls (solidLabel1, solidComboBox1, the four solid dials), and rows 1
        /// and up are new controls that copy row 0's size, range and style and are placed one row
        /// pitch further down. At the end, solidsBorder is resized to enclose every row.
        /// </summary>
        private void createSolidControlsForColorBar(Job job)
        {
            // Every row is added to the parent of the first combo box, so the new controls sit in
            // the same container as the designer row they copy.
            Control ctrlsParent = solidComboBox1.Parent;

            // remove any controls that may already exist
            for (int i = 1; i < m_solidRows.Length; ++i)
            {
                // The removal starts at index 1 because row 0 holds the designer controls, which
                // must stay in place to be reused. m_solidRows must already reference an array,
                // even an empty one, before the first call, since its Length is read here.
                ctrlsParent.Controls.Remove(m_solidRows[i].label);
                ctrlsParent.Controls.Remove(m_solidRows[i].comboBox);
                ctrlsParent.Controls.Remove(m_solidRows[i].LDial);
                ctrlsParent.Controls.Remove(m_solidRows[i].ADial);
                ctrlsParent.Controls.Remove(m_solidRows[i].BDial);
                ctrlsParent.Controls.Remove(m_solidRows[i].DDial);
            }

            // The array is replaced rather than resized, so its length always equals the number of
            // unique solids found in this color bar.
            List<ColorObject> pcList = getUniqueSolidsFromColorBar(job.ColorBar);
            m_solidRows = new SolidControlRow[pcList.Count];

            // With no solids the array stays empty, row 0 is not set up, and the loop below adds
            // nothing.
            if (pcList.Count > 0)
            {
                m_solidRows[0] = new SolidControlRow();
                m_solidRows[0].patchColorObj = pcList[0];
                // Each rebuilt row starts with no selected standard, so a selection from an
                // earlier color bar is not carried into the new row.
                m_solidRows[0].selColorObj = null;
                m_solidRows[0].label = solidLabel1;
                m_solidRows[0].label.Text = getSolidLabelTextFromPatchColor(pcList[0]);
                m_solidRows[0].comboBox = solidComboBox1;
                m_solidRows[0].LDial = solidLDial1;
                m_solidRows[0].ADial = solidADial1;
                m_solidRows[0].BDial = solidBDial1;
                m_solidRows[0].DDial = solidDDial1;

                // The L, a and b headers and dials appear when either process or spot solids allow
                // DE. The density header and dial follow the DD flags on their own, so the two
                // column groups can be shown independently.
                L_label.Visible = job.AllowProcessSolidsDE || job.AllowSpotSolidsDE;
                a_label.Visible = job.AllowProcessSolidsDE || job.AllowSpotSolidsDE;
                b_label.Visible = job.AllowProcessSolidsDE || job.AllowSpotSolidsDE;
                solidLDial1.Visible = job.AllowProcessSolidsDE || job.AllowSpotSolidsDE;
                solidADial1.Visible = job.AllowProcessSolidsDE || job.AllowSpotSolidsDE;
                solidBDial1.Visible = job.AllowProcessSolidsDE || job.AllowSpotSolidsDE;
                densityLabel.Visible = job.AllowProcessSolidsDD || job.AllowSpotSolidsDD;
                solidDDial1.Visible = job.AllowProcessSolidsDD || job.AllowSpotSolidsDD;

                // When the Lab dials are hidden, the density dial moves left to the L dial's
                // position so no empty columns remain. Otherwise it sits 15 px right of the B
                // dial; for example, a B dial whose Right is 300 puts the density dial at 315. The
                // density header and its info control then follow that position.
                solidDDial1.Left = (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE) ? solidBDial1.Right + 15 : solidLDial1.Left;
                densityLabel.Left = solidDDial1.Left;
                densityInfo.Left = densityLabel.Right + 3;
            }

            // nextTop is the running top of the next added row. It starts one gap below the first
            // combo box and grows by each new combo's height plus the gap. For example, with a
            // bottom of 40, a gap of 6 and a height of 21, row 2 sits at 46 and row 3 at 73.
            int nextTop = solidComboBox1.Bottom + VERT_SPACE_BTWN_COMBOBOXES;
            for (int i = 1; i < pcList.Count; ++i)
            {
                // n is 1-based so the new names continue after the designer controls ending in
                // "1"; index 1 becomes "solidLabel2".
                int n = i + 1;
                Label newLbl = new Label();
                // Tag stores the row index i, which matches this row's slot in m_solidRows.
                newLbl.Tag = i;
                newLbl.Name = String.Format("solidLabel{0:D}", n);
                newLbl.AutoSize = true;
                newLbl.Text = getSolidLabelTextFromPatchColor(pcList[i]);
                newLbl.Location = new System.Drawing.Point(solidLabel1.Left, nextTop);
                newLbl.Font = solidComboBox1.Font;
                ctrlsParent.Controls.Add(newLbl);

                ComboBox newCb = new ComboBox();
                newCb.Tag = i;
                newCb.Name = String.Format("solidComboBox{0:D}", n);
                newCb.Cursor = solidComboBox1.Cursor;
                newCb.Size = solidComboBox1.Size;
                newCb.Location = new System.Drawing.Point(solidComboBox1.Left, nextTop);
                newCb.DropDownStyle = solidComboBox1.DropDownStyle;
                newCb.DrawMode = solidComboBox1.DrawMode;
                // Each added combo is wired to the same draw, selection and mouse-wheel handlers
                // as every other added solid row.
                newCb.DrawItem += new DrawItemEventHandler(colorComboBox_DrawItem);
                newCb.SelectedIndexChanged += new EventHandler(solidComboBox_SelectedIndexChanged);
                newCb.MouseWheel += new MouseEventHandler(cbox_MouseWheel);
                newCb.Font = solidComboBox1.Font;
                newCb.FlatStyle = solidComboBox1.FlatStyle;
                ctrlsParent.Controls.Add(newCb);

                // The L dial copies its minimum, maximum, decimal places and increment from
                // solidLDial1, so every row accepts the same range and precision.
                NumericUpDown newLDial = new NumericUpDown();
                newLDial.Tag = i;
                newLDial.Name = String.Format("solidLDial{0:D}", n);
                newLDial.Size = solidLDial1.Size;
                newLDial.Location = new System.Drawing.Point(solidLDial1.Left, nextTop);
                newLDial.Minimum = solidLDial1.Minimum;
                newLDial.Maximum = solidLDial1.Maximum;
                newLDial.DecimalPlaces = solidLDial1.DecimalPlaces;
                newLDial.Increment = solidLDial1.Increment;
                newLDial.ValueChanged += new EventHandler(solidDial_ValueChanged);
                newLDial.Enter += new EventHandler(LDial_Enter);
                newLDial.DoubleClick += new EventHandler(LDial_DoubleClick);
                // Dial visibility uses the same DE test as the column headers above, so the new
                // dials match the header row.
                newLDial.Visible = job.AllowProcessSolidsDE || job.AllowSpotSolidsDE;
                newLDial.Font = solidComboBox1.Font;
                newLDial.BackColor = solidLDial1.BackColor;
                newLDial.ForeColor = solidLDial1.ForeColor;
                ctrlsParent.Controls.Add(newLDial);

                NumericUpDown newADial = new NumericUpDown();
                newADial.Tag = i;
                newADial.Name = String.Format("solidADial{0:D}", n);
                newADial.Size = solidADial1.Size;
                newADial.Location = new System.Drawing.Point(solidADial1.Left, nextTop);
                newADial.Minimum = solidADial1.Minimum;
                newADial.Maximum = solidADial1.Maximum;
                newADial.DecimalPlaces = solidADial1.DecimalPlaces;
                newADial.Increment = solidADial1.Increment;
                newADial.ValueChanged += new EventHandler(solidDial_ValueChanged);
                newADial.Enter += new EventHandler(ADial_Enter);
                newADial.DoubleClick += new EventHandler(ADial_DoubleClick);
                newADial.Visible = job.AllowProcessSolidsDE || job.AllowSpotSolidsDE;
                newADial.Font = solidComboBox1.Font;
                newADial.BackColor = solidADial1.BackColor;
                newADial.ForeColor = solidADial1.ForeColor;
                ctrlsParent.Controls.Add(newADial);

                NumericUpDown newBDial = new NumericUpDown();
                newBDial.Tag = i;
                newBDial.Name = String.Format("solidBDial{0:D}", n);
                newBDial.Size = solidBDial1.Size;
                newBDial.Location = new System.Drawing.Point(solidBDial1.Left, nextTop);
                newBDial.Minimum = solidBDial1.Minimum;
                newBDial.Maximum = solidBDial1.Maximum;
                newBDial.DecimalPlaces = solidBDial1.DecimalPlaces;
                newBDial.Increment = solidBDial1.Increment;
                newBDial.ValueChanged += new EventHandler(solidDial_ValueChanged);
                newBDial.Enter += new EventHandler(BDial_Enter);
                newBDial.DoubleClick += new EventHandler(BDial_DoubleClick);
                newBDial.Visible = job.AllowProcessSolidsDE || job.AllowSpotSolidsDE;
                newBDial.Font = solidComboBox1.Font;
                newBDial.BackColor = solidBDial1.BackColor;
                newBDial.ForeColor = solidBDial1.ForeColor;
                ctrlsParent.Controls.Add(newBDial);

                NumericUpDown newDDial = new NumericUpDown();
                newDDial.Tag = i;
                newDDial.Name = String.Format("solidDDial{0:D}", n);
                newDDial.Size = solidDDial1.Size;
                newDDial.Location = new System.Drawing.Point(solidDDial1.Left, nextTop);
                newDDial.Minimum = solidDDial1.Minimum;
                newDDial.Maximum = solidDDial1.Maximum;
                newDDial.DecimalPlaces = solidDDial1.DecimalPlaces;
                newDDial.Increment = solidDDial1.Increment;
                newDDial.ValueChanged += new EventHandler(solidDial_ValueChanged);
                newDDial.DoubleClick += new EventHandler(DDial_DoubleClick);
                newDDial.Enter += new EventHandler(DDial_Enter);
                // The density dial follows the DD flags, as solidDDial1 does for row 0.
                newDDial.Visible = job.AllowProcessSolidsDD || job.AllowSpotSolidsDD;
                newDDial.Font = solidComboBox1.Font;
                newDDial.BackColor = solidLDial1.BackColor;
                newDDial.ForeColor = solidLDial1.ForeColor;
                ctrlsParent.Controls.Add(newDDial);

                // The row record is filled only after all six controls exist, so each m_solidRows
                // entry beyond 0 refers to controls that are already added to the parent.
                m_solidRows[i] = new SolidControlRow();
                m_solidRows[i].patchColorObj = pcList[i];
                m_solidRows[i].selColorObj = null;
                m_solidRows[i].label = newLbl;
                m_solidRows[i].comboBox = newCb;
                m_solidRows[i].LDial = newLDial;
                m_solidRows[i].ADial = newADial;
                m_solidRows[i].BDial = newBDial;
                m_solidRows[i].DDial = newDDial;

                // The pitch uses the new combo's actual height, which may vary with the font
                // copied from solidComboBox1.
                nextTop += (newCb.Height + VERT_SPACE_BTWN_COMBOBOXES);
            }

            // The border height is the top position a further row would take, so it includes one
            // trailing gap. With zero or one solid, it is the first combo's bottom plus one gap.
            solidsBorder.Height = nextTop;
        }

        /// <summary>
        /// Builds one tint row (label, curve combo box and line graph) for each unique solid that
        /// has tints. Row 0 is the designer's tintLabel1, tintComboBox1 and tintLineGraph1. Unlike
        /// the solid rows, the Tags here hold the solid's ColorObject instead of an index, earlier
        /// rows are found by name prefix, and the row count is stored in m_numTints.
        /// </summary>
        private void createTintControlsForColorBar(Job job)
        {
            Control ctrlsParent = tintComboBox1.Parent;

            // remove any controls that may already exist
            for (int i = ctrlsParent.Controls.Count - 1; i >= 0; --i)
            {
                // The loop runs backward because RemoveAt shifts later controls down one index,
                // and a forward loop would skip the control after each removal. The exact names
                // ending in "1" are kept as the reusable first row, while longer names such as
                // "tintLabel10" fail the equality test and are removed by the prefix checks.
                string name = ctrlsParent.Controls[i].Name;
                if (name == "tintLabel1" || name == "tintComboBox1" || name == "tintLineGraph1")
                    continue;
                else if (name.StartsWith("tintLabel"))
                    ctrlsParent.Controls.RemoveAt(i);
                else if (name.StartsWith("tintComboBox"))
                    ctrlsParent.Controls.RemoveAt(i);
                else if (name.StartsWith("tintLineGraph"))
                    ctrlsParent.Controls.RemoveAt(i);
            }

            // Only solids that have tint patches get a tint row, so a bar with three solids but
            // tints on two of them gives two rows.
            List<ColorObject> pcList = getUniqueSolidsFromColorBarThatHaveTints(job.ColorBar);
            if (pcList.Count > 0)
            {
                tintLabel1.Text = getSolidLabelTextFromPatchColor(pcList[0]);
                tintLabel1.Tag = pcList[0];
                tintComboBox1.Tag = pcList[0];
                // The items are cleared before the ISOCurves_2013 entries and then the
                // ISOCurves_2004 entries are added in that order. Every tint combo box gets the
                // same list, so an item index refers to the same curve in each row.
                tintComboBox1.Items.Clear();
                foreach (ColorTVI tvi in ColorTVI.ISOCurves_2013)
                    tintComboBox1.Items.Add(tvi);
                foreach (ColorTVI tvi in ColorTVI.ISOCurves_2004)
                    tintComboBox1.Items.Add(tvi);
                // An alpha of 64 out of 255 gives the graph background the solid's color at about
                // one quarter opacity.
                tintLineGraph1.GraphBackColor = Color.FromArgb(64, pcList[0].GetColor());
            }

            // Here nextTop is a fixed row pitch (graph height plus its vertical margin), not a
            // running position. Row i is placed at the first row's top plus i times the pitch. For
            // example, a 120 px graph with a 6 px margin gives a pitch of 126, so the second row
            // sits 126 px below the first.
            int nextTop = tintLineGraph1.Height + tintLineGraph1.Margin.Vertical;
            for (int i = 1; i < pcList.Count; ++i)
            {
                int n = i + 1;
                Label newLbl = new Label();
                // The Tag holds the solid's ColorObject, matching the Tag set on tintLabel1 and
                // tintComboBox1 for row 0.
                newLbl.Tag = pcList[i];
                newLbl.Name = String.Format("tintLabel{0:D}", n);
                newLbl.AutoSize = true;
                newLbl.Text = getSolidLabelTextFromPatchColor(pcList[i]);
                newLbl.Location = new System.Drawing.Point(tintLabel1.Left, tintLabel1.Top + (i * nextTop));
                ctrlsParent.Controls.Add(newLbl);

                ComboBox newCb = new ComboBox();
                newCb.Tag = pcList[i];
                newCb.Name = String.Format("tintComboBox{0:D}", n);
                newCb.Cursor = tintComboBox1.Cursor;
                newCb.Size = tintComboBox1.Size;
                newCb.Location = new System.Drawing.Point(tintComboBox1.Left, tintComboBox1.Top + (i * nextTop));
                newCb.DropDownStyle = tintComboBox1.DropDownStyle;
                newCb.DrawMode = tintComboBox1.DrawMode;
                newCb.DrawItem += new DrawItemEventHandler(colorComboBox_DrawItem);
                newCb.SelectedIndexChanged += new EventHandler(tintComboBox_SelectedIndexChanged);
                newCb.MouseWheel += new MouseEventHandler(cbox_MouseWheel);
                newCb.Items.Clear();
                foreach (ColorTVI tvi in ColorTVI.ISOCurves_2013)
                    newCb.Items.Add(tvi);
                foreach (ColorTVI tvi in ColorTVI.ISOCurves_2004)
                    newCb.Items.Add(tvi);
                // New combo boxes copy the first one's Enabled state, so every tint row is enabled
                // or disabled together.
                newCb.Enabled = tintComboBox1.Enabled;
                newCb.FlatStyle = tintComboBox1.FlatStyle;
                ctrlsParent.Controls.Add(newCb);

                // Each graph copies the curve count, axis ranges and label settings of the first
                // graph, so all tint graphs use the same scales.
                LineGraph newTLG = new LineGraph();
                newTLG.Name = String.Format("tintLineGraph{0:D}", n);
                newTLG.CurveCount = tintLineGraph1.CurveCount;
                newTLG.LabelCountX = tintLineGraph1.LabelCountX;
                newTLG.LabelCountY = tintLineGraph1.LabelCountY;
                newTLG.LabelDecimalPlacesX = tintLineGraph1.LabelDecimalPlacesX;
                newTLG.LabelDecimalPlacesY = tintLineGraph1.LabelDecimalPlacesY;
                newTLG.MaxY = tintLineGraph1.MaxY;
                newTLG.MinY = tintLineGraph1.MinY;
                newTLG.MaxX = tintLineGraph1.MaxX;
                newTLG.MinX = tintLineGraph1.MinX;
                newTLG.Size = tintLineGraph1.Size;
                newTLG.GridColor = tintLineGraph1.GridColor;
                newTLG.GraphBackColor = Color.FromArgb(64, pcList[i].GetColor());
                newTLG.Location = new System.Drawing.Point(tintLineGraph1.Left, tintLineGraph1.Top + (i * nextTop));
                ctrlsParent.Controls.Add(newTLG);
            }

            // With no tints the border height is just tintLabel1.Top; each tint row adds one
            // pitch.
            tintsBorder.Height = tintLabel1.Top + (pcList.Count * nextTop);
            // m_numTints records how many tint rows were laid out, including the designer row.
            m_numTints = pcList.Count;
        }

        /// <summary>
        /// Shows the gray balance rows at 25, 50, 75 and 100 percent only when the color bar has
        /// that CMY patch type, and moves the visible rows up so they stack without gaps. The 25
        /// row never moves; each later visible row takes the next free slot one verticalJump lower.
        /// </summary>
        private void adjustGrayBalanceControlsForColorBar(Job job)
        {
            List<ColorCMYKPlusN.ColorType> ctArray = getUniqueColorTypesFromColorBar(job.ColorBar);
            m_hasCMY25 = ctArray.Contains(ColorCMYKPlusN.ColorType.CMY25);
            m_hasCMY50 = ctArray.Contains(ColorCMYKPlusN.ColorType.CMY50);
            m_hasCMY75 = ctArray.Contains(ColorCMYKPlusN.ColorType.CMY75);
            // The plain CMY type is what drives the 100 row.
            m_hasCMY100 = ctArray.Contains(ColorCMYKPlusN.ColorType.CMY);

            grayBal25Label.Visible = m_hasCMY25;
            grayBal25ComboBox.Visible = m_hasCMY25;
            grayBal25LDial.Visible = m_hasCMY25;
            grayBal25ADial.Visible = m_hasCMY25;
            grayBal25BDial.Visible = m_hasCMY25;
            // The 100 row has no NotStd control, so only the 25, 50 and 75 rows toggle one.
            grayBal25NotStd.Visible = m_hasCMY25;
            grayBal50Label.Visible = m_hasCMY50;
            grayBal50ComboBox.Visible = m_hasCMY50;
            grayBal50LDial.Visible = m_hasCMY50;
            grayBal50ADial.Visible = m_hasCMY50;
            grayBal50BDial.Visible = m_hasCMY50;
            grayBal50NotStd.Visible = m_hasCMY50;
            grayBal75Label.Visible = m_hasCMY75;
            grayBal75ComboBox.Visible = m_hasCMY75;
            grayBal75LDial.Visible = m_hasCMY75;
            grayBal75ADial.Visible = m_hasCMY75;
            grayBal75BDial.Visible = m_hasCMY75;
            grayBal75NotStd.Visible = m_hasCMY75;
            grayBal100Label.Visible = m_hasCMY100;
            grayBal100ComboBox.Visible = m_hasCMY100;
            grayBal100LDial.Visible = m_hasCMY100;
            grayBal100ADial.Visible = m_hasCMY100;
            grayBal100BDial.Visible = m_hasCMY100;

            // If the 25 row is hidden, the next visible row takes its place. For example, with
            // only 50 and 100 present, the 50 row moves to the 25 row's top and the 100 row goes
            // one jump below it.
            int verticalJump = grayBal25ComboBox.Height + VERT_SPACE_BTWN_COMBOBOXES;
            Point lastRowLoc = new Point(grayBal25Label.Left, grayBal25ComboBox.Top);

            if (m_hasCMY25)
            {
                lastRowLoc.Y += verticalJump;
            }

            if (m_hasCMY50)
            {
                grayBal50Label.Location = new Point(grayBal50Label.Left, lastRowLoc.Y);
                grayBal50ComboBox.Location = new Point(grayBal50ComboBox.Left, lastRowLoc.Y);
                grayBal50LDial.Location = new Point(grayBal50LDial.Left, lastRowLoc.Y);
                grayBal50ADial.Location = new Point(grayBal50ADial.Left, lastRowLoc.Y);
                grayBal50BDial.Location = new Point(grayBal50BDial.Left, lastRowLoc.Y);
                grayBal50NotStd.Location = new Point(grayBal50NotStd.Left, lastRowLoc.Y);
                lastRowLoc.Y += verticalJump;
            }

            if (m_hasCMY75)
            {
                grayBal75Label.Location = new Point(grayBal75Label.Left, lastRowLoc.Y);
                grayBal75ComboBox.Location = new Point(grayBal75ComboBox.Left, lastRowLoc.Y);
                grayBal75LDial.Location = new Point(grayBal75LDial.Left, lastRowLoc.Y);
                grayBal75ADial.Location = new Point(grayBal75ADial.Left, lastRowLoc.Y);
                grayBal75BDial.Location = new Point(grayBal75BDial.Left, lastRowLoc.Y);
                grayBal75NotStd.Location = new Point(grayBal75NotStd.Left, lastRowLoc.Y);
                lastRowLoc.Y += verticalJump;
            }

            if (m_hasCMY100)
            {
                grayBal100Label.Location = new Point(grayBal100Label.Left, lastRowLoc.Y);
                grayBal100ComboBox.Location = new Point(grayBal100ComboBox.Left, lastRowLoc.Y);
                grayBal100LDial.Location = new Point(grayBal100LDial.Left, lastRowLoc.Y);
                grayBal100ADial.Location = new Point(grayBal100ADial.Left, lastRowLoc.Y);
                grayBal100BDial.Location = new Point(grayBal100BDial.Left, lastRowLoc.Y);
                lastRowLoc.Y += verticalJump;
            }

            // The border height is the Y where a further row would start, so it ends one jump
            // below the last visible row, or at the 25 combo's top when no row is shown.
            grayBalanceBorder.Height = lastRowLoc.Y;
        }

        /// <summary>
        /// Lays out the G7 section as two boxes: a gray balance box with CMY rows at 25/50/75/100
        /// and a second box with K rows at 25/50/75. Each box shows only the rows its patches call
        /// for and packs them upward. The K box goes directly below the gray balance box, or takes
        /// its place when the gray balance box is hidden, and g7Border is sized to whatever is
        /// shown.
        /// </summary>
        private void adjustG7ControlsForColorBar(Job job)
        {
            List<ColorCMYKPlusN.ColorType> ctArray = getUniqueColorTypesFromColorBar(job.ColorBar);
            m_hasCMY100 = ctArray.Contains(ColorCMYKPlusN.ColorType.CMY);
            m_hasCMY25 = ctArray.Contains(ColorCMYKPlusN.ColorType.CMY25);
            m_hasCMY50 = ctArray.Contains(ColorCMYKPlusN.ColorType.CMY50);
            m_hasCMY75 = ctArray.Contains(ColorCMYKPlusN.ColorType.CMY75);

            // The K flags are reset on every call because they are set only inside the loop below,
            // which never clears them.
            m_hasK25 = false;
            m_hasK50 = false;
            m_hasK75 = false;
            if (ctArray.Contains(ColorCMYKPlusN.ColorType.K))
            {
                foreach (Patch p in job.ColorBar.Patches)
                {
                    if (p.ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.K)
                    {
                        // The dot percent must equal exactly 25.0, 50.0 or 75.0. A K patch at any
                        // other percentage, such as 40, sets no flag and shows no row.
                        if (p.ColorObject.GetDotPercent() == 25.0)
                            m_hasK25 = true;
                        else if (p.ColorObject.GetDotPercent() == 50.0)
                            m_hasK50 = true;
                        else if (p.ColorObject.GetDotPercent() == 75.0)
                            m_hasK75 = true;
                    }
                }
            }

            g7_cmy25Label.Visible = m_hasCMY25;
            g7_cmy25ComboBox.Visible = m_hasCMY25;
            g7_25LDial.Visible = m_hasCMY25;
            g7_25ADial.Visible = m_hasCMY25;
            g7_25BDial.Visible = m_hasCMY25;
            g7_25DDial.Visible = m_hasCMY25;

            g7_cmy50Label.Visible = m_hasCMY50;
            g7_cmy50ComboBox.Visible = m_hasCMY50;
            g7_50LDial.Visible = m_hasCMY50;
            g7_50ADial.Visible = m_hasCMY50;
            g7_50BDial.Visible = m_hasCMY50;
            g7_50DDial.Visible = m_hasCMY50;

            g7_cmy75Label.Visible = m_hasCMY75;
            g7_cmy75ComboBox.Visible = m_hasCMY75;
            g7_75LDial.Visible = m_hasCMY75;
            g7_75ADial.Visible = m_hasCMY75;
            g7_75BDial.Visible = m_hasCMY75;
            g7_75DDial.Visible = m_hasCMY75;

            g7_cmy100Label.Visible = m_hasCMY100;
            g7_cmy100ComboBox.Visible = m_hasCMY100;
            g7_100LDial.Visible = m_hasCMY100;
            g7_100ADial.Visible = m_hasCMY100;
            g7_100BDial.Visible = m_hasCMY100;

            // The CMY density header depends only on the 25, 50 and 75 rows, because the 100 row
            // has no density dial.
            g7CMYDensityLabel.Visible = m_hasCMY25 || m_hasCMY50 || m_hasCMY75;

            int verticalJump = (g7_cmy25ComboBox.Height + VERT_SPACE_BTWN_COMBOBOXES);
            Point lastRowLoc = new Point(g7_cmy25Label.Left, g7_cmy25ComboBox.Top);

            if (m_hasCMY25)
            {
                lastRowLoc.Y += verticalJump;
            }

            if (m_hasCMY50)
            {
                g7_cmy50Label.Location = new Point(g7_cmy50Label.Left, lastRowLoc.Y);
                g7_cmy50ComboBox.Location = new Point(g7_cmy50ComboBox.Left, lastRowLoc.Y);
                g7_50LDial.Location = new Point(g7_50LDial.Left, lastRowLoc.Y);
                g7_50ADial.Location = new Point(g7_50ADial.Left, lastRowLoc.Y);
                g7_50BDial.Location = new Point(g7_50BDial.Left, lastRowLoc.Y);
                g7_50DDial.Location = new Point(g7_50DDial.Left, lastRowLoc.Y);
                lastRowLoc.Y += verticalJump;
            }
            if (m_hasCMY75)
            {
                g7_cmy75Label.Location = new Point(g7_cmy75Label.Left, lastRowLoc.Y);
                g7_cmy75ComboBox.Location = new Point(g7_cmy75ComboBox.Left, lastRowLoc.Y);
                g7_75LDial.Location = new Point(g7_75LDial.Left, lastRowLoc.Y);
                g7_75ADial.Location = new Point(g7_75ADial.Left, lastRowLoc.Y);
                g7_75BDial.Location = new Point(g7_75BDial.Left, lastRowLoc.Y);
                g7_75DDial.Location = new Point(g7_75DDial.Left, lastRowLoc.Y);
                lastRowLoc.Y += verticalJump;
            }
            if (m_hasCMY100)
            {
                g7_cmy100Label.Location = new Point(g7_cmy100Label.Left, lastRowLoc.Y);
                g7_cmy100ComboBox.Location = new Point(g7_cmy100ComboBox.Left, lastRowLoc.Y);
                g7_100LDial.Location = new Point(g7_100LDial.Left, lastRowLoc.Y);
                g7_100ADial.Location = new Point(g7_100ADial.Left, lastRowLoc.Y);
                g7_100BDial.Location = new Point(g7_100BDial.Left, lastRowLoc.Y);
                lastRowLoc.Y += verticalJump;
            }
            // The box height is set even when it is hidden; the layout below tests the flags, not
            // Visible.
            g7_grayBalBox.Visible = m_hasCMY25 || m_hasCMY50 || m_hasCMY75 || m_hasCMY100;
            g7_grayBalBox.Height = lastRowLoc.Y;


            g7_k25Label.Visible = m_hasK25;
            g7_k25ComboBox.Visible = m_hasK25;
            g7_k25LDial.Visible = m_hasK25;
            g7_k25DDial.Visible = m_hasK25;

            g7_k50Label.Visible = m_hasK50;
            g7_k50ComboBox.Visible = m_hasK50;
            g7_k50LDial.Visible = m_hasK50;
            g7_k50DDial.Visible = m_hasK50;

            g7_k75Label.Visible = m_hasK75;
            g7_k75ComboBox.Visible = m_hasK75;
            g7_k75LDial.Visible = m_hasK75;
            g7_k75DDial.Visible = m_hasK75;

            g7KDensityLabel.Visible = m_hasK25 || m_hasK50 || m_hasK75;

            // The K rows are spaced by the combo box's own vertical margin instead of
            // VERT_SPACE_BTWN_COMBOBOXES, so their pitch can differ from the gray balance rows.
            verticalJump = (g7_k25ComboBox.Height + g7_k25ComboBox.Margin.Vertical);
            lastRowLoc = new Point(g7_k25Label.Left, g7_k25ComboBox.Top);

            if (m_hasK25)
            {
                lastRowLoc.Y += verticalJump;
            }
            if (m_hasK50)
            {
                g7_k50Label.Location = new Point(g7_k50Label.Left, lastRowLoc.Y);
                g7_k50ComboBox.Location = new Point(g7_k50ComboBox.Left, lastRowLoc.Y);
                g7_k50LDial.Location = new Point(g7_k50LDial.Left, lastRowLoc.Y);
                g7_k50DDial.Location = new Point(g7_k50DDial.Left, lastRowLoc.Y);
                lastRowLoc.Y += verticalJump;
            }
            if (m_hasK75)
            {
                g7_k75Label.Location = new Point(g7_k75Label.Left, lastRowLoc.Y);
                g7_k75ComboBox.Location = new Point(g7_k75ComboBox.Left, lastRowLoc.Y);
                g7_k75LDial.Location = new Point(g7_k75LDial.Left, lastRowLoc.Y);
                g7_k75DDial.Location = new Point(g7_k75DDial.Left, lastRowLoc.Y);
                lastRowLoc.Y += verticalJump;
            }
            g7_NPDCBox.Visible = m_hasK25 || m_hasK50 || m_hasK75;
            g7_NPDCBox.Height = lastRowLoc.Y;

            // The position starts at the gray balance box's top. If that box is shown, the
            // position moves below it plus its margin; the K box is then placed at the position,
            // which moves below that box in turn. With neither box shown, g7Border ends at the
            // gray balance box's top.
            Point secondBoxLoc = new Point(g7_grayBalBox.Left, g7_grayBalBox.Top);
            if (m_hasCMY25 || m_hasCMY50 || m_hasCMY75 || m_hasCMY100)
            {
                secondBoxLoc.Y = g7_grayBalBox.Bottom + g7_grayBalBox.Margin.Vertical;
            }

            if (m_hasK25 || m_hasK50 || m_hasK75)
            {
                g7_NPDCBox.Location = new Point(g7_NPDCBox.Left, secondBoxLoc.Y);
                secondBoxLoc.Y = g7_NPDCBox.Bottom + g7_NPDCBox.Margin.Vertical;
            }

            g7Border.Height = secondBoxLoc.Y;
        }

        /// <summary>
        /// Shows the MY, CY and CM overprint rows whose patch types are in the color bar. The Lab
        /// dials additionally need AllowOverprintsDE and the trap dials need AllowOverprintsTrap.
        /// The trap column is moved left when the Lab columns are hidden, and the rows are packed
        /// below the MY row.
        /// </summary>
        private void adjustOverprintControlsForColorBar(Job job)
        {
            List<ColorCMYKPlusN.ColorType> ctArray = getUniqueColorTypesFromColorBar(job.ColorBar);
            m_hasMY = ctArray.Contains(ColorCMYKPlusN.ColorType.MY);
            m_hasCY = ctArray.Contains(ColorCMYKPlusN.ColorType.CY);
            m_hasCM = ctArray.Contains(ColorCMYKPlusN.ColorType.CM);

            myLabel.Visible = m_hasMY;
            myComboBox.Visible = m_hasMY;
            myLDial.Visible = m_hasMY && job.AllowOverprintsDE;
            myADial.Visible = m_hasMY && job.AllowOverprintsDE;
            myBDial.Visible = m_hasMY && job.AllowOverprintsDE;
            myTrapDial.Visible = m_hasMY && job.AllowOverprintsTrap;

            cyLabel.Visible = m_hasCY;
            cyComboBox.Visible = m_hasCY;
            cyLDial.Visible = m_hasCY && job.AllowOverprintsDE;
            cyADial.Visible = m_hasCY && job.AllowOverprintsDE;
            cyBDial.Visible = m_hasCY && job.AllowOverprintsDE;
            cyTrapDial.Visible = m_hasCY && job.AllowOverprintsTrap;

            cmLabel.Visible = m_hasCM;
            cmComboBox.Visible = m_hasCM;
            cmLDial.Visible = m_hasCM && job.AllowOverprintsDE;
            cmADial.Visible = m_hasCM && job.AllowOverprintsDE;
            cmBDial.Visible = m_hasCM && job.AllowOverprintsDE;
            cmTrapDial.Visible = m_hasCM && job.AllowOverprintsTrap;

            overprintsLLabel.Visible = job.AllowOverprintsDE;
            overprintsALabel.Visible = job.AllowOverprintsDE;
            overprintsBLabel.Visible = job.AllowOverprintsDE;
            overprintsTrapLabel.Visible = job.AllowOverprintsTrap;
            overprintsTrapInfo.Visible = job.AllowOverprintsTrap;

            // Without the Lab columns, the trap column takes the L column's position; otherwise it
            // sits 15 px right of the MY B dial. The info control follows 3 px after the trap
            // label.
            overprintsTrapLabel.Left = job.AllowOverprintsDE ? myBDial.Right + 15 : overprintsLLabel.Left;
            overprintsTrapInfo.Left = overprintsTrapLabel.Right + 3;

            myTrapDial.Left = overprintsTrapLabel.Left;
            cyTrapDial.Left = overprintsTrapLabel.Left;
            cmTrapDial.Left = overprintsTrapLabel.Left;

            int verticalJump = (myComboBox.Height + VERT_SPACE_BTWN_COMBOBOXES);
            // Each row moves down one jump for each visible row above it. For example, with MY
            // absent and CY present, CY takes MY's top and CM sits one jump below it.
            cyLabel.Top = myLabel.Top; if (m_hasMY) cyLabel.Top += verticalJump;
            cmLabel.Top = myLabel.Top; if (m_hasMY) cmLabel.Top += verticalJump; if (m_hasCY) cmLabel.Top += verticalJump;

            cyComboBox.Top = cyLabel.Top;
            cyLDial.Top = cyLabel.Top;
            cyADial.Top = cyLabel.Top;
            cyBDial.Top = cyLabel.Top;
            cyTrapDial.Top = cyLabel.Top;

            cmComboBox.Top = cmLabel.Top;
            cmLDial.Top = cmLabel.Top;
            cmADial.Top = cmLabel.Top;
            cmBDial.Top = cmLabel.Top;
            cmTrapDial.Top = cmLabel.Top;

            // maxTop adds one jump per present row to the first row's top, so with all three rows
            // the border ends three jumps below myLDial.Top.
            int maxTop = myLDial.Top;
            if (m_hasMY) maxTop += verticalJump; if (m_hasCM) maxTop += verticalJump; if (m_hasCY) maxTop += verticalJump;
            overprintsBorder.Height = maxTop;

        }

        /// <summary>
        /// Recolors each tint graph with the standard currently selected for its solid. Graph i is
        /// paired with the i-th solid in the same list that createTintControlsForColorBar used for
        /// row order. A solid is skipped when its graph or combo box cannot be found or when the
        /// selected item is not a ColorObject.
        /// </summary>
        private void updateTintControlsFromSolids()
        {
            List<Zalterix.Object.ColorObject> solids = getUniqueSolidsFromColorBarThatHaveTints(m_job.ColorBar);
            for (int i = 0; i < solids.Count; ++i)
            {
                LineGraph tintLineGraph = findTintGraphByIndex(i);
                ComboBox solidComboBox = findSolidComboBoxByColor(solids[i]);
                if (tintLineGraph != null && solidComboBox != null)
                {
                    ColorObject colorObj = solidComboBox.SelectedItem as ColorObject;
                    if (colorObj != null)
                    {
                        tintLineGraph.GraphBackColor = Color.FromArgb(64, colorObj.GetColor());
                    }
                }
            }
        }

        /// <summary>
        /// Writes the current solid standards into the job's color bar. Each solid patch takes the
        /// first standard of its color type that has a nonempty name. Each tint patch keeps its dot
        /// percent and is adjusted to that standard's RGB color. Patches with no matching named
        /// standard are left unchanged, and ColorBarChanged is raised once after the whole pass.
        /// </summary>
        private void updateColorBarFromSolids()
        {
            ColorObject[] stds = getSolidAndTintStandards(true, false);
            ColorBar colorBar = m_job.ColorBar;

            // loop thru the color bar looking for solids and modifying gray balance colors
            for (int i = 0; i < colorBar.Patches.Length; ++i)
            {
                if (colorBar.Patches[i].ColorObject.IsSolid)
                {
                    foreach (ColorObject colorObj in stds)
                    {
                        if (colorObj.GetColorType() == colorBar.Patches[i].ColorObject.GetColorType())
                        {
                            // update even if the user hasn't selected a new standard
                            if (!String.IsNullOrEmpty(colorObj.Name))
                            {
                                // After this assignment, the SetLab call below acts on the patch's
                                // new ColorObject, using the Lab values read from the standard.
                                colorBar.Patches[i].ColorObject = colorObj;

                                double[] labArray = colorObj.GetLab();
                                // A null Lab array leaves the Lab values as they came with the
                                // standard.
                                if (labArray != null) colorBar.Patches[i].ColorObject.SetLab(labArray[0], labArray[1], labArray[2]);
                                // The break makes the first named standard of a matching type win,
                                // so the order of the stds array decides between duplicates.
                                break;
                            }
                        }
                    }
                }
                else if (colorBar.Patches[i].ColorObject.IsTint)
                {
                    foreach (ColorObject colorObj in stds)
                    {
                        if (colorObj.GetColorType() == colorBar.Patches[i].ColorObject.GetColorType())
                        {
                            // update even if the user hasn't selected a new standard
                            if (!String.IsNullOrEmpty(colorObj.Name))
                            {
                                Color color = colorObj.GetColor();
                                double dotPercent = colorBar.Patches[i].ColorObject.GetDotPercent();
                                // The dot percent is read before the adjustment and passed back
                                // in, so the tint keeps its coverage while taking the new solid's
                                // color.
                                colorBar.Patches[i].AdjustDotPercent(color.R, color.G, color.B, dotPercent);
                                break;
                            }
                        }
                    }
                }
            }

            // The event is raised even if no patch changed; with no subscribers, the
            // null-conditional call does nothing.
            ColorBarChanged?.Invoke(this, new EventArgs());
        }

        //
        // Event Handlers
        //

        private void tintComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made while m_isLoading is set are ignored, so filling the combo boxes during
            // a load does not apply tint curves or update the label.
            if (m_isLoading) return;
            // The curve is applied before updateCustomLabel runs, so the label is refreshed after
            // the new curve is in place.
            setTintCurveFromComboBox((ComboBox)sender);
            updateCustomLabel();
        }
    }
}
