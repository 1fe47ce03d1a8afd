namespace telraLor
{
    partial class ColorDriveRegView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorDriveRegView));
            this.titleLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.swatch1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.colorName1 = new System.Windows.Forms.Label();
            this.scoreComboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.seperatorLine1 = new SeperatorLine();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.titleLabel.Name = "titleLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // swatch1
            // 
            this.swatch1.BackColor = System.Drawing.Color.DeepSkyBlue;
            resources.ApplyResources(this.swatch1, "swatch1");
            this.swatch1.ForeColor = System.Drawing.Color.Black;
            this.swatch1.Name = "swatch1";
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = telraLor.Properties.Resources.registrationDemo;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // colorName1
            // 
            resources.ApplyResources(this.colorName1, "colorName1");
            this.colorName1.Name = "colorName1";
            // 
            // scoreComboBox1
            // 
            this.scoreComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.scoreComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scoreComboBox1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.scoreComboBox1.FormattingEnabled = true;
            this.scoreComboBox1.Items.AddRange(new object[] {
            resources.GetString("scoreComboBox1.Items"),
            resources.GetString("scoreComboBox1.Items1"),
            resources.GetString("scoreComboBox1.Items2"),
            resources.GetString("scoreComboBox1.Items3"),
            resources.GetString("scoreComboBox1.Items4")});
            resources.ApplyResources(this.scoreComboBox1, "scoreComboBox1");
            this.scoreComboBox1.Name = "scoreComboBox1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Name = "label10";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.FromArgb(255, 153, 0);
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Name = "label11";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Yellow;
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Name = "label12";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(153, 204, 0);
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Name = "label13";
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.FromArgb(0, 153, 0);
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Name = "label14";
            // 
            // seperatorLine1
            // 
            resources.ApplyResources(this.seperatorLine1, "seperatorLine1");
            this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine1.ForeColor = System.Drawing.Color.Silver;
            this.seperatorLine1.IsVertical = false;
            this.seperatorLine1.Name = "seperatorLine1";
            // 
            // ColorDriveRegView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.scoreComboBox1);
            this.Controls.Add(this.colorName1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.swatch1);
            this.Controls.Add(this.seperatorLine1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.titleLabel);
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "ColorDriveRegView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label titleLabel;
        private SeperatorLine seperatorLine1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label swatch1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label colorName1;
        private System.Windows.Forms.ComboBox scoreComboBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
    }
}
