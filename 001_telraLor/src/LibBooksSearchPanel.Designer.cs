using Zalterix.CommonControls;
namespace telraLor
{
    partial class LibBooksSearchPanel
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibBooksSearchPanel));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.libPanel1 = new System.Windows.Forms.Panel();
            this.bookNamesComboBox1 = new AutoCompleteComboBox();
            this.equalsLabel1 = new System.Windows.Forms.Label();
            this.deleteButton1 = new System.Windows.Forms.Button();
            this.libNamesComboBox1 = new System.Windows.Forms.ComboBox();
            this.addButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.libPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "expand.PNG");
            this.imageList1.Images.SetKeyName(1, "collapse.PNG");
            // 
            // libPanel1
            // 
            this.libPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.libPanel1.Controls.Add(this.bookNamesComboBox1);
            this.libPanel1.Controls.Add(this.equalsLabel1);
            this.libPanel1.Controls.Add(this.deleteButton1);
            this.libPanel1.Controls.Add(this.libNamesComboBox1);
            this.libPanel1.Location = new System.Drawing.Point(0, 0);
            this.libPanel1.Name = "libPanel1";
            this.libPanel1.Size = new System.Drawing.Size(294, 29);
            this.libPanel1.TabIndex = 18;
            this.libPanel1.Visible = false;
            // 
            // bookNamesComboBox1
            // 
            this.bookNamesComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bookNamesComboBox1.Editable = false;
            this.bookNamesComboBox1.FilterRule = null;
            this.bookNamesComboBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.bookNamesComboBox1.FormattingEnabled = true;
            this.bookNamesComboBox1.Location = new System.Drawing.Point(146, 3);
            this.bookNamesComboBox1.Name = "bookNamesComboBox1";
            this.bookNamesComboBox1.Outline = false;
            this.bookNamesComboBox1.PropertySelector = null;
            this.bookNamesComboBox1.Size = new System.Drawing.Size(114, 23);
            this.bookNamesComboBox1.SuggestListOrderRule = null;
            this.bookNamesComboBox1.TabIndex = 18;
            // 
            // equalsLabel1
            // 
            this.equalsLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.equalsLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.equalsLabel1.Location = new System.Drawing.Point(125, 3);
            this.equalsLabel1.Name = "equalsLabel1";
            this.equalsLabel1.Size = new System.Drawing.Size(15, 23);
            this.equalsLabel1.TabIndex = 16;
            this.equalsLabel1.Text = "=";
            // 
            // deleteButton1
            // 
            this.deleteButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton1.BackColor = System.Drawing.Color.White;
            this.deleteButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.deleteButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deleteButton1.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.deleteButton1.FlatAppearance.BorderSize = 0;
            this.deleteButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deleteButton1.Image = global::telraLor.Properties.Resources.delete_icon_18x18;
            this.deleteButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.deleteButton1.Location = new System.Drawing.Point(266, 2);
            this.deleteButton1.Name = "deleteButton1";
            this.deleteButton1.Size = new System.Drawing.Size(25, 25);
            this.deleteButton1.TabIndex = 17;
            this.deleteButton1.Tag = "0";
            this.toolTip1.SetToolTip(this.deleteButton1, "Delete");
            this.deleteButton1.UseVisualStyleBackColor = false;
            this.deleteButton1.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // libNamesComboBox1
            // 
            this.libNamesComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.libNamesComboBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.libNamesComboBox1.FormattingEnabled = true;
            this.libNamesComboBox1.Location = new System.Drawing.Point(3, 3);
            this.libNamesComboBox1.Name = "libNamesComboBox1";
            this.libNamesComboBox1.Size = new System.Drawing.Size(120, 23);
            this.libNamesComboBox1.TabIndex = 15;
            this.libNamesComboBox1.Tag = "1";
            // 
            // addButton
            // 
            this.addButton.BackColor = System.Drawing.Color.White;
            this.addButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.addButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.addButton.FlatAppearance.BorderSize = 0;
            this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addButton.Image = global::telraLor.Properties.Resources.addJob;
            this.addButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addButton.Location = new System.Drawing.Point(2, 31);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(25, 25);
            this.addButton.TabIndex = 17;
            this.addButton.TabStop = false;
            this.toolTip1.SetToolTip(this.addButton, "Add");
            this.addButton.UseVisualStyleBackColor = false;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // LibBooksSearchPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.libPanel1);
            this.Controls.Add(this.addButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "LibBooksSearchPanel";
            this.Size = new System.Drawing.Size(294, 239);
            this.libPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel libPanel1;
        private System.Windows.Forms.Label equalsLabel1;
        private System.Windows.Forms.Button deleteButton1;
        private System.Windows.Forms.ComboBox libNamesComboBox1;
        private System.Windows.Forms.Button addButton;
        private AutoCompleteComboBox bookNamesComboBox1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
