namespace telraLor
{
    partial class ColorDriveScoresView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorDriveScoresView));
            this.swatch1 = new System.Windows.Forms.Label();
            this.patchLabel1 = new System.Windows.Forms.Label();
            this.familyLabel_row1 = new System.Windows.Forms.Label();
            this.row1_score1 = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.familyLabel = new System.Windows.Forms.Label();
            this.familyScore1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.seperatorLine1 = new telraLor.SeperatorLine();
            this.SuspendLayout();
            // 
            // swatch1
            // 
            this.swatch1.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.swatch1, "swatch1");
            this.swatch1.ForeColor = System.Drawing.Color.Black;
            this.swatch1.Name = "swatch1";
            // 
            // patchLabel1
            // 
            resources.ApplyResources(this.patchLabel1, "patchLabel1");
            this.patchLabel1.ForeColor = System.Drawing.Color.Gray;
            this.patchLabel1.Name = "patchLabel1";
            // 
            // familyLabel_row1
            // 
            this.familyLabel_row1.AutoEllipsis = true;
            resources.ApplyResources(this.familyLabel_row1, "familyLabel_row1");
            this.familyLabel_row1.Name = "familyLabel_row1";
            // 
            // row1_score1
            // 
            this.row1_score1.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.row1_score1, "row1_score1");
            this.row1_score1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.row1_score1.Name = "row1_score1";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.titleLabel.Name = "titleLabel";
            // 
            // familyLabel
            // 
            resources.ApplyResources(this.familyLabel, "familyLabel");
            this.familyLabel.ForeColor = System.Drawing.Color.Gray;
            this.familyLabel.Name = "familyLabel";
            this.familyLabel.Click += new System.EventHandler(this.familyLabel_Click);
            // 
            // familyScore1
            // 
            this.familyScore1.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.familyScore1, "familyScore1");
            this.familyScore1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.familyScore1.Name = "familyScore1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "automatic.png");
            this.imageList1.Images.SetKeyName(1, "automaticOff.png");
            // 
            // seperatorLine1
            // 
            this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine1.ForeColor = System.Drawing.Color.Silver;
            this.seperatorLine1.IsVertical = false;
            resources.ApplyResources(this.seperatorLine1, "seperatorLine1");
            this.seperatorLine1.Name = "seperatorLine1";
            // 
            // ColorDriveScoresView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.swatch1);
            this.Controls.Add(this.patchLabel1);
            this.Controls.Add(this.familyLabel_row1);
            this.Controls.Add(this.row1_score1);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.familyLabel);
            this.Controls.Add(this.familyScore1);
            this.Controls.Add(this.seperatorLine1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "ColorDriveScoresView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
