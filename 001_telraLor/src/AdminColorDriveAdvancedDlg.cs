using System;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Advanced ColorDrive settings: the server type and the server address. The production
    /// server is offered as the default type; another type can be typed in.
    /// </summary>
    public class AdminColorDriveAdvancedDlg : Form
    {
        private readonly ComboBox serverTypeComboBox;
        private readonly TextBox serverAddressTextBox;
        private readonly Button okButton;
        private readonly Button cancelButton;

        public AdminColorDriveAdvancedDlg()
        {
            var typeLabel = new Label { Text = "Server type", Location = new Point(12, 15), AutoSize = true };
            serverTypeComboBox = new ComboBox { Location = new Point(120, 12), Width = 300, DropDownStyle = ComboBoxStyle.DropDown };
            serverTypeComboBox.Items.Add(GlobalPreference.COLORDRIVE_PRODUCTION_SERVER_TYPE);
            var addressLabel = new Label { Text = "Server address", Location = new Point(12, 45), AutoSize = true };
            serverAddressTextBox = new TextBox { Location = new Point(120, 42), Width = 300 };
            // OK has no DialogResult of its own (Mono closes a modal form once a button's result
            // reaches it): its handler sets OK once both values are given.
            okButton = new Button { Text = "OK", Location = new Point(264, 80), Width = 75 };
            okButton.Click += okButton_Click;
            cancelButton = new Button { Text = MasterLocalizationList.Cancel, Location = new Point(345, 80), Width = 75, DialogResult = DialogResult.Cancel };

            Controls.AddRange(new Control[] { typeLabel, serverTypeComboBox, addressLabel, serverAddressTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Text = "ColorDrive";
            ClientSize = new Size(434, 118);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public string ServerType
        {
            get { return serverTypeComboBox.Text.Trim(); }
            set { serverTypeComboBox.Text = value ?? string.Empty; }
        }

        public string ServerAddress
        {
            get { return serverAddressTextBox.Text.Trim(); }
            set { serverAddressTextBox.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// Both values are needed; an empty one keeps the dialog open.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (ServerType.Length == 0 || ServerAddress.Length == 0)
            {
                MessageBox.Show(this, MasterLocalizationList.RequiredField);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
