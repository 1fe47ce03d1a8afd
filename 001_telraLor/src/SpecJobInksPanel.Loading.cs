/*
 * Fills a WinForms panel's color-standard controls from a job and reads the chosen standards back
 * as arrays of color objects. LoadFromJob sets a loading flag, hides every section box, and
 * rebuilds the menus for each patch type that the job's color bar contains and allows. It then
 * applies the saved selections for substrate, solids, tints, overprints, gray balance and G7, in
 * that order. Fields such as m_numTints, m_hasMY, m_hasCMY25 and the combo boxes are reset during
 * loading and later read by the get*Standards methods. Those methods build new color objects from
 * the tags or selections and add patch CMYK values, TVI curves or fixed dot percents to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelmeRia;

namespace telraLor
{
	public partial class SpecJobInksPanel : UserControl
    {
		#region tint curve methods
		/// <summary>
		/// Loads tint selections from the job's solid standards if they contain a tint curve
		/// Otherwise, tries to load last tint curve used for each inkset, and then defaults to global default
		/// </summary>
		/// <param name="job"></param>
		private void loadTintSelectionsFromJob(Zalterix.Object.Job job)
        {
            // First pass: for each solid standard that has a matching tint combo and a valid TVI
            // curve, select that curve by name. This runs before the default loop so that the
            // loop's SelectedItem == null checks leave these selections in place.
            Zalterix.Object.ColorObject[] solidStds = job.FindSolidStandards();
            foreach (Zalterix.Object.ColorObject solidStd in solidStds)
            {
                ComboBox ctrl = findTintComboBoxByColor(solidStd);
                if (ctrl == null) { continue; }

                Zalterix.Object.ColorValue cv = solidStd.GetColorValueByType(Zalterix.Object.ColorValueType.TVI);
                if (cv != null && isValidTVICurve(cv.ColorTVI))
                    selectTVICurveByName(ctrl, cv.ColorTVI.Name);
            }
            Zalterix.Object.ColorTVI defTVI = ChromaDatabase.GlobalChromaDatabase.GetDefaultTVICurve();
            // Second pass over every tint combo index below m_numTints. The fallback order is:
            // curve already selected from the job, last curve used for this color, the ISO
            // standard's curve, the database default, and finally the first list item.
            for (var tintIndex = 0; tintIndex < m_numTints; ++tintIndex)
            {
                ComboBox ctrl = findTintComboBoxByIndex(tintIndex);
                if (ctrl == null) { continue; }

                Zalterix.Object.ColorTVI tvi = defTVI;
                // Only combos tagged with a ColorObject get a per-color lookup. Combos without
                // such a tag fall straight to the global default curve.
                if(ctrl.Tag is Zalterix.Object.ColorObject)
                {
                    // If job does not have an existing tint curve, then load the last tint curve used for the substrate or ink set and ISO tint value if available
                    Zalterix.Object.ColorTVI lastTint = findLastUsedTVICurve(ctrl);
                    if (lastTint != null)
                        tvi = lastTint;
                    else
                    {
                        // The ISO curve is consulted only when no last-used curve was found. It is
                        // looked up by the current standard and the tagged color's type.
                        if (isISOStandardSelected())
                        {
                            Zalterix.Object.ColorObject tagObj = (Zalterix.Object.ColorObject)ctrl.Tag;
                            Zalterix.Object.ColorObject isoCo = ISOColors.GlobalIsoColors.FindColorByType(currentStandard(), tagObj.GetColorType());
                            if (isoCo != null && isoCo.HasColorValueType(Zalterix.Object.ColorValueType.TVI))
                                tvi = isoCo.GetTVI();
                        }
                    }
                }
                // This never replaces a curve chosen in the first pass. It is also skipped when
                // the default curve is null or fails isValidTVICurve.
                if (ctrl.SelectedItem == null && tvi != null && isValidTVICurve(tvi))
                    selectTVICurveByName(ctrl, tvi.Name);

                if (ctrl.SelectedItem == null && ctrl.Items.Count > 0)
                    ctrl.SelectedIndex = 0; // select first item in the list by default

                

                // Runs for every tint combo, including those set in the first pass, so each
                // combo's selection is applied whichever source chose it.
                setTintCurveFromComboBox(ctrl);
            }
        }

        /// <summary>
        /// Rebuilds the tint standards from the combos and returns the TVI of the first one whose
        /// color type matches. It returns null when no tint combo carries that color type.
        /// </summary>
        public Zalterix.Object.ColorTVI SelectedTVICurve(Zalterix.Object.ColorCMYKPlusN.ColorType colorType)
        {
            Zalterix.Object.ColorObject[] tintStandards = getTintStandards();
            if (tintStandards != null)
            {
                Zalterix.Object.ColorObject tco = Array.Find(tintStandards, t => t.GetColorType() == colorType);
                if (tco != null)
                {
                    return tco.GetTVI();
                }
            }
            return null;
        }

        /// <summary>
        /// Find last used tvi curve for the color type of the tint combo box
        /// </summary>
        /// <param name="tintComboBox"></param>
        /// <returns></returns>
        private Zalterix.Object.ColorTVI findLastUsedTVICurve(ComboBox tintComboBox)
        {
            // The combo's Tag must be a ColorObject; the caller checks this before calling. Each
            // listed color type reads its own saved curve name from user settings. Any other type
            // leaves curveName empty, so the method returns null.
            Zalterix.Object.ColorTVI tvi = null;
            string curveName = string.Empty;
            Zalterix.Object.ColorObject co = (Zalterix.Object.ColorObject)tintComboBox.Tag;
            switch (co.GetColorType())
            {
                case Zalterix.Object.ColorCMYKPlusN.ColorType.C: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_C; break;
                case Zalterix.Object.ColorCMYKPlusN.ColorType.M: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_M; break;
                case Zalterix.Object.ColorCMYKPlusN.ColorType.Y: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_Y; break;
                case Zalterix.Object.ColorCMYKPlusN.ColorType.K: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_K; break;
                case Zalterix.Object.ColorCMYKPlusN.ColorType.P5: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_P5; break;
                case Zalterix.Object.ColorCMYKPlusN.ColorType.P6: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_P6; break;
                case Zalterix.Object.ColorCMYKPlusN.ColorType.P7: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_P7; break;
				case Zalterix.Object.ColorCMYKPlusN.ColorType.P8: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_P8; break;
				case Zalterix.Object.ColorCMYKPlusN.ColorType.S1: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_S1; break;
				case Zalterix.Object.ColorCMYKPlusN.ColorType.S2: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_S2; break;
				case Zalterix.Object.ColorCMYKPlusN.ColorType.S3: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_S3; break;
				case Zalterix.Object.ColorCMYKPlusN.ColorType.S4: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_S4; break;
				case Zalterix.Object.ColorCMYKPlusN.ColorType.S5: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_S5; break;
				case Zalterix.Object.ColorCMYKPlusN.ColorType.S6: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_S6; break;
				case Zalterix.Object.ColorCMYKPlusN.ColorType.S7: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_S7; break;
				case Zalterix.Object.ColorCMYKPlusN.ColorType.S8: curveName = telraLor.Properties.Settings.UserSettings.TVI_Curve_S8; break;
			}
			// A blank or whitespace-only saved name counts as no saved curve. Matching uses exact
			// string equality against the curves already in this combo, and the first match wins.
			// A saved name that is absent from the list gives null.
			if (!string.IsNullOrWhiteSpace(curveName))
			{
				foreach (var item in tintComboBox.Items)
				{
					if (item is Zalterix.Object.ColorTVI)
					{
						Zalterix.Object.ColorTVI tvi2 = (Zalterix.Object.ColorTVI)item;
						if (tvi2.Name == curveName)
						{
							tvi = tvi2;
							break;
						}
					}
				}
            }

			return tvi;
		}
		#endregion

		#region load methods

        /// <summary>
        /// The out flag is set to false first, so it is assigned even when job is null and the
        /// method returns at once.
        /// </summary>
        public void LoadFromJob(Zalterix.Object.Job job, out bool pantoneError, bool hasPantoneLiveStds = false)
        {
            pantoneError = false;
            if (job == null) { return; }

            // The previous loading state is saved here and restored near the end, so a caller that
            // was already loading keeps its flag after this call.
            bool oldIsLoading = m_isLoading;
            m_isLoading = true;

            this.m_job = job;
            // The profile is cleared on every load so that a previous job's profile does not carry
            // over. It is rebuilt only when the job names a process color profile.
            m_profile = null;
            if (!string.IsNullOrEmpty(job.ProcessColorProfileName))
				m_profile = new Zalterix.Object.ProcessColorProfile(job);

			// All six section boxes are hidden first. Each box is shown again below only when the
			// color bar has that patch type and the job allows at least one matching check.
			showSubstrateBox(false);
            showSolidsBox(false);
            showTintsBox(false);
			showOverprintsBox(false);
			showGrayBalanceBox(false);
			showG7Box(false);

			// The year menu is loaded here without arguments.
			// loadStandardAndBackerSelectionFromJob then reloads it with the G7 flag worked out
			// from the job.
			loadStdYearMenu();
            loadStandardAndBackerSelectionFromJob(job);

            customCurveButton.Hide();
            // The substrate section requires both a substrate patch on the color bar and substrate
            // Delta E being allowed.
            m_hasPAPER = job.ColorBar.HasPatchType(Zalterix.Object.PatchType.PATCH_TYPE_SUBSTRATE) && job.AllowSubstrateDE;
            G7Colors.GrayType gray;
            if (m_hasPAPER)
            {
                showSubstrateBox(true);
                Zalterix.Object.ColorObject pls ;
                loadSubstrateMenuFromJob(job, out pls, hasPantoneLiveStds);
                Zalterix.Object.ColorObject stdForSub = job.FindStandardForSubstrate();
                // If the job's substrate standard is missing from the menu, it is inserted at the
                // top and selected. Otherwise the existing item is selected.
                if (stdForSub != null)
                {
                    if (!containsColor(substrateComboBox, stdForSub))
                    {
                        substrateComboBox.Items.Insert(0, stdForSub);
                        substrateComboBox.SelectedIndex = 0;
                    }
                    else
                        substrateComboBox.SelectedItem = stdForSub;
                }
            }

            m_solidDensityCount = 0;
            if (job.ColorBar.HasPatchType(Zalterix.Object.PatchType.PATCH_TYPE_SOLIDS) && (job.AllowSpotSolidsDE || job.AllowSpotSolidsDD || job.AllowProcessSolidsDE || job.AllowProcessSolidsDD || job.EnableColorDrive))
            {
                createSolidControlsForColorBar(job);
                loadSolidMenusFromJob(job, hasPantoneLiveStds);
                showSolidsBox(true);
            }

            // m_numTints is reset before the tint section is considered. When that section is
            // skipped it stays 0, so the tint loops in this file (loadTintSelectionsFromJob,
            // getTintStandards) do nothing.
            m_numTints = 0;
            if (job.ColorBar.HasPatchType(Zalterix.Object.PatchType.PATCH_TYPE_TINTS) && (job.AllowTintsTVI || job.EnableColorDrive))
            {
                customCurveButton.Show();
                createTintControlsForColorBar(job);
                loadTintMenusFromJob(job);
                showTintsBox(true);
            }

			// The overprint flags are reset for each load. When overprint controls are not set up
			// for this job, the flags stay false and getOverprintStandards returns an empty array.
			m_hasCM = false;
			m_hasCY = false;
			m_hasMY = false;
			if (job.ColorBar.HasPatchType(Zalterix.Object.PatchType.PATCH_TYPE_OVERPRINTS) && (job.AllowOverprintsDE || job.AllowOverprintsTrap || job.EnableColorDrive))
            {
				adjustOverprintControlsForColorBar(job);
				loadOverprintMenusFromJob(job);
                showOverprintsBox(true);
            }

            // The gray type is computed once. Gray balance and G7 controls are both rebuilt
            // whenever gray balance patches exist, but only the box matching the gray type is
            // shown.
            gray = G7Colors.CalcGrayTypeFromJob(job);
            m_hasCMY25 = false;
            m_hasCMY50 = false;
            m_hasCMY75 = false;
            m_hasCMY100 = false;
            m_hasK25 = false;
            m_hasK50 = false;
            m_hasK75 = false;
            if (job.ColorBar.HasPatchType(Zalterix.Object.PatchType.PATCH_TYPE_GRAYBAL))
            {
                adjustGrayBalanceControlsForColorBar(job);
                loadGrayBalanceMenusFromJob(job);
                if (gray == G7Colors.GrayType.GrayBalance) 
                    showGrayBalanceBox(true);

                adjustG7ControlsForColorBar(job);
                loadG7MenusFromJob(job);
                if (gray == G7Colors.GrayType.G7)
                    showG7Box(true);
            }

            if (this.m_canEdit)
                enableAllColorControls();

            // Selections are applied only after every menu has been built and, when editable, the
            // controls enabled, so each selection finds its items in place.
            loadSubstrateSelectionFromJob(job);
            loadSolidColorSelectionsFromJob(job);
            loadTintSelectionsFromJob(job);
            loadOverprintSelectionsFromJob(job);
            loadGrayBalanceSelectionsFromJob(job);
            loadG7SelectionsFromJob(job);
            updateCustomLabel();
            selectedAniloxLutId = job.AniloxLutId;
            updateTopControlPositions();
            updateControls();

            // Once the job has any scans (ScanCount of 1 or more), the import menu and all six
            // panels are disabled, so standards cannot change after measuring starts.
            m_isLoading = oldIsLoading;
            importFromStandardsMenuItem.Enabled = m_job.ScanCount < 1;
            substratePanel.Enabled = m_job.ScanCount < 1;
            solidsPanel.Enabled = m_job.ScanCount < 1;
            tintsPanel.Enabled = m_job.ScanCount < 1;
            overprintsPanel.Enabled = m_job.ScanCount < 1;
            grayBalancePanel.Enabled = m_job.ScanCount < 1;
            g7Panel.Enabled = m_job.ScanCount < 1;

            importFromPantoneLiveMenuItem.Visible = m_prefs.AllowPantoneLive;
        }

        #region load from pantone live paletts

        /// <summary>
        /// Fetches the palette for the standard's palette ID through the current PantoneLIVE
        /// handle. It returns null when HandleGetPaletteError reports failure. Otherwise it parses
        /// the palette and looks up the standard's color ID, giving null if that color is not
        /// found.
        /// </summary>
        private Zalterix.Object.ColorObject GetColorObjectFromPantoneLive(Zalterix.Object.ColorObject std)
        {
            string colorValues = Zalterix.PantoneLIVE.Pantone_Live.GetPalette(Zalterix.PantoneLIVE.Pantone_Live.CurrentPantoneHandle, std.PantonePaletteID, 0);
            if (!Zalterix.PantoneLIVE.Pantone_Live.HandleGetPaletteError(Zalterix.PantoneLIVE.Pantone_Live.CurrentPantoneHandle))
                return null;

            CXF3File xFile = new CXF3File(colorValues, std.PantonePaletteID, std.PantoneColorID);
            Zalterix.Object.ColorObject plsStd = xFile.GetPantoneLiveColorObjectForJob(xFile.PantonePalette, std.PantoneColorID);
            if (plsStd != null)
                return plsStd;
            return null;
        }

        #endregion

        #endregion

        #region save methods
        /// <summary>
        /// Compares the G7 state stored by the previous call with the current job. Example: the
        /// previous call stored true and this job allows gray balance Delta E, so the backer combo
        /// resets to its first item. On the first call m_WasG7 has no value, so nothing resets. The
        /// current AllowG7DLCh is then stored for the next call.
        /// </summary>
        public void ClearGrayBalanceColors(Zalterix.Object.Job job)
        {
            if (m_WasG7.HasValue && m_WasG7.Value && job.AllowGrayBalanceDE)
            {
                if (stdBackerComboBox.Items.Count > 0)
                    stdBackerComboBox.SelectedIndex = 0;
            }
            m_WasG7 = job.AllowG7DLCh;
        }

		/// <summary>
		/// Loads the standards year and backer combobox menues and sets the seleceted items based on the job
		/// </summary>
		/// <param name="job"></param>
		private void loadStandardAndBackerSelectionFromJob(Zalterix.Object.Job job)
		{
			// Returns early when the job or its standard file name is null. An empty name
			// continues, and with a G7 gray type it leads to the G7 year.
			if (job == null)
				return;

            if (job.ColorStandardFileName == null)
                return;

            // The default year item is Custom. If the menu lacks Custom and its first item is a
            // string, that first item becomes the default.
            string stdYearMenuItem = telraLor.Strings.StringConstants.Custom;
			string stdBackerMenuItem = string.Empty;

            G7Colors.GrayType gray = G7Colors.CalcGrayTypeFromJob(job);
            loadStdYearMenu(gray == G7Colors.GrayType.G7);

            if (!stdYearComboBox.Items.Contains(stdYearMenuItem) && stdYearComboBox.Items.Count > 0 && stdYearComboBox.Items[0] != null && stdYearComboBox.Items[0] is string)
                stdYearMenuItem = stdYearComboBox.Items[0] as string;

            // Makes the job's standard file agree with its gray type, and writes the result back
            // into the job. A G7 job with an ISO standard gets the first G7 standard name. A gray
            // balance job with a G7 file gets the first 2013 ISO standard.
            if (gray == G7Colors.GrayType.G7 && ISOColors.IsISOStandard(job.ColorStandardFileName))
            {
                job.ColorStandardFileName = G7Colors.GlobalG7Colors.StandardNames[0];
                stdBackerMenuItem = job.ColorStandardFileName;
            }
            else if (gray == G7Colors.GrayType.GrayBalance && G7Colors.IsColorStandardFileForG7(job.ColorStandardFileName))
            {
                job.ColorStandardFileName = ISOColors.GlobalIsoColors.StandardNames2013[0];
                stdBackerMenuItem = job.ColorStandardFileName;
            }

            // The year is picked by substring checks in this order: G7, ISO 2004, ISO 2007, ISO
            // 2013, FOGRA, Custom; the first match wins. For the ISO and FOGRA cases, the backer
            // is whatever remains after removing as many leading characters as the year label has,
            // then trimming.
            if (G7Colors.IsColorStandardFileForG7(job.ColorStandardFileName) || (string.IsNullOrEmpty(job.ColorStandardFileName) && gray == G7Colors.GrayType.G7))
            {
                stdYearMenuItem = MENU_ITEM_G7;
                stdBackerMenuItem = job.ColorStandardFileName;
            }
            else if (job.ColorStandardFileName.Contains(MENU_ITEM_ISO_2004))
			{
				stdYearMenuItem = MENU_ITEM_ISO_2004;
				stdBackerMenuItem = job.ColorStandardFileName.Remove(0, stdYearMenuItem.Length).Trim();
			}
			else if (job.ColorStandardFileName.Contains(MENU_ITEM_ISO_2007))
			{
				stdYearMenuItem = MENU_ITEM_ISO_2007;
				stdBackerMenuItem = job.ColorStandardFileName.Remove(0, stdYearMenuItem.Length).Trim();
			}
			else if (job.ColorStandardFileName.Contains(MENU_ITEM_ISO_2013))
			{
				stdYearMenuItem = MENU_ITEM_ISO_2013;
				stdBackerMenuItem = job.ColorStandardFileName.Remove(0, stdYearMenuItem.Length).Trim();
			}
			else if (job.ColorStandardFileName.Contains(MENU_ITEM_FOGRA))
			{
				stdYearMenuItem = MENU_ITEM_FOGRA;
				stdBackerMenuItem = job.ColorStandardFileName.Remove(0, stdYearMenuItem.Length).Trim();
			}
			else if (job.ColorStandardFileName.Contains(MENU_ITEM_CUSTOM))
			{
				stdYearMenuItem = MENU_ITEM_CUSTOM;
				stdBackerMenuItem = string.Empty;
			}
			else
			{
				// No known label matched. The year becomes Custom unless the color bar has 100%
				// patches for all four of K, C, M and Y; in that case the default year and an
				// empty backer are kept.
				int[] kIdxs = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.K, 100);
				int[] cIdxs = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.C, 100);
				int[] mIdxs = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.M, 100);
				int[] yIdxs = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.Y, 100);
				if (!(kIdxs.Length > 0 && cIdxs.Length > 0 && mIdxs.Length > 0 && yIdxs.Length > 0))
				{
					stdYearMenuItem = MENU_ITEM_CUSTOM;
					stdBackerMenuItem = string.Empty;
				}
			}

			// The year is selected only if the menu contains it. The backer menu is reloaded for
			// that year before the backer is selected, and the backer is selected only when
			// present in that menu.
			if (!string.IsNullOrWhiteSpace(stdYearMenuItem) && stdYearComboBox.Items.Contains(stdYearMenuItem))
			{
				stdYearComboBox.SelectedItem = stdYearMenuItem;
				loadStdBackerMenu(stdYearMenuItem);
				if (!string.IsNullOrWhiteSpace(stdBackerMenuItem) && stdBackerComboBox.Items.Contains(stdBackerMenuItem))
					stdBackerComboBox.SelectedItem = stdBackerMenuItem;
			}
		}
		#endregion

		#region standards methods

		/// <summary>
		/// Returns tint standards array
		/// </summary>
		/// <returns></returns>
		private Zalterix.Object.ColorObject[] getTintStandards()
		{
			// For each tint combo tagged with a ColorObject, builds a new ColorObject from the
			// tag. If a curve is selected, the TVI is set when the object already has one and
			// added otherwise. Combos that are missing or have no such tag are skipped.
			List<Zalterix.Object.ColorObject> standards = new List<Zalterix.Object.ColorObject>();
			for (var i = 0; i < this.m_numTints; ++i)
			{
				ComboBox ctrl = findTintComboBoxByIndex(i);
				if (ctrl == null) { continue; }
				if (ctrl.Tag == null) { continue; }
				if (ctrl.Tag is Zalterix.Object.ColorObject)
				{
					Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject((Zalterix.Object.ColorObject)ctrl.Tag);
					if (ctrl.SelectedItem is Zalterix.Object.ColorTVI)
					{
						Zalterix.Object.ColorTVI sel = (Zalterix.Object.ColorTVI)ctrl.SelectedItem;
						if (co.HasColorValueType(Zalterix.Object.ColorValueType.TVI))
							co.SetTVI(sel);
						else
							co.AddTVI(sel);
					}
					standards.Add(co);
				}
			}

			return standards.ToArray();
		}

		/// <summary>
		/// Walks the solid rows in order. When getTints is false, a row without a label or without
		/// a selected standard adds null, which keeps each result at its row's index. When getTints
		/// is true, such labelled rows add an empty standard instead. With omitProfileColors,
		/// disabled combos are skipped entirely and add no placeholder.
		/// </summary>
		private Zalterix.Object.ColorObject[] getSolidAndTintStandards(bool getTints = true, bool omitProfileColors = false)
		{
			List<Zalterix.Object.ColorObject> standards = new List<Zalterix.Object.ColorObject>();
            for (var rowIndex = 0; rowIndex < m_solidRows.Length; ++rowIndex)
            {
                Label lbl = m_solidRows[rowIndex].label;
                if (lbl != null)
                {
                    ComboBox cb = findSolidComboBoxByIndex(rowIndex);
                    if (cb != null && cb.SelectedItem is Zalterix.Object.ColorObject)
                    {
						if (omitProfileColors && !cb.Enabled)
							continue;

						Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject((Zalterix.Object.ColorObject)cb.SelectedItem);
                        // An int label Tag marks a row tied to a color-bar patch. That patch's
                        // CMYK value is set on the standard, or added if it has none.
                        if (lbl.Tag is int)
                        {
							Zalterix.Object.ColorObject patchCO = m_solidRows[rowIndex].patchColorObj;
                            Zalterix.Object.ColorValue cv = patchCO.GetColorValueByType(Zalterix.Object.ColorValueType.CMYKPlusN);
                            if (cv != null)
                            {
                                if (co.HasColorValueType(Zalterix.Object.ColorValueType.CMYKPlusN))
                                    co.SetCMYKPlusN(cv.ColorCMYKPlusN);
                                else
                                    co.AddCMYKPlusN(cv.ColorCMYKPlusN);
                            }

                            // When tints exist, the tint combo matching this standard's color
                            // supplies its selected TVI curve. The curve is set or added the same
                            // way as the CMYK value.
                            if (m_numTints > 0)
                            {
                                ComboBox tintCtrl = findTintComboBoxByColor(co);
                                if (tintCtrl != null)
                                    {
                                    if (tintCtrl.SelectedItem is Zalterix.Object.ColorTVI)
                                    {
                                        Zalterix.Object.ColorTVI sel = (Zalterix.Object.ColorTVI)tintCtrl.SelectedItem;
                                        if (co.HasColorValueType(Zalterix.Object.ColorValueType.TVI))
                                            co.SetTVI(sel);
                                        else
                                            co.AddTVI(sel);
                                    }
                                }
                            }
                        }
						standards.Add(co);
                    }
                    else if (!getTints)
                    {
                        standards.Add(null);
                    }
                    else
                    {
						// empty standard
						Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject();
						// Placeholder standard for a labelled row with no selection. It gets the
						// same patch CMYK and tint curve as a selected row would.
						co.ObjectType = Zalterix.Object.ColorObjectType.Standard;
                        if (lbl.Tag is int)
                        {
							Zalterix.Object.ColorObject patchCO = m_solidRows[rowIndex].patchColorObj;
							Zalterix.Object.ColorValue cv = patchCO.GetColorValueByType(Zalterix.Object.ColorValueType.CMYKPlusN);
							if (cv != null)
							{
								if (co.HasColorValueType(Zalterix.Object.ColorValueType.CMYKPlusN))
									co.SetCMYKPlusN(cv.ColorCMYKPlusN);
								else
									co.AddCMYKPlusN(cv.ColorCMYKPlusN);
							}

							if (m_numTints > 0)
                            {
                                ComboBox tintCtrl = findTintComboBoxByColor(co);
                                if (tintCtrl != null)
                                {
                                    if (tintCtrl.SelectedItem is Zalterix.Object.ColorTVI)
                                    {
                                        Zalterix.Object.ColorTVI sel = (Zalterix.Object.ColorTVI)tintCtrl.SelectedItem;
                                        if (co.HasColorValueType(Zalterix.Object.ColorValueType.TVI))
                                            co.SetTVI(sel);
                                        else
                                            co.AddTVI(sel);
                                    }
                                }
                            }
                        }
						standards.Add(co);
					}
                }
                else if (!getTints)
                {
                    standards.Add(null);
                }
            }
			return standards.ToArray();
		}

		/// <summary>
		/// Results come in the fixed order MY, CY, CM, and only for overprints whose m_has flag is
		/// set. A selected standard is rebuilt with the overprint's dot percents (MY = C 0, M 100,
		/// Y 100). A standard without CMYK, or no selection at all, gets a CMYKPlusN of that
		/// overprint type instead.
		/// </summary>
		private Zalterix.Object.ColorObject[] getOverprintStandards(bool noNull = true, bool omitProfileColors = false)
		{
			List<Zalterix.Object.ColorObject> standards = new List<Zalterix.Object.ColorObject>();
			// With omitProfileColors, a disabled combo drops its overprint from the result
			// entirely. lbl1 belongs to MY, lbl2 to CY and lbl3 to CM.
			bool lbl1Disabled = omitProfileColors && !myComboBox.Enabled;
			bool lbl2Disabled = omitProfileColors && !cyComboBox.Enabled;
			bool lbl3Disabled = omitProfileColors && !cmComboBox.Enabled;

			if (m_hasMY && myComboBox.SelectedItem is Zalterix.Object.ColorObject && !lbl1Disabled)
			{
				Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject((Zalterix.Object.ColorObject)myComboBox.SelectedItem);
				if (co.HasColorValueType(Zalterix.Object.ColorValueType.CMYKPlusN))
					co.SetCMYDotPercent(0, 100, 100);
				else
					co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.MY));
				standards.Add(co);
			}
			else if (m_hasMY && !(myComboBox.SelectedItem is Zalterix.Object.ColorObject) && !lbl1Disabled)
			{
				Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject();
				co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.MY));
				co.ObjectType = Zalterix.Object.ColorObjectType.Standard;
				standards.Add(co);
			}
			else if (m_hasMY && !noNull && !lbl1Disabled)
			{
				standards.Add(null);
			}

			if (m_hasCY && cyComboBox.SelectedItem is Zalterix.Object.ColorObject && !lbl2Disabled)
			{
				Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject((Zalterix.Object.ColorObject)cyComboBox.SelectedItem);
				if (co.HasColorValueType(Zalterix.Object.ColorValueType.CMYKPlusN))
					co.SetCMYDotPercent(100, 0, 100);
				else
					co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CY));
				standards.Add(co);
			}
			else if (m_hasCY && !(cyComboBox.SelectedItem is Zalterix.Object.ColorObject) && !lbl2Disabled)
			{
				Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject();
				co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CY));
				co.ObjectType = Zalterix.Object.ColorObjectType.Standard;
				standards.Add(co);
			}
			else if (m_hasCY && !noNull && !lbl2Disabled)
			{
				standards.Add(null);
			}

			if (m_hasCM && cmComboBox.SelectedItem is Zalterix.Object.ColorObject && !lbl3Disabled)
			{
				Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject((Zalterix.Object.ColorObject)cmComboBox.SelectedItem);
				if (co.HasColorValueType(Zalterix.Object.ColorValueType.CMYKPlusN))
					co.SetCMYDotPercent(100, 100, 0);
				else
					co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CM));
				standards.Add(co);
			}
			else if (m_hasCM && !(cmComboBox.SelectedItem is Zalterix.Object.ColorObject) && !lbl3Disabled)
			{
				Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject();
				co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CM));
				co.ObjectType = Zalterix.Object.ColorObjectType.Standard;
				standards.Add(co);
			}
			else if (m_hasCM && !noNull && !lbl3Disabled)
			{
				standards.Add(null);
			}

			return standards.ToArray();
		}

		/// <summary>
		/// Returns an empty array while the G7 tab is showing. Otherwise gray steps come in the
		/// order 25, 50, 75, 100, each setting equal C, M and Y dot percents. The 100% step uses
		/// ColorType.CMY rather than a numbered type.
		/// </summary>
		private Zalterix.Object.ColorObject[] getGrayBalanceStandards(bool noNulls = true, bool omitProfileColors = false)
		{
			List<Zalterix.Object.ColorObject> standards = new List<Zalterix.Object.ColorObject>();

			if (!isShowingG7Tab())
			{
				bool lbl1Disabled = omitProfileColors && !grayBal25ComboBox.Enabled;
				bool lbl2Disabled = omitProfileColors && !grayBal50ComboBox.Enabled;
				bool lbl3Disabled = omitProfileColors && !grayBal75ComboBox.Enabled;
				bool lbl4Disabled = omitProfileColors && !grayBal100ComboBox.Enabled;

				if (m_hasCMY25 && grayBal25ComboBox.SelectedItem is Zalterix.Object.ColorObject && !lbl1Disabled)
				{
					Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject((Zalterix.Object.ColorObject)grayBal25ComboBox.SelectedItem);
					if (co.HasColorValueType(Zalterix.Object.ColorValueType.CMYKPlusN))
						co.SetCMYDotPercent(25, 25, 25);
					else
						co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CMY25));
					standards.Add(co);
				}
				else if (m_hasCMY25 && !(grayBal25ComboBox.SelectedItem is Zalterix.Object.ColorObject) && !lbl1Disabled)
				{
					Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject();
					co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CMY25));
					co.ObjectType = Zalterix.Object.ColorObjectType.Standard;
					standards.Add(co);
				}
				else if (m_hasCMY25 && !noNulls && !lbl1Disabled)
				{
					standards.Add(null);
				}

				if (m_hasCMY50 && grayBal50ComboBox.SelectedItem is Zalterix.Object.ColorObject && !lbl2Disabled)
				{
					Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject(((Zalterix.Object.ColorObject)grayBal50ComboBox.SelectedItem));
					if (co.HasColorValueType(Zalterix.Object.ColorValueType.CMYKPlusN))
						co.SetCMYDotPercent(50, 50, 50);
					else
						co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CMY50));
					standards.Add(co);
				}
				else if (m_hasCMY50 && !(grayBal50ComboBox.SelectedItem is Zalterix.Object.ColorObject) && !lbl2Disabled)
				{
					Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject();
					co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CMY50));
					co.ObjectType = Zalterix.Object.ColorObjectType.Standard;
					standards.Add(co);
				}
				else if (m_hasCMY50 && !noNulls && !lbl2Disabled)
				{
					standards.Add(null);
				}

				if (m_hasCMY75 && grayBal75ComboBox.SelectedItem is Zalterix.Object.ColorObject && !lbl3Disabled)
				{
					Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject((Zalterix.Object.ColorObject)grayBal75ComboBox.SelectedItem);
					if (co.HasColorValueType(Zalterix.Object.ColorValueType.CMYKPlusN))
						co.SetCMYDotPercent(75, 75, 75);
					else
						co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CMY75));
					standards.Add(co);
				}
				else if (m_hasCMY75 && !(grayBal75ComboBox.SelectedItem is Zalterix.Object.ColorObject) && !lbl3Disabled)
				{
					Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject();
					co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CMY75));
					co.ObjectType = Zalterix.Object.ColorObjectType.Standard;
					standards.Add(co);
				}
				else if (m_hasCMY75 && !noNulls && !lbl3Disabled)
				{
					standards.Add(null);
				}

				if (m_hasCMY100 && grayBal100ComboBox.SelectedItem is Zalterix.Object.ColorObject && !lbl4Disabled)
				{
					Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject(((Zalterix.Object.ColorObject)grayBal100ComboBox.SelectedItem));
					if (co.HasColorValueType(Zalterix.Object.ColorValueType.CMYKPlusN))
						co.SetCMYDotPercent(100, 100, 100);
					else
						co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CMY));
					standards.Add(co);
				}
				else if (m_hasCMY100 && !(grayBal100ComboBox.SelectedItem is Zalterix.Object.ColorObject) && !lbl4Disabled)
				{
					Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject();
					co.AddCMYKPlusN(new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CMY));
					co.ObjectType = Zalterix.Object.ColorObjectType.Standard;
					standards.Add(co);
				}
				else if (m_hasCMY100 && !noNulls && !lbl4Disabled)
				{
					standards.Add(null);
				}
			}

			return standards.ToArray();
		}
		#endregion
	}
}
