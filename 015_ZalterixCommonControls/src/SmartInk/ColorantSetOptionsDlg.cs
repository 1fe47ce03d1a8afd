/*
 * Hosts a ColorantSetOptionsPanel with Save and Cancel buttons in a fixed, top-most dialog.
 * Assigning ViewModel gives the same object to the panel and binds the Save button's Enabled state
 * to SaveEnabled.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DaldaVex.WinformsReactivity.Extensions;

namespace Zalterix.CommonControls.SmartInk
{
    public class ColorantSetOptionsDlg : Form
    {
        private IContainer components = null;
        protected Button cancelButton;
        protected Button saveButton;
        private ColorantSetOptionsPanel colorantSetOptionsPanel1;

        public ColorantSetOptionsDlg()
        {
            InitializeComponent();
            saveButton.RegisterMouseDownHandler(OnMouseDown);
        }

        /// <summary>
        /// Returns at once if SaveEnabled is already true. Otherwise it clears ActiveControl, which
        /// takes focus off the control being edited. It sets DialogResult to OK and closes the
        /// dialog only if SaveEnabled has become true after that.
        /// </summary>
        void OnMouseDown(object sender, MouseEventArgs e)
        {

            if (ViewModel.SaveEnabled)
            {
                return;
            }

            ActiveControl = null;

            if (!ViewModel.SaveEnabled)
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private IViewModel _viewModel;

        public IViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                _viewModel = value;
                colorantSetOptionsPanel1.ViewModel = value;
                // Clearing first lets ViewModel be assigned more than once, because WinForms
                // rejects a second binding to the same property.
                saveButton.DataBindings.Clear();
                saveButton.DataBindings.Add(value.GetBinding("Enabled", "SaveEnabled", default(GetBindingGenericExtension.BindingDirection), true));
            }
        }

        public interface IViewModel
            : ColorantSetOptionsPanel.IViewModel, INotifyPropertyChanged
        {
            bool SaveEnabled { get; }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColorantSetOptionsDlg));
            this.cancelButton = new Button();
            this.saveButton = new Button();
            this.colorantSetOptionsPanel1 = new ColorantSetOptionsPanel();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Cursor = Cursors.Hand;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderColor = Color.Silver;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            this.saveButton.Cursor = Cursors.Hand;
            this.saveButton.DialogResult = DialogResult.OK;
            this.saveButton.FlatAppearance.BorderColor = Color.Silver;
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.saveButton.UseVisualStyleBackColor = true;
            // 
            // colorantSetOptionsPanel1
            // 
            this.colorantSetOptionsPanel1.BackColor = Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.colorantSetOptionsPanel1, "colorantSetOptionsPanel1");
            this.colorantSetOptionsPanel1.ForeColor = Color.FromArgb(28, 28, 28);
            this.colorantSetOptionsPanel1.Name = "colorantSetOptionsPanel1";
            this.colorantSetOptionsPanel1.ViewModel = null;
            // 
            // ColorantSetOptionsDlg
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.colorantSetOptionsPanel1);
            this.DoubleBuffered = true;
            this.ForeColor = Color.FromArgb(28, 28, 28);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorantSetOptionsDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
