/*
 * Sets up an ink-specification panel and the three ways it imports colors: OpenColor servers,
 * PantoneLIVE palettes and the standards database. The constructor sets localized section titles,
 * creates an empty list of candidate colors for each row of each section, and attaches handlers to
 * every combo box and dial; many of these controls share one handler per section. The OpenColor
 * path picks a server, points the global API at it, fetches each project's ink configuration and
 * then opens a selection dialog. The PantoneLIVE path caches the palette info in m_paletteInfo so
 * later imports skip the server request. Both paths pass their chosen colors to
 * updateMenusWithImportedColors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Zalterix.CommonControls;
using Zalterix.CommonControls.OpenColor;
using Zalterix.Object;
using Zalterix.PantoneLIVE;
using Zalterix.Utility;
using DaldaVex.QueryTools;

namespace telraLor
{
    public partial class SpecJobInksPanel : UserControl
    {
        /// <summary>
        /// Menu labels are read from the localized string tables once, when each panel instance is
        /// created, so a culture change afterwards does not reach an existing panel.
        /// </summary>
        string MENU_ITEM_CUSTOM = telraLor.Strings.StringConstants.Custom;
        string MENU_ITEM_MEASURE = telraLor.Strings.StringConstants.Measure;
        string MENU_ITEM_IMPORT_FILE = telraLor.Strings.StringConstants.ImportFromAFile;
        string MENU_ITEM_IMPORT_SERVER = telraLor.Strings.StringConstants.ImportFromDatabase;
        string MENU_ITEM_IMPORT_PANTONELIVE = telraLor.Strings.MasterLocalizationList.ImportFromPLMsg;
        string MENU_ITEM_FILL_AT_RUNTIME = telraLor.Strings.MasterLocalizationList.FilledInAtRunTime;
        #region Members

        bool m_isLoading = false;
        Job m_job = null;
        GlobalPreference m_prefs = null;
        bool m_canEdit = true;
        bool m_HasScores = true;
		int m_solidDensityCount = 0;
        int m_numTints = 0;
        bool m_hasPAPER = false;
        bool m_hasMY = false;
        bool m_hasCY = false;
        bool m_hasCM = false;
        bool m_hasCMY25 = false;
        bool m_hasCMY50 = false;
        bool m_hasCMY75 = false;
        bool m_hasCMY100 = false;
        bool m_hasK25 = false;
        bool m_hasK50 = false;
        bool m_hasK75 = false;

        /// <summary>
        /// Nullable, so this field starts with no value at all rather than true or false.
        /// </summary>
        bool? m_WasG7 = null;

        /// <summary>
        /// Cached PantoneLIVE palette text. pantoneLiveButton_Click sets it only after a server
        /// fetch passes both of its checks, and reuses it on every later call instead of contacting
        /// the server again.
        /// </summary>
        string m_paletteInfo = null;

        /// <summary>
        /// Replaced by an empty array in the constructor, so after construction it is not null.
        /// </summary>
        SolidControlRow[] m_solidRows = null;

        string NO_VALUE = telraLor.Strings.StringConstants.None2;

        /// <summary>
        /// When true, pantoneLiveButton_Click passes null instead of m_profile to the PantoneLIVE
        /// dialog.
        /// </summary>
        bool m_isEditingProfile = false;

        #endregion

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the designer controls, then sets titles, allocates the per-row color lists and
        /// attaches event handlers; the menu items' Click handlers are attached last.
        /// </summary>
        public SpecJobInksPanel()
        {
            // Must run first, because every statement below uses controls that it creates.
            InitializeComponent();

            m_tabber = new Tabber(this);

            substrateTitle.Text = telraLor.Strings.MasterLocalizationList.SpecJobInksSubstrate;
            solidsTitle.Text = telraLor.Strings.MasterLocalizationList.SpecJobInksSolids;
            tintsTitle.Text = telraLor.Strings.MasterLocalizationList.SpecJobInksTints;
            overprintsTitle.Text = telraLor.Strings.MasterLocalizationList.SpecJobInksOverprints;
            grayBalanceTitle.Text = telraLor.Strings.MasterLocalizationList.SpecJobInksGrayBalance;
            g7Title.Text = telraLor.Strings.MasterLocalizationList.SpecJobInksG7;

            // Zero rows rather than null, so code that loops over the solid rows does nothing
            // instead of throwing before any rows exist.
            m_solidRows = new SolidControlRow[0];

            m_substrateList = new List<ColorObject>();
            // One candidate list for each possible solid color, Job.MAX_COLORS in all, each
            // starting empty.
            m_solidLists = new List<ColorObject>[Job.MAX_COLORS];
            for (int i = 0; i < m_solidLists.Length; i++)
                m_solidLists[i] = new List<ColorObject>();
            // Three lists, one for each overprint row wired below: my, cy and cm.
            m_overprintLists = new List<ColorObject>[3];
            for (int i = 0; i < m_overprintLists.Length; i++)
                m_overprintLists[i] = new List<ColorObject>();
            // Four lists, one for each gray balance row wired below: 25, 50, 75 and 100.
            m_grayBalLists = new List<ColorObject>[4];
            for (int i = 0; i < m_grayBalLists.Length; i++)
                m_grayBalLists[i] = new List<ColorObject>();
            // Seven lists, one for each G7 row wired below: CMY 25, 50, 75 and 100, then K 25, 50
            // and 75.
            m_g7Lists = new List<ColorObject>[7];
            for (int i = 0; i < m_g7Lists.Length; i++)
                m_g7Lists[i] = new List<ColorObject>();

            // standard
            stdYearComboBox.SelectedIndexChanged += stdYearComboBox_SelectedIndexChanged;
            // The year, backer and anilox boxes share the combo MouseWheel and DrawItem handlers
            // that every other color combo in the panel also uses.
            stdYearComboBox.MouseWheel += cbox_MouseWheel;
            stdYearComboBox.DrawItem += colorComboBox_DrawItem;
            stdBackerComboBox.SelectedIndexChanged += stdBackerComboBox_SelectedIndexChanged;
            stdBackerComboBox.MouseWheel += cbox_MouseWheel;
            stdBackerComboBox.DrawItem += colorComboBox_DrawItem;
            aniloxComboBox.DrawItem += colorComboBox_DrawItem;
            aniloxComboBox.MouseWheel += cbox_MouseWheel;

            // substrate
            substrateComboBox.SelectedIndexChanged += substrateComboBox_SelectedIndexChanged;
            substrateComboBox.MouseWheel += cbox_MouseWheel;
            substrateComboBox.DrawItem += colorComboBox_DrawItem;
            // All three substrate Lab dials report to one handler, while Enter and DoubleClick get
            // a separate handler for each dial.
            subLDial.ValueChanged += subLabDial_ValueChanged;
            subADial.ValueChanged += subLabDial_ValueChanged;
            subBDial.ValueChanged += subLabDial_ValueChanged;
            subLDial.Enter += subLDial_Enter;
            subADial.Enter += subADial_Enter;
            subLDial.DoubleClick += subLDial_DoubleClick;
            subADial.DoubleClick += subADial_DoubleClick;
            subBDial.DoubleClick += subBDial_DoubleClick;

            // first solid row
            solidLabel1.Tag = 0;
            // The first solid row's label, combo box and dials all get Tag 0. Their change events
            // go to the shared solid handlers, which can read the row index from Tag.
            solidComboBox1.Tag = 0;
            solidComboBox1.SelectedIndexChanged += solidComboBox_SelectedIndexChanged;
            solidComboBox1.MouseWheel += cbox_MouseWheel;
            solidComboBox1.DrawItem += colorComboBox_DrawItem;
            solidLDial1.Tag = 0;
            solidLDial1.ValueChanged += solidDial_ValueChanged;
            solidADial1.Tag = 0;
            solidADial1.ValueChanged += solidDial_ValueChanged;
            solidBDial1.Tag = 0;
            solidBDial1.ValueChanged += solidDial_ValueChanged;
            solidDDial1.Tag = 0;
            solidDDial1.ValueChanged += solidDial_ValueChanged;
            solidLDial1.Enter += solidLDial1_Enter;
            solidADial1.Enter += solidADial1_Enter;
            solidBDial1.Enter += solidBDial1_Enter;
            solidDDial1.Enter += solidDDial1_Enter;
            solidLDial1.DoubleClick += solidLDial1_DoubleClick;
            solidADial1.DoubleClick += solidADial1_DoubleClick;
            solidBDial1.DoubleClick += solidBDial1_DoubleClick;
            solidDDial1.DoubleClick += solidDDial1_DoubleClick;

            // tints
            tintComboBox1.SelectedIndexChanged += tintComboBox_SelectedIndexChanged;
            tintComboBox1.MouseWheel += cbox_MouseWheel;
            tintComboBox1.DrawItem += colorComboBox_DrawItem;
            // Clears any items the designer placed in the tint combo box, so it starts empty.
            tintComboBox1.Items.Clear();
            // The custom curve button opens the TVI curve handler.
            customCurveButton.Click += customTVICurveButton_Click;

            // overprints
            myComboBox.SelectedIndexChanged += overprintComboBox_SelectedIndexChanged;
            myComboBox.MouseWheel += cbox_MouseWheel;
            myComboBox.DrawItem += colorComboBox_DrawItem;
            // The L, a, b and trap dials of each overprint row all feed
            // overprintDial_ValueChanged, and the row's combo box feeds
            // overprintComboBox_SelectedIndexChanged.
            myLDial.ValueChanged += overprintDial_ValueChanged;
            myADial.ValueChanged += overprintDial_ValueChanged;
            myBDial.ValueChanged += overprintDial_ValueChanged;
            myTrapDial.ValueChanged += overprintDial_ValueChanged;
            cyComboBox.SelectedIndexChanged += overprintComboBox_SelectedIndexChanged;
            cyComboBox.MouseWheel += cbox_MouseWheel;
            cyComboBox.DrawItem += colorComboBox_DrawItem;
            cyLDial.ValueChanged += overprintDial_ValueChanged;
            cyADial.ValueChanged += overprintDial_ValueChanged;
            cyBDial.ValueChanged += overprintDial_ValueChanged;
            cyTrapDial.ValueChanged += overprintDial_ValueChanged;
            cmComboBox.SelectedIndexChanged += overprintComboBox_SelectedIndexChanged;
            cmComboBox.MouseWheel += cbox_MouseWheel;
            cmComboBox.DrawItem += colorComboBox_DrawItem;
            cmLDial.ValueChanged += overprintDial_ValueChanged;
            cmADial.ValueChanged += overprintDial_ValueChanged;
            cmBDial.ValueChanged += overprintDial_ValueChanged;
            cmTrapDial.ValueChanged += overprintDial_ValueChanged;
            myLDial.Enter += myLDial_Enter;
            myADial.Enter += myADial_Enter;
            myBDial.Enter += myBDial_Enter;
            myTrapDial.Enter += myTrapDial_Enter;
            myLDial.DoubleClick += myLDial_DoubleClick;
            myADial.DoubleClick += myADial_DoubleClick;
            myBDial.DoubleClick += myBDial_DoubleClick;
            myTrapDial.DoubleClick += myTrapDial_DoubleClick;
            cyLDial.Enter += cyLDial_Enter;
            cyADial.Enter += cyADial_Enter;
            cyBDial.Enter += cyBDial_Enter;
            cyTrapDial.Enter += cyTrapDial_Enter;
            cyLDial.DoubleClick += cyLDial_DoubleClick;
            cyADial.DoubleClick += cyADial_DoubleClick;
            cyBDial.DoubleClick += cyBDial_DoubleClick;
            cyTrapDial.DoubleClick += cyTrapDial_DoubleClick;
            cmLDial.Enter += cmLDial_Enter;
            cmADial.Enter += cmADial_Enter;
            cmBDial.Enter += cmBDial_Enter;
            cmLDial.DoubleClick += cmLDial_DoubleClick;
            cmADial.DoubleClick += cmADial_DoubleClick;
            cmBDial.DoubleClick += cmBDial_DoubleClick;
            cmTrapDial.DoubleClick += cmTrapDial_DoubleClick;

            // gray balance
            grayBal100ComboBox.SelectedIndexChanged += grayBalanceComboBox_SelectedIndexChanged;
            grayBal100ComboBox.MouseWheel += cbox_MouseWheel;
            grayBal100ComboBox.DrawItem += colorComboBox_DrawItem;
            // Every gray balance dial feeds grayBalDial_ValueChanged, and every gray balance combo
            // box feeds grayBalanceComboBox_SelectedIndexChanged.
            grayBal100LDial.ValueChanged += grayBalDial_ValueChanged;
            grayBal100ADial.ValueChanged += grayBalDial_ValueChanged;
            grayBal100BDial.ValueChanged += grayBalDial_ValueChanged;
            grayBal25ComboBox.SelectedIndexChanged += grayBalanceComboBox_SelectedIndexChanged;
            grayBal25ComboBox.MouseWheel += cbox_MouseWheel;
            grayBal25ComboBox.DrawItem += colorComboBox_DrawItem;
            grayBal25LDial.ValueChanged += grayBalDial_ValueChanged;
            grayBal25ADial.ValueChanged += grayBalDial_ValueChanged;
            grayBal25BDial.ValueChanged += grayBalDial_ValueChanged;
            grayBal50ComboBox.SelectedIndexChanged += grayBalanceComboBox_SelectedIndexChanged;
            grayBal50ComboBox.MouseWheel += cbox_MouseWheel;
            grayBal50ComboBox.DrawItem += colorComboBox_DrawItem;
            grayBal50LDial.ValueChanged += grayBalDial_ValueChanged;
            grayBal50ADial.ValueChanged += grayBalDial_ValueChanged;
            grayBal50BDial.ValueChanged += grayBalDial_ValueChanged;
            grayBal75ComboBox.SelectedIndexChanged += grayBalanceComboBox_SelectedIndexChanged;
            grayBal75ComboBox.MouseWheel += cbox_MouseWheel;
            grayBal75ComboBox.DrawItem += colorComboBox_DrawItem;
            grayBal75LDial.ValueChanged += grayBalDial_ValueChanged;
            grayBal75ADial.ValueChanged += grayBalDial_ValueChanged;
            grayBal75BDial.ValueChanged += grayBalDial_ValueChanged;
            grayBal25LDial.Enter += grayBal25LDial_Enter;
            grayBal25ADial.Enter += grayBal25ADial_Enter;
            grayBal25BDial.Enter += grayBal25BDial_Enter;
            grayBal25LDial.DoubleClick += grayBal25LDial_DoubleClick;
            grayBal25ADial.DoubleClick += grayBal25ADial_DoubleClick;
            grayBal25BDial.DoubleClick += grayBal25BDial_DoubleClick;
            grayBal50LDial.Enter += grayBal50LDial_Enter;
            grayBal50ADial.Enter += grayBal50ADial_Enter;
            grayBal50BDial.Enter += grayBal50BDial_Enter;
            grayBal50LDial.DoubleClick += grayBal50LDial_DoubleClick;
            grayBal50ADial.DoubleClick += grayBal50ADial_DoubleClick;
            grayBal50BDial.DoubleClick += grayBal50BDial_DoubleClick;
            grayBal75LDial.Enter += grayBal75LDial_Enter;
            grayBal75ADial.Enter += grayBal75ADial_Enter;
            grayBal75BDial.Enter += grayBal75BDial_Enter;
            grayBal75LDial.DoubleClick += grayBal75LDial_DoubleClick;
            grayBal75ADial.DoubleClick += grayBal75ADial_DoubleClick;
            grayBal75BDial.DoubleClick += grayBal75BDial_DoubleClick;
            grayBal100LDial.Enter += grayBal100LDial_Enter;
            grayBal100ADial.Enter += grayBal100ADial_Enter;
            grayBal100LDial.DoubleClick += grayBal100LDial_DoubleClick;
            grayBal100ADial.DoubleClick += grayBal100ADial_DoubleClick;
            grayBal100BDial.DoubleClick += grayBal100BDial_DoubleClick;

            // G7
            g7_cmy25ComboBox.SelectedIndexChanged += g7ComboBox_SelectedIndexChanged;
            g7_cmy25ComboBox.MouseWheel += cbox_MouseWheel;
            g7_cmy25ComboBox.DrawItem += colorComboBox_DrawItem;
            // The CMY 25, 50 and 75 rows each wire L, a, b and D dials to g7Dial_ValueChanged.
            g7_25LDial.ValueChanged += g7Dial_ValueChanged;
            g7_25ADial.ValueChanged += g7Dial_ValueChanged;
            g7_25BDial.ValueChanged += g7Dial_ValueChanged;
            g7_25DDial.ValueChanged += g7Dial_ValueChanged;
            g7_cmy50ComboBox.SelectedIndexChanged += g7ComboBox_SelectedIndexChanged;
            g7_cmy50ComboBox.MouseWheel += cbox_MouseWheel;
            g7_cmy50ComboBox.DrawItem += colorComboBox_DrawItem;
            g7_50LDial.ValueChanged += g7Dial_ValueChanged;
            g7_50ADial.ValueChanged += g7Dial_ValueChanged;
            g7_50BDial.ValueChanged += g7Dial_ValueChanged;
            g7_50DDial.ValueChanged += g7Dial_ValueChanged;
            g7_cmy75ComboBox.SelectedIndexChanged += g7ComboBox_SelectedIndexChanged;
            g7_cmy75ComboBox.MouseWheel += cbox_MouseWheel;
            g7_cmy75ComboBox.DrawItem += colorComboBox_DrawItem;
            g7_75LDial.ValueChanged += g7Dial_ValueChanged;
            g7_75ADial.ValueChanged += g7Dial_ValueChanged;
            g7_75BDial.ValueChanged += g7Dial_ValueChanged;
            g7_75DDial.ValueChanged += g7Dial_ValueChanged;
            g7_cmy100ComboBox.SelectedIndexChanged += g7ComboBox_SelectedIndexChanged;
            g7_cmy100ComboBox.MouseWheel += cbox_MouseWheel;
            g7_cmy100ComboBox.DrawItem += colorComboBox_DrawItem;
            // The CMY 100 row wires only L, a and b dials.
            g7_100LDial.ValueChanged += g7Dial_ValueChanged;
            g7_100ADial.ValueChanged += g7Dial_ValueChanged;
            g7_100BDial.ValueChanged += g7Dial_ValueChanged;
            g7_k25ComboBox.SelectedIndexChanged += g7ComboBox_SelectedIndexChanged;
            g7_k25ComboBox.MouseWheel += cbox_MouseWheel;
            g7_k25ComboBox.DrawItem += colorComboBox_DrawItem;
            // The K tint rows wire only an L dial and a D dial, with no a or b dials.
            g7_k25LDial.ValueChanged += g7Dial_ValueChanged;
            g7_k25DDial.ValueChanged += g7Dial_ValueChanged;
            g7_k50ComboBox.SelectedIndexChanged += g7ComboBox_SelectedIndexChanged;
            g7_k50ComboBox.MouseWheel += cbox_MouseWheel;
            g7_k50ComboBox.DrawItem += colorComboBox_DrawItem;
            g7_k50LDial.ValueChanged += g7Dial_ValueChanged;
            g7_k50DDial.ValueChanged += g7Dial_ValueChanged;
            g7_k75ComboBox.SelectedIndexChanged += g7ComboBox_SelectedIndexChanged;
            g7_k75ComboBox.MouseWheel += cbox_MouseWheel;
            g7_k75ComboBox.DrawItem += colorComboBox_DrawItem;
            g7_k75LDial.ValueChanged += g7Dial_ValueChanged;
            g7_k75DDial.ValueChanged += g7Dial_ValueChanged;
            g7_25LDial.Enter += g7_25LDial_Enter;
            g7_25ADial.Enter += g7_25ADial_Enter;
            g7_25BDial.Enter += g7_25BDial_Enter;
            g7_25DDial.Enter += g7_25DDial_Enter;
            g7_25LDial.DoubleClick += g7_25LDial_DoubleClick;
            g7_25ADial.DoubleClick += g7_25ADial_DoubleClick;
            g7_25BDial.DoubleClick += g7_25BDial_DoubleClick;
            g7_25DDial.DoubleClick += g7_25DDial_DoubleClick;
            g7_50LDial.Enter += g7_50LDial_Enter;
            g7_50ADial.Enter += g7_50ADial_Enter;
            g7_50BDial.Enter += g7_50BDial_Enter;
            g7_50DDial.Enter += g7_50DDial_Enter;
            g7_50LDial.DoubleClick += g7_50LDial_DoubleClick;
            g7_50ADial.DoubleClick += g7_50ADial_DoubleClick;
            g7_50BDial.DoubleClick += g7_50BDial_DoubleClick;
            g7_50DDial.DoubleClick += g7_50DDial_DoubleClick;
            g7_75LDial.Enter += g7_75LDial_Enter;
            g7_75ADial.Enter += g7_75ADial_Enter;
            g7_75BDial.Enter += g7_75BDial_Enter;
            g7_75DDial.Enter += g7_75DDial_Enter;
            g7_75LDial.DoubleClick += g7_75LDial_DoubleClick;
            g7_75ADial.DoubleClick += g7_75ADial_DoubleClick;
            g7_75BDial.DoubleClick += g7_75BDial_DoubleClick;
            g7_75DDial.DoubleClick += g7_75DDial_DoubleClick;
            g7_100LDial.Enter += g7_100LDial_Enter;
            g7_100ADial.Enter += g7_100ADial_Enter;
            g7_100LDial.DoubleClick += g7_100LDial_DoubleClick;
            g7_100ADial.DoubleClick += g7_100ADial_DoubleClick;
            g7_100BDial.DoubleClick += g7_100BDial_DoubleClick;

            // m_canEdit is still at its initial true here, so a new panel always starts enabled.
            Enabled = m_canEdit;

            importFromStandardsMenuItem.Click += ImportFromStandardsMenuItem_Click;
            importFromPantoneLiveMenuItem.Click += ImportFromPantoneLiveMenuItem_Click;
            importFromOpenColorMenuItem.Click += ImportFromOpenColorMenuItem_Click;
        }

        /// <summary>
        /// Handles both the top-level OpenColor menu item and its per-server items, telling them
        /// apart by comparing the clicked item's text with the top-level item's text. If no server
        /// config is settled on, the method ends without a message.
        /// </summary>
        private void ImportFromOpenColorMenuItem_Click(object sender, EventArgs e)
        {
            // When no more colors can be imported, the user gets a message and no server is
            // contacted.
            if (!canImportColors())
            {
                MessageBox.Show(telraLor.Strings.MessageBoxStrings.MaximumColorsImported);
                return;
            }

            Zalterix.Object.OpenColorServerConfig serverConfig = null;
            var item = sender as ToolStripItem;
            // From the top-level item a server is used only when exactly one connection is
            // configured; with zero or several, serverConfig stays null and nothing else happens.
            if (item.Text == importFromOpenColorMenuItem.Text) //top level menu item
            {
                if (ChromaDatabase.GlobalChromaDatabase.OpenColorServerConnections.Length == 1) //one server entry
                {
                    serverConfig = ChromaDatabase.GlobalChromaDatabase.OpenColorServerConnections[0];
                }
            }
            else
            {
                // A sub-item picks the first configured server whose ServerName equals the item's
                // text; when none match, serverConfig stays null.
                serverConfig = Array.Find(ChromaDatabase.GlobalChromaDatabase.OpenColorServerConnections, s => s.ServerName == item.Text);
            }

            if (serverConfig != null)
            {
                Cursor = Cursors.WaitCursor;
                // Sets the URL on the shared global API instance, so every following API call in
                // this method goes to the chosen server.
                Zalterix.OpenColor.OpenColorAPI.GlobalApi.URL = serverConfig.ServerAddress;
                var projectList = Zalterix.OpenColor.OpenColorAPI.GlobalApi.GetProjectList();
                // A null list means the request failed. The cursor is restored before LastError is
                // shown, because this early return skips the reset at the end.
                if (projectList == null)
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(this, Zalterix.OpenColor.OpenColorAPI.GlobalApi.LastError, "", MessageBoxButtons.OK);
                    return;
                }
                //For each project, get the configuration from server and put it in the project record
                foreach (var proj in projectList)
                {
                    // One extra request per project fetches its ink configuration. Any single
                    // failure aborts the whole import, and the inks and databases already copied
                    // onto earlier projects stay as they are.
                    var projWithConfiguration = Zalterix.OpenColor.OpenColorAPI.GlobalApi.GetProjectInkConfiguration(proj.Id);
                    if (projWithConfiguration == null)
                    {
                        Cursor = Cursors.Default;
                        MessageBox.Show(this, Zalterix.OpenColor.OpenColorAPI.GlobalApi.LastError, "", MessageBoxButtons.OK);
                        return;
                    }

                    // Only the inks and spot color databases are copied onto the project record;
                    // its other fields come from the project list.
                    proj.Inks = projWithConfiguration.Inks;
                    proj.SpotColorDbs = projWithConfiguration.SpotColorDbs;
                }
                importColorsFromOpenColorProjects(serverConfig);
                // Reached only on success; each early return above resets the cursor itself.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the OpenColor project dialog, preloaded with the panel's projects and the current
        /// job's colors, with the server name added to its title. Any result other than OK leaves
        /// the panel unchanged.
        /// </summary>
        private void importColorsFromOpenColorProjects(Zalterix.Object.OpenColorServerConfig serverConfig)
        {
            var ofoDlg = new OpenColorSelectProjectDlg(true);
            ofoDlg.LoadProjects(this);
            ofoDlg.LoadColorsFromJob(m_job);
            ofoDlg.Text += " : " + serverConfig.ServerName;
            var dr = ofoDlg.ShowDialog(this);

            if (dr != DialogResult.OK) return;

            // Saves the cursor in use before the wait cursor, so it can be put back however the
            // import ends.
            var cursor = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;

                // Combines the selected colors, the overprints (when the dialog returns any) and
                // the selected substrate (when one is set) into a single array, so the menus are
                // updated in one call.
                var selectedColors = ofoDlg.SelectedColorsAsBook.Colors.ToList();
                var overprintColors = ofoDlg.GetOverprintsAsColors();
                if (overprintColors != null) selectedColors.AddRange(overprintColors);
                if (ofoDlg.SelectedSubstrate != null) selectedColors.Add(ofoDlg.SelectedSubstrate);

                updateMenusWithImportedColors(selectedColors.ToArray());
            }
            catch (Exception exc)
            {
                // Put back before the message box so the error is not shown under a wait cursor;
                // finally sets the same cursor again.
                Cursor = cursor;
                MessageBox.Show(TopLevelControl, exc.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor = cursor;
            }

        }

        /// <summary>
        /// Routes the menu item through the same flow as the PantoneLIVE button.
        /// </summary>
        private void ImportFromPantoneLiveMenuItem_Click(object sender, EventArgs e)
        {
            pantoneLiveButton_Click(sender, e);
        }

        private void ImportFromStandardsMenuItem_Click(object sender, EventArgs e)
        {
            // The standards menu item has no checks of its own; it calls the database import
            // directly.
            importColorsFromDatabase();
        }

        /// <summary>
        /// Does nothing unless canImportColorsFromPantoneLIVE allows it. Palette info comes from
        /// the cache or from the server, is wrapped in a PL_CxF3, and that object lists the
        /// palettes the dialog offers.
        /// </summary>
        private void pantoneLiveButton_Click(object sender, EventArgs e)
        {
            
            if(canImportColorsFromPantoneLIVE())
            {
                SelectColorsDlg dlg = new SelectColorsDlg(null, false);
                dlg.Text = "PantoneLIVE";

                string paletteInfo;
                /*
                 * If there is already an imported palette, use that instead of going to the server.
                 */
                if (!string.IsNullOrEmpty(m_paletteInfo))
                    paletteInfo = m_paletteInfo;
                else
                { 
                    // Fetched with the current PantoneLIVE handle. A blank result or a failed
                    // error check ends the method with no message from here, and neither result is
                    // cached, so the next click asks the server again.
                    paletteInfo = Pantone_Live.GetPaletteInfo(Pantone_Live.CurrentPantoneHandle, null);
                    if (string.IsNullOrWhiteSpace(paletteInfo))
                    {
                        return;
                    }
                    if (!Pantone_Live.HandleGetPaletteInfoError(Pantone_Live.CurrentPantoneHandle))
                        return;

                    m_paletteInfo = paletteInfo;
                }

                if (string.IsNullOrEmpty(paletteInfo))
                {
                    Console.WriteLine("Unable to retrieve PantoneLIVE palette info...");
                    return;
                }
                // This one object serves both to list the palettes and, below, as the palette
                // passed to the dialog for preloading colors.
                PL_CxF3 firstPalette = new PL_CxF3("Test", paletteInfo);

                var palettes = firstPalette.GetAvailablePalettes(Pantone_Live.CurrentPantoneHandle, firstPalette);
                // Either a null result or an empty palette list counts as unreadable data and
                // shows the localized error.
                if (palettes == null || palettes.Count == 0)
                {
                    MessageBox.Show(telraLor.Strings.MasterLocalizationList.ErrorUnableToReadPLData);
                    return;
                }
                dlg.LoadPantoneBooks(palettes);
                bool isDefForInk = false;
                // Already-selected colors are preloaded only when a job is set. isDefForInk is
                // always false here, and the profile is withheld while a profile is being edited.
                if (m_job != null)
                    dlg.LoadPantoneColorsFromSelected(GetAllSelectedColors(), m_job, m_isEditingProfile ? null : m_profile, isDefForInk, Pantone_Live.CurrentPantoneHandle, firstPalette);
                // Only OK passes the chosen PantoneLIVE colors on to the menus; cancelling leaves
                // the panel unchanged.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    updateMenusWithImportedColors(dlg.PL_SelectedColors);
                }
                else
                {
                    return;
                }
            }
        }
    }
}
