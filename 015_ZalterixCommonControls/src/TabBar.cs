/*
 * Draws a row or column of clickable labels as tabs, with a highlight bar under or beside the
 * selected one. Tabs are identified by name (tab1, tab2, tab3 and so on), and indexOfTab turns
 * that name into a zero-based index. The designer's tab1 and tab2 are reused, while any further
 * tabs are created anew and removed on each rebuild. Setting TabTitles rebuilds through
 * createTabButtons, which reselects the previously selected title if it survives and otherwise
 * selects the first tab. SelectedIndex bolds the chosen tab and moves the bar, but only a click
 * raises SelectedIndexChanged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Zalterix.CommonControls
{
    public partial class TabBar : UserControl
    {
        /// <summary>
        /// The selected tab uses the bold font and every other tab uses the regular one; both are
        /// rebuilt when the control font changes.
        /// </summary>
        private Font m_regFont;
        private Font m_boldFont;
        private Color m_tabOverBackColor;
        /// <summary>
        /// -1 means no selection; removeTabs resets it to this before each rebuild.
        /// </summary>
        private int m_selectedIndex = -1;
        private string[] m_tabTitles;
        private bool m_isVertical;

        public bool IsVertical
        {
            get { return this.m_isVertical; }
            set
            {
                this.m_isVertical = value;
                // Only switching to vertical rearranges anything: tabs are stretched to the
                // control width, made 10 pixels taller and stacked, and the bar becomes a 4-pixel
                // strip at the left edge. Setting false just stores the flag.
                if (!this.m_isVertical) return;
                this.tab1.AutoSize = false;
                this.tab1.Left = this.tab1.Margin.Left;
                this.tab1.Width = this.Width - this.tab1.Left;
                this.tab1.Height = tab1.Height+10;
                this.tab1.Margin = new Padding(this.tab1.Margin.Left, 0, this.tab1.Margin.Right, 0);
                this.tab2.AutoSize = this.tab1.AutoSize;
                this.tab2.Left = this.tab1.Left;
                this.tab2.Width = this.tab1.Width;
                this.tab2.Height = this.tab1.Height;
                this.tab2.Margin = this.tab1.Margin;
                this.tab2.Top = this.tab1.Bottom + this.tab1.Margin.Vertical;
                this.selectionBar.Width = 4;
                this.selectionBar.Height = this.tab1.Height + this.tab1.Margin.Vertical;
                this.selectionBar.Left = 0;
                this.selectionBar.Top = this.tab1.Top - this.tab1.Margin.Top;
                // Extra tabs copy their size from the tab before them only when built, so with
                // more than two titles they are recreated to take the vertical layout.
                if (TabTitles.Length <= 2) return;
                this.createTabButtons();
            }
        }

        public event EventHandler SelectedIndexChanged;

        public string[] TabTitles
        {
            // Defaults lazily to the two designer labels' texts. The constructor's rebuild reads
            // this, so m_tabTitles is set from then on, which RemoveTab relies on.
            get { return this.m_tabTitles ?? (this.m_tabTitles = new string[] {this.tab1.Text, this.tab2.Text}); }
            set
            {
                this.m_tabTitles = value;
                this.createTabButtons();
            }
        }

        public int SelectedIndex
        {
            get { return this.m_selectedIndex; }
            set
            {
                // There is no range check: a value matching no tab leaves every tab regular and
                // the bar where it was.
                this.m_selectedIndex = value;
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    if (!(this.Controls[i] is Label)) continue;
                    Label tab = this.Controls[i] as Label;
                    // The bar is a Label too, so it is skipped by name; every other label gets its
                    // index from its name.
                    if (tab == null || tab.Name == "selectionBar") continue;
                    int index = this.indexOfTab(tab);
                    tab.Font = index == this.m_selectedIndex ? this.m_boldFont : this.m_regFont;
                    if (index != this.m_selectedIndex) continue;
                    this.SelectedTitle = tab.Text;
                    // Vertically only the bar's top follows the tab; horizontally the bar is moved
                    // and resized to span the tab.
                    if (this.IsVertical)
                        this.selectionBar.Top = tab.Top - tab.Margin.Top;
                    else
                    {
                        this.selectionBar.Left = tab.Left;
                        this.selectionBar.Width = tab.Width;
                    }
                }
            }
        }

        public string SelectedTitle { get; private set; }

        public TabBar()
        {
            this.InitializeComponent();
            // The hover colour is the back colour darkened by 20 per channel, so 240,240,240
            // becomes 220,220,220. It is read only here, so a later BackColor change does not
            // update it.
            this.m_tabOverBackColor = Color.FromArgb(this.BackColor.R - 20, this.BackColor.G - 20, this.BackColor.B - 20);
            this.m_regFont = this.Font;
            this.m_boldFont = new Font(this.Font, FontStyle.Bold);
            this.tab1.Font = this.m_boldFont;
            this.tab1.Click += this.Tab_Click;
            this.tab1.MouseLeave += this.Tab_MouseLeave;
            this.tab1.MouseEnter += this.Tab_MouseEnter;
            this.tab2.Font = this.m_regFont;
            this.tab2.Click += this.Tab_Click;
            this.tab2.MouseLeave += this.Tab_MouseLeave;
            this.tab2.MouseEnter += this.Tab_MouseEnter;
            if (this.IsVertical)
            {
                this.tab1.Margin = new Padding(this.tab1.Margin.Left, 5, this.tab1.Margin.Right, 5);
                this.tab1.Left = this.tab1.Margin.Left;
                this.tab2.Left = this.tab1.Left;
                this.tab2.Top = this.tab1.Bottom + this.tab1.Margin.Vertical;
                this.tab2.Margin = this.tab1.Margin;
                this.selectionBar.Width = 4;
                this.selectionBar.Height = this.tab1.Height + this.tab1.Margin.Vertical;
                this.selectionBar.Left = 0;
                this.selectionBar.Top = this.tab1.Top - this.tab1.Margin.Top;
            }
            this.createTabButtons();
        }

        public void RemoveTab(string title)
        {
            var names = m_tabTitles.ToList();
            // List.Remove drops only the first matching title.
            if (names.Contains(title)) {
                names.Remove(title);
                var titles = names.ToArray();
                var tempIndex = SelectedIndex;
                this.TabTitles = titles;
                // The rebuild first reselects by title, then this restores the old position while
                // it is still in range. With A,B,C and B selected (1), removing A reselects B at
                // 0, and then index 1 selects C.
                if (tempIndex < titles.Length) {
                    SelectedIndex = tempIndex;
                }
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.m_regFont = this.Font;
            this.m_boldFont = new Font(this.Font, FontStyle.Bold);
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Label tab = this.Controls[i] as Label;
                // Only labels named tab… are given new fonts; the bar's name does not start with
                // tab.
                if (tab != null && tab.Name.StartsWith("tab"))
                    tab.Font = this.indexOfTab(tab) == this.SelectedIndex ? this.m_boldFont : this.m_regFont;
            }
        }

        protected virtual void createTabButtons()
        {
            // Captured before removeTabs clears it, so the same title can be reselected after the
            // rebuild.
            string selectedTitle = this.SelectedTitle;
            this.removeTabs();
            if (this.TabTitles.Length >= 1)
            {
                this.tab1.Text = this.TabTitles[0];
                this.tab1.Show();
            }
            if (this.TabTitles.Length >= 2)
            {
                this.tab2.Text = this.TabTitles[1];
                // Horizontally each tab starts at the previous tab's right edge plus its left and
                // right margins. In the designer layout, tab1 at 13 and 59 wide ends at 72, and
                // adding 10+10 gives 92 for tab2.
                if (this.IsVertical)
                    this.tab2.Top = this.tab1.Bottom + this.tab1.Margin.Vertical;
                else
                    this.tab2.Left = this.tab1.Right + this.tab1.Margin.Horizontal;
                this.tab2.Show();
            }
            // Further tabs are new labels named tab3, tab4 and so on, copying font, cursor,
            // margin, alignment and (when not auto-sized) size from the tab before them, and wired
            // to the same handlers.
            Label lastTab = this.tab2;
            for (int i = 2; i < this.TabTitles.Length; i++)
            {
                Label tab = new Label();
                tab.Name = string.Format("tab{0}", i + 1);
                tab.Font = lastTab.Font;
                tab.Cursor = lastTab.Cursor;
                tab.Margin = lastTab.Margin;
                tab.AutoSize = lastTab.AutoSize;
                if (!tab.AutoSize)
                    tab.Size = lastTab.Size;
                tab.TextAlign = lastTab.TextAlign;
                tab.Text = this.TabTitles[i];
                if (this.IsVertical)
                {
                    tab.Top = lastTab.Bottom + lastTab.Margin.Vertical;
                    tab.Left = lastTab.Left;
                }
                else
                {
                    tab.Left = lastTab.Right + lastTab.Margin.Horizontal;
                    tab.Top = lastTab.Top;
                }
                tab.Click += this.Tab_Click;
                tab.MouseLeave += this.Tab_MouseLeave;
                tab.MouseEnter += this.Tab_MouseEnter;
                this.Controls.Add(tab);
                lastTab = tab;
            }
            int num = Array.IndexOf<string>(this.TabTitles, selectedTitle);
            // If the old title is gone, or none was selected, the first tab is selected.
            this.SelectedIndex = num != -1 ? num : 0;
            this.selectionBar.Show();
        }

        private int indexOfTab(Label tab)
        {
            // Maps tab1 to 0 and tab3 to 2; any name not of the form tab plus a positive number
            // gives -1.
            if (!tab.Name.StartsWith("tab")) return -1;
            int thisNumber;
            if (!int.TryParse(tab.Name.Substring(3), out thisNumber)) return -1;
            return thisNumber > 0 ? thisNumber - 1 : -1;
        }

        private void removeTabs()
        {
            this.m_selectedIndex = -1;
            this.SelectedTitle = string.Empty;
            this.tab1.Hide();
            this.tab2.Hide();
            this.selectionBar.Hide();
            // Walks backwards so RemoveAt does not shift labels not yet visited. Only created tabs
            // (index 2 and up) are removed, while tab1 and tab2 are just hidden.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                Label tab = this.Controls[i] as Label;
                if (tab != null && this.indexOfTab(tab) >= 2)
                    this.Controls.RemoveAt(i);
            }
        }

        private void Tab_MouseEnter(object sender, EventArgs e)
        {
            Label senderLabel = sender as Label;
            if (senderLabel == null) return;
            // Shades the hovered tab; MouseLeave sets it back to transparent so the control's back
            // colour shows again.
            senderLabel.BackColor = this.m_tabOverBackColor;
        }

        private void Tab_MouseLeave(object sender, EventArgs e)
        {
            Label senderLabel = sender as Label;
            if (senderLabel == null) return;
            senderLabel.BackColor = Color.Transparent;
        }

        private void Tab_Click(object sender, EventArgs e)
        {
            // The clicked label's name gives the new index, and the event is raised only after the
            // fonts, bar and SelectedTitle are updated.
            this.SelectedIndex = this.indexOfTab(sender as Label);
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
