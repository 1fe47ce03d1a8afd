namespace telraLor
{
    partial class TintsTablePanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TintsTablePanel));
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.patchHeaderLabel = new System.Windows.Forms.Label();
            this.deltaHeaderLabel = new System.Windows.Forms.Label();
            this.meaHeaderLabel = new System.Windows.Forms.Label();
            this.refHeaderLabel = new System.Windows.Forms.Label();
            this.mtsName = new System.Windows.Forms.Label();
            this.mtsHeaderLabel1 = new System.Windows.Forms.Label();
            this.mtsHeaderLabel4 = new System.Windows.Forms.Label();
            this.mtsHeaderLabel3 = new System.Windows.Forms.Label();
            this.mtsHeaderLabel2 = new System.Windows.Forms.Label();
            this.mtsTol = new System.Windows.Forms.Label();
            this.mtsMeas = new System.Windows.Forms.Label();
            this.mtsPanel = new System.Windows.Forms.Panel();
            this.Column5 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.mtsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            headerStyle.Font = new System.Drawing.Font("Segoe UI", 11F);
            headerStyle.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            headerStyle.SelectionBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            headerStyle.SelectionForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column5,
            this.Column1,
            this.Column3,
            this.Column4,
            this.Column11,
            this.Column2,
            this.Column9,
            this.Column10,
            this.Column6});
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.Color.White;
            cellStyle.Font = new System.Drawing.Font("Segoe UI", 11F);
            cellStyle.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            cellStyle.SelectionBackColor = System.Drawing.Color.White;
            cellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = cellStyle;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 32;
            this.dataGridView1.RowTemplate.ReadOnly = true;
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowCellToolTips = false;
            // 
            // patchHeaderLabel
            // 
            this.patchHeaderLabel.AutoEllipsis = true;
            this.patchHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.patchHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            resources.ApplyResources(this.patchHeaderLabel, "patchHeaderLabel");
            this.patchHeaderLabel.Name = "patchHeaderLabel";
            // 
            // deltaHeaderLabel
            // 
            resources.ApplyResources(this.deltaHeaderLabel, "deltaHeaderLabel");
            this.deltaHeaderLabel.AutoEllipsis = true;
            this.deltaHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.deltaHeaderLabel.ForeColor = System.Drawing.Color.DimGray;
            this.deltaHeaderLabel.Name = "deltaHeaderLabel";
            // 
            // meaHeaderLabel
            // 
            this.meaHeaderLabel.AutoEllipsis = true;
            this.meaHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.meaHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            resources.ApplyResources(this.meaHeaderLabel, "meaHeaderLabel");
            this.meaHeaderLabel.Name = "meaHeaderLabel";
            // 
            // refHeaderLabel
            // 
            this.refHeaderLabel.AutoEllipsis = true;
            this.refHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.refHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            resources.ApplyResources(this.refHeaderLabel, "refHeaderLabel");
            this.refHeaderLabel.Name = "refHeaderLabel";
            // 
            // mtsName
            // 
            resources.ApplyResources(this.mtsName, "mtsName");
            this.mtsName.Name = "mtsName";
            // 
            // mtsHeaderLabel1
            // 
            this.mtsHeaderLabel1.AutoEllipsis = true;
            this.mtsHeaderLabel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mtsHeaderLabel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            resources.ApplyResources(this.mtsHeaderLabel1, "mtsHeaderLabel1");
            this.mtsHeaderLabel1.Name = "mtsHeaderLabel1";
            // 
            // mtsHeaderLabel4
            // 
            resources.ApplyResources(this.mtsHeaderLabel4, "mtsHeaderLabel4");
            this.mtsHeaderLabel4.AutoEllipsis = true;
            this.mtsHeaderLabel4.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mtsHeaderLabel4.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.mtsHeaderLabel4.Name = "mtsHeaderLabel4";
            // 
            // mtsHeaderLabel3
            // 
            this.mtsHeaderLabel3.AutoEllipsis = true;
            this.mtsHeaderLabel3.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mtsHeaderLabel3.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            resources.ApplyResources(this.mtsHeaderLabel3, "mtsHeaderLabel3");
            this.mtsHeaderLabel3.Name = "mtsHeaderLabel3";
            // 
            // mtsHeaderLabel2
            // 
            this.mtsHeaderLabel2.AutoEllipsis = true;
            this.mtsHeaderLabel2.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mtsHeaderLabel2.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            resources.ApplyResources(this.mtsHeaderLabel2, "mtsHeaderLabel2");
            this.mtsHeaderLabel2.Name = "mtsHeaderLabel2";
            // 
            // mtsTol
            // 
            resources.ApplyResources(this.mtsTol, "mtsTol");
            this.mtsTol.Name = "mtsTol";
            // 
            // mtsMeas
            // 
            resources.ApplyResources(this.mtsMeas, "mtsMeas");
            this.mtsMeas.Name = "mtsMeas";
            // 
            // mtsPanel
            // 
            resources.ApplyResources(this.mtsPanel, "mtsPanel");
            this.mtsPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mtsPanel.Controls.Add(this.mtsHeaderLabel1);
            this.mtsPanel.Controls.Add(this.mtsHeaderLabel4);
            this.mtsPanel.Controls.Add(this.mtsName);
            this.mtsPanel.Controls.Add(this.mtsHeaderLabel3);
            this.mtsPanel.Controls.Add(this.mtsMeas);
            this.mtsPanel.Controls.Add(this.mtsHeaderLabel2);
            this.mtsPanel.Controls.Add(this.mtsTol);
            this.mtsPanel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.mtsPanel.Name = "mtsPanel";
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column11
            // 
            this.Column11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column11, "Column11");
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column9
            // 
            this.Column9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column10
            // 
            this.Column10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column10, "Column10");
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column6
            // 
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TintsTablePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.patchHeaderLabel);
            this.Controls.Add(this.deltaHeaderLabel);
            this.Controls.Add(this.meaHeaderLabel);
            this.Controls.Add(this.refHeaderLabel);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.mtsPanel);
            this.Name = "TintsTablePanel";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.mtsPanel.ResumeLayout(false);
            this.mtsPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label patchHeaderLabel;
        private System.Windows.Forms.Label deltaHeaderLabel;
        private System.Windows.Forms.Label meaHeaderLabel;
        private System.Windows.Forms.Label refHeaderLabel;
        private System.Windows.Forms.Label mtsName;
        private System.Windows.Forms.Label mtsHeaderLabel1;
        private System.Windows.Forms.Label mtsHeaderLabel4;
        private System.Windows.Forms.Label mtsHeaderLabel3;
        private System.Windows.Forms.Label mtsHeaderLabel2;
        private System.Windows.Forms.Label mtsTol;
        private System.Windows.Forms.Label mtsMeas;
        private System.Windows.Forms.Panel mtsPanel;
        private System.Windows.Forms.DataGridViewImageColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
    }
}
