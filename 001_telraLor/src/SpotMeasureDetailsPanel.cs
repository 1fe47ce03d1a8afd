/*
 * Shows the details of one spot-colour standard in a job: a list of its measured samples
 * (draw-downs), the ΔE result with pass/fail, reference against measured L a b C h values with
 * deltas, and three tabbed views (chroma-hue graph, ink check, smart ink). Callers enter through
 * LoadFromJobStandard, ReloadFromSample or ClearData. These store the job, standard, set number
 * and paper in fields that later handlers read, so m_job and m_std must be set before any button,
 * arrow or list event can work. One selected sample goes through the single-sample path; several
 * selected rows go through the multiple path, which shows the average from the ink check view. The
 * m_isLoading flag stops selection changes made while the list is rebuilt from starting another
 * reload, and events tell the owner about exit, deletion, highlight changes and a replacement job.
 */
using telraLor.Common.SmartInk;
using Zalterix.Object;
using Zalterix.Object.Notification.Teams;
using DaldaVex.Extensions.CopyProperties;

namespace telraLor
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	
	using Zalterix.ColorLibrary;
	
	public partial class SpotMeasureDetailsPanel : UserControl
	{
		/// <summary>
		/// The job that tolerances, illuminant, observer, ΔE formula and sets are read from; set by
		/// LoadFromJobStandard or ClearData, and most handlers use it without a null check.
		/// </summary>
		private Zalterix.Object.Job m_job = null;
		
		/// <summary>
		/// Positions in imageList1 and imageList2, which hold the pass, fail and warning images in
		/// that key order; reordering either image list requires changing these.
		/// </summary>
		private const int PASS_INDEX = 0;
		private const int FAIL_INDEX = 1;
		private const int WARNING_INDEX = 2;
		
		/// <summary>
		/// Swatch colour used when there is no sample or no LabCh value; it equals the panel's
		/// unhighlighted background.
		/// </summary>
		private System.Drawing.Color EMPTY_COLOR = Color.FromArgb(250, 250, 250);
	
		/// <summary>
		/// Draw-down index chosen by a click on the chroma-hue graph, or -1 when the click maps to
		/// no selected row.
		/// </summary>
		private int m_loadFromClickSampleIndex = -1;
		private bool m_isHilited = false;
		/// <summary>
		/// The standard on display; its DrawDownValues array is the sample list, and after each
		/// list rebuild row i of sampleList stands for DrawDownValues[i].
		/// </summary>
		private Zalterix.Object.ColorObject m_std = null;
		private int m_stdIndex = -1;	// index of Standard in the standards list for the job
		private Zalterix.Object.ColorObject m_paper = null;
		/// <summary>
		/// m_sampleSetNumber is one-based and m_sampleSetIndex is the zero-based form (number minus
		/// one); anything indexing m_job.Sets uses the index.
		/// </summary>
		private int m_sampleSetNumber = -1;
		private int m_sampleSetIndex = -1;
		/// <summary>
		/// Permission flags read from the current database user in the constructor and on
		/// UserChanged, then applied to the controls by updateControls.
		/// </summary>
		private bool m_viewOnly = false;
		private bool m_canCreateNewStandards = false;
		/// <summary>
		/// True only while ReloadFromSample runs for a new measurement; it makes the rebuilt list
		/// scroll its selection into view.
		/// </summary>
		private bool m_incomingMeasurement = false;
		/// <summary>
		/// These three flags let sampleList_SelectionChanged ignore selection changes caused by
		/// automatic scrolling or by scrolling while a mouse button is held.
		/// </summary>
		private bool m_autoScrolling = false;
		private bool m_mouseDown = false;
		private bool m_scrollingAndMouseDown = false;
		
		/// <summary>
		/// Row range recorded by a Shift-click in SampleList_CellMouseDown and reapplied in
		/// sampleList_SelectionChanged; both stay -1 when no Shift range is pending.
		/// </summary>
		private int m_shiftMouseDownFirstSelectedRowIndex = -1;
		private int m_shiftMouseDownLastSelectedRowIndex = -1;

		/// <summary>
		/// False after a single-sample chroma-hue load, whose graph indexes are positions among the
		/// selected rows; true after the all-samples or multiple-samples loads. The click handlers
		/// use it to decide whether a graph index needs translating.
		/// </summary>
		private bool m_chromaHueHasValidSampleIndexes = true;

		public event EventHandler DetailsExitClicked;
		public event EventHandler SampleDeleted;
		public event EventHandler HiliteChanged;
		public event EventHandler ReloadFromNewJob;
	
		public bool IsHilited { get { return m_isHilited; }}
		
		/// <summary>
		/// Position of m_std in the current set's StandardSet; the arrow buttons step from it.
		/// </summary>
		public int StandardIndex { get { return m_stdIndex; }}
		
		/// <summary>
		/// Write-only switch for batching ink check updates: true suspends the view's layout and
		/// false resumes it. The false branch has no null check, so the view must exist.
		/// </summary>
		public bool SuspendInkCheckLayout {
			set {
				if (value) {
					if (spotInkCheckView1 != null) {
						spotInkCheckView1.SuspendLayout();
						Console.WriteLine("Suspending InkCheck layout...");
					}
				} else {
					spotInkCheckView1.ResumeLayout();
					Console.WriteLine("Resuming InkCheck layout...");
				}
			}
		}
	
		/// <summary>
		/// ΔE tolerance for the standard's colour type, refreshed on each load and given to the
		/// chroma-hue graph for the all and multiple loads.
		/// </summary>
		private double m_deTolerance = 0.0;
		/// <summary>
		/// Re-entrancy guard held while the list or views are rebuilt, so the SelectionChanged
		/// events those rebuilds raise return at once instead of starting another reload.
		/// </summary>
		private bool m_isLoading = false;
		  
		/// <summary>
		/// Set once the anchors are locked after the first maximize, so lockPanelsToCurrentSize
		/// runs a single time.
		/// </summary>
		private bool m_didLockToSize = false;
	
		/// <summary>
		/// A new Job built from the job passed to each load or clear; every load path writes it.
		/// </summary>
		private Zalterix.Object.Job m_origDetailsJob = null;
	
		public SpotMeasureDetailsPanel()
		{
			InitializeComponent();
	
			// The tab order set here is the index order that tabBar1_SelectedIndexChanged switches
			// on: 0 CIELab, 1 InkCheck, 2 SmartInk.
			tabBar1.TabTitles = new string[3] { "CIELab", "InkCheck", "SmartInk" };
	
			chromaHueView1.LoadSampleFromMouseClick += new EventHandler(ChromaHueView1_LoadSampleFromMouseClick);
			chromaHueView1.DeleteSampleFromMouseClick += new EventHandler(ChromaHueView1_DeleteSampleFromMouseClick);
			
			sampleList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(SampleList_CellMouseDown);
			this.SizeChanged += new EventHandler(SpotMeasureDetailsPanel_SizeChanged);
			
			// Permissions come from the database's current user; the UserChanged subscription
			// keeps the flags and the controls in step with later user changes.
			ChromaDatabase.GlobalChromaDatabase.UserChanged += new EventHandler(GlobalChromaDatabase_UserChanged);
			m_viewOnly = !UserUtils.CanEditMatchJobsContainingMeasurements(ChromaDatabase.GlobalChromaDatabase.User);
			m_canCreateNewStandards = UserUtils.CanCreateNewColorStandardsMatchBranch(ChromaDatabase.GlobalChromaDatabase.User);

			// Called once by hand before subscribing, so the bordered views start with the
			// visibility of tab 0 whatever the designer left visible.
			tabBar1_SelectedIndexChanged(tabBar1, new EventArgs());
			tabBar1.SelectedIndexChanged += new EventHandler(tabBar1_SelectedIndexChanged);
			
			inkCorrectionPanel1.SubmitSmartInkCorrectionForReview += InkCorrectionPanel1OnSubmitSmartInkCorrectionForReview;

			updateControls();
		}

		/// <summary>
		/// Forwards a smart ink correction for review as a match alert. The alert carries the job
		/// name, standard name, one-based set number and the one-based numbers of the selected rows
		/// in ascending order; selected rows 4 and 1 give [2, 5]. It reads m_job and m_std, so a
		/// submission needs a loaded standard.
		/// </summary>
		private void InkCorrectionPanel1OnSubmitSmartInkCorrectionForReview(object sender, BaseSmartInkAlertArgs args)
		{
			ChromaDatabase.GlobalChromaDatabase.PushSmartInkAlert(
				args.CopyPropertiesTo<BaseSmartInkAlertArgs, MatchSmartInkAlertArgs>(
					new MatchSmartInkAlertArgs
					{
						JobName = m_job.Name,
						StandardName = m_std.Name,
						MeasurementSet = m_sampleSetNumber,
						MeasurementNumbers = sampleList.SelectedRows.Cast<DataGridViewRow>()
							.Select(row => row.Index + 1).OrderBy(v=>v).ToArray(),
					}));
		}

		/// <summary>
		/// View-only users lose the delete button and the row context menu; the average-to-standard
		/// button follows the create-standard right.
		/// </summary>
		private void updateControls() {
			newStandardFromAvgButton.Enabled = m_canCreateNewStandards;
			contextMenuStrip1.Enabled = !m_viewOnly;
			deleteSampleButton.Enabled = !m_viewOnly;
		}
		
		
		private void GlobalChromaDatabase_UserChanged(object sender, EventArgs e) 
		{
			m_canCreateNewStandards = UserUtils.CanCreateNewColorStandardsMatchBranch(ChromaDatabase.GlobalChromaDatabase.User);
			m_viewOnly = !UserUtils.CanEditMatchJobsContainingMeasurements(ChromaDatabase.GlobalChromaDatabase.User);
			updateControls();
		}
		
		
		/// <summary>
		/// Locks the layout on the first size change that happens while the parent form is
		/// maximized. Before that, the designer anchors let the panels stretch with the window.
		/// </summary>
		private void SpotMeasureDetailsPanel_SizeChanged(object sender, EventArgs e)
		{
			if (this.ParentForm != null &&
			    this.ParentForm.WindowState == FormWindowState.Maximized &&
			    m_didLockToSize == false) {
				lockPanelsToCurrentSize();
			} else {
				// Do nothing
			}
		}
		
		
		/// <summary>
		/// Anchoring every bordered view and top-level button to Left|Top stops further stretching
		/// on later resizes, so the sizes reached at maximize are kept.
		/// </summary>
		private void lockPanelsToCurrentSize() 
		{
			chromaHueBorder.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			spotInkCheckBorder.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			inkCorrectionBorder.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			spotTrendDetailsBorder.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			standardBorder.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			labchBorder.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			deltaEBorder.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			newStandardFromAvgButton.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			leftArrow.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			rightArrow.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			detailsExitButton.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			tabBar1.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			m_didLockToSize = true;
		}
		
		
		/// <summary>
		/// Records a Shift-click range before the grid changes the selection. For example, with
		/// rows 3 to 5 selected and row 1 Shift-clicked, the range starts as 1..3; the loop then
		/// finds rows 4 and 5 selected and extends the end to 5, giving 1..5. A Shift-click below
		/// the selection extends upward from the last selected row in the same way. A click without
		/// Shift clears the range, and a Shift-click inside the selection leaves it unchanged.
		/// </summary>
		private void SampleList_CellMouseDown(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e) 
		{			
			if (Control.ModifierKeys == Keys.Shift) {				
				if (sampleList.SelectedRows.Count > 0)	{
					int firstSelectedRow = Math.Min(sampleList.SelectedRows[0].Index, sampleList.SelectedRows[sampleList.SelectedRows.Count - 1].Index);
					int lastSelectedRow = Math.Max(sampleList.SelectedRows[0].Index, sampleList.SelectedRows[sampleList.SelectedRows.Count - 1].Index);
					
					// Shift up
					if (e.RowIndex < firstSelectedRow) {
						m_shiftMouseDownFirstSelectedRowIndex = e.RowIndex;
						m_shiftMouseDownLastSelectedRowIndex = firstSelectedRow;						
						
						// Extends only across a contiguous run of selected rows; the first
						// unselected row ends the extension.
						for (int i = firstSelectedRow + 1; i <= lastSelectedRow; i++) {
							if (!sampleList.Rows[i].Selected) {
								break;
							}
							
							m_shiftMouseDownLastSelectedRowIndex++;
						}
					} 
					
					// Shift down
					else if (e.RowIndex > lastSelectedRow) {					
						m_shiftMouseDownFirstSelectedRowIndex = lastSelectedRow;
						m_shiftMouseDownLastSelectedRowIndex = e.RowIndex;
						
						for (int i = lastSelectedRow - 1; i >= firstSelectedRow; i--) {
							if (!sampleList.Rows[i].Selected) {
								break;
							}
							
							m_shiftMouseDownFirstSelectedRowIndex--;
						}
					}
				}
			} else {
				m_shiftMouseDownFirstSelectedRowIndex = -1;
				m_shiftMouseDownLastSelectedRowIndex = -1;
			}
		}		
		
		
		/// <summary>
		/// Translates a chroma-hue graph index into a row index by its position in SelectedRows, so
		/// graph index 1 maps to SelectedRows[1].Index. Returns -1 when nothing is selected or the
		/// index is beyond the selection count.
		/// </summary>
		private int graphSampleIndexToDrawDownIndex(int graphSampleIndex) 
		{
			int index = -1;
			
			if (sampleList.SelectedRows.Count > 0 && 
				graphSampleIndex < sampleList.SelectedRows.Count) {
				 index = sampleList.SelectedRows[graphSampleIndex].Index;
			} 
			
			return index;
		}
		
		
		private void ChromaHueView1_DeleteSampleFromMouseClick(object sender, EventArgs e) 
		{
			// The event args must be a SampleClickEventArgs; the cast result is used without a
			// null check.
			var clickArgs = (Object)e as SampleClickEventArgs;
			int sampleIndex = clickArgs.SampleIndex;
			
			// After a single-sample graph load, the clicked index is a selection position and must
			// be mapped to a draw-down index first.
			if (!m_chromaHueHasValidSampleIndexes) {
				sampleIndex = graphSampleIndexToDrawDownIndex(clickArgs.SampleIndex);
			}
			
			// Rebuilds the array without the deleted index; an index of -1 or one past the end
			// removes nothing.
			List<Zalterix.Object.ColorDrawDown> newList = new List<Zalterix.Object.ColorDrawDown>();
			for (int i = 0; i < m_std.DrawDownValues.Length; i++)
			{
				if (i == sampleIndex) continue;
				newList.Add(m_std.DrawDownValues[i]);
			}
			
			m_std.DrawDownValues = newList.ToArray();
			// With no samples left, the owner is asked to exit the details view and then told of
			// the deletion; the method returns before any reload touches the empty array.
			if (m_std.DrawDownValues.Length == 0)
			{
				// no more samples
				this.detailsExitButton_Click(this, new EventArgs());
				if (this.SampleDeleted != null) this.SampleDeleted(this, new EventArgs());
				return;
			}
			
			// We deleted a sample.  We need to determine what to display.  We'll determine the Chroma-Hue
			// Graph first and use that as a basis for doing the rest.
			// If the right arrow was chosen before or the sample deleted was the last sample, then we want to select
			// that we load the last sample.
			// If we deleted a sample that was selected, then we ned to select all the samples that were deleted and display the graph
			// for all those samples.
			if (sampleList.SelectedRows.Count-1 == m_std.DrawDownValues.Length)	// -1 for last sample
			{
				// Reached when the selection count minus one equals the remaining count, that is,
				// every row was selected; for example, 5 rows all selected and one deleted leaves
				// 4, and 5 - 1 = 4, so all remaining samples are reloaded as a group.
				Zalterix.Object.ColorObject lastSampleAsCO = sampleToColorObject(m_std.DrawDownValues[m_std.DrawDownValues.Length - 1]);
		
				Zalterix.ColorLibrary.DeltaEFormulaType deForm = m_job.GetSpotDeltaEFormula();
				double[] cmc = m_job.GetSpotDeltaEFormulaLCHFactors(deForm);
		
				this.loadAllFromJobStandard(lastSampleAsCO, m_std, deForm, cmc, m_job, m_sampleSetNumber, m_paper, m_std.DrawDownValues[m_std.DrawDownValues.Length - 1]);
			}
			else  // not last sample.  we already know that at least 1 sample has been selected
			{
				// remove index from selected list because it was deleted
				List<int> indexes = getSelectedSampleIndexes().ToList();
				// Remaps the selection onto the shortened array: selected {1, 3, 4} with 3 deleted
				// becomes {1, 4}, and indexes above 3 then shift down one, giving {1, 3}.
				if (indexes.Contains(sampleIndex)) 
					indexes.Remove(sampleIndex);
				for (int pos = 0; pos < indexes.Count; pos++) 
				{
					if (indexes[pos] > sampleIndex)
						indexes[pos] = indexes[pos] - 1;
				}
				
				// if no sample is selected, select last one
				if (indexes.Count == 0 && m_std.DrawDownValues.Length != 0)
					indexes.Add(m_std.DrawDownValues.Length - 1);
				
				// load new graph with new indexes
				if (indexes.Count > 0)
					this.loadMultipleSamplesFromJobStandard(m_std, m_job.GetSpotDeltaEFormula(), m_job.CMCRatio, m_job, indexes.ToArray(), m_paper, true);
			}

			// Owners hear about the deletion only after the display has been reloaded.
			if (this.SampleDeleted != null) this.SampleDeleted(this, new EventArgs());
		}
		
		
		/// <summary>
		/// Loads the single draw-down clicked on the chroma-hue graph; the click is ignored while
		/// the panel is hidden or before a job and standard are loaded.
		/// </summary>
		private void ChromaHueView1_LoadSampleFromMouseClick(object sender, EventArgs e) 
		{
			if (!Visible) return;  // ignore it if we're not visible.
			if (m_std == null || m_job == null) return;
			
			m_isLoading = true;
			var clickArgs = (Object)e as SampleClickEventArgs;
			m_loadFromClickSampleIndex = clickArgs.SampleIndex;
			if (!m_chromaHueHasValidSampleIndexes) {
				m_loadFromClickSampleIndex = graphSampleIndexToDrawDownIndex(clickArgs.SampleIndex);
			}
			m_isLoading = false;
			
			Zalterix.ColorLibrary.DeltaEFormulaType deForm = m_job.GetSpotDeltaEFormula();
			double[] cmc = m_job.GetSpotDeltaEFormulaLCHFactors(deForm);
			
			// The bounds check guards against both a -1 from the mapping and an index past the
			// current draw-downs. The load rebuilds the sample list, so the clicked row ends up
			// selected.
			if (m_loadFromClickSampleIndex != -1 && m_loadFromClickSampleIndex < m_std.DrawDownValues.Length)
				this.LoadFromJobStandard(sampleToColorObject(m_std.DrawDownValues[m_loadFromClickSampleIndex]), 
					m_std, m_stdIndex, deForm, cmc, m_job, m_sampleSetNumber, m_paper, 
					m_std.DrawDownValues[m_loadFromClickSampleIndex], m_loadFromClickSampleIndex, false,  // passing sample as ColorDrawDown 
					false, null, true);
		}
		
		
		/// <summary>
		/// Builds a trial ColorObject from a draw-down. It takes the draw-down's reflectance, Lab
		/// computed from that reflectance under the job's illuminant and observer, its modified
		/// date and the job's spot ΔE formula. List rows and graph loads that need a sample as a
		/// colour object go through this.
		/// </summary>
		private Zalterix.Object.ColorObject sampleToColorObject(Zalterix.Object.ColorDrawDown sample) {
			Zalterix.Object.ColorObject sampleAsCO = new Zalterix.Object.ColorObject();
			sampleAsCO.AddReflectanceSpectrum(sample.Ref31);
			
			double[] labval = Zalterix.Object.ColorLib.Ref31ToLab(sample.Ref31.Values, m_job.GetIlluminant(), m_job.GetObserver());
			Zalterix.Object.ColorCIELab lab = new Zalterix.Object.ColorCIELab(labval[0], labval[1], labval[2]);
			sampleAsCO.AddLab(lab);
			
			sampleAsCO.ModifiedDate = sample.ClientLastModified;
			sampleAsCO.ObjectType = Zalterix.Object.ColorObjectType.Trial;
			sampleAsCO.SetDeltaEFormula(m_job.GetSpotDeltaEFormula());
			
			return sampleAsCO;
		}
		
		
		/// <summary>
		/// Prepares the view of every sample of the standard. It records paper and set number, sets
		/// the illuminant/observer labels and tolerance, rebuilds the list with every row selected,
		/// and loads the averaged views. The labels and tolerance are read from m_job and m_std,
		/// not from the job and std parameters, so those fields must already hold the current job
		/// and standard.
		/// </summary>
		private void loadAllFromJobStandard(Zalterix.Object.ColorObject sampleAsCO, Zalterix.Object.ColorObject std, Zalterix.ColorLibrary.DeltaEFormulaType deForm, double[] cmc, Zalterix.Object.Job job, int sampleSetNumber, Zalterix.Object.ColorObject paper, Zalterix.Object.ColorDrawDown colorDrawDown)
		{
			m_origDetailsJob = new Zalterix.Object.Job(job);
			m_paper = paper;

			m_sampleSetNumber = sampleSetNumber;
			
			refIllumObs.Text = m_job.GetIlluminant().ToString() + "/" + m_job.GetObserver().ToString();
			measIllumObs.Text = refIllumObs.Text;
			SetHilite(m_isHilited);

			Tolerance t = m_job.FindToleranceByColorType(m_std.GetColorType());
			double de = t.ColorObject.GetDeltaE();
			m_deTolerance = de;
		
				// Sample Set index to use with all calls to JOB
			int sampleSetIndex = sampleSetNumber-1;
			
			// Set number 1 becomes index 0; the ink check and smart ink loads read this field.
			m_sampleSetIndex = sampleSetIndex;
			// m_isLoading keeps the SelectionChanged events raised by selecting every row from
			// starting a single-sample reload.
			m_isLoading = true;
			sampleList.Refresh();
			loadAllSamplesList(m_std, m_job, -1);
			loadAllSamplesIntoGraphs();
			m_isLoading = false;
        }

		/// <summary>
		/// Loads the views for the subset in sampleIndexes. When reloadSampleList is false, the
		/// rows and the user's selection are kept and only the views and text are recomputed; the
		/// set number and index fields are left unchanged.
		/// </summary>
		private void loadMultipleSamplesFromJobStandard(Zalterix.Object.ColorObject std, Zalterix.ColorLibrary.DeltaEFormulaType deForm, double[] cmc, Zalterix.Object.Job job, int[] sampleIndexes, Zalterix.Object.ColorObject paper, bool reloadSampleList = true)
		{
			m_origDetailsJob = new Zalterix.Object.Job(job);
			m_paper = paper;
			
			refIllumObs.Text = m_job.GetIlluminant().ToString() + "/" + m_job.GetObserver().ToString();
			measIllumObs.Text = refIllumObs.Text;
			SetHilite(m_isHilited);

			Tolerance t = m_job.FindToleranceByColorType(m_std.GetColorType());
			double de = t.ColorObject.GetDeltaE();
			m_deTolerance = de;

			m_isLoading = true;
			if (reloadSampleList)
				loadMultipleSamplesList(m_std, job, sampleIndexes);
			loadMultipleSamplesIntoGraphs(sampleIndexes);
			m_isLoading = false;
		}
	
		/// <summary>
		/// Main entry for one sample. It stores job, standard, standard index, paper and set
		/// number, then fills the ΔE text, L a b C h values, chroma-hue graph, ink check graph,
		/// swatches and smart ink in that order, and finally rebuilds the list with sampleIndex
		/// selected. sampleAsCO and sample are the same measurement in two forms.
		/// </summary>
		public void LoadFromJobStandard(Zalterix.Object.ColorObject sampleAsCO, Zalterix.Object.ColorObject std, int standardIndex, 
				Zalterix.ColorLibrary.DeltaEFormulaType deForm, double[] cmc, Zalterix.Object.Job job, int sampleSetNumber, Zalterix.Object.ColorObject paper, 
				Zalterix.Object.ColorDrawDown sample, int sampleIndex = -1, bool fromTrendPTClick = false, bool fromMainView = false, int[] sampleIndexes = null, bool reloadSampleList = true)
		{
			this.m_job = job;
			m_origDetailsJob = new Zalterix.Object.Job(job);
			m_stdIndex = standardIndex;
			m_std = std;
			m_paper = paper;
			m_sampleSetNumber = sampleSetNumber;
			
			refIllumObs.Text = m_job.GetIlluminant().ToString() + "/ " + m_job.GetObserver().ToString();
			measIllumObs.Text = refIllumObs.Text;
			
			SetHilite(m_isHilited);
		   
			Tolerance t = m_job.FindToleranceByColorType(m_std.GetColorType());
			double de = t.ColorObject.GetDeltaE();
			m_deTolerance = de;
		
			// Sample Set index to use with all calls to JOB
			int sampleSetIndex = sampleSetNumber-1;
			// The ΔE box, L a b C h table and chroma-hue graph are all computed from sampleAsCO;
			// loading the graph marks its indexes as selection positions.
			CalcDEAndVisualDescription(m_std.Name, m_std, sampleAsCO);
			FindLabChAndDeltas(m_std, sampleAsCO);
			loadChromaHueGraph(sampleAsCO, m_std, de, deForm, cmc);		
			// Assigned before the ink check and smart ink loads, which read m_sampleSetIndex.
			m_sampleSetIndex = sampleSetIndex;
			spotInkCheckView1.LoadInkCheckGraphForCurrentSample(job, m_std, paper, sample, sampleSetIndex);
		    
			// The ink check view's formula text, when it has one, replaces the text calcDeltaE
			// wrote.
			if (spotInkCheckView1.DeltaEFormula != null) 
				dEFormulaLabel.Text = spotInkCheckView1.DeltaEFormula;
			
			loadStandardSwatch(m_std);
			loadSampleSwatch(sampleAsCO);
			
			// Smart ink gets the single index when one is given, otherwise the index list; with
			// neither, smart ink is not reloaded.
			if (sampleIndex != -1)	// if not the selected sample then the selected sample is from the InkCheck tab/graph
				loadMultipleSmartInk(new int [] { sampleIndex});
			else if (sampleIndexes != null)
				loadMultipleSmartInk(sampleIndexes);

			if (reloadSampleList) {
				loadSamplesList(m_std, job, sampleIndex);
				
				// mostly to handle sampleList.Rows.Count <= 1
				if (sampleIndex != -1) {
					// After the rebuild, the requested row is selected and row 0 is cleared unless
					// it is the target, so a first row selected by default does not stay selected
					// alongside it.
					if (sampleList.SelectedRows[0].Index != sampleIndex)
						sampleList.Rows[sampleIndex].Selected = true;
					
					if (sampleIndex != 0)
						sampleList.Rows[0].Selected = false;
				}
			}
		}
		
		
		/// <summary>
		/// Picks the 20x20 pass image when dE is at or below the standard's tolerance, otherwise
		/// the fail image; with tolerance 2.0, a dE of 2.00 passes and 2.01 fails. The warning
		/// image is not chosen here.
		/// </summary>
		private Image setTriStatusIndicator(double dE, Zalterix.Object.ColorObject std) 
		{
			Image img = null;
			
			Tolerance t = m_job.FindToleranceByColorType(std.GetColorType());
			double de = t.ColorObject.GetDeltaE();
			
			if (dE <= de)
			{ 
				img = imageList1.Images[PASS_INDEX];
			} 
			else 
			{
				img = imageList1.Images[FAIL_INDEX];
			} 
			
			return img;
		}
		
		
		/// <summary>
		/// Rebuilds sampleList with one row per draw-down: a one-based "#n" number, a pass/fail
		/// icon from the two-decimal ΔE, and the modified date. One rowValues array serves every
		/// row because each Rows.Add call sets the new row's cells from its contents.
		/// </summary>
		private void loadSamplesList(Zalterix.Object.ColorObject std, Zalterix.Object.Job job, int sampleIndex = -1) 
		{
			m_isLoading = true;
			sampleList.Rows.Clear();
			sampleList.RowCount = 0;
			object[] rowValues = new object[sampleList.ColumnCount];
			
			for (int i = 0; i < std.DrawDownValues.Length; i++) 
			{	
				DateTime? modifiedDate = std.DrawDownValues[i].ClientLastModified;
				
				rowValues[(int)Column.SampleNumber] = String.Format("#{0}", (i+1).ToString());
				
				double dE = getDeltaE(std, sampleToColorObject(std.DrawDownValues[i]));
				rowValues[(int)Column.TriStatus] = setTriStatusIndicator(dE, std);
				
				rowValues[(int)Column.LastModified] = modifiedDate;
				
				sampleList.Rows.Add(rowValues);
			}
			
			// default to last sample selected
			if (sampleList.Rows.Count > 0 && sampleIndex == -1) {
				// With sampleIndex -1 the last row is selected; otherwise sampleIndex is selected
				// if it is in range. In both cases row 0 is cleared unless it is the chosen row.
				// An out-of-range sampleIndex leaves the selection as the grid set it.
				int lastIndex = sampleList.Rows.Count - 1;
				sampleList.Rows[lastIndex].Selected = true;
				
				if (lastIndex != 0)
					sampleList.Rows[0].Selected = false;
			} else {
				if (sampleIndex > -1 && sampleIndex < sampleList.Rows.Count) {
					sampleList.Rows[sampleIndex].Selected = true;
					
					if (sampleIndex != 0)
						sampleList.Rows[0].Selected = false;
				}
			}
			
			// The list scrolls to the first selected row only during an incoming measurement.
			if (m_incomingMeasurement)
				scrollSelectionsIntoView();

			m_isLoading = false;
		}
	    
		
		/// <summary>
		/// Builds the same rows as loadSamplesList, but sets each row's selection from whether its
		/// index is in selectedSampleIndexes.
		/// </summary>
		private void loadMultipleSamplesList(Zalterix.Object.ColorObject std, Zalterix.Object.Job job, int[] selectedSampleIndexes) 
		{
			m_isLoading = true;
			sampleList.Rows.Clear();
			sampleList.RowCount = 0;
			object[] rowValues = new object[sampleList.ColumnCount];
			
			for (int i = 0; i < std.DrawDownValues.Length; i++) 
			{
				DateTime? modifiedDate = std.DrawDownValues[i].ClientLastModified;
				
				rowValues[(int)Column.SampleNumber] = String.Format("#{0}", (i+1).ToString());
				
				double dE = getDeltaE(std, sampleToColorObject(std.DrawDownValues[i]));
				rowValues[(int)Column.TriStatus] = setTriStatusIndicator(dE, std);
				
				rowValues[(int)Column.LastModified] = modifiedDate;
				
				sampleList.Rows.Add(rowValues);
				sampleList.Rows[i].Selected = selectedSampleIndexes.Contains(i);
			}
			
			m_isLoading = false;
		}		
		
		
		/// <summary>
		/// Builds the same rows as loadSamplesList and selects every row as it is added.
		/// </summary>
		private void loadAllSamplesList(Zalterix.Object.ColorObject std, Zalterix.Object.Job job, int sampleIndex = -1) 
		{
			m_isLoading = true;
			sampleList.Rows.Clear();
			sampleList.RowCount = 0;
			object[] rowValues = new object[sampleList.ColumnCount];
			
			for (int i = 0; i < std.DrawDownValues.Length; i++) 
			{
				DateTime? modifiedDate = std.DrawDownValues[i].ClientLastModified;
				
				rowValues[(int)Column.SampleNumber] = String.Format("#{0}", (i+1).ToString());
				
				double dE = getDeltaE(std, sampleToColorObject(std.DrawDownValues[i]));
				rowValues[(int)Column.TriStatus] = setTriStatusIndicator(dE, std);
				
				rowValues[(int)Column.LastModified] = modifiedDate;
				
				sampleList.Rows.Add(rowValues);
				sampleList.Rows[i].Selected = true;
			}
			
			m_isLoading = false;
		}
		
		
		/// <summary>
		/// Shows the sample colour in the measured half of the split swatch; a null sample or one
		/// without LabCh shows EMPTY_COLOR. The L a b C h caption labels are made visible in every
		/// case.
		/// </summary>
		private void loadSampleSwatch(Zalterix.Object.ColorObject sampleAsCO) 
		{
			Label[] labs = new Label[5] {L_Label, A_Label, B_Label, C_Label, H_Label};
			foreach (Label lab in labs) lab.Visible = true;
			
			if (sampleAsCO == null) {
				splitMeasRefPanel1.MeaColor = EMPTY_COLOR;
				return;
			}
				
			splitMeasRefPanel1.MeaColor = sampleAsCO.GetColor();
			
			double[] labch = sampleAsCO.GetLabch();
			// if refColor is NOT in lab, dont allow panel
			// if this is a lab color then set color in ref swatch
			if ( labch == null ) {
				splitMeasRefPanel1.MeaColor = EMPTY_COLOR;
			} 
		}
		

		/// <summary>
		/// For an average, the measured swatch colour comes from the averaged Lab; nothing changes
		/// when std is null.
		/// </summary>
		private void loadAvgSampleSwatch(Zalterix.Object.ColorObject std, double[] avgLab) 
		{
			if (std == null)
				return;
				
			Label[] labs = new Label[5] {L_Label, A_Label, B_Label, C_Label, H_Label};
			foreach (Label lab in labs) lab.Visible = true;
			
			splitMeasRefPanel1.MeaColor = Zalterix.Object.ColorLib.LabToColor(avgLab);
			
			double[] labch = Zalterix.Object.ColorLib.LabToLabCh(avgLab[0], avgLab[1], avgLab[2]);
			// if refColor is NOT in lab, dont allow panel
			// if this is a lab color then set color in ref swatch
			if ( labch == null ) {
				splitMeasRefPanel1.MeaColor = EMPTY_COLOR;
			} 
		}
		
		
		
		/// <summary>
		/// Shows the standard's name and colour in the reference half. The name label auto-sizes up
		/// to 142 by 80 pixels, so long names wrap. Both branches colour the name black, and
		/// standardLabel copies that colour.
		/// </summary>
		private void loadStandardSwatch(Zalterix.Object.ColorObject std) 
		{
			if (std == null)
				return;
            
 			standardInkNameLabel.Text = std.Name;
			standardInkNameLabel.MaximumSize = new System.Drawing.Size(142, 80);
			standardInkNameLabel.AutoSize = true;
			
			Label[] labs = new Label[5] {L_Label, A_Label, B_Label, C_Label, H_Label};
			foreach (Label lab in labs) lab.Visible = true;
			
			splitMeasRefPanel1.RefColor = std.GetColor();
			
			double[] labch = std.GetLabch();
			// if refColor is NOT in lab, dont allow panel
			// if this is a lab color then set color in ref swatch
			if ( labch == null ) {
				splitMeasRefPanel1.RefColor = EMPTY_COLOR;
				standardInkNameLabel.ForeColor = Color.Black;
			} else {
				standardInkNameLabel.ForeColor = Color.Black;
			}
			standardLabel.ForeColor = standardInkNameLabel.ForeColor;
		}
	
		
	
		/// <summary>
		/// Loads the graph for one sample with ΔE shown. Its indexes are marked as selection
		/// positions, which the click handlers translate through graphSampleIndexToDrawDownIndex.
		/// </summary>
		private void loadChromaHueGraph(Zalterix.Object.ColorObject sampleAsCO, Zalterix.Object.ColorObject std, double maxDE, 
			Zalterix.ColorLibrary.DeltaEFormulaType deForm, double[] cmc) 
		{
			bool incDeltaE = true;
			m_chromaHueHasValidSampleIndexes = false;
			chromaHueView1.LoadFromStandard(sampleAsCO, std, maxDE, deForm, cmc, m_job, incDeltaE, false);
		}
		
		
		/// <summary>
		/// Returns the first direct child Label whose text equals the name, or null; labels inside
		/// nested panels are not searched.
		/// </summary>
		private Label FindLabelForGraph(string solidGraphName)
		{
			foreach (Control ctl in this.Controls)
			{
				if (ctl is Label)
				{
					if (ctl.Text == solidGraphName)
					return ctl as Label;
				}
			}
			return null;
		}
	    
		
		/// <summary>
		/// The average description is written only when a standard is given.
		/// </summary>
		private void calcAvgVisualDescription(Zalterix.Object.ColorObject m_Std, double avgDE, double[] avgLab) 
		{
			if (m_Std != null)
			{
				calcAvgDeltaEDescription(m_Std, avgDE, avgLab);
			}
		}
		
		
		/// <summary>
		/// Forwards to calcDeltaE when a sample is given or useAllSamples is set; calcDeltaE itself
		/// returns on a null sample.
		/// </summary>
		private void CalcDEAndVisualDescription(string solidName, Zalterix.Object.ColorObject refColor, Zalterix.Object.ColorObject sampleAsCO, bool useAllSamples = false)
		{
			// if sampleAsCO is null and not useAllSamples
			if (sampleAsCO != null || useAllSamples == true) {
				calcDeltaE(refColor, sampleAsCO);
			}
		}	
	
		
		/// <summary>
		/// Returns the ΔE between the standard's Lab and the sample's Lab, recomputed from its
		/// reflectance under the job illuminant and observer, using the job's spot formula and LCH
		/// factors. The result is rounded to two decimals, or -1 if either colour is null. The list
		/// icons use it.
		/// </summary>
		private double getDeltaE(Zalterix.Object.ColorObject refColor, Zalterix.Object.ColorObject sampleAsCO) 
		{
			if (refColor == null || sampleAsCO == null)
				return -1;
			
			Zalterix.ColorLibrary.DeltaEFormulaType deForm = m_job.GetSpotDeltaEFormula();
			Tolerance t = m_job.FindToleranceByColorType(refColor.GetColorType());
			double de = t.ColorObject.GetDeltaE();
			double[] cmc = m_job.GetSpotDeltaEFormulaLCHFactors(deForm);
		
			double[] sampleLab = Zalterix.Object.ColorLib.Ref31ToLab(sampleAsCO.GetRef31(), m_job.GetIlluminant(), m_job.GetObserver());
			double[] refLab = refColor.GetLab();
			double deltaE = Math.Round(Zalterix.Object.ColorLib.DeltaE(refLab, sampleLab, deForm, cmc), 2);
			
			return deltaE;
		}
	
		
		/// <summary>
		/// Uses the same ΔE computation as getDeltaE but writes the ΔE box: the value to two
		/// decimals, the formula name, a pass/fail image and colour against the tolerance, and the
		/// reason text.
		/// </summary>
		private void calcDeltaE(Zalterix.Object.ColorObject refColor, Zalterix.Object.ColorObject sampleAsCO)
		{
			if (refColor == null || sampleAsCO == null)
				return;
			
			Zalterix.ColorLibrary.DeltaEFormulaType deForm = m_job.GetSpotDeltaEFormula();
			double[] cmc = m_job.GetSpotDeltaEFormulaLCHFactors(deForm);
			Tolerance t = m_job.FindToleranceByColorType(refColor.GetColorType());
			double de = t.ColorObject.GetDeltaE();
		
			double[] sampleLab = Zalterix.Object.ColorLib.Ref31ToLab(sampleAsCO.GetRef31(), m_job.GetIlluminant(), m_job.GetObserver());
			double[] refLab = refColor.GetLab();
			double deltaE = Math.Round(Zalterix.Object.ColorLib.DeltaE(refLab, sampleLab, deForm, cmc), 2);
			deltaEResult.Text = deltaE.ToString("F2");
			dEFormulaLabel.Text = deForm.ToString();
			// CMC adds its lightness:chroma factors, so cmc {2, 1} shows "CMC 2:1". The factors
			// are cast to int, so 1.5 would show as 1.
			if (deForm == Zalterix.ColorLibrary.DeltaEFormulaType.CMC)
				dEFormulaLabel.Text += String.Format(" {0:D}:{1:D}", (int)cmc[0], (int)cmc[1]);
			// At or below tolerance passes: with tolerance 1.00, a ΔE of 1.00 is shown green.
			if (deltaE <= de) 
			{
				passFailIndicator.Image = imageList2.Images[PASS_INDEX];
				deltaEResult.ForeColor = Color.Green;
			} 
			else 
			{
				passFailIndicator.Image = imageList2.Images[FAIL_INDEX];
				deltaEResult.ForeColor = Color.Red;
			}
			
			deltaReasonText.Text = SpotSummaryPanel.GetDeltaReasonDescription (refLab, sampleLab, de, deForm, cmc);
		}
		
		
		/// <summary>
		/// The ΔE shown is avgDE as given and is not recomputed from avgLab; avgLab serves only as
		/// the measured Lab for the reason text.
		/// </summary>
		private void calcAvgDeltaEDescription(Zalterix.Object.ColorObject refColor, double avgDE, double[] avgLab)
		{
			if (refColor == null)
				return;
			
			Zalterix.ColorLibrary.DeltaEFormulaType deForm = m_job.GetSpotDeltaEFormula();

			double[] cmc = m_job.GetSpotDeltaEFormulaLCHFactors(deForm);
			Tolerance t = m_job.FindToleranceByColorType(refColor.GetColorType());
			double de = t.ColorObject.GetDeltaE();

			double[] sampleLab = avgLab;
			double[] refLab = refColor.GetLab();
			
			deltaEResult.Text = avgDE.ToString("F2");
			dEFormulaLabel.Text = deForm.ToString();
			if (deForm == Zalterix.ColorLibrary.DeltaEFormulaType.CMC)
				dEFormulaLabel.Text += String.Format(" {0:D}:{1:D}", (int)cmc[0], (int)cmc[1]);
			
			if (avgDE <= de) 
			{
				passFailIndicator.Image = imageList2.Images[PASS_INDEX];
				deltaEResult.ForeColor = Color.Green;
			} 
			else 
			{
				passFailIndicator.Image = imageList2.Images[FAIL_INDEX];
				deltaEResult.ForeColor = Color.Red;
			}
			
			deltaReasonText.Text = SpotSummaryPanel.GetDeltaReasonDescription (refLab, sampleLab, de, deForm, cmc);
		}
		
		/// <summary>
		/// Converts the sample's reflectance to Lab and then LabCh, and shows it against the
		/// standard's stored LabCh with deltas; a null sample changes nothing.
		/// </summary>
		private void FindLabChAndDeltas(Zalterix.Object.ColorObject std, Zalterix.Object.ColorObject sampleAsCO)
		{
			Zalterix.Object.ColorObject sample = sampleAsCO;
			if (sample != null)
			{
				double[] sampleLab = Zalterix.Object.ColorLib.Ref31ToLab(sample.GetRef31(), m_job.GetIlluminant(), m_job.GetObserver());
				double[] sampleLabCh = Zalterix.Object.ColorLib.LabToLabCh(sampleLab[0], sampleLab[1], sampleLab[2]);
				double[] refLabCh = std.GetLabch();
				DisplayRefAndMeasLABCH(sampleLabCh, refLabCh);
	
				CalculateDeltaLABCH(sampleLabCh, refLabCh);
			}
		}
		
		
		/// <summary>
		/// Arrays are indexed L, a, b, C, h. The square root of a square is the absolute
		/// difference, rounded to two decimals: meas L 52.34 against ref 50 gives 2.34, and
		/// AddPlusMinus restores the sign. Hue takes the shorter way round the circle and is not
		/// rounded: meas 350 against ref 10 gives min(20, 340) = 20, shown as "+20.00".
		/// </summary>
		private void CalculateDeltaLABCH(double[] measLABCH, double[] refLABCH)
		{
			//assuming lab have the same size
			double deltaL = Math.Round( Math.Sqrt( Math.Pow( measLABCH[0 ] - refLABCH[0], 2 )), 2 );
			double deltaA = Math.Round( Math.Sqrt( Math.Pow( measLABCH[1] - refLABCH[1], 2 )), 2 );
			double deltaB = Math.Round( Math.Sqrt( Math.Pow( measLABCH[2] - refLABCH[2], 2 )), 2 );
			double deltaC = Math.Round( Math.Sqrt( Math.Pow( measLABCH[3] - refLABCH[3], 2 )), 2 );
			double deltaH = Math.Min( 360 - Math.Abs( measLABCH[4] - refLABCH[4] ), Math.Abs( measLABCH[4] - refLABCH[4] ) );
		
			deltaLValue.Text = AddPlusMinus(deltaL, refLABCH[0], measLABCH[0]);
			deltaAValue.Text = AddPlusMinus(deltaA, refLABCH[1], measLABCH[1]);
			deltaBValue.Text = AddPlusMinus(deltaB, refLABCH[2], measLABCH[2]);
			deltaCValue.Text = AddPlusMinus(deltaC, refLABCH[3], measLABCH[3]);
			deltaHValue.Text = AddPlusMinus(deltaH, refLABCH[4], measLABCH[4]);
		}
		
		
		/// <summary>
		/// The sign follows measured minus reference: a measured value below the reference gets
		/// "-", above gets "+", and equal gets no sign. val is expected to be non-negative already.
		/// </summary>
		private string AddPlusMinus(double val, double refVal, double meaVal)
		{
			if (refVal - meaVal > 0)
				return "-" + String.Format("{0:F2}", val);
			else if (refVal - meaVal < 0)
				return "+" + String.Format("{0:F2}", val);
			else
				return String.Format("{0:F2}", val);
		}
	
		
		/// <summary>
		/// Writes reference and measured values to two decimals; averaged switches the measured
		/// column caption to the average text.
		/// </summary>
		private void DisplayRefAndMeasLABCH(double[] measLABCH, double[] refLABCH, bool averaged = false)
		{
			refLVal.Text = Math.Round(refLABCH[0], 2).ToString("F2");
			refAVal.Text = Math.Round(refLABCH[1], 2).ToString("F2");
			refBVal.Text = Math.Round(refLABCH[2], 2).ToString("F2");
			refCVal.Text = Math.Round(refLABCH[3], 2).ToString("F2");
			refHVal.Text = Math.Round(refLABCH[4], 2).ToString("F2");
			
		
			measLVal.Text = Math.Round(measLABCH[0], 2).ToString("F2");
			measAVal.Text = Math.Round(measLABCH[1], 2).ToString("F2");
			measBVal.Text = Math.Round(measLABCH[2], 2).ToString("F2");
			measCVal.Text = Math.Round(measLABCH[3], 2).ToString("F2");
			measHVal.Text = Math.Round(measLABCH[4], 2).ToString("F2");
			
			if (averaged)
				measLabel.Text = telraLor.Strings.MasterLocalizationList.AvgMeasurement;
			else
				measLabel.Text = telraLor.Strings.MasterLocalizationList.Measured;
		}
		
		
		/// <summary>
		/// Scrolls so the lowest-index selected row is the first one displayed; 100000 is a
		/// starting value above any expected row index. While m_autoScrolling is set,
		/// SelectionChanged ignores anything the scroll raises.
		/// </summary>
		private void scrollSelectionsIntoView()
		{
			m_autoScrolling = true;
			
			if (sampleList.SelectedRows.Count > 0) {
				int firstIndex = 100000;
				for (int r = 0; r < sampleList.SelectedRows.Count; r++) {
					firstIndex = Math.Min(firstIndex, sampleList.SelectedRows[r].Index);
				}
				sampleList.FirstDisplayedScrollingRowIndex = firstIndex;
			}
			
			m_autoScrolling = false;
		}
		
		
		/// <summary>
		/// Refresh entry for new measurements and selection changes. With changeStd, the standard,
		/// its index, the set and the tolerance can be replaced first. Then one of three paths
		/// runs: if every earlier row was selected and a measurement arrived, all samples are
		/// reloaded; if more than one row is selected, those rows are reloaded as a group;
		/// otherwise one sample is loaded.
		/// </summary>
		public void ReloadFromSample(Zalterix.Object.ColorDrawDown sample, Zalterix.Object.ColorObject sampleAsCO, Zalterix.Object.ColorObject newStandard, int newStandardIndex = -1, 
				bool changeStd = false, int sampleIndex = -1, int sampleSetIndex = -1, bool incomingMeasurement = false, bool reloadSampleList = true) 
		{ 
			m_incomingMeasurement = incomingMeasurement;
			if (changeStd == true) {
				if (newStandard != null) {
					m_std = newStandard;
					m_stdIndex = newStandardIndex;	// might already be identical
				}	
				
				if (sampleSetIndex != -1) {
					m_sampleSetIndex = sampleSetIndex;
					m_sampleSetNumber = sampleSetIndex+1;
				}
			
				Zalterix.Object.Tolerance t = m_job.FindToleranceByColorType(m_std.GetColorType());
				double de = t.ColorObject.GetDeltaE();
				m_deTolerance = de;
			}
			
			Zalterix.ColorLibrary.DeltaEFormulaType deForm = m_job.GetSpotDeltaEFormula();
			double[] cmc = m_job.GetSpotDeltaEFormulaLCHFactors(deForm);
			
			// For example, with 3 rows all selected and a fourth draw-down arrived, SelectedRows
			// is 3 = 4 - 1, so the new sample joins the all-samples view. On this path the views
			// load before the list.
			if (incomingMeasurement && sampleList.Rows.Count > 1 && sampleList.SelectedRows.Count == m_std.DrawDownValues.Length - 1) {
				m_isLoading = true;
				loadAllSamplesIntoGraphs();
				loadAllSamplesList(m_std, m_job);
				m_isLoading = false;
			} else if (sampleList.SelectedRows.Count > 1) {
				List<int> selectedSampleIndexes = new List<int>();
				// Selected indexes come from each row's "#n" text minus one; text that fails to
				// parse gives 0 and so -1.
				for (int r = 0; r < sampleList.Rows.Count; r++) {
					String indexStr = sampleList[(int)Column.SampleNumber, r].Value.ToString();
					indexStr = indexStr.Replace("#", "");
					
					int index;
					int.TryParse(indexStr, out index);
					
					if (sampleList.Rows[r].Selected == true)
						selectedSampleIndexes.Add(index - 1);
				}

				int[] selectedIndexes = selectedSampleIndexes.ToArray();
				loadMultipleSamplesFromJobStandard(m_std, deForm, cmc, m_job, selectedIndexes, m_paper, reloadSampleList);
			} else
				LoadFromJobStandard(sampleAsCO, m_std, m_stdIndex, deForm, cmc, m_job, m_sampleSetNumber, m_paper, sample, sampleIndex, false, false, null, reloadSampleList);
			
			m_incomingMeasurement = false;
		}
		
		
		/// <summary>
		/// Shows one bordered view per tab: 0 the chroma-hue graph, 1 ink check, 2 smart ink, and
		/// any other index the trend details panel.
		/// </summary>
		private void tabBar1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabBar1.SelectedIndex == 0) {
				chromaHueBorder.Show();
				spotInkCheckBorder.Hide();
				spotTrendDetailsBorder.Hide();
				inkCorrectionBorder.Hide();
			} else if (tabBar1.SelectedIndex == 1) {
				chromaHueBorder.Hide(); 
				spotInkCheckBorder.Show();
				spotTrendDetailsBorder.Hide();
				inkCorrectionBorder.Hide();
			}  else if (tabBar1.SelectedIndex == 2) {
				chromaHueBorder.Hide(); 
				spotInkCheckBorder.Hide();
				spotTrendDetailsBorder.Hide();
				inkCorrectionBorder.Show();
			} 
			else {	//SpotTrendTab
				chromaHueBorder.Hide(); 
				spotInkCheckBorder.Hide();
				spotTrendDetailsBorder.Show();
				inkCorrectionBorder.Hide();
			}
		}
		
		/// <summary>
		/// Only raises DetailsExitClicked; the owner handles the exit itself.
		/// </summary>
		private void detailsExitButton_Click(object sender, EventArgs e)
		{
			if (DetailsExitClicked != null) DetailsExitClicked(this, new EventArgs());
		}
		
		
		/// <summary>
		/// Parses each selected row's "#n" back into a zero-based draw-down index, in SelectedRows
		/// order; text that fails to parse yields -1.
		/// </summary>
		private int[] getSelectedSampleIndexes() 
		{
			List<int> selectedSampleNumbers = new List<int>();
			
			for (int i = 0; i < sampleList.SelectedRows.Count; i++) {
				String number = sampleList[(int)Column.SampleNumber, sampleList.SelectedRows[i].Index].Value.ToString();
				number = number.Replace("#", "");
				
				int sampleNumber;
				int.TryParse(number , out sampleNumber);
				selectedSampleNumbers.Add(sampleNumber - 1);
			}
			
			return selectedSampleNumbers.ToArray();
		}

		/// <summary>
		/// Removes every selected draw-down from m_std. With none left it exits and reports the
		/// deletion. Otherwise it reloads with sampleIndex -1, which selects the last remaining
		/// sample, then raises SampleDeleted.
		/// </summary>
		private void deleteSampleButton_Click(object sender, EventArgs e) 
		{			
			int[] sampleIndex = getSelectedSampleIndexes();
			List<Zalterix.Object.ColorDrawDown> newList = new List<Zalterix.Object.ColorDrawDown>();
			
			for (int i = 0; i < m_std.DrawDownValues.Length; i++) {
				if (sampleIndex.Contains(i)) continue;
				newList.Add(m_std.DrawDownValues[i]);
			}
			m_std.DrawDownValues = newList.ToArray();

			if (m_std.DrawDownValues.Length == 0) {
				// no more samples
				detailsExitButton_Click(this, new EventArgs());
				if (this.SampleDeleted != null) this.SampleDeleted(this, new EventArgs());
				return;
			}
			
			Zalterix.ColorLibrary.DeltaEFormulaType deForm = m_job.GetSpotDeltaEFormula();
			double[] cmc = m_job.GetSpotDeltaEFormulaLCHFactors(deForm);
			
			Zalterix.Object.ColorObject lastSampleAsCO = sampleToColorObject(m_std.DrawDownValues[m_std.DrawDownValues.Length - 1]);
			LoadFromJobStandard(lastSampleAsCO, m_std, m_stdIndex, 
					deForm, cmc, m_job, m_sampleSetNumber, m_paper, m_std.DrawDownValues[m_std.DrawDownValues.Length - 1], -1);
			if (this.SampleDeleted != null) this.SampleDeleted(this, new EventArgs());
		}
		

		/// <summary>
		/// Returns early while loading, with no job, with no selection, when the first selected row
		/// is past the draw-downs, or during automatic or mouse-held scrolling.
		/// </summary>
		private void sampleList_SelectionChanged(object sender, EventArgs e) 
		{
			if (m_isLoading)
				return;
			
			if (m_job == null)
				return;
			
			if (sampleList.Rows.Count < 0)
				return;
			
			if (sampleList.SelectedRows.Count == 0)
				return;
			
			if (sampleList.SelectedRows[0].Index >= m_std.DrawDownValues.Length)
				return;
			
			if (m_autoScrolling || m_scrollingAndMouseDown)
				return;
			
			// Held for the rest of the method, so the selections made here and by the reload do
			// not re-enter.
			m_isLoading = true;
			
			// If a Shift range is pending and the grid left only one row selected, the whole
			// recorded range is selected again; the range is then cleared in every case.
			if (sampleList.SelectedRows.Count == 1) {
				if (m_shiftMouseDownFirstSelectedRowIndex != -1 &&
				    m_shiftMouseDownLastSelectedRowIndex != -1) {
					for (int i = m_shiftMouseDownFirstSelectedRowIndex; i <= m_shiftMouseDownLastSelectedRowIndex; i++) {
						sampleList.Rows[i].Selected = true;
					}
				}
			}
			
			m_shiftMouseDownFirstSelectedRowIndex = -1;
			m_shiftMouseDownLastSelectedRowIndex = -1;
			sampleList.Refresh();
			
			Zalterix.Object.ColorObject sampleAsCO = new Zalterix.Object.ColorObject();
			int selectedRowSampleIndex = -1;
			// The sample passed on is the first entry of SelectedRows; this colour object carries
			// reflectance and date but no Lab.
			if (sampleList.SelectedRows == null ||
			    sampleList.SelectedRows.Count < 1)
				selectedRowSampleIndex = sampleList.CurrentRow.Index;
			else {
				selectedRowSampleIndex = sampleList.SelectedRows[0].Index;
			}
			sampleAsCO.AddReflectanceSpectrum(m_std.DrawDownValues[selectedRowSampleIndex].Ref31);
			sampleAsCO.ModifiedDate = m_std.DrawDownValues[selectedRowSampleIndex].ClientLastModified;
			sampleAsCO.ObjectType = Zalterix.Object.ColorObjectType.Trial;
			
			bool changeStd = false;
			
			int newStandardIndex = -1; 
			
			bool incomingMeasurement = false;
			
			// changeStd, which is false, is also passed as reloadSampleList, so the rows and the
			// user's selection are kept and only the views change.
			ReloadFromSample(m_std.DrawDownValues[selectedRowSampleIndex], sampleAsCO, null, newStandardIndex, changeStd, selectedRowSampleIndex, newStandardIndex, incomingMeasurement, changeStd);
			if (m_incomingMeasurement)
				scrollSelectionsIntoView();
			m_isLoading = false;
		}
		
		
		/// <summary>
		/// Order matters. The chroma-hue graph loads all samples, the ink check load fills avgLab,
		/// and the ΔE shown is then taken from the ink check view's MeasDeltaE, replacing the value
		/// loadAllLab returned. The average Lab then drives the description, the LabCh table and
		/// the swatches, and smart ink loads last.
		/// </summary>
		private void loadAllSamplesIntoGraphs()
		{
 			double avgDE = 0.0;
			double avgDD;
			loadAllLab(out avgDE, out avgDD);
			
			double[] avgLab = new double[3];
			loadAllInkCheck(out avgLab);

			if (spotInkCheckView1.DeltaEFormula != null) 
				dEFormulaLabel.Text = spotInkCheckView1.DeltaEFormula;
			
    		avgDE = spotInkCheckView1.MeasDeltaE;
		    calcAvgVisualDescription(m_std, avgDE, avgLab);
		    FindAvgLabchAndDeltas(m_std, avgLab);
			loadStandardSwatch(m_std);
			loadAvgSampleSwatch(m_std, avgLab);
			
			loadAllSmartInk();
		}
		
		
		/// <summary>
		/// Follows the same order as loadAllSamplesIntoGraphs, for the subset in sampleIndexes.
		/// </summary>
		private void loadMultipleSamplesIntoGraphs(int[] sampleIndexes)
		{
			double avgDE = 0.0;
			double avgDD;
			loadMultipleLab(sampleIndexes, out avgDE, out avgDD);
			
			double[] avgLab = new double[3];
			loadMultipleInkCheck(sampleIndexes, out avgLab);
			
			if (spotInkCheckView1.DeltaEFormula != null) 
				dEFormulaLabel.Text = spotInkCheckView1.DeltaEFormula;

    		avgDE = spotInkCheckView1.MeasDeltaE;
		    calcAvgVisualDescription(m_std, avgDE, avgLab);
			FindAvgLabchAndDeltas(m_std, avgLab);
			loadStandardSwatch(m_std);
			loadAvgSampleSwatch(m_std, avgLab);
			
			loadMultipleSmartInk(sampleIndexes);
		}
		
		
		/// <summary>
		/// Shows the averaged Lab, converted to LabCh, against the standard, and switches the
		/// measured caption to the average text.
		/// </summary>
		private void FindAvgLabchAndDeltas(Zalterix.Object.ColorObject std, double[] avgLab)
		{
			if (std == null)
				return;
				
			double[] refLabCh = std.GetLabch();
			double[] sampleLabCh = Zalterix.Object.ColorLib.LabToLabCh(avgLab[0], avgLab[1], avgLab[2]);
			DisplayRefAndMeasLABCH(sampleLabCh, refLabCh, true);
			CalculateDeltaLABCH(sampleLabCh, refLabCh);
		}

		
		/// <summary>
		/// The ink check view loads every sample of this standard in the set and returns their
		/// average Lab through avgLab.
		/// </summary>
		private void loadAllInkCheck(out double[] avgLab)
		{
			avgLab  =null;
			spotInkCheckView1.LoadInkCheckGraphForAllSamples(m_job, m_std, m_paper, m_sampleSetIndex, m_stdIndex, 
					out avgLab);
		}
		
		
		/// <summary>
		/// Same as loadAllInkCheck for the samples in sampleIndexes only.
		/// </summary>
		private void loadMultipleInkCheck(int[] sampleIndexes, out double[] avgLab)
		{
			spotInkCheckView1.LoadInkCheckGraphForMultipleSamples(m_job, m_std, m_paper, m_sampleSetIndex, m_stdIndex, sampleIndexes, 
				out avgLab);
		}
		
		
		/// <summary>
		/// Smart ink works on all samples of the standard in the current set.
		/// </summary>
		private void loadAllSmartInk()
		{
			inkCorrectionPanel1.LoadFromJobForAllSamplesInASet(m_job, m_std, m_paper, m_sampleSetIndex, m_stdIndex);
		}
		
		
		private void loadMultipleSmartInk(int[] sampleIndexes)
		{
			inkCorrectionPanel1.LoadFromJobForSelectedSamplesInASet(m_job, m_std, m_paper, m_sampleSetIndex, m_stdIndex, sampleIndexes);
		}
		
		
		/// <summary>
		/// The graph is loaded from the standard's own sample list, so its click indexes are
		/// draw-down indexes and need no translation.
		/// </summary>
		private void loadAllLab(out double avgDE, out double avgDD)
		{
			avgDE = 0.0;
			avgDD = 0.0;
			m_chromaHueHasValidSampleIndexes = true;
			chromaHueView1.LoadAllSamplesFromSpotStandard(m_std, m_deTolerance, 
				m_job, m_sampleSetIndex, out avgDE, out avgDD, true, true);
		}
		
		
		private void loadMultipleLab(int[] sampleIndexes, out double avgDE, out double avgDD)
		{
			avgDE = 0.0;
			avgDD = 0.0;
			m_chromaHueHasValidSampleIndexes = true;
			chromaHueView1.LoadMultipleSamplesFromSpotStandard(m_std, m_deTolerance, 
				m_job, m_sampleSetIndex, sampleIndexes, out avgDE, out avgDD, true, true);
		}
		
		/// <summary>
		/// Each assignment can raise SelectionChanged; the caller wraps this in m_isLoading.
		/// </summary>
		private void selectAllSampleRows()
		{
			for (int row = 0; row < sampleList.Rows.Count; row++)
			{
				sampleList.Rows[row].Selected = true;
			}
		}

		/// <summary>
		/// The context menu's delete runs the same path as the delete button.
		/// </summary>
		private void deleteToolStripMenuItem_Click(object sender, EventArgs e) 
		{
			deleteSampleButton_Click(this, new EventArgs());
		}
	
	    
		/// <summary>
		/// Adds ref31_2 into ref31 in place, element by element over ref31's length; ref31_2 must
		/// be at least that long.
		/// </summary>
		private void addRef31(ref double[] ref31, double[] ref31_2)
		{
	    	for (int  i = 0; i < ref31.Length; i++)
	    		ref31[i] += ref31_2[i];
		}
		
			    
		/// <summary>
		/// Divides every element in place; under double arithmetic a div of zero gives infinities
		/// or NaN.
		/// </summary>
		private void divRef31(ref double[] ref31, double div)
		{
			for (int i = 0; i < ref31.Length; i++)
				ref31[i] /= div;
		}
		
		
		/// <summary>
		/// First index in StandardsNoSubstrate whose name matches, or -1; with duplicate names the
		/// first match wins.
		/// </summary>
		private int findStandardIndex(string name)
		{
			for (int i = 0; i < m_job.StandardsNoSubstrate.Length; i++){
				if (m_job.StandardsNoSubstrate[i].Name == name)
					return i;
			}
			return -1;
		}
		
		/// <summary>
		/// Same search over Standards; the dialog receives both indexes, which can differ.
		/// </summary>
		private int findRealStandardIndex(string name)
		{
			for (int i = 0; i < m_job.Standards.Length; i++){
				if (m_job.Standards[i].Name == name)
					return i;
			}
			return -1;
		}

       
        /// <summary>
        /// Opens the save-averages dialog. ReloadFromNewJob is raised with the dialog's new job
        /// only when the dialog returns OK and reports Reload.
        /// </summary>
        private void newStandardFromAvgButton_Click(object sender, EventArgs e)
        {     
			int stdIndex = findStandardIndex(m_std.Name);
			int realStdIndex = findRealStandardIndex(m_std.Name);
		    
			SaveAvgsToStdDlg saveAvgs = new SaveAvgsToStdDlg(true, m_job, stdIndex, m_sampleSetIndex, realStdIndex);
			if (saveAvgs.ShowDialog() == DialogResult.OK) {
				if (saveAvgs.Reload)
					if (ReloadFromNewJob != null) ReloadFromNewJob(this, new ReloadJobEventArgs(saveAvgs.NewJob));
			}
        }
		
        
		/// <summary>
		/// Highlighting tints the panel and the chroma-hue graph pale yellow; unhighlighted, the
		/// panel is light grey and the graph white.
		/// </summary>
		public void SetHilite(bool hilite)
		{
			m_isHilited = hilite;
			Color hiliteColor = Color.FromArgb(253, 244, 191);  
			Color noHiliteColor = Color.FromArgb(250, 250, 250);
			Color noHiliteGraphColor = Color.White;
			if (m_isHilited) 
			{
				this.BackColor = hiliteColor;

				chromaHueView1.BackColor = hiliteColor;
			}
			else
			{
				this.BackColor = noHiliteColor;

				chromaHueView1.BackColor = noHiliteGraphColor; 
			}
		}
		
        /// <summary>
        /// Toggles the highlight and tells the owner on every click.
        /// </summary>
        private void forceSelectButton_Click(object sender, System.EventArgs e)
        {
			SetHilite(!m_isHilited);

			if (this.HiliteChanged != null)
				this.HiliteChanged(this, new EventArgs());
        }

		/// <summary>
		/// Steps to the next standard in the current set, skipping one TestPatch and wrapping to
		/// index 0 past the end. With 4 standards: from 1 with index 2 a TestPatch it goes to 3,
		/// and from 3 it goes to 0. It then loads the new standard's last sample, or clears the
		/// view.
		/// </summary>
		private void rightArrow_Click(object sender, EventArgs e) {
			Zalterix.Object.ColorObject std;
			
			int stdIndex = -1;
# region standard incrementing and wrapping
			if (m_stdIndex < m_job.Sets[m_sampleSetIndex].StandardSet.Length-1) 
			{
				int newStdIndex = m_stdIndex + 1;
				if (m_job.Sets[m_sampleSetIndex].StandardSet[newStdIndex].ObjectType == Zalterix.Object.ColorObjectType.TestPatch)
					newStdIndex++;
				if (!(newStdIndex > m_job.Sets[m_sampleSetIndex].StandardSet.Length-1))
				{
					std = m_job.Sets[m_sampleSetIndex].StandardSet[newStdIndex];
					stdIndex = newStdIndex;
				}
				else
				{
					std = m_job.Sets[m_sampleSetIndex].StandardSet[0];
					stdIndex = 0;
				}
			} 
			else 
			{
				std = m_job.Sets[m_sampleSetIndex].StandardSet[0];
				stdIndex = 0;
			}
#endregion			
			int lastSampleIndex = std.DrawDownValues.Length-1;
			int sampleSetNumber = m_sampleSetNumber;
			
			// generic settings
			DeltaEFormulaType deForm = m_job.GetSpotDeltaEFormula();
			double[] cmc = m_job.GetSpotDeltaEFormulaLCHFactors(deForm);

			// A standard with no draw-downs gives -1 and so the cleared view.
			if (lastSampleIndex >= 0) 
			{
				Zalterix.Object.ColorDrawDown lastSample = std.DrawDownValues[lastSampleIndex];
				Zalterix.Object.ColorObject lastSampleAsCO = sampleToColorObject(lastSample);
				    
				// only the LAST sample is loaded
				LoadFromJobStandard(lastSampleAsCO, std, stdIndex, deForm, cmc, m_job, sampleSetNumber, m_paper, lastSample, lastSampleIndex);
			}
			else 
			{
				// no samples for the standard
				clearData(m_job, deForm, sampleSetNumber, std, stdIndex, m_paper);
			}
			// Raised only while highlighted, after the standard has changed.
			if (m_isHilited) {
				if(HiliteChanged != null) HiliteChanged(this, new EventArgs());
			}
		}
		
		/// <summary>
		/// Public reset to a standard with no sample data. It keeps m_stdIndex (using 0 when it is
		/// -1); if that set and standard exist, it selects the standard and clears the views. When
		/// either is out of range it returns with only m_job and m_origDetailsJob updated.
		/// </summary>
		public void ClearData(Job job, int sampleSetIndex){
			m_job = job;
			m_origDetailsJob = new Zalterix.Object.Job(job);
			
			if(m_stdIndex == -1)
				m_stdIndex = 0;
			
			//Example of when the last standard is deleted in all samples.
			if(m_job.Sets.Length < 0 || m_job.Sets.Length-1 < sampleSetIndex){
				return;
			}
			
			if(m_job.Sets[sampleSetIndex].StandardSet.Length < 0 || m_job.Sets[sampleSetIndex].StandardSet.Length-1 < m_stdIndex){
				return;	
			}
           
            m_std = m_job.Sets[sampleSetIndex].StandardSet[m_stdIndex];
			m_sampleSetNumber = sampleSetIndex+1; 
			m_sampleSetIndex = sampleSetIndex; 
			
			// generic settings
			refIllumObs.Text = m_job.GetIlluminant().ToString() 
				+ "/ " + m_job.GetObserver().ToString();
			measIllumObs.Text = refIllumObs.Text;
			
			DeltaEFormulaType deForm = m_job.GetSpotDeltaEFormula();
			double[] cmc = m_job.GetSpotDeltaEFormulaLCHFactors(deForm);
			
			// load blank graphs
			clearData(m_job, deForm, m_sampleSetNumber, m_std, m_stdIndex, m_paper);
			if (m_isHilited) 
				if(HiliteChanged != null) HiliteChanged(this, new EventArgs());
		}

         /// <summary>
         /// Steps to the previous standard; at index 0 it wraps to the last standard, or the second
         /// to last when the last is a TestPatch, then loads its last sample or clears the view.
         /// </summary>
         private void leftArrow_Click(object sender, EventArgs e)
         {
         	Zalterix.Object.ColorObject std;
	
			int stdIndex = -1;
# region standard incrementing and wrapping
			if (m_stdIndex > 0) 
			{
				int newStdIndex = m_stdIndex - 1;
				
				if (m_job.Sets[m_sampleSetIndex].StandardSet[newStdIndex].ObjectType == Zalterix.Object.ColorObjectType.TestPatch)
					newStdIndex++;

				std = m_job.Sets[m_sampleSetIndex].StandardSet[newStdIndex];
				stdIndex = newStdIndex;
			} 
			else 
			{
				// go back to the last Standard - TestPatch
				int newIndex = m_job.Sets[m_sampleSetIndex].StandardSet.Length - 1;
				std = m_job.Sets[m_sampleSetIndex].StandardSet[newIndex];
				
				if (std.ObjectType == Zalterix.Object.ColorObjectType.TestPatch)
				{
					newIndex = m_job.Sets[m_sampleSetIndex].StandardSet.Length - 2;
					std = m_job.Sets[m_sampleSetIndex].StandardSet[newIndex];
				}
				
				stdIndex = newIndex;
			}
#endregion			
			int lastSampleIndex = std.DrawDownValues.Length-1;
			int sampleSetNumber = m_sampleSetNumber;
			
			// generic settings
			DeltaEFormulaType deForm = m_job.GetSpotDeltaEFormula();
			double[] cmc = m_job.GetSpotDeltaEFormulaLCHFactors(deForm);

			if (lastSampleIndex >= 0) 
			{
				Zalterix.Object.ColorDrawDown lastSample = std.DrawDownValues[lastSampleIndex];
				
				// only the LAST sample is loaded
				Zalterix.Object.ColorObject lastSampleAsCO = sampleToColorObject(lastSample);
				LoadFromJobStandard(lastSampleAsCO, std, stdIndex, deForm, cmc, m_job, sampleSetNumber, m_paper, lastSample, lastSampleIndex);
			}
			else 
			{
				// no samples for the standard
				clearData(m_job, deForm, sampleSetNumber, std, stdIndex, m_paper);
			}
			if (m_isHilited) {
				if(HiliteChanged != null) HiliteChanged(this, new EventArgs());
			}
         }
	
	
        /// <summary>
        /// Stores the standard and context like a load, empties the three views and the sample
        /// list, shows the standard's swatch and reference values, and blanks the measured side.
        /// </summary>
        private void clearData(Zalterix.Object.Job job, Zalterix.ColorLibrary.DeltaEFormulaType deForm, int sampleSetNumber, Zalterix.Object.ColorObject std, int standardIndex, Zalterix.Object.ColorObject paper)
		{
			m_origDetailsJob = new Zalterix.Object.Job(job);
			m_stdIndex = standardIndex;
			m_std = std;
			m_paper = paper;
			m_sampleSetNumber = sampleSetNumber;
			
			refIllumObs.Text = m_job.GetIlluminant().ToString() 
				+ "/ " + m_job.GetObserver().ToString();
			measIllumObs.Text = refIllumObs.Text;
		
			chromaHueView1.ClearData();
			spotInkCheckView1.ClearData();
			inkCorrectionPanel1.ClearData();
			
			sampleList.Rows.Clear();
			
			loadSampleSwatch(null);
			loadStandardSwatch(m_std);
			clearLabCHText();
		}
        
        
        /// <summary>
        /// Empties the measured, delta and ΔE texts, shows the no-data reason, and refills the
        /// reference column from the standard.
        /// </summary>
        private void clearLabCHText()
		{
			measLVal.Text = String.Empty;
			measAVal.Text = String.Empty;
			measBVal.Text = String.Empty;
			measCVal.Text = String.Empty;
			measHVal.Text = String.Empty;
			deltaLValue.Text = String.Empty;
			deltaAValue.Text = String.Empty;
			deltaBValue.Text = String.Empty;
			deltaCValue.Text = String.Empty;
			deltaHValue.Text = String.Empty;
			deltaEResult.Text = String.Empty;
			deltaReasonText.Text = telraLor.Strings.MasterLocalizationList.NoData;
			
			displayStdLabCH();
		}
		
		
		/// <summary>
		/// Requires m_std to have LabCh values; the result is indexed L, a, b, C, h.
		/// </summary>
		private void displayStdLabCH()
		{
			double[] stdLabCh = m_std.GetLabch();
			refLVal.Text = Math.Round(stdLabCh[0], 2).ToString("F2");
			refAVal.Text = Math.Round(stdLabCh[1], 2).ToString("F2");
			refBVal.Text = Math.Round(stdLabCh[2], 2).ToString("F2");
			refCVal.Text = Math.Round(stdLabCh[3], 2).ToString("F2");
			refHVal.Text = Math.Round(stdLabCh[4], 2).ToString("F2");
		}
		
		
		/// <summary>
		/// Selects all rows under m_isLoading so the per-row events are ignored, then runs
		/// SelectionChanged once, which loads all rows as a group.
		/// </summary>
		private void selectAllLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) 
		{
			m_isLoading = true;
			selectAllSampleRows();
			m_isLoading = false;
			
			sampleList_SelectionChanged(this, new EventArgs());
		}
		
		
		/// <summary>
		/// A scroll counts as scrolling with the mouse down only while the button is held;
		/// selection changes are ignored from then until mouse up.
		/// </summary>
		private void sampleList_Scroll(object sender, ScrollEventArgs e) 
		{   
			if (m_mouseDown == true) {
				m_scrollingAndMouseDown = true;
			} else {
				m_scrollingAndMouseDown = false;				
			}
		}
		
		
		private void sampleList_MouseDown(object sender, MouseEventArgs e) 
		{
			m_mouseDown = true;
		}
		
		
		/// <summary>
		/// Releasing the button ends the suppression, so the next selection change is handled
		/// normally.
		/// </summary>
		private void sampleList_MouseUp(object sender, MouseEventArgs e) 
		{
			m_mouseDown = false;
			
			// Notified when a user, upon one or more scrolling wheel clicks, then clicks a sample, 
			// the most recently scrolling wheel click stays selected.
			if (m_scrollingAndMouseDown == true) {
				m_scrollingAndMouseDown = false;
			}
		}
	    
	    /// <summary>
	    /// Passes the job to the ink check view, which fills in the anilox information.
	    /// </summary>
	    public void FillJobWithAniloxInfo(ref Job job) {
	    	spotInkCheckView1.FillJobWithAniloxInfo(ref job);
	    }
	}
}
