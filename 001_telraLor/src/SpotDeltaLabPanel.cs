/*
 * A WinForms user control that shows a color's delta-E and either Lab or LCh values, for the last
 * or the average measurement, beside a graph and a split swatch that compares measured and
 * reference color. Owners push values in as strings. The Lab setters and the mode setters pick
 * which label panel shows and repaint the measured half of the swatch from the parsed Lab values.
 * The view type passed to the constructor sets up the control once: report view hides the
 * interactive buttons and shows a plain reference swatch. Normal view forwards graph double-clicks
 * and the magnifier button as DetailsButtonClick, and the force-select button toggles highlighting
 * and raises HiliteSelectionChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Zalterix.Object;
using Zalterix.Utility;


namespace telraLor {
    public partial class SpotDeltaLabPanel : UserControl {
        /// <summary>
        /// Last job standard count given by the constructor or SetHilited; the force-select button
        /// passes it back into SetHilited, which hands it to the graph's ReloadData.
        /// </summary>
        private int m_jobStdCount;

        /// <summary>
        /// Read in init and HideLabels; Report turns off the interactive parts and the double-click
        /// wiring.
        /// </summary>
        private ViewType m_viewType = ViewType.Normal;
        private bool m_isHilited = false;
        private bool m_showAvgMeasurement = false;
        private bool m_showLCH = false;
        private bool m_hasNoData = false;

        /// <summary>
        /// Raised with this control as sender by the magnifier button and by every graph
        /// double-click event wired in init, so handlers cannot tell which source fired it.
        /// </summary>
        public event EventHandler DetailsButtonClick;
        /// <summary>
        /// Raised only by the force-select button, after SetHilited has run, so handlers already
        /// see the new IsHilited value.
        /// </summary>
        public event EventHandler HiliteSelectionChanged;

        public bool IsHilited {
            get { return m_isHilited; }
        }

        /// <summary>
        /// Setting this switches between the average and last panels at once, and the swatch then
        /// takes its Lab values from the matching labels.
        /// </summary>
        public bool ShowAverageMeasurement {
            set {
                this.m_showAvgMeasurement = value;
                this.refreshAvgLastMeasurementPanels();
            }

            get { return m_showAvgMeasurement; }
        }

        public bool ShowLCH {
            set {
                m_showLCH = value;
                this.refreshAvgLastMeasurementPanels();
            }

            get { return m_showLCH; }
        }

        /// <summary>
        /// Besides hiding both label panels, no-data mode swaps the graph and magnifier for the
        /// no-data label and paints the measured swatch half in the panel background.
        /// </summary>
        public bool HasNoData {
            set {
                m_hasNoData = value;
                this.refreshAvgLastMeasurementPanels();
                this.magGlassButton.Visible = !m_hasNoData;
                this.spotDeltaLabGraph1.Visible = !m_hasNoData;
                this.noDataLabel.Visible = m_hasNoData;
            }

            get { return m_hasNoData; }
        }

        public SpotDeltaLabPanel(ViewType viewType, int jobStdCount) {
            this.m_viewType = viewType;
            this.m_jobStdCount = jobStdCount;
            this.init();
        }

        private void applyScaleToControl(double scale, Control ctrl) {
            // The cast applies to scale alone, so position and size are multiplied by its integer
            // part while the font below uses the full double; with the factor 3 used here both
            // grow threefold.
            ctrl.Left = (int)scale * ctrl.Left;
            ctrl.Top = (int)scale * ctrl.Top;
            if (ctrl is Label &&
                !(ctrl as Label).AutoSize) {
                ctrl.Width = (int)scale * ctrl.Width;
                ctrl.Height = (int)scale * ctrl.Height;
            } else {
                ctrl.Width = (int)scale * ctrl.Width;
                ctrl.Height = (int)scale * ctrl.Height;
            }

            ctrl.Font = new Font(ctrl.Font.FontFamily, (float)(scale * ctrl.Font.Size));
        }

        public void ScaleForReport() {
            // Fixed threefold enlargement; the graph is anchored top-left first so that growing
            // this control does not also stretch the graph before it is placed by hand.
            double factor = 3;

            this.spotDeltaLabGraph1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.Width = (int)(factor * this.Width);
            this.Height = (int)(factor * this.Height);
            this.Font = new Font(this.Font.FontFamily, (float)(factor * this.Font.Size));
            this.applyScaleToControl(factor, this.headerLabel);
            // The header font is overridden after scaling to a fixed 28-point bold instead of
            // three times its designer size.
            this.headerLabel.Font = new Font(this.headerLabel.Font.FontFamily, 28, FontStyle.Bold);
            this.applyScaleToControl(factor, this.refSwatch);
            this.noDataLabel.Font = new Font(this.noDataLabel.Font.FontFamily, (float)(factor * this.noDataLabel.Font.Size));
            this.spotDeltaLabGraph1.Left = 0;
            this.spotDeltaLabGraph1.Width = this.Width;
            // The graph sits 10 pixels under the swatch and fills the rest of the height; for
            // example swatch bottom 60 and control height 900 give Top 70 and Height 830.
            this.spotDeltaLabGraph1.Top = this.refSwatch.Bottom + 10;
            this.spotDeltaLabGraph1.Height = this.Height - this.spotDeltaLabGraph1.Top;
            this.spotDeltaLabGraph1.ScaleForReport();
        }//end: ScaleForReport

        /// <summary>
        /// Initializes the user control.
        /// </summary>
        private void init() {
            // Must come first, because every control touched below is created here.
            this.InitializeComponent();
            this.spotDeltaLabGraph1.SpotEllipseGraph.IsReportView = (this.m_viewType == ViewType.Report);
            this.spotDeltaLabGraph1.Size = this.spotDeltaLabGraph1.Size;
            // Only the interactive view forwards double-clicks; report view instead shows the
            // reference swatch and moves the header just right of it, leaving the swatch's
            // horizontal margin as a gap.
            if (this.m_viewType != ViewType.Report) {
                this.spotDeltaLabGraph1.DoubleClick += new EventHandler(this.deltaLabGraph_DoubleClick);
                this.spotDeltaLabGraph1.EllipseDoubleClick += new EventHandler(this.deltaLabGraph_DoubleClick);
                this.spotDeltaLabGraph1.LightBarDoubleClick += new EventHandler(this.deltaLabGraph_DoubleClick);
                this.spotDeltaLabGraph1.LightTitleDoubleClick += new EventHandler(this.deltaLabGraph_DoubleClick);
            } else {
                this.forceSelectButton.Hide();
                this.magGlassButton.Hide();
                this.splitMeasRefPanel1.Hide();
                this.refSwatch.Show();
                this.headerLabel.Left = this.refSwatch.Right + this.refSwatch.Margin.Horizontal;
            }

            // Clears the designer's placeholder text and the pass/fail images, so the control
            // starts blank until the owner sets values.
            this.headerLabel.Text = string.Empty;
            this.avgDE.Text = string.Empty;
            this.avgL.Text = string.Empty;
            this.avgA.Text = string.Empty;
            this.avgB.Text = string.Empty;
            this.avgC.Text = string.Empty;
            this.avgH.Text = string.Empty;
            this.avgDE.Image = null;
            this.lastDE.Text = string.Empty;
            this.lastL.Text = string.Empty;
            this.lastA.Text = string.Empty;
            this.lastB.Text = string.Empty;
            this.lastC.Text = string.Empty;
            this.lastH.Text = string.Empty;
            this.lastDE.Image = null;
        }//end: init

        public string Header {
            set { this.headerLabel.Text = value; }
            get { return this.headerLabel.Text; }
        }//end: Header

        /// <summary>
        /// Write-only; sets both the reference half of the split panel and the report swatch so
        /// either view shows the standard.
        /// </summary>
        public Color StdSwatchColor {
            set {
                this.splitMeasRefPanel1.RefColor = value;
                this.refSwatch.BackColor = value;
            }
        }

        public string AvgDeltaE {
            set { this.avgDE.Text = value; }
            get { return this.avgDE.Text; }
        }//end: AvgDeltaE

        public string AvgL {
            // Each L, a or b setter repaints the swatch, but the color only changes once all three
            // texts parse, so setting them one after another updates it on the last one; the C and
            // h setters skip this because the swatch is built from Lab only.
            set { this.avgL.Text = value; this.refreshSwatches(); }
            get { return this.avgL.Text; }
        }//end: AvgL

        public string AvgA {
            set { this.avgA.Text = value; this.refreshSwatches(); }
            get { return this.avgA.Text; }
        }//end: AvgA

        public string AvgB {
            set { this.avgB.Text = value; this.refreshSwatches(); }
            get { return this.avgB.Text; }
        }//end: AvgB

        public string AvgC {
            set { this.avgC.Text = value; }
            get { return this.avgC.Text; }
        }//end: AvgC

        public string AvgH {
            set { this.avgH.Text = value; }
            get { return this.avgH.Text; }
        }//end: AvgH

        public string LastDE {
            set { this.lastDE.Text = value; }
            get { return this.lastDE.Text; }
        }//end: LastDE

        public string LastL {
            set { this.lastL.Text = value; this.refreshSwatches(); }
            get { return this.lastL.Text; }
        }//end: LastL

        public string LastA {
            set { this.lastA.Text = value; this.refreshSwatches(); }
            get { return this.lastA.Text; }
        }//end: LastA

        public string LastB {
            set { this.lastB.Text = value; this.refreshSwatches(); }
            get { return this.lastB.Text; }
        }//end: LastB

        public string LastC {
            set { this.lastC.Text = value; }
            get { return this.lastC.Text; }
        }//end: LastC

        public string LastH {
            set { this.lastH.Text = value; }
            get { return this.lastH.Text; }
        }//end: LastH

        public Image LastDeltaEStatusIcon {
            set { this.lastDE.Image = value; }
            get { return this.lastDE.Image; }
        }//end: LastDeltaEStatusIcon

        public Image DeltaEStatusIcon {
            set { this.avgDE.Image = value; }
            get { return this.avgDE.Image; }
        }//end: DeltaEStatusIcon

        public SpotDeltaLabGraph Graph {
            get { return this.spotDeltaLabGraph1; }
        }

        private void magGlassButton_Click(object sender, EventArgs e) {
            //to be handled by whoever holds this control, so just fire the event up
            if (this.DetailsButtonClick != null) {
                this.DetailsButtonClick(this, new EventArgs());
            }
        }

        private void deltaLabGraph_DoubleClick(object sender, EventArgs e) {
            //to be handled by whoever holds this control, so just fire the event up
            if (this.DetailsButtonClick != null) {
                this.DetailsButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// Highlighting tints the panel, graph and ellipse graph pale yellow and flips the tooltip
        /// text; the graph is then reloaded with the given count before its ellipse is told the new
        /// highlight state.
        /// </summary>
        public void SetHilited(bool hilite, int jobStdCount) {
            this.m_jobStdCount = jobStdCount;
            m_isHilited = hilite;
            if (m_isHilited) {
                Color hiliteColor = Color.FromArgb(253, 244, 191);
                this.panel1.BackColor = hiliteColor;
                this.spotDeltaLabGraph1.BackColor = hiliteColor;
                this.spotDeltaLabGraph1.SpotEllipseGraph.BackColor = hiliteColor;
                this.toolTip1.SetToolTip(this.forceSelectButton, "Deselect");
            } else {
                this.panel1.BackColor = Color.White;
                spotDeltaLabGraph1.BackColor = Color.White;
                spotDeltaLabGraph1.SpotEllipseGraph.BackColor = Color.White;
                this.toolTip1.SetToolTip(this.forceSelectButton, "Force selection");
            }

            spotDeltaLabGraph1.ReloadData(jobStdCount, false);
            spotDeltaLabGraph1.SpotEllipseGraph.IsHilited = m_isHilited;
        }

        /// <summary>
        /// With hide true, panels are hidden only in report view; with hide false, the panel for
        /// the current average or last mode is shown again with the Lab or LCh labels. Unlike
        /// refreshAvgLastMeasurementPanels, this neither checks no-data, nor repositions the panel,
        /// nor repaints the swatch.
        /// </summary>
        internal void HideLabels(bool hide = false) {
            if (hide) {
                if (this.m_viewType == ViewType.Report) {
                    this.avgMeasurementPanel.Hide();
                    this.lastMeasurementPanel.Hide();
                }
            } else {
                if (this.ShowAverageMeasurement) {
                    this.avgMeasurementPanel.Show();
                    this.lastMeasurementPanel.Hide();
                    this.avgA.Visible = !this.m_showLCH;
                    this.avgB.Visible = !this.m_showLCH;
                    this.avgC.Visible = this.m_showLCH;
                    this.avgH.Visible = this.m_showLCH;
                    this.avgLabLabel.Text = this.m_showLCH ? Strings.MasterLocalizationList.AvgLCH : Strings.MasterLocalizationList.AvgLab;
                } else {
                    this.avgMeasurementPanel.Hide();
                    this.lastMeasurementPanel.Show();
                    this.lastA.Visible = !this.m_showLCH;
                    this.lastB.Visible = !this.m_showLCH;
                    this.lastC.Visible = this.m_showLCH;
                    this.lastH.Visible = this.m_showLCH;
                    this.lastLabLabel.Text = this.m_showLCH ? Strings.MasterLocalizationList.LastLCH : Strings.MasterLocalizationList.LastLab;
                }
            }
        }

        private void forceSelectButton_Click(object sender, EventArgs e) {
            // Toggles using the stored count, so the graph reloads with whatever count was last
            // supplied.
            this.SetHilited(!this.IsHilited, this.m_jobStdCount);
            if (this.HiliteSelectionChanged != null) {
                this.HiliteSelectionChanged(this, new EventArgs());
            }
        }//end: forceSelectButton_Click

        /// <summary>
        /// Shared by the ShowAverageMeasurement, ShowLCH and HasNoData setters; no-data takes
        /// priority over the average/last choice, which takes priority over Lab/LCh.
        /// </summary>
        private void refreshAvgLastMeasurementPanels() {
            if (m_hasNoData) {
                this.avgMeasurementPanel.Hide();
                this.lastMeasurementPanel.Hide();
            }
            else if (m_showAvgMeasurement) {
                // Centers the panel on the midpoint between the graph's left edge and its light
                // bar offset, using integer division: graph Left 0, offset 200 and panel width 120
                // give (0 + 200) / 2 - 60 = 40.
                this.avgMeasurementPanel.Left = (this.spotDeltaLabGraph1.Left + this.spotDeltaLabGraph1.LightBarLeftOffset) / 2 - this.avgMeasurementPanel.Width / 2;
                this.avgMeasurementPanel.Show();
                this.lastMeasurementPanel.Hide();
                if (m_showLCH) {
                    this.avgL.Show();
                    this.avgC.Show();
                    this.avgH.Show();
                    this.avgA.Hide();
                    this.avgB.Hide();
                    this.avgLabLabel.Text = Strings.MasterLocalizationList.AvgLCH;
                }
                else {
                    this.avgL.Show();
                    this.avgA.Show();
                    this.avgB.Show();
                    this.avgC.Hide();
                    this.avgH.Hide();
                    this.avgLabLabel.Text = Strings.MasterLocalizationList.AvgLab;
                }
            }
            else {
                this.avgMeasurementPanel.Hide();
                this.lastMeasurementPanel.Left = (this.spotDeltaLabGraph1.Left + this.spotDeltaLabGraph1.LightBarLeftOffset) / 2 - this.lastMeasurementPanel.Width / 2;
                this.lastMeasurementPanel.Show();
                if (this.m_showLCH) {
                    this.lastL.Show();
                    this.lastC.Show();
                    this.lastH.Show();
                    this.lastA.Hide();
                    this.lastB.Hide();
                    this.lastLabLabel.Text = Strings.MasterLocalizationList.LastLCH;
                }
                else {
                    this.lastL.Show();
                    this.lastA.Show();
                    this.lastB.Show();
                    this.lastC.Hide();
                    this.lastH.Hide();
                    this.lastLabLabel.Text = Strings.MasterLocalizationList.LastLab;
                }
            }

            // A mode change alters which labels feed the swatch, so it is recomputed here.
            this.refreshSwatches();
        }

        private void refreshSwatches() {
            if (m_hasNoData) {
                // In no-data mode the measured half takes the panel background so it blends in,
                // whether white or highlighted at that moment.
                this.splitMeasRefPanel1.MeaColor = this.panel1.BackColor;
            } else if (this.m_showAvgMeasurement) {
                double avgL, avgA, avgB;
                // Parsing uses the current culture; if any of the three texts is empty or not a
                // number, as right after init, MeaColor keeps its previous value.
                if (double.TryParse(this.AvgL, out avgL) &&
                    double.TryParse(this.AvgA, out avgA) &&
                    double.TryParse(this.AvgB, out avgB)) {
                    // The returned array is read as red, green and blue at indexes 0, 1 and 2.
                    byte[] rgb = ColorLib.LabToRGB(avgL, avgA, avgB);
                    this.splitMeasRefPanel1.MeaColor = Color.FromArgb(rgb[0], rgb[1], rgb[2]);
                }
            } else {
                double avgL, avgA, avgB;
                if (double.TryParse(this.LastL, out avgL) &&
                    double.TryParse(this.LastA, out avgA) &&
                    double.TryParse(this.LastB, out avgB)) {
                    byte[] rgb = ColorLib.LabToRGB(avgL, avgA, avgB);
                    this.splitMeasRefPanel1.MeaColor = Color.FromArgb(rgb[0], rgb[1], rgb[2]);
                }
            }
        }
    }
}
