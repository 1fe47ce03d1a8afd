using System.Drawing;

namespace telraLor
{
    partial class ScoreCardView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScoreCardView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.borderPanel1 = new BorderPanel();
            this.overallScorePanel = new System.Windows.Forms.Panel();
            this.overallScore = new System.Windows.Forms.Label();
            this.totalScore = new System.Windows.Forms.Label();
            this.totalScoreLabel = new System.Windows.Forms.Label();
            this.passingScore = new System.Windows.Forms.Label();
            this.passingScoreLabel = new System.Windows.Forms.Label();
            this.noDataLabel = new System.Windows.Forms.Label();
            this.scoresGridView = new System.Windows.Forms.DataGridView();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.overallScoreLabel = new System.Windows.Forms.Label();
            this.borderPanel1.SuspendLayout();
            this.overallScorePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scoresGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // borderPanel1
            // 
            resources.ApplyResources(this.borderPanel1, "borderPanel1");
            this.borderPanel1.BackColor = System.Drawing.Color.Transparent;
            this.borderPanel1.BorderColor = System.Drawing.Color.Transparent;
            this.borderPanel1.Controls.Add(this.overallScorePanel);
            this.borderPanel1.Controls.Add(this.totalScore);
            this.borderPanel1.Controls.Add(this.totalScoreLabel);
            this.borderPanel1.Controls.Add(this.passingScore);
            this.borderPanel1.Controls.Add(this.passingScoreLabel);
            this.borderPanel1.Controls.Add(this.noDataLabel);
            this.borderPanel1.Controls.Add(this.scoresGridView);
            this.borderPanel1.Controls.Add(this.overallScoreLabel);
            this.borderPanel1.CornerRadius = 0;
            this.borderPanel1.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.borderPanel1.Name = "borderPanel1";
            // 
            // overallScorePanel
            // 
            this.overallScorePanel.BackColor = System.Drawing.Color.LightGray;
            this.overallScorePanel.Controls.Add(this.overallScore);
            resources.ApplyResources(this.overallScorePanel, "overallScorePanel");
            this.overallScorePanel.Name = "overallScorePanel";
            // 
            // overallScore
            // 
            this.overallScore.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.overallScore, "overallScore");
            this.overallScore.ForeColor = System.Drawing.Color.Green;
            this.overallScore.Name = "overallScore";
            // 
            // totalScore
            // 
            resources.ApplyResources(this.totalScore, "totalScore");
            this.totalScore.Name = "totalScore";
            // 
            // totalScoreLabel
            // 
            resources.ApplyResources(this.totalScoreLabel, "totalScoreLabel");
            this.totalScoreLabel.Name = "totalScoreLabel";
            // 
            // passingScore
            // 
            resources.ApplyResources(this.passingScore, "passingScore");
            this.passingScore.Name = "passingScore";
            // 
            // passingScoreLabel
            // 
            resources.ApplyResources(this.passingScoreLabel, "passingScoreLabel");
            this.passingScoreLabel.Name = "passingScoreLabel";
            // 
            // noDataLabel
            // 
            resources.ApplyResources(this.noDataLabel, "noDataLabel");
            this.noDataLabel.ForeColor = System.Drawing.Color.Silver;
            this.noDataLabel.Name = "noDataLabel";
            // 
            // scoresGridView
            // 
            this.scoresGridView.AllowUserToAddRows = false;
            this.scoresGridView.AllowUserToDeleteRows = false;
            this.scoresGridView.AllowUserToResizeRows = false;
            this.scoresGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.scoresGridView.BackgroundColor = System.Drawing.Color.White;
            this.scoresGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.scoresGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.scoresGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.scoresGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.scoresGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column4,
            this.Column1,
            this.Column2,
            this.Column8,
            this.Column5,
            this.Column3,
            this.Column6,
            this.Column7});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.scoresGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.scoresGridView.EnableHeadersVisualStyles = false;
            this.scoresGridView.GridColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(this.scoresGridView, "scoresGridView");
            this.scoresGridView.MultiSelect = false;
            this.scoresGridView.Name = "scoresGridView";
            this.scoresGridView.ReadOnly = true;
            this.scoresGridView.RowHeadersVisible = false;
            this.scoresGridView.RowTemplate.Height = 32;
            this.scoresGridView.RowTemplate.ReadOnly = true;
            this.scoresGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.scoresGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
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
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // overallScoreLabel
            // 
            resources.ApplyResources(this.overallScoreLabel, "overallScoreLabel");
            this.overallScoreLabel.Name = "overallScoreLabel";
            // 
            // ScoreCardView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.borderPanel1);
            this.Name = "ScoreCardView";
            this.borderPanel1.ResumeLayout(false);
            this.borderPanel1.PerformLayout();
            this.overallScorePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scoresGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private string m_origOverallScoreLabel;
        private const int COLUMN_OBJ = 0;
        private const int COLUMN_PATCHTYPE = 1;
        private const int COLUMN_METRICTYPE = 2;
        private const int COLUMN_MEASVALUE = 3;
        private const int COLUMN_METRICVALUE = 4;
        private const int COLUMN_WEIGHT = 5;
        private const int COLUMN_SCORE = 6;
        private const int COLUMN_WEIGHTEDSCORE = 7;
        private System.Windows.Forms.DataGridView scoresGridView;
        private System.Windows.Forms.Label passingScoreLabel;
        private System.Windows.Forms.Label passingScore;
        private System.Windows.Forms.Label overallScoreLabel;
        private System.Windows.Forms.Label overallScore;
        private System.Windows.Forms.Label noDataLabel;
        private BorderPanel borderPanel1;
        private System.Windows.Forms.Label totalScore;
        private System.Windows.Forms.Label totalScoreLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.Panel overallScorePanel;
    }
}
