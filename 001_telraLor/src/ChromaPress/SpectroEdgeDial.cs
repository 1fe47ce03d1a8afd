/*
 * A numeric spin box for non-negative floats that keeps its value only as the text box's text:
 * Value parses that text on every read and rewrites it on every write. The up and down buttons
 * step by Increment and hand focus back to the text box. The m_isLoading flag silences TextChanged
 * while code rewrites the text, so only the Value setter decides whether ValueChanged fires.
 */
using telraLor.Properties;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace telraLor.ChromaPress
{
    public partial class SpectroEdgeDial : UserControl
    {
        public SpectroEdgeDial()
        {
            InitializeComponent();

            upButton.GotFocus += UpButton_GotFocus;
            downButton.GotFocus += DownButton_GotFocus;

            // DecimalPlaces is still 0 here, so the text starts as "0" and the down button starts
            // disabled.
            Value = 0;  // do first so no raise of event

            BackColorChanged += SpectroEdgeDial_BackColorChanged;
            FontChanged += SpectroEdgeDial_FontChanged;
            upButton.Click += UpButton_Click;
            downButton.Click += DownButton_Click;
            textBox1.TextChanged += TextBox1_TextChanged;
            textBox1.KeyPress += TextBox1_KeyPress;
            textBox1.Leave += TextBox1_Leave;

            textBox1.Focus();
            textBox1.SelectAll();
        }

        private void DownButton_GotFocus(object sender, EventArgs e) {
            textBox1.Focus();
        }

        private void UpButton_GotFocus(object sender, EventArgs e) {
            textBox1.Focus();
        }

        private void SpectroEdgeDial_FontChanged(object sender, EventArgs e) {
            textBox1.Font = Font;
        }

        private void SpectroEdgeDial_BackColorChanged(object sender, EventArgs e) {
            textBox1.BackColor = BackColor;
        }

        private void TextBox1_KeyPress(object sender, KeyPressEventArgs e) {
            // Commas are blocked, so typed text matches the invariant-culture parse in Value.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.')) {
                e.Handled = true;
            }
        }

        private void TextBox1_TextChanged(object sender, EventArgs e) {
            if (m_isLoading) return;

            // Disabled at 0 because the setter drops negative values, so stepping down from 0
            // could do nothing.
            downButton.Enabled = Value > 0;
            ValueChanged?.Invoke(this, new EventArgs());
        }

        private bool m_isLoading = false;
        private void TextBox1_Leave(object sender, EventArgs e) {
            m_isLoading = true;

            // With DecimalPlaces 2, typed "3.5" becomes "3.50" and unparseable text becomes
            // "0.00", without a second ValueChanged.
            textBox1.Text = Value.ToString("F" + DecimalPlaces.ToString(), CultureInfo.InvariantCulture);

            m_isLoading = false;
        }

        private void DownButton_Click(object sender, EventArgs e) {
            // From 0.5 with Increment 1, the result -0.5 is ignored and the value stays 0.5.
            Value -= Increment;
        }

        private void UpButton_Click(object sender, EventArgs e) {
            Value += Increment;
        }

        public int DecimalPlaces { get; set; }

        public float Increment { get; set; }

        public event EventHandler ValueChanged;

        public float Value {
            get {
                // Empty, whitespace or unparseable text reads as 0.
                if (!string.IsNullOrWhiteSpace(textBox1.Text)) {
                    float v = 0;
                    if (float.TryParse(textBox1.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out v)) return v;
                }
                return 0;
            }
            set {
                if (value >= 0) {
                    // Compared before rewriting, so setting 2 while the text is "2.00" raises
                    // nothing.
                    bool raiseEvent = Value != value;

                    m_isLoading = true;
                    // The text is rounded to DecimalPlaces, so with DecimalPlaces 2, setting 1.234
                    // reads back as 1.23.
                    textBox1.Text = value.ToString("F" + DecimalPlaces.ToString(), CultureInfo.InvariantCulture);
                    m_isLoading = false;

                    downButton.Enabled = Value > 0;

                    if (raiseEvent) ValueChanged?.Invoke(this, new EventArgs());
                }
            }
        }
    }
}
