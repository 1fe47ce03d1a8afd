/*
 * Builds the printable report control by stacking sections vertically, showing or removing each
 * one according to flags and item counts in m_reportTemplate. loadScans is the entry point: it
 * stores the database, job and scan selection, then moves a running Point down the control. Each
 * load method places its controls at that point and returns the height it used, and the control is
 * finally sized to the total. The clear methods detach a section's controls but keep them in their
 * fields, so the lazily created titles, panels and graphs are reused on the next load. Several
 * graphs are drawn off-screen into bitmaps shown as zoomed panel backgrounds, and lists of
 * rectangles record blocks for printing. ReloadAfterDeltaTviChange re-runs the stack from below
 * the tints trend graph, so it depends on state left by an earlier loadScans.
 */
namespace telraLor
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlTypes;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using Zalterix.Object;
    using PelvaNix;
    using Job = Zalterix.Object.Job;

    public partial class ReportView : UserControl
    {
        /// <summary>
        /// Lays out the whole report from top to bottom for the given job and scans. loc is the
        /// running insertion point: each visible section is placed at loc, and loc.Y then moves
        /// past it, usually with V_SPACE added as a gap. The order of sections in this method is
        /// therefore their order on screen. For the fixed header sections, the method also records
        /// one bounding rectangle per shown section in m_prnGraphRectangles; these are stretched at
        /// the end so they tile without gaps.
        /// </summary>
        public void loadScans(ChromaDatabase dbase, Job job, int[] scanIndexes, int[] barCodeScanIndexes, WaitDlg waitDlg)
        {
            // LastScanIndex, the load methods and ReloadAfterDeltaTviChange read these fields
            // later, so they must be set before any section is built.
            this.m_dbase = dbase;
            this.m_job = job;
            this.m_scanIndexes = scanIndexes;
            // Rectangles from an earlier call are discarded, and the list is rebuilt only from the
            // sections shown this time.
            this.m_prnGraphRectangles.Clear();
            // The logo label's designer position is the top-left origin of the whole stack; when
            // no logo is shown, the general info section starts at this point instead.
            Point loc = this.logoLabel.Location;
            if (this.m_reportTemplate.Logo != null)
            {
                // Only the horizontal alignment changes; a LogoLayout value outside these three
                // cases leaves ImageAlign as it was.
                switch (this.m_reportTemplate.LogoLayout)
                {
                    case ReportTemplate.LogoLayoutType.Left:
                        this.logoLabel.ImageAlign = ContentAlignment.MiddleLeft;
                        break;

                    case ReportTemplate.LogoLayoutType.Center:
                        this.logoLabel.ImageAlign = ContentAlignment.MiddleCenter;
                        break;

                    case ReportTemplate.LogoLayoutType.Right:
                        this.logoLabel.ImageAlign = ContentAlignment.MiddleRight;
                        break;
                }
                this.logoLabel.Image = this.m_reportTemplate.Logo;
                // The label takes the image height so the next section starts right below the
                // logo.
                this.logoLabel.Height = this.m_reportTemplate.Logo.Height;
                this.logoLabel.Show();
                loc.Y = this.logoLabel.Bottom + V_SPACE;
                Rectangle bounds = this.logoLabel.Bounds;
                // The rectangle's height reaches down to loc.Y, so it includes the V_SPACE gap
                // under the logo; for example, a label with Top 10 and Bottom 70 and a V_SPACE of
                // 8 gives a height of 68.
                bounds.Height = loc.Y - this.logoLabel.Top;
                this.m_prnGraphRectangles.Add(bounds);
            }
            else
            {
                this.logoLabel.Hide();
            }
            // General info is always shown; loadGeneralInfo positions genInfoTable from loc, and
            // the table's Bottom then gives the next insertion point.
            this.loadGeneralInfo(job, dbase, loc);
            loc.Y = this.genInfoTable.Bottom + V_SPACE;
            this.genInfoTitle.Show();
            this.genInfoTable.Show();
            // Title and table form one printing rectangle, whose height again runs to loc.Y and so
            // includes the gap that follows.
            Rectangle rectangle = unionRect(this.genInfoTitle.Bounds, this.genInfoTable.Bounds);
            rectangle.Height = loc.Y - this.genInfoTitle.Top;
            this.m_prnGraphRectangles.Add(rectangle);
            // Optional sections follow the same pattern: load, move loc below the table, show both
            // controls and record their union. With no template items, both controls are hidden
            // and no rectangle is added.
            if (this.m_reportTemplate.MoreInfoItems.Length > 0)
            {
                this.loadMoreInfo(job, dbase, loc);
                // loc is read from the table's Bottom right after loadMoreInfo, so the table must
                // have its final size when that method returns.
                loc.Y = this.moreInfoTable.Bottom + V_SPACE;
                this.moreInfoTitle.Show();
                this.moreInfoTable.Show();
                Rectangle rectangle2 = unionRect(this.moreInfoTitle.Bounds, this.moreInfoTable.Bounds);
                rectangle2.Height = loc.Y - this.moreInfoTitle.Top;
                this.m_prnGraphRectangles.Add(rectangle2);
            }
            else
            {
                this.moreInfoTitle.Hide();
                this.moreInfoTable.Hide();
            }
            if (this.m_reportTemplate.MeasureInfoItems.Length > 0)
            {
                this.loadMeasInfo(job, dbase, loc);
                loc.Y = this.measInfoTable.Bottom + V_SPACE;
                this.measInfoTitle.Show();
                this.measInfoTable.Show();
                Rectangle rectangle3 = unionRect(this.measInfoTitle.Bounds, this.measInfoTable.Bounds);
                rectangle3.Height = loc.Y - this.measInfoTitle.Top;
                this.m_prnGraphRectangles.Add(rectangle3);
            }
            else
            {
                this.measInfoTitle.Hide();
                this.measInfoTable.Hide();
            }
            // Unlike the item-list sections, this section is switched by a boolean template flag.
            if (this.m_reportTemplate.ShowColorDriveInfo)
            {
                this.loadColorDriveInfo(job, dbase, loc);
                loc.Y = this.colorDriveInfoTable.Bottom + V_SPACE;
                this.colorDriveInfoTitle.Show();
                this.colorDriveInfoTable.Show();
                Rectangle rectangle4 = unionRect(this.colorDriveInfoTitle.Bounds, this.colorDriveInfoTable.Bounds);
                rectangle4.Height = loc.Y - this.colorDriveInfoTitle.Top;
                this.m_prnGraphRectangles.Add(rectangle4);
            }
            else
            {
                this.colorDriveInfoTitle.Hide();
                this.colorDriveInfoTable.Hide();
            }
            if (this.m_reportTemplate.PreviewColorBar)
            {
                // The bar must be assigned before ColorBarBounds is read for the height below.
                this.colorBarThumbnail1.SetColorBar(job.ColorBar, -1);
                this.colorBarTitle.Location = loc;
                this.colorBarThumbnail1.Location = new Point(loc.X, this.colorBarTitle.Bottom);
                // The thumbnail height leaves the same margin below the bar as above it: with
                // ColorBarBounds at Y 6 and Height 40, the control becomes 6 + 40 + 6 = 52 pixels
                // tall.
                this.colorBarThumbnail1.Height = (this.colorBarThumbnail1.ColorBarBounds.Y + this.colorBarThumbnail1.ColorBarBounds.Height) + this.colorBarThumbnail1.ColorBarBounds.Y;
                this.colorBarThumbnail1.SetColorBar(job.ColorBar, -1);
                loc.Y = this.colorBarThumbnail1.Bottom + V_SPACE;
                this.colorBarThumbnail1.Show();
                this.colorBarTitle.Show();
                Rectangle rectangle5 = unionRect(this.colorBarTitle.Bounds, this.colorBarThumbnail1.Bounds);
                rectangle5.Height = loc.Y - this.colorBarTitle.Top;
                this.m_prnGraphRectangles.Add(rectangle5);
            }
            else
            {
                this.colorBarThumbnail1.Hide();
                this.colorBarTitle.Hide();
            }
            // Scan notes come from the last entry of the selected scan list, or -1 when that list
            // is empty. The array itself must not be null here, because its Length is read
            // directly, whereas LastScanIndex tolerates null.
            int index = (this.m_scanIndexes.Length > 0) ? this.m_scanIndexes[this.m_scanIndexes.Length - 1] : -1;
            // Notes appear only when the index is valid for job.Scans and ShowScanNotes is set; in
            // every other case both note controls are hidden.
            if ((job.Scans != null) && ((job.Scans.Length > 0) && (index >= 0) && (job.Scans.Length > index)))
            {
                if (this.m_reportTemplate.ShowScanNotes)
                {
                    // Header and label are stacked by setting only their Top values, so they keep
                    // their designer X positions.
                    this.scannotesheader.Top = loc.Y;
                    loc.Y += this.scannotesheader.Height;
                    this.scannoteslabel.Text = job.Scans[index].Comment;
                    this.scannoteslabel.Top = loc.Y;
                    loc.Y += this.scannoteslabel.Height + V_SPACE;
                    this.scannotesheader.Show();
                    this.scannoteslabel.Show();
                    Rectangle rectangle6 = unionRect(this.scannotesheader.Bounds, this.scannoteslabel.Bounds);
                    rectangle6.Height = loc.Y - this.scannotesheader.Top;
                    this.m_prnGraphRectangles.Add(rectangle6);
                }
                else
                {
                    this.scannotesheader.Hide();
                    this.scannoteslabel.Hide();
                }
            }
            else
            {
                this.scannotesheader.Hide();
                this.scannoteslabel.Hide();
            }
            // From here on, each load method returns the height it consumed, which is added to
            // loc.Y. No extra V_SPACE comes before the summary, because loc already includes the
            // gap after the previous header section.
            if (this.m_reportTemplate.SummaryItems.Length > 0)
            {
                // calcSummary runs first so that loadSummary has current values to display.
                this.calcSummary();
                loc.Y += this.loadSummary(job, loc);
            }
            else
            {
                this.hideSummary();
            }
            // Each later section adds one V_SPACE before itself. When the template has no items
            // for a section, its clear method removes any controls left from a previous load.
            if (this.m_reportTemplate.SolidItems.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadSolids(job, loc);
            }
            else
            {
                this.clearSolids();
            }
            if (this.m_reportTemplate.TintItems.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadTints(job, loc);
            }
            else
            {
                this.clearTints();
            }
            if (this.m_reportTemplate.OverprintItems.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadOverprints(job, loc);
            }
            else
            {
                this.clearOverprints();
            }
            if (this.m_reportTemplate.GrayItems.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadGrays(job, loc);
            }
            else
            {
                this.clearGrays();
            }
            if (this.m_reportTemplate.G7Items.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadG7(job, loc);
            }
            else
            {
                this.clearG7();
            }
            if (this.m_reportTemplate.SubstrateItems.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadSubstrate(job, loc);
            }
            else
            {
                this.clearSubstrate();
            }
            if (this.m_reportTemplate.ScoreCardItems.Length > 0)
            {
                loc.Y += V_SPACE;
                // Score cards are read from the database on every load and passed in together with
                // the job.
                loc.Y += this.loadScoreCard(dbase.GetScoreCards(false), job, loc);
            }
            else
            {
                this.clearScoreCard();
            }
            if (this.m_reportTemplate.ColorDriveItems.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadColorDrive(job, loc);
            }
            else
            {
                this.clearColorDrive();
            }
            // Bar codes are switched by a type setting rather than an item list, and the
            // separately supplied barCodeScanIndexes choose the scans used for them.
            if (this.m_reportTemplate.BarCodes != ReportTemplate.BarCodeType.None)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadBarCodes(job, barCodeScanIndexes, loc);
            }
            else
            {
                this.clearBarCodes();
            }
            // Each print rectangle except the last is stretched down to the top of the next one,
            // so consecutive blocks tile without gaps: tops of 0, 120 and 300 give heights of 120
            // and 180, and the last rectangle keeps its own height.
            int i = 0;
            while (i < (this.m_prnGraphRectangles.Count - 1))
            {
                Rectangle rect = this.m_prnGraphRectangles[i];
                rect.Height = this.m_prnGraphRectangles[i + 1].Top - rect.Top;
                this.m_prnGraphRectangles[i] = rect;
                i++;
            }
            // The control's final height is the end of the stack plus the top and bottom padding;
            // position and width are kept.
            int height = loc.Y + this.Padding.Vertical;
            this.SetBounds(this.Bounds.X, this.Bounds.Y, this.Bounds.Width, height);
        }

        /// <summary>
        /// Rebuilds only the sections below the tints TVI trend graph, reusing the job and database
        /// stored by loadScans. It must therefore run after loadScans has created
        /// m_tintsTVITrendGraph. Sections above that graph and the print rectangles are left
        /// untouched.
        /// </summary>
        private void ReloadAfterDeltaTviChange()
        {
            Job job = this.m_job;
            ChromaDatabase dbase = this.m_dbase;
            // The restart point is just under the trend graph plus one gap, and each following
            // section then adds its own leading V_SPACE, as in loadScans.
            Point loc = this.m_tintsTVITrendGraph.Location;
            loc.Y += this.m_tintsTVITrendGraph.Height + V_SPACE;
            if (this.m_reportTemplate.OverprintItems.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadOverprints(job, loc);
            }
            else
            {
                this.clearOverprints();
            }
            if (this.m_reportTemplate.GrayItems.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadGrays(job, loc);
            }
            else
            {
                this.clearGrays();
            }
            if (this.m_reportTemplate.G7Items.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadG7(job, loc);
            }
            else
            {
                this.clearG7();
            }
            if (this.m_reportTemplate.SubstrateItems.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadSubstrate(job, loc);
            }
            else
            {
                this.clearSubstrate();
            }
            if (this.m_reportTemplate.ScoreCardItems.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadScoreCard(dbase.GetScoreCards(false), job, loc);
            }
            else
            {
                this.clearScoreCard();
            }
            if (this.m_reportTemplate.ColorDriveItems.Length > 0)
            {
                loc.Y += V_SPACE;
                loc.Y += this.loadColorDrive(job, loc);
            }
            else
            {
                this.clearColorDrive();
            }
            // The control height is recomputed from the new end of the stack, and Refresh repaints
            // the shifted sections at once.
            int height = loc.Y + this.Padding.Vertical;
            this.SetBounds(this.Bounds.X, this.Bounds.Y, this.Bounds.Width, height);
            this.Refresh();
        }

        /// <summary>
        /// Detaches every solids control that has been created. The fields keep their objects, so
        /// the next load reuses them instead of building new ones. The null checks skip controls
        /// never created, and removing a control that is not currently in Controls has no effect.
        /// </summary>
        private void clearSolids()
        {
            if (this.m_solidsTableTitle != null)
            {
                base.Controls.Remove(this.m_solidsTableTitle);
            }
            if (this.m_solidsTablePanel != null)
            {
                base.Controls.Remove(this.m_solidsTablePanel);
            }
            if (this.m_solidsDeltaETitle != null)
            {
                base.Controls.Remove(this.m_solidsDeltaETitle);
            }
            if (this.m_solidsDeltaEGraph != null)
            {
                base.Controls.Remove(this.m_solidsDeltaEGraph);
            }
            if (this.m_solidsDensityTitle != null)
            {
                base.Controls.Remove(this.m_solidsDensityTitle);
            }
            if (this.m_solidsDensityGraph != null)
            {
                base.Controls.Remove(this.m_solidsDensityGraph);
            }
            if (this.m_solidsSpiderTitle != null)
            {
                base.Controls.Remove(this.m_solidsSpiderTitle);
            }
            if (this.m_solidsSpiderGraphPanel != null)
            {
                base.Controls.Remove(this.m_solidsSpiderGraphPanel);
            }
            if (this.m_solidsChromaHueTitle != null)
            {
                base.Controls.Remove(this.m_solidsChromaHueTitle);
            }
            if (this.m_solidsChromaHueGraph != null)
            {
                base.Controls.Remove(this.m_solidsChromaHueGraph);
            }
            if (this.m_solidsCurvesTitle != null)
            {
                base.Controls.Remove(this.m_solidsCurvesTitle);
            }
            if (this.m_solidsCurvesPanel != null)
            {
                base.Controls.Remove(this.m_solidsCurvesPanel);
            }
            if (this.m_solidsDeltaETrendTitle != null)
            {
                base.Controls.Remove(this.m_solidsDeltaETrendTitle);
            }
            if (this.m_solidsDeltaETrendGraph != null)
            {
                base.Controls.Remove(this.m_solidsDeltaETrendGraph);
            }
            if (this.m_solidsDeltaDTrendTitle != null)
            {
                base.Controls.Remove(this.m_solidsDeltaDTrendTitle);
            }
            if (this.m_solidsDeltaDTrendGraph != null)
            {
                base.Controls.Remove(this.m_solidsDeltaDTrendGraph);
            }
        }

        /// <summary>
        /// Same detach-and-keep pattern, applied to the tints table, TVI curves and TVI trend
        /// controls and their titles.
        /// </summary>
        private void clearTints()
        {
            if (this.m_tintsTableTitle != null)
            {
                base.Controls.Remove(this.m_tintsTableTitle);
            }
            if (this.m_tintsTablePanel != null)
            {
                base.Controls.Remove(this.m_tintsTablePanel);
            }
            if (this.m_tintsTVICurvesTitle != null)
            {
                base.Controls.Remove(this.m_tintsTVICurvesTitle);
            }
            if (this.m_tintsTVICurvesGraph != null)
            {
                base.Controls.Remove(this.m_tintsTVICurvesGraph);
            }
            if (this.m_tintsTVITrendTitle != null)
            {
                base.Controls.Remove(this.m_tintsTVITrendTitle);
            }
            if (this.m_tintsTVITrendGraph != null)
            {
                base.Controls.Remove(this.m_tintsTVITrendGraph);
            }
        }

        /// <summary>
        /// Removes the overprints table and its delta E trend graph with their titles; both
        /// loadScans and ReloadAfterDeltaTviChange call it.
        /// </summary>
        private void clearOverprints()
        {
            if (this.m_overprintsTableTitle != null)
            {
                base.Controls.Remove(this.m_overprintsTableTitle);
            }
            if (this.m_overprintsTablePanel != null)
            {
                base.Controls.Remove(this.m_overprintsTablePanel);
            }
            if (this.m_overprintsDeltaETrendTitle != null)
            {
                base.Controls.Remove(this.m_overprintsDeltaETrendTitle);
            }
            if (this.m_overprintsDeltaETrendGraph != null)
            {
                base.Controls.Remove(this.m_overprintsDeltaETrendGraph);
            }
        }

        /// <summary>
        /// Removes the grays table, the delta Lab graph and the delta E trend graph, each with its
        /// title.
        /// </summary>
        private void clearGrays()
        {
            if (this.m_graysTableTitle != null)
            {
                base.Controls.Remove(this.m_graysTableTitle);
            }
            if (this.m_graysTablePanel != null)
            {
                base.Controls.Remove(this.m_graysTablePanel);
            }
            if (this.m_graysDeltaLabTitle != null)
            {
                base.Controls.Remove(this.m_graysDeltaLabTitle);
            }
            if (this.m_graysDeltaLabGraph != null)
            {
                base.Controls.Remove(this.m_graysDeltaLabGraph);
            }
            if (this.m_graysDeltaETrendTitle != null)
            {
                base.Controls.Remove(this.m_graysDeltaETrendTitle);
            }
            if (this.m_graysDeltaETrendGraph != null)
            {
                base.Controls.Remove(this.m_graysDeltaETrendGraph);
            }
        }

        /// <summary>
        /// Removes the G7 table and the four G7 panels with their titles; each title and control is
        /// checked on its own, since either may be null.
        /// </summary>
        private void clearG7()
        {
            if (this.m_g7TableTitle != null)
            {
                base.Controls.Remove(this.m_g7TableTitle);
            }
            if (this.m_g7TablePanel != null)
            {
                base.Controls.Remove(this.m_g7TablePanel);
            }
            if (this.m_g7HCTitle != null)
            {
                base.Controls.Remove(this.m_g7HCTitle);
            }
            if (this.m_g7HCPanel != null)
            {
                base.Controls.Remove(this.m_g7HCPanel);
            }
            if (this.m_g7HRTitle != null)
            {
                base.Controls.Remove(this.m_g7HRTitle);
            }
            if (this.m_g7HRPanel != null)
            {
                base.Controls.Remove(this.m_g7HRPanel);
            }
            if (this.m_g7SCTitle != null)
            {
                base.Controls.Remove(this.m_g7SCTitle);
            }
            if (this.m_g7SCPanel != null)
            {
                base.Controls.Remove(this.m_g7SCPanel);
            }
            if (this.m_g7CMY100Title != null)
            {
                base.Controls.Remove(this.m_g7CMY100Title);
            }
            if (this.m_g7CMY100Panel != null)
            {
                base.Controls.Remove(this.m_g7CMY100Panel);
            }
        }

        /// <summary>
        /// Removes the substrate table, the delta Lab graph and the four substrate trend graphs
        /// (delta E, L, a and b), each with its title.
        /// </summary>
        private void clearSubstrate()
        {
            if (this.m_substrateTableTitle != null)
            {
                base.Controls.Remove(this.m_substrateTableTitle);
            }
            if (this.m_substrateTablePanel != null)
            {
                base.Controls.Remove(this.m_substrateTablePanel);
            }
            if (this.m_substrateDeltaLabTitle != null)
            {
                base.Controls.Remove(this.m_substrateDeltaLabTitle);
            }
            if (this.m_substrateDeltaLabGraph != null)
            {
                base.Controls.Remove(this.m_substrateDeltaLabGraph);
            }
            if (this.m_substrateDeltaETrendTitle != null)
            {
                base.Controls.Remove(this.m_substrateDeltaETrendTitle);
            }
            if (this.m_substrateDeltaETrendGraph != null)
            {
                base.Controls.Remove(this.m_substrateDeltaETrendGraph);
            }
            if (this.m_substrateDeltaLTrendTitle != null)
            {
                base.Controls.Remove(this.m_substrateDeltaLTrendTitle);
            }
            if (this.m_substrateDeltaLTrendGraph != null)
            {
                base.Controls.Remove(this.m_substrateDeltaLTrendGraph);
            }
            if (this.m_substrateDeltaATrendTitle != null)
            {
                base.Controls.Remove(this.m_substrateDeltaATrendTitle);
            }
            if (this.m_substrateDeltaATrendGraph != null)
            {
                base.Controls.Remove(this.m_substrateDeltaATrendGraph);
            }
            if (this.m_substrateDeltaBTrendTitle != null)
            {
                base.Controls.Remove(this.m_substrateDeltaBTrendTitle);
            }
            if (this.m_substrateDeltaBTrendGraph != null)
            {
                base.Controls.Remove(this.m_substrateDeltaBTrendGraph);
            }
        }

        /// <summary>
        /// Removes the score card title and table if they exist.
        /// </summary>
        private void clearScoreCard()
        {
            if (this.m_scoreCardTableTitle != null)
            {
                base.Controls.Remove(this.m_scoreCardTableTitle);
            }
            if (this.m_scoreCardTablePanel != null)
            {
                base.Controls.Remove(this.m_scoreCardTablePanel);
            }
        }

        /// <summary>
        /// Removes the color drive scores title and view if they exist.
        /// </summary>
        private void clearColorDrive()
        {
            if (this.m_colorDriveScoresTitle != null)
            {
                base.Controls.Remove(this.m_colorDriveScoresTitle);
            }
            if (this.m_colorDriveScoresView != null)
            {
                base.Controls.Remove(this.m_colorDriveScoresView);
            }
        }

        /// <summary>
        /// Bar code controls are held in three lists, so every element of each list is detached; a
        /// null list is skipped.
        /// </summary>
        private void clearBarCodes()
        {
            if (this.m_barCodeTitles != null)
            {
                foreach (Label label in this.m_barCodeTitles)
                {
                    base.Controls.Remove(label);
                }
            }
            if (this.m_barCodeTables != null)
            {
                foreach (BarCodeTable table in this.m_barCodeTables)
                {
                    base.Controls.Remove(table);
                }
            }
            if (this.m_barCodeTrendGraphs != null)
            {
                foreach (TrendGraphView view in this.m_barCodeTrendGraphs)
                {
                    base.Controls.Remove(view);
                }
            }
        }

        /// <summary>
        /// Every section heading copies its size, colors and font from genInfoTitle, so all
        /// headings match the general info heading. The heading's width then sets the width of most
        /// graphs and tables placed under it.
        /// </summary>
        private Label createGraphTitle(string title)
        {
            return new Label
            {
                Size = this.genInfoTitle.Size,
                BackColor = this.genInfoTitle.BackColor,
                ForeColor = this.genInfoTitle.ForeColor,
                Font = this.genInfoTitle.Font,
                Text = title,
                TextAlign = ContentAlignment.MiddleLeft
            };
        }

        /// <summary>
        /// Index of the most recent selected scan, meaning the last element of m_scanIndexes, or -1
        /// when the array is null or empty. Callers must still check the value against
        /// job.Scans.Length.
        /// </summary>
        private int LastScanIndex
        {
            get
            {
                return ((this.m_scanIndexes != null) && (this.m_scanIndexes.Length > 0)) ? this.m_scanIndexes[this.m_scanIndexes.Length - 1] : -1;
            }
        }

        /// <summary>
        /// Places the solids heading and table at loc and returns the pixels used. Title and panel
        /// are created on first use and reused afterwards; each call adds them to Controls again
        /// and reloads the table from the job.
        /// </summary>
        private int loadSolidsTable(Job job, Point loc)
        {
            Point locStart = loc;
            if (this.m_solidsTableTitle == null)
            {
                this.m_solidsTableTitle = this.createGraphTitle(Strings.StringConstants.SolidsTable);
            }
            this.m_solidsTableTitle.Location = loc;
            base.Controls.Add(this.m_solidsTableTitle);
            // One extra pixel separates the heading from the table.
            loc.Y += this.m_solidsTableTitle.Height + 1;
            if (this.m_solidsTablePanel == null)
            {
                // The panel is inset within the heading's width: 1 pixel in from the left (see the
                // Location below) and 2 pixels short of the right edge.
                this.m_solidsTablePanel = new SolidsTablePanel(ViewType.Report);
                this.m_solidsTablePanel.Width = this.m_solidsTableTitle.Width - 3;
            }
            this.m_solidsTablePanel.Location = new Point(loc.X + 1, loc.Y);
            if (job != null)
            {
                // The table receives both job forms: the converted one and the original.
                PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);
                PressSideType both = PressSideType.Both;
                if (oldJob.IsVisionJob)
                {
                    // For vision jobs, the side to show is parsed from a user setting string, and
                    // Enum.Parse throws ArgumentException if the stored text is not a
                    // PressSideType name. All other jobs show both sides.
                    both = (PressSideType)Enum.Parse(typeof(PressSideType), telraLor.Properties.Settings.UserSettings.SolidsTable_Sides);
                }
                bool showStableColumn = false;
                // The Average (Production) report (ColorProof) averages the production scans. The
                // graphs below follow the same rule.
                if (this.m_reportTemplate.Type == ReportTemplate.ReportType.ColorProof)
                {
                    showStableColumn = true;
                }
                // InitFromJob sets up the table first, and LoadFromScan then fills it from one
                // scan; both receive the same showStableColumn flag.
                this.m_solidsTablePanel.InitFromJob(oldJob, job, both, showStableColumn);
                this.m_solidsTablePanel.ShowLCH = this.m_reportTemplate.ShowLCH;
                // Scan values are loaded only for a valid last index; otherwise the table stays as
                // InitFromJob left it.
                if ((job.Scans.Length > 0) && ((this.LastScanIndex >= 0) && (this.LastScanIndex < job.Scans.Length)))
                {
                    this.m_solidsTablePanel.LoadFromScan(oldJob, job, this.LastScanIndex, showStableColumn);
                }
            }
            // The panel's height follows its filled content, even when job is null and nothing was
            // loaded.
            this.m_solidsTablePanel.Height = this.m_solidsTablePanel.FilledHeight;
            base.Controls.Add(this.m_solidsTablePanel);
            loc.Y += this.m_solidsTablePanel.Height;
            return loc.Y - locStart.Y;
        }

        /// <summary>
        /// Places the solids delta E heading and graph at loc and returns the height used; unlike
        /// the table, the graph has no extra pixel gap below its heading.
        /// </summary>
        private int loadSolidsDeltaEGraph(Job job, Point loc)
        {
            Point locStart = loc;
            if (this.m_solidsDeltaETitle == null)
            {
                this.m_solidsDeltaETitle = this.createGraphTitle(Strings.StringConstants.SolidsDeltaE);
            }
            this.m_solidsDeltaETitle.Location = loc;
            base.Controls.Add(this.m_solidsDeltaETitle);
            loc.Y += this.m_solidsDeltaETitle.Height;
            if (this.m_solidsDeltaEGraph == null)
            {
                this.m_solidsDeltaEGraph = new DeltaEGraphView(ViewType.Report);
                // On first creation, the graph is widened to the heading width and its height is
                // scaled by the same ratio, which keeps its proportions: a 350 by 200 default
                // under a 700-pixel heading becomes 700 by 400.
                double scale = ((double)this.m_solidsDeltaETitle.Width) / ((double)this.m_solidsDeltaEGraph.Width);
                this.m_solidsDeltaEGraph.Width = this.m_solidsDeltaETitle.Width;
                this.m_solidsDeltaEGraph.Height = (int)(scale * this.m_solidsDeltaEGraph.Height);
                this.m_solidsDeltaEGraph.GraphBackColor = Color.FromArgb(240, 240, 240);
            }
            this.m_solidsDeltaEGraph.Location = loc;
            if (job != null)
            {
                bool showStableColumn = false;
                if (this.m_reportTemplate.Type != ReportTemplate.ReportType.ColorProof)
                {
                    showStableColumn = false;
                }
                else
                {
                    showStableColumn = true;
                }
                // The stable flag is true only for ColorProof reports, matching the solids table,
                // and the graph loads both press sides at the last selected scan.
                this.m_solidsDeltaEGraph.LoadData(job, this.LastScanIndex, PressSideType.Both, showStableColumn);
            }
            base.Controls.Add(this.m_solidsDeltaEGraph);
            loc.Y += this.m_solidsDeltaEGraph.Height;
            return loc.Y - locStart.Y;
        }

        /// <summary>
        /// Same structure as the delta E graph, with a density graph under its own heading; scaling
        /// to the heading width happens once, at creation.
        /// </summary>
        private int loadSolidsDensityGraph(Job job, Point loc)
        {
            Point locStart = loc;
            if (this.m_solidsDensityTitle == null)
            {
                this.m_solidsDensityTitle = this.createGraphTitle(Strings.StringConstants.SolidsDeltaD);
            }
            this.m_solidsDensityTitle.Location = loc;
            base.Controls.Add(this.m_solidsDensityTitle);
            loc.Y += this.m_solidsDensityTitle.Height;
            if (this.m_solidsDensityGraph == null)
            {
                this.m_solidsDensityGraph = new DensityGraphView(ViewType.Report);
                double scale = ((double)this.m_solidsDensityTitle.Width) / ((double)this.m_solidsDensityGraph.Width);
                this.m_solidsDensityGraph.Width = this.m_solidsDensityTitle.Width;
                this.m_solidsDensityGraph.Height = (int)(scale * this.m_solidsDensityGraph.Height);
                this.m_solidsDensityGraph.GraphBackColor = Color.FromArgb(240, 240, 240);
            }
            this.m_solidsDensityGraph.Location = loc;
            if (job != null)
            {
                bool showStableColumn = false;
                if (this.m_reportTemplate.Type == ReportTemplate.ReportType.ColorProof)
                {
                    showStableColumn = true;
                }
                this.m_solidsDensityGraph.LoadData(job, this.LastScanIndex, PressSideType.Both, showStableColumn);
            }
            base.Controls.Add(this.m_solidsDensityGraph);
            loc.Y += this.m_solidsDensityGraph.Height;
            return loc.Y - locStart.Y;
        }

        /// <summary>
        /// The spider graph itself is never added to Controls. It is rendered off-screen into a
        /// bitmap that fills the background of a zoomed panel, and that panel is what the report
        /// shows and what the returned height measures.
        /// </summary>
        private int loadSolidsSpiderGraph(Job job, Point loc)
        {
            double scale;
            Bitmap image;
            Point locStart = loc;
            if (this.m_solidsSpiderTitle == null)
            {
                this.m_solidsSpiderTitle = this.createGraphTitle(Strings.StringConstants.SolidsSpiderGamut);
            }
            this.m_solidsSpiderTitle.Location = loc;
            base.Controls.Add(this.m_solidsSpiderTitle);
            loc.Y += this.m_solidsSpiderTitle.Height;
            if (this.m_solidsSpiderGraph == null)
            {
                this.m_solidsSpiderGraph = new SpiderGamutView(ViewType.Report);
                this.m_solidsSpiderGraph.BackColor = Color.White;
            }
            if (job != null)
            {
                bool showStableColumn = false;
                if (this.m_reportTemplate.Type == ReportTemplate.ReportType.ColorProof)
                {
                    showStableColumn = true;
                }
                this.m_solidsSpiderGraph.LoadFromJob(job, this.LastScanIndex, PressSideType.Both, showStableColumn);
                this.m_solidsSpiderGraph.ShowLCH = this.m_reportTemplate.ShowLCH;
            }
            if (this.m_solidsSpiderGraphPanel == null)
            {
                this.m_solidsSpiderGraphPanel = new Panel();
                this.m_solidsSpiderGraphPanel.BackgroundImageLayout = ImageLayout.Zoom;
            }
            // The panel is resized on every call: its width is the heading width and its height is
            // the graph height scaled by the same ratio, so Zoom layout shows the bitmap
            // undistorted. For example, a 400 by 400 graph under an 800-pixel heading gives an 800
            // by 800 panel.
            scale = ((double)this.m_solidsSpiderTitle.Width) / ((double)this.m_solidsSpiderGraph.Width);
            this.m_solidsSpiderGraphPanel.Width = this.m_solidsSpiderTitle.Width;
            this.m_solidsSpiderGraphPanel.Height = (int)(this.m_solidsSpiderGraph.Height * scale);
            // The previous bitmap's GDI+ memory is released before a new bitmap is assigned.
            if (this.m_solidsSpiderGraphPanel.BackgroundImage != null)
            {
                this.m_solidsSpiderGraphPanel.BackgroundImage.Dispose();
            }
            // The bitmap matches the graph's own size, and scaling to the panel happens only on
            // display; the 24bpp format has no alpha channel.
            image = new Bitmap(this.m_solidsSpiderGraph.Width, this.m_solidsSpiderGraph.Height, PixelFormat.Format24bppRgb);
            if (image != null)
            {
                drawToBitmap(this.m_solidsSpiderGraph, image, new Rectangle(0, 0, image.Width, image.Height));
                this.m_solidsSpiderGraphPanel.BackgroundImage = image;
            }
            this.m_solidsSpiderGraphPanel.Location = loc;
            base.Controls.Add(this.m_solidsSpiderGraphPanel);
            loc.Y += this.m_solidsSpiderGraphPanel.Height;
            return loc.Y - locStart.Y;
        }

        /// <summary>
        /// Places the chroma-hue heading and graph. Unlike the other graphs, its height comes from
        /// CalcPreferredHeight for the job rather than from a fixed ratio.
        /// </summary>
        private int loadSolidsChromaHueGraph(Job job, Point loc)
        {
            Point locStart = loc;
            if (this.m_solidsChromaHueTitle == null)
            {
                this.m_solidsChromaHueTitle = this.createGraphTitle(Strings.StringConstants.SolidsChromaHue);
            }
            this.m_solidsChromaHueTitle.Location = loc;
            base.Controls.Add(this.m_solidsChromaHueTitle);
            loc.Y += this.m_solidsChromaHueTitle.Height;
            if (this.m_solidsChromaHueGraph == null)
            {
                this.m_solidsChromaHueGraph = new ChromaHueView(ViewType.Report);
                this.m_solidsChromaHueGraph.BackColor = Color.White;
                double scale = ((double)this.m_solidsChromaHueTitle.Width) / ((double)this.m_solidsChromaHueGraph.Width);
                this.m_solidsChromaHueGraph.Width = this.m_solidsChromaHueTitle.Width;
            }
            if (job != null)
            {
                bool showStableColumn = false;
                if (this.m_reportTemplate.Type != ReportTemplate.ReportType.ColorProof)
                {
                    showStableColumn = false;
                }
                else
                {
                    showStableColumn = true;
                }
                this.m_solidsChromaHueGraph.LoadFromJob(job, this.LastScanIndex, PressSideType.Both, null, showStableColumn);
                // Height is set after LoadFromJob, and the position is updated only when a job is
                // given, so with a null job the graph stays where it was.
                this.m_solidsChromaHueGraph.Height = this.m_solidsChromaHueGraph.CalcPreferredHeight(job);
                this.m_solidsChromaHueGraph.Location = loc;
            }
            base.Controls.Add(this.m_solidsChromaHueGraph);
            loc.Y += this.m_solidsChromaHueGraph.Height;
            return loc.Y - locStart.Y;
        }

        /// <summary>
        /// Draws one curves graph per solid standard of the job into a single bitmap shown on a
        /// zoomed panel, and records each curve's area in m_solidsCurvesPrintRects. With a null
        /// job, nothing is placed and 0 is returned.
        /// </summary>
        private int loadSolidsCurvesGraphs(Job job, Point loc)
        {
            if (job == null)
            {
                return 0;
            }
            Point locStart = loc;
            if (this.m_solidsCurvesTitle == null)
            {
                this.m_solidsCurvesTitle = this.createGraphTitle(Strings.StringConstants.SolidsCurves);
            }
            this.m_solidsCurvesTitle.Location = loc;
            base.Controls.Add(this.m_solidsCurvesTitle);
            loc.Y += this.m_solidsCurvesTitle.Height;
            // A new CurvesView is built on each call purely as a renderer; it is scaled to the
            // heading width and never added to Controls.
            CurvesView view = new CurvesView(ViewType.Report);
            int gap = 30;
            double scale = ((double)this.m_solidsCurvesTitle.Width) / ((double)view.Width);
            view.Width = this.m_solidsCurvesTitle.Width;
            view.Height = (int)(scale * view.Height);
            view.ReadOnly = true;
            if (this.m_solidsCurvesPanel == null)
            {
                this.m_solidsCurvesPanel = new Panel();
                this.m_solidsCurvesPanel.BackgroundImageLayout = ImageLayout.Zoom;
            }
            // Clearing the background here means a job without solid standards shows an empty
            // panel rather than the previous bitmap.
            if (this.m_solidsCurvesPanel.BackgroundImage != null)
            {
                this.m_solidsCurvesPanel.BackgroundImage.Dispose();
                this.m_solidsCurvesPanel.BackgroundImage = null;
            }
            this.m_solidsCurvesPanel.Width = this.m_solidsCurvesTitle.Width;
            ColorObject[] standards = job.FindSolidStandards();
            // The panel stacks one curve height plus a 30-pixel gap per standard: 3 standards at a
            // view height of 200 give 690 pixels, while no standards give a zero-height panel and
            // no bitmap.
            this.m_solidsCurvesPanel.Height = standards.Length * (view.Height + gap);
            Bitmap image = (standards.Length > 0) ? new Bitmap(this.m_solidsCurvesPanel.Width, this.m_solidsCurvesPanel.Height, PixelFormat.Format24bppRgb) : null;
            if (image != null)
            {
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    // The bitmap is filled white first, so the gaps between curves show white.
                    graphics.FillRectangle(Brushes.White, 0, 0, image.Width, image.Height);
                }
                this.m_solidsCurvesPrintRects.Clear();
                int y = 0;
                int index = 0;
                while (index < standards.Length)
                {
                    // The renderer is cleared and reloaded for each standard index, then drawn at
                    // its own y offset; in the example above, the rectangles land at y 0, 230 and
                    // 460.
                    view.ClearData();
                    view.LoadFromJob(job, this.LastScanIndex, index, PressSideType.Both);
                    Rectangle rect = new Rectangle(0, y, view.Width, view.Height);
                    drawToBitmap(view, image, rect);
                    y += view.Height + gap;
                    this.m_solidsCurvesPrintRects.Add(rect);
                    index++;
                }
                // As with the page rectangles in loadScans, each curve rectangle except the last
                // is stretched to the next one's top so that it includes the gap, giving heights
                // of 230, 230 and 200.
                for (index = 0; index < (this.m_solidsCurvesPrintRects.Count - 1); index++)
                {
                    Rectangle printRect = this.m_solidsCurvesPrintRects[index];
                    printRect.Height = this.m_solidsCurvesPrintRects[index + 1].Top - printRect.Top;
                    this.m_solidsCurvesPrintRects[index] = printRect;
                }
                this.m_solidsCurvesPanel.BackgroundImage = image;
            }
            // The panel goes at loc below the heading, and the returned height covers both the
            // heading and the panel.
            this.m_solidsCurvesPanel.Location = loc;
            base.Controls.Add(this.m_solidsCurvesPanel);
            loc.Y += this.m_solidsCurvesPanel.Height;
            return loc.Y - locStart.Y;
        }
    }
}
