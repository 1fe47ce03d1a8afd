/*
 * A user control showing one ink as a row: a check box, a swatch, a name label, a weight label and
 * an optional cups line beneath. Callers fill the exposed labels, and the row relays check box
 * changes with itself as sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Zalterix.Object;

namespace telraLor.Common.SmartInk
{
    public partial class SmartInkPanelRow : UserControl
    {
        public ColorObject InkColorObj { get; set; }

        public CheckBox InkCheckBox { get { return checkBox1; } }
        public Label InkSwatch { get { return swatch1; } }
        public Label InkName { get { return name1; } }
        public Label InkWeight { get { return weight1; } }
        public Label InkCups { get { return cups1; } }

        public Point OrigLocation { get; set; }

        public event EventHandler InkCheckBox_CheckedChanged;

        public SmartInkPanelRow()
        {
            InitializeComponent();
            checkBox1.CheckedChanged += CheckBox1_CheckedChanged;
            // New rows start 27 pixels tall, without the cups line.
            HideCups();
        }

        public double InkWeightValue
        {
            get
            {
                // Parses the text before the first space, so "0.00 lbs" gives 0; empty or
                // non-numeric text also gives 0.
                if (string.IsNullOrEmpty(weight1.Text))
                    return 0;

                string[] splits = weight1.Text.Split(' ');
                if (splits.Length == 0)
                    return 0;

                double dblValue;
                if (!double.TryParse(splits[0], out dblValue))
                    return 0;

                return dblValue;
            }
        }

        #region Events
        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Sends this row, not the check box, as sender.
            if (InkCheckBox_CheckedChanged != null)
                InkCheckBox_CheckedChanged(this, new EventArgs());
        }
        #endregion

        #region Public Methods
        //The caller owns the responsibility for updating the other three controls.
        public void ShowCups()
        {
            cups1.Show();
            // Row height becomes 27 + 17 + 1 = 45, matching the designer size.
            this.Height = cups1.Bottom + cups1.Margin.Bottom;
        }
        public void HideCups()
        {
            cups1.Hide();
            // Cutting the row at the cups label's top hides that line's space.
            this.Height = cups1.Top;
        }
        //The caller owns the responsibility for updating the other controls.
        public void ShowCheckBox()
        {
            InkCheckBox.Show();
            InkSwatch.Left = InkCheckBox.Right + 6;
            InkName.Left = InkSwatch.Right + 6;
            // The name label stretches up to the weight label, which never moves.
            InkName.Width = InkWeight.Left - InkName.Left;
        }
        public void HideCheckBox()
        {
            InkCheckBox.Hide();
            // The swatch takes the check box's place: 6 + 6 = 12.
            InkSwatch.Left = InkCheckBox.Left + 6;
            InkName.Left = InkSwatch.Right + 6;
            InkName.Width = InkWeight.Left - InkName.Left;
            // Forcing Checked on raises the row's event if it was unchecked.
            InkCheckBox.Checked = true;
        }
        #endregion
    }
}
