namespace telraLor
{
    partial class ColorCompareList
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorCompareList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.editSampleButton = new System.Windows.Forms.Button();
            this.addSampleButton = new System.Windows.Forms.Button();
            this.sampleList = new System.Windows.Forms.DataGridView();
            this.ColorObj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sampleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.lastModified = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createNewSampleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sampleDelButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonBar = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.sampleList)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.buttonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // editSampleButton
            // 
            this.editSampleButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.editSampleButton, "editSampleButton");
            this.editSampleButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editSampleButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.editSampleButton.FlatAppearance.BorderSize = 0;
            this.editSampleButton.Image = global::telraLor.Properties.Resources.lucide_pencil;
            this.editSampleButton.Name = "editSampleButton";
            this.toolTip1.SetToolTip(this.editSampleButton, resources.GetString("editSampleButton.ToolTip"));
            this.editSampleButton.UseVisualStyleBackColor = false;
            // 
            // addSampleButton
            // 
            this.addSampleButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.addSampleButton, "addSampleButton");
            this.addSampleButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addSampleButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.addSampleButton.FlatAppearance.BorderSize = 0;
            this.addSampleButton.Image = global::telraLor.Properties.Resources.lucide_plus;
            this.addSampleButton.Name = "addSampleButton";
            this.toolTip1.SetToolTip(this.addSampleButton, resources.GetString("addSampleButton.ToolTip"));
            this.addSampleButton.UseVisualStyleBackColor = false;
            // 
            // sampleList
            // 
            this.sampleList.AllowUserToAddRows = false;
            this.sampleList.AllowUserToDeleteRows = false;
            this.sampleList.AllowUserToResizeRows = false;
            this.sampleList.BackgroundColor = System.Drawing.Color.White;
            this.sampleList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sampleList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.sampleList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sampleList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.sampleList, "sampleList");
            this.sampleList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.sampleList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColorObj,
            this.sampleName,
            this.Column1,
            this.Column2,
            this.lastModified,
            this.Column3});
            this.sampleList.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.sampleList.DefaultCellStyle = dataGridViewCellStyle2;
            this.sampleList.EnableHeadersVisualStyles = false;
            this.sampleList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.sampleList.Name = "sampleList";
            this.sampleList.RowHeadersVisible = false;
            this.sampleList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.sampleList.RowTemplate.Height = 32;
            this.sampleList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sampleList.DoubleClick += new System.EventHandler(this.sampleList_DoubleClick);
            // 
            // ColorObj
            // 
            resources.ApplyResources(this.ColorObj, "ColorObj");
            this.ColorObj.Name = "ColorObj";
            // 
            // sampleName
            // 
            this.sampleName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.sampleName, "sampleName");
            this.sampleName.Name = "sampleName";
            this.sampleName.ReadOnly = true;
            this.sampleName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sampleName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // lastModified
            // 
            this.lastModified.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.lastModified, "lastModified");
            this.lastModified.Name = "lastModified";
            this.lastModified.ReadOnly = true;
            this.lastModified.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.lastModified.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewSampleToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // createNewSampleToolStripMenuItem
            // 
            this.createNewSampleToolStripMenuItem.Name = "createNewSampleToolStripMenuItem";
            resources.ApplyResources(this.createNewSampleToolStripMenuItem, "createNewSampleToolStripMenuItem");
            this.createNewSampleToolStripMenuItem.Click += new System.EventHandler(this.createNewSampleToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // sampleDelButton
            // 
            this.sampleDelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.sampleDelButton, "sampleDelButton");
            this.sampleDelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sampleDelButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.sampleDelButton.FlatAppearance.BorderSize = 0;
            this.sampleDelButton.Image = global::telraLor.Properties.Resources.lucide_trash;
            this.sampleDelButton.Name = "sampleDelButton";
            this.toolTip1.SetToolTip(this.sampleDelButton, resources.GetString("sampleDelButton.ToolTip"));
            this.sampleDelButton.UseVisualStyleBackColor = false;
            // 
            // buttonBar
            // 
            this.buttonBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.buttonBar.Controls.Add(this.sampleDelButton);
            this.buttonBar.Controls.Add(this.editSampleButton);
            this.buttonBar.Controls.Add(this.addSampleButton);
            resources.ApplyResources(this.buttonBar, "buttonBar");
            this.buttonBar.Name = "buttonBar";
            // 
            // ColorCompareList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.sampleList);
            this.Controls.Add(this.buttonBar);
            resources.ApplyResources(this, "$this");
            this.Name = "ColorCompareList";
            ((System.ComponentModel.ISupportInitialize)(this.sampleList)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.buttonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button editSampleButton;
        private System.Windows.Forms.Button addSampleButton;
        private System.Windows.Forms.DataGridView sampleList;
        private System.Windows.Forms.Button sampleDelButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem createNewSampleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColorObj;
        private System.Windows.Forms.DataGridViewTextBoxColumn sampleName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewImageColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn lastModified;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.Panel buttonBar;
    }
}
