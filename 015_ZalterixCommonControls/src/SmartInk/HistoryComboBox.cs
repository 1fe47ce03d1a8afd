/*
 * A drop-down of ink corrections that draws each row itself, showing a pass or fail icon, the ΔE
 * value, the modified date and optional text from ItemFormatter. The items come only from the
 * InkCorrections list, which becomes the control's data source. List additions and deletions raise
 * PropertyChanged for LabelText. Each change of the selected index raises SelectionChanged with
 * the selected correction. Several inherited ComboBox members are hidden behind private
 * replacements, and the icons and the History caption are read from the control's own resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Zalterix.Object;
using DaldaVex.WinformsReactivity;
namespace Zalterix.CommonControls.SmartInk
{
    [System.Diagnostics.DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]

    /// <summary>
    ///  HistoryComboBox
    /// </summary>
    public class HistoryComboBox : ComboBox, INotifyPropertyChanged
    {
        private Func<InkCorrection, string> _itemFormatter;

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingListWithRemoveEvent<InkCorrection> InkCorrections
        {
            get { return _inkCorrections; }
            set
            {
                // The old list is unsubscribed before the new one replaces it, so later changes to
                // a discarded list no longer raise LabelText notifications.
                InkCorrections.ListChanged -= InkCorrectionsOnListChanged;
                _inkCorrections = value;
                DataSource = _inkCorrections;
                InkCorrections.ListChanged += InkCorrectionsOnListChanged;
            }
        }

        /// <summary>
        /// When nothing is selected, SelectedIndex is -1 and ElementAtOrDefault returns null
        /// instead of throwing, so handlers of SelectionChanged can receive null.
        /// </summary>
        public InkCorrection SelectedCorrection => InkCorrections.ElementAtOrDefault(SelectedIndex);

        /// <summary>
        /// The localized History caption followed by the item count, so a list of three corrections
        /// gives the caption followed by " [3]".
        /// </summary>
        public string LabelText => $"{History} [{InkCorrections.Count:D}]";

        public event EventHandler<InkCorrection> SelectionChanged;

        /// <summary>
        /// These private new members hide the inherited ones from code outside the class. Inside
        /// the class they only forward to base. DataSource has only a setter so that the
        /// InkCorrections setter keeps control of what the list shows.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private new object DataSource
        {
            set => base.DataSource = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private new ObjectCollection Items => base.Items;

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private new int SelectedIndex
        {
            get => base.SelectedIndex;
            set => base.SelectedIndex = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private new string ValueMember
        {
            set => base.ValueMember = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private new string DisplayMember
        {
            set => base.DisplayMember = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private new ComboBoxStyle DropDownStyle
        {
            set => base.DropDownStyle = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private new bool FormattingEnabled
        {
            set => base.FormattingEnabled = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private new DrawMode DrawMode
        {
            set => base.DrawMode = value;
        }

        /// <summary>
        /// Selects the last element in this control.
        /// </summary>
        public void SelectLast()
        {
            // On an empty list this sets the index to -1, which clears the selection, and
            // SelectedCorrection then returns null.
            SelectedIndex = InkCorrections.Count - 1;
            OnPropertyChanged(nameof(SelectedIndex));
            OnPropertyChanged(nameof(SelectedCorrection));
            SelectionChanged?.Invoke(this, SelectedCorrection);
        }

        /// <summary>
        /// Starting with an empty list lets the first assignment to InkCorrections unsubscribe from
        /// it without a null check.
        /// </summary>
        private BindingListWithRemoveEvent<InkCorrection> _inkCorrections = new BindingListWithRemoveEvent<InkCorrection>();

        /// <summary>
        /// Defalt contructor
        /// </summary>
        public HistoryComboBox()
        {
            // OwnerDrawFixed makes the control raise DrawItem, so OnDrawItem paints every row.
            // DropDownList stops the user from typing free text.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawItem += OnDrawItem;
            MouseWheel += OnMouseWheel;
            SelectedIndexChanged += OnSelectedIndexChanged;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~HistoryComboBox()
        {
            InkCorrections.ListChanged -= InkCorrectionsOnListChanged;
            DrawItem -= OnDrawItem;
            MouseWheel -= OnMouseWheel;
        }

        /// <summary>
        /// Occurs when an item in the list has been selected.
        /// Triggers the <see cref="SelectionChanged"/> event.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            SelectionChanged?.Invoke(this, SelectedCorrection);
        }

        /// <summary>
        ///     When the mouse wheel is spun over a list item, the containing panel will scroll instead of the combo box.
        ///     This disables the panels ability to scroll.
        /// </summary>
        private static void OnMouseWheel(object sender, MouseEventArgs e)
        {
            // Only HandledMouseEventArgs can be marked as handled; other event args are left as
            // they are.
            if (e is HandledMouseEventArgs handledMouseEventArgs)
            {
                handledMouseEventArgs.Handled = true;
            }
        }

        /// <summary>
        /// Draws the control.
        /// </summary>
        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            if (!(sender is HistoryComboBox comboBox))
                return;

            // The brush becomes white only when the row is selected or hot, is not the edit area,
            // and the control is enabled. In every other case the text is drawn black.
            var state = (int)e.State;
            const int selectedState = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            const int comboBoxEdit = (int)DrawItemState.ComboBoxEdit;
            // Two fonts are built for each drawn row: a bold one for ΔE and one a point smaller
            // for the formatter text.
            var boldFont = new Font(comboBox.Font, FontStyle.Bold);
            var qcFormatFont = new Font(comboBox.Font.FontFamily, comboBox.Font.Size - 1f);
            var brush = Brushes.Black;
            if ((state & selectedState) != 0 && (state & comboBoxEdit) == 0 && comboBox.Enabled)
            {
                brush = Brushes.White;
            }

            // Get the item from the collection.
            if (e.Index >= 0 && comboBox.Items[e.Index] is InkCorrection history)
            {
                // The edit area at the top of the control gets no background and no focus
                // rectangle. Only rows in the open list get them.
                if ((state & comboBoxEdit) == 0)
                    e.DrawBackground();

                // Draw the current item text based on the current Font
                // and the custom brush settings.
                var icon = history.Passed ? PassImage : FailImage;
                // The icon is a square two pixels shorter than the row. A 20-pixel row gives an 18
                // by 18 icon at 2 pixels from the left and 1 pixel from the top.
                var iconRectangle = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 1, e.Bounds.Height - 2, e.Bounds.Height - 2);
                e.Graphics.DrawImage(icon, iconRectangle);

                // The value is rounded and then formatted to two decimals, so 1.234 is shown as
                // "1.23 ΔE".
                var deltaE = Math.Round(history.DeltaE, 2).ToString("F2") + " ΔE";
                var deltaESize = e.Graphics.MeasureString(deltaE, boldFont);
                // The text is centred vertically. A row at Y 40 with height 20 and a font 14 high
                // gives a top of 40 + 10 - 7 = 43.
                var deltaERectangle = new Rectangle(iconRectangle.Right + 2, e.Bounds.Y + e.Bounds.Height / 2 - comboBox.Font.Height / 2, (int)Math.Ceiling(deltaESize.Width), comboBox.Font.Height);
                e.Graphics.DrawString(deltaE, boldFont, brush, deltaERectangle);

                // A correction without a modified date gets an empty date string, so the text
                // after it moves only by the 2-pixel gap.
                var date = history.ModifiedDate?.ToString("G") ?? "";
                var dateSize = e.Graphics.MeasureString(date, boldFont);
                var dateRectangle = new Rectangle(deltaERectangle.Right + 2, deltaERectangle.Top, (int)Math.Ceiling(dateSize.Width), deltaERectangle.Height);
                e.Graphics.DrawString(date, comboBox.Font, brush, dateRectangle);

                if (ItemFormatter != null)
                {
                    var qcFormat = ItemFormatter?.Invoke(history);
                    // The formatter text takes all the width left between the end of the date and
                    // the right edge of the row.
                    var qcFormatRectangle = new Rectangle(dateRectangle.Right + 2, deltaERectangle.Top, e.Bounds.Right - (dateRectangle.Right + 2), deltaERectangle.Height);
                    e.Graphics.DrawString(qcFormat, qcFormatFont, brush, qcFormatRectangle);
                }
            }

            // If the ListBox has focus, draw a focus rectangle around the selected item.
            if ((state & comboBoxEdit) == 0)
                e.DrawFocusRectangle();
        }

        public Func<InkCorrection, string> ItemFormatter
        {
            get => _itemFormatter;
            set
            {
                // Refresh repaints the control so the rows are redrawn with the new formatter text
                // at once.
                _itemFormatter = value;
                OnPropertyChanged(nameof(ItemFormatter));
                Refresh();
            }
        }

        /// <summary>
        /// Addresses the issue that the list does not update the text field for LabeText.
        /// </summary>
        private void InkCorrectionsOnListChanged(object sender, ListChangedEventArgs e)
        {
            // Only additions and deletions change the item count, so these are the only kinds of
            // change that notify LabelText.
            if (new[] { ListChangedType.ItemAdded, ListChangedType.ItemDeleted }.Contains(e.ListChangedType))
                OnPropertyChanged(nameof(LabelText));
        }

        #region NotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The resource manager is created on first use and reused after that. While
                // resourceCulture is null, lookups use the current UI culture.
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Zalterix.CommonControls.SmartInk.HistoryComboBox", typeof(HistoryComboBox).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FailImage
        {
            get
            {
                // GetObject returns null when the resource is missing, and the cast passes that
                // null on to the caller.
                object obj = ResourceManager.GetObject("FailImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to History.
        /// </summary>
        internal static string History
        {
            get
            {
                return ResourceManager.GetString("History", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PassImage
        {
            get
            {
                object obj = ResourceManager.GetObject("PassImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
