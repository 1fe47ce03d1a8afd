/*
 * Draws one or two vertical bars for signed deltas around a zero line, renders them into a new
 * bitmap and shows that bitmap as the control's BackgroundImage. LoadCMYKData draws two bars, a
 * gray one labelled "CMY" on the left and a black one labelled "K" on the right. LoadCMYData draws
 * one gray bar across the whole plot, and UnloadData clears the image. Each render first stores
 * its axis half-range in yRange, then calls the two label methods, which read yRange and margin.
 * Margins, DecimalPlaces and GraphBackColor are read only while rendering, so changing them takes
 * effect on the next Load call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Zalterix.Object;

namespace telraLor
{
    public partial class DeltaCMYKGraph : UserControl
    {
        /// <summary>
        /// Insets the plot rectangle inside the control; both image methods and both label methods
        /// rebuild the rectangle from this value.
        /// </summary>
        public Padding Margins {
            set { margin = value; }
        }
        /// <summary>
        /// Number of digits for the bar value text and the Y tick labels, used to build a format
        /// such as "F2".
        /// </summary>
        public int DecimalPlaces {
            set { decimalPlaces = value; }
        }
        /// <summary>
        /// Fills only the plot rectangle; the rest of the bitmap is cleared with the control's own
        /// BackColor.
        /// </summary>
        public Color GraphBackColor {
            set { backColor = value; }
        }

    #region Data Members

        System.Drawing.Color backColor               = Color.White;
        Padding        margin;
        /// <summary>
        /// Half-span of the Y axis. Each image method overwrites it with its max argument before
        /// calling drawYAxisLabels, so the tick labels match the bars just drawn.
        /// </summary>
        double         yRange                        = 10;
        int            decimalPlaces                 = 2;

    #endregion


        public DeltaCMYKGraph() {
            // The default leaves 36 px on the left for the right-aligned Y labels and 24 px at the
            // bottom for the X labels; a host can replace it through Margins.
            margin = new Padding(36, 12, 5, 24);
            InitializeComponent();
        }

        // Can use this when we want to display the K on the graph.
        Image imageForDeltaCMYK(double deltaCMY, double deltaK, double maxL) {
            // Scales the axis so that maxL reaches the plot's top or bottom edge; yRange must be
            // set before drawYAxisLabels runs below.
            yRange = maxL;

            Size imgSize = this.Size;
            Font font = this.Font;
            int width = imgSize.Width;
            int height = imgSize.Height;

            Bitmap bm = new Bitmap(width, height);

            Graphics g = Graphics.FromImage(bm);
            g.Clear(this.BackColor);

            g.ResetTransform();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Control size minus the margins. Bar and label positions below are computed relative
            // to this rectangle and then shifted by Offset(clientRect.Location).
            Rectangle clientRect = new Rectangle(margin.Left, margin.Top, this.Width - (margin.Horizontal), this.Height - (margin.Vertical));
            width = clientRect.Width;
            height = clientRect.Height;

            // Pixels per unit, because the axis spans -maxL..+maxL over the plot height. Example:
            // height 200 and maxL 2 give 50 px per unit, so a delta of 1.5 draws a bar 75 px tall.
            double height_per_test = height / (2.0 * maxL);

            g.FillRectangle(new SolidBrush(backColor), clientRect);

            // The gridlines at one quarter, one half and three quarters of the height line up with
            // the middle three of the five Y tick labels; the half line is the zero line.
            g.DrawLine(Pens.Silver, clientRect.Left, clientRect.Top + height / 4, clientRect.Right - 1, clientRect.Top + height / 4);
            g.DrawLine(Pens.Silver, clientRect.Left, clientRect.Top + height / 2, clientRect.Right - 1, clientRect.Top + height / 2);
            g.DrawLine(Pens.Silver, clientRect.Left, clientRect.Top + 3 * height / 4, clientRect.Right - 1, clientRect.Top + 3 * height / 4);

            Color drawColor = Color.Gray;
            int yPos, negYPos;
            string tickText = string.Empty;

            // Each bar gets half the plot width; its rectangle starts 5 px in and is 11 px
            // narrower, which leaves a gap between the two bars.
            int barWidth = width / 2;

            // A zero delta draws neither a bar nor its value text.
            if (deltaCMY != 0) {
                // Positive bars grow up from the row just above the middle and negative bars grow
                // down from the middle row; Math.Max and Math.Min clip them to the plot. With
                // height 200 and 50 px per unit, 1.5 gives yPos 99, negYPos 24 and a bar 76 px
                // tall, while -1.5 gives negYPos 100 and yPos 175.
                if (deltaCMY >= 0) {
                    yPos = (height / 2) - 1;
                    negYPos = Math.Max(0, yPos - (int)(height_per_test * deltaCMY));
                } else {
                    negYPos = height / 2;
                    yPos = Math.Min(height, negYPos + (int)(height_per_test * -deltaCMY));
                }

                Rectangle r = new Rectangle(5, negYPos, barWidth - 11, yPos - negYPos + 1);
                r.Offset(clientRect.Location);
                g.FillRectangle(new SolidBrush(drawColor), r);
                // A "+" is added only for positive values, and negative values get their minus
                // sign from formatting; with 2 places, 0.256 becomes "+0.26".
                string format = "F" + decimalPlaces.ToString();
                tickText = (deltaCMY > 0) ? "+" : string.Empty;
                tickText += Math.Round(deltaCMY, decimalPlaces).ToString(format);

                // The value sits one font height above a positive bar's top, or just below a
                // negative bar's bottom, so it is placed past the end of the bar.
                if (deltaCMY >= 0) {
                    Rectangle r2 = new Rectangle(5, negYPos - font.Height, barWidth, font.Height);
                    r2.Offset(clientRect.Location);
                    g.DrawString(tickText, font, Brushes.Black, r2);
                } else {
                    Rectangle r2 = new Rectangle(5, yPos, barWidth, font.Height);
                    r2.Offset(clientRect.Location);
                    g.DrawString(tickText, font, Brushes.Black, r2);
                }
            }

            if (deltaK != 0) {
                // The K bar is black and sits in the right half (x = barWidth + 5); apart from
                // that it is computed exactly like the CMY bar.
                drawColor = Color.Black;

                if (deltaK >= 0) {
                    yPos = (height / 2) - 1;
                    negYPos = Math.Max(0, yPos - (int)(height_per_test * deltaK));
                } else {
                    negYPos = height / 2;
                    yPos = Math.Min(height, negYPos + (int)(height_per_test * -deltaK));
                }

                Rectangle r = new Rectangle(barWidth + 5, negYPos, barWidth - 11, yPos - negYPos + 1);
                r.Offset(clientRect.Location);
                g.FillRectangle(new SolidBrush(drawColor), r);

                string format = "F" + decimalPlaces.ToString();
                tickText = (deltaK > 0) ? "+" : string.Empty;
                tickText += Math.Round(deltaK, decimalPlaces).ToString(format);

                if (deltaK >= 0) {
                    Rectangle r2 = new Rectangle(barWidth + 5, negYPos - font.Height, barWidth, font.Height);
                    r2.Offset(clientRect.Location);
                    g.DrawString(tickText, font, Brushes.Black, r2);
                } else {
                    Rectangle r2 = new Rectangle(barWidth + 5, yPos, barWidth, font.Height);
                    r2.Offset(clientRect.Location);
                    g.DrawString(tickText, font, Brushes.Black, r2);
                }
            }

            // Outline the grapher.
            g.DrawRectangle(Pens.Gray, clientRect.Left, clientRect.Top, clientRect.Width - 1, clientRect.Height - 1);

            // One X label per bar slot, because drawXAxisLabels splits the plot width into equal
            // cells by label count.
            string[] labels = { "CMY", "K" };

            drawXAxisLabels(g, labels);
            drawYAxisLabels(g, decimalPlaces);

            g.Flush();
            g.Save();
            // Releases the Graphics; the bitmap itself goes back to the caller, which shows it as
            // BackgroundImage.
            g.Dispose();

            return bm;
        }       // End imageForDeltaCMYK(...)

        Image imageForDeltaCMY(double deltaCMY, double maxCMY) {
            // Single-bar variant of imageForDeltaCMYK with the same scaling, but barWidth is the
            // full plot width and only "CMY" is shown below the plot.
            yRange = maxCMY;

            Size imgSize = this.Size;
            Font font = this.Font;
            int width = imgSize.Width;
            int height = imgSize.Height;

            Bitmap bm = new Bitmap(width, height);

            Graphics g = Graphics.FromImage(bm);
            g.Clear(this.BackColor);

            g.ResetTransform();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            Rectangle clientRect = new Rectangle(margin.Left, margin.Top, this.Width - (margin.Horizontal), this.Height - (margin.Vertical));
            width = clientRect.Width;
            height = clientRect.Height;

            double height_per_test = height / (2.0 * maxCMY);

            g.FillRectangle(new SolidBrush(backColor), clientRect);

            g.DrawLine(Pens.Silver, clientRect.Left, clientRect.Top + height / 4, clientRect.Right - 1, clientRect.Top + height / 4);
            g.DrawLine(Pens.Silver, clientRect.Left, clientRect.Top + height / 2, clientRect.Right - 1, clientRect.Top + height / 2);
            g.DrawLine(Pens.Silver, clientRect.Left, clientRect.Top + 3 * height / 4, clientRect.Right - 1, clientRect.Top + 3 * height / 4);

            Color drawColor = Color.Gray;
            int yPos, negYPos;
            string tickText = string.Empty;

            int barWidth = width;

            if (deltaCMY != 0) {
                if (deltaCMY >= 0) {
                    yPos = (height / 2) - 1;
                    negYPos = Math.Max(0, yPos - (int)(height_per_test * deltaCMY));
                } else {
                    negYPos = height / 2;
                    yPos = Math.Min(height, negYPos + (int)(height_per_test * -deltaCMY));
                }

                Rectangle r = new Rectangle(5, negYPos, barWidth - 11, yPos - negYPos + 1);
                r.Offset(clientRect.Location);
                g.FillRectangle(new SolidBrush(drawColor), r);

                string format = "F" + decimalPlaces.ToString();
                tickText = (deltaCMY > 0) ? "+" : string.Empty;
                tickText += Math.Round(deltaCMY, decimalPlaces).ToString(format);

                if (deltaCMY >= 0) {
                    Rectangle r2 = new Rectangle(5, negYPos - font.Height, barWidth, font.Height);
                    r2.Offset(clientRect.Location);
                    g.DrawString(tickText, font, Brushes.Black, r2);
                } else {
                    Rectangle r2 = new Rectangle(5, yPos, barWidth, font.Height);
                    r2.Offset(clientRect.Location);
                    g.DrawString(tickText, font, Brushes.Black, r2);
                }
            }

            // Outline the grapher.
            g.DrawRectangle(Pens.Gray, clientRect.Left, clientRect.Top, clientRect.Width - 1, clientRect.Height - 1);

            string[] labels = { "CMY" };

            drawXAxisLabels(g, labels);
            drawYAxisLabels(g, decimalPlaces);

            g.Flush();
            g.Save();
            g.Dispose();

            return bm;
        }       // End imageForDeltaCMY(...)


        void drawYAxisLabels(Graphics g, int decimalPlaces) {
            Rectangle clientRect = new Rectangle(margin.Left, margin.Top, this.Width - (margin.Horizontal), this.Height - (margin.Vertical));

            // Five ticks, and each cell is a quarter of the plot height, so every label steps down
            // to the next gridline. The first cell starts half a font height above the plot top,
            // which centres the top label on the top edge.
            int ticks = 5;
            var font = this.Font;
            // The cell runs from x 0 to the plot's left edge, and Far alignment right-justifies
            // each label against the plot.
            RectangleF labelCell = (RectangleF)new Rectangle(0, (int)(clientRect.Top - (font.GetHeight() / 2)), clientRect.Left, clientRect.Height / (ticks - 1));

            Pen axisPen = new Pen(this.ForeColor);
            SolidBrush axisBrush = new SolidBrush(this.ForeColor);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            double min = -yRange;
            double max = yRange;

            // Ticks run from +yRange down to -yRange in equal steps; yRange 2 gives 2.00, 1.00,
            // 0.00, -1.00, -2.00.
            double incrementValue = (max - min) / (ticks - 1);
            double tickValue = max;      // start with highest and decrement

            string numberFormat = "F" + decimalPlaces.ToString();

            for (int i = 0; i < ticks; ++i) {
                string label = Math.Round(tickValue, decimalPlaces).ToString(numberFormat);
                g.DrawString(label, font, axisBrush, labelCell, format);

                labelCell.Y += labelCell.Height;

                tickValue -= incrementValue;
            }
        }


        void drawXAxisLabels(Graphics g, string[] labels) {
            Rectangle clientRect = new Rectangle(margin.Left, margin.Top, this.Width - (margin.Horizontal), this.Height - (margin.Vertical));

            Font font = this.Font;

            // Cells start 3 px below the plot, fill the rest of the bottom margin and split the
            // plot width equally; after each centred label, the cell moves right by its own width.
            RectangleF labelCell = (RectangleF)new Rectangle(clientRect.Left, clientRect.Bottom + 3, clientRect.Width / labels.Length, margin.Bottom - 3);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            foreach (string label in labels) {
                g.DrawString(label, font, Brushes.Black, labelCell, format);
                labelCell.Offset(labelCell.Width, 0);
            }
        }


        // Call this to make the graph do its work after specifying the data.
        public void LoadCMYKData(double deltaCMY, double deltaK, double max) {
            // Each call renders a new bitmap from the current margins, decimal places and colours,
            // and it replaces the image on display; max sets the axis half-range.
            this.BackgroundImage = imageForDeltaCMYK(deltaCMY, deltaK, max);
        }
        public void LoadCMYData(double deltaCMY, double max) {
            this.BackgroundImage = imageForDeltaCMY(deltaCMY, max);
        }

        public void UnloadData() {
            // Only the control's BackColor shows until the next Load call.
            this.BackgroundImage = null;
        }
    }
}
