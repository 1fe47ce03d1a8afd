/*
 * Edits one color bar through a grid of patches (patchPanel), palettes of process, spot and other
 * swatches, layout dials and reporting-metric checkboxes. The ColorBar setter loads a bar in a
 * fixed order: dials, panel size, patches, swatch colors, solid counts, metric visibility, then
 * stored metrics. It sets m_isLoading for the whole load so patchPanel_LayoutChanged ignores panel
 * events meanwhile. The getter writes the current dial values and panel contents back into a
 * ColorBar object. adjustForVision switches the layout and sets m_isVision, which makes both the
 * getter and the setter skip reporting metrics.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.CommonControls;
using Zalterix.CommonDialogs;
using Zalterix.Object;
using ct = Zalterix.Object.ColorCMYKPlusN.ColorType;

namespace telraLor
{
    /// <summary>
    /// Summary description for SpecJobColorBarDlg.
    /// </summary>
    public partial class SpecJobColorBarDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// True only inside the ColorBar setter, so patchPanel_LayoutChanged returns early instead
        /// of pushing half-loaded panel state back into the dials and metrics.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// updateControls copies this flag into the Enabled state of every top-level control before
        /// applying its special rules.
        /// </summary>
        private bool m_canEdit;
        private int m_swatchDoubleClickFailCount;
        /// <summary>
        /// Number of distinct process solids, incremented once per distinct solid label when a bar
        /// is loaded and by the add and delete process color handlers.
        /// </summary>
        private int m_numProcColors;
        /// <summary>
        /// Same as m_numProcColors, but for spot solids and the spot add and delete handlers.
        /// </summary>
        private int m_numSpotColors;
        private ColorBar m_colorBar;
        /// <summary>
        /// A color type's position here is the row index passed to the findProcess... helpers, so K
        /// maps to index 0. findProcessLabelAtIndex turns index 0 into the name procLabel1. A type
        /// not in the list gives -1 from Array.IndexOf, and its swatches are left alone.
        /// </summary>
        private ct[] m_processColorTypes = { ct.K, ct.C, ct.M, ct.Y, ct.P5, ct.P6, ct.P7, ct.P8 };
        /// <summary>
        /// Position gives the spot row index used by the findSpot... helpers. S1 is index 0, and a
        /// type not in the list gives -1, so no spot swatch is colored for it.
        /// </summary>
        private ct[] m_spotColorTypes = { ct.S1, ct.S2, ct.S3, ct.S4, ct.S5, ct.S6, ct.S7, ct.S8 };
        private Tabber m_tabber;
        #region  Vision
        /// <summary>
        /// Item positions in grayComboBox. GrayComboBox_SelectedIndexChanged shows the gray balance
        /// checkbox for this index and treats any other index as G7.
        /// </summary>
        private const int MENU_ITEM_GRAYBAL = 0;
        private const int MENU_ITEM_G7 = 1;
        #endregion Vision

        /// <summary>
        /// The ColorBar getter skips saving reporting metrics and the setter skips loading them
        /// while this is true.
        /// </summary>
        private bool m_isVision; // Color Bar UI is used as ChromaQA Vision target. This is set to true in adjustForVision().

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox layoutBox;
        private System.Windows.Forms.Label numRowsLabel;
        private System.Windows.Forms.Label patchSizeLabel;
        private System.Windows.Forms.NumericUpDown numRowsDial;
        private System.Windows.Forms.NumericUpDown patchWidthDial;
        private System.Windows.Forms.NumericUpDown patchHeightDial;
        private System.Windows.Forms.Label patchWidthUnits;
        private System.Windows.Forms.Panel patchSizeIcon;
        private System.Windows.Forms.NumericUpDown patchesPerRowDial;
        private System.Windows.Forms.Label patchesPerRowLabel;
        private System.Windows.Forms.GroupBox processBox;
        private System.Windows.Forms.Label procLabel8;
        private PatchControl dotSwatch8_3;
        private PatchControl solidSwatch8;
        private PatchControl dotSwatch8;
        private PatchControl dotSwatch8_4;
        private PatchControl dotSwatch8_2;
        private System.Windows.Forms.Label procLabel7;
        private PatchControl dotSwatch7_3;
        private PatchControl solidSwatch7;
        private PatchControl dotSwatch7;
        private PatchControl dotSwatch7_4;
        private PatchControl dotSwatch7_2;
        private System.Windows.Forms.Label procLabel6;
        private PatchControl dotSwatch6_3;
        private PatchControl solidSwatch6;
        private PatchControl dotSwatch6;
        private PatchControl dotSwatch6_4;
        private PatchControl dotSwatch6_2;
        private System.Windows.Forms.Label procLabel5;
        private PatchControl dotSwatch5_3;
        private PatchControl solidSwatch5;
        private PatchControl dotSwatch5;
        private PatchControl dotSwatch5_4;
        private PatchControl dotSwatch5_2;
        private System.Windows.Forms.Label procLabel4;
        private PatchControl dotSwatch4_3;
        private PatchControl solidSwatch4;
        private PatchControl dotSwatch4;
        private PatchControl dotSwatch4_4;
        private PatchControl dotSwatch4_2;
        private System.Windows.Forms.Label procLabel3;
        private PatchControl dotSwatch3_3;
        private PatchControl solidSwatch3;
        private PatchControl dotSwatch3;
        private PatchControl dotSwatch3_4;
        private PatchControl dotSwatch3_2;
        private System.Windows.Forms.Label procLabel2;
        private PatchControl dotSwatch2_3;
        private PatchControl solidSwatch2;
        private PatchControl dotSwatch2;
        private PatchControl dotSwatch2_4;
        private PatchControl dotSwatch2_2;
        private System.Windows.Forms.Label solidLabel;
        private System.Windows.Forms.Label procLabel1;
        private PatchControl dotSwatch1_3;
        private System.Windows.Forms.Label tintLabel4;
        private System.Windows.Forms.Label tintLabel3;
        private PatchControl solidSwatch1;
        private PatchControl dotSwatch1;
        private System.Windows.Forms.Label tintLabel1;
        private PatchControl dotSwatch1_4;
        private System.Windows.Forms.Label tintLabel2;
        private PatchControl dotSwatch1_2;
        private System.Windows.Forms.Label CMY_label;
        private PatchControl MY_swatch;
        private PatchControl CMY_swatch;
        private System.Windows.Forms.Label MY_label;
        private PatchControl CY_swatch;
        private System.Windows.Forms.Label CM_label;
        private PatchControl CM_swatch;
        private System.Windows.Forms.Label CY_label;
        private System.Windows.Forms.GroupBox spotBox;
        private System.Windows.Forms.Label spotLabel8;
        private PatchControl spotDot_swatch8_3;
        private PatchControl spotSolid_swatch8;
        private PatchControl spotDot_swatch8;
        private PatchControl spotDot_swatch8_4;
        private PatchControl spotDot_swatch8_2;
        private System.Windows.Forms.Label spotLabel7;
        private PatchControl spotDot_swatch7_3;
        private PatchControl spotSolid_swatch7;
        private PatchControl spotDot_swatch7;
        private PatchControl spotDot_swatch7_4;
        private PatchControl spotDot_swatch7_2;
        private System.Windows.Forms.Label spotLabel6;
        private PatchControl spotDot_swatch6_3;
        private PatchControl spotSolid_swatch6;
        private PatchControl spotDot_swatch6;
        private PatchControl spotDot_swatch6_4;
        private PatchControl spotDot_swatch6_2;
        private System.Windows.Forms.Label spotLabel5;
        private PatchControl spotDot_swatch5_3;
        private PatchControl spotSolid_swatch5;
        private PatchControl spotDot_swatch5;
        private PatchControl spotDot_swatch5_4;
        private PatchControl spotDot_swatch5_2;
        private System.Windows.Forms.Label spotLabel4;
        private PatchControl spotDot_swatch4_3;
        private PatchControl spotSolid_swatch4;
        private PatchControl spotDot_swatch4;
        private PatchControl spotDot_swatch4_4;
        private PatchControl spotDot_swatch4_2;
        private System.Windows.Forms.Label spotLabel3;
        private PatchControl spotDot_swatch3_3;
        private PatchControl spotSolid_swatch3;
        private PatchControl spotDot_swatch3;
        private PatchControl spotDot_swatch3_4;
        private PatchControl spotDot_swatch3_2;
        private System.Windows.Forms.Label spotLabel2;
        private PatchControl spotDot_swatch2_3;
        private PatchControl spotSolid_swatch2;
        private PatchControl spotDot_swatch2;
        private PatchControl spotDot_swatch2_4;
        private PatchControl spotDot_swatch2_2;
        private System.Windows.Forms.Label spotSolidLabel;
        private System.Windows.Forms.Label spotLabel1;
        private PatchControl spotDot_swatch1_3;
        private System.Windows.Forms.Label spotTintLabel4;
        private System.Windows.Forms.Label spotTintLabel3;
        private PatchControl spotSolid_swatch1;
        private PatchControl spotDot_swatch1;
        private System.Windows.Forms.Label spotTintLabel1;
        private PatchControl spotDot_swatch1_4;
        private System.Windows.Forms.Label spotTintLabel2;
        private PatchControl spotDot_swatch1_2;
        private System.Windows.Forms.Button saveButton;
        private PatchPanel patchPanel;
        private System.Windows.Forms.Button repeatDownButton;
        private System.Windows.Forms.Button repeatAcrossButton;
        private System.Windows.Forms.Button reverseButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox otherBox;
        private PatchControl No_swatch;
        private PatchControl PAP_swatch;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label patchHeightUnits;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label SC_label;
        private PatchControl SC_swatch;
        private System.Windows.Forms.Label HR_label;
        private PatchControl HR_swatch;
        private System.Windows.Forms.Label HC_label;
        private PatchControl HC_swatch;
        private System.Windows.Forms.Panel patchSizePanel;
        private System.Windows.Forms.Panel printDirectionIcon;
        private System.Windows.Forms.Button clearAllButton;
        private System.Windows.Forms.Label QR_label;
        private PatchControl QR_swatch;
        private System.Windows.Forms.Label spacerUnits;
        private PatchControl Spacer_swatch;
        private System.Windows.Forms.NumericUpDown spacerDial;
        private System.Windows.Forms.Label Spacer_label;
        private System.Windows.Forms.Label printDirection;
        private System.Windows.Forms.Label minPatchSizeLabel;
        private System.Windows.Forms.Label greenDotMessage;
        private System.Windows.Forms.GroupBox metricsGroupBox;
        private System.Windows.Forms.Panel metricsPanel;
        private System.Windows.Forms.Label label1;
        private BorderPanel substrateRow;
        private System.Windows.Forms.Label substrateLockImage;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox substrateDECheckBox;
        private BorderPanel solidsRow;
        private System.Windows.Forms.Label solidSpotsLabel;
        private System.Windows.Forms.CheckBox spotSolidsDECheckBox;
        private System.Windows.Forms.CheckBox spotSolidsDDCheckBox;
        private System.Windows.Forms.Label solidsLockImage;
        private System.Windows.Forms.Label solidsProcessLabel;
        private System.Windows.Forms.CheckBox processSolidsDECheckBox;
        private System.Windows.Forms.CheckBox processSolidsDDCheckBox;
        private BorderPanel overprintsRow;
        private System.Windows.Forms.Label overprintsLockImage;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox overprintsDECheckBox;
        private System.Windows.Forms.CheckBox overprintsTrapCheckBox;
        private BorderPanel tintsRow;
        private System.Windows.Forms.Label tintsLockImage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox tintsTVICheckBox;
        private System.Windows.Forms.CheckBox tintsMTSCheckBox;
        private BorderPanel grayBalanceRow;
        private System.Windows.Forms.Label grayBalanceLockImage;
        private System.Windows.Forms.CheckBox grayBalanceDECheckBox;
        private System.Windows.Forms.CheckBox g7LCHCheckBox;
        private System.Windows.Forms.ComboBox grayComboBox;
        private System.Windows.Forms.Label g7LockImage;
        private System.Windows.Forms.Panel panel2;
        private BorderPanel borderPanel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBox1;
        private BorderPanel borderPanel2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox5;
        private BorderPanel borderPanel3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox7;
        private BorderPanel borderPanel4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.CheckBox checkBox9;
        private BorderPanel borderPanel5;
        private System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.CheckBox checkBox11;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Moves the dialog's state to and from a ColorBar object. Reading it rebuilds layout and
        /// patches from the controls, and assigning it fills the controls.
        /// </summary>
        public ColorBar ColorBar
        {
            get
            {
                // Reuses the instance the setter stored, so reading the property changes that same
                // object and returns it. Fields the getter doesn't touch keep their loaded values.
                // A new ColorBar is created only when nothing was loaded.
                ColorBar colorBar = m_colorBar == null ? new ColorBar() : m_colorBar;
                // A missing client-modified time falls back to the bar's creation date.
                if (colorBar.ClientLastModified == null) colorBar.ClientLastModified = colorBar.CreateDate;
                colorBar.PatchHeight = this.PatchHeight_mm;
                colorBar.PatchWidth = this.PatchWidth_mm;
                colorBar.NumPatchesDown = (int)numRowsDial.Value;
                colorBar.NumPatchesAcross = (int)patchesPerRowDial.Value;
                // Length is computed only after patch width, height and both counts have been
                // assigned from the dials.
                colorBar.Length = colorBar.CalcWidth_mm();
                // One entry per row, each holding that row's count of non-empty patches. With 3
                // rows the array has 3 entries, one for each of rows 0, 1 and 2.
                colorBar.NumRowPatches = new int[colorBar.NumPatchesDown];
                for (int i = 0; i < colorBar.NumPatchesDown; i++)
                {
                    colorBar.NumRowPatches[i] = patchPanel.CountNonEmptyPatchesForRow(i);
                }
                colorBar.Patches = patchPanel.GetPatches();

                // Skipped in Vision mode, so metrics already on the bar stay as they were.
                if (!m_isVision)
                    saveReportingMetricsToColorBar(ref colorBar);

                return colorBar;
            }

            set
            {
                // A null assignment is ignored, and the dialog keeps whatever bar it already had.
                if (value == null) return;

                // Raised before any control changes and cleared only at the end of the setter, so
                // layout-change events from the panel are ignored throughout.
                m_isLoading = true;
                m_colorBar = value;
                this.Text = String.Format(Strings.MessageBoxStrings.ColorBar, value.Name);
                // set controls based on color bar properties
                setDialValue(patchesPerRowDial, value.NumPatchesAcross);
                setDialValue(numRowsDial, value.NumPatchesDown);
                // Stored sizes are in mm. Each is converted to user units and rounded to 3
                // decimals before it goes into a dial.
                decimal w = Math.Round((decimal)UnitConverter.mm_to_UserUnits(value.PatchWidth), 3);
                setDialValue(patchWidthDial, w);
                decimal h = Math.Round((decimal)UnitConverter.mm_to_UserUnits(value.PatchHeight), 3);
                setDialValue(patchHeightDial, h);
                // Panel dimensions are read back from the dials after clamping, so the panel
                // matches what the dials show rather than the raw stored counts.
                patchPanel.NumColumns = (int)patchesPerRowDial.Value;
                patchPanel.NumRows = (int)numRowsDial.Value;
                // Goes through PatchWidth_mm and PatchHeight_mm, which convert the dial values
                // back to mm. The panel therefore gets the round-tripped, rounded size.
                patchPanel.PatchSize_mm = new SizeF((float)this.PatchWidth_mm, (float)this.PatchHeight_mm);
                patchPanel.PatchSize = calcPatchControlSize();
                // Patches are placed only after rows, columns and patch size are set on the panel.
                patchPanel.setPatches(value.Patches);
                setSwatchColorsFromColorBar(value);
                // Raising Minimum to 1 after the values are set also lifts a dial reading of 0 up
                // to 1, because NumericUpDown moves Value up to a new Minimum.
                numRowsDial.Minimum = 1;
                patchesPerRowDial.Minimum = 1;
                // procColors collects the labels of solid patches already counted, so each
                // distinct label adds one to exactly one counter. For example, two K solid patches
                // and one S1 solid patch give +1 process and +1 spot. The counters are added to
                // here, not reset.
                ArrayList procColors = new ArrayList();
                for (int i = 0; i < value.Patches.Length; i++)
                {
                    if (value.Patches[i].PatchType == PatchType.PATCH_TYPE_SOLIDS)
                    {
                        if (!procColors.Contains(value.Patches[i].Label))
                        {
                            if (value.Patches[i].IsSpot())
                            {
                                m_numSpotColors++;
                            }
                            else
                            {
                                m_numProcColors++;
                            }
                            procColors.Add(value.Patches[i].Label);
                        }
                    }
                }
                // Metric visibility is rebuilt from the loaded patches first. Stored metric values
                // are then applied on top of it.
                refreshVisibleReportingMetrics(value.Patches);

                // load values for metrics (which override contents of metric panels introduced in refreshVisibleReportingMetrics)
                if (value.ReportMetrics != null && !m_isVision) /* no need to load, since we will not use them, if this.m_isVision == true */
                    loadReportingMetricsFromColorBar(value);

                // Report status and enabled state are refreshed before the loading flag is
                // cleared, with the bar fully in place.
                refreshReportStatusInPatchPanel();
                updateControls();
                m_isLoading = false;
            }
        }

        /// <summary>
        /// Passes through the panel's patch count.
        /// </summary>
        public int ColorBarNumPatches
        {
            get
            {
                return patchPanel.PatchCount();
            }
        }

        /// <summary>
        /// Converts the dial's user-unit value to mm, rounded to 3 decimals. The getter and setter
        /// both go through this, so saved sizes are always rounded.
        /// </summary>
        private double PatchWidth_mm
        {
            get
            {
                return Math.Round(UnitConverter.UserUnits_to_mm((double)patchWidthDial.Value), 3);
            }
        }

        /// <summary>
        /// Same conversion and rounding as PatchWidth_mm, applied to the height dial.
        /// </summary>
        private double PatchHeight_mm
        {
            get
            {
                return Math.Round(UnitConverter.UserUnits_to_mm((double)patchHeightDial.Value), 3);
            }
        }

        /// <summary>
        /// Same conversion and rounding, applied to the spacer dial.
        /// </summary>
        private double SpacerSize_mm
        {
            get
            {
                return Math.Round(UnitConverter.UserUnits_to_mm((double)spacerDial.Value), 3);
            }
        }

        /// <summary>
        /// Process and spot solids are counted separately by the panel and added together.
        /// </summary>
        public int ColorBarNumSolids
        {
            get
            {
                return patchPanel.CountProcessSolidsUsed() + patchPanel.CountSpotSolidsUsed();
            }
        }

        /// <summary>
        /// Counts only the empty patches the panel treats as not scannable.
        /// </summary>
        public int ColorBarNumEmpty
        {
            get
            {
                return patchPanel.CountNonScannableEmptyPatches();
            }
        }

        /// <summary>
        /// Each tint percentage lives only in its label's text. The getter strips trailing '%'
        /// signs and parses the rest, so "25%" gives 25, and the setter writes it back as "25%".
        /// Text that isn't a whole number makes int.Parse throw FormatException.
        /// </summary>
        private int ProcessDotPercent1
        {
            get { return int.Parse(tintLabel1.Text.TrimEnd('%')); }
            set { tintLabel1.Text = value.ToString() + "%"; }
        }

        private int ProcessDotPercent2
        {
            get { return int.Parse(tintLabel2.Text.TrimEnd('%')); }
            set { tintLabel2.Text = value.ToString() + "%"; }
        }

        private int ProcessDotPercent3
        {
            get { return int.Parse(tintLabel3.Text.TrimEnd('%')); }
            set { tintLabel3.Text = value.ToString() + "%"; }
        }

        private int ProcessDotPercent4
        {
            get { return int.Parse(tintLabel4.Text.TrimEnd('%')); }
            set { tintLabel4.Text = value.ToString() + "%"; }
        }

        /// <summary>
        /// Same text-based storage and parsing as the process tint percentages, using the spot tint
        /// labels.
        /// </summary>
        private int SpotDotPercent1
        {
            get { return int.Parse(spotTintLabel1.Text.TrimEnd('%')); }
            set { spotTintLabel1.Text = value.ToString() + "%"; }
        }

        private int SpotDotPercent2
        {
            get { return int.Parse(spotTintLabel2.Text.TrimEnd('%')); }
            set { spotTintLabel2.Text = value.ToString() + "%"; }
        }

        private int SpotDotPercent3
        {
            get { return int.Parse(spotTintLabel3.Text.TrimEnd('%')); }
            set { spotTintLabel3.Text = value.ToString() + "%"; }
        }

        private int SpotDotPercent4
        {
            get { return int.Parse(spotTintLabel4.Text.TrimEnd('%')); }
            set { spotTintLabel4.Text = value.ToString() + "%"; }
        }

        /// <summary>
        /// Switches the gray row between gray balance and G7. Whichever checkbox is shown is
        /// checked, and its lock icon follows the matching global preference. Any index other than
        /// MENU_ITEM_GRAYBAL, including -1 for no selection, takes the G7 branch.
        /// </summary>
        private void GrayComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The preference is read again on every selection change, so lock icons reflect its
            // current values.
            GlobalPreference gp = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
            if(grayComboBox.SelectedIndex == MENU_ITEM_GRAYBAL)
            {
                grayBalanceDECheckBox.Show();
                grayBalanceDECheckBox.Checked = true;
                grayBalanceLockImage.Visible = gp.AllowGrayBalanceLocked;
                g7LCHCheckBox.Hide();
                g7LockImage.Hide();
            }
            else
            {
                grayBalanceDECheckBox.Hide();
                grayBalanceLockImage.Hide();
                g7LCHCheckBox.Show();
                g7LCHCheckBox.Checked = true;
                g7LockImage.Visible = gp.AllowG7Locked;
            }
        }

        /// <summary>
        /// Turns the dialog into a Vision target layout. It shows print direction, QR and spacer
        /// controls, hides the metrics area and the green dot message, and narrows the form to
        /// where the metrics box began.
        /// </summary>
        private void adjustForVision()
        {
            printDirectionIcon.Show();
            printDirection.Show();
            patchSizeIcon.Hide();
            QR_label.Show();
            QR_swatch.Show();
            Spacer_label.Show();
            Spacer_swatch.Show();
            spacerDial.Show();
            spacerUnits.Show();
            minPatchSizeLabel.Show();
            metricsGroupBox.Hide();
            greenDotMessage.Hide();
            // The boxes are anchored Top|Left while the form width changes, so the resize doesn't
            // stretch or shrink them. They are re-anchored to the right only after their widths
            // are set.
            layoutBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spotBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            otherBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // The new minimum width is the left edge of the now-hidden metrics box, which cuts the
            // form off just before it.
            this.MinimumSize = new System.Drawing.Size(metricsGroupBox.Left, this.MinimumSize.Height);
            this.Width = this.MinimumSize.Width;
            // Each box is made to end at the patch panel's right edge.
            layoutBox.Width = patchPanel.Right - layoutBox.Left;
            spotBox.Width = patchPanel.Right - spotBox.Left;
            otherBox.Width = patchPanel.Right - otherBox.Left;
            layoutBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            spotBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            otherBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Set last, after the layout work, so the getter and setter skip reporting metrics
            // from then on.
            m_isVision = true;
        }

        /// <summary>
        /// Colors the palette swatches from the bar's own patches. Each unique solid colors its
        /// solid swatch and its four tint swatches in the row its color type maps to. The two-color
        /// overprints, CMY grays and substrate swatches take the color of the first matching patch.
        /// </summary>
        private void setSwatchColorsFromColorBar(ColorBar cbar)
        {
            ColorObject[] uniqueSolids = cbar.FindUniqueSolids();
            for (int i = 0; i < uniqueSolids.Length; i++)
            {
                PatchControl solidSwatch = null;
                PatchControl tint1Swatch = null;
                PatchControl tint2Swatch = null;
                PatchControl tint3Swatch = null;
                PatchControl tint4Swatch = null;
                if (uniqueSolids[i].IsSpot())
                {
                    // -1 means the spot type has no row. All five swatch variables then stay null,
                    // and no swatch is colored for this solid.
                    int curSpotIndex = Array.IndexOf(m_spotColorTypes, uniqueSolids[i].GetColorType());
                    if (curSpotIndex != -1)
                    {
                        solidSwatch = findSpotSolidSwatchAtIndex(curSpotIndex);
                        tint1Swatch = findSpotDotSwatch1AtIndex(curSpotIndex);
                        tint2Swatch = findSpotDotSwatch2AtIndex(curSpotIndex);
                        tint3Swatch = findSpotDotSwatch3AtIndex(curSpotIndex);
                        tint4Swatch = findSpotDotSwatch4AtIndex(curSpotIndex);
                    }
                }
                else
                {
                    int curProcIndex = Array.IndexOf(m_processColorTypes, uniqueSolids[i].GetColorType());
                    if (curProcIndex != -1)
                    {
                        solidSwatch = findProcessSolidSwatchAtIndex(curProcIndex);
                        tint1Swatch = findProcessDotSwatch1AtIndex(curProcIndex);
                        tint2Swatch = findProcessDotSwatch2AtIndex(curProcIndex);
                        tint3Swatch = findProcessDotSwatch3AtIndex(curProcIndex);
                        tint4Swatch = findProcessDotSwatch4AtIndex(curProcIndex);
                    }
                }

                // Keep CMYK color on screen
                if (!uniqueSolids[i].HasColorValueType(Zalterix.Object.ColorValueType.RGB))
                {
                    System.Drawing.Color mycol = uniqueSolids[i].GetColor();
                    uniqueSolids[i].SetRgb(mycol.R, mycol.G, mycol.B);
                }
                // Each swatch gets its own new ColorObject built from the solid, not one shared
                // instance. SetSwatchColorsFromJob differs here.
                if (solidSwatch != null) solidSwatch.Patch.ColorObject = new ColorObject(uniqueSolids[i]);
                if (tint1Swatch != null) tint1Swatch.Patch.ColorObject = new ColorObject(uniqueSolids[i]);
                if (tint2Swatch != null) tint2Swatch.Patch.ColorObject = new ColorObject(uniqueSolids[i]);
                if (tint3Swatch != null) tint3Swatch.Patch.ColorObject = new ColorObject(uniqueSolids[i]);
                if (tint4Swatch != null) tint4Swatch.Patch.ColorObject = new ColorObject(uniqueSolids[i]);
            }
            // Runs after the solid colors are assigned, so the tint swatches are refreshed from
            // the new base colors.
            refreshProcessTintSwatches();
            refreshSpotTintSwatches();

            //Color IDs and Grays
            int[] indexes;
            // Only the first matching patch is used. When nothing matches, the swatch keeps its
            // previous color. These swatches get the patch's ColorObject reference itself, not a
            // new object.
            indexes = cbar.FindPatchIndexesByColorType(ct.CM, false);
            if (indexes.Length > 0) CM_swatch.Patch.ColorObject = cbar.Patches[indexes[0]].ColorObject;
            indexes = cbar.FindPatchIndexesByColorType(ct.CY, false);
            if (indexes.Length > 0) CY_swatch.Patch.ColorObject = cbar.Patches[indexes[0]].ColorObject;
            indexes = cbar.FindPatchIndexesByColorType(ct.MY, false);
            if (indexes.Length > 0) MY_swatch.Patch.ColorObject = cbar.Patches[indexes[0]].ColorObject;
            indexes = cbar.FindPatchIndexesByColorType(ct.CMY, false);
            if (indexes.Length > 0) CMY_swatch.Patch.ColorObject = cbar.Patches[indexes[0]].ColorObject;
            indexes = cbar.FindPatchIndexesByColorType(ct.CMY25, false);
            if (indexes.Length > 0) HC_swatch.Patch.ColorObject = cbar.Patches[indexes[0]].ColorObject;
            indexes = cbar.FindPatchIndexesByColorType(ct.CMY50, false);
            if (indexes.Length > 0) HR_swatch.Patch.ColorObject = cbar.Patches[indexes[0]].ColorObject;
            indexes = cbar.FindPatchIndexesByColorType(ct.CMY75, false);
            if (indexes.Length > 0) SC_swatch.Patch.ColorObject = cbar.Patches[indexes[0]].ColorObject;

            //Substrate
            indexes = cbar.FindPatchIndexesByPatchType(PatchType.PATCH_TYPE_SUBSTRATE);
            if (indexes.Length > 0) PAP_swatch.Patch.ColorObject = cbar.Patches[indexes[0]].ColorObject;
        }

        /// <summary>
        /// Public counterpart of setSwatchColorsFromColorBar that takes colors from a job's
        /// standards. A null job does nothing. A solid whose type is in neither list is skipped
        /// with continue. Unlike the color-bar path, all five swatches of a row are given the same
        /// ColorObject instance, and no RGB is filled in.
        /// </summary>
        public void SetSwatchColorsFromJob(Job job)
        {
            if (job == null) return;

            ColorObject[] uniqueSolids = job.FindSolidStandards();
            for (int i = 0; i < uniqueSolids.Length; i++)
            {
                PatchControl solidSwatch = null;
                PatchControl tint1Swatch = null;
                PatchControl tint2Swatch = null;
                PatchControl tint3Swatch = null;
                PatchControl tint4Swatch = null;
                if (uniqueSolids[i].IsSpot())
                {
                    int curSpotIndex = Array.IndexOf(m_spotColorTypes, uniqueSolids[i].GetColorType());
                    if (curSpotIndex == -1)
                        continue;

                    solidSwatch = findSpotSolidSwatchAtIndex(curSpotIndex);
                    tint1Swatch = findSpotDotSwatch1AtIndex(curSpotIndex);
                    tint2Swatch = findSpotDotSwatch2AtIndex(curSpotIndex);
                    tint3Swatch = findSpotDotSwatch3AtIndex(curSpotIndex);
                    tint4Swatch = findSpotDotSwatch4AtIndex(curSpotIndex);
                }
                else
                {
                    int curProcIndex = Array.IndexOf(m_processColorTypes, uniqueSolids[i].GetColorType());
                    if (curProcIndex == -1)
                        continue;

                    solidSwatch = findProcessSolidSwatchAtIndex(curProcIndex);
                    tint1Swatch = findProcessDotSwatch1AtIndex(curProcIndex);
                    tint2Swatch = findProcessDotSwatch2AtIndex(curProcIndex);
                    tint3Swatch = findProcessDotSwatch3AtIndex(curProcIndex);
                    tint4Swatch = findProcessDotSwatch4AtIndex(curProcIndex);
                }

                if (solidSwatch != null) solidSwatch.Patch.ColorObject = uniqueSolids[i];
                if (tint1Swatch != null) tint1Swatch.Patch.ColorObject = uniqueSolids[i];
                if (tint2Swatch != null) tint2Swatch.Patch.ColorObject = uniqueSolids[i];
                if (tint3Swatch != null) tint3Swatch.Patch.ColorObject = uniqueSolids[i];
                if (tint4Swatch != null) tint4Swatch.Patch.ColorObject = uniqueSolids[i];
            }
            refreshProcessTintSwatches();
            refreshSpotTintSwatches();

            //Color IDs and gray
            ColorObject cobj;
            // Each lookup may return null. In that case the swatch keeps its previous color.
            cobj = job.FindStandardByColorType(ct.CM);
            if (cobj != null) CM_swatch.Patch.ColorObject = cobj;
            cobj = job.FindStandardByColorType(ct.CY);
            if (cobj != null) CY_swatch.Patch.ColorObject = cobj;
            cobj = job.FindStandardByColorType(ct.MY);
            if (cobj != null) MY_swatch.Patch.ColorObject = cobj;
            cobj = job.FindStandardByColorType(ct.CMY);
            if (cobj != null) CMY_swatch.Patch.ColorObject = cobj;
            cobj = job.FindStandardByColorType(ct.CMY25);
            if (cobj != null) HC_swatch.Patch.ColorObject = cobj;
            cobj = job.FindStandardByColorType(ct.CMY50);
            if (cobj != null) HR_swatch.Patch.ColorObject = cobj;
            cobj = job.FindStandardByColorType(ct.CMY75);
            if (cobj != null) SC_swatch.Patch.ColorObject = cobj;

            //Substrate
            cobj = job.FindStandardForSubstrate();
            if (cobj != null) PAP_swatch.Patch.ColorObject = cobj;
        }

        /// <summary>
        /// The four add and delete handlers share one pattern: change the counter, recompute the
        /// visible rows for that palette, then refresh enabled state.
        /// </summary>
        private void deleteSpotColorButton_Click(object sender, EventArgs e)
        {
            m_numSpotColors--;
            adjustVisibleSpotColors();
            updateControls();
        }

        private void addSpotColorButton_Click(object sender, EventArgs e)
        {
            m_numSpotColors++;
            adjustVisibleSpotColors();
            updateControls();
        }

        private void deleteProcessColorButton_Click(object sender, EventArgs e)
        {
            m_numProcColors--;
            adjustVisibleProcessColors();
            updateControls();
        }

        private void addProcessColorButton_Click(object sender, EventArgs e)
        {
            m_numProcColors++;
            adjustVisibleProcessColors();
            updateControls();
        }

        /// <summary>
        /// Clamps val into [Minimum, Maximum] before assigning it, because NumericUpDown.Value
        /// throws ArgumentOutOfRangeException outside that range. For example, with Minimum 1 and
        /// Maximum 20, a value of 25 becomes 20 and 0 becomes 1.
        /// </summary>
        private void setDialValue(NumericUpDown dial, decimal val)
        {
            dial.Value = Math.Max(dial.Minimum, Math.Min(dial.Maximum, val));
        }

        /// <summary>
        /// Wires every PatchControl that is a direct child of the process, spot and other boxes.
        /// Nested controls are not reached. Each swatch gets the dialog's MouseMove and the panel's
        /// PatchPanel_MouseMove, plus MouseUp, DoubleClick and context-menu handling, and is marked
        /// Static. Each swatch must already have a ContextMenuStrip, or the ItemClicked line throws
        /// NullReferenceException. Calling this twice attaches every handler twice.
        /// </summary>
        private void initSwatchEventHandlers()
        {
            for (int i = 0; i < processBox.Controls.Count; i++)
            {
                if (processBox.Controls[i] is PatchControl)
                {
                    PatchControl pc = (PatchControl)processBox.Controls[i];
                    pc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.swatch_MouseMove);
                    // Forwards the swatch's mouse moves to the patch panel's own handler as well.
                    pc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.patchPanel.PatchPanel_MouseMove);
                    pc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.swatch_MouseUp);
                    pc.DoubleClick += new System.EventHandler(this.swatch_DoubleClick);
                    pc.ContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.SwatchMenuItemClicked);
                    pc.Static = true;
                }
            }
            for (int i = 0; i < spotBox.Controls.Count; i++)
            {
                if (spotBox.Controls[i] is PatchControl)
                {
                    PatchControl pc = (PatchControl)spotBox.Controls[i];
                    pc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.swatch_MouseMove);
                    pc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.patchPanel.PatchPanel_MouseMove);
                    pc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.swatch_MouseUp);
                    pc.DoubleClick += new System.EventHandler(this.swatch_DoubleClick);
                    pc.ContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.SwatchMenuItemClicked);
                    pc.Static = true;
                }
            }
            for (int i = 0; i < otherBox.Controls.Count; i++)
            {
                if (otherBox.Controls[i] is PatchControl)
                {
                    PatchControl pc = (PatchControl)otherBox.Controls[i];
                    pc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.swatch_MouseMove);
                    pc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.patchPanel.PatchPanel_MouseMove);
                    pc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.swatch_MouseUp);
                    pc.DoubleClick += new System.EventHandler(this.swatch_DoubleClick);
                    pc.ContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.SwatchMenuItemClicked);
                    pc.Static = true;
                }
            }
        }

        /// <summary>
        /// Syncs the dials to the panel after the panel changes its own layout, except while a bar
        /// is being loaded. Panel rows and columns are clamped into each dial's range, so a panel
        /// with 0 rows shows 1. Metric visibility, report status and enabled state are then rebuilt
        /// from the panel's current patches.
        /// </summary>
        private void patchPanel_LayoutChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            numRowsDial.Minimum = 1;
            numRowsDial.Value = Math.Min(Math.Max(patchPanel.NumRows, numRowsDial.Minimum), numRowsDial.Maximum);
            patchesPerRowDial.Minimum = 1;
            patchesPerRowDial.Value = Math.Min(Math.Max(patchPanel.NumColumns, patchesPerRowDial.Minimum), patchesPerRowDial.Maximum);
            refreshVisibleReportingMetrics(patchPanel.GetPatches());
            refreshReportStatusInPatchPanel();
            updateControls();
        }

        /// <summary>
        /// Sets every direct child of the form to m_canEdit, then applies the rules below. Those
        /// rules assign the Enabled flag of their controls after the loop, whatever m_canEdit is.
        /// </summary>
        private void updateControls()
        {
            // any control that doesn't have a special disabled rule should just be in this loop
            for (int i = 0; i < this.Controls.Count; i++)
            {
                this.Controls[i].Enabled = this.m_canEdit;
            }
            // any additional disabled rules go below here
            QR_swatch.Enabled = patchPanel.CountPatchesOfType(PatchType.PATCH_TYPE_QRMARK) == 0;
            // Repeating doubles the count, so it is allowed only while twice the current value
            // stays strictly below Maximum. With Maximum 10, a value of 4 gives 8 < 10 and is
            // enabled, while 5 gives 10 < 10 and is disabled.
            repeatDownButton.Enabled = (numRowsDial.Value * 2) < numRowsDial.Maximum;
            repeatAcrossButton.Enabled = (patchesPerRowDial.Value * 2) < patchesPerRowDial.Maximum;
        }

        /// <summary>
        /// Maps a 0-based row index to its label by name among procLabel1's siblings. Index 2 looks
        /// for "procLabel3". It returns null when procLabel1 has no parent or no sibling has that
        /// name.
        /// </summary>
        private Label findProcessLabelAtIndex(int index)
        {
            string curName = "procLabel";
            curName += (index + 1).ToString();
            if(procLabel1.Parent == null)
                return null;
            for (int i = 0; i < procLabel1.Parent.Controls.Count; i++)
            {
                // The Name match is exact and case-sensitive, and the first control with that name
                // is returned.
                if (procLabel1.Parent.Controls[i].Name.Equals(curName))
                    return (Label)procLabel1.Parent.Controls[i];
            }
            return null;
        }
    }
}
