namespace telraLor
{
    partial class HomeWin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeWin));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.messageCaption = new System.Windows.Forms.Label();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.gardelorLabel = new System.Windows.Forms.Label();
            this.zalterixLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.demoProductComboBoxBorder = new System.Windows.Forms.Panel();
            this.demoProductComboBox = new System.Windows.Forms.ComboBox();
            this.languageComboBoxBorder = new System.Windows.Forms.Panel();
            this.languageComboBox = new System.Windows.Forms.ComboBox();
            this.cloudButton = new System.Windows.Forms.Button();
            this.statusStrip1 = new telraLor.StatusStrip();
            this.messagePanel = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.homePanel1 = new telraLor.HomePanel();
            this.homeLoginPanel1 = new telraLor.HomeLoginPanel();
            this.productLabel = new System.Windows.Forms.Label();
            this.animatedPanel = new System.Windows.Forms.Panel();
            this.staticImagePanel = new System.Windows.Forms.Panel();
            this.smartInkLabel = new System.Windows.Forms.Label();
            this.withLabel = new System.Windows.Forms.Label();
            this.chromaQALabel = new System.Windows.Forms.Label();
            this.productLabel2 = new System.Windows.Forms.Label();
            this.gardelorColorMindLabel = new System.Windows.Forms.Label();
            this.homeProductTypePanel1 = new telraLor.HomeProductTypePanel();
            this.homeLicensePanel1 = new telraLor.HomeLicensePanel();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zalterixLogoPictureBox)).BeginInit();
            this.demoProductComboBoxBorder.SuspendLayout();
            this.languageComboBoxBorder.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.animatedPanel.SuspendLayout();
            this.staticImagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // messageCaption
            // 
            resources.ApplyResources(this.messageCaption, "messageCaption");
            this.messageCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.messageCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.messageCaption.Name = "messageCaption";
            this.toolTip1.SetToolTip(this.messageCaption, resources.GetString("messageCaption.ToolTip"));
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.bottomPanel.Controls.Add(this.gardelorLabel);
            this.bottomPanel.Controls.Add(this.zalterixLogoPictureBox);
            this.bottomPanel.Controls.Add(this.demoProductComboBoxBorder);
            this.bottomPanel.Controls.Add(this.languageComboBoxBorder);
            this.bottomPanel.Controls.Add(this.cloudButton);
            this.bottomPanel.Controls.Add(this.statusStrip1);
            this.bottomPanel.Name = "bottomPanel";
            this.toolTip1.SetToolTip(this.bottomPanel, resources.GetString("bottomPanel.ToolTip"));
            // 
            // gardelorLabel
            // 
            resources.ApplyResources(this.gardelorLabel, "gardelorLabel");
            this.gardelorLabel.ForeColor = System.Drawing.Color.Gray;
            this.gardelorLabel.Name = "gardelorLabel";
            this.toolTip1.SetToolTip(this.gardelorLabel, resources.GetString("gardelorLabel.ToolTip"));
            // 
            // zalterixLogoPictureBox
            // 
            resources.ApplyResources(this.zalterixLogoPictureBox, "zalterixLogoPictureBox");
            this.zalterixLogoPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.zalterixLogoPictureBox.Image = global::telraLor.Properties.Resources.zalterix_logo;
            this.zalterixLogoPictureBox.Name = "zalterixLogoPictureBox";
            this.zalterixLogoPictureBox.TabStop = false;
            this.toolTip1.SetToolTip(this.zalterixLogoPictureBox, resources.GetString("zalterixLogoPictureBox.ToolTip"));
            // 
            // demoProductComboBoxBorder
            // 
            resources.ApplyResources(this.demoProductComboBoxBorder, "demoProductComboBoxBorder");
            this.demoProductComboBoxBorder.BackColor = System.Drawing.Color.LightGray;
            this.demoProductComboBoxBorder.Controls.Add(this.demoProductComboBox);
            this.demoProductComboBoxBorder.Name = "demoProductComboBoxBorder";
            this.toolTip1.SetToolTip(this.demoProductComboBoxBorder, resources.GetString("demoProductComboBoxBorder.ToolTip"));
            // 
            // demoProductComboBox
            // 
            resources.ApplyResources(this.demoProductComboBox, "demoProductComboBox");
            this.demoProductComboBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.demoProductComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.demoProductComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.demoProductComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.demoProductComboBox.FormattingEnabled = true;
            this.demoProductComboBox.Items.AddRange(new object[] {
            resources.GetString("demoProductComboBox.Items"),
            resources.GetString("demoProductComboBox.Items1"),
            resources.GetString("demoProductComboBox.Items2"),
            resources.GetString("demoProductComboBox.Items3"),
            resources.GetString("demoProductComboBox.Items4")});
            this.demoProductComboBox.Name = "demoProductComboBox";
            this.toolTip1.SetToolTip(this.demoProductComboBox, resources.GetString("demoProductComboBox.ToolTip"));
            this.demoProductComboBox.SelectedIndexChanged += new System.EventHandler(this.demoProductKeyChoicesBox_SelectedIndexChanged);
            // 
            // languageComboBoxBorder
            // 
            resources.ApplyResources(this.languageComboBoxBorder, "languageComboBoxBorder");
            this.languageComboBoxBorder.BackColor = System.Drawing.Color.LightGray;
            this.languageComboBoxBorder.Controls.Add(this.languageComboBox);
            this.languageComboBoxBorder.Name = "languageComboBoxBorder";
            this.toolTip1.SetToolTip(this.languageComboBoxBorder, resources.GetString("languageComboBoxBorder.ToolTip"));
            // 
            // languageComboBox
            // 
            resources.ApplyResources(this.languageComboBox, "languageComboBox");
            this.languageComboBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.languageComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.languageComboBox.FormattingEnabled = true;
            this.languageComboBox.Items.AddRange(new object[] {
            resources.GetString("languageComboBox.Items"),
            resources.GetString("languageComboBox.Items1"),
            resources.GetString("languageComboBox.Items2"),
            resources.GetString("languageComboBox.Items3"),
            resources.GetString("languageComboBox.Items4")});
            this.languageComboBox.Name = "languageComboBox";
            this.toolTip1.SetToolTip(this.languageComboBox, resources.GetString("languageComboBox.ToolTip"));
            this.languageComboBox.SelectedIndexChanged += new System.EventHandler(this.languageComboBox_SelectedIndexChanged);
            // 
            // cloudButton
            // 
            resources.ApplyResources(this.cloudButton, "cloudButton");
            this.cloudButton.BackColor = System.Drawing.Color.Transparent;
            this.cloudButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cloudButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.cloudButton.FlatAppearance.BorderSize = 0;
            this.cloudButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.cloudButton.Image = global::telraLor.Properties.Resources.CloudGray;
            this.cloudButton.Name = "cloudButton";
            this.toolTip1.SetToolTip(this.cloudButton, resources.GetString("cloudButton.ToolTip"));
            this.cloudButton.UseVisualStyleBackColor = false;
            this.cloudButton.Click += new System.EventHandler(this.cloudButton_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.statusStrip1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.statusStrip1.Job = null;
            this.statusStrip1.Name = "statusStrip1";
            this.toolTip1.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip"));
            // 
            // messagePanel
            // 
            resources.ApplyResources(this.messagePanel, "messagePanel");
            this.messagePanel.Controls.Add(this.progressBar1);
            this.messagePanel.Controls.Add(this.messageCaption);
            this.messagePanel.Name = "messagePanel";
            this.toolTip1.SetToolTip(this.messagePanel, resources.GetString("messagePanel.ToolTip"));
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.toolTip1.SetToolTip(this.progressBar1, resources.GetString("progressBar1.ToolTip"));
            // 
            // homePanel1
            // 
            resources.ApplyResources(this.homePanel1, "homePanel1");
            this.homePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.homePanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.homePanel1.Name = "homePanel1";
            this.toolTip1.SetToolTip(this.homePanel1, resources.GetString("homePanel1.ToolTip"));
            // 
            // homeLoginPanel1
            // 
            resources.ApplyResources(this.homeLoginPanel1, "homeLoginPanel1");
            this.homeLoginPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.homeLoginPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.homeLoginPanel1.Name = "homeLoginPanel1";
            this.toolTip1.SetToolTip(this.homeLoginPanel1, resources.GetString("homeLoginPanel1.ToolTip"));
            // 
            // productLabel
            // 
            resources.ApplyResources(this.productLabel, "productLabel");
            this.productLabel.BackColor = System.Drawing.Color.Black;
            this.productLabel.ForeColor = System.Drawing.Color.Silver;
            this.productLabel.Name = "productLabel";
            this.toolTip1.SetToolTip(this.productLabel, resources.GetString("productLabel.ToolTip"));
            // 
            // animatedPanel
            // 
            resources.ApplyResources(this.animatedPanel, "animatedPanel");
            this.animatedPanel.BackColor = System.Drawing.Color.Black;
            this.animatedPanel.Controls.Add(this.productLabel);
            this.animatedPanel.Name = "animatedPanel";
            this.toolTip1.SetToolTip(this.animatedPanel, resources.GetString("animatedPanel.ToolTip"));
            // 
            // staticImagePanel
            // 
            resources.ApplyResources(this.staticImagePanel, "staticImagePanel");
            this.staticImagePanel.BackColor = System.Drawing.Color.White;
            this.staticImagePanel.BackgroundImage = global::telraLor.Properties.Resources.HomeScreenImage;
            this.staticImagePanel.Controls.Add(this.smartInkLabel);
            this.staticImagePanel.Controls.Add(this.withLabel);
            this.staticImagePanel.Controls.Add(this.chromaQALabel);
            this.staticImagePanel.Controls.Add(this.productLabel2);
            this.staticImagePanel.Controls.Add(this.gardelorColorMindLabel);
            this.staticImagePanel.Name = "staticImagePanel";
            this.toolTip1.SetToolTip(this.staticImagePanel, resources.GetString("staticImagePanel.ToolTip"));
            // 
            // smartInkLabel
            // 
            resources.ApplyResources(this.smartInkLabel, "smartInkLabel");
            this.smartInkLabel.BackColor = System.Drawing.Color.Black;
            this.smartInkLabel.ForeColor = System.Drawing.Color.Magenta;
            this.smartInkLabel.Image = global::telraLor.Properties.Resources.smartink_home;
            this.smartInkLabel.Name = "smartInkLabel";
            this.toolTip1.SetToolTip(this.smartInkLabel, resources.GetString("smartInkLabel.ToolTip"));
            // 
            // withLabel
            // 
            resources.ApplyResources(this.withLabel, "withLabel");
            this.withLabel.BackColor = System.Drawing.Color.Transparent;
            this.withLabel.ForeColor = System.Drawing.Color.Silver;
            this.withLabel.Name = "withLabel";
            this.toolTip1.SetToolTip(this.withLabel, resources.GetString("withLabel.ToolTip"));
            // 
            // chromaQALabel
            // 
            resources.ApplyResources(this.chromaQALabel, "chromaQALabel");
            this.chromaQALabel.BackColor = System.Drawing.Color.Black;
            this.chromaQALabel.ForeColor = System.Drawing.Color.Silver;
            this.chromaQALabel.Name = "chromaQALabel";
            this.toolTip1.SetToolTip(this.chromaQALabel, resources.GetString("chromaQALabel.ToolTip"));
            // 
            // productLabel2
            // 
            resources.ApplyResources(this.productLabel2, "productLabel2");
            this.productLabel2.BackColor = System.Drawing.Color.Black;
            this.productLabel2.ForeColor = System.Drawing.Color.Silver;
            this.productLabel2.Name = "productLabel2";
            this.toolTip1.SetToolTip(this.productLabel2, resources.GetString("productLabel2.ToolTip"));
            // 
            // gardelorColorMindLabel
            // 
            resources.ApplyResources(this.gardelorColorMindLabel, "gardelorColorMindLabel");
            this.gardelorColorMindLabel.BackColor = System.Drawing.Color.Transparent;
            this.gardelorColorMindLabel.ForeColor = System.Drawing.Color.Silver;
            this.gardelorColorMindLabel.Image = global::telraLor.Properties.Resources.Gardelor_HomeScreenLogo;
            this.gardelorColorMindLabel.Name = "gardelorColorMindLabel";
            this.toolTip1.SetToolTip(this.gardelorColorMindLabel, resources.GetString("gardelorColorMindLabel.ToolTip"));
            // 
            // homeProductTypePanel1
            // 
            resources.ApplyResources(this.homeProductTypePanel1, "homeProductTypePanel1");
            this.homeProductTypePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.homeProductTypePanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.homeProductTypePanel1.Name = "homeProductTypePanel1";
            this.homeProductTypePanel1.SelectedLicenseType = telraLor.LicenseType.Normal;
            this.toolTip1.SetToolTip(this.homeProductTypePanel1, resources.GetString("homeProductTypePanel1.ToolTip"));
            // 
            // homeLicensePanel1
            // 
            resources.ApplyResources(this.homeLicensePanel1, "homeLicensePanel1");
            this.homeLicensePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.homeLicensePanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.homeLicensePanel1.Name = "homeLicensePanel1";
            this.toolTip1.SetToolTip(this.homeLicensePanel1, resources.GetString("homeLicensePanel1.ToolTip"));
            // 
            // HomeWin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.homeLoginPanel1);
            this.Controls.Add(this.homePanel1);
            this.Controls.Add(this.messagePanel);
            this.Controls.Add(this.homeLicensePanel1);
            this.Controls.Add(this.homeProductTypePanel1);
            this.Controls.Add(this.staticImagePanel);
            this.Controls.Add(this.animatedPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "HomeWin";
            this.ShowIcon = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.zalterixLogoPictureBox)).EndInit();
            this.demoProductComboBoxBorder.ResumeLayout(false);
            this.languageComboBoxBorder.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.animatedPanel.ResumeLayout(false);
            this.staticImagePanel.ResumeLayout(false);
            this.staticImagePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private StatusStrip statusStrip1;
        private HomePanel homePanel1;
        private HomeLoginPanel homeLoginPanel1;
        private System.Windows.Forms.Label messageCaption;
        private HomeProductTypePanel homeProductTypePanel1;
        private HomeLicensePanel homeLicensePanel1;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button cloudButton;
        private System.Windows.Forms.Panel languageComboBoxBorder;
        private System.Windows.Forms.ComboBox languageComboBox;
        private System.Windows.Forms.Panel demoProductComboBoxBorder;
        private System.Windows.Forms.ComboBox demoProductComboBox;
        private System.Windows.Forms.PictureBox zalterixLogoPictureBox;
        private System.Windows.Forms.Panel messagePanel;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label productLabel;
        private System.Windows.Forms.Panel animatedPanel;
        private System.Windows.Forms.Panel staticImagePanel;
        private System.Windows.Forms.Label chromaQALabel;
        private System.Windows.Forms.Label productLabel2;
        private System.Windows.Forms.Label withLabel;
        private System.Windows.Forms.Label smartInkLabel;
        private System.Windows.Forms.Label gardelorColorMindLabel;
        private System.Windows.Forms.Label gardelorLabel;

    }
}
