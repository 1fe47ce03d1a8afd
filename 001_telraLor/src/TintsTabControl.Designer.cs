namespace telraLor
{
    partial class TintsTabControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TintsTabControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabGridView = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operatorGearSelector1 = new telraLor.OperatorGearSelector();
            this.tintsTablePanel1 = new telraLor.TintsTablePanel();
            this.dotGainCurvesView1 = new telraLor.DotGainCurvesView();
            this.dotGainTrendView1 = new telraLor.SpectroEdgeDotGainTrendView();
            this.dotGainTrendComboBox = new System.Windows.Forms.ComboBox();
            this.operatorGearSelectorPanel = new System.Windows.Forms.Panel();
            this.dotGainTrendComboBoxPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.tabGridView)).BeginInit();
            this.operatorGearSelectorPanel.SuspendLayout();
            this.dotGainTrendComboBoxPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabGridView
            // 
            this.tabGridView.AllowUserToAddRows = false;
            this.tabGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.tabGridView, "tabGridView");
            this.tabGridView.BackgroundColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tabGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.tabGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tabGridView.ColumnHeadersVisible = false;
            this.tabGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column1});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tabGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.tabGridView.EnableHeadersVisualStyles = false;
            this.tabGridView.GridColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tabGridView.MultiSelect = false;
            this.tabGridView.Name = "tabGridView";
            this.tabGridView.ReadOnly = true;
            this.tabGridView.RowHeadersVisible = false;
            this.tabGridView.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
            this.tabGridView.RowTemplate.Height = 40;
            this.tabGridView.RowTemplate.ReadOnly = true;
            this.tabGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tabGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tabGridView.TabStop = false;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // operatorGearSelector1
            // 
            this.operatorGearSelector1.AllowSplitOption = true;
            this.operatorGearSelector1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.operatorGearSelector1, "operatorGearSelector1");
            this.operatorGearSelector1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.operatorGearSelector1.Name = "operatorGearSelector1";
            this.operatorGearSelector1.SelectedSide = Zalterix.Object.PressSideType.Both;
            // 
            // tintsTablePanel1
            // 
            resources.ApplyResources(this.tintsTablePanel1, "tintsTablePanel1");
            this.tintsTablePanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tintsTablePanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.tintsTablePanel1.Name = "tintsTablePanel1";
            this.tintsTablePanel1.SelectedPatchIndex = -1;
            this.tintsTablePanel1.SelectedRow = -1;
            // 
            // dotGainCurvesView1
            // 
            resources.ApplyResources(this.dotGainCurvesView1, "dotGainCurvesView1");
            this.dotGainCurvesView1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dotGainCurvesView1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.dotGainCurvesView1.Name = "dotGainCurvesView1";
            // 
            // dotGainTrendView1
            // 
            resources.ApplyResources(this.dotGainTrendView1, "dotGainTrendView1");
            this.dotGainTrendView1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dotGainTrendView1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.dotGainTrendView1.Name = "dotGainTrendView1";
            // 
            // dotGainTrendComboBox
            // 
            this.dotGainTrendComboBox.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dotGainTrendComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.dotGainTrendComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.dotGainTrendComboBox, "dotGainTrendComboBox");
            this.dotGainTrendComboBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.dotGainTrendComboBox.FormattingEnabled = true;
            this.dotGainTrendComboBox.Name = "dotGainTrendComboBox";
            // 
            // operatorGearSelectorPanel
            // 
            this.operatorGearSelectorPanel.BackColor = System.Drawing.Color.LightGray;
            this.operatorGearSelectorPanel.Controls.Add(this.operatorGearSelector1);
            resources.ApplyResources(this.operatorGearSelectorPanel, "operatorGearSelectorPanel");
            this.operatorGearSelectorPanel.Name = "operatorGearSelectorPanel";
            // 
            // dotGainTrendComboBoxPanel
            // 
            this.dotGainTrendComboBoxPanel.BackColor = System.Drawing.Color.LightGray;
            this.dotGainTrendComboBoxPanel.Controls.Add(this.dotGainTrendComboBox);
            resources.ApplyResources(this.dotGainTrendComboBoxPanel, "dotGainTrendComboBoxPanel");
            this.dotGainTrendComboBoxPanel.Name = "dotGainTrendComboBoxPanel";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // TintsTabControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dotGainTrendComboBoxPanel);
            this.Controls.Add(this.operatorGearSelectorPanel);
            this.Controls.Add(this.tabGridView);
            this.Controls.Add(this.tintsTablePanel1);
            this.Controls.Add(this.dotGainCurvesView1);
            this.Controls.Add(this.dotGainTrendView1);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "TintsTabControl";
            ((System.ComponentModel.ISupportInitialize)(this.tabGridView)).EndInit();
            this.operatorGearSelectorPanel.ResumeLayout(false);
            this.dotGainTrendComboBoxPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView tabGridView;
        private System.Windows.Forms.DataGridViewImageColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private DotGainCurvesView dotGainCurvesView1;
        private SpectroEdgeDotGainTrendView dotGainTrendView1;
        private OperatorGearSelector operatorGearSelector1;
        private TintsTablePanel tintsTablePanel1;
        private System.Windows.Forms.ComboBox dotGainTrendComboBox;
        private System.Windows.Forms.Panel operatorGearSelectorPanel;
        private System.Windows.Forms.Panel dotGainTrendComboBoxPanel;
        private System.Windows.Forms.Panel panel1;
    }
}
