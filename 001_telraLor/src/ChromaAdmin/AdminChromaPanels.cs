using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor.ChromaAdmin
{
    /// <summary>
    /// Admin tab of the Lite and Ink editions, which keep preferences and tolerances together:
    /// both are shown, Edit changes the preferences and the tolerances button opens the
    /// tolerances dialog.
    /// </summary>
    public class AdminLiteGlobalPrefsPanel : AdminSettingsPanel
    {
        private readonly PropertyGrid prefsGrid;
        private readonly PropertyGrid tolerancesGrid;
        private readonly Button editTolerancesButton;
        private GlobalPreference m_prefs;
        private GlobalTolerance m_tolerances;

        public AdminLiteGlobalPrefsPanel()
        {
            prefsGrid = addGrid(MasterLocalizationList.AdminGlobalPrefs);
            tolerancesGrid = addGrid(MasterLocalizationList.AdminTolerances);
            editTolerancesButton = new Button { Text = StringConstants.Edit + " (" + MasterLocalizationList.AdminTolerances + ")", AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            editTolerancesButton.Click += (s, e) => { if (editTolerances(m_tolerances)) reloadFromDatabase(); };
            editButton.Parent.Controls.Add(editTolerancesButton);
        }

        public void LoadFromGlobalPrefsAndTols(GlobalPreference prefs, GlobalTolerance tolerances)
        {
            User user = ChromaDatabase.GlobalChromaDatabase.User;
            m_canEdit = UserUtils.CanEditAdminGlobalPrefs(user);
            m_prefs = prefs;
            m_tolerances = tolerances;
            show(prefsGrid, prefs);
            show(tolerancesGrid, tolerances);
            updateControls();
            editTolerancesButton.Enabled = UserUtils.CanEditAdminTolerances(user) && tolerances != null;
        }

        protected override void reloadFromDatabase()
        {
            LoadFromGlobalPrefsAndTols(ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, true),
                                       ChromaDatabase.GlobalChromaDatabase.GetTolerance(false, true));
        }

        protected override bool edit()
        {
            return editAndStore(m_prefs, MasterLocalizationList.AdminGlobalPrefs,
                                () => ChromaDatabase.GlobalChromaDatabase.UpdateGlobalPreference(m_prefs));
        }
    }

    /// <summary>
    /// Admin tab of the SmartInk options: the ink cup sizes (listed, added, edited, deleted) and
    /// the weight unit that standards are entered in.
    /// </summary>
    public class AdminSmartInkPanel : AdminListPanel
    {
        private readonly ComboBox weightUnitsComboBox;
        private bool m_loading;

        public AdminSmartInkPanel() : base("Volume", "Units")
        {
            weightUnitsComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            weightUnitsComboBox.Items.AddRange(new object[] { InkCupSize.WeightUnits_g, InkCupSize.WeightUnits_Kg, InkCupSize.WeightUnits_Oz, InkCupSize.WeightUnits_Lbs });
            weightUnitsComboBox.SelectedIndexChanged += weightUnitsComboBox_SelectedIndexChanged;
            var buttons = (FlowLayoutPanel)buttonBar.Controls[0];
            buttons.Controls.Add(new Label { Text = "Weight units", AutoSize = true, Padding = new Padding(12, 6, 0, 0) });
            buttons.Controls.Add(weightUnitsComboBox);
        }

        public bool LoadFromDatabase(ChromaDatabase dbase)
        {
            m_canEdit = UserUtils.CanEditAdminSmartInkOptions(dbase.User);
            InkCupSize[] cupSizes = dbase.SelectSmartInkCupSizes();
            loadRows(cupSizes == null ? null : cupSizes.OrderBy(c => c.VolumeMilliliters), c => new object[] { c.Volume, c.Units });

            m_loading = true;
            string units = dbase.SelectSmartInkStandardWeightUnits(true);
            // A fresh database has no unit yet: nothing is selected.
            weightUnitsComboBox.SelectedItem = units != null && weightUnitsComboBox.Items.Contains(units) ? units : null;
            weightUnitsComboBox.Enabled = m_canEdit;
            m_loading = false;
            return cupSizes != null;
        }

        protected override void reloadFromDatabase()
        {
            LoadFromDatabase(ChromaDatabase.GlobalChromaDatabase);
        }

        protected override bool addItem()
        {
            InkCupSize cupSize = new InkCupSize { Units = InkCupSize.VolumeUnits_mL };
            if (new AdminObjectDlg(cupSize, MasterLocalizationList.AdminSmartInkOptions).ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            // The server returns the new cup size's id, or -1 when it could not add it.
            return store(() => ChromaDatabase.GlobalChromaDatabase.AddSmartInkCupSize(cupSize) != -1);
        }

        protected override bool editItem(object item)
        {
            InkCupSize cupSize = (InkCupSize)item;
            if (new AdminObjectDlg(cupSize, MasterLocalizationList.AdminSmartInkOptions).ShowDialog(TopLevelControl) != DialogResult.OK)
            {
                reloadFromDatabase();
                return false;
            }
            return store(() => ChromaDatabase.GlobalChromaDatabase.UpdateSmartInkCupSize(cupSize));
        }

        protected override bool deleteItem(object item)
        {
            return ChromaDatabase.GlobalChromaDatabase.DeleteSmartInkCupSize((InkCupSize)item);
        }

        private void weightUnitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_loading || !(weightUnitsComboBox.SelectedItem is string units))
                return;
            store(() => ChromaDatabase.GlobalChromaDatabase.UpdateSmartInkStandardWeightUnits(units));
        }
    }
}
