namespace telraLor
{
    partial class NavBar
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
            this.matchButton = new System.Windows.Forms.Label();
            this.adminButton = new System.Windows.Forms.Label();
            this.homeButton = new System.Windows.Forms.Label();
            this.specButton = new System.Windows.Forms.Label();
            this.standardsButton = new System.Windows.Forms.Label();
            this.queryButton = new System.Windows.Forms.Label();
            this.reportsButton = new System.Windows.Forms.Label();
            this.pressButton = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.selectBar = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // matchButton
            // 
            this.matchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.matchButton.BackColor = System.Drawing.Color.Transparent;
            this.matchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.matchButton.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
            this.matchButton.ForeColor = System.Drawing.Color.DimGray;
            this.matchButton.Image = global::telraLor.Properties.Resources.Match;
            this.matchButton.Location = new System.Drawing.Point(476, 0);
            this.matchButton.Margin = new System.Windows.Forms.Padding(8);
            this.matchButton.Name = "matchButton";
            this.matchButton.Size = new System.Drawing.Size(48, 48);
            this.matchButton.TabIndex = 62;
            this.matchButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.matchButton, "ChromaMatch");
            this.matchButton.Click += new System.EventHandler(this.matchButton_Click);
            // 
            // adminButton
            // 
            this.adminButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.adminButton.BackColor = System.Drawing.Color.Transparent;
            this.adminButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.adminButton.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
            this.adminButton.ForeColor = System.Drawing.Color.DimGray;
            this.adminButton.Image = global::telraLor.Properties.Resources.settings;
            this.adminButton.Location = new System.Drawing.Point(412, 0);
            this.adminButton.Margin = new System.Windows.Forms.Padding(8);
            this.adminButton.Name = "adminButton";
            this.adminButton.Size = new System.Drawing.Size(48, 48);
            this.adminButton.TabIndex = 61;
            this.adminButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.adminButton, "ChromaAdmin");
            this.adminButton.Click += new System.EventHandler(this.adminButton_Click);
            // 
            // homeButton
            // 
            this.homeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.homeButton.BackColor = System.Drawing.Color.Transparent;
            this.homeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.homeButton.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
            this.homeButton.ForeColor = System.Drawing.Color.DimGray;
            this.homeButton.Image = global::telraLor.Properties.Resources.home1;
            this.homeButton.Location = new System.Drawing.Point(28, 0);
            this.homeButton.Margin = new System.Windows.Forms.Padding(8);
            this.homeButton.Name = "homeButton";
            this.homeButton.Size = new System.Drawing.Size(48, 48);
            this.homeButton.TabIndex = 60;
            this.homeButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.homeButton, "Home");
            this.homeButton.Click += new System.EventHandler(this.homeButton_Click);
            // 
            // specButton
            // 
            this.specButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.specButton.BackColor = System.Drawing.Color.Transparent;
            this.specButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.specButton.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
            this.specButton.ForeColor = System.Drawing.Color.DimGray;
            this.specButton.Image = global::telraLor.Properties.Resources.Spec;
            this.specButton.Location = new System.Drawing.Point(156, 0);
            this.specButton.Margin = new System.Windows.Forms.Padding(8);
            this.specButton.Name = "specButton";
            this.specButton.Size = new System.Drawing.Size(48, 48);
            this.specButton.TabIndex = 59;
            this.specButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.specButton, "ChromaSpec");
            this.specButton.Click += new System.EventHandler(this.specButton_Click);
            // 
            // standardsButton
            // 
            this.standardsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.standardsButton.BackColor = System.Drawing.Color.Transparent;
            this.standardsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.standardsButton.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
            this.standardsButton.ForeColor = System.Drawing.Color.DimGray;
            this.standardsButton.Image = global::telraLor.Properties.Resources.Standards;
            this.standardsButton.Location = new System.Drawing.Point(92, 0);
            this.standardsButton.Margin = new System.Windows.Forms.Padding(8);
            this.standardsButton.Name = "standardsButton";
            this.standardsButton.Size = new System.Drawing.Size(48, 48);
            this.standardsButton.TabIndex = 58;
            this.standardsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.standardsButton, "ChromaStandards");
            this.standardsButton.Click += new System.EventHandler(this.standardsButton_Click);
            // 
            // queryButton
            // 
            this.queryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.queryButton.BackColor = System.Drawing.Color.Transparent;
            this.queryButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.queryButton.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
            this.queryButton.ForeColor = System.Drawing.Color.DimGray;
            this.queryButton.Image = global::telraLor.Properties.Resources.Query;
            this.queryButton.Location = new System.Drawing.Point(348, 0);
            this.queryButton.Margin = new System.Windows.Forms.Padding(8);
            this.queryButton.Name = "queryButton";
            this.queryButton.Size = new System.Drawing.Size(48, 48);
            this.queryButton.TabIndex = 57;
            this.queryButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.queryButton, "ChromaQueries");
            this.queryButton.Click += new System.EventHandler(this.queryButton_Click);
            // 
            // reportsButton
            // 
            this.reportsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.reportsButton.BackColor = System.Drawing.Color.Transparent;
            this.reportsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.reportsButton.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
            this.reportsButton.ForeColor = System.Drawing.Color.DimGray;
            this.reportsButton.Image = global::telraLor.Properties.Resources.Reports;
            this.reportsButton.Location = new System.Drawing.Point(284, 0);
            this.reportsButton.Margin = new System.Windows.Forms.Padding(8);
            this.reportsButton.Name = "reportsButton";
            this.reportsButton.Size = new System.Drawing.Size(48, 48);
            this.reportsButton.TabIndex = 56;
            this.reportsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.reportsButton, "ChromaReports");
            this.reportsButton.Click += new System.EventHandler(this.reportsButton_Click);
            // 
            // pressButton
            // 
            this.pressButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pressButton.BackColor = System.Drawing.Color.Transparent;
            this.pressButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pressButton.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pressButton.ForeColor = System.Drawing.Color.DimGray;
            this.pressButton.Image = global::telraLor.Properties.Resources.Press;
            this.pressButton.Location = new System.Drawing.Point(220, 0);
            this.pressButton.Margin = new System.Windows.Forms.Padding(8);
            this.pressButton.Name = "pressButton";
            this.pressButton.Size = new System.Drawing.Size(48, 48);
            this.pressButton.TabIndex = 55;
            this.pressButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.pressButton, "ChromaPress");
            this.pressButton.Click += new System.EventHandler(this.pressButton_Click);
            // 
            // selectBar
            // 
            this.selectBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.selectBar.BackColor = System.Drawing.Color.Black;
            this.selectBar.Location = new System.Drawing.Point(29, 45);
            this.selectBar.Name = "selectBar";
            this.selectBar.Size = new System.Drawing.Size(48, 3);
            this.selectBar.TabIndex = 63;
            // 
            // NavBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.selectBar);
            this.Controls.Add(this.matchButton);
            this.Controls.Add(this.adminButton);
            this.Controls.Add(this.queryButton);
            this.Controls.Add(this.homeButton);
            this.Controls.Add(this.pressButton);
            this.Controls.Add(this.reportsButton);
            this.Controls.Add(this.standardsButton);
            this.Controls.Add(this.specButton);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "NavBar";
            this.Size = new System.Drawing.Size(541, 48);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label reportsButton;
        private System.Windows.Forms.Label pressButton;
        private System.Windows.Forms.Label queryButton;
        private System.Windows.Forms.Label standardsButton;
        private System.Windows.Forms.Label specButton;
        private System.Windows.Forms.Label homeButton;
        private System.Windows.Forms.Label adminButton;
        private System.Windows.Forms.Label matchButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label selectBar;
    }
}
