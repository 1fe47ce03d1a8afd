namespace telraLor
{
    partial class QueryWindow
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryWindow));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.refreshButton = new System.Windows.Forms.Button();
            this.DupQueryButton = new System.Windows.Forms.Button();
            this.EditQueryButton = new System.Windows.Forms.Button();
            this.DelQueryButton = new System.Windows.Forms.Button();
            this.AddQueryButton = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.runReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalQueries = new System.Windows.Forms.Label();
            this.pageComboBox = new System.Windows.Forms.ComboBox();
            this.queryGridView = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QueryMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.searchButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.undoSearchButton = new System.Windows.Forms.Button();
            this.sortComboBox = new System.Windows.Forms.ComboBox();
            this.querySearchBox = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new StatusStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.moduleTitle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.navBar1 = new telraLor.NavBar();
            this.searchPanel = new System.Windows.Forms.Panel();
            this.sortComboBoxBorder = new System.Windows.Forms.Panel();
            this.searchBorder = new System.Windows.Forms.Panel();
            this.gridViewBorder = new System.Windows.Forms.Panel();
            this.pageComboBoxBorder = new System.Windows.Forms.Panel();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.queryGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.searchPanel.SuspendLayout();
            this.sortComboBoxBorder.SuspendLayout();
            this.searchBorder.SuspendLayout();
            this.gridViewBorder.SuspendLayout();
            this.pageComboBoxBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // refreshButton
            // 
            this.refreshButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.refreshButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.Image = global::telraLor.Properties.Resources.refreshButton;
            this.refreshButton.Name = "refreshButton";
            this.toolTip1.SetToolTip(this.refreshButton, resources.GetString("refreshButton.ToolTip"));
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // DupQueryButton
            // 
            this.DupQueryButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.DupQueryButton, "DupQueryButton");
            this.DupQueryButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DupQueryButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.DupQueryButton.FlatAppearance.BorderSize = 0;
            this.DupQueryButton.Image = global::telraLor.Properties.Resources.dupBookButton;
            this.DupQueryButton.Name = "DupQueryButton";
            this.toolTip1.SetToolTip(this.DupQueryButton, resources.GetString("DupQueryButton.ToolTip"));
            this.DupQueryButton.UseVisualStyleBackColor = false;
            this.DupQueryButton.Click += new System.EventHandler(this.DupQueryButton_Click);
            // 
            // EditQueryButton
            // 
            this.EditQueryButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.EditQueryButton, "EditQueryButton");
            this.EditQueryButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.EditQueryButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.EditQueryButton.FlatAppearance.BorderSize = 0;
            this.EditQueryButton.Image = global::telraLor.Properties.Resources.edit_22x22;
            this.EditQueryButton.Name = "EditQueryButton";
            this.toolTip1.SetToolTip(this.EditQueryButton, resources.GetString("EditQueryButton.ToolTip"));
            this.EditQueryButton.UseVisualStyleBackColor = false;
            this.EditQueryButton.Click += new System.EventHandler(this.EditQueryButton_Click);
            // 
            // DelQueryButton
            // 
            this.DelQueryButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.DelQueryButton, "DelQueryButton");
            this.DelQueryButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DelQueryButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.DelQueryButton.FlatAppearance.BorderSize = 0;
            this.DelQueryButton.Image = global::telraLor.Properties.Resources.delete_icon_18x18;
            this.DelQueryButton.Name = "DelQueryButton";
            this.toolTip1.SetToolTip(this.DelQueryButton, resources.GetString("DelQueryButton.ToolTip"));
            this.DelQueryButton.UseVisualStyleBackColor = false;
            this.DelQueryButton.Click += new System.EventHandler(this.DelQueryButton_Click);
            // 
            // AddQueryButton
            // 
            this.AddQueryButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.AddQueryButton, "AddQueryButton");
            this.AddQueryButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddQueryButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.AddQueryButton.FlatAppearance.BorderSize = 0;
            this.AddQueryButton.Name = "AddQueryButton";
            this.toolTip1.SetToolTip(this.AddQueryButton, resources.GetString("AddQueryButton.ToolTip"));
            this.AddQueryButton.UseVisualStyleBackColor = false;
            this.AddQueryButton.Click += new System.EventHandler(this.AddQueryButton_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.Image = global::telraLor.Properties.Resources.right_arrow;
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.FlatAppearance.BorderSize = 0;
            this.btnPrevious.Image = global::telraLor.Properties.Resources.left_arrow;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runReportToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // runReportToolStripMenuItem
            // 
            this.runReportToolStripMenuItem.Name = "runReportToolStripMenuItem";
            resources.ApplyResources(this.runReportToolStripMenuItem, "runReportToolStripMenuItem");
            // 
            // totalQueries
            // 
            resources.ApplyResources(this.totalQueries, "totalQueries");
            this.totalQueries.ForeColor = System.Drawing.Color.Black;
            this.totalQueries.Name = "totalQueries";
            // 
            // pageComboBox
            // 
            this.pageComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.pageComboBox, "pageComboBox");
            this.pageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pageComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.pageComboBox.FormattingEnabled = true;
            this.pageComboBox.Name = "pageComboBox";
            this.pageComboBox.SelectedIndexChanged += new System.EventHandler(this.pageComboBox_SelectedIndexChanged);
            // 
            // queryGridView
            // 
            this.queryGridView.AllowUserToAddRows = false;
            this.queryGridView.AllowUserToDeleteRows = false;
            this.queryGridView.AllowUserToResizeRows = false;
            this.queryGridView.BackgroundColor = System.Drawing.Color.White;
            this.queryGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.queryGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.queryGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.queryGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.queryGridView, "queryGridView");
            this.queryGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.queryGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Id,
            this.QueryMode,
            this.Column7,
            this.Column3});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.queryGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.queryGridView.EnableHeadersVisualStyles = false;
            this.queryGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.queryGridView.Name = "queryGridView";
            this.queryGridView.ReadOnly = true;
            this.queryGridView.RowHeadersVisible = false;
            this.queryGridView.RowTemplate.Height = 32;
            this.queryGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.queryGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.queryGridView.DoubleClick += new System.EventHandler(this.queryGridView_DoubleClick);
            // 
            // Column2
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Id
            // 
            resources.ApplyResources(this.Id, "Id");
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            // 
            // QueryMode
            // 
            this.QueryMode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.QueryMode, "QueryMode");
            this.QueryMode.Name = "QueryMode";
            this.QueryMode.ReadOnly = true;
            // 
            // Column7
            // 
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.Transparent;
            this.searchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.FlatAppearance.BorderSize = 0;
            this.searchButton.Image = global::telraLor.Properties.Resources.search_sm_black;
            this.searchButton.Name = "searchButton";
            this.searchButton.TabStop = false;
            this.toolTip1.SetToolTip(this.searchButton, resources.GetString("searchButton.ToolTip"));
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // undoSearchButton
            // 
            this.undoSearchButton.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.undoSearchButton, "undoSearchButton");
            this.undoSearchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.undoSearchButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.undoSearchButton.FlatAppearance.BorderSize = 0;
            this.undoSearchButton.ForeColor = System.Drawing.Color.White;
            this.undoSearchButton.Image = global::telraLor.Properties.Resources.reset_sm2;
            this.undoSearchButton.Name = "undoSearchButton";
            this.undoSearchButton.TabStop = false;
            this.undoSearchButton.UseVisualStyleBackColor = false;
            this.undoSearchButton.Click += new System.EventHandler(this.undoSearchButton_Click);
            // 
            // sortComboBox
            // 
            this.sortComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.sortComboBox, "sortComboBox");
            this.sortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sortComboBox.FormattingEnabled = true;
            this.sortComboBox.Name = "sortComboBox";
            this.sortComboBox.SelectedIndexChanged += new System.EventHandler(this.sortComboBox_SelectedIndexChanged);
            // 
            // querySearchBox
            // 
            this.querySearchBox.AcceptsReturn = true;
            resources.ApplyResources(this.querySearchBox, "querySearchBox");
            this.querySearchBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.querySearchBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.querySearchBox.Name = "querySearchBox";
            this.querySearchBox.TextChanged += new System.EventHandler(this.querySearchBox_TextChanged);
            this.querySearchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.querySearchBox_KeyDown);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.statusStrip1.Job = null;
            this.statusStrip1.Name = "statusStrip1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.moduleTitle);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.navBar1);
            this.panel1.Name = "panel1";
            // 
            // moduleTitle
            // 
            resources.ApplyResources(this.moduleTitle, "moduleTitle");
            this.moduleTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.moduleTitle.Name = "moduleTitle";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // navBar1
            // 
            resources.ApplyResources(this.navBar1, "navBar1");
            this.navBar1.BackColor = System.Drawing.Color.Transparent;
            this.navBar1.Name = "navBar1";
            // 
            // searchPanel
            // 
            this.searchPanel.BackColor = System.Drawing.Color.White;
            this.searchPanel.Controls.Add(this.querySearchBox);
            this.searchPanel.Controls.Add(this.undoSearchButton);
            resources.ApplyResources(this.searchPanel, "searchPanel");
            this.searchPanel.Name = "searchPanel";
            // 
            // sortComboBoxBorder
            // 
            resources.ApplyResources(this.sortComboBoxBorder, "sortComboBoxBorder");
            this.sortComboBoxBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.sortComboBoxBorder.Controls.Add(this.sortComboBox);
            this.sortComboBoxBorder.Name = "sortComboBoxBorder";
            // 
            // searchBorder
            // 
            this.searchBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.searchBorder.Controls.Add(this.searchPanel);
            resources.ApplyResources(this.searchBorder, "searchBorder");
            this.searchBorder.Name = "searchBorder";
            // 
            // gridViewBorder
            // 
            resources.ApplyResources(this.gridViewBorder, "gridViewBorder");
            this.gridViewBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.gridViewBorder.Controls.Add(this.queryGridView);
            this.gridViewBorder.Name = "gridViewBorder";
            // 
            // pageComboBoxBorder
            // 
            resources.ApplyResources(this.pageComboBoxBorder, "pageComboBoxBorder");
            this.pageComboBoxBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.pageComboBoxBorder.Controls.Add(this.pageComboBox);
            this.pageComboBoxBorder.Name = "pageComboBoxBorder";
            // 
            // QueryWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pageComboBoxBorder);
            this.Controls.Add(this.searchBorder);
            this.Controls.Add(this.sortComboBoxBorder);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.AddQueryButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.totalQueries);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.DupQueryButton);
            this.Controls.Add(this.EditQueryButton);
            this.Controls.Add(this.DelQueryButton);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gridViewBorder);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "QueryWindow";
            this.ShowIcon = false;
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.queryGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            this.sortComboBoxBorder.ResumeLayout(false);
            this.searchBorder.ResumeLayout(false);
            this.gridViewBorder.ResumeLayout(false);
            this.pageComboBoxBorder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem runReportToolStripMenuItem;
        private StatusStrip statusStrip1;
        private System.Windows.Forms.Button DupQueryButton;
        private System.Windows.Forms.Button EditQueryButton;
        private System.Windows.Forms.Button DelQueryButton;
        private System.Windows.Forms.Button AddQueryButton;
        private System.Windows.Forms.Label totalQueries;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.ComboBox pageComboBox;
        private System.Windows.Forms.Button btnPrevious;
        public System.Windows.Forms.DataGridView queryGridView;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button undoSearchButton;
        private System.Windows.Forms.ComboBox sortComboBox;
        private System.Windows.Forms.TextBox querySearchBox;
        private System.Windows.Forms.Panel panel1;
        private NavBar navBar1;
        private System.Windows.Forms.Panel searchPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Label moduleTitle;
        private System.Windows.Forms.Panel sortComboBoxBorder;
        private System.Windows.Forms.Panel searchBorder;
        private System.Windows.Forms.Panel gridViewBorder;
        private System.Windows.Forms.Panel pageComboBoxBorder;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn QueryMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
    }
}
