namespace telraLor
{
    partial class QueryBuilderWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryBuilderWindow));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.criteriaPanel = new System.Windows.Forms.Panel();
            this.queryFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.criteriaLabel = new System.Windows.Forms.Label();
            this.showPanel = new System.Windows.Forms.Panel();
            this.querySelectedFieldsPanel1 = new QuerySelectedFieldsPanel();
            this.fieldsToShowHeader = new System.Windows.Forms.Panel();
            this.fieldsToShowLabel = new System.Windows.Forms.Label();
            this.editOutputFieldsButton = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.resultsGridView = new System.Windows.Forms.DataGridView();
            this.resultsLabel = new System.Windows.Forms.Label();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.numFoundLabel = new System.Windows.Forms.Label();
            this.exportButton = new System.Windows.Forms.Button();
            this.runButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.viewReportButton = new System.Windows.Forms.Button();
            this.excelButton = new System.Windows.Forms.Button();
            this.btnPLLogin = new System.Windows.Forms.Button();
            this.basicAdvancedButton = new RadioButtonBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.criteriaPanel.SuspendLayout();
            this.showPanel.SuspendLayout();
            this.fieldsToShowHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.splitContainer1.Panel1.Controls.Add(this.criteriaPanel);
            this.toolTip1.SetToolTip(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTip"));
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.splitContainer1.Panel2.Controls.Add(this.showPanel);
            this.toolTip1.SetToolTip(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTip"));
            this.toolTip1.SetToolTip(this.splitContainer1, resources.GetString("splitContainer1.ToolTip"));
            // 
            // criteriaPanel
            // 
            resources.ApplyResources(this.criteriaPanel, "criteriaPanel");
            this.criteriaPanel.BackColor = System.Drawing.Color.White;
            this.criteriaPanel.Controls.Add(this.queryFlowPanel);
            this.criteriaPanel.Controls.Add(this.criteriaLabel);
            this.criteriaPanel.Name = "criteriaPanel";
            this.toolTip1.SetToolTip(this.criteriaPanel, resources.GetString("criteriaPanel.ToolTip"));
            // 
            // queryFlowPanel
            // 
            resources.ApplyResources(this.queryFlowPanel, "queryFlowPanel");
            this.queryFlowPanel.BackColor = System.Drawing.Color.White;
            this.queryFlowPanel.Name = "queryFlowPanel";
            this.toolTip1.SetToolTip(this.queryFlowPanel, resources.GetString("queryFlowPanel.ToolTip"));
            // 
            // criteriaLabel
            // 
            resources.ApplyResources(this.criteriaLabel, "criteriaLabel");
            this.criteriaLabel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.criteriaLabel.ForeColor = System.Drawing.Color.Black;
            this.criteriaLabel.Name = "criteriaLabel";
            this.toolTip1.SetToolTip(this.criteriaLabel, resources.GetString("criteriaLabel.ToolTip"));
            // 
            // showPanel
            // 
            resources.ApplyResources(this.showPanel, "showPanel");
            this.showPanel.BackColor = System.Drawing.Color.White;
            this.showPanel.Controls.Add(this.querySelectedFieldsPanel1);
            this.showPanel.Controls.Add(this.fieldsToShowHeader);
            this.showPanel.Name = "showPanel";
            this.toolTip1.SetToolTip(this.showPanel, resources.GetString("showPanel.ToolTip"));
            // 
            // querySelectedFieldsPanel1
            // 
            resources.ApplyResources(this.querySelectedFieldsPanel1, "querySelectedFieldsPanel1");
            this.querySelectedFieldsPanel1.BackColor = System.Drawing.Color.White;
            this.querySelectedFieldsPanel1.Name = "querySelectedFieldsPanel1";
            this.querySelectedFieldsPanel1.QueryMode = Zalterix.Object.QueryMode.Advanced;
            this.toolTip1.SetToolTip(this.querySelectedFieldsPanel1, resources.GetString("querySelectedFieldsPanel1.ToolTip"));
            // 
            // fieldsToShowHeader
            // 
            resources.ApplyResources(this.fieldsToShowHeader, "fieldsToShowHeader");
            this.fieldsToShowHeader.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.fieldsToShowHeader.Controls.Add(this.fieldsToShowLabel);
            this.fieldsToShowHeader.Controls.Add(this.editOutputFieldsButton);
            this.fieldsToShowHeader.Name = "fieldsToShowHeader";
            this.toolTip1.SetToolTip(this.fieldsToShowHeader, resources.GetString("fieldsToShowHeader.ToolTip"));
            // 
            // fieldsToShowLabel
            // 
            resources.ApplyResources(this.fieldsToShowLabel, "fieldsToShowLabel");
            this.fieldsToShowLabel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.fieldsToShowLabel.ForeColor = System.Drawing.Color.Black;
            this.fieldsToShowLabel.Name = "fieldsToShowLabel";
            this.toolTip1.SetToolTip(this.fieldsToShowLabel, resources.GetString("fieldsToShowLabel.ToolTip"));
            // 
            // editOutputFieldsButton
            // 
            resources.ApplyResources(this.editOutputFieldsButton, "editOutputFieldsButton");
            this.editOutputFieldsButton.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.editOutputFieldsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editOutputFieldsButton.FlatAppearance.BorderSize = 0;
            this.editOutputFieldsButton.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.editOutputFieldsButton.Image = global::telraLor.Properties.Resources.edit_22x22;
            this.editOutputFieldsButton.Name = "editOutputFieldsButton";
            this.toolTip1.SetToolTip(this.editOutputFieldsButton, resources.GetString("editOutputFieldsButton.ToolTip"));
            this.editOutputFieldsButton.UseVisualStyleBackColor = false;
            this.editOutputFieldsButton.Click += new System.EventHandler(this.editOutputFieldsButton_Click);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            this.toolTip1.SetToolTip(this.splitContainer2.Panel1, resources.GetString("splitContainer2.Panel1.ToolTip"));
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.splitContainer2.Panel2.Controls.Add(this.resultsPanel);
            this.toolTip1.SetToolTip(this.splitContainer2.Panel2, resources.GetString("splitContainer2.Panel2.ToolTip"));
            this.toolTip1.SetToolTip(this.splitContainer2, resources.GetString("splitContainer2.ToolTip"));
            // 
            // resultsPanel
            // 
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.BackColor = System.Drawing.Color.White;
            this.resultsPanel.Controls.Add(this.resultsGridView);
            this.resultsPanel.Controls.Add(this.resultsLabel);
            this.resultsPanel.Name = "resultsPanel";
            this.toolTip1.SetToolTip(this.resultsPanel, resources.GetString("resultsPanel.ToolTip"));
            // 
            // resultsGridView
            // 
            resources.ApplyResources(this.resultsGridView, "resultsGridView");
            this.resultsGridView.AllowUserToAddRows = false;
            this.resultsGridView.AllowUserToDeleteRows = false;
            this.resultsGridView.AllowUserToResizeRows = false;
            this.resultsGridView.BackgroundColor = System.Drawing.Color.White;
            this.resultsGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.resultsGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.resultsGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.resultsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.resultsGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.resultsGridView.EnableHeadersVisualStyles = false;
            this.resultsGridView.GridColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.resultsGridView.MultiSelect = false;
            this.resultsGridView.Name = "resultsGridView";
            this.resultsGridView.ReadOnly = true;
            this.resultsGridView.RowHeadersVisible = false;
            this.resultsGridView.RowTemplate.Height = 32;
            this.resultsGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.resultsGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.resultsGridView.ShowCellToolTips = false;
            this.resultsGridView.ShowEditingIcon = false;
            this.resultsGridView.ShowRowErrors = false;
            this.toolTip1.SetToolTip(this.resultsGridView, resources.GetString("resultsGridView.ToolTip"));
            this.resultsGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.resultsGridView_CellClick);
            this.resultsGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.resultsGridView_CellPainting);
            this.resultsGridView.Sorted += new System.EventHandler(this.resultsGridView_Sorted);
            // 
            // resultsLabel
            // 
            resources.ApplyResources(this.resultsLabel, "resultsLabel");
            this.resultsLabel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.resultsLabel.ForeColor = System.Drawing.Color.Black;
            this.resultsLabel.Name = "resultsLabel";
            this.toolTip1.SetToolTip(this.resultsLabel, resources.GetString("resultsLabel.ToolTip"));
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.saveButton.FlatAppearance.BorderSize = 0;
            this.saveButton.Image = global::telraLor.Properties.Resources.save_icon_18x18;
            this.saveButton.Name = "saveButton";
            this.toolTip1.SetToolTip(this.saveButton, resources.GetString("saveButton.ToolTip"));
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.Image = global::telraLor.Properties.Resources.reset_sm2;
            this.cancelButton.Name = "cancelButton";
            this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // numFoundLabel
            // 
            resources.ApplyResources(this.numFoundLabel, "numFoundLabel");
            this.numFoundLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.numFoundLabel.Name = "numFoundLabel";
            this.toolTip1.SetToolTip(this.numFoundLabel, resources.GetString("numFoundLabel.ToolTip"));
            // 
            // exportButton
            // 
            resources.ApplyResources(this.exportButton, "exportButton");
            this.exportButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.exportButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.exportButton.Name = "exportButton";
            this.toolTip1.SetToolTip(this.exportButton, resources.GetString("exportButton.ToolTip"));
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // runButton
            // 
            resources.ApplyResources(this.runButton, "runButton");
            this.runButton.BackColor = System.Drawing.Color.FromArgb(50, 0, 192, 0);
            this.runButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.runButton.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.runButton.ForeColor = System.Drawing.Color.Green;
            this.runButton.Name = "runButton";
            this.toolTip1.SetToolTip(this.runButton, resources.GetString("runButton.ToolTip"));
            this.runButton.UseVisualStyleBackColor = false;
            this.runButton.Click += new System.EventHandler(this.runButton_Click);
            // 
            // viewReportButton
            // 
            resources.ApplyResources(this.viewReportButton, "viewReportButton");
            this.viewReportButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.viewReportButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.viewReportButton.Name = "viewReportButton";
            this.toolTip1.SetToolTip(this.viewReportButton, resources.GetString("viewReportButton.ToolTip"));
            this.viewReportButton.UseVisualStyleBackColor = true;
            this.viewReportButton.Click += new System.EventHandler(this.viewReportButton_Click);
            // 
            // excelButton
            // 
            resources.ApplyResources(this.excelButton, "excelButton");
            this.excelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.excelButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.excelButton.Name = "excelButton";
            this.toolTip1.SetToolTip(this.excelButton, resources.GetString("excelButton.ToolTip"));
            this.excelButton.UseVisualStyleBackColor = true;
            this.excelButton.Click += new System.EventHandler(this.excelButton_Click);
            // 
            // btnPLLogin
            // 
            resources.ApplyResources(this.btnPLLogin, "btnPLLogin");
            this.btnPLLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPLLogin.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnPLLogin.Name = "btnPLLogin";
            this.toolTip1.SetToolTip(this.btnPLLogin, resources.GetString("btnPLLogin.ToolTip"));
            this.btnPLLogin.UseVisualStyleBackColor = true;
            this.btnPLLogin.Click += new System.EventHandler(this.btnPLLogin_Click);
            // 
            // basicAdvancedButton
            // 
            resources.ApplyResources(this.basicAdvancedButton, "basicAdvancedButton");
            this.basicAdvancedButton.BackColor = System.Drawing.Color.White;
            this.basicAdvancedButton.BorderColor = System.Drawing.Color.Silver;
            this.basicAdvancedButton.ButtonTitles = new string[] {
        "Basic",
        "Advanced"};
            this.basicAdvancedButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.basicAdvancedButton.IsVertical = false;
            this.basicAdvancedButton.Name = "basicAdvancedButton";
            this.basicAdvancedButton.SelectedBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            this.basicAdvancedButton.SelectedForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.basicAdvancedButton.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.basicAdvancedButton, resources.GetString("basicAdvancedButton.ToolTip"));
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "pending.png");
            this.imageList1.Images.SetKeyName(1, "pass.png");
            this.imageList1.Images.SetKeyName(2, "fail.png");
            this.imageList1.Images.SetKeyName(3, "colordrive_1.png");
            this.imageList1.Images.SetKeyName(4, "colordrive_2.png");
            this.imageList1.Images.SetKeyName(5, "colordrive_3.png");
            this.imageList1.Images.SetKeyName(6, "colordrive_4.png");
            this.imageList1.Images.SetKeyName(7, "colordrive_5.png");
            this.imageList1.Images.SetKeyName(8, "warning.png");
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // QueryBuilderWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.btnPLLogin);
            this.Controls.Add(this.basicAdvancedButton);
            this.Controls.Add(this.excelButton);
            this.Controls.Add(this.viewReportButton);
            this.Controls.Add(this.numFoundLabel);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.runButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "QueryBuilderWindow";
            this.ShowIcon = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.QueryBuilderWindow_MouseClick);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.criteriaPanel.ResumeLayout(false);
            this.showPanel.ResumeLayout(false);
            this.fieldsToShowHeader.ResumeLayout(false);
            this.fieldsToShowHeader.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridView)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel queryFlowPanel;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelButton;
        public System.Windows.Forms.DataGridView resultsGridView;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button runButton;
        private System.Windows.Forms.Label numFoundLabel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button editOutputFieldsButton;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel criteriaPanel;
        private System.Windows.Forms.Label criteriaLabel;
        private System.Windows.Forms.Panel showPanel;
        private System.Windows.Forms.Panel resultsPanel;
        private System.Windows.Forms.Label fieldsToShowLabel;
        private System.Windows.Forms.ToolTip toolTip1;
        private QuerySelectedFieldsPanel querySelectedFieldsPanel1;
        private System.Windows.Forms.Button viewReportButton;
        private System.Windows.Forms.Button excelButton;
        private System.Windows.Forms.ImageList imageList1;
        private RadioButtonBar basicAdvancedButton;
        private System.Windows.Forms.Button btnPLLogin;
        private System.Windows.Forms.Label resultsLabel;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.Panel fieldsToShowHeader;
    }
}
