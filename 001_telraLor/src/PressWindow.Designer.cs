namespace telraLor
{
    partial class PressWindow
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PressWindow));
            Zalterix.Object.JobFilter jobFilter1 = new Zalterix.Object.JobFilter();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.jobRunButton = new System.Windows.Forms.Button();
            this.refreshButton = new System.Windows.Forms.Button();
            this.jobDelButton = new System.Windows.Forms.Button();
            this.webViewButton = new System.Windows.Forms.Button();
            this.colorsButton = new System.Windows.Forms.Button();
            this.jobImportButton = new System.Windows.Forms.Button();
            this.jobListGrid1 = new JobListGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.moduleTitle = new System.Windows.Forms.Label();
            this.navBar1 = new NavBar();
            this.statusStrip1 = new StatusStrip();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.convertToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Click += new System.EventHandler(this.runToolStripMenuItem_Click);
            // 
            // convertToolStripMenuItem
            // 
            this.convertToolStripMenuItem.Name = "convertToolStripMenuItem";
            resources.ApplyResources(this.convertToolStripMenuItem, "convertToolStripMenuItem");
            this.convertToolStripMenuItem.Click += new System.EventHandler(this.convertToolStripMenuItem_Click);
            // 
            // jobRunButton
            // 
            resources.ApplyResources(this.jobRunButton, "jobRunButton");
            this.jobRunButton.BackColor = System.Drawing.Color.Transparent;
            this.jobRunButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobRunButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.jobRunButton.FlatAppearance.BorderSize = 0;
            this.jobRunButton.Image = global::telraLor.Properties.Resources.play_sm;
            this.jobRunButton.Name = "jobRunButton";
            this.toolTip1.SetToolTip(this.jobRunButton, resources.GetString("jobRunButton.ToolTip"));
            this.jobRunButton.UseVisualStyleBackColor = false;
            this.jobRunButton.Click += new System.EventHandler(this.jobRunButton_Click);
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.BackColor = System.Drawing.Color.Transparent;
            this.refreshButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.refreshButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.Image = global::telraLor.Properties.Resources.refreshButton;
            this.refreshButton.Name = "refreshButton";
            this.toolTip1.SetToolTip(this.refreshButton, resources.GetString("refreshButton.ToolTip"));
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // jobDelButton
            // 
            resources.ApplyResources(this.jobDelButton, "jobDelButton");
            this.jobDelButton.BackColor = System.Drawing.Color.Transparent;
            this.jobDelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobDelButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.jobDelButton.FlatAppearance.BorderSize = 0;
            this.jobDelButton.Image = global::telraLor.Properties.Resources.delete_icon_18x18;
            this.jobDelButton.Name = "jobDelButton";
            this.toolTip1.SetToolTip(this.jobDelButton, resources.GetString("jobDelButton.ToolTip"));
            this.jobDelButton.UseVisualStyleBackColor = false;
            this.jobDelButton.Click += new System.EventHandler(this.jobDelButton_Click);
            // 
            // webViewButton
            // 
            resources.ApplyResources(this.webViewButton, "webViewButton");
            this.webViewButton.BackColor = System.Drawing.Color.Transparent;
            this.webViewButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.webViewButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.webViewButton.FlatAppearance.BorderSize = 0;
            this.webViewButton.Name = "webViewButton";
            this.toolTip1.SetToolTip(this.webViewButton, resources.GetString("webViewButton.ToolTip"));
            this.webViewButton.UseVisualStyleBackColor = false;
            this.webViewButton.Click += new System.EventHandler(this.webViewButton_Click);
            // 
            // colorsButton
            // 
            resources.ApplyResources(this.colorsButton, "colorsButton");
            this.colorsButton.BackColor = System.Drawing.Color.Transparent;
            this.colorsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.colorsButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.colorsButton.FlatAppearance.BorderSize = 0;
            this.colorsButton.Image = global::telraLor.Properties.Resources.assign_colors;
            this.colorsButton.Name = "colorsButton";
            this.toolTip1.SetToolTip(this.colorsButton, resources.GetString("colorsButton.ToolTip"));
            this.colorsButton.UseVisualStyleBackColor = false;
            this.colorsButton.Click += new System.EventHandler(this.colorsButton_Click);
            // 
            // jobImportButton
            // 
            resources.ApplyResources(this.jobImportButton, "jobImportButton");
            this.jobImportButton.BackColor = System.Drawing.Color.Transparent;
            this.jobImportButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobImportButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.jobImportButton.FlatAppearance.BorderSize = 0;
            this.jobImportButton.Image = global::telraLor.Properties.Resources.import_xml_18x18;
            this.jobImportButton.Name = "jobImportButton";
            this.toolTip1.SetToolTip(this.jobImportButton, resources.GetString("jobImportButton.ToolTip"));
            this.jobImportButton.UseVisualStyleBackColor = false;
            this.jobImportButton.Click += new System.EventHandler(this.jobImportButton_Click);
            // 
            // jobListGrid1
            // 
            this.jobListGrid1.AllowMultiSelect = true;
            resources.ApplyResources(this.jobListGrid1, "jobListGrid1");
            this.jobListGrid1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            jobFilter1.ColorRange = new int[] { 0, 16 };
            jobFilter1.ColorSelected = new int[] { 0, 16 };
            jobFilter1.GroupsAll = new string[] { "<ALL>" };
            jobFilter1.GroupsSelected = new string[] { "<ALL>" };
            jobFilter1.IdRange = new int[] { 0, int.MaxValue };
            jobFilter1.IdSelected = new int[] { 0, int.MaxValue };
            jobFilter1.IncludeRunJobs = true;
            jobFilter1.JobNameCompare = Zalterix.Object.JobFilter.JobNameCompareType.Contains;
            jobFilter1.JobNameQuery = "";
            jobFilter1.JobTypeAll = new Zalterix.Object.JobType[] { Zalterix.Object.JobType.Basic };
            jobFilter1.JobTypeSelected = Zalterix.Object.JobType.Basic;
            jobFilter1.LastModRange = new System.DateTime[] {
                new System.DateTime(0L),
                new System.DateTime(9999, 12, 31, 23, 59, 59, 999)};
            jobFilter1.LastModSelected = new System.DateTime[] {
                new System.DateTime(0L),
                new System.DateTime(9999, 12, 31, 23, 59, 59, 999)};
            jobFilter1.OrderByDirection = Zalterix.Object.JobFilter.OrderByDirectionType.Descending;
            jobFilter1.OrderByField = "";
            jobFilter1.PageIndex = 1;
            jobFilter1.PageSize = 20;
            jobFilter1.ScanRange = new int[] { 0, 1000 };
            jobFilter1.ScanSelected = new int[] { 0, 1000 };
            jobFilter1.SearchText = "";
            this.jobListGrid1.Filter = jobFilter1;
            this.jobListGrid1.ForeColor = System.Drawing.Color.FromArgb(50, 49, 48);
            this.jobListGrid1.IsLoading = true;
            this.jobListGrid1.Name = "jobListGrid1";
            this.jobListGrid1.RowHeight = 0;
            this.jobListGrid1.ShowJobs = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.moduleTitle);
            this.panel1.Controls.Add(this.navBar1);
            this.panel1.Name = "panel1";
            // 
            // moduleTitle
            // 
            resources.ApplyResources(this.moduleTitle, "moduleTitle");
            this.moduleTitle.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.moduleTitle.Name = "moduleTitle";
            // 
            // navBar1
            // 
            resources.ApplyResources(this.navBar1, "navBar1");
            this.navBar1.BackColor = System.Drawing.Color.Transparent;
            this.navBar1.Name = "navBar1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ForeColor = System.Drawing.Color.White;
            this.statusStrip1.Job = null;
            this.statusStrip1.Name = "statusStrip1";
            // 
            // PressWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.jobImportButton);
            this.Controls.Add(this.colorsButton);
            this.Controls.Add(this.jobDelButton);
            this.Controls.Add(this.webViewButton);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.jobRunButton);
            this.Controls.Add(this.jobListGrid1);
            this.Name = "PressWindow";
            this.ShowIcon = false;
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button jobRunButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.Button refreshButton;
        private JobListGrid jobListGrid1;
        private System.Windows.Forms.Button jobDelButton;
        private System.Windows.Forms.ToolStripMenuItem convertToolStripMenuItem;
        private System.Windows.Forms.Button webViewButton;
        private System.Windows.Forms.Button colorsButton;
        private System.Windows.Forms.Button jobImportButton;
        private System.Windows.Forms.Panel panel1;
        private NavBar navBar1;
        private StatusStrip statusStrip1;
        private System.Windows.Forms.Label moduleTitle;
    }
}
