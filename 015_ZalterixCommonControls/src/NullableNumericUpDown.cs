using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Zalterix.Extensions;

namespace Zalterix.CommonControls {
    /// <summary>
    /// Adds a nullable Value on top of NumericUpDown. While Value is null, base.Value is held at
    /// Minimum and the text is empty.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisibleAttribute(true)]
    [DefaultProperty("Value")]
    [DefaultEvent("ValueChanged")]
    [DefaultBindingProperty("Value")]
    public class NullableNumericUpDown : NumericUpDown {
        //Fields
        decimal? _value;

        //Constructors
        /// <summary>
        /// Initializes a new instance of the NullableNumeric class. 
        /// </summary>
        public NullableNumericUpDown() {
            this.Text = string.Empty;
            this.LostFocus += OnLostFocus;
            this.MouseUp += OnMouseUp;
            this.KeyDown += OnKeyDown;
            base.ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// Destroys an instance of the NullableNumeric class, and removes the event handler.
        /// </summary>
        ~NullableNumericUpDown() {
            this.LostFocus -= OnLostFocus;
            this.MouseUp -= OnMouseUp;
            this.KeyDown -= OnKeyDown;
            base.ValueChanged -= OnValueChanged;
        }

        private void OnValueChanged(object sender, EventArgs e) {
            // Empty text with base.Value at Minimum is the null state. Without this return, the
            // base change raised by clearing would turn null back into Minimum.
            if (base.Value == Minimum && this.Text == string.Empty) {
                return;
            }
            // Setting base.Value in the setter raises this handler again; the values then agree,
            // so the setter is not re-entered.
            if (Value != base.Value) {
                this.Value = base.Value;
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e) {
            if (!e.Control || e.KeyCode != Keys.A) {
                return;
            }
            (this.Controls[1] as TextBox)?.SelectAll();
            e.Handled = true;
        }

        /// <summary>
        /// Initializes a new instance of the NullableNumeric control and adds it to the specified container.
        /// </summary>
        /// <param name="container">An IContainer that represents the container of the NullableNumeric.</param>
        public NullableNumericUpDown(IContainer container) : this() {
            container.Add(this);
        }

        private void UpdateValueFromText() {
            // Text that does not parse in the current culture, including empty text, makes Value
            // null.
            if (decimal.TryParse(this.Text, out var value)) {
                this.Value = value;
            } else {
                this.Value = null;
            }
        }

        private void OnMouseUp(object sender, MouseEventArgs e) {
            UpdateValueFromText();
        }

        private void OnLostFocus(object sender, EventArgs e) {
            UpdateValueFromText();
        }

        //Events
        /// <summary>
        /// Raised whenever the Value property changes.
        /// </summary>
        public event EventHandler ValueChanged;

        //Properties
        /// <summary>
        /// Gets or sets the current value of the NullableNumeric, which is null if the control is empty. 
        /// </summary>
        [Bindable(true)]
        public decimal? Value {
            //Bindable(true): Value property should be exposed as bindable.
            get => _value;
            set {
                // The check runs before clamping. With Maximum 10 and Value 10, setting 15 passes
                // it and raises ValueChanged although the value stays 10.
                if (_value == value) {
                    //Ignore call if nothing is being changed.
                    return;
                }
                _value = value;
                if (value.HasValue) {
                    decimal tempValue = value.Value;
                    //Ensure that tempValue is within the allowable range.
                    tempValue = Math.Max(Math.Min(tempValue, Maximum), Minimum);
                    _value = tempValue;
                    base.Value = tempValue;
                } else {
                    //In order for the control to appear blank, base.Value must equal base.Minimum.
                    // Clearing first lets OnValueChanged see the null state while base.Value changes.
                    this.Text = string.Empty;
                    base.Value = base.Minimum;
                    // Must follow the base.Value assignment, which writes Minimum into the text;
                    // clearing afterwards keeps the box blank and satisfies the check in
                    // OnValueChanged.
                    this.Text = string.Empty;
                }
                //The visible Value has changed, fire the ValueChanged event.
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
