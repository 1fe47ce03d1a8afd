/*
 * Modal dialog for choosing the gear or operator side, shown as two icon radio buttons with gear
 * checked at start. OK and Cancel close it through their DialogResult, and callers preset or read
 * the choice through Side.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace telraLor
{
    public class BarCodeInfoDlg : Form
    {
        private Button cancelButton;
        private Button okButton;
        private GroupBox sideBox;
        private RadioButton operatorRadioButton;
        private RadioButton gearRadioButton;

        private IContainer components = null;

        public Zalterix.Vision.Data.Region.SideType Side
        {
            get { return gearRadioButton.Checked ? Zalterix.Vision.Data.Region.SideType.Gear : Zalterix.Vision.Data.Region.SideType.Operator; }
            // A value other than Gear or Operator unchecks both buttons, and the getter then
            // reports Operator, since it only tests the gear button.
            set
            {
                gearRadioButton.Checked = value == Zalterix.Vision.Data.Region.SideType.Gear;
                operatorRadioButton.Checked = value == Zalterix.Vision.Data.Region.SideType.Operator;
            }
        }

        public BarCodeInfoDlg()
        {
            InitializeComponent();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BarCodeInfoDlg));
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.sideBox = new GroupBox();
            this.operatorRadioButton = new RadioButton();
            this.gearRadioButton = new RadioButton();
            this.sideBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = Cursors.Hand;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderColor = Color.LightGray;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Cursor = Cursors.Hand;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.FlatAppearance.BorderColor = Color.LightGray;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // sideBox
            // 
            resources.ApplyResources(this.sideBox, "sideBox");
            this.sideBox.Controls.Add(this.operatorRadioButton);
            this.sideBox.Controls.Add(this.gearRadioButton);
            this.sideBox.Name = "sideBox";
            this.sideBox.TabStop = false;
            // 
            // operatorRadioButton
            // 
            resources.ApplyResources(this.operatorRadioButton, "operatorRadioButton");
            this.operatorRadioButton.Cursor = Cursors.Hand;
            this.operatorRadioButton.Image = telraLor.Properties.Resources.person_16x16;
            this.operatorRadioButton.Name = "operatorRadioButton";
            this.operatorRadioButton.UseVisualStyleBackColor = true;
            // 
            // gearRadioButton
            // 
            resources.ApplyResources(this.gearRadioButton, "gearRadioButton");
            this.gearRadioButton.Checked = true;
            this.gearRadioButton.Cursor = Cursors.Hand;
            this.gearRadioButton.Image = telraLor.Properties.Resources.gear_16x16;
            this.gearRadioButton.Name = "gearRadioButton";
            this.gearRadioButton.TabStop = true;
            this.gearRadioButton.UseVisualStyleBackColor = true;
            // 
            // BarCodeInfoDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.sideBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.ForeColor = Color.FromArgb(28, 28, 28);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BarCodeInfoDlg";
            this.sideBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
