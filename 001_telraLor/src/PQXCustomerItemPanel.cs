/*
 * Provides a white WinForms panel for entering one customer item: an ID and its ID type, company
 * name, location, parent company, contact, brand, product and description. Callers read each value
 * through read-only properties and can set a number shown in the header. HasChanges tells them
 * whether anything was typed or picked, and CheckRequiredFields lists which of the four
 * red-starred fields are still blank.
 */
using System.Drawing;
using System.Windows.Forms;
using SelmeRia;

namespace telraLor
	{
	public class PQXCustomerItemPanel : UserControl
		{
		private ComboBox cicIdDisplayName;
		private Label cicIdDisplayName_star;
		private Label cicId_star;
		private Label cicLocation_star;
		private Label cicCompanyName_star;
		private Label cicIdDisplayName_label;
		private Label cicId_label;
		private TextBox cicId;
		private Label cicLocation_label;
		private TextBox cicLocation;
		private Label cicCompanyName_label;
		private TextBox cicCompanyName;
		private Label cicParentCompany_label;
		private TextBox cicParentCompany;
		private Label cicItemDescription_label;
		private TextBox cicItemDescription;
		private Label cicProduct_label;
		private TextBox cicProduct;
		private Label cicBrand_label;
		private TextBox cicBrand;
		private Label cicContact_label;
		private TextBox cicContact;
		private Label customerItemLabel;
		/// <summary>
		/// Holds the header text as it came from resources, so each Number set builds from it.
		/// </summary>
		private string m_title = string.Empty;

		public int Number
			{
			// The number is appended to the stored title, not the current header, so setting it
			// twice does not stack numbers: a title "Item" set to 3 gives "Item 3".
			set
				{
				this.customerItemLabel.Text = string.Format("{0:S} {1:D}", this.m_title, value);
				}
			}

		public string ID
			{
			get
				{
				return this.cicId.Text;
				}
			}

		public string IDDisplayName
			{
			get
				{
				// The combo is a drop-down list, so with no selection the text is reported as
				// empty.
				if (this.cicIdDisplayName.SelectedIndex == -1)
					return string.Empty;

				return this.cicIdDisplayName.Text;
				}
			}

		public string CustomerParentCompany
			{
			get
				{
				return this.cicParentCompany.Text;
				}
			}

		public string CustomerCompanyName
			{
			get
				{
				return this.cicCompanyName.Text;
				}
			}

		public string CustomerLocation
			{
			get
				{
				return this.cicLocation.Text;
				}
			}

		public string CustomerContact
			{
			get
				{
				return this.cicContact.Text;
				}
			}

		public string Brand
			{
			get
				{
				return this.cicBrand.Text;
				}
			}

		public string Product
			{
			get
				{
				return this.cicProduct.Text;
				}
			}

		public string ItemDescription
			{
			get
				{
				return this.cicItemDescription.Text;
				}
			}

		public PQXCustomerItemPanel()
			{
			this.InitializeComponent();
			// Must follow InitializeComponent, which creates the header label and loads its text.
			this.m_title = this.customerItemLabel.Text;

			// Clear drops any designer-supplied items before adding the four enum names in a fixed
			// order.
			this.cicIdDisplayName.Items.Clear();
			this.cicIdDisplayName.Items.Add(CustomerItemIdType.SKU.ToString());
			this.cicIdDisplayName.Items.Add(CustomerItemIdType.other.ToString());
			this.cicIdDisplayName.Items.Add(CustomerItemIdType.UPC.ToString());
			this.cicIdDisplayName.Items.Add(CustomerItemIdType.artCode.ToString());
			}

		/// <summary>
		/// True as soon as any of the nine values is non-empty; a value of only spaces counts as a
		/// change here, though CheckRequiredFields treats it as blank.
		/// </summary>
		public bool HasChanges
			{
			get
				{
				if (!string.IsNullOrEmpty(this.ID))
					return true;

				if (!string.IsNullOrEmpty(this.IDDisplayName))
					return true;

				if (!string.IsNullOrEmpty(this.CustomerParentCompany))
					return true;

				if (!string.IsNullOrEmpty(this.CustomerCompanyName))
					return true;

				if (!string.IsNullOrEmpty(this.CustomerLocation))
					return true;

				if (!string.IsNullOrEmpty(this.CustomerContact))
					return true;

				if (!string.IsNullOrEmpty(this.Brand))
					return true;

				if (!string.IsNullOrEmpty(this.Product))
					return true;

				if (!string.IsNullOrEmpty(this.ItemDescription))
					return true;

				return false;
				}
			}

		public string CheckRequiredFields()
			{
			// Builds one line per blank required field, each prefixed with the header text,
			// including any number. An empty result means all four are filled.
			string s = string.Empty;

			if (string.IsNullOrWhiteSpace(this.cicId.Text))
				{
				s += string.Format("{0:S} {1:S}\n", this.customerItemLabel.Text, this.cicId_label.Text);
				}

			// This reads the combo's Text, not IDDisplayName.
			if (string.IsNullOrWhiteSpace(this.cicIdDisplayName.Text))
				{
				s += string.Format("{0:S} {1:S}\n", this.customerItemLabel.Text, this.cicIdDisplayName_label.Text);
				}

			if (string.IsNullOrWhiteSpace(this.cicCompanyName.Text))
				{
				s += string.Format("{0:S} {1:S}\n", this.customerItemLabel.Text, this.cicCompanyName_label.Text);
				}

			if (string.IsNullOrWhiteSpace(this.cicLocation.Text))
				{
				s += string.Format("{0:S} {1:S}\n", this.customerItemLabel.Text, this.cicLocation_label.Text);
				}

			return s;
			}

		#region PQX Settings Stuff

		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
			{
			// Designer components are released only on an explicit dispose, before the base
			// control releases its own resources.
			if (disposing && (this.components != null))
				{
				this.components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PQXCustomerItemPanel));
			this.cicIdDisplayName = new System.Windows.Forms.ComboBox();
			this.cicItemDescription_label = new System.Windows.Forms.Label();
			this.cicItemDescription = new System.Windows.Forms.TextBox();
			this.cicProduct_label = new System.Windows.Forms.Label();
			this.cicProduct = new System.Windows.Forms.TextBox();
			this.cicBrand_label = new System.Windows.Forms.Label();
			this.cicBrand = new System.Windows.Forms.TextBox();
			this.cicContact_label = new System.Windows.Forms.Label();
			this.cicContact = new System.Windows.Forms.TextBox();
			this.cicLocation_star = new System.Windows.Forms.Label();
			this.cicCompanyName_star = new System.Windows.Forms.Label();
			this.cicIdDisplayName_star = new System.Windows.Forms.Label();
			this.cicId_star = new System.Windows.Forms.Label();
			this.cicLocation_label = new System.Windows.Forms.Label();
			this.cicLocation = new System.Windows.Forms.TextBox();
			this.cicCompanyName_label = new System.Windows.Forms.Label();
			this.cicCompanyName = new System.Windows.Forms.TextBox();
			this.cicParentCompany_label = new System.Windows.Forms.Label();
			this.cicParentCompany = new System.Windows.Forms.TextBox();
			this.cicIdDisplayName_label = new System.Windows.Forms.Label();
			this.cicId_label = new System.Windows.Forms.Label();
			this.cicId = new System.Windows.Forms.TextBox();
			this.customerItemLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cicIdDisplayName
			// 
			resources.ApplyResources(this.cicIdDisplayName, "cicIdDisplayName");
			this.cicIdDisplayName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cicIdDisplayName.FormattingEnabled = true;
			this.cicIdDisplayName.Name = "cicIdDisplayName";
			// 
			// cicItemDescription_label
			// 
			resources.ApplyResources(this.cicItemDescription_label, "cicItemDescription_label");
			this.cicItemDescription_label.Name = "cicItemDescription_label";
			this.cicItemDescription_label.Text = this.cicItemDescription_label.Text;
			// 
			// cicItemDescription
			// 
			resources.ApplyResources(this.cicItemDescription, "cicItemDescription");
			this.cicItemDescription.Name = "cicItemDescription";
			// 
			// cicProduct_label
			// 
			resources.ApplyResources(this.cicProduct_label, "cicProduct_label");
			this.cicProduct_label.Name = "cicProduct_label";
			this.cicProduct_label.Text = this.cicProduct_label.Text;
			// 
			// cicProduct
			// 
			resources.ApplyResources(this.cicProduct, "cicProduct");
			this.cicProduct.Name = "cicProduct";
			// 
			// cicBrand_label
			// 
			resources.ApplyResources(this.cicBrand_label, "cicBrand_label");
			this.cicBrand_label.Name = "cicBrand_label";
			this.cicBrand_label.Text = this.cicBrand_label.Text;
			// 
			// cicBrand
			// 
			resources.ApplyResources(this.cicBrand, "cicBrand");
			this.cicBrand.Name = "cicBrand";
			// 
			// cicContact_label
			// 
			resources.ApplyResources(this.cicContact_label, "cicContact_label");
			this.cicContact_label.Name = "cicContact_label";
			this.cicContact_label.Text = this.cicContact_label.Text;
			// 
			// cicContact
			// 
			resources.ApplyResources(this.cicContact, "cicContact");
			this.cicContact.Name = "cicContact";
			// 
			// cicLocation_star
			// 
			resources.ApplyResources(this.cicLocation_star, "cicLocation_star");
			this.cicLocation_star.ForeColor = System.Drawing.Color.Red;
			this.cicLocation_star.Name = "cicLocation_star";
			// 
			// cicCompanyName_star
			// 
			resources.ApplyResources(this.cicCompanyName_star, "cicCompanyName_star");
			this.cicCompanyName_star.ForeColor = System.Drawing.Color.Red;
			this.cicCompanyName_star.Name = "cicCompanyName_star";
			// 
			// cicIdDisplayName_star
			// 
			resources.ApplyResources(this.cicIdDisplayName_star, "cicIdDisplayName_star");
			this.cicIdDisplayName_star.ForeColor = System.Drawing.Color.Red;
			this.cicIdDisplayName_star.Name = "cicIdDisplayName_star";
			// 
			// cicId_star
			// 
			resources.ApplyResources(this.cicId_star, "cicId_star");
			this.cicId_star.ForeColor = System.Drawing.Color.Red;
			this.cicId_star.Name = "cicId_star";
			// 
			// cicLocation_label
			// 
			resources.ApplyResources(this.cicLocation_label, "cicLocation_label");
			this.cicLocation_label.Name = "cicLocation_label";
			this.cicLocation_label.Text = this.cicLocation_label.Text;
			// 
			// cicLocation
			// 
			resources.ApplyResources(this.cicLocation, "cicLocation");
			this.cicLocation.Name = "cicLocation";
			// 
			// cicCompanyName_label
			// 
			resources.ApplyResources(this.cicCompanyName_label, "cicCompanyName_label");
			this.cicCompanyName_label.Name = "cicCompanyName_label";
			this.cicCompanyName_label.Text = this.cicCompanyName_label.Text;
			// 
			// cicCompanyName
			// 
			resources.ApplyResources(this.cicCompanyName, "cicCompanyName");
			this.cicCompanyName.Name = "cicCompanyName";
			// 
			// cicParentCompany_label
			// 
			resources.ApplyResources(this.cicParentCompany_label, "cicParentCompany_label");
			this.cicParentCompany_label.Name = "cicParentCompany_label";
			this.cicParentCompany_label.Text = this.cicParentCompany_label.Text;
			// 
			// cicParentCompany
			// 
			resources.ApplyResources(this.cicParentCompany, "cicParentCompany");
			this.cicParentCompany.Name = "cicParentCompany";
			// 
			// cicIdDisplayName_label
			// 
			resources.ApplyResources(this.cicIdDisplayName_label, "cicIdDisplayName_label");
			this.cicIdDisplayName_label.Name = "cicIdDisplayName_label";
			// 
			// cicId_label
			// 
			resources.ApplyResources(this.cicId_label, "cicId_label");
			this.cicId_label.Name = "cicId_label";
			this.cicId_label.Text = this.cicId_label.Text;
			// 
			// cicId
			// 
			resources.ApplyResources(this.cicId, "cicId");
			this.cicId.Name = "cicId";
			// 
			// customerItemLabel
			// 
			resources.ApplyResources(this.customerItemLabel, "customerItemLabel");
			this.customerItemLabel.BackColor = System.Drawing.Color.White;
			this.customerItemLabel.Name = "customerItemLabel";
			this.customerItemLabel.Text = this.customerItemLabel.Text;
			// 
			// PQXCustomerItemPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.customerItemLabel);
			this.Controls.Add(this.cicIdDisplayName);
			this.Controls.Add(this.cicItemDescription_label);
			this.Controls.Add(this.cicItemDescription);
			this.Controls.Add(this.cicProduct_label);
			this.Controls.Add(this.cicProduct);
			this.Controls.Add(this.cicBrand_label);
			this.Controls.Add(this.cicBrand);
			this.Controls.Add(this.cicContact_label);
			this.Controls.Add(this.cicContact);
			this.Controls.Add(this.cicLocation_star);
			this.Controls.Add(this.cicCompanyName_star);
			this.Controls.Add(this.cicIdDisplayName_star);
			this.Controls.Add(this.cicId_star);
			this.Controls.Add(this.cicLocation_label);
			this.Controls.Add(this.cicLocation);
			this.Controls.Add(this.cicCompanyName_label);
			this.Controls.Add(this.cicCompanyName);
			this.Controls.Add(this.cicParentCompany_label);
			this.Controls.Add(this.cicParentCompany);
			this.Controls.Add(this.cicIdDisplayName_label);
			this.Controls.Add(this.cicId_label);
			this.Controls.Add(this.cicId);
			this.Name = "PQXCustomerItemPanel";
			this.ResumeLayout(false);
			this.PerformLayout();
			}
		#endregion
		#endregion
		}
	}
