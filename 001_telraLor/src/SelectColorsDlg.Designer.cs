namespace telraLor {
    partial class SelectColorsDlg {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectColorsDlg));
            this.selectColorBookPanel1 = new telraLor.SelectColorBookPanel();
            this.selectColorsPanel1 = new telraLor.SelectColorsPanel();
            this.SuspendLayout();
            // 
            // selectColorBookPanel1
            // 
            this.selectColorBookPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.selectColorBookPanel1, "selectColorBookPanel1");
            this.selectColorBookPanel1.IsTouchScreen = false;
            this.selectColorBookPanel1.Name = "selectColorBookPanel1";
            // 
            // selectColorsPanel1
            // 
            this.selectColorsPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.selectColorsPanel1, "selectColorsPanel1");
            this.selectColorsPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.selectColorsPanel1.IsTouchScreen = false;
            this.selectColorsPanel1.Name = "selectColorsPanel1";
            // 
            // SelectColorsDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.selectColorBookPanel1);
            this.Controls.Add(this.selectColorsPanel1);
            this.Name = "SelectColorsDlg";
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }

        #endregion

        private SelectColorBookPanel selectColorBookPanel1;
        private SelectColorsPanel selectColorsPanel1;
    }
}
