/*
 * Draws a row of numbered step dots with titles beneath, joined by a line that is blue up to the
 * current step and silver after it. The four designer labels cover steps one and two. Setting
 * Titles hides them, removes every other label and clones new ones for step three onward. Labels
 * are found by their 1-based names "dotN" and "titleN", which SelectedIndex, click handling and
 * painting all depend on. A click selects a step only when its dot shows a hand cursor, and then
 * raises SelectedIndexChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.CommonControls.Properties;

namespace Zalterix.CommonControls
{
    public class WizardProgressIndicator : UserControl
    {
        /// <summary>
        /// Holds the step titles; its length, not the number of labels, bounds SelectedIndex and
        /// the loops over the dots.
        /// </summary>
        private string[] m_titles;
        private int m_selectedIndex;
        /// <summary>
        /// Decides whether non-selected dots get a hand cursor, which Dot_Click checks before it
        /// acts.
        /// </summary>
        private bool m_isClickable;

        private IContainer components = null;
        private Label dot1;
        private Label title1;
        private Label title2;
        private Label dot2;

        [Category("Property Changed")]
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Sets the cursor on every dot, including the selected one; the next SelectedIndex
        /// assignment gives the selected dot the default cursor again.
        /// </summary>
        public void SetClickable(bool isClickable)
        {
            m_isClickable = isClickable;

            for (int i = 0; i < m_titles.Length; i++)
            {
                Label dot = dotAtIndex(i);
                dot.Cursor = (isClickable ? Cursors.Hand : Cursors.Default);
            }
        }

        public string[] Titles
        {
            get
            {
                return m_titles;
            }
            set
            {
                // Clearing first means each assignment rebuilds the steps from scratch and resets
                // the selection to the first step.
                removeIndicators();

                m_titles = value;

                createIndicators();
            }
        }

        /// <summary>
        /// Does nothing when no title label exists for the index; otherwise it updates the label
        /// and the stored title together.
        /// </summary>
        public void SetTitleAtIndex(int index, string title)
        {
            Label titleLabel = titleAtIndex(index);
            if (titleLabel != null)
            {
                titleLabel.Text = title;
                titleLabel.Refresh();
                m_titles[index] = title;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return m_selectedIndex;
            }
            set
            {
                // Out-of-range values, including the -1 that indexFromDot can return, are ignored
                // and change nothing.
                if (value >= 0 && value < m_titles.Length)
                {
                    m_selectedIndex = value;

                    for (int i = 0; i < m_titles.Length; i++)
                    {
                        Label dot = dotAtIndex(i);
                        if (dot != null)
                        {
                            // Every step up to and including the current one gets the filled dot,
                            // so selecting index 1 of four steps fills dots 1 and 2.
                            if (i <= m_selectedIndex)
                            {
                                dot.Image = Resources.WizardIndicatorSelectedDot;
                                dot.ForeColor = Color.White;
                            }
                            else
                            {
                                dot.Image = Resources.WizardIndicatorDot;
                                dot.ForeColor = Color.Gray;
                            }

                            if (i == m_selectedIndex)
                                dot.Cursor = Cursors.Default;
                            else
                                dot.Cursor = m_isClickable ? Cursors.Hand : Cursors.Default;
                        }
                    }

                    // Refresh repaints the connecting line, whose blue part ends at the selected
                    // dot.
                    Refresh();
                }
            }
        }

        private Label dotAtIndex(int index)
        {
            // IndexOfKey matches on Name, and dots are numbered from 1, so index 0 looks up
            // "dot1"; hidden labels are still found.
            int i = Controls.IndexOfKey("dot" + (index + 1));
            if (i != -1)
                return Controls[i] as Label;

            return null;
        }

        private Label titleAtIndex(int index)
        {
            int i = Controls.IndexOfKey("title" + (index + 1));
            if (i != -1)
                return Controls[i] as Label;

            return null;
        }

        public WizardProgressIndicator()
        {
            InitializeComponent();

            // Passing the designer texts through Titles runs the same rebuild as any later
            // assignment, leaving two steps.
            Titles = new string[] { title1.Text, title2.Text };

            // dot1 and dot2 are wired only here because removeIndicators hides them but never
            // removes them or unhooks their handlers.
            dot1.Click += Dot_Click;
            dot2.Click += Dot_Click;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // The lines are drawn in the background so the dot labels paint over them, and all of
            // them use dot1's vertical centre.
            Point dot1Center = new Point(dot1.Left + (dot1.Width / 2), dot1.Top + (dot1.Height / 2));
            Point currentLineEnd = dot1Center;

            Label selectedDot = dotAtIndex(m_selectedIndex);
            if (selectedDot != null)
            {
                currentLineEnd = new Point(selectedDot.Left + (selectedDot.Width / 2), dot1Center.Y);

                Pen blueLine = new Pen(SystemColors.Highlight, 2);
                e.Graphics.DrawLine(blueLine, dot1Center, currentLineEnd);
            }

            // With a single title, lastDot is dot1 and the silver line has zero length.
            Label lastDot = dotAtIndex(m_titles.Length - 1);
            if (lastDot != null)
            {
                Point lastDotCenter = new Point(lastDot.Left + (lastDot.Width / 2), dot1Center.Y);

                Pen silverLine = new Pen(Color.Silver, 2);
                e.Graphics.DrawLine(silverLine, currentLineEnd, lastDotCenter);
            }
        }

        private void removeIndicators()
        {
            // Walking backward keeps the remaining indices valid as RemoveAt shifts later controls
            // down.
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                if (Controls[i] is Label)
                {
                    Label control = Controls[i] as Label;
                    // The four designer labels are referenced by fields, so they are only hidden
                    // and then reused.
                    if (control.Name == "dot1" || control.Name == "title1" || control.Name == "dot2" || control.Name == "title2")
                    {
                        control.Hide();
                    }
                    else
                    {
                        if (control.Name.StartsWith("dot"))
                            control.Click -= Dot_Click;
                        Controls.RemoveAt(i);
                    }
                }
            }

            // Reset first two dots
            dot1.Image = Resources.WizardIndicatorSelectedDot;
            dot1.ForeColor = Color.White;
            dot2.Image = Resources.WizardIndicatorDot;
            dot2.ForeColor = Color.Gray;

            m_selectedIndex = 0;
        }

        private void createIndicators()
        {
            if (m_titles.Length > 0)
            {
                dot1.Show();
                title1.Show();
                title1.Text = m_titles[0];
            }

            if (m_titles.Length > 1)
            {
                dot2.Show();
                title2.Show();
                title2.Text = m_titles[1];
            }

            // Each added step copies its styling and position from the one before it, starting
            // from step two.
            Label lastDot = dot2;
            Label lastTitle = title2;

            for (int i = 2; i < m_titles.Length; i++)
            {
                // Create new title label
                Label newTitle = new Label();

                newTitle.Name = "title" + (i + 1);
                newTitle.Font = lastTitle.Font;
                newTitle.AutoSize = lastTitle.AutoSize;
                newTitle.AutoEllipsis = lastTitle.AutoEllipsis;
                newTitle.Size = lastTitle.Size;
                newTitle.Text = m_titles[i];
                newTitle.TextAlign = lastTitle.TextAlign;
                newTitle.Margin = lastTitle.Margin;

                // With the designer layout, title2 ends at 309 and has a horizontal margin of 6,
                // so title3 starts at 315 and title4 at 471.
                newTitle.Left = lastTitle.Right + lastTitle.Margin.Horizontal;
                newTitle.Top = lastTitle.Top;

                Controls.Add(newTitle);

                // Create new dot label
                Label newDot = new Label();

                newDot.Name = "dot" + (i + 1);
                newDot.Font = lastDot.Font;
                newDot.AutoSize = lastDot.AutoSize;
                newDot.Size = lastDot.Size;
                newDot.Image = Resources.WizardIndicatorDot;
                newDot.ImageAlign = lastDot.ImageAlign;
                newDot.Text = (i + 1).ToString();
                newDot.TextAlign = lastDot.TextAlign;
                newDot.Margin = lastDot.Margin;

                // Centres the dot over its title; since both are 150 pixels wide, the dot's left
                // edge equals the title's.
                newDot.Left = newTitle.Left + (newTitle.Width / 2) - (newDot.Width / 2);
                newDot.Top = lastDot.Top;

                newDot.Click += Dot_Click;

                Controls.Add(newDot);

                lastDot = newDot;
                lastTitle = newTitle;
            }

            // The width covers the last title plus its margin: 315 for one or two titles, since
            // lastTitle starts at title2, and 471 for three.
            Width = lastTitle.Right + lastTitle.Margin.Horizontal;
        }

        private int indexFromDot(Label dot)
        {
            int index;

            // Parses the digits after the three-character "dot" prefix, so "dot3" gives index 2
            // and a non-numeric suffix gives -1.
            if (int.TryParse(
                dot.Name.Substring(3, (dot.Name.Length - 3)),
                out index))
                return index - 1;

            return -1;
        }

        private void Dot_Click(object sender, EventArgs e)
        {
            Label dot = sender as Label;
            // Dots with the default cursor ignore clicks: the dot selected through SelectedIndex,
            // and every dot when clicking is off.
            if (dot.Cursor == Cursors.Hand)
            {
                int previousSelectedIndex = SelectedIndex;
                SelectedIndex = indexFromDot(dot);
                // The event arguments are built from the index before the click and the index
                // after it.
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, new SelectedIndexChangedEventArgs(previousSelectedIndex, SelectedIndex));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dot1 = new Label();
            this.title1 = new Label();
            this.title2 = new Label();
            this.dot2 = new Label();
            this.SuspendLayout();
            // 
            // dot1
            // 
            this.dot1.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dot1.ForeColor = Color.White;
            this.dot1.Image = Resources.WizardIndicatorSelectedDot;
            this.dot1.Location = new Point(3, 3);
            this.dot1.Margin = new Padding(3);
            this.dot1.Name = "dot1";
            this.dot1.Size = new Size(150, 32);
            this.dot1.TabIndex = 0;
            this.dot1.Text = "1";
            this.dot1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // title1
            // 
            this.title1.AutoEllipsis = true;
            this.title1.Location = new Point(3, 41);
            this.title1.Margin = new Padding(3);
            this.title1.Name = "title1";
            this.title1.Size = new Size(150, 16);
            this.title1.TabIndex = 1;
            this.title1.Text = "Title1";
            this.title1.TextAlign = ContentAlignment.TopCenter;
            // 
            // title2
            // 
            this.title2.AutoEllipsis = true;
            this.title2.Location = new Point(159, 41);
            this.title2.Margin = new Padding(3);
            this.title2.Name = "title2";
            this.title2.Size = new Size(150, 16);
            this.title2.TabIndex = 3;
            this.title2.Text = "Title2";
            this.title2.TextAlign = ContentAlignment.TopCenter;
            // 
            // dot2
            // 
            this.dot2.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dot2.ForeColor = Color.Gray;
            this.dot2.Image = Resources.WizardIndicatorDot;
            this.dot2.Location = new Point(159, 3);
            this.dot2.Margin = new Padding(3);
            this.dot2.Name = "dot2";
            this.dot2.Size = new Size(150, 32);
            this.dot2.TabIndex = 2;
            this.dot2.Text = "2";
            this.dot2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // WizardProgressIndicator
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.title2);
            this.Controls.Add(this.dot2);
            this.Controls.Add(this.title1);
            this.Controls.Add(this.dot1);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(28, 28, 28);
            this.Name = "WizardProgressIndicator";
            this.Size = new Size(318, 60);
            this.ResumeLayout(false);
        }
    }
}
