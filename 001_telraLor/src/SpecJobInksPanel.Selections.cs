/*
 * Handles the ink panel's combo box selection events and loads the job's standard colors into the
 * substrate, solid, tint, overprint, gray balance and G7 controls. All of these share the
 * m_isLoading flag. Loaders set it to true while they select items in code, so the
 * SelectedIndexChanged handlers return at once. They then restore the previous value rather than
 * clearing it, so a load nested inside another keeps the outer guard. Each combo box's Tag holds
 * the last picked ColorObject, or an Int32 row index for solid boxes, which lets a handler return
 * to the prior color when a command entry such as measure or import is picked. User-driven changes
 * end with updateControls and the InksChanged event.
 */
using System;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;

using Zalterix.Object;
using Zalterix.Extensions;
using DaldaVex.Extensions;
using SelmeRia;

using Zalterix.Vision.Data;



using LinearCalType = Zalterix.Object.ColorValueType;
using XYZCalType = Zalterix.Object.ColorValueType;
using DensCalType = Zalterix.Object.ColorValueType;


namespace telraLor
{
    public partial class SpecJobInksPanel : UserControl
    {
        // MARK: responders

        private void stdBackerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selections made in code while loading must not start the save and reload cycle
            // below. Returning here stops this handler from running again while the menus it
            // rebuilds fire their own change events.
            if (m_isLoading) return;

            // Every save runs before any menu reload. The order matters because the loads below
            // rebuild these same combo boxes from m_job.
            saveSubstrateColors();
            saveSolidColors();
            saveOverprintColors();
            saveGrayBalanceColors();
            saveG7Colors();

            // refresh for new backer
            ColorObject substrateColor;
            // The substrate color returned through the out parameter is not used in this handler.
            loadSubstrateMenuFromJob(m_job, out substrateColor, false);
            loadSolidMenusFromJob(m_job, false);
            loadTintMenusFromJob(m_job);
            loadOverprintMenusFromJob(m_job);
            loadGrayBalanceMenusFromJob(m_job);
            loadG7MenusFromJob(m_job);

            // The flag is raised only after the menu loads, so from here until it is cleared
            // below, the select and set calls change combo boxes without running the selection
            // handlers' work.
            m_isLoading = true;

            // set job's standard colors for new backer
            String yearMenuSelection = StdYearMenuSelection;
            // The year menu decides which defaults apply: G7, any of the three ISO years, FOGRA,
            // or anything else. Any other choice only resets the tint curves to the database
            // default.
            if (yearMenuSelection.Equals(MENU_ITEM_G7))
            {
                // The G7 branch uses the database's default tint curves rather than
                // standard-specific ones. It fills the G7 color set instead of gray balance.
                selectG7StandardSubstrateColor();
                selectG7StandardSolidColors();
                selectDefaultTintCurves();
                selectG7StandardOverprintColors();
                selectG7StandardG7Colors();
            }
            else if ((yearMenuSelection.Equals(MENU_ITEM_ISO_2004)) ||
                (yearMenuSelection.Equals(MENU_ITEM_ISO_2007)) ||
                (yearMenuSelection.Equals(MENU_ITEM_ISO_2013)))
            {
                selectISOStandardSubstrateColor();
                selectISOStandardSolidColors();
                selectISOStandardTintCurves();
                selectISOStandardOverprintColors();
                selectISOStandardGrayBalanceColor();
            }
            else if (yearMenuSelection.Equals(MENU_ITEM_FOGRA))
            {
                selectFOGRAStandardSubstrateColor();
                selectFOGRAStandardSolidColors();
                selectFOGRAStandardTintCurves();
                selectFOGRAStandardOverprintColors();
                selectFOGRAStandardGrayBalanceColor();
            }
            else
            {
                // For a standard outside G7, ISO and FOGRA, the substrate, solid and overprint
                // boxes keep whatever the reloads above selected; only the tint curves are reset.
                selectDefaultTintCurves();
            }
            // because we changed the job's standard, let's fill in the missing L*a*b data
            if (m_hasPAPER) setLabFromComboBox(substrateComboBox, subLDial, subADial, subBDial);
            for (int i = 0; i < m_solidRows.Length; i++)
            {
                setSolidLabAndDensityFromComboBox(m_solidRows[i].comboBox);
            }
            for (int i = 0; i < m_numTints; i++)
            {
                ComboBox tintComboBox = findTintComboBoxByIndex(i);
                setTintCurveFromComboBox(tintComboBox);
            }
            if (m_hasMY) setOverprintLabAndTrapFromComboBox(myComboBox);
            if (m_hasCY) setOverprintLabAndTrapFromComboBox(cyComboBox);
            if (m_hasCM) setOverprintLabAndTrapFromComboBox(cmComboBox);
            // The G7 tab and the gray balance tab share the m_hasCMY flags but use separate combo
            // boxes and dials, and only the tab being shown is filled. On G7, the CMY 25/50/75
            // rows get Lab plus density, CMY100 gets Lab only, and the K rows get only L and
            // density.
            if (isShowingG7Tab())
            {
                if (m_hasCMY25) setLabAndDensityFromComboBox(g7_cmy25ComboBox, false, g7_25LDial, g7_25ADial, g7_25BDial, g7_25DDial);
                if (m_hasCMY50) setLabAndDensityFromComboBox(g7_cmy50ComboBox, false, g7_50LDial, g7_50ADial, g7_50BDial, g7_50DDial);
                if (m_hasCMY75) setLabAndDensityFromComboBox(g7_cmy75ComboBox, false, g7_75LDial, g7_75ADial, g7_75BDial, g7_75DDial);
                if (m_hasCMY100) setLabFromComboBox(g7_cmy100ComboBox, g7_100LDial, g7_100ADial, g7_100BDial);
                if (m_hasK25) setLandDensityFromComboBox(g7_k25ComboBox, g7_k25LDial, g7_k25DDial);
                if (m_hasK50) setLandDensityFromComboBox(g7_k50ComboBox, g7_k50LDial, g7_k50DDial);
                if (m_hasK75) setLandDensityFromComboBox(g7_k75ComboBox, g7_k75LDial, g7_k75DDial);
            }
            else
            {
                if (m_hasCMY25) setLabFromComboBox(grayBal25ComboBox, grayBal25LDial, grayBal25ADial, grayBal25BDial);
                if (m_hasCMY50) setLabFromComboBox(grayBal50ComboBox, grayBal50LDial, grayBal50ADial, grayBal50BDial);
                if (m_hasCMY75) setLabFromComboBox(grayBal75ComboBox, grayBal75LDial, grayBal75ADial, grayBal75BDial);
                if (m_hasCMY100) setLabFromComboBox(grayBal100ComboBox, grayBal100LDial, grayBal100ADial, grayBal100BDial);
            }
            // The guard is cleared before the settings save and control refresh, so later user
            // edits are handled normally again.
            m_isLoading = false;

            // The array is left empty rather than null, so code reading Tolerances after a
            // standard change sees zero entries.
            m_job.Tolerances = new Tolerance[0]; // clear out existing tolerances
            // The chosen standard is written to user settings and saved right away, not when the
            // job is saved.
            telraLor.Properties.Settings.UserSettings.ColorStandard = currentStandard();
            telraLor.Properties.Settings.UserSettings.Save();

            updateCustomLabel();
            updateControls();
        }

        /// <summary>
        /// Serves the MY, CY and CM overprint boxes. A String item is a menu command, such as
        /// measure or an import source; a ColorObject item is a real color.
        /// </summary>
        private void overprintComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (!(sender is ComboBox)) return; // this also handles valid = null
            ComboBox cbox = (ComboBox)sender;

            if (cbox.SelectedItem is String)
            {
                String selection = (String)cbox.SelectedItem;
                // Choosing fill at runtime leaves the selection on that entry. No dials are
                // updated, but the controls and InksChanged below still run.
                if (selection.Equals(MENU_ITEM_FILL_AT_RUNTIME))
                {
                }
                else
                {
                    // For a command entry, the color last stored in Tag is selected again first,
                    // so the box does not stay on the command text. If Tag holds no color, the box
                    // is set to no selection.
                    ColorObject color = (ColorObject)cbox.Tag;
                    if (color != null)
                    {
                        // Dial locking changes only when the restore found the color. A color with
                        // a PantoneColorID disables L, a and b editing; an empty ID enables it.
                        // Any box that is neither cm nor cy falls through to the my dials.
                        if (selectColor(cbox, color))
                        {
                            // Ref. req. -  "Any color that comes from shared pantone live database should be locked.  The values should be filled in and located but the user should not be able to change them, ie. the operator can select a different tolerance than what is in the Pantone Live database but LAB values should be locked."
                            if (cbox.Name == cmComboBox.Name)
                            {
                                cmLDial.Enabled = String.IsNullOrEmpty(color.PantoneColorID);
                                cmADial.Enabled = String.IsNullOrEmpty(color.PantoneColorID);
                                cmBDial.Enabled = String.IsNullOrEmpty(color.PantoneColorID);
                            }
                            else if (cbox.Name == cyComboBox.Name)
                            {
                                cyLDial.Enabled = String.IsNullOrEmpty(color.PantoneColorID);
                                cyADial.Enabled = String.IsNullOrEmpty(color.PantoneColorID);
                                cyBDial.Enabled = String.IsNullOrEmpty(color.PantoneColorID);
                            }
                            else
                            {
                                myLDial.Enabled = String.IsNullOrEmpty(color.PantoneColorID);
                                myADial.Enabled = String.IsNullOrEmpty(color.PantoneColorID);
                                myBDial.Enabled = String.IsNullOrEmpty(color.PantoneColorID);
                            }
                        }
                    }
                    else cbox.SelectedIndex = -1;
                    // The command runs after the restore, so measureColor and the import routines
                    // start from the previous selection and can replace it.
                    if (selection.Equals(MENU_ITEM_MEASURE))
                    {
                        measureColor(cbox);
                    }
                    else if (selection.Equals(MENU_ITEM_IMPORT_FILE))
                    {
                        importColorFromFile(cbox);
                    }
                    else if (selection.Equals(MENU_ITEM_IMPORT_SERVER))
                    {
                        importColorFromDatabase(cbox);
                    }
                    else if (selection.Equals(MENU_ITEM_IMPORT_PANTONELIVE))
                    {
                        // The PantoneLIVE tree opens only when canImportColorsFromPantoneLIVE
                        // allows it; otherwise nothing further happens for this entry.
                        if (canImportColorsFromPantoneLIVE())
                        {
                            PantoneLiveTreeSelection(cbox);
                        }
                    }
                }
            }
            else if (cbox.SelectedItem is ColorObject)
            {
                // The picked color is also kept in Tag, so a later command entry can fall back to
                // it. The dials are filled before their Enabled state is set from the Pantone ID.
                ColorObject val = cbox.SelectedItem as ColorObject;

                // save SpecColors in combo box Tags for future scrolling
                cbox.Tag = cbox.SelectedItem;
                // show L*a*b values
                setOverprintLabAndTrapFromComboBox(cbox);
                updateCustomLabel();

                // Ref. req. -  "Any color that comes from shared pantone live database should be locked.  The values should be filled in and located but the user should not be able to change them, ie. the operator can select a different tolerance than what is in the Pantone Live database but LAB values should be locked."
                if (cbox.Name == cmComboBox.Name)
                {
                    cmLDial.Enabled = String.IsNullOrEmpty(val.PantoneColorID);
                    cmADial.Enabled = String.IsNullOrEmpty(val.PantoneColorID);
                    cmBDial.Enabled = String.IsNullOrEmpty(val.PantoneColorID);
                }
                else if (cbox.Name == cyComboBox.Name)
                {
                    cyLDial.Enabled = String.IsNullOrEmpty(val.PantoneColorID);
                    cyADial.Enabled = String.IsNullOrEmpty(val.PantoneColorID);
                    cyBDial.Enabled = String.IsNullOrEmpty(val.PantoneColorID);
                }
                else
                {
                    myLDial.Enabled = String.IsNullOrEmpty(val.PantoneColorID);
                    myADial.Enabled = String.IsNullOrEmpty(val.PantoneColorID);
                    myBDial.Enabled = String.IsNullOrEmpty(val.PantoneColorID);
                }
            }
            // InksChanged is raised for every change made outside loading, including command
            // entries and fill at runtime, even when no color changed.
            updateControls();
            if (InksChanged != null) InksChanged(this, new EventArgs());
        }

        /// <summary>
        /// Follows the same flow as the overprint handler but never locks dials. The dial set is
        /// chosen by comparing the sender with each of the four gray balance boxes; an unmatched
        /// box fills no dials.
        /// </summary>
        private void grayBalanceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (!(sender is ComboBox)) return; // this also handles valid = null
            ComboBox cbox = (ComboBox)sender;

            if (cbox.SelectedItem is String)
            {
                String selection = (String)cbox.SelectedItem;
                if (selection.Equals(MENU_ITEM_FILL_AT_RUNTIME))
                {
                }
                else
                {
                    // If Tag holds a color, it is selected again; otherwise the box is cleared
                    // before the command runs.
                    ColorObject color = (ColorObject)cbox.Tag;
                    if (color != null)
                        selectColor(cbox, color);
                    else cbox.SelectedIndex = -1;
                    if (selection.Equals(MENU_ITEM_MEASURE))
                    {
                        measureColor(cbox);
                    }
                    else if (selection.Equals(MENU_ITEM_IMPORT_FILE))
                    {
                        importColorFromFile(cbox);
                    }
                    else if (selection.Equals(MENU_ITEM_IMPORT_SERVER))
                    {
                        importColorFromDatabase(cbox);
                    }
                    else if (selection.Equals(MENU_ITEM_IMPORT_PANTONELIVE))
                    {
                        if (canImportColorsFromPantoneLIVE())
                        {
                            PantoneLiveTreeSelection(cbox);
                        }
                    }
                }
            }
            else if (cbox.SelectedItem is ColorObject)
            {
                // save SpecColors in combo box Tags for future scrolling
                cbox.Tag = cbox.SelectedItem;
                // show L*a*b values

                if (cbox == grayBal100ComboBox)
                    setLabFromComboBox(cbox, grayBal100LDial, grayBal100ADial, grayBal100BDial);
                else if (cbox == grayBal75ComboBox)
                    setLabFromComboBox(cbox, grayBal75LDial, grayBal75ADial, grayBal75BDial);
                else if (cbox == grayBal50ComboBox)
                    setLabFromComboBox(cbox, grayBal50LDial, grayBal50ADial, grayBal50BDial);
                else if (cbox == grayBal25ComboBox)
                    setLabFromComboBox(cbox, grayBal25LDial, grayBal25ADial, grayBal25BDial);

                updateCustomLabel();
            }
            updateControls();
            if (InksChanged != null) InksChanged(this, new EventArgs());
        }

        /// <summary>
        /// Follows the same flow for the G7 boxes. The false argument matches the one used for
        /// these rows everywhere in this file. A box that matches none of the seven updates no
        /// dials but still refreshes the custom label.
        /// </summary>
        private void g7ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (!(sender is ComboBox)) return; // this also handles valid = null
            ComboBox cbox = (ComboBox)sender;

            if (cbox.SelectedItem is String)
            {
                String selection = (String)cbox.SelectedItem;
                if (selection.Equals(MENU_ITEM_FILL_AT_RUNTIME))
                {
                }
                else
                {
                    ColorObject color = (ColorObject)cbox.Tag;
                    if (color != null)
                        selectColor(cbox, color);
                    else cbox.SelectedIndex = -1;
                    if (selection.Equals(MENU_ITEM_MEASURE))
                    {
                        measureColor(cbox);
                    }
                    else if (selection.Equals(MENU_ITEM_IMPORT_FILE))
                    {
                        importColorFromFile(cbox);
                    }
                    else if (selection.Equals(MENU_ITEM_IMPORT_SERVER))
                    {
                        importColorFromDatabase(cbox);
                    }
                    else if (selection.Equals(MENU_ITEM_IMPORT_PANTONELIVE))
                    {
                        if (canImportColorsFromPantoneLIVE())
                        {
                            PantoneLiveTreeSelection(cbox);
                        }
                    }
                }
            }
            else if (cbox.SelectedItem is ColorObject)
            {
                // save SpecColors in combo box Tags for future scrolling
                cbox.Tag = cbox.SelectedItem;
                // show L*a*b values
                if (cbox == g7_cmy25ComboBox)
                    setLabAndDensityFromComboBox(cbox, false, g7_25LDial, g7_25ADial, g7_25BDial, g7_25DDial);
                else if (cbox == g7_cmy50ComboBox)
                    setLabAndDensityFromComboBox(cbox, false, g7_50LDial, g7_50ADial, g7_50BDial, g7_50DDial);
                else if (cbox == g7_cmy75ComboBox)
                    setLabAndDensityFromComboBox(cbox, false, g7_75LDial, g7_75ADial, g7_75BDial, g7_75DDial);

                else if (cbox == g7_k25ComboBox)
                    setLandDensityFromComboBox(cbox, g7_k25LDial, g7_k25DDial);
                else if (cbox == g7_k50ComboBox)
                    setLandDensityFromComboBox(cbox, g7_k50LDial, g7_k50DDial);
                else if (cbox == g7_k75ComboBox)
                    setLandDensityFromComboBox(cbox, g7_k75LDial, g7_k75DDial);

                else if (cbox == g7_cmy100ComboBox)
                    setLabFromComboBox(cbox, g7_100LDial, g7_100ADial, g7_100BDial);

                updateCustomLabel();
            }
            updateControls();
            if (InksChanged != null) InksChanged(this, new EventArgs());
        }

        /// <summary>
        /// The dialog is loaded with the database's custom curve list and writes it back only on
        /// OK. If the write fails, LastError is shown and the menus stay as they were.
        /// </summary>
        private void customTVICurveButton_Click(object sender, EventArgs e)
        {
            TVICurvesDlg dlg = new TVICurvesDlg();
            dlg.TVICurves = ChromaDatabase.GlobalChromaDatabase.GetCustomTVICurveList(false);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (!ChromaDatabase.GlobalChromaDatabase.SetCustomTVICurveList(dlg.TVICurves))
                {
                    MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                }
                else
                {
                    // reload menus
                    SaveToJob(ref m_job);
                    loadTintMenusFromJob(m_job);
                    loadTintSelectionsFromJob(m_job);
                }
            }
        }

        // MARK: public methods for Admin

        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            // Prepares the panel for admin use, where there is no job profile. The loading guard
            // is held for the whole setup and then put back to its prior value. The year menu is
            // loaded first because the backer menu is filled from its current selection.
            bool lastLoadingValue = m_isLoading;
            m_isLoading = true;
            loadStdYearMenu();
            loadStdBackerMenu(StdYearMenuSelection);
            loadAniloxMenu(dbase.SelectAniloxLookupTables());

            GlobalPreference prefs = dbase.GetGlobalPreference(false, false);
            // Only the preferences and the profile are set here; no job selections are loaded by
            // this method.
            m_prefs = prefs;
            m_profile = null; // not applicable in QA

            updateOpenColorMenuOptions();
            updateTopControlPositions();
            updateControls();
            m_isLoading = lastLoadingValue;
        }

        // MARK: private utility functions

        private void setSubstrateColor(ColorObject value)
        {
            // A null color is ignored. A color already in the list is selected and stored in Tag.
            // A named color not in the list is inserted at index 0 so it can be selected. A name
            // that is blank after Trim, for example "   ", shows fill at runtime and leaves Tag
            // unchanged.
            if (value == null) return;

            if (containsColor(substrateComboBox, value))
            {
                selectColor(substrateComboBox, value);
                substrateComboBox.Tag = value;
            }
            else if (value.Name.Trim().Length > 0)
            {
                // put item at top of combo box
                substrateComboBox.Items.Insert(0, value);
                selectColor(substrateComboBox, value);
                substrateComboBox.Tag = value;
            }
            else substrateComboBox.SelectedItem = MENU_ITEM_FILL_AT_RUNTIME;
        }

        private void loadSubstrateSelectionFromJob(Job job)
        {
            // The previous guard value is saved so this can run inside another load without
            // clearing the outer guard.
            bool lastLoadingValue = m_isLoading;
            m_isLoading = true;
        
            if (m_hasPAPER)
            {
                // If the job defines no substrate standard, the paper standard comes from G7 when
                // G7 is selected and from ISO for any other selection. The dials are refreshed
                // even when no color was found.
                ColorObject sc = job.FindStandardForSubstrate();
                if (sc == null)
                {
                    if (isG7StandardSelected()) sc = findG7ColorStandard(G7Color.PAP);
                    else sc = findIsoColorStandard(ISOColor.PAP);
                }
                setSubstrateColor(sc);
                setLabFromComboBox(substrateComboBox, subLDial, subADial, subBDial);
            }

            m_isLoading = lastLoadingValue;
        }

        private void loadSolidColorSelectionsFromJob(Job job)
        {
            bool lastLoadingValue = m_isLoading;
            m_isLoading = true;

            // get the solid standards defined in the spec job
            ColorObject[] sc = job.FindSolidStandards();
            if (sc.Length > 0)
            {
                for (int i = 0; i < sc.Length; i++)
                {
                    ComboBox cBox = findSolidComboBoxByIndex(i);
                    if (cBox != null)
                    {
                        // set Spec job color in correct combo box
                        selectColor(cBox, sc[i]);
                    }
                }
            }
            else
            {
                // A job with no solid standards falls back to the G7 or ISO standard solids,
                // depending on the selected standard.
                if (isG7StandardSelected()) selectG7StandardSolidColors();
                else selectISOStandardSolidColors();
            }
            // visibility for solid Lab and density dials
            int numDensity = 0;
            int numLab = 0;
            for (int i = 0; i < m_solidRows.Length; i++)
            {
                bool isLabVisible = false;
                bool isDensityVisible = false;
                // Visibility is decided before the dials are filled, and each row starts from
                // false. A row whose patch is not solid therefore counts toward neither total.
                updateProcessSolidDialVisibility(i, ref isLabVisible, ref isDensityVisible);
                setSolidLabAndDensityFromComboBox(m_solidRows[i].comboBox);
                if (isLabVisible) numLab++;
                if (isDensityVisible) numDensity++;
            }
            // for Lab and density group labels
            L_label.Visible = (numLab > 0);
            a_label.Visible = (numLab > 0);
            b_label.Visible = (numLab > 0);

            densityLabel.Visible = (numDensity > 0);

            // these are used in updateControls()
            m_solidDensityCount = numDensity;
            // The tint controls and color bar are updated after all solid rows are settled, since
            // both are derived from the solids.
            updateTintControlsFromSolids();
            updateColorBarFromSolids();
            m_isLoading = lastLoadingValue;
        }

        /// <summary>
        /// The row's patch color decides which job flags apply: a process solid uses the process
        /// flags, a spot solid uses the spot flags. DE flags drive L, a and b, and DD flags drive
        /// density. A patch that is not solid leaves the dials and both ref values untouched.
        /// </summary>
        private void updateProcessSolidDialVisibility(int i, ref bool isLabVisible, ref bool isDensityVisible)
        {
            if (!m_solidRows[i].patchColorObj.IsSpot() && m_solidRows[i].patchColorObj.IsSolid)
            {
                // this is the only place we decide visibility of dials (process colors)
                m_solidRows[i].LDial.Visible = m_job.AllowProcessSolidsDE;
                m_solidRows[i].ADial.Visible = m_job.AllowProcessSolidsDE;
                m_solidRows[i].BDial.Visible = m_job.AllowProcessSolidsDE;
                m_solidRows[i].DDial.Visible = m_job.AllowProcessSolidsDD;
                isLabVisible = m_job.AllowProcessSolidsDE;
                isDensityVisible = m_job.AllowProcessSolidsDD;
            }

            // this is the only place we decide visibility of dials (spot colors)
            if (m_solidRows[i].patchColorObj.IsSpot() && m_solidRows[i].patchColorObj.IsSolid)
            {
                m_solidRows[i].LDial.Visible = m_job.AllowSpotSolidsDE;
                m_solidRows[i].ADial.Visible = m_job.AllowSpotSolidsDE;
                m_solidRows[i].BDial.Visible = m_job.AllowSpotSolidsDE;
                m_solidRows[i].DDial.Visible = m_job.AllowSpotSolidsDD;
                isLabVisible = m_job.AllowSpotSolidsDE;
                isDensityVisible = m_job.AllowSpotSolidsDD;
            }

        }

        /// <summary>
        /// Each present overprint is taken from the job first, then from the G7 or ISO standard. If
        /// both are missing, the box keeps its current item, but the dials are still refreshed from
        /// whatever it shows.
        /// </summary>
        private void loadOverprintSelectionsFromJob(Job job)
        {
            bool lastLoadingValue = m_isLoading;
            m_isLoading = true;

            if (m_hasMY)
            {
                // The same lookup is repeated for CY and CM; only the color type, the box and its
                // Tag differ.
                ColorObject myColor = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.MY);
                if (myColor == null)
                {
                    if (isG7StandardSelected()) myColor = findG7ColorStandard(G7Color.MY);
                    else myColor = findIsoColorStandard(ISOColor.MY);
                }
                if (myColor != null)
                {
                    selectColor(myComboBox, myColor);
                    myComboBox.Tag = myColor;
                }
                setOverprintLabAndTrapFromComboBox(myComboBox);
            }
            if (m_hasCY)
            {
                ColorObject cyColor = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CY);
                if (cyColor == null)
                {
                    if (isG7StandardSelected()) cyColor = findG7ColorStandard(G7Color.CY);
                    else cyColor = findIsoColorStandard(ISOColor.CY);
                }
                if (cyColor != null)
                {
                    selectColor(cyComboBox, cyColor);
                    cyComboBox.Tag = cyColor;
                }
                setOverprintLabAndTrapFromComboBox(cyComboBox);
            }
            if (m_hasCM)
            {
                ColorObject cmColor = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CM);
                if (cmColor == null)
                {
                    if (isG7StandardSelected()) cmColor = findG7ColorStandard(G7Color.CM);
                    else cmColor = findIsoColorStandard(ISOColor.CM);
                }
                if (cmColor != null)
                {
                    selectColor(cmComboBox, cmColor);
                    cmComboBox.Tag = cmColor;
                }
                setOverprintLabAndTrapFromComboBox(cmComboBox);
            }

            m_isLoading = lastLoadingValue;
        }

        private void loadGrayBalanceSelectionsFromJob(Job job)
        {
            // Each row saves and restores the guard on its own. Only the 100% row has a fallback,
            // the ISO CMY standard; the 25, 50 and 75 rows keep their current selection when the
            // job defines none.
            if (m_hasCMY25)
            {
                bool lastLoadingValue = m_isLoading;
                m_isLoading = true;
                ColorObject gray25 = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY25);
                if (gray25 != null)
                {
                    selectColor(grayBal25ComboBox, gray25);
                    grayBal25ComboBox.Tag = gray25;
                }
                setLabFromComboBox(grayBal25ComboBox, grayBal25LDial, grayBal25ADial, grayBal25BDial);
                m_isLoading = lastLoadingValue;
            }
            if (m_hasCMY50)
            {
                bool lastLoadingValue = m_isLoading;
                m_isLoading = true;
                ColorObject gray50 = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY50);
                if (gray50 != null)
                {
                    selectColor(grayBal50ComboBox, gray50);
                    grayBal50ComboBox.Tag = gray50;
                }
                setLabFromComboBox(grayBal50ComboBox, grayBal50LDial, grayBal50ADial, grayBal50BDial);
                m_isLoading = lastLoadingValue;
            }
            if (m_hasCMY75)
            {
                bool lastLoadingValue = m_isLoading;
                m_isLoading = true;
                ColorObject gray75 = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY75);
                if (gray75 != null)
                {
                    selectColor(grayBal75ComboBox, gray75);
                    grayBal75ComboBox.Tag = gray75;
                }
                setLabFromComboBox(grayBal75ComboBox, grayBal75LDial, grayBal75ADial, grayBal75BDial);
                m_isLoading = lastLoadingValue;
            }
            if (m_hasCMY100)
            {
                bool lastLoadingValue = m_isLoading;
                m_isLoading = true;
                // The full three-color overprint type CMY is what fills the 100% gray balance row.
                ColorObject gray100 = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY);
                if (gray100 == null)
                {
                    gray100 = findIsoColorStandard(ISOColor.CMY);
                }
                if (gray100 != null)
                {
                    selectColor(grayBal100ComboBox, gray100);
                    grayBal100ComboBox.Tag = gray100;
                }
                setLabFromComboBox(grayBal100ComboBox, grayBal100LDial, grayBal100ADial, grayBal100BDial);
                m_isLoading = lastLoadingValue;
            }
        }

        private void loadG7SelectionsFromJob(Job job)
        {
            // Each present G7 row is taken from the job by color type, then from the G7 standard,
            // before its dials are refreshed from the box.
            if (m_hasCMY25)
            {
                bool lastLoadingValue = m_isLoading;
                m_isLoading = true;
                ColorObject cmy25 = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY25);
                if (cmy25 == null)
                {
                    cmy25 = findG7ColorStandard(G7Color.CMY25);
                }
                if (cmy25 != null)
                {
                    selectColor(g7_cmy25ComboBox, cmy25);
                    g7_cmy25ComboBox.Tag = cmy25;
                }
                setLabAndDensityFromComboBox(g7_cmy25ComboBox, false, g7_25LDial, g7_25ADial, g7_25BDial, g7_25DDial);
                m_isLoading = lastLoadingValue;
            }
            if (m_hasCMY50)
            {
                bool lastLoadingValue = m_isLoading;
                m_isLoading = true;
                ColorObject cmy50 = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY50);
                if (cmy50 == null)
                {
                    cmy50 = findG7ColorStandard(G7Color.CMY50);
                }
                if (cmy50 != null)
                {
                    selectColor(g7_cmy50ComboBox, cmy50);
                    g7_cmy50ComboBox.Tag = cmy50;
                }
                setLabAndDensityFromComboBox(g7_cmy50ComboBox, false, g7_50LDial, g7_50ADial, g7_50BDial, g7_50DDial);
                m_isLoading = lastLoadingValue;
            }
            if (m_hasCMY75)
            {
                bool lastLoadingValue = m_isLoading;
                m_isLoading = true;
                ColorObject cmy75 = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY75);
                if (cmy75 == null)
                {
                    cmy75 = findG7ColorStandard(G7Color.CMY75);
                }
                if (cmy75 != null)
                {
                    selectColor(g7_cmy75ComboBox, cmy75);
                    g7_cmy75ComboBox.Tag = cmy75;
                }
                setLabAndDensityFromComboBox(g7_cmy75ComboBox, false, g7_75LDial, g7_75ADial, g7_75BDial, g7_75DDial);
                m_isLoading = lastLoadingValue;
            }
            if (m_hasCMY100)
            {
                bool lastLoadingValue = m_isLoading;
                m_isLoading = true;
                ColorObject cmy100 = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY);
                if (cmy100 == null)
                {
                    cmy100 = findG7ColorStandard(G7Color.CMY100);
                }
                if (cmy100 != null)
                {
                    selectColor(g7_cmy100ComboBox, cmy100);
                    g7_cmy100ComboBox.Tag = cmy100;
                }
                setLabFromComboBox(g7_cmy100ComboBox, g7_100LDial, g7_100ADial, g7_100BDial);
                m_isLoading = lastLoadingValue;
            }
            if (m_hasK25)
            {
                bool lastLoadingValue = m_isLoading;
                m_isLoading = true;
                // Black tints are found by color type K together with the dot percent, here 25;
                // the 50 and 75 rows below differ only in that value.
                ColorObject k25 = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 25d);
                if (k25 == null)
                {
                    k25 = findG7ColorStandard(G7Color.K25);
                }
                if (k25 != null)
                {
                    selectColor(g7_k25ComboBox, k25);
                    g7_k25ComboBox.Tag = k25;
                }
                setLandDensityFromComboBox(g7_k25ComboBox, g7_k25LDial, g7_k25DDial);
                m_isLoading = lastLoadingValue;
            }
            if (m_hasK50)
            {
                bool lastLoadingValue = m_isLoading;
                m_isLoading = true;
                ColorObject k50 = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 50d);
                if (k50 == null)
                {
                    k50 = findG7ColorStandard(G7Color.K50);
                }
                if (k50 != null)
                {
                    selectColor(g7_k50ComboBox, k50);
                    g7_k50ComboBox.Tag = k50;
                }
                setLandDensityFromComboBox(g7_k50ComboBox, g7_k50LDial, g7_k50DDial);
                m_isLoading = lastLoadingValue;
            }
            if (m_hasK75)
            {
                bool lastLoadingValue = m_isLoading;
                m_isLoading = true;
                ColorObject k75 = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 75d);
                if (k75 == null)
                {
                    k75 = findG7ColorStandard(G7Color.K75);
                }
                if (k75 != null)
                {
                    selectColor(g7_k75ComboBox, k75);
                    g7_k75ComboBox.Tag = k75;
                }
                setLandDensityFromComboBox(g7_k75ComboBox, g7_k75LDial, g7_k75DDial);
                m_isLoading = lastLoadingValue;
            }
        }

        private ComboBox findTintComboBoxByIndex(int index)
        {
            // A zero-based index maps to a one-based control name: index 0 looks for
            // "tintComboBox1". Only the siblings of tintComboBox1 are searched, and null is
            // returned when no name matches. Callers here use the result directly, so every index
            // below m_numTints needs a matching box.
            String findName = String.Format("tintComboBox{0:D}", index + 1);
            Control parent = tintComboBox1.Parent;
            foreach (Control cbox in parent.Controls)
            {
                if (cbox is ComboBox)
                {
                    if (cbox.Name == findName)
                    {
                        return (ComboBox)cbox;
                    }
                }
            }
            return null;
        }

        private Label findTintLabelByIndex(int index)
        {
            // Uses the same naming scheme for labels: index 2 looks for "tintLabel3" among
            // tintLabel1's siblings.
            String findName = String.Format("tintLabel{0:D}", index + 1);
            Control parent = tintLabel1.Parent;
            foreach (Control control in parent.Controls)
            {
                if (control is Label)
                {
                    if (control.Name == findName)
                    {
                        return (Label)control;
                    }
                }
            }
            return null;
        }

        private LineGraph findTintGraphByIndex(int index)
        {
            // Uses the same naming scheme for graphs: index 0 looks for "tintLineGraph1" among
            // tintLineGraph1's siblings. Null is returned when none matches.
            String findName = String.Format("tintLineGraph{0:D}", index + 1);
            Control parent = tintLineGraph1.Parent;
            foreach (Control control in parent.Controls)
            {
                if (control is LineGraph)
                {
                    if (control.Name == findName)
                    {
                        return (LineGraph)control;
                    }
                }
            }

            return null;
        }

        private bool selectColor(ComboBox cbox, ColorObject color)
        {
            // A color whose trimmed name is empty selects fill at runtime and counts as found,
            // without searching the items or updating Tag.
            if ((color != null) && String.IsNullOrEmpty(color.Name.Trim()))
            {
                cbox.SelectedItem = MENU_ITEM_FILL_AT_RUNTIME;
                return true;
            }
            int solidIndex = -1;
            // Solid boxes carry their row index as an Int32 in Tag. Other boxes keep a ColorObject
            // there, which leaves solidIndex at -1 and skips the row update.
            if (cbox.Tag is Int32) solidIndex = (Int32)cbox.Tag;
            for (int i = 0; i < cbox.Items.Count; i++)
            {
                if (cbox.Items[i] is ColorObject)
                {
                    ColorObject col = (ColorObject)cbox.Items[i];
                    // The first ColorObject item that areColorsEqual matches is selected; string
                    // command entries are skipped. It returns false when nothing matches, leaving
                    // the selection unchanged.
                    if (areColorsEqual(col, color))
                    {
                        cbox.SelectedIndex = i;
                        if (solidIndex != -1)
                        {
                            m_solidRows[solidIndex].selColorObj = color; // make sure the solid structure has the new color in it
                            setSolidLabAndDensityFromComboBox(cbox); // force dials to update with new color
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        private void selectTVICurveByName(ComboBox cbox, string name)
        {
            // Selects the first ColorTVI item whose name matches exactly. If none matches, the
            // selection stays as it was.
            foreach (Object obj in cbox.Items)
            {
                if (obj is ColorTVI)
                {
                    if (((ColorTVI)obj).Name == name)
                    {
                        cbox.SelectedItem = obj;
                        break;
                    }
                }
            }
        }

        private void selectISOStandardTintCurves()
        {
            // The backer's first ISO curve is the default for every tint box. If no ISO curves
            // exist for the backer, the method returns without touching any box.
            ColorTVI[] tviCurves = findIsoTVICurvesForCurrentBacker();
            if (tviCurves.Length < 1) return;

            // default to first TVI curve
            for (int i = 0; i < m_numTints; i++) // m_numTints = 4 or 5
            {
                ColorTVI curveTVI = tviCurves[0];
                // look for saved tvi curve name and adjust here, if found
                ComboBox cBox = findTintComboBoxByIndex(i);
                // When a box's Tag holds a picked color, the ISO standard for the current standard
                // and that color's type is looked up. Its own TVI curve replaces the default only
                // if it has TVI values.
                if (cBox.Tag is ColorObject)
                {
                    ColorObject pickedColor = (ColorObject)cBox.Tag;
                    ColorObject selStdColor = ISOColors.GlobalIsoColors.FindColorByType(currentStandard(), pickedColor.GetColorType());
                    if (selStdColor != null && selStdColor.HasColorValueType(DensCalType.TVI))
                    {
                        curveTVI = selStdColor.GetTVI();
                    }
                }
                selectTVICurveByName(cBox, curveTVI.Name);
            }
        }

        private void selectFOGRAStandardTintCurves()
        {
            // Uses the same steps as the ISO version, but takes both the curve list and the
            // per-color standard from the FOGRA tables.
            ColorTVI[] tviCurves = findFograTVICurvesForCurrentBacker();
            if (tviCurves.Length < 1) return;

            // default to first TVI curve
            for (int i = 0; i < m_numTints; i++) // m_numTints = 4 or 5
            {
                ColorTVI curveTVI = tviCurves[0];
                // look for saved tvi curve name and adjust here, if found
                ComboBox cBox = findTintComboBoxByIndex(i);
                if (cBox.Tag is ColorObject)
                {
                    ColorObject pickedColor = (ColorObject)cBox.Tag;
                    String curStd = currentStandard();
                    ColorCMYKPlusN.ColorType typ = pickedColor.GetColorType();
                    ColorObject selStdColor = FOGRAColors.GlobalFOGRAColors.FindColorByType(curStd, typ);
                    if (selStdColor != null && selStdColor.HasColorValueType(DensCalType.TVI))
                    {
                        curveTVI = selStdColor.GetTVI();
                    }
                }
                selectTVICurveByName(cBox, curveTVI.Name);
            }
        }

        private void selectDefaultTintCurves()
        {
            // If the database has no default curve, no tint box is changed.
            ColorTVI tvi = ChromaDatabase.GlobalChromaDatabase.GetDefaultTVICurve();
            if (tvi != null)
            {
                for (int i = 0; i < m_numTints; i++) // m_numTints = 4 or 5
                {
                    ComboBox cBox = findTintComboBoxByIndex(i);
                    selectTVICurveByName(cBox, tvi.Name);
                }
            }
        }

        // an undefined (PANTONE G7/FOGRA/ISO) tint curve prevents a job from being initialized
        private bool isValidTVICurve(ColorTVI tvi)
        {
            // A curve needs a non-empty name and at least three points. A named curve with two
            // points is rejected, while one with three is accepted.
            if (tvi.Name.Length == 0) return false;
            else if (tvi.Points.Length < 3) return false;
            return true;
        }

    }
}
