/*
 * Runs a row of eight image labels acting as a navigation bar, each tied to a branch of the
 * program. The constructor gives every label an accent colour in ForeColor, shared mouse handlers,
 * and a ButtonInfo in its Tag holding its normal and highlighted images. AdjustForUser must run
 * afterwards to show only the labels the user's permissions allow, pack them against the right
 * edge and mark one label as selected with its highlighted image and a coloured bar beneath it.
 * Every mouse and click handler compares the label's ButtonInfo.Id with SelectedButtonId and does
 * nothing for the selected label, so its highlight is left as set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    public partial class NavBar : UserControl
    {
        /// <summary>
        /// Identifies each label. The constructor stores it in ButtonInfo, the handlers compare it
        /// with SelectedButtonId, and AdjustForUser takes it to pick the selected label.
        /// </summary>
        public enum ButtonId
        {
            Home,
            Spec,
            Press,
            Reports,
            Query,
            Match,
            Standards,
            Admin
        }

        /// <summary>
        /// Per-label state kept in the label's Tag. Every handler casts the Tag back to this type,
        /// so any label wired to these handlers needs one.
        /// </summary>
        private class ButtonInfo
        {
            public ButtonId Id;
            /// <summary>
            /// Image the label had from the designer. MouseLeave restores it when the pointer
            /// leaves a label that is not selected.
            /// </summary>
            public Image OrigImage;
            /// <summary>
            /// Shown while hovering, and kept permanently on the selected label.
            /// </summary>
            public Image SelectImage;

            public ButtonInfo(ButtonId id, Image origImage, Image selectImage)
            {
                Id = id;
                OrigImage = origImage;
                SelectImage = selectImage;
            }
        }

        private const int MaxButtons = 8;

        /// <summary>
        /// InitializeComponent has to run first because it creates the labels, and their designer
        /// Image values are captured into ButtonInfo below.
        /// </summary>
        public NavBar()
        {
            InitializeComponent();

            // Highlighted images. Match gets its own highlighted image directly in its ButtonInfo
            // below.
            Bitmap homeSelectImg = Properties.Resources.Home_Dark;
            Bitmap pressSelectImg = Properties.Resources.Press_Blue;
            Bitmap reportsSelectImg = Properties.Resources.Reports_Green;
            Bitmap querySelectImg = Properties.Resources.Query_Purple;
            Bitmap standardsSelectImg = Properties.Resources.Standards_Orange;
            Bitmap specSelectImg = Properties.Resources.Spec_Yellow;
            Bitmap adminSelectImg = Properties.Resources.Settings_Pink;

            // Accent colours. The designer sets no label text, so ForeColor serves only as the
            // colour source for the hover and press tints and for the selection bar.
            Color homeSelectForeColor = Color.Black;
            Color pressSelectForeColor = Color.FromArgb(61, 198, 251);
            Color reportSelectForeColor = Color.FromArgb(0, 223, 110);
            Color querySelectForeColor = Color.FromArgb(194, 115, 255);
            Color standardsSelectForeColor = Color.FromArgb(255, 128, 79);
            Color specSelectForeColor = Color.FromArgb(255, 204, 0);
            Color adminSelectForeColor = Color.FromArgb(255, 16, 158);

            // Home
            homeButton.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            homeButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            homeButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
            homeButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // Overwrites the designer's DimGray, so the tint handlers and the selection bar pick
            // up this accent.
            homeButton.ForeColor = homeSelectForeColor;
            // The Tag keeps the designer image before any handler swaps Image, so the original can
            // be restored later.
            homeButton.Tag = new ButtonInfo(ButtonId.Home, homeButton.Image, homeSelectImg);

            // Press
            pressButton.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            pressButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            pressButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
            pressButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            pressButton.ForeColor = pressSelectForeColor;
            pressButton.Tag = new ButtonInfo(ButtonId.Press, pressButton.Image, pressSelectImg);

            // Report
            reportsButton.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            reportsButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            reportsButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
            reportsButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            reportsButton.ForeColor = reportSelectForeColor;
            reportsButton.Tag = new ButtonInfo(ButtonId.Reports, reportsButton.Image, reportsSelectImg);

            // Query
            queryButton.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            queryButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            queryButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
            queryButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            queryButton.ForeColor = querySelectForeColor;
            queryButton.Tag = new ButtonInfo(ButtonId.Query, queryButton.Image, querySelectImg);

            // Standards
            standardsButton.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            standardsButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            standardsButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
            standardsButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            standardsButton.ForeColor = standardsSelectForeColor;
            standardsButton.Tag = new ButtonInfo(ButtonId.Standards, standardsButton.Image, standardsSelectImg);

            // Spec
            specButton.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            specButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            specButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
            specButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            specButton.ForeColor = specSelectForeColor;
            specButton.Tag = new ButtonInfo(ButtonId.Spec, specButton.Image, specSelectImg);

            // Admin
            adminButton.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            adminButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            adminButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
            adminButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            adminButton.ForeColor = adminSelectForeColor;
            adminButton.Tag = new ButtonInfo(ButtonId.Admin, adminButton.Image, adminSelectImg);

            // ChromaMatch
            matchButton.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            matchButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            matchButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
            matchButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // Match uses black like Home, so its tints and selection bar are grey and black.
            matchButton.ForeColor = Color.Black;
            matchButton.Tag = new ButtonInfo(ButtonId.Match, matchButton.Image, Properties.Resources.Match___White);

            // Only the id is recorded here. The highlighted image and the bar position are applied
            // by AdjustForUser.
            SelectedButtonId = ButtonId.Home;
        }

        /// <summary>
        /// Shows the labels the user may use and packs them right-aligned. It then marks
        /// hideButtonId as selected: that label gets its highlighted image and default cursor, and
        /// the bar is moved under it in its accent colour.
        /// </summary>
        public void AdjustForUser(User user, ButtonId hideButtonId)
        {
            bool doSpec = UserUtils.CanEnterSpecBranch(user);
            bool doPress = UserUtils.CanEnterPressBranch(user);
            bool doReports = UserUtils.CanEnterReportsBranch(user);
            bool doStandards = UserUtils.CanEnterStandardsBranch(user);
            bool doQuery = UserUtils.CanEnterQueryBranch(user);
            bool doAdmin = UserUtils.CanEnterAdminBranch(user);
            bool doMatch = UserUtils.CanEnterMatchBranch(user);

            // Home is never hidden. Every other label is hidden first, so a label allowed in an
            // earlier call disappears if the permission is now false.
            specButton.Hide();
            pressButton.Hide();
            reportsButton.Hide();
            queryButton.Hide();
            adminButton.Hide();
            standardsButton.Hide();
            matchButton.Hide();

            // Restores the hand cursor, because an earlier call may have set Cursors.Default on
            // the label it selected.
            specButton.Cursor = Cursors.Hand;
            pressButton.Cursor = Cursors.Hand;
            reportsButton.Cursor = Cursors.Hand;
            queryButton.Cursor = Cursors.Hand;
            adminButton.Cursor = Cursors.Hand;
            standardsButton.Cursor = Cursors.Hand;
            matchButton.Cursor = Cursors.Hand;

            // position buttons
            int cnt = 1;
            // cnt starts at 1 for the always-visible Home label and gains one for each branch the
            // user may enter. With all seven allowed it reaches 8.
            if (doSpec)
                cnt++;
            if (doPress)
                cnt++;
            if (doReports)
                cnt++;
            if (doStandards)
                cnt++;
            if (doQuery)
                cnt++;
            if (doAdmin)
                cnt++;
            if (doMatch)
                cnt++;

            // The designer margin is Padding(8), so Horizontal is 16 and each slot is 48 + 16 = 64
            // pixels wide.
            int widthMargin = homeButton.Margin.Horizontal;
            // Right-aligns the row. With Width 541 and cnt 8, Home.Left = 541 - 8 * 64 = 29, and
            // with cnt 1 it is 541 - 64 = 477.
            homeButton.Left = Width - (cnt * (homeButton.Width + widthMargin));
            // x is the next free left edge. From Home at 29 it is 29 + 48 + 16 = 93, and each
            // shown label moves it on by 64.
            int x = homeButton.Right + widthMargin;

            // standards
            if (doStandards)
            {
                // Left-to-right order after Home is Standards, Spec, Press, Reports, Query, Match,
                // Admin. Labels that stay hidden take no slot.
                standardsButton.Left = x;
                standardsButton.Show();
                x = standardsButton.Right + widthMargin;
            }

            // spec
            if (doSpec)
            {
                specButton.Left = x;
                specButton.Show();
                x = specButton.Right + widthMargin;
            }

            // press
            if (doPress)
            {
                pressButton.Left = x;
                pressButton.Show();
                x = pressButton.Right + widthMargin;
            }

            // reports
            if (doReports)
            {
                reportsButton.Left = x;
                reportsButton.Show();
                x = reportsButton.Right + widthMargin;
            }

            // query
            if (doQuery)
            {
                queryButton.Left = x;
                queryButton.Show();
                x = queryButton.Right + widthMargin;
            }

            // match
            if (doMatch)
            {
                matchButton.Left = x;
                matchButton.Show();
                x = matchButton.Right + widthMargin;
            }

            // admin
            if (doAdmin)
            {
                adminButton.Left = x;
                adminButton.Show();
                x = adminButton.Right + widthMargin;
            }

            // Set before the switch so the hover and click handlers ignore this label from now on.
            SelectedButtonId = hideButtonId;
            Label selectLabel = null;
            // The bar takes the selected label's ForeColor. For Home and Match that is black.
            switch (hideButtonId)
            {
                case ButtonId.Home:
                    selectLabel = homeButton;
                    selectBar.BackColor = homeButton.ForeColor;
                    break;
                case ButtonId.Spec:
                    selectLabel = specButton;
                    selectBar.BackColor = specButton.ForeColor;
                    break;
                case ButtonId.Press:
                    selectLabel = pressButton;
                    selectBar.BackColor = pressButton.ForeColor;
                    break;
                case ButtonId.Reports:
                    selectLabel = reportsButton;
                    selectBar.BackColor = reportsButton.ForeColor;
                    break;
                case ButtonId.Query:
                    selectLabel = queryButton;
                    selectBar.BackColor = queryButton.ForeColor;
                    break;
                case ButtonId.Standards:
                    selectLabel = standardsButton;
                    selectBar.BackColor = standardsButton.ForeColor;
                    break;
                case ButtonId.Match:
                    selectLabel = matchButton;
                    selectBar.BackColor = matchButton.ForeColor;
                    break;
                case ButtonId.Admin:
                    selectLabel = adminButton;
                    selectBar.BackColor = adminButton.ForeColor;
                    break;
            }
            // Stays null only when hideButtonId is not one of the eight defined values. In that
            // case no label is highlighted and the bar stays where it was.
            if (selectLabel != null)
            {
                // The hover handlers skip the selected label, so this image is not replaced when
                // the pointer leaves it.
                selectLabel.Image = (selectLabel.Tag as ButtonInfo).SelectImage;
                selectLabel.Cursor = Cursors.Default;

                // Moves the bar horizontally under the label. Its top stays at the designer's 45
                // in the 48-pixel-high control.
                selectBar.Left = selectLabel.Left;
                selectBar.Width = selectLabel.Width;
            }
        }

        /// <summary>
        /// Read by every handler, and written only in the constructor and AdjustForUser.
        /// </summary>
        private ButtonId SelectedButtonId { get; set; }

        /// <summary>
        /// Clears the pressed tint by setting alpha to 0 while keeping the accent RGB. Because the
        /// label shows its transparent-background state, it goes back to plain, not to the hover
        /// tint.
        /// </summary>
        private void button_MouseUp(object sender, MouseEventArgs e)
        {
            var label = sender as Label;
            if ((label.Tag as ButtonInfo).Id == SelectedButtonId)
                return;

            label.BackColor = Color.FromArgb(0, label.ForeColor.R, label.ForeColor.G, label.ForeColor.B);
        }

        /// <summary>
        /// Pressed tint: alpha 50 over the accent colour, slightly stronger than the hover tint of
        /// 40.
        /// </summary>
        private void button_MouseDown(object sender, MouseEventArgs e)
        {
            var label = sender as Label;
            if ((label.Tag as ButtonInfo).Id == SelectedButtonId)
                return;

            label.BackColor = Color.FromArgb(50, label.ForeColor.R, label.ForeColor.G, label.ForeColor.B);
        }

        /// <summary>
        /// Undoes MouseEnter by clearing the tint and putting back the designer image.
        /// </summary>
        private void button_MouseLeave(object sender, EventArgs e)
        {
            var label = sender as Label;
            if ((label.Tag as ButtonInfo).Id == SelectedButtonId)
                return;

            label.BackColor = Color.FromArgb(0, label.ForeColor.R, label.ForeColor.G, label.ForeColor.B);
            label.Image = (label.Tag as ButtonInfo).OrigImage;
        }

        /// <summary>
        /// Hover feedback: alpha 40 over the accent colour, plus the highlighted image.
        /// </summary>
        private void button_MouseEnter(object sender, EventArgs e)
        {
            var label = sender as Label;
            if ((label.Tag as ButtonInfo).Id == SelectedButtonId)
                return;

            label.BackColor = Color.FromArgb(40, label.ForeColor.R, label.ForeColor.G, label.ForeColor.B);
            label.Image = (label.Tag as ButtonInfo).SelectImage;
        }

        /// <summary>
        /// Every click handler ignores a click on the selected label. Otherwise it passes the
        /// control's TopLevelControl to the matching HomeWin method.
        /// </summary>
        private void homeButton_Click(object sender, EventArgs e)
        {
            var label = sender as Label;
            if ((label.Tag as ButtonInfo).Id == SelectedButtonId)
                return;

            HomeWin.GotoHome(TopLevelControl);
        }

        private void pressButton_Click(object sender, EventArgs e)
        {
            var label = sender as Label;
            if ((label.Tag as ButtonInfo).Id == SelectedButtonId)
                return;

            // The same pattern repeats for each branch. Only the HomeWin method and its arguments
            // differ, as passed here.
            HomeWin.GotoPressBranch(TopLevelControl, true);
        }

        private void reportsButton_Click(object sender, EventArgs e)
        {
            var label = sender as Label;
            if ((label.Tag as ButtonInfo).Id == SelectedButtonId)
                return;

            // The Reports branch call takes an extra third argument, passed as null here.
            HomeWin.GotoReportBranch(TopLevelControl, true, null);
        }

        private void queryButton_Click(object sender, EventArgs e)
        {
            var label = sender as Label;
            if ((label.Tag as ButtonInfo).Id == SelectedButtonId)
                return;

            HomeWin.GotoQueryBranch(TopLevelControl, true);
        }

        private void standardsButton_Click(object sender, EventArgs e)
        {
            var label = sender as Label;
            if ((label.Tag as ButtonInfo).Id == SelectedButtonId)
                return;

            HomeWin.GotoStandardBranch(TopLevelControl, true);
        }

        private void specButton_Click(object sender, EventArgs e)
        {
            var label = sender as Label;
            if ((label.Tag as ButtonInfo).Id == SelectedButtonId)
                return;

            HomeWin.GotoSpecBranch(TopLevelControl, true);
        }

        private void adminButton_Click(object sender, EventArgs e)
        {
            var label = sender as Label;
            if ((label.Tag as ButtonInfo).Id == SelectedButtonId)
                return;

            HomeWin.GotoAdminBranch(TopLevelControl, true);
        }

        private void matchButton_Click(object sender, EventArgs e)
        {
            var label = sender as Label;
            if ((label.Tag as ButtonInfo).Id == SelectedButtonId)
                return;

            HomeWin.GotoMatchBranch(TopLevelControl, true);
        }
    }
}
