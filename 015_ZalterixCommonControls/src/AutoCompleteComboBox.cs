using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Zalterix.CommonControls
{
    /// <summary>
    /// A combo box that, while the user types, shows the matching items in a suggestion list.
    /// The list is a child of the top-level window (AddToTopLevelWindow), so it can overlap the
    /// panels around the box; RemoveFromTopLevelWindow takes it away again.
    /// </summary>
    public class AutoCompleteComboBox : ComboBox
    {
        private readonly ListBox m_suggestionList = new ListBox();
        private Control m_topLevel;
        private bool m_editable;
        private bool m_outline;

        public AutoCompleteComboBox()
        {
            m_suggestionList.Visible = false;
            m_suggestionList.IntegralHeight = true;
            m_suggestionList.TabStop = false;
            m_suggestionList.MouseClick += suggestionList_MouseClick;
        }

        /// <summary>
        /// Whether the user may type free text. In a box that is not editable typed characters are
        /// dropped, so only its items can be chosen.
        /// </summary>
        public bool Editable
        {
            get { return m_editable; }
            set
            {
                m_editable = value;
                if (!value)
                    HideSuggestionList();
            }
        }

        /// <summary>
        /// Decides whether an item's text matches the typed text. Null means "contains, ignoring
        /// case".
        /// </summary>
        public Func<string, string, bool> FilterRule { get; set; }

        /// <summary>
        /// Turns an item into the text that is matched and shown. Null means the combo box's own
        /// item text.
        /// </summary>
        public Func<object, string> PropertySelector { get; set; }

        /// <summary>
        /// Orders the matches for the typed text; a lower rank comes first. Null puts the items
        /// that start with the typed text before the others, each group in item order.
        /// </summary>
        public Func<string, string, int> SuggestListOrderRule { get; set; }

        /// <summary>
        /// Draws a one-pixel frame around the box.
        /// </summary>
        public bool Outline
        {
            get { return m_outline; }
            set
            {
                m_outline = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The chosen item's text, or the typed text when no item is chosen.
        /// </summary>
        public string Selection
        {
            get { return SelectedIndex >= 0 ? itemText(SelectedItem) : Text; }
        }

        /// <summary>
        /// Hides the suggestion lists of every AutoCompleteComboBox placed in the given window.
        /// </summary>
        public static void HideDropDowns(Control topLevel)
        {
            if (topLevel == null)
                return;
            foreach (Control c in topLevel.Controls)
            {
                if (c is ListBox && c.Tag is AutoCompleteComboBox)
                    c.Hide();
            }
        }

        public void AddToTopLevelWindow()
        {
            Control topLevel = TopLevelControl ?? FindForm();
            if (topLevel == null || topLevel == m_topLevel)
                return;
            RemoveFromTopLevelWindow();
            m_topLevel = topLevel;
            m_suggestionList.Tag = this;
            m_suggestionList.Font = Font;
            m_topLevel.Controls.Add(m_suggestionList);
        }

        public void RemoveFromTopLevelWindow()
        {
            if (m_topLevel == null)
                return;
            m_suggestionList.Hide();
            m_topLevel.Controls.Remove(m_suggestionList);
            m_topLevel = null;
        }

        public void HideSuggestionList()
        {
            m_suggestionList.Hide();
        }

        /// <summary>
        /// The width that shows the longest item in full, plus room for a scroll bar when the list
        /// will scroll; never narrower than the box.
        /// </summary>
        public int CalcSuggestedDropDownWidth()
        {
            int width = Width;
            using (Graphics g = CreateGraphics())
            {
                foreach (object item in Items)
                {
                    int w = (int)Math.Ceiling(g.MeasureString(itemText(item), Font).Width);
                    width = Math.Max(width, w + (Items.Count > MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0));
                }
            }
            return width;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (m_editable && Focused && SelectedIndex < 0)
                showSuggestions(Text);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (m_suggestionList.Visible)
            {
                if (e.KeyCode == Keys.Down && m_suggestionList.SelectedIndex < m_suggestionList.Items.Count - 1)
                {
                    m_suggestionList.SelectedIndex++;
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Up && m_suggestionList.SelectedIndex > 0)
                {
                    m_suggestionList.SelectedIndex--;
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Enter && m_suggestionList.SelectedIndex >= 0)
                {
                    acceptSuggestion(m_suggestionList.SelectedIndex);
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Escape)
                {
                    HideSuggestionList();
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!m_editable)
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (!m_suggestionList.Focused)
                HideSuggestionList();
        }

        protected override void OnDropDown(EventArgs e)
        {
            HideSuggestionList();
            base.OnDropDown(e);
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_PAINT = 0x000F;
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && m_outline)
            {
                using (Graphics g = CreateGraphics())
                {
                    ControlPaint.DrawBorder(g, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveFromTopLevelWindow();
                m_suggestionList.Dispose();
            }
            base.Dispose(disposing);
        }

        private string itemText(object item)
        {
            return PropertySelector != null ? PropertySelector(item) : GetItemText(item);
        }

        private void showSuggestions(string typed)
        {
            if (m_topLevel == null || string.IsNullOrEmpty(typed))
            {
                HideSuggestionList();
                return;
            }

            Func<string, string, bool> filter = FilterRule ?? ((item, text) => item.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
            Func<string, string, int> order = SuggestListOrderRule ?? ((item, text) => item.StartsWith(text, StringComparison.OrdinalIgnoreCase) ? 0 : 1);

            List<string> matches = Items.Cast<object>()
                .Select(itemText)
                .Where(s => !string.IsNullOrEmpty(s) && filter(s, typed))
                .Select((s, i) => new { Text = s, Index = i })
                .OrderBy(m => order(m.Text, typed)).ThenBy(m => m.Index)
                .Select(m => m.Text)
                .ToList();

            if (matches.Count == 0)
            {
                HideSuggestionList();
                return;
            }

            m_suggestionList.BeginUpdate();
            m_suggestionList.Items.Clear();
            m_suggestionList.Items.AddRange(matches.Cast<object>().ToArray());
            m_suggestionList.EndUpdate();

            // The list opens under the box, in the top-level window's coordinates.
            Point location = m_topLevel.PointToClient(Parent.PointToScreen(new Point(Left, Bottom)));
            m_suggestionList.Location = location;
            m_suggestionList.Width = Math.Max(Width, DropDownWidth);
            m_suggestionList.Height = m_suggestionList.ItemHeight * Math.Min(matches.Count, MaxDropDownItems) + 4;
            m_suggestionList.Show();
            m_suggestionList.BringToFront();
        }

        private void suggestionList_MouseClick(object sender, MouseEventArgs e)
        {
            int index = m_suggestionList.IndexFromPoint(e.Location);
            if (index >= 0)
                acceptSuggestion(index);
        }

        /// <summary>
        /// Selects the item whose text was chosen in the suggestion list.
        /// </summary>
        private void acceptSuggestion(int suggestionIndex)
        {
            string chosen = (string)m_suggestionList.Items[suggestionIndex];
            HideSuggestionList();
            for (int i = 0; i < Items.Count; i++)
            {
                if (itemText(Items[i]) == chosen)
                {
                    SelectedIndex = i;
                    break;
                }
            }
            Focus();
        }
    }
}
