namespace telraLor
{
    partial class SelectColorBarDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectColorBarDlg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.duplicateButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.delButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.barListPanel = new System.Windows.Forms.Panel();
            this.nextButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.pressSpeedInfoLabel = new System.Windows.Forms.Label();
            this.barInfoPanel = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.colorBarLabel = new System.Windows.Forms.Label();
            this.reverseCheckBox = new System.Windows.Forms.CheckBox();
            this.sidePanel = new System.Windows.Forms.Panel();
            this.operatorRadioButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.gearRadioButton = new System.Windows.Forms.RadioButton();
            this.colorsPanel = new System.Windows.Forms.Panel();
            this.backButton = new System.Windows.Forms.Button();
            this.selectAllLink = new System.Windows.Forms.LinkLabel();
            this.cancelButton2 = new System.Windows.Forms.Button();
            this.selectButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.topPanel = new System.Windows.Forms.Panel();
            this.colorBarThumbnail1 = new ColorBarThumbnail();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.barListPanel.SuspendLayout();
            this.barInfoPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.sidePanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.gridView, "gridView");
            this.gridView.BackgroundColor = System.Drawing.Color.White;
            this.gridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column7,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column8,
            this.Column6,
            this.Column5});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridView.EnableHeadersVisualStyles = false;
            this.gridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.gridView.MultiSelect = false;
            this.gridView.Name = "gridView";
            this.gridView.ReadOnly = true;
            this.gridView.RowHeadersVisible = false;
            this.gridView.RowTemplate.Height = 32;
            this.gridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column1
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column7
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = resources.GetObject("dataGridViewCellStyle3.NullValue");
            this.Column7.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column2
            // 
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column8
            // 
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column6
            // 
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // duplicateButton
            // 
            resources.ApplyResources(this.duplicateButton, "duplicateButton");
            this.duplicateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.duplicateButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.duplicateButton.FlatAppearance.BorderSize = 0;
            this.duplicateButton.Image = global::telraLor.Properties.Resources.dupBookButton;
            this.duplicateButton.Name = "duplicateButton";
            this.toolTip1.SetToolTip(this.duplicateButton, resources.GetString("duplicateButton.ToolTip"));
            this.duplicateButton.UseVisualStyleBackColor = true;
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.editButton.FlatAppearance.BorderSize = 0;
            this.editButton.Image = global::telraLor.Properties.Resources.edit_22x22;
            this.editButton.Name = "editButton";
            this.toolTip1.SetToolTip(this.editButton, resources.GetString("editButton.ToolTip"));
            this.editButton.UseVisualStyleBackColor = true;
            // 
            // delButton
            // 
            resources.ApplyResources(this.delButton, "delButton");
            this.delButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.delButton.FlatAppearance.BorderSize = 0;
            this.delButton.Image = global::telraLor.Properties.Resources.delete_icon_18x18;
            this.delButton.Name = "delButton";
            this.toolTip1.SetToolTip(this.delButton, resources.GetString("delButton.ToolTip"));
            this.delButton.UseVisualStyleBackColor = true;
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.addButton.FlatAppearance.BorderSize = 0;
            this.addButton.Name = "addButton";
            this.toolTip1.SetToolTip(this.addButton, resources.GetString("addButton.ToolTip"));
            this.addButton.UseVisualStyleBackColor = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.editToolStripMenuItem,
            this.duplicateToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // duplicateToolStripMenuItem
            // 
            this.duplicateToolStripMenuItem.Name = "duplicateToolStripMenuItem";
            resources.ApplyResources(this.duplicateToolStripMenuItem, "duplicateToolStripMenuItem");
            this.duplicateToolStripMenuItem.Click += new System.EventHandler(this.duplicateToolStripMenuItem_Click);
            // 
            // barListPanel
            // 
            this.barListPanel.Controls.Add(this.duplicateButton);
            this.barListPanel.Controls.Add(this.editButton);
            this.barListPanel.Controls.Add(this.delButton);
            this.barListPanel.Controls.Add(this.addButton);
            this.barListPanel.Controls.Add(this.nextButton);
            this.barListPanel.Controls.Add(this.cancelButton);
            this.barListPanel.Controls.Add(this.pressSpeedInfoLabel);
            this.barListPanel.Controls.Add(this.gridView);
            resources.ApplyResources(this.barListPanel, "barListPanel");
            this.barListPanel.Name = "barListPanel";
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.nextButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.nextButton.FlatAppearance.BorderSize = 0;
            this.nextButton.ForeColor = System.Drawing.Color.White;
            this.nextButton.Name = "nextButton";
            this.nextButton.TabStop = false;
            this.nextButton.UseVisualStyleBackColor = false;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabStop = false;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // pressSpeedInfoLabel
            // 
            resources.ApplyResources(this.pressSpeedInfoLabel, "pressSpeedInfoLabel");
            this.pressSpeedInfoLabel.Name = "pressSpeedInfoLabel";
            // 
            // barInfoPanel
            // 
            this.barInfoPanel.Controls.Add(this.panel5);
            this.barInfoPanel.Controls.Add(this.panel3);
            this.barInfoPanel.Controls.Add(this.sidePanel);
            this.barInfoPanel.Controls.Add(this.colorsPanel);
            this.barInfoPanel.Controls.Add(this.backButton);
            this.barInfoPanel.Controls.Add(this.selectAllLink);
            this.barInfoPanel.Controls.Add(this.cancelButton2);
            this.barInfoPanel.Controls.Add(this.selectButton);
            this.barInfoPanel.Controls.Add(this.label2);
            resources.ApplyResources(this.barInfoPanel, "barInfoPanel");
            this.barInfoPanel.Name = "barInfoPanel";
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.panel5.Name = "panel5";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.colorBarLabel);
            this.panel3.Controls.Add(this.reverseCheckBox);
            this.panel3.Controls.Add(this.colorBarThumbnail1);
            this.panel3.Name = "panel3";
            // 
            // colorBarLabel
            // 
            resources.ApplyResources(this.colorBarLabel, "colorBarLabel");
            this.colorBarLabel.Name = "colorBarLabel";
            // 
            // reverseCheckBox
            // 
            resources.ApplyResources(this.reverseCheckBox, "reverseCheckBox");
            this.reverseCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.reverseCheckBox.Name = "reverseCheckBox";
            this.reverseCheckBox.UseVisualStyleBackColor = true;
            this.reverseCheckBox.CheckedChanged += new System.EventHandler(this.reverseCheckBox_CheckedChanged);
            // 
            // sidePanel
            // 
            this.sidePanel.Controls.Add(this.operatorRadioButton);
            this.sidePanel.Controls.Add(this.label3);
            this.sidePanel.Controls.Add(this.gearRadioButton);
            resources.ApplyResources(this.sidePanel, "sidePanel");
            this.sidePanel.Name = "sidePanel";
            // 
            // operatorRadioButton
            // 
            this.operatorRadioButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.operatorRadioButton, "operatorRadioButton");
            this.operatorRadioButton.Image = global::telraLor.Properties.Resources.person_16x16;
            this.operatorRadioButton.Name = "operatorRadioButton";
            this.operatorRadioButton.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // gearRadioButton
            // 
            this.gearRadioButton.Checked = true;
            this.gearRadioButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.gearRadioButton, "gearRadioButton");
            this.gearRadioButton.Image = global::telraLor.Properties.Resources.gear_16x16;
            this.gearRadioButton.Name = "gearRadioButton";
            this.gearRadioButton.TabStop = true;
            this.gearRadioButton.UseVisualStyleBackColor = true;
            // 
            // colorsPanel
            // 
            resources.ApplyResources(this.colorsPanel, "colorsPanel");
            this.colorsPanel.BackColor = System.Drawing.Color.White;
            this.colorsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorsPanel.Name = "colorsPanel";
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.backButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.backButton.Name = "backButton";
            this.backButton.TabStop = false;
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // selectAllLink
            // 
            resources.ApplyResources(this.selectAllLink, "selectAllLink");
            this.selectAllLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.selectAllLink.Name = "selectAllLink";
            this.selectAllLink.TabStop = true;
            this.selectAllLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAllLink_LinkClicked);
            // 
            // cancelButton2
            // 
            resources.ApplyResources(this.cancelButton2, "cancelButton2");
            this.cancelButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton2.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.cancelButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cancelButton2.Name = "cancelButton2";
            this.cancelButton2.TabStop = false;
            this.cancelButton2.UseVisualStyleBackColor = true;
            // 
            // selectButton
            // 
            resources.ApplyResources(this.selectButton, "selectButton");
            this.selectButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.selectButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.selectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.selectButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.selectButton.FlatAppearance.BorderSize = 0;
            this.selectButton.ForeColor = System.Drawing.Color.White;
            this.selectButton.Name = "selectButton";
            this.selectButton.TabStop = false;
            this.selectButton.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Image = global::telraLor.Properties.Resources.print_direction_horiz;
            this.label4.Name = "label4";
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.label5);
            this.topPanel.Controls.Add(this.label4);
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Name = "topPanel";
            // 
            // colorBarThumbnail1
            // 
            resources.ApplyResources(this.colorBarThumbnail1, "colorBarThumbnail1");
            this.colorBarThumbnail1.BackColor = System.Drawing.Color.White;
            this.colorBarThumbnail1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBarThumbnail1.Name = "colorBarThumbnail1";
            // 
            // SelectColorBarDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.barInfoPanel);
            this.Controls.Add(this.barListPanel);
            this.Controls.Add(this.topPanel);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "SelectColorBarDlg";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.barListPanel.ResumeLayout(false);
            this.barInfoPanel.ResumeLayout(false);
            this.barInfoPanel.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.sidePanel.ResumeLayout(false);
            this.sidePanel.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView gridView;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem duplicateToolStripMenuItem;
        private System.Windows.Forms.Panel barListPanel;
        private System.Windows.Forms.Button duplicateButton;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Button delButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label pressSpeedInfoLabel;
        private System.Windows.Forms.Panel barInfoPanel;
        private System.Windows.Forms.Button backButton;
        private ColorBarThumbnail colorBarThumbnail1;
        private System.Windows.Forms.LinkLabel selectAllLink;
        private System.Windows.Forms.Button cancelButton2;
        private System.Windows.Forms.Button selectButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel colorsPanel;
        private System.Windows.Forms.CheckBox reverseCheckBox;
        private System.Windows.Forms.RadioButton operatorRadioButton;
        private System.Windows.Forms.RadioButton gearRadioButton;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel sidePanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label colorBarLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewImageColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.Panel topPanel;
    }
}
