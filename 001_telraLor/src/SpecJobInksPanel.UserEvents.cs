/*
 * Handles the user's actions on the inks panel. It imports color standards from the color database
 * or PantoneLIVE into the panel's combo boxes, reacts to a change of standard year, decides
 * whether the custom label shows, and moves text selection along the solid-row Lab and density
 * dials. Every import path first calls canImportColors, then runs a dialog, then hands each color
 * to insertNewColor on a chosen combo box, where a return of 0 is treated as "already exists". The
 * standard-year handler saves the screen into m_job, rebuilds the menus from m_job, applies the
 * chosen standard's defaults and writes the values back to the dials, all behind the m_isLoading
 * flag. These methods share m_job, m_profile, m_solidRows and the m_has* flags that say which rows
 * the panel shows.
 */
using System;
using Zalterix.Object;
using telraLor.Strings;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls;
using System.Collections.Generic;
using PelvaNix;
using System.Linq;
using Job = Zalterix.Object.Job;
using Tolerance = Zalterix.Object.Tolerance;

namespace telraLor
{
    public partial class SpecJobInksPanel : UserControl
    {
        #region User Events

        /// <summary>
        /// user selected import colors from DB
        /// </summary>
        /// <returns>false if cancelled</returns>
        private bool importColorsFromDatabase()
        {
            // check for 8 color limit
            if (!canImportColors())
            {
                // A refused import returns false, the same result the caller gets when the user
                // cancels the dialog.
                MessageBox.Show(MessageBoxStrings.MaximumColorsImported);
                return false;
            }

            // load the color standards
            if (!ChromaDatabase.GlobalChromaDatabase.ColorLibrariesLoaded)
            {
                // The libraries are loaded only while ColorLibrariesLoaded is false, so later
                // imports skip this block. The load blocks, so a modeless wait dialog with its
                // progress bar hidden and a wait cursor stand in for progress.
                WaitDlg waitDlg = new WaitDlg();
                waitDlg.ProgressBar.Hide();
                waitDlg.Show();
                waitDlg.Message = WaitMessageStrings.LoadingColorStandards;
                this.Cursor = Cursors.WaitCursor;

                // Color values and color attributes are requested and TVI data is not. The fourth
                // argument is passed as false as it stands.
                bool bLoadColorValues = true;
                bool bLoadTVI = false;
                bool bLoadColorAttributes = true;
                bool bOK = ChromaDatabase.GlobalChromaDatabase.LoadColorLibraryList(bLoadColorValues, bLoadTVI, bLoadColorAttributes, false);

                // The cursor and wait dialog are restored before the result is checked, so a
                // failed load does not leave the panel in the wait state. On failure the global
                // database's LastError is shown and the import ends as if cancelled.
                this.Cursor = Cursors.Default;
                waitDlg.Close();
                if (!bOK)
                {
                    MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                    return false;
                }
            }

            // open the select colors dlg
            SelectColorsDlg dlg = new SelectColorsDlg(null, false);

            // load db color libraries
            dlg.LoadColorLibraries(ChromaDatabase.GlobalChromaDatabase.ColorLibraryList);

            // load profile colors
            ProcessColorProfile profile = m_isEditingProfile ? null : m_profile;
            // Profile colors are offered only when the panel is not editing a profile. They are
            // withheld for a saved job (Id not -1) that already uses a profile of the same name.
            // Example: a new job with Id -1 and profile P passes P; a saved job whose
            // ProcessColorProfileName equals P.Name passes null.
            if (profile != null && m_job.Id != -1 && m_job.ProcessColorProfileName == profile.Name)
                profile = null;
            // The colors already chosen on the panel seed the dialog, keyed by group as
            // GetAllSelectedColors builds them.
            dlg.LoadColorsFromSelected(GetAllSelectedColors(), m_job, profile, false);

            // show dlg
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // add all colors
                updateMenusWithImportedColors(dlg.SelectedColors);
                // True means the user confirmed and the chosen colors have already gone through
                // updateMenusWithImportedColors.
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// get all the standards in the menus
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, ColorObject[]> GetAllSelectedColors()
        {
            // The possible keys are "substrates", "solids", "overprints", "grays", "g7Cmys" and
            // "g7Ks". A key is added only when its group is enabled and its getter returned
            // non-null, so a reader must not assume every key exists. An empty dictionary is
            // returned when nothing qualifies.
            Dictionary<string, ColorObject[]> selectedColors = new Dictionary<string, ColorObject[]>();

            // add substrate
            if (m_hasPAPER && substrateComboBox.Enabled && substrateComboBox.SelectedItem != null && substrateComboBox.SelectedItem is ColorObject)
            {
                // The selected substrate is copied before its ObjectType is forced to Substrate,
                // so the item held by the combo box keeps its own type.
                ColorObject substrateColor = new ColorObject((ColorObject)substrateComboBox.SelectedItem);
                substrateColor.ObjectType = ColorObjectType.Substrate;
                selectedColors.Add("substrates", new ColorObject[] { substrateColor });
            }

            // Solids and tints come back together from one call. The same false, false arguments
            // are passed to the overprint and gray balance getters below.
            var solids = getSolidAndTintStandards(false, false);

            // add solids
            if (solids != null)
                selectedColors.Add("solids", solids);

            // add overprints
            ColorObject[] overprints = getOverprintStandards(false, false);
            if (overprints != null)
                selectedColors.Add("overprints", overprints);

            // add grays
            if (m_job.AllowGrayBalanceDE)
            {
                // Gray balance standards are added only when the job allows gray balance DE.
                var grays = getGrayBalanceStandards(false, false);
                if (grays != null)
                    selectedColors.Add("grays", grays);
            }

            // add g7
            if (m_job.AllowG7DLCh)
            {
                // The G7 getter returns its own dictionary, and both keys are read with the
                // indexer. A non-null result missing either "g7Cmys" or "g7Ks" would throw
                // KeyNotFoundException here.
                Dictionary<string, ColorObject[]> g7Colors = getG7StandardsFromCb(false);
                if (g7Colors != null)
                {
                    selectedColors.Add("g7Cmys", g7Colors["g7Cmys"]);
                    selectedColors.Add("g7Ks", g7Colors["g7Ks"]);
                }
            }
            // The caller passes this map straight to the select colors dialog.
            return selectedColors;
        }

        /// <summary>
        /// update menus with imported colors
        /// </summary>
        /// <param name="importedColors">colors</param>
        private void updateMenusWithImportedColors(ColorObject[] importedColors)
        {
            // Each color rejected by insertNewColor is collected here. The first rejection adds
            // the ColorAlreadyExists header and a blank line, then each rejected name follows on
            // its own line.
            string duplicateName = string.Empty;

            // insert each color
            foreach (ColorObject color in importedColors)
            {
                // clean up colors for imported colors from database
                if (color.HasColorValueType(ColorValueType.eColorValue_PMS) && color.HasColorValueType(ColorValueType.Lab))
                    color.RemoveColorValue(ColorValueType.eColorValue_PMS);

                // Lab takes priority. When a color has Lab, its PMS value and its Ref31 value are
                // removed. Example: a color holding PMS, Lab and Ref31 keeps Lab only of those
                // three, while a color holding only Ref31 keeps it and is still inserted. A color
                // left with neither Lab nor Ref31 is skipped.
                if (color.HasColorValueType(ColorValueType.Lab) && color.HasColorValueType(ColorValueType.Ref31))
                    color.RemoveColorValue(ColorValueType.Ref31);

                // skip colors with no values
                if (!color.HasColorValueType(ColorValueType.Lab) && !color.HasColorValueType(ColorValueType.Ref31))
                    continue;

                // determine the combo box
                ComboBox cbox = null;
                // The category tests run in order: substrate, solid, overprint, gray balance,
                // tint. The first match decides the target. When the matching group's m_has flag
                // is false, cbox stays null and the color is skipped without any message.
                if (color.IsSubstrate)
                {
                    if (m_hasPAPER) cbox = substrateComboBox;
                }
                else if (color.IsSolid)
                {
                    // findSolidComboBoxByColor picks the solid row for the color. When it returns
                    // null, the color is skipped.
                    cbox = findSolidComboBoxByColor(color);
                }
                else if (color.IsOverprint)
                {
                    // Only CM, CY and MY overprints have a destination. Any other overprint type
                    // leaves cbox null.
                    switch (color.GetColorType())
                    {
                        case ColorCMYKPlusN.ColorType.CM: if (m_hasCM) cbox = cmComboBox; break;
                        case ColorCMYKPlusN.ColorType.CY: if (m_hasCY) cbox = cyComboBox; break;
                        case ColorCMYKPlusN.ColorType.MY: if (m_hasMY) cbox = myComboBox; break;
                    }
                }
                else if (color.IsGrayBalance)
                {
                    switch (color.GetColorType())
                    {
                        // Each gray balance step goes to the G7 tab's combo when isShowingG7Tab is
                        // true and to the gray balance tab's combo otherwise. The 100% gray uses
                        // the CMY color type with the m_hasCMY100 flag.
                        case ColorCMYKPlusN.ColorType.CMY25: if (m_hasCMY25) cbox = isShowingG7Tab() ? g7_cmy25ComboBox : grayBal25ComboBox; break;
                        case ColorCMYKPlusN.ColorType.CMY50: if (m_hasCMY50) cbox = isShowingG7Tab() ? g7_cmy50ComboBox : grayBal50ComboBox; break;
                        case ColorCMYKPlusN.ColorType.CMY75: if (m_hasCMY75) cbox = isShowingG7Tab() ? g7_cmy75ComboBox : grayBal75ComboBox; break;
                        case ColorCMYKPlusN.ColorType.CMY: if (m_hasCMY100) cbox = isShowingG7Tab() ? g7_cmy100ComboBox : grayBal100ComboBox; break;
                    }
                }
                else if (color.IsTint)
                {
                    // Only black tints are placed, and only while the G7 tab is showing. The dot
                    // percent is truncated to int, so 50.0 matches case 50, while 49.9 becomes 49
                    // and matches no case.
                    if (color.GetColorType() == ColorCMYKPlusN.ColorType.K)
                    {
                        switch ((int)color.GetDotPercent())
                        {
                            case 25: if (m_hasK25) cbox = isShowingG7Tab() ? g7_k25ComboBox : null; break;
                            case 50: if (m_hasK50) cbox = isShowingG7Tab() ? g7_k50ComboBox : null; break;
                            case 75: if (m_hasK75) cbox = isShowingG7Tab() ? g7_k75ComboBox : null; break;
                        }
                    }
                }

                // insert the new color
                if (cbox != null)
                {
                    // insertNewColor is called with true as its third argument. A return of 0
                    // means the combo box did not take the color.
                    if (insertNewColor(cbox, color, true) == 0)
                    {
                        // Example: if colors named A and B are both rejected, the text becomes the
                        // header, a blank line, then "A" and "B" on separate lines.
                        if (duplicateName.Length == 0)
                            duplicateName = MessageBoxStrings.ColorAlreadyExists + "\n\n";
                        duplicateName += color.Name + "\n";
                    }
                }
            }
        }

        /// <summary>
        /// user selected import color from DB (Expected to be RGB)
        /// </summary>
        /// <param name="cbox">combo box</param>
        private void importColorFromDatabase(ComboBox cbox)
        {
            // check for 8 color limit
            if (!canImportColors())
            {
                // With the limit reached, the tree dialog is never built.
                MessageBox.Show(MessageBoxStrings.MaximumColorsImported);
                return;
            }

            // open the tree view dialog
            WaitDlg waitDlg = new WaitDlg();
            // The wait state covers only the construction of ColorTreeViewDlg. It is cleared
            // before the dialog is shown modally, so the user sees no wait cursor while choosing.
            waitDlg.ProgressBar.Hide();
            waitDlg.Show();
            waitDlg.Message = WaitMessageStrings.LoadingColorStandards;
            this.Cursor = Cursors.WaitCursor;
            ColorTreeViewDlg dlg = new ColorTreeViewDlg();
            waitDlg.Close();
            this.Cursor = Cursors.Default;

            // if not cancelled
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // reset color type to unknown
                ColorObject color = dlg.SelectedColor;
                // A confirmed dialog with no selected color adds nothing and shows no message.
                if (color != null)
                {
                    // always copy RGB to empty copy of color
                    color = new ColorObject(color);

                    // always make solid color type
                    color.ObjectType = ColorObjectType.Standard;

                    // clean up colors for imported colors from database
                    if (color.HasColorValueType(ColorValueType.eColorValue_PMS) && color.HasColorValueType(ColorValueType.Lab))
                        color.RemoveColorValue(ColorValueType.eColorValue_PMS);

                    // This is the same Lab-over-PMS and Lab-over-Ref31 rule used for bulk imports.
                    // It runs on the copy made above, so the dialog's own object keeps all of its
                    // values.
                    if (color.HasColorValueType(ColorValueType.Lab) && color.HasColorValueType(ColorValueType.Ref31))
                        color.RemoveColorValue(ColorValueType.Ref31);

                    // The target combo box decides the CMYK+N type. When
                    // getSolidColorTypeFromComboBox returns Undefined, no CMYK+N entry is added
                    // and the color stays a plain Standard. Success refreshes the custom label; a
                    // duplicate shows ColorAlreadyExists.
                    ColorCMYKPlusN.ColorType colorType = getSolidColorTypeFromComboBox(cbox);
                    if (colorType != ColorCMYKPlusN.ColorType.Undefined)
                        color.AddCMYKPlusN(new ColorCMYKPlusN(colorType));

                    // add it
                    if (insertNewColor(cbox, color, true) == 0)
                        MessageBox.Show(MessageBoxStrings.ColorAlreadyExists);
                    else
                        updateCustomLabel();
                }
            }
        }

        /// <summary>
        /// Check if we can import colors from pantone live
        /// </summary>
        /// <returns>true if we can</returns>
        private bool canImportColorsFromPantoneLIVE()
        {
            // check for 8 color limit
            if (!canImportColors())
            {
                // The login check is reached only when the color limit still allows an import.
                MessageBox.Show(MessageBoxStrings.MaximumColorsImported);
                return false;
            }

            // The top-level control is passed only if it is a Form. Otherwise the as cast hands
            // null to the login check.
            return PantoneLIVELogin.CheckPantoneLIVELogin(this.TopLevelControl as Form);
        }


        /// <summary>
        /// user selected import color from Pantone LIVE
        /// </summary>
        /// <param name="cbox">combo box</param>
        private void PantoneLiveTreeSelection(ComboBox cbox)
        {
            // check for 8 color limit
            if (!canImportColors())
            {
                // With the limit reached, no PantoneLIVE dialog is built.
                MessageBox.Show(MessageBoxStrings.MaximumColorsImported);
                return;
            }
            // open the tree view dialog
            this.Cursor = Cursors.WaitCursor;
            // The dialog is built with the current PantoneLIVE handle. Its DialogResult is read
            // before it is ever shown, and Cancel at this point is taken to mean the data could
            // not be reached.
            PantoneLiveTreeViewDlg dlg = new PantoneLiveTreeViewDlg(Zalterix.PantoneLIVE.Pantone_Live.CurrentPantoneHandle);
            this.Cursor = Cursors.Default;

            // In that case only the access error is shown, and the tree dialog is not opened.
            if (dlg.DialogResult == DialogResult.Cancel)
            {
                MessageBox.Show(MasterLocalizationList.ErrorAccessingPLDataMsg);

            }
            else if (dlg.ShowDialog() == DialogResult.OK)
            {
                // get the selected color
                ColorObject color = dlg.SelectedColor;
                // This path inserts the dialog's own object, without copying it and without
                // resetting its ObjectType. That differs from importColorFromDatabase.
                if (color != null)
                {
                    // clean up color values
                    if (color.HasColorValueType(ColorValueType.eColorValue_PMS) && color.HasColorValueType(ColorValueType.Lab))
                        color.RemoveColorValue(ColorValueType.eColorValue_PMS);

                    // Lab again takes priority over PMS and Ref31 before insertion.
                    if (color.HasColorValueType(ColorValueType.Lab) && color.HasColorValueType(ColorValueType.Ref31))
                        color.RemoveColorValue(ColorValueType.Ref31);

                    // add it
                    if (insertNewColor(cbox, color, true) == 0)
                        MessageBox.Show(MessageBoxStrings.ColorAlreadyExists);
                    else
                        updateCustomLabel();

                    // overprint LAB values of a Pantone LIVE color can't be modified
                    if (color != null)
                    {
                        // A copy of the color is made, but only its PantoneColorID is read. When
                        // the ID is null or empty the nine dials are enabled, otherwise they are
                        // disabled. The three L, a and b dials of all the CM, CY and MY rows are
                        // set together, whichever combo box received the color.
                        ColorObject nonPantone_70Color = new ColorObject(color);
                        // Only overprint colors change the dials' enabled state. Any other color
                        // type leaves the dials as they were.
                        if (color.IsOverprint)
                        {
                            cmLDial.Enabled = string.IsNullOrEmpty(nonPantone_70Color.PantoneColorID);
                            cmADial.Enabled = string.IsNullOrEmpty(nonPantone_70Color.PantoneColorID);
                            cmBDial.Enabled = string.IsNullOrEmpty(nonPantone_70Color.PantoneColorID);
                            cyLDial.Enabled = string.IsNullOrEmpty(nonPantone_70Color.PantoneColorID);
                            cyADial.Enabled = string.IsNullOrEmpty(nonPantone_70Color.PantoneColorID);
                            cyBDial.Enabled = string.IsNullOrEmpty(nonPantone_70Color.PantoneColorID);
                            myLDial.Enabled = string.IsNullOrEmpty(nonPantone_70Color.PantoneColorID);
                            myADial.Enabled = string.IsNullOrEmpty(nonPantone_70Color.PantoneColorID);
                            myBDial.Enabled = string.IsNullOrEmpty(nonPantone_70Color.PantoneColorID);
                        }
                    }
                }
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// validates a job with the color drive T1/T2a tests
        /// </summary>
        /// <param name="cursor">change form cursor</param>
        /// <param name="m_job">job whose color drive setting is checked</param>
        /// <param name="job">job related details</param>
        /// <returns></returns>
        public static bool ValidateJobWithColorDrive(Cursor cursor, Job m_job, ref Job job)
        {
            // if no color drive then ok
            if (!m_job.EnableColorDrive)
                return true;

            // color drive waiting
            cursor = Cursors.WaitCursor;
            // The EnableColorDrive flag above is read from m_job. The requests are built from job,
            // which is passed by ref and receives the T1 response. A modeless wait dialog with its
            // progress bar hidden covers both round trips.
            WaitDlg waitDlg = new WaitDlg();
            waitDlg.ProgressBar.Hide();
            waitDlg.Show();
            waitDlg.Message = WaitMessageStrings.ValidatingJob;

            // T1 - send T1 request to validate job
            string responsePath = string.Empty;
            // The T1 request XML is built from job. CreateT1RequestXml also returns a response
            // path through its out parameter.
            string xml = ColorDriveUtils.CreateT1RequestXml(job, out responsePath);
            ColorDrive colorDrive = new ColorDrive();
            // One ColorDrive instance serves both requests, so LastXmlResponse, LastResponse and
            // LastResponseDetails always describe the latest exchange.
            bool isT1Valid = colorDrive.SendReceiveT1(xml);
            // isT2aValid starts as true, so when T1 fails the result and the message depend on T1
            // alone.
            bool isT2aValid = true;

            // healthy response, save it
            if (isT1Valid)
                job.ColorDriveXmlT1Response = colorDrive.LastXmlResponse;

            // T2a - send T2a request to identify required patches
            if (isT1Valid)
            {
                // create and send request
                xml = ColorDriveUtils.CreateT2aRequestXml(job);
                // T2a is sent only after T1 succeeded and its XML response was stored on job.
                isT2aValid = colorDrive.SendReceiveT2a(xml);

            }

            // list missing patches
            waitDlg.Close();
            cursor = Cursors.Default;

            // At most one message box is shown, and a T1 failure wins over a T2a failure.
            if (!isT1Valid)
            {
                // invalid t1
                string errors = colorDrive.LastResponseDetails.Length > 0 ? colorDrive.LastResponseDetails : colorDrive.LastResponse;
                // LastResponseDetails is shown when it is non-empty; otherwise the shorter
                // LastResponse is shown.
                MessageBox.Show(errors, MessageBoxStrings.CDMessages);
            }
            else if (!isT2aValid)
            {
                // The missing patches are listed from the families parsed out of the stored T1
                // response, not from the T2a reply.
                string message = MasterLocalizationList.MissingColorDriveRequiredPatches + " ";
                ColorDriveFamily[] families = ColorDriveUtils.FamiliesFromXmlT1Response(job.ColorDriveXmlT1Response);
                List<string> patches = new List<string>();

                // A family is skipped when its upper-cased name contains REG, VIS, OPA or GLS, or
                // when its patchType is empty.
                foreach (var family in families)
                {
                    if (family.name.ToUpper().Contains("REG"))
                        continue;

                    if (family.name.ToUpper().Contains("VIS"))
                        continue;

                    if (family.name.ToUpper().Contains("OPA"))
                        continue;

                    if (family.name.ToUpper().Contains("GLS"))
                        continue;

                    if (family.patchType.Length == 0)
                        continue;

                    string patch = family.patchType;
                    // A patch label is the patchType, followed by a space and the tint unless the
                    // tint is exactly "100". Example: patchType "C" with tint "50" gives "C 50",
                    // while tint "100" gives "C".
                    if (family.tint != "100")
                        patch += " " + family.tint;

                    // Repeated labels are dropped while first-seen order is kept, so each patch
                    // appears once in the message.
                    if (!patches.Contains(patch))
                        patches.Add(patch);
                }

                // Each patch goes on its own line after the header and its trailing space.
                foreach (var patch in patches)
                    message += patch + "\n";

                MessageBox.Show(message, MessageBoxStrings.CDError);
            }

            // True only when both tests passed. The method also returns true at once when color
            // drive is not enabled on m_job.
            return isT1Valid && isT2aValid;
        }

        /// <summary>
        /// Check if OK to move to next mode
        /// </summary>
        /// <param name="showWarning">true to show warning messages as to why we can't move forward</param>
        /// <returns>true if next is allowed</returns>
        public bool CanNext(bool showWarning)
        {
            // The groups are checked in a fixed order and the first failure stops the chain. Later
            // validators then show no warnings of their own, even when showWarning is true.
            if (!validateSubstrate(showWarning)) return false;
            if (!validateSolids(showWarning)) return false;
            if (!validateOverprints(showWarning)) return false;
            if (!validateGrayBalance(showWarning)) return false;
            if (!validateG7(showWarning)) return false;
            return true;
        }

        #endregion Public

        #region Private
        // menu commands
        private void stdYearComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // m_isLoading guards against re-entry. The reloads below change combo box selections,
            // which can raise this handler again, and the guard makes those nested calls return at
            // once.
            if (m_isLoading)
                return;
            m_isLoading = true;

            // backup any changes on the screen to the job
            saveSubstrateColors();
            // Order matters here. The on-screen values are saved to m_job first, because the load
            // calls below rebuild every menu from m_job and would otherwise drop unsaved edits.
            saveSolidColors();
            saveOverprintColors();
            saveGrayBalanceColors();
            saveG7Colors();

            //  load the reset of the menus
            loadStdBackerMenu(StdYearMenuSelection);
            // The controls are repositioned after the backer menu is reloaded, because whether the
            // backer combo shows depends on its new item count.
            updateTopControlPositions();

            // reset visible menus for the standard
            ColorObject subColor;
            // The menus are rebuilt from the saved job for the newly chosen standard before that
            // standard's defaults are selected.
            loadSubstrateMenuFromJob(m_job, out subColor, false);
            loadSolidMenusFromJob(m_job, false);
            loadTintMenusFromJob(m_job);
            loadOverprintMenusFromJob(m_job);
            loadGrayBalanceMenusFromJob(m_job);
            loadG7MenusFromJob(m_job);

            // update job from the screen setup
            if (StdYearMenuSelection == MENU_ITEM_G7)
            {
                // Each standard family selects its own defaults. G7 uses default tint curves and
                // G7 colors instead of gray balance, while the custom choice only resets the tint
                // curves and keeps the user's colors.
                selectG7StandardSubstrateColor();
                selectG7StandardSolidColors();
                selectDefaultTintCurves();
                selectG7StandardOverprintColors();
                selectG7StandardG7Colors();
            }
            else if (StdYearMenuSelection == MENU_ITEM_ISO_2004 || StdYearMenuSelection == MENU_ITEM_ISO_2007 || StdYearMenuSelection == MENU_ITEM_ISO_2013)
            {
                // The three ISO years share one set of selectors, which tell them apart through
                // the current menu selection.
                selectISOStandardSubstrateColor();
                selectISOStandardSolidColors();
                selectISOStandardTintCurves();
                selectISOStandardOverprintColors();
                selectISOStandardGrayBalanceColor();
            }
            else if (StdYearMenuSelection == MENU_ITEM_FOGRA)
            {
                // FOGRA selects its own substrate, solids, tint curves, overprints and gray
                // balance.
                selectFOGRAStandardSubstrateColor();
                selectFOGRAStandardSolidColors();
                selectFOGRAStandardTintCurves();
                selectFOGRAStandardOverprintColors();
                selectFOGRAStandardGrayBalanceColor();
            }
            else // custom
            {
                // Custom keeps every chosen color and changes only the tint curves.
                selectDefaultTintCurves();
            }

            // update labs from the selected colors, have to do this
            // to make sure we are using correct lab standard
            setLabFromComboBox(substrateComboBox, subLDial, subADial, subBDial);

            // solids
            for (int i = 0; i < m_solidRows.Length; i++)
            {
                // Each solid row's Lab and density dials are refreshed from the combo box entry
                // that the standard just selected.
                setSolidLabAndDensityFromComboBox(m_solidRows[i].comboBox);
            }

            // tints
            for (int i = 0; i < m_numTints; i++)
            {
                // Tint combos are reached by index from 0 up to m_numTints, and each pushes its
                // curve into the panel.
                ComboBox cbox = findTintComboBoxByIndex(i);
                setTintCurveFromComboBox(cbox);
            }

            // overprints
            if (m_hasMY) setOverprintLabAndTrapFromComboBox(myComboBox);
            // Only the overprint rows the panel shows are refreshed, in the order MY, CY, CM.
            if (m_hasCY) setOverprintLabAndTrapFromComboBox(cyComboBox);
            if (m_hasCM) setOverprintLabAndTrapFromComboBox(cmComboBox);

            // color tab
            if (isShowingG7Tab())
            {
                // On the G7 tab, CMY 25/50/75 get Lab and density, CMY100 gets Lab only, and the K
                // tints get L and density. Without the G7 tab, only the four gray balance Lab rows
                // are refreshed.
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
                // The gray balance tab fills Lab alone for each present gray step.
                if (m_hasCMY25) setLabFromComboBox(grayBal25ComboBox, grayBal25LDial, grayBal25ADial, grayBal25BDial);
                if (m_hasCMY50) setLabFromComboBox(grayBal50ComboBox, grayBal50LDial, grayBal50ADial, grayBal50BDial);
                if (m_hasCMY75) setLabFromComboBox(grayBal75ComboBox, grayBal75LDial, grayBal75ADial, grayBal75BDial);
                if (m_hasCMY100) setLabFromComboBox(grayBal100ComboBox, grayBal100LDial, grayBal100ADial, grayBal100BDial);
            }

            // Finish up
            m_isLoading = false;

            // clear the tolerances for the new standard
            m_job.Tolerances = new Tolerance[0];

            // synchronize the global standard with what the user picked
            telraLor.Properties.Settings.UserSettings.ColorStandard = currentStandard();
            // Before this point m_isLoading is cleared and the job's tolerances are emptied for
            // the new standard. The chosen standard is then saved to user settings so it persists.
            telraLor.Properties.Settings.UserSettings.Save();

            // update UI to new standard selection 
            updateCustomLabel();
            // The custom label is checked before the general control update.
            updateControls();
        }

        /// <summary>
        /// update control positions near top based on visible state of menus
        /// </summary>
        private void updateTopControlPositions()
        {
            // Layout runs left to right. It starts at stdYearComboBox.Left, uses the year combo's
            // horizontal margin as the gap, and moves the cursor "next" to each visible control's
            // Right plus that gap. Example: year Left 10, Right 110, margin 6 with an empty backer
            // list puts the anilox controls at 116.
            int spacing = stdYearComboBox.Margin.Horizontal;
            int next = stdYearComboBox.Left;

            // standard year
            if (m_profile != null)
            {
                // With a profile the whole standard picker is hidden, and next stays at the year
                // combo's Left, so the anilox controls take its place.
                standardLabel.Hide();
                stdYearComboBox.Hide();
                stdBackerComboBox.Hide();
            }
            else
            {
                standardLabel.Show();
                stdYearComboBox.Show();
                next = stdYearComboBox.Right + spacing;

                // standard backer always on for NO BACKER
                if (stdBackerComboBox.Items.Count > 0)
                {
                    // The backer combo itself is not moved. Only its Right is read to place what
                    // follows.
                    stdBackerComboBox.Show();
                    next = stdBackerComboBox.Right + spacing;
                }
                else
                {
                    stdBackerComboBox.Hide();
                }
            }

            // anilax comes next 
            aniloxLabel.Left = next;
            aniloxComboBox.Left = next;

            // The import button follows the anilox combo with the same gap.
            next = aniloxComboBox.Right + spacing;

            // finish with import button
            importColorsButton.Left = next;
        }

        /// <summary>
        /// a colors modified inline, enable custom label
        /// </summary>
        private void updateCustomLabel()
        {
            // Most failed checks below set customLabel.Visible to true and return at once. bShow
            // changes only in the K75 check, so the final assignment hides the label whenever a
            // profile is set, Custom is chosen, or every check passes.
            bool bShow = false;

            // profiles never show the label
            if (m_profile == null)
            {
                // standard rules, label stays hidden if they pick custom
                if (stdYearComboBox.SelectedItem is string && ((string)stdYearComboBox.SelectedItem) == MENU_ITEM_CUSTOM)
                    bShow = false;
                else
                {
                    // didn't pick custom... so only way to label should show/hide is based on edited color that matches
                    // substrate
                    if (m_hasPAPER)
                    {
                        // The substrate is looked up in the G7 set when a G7 standard is selected,
                        // and in either the ISO or the FOGRA set otherwise. Not being found marks
                        // the panel as custom.
                        if (substrateComboBox.SelectedItem is ColorObject)
                        {
                            ColorObject color = (ColorObject)substrateComboBox.SelectedItem;

                            // is this modifieded substrate is not found in current standard, show label
                            bool isG7Standard = isG7StandardSelected();
                            bool bFound = isG7Standard ? G7Colors.GlobalG7Colors.HasColor(color) : ISOColors.GlobalIsoColors.HasColor(color) || FOGRAColors.GlobalFOGRAColors.HasColor(color);

                            if (!bFound)
                            {
                                customLabel.Visible = true;
                                return;
                            }
                        }
                    }

                    // is any solid edited...
                    for (int i = 0; i < Math.Min(4, m_solidRows.Length); i++)
                    {
                        // Only the first four solid rows are checked, or fewer when the panel has
                        // fewer rows.
                        ComboBox cbox = m_solidRows[i].comboBox;
                        if (cbox.SelectedItem is ColorObject)
                        {
                            ColorObject color = (ColorObject)cbox.SelectedItem;
                            bool bFound = isG7StandardSelected() ? G7Colors.GlobalG7Colors.HasColor(color) : ISOColors.GlobalIsoColors.HasColor(color) || FOGRAColors.GlobalFOGRAColors.HasColor(color);

                            if (!bFound)
                            {
                                customLabel.Visible = true;
                                return;
                            }

                            // is its tint curves edited
                            ComboBox tCbox = findTintComboBoxByIndex(i);
                            // The tint combo is found with the solid row's index i, and it is
                            // compared only when its selection is a ColorTVI.
                            if (tCbox != null && tCbox.SelectedItem is ColorTVI)
                            {
                                ColorTVI cTvi = (ColorTVI)tCbox.SelectedItem;
                                if (isG7StandardSelected())
                                {
                                    // G7 finds the library color by the color itself, while FOGRA
                                    // and ISO find it by current standard and color type. When the
                                    // library color or its TVI is missing, the tint counts as
                                    // unedited.
                                    ColorObject sLib = G7Colors.GlobalG7Colors.FindColor(color);
                                    if (sLib != null)
                                    {
                                        ColorTVI sTVI = sLib.GetTVI();
                                        if (sTVI != null)
                                        {
                                            // A tint curve that differs from the library TVI marks
                                            // the panel as custom.
                                            if (!sTVI.ColorTVICompare(cTvi))
                                            {
                                                customLabel.Visible = true;
                                                return;
                                            }
                                        }
                                    }
                                }
                                else if (isFOGRAStandardSelected())
                                {
                                    ColorObject sLib = FOGRAColors.GlobalFOGRAColors.FindColorByType(currentStandard(), color.GetColorType());
                                    if (sLib != null)
                                    {
                                        ColorTVI sTVI = sLib.GetTVI();
                                        if (sTVI != null)
                                        {
                                            if (!sTVI.ColorTVICompare(cTvi))
                                            {
                                                customLabel.Visible = true;
                                                return;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    ColorObject sLib = ISOColors.GlobalIsoColors.FindColorByType(currentStandard(), color.GetColorType());
                                    if (sLib != null)
                                    {
                                        ColorTVI sTVI = sLib.GetTVI();
                                        if (sTVI != null)
                                        {
                                            if (!sTVI.ColorTVICompare(cTvi))
                                            {
                                                customLabel.Visible = true;
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // is overprint edited
                    if (m_hasMY)
                    {
                        // The overprints are checked in the order MY, CY, CM, each only when the
                        // panel has that row.
                        if (myComboBox.SelectedItem is ColorObject)
                        {
                            ColorObject color = (ColorObject)myComboBox.SelectedItem;
                            bool bFound = isG7StandardSelected() ? G7Colors.GlobalG7Colors.HasColor(color) : ISOColors.GlobalIsoColors.HasColor(color) ||  FOGRAColors.GlobalFOGRAColors.HasColor(color);

                            if (!bFound)
                            {
                                customLabel.Visible = true;
                                return;
                            }
                        }
                    }
                    if (m_hasCY)
                    {
                        if (cyComboBox.SelectedItem is ColorObject)
                        {
                            ColorObject color = (ColorObject)cyComboBox.SelectedItem;
                            bool bFound = isG7StandardSelected() ? G7Colors.GlobalG7Colors.HasColor(color) : ISOColors.GlobalIsoColors.HasColor(color) || FOGRAColors.GlobalFOGRAColors.HasColor(color);

                            if (!bFound)
                            {
                                customLabel.Visible = true;
                                return;
                            }
                        }
                    }
                    if (m_hasCM)
                    {
                        if (cmComboBox.SelectedItem is ColorObject)
                        {
                            ColorObject color = (ColorObject)cmComboBox.SelectedItem;
                            bool bFound = isG7StandardSelected() ? G7Colors.GlobalG7Colors.HasColor(color) : ISOColors.GlobalIsoColors.HasColor(color) || FOGRAColors.GlobalFOGRAColors.HasColor(color);

                            if (!bFound)
                            {
                                customLabel.Visible = true;
                                return;
                            }
                        }
                    }
                    if (m_hasCMY100)
                    {
                        // CMY100 is checked against the G7 set on the G7 tab and against ISO or
                        // FOGRA otherwise. The 25, 50 and 75 steps below are checked only on the
                        // G7 tab.
                        if (isShowingG7Tab())
                        {
                            if (g7_cmy100ComboBox.SelectedItem is ColorObject)
                            {
                                ColorObject color = (ColorObject)g7_cmy100ComboBox.SelectedItem;
                                bool bFound = G7Colors.GlobalG7Colors.HasColor(color);
                                if (!bFound)
                                {
                                    customLabel.Visible = true;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (grayBal100ComboBox.SelectedItem is ColorObject)
                            {
                                ColorObject color = (ColorObject)grayBal100ComboBox.SelectedItem;
                                bool bFound = ISOColors.GlobalIsoColors.HasColor(color) || FOGRAColors.GlobalFOGRAColors.HasColor(color);
                                if (!bFound)
                                {
                                    customLabel.Visible = true;
                                    return;
                                }
                            }
                        }
                    }
                    if (m_hasCMY25)
                    {
                        if (isShowingG7Tab())
                        {
                            if (g7_cmy25ComboBox.SelectedItem is ColorObject)
                            {
                                ColorObject color = (ColorObject)g7_cmy25ComboBox.SelectedItem;
                                bool bFound = G7Colors.GlobalG7Colors.HasColor(color);
                                if (!bFound)
                                {
                                    customLabel.Visible = true;
                                    return;
                                }
                            }
                        }
                    }
                    if (m_hasCMY50)
                    {
                        if (isShowingG7Tab())
                        {
                            if (g7_cmy50ComboBox.SelectedItem is ColorObject)
                            {
                                ColorObject color = (ColorObject)g7_cmy50ComboBox.SelectedItem;
                                bool bFound = G7Colors.GlobalG7Colors.HasColor(color);
                                if (!bFound)
                                {
                                    customLabel.Visible = true;
                                    return;
                                }
                            }
                        }
                    }
                    if (m_hasCMY75)
                    {
                        if (isShowingG7Tab())
                        {
                            if (g7_cmy75ComboBox.SelectedItem is ColorObject)
                            {
                                ColorObject color = (ColorObject)g7_cmy75ComboBox.SelectedItem;
                                bool bFound = G7Colors.GlobalG7Colors.HasColor(color);
                                if (!bFound)
                                {
                                    customLabel.Visible = true;
                                    return;
                                }
                            }
                        }
                    }
                    // The black tint combos are checked against the G7 set whether or not the G7
                    // tab is showing.
                    if (m_hasK25)
                    {
                        if (g7_k25ComboBox.SelectedItem is ColorObject)
                        {
                            ColorObject color = (ColorObject)g7_k25ComboBox.SelectedItem;
                            bool bFound = G7Colors.GlobalG7Colors.HasColor(color);
                            if (!bFound)
                            {
                                customLabel.Visible = true;
                                return;
                            }
                        }
                    }
                    if (m_hasK50)
                    {
                        if (g7_k50ComboBox.SelectedItem is ColorObject)
                        {
                            ColorObject color = (ColorObject)g7_k50ComboBox.SelectedItem;
                            bool bFound = G7Colors.GlobalG7Colors.HasColor(color);
                            if (!bFound)
                            {
                                customLabel.Visible = true;
                                return;
                            }
                        }
                    }
                    if (m_hasK75)
                    {
                        if (g7_k75ComboBox.SelectedItem is ColorObject)
                        {
                            ColorObject color = (ColorObject)g7_k75ComboBox.SelectedItem;
                            bool bFound = G7Colors.GlobalG7Colors.HasColor(color);
                            if (!bFound)
                            {
                                // A K75 mismatch sets bShow instead of returning, and the final
                                // assignment gives the same visible result.
                                bShow = true;
                            }
                        }
                    }
                }
            }
            // This line is reached with bShow false when a profile is set, when Custom is chosen,
            // or when every check found its color in a library.
            customLabel.Visible = bShow;
        }

        /// <summary>
        /// moves to the A value of the row for quick entry
        /// </summary>
        private void LDial_Enter(object sender, EventArgs e)
        {
            // find the combo box
            NumericUpDown dial = sender as NumericUpDown;
            // Tag must hold a boxed int row index into m_solidRows. A null or non-int Tag makes
            // this cast throw.
            int index = (int)dial.Tag;

            // The row's combo box and A dial are taken from the same m_solidRows entry. A row with
            // no ColorObject selected ignores the event.
            ComboBox cbox = m_solidRows[index].comboBox;
            NumericUpDown ADial = m_solidRows[index].ADial;

            // has the user selected a standard color
            if (!(cbox.SelectedItem is ColorObject)) return;

            // hilite text for quick entry
            ADial.Select(0, ADial.Text.Length);

        }

        /// <summary>
        /// moves to the B value of the row for quick entry
        /// </summary>
        private void ADial_Enter(object sender, EventArgs e)
        {
            // find the combo box
            NumericUpDown dial = sender as NumericUpDown;
            // Entering B's predecessor, the A dial, highlights the whole text of the same row's B
            // dial.
            int index = (int)dial.Tag;

            ComboBox cbox = m_solidRows[index].comboBox;
            NumericUpDown BDial = m_solidRows[index].BDial;

            // has the user selected a standard color
            if (!(cbox.SelectedItem is ColorObject)) return;

            // hilite text for quick entry
            BDial.Select(0, BDial.Text.Length);
        }

        /// <summary>
        /// moves to the density value or the next row for quick entry
        /// </summary>
        private void BDial_Enter(object sender, EventArgs e)
        {
            // find the combo box
            NumericUpDown dial = sender as NumericUpDown;
            // The row index again comes from the dial's Tag.
            int index = (int)dial.Tag;

            ComboBox cbox = m_solidRows[index].comboBox;
            // What follows B depends on whether the row's density dial is visible.
            NumericUpDown DDial = m_solidRows[index].DDial;

            // has the user selected a standard color
            if (!(cbox.SelectedItem is ColorObject)) return;

            // go to next column or row
            if (!DDial.Visible && index + 1 < m_solidRows.Length)
            {
                // With the density dial hidden, the next row's L dial is highlighted. On the last
                // row nothing is highlighted.
                NumericUpDown nextLDial = m_solidRows[index + 1].LDial;
                nextLDial.Select(0, nextLDial.Text.Length);
            }

            // When density is shown, its text is highlighted instead.
            if (DDial.Visible)
                DDial.Select(0, DDial.Text.Length);
        }

        /// <summary>
        /// moves to the next row for quick entry
        /// </summary>
        private void DDial_Enter(object sender, EventArgs e)
        {
            // find the combo box
            NumericUpDown dial = sender as NumericUpDown;
            // Entering the density dial moves on to the next row.
            int index = (int)dial.Tag;

            // The guard uses the current row's combo box, not the next row's.
            ComboBox cbox = m_solidRows[index].comboBox;

            // has the user selected a standard color
            if (!(cbox.SelectedItem is ColorObject)) return;

            // go to next row
            if (index + 1 < m_solidRows.Length)
            {
                // On the last row there is no next L dial, so nothing is highlighted.
                NumericUpDown nextLDial = m_solidRows[index + 1].LDial;
                nextLDial.Select(0, nextLDial.Text.Length);
            }
        }

        /// <summary>
        /// hilites the L value for quick entry
        /// </summary>
        private void LDial_DoubleClick(object sender, EventArgs e)
        {
            // find the combo box
            NumericUpDown dial = sender as NumericUpDown;
            // Unlike the Enter handlers, a double-click highlights the dial that was clicked,
            // found again through the row index.
            int index = (int)dial.Tag;

            ComboBox cbox = m_solidRows[index].comboBox;
            // The L dial is taken from m_solidRows by the same index as the clicked dial.
            NumericUpDown LDial = m_solidRows[index].LDial;

            // has the user selected a standard color
            if (!(cbox.SelectedItem is ColorObject)) return;

            // hilite text for quick entry
            LDial.Select(0, LDial.Text.Length);

        }

        /// <summary>
        /// hilites the A value for quick entry
        /// </summary>
        private void ADial_DoubleClick(object sender, EventArgs e)
        {
            // find the combo box
            NumericUpDown dial = sender as NumericUpDown;
            // The A dial's text is highlighted only when its row holds a ColorObject.
            int index = (int)dial.Tag;

            ComboBox cbox = m_solidRows[index].comboBox;
            // The A dial is taken from m_solidRows by the same index as the clicked dial.
            NumericUpDown ADial = m_solidRows[index].ADial;

            // has the user selected a standard color
            if (!(cbox.SelectedItem is ColorObject)) return;

            // hilite text for quick entry
            ADial.Select(0, ADial.Text.Length);
        }

        /// <summary>
        /// hilites the B value for quick entry
        /// </summary>
        private void BDial_DoubleClick(object sender, EventArgs e)
        {
            // find the combo box
            NumericUpDown dial = sender as NumericUpDown;
            // The B dial's text is highlighted only when its row holds a ColorObject.
            int index = (int)dial.Tag;

            ComboBox cbox = m_solidRows[index].comboBox;
            // The B dial is taken from m_solidRows by the same index as the clicked dial.
            NumericUpDown BDial = m_solidRows[index].BDial;

            // has the user selected a standard color
            if (!(cbox.SelectedItem is ColorObject)) return;

            // hilite text for quick entry
            BDial.Select(0, BDial.Text.Length);
        }

        /// <summary>
        /// hilites the density value for quick entry
        /// </summary>
        private void DDial_DoubleClick(object sender, EventArgs e)
        {
            // find the combo box
            NumericUpDown dial = sender as NumericUpDown;
            // The density dial's text is highlighted only when its row holds a ColorObject.
            int index = (int)dial.Tag;

            ComboBox cbox = m_solidRows[index].comboBox;
            // The density dial is taken from m_solidRows by the same index as the clicked dial.
            NumericUpDown DDial = m_solidRows[index].DDial;

            // has the user selected a standard color
            if (!(cbox.SelectedItem is ColorObject)) return;

            // hilite text for quick entry
            DDial.Select(0, DDial.Text.Length);
        }

        #endregion Private
    }
};
