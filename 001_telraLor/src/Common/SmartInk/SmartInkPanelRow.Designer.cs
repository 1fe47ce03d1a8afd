namespace telraLor.Common.SmartInk
{
    partial class SmartInkPanelRow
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.cups1 = new System.Windows.Forms.Label();
            this.weight1 = new System.Windows.Forms.Label();
            this.name1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.swatch1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cups1
            // 
            this.cups1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cups1.AutoEllipsis = true;
            this.cups1.BackColor = System.Drawing.Color.Transparent;
            this.cups1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.cups1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cups1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cups1.Location = new System.Drawing.Point(0, 27);
            this.cups1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.cups1.Name = "cups1";
            this.cups1.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.cups1.Size = new System.Drawing.Size(288, 17);
            this.cups1.TabIndex = 48;
            this.cups1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // weight1
            // 
            this.weight1.AutoEllipsis = true;
            this.weight1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.weight1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.weight1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.weight1.Location = new System.Drawing.Point(214, 6);
            this.weight1.Name = "weight1";
            this.weight1.Size = new System.Drawing.Size(68, 15);
            this.weight1.TabIndex = 47;
            this.weight1.Text = "0.00 lbs";
            // 
            // name1
            // 
            this.name1.AutoEllipsis = true;
            this.name1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.name1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.name1.Location = new System.Drawing.Point(60, 6);
            this.name1.Name = "name1";
            this.name1.Size = new System.Drawing.Size(148, 15);
            this.name1.TabIndex = 46;
            this.name1.Text = "Clear";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBox1.Location = new System.Drawing.Point(6, 7);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 45;
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // swatch1
            // 
            this.swatch1.BackColor = System.Drawing.Color.White;
            this.swatch1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.swatch1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.swatch1.Location = new System.Drawing.Point(33, 1);
            this.swatch1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.swatch1.Name = "swatch1";
            this.swatch1.Size = new System.Drawing.Size(22, 22);
            this.swatch1.TabIndex = 49;
            this.swatch1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SmartInkPanelRow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.swatch1);
            this.Controls.Add(this.cups1);
            this.Controls.Add(this.weight1);
            this.Controls.Add(this.name1);
            this.Controls.Add(this.checkBox1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "SmartInkPanelRow";
            this.Size = new System.Drawing.Size(288, 45);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label cups1;
        private System.Windows.Forms.Label weight1;
        private System.Windows.Forms.Label name1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label swatch1;
    }
}
