using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Admin tab of the custom job fields: lists them in their order with their values and
    /// default, and adds, edits and deletes them with the field dialog.
    /// </summary>
    public class AdminJobInfoPanel : AdminListPanel
    {
        public AdminJobInfoPanel() : base("Name", "Values", "Default")
        {
        }

        public void LoadFromFields(FieldType[] fields)
        {
            m_canEdit = UserUtils.CanEditAdminJobFields(ChromaDatabase.GlobalChromaDatabase.User);
            loadRows(fields, f => new object[] { f.Name, f.Values == null ? string.Empty : string.Join(", ", f.Values), f.Default });
        }

        protected override void reloadFromDatabase()
        {
            LoadFromFields(ChromaDatabase.GlobalChromaDatabase.GetCustomJobFields(true));
        }

        protected override bool addItem()
        {
            AdminJobInfoDlg dlg = new AdminJobInfoDlg();
            dlg.Text = StringConstants.JobInfoField;
            dlg.JobField = new FieldType { JobFieldType = JobFieldType.CUSTOM, Editable = true, Position = gridView.RowCount };
            dlg.HideColorDriveCheckBox();
            dlg.ExistingNames = ListedNames;
            if (dlg.ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.AddCustomJobField(dlg.JobField));
        }

        protected override bool editItem(object item)
        {
            FieldType field = (FieldType)item;
            AdminJobInfoDlg dlg = new AdminJobInfoDlg();
            dlg.Text = StringConstants.JobInfoField;
            dlg.JobField = field;
            dlg.HideColorDriveCheckBox();
            dlg.ExistingNames = ListedNames.Where(n => n != field.Name).ToList();
            if (dlg.ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.UpdateCustomJobField(dlg.JobField));
        }

        protected override bool deleteItem(object item)
        {
            return ChromaDatabase.GlobalChromaDatabase.DeleteCustomJobField(((FieldType)item).Id);
        }
    }
}
