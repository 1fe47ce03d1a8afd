namespace telraLor
{
    partial class ColorDriveTabControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorDriveTabControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabGridView = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colorDriveSummary1 = new telraLor.ColorDriveSummary();
            this.colorDriveInfoView1 = new telraLor.ColorDriveInfoView();
            this.colorDriveScoresView1 = new telraLor.ColorDriveScoresView();
            this.colorDriveGlossView1 = new telraLor.ColorDriveGlossView();
            this.colorDriveOpacityView1 = new telraLor.ColorDriveOpacityView();
            this.colorDriveVisualView1 = new telraLor.ColorDriveVisualView();
            this.colorDriveRegView1 = new telraLor.ColorDriveRegView();
            ((System.ComponentModel.ISupportInitialize)(this.tabGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tabGridView
            // 
            resources.ApplyResources(this.tabGridView, "tabGridView");
            this.tabGridView.AllowUserToAddRows = false;
            this.tabGridView.AllowUserToDeleteRows = false;
            this.tabGridView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tabGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.tabGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tabGridView.ColumnHeadersVisible = false;
            this.tabGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column1});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(108)))), ((int)(((byte)(108)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tabGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.tabGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tabGridView.MultiSelect = false;
            this.tabGridView.Name = "tabGridView";
            this.tabGridView.ReadOnly = true;
            this.tabGridView.RowHeadersVisible = false;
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
            // colorDriveSummary1
            // 
            resources.ApplyResources(this.colorDriveSummary1, "colorDriveSummary1");
            this.colorDriveSummary1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.colorDriveSummary1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorDriveSummary1.Name = "colorDriveSummary1";
            // 
            // colorDriveInfoView1
            // 
            resources.ApplyResources(this.colorDriveInfoView1, "colorDriveInfoView1");
            this.colorDriveInfoView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.colorDriveInfoView1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorDriveInfoView1.Name = "colorDriveInfoView1";
            // 
            // colorDriveScoresView1
            // 
            resources.ApplyResources(this.colorDriveScoresView1, "colorDriveScoresView1");
            this.colorDriveScoresView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.colorDriveScoresView1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorDriveScoresView1.Name = "colorDriveScoresView1";
            // 
            // colorDriveGlossView1
            // 
            resources.ApplyResources(this.colorDriveGlossView1, "colorDriveGlossView1");
            this.colorDriveGlossView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.colorDriveGlossView1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorDriveGlossView1.Name = "colorDriveGlossView1";
            // 
            // colorDriveOpacityView1
            // 
            resources.ApplyResources(this.colorDriveOpacityView1, "colorDriveOpacityView1");
            this.colorDriveOpacityView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.colorDriveOpacityView1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorDriveOpacityView1.Name = "colorDriveOpacityView1";
            // 
            // colorDriveVisualView1
            // 
            resources.ApplyResources(this.colorDriveVisualView1, "colorDriveVisualView1");
            this.colorDriveVisualView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.colorDriveVisualView1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorDriveVisualView1.Name = "colorDriveVisualView1";
            // 
            // colorDriveRegView1
            // 
            resources.ApplyResources(this.colorDriveRegView1, "colorDriveRegView1");
            this.colorDriveRegView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.colorDriveRegView1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorDriveRegView1.Name = "colorDriveRegView1";
            // 
            // ColorDriveTabControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.colorDriveSummary1);
            this.Controls.Add(this.tabGridView);
            this.Controls.Add(this.colorDriveInfoView1);
            this.Controls.Add(this.colorDriveScoresView1);
            this.Controls.Add(this.colorDriveGlossView1);
            this.Controls.Add(this.colorDriveOpacityView1);
            this.Controls.Add(this.colorDriveVisualView1);
            this.Controls.Add(this.colorDriveRegView1);
            this.Name = "ColorDriveTabControl";
            ((System.ComponentModel.ISupportInitialize)(this.tabGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView tabGridView;
        private System.Windows.Forms.DataGridViewImageColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private ColorDriveSummary colorDriveSummary1;
        private ColorDriveScoresView colorDriveScoresView1;
        private ColorDriveInfoView colorDriveInfoView1;
        private ColorDriveRegView colorDriveRegView1;
        private ColorDriveVisualView colorDriveVisualView1;
        private ColorDriveOpacityView colorDriveOpacityView1;
        private ColorDriveGlossView colorDriveGlossView1;
    }
}
