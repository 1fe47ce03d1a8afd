namespace telraLor
{
    partial class SpotMeasureDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpotMeasureDlg));
            this.spotMeasureMainPanel1 = new telraLor.SpotMeasureMainPanel();
            this.statusStrip1 = new telraLor.StatusStrip();
            this.SuspendLayout();
            // 
            // spotMeasureMainPanel1
            // 
            resources.ApplyResources(this.spotMeasureMainPanel1, "spotMeasureMainPanel1");
            this.spotMeasureMainPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.spotMeasureMainPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotMeasureMainPanel1.Name = "spotMeasureMainPanel1";
            this.spotMeasureMainPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.spotMeasureMainPanel1_MouseDown);
            this.spotMeasureMainPanel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spotMeasureMainPanel1_MouseUp);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ForeColor = System.Drawing.Color.White;
            this.statusStrip1.Job = null;
            this.statusStrip1.Name = "statusStrip1";
            // 
            // SpotMeasureDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.spotMeasureMainPanel1);
            this.Name = "SpotMeasureDlg";
            this.ShowIcon = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SpotMeasureDlg_FormClosed);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SpotMeasureDlg_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SpotMeasureDlg_MouseUp);
            this.Resize += new System.EventHandler(this.SpotMeasureDlg_Resize);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
