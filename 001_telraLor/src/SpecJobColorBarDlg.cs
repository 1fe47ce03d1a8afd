/*
 * Edits a color bar in a form: swatch controls are looked up by name among their siblings, tinted
 * from the dot-percent settings, and dragged or double-clicked into patchPanel, which holds the
 * bar's grid of patches. Dial handlers turn millimetre patch sizes into on-screen control sizes
 * and store the values in the user settings. Saving first validates the bar, then asks
 * SaveColorBarDlg for name, id and groups, then adds or updates the bar in
 * ChromaDatabase.GlobalChromaDatabase. Reporting-metric checkboxes are locked from admin
 * preferences and moved between the form and ColorBar.ReportMetrics in both directions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor {
    public partial class SpecJobColorBarDlg : Form {
        /// <summary>
        /// Builds the name from the one-based index (index 0 gives "solidSwatch1") and returns the
        /// matching control among solidSwatch1's siblings, or null if there is no match or no
        /// parent. The lookups below follow the same pattern.
        /// </summary>
        private PatchControl findProcessSolidSwatchAtIndex(int index) {
            string name = "solidSwatch";
            name += (index + 1).ToString();

            // The search only covers direct children of solidSwatch1's parent, so every solid
            // swatch must share that container.
            if (solidSwatch1.Parent == null) return null;

            for (int i = 0; i < solidSwatch1.Parent.Controls.Count; i++) {
                // The cast is direct, so a control with a matching name that is not a PatchControl
                // throws InvalidCastException instead of returning null.
                if (solidSwatch1.Parent.Controls[i].Name.Equals(name))
                    return (PatchControl)solidSwatch1.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findProcessDotSwatch1AtIndex(int index) {
            string name = "dotSwatch";
            name += (index + 1).ToString();

            if (dotSwatch1.Parent == null) return null;

            for (int i = 0; i < dotSwatch1.Parent.Controls.Count; i++) {
                if (dotSwatch1.Parent.Controls[i].Name.Equals(name))
                    return (PatchControl)dotSwatch1.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findProcessDotSwatch2AtIndex(int index) {
            // The "{0:D}" format writes the one-based index as plain digits, so index 0 gives
            // "dotSwatch1_2" and index 9 gives "dotSwatch10_2".
            string name = String.Format("dotSwatch{0:D}_2", index + 1);

            if (dotSwatch1_2.Parent == null) return null;

            for (int i = 0; i < dotSwatch1_2.Parent.Controls.Count; i++) {
                if (dotSwatch1_2.Parent.Controls[i].Name.Equals(name))
                    return (PatchControl)dotSwatch1_2.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findProcessDotSwatch3AtIndex(int index) {
            string name = String.Format("dotSwatch{0:D}_3", index + 1);

            if (dotSwatch1_3.Parent == null) return null;

            for (int i = 0; i < dotSwatch1_3.Parent.Controls.Count; i++) {
                if (dotSwatch1_3.Parent.Controls[i].Name.Equals(name))
                    return (PatchControl)dotSwatch1_3.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findProcessDotSwatch4AtIndex(int index) {
            string name = String.Format("dotSwatch{0:D}_4", index + 1);

            if (dotSwatch1_4.Parent == null) return null;

            for (int i = 0; i < dotSwatch1_4.Parent.Controls.Count; i++) {
                if (dotSwatch1_4.Parent.Controls[i].Name.Equals(name))
                    return (PatchControl)dotSwatch1_4.Parent.Controls[i];
            }

            return null;
        }

        /// <summary>
        /// Spot labels are found among spotLabel1's siblings with the same name rule, for example
        /// index 2 gives "spotLabel3".
        /// </summary>
        private Label findSpotLabelAtIndex(int index) {
            string name = "spotLabel";
            name += (index + 1).ToString();

            if (spotLabel1.Parent == null) return null;

            for (int i = 0; i < spotLabel1.Parent.Controls.Count; i++) {
                if (spotLabel1.Parent.Controls[i].Name.Equals(name))
                    return (Label)spotLabel1.Parent.Controls[i];
            }

            return null;
        }

        /// <summary>
        /// Spot swatches use their own prefixes and are searched under the spot controls' parent,
        /// which keeps them apart from the process swatches.
        /// </summary>
        private PatchControl findSpotSolidSwatchAtIndex(int index) {
            string name = "spotSolid_swatch";
            name += (index + 1).ToString();

            if (spotSolid_swatch1.Parent == null) return null;

            for (int i = 0; i < spotSolid_swatch1.Parent.Controls.Count; i++) {
                if (spotSolid_swatch1.Parent.Controls[i].Name.Equals(name))
                    return (PatchControl)spotSolid_swatch1.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findSpotDotSwatch1AtIndex(int index) {
            string name = "spotDot_swatch";
            name += (index + 1).ToString();

            if (spotDot_swatch1.Parent == null) return null;

            for (int i = 0; i < spotDot_swatch1.Parent.Controls.Count; i++) {
                if (spotDot_swatch1.Parent.Controls[i].Name.Equals(name))
                    return (PatchControl)spotDot_swatch1.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findSpotDotSwatch2AtIndex(int index) {
            string name = String.Format("spotDot_swatch{0:D}_2", index + 1);

            if (spotDot_swatch1_2.Parent == null) return null;

            for (int i = 0; i < spotDot_swatch1_2.Parent.Controls.Count; i++) {
                if (spotDot_swatch1_2.Parent.Controls[i].Name.Equals(name))
                    return (PatchControl)spotDot_swatch1_2.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findSpotDotSwatch3AtIndex(int index) {
            string name = String.Format("spotDot_swatch{0:D}_3", index + 1);

            if (spotDot_swatch1_3.Parent == null) return null;

            for (int i = 0; i < spotDot_swatch1_3.Parent.Controls.Count; i++) {
                if (spotDot_swatch1_3.Parent.Controls[i].Name.Equals(name))
                    return (PatchControl)spotDot_swatch1_3.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findSpotDotSwatch4AtIndex(int index) {
            string name = String.Format("spotDot_swatch{0:D}_4", index + 1);

            if (spotDot_swatch1_4.Parent == null) return null;

            for (int i = 0; i < spotDot_swatch1_4.Parent.Controls.Count; i++) {
                if (spotDot_swatch1_4.Parent.Controls[i].Name.Equals(name))
                    return (PatchControl)spotDot_swatch1_4.Parent.Controls[i];
            }

            return null;
        }

        /// <summary>
        /// Each public patch operation does nothing when patchPanel holds no patches, so patchPanel
        /// is only called on a non-empty grid.
        /// </summary>
        public void ClearPatches() {
            if (patchPanel.PatchCount() < 1) return;
            patchPanel.Clear();
        }

        public void ReversePatchesHorizontally() {
            if (patchPanel.PatchCount() < 1) return;
            patchPanel.reverse();
        }

        public void RepeatPatchesAcross() {
            if (patchPanel.PatchCount() < 1) return;
            patchPanel.repeatAcross();
        }

        public void RepeatPatchesDown() {
            if (patchPanel.PatchCount() < 1) return;
            patchPanel.repeatDown();
        }

        /// <summary>
        /// Refreshes m_colorBar from the ColorBar property before checking it, so later code sees
        /// the same snapshot.
        /// </summary>
        private bool validate(bool showWarning) {
            m_colorBar = ColorBar;

            // The empty-patch count does not depend on i, so the first pass decides the result;
            // with zero patches the loop body never runs and the result is true.
            for (int i = 0; i < m_colorBar.Patches.Length; ++i) {
                if (ColorBarNumEmpty > 0) {
                    MessageBox.Show(telraLor.Strings.MasterLocalizationList.InvalidColorBarEmptyPatch);
                    return false;
                }
            }
            return true;
        }

        #region Event Handlers

        /// <summary>
        /// m_isLoading suppresses these handlers while the form fills its controls, so loading does
        /// not resize the panel or overwrite settings.
        /// </summary>
        private void patchesPerRowDial_ValueChanged(object sender, EventArgs e) {
            if (m_isLoading) return;
            this.Cursor = Cursors.WaitCursor;
            // The column count is set before the size is recalculated, and the new pixel size is
            // then applied to the panel.
            patchPanel.NumColumns = (int)patchesPerRowDial.Value;
            patchPanel.PatchSize = calcPatchControlSize();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Unlike the columns dial, changing the row count leaves PatchSize unchanged.
        /// </summary>
        private void numRowsDial_ValueChanged(object sender, EventArgs e) {
            if (m_isLoading) return;
            this.Cursor = Cursors.WaitCursor;
            patchPanel.NumRows = (int)numRowsDial.Value;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Every index below Job.MAX_PROCESS_COLORS must have all five swatch controls, because the
        /// per-index refresh does not check its lookups for null.
        /// </summary>
        private void refreshProcessTintSwatches() {
            for (int i = 0; i < Job.MAX_PROCESS_COLORS; i++) {
                refreshProcessTintSwatches(i);
            }
        }

        private void refreshSpotTintSwatches() {
            for (int i = 0; i < Job.MAX_SPOT_COLORS; i++) {
                refreshSpotTintSwatches(i);
            }
        }

        /// <summary>
        /// Returns true only when the color has a CMYKPlusN value and one of its SpotColors entries
        /// past the first four has a Percentage above zero; a missing value gives false.
        /// </summary>
        private bool isSpotColor(ColorObject colorObj) {
            ColorValue spotColorValue = colorObj.GetColorValueByType(Zalterix.Object.ColorValueType.CMYKPlusN);

            if (spotColorValue == null) return false;

            for (int i = 4; i < spotColorValue.ColorCMYKPlusN.SpotColors.Length; i++) {
                if (spotColorValue.ColorCMYKPlusN.SpotColors[i].Percentage > 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the solid swatch's color and derives the four dot swatches from it, each using its
        /// own process dot percent.
        /// </summary>
        private void refreshProcessTintSwatches(int processIndex) {
            PatchControl solidSwatch = findProcessSolidSwatchAtIndex(processIndex);
            PatchControl dot1Swatch = findProcessDotSwatch1AtIndex(processIndex);
            PatchControl dot2Swatch = findProcessDotSwatch2AtIndex(processIndex);
            PatchControl dot3Swatch = findProcessDotSwatch3AtIndex(processIndex);
            PatchControl dot4Swatch = findProcessDotSwatch4AtIndex(processIndex);
            // GetColor supplies the R, G and B bytes that are passed to each AdjustDotPercent call
            // below.
            Color color = solidSwatch.Patch.ColorObject.GetColor();

            // Assigning each Patch back to its own property runs the PatchControl setter again
            // after the patch has changed.
            solidSwatch.Patch = solidSwatch.Patch;

            // Each dot swatch is changed in place and then reassigned, so the adjust call must
            // come before the reassignment.
            dot1Swatch.Patch.AdjustDotPercent(color.R, color.G, color.B, (double)ProcessDotPercent1);
            dot1Swatch.Patch = dot1Swatch.Patch;
            dot2Swatch.Patch.AdjustDotPercent(color.R, color.G, color.B, (double)ProcessDotPercent2);
            dot2Swatch.Patch = dot2Swatch.Patch;
            dot3Swatch.Patch.AdjustDotPercent(color.R, color.G, color.B, (double)ProcessDotPercent3);
            dot3Swatch.Patch = dot3Swatch.Patch;
            dot4Swatch.Patch.AdjustDotPercent(color.R, color.G, color.B, (double)ProcessDotPercent4);
            dot4Swatch.Patch = dot4Swatch.Patch;
        }

        private void refreshSpotTintSwatches(int spotIndex) {
            PatchControl solidSwatch = findSpotSolidSwatchAtIndex(spotIndex);
            PatchControl dot1Swatch = findSpotDotSwatch1AtIndex(spotIndex);
            PatchControl dot2Swatch = findSpotDotSwatch2AtIndex(spotIndex);
            PatchControl dot3Swatch = findSpotDotSwatch3AtIndex(spotIndex);
            PatchControl dot4Swatch = findSpotDotSwatch4AtIndex(spotIndex);
            Color color = solidSwatch.Patch.ColorObject.GetColor();

            solidSwatch.Patch = solidSwatch.Patch;

            dot1Swatch.Patch.AdjustDotPercent(color.R, color.G, color.B, (double)SpotDotPercent1);
            dot1Swatch.Patch = dot1Swatch.Patch;
            dot2Swatch.Patch.AdjustDotPercent(color.R, color.G, color.B, (double)SpotDotPercent2);
            dot2Swatch.Patch = dot2Swatch.Patch;
            dot3Swatch.Patch.AdjustDotPercent(color.R, color.G, color.B, (double)SpotDotPercent3);
            dot3Swatch.Patch = dot3Swatch.Patch;
            dot4Swatch.Patch.AdjustDotPercent(color.R, color.G, color.B, (double)SpotDotPercent4);
            dot4Swatch.Patch = dot4Swatch.Patch;
        }

        /// <summary>
        /// Double-clicking a swatch places a copy of its patch in the next empty cell of patchPanel
        /// and repaints the panel on success.
        /// </summary>
        private void swatch_DoubleClick(object sender, EventArgs e) {
            PatchControl swatch = (PatchControl)sender;

            if (swatch != null) {
                bool result = patchPanel.fillNextEmptyPatch(swatch.Patch);
                if (result == false) {
                    // The failure count is not reset on success, so the hint appears on every
                    // third failure in total: failures one and two are silent, failure three shows
                    // it and resets the count to zero.
                    ++m_swatchDoubleClickFailCount;
                    if (m_swatchDoubleClickFailCount >= 3) {
                        m_swatchDoubleClickFailCount = 0;
                        MessageBox.Show(telraLor.Strings.MessageBoxStrings.IncreasePatchesPerRow, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    patchPanel.Refresh();
                }
            }
        }

        private void SwatchMenuItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            if (e.ClickedItem.Text.Contains("Add")) {
                ContextMenuStrip menu = (ContextMenuStrip)sender;
                PatchControl swatch = (PatchControl)menu.SourceControl;

                if (swatch != null) {
                }
            }
        }

        /// <summary>
        /// Only the cursor is restored here, and patchPanel.DraggingPatch is left as it is.
        /// </summary>
        private void swatch_MouseUp(object sender, MouseEventArgs e) {
            // Clean up after mouse drag is completed
            if (e.Button == MouseButtons.Left) {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A drag starts only while the left button is held, no drag is already running and the
        /// swatch is Static. The panel's DraggingPatch then holds it and the cursor becomes that
        /// swatch's AddCursor.
        /// </summary>
        private void swatch_MouseMove(object sender, MouseEventArgs e) {

            // Check for a drag operation
            if (e.Button == MouseButtons.Left) {
                if (patchPanel.DraggingPatch == null) {
                    PatchControl swatch = (PatchControl)sender;
                    if (swatch.Static) {
                        patchPanel.DraggingPatch = (PatchControl)sender;
                        this.Cursor = patchPanel.DraggingPatch.AddCursor;
                    }
                }
            }
        }

        /// <summary>
        /// Width and height handlers both rebuild the size from the two dials, so it does not
        /// matter which one changed. The millimetre size goes to the panel, the pixel size is
        /// recalculated, and the value is saved to user settings.
        /// </summary>
        private void patchWidthDial_ValueChanged(object sender, EventArgs e) {
            if (m_isLoading) return;
            patchPanel.PatchSize_mm = new SizeF((float)PatchWidth_mm, (float)PatchHeight_mm);
            patchPanel.PatchSize = calcPatchControlSize();
            telraLor.Properties.Settings.UserSettings.PatchSize_mm = new System.Drawing.SizeF((float)PatchWidth_mm, (float)PatchHeight_mm);
            telraLor.Properties.Settings.UserSettings.Save();
        }

        private void patchHeightDial_ValueChanged(object sender, EventArgs e) {
            if (m_isLoading) return;
            patchPanel.PatchSize_mm = new SizeF((float)PatchWidth_mm, (float)PatchHeight_mm);
            patchPanel.PatchSize = calcPatchControlSize();
            telraLor.Properties.Settings.UserSettings.PatchSize_mm = new System.Drawing.SizeF((float)PatchWidth_mm, (float)PatchHeight_mm);
            telraLor.Properties.Settings.UserSettings.Save();
        }

        /// <summary>
        /// Resizes the spacer swatch's patch to the dial value and stores that value in user
        /// settings.
        /// </summary>
        private void SpacerDial_ValueChanged(object sender, EventArgs e) {
            if (m_isLoading) return;
            refreshSpacerSwatchSize();
            telraLor.Properties.Settings.UserSettings.SpacerPatchSize_mm = (float)SpacerSize_mm;
            telraLor.Properties.Settings.UserSettings.Save();
        }

        private void refreshSpacerSwatchSize() {
            Spacer_swatch.Patch.Width_mm = SpacerSize_mm;
        }

        /// <summary>
        /// Gives the pixel size of a patch control whose shorter side is never smaller than
        /// solidSwatch1's width and whose ratio matches the millimetre width and height.
        /// </summary>
        private Size calcPatchControlSize() {
            int minSize = solidSwatch1.Size.Width;
            ColorBar dummy = new ColorBar();                // to get access to Width and Height for empty color bar
            // The scale is solidSwatch1's pixel width divided by the PatchWidth of a new ColorBar,
            // and it multiplies the millimetre values below.
            double pixelPerPatchColumn = solidSwatch1.Size.Width / dummy.PatchWidth;
            double W_mm = PatchWidth_mm;
            double H_mm = PatchHeight_mm;
            double aspect = W_mm / H_mm;
            Size patchSize = new Size();

            // Example with a 40-pixel swatch and a scale of 5: 6 x 4 mm gives aspect 1.5, height
            // max(40, 20) = 40 and width (int)(1.5 * 40 + 0.5) = 60. 4 x 8 mm gives aspect 0.5,
            // width 40 and height 80.
            if (aspect > 1) {
                // Adding 0.5 before the int cast rounds positive values to the nearest pixel.
                patchSize.Height = Math.Max(minSize, (int)(H_mm * pixelPerPatchColumn + 0.5));
                patchSize.Width = (int)(aspect * patchSize.Height + 0.5);
            } else {
                patchSize.Width = Math.Max(minSize, (int)(W_mm * pixelPerPatchColumn + 0.5));
                patchSize.Height = (int)((1 / aspect) * patchSize.Width + 0.5);
            }

            return patchSize;
        }

        private void repeatAcrossButton_Click(object sender, EventArgs e) {
            RepeatPatchesAcross();
        }

        private void reverseButton_Click(object sender, EventArgs e) {
            ReversePatchesHorizontally();
        }

        private void repeatDownButton_Click(object sender, EventArgs e) {
            RepeatPatchesDown();
        }

        /// <summary>
        /// Opens DotPercentDlg 20 pixels below the clicked label, seeded with the label's number
        /// without its trailing '%'. The chosen percent is written back, all process tints are
        /// refreshed, and the value for whichever tint label was clicked is saved.
        /// </summary>
        private void tintLabel_Click(object sender, EventArgs e) {
            if (sender is Label) {
                Label label = (Label)sender;
                Point pt = label.PointToScreen(new Point(0, 0));
                pt.Y += 20;

                // int.Parse throws if the label text, after trimming '%', is not a whole number.
                DotPercentDlg dotPercentDlg = new DotPercentDlg(int.Parse(label.Text.TrimEnd(new char[] { '%' })));
                dotPercentDlg.Location = pt;
                dotPercentDlg.ShowDialog();

                // The dialog result is not checked, so the label always takes DotPercent, and the
                // text is set before the swatches are refreshed.
                label.Text = dotPercentDlg.DotPercent.ToString() + "%";
                refreshProcessTintSwatches();

                // Only one of the four settings is updated, chosen by comparing sender with each
                // tint label; a different label updates none, although Save still runs.
                if (sender == tintLabel1)
                    telraLor.Properties.Settings.UserSettings.ProcessDotPercent1 = ProcessDotPercent1;
                else if (sender == tintLabel2)
                    telraLor.Properties.Settings.UserSettings.ProcessDotPercent2 = ProcessDotPercent2;
                else if (sender == tintLabel3)
                    telraLor.Properties.Settings.UserSettings.ProcessDotPercent3 = ProcessDotPercent3;
                else if (sender == tintLabel4)
                    telraLor.Properties.Settings.UserSettings.ProcessDotPercent4 = ProcessDotPercent4;

                telraLor.Properties.Settings.UserSettings.Save();
            }
        }

        /// <summary>
        /// Same flow as tintLabel_Click but for the spot tint labels, their swatches and the
        /// SpotDotPercent settings.
        /// </summary>
        private void spotTintLabel_Click(object sender, EventArgs e) {
            if (sender is Label) {
                Label label = (Label)sender;
                Point pt = label.PointToScreen(new Point(0, 0));
                pt.Y += 20;

                DotPercentDlg dotPercentDlg = new DotPercentDlg(int.Parse(label.Text.TrimEnd(new char[] { '%' })));
                dotPercentDlg.Location = pt;
                dotPercentDlg.ShowDialog();

                label.Text = dotPercentDlg.DotPercent.ToString() + "%";
                refreshSpotTintSwatches();

                if (sender == spotTintLabel1)
                    telraLor.Properties.Settings.UserSettings.SpotDotPercent1 = SpotDotPercent1;
                else if (sender == spotTintLabel2)
                    telraLor.Properties.Settings.UserSettings.SpotDotPercent2 = SpotDotPercent2;
                else if (sender == spotTintLabel3)
                    telraLor.Properties.Settings.UserSettings.SpotDotPercent3 = SpotDotPercent3;
                else if (sender == spotTintLabel4)
                    telraLor.Properties.Settings.UserSettings.SpotDotPercent4 = SpotDotPercent4;

                telraLor.Properties.Settings.UserSettings.Save();
            }
        }

        private void clearAllButton_Click(object sender, EventArgs e) {
            ClearPatches();
        }

        /// <summary>
        /// Shows the process rows with an index below m_numProcColors and hides the rest, then
        /// lines up the overprint swatches and their labels to the right of the visible solids.
        /// </summary>
        private void adjustVisibleProcessColors() {
            int colorTab1Right = 0;
            int numProcSolids = 0;

            // The loop has no upper bound and stops at the first index where any of the six
            // controls is missing, so the number of rows is set by the controls present.
            for (int processIndex = 0; ; processIndex++) {
                PatchControl solidSwatch = findProcessSolidSwatchAtIndex(processIndex);
                PatchControl dot1Swatch = findProcessDotSwatch1AtIndex(processIndex);
                PatchControl dot2Swatch = findProcessDotSwatch2AtIndex(processIndex);
                PatchControl dot3Swatch = findProcessDotSwatch3AtIndex(processIndex);
                PatchControl dot4Swatch = findProcessDotSwatch4AtIndex(processIndex);
                Label label = findProcessLabelAtIndex(processIndex);

                if (dot1Swatch == null || dot2Swatch == null || dot3Swatch == null || dot4Swatch == null ||
                    solidSwatch == null || label == null) {
                    break;
                }

                bool visible = processIndex < m_numProcColors;
                solidSwatch.Visible = visible;
                label.Visible = visible;
                dot1Swatch.Visible = visible;
                dot2Swatch.Visible = visible;
                dot3Swatch.Visible = visible;
                dot4Swatch.Visible = visible;

                if (visible) {
                    colorTab1Right = Math.Max(solidSwatch.Right, colorTab1Right);
                    numProcSolids++;
                }
            }

            // The solid and tint column headers are shown only when at least one process row is
            // visible.
            solidLabel.Visible = numProcSolids > 0;

            tintLabel1.Visible = numProcSolids > 0;
            tintLabel2.Visible = numProcSolids > 0;
            tintLabel3.Visible = numProcSolids > 0;
            tintLabel4.Visible = numProcSolids > 0;

            // The MY column starts 40 pixels right of the rightmost visible solid, or at x = 40
            // when none is visible, and CY and CM share its left edge.
            MY_swatch.Location = new Point(colorTab1Right + 40, MY_swatch.Top);
            CY_swatch.Location = new Point(MY_swatch.Left, CY_swatch.Top);
            CM_swatch.Location = new Point(MY_swatch.Left, CM_swatch.Top);
            // Each label is right-aligned against its swatch: swatch left minus label width minus
            // the label's horizontal margin.
            MY_label.Location = new Point(MY_swatch.Left - MY_label.Width - MY_label.Margin.Horizontal, MY_label.Top);
            CY_label.Location = new Point(CY_swatch.Left - CY_label.Width - CY_label.Margin.Horizontal, CY_label.Top);
            CM_label.Location = new Point(CM_swatch.Left - CM_label.Width - CM_label.Margin.Horizontal, CM_label.Top);

            // The HC column sits 108 pixels past MY's right edge, and HR, SC and CMY share its
            // left edge, so this column moves along with MY.
            HC_swatch.Location = new Point(MY_swatch.Right + 108, HC_swatch.Top);
            HR_swatch.Location = new Point(HC_swatch.Left, HR_swatch.Top);
            SC_swatch.Location = new Point(HC_swatch.Left, SC_swatch.Top);
            CMY_swatch.Location = new Point(HC_swatch.Left, CMY_swatch.Top);
            HC_label.Location = new Point(HC_swatch.Left - HC_label.Width - HC_label.Margin.Horizontal, HC_label.Top);
            HR_label.Location = new Point(HR_swatch.Left - HR_label.Width - HR_label.Margin.Horizontal, HR_label.Top);
            SC_label.Location = new Point(SC_swatch.Left - SC_label.Width - SC_label.Margin.Horizontal, SC_label.Top);
            CMY_label.Location = new Point(CMY_swatch.Left - CMY_label.Width - CMY_label.Margin.Horizontal, CMY_label.Top);
        }

        /// <summary>
        /// Shows spot rows with an index below m_numSpotColors using the same stopping rule as the
        /// process loop; spot controls are not moved.
        /// </summary>
        private void adjustVisibleSpotColors() {
            int colorTab1Right = 0;
            int numSpotSolids = 0;

            for (int spotIndex = 0; ; spotIndex++) {
                PatchControl solidSwatch = findSpotSolidSwatchAtIndex(spotIndex);
                PatchControl dot1Swatch = findSpotDotSwatch1AtIndex(spotIndex);
                PatchControl dot2Swatch = findSpotDotSwatch2AtIndex(spotIndex);
                PatchControl dot3Swatch = findSpotDotSwatch3AtIndex(spotIndex);
                PatchControl dot4Swatch = findSpotDotSwatch4AtIndex(spotIndex);
                Label label = findSpotLabelAtIndex(spotIndex);

                if (dot1Swatch == null || dot2Swatch == null || dot3Swatch == null || dot4Swatch == null ||
                    solidSwatch == null || label == null) {
                    break;
                }

                bool visible = spotIndex < m_numSpotColors;
                solidSwatch.Visible = visible;
                label.Visible = visible;
                dot1Swatch.Visible = visible;
                dot2Swatch.Visible = visible;
                dot3Swatch.Visible = visible;
                dot4Swatch.Visible = visible;


                if (visible) {
                    colorTab1Right = Math.Max(solidSwatch.Right, colorTab1Right);
                    numSpotSolids++;
                }
            }

            spotSolidLabel.Visible = numSpotSolids > 0;

            spotTintLabel1.Visible = numSpotSolids > 0;
            spotTintLabel2.Visible = numSpotSolids > 0;
            spotTintLabel3.Visible = numSpotSolids > 0;
            spotTintLabel4.Visible = numSpotSolids > 0;
        }

        /// <summary>
        /// DialogResult is set to None first, so the form stays open when validation fails or the
        /// save is cancelled or fails. It becomes OK and the form closes only after a successful
        /// save.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.None;

            if (validate(true)) {
                if( saveColorBar() )
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        // returns true if successfully saved
        private bool saveColorBar() {
            // Returns false when the save dialog is cancelled or the database call fails; a
            // database failure also shows its LastError.
            bool success = false;
            SaveColorBarDlg dlg = new SaveColorBarDlg();
            m_colorBar = ColorBar;
            Group[] groupsNotInUserList;
            // Groups the user may not pick are split off here so the dialog lists only the
            // selectable ones.
            Group[] userSelectableGroups = ChromaDatabase.FilterGroupsForUser(m_colorBar.Groups, out groupsNotInUserList);
            dlg.SetColorBar (m_colorBar.Id, m_colorBar.Name, userSelectableGroups);
            if (dlg.ShowDialog() == DialogResult.OK) {
                m_colorBar.Name = dlg.SelectedName;
                m_colorBar.Id = dlg.SelectedID;
                // ORGroups joins the user's choice with the groups that were held back, so saving
                // keeps groups the user cannot see.
                m_colorBar.Groups = ChromaDatabase.ORGroups(dlg.SelectedGroups, groupsNotInUserList);

                // Stamps local time with kind Unspecified, so the value carries no Local or Utc
                // marking.
                m_colorBar.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

                this.Cursor = Cursors.WaitCursor;

                // Fix up RGB for patches
                foreach (Patch patch in m_colorBar.Patches) {
                    // Every patch's stored RGB is overwritten from its current GetColor result
                    // before the bar goes to the database.
                    Color color = patch.ColorObject.GetColor();
                    patch.ColorObject.RGB = new Zalterix.ColorLibrary.RGB(color.R, color.G, color.B);
                }

                // An Id of -1 marks a bar not yet stored: AddColorBar returns the new id, and a
                // returned -1 counts as failure. Any other Id goes through UpdateColorBar.
                if (m_colorBar.Id == -1) {
                    // adding new.  get back new id.
                    m_colorBar.Id = ChromaDatabase.GlobalChromaDatabase.AddColorBar(m_colorBar);
                    success = (m_colorBar.Id != -1);
                }
                else {
                    // updating old.   
                    success = ChromaDatabase.GlobalChromaDatabase.UpdateColorBar(m_colorBar);
                }
                this.Cursor = Cursors.Default;
                if (!success) {
                    MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                }
            } else {
                dlg.Close();
            }
            return success;
        }

        /// <summary>
        /// Copies the admin preferences into the checkboxes: each locked category disables its
        /// checkboxes and shows its lock image.
        /// </summary>
        public void LoadReportingMetricsFromAdmin(ChromaDatabase dbase) {
            GlobalPreference pref = dbase.GetGlobalPreference(false, false);

            substrateDECheckBox.Enabled = !pref.AllowSubstrateLocked;
            substrateLockImage.Visible = pref.AllowSubstrateLocked;

            processSolidsDECheckBox.Enabled = !pref.AllowSolidsLocked;
            processSolidsDDCheckBox.Enabled = !pref.AllowSolidsLocked;
            spotSolidsDECheckBox.Enabled = !pref.AllowSolidsLocked;
            spotSolidsDDCheckBox.Enabled = !pref.AllowSolidsLocked;
            solidsLockImage.Visible = pref.AllowSolidsLocked;

            tintsTVICheckBox.Enabled = !pref.AllowTintsLocked;
            tintsMTSCheckBox.Enabled = !pref.AllowTintsLocked;
            tintsLockImage.Visible = pref.AllowTintsLocked;

            overprintsDECheckBox.Enabled = !pref.AllowOverprintsLocked;
            overprintsTrapCheckBox.Enabled = !pref.AllowOverprintsLocked;
            overprintsLockImage.Visible = pref.AllowOverprintsLocked;

            // The gray mode follows AllowGrayBalanceDE. Only the checkbox of the chosen mode has
            // its Enabled set, using that mode's lock flag, and the combo box takes the same lock.
            if (pref.AllowGrayBalanceDE) {
                grayBalanceDECheckBox.Checked = true;
                g7LCHCheckBox.Checked = false;
                grayComboBox.SelectedIndex = MENU_ITEM_GRAYBAL;
                grayBalanceDECheckBox.Enabled = !pref.AllowGrayBalanceLocked;
                grayComboBox.Enabled = !pref.AllowGrayBalanceLocked;
            }
            else {
                grayBalanceDECheckBox.Checked = false;
                g7LCHCheckBox.Checked = true;
                grayComboBox.SelectedIndex = MENU_ITEM_G7;
                g7LCHCheckBox.Enabled = !pref.AllowG7Locked;
                grayComboBox.Enabled = !pref.AllowG7Locked;
            }
        }

        /// <summary>
        /// Replaces the bar's ReportMetrics with a new object, so no earlier flag is kept.
        /// </summary>
        private void saveReportingMetricsToColorBar( ref ColorBar colorBar ) {
            if (colorBar == null) return;
            colorBar.ReportMetrics = new ReportMetrics();

            // Each flag is true only when the bar contains the matching kind of patch and its
            // checkbox is checked; a checked box for a patch type the bar lacks gives false.
            colorBar.ReportMetrics.AllowSubstrateDE = colorBar.HasPatchType( PatchType.PATCH_TYPE_SUBSTRATE ) && substrateDECheckBox.Checked;
            colorBar.ReportMetrics.AllowProcessSolidsDD = colorBar.HasProcessSolids && processSolidsDDCheckBox.Checked;
            colorBar.ReportMetrics.AllowProcessSolidsDE = colorBar.HasProcessSolids && processSolidsDECheckBox.Checked;
            colorBar.ReportMetrics.AllowSpotSolidsDD = colorBar.HasSpotSolids && spotSolidsDDCheckBox.Checked;
            colorBar.ReportMetrics.AllowSpotSolidsDE = colorBar.HasSpotSolids && spotSolidsDECheckBox.Checked;
            colorBar.ReportMetrics.AllowTintsTVI = colorBar.HasPatchType( PatchType.PATCH_TYPE_TINTS ) && tintsTVICheckBox.Checked;
            colorBar.ReportMetrics.AllowTintsMTS = colorBar.HasMidTones() && tintsMTSCheckBox.Checked;
            colorBar.ReportMetrics.AllowOverprintsDE = colorBar.HasPatchType( PatchType.PATCH_TYPE_OVERPRINTS ) && overprintsDECheckBox.Checked;
            colorBar.ReportMetrics.AllowOverprintsTrap = colorBar.HasPatchType( PatchType.PATCH_TYPE_OVERPRINTS ) && overprintsTrapCheckBox.Checked;
            // The combo box chooses the gray mode: the other mode's flag is always false, so at
            // most one of AllowGrayBalanceDE and AllowG7DLCh is true.
            if (grayComboBox.SelectedIndex == MENU_ITEM_GRAYBAL) {
                colorBar.ReportMetrics.AllowGrayBalanceDE = colorBar.HasPatchType( PatchType.PATCH_TYPE_GRAYBAL ) && grayBalanceDECheckBox.Checked;
                colorBar.ReportMetrics.AllowG7DLCh = false;          
            }
            else {
                colorBar.ReportMetrics.AllowGrayBalanceDE = false;
                colorBar.ReportMetrics.AllowG7DLCh = colorBar.HasPatchType( PatchType.PATCH_TYPE_GRAYBAL ) && g7LCHCheckBox.Checked;
            }
        }
        /// <summary>
        /// Expects colorBar.ReportMetrics to be set; a null bar returns at once, but a null
        /// ReportMetrics throws on the first read.
        /// </summary>
        private void loadReportingMetricsFromColorBar(ColorBar colorBar) {
            if (colorBar == null) return;

            substrateDECheckBox.Checked = colorBar.ReportMetrics.AllowSubstrateDE;
            processSolidsDECheckBox.Checked = colorBar.ReportMetrics.AllowProcessSolidsDE;
            processSolidsDDCheckBox.Checked = colorBar.ReportMetrics.AllowProcessSolidsDD;
            spotSolidsDECheckBox.Checked = colorBar.ReportMetrics.AllowSpotSolidsDE; ;
            spotSolidsDDCheckBox.Checked = colorBar.ReportMetrics.AllowSpotSolidsDD; ;
            tintsTVICheckBox.Checked = colorBar.ReportMetrics.AllowTintsTVI;
            tintsMTSCheckBox.Checked = colorBar.ReportMetrics.AllowTintsMTS;
            overprintsDECheckBox.Checked = colorBar.ReportMetrics.AllowOverprintsDE;
            overprintsTrapCheckBox.Checked = colorBar.ReportMetrics.AllowOverprintsTrap;
            // Gray balance wins if both flags are set; if neither is set, the gray controls keep
            // their current state, for example the values set from admin preferences.
            if (colorBar.ReportMetrics.AllowGrayBalanceDE) {
                grayBalanceDECheckBox.Checked = true;
                g7LCHCheckBox.Checked = false;
                grayComboBox.SelectedIndex = MENU_ITEM_GRAYBAL;
            } else if (colorBar.ReportMetrics.AllowG7DLCh) {
                grayBalanceDECheckBox.Checked = false;
                g7LCHCheckBox.Checked = true;
                grayComboBox.SelectedIndex = MENU_ITEM_G7;
            }
        }
        #endregion
    }
}
