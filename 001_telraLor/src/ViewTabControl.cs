using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace telraLor
{
    /// <summary>
    /// Layout shared by the gray balance and G7 tabs of the press window, as in the substrate tab:
    /// a list of views on the left (icon and caption) and the chosen view filling the rest. Views
    /// are added as rows; choosing a row shows its view and hides the others.
    /// </summary>
    public abstract class ViewTabControl : UserControl
    {
        protected readonly DataGridView tabGridView;
        protected readonly Panel viewPanel;
        private readonly List<Tuple<string, Control>> m_views = new List<Tuple<string, Control>>();

        protected ViewTabControl()
        {
            tabGridView = new DataGridView
            {
                Dock = DockStyle.Left,
                Width = 146,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                BackgroundColor = Color.FromArgb(240, 240, 240),
                BorderStyle = BorderStyle.None,
                CellBorderStyle = DataGridViewCellBorderStyle.None,
                ColumnHeadersVisible = false,
                GridColor = Color.FromArgb(240, 240, 240),
                MultiSelect = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                ScrollBars = ScrollBars.Vertical,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            tabGridView.RowTemplate.Height = 40;
            tabGridView.DefaultCellStyle.BackColor = Color.FromArgb(240, 240, 240);
            tabGridView.DefaultCellStyle.ForeColor = Color.Gray;
            tabGridView.DefaultCellStyle.SelectionBackColor = Color.FromArgb(204, 232, 255);
            tabGridView.DefaultCellStyle.SelectionForeColor = Color.Black;
            tabGridView.Columns.Add(new DataGridViewImageColumn { Width = 30 });
            tabGridView.Columns.Add(new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            tabGridView.SelectionChanged += tabGridView_SelectionChanged;
            tabGridView.CellMouseEnter += SolidsTabControl.TabGridView_CellMouseEnter;
            tabGridView.CellMouseLeave += SolidsTabControl.TabGridView_CellMouseLeave;

            viewPanel = new Panel { Dock = DockStyle.Fill };
            Controls.Add(viewPanel);
            Controls.Add(tabGridView);
            BackColor = Color.FromArgb(250, 250, 250);
        }

        /// <summary>
        /// Registers a view under its caption; it is listed once AddTab is called for it.
        /// </summary>
        protected void registerView(string caption, Control view)
        {
            view.Dock = DockStyle.Fill;
            view.Hide();
            viewPanel.Controls.Add(view);
            m_views.Add(Tuple.Create(caption, view));
        }

        protected void clearTabs()
        {
            tabGridView.RowCount = 0;
            foreach (var v in m_views) v.Item2.Hide();
        }

        protected void addTab(Image image, string caption)
        {
            tabGridView.Rows.Add(image, caption);
        }

        /// <summary>
        /// Selects the row with the caption; a caption not listed selects the first row.
        /// </summary>
        protected void selectTab(string caption)
        {
            if (tabGridView.RowCount == 0) return;
            int index = 0;
            for (int i = 0; i < tabGridView.RowCount; i++)
                if ((string)tabGridView[1, i].Value == caption)
                    index = i;
            tabGridView.Rows[index].Selected = true;
            showView(caption == (string)tabGridView[1, index].Value ? caption : (string)tabGridView[1, 0].Value);
        }

        private void tabGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (tabGridView.SelectedRows.Count < 1) return;
            showView((string)tabGridView[1, tabGridView.SelectedRows[0].Index].Value);
        }

        private void showView(string caption)
        {
            foreach (var v in m_views)
            {
                if (v.Item1 == caption) { v.Item2.Show(); v.Item2.BringToFront(); }
                else v.Item2.Hide();
            }
        }

        /// <summary>
        /// Taller rows for a touch screen; rows added later take the new height.
        /// </summary>
        public void AdjustForTouchScreen()
        {
            tabGridView.RowTemplate.Height = 64;
        }
    }
}
