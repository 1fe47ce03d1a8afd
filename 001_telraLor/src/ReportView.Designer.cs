using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;
using Job = Zalterix.Object.Job;

namespace telraLor
{
    /// <summary>
    /// The report's fixed parts: the information blocks at the top (logo, general, more and
    /// measurement information, ColorDrive information, colour bar, scan notes), the summary
    /// tables, and the fields the report sections keep between loads. LoadReport lays out the
    /// report for a template, a job and the chosen scans.
    /// </summary>
    partial class ReportView
    {
        /// <summary>
        /// Vertical space between two blocks of the report.
        /// </summary>
        private const int V_SPACE = 12;

        /// <summary>
        /// Width of the report's blocks. The report is laid out at three times screen scale, as
        /// its tables and graphs are in Report view (28 pt type, triple widths), so that PrintPage
        /// prints it at 300 dpi across the page's 7.5 in (2250 px).
        /// </summary>
        private const int REPORT_WIDTH = 2250;

        /// <summary>
        /// Type of the report's titles and information tables, as in the report's tables.
        /// </summary>
        private const float REPORT_FONT_SIZE = 28F;

        /// <summary>
        /// Result texts of the summary; RESULT_NA marks a result that was not computed.
        /// </summary>
        private static string RESULT_PASS = StringConstants.Pass;
        private static string RESULT_FAIL = StringConstants.Fail;

        /// <summary>
        /// Background of a summary cell whose check does not apply to the row.
        /// </summary>
        private static readonly Color INVALID_CELL_COLOR = Color.FromArgb(230, 230, 230);

        private System.ComponentModel.IContainer components = null;

        private ChromaDatabase m_dbase;
        private Job m_job;
        private ReportTemplate m_reportTemplate;
        private int[] m_scanIndexes = new int[0];

        private List<Rectangle> m_prnGraphRectangles = new List<Rectangle>();
        private List<Rectangle> m_prnScaledGraphRects = new List<Rectangle>();
        private List<Rectangle> m_solidsCurvesPrintRects = new List<Rectangle>();
        private Rectangle m_prnPageRect;
        private int m_prnPageIndex;

        private Label logoLabel;
        private Label genInfoTitle;
        private DataGridView genInfoTable;
        private Label moreInfoTitle;
        private DataGridView moreInfoTable;
        private Label measInfoTitle;
        private DataGridView measInfoTable;
        private Label colorDriveInfoTitle;
        private DataGridView colorDriveInfoTable;
        private Label colorBarTitle;
        private ColorBarThumbnail colorBarThumbnail1;
        private Label scannotesheader;
        private Label scannoteslabel;

        private Label solidsSummaryTitle;
        private DataGridView solidsSummaryTable;
        private Label tintsSummaryTitle;
        private DataGridView tintsSummaryTable;
        private Label overprintsSummaryTitle;
        private DataGridView overprintsSummaryTable;
        private Label graysSummaryTitle;
        private DataGridView graysSummaryTable;
        private Label g7SummaryTitle;
        private DataGridView g7SummaryTable;
        private Label substrateSummaryTitle;
        private DataGridView substrateSummaryTable;
        private Label scoreCardSummaryTitle;
        private DataGridView scoreCardSummaryTable;
        private Label colorDriveSummaryTitle;
        private DataGridView colorDriveSummaryTable;

        private Label m_colorDriveScoresTitle;
        private Label m_g7CMY100Title;
        private Label m_g7HCTitle;
        private Label m_g7HRTitle;
        private Label m_g7SCTitle;
        private Label m_g7TableTitle;
        private Label m_graysDeltaETrendTitle;
        private Label m_graysDeltaLabTitle;
        private Label m_graysTableTitle;
        private Label m_overprintsDeltaETrendTitle;
        private Label m_overprintsTableTitle;
        private Label m_scoreCardTableTitle;
        private Label m_solidsChromaHueTitle;
        private Label m_solidsCurvesTitle;
        private Label m_solidsDeltaDTrendTitle;
        private Label m_solidsDeltaETitle;
        private Label m_solidsDeltaETrendTitle;
        private Label m_solidsDensityTitle;
        private Label m_solidsSpiderTitle;
        private Label m_solidsTableTitle;
        private Label m_substrateDeltaATrendTitle;
        private Label m_substrateDeltaBTrendTitle;
        private Label m_substrateDeltaETrendTitle;
        private Label m_substrateDeltaLTrendTitle;
        private Label m_substrateDeltaLabTitle;
        private Label m_substrateTableTitle;
        private Label m_tintsTVICurvesTitle;
        private Label m_tintsTVITrendTitle;
        private Label m_tintsTableTitle;
        private BarCodeTable[] m_barCodeTables;
        private Label[] m_barCodeTitles;
        private TrendGraphView[] m_barCodeTrendGraphs;
        private ColorDriveScoresView m_colorDriveScoresView;
        private System.Windows.Forms.Panel m_g7CMY100Panel;
        private System.Windows.Forms.Panel m_g7HCPanel;
        private System.Windows.Forms.Panel m_g7HRPanel;
        private System.Windows.Forms.Panel m_g7SCPanel;
        private G7TablePanel m_g7TablePanel;
        private TrendGraphView m_graysDeltaETrendGraph;
        private DeltaLabGraphView m_graysDeltaLabGraph;
        private GraysTablePanel m_graysTablePanel;
        private TrendGraphView m_overprintsDeltaETrendGraph;
        private OverprintsTablePanel m_overprintsTablePanel;
        private Bitmap m_prnReportImage;
        private ScoreCardView m_scoreCardTablePanel;
        private ChromaHueView m_solidsChromaHueGraph;
        private Panel m_solidsCurvesPanel;
        private TrendGraphView m_solidsDeltaDTrendGraph;
        private DeltaEGraphView m_solidsDeltaEGraph;
        private TrendGraphView m_solidsDeltaETrendGraph;
        private DensityGraphView m_solidsDensityGraph;
        private SpiderGamutView m_solidsSpiderGraph;
        private Panel m_solidsSpiderGraphPanel;
        private SolidsTablePanel m_solidsTablePanel;
        private TrendGraphView m_substrateDeltaATrendGraph;
        private TrendGraphView m_substrateDeltaBTrendGraph;
        private TrendGraphView m_substrateDeltaETrendGraph;
        private TrendGraphView m_substrateDeltaLTrendGraph;
        private DeltaLabGraphView m_substrateDeltaLabGraph;
        private SubstrateTablePanel m_substrateTablePanel;
        private SummaryData[] m_summary;
        private DotGainCurvesView m_tintsTVICurvesGraph;
        private DotGainTrendView m_tintsTVITrendGraph;
        private TintsTablePanel m_tintsTablePanel;

        public ReportView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lays out the report of the job for the template and the chosen scans (the last one is the
        /// scan the single-scan sections show).
        /// </summary>
        public void LoadReport(ReportTemplate template, ChromaDatabase dbase, Job job, int[] scanIndexes, int[] barCodeScanIndexes, WaitDlg waitDlg = null)
        {
            if (template == null || job == null) return;
            m_reportTemplate = template;
            loadScans(dbase, job, scanIndexes ?? new int[0], barCodeScanIndexes ?? new int[0], waitDlg);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            int width = REPORT_WIDTH;
            this.logoLabel = new Label { AutoSize = false, Location = new Point(10, 10), Size = new Size(width, 60), Visible = false };
            this.genInfoTitle = createTitle("General");
            this.genInfoTable = createTable(width, new[] { "", "" }, new bool[2]);
            this.moreInfoTitle = createTitle("More");
            this.moreInfoTable = createTable(width, new[] { "", "" }, new bool[2]);
            this.measInfoTitle = createTitle(MasterLocalizationList.Measurement);
            this.measInfoTable = createTable(width, new[] { "", "" }, new bool[2]);
            this.colorDriveInfoTitle = createTitle("ColorDrive");
            this.colorDriveInfoTable = createTable(width, new[] { "", "" }, new bool[2]);
            this.colorBarTitle = createTitle(MasterLocalizationList.OpenColorBar);
            this.colorBarThumbnail1 = new ColorBarThumbnail { Width = width, Height = 120, BackColor = Color.White, Visible = false };
            this.colorBarThumbnail1.SetMaxPatchSize(48, 48);
            this.scannotesheader = createTitle(MasterLocalizationList.NotesForScan);
            this.scannoteslabel = new Label { AutoSize = false, Width = width, Height = 120, Left = 10, Font = new Font("Segoe UI", REPORT_FONT_SIZE), Visible = false };

            string name = MasterLocalizationList.ColorName;
            this.solidsSummaryTitle = createTitle(StringConstants.Solids);
            this.solidsSummaryTable = createTable(width / 2, new[] { name, "", "∆E", "∆D" }, new[] { false, false, true, true });
            this.tintsSummaryTitle = createTitle(StringConstants.Tints);
            this.tintsSummaryTable = createTable(width / 2, new[] { name, "", StringConstants.TVI }, new[] { false, false, true });
            this.overprintsSummaryTitle = createTitle(StringConstants.Overprints);
            this.overprintsSummaryTable = createTable(width / 2, new[] { name, "", "∆E", "Trap" }, new[] { false, false, true, true });
            this.graysSummaryTitle = createTitle(StringConstants.GrayBalance);
            this.graysSummaryTable = createTable(width / 2, new[] { name, "", "∆E" }, new[] { false, false, true });
            this.g7SummaryTitle = createTitle("G7");
            this.g7SummaryTable = createTable(width / 2, new[] { name, "" }, new[] { false, true });
            this.substrateSummaryTitle = createTitle(StringConstants.Substrate);
            this.substrateSummaryTable = createTable(width / 2, new[] { name, "", "∆E" }, new[] { false, false, true });
            this.scoreCardSummaryTitle = createTitle(StringConstants.ScoreCard);
            this.scoreCardSummaryTable = createTable(width / 2, new[] { name, "" }, new[] { false, true });
            this.colorDriveSummaryTitle = createTitle("ColorDrive");
            this.colorDriveSummaryTable = createTable(width / 2, new[] { name, "" }, new bool[2]);

            foreach (DataGridView table in new[] { solidsSummaryTable, tintsSummaryTable, overprintsSummaryTable, graysSummaryTable, substrateSummaryTable })
            {
                // The second column is the colour swatch, painted through the cell's back colour.
                table.Columns[1].Width = 120;
            }

            this.Controls.AddRange(new Control[] {
                logoLabel, genInfoTitle, genInfoTable, moreInfoTitle, moreInfoTable, measInfoTitle, measInfoTable,
                colorDriveInfoTitle, colorDriveInfoTable, colorBarTitle, colorBarThumbnail1, scannotesheader, scannoteslabel,
                solidsSummaryTitle, solidsSummaryTable, tintsSummaryTitle, tintsSummaryTable, overprintsSummaryTitle, overprintsSummaryTable,
                graysSummaryTitle, graysSummaryTable, g7SummaryTitle, g7SummaryTable, substrateSummaryTitle, substrateSummaryTable,
                scoreCardSummaryTitle, scoreCardSummaryTable, colorDriveSummaryTitle, colorDriveSummaryTable });
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Font = new Font("Segoe UI", 9F);
            this.ForeColor = Color.FromArgb(28, 28, 28);
            this.Name = "ReportView";
            this.Size = new Size(width + 20, 800);
            this.ResumeLayout(false);
        }

        private Label createTitle(string text)
        {
            return new Label
            {
                AutoSize = false,
                Size = new Size(REPORT_WIDTH, 60),
                Left = 10,
                BackColor = Color.FromArgb(64, 64, 64),
                ForeColor = Color.White,
                Font = new Font("Segoe UI Semibold", REPORT_FONT_SIZE),
                Text = text,
                TextAlign = ContentAlignment.MiddleLeft,
                Visible = false
            };
        }

        /// <summary>
        /// A read-only table with the given headers; columns marked true show images (the result
        /// icons).
        /// </summary>
        private DataGridView createTable(int width, string[] headers, bool[] imageColumns)
        {
            var table = new DataGridView
            {
                Width = width,
                Left = 10,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                ScrollBars = ScrollBars.None,
                BackgroundColor = Color.White,
                BorderStyle = BorderStyle.None,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
                ColumnHeadersHeight = 54,
                Visible = false
            };
            table.RowTemplate.Height = 54;
            // The cells' own font: Mono's cell styles keep the font the table was made with.
            table.DefaultCellStyle.Font = table.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", REPORT_FONT_SIZE);
            table.DefaultCellStyle.SelectionBackColor = table.DefaultCellStyle.BackColor;
            table.DefaultCellStyle.SelectionForeColor = table.DefaultCellStyle.ForeColor;
            for (int i = 0; i < headers.Length; i++)
            {
                DataGridViewColumn column = imageColumns[i] ? (DataGridViewColumn)new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom } : new DataGridViewTextBoxColumn();
                column.HeaderText = headers[i];
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Width = i == 0 ? width / 2 : 180;
                // The value column of a name and value table takes the rest of its width.
                if (i == 1 && headers.Length == 2 && !imageColumns[1])
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                table.Columns.Add(column);
            }
            if (headers.Length == 2 && !imageColumns[1])
                table.ColumnHeadersVisible = false;
            return table;
        }

        private static Rectangle unionRect(Rectangle r1, Rectangle r2)
        {
            return Rectangle.Union(r1, r2);
        }

        /// <summary>
        /// The first standard of the colour type, or null.
        /// </summary>
        private static ColorObject findColorByType(ColorObject[] standards, ColorCMYKPlusN.ColorType colorType)
        {
            return standards?.FirstOrDefault(s => s != null && s.GetColorType() == colorType);
        }

        /// <summary>
        /// Places a title with its two-column table (name, value) at loc and fills the table.
        /// </summary>
        private void loadInfoTable(Label title, DataGridView table, IEnumerable<Tuple<string, string>> rows, Point loc)
        {
            title.Location = loc;
            title.Width = genInfoTitle.Width;
            table.Location = new Point(loc.X, title.Bottom);
            table.Width = title.Width;
            table.Rows.Clear();
            foreach (var row in rows)
                table.Rows.Add(row.Item1, row.Item2);
            table.Height = (table.ColumnHeadersVisible ? table.ColumnHeadersHeight : 0) + table.RowCount * table.RowTemplate.Height + 2;
        }

        /// <summary>
        /// Job name, type, user and dates, then the job fields the template lists.
        /// </summary>
        private void loadGeneralInfo(Job job, ChromaDatabase dbase, Point loc)
        {
            var rows = new List<Tuple<string, string>>
            {
                Tuple.Create(MasterLocalizationList.JobName, job.Name),
                Tuple.Create(MasterLocalizationList.LastModifiedBy, job.UserName),
                Tuple.Create("Date", job.ClientLastModified.HasValue ? job.ClientLastModified.Value.ToString("g") : job.CreateDate.ToString("g")),
                Tuple.Create(MasterLocalizationList.Scans, (job.IsSpotJob ? job.SetCount : job.ScanCount).ToString())
            };
            foreach (string item in m_reportTemplate.InfoItems ?? new string[0])
            {
                Field field = job.JobCustomFieldData?.GetAllFields()?.FirstOrDefault(f => f.FieldType != null && f.FieldType.Name == item);
                rows.Add(Tuple.Create(item, field?.Value ?? string.Empty));
            }
            loadInfoTable(genInfoTitle, genInfoTable, rows, loc);
        }

        /// <summary>
        /// The More Info items the template ticks, with the job's values: its date, user and scans,
        /// its make-ready scans' count, its OK sheet's scan number and its Press job field.
        /// </summary>
        private void loadMoreInfo(Job job, ChromaDatabase dbase, Point loc)
        {
            Scan[] scans = job.Scans ?? new Scan[0];
            var values = new[]
            {
                job.ClientLastModified.HasValue ? job.ClientLastModified.Value.ToString("g") : job.CreateDate.ToString("g"), job.UserName,
                (job.IsSpotJob ? job.SetCount : job.ScanCount).ToString(), scans.Count(s => s.IsMakeReady).ToString(),
                string.Join(", ", Enumerable.Range(0, scans.Length).Where(i => scans[i].IsOkSheet).Select(i => (i + 1).ToString())), job.FindFieldValueByName("Press")
            };
            var rows = m_reportTemplate.MoreInfoItems.Select(t => Tuple.Create(ReportTemplate.MoreInfoTypeToString(t), values[(int)t]));
            loadInfoTable(moreInfoTitle, moreInfoTable, rows, loc);
        }

        /// <summary>
        /// The measurement settings of the job: condition, illuminant, observer and filters.
        /// </summary>
        private void loadMeasInfo(Job job, ChromaDatabase dbase, Point loc)
        {
            // The filters as the job editor (SpotInfoPanel) lists them: -1 is its Spectral entry.
            Func<Zalterix.ColorLibrary.FilterType, string> filterName = f => (int)f == -1 ? GlobalPreference.SPECTRAL_FILTER_TYPE : f.ToString();
            var rows = new List<Tuple<string, string>>
            {
                Tuple.Create(MasterLocalizationList.Measurement, job.GetMeasurementCondition().ToString()),
                Tuple.Create("Illuminant / Observer", job.GetIlluminant() + " / " + job.GetObserver()),
                Tuple.Create(MasterLocalizationList.Density, filterName(job.DensityFilter)),
                Tuple.Create(MasterLocalizationList.Density + " (spot)", filterName(job.SpotDensityFilter))
            };
            loadInfoTable(measInfoTitle, measInfoTable, rows, loc);
        }

        /// <summary>
        /// The job's fields that are sent to ColorDrive.
        /// </summary>
        private void loadColorDriveInfo(Job job, ChromaDatabase dbase, Point loc)
        {
            var rows = (job.JobCustomFieldData?.GetAllFields() ?? new Field[0])
                .Where(f => f.FieldType != null && f.FieldType.SendToColorDrive)
                .Select(f => Tuple.Create(f.FieldType.Name, f.Value ?? string.Empty));
            loadInfoTable(colorDriveInfoTitle, colorDriveInfoTable, rows, loc);
        }
    }
}
