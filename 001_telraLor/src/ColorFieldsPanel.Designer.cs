namespace telraLor
{
  partial class ColorFieldsPanel
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorFieldsPanel));
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.addSetButton = new System.Windows.Forms.Button();
      this.deleteButton1 = new System.Windows.Forms.Button();
      this.lockButton = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.buttonBar = new System.Windows.Forms.Panel();
      this.scrollPanel = new System.Windows.Forms.Panel();
      this.colorFieldsSetPanel1 = new telraLor.ColorFieldsSetPanel();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.buttonBar.SuspendLayout();
      this.scrollPanel.SuspendLayout();
      this.SuspendLayout();
      //
      // addSetButton
      //
      resources.ApplyResources(this.addSetButton, "addSetButton");
      this.addSetButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.addSetButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.addSetButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
      this.addSetButton.FlatAppearance.BorderSize = 0;
      this.addSetButton.Image = global::telraLor.Properties.Resources.lucide_plus;
      this.addSetButton.Name = "addSetButton";
      this.addSetButton.TabStop = false;
      this.toolTip1.SetToolTip(this.addSetButton, global::telraLor.Strings.MasterLocalizationList.NewTagSet);
      this.addSetButton.UseVisualStyleBackColor = false;
      this.addSetButton.Click += new System.EventHandler(this.addSetButton_Click);
      //
      // deleteButton1
      //
      resources.ApplyResources(this.deleteButton1, "deleteButton1");
      this.deleteButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.deleteButton1.Cursor = System.Windows.Forms.Cursors.Hand;
      this.deleteButton1.FlatAppearance.BorderColor = System.Drawing.Color.White;
      this.deleteButton1.FlatAppearance.BorderSize = 0;
      this.deleteButton1.ForeColor = System.Drawing.Color.White;
      this.deleteButton1.Image = global::telraLor.Properties.Resources.lucide_trash;
      this.deleteButton1.Name = "deleteButton1";
      this.deleteButton1.TabStop = false;
      this.toolTip1.SetToolTip(this.deleteButton1, resources.GetString("deleteButton1.ToolTip"));
      this.deleteButton1.UseVisualStyleBackColor = false;
      //
      // lockButton
      //
      resources.ApplyResources(this.lockButton, "lockButton");
      this.lockButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.lockButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.lockButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
      this.lockButton.FlatAppearance.BorderSize = 0;
      this.lockButton.Image = global::telraLor.Properties.Resources.lucide_lock;
      this.lockButton.Name = "lockButton";
      this.lockButton.TabStop = false;
      this.toolTip1.SetToolTip(this.lockButton, global::telraLor.Strings.MasterLocalizationList.NewTagSet);
      this.lockButton.UseVisualStyleBackColor = false;
      //
      // label1
      //
      resources.ApplyResources(this.label1, "label1");
      this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
      this.label1.Name = "label1";
      this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
      //
      // buttonBar
      //
      resources.ApplyResources(this.buttonBar, "buttonBar");
      this.buttonBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.buttonBar.Controls.Add(this.lockButton);
      this.buttonBar.Controls.Add(this.addSetButton);
      this.buttonBar.Name = "buttonBar";
      this.toolTip1.SetToolTip(this.buttonBar, resources.GetString("buttonBar.ToolTip"));
      //
      // scrollPanel
      //
      resources.ApplyResources(this.scrollPanel, "scrollPanel");
      this.scrollPanel.Controls.Add(this.deleteButton1);
      this.scrollPanel.Controls.Add(this.colorFieldsSetPanel1);
      this.scrollPanel.Controls.Add(this.label1);
      this.scrollPanel.Name = "scrollPanel";
      this.toolTip1.SetToolTip(this.scrollPanel, resources.GetString("scrollPanel.ToolTip"));
      //
      // colorFieldsSetPanel1
      //
      resources.ApplyResources(this.colorFieldsSetPanel1, "colorFieldsSetPanel1");
      this.colorFieldsSetPanel1.BackColor = System.Drawing.Color.White;
      this.colorFieldsSetPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
      this.colorFieldsSetPanel1.Name = "colorFieldsSetPanel1";
      this.toolTip1.SetToolTip(this.colorFieldsSetPanel1, resources.GetString("colorFieldsSetPanel1.ToolTip"));
      //
      // imageList1
      //
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "color_book_icon_20x20.png");
      this.imageList1.Images.SetKeyName(1, "empty.png");
      //
      // ColorFieldsPanel
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.scrollPanel);
      this.Controls.Add(this.buttonBar);
      this.Cursor = System.Windows.Forms.Cursors.Default;
      this.Name = "ColorFieldsPanel";
      this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.buttonBar.ResumeLayout(false);
      this.scrollPanel.ResumeLayout(false);
      this.scrollPanel.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.Button addSetButton;
    private ColorFieldsSetPanel colorFieldsSetPanel1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button deleteButton1;
    private System.Windows.Forms.Button lockButton;
    private System.Windows.Forms.Panel buttonBar;
    private System.Windows.Forms.Panel scrollPanel;
  }
}
