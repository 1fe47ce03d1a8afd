/*
 * Extends NumericUpDown so that it keeps its own unscaled Maximum, Minimum, Increment,
 * DecimalPlaces and nullable Value, and pushes converted copies to the base control. With
 * FormatAsPercent on, the base control gets each value times 100 and two fewer decimal places, and
 * a small child control paints "%" just after the typed text. The base ValueChanged and
 * TextChanged handlers divide by 100 again and write back to Value, and empty text sets Value to
 * null. Setters go through SetField, which raises PropertyChanged only when the stored value
 * really changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zalterix.CommonControls
{
    public class BetterNumericUpDown : NumericUpDown, INotifyPropertyChanged
    {
        // From winuser.h
        private const int EM_SETRECT = 0xB3;
        private const int EM_SETMARGINS = 0xD3;
        private const int EC_LEFTMARGIN = 0x1;
        private const int EC_RIGHTMARGIN = 0x2;
        /// <summary>
        /// Taken as Controls[1] in the constructor; it stays null if that child is not a TextBox.
        /// </summary>
        private TextBox _innerTextBox;
        private Control _innerSteppers;
        private bool _formatAsPercent;
        private decimal _maximum;
        private decimal _minimum;
        private decimal _increment;
        private int _decimalPlaces;
        /// <summary>
        /// Null means the text box is empty; otherwise it holds a value clamped to
        /// Minimum..Maximum.
        /// </summary>
        private decimal? _value;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref RECT rect);
        
        /// <summary>
        /// A multiline box gets a smaller formatting rectangle through EM_SETRECT. A single-line
        /// box gets EM_SETMARGINS, with the right margin in the high word of lParam and the left in
        /// the low word: right 22 and left 0 gives 22 * 0x10000 = 1441792.
        /// </summary>
        private void SetInnerMargin(TextBoxBase self, Padding pad) {
            if (self.Multiline) {
                var rect = new Rectangle(pad.Left, pad.Top,
                    self.ClientSize.Width - pad.Left - pad.Right,
                    self.ClientSize.Height - pad.Top - pad.Bottom);
                RECT r = new RECT(rect);
                SendMessage(self.Handle, EM_SETRECT, 0, ref r);
            }
            else {
                SendMessage(self.Handle, EM_SETMARGINS, EC_LEFTMARGIN | EC_RIGHTMARGIN,
                    pad.Right * 0x10000 + pad.Left);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Size PercentLabelTextRenderOffset { get { return _percentLabel.TextRenderOffset; } set { _percentLabel.TextRenderOffset = value; } }

        [Category("Format")]
        public bool FormatAsPercent {
            get { return _formatAsPercent; }
            set {
                // SetField returns false when the mode is unchanged, so nothing is converted a
                // second time.
                if (!SetField(ref _formatAsPercent, value, nameof(FormatAsPercent))) return;
                // Assigning each property to itself sends it to the base control again under the
                // new mode. When turning on, the bounds grow by 100 before Value does, so the
                // larger base value is never above the old base Maximum. When turning off, Value
                // shrinks first, while the bounds are still wide.
                if (value) {
                    Maximum = Maximum;
                    Minimum = Minimum;
                    Increment = Increment;
                    DecimalPlaces = DecimalPlaces;
                    Value = Value;
                } else {
                    Value = Value;
                    Maximum = Maximum;
                    Minimum = Minimum;
                    Increment = Increment;
                    DecimalPlaces = DecimalPlaces;
                }

                if (value) {
                    if (!Controls.Contains(_percentLabel)) {
                        Controls.Add(_percentLabel);
                        _percentLabel.BringToFront();
                        _percentLabel.Location = new Point(Width - 30, 0);
                        // The 22 px right margin keeps typed text from running under the label,
                        // which sits 30 px from the right edge.
                        SetInnerMargin(_innerTextBox, new Padding(0, 0, 22, 0));
                    }
                }
                else {
                    if (Controls.Contains(_percentLabel)) {
                        Controls.Remove(_percentLabel);
                        SetInnerMargin(_innerTextBox, new Padding(0, 0, 0, 0));
                    }
                }
            }
        }
        public decimal Maximum { get { return _maximum; } 
            // The unscaled bound is stored here, while the base control gets the scaled one:
            // Maximum 1 in percent mode gives base.Maximum 100.
            set { SetField(ref _maximum, value); base.Maximum = FormatAsPercent ? value * 100 : value; } }
        public decimal Minimum { get { return _minimum; } 
            set { SetField(ref _minimum, value); base.Minimum = FormatAsPercent ? value * 100 : value; } }
        public decimal Increment { get { return _increment; } 
            set { SetField(ref _increment, value); base.Increment = FormatAsPercent ? value * 100 : value; } }
        public int DecimalPlaces { get { return _decimalPlaces; } 
            // In percent mode 4 places becomes 2 shown, so 0.1234 appears as 12.34. Math.Max stops
            // the count from going below zero.
            set { SetField(ref _decimalPlaces, value); base.DecimalPlaces = FormatAsPercent ? Math.Max(value - 2, 0) : value; } }
        public decimal? Value { 
            get { return _value; } 
            set {
                // Clearing sets the base control to its minimum and blanks the text box, while the
                // unscaled Value stays null.
                if (value == null) {
                    SetField(ref _value, null);
                    base.Value = base.Minimum;
                    _innerTextBox.Text = string.Empty;
                    return;
                }
                // The value is clamped to the unscaled bounds: with Minimum 0 and Maximum 1, an
                // input of 1.5 is stored as 1 and shown as 100.
                var val = Math.Min(Math.Max(value.Value, Minimum), Maximum);
                SetField(ref _value, val);
                base.Value = FormatAsPercent ? val * 100 : val;
            }
        }
        
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Size PercentLabelRenderOffset { get; set; } = new Size(-4, 5);

        public BetterNumericUpDown() {
            // This relies on NumericUpDown placing its stepper buttons at index 0 and its edit box
            // at index 1.
            _innerSteppers = Controls[0];
            _innerTextBox = Controls[1] as TextBox;
            _maximum = base.Maximum;
            _minimum = base.Minimum;
            _increment = base.Increment;
            ValueChanged += OnValueChanged;
            TextChanged += OnTextChanged;
            if (_innerTextBox != null) {
                _innerTextBox.TextChanged += InnerTextBoxOnTextChanged;
                _percentLabel.Height = _innerTextBox.Height;
            }
        }

        ~BetterNumericUpDown() {
            ValueChanged -= OnValueChanged;
            TextChanged -= OnTextChanged;
            if (_innerTextBox != null) {
                _innerTextBox.TextChanged -= InnerTextBoxOnTextChanged;
            }
        }

        private void OnTextChanged(object sender, EventArgs e) {
            var nud = sender as NumericUpDown;

            if (nud == null) {
                return;
            }

            if (string.IsNullOrEmpty(nud.Text)) {
                Value = null;
                return;
            }
            decimal val;
            // Text that does not parse leaves Value unchanged. In percent mode a typed "45"
            // becomes 0.45.
            if (decimal.TryParse(nud.Text, out val)) {
                Value = FormatAsPercent ? val / 100 : val;
            }
        }

        private void OnValueChanged(object sender, EventArgs e) {
            // Converts the base control's displayed number back to the unscaled value, so base 45
            // in percent mode gives 0.45.
            Value = FormatAsPercent ? base.Value / 100 : base.Value;
        }

        /// <summary>
        /// Initialised with the field, so the label exists before the constructor sets its height.
        /// </summary>
        private readonly PercentSymbolControl _percentLabel = new PercentSymbolControl();
        private void InnerTextBoxOnTextChanged(object sender, EventArgs eventArgs) {
            // The "%" sign follows the measured text width plus the offset, held between 3 and
            // Width - 30. A 20 px wide text gives x = 20 - 4 = 16, with y taken from the offset
            // height (5).
            var size = TextRenderer.MeasureText(_innerTextBox.Text, _innerTextBox.Font);
            _percentLabel.Location = new Point(
                                            Math.Max(Math.Min(size.Width + PercentLabelRenderOffset.Width, Width - 30),
                                                     3), 
                                                     PercentLabelRenderOffset.Height
                                                     );
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Equals compares the values as objects. CallerMemberName supplies the setter's property
        /// name, and the bool result lets callers skip follow-up work.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null){
            if (Equals(field, value)) {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
        /// <summary>
        /// Laid out in the field order of the Win32 RECT and passed by reference with EM_SETRECT.
        /// </summary>
        private struct RECT
        {
            public int Left;        // x position of upper-left corner
            public int Top;         // y position of upper-left corner
            public int Right;       // x position of lower-right corner
            public int Bottom;      // y position of lower-right corner

            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }

            /// <summary>
            /// Copies edge coordinates, not size, so the width and height are turned into right and
            /// bottom.
            /// </summary>
            public RECT(Rectangle r) 
            {
                Left = r.Left;
                Top = r.Top;
                Right = r.Right;
                Bottom = r.Bottom;
            }
        }

        /// <summary>
        /// Draws a single "%" in ForeColor at TextRenderOffset instead of using a Label.
        /// </summary>
        private class PercentSymbolControl : Control
        {
            public Size TextRenderOffset { get; set; } = new Size(-2, -4);

            public PercentSymbolControl() {
                Width = 10;
            }

            protected override void OnPaint(PaintEventArgs e) {
                base.OnPaint(e);
                using (var fore = new SolidBrush(ForeColor)) {
                    e.Graphics.DrawString("%", Font, fore, TextRenderOffset.Width, TextRenderOffset.Height);
                }
            }

            protected override void OnResize(EventArgs e) {
                base.OnResize(e);
                // Forces a full repaint so the glyph is redrawn after the size changes.
                Invalidate();
            }
        }
    }
}
