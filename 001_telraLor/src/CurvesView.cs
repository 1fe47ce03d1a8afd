/*
 * Shows the spectral reflectance of one ink as a line graph, with the reference curve and the
 * measured curve drawn together. LoadFromJob stores the job, scan index and press side, sets the
 * title icon, and fills the ink combo box with solid standards that have patches on the chosen
 * sides. Picking an ink raises SelectedIndexChanged, which looks up the measured color for that
 * standard in the stored scan and draws the reference curve in slot 0 and the measured curve in
 * slot 1. The handler reads m_job, so LoadFromJob must run before the user can pick an ink.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zalterix.Object;
using Zalterix.Vision.Data;

namespace telraLor
{
    public partial class CurvesView : UserControl
    {
        /// <summary>
        /// -1 means no scan is chosen; the range check in the selection handler treats it as out of
        /// range, so the curve count becomes 0.
        /// </summary>
        private int m_scanIndex = -1;
        private PressSideType m_pressSide = PressSideType.Both;
        private Job m_job;
        private bool m_readOnly = false;

        /// <summary>
        /// Read-only mode swaps the combo box for a fixed name label and color swatch; loadInkMenu
        /// updates both sets of controls, so switching modes later still shows the current ink.
        /// </summary>
        public bool ReadOnly
        {
            get { return m_readOnly; }
            set
            {
                m_readOnly = value;
                if (m_readOnly)
                {
                    inkComboBox.Hide();
                    inkName.Show();
                    inkSwatch.Show();
                }
                else
                {
                    inkComboBox.Show();
                    inkName.Hide();
                    inkSwatch.Hide();
                }
            }
        }

        public CurvesView()
        {
            init();
        }

        /// <summary>
        /// Dashboard and Report use the same layout: the title is hidden, the combo box sits at the
        /// top, and the graph fills the rest. The swatch lines up with the left edge of the plot
        /// area. Report scales every control first, so the layout steps below use the scaled sizes.
        /// </summary>
        public CurvesView(ViewType viewType)
        {
            init();

            if (viewType == ViewType.Dashboard)
            {
                titleLabel.Hide();
                lineGraph1.AxisTitleY = "";
                lineGraph1.Location = new Point(0, inkComboBox.Height);
                lineGraph1.Size = new Size(Width, Height - lineGraph1.Top);
                inkComboBox.Location = new Point(inkComboBox.Left, 0);

                inkSwatch.Location = new Point(lineGraph1.GraphRect.Left, lineGraph1.Top - inkSwatch.Height);
                inkName.Location = new Point(inkSwatch.Right + inkSwatch.Margin.Horizontal, inkSwatch.Top);
            }
            else if (viewType == ViewType.Report)
            {
                float scale = 3; // originally designed for 96 dpi and being scaled to 288 (96*3) for report

                titleLabel.Hide();
                GUITools.ApplyScaleToControl(scale, this);
                foreach (Control control in Controls)
                    GUITools.ApplyScaleToControl(scale, control);

                BackColor = Color.White;

                lineGraph1.AdjustForReport();

                lineGraph1.AxisTitleY = "";
                lineGraph1.Location = new Point(0, inkComboBox.Height);
                lineGraph1.Size = new Size(Width, Height - lineGraph1.Top);
                inkComboBox.Location = new Point(inkComboBox.Left, 0);

                inkSwatch.Location = new Point(lineGraph1.GraphRect.Left, lineGraph1.Top - inkSwatch.Height);
                inkName.Location = new Point(inkSwatch.Right + inkSwatch.Margin.Horizontal, inkSwatch.Top);
            }
        }

        /// <summary>
        /// Shared by both constructors; the handlers can only be attached after InitializeComponent
        /// has created the controls.
        /// </summary>
        private void init()
        {
            InitializeComponent();

            lineGraph1.AxisTitleX = "";
            lineGraph1.GridColor = Color.LightGray;

            inkComboBox.SelectedIndexChanged += new EventHandler(inkComboBox_SelectedIndexChanged);
            inkComboBox.MouseWheel += new MouseEventHandler(inkComboBox_MouseWheel);
            inkComboBox.DrawItem += new DrawItemEventHandler(SpecJobInksPanel.colorComboBox_DrawItem);
        }

        private void inkComboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true; // prevent scrolling in combobox
        }

        /// <summary>
        /// Rebuilds both curves for the newly chosen ink, using the side filter and scan index
        /// stored by LoadFromJob.
        /// </summary>
        private void inkComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<int> patchIndices = JobUtils2.FindValidPatchesForSides(m_job, m_pressSide);
            ColorObject stdColor = (ColorObject)inkComboBox.SelectedItem;
            ColorObject meaColor = m_job.FindMeasuredColorForStandard(stdColor, m_scanIndex, patchIndices);

            // Curves are counted only for a valid scan. For example, with scan 1 of 3, a reference
            // and a measured match give 2; with no measured match the count is 1, and only slot 0
            // is filled.
            int curveCount = 0;
            if (m_scanIndex >= 0 && m_scanIndex < m_job.Scans.Length)
            {
                if (stdColor != null) curveCount++;
                if (meaColor != null) curveCount++;
            }
            lineGraph1.CurveCount = curveCount;

            if (stdColor != null)
                loadReferenceGraph(stdColor);
            if (meaColor != null)
                loadMeasuredGraph(meaColor);

            lineGraph1.Refresh();
        }

        /// <summary>
        /// Empties the menu and the graph, and resets the name and swatch, without touching the
        /// stored job.
        /// </summary>
        public void ClearData()
        {
            inkComboBox.Items.Clear();
            lineGraph1.CurveCount = 0;
            inkName.Text = "";
            inkSwatch.BackColor = Color.White;
        }

        /// <summary>
        /// Trim runs before each space prefix, so repeated loads do not pile up leading spaces; the
        /// spaces leave room for the icon drawn over the start of the label.
        /// </summary>
        private void setPressSide(Job job, PressSideType pressSide)
        {
            switch (pressSide)
            {
                case PressSideType.Both:
                    if (job.IsVisionJob)
                    {
                        MarkupFile markupFile = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                        // When the markup XML gives no file, the user setting decides which side
                        // the gear is on.
                        bool gearIsOnRight = (markupFile == null ? Properties.Settings.UserSettings.GearIsOnRight : markupFile.GearSideRight);
                        titleLabel.Image = (Image)(gearIsOnRight ? Properties.Resources.person_gear_32x16 : Properties.Resources.gear_person_32x16);
                        // prefixing text with spaces so the title is centered with respect to the label and image
                        titleLabel.Text = "        " + titleLabel.Text.Trim();
                    }
                    else
                    {
                        titleLabel.Image = null;
                        titleLabel.Text = titleLabel.Text.Trim();
                    }
                    break;
                case PressSideType.Operator:
                    titleLabel.Image = Properties.Resources.person_16x16;
                    titleLabel.Text = "    " + titleLabel.Text.Trim();
                    break;
                case PressSideType.Gear:
                    titleLabel.Image = Properties.Resources.gear_16x16;
                    titleLabel.Text = "    " + titleLabel.Text.Trim();
                    break;
            }
        }

        /// <summary>
        /// Keeps whatever combo index was selected before the reload, falling back to the first ink
        /// if that index no longer exists.
        /// </summary>
        public void LoadFromJob(Job job, int scanIndex, PressSideType pressSide)
        {
            m_job = job;
            m_scanIndex = scanIndex;
            m_pressSide = pressSide;

            setPressSide(job, pressSide);
            loadInkMenu(job);
        }

        /// <summary>
        /// Selects the ink at inkIndex; an index out of range falls back to the first ink.
        /// </summary>
        public void LoadFromJob(Job job, int scanIndex, int inkIndex, PressSideType pressSide)
        {
            m_job = job;
            m_scanIndex = scanIndex;
            m_pressSide = pressSide;

            setPressSide(job, pressSide);
            loadInkMenu(job, inkIndex);
        }

        private void loadInkMenu(Job job)
        {
            loadInkMenu(job, inkComboBox.SelectedIndex);
        }

        /// <summary>
        /// Clearing the items resets the selection, so setting SelectedIndex below counts as a
        /// change and raises the handler that draws the curves. The patch filter reads m_job, so
        /// the fields must be set before this runs.
        /// </summary>
        private void loadInkMenu(Job job, int inkIndex)
        {
            inkComboBox.Items.Clear();

            List<int> patchIndices = JobUtils2.FindValidPatchesForSides(m_job, m_pressSide);
            ColorObject[] stdColors = job.FindSolidStandards();
            for (int i = 0; i < stdColors.Length; i++)
            {
                // A standard is listed only if at least one of its patches is among the valid
                // patches for the press side.
                int[] patchIndexes = job.ColorBar.FindPatchIndexesForStandard(stdColors[i], patchIndices);
                if (patchIndexes.Length > 0)
                    inkComboBox.Items.Add(stdColors[i]);
            }

            if (inkComboBox.Items.Count > 0)
            {
                // For example, with 3 inks, an inkIndex of 5 or -1 selects index 0.
                if (inkIndex >= 0 && inkIndex < inkComboBox.Items.Count)
                    inkComboBox.SelectedIndex = inkIndex;
                else
                    inkComboBox.SelectedIndex = 0;
            }

            // With no ink in the list, the name is blanked and the swatch takes the control's
            // background color, so it looks empty.
            if (inkComboBox.SelectedItem != null && inkComboBox.SelectedItem is ColorObject)
            {
                ColorObject ink = inkComboBox.SelectedItem as ColorObject;
                inkName.Text = ink.Name;
                inkSwatch.BackColor = ink.GetColor();
            }
            else
            {
                inkName.Text = string.Empty;
                inkSwatch.BackColor = BackColor;
            }
        }

        /// <summary>
        /// Writes the standard's 31 reflectance values to curve slot 0, with a translucent green
        /// fill under the line.
        /// </summary>
        private void loadReferenceGraph(ColorObject refColor)
        {
            // Returns early when the graph has no curve slots, so nothing is written to slot 0.
            if (lineGraph1.Curves.Length < 1)
                return;

            PointF[] points = new PointF[31];
            if (refColor != null)
            {
                if (refColor.HasColorValueType(ColorValueType.Ref31))
                {
                    double[] ref31 = refColor.GetRef31();

                    // X starts at MinX and steps by 10. With the designer range of 400 to 700,
                    // point 30 lands on 400 + 300 = 700, the right edge of the axis.
                    int wavelength = (int)lineGraph1.MinX;
                    for (int i = 0; i < points.Length; i++)
                    {
                        points[i].X = wavelength;
                        // Fractions are turned into percent and capped at MaxY: 0.853 becomes
                        // 85.3, and 1.02 would be 102, capped to 100.
                        points[i].Y = (float)Math.Min(lineGraph1.MaxY, ref31[i] * 100);

                        wavelength += 10;
                    }

                    // Show Reference curve
                    lineGraph1.setCurve(0, points, Color.FromArgb(75, Color.Green), false);
                    lineGraph1.Curves[0].UnderRegionColor = Color.FromArgb(50, Color.Green);
                }
            }
        }

        /// <summary>
        /// Fills curve slot 1 the same way as the reference, but draws it in the ink's own color
        /// and with no fill below it.
        /// </summary>
        private void loadMeasuredGraph(ColorObject meaColor)
        {
            PointF[] points = new PointF[31];
            if (meaColor != null)
            {
                if (meaColor.HasColorValueType(ColorValueType.Ref31))
                {
                    double[] ref31 = meaColor.GetRef31();

                    int wavelength = (int)lineGraph1.MinX;
                    for (int i = 0; i < points.Length; i++)
                    {
                        points[i].X = wavelength;
                        points[i].Y = (float)Math.Min(lineGraph1.MaxY, ref31[i] * 100);

                        wavelength += 10;
                    }

                    // Show Measured curve
                    lineGraph1.setCurve(1, points, meaColor.GetColor(), false);
                }
            }
        }
    }
}
