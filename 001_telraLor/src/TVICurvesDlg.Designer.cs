namespace telraLor
{
    partial class TVICurvesDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TVICurvesDlg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tviBox1 = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Original = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.delButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dupButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.addPtButton = new System.Windows.Forms.Button();
            this.delPtButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tvBox1 = new System.Windows.Forms.TextBox();
            this.instructionLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tintLineGraph1 = new telraLor.LineGraph();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tviBox1
            // 
            resources.ApplyResources(this.tviBox1, "tviBox1");
            this.tviBox1.Name = "tviBox1";
            this.tviBox1.Tag = "";
            this.toolTip1.SetToolTip(this.tviBox1, resources.GetString("tviBox1.ToolTip"));
            // 
            // dataGridView1
            // 
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Original});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 32;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip1.SetToolTip(this.dataGridView1, resources.GetString("dataGridView1.ToolTip"));
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            // 
            // Original
            // 
            resources.ApplyResources(this.Original, "Original");
            this.Original.Name = "Original";
            // 
            // delButton
            // 
            resources.ApplyResources(this.delButton, "delButton");
            this.delButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.delButton.FlatAppearance.BorderSize = 0;
            this.delButton.Image = global::telraLor.Properties.Resources.delete_icon_18x18;
            this.delButton.Name = "delButton";
            this.toolTip1.SetToolTip(this.delButton, resources.GetString("delButton.ToolTip"));
            this.delButton.UseVisualStyleBackColor = true;
            this.delButton.Click += new System.EventHandler(this.delButton_Click);
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.addButton.FlatAppearance.BorderSize = 0;
            this.addButton.Image = global::telraLor.Properties.Resources.addJob;
            this.addButton.Name = "addButton";
            this.toolTip1.SetToolTip(this.addButton, resources.GetString("addButton.ToolTip"));
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.saveButton.Name = "saveButton";
            this.toolTip1.SetToolTip(this.saveButton, resources.GetString("saveButton.ToolTip"));
            this.saveButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.cancelButton.Name = "cancelButton";
            this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // nameBox
            // 
            resources.ApplyResources(this.nameBox, "nameBox");
            this.nameBox.Name = "nameBox";
            this.toolTip1.SetToolTip(this.nameBox, resources.GetString("nameBox.ToolTip"));
            this.nameBox.TextChanged += new System.EventHandler(this.name_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // dupButton
            // 
            resources.ApplyResources(this.dupButton, "dupButton");
            this.dupButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dupButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.dupButton.FlatAppearance.BorderSize = 0;
            this.dupButton.Image = global::telraLor.Properties.Resources.dupBookButton;
            this.dupButton.Name = "dupButton";
            this.toolTip1.SetToolTip(this.dupButton, resources.GetString("dupButton.ToolTip"));
            this.dupButton.UseVisualStyleBackColor = true;
            this.dupButton.Click += new System.EventHandler(this.dupButton_Click);
            // 
            // addPtButton
            // 
            resources.ApplyResources(this.addPtButton, "addPtButton");
            this.addPtButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addPtButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.addPtButton.Image = global::telraLor.Properties.Resources.addJob;
            this.addPtButton.Name = "addPtButton";
            this.toolTip1.SetToolTip(this.addPtButton, resources.GetString("addPtButton.ToolTip"));
            this.addPtButton.UseVisualStyleBackColor = true;
            this.addPtButton.Click += new System.EventHandler(this.addPtButton_Click);
            // 
            // delPtButton
            // 
            resources.ApplyResources(this.delPtButton, "delPtButton");
            this.delPtButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delPtButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.delPtButton.Image = global::telraLor.Properties.Resources.deleteJob;
            this.delPtButton.Name = "delPtButton";
            this.toolTip1.SetToolTip(this.delPtButton, resources.GetString("delPtButton.ToolTip"));
            this.delPtButton.UseVisualStyleBackColor = true;
            this.delPtButton.Click += new System.EventHandler(this.delPtButton_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // tvBox1
            // 
            resources.ApplyResources(this.tvBox1, "tvBox1");
            this.tvBox1.Name = "tvBox1";
            this.tvBox1.Tag = "";
            this.toolTip1.SetToolTip(this.tvBox1, resources.GetString("tvBox1.ToolTip"));
            // 
            // instructionLabel
            // 
            resources.ApplyResources(this.instructionLabel, "instructionLabel");
            this.instructionLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.instructionLabel.Name = "instructionLabel";
            this.toolTip1.SetToolTip(this.instructionLabel, resources.GetString("instructionLabel.ToolTip"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.instructionLabel);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.tintLineGraph1);
            this.panel1.Controls.Add(this.tviBox1);
            this.panel1.Controls.Add(this.tvBox1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.nameBox);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.addPtButton);
            this.panel1.Controls.Add(this.delPtButton);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // tintLineGraph1
            // 
            this.tintLineGraph1.A_InkCheckCurve = null;
            resources.ApplyResources(this.tintLineGraph1, "tintLineGraph1");
            this.tintLineGraph1.AniloxValues = null;
            this.tintLineGraph1.AxisLabelFont = new System.Drawing.Font("Segoe UI", 8F);
            this.tintLineGraph1.AxisTitleFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tintLineGraph1.AxisTitleX = "";
            this.tintLineGraph1.AxisTitleY = "";
            this.tintLineGraph1.B_InkCheckCurve = null;
            this.tintLineGraph1.BackColor = System.Drawing.Color.Transparent;
            this.tintLineGraph1.BorderColor = System.Drawing.Color.Gray;
            this.tintLineGraph1.BottomMargin = 14;
            this.tintLineGraph1.CornerRadius = 1;
            this.tintLineGraph1.CurveCount = 1;
            this.tintLineGraph1.CurveIntersection = null;
            this.tintLineGraph1.GraphBackColor = System.Drawing.Color.White;
            this.tintLineGraph1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tintLineGraph1.InkCheckBestMatch = ((System.Drawing.PointF)(resources.GetObject("tintLineGraph1.InkCheckBestMatch")));
            this.tintLineGraph1.InkCheckCurve = null;
            this.tintLineGraph1.InkCheckSampleLine = ((System.Drawing.PointF)(resources.GetObject("tintLineGraph1.InkCheckSampleLine")));
            this.tintLineGraph1.LabelCountX = 11;
            this.tintLineGraph1.LabelCountY = 5;
            this.tintLineGraph1.LabelDecimalPlacesX = 0;
            this.tintLineGraph1.LabelDecimalPlacesY = 0;
            this.tintLineGraph1.LeftMargin = 50;
            this.tintLineGraph1.MaxGoodY = 0D;
            this.tintLineGraph1.MaxX = 100D;
            this.tintLineGraph1.MaxY = 40D;
            this.tintLineGraph1.Middle_InkCheckCurve = null;
            this.tintLineGraph1.MinGoodY = 0D;
            this.tintLineGraph1.MinX = 0D;
            this.tintLineGraph1.MinY = -40D;
            this.tintLineGraph1.Name = "tintLineGraph1";
            this.tintLineGraph1.PageIndex = 0;
            this.tintLineGraph1.RightMargin = 10;
            this.tintLineGraph1.ScansPerPage = 0;
            this.tintLineGraph1.ShowDensitySpread = false;
            this.tintLineGraph1.ShowPoints = true;
            this.tintLineGraph1.ShowSpectrumOnXAxis = false;
            this.tintLineGraph1.ShowToolTip = true;
            this.tintLineGraph1.ShowValues = false;
            this.tintLineGraph1.ToleranceDE = -1D;
            this.toolTip1.SetToolTip(this.tintLineGraph1, resources.GetString("tintLineGraph1.ToolTip"));
            this.tintLineGraph1.ToolTipText = null;
            this.tintLineGraph1.TopMargin = 8;
            this.tintLineGraph1.UseCurvePointsToLabelXAxis = false;
            // 
            // TVICurvesDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.dupButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.delButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TVICurvesDlg";
            this.ShowIcon = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private telraLor.LineGraph tintLineGraph1;
        private System.Windows.Forms.TextBox tviBox1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button delButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TextBox nameBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button dupButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button addPtButton;
        private System.Windows.Forms.Button delPtButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tvBox1;
        private System.Windows.Forms.Label instructionLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Original;
    }
}
