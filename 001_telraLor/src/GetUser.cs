using System;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Asks another user (a supervisor) for name and password and looks the user up in the
    /// database, for actions that need that user's rights. After the dialog: Canceled, or User
    /// (null when no such user), or Error when the lookup failed.
    /// </summary>
    public class GetUser : SimpleDialog
    {
        private readonly Label instructionLabel;
        private readonly TextBox userTextBox;
        private readonly TextBox passwordTextBox;

        public GetUser()
        {
            instructionLabel = addLabel(string.Empty);
            instructionLabel.MaximumSize = new Size(340, 0);
            addLabel("User name");
            userTextBox = addControl(new TextBox());
            addLabel("Password");
            passwordTextBox = addControl(new TextBox { UseSystemPasswordChar = true });
            ClientSize = new Size(380, 220);
            Canceled = true;
            Error = string.Empty;
        }

        public string FormText
        {
            get { return Text; }
            set { Text = value; }
        }

        public string InstructionLabel
        {
            get { return instructionLabel.Text; }
            set { instructionLabel.Text = value ?? string.Empty; }
        }

        public bool Canceled { get; private set; }
        public string Error { get; private set; }
        public User User { get; private set; }

        protected override bool validateInput()
        {
            if (userTextBox.Text.Trim().Length == 0)
                return false;
            Canceled = false;
            Cursor = Cursors.WaitCursor;
            User = ChromaDatabase.GlobalChromaDatabase.GetUserByUserNamePassword(userTextBox.Text.Trim(), passwordTextBox.Text);
            Cursor = Cursors.Default;
            Error = ChromaDatabase.GlobalChromaDatabase.LastError ?? string.Empty;
            return true;
        }
    }
}
