/*
 * Shows a scrolling list of ink rows, one per ColorObject added through AddBaseInk, each with a
 * verified mark, a checkbox, a colour swatch, a name and a percentage dial. Row 0 uses the
 * designer controls and is always checked with a disabled dial. Its value is recomputed as
 * whatever the other checked dials leave of 100. Further rows are built as copies of the row-0
 * controls, shifted down, and named with a 1-based number so that controlFromRowIndex can find
 * them by name. Checkbox and dial changes update row 0's dial and then raise DataChanged, and
 * callers read percentages, names, swatch data and ColorObjects by row index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor.Common.SmartInk
{
    public class BaseInkList : UserControl
    {
        #region StandardEventsProperties
        /// <summary>
        /// Raised after every dial value change or checkbox toggle, once row 0's dial has been
        /// recomputed.
        /// </summary>
        public event EventHandler DataChanged;
        #endregion 

        #region Properties
        const string prefix_checkBox = "checkBox";
        const string prefix_dial = "dial";
        const string prefix_swatch = "swatch";
        const string prefix_label = "label";
        const string prefix_checkLabel = "checkLabel";
        const string prefix_percentLabel = "percentLabel";

        /// <summary>
        /// Kept parallel to the rows: AddBaseInk appends here in the same order it builds rows, so
        /// list index and row index match.
        /// </summary>
        List<ColorObject> m_colorObjectList;
        #endregion properties

        #region Initialization 

        public BaseInkList() {
            InitializeComponent();
            m_colorObjectList = new List<ColorObject>();
            // Only the designer's row-0 controls are wired here; AddBaseInk wires each added row's
            // checkbox and dial itself.
            checkBox1.CheckedChanged += CheckBox_CheckedChanged;
            dial1.ValueChanged += Dial_ValueChanged;
        }

        #endregion initialization

        #region functionality

		// The clear dial is put to the remaining difference to reach 100, or zero.
		void UpdateClearDial() {
			// Row 0 is forced checked, so it is the first ascending selected index; Skip(1) leaves
			// only the other rows. Example: rows 1 and 2 at 30 and 45 give a sum of 75, so row 0
			// gets 25; a sum of 120 gives 0.
			decimal sum = (
				from idx in SelectedRowIndexes
				select controlFromRowIndex(idx, prefix_dial) as NumericUpDown
			).Skip(1).Aggregate(decimal.Zero, (runningSum, dial) => runningSum + dial.Value);

			var clearDial = controlFromRowIndex(0, prefix_dial) as NumericUpDown;
			// Assigning this raises Dial_ValueChanged on row 0, which runs this method again,
			// computes the same value and so does not change the dial a second time.
			clearDial.Value = sum > 100 ? 0 : 100 - sum;
		}

        private void Dial_ValueChanged(object sender, EventArgs e) {
	        UpdateClearDial();
            DataChanged?.Invoke(this, EventArgs.Empty);
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e) {
	        var box = sender as CheckBox;
	        int index = rowIndexFromControl(box, prefix_checkBox);
	        // With the designer values this is 25 + 2 = 27, so row index 2 puts its dial at 9 + 54
	        // = 63.
	        int rowHeight = swatch1.Height + swatch1.Margin.Vertical;
	        var dial = controlFromRowIndex(index, prefix_dial) as NumericUpDown;
	        dial.Top = dial1.Top + (index * rowHeight);
	        dial.Visible = box.Checked;
			var label = controlFromRowIndex(index, prefix_percentLabel) as Label;
			label.Visible = box.Checked;
			UpdateClearDial();
	        DataChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Walks row indexes 0 to RowCount - 1 in order, so the result is ascending.
        /// </summary>
        public int[] SelectedRowIndexes {
	        get {
		        var selectedRowIndexes = new List<int>();
		        for (int r = 0; r < m_rowCount; ++r) {
			        var box = controlFromRowIndex(r, prefix_checkBox) as CheckBox;
					if (box.Checked)
				        selectedRowIndexes.Add(r);
		        }
				return selectedRowIndexes.ToArray();
			}
		}

		/// <summary>
		/// An unchecked row reports 0 whatever its hidden dial still holds.
		/// </summary>
		public double GetBaseInkPercent(int rowIndex) {
			var box = controlFromRowIndex(rowIndex, prefix_checkBox) as CheckBox;
			if (box.Checked) {
				var dial = controlFromRowIndex(rowIndex, prefix_dial) as NumericUpDown;
				return (double)dial.Value;
			}
			return 0.0f;
		}

		public string GetBaseInkName(int rowIndex) {
			var label = controlFromRowIndex(rowIndex, prefix_label) as Label;
			return label.Text;
		}

		public double[] GetBaseInkRef31(int rowIndex) {
			var swatch = controlFromRowIndex(rowIndex, prefix_swatch) as Label;
			// Returns the array stored by AddBaseInk from GetRef31, or null if the Tag is not a
			// double array.
			return swatch.Tag as double[];
		}

		public void SetBaseInkIsVerified(int rowIndex, bool isVerified) {
			var label = controlFromRowIndex(rowIndex, prefix_checkLabel) as Label;
			label.Visible = isVerified;
			// Tag holds 1 or 0 as the verified marker, matching how AddBaseInk sets row 0.
			label.Tag = isVerified ? 1 : 0;
			m_colorObjectList[rowIndex].IsValidated = isVerified;
		}

		public ColorObject[] BaseInks => m_colorObjectList.ToArray();

        public int RowCount => m_rowCount;
        int m_rowCount = 0;

        public void AddBaseInk(ColorObject colorObj) {
	        bool isDefaultChecked = false;
	        m_colorObjectList.Add(colorObj);
	        // The first ink fills the designer's row-0 controls instead of creating new ones; its
	        // checkbox and dial are locked because row 0's share is computed.
	        if (m_rowCount == 0) {
		        checkLabel1.Visible = colorObj.IsValidated;
		        checkLabel1.Tag = colorObj.IsValidated ? 1 : 0;
				checkBox1.Checked = true;
		        checkBox1.Enabled = false;
				checkBox1.Show();
		        swatch1.BackColor = colorObj.GetColor();
		        swatch1.Tag = colorObj.GetRef31();
				swatch1.Show();
		        label1.Text = colorObj.Name;
		        label1.Show();
		        dial1.Value = 0;
		        dial1.Visible = true;
		        percentLabel1.Visible = true;
		        dial1.Enabled = false;
		        // The count is raised only after the row is set up, so any handlers raised by the
		        // settings above, such as by checking the box or setting the dial, still see
		        // RowCount as 0.
		        m_rowCount++;
	        }
	        else {
		        int rowHeight = swatch1.Height + swatch1.Margin.Vertical;
		        // Names are 1-based: with one row present, the new controls get suffix "2" and are
		        // offset by one row height.
		        string nextRowString = (m_rowCount + 1).ToString();

		        var checkLabel = new Label();
		        checkLabel.Name = prefix_checkLabel + nextRowString;
		        checkLabel.Text = checkLabel1.Text;
		        checkLabel.Image = checkLabel1.Image;
		        checkLabel.AutoSize = checkLabel1.AutoSize;
		        checkLabel.Size = checkLabel1.Size;
		        checkLabel.Left = checkLabel1.Left;
		        checkLabel.Top = checkLabel1.Top + (m_rowCount * rowHeight);
		        checkLabel.Visible = colorObj.IsValidated;
		        panel1.Controls.Add(checkLabel);

				var checkBox = new CheckBox();
		        checkBox.Name = prefix_checkBox + nextRowString;
		        checkBox.Cursor = checkBox1.Cursor;
		        checkBox.Text = String.Empty;
		        checkBox.AutoSize = checkBox1.AutoSize;
		        checkBox.Size = checkBox1.Size;
		        checkBox.Left = checkBox1.Left;
		        checkBox.Top = checkBox1.Top + (m_rowCount * rowHeight);
		        // Added rows start unchecked, with dial and percent label hidden until
		        // CheckBox_CheckedChanged shows them.
		        checkBox.Checked = isDefaultChecked;
		        checkBox.CheckedChanged += CheckBox_CheckedChanged;
		        panel1.Controls.Add(checkBox);

				var swatch = new Label();
		        swatch.Name = prefix_swatch + nextRowString;
		        swatch.AutoSize = swatch1.AutoSize;
		        swatch.Size = swatch1.Size;
		        swatch.Text = String.Empty;
		        swatch.Left = swatch1.Left;
		        swatch.Top = swatch1.Top + (m_rowCount * rowHeight);
		        swatch.BackColor = colorObj.GetColor();
		        swatch.Tag = colorObj.GetRef31();
		        panel1.Controls.Add(swatch);
				
		        var label = new Label();
		        label.Name = prefix_label + nextRowString;
		        label.AutoSize = label1.AutoSize;
		        label.Size = label1.Size;
		        label.Left = label1.Left;
		        label.Top = label1.Top + (m_rowCount * rowHeight);
		        label.Text = colorObj.Name;
		        label.AutoEllipsis = label1.AutoEllipsis;
		        panel1.Controls.Add(label);

				var dial = new NumericUpDown();
		        dial.Name = prefix_dial + nextRowString;
		        dial.Size = dial1.Size;
		        dial.Left = dial1.Left;
		        dial.Top = dial1.Top + (m_rowCount * rowHeight);
		        dial.DecimalPlaces = dial1.DecimalPlaces;
		        dial.Value = 0;
		        dial.Visible = isDefaultChecked;
		        dial.ValueChanged += Dial_ValueChanged;
		        panel1.Controls.Add(dial);

		        var percentLabel = new Label();
		        percentLabel.Name = prefix_percentLabel + nextRowString;
		        percentLabel.AutoSize = percentLabel1.AutoSize;
		        percentLabel.Size = percentLabel1.Size;
		        percentLabel.Left = percentLabel1.Left;
		        percentLabel.Top = percentLabel1.Top + (m_rowCount * rowHeight);
		        percentLabel.Text = percentLabel1.Text;
				percentLabel.Visible = isDefaultChecked;	
				panel1.Controls.Add(percentLabel);

				m_rowCount++;
	        }
        }
        #endregion functionality

        #region internal utilities
        int rowIndexFromControl(Control ctrl, string prefix) {
	        // Strips the prefix and turns the 1-based suffix into a row index, so "dial3" with
	        // prefix "dial" gives 2; an unparsable suffix leaves 0 and so gives -1.
	        string indexString = ctrl.Name.Remove(0, prefix.Length);
	        int index = 0;
	        int.TryParse(indexString, out index);
	        index--;
	        return index;
        }

        Control controlFromRowIndex(int index, string prefix) {
	        string thisRowString = prefix + (index + 1).ToString();
	        // Searches only panel1's direct children; returns null when no control has that name.
	        Control[] ctrls = panel1.Controls.Find(thisRowString, false);
	        if (ctrls.Length > 0)
		        return ctrls[0];
	        return null;
        }
        
        /// <summary>
        /// loops over and sums the percent values of all the visible dials
        /// </summary>
        public double CalcTotalPercent() {
	        // Row 0's dial counts too, so row 0 at 25 with others at 30 and 45 totals 100; hidden
	        // dials of unchecked rows are skipped.
	        double totalPercent = 0;
	        foreach (Control ctrl in panel1.Controls) {
		        if (ctrl is NumericUpDown && ctrl.Visible) {
			        double value = (double)((NumericUpDown)ctrl).Value;
			        totalPercent += value;
		        }
	        }

	        return totalPercent;
        }

        /// <summary>
        /// Checked boxes, including the locked row-0 box, are left as they are.
        /// </summary>
        public void EnableUncheckedCheckBoxes(bool enabled) {
	        foreach (Control ctrl in panel1.Controls) {
		        if (ctrl is CheckBox) {
			        var checkBox = ctrl as CheckBox;
			        if (!checkBox.Checked)
				        checkBox.Enabled = enabled;
		        }
	        }
        }
        #endregion

        #region designer
        private IContainer components = null;

        private Label checkLabel1;
        private CheckBox checkBox1;
        private Label swatch1;
        private Label label1;
        private NumericUpDown dial1;
        private Panel panel1;
        private Label percentLabel1;

        protected override void Dispose(bool disposing) {
	        if (disposing && (components != null)) {
		        components.Dispose();
	        }
	        base.Dispose(disposing);
        }

        /// <summary>
        /// Row-0 template controls start hidden; AddBaseInk shows them, and added rows copy their
        /// size, position and text.
        /// </summary>
        private void InitializeComponent() {
	        this.checkLabel1 = new Label();
	        this.checkBox1 = new CheckBox();
	        this.swatch1 = new Label();
	        this.label1 = new Label();
	        this.dial1 = new NumericUpDown();
	        this.panel1 = new Panel();
	        this.percentLabel1 = new Label();
	        ((ISupportInitialize)(this.dial1)).BeginInit();
	        this.panel1.SuspendLayout();
	        this.SuspendLayout();
	        // 
	        // checkLabel1
	        // 
	        this.checkLabel1.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
	        this.checkLabel1.Image = global::telraLor.Properties.Resources.lucide_circle_check;
	        this.checkLabel1.Location = new Point(6, 10);
	        this.checkLabel1.Margin = new Padding(6);
	        this.checkLabel1.Name = "checkLabel1";
	        this.checkLabel1.Size = new Size(20, 20);
	        this.checkLabel1.TabIndex = 0;
	        this.checkLabel1.Visible = false;
	        // 
	        // checkBox1
	        // 
	        this.checkBox1.AutoSize = true;
	        this.checkBox1.Cursor = Cursors.Hand;
	        this.checkBox1.Location = new Point(39, 13);
	        this.checkBox1.Margin = new Padding(6);
	        this.checkBox1.Name = "checkBox1";
	        this.checkBox1.Size = new Size(15, 14);
	        this.checkBox1.TabIndex = 1;
	        this.checkBox1.UseVisualStyleBackColor = true;
	        this.checkBox1.Visible = false;
	        // 
	        // swatch1
	        // 
	        this.swatch1.BackColor = Color.Red;
	        this.swatch1.Location = new Point(73, 6);
	        this.swatch1.Margin = new Padding(1);
	        this.swatch1.Name = "swatch1";
	        this.swatch1.Size = new Size(25, 25);
	        this.swatch1.TabIndex = 2;
	        this.swatch1.Visible = false;
	        // 
	        // label1
	        // 
	        this.label1.AutoEllipsis = true;
	        this.label1.Location = new Point(111, 12);
	        this.label1.Margin = new Padding(6);
	        this.label1.Name = "label1";
	        this.label1.Size = new Size(129, 16);
	        this.label1.TabIndex = 3;
	        this.label1.Text = "<color name here>";
	        this.label1.Visible = false;
	        // 
	        // dial1
	        // 
	        this.dial1.AutoSize = true;
	        this.dial1.DecimalPlaces = 2;
	        this.dial1.Location = new Point(252, 9);
	        this.dial1.Margin = new Padding(6);
	        this.dial1.Name = "dial1";
	        this.dial1.Size = new Size(67, 23);
	        this.dial1.TabIndex = 4;
	        this.dial1.Value = new decimal(new int[] { 100, 0, 0, 0 });
	        this.dial1.Visible = false;
	        // 
	        // panel1
	        // 
	        this.panel1.AutoScroll = true;
	        this.panel1.BackColor = Color.White;
	        this.panel1.Controls.Add(this.percentLabel1);
	        this.panel1.Controls.Add(this.swatch1);
	        this.panel1.Controls.Add(this.dial1);
	        this.panel1.Controls.Add(this.checkLabel1);
	        this.panel1.Controls.Add(this.label1);
	        this.panel1.Controls.Add(this.checkBox1);
	        this.panel1.Dock = DockStyle.Fill;
	        this.panel1.Location = new Point(1, 1);
	        this.panel1.Name = "panel1";
	        this.panel1.Size = new Size(369, 218);
	        this.panel1.TabIndex = 5;
	        // 
	        // percentLabel1
	        // 
	        this.percentLabel1.AutoEllipsis = true;
	        this.percentLabel1.AutoSize = true;
	        this.percentLabel1.Location = new Point(322, 13);
	        this.percentLabel1.Margin = new Padding(6);
	        this.percentLabel1.Name = "percentLabel1";
	        this.percentLabel1.Size = new Size(17, 15);
	        this.percentLabel1.TabIndex = 5;
	        this.percentLabel1.Text = "%";
	        this.percentLabel1.Visible = false;
	        // 
	        // BaseInkList
	        // 
	        this.AutoScaleMode = AutoScaleMode.None;
	        this.AutoScroll = true;
	        this.BackColor = Color.FromArgb(230, 230, 230);
	        this.Controls.Add(this.panel1);
	        this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
	        this.ForeColor = Color.FromArgb(28, 28, 28);
	        this.Name = "BaseInkList";
	        this.Padding = new Padding(1);
	        this.Size = new Size(371, 220);
	        ((ISupportInitialize)(this.dial1)).EndInit();
	        this.panel1.ResumeLayout(false);
	        this.panel1.PerformLayout();
	        this.ResumeLayout(false);
        }
        #endregion
    }
}
