/*
 * Edits print technology, anilox volume and anilox volume units through WinForms data binding to
 * an IViewModel. The constructor makes each combo box show an item's Label and store its Value.
 * Assigning ViewModel then supplies the item arrays as data sources. It also binds the selections,
 * the numeric input and the visibility of the anilox group to view model properties. A null view
 * model leaves the controls as they were.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using DaldaVex.WinformsReactivity.Extensions;

namespace Zalterix.CommonControls.SmartInk
{
    public class ColorantSetOptionsPanel : UserControl
    {
        protected ComboBox aniloxVolumeUnitComboBox;
        private IContainer components = null;
        private Panel printTechnologyOptionsPanel;
        protected ComboBox printTechnologyInput;
        private Label printTechnologyLabel;
        private Panel aniloxOptionsPanel;
        protected Label bcmUnitsLabel;
        protected Label aniloxVolumeLabel;
        protected NullableNumericUpDown aniloxVolumeInput;
        private Panel spacer;

        public ColorantSetOptionsPanel()
        {
            InitializeComponent();

            // ComboBoxItem entries are displayed by Label, and SelectedValue reads and writes
            // their Value, which is what the SelectedValue bindings below carry.
            printTechnologyInput.DisplayMember = "Label";
            printTechnologyInput.ValueMember = "Value";
            aniloxVolumeUnitComboBox.DisplayMember = "Label";
            aniloxVolumeUnitComboBox.ValueMember = "Value";

        }

        private IViewModel _viewModel;

        public IViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                _viewModel = value;

                // Only the field is updated here, so any data sources and bindings from an earlier
                // view model stay on the controls.
                if (value == null)
                {
                    return;
                }

                printTechnologyInput.DataSource = value.PrintTechnologyComboBoxItems;
                // Each binding collection is cleared before Add, so reassigning the view model
                // replaces each binding instead of adding a second one.
                printTechnologyInput.DataBindings.Clear();
                printTechnologyInput.DataBindings.Add(value.GetBinding("SelectedValue", "PrintTechnology", default(GetBindingGenericExtension.BindingDirection), true));

                aniloxVolumeUnitComboBox.DataSource = value.AniloxVolumeUnitComboBoxItems;
                aniloxVolumeUnitComboBox.DataBindings.Clear();
                aniloxVolumeUnitComboBox.DataBindings.Add(value.GetBinding("SelectedValue", "AniloxVolumeUnits", default(GetBindingGenericExtension.BindingDirection), true));

                aniloxVolumeInput.DataBindings.Clear();
                aniloxVolumeInput.DataBindings.Add(value.GetBinding("Value", "AniloxVolume", default(GetBindingGenericExtension.BindingDirection), true));

                // Hiding aniloxOptionsPanel hides the volume input, the units combo box and the
                // label together whenever ShowAniloxVolume is false.
                aniloxOptionsPanel.DataBindings.Clear();
                aniloxOptionsPanel.DataBindings.Add(value.GetBinding("Visible", "ShowAniloxVolume", default(GetBindingGenericExtension.BindingDirection), true));

            }
        }

        /// <summary>
        /// The three editable values are nullable, so they can hold no selection or no volume.
        /// ShowAniloxVolume is read-only, so the view model alone decides when the anilox fields
        /// are shown.
        /// </summary>
        public interface IViewModel
            : INotifyPropertyChanged
        {
            PrintTechnologyType? PrintTechnology { get; set; }
            decimal? AniloxVolume { get; set; }
            bool ShowAniloxVolume { get; }
            AniloxVolumeUnits? AniloxVolumeUnits { get; set; }

            ComboBoxItem<PrintTechnologyType>[] PrintTechnologyComboBoxItems { get; }
            ComboBoxItem<AniloxVolumeUnits>[] AniloxVolumeUnitComboBoxItems { get; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColorantSetOptionsPanel));
            this.printTechnologyOptionsPanel = new Panel();
            this.printTechnologyInput = new ComboBox();
            this.printTechnologyLabel = new Label();
            this.aniloxOptionsPanel = new Panel();
            this.spacer = new Panel();
            this.aniloxVolumeUnitComboBox = new ComboBox();
            this.aniloxVolumeLabel = new Label();
            this.aniloxVolumeInput = new NullableNumericUpDown(this.components);
            this.printTechnologyOptionsPanel.SuspendLayout();
            this.aniloxOptionsPanel.SuspendLayout();
            ((ISupportInitialize)(this.aniloxVolumeInput)).BeginInit();
            this.SuspendLayout();
            // 
            // printTechnologyOptionsPanel
            // 
            resources.ApplyResources(this.printTechnologyOptionsPanel, "printTechnologyOptionsPanel");
            this.printTechnologyOptionsPanel.Controls.Add(this.printTechnologyInput);
            this.printTechnologyOptionsPanel.Controls.Add(this.printTechnologyLabel);
            this.printTechnologyOptionsPanel.Name = "printTechnologyOptionsPanel";
            // 
            // printTechnologyInput
            // 
            this.printTechnologyInput.Cursor = Cursors.Hand;
            resources.ApplyResources(this.printTechnologyInput, "printTechnologyInput");
            this.printTechnologyInput.DropDownStyle = ComboBoxStyle.DropDownList;
            this.printTechnologyInput.FormattingEnabled = true;
            this.printTechnologyInput.Name = "printTechnologyInput";
            // 
            // printTechnologyLabel
            // 
            resources.ApplyResources(this.printTechnologyLabel, "printTechnologyLabel");
            this.printTechnologyLabel.Name = "printTechnologyLabel";
            // 
            // aniloxOptionsPanel
            // 
            resources.ApplyResources(this.aniloxOptionsPanel, "aniloxOptionsPanel");
            this.aniloxOptionsPanel.Controls.Add(this.aniloxVolumeInput);
            this.aniloxOptionsPanel.Controls.Add(this.spacer);
            this.aniloxOptionsPanel.Controls.Add(this.aniloxVolumeUnitComboBox);
            this.aniloxOptionsPanel.Controls.Add(this.aniloxVolumeLabel);
            this.aniloxOptionsPanel.Name = "aniloxOptionsPanel";
            // 
            // spacer
            // 
            resources.ApplyResources(this.spacer, "spacer");
            this.spacer.Name = "spacer";
            // 
            // aniloxVolumeUnitComboBox
            // 
            this.aniloxVolumeUnitComboBox.Cursor = Cursors.Hand;
            resources.ApplyResources(this.aniloxVolumeUnitComboBox, "aniloxVolumeUnitComboBox");
            this.aniloxVolumeUnitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.aniloxVolumeUnitComboBox.FormattingEnabled = true;
            this.aniloxVolumeUnitComboBox.Name = "aniloxVolumeUnitComboBox";
            // 
            // aniloxVolumeLabel
            // 
            resources.ApplyResources(this.aniloxVolumeLabel, "aniloxVolumeLabel");
            this.aniloxVolumeLabel.Name = "aniloxVolumeLabel";
            // 
            // aniloxVolumeInput
            // 
            resources.ApplyResources(this.aniloxVolumeInput, "aniloxVolumeInput");
            this.aniloxVolumeInput.DecimalPlaces = 2;
            this.aniloxVolumeInput.Name = "aniloxVolumeInput";
            this.aniloxVolumeInput.Value = null;
            // 
            // ColorantSetOptionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.aniloxOptionsPanel);
            this.Controls.Add(this.printTechnologyOptionsPanel);
            this.ForeColor = Color.FromArgb(28, 28, 28);
            this.Name = "ColorantSetOptionsPanel";
            this.printTechnologyOptionsPanel.ResumeLayout(false);
            this.printTechnologyOptionsPanel.PerformLayout();
            this.aniloxOptionsPanel.ResumeLayout(false);
            this.aniloxOptionsPanel.PerformLayout();
            ((ISupportInitialize)(this.aniloxVolumeInput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
