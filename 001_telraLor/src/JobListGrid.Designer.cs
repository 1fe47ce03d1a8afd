namespace telraLor
{
    partial class JobListGrid
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobListGrid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.clearDevButton = new System.Windows.Forms.Button();
            this.filterByLabel = new System.Windows.Forms.Label();
            this.jobFilterButton = new System.Windows.Forms.Button();
            this.clearAllButton = new System.Windows.Forms.Button();
            this.clearLastModButton = new System.Windows.Forms.Button();
            this.clearGroupsButton = new System.Windows.Forms.Button();
            this.clearScansButton = new System.Windows.Forms.Button();
            this.clearColorsButton = new System.Windows.Forms.Button();
            this.undoSearchButton = new System.Windows.Forms.Button();
            this.jobGridView = new System.Windows.Forms.DataGridView();
            this.jobSearchBox = new System.Windows.Forms.TextBox();
            this.sortComboBox = new System.Windows.Forms.ComboBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.sortLabel = new System.Windows.Forms.Label();
            this.totalJobs = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.searchPanel = new System.Windows.Forms.Panel();
            this.templatesJobsButton = new RadioButtonBar();
            this.pageControl1 = new PageControl();
            this.sortPanel = new System.Windows.Forms.Panel();
            this.jobGridViewBorder = new System.Windows.Forms.Panel();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.jobGridView)).BeginInit();
            this.searchPanel.SuspendLayout();
            this.sortPanel.SuspendLayout();
            this.jobGridViewBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // clearDevButton
            // 
            resources.ApplyResources(this.clearDevButton, "clearDevButton");
            this.clearDevButton.BackColor = System.Drawing.Color.Transparent;
            this.clearDevButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clearDevButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.clearDevButton.FlatAppearance.BorderSize = 0;
            this.clearDevButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.clearDevButton.Image = telraLor.Properties.Resources.reset_sm2;
            this.clearDevButton.Name = "clearDevButton";
            this.clearDevButton.TabStop = false;
            this.clearDevButton.UseVisualStyleBackColor = false;
            this.clearDevButton.Click += new System.EventHandler(this.clearDevButton_Click);
            // 
            // filterByLabel
            // 
            resources.ApplyResources(this.filterByLabel, "filterByLabel");
            this.filterByLabel.ForeColor = System.Drawing.Color.FromArgb(108, 108, 108);
            this.filterByLabel.Name = "filterByLabel";
            // 
            // jobFilterButton
            // 
            this.jobFilterButton.BackColor = System.Drawing.Color.Transparent;
            this.jobFilterButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobFilterButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.jobFilterButton, "jobFilterButton");
            this.jobFilterButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.jobFilterButton.Image = telraLor.Properties.Resources.filter;
            this.jobFilterButton.Name = "jobFilterButton";
            this.jobFilterButton.TabStop = false;
            this.toolTip1.SetToolTip(this.jobFilterButton, resources.GetString("jobFilterButton.ToolTip"));
            this.jobFilterButton.UseVisualStyleBackColor = false;
            this.jobFilterButton.Click += new System.EventHandler(this.jobFilterButton_Click);
            // 
            // clearAllButton
            // 
            resources.ApplyResources(this.clearAllButton, "clearAllButton");
            this.clearAllButton.BackColor = System.Drawing.Color.Transparent;
            this.clearAllButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clearAllButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.clearAllButton.FlatAppearance.BorderSize = 0;
            this.clearAllButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.clearAllButton.Name = "clearAllButton";
            this.clearAllButton.TabStop = false;
            this.clearAllButton.UseVisualStyleBackColor = false;
            this.clearAllButton.Click += new System.EventHandler(this.clearAllButton_Click);
            // 
            // clearLastModButton
            // 
            resources.ApplyResources(this.clearLastModButton, "clearLastModButton");
            this.clearLastModButton.BackColor = System.Drawing.Color.Transparent;
            this.clearLastModButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clearLastModButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.clearLastModButton.FlatAppearance.BorderSize = 0;
            this.clearLastModButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.clearLastModButton.Image = telraLor.Properties.Resources.reset_sm2;
            this.clearLastModButton.Name = "clearLastModButton";
            this.clearLastModButton.TabStop = false;
            this.clearLastModButton.UseVisualStyleBackColor = false;
            this.clearLastModButton.Click += new System.EventHandler(this.clearLastModButton_Click);
            // 
            // clearGroupsButton
            // 
            resources.ApplyResources(this.clearGroupsButton, "clearGroupsButton");
            this.clearGroupsButton.BackColor = System.Drawing.Color.Transparent;
            this.clearGroupsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clearGroupsButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.clearGroupsButton.FlatAppearance.BorderSize = 0;
            this.clearGroupsButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.clearGroupsButton.Image = telraLor.Properties.Resources.reset_sm2;
            this.clearGroupsButton.Name = "clearGroupsButton";
            this.clearGroupsButton.TabStop = false;
            this.clearGroupsButton.UseVisualStyleBackColor = false;
            this.clearGroupsButton.Click += new System.EventHandler(this.clearGroupsButton_Click);
            // 
            // clearScansButton
            // 
            resources.ApplyResources(this.clearScansButton, "clearScansButton");
            this.clearScansButton.BackColor = System.Drawing.Color.Transparent;
            this.clearScansButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clearScansButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.clearScansButton.FlatAppearance.BorderSize = 0;
            this.clearScansButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.clearScansButton.Image = telraLor.Properties.Resources.reset_sm2;
            this.clearScansButton.Name = "clearScansButton";
            this.clearScansButton.TabStop = false;
            this.clearScansButton.UseVisualStyleBackColor = false;
            this.clearScansButton.Click += new System.EventHandler(this.clearScansButton_Click);
            // 
            // clearColorsButton
            // 
            resources.ApplyResources(this.clearColorsButton, "clearColorsButton");
            this.clearColorsButton.BackColor = System.Drawing.Color.Transparent;
            this.clearColorsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clearColorsButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.clearColorsButton.FlatAppearance.BorderSize = 0;
            this.clearColorsButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.clearColorsButton.Image = telraLor.Properties.Resources.reset_sm2;
            this.clearColorsButton.Name = "clearColorsButton";
            this.clearColorsButton.TabStop = false;
            this.clearColorsButton.UseVisualStyleBackColor = false;
            this.clearColorsButton.Click += new System.EventHandler(this.clearColorsButton_Click);
            // 
            // undoSearchButton
            // 
            this.undoSearchButton.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.undoSearchButton, "undoSearchButton");
            this.undoSearchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.undoSearchButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.undoSearchButton.FlatAppearance.BorderSize = 0;
            this.undoSearchButton.ForeColor = System.Drawing.Color.White;
            this.undoSearchButton.Image = telraLor.Properties.Resources.reset_sm2;
            this.undoSearchButton.Name = "undoSearchButton";
            this.undoSearchButton.TabStop = false;
            this.undoSearchButton.UseVisualStyleBackColor = false;
            this.undoSearchButton.Click += new System.EventHandler(this.undoSearchButton_Click);
            // 
            // jobGridView
            // 
            this.jobGridView.AllowUserToAddRows = false;
            this.jobGridView.AllowUserToDeleteRows = false;
            this.jobGridView.AllowUserToResizeRows = false;
            this.jobGridView.BackgroundColor = System.Drawing.Color.White;
            this.jobGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.jobGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.jobGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.jobGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.jobGridView, "jobGridView");
            this.jobGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.jobGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column7,
            this.Column8,
            this.Column3,
            this.Column4,
            this.Column6,
            this.Column5});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.jobGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.jobGridView.EnableHeadersVisualStyles = false;
            this.jobGridView.GridColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.jobGridView.Name = "jobGridView";
            this.jobGridView.ReadOnly = true;
            this.jobGridView.RowHeadersVisible = false;
            this.jobGridView.RowTemplate.Height = 32;
            this.jobGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.jobGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.jobGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.jobGridView_CellDoubleClick);
            // 
            // jobSearchBox
            // 
            this.jobSearchBox.AcceptsReturn = true;
            this.jobSearchBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.jobSearchBox, "jobSearchBox");
            this.jobSearchBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.jobSearchBox.Name = "jobSearchBox";
            this.jobSearchBox.TextChanged += new System.EventHandler(this.jobSearchBox_TextChanged);
            // 
            // sortComboBox
            // 
            this.sortComboBox.BackColor = System.Drawing.Color.White;
            this.sortComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sortComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.sortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.sortComboBox, "sortComboBox");
            this.sortComboBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.sortComboBox.FormattingEnabled = true;
            this.sortComboBox.Name = "sortComboBox";
            this.sortComboBox.SelectedIndexChanged += new System.EventHandler(this.sortComboBox_SelectedIndexChanged);
            // 
            // searchButton
            // 
            this.searchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.searchButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.Image = telraLor.Properties.Resources.search_sm_black;
            this.searchButton.Name = "searchButton";
            this.searchButton.TabStop = false;
            this.toolTip1.SetToolTip(this.searchButton, resources.GetString("searchButton.ToolTip"));
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // sortLabel
            // 
            resources.ApplyResources(this.sortLabel, "sortLabel");
            this.sortLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.sortLabel.Name = "sortLabel";
            // 
            // totalJobs
            // 
            resources.ApplyResources(this.totalJobs, "totalJobs");
            this.totalJobs.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.totalJobs.Name = "totalJobs";
            // 
            // searchPanel
            // 
            this.searchPanel.BackColor = System.Drawing.Color.LightGray;
            this.searchPanel.Controls.Add(this.undoSearchButton);
            this.searchPanel.Controls.Add(this.jobSearchBox);
            resources.ApplyResources(this.searchPanel, "searchPanel");
            this.searchPanel.Name = "searchPanel";
            // 
            // templatesJobsButton
            // 
            resources.ApplyResources(this.templatesJobsButton, "templatesJobsButton");
            this.templatesJobsButton.BackColor = System.Drawing.Color.White;
            this.templatesJobsButton.BorderColor = System.Drawing.Color.Silver;
            this.templatesJobsButton.ButtonTitles = new string[] {
        "Templates",
        "Jobs\t"};
            this.templatesJobsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.templatesJobsButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.templatesJobsButton.IsVertical = false;
            this.templatesJobsButton.Name = "templatesJobsButton";
            this.templatesJobsButton.SelectedBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            this.templatesJobsButton.SelectedForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.templatesJobsButton.SelectedIndex = 0;
            this.templatesJobsButton.SelectedIndexChanged += new System.EventHandler(this.templatesJobsButton_SelectedIndexChanged);
            // 
            // pageControl1
            // 
            resources.ApplyResources(this.pageControl1, "pageControl1");
            this.pageControl1.MaxPageNum = 0;
            this.pageControl1.Name = "pageControl1";
            this.pageControl1.PageNum = 0;
            // 
            // sortPanel
            // 
            resources.ApplyResources(this.sortPanel, "sortPanel");
            this.sortPanel.BackColor = System.Drawing.Color.LightGray;
            this.sortPanel.Controls.Add(this.sortComboBox);
            this.sortPanel.Name = "sortPanel";
            // 
            // jobGridViewBorder
            // 
            resources.ApplyResources(this.jobGridViewBorder, "jobGridViewBorder");
            this.jobGridViewBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.jobGridViewBorder.Controls.Add(this.jobGridView);
            this.jobGridViewBorder.Name = "jobGridViewBorder";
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
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.FillWeight = 50F;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column6.FillWeight = 50F;
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // JobListGrid
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.sortPanel);
            this.Controls.Add(this.pageControl1);
            this.Controls.Add(this.searchPanel);
            this.Controls.Add(this.templatesJobsButton);
            this.Controls.Add(this.totalJobs);
            this.Controls.Add(this.sortLabel);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.clearDevButton);
            this.Controls.Add(this.filterByLabel);
            this.Controls.Add(this.jobFilterButton);
            this.Controls.Add(this.clearAllButton);
            this.Controls.Add(this.clearLastModButton);
            this.Controls.Add(this.clearGroupsButton);
            this.Controls.Add(this.clearScansButton);
            this.Controls.Add(this.clearColorsButton);
            this.Controls.Add(this.jobGridViewBorder);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "JobListGrid";
            ((System.ComponentModel.ISupportInitialize)(this.jobGridView)).EndInit();
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            this.sortPanel.ResumeLayout(false);
            this.jobGridViewBorder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button clearDevButton;
        private System.Windows.Forms.Label filterByLabel;
        private System.Windows.Forms.Button jobFilterButton;
        private System.Windows.Forms.Button clearAllButton;
        private System.Windows.Forms.Button clearLastModButton;
        private System.Windows.Forms.Button clearGroupsButton;
        private System.Windows.Forms.Button clearScansButton;
        private System.Windows.Forms.Button clearColorsButton;
        private System.Windows.Forms.Button undoSearchButton;
        private System.Windows.Forms.TextBox jobSearchBox;
        private System.Windows.Forms.ComboBox sortComboBox;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Label sortLabel;
        private System.Windows.Forms.Label totalJobs;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.DataGridView jobGridView;
        private RadioButtonBar templatesJobsButton;
        private System.Windows.Forms.Panel searchPanel;
        private PageControl pageControl1;
        private System.Windows.Forms.Panel sortPanel;
        private System.Windows.Forms.Panel jobGridViewBorder;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
    }
}
