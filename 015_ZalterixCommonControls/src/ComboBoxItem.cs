/*
 * Wraps values as label/value items for WinForms combo boxes. Init sets an item array as
 * DataSource, showing Label and selecting by Value; raw values are first wrapped with their
 * ToString text as label. Bind then ties the combo's SelectedValue to a property of a
 * change-notifying source.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DaldaVex.WinformsReactivity.Extensions;
using static DaldaVex.WinformsReactivity.Extensions.GetBindingGenericExtension;

namespace Zalterix.CommonControls
{
    #region non generic ComboBox item
    public class ComboBoxItem
    {
        /// <summary>
        /// Sets both the ValueMember and the DisplayMember of the given comboBox
        /// to the "Label" property of its items.
        /// </summary>
        /// <param name="comboBox"></param>
        public static void ConfigureBinding(ComboBox comboBox)
        {
            comboBox.ValueMember = "Label";
            comboBox.DisplayMember = "Label";
        }
    }
    #endregion non generic ComboBox item

    #region generic ComboBox item
    /// <summary>
    /// Immutable pair: Label is the text shown, Value is what SelectedValue returns once Init has
    /// set ValueMember.
    /// </summary>
    public class ComboBoxItem<T>
    {
        public ComboBoxItem(string label, T value)
        {
            Label = label;
            Value = value;
        }

        public string Label { get; }
        public T Value { get; }

        public static void Init(ComboBox comboBox, params ComboBoxItem<T>[] items)
        {
            comboBox.DataSource = items;
            comboBox.DisplayMember = nameof(Label);
            comboBox.ValueMember = nameof(Value);
        }

        public static void Init(ComboBox comboBox, params T[] values)
        {
            // For example, values 3 and 7 become items labelled "3" and "7".
            comboBox.DataSource = Default(values);
            comboBox.DisplayMember = nameof(Label);
            comboBox.ValueMember = nameof(Value);
        }

        public static ComboBoxItem<T> Default(T value)
        {
            // A null value throws NullReferenceException here when T is a reference type.
            return new ComboBoxItem<T>(value.ToString(), value);
        }

        public static ComboBoxItem<T>[] Default(params T[] values)
        {
            return values.Select(Default).ToArray();
        }

        public static void Bind(ComboBox comboBox, INotifyPropertyChanged dataSource, string dataMember, GetBindingGenericExtension.BindingDirection bindingDirection = GetBindingGenericExtension.BindingDirection.Automatic, bool formattingEnabled = true)
        {
            // The bound property receives a T, not the item, only while ValueMember is Value, as
            // Init sets it.
            comboBox.DataBindings.Add(dataSource.GetBinding(nameof(ComboBox.SelectedValue), dataMember, bindingDirection, formattingEnabled));
        }
    }
    #endregion generic ComboBox item
}
