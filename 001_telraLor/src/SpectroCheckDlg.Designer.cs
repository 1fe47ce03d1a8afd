namespace telraLor
{
    partial class SpectroCheckDlg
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpectroCheckDlg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.checkNowButton = new System.Windows.Forms.Button();
            this.deviceGridView = new System.Windows.Forms.DataGridView();
            this.Column6 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.listTitle = new System.Windows.Forms.Label();
            this.resultsLabel = new System.Windows.Forms.Label();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.resultIcon8 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.overallResultIcon = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.swatch8 = new System.Windows.Forms.Label();
            this.colorName8 = new System.Windows.Forms.Label();
            this.resultIcon7 = new System.Windows.Forms.Label();
            this.swatch7 = new System.Windows.Forms.Label();
            this.colorName7 = new System.Windows.Forms.Label();
            this.resultIcon6 = new System.Windows.Forms.Label();
            this.swatch6 = new System.Windows.Forms.Label();
            this.colorName6 = new System.Windows.Forms.Label();
            this.resultIcon5 = new System.Windows.Forms.Label();
            this.swatch5 = new System.Windows.Forms.Label();
            this.colorName5 = new System.Windows.Forms.Label();
            this.resultIcon4 = new System.Windows.Forms.Label();
            this.swatch4 = new System.Windows.Forms.Label();
            this.colorName4 = new System.Windows.Forms.Label();
            this.resultIcon3 = new System.Windows.Forms.Label();
            this.swatch3 = new System.Windows.Forms.Label();
            this.colorName3 = new System.Windows.Forms.Label();
            this.resultIcon2 = new System.Windows.Forms.Label();
            this.swatch2 = new System.Windows.Forms.Label();
            this.colorName2 = new System.Windows.Forms.Label();
            this.resultIcon1 = new System.Windows.Forms.Label();
            this.swatch1 = new System.Windows.Forms.Label();
            this.colorName1 = new System.Windows.Forms.Label();
            this.connectImageList = new System.Windows.Forms.ImageList(this.components);
            this.noResultsLabel = new System.Windows.Forms.Label();
            this.detailsButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.selectLink = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.deviceGridView)).BeginInit();
            this.resultsPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkNowButton
            // 
            resources.ApplyResources(this.checkNowButton, "checkNowButton");
            this.checkNowButton.Name = "checkNowButton";
            this.checkNowButton.UseVisualStyleBackColor = true;
            // 
            // deviceGridView
            // 
            resources.ApplyResources(this.deviceGridView, "deviceGridView");
            this.deviceGridView.AllowUserToAddRows = false;
            this.deviceGridView.AllowUserToDeleteRows = false;
            this.deviceGridView.AllowUserToResizeRows = false;
            this.deviceGridView.BackgroundColor = System.Drawing.Color.White;
            this.deviceGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.deviceGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.deviceGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column6,
            this.Column1,
            this.Column5,
            this.Column8,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column9,
            this.Column10,
            this.Column7});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.deviceGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.deviceGridView.EnableHeadersVisualStyles = false;
            this.deviceGridView.GridColor = System.Drawing.Color.Gainsboro;
            this.deviceGridView.MultiSelect = false;
            this.deviceGridView.Name = "deviceGridView";
            this.deviceGridView.RowHeadersVisible = false;
            this.deviceGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column10, "Column10");
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column7
            // 
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // listTitle
            // 
            resources.ApplyResources(this.listTitle, "listTitle");
            this.listTitle.Name = "listTitle";
            // 
            // resultsLabel
            // 
            resources.ApplyResources(this.resultsLabel, "resultsLabel");
            this.resultsLabel.Name = "resultsLabel";
            // 
            // resultsPanel
            // 
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.BackColor = System.Drawing.SystemColors.Control;
            this.resultsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultsPanel.Controls.Add(this.resultIcon8);
            this.resultsPanel.Controls.Add(this.panel2);
            this.resultsPanel.Controls.Add(this.swatch8);
            this.resultsPanel.Controls.Add(this.colorName8);
            this.resultsPanel.Controls.Add(this.resultIcon7);
            this.resultsPanel.Controls.Add(this.swatch7);
            this.resultsPanel.Controls.Add(this.colorName7);
            this.resultsPanel.Controls.Add(this.resultIcon6);
            this.resultsPanel.Controls.Add(this.swatch6);
            this.resultsPanel.Controls.Add(this.colorName6);
            this.resultsPanel.Controls.Add(this.resultIcon5);
            this.resultsPanel.Controls.Add(this.swatch5);
            this.resultsPanel.Controls.Add(this.colorName5);
            this.resultsPanel.Controls.Add(this.resultIcon4);
            this.resultsPanel.Controls.Add(this.swatch4);
            this.resultsPanel.Controls.Add(this.colorName4);
            this.resultsPanel.Controls.Add(this.resultIcon3);
            this.resultsPanel.Controls.Add(this.swatch3);
            this.resultsPanel.Controls.Add(this.colorName3);
            this.resultsPanel.Controls.Add(this.resultIcon2);
            this.resultsPanel.Controls.Add(this.swatch2);
            this.resultsPanel.Controls.Add(this.colorName2);
            this.resultsPanel.Controls.Add(this.resultIcon1);
            this.resultsPanel.Controls.Add(this.swatch1);
            this.resultsPanel.Controls.Add(this.colorName1);
            this.resultsPanel.Name = "resultsPanel";
            // 
            // resultIcon8
            // 
            resources.ApplyResources(this.resultIcon8, "resultIcon8");
            this.resultIcon8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon8.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon8.Name = "resultIcon8";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.overallResultIcon);
            this.panel2.Controls.Add(this.label29);
            this.panel2.Name = "panel2";
            // 
            // overallResultIcon
            // 
            resources.ApplyResources(this.overallResultIcon, "overallResultIcon");
            this.overallResultIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.overallResultIcon.Image = global::telraLor.Properties.Resources.pass;
            this.overallResultIcon.Name = "overallResultIcon";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // swatch8
            // 
            resources.ApplyResources(this.swatch8, "swatch8");
            this.swatch8.BackColor = System.Drawing.Color.White;
            this.swatch8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.swatch8.Name = "swatch8";
            // 
            // colorName8
            // 
            resources.ApplyResources(this.colorName8, "colorName8");
            this.colorName8.Name = "colorName8";
            // 
            // resultIcon7
            // 
            resources.ApplyResources(this.resultIcon7, "resultIcon7");
            this.resultIcon7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon7.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon7.Name = "resultIcon7";
            // 
            // swatch7
            // 
            resources.ApplyResources(this.swatch7, "swatch7");
            this.swatch7.BackColor = System.Drawing.Color.DimGray;
            this.swatch7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.swatch7.Name = "swatch7";
            // 
            // colorName7
            // 
            resources.ApplyResources(this.colorName7, "colorName7");
            this.colorName7.Name = "colorName7";
            // 
            // resultIcon6
            // 
            resources.ApplyResources(this.resultIcon6, "resultIcon6");
            this.resultIcon6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon6.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon6.Name = "resultIcon6";
            // 
            // swatch6
            // 
            resources.ApplyResources(this.swatch6, "swatch6");
            this.swatch6.BackColor = System.Drawing.Color.CornflowerBlue;
            this.swatch6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.swatch6.Name = "swatch6";
            // 
            // colorName6
            // 
            resources.ApplyResources(this.colorName6, "colorName6");
            this.colorName6.Name = "colorName6";
            // 
            // resultIcon5
            // 
            resources.ApplyResources(this.resultIcon5, "resultIcon5");
            this.resultIcon5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon5.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon5.Name = "resultIcon5";
            // 
            // swatch5
            // 
            resources.ApplyResources(this.swatch5, "swatch5");
            this.swatch5.BackColor = System.Drawing.Color.Green;
            this.swatch5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.swatch5.Name = "swatch5";
            // 
            // colorName5
            // 
            resources.ApplyResources(this.colorName5, "colorName5");
            this.colorName5.Name = "colorName5";
            // 
            // resultIcon4
            // 
            resources.ApplyResources(this.resultIcon4, "resultIcon4");
            this.resultIcon4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon4.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon4.Name = "resultIcon4";
            // 
            // swatch4
            // 
            resources.ApplyResources(this.swatch4, "swatch4");
            this.swatch4.BackColor = System.Drawing.Color.Gainsboro;
            this.swatch4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.swatch4.Name = "swatch4";
            // 
            // colorName4
            // 
            resources.ApplyResources(this.colorName4, "colorName4");
            this.colorName4.Name = "colorName4";
            // 
            // resultIcon3
            // 
            resources.ApplyResources(this.resultIcon3, "resultIcon3");
            this.resultIcon3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon3.Image = global::telraLor.Properties.Resources.fail;
            this.resultIcon3.Name = "resultIcon3";
            // 
            // swatch3
            // 
            resources.ApplyResources(this.swatch3, "swatch3");
            this.swatch3.BackColor = System.Drawing.Color.White;
            this.swatch3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.swatch3.Name = "swatch3";
            // 
            // colorName3
            // 
            resources.ApplyResources(this.colorName3, "colorName3");
            this.colorName3.Name = "colorName3";
            // 
            // resultIcon2
            // 
            resources.ApplyResources(this.resultIcon2, "resultIcon2");
            this.resultIcon2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon2.Image = global::telraLor.Properties.Resources.warning;
            this.resultIcon2.Name = "resultIcon2";
            // 
            // swatch2
            // 
            resources.ApplyResources(this.swatch2, "swatch2");
            this.swatch2.BackColor = System.Drawing.Color.PaleVioletRed;
            this.swatch2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.swatch2.Name = "swatch2";
            // 
            // colorName2
            // 
            resources.ApplyResources(this.colorName2, "colorName2");
            this.colorName2.Name = "colorName2";
            // 
            // resultIcon1
            // 
            resources.ApplyResources(this.resultIcon1, "resultIcon1");
            this.resultIcon1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon1.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon1.Name = "resultIcon1";
            // 
            // swatch1
            // 
            resources.ApplyResources(this.swatch1, "swatch1");
            this.swatch1.BackColor = System.Drawing.Color.DarkGray;
            this.swatch1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.swatch1.Name = "swatch1";
            // 
            // colorName1
            // 
            resources.ApplyResources(this.colorName1, "colorName1");
            this.colorName1.Name = "colorName1";
            // 
            // connectImageList
            // 
            this.connectImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("connectImageList.ImageStream")));
            this.connectImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.connectImageList.Images.SetKeyName(0, "usb_black_16x16.png");
            this.connectImageList.Images.SetKeyName(1, "wifi_black_16x16.png");
            this.connectImageList.Images.SetKeyName(2, "empty.png");
            // 
            // noResultsLabel
            // 
            resources.ApplyResources(this.noResultsLabel, "noResultsLabel");
            this.noResultsLabel.BackColor = System.Drawing.Color.White;
            this.noResultsLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.noResultsLabel.ForeColor = System.Drawing.Color.Gray;
            this.noResultsLabel.Name = "noResultsLabel";
            // 
            // detailsButton
            // 
            resources.ApplyResources(this.detailsButton, "detailsButton");
            this.detailsButton.Name = "detailsButton";
            this.detailsButton.UseVisualStyleBackColor = true;
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.UseVisualStyleBackColor = true;
            // 
            // selectLink
            // 
            resources.ApplyResources(this.selectLink, "selectLink");
            this.selectLink.Name = "selectLink";
            this.selectLink.TabStop = true;
            this.selectLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectLink_LinkClicked);
            // 
            // SpectroCheckDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.selectLink);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.detailsButton);
            this.Controls.Add(this.listTitle);
            this.Controls.Add(this.deviceGridView);
            this.Controls.Add(this.checkNowButton);
            this.Controls.Add(this.resultsLabel);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.noResultsLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpectroCheckDlg";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.deviceGridView)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            this.resultsPanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button checkNowButton;
        private System.Windows.Forms.DataGridView deviceGridView;
        private System.Windows.Forms.Label listTitle;
        private System.Windows.Forms.Label resultsLabel;
        private System.Windows.Forms.Panel resultsPanel;
        private System.Windows.Forms.Label overallResultIcon;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label resultIcon8;
        private System.Windows.Forms.Label swatch8;
        private System.Windows.Forms.Label colorName8;
        private System.Windows.Forms.Label resultIcon7;
        private System.Windows.Forms.Label swatch7;
        private System.Windows.Forms.Label colorName7;
        private System.Windows.Forms.Label resultIcon6;
        private System.Windows.Forms.Label swatch6;
        private System.Windows.Forms.Label colorName6;
        private System.Windows.Forms.Label resultIcon5;
        private System.Windows.Forms.Label swatch5;
        private System.Windows.Forms.Label colorName5;
        private System.Windows.Forms.Label resultIcon4;
        private System.Windows.Forms.Label swatch4;
        private System.Windows.Forms.Label colorName4;
        private System.Windows.Forms.Label resultIcon3;
        private System.Windows.Forms.Label swatch3;
        private System.Windows.Forms.Label colorName3;
        private System.Windows.Forms.Label resultIcon2;
        private System.Windows.Forms.Label swatch2;
        private System.Windows.Forms.Label colorName2;
        private System.Windows.Forms.Label resultIcon1;
        private System.Windows.Forms.Label swatch1;
        private System.Windows.Forms.Label colorName1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ImageList connectImageList;
        private System.Windows.Forms.Label noResultsLabel;
        private System.Windows.Forms.Button detailsButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.LinkLabel selectLink;
        private System.Windows.Forms.DataGridViewImageColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewImageColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
    }
}
