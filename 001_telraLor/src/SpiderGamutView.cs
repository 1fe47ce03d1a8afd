/*
 * Builds a user control that shows how measured solid, tint and overprint patches of a job deviate
 * from their standards, either for one scan or averaged over the production scans. It uses three
 * views side by side: a spider graph of a/b points, a color wheel with reference and measured
 * gamut polygons, and a grid of per-patch deltas. LoadFromJob is the entry point. It stores the
 * press side, then runs a spider loader and loadLabGraphWithGamut, which gets parallel reference,
 * measured, ΔE and spot arrays from a finder and passes them to loadTable and the wheel. Every
 * loader filters patches through the stored m_pressSide, so that field must be set before they
 * run. The Test methods repeat the loaders and format their Lab values as tab-separated text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// This generic user control displays a spider graph, data grid, 
    /// and gamut color wheel showing deviations from aim for color patches
    /// in a job.
    /// </summary>
    public class SpiderGamutView : UserControl
    {
        #region private members
        /// <summary>
        /// Hosted inside gamutPanel; its size and position change on resize and on zoom clicks, and
        /// it receives the reference gamut in black and the measured gamut in white.
        /// </summary>
        private Zalterix.GUI.ColorWheel colorWheel1;
        private Label titleLabel;
        private Label label1;
        private Label label2;
        private Panel panel2;
        private Panel panel1;
        private Panel gamutPanel;
        private DataGridView dataGridView1;
        private Panel keyPanel;
        /// <summary>
        /// Holds one curve per solid, with its tints, and one per overprint; curve slots are
        /// numbered solids first, then overprints.
        /// </summary>
        private SpiderGraph spiderGraph1;
        /// <summary>
        /// Shown in place of the three views by ClearData and hidden again by LoadFromJob.
        /// </summary>
        private Label noDataLabel;
        /// <summary>
        /// Grid column positions follow the order in which InitializeComponent adds these columns,
        /// not the digits in their names: Column7 is index 0, the swatch, and Column6 is index 7.
        /// </summary>
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column6;       
        #endregion

        #region columns
        /// <summary>
        /// Column indices used by updateColumnVisibility; they must match the AddRange order in
        /// InitializeComponent, and loadTable fills its row array at the same positions.
        /// </summary>
        const  int SWATCH_COLUMN = 0;
        const int DL_COLUMN = 1;
        const int DC_COLUMN = 2;
        const int Dh_COLUMN = 3;
        const int DH_COLUMN = 4;
        const int DA_COLUMN = 5;
        const int DB_COLUMN = 6;
        const int DE_COLUMN = 7;
        #endregion

        #region private members
        /// <summary>
        /// Dashboard and Report views hide the title and place the spider graph at the top edge;
        /// Dashboard also turns off the wheel axis labels. Only the viewType constructor changes
        /// this.
        /// </summary>
        ViewType m_viewType = ViewType.Normal;
        // show values as Lab by default
        private bool m_InLab = true;
        /// <summary>
        /// Press side read by every loader through FindValidPatchesForSides to pick which patches
        /// count. LoadFromJob stores it before loading, so a loader called on its own uses the side
        /// stored last, which starts as Both.
        /// </summary>
        private PressSideType m_pressSide = PressSideType.Both;
        #endregion

        #region constructors
        /// <summary>
        /// Builds the controls and handlers but neither lays them out nor subscribes to Resize, so
        /// the view type stays Normal and the children keep the positions InitializeComponent gave
        /// them.
        /// </summary>
        public SpiderGamutView()
        {
            init();
        }

        /// <summary>
        /// Keeps the wheel and grid backgrounds in step with the control's BackColor; copying it to
        /// SelectionBackColor as well makes a selected cell look the same as an unselected one.
        /// </summary>
        private void SpiderGamutView_BackColorChanged(object sender, EventArgs e)
        {
            colorWheel1.BackColor = BackColor;
            dataGridView1.BackgroundColor = this.BackColor;
            dataGridView1.DefaultCellStyle.BackColor = this.BackColor;
            dataGridView1.DefaultCellStyle.SelectionBackColor = this.BackColor;
            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = this.BackColor;
        }

        /// <summary>
        /// Builds the control for a given view type and copies the current BackColor to the child
        /// views by hand. It then lays the children out once and follows later resizes.
        /// </summary>
        public SpiderGamutView(ViewType viewType)
        {
            init();

            m_viewType = viewType;
            colorWheel1.BackColor = BackColor;
            dataGridView1.BackgroundColor = this.BackColor;
            dataGridView1.DefaultCellStyle.BackColor = this.BackColor;
            dataGridView1.DefaultCellStyle.SelectionBackColor = this.BackColor;
            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = this.BackColor;
            // Without a title, the resize layout starts the spider graph at y = 0 for these two
            // views.
            if (viewType == ViewType.Dashboard || viewType == ViewType.Report)
                titleLabel.Hide();

            if (viewType == ViewType.Dashboard)
                colorWheel1.ShowAxisLabels = false;
            // The first layout runs before the Resize subscription so the children fit the current
            // size; its size comparison is made against the spider graph's designer size.
            SpiderGamutView_Resize(this, new EventArgs());
            
            this.Resize += SpiderGamutView_Resize;
        }
        /// <summary>
        /// Lays the control out in three columns from left to right: the spider graph, the gamut
        /// panel with the key under it, and the grid, which keeps its own width. The spider gets
        /// half of the width the grid leaves and the gamut panel gets the rest. For example, Width
        /// 1000 with a 400-pixel grid gives a 300-pixel spider at x 0, a 300-pixel gamut panel at x
        /// 300 and the grid at x 600.
        /// </summary>
        private void SpiderGamutView_Resize(object sender, EventArgs e)
        {
            // Size before this layout, compared below to decide whether the background image has
            // to be rebuilt.
            Size oldSize = spiderGraph1.Size;

            if (m_viewType == ViewType.Dashboard || m_viewType == ViewType.Report)
            {
                spiderGraph1.Location = new Point(0, 0);
                spiderGraph1.Size = new Size((Width - dataGridView1.Width) / 2, Height);
                // The smaller font and seven Y labels are applied again on every resize of these
                // views.
                spiderGraph1.Font = new Font("Segoe UI", 8.0f);
                spiderGraph1.LabelCountY = 7;
            }
            else
            {
                spiderGraph1.Location = new Point(0, titleLabel.Bottom);
                // In Normal view the graph starts under the title and loses the title's height, so
                // it fills the rest of the control.
                spiderGraph1.Size = new Size((Width - dataGridView1.Width) / 2, Height-titleLabel.Bottom);
            }
            
            int diffW = Math.Abs(spiderGraph1.Width - oldSize.Width);
            int diffH = Math.Abs(spiderGraph1.Height - oldSize.Height);
            // Relative change in percent; for example, a width going from 200 to 240 gives 40 ×
            // 100 / 200 = 20 %. These are double divisions, so a zero old size yields infinity, or
            // NaN when nothing changed, rather than an exception.
            double percentWDiff = (100.0 * diffW) / (double)oldSize.Width;
            double percentHDiff = (100.0 * diffH) /(double)oldSize.Height;

            // The background is rebuilt only when either side changed by more than 15 %; smaller
            // changes reuse the existing image, which the Zoom layout set in init scales to the
            // new bounds.
            if (percentWDiff > 15.0 || percentHDiff > 15.0)
            {
                if (spiderGraph1.BackgroundImage != null)
                {
                    // The old image is disposed before it is replaced so its resources are
                    // released; if ImageForSpiderGraph returns null, the graph is left with no
                    // background.
                    spiderGraph1.BackgroundImage.Dispose();
                    spiderGraph1.BackgroundImage = null;
                }

                Image bgImg = spiderGraph1.ImageForSpiderGraph();
                if (bgImg != null)
                    spiderGraph1.BackgroundImage = bgImg;
            }

            gamutPanel.Location = new Point(spiderGraph1.Right, 0);
            // The gamut panel takes the leftover width and is shortened by the key panel's height
            // to leave room for the key under it.
            gamutPanel.Size = new Size(Width - spiderGraph1.Width - dataGridView1.Width, Height - keyPanel.Height);
            // The wheel is sized to fill the panel; its location is not changed here.
            colorWheel1.Size = gamutPanel.Size;

            // Centers the key under the gamut panel, but never places it left of the panel's left
            // edge when the key is wider than the panel.
            keyPanel.Location = new Point(Math.Max(gamutPanel.Left, (gamutPanel.Left + gamutPanel.Right) / 2 - keyPanel.Width / 2), gamutPanel.Bottom);
            dataGridView1.Location = new Point(gamutPanel.Right, gamutPanel.Top);
            // The grid runs from its left edge to the control's right edge and over the full
            // height, because the gamut panel's top is 0.
            dataGridView1.Size = new Size(this.Width - dataGridView1.Left, Height - gamutPanel.Top);
        }
        /// <summary>
        /// Setup shared by both constructors: builds the designer controls, then replaces the grid
        /// fonts and wires the BackColor and wheel click handlers.
        /// </summary>
        private void init()
        {
            InitializeComponent();

            // The header style reuses the same Font object, so headers and cells always match.
            dataGridView1.DefaultCellStyle.Font = new Font("Segoe UI", 10.0f);
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = dataGridView1.DefaultCellStyle.Font;

            // This handler is attached after InitializeComponent has set the designer BackColor,
            // so it did not see that first change; the viewType constructor copies the color
            // itself.
            this.BackColorChanged += SpiderGamutView_BackColorChanged;            
            // The designer turns off the wheel's own click handling, and this handler supplies the
            // zoom toggle instead.
            colorWheel1.MouseClick += new MouseEventHandler(colorWheel1_MouseClick);

            // Zoom layout keeps an image built for an earlier size stretched to the current bounds
            // until the resize threshold causes a rebuild.
            spiderGraph1.BackgroundImageLayout = ImageLayout.Zoom;

        }
        #endregion


        #region private methods

        /// <summary>
        /// Toggles the wheel between filling the gamut panel and a doubled size placed so that the
        /// clicked point lands in the center of the panel. For example, with a 300×300 panel, the
        /// wheel at 0,0 and a click at 200,150, the X offset is 2 × (150 − 200) = −100 and the Y
        /// offset is 0. The wheel becomes 600×600 at (−150 − 100, −150) = (−250, −150), so the
        /// clicked point, now at 400,300 inside the wheel, shows at 150,150 in the panel.
        /// </summary>
        private void colorWheel1_MouseClick(object sender, MouseEventArgs e)
        {
            // The same factor scales both the wheel size and the click offset; changing only one
            // would move the clicked point away from the center.
            int ZOOM_FACTOR = 2;
            // toggle between non-zoomed and zoomed for the colorwheel

            if (colorWheel1.IsPointInWheel(e.Location))
            { 

                // Zooming out always puts the wheel back at the panel origin at panel size,
                // wherever the click was.
                if (colorWheel1.IsZoomedIn == true)
                {
                    colorWheel1.Location = new Point(0, 0);
                    colorWheel1.Size = new Size(gamutPanel.Size.Width, gamutPanel.Size.Height);
                }
                else 
                {
                    // calculate distance from the center where click occurred
                    //center of the wheel
                    Point centerWheelPoint = new Point((colorWheel1.Left + colorWheel1.Right) / 2, (colorWheel1.Top + colorWheel1.Bottom) / 2);
                    //point clicked
                    Point zoomedWheelPoint = new Point(colorWheel1.Left + e.X, colorWheel1.Top + e.Y);
                    // distance from center to where click occurred
                    int clickDistX = ZOOM_FACTOR*(centerWheelPoint.X - zoomedWheelPoint.X);
                    // Offsets are scaled by the zoom factor because everything on the wheel
                    // doubles in size, so the distance from the center to the clicked point
                    // doubles too.
                    int clickDistY = ZOOM_FACTOR*(centerWheelPoint.Y - zoomedWheelPoint.Y);

                    // Move from click
                    colorWheel1.Size = new Size(ZOOM_FACTOR * gamutPanel.Size.Width, ZOOM_FACTOR * gamutPanel.Size.Height);
                    // Centers the enlarged wheel in the panel, then shifts it by the scaled
                    // offset; a click right of center gives a negative X shift, moving the wheel
                    // left so that the spot comes to the middle.
                    colorWheel1.Location = new Point((gamutPanel.Width - colorWheel1.Width) / 2 + clickDistX, (gamutPanel.Height - colorWheel1.Height) / 2 + clickDistY);
                }
                // The flag is flipped after resizing and decides the branch on the next click;
                // Refresh repaints the wheel at the new scale.
                colorWheel1.IsZoomedIn = !colorWheel1.IsZoomedIn;
                colorWheel1.Refresh();
            }
        }

        /// <summary>
        /// Empties the wheel polygons and swaps the three views and the key for the no-data label;
        /// spider curves and grid rows are left as they are and only hidden.
        /// </summary>
        public void ClearData()
        {
            colorWheel1.clearPolygons();
            spiderGraph1.Hide();
            colorWheel1.Hide();
            dataGridView1.Hide();
            keyPanel.Hide();
            noDataLabel.Show();
        }

        /// <summary>
        /// Sets the title icon and leading padding for the press side. Each branch trims the text
        /// first, so repeated calls replace the earlier spaces instead of adding to them; eight
        /// spaces are used with the two-icon image and four with a single icon.
        /// </summary>
        private void setPressSide(Job job, PressSideType pressSide)
        {
            switch (pressSide)
            {
                case PressSideType.Both:
                    if (job.IsVisionJob)
                    {
                        // For vision jobs the markup stored in the job decides which side the gear
                        // is on; when it loads as null, the user setting is used instead.
                        Zalterix.Vision.Data.MarkupFile markupFile = Zalterix.Vision.Data.MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                        bool gearOnRight = (markupFile == null
                            ? Properties.Settings.UserSettings.GearIsOnRight
                            : markupFile.GearSideRight);

                        titleLabel.Image = gearOnRight
                            ? Properties.Resources.person_gear_32x16
                            : Properties.Resources.gear_person_32x16;
                        titleLabel.Text = "        " + titleLabel.Text.Trim();
                    }
                    else
                    {
                        // Non-vision jobs shown for both sides get no icon and no padding.
                        titleLabel.Image = null;
                        titleLabel.Text = titleLabel.Text.Trim();
                    }
                    break;
                case PressSideType.Operator:
                    titleLabel.Image = Properties.Resources.person_16x16;
                    titleLabel.Text = "    " + titleLabel.Text.Trim(); // adds space for the image
                    break;
                case PressSideType.Gear:
                    titleLabel.Image = Properties.Resources.gear_16x16;
                    titleLabel.Text = "    " + titleLabel.Text.Trim();
                    break;
            }

        }

        /// <summary>
        /// An index outside 0 to ScanCount − 1 clears the view and returns; this includes any index
        /// when the job has no scans. The job must not be null, because ScanCount is read first.
        /// The index must be in range even when averaging production scans, although the averaging
        /// finders do not use it.
        /// </summary>
        public void LoadFromJob(Job job, int scanIndex, PressSideType pressSide, bool averageProdScans = false)
        {
            if (scanIndex < 0 || scanIndex >= job.ScanCount)
            {
                ClearData();
                // Column visibility is applied even on the empty path, so the grid matches ShowLCH
                // when it is shown again.
                updateColumnVisibility();
                return;
            }

            // The side is stored before any loader runs, because each loader reads m_pressSide to
            // choose its patches.
            m_pressSide = pressSide;
            setPressSide(job, pressSide);

            // Load the spider graph with solids
            if (averageProdScans)
            {
                // In the averaged path both the spider and the gamut use means over all production
                // scans.
                loadSpiderGraphFromAvgProdScans(job);
                loadLabGraphWithGamut(job, scanIndex, averageProdScans);
            }
            else
            {
                loadSpiderGraph(job, scanIndex);
                loadLabGraphWithGamut(job, scanIndex);
            }

            // The views are shown only after loading, so the no-data label gives way to fully
            // filled controls.
            spiderGraph1.Show();
            colorWheel1.Show();
            dataGridView1.Show();
            keyPanel.Show();
            noDataLabel.Hide();
            updateColumnVisibility();
        }

        /// <summary>
        /// Fills the spider graph with the mean a/b of each solid, its tints and each overprint,
        /// taken over every production scan in which the patch is found on the allowed press side.
        /// A standard measured in no scan is skipped and its curve slot is not set here. A tint
        /// with no measurement is left out of its solid's curve.
        /// </summary>
        private void loadSpiderGraphFromAvgProdScans(Job job)
        {
            if (job == null)
                return;

            // An empty list leaves every count at zero, so every standard is skipped.
            int[] scanIndexList = job.GetProductionScanIndexes();

            List<Lab> labs = new List<Lab>();

            ColorObject[] solidStds = job.FindSolidStandards();
            ColorObject[] overprintStds = job.FindOverprintStandards();
            // Solids take slots 0 to the solid count − 1, and overprints take the slots after
            // them.
            spiderGraph1.CurveCount = solidStds.Length + overprintStds.Length;

            // findValidPatchesForSides

            List<int> patchIndexList = JobUtils2.FindValidPatchesForSides(job, m_pressSide);

            // The sums are reset for each standard below.
            double sumAvgL = 0,
                sumAvgA = 0,
                sumAvgB = 0,
                sumAvgTintL = 0,
                sumAvgTintA = 0,
                sumAvgTintB = 0,
                sumOPAvgL = 0,
                sumOPAvgA = 0,
                sumOPAvgB = 0;
            double avgL, avgA, avgB, avgTintL, avgTintA, avgTintB, OPavgL, OPavgA, OPavgB;
            int count = 0;
            int countTint = 0;
            int countOP = 0;

            // Overwritten by each GetLab call; the starting array is never read.
            double[] Lab = new double[3];

            for (int i = 0; i < solidStds.Length; i++)
            {
                count = 0;
                sumAvgL = 0;
                sumAvgA = 0;
                sumAvgB = 0;

                // Averages over the scans; for example, L values 50.0 and 52.0 from two scans,
                // with a third scan missing the patch, give count 2 and avgL 51.0.
                foreach (int scanIndex in scanIndexList)
                {
                    ColorObject colorObj = job.FindMeasuredColorForStandard(solidStds[i], scanIndex, patchIndexList);
                    if (colorObj == null)
                        continue;

                    // Get the 3D vector data
                    Lab = colorObj.GetLab();

                    // Stuff it into the arrays
                    sumAvgL += Lab[0];
                    sumAvgA += Lab[1];
                    sumAvgB += Lab[2];

                    count++;

                }

                // No scan had this solid, so neither it nor any of its tints is drawn.
                if (count == 0)
                    continue;

                avgL = sumAvgL / count;
                avgA = sumAvgA / count;
                avgB = sumAvgB / count;
                labs.Add(new Lab(avgL, avgA, avgB));

                // get tint patches from color obejct
                // Load the spider graph with the tint colors
                ColorObject[] tintColorList = job.FindTintColors(solidStds[i]);
                // Each tint of this solid is averaged the same way and appended after the solid's
                // point, in the same curve.
                for (int j = 0; j < tintColorList.Length; j++)
                {
                    countTint = 0;
                    sumAvgTintL = 0;
                    sumAvgTintA = 0;
                    sumAvgTintB = 0;

                    foreach (int scanIndex in scanIndexList)
                    {
                        ColorObject colorObj = job.FindMeasuredColorForStandard(tintColorList[j], scanIndex, patchIndexList);
                        if (colorObj == null)
                            continue;

                        // Get the 3D vector data
                        Lab = colorObj.GetLab();

                        // Stuff it into the arrays
                        sumAvgTintL += Lab[0];
                        sumAvgTintA += Lab[1];
                        sumAvgTintB += Lab[2];
                        countTint++;
                    }

                    if (countTint == 0)
                        continue;

                    avgTintL = sumAvgTintL / countTint;
                    avgTintA = sumAvgTintA / countTint;
                    avgTintB = sumAvgTintB / countTint;
                    labs.Add(new Lab(avgTintL, avgTintA, avgTintB));
                }

                // set values on spider
                PointF[] pts = new PointF[labs.Count + 1];
                // Every curve includes the a/b origin as an extra point; for example, a solid with
                // two measured tints yields four points.
                pts[0].X = 0.0f;
                pts[0].Y = 0.0f;

                // Only a and b go into the curve; L is averaged but not plotted.
                for (int j = 0; j < labs.Count; j++)
                {
                    pts[1 + j].X = (float)labs[j].a;
                    pts[1 + j].Y = (float)labs[j].b;
                }

                // Sort the Alab points in order of increasing A (left to right)
                Array.Sort(pts, JobUtils.SortPointsByX);
                // Solid i goes to slot i in the standard's own color.
                spiderGraph1.SetCurve(i, pts, solidStds[i].GetColor());

                // labs is reused for the next curve, so it has to be emptied after each one.
                labs.Clear();
            }

            // Load the spider graph with the overprint colors
            for (int i = 0; i < overprintStds.Length; i++)
            {
                // Overprints have no tints, so each curve is the origin plus one averaged point.
                countOP = 0;
                sumOPAvgL = 0;
                sumOPAvgA = 0;
                sumOPAvgB = 0;

                foreach (int scanIndex in scanIndexList)
                {
                    ColorObject colorObj = job.FindMeasuredColorForStandard(overprintStds[i], scanIndex, patchIndexList);
                    if (colorObj == null)
                        continue;

                    // Get the 3D vector data
                    Lab = colorObj.GetLab();

                    // Stuff it into the arrays
                    sumOPAvgL += Lab[0];
                    sumOPAvgA += Lab[1];
                    sumOPAvgB += Lab[2];
                    countOP++;


                }

                if (countOP == 0)
                    continue;

                OPavgL = sumOPAvgL / countOP;
                OPavgA = sumOPAvgA / countOP;
                OPavgB = sumOPAvgB / countOP;
                labs.Add(new Lab(OPavgL, OPavgA, OPavgB));

                // set values on spider
                PointF[] pts = new PointF[labs.Count + 1];
                pts[0].X = 0.0f;
                pts[0].Y = 0.0f;

                for (int j = 0; j < labs.Count; j++)
                {
                    pts[1 + j].X = (float)labs[j].a;
                    pts[1 + j].Y = (float)labs[j].b;
                }

                // Sort the Alab points in order of increasing A (left to right)
                Array.Sort(pts, JobUtils.SortPointsByX);
                // Overprint slots come after all the solid slots.
                spiderGraph1.SetCurve(solidStds.Length + i, pts, overprintStds[i].GetColor());

                labs.Clear(); // Needed to clear after the last channel
            }

            // Add the image
            if (spiderGraph1.BackgroundImage != null)
            {
                // The previous background is disposed before one is generated for the new curves;
                // when no new image comes back, the graph keeps no background and is not refreshed
                // here.
                spiderGraph1.BackgroundImage.Dispose();
                spiderGraph1.BackgroundImage = null;
            }
            Image bgImg = spiderGraph1.ImageForSpiderGraph();
            if (bgImg != null)
            {
                spiderGraph1.BackgroundImage = bgImg;
                spiderGraph1.Refresh();
            }

        }

        /// <summary>
        /// Added to make scans spiders match proof load version   
        /// </summary>
        /// <param name="job"></param>
        /// <param name="scanIndex"></param>
        private void loadSpiderGraph(Job job, int scanIndex)
        {
            // Single-scan form of the spider load: each solid, tint and overprint uses only its
            // measurement in the given scan. A null job or an index out of range returns without
            // touching the graph.
            if (job == null)
                return;

            if (scanIndex < 0 || scanIndex >= job.ScanCount)
                return;

            List<Lab> labs = new List<Lab>();

            ColorObject[] solidStds = job.FindSolidStandards();
            ColorObject[] overprintStds = job.FindOverprintStandards();
            spiderGraph1.CurveCount = solidStds.Length + overprintStds.Length;

            List<int> patchIndexList= JobUtils2.FindValidPatchesForSides(job, m_pressSide);

            double[] Lab;
            ColorObject colorObj;

            for (int i = 0; i < solidStds.Length; i++)
            {
                // A solid not found in this scan is skipped together with its tints, even when the
                // tints were measured.
                colorObj = job.FindMeasuredColorForStandard(solidStds[i], scanIndex, patchIndexList);
                if (colorObj == null)
                    continue;

                // Get the 3D vector data
                Lab = colorObj.GetLab();

                // Stuff it into the arrays
                labs.Add(new Lab(Lab[0], Lab[1], Lab[2]));

                // Tints missing from this scan are dropped, so a curve can have a different length
                // from one scan to the next.
                ColorObject [] tintColorList= job.FindTintColors(solidStds[i]);

                for (int j = 0; j < tintColorList.Length; j++)
                {
                    colorObj = job.FindMeasuredColorForStandard(tintColorList[j], scanIndex, patchIndexList);
                    if (colorObj == null)
                        continue;

                    Lab = colorObj.GetLab();

                    labs.Add(new Lab(Lab[0], Lab[1], Lab[2]));
                }

                // Added to make scans spider graphs match proofs
                PointF [] ptsLab = new PointF[labs.Count + 1];
                // The origin comes first, then the a/b of the solid and of its measured tints.
                ptsLab[0].X = 0.0f;
                ptsLab[0].Y = 0.0f;

                for (int j = 0; j < labs.Count; j++)
                {
                    ptsLab[1 + j].X = (float)labs[j].a;
                    ptsLab[1 + j].Y = (float)labs[j].b;
                }

                // Sort the Alab points in order of increasing A (left to right)
                Array.Sort(ptsLab, JobUtils.SortPointsByX);
                spiderGraph1.SetCurve(i, ptsLab, solidStds[i].GetColor());

                labs.Clear();
            }

            // Load the spider graph with the overprint colors
            for (int i = 0; i < overprintStds.Length; i++)
            {
                // An overprint curve is the origin plus the single measured a/b point.
                colorObj = job.FindMeasuredColorForStandard(overprintStds[i], scanIndex, patchIndexList);
                if (colorObj == null)
                    continue;

                // Get the 3D vector data
                Lab = colorObj.GetLab();

                // Stuff it into the arrays
                labs.Add(new Lab(Lab[0], Lab[1], Lab[2]));

                // Added to make scans spider graphs match proofs
                PointF[] ptsLab = new PointF[labs.Count + 1];
                ptsLab[0].X = 0.0f;
                ptsLab[0].Y = 0.0f;

                for (int j = 0; j < labs.Count; j++)
                {
                    ptsLab[1 + j].X = (float)labs[j].a;
                    ptsLab[1 + j].Y = (float)labs[j].b;
                }

                // Sort the Alab points in order of increasing A (left to right)
                Array.Sort(ptsLab, JobUtils.SortPointsByX);
                spiderGraph1.SetCurve(solidStds.Length + i, ptsLab, overprintStds[i].GetColor());

                // Added to match proofs
                labs.Clear();
            }

            // Add the image
            if (spiderGraph1.BackgroundImage != null)
            {
                spiderGraph1.BackgroundImage.Dispose();
                spiderGraph1.BackgroundImage = null;
            }
            // The background is rebuilt as in the averaged loader, after all curves are set.
            Image bgImg = spiderGraph1.ImageForSpiderGraph();
            if (bgImg != null)
            {
                spiderGraph1.BackgroundImage = bgImg;
                spiderGraph1.Refresh();
            }
        }

        /// <summary>
        /// Gets four index-aligned arrays (reference Lab, measured Lab, ΔE and spot flag) from the
        /// single-scan or production-average finder, writes them to the grid and draws both gamuts
        /// on the wheel. The ΔE in each row comes from these arrays; each finder picks the spot or
        /// process formula for every standard.
        /// </summary>
        private void loadLabGraphWithGamut(Job job, int scanIndex, bool averageProdScans = false)
        {
            // Get the Lab values list
            Lab[] refLabs, meaLab;
            double[] meaDEs;
            bool[] isSpot;

            if (averageProdScans)
                findGamutLabValuesAvgProd(job, out refLabs, out meaLab, out meaDEs, out isSpot);
            else
                findGamutLabValues(job, scanIndex, out refLabs, out meaLab, out meaDEs, out isSpot);
            

            // Load the data grids
            loadTable(refLabs, meaLab, meaDEs, isSpot, job.GetProcessDeltaEFormula(), job.GetProcessDeltaEFormulaLCHFactors(),job.GetSpotDeltaEFormula(), job.GetSpotDeltaEFormulaLCHFactors());
            // Update the lab wheel
            colorWheel1.clearPolygons();
            // The reference gamut is drawn in black and the measured one in white, matching the
            // black and white dot images in the key panel.
            colorWheel1.addGamut(refLabs, Color.Black);
            colorWheel1.addGamut(meaLab, Color.White);
            colorWheel1.Refresh();
        }

        /// <summary>
        /// For one scan, collects the reference Lab, measured Lab, ΔE and spot flag of each solid
        /// and overprint found on the allowed press side, with solids first and all four outputs
        /// index-aligned. The outputs start as empty arrays, so a null job or a bad index returns
        /// empty arrays rather than null.
        /// </summary>
        private void findGamutLabValues(Job job, int scanIndex, out Lab[] refLabs, out Lab[] meaLabs, out double[] meaDEs, out bool[] isSpot)
        {
            refLabs = new Lab[0];
            meaLabs = new Lab[0];
            isSpot = new bool[0];
            meaDEs = new double[0];


            if (job == null)
                return;

            if (scanIndex < 0 || scanIndex >= job.ScanCount)
                return;

            // findValidPatchesForSides
            List<int> patchIndices = JobUtils2.FindValidPatchesForSides(job, m_pressSide);

            ArrayList refList = new ArrayList();
            ArrayList meaList = new ArrayList();
            List<bool> isSpotList = new List<bool>();
            List<double> deltaEs = new List<double>();

            // Find target gamut values

            ColorObject[] solidStds = job.FindSolidStandards();

            for (int i = 0; i < solidStds.Length; i++)
            {
                // Spot and process colors can use different ΔE formulas and LCh weighting factors,
                // both taken from the job.
                DeltaEFormulaType formula = solidStds[i].IsSpot() ? job.GetSpotDeltaEFormula() : job.GetProcessDeltaEFormula();

                double[] factors = solidStds[i].IsSpot() ?
                    job.GetSpotDeltaEFormulaLCHFactors() : job.GetProcessDeltaEFormulaLCHFactors();

                ColorObject measObj = job.FindMeasuredColorForStandard(solidStds[i], scanIndex, patchIndices); 
                if (measObj != null)
                {
                    double[] meaLabch = measObj.GetLabch();
                    double[] refLabch = solidStds[i].GetLabch();

                    // mimic how colorwall calculates delta Es
                    double deltaE = ColorLib.DeltaE(refLabch, meaLabch, formula, factors);
                    // Index 3 of the reference Labch is read as chroma. A solid under 10, which is
                    // near neutral, is left out of all four outputs, while the overprints below
                    // are never filtered this way.
                    double refLChroma = refLabch[3];
                    
                    // skip solids whose chroma is too low
                    if (refLChroma < 10)
                    {
                        continue;
                    }

                    // All four lists are appended together, so one index points to the same
                    // standard in each.
                    meaList.Add(new Lab(meaLabch[0], meaLabch[1], meaLabch[2]));
                    refList.Add(new Lab(refLabch[0], refLabch[1], refLabch[2]));
                    deltaEs.Add(deltaE);
                    isSpotList.Add(solidStds[i].IsSpot());
                }
            }

            // get target values for overprints
            ColorObject[] overprintStds = job.FindOverprintStandards();
            // Overprints are taken as found, with the same spot or process formula choice.
            for (int i = 0; i < overprintStds.Length; i++)
            {

                DeltaEFormulaType formula = overprintStds[i].IsSpot() ? job.GetSpotDeltaEFormula() : job.GetProcessDeltaEFormula();

                double[] factors = overprintStds[i].IsSpot() ?
                    job.GetSpotDeltaEFormulaLCHFactors() : job.GetProcessDeltaEFormulaLCHFactors();


                ColorObject measObj = job.FindMeasuredColorForStandard(overprintStds[i], scanIndex, patchIndices); 
                if (measObj != null)
                {
                    double[] meaLabch = measObj.GetLabch();
                    double[] refLabch = overprintStds[i].GetLabch();

                    double deltaE = ColorLib.DeltaE(refLabch, meaLabch, formula, factors);

                    meaList.Add(new Lab(meaLabch[0], meaLabch[1], meaLabch[2]));
                    refList.Add(new Lab(refLabch[0], refLabch[1], refLabch[2]));
                    deltaEs.Add(deltaE);
                    isSpotList.Add(overprintStds[i].IsSpot());
                }
            }

            // The lengths are equal because every append above adds to all four lists.
            refLabs = new Lab[refList.Count];
            refList.CopyTo(refLabs, 0);
            meaLabs = new Lab[meaList.Count];
            meaList.CopyTo(meaLabs, 0);
            isSpot = isSpotList.ToArray();
            meaDEs = deltaEs.ToArray();
        }

        /// <summary>
        /// For each solid and overprint, averages the measured L, a and b and the ΔE over every
        /// production scan in which it is found; C and h are averaged too but not returned.
        /// Reference and measured Labch values are rounded to two decimals before ΔE, and each ΔE
        /// is rounded before it is summed. For example, ΔEs 1.234 and 1.456 add as 1.23 + 1.46 =
        /// 2.69 and average 1.345.
        /// </summary>
        private void findGamutLabValuesAvgProd(Job job, out Lab[] refLabs, out Lab[] meaLabs, out double[] deltaEs, out bool[] isSpots)
        {
            refLabs = new Lab[0];
            meaLabs = new Lab[0];
            isSpots = new bool[0];
            deltaEs = new double[0];


            if (job == null)
                return;

            int[] scanIndexList = job.GetProductionScanIndexes();

            // With no production scans, all four outputs stay empty.
            if (scanIndexList.Length == 0)
                return;

            // findValidPatchesForSides
            List<int> patchIndices = JobUtils2.FindValidPatchesForSides(job, m_pressSide);

            ArrayList refList = new ArrayList();
            ArrayList meaList = new ArrayList();
            List<bool> isSpotList = new List<bool>();
            List<double> deltaEList = new List<double>();
            // Replaced by each standard's GetLabch array below.
            double[] refLabch = new double[5];
            // Find target gamut values

            ColorObject[] solidStds = job.FindSolidStandards();

            double sumAvgL = 0,
            sumAvgA = 0,
            sumAvgB = 0,
            sumAvgC = 0,
            sumAvgH = 0,
            sumAvgDE = 0;

            double avgL, avgA, avgB, avgC, avgH, avgDE;

            int count = 0;
            for (int i = 0; i < solidStds.Length; i++)
            {
                count = 0;
                sumAvgL = 0;
                sumAvgA = 0;
                sumAvgB = 0;
                sumAvgC = 0;
                sumAvgH = 0;
                sumAvgDE = 0;

                // The reference is rounded once per standard, so every scan is compared against
                // the same two-decimal target.
                refLabch = solidStds[i].GetLabch();

                for (int t = 0; t < refLabch.Length; t++)
                    refLabch[t] = Math.Round(refLabch[t], 2);

                DeltaEFormulaType formula = solidStds[i].IsSpot() ? job.GetSpotDeltaEFormula() : job.GetProcessDeltaEFormula();

                double[] factors = solidStds[i].IsSpot() ?
                    job.GetSpotDeltaEFormulaLCHFactors() : job.GetProcessDeltaEFormulaLCHFactors();

                foreach (int scanIndex in scanIndexList)
                {
                    ColorObject measObj = job.FindMeasuredColorForStandard(solidStds[i], scanIndex, patchIndices);
                    if (measObj != null)
                    {

                        double[] meaLabch = measObj.GetLabch();
                        for (int t = 0; t < meaLabch.Length; t++)
                            meaLabch[t] = Math.Round(meaLabch[t], 2);

                        double deltaE = ColorLib.DeltaE(refLabch, meaLabch, formula, factors);
                        sumAvgDE += Math.Round(deltaE,2);
                        // The chroma test depends only on the reference, so for a given solid it
                        // passes in every scan or in none; in the second case count stays 0 and
                        // the solid adds no entry.
                        double refLChroma = refLabch[3];
                            
                        // skip solids whose chroma is too low
                        if (refLChroma < 10)
                        {
                            continue;
                        }

                        sumAvgL += meaLabch[0];
                        sumAvgA += meaLabch[1];
                        sumAvgB += meaLabch[2];
                        sumAvgC += meaLabch[3];
                        sumAvgH += meaLabch[4];
                        count++;
                    }
                }

                // Only standards counted in at least one scan produce an entry, which keeps the
                // four lists aligned.
                if (count > 0)
                {
                    avgL = sumAvgL / count;
                    avgA = sumAvgA / count;
                    avgB = sumAvgB / count;
                    avgC = sumAvgC / count;
                    avgH = sumAvgH / count;
                    // The ΔE mean divides the sum of rounded ΔEs by the same count used for L, a
                    // and b.
                    avgDE = sumAvgDE / count;

                    meaList.Add(new Lab(avgL, avgA, avgB));
                    refList.Add(new Lab(refLabch[0], refLabch[1], refLabch[2]));
                    deltaEList.Add(avgDE);
                    isSpotList.Add(solidStds[i].IsSpot());
                }
            }

            // get target values for overprints
            ColorObject[] overprintStds = job.FindOverprintStandards();
            // Overprints are averaged the same way, without the chroma test.
            for (int i = 0; i < overprintStds.Length; i++)
            {
                count = 0;
                sumAvgL = 0;
                sumAvgA = 0;
                sumAvgB = 0;
                sumAvgC = 0;
                sumAvgH = 0;
                sumAvgDE = 0;

                refLabch = overprintStds[i].GetLabch();
                for (int t = 0; t < refLabch.Length; t++)
                    refLabch[t] = Math.Round(refLabch[t], 2);

                DeltaEFormulaType formula = overprintStds[i].IsSpot() ? job.GetSpotDeltaEFormula() : job.GetProcessDeltaEFormula();
                double[] factors = overprintStds[i].IsSpot() ?
                    job.GetSpotDeltaEFormulaLCHFactors() : job.GetProcessDeltaEFormulaLCHFactors();

                foreach (int scanIndex in scanIndexList)
                {
                    ColorObject measObj = job.FindMeasuredColorForStandard(overprintStds[i], scanIndex, patchIndices);
                    if (measObj != null)
                    {
                        double[] meaLabch = measObj.GetLabch();
                        for (int t = 0; t < meaLabch.Length; t++)
                            meaLabch[t] = Math.Round(meaLabch[t], 2);

                        double deltaE = ColorLib.DeltaE(refLabch, meaLabch, formula, factors);
                        sumAvgDE += Math.Round(deltaE, 2);

                        sumAvgL += meaLabch[0];
                        sumAvgA += meaLabch[1];
                        sumAvgB += meaLabch[2];
                        sumAvgC += meaLabch[3];
                        sumAvgH += meaLabch[4];
                        count++;
                    }
                }

                if (count > 0)
                {
                    avgL = sumAvgL / count;
                    avgA = sumAvgA / count;
                    avgB = sumAvgB / count;
                    avgC = sumAvgC / count;
                    avgH = sumAvgH / count;
                    avgDE = sumAvgDE / count;
                    
                    meaList.Add(new Lab(avgL, avgA, avgB));
                    refList.Add(new Lab(refLabch[0], refLabch[1], refLabch[2]));
                    deltaEList.Add(avgDE);
                    isSpotList.Add(overprintStds[i].IsSpot());
                }
            }

            refLabs = new Lab[refList.Count];
            refList.CopyTo(refLabs, 0);
            meaLabs = new Lab[meaList.Count];
            meaList.CopyTo(meaLabs, 0);
            isSpots = isSpotList.ToArray();
            deltaEs = deltaEList.ToArray();
        }


        /// <summary>
        /// Averages the measured solids and overprints over all production scans
        /// and returns every measured Lab value that went into the averages.
        /// </summary>
        /// <param name="job"></param>
        private List<Lab> findGamutLabValuesAvgProd2(Job job, out Lab[] refLabs, out Lab[] meaLabs, out bool[] isSpots)
        {
            // Unlike findGamutLabValuesAvgProd, this neither rounds values nor computes ΔE. A null
            // job or an empty production list returns null and leaves the out arrays empty.
            // Otherwise the returned list holds each contributing measurement: solids first, then
            // overprints, scan by scan within each standard.
            refLabs = new Lab[0];
            meaLabs = new Lab[0];
            isSpots = new bool[0];


            if (job == null)
                return null;

            int[] scanIndexList = job.GetProductionScanIndexes();

            if (scanIndexList.Length == 0)
                return null;

            List<Lab> labList = new List<Lab>();

            // findValidPatchesForSides
            List<int> patchIndices = JobUtils2.FindValidPatchesForSides(job, m_pressSide);

            ArrayList refList = new ArrayList();
            ArrayList meaList = new ArrayList();
            List<bool> isSpotList = new List<bool>();
            double[] refLabch = new double[5];
            // Find target gamut values

            ColorObject[] solidStds = job.FindSolidStandards();

            double sumAvgL = 0,
            sumAvgA = 0,
            sumAvgB = 0,
            sumAvgC = 0,
            sumAvgH = 0;

            double avgL, avgA, avgB, avgC, avgH;

            int count = 0;
            for (int i = 0; i < solidStds.Length; i++)
            {
                count = 0;
                sumAvgL = 0;
                sumAvgA = 0;
                sumAvgB = 0;
                sumAvgC = 0;
                sumAvgH = 0;
                // Set as soon as any scan contributes, so the averaging below never divides by a
                // zero count.
                bool withinAvgTolerance = false;

                refLabch = solidStds[i].GetLabch();

                foreach (int scanIndex in scanIndexList)
                {
                    ColorObject measObj = job.FindMeasuredColorForStandard(solidStds[i], scanIndex, patchIndices);
                    if (measObj != null)
                    {

                        double[] meaLabch = measObj.GetLabch();

                        double refLChroma = refLabch[3];
                        // Solids whose reference chroma is under 10 contribute in no scan, so they
                        // appear neither in the averages nor in the returned list.
                        if (refLChroma < 10)
                            continue;

                        sumAvgL += meaLabch[0];
                        sumAvgA += meaLabch[1];
                        sumAvgB += meaLabch[2];
                        sumAvgC += meaLabch[3];
                        sumAvgH += meaLabch[4];
                        count++;

                        withinAvgTolerance = true;
                        // Each contributing measurement is also kept on its own for the list of
                        // all scan values.
                        labList.Add(new Lab(meaLabch[0], meaLabch[1], meaLabch[2]));
                    }
                }


                if (withinAvgTolerance) // chroma < 10 for all scans
                {

                    avgL = sumAvgL / count;
                    avgA = sumAvgA / count;
                    avgB = sumAvgB / count;
                    avgC = sumAvgC / count;
                    avgH = sumAvgH / count;
                    
                    meaList.Add(new Lab(avgL, avgA, avgB));
                    refList.Add(new Lab(refLabch[0], refLabch[1], refLabch[2]));
                    isSpotList.Add(solidStds[i].IsSpot());
                }

            }

            // get target values for overprints
            ColorObject[] overprintStds = job.FindOverprintStandards();

            // Overprints are averaged without the chroma test.
            for (int i = 0; i < overprintStds.Length; i++)
            {

                sumAvgL = 0;
                sumAvgA = 0;
                sumAvgB = 0;
                sumAvgC = 0;
                sumAvgH = 0;
                count = 0;
                bool withinAvgTolerance = false;

                refLabch = overprintStds[i].GetLabch();

                foreach (int scanIndex in scanIndexList)
                {
                    ColorObject measObj = job.FindMeasuredColorForStandard(overprintStds[i], scanIndex, patchIndices);
                    if (measObj != null)
                    {
                        double[] meaLabch = measObj.GetLabch();

                        sumAvgL += meaLabch[0];
                        sumAvgA += meaLabch[1];
                        sumAvgB += meaLabch[2];
                        sumAvgC += meaLabch[3];
                        sumAvgH += meaLabch[4];
                        count++;
                        withinAvgTolerance = true;
                        labList.Add(new Lab(meaLabch[0], meaLabch[1], meaLabch[2]));
                    }
                }
                if (withinAvgTolerance)
                {
                    avgL = sumAvgL / count;
                    avgA = sumAvgA / count;
                    avgB = sumAvgB / count;
                    avgC = sumAvgC / count;
                    avgH = sumAvgH / count;
                    
                    meaList.Add(new Lab(avgL, avgA, avgB));
                    refList.Add(new Lab(refLabch[0], refLabch[1], refLabch[2]));
                    isSpotList.Add(overprintStds[i].IsSpot());

                }
            }

            refLabs = new Lab[refList.Count];
            refList.CopyTo(refLabs, 0);
            meaLabs = new Lab[meaList.Count];
            meaList.CopyTo(meaLabs, 0);
            isSpots = isSpotList.ToArray();
            
            return labList;
        }

        /// <summary>
        /// Writes data to table
        /// </summary>
        /// <param name="refLabs"></param>
        /// <param name="meaLabs"></param>
        private void loadTable(Lab[] refLabs, Lab[] meaLabs, double[] meaDEs, bool[] isSpots, DeltaEFormulaType process_deForm, double[] process_lchFactors,DeltaEFormulaType spot_deForm, double[] spot_lchFactors)
        {
            // Setting RowCount to 0 removes the previous rows. One row is written per index up to
            // the shorter of the reference and measured arrays, so meaDEs must be at least that
            // long.
            dataGridView1.RowCount = 0;
            // One string per grid column, reused for every row; each slot is set by column index
            // below.
            string[] rowVals = new string[dataGridView1.ColumnCount];



            for (int i = 0; i < Math.Min(refLabs.Length, meaLabs.Length); i++)
            {
                double[] meaLab = new double[6];
                double[] refLab = new double[6];


                // Both Lab values are rounded to two decimals first, so differences under 0.005
                // that round away give no sign in AddPlusMinus.
                meaLab[0] = Math.Round(meaLabs[i].L, 2);
                meaLab[1] = Math.Round(meaLabs[i].a, 2);
                meaLab[2] = Math.Round(meaLabs[i].b, 2);
                double meaL, meaC;
                // Converted from the rounded Lab; indices 3 and 4 of the result are rounded and
                // used to sign the deltas at DC_COLUMN and Dh_COLUMN.
                var meaLabch = ColorLib.LabToLabCh(meaLab[0], meaLab[1], meaLab[2]);
                meaL = Math.Round(meaLabch[3], 2);
                meaC = Math.Round(meaLabch[4], 2);


                refLab[0] = Math.Round(refLabs[i].L, 2);
                refLab[1] = Math.Round(refLabs[i].a, 2);
                refLab[2] = Math.Round(refLabs[i].b, 2);
                double refL, refC;
                var refLabch = ColorLib.LabToLabCh(refLab[0], refLab[1], refLab[2]);
                refL = Math.Round(refLabch[3], 2);
                refC = Math.Round(refLabch[4], 2);

                // Rounded so that ToString("F2") shows exactly the two-decimal value.
                double deltaE = Math.Round(meaDEs[i], 2);

                // deltaV holds six deltas between the two Labch arrays. Indices 0 to 2 go to the
                // dL, da and db columns, 3 and 4 go to DC_COLUMN and Dh_COLUMN, and 5 goes to
                // DH_COLUMN without a sign.
                double[] deltaV = ColorLib.CalcDeltaLabChH(refLabch, meaLabch);

                // The swatch column has no text; its color is set on the cell after the row is
                // added.
                rowVals[0] = "";
                rowVals[1] = AddPlusMinus(deltaV[0], refLab[0], meaLab[0]);
                rowVals[5] = AddPlusMinus(deltaV[1], refLab[1], meaLab[1]);
                rowVals[6] = AddPlusMinus(deltaV[2], refLab[2], meaLab[2]);
                rowVals[2] = AddPlusMinus(deltaV[3], refL, meaL);
                rowVals[3] = AddPlusMinus(deltaV[4], refC, meaC);
                rowVals[4] = deltaV[5].ToString("F2");
                // ΔE is shown without a sign.
                rowVals[7] = deltaE.ToString("F2");

                dataGridView1.Rows.Add(rowVals);

                // The swatch shows the reference color and uses the same color for selection, so
                // selecting the row does not cover it.
                dataGridView1[0, dataGridView1.RowCount - 1].Style.BackColor = ColorLib.LabToColor(refLab);
                dataGridView1[0, dataGridView1.RowCount - 1].Style.SelectionBackColor = dataGridView1[0, dataGridView1.RowCount - 1].Style.BackColor;
            }
        }

        /// <summary>
        /// Concats a plus or minus sign to the double value, but changes the sign order if the ref is less than the meas value
        /// </summary>
        /// <param name="val"></param>
        /// <param name="meaVal"></param>
        /// <param name="refVal"></param>
        /// <returns></returns>
        private string AddPlusMinus(double val, double refVal, double meaVal)
        {
            // The sign comes from comparing the reference and measured values, not from val. A
            // reference above the measurement gives '-', one below gives '+', and equal values
            // give no sign. For example, val 2.3 with reference 50.00 and measured 52.30 returns
            // '+2.30'; with reference 60 and measured 57.7 it returns '-2.30'.
            if (refVal - meaVal > 0)
                return "-" + string.Format("{0:F2}", val);
            else if (refVal - meaVal < 0)
                return "+" + string.Format("{0:F2}", val);
            else
                return string.Format("{0:F2}", val);
        }

        /// <summary>
        /// Returns the reference Lab of every solid whose Labch index 3 is at least 10, followed by
        /// every overprint, whether or not they were measured; a null job gives an empty array.
        /// </summary>
        private Lab[] findTargetGamutLabValues(Job job)
        {
            if (job == null)
                return new Lab[0];

            double[] Labch = null;
            List<Lab> refList = new List<Lab>();

            // Find target gamut values
            ColorObject[] solidStds = job.FindSolidStandards();
            for (int i = 0; i < solidStds.Length; i++)
            {
                Labch = solidStds[i].GetLabch();

                double  refLChroma = Labch[3];

                // skip solids whose chroma is too low
                if (refLChroma < 10)
                {
                    continue;
                }
                
                refList.Add(new Lab(Labch[0], Labch[1], Labch[2]));
            }

            ColorObject[] overprintStds = job.FindOverprintStandards();
            // Overprints are added without a chroma check.
            for (int i = 0; i < overprintStds.Length; i++)
            {
                Labch = overprintStds[i].GetLabch();
                refList.Add(new Lab(Labch[0], Labch[1], Labch[2]));
            }

            return refList.ToArray();
        }

        /// <summary>
        /// Returns true when any Labch array in the list has an index 4 within 10 of hue. The
        /// difference is taken directly, with no wrap at 360, so 355 and 5 are 350 apart and do not
        /// match.
        /// </summary>
        private bool labchArrayHasSimilarHue(ArrayList labchArray, double hue)
        {
            for (int i = 0; i < labchArray.Count; i++)
            {
                double[] Labch = (double[])labchArray[i];
                if (Math.Abs(Labch[4] - hue) <= 10.0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Measured Lab values for one scan: found solids on the allowed side whose measured Labch
        /// index 3 is at least 10, then every found overprint. A null job or an index outside Scans
        /// gives an empty array.
        /// </summary>
        private Lab[] findMeasuredGamutLabValues(Job job, int scanIndex)
        {
            if (job == null)
                return new Lab[0];

            if (scanIndex < 0 || scanIndex >= job.Scans.Length)
                return new Lab[0];

            List<Lab> measList = new List<Lab>();

            // Find measured gamut values
            double[] Labch = null;
            ColorObject[] solidStds = job.FindSolidStandards();
            ColorObject[] overprintStds = job.FindOverprintStandards();
            List<int> patchIndices = JobUtils2.FindValidPatchesForSides(job, m_pressSide);

            for (int i = 0; i < solidStds.Length; i++)
            {
                ColorObject obj = job.FindMeasuredColorForStandard(solidStds[i], scanIndex, patchIndices);
                if (obj == null)
                    continue;

                Labch = obj.GetLabch();
                double refLChroma = Labch[3];

                // skip solids whose chroma is too low
                if (refLChroma < 10)
                {
                    continue;
                }

                measList.Add(new Lab(Labch[0], Labch[1], Labch[2]));

            }
            // Found overprints are added without a chroma check.
            for (int i = 0; i < overprintStds.Length; i++)
            {
                ColorObject obj = job.FindMeasuredColorForStandard(overprintStds[i], scanIndex, patchIndices);
                if (obj == null)
                    continue;

                Labch = obj.GetLabch();
                measList.Add(new Lab(Labch[0], Labch[1], Labch[2]));
            }

            return measList.ToArray();
        }
        #endregion

        /// <summary>
        /// Button handler that switches between the Lab and LCh column sets.
        /// </summary>
        public void btnLabToLch_Click(object sender, EventArgs e)
        {
            ShowLCH = !ShowLCH;
        }
        #region public methods
        /// <summary>
        /// True when the grid shows the chroma and hue delta columns instead of da and db. Setting
        /// it updates the columns at once without reloading, because loadTable fills every column
        /// on each load.
        /// </summary>
        public bool ShowLCH
        {
            get
            {
                return !m_InLab;
            }

            set
            {
                m_InLab = !value;
                updateColumnVisibility();
            }
        }

        /// <summary>
        /// Lab mode shows da and db, and LCh mode shows the columns at DC_COLUMN, Dh_COLUMN and
        /// DH_COLUMN; the swatch, dL and dE columns are not touched here.
        /// </summary>
        private void updateColumnVisibility()
        {

            dataGridView1.Columns[DA_COLUMN].Visible = m_InLab;
            dataGridView1.Columns[DB_COLUMN].Visible = m_InLab;
            dataGridView1.Columns[DC_COLUMN].Visible = !m_InLab;
            dataGridView1.Columns[Dh_COLUMN].Visible = !m_InLab;
            dataGridView1.Columns[DH_COLUMN].Visible = !m_InLab;
        }

        /// <summary>
        /// Builds a tab-separated text dump of the values each loader produces for one job. It
        /// covers single-scan and averaged spider curves, the single-scan reference and measured
        /// gamut, the averaged measured gamut, hue-sorted gamut points and every measurement behind
        /// the averages. The test loaders it runs also set CurveCount and the overprint curves on
        /// the visible graph. Patches are filtered by the press side stored from the last
        /// LoadFromJob.
        /// </summary>
        public void TestSpiderGamut(Job job, int scanIndex, PressSideType pressSide, bool averageProdScans = false)
        {
            StringBuilder sb = new StringBuilder();
            //spider
            Dictionary<string, List<List<Lab>>> ret = loadSpiderGraphTest(job, scanIndex);
            sb.Append("spider Solid\n");
            sb.Append(StringFromListLab(ret["solids"]));
            sb.Append("spider Overprints\n");
            sb.Append(StringFromListLab(ret["overprints"]));

            //spider avg
            Dictionary<string, List<List<Lab>>> ret2 = loadSpiderGraphFromAvgProdScansTest(job);
            sb.Append("Ave spider Solid\n");
            sb.Append(StringFromListLab(ret2["solids"]));
            sb.Append("Ave spider Overprints\n");
            sb.Append(StringFromListLab(ret2["overprints"]));
            //gamut
            Lab[] labs, labs2;
            double[] meaDEs;
            bool[] isSpots;
            // Only the reference and measured Lab arrays from this call are printed.
            findGamutLabValues(job, scanIndex, out labs, out labs2, out meaDEs, out isSpots);
            sb.Append("gamut ref\n");
            sb.Append(StringFromListLab(labs.ToList()));
            sb.Append("gamut mea\n");
            sb.Append(StringFromListLab(labs2.ToList()));
            //gamut avg
            Lab[] labs21, labs22;
            // isSpots is overwritten by this call; labList is printed last as the set of all
            // individual scan measurements.
            List<Lab> labList = findGamutLabValuesAvgProd2(job, out labs21, out labs22, out isSpots);
            sb.Append("gamut Ave mea\n");
            sb.Append(StringFromListLab(labs22.ToList()));
            
            //points
            sb.Append("Gamut Points ref\n");
            // addGamut sorts its argument in place, so labs, labs21 and labs22 are in hue order
            // after these calls.
            sb.Append(addGamut(labs));
            sb.Append("Gamut Points ref ave\n");
            sb.Append(addGamut(labs21));
            sb.Append("Gamut Points ave\n");
            sb.Append(addGamut(labs22));

            //All Scans Average
            sb.Append("All Scan Labs\n");
            sb.Append(StringFromListLab(labList));

            string test = sb.ToString();
        }

        /// <summary>
        /// Sorts labVals by hue in place and returns one tab-separated L, a, b line per value, in
        /// that order.
        /// </summary>
        public string addGamut(Lab[] labVals)
        {
            
            StringBuilder sb = new StringBuilder();

            // Sort labs by hue
            Array.Sort(labVals, compareLabByHue);

            PointF[] ptsLab = new PointF[labVals.Length];
            for (int i = 0; i < ptsLab.Length; i++)
            {
                ptsLab[i] = new PointF((float)labVals[i].a, (float)labVals[i].b);

                sb.Append(labVals[i].L.ToString() + "\t" + labVals[i].a.ToString() + "\t" + labVals[i].b.ToString()+"\n");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Comparison for Array.Sort that orders by the hue from LabToLabCh (index 4) in ascending
        /// order; equal hues compare as 0.
        /// </summary>
        public int compareLabByHue(Lab lab1, Lab lab2)
        {
            double[] G_Labch = LabToLabCh(lab1);
            double[] P_Labch = LabToLabCh(lab2);

            if (G_Labch[4] > P_Labch[4]) return 1;
            else if (G_Labch[4] < P_Labch[4]) return -1;
            return 0;
        }

        /// <summary>
        /// Computes [L, a, b, C, h], where C = √(a² + b²) is capped at 128 and h is atan2(b, a) in
        /// degrees folded into 0 to 360. For example, a = 0 and b = −10 give C = 10 and −90°, which
        /// becomes 270°; a = 3 and b = 4 give C = 5 and h ≈ 53.13°.
        /// </summary>
        public double[] LabToLabCh(Lab lab)
        {
            double[] Labch = new double[5];
            Labch[0] = lab.L;
            Labch[1] = lab.a;
            Labch[2] = lab.b;

            Labch[3] = Math.Sqrt(lab.a * lab.a + lab.b * lab.b);
            // For example, a = 100 and b = 100 give about 141.4, which is stored as 128.
            if (Labch[3] > 128) Labch[3] = 128;

            // Math.Atan2 returns between −180° and 180°, so only the negative loop below ever
            // changes the value, adding 360 at most once.
            Labch[4] = 180.0 * Math.Atan2(lab.b, lab.a) / Math.PI;

            while (Labch[4] > 360.0) Labch[4] -= 360.0;
            while (Labch[4] < 0.0) Labch[4] += 360.0;

            return Labch;
        }

        /// <summary>
        /// Writes each inner list as its own block of lines and adds an extra newline after each
        /// block, so curves are separated by a blank line.
        /// </summary>
        private string StringFromListLab(List<List<Lab>> labListList)
        {
            StringBuilder sb = new StringBuilder();

            foreach(List<Lab> labList in labListList)
            {
                sb.Append(StringFromListLab(labList) + "\n");
            }

            return sb.ToString();
        }

        /// <summary>
        /// One line per Lab, each ending in a newline.
        /// </summary>
        private string StringFromListLab(List<Lab> labList)
        {
            StringBuilder sb = new StringBuilder();

            foreach (Lab lab in labList)
            {
                sb.Append(StringFromLab(lab) + "\n");
            }

            return sb.ToString();
        }

        /// <summary>
        /// L, a and b separated by tabs, formatted by default ToString in the current culture.
        /// </summary>
        private string StringFromLab(Lab lab)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(lab.L.ToString() + "\t"+ lab.a.ToString() + "\t"+lab.b.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Repeats the averaging of loadSpiderGraphFromAvgProdScans, but returns each curve's
        /// averaged Lab values under the keys 'solids' and 'overprints' instead of drawing them; it
        /// still sets CurveCount on the graph. A null job returns null.
        /// </summary>
        private Dictionary<string, List<List<Lab>>> loadSpiderGraphFromAvgProdScansTest(Job job)
        {
            if (job == null)
                return null;

            Dictionary<string, List<List<Lab>>> ret = new Dictionary<string, List<List<Lab>>>();

            int[] scanIndexList = job.GetProductionScanIndexes();

            List<Lab> labs = new List<Lab>();
            List<Lab> curveLabs = new List<Lab>(); // holds a copy of the current curve's values

            ColorObject[] solidStds = job.FindSolidStandards();
            ColorObject[] overprintStds = job.FindOverprintStandards();
            spiderGraph1.CurveCount = solidStds.Length + overprintStds.Length;

            // findValidPatchesForSides

            List<int> patchIndexList = JobUtils2.FindValidPatchesForSides(job, m_pressSide);

            double sumAvgL = 0,
                sumAvgA = 0,
                sumAvgB = 0,
                sumAvgTintL = 0,
                sumAvgTintA = 0,
                sumAvgTintB = 0,
                sumOPAvgL = 0,
                sumOPAvgA = 0,
                sumOPAvgB = 0;
            double avgL, avgA, avgB, avgTintL, avgTintA, avgTintB, OPavgL, OPavgA, OPavgB;
            int count = 0;
            int countTint = 0;
            int countOP = 0;

            List<List<Lab>> labsListList = new List<List<Lab>>();
            double[] Lab = new double[3];

            for (int i = 0; i < solidStds.Length; i++)
            {
                count = 0;
                sumAvgL = 0;
                sumAvgA = 0;
                sumAvgB = 0;
                #region solidStds
                foreach (int scanIndex in scanIndexList)
                {
                    ColorObject colorObj = job.FindMeasuredColorForStandard(solidStds[i], scanIndex, patchIndexList);
                    if (colorObj == null)
                        continue;

                    // Get the 3D vector data
                    Lab = colorObj.GetLab();

                    // Stuff it into the arrays
                    sumAvgL += Lab[0];
                    sumAvgA += Lab[1];
                    sumAvgB += Lab[2];

                    count++;

                }
                #endregion
                avgL = sumAvgL / count;
                avgA = sumAvgA / count;
                avgB = sumAvgB / count;
                labs.Add(new Lab(avgL, avgA, avgB));

                // get tint patches from color obejct
                // Load the spider graph with the tint colors
                ColorObject[] tintColorList = job.FindTintColors(solidStds[i]);
                for (int j = 0; j < tintColorList.Length; j++)
                {
                    countTint = 0;
                    sumAvgTintL = 0;
                    sumAvgTintA = 0;
                    sumAvgTintB = 0;

                    foreach (int scanIndex in scanIndexList)
                    {
                        ColorObject colorObj = job.FindMeasuredColorForStandard(tintColorList[j], scanIndex, patchIndexList);
                        if (colorObj == null)
                            continue;

                        // Get the 3D vector data
                        Lab = colorObj.GetLab();

                        // Stuff it into the arrays
                        sumAvgTintL += Lab[0];
                        sumAvgTintA += Lab[1];
                        sumAvgTintB += Lab[2];
                        countTint++;
                    }

                    avgTintL = sumAvgTintL / countTint;
                    avgTintA = sumAvgTintA / countTint;
                    avgTintB = sumAvgTintB / countTint;
                    labs.Add(new Lab(avgTintL, avgTintA, avgTintB));
                }

                // set values on spider
                PointF[] pts = new PointF[labs.Count + 1];
                pts[0].X = 0.0f;
                pts[0].Y = 0.0f;

                for (int j = 0; j < labs.Count; j++)
                {
                    pts[1 + j].X = (float)labs[j].a;
                    pts[1 + j].Y = (float)labs[j].b;
                }

                // Sort the Alab points in order of increasing A (left to right)
                Array.Sort(pts, JobUtils.SortPointsByX);
                // A new list is stored for each curve because labs is cleared and reused for the
                // next one; storing labs itself would leave every entry pointing at the same
                // emptied list.
                curveLabs = new List<Lab>();
                labs.ForEach(labVal => {
                    Lab lab = new Lab(labVal.L, labVal.a, labVal.b);
                    curveLabs.Add(lab);
                });
                labsListList.Add(curveLabs);
                labs.Clear();
            }
            ret.Add("solids", labsListList);
            
            labsListList = new List<List<Lab>>();
            // Load the spider graph with the overprint colors
            for (int i = 0; i < overprintStds.Length; i++)
            {
                countOP = 0;
                sumOPAvgL = 0;
                sumOPAvgA = 0;
                sumOPAvgB = 0;
                #region overprintStds
                foreach (int scanIndex in scanIndexList)
                {
                    ColorObject colorObj = job.FindMeasuredColorForStandard(overprintStds[i], scanIndex, patchIndexList);
                    if (colorObj == null)
                        continue;

                    // Get the 3D vector data
                    Lab = colorObj.GetLab();

                    // Stuff it into the arrays
                    sumOPAvgL += Lab[0];
                    sumOPAvgA += Lab[1];
                    sumOPAvgB += Lab[2];
                    countOP++;


                }
                #endregion
                OPavgL = sumOPAvgL / countOP;
                OPavgA = sumOPAvgA / countOP;
                OPavgB = sumOPAvgB / countOP;
                labs.Add(new Lab(OPavgL, OPavgA, OPavgB));

                // set values on spider
                PointF[] pts = new PointF[labs.Count + 1];
                pts[0].X = 0.0f;
                pts[0].Y = 0.0f;

                for (int j = 0; j < labs.Count; j++)
                {
                    pts[1 + j].X = (float)labs[j].a;
                    pts[1 + j].Y = (float)labs[j].b;
                }

                // Sort the Alab points in order of increasing A (left to right)
                Array.Sort(pts, JobUtils.SortPointsByX);
                // The list is copied for the same reason as in the solid loop.
                curveLabs = new List<Lab>();
                labs.ForEach(labVal => {
                    Lab lab = new Lab(labVal.L, labVal.a, labVal.b);
                    curveLabs.Add(lab);
                });
                labsListList.Add(curveLabs);
                labs.Clear(); // Needed to clear after the last channel
            }
            ret.Add("overprints", labsListList);
            return ret;
        }
        
        // Copy of loadSpiderGraph that collects the Lab values of each curve for comparison
        private Dictionary<string, List<List<Lab>>> loadSpiderGraphTest(Job job, int scanIndex)
        {
            // Returns curve values by key for one scan. Standards not found in the scan are
            // skipped, so list positions need not match curve slots. A null job or an index out of
            // range returns null.
            if (job == null)
                return null;

            if (scanIndex < 0 || scanIndex >= job.ScanCount)
                return null;

            Dictionary<string, List<List<Lab>>> ret = new Dictionary<string, List<List<Lab>>>();

            List<Lab> labs = new List<Lab>();
            List<Lab> curveLabs = new List<Lab>(); // holds a copy of the current curve's values

            ColorObject[] solidStds = job.FindSolidStandards();
            ColorObject[] overprintStds = job.FindOverprintStandards();
            spiderGraph1.CurveCount = solidStds.Length + overprintStds.Length;

            List<int> patchIndexList = JobUtils2.FindValidPatchesForSides(job, m_pressSide);

            double[] Lab;
            ColorObject colorObj;
            List<List<Lab>> labsListList = new List<List<Lab>>();

            for (int i = 0; i < solidStds.Length; i++)
            {
                colorObj = job.FindMeasuredColorForStandard(solidStds[i], scanIndex, patchIndexList);
                if (colorObj == null)
                    continue;

                // Get the 3D vector data
                Lab = colorObj.GetLab();

                // Stuff it into the arrays
                labs.Add(new Lab(Lab[0], Lab[1], Lab[2]));

                ColorObject[] tintColorList = job.FindTintColors(solidStds[i]);
                for (int j = 0; j < tintColorList.Length; j++)
                {
                    colorObj = job.FindMeasuredColorForStandard(tintColorList[j], scanIndex, patchIndexList);
                    if (colorObj == null)
                        continue;

                    Lab = colorObj.GetLab();

                    labs.Add(new Lab(Lab[0], Lab[1], Lab[2]));
                }

                PointF[] ptsLab = new PointF[labs.Count + 1];
                ptsLab[0].X = 0.0f;
                ptsLab[0].Y = 0.0f;

                for (int j = 0; j < labs.Count; j++)
                {
                    ptsLab[1 + j].X = (float)labs[j].a;
                    ptsLab[1 + j].Y = (float)labs[j].b;
                }

                // Sort the Alab points in order of increasing A (left to right)
                Array.Sort(ptsLab, JobUtils.SortPointsByX);

                // Copied into a new list before labs is cleared for the next solid.
                curveLabs = new List<Lab>();
                labs.ForEach(labVal => {
                    Lab lab = new Lab(labVal.L, labVal.a, labVal.b);
                    curveLabs.Add(lab);
                });
                labsListList.Add(curveLabs);
                labs.Clear();
            }
            ret.Add("solids", labsListList);
            
            labsListList = new List<List<Lab>>();

            for (int i = 0; i < overprintStds.Length; i++)
            {
                colorObj = job.FindMeasuredColorForStandard(overprintStds[i], scanIndex, patchIndexList);
                if (colorObj == null)
                    continue;

                Lab = colorObj.GetLab();

                labs.Add(new Lab(Lab[0], Lab[1], Lab[2]));

                PointF[] ptsLab = new PointF[labs.Count + 1];
                ptsLab[0].X = 0.0f;
                ptsLab[0].Y = 0.0f;

                for (int j = 0; j < labs.Count; j++)
                {
                    ptsLab[1 + j].X = (float)labs[j].a;
                    ptsLab[1 + j].Y = (float)labs[j].b;
                }

                // Sort the Alab points in order of increasing A (left to right)
                Array.Sort(ptsLab, JobUtils.SortPointsByX);
                // This updates the overprint slot of the graph on screen during the test.
                spiderGraph1.SetCurve(solidStds.Length + i, ptsLab, overprintStds[i].GetColor());

                curveLabs = new List<Lab>();
                labs.ForEach(labVal => {
                    Lab lab = new Lab(labVal.L, labVal.a, labVal.b);
                    curveLabs.Add(lab);
                });
                labsListList.Add(curveLabs);
                labs.Clear();
            }
            ret.Add("overprints", labsListList);
            return ret;
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose; the base class
            // disposes child controls as members of Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer component container; the null check in Dispose covers the case where no
        /// component was added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer setup that creates the controls, applies sizes, positions and texts from the
        /// resource file, and sets colors and grid styles. The grid's eight columns are added in
        /// the order Column7, Column2, Column1, Column3, Column8, Column5, Column4, Column6, which
        /// gives the indices the column constants refer to; only the last uses Fill sizing. Layout
        /// is suspended while the children are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpiderGamutView));
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.titleLabel = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.panel1 = new Panel();
            this.gamutPanel = new Panel();
            this.colorWheel1 = new Zalterix.GUI.ColorWheel();
            this.dataGridView1 = new DataGridView();
            this.keyPanel = new Panel();
            this.noDataLabel = new Label();
            this.spiderGraph1 = new SpiderGraph();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.gamutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.keyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.Name = "titleLabel";
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.label2.Name = "label2";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = global::telraLor.Properties.Resources.WhiteDot;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::telraLor.Properties.Resources.BlackDot;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // gamutPanel
            // 
            this.gamutPanel.BackColor = System.Drawing.Color.Transparent;
            this.gamutPanel.Controls.Add(this.colorWheel1);
            resources.ApplyResources(this.gamutPanel, "gamutPanel");
            this.gamutPanel.Name = "gamutPanel";
            // 
            // colorWheel1
            // 
            this.colorWheel1.AutoZoom = false;
            this.colorWheel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.colorWheel1.BackgroundImage = global::telraLor.Properties.Resources.ColorWheel;
            resources.ApplyResources(this.colorWheel1, "colorWheel1");
            this.colorWheel1.ColorWheelEditEnabled = telraLor.EditEnabledEnum.NotEnabled;
            this.colorWheel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorWheel1.HandleMouseClicks = false;
            this.colorWheel1.IsZoomedIn = false;
            this.colorWheel1.MeasPoints = ((System.Collections.Generic.List<System.Drawing.PointF>)(resources.GetObject("colorWheel1.MeasPoints")));
            this.colorWheel1.Name = "colorWheel1";
            this.colorWheel1.PlotPoint = ((System.Drawing.PointF)(resources.GetObject("colorWheel1.PlotPoint")));
            this.colorWheel1.ReferenceDelta = 2F;
            this.colorWheel1.ReferencePoint = ((System.Drawing.PointF)(resources.GetObject("colorWheel1.ReferencePoint")));
            this.colorWheel1.ShowAxisLabels = true;
            this.colorWheel1.ShowGrid = false;
            this.colorWheel1.ShowRefTolerance = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Column7,
            this.Column2,
            this.Column1,
            this.Column3,
            this.Column8,
            this.Column5,
            this.Column4,
            this.Column6});
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle4.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 20; // a line of the 10 pt cell font: Mono draws no text in a lower cell
            // 
            // keyPanel
            // 
            this.keyPanel.BackColor = System.Drawing.Color.Transparent;
            this.keyPanel.Controls.Add(this.label2);
            this.keyPanel.Controls.Add(this.panel2);
            this.keyPanel.Controls.Add(this.panel1);
            this.keyPanel.Controls.Add(this.label1);
            resources.ApplyResources(this.keyPanel, "keyPanel");
            this.keyPanel.Name = "keyPanel";
            // 
            // noDataLabel
            // 
            resources.ApplyResources(this.noDataLabel, "noDataLabel");
            this.noDataLabel.BackColor = System.Drawing.Color.Transparent;
            this.noDataLabel.ForeColor = System.Drawing.Color.Silver;
            this.noDataLabel.Name = "noDataLabel";
            // 
            // spiderGraph1
            // 
            this.spiderGraph1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.spiderGraph1.BackgroundImage = global::telraLor.Properties.Resources.ChromaHueBackground;
            resources.ApplyResources(this.spiderGraph1, "spiderGraph1");
            this.spiderGraph1.CurveCount = 0;
            this.spiderGraph1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spiderGraph1.LabelCountX = 9;
            this.spiderGraph1.LabelCountY = 9;
            this.spiderGraph1.Name = "spiderGraph1";
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Resizable = DataGridViewTriState.False;
            this.Column7.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = DataGridViewTriState.False;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = DataGridViewTriState.False;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Resizable = DataGridViewTriState.False;
            this.Column8.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = DataGridViewTriState.False;
            this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = DataGridViewTriState.False;
            this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // SpiderGamutView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.noDataLabel);
            this.Controls.Add(this.spiderGraph1);
            this.Controls.Add(this.keyPanel);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.gamutPanel);
            this.Controls.Add(this.titleLabel);
            resources.ApplyResources(this, "$this");
            this.Name = "SpiderGamutView";
            this.gamutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.keyPanel.ResumeLayout(false);
            this.keyPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
