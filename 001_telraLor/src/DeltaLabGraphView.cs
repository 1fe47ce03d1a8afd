/*
 * Shows up to four delta-L panels for a Job, each a light bar beside an EllipseGraph: one panel
 * for the substrate, or one per gray-balance CMY type present. The data comes either from a single
 * scan or from an average over the production scans. Each Load method first calls ClearData. Once
 * the job is non-null it sizes the graphs through ChromaHueView.CalcGraphSize and setGraphSize. It
 * then fills panels in order: it derives the axis top, draws the bar bitmap with imageForDeltaL,
 * writes the axis labels with setAxisLabels and hands the Lab values to the EllipseGraph.
 * setGraphSize owns layout, as a two-by-two grid or, after ShowSingleColumn, one column, and
 * m_numPanelsUsed records how many slots are filled for FilledHeight and CalcPrintRects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace telraLor
{
	/// <summary>
	/// The four slots share one pattern: slot N uses headerN and panelN, and inside the panel
	/// lightBarN, lightTitleN, the maxLN, topMidLN, tgtLN, botMidLN and minLN axis labels and
	/// ellipseGraphN; index 0 in the helper methods means slot 1.
	/// </summary>
	public class DeltaLabGraphView : UserControl
	{
		/// <summary>
		/// Number of slots the last load filled, 0 to 4. Slots fill from slot 1 upward with no
		/// gaps, so FilledHeight and CalcPrintRects treat the first m_numPanelsUsed slots as the
		/// visible ones.
		/// </summary>
		private int m_numPanelsUsed = 0;
		/// <summary>
		/// In Report view this is tripled in the constructor, and setGraphSize then reuses it
		/// instead of any newly computed size.
		/// </summary>
		private System.Drawing.Size m_graphSize;			   // the size of each graph. (we make them square)
		/// <summary>
		/// Fixed at construction. Report changes layout, scaling and colors in the constructor and
		/// makes setGraphSize keep m_graphSize, while Normal makes setGraphSize add room for the
		/// title label.
		/// </summary>
		private ViewType m_viewType = ViewType.Normal;
		/// <summary>
		/// Layout switch read by setGraphSize: false gives a two-by-two grid, true stacks the
		/// slots. Only ShowSingleColumn sets it, and nothing sets it back.
		/// </summary>
		private bool m_showingSingleColumn = false;
		/// <summary>
		/// Display color of the most recent standard, set from its L, a and b before each bar is
		/// drawn, so with several slots it holds the last one. The six-parameter imageForDeltaL
		/// fills the tolerance band with it at half opacity.
		/// </summary>
		private Color m_stdColor = Color.White;

		private Label titleLabel;
		protected EllipseGraph ellipseGraph1;
		protected Panel lightBar1;
		protected Label lightTitle1;
		private Label tgtL1;
		private Label topMidL1;
		private Label botMidL1;
		private Label maxL1;
		private Label minL1;
		protected Label noDataLabel;
		protected EllipseGraph ellipseGraph2;
		private Label minL2;
		protected Panel lightBar2;
		protected Label lightTitle2;
		private Label maxL2;
		private Label botMidL2;
		private Label topMidL2;
		private Label tgtL2;
		protected EllipseGraph ellipseGraph3;
		private Label minL3;
		protected Panel lightBar3;
		protected Label lightTitle3;
		private Label maxL3;
		private Label botMidL3;
		private Label topMidL3;
		private Label tgtL3;
		protected EllipseGraph ellipseGraph4;
		private Label minL4;
		protected Panel lightBar4;
		protected Label lightTitle4;
		private Label maxL4;
		private Label botMidL4;
		private Label topMidL4;
		private Label tgtL4;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private Panel panel4;
		private Label header1;
		private Label header2;
		private Label header3;
		private Label header4;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Normal view: init builds the controls and lays out four graphs sized for the current
		/// top-level form.
		/// </summary>
		public DeltaLabGraphView()
		{
			init();
		}
		/// <summary>
		/// Report view first builds the Normal layout through init. It then stacks the header and
		/// panel pairs in one column, scales every control by three and whitens the panels. The
		/// switch has no other case, so any other view type only gets the final resize.
		/// </summary>
		public DeltaLabGraphView(ViewType viewType)
		{
			m_viewType = viewType;

			init();


			switch (viewType)
			{
				case ViewType.Report:
					{
						float FontScale = 3;
						titleLabel.Hide();
						header1.Top = 0;
						header1.Left = 0;
						panel1.Top = header1.Bottom;
						panel1.Left = 0;
						// The gap below each panel is three times its vertical margin, using the
						// same factor as the control scaling that follows.
						header2.Top = panel1.Bottom +(int)(FontScale*panel1.Margin.Vertical);
						header2.Left = header1.Left;
						panel2.Top = header2.Bottom;
						panel2.Left = panel1.Left;

						header3.Top = panel2.Bottom + (int)(FontScale * panel2.Margin.Vertical);
						header3.Left = header1.Left;
						panel3.Top = header3.Bottom;
						panel3.Left = panel1.Left;

						header4.Top = panel3.Bottom + (int)(FontScale * panel3.Margin.Vertical);
						header4.Left = header1.Left;
						panel4.Top = header4.Bottom;
						panel4.Left = panel1.Left;
						// Scaling is applied to this control, then to its direct children, then
						// explicitly to each panel's children.
						GUITools.ApplyScaleToControl(FontScale, this);
						foreach (Control ctrl in Controls)
							GUITools.ApplyScaleToControl(FontScale, ctrl);

						foreach (Control ctrl in panel1.Controls)
							GUITools.ApplyScaleToControl(FontScale, ctrl);

						foreach (Control ctrl in panel2.Controls)
							GUITools.ApplyScaleToControl(FontScale, ctrl);

						foreach (Control ctrl in panel3.Controls)
							GUITools.ApplyScaleToControl(FontScale, ctrl);

						foreach (Control ctrl in panel4.Controls)
							GUITools.ApplyScaleToControl(FontScale, ctrl);
						// Tripling m_graphSize after init's layout means later setGraphSize calls
						// in Report view reuse this size rather than a fresh CalcGraphSize result.
						m_graphSize = new Size((int)(FontScale * m_graphSize.Width), (int)(FontScale * m_graphSize.Height));

						ellipseGraph1.IsReportView = true;
						ellipseGraph2.IsReportView = true;
						ellipseGraph3.IsReportView = true;
						ellipseGraph4.IsReportView = true;

						// Margins are reset after IsReportView is set, and only then are the light
						// bars re-fitted, because each bar takes its top and height from its
						// graph's GraphRect.
						ellipseGraph1.RestoreDefaultMargins();
						ellipseGraph2.RestoreDefaultMargins();
						ellipseGraph3.RestoreDefaultMargins();
						ellipseGraph4.RestoreDefaultMargins();

						panel1.BackColor = Color.White;
						panel2.BackColor = Color.White;
						panel3.BackColor = Color.White;
						panel4.BackColor = Color.White;

						ellipseGraph1.BackColor = Color.White;
						ellipseGraph2.BackColor = Color.White;
						ellipseGraph3.BackColor = Color.White;
						ellipseGraph4.BackColor = Color.White;

						adjustLightBarForEllipseSizeAndLocation(0);
						adjustLightBarForEllipseSizeAndLocation(1);
						adjustLightBarForEllipseSizeAndLocation(2);
						adjustLightBarForEllipseSizeAndLocation(3);
					}
					break;
			}
			// Sized to reach panel4's far corner; after init's grid layout panel4 is the
			// bottom-right slot.
			this.Size = new Size(panel4.Right, panel4.Bottom);
		}

		/// <summary>
		/// Finds the height after the last graph / panel that is used
		/// </summary>
		public int FilledHeight
		{
			// Returns the bottom of the last filled slot plus its vertical margin, or 0 when no
			// slot is filled. In the grid layout slot 2 sits beside slot 1, so with two slots this
			// is the height of the first row.
			get
			{
				int height = 0;
				switch(m_numPanelsUsed)
				{
					case 1:
						height = panel1.Bottom + panel1.Margin.Vertical;
						break;

					case 2:
						height = panel2.Bottom + panel2.Margin.Vertical;
						break;

					case 3:
						height = panel3.Bottom + panel3.Margin.Vertical;
						break;

					case 4:
						height = panel4.Bottom + panel4.Margin.Vertical;
						break;
				}

				return height;
			}
		}

		public void ShowSubstrateOnly()
		{

		}

		/// <summary>
		/// Lays out all four slots from one target size, whether or not they are visible.
		/// ellipseGraph1 is sized first and the other graphs and panels copy it. Each light bar is
		/// then refitted to its graph, and headers and panels are placed according to
		/// m_showingSingleColumn.
		/// </summary>
		private void setGraphSize(System.Drawing.Size newSize)
		{
			// The report view's graphs keep the fixed size of their first layout, which the
			// constructor scales with the view's controls (at the unscaled size the scaled margins
			// would leave no plot area).
			if (m_viewType == ViewType.Report && !m_graphSize.IsEmpty)
				newSize = m_graphSize;
			m_graphSize = newSize;
			if (m_viewType == ViewType.Normal)
			{

				// Normal view adds the hidden title label's height and margin to the target
				// height, giving the graph that much more room.
				m_graphSize.Height += titleLabel.Height + titleLabel.Margin.Vertical;
			}

			//Size in the panels.
			ellipseGraph1.Top = lightTitle1.Height;
			// Width is bounded by the target height less the graph's margin and by the width left
			// after the light bar. E.g. a 260 wide, 240 high target with lightBar1.Right at 72
			// gives min(240 - margin, 188), so 188 unless that margin exceeds 52.
			ellipseGraph1.Width = Math.Min(m_graphSize.Height - ellipseGraph1.Margin.Vertical, m_graphSize.Width - lightBar1.Right);
			// Height = width - horizontal margins + vertical margins keeps the plot area inside
			// the margins square. With the designer Margins (50, 15, 20, 30), a width of 188 gives
			// a height of 188 - 70 + 45 = 163 and a 118 by 118 plot area.
			ellipseGraph1.Height = ellipseGraph1.Width - ellipseGraph1.Margins.Horizontal + ellipseGraph1.Margins.Vertical;
			// The panel ends at the graph's right and bottom edges, so panel size follows the
			// graph.
			panel1.Width = ellipseGraph1.Right;
			panel1.Height = ellipseGraph1.Bottom;

			// This must follow the graph resize, since the bar's top and height come from the
			// graph's GraphRect.
			adjustLightBarForEllipseSizeAndLocation(0);
			// Slots 2 to 4 copy slot 1's panel size, graph size and graph top so every slot is
			// identical and the rows and columns line up.
			panel2.Size = panel1.Size;
			ellipseGraph2.Size = ellipseGraph1.Size;
			ellipseGraph2.Top = ellipseGraph1.Top;
			adjustLightBarForEllipseSizeAndLocation(1);

			panel3.Size = panel1.Size;
			ellipseGraph3.Size = ellipseGraph1.Size;
			ellipseGraph3.Top = ellipseGraph1.Top;
			adjustLightBarForEllipseSizeAndLocation(2);

			panel4.Size = panel1.Size;
			ellipseGraph4.Size = ellipseGraph1.Size;
			ellipseGraph4.Top = ellipseGraph1.Top;
			adjustLightBarForEllipseSizeAndLocation(3);

			//First / Only column.
			header1.Location = new Point(0,0);
			// Each panel sits just below its header's bottom margin.
			panel1.Location = new Point(0,header1.Bottom + header1.Margin.Bottom);

			//Position panel 2
			if (m_showingSingleColumn)
			{
				header2.Location = new Point(0, panel1.Bottom + panel1.Margin.Bottom);
				panel2.Location = new Point(0, header2.Bottom + header2.Margin.Bottom);
			}
			else
			{
				// Grid layout: slot 2 sits right of slot 1 on the same header row, slot 3 starts a
				// second row under slot 1, and slot 4 sits right of slot 3.
				header2.Location = new Point(panel1.Right + panel1.Margin.Horizontal, header1.Top);
				panel2.Location = new Point(header2.Left, header2.Bottom + header2.Margin.Bottom);
			}

			//Position panel 3
			if(m_showingSingleColumn)
			{
				header3.Location = new Point(0, panel2.Bottom + panel2.Margin.Bottom);
				panel3.Location = new Point(0, header3.Bottom + header3.Margin.Bottom);
			}
			else
			{
				header3.Location = new Point(panel1.Left, panel1.Bottom + panel1.Margin.Vertical);
				panel3.Location = new Point(header3.Left, header3.Bottom + header3.Margin.Bottom);
			}

			//Position panel 4
			if (m_showingSingleColumn)
			{
				header4.Location = new Point(0, panel3.Bottom + panel3.Margin.Bottom);
				panel4.Location = new Point(0, header4.Bottom + header4.Margin.Bottom);
			}
			else
			{
				header4.Location = new Point(panel3.Right + panel3.Margin.Horizontal, header3.Top);
				panel4.Location = new Point(header4.Left, header4.Bottom + header4.Margin.Bottom);
			}
		}

		/// <summary>
		/// Switches to the stacked layout and re-runs setGraphSize with the stored size. The
		/// control only grows to fit panel4 plus its margins and never shrinks, so any larger
		/// earlier width or height remains.
		/// </summary>
		public void ShowSingleColumn()
		{
			m_showingSingleColumn = true;

			setGraphSize(m_graphSize);

			this.Size = new Size(Math.Max(this.Width, panel4.Right + panel4.Margin.Horizontal), Math.Max(this.Height, panel4.Bottom + panel4.Margin.Vertical));
		}

		/// <summary>
		/// Finds the light bar that corresponds to the current ellipse and adjusts its position and size.  DOES NOT DRAW THE LIGHT BAR.
		/// </summary>
		private void adjustLightBarForEllipseSizeAndLocation(int index)
		{
			// Works on one slot, index 0 to 3; any other index leaves these locals null and throws
			// NullReferenceException on first use. It places the light title above the plot area,
			// aligns the bar with the plot area's top and height and centres the max and min
			// labels on the bar ends. It then calls adjustLightBarLabelsForSize.
			Label titleLabel = null;
			Panel lightBar = null;
			EllipseGraph ellipseGraph = null;
			Label maxLabel = null;
			Label minLabel = null;

			switch(index)
			{
				case 0:
					ellipseGraph = ellipseGraph1;
					titleLabel = lightTitle1;
					lightBar = lightBar1;
					maxLabel = maxL1;
					minLabel = minL1;
					break;

				case 1:
					ellipseGraph = ellipseGraph2;
					titleLabel = lightTitle2;
					lightBar = lightBar2;
					maxLabel = maxL2;
					minLabel = minL2;
					break;

				case 2:
					ellipseGraph = ellipseGraph3;
					titleLabel = lightTitle3;
					lightBar = lightBar3;
					maxLabel = maxL3;
					minLabel = minL3;
					break;

				case 3:
					ellipseGraph = ellipseGraph4;
					titleLabel = lightTitle4;
					lightBar = lightBar4;
					maxLabel = maxL4;
					minLabel = minL4;
					break;

			}
			// The title goes above GraphRect's top by its own height and margin, and Math.Max
			// keeps it inside the panel when the plot area starts near the top.
			// adjustLightBarLabelsForSize then re-places every title relative to its max label.
			titleLabel.Top = Math.Max(0, ellipseGraph.GraphRect.Top - titleLabel.Margin.Vertical - titleLabel.Height);

			lightBar.Top = ellipseGraph.GraphRect.Top;
			lightBar.Height = ellipseGraph.GraphRect.Height;

			// These are centred by control height here; adjustLightBarLabelsForSize then
			// re-centres them by font height.
			maxLabel.Top = lightBar.Top - maxLabel.Height / 2;
			minLabel.Top = lightBar.Bottom - minLabel.Height/2;
			adjustLightBarLabelsForSize(index);
		}

		/// <summary>
		/// Puts the five axis labels at 0, 1/4, 1/2, 3/4 and the full height of the slot's bar,
		/// each centred on its line by half its font height. These match the gray lines
		/// imageForDeltaL draws at the same fractions. It then moves all four light titles, not
		/// only this slot's, to 17 pixels above their max labels.
		/// </summary>
		private void adjustLightBarLabelsForSize(int index)
		{
			Panel lightBar = null;
			Label maxLabel = null;
			Label topMidLabel = null;
			Label tgtLabel = null;
			Label botMidLabel = null;
			Label minLabel = null;

			switch (index)
			{
				case 0:
					lightBar = lightBar1;
					maxLabel = maxL1;
					topMidLabel = topMidL1;
					tgtLabel = tgtL1;
					botMidLabel = botMidL1;
					minLabel = minL1;
					break;

				case 1:
					lightBar = lightBar2;
					maxLabel = maxL2;
					topMidLabel = topMidL2;
					tgtLabel = tgtL2;
					botMidLabel = botMidL2;
					minLabel = minL2;
					break;

				case 2:
					lightBar = lightBar3;
					maxLabel = maxL3;
					topMidLabel = topMidL3;
					tgtLabel = tgtL3;
					botMidLabel = botMidL3;
					minLabel = minL3;
					break;

				case 3:
					lightBar = lightBar4;
					maxLabel = maxL4;
					topMidLabel = topMidL4;
					tgtLabel = tgtL4;
					botMidLabel = botMidL4;
					minLabel = minL4;
					break;
			}
			maxLabel.Top = lightBar.Top - maxLabel.Font.Height / 2;
			// With a bar top of 26 and height 171, integer division gives offsets 42, 85 and 128
			// (513 / 4), the same rows where the bitmap draws its quarter lines.
			topMidLabel.Top = lightBar.Top + lightBar.Height / 4 - topMidLabel.Font.Height / 2;
			tgtLabel.Top = lightBar.Top + lightBar.Height / 2 - tgtLabel.Font.Height / 2;
			botMidLabel.Top = lightBar.Top + 3 * lightBar.Height / 4 - tgtLabel.Font.Height / 2;
			minLabel.Top = lightBar.Top + lightBar.Height - minLabel.Font.Height / 2;

			lightTitle1.Location = new Point(lightBar1.Left, maxL1.Top - 17);
			lightTitle2.Location = new Point(lightBar2.Left, maxL2.Top - 17);
			lightTitle3.Location = new Point(lightBar3.Left, maxL3.Top - 17);
			lightTitle4.Location = new Point(lightBar4.Left, maxL4.Top - 17);
		}

		/// <summary>
		/// Virtual setup run by both constructors before any view-specific work. It builds the
		/// designer controls, hides the title, lays out for four graphs and turns on pass/fail
		/// colouring in every graph. It also subscribes to ParentChanged so the layout is
		/// recomputed when the control is re-parented.
		/// </summary>
		protected virtual void init()
		{
			InitializeComponent();
			titleLabel.Hide();

			// The (Form) cast throws InvalidCastException if the top-level control is some other
			// control type; the graph count passed here is 4.
			Size graphSize = ChromaHueView.CalcGraphSize((Form)this.TopLevelControl, m_viewType, 4, false);
			setGraphSize(graphSize);

			//Update the background (needs to be done here because default images are set in InitializeComponent()).
			ellipseGraph1.BackColor = panel1.BackColor;
			ellipseGraph1.EllipseColor = System.Drawing.Color.PaleGreen;
			// ShowPassFail must be true for imageForDeltaL to colour bars red or green; with the
			// designer's false the bars draw black.
			ellipseGraph1.ShowPassFail = true;

			ellipseGraph2.BackColor = panel2.BackColor;
			ellipseGraph2.EllipseColor = System.Drawing.Color.PaleGreen;
			ellipseGraph2.ShowPassFail = true;

			ellipseGraph3.BackColor = panel3.BackColor;
			ellipseGraph3.EllipseColor = System.Drawing.Color.PaleGreen;
			ellipseGraph3.ShowPassFail = true;

			ellipseGraph4.BackColor = panel4.BackColor;
			ellipseGraph4.EllipseColor = System.Drawing.Color.PaleGreen;
			ellipseGraph4.ShowPassFail = true;

			ParentChanged += DeltaLabGraphView_ParentChanged;
		}

		/// <summary>
		/// A new parent can mean a new top-level form, so the size is recomputed. It is always
		/// recomputed for four graphs, even if the last load sized the layout for fewer.
		/// </summary>
		private void DeltaLabGraphView_ParentChanged(object sender, EventArgs e)
		{
			Size graphSize = ChromaHueView.CalcGraphSize((Form)this.TopLevelControl, m_viewType, 4, false);
			setGraphSize(graphSize);
		}


		#region Substrate View - for Editor and Color Details

		/// <summary>
		/// Hides every header and panel, zeroes the slot count and shows the No data label. Bar
		/// bitmaps, label texts and graph data from the last load are not reset here.
		/// </summary>
		public void ClearData()
		{
			header1.Hide();
			header2.Hide();
			header3.Hide();
			header4.Hide();

			panel1.Hide();
			panel2.Hide();
			panel3.Hide();
			panel4.Hide();

			m_numPanelsUsed = 0;
			noDataLabel.Show();
		}

		/// <summary>
		/// Fills slot 1 only, from one scan, and requires scanIndex to lie within job.Scans. It
		/// needs a measured color, a standard and a tolerance, and a delta-Lab tolerance takes
		/// priority over delta-E. If any is missing or the tolerance has neither form, the slot
		/// stays hidden and No data remains. header1 is not shown here.
		/// </summary>
		public void LoadSubstrateDataFromJob(Job job, int scanIndex)
		{
			ClearData();

			// The panel and graph take this control's background before the early returns, so the
			// color is set even when nothing loads.
			panel1.BackColor = this.BackColor;
			ellipseGraph1.BackColor = this.BackColor;

			if (job == null)
				return;

			if (scanIndex < 0 || scanIndex >= job.Scans.Length)
				return;

			Size graphSize = ChromaHueView.CalcGraphSize((Form)this.TopLevelControl, m_viewType, 1, false);
			setGraphSize(graphSize);

			ColorObject measConditionColorObject = job.FindMeasurementConditionsStandard();
			ColorObject measColorObject = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter);
			ColorObject stdColorObject = job.FindStandardForSubstrate();
			Tolerance tolColor = job.FindToleranceForSubstrate();

			DeltaEFormulaType formulaType = job.GetProcessDeltaEFormula();
			double[] Factors = job.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);

			if (measColorObject != null && stdColorObject != null && tolColor != null)
			{
				double[] labMeas = measColorObject.GetLabch();
				double[] labStd = stdColorObject.GetLabch();

				if (labMeas != null && labStd != null)
				{

					double dLTol = 0;

					if (tolColor.ColorObject.HasDeltaLab)
					{
						double[] labTol = tolColor.ColorObject.GetDeltaLab();
						// Delta-Lab tolerance: its first component is used directly as the L
						// tolerance, and the graph receives the whole tolerance array.
						dLTol = labTol[0];

						// The axis top is at least two tolerances above the standard, or 10% above
						// the measured L if that is higher. E.g. standard L 95, tolerance 2 and
						// measured 93 give max(99, 102.3) = 102.3, so the bar spans 95 ± 7.3.
						double maxVal = Math.Max(labStd[0] + 2 * dLTol, 1.1 * labMeas[0]);
						double[] lab = new double[] { labStd[0], labStd[1], labStd[2] };
						m_stdColor = ColorLib.LabToColor(lab);
						lightBar1.BackgroundImage = imageForDeltaL(labStd[0], labMeas[0], dLTol, maxVal);
						setAxisLabels(0, maxVal, labStd[0]);
						ellipseGraph1.LoadData(labStd, labMeas, labTol);
						panel1.Show();
						noDataLabel.Hide();
						m_numPanelsUsed = 1;
					}
					else if(tolColor.ColorObject.HasDeltaE)
					{
						// Delta-E tolerance: the first element of CalcSLCH's result times the
						// allowed ΔE gives the L tolerance, e.g. 0.8 × 2.5 = 2.0.
						double[] tolValues = ellipseGraph1.CalcSLCH(labStd, labMeas, formulaType, Factors);
						dLTol = tolValues[0] * tolColor.ColorObject.GetDeltaE();

						double maxVal = Math.Max(labStd[0] + 2 * dLTol, 1.1 * labMeas[0]);
						double[] lab = new double[] { labStd[0], labStd[1], labStd[2] };
						m_stdColor = ColorLib.LabToColor(lab);
						lightBar1.BackgroundImage = imageForDeltaL(labStd[0], labMeas[0], dLTol, maxVal);
						setAxisLabels(0, maxVal, labStd[0]);
						// The graph gets the ΔE value with the formula and factors, not the
						// derived L tolerance.
						ellipseGraph1.LoadData(labStd, labMeas, tolColor.ColorObject.GetDeltaE(), formulaType, Factors, false);
						panel1.Show();
						noDataLabel.Hide();
						m_numPanelsUsed = 1;
					}
				}
			}
		}
		#endregion

		#region Gray Balance View - for Editor and Color Details
		/// <summary>
		/// Lists the CMY types the job's color bar has, in the fixed order CMY25, CMY50, CMY75,
		/// CMY, which sets the order slots fill in. Each check passes the number matching its type
		/// name, with 100 for CMY. It returns 0 to 4 entries.
		/// </summary>
		private List<ColorCMYKPlusN.ColorType> GetCMYColorTypes(Job selJob)
		{
			List<ColorCMYKPlusN.ColorType> types = new List<ColorCMYKPlusN.ColorType>();
			if (selJob.ColorBar.HasColorType(ColorCMYKPlusN.ColorType.CMY25, 25))
				types.Add(ColorCMYKPlusN.ColorType.CMY25);
			if (selJob.ColorBar.HasColorType(ColorCMYKPlusN.ColorType.CMY50, 50))
				types.Add(ColorCMYKPlusN.ColorType.CMY50);
			if (selJob.ColorBar.HasColorType(ColorCMYKPlusN.ColorType.CMY75, 75))
				types.Add(ColorCMYKPlusN.ColorType.CMY75);
			if (selJob.ColorBar.HasColorType(ColorCMYKPlusN.ColorType.CMY, 100))
				types.Add(ColorCMYKPlusN.ColorType.CMY);
			return types;
		}

		/// <summary>
		/// Fills one slot per CMY type that has both an averaged measurement for the scan and a
		/// standard, all sharing the gray-balance ΔE tolerance. The control is hidden during the
		/// rebuild and shown again on every exit path. The graphs are sized for the number of types
		/// found before the scan index is checked.
		/// </summary>
		public void LoadGrayBalanceDataFromJob(Job job, int scanIndex)
		{
			Point tempPnt = new Point(HorizontalScroll.Value, VerticalScroll.Value);
			this.Hide();
			ClearData();

			if (job == null)
			{
				this.Show();
				return;
			}

			List < ColorCMYKPlusN.ColorType> CMYColorTypes = GetCMYColorTypes(job);

			Size graphSize = ChromaHueView.CalcGraphSize((Form)this.TopLevelControl, m_viewType, CMYColorTypes.Count, false);
			setGraphSize(graphSize);

			if (scanIndex < 0 || scanIndex >= job.Scans.Length)
			{
				this.Show();
				return;
			}

			//load the labels that relate to the colors measured and the standards that they compare to
			Label[] LabelArray = new Label[] { header1,header2,header3,header4 };
			Panel[] PanelArray = new Panel[] { panel1, panel2, panel3, panel4 };
			Panel[] LightBarArray = new Panel[] {lightBar1,lightBar2,lightBar3,lightBar4};
			EllipseGraph[] EllipseGraphArray = new EllipseGraph[] {ellipseGraph1,ellipseGraph2,ellipseGraph3,ellipseGraph4};

			int counter = 0;
			Tolerance tolColor = job.FindToleranceForGrayBalance();
			// Without a gray-balance tolerance dEValue is 0. Each bar's tolerance band then has
			// zero height and any nonzero L difference colours the bar red.
			double dEValue = (tolColor != null) ? tolColor.ColorObject.GetDeltaE() : 0.0;

			var formulaType = job.GetG7DeltaEFormula();
			double[] Factors = job.GetG7DeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);

			m_numPanelsUsed = 0;

			// counter advances only when a type yields data, so slots fill without gaps. E.g. if
			// CMY50 has no measurement, CMY75 goes in slot 2 and header2 reads 75%CMY.
			foreach (var type in CMYColorTypes)
			{
				ColorObject measColorObject = job.FindAvgMeasuredColorByType(scanIndex, type);
				ColorObject stdColorObject = job.FindStandardByColorType(type);

				if (measColorObject != null && stdColorObject != null)
				{
					double[] labMeas = measColorObject.GetLabch();
					double[] labStd = stdColorObject.GetLabch();

					if (labMeas != null && labStd != null)
					{

						//Update the label

						var tmpTolCalc = EllipseGraphArray[counter].CalcSLCH(labStd, labMeas, formulaType, Factors);
						double MaxDl = tmpTolCalc[0] * dEValue;
						double maxVal = Math.Max(labStd[0] + 2 * MaxDl, 1.1 * labMeas[0]);
						double[] lab = new double[] { labStd[0], labStd[1], labStd[2] };
						// Overwritten for each type; the last filled type's color is the one that
						// remains.
						m_stdColor = ColorLib.LabToColor(lab);
						LightBarArray[counter].BackgroundImage = imageForDeltaL(labStd[0], labMeas[0], MaxDl, maxVal);
						setAxisLabels(counter, maxVal, labStd[0]);
						EllipseGraphArray[counter].LoadData(labStd, labMeas, dEValue, formulaType, Factors, false);
						LabelArray[counter].Text = cmyTypeToString(type);
						LabelArray[counter].Show();
						PanelArray[counter].Show();
						noDataLabel.Hide();
						m_numPanelsUsed++;
						counter++;
					}
				}
			}

			// Puts back the scroll offsets captured on entry before the control is shown again.
			HorizontalScroll.Value = tempPnt.X;
			VerticalScroll.Value = tempPnt.Y;
			PerformLayout();
			this.Show();
		}
		/// <summary>
		/// Header text for each type; any other type gives an empty header.
		/// </summary>
		private string cmyTypeToString(ColorCMYKPlusN.ColorType cmyType)
		{
			switch(cmyType)
			{
				case ColorCMYKPlusN.ColorType.CMY25:
					return "25%CMY";

				case ColorCMYKPlusN.ColorType.CMY50:
					return "50%CMY";

				case ColorCMYKPlusN.ColorType.CMY75:
					return "75%CMY";

				case ColorCMYKPlusN.ColorType.CMY:
					return "100%CMY";

				default:
					return String.Empty;
			}
		}

		/// <summary>
		/// Writes the five labels as offsets from the target rather than absolute L. The top reads
		/// +(max_L - tgt_L), the middle 0, the bottom its negative, and the midpoints halfway
		/// between. With max 102.3 and target 95, deltaL is 7.3 and the labels read +7, +4, 0, -4,
		/// -7.
		/// </summary>
		protected virtual void setAxisLabels(int panelIndex, double max_L, double tgt_L)
		{
			Label maxLabel = null;
			Label topMidLabel = null;
			Label tgtLabel = null;
			Label botMidLabel = null;
			Label minLabel = null;

			switch (panelIndex)
			{
				case 0:
					maxLabel = maxL1;
					topMidLabel = topMidL1;
					tgtLabel = tgtL1;
					botMidLabel = botMidL1;
					minLabel = minL1;
					break;

				case 1:
					maxLabel = maxL2;
					topMidLabel = topMidL2;
					tgtLabel = tgtL2;
					botMidLabel = botMidL2;
					minLabel = minL2;
					break;

				case 2:
					maxLabel = maxL3;
					topMidLabel = topMidL3;
					tgtLabel = tgtL3;
					botMidLabel = botMidL3;
					minLabel = minL3;
					break;

				case 3:
					maxLabel = maxL4;
					topMidLabel = topMidL4;
					tgtLabel = tgtL4;
					botMidLabel = botMidL4;
					minLabel = minL4;
					break;
			}

			double deltaL = max_L - tgt_L;
			// range stays 0, so every formula below reduces to a fraction of deltaL around zero.
			double range = 0;

			//Update the label
			maxLabel.Text = "+" + Math.Round(deltaL, 0);
			topMidLabel.Text = "+"+Math.Round((range + deltaL) / 2.0, 0).ToString("F0");
			tgtLabel.Text = Math.Round(range, 1).ToString("F0");
			botMidLabel.Text = Math.Round(range - (deltaL - range) / 2.0, 0).ToString("F0");
			minLabel.Text = Math.Round(range - (deltaL - range), 0).ToString("F0");
		}

		/// <summary>
		/// Draw the tick marks for the lightBars (drawn on top of the light bar).
		/// </summary>
		private void drawVerticalTickMarks(Graphics g)
		{
			// Draws short ticks, 5 pixels long from the left edge, at quarter steps inside each
			// quarter of the bar, skipping the quarter lines drawn by the caller. With a height of
			// 171 each quarter is 42.75 pixels and ticks fall every 10.69 pixels, three per
			// quarter and twelve in all. Size comes from lightBar1 and colour from
			// ellipseGraph1.GridColor.
			int numCalibrations = 5;
			int tickLength = 5;
			int numTicks = 4;

			Rectangle rect = new Rectangle(0, 0, lightBar1.Width, lightBar1.Height);
			double calibrationSpace = (double)rect.Height / ((double)numCalibrations-1);
			double tickSpace = calibrationSpace / numTicks;

			Pen tickPen = new Pen(ellipseGraph1.GridColor);
			PointF start = new PointF(rect.Left, rect.Top);
			PointF stop = new PointF(start.X + tickLength, start.Y);

			for (int cal = 0; cal < numCalibrations - 1; cal++)
			{
				start.Y = (float)(rect.Top + cal * calibrationSpace + tickSpace);
				stop.Y = start.Y;

				for (int tick = 0; tick < numTicks - 1; tick++)
				{
					g.DrawLine(tickPen, start, stop);
					start.Y += (float)tickSpace;
					stop.Y = start.Y;
				}
			}
		}

		/// <summary>
		/// Updates the given light bar with an image representing the given delta-L values.
		/// </summary>
		protected virtual Image imageForDeltaL(double tgtL, double measL, double dLTolerance, double maxL)
		{
			// Renders a bitmap the size of lightBar1, with the target L at mid-height and maxL at
			// the top. It fills a pale green tolerance band centred on the middle. It then draws
			// the measured bar from the middle up or down, coloured by tolerance when
			// ellipseGraph1.ShowPassFail is set and black otherwise. Four-argument calls bind to
			// this overload, because C# prefers the candidate that needs no default arguments.
			Size size = lightBar1.Size;
			int width = size.Width;
			int height = size.Height;

			Bitmap image = new Bitmap(width, height);
			Graphics g = Graphics.FromImage(image);
			g.Clear(Color.FromKnownColor(KnownColor.Control));   //Paint the background to match the panel / form.
			g.ResetTransform();
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			// E.g. height 171, maxL 102.3 and tgtL 95 give 171 / 14.6 ≈ 11.71 pixels per L unit. A
			// tolerance of 2 then yields a band starting at y 61 with height 46.
			double PixelPerLValue = height / (2 * (maxL - tgtL));
			
			//Background for light bar (areas out of range).
			g.FillRectangle(new SolidBrush(ellipseGraph1.GraphBackgroundColor), new Rectangle(0, 0, width, height));

			//Draw the tolerance area.
			Rectangle range = new Rectangle(0, (int)(height / 2 - PixelPerLValue * dLTolerance), width, (int)(2 * PixelPerLValue * dLTolerance));
			g.FillRectangle(new SolidBrush(Color.PaleGreen), range);

			//Draw the delta-L value (Foreground).
			Color color = Color.Black;
			// A pass means the absolute difference is at most the tolerance, so a difference
			// exactly equal to it is green.
			if (ellipseGraph1.ShowPassFail)
				color = Math.Abs(measL - tgtL) > dLTolerance ? Color.Red : Color.Green;

			int yMax, yMin;

			// Above target the bar rises from the middle, clamped at 0; below target it drops
			// toward the bottom, clamped at height. E.g. measured 93 against 95 at 11.71 pixels
			// per unit gives yMin 85 and yMax 85 + 23 = 108.
			if (measL >= tgtL)       //Draw to negative when we are below the target L value.
			{
				yMax = height / 2;
				yMin = Math.Max(0, yMax - (int)(PixelPerLValue * (measL - tgtL)));
			}
			else
			{
				yMin = height / 2;
				yMax = Math.Min(height, yMin + (int)(PixelPerLValue * (tgtL - measL)));
			}

			// The height yMax - yMin + 1 includes both end rows, so an on-target measurement still
			// shows a 1-pixel line at the middle. Subtracting 11 from the width leaves 5 pixels on
			// the left and 6 on the right.
			Rectangle foreground = new Rectangle(5, yMin, width - 11  , yMax - yMin + 1);         //leave a margin for the mini-lightbar.
			g.FillRectangle(new SolidBrush(color), foreground);

			g.DrawLine(Pens.Gray, 0, height / 4, width - 1, height / 4);
			g.DrawLine(Pens.Gray, 0, height / 2, width - 1, height / 2);
			g.DrawLine(Pens.Gray, 0, 3 * height / 4, width - 1, 3 * height / 4);

			drawVerticalTickMarks(g);
			g.DrawRectangle(Pens.Gray, 0, 0, width - 1, height - 1);

			// The Graphics is disposed here; callers assign the returned bitmap as a light bar's
			// BackgroundImage.
			g.Flush();
			g.Save();
			g.Dispose();

			return image;
		}

		/// <summary>
		/// Updates the given light bar with an image representing the given delta-L values.
		/// </summary>
		protected virtual Image imageForDeltaL(double tgtL, double measL, double dLTolerance, double maxL, bool useAvgLForGraph = false, bool standardDetailsView = false)
		{
			// Draws the same bar as the four-argument overload, with these differences. The band
			// uses m_stdColor at alpha 128, and standardDetailsView forces a green bar when
			// pass/fail colouring is on. The measured bar gets an outline, and the middle line is
			// white.
			Size size = lightBar1.Size;
			int width = size.Width;
			// new Bitmap throws ArgumentException for a zero width or height, hence the floor of
			// 1.
			if (!(width > 0)) { width = 1; }
			int height = size.Height;
			if (!(height > 0)) { height = 1; }

			Bitmap image = new Bitmap(width, height);
			Graphics g = Graphics.FromImage(image);
			g.Clear(Color.FromKnownColor(KnownColor.Control));   //Paint the background to match the panel / form.
			g.ResetTransform();
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			double PixelPerLValue = height / (2 * (maxL - tgtL));

			//Background for light bar (areas out of range).
			g.FillRectangle(new SolidBrush(ellipseGraph1.GraphBackgroundColor), new Rectangle(0, 0, width, height));

			//Draw the tolerance area.
			Rectangle range = new Rectangle(0, (int)(height / 2 - PixelPerLValue * dLTolerance), width, (int)(2 * PixelPerLValue * dLTolerance));
			Color colorStd = Color.FromArgb(128, m_stdColor);
			g.FillRectangle(new SolidBrush(colorStd), range);

			//Draw the delta-L value (Foreground).
			Color color = Color.Black;
			double diff = Math.Abs(measL - tgtL);
			if (ellipseGraph1.ShowPassFail)
			{
				if (standardDetailsView)
				{
					color = System.Drawing.Color.Green;
				}
				else
				{
					if (diff > dLTolerance)
						color = Color.Red;
					else
						color = Color.Green;
				}
			}

			int yMax, yMin;

			if (measL >= tgtL)       //Draw to negative when we are below the target L value.
			{
				yMax = height / 2;
				yMin = Math.Max(0, yMax - (int)(PixelPerLValue * (measL - tgtL)));
			}
			else
			{
				yMin = height / 2;
				yMax = Math.Min(height, yMin + (int)(PixelPerLValue * (tgtL - measL)));
			}

			Rectangle foreground = new Rectangle(5, yMin, width - 11, yMax - yMin + 1);         //leave a margin for the mini-lightbar.
			g.FillRectangle(new SolidBrush(color), foreground);
			Color stdBorder;
			// The outline contrasts with the standard's lightness: black for standards above L 70,
			// white for darker ones.
			if (tgtL > 70)
				stdBorder = Color.Black;
			else
				stdBorder = Color.White;

			g.DrawRectangle(new System.Drawing.Pen(stdBorder), foreground);

			g.DrawLine(Pens.Gray, 0, height / 4, width - 1, height / 4);
			g.DrawLine(Pens.White, 0, height / 2, width - 1, height / 2);
			g.DrawLine(Pens.Gray, 0, 3 * height / 4, width - 1, 3 * height / 4);

			drawVerticalTickMarks(g);
			g.DrawRectangle(Pens.Gray, 0, 0, width - 1, height - 1);

			g.Flush();
			g.Save();
			g.Dispose();

			return image;
		}

		#endregion

		/// <summary>
		/// Returns one rectangle per filled slot, in slot order, each spanning from its header's
		/// top-left to its panel's bottom-right in this control's coordinates. E.g. slot 1's
		/// rectangle starts at (0, 0), where setGraphSize puts header1.
		/// </summary>
		public System.Collections.Generic.List<System.Drawing.Rectangle> CalcPrintRects()
		{
			System.Collections.Generic.List<System.Drawing.Rectangle> printRectList = new List<Rectangle>();

			if (m_numPanelsUsed > 0)
			{
				Rectangle r1 = new Rectangle(header1.Left, header1.Top, panel1.Right - header1.Left, panel1.Bottom - header1.Top);
				printRectList.Add(r1);
			}
			if (m_numPanelsUsed > 1)
			{
				Rectangle r2 = new Rectangle(header2.Left, header2.Top, panel2.Right - header2.Left, panel2.Bottom - header2.Top);
				printRectList.Add(r2);
			}
			if (m_numPanelsUsed > 2)
			{
				Rectangle r3 = new Rectangle(header3.Left, header3.Top, panel3.Right - header3.Left, panel3.Bottom - header3.Top);
				printRectList.Add(r3);
			}
			if (m_numPanelsUsed > 3)
			{
				Rectangle r4 = new Rectangle(header4.Left, header4.Top, panel4.Right - header4.Left, panel4.Bottom - header4.Top);
				printRectList.Add(r4);
			}

			return printRectList;
		}

		/// <summary>
		/// Substrate view in slot 1 from the average over all production scans. It sums L, a, b, C
		/// and h of each scan that has a measured color, standard and tolerance, divides by the
		/// count, then draws exactly as the single-scan method does. It returns leaving No data
		/// when the job is null, has no production scans or no scan contributes.
		/// </summary>
		internal void LoadSubstrateDataFromJobAvgProd(Job job)
		{
			ClearData();

			panel1.BackColor = this.BackColor;
			ellipseGraph1.BackColor = this.BackColor;

			if (job == null)
				return;

			int[] scansAvgdIndexes = job.GetProductionScanIndexes();

			if (scansAvgdIndexes.Length == 0)
				return;


			Size graphSize = ChromaHueView.CalcGraphSize((Form)this.TopLevelControl, m_viewType, 1, false);
			setGraphSize(graphSize);

			ColorObject measConditionColorObject = job.FindMeasurementConditionsStandard();
			var stdColorObject = job.FindStandardForSubstrate();
			Tolerance tolColor = job.FindToleranceForSubstrate();

			DeltaEFormulaType formulaType = job.GetProcessDeltaEFormula();
			double[] Factors = job.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);


			// Per-component sums; each measured Labch array must have at least five entries. E.g.
			// two scans with L 93 and 95 average to 94.
			double L_Total = 0, a_total = 0, b_total = 0, c_total = 0, h_total = 0;
			int count = 0;
			double[] stdLab_subs = new double[5];
			foreach (int scanIndex in scansAvgdIndexes)
			{
				ColorObject measColorObject = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter);
				if (measColorObject != null && stdColorObject != null && tolColor != null)
				{
					double[] labMeas = measColorObject.GetLabch();
					// The standard is re-read for each contributing scan, and the last read is the
					// one drawn.
					stdLab_subs = stdColorObject.GetLabch();
					if (labMeas != null && stdLab_subs != null)
					{
						L_Total += labMeas[0];
						a_total += labMeas[1];
						b_total += labMeas[2];
						c_total += labMeas[3];
						h_total += labMeas[4];
						count++;
					}
				}
			}

			if (count == 0)
				return;

			double labMeas_avg;
			double a_avgTemp;
			double b_avgTemp;
			double c_avgTemp;
			double h_avgTemp;
			if (count != 0)
			{
				labMeas_avg = L_Total / count;
				a_avgTemp = a_total / count;
				b_avgTemp = b_total / count;
				c_avgTemp = c_total / count;
				h_avgTemp = h_total / count;
			}
			else
			{
				labMeas_avg = 0;
				a_avgTemp = 0;
				b_avgTemp = 0;
				c_avgTemp = 0;
				h_avgTemp = 0;
			}

			double tolLab_avg = 0;

			double[] measLab_avg = new double[5];
			measLab_avg[0] = labMeas_avg;
			measLab_avg[1] = a_avgTemp;
			measLab_avg[2] = b_avgTemp;
			measLab_avg[3] = c_avgTemp;
			measLab_avg[4] = h_avgTemp;

			if (tolColor != null)
			{
				if (tolColor.ColorObject.HasDeltaLab)
				{

					double[] labTol = tolColor.ColorObject.GetDeltaLab();
					tolLab_avg = labTol[0];

					double maxVal = Math.Max(stdLab_subs[0] + 2 * tolLab_avg, 1.1 * labMeas_avg);
					double[] lab = new double[] { stdLab_subs[0], stdLab_subs[1], stdLab_subs[2] };
					m_stdColor = ColorLib.LabToColor(lab);
					lightBar1.BackgroundImage = imageForDeltaL(stdLab_subs[0], labMeas_avg, tolLab_avg, maxVal);
					setAxisLabels(0, maxVal, stdLab_subs[0]);
					ellipseGraph1.LoadData(stdLab_subs, measLab_avg, labTol);
					panel1.Show();
					noDataLabel.Hide();
					m_numPanelsUsed = 1;
				}
				else if (tolColor.ColorObject.HasDeltaE)
				{
					var tolValues = ellipseGraph1.CalcSLCH(stdLab_subs, measLab_avg, formulaType, Factors);
					double dLTol = tolValues[0] * tolColor.ColorObject.GetDeltaE();
					tolLab_avg = dLTol;

					double maxVal = Math.Max(stdLab_subs[0] + 2 * tolLab_avg, 1.1 * labMeas_avg);
					double[] lab = new double[] { stdLab_subs[0], stdLab_subs[1], stdLab_subs[2] };
					m_stdColor = ColorLib.LabToColor(lab);
					lightBar1.BackgroundImage = imageForDeltaL(stdLab_subs[0], labMeas_avg, tolLab_avg, maxVal);
					setAxisLabels(0, maxVal, stdLab_subs[0]);
					ellipseGraph1.LoadData(stdLab_subs, measLab_avg, tolColor.ColorObject.GetDeltaE(), formulaType, Factors, false);

					panel1.Show();
					noDataLabel.Hide();
					m_numPanelsUsed = 1;
				}
			}
		}

		/// <summary>
		/// Gray-balance counterpart of the average. For each CMY type with a standard, it averages
		/// L, a, b, C and h of that type's measurement across the production scans and fills the
		/// next free slot. Types with no standard or no measurement are skipped, and visibility and
		/// scroll handling follow LoadGrayBalanceDataFromJob.
		/// </summary>
		internal void LoadGrayBalanceDataFromAvgProdScans(Job job)
		{
			Point tempPnt = new Point(HorizontalScroll.Value, VerticalScroll.Value);
			this.Hide();
			ClearData();

			if (job == null)
			{
				this.Show();
				return;
			}

			List<ColorCMYKPlusN.ColorType> CMYColorTypes = GetCMYColorTypes(job);

			Size graphSize = ChromaHueView.CalcGraphSize((Form)this.TopLevelControl, m_viewType, CMYColorTypes.Count, false);
			setGraphSize(graphSize);

			int[] scanIndexes = job.GetProductionScanIndexes();

			if (scanIndexes.Length == 0)
			{
				this.Show();
				return;
			}

			//load the labels that relate to the colors measured and the standards that they compare to
			Label[] LabelArray = new Label[] { header1, header2, header3, header4 };
			Panel[] PanelArray = new Panel[] { panel1, panel2, panel3, panel4 };
			Panel[] LightBarArray = new Panel[] { lightBar1, lightBar2, lightBar3, lightBar4 };
			EllipseGraph[] EllipseGraphArray = new EllipseGraph[] { ellipseGraph1, ellipseGraph2, ellipseGraph3, ellipseGraph4 };

			int counter = 0;
			Tolerance tolColor = job.FindToleranceForGrayBalance();
			double dEValue = (tolColor != null) ? tolColor.ColorObject.GetDeltaE() : 0.0;

			var formulaType = job.GetG7DeltaEFormula();
			double[] Factors = job.GetG7DeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);

			m_numPanelsUsed = 0;
			double[] stdLab = new double[5];
			foreach (var type in CMYColorTypes)
			{
				// Sums and count restart for each type, so each slot averages only its own type.
				double L_Total = 0, a_total = 0, b_total = 0, c_total = 0, h_total = 0;
				ColorObject stdColorObject = job.FindStandardByColorType(type);
				if (stdColorObject == null)
					continue;
				stdLab = stdColorObject.GetLabch();
				int count = 0;
				
				foreach (int i in scanIndexes)
				{
					ColorObject measColorObject = job.FindAvgMeasuredColorByType(i, type);
					if (measColorObject != null && stdColorObject != null)
					{
						double[] labMeas = measColorObject.GetLabch();
						L_Total += labMeas[0];
						a_total += labMeas[1];
						b_total += labMeas[2];
						c_total += labMeas[3];
						h_total += labMeas[4];

						count++;
					}
				}

				if (count == 0)
					continue;

				double labMeas_avg = L_Total / count;
				double a_avg = a_total / count;
				double b_avg = b_total / count;
				double c_avg = c_total / count;
				double h_avg = h_total / count;

				double[] measLab_avg = new double[5];
				measLab_avg[0] = labMeas_avg;
				measLab_avg[1] = a_avg;
				measLab_avg[2] = b_avg;
				measLab_avg[3] = c_avg;
				measLab_avg[4] = h_avg;

				//Update the label

				var tmpTolCalc = EllipseGraphArray[counter].CalcSLCH(stdLab, measLab_avg, formulaType, Factors);
				double MaxDl = tmpTolCalc[0] * dEValue;
				double maxVal = Math.Max(stdLab[0] + 2 * MaxDl, 1.1 * labMeas_avg);
				double[] lab = new double[] { stdLab[0], stdLab[1], stdLab[2] };
				m_stdColor = ColorLib.LabToColor(lab);
				LightBarArray[counter].BackgroundImage = imageForDeltaL(stdLab[0], labMeas_avg, MaxDl, maxVal);
				setAxisLabels(counter, maxVal, stdLab[0]);
				EllipseGraphArray[counter].LoadData(stdLab, measLab_avg, dEValue, formulaType, Factors, false);
				LabelArray[counter].Text = cmyTypeToString(type);
				LabelArray[counter].Show();
				PanelArray[counter].Show();
				noDataLabel.Hide();
				m_numPanelsUsed++;
				counter++;
			}

			HorizontalScroll.Value = tempPnt.X;
			VerticalScroll.Value = tempPnt.Y;
			PerformLayout();
			this.Show();
		}
		/// <summary>
		/// Disposes the designer container when called with disposing true, then lets the base
		/// UserControl dispose itself and its child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);

			
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.titleLabel = new System.Windows.Forms.Label();
			this.lightBar1 = new System.Windows.Forms.Panel();
			this.lightTitle1 = new System.Windows.Forms.Label();
			this.tgtL1 = new System.Windows.Forms.Label();
			this.topMidL1 = new System.Windows.Forms.Label();
			this.botMidL1 = new System.Windows.Forms.Label();
			this.maxL1 = new System.Windows.Forms.Label();
			this.minL1 = new System.Windows.Forms.Label();
			this.noDataLabel = new System.Windows.Forms.Label();
			this.minL2 = new System.Windows.Forms.Label();
			this.lightBar2 = new System.Windows.Forms.Panel();
			this.lightTitle2 = new System.Windows.Forms.Label();
			this.maxL2 = new System.Windows.Forms.Label();
			this.botMidL2 = new System.Windows.Forms.Label();
			this.topMidL2 = new System.Windows.Forms.Label();
			this.tgtL2 = new System.Windows.Forms.Label();
			this.minL3 = new System.Windows.Forms.Label();
			this.lightBar3 = new System.Windows.Forms.Panel();
			this.lightTitle3 = new System.Windows.Forms.Label();
			this.maxL3 = new System.Windows.Forms.Label();
			this.botMidL3 = new System.Windows.Forms.Label();
			this.topMidL3 = new System.Windows.Forms.Label();
			this.tgtL3 = new System.Windows.Forms.Label();
			this.minL4 = new System.Windows.Forms.Label();
			this.lightBar4 = new System.Windows.Forms.Panel();
			this.lightTitle4 = new System.Windows.Forms.Label();
			this.maxL4 = new System.Windows.Forms.Label();
			this.botMidL4 = new System.Windows.Forms.Label();
			this.topMidL4 = new System.Windows.Forms.Label();
			this.tgtL4 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ellipseGraph1 = new telraLor.EllipseGraph();
			this.panel2 = new System.Windows.Forms.Panel();
			this.ellipseGraph2 = new telraLor.EllipseGraph();
			this.panel3 = new System.Windows.Forms.Panel();
			this.ellipseGraph3 = new telraLor.EllipseGraph();
			this.panel4 = new System.Windows.Forms.Panel();
			this.ellipseGraph4 = new telraLor.EllipseGraph();
			this.header1 = new System.Windows.Forms.Label();
			this.header2 = new System.Windows.Forms.Label();
			this.header3 = new System.Windows.Forms.Label();
			this.header4 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.BackColor = System.Drawing.Color.Transparent;
			this.titleLabel.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
			this.titleLabel.ForeColor = System.Drawing.Color.DimGray;
			this.titleLabel.Location = new System.Drawing.Point(20, 18);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(92, 20);
			this.titleLabel.TabIndex = 123;
			this.titleLabel.Text = "Delta L*a*b*";
			// 
			// lightBar1
			// 
			this.lightBar1.BackColor = System.Drawing.Color.White;
			this.lightBar1.ForeColor = System.Drawing.Color.Black;
			this.lightBar1.Location = new System.Drawing.Point(50, 26);
			this.lightBar1.Name = "lightBar1";
			this.lightBar1.Size = new System.Drawing.Size(22, 171);
			this.lightBar1.TabIndex = 125;
			// 
			// lightTitle1
			// 
			this.lightTitle1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lightTitle1.AutoSize = true;
			this.lightTitle1.BackColor = System.Drawing.Color.Transparent;
			this.lightTitle1.ForeColor = System.Drawing.Color.Black;
			this.lightTitle1.Location = new System.Drawing.Point(50, 9);
			this.lightTitle1.Margin = new System.Windows.Forms.Padding(0);
			this.lightTitle1.Name = "lightTitle1";
			this.lightTitle1.Size = new System.Drawing.Size(21, 15);
			this.lightTitle1.TabIndex = 126;
			this.lightTitle1.Text = "ΔL";
			// 
			// tgtL1
			// 
			this.tgtL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.tgtL1.Location = new System.Drawing.Point(2, 104);
			this.tgtL1.Name = "tgtL1";
			this.tgtL1.Size = new System.Drawing.Size(47, 16);
			this.tgtL1.TabIndex = 127;
			this.tgtL1.Text = "-99.0";
			this.tgtL1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// topMidL1
			// 
			this.topMidL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.topMidL1.Location = new System.Drawing.Point(2, 63);
			this.topMidL1.Name = "topMidL1";
			this.topMidL1.Size = new System.Drawing.Size(47, 16);
			this.topMidL1.TabIndex = 128;
			this.topMidL1.Text = "-99.0";
			this.topMidL1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// botMidL1
			// 
			this.botMidL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.botMidL1.Location = new System.Drawing.Point(2, 145);
			this.botMidL1.Name = "botMidL1";
			this.botMidL1.Size = new System.Drawing.Size(47, 16);
			this.botMidL1.TabIndex = 129;
			this.botMidL1.Text = "-99.0";
			this.botMidL1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// maxL1
			// 
			this.maxL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.maxL1.Location = new System.Drawing.Point(2, 22);
			this.maxL1.Name = "maxL1";
			this.maxL1.Size = new System.Drawing.Size(47, 16);
			this.maxL1.TabIndex = 130;
			this.maxL1.Text = "-99.0";
			this.maxL1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// minL1
			// 
			this.minL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.minL1.Location = new System.Drawing.Point(2, 186);
			this.minL1.Name = "minL1";
			this.minL1.Size = new System.Drawing.Size(47, 16);
			this.minL1.TabIndex = 131;
			this.minL1.Text = "-99.0";
			this.minL1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// noDataLabel
			// 
			this.noDataLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.noDataLabel.AutoSize = true;
			this.noDataLabel.BackColor = System.Drawing.Color.Transparent;
			this.noDataLabel.Font = new System.Drawing.Font("Segoe UI", 18F);
			this.noDataLabel.ForeColor = System.Drawing.Color.Silver;
			this.noDataLabel.Location = new System.Drawing.Point(568, 142);
			this.noDataLabel.Name = "noDataLabel";
			this.noDataLabel.Size = new System.Drawing.Size(100, 32);
			this.noDataLabel.TabIndex = 133;
			this.noDataLabel.Text = "No data";
			// 
			// minL2
			// 
			this.minL2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.minL2.Location = new System.Drawing.Point(2, 186);
			this.minL2.Name = "minL2";
			this.minL2.Size = new System.Drawing.Size(47, 16);
			this.minL2.TabIndex = 131;
			this.minL2.Text = "100.0";
			this.minL2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lightBar2
			// 
			this.lightBar2.BackColor = System.Drawing.Color.White;
			this.lightBar2.ForeColor = System.Drawing.Color.Black;
			this.lightBar2.Location = new System.Drawing.Point(50, 26);
			this.lightBar2.Name = "lightBar2";
			this.lightBar2.Size = new System.Drawing.Size(22, 171);
			this.lightBar2.TabIndex = 125;
			// 
			// lightTitle2
			// 
			this.lightTitle2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lightTitle2.AutoSize = true;
			this.lightTitle2.BackColor = System.Drawing.Color.Transparent;
			this.lightTitle2.ForeColor = System.Drawing.Color.Black;
			this.lightTitle2.Location = new System.Drawing.Point(54, 9);
			this.lightTitle2.Margin = new System.Windows.Forms.Padding(0);
			this.lightTitle2.Name = "lightTitle2";
			this.lightTitle2.Size = new System.Drawing.Size(21, 15);
			this.lightTitle2.TabIndex = 126;
			this.lightTitle2.Text = "ΔL";
			// 
			// maxL2
			// 
			this.maxL2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.maxL2.Location = new System.Drawing.Point(2, 22);
			this.maxL2.Name = "maxL2";
			this.maxL2.Size = new System.Drawing.Size(47, 16);
			this.maxL2.TabIndex = 130;
			this.maxL2.Text = "100.0";
			this.maxL2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// botMidL2
			// 
			this.botMidL2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.botMidL2.Location = new System.Drawing.Point(2, 145);
			this.botMidL2.Name = "botMidL2";
			this.botMidL2.Size = new System.Drawing.Size(47, 16);
			this.botMidL2.TabIndex = 129;
			this.botMidL2.Text = "100.0";
			this.botMidL2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// topMidL2
			// 
			this.topMidL2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.topMidL2.Location = new System.Drawing.Point(2, 63);
			this.topMidL2.Name = "topMidL2";
			this.topMidL2.Size = new System.Drawing.Size(47, 16);
			this.topMidL2.TabIndex = 128;
			this.topMidL2.Text = "100.0";
			this.topMidL2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tgtL2
			// 
			this.tgtL2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.tgtL2.Location = new System.Drawing.Point(2, 104);
			this.tgtL2.Name = "tgtL2";
			this.tgtL2.Size = new System.Drawing.Size(47, 16);
			this.tgtL2.TabIndex = 127;
			this.tgtL2.Text = "100.0";
			this.tgtL2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// minL3
			// 
			this.minL3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.minL3.Location = new System.Drawing.Point(3, 186);
			this.minL3.Name = "minL3";
			this.minL3.Size = new System.Drawing.Size(47, 16);
			this.minL3.TabIndex = 131;
			this.minL3.Text = "100.0";
			this.minL3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lightBar3
			// 
			this.lightBar3.BackColor = System.Drawing.Color.White;
			this.lightBar3.ForeColor = System.Drawing.Color.Black;
			this.lightBar3.Location = new System.Drawing.Point(50, 26);
			this.lightBar3.Name = "lightBar3";
			this.lightBar3.Size = new System.Drawing.Size(22, 171);
			this.lightBar3.TabIndex = 125;
			// 
			// lightTitle3
			// 
			this.lightTitle3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lightTitle3.AutoSize = true;
			this.lightTitle3.BackColor = System.Drawing.Color.Transparent;
			this.lightTitle3.ForeColor = System.Drawing.Color.Black;
			this.lightTitle3.Location = new System.Drawing.Point(52, 9);
			this.lightTitle3.Margin = new System.Windows.Forms.Padding(0);
			this.lightTitle3.Name = "lightTitle3";
			this.lightTitle3.Size = new System.Drawing.Size(21, 15);
			this.lightTitle3.TabIndex = 126;
			this.lightTitle3.Text = "ΔL";
			// 
			// maxL3
			// 
			this.maxL3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.maxL3.Location = new System.Drawing.Point(3, 22);
			this.maxL3.Name = "maxL3";
			this.maxL3.Size = new System.Drawing.Size(47, 16);
			this.maxL3.TabIndex = 130;
			this.maxL3.Text = "100.0";
			this.maxL3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// botMidL3
			// 
			this.botMidL3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.botMidL3.Location = new System.Drawing.Point(3, 145);
			this.botMidL3.Name = "botMidL3";
			this.botMidL3.Size = new System.Drawing.Size(47, 16);
			this.botMidL3.TabIndex = 129;
			this.botMidL3.Text = "100.0";
			this.botMidL3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// topMidL3
			// 
			this.topMidL3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.topMidL3.Location = new System.Drawing.Point(3, 63);
			this.topMidL3.Name = "topMidL3";
			this.topMidL3.Size = new System.Drawing.Size(47, 16);
			this.topMidL3.TabIndex = 128;
			this.topMidL3.Text = "100.0";
			this.topMidL3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tgtL3
			// 
			this.tgtL3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.tgtL3.Location = new System.Drawing.Point(3, 104);
			this.tgtL3.Name = "tgtL3";
			this.tgtL3.Size = new System.Drawing.Size(47, 16);
			this.tgtL3.TabIndex = 127;
			this.tgtL3.Text = "100.0";
			this.tgtL3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// minL4
			// 
			this.minL4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.minL4.Location = new System.Drawing.Point(2, 186);
			this.minL4.Name = "minL4";
			this.minL4.Size = new System.Drawing.Size(47, 16);
			this.minL4.TabIndex = 131;
			this.minL4.Text = "100.0";
			this.minL4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lightBar4
			// 
			this.lightBar4.BackColor = System.Drawing.Color.White;
			this.lightBar4.ForeColor = System.Drawing.Color.Black;
			this.lightBar4.Location = new System.Drawing.Point(50, 26);
			this.lightBar4.Name = "lightBar4";
			this.lightBar4.Size = new System.Drawing.Size(22, 171);
			this.lightBar4.TabIndex = 125;
			// 
			// lightTitle4
			// 
			this.lightTitle4.AutoSize = true;
			this.lightTitle4.ForeColor = System.Drawing.Color.Black;
			this.lightTitle4.Location = new System.Drawing.Point(54, 9);
			this.lightTitle4.Name = "lightTitle4";
			this.lightTitle4.Size = new System.Drawing.Size(21, 15);
			this.lightTitle4.TabIndex = 126;
			this.lightTitle4.Text = "ΔL";
			// 
			// maxL4
			// 
			this.maxL4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.maxL4.Location = new System.Drawing.Point(3, 22);
			this.maxL4.Name = "maxL4";
			this.maxL4.Size = new System.Drawing.Size(47, 16);
			this.maxL4.TabIndex = 130;
			this.maxL4.Text = "100.0";
			this.maxL4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// botMidL4
			// 
			this.botMidL4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.botMidL4.Location = new System.Drawing.Point(3, 145);
			this.botMidL4.Name = "botMidL4";
			this.botMidL4.Size = new System.Drawing.Size(47, 16);
			this.botMidL4.TabIndex = 129;
			this.botMidL4.Text = "100.0";
			this.botMidL4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// topMidL4
			// 
			this.topMidL4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.topMidL4.Location = new System.Drawing.Point(3, 63);
			this.topMidL4.Name = "topMidL4";
			this.topMidL4.Size = new System.Drawing.Size(47, 16);
			this.topMidL4.TabIndex = 128;
			this.topMidL4.Text = "100.0";
			this.topMidL4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tgtL4
			// 
			this.tgtL4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.tgtL4.Location = new System.Drawing.Point(3, 104);
			this.tgtL4.Name = "tgtL4";
			this.tgtL4.Size = new System.Drawing.Size(47, 16);
			this.tgtL4.TabIndex = 127;
			this.tgtL4.Text = "100.0";
			this.tgtL4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.panel1.Controls.Add(this.lightBar1);
			this.panel1.Controls.Add(this.minL1);
			this.panel1.Controls.Add(this.tgtL1);
			this.panel1.Controls.Add(this.topMidL1);
			this.panel1.Controls.Add(this.lightTitle1);
			this.panel1.Controls.Add(this.botMidL1);
			this.panel1.Controls.Add(this.maxL1);
			this.panel1.Controls.Add(this.ellipseGraph1);
			this.panel1.Location = new System.Drawing.Point(23, 68);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(298, 226);
			this.panel1.TabIndex = 139;
			// 
			// ellipseGraph1
			// 
			this.ellipseGraph1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.ellipseGraph1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ellipseGraph1.DrawDottedLine = false;
			this.ellipseGraph1.EllipseColor = System.Drawing.Color.White;
			this.ellipseGraph1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.ellipseGraph1.ForeColor = System.Drawing.Color.Black;
			this.ellipseGraph1.GraphBackgroundColor = System.Drawing.Color.White;
			this.ellipseGraph1.IsReportView = false;
			this.ellipseGraph1.Location = new System.Drawing.Point(74, 15);
			this.ellipseGraph1.Margins = new System.Windows.Forms.Padding(50, 15, 20, 30);
			this.ellipseGraph1.Name = "ellipseGraph1";
			this.ellipseGraph1.SelectedColorObject = null;
			this.ellipseGraph1.ShowPassFail = false;
			this.ellipseGraph1.Size = new System.Drawing.Size(220, 200);
			this.ellipseGraph1.TabIndex = 124;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.panel2.Controls.Add(this.lightBar2);
			this.panel2.Controls.Add(this.minL2);
			this.panel2.Controls.Add(this.tgtL2);
			this.panel2.Controls.Add(this.topMidL2);
			this.panel2.Controls.Add(this.lightTitle2);
			this.panel2.Controls.Add(this.botMidL2);
			this.panel2.Controls.Add(this.maxL2);
			this.panel2.Controls.Add(this.ellipseGraph2);
			this.panel2.Location = new System.Drawing.Point(327, 68);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(298, 226);
			this.panel2.TabIndex = 140;
			// 
			// ellipseGraph2
			// 
			this.ellipseGraph2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.ellipseGraph2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ellipseGraph2.DrawDottedLine = false;
			this.ellipseGraph2.EllipseColor = System.Drawing.Color.White;
			this.ellipseGraph2.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.ellipseGraph2.ForeColor = System.Drawing.Color.Black;
			this.ellipseGraph2.GraphBackgroundColor = System.Drawing.Color.White;
			this.ellipseGraph2.IsReportView = false;
			this.ellipseGraph2.Location = new System.Drawing.Point(74, 17);
			this.ellipseGraph2.Margins = new System.Windows.Forms.Padding(50, 15, 20, 30);
			this.ellipseGraph2.Name = "ellipseGraph2";
			this.ellipseGraph2.SelectedColorObject = null;
			this.ellipseGraph2.ShowPassFail = false;
			this.ellipseGraph2.Size = new System.Drawing.Size(220, 200);
			this.ellipseGraph2.TabIndex = 124;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.panel3.Controls.Add(this.lightBar3);
			this.panel3.Controls.Add(this.minL3);
			this.panel3.Controls.Add(this.tgtL3);
			this.panel3.Controls.Add(this.topMidL3);
			this.panel3.Controls.Add(this.lightTitle3);
			this.panel3.Controls.Add(this.botMidL3);
			this.panel3.Controls.Add(this.maxL3);
			this.panel3.Controls.Add(this.ellipseGraph3);
			this.panel3.Location = new System.Drawing.Point(631, 68);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(298, 226);
			this.panel3.TabIndex = 141;
			// 
			// ellipseGraph3
			// 
			this.ellipseGraph3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.ellipseGraph3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ellipseGraph3.DrawDottedLine = false;
			this.ellipseGraph3.EllipseColor = System.Drawing.Color.White;
			this.ellipseGraph3.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.ellipseGraph3.ForeColor = System.Drawing.Color.Black;
			this.ellipseGraph3.GraphBackgroundColor = System.Drawing.Color.White;
			this.ellipseGraph3.IsReportView = false;
			this.ellipseGraph3.Location = new System.Drawing.Point(74, 17);
			this.ellipseGraph3.Margins = new System.Windows.Forms.Padding(50, 15, 20, 30);
			this.ellipseGraph3.Name = "ellipseGraph3";
			this.ellipseGraph3.SelectedColorObject = null;
			this.ellipseGraph3.ShowPassFail = false;
			this.ellipseGraph3.Size = new System.Drawing.Size(220, 200);
			this.ellipseGraph3.TabIndex = 124;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.panel4.Controls.Add(this.lightBar4);
			this.panel4.Controls.Add(this.minL4);
			this.panel4.Controls.Add(this.tgtL4);
			this.panel4.Controls.Add(this.topMidL4);
			this.panel4.Controls.Add(this.lightTitle4);
			this.panel4.Controls.Add(this.botMidL4);
			this.panel4.Controls.Add(this.maxL4);
			this.panel4.Controls.Add(this.ellipseGraph4);
			this.panel4.Location = new System.Drawing.Point(935, 68);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(298, 226);
			this.panel4.TabIndex = 142;
			// 
			// ellipseGraph4
			// 
			this.ellipseGraph4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.ellipseGraph4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ellipseGraph4.DrawDottedLine = false;
			this.ellipseGraph4.EllipseColor = System.Drawing.Color.White;
			this.ellipseGraph4.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.ellipseGraph4.ForeColor = System.Drawing.Color.Black;
			this.ellipseGraph4.GraphBackgroundColor = System.Drawing.Color.White;
			this.ellipseGraph4.IsReportView = false;
			this.ellipseGraph4.Location = new System.Drawing.Point(74, 17);
			this.ellipseGraph4.Margins = new System.Windows.Forms.Padding(50, 15, 20, 30);
			this.ellipseGraph4.Name = "ellipseGraph4";
			this.ellipseGraph4.SelectedColorObject = null;
			this.ellipseGraph4.ShowPassFail = false;
			this.ellipseGraph4.Size = new System.Drawing.Size(220, 200);
			this.ellipseGraph4.TabIndex = 124;
			// 
			// header1
			// 
			this.header1.AutoSize = true;
			this.header1.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
			this.header1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.header1.Location = new System.Drawing.Point(20, 47);
			this.header1.Name = "header1";
			this.header1.Size = new System.Drawing.Size(115, 20);
			this.header1.TabIndex = 143;
			this.header1.Text = "C100 M100 Y100";
			// 
			// header2
			// 
			this.header2.AutoSize = true;
			this.header2.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
			this.header2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.header2.Location = new System.Drawing.Point(324, 47);
			this.header2.Name = "header2";
			this.header2.Size = new System.Drawing.Size(115, 20);
			this.header2.TabIndex = 144;
			this.header2.Text = "C100 M100 Y100";
			// 
			// header3
			// 
			this.header3.AutoSize = true;
			this.header3.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
			this.header3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.header3.Location = new System.Drawing.Point(628, 47);
			this.header3.Name = "header3";
			this.header3.Size = new System.Drawing.Size(115, 20);
			this.header3.TabIndex = 145;
			this.header3.Text = "C100 M100 Y100";
			// 
			// header4
			// 
			this.header4.AutoSize = true;
			this.header4.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
			this.header4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.header4.Location = new System.Drawing.Point(932, 47);
			this.header4.Name = "header4";
			this.header4.Size = new System.Drawing.Size(115, 20);
			this.header4.TabIndex = 146;
			this.header4.Text = "C100 M100 Y100";
			// 
			// DeltaLabGraphView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.Controls.Add(this.header4);
			this.Controls.Add(this.header3);
			this.Controls.Add(this.header2);
			this.Controls.Add(this.header1);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.noDataLabel);
			this.Controls.Add(this.titleLabel);
			this.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.Name = "DeltaLabGraphView";
			this.Size = new System.Drawing.Size(1238, 301);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
