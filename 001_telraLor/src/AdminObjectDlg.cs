using System;
using System.Drawing;
using System.Windows.Forms;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Edits the public properties of an admin object (an OpenColor server connection, a web
    /// analytics user, a cup size, a group) in a property grid. The object is changed in place; the
    /// panels that use it read their list back from the database after Cancel as after OK.
    /// </summary>
    public class AdminObjectDlg : Form
    {
        private readonly PropertyGrid propertyGrid;
        private readonly Button okButton;
        private readonly Button cancelButton;

        public AdminObjectDlg(object obj, string title)
        {
            propertyGrid = new PropertyGrid
            {
                Dock = DockStyle.Fill,
                SelectedObject = obj,
                ToolbarVisible = false,
                PropertySort = PropertySort.Alphabetical
            };
            // OK has no DialogResult of its own (Mono closes a modal form once a button's result
            // reaches it): its handler sets OK once Check accepts the object.
            okButton = new Button { Text = "OK", Width = 75 };
            okButton.Click += okButton_Click;
            cancelButton = new Button { Text = MasterLocalizationList.Cancel, Width = 75, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);

            Controls.Add(propertyGrid);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Text = title;
            ClientSize = new Size(420, 460);
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Why OK refuses the object as it stands (shown over the dialog, which stays open), or
        /// null to accept it; none given accepts every object.
        /// </summary>
        public Func<string> Check { get; set; }

        private void okButton_Click(object sender, EventArgs e)
        {
            string refusal = Check?.Invoke();
            if (refusal != null)
            {
                MessageBox.Show(this, refusal);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
