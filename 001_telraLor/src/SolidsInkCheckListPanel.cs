using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Zalterix;
using Zalterix.ColorLibrary;
using Zalterix.Devices;
using Zalterix.Object;
using Zalterix.Utility;
using Zalterix.Vision.Data;
using telraLor.Strings;

using PelvaNix;

using static telraLor.Common.IpcMessages.SmartInk.GetCurrentAniloxId;

namespace telraLor
{
	/// <summary>
	/// Control used on the RefereceSpecifier page to display reference colors/targets and
	/// their corresponding measurements.
	/// </summary>
	public class SolidsInkCheckListPanel : UserControl
	{
		private Label adjustHeader1;
		private Label bestHeader1;
		private Label measuredHeader1;
		private Label colorHeader1;
		private Panel listPanel1;
		private InkCheckDEDensityGraph inkCheckGraph;
		private Label graphUnavailableLabel;
		private Label sideHeader1;
		private Panel headerPanel1;
		private Panel headerPanel2;
		private Label label1;
		private Label sideHeader2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Panel aniloxComboBoxBorder;
		private ComboBox aniloxComboBox;
		private Label aniloxLabel;

		private Zalterix.Object.PressSideType m_pressSide = default(PressSideType);
		private bool m_isLoading = false;

		/// <summary>The shared job</summary>
		private PelvaNix.Job m_oldJob = null;
		private Zalterix.Object.Job m_job = null;

		private System.ComponentModel.IContainer components = null;

		//------------------------------------------------------------------
		// Constructor
		//------------------------------------------------------------------
		public SolidsInkCheckListPanel()
		{
			InitializeComponent();

			// Event handler
			this.aniloxComboBox.SelectedIndexChanged += new EventHandler(this.AniloxComboBox_SelectedIndexChanged);
			this.aniloxComboBox.DrawItem += new DrawItemEventHandler(this.AniloxComboBox_DrawItem);
			this.aniloxComboBox.MouseWheel += new MouseEventHandler(this.AniloxComboBox_MouseWheel);

			// Each time the panel becomes visible, it asks the inking system for the current
			// anilox ids.
			VisibleChanged += OnVisibleChanged;
		}

		private void OnVisibleChanged(object sender, EventArgs e)
		{
			// The returned task is not awaited, so the fetch continues after this handler returns.
			if (Visible)
				LoadAniloxIdFromIpc();
		}

		public async System.Threading.Tasks.Task LoadAniloxIdFromIpc()
		{
			// Without a server or a connection, the selections loaded from the job and scan are
			// kept.
			if (Program.IpcSocketServer == null) return;
			if (!Program.IpcConnections.Any()) return;

			// One request per panel, each awaited before the next, always sent over the first
			// connection.
			foreach (var panel in listPanel1.Controls.OfType<SolidsInkCheckPanel>())
			{
				var aniloxIdResult = await Program.IpcSocketServer.SendRequest<
					ByColorName.Request, ByColorName.Response>(
					Program.IpcConnections.First(),
					"/smartink/get-current-anilox-id/by-color-name",
					new ByColorName.Request()
					{
						Name = panel.RefColor.Name
					},
					5000);

				// Overrides the selection set from the scan in LoadFromScan.
				panel.SetAniloxSelection(aniloxIdResult.AniloxId);
			}
		}

		//------------------------------------------------------------------
		// InitFromJob
		/// <summary>Initializes the control from a job</summary>
		/// <param name="oldJob">Job data</param>
		/// <param name="job">Job data</param>
		/// <param name="pressSide">The paper side of the job. This is NA for a Sheetfed job.</param>
		//------------------------------------------------------------------
		public void InitFromJob(PelvaNix.Job oldJob, Zalterix.Object.Job job, PressSideType pressSide)
		{
			m_oldJob = oldJob;
			m_job = job;
			// -1 means no scan is loaded for this job yet; LoadFromScan sets it.
			m_scanIndex = -1;

			m_pressSide = pressSide;

			// Clean Up
			this.clearPanels();
			this.inkCheckGraph.Hide();

			// Load Anilox Data
			AniloxLookupTable[] luts = ChromaDatabase.GlobalChromaDatabase.SelectAniloxLookupTables();
			// Order matters. The combo must be filled before a table can be selected, and
			// selectedAniloxLut must be set before the graph and loadInkCheckPanels read it.
			this.loadAniloxLutData(luts);
			this.setRequiredAniloxLut(job.AniloxLutId);
			this.inkCheckGraph.LoadAniloxGridView(this.selectedAniloxLut);

			// Add Panels
			Point nextPanelLocation = new Point(0, 0);
			if (pressSide == PressSideType.Both && job.IsVisionJob)
			{
				// Split View Mode (a web job's two sides):  left panel = Gear Side, right panel = Person Side

				// Find out which side is the gear side
				MarkupFile mf = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
				// The left column always shows the physically left side. When the gear side is on
				// the right, "gearSideType" holds Person, and the icons follow in
				// adjustForSplitView.
				// A job without a markup file takes the user's gear-side setting, as the solids graph
				// views do.
				bool gearRight = (mf == null) ? Properties.Settings.UserSettings.GearIsOnRight : mf.GearSideRight;
				PressSideType gearSideType = (gearRight) ? PressSideType.Operator : PressSideType.Gear;
				PressSideType personSideType = (gearRight) ? PressSideType.Gear : PressSideType.Operator;

				this.adjustForSplitView(gearSideType, personSideType);
				this.loadInkCheckPanels(job, gearSideType, true, nextPanelLocation);

				// The second column starts under headerPanel2 so its rows line up with the second
				// header.
				nextPanelLocation.X = this.headerPanel2.Left;
				nextPanelLocation.Y = 0;
				this.loadInkCheckPanels(job, personSideType, false, nextPanelLocation);
			}
			else
			{
				// Side by Side Mode or Sheetfed Mode
				this.adjustForNonSplitView(pressSide);
				this.loadInkCheckPanels(job, pressSide, true, nextPanelLocation);
			}

			// The combo is shown only when the database returned at least one table. It runs last
			// because it moves the headers and the list vertically.
			adjustAniloxComboBoxLayout(luts != null && luts.Length != 0);
		}

		//------------------------------------------------------------------
		// adjustForSplitView
		/// <summary>
		/// Adjusts the UI controls for SplitView mode - a vertical list of reference colors and two
		/// vertical lists of the reference measurements - one for Gear Side and the other for Person Side
		/// </summary>
		/// <param name="pressSideLeft">Which press side should be displayed on the left</param>
		/// <param name="pressSideRight">Which press side should be displayed on the right</param>
		//------------------------------------------------------------------
		private void adjustForSplitView(PressSideType pressSideLeft, PressSideType pressSideRight)
		{
			// Resize
			this.listPanel1.Width = this.headerPanel2.Right + SystemInformation.VerticalScrollBarWidth - this.listPanel1.Left;
			this.headerPanel2.Show();

			// Show gear/person icons in header bar
			this.sideHeader1.Image = (pressSideLeft == PressSideType.Gear) ? Properties.Resources.gear_16x16 : Properties.Resources.person_16x16;
			this.sideHeader2.Image = (pressSideRight == PressSideType.Gear) ? Properties.Resources.gear_16x16 : Properties.Resources.person_16x16;

			// Re-set the locations and size of the graph
			this.inkCheckGraph.Left = this.listPanel1.Right;
			// listPanel1 must be resized first, because the graph's Left is taken from
			// listPanel1.Right. The graph then fills to the control's width minus its right
			// margin.
			this.inkCheckGraph.Width = this.Width - this.inkCheckGraph.Margin.Right - this.inkCheckGraph.Left;

			// Re-set the locations of the graph text label
			this.graphUnavailableLabel.Left = this.inkCheckGraph.Left + this.graphUnavailableLabel.Margin.Left;
			this.graphUnavailableLabel.Width = this.inkCheckGraph.Right - this.graphUnavailableLabel.Margin.Right - this.graphUnavailableLabel.Left;
		}

		//------------------------------------------------------------------
		// adjustForNonSplitView
		/// <summary>
		/// Adjusts the UI controls for NonSplitView mode - a vertical list of reference colors and one
		/// vertical list of the reference measurements.
		/// </summary>
		/// <param name="pressSide">Can be None for Sheetfed jobs or Gear/Person for Webfed jobs.</param>
		//------------------------------------------------------------------
		private void adjustForNonSplitView(PressSideType pressSide)
		{
			// Resize
			this.listPanel1.Width = this.headerPanel1.Right + SystemInformation.VerticalScrollBarWidth - this.listPanel1.Left;
			this.headerPanel2.Hide();

			// Show/Hide gear/person icons in header bar
			this.sideHeader1.Image = null; // Webfed jobs are always side by side. Therefore both sides are visibile and we don't need icons

			// Re-set the location and size of the graph
			this.inkCheckGraph.Left = this.listPanel1.Right;
			this.inkCheckGraph.Width = this.Width - this.inkCheckGraph.Margin.Right - this.inkCheckGraph.Left;

			// Re-set the locations of the graph text label
			this.graphUnavailableLabel.Left = this.inkCheckGraph.Left + this.graphUnavailableLabel.Margin.Left;
			this.graphUnavailableLabel.Width = this.inkCheckGraph.Right - this.graphUnavailableLabel.Margin.Right - this.graphUnavailableLabel.Left;
		}

		//------------------------------------------------------------------
		// loadInkCheckPanels
		/// <summary>
		/// Loads the SolidsInkCheckPanels for the specified job/side
		/// </summary>
		/// <param name="job">job</param>
		/// <param name="pressSide">Which side of the job to load: for Sheetfed jobs specify None;
		/// for Webfed jobs specify Gear or Person.</param>
		/// <param name="hiliteFirst">When true, the first panel is highlighted initially</param>
		/// <param name="location">The initial location for the panels</param>
		//------------------------------------------------------------------
		private void loadInkCheckPanels(Zalterix.Object.Job job, PressSideType pressSide, bool hiliteFirst, Point location)
		{
			// Only one panel is highlighted per call. In split view only the left column passes
			// hiliteFirst, so exactly one panel in the whole list starts highlighted.
			bool firstPanel = false;

			// Determine some job settings
			bool isVisionJob = job.IsVisionJob;
			IlluminantType illuminant = job.GetIlluminant();
			ObserverType observer = job.GetObserver();

			// The order of the returned standards is the top-to-bottom order of the panels.
			ColorObject[] refColors = JobUtils2.FindStandardsForPressSide(job, pressSide);
			foreach (ColorObject refColor in refColors)
			{
				// Create new header and panel
				SolidsInkCheckPanel iccp = new SolidsInkCheckPanel();
				iccp.Location = location;
				iccp.Width = this.headerPanel1.Width;

				// Unsubscribed in clearPanels before the panel is disposed.
				iccp.AniloxChanged += this.IcPanel_AniloxChanged;

				// Load Spot/Process DE formula settings
				if (!refColor.IsSpot())
				{
					// Process
					FilterType filter = job.DensityFilter;
					DeltaEFormulaType dEFormula = job.GetProcessDeltaEFormula();
					// The weighting factors are requested for CIE2000 whatever dEFormula is.
					double[] dEFormulaWeightingFactors = job.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);
					double dETolerance = ChromaDatabase.GlobalChromaDatabase.FindDeltaETolerance(refColor.GetColorType(), job);

					// Loads the reference color - must be called AFTER the density filter is set
					iccp.LoadRefData(refColor, illuminant, observer, dETolerance, dEFormula, dEFormulaWeightingFactors, filter);
				}
				else
				{
					// Spot
					FilterType filter = job.SpotDensityFilter;
					DeltaEFormulaType dEFormula = job.GetSpotDeltaEFormula();
					double[] dEFormulaWeightingFactors = job.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);
					double dETolerance = ChromaDatabase.GlobalChromaDatabase.FindDeltaETolerance(refColor.GetColorType(), job);

					// Loads the reference color - must be called AFTER the density filter is set
					iccp.LoadRefData(refColor, illuminant, observer, dETolerance, dEFormula, dEFormulaWeightingFactors, filter);
				}

				// Select first or not
				if (hiliteFirst && !firstPanel)
				{
					// This is set before the Hilited handler is attached below, so
					// IcPanel_Hilighted is not called for it here. The graph stays hidden from
					// InitFromJob until a scan is loaded.
					iccp.IsHilited = true;
					firstPanel = true;
				}
				else
				{
					iccp.IsHilited = false;
				}

				// Attach event handler
				iccp.Click += new EventHandler(this.IcPanel_Click);
				// Calling .Hilighted causes inkCheckGraph to update from this.IcPanel_Hilighted
				iccp.Hilited += new EventHandler(this.IcPanel_Hilighted);

				// Set side - so the control can set colors appropriately (Vision Reference Colors
				// need to be colored according to which side they appear on
				iccp.PressSide = (isVisionJob) ? pressSide : PressSideType.Undefined; // PressSideType.None for Spectro jobs

				// Load Anilox Id
				iccp.LoadAniloxData(this.selectedAniloxLut);

				// Add to panel
				this.listPanel1.Controls.Add(iccp);

				// Adjust location for next panel
				location.Y += iccp.Height - iccp.Margin.Bottom;
			}
		}

		//------------------------------------------------------------------
		// IcPanel_Click
		/// <summary>
		/// Called when a panel is clicked. Hilites the panel if it isn't already selected.
		/// </summary>
		/// <param name="sender">the panel that was clicked</param>
		/// <param name="e">e</param>
		//------------------------------------------------------------------
		private void IcPanel_Click(object sender, EventArgs e)
		{
			SolidsInkCheckPanel panel = sender as SolidsInkCheckPanel;
			if (!panel.IsHilited)
			{
				// Hilite the clicked panel
				unhilightAllPanels();
				// Each panel is placed Height - Margin.Bottom below the previous one, so
				// neighbours overlap by that margin. For example, with Height 40 and Margin.Bottom
				// 3 the next panel starts 37 lower. Bringing the panel to the front keeps its
				// highlight drawn over the overlap.
				panel.BringToFront();
				panel.IsHilited = true;
			}
		}

		//------------------------------------------------------------------
		// IcPanel_Hilighted
		/// <summary>
		/// Loads the data for the selected panel into the curve graph
		/// </summary>
		/// <param name="sender">the panel</param>
		/// <param name="e">e</param>
		//------------------------------------------------------------------
		private void IcPanel_Hilighted(object sender, EventArgs e)
		{
			SolidsInkCheckPanel panel = sender as SolidsInkCheckPanel;
			if (panel == null || !panel.HasMeasuredData)
			{
				this.inkCheckGraph.Hide();
				this.graphUnavailableLabel.Show();

				this.graphUnavailableLabel.Text = (!panel.HasMeasuredData) ? MasterLocalizationList.NoMeasuredData : "";
			}
			else
			{
				// Load the graph
				this.inkCheckGraph.ShowWarning = false;
				this.inkCheckGraph.LoadData(panel.Curve, panel.MaxDE, panel.SampleDensity, panel.SampleDE);
				this.inkCheckGraph.Show();
				this.graphUnavailableLabel.Hide();

				if (panel.HasMeasuredData)
				{
					// Call this after .LoadData so the density for the correct lut index will be calculated properly.
					this.inkCheckGraph.RefreshAniloxDensities(this.selectedAniloxLut, panel.AniloxLutEntryIndex, panel.SampleDensity, panel.SampleDE);
				}

				// The following logic assures that the panel has been measured, but when a warning occurs
				// (e.g. different number of chromatic primaries) the panel is grayed out.
				panel.AniloxComboBox.Enabled = !this.inkCheckGraph.ShowWarning;
				// With a warning shown, the panel's anilox choice is cleared and its combo
				// disabled.
				if (this.inkCheckGraph.ShowWarning)
					panel.ClearAniloxSelection();
			}
		}

		//------------------------------------------------------------------
		// findHilitedPanel
		/// <summary>Returns the currently selected ink check panel</summary>
		/// <returns>The currently selected ink check panel</returns>
		//------------------------------------------------------------------
		private SolidsInkCheckPanel findHilitedPanel()
		{
			for (int i = 0; i < this.listPanel1.Controls.Count; i++)
			{
				if (this.listPanel1.Controls[i] is SolidsInkCheckPanel)
				{
					SolidsInkCheckPanel panel = this.listPanel1.Controls[i] as SolidsInkCheckPanel;
					if (panel.IsHilited)
						return panel;
				}
			}
			return null;
		}

		//------------------------------------------------------------------
		// clearPanels
		/// <summary>Removes all panels</summary>
		//------------------------------------------------------------------
		private void clearPanels()
		{
			// Removing by index shifts later controls down, so the loop runs from the end.
			for (int i = this.listPanel1.Controls.Count - 1; i >= 0; i--)
			{
				if (this.listPanel1.Controls[i] is SolidsInkCheckPanel)
				{
					SolidsInkCheckPanel panel = this.listPanel1.Controls[i] as SolidsInkCheckPanel;
					this.listPanel1.Controls.RemoveAt(i);

					// The handler is removed before disposal so a disposed panel cannot call back
					// into this control.
					panel.AniloxChanged -= this.IcPanel_AniloxChanged;
					panel.Dispose();
				}
			}
		}

		//------------------------------------------------------------------
		// unhilightAllPanels
		/// <summary>Unhilites all reference color panels</summary>
		//------------------------------------------------------------------
		private void unhilightAllPanels()
		{
			for (int i = 0; i < this.listPanel1.Controls.Count; i++)
			{
				if (this.listPanel1.Controls[i] is SolidsInkCheckPanel)
				{
					SolidsInkCheckPanel panel = this.listPanel1.Controls[i] as SolidsInkCheckPanel;
					panel.IsHilited = false;
				}
			}
		}

		private int m_scanIndex = -1;

		//------------------------------------------------------------------
		// LoadFromScan
		/// <summary>
		/// Loads the ink check results for the specified scan
		/// </summary>
		/// <param name="job">The telraLor job</param>
		/// <param name="scanIndex">The index of the target scan</param>
		//------------------------------------------------------------------
		public void LoadFromScan(Zalterix.Object.Job job, int scanIndex)
		{
			m_scanIndex = scanIndex;
			ColorObject GStarPaperPatch = null;

			// If no paper patch is found, it stays null and measurements are still loaded without
			// it.
			try
			{
				// Find the paper patch for the current page
				GStarPaperPatch = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter, null);
			}
			catch (Exception)
			{
				// Do nothing
			}

			// Look up measured data for all reference colors and load them into the corresponding panel
			for (int i = 0; i < this.listPanel1.Controls.Count; i++)
			{
				if (this.listPanel1.Controls[i] is SolidsInkCheckPanel)
				{
					SolidsInkCheckPanel panel = this.listPanel1.Controls[i] as SolidsInkCheckPanel;
					// Stays null for panels with PressSide None (non-Vision or sheetfed jobs), so
					// measurements are not filtered by side.
					List<int> measurementIndicies = null;

					// Look up data
					if (panel.PressSide != PressSideType.Undefined)
					{
						// Webfed
						measurementIndicies = JobUtils2.FindValidPatchesForSides(job, panel.PressSide);
					}

					// New Style
					ColorObject grp = job.FindMeasuredColorForStandard(panel.RefColor, scanIndex, measurementIndicies);

					// Work around to get 100% color for non-solid inks
					ColorObject rc = job.FindStandardByColorTypeAndDotPercent(panel.RefColor.GetColorType(), 100);
					// The panel's reference is replaced by the 100% standard of the same colour
					// type. The anilox lookup below uses this replaced name.
					panel.RefColor = rc;

					// Load the measurement into the panel
					panel.LoadMeasData(grp, GStarPaperPatch);

					// Restores the per-ink anilox entry stored in this scan. A later IPC reply may
					// overwrite it.
					panel.SetAniloxSelection(job.Scans[m_scanIndex].GetAniloxForInkName(rc.Name));
				}
			}

			// Re-runs the highlight handler so the graph shows the newly loaded measurement for
			// the selected panel.
			SolidsInkCheckPanel hilited = this.findHilitedPanel();
			if (hilited != null)
			{
				this.IcPanel_Hilighted(hilited, new EventArgs());
			}
			// Only a finished scan on a visible panel asks the inking system. Its replies override
			// the selections taken from the scan.
			if (!JobUtils2.ScanIsUnfinished(job, scanIndex, true) && Visible)
				LoadAniloxIdFromIpc();
		}

		private AniloxLookupTable selectedAniloxLut
		{
			get
			{
				AniloxLookupTable lut = null;

				if (this.aniloxComboBox.SelectedItem != null && this.aniloxComboBox.SelectedItem is AniloxLookupTable)
					lut = this.aniloxComboBox.SelectedItem as AniloxLookupTable;

				return lut;
			}
		}

		private void AniloxComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignores the programmatic changes made while the list is filled or a table is
			// preselected.
			if (this.m_isLoading) return;

			AniloxLookupTable selectedLut = selectedAniloxLut;

			// Load LUT data into each panel
			for (int i = 0; i < this.listPanel1.Controls.Count; i++)
			{
				if (this.listPanel1.Controls[i] is SolidsInkCheckPanel)
				{
					SolidsInkCheckPanel panel = this.listPanel1.Controls[i] as SolidsInkCheckPanel;
					panel.LoadAniloxData(selectedLut);
				}
			}

			// Load anilox curve.
			this.inkCheckGraph.LoadAniloxGridView(selectedLut);
			// No panel entry is passed here; a panel's entry is plotted once it raises
			// AniloxChanged.
			this.inkCheckGraph.RefreshAniloxDensities(selectedLut, -1, 0, 0);

			// Convert Jobs to keep them in sync
			if (m_oldJob.Scans.Length != m_job.Scans.Length)
				m_job.Scans = ObjectConverter.OldScansToNewScans(m_oldJob);
			// -1 is stored when "None" is selected.
			m_job.AniloxLutId = (selectedLut == null) ? -1 : selectedLut.Id;
			// Entries stored in the scans were chosen against the previous table, so they are
			// cleared when the table changes.
			m_job.ClearAniloxDataInScans();
			// m_oldJob is passed by reference and may be replaced by the converter.
			ObjectConverter.NewJobAniloxDataToOldJob(m_job, ref m_oldJob);

			// After a table change, current anilox ids are fetched again from the inking system.
			if (this.Visible) LoadAniloxIdFromIpc();
		}

		private void IcPanel_AniloxChanged(object sender, EventArgs e)
		{
			SolidsInkCheckPanel senderPanel = sender as SolidsInkCheckPanel;

			// (Re)load Anilox curve
			if (senderPanel.HasMeasuredData)
			{
				this.inkCheckGraph.RefreshAniloxDensities(this.selectedAniloxLut, senderPanel.AniloxLutEntryIndex, senderPanel.SampleDensity, senderPanel.SampleDE);

				// Store selection to job's Scan.AniloxIdOfInkName
				if (m_oldJob.Scans.Length != m_job.Scans.Length)
					m_job.Scans = ObjectConverter.OldScansToNewScans(m_oldJob);
				// The scan arrays are brought to the same length first, so m_scanIndex refers to
				// the same scan in both jobs.
				m_job.Scans[m_scanIndex].SetAnilox(senderPanel.RefColor.Name, senderPanel.AniloxLutEntryIndex);
				ObjectConverter.NewJobAniloxDataToOldJob(m_job, ref m_oldJob);
			}
		}

		private void loadAniloxLutData(AniloxLookupTable[] luts)
		{
			this.m_isLoading = true;
			this.aniloxComboBox.Items.Clear();
			// "None" is always item 0; setRequiredAniloxLut selects index 0 when no table matches.
			this.aniloxComboBox.Items.Add(StringConstants.None2);
			if (luts != null)
			{
				foreach (AniloxLookupTable lut in luts)
					this.aniloxComboBox.Items.Add(lut);
			}
			this.m_isLoading = false;
		}

		private void setRequiredAniloxLut(int aniloxLutId)
		{
			// The previous flag is saved and restored so a caller that already set it keeps it
			// set.
			bool wasLoading = this.m_isLoading;
			this.m_isLoading = true;

			bool matchFound = false;
			for (int i = 0; i < this.aniloxComboBox.Items.Count; i++)
			{
				if (this.aniloxComboBox.Items[i] is AniloxLookupTable)
				{
					AniloxLookupTable lut = this.aniloxComboBox.Items[i] as AniloxLookupTable;
					if (lut.Id == aniloxLutId)
					{
						this.aniloxComboBox.SelectedIndex = i;
						matchFound = true;
						break;
					}
				}
			}
			if (!matchFound)
				this.aniloxComboBox.SelectedIndex = 0; // Select "None"

			// A job that already has a matching table is locked to it. The box is enabled only
			// while "None" is selected.
			this.aniloxComboBox.Enabled = !matchFound;

			this.m_isLoading = wasLoading;
		}

		private void adjustAniloxComboBoxLayout(bool showAniloxLuts)
		{
			if (showAniloxLuts)
			{
				// Show ComboBox
				this.aniloxComboBoxBorder.Left = this.listPanel1.Right - this.aniloxComboBoxBorder.Width - 34;
				this.aniloxLabel.Left = this.aniloxComboBoxBorder.Left;
				this.aniloxComboBoxBorder.Show();
				this.aniloxLabel.Show();

				// Size listPanel1 to bottom textbox, so it doesn't get beyond the scroll bar
				this.headerPanel1.Top = this.aniloxComboBoxBorder.Bottom - this.headerPanel1.Height + 3;
			}
			else
			{
				// Hide ComboBox
				this.aniloxComboBoxBorder.Hide();
				this.aniloxLabel.Hide();
				this.headerPanel1.Top = 0;
			}
			this.headerPanel2.Top = this.headerPanel1.Top;
			// The list starts under the header and fills the rest of the control's height.
			this.listPanel1.Top = this.headerPanel1.Bottom;
			this.listPanel1.Height = this.Height - this.listPanel1.Top;
		}

		/// <summary>
		/// Marking the wheel event handled keeps scrolling over the closed box from changing the
		/// table. A change would run SelectedIndexChanged, which clears the anilox data in every
		/// scan.
		/// </summary>
		private void AniloxComboBox_MouseWheel(object sender, MouseEventArgs e)
		{
			((HandledMouseEventArgs)e).Handled = true;
		}

		private void AniloxComboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Draw combo box item
			ComboBox combo = (ComboBox)sender;
			int state = (int)e.State;
			// Selected (1) and HotLight (64) combine to 65, so either state draws the item with
			// the highlight colour.
			int hiliteFlag = (int)DrawItemState.Selected | (int)DrawItemState.HotLight; // 65
			int backGroundOnlyFlag = (int)DrawItemState.ComboBoxEdit; // 4096
			Brush hiliteBrush = new SolidBrush(Utilities.HiliteColor);
			Brush backBrush = new SolidBrush(combo.BackColor);
			Brush textBrush = Utilities.TextBrush;
			// ComboBoxEdit (4096) is set when drawing the closed box's edit area. There the
			// background fill and focus rectangle are skipped, and only the text is drawn.
			if ((state & backGroundOnlyFlag) == 0)
			{
				if ((state & hiliteFlag) != 0)
					e.Graphics.FillRectangle(hiliteBrush, e.Bounds);
				else
					e.Graphics.FillRectangle(backBrush, e.Bounds);
			}

			// Index is -1 when there is no item to draw, as for an empty edit area. The range
			// check keeps the Items lookup in bounds.
			if (e.Index > -1 && e.Index < combo.Items.Count)
			{
				if (combo.Items[e.Index] is string)
				{
					string text = (string)combo.Items[e.Index];
					e.Graphics.DrawString(text, combo.Font, textBrush, e.Bounds);
				}
				else if (combo.Items[e.Index] is AniloxLookupTable)
				{
					AniloxLookupTable lut = combo.Items[e.Index] as AniloxLookupTable;
					e.Graphics.DrawString(lut.Name, combo.Font, textBrush, e.Bounds);
				}
				else
				{
					// Do nothing
				}
			}
			if ((state & backGroundOnlyFlag) == 0)
				e.DrawFocusRectangle();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Generated Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolidsInkCheckListPanel));
			this.adjustHeader1 = new System.Windows.Forms.Label();
			this.bestHeader1 = new System.Windows.Forms.Label();
			this.measuredHeader1 = new System.Windows.Forms.Label();
			this.colorHeader1 = new System.Windows.Forms.Label();
			this.listPanel1 = new System.Windows.Forms.Panel();
			this.graphUnavailableLabel = new System.Windows.Forms.Label();
			this.sideHeader1 = new System.Windows.Forms.Label();
			this.inkCheckGraph = new InkCheckDEDensityGraph();
			this.headerPanel1 = new System.Windows.Forms.Panel();
			this.headerPanel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.sideHeader2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.aniloxComboBoxBorder = new System.Windows.Forms.Panel();
			this.aniloxComboBox = new System.Windows.Forms.ComboBox();
			this.aniloxLabel = new System.Windows.Forms.Label();
			this.headerPanel1.SuspendLayout();
			this.headerPanel2.SuspendLayout();
			this.aniloxComboBoxBorder.SuspendLayout();
			this.SuspendLayout();
			// 
			// adjustHeader1
			// 
			this.adjustHeader1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.adjustHeader1, "adjustHeader1");
			this.adjustHeader1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.adjustHeader1.Name = "adjustHeader1";
			// 
			// bestHeader1
			// 
			this.bestHeader1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.bestHeader1, "bestHeader1");
			this.bestHeader1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.bestHeader1.Name = "bestHeader1";
			// 
			// measuredHeader1
			// 
			this.measuredHeader1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.measuredHeader1, "measuredHeader1");
			this.measuredHeader1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.measuredHeader1.Name = "measuredHeader1";
			// 
			// colorHeader1
			// 
			this.colorHeader1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.colorHeader1, "colorHeader1");
			this.colorHeader1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.colorHeader1.Name = "colorHeader1";
			// 
			// listPanel1
			// 
			resources.ApplyResources(this.listPanel1, "listPanel1");
			this.listPanel1.Name = "listPanel1";
			// 
			// graphUnavailableLabel
			// 
			resources.ApplyResources(this.graphUnavailableLabel, "graphUnavailableLabel");
			this.graphUnavailableLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.graphUnavailableLabel.ForeColor = System.Drawing.Color.DarkGray;
			this.graphUnavailableLabel.Name = "graphUnavailableLabel";
			// 
			// sideHeader1
			// 
			this.sideHeader1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.sideHeader1, "sideHeader1");
			this.sideHeader1.ForeColor = System.Drawing.Color.Black;
			this.sideHeader1.Image = global::telraLor.Properties.Resources.gear_16x16;
			this.sideHeader1.Name = "sideHeader1";
			// 
			// inkCheckGraph
			// 
			resources.ApplyResources(this.inkCheckGraph, "inkCheckGraph");
			this.inkCheckGraph.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.inkCheckGraph.BestDeltaE = 0;
			this.inkCheckGraph.CannotGraphWarning = "";
			this.inkCheckGraph.Cursor = System.Windows.Forms.Cursors.Default;
			this.inkCheckGraph.CurveMinPoint = 0F;
			this.inkCheckGraph.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.inkCheckGraph.GraphBackColor = System.Drawing.Color.White;
			this.inkCheckGraph.GraphBorderColor = System.Drawing.Color.LightGray;
			this.inkCheckGraph.GraphGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.inkCheckGraph.Name = "inkCheckGraph";
			this.inkCheckGraph.ShowWarning = false;
			this.inkCheckGraph.SpecialCaseWarning = false;
			// 
			// headerPanel1
			// 
			this.headerPanel1.Controls.Add(this.bestHeader1);
			this.headerPanel1.Controls.Add(this.sideHeader1);
			this.headerPanel1.Controls.Add(this.adjustHeader1);
			this.headerPanel1.Controls.Add(this.measuredHeader1);
			this.headerPanel1.Controls.Add(this.colorHeader1);
			resources.ApplyResources(this.headerPanel1, "headerPanel1");
			this.headerPanel1.Name = "headerPanel1";
			// 
			// headerPanel2
			// 
			this.headerPanel2.Controls.Add(this.label1);
			this.headerPanel2.Controls.Add(this.sideHeader2);
			this.headerPanel2.Controls.Add(this.label3);
			this.headerPanel2.Controls.Add(this.label4);
			this.headerPanel2.Controls.Add(this.label5);
			resources.ApplyResources(this.headerPanel2, "headerPanel2");
			this.headerPanel2.Name = "headerPanel2";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.label1.Name = "label1";
			// 
			// sideHeader2
			// 
			this.sideHeader2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.sideHeader2, "sideHeader2");
			this.sideHeader2.ForeColor = System.Drawing.Color.Black;
			this.sideHeader2.Image = global::telraLor.Properties.Resources.gear_16x16;
			this.sideHeader2.Name = "sideHeader2";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label3, "label3");
			this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.label3.Name = "label3";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label4, "label4");
			this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.label4.Name = "label4";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label5, "label5");
			this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.label5.Name = "label5";
			// 
			// aniloxComboBoxBorder
			// 
			this.aniloxComboBoxBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.aniloxComboBoxBorder.Controls.Add(this.aniloxComboBox);
			resources.ApplyResources(this.aniloxComboBoxBorder, "aniloxComboBoxBorder");
			this.aniloxComboBoxBorder.Name = "aniloxComboBoxBorder";
			// 
			// aniloxComboBox
			// 
			this.aniloxComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.aniloxComboBox, "aniloxComboBox");
			this.aniloxComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.aniloxComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aniloxComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.aniloxComboBox.FormattingEnabled = true;
			this.aniloxComboBox.Name = "aniloxComboBox";
			// 
			// aniloxLabel
			// 
			resources.ApplyResources(this.aniloxLabel, "aniloxLabel");
			this.aniloxLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.aniloxLabel.Name = "aniloxLabel";
			// 
			// SolidsInkCheckListPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.Controls.Add(this.aniloxComboBoxBorder);
			this.Controls.Add(this.aniloxLabel);
			this.Controls.Add(this.headerPanel2);
			this.Controls.Add(this.headerPanel1);
			this.Controls.Add(this.inkCheckGraph);
			this.Controls.Add(this.listPanel1);
			this.Controls.Add(this.graphUnavailableLabel);
			resources.ApplyResources(this, "$this");
			this.Name = "SolidsInkCheckListPanel";
			this.headerPanel1.ResumeLayout(false);
			this.headerPanel2.ResumeLayout(false);
			this.aniloxComboBoxBorder.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
