/*
 * Lays out the score card, ColorDrive and bar code sections of the report as child controls
 * stacked downward from a given point, and prints the result page by page. Each loader returns the
 * vertical pixels it used and adds one rectangle per section to m_prnGraphRectangles. On the first
 * printed page the whole control is captured into a bitmap, shrunk to the margin width at 300
 * pixels per inch, and the section rectangles are scaled to match. Each page then takes as many
 * whole scaled sections as fit, consuming them from m_prnScaledGraphRects until none remain.
 * ResetPrintPage must run before a print job so page 0 rebuilds the image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using Zalterix.BarCode;
using Zalterix.Object;
using Zalterix.Vision.Data;

namespace telraLor
{
    public partial class ReportView : UserControl
    {
        /// <summary>
        /// Places the title at loc and the panel under it, returning the height used. Both controls
        /// are created once and reused on later loads, and the panel takes the title's width. With
        /// a 30 px title and a panel FilledHeight of 200, the panel is 230 high and the method
        /// returns 260.
        /// </summary>
        private int loadScoreCardTable(ScoreCard[] cards, Job job, Point loc)
        {
            Point startingLocation = loc;
            if (m_scoreCardTableTitle == null)
            {
                m_scoreCardTableTitle = createGraphTitle(telraLor.Strings.StringConstants.ScoreCard);
            }
            m_scoreCardTableTitle.Location = loc;
            Controls.Add(m_scoreCardTableTitle);
            loc.Y += m_scoreCardTableTitle.Height;

            if (m_scoreCardTablePanel == null)
            {
                m_scoreCardTablePanel = new ScoreCardView(ViewType.Report);
                m_scoreCardTablePanel.Width = m_scoreCardTableTitle.Width;
                m_scoreCardTablePanel.BackColor = Color.White;
            }
            m_scoreCardTablePanel.Location = new Point(loc.X, loc.Y);
            // Data loads only for a non-null job with at least one scan; otherwise the panel is
            // cleared but still placed and sized.
            if (job != null && job.ScanCount > 0)
            {
                // Production reports read the job's production scan indexes; every other type uses
                // m_scanIndexes.
                int[] scanIndexes = m_reportTemplate.Type == ReportTemplate.ReportType.Production
                    ? job.GetProductionScanIndexes() : m_scanIndexes;
                // Batch reports share the production labelling, but only non-production reports
                // get the average column.
                bool labelAsProduction = m_reportTemplate.Type == ReportTemplate.ReportType.Production || m_reportTemplate.Type == ReportTemplate.ReportType.Batch;
                bool allowMeaAvgColumn = m_reportTemplate.Type != ReportTemplate.ReportType.Production;
                m_scoreCardTablePanel.LoadData(cards, job, scanIndexes, labelAsProduction, false, allowMeaAvgColumn);
            }
            else
                m_scoreCardTablePanel.ClearData();
            // The panel height is its filled content plus the title height, so the table section
            // is taller than title plus content.
            m_scoreCardTablePanel.Height = m_scoreCardTablePanel.FilledHeight + m_scoreCardTableTitle.Height;
            Controls.Add(m_scoreCardTablePanel);
            loc.Y += m_scoreCardTablePanel.Height;

            return loc.Y - startingLocation.Y;
        }

        /// <summary>
        /// Rebuilds the score card section only when the template lists a Table element, and
        /// returns 0 when it does not.
        /// </summary>
        private int loadScoreCard(ScoreCard[] cards, Job job, Point loc)
        {
            Point startingLocation = loc;
            int ySpace = ReportView.V_SPACE;

            clearScoreCard();
            if (Array.Exists(m_reportTemplate.ScoreCardItems, a => a == ReportTemplate.ScoreCardElementType.Table))
            {
                loc.Y += loadScoreCardTable(cards, job, loc);
                loc.Y += ySpace;
                // The union supplies the horizontal extent. The height is then reset to span from
                // the title top to loc.Y after the V_SPACE gap. With the title at Y 100, a
                // returned height of 260 and a V_SPACE of 10, loc.Y becomes 370 and the rectangle
                // is 270 high.
                Rectangle rRect = unionRect(m_scoreCardTableTitle.Bounds, m_scoreCardTablePanel.Bounds);
                rRect.Height = loc.Y - m_scoreCardTableTitle.Top;
                m_prnGraphRectangles.Add(rRect);
            }
            return loc.Y - startingLocation.Y;
        }

        /// <summary>
        /// Same layout as the score card table: a title, with the scores view beneath it at the
        /// title's width. InitFromJob runs only when m_colorDriveScoresView is null here; later
        /// calls reuse the view as it stands.
        /// </summary>
        private int loadColorDriveTable(Job job, Point loc)
        {
            Point startingLocation = loc;
            if (m_colorDriveScoresTitle == null)
            {
                m_colorDriveScoresTitle = createGraphTitle("ColorDrive");
            }
            m_colorDriveScoresTitle.Location = loc;
            Controls.Add(m_colorDriveScoresTitle);
            loc.Y += m_colorDriveScoresTitle.Height;

            if (m_colorDriveScoresView == null)
            {
                m_colorDriveScoresView = new ColorDriveScoresView(ViewType.Report);
                m_colorDriveScoresView.Width = m_colorDriveScoresTitle.Width;
                m_colorDriveScoresView.BackColor = Color.FromArgb(0xFF, 0xFF, 0xFF);
                m_colorDriveScoresView.InitFromJob(job);
            }
            m_colorDriveScoresView.Location = new Point(loc.X, loc.Y);
            if (job != null && job.ScanCount > 0)
            {
                // Production reports load the average of the production scans; other types load
                // the single scan at LastScanIndex.
                if (m_reportTemplate.Type == ReportTemplate.ReportType.Production)
                    m_colorDriveScoresView.LoadFromAvgProdScans(job);
                else
                    m_colorDriveScoresView.LoadFromScan(job, LastScanIndex, false);
            }
            else
                m_colorDriveScoresView.ClearData();
            // Unlike the score card table, the height here is the filled content alone.
            m_colorDriveScoresView.Height = m_colorDriveScoresView.FilledHeight;
            Controls.Add(m_colorDriveScoresView);
            loc.Y += m_colorDriveScoresView.Height;

            return loc.Y - startingLocation.Y;
        }

        /// <summary>
        /// Builds the ColorDrive section only when the template lists its Table element. It records
        /// a print rectangle from the title top through the trailing gap, the same way
        /// loadScoreCard does.
        /// </summary>
        private int loadColorDrive(Job job, Point loc)
        {
            Point startingLocation = loc;
            int ySpace = ReportView.V_SPACE;

            clearColorDrive();
            if (Array.Exists(m_reportTemplate.ColorDriveItems, a => a == ReportTemplate.ColorDriveElementType.Table))
            {
                loc.Y += loadColorDriveTable(job, loc);
                loc.Y += ySpace;
                Rectangle rRect = unionRect(m_colorDriveScoresTitle.Bounds, m_colorDriveScoresView.Bounds);
                rRect.Height = loc.Y - m_colorDriveScoresTitle.Top;
                m_prnGraphRectangles.Add(rRect);
            }
            return loc.Y - startingLocation.Y;
        }

        /// <summary>
        /// Needs at least one scan index and non-blank SpectroXML; job is dereferenced here, so it
        /// must be non-null. The markup is parsed, and the count of bar code regions sets the size
        /// of the title array and of one result array.
        /// </summary>
        private int loadBarCodes(Job job, int[] scanIndexes, Point loc)
        {
            Point startingLocation = loc;
            int ySpace = ReportView.V_SPACE;

            clearBarCodes();
            if (scanIndexes.Length > 0 && !string.IsNullOrWhiteSpace(job.SpectroXML))
            {
                if (m_reportTemplate.BarCodes != ReportTemplate.BarCodeType.None)
                {
                    MarkupFile markupFile = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                    if (markupFile != null)
                    {
                        // The number of BarCode regions is taken as the number of bar codes in
                        // each scan. It sizes the arrays and drives the flat result indexing
                        // below.
                        Zalterix.Vision.Data.Region[] regions = markupFile.FindRegionsOfType(Zalterix.Vision.Data.Region.RegionType.BarCode);
                        int nBarCodes = regions.Length;
                        m_barCodeTitles = new Label[nBarCodes];

                        // TrendResults and BothResults both produce trend graphs only. Every other
                        // non-None type produces per-scan tables.
                        bool bTrends = m_reportTemplate.BarCodes == ReportTemplate.BarCodeType.TrendResults
                                        || m_reportTemplate.BarCodes == ReportTemplate.BarCodeType.BothResults;
                        if (bTrends)
                            m_barCodeTrendGraphs = new TrendGraphView[nBarCodes];
                        else
                            m_barCodeTables = new BarCodeTable[nBarCodes];

                        for (int i = 0; i < nBarCodes; i++)
                        {
                            // Per-region flag that picks the gear or person icon in the section
                            // title.
                            bool isGearSide = JobUtils2.IsVisionBarCodeOnGearSide(markupFile, i);
                            if (bTrends)
                            {
                                loc.Y += loadBarCodeTrendResults(isGearSide,
                                                    markupFile.BarCodeResults,
                                                    markupFile.BarCodePassingScore,
                                                    nBarCodes,
                                                    i,
                                                    scanIndexes,
                                                    loc);
                                loc.Y += ySpace;
                                Rectangle rRect = unionRect(m_barCodeTitles[i].Bounds, m_barCodeTrendGraphs[i].Bounds);
                                rRect.Height = loc.Y - m_barCodeTitles[i].Top;
                                m_prnGraphRectangles.Add(rRect);
                            }
                            else // Scan
                            {
                                // BarCodeResults is read as a flat list holding nBarCodes entries
                                // per scan. With 3 bar codes, scanIndexes[0] = 2 and i = 1, the
                                // index is 2 * 3 + 1 = 7. Only the first scan index is shown in
                                // table mode, and an index at or past Count adds no title, table
                                // or rectangle.
                                int index = scanIndexes[0] * nBarCodes + i;
                                if (index < markupFile.BarCodeResults.Count)
                                {
                                    loc.Y += loadBarCodeScanResults(isGearSide,
                                                        markupFile.BarCodeResults[index],
                                                        markupFile.BarCodePassingScore,
                                                        scanIndexes[0],
                                                        loc);
                                    loc.Y += ySpace;
                                    // The rectangle is looked up by the result's own Index.
                                    // loadBarCodeScanResults stores its title and table under that
                                    // index, not under the loop counter.
                                    int bcIndex = markupFile.BarCodeResults[index].Index;
                                    Rectangle rRect = unionRect(m_barCodeTitles[bcIndex].Bounds, m_barCodeTables[bcIndex].Bounds);
                                    rRect.Height = loc.Y - m_barCodeTitles[bcIndex].Top;
                                    m_prnGraphRectangles.Add(rRect);
                                }
                            }
                        }
                    }
                }
            }
            return loc.Y - startingLocation.Y;
        }

        /// <summary>
        /// Builds one trend section: a title numbered from 1 (bar code 0 is "BC1"), with a gear or
        /// person icon, and the trend graph beneath it.
        /// </summary>
        private int loadBarCodeTrendResults(bool isGearSide,
                                            List<BarCodeResult> bcResults,
                                            double passingScore,
                                            int barCodesPerScan,
                                            int barCodeIndex,
                                            int[] scanIndexes,
                                            Point loc)
        {
            Point startingLocation = loc;

            string title = string.Format("Bar Code: Score Trend BC{0:D}", barCodeIndex + 1);
            if (m_barCodeTitles[barCodeIndex] == null)
            {
                m_barCodeTitles[barCodeIndex] = createGraphTitle(title);
                m_barCodeTitles[barCodeIndex].ImageAlign = ContentAlignment.MiddleRight;
                m_barCodeTitles[barCodeIndex].Image = isGearSide
                    ? Properties.Resources.WHITEgear_64x64
                    : Properties.Resources.WHITEperson_64x64;
            }
            m_barCodeTitles[barCodeIndex].Location = loc;
            Controls.Add(m_barCodeTitles[barCodeIndex]);
            loc.Y += m_barCodeTitles[barCodeIndex].Height;

            // A new graph is widened to the title's width and its height scaled by the same
            // factor, then capped at 600. A 400x250 graph under an 800 px title becomes 800x500; a
            // 400x350 graph would reach 700 and is capped at 600.
            if (m_barCodeTrendGraphs[barCodeIndex] == null)
            {
                m_barCodeTrendGraphs[barCodeIndex] = new TrendGraphView();
                m_barCodeTrendGraphs[barCodeIndex].AdjustForReport();
                double dFactor = (double)m_barCodeTitles[barCodeIndex].Width / m_barCodeTrendGraphs[barCodeIndex].Width;
                m_barCodeTrendGraphs[barCodeIndex].Width = m_barCodeTitles[barCodeIndex].Width;
                m_barCodeTrendGraphs[barCodeIndex].Height = (int)(dFactor * m_barCodeTrendGraphs[barCodeIndex].Height);
                m_barCodeTrendGraphs[barCodeIndex].Height = Math.Min(m_barCodeTrendGraphs[barCodeIndex].Height, 600);
            }
            m_barCodeTrendGraphs[barCodeIndex].Location = loc;
            // Data is loaded only with a non-null list and at least one scan. The graph is still
            // added and its height counted either way.
            if (bcResults != null)
            {
                if (scanIndexes.Length > 0)
                {
                    // Overall scores are recomputed in place on the list before it is handed to
                    // the graph.
                    this.refreshBarCodeScores(ref bcResults, Properties.Settings.UserSettings.OmitDecodeGrade, Properties.Settings.UserSettings.OmitDecodabilityGrade);
                    m_barCodeTrendGraphs[barCodeIndex].LoadBarCodeData(bcResults,
                                                                    passingScore,
                                                                    barCodesPerScan,
                                                                    barCodeIndex,
                                                                    scanIndexes);
                }
            }
            Controls.Add(m_barCodeTrendGraphs[barCodeIndex]);
            loc.Y += m_barCodeTrendGraphs[barCodeIndex].Height;

            return loc.Y - startingLocation.Y;
        }

        /// <summary>
        /// The static BarCode flags are set from the user settings first, ahead of every
        /// CalcOverallScore call in the loop. Each entry is read, updated and written back by
        /// index, so the new score reaches the list even if BarCodeResult is a value type.
        /// </summary>
        private void refreshBarCodeScores(ref List<BarCodeResult> bcResults, bool omitDecodeGrade, bool omitDecodabilityGrade)
        {
            BarCode.OmitDecodabilityGrade = Properties.Settings.UserSettings.OmitDecodabilityGrade;
            BarCode.OmitDecodeGrade = Properties.Settings.UserSettings.OmitDecodeGrade;
            for (int i = 0; i < bcResults.Count; i++)
            {
                var bcResult = bcResults[i];
                bcResult.OverallScore = bcResult.CalcOverallScore();
                bcResults[i] = bcResult;
            }
        }

        /// <summary>
        /// Builds one table section for a single scan's result. The title and table slots are
        /// chosen by bcResult.Index, and the scan number shown is counted from 1.
        /// </summary>
        private int loadBarCodeScanResults(bool isGearSide,
                                            BarCodeResult bcResult,
                                            double passingScore,
                                            int scanIndex,
                                            Point loc)
        {
            Point startingLocation = loc;

            int barCodeIndex = bcResult.Index;
            string bcName = string.Format("BC{0:D}", barCodeIndex + 1);
            string title = string.Format("Bar Code: Scan #{0:D} BC{1:D}", scanIndex + 1, barCodeIndex + 1);
            if (m_barCodeTitles[barCodeIndex] == null)
            {
                m_barCodeTitles[barCodeIndex] = createGraphTitle(title);
                m_barCodeTitles[barCodeIndex].ImageAlign = ContentAlignment.MiddleRight;
                m_barCodeTitles[barCodeIndex].Image = isGearSide
                    ? Properties.Resources.WHITEgear_64x64
                    : Properties.Resources.WHITEperson_64x64;
            }
            m_barCodeTitles[barCodeIndex].Location = loc;
            Controls.Add(m_barCodeTitles[barCodeIndex]);
            loc.Y += m_barCodeTitles[barCodeIndex].Height;

            // The table's data is loaded only when the table is first created; a reused table
            // keeps what it already shows.
            if (m_barCodeTables[barCodeIndex] == null)
            {
                m_barCodeTables[barCodeIndex] = new BarCodeTable(ViewType.Report);
                m_barCodeTables[barCodeIndex].Width = m_barCodeTitles[barCodeIndex].Width;
                m_barCodeTables[barCodeIndex].BackColor = Color.White;
                m_barCodeTables[barCodeIndex].LoadData(bcName, bcResult, passingScore);
            }
            m_barCodeTables[barCodeIndex].Location = new Point(loc.X, loc.Y);
            Controls.Add(m_barCodeTables[barCodeIndex]);
            loc.Y += m_barCodeTables[barCodeIndex].Height;

            return loc.Y - startingLocation.Y;
        }

        /// <summary>
        /// With the index at 0, the next PrintPage call recaptures the control and rebuilds the
        /// scaled section list.
        /// </summary>
        public void ResetPrintPage()
        {
            m_prnPageIndex = 0;
        }

        /// <summary>
        /// Called once per printed page. MarginBounds is in hundredths of an inch, so multiplying
        /// by 300 and dividing by 100 gives pixels at 300 per inch; a width of 750 becomes 2250.
        /// </summary>
        public void PrintPage(PrintPageEventArgs e)
        {
            Rectangle mb = e.MarginBounds;

            int ppi = 300;
            mb.X = ppi * e.MarginBounds.X / 100;            // Probably 1/2 inch
            mb.Y = ppi * e.MarginBounds.Y / 100;            // Probably 1/2 inch
            mb.Width = ppi * e.MarginBounds.Width / 100;    // Probably 8 inches
            mb.Height = ppi * e.MarginBounds.Height / 100;  // Probably 10 or 11 inches

            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // The capture and scaling happen on the first page only; later pages slice the image
            // kept in m_prnReportImage.
            if (m_prnPageIndex == 0)
            {
                // Generate an image of the control
                if (m_prnReportImage != null)
                    m_prnReportImage.Dispose();

                // The capture covers the whole control from its own origin, so section rectangles
                // in control coordinates map straight onto it.
                Rectangle rBounds = new Rectangle(0, 0, Bounds.Width, Bounds.Height);

                Bitmap pBitmap = new Bitmap(rBounds.Width, rBounds.Height, PixelFormat.Format24bppRgb);

	            if (m_solidsTablePanel != null)
		            m_solidsTablePanel.PantoneColorsHidden = true;
				if (m_overprintsTablePanel != null)
					m_overprintsTablePanel.PantoneColorsHidden = true;
				if (m_graysTablePanel != null)
					m_graysTablePanel.PantoneColorsHidden = true;
                if (m_g7TablePanel != null)
                    m_g7TablePanel.PantoneColorsHidden = true;
				if (m_substrateTablePanel != null)
					m_substrateTablePanel.PantoneColorsHidden = true;

				if (m_solidsTablePanel != null)
		            m_solidsTablePanel.PantoneColorsHidden = false;
	            if (m_overprintsTablePanel != null)
		            m_overprintsTablePanel.PantoneColorsHidden = false;
	            if (m_graysTablePanel != null)
		            m_graysTablePanel.PantoneColorsHidden = false;
                if (m_g7TablePanel != null)
                    m_g7TablePanel.PantoneColorsHidden = false;
	            if (m_substrateTablePanel != null)
		            m_substrateTablePanel.PantoneColorsHidden = false;

                // The border is switched off only while capturing, so it stays out of the image,
                // and is restored right after.
                var savedBorderStyle = this.BorderStyle;
                this.BorderStyle = BorderStyle.None;
                drawToBitmap(this, pBitmap, rBounds);
                this.BorderStyle = savedBorderStyle;
                
                // Prepare image for pages – Calc scaled graph margin pixel area
                Rectangle recImage = new Rectangle(0, 0, pBitmap.Width, pBitmap.Height);

                Bitmap bmSrc = pBitmap;

                // The scale never exceeds 1, so a wide report is shrunk to the margin width and a
                // narrow one keeps its size. A 3000 px capture with a 2250 px margin gives 0.75.
                double scale = Math.Min(1d, (double)mb.Width / bmSrc.Width);
                double w = scale * bmSrc.Width;
                double h = scale * bmSrc.Height;
                m_prnReportImage = new Bitmap(bmSrc, (int)Math.Round(w), (int)Math.Round(h));
                // 2250 px at 300 dpi print as 7.5 in, the 750 hundredths of margin width they were
                // fitted to: each page's slice is drawn at that size below.
                m_prnReportImage.SetResolution(ppi, ppi);
                // Only the scaled copy is kept; the full-size capture is released here.
                bmSrc.Dispose();

                // The section rectangles are rebuilt at the same scale so they line up with the
                // shrunk image. recImage sits at the origin, so its offsets subtract nothing. At
                // 0.75 a height of 270 gives 202.5, which Math.Round takes to 202.
                m_prnScaledGraphRects.Clear();
                for (int i = 0; i < m_prnGraphRectangles.Count; i++)
                {
                    Rectangle rRect = new Rectangle((int)Math.Round(scale * (m_prnGraphRectangles[i].X - recImage.X)),
                                                    (int)Math.Round(scale * (m_prnGraphRectangles[i].Y - recImage.Y)),
                                                    (int)Math.Round(scale * m_prnGraphRectangles[i].Width),
                                                    (int)Math.Round(scale * m_prnGraphRectangles[i].Height));
                    m_prnScaledGraphRects.Add(rRect);
                }
            }
            // Calc the page rectangle
            m_prnPageRect = calcPrintPageRect(mb);
            // The height is zero once the slice starts at the image bottom; nothing is drawn on
            // such a page.
            if (m_prnPageRect.Height > 0)
            {
                // Clone a portion of the Bitmap object.
                Bitmap pSubImage = m_prnReportImage.Clone(m_prnPageRect, m_prnReportImage.PixelFormat);
                // Drawn at the size it was fitted to, in the page's hundredths of an inch: Mono's
                // DrawImage(Image, Point) ignores the resolution and draws a pixel per hundredth.
                e.Graphics.DrawImage(pSubImage, new Rectangle(e.MarginBounds.Location, new Size(100 * pSubImage.Width / ppi, 100 * pSubImage.Height / ppi)));
                pSubImage.Dispose();
            }
            // Pages continue while unconsumed sections remain, because calcPrintPageRect removes
            // the sections each page takes.
            e.HasMorePages = m_prnScaledGraphRects.Count > 0;
            m_prnPageIndex++;

            // After the last page the image is freed, so another print has to start with
            // ResetPrintPage to rebuild it.
            if (!e.HasMorePages && m_prnReportImage != null)
            {
                m_prnReportImage.Dispose();
                m_prnReportImage = null;
            }
        }

        /// <summary>
        /// DrawToBitmap with the control's children drawn over it, each at its place: Mono's
        /// DrawToBitmap draws the control alone. The first child is on top, so it is drawn last.
        /// The Match report's print draws its parts with it too.
        /// </summary>
        internal static void drawToBitmap(Control control, Bitmap bitmap, Rectangle bounds)
        {
            control.DrawToBitmap(bitmap, bounds);
            // Each child's rectangle is offset from its parent's drawn position. A grandchild at
            // (5,5), inside a child at (10,20), under bounds at (0,0) lands at (15,25). Hidden
            // children are skipped.
            foreach (Control child in control.Controls.Cast<Control>().Reverse().Where(c => c.Visible))
                drawToBitmap(child, bitmap, new Rectangle(bounds.X + child.Left, bounds.Y + child.Top, child.Width, child.Height));
        }

        /// <summary>
        /// Builds the next slice at full image width. After the first page it starts at the
        /// previous slice's bottom, and only section heights are summed, never their Y positions.
        /// </summary>
        private Rectangle calcPrintPageRect(Rectangle printBounds)
        {
            // Calc page rectangle: Fit as many whole graphs into bounds as possible
            Rectangle rPage = new Rectangle(0, 0, m_prnReportImage.Width, 0);
            if (m_prnPageIndex > 0)
                rPage.Y = m_prnPageRect.Bottom;
            int i = 0;
            // Sections are taken in order while the total height stays within the page height,
            // both in 300 per inch pixels. With heights of 900, 1200 and 1000 and a 3000 px page,
            // two fit (2100), and the loop stops at the third even if a later, smaller one would
            // fit.
            foreach (Rectangle rGraph in m_prnScaledGraphRects)
            {
                if (rPage.Height + rGraph.Height <= printBounds.Height)
                {
                    i++;
                    rPage.Height += rGraph.Height;
                }
                else
                {
                    break;
                }
            }
            // A section taller than the page is still taken alone, so every page consumes at least
            // one section and printing ends.
            if (i == 0 && m_prnScaledGraphRects.Count > 0)
            {
                i++;
                rPage.Height += m_prnScaledGraphRects[0].Height;
            }
            if (rPage.Left < 0)
                rPage.X = 0;
            if (rPage.Top < 0)
                rPage.Y = 0;
            // The slice is clamped to the image so Clone stays inside the bitmap. A top at the
            // image bottom leaves a height of zero or less.
            if (rPage.Right > m_prnReportImage.Width)
                rPage.Width = m_prnReportImage.Width - rPage.Left;
            if (rPage.Bottom > m_prnReportImage.Height)
                rPage.Height = m_prnReportImage.Height - rPage.Top;

            // The consumed sections are the first i, removed from the back so the remaining
            // indexes stay valid while deleting.
            for (int j = i - 1; j >= 0; j--)
                m_prnScaledGraphRects.RemoveAt(j);

            return rPage;
        }

        /// <summary>
        /// Releases the designer's components when disposing, then hands off to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
