using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
	/// <summary>
	/// Dialog box of the color fields panel
	/// </summary>
	public partial class ColorFieldsDlg : Form
	{
		#region public members

		/// <summary>
		/// This and the other Allow properties only forward to the panel.
		/// </summary>
		public bool AllowAdd
		{
			get
			{
				return colorFieldsPanel1.AllowAdd;
			}
			set
			{
				colorFieldsPanel1.AllowAdd = value;
			}
		}

		public bool AllowEdit
		{
			get
			{
				return colorFieldsPanel1.AllowEdit;
			}
			set
			{
				colorFieldsPanel1.AllowEdit = value;
			}
		}

		public bool AllowDelete
		{
			get
			{
				return colorFieldsPanel1.AllowDelete;
			}
			set
			{
				colorFieldsPanel1.AllowDelete = value;
			}
		}

		public ColorFieldSet[] FieldSets
		{
			get
			{
				return colorFieldsPanel1.FieldSets;
			}
			set
			{
				// Assigning replaces the panel's field sets through LoadFields. Reading returns
				// the panel's own FieldSets, so the dialog keeps no copy of its own.
				colorFieldsPanel1.LoadFields(null, value, null, null, false);
			}
		}

		#endregion

		public ColorFieldsDlg()
		{
			InitializeComponent();
			// This runs after InitializeComponent, so it overrides the designer's
			// AllowEmptyFieldSets value of true.
			colorFieldsPanel1.AllowEmptyFieldSets = false;
		}

		/// <summary>
		/// loading the fields is done here because loading it in the designer doesn't seem to
		/// survive serialization and the save game close process.
		/// </summary>
		/// <param name="dbase"></param>
		public void LoadFromAdmin(ChromaDatabase dbase)
		{
			colorFieldsPanel1.LoadFromAdmin(dbase);
		}
	}
}
