/*
 * Shows how far a measured ink sample is from a reference color and how its density should change,
 * and lets the user tie an anilox table and volume entry to the sample. LoadInkCheckGraph drives
 * everything: it computes a density/ΔE curve, fills the graph and the value labels, then rebuilds
 * the anilox menus and restores the sample's stored choices into them. m_isLoading is shared by
 * the menu loaders and the SelectedIndexChanged handlers so that filling a menu does not re-run
 * the graph refresh. Changing the density filter saves the choice and calls LoadInkCheckGraph
 * again with the arguments cached from the last call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalterix;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using Zalterix.Utility;
using telraLor.Properties;
using telraLor.Strings;
using Zalterix.CommonControls;

using GarsaLor;

namespace telraLor.ChromaStandards
{
    public partial class ColorCompareInkCheckPanel : UserControl
    {
        /// <summary>
        /// True while a combo box is being filled; both anilox SelectedIndexChanged handlers return
        /// early while it is set.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// These six fields keep the last LoadInkCheckGraph arguments so a density filter change
        /// can redraw without the caller.
        /// </summary>
        private ColorDrawDown m_sample;
        private ColorObject m_paper;
        private ColorObject m_refColor;
        private double m_deTolerance;
        private DeltaEFormulaType m_deForm;
        private double[] m_deFormLCH;

        public bool ViewOnlyMode { get; set; }
        public string SampleLabel { set { sampleDataLabel.Text = value; } }

        /// <summary>
        /// Returns -1 when the None entry or nothing is selected, matching what the Sample getter
        /// stores.
        /// </summary>
        public int SelectedAniloxLutId
        {
            get { return selectedAniloxLut == null ? -1 : selectedAniloxLut.Id; }
        }

        public int SelectedAniloxLutEntryIndex { get { return selectedAniloxVolumeIndex; } }

        /// <summary>
        /// Handlers are attached after InitializeComponent so the designer's initial property
        /// settings do not fire them.
        /// </summary>
        public ColorCompareInkCheckPanel()
        {
            InitializeComponent();

            aniloxComboBox.SelectedIndexChanged += AniloxComboBox_SelectedIndexChanged;
            aniloxComboBox.DrawItem += AniloxComboBox_DrawItem;
            aniloxComboBox.MouseWheel += AniloxComboBox_MouseWheel;
            aniloxVolumeComboBox.SelectedIndexChanged += AniloxVolumeComboBox_SelectedIndexChanged;
            aniloxVolumeComboBox.DrawItem += AniloxVolumeComboBox_DrawItem;
            aniloxVolumeComboBox.MouseWheel += AniloxComboBox_MouseWheel;

            densityAdjustmentArrow.Show();
            initDensityFilterMenu(densityFilterComboBox);
        }

        /// <summary>
        /// Item 0 is always the None entry, so a table's menu index is one more than its position
        /// in luts.
        /// </summary>
        private void loadAniloxLutMenu(AniloxLookupTable[] luts)
        {
            m_isLoading = true;
            aniloxComboBox.Items.Clear();
            aniloxComboBox.Items.Add(StringConstants.None2);
            m_isLoading = false;
            // With no tables, or while the graph shows a warning, both anilox menus are hidden and
            // the graph moves up to the top edge.
            if (luts == null || luts.Length == 0 || inkCheckDEDensityGraph1.ShowWarning)
            {
                aniloxComboBoxBorder.Hide();
                aniloxLabel.Hide();
                aniloxVolumeComboBoxBorder.Hide();
                aniloxVolumeLabel.Hide();
                inkCheckDEDensityGraph1.Top = 0;
            }
            else
            {
                m_isLoading = true;
                foreach (var lut in luts)
                    aniloxComboBox.Items.Add(lut);
                m_isLoading = false;
                aniloxComboBoxBorder.Show();
                aniloxLabel.Show();
                aniloxVolumeComboBoxBorder.Show();
                aniloxVolumeLabel.Show();
                // The graph sits 3 pixels under the anilox menu row when the menus are visible.
                inkCheckDEDensityGraph1.Top = aniloxComboBoxBorder.Bottom + 3;
            }

            // Whichever branch ran, the graph is stretched down to stop 3 pixels above the
            // adjustment panel.
            inkCheckDEDensityGraph1.Height = adjustmentBorderPanel.Top - 3 - inkCheckDEDensityGraph1.Top;
        }

        /// <summary>
        /// Yields null for the None string as well as for no selection, because only
        /// AniloxLookupTable items pass the type test.
        /// </summary>
        private AniloxLookupTable selectedAniloxLut
        {
            get
            {
                AniloxLookupTable lut = null;
                if (aniloxComboBox.SelectedItem != null && aniloxComboBox.SelectedItem is AniloxLookupTable)
                    lut = aniloxComboBox.SelectedItem as AniloxLookupTable;
                return lut;
            }
        }

        /// <summary>
        /// Menu index 0 is None, so it maps to -1; menu index 3 maps to entry 2.
        /// </summary>
        private int selectedAniloxVolumeIndex { get { return aniloxVolumeComboBox.SelectedIndex - 1; } }

        /// <summary>
        /// Everything, including SelectedIndex = 0 below, runs under m_isLoading, so the volume
        /// handler does not fire; the caller refreshes the graph itself.
        /// </summary>
        private void loadAniloxVolumeMenu(AniloxLookupTable lut)
        {
            m_isLoading = true;
            if (lut == null || lut.Entries.Length == 0)
            {
                // Hide selection menu until the anilox lookup table is selected.
                aniloxVolumeLabel.Hide();
                aniloxVolumeComboBoxBorder.Hide();
            }
            else
            {
                // Populate selection menu and make it visible.
                aniloxVolumeLabel.Show();
                aniloxVolumeComboBoxBorder.Show();

                // Entries are added as formatted strings in table order, so menu index minus one
                // is the entry's index in lut.Entries.
                aniloxVolumeComboBox.Items.Clear();
                aniloxVolumeComboBox.Items.Add(StringConstants.None2);
                foreach (AniloxLookupTableEntry entry in lut.Entries)
                    aniloxVolumeComboBox.Items.Add(String.Format("{0:S} - {1:S}", entry.VolumeUnitString, entry.Notes));

                aniloxVolumeComboBox.SelectedIndex = 0;
            }
            m_isLoading = false;
        }

        /// <summary>
        /// Item 0 is the spectral choice and the next five are the names of FilterType values 0 to
        /// 4, so the saved setting is matched as a string.
        /// </summary>
        private void initDensityFilterMenu(ComboBox comboBox)
        {
            comboBox.Items.Clear();
            comboBox.Items.Add(MasterLocalizationList.Spectral);
            for (int i = 0; i < 5; i++)
            {
                comboBox.Items.Add(((FilterType)i).ToString());
            }

            comboBox.SelectedItem = Settings.UserSettings.DensityFilter;

            // Subscribed after the saved selection is applied, so restoring the setting does not
            // re-save it or trigger a graph load.
            densityFilterComboBox.SelectedIndexChanged += densityFilterComboBox_SelectedIndexChanged;
        }

        /// <summary>
        /// Rebuilds the volume menu for the new table (resetting it to None), then reloads and
        /// refreshes the graph for that table.
        /// </summary>
        private void AniloxComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            AniloxLookupTable lut = selectedAniloxLut;

            loadAniloxVolumeMenu(lut);
            inkCheckDEDensityGraph1.LoadAniloxGridView(lut);
            inkCheckDEDensityGraph1.RefreshAniloxDensities(lut, selectedAniloxVolumeIndex, 0, 0);
        }

        /// <summary>
        /// Marks the wheel event handled so scrolling over the closed menus does not change the
        /// anilox selection.
        /// </summary>
        private void AniloxComboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Owner draw: the list rows get a highlight or plain background, while the edit part
        /// (ComboBoxEdit state) gets neither background nor focus rectangle.
        /// </summary>
        private void AniloxComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            Int32 state = (Int32)e.State;
            // A row is highlighted when it is either selected or hot-tracked.
            Int32 Hilite = (Int32)(DrawItemState.Selected | DrawItemState.HotLight);
            Int32 ComboBoxEdit = (Int32)DrawItemState.ComboBoxEdit;
            Brush hiliteBrush = new SolidBrush(Utilities.HiliteColor);
            Brush backgroundBrush = new SolidBrush(cb.BackColor);
            Brush textBrush = Utilities.TextBrush;

            // Draw background if we're not dealing with the ComboBox.
            if ((state & ComboBoxEdit) == 0)
            {
                if ((state & Hilite) != 0)
                    e.Graphics.FillRectangle(hiliteBrush, e.Bounds);
                else
                    e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
            }

            // Draw text.
            if (e.Index > -1 && e.Index < cb.Items.Count)
            {
                if (cb.Items[e.Index] is string)
                {
                    string s = (string)cb.Items[e.Index];
                    e.Graphics.DrawString(s, cb.Font, textBrush, e.Bounds);
                }
                else if (cb.Items[e.Index] is AniloxLookupTable)
                {
                    AniloxLookupTable lut = cb.Items[e.Index] as AniloxLookupTable;
                    e.Graphics.DrawString(lut.Name, cb.Font, textBrush, e.Bounds);
                }
            }

            // Draw focus rectangle, if necessary, but not on the ComboBox itself.
            if ((state & ComboBoxEdit) == 0)
                e.DrawFocusRectangle();
        }



        /// <summary>
        /// Same drawing scheme as the table menu; entries loaded by loadAniloxVolumeMenu are
        /// strings and take the string branch.
        /// </summary>
        private void AniloxVolumeComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            Int32 state = (Int32)e.State;
            Int32 Hilite = (Int32)(DrawItemState.Selected | DrawItemState.HotLight);
            Int32 ComboBoxEdit = (Int32)DrawItemState.ComboBoxEdit;
            Brush hiliteBrush = new SolidBrush(Utilities.HiliteColor);
            Brush backgroundBrush = new SolidBrush(cb.BackColor);
            Brush textBrush = Utilities.TextBrush;

            // Draw background if we're not dealing with the ComboBox.
            if ((state & ComboBoxEdit) == 0)
            {
                if ((state & Hilite) != 0)
                    e.Graphics.FillRectangle(hiliteBrush, e.Bounds);
                else
                    e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
            }

            // Draw text.
            if (e.Index > -1 && e.Index < cb.Items.Count)
            {
                if (cb.Items[e.Index] is string)
                {
                    string s = (string)cb.Items[e.Index];
                    e.Graphics.DrawString(s, cb.Font, textBrush, e.Bounds);
                }
                else if (cb.Items[e.Index] is AniloxLookupTableEntry)
                {
                    AniloxLookupTableEntry lutEntry = cb.Items[e.Index] as AniloxLookupTableEntry;
                    e.Graphics.DrawString(String.Format("{0:S} - {1:S}", lutEntry.VolumeUnitString, lutEntry.Notes), cb.Font, textBrush, e.Bounds);
                }
            }

            // Draw focus rectangle, if necessary, but not on the ComboBox itself.
            if ((state & ComboBoxEdit) == 0)
                e.DrawFocusRectangle();
        }

        /// <summary>
        /// Only the volume changes here, so the graph densities are refreshed for the current table
        /// without rebuilding its grid.
        /// </summary>
        private void AniloxVolumeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            inkCheckDEDensityGraph1.RefreshAniloxDensities(selectedAniloxLut, selectedAniloxVolumeIndex);
        }

        /// <summary>
        /// Hides the adjustment panel; only a successful LoadInkCheckGraph shows it again.
        /// </summary>
        public void ClearInkCheckGraph()
        {
            inkCheckDEDensityGraph1.ClearData();
            currentDensityValue.Text = "";
            currentDEValue.Text = "";
            recDensityValue.Text = "";
            bestDEValue.Text = "";
            adjustmentBorderPanel.Hide();
        }

        /// <summary>
        /// Requires a prior LoadInkCheckGraph with a non-null sample; each read writes the current
        /// menu choices into the sample before returning it.
        /// </summary>
        public ColorDrawDown Sample
        {
            get
            {
                m_sample.AniloxLutId = selectedAniloxLut == null ? -1 : selectedAniloxLut.Id;
                m_sample.AniloxLutEntryIndex = selectedAniloxVolumeIndex;
                return m_sample;
            }
        }

        /// <summary>
        /// All arguments are cached before the null check, so a later filter change can still
        /// reload with them.
        /// </summary>
        public void LoadInkCheckGraph(ColorDrawDown sample, ColorObject paper, ColorObject refColor, double deTolerance, DeltaEFormulaType deForm, double[] deFormLCH)
        {
            m_sample = sample;
            m_paper = paper;
            m_refColor = refColor;
            m_deTolerance = deTolerance;
            m_deForm = deForm;
            m_deFormLCH = deFormLCH;

            if (sample == null) return;

            // If paper is null outside view-only mode, this stays an array of 31 zeros rather than
            // null.
            double[] paper31 = new double[31];
            if ((paper == null) && ViewOnlyMode)
                paper31 = sample.SamplePaperRef31.Values;
            else if (paper != null)
                paper31 = paper.GetRef31();

            // Only a null from the sample's stored paper or from paper.GetRef31() reaches this
            // branch, which swaps the graph and values for a message.
            if (paper31 == null) //during creation if user switches back and forth between simulated and spectro data
            {
                inkCheckDEDensityGraph1.Hide();
                adjustmentBorderPanel.Hide();
                densityLabel.Hide();
                deltaELabel.Hide();
                sampleDataLabel.Hide();
                bestMatchLabel.Hide();
                currentDensityValue.Hide();
                recDensityValue.Hide();
                currentDEValue.Hide();
                bestDEValue.Hide();
                implementedEarlierMessage.Show();
                implementedEarlierMessage.TextAlign = ContentAlignment.TopCenter;
                Size size = new Size(499, 285);
                implementedEarlierMessage.MaximumSize = size;
                implementedEarlierMessage.AutoSize = true;
            }
            else
            {
                // -1 is passed when the spectral item is chosen; otherwise the item text is parsed
                // back into a FilterType, and a failed parse leaves the enum's zero value because
                // TryParse overwrites filter.
                FilterType filter = (FilterType)(-1);
                string selectedItem = densityFilterComboBox.SelectedItem as string ;
                if (selectedItem != MasterLocalizationList.Spectral)
                    Enum.TryParse<FilterType>(selectedItem, out filter);

                //If deTolerance has more than 2 decimal places (but zero in the 3rd decimal place)
                //the code will break, attempting to calculate a low density that's too high
                //Throws some KeyNotFoundException: The given key was not present in the dictionary.
                deTolerance = Math.Round(deTolerance, 2);

                double[] sampleLab = refColor.GetLab();

                // The rounded tolerance, not the cached m_deTolerance, is what the curve
                // calculation, the pass/fail colors and the graph use.
                DDEResult result = Perifarbe.CalcDensityDeltaECurve(paper31, sample.Ref31.Values, sampleLab, refColor.GetIlluminantType(), refColor.GetObserverType(), m_deForm, m_deFormLCH, filter, deTolerance);

                List<KeyValuePair<double, double>> data = new List<KeyValuePair<double, double>>();

                // Each curve point's D and DE pair is copied into the key/value list the graph
                // loads.
                foreach (var p in result.Curve)
                {
                    data.Add(new KeyValuePair<double, double>(p.D, p.DE));
                }

                // Cleared before LoadData so the check further down sees only a warning raised by
                // this load.
                inkCheckDEDensityGraph1.SpecialCaseWarning = false; //reset flag

                currentDensityValue.Text = result.MeasD.ToString("F2");
                currentDEValue.Text = result.MeasDE.ToString("F2");

                // The limit is inclusive: with tolerance 2.00, a measured ΔE of 2.00 shows green
                // and 2.01 shows red.
                if (result.MeasDE <= deTolerance)
                    currentDEValue.ForeColor = System.Drawing.Color.Green;
                else
                    currentDEValue.ForeColor = System.Drawing.Color.Red;

                if (result.Error != string.Empty)
                {
                    inkCheckDEDensityGraph1.CannotGraphWarning = result.Error;
                }

                inkCheckDEDensityGraph1.BestDeltaE = result.BestDE;
                inkCheckDEDensityGraph1.LoadData(data, deTolerance, result.MeasD, result.MeasDE);
                bestDEValue.Text = result.BestDE.ToString("F2");

                if (result.BestDE <= deTolerance)
                    bestDEValue.ForeColor = System.Drawing.Color.Green;
                else
                    bestDEValue.ForeColor = System.Drawing.Color.Red;

                recDensityValue.Text = result.BestD.ToString("F2");

                // A pass requires both a curve minimum on the graph (CurveMinPoint not -1) and a
                // best ΔE within tolerance.
                bool passing = inkCheckDEDensityGraph1 != null && inkCheckDEDensityGraph1.CurveMinPoint != -1 && result.BestDE <= deTolerance;

                // When the graph has flagged a special case, the arrow, adjustment text and value
                // keep what they showed before.
                if (!inkCheckDEDensityGraph1.SpecialCaseWarning) //warnings overide
                {
                    setDensityAdjustmentArrowTextAndValue(result.AdjD, result.MeasD, result.BestD, passing, inkCheckDEDensityGraph1.CannotGraphWarning != string.Empty);
                }

                recDensityValue.ForeColor = System.Drawing.Color.Green; //always 'Green'

                adjustmentBorderPanel.Show();
                // The panel is lined up horizontally with the graph's plotting area rather than
                // the whole graph control.
                adjustmentBorderPanel.Left = inkCheckDEDensityGraph1.Left + inkCheckDEDensityGraph1.GraphRect.Left;
                adjustmentBorderPanel.Width = inkCheckDEDensityGraph1.GraphRect.Width;

                var luts = ChromaDatabase.GlobalChromaDatabase.SelectAniloxLookupTables();
                // The table menu is rebuilt before indices are mapped, because
                // aniloxLutIdToMenuIndex searches the freshly loaded items.
                loadAniloxLutMenu(luts);
                // Setting this fires AniloxComboBox_SelectedIndexChanged, which fills the volume
                // menu before the entry index below is clamped against its item count.
                aniloxComboBox.SelectedIndex = aniloxLutIdToMenuIndex(sample.AniloxLutId);
                aniloxVolumeComboBox.SelectedIndex = aniloxLutEntryIndexToMenuIndex(sample.AniloxLutEntryIndex);
            }
        }

        /// <summary>
        /// An id of -1, or an id not in the menu, selects index 0, the None entry.
        /// </summary>
        private int aniloxLutIdToMenuIndex(int aniloxLutId)
        {
            if (aniloxLutId == -1)
                return 0;

            for (int i = 0; i < aniloxComboBox.Items.Count; i++)
            {
                if (aniloxComboBox.Items[i] is AniloxLookupTable)
                {
                    if ((aniloxComboBox.Items[i] as AniloxLookupTable).Id == aniloxLutId)
                    {
                        return i;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Adds one for the None entry and clamps to the last item: entry 2 with four items gives
        /// 3, entry 5 with four items also gives 3, and -1 gives 0.
        /// </summary>
        private int aniloxLutEntryIndexToMenuIndex(int aniloxLutEntryIndex)
        {
            int index = Math.Min(aniloxLutEntryIndex + 1, aniloxVolumeComboBox.Items.Count - 1);
            return index;
        }

        /// <summary>
        /// Direction comes from comparing recommended with current density; the shown amount is the
        /// absolute adjustD to two decimals, e.g. adjustD -0.154 shows 0.15.
        /// </summary>
        private void setDensityAdjustmentArrowTextAndValue(double adjustD, double currentDensityValue, double recDensityValue, bool canPass, bool unableToGraph)
        {
            // Example: current 1.35 and recommended 1.50 gives the increase text and an up arrow,
            // green only when canPass is true.
            if (recDensityValue > currentDensityValue)
            {
                adjustDLabel.Text = MasterLocalizationList.IncreaseDensity;
                if (canPass)
                    densityAdjustmentArrow.BackgroundImage = telraLor.Properties.Resources.density_green_arrow_up_44x44;
                else
                    densityAdjustmentArrow.BackgroundImage = telraLor.Properties.Resources.density_red_arrow_up_44x44;
                densityAdjValue.Text = Math.Round(Math.Abs(adjustD), 2).ToString("F2");
            }
            else if (currentDensityValue > recDensityValue)
            {
                adjustDLabel.Text = MasterLocalizationList.DecreaseDensity;
                if (canPass)
                    densityAdjustmentArrow.BackgroundImage = telraLor.Properties.Resources.density_green_arrow_down_44x44;
                else
                    densityAdjustmentArrow.BackgroundImage = telraLor.Properties.Resources.density_red_arrow_down_44x44;
                densityAdjValue.Text = Math.Round(Math.Abs(adjustD), 2).ToString("F2");
            }
            else
            {
                // Equal densities show no adjustment, with the match image when passing and the
                // error image otherwise.
                if (canPass)
                {
                    adjustDLabel.Text = MasterLocalizationList.NoAdjustment;
                    densityAdjValue.Text = "";
                    densityAdjustmentArrow.BackgroundImage = telraLor.Properties.Resources.density_match_indicator_44x44;
                }
                else
                {
                    adjustDLabel.Text = MasterLocalizationList.NoAdjustment;
                    densityAdjValue.Text = "";
                    densityAdjustmentArrow.BackgroundImage = telraLor.Properties.Resources.alert_error;
                }
            }
        }

        /// <summary>
        /// The selection is saved as its item text, the same form initDensityFilterMenu uses to
        /// restore it.
        /// </summary>
        private void densityFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Settings.UserSettings.DensityFilter = densityFilterComboBox.SelectedItem as string;
            Settings.UserSettings.Save();

            // Passing Sample rather than m_sample first stores the current anilox choices in it,
            // so the reload restores them into the rebuilt menus.
            LoadInkCheckGraph(m_sample == null ? null : Sample, m_paper, m_refColor, m_deTolerance, m_deForm, m_deFormLCH);
        }
    }
}
