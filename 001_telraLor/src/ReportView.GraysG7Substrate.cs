/*
 * Builds three report sections (grays, G7 and substrate) by stacking title labels and table or
 * graph controls down the ReportView, starting at a given point. Each section method clears its
 * section, then checks the report template's item list in a fixed order and calls a loader for
 * each element present. Each loader positions a title, creates or reuses a content control, fills
 * it from the job, adds both to Controls and returns the height it used. The fill uses
 * average-of-production data when the template type is G7AveragePrinting, otherwise the scan at
 * LastScanIndex. The section method adds V_SPACE after each element and appends a print rectangle,
 * from the title's top through that spacing, to m_prnGraphRectangles. Every method here returns
 * the vertical distance it consumed, so callers can place the next section below it.
 */
using System.Linq;

namespace telraLor;

public partial class ReportView : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Lays out whichever gray elements the template lists, in the order table, ΔLab graph, ΔE
    /// trend graph. The order of the checks, not the template's list order, sets the stacking
    /// order. Returns the total height used, including one V_SPACE after each element.
    /// </summary>
    private int loadGrays(Zalterix.Object.Job job, System.Drawing.Point loc)
    {
        // Point is a struct, so this keeps the starting position while loc is advanced; the
        // difference is the return value.
        System.Drawing.Point locStart = loc;
        int spacing = V_SPACE;
        clearGrays();
        if (m_reportTemplate.GrayItems.Contains(Zalterix.Object.ReportTemplate.GrayElementType.Table))
        {
            loc.Y += loadGraysTable(job, loc);
            loc.Y += spacing;
            // The print rectangle spans title and table horizontally, but its height runs from the
            // title's top down to the advanced loc, so it includes the trailing spacing. For
            // example, with the title top at 100, a returned height of 250 and a spacing of 10,
            // loc.Y becomes 360 and the height is 260.
            System.Drawing.Rectangle rect = unionRect(m_graysTableTitle.Bounds, m_graysTablePanel.Bounds);
            rect.Height = loc.Y - m_graysTableTitle.Top;
            m_prnGraphRectangles.Add(rect);
        }
        if (m_reportTemplate.GrayItems.Contains(Zalterix.Object.ReportTemplate.GrayElementType.DeltaLabGraph))
        {
            loc.Y += loadGraysDeltaLabGraph(job, loc);
            loc.Y += spacing;
            // The ΔLab graph may need several print rectangles. They come back in the graph's own
            // coordinates and are offset into ReportView coordinates here.
            System.Collections.Generic.List<System.Drawing.Rectangle> printRects = m_graysDeltaLabGraph.CalcPrintRects();
            for (int i = 0; i < printRects.Count; i++)
            {
                System.Drawing.Rectangle rect = printRects[i];
                rect.Offset(m_graysDeltaLabGraph.Bounds.X, m_graysDeltaLabGraph.Bounds.Y);
                // The first rectangle is stretched upward to include the title. The height is
                // computed from the old Bottom before Y is moved; swapping the two lines would
                // change Bottom first. For example, an offset rect at Y 130 with height 200 has
                // Bottom 330; with the title top at 100 it becomes Y 100 and height 230.
                if (i == 0)
                {
                    rect.Height = rect.Bottom - m_graysDeltaLabTitle.Top;
                    rect.Y = m_graysDeltaLabTitle.Top;
                }
                else
                {
                    // Later rectangles keep their height but are restacked one spacing below the
                    // rectangle added just before them, rather than left at their on-screen Y.
                    // When i > 0 that is always the previous rectangle from this loop.
                    rect.Y = m_prnGraphRectangles[m_prnGraphRectangles.Count - 1].Bottom + spacing;
                }
                m_prnGraphRectangles.Add(rect);
            }
        }
        if (m_reportTemplate.GrayItems.Contains(Zalterix.Object.ReportTemplate.GrayElementType.DeltaETrendGraph))
        {
            loc.Y += loadGrayBalanceDeltaETrendGraph(job, loc);
            loc.Y += spacing;
            System.Drawing.Rectangle rect = unionRect(m_graysDeltaETrendTitle.Bounds, m_graysDeltaETrendGraph.Bounds);
            rect.Height = loc.Y - m_graysDeltaETrendTitle.Top;
            m_prnGraphRectangles.Add(rect);
        }
        // The total height consumed, so the caller can continue below this section.
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Places the G7 table title and the table panel beneath it, and returns their combined height.
    /// Both controls are created once, cached in fields and only repositioned and refilled on later
    /// calls.
    /// </summary>
    private int loadG7Table(Zalterix.Object.Job job, System.Drawing.Point loc)
    {
        System.Drawing.Point locStart = loc;
        if (m_g7TableTitle == null)
        {
            m_g7TableTitle = createGraphTitle(telraLor.Strings.StringConstants.G7Table);
        }
        m_g7TableTitle.Location = loc;
        Controls.Add(m_g7TableTitle);
        // A one-pixel gap below the title. The panel is also shifted right by one and made one
        // narrower, so it sits just inside the title's width.
        loc.Y += m_g7TableTitle.Height + 1;
        if (m_g7TablePanel == null)
        {
            m_g7TablePanel = new G7TablePanel(ViewType.Report);
            m_g7TablePanel.Width = m_g7TableTitle.Width - 1;
            // The first-time setup keeps the panel's font family but sets its size to 28.
            m_g7TablePanel.Font = new System.Drawing.Font(m_g7TablePanel.Font.FontFamily, 28f);
        }
        m_g7TablePanel.Location = new System.Drawing.Point(loc.X + 1, loc.Y);
        if (job != null)
        {
            bool averagePrinting = false;
            if (m_reportTemplate.Type == Zalterix.Object.ReportTemplate.ReportType.G7AveragePrinting) averagePrinting = true;
            // InitFromJob runs for any non-null job, even one with no scans, so the table's setup
            // comes from the job whether or not scan values follow.
            m_g7TablePanel.InitFromJob(job);
            if (job.Scans.Length != 0)
            {
                // Scan values load only when LastScanIndex is a valid index into job.Scans.
                // Otherwise the panel keeps only what InitFromJob gave it and no exception is
                // raised.
                if (LastScanIndex >= 0 && LastScanIndex < job.Scans.Length) m_g7TablePanel.LoadFromScan(job, LastScanIndex, averagePrinting);
            }
        }
        // The height is taken from FilledHeight after loading, so the returned height follows the
        // table's actual content.
        m_g7TablePanel.Height = m_g7TablePanel.FilledHeight;
        Controls.Add(m_g7TablePanel);
        loc.Y += m_g7TablePanel.Height;
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Renders the HC graph view into a bitmap and shows it zoomed in a cached panel under its
    /// title. The view itself is a temporary that is drawn once and never added to Controls.
    /// </summary>
    private int loadG7HCGraph(Zalterix.Object.Job job, System.Drawing.Point loc, double scale)
    {
        System.Drawing.Point locStart = loc;
        if (m_g7HCTitle == null)
        {
            m_g7HCTitle = createGraphTitle(telraLor.Strings.StringConstants.G7HC);
        }
        m_g7HCTitle.Location = loc;
        Controls.Add(m_g7HCTitle);
        loc.Y += m_g7HCTitle.Height;
        G7_HCView g7_HCView = new G7_HCView(ViewType.Report);
        g7_HCView.BackColor = System.Drawing.Color.White;
        if (job != null)
        {
            // Average-printing templates load from the averaged production scans. Otherwise the
            // view loads the scan at LastScanIndex, which is passed through without a range check
            // here.
            if (m_reportTemplate.Type == Zalterix.Object.ReportTemplate.ReportType.G7AveragePrinting) g7_HCView.LoadFromAvgProdScans(job);
            else g7_HCView.LoadFromJob(job, LastScanIndex);
        }
        // The panel size is set only when the panel is first created: the view's size times scale.
        // For example, a view 800 wide with scale 0.75 gives a panel 600 wide. Later calls keep
        // that size even if scale changes.
        if (m_g7HCPanel == null)
        {
            m_g7HCPanel = new System.Windows.Forms.Panel();
            m_g7HCPanel.Width = (int)((double)scale * (double)g7_HCView.Width);
            m_g7HCPanel.Height = (int)((double)scale * (double)g7_HCView.Height);
            m_g7HCPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        }
        // The previous bitmap is disposed before it is replaced, so repeated reloads do not leave
        // old GDI bitmaps waiting for the finalizer.
        if (m_g7HCPanel.BackgroundImage != null) m_g7HCPanel.BackgroundImage.Dispose();
        // The bitmap is drawn at the view's native size. The panel's Zoom layout then fits it into
        // the scaled panel while keeping its aspect ratio.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(g7_HCView.Width, g7_HCView.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        drawToBitmap(g7_HCView, bitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
        m_g7HCPanel.BackgroundImage = bitmap;
        m_g7HCPanel.Location = loc;
        Controls.Add(m_g7HCPanel);
        loc.Y += m_g7HCPanel.Height;
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Does for the HR graph what loadG7HCGraph does for HC. It draws a temporary view into a
    /// bitmap and shows that bitmap in a cached, zoomed panel whose size is fixed on first
    /// creation.
    /// </summary>
    private int loadG7HRGraph(Zalterix.Object.Job job, System.Drawing.Point loc, double scale)
    {
        System.Drawing.Point locStart = loc;
        if (m_g7HRTitle == null)
        {
            m_g7HRTitle = createGraphTitle(telraLor.Strings.StringConstants.G7HR);
        }
        m_g7HRTitle.Location = loc;
        Controls.Add(m_g7HRTitle);
        loc.Y += m_g7HRTitle.Height;
        G7_HRView g7_HRView = new G7_HRView(ViewType.Report);
        g7_HRView.BackColor = System.Drawing.Color.White;
        if (job != null)
        {
            if (m_reportTemplate.Type == Zalterix.Object.ReportTemplate.ReportType.G7AveragePrinting) g7_HRView.LoadFromAvgProdScans(job);
            else g7_HRView.LoadFromJob(job, LastScanIndex);
        }
        // First-time sizing applies the same scale from loadG7 to this view's own default size.
        if (m_g7HRPanel == null)
        {
            m_g7HRPanel = new System.Windows.Forms.Panel();
            m_g7HRPanel.Width = (int)((double)scale * (double)g7_HRView.Width);
            m_g7HRPanel.Height = (int)((double)scale * (double)g7_HRView.Height);
            m_g7HRPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        }
        // The bitmap from the last load is released before the new one is assigned.
        if (m_g7HRPanel.BackgroundImage != null) m_g7HRPanel.BackgroundImage.Dispose();
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(g7_HRView.Width, g7_HRView.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        drawToBitmap(g7_HRView, bitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
        m_g7HRPanel.BackgroundImage = bitmap;
        m_g7HRPanel.Location = loc;
        Controls.Add(m_g7HRPanel);
        loc.Y += m_g7HRPanel.Height;
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Uses the same bitmap-in-panel pattern for the SC graph, with data from either averaged
    /// production scans or the scan at LastScanIndex.
    /// </summary>
    private int loadG7SCGraph(Zalterix.Object.Job job, System.Drawing.Point loc, double scale)
    {
        System.Drawing.Point locStart = loc;
        if (m_g7SCTitle == null)
        {
            m_g7SCTitle = createGraphTitle(telraLor.Strings.StringConstants.G7SC);
        }
        m_g7SCTitle.Location = loc;
        Controls.Add(m_g7SCTitle);
        loc.Y += m_g7SCTitle.Height;
        G7_SCView g7_SCView = new G7_SCView(ViewType.Report);
        g7_SCView.BackColor = System.Drawing.Color.White;
        if (job != null)
        {
            if (m_reportTemplate.Type == Zalterix.Object.ReportTemplate.ReportType.G7AveragePrinting) g7_SCView.LoadFromAvgProdScans(job);
            else g7_SCView.LoadFromJob(job, LastScanIndex);
        }
        // As with the other G7 graphs, the panel's size is decided once from the first view's size
        // and scale.
        if (m_g7SCPanel == null)
        {
            m_g7SCPanel = new System.Windows.Forms.Panel();
            m_g7SCPanel.Width = (int)((double)scale * (double)g7_SCView.Width);
            m_g7SCPanel.Height = (int)((double)scale * (double)g7_SCView.Height);
            m_g7SCPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        }
        if (m_g7SCPanel.BackgroundImage != null) m_g7SCPanel.BackgroundImage.Dispose();
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(g7_SCView.Width, g7_SCView.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        drawToBitmap(g7_SCView, bitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
        m_g7SCPanel.BackgroundImage = bitmap;
        m_g7SCPanel.Location = loc;
        Controls.Add(m_g7SCPanel);
        loc.Y += m_g7SCPanel.Height;
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Uses the same bitmap-in-panel pattern for the CMY100 graph. The title comes from the
    /// G7100CMY string constant.
    /// </summary>
    private int loadG7CMY100Graph(Zalterix.Object.Job job, System.Drawing.Point loc, double scale)
    {
        System.Drawing.Point locStart = loc;
        if (m_g7CMY100Title == null)
        {
            m_g7CMY100Title = createGraphTitle(telraLor.Strings.StringConstants.G7100CMY);
        }
        m_g7CMY100Title.Location = loc;
        Controls.Add(m_g7CMY100Title);
        loc.Y += m_g7CMY100Title.Height;
        G7_CMY100View g7_CMY100View = new G7_CMY100View(ViewType.Report);
        g7_CMY100View.BackColor = System.Drawing.Color.White;
        if (job != null)
        {
            if (m_reportTemplate.Type == Zalterix.Object.ReportTemplate.ReportType.G7AveragePrinting) g7_CMY100View.LoadFromAvgProdScans(job);
            else g7_CMY100View.LoadFromJob(job, LastScanIndex);
        }
        // The panel is created and sized only on the first call; later calls only swap the bitmap
        // and move the panel.
        if (m_g7CMY100Panel == null)
        {
            m_g7CMY100Panel = new System.Windows.Forms.Panel();
            m_g7CMY100Panel.Width = (int)((double)scale * (double)g7_CMY100View.Width);
            m_g7CMY100Panel.Height = (int)((double)scale * (double)g7_CMY100View.Height);
            m_g7CMY100Panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        }
        if (m_g7CMY100Panel.BackgroundImage != null) m_g7CMY100Panel.BackgroundImage.Dispose();
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(g7_CMY100View.Width, g7_CMY100View.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        drawToBitmap(g7_CMY100View, bitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
        m_g7CMY100Panel.BackgroundImage = bitmap;
        m_g7CMY100Panel.Location = loc;
        Controls.Add(m_g7CMY100Panel);
        loc.Y += m_g7CMY100Panel.Height;
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Lays out the G7 elements the template lists, in the fixed order table, HC, HR, SC, CMY100,
    /// and returns the total height including spacing.
    /// </summary>
    private int loadG7(Zalterix.Object.Job job, System.Drawing.Point loc)
    {
        System.Drawing.Point locStart = loc;
        int spacing = V_SPACE;
        clearG7();
        // A throwaway HR view is built only to read its default width, then disposed. The
        // resulting scale fits graph widths to genInfoTitle; for example, a 1000-wide title and an
        // 800-wide view give 1.25.
        G7_HRView g7_HRView = new G7_HRView(ViewType.Report);
        double scale = (double)genInfoTitle.Width / (double)g7_HRView.Width;
        g7_HRView.Dispose();
        // For each element the print rectangle runs from its title's top to loc after the spacing,
        // the same rule as the grays section.
        if (m_reportTemplate.G7Items.Contains(Zalterix.Object.ReportTemplate.G7ElementType.Table))
        {
            loc.Y += loadG7Table(job, loc);
            loc.Y += spacing;
            System.Drawing.Rectangle rect = unionRect(m_g7TableTitle.Bounds, m_g7TablePanel.Bounds);
            rect.Height = loc.Y - m_g7TableTitle.Top;
            m_prnGraphRectangles.Add(rect);
        }
        if (m_reportTemplate.G7Items.Contains(Zalterix.Object.ReportTemplate.G7ElementType.HCGraph))
        {
            // The one scale computed above is passed to every graph loader, and each loader
            // applies it to its own view's size.
            loc.Y += loadG7HCGraph(job, loc, scale);
            loc.Y += spacing;
            System.Drawing.Rectangle rect = unionRect(m_g7HCTitle.Bounds, m_g7HCPanel.Bounds);
            rect.Height = loc.Y - m_g7HCTitle.Top;
            m_prnGraphRectangles.Add(rect);
        }
        if (m_reportTemplate.G7Items.Contains(Zalterix.Object.ReportTemplate.G7ElementType.HRGraph))
        {
            loc.Y += loadG7HRGraph(job, loc, scale);
            loc.Y += spacing;
            System.Drawing.Rectangle rect = unionRect(m_g7HRTitle.Bounds, m_g7HRPanel.Bounds);
            rect.Height = loc.Y - m_g7HRTitle.Top;
            m_prnGraphRectangles.Add(rect);
        }
        if (m_reportTemplate.G7Items.Contains(Zalterix.Object.ReportTemplate.G7ElementType.SCGraph))
        {
            loc.Y += loadG7SCGraph(job, loc, scale);
            loc.Y += spacing;
            System.Drawing.Rectangle rect = unionRect(m_g7SCTitle.Bounds, m_g7SCPanel.Bounds);
            rect.Height = loc.Y - m_g7SCTitle.Top;
            m_prnGraphRectangles.Add(rect);
        }
        if (m_reportTemplate.G7Items.Contains(Zalterix.Object.ReportTemplate.G7ElementType.CMY100Graph))
        {
            loc.Y += loadG7CMY100Graph(job, loc, scale);
            loc.Y += spacing;
            System.Drawing.Rectangle rect = unionRect(m_g7CMY100Title.Bounds, m_g7CMY100Panel.Bounds);
            rect.Height = loc.Y - m_g7CMY100Title.Top;
            m_prnGraphRectangles.Add(rect);
        }
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Places the paper-white substrate table under its title and returns their combined height.
    /// The averagePrinting flag is computed up front because both InitFromJob and LoadFromScan take
    /// it.
    /// </summary>
    private int loadSubstrateTable(Zalterix.Object.Job job, System.Drawing.Point loc)
    {
        System.Drawing.Point locStart = loc;
        bool averagePrinting = false;
        if (m_reportTemplate.Type == Zalterix.Object.ReportTemplate.ReportType.G7AveragePrinting) averagePrinting = true;
        if (m_substrateTableTitle == null)
        {
            m_substrateTableTitle = createGraphTitle(telraLor.Strings.StringConstants.SubstrateTable);
        }
        m_substrateTableTitle.Location = loc;
        Controls.Add(m_substrateTableTitle);
        // A one-pixel gap below the title, matching the G7 table layout; the panel is inset by one
        // pixel on the left and made one narrower.
        loc.Y += m_substrateTableTitle.Height + 1;
        if (m_substrateTablePanel == null)
        {
            m_substrateTablePanel = new SubstrateTablePanel(ViewType.Report);
            m_substrateTablePanel.Width = m_substrateTableTitle.Width - 1;
            m_substrateTablePanel.Font = new System.Drawing.Font(m_substrateTablePanel.Font.FontFamily, 28f);
        }
        m_substrateTablePanel.Location = new System.Drawing.Point(loc.X + 1, loc.Y);
        if (job != null)
        {
            // The substrate panel works on a PelvaNix.Job. The job is converted once here and the
            // same converted object feeds both InitFromJob and LoadFromScan.
            PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);
            m_substrateTablePanel.InitFromJob(oldJob, averagePrinting);
            // ShowLCH is copied from the template on every load, so a template change takes effect
            // without recreating the panel.
            m_substrateTablePanel.ShowLCH = m_reportTemplate.ShowLCH;
            if (job.Scans.Length != 0)
            {
                // Scan values load only when LastScanIndex is within job.Scans; otherwise the
                // panel shows only what InitFromJob provided.
                if (LastScanIndex >= 0 && LastScanIndex < job.Scans.Length) m_substrateTablePanel.LoadFromScan(oldJob, LastScanIndex, averagePrinting);
            }
        }
        // The height is taken from the filled content after loading, so the returned height
        // matches what the table shows.
        m_substrateTablePanel.Height = m_substrateTablePanel.FilledHeight;
        Controls.Add(m_substrateTablePanel);
        loc.Y += m_substrateTablePanel.Height;
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Places the substrate ΔLab graph under its title. The graph is created once, limited to
    /// substrate data and given the title's width.
    /// </summary>
    private int loadSubstrateDeltaLabGraph(Zalterix.Object.Job job, System.Drawing.Point loc)
    {
        System.Drawing.Point locStart = loc;
        if (m_substrateDeltaLabTitle == null)
        {
            m_substrateDeltaLabTitle = createGraphTitle(telraLor.Strings.StringConstants.SubstrateDeltaLab);
        }
        m_substrateDeltaLabTitle.Location = loc;
        Controls.Add(m_substrateDeltaLabTitle);
        loc.Y += m_substrateDeltaLabTitle.Height;
        if (m_substrateDeltaLabGraph == null)
        {
            m_substrateDeltaLabGraph = new DeltaLabGraphView(ViewType.Report);
            m_substrateDeltaLabGraph.BackColor = System.Drawing.Color.White;
            m_substrateDeltaLabGraph.ShowSubstrateOnly();
            m_substrateDeltaLabGraph.Width = m_substrateDeltaLabTitle.Width;
        }
        m_substrateDeltaLabGraph.Location = loc;
        if (job != null)
        {
            bool averagePrinting = false;
            if (m_reportTemplate.Type == Zalterix.Object.ReportTemplate.ReportType.G7AveragePrinting) averagePrinting = true;
            // Average-printing templates load averaged production substrate data; otherwise the
            // scan at LastScanIndex is used.
            if (averagePrinting) m_substrateDeltaLabGraph.LoadSubstrateDataFromJobAvgProd(job);
            else m_substrateDeltaLabGraph.LoadSubstrateDataFromJob(job, LastScanIndex);
            // The height is updated only when a job was loaded. With a null job the graph keeps
            // its previous or default height, and that is what gets returned.
            m_substrateDeltaLabGraph.Height = m_substrateDeltaLabGraph.FilledHeight;
        }
        Controls.Add(m_substrateDeltaLabGraph);
        loc.Y += m_substrateDeltaLabGraph.Height;
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Places the substrate ΔE trend graph under a title built from two string constants joined by
    /// a colon.
    /// </summary>
    private int loadSubstrateDeltaETrendGraph(Zalterix.Object.Job job, System.Drawing.Point loc)
    {
        System.Drawing.Point locStart = loc;
        if (m_substrateDeltaETrendTitle == null)
        {
            m_substrateDeltaETrendTitle = createGraphTitle(telraLor.Strings.StringConstants.Substrate + ": " + telraLor.Strings.StringConstants.DeltaETrend);
        }
        m_substrateDeltaETrendTitle.Location = loc;
        Controls.Add(m_substrateDeltaETrendTitle);
        loc.Y += m_substrateDeltaETrendTitle.Height;
        if (m_substrateDeltaETrendGraph == null)
        {
            m_substrateDeltaETrendGraph = new TrendGraphView();
            // AdjustForReport runs before measuring, so the scale uses the report-adjusted width.
            // The graph is then widened to the title's width and its height scaled to match. For
            // example, an 800×400 graph under a 1000-wide title becomes 1000×500.
            m_substrateDeltaETrendGraph.AdjustForReport();
            double scale = (double)m_substrateDeltaETrendTitle.Width / (double)m_substrateDeltaETrendGraph.Width;
            m_substrateDeltaETrendGraph.Width = m_substrateDeltaETrendTitle.Width;
            m_substrateDeltaETrendGraph.Height = (int)(scale * (double)m_substrateDeltaETrendGraph.Height);
            // The height is capped at 600; under a 1600-wide title the 400 height would scale to
            // 800 and is clamped to 600.
            m_substrateDeltaETrendGraph.Height = System.Math.Min(m_substrateDeltaETrendGraph.Height, 600);
        }
        m_substrateDeltaETrendGraph.Location = loc;
        if (job != null)
        {
            Zalterix.Object.ColorObject colorObject = job.FindStandardForSubstrate();
            // The options ask for a ΔE line graph of one substrate series, the PAP patch type
            // drawn in black, over the scan indexes kept in m_scanIndexes.
            TrendGraphOptions trendGraphOptions = new TrendGraphOptions();
            trendGraphOptions.m_DataType = "Delta E";
            trendGraphOptions.m_IsLine = true;
            trendGraphOptions.m_ShowSubstrate = true;
            trendGraphOptions.m_WhichSubstrate = new GraphColorInfo[1];
            trendGraphOptions.m_scanIndexes = m_scanIndexes;
            trendGraphOptions.m_WhichSubstrate[0] = new GraphColorInfo();
            trendGraphOptions.m_WhichSubstrate[0].m_PatchType = PelvaNix.PatchType.PAP;
            trendGraphOptions.m_WhichSubstrate[0].m_Color = System.Drawing.Color.Black;
            // This graph is loaded through LoadData with the converted PelvaNix.Job, while the ΔL,
            // Δa and Δb graphs pass the original job to LoadSubstrateData.
            PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);
            m_substrateDeltaETrendGraph.LoadData(oldJob, trendGraphOptions);
        }
        Controls.Add(m_substrateDeltaETrendGraph);
        loc.Y += m_substrateDeltaETrendGraph.Height;
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Places the substrate ΔL trend graph. It uses the same create-once sizing as the ΔE graph:
    /// scaled to the title's width, with the height capped at 600.
    /// </summary>
    private int loadSubstrateDeltaLTrendGraph(Zalterix.Object.Job job, System.Drawing.Point loc)
    {
        System.Drawing.Point locStart = loc;
        if (m_substrateDeltaLTrendTitle == null)
        {
            m_substrateDeltaLTrendTitle = createGraphTitle(telraLor.Strings.StringConstants.Substrate + ": " + telraLor.Strings.MasterLocalizationList.DeltaLTrend);
        }
        m_substrateDeltaLTrendTitle.Location = loc;
        Controls.Add(m_substrateDeltaLTrendTitle);
        loc.Y += m_substrateDeltaLTrendTitle.Height;
        if (m_substrateDeltaLTrendGraph == null)
        {
            m_substrateDeltaLTrendGraph = new TrendGraphView();
            m_substrateDeltaLTrendGraph.AdjustForReport();
            double scale = (double)m_substrateDeltaLTrendTitle.Width / (double)m_substrateDeltaLTrendGraph.Width;
            m_substrateDeltaLTrendGraph.Width = m_substrateDeltaLTrendTitle.Width;
            m_substrateDeltaLTrendGraph.Height = (int)(scale * (double)m_substrateDeltaLTrendGraph.Height);
            m_substrateDeltaLTrendGraph.Height = System.Math.Min(m_substrateDeltaLTrendGraph.Height, 600);
        }
        m_substrateDeltaLTrendGraph.Location = loc;
        if (job != null)
        {
            // The options select a "Delta L" line graph with one PAP substrate series and the
            // shared m_scanIndexes. No series color is set here, unlike the ΔE graph.
            TrendGraphOptions trendGraphOptions = new TrendGraphOptions();
            trendGraphOptions.m_DataType = "Delta L";
            trendGraphOptions.m_IsLine = true;
            trendGraphOptions.m_ShowSubstrate = true;
            trendGraphOptions.m_WhichSubstrate = new GraphColorInfo[1];
            trendGraphOptions.m_scanIndexes = m_scanIndexes;
            for (int i = 0; i < 1; i++)
            {
                trendGraphOptions.m_WhichSubstrate[i] = new GraphColorInfo();
                trendGraphOptions.m_WhichSubstrate[i].m_PatchType = PelvaNix.PatchType.PAP;
            }
            // The unconverted job goes straight to LoadSubstrateData.
            m_substrateDeltaLTrendGraph.LoadSubstrateData(job, trendGraphOptions);
        }
        Controls.Add(m_substrateDeltaLTrendGraph);
        loc.Y += m_substrateDeltaLTrendGraph.Height;
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Places the substrate Δa trend graph, with sizing and options that match the ΔL graph apart
    /// from the data type and title.
    /// </summary>
    private int loadSubstrateDeltaATrendGraph(Zalterix.Object.Job job, System.Drawing.Point loc)
    {
        System.Drawing.Point locStart = loc;
        if (m_substrateDeltaATrendTitle == null)
        {
            m_substrateDeltaATrendTitle = createGraphTitle(telraLor.Strings.StringConstants.Substrate + ": " + telraLor.Strings.MasterLocalizationList.DeltaATrend);
        }
        m_substrateDeltaATrendTitle.Location = loc;
        Controls.Add(m_substrateDeltaATrendTitle);
        loc.Y += m_substrateDeltaATrendTitle.Height;
        if (m_substrateDeltaATrendGraph == null)
        {
            m_substrateDeltaATrendGraph = new TrendGraphView();
            m_substrateDeltaATrendGraph.AdjustForReport();
            double scale = (double)m_substrateDeltaATrendTitle.Width / (double)m_substrateDeltaATrendGraph.Width;
            m_substrateDeltaATrendGraph.Width = m_substrateDeltaATrendTitle.Width;
            m_substrateDeltaATrendGraph.Height = (int)(scale * (double)m_substrateDeltaATrendGraph.Height);
            m_substrateDeltaATrendGraph.Height = System.Math.Min(m_substrateDeltaATrendGraph.Height, 600);
        }
        m_substrateDeltaATrendGraph.Location = loc;
        if (job != null)
        {
            // One PAP substrate series over m_scanIndexes, plotted as a line of "Delta a" values.
            TrendGraphOptions trendGraphOptions = new TrendGraphOptions();
            trendGraphOptions.m_DataType = "Delta a";
            trendGraphOptions.m_IsLine = true;
            trendGraphOptions.m_ShowSubstrate = true;
            trendGraphOptions.m_WhichSubstrate = new GraphColorInfo[1];
            trendGraphOptions.m_scanIndexes = m_scanIndexes;
            for (int i = 0; i < 1; i++)
            {
                trendGraphOptions.m_WhichSubstrate[i] = new GraphColorInfo();
                trendGraphOptions.m_WhichSubstrate[i].m_PatchType = PelvaNix.PatchType.PAP;
            }
            m_substrateDeltaATrendGraph.LoadSubstrateData(job, trendGraphOptions);
        }
        Controls.Add(m_substrateDeltaATrendGraph);
        loc.Y += m_substrateDeltaATrendGraph.Height;
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Places the substrate Δb trend graph, built the same way as the ΔL and Δa graphs.
    /// </summary>
    private int loadSubstrateDeltaBTrendGraph(Zalterix.Object.Job job, System.Drawing.Point loc)
    {
        System.Drawing.Point locStart = loc;
        if (m_substrateDeltaBTrendTitle == null)
        {
            m_substrateDeltaBTrendTitle = createGraphTitle(telraLor.Strings.StringConstants.Substrate + ": " + telraLor.Strings.MasterLocalizationList.DeltaBTrend);
        }
        m_substrateDeltaBTrendTitle.Location = loc;
        Controls.Add(m_substrateDeltaBTrendTitle);
        loc.Y += m_substrateDeltaBTrendTitle.Height;
        if (m_substrateDeltaBTrendGraph == null)
        {
            m_substrateDeltaBTrendGraph = new TrendGraphView();
            m_substrateDeltaBTrendGraph.AdjustForReport();
            double scale = (double)m_substrateDeltaBTrendTitle.Width / (double)m_substrateDeltaBTrendGraph.Width;
            m_substrateDeltaBTrendGraph.Width = m_substrateDeltaBTrendTitle.Width;
            m_substrateDeltaBTrendGraph.Height = (int)(scale * (double)m_substrateDeltaBTrendGraph.Height);
            m_substrateDeltaBTrendGraph.Height = System.Math.Min(m_substrateDeltaBTrendGraph.Height, 600);
        }
        m_substrateDeltaBTrendGraph.Location = loc;
        if (job != null)
        {
            // One PAP substrate series over m_scanIndexes, plotted as a line of "Delta b" values.
            TrendGraphOptions trendGraphOptions = new TrendGraphOptions();
            trendGraphOptions.m_DataType = "Delta b";
            trendGraphOptions.m_IsLine = true;
            trendGraphOptions.m_ShowSubstrate = true;
            trendGraphOptions.m_WhichSubstrate = new GraphColorInfo[1];
            trendGraphOptions.m_scanIndexes = m_scanIndexes;
            for (int i = 0; i < 1; i++)
            {
                trendGraphOptions.m_WhichSubstrate[i] = new GraphColorInfo();
                trendGraphOptions.m_WhichSubstrate[i].m_PatchType = PelvaNix.PatchType.PAP;
            }
            m_substrateDeltaBTrendGraph.LoadSubstrateData(job, trendGraphOptions);
        }
        Controls.Add(m_substrateDeltaBTrendGraph);
        loc.Y += m_substrateDeltaBTrendGraph.Height;
        return loc.Y - locStart.Y;
    }

    /// <summary>
    /// Lays out the substrate elements the template lists, in the fixed order table, ΔLab, ΔE, ΔL,
    /// Δa, Δb. Each gets a print rectangle from its title's top through the spacing after it.
    /// </summary>
    private int loadSubstrate(Zalterix.Object.Job job, System.Drawing.Point loc)
    {
        System.Drawing.Point locStart = loc;
        int spacing = V_SPACE;
        // The substrate section is cleared before any loader runs, and each loader then adds its
        // title and content back to Controls.
        clearSubstrate();
        if (m_reportTemplate.SubstrateItems.Contains(Zalterix.Object.ReportTemplate.SubstrateElementType.PaperWhiteTable))
        {
            loc.Y += loadSubstrateTable(job, loc);
            loc.Y += spacing;
            System.Drawing.Rectangle rect = unionRect(m_substrateTableTitle.Bounds, m_substrateTablePanel.Bounds);
            rect.Height = loc.Y - m_substrateTableTitle.Top;
            m_prnGraphRectangles.Add(rect);
        }
        if (m_reportTemplate.SubstrateItems.Contains(Zalterix.Object.ReportTemplate.SubstrateElementType.DeltaLabGraph))
        {
            loc.Y += loadSubstrateDeltaLabGraph(job, loc);
            loc.Y += spacing;
            System.Drawing.Rectangle rect = unionRect(m_substrateDeltaLabTitle.Bounds, m_substrateDeltaLabGraph.Bounds);
            rect.Height = loc.Y - m_substrateDeltaLabTitle.Top;
            m_prnGraphRectangles.Add(rect);
        }
        if (m_reportTemplate.SubstrateItems.Contains(Zalterix.Object.ReportTemplate.SubstrateElementType.DeltaETrendGraph))
        {
            loc.Y += loadSubstrateDeltaETrendGraph(job, loc);
            loc.Y += spacing;
            System.Drawing.Rectangle rect = unionRect(m_substrateDeltaETrendTitle.Bounds, m_substrateDeltaETrendGraph.Bounds);
            rect.Height = loc.Y - m_substrateDeltaETrendTitle.Top;
            m_prnGraphRectangles.Add(rect);
        }
        if (m_reportTemplate.SubstrateItems.Contains(Zalterix.Object.ReportTemplate.SubstrateElementType.DeltaLTrendGraph))
        {
            loc.Y += loadSubstrateDeltaLTrendGraph(job, loc);
            loc.Y += spacing;
            System.Drawing.Rectangle rect = unionRect(m_substrateDeltaLTrendTitle.Bounds, m_substrateDeltaLTrendGraph.Bounds);
            rect.Height = loc.Y - m_substrateDeltaLTrendTitle.Top;
            m_prnGraphRectangles.Add(rect);
        }
        if (m_reportTemplate.SubstrateItems.Contains(Zalterix.Object.ReportTemplate.SubstrateElementType.DeltaATrendGraph))
        {
            loc.Y += loadSubstrateDeltaATrendGraph(job, loc);
            loc.Y += spacing;
            System.Drawing.Rectangle rect = unionRect(m_substrateDeltaATrendTitle.Bounds, m_substrateDeltaATrendGraph.Bounds);
            rect.Height = loc.Y - m_substrateDeltaATrendTitle.Top;
            m_prnGraphRectangles.Add(rect);
        }
        if (m_reportTemplate.SubstrateItems.Contains(Zalterix.Object.ReportTemplate.SubstrateElementType.DeltaBTrendGraph))
        {
            loc.Y += loadSubstrateDeltaBTrendGraph(job, loc);
            loc.Y += spacing;
            System.Drawing.Rectangle rect = unionRect(m_substrateDeltaBTrendTitle.Bounds, m_substrateDeltaBTrendGraph.Bounds);
            rect.Height = loc.Y - m_substrateDeltaBTrendTitle.Top;
            m_prnGraphRectangles.Add(rect);
        }
        // The total height of the substrate section, including one spacing per element shown.
        return loc.Y - locStart.Y;
    }
}
