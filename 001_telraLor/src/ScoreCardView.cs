/*
 * Shows a job's score card as a WinForms control: one grid row per scored metric, the passing
 * score, and an overall score coloured green or red. The static helpers do the scoring: they turn
 * patch and metric types into display text and back, pick each card's weight from the job's
 * settings, map a metric value onto a card's score range, and compute each metric for one scan by
 * comparing measured colours with the job's standards. The constructors fix the layout for the
 * chosen view, and LoadData fills it. LoadData always calls ClearData first, then hands the cards
 * to ScoreCalculator, adds the rows and moves the labels below the resized grid. CalcStatus later
 * reads back the visible state that LoadData or ClearData left behind.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using telraLor.Strings;

namespace telraLor
{
    public partial class ScoreCardView : UserControl
    {
        /// <summary>
        /// Set only by a constructor and never changed afterwards. FilledHeight reads it, and so
        /// does LoadData, to choose where the overall score goes and whether the total score is
        /// shown. The parameterless constructor leaves it at Normal.
        /// </summary>
        ViewType m_viewType = ViewType.Normal;
        
        /// <summary>
        /// Builds the Normal layout, with every column and label left where the designer put it.
        /// </summary>
        public ScoreCardView()
        {
            InitializeComponent();
            
            // Keeps the resource text of the overall label so that LoadData can put it back after
            // a call with labelAsProduction set has replaced it.
            m_origOverallScoreLabel = this.overallScoreLabel.Text;
            
            // A fixed starting height. LoadData recomputes the height from the row count whenever
            // it receives cards.
            this.scoresGridView.Height = 245;       
        }

        /// <summary>
        /// Builds the same controls, then rearranges them for Dashboard or Report. Any other view
        /// type keeps the Normal layout, like the parameterless constructor.
        /// </summary>
        public ScoreCardView(ViewType viewType)
        {
            InitializeComponent();

            m_origOverallScoreLabel = this.overallScoreLabel.Text;

            this.scoresGridView.Height = 245;

            m_viewType = viewType;

            // Dashboard stacks the overall label, its score panel and the grid down the left edge,
            // narrows the grid and hides four of its eight columns.
            if (viewType == ViewType.Dashboard)
            {
                this.overallScoreLabel.Location = new Point(10, 3);
                this.overallScorePanel.Location = new Point(this.overallScoreLabel.Left, this.overallScoreLabel.Bottom);
                this.scoresGridView.Location = new Point(this.overallScorePanel.Left, this.overallScorePanel.Bottom + this.overallScorePanel.Margin.Vertical);
                // Removes the summed widths of columns 3, 4 and 5 from the grid width. The widths
                // are read before those columns are hidden on the next lines.
                this.scoresGridView.Width -= (this.scoresGridView.Columns[3].Width + this.scoresGridView.Columns[4].Width + this.scoresGridView.Columns[5].Width);

                this.scoresGridView.Columns[3].Visible = false;   // Meas value column.
                this.scoresGridView.Columns[4].Visible = false;   // Metric value column.
                this.scoresGridView.Columns[5].Visible = false;   // Weight column.
                this.scoresGridView.Columns[6].Visible = false;   // Score column.

                // The passing-score pair sits just below the grid, spaced by the grid's vertical
                // margin. The value is placed to the right of its label.
                this.passingScoreLabel.Location = new Point(this.scoresGridView.Left, this.scoresGridView.Bottom + this.scoresGridView.Margin.Vertical);
                this.passingScore.Location = new Point(this.passingScoreLabel.Right + this.passingScoreLabel.Margin.Horizontal, this.passingScoreLabel.Top);
                this.totalScoreLabel.Hide();
                this.totalScore.Hide();
            }
            else if (viewType == ViewType.Report)
            {
                // The report does not scroll (the layout's scrolling panel would widen the grid
                // anchored in it to the scrolled width once scaled).
                this.borderPanel1.AutoScroll = false;
                // Report keeps the total-score pair hidden and moves the grid to the top-left
                // corner without scrollbars, so every row must fit in the height that LoadData
                // computes.
                this.totalScoreLabel.Hide();
                this.totalScore.Hide();
                this.scoresGridView.Location = new Point(0, 0);
                this.scoresGridView.ScrollBars = ScrollBars.None;
                // A 9-point font, set before the threefold scale below is applied.
                this.scoresGridView.Font = new Font(this.scoresGridView.Font.FontFamily, 9);
                // The header height is also set to 40 before scaling. LoadData reads the resulting
                // header height back to size the grid.
                this.scoresGridView.ColumnHeadersHeight = 40;//second place to set height of grid
                this.scoresGridView.RowTemplate.Height = 48;
                // The metric-type column takes the leftover width and wraps its text, so long
                // metric names break onto more lines instead of widening the grid.
                this.scoresGridView.Columns[(int)COLUMN_METRICTYPE].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                this.scoresGridView.Columns[(int)COLUMN_METRICTYPE].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;

                //Grid columns have their own font options, so I'd rather make changes here
                this.scoresGridView.ColumnHeadersDefaultCellStyle.BackColor = this.scoresGridView.BackgroundColor;
                // Headers use the grid's background colour with black text instead of the
                // designer's header colours.
                this.scoresGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

                // One factor, 3, scales the control itself, the border panel and every direct
                // child of the panel. The font of the overallScore label inside overallScorePanel
                // is multiplied by the same factor at the end of this branch.
                float scale = 3.0f;
                GUITools.ApplyScaleToControl(scale, this);
                GUITools.ApplyScaleToControl(scale, this.borderPanel1);
                foreach (Control c in this.borderPanel1.Controls)
                    GUITools.ApplyScaleToControl(scale, c);
                // The cells take the grid's scaled type, as the framework's grid does when its font
                // changes (Mono's keeps its cell styles' own font).
                this.scoresGridView.DefaultCellStyle.Font = this.scoresGridView.ColumnHeadersDefaultCellStyle.Font = this.scoresGridView.Font;

                // Done after scaling, so the grid spans the control's scaled width. The anchors
                // then keep both of its sides attached when the control is resized.
                this.scoresGridView.Width = this.Width;
                this.scoresGridView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                // Below the grid, the passing-score pair goes on the left. The overall label is
                // right-aligned to the grid's right edge on the same row, and its score panel sits
                // just under it.
                this.passingScoreLabel.Location = new Point(this.scoresGridView.Left, this.scoresGridView.Bottom + this.scoresGridView.Margin.Vertical);
                this.passingScore.Location = new Point(this.passingScoreLabel.Right + this.passingScoreLabel.Margin.Horizontal, this.passingScoreLabel.Top);
                this.overallScoreLabel.Location = new Point(scoresGridView.Right - this.overallScoreLabel.Width, this.passingScoreLabel.Top);
                this.overallScorePanel.Location = new Point(this.overallScoreLabel.Left, this.overallScoreLabel.Bottom + this.overallScoreLabel.Margin.Vertical);
                this.overallScore.Font = new Font(overallScore.Font.FontFamily, overallScore.Font.SizeInPoints * scale, overallScore.Font.Style);
            }
        }

        /// <summary>
        /// Returns the display text for a patch type. The two flags matter only for solids, and
        /// process wins when both are true. Any type not listed returns an empty string.
        /// </summary>
        public static string PatchTypeToString(PatchType ptype, bool process = false, bool spots = false)
        {
            // loadScoresGridView sets these flags from the metric type, so solids rows read as
            // process or spot solids instead of the plain Solids text.
            if (process && ptype == PatchType.PATCH_TYPE_SOLIDS) return MasterLocalizationList.SolidsProcess;
            else if (spots && ptype == PatchType.PATCH_TYPE_SOLIDS) return MasterLocalizationList.SolidsSpots;

            switch (ptype)
            {
                case PatchType.PATCH_TYPE_SOLIDS:
                    return StringConstants.Solids;
                case PatchType.PATCH_TYPE_TINTS:
                    return StringConstants.Tints;
                case PatchType.PATCH_TYPE_OVERPRINTS:
                    return StringConstants.Overprints;
                case PatchType.PATCH_TYPE_GRAYBAL:
                    return StringConstants.GrayBalance;
                case PatchType.PATCH_TYPE_G7:
                    return StringConstants.G7;
                case PatchType.PATCH_TYPE_SUBSTRATE:
                    return StringConstants.Substrate;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reverses PatchTypeToString. The plain, process and spot solids texts all come back as
        /// PATCH_TYPE_SOLIDS, so the process and spot split does not survive a round trip. A string
        /// that matches none of the texts also returns PATCH_TYPE_SOLIDS.
        /// </summary>
        public static PatchType StringToPatchType(string str)
        {
            if (str == StringConstants.Solids) return PatchType.PATCH_TYPE_SOLIDS;
            else if (str == MasterLocalizationList.SolidsProcess) return PatchType.PATCH_TYPE_SOLIDS;
            else if (str == MasterLocalizationList.SolidsSpots) return PatchType.PATCH_TYPE_SOLIDS;
            else if (str == StringConstants.Tints) return PatchType.PATCH_TYPE_TINTS;
            else if (str == StringConstants.Overprints) return PatchType.PATCH_TYPE_OVERPRINTS;
            else if (str == StringConstants.GrayBalance) return PatchType.PATCH_TYPE_GRAYBAL;
            else if (str == StringConstants.G7) return PatchType.PATCH_TYPE_G7;
            else if (str == StringConstants.Substrate) return PatchType.PATCH_TYPE_SUBSTRATE;
            else return PatchType.PATCH_TYPE_SOLIDS;
        }

        /// <summary>
        /// Returns the display text for a metric type. The process and spot variants of dE and dD
        /// share the generic dE and dD texts, so only the patch column tells them apart. Any type
        /// not listed returns an empty string.
        /// </summary>
        public static string MetricTypeToString(MetricType ptype)
        {            
            switch (ptype)
            {
                case MetricType.METRIC_DD:
                    return StringConstants.dD;
                case MetricType.METRIC_DE:
                    return StringConstants.dE;
                case MetricType.METRIC_DTRAP:
                    return StringConstants.dTrap;
                case MetricType.METRIC_DTVI25:
                    return StringConstants.dTVI_0_29;
                case MetricType.METRIC_DTVI50:
                    return StringConstants.dTVI_30_60;
                case MetricType.METRIC_DTVI75:
                    return StringConstants.dTVI_61_100;
                case MetricType.METRIC_MTS:
                    return StringConstants.MidToneSpread;
                case MetricType.METRIC_AVG_CMY_DCH:
                    return StringConstants.AvgWeightedDCH;
                case MetricType.METRIC_MAX_CMY_DCH:
                    return StringConstants.MaxWeightedDCH;
                case MetricType.METRIC_AVG_CMY_DL:
                    return StringConstants.CMYAvgWeightedDL;
                case MetricType.METRIC_MAX_CMY_DL:
                    return StringConstants.CMYMaxWeightedDL;
                case MetricType.METRIC_AVG_K_DL:
                    return StringConstants.KAvgWeightedDL;
                case MetricType.METRIC_MAX_K_DL:
                    return StringConstants.KMaxWeightedDL;
                case MetricType.METRIC_GB_DE_25CMY:
                    return MasterLocalizationList.METRIC_GB_DE_25CMY;
                case MetricType.METRIC_GB_DE_50CMY:
                    return MasterLocalizationList.METRIC_GB_DE_50CMY;
                case MetricType.METRIC_GB_DE_75CMY:
                    return MasterLocalizationList.METRIC_GB_DE_75CMY;
                case MetricType.METRIC_GB_DE_100CMY:
                    return MasterLocalizationList.METRIC_GB_DE_100CMY;
                case MetricType.METRIC_PROCESS_DE:
                    return StringConstants.dE;
                case MetricType.METRIC_SPOT_DE:
                    return StringConstants.dE;
                case MetricType.METRIC_PROCESS_DD:
                    return StringConstants.dD;
                case MetricType.METRIC_SPOT_DD:
                    return StringConstants.dD;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reverses MetricTypeToString. The dD and dE texts always return the generic METRIC_DD and
        /// METRIC_DE, never the process or spot variants, and a string that matches none of the
        /// texts returns METRIC_DE. The tests run in order, so if two texts were equal the first
        /// would win.
        /// </summary>
        public static MetricType StringToMetricType(string str)
        {
            if (str == StringConstants.dD) return MetricType.METRIC_DD;
            else if (str == StringConstants.dE) return MetricType.METRIC_DE;
            else if (str == StringConstants.dTrap) return MetricType.METRIC_DTRAP;
            else if (str == StringConstants.dTVI_0_29) return MetricType.METRIC_DTVI25;
            else if (str == StringConstants.dTVI_30_60) return MetricType.METRIC_DTVI50;
            else if (str == StringConstants.dTVI_61_100) return MetricType.METRIC_DTVI75;
            else if (str == StringConstants.MidToneSpread) return MetricType.METRIC_MTS;
            else if (str == StringConstants.AvgWeightedDCH) return MetricType.METRIC_AVG_CMY_DCH;
            else if (str == StringConstants.MaxWeightedDCH) return MetricType.METRIC_MAX_CMY_DCH;
            else if (str == StringConstants.CMYAvgWeightedDL) return MetricType.METRIC_AVG_CMY_DL;
            else if (str == StringConstants.CMYMaxWeightedDL) return MetricType.METRIC_MAX_CMY_DL;
            else if (str == StringConstants.KAvgWeightedDL) return MetricType.METRIC_AVG_K_DL;
            else if (str == StringConstants.KMaxWeightedDL) return MetricType.METRIC_MAX_K_DL;
            else if (str == MasterLocalizationList.METRIC_GB_DE_25CMY) return MetricType.METRIC_GB_DE_25CMY;
            else if (str == MasterLocalizationList.METRIC_GB_DE_50CMY) return MetricType.METRIC_GB_DE_50CMY;
            else if (str == MasterLocalizationList.METRIC_GB_DE_75CMY) return MetricType.METRIC_GB_DE_75CMY;
            else if (str == MasterLocalizationList.METRIC_GB_DE_100CMY) return MetricType.METRIC_GB_DE_100CMY;
            else return MetricType.METRIC_DE;
        }

        /// <summary>
        /// Returns the same static array instance on every call.
        /// </summary>
        public static string[] AllPatchTypes { get { return m_allPatchTypes; } }

        /// <summary>
        /// Built once, when the type is initialised. It holds seven entries: solids appear as the
        /// separate process and spot texts, and the plain Solids text is not included.
        /// StringToPatchType maps every entry back to a patch type.
        /// </summary>
        static string[] m_allPatchTypes = { MasterLocalizationList.SolidsProcess, MasterLocalizationList.SolidsSpots, StringConstants.Tints, StringConstants.Overprints,
                                            StringConstants.GrayBalance, StringConstants.G7, StringConstants.Substrate };

        /// <summary>
        /// Puts the control in its no-data state: no rows, only noDataLabel visible. CalcStatus
        /// treats a visible noDataLabel as no status, and every early return in LoadData leaves the
        /// control in this state.
        /// </summary>
        public void ClearData()
        {
            this.scoresGridView.RowCount = 0;
            this.noDataLabel.Show();
            this.scoresGridView.Hide();
            this.passingScoreLabel.Hide();
            this.passingScore.Hide();
            this.totalScoreLabel.Hide();
            this.totalScore.Hide();
            this.overallScoreLabel.Hide();
            this.overallScorePanel.Hide();
        }

        /// <summary>
        /// The height a container needs to show the content down to its lowest element. In Report
        /// view that is the overall score panel, placed under the passing row, plus 18 pixels. In
        /// other views it is the passing score, plus 6.
        /// </summary>
        public int FilledHeight
        {
            get
            {
                if (m_viewType == ViewType.Report)
                    return overallScorePanel.Bottom + 18;
                else
                    return passingScore.Bottom + 6;
            }
        }
        
        /// <summary>
        /// Stops at the first scan index that the job reports complete. An empty array returns
        /// false, so LoadData stays in the no-data state.
        /// </summary>
        private bool hasAtLeastOneCompleteScan(Job job, int[] scanIndexes)
        {
            bool atLeastOneCompleteScan = false;

            for (int i = 0; i < scanIndexes.Length; i++)
            {
                if (job.IsScanComplete(scanIndexes[i], true))
                {
                    atLeastOneCompleteScan = true;
                    break;
                }
            }

            return atLeastOneCompleteScan;
        }

        /// <summary>
        /// Single-scan overload. It wraps the index in a one-element array and keeps the normal
        /// overall label. With one scan the averaged-measurement column stays hidden, whatever the
        /// default flag says.
        /// </summary>
        public void LoadData(ScoreCard[] cards, Job job, int scanIndex, bool isNew = false)
        {
            LoadData(cards, job, new int[] { scanIndex }, false, isNew);
        }

        /// <summary>
        /// Fills the grid and the score labels for one or more scans. Nothing is shown unless the
        /// job is non-null, at least one scan index is given and at least one of those scans is
        /// complete. If cards is null the grid stays empty and the overall score shows 0.0.
        /// </summary>
        public void LoadData(ScoreCard[] cards, Job job, int[] scanIndexes, bool labelAsProduction, bool isNew, bool allowMeaAvgColumn = true)
        {
            // Clearing first means each return below leaves the no-data view instead of stale rows
            // from an earlier call.
            this.ClearData();
            if (job == null) return;
            if (scanIndexes == null || scanIndexes.Length == 0) return;
            if (!hasAtLeastOneCompleteScan(job, scanIndexes)) return;

            double score = 0;
            // Switches between the production text and the saved original text, so a later call
            // without the flag restores the label.
            this.overallScoreLabel.Text = labelAsProduction ? MasterLocalizationList.ProductionScore : m_origOverallScoreLabel;

            // Column 3 is shown only when there are two or more scans and the caller allows it.
            // For example, three scans show it and one scan hides it. This also overrides the
            // Dashboard constructor's hiding of column 3 whenever both conditions hold.
            this.scoresGridView.Columns[(int)COLUMN_MEASVALUE].Visible = (scanIndexes.Length > 1) && allowMeaAvgColumn;

            if (cards != null)
            {
                // ScoreCalculator returns one result per grid row and writes the weighted total
                // into score, which drives the labels below.
                ScoreCalculator scoreCalc = new ScoreCalculator(cards, job);
                ScoreResults[] scoreResults = scoreCalc.CalcTotalScore(scanIndexes, out score);
                loadScoresGridView(scoreResults);

                // The header's own height (in Report view the framework's grid sizes it to its type, 42 px;
                // Mono's keeps the tripled height set there).
                int height0 = this.scoresGridView.ColumnHeadersHeight;

                // Sizes the grid to show every row without scrolling: header height plus row count
                // times row height plus 2. For example, a 30-pixel header and 4 rows of 32 pixels
                // give 30 + 128 + 2 = 160.
                this.scoresGridView.Height = height0 + this.scoresGridView.RowCount * this.scoresGridView.RowTemplate.Height + 2;
                // Only the vertical positions change. The passing-score pair keeps its X position
                // and moves to just below the resized grid.
                this.passingScoreLabel.Location = new Point(this.passingScoreLabel.Left, this.scoresGridView.Bottom + this.scoresGridView.Margin.Vertical);
                this.passingScore.Location = new Point(this.passingScore.Left, this.passingScoreLabel.Top);

                if (m_viewType == ViewType.Report)
                {
                    // The overall label stays right-aligned to the grid. The panel takes the
                    // smaller X of the label's left edge and the grid's right edge minus the panel
                    // width, so a panel wider than the label still ends at the grid's edge. For
                    // example, with the grid's right edge at 900, a 200-pixel label starts at 700,
                    // and a 300-pixel panel starts at min(700, 600) = 600.
                    this.overallScoreLabel.Location = new Point(scoresGridView.Right - this.overallScoreLabel.Width, this.passingScoreLabel.Top);
                    this.overallScorePanel.Location = new Point(Math.Min(this.overallScoreLabel.Left, scoresGridView.Right - this.overallScorePanel.Width), this.overallScoreLabel.Bottom + this.overallScoreLabel.Margin.Vertical);
                }

                // The total-score pair starts above the last column (index 7) and sits on the
                // passing-score row.
                int right = this.scoresGridView.Right - this.scoresGridView.Columns[7].Width;
                this.totalScoreLabel.Location = new Point(right, this.passingScoreLabel.Top);
                this.totalScore.Location = new Point(this.totalScoreLabel.Right + this.totalScoreLabel.Margin.Horizontal, this.passingScoreLabel.Top);
            }

            // The shown score and the pass test both use one decimal. Both sides are rounded
            // before comparing, so with a minimum of 70, a score of 69.96 rounds to 70.0 and is
            // green, while 69.94 rounds to 69.9 and is red. CalcStatus later reads this colour.
            double roundScore = score;
            this.overallScore.Text = roundScore.ToString("F1");
            this.overallScore.ForeColor = (Math.Round(roundScore, 1) >= Math.Round(job.MinPassingScore, 1) ? Color.Green : Color.Red);
            // The minimum passing score uses default formatting, not the fixed one-decimal format
            // of the two score labels.
            this.passingScore.Text = job.MinPassingScore.ToString();
            this.totalScore.Text = roundScore.ToString("F1");

            this.noDataLabel.Hide();
            this.scoresGridView.Show();
            this.passingScoreLabel.Show();
            this.passingScore.Show();
            // The total score appears only in views that are neither Dashboard nor Report, in line
            // with the constructor hiding it for those two.
            if (m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report)
            {
                this.totalScoreLabel.Show();
                this.totalScore.Show();
            }
            this.overallScoreLabel.Show();
            this.overallScorePanel.Show();
        }

        /// <summary>
        /// Adds one row per score result. The cells fill the eight columns in order.
        /// </summary>
        private void loadScoresGridView(ScoreResults[] scoreResults)
        {
            foreach (ScoreResults scr in scoreResults)
            {
                // Marks a solids row as process only for the process dE or dD metrics.
                bool process = false;
                if (scr.patchType == PatchType.PATCH_TYPE_SOLIDS && (scr.metricType == MetricType.METRIC_PROCESS_DE || scr.metricType == MetricType.METRIC_PROCESS_DD))
                    process = true;

                bool spots = false;
                // A spot dE or dD metric on solids sets spots and clears process.
                // PatchTypeToString then returns the spot solids text.
                if (scr.patchType == PatchType.PATCH_TYPE_SOLIDS && (scr.metricType == MetricType.METRIC_SPOT_DE || scr.metricType == MetricType.METRIC_SPOT_DD))
                {
                    process = false;
                    spots = true;
                }

                // Trap values show one decimal and all other metrics show two. For example, a trap
                // of 12.345 shows as 12.3 and a dE of 1.234 shows as 1.23. The measured value
                // follows the same rule.
                string metricValueStr = scr.metricType == MetricType.METRIC_DTRAP ? Math.Round(scr.value, 1).ToString("F1") : Math.Round(scr.value, 2).ToString("F2");
                string measValueStr = scr.metricType == MetricType.METRIC_DTRAP ? Math.Round(scr.measValue, 1).ToString("F1") : Math.Round(scr.measValue, 2).ToString("F2");

                // Column 0 holds the ScoreResults object itself, followed by the patch text, the
                // metric text, the measured and metric values, the score (one decimal) and the
                // weight. The weight is rounded to a whole number, so 12.5 rounds half to even to
                // 12 and shows as 12%. The weighted score is formatted to one decimal without a
                // separate rounding step.
                this.scoresGridView.Rows.Add(scr,
                                     PatchTypeToString(scr.patchType, process, spots),
                                     MetricTypeToString(scr.metricType),
                                     measValueStr,
                                     metricValueStr,
                                     Math.Round(scr.score, 1).ToString("F1"),
                                     "" + Math.Round(scr.weight, 0).ToString("F0") + "%",
                                     scr.weightedScore.ToString("F1")
                                     );
            }
        }

        /// <summary>
        /// Computes a weighted total for one scan straight from the cards. Optionally, it adds a
        /// row per scored card to the given grid. Cards with a weight of zero or less get neither a
        /// row nor a share of the total, and null cards return 0.
        /// </summary>
        public static double GetTotalScore(ScoreCard[] cards, Job job, int scanIndex, DataGridView scoresGridView, bool isNew = false)
        {
            double totalScore = 0.0;

            if (cards != null)
            {
                for (int i = 0; i < cards.Length; i++)
                {
                    double weight = FindScoreWeight(cards[i], job);
                    if (weight > 0)
                    {
                        // The measured value and the metric value are the same number here. With
                        // isNew set, every score is 0, so the rows still appear but the total is
                        // 0.
                        double metricVal = CalcMetricValue(cards[i], job, scanIndex);
                        double measVal = metricVal;
                        double scoreVal = isNew ? 0.0 : MetricToScoreValue(cards[i], measVal);
                        // The weight is a percentage. For example, a weight of 20 and a score of
                        // 85 give 0.01 × 20 × 85 = 17.0. Rounding each share before adding makes
                        // the total the exact sum of the weighted scores shown in the rows.
                        double weightedScore = Math.Round(0.01 * weight * scoreVal, 1);

                        if (scoresGridView != null)
                        {
                            // These rows have seven cells: the card, patch text, metric text,
                            // measured value, score, weight and weighted score. Solids use the
                            // plain Solids text here because no process or spot flags are passed.
                            scoresGridView.Rows.Add(cards[i],
                                                    PatchTypeToString((PatchType)cards[i].PatchType),
                                                    MetricTypeToString((MetricType)cards[i].MetricType),
                                                    Math.Round(measVal, 2).ToString("F2"),
                                                    Math.Round(scoreVal, 1).ToString("F1"),
                                                    (Math.Round(weight, 0)).ToString("F0") + "%",
                                                    (weightedScore).ToString("F1")
                                                    );
                        }

                        totalScore += weightedScore;
                    }
                }            
            }

            return totalScore;
        }

        /// <summary>
        /// Returns the job's weight for a card only when the job allows that patch and metric pair,
        /// and 0 otherwise. GetTotalScore skips cards whose weight is 0.
        /// </summary>
        public static double FindScoreWeight(ScoreCard card, Job job)
        {
            double weight = 0.0;

            switch ((PatchType)card.PatchType)
            {
                case PatchType.PATCH_TYPE_SOLIDS:
                    // For solids, only the process and spot variants of dE and dD can carry a
                    // weight. The generic METRIC_DE and METRIC_DD return 0.
                    if (card.MetricType == (int)MetricType.METRIC_SPOT_DE && job.AllowSpotSolidsDE) weight = job.ScoreWeights.Spot_DeltaE_Solids;
                    else if (card.MetricType == (int)MetricType.METRIC_PROCESS_DE && job.AllowProcessSolidsDE) weight = job.ScoreWeights.Process_DeltaE_Solids;
                    else if (card.MetricType == (int)MetricType.METRIC_SPOT_DD && job.AllowSpotSolidsDD) weight = job.ScoreWeights.Spot_DeltaD_Solids;
                    else if (card.MetricType == (int)MetricType.METRIC_PROCESS_DD && job.AllowProcessSolidsDD) weight = job.ScoreWeights.Process_DeltaD_Solids;
                    break;
                case PatchType.PATCH_TYPE_TINTS:
                    // If TVI is allowed, all three TVI bands and mid-tone spread are weighted. If
                    // only mid-tone spread is allowed, just that metric is weighted.
                    if (job.AllowTintsTVI)
                    {
                        if (card.MetricType == (int)MetricType.METRIC_DTVI25) weight = job.ScoreWeights.TVI25_Tints;
                        else if (card.MetricType == (int)MetricType.METRIC_DTVI50) weight = job.ScoreWeights.TVI50_Tints;
                        else if (card.MetricType == (int)MetricType.METRIC_DTVI75) weight = job.ScoreWeights.TVI75_Tints;
                        else if (card.MetricType == (int)MetricType.METRIC_MTS) weight = job.ScoreWeights.MidToneSpread_Tints;
                    }
                    else if(job.AllowTintsMTS && !job.AllowTintsTVI)
                    {
                        if (card.MetricType == (int)MetricType.METRIC_MTS) weight = job.ScoreWeights.MidToneSpread_Tints;
                    }

                    break;
                case PatchType.PATCH_TYPE_OVERPRINTS:
                    if (card.MetricType == (int)MetricType.METRIC_DE && job.AllowOverprintsDE) weight = job.ScoreWeights.DeltaE_Overprints;
                    else if (card.MetricType == (int)MetricType.METRIC_DTRAP && job.AllowOverprintsTrap) weight = job.ScoreWeights.TrapPercent_Overprints;
                    break;
                case PatchType.PATCH_TYPE_GRAYBAL:
                    // All four gray-balance metrics depend on the one AllowGrayBalanceDE setting,
                    // but each has its own weight.
                    if (card.MetricType == (int)MetricType.METRIC_GB_DE_25CMY && job.AllowGrayBalanceDE) weight = job.ScoreWeights.GB_DE_25CMY;
                    else if (card.MetricType == (int)MetricType.METRIC_GB_DE_50CMY && job.AllowGrayBalanceDE) weight = job.ScoreWeights.GB_DE_50CMY;
                    else if (card.MetricType == (int)MetricType.METRIC_GB_DE_75CMY && job.AllowGrayBalanceDE) weight = job.ScoreWeights.GB_DE_75CMY;
                    else if (card.MetricType == (int)MetricType.METRIC_GB_DE_100CMY && job.AllowGrayBalanceDE) weight = job.ScoreWeights.GB_DE_100CMY;
                    break;
                case PatchType.PATCH_TYPE_G7:
                    // G7 weights apply only when AllowG7DLCh is set. It covers all six average and
                    // maximum metrics.
                    if (job.AllowG7DLCh)
                    {
                        if (card.MetricType == (int)MetricType.METRIC_AVG_CMY_DCH) weight = job.ScoreWeights.Avg_CMY_deltaCh_G7;
                        else if (card.MetricType == (int)MetricType.METRIC_AVG_CMY_DL) weight = job.ScoreWeights.Avg_CMY_deltaL_G7;
                        else if (card.MetricType == (int)MetricType.METRIC_AVG_K_DL) weight = job.ScoreWeights.Avg_K_deltaL_G7;
                        else if (card.MetricType == (int)MetricType.METRIC_MAX_CMY_DCH) weight = job.ScoreWeights.Max_CMY_deltaCh_G7;
                        else if (card.MetricType == (int)MetricType.METRIC_MAX_CMY_DL) weight = job.ScoreWeights.Max_CMY_deltaL_G7;
                        else if (card.MetricType == (int)MetricType.METRIC_MAX_K_DL) weight = job.ScoreWeights.Max_K_deltaL_G7;
                    }
                    break;
                case PatchType.PATCH_TYPE_SUBSTRATE:
                    // Substrate is weighted only for the generic METRIC_DE metric.
                    if (card.MetricType == (int)MetricType.METRIC_DE && job.AllowSubstrateDE) weight = job.ScoreWeights.DeltaE_Substrates;
                    break;
                default:
                    break;
            }

            return weight;
        }

        /// <summary>
        /// Maps a metric value linearly onto the card's score range. The value is first clamped
        /// between the card's best and worst values. The mapping works whichever direction each
        /// range runs. If the best and worst metric values are equal, the divisor is zero, and with
        /// doubles the result is NaN rather than an exception.
        /// </summary>
        public static double MetricToScoreValue(ScoreCard card, double metricVal)
        {
            double normalizedValue = 0.0;

            double minMetricValue = Math.Min(card.WorstMetricValue, card.BestMetricValue);
            double maxMetricValue = Math.Max(card.WorstMetricValue, card.BestMetricValue);
            double minMetricScore = Math.Min(card.WorstScoreValue, card.BestScoreValue);
            double maxMetricScore = Math.Max(card.WorstScoreValue, card.BestScoreValue);

            // Clamping keeps the score within the card's score range. For example, with metric
            // values from 0 to 5, a value of 7 is treated as 5.
            metricVal = Math.Max(Math.Min(metricVal, maxMetricValue), minMetricValue);

            // Find normalization.
            normalizedValue = (metricVal - minMetricValue) / (maxMetricValue - minMetricValue);

            // Reverse if necessary (<= limit is better).
            if (card.BestMetricValue < card.WorstMetricValue)
                normalizedValue = 1.0 - normalizedValue;

            // Calculate score.
            double score = 0.0;
            // For example, take best 0, worst 5, best score 100, worst score 0 and a metric of 2.
            // The normalised value is 0.4, reversing it gives 0.6, and the score is 0 + 0.6 × 100
            // = 60. When the best score is below the worst score, the same fraction is subtracted
            // from the worst score instead.
            if (card.BestScoreValue > card.WorstScoreValue)
                score = card.WorstScoreValue + normalizedValue * Math.Abs(card.BestScoreValue - card.WorstScoreValue);
            else
                score = card.WorstScoreValue - normalizedValue * Math.Abs(card.BestScoreValue - card.WorstScoreValue);
            return score;
        }

        /// <summary>
        /// Picks the calculation for a card's patch and metric type on one scan. It returns -1 for
        /// a scan index outside the job's scans, an unknown patch type, or a tint or G7 metric that
        /// none of the branches handles.
        /// </summary>
        public static double CalcMetricValue(ScoreCard card, Job job, int scanIndex)
        {
            double metricVal = -1.0;

            if (scanIndex < 0 || scanIndex >= job.ScanCount) return metricVal;

            switch ((PatchType)card.PatchType)
            {
                case PatchType.PATCH_TYPE_SOLIDS:
                    // Any dE variant on solids uses the delta E average. Every other solids metric
                    // falls through to the density average.
                    if (card.MetricType == (int)MetricType.METRIC_DE || card.MetricType == (int)MetricType.METRIC_PROCESS_DE || card.MetricType == (int)MetricType.METRIC_SPOT_DE) metricVal = CalcDeltaEForSolids(job, scanIndex);
                    else metricVal = CalcDeltaDForSolids(job, scanIndex);
                    break;
                case PatchType.PATCH_TYPE_TINTS:
                    if (card.MetricType == (int)MetricType.METRIC_DTVI25) metricVal = CalcDeltaTVI25ForTints(job, scanIndex);
                    else if (card.MetricType == (int)MetricType.METRIC_DTVI50) metricVal = CalcDeltaTVI50ForTints(job, scanIndex);
                    else if (card.MetricType == (int)MetricType.METRIC_DTVI75) metricVal = CalcDeltaTVI75ForTints(job, scanIndex);
                    else if (card.MetricType == (int)MetricType.METRIC_MTS)
                    {
                        // Mid-tone spread is computed on an object built by
                        // ObjectConverter.NewJobToOldJob instead of on the job itself.
                        var oldJob = ObjectConverter.NewJobToOldJob(job);
                        metricVal = telraLor.JobUtils.calcMidToneSpread(oldJob, scanIndex);
                    }
                    break;
                case PatchType.PATCH_TYPE_OVERPRINTS:
                    if (card.MetricType == (int)MetricType.METRIC_DE) metricVal = CalcDeltaEForOverprints(job, scanIndex);
                    else metricVal = CalcDeltaTrapForOverprints(job, scanIndex);
                    break;
                case PatchType.PATCH_TYPE_GRAYBAL:
                    // All four gray-balance metrics get the same value: the average delta E over
                    // every gray-balance standard, whatever dot level the card names.
                    metricVal = CalcDeltaEForGrayBalance(job, scanIndex);
                    break;
                case PatchType.PATCH_TYPE_G7:
                    // Each G7 branch runs the complete weighted-delta calculation and keeps just
                    // one of its outputs.
                    if (card.MetricType == (int)MetricType.METRIC_AVG_CMY_DCH)
                    {
                        double avg_CMY_deltaCh;
                        double avg_CMY_deltaL;
                        double max_CMY_deltaCh;
                        double max_CMY_deltaL;
                        CalcCMYWeightedDeltasForG7(job, scanIndex, out avg_CMY_deltaCh, out avg_CMY_deltaL, out max_CMY_deltaCh, out max_CMY_deltaL);
                        metricVal = avg_CMY_deltaCh;
                    }
                    else if (card.MetricType == (int)MetricType.METRIC_AVG_CMY_DL)
                    {
                        double avg_CMY_deltaCh;
                        double avg_CMY_deltaL;
                        double max_CMY_deltaCh;
                        double max_CMY_deltaL;
                        CalcCMYWeightedDeltasForG7(job, scanIndex, out avg_CMY_deltaCh, out avg_CMY_deltaL, out max_CMY_deltaCh, out max_CMY_deltaL);
                        metricVal = avg_CMY_deltaL;
                    }
                    else if (card.MetricType == (int)MetricType.METRIC_AVG_K_DL)
                    {
                        double avg_K_deltaL;
                        double max_K_deltaL;
                        CalcKWeightedDeltasForG7(job, scanIndex, out avg_K_deltaL, out max_K_deltaL);
                        metricVal = avg_K_deltaL;
                    }
                    else if (card.MetricType == (int)MetricType.METRIC_MAX_CMY_DCH)
                    {
                        double avg_CMY_deltaCh;
                        double avg_CMY_deltaL;
                        double max_CMY_deltaCh;
                        double max_CMY_deltaL;
                        CalcCMYWeightedDeltasForG7(job, scanIndex, out avg_CMY_deltaCh, out avg_CMY_deltaL, out max_CMY_deltaCh, out max_CMY_deltaL);
                        metricVal = max_CMY_deltaCh;
                    }
                    else if (card.MetricType == (int)MetricType.METRIC_MAX_CMY_DL)
                    {
                        double avg_CMY_deltaCh;
                        double avg_CMY_deltaL;
                        double max_CMY_deltaCh;
                        double max_CMY_deltaL;
                        CalcCMYWeightedDeltasForG7(job, scanIndex, out avg_CMY_deltaCh, out avg_CMY_deltaL, out max_CMY_deltaCh, out max_CMY_deltaL);
                        metricVal = max_CMY_deltaL;
                    }
                    else if (card.MetricType == (int)MetricType.METRIC_MAX_K_DL)
                    {
                        double avg_K_deltaL;
                        double max_K_deltaL;
                        CalcKWeightedDeltasForG7(job, scanIndex, out avg_K_deltaL, out max_K_deltaL);
                        metricVal = max_K_deltaL;
                    }
                    break;
                case PatchType.PATCH_TYPE_SUBSTRATE:
                    metricVal = CalcDeltaEForSubstrate(job, scanIndex);
                    break;
                default:
                    break;
            }

            return metricVal;
        }
        
        /// <summary>
        /// Averages delta E over the solid standards that have a measured colour in the scan. The
        /// standard's Lab is passed first, then the measured Lab. A sum is divided only when more
        /// than one standard counted, so one standard returns its own value and none returns 0.0.
        /// </summary>
        public static double CalcDeltaEForSolids(Job job, int scanIndex)
        {
            double deltaE = 0.0;
            int numStandards = 0;

            foreach (ColorObject std in job.GetStandards())
            {
                if (std.IsSolid)
                {
                    // Each standard uses the spot or the process formula depending on its own
                    // kind. The LCH factors are requested for CIE2000 whichever formula is chosen.
                    DeltaEFormulaType deltaEFormula = std.IsSpot() ? job.GetSpotDeltaEFormula() : job.GetProcessDeltaEFormula();
                    double[] deltaEFormulaLCH_Factors = std.IsSpot() ? job.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000) : job.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000); 

                    ColorObject meas = job.FindMeasuredColorForStandard(std, scanIndex);
                    if (meas != null)
                    {
                        double[] lab1 = meas.GetLab();
                        double[] lab2 = std.GetLab();
                        deltaE += ColorLib.DeltaE(lab2, lab1, deltaEFormula, deltaEFormulaLCH_Factors);
                        numStandards++;
                    }
                }
            }

            if (numStandards > 1)
                deltaE /= (double)numStandards;

            return deltaE;
        }

        /// <summary>
        /// Averages the absolute density difference over the solid standards that have a measured
        /// colour. For example, measured 1.45 against a standard of 1.40 and measured 1.30 against
        /// 1.38 give (0.05 + 0.08) / 2 = 0.065.
        /// </summary>
        public static double CalcDeltaDForSolids(Job job, int scanIndex)
        {
            double deltaD = 0.0;
            int numStandards = 0;

            foreach (ColorObject std in job.GetStandards())
            {
                if (std.IsSolid)
                {
                    ColorObject meas = job.FindMeasuredColorForStandard(std, scanIndex);
                    if (meas != null)
                    {
                        // Spot solids use the job's spot density filter and all other solids use
                        // the process filter. The same filter is applied to both the measured and
                        // the standard colour.
                        FilterType densFilter = std.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
                        double meas_D = meas.GetDensity(densFilter);
                        double std_D = std.GetDensity(densFilter);
                        deltaD += Math.Abs(meas_D - std_D);
                        numStandards++;
                    }
                }
            }

            if (numStandards > 1)
                deltaD /= (double)numStandards;

            return deltaD;
        }

        /// <summary>
        /// The three bands are 0 to 29, 30 to 60 and 61 to 100 percent, inclusive. A dot percent
        /// between bands, such as 29.5, falls into none of them.
        /// </summary>
        public static double CalcDeltaTVI25ForTints(Job job, int scanIndex)
        {
            return CalcDeltaTVIForTints(job, scanIndex, 0, 29);
        }

        public static double CalcDeltaTVI50ForTints(Job job, int scanIndex)
        {
            return CalcDeltaTVIForTints(job, scanIndex, 30, 60);
        }

        public static double CalcDeltaTVI75ForTints(Job job, int scanIndex)
        {
            return CalcDeltaTVIForTints(job, scanIndex, 61, 100);
        }

        /// <summary>
        /// Averages the absolute TVI error over the tint patches in the colour bar whose dot
        /// percent lies in the range. The error is the measured TVI or SCTV minus the value the
        /// standard solid's TVI curve gives at that dot. A patch is skipped when any needed
        /// measurement, standard or curve is missing, and no patches gives 0.0.
        /// </summary>
        public static double CalcDeltaTVIForTints(Job job, int scanIndex, double fromDotPercent, double toDotPercent)
        {
            double deltaTVI = 0.0;
            int numTints = 0;

            foreach (Patch patch in job.ColorBar.Patches)
            {
                if (patch.PatchType == PatchType.PATCH_TYPE_TINTS)
                {
                    // The loop runs over patches, not distinct tints, so two patches with the same
                    // colour type and dot percent add the same averaged difference twice.
                    double dotPct = patch.ColorObject.GetDotPercent();

                    if (dotPct >= fromDotPercent && dotPct <= toDotPercent)
                    {
                        ColorObject meas = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, patch.ColorObject.GetColorType(), dotPct);
                        
                        if (meas != null)
                        {
                            FilterType densFilter = patch.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
                            // The substrate lookup uses the same spot or process filter as the
                            // patch.
                            ColorObject substrate = job.FindMeasuredColorForSubstrate(scanIndex, densFilter);
                            
                            if (substrate == null)
                                continue;

                            // Needs the measured 100 percent tint of the same colour type as the
                            // solid reference for the TVI formulas.
                            ColorObject fullTint = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, patch.ColorObject.GetColorType(), 100);

                            if (fullTint != null)
                            {
                                // Calc measured TVI or SCTV.
                                double measTVI = 0.0;
                                SpotColorToneValueType sctvType = patch.IsSpot() ? job.SpotColorToneValue : job.ProcessColorToneValue;
                                // The job's spot or process tone-value setting chooses between the
                                // SCTV and TVI calculations for this patch.
                                if (sctvType == SpotColorToneValueType.SCTV_ISO_20654)
                                    measTVI = job.CalcSCTV(substrate, fullTint, meas, dotPct);
                                else
                                    measTVI = job.CalcTVI(substrate, fullTint, meas, dotPct);

                                // Find standard TVI value.
                                ColorObject stdFullTint = job.FindStandardByColorTypeAndDotPercent(patch.ColorObject.GetColorType(), 100);

                                if (stdFullTint != null)
                                {
                                    ColorTVI stdFullTintTVI = stdFullTint.GetTVI();

                                    if (stdFullTintTVI != null)
                                    {
                                        double stdTVI = stdFullTintTVI.FindTVIForDotPercent(dotPct);
                                        double dTVI = measTVI - stdTVI;
                                        deltaTVI += Math.Abs(dTVI);
                                        numTints++;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (numTints > 1)
                deltaTVI /= (double)numTints;

            return deltaTVI;
        }

        /// <summary>
        /// Averages delta E over the overprint standards that have a measured colour. It always
        /// uses the process formula, with the LCH factors requested for CIE2000.
        /// </summary>
        public static double CalcDeltaEForOverprints(Job job, int scanIndex)
        {
            double deltaE = 0.0;
            int numStandards = 0;
            DeltaEFormulaType deltaEFormula = job.GetProcessDeltaEFormula();
            double[] deltaEFormulaLCH_Factors = job.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);

            foreach (ColorObject std in job.GetStandards())
            {
                if (std.IsOverprint)
                {
                    ColorObject meas = job.FindMeasuredColorForStandard(std, scanIndex);
                    if (meas != null)
                    {
                        double[] lab1 = meas.GetLab();
                        double[] lab2 = std.GetLab();
                        deltaE += ColorLib.DeltaE(lab2, lab1, deltaEFormula, deltaEFormulaLCH_Factors);
                        numStandards++;
                    }
                }
            }

            if (numStandards > 1)
                deltaE /= (double)numStandards;

            return deltaE;
        }

        /// <summary>
        /// Averages the absolute difference between each overprint standard's trap and the trap
        /// measured from spectral data. The measurement uses the substrate, the two measured solids
        /// and the measured overprint, all read with the process density filter.
        /// </summary>
        public static double CalcDeltaTrapForOverprints(Job job, int scanIndex)
        {
            double deltaTrap = 0.0;
            int numStandards = 0;

            ColorObject measSubstrate = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter);
            
            foreach (ColorObject std in job.GetStandards())
            {
                if (std.IsOverprint)
                {
                    ColorObject measOverprint = job.FindMeasuredColorForStandard(std, scanIndex);
                    if (measOverprint != null)
                    {
                        double trap = std.GetTrap();                        
                        ColorObject solid1 = null;
                        ColorObject solid2 = null;

                        // Only CM, CY and MY overprints get their two solids. Any other overprint
                        // colour type leaves both null and is skipped below, as is every overprint
                        // when the scan has no substrate.
                        if (std.GetColorType() == ColorCMYKPlusN.ColorType.CM)
                        {
                            ColorObject stdC = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.C, 100);
                            solid1 = job.FindMeasuredColorForStandard(stdC, scanIndex);
                            
                            ColorObject stdM = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.M, 100);
                            solid2 = job.FindMeasuredColorForStandard(stdM, scanIndex);
                        }
                        else if (std.GetColorType() == ColorCMYKPlusN.ColorType.CY)
                        {
                            ColorObject stdC = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.C, 100);
                            solid1 = job.FindMeasuredColorForStandard(stdC, scanIndex);

                            ColorObject stdY = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.Y, 100);
                            solid2 = job.FindMeasuredColorForStandard(stdY, scanIndex);
                        }
                        else if (std.GetColorType() == ColorCMYKPlusN.ColorType.MY)
                        {
                            ColorObject stdM = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.M, 100);
                            solid1 = job.FindMeasuredColorForStandard(stdM, scanIndex);

                            ColorObject stdY = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.Y, 100);
                            solid2 = job.FindMeasuredColorForStandard(stdY, scanIndex);
                        }

                        if (measSubstrate != null && solid1 != null && solid2 != null)
                        {
                            double measTrap = ColorLib.CalcTrapPercent(measSubstrate.GetRef31(), solid1.GetRef31(), solid2.GetRef31(), measOverprint.GetRef31(), job.DensityFilter);
                            double dTrap = Math.Abs(measTrap - trap);
                            deltaTrap += dTrap;
                            numStandards++;
                        }
                    }
                }
            }

            if (numStandards > 1)
                deltaTrap /= (double)numStandards;

            return deltaTrap;
        }

        /// <summary>
        /// Averages delta E over the gray-balance standards that have a measured colour, using the
        /// job's G7 formula and its LCH factors requested for CIE2000.
        /// </summary>
        public static double CalcDeltaEForGrayBalance(Job job, int scanIndex)
        {
            double deltaE = 0.0;
            int numStandards = 0;
            DeltaEFormulaType grayBalanceDeltaEFormula = job.GetG7DeltaEFormula();
            double[] grayBalanceDeltaEFormulaLCH_Factors = job.GetG7DeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);

            foreach (ColorObject std in job.GetStandards())
            {
                if (std.IsGrayBalance)
                {
                    ColorObject meas = job.FindMeasuredColorForStandard(std, scanIndex);
                    if (meas != null)
                    {
                        double[] lab1 = meas.GetLab();
                        double[] lab2 = std.GetLab();
                        deltaE += ColorLib.DeltaE(lab2, lab1, grayBalanceDeltaEFormula, grayBalanceDeltaEFormulaLCH_Factors);
                        numStandards++;
                    }
                }
            }

            if (numStandards > 1)
                deltaE /= (double)numStandards;

            return deltaE;
        }

        /// <summary>
        /// Compares the one substrate standard with the substrate measured using the process
        /// density filter. The count is never more than 1, so the division never runs. A missing
        /// standard or measurement returns 0.0.
        /// </summary>
        public static double CalcDeltaEForSubstrate(Job job, int scanIndex)
        {
            double deltaE = 0.0;
            int numStandards = 0;

            ColorObject stdSubstrate = job.FindStandardForSubstrate();

            if (stdSubstrate != null)
            {
                ColorObject measSubstrate = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter);
                
                if (measSubstrate != null)
                {
                    double[] lab1 = measSubstrate.GetLab();
                    double[] lab2 = stdSubstrate.GetLab();
                    deltaE += ColorLib.DeltaE(lab2, lab1, job.GetProcessDeltaEFormula(), job.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000));
                    numStandards++;
                }
            }

            if (numStandards > 1)
                deltaE /= (double)numStandards;

            return deltaE;
        }

        /// <summary>
        /// Over the gray-balance standards that have both a measurement and a CMYK value, this
        /// returns the average and the maximum of the weighted chroma delta and the weighted
        /// lightness delta. The maximums come from the raw weighted values. The averages are
        /// divided only when more than one standard counted, and with none every output is 0.
        /// </summary>
        public static void CalcCMYWeightedDeltasForG7(Job job, int scanIndex, out double avg_wdCh, out double avg_wdL, out double max_wdCh, out double max_wdL)
        {
            avg_wdCh = 0.0;
            avg_wdL = 0.0;
            max_wdCh = 0.0;
            max_wdL = 0.0;
            int numStandards = 0;

            foreach (ColorObject std in job.GetStandards())
            {
                if (std.IsGrayBalance)
                {
                    ColorObject meas = job.FindMeasuredColorForStandard(std, scanIndex);
                    if (meas != null)
                    {
                        ColorValue colVal = std.GetColorValueByType(ColorValueType.CMYKPlusN);
                        
                        if (colVal != null)
                        {
                            // The standard's cyan percentage sets the weight used below.
                            double c = colVal.ColorCMYKPlusN.Cyan;
                            double[] measLCH = meas.GetLabch();
                            double[] stdLCH = std.GetLabch();
                            
                            // The chroma delta is the distance between elements 1 and 2 of the
                            // measured and standard Labch arrays.
                            double deltaCh = Math.Sqrt((measLCH[1] - stdLCH[1]) * (measLCH[1] - stdLCH[1]) + (measLCH[2] - stdLCH[2]) * (measLCH[2] - stdLCH[2]));
                            // The factor is 1 up to 50 percent cyan, then falls linearly to 0.25
                            // at 100. For example, 75 percent gives 1 − 0.25 × 0.75 = 0.625.
                            double wdCh = deltaCh * (1.0 - Math.Max(0.0, (c - 50.0) / 50.0 * 0.75));
                            
                            avg_wdCh += wdCh;
                            max_wdCh = Math.Max(max_wdCh, wdCh);
                            
                            // The square root of a square is the absolute difference of element 0.
                            double deltaL = Math.Sqrt((measLCH[0] - stdLCH[0]) * (measLCH[0] - stdLCH[0]));
                            double wdL = deltaL * (1.0 - Math.Max(0.0, (c - 50.0) / 50.0 * 0.75));
                            
                            avg_wdL += wdL;
                            max_wdL = Math.Max(max_wdL, wdL);
                            numStandards++;
                        }
                    }
                }
            }
            
            if (numStandards > 1)
            {
                avg_wdCh /= numStandards;
                avg_wdL /= numStandards;
            }
        }
       
        /// <summary>
        /// Like the CMY version, but over the black tint patches at exactly 25, 50 or 75 percent.
        /// It compares the averaged measurement with the black standard at the same dot percent,
        /// using Lab element 0.
        /// </summary>
        public static void CalcKWeightedDeltasForG7(Job job, int scanIndex, out double avg_wdL, out double max_wdL)
        {
            avg_wdL = 0.0;
            max_wdL = 0.0;            
            int numStandards = 0;

            foreach (Patch patch in job.ColorBar.Patches)
            {
                if (patch.PatchType == PatchType.PATCH_TYPE_TINTS)
                {
                    if (patch.ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.K)
                    {
                        double dotPct = patch.ColorObject.GetDotPercent();

                        if (dotPct == 25 || dotPct == 50 || dotPct == 75)
                        {
                            ColorObject meas = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, patch.ColorObject.GetColorType(), dotPct);
                            ColorObject std = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, dotPct);

                            if (meas != null && std != null)
                            {
                                double[] measLab = meas.GetLab();
                                double[] stdLab = std.GetLab();

                                double deltaL = Math.Sqrt((measLab[0] - stdLab[0]) * (measLab[0] - stdLab[0]));
                                double c = dotPct;
                                // The dot percent takes the place of cyan in the weight: 25 and 50
                                // percent weigh 1, and 75 percent weighs 0.625.
                                double wdL = deltaL * (1.0 - Math.Max(0.0, (c - 50.0) / 50.0 * 0.75));

                                avg_wdL += wdL;
                                max_wdL = Math.Max(max_wdL, wdL);
                                numStandards++;
                            }
                        }
                    }
                }
            }

            if (numStandards > 1)
            {
                avg_wdL /= numStandards;
            }
        }

        /// <summary>
        /// Reads the result from the visible state instead of recomputing it. A visible
        /// noDataLabel, left by ClearData or by an early return in LoadData, means no status.
        /// Otherwise the green or red colour that LoadData gave the overall score decides pass or
        /// fail.
        /// </summary>
        public TriStatus CalcStatus()
        {
            if (this.noDataLabel.Visible)
                return TriStatus.none;

            if (this.overallScore.ForeColor == Color.Green)
                return TriStatus.pass;
            else
                return TriStatus.fail;
        }
    }
}
