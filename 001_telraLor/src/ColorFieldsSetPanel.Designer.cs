using Zalterix.CommonControls;
namespace telraLor
{
	partial class ColorFieldsSetPanel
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ColorFieldsSetPanel ) );
			this.infoLabel1 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
			this.icon1 = new System.Windows.Forms.Label();
			this.comboBox1 = new AutoCompleteComboBox();
			this.imageList1 = new System.Windows.Forms.ImageList( this.components );
			this.SuspendLayout();
			// 
			// infoLabel1
			// 
			this.infoLabel1.AutoEllipsis = true;
			resources.ApplyResources( this.infoLabel1, "infoLabel1" );
			this.infoLabel1.Name = "infoLabel1";
			// 
			// icon1
			// 
			this.icon1.AutoEllipsis = true;
			resources.ApplyResources( this.icon1, "icon1" );
			this.icon1.Image = global::telraLor.Properties.Resources.color_book_icon_20x20;
			this.icon1.Name = "icon1";
			// 
			// comboBox1
			// 
			this.comboBox1.BackColor = System.Drawing.Color.White;
			this.comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBox1.Editable = false;
			this.comboBox1.FilterRule = null;
			this.comboBox1.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 28 ) ) ) ), ( (int)( ( (byte)( 28 ) ) ) ), ( (int)( ( (byte)( 28 ) ) ) ) );
			this.comboBox1.FormattingEnabled = true;
			resources.ApplyResources( this.comboBox1, "comboBox1" );
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Outline = false;
			this.comboBox1.PropertySelector = null;
			this.comboBox1.SuggestListOrderRule = null;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList1.ImageStream" ) ) );
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName( 0, "book 16x16.png" );
			this.imageList1.Images.SetKeyName( 1, "empty.png" );
			// 
			// ColorFieldsSetPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources( this, "$this" );
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add( this.icon1 );
			this.Controls.Add( this.comboBox1 );
			this.Controls.Add( this.infoLabel1 );
			this.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 28 ) ) ) ), ( (int)( ( (byte)( 28 ) ) ) ), ( (int)( ( (byte)( 28 ) ) ) ) );
			this.Name = "ColorFieldsSetPanel";
			this.ResumeLayout( false );

		}

		#endregion

		private System.Windows.Forms.Label infoLabel1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label icon1;
		private AutoCompleteComboBox comboBox1;
	}
}
