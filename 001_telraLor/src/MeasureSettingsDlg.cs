/*
 * Presents two measurement options as check boxes, which can be set through
 * MeasureSubstrateBeforeScan and CreateNewScansManually before the dialog is shown and read back
 * afterwards. The properties read and write the check boxes directly, so no value is kept outside
 * the controls. The OK and Cancel buttons close the dialog through their designer-set
 * DialogResult.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace telraLor
{
    public class MeasureSettingsDlg : Form
    {
        public bool MeasureSubstrateBeforeScan
        {
            get { return measureSubstrateCheckBox.Checked;  }
            set { measureSubstrateCheckBox.Checked = value; }
        }

        public bool CreateNewScansManually
        {
            get { return createNewScansManuallyCheckBox.Checked;  }
            set { createNewScansManuallyCheckBox.Checked = value; }
        }

        public MeasureSettingsDlg()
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureSettingsDlg));
      this.cancelButton = new System.Windows.Forms.Button();
      this.okButton = new System.Windows.Forms.Button();
      this.measureSubstrateCheckBox = new System.Windows.Forms.CheckBox();
      this.createNewScansManuallyCheckBox = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // cancelButton
      // 
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // okButton
      // 
      resources.ApplyResources(this.okButton, "okButton");
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okButton.Name = "okButton";
      this.okButton.UseVisualStyleBackColor = true;
      // 
      // measureSubstrateCheckBox
      // 
      resources.ApplyResources(this.measureSubstrateCheckBox, "measureSubstrateCheckBox");
      this.measureSubstrateCheckBox.Name = "measureSubstrateCheckBox";
      this.measureSubstrateCheckBox.UseVisualStyleBackColor = true;
      // 
      // createNewScansManuallyCheckBox
      // 
      resources.ApplyResources(this.createNewScansManuallyCheckBox, "createNewScansManuallyCheckBox");
      this.createNewScansManuallyCheckBox.Name = "createNewScansManuallyCheckBox";
      this.createNewScansManuallyCheckBox.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.ForeColor = System.Drawing.Color.DimGray;
      this.label1.Name = "label1";
      // 
      // MeasureSettingsDlg
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.createNewScansManuallyCheckBox);
      this.Controls.Add(this.measureSubstrateCheckBox);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MeasureSettingsDlg";
      this.ResumeLayout(false);
      this.PerformLayout();

        }

        #endregion

        private Button cancelButton;
        private Button okButton;
        private CheckBox measureSubstrateCheckBox;
      private CheckBox createNewScansManuallyCheckBox;
        private Label label1;

        private IContainer components = null;
    }
}
