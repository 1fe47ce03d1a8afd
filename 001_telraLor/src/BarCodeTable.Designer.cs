using telraLor.Properties;
namespace telraLor
{
	partial class BarCodeTable
	{
		private const int PENDING_IMAGE_INDEX = 0;
		private const int PASS_IMAGE_INDEX = 1;
		private const int FAIL_IMAGE_INDEX = 2;
		private const int WARNING_IMAGE_INDEX = 3;
		private const int EMPTY_IMAGE_INDEX = 4;

		private int SYMBOLOGY_ROW = 0;
		private int DECODEDTEXT_ROW = 1;

		private int MINREF_ROW = 2;
		private int MINEDGECONTRAST_ROW = 3;
		private int DECODE_ROW = 4;
		private int SYMBOLCONTRAST_ROW = 5;
		private int MODULATION_ROW = 6;
		private int DECODEABILITY_ROW = 7;
		private int DEFECTS_ROW = 8;
		private int RMIN_ROW = 9;
		private int RMAX_ROW = 10;
		private int GT_ROW = 11;

		private int BARCODEID_ROW = 2;
		private int SERVICEID_ROW = 3;
		private int MAILERID_ROW = 4;
		private int SEQUENCE_ROW = 5;
		private int ZIP_ROW = 6;

		private int BARHEIGHT_ROW = 12;
		private int BARWIDTH_ROW = 13;
		private int SCANDATE_ROW = 14;
		private int NUM_ROWS = 15;

		private const int METRIC_COLUMN = 0;
		private const int GRADE_COLUMN = 1;
		private const int STATUS_COLUMN = 2;

		private double m_passingScore;

		private TriStatus m_status = TriStatus.none;
		private bool m_showingDetails = false;

		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label gradeTitle;
		private System.Windows.Forms.Label gradeLabel;
		private System.Windows.Forms.Panel imagePanel;
		private System.Windows.Forms.Panel gradePanel;
		private System.Windows.Forms.Label barCodeLabel;
		private System.Windows.Forms.Label imageUnavailableLabel;
		private System.Windows.Forms.Button detailsButton;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewImageColumn Column3;
		private Zalterix.BarCode.BarCodeResult? m_barCodeResult = null;
		private System.Windows.Forms.ImageList reportImageList;

		private ViewType m_viewType = ViewType.Normal;

		private System.Windows.Forms.ImageList myImageList
		{
			get
			{
				return m_viewType == ViewType.Report ? reportImageList : imageList1;
			}
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarCodeTable));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewImageColumn();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.gradeTitle = new System.Windows.Forms.Label();
			this.gradeLabel = new System.Windows.Forms.Label();
			this.imagePanel = new System.Windows.Forms.Panel();
			this.imageUnavailableLabel = new System.Windows.Forms.Label();
			this.gradePanel = new System.Windows.Forms.Panel();
			this.barCodeLabel = new System.Windows.Forms.Label();
			this.detailsButton = new System.Windows.Forms.Button();
			this.reportImageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.imagePanel.SuspendLayout();
			this.gradePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			resources.ApplyResources(this.dataGridView1, "dataGridView1");
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView1.ColumnHeadersVisible = false;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
			dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle.Font = new System.Drawing.Font("Segoe UI", 11.25F);
			dataGridViewCellStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			dataGridViewCellStyle.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle;
			this.dataGridView1.GridColor = System.Drawing.Color.Gainsboro;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// 
			// Column1
			// 
			this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.Column1, "Column1");
			this.Column1.Name = "Column1";
			// 
			// Column2
			// 
			this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.Column2, "Column2");
			this.Column2.Name = "Column2";
			// 
			// Column3
			// 
			this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.Column3, "Column3");
			this.Column3.Name = "Column3";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "pending_20x20.png");
			this.imageList1.Images.SetKeyName(1, "pass_20x20.png");
			this.imageList1.Images.SetKeyName(2, "fail_20x20.png");
			this.imageList1.Images.SetKeyName(3, "warning_20x20.png");
			this.imageList1.Images.SetKeyName(4, "empty.png");
			// 
			// gradeTitle
			// 
			resources.ApplyResources(this.gradeTitle, "gradeTitle");
			this.gradeTitle.BackColor = System.Drawing.Color.Transparent;
			this.gradeTitle.ForeColor = System.Drawing.Color.Black;
			this.gradeTitle.Name = "gradeTitle";
			// 
			// gradeLabel
			// 
			resources.ApplyResources(this.gradeLabel, "gradeLabel");
			this.gradeLabel.BackColor = System.Drawing.Color.Transparent;
			this.gradeLabel.ForeColor = System.Drawing.Color.Black;
			this.gradeLabel.Name = "gradeLabel";
			// 
			// imagePanel
			// 
			resources.ApplyResources(this.imagePanel, "imagePanel");
			this.imagePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.imagePanel.Controls.Add(this.imageUnavailableLabel);
			this.imagePanel.Name = "imagePanel";
			// 
			// imageUnavailableLabel
			// 
			resources.ApplyResources(this.imageUnavailableLabel, "imageUnavailableLabel");
			this.imageUnavailableLabel.ForeColor = System.Drawing.Color.DarkGray;
			this.imageUnavailableLabel.Name = "imageUnavailableLabel";
			// 
			// gradePanel
			// 
			resources.ApplyResources(this.gradePanel, "gradePanel");
			this.gradePanel.BackColor = System.Drawing.Color.Red;
			this.gradePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gradePanel.Controls.Add(this.gradeTitle);
			this.gradePanel.Controls.Add(this.gradeLabel);
			this.gradePanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.gradePanel.Name = "gradePanel";
			// 
			// barCodeLabel
			// 
			resources.ApplyResources(this.barCodeLabel, "barCodeLabel");
			this.barCodeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.barCodeLabel.Name = "barCodeLabel";
			// 
			// detailsButton
			// 
			resources.ApplyResources(this.detailsButton, "detailsButton");
			this.detailsButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.detailsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.detailsButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.detailsButton.FlatAppearance.BorderSize = 0;
			this.detailsButton.ForeColor = System.Drawing.Color.Silver;
			this.detailsButton.Image = global::telraLor.Properties.Resources.show_details_32x32;
			this.detailsButton.Name = "detailsButton";
			this.detailsButton.UseVisualStyleBackColor = false;
			this.detailsButton.Click += new System.EventHandler(this.detailsButton_Click);
			// 
			// reportImageList
			// 
			this.reportImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("reportImageList.ImageStream")));
			this.reportImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.reportImageList.Images.SetKeyName(0, "pending_53.png");
			this.reportImageList.Images.SetKeyName(1, "pass_53.png");
			this.reportImageList.Images.SetKeyName(2, "fail_53.png");
			this.reportImageList.Images.SetKeyName(3, "warning_120.png");
			this.reportImageList.Images.SetKeyName(4, "empty.png");
			// 
			// BarCodeTable
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.Controls.Add(this.detailsButton);
			this.Controls.Add(this.barCodeLabel);
			this.Controls.Add(this.gradePanel);
			this.Controls.Add(this.imagePanel);
			this.Controls.Add(this.dataGridView1);
			this.Name = "BarCodeTable";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.imagePanel.ResumeLayout(false);
			this.gradePanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion


	}
}
