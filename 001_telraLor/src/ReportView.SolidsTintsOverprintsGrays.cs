/*
 * Lays out the solids, tints, overprints and gray-balance parts of a report by stacking title
 * labels and graph or table controls down the page from a starting point. Each section method
 * clears its old controls, then, for each element its report-template list contains, calls a
 * loader that places a title, creates its view once and reuses it, loads data from the job and
 * returns the height it used. The section method adds that height plus V_SPACE to its running Y
 * and records a print rectangle per element in m_prnGraphRectangles. Most views still take a
 * PelvaNix.Job, so loaders convert the job with ObjectConverter before loading data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;
using Zalterix.CommonControls;
using PelvaNix;
using Zalterix.ColorLibrary;
using Zalterix.Vision.Data;
using System.Drawing.Printing;
using static Zalterix.Object.ReportTemplate;
using System.Drawing.Imaging;
using DaldaVex.Extensions;
using Zalterix.BarCode;
using System.Linq;
using System.Collections.Concurrent;
using Zalterix.Utility;
using Zalterix.ProductRegistration.Data;
using Zalterix.Extensions;
using PatchType = PelvaNix.PatchType;

namespace telraLor
{
	public partial class ReportView : UserControl
	{
		/// <summary>
		/// Places the solids Delta E trend title and graph at loc and returns title height plus
		/// graph height. Both controls are created on first use and then kept, so later calls only
		/// move them and reload data. With a null job the controls are still placed and sized, but
		/// no data is loaded.
		/// </summary>
		private int loadSolidsDeltaETrendGraph(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;

			if (m_solidsDeltaETrendTitle == null)
			{
				m_solidsDeltaETrendTitle = createGraphTitle(StringConstants.SolidsDeltaETrend);
			}
			m_solidsDeltaETrendTitle.Location = loc;
			this.Controls.Add(m_solidsDeltaETrendTitle);
			loc.Y += m_solidsDeltaETrendTitle.Height;

			if (m_solidsDeltaETrendGraph == null)
			{
				m_solidsDeltaETrendGraph = new TrendGraphView();
				m_solidsDeltaETrendGraph.AdjustForReport();

				// Stretches the graph to the title's width and scales its height by the same
				// factor to keep its shape, then caps it at 600. Example: title 900 wide, default
				// graph 600x400 gives a ratio of 1.5 and a height of 600. A default 300x400 graph
				// would give 1200, cut to 600.
				double ratio = (double)m_solidsDeltaETrendTitle.Width / (double)m_solidsDeltaETrendGraph.Width;
				m_solidsDeltaETrendGraph.Width = m_solidsDeltaETrendTitle.Width;
				m_solidsDeltaETrendGraph.Height = (int)(ratio * m_solidsDeltaETrendGraph.Height);
				m_solidsDeltaETrendGraph.Height = Math.Min(m_solidsDeltaETrendGraph.Height, 600);
			}
			m_solidsDeltaETrendGraph.Location = loc;

			if (job != null)
			{
				ColorObject[] colors = job.FindSolidStandards();

				TrendGraphOptions options = new TrendGraphOptions();
				options.m_DataType = "Delta E";
				options.m_IsLine = true;
				options.m_ShowSolids = true;
				options.m_scanIndexes = m_scanIndexes;
				List<GraphColorInfo> cols = new List<GraphColorInfo>();
				// Only standards whose spot or process group is enabled for Delta E are graphed.
				// m_InkIndex keeps the index into the full standards array, so skipped entries
				// leave gaps. For example, if index 2 is a disabled spot, the indexes are 0, 1 and
				// 3.
				for (int i = 0; i < colors.Length; i++)
				{
					if (colors[i].IsSpot() && !job.AllowSpotSolidsDE) continue;
					if (!colors[i].IsSpot() && !job.AllowProcessSolidsDE) continue;

					GraphColorInfo info = new GraphColorInfo();
					info.m_Color = colors[i].GetColor();
					info.m_DotPercent = 100.0;
					info.m_InkIndex = i;
					info.m_PatchType = PatchType.SD;
					cols.Add(info);
				}
				options.m_WhichSolids = cols.ToArray();

				//Trend graph is using the old job, so convert it.
				PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);

				m_solidsDeltaETrendGraph.LoadData(oldJob, options, false);
			}
			this.Controls.Add(m_solidsDeltaETrendGraph);
			loc.Y += m_solidsDeltaETrendGraph.Height;

			// The difference from the starting Y is what the caller adds to its own running
			// position.
			return loc.Y - locStart.Y;
		}

		/// <summary>
		/// Same layout, sizing and reuse as the Delta E trend. It graphs density instead, and
		/// filters solids on the density (DD) flags rather than the Delta E ones.
		/// </summary>
		private int loadSolidsDeltaDensityTrendGraph(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;

			if (m_solidsDeltaDTrendTitle == null)
			{
				m_solidsDeltaDTrendTitle = createGraphTitle(StringConstants.SolidsDeltaDTrend);
			}
			m_solidsDeltaDTrendTitle.Location = loc;
			this.Controls.Add(m_solidsDeltaDTrendTitle);
			loc.Y += m_solidsDeltaDTrendTitle.Height;

			if (m_solidsDeltaDTrendGraph == null)
			{
				m_solidsDeltaDTrendGraph = new TrendGraphView();
				m_solidsDeltaDTrendGraph.AdjustForReport();

				double ratio = (double)m_solidsDeltaDTrendTitle.Width / (double)m_solidsDeltaDTrendGraph.Width;
				m_solidsDeltaDTrendGraph.Width = m_solidsDeltaDTrendTitle.Width;
				m_solidsDeltaDTrendGraph.Height = (int)(ratio * m_solidsDeltaDTrendGraph.Height);
				m_solidsDeltaDTrendGraph.Height = Math.Min(m_solidsDeltaDTrendGraph.Height, 600);
			}
			m_solidsDeltaDTrendGraph.Location = loc;

			if (job != null)
			{
				ColorObject[] colors = job.FindSolidStandards();

				TrendGraphOptions options = new TrendGraphOptions();
				options.m_DataType = "Density";
				options.m_IsLine = true;
				options.m_ShowSolids = true;
				options.m_scanIndexes = m_scanIndexes;
				List<GraphColorInfo> cols = new List<GraphColorInfo>();
				for (int i = 0; i < colors.Length; i++)
				{
					if (colors[i].IsSpot() && !job.AllowSpotSolidsDD) continue;
					if (!colors[i].IsSpot() && !job.AllowProcessSolidsDD) continue;

					GraphColorInfo info = new GraphColorInfo();
					info.m_Color = colors[i].GetColor();
					info.m_DotPercent = 100.0;
					info.m_InkIndex = i;
					info.m_PatchType = PatchType.SD;

					cols.Add(info);
				}
				options.m_WhichSolids = cols.ToArray();

				//Trend graph is using the old job, so convert it.
				PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);

				m_solidsDeltaDTrendGraph.LoadData(oldJob, options, false);
			}
			this.Controls.Add(m_solidsDeltaDTrendGraph);
			loc.Y += m_solidsDeltaDTrendGraph.Height;

			return loc.Y - locStart.Y;
		}

		/// <summary>
		/// Builds the solids section in a fixed order: table, Delta E graph, density graph, spider,
		/// color map, density curves, Delta E trend, density trend. The order of the checks below
		/// is the order on the page. The returned height includes the spacing after every element
		/// that was added.
		/// </summary>
		private int loadSolids(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;
			int spacing = V_SPACE;

			Rectangle rect;

			// Removes the controls of the previous load before any are placed again.
			clearSolids();

			// The table depends only on the template. The graphs below also need at least one of
			// the matching spot or process flags on the job.
			if (m_reportTemplate.SolidItems.Contains(SolidElementType.Table))
			{
				loc.Y += loadSolidsTable(job, loc);
				loc.Y += spacing;
				// The print rectangle spans the title and content horizontally. Its height runs
				// from the title top to the current Y, so it includes the trailing spacing.
				// Example: title top 100 and loc.Y 560 after spacing give a height of 460.
				rect = unionRect(m_solidsTableTitle.Bounds, m_solidsTablePanel.Bounds);
				rect.Height = loc.Y - m_solidsTableTitle.Top;
				m_prnGraphRectangles.Add(rect);
			}

			if (m_reportTemplate.SolidItems.Contains(SolidElementType.DeltaELabGraph) &&
				(job.AllowProcessSolidsDE || job.AllowSpotSolidsDE))
			{
				loc.Y += loadSolidsDeltaEGraph(job, loc);
				loc.Y += spacing;
				rect = unionRect(m_solidsDeltaETitle.Bounds, m_solidsDeltaEGraph.Bounds);
				rect.Height = loc.Y - m_solidsDeltaETitle.Top;
				m_prnGraphRectangles.Add(rect);
			}

			if (m_reportTemplate.SolidItems.Contains(SolidElementType.DensityGraph) &&
				(job.AllowProcessSolidsDD || job.AllowSpotSolidsDD))
			{
				loc.Y += loadSolidsDensityGraph(job, loc);
				loc.Y += spacing;
				rect = unionRect(m_solidsDensityTitle.Bounds, m_solidsDensityGraph.Bounds);
				rect.Height = loc.Y - m_solidsDensityTitle.Top;
				m_prnGraphRectangles.Add(rect);
			}

			if (m_reportTemplate.SolidItems.Contains(SolidElementType.Spider) &&
				(job.AllowProcessSolidsDE || job.AllowSpotSolidsDE))
			{
				loc.Y += loadSolidsSpiderGraph(job, loc);
				loc.Y += spacing;
				rect = unionRect(m_solidsSpiderTitle.Bounds, m_solidsSpiderGraphPanel.Bounds);
				rect.Height = loc.Y - m_solidsSpiderTitle.Top;
				m_prnGraphRectangles.Add(rect);
			}

			if (m_reportTemplate.SolidItems.Contains(SolidElementType.ColorMap) &&
				(job.AllowProcessSolidsDE || job.AllowSpotSolidsDE))
			{
				loc.Y += loadSolidsChromaHueGraph(job, loc);
				loc.Y += spacing;
				// The chroma-hue graph can print as several pieces. CalcPrintRects returns them
				// relative to the graph, so each one is offset into this control's coordinates.
				// The first piece is extended up to include the title, and the last is stretched
				// down to loc.Y to include the spacing. With a single piece both changes apply:
				// the top moves to the title first, then the height reaches loc.Y.
				List<Rectangle> rects = m_solidsChromaHueGraph.CalcPrintRects();
				for (int i = 0; i < rects.Count; i++)
				{
					rect = rects[i];
					rect.Offset(m_solidsChromaHueGraph.Bounds.X, m_solidsChromaHueGraph.Bounds.Y);
					if (i == 0)
					{
						rect.Height = rect.Bottom - m_solidsChromaHueTitle.Top;
						rect.Y = m_solidsChromaHueTitle.Top;
					}
					if (i == rects.Count - 1)
					{
						rect.Height = loc.Y - rect.Top;
					}
					m_prnGraphRectangles.Add(rect);
				}
			}

			if (m_reportTemplate.SolidItems.Contains(SolidElementType.DensityCurve))
			{
				loc.Y += loadSolidsCurvesGraphs(job, loc);
				loc.Y += spacing;
				// Uses the same first/last stretching as the chroma-hue pieces, but the stored
				// curve rectangles are relative to m_solidsCurvesPanel, so they are offset by the
				// panel's position.
				for (int i = 0; i < m_solidsCurvesPrintRects.Count; i++)
				{
					rect = m_solidsCurvesPrintRects[i];
					rect.Offset(m_solidsCurvesPanel.Bounds.X, m_solidsCurvesPanel.Bounds.Y);
					if (i == 0)
					{
						rect.Height = rect.Bottom - m_solidsCurvesTitle.Top;
						rect.Y = m_solidsCurvesTitle.Top;
					}
					if (i == m_solidsCurvesPrintRects.Count - 1)
					{
						rect.Height = loc.Y - rect.Top;
					}
					m_prnGraphRectangles.Add(rect);
				}
			}

			if (m_reportTemplate.SolidItems.Contains(SolidElementType.DeltaETrend) &&
				(job.AllowProcessSolidsDE || job.AllowSpotSolidsDE))
			{
				loc.Y += loadSolidsDeltaETrendGraph(job, loc);
				loc.Y += spacing;
				rect = unionRect(m_solidsDeltaETrendTitle.Bounds, m_solidsDeltaETrendGraph.Bounds);
				rect.Height = loc.Y - m_solidsDeltaETrendTitle.Top;
				m_prnGraphRectangles.Add(rect);
			}

			if (m_reportTemplate.SolidItems.Contains(SolidElementType.DensityTrend) &&
				(job.AllowProcessSolidsDD || job.AllowSpotSolidsDD))
			{
				loc.Y += loadSolidsDeltaDensityTrendGraph(job, loc);
				loc.Y += spacing;
				rect = unionRect(m_solidsDeltaDTrendTitle.Bounds, m_solidsDeltaDTrendGraph.Bounds);
				rect.Height = loc.Y - m_solidsDeltaDTrendTitle.Top;
				m_prnGraphRectangles.Add(rect);
			}

			return loc.Y - locStart.Y;
		}

		/// <summary>
		/// Places the tints table title and panel and returns their combined height plus the
		/// 1-pixel border gap. The panel's width is reset on every call here, while the overprints
		/// and grays tables set it only when the panel is created.
		/// </summary>
		private int loadTintsTable(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;

			if (m_tintsTableTitle == null)
			{
				m_tintsTableTitle = createGraphTitle(StringConstants.TintsTable);
			}
			m_tintsTableTitle.Location = loc;
			this.Controls.Add(m_tintsTableTitle);
			loc.Y += m_tintsTableTitle.Height + 1; // +1 accounting for thin vertical borders on child panels

			if (m_tintsTablePanel == null)
			{
				m_tintsTablePanel = new TintsTablePanel(ViewType.Report);
			}
			m_tintsTablePanel.Width = m_tintsTableTitle.Width - 1;
			m_tintsTablePanel.Location = new Point(loc.X + 1, loc.Y); // -1 accounting for thin vertical borders on child panels
			
			if (job != null)
			{
				// A Compare-type template changes how the table panels load and show their data,
				// so the flag is passed to both calls.
				bool isReportTemplateCompare = false;
				if (m_reportTemplate.Type == ReportTemplate.ReportType.Compare) isReportTemplateCompare = true;

				//Initialize and load tints data - still need old job since table uses it.
				PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);

				m_tintsTablePanel.InitFromJob(oldJob, job, PressSideType.Both, isReportTemplateCompare);
				// Scan data is loaded only when LastScanIndex points at an existing scan. Example:
				// with 3 scans, only 0 to 2 load; -1 or 3 leave the panel just initialized.
				if (job.Scans.Length > 0 && LastScanIndex >= 0 && LastScanIndex < job.Scans.Length)
					m_tintsTablePanel.LoadFromScan(oldJob, job, LastScanIndex, isReportTemplateCompare);
			}
			// The height is set after loading so the panel fits the rows it now holds.
			m_tintsTablePanel.Height = m_tintsTablePanel.FilledHeight;
			this.Controls.Add(m_tintsTablePanel);
			loc.Y += m_tintsTablePanel.Height;

			return loc.Y - locStart.Y;
		}

		/// <summary>
		/// Places the tints TVI curves title and graph and returns their height. With a null job it
		/// returns 0 and adds no controls. The curves load from the single scan at LastScanIndex.
		/// </summary>
		private int loadTintsTVICurves(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;

			if (job == null) return 0;

			if (m_tintsTVICurvesTitle == null)
			{
				m_tintsTVICurvesTitle = createGraphTitle(StringConstants.TintsTVI);
			}
			m_tintsTVICurvesTitle.Location = loc;
			this.Controls.Add(m_tintsTVICurvesTitle);
			loc.Y += m_tintsTVICurvesTitle.Height;

			if (m_tintsTVICurvesGraph == null)
			{
				m_tintsTVICurvesGraph = new DotGainCurvesView(ViewType.Report);

				// Uses the same width-matching and 600-pixel cap as the trend graphs. The white
				// backgrounds apply only when the view is first created.
				double ratio = (double)m_tintsTVICurvesTitle.Width / (double)m_tintsTVICurvesGraph.Width;
				m_tintsTVICurvesGraph.Width = m_tintsTVICurvesTitle.Width;
				m_tintsTVICurvesGraph.Height = (int)(ratio * m_tintsTVICurvesGraph.Height);
				m_tintsTVICurvesGraph.Height = Math.Min(m_tintsTVICurvesGraph.Height, 600);
				m_tintsTVICurvesGraph.BackColor = Color.White;
				m_tintsTVICurvesGraph.GraphBackColor = Color.White;
			}
			m_tintsTVICurvesGraph.Location = loc;

			//Load data from old job since curves view is using it.
			PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);
			m_tintsTVICurvesGraph.LoadFromJob(oldJob, LastScanIndex, PressSideType.Both);

			this.Controls.Add(m_tintsTVICurvesGraph);
			loc.Y += m_tintsTVICurvesGraph.Height;

			return loc.Y - locStart.Y;
		}

		/// <summary>
		/// Places the tints delta TVI trend title and graph and returns their height, or 0 with no
		/// controls added when the job is null. Unlike the curves, the trend loads the set of scans
		/// in m_scanIndexes.
		/// </summary>
		private int loadTintsTVITrend(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;

			if (job == null) return 0;

			if (m_tintsTVITrendTitle == null)
			{
				m_tintsTVITrendTitle = createGraphTitle(StringConstants.TintsDeltaTVITrend);
			}
			m_tintsTVITrendTitle.Location = loc;
			this.Controls.Add(m_tintsTVITrendTitle);
			loc.Y += m_tintsTVITrendTitle.Height;

			if (m_tintsTVITrendGraph == null)
			{
				m_tintsTVITrendGraph = new DotGainTrendView(ViewType.Report);
				// Handlers are attached only when the view is created, so reloading the report
				// does not subscribe ReloadAfterDeltaTviChange more than once.
				m_tintsTVITrendGraph.DotGainTrendViewChckChngEvent += new DotGainTrendViewChckChngHandler(ReloadAfterDeltaTviChange);

				double ratio = (double)m_tintsTVITrendTitle.Width / (double)m_tintsTVITrendGraph.Width;
				m_tintsTVITrendGraph.Width = m_tintsTVITrendTitle.Width;
				m_tintsTVITrendGraph.Height = (int)(ratio * m_tintsTVITrendGraph.Height);
				m_tintsTVITrendGraph.Height = Math.Min(m_tintsTVITrendGraph.Height, 600);
				m_tintsTVITrendGraph.SizeChanged += new EventHandler(m_tintsTVITrendGraph_SizeChanged);
			}
			m_tintsTVITrendGraph.Location = loc;

			//Load data from old job since trend view is using it.
			PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);

			m_tintsTVITrendGraph.LoadJob(oldJob, m_scanIndexes, PressSideType.Both);

			this.Controls.Add(m_tintsTVITrendGraph);
			loc.Y += m_tintsTVITrendGraph.Height;

			return loc.Y - locStart.Y;
		}

		private void m_tintsTVITrendGraph_SizeChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Builds the tints section in order: table, TVI curves, TVI trend. Each element depends
		/// only on the template's TintItems, with no job flags. Each element added gets V_SPACE
		/// below it and one print rectangle from its title top to the current Y.
		/// </summary>
		private int loadTints(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;
			int spacing = V_SPACE;

			Rectangle rect;

			clearTints();

			if (m_reportTemplate.TintItems.Contains(TintElementType.Table))
			{
				loc.Y += loadTintsTable(job, loc);
				loc.Y += spacing;
				rect = unionRect(m_tintsTableTitle.Bounds, m_tintsTablePanel.Bounds);
				rect.Height = loc.Y - m_tintsTableTitle.Top;
				m_prnGraphRectangles.Add(rect);
			}

			if (m_reportTemplate.TintItems.Contains(TintElementType.TVICurve))
			{
				loc.Y += loadTintsTVICurves(job, loc);
				loc.Y += spacing;
				rect = unionRect(m_tintsTVICurvesTitle.Bounds, m_tintsTVICurvesGraph.Bounds);
				rect.Height = loc.Y - m_tintsTVICurvesTitle.Top;
				m_prnGraphRectangles.Add(rect);
			}

			if (m_reportTemplate.TintItems.Contains(TintElementType.TVITrend))
			{
				loc.Y += loadTintsTVITrend(job, loc);
				loc.Y += spacing;
				rect = unionRect(m_tintsTVITrendTitle.Bounds, m_tintsTVITrendGraph.Bounds);
				rect.Height = loc.Y - m_tintsTVITrendTitle.Top;
				m_prnGraphRectangles.Add(rect);
			}

			return loc.Y - locStart.Y;
		}
		/// <summary>
		/// Places the overprints table title and panel, following the same +1 border offset and
		/// scan-index guard as the tints table. The width comes from the title only when the panel
		/// is first created.
		/// </summary>
		private int loadOverprintsTable(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;

			if (m_overprintsTableTitle == null)
			{
				m_overprintsTableTitle = createGraphTitle(StringConstants.OverprintsTable);
			}
			m_overprintsTableTitle.Location = loc;
			this.Controls.Add(m_overprintsTableTitle);
			loc.Y += m_overprintsTableTitle.Height + 1; // +1 accounting for thin vertical borders on child panels

			if (m_overprintsTablePanel == null)
			{
				m_overprintsTablePanel = new OverprintsTablePanel(ViewType.Report);
				m_overprintsTablePanel.Width = m_overprintsTableTitle.Width - 1;
			}
			m_overprintsTablePanel.Location = new Point(loc.X + 1, loc.Y); // -1 accounting for thin vertical borders on child panels

			if (job != null)
			{
				bool isReportTemplateCompare = false;
				if (m_reportTemplate.Type == ReportTemplate.ReportType.Compare) isReportTemplateCompare = true;

				//Initialize and load overprint data - still need old job since table uses it.
				PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);

				m_overprintsTablePanel.InitFromJob(oldJob, job, PressSideType.Both, isReportTemplateCompare);
				// ShowLCH is copied from the template before LoadFromScan, so a scan loaded just
				// after it uses the current setting.
				m_overprintsTablePanel.ShowLCH = m_reportTemplate.ShowLCH;
				if (job.Scans.Length > 0 && LastScanIndex >= 0 && LastScanIndex < job.Scans.Length)
					m_overprintsTablePanel.LoadFromScan(oldJob, job, LastScanIndex, isReportTemplateCompare);
			}
			m_overprintsTablePanel.Height = m_overprintsTablePanel.FilledHeight;
			this.Controls.Add(m_overprintsTablePanel);
			loc.Y += m_overprintsTablePanel.Height;
			return loc.Y - locStart.Y;
		}

		/// <summary>
		/// Places the overprints Delta E trend title and graph and returns their height. Every
		/// overprint standard is graphed; there is no filtering by spot or process flags, and no
		/// ink index is set.
		/// </summary>
		private int loadOverprintsDeltaETrendGraph(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;

			if (m_overprintsDeltaETrendTitle == null)
			{
				m_overprintsDeltaETrendTitle = createGraphTitle(MasterLocalizationList.OverprintsDeltaETrend);
			}
			m_overprintsDeltaETrendTitle.Location = loc;
			this.Controls.Add(m_overprintsDeltaETrendTitle);
			loc.Y += m_overprintsDeltaETrendTitle.Height;

			if (m_overprintsDeltaETrendGraph == null)
			{
				m_overprintsDeltaETrendGraph = new TrendGraphView();
				m_overprintsDeltaETrendGraph.AdjustForReport();

				double ratio = (double)m_overprintsDeltaETrendTitle.Width / (double)m_overprintsDeltaETrendGraph.Width;
				m_overprintsDeltaETrendGraph.Width = m_overprintsDeltaETrendTitle.Width;
				m_overprintsDeltaETrendGraph.Height = (int)(ratio * m_overprintsDeltaETrendGraph.Height);
				m_overprintsDeltaETrendGraph.Height = Math.Min(m_overprintsDeltaETrendGraph.Height, 600);
			}
			m_overprintsDeltaETrendGraph.Location = loc;

			if (job != null)
			{
				ColorObject[] colors = job.FindOverprintStandards();

				TrendGraphOptions options = new TrendGraphOptions();
				options.m_DataType = "Delta E";
				options.m_IsLine = true;
				options.m_ShowOverprints = true;
				// The array has one entry per overprint standard. A standard whose color type is
				// CY, MY or CM gets the matching patch type. Any other type leaves m_PatchType as
				// GraphColorInfo sets it.
				options.m_WhichOverprints = new GraphColorInfo[colors.Length];
				options.m_scanIndexes = m_scanIndexes;
				for (int i = 0; i < colors.Length; i++)
				{
					options.m_WhichOverprints[i] = new GraphColorInfo();
					options.m_WhichOverprints[i].m_Color = colors[i].GetColor();
					options.m_WhichOverprints[i].m_DotPercent = 100.0;
					if (colors[i].GetColorType() == ColorCMYKPlusN.ColorType.CY)
					{
						options.m_WhichOverprints[i].m_PatchType = PatchType.CY;
					}
					else if (colors[i].GetColorType() == ColorCMYKPlusN.ColorType.MY)
					{
						options.m_WhichOverprints[i].m_PatchType = PatchType.MY;
					}
					else if (colors[i].GetColorType() == ColorCMYKPlusN.ColorType.CM)
					{
						options.m_WhichOverprints[i].m_PatchType = PatchType.CM;
					}
				}

				//Trend graph is using the old job, so convert it.
				PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);

				m_overprintsDeltaETrendGraph.LoadData(oldJob, options, false);
			}
			this.Controls.Add(m_overprintsDeltaETrendGraph);
			loc.Y += m_overprintsDeltaETrendGraph.Height;

			return loc.Y - locStart.Y;
		}

		/// <summary>
		/// Builds the overprints section: the table, then the Delta E trend, each depending only on
		/// the template's OverprintItems. Each added element is followed by V_SPACE and gets one
		/// print rectangle from its title top to the current Y.
		/// </summary>
		private int loadOverprints(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;
			int spacing = V_SPACE;

			Rectangle rect;

			clearOverprints();

			if (m_reportTemplate.OverprintItems.Contains(OverprintElementType.Table))
			{
				loc.Y += loadOverprintsTable(job, loc);
				loc.Y += spacing;
				rect = unionRect(m_overprintsTableTitle.Bounds, m_overprintsTablePanel.Bounds);
				rect.Height = loc.Y - m_overprintsTableTitle.Top;
				m_prnGraphRectangles.Add(rect);
			}

			if (m_reportTemplate.OverprintItems.Contains(OverprintElementType.DeltaETrend))
			{
				loc.Y += loadOverprintsDeltaETrendGraph(job, loc);
				loc.Y += spacing;
				rect = unionRect(m_overprintsDeltaETrendTitle.Bounds, m_overprintsDeltaETrendGraph.Bounds);
				rect.Height = loc.Y - m_overprintsDeltaETrendTitle.Top;
				m_prnGraphRectangles.Add(rect);
			}

			return loc.Y - locStart.Y;
		}

		/// <summary>
		/// Places the gray-balance table title and panel and returns their height. The 28-point
		/// font is applied only when the panel is first created. Unlike the other tables,
		/// InitFromJob takes only the converted job. The Compare flag is passed only to
		/// LoadFromScan.
		/// </summary>
		private int loadGraysTable(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;

			if (m_graysTableTitle == null)
			{
				m_graysTableTitle = createGraphTitle(StringConstants.GrayBalanceTable);
			}
			m_graysTableTitle.Location = loc;
			this.Controls.Add(m_graysTableTitle);
			loc.Y += m_graysTableTitle.Height + 1; // +1 accounting for thin vertical borders on child panels

			if (m_graysTablePanel == null)
			{
				m_graysTablePanel = new GraysTablePanel(ViewType.Report);
				m_graysTablePanel.Width = m_graysTableTitle.Width - 1;
				m_graysTablePanel.Font = new Font(m_graysTablePanel.Font.FontFamily, 28.0f);
			}
			m_graysTablePanel.Location = new Point(loc.X + 1, loc.Y); // -1 accounting for thin vertical borders on child panels

			if (job != null)
			{
				bool isReportTemplateCompare = false;
				if (m_reportTemplate.Type == ReportTemplate.ReportType.Compare) isReportTemplateCompare = true;

				//Initialize and load gray balance data - still need old job since table uses it.
				PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);

				m_graysTablePanel.InitFromJob(oldJob);
				m_graysTablePanel.ShowLCH = m_reportTemplate.ShowLCH;
				if (job.Scans.Length > 0 && LastScanIndex >= 0 && LastScanIndex < job.Scans.Length)
					m_graysTablePanel.LoadFromScan(oldJob, job, LastScanIndex, isReportTemplateCompare);
			}
			m_graysTablePanel.Height = m_graysTablePanel.FilledHeight;
			this.Controls.Add(m_graysTablePanel);
			loc.Y += m_graysTablePanel.Height;
			return loc.Y - locStart.Y;
		}

		/// <summary>
		/// Places the gray-balance delta Lab title and graph and returns their height. The graph's
		/// width matches the title, but its height is not scaled. The height changes only when a
		/// job is loaded; with a null job it keeps its current value.
		/// </summary>
		private int loadGraysDeltaLabGraph(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;

			if (m_graysDeltaLabTitle == null)
			{
				m_graysDeltaLabTitle = createGraphTitle(StringConstants.GrayBalanceDeltaLab);
			}
			m_graysDeltaLabTitle.Location = loc;
			this.Controls.Add(m_graysDeltaLabTitle);
			loc.Y += m_graysDeltaLabTitle.Height;

			if (m_graysDeltaLabGraph == null)
			{
				m_graysDeltaLabGraph = new DeltaLabGraphView(ViewType.Report);
				m_graysDeltaLabGraph.BackColor = Color.White;
				m_graysDeltaLabGraph.ShowSingleColumn();
				m_graysDeltaLabGraph.Width = m_graysDeltaLabTitle.Width;
			}
			m_graysDeltaLabGraph.Location = loc;

			if (job != null)
			{
				bool isReportTemplateCompare = false;
				if (m_reportTemplate.Type == ReportTemplate.ReportType.Compare) isReportTemplateCompare = true;
				// A Compare template shows gray balance averaged over the production scans;
				// otherwise the single scan at LastScanIndex is used.
				if (isReportTemplateCompare)
					m_graysDeltaLabGraph.LoadGrayBalanceDataFromAvgProdScans(job);
				else
					m_graysDeltaLabGraph.LoadGrayBalanceDataFromJob(job, LastScanIndex);

				m_graysDeltaLabGraph.Height = m_graysDeltaLabGraph.FilledHeight;
			}
			this.Controls.Add(m_graysDeltaLabGraph);
			loc.Y += m_graysDeltaLabGraph.Height;

			return loc.Y - locStart.Y;
		}
		/// <summary>
		/// Places the gray-balance Delta E trend title and graph and returns their height. Sizing
		/// and reuse match the other trend graphs. One entry is built per gray-balance standard.
		/// </summary>
		private int loadGrayBalanceDeltaETrendGraph(Zalterix.Object.Job job, Point loc)
		{
			Point locStart = loc;

			if (m_graysDeltaETrendTitle == null)
			{
				m_graysDeltaETrendTitle = createGraphTitle(MasterLocalizationList.GrayBalanceDeltaETrend);
			}
			m_graysDeltaETrendTitle.Location = loc;
			this.Controls.Add(m_graysDeltaETrendTitle);
			loc.Y += m_graysDeltaETrendTitle.Height;

			if (m_graysDeltaETrendGraph == null)
			{
				m_graysDeltaETrendGraph = new TrendGraphView();
				m_graysDeltaETrendGraph.AdjustForReport();

				double ratio = (double)m_graysDeltaETrendTitle.Width / (double)m_graysDeltaETrendGraph.Width;
				m_graysDeltaETrendGraph.Width = m_graysDeltaETrendTitle.Width;
				m_graysDeltaETrendGraph.Height = (int)(ratio * m_graysDeltaETrendGraph.Height);
				m_graysDeltaETrendGraph.Height = Math.Min(m_graysDeltaETrendGraph.Height, 600);
			}
			m_graysDeltaETrendGraph.Location = loc;

			if (job != null)
			{
				ColorObject[] colors = job.FindGrayBalanceStandards();

				TrendGraphOptions options = new TrendGraphOptions();
				options.m_DataType = "Delta E";
				options.m_IsLine = true;
				options.m_ShowGrayBals = true;
				options.m_WhichGrayBals = new GraphColorInfo[colors.Length];
				options.m_scanIndexes = m_scanIndexes;
				for (int i = 0; i < colors.Length; i++)
				{
					options.m_WhichGrayBals[i] = new GraphColorInfo();
					options.m_WhichGrayBals[i].m_Color = colors[i].GetColor();
					options.m_WhichGrayBals[i].m_PatchType = PatchType.BAL;
					// The cast drops the fractional part of each CMY value stored on the entry,
					// for example 50.7 becomes 50. The first three values are read as C, M and Y.
					double[] cmy = colors[i].GetCMY();
					options.m_WhichGrayBals[i].m_CMY.C = (int)cmy[0];
					options.m_WhichGrayBals[i].m_CMY.M = (int)cmy[1];
					options.m_WhichGrayBals[i].m_CMY.Y = (int)cmy[2];
				}

				//Trend graph is using the old job, so convert it.
				PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);

				m_graysDeltaETrendGraph.LoadData(oldJob, options, false);
			}
			this.Controls.Add(m_graysDeltaETrendGraph);
			loc.Y += m_graysDeltaETrendGraph.Height;

			return loc.Y - locStart.Y;
		}
	}
}
