namespace telraLor.ChromaAdmin
{
	partial class AdminAniloxInfoPanel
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminAniloxInfoPanel));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.borderPanel = new System.Windows.Forms.Panel();
			this.aniloxGridView = new System.Windows.Forms.DataGridView();
			this.aniloxContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.delMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonBar = new System.Windows.Forms.Panel();
			this.aniloxAddButton = new System.Windows.Forms.Button();
			this.aniloxDelButton = new System.Windows.Forms.Button();
			this.aniloxEditButton = new System.Windows.Forms.Button();
			this.viewOnlyLabel = new System.Windows.Forms.Label();
			this.totalAnilox = new System.Windows.Forms.Label();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.borderPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.aniloxGridView)).BeginInit();
			this.aniloxContextMenu.SuspendLayout();
			this.buttonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// borderPanel
			// 
			this.borderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.borderPanel.Controls.Add(this.aniloxGridView);
			this.borderPanel.Controls.Add(this.buttonBar);
			resources.ApplyResources(this.borderPanel, "borderPanel");
			this.borderPanel.Name = "borderPanel";
			// 
			// aniloxGridView
			// 
			this.aniloxGridView.AllowUserToAddRows = false;
			this.aniloxGridView.AllowUserToDeleteRows = false;
			this.aniloxGridView.AllowUserToResizeRows = false;
			this.aniloxGridView.BackgroundColor = System.Drawing.Color.White;
			this.aniloxGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.aniloxGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.aniloxGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.aniloxGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			resources.ApplyResources(this.aniloxGridView, "aniloxGridView");
			this.aniloxGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.aniloxGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.dataGridViewTextBoxColumn4,
            this.Column3,
            this.dataGridViewTextBoxColumn6,
            this.Column1});
			this.aniloxGridView.ContextMenuStrip = this.aniloxContextMenu;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.aniloxGridView.DefaultCellStyle = dataGridViewCellStyle2;
			this.aniloxGridView.EnableHeadersVisualStyles = false;
			this.aniloxGridView.GridColor = System.Drawing.Color.LightGray;
			this.aniloxGridView.MultiSelect = false;
			this.aniloxGridView.Name = "aniloxGridView";
			this.aniloxGridView.ReadOnly = true;
			this.aniloxGridView.RowHeadersVisible = false;
			this.aniloxGridView.RowTemplate.Height = 40;
			this.aniloxGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// 
			// aniloxContextMenu
			// 
			this.aniloxContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.delMenuItem,
            this.editMenuItem});
			this.aniloxContextMenu.Name = "groupsContextMenu";
			resources.ApplyResources(this.aniloxContextMenu, "aniloxContextMenu");
			// 
			// newMenuItem
			// 
			this.newMenuItem.Name = "newMenuItem";
			resources.ApplyResources(this.newMenuItem, "newMenuItem");
			this.newMenuItem.Click += new System.EventHandler(this.newMenuItem_Click);
			// 
			// delMenuItem
			// 
			this.delMenuItem.Name = "delMenuItem";
			resources.ApplyResources(this.delMenuItem, "delMenuItem");
			this.delMenuItem.Click += new System.EventHandler(this.delMenuItem_Click);
			// 
			// editMenuItem
			// 
			this.editMenuItem.Name = "editMenuItem";
			resources.ApplyResources(this.editMenuItem, "editMenuItem");
			this.editMenuItem.Click += new System.EventHandler(this.editMenuItem_Click);
			// 
			// buttonBar
			// 
			this.buttonBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.buttonBar.Controls.Add(this.aniloxAddButton);
			this.buttonBar.Controls.Add(this.aniloxDelButton);
			this.buttonBar.Controls.Add(this.aniloxEditButton);
			this.buttonBar.Controls.Add(this.viewOnlyLabel);
			this.buttonBar.Controls.Add(this.totalAnilox);
			resources.ApplyResources(this.buttonBar, "buttonBar");
			this.buttonBar.Name = "buttonBar";
			// 
			// aniloxAddButton
			// 
			resources.ApplyResources(this.aniloxAddButton, "aniloxAddButton");
			this.aniloxAddButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.aniloxAddButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aniloxAddButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
			this.aniloxAddButton.FlatAppearance.BorderSize = 0;
			this.aniloxAddButton.Image = global::telraLor.Properties.Resources.addJob;
			this.aniloxAddButton.Name = "aniloxAddButton";
			this.aniloxAddButton.UseVisualStyleBackColor = false;
			this.aniloxAddButton.Click += new System.EventHandler(this.aniloxAddButton_Click);
			// 
			// aniloxDelButton
			// 
			resources.ApplyResources(this.aniloxDelButton, "aniloxDelButton");
			this.aniloxDelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.aniloxDelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aniloxDelButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
			this.aniloxDelButton.FlatAppearance.BorderSize = 0;
			this.aniloxDelButton.Image = global::telraLor.Properties.Resources.delete_icon_18x18;
			this.aniloxDelButton.Name = "aniloxDelButton";
			this.aniloxDelButton.UseVisualStyleBackColor = false;
			this.aniloxDelButton.Click += new System.EventHandler(this.aniloxDelButton_Click);
			// 
			// aniloxEditButton
			// 
			resources.ApplyResources(this.aniloxEditButton, "aniloxEditButton");
			this.aniloxEditButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.aniloxEditButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aniloxEditButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
			this.aniloxEditButton.FlatAppearance.BorderSize = 0;
			this.aniloxEditButton.Image = global::telraLor.Properties.Resources.edit_22x22;
			this.aniloxEditButton.Name = "aniloxEditButton";
			this.aniloxEditButton.UseVisualStyleBackColor = false;
			this.aniloxEditButton.Click += new System.EventHandler(this.aniloxEditButton_Click);
			// 
			// viewOnlyLabel
			// 
			resources.ApplyResources(this.viewOnlyLabel, "viewOnlyLabel");
			this.viewOnlyLabel.AutoEllipsis = true;
			this.viewOnlyLabel.Name = "viewOnlyLabel";
			// 
			// totalAnilox
			// 
			resources.ApplyResources(this.totalAnilox, "totalAnilox");
			this.totalAnilox.AutoEllipsis = true;
			this.totalAnilox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.totalAnilox.Name = "totalAnilox";
			// 
			// Column2
			// 
			this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.Column2, "Column2");
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn4
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// Column3
			// 
			this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.Column3, "Column3");
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn6
			// 
			this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn6.DataPropertyName = "GroupNames";
			resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
			this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			this.dataGridViewTextBoxColumn6.ReadOnly = true;
			// 
			// Column1
			// 
			this.Column1.DataPropertyName = "Id";
			resources.ApplyResources(this.Column1, "Column1");
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			// 
			// AdminAniloxInfoPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.Controls.Add(this.borderPanel);
			resources.ApplyResources(this, "$this");
			this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.Name = "AdminAniloxInfoPanel";
			this.borderPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.aniloxGridView)).EndInit();
			this.aniloxContextMenu.ResumeLayout(false);
			this.buttonBar.ResumeLayout(false);
			this.buttonBar.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel borderPanel;
		private System.Windows.Forms.DataGridView aniloxGridView;
		private System.Windows.Forms.Panel buttonBar;
		private System.Windows.Forms.Button aniloxAddButton;
		private System.Windows.Forms.Button aniloxDelButton;
		private System.Windows.Forms.Button aniloxEditButton;
		private System.Windows.Forms.Label viewOnlyLabel;
		private System.Windows.Forms.Label totalAnilox;
		private System.Windows.Forms.ContextMenuStrip aniloxContextMenu;
		private System.Windows.Forms.ToolStripMenuItem newMenuItem;
		private System.Windows.Forms.ToolStripMenuItem delMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editMenuItem;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
	}
}
