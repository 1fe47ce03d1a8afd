/*
 * Wraps a text box with a reset button: every text change shows the button only when the trimmed
 * text is non-empty and raises SearchTextChanged, and clicking the button empties the text, which
 * runs that same path.
 */
using System;
using System.Windows.Forms;

namespace Zalterix.CommonControls
{
    public partial class SearchBox : UserControl
    {
        public event EventHandler SearchTextChanged;

        public string SearchText
        {
            get { return searchTextBox.Text; }
            set { searchTextBox.Text = value; }
        }

        public SearchBox()
        {
            InitializeComponent();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Passes focus on to the inner text box so typing starts there.
            searchTextBox.Focus();
        }

        private void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            string text = this.searchTextBox.Text.Trim();
            this.resetButton.Visible = text.Length > 0;
            SearchTextChanged?.Invoke(this, new EventArgs());
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            this.searchTextBox.Text = string.Empty;
        }
    }
}
