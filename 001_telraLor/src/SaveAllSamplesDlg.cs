/*
 * A dialog that shows one name box per sample, checks the names when OK is clicked and returns
 * them trimmed. The SampleNames setter fills the form before it is shown: it reuses the designer
 * box for the first name, adds a box and label for each further name, then resizes the form.
 * Setting SelectedSampleIndex afterwards reorders the tab order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using telraLor.Strings;

namespace telraLor
{
    public partial class SaveAllSamplesDlg : Form
    {
        /// <summary>
        /// Box order matches the order of the names given to the setter, and the designer's
        /// sampleName box is always first.
        /// </summary>
        List<TextBox> m_sampleNameBoxes; // List of sample names

        public SaveAllSamplesDlg()
        {
            InitializeComponent();
            m_sampleNameBoxes = new List<TextBox>();
            // okButton's DialogResult of OK would close the form. The handler sets DialogResult to
            // None on invalid input, which keeps the dialog open.
            okButton.Click += OkButton_Click;
        }

        // Sample names must not be empty and must be unique across the samples in this dialog
        // (they are not checked against the existing sample library).

        private void OkButton_Click(object sender, EventArgs e)
        {  
            // The getter trims each name, so a whitespace-only name fails the check, and " a" and
            // "a" count as duplicates.
            string[] sampleNames = SampleNames;

            foreach (string name in sampleNames)
            {
                if (String.IsNullOrWhiteSpace(name))
                {
                    DialogResult = DialogResult.None;
                    MessageBox.Show(MessageBoxStrings.NeedValidName, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Uses case-sensitive string equality, so "A" and "a" are two different names.
                if (Array.FindAll(sampleNames, n => n == name).Length > 1)
                {
                    DialogResult = DialogResult.None;
                    MessageBox.Show(MessageBoxStrings.NeedValidName, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            return;
        }
        
        public string[] SampleNames
        {
            get
            {
                string[] names = new string[m_sampleNameBoxes.Count];
                for (int i = 0; i < names.Length; i++)
                    names[i] = m_sampleNameBoxes[i].Text.Trim();
                return names;
            }
            set
            {
                m_sampleNameBoxes.Clear();

                // The array needs at least one element, because value[0] goes into the designer
                // box.
                sampleName.Text = value[0];
                m_sampleNameBoxes.Add(sampleName);
                int height = sampleName.Height + sampleName.Margin.Vertical;

                for (int i = 1; i < value.Length; i++)
                {
                    // Add names
                    TextBox newName = new TextBox();
                    newName.Name = sampleName.Name + i.ToString();
                    newName.Size = sampleName.Size;
                    newName.Left = sampleName.Left;
                    // For example, with a row height of 26 and a box height of 20, box 1 is at Top
                    // 29 and box 2 at Top 55.
                    newName.Top = i * height + ((height / 2) - (newName.Height / 2));
                    newName.Text = value[i];
                    samplePanel.Controls.Add(newName);

                    // Add labels
                    Label newLabel = new Label();
                    newLabel.AutoSize = true;
                    newLabel.Name = sampleLabel.Name + i.ToString();
                    // Added labels are numbered from 2, since the designer label belongs to the
                    // first box.
                    newLabel.Text = MasterLocalizationList.Sample + " " + (i+1).ToString();
                    newLabel.Left = sampleLabel.Left;
                    newLabel.Top = newName.Top + (sampleLabel.Top - sampleName.Top);
                    samplePanel.Controls.Add(newLabel);

                    m_sampleNameBoxes.Add(newName);
                }

                // The height is the space above the panel, plus one row per box, plus the space
                // below the panel. It is then held between the MinimumSize and MaximumSize
                // heights.
                int total_height = samplePanel.Top + m_sampleNameBoxes.Count * height + (this.Height - samplePanel.Bottom);

                this.Height = Math.Max(this.MinimumSize.Height, Math.Min(this.MaximumSize.Height, total_height));
            }
        }

        // Orders the tab indexes so that the selected sample's name comes first.

        public int SelectedSampleIndex
        {
            set
            {
                int sel = value;
                // An out-of-range index is ignored. For example, with 4 boxes, index 2 gives tab
                // indexes 0, 1, 2 and 3 to boxes 2, 3, 0 and 1.
                if (sel >= 0 && sel < m_sampleNameBoxes.Count)
                {
                    int index_new = 0;
                    for (int i = sel; i < m_sampleNameBoxes.Count; i++)
                    {
                        m_sampleNameBoxes[i].TabIndex = index_new;
                        index_new++;
                    }

                    for (int i = 0; i < sel; i++)
                    {
                        m_sampleNameBoxes[i].TabIndex = index_new;
                        index_new++;
                    }
                }
            }
        }
    }
}
