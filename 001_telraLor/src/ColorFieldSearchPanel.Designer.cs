using Zalterix.CommonControls;
namespace telraLor
{
	partial class ColorFieldSearchPanel
	{
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private SeperatorLine seperatorLine1;
		private System.Windows.Forms.Button addFieldButton;
		private System.Windows.Forms.ComboBox fieldNamesComboBox1;
		private System.Windows.Forms.Panel fieldPanel1;
		private System.Windows.Forms.Label equalsLabel1;
		private System.Windows.Forms.Button deleteFieldButton1;
		private AutoCompleteComboBox fieldValuesComboBox1;
		private System.Windows.Forms.ToolTip toolTip1;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorFieldSearchPanel));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.addFieldButton = new System.Windows.Forms.Button();
			this.fieldNamesComboBox1 = new System.Windows.Forms.ComboBox();
			this.fieldPanel1 = new System.Windows.Forms.Panel();
			this.fieldValuesComboBox1 = new AutoCompleteComboBox();
			this.equalsLabel1 = new System.Windows.Forms.Label();
			this.deleteFieldButton1 = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.fieldPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "expand.PNG");
			this.imageList1.Images.SetKeyName(1, "collapse.PNG");
			// 
			// addFieldButton
			// 
			this.addFieldButton.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.addFieldButton, "addFieldButton");
			this.addFieldButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.addFieldButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.addFieldButton.FlatAppearance.BorderSize = 0;
			this.addFieldButton.Image = global::telraLor.Properties.Resources.addJob;
			this.addFieldButton.Name = "addFieldButton";
			this.addFieldButton.TabStop = false;
			this.toolTip1.SetToolTip(this.addFieldButton, resources.GetString("addFieldButton.ToolTip"));
			this.addFieldButton.UseVisualStyleBackColor = false;
			this.addFieldButton.Click += new System.EventHandler(this.addFieldButton_Click);
			// 
			// fieldNamesComboBox1
			// 
			this.fieldNamesComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fieldNamesComboBox1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.fieldNamesComboBox1.FormattingEnabled = true;
			resources.ApplyResources(this.fieldNamesComboBox1, "fieldNamesComboBox1");
			this.fieldNamesComboBox1.Name = "fieldNamesComboBox1";
			this.fieldNamesComboBox1.Tag = "0";
			this.fieldNamesComboBox1.SelectedValueChanged += new System.EventHandler(this.FieldNamesComboBox_SelectedValueChanged);
			// 
			// fieldPanel1
			// 
			resources.ApplyResources(this.fieldPanel1, "fieldPanel1");
			this.fieldPanel1.Controls.Add(this.fieldValuesComboBox1);
			this.fieldPanel1.Controls.Add(this.equalsLabel1);
			this.fieldPanel1.Controls.Add(this.deleteFieldButton1);
			this.fieldPanel1.Controls.Add(this.fieldNamesComboBox1);
			this.fieldPanel1.Name = "fieldPanel1";
			// 
			// fieldValuesComboBox1
			// 
			resources.ApplyResources(this.fieldValuesComboBox1, "fieldValuesComboBox1");
			this.fieldValuesComboBox1.Editable = false;
			this.fieldValuesComboBox1.FilterRule = null;
			this.fieldValuesComboBox1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.fieldValuesComboBox1.FormattingEnabled = true;
			this.fieldValuesComboBox1.Name = "fieldValuesComboBox1";
			this.fieldValuesComboBox1.Outline = false;
			this.fieldValuesComboBox1.PropertySelector = null;
			this.fieldValuesComboBox1.SuggestListOrderRule = null;
			// 
			// equalsLabel1
			// 
			resources.ApplyResources(this.equalsLabel1, "equalsLabel1");
			this.equalsLabel1.Name = "equalsLabel1";
			// 
			// deleteFieldButton1
			// 
			resources.ApplyResources(this.deleteFieldButton1, "deleteFieldButton1");
			this.deleteFieldButton1.BackColor = System.Drawing.Color.White;
			this.deleteFieldButton1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.deleteFieldButton1.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.deleteFieldButton1.FlatAppearance.BorderSize = 0;
			this.deleteFieldButton1.Image = global::telraLor.Properties.Resources.delete_icon_18x18;
			this.deleteFieldButton1.Name = "deleteFieldButton1";
			this.deleteFieldButton1.Tag = "0";
			this.toolTip1.SetToolTip(this.deleteFieldButton1, resources.GetString("deleteFieldButton1.ToolTip"));
			this.deleteFieldButton1.UseVisualStyleBackColor = false;
			this.deleteFieldButton1.Click += new System.EventHandler(this.deleteFieldButton_Click);
			// 
			// ColorFieldSearchPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.fieldPanel1);
			this.Controls.Add(this.addFieldButton);
			this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
			this.Name = "ColorFieldSearchPanel";
			this.fieldPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
