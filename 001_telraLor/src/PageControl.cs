using System;
using System.Drawing;
using System.Windows.Forms;

namespace telraLor
{
    /// <summary>
    /// Page navigation under a paged list: first, previous, "page of pages", next and last.
    /// Setting PageNum or MaxPageNum from code only updates the display; PageChanged is raised
    /// when the user moves to another page.
    /// </summary>
    public class PageControl : UserControl
    {
        private readonly Button firstButton;
        private readonly Button prevButton;
        private readonly Label pageLabel;
        private readonly Button nextButton;
        private readonly Button lastButton;

        private int m_pageNum;
        private int m_maxPageNum;

        public event EventHandler PageChanged;

        public PageControl()
        {
            firstButton = createButton("|<", (s, e) => goToPage(1));
            prevButton = createButton("<", (s, e) => goToPage(m_pageNum - 1));
            pageLabel = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Width = 90, Height = 24 };
            nextButton = createButton(">", (s, e) => goToPage(m_pageNum + 1));
            lastButton = createButton(">|", (s, e) => goToPage(m_maxPageNum));

            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            layout.Controls.AddRange(new Control[] { firstButton, prevButton, pageLabel, nextButton, lastButton });
            Controls.Add(layout);
            Size = new Size(250, 30);
            updateControls();
        }

        private Button createButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, Width = 32, Height = 24, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            button.FlatAppearance.BorderSize = 0;
            button.Click += click;
            return button;
        }

        public int PageNum
        {
            get { return m_pageNum; }
            set
            {
                m_pageNum = value;
                updateControls();
            }
        }

        public int MaxPageNum
        {
            get { return m_maxPageNum; }
            set
            {
                m_maxPageNum = value;
                updateControls();
            }
        }

        /// <summary>
        /// Moves to the page, kept within 1..MaxPageNum, and raises PageChanged when it differs.
        /// </summary>
        private void goToPage(int pageNum)
        {
            pageNum = Math.Max(1, Math.Min(m_maxPageNum, pageNum));
            if (pageNum == m_pageNum)
                return;
            PageNum = pageNum;
            PageChanged?.Invoke(this, EventArgs.Empty);
        }

        private void updateControls()
        {
            pageLabel.Text = m_maxPageNum > 0 ? m_pageNum + " / " + m_maxPageNum : string.Empty;
            firstButton.Enabled = prevButton.Enabled = m_pageNum > 1;
            nextButton.Enabled = lastButton.Enabled = m_pageNum < m_maxPageNum;
        }
    }
}
