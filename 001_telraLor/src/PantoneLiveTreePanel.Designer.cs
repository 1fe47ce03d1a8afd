namespace telraLor
{
    partial class PantoneLiveTreePanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PantoneLiveTreePanel));
            this.colorTreeView = new System.Windows.Forms.TreeView();
            this.treeViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // colorTreeView
            // 
            this.colorTreeView.AllowDrop = true;
            this.colorTreeView.BackColor = System.Drawing.Color.White;
            this.colorTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.colorTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.colorTreeView.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.colorTreeView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.colorTreeView.ImageIndex = 0;
            this.colorTreeView.ImageList = this.treeViewImageList;
            this.colorTreeView.ItemHeight = 32;
            this.colorTreeView.Location = new System.Drawing.Point(0, 0);
            this.colorTreeView.Margin = new System.Windows.Forms.Padding(0);
            this.colorTreeView.Name = "colorTreeView";
            this.colorTreeView.SelectedImageIndex = 0;
            this.colorTreeView.ShowLines = false;
            this.colorTreeView.ShowRootLines = false;
            this.colorTreeView.Size = new System.Drawing.Size(255, 369);
            this.colorTreeView.TabIndex = 1;
            // 
            // treeViewImageList
            // 
            this.treeViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeViewImageList.ImageStream")));
            this.treeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeViewImageList.Images.SetKeyName(0, "PL_demo_48.png");
            this.treeViewImageList.Images.SetKeyName(1, "standards_library_icon_22x22.png");
            this.treeViewImageList.Images.SetKeyName(2, "color_book_icon_20x20.png");
            this.treeViewImageList.Images.SetKeyName(3, "colorItem_treeView.png");
            // 
            // PantoneLiveTreePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.colorTreeView);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "PantoneLiveTreePanel";
            this.Size = new System.Drawing.Size(255, 369);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView colorTreeView;
        private System.Windows.Forms.ImageList treeViewImageList;
    }
}
