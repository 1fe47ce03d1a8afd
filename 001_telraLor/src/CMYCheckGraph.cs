/*
 * Renders three signed values as cyan, magenta and yellow arrow-shaped bars that grow up or down
 * from a center line, and shows the result as the control's BackgroundImage. Callers set margins,
 * decimal places and plot background through write-only properties, then call LoadData, which
 * draws the bitmap at the control's current size and font. imageForCMYBars stores dMax in m_yRange
 * before calling drawYAxisLabels, which reads it to label the vertical scale. Both axis-label
 * helpers rebuild the plot rectangle from m_margin on their own. UnloadData clears the image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace telraLor
{
    public class CMYCheckGraph : UserControl
    {
        #region Member Fields
        /// <summary>
        /// Space between the control edge and the plot area: the left margin holds the Y labels and
        /// the bottom margin holds the C/M/Y labels.
        /// </summary>
        Padding m_margin;
        Color m_graphBackColor = Color.White;
        /// <summary>
        /// Half the vertical span in data units, so the plot covers -m_yRange to +m_yRange; each
        /// LoadData overwrites it with its dMax.
        /// </summary>
        double m_yRange = 4;
        /// <summary>
        /// Rounding used for both the bar value labels and the Y axis labels.
        /// </summary>
        int m_decimalPlaces = 2;
        #endregion

        #region Public Properties
        /// <summary>
        /// Margins are read only while rendering, so a change shows only at the next LoadData.
        /// </summary>
        public Padding Margins
        {
            set { m_margin = value; }
        }

        public int DecimalPlaces
        {
            set { m_decimalPlaces = value; }
        }

        public Color GraphBackColor
        {
            set { m_graphBackColor = value; }
        }
        #endregion

        #region Constructors
        public CMYCheckGraph()
        {
            // Default margins.
            m_margin = new Padding(36, 12, 5, 24);

            InitializeComponent();                      // Windows Form Deginer method
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Turns a bar rectangle into a five-point outline whose far end is a point. For an up bar
        /// with Left 41, Right 61 and Top 50, the points are (41,Bottom), (41,58), (51,50),
        /// (61,58), (61,Bottom). A down bar mirrors this, with the point at Bottom.
        /// </summary>
        private Point[] barRectToPolygonPoints(Rectangle barRect, bool isUp)
        {
            Point[] points = new Point[5];

            if (isUp)
            {
                points[0] = new Point(barRect.Left, barRect.Bottom);
                points[1] = new Point(barRect.Left, barRect.Top + 8);
                points[2] = new Point((barRect.Left + barRect.Right) / 2, barRect.Top);
                points[3] = new Point(barRect.Right, barRect.Top + 8);
                points[4] = new Point(barRect.Right, barRect.Bottom);
            }
            else
            {
                points[0] = new Point(barRect.Left, barRect.Top);
                points[1] = new Point(barRect.Left, barRect.Bottom - 8);
                points[2] = new Point((barRect.Left + barRect.Right) / 2, barRect.Bottom);
                points[3] = new Point(barRect.Right, barRect.Bottom - 8);
                points[4] = new Point(barRect.Right, barRect.Top);
            }

            return points;
        }

        /// <summary>
        /// Draws the whole graph into a new bitmap the size of the control: plot background, grid,
        /// up to three bars with value labels, frame, then axis labels.
        /// </summary>
        private Image imageForCMYBars(double dC, double dM, double dY, double dMax)
        {
            // Must be set before drawYAxisLabels runs, so the axis labels match the bar scale.
            m_yRange = dMax;

            Size graphSize = this.Size;         // Control size
            Font rscLabelFont = this.Font;

            int iGraphWidth = graphSize.Width;
            int iGraphHeight = graphSize.Height;

            Bitmap imageGraph = new Bitmap(iGraphWidth, iGraphHeight);
            Graphics g = Graphics.FromImage(imageGraph);

            g.Clear(this.BackColor);
            g.ResetTransform();
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Plot area in control coordinates. With the default margins (36,12,5,24) on a 136x232
            // control, this gives x 36, y 12, width 95, height 196.
            Rectangle rectGraph = new Rectangle(m_margin.Left, m_margin.Top,
                this.Width - m_margin.Horizontal, this.Height - m_margin.Vertical);

            iGraphWidth = rectGraph.Width;
            iGraphHeight = rectGraph.Height;

            // Pixels per data unit, because the plot height spans 2*m_yRange units. For example,
            // 196 / (2*4) = 24.5.
            double dRangeHalf = (double)iGraphHeight / (2.0 * m_yRange);

            // Fill graph background.
            g.FillRectangle(new SolidBrush(m_graphBackColor), rectGraph);

            // Draw interval grid lines.
            g.DrawLine(Pens.Silver, rectGraph.Left, rectGraph.Top + iGraphHeight / 4,
                                    rectGraph.Right - 1, rectGraph.Top + iGraphHeight / 4);

            // The center line is the zero level. The lines at 1/4 and 3/4 line up with the middle
            // three of the five Y labels.
            g.DrawLine(Pens.Silver, rectGraph.Left, rectGraph.Top + iGraphHeight / 2,
                                    rectGraph.Right - 1, rectGraph.Top + iGraphHeight / 2);

            g.DrawLine(Pens.Silver, rectGraph.Left, rectGraph.Top + 3 * iGraphHeight / 4,
                                    rectGraph.Right - 1, rectGraph.Top + 3 * iGraphHeight / 4);

            // Draw data range bars.
            Color barColor = System.Drawing.Color.Cyan;

            int iTop, iBottom;
            String sPlus = String.Empty;

            // Each bar owns one third of the plot width. For a width of 95 this is 31 px; the
            // remainder pixels stay unused on the right.
            int iColumnWidth = iGraphWidth / 3;

            // Cyan bar.
            if (dC != 0)
            {
                // Positive bars end one pixel above the center line and grow upward. Negative bars
                // start on the center line and grow downward. Both are clamped to the plot area.
                // Example: dC 1.5 at 24.5 px/unit gives iBottom 97 and iTop 97 - 36 = 61, so the
                // bar is 37 px tall.
                if (dC >= 0)
                {
                    iBottom = iGraphHeight / 2 - 1;
                    iTop = Math.Max(0, iBottom - (int)(dRangeHalf * dC));
                }
                else
                {
                    iTop = iGraphHeight / 2;
                    iBottom = Math.Min(iGraphHeight, iTop + (int)(dRangeHalf * -dC));
                }

                // The bar is inset 5 px into its column and is 11 px narrower than the column,
                // which leaves gaps between bars. Coordinates are relative to the plot until the
                // offset moves them into control space.
                Rectangle barRect = new Rectangle(5, iTop, iColumnWidth - 11, iBottom - iTop + 1);
                barRect.Offset(rectGraph.Location);

                // dC is never zero here, so the >= test simply selects the direction.
                Point[] pts = barRectToPolygonPoints(barRect, dC >= 0);

                g.FillPolygon(new SolidBrush(barColor), pts);
                g.DrawPolygon(Pens.Silver, pts);

                // Only positive values get an explicit "+"; negative values already carry their
                // minus sign from ToString, which uses the current culture.
                sPlus = (dC > 0) ? "+" : String.Empty;
                sPlus += Math.Round(dC, m_decimalPlaces).ToString();

                // The label sits one font height above a positive bar's point, or just below a
                // negative bar's end.
                if (dC >= 0)
                {
                    Rectangle numLabelRect = new Rectangle(5, iTop - rscLabelFont.Height,
                            iColumnWidth - 11, rscLabelFont.Height);
                    numLabelRect.Offset(rectGraph.Location);

                    g.DrawString(sPlus, rscLabelFont, Brushes.Black, numLabelRect);
                }
                else
                {
                    Rectangle numLabelRect = new Rectangle(5, iBottom,
                            iColumnWidth - 11, rscLabelFont.Height);
                    numLabelRect.Offset(rectGraph.Location);

                    g.DrawString(sPlus, rscLabelFont, Brushes.Black, numLabelRect);
                }
            }

            // Magenta bar
            if (dM != 0)
            {
                // Same steps as the cyan bar, in the second column.
                barColor = System.Drawing.Color.Magenta;

                if (dM >= 0)
                {
                    iBottom = iGraphHeight / 2 - 1;
                    iTop = Math.Max(0, iBottom - (int)(dRangeHalf * dM));
                }
                else
                {
                    iTop = iGraphHeight / 2;
                    iBottom = Math.Min(iGraphHeight, iTop + (int)(dRangeHalf * -dM));
                }

                Rectangle barRect = new Rectangle(iColumnWidth + 5, iTop, iColumnWidth - 11, iBottom - iTop + 1);
                barRect.Offset(rectGraph.Location);

                Point[] pts = barRectToPolygonPoints(barRect, dM >= 0);

                g.FillPolygon(new SolidBrush(barColor), pts);
                g.DrawPolygon(Pens.Silver, pts);

                sPlus = (dM > 0) ? "+" : String.Empty;
                sPlus += Math.Round(dM, m_decimalPlaces).ToString();

                if (dM >= 0)
                {
                    Rectangle numLabelRect = new Rectangle(iColumnWidth + 5, iTop - rscLabelFont.Height,
                            iColumnWidth - 11, rscLabelFont.Height);
                    numLabelRect.Offset(rectGraph.Location);

                    g.DrawString(sPlus, rscLabelFont, Brushes.Black, numLabelRect);
                }
                else
                {
                    Rectangle numLabelRect = new Rectangle(iColumnWidth + 5, iBottom,
                            iColumnWidth - 11, rscLabelFont.Height);
                    numLabelRect.Offset(rectGraph.Location);

                    g.DrawString(sPlus, rscLabelFont, Brushes.Black, numLabelRect);
                }
            }

            // Yellow bar.
            if (dY != 0)
            {
                // Same steps again, in the third column.
                barColor = System.Drawing.Color.Yellow;

                if (dY >= 0)
                {
                    iBottom = iGraphHeight / 2 - 1;
                    iTop = Math.Max(0, iBottom - (int)(dRangeHalf * dY));
                }
                else
                {
                    iTop = iGraphHeight / 2;
                    iBottom = Math.Min(iGraphHeight, iTop + (int)(dRangeHalf * -dY));
                }

                Rectangle barRect = new Rectangle(iColumnWidth * 2 + 5, iTop, iColumnWidth - 11, iBottom - iTop + 1);
                barRect.Offset(rectGraph.Location);

                Point[] pts = barRectToPolygonPoints(barRect, dY >= 0);

                g.FillPolygon(new SolidBrush(barColor), pts);
                g.DrawPolygon(Pens.Silver, pts);

                sPlus = (dY > 0) ? "+" : String.Empty;
                sPlus += Math.Round(dY, m_decimalPlaces).ToString();

                if (dY >= 0)
                {
                    Rectangle numLabelRect = new Rectangle(iColumnWidth * 2 + 5, iTop - rscLabelFont.Height,
                            iColumnWidth - 11, rscLabelFont.Height);
                    numLabelRect.Offset(rectGraph.Location);

                    g.DrawString(sPlus, rscLabelFont, Brushes.Black, numLabelRect);
                }
                else
                {
                    Rectangle numLabelRect = new Rectangle(iColumnWidth * 2 + 5, iBottom,
                            iColumnWidth - 11, rscLabelFont.Height);
                    numLabelRect.Offset(rectGraph.Location);

                    g.DrawString(sPlus, rscLabelFont, Brushes.Black, numLabelRect);
                }
            }

            // Draw graph frame
            g.DrawRectangle(Pens.Gray, rectGraph.Left, rectGraph.Top, rectGraph.Width - 1, rectGraph.Height - 1);

            // Draw X axis category labels.
            drawXAxisLabels(g);

            // Draw Y axis interval labels.
            drawYAxisLabels(g, m_decimalPlaces);

            // The Graphics is disposed here, but the bitmap is returned and becomes the caller's.
            g.Flush();
            g.Save();
            g.Dispose();

            return imageGraph;
        }

        /// <summary>
        /// Writes five right-aligned labels into the left margin, from +m_yRange down to -m_yRange
        /// in steps of m_yRange/2. For a range of 4 these are 4, 2, 0, -2 and -4.
        /// </summary>
        private void drawYAxisLabels(Graphics g, int decimalPlaces)
        {
            Rectangle rectGraph = new Rectangle(m_margin.Left, m_margin.Top,
                               this.Width - m_margin.Horizontal, this.Height - m_margin.Vertical);

            int iIntervalCount = 5;
            Font rscLabelFont = this.Font;

            // The slot height is a quarter of the plot height, the same as the grid spacing. The
            // first slot starts half a font height above the plot top, so each label's text
            // centers on its grid line.
            RectangleF numLabelRect = new Rectangle(0, (int)(rectGraph.Top - rscLabelFont.GetHeight() / 2),
                                rectGraph.Left, rectGraph.Height / (iIntervalCount - 1));

            Pen darkPen = new Pen(this.ForeColor);
            SolidBrush darkBrush = new SolidBrush(this.ForeColor);
            StringFormat sfRight = new StringFormat();

            sfRight.Alignment = StringAlignment.Far;

            double dMin = -m_yRange;
            double dMax = m_yRange;
            double dStep = (dMax - dMin) / (iIntervalCount - 1);

            double dY = dMax;
            for (int i = 0; i < iIntervalCount; i++)
            {
                String number = Math.Round(dY, decimalPlaces).ToString();

                g.DrawString(number, rscLabelFont, darkBrush, numLabelRect, sfRight);
                numLabelRect.Y += numLabelRect.Height;

                dY -= dStep;
            }
        }

        /// <summary>
        /// Centers "C", "M" and "Y" under each third of the plot, starting 3 px below it inside the
        /// bottom margin.
        /// </summary>
        private void drawXAxisLabels(Graphics g)
        {
            Rectangle rectGraph = new Rectangle(m_margin.Left, m_margin.Top,
                               this.Width - m_margin.Horizontal, this.Height - m_margin.Vertical);

            Font rscLabelFont = this.Font;

            // The label height comes from the bottom margin, so a bottom margin of 3 or less
            // leaves no room for these labels.
            RectangleF numLabelRect = new RectangleF(rectGraph.Left, rectGraph.Bottom + 3,
                                rectGraph.Width / 3, m_margin.Bottom - 3);
            StringFormat sfCenter = new StringFormat();

            sfCenter.Alignment = StringAlignment.Center;

            g.DrawString("C", rscLabelFont, Brushes.Black, numLabelRect, sfCenter);
            numLabelRect.Offset(numLabelRect.Width, 0);
            g.DrawString("M", rscLabelFont, Brushes.Black, numLabelRect, sfCenter);
            numLabelRect.Offset(numLabelRect.Width, 0);
            g.DrawString("Y", rscLabelFont, Brushes.Black, numLabelRect, sfCenter);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Replaces the displayed image with a freshly rendered one that uses the current size,
        /// font and property values.
        /// </summary>
        public void LoadData(double dC, double dM, double dY, double dMax)
        {
            BackgroundImage = imageForCMYBars(dC, dM, dY, dMax);
        }

        /// <summary>
        /// After this the control shows only its BackColor; LoadData can render again later.
        /// </summary>
        public void UnloadData()
        {
            BackgroundImage = null;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components, so usually only the base
            // cleanup runs.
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
            this.SuspendLayout();
            // 
            // CMYCheckGraph
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "CMYCheckGraph";
            this.Size = new System.Drawing.Size(136, 232);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
