using System.Windows.Forms;

namespace telraLor
{
    partial class SubstrateTabControl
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabGridView = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.spectroEdgeSubstrateDeltaETrendView1 = new telraLor.SpectroEdgeSubstrateDeltaETrendView();
            this.deltaLabGraphView1 = new telraLor.DeltaLabGraphView();
            this.substrateTablePanel1 = new telraLor.SubstrateTablePanel();
            this.substrateDeltaLabTrendView1 = new SubstrateDeltaLabTrendView();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.tabGridView)).BeginInit();
             
            this.SuspendLayout();
            //
            // tabGridView
            //
            this.tabGridView.AllowUserToAddRows = false;
            this.tabGridView.AllowUserToDeleteRows = false;
            this.tabGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.tabGridView.BackgroundColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tabGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.tabGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tabGridView.ColumnHeadersVisible = false;
            this.tabGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column1});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tabGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.tabGridView.GridColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tabGridView.Location = new System.Drawing.Point(0, 24);
            this.tabGridView.Margin = new System.Windows.Forms.Padding(0);
            this.tabGridView.MultiSelect = false;
            this.tabGridView.Name = "tabGridView";
            this.tabGridView.ReadOnly = true;
            this.tabGridView.RowHeadersVisible = false;
            this.tabGridView.RowTemplate.Height = 40;
            this.tabGridView.RowTemplate.ReadOnly = true;
            this.tabGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tabGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tabGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tabGridView.Size = new System.Drawing.Size(146, 362);
            this.tabGridView.TabIndex = 1;
            this.tabGridView.TabStop = false;
            //
            // Column2
            //
            this.Column2.HeaderText = "Icon";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.Width = 32;
            //
            // Column1
            //
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "Graph";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            //
            // spectroEdgeSubstrateDeltaETrendView1
            //
            this.spectroEdgeSubstrateDeltaETrendView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.spectroEdgeSubstrateDeltaETrendView1.AutoScroll = true;
            this.spectroEdgeSubstrateDeltaETrendView1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.spectroEdgeSubstrateDeltaETrendView1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.spectroEdgeSubstrateDeltaETrendView1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.spectroEdgeSubstrateDeltaETrendView1.Location = new System.Drawing.Point(146, 0);
            this.spectroEdgeSubstrateDeltaETrendView1.Margin = new System.Windows.Forms.Padding(0);
            this.spectroEdgeSubstrateDeltaETrendView1.Name = "spectroEdgeSubstrateDeltaETrendView1";
            this.spectroEdgeSubstrateDeltaETrendView1.Size = new System.Drawing.Size(1097, 386);
            this.spectroEdgeSubstrateDeltaETrendView1.TabIndex = 4;
            //
            // deltaLabGraphView1
            //
            this.deltaLabGraphView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.deltaLabGraphView1.AutoScroll = true;
            this.deltaLabGraphView1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.deltaLabGraphView1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deltaLabGraphView1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.deltaLabGraphView1.Location = new System.Drawing.Point(146, 0);
            this.deltaLabGraphView1.Margin = new System.Windows.Forms.Padding(0);
            this.deltaLabGraphView1.Name = "deltaLabGraphView1";
            this.deltaLabGraphView1.Size = new System.Drawing.Size(1097, 386);
            this.deltaLabGraphView1.TabIndex = 3;
            //
            // substrateTablePanel1
            //
            this.substrateTablePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.substrateTablePanel1.AutoScroll = true;
            this.substrateTablePanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.substrateTablePanel1.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.substrateTablePanel1.Location = new System.Drawing.Point(146, 0);
            this.substrateTablePanel1.Margin = new System.Windows.Forms.Padding(0);
            this.substrateTablePanel1.Name = "substrateTablePanel1";
            this.substrateTablePanel1.PantoneColorsHidden = false;
            this.substrateTablePanel1.ShowLCH = false;
            this.substrateTablePanel1.Size = new System.Drawing.Size(1097, 386);
            this.substrateTablePanel1.TabIndex = 2;
            //
            // substrateDeltaLabTrendView1
            //
            this.substrateDeltaLabTrendView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.substrateDeltaLabTrendView1.AutoScroll = true;
            this.substrateDeltaLabTrendView1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.substrateDeltaLabTrendView1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.substrateDeltaLabTrendView1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.substrateDeltaLabTrendView1.Location = new System.Drawing.Point(146, 0);
            this.substrateDeltaLabTrendView1.Name = "substrateDeltaLabTrendView1";
            this.substrateDeltaLabTrendView1.Size = new System.Drawing.Size(1097, 386);
            this.substrateDeltaLabTrendView1.TabIndex = 5;
            //
            // panel1
            //
            this.panel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(147, 24);
            this.panel1.TabIndex = 22;
            //
            // SubstrateTabControl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabGridView);
            this.Controls.Add(this.substrateTablePanel1);
            this.Controls.Add(this.substrateDeltaLabTrendView1);
            this.Controls.Add(this.spectroEdgeSubstrateDeltaETrendView1);
            this.Controls.Add(this.deltaLabGraphView1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SubstrateTabControl";
            this.Size = new System.Drawing.Size(1243, 386);
            ((System.ComponentModel.ISupportInitialize)(this.tabGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView tabGridView;
        private System.Windows.Forms.DataGridViewImageColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private SubstrateTablePanel substrateTablePanel1;
        private DeltaLabGraphView deltaLabGraphView1;
        private SpectroEdgeSubstrateDeltaETrendView spectroEdgeSubstrateDeltaETrendView1;
        private SubstrateDeltaLabTrendView substrateDeltaLabTrendView1;
        private Panel panel1;
    }
}
