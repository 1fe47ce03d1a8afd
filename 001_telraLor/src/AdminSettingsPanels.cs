using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.Utility;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Admin tab of the score cards: lists them (patch, metric, best and worst values) and adds,
    /// edits and deletes them with the score card dialog.
    /// </summary>
    public class AdminScoreCardsPanel : AdminListPanel
    {
        public AdminScoreCardsPanel() : base("Patch", "Metric", "Best", "Worst")
        {
        }

        public void LoadFromScoreCards(ScoreCard[] scoreCards)
        {
            m_canEdit = UserUtils.CanEditAdminScoreCards(ChromaDatabase.GlobalChromaDatabase.User);
            loadRows(scoreCards, c => new object[]
            {
                // Solids named as the score card dialog names them: spot for the spot metrics,
                // process for any other (the process flag wins when both are set).
                ScoreCardView.PatchTypeToString((PatchType)c.PatchType, c.MetricType != (int)MetricType.METRIC_SPOT_DE && c.MetricType != (int)MetricType.METRIC_SPOT_DD, true),
                ScoreCardView.MetricTypeToString((MetricType)c.MetricType),
                c.BestMetricValue + " → " + c.BestScoreValue,
                c.WorstMetricValue + " → " + c.WorstScoreValue
            });
        }

        protected override void reloadFromDatabase()
        {
            LoadFromScoreCards(ChromaDatabase.GlobalChromaDatabase.GetScoreCards(true));
        }

        private ScoreCard[] listedCards(ScoreCard without)
        {
            return gridView.Rows.Cast<DataGridViewRow>().Select(r => r.Tag as ScoreCard).Where(c => c != null && c != without).ToArray();
        }

        protected override bool addItem()
        {
            AdminScoreCardDlg dlg = new AdminScoreCardDlg(listedCards(null));
            if (dlg.ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.AddScoreCard(dlg.ScoreCard));
        }

        protected override bool editItem(object item)
        {
            ScoreCard card = (ScoreCard)item;
            AdminScoreCardDlg dlg = new AdminScoreCardDlg(listedCards(card));
            dlg.ScoreCard = card;
            if (dlg.ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.UpdateScoreCard(dlg.ScoreCard));
        }

        protected override bool deleteItem(object item)
        {
            return ChromaDatabase.GlobalChromaDatabase.DeleteScoreCard(((ScoreCard)item).Id);
        }
    }

    /// <summary>
    /// Common layout of the Admin settings tabs: the settings shown in read-only property grids,
    /// and an Edit button (for users with edit rights) that opens the editor and stores the result.
    /// </summary>
    public abstract class AdminSettingsPanel : UserControl
    {
        protected readonly TableLayoutPanel gridsPanel;
        protected readonly Button editButton;
        protected readonly Label viewOnlyLabel;
        protected bool m_canEdit = true;

        protected AdminSettingsPanel()
        {
            gridsPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
            editButton = new Button { Text = StringConstants.Edit, AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            editButton.Click += (s, e) => { if (edit()) reloadFromDatabase(); };
            viewOnlyLabel = new Label { AutoSize = true, Dock = DockStyle.Right, ForeColor = Color.Gray, Text = StringConstants.ViewOnly, Visible = false };
            var buttonBar = new Panel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(4) };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            buttons.Controls.Add(editButton);
            buttonBar.Controls.Add(buttons);
            buttonBar.Controls.Add(viewOnlyLabel);
            Controls.Add(gridsPanel);
            Controls.Add(buttonBar);
            BackColor = Color.FromArgb(250, 250, 250);
        }

        /// <summary>
        /// Adds a read-only grid showing the object's properties, under a title.
        /// </summary>
        protected PropertyGrid addGrid(string title)
        {
            gridsPanel.Controls.Add(new Label { Text = title, AutoSize = true, Font = new Font("Segoe UI Semibold", 9) });
            var grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false, Enabled = true };
            gridsPanel.Controls.Add(grid);
            gridsPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            gridsPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            return grid;
        }

        /// <summary>
        /// Shows the object read-only: it is changed only through edit().
        /// </summary>
        protected static void show(PropertyGrid grid, object obj)
        {
            grid.SelectedObject = obj == null ? null : new ReadOnlyView(obj);
        }

        protected void updateControls()
        {
            editButton.Enabled = m_canEdit;
            viewOnlyLabel.Visible = !m_canEdit;
        }

        protected abstract bool edit();
        protected abstract void reloadFromDatabase();

        /// <summary>
        /// Edits the object in a property grid dialog and stores it when OK is pressed.
        /// </summary>
        protected bool editAndStore(object obj, string title, Func<bool> storeCall)
        {
            if (obj == null)
                return false;
            if (new AdminObjectDlg(obj, title).ShowDialog(TopLevelControl) != DialogResult.OK)
            {
                reloadFromDatabase();
                return false;
            }
            Cursor = Cursors.WaitCursor;
            bool result = storeCall();
            Cursor = Cursors.Default;
            if (!result)
                MessageBox.Show(TopLevelControl, ChromaDatabase.GlobalChromaDatabase.LastError);
            return result;
        }

        /// <summary>
        /// Edits the global tolerances in their dialog and stores them, under the id of current,
        /// when OK is pressed.
        /// </summary>
        protected bool editTolerances(GlobalTolerance current)
        {
            AdminTolerancesDlg dlg = new AdminTolerancesDlg();
            dlg.Defaults = ChromaDatabase.GlobalChromaDatabase.GetTolerance(true);
            dlg.Tolerances = current;
            if (dlg.ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            GlobalTolerance tolerances = dlg.Tolerances;
            tolerances.Id = current.Id;
            Cursor = Cursors.WaitCursor;
            bool result = ChromaDatabase.GlobalChromaDatabase.UpdateTolerance(tolerances);
            Cursor = Cursors.Default;
            if (!result)
                MessageBox.Show(TopLevelControl, ChromaDatabase.GlobalChromaDatabase.LastError);
            return result;
        }

        /// <summary>
        /// Wraps an object so that the property grid lists its properties without letting them be
        /// changed.
        /// </summary>
        private class ReadOnlyView : System.ComponentModel.ICustomTypeDescriptor
        {
            private readonly object m_obj;
            public ReadOnlyView(object obj) { m_obj = obj; }

            public System.ComponentModel.PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                var props = System.ComponentModel.TypeDescriptor.GetProperties(m_obj, attributes)
                    .Cast<System.ComponentModel.PropertyDescriptor>()
                    .Select(p => (System.ComponentModel.PropertyDescriptor)new ReadOnlyProperty(p))
                    .ToArray();
                return new System.ComponentModel.PropertyDescriptorCollection(props);
            }
            public System.ComponentModel.PropertyDescriptorCollection GetProperties() { return GetProperties(null); }
            public object GetPropertyOwner(System.ComponentModel.PropertyDescriptor pd) { return m_obj; }
            public System.ComponentModel.AttributeCollection GetAttributes() { return System.ComponentModel.TypeDescriptor.GetAttributes(m_obj); }
            public string GetClassName() { return System.ComponentModel.TypeDescriptor.GetClassName(m_obj); }
            public string GetComponentName() { return System.ComponentModel.TypeDescriptor.GetComponentName(m_obj); }
            public System.ComponentModel.TypeConverter GetConverter() { return System.ComponentModel.TypeDescriptor.GetConverter(m_obj); }
            public System.ComponentModel.EventDescriptor GetDefaultEvent() { return null; }
            public System.ComponentModel.PropertyDescriptor GetDefaultProperty() { return null; }
            public object GetEditor(Type editorBaseType) { return null; }
            public System.ComponentModel.EventDescriptorCollection GetEvents(Attribute[] attributes) { return System.ComponentModel.EventDescriptorCollection.Empty; }
            public System.ComponentModel.EventDescriptorCollection GetEvents() { return System.ComponentModel.EventDescriptorCollection.Empty; }
        }

        private class ReadOnlyProperty : System.ComponentModel.PropertyDescriptor
        {
            private readonly System.ComponentModel.PropertyDescriptor m_inner;
            public ReadOnlyProperty(System.ComponentModel.PropertyDescriptor inner) : base(inner) { m_inner = inner; }
            public override bool IsReadOnly => true;
            public override Type ComponentType => m_inner.ComponentType;
            public override Type PropertyType => m_inner.PropertyType;
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => m_inner.GetValue(component);
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) => false;
        }
    }

    /// <summary>
    /// Admin tab of the global tolerances. Edit opens the tolerances dialog, with the factory
    /// defaults to fall back on, and stores what it returns.
    /// </summary>
    public class AdminTolerancesPanel : AdminSettingsPanel
    {
        private readonly PropertyGrid tolerancesGrid;
        private GlobalTolerance m_tolerances;

        public AdminTolerancesPanel()
        {
            tolerancesGrid = addGrid(MasterLocalizationList.AdminTolerances);
        }

        public void LoadFromGlobalTolerances(GlobalTolerance tolerances)
        {
            m_canEdit = UserUtils.CanEditAdminTolerances(ChromaDatabase.GlobalChromaDatabase.User);
            m_tolerances = tolerances;
            show(tolerancesGrid, tolerances);
            updateControls();
        }

        protected override void reloadFromDatabase()
        {
            LoadFromGlobalTolerances(ChromaDatabase.GlobalChromaDatabase.GetTolerance(false, true));
        }

        protected override bool edit()
        {
            return m_tolerances != null && editTolerances(m_tolerances);
        }
    }

    /// <summary>
    /// Admin tab of the global preferences and the account preferences (kept as XML in the
    /// global preference). Edit changes the global preferences; the account preferences are edited
    /// on their own and written back as XML.
    /// </summary>
    public class AdminGlobalPrefsPanel : AdminSettingsPanel
    {
        private readonly PropertyGrid prefsGrid;
        private readonly PropertyGrid accountGrid;
        private readonly Button editAccountButton;
        private GlobalPreference m_prefs;

        /// <summary>
        /// The account preferences read from the loaded global preference.
        /// </summary>
        public AccountPreferences _accountPreferences;

        public AdminGlobalPrefsPanel()
        {
            prefsGrid = addGrid(MasterLocalizationList.AdminGlobalPrefs);
            accountGrid = addGrid("Account");
            editAccountButton = new Button { Text = StringConstants.Edit + " (Account)", AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            editAccountButton.Click += (s, e) => { if (editAccountPreferences()) reloadFromDatabase(); };
            editButton.Parent.Controls.Add(editAccountButton);
        }

        public void LoadFromGlobalPreferences(GlobalPreference prefs)
        {
            m_canEdit = UserUtils.CanEditAdminGlobalPrefs(ChromaDatabase.GlobalChromaDatabase.User);
            m_prefs = prefs;
            _accountPreferences = prefs == null ? null : (Utility.FromXml<AccountPreferences>(prefs.AccountPreferences) ?? new AccountPreferences());
            show(prefsGrid, prefs);
            show(accountGrid, _accountPreferences);
            updateControls();
            editAccountButton.Enabled = m_canEdit && _accountPreferences != null;
        }

        protected override void reloadFromDatabase()
        {
            LoadFromGlobalPreferences(ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, true));
        }

        protected override bool edit()
        {
            return editAndStore(m_prefs, MasterLocalizationList.AdminGlobalPrefs,
                                () => ChromaDatabase.GlobalChromaDatabase.UpdateGlobalPreference(m_prefs));
        }

        private bool editAccountPreferences()
        {
            return editAndStore(_accountPreferences, "Account",
                                () => ChromaDatabase.GlobalChromaDatabase.UpdateAccountPreferences(Utility.GetXMLFromObject(_accountPreferences)));
        }
    }

    /// <summary>
    /// Admin tab of the OpenColor server connections: lists them and adds, edits and deletes them.
    /// </summary>
    public class AdminOpenColorPanel : AdminListPanel
    {
        public AdminOpenColorPanel() : base("Name", "Address")
        {
        }

        public void LoadFromServerConnections(OpenColorServerConfig[] connections)
        {
            m_canEdit = UserUtils.CanEditAdminOpenColor(ChromaDatabase.GlobalChromaDatabase.User);
            loadRows(connections, c => new object[] { c.ServerName, c.ServerAddress });
        }

        protected override void reloadFromDatabase()
        {
            LoadFromServerConnections(ChromaDatabase.GlobalChromaDatabase.LoadOpenColorServerConnections());
        }

        protected override bool addItem()
        {
            OpenColorServerConfig config = new OpenColorServerConfig();
            if (new AdminObjectDlg(config, MasterLocalizationList.AdminOpenColor).ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.AddOpenColorServerConnection(config));
        }

        protected override bool editItem(object item)
        {
            OpenColorServerConfig config = (OpenColorServerConfig)item;
            if (new AdminObjectDlg(config, MasterLocalizationList.AdminOpenColor).ShowDialog(TopLevelControl) != DialogResult.OK)
            {
                reloadFromDatabase();
                return false;
            }
            return store(() => ChromaDatabase.GlobalChromaDatabase.UpdateOpenColorServerConnection(config));
        }

        protected override bool deleteItem(object item)
        {
            return ChromaDatabase.GlobalChromaDatabase.DeleteOpenColorServerConnection(((OpenColorServerConfig)item).Id);
        }
    }
}
