/*
 * Asks for a report template name, prefilled from curName with the text selected. OK is enabled
 * only while the box holds text. A click closes the dialog with OK only when the name is not among
 * existingNames; otherwise a message asks for a different name and the dialog stays open. Callers
 * read TemplateName after an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using telraLor.Strings;

namespace telraLor
{
    public class SaveReportTemplateDlg : Form
    {
        string[] m_existingNames;

        private Button cancelButton;
        private Button okButton;
        private Label saveAsLabel;
        private TextBox nameBox;

        private IContainer components = null;

        public string TemplateName
        {
            get { return nameBox.Text; }
        }

        public SaveReportTemplateDlg(string curName, string[] existingNames)
        {
            InitializeComponent();

            // Kept for the check on each OK click, where a null array would make Contains throw.
            m_existingNames = existingNames;
            nameBox.Text = curName;
            // Set by hand because the TextChanged handler is attached only after the text is
            // filled in.
            okButton.Enabled = nameBox.TextLength > 0;

            nameBox.TextChanged += nameBox_TextChanged;
            okButton.Click += okButton_Click;

            // Focusing the box and selecting the prefilled name lets typing replace it at once.
            nameBox.Select();
            nameBox.SelectAll();
        }

        void nameBox_TextChanged(object sender, EventArgs e)
        {
            okButton.Enabled = nameBox.TextLength > 0;
        }

        void okButton_Click(object sender, EventArgs e)
        {
            if (nameBox.TextLength == 0)
                return;

            // OK is set only for a new name, so the dialog stays open otherwise (under Mono a dialog
            // closes once OK is set, even if set back to None). The match is exact and case-sensitive.
            if(m_existingNames.Contains(nameBox.Text))
            {
                MessageBox.Show(MessageBoxStrings.DifferentName);
                return;
            }
            this.DialogResult = DialogResult.OK;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SaveReportTemplateDlg));
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.saveAsLabel = new Label();
            this.nameBox = new TextBox();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = SystemColors.Control;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.ForeColor = Color.FromArgb(28, 28, 28);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.FlatAppearance.BorderSize = 0;
            this.okButton.ForeColor = Color.FromArgb(28, 28, 28);
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = false;
            // 
            // saveAsLabel
            // 
            resources.ApplyResources(this.saveAsLabel, "saveAsLabel");
            this.saveAsLabel.ForeColor = Color.Black;
            this.saveAsLabel.Name = "saveAsLabel";
            // 
            // nameBox
            // 
            resources.ApplyResources(this.nameBox, "nameBox");
            this.nameBox.BackColor = Color.White;
            this.nameBox.Name = "nameBox";
            // 
            // SaveReportTemplateDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.saveAsLabel);
            this.Controls.Add(this.nameBox);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveReportTemplateDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
