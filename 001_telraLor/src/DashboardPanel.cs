using System;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// The press window's dashboard: four dashboard cells in a 2 x 2 grid, each showing the graph
    /// or table the user picks in it. A double-click on a cell is passed on so the window can open
    /// the full view of what the cell shows.
    /// </summary>
    public class DashboardPanel : UserControl
    {
        private readonly DashboardCell[] m_cells = new DashboardCell[4];

        public event EventHandler DashboardCell1DoubleClicked;
        public event EventHandler DashboardCell2DoubleClicked;
        public event EventHandler DashboardCell3DoubleClicked;
        public event EventHandler DashboardCell4DoubleClicked;

        public DashboardPanel()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            for (int i = 0; i < m_cells.Length; i++)
            {
                m_cells[i] = new DashboardCell { Dock = DockStyle.Fill, Name = "dashboardCell" + (i + 1) };
                layout.Controls.Add(m_cells[i], i % 2, i / 2);
            }
            m_cells[0].DoubleClick += (s, e) => DashboardCell1DoubleClicked?.Invoke(this, e);
            m_cells[1].DoubleClick += (s, e) => DashboardCell2DoubleClicked?.Invoke(this, e);
            m_cells[2].DoubleClick += (s, e) => DashboardCell3DoubleClicked?.Invoke(this, e);
            m_cells[3].DoubleClick += (s, e) => DashboardCell4DoubleClicked?.Invoke(this, e);
            Controls.Add(layout);
            BackColor = Color.FromArgb(250, 250, 250);
        }

        /// <summary>
        /// Dot area (TV) instead of dot gain (TVI) in every cell that shows tints.
        /// </summary>
        public bool ShowDotArea
        {
            set { foreach (DashboardCell cell in m_cells) cell.ShowDotArea = value; }
        }

        public double SelectedDotPercentCell1 { get { return m_cells[0].SelectedDotPercent; } }
        public double SelectedDotPercentCell2 { get { return m_cells[1].SelectedDotPercent; } }
        public double SelectedDotPercentCell3 { get { return m_cells[2].SelectedDotPercent; } }
        public double SelectedDotPercentCell4 { get { return m_cells[3].SelectedDotPercent; } }

        public DashboardCellType ReturnSelectedCell1Type() { return m_cells[0].GetSelectedGraphControl(); }
        public DashboardCellType ReturnSelectedCell2Type() { return m_cells[1].GetSelectedGraphControl(); }
        public DashboardCellType ReturnSelectedCell3Type() { return m_cells[2].GetSelectedGraphControl(); }
        public DashboardCellType ReturnSelectedCell4Type() { return m_cells[3].GetSelectedGraphControl(); }

        public void InitFromDatabase(ChromaDatabase dbase)
        {
            foreach (DashboardCell cell in m_cells)
                cell.InitFromDatabase(dbase);
        }

        public void InitFromJob(Zalterix.Object.Job job, PelvaNix.Job legacyJob)
        {
            foreach (DashboardCell cell in m_cells)
                cell.InitFromJob(job, legacyJob);
        }

        public void LoadFromScan(Zalterix.Object.Job job, PelvaNix.Job legacyJob, int scanIndex, bool isNew)
        {
            foreach (DashboardCell cell in m_cells)
                cell.LoadFromScan(job, legacyJob, scanIndex, true, isNew);
        }
    }
}
