namespace Zalterix.CommonControls
{
    partial class TabBar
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
            this.selectionBar = new System.Windows.Forms.Label();
            this.tab1 = new System.Windows.Forms.Label();
            this.tab2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // selectionBar
            // 
            this.selectionBar.BackColor = System.Drawing.SystemColors.Highlight;
            this.selectionBar.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.selectionBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.selectionBar.Location = new System.Drawing.Point(13, 30);
            this.selectionBar.Margin = new System.Windows.Forms.Padding(0);
            this.selectionBar.Name = "selectionBar";
            this.selectionBar.Size = new System.Drawing.Size(59, 3);
            this.selectionBar.TabIndex = 541;
            this.selectionBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tab1
            // 
            this.tab1.AutoSize = true;
            this.tab1.BackColor = System.Drawing.Color.Transparent;
            this.tab1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tab1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.tab1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.tab1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tab1.Location = new System.Drawing.Point(13, 8);
            this.tab1.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.tab1.Name = "tab1";
            this.tab1.Size = new System.Drawing.Size(59, 17);
            this.tab1.TabIndex = 542;
            this.tab1.Tag = "";
            this.tab1.Text = "TabTitle1";
            this.tab1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tab2
            // 
            this.tab2.AutoSize = true;
            this.tab2.BackColor = System.Drawing.Color.Transparent;
            this.tab2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tab2.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.tab2.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.tab2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tab2.Location = new System.Drawing.Point(92, 8);
            this.tab2.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.tab2.Name = "tab2";
            this.tab2.Size = new System.Drawing.Size(60, 17);
            this.tab2.TabIndex = 543;
            this.tab2.Tag = "";
            this.tab2.Text = "TabTitle2";
            this.tab2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TabBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tab2);
            this.Controls.Add(this.tab1);
            this.Controls.Add(this.selectionBar);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "TabBar";
            this.Size = new System.Drawing.Size(712, 40);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label selectionBar;
        private System.Windows.Forms.Label tab1;
        private System.Windows.Forms.Label tab2;
    }
}
