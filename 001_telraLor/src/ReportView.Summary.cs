/*
 * Computes per-job quality figures and fills the report's summary area with one titled grid per
 * check category. The score helpers average results over scans: ColorDrive family scores, weighted
 * score-card totals, and G7 lightness and chroma deltas for solids and for 25/50/75% black
 * gray-balance patches. Each load*Summary method places a title and grid at a given point, adds a
 * row for each m_summary entry of its category, sizes the grid to its rows, and returns the height
 * it used, or 0 after hiding both controls. loadSummary calls them in a fixed order: solids and
 * tints form two side-by-side columns, and later sections stack below, growing loc.Y. The
 * overprint-through-ColorDrive sections read tintsSummaryTable.RowCount to pick their width, so
 * tints must be loaded before them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using util = Zalterix.Utility;

namespace telraLor
{
    public partial class ReportView : UserControl
    {
        #region Score Calculation
        /// <summary>
        /// Averages the ColorDrive total family score over the given scans and picks a band color
        /// for it. A leading -1 in scanIndexes means no scans. Scores that fail to parse are
        /// skipped and not counted. With nothing counted, it returns an empty string and White.
        /// Example: scores "4.2" and "3.9" average to 4.05, which falls in the &gt;= 3.5 band
        /// (153,204,0) and returns "4.05".
        /// </summary>
        private string calcAvgColorDriveTotalScore(Zalterix.Object.Job job, int[] scanIndexes, out Color color)
        {
            double totalScore = 0;
            int scanCount = 0;
            string ave = string.Empty;
            color = Color.White;
            if (scanIndexes != null && scanIndexes[0] > -1)
            {
                foreach (int scanIndex in scanIndexes)
                {
                    ColorDriveScore colordriveScore = ColorDriveUtils.TotalFamilyScoreFromScan(job.Scans[scanIndex]);
                    double score = 0;
                    // The score is parsed with en-US rules, so "." is always the decimal separator
                    // whatever culture the machine uses.
                    if (double.TryParse(colordriveScore.score, System.Globalization.NumberStyles.Any,
                        System.Globalization.CultureInfo.GetCultureInfo("en-US"), out score))
                    {
                        totalScore += score;
                        scanCount++;
                    }
                }
            }
            if (scanCount > 0)
            {
                // The bands run from (0,153,0) at 4.5 and above down to (255,0,0) below 1.5, in
                // steps of one score point starting at 1.5.
                totalScore = totalScore / scanCount;
                if (totalScore >= 4.5) color = Color.FromArgb(0x0, 153, 0);
                else if (totalScore >= 3.5) color = Color.FromArgb(153, 204, 0);
                else if (totalScore >= 2.5) color = Color.FromArgb(255, 255, 0);
                else if (totalScore >= 1.5) color = Color.FromArgb(255, 153, 0);
                else color = Color.FromArgb(255, 0, 0);
                // Rounds to two places and then formats with F2, so whole numbers still show two
                // decimals, e.g. 4 becomes "4.00".
                ave = Math.Round(totalScore,2).ToString("F2");
            }
            return ave;
        }
        /// <summary>
        /// Returns the score-card weighted total for the scans this report covers. A null cards
        /// array gives 0 without building a calculator.
        /// </summary>
        private double calcAvgWeightedScore(Zalterix.Object.ScoreCard[] cards, Zalterix.Object.Job job)
        {
            double weightedScore = 0;
            int[] scanIndexes = m_scanIndexes;
            // Production reports score only the job's production scans and ignore the scan
            // selection held in m_scanIndexes.
            if (m_reportTemplate.Type == ReportTemplate.ReportType.ProductionReport)
            {
                scanIndexes = job.GetProductionScanIndexes();
            }
            if (cards != null)
            {
                ScoreCalculator calc = new ScoreCalculator(cards, job);
                calc.CalcTotalScore(scanIndexes, out weightedScore);
            }
            return weightedScore;
        }
        /// <summary>
        /// Computes average and maximum lightness (dL) and chroma (dCh) differences between the
        /// standard and the scan's averaged measurement, over every solid patch in the color bar.
        /// Patches whose standard or measurement is missing are skipped. With no matching patch,
        /// all four outputs stay 0.
        /// </summary>
        private void calcG7CMYDeltasFromScan(Zalterix.Object.Job job, int scanIndex, out double avgDCh, out double maxDCh, out double avgDL, out double maxDL)
        {
            avgDCh = 0;
            maxDCh = 0;
            avgDL = 0;
            maxDL = 0;
            int patchCount = 0;

            foreach (Zalterix.Object.Patch patch in job.ColorBar.Patches)
            {
                if (patch.PatchType != PatchType.PATCH_TYPE_SOLIDS) continue;
                Zalterix.Object.ColorObject standardColor = job.FindStandardByColorType(patch.ColorObject.GetColorType());
                Zalterix.Object.ColorObject measuredColor = job.FindAvgMeasuredColorByType(scanIndex, patch.ColorObject.GetColorType());

                if (standardColor != null && measuredColor != null)
                {
                    double[] ml = measuredColor.GetLab();
                    double[] sl = standardColor.GetLab();

                    // Lab values are rounded to two decimals before differencing, so the deltas
                    // follow the displayed precision rather than the raw floats. Rounding writes
                    // into the arrays returned by GetLab.
                    for (int i = 0; i < 3; i++)
                    {
                        ml[i] = Math.Round(ml[i], 2);
                        sl[i] = Math.Round(sl[i], 2);
                    }

                    // dC is the distance in the a/b plane only; lightness is handled separately as
                    // dL.
                    double dC = Math.Sqrt((ml[1] - sl[1]) * (ml[1] - sl[1]) + (ml[2] - sl[2]) * (ml[2] - sl[2]));
                    double dotPct = patch.ColorObject.GetDotPercent();
                    // Deltas are scaled down linearly once coverage exceeds 50%, by up to 75% at
                    // 100% dot. Example: at 100% the factor is 1 - (50/50)*0.75 = 0.25, so a raw
                    // dC of 4.0 counts as 1.0. At 50% or less, the Max(0, ...) keeps the factor at
                    // 1.
                    double dCLimit = dC * (1 - Math.Max(0, ((dotPct - 50) / 50) * 0.75));

                    // Square root of a square is the absolute lightness difference |L measured - L
                    // standard|.
                    double dLNoMaxLimit = Math.Sqrt((ml[0] - sl[0]) * (ml[0] - sl[0]));
                    double dLLimit = dLNoMaxLimit * (1 - Math.Max(0, ((dotPct - 50) / 50) * 0.75));

                    avgDL += dLLimit;
                    maxDL = Math.Max(maxDL, dLLimit);

                    avgDCh += dCLimit;
                    maxDCh = Math.Max(maxDCh, dCLimit);

                    patchCount += 1;

                }
            }

            // Sums are divided only when more than one patch counted. With exactly one patch the
            // sum already equals the average.
            if (patchCount > 1)
            {
                avgDL /= patchCount;
                avgDCh /= patchCount;
            }
            
        }

        /// <summary>
        /// Turns the four CMY gray-balance color types into fixed percentage labels. Any other type
        /// falls back to the object's own Name.
        /// </summary>
        private string makeGrayBalanceName(Zalterix.Object.ColorObject gray)
        {
            switch (gray.GetColorType()) {
                case ColorCMYKPlusN.ColorType.CMY25:
                    return "25%CMY";
                case ColorCMYKPlusN.ColorType.CMY50:
                    return "50%CMY";
                case ColorCMYKPlusN.ColorType.CMY75:
                    return "75%CMY";
                case ColorCMYKPlusN.ColorType.CMY:
                    return "100%CMY";
                default:
                    return gray.Name;
            }
        }
        /// <summary>
        /// Same lightness-delta calculation as the solids version, but only for black gray-balance
        /// patches at exactly 25, 50 or 75% dot. Standards and measurements are looked up by type
        /// plus dot percent, so several K tints can coexist in one bar.
        /// </summary>
        private void calcG7KDeltasFromScan(Zalterix.Object.Job job, int scanIndex, out double avgDL, out double maxDL)
        {
            avgDL = 0;
            maxDL = 0;
            int patchCount = 0;

            foreach (Zalterix.Object.Patch patch in job.ColorBar.Patches)
            {
                if (patch.PatchType != PatchType.PATCH_TYPE_GRAYBAL) continue;
                if (patch.ColorObject.GetColorType() != ColorCMYKPlusN.ColorType.K) continue;
                double dotPct = patch.ColorObject.GetDotPercent();
                // The dot percent is compared exactly, so a patch stored as, say, 50.5 is ignored.
                if (dotPct != 25 && dotPct != 50 && dotPct != 75) continue;

                Zalterix.Object.ColorObject standardColor = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, dotPct);
                Zalterix.Object.ColorObject measuredColor = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, ColorCMYKPlusN.ColorType.K, dotPct);

                if (standardColor != null && measuredColor != null)
                {
                    double[] ml = measuredColor.GetLab();
                    double[] sl = standardColor.GetLab();

                    for (int i = 0; i < 3; i++)
                    {
                        ml[i] = Math.Round(ml[i], 2);
                        sl[i] = Math.Round(sl[i], 2);
                    }

                    double dLNoMaxLimit = Math.Sqrt((ml[0] - sl[0]) * (ml[0] - sl[0]));
                    // With the 50% threshold, 25% and 50% patches keep factor 1 and a 75% patch
                    // gets 1 - (25/50)*0.75 = 0.625.
                    double dLLimit = dLNoMaxLimit * (1 - Math.Max(0, ((dotPct - 50) / 50) * 0.75));

                    avgDL += dLLimit;
                    maxDL = Math.Max(maxDL, dLLimit);

                    patchCount += 1;
                }
            }

            if (patchCount > 1)
            {
                avgDL /= patchCount;
            }

        }
        #endregion
        #region Summary
        /// <summary>
        /// Builds the solids grid in the left half of the summary. Column 0 holds the name, column
        /// 1 a color swatch, column 2 the delta-E result and column 3 the density result. Returns
        /// the height from the title top to the grid bottom.
        /// </summary>
        private int loadSolidsSummary(Zalterix.Object.Job job, Point loc)
        {
            solidsSummaryTitle.Location = loc;
            // Half the general-info width minus 1 leaves a one-pixel gap for the tints column,
            // which loadSummary places at Right + 1.
            solidsSummaryTitle.Width = genInfoTitle.Width / 2 - 1;
            solidsSummaryTable.Location = new Point(loc.X, solidsSummaryTitle.Bottom);
            solidsSummaryTable.Width = solidsSummaryTitle.Width;
            // Clearing RowCount first lets the control be reloaded without keeping rows from an
            // earlier load.
            solidsSummaryTable.RowCount = 0;

            // The name column shrinks by the third result column only when both delta-E and
            // density are enabled for process or for spot colors.
            int nameWidthMulti = solidsSummaryTable.Width - solidsSummaryTable.Columns[1].Width - solidsSummaryTable.Columns[2].Width - solidsSummaryTable.Columns[3].Width;
            int nameWidth = solidsSummaryTable.Width - solidsSummaryTable.Columns[1].Width - solidsSummaryTable.Columns[2].Width;
            solidsSummaryTable.Columns[2].Visible = job.AllowProcessSolidsDE || job.AllowSpotSolidsDE;
            solidsSummaryTable.Columns[3].Visible = job.AllowProcessSolidsDD || job.AllowSpotSolidsDD;
            solidsSummaryTable.Columns[0].Width = (job.AllowProcessSolidsDE && job.AllowProcessSolidsDD || job.AllowSpotSolidsDE && job.AllowSpotSolidsDD) ? nameWidthMulti : nameWidth;

            for (int i = 0; i < m_summary.Length; i++)
            {
                if (m_summary[i].Type == ReportTemplate.SummaryType.Solids)
                {
                    solidsSummaryTable.Rows.Add();
                    int index = solidsSummaryTable.RowCount - 1;
                    solidsSummaryTable[0, index].Value = m_summary[i].Name;
                    solidsSummaryTable[1, index].Style.BackColor = m_summary[i].Color;
                    solidsSummaryTable[1, index].Style.SelectionBackColor = m_summary[i].Color;

                    // Spot and process solids have separate enable flags, so a row's delta-E cell
                    // depends on which kind that summary entry is.
                    if ((m_summary[i].IsSpot && job.AllowSpotSolidsDE) || (!m_summary[i].IsSpot && job.AllowProcessSolidsDE))
                    {
                        // Any result other than pass or fail, including an unset one, shows the
                        // pending icon.
                        if (m_summary[i].DeltaEResult == RESULT_PASS) solidsSummaryTable[2, index].Value = telraLor.Properties.Resources.pass_53;
                        else if (m_summary[i].DeltaEResult == RESULT_FAIL) solidsSummaryTable[2, index].Value = telraLor.Properties.Resources.fail_53;
                        else solidsSummaryTable[2, index].Value = telraLor.Properties.Resources.pending_53;
                    }
                    else
                    {

                        // A disabled check still gets a transparent empty image rather than no
                        // value, and is shaded INVALID_CELL_COLOR, also when selected, so the cell
                        // reads as not applicable.
                        solidsSummaryTable[2, index].Value = null;
                        Bitmap mapTemp = telraLor.Properties.Resources.empty;
                        mapTemp.MakeTransparent();
                        solidsSummaryTable[2, index].Value = mapTemp;
                        solidsSummaryTable[2, index].Style.BackColor = INVALID_CELL_COLOR;
                        solidsSummaryTable[2, index].Style.SelectionBackColor = INVALID_CELL_COLOR;
                    }

                    // The density column uses the same spot/process rule with the DD flags.
                    if ((m_summary[i].IsSpot && job.AllowSpotSolidsDD) || (!m_summary[i].IsSpot && job.AllowProcessSolidsDD))
                    {
                        if (m_summary[i].DensityResult == RESULT_PASS) solidsSummaryTable[3, index].Value = telraLor.Properties.Resources.pass_53;
                        else if (m_summary[i].DensityResult == RESULT_FAIL) solidsSummaryTable[3, index].Value = telraLor.Properties.Resources.fail_53;
                        else solidsSummaryTable[3, index].Value = telraLor.Properties.Resources.pending_53;
                    }
                    else
                    {
                        Bitmap mapTemp = telraLor.Properties.Resources.empty;
                        mapTemp.MakeTransparent();
                        solidsSummaryTable[3, index].Value = mapTemp;
                        solidsSummaryTable[3, index].Style.BackColor = INVALID_CELL_COLOR;
                        solidsSummaryTable[3, index].Style.SelectionBackColor = INVALID_CELL_COLOR;
                    }

                }
            }

            // Height is the header plus one template-height per row plus 2 pixels. Rows are
            // assumed to keep the template height.
            solidsSummaryTable.Size = new Size(solidsSummaryTable.Width, solidsSummaryTable.ColumnHeadersHeight + (solidsSummaryTable.RowCount * solidsSummaryTable.RowTemplate.Height) + 2);

            // An empty section is hidden and reports 0 height, so loadSummary neither reserves
            // space for it nor moves past it.
            if (solidsSummaryTable.RowCount == 0)
            {
                solidsSummaryTitle.Hide();
                solidsSummaryTable.Hide();
                return 0;
            }

            solidsSummaryTitle.Show();
            solidsSummaryTable.Show();

            return solidsSummaryTable.Bottom - solidsSummaryTitle.Top;
        }

        /// <summary>
        /// Tints show a single TVI result per row next to the name and swatch. When the job
        /// disables tint TVI no rows are added, so the section hides and returns 0.
        /// </summary>
        private int loadTintsSummary(Zalterix.Object.Job job, Point loc)
        {
            // The tints title is positioned even when the section ends up hidden; loadSummary
            // still reads its Right for the summary width.
            tintsSummaryTitle.Location = loc;
            tintsSummaryTitle.Width = genInfoTitle.Width / 2 - 1;
            tintsSummaryTable.Location = new Point(loc.X, tintsSummaryTitle.Bottom);
            tintsSummaryTable.Width = tintsSummaryTitle.Width;
            tintsSummaryTable.RowCount = 0;
            if (job.AllowTintsTVI)
            {
                for (int i = 0; i < m_summary.Length; i++)
                {
                    if (m_summary[i].Type == ReportTemplate.SummaryType.Tints)
                    {
                        tintsSummaryTable.Rows.Add();
                        int index = tintsSummaryTable.RowCount - 1;
                        tintsSummaryTable[0, index].Value = m_summary[i].Name;
                        tintsSummaryTable[1, index].Style.BackColor = m_summary[i].Color;
                        tintsSummaryTable[1, index].Style.SelectionBackColor = m_summary[i].Color;
                        if (m_summary[i].TVIResult == RESULT_PASS) tintsSummaryTable[2, index].Value = telraLor.Properties.Resources.pass_53;
                        else if (m_summary[i].TVIResult == RESULT_FAIL) tintsSummaryTable[2, index].Value = telraLor.Properties.Resources.fail_53;
                        else tintsSummaryTable[2, index].Value = telraLor.Properties.Resources.pending_53;

                    }
                }
            }
            tintsSummaryTable.Size = new Size(tintsSummaryTable.Width, tintsSummaryTable.ColumnHeadersHeight + (tintsSummaryTable.RowCount * tintsSummaryTable.RowTemplate.Height) + 2);

            if (tintsSummaryTable.RowCount == 0)
            {
                tintsSummaryTitle.Hide();
                tintsSummaryTable.Hide();
                return 0;
            }

            tintsSummaryTitle.Show();
            tintsSummaryTable.Show();

            return tintsSummaryTable.Bottom - tintsSummaryTitle.Top;
        }

        /// <summary>
        /// Overprints report delta-E in column 2 and trap in column 3, each column visible only
        /// when the job enables that check. Unlike solids, disabled checks are just hidden columns,
        /// so every row gets both result icons.
        /// </summary>
        private int loadOverprintsSummary(Zalterix.Object.Job job, Point loc)
        {
            overprintsSummaryTitle.Location = loc;
            // Takes the half width when tints occupy the right column; otherwise it spans the full
            // width.
            overprintsSummaryTitle.Width = tintsSummaryTable.RowCount > 0 ? genInfoTitle.Width / 2 - 1 : genInfoTitle.Width;
            overprintsSummaryTable.Location = new Point(loc.X, overprintsSummaryTitle.Bottom);
            overprintsSummaryTable.Width = overprintsSummaryTitle.Width;
            overprintsSummaryTable.RowCount = 0;


            int nameWidthMulti = overprintsSummaryTable.Width - overprintsSummaryTable.Columns[1].Width - overprintsSummaryTable.Columns[2].Width - overprintsSummaryTable.Columns[3].Width;
            int nameWidth = overprintsSummaryTable.Width - overprintsSummaryTable.Columns[1].Width - overprintsSummaryTable.Columns[2].Width;
            overprintsSummaryTable.Columns[2].Visible = job.AllowOverprintsDE;
            overprintsSummaryTable.Columns[3].Visible = job.AllowOverprintsTrap;
            // The name column gives up the trap column's width only when both checks are shown.
            overprintsSummaryTable.Columns[0].Width = (job.AllowOverprintsDE && job.AllowOverprintsTrap) ? nameWidthMulti : nameWidth;

            for (int i = 0; i < m_summary.Length; i++)
            {
                if (m_summary[i].Type == ReportTemplate.SummaryType.Overprints)
                {
                    overprintsSummaryTable.Rows.Add();
                    int index = overprintsSummaryTable.RowCount - 1;
                    overprintsSummaryTable[0, index].Value = m_summary[i].Name;
                    overprintsSummaryTable[1, index].Style.BackColor = m_summary[i].Color;
                    overprintsSummaryTable[1, index].Style.SelectionBackColor = m_summary[i].Color;
                    if (m_summary[i].DeltaEResult == RESULT_PASS) overprintsSummaryTable[2, index].Value = telraLor.Properties.Resources.pass_53;
                    else if (m_summary[i].DeltaEResult == RESULT_FAIL) overprintsSummaryTable[2, index].Value = telraLor.Properties.Resources.fail_53;
                    else overprintsSummaryTable[2, index].Value = telraLor.Properties.Resources.pending_53;
                    if (m_summary[i].TrapResult == RESULT_PASS) overprintsSummaryTable[3, index].Value = telraLor.Properties.Resources.pass_53;
                    else if (m_summary[i].TrapResult == RESULT_FAIL) overprintsSummaryTable[3, index].Value = telraLor.Properties.Resources.fail_53;
                    else overprintsSummaryTable[3, index].Value = telraLor.Properties.Resources.pending_53;
                }
            }

            overprintsSummaryTable.Size = new Size(overprintsSummaryTable.Width, overprintsSummaryTable.ColumnHeadersHeight + (overprintsSummaryTable.RowCount * overprintsSummaryTable.RowTemplate.Height) + 2);

            if (overprintsSummaryTable.RowCount == 0)
            {
                overprintsSummaryTitle.Hide();
                overprintsSummaryTable.Hide();
                return 0;
            }

            overprintsSummaryTitle.Show();
            overprintsSummaryTable.Show();

            return overprintsSummaryTable.Bottom - overprintsSummaryTitle.Top;
        }

        /// <summary>
        /// Lists gray-balance entries with name, swatch and one delta-E result. The width follows
        /// the same tints-dependent rule as overprints.
        /// </summary>
        private int loadGraysSummary(Zalterix.Object.Job job, Point loc)
        {
            graysSummaryTitle.Location = loc;
            graysSummaryTitle.Width = tintsSummaryTable.RowCount > 0 ? genInfoTitle.Width / 2 - 1 : genInfoTitle.Width;
            graysSummaryTable.Location = new Point(loc.X, graysSummaryTitle.Bottom);
            graysSummaryTable.Width = graysSummaryTitle.Width;
            graysSummaryTable.RowCount = 0;

            for (int i = 0; i < m_summary.Length; i++)
            {
                if (m_summary[i].Type == ReportTemplate.SummaryType.Grays)
                {
                    graysSummaryTable.Rows.Add();
                    int index = graysSummaryTable.RowCount - 1;
                    graysSummaryTable[0, index].Value = m_summary[i].Name;
                    graysSummaryTable[1, index].Style.BackColor = m_summary[i].Color;
                    graysSummaryTable[1, index].Style.SelectionBackColor = m_summary[i].Color;
                    if (m_summary[i].DeltaEResult == RESULT_PASS) graysSummaryTable[2, index].Value = telraLor.Properties.Resources.pass_53;
                    else if (m_summary[i].DeltaEResult == RESULT_FAIL) graysSummaryTable[2, index].Value = telraLor.Properties.Resources.fail_53;
                    else graysSummaryTable[2, index].Value = telraLor.Properties.Resources.pending_53;
                }
            }

            graysSummaryTable.Size = new Size(graysSummaryTable.Width, graysSummaryTable.ColumnHeadersHeight + (graysSummaryTable.RowCount * graysSummaryTable.RowTemplate.Height) + 2);

            if (graysSummaryTable.RowCount == 0)
            {
                graysSummaryTitle.Hide();
                graysSummaryTable.Hide();
                return 0;
            }

            graysSummaryTitle.Show();
            graysSummaryTable.Show();

            return graysSummaryTable.Bottom - graysSummaryTitle.Top;
        }

        /// <summary>
        /// The G7 grid has no swatch column. Column 1 holds the pass, fail or pending icon directly
        /// after the name.
        /// </summary>
        private int loadG7Summary(Zalterix.Object.Job job, Point loc)
        {
            g7SummaryTitle.Location = loc;
            g7SummaryTitle.Width = tintsSummaryTable.RowCount > 0 ? genInfoTitle.Width / 2 - 1 : genInfoTitle.Width;
            g7SummaryTable.Location = new Point(loc.X, g7SummaryTitle.Bottom);
            g7SummaryTable.Width = g7SummaryTitle.Width;
            g7SummaryTable.RowCount = 0;

            for (int i = 0; i < m_summary.Length; i++)
            {
                if (m_summary[i].Type == ReportTemplate.SummaryType.G7)
                {
                    g7SummaryTable.Rows.Add();
                    int index = g7SummaryTable.RowCount - 1;
                    g7SummaryTable[0, index].Value = m_summary[i].Name;
                    if (m_summary[i].G7Result == RESULT_PASS) g7SummaryTable[1, index].Value = telraLor.Properties.Resources.pass_53;
                    else if (m_summary[i].G7Result == RESULT_FAIL) g7SummaryTable[1, index].Value = telraLor.Properties.Resources.fail_53;
                    else g7SummaryTable[1, index].Value = telraLor.Properties.Resources.pending_53;
                }
            }

            g7SummaryTable.Size = new Size(g7SummaryTable.Width, g7SummaryTable.ColumnHeadersHeight + (g7SummaryTable.RowCount * g7SummaryTable.RowTemplate.Height) + 2);

            if (g7SummaryTable.RowCount == 0)
            {
                g7SummaryTitle.Hide();
                g7SummaryTable.Hide();
                return 0;
            }

            g7SummaryTitle.Show();
            g7SummaryTable.Show();

            return g7SummaryTable.Bottom - g7SummaryTitle.Top;
        }

        /// <summary>
        /// Substrate rows use the same name, swatch and delta-E layout as grays.
        /// </summary>
        private int loadSubstrateSummary(Zalterix.Object.Job job, Point loc)
        {
            substrateSummaryTitle.Location = loc;
            substrateSummaryTitle.Width = tintsSummaryTable.RowCount > 0 ? genInfoTitle.Width / 2 - 1 : genInfoTitle.Width;
            substrateSummaryTable.Location = new Point(loc.X, substrateSummaryTitle.Bottom);
            substrateSummaryTable.Width = substrateSummaryTitle.Width;
            substrateSummaryTable.RowCount = 0;

            for (int i = 0; i < m_summary.Length; i++)
            {
                if (m_summary[i].Type == ReportTemplate.SummaryType.Substrate)
                {
                    substrateSummaryTable.Rows.Add();
                    int index = substrateSummaryTable.RowCount - 1;
                    substrateSummaryTable[0, index].Value = m_summary[i].Name;
                    substrateSummaryTable[1, index].Style.BackColor = m_summary[i].Color;
                    substrateSummaryTable[1, index].Style.SelectionBackColor = m_summary[i].Color;
                    if (m_summary[i].DeltaEResult == RESULT_PASS) substrateSummaryTable[2, index].Value = telraLor.Properties.Resources.pass_53;
                    else if (m_summary[i].DeltaEResult == RESULT_FAIL) substrateSummaryTable[2, index].Value = telraLor.Properties.Resources.fail_53;
                    else substrateSummaryTable[2, index].Value = telraLor.Properties.Resources.pending_53;
                }
            }

            substrateSummaryTable.Size = new Size(substrateSummaryTable.Width, substrateSummaryTable.ColumnHeadersHeight + (substrateSummaryTable.RowCount * substrateSummaryTable.RowTemplate.Height) + 2);

            if (substrateSummaryTable.RowCount == 0)
            {
                substrateSummaryTitle.Hide();
                substrateSummaryTable.Hide();
                return 0;
            }

            substrateSummaryTitle.Show();
            substrateSummaryTable.Show();

            return substrateSummaryTable.Bottom - substrateSummaryTitle.Top;
        }

        /// <summary>
        /// The score-card grid, like G7, shows only a name and a result icon in column 1.
        /// </summary>
        private int loadScoreCardSummary(Zalterix.Object.Job job, Point loc)
        {
            scoreCardSummaryTitle.Location = loc;
            scoreCardSummaryTitle.Width = tintsSummaryTable.RowCount > 0 ? genInfoTitle.Width / 2 - 1 : genInfoTitle.Width;
            scoreCardSummaryTable.Location = new Point(loc.X, scoreCardSummaryTitle.Bottom);
            scoreCardSummaryTable.Width = scoreCardSummaryTitle.Width;
            scoreCardSummaryTable.RowCount = 0;

            for (int i = 0; i < m_summary.Length; i++)
            {
                if (m_summary[i].Type == ReportTemplate.SummaryType.ScoreCard)
                {
                    scoreCardSummaryTable.Rows.Add();
                    int index = scoreCardSummaryTable.RowCount - 1;
                    scoreCardSummaryTable[0, index].Value = m_summary[i].Name;
                    if (m_summary[i].ScoreCardResult == RESULT_PASS) scoreCardSummaryTable[1, index].Value = telraLor.Properties.Resources.pass_53;
                    else if (m_summary[i].ScoreCardResult == RESULT_FAIL) scoreCardSummaryTable[1, index].Value = telraLor.Properties.Resources.fail_53;
                    else scoreCardSummaryTable[1, index].Value = telraLor.Properties.Resources.pending_53;
                }
            }

            scoreCardSummaryTable.Size = new Size(scoreCardSummaryTable.Width, scoreCardSummaryTable.ColumnHeadersHeight + (scoreCardSummaryTable.RowCount * scoreCardSummaryTable.RowTemplate.Height) + 2);

            if (scoreCardSummaryTable.RowCount == 0)
            {
                scoreCardSummaryTitle.Hide();
                scoreCardSummaryTable.Hide();
                return 0;
            }

            scoreCardSummaryTitle.Show();
            scoreCardSummaryTable.Show();

            return scoreCardSummaryTable.Bottom - scoreCardSummaryTitle.Top;
        }

        /// <summary>
        /// ColorDrive rows show the result as text in column 1, shaded with the entry's Color,
        /// which is where a banded color such as the one from calcAvgColorDriveTotalScore would
        /// appear.
        /// </summary>
        private int loadColorDriveSummary(Zalterix.Object.Job job, Point loc)
        {
            colorDriveSummaryTitle.Location = loc;
            colorDriveSummaryTitle.Width = tintsSummaryTable.RowCount > 0 ? genInfoTitle.Width / 2 - 1 : genInfoTitle.Width;
            colorDriveSummaryTable.Location = new Point(loc.X, colorDriveSummaryTitle.Bottom);
            colorDriveSummaryTable.Width = colorDriveSummaryTitle.Width;
            colorDriveSummaryTable.RowCount = 0;

            for (int i = 0; i < m_summary.Length; i++)
            {
                if (m_summary[i].Type == ReportTemplate.SummaryType.ColorDrive)
                {
                    colorDriveSummaryTable.Rows.Add();
                    int index = colorDriveSummaryTable.RowCount - 1;
                    colorDriveSummaryTable[0, index].Value = m_summary[i].Name;
                    colorDriveSummaryTable[1, index].Value = m_summary[i].ColorDriveResult;

                    colorDriveSummaryTable[1, index].Style.BackColor = m_summary[i].Color;
                    colorDriveSummaryTable[1, index].Style.SelectionBackColor = m_summary[i].Color;
                }
            }

            colorDriveSummaryTable.Size = new Size(colorDriveSummaryTable.Width, colorDriveSummaryTable.ColumnHeadersHeight + (colorDriveSummaryTable.RowCount * colorDriveSummaryTable.RowTemplate.Height) + 2);

            if (colorDriveSummaryTable.RowCount == 0)
            {
                colorDriveSummaryTitle.Hide();
                colorDriveSummaryTable.Hide();
                return 0;
            }

            colorDriveSummaryTitle.Show();
            colorDriveSummaryTable.Show();

            return colorDriveSummaryTable.Bottom - colorDriveSummaryTitle.Top;
        }

        /// <summary>
        /// Hides all eight title/grid pairs without clearing their rows. A later loadSummary
        /// re-shows only the non-empty sections.
        /// </summary>
        private void hideSummary()
        {
            solidsSummaryTitle.Hide();
            solidsSummaryTable.Hide();
            tintsSummaryTitle.Hide();
            tintsSummaryTable.Hide();
            overprintsSummaryTitle.Hide();
            overprintsSummaryTable.Hide();
            graysSummaryTitle.Hide();
            graysSummaryTable.Hide();
            g7SummaryTitle.Hide();
            g7SummaryTable.Hide();
            substrateSummaryTitle.Hide();
            substrateSummaryTable.Hide();
            scoreCardSummaryTitle.Hide();
            scoreCardSummaryTable.Hide();
            colorDriveSummaryTitle.Hide();
            colorDriveSummaryTable.Hide();
        }

        /// <summary>
        /// Lays out every summary section starting at loc and returns the total height used. Solids
        /// take the top left and tints the top right. Each later section goes below the previous
        /// one in whichever column loc points at.
        /// </summary>
        private int loadSummary(Zalterix.Object.Job job, Point loc)
        {
            int globalHeight = 0;

            Point origLoc = loc;

            int solidsHt = loadSolidsSummary(job, loc);
            // With solids present, tints start one pixel to their right on the same row; otherwise
            // tints take the left position.
            if (solidsHt > 0) loc.X = solidsSummaryTitle.Right + 1;


            int tintsHt = loadTintsSummary(job, loc);

            // After the top row, a solids column sends later sections below solids on the left.
            // Without solids but with tints, they go in the column to the right of tints at the
            // original Y.
            if (solidsHt > 0)
            {
                loc.X = solidsSummaryTitle.Left;
                loc.Y += solidsHt + V_SPACE;
            }
            else if (tintsHt > 0)
            {
                loc.X = tintsSummaryTitle.Right + 1;
            }

            // Solids without tints are widened to full width, matching the full width the later
            // sections pick when the tints grid has no rows.
            if (tintsHt == 0 && solidsHt > 0)
            {
                solidsSummaryTitle.Width = genInfoTitle.Width;
                solidsSummaryTable.Width = genInfoTable.Width;
            }

            // Each non-empty section advances loc.Y by its height plus V_SPACE; empty ones leave
            // it unchanged.
            int overpintsHt = loadOverprintsSummary(job, loc);
            if (overpintsHt > 0) loc.Y += overpintsHt + V_SPACE;

            int graysHt = loadGraysSummary(job, loc);
            if (graysHt > 0) loc.Y += graysHt + V_SPACE;

            int g7Ht = loadG7Summary(job, loc);
            if (g7Ht > 0) loc.Y += g7Ht + V_SPACE;

            int substrateHt = loadSubstrateSummary(job, loc);
            if (substrateHt > 0) loc.Y += substrateHt + V_SPACE;

            int scoreCardHt = loadScoreCardSummary(job, loc);
            if (scoreCardHt > 0) loc.Y += scoreCardHt + V_SPACE;

            int colorDriveHt = loadColorDriveSummary(job, loc);
            if (colorDriveHt > 0) loc.Y += colorDriveHt + V_SPACE;

            // Removes the spacing added after the last visible section. With nothing visible, this
            // leaves loc.Y at -V_SPACE relative to the start, and the Max below turns that into 0.
            loc.Y -= V_SPACE;

            // The taller of the tints column and the stacked column wins. Example: solids 120,
            // tints 200, overprints 80, V_SPACE 10 gives 130 + 90 - 10 = 210 on the left, so the
            // height is 210.
            globalHeight = Math.Max(tintsHt, loc.Y - origLoc.Y);
            int summaryWidth = tintsSummaryTitle.Right - solidsSummaryTitle.Left;
            // Records the summary's on-screen rectangle in m_prnGraphRectangles. The width runs
            // from the solids left edge to the tints right edge.
            m_prnGraphRectangles.Add(new Rectangle(origLoc, new Size(summaryWidth, globalHeight)));

            return globalHeight;
        }
        #endregion
        #region Information Panel Helper Functions

        /// <summary>
        /// Convenience overload that forwards every argument and passes null for the fifth
        /// parameter of the full loadScans.
        /// </summary>
        public void loadScans(ChromaDatabase dbase, Zalterix.Object.Job job, int[] scanIndexes, int[] barCodeScanIndexes)
        {
            loadScans(dbase, job, scanIndexes, barCodeScanIndexes, null);
        }
        #endregion
    }
}
