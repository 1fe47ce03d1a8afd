/*
 * Builds a two-column name/value grid inside a WinForms user control, with one row per add call:
 * read-only label rows, drop-down rows and numeric dial rows. Each row's controls are stored in a
 * list, and the list position is copied into the controls' Tag. The change handlers read that Tag
 * to recolor the value control and raise RowValueChanged with the row index. Callers read and
 * write values by row name or index as strings, which are translated to and from the combo
 * selection or dial number. Cell positions come from the row index and RowHeight, and OnPaint
 * draws the cell borders behind the child controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using telraLor.ChromaPress;
using telraLor.Strings;

namespace telraLor 
{   
    public class PressRunInfoGridView : UserControl
    {
        /// <summary>
        /// Fixed pixel width of the name column; the value column takes the rest of the control
        /// width.
        /// </summary>
        private int NAME_COLUMN_WIDTH = 150; 
        private int ROW_HEIGHT = 32; 
        /// <summary>
        /// Row height used when IsTouchScreen is true; ROW_HEIGHT applies otherwise.
        /// </summary>
        private int ROW_HEIGHT_V = 40; 

        /// <summary>
        /// Positions are computed when each row is added, so set this before adding rows. Changing
        /// it later moves the painted borders but not existing row controls.
        /// </summary>
        public bool IsTouchScreen { get; set; }
        private string NONE_VALUE = StringConstants.None2;
        /// <summary>
        /// Background for required value controls while they are empty (blank combo text or a dial
        /// at zero).
        /// </summary>
        private Color m_requiredBackColor = Color.FromArgb(255, 190, 190);

        /// <summary>
        /// One entry per row in display order. A row's position here equals the int stored in its
        /// controls' Tag, which holds because rows are only appended and only cleared all at once.
        /// </summary>
        private List<RowControls> m_rowList; 
        private System.Windows.Forms.ToolTip toolTip1;
        private IContainer components;

        public event EventHandler RowValueChanged;
 
        public PressRunInfoGridView()
        {
            InitializeComponent();
            // UserPaint lets OnPaint draw the grid borders itself.
            this.SetStyle(ControlStyles.UserPaint, true);

            m_rowList = new List<RowControls>();
        }

        public void AddStaticRow(string name, string value)
        {
            // m_rowList.Count is the index the new row will get, so the cells land below the
            // existing rows.
            Rectangle nameCell = calcCellContentRect(0, m_rowList.Count);
            Label lblName = new Label();
            lblName.Left = nameCell.Left;
            lblName.Top = nameCell.Top;
            lblName.AutoSize = false;
            lblName.Height = nameCell.Height;
            lblName.Width = nameCell.Width;
            lblName.TextAlign = ContentAlignment.MiddleLeft;
            lblName.Text = name;
            lblName.Paint += StaticLabel_Paint;
            lblName.ForeColor = Zalterix.Utilities.TextColor;

            toolTip1.SetToolTip(lblName, name);
            Controls.Add(lblName);

            Rectangle valueCell = calcCellContentRect(1, m_rowList.Count);
            Label lblValue = new Label();
            lblValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblValue.Left = valueCell.Left;
            lblValue.Top = valueCell.Top;
            lblValue.AutoSize = false;
            lblValue.Height = valueCell.Height;
            lblValue.Width = valueCell.Width;
            lblValue.TextAlign = ContentAlignment.MiddleLeft;
            lblValue.Text = value;
            lblValue.ForeColor = Zalterix.Utilities.TextColor;
            lblValue.Paint += StaticLabel_Paint;
            Controls.Add(lblValue);

            RowControls rowItem = new RowControls();
            rowItem.name = lblName;
            rowItem.value = lblValue;
            rowItem.required = false;
            m_rowList.Add(rowItem);
        }

        /// <summary>
        /// Drop-down row. A non-editable list gets NONE_VALUE as item 0 ahead of the given values,
        /// while an editable one has no such entry. The required color is applied from the start.
        /// </summary>
        public void AddDynamicRow(string name, string[] values, bool canEdit, bool isRequired, int tabIndex)
        {
            Rectangle nameCell = calcCellContentRect(0, m_rowList.Count);
            Label lblName = new Label();
            // Tag carries the row index that DynamicLabel_Paint uses to look up whether to draw
            // the required marker.
            lblName.Tag = m_rowList.Count;
            lblName.Left = nameCell.Left;
            lblName.Top = nameCell.Top;
            lblName.AutoSize = false;
            lblName.AutoEllipsis = true; ; 
            lblName.Height = nameCell.Height;
            lblName.Width = nameCell.Width;
            lblName.TextAlign = ContentAlignment.MiddleLeft;
            lblName.Text = name;
            lblName.Paint += DynamicLabel_Paint;
            lblName.ForeColor = Zalterix.Utilities.TextColor;

            toolTip1.SetToolTip(lblName, name);
            Controls.Add(lblName);

            Rectangle valueCell = calcCellContentRect(1, m_rowList.Count);
            ComboBox comboBox = new ComboBox();
            // Each combo gets its own Font instance, which ClearRows disposes along with the
            // combo.
            comboBox.Font = new Font(Font.FontFamily, 10);
            comboBox.DrawMode = DrawMode.OwnerDrawFixed; 
            comboBox.FlatStyle = FlatStyle.Flat;
            comboBox.Tag = m_rowList.Count; 
            comboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBox.Left = valueCell.Left;
            // Centers the combo vertically in the cell. A 32-pixel row gives a 30-pixel content
            // cell, so Top = cell top + 15 - half the combo height.
            comboBox.Top = valueCell.Top + valueCell.Height / 2 - comboBox.Height / 2; 
            comboBox.Width = valueCell.Width;
            comboBox.DropDownStyle = canEdit ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            comboBox.ForeColor = Zalterix.Utilities.TextColor;
            comboBox.BackColor = isRequired? m_requiredBackColor: this.BackColor; 
            comboBox.DrawItem += comboBox_DrawItem;
            comboBox.TabIndex = tabIndex; 
            Controls.Add(comboBox);
            if(canEdit == false)
                comboBox.Items.Add(NONE_VALUE);
            for (int i = 0; i < values.Length; i++)
            {
                comboBox.Items.Add(values[i]);
            }
            comboBox.Select(0, 0);
            // Handlers are attached only after the items are filled, so building the row does not
            // raise RowValueChanged.
            comboBox.SelectedIndexChanged += comboBox_SelectedIndexChanged;
            comboBox.TextChanged += comboBox_TextChanged;
            comboBox.Leave += comboBox_Leave; 

            RowControls rowItem = new RowControls();
            rowItem.name = lblName;
            rowItem.value = comboBox;
            rowItem.required = isRequired;
            m_rowList.Add(rowItem);
        }

        /// <summary>
        /// Numeric row backed by a dial. The step is one unit of the last shown decimal place.
        /// </summary>
        public void AddDynamicRow(string name, float value, int decimalPlaces, bool isRequired, int tabIndex)
        {
            Rectangle nameCell = calcCellContentRect(0, m_rowList.Count);
            Label lblName = new Label();
            lblName.Tag = m_rowList.Count;
            lblName.Left = nameCell.Left;
            lblName.Top = nameCell.Top;
            lblName.AutoSize = false;
            lblName.AutoEllipsis = true;
            lblName.Height = nameCell.Height;
            lblName.Width = nameCell.Width;
            lblName.TextAlign = ContentAlignment.MiddleLeft;
            lblName.Text = name;
            lblName.ForeColor = Zalterix.Utilities.TextColor;
            toolTip1.SetToolTip(lblName, name);
            lblName.Paint += DynamicLabel_Paint;
            Controls.Add(lblName);

            Rectangle valueCell = calcCellContentRect(1, m_rowList.Count);  
            SpectroEdgeDial dial = new SpectroEdgeDial();
            dial.Tag = m_rowList.Count;
            dial.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right; 
            dial.Left = valueCell.Left;
            dial.Top = valueCell.Top + valueCell.Height / 2 - dial.Height / 2; 
            dial.AutoSize = false;
            dial.Width = valueCell.Width;
            dial.BackColor = isRequired? m_requiredBackColor: this.BackColor;
            dial.ForeColor = Zalterix.Utilities.TextColor;
            Controls.Add(dial);

            dial.DecimalPlaces = decimalPlaces;
            // For example, decimalPlaces = 2 gives 1 / 10^2 = 0.01.
            dial.Increment = 1 / (float)(Math.Pow(10, decimalPlaces));
            // Value is set before ValueChanged is subscribed, so the initial value raises no
            // RowValueChanged and does not recolor the dial.
            dial.Value = value; 
            dial.ValueChanged += dial_ValueChanged;
            dial.TabIndex = tabIndex; 

            RowControls rowItem = new RowControls();
            rowItem.name = lblName;
            rowItem.value = dial;
            rowItem.required = isRequired;
            m_rowList.Add(rowItem);
        }

        /// <summary>
        /// Applies the value to every row whose name text matches, not just the first. Setting a
        /// combo selection raises SelectedIndexChanged and so RowValueChanged.
        /// </summary>
        public void SetRowValue(string name, string value)
        {
            for (int i = 0; i < m_rowList.Count; i++)
            {
                if (m_rowList[i].name.Text == name)
                {
                    if (m_rowList[i].value is Label)
                    {
                        m_rowList[i].value.Text = value;
                    }
                    else if (m_rowList[i].value is ComboBox)
                    {
                        ComboBox cb = m_rowList[i].value as ComboBox;
                        if (cb.Items.Contains(value))
                        {
                            // Value already exists in combo box. Select it
                            cb.SelectedIndex = cb.Items.IndexOf(value);
                        }
                        else if (value == string.Empty)
                        {
                            // In a non-editable list item 0 is NONE_VALUE, so an empty value
                            // selects that entry. An editable combo instead clears both the
                            // selection and the typed text.
                            if (cb.DropDownStyle == ComboBoxStyle.DropDownList)
                                cb.SelectedIndex = 0;
                            else
                            {
                                cb.SelectedIndex = -1;
                                cb.Text = string.Empty;
                            }
                        }
                        else
                        {
                            // Add this item to the list
                            cb.Items.Add(value);
                            // Select the new value
                            cb.SelectedIndex = cb.Items.Count - 1; 
                        }
                    }
                    else if (m_rowList[i].value is SpectroEdgeDial)
                    {
                        SpectroEdgeDial dial = m_rowList[i].value as SpectroEdgeDial;
                        float dialValue;
                        // If parsing fails, dialValue stays 0, so the dial is set to zero.
                        float.TryParse(value, out dialValue);
                        dial.Value = dialValue;
                    }
                }
            }
        }

        void dial_ValueChanged(object sender, EventArgs e)
        {
            SpectroEdgeDial dial = sender as SpectroEdgeDial;
            handleDialValueChanged(dial);
        }

        void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cbox = sender as ComboBox;
            handleComboBoxTextChange(cbox);
         }

        /// <summary>
        /// Only affects editable (DropDown) combos. When the user leaves with text that is not
        /// empty, not NONE_VALUE and not already listed, the typed text replaces item 0.
        /// </summary>
        void comboBox_Leave(object sender, EventArgs e)
        {
            ComboBox cbox = sender as ComboBox;
            string text = cbox.Text.Trim();
            // If the input is valid, check for empty or None
            if (text.Length > 0 && text != NONE_VALUE)
            {
                // If the list does not have this item                
                if (!cbox.Items.Contains(cbox.Text.Trim()))
                {
                    // Replace the first item.
                    // The newly entered item is fresh at the top
                    if (cbox.DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        if (cbox.Items.Count > 0)
                            cbox.Items.Remove(cbox.Items[0]);
                        cbox.Items.Insert(0, cbox.Text.Trim());
                        // Select(0, 0) is queued with BeginInvoke so it runs after the current
                        // focus change has been processed, leaving the text with no selection
                        // highlight.
                        cbox.BeginInvoke(new Action(() =>
                        {
                            cbox.Select(0, 0);
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// TextChanged and SelectedIndexChanged share the same handler, so picking an item may
        /// raise RowValueChanged twice.
        /// </summary>
        void comboBox_TextChanged(object sender, EventArgs e)
        {
            ComboBox cbox = sender as ComboBox;
            handleComboBoxTextChange(cbox);
        }

        /// <summary>
        /// Row index comes from the Tag and falls back to row 0 if the Tag is not an int. Blank
        /// text shows the required color only on required rows; any text turns the back color
        /// white.
        /// </summary>
        private void handleComboBoxTextChange(ComboBox cbox)
        {
            int rowIndex = 0; 
            if (cbox.Tag is int)
                rowIndex = (int)cbox.Tag;

            if (string.IsNullOrWhiteSpace(cbox.Text.Trim()))
                cbox.BackColor = m_rowList[rowIndex].required ? m_requiredBackColor : Color.White;
            else
                cbox.BackColor = Color.White;

            if (RowValueChanged != null)
                RowValueChanged(this, new RowEventArgs(rowIndex)); 
        }

        private void handleDialValueChanged(SpectroEdgeDial dial)
        {
            int rowIndex = 0;
            if (dial.Tag is int)
                rowIndex = (int)dial.Tag;

            // A dial at exactly zero counts as empty for the required color, matching the getters,
            // which report values of zero or below as empty.
            if (dial.Value == 0)
                dial.BackColor = m_rowList[rowIndex].required ? m_requiredBackColor : Color.White;
            else
                dial.BackColor = Color.White;

            if (RowValueChanged != null)
                RowValueChanged(this, new RowEventArgs(rowIndex));
        }


        /// <summary>
        /// The combo's Font is captured before disposal so the per-combo font can be released after
        /// its control. The reverse loop then removes any remaining children, keeping RemoveAt
        /// indices valid as the collection shrinks.
        /// </summary>
        public void ClearRows()
        {
            foreach (RowControls row in m_rowList)
            {
                Font comboFont = row.value is ComboBox ? row.value.Font : null;
                row.name.Dispose();
                row.value.Dispose();
                if (comboFont != null)
                    comboFont.Dispose();
            }
            m_rowList.Clear();

            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                Controls.RemoveAt(i);
            }
        }

        public int RowCount
        {
            get { return m_rowList.Count; }
        }

        public int RowHeight
        {
            get
            {
                return this.IsTouchScreen ? ROW_HEIGHT_V : ROW_HEIGHT;
            }
        }

        /// <summary>
        /// Returns the bottom of the frame at row index Count, which is (Count + 1) × RowHeight.
        /// For example, 3 rows at 32 pixels give 128.
        /// </summary>
        public int GetTotalRowHeight()
        {
            if (m_rowList.Count == 0)
                return 0;

            return calcCellFrameRect(0, m_rowList.Count).Bottom;
        }

        /// <summary>
        /// An index outside 0..Count-1 returns empty strings and false flags. isPressFill and
        /// isRequired are only set for combo and dial rows; label rows report false for both.
        /// </summary>
        public void GetRowNameAndValue(int rowIndex, out string name, out string value, out bool isPressFill, out bool isRequired)
        {
            name = string.Empty;
            value = string.Empty;
            isPressFill = false;
            isRequired = false;
            if (rowIndex >= 0 && rowIndex < m_rowList.Count)
            {
                name = m_rowList[rowIndex].name.Text;

                if (m_rowList[rowIndex].value is Label)
                {
                    value = m_rowList[rowIndex].value.Text;
                }
                else if (m_rowList[rowIndex].value is ComboBox)
                {
                    ComboBox cbox = m_rowList[rowIndex].value as ComboBox;
                    // A selected NONE_VALUE entry yields an empty value. When nothing is selected,
                    // for example after free typing in an editable combo, the raw text is returned
                    // instead.
                    if (cbox.SelectedItem is string)
                    {
                        if (cbox.SelectedItem as string != NONE_VALUE)
                            value = cbox.SelectedItem as string;
                    }
                    else
                        value = m_rowList[rowIndex].value.Text;
                    isPressFill = true;
                    isRequired = m_rowList[rowIndex].required; 
                }
                else if (m_rowList[rowIndex].value is SpectroEdgeDial)
                {
                    SpectroEdgeDial dial = m_rowList[rowIndex].value as SpectroEdgeDial;
                    // The decimal count drives an "F" format, so 3.5 with two places gives "3.50".
                    // Zero or negative values give an empty string.
                    value = dial.Value <= 0 ? string.Empty : dial.Value.ToString("F" + dial.DecimalPlaces.ToString());
                    isPressFill = true;
                    isRequired = m_rowList[rowIndex].required; 
                }
            }
        }

        /// <summary>
        /// Scans every row, so if names repeat the last matching row's value is returned. No match
        /// leaves the value empty.
        /// </summary>
        public void GetRowValue(string name, out string value)
        {
            value = string.Empty;

            foreach(RowControls row in m_rowList)
            {
                if(row.name.Text == name)
                {
                    if(row.value is Label)
                    {
                        value = row.value.Text;
                    }
                    else if(row.value is ComboBox)
                    {
                        ComboBox cbox = row.value as ComboBox;
                        if (cbox.SelectedItem is string)
                        {
                            if (cbox.SelectedItem as string != NONE_VALUE)
                                value = cbox.SelectedItem as string;
                        }
                        else
                            value = row.value.Text;
                    }
                    else if (row.value is SpectroEdgeDial)
                    {
                        SpectroEdgeDial dial = row.value as SpectroEdgeDial;
                        value = dial.Value <= 0 ? string.Empty : dial.Value.ToString("F" + dial.DecimalPlaces.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// The value field holds a Label, ComboBox or SpectroEdgeDial, depending on which add
        /// method created the row.
        /// </summary>
        private struct RowControls
        {
            public Label name;
            public Control value;
            public bool required; 
        }

        /// <summary>
        /// For required rows, draws a red bold asterisk right after the name text, but never more
        /// than 10 pixels from the label's right edge. It first fills the label background from
        /// that point so any clipped text there is covered. For example, in a 148-pixel label, text
        /// measuring 60 pixels puts the asterisk at x = 60, while text measuring 200 puts it at x =
        /// 138.
        /// </summary>
        private void DynamicLabel_Paint(object sender, PaintEventArgs e)
        {
            Label lbl = sender as Label;
            int rowIndex = 0;
            if (lbl.Tag is int)
                rowIndex = (int)lbl.Tag;

            if (m_rowList[rowIndex].required)
            { 
                SizeF size = e.Graphics.MeasureString(lbl.Text, lbl.Font);
                Point pos = new Point(Math.Min((int)size.Width, lbl.Width - 10), 3);
                Rectangle cellContent1 = new Rectangle(pos.X, 0, lbl.Width - pos.X, lbl.Height);
                e.Graphics.FillRectangle(new SolidBrush(lbl.BackColor), cellContent1);
                e.Graphics.DrawString("*", new Font(lbl.Font, FontStyle.Bold), new SolidBrush(Color.Red), pos);
            }
        }

        private void StaticLabel_Paint(object sender, PaintEventArgs e)
        {
            Label lbl = sender as Label;
        }

        /// <summary>
        /// Draws a Gainsboro border around both cells of each row, computed with the current
        /// RowHeight and Width.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            for (int i = 0; i < m_rowList.Count; i++)
            {
                Rectangle cell1 = calcCellFrameRect(0, i);
                e.Graphics.DrawRectangle(Pens.Gainsboro, cell1);
                Rectangle cell2 = calcCellFrameRect(1, i);
                e.Graphics.DrawRectangle(Pens.Gainsboro, cell2);
            }
        }

        /// <summary>
        /// Column 0 spans x 0..NAME_COLUMN_WIDTH, and column 1 spans from there to one pixel short
        /// of the control width. For example, row 2, column 1 at Width 388 and RowHeight 32 gives
        /// (150, 64, 237, 32).
        /// </summary>
        private Rectangle calcCellFrameRect(int column, int row)
        {
            int x = column == 0 ? 0 : NAME_COLUMN_WIDTH;
            int width = column == 0 ? NAME_COLUMN_WIDTH : Width - NAME_COLUMN_WIDTH - 1;
            return new Rectangle(x, row * RowHeight, width, RowHeight);
        }

        /// <summary>
        /// Shrinks the frame by one pixel on each side so child controls sit inside the painted
        /// border. The example above becomes (151, 65, 235, 30).
        /// </summary>
        private Rectangle calcCellContentRect(int column, int row)
        {
            Rectangle rct = calcCellFrameRect(column, row);
            rct.Inflate(-1, -1);
            return rct;
        }

        /// <summary>
        /// Owner-draw handler shared by every combo. Index -1 means there is no item to draw.
        /// </summary>
        public static void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            int state = (int)e.State;
            int DRAWITEM_STATE_HIGHLIGHT = 0x0041;
            int DRAWITEM_STATE_COMBOBOXEDIT = 0x1000;

            if (e.Index == -1)
                return;

            // Paint the item 
            if (comboBox.Items[e.Index] is string)
            {
                // The edit portion keeps its own background and gets no focus rectangle. Drop-down
                // items are filled white, or with the highlight brush when any bit of the
                // highlight mask is set.
                if ((state & DRAWITEM_STATE_COMBOBOXEDIT) == 0)
                {
                    if ((state & DRAWITEM_STATE_HIGHLIGHT) == 0)
                        e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                    else
                        e.Graphics.FillRectangle(Zalterix.Utilities.HiliteBrush, e.Bounds);
                }

                string item = comboBox.Items[e.Index] as string;
            
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;

                // The text rectangle is one font height tall and vertically centered in the item
                // bounds. For example, bounds 20 high with a 17-pixel font give Y = top + 10 -
                // 8.5.
                RectangleF cellContent1 = new RectangleF(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, comboBox.Font.Height);
                cellContent1.Y = e.Bounds.Top + e.Bounds.Height / 2 - cellContent1.Height/2;

                e.Graphics.DrawString(item, comboBox.Font, Zalterix.Utilities.TextBrush, cellContent1, sf); 
            }

            // Draw the focus rect if needed
            if ((state & DRAWITEM_STATE_COMBOBOXEDIT) == 0)
                e.DrawFocusRectangle();
        }

        /// <summary>
        /// components owns the tooltip; row controls are released by ClearRows or with the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode None keeps the fixed pixel sizes used by the layout math unscaled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // PressRunInfoGridView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "PressRunInfoGridView";
            this.Size = new System.Drawing.Size(388, 185);
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Carries the position in the grid's row list of the row whose value changed.
    /// </summary>
    public class RowEventArgs : EventArgs
    {
        public int RowIndex { get; set; }

        public RowEventArgs(int rowIndex)
        {
            this.RowIndex = rowIndex;
        }
    }
}
