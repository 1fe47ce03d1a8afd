using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// The home screen after login: one button per module. AdjustForUser shows only the modules the
    /// user may enter (the same tests NavBar uses), laid out left to right in NavBar's order, in rows. A
    /// click opens that module over the home window.
    /// </summary>
    public class HomePanel : UserControl
    {
        private const int ButtonWidth = 110;
        private const int ButtonHeight = 110;
        private const int ButtonMargin = 12;

        private readonly Label standardsButton;
        private readonly Label specButton;
        private readonly Label pressButton;
        private readonly Label reportsButton;
        private readonly Label queryButton;
        private readonly Label matchButton;
        private readonly Label adminButton;
        private List<Label> m_visible = new List<Label>();

        public HomePanel()
        {
            DoubleBuffered = true;
            standardsButton = createButton("Standards", Properties.Resources.Standards_Orange, (s, e) => HomeWin.GotoStandardBranch(TopLevelControl, true));
            specButton = createButton("Spec", Properties.Resources.Spec_Yellow, (s, e) => HomeWin.GotoSpecBranch(TopLevelControl, true));
            pressButton = createButton("Press", Properties.Resources.Press_Blue, (s, e) => HomeWin.GotoPressBranch(TopLevelControl, true));
            reportsButton = createButton("Reports", Properties.Resources.Reports_Green, (s, e) => HomeWin.GotoReportBranch(TopLevelControl, true, null));
            queryButton = createButton("Query", Properties.Resources.Query_Purple, (s, e) => HomeWin.GotoQueryBranch(TopLevelControl, true));
            matchButton = createButton("Match", Properties.Resources.Match___White, (s, e) => HomeWin.GotoMatchBranch(TopLevelControl, true));
            adminButton = createButton("Admin", Properties.Resources.Settings_Pink, (s, e) => HomeWin.GotoAdminBranch(TopLevelControl, true));
        }

        private Label createButton(string text, Image image, EventHandler click)
        {
            Label button = new Label();
            button.Text = text;
            button.Image = image;
            button.ImageAlign = ContentAlignment.TopCenter;
            button.TextAlign = ContentAlignment.BottomCenter;
            button.Size = new Size(ButtonWidth, ButtonHeight);
            button.Cursor = Cursors.Hand;
            button.Click += click;
            button.Hide();
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Shows the buttons of the modules this user may enter; a null user sees none.
        /// </summary>
        public void AdjustForUser(User user)
        {
            var visible = new List<Label>();
            if (UserUtils.CanEnterStandardsBranch(user)) visible.Add(standardsButton);
            if (UserUtils.CanEnterSpecBranch(user)) visible.Add(specButton);
            if (UserUtils.CanEnterPressBranch(user)) visible.Add(pressButton);
            if (UserUtils.CanEnterReportsBranch(user)) visible.Add(reportsButton);
            if (UserUtils.CanEnterQueryBranch(user)) visible.Add(queryButton);
            if (UserUtils.CanEnterMatchBranch(user)) visible.Add(matchButton);
            if (UserUtils.CanEnterAdminBranch(user)) visible.Add(adminButton);

            foreach (Control c in Controls)
                c.Hide();
            m_visible = visible;
            placeButtons();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            placeButtons();
        }

        /// <summary>
        /// The shown buttons, centred, as many a row as the panel's width holds (the rest wrap to
        /// the next rows); placed again when the panel's size changes.
        /// </summary>
        private void placeButtons()
        {
            List<Label> visible = m_visible;
            int perRow = Math.Max(1, (Width + ButtonMargin) / (ButtonWidth + ButtonMargin));
            int rows = (visible.Count + perRow - 1) / perRow;
            int y = Math.Max(0, (Height - rows * ButtonHeight - Math.Max(0, rows - 1) * ButtonMargin) / 2);
            for (int i = 0; i < visible.Count; i++)
            {
                int inRow = Math.Min(perRow, visible.Count - i / perRow * perRow);
                int totalWidth = inRow * ButtonWidth + (inRow - 1) * ButtonMargin;
                visible[i].Location = new Point(Math.Max(0, (Width - totalWidth) / 2) + i % perRow * (ButtonWidth + ButtonMargin),
                    y + i / perRow * (ButtonHeight + ButtonMargin));
                visible[i].Show();
            }
        }
    }
}
