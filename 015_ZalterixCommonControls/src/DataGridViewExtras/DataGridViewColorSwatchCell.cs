/*
 * A DataGridView column whose cells paint a solid swatch of their Color value instead of text. For
 * a Color value the cell fills its bounds with the system window colour, fills an inset rectangle
 * with the value and outlines it in near-black, then paints the border. For any other value only
 * the border is painted. Every value formats to an empty string. The column only accepts this cell
 * type as its template.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zalterix.CommonControls.DataGridViewExtras
{
    public class DataGridViewColorSwatchCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Gap in pixels between the cell edge and the swatch; PaddedCellArea is its only user.
        /// </summary>
        private const int SwatchCellPadding = 5;

        public DataGridViewColorSwatchCell()
            : base()
        {
            this.Style.BackColor = Color.White;
        }

        /// <summary>
        /// Insets by 5 on the left and top and shrinks the width by 11 and the height by 12, e.g. a
        /// 100x22 cell at (0,0) gives (5,5,89,10).
        /// </summary>
        private static Rectangle PaddedCellArea(Rectangle cellBounds)
        {
            return new Rectangle(
                cellBounds.X + SwatchCellPadding, cellBounds.Y + SwatchCellPadding,
                cellBounds.Width - (2 * SwatchCellPadding + 1), cellBounds.Height - (2 * SwatchCellPadding + 2));
        }

        /// <summary>
        /// The base text-box painting is never called, so no text, selection highlight or cell
        /// background is drawn here except in the Color branch below.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // If the value is a Color, draw the color swatch.
            if (value is Color)
            {
                var c = (Color)value;
                using (var brush = new SolidBrush(c))
                using (var darkWindow = new SolidBrush(SystemColors.Window))
                using (var darkPen = new Pen(Color.FromArgb(28, 28, 28)))
                {
                    Rectangle paddedCellBounds = PaddedCellArea(cellBounds);

                    // Clears the whole cell first so the swatch is drawn over a plain background;
                    // reversing the two fills would hide the swatch.
                    graphics.FillRectangle(darkWindow, cellBounds);
                    graphics.FillRectangle(brush, paddedCellBounds);
                    graphics.DrawRectangle(darkPen, paddedCellBounds);
                }
            }
            // Runs for every value, so a non-Color cell still shows its grid lines.
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
        }

        /// <summary>
        /// Ignores the value, row and context and returns empty text, so anything built from the
        /// formatted value shows no text.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return "";
        }
    }

    public class DataGridViewColorSwatchColumn : DataGridViewColumn
    {
        public DataGridViewColorSwatchColumn()
            : base(new DataGridViewColorSwatchCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            // Null is let through; any non-null cell of another type throws InvalidCastException.
            set
            {
                // Ensure that the cell used for the template is a DataGridViewColorSwatchCell.
                if (value != null &&
                        !(value is DataGridViewColorSwatchCell))
                {
                    throw new System.InvalidCastException("Must be a DataGridViewColorSwatchCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
