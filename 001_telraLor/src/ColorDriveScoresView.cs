/*
 * Builds and fills a grid of colour-score labels. It has one column per colour-bar patch or
 * standard that the job's families call for, one row per family, and a family score box at the end
 * of each row. InitFromJob clears the grid with clearScoreFamilies, has initColumns add swatch
 * columns under patch-type headings, then calls addRow for each kept family. The designer controls
 * whose names end in 1 act as the first column and row and as templates for later cells. Every
 * later lookup finds a cell by its generated Name, so LoadFromScan and LoadFromAvgProdScans depend
 * on the layout and counts InitFromJob left behind.
 */
using System;
using System.Windows.Forms;
using Zalterix.Object;
using System.Drawing;
using telraLor.Strings;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;

namespace telraLor
{
    public partial class ColorDriveScoresView : UserControl
    {
        /// <summary>
        /// Declared here and created by InitializeComponent; the numbered ones are the first cell
        /// of their column or row and the template whose size, font and position later cells copy.
        /// </summary>
        Label swatch1;
        Label patchLabel1;
        Label familyLabel_row1;
        Label row1_score1;
        Label titleLabel;
        Label familyLabel;
        Label familyScore1;
        SeperatorLine seperatorLine1;
        ImageList imageList1;
        ToolTip toolTip1;

        /// <summary>
        /// Pixel height the grid fills: the bottom of the last row's family score box plus a
        /// 6-pixel gap. With no rows, or if that box is not found, it falls back to the template
        /// familyScore1, so an empty view still reports one row's height.
        /// </summary>
        public int FilledHeight
        {
            get
            {
                // m_rowCount - 1 is the zero-based last row; the finder adds one back, so with 3
                // rows it looks for familyScore3.
                if (this.m_rowCount > 0)
                {
                    Label l = this.findFamilyScoreBoxForRow(this.m_rowCount - 1);
                    if (l != null)
                    {
                        return l.Bottom + 6;
                    }
                }
                return this.familyScore1.Bottom + 6;
            }
        }

        /// <summary>
        /// EMPTY_COLOR marks a cell with no score; ClearData restores it and every new cell starts
        /// with it. BORDER_COLOR is the frame colour drawn by swatch1_Paint.
        /// </summary>
        private Color EMPTY_COLOR = Color.LightGray;
        private Color BORDER_COLOR = Color.Silver;
        private Color EXEMPT_COLOR = Color.LightGray;

        /// <summary>
        /// Set once by init; it decides the Report layout there and whether InitFromJob skips REG
        /// and VISUAL families.
        /// </summary>
        private ViewType m_viewType = ViewType.Normal;
        /// <summary>
        /// Each builder checks its count to decide between reusing the designer control (count 0)
        /// and creating a new one, then uses the count for the new name's suffix and its offset;
        /// clearScoreFamilies sets all three back to 0.
        /// </summary>
        private int m_patchLabelCount = 0;
        private int m_columnCount = 0;
        private int m_rowCount = 0;

        /// <summary>
        /// Same as the ViewType constructor with ViewType.Normal.
        /// </summary>
        public ColorDriveScoresView()
        {
            InitializeComponent();
            init(ViewType.Normal);
        }

        /// <summary>
        /// Lets a caller choose Report layout; viewType is stored and applied once in init.
        /// </summary>
        public ColorDriveScoresView(ViewType viewType)
        {
            InitializeComponent();
            init(viewType);
        }

        /// <summary>
        /// Must run after InitializeComponent because it restyles the designer controls. The three
        /// template cells get the border painter here; cells made later by addColumn and addRow
        /// attach the same handler themselves.
        /// </summary>
        private void init(ViewType viewType)
        {
            m_viewType = viewType;
            swatch1.BackColor = EMPTY_COLOR;
            row1_score1.BackColor = EMPTY_COLOR;
            familyScore1.BackColor = EMPTY_COLOR;

            swatch1.Paint += swatch1_Paint;
            row1_score1.Paint += swatch1_Paint;
            familyScore1.Paint += swatch1_Paint;
			// Report view hides the title, moves the other designer controls up by one shared
			// offset, then scales the control and each current child by 3.
			if (viewType == ViewType.Report)
			{
                this.titleLabel.Hide();
                // The offset is negative when patchLabel1 sits below its top margin: with Top 30
                // and Margin.Top 3 it is -27, so patchLabel1 ends at y 3 and every other control
                // keeps its distance from it.
                int offset = this.patchLabel1.Margin.Top - this.patchLabel1.Top;
                this.patchLabel1.Top += offset;
                this.swatch1.Top += offset;
                this.familyLabel.Top += offset;
                this.seperatorLine1.Top += offset;
                this.familyLabel_row1.Top += offset;
                this.row1_score1.Top += offset;
                this.familyScore1.Top += offset;
                // Scaling follows the shift, so the moved positions are scaled too. Cells that
                // addColumn and addRow make later copy size and location from these already scaled
                // templates, so they match.
                float scale = 3.0f;
                GUITools.ApplyScaleToControl(scale, this);
                foreach (Control c in this.Controls)
                    GUITools.ApplyScaleToControl(scale, c);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch. All columns are added before any row, because addRow
        /// creates one score box per existing column and later columns would not reach earlier
        /// rows.
        /// </summary>
        public void InitFromJob(Job job)
        {
            ColorDriveFamily[] fams = ColorDriveUtils.FamiliesFromJob(job);
            clearScoreFamilies();
            //add columns
            initColumns(job, fams);
            //add rows
            foreach (ColorDriveFamily fam in fams)
            {
                // Names are matched case-insensitively by upper-casing. Families whose names
                // contain OPA or GLS never get a row; those containing REG or VISUAL get one only
                // in Report view. initColumns has already seen every family, skipped ones
                // included, when choosing columns.
                string upperName = fam.name.ToUpper();
                if (upperName.Contains("OPA") || upperName.Contains("GLS"))
                {
                    //skip because we don't have standards for them, yet
                    continue;
                }
                else
                {
                    if (m_viewType != ViewType.Report)
                    {
                        if (upperName.Contains("REG") || upperName.Contains("VISUAL"))
                            continue;
                    }
                    addRow(fam);
                }
            }
        }

        /// <summary>
        /// Finds a row's family label by the 1-based name familyLabel_rowN, e.g. row index 0 gives
        /// familyLabel_row1; returns null if no such control exists. The other finders use the same
        /// linear scan over Controls.
        /// </summary>
        private Label findLabelForRow(int rowIndex)
        {
            // The D format writes the plain integer, so names read familyLabel_row1,
            // familyLabel_row2 and so on.
            string name = string.Format("familyLabel_row{0:D}", rowIndex + 1);
            foreach(Control c in this.Controls)
            {
                if (c is Label)
                {
                    if (c.Name.Equals(name))
                    {
                        return c as Label;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Column 0, row 0 maps to row1_score1, the designer template. A column of -1 from
        /// findColumnForScore gives a name such as row2_score0, which no control carries, so the
        /// result is null and the caller skips the score.
        /// </summary>
        private Label findScoreBoxForPatch(int columnIndex, int rowIndex)
        {
            string name = string.Format("row{0:D}_score{1:D}", rowIndex + 1, columnIndex + 1);
            foreach (Control c in this.Controls)
            {
                if (c is Label)
                {
                    if (c.Name.Equals(name))
                    {
                        return c as Label;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Family score boxes are named familyScoreN per row, 1-based like the other cells.
        /// </summary>
        private Label findFamilyScoreBoxForRow(int rowIndex)
        {
            string name = string.Format("familyScore{0:D}", rowIndex + 1);
            foreach (Control c in this.Controls)
            {
                if (c is Label)
                {
                    if (c.Name.Equals(name))
                    {
                        return c as Label;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Recovers the family from the label's Tag, which addRow sets; null if the label or a
        /// ColorDriveFamily tag is missing.
        /// </summary>
        private ColorDriveFamily findFamilyForRow(int rowIndex)
        {
            Label l = findLabelForRow(rowIndex);
            if (l != null && l.Tag is ColorDriveFamily)
                return l.Tag as ColorDriveFamily;
            return null;
        }

        /// <summary>
        /// Matches score.name against the Name of the ColorObject in each swatch's Tag; the column
        /// builders copy that Name from the matching standard. The first match wins, and -1 means
        /// no column.
        /// </summary>
        private int findColumnForScore(ColorDriveScore score)
        {
            int index = -1;
            for (int columnIndex = 0; columnIndex < m_columnCount; columnIndex++)
            {
                Label sw = findSwatchForColumn(columnIndex);
                if (sw != null && sw.Tag is ColorObject)
                {
                    ColorObject obj = sw.Tag as ColorObject;
                    if (obj.Name == score.name)
                    {
                        index = columnIndex;
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Swatches are named swatchN, 1-based, with swatch1 being the designer control.
        /// </summary>
        private Label findSwatchForColumn(int columnIndex)
        {
            string name = string.Format("swatch{0:D}", columnIndex + 1);
            foreach (Control c in this.Controls)
            {
                if (c is Label)
                {
                    if (c.Name.Equals(name))
                    {
                        return c as Label;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Blanks every score and family cell back to EMPTY_COLOR without removing controls, so the
        /// layout built by InitFromJob stays in place for the next load.
        /// </summary>
        public void ClearData()
        {
            for (int row = 0; row < m_rowCount; row++)
            {
                for (int col = 0; col < m_columnCount; col++)
                {
                    Label l = findScoreBoxForPatch(col, row);
                    if (l != null)
                    {
                        l.Text = string.Empty;
                        l.BackColor = EMPTY_COLOR;
                    }
                }
                Label famL = findFamilyScoreBoxForRow(row);
                if (famL != null)
                {
                    famL.Text = string.Empty;
                    famL.BackColor = EMPTY_COLOR;
                }
            }
        }

        public void LoadFromScan(Job job, int scanIndex, bool isNew = false)
        {
            // Clearing first means no value from an earlier scan stays in a cell the new scan
            // doesn't fill.
            ClearData();

            // An out-of-range scanIndex leaves the grid blank instead of failing.
            if (scanIndex < 0 || scanIndex >= job.ScanCount)
                return;

            //update counts on score boxes
            for (int row = 0; row < m_rowCount; row++)
            {
                // Each row's family comes from its label's tag, so rows must have been built by
                // addRow before loading.
                ColorDriveFamily fam = findFamilyForRow(row);
                ColorDriveScore[] scores = ColorDriveUtils.SampleScoresFromScan(fam.id, job.Scans[scanIndex]);
                ColorDriveScore famScore = ColorDriveUtils.FamilyScoreFromScan(fam.id, job.Scans[scanIndex]);
                foreach (ColorDriveScore score in scores)
                {
                    int col = findColumnForScore(score);
                    Label scoreBox = findScoreBoxForPatch(col, row);
                    if (scoreBox != null)
                    {
                        // Scores with an empty backColor leave their cell blank. Values are parsed
                        // with en-US rules, so "1.5" reads as 1.5 in any user culture, and a
                        // failed parse leaves 0, shown as 0.00. F2 then formats in the current
                        // culture, e.g. 1.5 shows as 1.50 or 1,50.
                        if (score.backColor != string.Empty)
                        {
                            double val;
                            double.TryParse(score.score, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out val);
                            scoreBox.Text = val.ToString("F2");
                            scoreBox.BackColor = ColorTranslator.FromHtml(score.backColor);
                        }
                    }
                }

                // Unlike sample cells, the family box is filled without checking backColor, and
                // ColorTranslator.FromHtml reads that HTML colour text, such as #RRGGBB.
                Label famScoreBox = findFamilyScoreBoxForRow(row);
                if (famScoreBox != null)
                {
                    double val;
                    double.TryParse(famScore.score, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out val);
                    famScoreBox.Text = val.ToString("F2");
                    famScoreBox.BackColor = ColorTranslator.FromHtml(famScore.backColor);
                }
            }
        }

        /// <summary>
        /// Shared Paint handler for swatches and every score cell: draws a 2-pixel BORDER_COLOR
        /// frame over the label's full client size, after the label's own painting.
        /// </summary>
        void swatch1_Paint(object sender, PaintEventArgs e)
        {
            if (sender is Label)
            {
                Label l = sender as Label;
                Rectangle rect = new Rectangle(0, 0, l.Width, l.Height);
                e.Graphics.DrawRectangle(new Pen(BORDER_COLOR, 2), rect);
            }
        }

        /// <summary>
        /// Must be called just before the first addColumn of its group: the heading is placed over
        /// the column about to be added, at patchLabel1's position shifted by m_columnCount column
        /// steps. With 4 columns, 44-pixel swatches and a 6-pixel horizontal margin, it lands 4 ×
        /// 50 = 200 pixels right of patchLabel1.
        /// </summary>
        private void addPatchTypeLabel(string text)
        {
            if (m_patchLabelCount == 0)
            {
                patchLabel1.Text = text;
                patchLabel1.Show();
            }
            else
            {
                //add another label
                Label l = new Label();
                l.Name = "patchLabel" + (m_patchLabelCount + 1).ToString();
                l.AutoSize = patchLabel1.AutoSize;
                l.Location = patchLabel1.Location;
                l.Left += (m_columnCount * (swatch1.Width + swatch1.Margin.Horizontal));
                l.Font = patchLabel1.Font;
                l.ForeColor = patchLabel1.ForeColor;
                l.Text = text;
                this.Controls.Add(l);
            }
            m_patchLabelCount++;
        }

        /// <summary>
        /// Column 0 reuses and resets the designer swatch, row-1 score box and family score box.
        /// Later columns get a new swatch and a new row-1 score box, each shifted by m_columnCount
        /// × (width + horizontal margin); score boxes for later rows come from addRow.
        /// </summary>
        private void addColumn(ColorObject color)
        {
            if (m_columnCount == 0)
            {
                swatch1.Tag = color;
                swatch1.BackColor = color.GetColor();
                swatch1.Show();

                row1_score1.Text = string.Empty;
                row1_score1.BackColor = EMPTY_COLOR;
                row1_score1.Show();

                familyScore1.Text = string.Empty;
                familyScore1.BackColor = EMPTY_COLOR;
                familyScore1.Show();
            }
            else
            {
                //add swatch
                Label s = new Label();
                // The tag carries the ColorObject so findColumnForScore can match scores to this
                // column by name.
                s.Tag = color;
                s.Name = "swatch" + (m_columnCount + 1).ToString();
                s.Size = swatch1.Size;
                s.Location = swatch1.Location;
                s.Left += (m_columnCount * (s.Width + s.Margin.Horizontal));
                s.BorderStyle = swatch1.BorderStyle;
                s.TextAlign = swatch1.TextAlign;
                s.Font = swatch1.Font;
                s.BackColor = color.GetColor();
                s.Paint += this.swatch1_Paint;
                this.Controls.Add(s);

                //add row1_score
                Label b = new Label();
                b.Name = "row1_score" + (m_columnCount + 1).ToString();
                b.Size = row1_score1.Size;
                b.Location = row1_score1.Location;
                b.Left += (m_columnCount * (row1_score1.Width + row1_score1.Margin.Horizontal));
                b.BorderStyle = row1_score1.BorderStyle;
                b.TextAlign = row1_score1.TextAlign;
                b.Font = row1_score1.Font;
                b.BackColor = EMPTY_COLOR;
                b.Paint += this.swatch1_Paint;
                this.Controls.Add(b);

                //move the family score stuff
                this.familyLabel.Left = b.Right + 4 * b.Margin.Horizontal;
                this.familyScore1.Left = this.familyLabel.Left;
                this.seperatorLine1.Width = this.familyScore1.Right - this.seperatorLine1.Left;
            }
            m_columnCount++;
        }

        /// <summary>
        /// Adds a column for each unique solid patch on the colour bar that has a standard of the
        /// same colour type. The Solids heading is added once, just before the first such column,
        /// so the group shows no heading when no patch qualifies.
        /// </summary>
        private void addSolidColumns(Job job)
        {
            bool showLabel = false;
            ColorObject[] uniqueColors = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_SOLIDS);
            foreach (ColorObject color in uniqueColors)
            {
                ColorObject sampleStd = job.FindStandardByColorType(color.GetColorType());
                if (sampleStd != null)
                {
                    if (!showLabel)
                    {
                        addPatchTypeLabel(telraLor.Strings.StringConstants.Solids);
                        showLabel = true;
                    }
                    // The patch takes the standard's Name because findColumnForScore matches score
                    // names against it.
                    color.Name = sampleStd.Name;
                    addColumn(color);
                }
            }
        }

        /// <summary>
        /// Same pattern as addSolidColumns, for overprint patches under the Overprints heading.
        /// </summary>
        private void addOverprintColumns(Job job)
        {
            bool showLabel = false;
            ColorObject[] uniqueColors = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_OVERPRINTS);
            foreach (ColorObject color in uniqueColors)
            {
                ColorObject sampleStd = job.FindStandardByColorType(color.GetColorType());
                if (sampleStd != null)
                {
                    if (!showLabel)
                    {
                        addPatchTypeLabel(telraLor.Strings.StringConstants.Overprints);
                        showLabel = true;
                    }
                    color.Name = sampleStd.Name;
                    addColumn(color);
                }
            }
        }

        /// <summary>
        /// At most one column, for the job's substrate standard itself rather than a colour-bar
        /// patch, so its own Name is kept.
        /// </summary>
        private void addSubstrateColumns(Job job)
        {
            ColorObject color = job.FindStandardForSubstrate();
            if (color != null)
            {
                addPatchTypeLabel(telraLor.Strings.StringConstants.Substrate);
                addColumn(color);
            }
        }

        /// <summary>
        /// Gray-balance patches of type CMY25, CMY50 or CMY75 are shown only when their flag is
        /// set; any other gray-balance type goes to the default branch and is always shown, so the
        /// showCMY100 argument is not read.
        /// </summary>
        private void addGrayBalanceColumns(Job job, bool showCMY25, bool showCMY50, bool showCMY75, bool showCMY100)
        {
            bool showLabel = false;
            ColorObject[] uniqueColors = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_GRAYBAL);
            foreach (ColorObject color in uniqueColors)
            {
                bool show = false;
                ColorObject sampleStd = job.FindStandardByColorType(color.GetColorType());
                if (sampleStd != null)
                {
                    switch (color.GetColorType())
                    {
                        case ColorCMYKPlusN.ColorType.CMY25:
                            show = showCMY25;
                            break;
                        case ColorCMYKPlusN.ColorType.CMY50:
                            show = showCMY50;
                            break;
                        case ColorCMYKPlusN.ColorType.CMY75:
                            show = showCMY75;
                            break;
                        default:
                            show = true;
                            break;
                    }
                    if (show)
                    {
                        if (!showLabel)
                        {
                            addPatchTypeLabel(telraLor.Strings.StringConstants.GrayBalance);
                            showLabel = true;
                        }
                        color.Name = sampleStd.Name;
                        addColumn(color);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses column groups from the families' patch types, matched case-insensitively by
        /// substring; a TINT family also turns on the solids group. Groups are added in the fixed
        /// order solids, overprints, substrate, gray balance, whatever order the families come in.
        /// </summary>
        private void initColumns(Job job, ColorDriveFamily[] families)
        {
            bool showSolids = false;
            bool showOverprints = false;
            bool showCMY25 = false;
            bool showCMY50 = false;
            bool showCMY75 = false;
            bool showCMY100 = false;
            bool showSubstrate = false;
            foreach(ColorDriveFamily fam in families)
            {
                string patchTypeUpper = fam.patchType.ToUpper();
                if (patchTypeUpper.Contains("SOLID"))
                    showSolids = true;
                else if (patchTypeUpper.Contains("TINT"))
                    showSolids = true;
                else if (patchTypeUpper.Contains("OVERPRINT"))
                    showOverprints = true;
                else if (patchTypeUpper.Contains("GRAY"))
                {
                    // Gray families are split by name: one containing GB-50 sets showCMY50, and a
                    // gray family naming none of GB-25, GB-50 or GB-75 sets showCMY100.
                    if (fam.name.ToUpper().Contains("GB-50"))
                        showCMY50 = true;
                    else if (fam.name.ToUpper().Contains("GB-25"))
                        showCMY25 = true;
                    else if (fam.name.ToUpper().Contains("GB-75"))
                        showCMY75 = true;
                    else
                        showCMY100 = true;
                }
                else if (patchTypeUpper.Contains("PAPER"))
                    showSubstrate = true;
            }

            if (showSolids)
                addSolidColumns(job);
            if (showOverprints)
                addOverprintColumns(job);
            if (showSubstrate)
                addSubstrateColumns(job);
            if (showCMY25 || showCMY50 || showCMY75 || showCMY100)
                addGrayBalanceColumns(job, showCMY25, showCMY50, showCMY75, showCMY100);
        }

        /// <summary>
        /// Row 0 reuses the designer label, and its cells were already made by addColumn. Each
        /// later row, at zero-based index m_rowCount, gets a separator, a family label, one score
        /// box per current column and a family score box, each placed at its template plus
        /// m_rowCount × deltaY.
        /// </summary>
        private void addRow(ColorDriveFamily fam)
        {
            string guiName = GUINameFromScoreFamily(fam);
            if (m_rowCount == 0)
            {
                familyLabel_row1.Tag = fam;
                familyLabel_row1.Text = guiName;
                familyLabel_row1.Show();
            }
            else
            {
                // deltaY is a score box's height plus the vertical margins of box and separator:
                // height 30 with margins 6 and 6 gives 42, so the third row (m_rowCount 2) sits 84
                // pixels below the first. deltaX equals the column step addColumn uses.
                int deltaY = row1_score1.Height + row1_score1.Margin.Vertical + seperatorLine1.Margin.Vertical;
                int deltaX = row1_score1.Width + row1_score1.Margin.Horizontal;
                
                SeperatorLine sep = new SeperatorLine();
                sep.Name = "seperatorLine" + (m_rowCount + 1).ToString();
                sep.Location = new Point(seperatorLine1.Left, seperatorLine1.Top + (m_rowCount * deltaY));
                sep.Size = seperatorLine1.Size;
                sep.ForeColor = seperatorLine1.ForeColor;
                this.Controls.Add(sep);
                //add family label
                Label fl = new Label();
                fl.Name = "familyLabel_row" + (m_rowCount + 1).ToString();
                fl.Tag = fam;
                fl.Text = guiName;
                fl.Font = familyLabel_row1.Font;
                fl.TextAlign = familyLabel_row1.TextAlign;
                fl.Size = familyLabel_row1.Size;
                fl.Location = new Point(familyLabel_row1.Left, familyLabel_row1.Top + (m_rowCount * deltaY));
                this.Controls.Add(fl);
                //add score boxes
                for (int col = 0; col < m_columnCount; col++)
                {
                    Label l = new Label();
                    l.Name = string.Format("row{0:D}_score{1:D}", m_rowCount + 1, col + 1);
                    l.BorderStyle = row1_score1.BorderStyle;
                    l.Font = row1_score1.Font;
                    l.TextAlign = row1_score1.TextAlign;
                    l.Size = row1_score1.Size;
                    l.Location = new Point(row1_score1.Left + (col * deltaX), row1_score1.Top + (m_rowCount * deltaY));
                    l.BackColor = EMPTY_COLOR;
                    l.Paint += swatch1_Paint;
                    this.Controls.Add(l);
                }
                //add family score box
                Label fb = new Label();
                fb.Name = string.Format("familyScore{0:D}", m_rowCount + 1);
                fb.BorderStyle = familyScore1.BorderStyle;
                fb.Font = familyScore1.Font;
                fb.TextAlign = familyScore1.TextAlign;
                fb.Size = familyScore1.Size;
                fb.Location = new Point(familyScore1.Left, familyScore1.Top + (m_rowCount * deltaY));
                fb.BackColor = EMPTY_COLOR;
                fb.Paint += swatch1_Paint;
                this.Controls.Add(fb);
            }
            m_rowCount++;
        }

        /// <summary>
        /// Removes every added heading, swatch, cell, label and separator, keeping the designer
        /// originals by their "1" names, then zeroes the counts. Walking backwards keeps RemoveAt
        /// from shifting controls not yet visited. Kept templates keep their old tag, text and
        /// colour until addColumn or addRow overwrites them.
        /// </summary>
        private void clearScoreFamilies()
        {
            for (int x = this.Controls.Count - 1; x >= 0; x--)
            {
                Control c = this.Controls[x];
                if (c is Label)
                {
                    if (c.Name.StartsWith("patchLabel"))
                    {
                        if (c.Name != "patchLabel1")
                            this.Controls.RemoveAt(x);
                    }
                    else if (c.Name.StartsWith("swatch"))
                    {
                        if (c.Name != "swatch1")
                            this.Controls.RemoveAt(x);
                    }
                    else if (c.Name.Contains("_score"))
                    {
                        // Every rowN_scoreM box contains "_score"; familyScoreN has no underscore,
                        // so it reaches its own branch below.
                        if (c.Name != "row1_score1")
                            this.Controls.RemoveAt(x);
                    }
                    else if (c.Name.StartsWith("familyLabel_row"))
                    {
                        if (c.Name != "familyLabel_row1")
                            this.Controls.RemoveAt(x);
                    }
                    else if (c.Name.StartsWith("familyScore"))
                    {
                        if (c.Name != "familyScore1")
                            this.Controls.RemoveAt(x);
                    }
                }
                else if (c is SeperatorLine)
                {
                    if (c.Name != "seperatorLine1")
                        this.Controls.RemoveAt(x);
                }
            }
            m_patchLabelCount = 0;
            m_columnCount = 0;
            m_rowCount = 0;
        }

        /// <summary>
        /// Makes a family name into display text: a leading "d" on the first word becomes Δ and OPA
        /// in it becomes Opacity. For TINT families a leading T is dropped from the second word;
        /// for other families a second word of SUB becomes Paper. Each word gets a leading space,
        /// so "dE T50" of a TINT family gives " ΔE 50".
        /// </summary>
        public static string GUINameFromScoreFamily(ColorDriveFamily family)
        {
            string[] tokens = family.name.Split(' ');
            if (tokens.Length > 0)
            {
                if (tokens[0].StartsWith("d"))
                {
                    string r = tokens[0].Remove(0, 1);
                    tokens[0] = "Δ" + r;
                }
                if (tokens[0].Contains("OPA"))
                {
                    tokens[0] = tokens[0].Replace("OPA", "Opacity");
                }
            }
            if (tokens.Length > 1)
            {
                if (family.patchType.ToUpper() == "TINT")
                {
                    if (tokens[1].StartsWith("T"))
                        tokens[1] = tokens[1].Remove(0, 1);
                }
                else if (tokens[1].ToUpper() == "SUB")
                {
                    tokens[1] = "Paper";
                }
            }
            string result = string.Empty;
            for (int x = 0; x < tokens.Length; x++)
            {
                result += " ";
                result += tokens[x];
            }

            return result;
        }

        private void updateControls()
        {
        }

        private void familyLabel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows averages over all production scans. For each row, addScores sums the scores from
        /// every scan position by position, averageScores divides by the scan count, and the cells
        /// are written as in LoadFromScan. With no production scans the grid is only cleared.
        /// </summary>
        internal void LoadFromAvgProdScans(Job job)
        {
            ClearData();

            int[] prodScans = job.GetProductionScanIndexes();
            if (prodScans.Length == 0)
                return;

            List<ColorDriveScore> avgScores = new List<ColorDriveScore>();
            List<ColorDriveScore> avgFamScores = new List<ColorDriveScore>();

            int scanCount = 0;
            //update counts on score boxes
            for (int row = 0; row < m_rowCount; row++)
            {
                ColorDriveFamily fam = findFamilyForRow(row);
                // Totals restart for each row, so a row's averages draw only on its own family's
                // scores.
                avgScores = new List<ColorDriveScore>();
                avgFamScores = new List<ColorDriveScore>();
                scanCount = 0;
                foreach (int prodScanIndex in prodScans)
                {
                    ColorDriveScore[] intScores = ColorDriveUtils.SampleScoresFromScan(fam.id, job.Scans[prodScanIndex]);
                    // Sums line up by position in each scan's array, not by score name, so every
                    // scan is expected to list a family's sample scores in the same order.
                    avgScores = addScores(intScores, avgScores);
                    // The single family score is wrapped in a one-element array so the same
                    // summing applies; famScores then holds one entry per row.
                    ColorDriveScore[] intFam = new ColorDriveScore[1];
                    intFam[0] = ColorDriveUtils.FamilyScoreFromScan(fam.id, job.Scans[prodScanIndex]);
                    avgFamScores = addScores(intFam, avgFamScores);
                    scanCount++;
                }
                ColorDriveScore[] scores = new ColorDriveScore[avgScores.Count];
                ColorDriveScore[] famScores = new ColorDriveScore[avgFamScores.Count];
                if (scanCount > 0)
                {
                    scores = averageScores(avgScores, scanCount);
                    famScores = averageScores(avgFamScores, scanCount);
                }
                foreach (ColorDriveScore score in scores)
                {
                    int col = findColumnForScore(score);
                    Label scoreBox = findScoreBoxForPatch(col, row);
                    if (scoreBox != null)
                    {
                        if (score.backColor != string.Empty)
                        {
                            double val;
                            double.TryParse(score.score, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out val);
                            scoreBox.Text = val.ToString("F2");
                            scoreBox.BackColor = ColorTranslator.FromHtml(score.backColor);
                        }
                    }
                }

                Label famScoreBox = findFamilyScoreBoxForRow(row);
                if (famScoreBox != null)
                {
                    double val;
                    // famScores[0] holds the averaged family value; its backColor is the one from
                    // the last production scan, as addScores keeps the latest object.
                    double.TryParse(famScores[0].score, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out val);
                    famScoreBox.Text = val.ToString("F2");
                    famScoreBox.BackColor = ColorTranslator.FromHtml(famScores[0].backColor);
                }
            }
        }

        /// <summary>
        /// Divides each summed score by scanCount and writes it back as en-US text; a sum of 4.5
        /// over 3 scans becomes "1.5". Fields other than score come from the entry passed in.
        /// </summary>
        ColorDriveScore[] averageScores(List<ColorDriveScore> intScores, int scanCount)
        {
            ColorDriveScore[] avgScores = new ColorDriveScore[intScores.Count];
            ColorDriveScore[] intScoresArr = intScores.ToArray();
            for (int i = 0; i < intScoresArr.Length; i++)
            {
                avgScores[i] = intScoresArr[i];
                double val;
                double.TryParse(intScoresArr[i].score, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out val);
                avgScores[i].score = ((val) / scanCount).ToString(CultureInfo.GetCultureInfo("en-US"));
            }
            return avgScores;
        }

        /// <summary>
        /// Builds a new running-total list: entry i is the newest scan's score object with its
        /// score set to that value plus the earlier total at the same index. Entries past the end
        /// of the earlier list start from 0, and earlier totals beyond scores.Length are dropped.
        /// Earlier ["1.2"] with new ["0.8", "2"] gives ["2", "2"].
        /// </summary>
        List<ColorDriveScore> addScores(ColorDriveScore[] scores, List<ColorDriveScore> intListScores)
        {
            List<ColorDriveScore> avgScores = new List<ColorDriveScore>();
            ColorDriveScore[] avgScoresArr = intListScores.ToArray();
            for (int i = 0; i < scores.Length; i++)
            {
                avgScores.Add(scores[i]);
                double val;
                double.TryParse(scores[i].score, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out val);
                double total = 0;
                if (i < avgScoresArr.Length)
                    double.TryParse(avgScoresArr[i].score, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out total);
                avgScores[i].score = (total + val).ToString(CultureInfo.GetCultureInfo("en-US"));
            }
            return avgScores;
        }
    }
}
