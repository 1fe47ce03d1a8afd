using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor.ChromaAdmin
{
    /// <summary>
    /// Admin tab of the colour tags (custom colour fields): lists them with their values and
    /// default, and adds, edits and deletes them with the field dialog.
    /// </summary>
    public class AdminColorFieldPanel : AdminListPanel
    {
        public AdminColorFieldPanel() : base("Name", "Values", "Default")
        {
        }

        public void LoadFromFields(FieldType[] fields)
        {
            m_canEdit = UserUtils.CanEditAdminColorTags(ChromaDatabase.GlobalChromaDatabase.User);
            loadRows(fields, f => new object[] { f.Name, f.Values == null ? string.Empty : string.Join(", ", f.Values), f.Default });
        }

        protected override void reloadFromDatabase()
        {
            LoadFromFields(ChromaDatabase.GlobalChromaDatabase.GetCustomColorFields(true));
        }

        protected override bool addItem()
        {
            AdminJobInfoDlg dlg = new AdminJobInfoDlg();
            dlg.Text = Strings.MasterLocalizationList.AdminColorTags;
            dlg.JobField = new FieldType { JobFieldType = JobFieldType.COLORSTANDARD_FIELD, Editable = true, Position = gridView.RowCount };
            dlg.HideColorDriveCheckBox();
            dlg.ExistingNames = ListedNames;
            if (dlg.ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            // The server returns the new field's id, or -1 when it could not add it.
            return store(() => ChromaDatabase.GlobalChromaDatabase.AddCustomColorField(dlg.JobField) != -1);
        }

        protected override bool editItem(object item)
        {
            FieldType field = (FieldType)item;
            AdminJobInfoDlg dlg = new AdminJobInfoDlg();
            dlg.Text = Strings.MasterLocalizationList.AdminColorTags;
            dlg.JobField = field;
            dlg.HideColorDriveCheckBox();
            dlg.ExistingNames = ListedNames.Where(n => n != field.Name).ToList();
            if (dlg.ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.UpdateCustomColorField(dlg.JobField));
        }

        protected override bool deleteItem(object item)
        {
            return ChromaDatabase.GlobalChromaDatabase.DeleteCustomColorField(((FieldType)item).Id);
        }
    }
}
