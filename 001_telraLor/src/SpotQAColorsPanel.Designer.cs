namespace telraLor
{
    partial class SpotQAColorsPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpotQAColorsPanel));
            this.destContainer = new System.Windows.Forms.Panel();
            this.dETolLock1 = new System.Windows.Forms.Label();
            this.dETolLabel = new System.Windows.Forms.Label();
            this.dETolDial1 = new System.Windows.Forms.NumericUpDown();
            this.destPanel1 = new BorderPanel();
            this.destName1 = new System.Windows.Forms.Label();
            this.destSwatch1 = new System.Windows.Forms.Label();
            this.destCopyButton1 = new System.Windows.Forms.Button();
            this.destLabel1 = new System.Windows.Forms.Label();
            this.destClearButton1 = new System.Windows.Forms.Button();
            this.colorTreeView = new System.Windows.Forms.TreeView();
            this.treeViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.colorSearchPanel1 = new ColorSearchPanel();
            this.chromaPantoneButton = new RadioButtonBar();
            this.pantoneLiveTreePanel1 = new PantoneLiveTreePanel();
            this.exploreSearchTabBar = new Zalterix.CommonControls.TabBar();
            this.saveButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.saveAndRunButton = new System.Windows.Forms.Button();
            this.stepLabel = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.wizardProgressIndicator1 = new Zalterix.CommonControls.WizardProgressIndicator();
            this.pantoneLiveBorder = new System.Windows.Forms.Panel();
            this.standardsBorder = new System.Windows.Forms.Panel();
            this.destBorder = new System.Windows.Forms.Panel();
            this.destContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dETolDial1)).BeginInit();
            this.destPanel1.SuspendLayout();
            this.pantoneLiveBorder.SuspendLayout();
            this.standardsBorder.SuspendLayout();
            this.destBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // destContainer
            // 
            resources.ApplyResources(this.destContainer, "destContainer");
            this.destContainer.BackColor = System.Drawing.Color.White;
            this.destContainer.Controls.Add(this.dETolLock1);
            this.destContainer.Controls.Add(this.dETolLabel);
            this.destContainer.Controls.Add(this.dETolDial1);
            this.destContainer.Controls.Add(this.destPanel1);
            this.destContainer.Controls.Add(this.destCopyButton1);
            this.destContainer.Controls.Add(this.destLabel1);
            this.destContainer.Controls.Add(this.destClearButton1);
            this.destContainer.Name = "destContainer";
            // 
            // dETolLock1
            // 
            this.dETolLock1.Image = global::telraLor.Properties.Resources.padlock;
            resources.ApplyResources(this.dETolLock1, "dETolLock1");
            this.dETolLock1.Name = "dETolLock1";
            // 
            // dETolLabel
            // 
            this.dETolLabel.AutoEllipsis = true;
            resources.ApplyResources(this.dETolLabel, "dETolLabel");
            this.dETolLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.dETolLabel.Name = "dETolLabel";
            // 
            // dETolDial1
            // 
            this.dETolDial1.DecimalPlaces = 1;
            this.dETolDial1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.dETolDial1.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            resources.ApplyResources(this.dETolDial1, "dETolDial1");
            this.dETolDial1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.dETolDial1.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.dETolDial1.Name = "dETolDial1";
            this.dETolDial1.Tag = "false";
            this.dETolDial1.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // destPanel1
            // 
            this.destPanel1.BackColor = System.Drawing.Color.White;
            this.destPanel1.BorderColor = System.Drawing.Color.DarkGray;
            this.destPanel1.Controls.Add(this.destName1);
            this.destPanel1.Controls.Add(this.destSwatch1);
            this.destPanel1.CornerRadius = 0;
            this.destPanel1.FillColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.destPanel1, "destPanel1");
            this.destPanel1.Name = "destPanel1";
            // 
            // destName1
            // 
            resources.ApplyResources(this.destName1, "destName1");
            this.destName1.AutoEllipsis = true;
            this.destName1.ForeColor = System.Drawing.Color.Gray;
            this.destName1.Name = "destName1";
            // 
            // destSwatch1
            // 
            resources.ApplyResources(this.destSwatch1, "destSwatch1");
            this.destSwatch1.Name = "destSwatch1";
            // 
            // destCopyButton1
            // 
            this.destCopyButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.destCopyButton1.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.destCopyButton1, "destCopyButton1");
            this.destCopyButton1.Image = global::telraLor.Properties.Resources.right_arrow;
            this.destCopyButton1.Name = "destCopyButton1";
            this.destCopyButton1.UseVisualStyleBackColor = true;
            // 
            // destLabel1
            // 
            resources.ApplyResources(this.destLabel1, "destLabel1");
            this.destLabel1.Name = "destLabel1";
            // 
            // destClearButton1
            // 
            this.destClearButton1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.destClearButton1, "destClearButton1");
            this.destClearButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.destClearButton1.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.destClearButton1.FlatAppearance.BorderSize = 0;
            this.destClearButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.destClearButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.destClearButton1.ForeColor = System.Drawing.Color.Transparent;
            this.destClearButton1.Image = global::telraLor.Properties.Resources.reset_sm2;
            this.destClearButton1.Name = "destClearButton1";
            this.destClearButton1.UseVisualStyleBackColor = false;
            // 
            // colorTreeView
            // 
            this.colorTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.colorTreeView, "colorTreeView");
            this.colorTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.colorTreeView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorTreeView.HideSelection = false;
            this.colorTreeView.ImageList = this.treeViewImageList;
            this.colorTreeView.ItemHeight = 32;
            this.colorTreeView.Name = "colorTreeView";
            this.colorTreeView.ShowLines = false;
            // 
            // treeViewImageList
            // 
            this.treeViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeViewImageList.ImageStream")));
            this.treeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeViewImageList.Images.SetKeyName(0, "fandeck_sm.png");
            this.treeViewImageList.Images.SetKeyName(1, "standards_library_icon_22x22.png");
            this.treeViewImageList.Images.SetKeyName(2, "color_book_icon_20x20.png");
            this.treeViewImageList.Images.SetKeyName(3, "colorItem_treeView.png");
            this.treeViewImageList.Images.SetKeyName(4, "book lock 16x16.png");
            this.treeViewImageList.Images.SetKeyName(5, "book special 32x32.png");
            // 
            // colorSearchPanel1
            // 
            this.colorSearchPanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.colorSearchPanel1, "colorSearchPanel1");
            this.colorSearchPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorSearchPanel1.Name = "colorSearchPanel1";
            // 
            // chromaPantoneButton
            // 
            this.chromaPantoneButton.BackColor = System.Drawing.Color.White;
            this.chromaPantoneButton.BorderColor = System.Drawing.Color.Silver;
            this.chromaPantoneButton.ButtonTitles = new string[] {
        "ChromaStandards",
        "PantoneLIVE"};
            this.chromaPantoneButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.chromaPantoneButton, "chromaPantoneButton");
            this.chromaPantoneButton.IsVertical = false;
            this.chromaPantoneButton.Name = "chromaPantoneButton";
            this.chromaPantoneButton.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.chromaPantoneButton.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.chromaPantoneButton.SelectedIndex = 0;
            // 
            // pantoneLiveTreePanel1
            // 
            this.pantoneLiveTreePanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pantoneLiveTreePanel1, "pantoneLiveTreePanel1");
            this.pantoneLiveTreePanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.pantoneLiveTreePanel1.Name = "pantoneLiveTreePanel1";
            this.pantoneLiveTreePanel1.SelectedNode = null;
            // 
            // exploreSearchTabBar
            // 
            this.exploreSearchTabBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.exploreSearchTabBar, "exploreSearchTabBar");
            this.exploreSearchTabBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.exploreSearchTabBar.IsVertical = false;
            this.exploreSearchTabBar.Name = "exploreSearchTabBar";
            this.exploreSearchTabBar.SelectedIndex = 0;
            this.exploreSearchTabBar.TabTitles = new string[] {
        global::telraLor.Strings.MasterLocalizationList.Explore,
        global::telraLor.Strings.MasterLocalizationList.Search};
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.saveButton.FlatAppearance.BorderSize = 0;
            this.saveButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.saveButton.Image = global::telraLor.Properties.Resources.save_icon_18x18;
            this.saveButton.Name = "saveButton";
            this.saveButton.TabStop = false;
            this.saveButton.UseVisualStyleBackColor = true;
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.backButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.backButton.Name = "backButton";
            this.backButton.TabStop = false;
            this.backButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cancelButton.Image = global::telraLor.Properties.Resources.reset_sm2;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabStop = false;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // saveAndRunButton
            // 
            resources.ApplyResources(this.saveAndRunButton, "saveAndRunButton");
            this.saveAndRunButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.saveAndRunButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveAndRunButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.saveAndRunButton.FlatAppearance.BorderSize = 0;
            this.saveAndRunButton.ForeColor = System.Drawing.Color.White;
            this.saveAndRunButton.Name = "saveAndRunButton";
            this.saveAndRunButton.TabStop = false;
            this.saveAndRunButton.UseVisualStyleBackColor = false;
            // 
            // stepLabel
            // 
            resources.ApplyResources(this.stepLabel, "stepLabel");
            this.stepLabel.ForeColor = System.Drawing.Color.DimGray;
            this.stepLabel.Name = "stepLabel";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.label11.Name = "label11";
            // 
            // wizardProgressIndicator1
            // 
            resources.ApplyResources(this.wizardProgressIndicator1, "wizardProgressIndicator1");
            this.wizardProgressIndicator1.BackColor = System.Drawing.Color.Transparent;
            this.wizardProgressIndicator1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.wizardProgressIndicator1.Name = "wizardProgressIndicator1";
            this.wizardProgressIndicator1.SelectedIndex = 0;
            this.wizardProgressIndicator1.Titles = new string[] {
        "Job Info",
        "Colors"};
            // 
            // pantoneLiveBorder
            // 
            resources.ApplyResources(this.pantoneLiveBorder, "pantoneLiveBorder");
            this.pantoneLiveBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.pantoneLiveBorder.Controls.Add(this.pantoneLiveTreePanel1);
            this.pantoneLiveBorder.Name = "pantoneLiveBorder";
            // 
            // standardsBorder
            // 
            resources.ApplyResources(this.standardsBorder, "standardsBorder");
            this.standardsBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.standardsBorder.Controls.Add(this.exploreSearchTabBar);
            this.standardsBorder.Controls.Add(this.colorTreeView);
            this.standardsBorder.Controls.Add(this.colorSearchPanel1);
            this.standardsBorder.Name = "standardsBorder";
            // 
            // destBorder
            // 
            resources.ApplyResources(this.destBorder, "destBorder");
            this.destBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.destBorder.Controls.Add(this.destContainer);
            this.destBorder.Name = "destBorder";
            // 
            // SpotQAColorsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.destBorder);
            this.Controls.Add(this.stepLabel);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.wizardProgressIndicator1);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveAndRunButton);
            this.Controls.Add(this.chromaPantoneButton);
            this.Controls.Add(this.standardsBorder);
            this.Controls.Add(this.pantoneLiveBorder);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "SpotQAColorsPanel";
            this.destContainer.ResumeLayout(false);
            this.destContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dETolDial1)).EndInit();
            this.destPanel1.ResumeLayout(false);
            this.pantoneLiveBorder.ResumeLayout(false);
            this.standardsBorder.ResumeLayout(false);
            this.destBorder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel destContainer;
        private System.Windows.Forms.Label dETolLabel;
        private System.Windows.Forms.NumericUpDown dETolDial1;
        private telraLor.BorderPanel destPanel1;
        private System.Windows.Forms.Label destName1;
        private System.Windows.Forms.Label destSwatch1;
        private System.Windows.Forms.Button destCopyButton1;
        private System.Windows.Forms.Label destLabel1;
        private System.Windows.Forms.Button destClearButton1;
        private System.Windows.Forms.TreeView colorTreeView;
        private ColorSearchPanel colorSearchPanel1;
        private System.Windows.Forms.Label dETolLock1;
        private RadioButtonBar chromaPantoneButton;
        private PantoneLiveTreePanel pantoneLiveTreePanel1;
        private Zalterix.CommonControls.TabBar exploreSearchTabBar;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button saveAndRunButton;
        private System.Windows.Forms.Label stepLabel;
        private System.Windows.Forms.Label label11;
        private Zalterix.CommonControls.WizardProgressIndicator wizardProgressIndicator1;
        private System.Windows.Forms.Panel pantoneLiveBorder;
        private System.Windows.Forms.Panel standardsBorder;
        private System.Windows.Forms.Panel destBorder;
        private System.Windows.Forms.ImageList treeViewImageList;
    }
}
