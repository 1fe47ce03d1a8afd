/*
 * Lets the user pick up to 12 spot color standards for a job in a two-step wizard, taking them
 * from a tree of color libraries and books, a search panel or a PantoneLIVE tree, and placing each
 * into a destination row with a swatch, a name, a clear button and a delta-E tolerance dial. Row 1
 * comes from the designer; later rows are cloned from it, and every row is found again by the
 * number at the end of its control names. LoadFromAdmin sets the global tolerance and the layout,
 * LoadFromJob fills the rows and builds the tree, and the copy, clear and double-click handlers
 * edit rows through the swatch Tags. Save and Save-and-Run read the rows back through
 * SelectedColors, write them into the job with SaveToJob, repoint the job's sets and then raise an
 * event for the hosting wizard. The copy paths read m_globalTolerance.SolidsLocked when a row's
 * dial is enabled, so LoadFromAdmin has to run before colors are copied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Zalterix.Object;
using Zalterix.CommonControls;
using Zalterix.PantoneLIVE;

using DeltaEFormulaType = Zalterix.ColorLibrary.DeltaEFormulaType;
using IlluminantType = Zalterix.ColorLibrary.IlluminantType;
using ObserverType = Zalterix.ColorLibrary.ObserverType;
using MeasurementConditionType = Zalterix.ColorLibrary.MeasurementConditionType;

namespace telraLor
{
    public partial class SpotQAColorsPanel : UserControl
    {
        /// <summary>
        /// Positions in exploreSearchTabBar, whose titles are Explore then Search.
        /// ExploreSearchTabBar_SelectedIndexChanged and the copy handlers compare SelectedIndex
        /// against these.
        /// </summary>
        private const int EXPLORER_TAB_INDEX = 0;
        private const int SEARCH_TAB_INDEX = 1;
        /// <summary>
        /// Positions in chromaPantoneButton, whose titles are ChromaStandards then PantoneLIVE.
        /// They decide which source panel is shown and which selection a copy reads.
        /// </summary>
        private const int CHROMA_INDEX = 0;
        private const int PANTONE_INDEX = 1;
        /// <summary>
        /// Pixel sizes for colorTreeView_DrawNode1. The swatch drawn left of a color item node is
        /// 40 wide and starts 4 below the node's top. The text rectangle is widened by 2 on each
        /// side, shifted right by 5 and widened by another 50.
        /// </summary>
        private const int COLOR_SWATCH_COLOR_SEPARATOR = 4;
        private const int COLOR_SWATCH_WIDTH = 40;
        private const int TREEVIEW_NODE_X_OFFSET = 5;
        private const int TREEVIEW_NODE_TEXT_OFFSET = 2;
        private const int TREEVIEW_NODE_WIDTH_OFFSET = 50;
        private const string TREENODE_NAME_OPEN_PARENTHESIS = "(";
        private const string TREENODE_NAME_CLOSED_PARENTHESIS = ")";
        private const string COLOR_ITEM_PROP_COMMA = ", ";

        /// <summary>
        /// Name prefixes of each row's tolerance dial and padlock label. The 1-based row number is
        /// appended, so row index 4 uses dETolDial5 and dETolLock5, and findDETolDialAtIndex and
        /// findDETolLockAtIndex search by these names.
        /// </summary>
        private const string DE_ToleranceDial_PREFIX = "dETolDial";
        private const string DE_ToleranceLock_PREFIX = "dETolLock";
        
        // Properties below

        public Zalterix.Object.ColorObject TreeViewSelectedColor
        {
            // Normally set by updatePropertiesDlg whenever the tree selection changes; the
            // Explore-tab copy and double-click paths insert this color. A value set from outside
            // lasts only until the next tree selection.
            get { return treeViewSelectedColor; }
            set { treeViewSelectedColor = value; }
        }

        /// <summary>
        /// Built fresh on each read by colorObjectsFromDestinationContainer. That method also
        /// stamps each color and writes its dial value into the job's tolerances, so reading this
        /// property changes m_job as well as returning the array.
        /// </summary>
        public Zalterix.Object.ColorObject[] SelectedColors
        {
            get { return colorObjectsFromDestinationContainer(); }
        }

        // Private fields below

        private Zalterix.Object.Job m_job = null;

        /// <summary>
        /// Snapshot of the job as it was passed to LoadFromJob. CopyButton_Click compares a row
        /// index with its StandardsNoSubstrate count to decide whether to ask about keeping
        /// measurements.
        /// </summary>
        private Zalterix.Object.Job m_origJob = null;

        private bool nodeExpandingCollapsing = false;

        /// <summary>
        /// Text that colorTreeView_DrawNode1 puts back on a library or book node whose text has
        /// become empty.
        /// </summary>
        private String CachRenameNodeText = "Default";

        /// <summary>
        /// Top node of the standards tree. refreshTreeViewfromDb removes and recreates it, and it
        /// is also handed to colorSearchPanel1 so searches run over the same nodes.
        /// </summary>
        private System.Windows.Forms.TreeNode rootTreeNode = null;

        /// <summary>
        /// Set by LoadFromAdmin. It supplies the default solids delta-E for new rows and the
        /// SolidsLocked flag that disables dials and shows padlocks; several row methods read
        /// SolidsLocked without checking for null.
        /// </summary>
        private Zalterix.Object.GlobalTolerance m_globalTolerance = null;

        /// <summary>
        /// Number of destination rows that exist, from 0 up to 12. Row i is valid only while i is
        /// below this count, and InsertColor, CopyButton_Click and ClearButton_Click ignore indexes
        /// at or above it.
        /// </summary>
        private int m_rowCount = 0;

        /// <summary>
        /// Raised for the hosting wizard; the panel itself does not navigate. SaveClicked and
        /// SaveAndRun fire only after the job has been written and its sets updated.
        /// </summary>
        public event EventHandler NextClicked;
        public event EventHandler BackClicked;
        public event EventHandler CancelClicked;
        public event EventHandler SaveClicked;
        public event EventHandler BackClickedFromMeasWin;
        public event FormClosedEventHandler FormClosingFromMeasWin;

        /// <summary>
        /// Guards ChromaPantoneButton_SelectedIndexChanged while it resets the toggle itself, so
        /// the reset does not run the handler again.
        /// </summary>
        private bool m_isLoading = false;

        private Zalterix.Object.ColorObject treeViewSelectedColor = null;

        public event EventHandler SaveAndRun;

        /// <summary>
        /// 1-based numbers of rows whose previous standard should keep its measurements.
        /// CopyButton_Click fills it, and on save it is passed to each set's UpdateStandards.
        /// Example: replacing row index 2 and answering Yes stores 3.
        /// </summary>
        private List<int> m_replacedStandardIndexes = new List<int>();

        /// <summary>
        /// Expanded node paths and the selected node path recorded by saveTreeState and reapplied
        /// by restoreTreeState; null until the first save.
        /// </summary>
        private List<string> m_saveExpandedNodePaths = null;
        private string m_saveSelectedNodePath = string.Empty;

        private SpotMeasureDlg m_spotMeasureWindow = null;

        /// <summary>
        /// Wires the button and tree handlers and enables Save and Run only for users allowed to
        /// edit jobs that contain measurements. The panel starts on the ChromaStandards source with
        /// the PantoneLIVE panel hidden.
        /// </summary>
        public SpotQAColorsPanel()
        {
            this.InitializeComponent();

            cancelButton.Click += new EventHandler(cancelButton_Click);
            saveButton.Click += new EventHandler(saveButton_Click);
            saveAndRunButton.Click += new EventHandler(saveAndRunButton_Click);
            backButton.Click += new EventHandler(backButton_Click);

            destCopyButton1.Click += new EventHandler(CopyButton_Click);

            destClearButton1.Click += new EventHandler(ClearButton_Click);
            
            colorTreeView.AfterExpand += new TreeViewEventHandler(colorTreeView_AfterExpand);
            colorTreeView.AfterSelect += new TreeViewEventHandler(colorTreeView_AfterSelect);
            colorTreeView.DrawNode += new DrawTreeNodeEventHandler(colorTreeView_DrawNode1);
            colorTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(colorTreeView_NodeMouseClick);
            colorTreeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(colorTreeView_NodeMouseDoubleClick);
            colorTreeView.MouseClick += ColorTreeView_MouseClick;

            saveAndRunButton.Enabled = UserUtils.CanEditMatchJobsContainingMeasurements(ChromaDatabase.GlobalChromaDatabase.User);

            pantoneLiveBorder.Hide();
            // The toggle is set before its SelectedIndexChanged handler is attached, so this
            // initial choice does not trigger the PantoneLIVE login check.
            chromaPantoneButton.SelectedIndex = CHROMA_INDEX;
            chromaPantoneButton.SelectedIndexChanged += new EventHandler(ChromaPantoneButton_SelectedIndexChanged);
            
            exploreSearchTabBar.SelectedIndexChanged += new EventHandler( ExploreSearchTabBar_SelectedIndexChanged );
            exploreSearchTabBar.Paint += new PaintEventHandler( ExploreSearchTabBar_Paint );

            // The tolerance header stays hidden until a row shows its dial; each row edit
            // recomputes it through isShowingDETolDial.
            dETolLabel.Hide();

            //Initialize the progress indicator
            wizardProgressIndicator1.Titles = new String[] { Strings.MasterLocalizationList.JobInfo, Strings.MasterLocalizationList.Colors };
            // Index 1 marks the second step, Colors, as current.
            wizardProgressIndicator1.SelectedIndex = 1;
        }

        /// <summary>
        /// Draws a one-pixel gray line along the bottom edge of the tab bar, from x 0 to Width - 1
        /// at y Height - 1.
        /// </summary>
        private void ExploreSearchTabBar_Paint( object sender, PaintEventArgs e )
        {
            Point p1 = new Point( 0, exploreSearchTabBar.Height - 1 );
            Point p2 = new Point( exploreSearchTabBar.Width - 1, exploreSearchTabBar.Height - 1 );

            e.Graphics.DrawLine( Zalterix.Utilities.GrayOutlinePen, p1, p2 );
        }
        
        /// <summary>
        /// Selects a row when the user clicks in the empty area right of its label, so the whole
        /// owner-drawn row width acts as a click target. Clicks on other parts of a row are left to
        /// the TreeView.
        /// </summary>
        private void ColorTreeView_MouseClick( object sender, MouseEventArgs e )
        {
            if( e.Button == MouseButtons.Left )
            {
                TreeViewHitTestInfo hit = colorTreeView.HitTest( e.Location );

                if( hit.Location == TreeViewHitTestLocations.RightOfLabel )
                {
                    if( hit.Node != null )
                    {
                        colorTreeView.SelectedNode = hit.Node;
                    }
                }
            }
        }

        /// <summary>
        /// Only one of the tree and the search panel is visible at a time; BringToFront keeps the
        /// shown one above the other inside standardsBorder.
        /// </summary>
        private void ExploreSearchTabBar_SelectedIndexChanged( object sender, EventArgs e )
        {
            switch( exploreSearchTabBar.SelectedIndex )
            {
                case EXPLORER_TAB_INDEX:
                    colorSearchPanel1.Hide();
                    colorTreeView.Show();
                    colorTreeView.BringToFront();
                    break;
                case SEARCH_TAB_INDEX:
                    colorTreeView.Hide();
                    colorSearchPanel1.Show();
                    colorSearchPanel1.BringToFront();
                    break;
            }
        }

        /// <summary>
        /// Shows the PantoneLIVE tree or the standards panel to match the toggle. Choosing
        /// PantoneLIVE first requires a successful login check. If the check fails, the toggle is
        /// put back on ChromaStandards with m_isLoading set, so this handler returns at once for
        /// that change.
        /// </summary>
        private void ChromaPantoneButton_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( m_isLoading ) return;

            switch( chromaPantoneButton.SelectedIndex )
            {
                case PANTONE_INDEX:
                    // Captured before the login check because the check may log the user in. A
                    // fresh login, or a tree that has never been loaded, makes the PantoneLIVE
                    // data load. Example: when the user is already logged in and the root node is
                    // loaded, the panels just swap.
                    bool alreadyLoggedInToPantoneLive = Pantone_Live.PantoneLiveUserLoggedIn;
                    if ( !PantoneLIVELogin.CheckPantoneLIVELogin( this.TopLevelControl as Form ) )
                    {
                        // Switch back to ChromaStandards
                        m_isLoading = true;
                        chromaPantoneButton.SelectedIndex = CHROMA_INDEX;
                        m_isLoading = false;
                        return;
                    }

                    if( !alreadyLoggedInToPantoneLive || pantoneLiveTreePanel1.RootNode == null )
                        pantoneLiveTreePanel1.LoadPantoneLiveData();

                    pantoneLiveBorder.Show();
                    standardsBorder.Hide();
                    break;

                case CHROMA_INDEX:
                    pantoneLiveBorder.Hide();
                    standardsBorder.Show();
                    break;
            }
        }

        /// <summary>
        /// Keeps a reference to the caller's job, so later saves write into that same object, and
        /// takes a separate copy in m_origJob before any row is filled. Replaced-standard indexes
        /// are reset for the new job, and the rows are filled from the job before the tree is
        /// rebuilt.
        /// </summary>
        public void LoadFromJob(Job job)
        {
            m_replacedStandardIndexes = new List<int>();

            m_job = job;
            // Set to false just to make sure since we don't have G7DL Ch tolerance on the spot Search colors page
            m_job.AllowG7DLCh = false;

            m_origJob = new Job(job);

            LoadColorsFromJob(job);
            InitializeColorTree();
        }

        /// <summary>
        /// Looks up a row's bordered panel by its exact name, destPanel plus index + 1; index 0
        /// gives the designer's destPanel1. Returns null when the row has not been created.
        /// </summary>
        private BorderPanel findDestPanelAtIndex(int index)
        {
            string panelName = "destPanel" + (index + 1).ToString();

            foreach (Control c in destContainer.Controls)
            {
                if (c is BorderPanel && panelName == c.Name)
                {
                    return c as BorderPanel;
                }
            }

            return null;
        }

        /// <summary>
        /// Exact-name lookup of a row's copy button in destContainer, returning null when it is
        /// absent. Exact matching keeps destCopyButton1 distinct from destCopyButton10 to 12.
        /// </summary>
        private Button findDestCopyButtonAtIndex(int index)
        {
            string copyButtonName = "destCopyButton" + (index + 1).ToString();

            foreach (Control c in destContainer.Controls)
            {
                if (c is Button && copyButtonName == c.Name)
                {
                    return c as Button;
                }
            }

            return null;
        }

        /// <summary>
        /// Exact-name lookup of a row's clear button, using the same scheme as the copy button.
        /// </summary>
        private Button findDestClearButtonAtIndex(int index)
        {
            string clearButtonName = "destClearButton" + (index + 1).ToString();

            foreach (Control c in destContainer.Controls)
            {
                if (c is Button && clearButtonName == c.Name)
                {
                    return c as Button;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Finds the row's panel, then returns the first label in it whose name contains Swatch;
        /// each row panel holds only a swatch label and a name label. The swatch's Tag carries the
        /// row's ColorObject.
        /// </summary>
        private Label findDestSwatchAtIndex(int index)
        {
            BorderPanel bordPanel = findDestPanelAtIndex(index);

            if (bordPanel != null)
            {
                foreach (Control c in bordPanel.Controls)
                {
                    if (c is Label && c.Name.Contains("Swatch"))
                    {
                        return c as Label;
                    }
                }
            }

            return null;
        }

        private Zalterix.Object.ColorObjectType colorObjectTypeFromDestIndex(int index)
        {
            // i.e. always a spot color
            return ColorObjectType.Standard;
        }

        internal bool CanSave()
        {
            bool result = false;

            return result;
        }

        /// <summary>
        /// Maps rows 0 to 11 onto color types 8 to 19, giving each row its own CMYKPlusN slot; for
        /// example, row 3 gives type 11. Any other index is cast from -1.
        /// </summary>
        private Zalterix.Object.ColorCMYKPlusN.ColorType colorTypeFromDestIndex(int index)
        {
            if (index >= 0 && index < 12)
                return (ColorCMYKPlusN.ColorType)(8 + index);
            else
                return (ColorCMYKPlusN.ColorType)(-1);
        }

        /// <summary>
        /// Matches by Contains, so the prefix with 1 also matches dETolDial10 to dETolDial12. The
        /// designer's dETolDial1 is in destContainer before those are added, so the first match for
        /// index 0 is still row 1's dial. Returns null if no dial matches.
        /// </summary>
        private NumericUpDown findDETolDialAtIndex(int index)
        {
            foreach (Control control in destContainer.Controls)
            {
                if (control is NumericUpDown && control.Name.Contains(DE_ToleranceDial_PREFIX + (index + 1).ToString()))
                {
                    return control as NumericUpDown;
                }
            }

            return null;
        }

        /// <summary>
        /// True when any tolerance dial in destContainer reports Visible. Control.Visible reads
        /// false while a parent is hidden, so the result also depends on whether the panel is on
        /// screen.
        /// </summary>
        private bool isShowingDETolDial()
        {
            foreach (Control control in destContainer.Controls)
            {
                if (control is NumericUpDown && control.Name.Contains(DE_ToleranceDial_PREFIX))
                {
                    if (control.Visible)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Walks rows 0 to m_rowCount - 1 and keeps each swatch whose Tag is a ColorObject with a
        /// non-empty name; cleared rows have a null Tag and are skipped. Each kept color is marked
        /// as a standard, gets the CMYKPlusN type for its row, and has its dial value written into
        /// the job through addDETolerance. The tagged objects themselves are returned and changed.
        /// </summary>
        private Zalterix.Object.ColorObject[] colorObjectsFromDestinationContainer()
        {
            List<Zalterix.Object.ColorObject> tempList = new List<Zalterix.Object.ColorObject>();

            for (int i = 0; i < m_rowCount; i++)
            {
                Label swatch = findDestSwatchAtIndex(i);

                if (swatch != null)
                {
                    if (swatch.Tag != null && swatch.Tag is Zalterix.Object.ColorObject)
                    {
                        Zalterix.Object.ColorObject tempColor = swatch.Tag as Zalterix.Object.ColorObject;

                        if (string.IsNullOrEmpty(tempColor.Name))
                            continue;

                        tempColor.ObjectType = colorObjectTypeFromDestIndex(i);
                        // Example: the color in row index 5 gets a CMYKPlusN of type 13. This step
                        // runs again on every read of SelectedColors.
                        tempColor.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(colorTypeFromDestIndex(i)));

                        NumericUpDown deTolDial = findDETolDialAtIndex(i);
                        if (deTolDial != null)
                        {
                            double dE = (double)deTolDial.Value;

                            addDETolerance(tempColor, dE);
                        }

                        tempList.Add(tempColor);
                    }
                }
            }
            // Copies the list into an array sized to the kept count. With no filled rows the
            // result is an empty array, which the save handlers reject.
            Zalterix.Object.ColorObject[] retColors = new Zalterix.Object.ColorObject[tempList.Count];
            tempList.CopyTo(retColors);
            return retColors;
        }

        /// <summary>
        /// Writes the dial value dE into the job's tolerance for this color; a gray balance color
        /// uses the job's gray balance tolerance, and other colors look one up by color type. With
        /// no existing tolerance, a new one is built from the job's spot delta-E formula and its
        /// LCH factors and added to m_job. Otherwise the existing one gets this color's name as its
        /// standard reference, if it has a color difference value, plus the new delta-E. m_job must
        /// already be set by LoadFromJob.
        /// </summary>
        private void addDETolerance(Zalterix.Object.ColorObject color, double dE)
        {
            Zalterix.Object.Tolerance colorTol;

            if (color.IsGrayBalance)
                colorTol = m_job.FindToleranceForGrayBalance();
            else
            {
                colorTol = m_job.FindToleranceByColorType(color.GetColorType());
            }

            if (colorTol == null)
            {
                Zalterix.ColorLibrary.DeltaEFormulaType deType = m_job.GetSpotDeltaEFormula();
                double[] lchfact = m_job.GetSpotDeltaEFormulaLCHFactors(deType);

                colorTol = new Zalterix.Object.Tolerance(color.GetColorType(), color.Name, dE, m_job.GetSpotDeltaEFormula(), lchfact);
                m_job.AddTolerance(colorTol);
            }
            else
            {
                if (colorTol.ColorObject.ColorDifferenceValues.Length != 0)
                    colorTol.ColorObject.ColorDifferenceValues[0].StandardRef = color.Name;

                colorTol.ColorObject.SetDeltaE(dE);
            }
        }

        private string destLabelTextFromColor(Zalterix.Object.ColorObject color)
        {
            return String.Empty;
        }
        
        /// <summary>
        /// Writes the selected colors into job as its standards and marks it a spot job. It returns
        /// false without touching job.Standards in two cases: when the user declines a settings
        /// mismatch, which also sets noDueToSettingMistMatch so callers can skip their error box,
        /// and when a color has neither reflectance nor Lab data. fromBackClicked skips the
        /// mismatch prompt.
        /// </summary>
        internal bool SaveToJob(ref Zalterix.Object.Job job, out bool noDueToSettingMistMatch, bool fromBackClicked = false)
        {
            noDueToSettingMistMatch = false;

            List<Zalterix.Object.ColorObject> allColors = new List<Zalterix.Object.ColorObject>();

            // When the job's first standard is a substrate, it is kept at position 0, ahead of the
            // chosen colors.
            if (job.Standards.Length >= 1 && job.Standards[0].ObjectType == ColorObjectType.Substrate)
            {
                allColors.Add(job.Standards[0]);
            }

            // Reading SelectedColors here also updates the tolerances in m_job, before any check
            // below can stop the save.
            Zalterix.Object.ColorObject[] destinationColors = SelectedColors;

            if (!fromBackClicked)
            {
                Zalterix.ColorLibrary.IlluminantType jobIlluminant = job.GetIlluminant();
                Zalterix.ColorLibrary.ObserverType jobObserver = job.GetObserver();
                Zalterix.ColorLibrary.MeasurementConditionType jobCondition = job.GetMeasurementCondition();

                List<Zalterix.Object.ColorObject> colorsUnmatchedSettings = new List<ColorObject>();
                foreach (Zalterix.Object.ColorObject co in destinationColors)
                {
                    // A color counts as mismatched when its illuminant, observer or measurement
                    // condition differs from the job's. All mismatched names are listed in one
                    // Yes/No prompt, one per line.
                    if (!(co.GetIlluminantType() == jobIlluminant && co.GetObserverType() == jobObserver) ||
                        !(co.GetMeasurementConditionType() == job.GetMeasurementCondition()))
                    {
                        colorsUnmatchedSettings.Add(co);
                    }
                }

                if (colorsUnmatchedSettings.Count > 0)
                {
                    string matchCondString = "\n";
                    foreach (Zalterix.Object.ColorObject co in colorsUnmatchedSettings)
                    {
                        matchCondString += co.Name + "\n";
                    }

                    string message = string.Format(Strings.MasterLocalizationList.ColorStandardsMeasuredDifferentSettings + ":\n{0}\n" +
                        Strings.MasterLocalizationList.AreYouSureContinue, matchCondString);
                    DialogResult dResult = MessageBox.Show(message, "", MessageBoxButtons.YesNo);
                    if (dResult == DialogResult.No)
                    {
                        noDueToSettingMistMatch = true;
                        return false;
                    }
                }
            }

            for (int i = 0; i < destinationColors.Length; i++)
            {
                // Colors with reflectance data get a Lab recomputed under the job's illuminant and
                // observer; if the conversion yields null, an unset ColorCIELab is still added.
                // Colors without reflectance must already carry a Lab.
                if (destinationColors[i].GetRef31() != null)
                {
                    Zalterix.ColorLibrary.Lab lab = PelvaNix.ColorLib.Ref31ToLab(destinationColors[i].GetRef31(), job.GetIlluminant(), job.GetObserver());
                    Zalterix.Object.ColorCIELab cielab = new Zalterix.Object.ColorCIELab();
                    if (lab != null)
                    {
                        cielab.L = lab.L;
                        cielab.A = lab.a;
                        cielab.B = lab.b;
                    }
                    destinationColors[i].AddLab(cielab);
                }
                else
                {
                    if (destinationColors[i].GetLab() == null)
                    {
                        MessageBox.Show(Strings.MasterLocalizationList.ErrorAccessingColorData);
                        return false;
                    }
                }

                allColors.Add(destinationColors[i]);
            }

            // Example: a job with a substrate and three chosen colors ends with four standards,
            // the substrate first. ColorCount then comes from StandardsNoSubstrate.
            job.Standards = allColors.ToArray();
            job.ColorCount = job.StandardsNoSubstrate.Length;
            job.IsSpotJob = true;

            return true;
        }

        /// <summary>
        /// Adds or fills the next destination row for color. With no rows yet it reuses the
        /// designer's row 1. Otherwise it clones row 1's copy button, label, panel, swatch, name,
        /// clear button, dial and padlock, stacked one row height lower per existing row.
        /// disableSlots is assigned straight to the new controls' Enabled, so true leaves them
        /// usable. getDETolFromJob seeds the dial from the job's tolerance for that standard;
        /// otherwise the global solids delta-E is used.
        /// </summary>
        private void addDestinationRow(Zalterix.Object.ColorObject color, bool getDETolFromJob = false, bool disableSlots = false, int stdNoSubstrateIndex = -1)
        {
            if (m_rowCount == 0)
            {
                destLabel1.Text = destLabelTextFromColor(color);
                // The count is raised before InsertColor because InsertColor ignores any index
                // that is not below m_rowCount.
                m_rowCount++;
               
                this.InsertColor(color, 0, false);
            
                NumericUpDown deDial = findDETolDialAtIndex(m_rowCount - 1);

                // Looks up the job's tolerance by the first standard's color type and copies its
                // delta-E into the dial; a zero delta-E leaves the dial's current value. Setting
                // Value outside the dial's Minimum to Maximum range throws.
                if (m_job != null && m_job.StandardsNoSubstrate != null && getDETolFromJob == true && (m_rowCount-1) >= 0)
                {
                    Tolerance tol = m_job.FindToleranceByColorType(m_job.StandardsNoSubstrate[m_rowCount - 1].GetColorType());
                    double d = tol.ColorObject.GetDeltaE();

                    if (d != 0)
                        deDial.Value = (decimal)d;
                }
                else if (m_globalTolerance != null && (!(m_job != null && m_job.StandardsNoSubstrate != null && getDETolFromJob) || (m_rowCount-1) < 0))
                {
                    deDial.Value = (decimal)m_globalTolerance.ProcessSolidsDeltaE;
                }
            }
            else
            {
                // One row height is the copy button's height plus its top and bottom margins, and
                // every cloned control's Top is row 1's Top plus m_rowCount row heights. Example:
                // a 30-pixel button with 3-pixel margins gives 36, so the fifth row (m_rowCount 4)
                // sits 144 pixels below row 1.
                int height = destCopyButton1.Height + destCopyButton1.Margin.Vertical;

                // Add copy button
                Button copyButton = new Button();
                copyButton.Name = "destCopyButton" + (m_rowCount + 1).ToString();
                copyButton.Cursor = destCopyButton1.Cursor;
                copyButton.FlatStyle = destCopyButton1.FlatStyle;
                copyButton.FlatAppearance.BorderColor = destCopyButton1.FlatAppearance.BorderColor;
                copyButton.FlatAppearance.BorderSize = destCopyButton1.FlatAppearance.BorderSize;
                copyButton.BackColor = destCopyButton1.BackColor;
                copyButton.UseVisualStyleBackColor = destCopyButton1.UseVisualStyleBackColor;
                copyButton.Size = destCopyButton1.Size;
                copyButton.Image = destCopyButton1.Image;
                copyButton.Left = destCopyButton1.Left;
                copyButton.Top = destCopyButton1.Top + (m_rowCount * height);
                copyButton.Click += new EventHandler(CopyButton_Click);
                destContainer.Controls.Add(copyButton);
                // The designer's row 1 controls are given the same Enabled value as each new row.
                copyButton.Enabled = disableSlots;
                destCopyButton1.Enabled = disableSlots;

                // Add destination label
                Label label = new Label();
                label.Name = "destLabel" + (m_rowCount + 1).ToString();
                label.Text = destLabelTextFromColor(color);
                label.AutoSize = destLabel1.AutoSize;
                label.Font = destLabel1.Font;
                label.Left = destLabel1.Left;
                label.Top = destLabel1.Top + (m_rowCount * height);
                destContainer.Controls.Add(label);

                // Add dest panel
                BorderPanel panel = new BorderPanel();
                panel.Name = "destPanel" + (m_rowCount + 1).ToString();
                panel.BorderColor = destPanel1.BorderColor;
                panel.BackColor = destPanel1.BackColor;
                panel.Size = destPanel1.Size;
                panel.Left = destPanel1.Left;
                panel.Top = destPanel1.Top + (m_rowCount * height);
                destContainer.Controls.Add(panel);

                // Add dest color swatch and add to panel
                Label swatch = new Label();
                swatch.Name = "destSwatch" + (m_rowCount + 1).ToString();
                swatch.BackColor = destSwatch1.BackColor;
                swatch.AutoSize = destSwatch1.AutoSize;
                swatch.Size = destSwatch1.Size;
                swatch.Location = destSwatch1.Location;
                panel.Controls.Add(swatch);

                // Add dest color name and add to panel
                Label colorName = new Label();
                colorName.Name = "destName" + (m_rowCount + 1).ToString();
                colorName.AutoEllipsis = destName1.AutoEllipsis;
                colorName.Font = destName1.Font;
                colorName.ForeColor = destName1.ForeColor;
                colorName.Size = destName1.Size;
                colorName.AutoSize = destName1.AutoSize;
                colorName.Text = destName1.Text;
                colorName.Location = destName1.Location;
                panel.Controls.Add(colorName);

                // Add clear button
                Button clearButton = new Button();
                clearButton.Name = "destClearButton" + (m_rowCount + 1).ToString();
                clearButton.Cursor = destClearButton1.Cursor;
                clearButton.FlatStyle = destClearButton1.FlatStyle;
                clearButton.FlatAppearance.BorderColor = destClearButton1.FlatAppearance.BorderColor;
                clearButton.FlatAppearance.BorderSize = destClearButton1.FlatAppearance.BorderSize;
                clearButton.FlatAppearance.MouseDownBackColor = destClearButton1.FlatAppearance.MouseDownBackColor;
                clearButton.FlatAppearance.MouseOverBackColor = destClearButton1.FlatAppearance.MouseOverBackColor;
                clearButton.BackColor = destClearButton1.BackColor;
                clearButton.ForeColor = destClearButton1.ForeColor;
                clearButton.Image = destClearButton1.Image;
                clearButton.Size = destClearButton1.Size;
                clearButton.Left = destClearButton1.Left;
                clearButton.Top = destClearButton1.Top + (m_rowCount * height);
                clearButton.Click += new EventHandler(ClearButton_Click);
                clearButton.Enter += new System.EventHandler(ClearButton_Enter);
                // Each run of this branch attaches another Enter handler and another Click handler
                // to the designer's clear button. With 12 rows it carries 12 ClearButton_Click
                // subscriptions, counting the one from the constructor.
                destClearButton1.Enter += new System.EventHandler(destClearButton1_Enter);

                // The 0-based row index, read back by ClearButton_Enter to find the matching dial.
                // The designer's clear button has no such Tag and uses destClearButton1_Enter
                // instead.
                clearButton.Tag = m_rowCount;

                destClearButton1.Click += new EventHandler(ClearButton_Click);
                clearButton.Visible = destClearButton1.Visible;
                destContainer.Controls.Add(clearButton);
                clearButton.Enabled = disableSlots;
                destClearButton1.Enabled = disableSlots;

                // Add DE tolerance controls
                NumericUpDown deValue = new NumericUpDown();
                // Cloned dials copy row 1's range, step and decimal places. They start with a bool
                // false Tag that the copy paths later set to true.
                deValue.Name = DE_ToleranceDial_PREFIX + (m_rowCount + 1).ToString();
                deValue.Tag = false;
                deValue.Size = dETolDial1.Size;
                deValue.Left = dETolDial1.Left;
                deValue.Top = destClearButton1.Top + (m_rowCount * height);
                deValue.Maximum = dETolDial1.Maximum;
                deValue.Minimum = dETolDial1.Minimum;
                deValue.DecimalPlaces = dETolDial1.DecimalPlaces;
                deValue.Visible = dETolDial1.Visible;
                deValue.Increment = dETolDial1.Increment;
                deValue.Enabled = disableSlots;
                dETolDial1.Enabled = disableSlots;

                Label deLock = new Label();
                deLock.Name = DE_ToleranceLock_PREFIX + (m_rowCount + 1).ToString();
                deLock.Size = dETolLock1.Size;
                deLock.Left = dETolLock1.Left;
                deLock.Top = destClearButton1.Top + (m_rowCount * height);
                deLock.Image = telraLor.Properties.Resources.padlock;
                // With a global tolerance loaded, the padlocks on row 1 and on the new row follow
                // SolidsLocked, but only when their dials are visible; a hidden dial hides its
                // padlock.
                if (m_globalTolerance != null)
                {
                    if (dETolDial1.Visible)
                        dETolLock1.Visible = m_globalTolerance.SolidsLocked;
                    else dETolLock1.Hide();

                    if (deValue.Visible)
                        deLock.Visible = m_globalTolerance.SolidsLocked;
                    else deLock.Hide();
                }

                destContainer.Controls.Add(deValue);
                destContainer.Controls.Add(deLock);

                // Here m_rowCount is still the new row's 0-based index, so the job's standard at
                // that index supplies the tolerance and findDETolDialAtIndex returns the dial just
                // added.
                if (m_job != null && m_job.StandardsNoSubstrate != null && getDETolFromJob == true && m_rowCount >= 0)
                {
                    Tolerance tol = m_job.FindToleranceByColorType(m_job.StandardsNoSubstrate[m_rowCount].GetColorType());
                    double d = tol.ColorObject.GetDeltaE();

                    NumericUpDown deDial = findDETolDialAtIndex(m_rowCount);
                    if (d != 0)
                        deDial.Value = (decimal)d;
                }
                else if (m_globalTolerance != null && (!(m_job != null && m_job.StandardsNoSubstrate != null && getDETolFromJob) || m_rowCount < 0))
                {
                    deValue.Value = (decimal)m_globalTolerance.ProcessSolidsDeltaE;
                }

                // A dial still at zero falls back to the global solids delta-E.
                if (deValue.Value == 0 && m_globalTolerance != null)
                    deValue.Value = (decimal)m_globalTolerance.ProcessSolidsDeltaE;

                // When disableSlots is false, the dials' Enabled state and the padlocks are set
                // from SolidsLocked instead, which needs m_globalTolerance to be set.
                if (!disableSlots)
                {
                    deValue.Enabled = !m_globalTolerance.SolidsLocked;
                    dETolDial1.Enabled = !m_globalTolerance.SolidsLocked;
                    deLock.Visible = m_globalTolerance.SolidsLocked;
                    dETolLock1.Visible = m_globalTolerance.SolidsLocked;
                }

                // Incremented before InsertColor for the same reason as in the first branch.
                m_rowCount++;

                InsertColor(color, m_rowCount - 1, false);
            }
        }

        /// <summary>
        /// Stores the global tolerance and shows the ChromaStandards/PantoneLIVE toggle only when
        /// PantoneLIVE is allowed, then resizes both source borders. Without the toggle they share
        /// destBorder's top and height; with it they start one vertical margin below the toggle and
        /// end at destBorder's bottom. Example: a toggle bottom of 60 with margins of 3 and 3 gives
        /// a top of 66, and a destBorder bottom of 500 gives a height of 434.
        /// </summary>
        internal void LoadFromAdmin(ChromaDatabase m_dbase)
        {
            Zalterix.Object.GlobalTolerance tolerance = m_dbase.GetTolerance(false, false);
            m_globalTolerance = tolerance;


            Zalterix.Object.GlobalPreference preferences = m_dbase.GetGlobalPreference(false, false);
            chromaPantoneButton.Visible = preferences.AllowPantoneLive;
            //UPDATE BORDERS AS NECESSARY
            if (preferences.AllowPantoneLive == false)
            {
                pantoneLiveBorder.Top = standardsBorder.Top = destBorder.Top;
                pantoneLiveBorder.Height = standardsBorder.Height = destBorder.Height;
            }
            else 
            { 
                pantoneLiveBorder.Top = standardsBorder.Top = chromaPantoneButton.Bottom + chromaPantoneButton.Margin.Vertical; 
                pantoneLiveBorder.Height = standardsBorder.Height = destBorder.Bottom - standardsBorder.Top; 
                
            }
        }

        /// <summary>
        /// Selects the whole text of the row's dial when its clear button gets focus. The length
        /// comes from the value formatted with one decimal; for example, 4.0 gives three
        /// characters.
        /// </summary>
        private void ClearButton_Enter(object sender, EventArgs e)
        {
            var button = sender as System.Windows.Forms.Button;
            int index = (int)button.Tag;
            NumericUpDown ctrl = findDETolDialAtIndex(index);

            ctrl.Select(0, ctrl.Value.ToString("F1").Length);
        }

        /// <summary>
        /// Fills rows from the job's standards, up to 12, and returns at once when all 12 rows
        /// already exist. A job with only a substrate gets 12 empty placeholder rows. Otherwise
        /// each standard is copied, given CMYKPlusN type 8 plus its index, and either written into
        /// an existing filled row or passed to addDestinationRow with its tolerance read from the
        /// job; the remaining rows are then padded with placeholders.
        /// </summary>
        public void LoadColorsFromJob(Zalterix.Object.Job job)
        {
            if (m_rowCount == 12)
                return;


            // Stays false, so every row here is added with its controls enabled, and InsertColor's
            // densityAllowed receives true.
            bool dlgLoading = false;

            if (job.Standards.Length == 1 && job.Standards[0].ObjectType == ColorObjectType.Substrate)
            {
                for (int i = 0; i < 12; i++)   // Fill spot color rows with labs
                {
                    Zalterix.Object.ColorObject tempColorObject = new Zalterix.Object.ColorObject();
                    tempColorObject.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN((Zalterix.Object.ColorCMYKPlusN.ColorType)(8 + i)));

                    this.addDestinationRow(tempColorObject, false, !dlgLoading);
                }
            }
            else
            {
                for (int i = 0; i < job.StandardsNoSubstrate.Length; i++)
                {
                    Label namedDest = this.findDestNameAtIndex(i);
                    // The row holds a new ColorObject built from the job's standard, with OrigId
                    // set from it.
                    Zalterix.Object.ColorObject col = new Zalterix.Object.ColorObject(job.StandardsNoSubstrate[i]);
                    col.OrigId = job.StandardsNoSubstrate[i].OrigId;
                    col.SetCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN((Zalterix.Object.ColorCMYKPlusN.ColorType)(8 + i)));
                    if (namedDest != null && namedDest.Text != Strings.MasterLocalizationList.NoneSelected)
                        InsertColor(col, i, false, !dlgLoading);
                    else
                        addDestinationRow(col, true, !dlgLoading, i);
                }

                // All 12 rows now exist, so no padding is needed.
                if (m_rowCount == 12)
                    return;

                // Example: with 5 standards the loop above handles indexes 0 to 4, and this loop
                // then adds 7 placeholder rows.
                if (job.StandardsNoSubstrate.Length < 12)
                {
                    for (int i = 0; i < 12 - job.StandardsNoSubstrate.Length; i++)
                    {
                        Zalterix.Object.ColorObject tempColorObject = new Zalterix.Object.ColorObject();
                        tempColorObject.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN((Zalterix.Object.ColorCMYKPlusN.ColorType)(8 + i)));

                        addDestinationRow(tempColorObject, false, !dlgLoading);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the row number from the button's name, so destClearButton3 gives index 2; a name
        /// that does not parse leaves 0, giving index -1, which is ignored. Clearing nulls the
        /// swatch Tag, so SelectedColors skips the row. It also resets the name to the
        /// none-selected text, hides the clear button and dial, and enables the copy button again.
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            Button clearButton = sender as Button;
            string numString = clearButton.Name.Replace("destClearButton", "");
            int colorNumber = 0;
            int.TryParse(numString, out colorNumber);

            int index = colorNumber - 1;
            if (index >= 0 && index < m_rowCount)
            {
                Label label = findDestSwatchAtIndex(index);

                if (label != null)
                {
                    label.Tag = null;
                    label.BackColor = Color.White;
                }

                Label name = findDestNameAtIndex(index);

                if (name != null)
                {
                    name.Text = Strings.MasterLocalizationList.NoneSelected;
                    name.ForeColor = Color.Gray;
                }

                NumericUpDown deTol = findDETolDialAtIndex(index);
                if (clearButton != null)
                {
                    clearButton.Hide();
                    if (deTol != null)
                        deTol.Hide();
                }

                Button copyButton = findDestCopyButtonAtIndex(index);
                if (copyButton != null)
                {
                    copyButton.Enabled = true;
                }
                
                BorderPanel panel = findDestPanelAtIndex(index);
                if (panel != null)
                    panel.Refresh();

                dETolLabel.Visible = isShowingDETolDial();
            }
        }

        /// <summary>
        /// Recomputes treeViewSelectedColor for node tn. Any node tagged with a ColorBranchTreeNode
        /// first clears it, so selecting a root, library or book node leaves nothing for the
        /// Explore copy to insert. A color item under a book takes its color from the parent book's
        /// list, and a color item with no parent uses its own stored color.
        /// </summary>
        private void updatePropertiesDlg(System.Windows.Forms.TreeNode tn)
        {
            ColorBranchTreeNode cbnode = tn.Tag as ColorBranchTreeNode;
            if (cbnode != null)
            {
                treeViewSelectedColor = null;

                if (cbnode.Type == NodeType.ColorItem)
                {
                    if (tn.Parent != null)
                    {
                        // The child node's index counts only the non-null entries of the parent
                        // book's Colors, in the book's array order.
                        Zalterix.Object.ColorObject color = colorFromBookNodeIndex((tn.Parent.Tag as ColorBranchTreeNode).CBook, tn.Index);
                        cbnode.CObject = color;
                        treeViewSelectedColor = color;
                    }
                    else if (tn.Tag != null)
                    {
                        Zalterix.Object.ColorObject color = (tn.Tag as ColorBranchTreeNode).CObject;
                        if (color != null)
                        {
                            cbnode.CObject = color;
                            treeViewSelectedColor = color;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the nodeIndex-th non-null color of book, counting from 0, or null when there are
        /// fewer. Example: Colors A, null, B with nodeIndex 1 gives B, which matches the tree,
        /// since it adds no node for null entries.
        /// </summary>
        private Zalterix.Object.ColorObject colorFromBookNodeIndex(ColorBook book, int nodeIndex)
        {
            int n = -1;
            foreach (Zalterix.Object.ColorObject c in book.Colors)
            {
                if (c != null && ++n == nodeIndex)
                    return c;
            }
            return null;
        }

        /// <summary>
        /// Puts color into a row: the swatch Tag and back color, the name label, and the visibility
        /// of the clear button and dial. Nothing happens for a null color or an index outside 0 to
        /// m_rowCount - 1. keepSwatchWhite paints the swatch white and shows the none-selected
        /// text.
        /// </summary>
        private void InsertColor(Zalterix.Object.ColorObject color, int index, bool keepSwatchWhite, bool densityAllowed = false)
        {
            int newIndex = index;
            if (newIndex >= 0 && newIndex < m_rowCount)
            {
                if (color != null)
                {
                    Label swatch = findDestSwatchAtIndex(newIndex);
                    if (swatch != null)
                    {
                        swatch.Tag = color;
                        if(keepSwatchWhite)
                            swatch.BackColor = Color.White;
                        else
                            swatch.BackColor = color.GetColor();
                    }

                    Label label = findDestNameAtIndex(newIndex);
                    if (label != null || (color.IsOverprint && color.ColorValues.Length <= 1))
                    {
                        // Shows the none-selected text when keepSwatchWhite is set, when the color
                        // is an overprint with at most one ColorValues entry, or when its
                        // ObjectType is -1; any other color shows its name in black. The
                        // none-selected case also hides the row's clear button and dial.
                        if (!(!keepSwatchWhite && (!color.IsOverprint || color.ColorValues.Length > 1)) || (int)color.ObjectType == -1 )
                        {
                            label.ForeColor = Color.Gray;
                            label.Text = Strings.MasterLocalizationList.NoneSelected;
                            Button clearButtonForHiding = findDestClearButtonAtIndex(newIndex);
                            NumericUpDown deTolForHiding = findDETolDialAtIndex(newIndex);
                            if (clearButtonForHiding != null)
                            {
                                clearButtonForHiding.Hide();
                                if (deTolForHiding != null)
                                    deTolForHiding.Hide();
                            }
                        }
                        else
                        {
                            label.ForeColor = Color.Black;
                            label.Text = color.Name;
                        }
                    }

                    // The clear button and dial are shown only for a non-white insert whose color
                    // has more than one ColorValues entry; otherwise their visibility is left as
                    // it was.
                    if (!keepSwatchWhite && color.ColorValues.Length > 1)
                    {
                        Button clearButton = findDestClearButtonAtIndex(newIndex);
                        NumericUpDown deTol = findDETolDialAtIndex(newIndex);
                        if (clearButton != null)
                        {
                            clearButton.Show();
                            if (deTol != null)
                            {
                                deTol.Show();
                            }
                        }
                    }

                    // Rechecked after every change so the tolerance header tracks whether any dial
                    // is showing.
                    dETolLabel.Visible = isShowingDETolDial();
                }
            }
        }

        /// <summary>
        /// Returns the first label inside the row's panel whose name contains Name, or null when
        /// the row has no panel.
        /// </summary>
        private Label findDestNameAtIndex(int index)
        {
            BorderPanel bordPanel = findDestPanelAtIndex(index);

            if (bordPanel != null)
            {
                foreach (Control c in bordPanel.Controls)
                {
                    if (c is Label && c.Name.Contains("Name"))
                    {
                        return c as Label;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Copies the current source selection into the clicked row. The source is the tree on the
        /// ChromaStandards Explore tab, the search panel on its Search tab, or the PantoneLIVE
        /// tree; with no selection nothing changes. The row gets a new ColorObject built from the
        /// selection, with OrigId and the row's CMYKPlusN type. Afterwards the source moves on to
        /// its next color, so repeated clicks fill consecutive rows.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            Button copyButton = sender as Button;
            string numString = copyButton.Name.Replace("destCopyButton", "");
            int colorNumber = 0;
            int.TryParse(numString, out colorNumber);

            int index = colorNumber - 1;
            
            if (index >= 0 && index < m_rowCount)
            {
                Zalterix.Object.ColorObject colorToInsert = null;

                if (chromaPantoneButton.SelectedIndex == CHROMA_INDEX)
                {
                    if (exploreSearchTabBar.SelectedIndex == EXPLORER_TAB_INDEX)
                        colorToInsert = treeViewSelectedColor;
                    else
                        colorToInsert = colorSearchPanel1.SelectedColor;
                }
                else
                {
                    colorToInsert = pantoneLiveTreePanel1.SelectedColor;
                }

                if (colorToInsert != null)
                {
                    Zalterix.Object.ColorObject tempColor = new Zalterix.Object.ColorObject(colorToInsert);
                    tempColor.OrigId = colorToInsert.OrigId;
                    tempColor.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN((Zalterix.Object.ColorCMYKPlusN.ColorType)(8 + index)));

                    Label swatch = findDestSwatchAtIndex(index);
                    // A row inside the original job's standards asks whether measurements stay
                    // with the replaced standard. With 5 original standards, rows 1 to 5 ask and
                    // row 6 does not. On Yes, the 1-based row number is recorded for
                    // UpdateStandardSets.
                    if (index < m_origJob.StandardsNoSubstrate.Length)
                    {
                        DialogResult dResult = MessageBox.Show(Strings.MasterLocalizationList.DoYouWishToKeepMeasurementAssociatedWithPreviousColorStandard,
                            "", MessageBoxButtons.YesNo );
                        if (dResult == DialogResult.Yes)
                        {
                            m_replacedStandardIndexes.Add(index + 1);
                        }
                    }
                    if (swatch != null)
                    {
                        swatch.Tag = tempColor;
                        swatch.BackColor = tempColor.GetColor();
                    }

                    Label label = findDestNameAtIndex(index);
                    if (label != null)
                    {
                        label.ForeColor = Color.Black;
                        label.Text = tempColor.Name;
                    }

                    Button clearButton = findDestClearButtonAtIndex(index);
                    // The clear button and the dial are moved to the copy button's height so the
                    // row lines up.
                    clearButton.Top = copyButton.Top;
                    if (clearButton != null)
                    {
                        clearButton.Show();
                    }

                    NumericUpDown deTol = findDETolDialAtIndex(index);
                    Label deLock = findDETolLockAtIndex(index);
                    if (deTol != null)
                    {
                        deTol.Top = copyButton.Top;

                        // Only a dial that is currently enabled is re-evaluated against
                        // SolidsLocked, and the same lock state is applied to row 1's dial and
                        // padlock. m_globalTolerance must be set here.
                        if (deTol.Enabled)
                        {
                            deTol.Enabled = !m_globalTolerance.SolidsLocked;
                            dETolDial1.Enabled = !m_globalTolerance.SolidsLocked;
                            deLock.Visible = m_globalTolerance.SolidsLocked;
                            dETolLock1.Visible = m_globalTolerance.SolidsLocked;
                        }

                        deTol.Show();

                        deTol.Tag = true;   // Mark the we've copied this value through button insert
                    }

                    if (chromaPantoneButton.SelectedIndex == CHROMA_INDEX)
                    {
                        if (exploreSearchTabBar.SelectedIndex == EXPLORER_TAB_INDEX)
                        {
                            if (treeViewSelectedColor != null)
                            {
                                // Select the next color within the standards tab
                                if (colorTreeView.SelectedNode != null)
                                {
                                    // Advances to the next sibling color, wrapping to the book's
                                    // first color after the last. Example: after the last color of
                                    // a book is copied, the first color of that book is selected,
                                    // which fires AfterSelect and updates treeViewSelectedColor.
                                    if (colorTreeView.SelectedNode.NextNode != null)
                                        colorTreeView.SelectedNode = colorTreeView.SelectedNode.NextNode;
                                    else
                                        colorTreeView.SelectedNode = colorTreeView.SelectedNode.Parent.Nodes[0];
                                }
                            }
                        }
                        else
                        {
                            colorSearchPanel1.SelectNextRow();
                        }
                    }
                    else
                    {
                        pantoneLiveTreePanel1.SelectNextColor();
                    }

                    dETolLabel.Visible = isShowingDETolDial();
                }
            }
        }

        /// <summary>
        /// Finds a row's padlock label by name with Contains, the same scheme as
        /// findDETolDialAtIndex; row 1's padlock is added first, so it wins for index 0.
        /// </summary>
        private Label findDETolLockAtIndex(int index)
        {
            foreach (Control control in destContainer.Controls)
            {
                if (control is Label && control.Name.Contains(DE_ToleranceLock_PREFIX + (index + 1).ToString()))
                {
                    return control as Label;
                }
            }

            return null;
        }

        /// <summary>
        /// Wraps the colors of one book into a collection with a single library named after the
        /// book, holding one measurement per non-null color. When the book claims colors but its
        /// array is empty or holds only null entries, the book is fetched again from the database,
        /// and the caller's reference is replaced through ref.
        /// </summary>
        private Zalterix.ZalterixDevices.ColorLibraryCollection ColorLibraryCollectionFromColorBook(ref ColorBook cbook, ColorBookColorsBatchParams cbcbp)
        {
            Zalterix.ZalterixDevices.ColorLibraryCollection lcol = new Zalterix.ZalterixDevices.ColorLibraryCollection();
            Zalterix.ZalterixDevices.ColorLibrary lib = new Zalterix.ZalterixDevices.ColorLibrary(cbook.Name);
            lib.Measurements = new Zalterix.ZalterixDevices.MeasurementCollection();

            Zalterix.Object.ColorObject pc = cbook.Colors.FirstOrDefault(x => x != null);
            if (cbook.ColorCount > 0 && (cbook.Colors == null || cbook.Colors.Length < 1 || pc == null))
            {
                cbook = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook( cbook.Id, cbook.Name, false, false, false );
            }

            ColorBookColorsBatchResults results = new ColorBookColorsBatchResults();
            results.PageCount = 1;
            results.RecordCount = cbook.Colors.Length;
            results.ColorBook = cbook;
            results.ColorBookColorsBatchParams = new ColorBookColorsBatchParams() { ColorBookId = cbook.Id, Filters = null, PageIndex = 1, PageSize = results.RecordCount };
            foreach (Zalterix.Object.ColorObject co in cbook.Colors)
            {
                if (co != null)
                {
                    lib.Measurements.Add(co.ToMeasurement());
                }
            }

            lcol.Add(lib);
            return lcol;
        }

        /// <summary>
        /// Rebuilds the standards tree from the database and, on success, hands the tree and its
        /// root to colorSearchPanel1 so search results refer to the same nodes. Returns false when
        /// the color libraries could not be loaded.
        /// </summary>
        public bool InitializeColorTree(bool fromHamburgerMenu = false)
        {
            if (this.refreshTreeViewfromDb() == false)
                return false;
            else
            {
                colorSearchPanel1.ColorTreeView = colorTreeView;
                colorSearchPanel1.RootTreeNode = rootTreeNode;
                
                return true;
            }

        }

        /// <summary>
        /// Replaces any previous root and adds a new Root node. If the library list is not loaded
        /// yet, it loads it behind a wait dialog and shows the database's last error on failure. It
        /// then adds one library node per library, except PantoneLIVE ones, selects and expands the
        /// root, and restores the cursor. Returns whether loading succeeded; on failure the tree
        /// keeps only the empty root.
        /// </summary>
        private bool refreshTreeViewfromDb()
        {
            if (rootTreeNode != null)
            {
                rootTreeNode.Remove();
                rootTreeNode = null;
            }

            bool success = true;

            rootTreeNode = new System.Windows.Forms.TreeNode(telraLor.Properties.Resources.DefaultColorBranchRootNodeName);
			if (rootTreeNode != null)
			{
                ColorBranchTreeNode data = new ColorBranchTreeNode(NodeType.Root, telraLor.Properties.Resources.DefaultColorBranchRootNodeName);
				rootTreeNode.Tag = data;
				// Image indexes follow treeViewImageList: 0 for the root, 1 for libraries, 2 for
				// books and 3 for color items.
				rootTreeNode.ImageIndex = 0;
				rootTreeNode.SelectedImageIndex = 0;
				colorTreeView.Nodes.Add(rootTreeNode);

                Cursor saveCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                if (ChromaDatabase.GlobalChromaDatabase.ColorLibrariesLoaded == false)
                {
                    WaitDlg waitWindow = new WaitDlg();
                    waitWindow.Show();
                    waitWindow.Message = Strings.WaitMessageStrings.LoadingColorLibraries;
                    success = ChromaDatabase.GlobalChromaDatabase.LoadColorLibraryList( false, true );
                    waitWindow.Close();
                    if (!success)
                        MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                }
                if(success)
                {
                    List<Zalterix.Object.ColorLibrary> sclList = ChromaDatabase.GlobalChromaDatabase.ColorLibraryList;

                    foreach (Zalterix.Object.ColorLibrary lib in sclList)
                    {
                        // Avoid external PantoneLIVE libraries
                        if (lib.Name.Contains("PantoneLIVE Library"))
                            continue;

                        loadLibraryFromDb(rootTreeNode, lib);
                    }

                    // Selecting the root fires AfterSelect, which clears treeViewSelectedColor
                    // through updatePropertiesDlg; the explicit call below does the same when
                    // loading fails.
                    colorTreeView.SelectedNode = rootTreeNode;
                    rootTreeNode.Expand();
                }

                updatePropertiesDlg(rootTreeNode);
                
                this.Cursor = saveCursor;
			}

            return success;

        }

        /// <summary>
        /// Adds a library node with its books under node, or under the first tree node when node is
        /// null; only a Root or Library node accepts it. Each new library node is selected as it is
        /// added, which fires AfterSelect.
        /// </summary>
        private void loadLibraryFromDb(System.Windows.Forms.TreeNode node, Zalterix.Object.ColorLibrary lib)
        {
            if (node == null)
                node = colorTreeView.Nodes[0];
            if (node != null)
            {
                ColorBranchTreeNode data = node.Tag as ColorBranchTreeNode;
                if (data != null && (data.Type == NodeType.Root || data.Type == NodeType.Library))
                {
                    System.Windows.Forms.TreeNode lnode = new System.Windows.Forms.TreeNode(lib.Name);
                    if (lnode != null)
                    {
                        lnode.Tag = new ColorBranchTreeNode(NodeType.Library, lib.Name, lib);
                        lnode.ImageIndex = 1;
                        lnode.SelectedImageIndex = 1;
                        node.Nodes.Add(lnode);
                        colorTreeView.SelectedNode = lnode;
                    }

                    if (lib.ColorBooks != null)
                    {
                        foreach (ColorBook cb in lib.ColorBooks)
                        {
                            loadColorBookFromDb(lnode, cb);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a book node under a Library node, with one child per non-null color. Skipping nulls
        /// keeps child indexes in step with colorFromBookNodeIndex. The tag is cast directly, so a
        /// tag of another type throws InvalidCastException.
        /// </summary>
        private void loadColorBookFromDb(System.Windows.Forms.TreeNode node, Zalterix.Object.ColorBook cb)
        {
            if (node != null && node.Tag != null)
            {
                if (((ColorBranchTreeNode)(node.Tag)).Type == NodeType.Library)
                {
                    System.Windows.Forms.TreeNode cbnode = new System.Windows.Forms.TreeNode(cb.Name);
                    if (cbnode != null)
                    {
                        ColorBranchTreeNode data = new ColorBranchTreeNode(NodeType.ColorBook, cb.Name, cb);
                        cbnode.Tag = data;
                        cbnode.ImageIndex = 2;
                        cbnode.SelectedImageIndex = 2;

                        node.Nodes.Add(cbnode);

                        for (int i = 0; i < cb.Colors.Length; i++)
                        {
                            if (cb.Colors[i] == null)
                                continue;

                            Zalterix.Object.ColorObject col = cb.Colors[i];

                            System.Windows.Forms.TreeNode fnode = new System.Windows.Forms.TreeNode(cb.Colors[i].Name);
                            fnode.ImageIndex = 3;
                            fnode.SelectedImageIndex = 3;

                            ColorBranchTreeNode tn = new ColorBranchTreeNode(NodeType.ColorItem, cb.Colors[i].Name, col);
                            fnode.Tag = tn;

                            cbnode.Nodes.Add(fnode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when there is no global database; otherwise asks the database whether the
        /// book is locked.
        /// </summary>
        private bool isColorBookLocked( int colorBookId )
        {
            bool ret = false;
            if( ChromaDatabase.GlobalChromaDatabase != null )
            {
                ret = ChromaDatabase.GlobalChromaDatabase.IsColorBookLocked( colorBookId );
            }
            return ret;
        }

        /// <summary>
        /// Points a library node at lib and rebuilds its book children from lib.ColorBooks. Nodes
        /// that are not library nodes are left alone.
        /// </summary>
        private void updateLibraryFromDb(System.Windows.Forms.TreeNode tn, Zalterix.Object.ColorLibrary lib)
        {
            if (tn != null)
            {
                ColorBranchTreeNode ctn = (ColorBranchTreeNode)tn.Tag;
                if (ctn != null && ctn.Type == NodeType.Library)
                {
                    ctn.Name = lib.Name;
                    ctn.Clib = lib;

                    tn.Nodes.Clear();
                    foreach (ColorBook cb in lib.ColorBooks)
                    {
                        loadColorBookFromDb(tn, cb);
                    }
                }
            }
        }

        /// <summary>
        /// Widens a node's bounds to cover its text plus 6 pixels on each side. Example: bounds at
        /// X 20 with width 80 and text 100 wide give 106; after the offset X is 126, and inflating
        /// by 106 each way gives X 20 and width 292. The Graphics is disposed before returning.
        /// </summary>
        private Rectangle NodeBounds(System.Windows.Forms.TreeNode node, string nodeText)
        {
            Rectangle r = node.Bounds;

            Graphics g = colorTreeView.CreateGraphics();
            int strLength = (int)g.MeasureString(nodeText, node.NodeFont).Width + 6;

            r.Offset(strLength, 0);
            r = Rectangle.Inflate(r, strLength, 0);

            g.Dispose();

            return r;
        }

        /// <summary>
        /// The node-kind tests read the ColorBranchTreeNode tag; a null node, or a node without
        /// such a tag, is none of the kinds.
        /// </summary>
        private bool isRootNode(System.Windows.Forms.TreeNode tn)
        {
            bool retValue = false;
            if (tn != null)
            {
                ColorBranchTreeNode cbtn = tn.Tag as ColorBranchTreeNode;
                if (cbtn != null && cbtn.Type == NodeType.Root)
                    retValue = true;
            }
            return retValue;
        }

        private bool isColorBookNode(System.Windows.Forms.TreeNode tn)
        {
            bool retValue = false;
            if (tn != null)
            {
                ColorBranchTreeNode cbtn = tn.Tag as ColorBranchTreeNode;
                if (cbtn != null && cbtn.Type == NodeType.ColorBook)
                    retValue = true;
            }
            return retValue;
        }

        private bool isLibraryNode(System.Windows.Forms.TreeNode tn)
        {
            bool retValue = false;
            if (tn != null)
            {
                ColorBranchTreeNode cbtn = tn.Tag as ColorBranchTreeNode;
                if (cbtn != null && cbtn.Type == NodeType.Library)
                    retValue = true;
            }
            return retValue;
        }

        private bool isColorItemNode(System.Windows.Forms.TreeNode tn)
        {
            bool retValue = false;
            if (tn != null)
            {
                ColorBranchTreeNode cbtn = tn.Tag as ColorBranchTreeNode;
                if (cbtn != null && cbtn.Type == NodeType.ColorItem)
                    retValue = true;
            }
            return retValue;
        }
        
        /// <summary>
        /// When a selected book node is not fully loaded, this fetches the full book, marks it
        /// loaded, rebuilds the event node's children from it and then updates
        /// treeViewSelectedColor. A failed fetch shows the database's last error. Exceptions,
        /// including the one raised for a node with no ColorBranchTreeNode tag, are written to the
        /// console instead of escaping.
        /// </summary>
        private void colorTreeView_AfterSelect(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                if (colorTreeView.SelectedNode != null)
                {
                    ColorBranchTreeNode tn = colorTreeView.SelectedNode.Tag as ColorBranchTreeNode;
                    if (tn.Type == NodeType.ColorBook || tn.Type == NodeType.ColorBookLocked)
                    {
                        if (tn.CBook == null)
                        {
                            return;
                        }

                        if (!tn.CBook.IsFullyLoaded)
                        {
                            this.Cursor = Cursors.WaitCursor;

                            ColorBook cBook = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook( tn.CBook.Id, tn.CBook.Name, false, false, false );

                            this.Cursor = Cursors.Default;

                            if( cBook == null )
                            {
                                MessageBox.Show( ChromaDatabase.GlobalChromaDatabase.LastError );
                                return;
                            }
                            tn.CBook = cBook;
                            // Marked loaded so later selections of this book skip the fetch.
                            cBook.IsFullyLoaded = true;

                            // Children are rebuilt on e.Node, which is the selected book for a
                            // normal selection and the node passed in by
                            // colorTreeView_NodeMouseDoubleClick.
                            e.Node.Nodes.Clear();

                            for (int i = 0; i < cBook.Colors.Length; i++)
                            {
                                Zalterix.Object.ColorObject col = cBook.Colors[i];

                                System.Windows.Forms.TreeNode fnode = new System.Windows.Forms.TreeNode(cBook.Colors[i].Name);
                                fnode.ImageIndex = 3;
                                fnode.SelectedImageIndex = 3;

                                ColorBranchTreeNode data = new ColorBranchTreeNode(NodeType.ColorItem, cBook.Colors[i].Name, col);
                                fnode.Tag = data;

                                e.Node.Nodes.Add(fnode);
                            }
                        }
                    }
                }

                updatePropertiesDlg(colorTreeView.SelectedNode);
                this.Cursor = Cursors.Default;
            }
            catch (Exception exception)
            {
                Console.WriteLine(Strings.MessageStrings.ColorBranchTreeViewOutputTag + exception.Message);
            }
        }

        /// <summary>
        /// Resets every book node under every library to the plain ColorBook type and the unlocked
        /// book image.
        /// </summary>
        private void updateColorBookLocks()
        {
            foreach (System.Windows.Forms.TreeNode libTn in rootTreeNode.Nodes)
            {
                foreach (System.Windows.Forms.TreeNode cbTn in libTn.Nodes)
                {
                    ColorBranchTreeNode cbData = cbTn.Tag as ColorBranchTreeNode;
                    cbTn.ImageIndex = 2;
                    cbData.Type = NodeType.ColorBook;
                }
            }
        }

        /// <summary>
        /// True when any direct child node's book is reported as locked externally; children
        /// without a book are skipped.
        /// </summary>
        private bool anySelectedChildNodesLocked(System.Windows.Forms.TreeNode tn)
        {
            foreach (System.Windows.Forms.TreeNode _tn in tn.Nodes)
            {
                ColorBranchTreeNode data = _tn.Tag as ColorBranchTreeNode;

                if (data.CBook != null && ChromaDatabase.GlobalChromaDatabase.IsColorBookLockedExternally(data.CBook.Id))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Double-clicking fills the first open destination row with the selected color, and
        /// requires a selected node with a ColorBranchTreeNode tag. Running the AfterSelect logic
        /// again makes sure a book is loaded and treeViewSelectedColor is current; when a color
        /// item is selected, its parent book is passed.
        /// </summary>
        private void colorTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (colorTreeView.SelectedNode == null)
                return;

            ColorBranchTreeNode data = colorTreeView.SelectedNode.Tag as ColorBranchTreeNode;
            if (data == null)
                return;

            System.Windows.Forms.TreeNode tn = e.Node;
            if (data.Type == NodeType.ColorItem)
                tn = colorTreeView.SelectedNode.Parent;

            System.Windows.Forms.TreeViewEventArgs tvea = new System.Windows.Forms.TreeViewEventArgs(tn);
            colorTreeView_AfterSelect(sender, tvea);

            // Fills only the first row whose name label is empty, still holds the designer's
            // destName1 text, or shows the none-selected text, then stops. The loop stops at that
            // row even if the row has no copy button.
            for( int i = 0; i < m_rowCount; i++ )
            {
                Label    namedLabel = findDestNameAtIndex( i );
                if (namedLabel != null && !namedLabel.Text.Equals(String.Empty) && !namedLabel.Text.Equals(Strings.MasterLocalizationList.destName1) && !namedLabel.Text.Equals(Strings.MasterLocalizationList.NoneSelected))
                    continue;

                Button copyButton = findDestCopyButtonAtIndex( i );
                if( copyButton != null )
                {
                    addDoubleClickedColorToDestinationContainer( copyButton, i );
                }
                break;
            }
        }

        /// <summary>
        /// Fills a row the same way as CopyButton_Click, but the color always comes from the
        /// ChromaStandards tree or search panel. There is no prompt about keeping measurements, and
        /// nothing is added to m_replacedStandardIndexes. Rows outside 0 to m_rowCount - 1 and a
        /// missing source selection are ignored.
        /// </summary>
        private void addDoubleClickedColorToDestinationContainer(Button copyButton, int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < m_rowCount)
            {
                Zalterix.Object.ColorObject colorToInsert = null;

                if (exploreSearchTabBar.SelectedIndex == EXPLORER_TAB_INDEX)
                    colorToInsert = treeViewSelectedColor;
                else
                    colorToInsert = colorSearchPanel1.SelectedColor;

                if (colorToInsert != null)
                {
                    Zalterix.Object.ColorObject tempColor = new Zalterix.Object.ColorObject(colorToInsert);
                    tempColor.OrigId = colorToInsert.OrigId;
                    tempColor.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN((Zalterix.Object.ColorCMYKPlusN.ColorType)(8 + rowIndex)));

                    Label swatch = findDestSwatchAtIndex(rowIndex);
                    if (swatch != null)
                    {
                        swatch.Tag = tempColor;
                        swatch.BackColor = tempColor.GetColor();
                    }

                    Label label = findDestNameAtIndex(rowIndex);
                    if (label != null)
                    {
                        label.ForeColor = Color.Black;
                        label.Text = tempColor.Name;
                    }

                    Button clearButton = findDestClearButtonAtIndex(rowIndex);
                    clearButton.Top = copyButton.Top;
                    if (clearButton != null)
                    {
                        clearButton.Show();
                    }

                    NumericUpDown deTol = findDETolDialAtIndex(rowIndex);
                    Label deLock = findDETolLockAtIndex(rowIndex);
                    if (deTol != null)
                    {
                        deTol.Top = copyButton.Top;

                        // As in CopyButton_Click, only an enabled dial is re-evaluated against
                        // SolidsLocked, which needs m_globalTolerance.
                        if (deTol.Enabled)
                        {
                            deTol.Enabled = !m_globalTolerance.SolidsLocked;
                            dETolDial1.Enabled = !m_globalTolerance.SolidsLocked;
                            deLock.Visible = m_globalTolerance.SolidsLocked;
                            dETolLock1.Visible = m_globalTolerance.SolidsLocked;
                        }

                        deTol.Show();

                        deTol.Tag = true;   // Mark the we've copied this value through button insert
                    }

                    if (exploreSearchTabBar.SelectedIndex == EXPLORER_TAB_INDEX)
                    {
                        if (treeViewSelectedColor != null)
                        {
                            // Select the next color within the standards tab
                            if (colorTreeView.SelectedNode != null)
                            {
                                // Moves to the next sibling, or back to the parent's first child
                                // after the last, so consecutive double-clicks fill consecutive
                                // rows with consecutive colors.
                                if (colorTreeView.SelectedNode.NextNode != null)
                                    colorTreeView.SelectedNode = colorTreeView.SelectedNode.NextNode;
                                else
                                    colorTreeView.SelectedNode = colorTreeView.SelectedNode.Parent.Nodes[0];
                            }
                        }
                    }
                    else
                    {
                        colorSearchPanel1.SelectNextRow();
                    }

                    dETolLabel.Visible = isShowingDETolDial();
                }
            }
        }

        private void colorTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        /// <summary>
        /// Reapplies the state recorded by saveTreeState: the root, libraries and books whose paths
        /// were saved are expanded, the rest are collapsed, and the selection returns to the saved
        /// path. A color item is found again only inside an expanded book, and only when no library
        /// or book matched the path earlier. With no match the root is selected. Does nothing
        /// before the first save or when there is no root.
        /// </summary>
        private void restoreTreeState()
        {
            if (m_saveExpandedNodePaths == null)
                return;

            if (rootTreeNode == null)
                return;

            TreeNode subroot = null;
            if (m_saveExpandedNodePaths.Contains(rootTreeNode.FullPath))
            {
                rootTreeNode.Expand(); // Root node

                foreach (TreeNode lib in rootTreeNode.Nodes)
                {
                    if (lib.FullPath == m_saveSelectedNodePath)
                        subroot = lib;

                    if (m_saveExpandedNodePaths.Contains(lib.FullPath))
                    {
                        lib.Expand(); // Library node

                        foreach (TreeNode bk in lib.Nodes)
                        {
                            if (bk.FullPath == m_saveSelectedNodePath)
                                subroot = bk;

                            if (m_saveExpandedNodePaths.Contains(bk.FullPath))
                            {
                                bk.Expand(); // Book node

                                if (subroot == null)
                                {
                                    foreach (TreeNode col in bk.Nodes)
                                    {
                                        if (col.FullPath == m_saveSelectedNodePath)
                                        {
                                            subroot = col;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                                bk.Collapse();
                        }
                    }
                    else
                        lib.Collapse();
                }
            }
            else
                rootTreeNode.Collapse();

            if (subroot != null)
                colorTreeView.SelectedNode = subroot;
            else
                colorTreeView.SelectedNode = rootTreeNode;
        }

        /// <summary>
        /// Records the selected node's full path, which requires a selection, and the full paths of
        /// expanded nodes down to book level. It only descends through expanded nodes, so a book
        /// left expanded inside a collapsed library is not recorded. Paths use the TreeView's path
        /// separator, for example root\library\book with the default backslash.
        /// </summary>
        private void saveTreeState()
        {
            if (m_saveExpandedNodePaths == null)
                m_saveExpandedNodePaths = new List<string>();
            m_saveExpandedNodePaths.Clear();

            m_saveSelectedNodePath = colorTreeView.SelectedNode.FullPath;

            if (rootTreeNode == null)
                return;

            if (rootTreeNode.IsExpanded)
            {
                m_saveExpandedNodePaths.Add(rootTreeNode.FullPath);
                foreach (TreeNode lib in rootTreeNode.Nodes)
                {
                    if (lib.IsExpanded)
                    {
                        m_saveExpandedNodePaths.Add(lib.FullPath);

                        foreach (TreeNode bk in lib.Nodes)
                        {
                            if (bk.IsExpanded)
                            {
                                m_saveExpandedNodePaths.Add(bk.FullPath);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Owner-draws tree rows: a full-width background, highlighted when the node is selected or
        /// being edited, a swatch left of color items, the tag's label text centred vertically, and
        /// a gray line under the row. DrawDefault starts true, so nodes without a tag, nodes at X 0
        /// and any exception fall back to standard drawing, and exceptions are written to the
        /// console.
        /// </summary>
        private void colorTreeView_DrawNode1(object sender, DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
            try
            {
                ColorBranchTreeNode data = e.Node.Tag as ColorBranchTreeNode;
                // Library and book nodes that have lost their text get CachRenameNodeText back.
                if (e.Node.Text == "" && CachRenameNodeText != null && (data.Type == NodeType.Library || data.Type == NodeType.ColorBook))
                {
                    e.Node.Text = CachRenameNodeText;
                }

                if (data != null)
                {
                    if(e.Node.Bounds.X == 0)
                    {
                        return;
                    }

                    e.DrawDefault = false;

                    bool selected = (e.Node.IsEditing || e.Node.IsSelected);
                    Brush blackBrush = Zalterix.Utilities.TextBrush;
                    Brush grayBrush = selected ? Zalterix.Utilities.HiliteBrush : new SolidBrush(e.Node.TreeView.BackColor);

                    Rectangle textRect = e.Bounds;
                    // The background runs from the node's left edge to the control's right edge,
                    // beyond the node's own bounds.
                    textRect.Width = this.Width - textRect.Left;

                    e.Graphics.FillRectangle(grayBrush, textRect);

                    if (data.Type == NodeType.ColorItem)
                    {
                        // Example: node bounds at X 80 and Y 32 with height 32 give a swatch at X
                        // 40 with width 40, Y 36 and height 28. The color comes from the parent
                        // book by the same non-null index that updatePropertiesDlg uses.
                        Rectangle colorRect = e.Node.Bounds;
                        colorRect.X -= COLOR_SWATCH_WIDTH;
                        colorRect.Width = COLOR_SWATCH_WIDTH;
                        colorRect.Y += COLOR_SWATCH_COLOR_SEPARATOR;
                        colorRect.Height -= COLOR_SWATCH_COLOR_SEPARATOR;

                        Zalterix.Object.ColorObject col = colorFromBookNodeIndex((e.Node.Parent.Tag as ColorBranchTreeNode).CBook, e.Node.Index);
                        SolidBrush brush = new SolidBrush(col.GetColor());
                        e.Graphics.FillRectangle(brush, colorRect);
                        brush.Dispose();
                    }

                    Font theFont = e.Node.NodeFont;
                    if (theFont == null)
                        theFont = ((System.Windows.Forms.TreeView)sender).Font;

                    // Net effect: the text box starts 3 pixels right of the bounds (2 left from
                    // the inflate, 5 right from the offset) and is 54 pixels wider.
                    Rectangle textRect2 = Rectangle.Inflate(e.Bounds, TREEVIEW_NODE_TEXT_OFFSET, 0);
                    textRect2.X += TREEVIEW_NODE_X_OFFSET;
                    textRect2.Width += TREEVIEW_NODE_WIDTH_OFFSET;

                    StringFormat stringFormat = new StringFormat();
                    stringFormat.LineAlignment = StringAlignment.Center;

                    // Draws data.Label rather than the TreeNode's Text, so the caption shown comes
                    // from the tag.
                    e.Graphics.DrawString(data.Label, theFont, blackBrush, textRect2, stringFormat);

                    Point p1 = new Point(0, e.Bounds.Bottom - 1);
                    Point p2 = new Point(this.Width - 1, e.Bounds.Bottom - 1);

                    e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, p1, p2);
                }
            }
            catch (Exception except)
            {
                Console.WriteLine("ColorBranchTreeView: " + except.Message);
            }
        }

        /// <summary>
        /// Raises BackClicked for the wizard; nothing is saved here.
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            if (BackClicked != null)
            {                  
                BackClicked(this, new EventArgs());
            }
        }


        /// <summary>
        /// Raises CancelClicked; no job data is touched here.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {                  
            if (CancelClicked != null)
            {                  
                CancelClicked(this, new EventArgs());
            }
        }

        /// <summary>
        /// Lets every set of m_job update its standards against the job's current standards and the
        /// 1-based row numbers of replaced standards recorded by CopyButton_Click, then returns the
        /// job's standards. It must run after SaveToJob has written the new standards.
        /// </summary>
        private Zalterix.Object.ColorObject[] UpdateStandardSets()
        {
            for (int i = 0; i < m_job.Sets.Length; i++)
            {
                m_job.Sets[i].UpdateStandards(m_job.Standards, m_replacedStandardIndexes);
            }

            return m_job.Standards;
        }

        /// <summary>
        /// Requires at least one filled row. When SaveToJob returns false, an error is shown only
        /// if the user did not decline the mismatch prompt, so a declined save ends quietly. On
        /// success the sets are repointed and SaveClicked is raised.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            if (SelectedColors.Length < 1)
            {
                MessageBox.Show(Strings.MasterLocalizationList.PleaseAddAtLeast1Color);
            }
            else
            {
                bool noDueToSettingMistMatch;
                if (!SaveToJob(ref m_job, out noDueToSettingMistMatch))
                {
                    if( !noDueToSettingMistMatch )
                        MessageBox.Show(Strings.MasterLocalizationList.ErrorSavingJob);
                }
                else
                {
                    // Update the standard sets to point properly to the newly chosen standards
                    m_job.Standards = UpdateStandardSets();

                    if (SaveClicked != null)
                    {
                        SaveClicked(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same sequence as saveButton_Click but ends by raising SaveAndRun. The
        /// constructor enables this button only for users allowed to edit jobs that contain
        /// measurements.
        /// </summary>
        private void saveAndRunButton_Click(object sender, EventArgs e)
        {
            if (SelectedColors.Length < 1)
            {
                MessageBox.Show(Strings.MasterLocalizationList.PleaseAddAtLeast1Color);
            }
            else
            {
                bool noDueToSettingMistMatch = false;
                if (!SaveToJob(ref m_job, out noDueToSettingMistMatch))
                {
                    if (!noDueToSettingMistMatch)
                        MessageBox.Show(Strings.MasterLocalizationList.ErrorSavingJob);
                }
                else
                {
                    // Update the standard sets to point properly to the newly chosen standards
                    m_job.Standards = UpdateStandardSets();

                    if (SaveAndRun != null)
                        SaveAndRun(this, new EventArgs());
                }
            }
        }

        private Job CreateJobFromTemplate(Job job)
        {
            Job newJob = new Job(job);
            // Reset the Id to -1, which will cause it to save as a new job when it next gets saved
            newJob.Id = -1;
            // But set the color bar Id from the template
            newJob.ColorBar.Id = job.ColorBar.Id;
            return newJob;
        }

        /// <summary>
        /// Re-raises the measurement window's closing for the wizard, always reporting UserClosing
        /// whatever the original reason was.
        /// </summary>
        private void MeasureWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Pass it along to the Wizard
            if (FormClosingFromMeasWin != null)
                FormClosingFromMeasWin(this, new FormClosedEventArgs(CloseReason.UserClosing));
        }

        /// <summary>
        /// Re-raises the measurement window's Back with this panel as the sender.
        /// </summary>
        private void MeasWindow_BackClicked(object sender, EventArgs e)
        {
            if (BackClickedFromMeasWin != null)
                BackClickedFromMeasWin(this, new EventArgs());
        }

        /// <summary>
        /// Expanding a library fetches a lite version of each child book that is not fully loaded
        /// and rebuilds that book's color nodes, skipping null colors. A failed fetch shows the
        /// database's last error and stops the remaining books. The lite book is not marked fully
        /// loaded, so selecting the book later still runs the full fetch in
        /// colorTreeView_AfterSelect. The cursor shows busy during the work.
        /// </summary>
        private void colorTreeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            nodeExpandingCollapsing = false;
            this.Cursor = Cursors.WaitCursor;

            ColorBranchTreeNode cbNodeType = e.Node.Tag as ColorBranchTreeNode;

            //Check if a library was expanded.  If it is, then find all the books within it that are NOT fully loaded
            if (cbNodeType.Type == NodeType.Library)
            {
                foreach (TreeNode childNode in e.Node.Nodes)
                {
                    ColorBranchTreeNode data = childNode.Tag as ColorBranchTreeNode;
                    if (!data.CBook.IsFullyLoaded)
                    {

                        ColorBook cBook = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBookLite(data.CBook.Id, data.CBook.Name, false);
                        if (cBook == null)
                        {
                            MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                            break;
                        }
                        data.CBook = cBook;

                        childNode.Nodes.Clear();
                        for (int i = 0; i < cBook.Colors.Length; i++)
                        {
                            if (cBook.Colors[i] == null)
                                continue;

                            Zalterix.Object.ColorObject col = cBook.Colors[i];

                            TreeNode fnode = new TreeNode(cBook.Colors[i].Name);
                            fnode.ImageIndex = 3;
                            fnode.SelectedImageIndex = 3;

                            ColorBranchTreeNode tn = new ColorBranchTreeNode(NodeType.ColorItem, cBook.Colors[i].Name, col);
                            fnode.Tag = tn;

                            childNode.Nodes.Add(fnode);
                        }
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Row 1's counterpart of ClearButton_Enter: it selects the whole text of dETolDial1,
        /// because the designer's clear button carries no row-index Tag.
        /// </summary>
        private void destClearButton1_Enter(object sender, EventArgs e)
        {
            dETolDial1.Select(0, dETolDial1.Value.ToString("F1").Length);
        }
    }
}
