using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Standard selection (year and backer menus), menu building for every colour section,
    /// dial updates from menu selections, validation and drawing of the colour menus.
    /// </summary>
    public partial class SpecJobInksPanel : UserControl
    {
        #region Standard (year / backer) menus

        /// <summary>
        /// Fills the standard-family menu. A G7 job gets G7 only, a gray balance job the ISO years
        /// and FOGRA; without a job (admin defaults) every family is listed. Custom always comes
        /// last. The family of the last used standard is selected when it is listed.
        /// </summary>
        private void loadStdYearMenu(bool? isG7 = null)
        {
            stdYearComboBox.Items.Clear();
            if (isG7 != false)
                stdYearComboBox.Items.Add(MENU_ITEM_G7);
            if (isG7 != true)
            {
                stdYearComboBox.Items.Add(MENU_ITEM_ISO_2013);
                stdYearComboBox.Items.Add(MENU_ITEM_ISO_2007);
                stdYearComboBox.Items.Add(MENU_ITEM_ISO_2004);
                stdYearComboBox.Items.Add(MENU_ITEM_FOGRA);
            }
            stdYearComboBox.Items.Add(MENU_ITEM_CUSTOM);

            string last = telraLor.Properties.Settings.UserSettings.ColorStandard ?? string.Empty;
            string year = stdYearComboBox.Items.OfType<string>()
                .FirstOrDefault(y => y != MENU_ITEM_CUSTOM && last.StartsWith(y == MENU_ITEM_G7 ? "G7" : y, StringComparison.Ordinal));
            if (year == null && G7Colors.IsColorStandardFileForG7(last) && stdYearComboBox.Items.Contains(MENU_ITEM_G7))
                year = MENU_ITEM_G7;
            stdYearComboBox.SelectedItem = year ?? stdYearComboBox.Items[0];
        }

        /// <summary>Backer names of a standard family, as listed in the backer menu.</summary>
        private string[] backerNamesForYear(string year)
        {
            IEnumerable<string> names;
            if (year == MENU_ITEM_G7)
                return G7Colors.GlobalG7Colors.StandardNames ?? new string[0];
            else if (year == MENU_ITEM_ISO_2013)
                names = ISOColors.GlobalIsoColors.StandardNames2013 ?? new string[0];
            else if (year == MENU_ITEM_ISO_2007)
                names = ISOColors.GlobalIsoColors.StandardNames2007 ?? new string[0];
            else if (year == MENU_ITEM_ISO_2004)
                names = ISOColors.GlobalIsoColors.StandardNames2004 ?? new string[0];
            else if (year == MENU_ITEM_FOGRA)
                names = FOGRAColors.GlobalFOGRAColors.StandardNames;
            else
                return new string[0];
            // The standard name is the family followed by the backer ("ISO 12647-2:2013 PC1",
            // "FOGRA39"); the backer menu shows what follows the family, as
            // loadStandardAndBackerSelectionFromJob expects.
            return names.Where(n => n.StartsWith(year, StringComparison.Ordinal))
                        .Select(n => n.Substring(year.Length).Trim())
                        .Where(n => n.Length > 0).ToArray();
        }

        /// <summary>Fills the backer menu for the family and selects the last used backer, else the first.</summary>
        private void loadStdBackerMenu(string year)
        {
            stdBackerComboBox.Items.Clear();
            foreach (string backer in backerNamesForYear(year))
                stdBackerComboBox.Items.Add(backer);
            stdBackerComboBox.Enabled = m_canEdit && stdBackerComboBox.Items.Count > 0;
            if (stdBackerComboBox.Items.Count == 0)
                return;

            string last = telraLor.Properties.Settings.UserSettings.ColorStandard ?? string.Empty;
            object sel = stdBackerComboBox.Items.OfType<string>().FirstOrDefault(b => standardName(year, b) == last);
            stdBackerComboBox.SelectedItem = sel ?? stdBackerComboBox.Items[0];
        }

        private static string standardName(string year, string backer)
        {
            if (year == MENU_ITEM_G7)
                return backer;
            if (year == MENU_ITEM_FOGRA)
                return year + backer;
            if (string.IsNullOrEmpty(backer))
                return year;
            return year + " " + backer;
        }

        /// <summary>
        /// The selected standard's name as the colour files name it, which is also what the job
        /// keeps in ColorStandardFileName: the G7 standard name, "ISO 12647-2:2013 PC1",
        /// "FOGRA39", or Custom.
        /// </summary>
        private string currentStandard()
        {
            string year = StdYearMenuSelection;
            if (year.Length == 0 || year == MENU_ITEM_CUSTOM)
                return MENU_ITEM_CUSTOM;
            return standardName(year, StdBackerMenuSelection);
        }

        private bool isG7StandardSelected()
        {
            return StdYearMenuSelection == MENU_ITEM_G7;
        }

        private bool isISOStandardSelected()
        {
            string year = StdYearMenuSelection;
            return year == MENU_ITEM_ISO_2004 || year == MENU_ITEM_ISO_2007 || year == MENU_ITEM_ISO_2013;
        }

        private bool isFOGRAStandardSelected()
        {
            return StdYearMenuSelection == MENU_ITEM_FOGRA;
        }

        private bool isShowingG7Tab()
        {
            return m_showG7;
        }

        #endregion

        #region Standard colours

        /// <summary>All colours of the selected standard, in file order (K, C, M, Y first); empty for Custom.</summary>
        private List<ColorObject> findColorsForCurrentStandard()
        {
            ColorObject[] colors = null;
            string std = currentStandard();
            if (isG7StandardSelected())
                colors = G7Colors.GlobalG7Colors.FindColorsForStandard(std);
            else if (isISOStandardSelected())
                colors = ISOColors.GlobalIsoColors.FindColorsForStandard(std);
            else if (isFOGRAStandardSelected() && FOGRAColors.GlobalFOGRAColors.StandardNames.Any(n => std.Contains(n)))
                colors = FOGRAColors.GlobalFOGRAColors.FindColorsForStandard(std);
            return colors == null ? new List<ColorObject>() : colors.Where(c => c != null).ToList();
        }

        /// <summary>
        /// Colour type and dot percentage a standard patch name stands for. The names are read
        /// from the ISO/FOGRA/G7 patch enums by text ("K", "PAP"/"PAPER"/"subCMYK", "MY",
        /// "CMY"/"gb100"/"CMY100", "CMY25", "K50", ...), so either spelling finds the patch.
        /// Returns false for the substrate, which has no colour type.
        /// </summary>
        private static bool standardPatchType(string patch, out ColorCMYKPlusN.ColorType type, out double percent, out bool isSubstrate)
        {
            string p = patch.ToUpperInvariant();
            type = ColorCMYKPlusN.ColorType.K;
            percent = 100.0;
            isSubstrate = false;
            switch (p)
            {
                case "PAP": case "PAPER": case "SUBCMYK": case "SUBSTRATE":
                    isSubstrate = true; return false;
                case "K": type = ColorCMYKPlusN.ColorType.K; return true;
                case "C": type = ColorCMYKPlusN.ColorType.C; return true;
                case "M": type = ColorCMYKPlusN.ColorType.M; return true;
                case "Y": type = ColorCMYKPlusN.ColorType.Y; return true;
                case "MY": type = ColorCMYKPlusN.ColorType.MY; return true;
                case "CY": type = ColorCMYKPlusN.ColorType.CY; return true;
                case "CM": type = ColorCMYKPlusN.ColorType.CM; return true;
                case "CMY": case "CMY100": case "GB100": type = ColorCMYKPlusN.ColorType.CMY; return true;
                case "CMY25": case "GB25": type = ColorCMYKPlusN.ColorType.CMY25; percent = 25; return true;
                case "CMY50": case "GB50": type = ColorCMYKPlusN.ColorType.CMY50; percent = 50; return true;
                case "CMY75": case "GB75": type = ColorCMYKPlusN.ColorType.CMY75; percent = 75; return true;
                case "K25": type = ColorCMYKPlusN.ColorType.K; percent = 25; return true;
                case "K50": type = ColorCMYKPlusN.ColorType.K; percent = 50; return true;
                case "K75": type = ColorCMYKPlusN.ColorType.K; percent = 75; return true;
            }
            return false;
        }

        /// <summary>
        /// The colour of the given type in a colour list. Black is matched on its dot percentage
        /// too, so K 25 is not taken for solid K.
        /// </summary>
        private static ColorObject findColorByTypeAndPercent(IEnumerable<ColorObject> colors, ColorCMYKPlusN.ColorType type, double percent)
        {
            ColorObject first = null;
            foreach (ColorObject c in colors)
            {
                if (c == null || c.IsSubstrate || c.GetColorType() != type)
                    continue;
                double dot = c.GetDotPercent();
                bool dotMatches = Math.Abs(dot - percent) < 0.5 || (dot <= 0 && percent >= 100);
                if (dotMatches)
                    return c;
                if (type != ColorCMYKPlusN.ColorType.K && first == null)
                    first = c;
            }
            return first;
        }

        private ColorObject findStandardPatch(string patch)
        {
            List<ColorObject> colors = findColorsForCurrentStandard();
            if (colors.Count == 0)
                return null;
            ColorCMYKPlusN.ColorType type;
            double percent;
            bool isSubstrate;
            if (standardPatchType(patch, out type, out percent, out isSubstrate))
                return findColorByTypeAndPercent(colors, type, percent);
            if (isSubstrate)
                return colors.FirstOrDefault(c => c.IsSubstrate);
            return null;
        }

        private ColorObject findIsoColorStandard(SelmeRia.ISOColor patch)
        {
            return isISOStandardSelected() ? findStandardPatch(patch.ToString()) : null;
        }

        private ColorObject findFograColorStandard(SelmeRia.FOGRAColor patch)
        {
            return isFOGRAStandardSelected() ? findStandardPatch(patch.ToString()) : null;
        }

        private ColorObject findG7ColorStandard(SelmeRia.G7Color patch)
        {
            return isG7StandardSelected() ? findStandardPatch(patch.ToString()) : null;
        }

        /// <summary>The selected standard's colour for a solid of the given colour type; null for spots.</summary>
        private ColorObject findStandardSolid(ColorCMYKPlusN.ColorType type)
        {
            if (type != ColorCMYKPlusN.ColorType.C && type != ColorCMYKPlusN.ColorType.M &&
                type != ColorCMYKPlusN.ColorType.Y && type != ColorCMYKPlusN.ColorType.K)
                return null;
            return findColorByTypeAndPercent(findColorsForCurrentStandard(), type, 100.0);
        }

        /// <summary>The job's standard of the given colour type (and, for black and the CMY steps, dot percentage).</summary>
        private ColorObject findJobColorStandard(Job job, ColorCMYKPlusN.ColorType type, double cmyPercentage)
        {
            if (job == null || job.Standards == null)
                return null;
            return findColorByTypeAndPercent(job.Standards, type, cmyPercentage);
        }

        /// <summary>The ISO TVI curves of the selected ISO edition: the 2013 set for 2013, else the 2004/2007 set.</summary>
        private ColorTVI[] findIsoTVICurvesForCurrentBacker()
        {
            ColorTVI[] curves = StdYearMenuSelection == MENU_ITEM_ISO_2013 ? ColorTVI.ISOCurves_2013 : ColorTVI.ISOCurves_2004;
            return (curves ?? new ColorTVI[0]).Where(c => c != null).ToArray();
        }

        /// <summary>
        /// The TVI curves carried by the selected FOGRA characterisation's colours; the 2013 ISO
        /// curves when the data set carries none.
        /// </summary>
        private ColorTVI[] findFograTVICurvesForCurrentBacker()
        {
            List<ColorTVI> curves = new List<ColorTVI>();
            foreach (ColorObject c in findColorsForCurrentStandard())
            {
                ColorTVI tvi = c.GetTVI();
                if (tvi != null && !curves.Any(t => t.Name == tvi.Name))
                    curves.Add(tvi);
            }
            if (curves.Count == 0 && ColorTVI.ISOCurves_2013 != null)
                curves.AddRange(ColorTVI.ISOCurves_2013.Where(c => c != null));
            return curves.ToArray();
        }

        private bool jobAllowsToBeFilledInAtRuntime(Job job)
        {
            // Only templates are completed when the run starts; a job proper has its colours, and
            // so has a ColorDrive template, whose references are checked when it is saved.
            return job != null && job.IsTemplate && !job.EnableColorDrive;
        }

        #endregion

        #region Menu building

        /// <summary>The standard header shown above the standard colour in a menu.</summary>
        private string standardMenuHeader()
        {
            if (isG7StandardSelected()) return MENU_ITEM_G7_STD;
            if (isISOStandardSelected()) return MENU_ITEM_ISO_STD;
            if (isFOGRAStandardSelected()) return MENU_ITEM_FOGRA;
            return null;
        }

        private bool pantoneLiveAllowed()
        {
            return m_prefs != null && m_prefs.AllowPantoneLive;
        }

        /// <summary>
        /// Adds the standard colour section and the action items that end every colour menu:
        /// measure, import from a file, from the database, from PantoneLIVE (when allowed) and
        /// fill at run time (templates only).
        /// </summary>
        private void addStandardAndActions(ComboBox cbox, ColorObject stdColor, bool canMeasure)
        {
            string header = standardMenuHeader();
            if (stdColor != null && header != null && !containsColor(cbox, stdColor))
            {
                if (cbox.Items.Count > 0)
                    cbox.Items.Add(MENU_ITEM_SEPARATOR);
                cbox.Items.Add(header);
                cbox.Items.Add(stdColor);
            }

            cbox.Items.Add(MENU_ITEM_SEPARATOR);
            if (canMeasure)
            {
                cbox.Items.Add(MENU_ITEM_MEASURE);
                cbox.Items.Add(MENU_ITEM_IMPORT_FILE);
            }
            cbox.Items.Add(MENU_ITEM_IMPORT_SERVER);
            if (pantoneLiveAllowed())
                cbox.Items.Add(MENU_ITEM_IMPORT_PANTONELIVE);
            if (jobAllowsToBeFilledInAtRuntime(m_job))
            {
                cbox.Items.Add(MENU_ITEM_SEPARATOR);
                cbox.Items.Add(MENU_ITEM_FILL_AT_RUNTIME);
            }
        }

        /// <summary>A job colour refreshed from PantoneLIVE when it comes from there and the service is in use.</summary>
        private ColorObject refreshedJobColor(ColorObject jobColor, bool hasPantoneLiveStds)
        {
            if (jobColor != null && hasPantoneLiveStds && !string.IsNullOrEmpty(jobColor.PantoneColorID))
            {
                ColorObject live = GetColorObjectFromPantoneLive(jobColor);
                if (live != null)
                    return live;
            }
            return jobColor;
        }

        /// <summary>
        /// Rebuilds the substrate menu: the job's substrate, substrates imported earlier, the
        /// standard's substrate, then the actions. substrateColor is the job's substrate (null when
        /// the job has none); it stays selected, else the standard's substrate is.
        /// </summary>
        private void loadSubstrateMenuFromJob(Job job, out ColorObject substrateColor, bool hasPantoneLiveStds)
        {
            bool prevLoading = m_isLoading;
            m_isLoading = true;

            substrateComboBox.Items.Clear();
            substrateColor = refreshedJobColor(job?.FindStandardForSubstrate(), hasPantoneLiveStds);
            ColorObject stdColor = isG7StandardSelected() ? findG7ColorStandard(SelmeRia.G7Color.PAP)
                                 : isFOGRAStandardSelected() ? findFograColorStandard(SelmeRia.FOGRAColor.PAP)
                                 : findIsoColorStandard(SelmeRia.ISOColor.PAP);

            if (substrateColor != null && !string.IsNullOrEmpty(substrateColor.Name?.Trim()) &&
                (stdColor == null || !areColorsEqual(substrateColor, stdColor)))
                substrateComboBox.Items.Add(substrateColor);
            foreach (ColorObject c in m_substrateList)
                if (!containsColor(substrateComboBox, c))
                    substrateComboBox.Items.Add(c);
            addStandardAndActions(substrateComboBox, stdColor, true);

            ColorObject sel = (substrateColor != null && containsColor(substrateComboBox, substrateColor)) ? substrateColor : stdColor;
            if (sel != null)
            {
                selectColor(substrateComboBox, sel);
                substrateComboBox.Tag = sel;
            }
            m_isLoading = prevLoading;
        }

        /// <summary>
        /// Rebuilds each solid row's menu: the job's solid for the row, solids imported earlier for
        /// it, the standard's colour (process inks only), then the actions. The row keeps its colour
        /// when the new menu still holds it.
        /// </summary>
        private void loadSolidMenusFromJob(Job job, bool hasPantoneLiveStds)
        {
            bool prevLoading = m_isLoading;
            m_isLoading = true;

            ColorObject[] jobSolids = job != null ? job.FindSolidStandards() : new ColorObject[0];
            for (int i = 0; i < m_solidRows.Length; i++)
            {
                ComboBox cbox = m_solidRows[i].comboBox;
                cbox.Items.Clear();

                ColorCMYKPlusN.ColorType type = m_solidRows[i].patchColorObj != null
                    ? m_solidRows[i].patchColorObj.GetColorType() : ColorCMYKPlusN.ColorType.Undefined;
                ColorObject stdColor = findStandardSolid(type);

                ColorObject jobColor = i < jobSolids.Length ? refreshedJobColor(jobSolids[i], hasPantoneLiveStds) : null;
                if (jobColor != null && !string.IsNullOrEmpty(jobColor.Name?.Trim()) &&
                    (stdColor == null || !areColorsEqual(jobColor, stdColor)))
                    cbox.Items.Add(jobColor);
                if (i < m_solidLists.Length)
                    foreach (ColorObject c in m_solidLists[i])
                        if (!containsColor(cbox, c))
                            cbox.Items.Add(c);
                addStandardAndActions(cbox, stdColor, true);

                ColorObject keep = m_solidRows[i].selColorObj;
                if (keep != null && containsColor(cbox, keep))
                    selectColor(cbox, keep);
                else if (jobColor != null)
                    selectColor(cbox, jobColor);
                else if (stdColor != null)
                    selectColor(cbox, stdColor);
                m_solidRows[i].selColorObj = cbox.SelectedItem as ColorObject;
            }
            m_isLoading = prevLoading;
        }

        /// <summary>
        /// Rebuilds each tint menu with the TVI curves to choose from: the ISO 2013 and 2004
        /// curves followed by the custom curves kept in the database. The selected curve is kept
        /// when it is still listed.
        /// </summary>
        private void loadTintMenusFromJob(Job job)
        {
            bool prevLoading = m_isLoading;
            m_isLoading = true;

            List<ColorTVI> curves = new List<ColorTVI>();
            if (ColorTVI.ISOCurves_2013 != null) curves.AddRange(ColorTVI.ISOCurves_2013.Where(c => c != null));
            if (ColorTVI.ISOCurves_2004 != null) curves.AddRange(ColorTVI.ISOCurves_2004.Where(c => c != null));
            ColorTVI[] custom = ChromaDatabase.GlobalChromaDatabase?.GetCustomTVICurveList();
            if (custom != null)
                curves.AddRange(custom.Where(c => c != null && !curves.Any(k => k.Name == c.Name)));

            for (int i = 0; i < m_numTints; i++)
            {
                ComboBox cbox = findTintComboBoxByIndex(i);
                if (cbox == null) continue;
                string selName = (cbox.SelectedItem as ColorTVI)?.Name;
                // Curves brought in with imported colours sit above the standard list; keep them.
                List<ColorTVI> imported = cbox.Items.OfType<ColorTVI>().Where(t => !curves.Any(c => c.Name == t.Name)).ToList();
                cbox.Items.Clear();
                foreach (ColorTVI t in imported) cbox.Items.Add(t);
                foreach (ColorTVI t in curves) cbox.Items.Add(t);
                if (selName != null)
                    selectTVICurveByName(cbox, selName);
                if (cbox.SelectedItem is ColorTVI)
                    setTintCurveFromComboBox(cbox);
            }
            m_isLoading = prevLoading;
        }

        /// <summary>
        /// Rebuilds one overprint or gray balance menu: the job's patch (at percent), colours
        /// imported earlier, the standard's patch, then the import actions.
        /// </summary>
        private void loadPatchMenuFromJob(ComboBox cbox, Job job, ColorCMYKPlusN.ColorType type, double percent, string patch, List<ColorObject> imported)
        {
            cbox.Items.Clear();
            ColorObject stdColor = findStandardPatch(patch);
            ColorObject jobColor = refreshedJobColor(findJobColorStandard(job, type, percent), true);
            if (jobColor != null && !string.IsNullOrEmpty(jobColor.Name?.Trim()) &&
                (stdColor == null || !areColorsEqual(jobColor, stdColor)))
                cbox.Items.Add(jobColor);
            foreach (ColorObject c in imported)
                if (!containsColor(cbox, c))
                    cbox.Items.Add(c);
            addStandardAndActions(cbox, stdColor, false);

            ColorObject sel = jobColor ?? stdColor;
            if (sel != null)
            {
                selectColor(cbox, sel);
                cbox.Tag = sel;
            }
        }

        /// <summary>Rebuilds the MY, CY and CM overprint menus the colour bar uses and sets their dials.</summary>
        private void loadOverprintMenusFromJob(Job job)
        {
            bool prevLoading = m_isLoading;
            m_isLoading = true;
            if (m_hasMY)
            {
                loadPatchMenuFromJob(myComboBox, job, ColorCMYKPlusN.ColorType.MY, 100.0, "MY", m_overprintLists[0]);
                setOverprintLabAndTrapFromComboBox(myComboBox);
            }
            if (m_hasCY)
            {
                loadPatchMenuFromJob(cyComboBox, job, ColorCMYKPlusN.ColorType.CY, 100.0, "CY", m_overprintLists[1]);
                setOverprintLabAndTrapFromComboBox(cyComboBox);
            }
            if (m_hasCM)
            {
                loadPatchMenuFromJob(cmComboBox, job, ColorCMYKPlusN.ColorType.CM, 100.0, "CM", m_overprintLists[2]);
                setOverprintLabAndTrapFromComboBox(cmComboBox);
            }
            m_isLoading = prevLoading;
        }

        /// <summary>
        /// Rebuilds one gray balance menu from its gray patch.
        /// </summary>
        private void loadGrayBalanceMenuFromJob(ComboBox cbox, Job job)
        {
            string patch;
            ColorCMYKPlusN.ColorType type;
            double percent;
            List<ColorObject> imported;
            if (cbox == grayBal25ComboBox) { patch = "CMY25"; type = ColorCMYKPlusN.ColorType.CMY25; percent = 25; imported = m_grayBalLists[0]; }
            else if (cbox == grayBal50ComboBox) { patch = "CMY50"; type = ColorCMYKPlusN.ColorType.CMY50; percent = 50; imported = m_grayBalLists[1]; }
            else if (cbox == grayBal75ComboBox) { patch = "CMY75"; type = ColorCMYKPlusN.ColorType.CMY75; percent = 75; imported = m_grayBalLists[2]; }
            else { patch = "CMY"; type = ColorCMYKPlusN.ColorType.CMY; percent = 100; imported = m_grayBalLists[3]; }

            loadPatchMenuFromJob(cbox, job, type, percent, patch, imported);
        }

        /// <summary>
        /// Shows the OpenColor import only when servers are configured (one sub-item per server
        /// when there are several) and the PantoneLIVE import only when it is allowed.
        /// </summary>
        private void updateOpenColorMenuOptions()
        {
            OpenColorServerConfig[] servers = ChromaDatabase.GlobalChromaDatabase?.OpenColorServerConnections ?? new OpenColorServerConfig[0];
            importFromOpenColorMenuItem.DropDownItems.Clear();
            importFromOpenColorMenuItem.Visible = servers.Length > 0;
            if (servers.Length > 1)
            {
                foreach (OpenColorServerConfig server in servers)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(server.ServerName);
                    item.Click += ImportFromOpenColorMenuItem_Click;
                    importFromOpenColorMenuItem.DropDownItems.Add(item);
                }
            }
            importFromPantoneLiveMenuItem.Visible = pantoneLiveAllowed();
        }

        #endregion

        #region Dials from menus

        private static decimal clampToDial(NumericUpDown dial, double value)
        {
            decimal v = double.IsNaN(value) ? 0 : (decimal)Math.Round(value, dial.DecimalPlaces);
            if (v < dial.Minimum) v = dial.Minimum;
            if (v > dial.Maximum) v = dial.Maximum;
            return v;
        }

        /// <summary>
        /// Enables a row's dials for an editable colour (not from PantoneLIVE) and zeroes and
        /// disables them for fill at run time or no colour.
        /// </summary>
        private bool prepareDials(ComboBox cbox, out ColorObject color, params NumericUpDown[] dials)
        {
            color = cbox.SelectedItem as ColorObject;
            bool editable = m_canEdit && color != null && string.IsNullOrEmpty(color.PantoneColorID);
            foreach (NumericUpDown d in dials)
            {
                if (d == null) continue;
                if (color == null)
                    d.Value = clampToDial(d, 0);
                d.Enabled = editable || (color != null && m_canEdit && d.Name.Contains("D"));
            }
            return color != null;
        }

        private FilterType densityFilterFor(ColorObject color, bool isSpot)
        {
            if (m_job == null)
                return color.GetDensityFilter();
            return (isSpot || color.IsSpot()) ? m_job.SpotDensityFilter : m_job.DensityFilter;
        }

        private void setLabFromComboBox(ComboBox cbox, NumericUpDown LDial, NumericUpDown ADial, NumericUpDown BDial)
        {
            ColorObject color;
            if (!prepareDials(cbox, out color, LDial, ADial, BDial)) return;
            double[] lab = color.GetLab();
            if (lab == null) return;
            LDial.Value = clampToDial(LDial, lab[0]);
            ADial.Value = clampToDial(ADial, lab[1]);
            BDial.Value = clampToDial(BDial, lab[2]);
        }

        private void setDensityFromComboBox(ComboBox cbox, NumericUpDown DDial)
        {
            ColorObject color;
            if (!prepareDials(cbox, out color, DDial)) return;
            DDial.Value = clampToDial(DDial, color.GetDensity(densityFilterFor(color, false)));
        }

        private void setLabAndDensityFromComboBox(ComboBox cbox, bool isSpot, NumericUpDown LDial, NumericUpDown ADial, NumericUpDown BDial, NumericUpDown DDial)
        {
            setLabFromComboBox(cbox, LDial, ADial, BDial);
            ColorObject color;
            if (!prepareDials(cbox, out color, DDial)) return;
            DDial.Value = clampToDial(DDial, color.GetDensity(densityFilterFor(color, isSpot)));
        }

        /// <summary>L and density of a black step (the K rows of the G7 box have no a and b).</summary>
        private void setLandDensityFromComboBox(ComboBox cbox, NumericUpDown LDial, NumericUpDown DDial)
        {
            ColorObject color;
            if (!prepareDials(cbox, out color, LDial, DDial)) return;
            double[] lab = color.GetLab();
            if (lab != null)
                LDial.Value = clampToDial(LDial, lab[0]);
            DDial.Value = clampToDial(DDial, color.GetDensity(densityFilterFor(color, false)));
        }

        private void setSolidLabAndDensityFromComboBox(ComboBox cbox)
        {
            if (!(cbox.Tag is int)) return;
            int row = (int)cbox.Tag;
            if (row < 0 || row >= m_solidRows.Length) return;
            SolidControlRow r = m_solidRows[row];
            setLabFromComboBox(cbox, r.LDial, r.ADial, r.BDial);
            ColorObject color;
            if (!prepareDials(cbox, out color, r.DDial)) return;
            r.DDial.Value = clampToDial(r.DDial, color.GetDensity(densityFilterFor(color, false)));
        }

        private void setOverprintLabAndTrapFromComboBox(ComboBox cbox)
        {
            NumericUpDown L, A, B, T;
            if (cbox == myComboBox) { L = myLDial; A = myADial; B = myBDial; T = myTrapDial; }
            else if (cbox == cyComboBox) { L = cyLDial; A = cyADial; B = cyBDial; T = cyTrapDial; }
            else if (cbox == cmComboBox) { L = cmLDial; A = cmADial; B = cmBDial; T = cmTrapDial; }
            else return;
            setLabFromComboBox(cbox, L, A, B);
            ColorObject color;
            if (!prepareDials(cbox, out color, T)) return;
            T.Value = clampToDial(T, color.GetTrap());
            T.Enabled = m_canEdit;
        }

        /// <summary>Draws the selected TVI curve in the tint row's graph.</summary>
        private void setTintCurveFromComboBox(ComboBox cbox)
        {
            for (int i = 0; i < m_numTints; i++)
            {
                if (findTintComboBoxByIndex(i) != cbox) continue;
                LineGraph graph = findTintGraphByIndex(i);
                ColorTVI tvi = cbox.SelectedItem as ColorTVI;
                if (graph == null || tvi == null || tvi.Points == null) return;
                PointF[] pts = tvi.Points.Select(p => new PointF((float)p.x, (float)p.y)).ToArray();
                Color curveColor = (cbox.Tag as ColorObject)?.GetColor() ?? Color.Black;
                graph.setCurve(0, pts, curveColor, false);
                graph.Invalidate();
                if (!m_isLoading)
                    InksChanged?.Invoke(this, EventArgs.Empty);
                return;
            }
        }

        #endregion

        #region Lookups

        private ComboBox findSolidComboBoxByIndex(int index)
        {
            return (index >= 0 && index < m_solidRows.Length) ? m_solidRows[index].comboBox : null;
        }

        private ColorCMYKPlusN.ColorType getSolidColorTypeFromComboBox(ComboBox cbox)
        {
            if (cbox.Tag is int && (int)cbox.Tag >= 0 && (int)cbox.Tag < m_solidRows.Length && m_solidRows[(int)cbox.Tag].patchColorObj != null)
                return m_solidRows[(int)cbox.Tag].patchColorObj.GetColorType();
            return ColorCMYKPlusN.ColorType.Undefined;
        }

        /// <summary>Same name, kind and Lab values (to 0.001); null only equals null.</summary>
        private static bool areColorsEqual(ColorObject color1, ColorObject color2)
        {
            if (color1 == null || color2 == null)
                return color1 == color2;
            if (color1.Name != color2.Name || color1.ObjectType != color2.ObjectType)
                return false;
            double[] lab1 = color1.GetLab();
            double[] lab2 = color2.GetLab();
            if (lab1 == null || lab2 == null)
                return lab1 == lab2;
            for (int i = 0; i < 3; i++)
                if (Math.Abs(lab1[i] - lab2[i]) > 0.001)
                    return false;
            return true;
        }

        private static bool containsColor(ComboBox cbox, ColorObject color)
        {
            return color != null && cbox.Items.OfType<ColorObject>().Any(c => areColorsEqual(c, color));
        }

        /// <summary>Whether an imported colour is already in the menu: tint menus hold its TVI curve, the others the colour.</summary>
        private bool colorExistsInMenu(ComboBox cbox, ColorObject color)
        {
            if (cbox.Name.StartsWith("tintComboBox"))
            {
                ColorTVI tvi = color.GetTVI();
                return tvi != null && cbox.Items.OfType<ColorTVI>().Any(t => t.Name == tvi.Name);
            }
            return containsColor(cbox, color);
        }

        #endregion

        #region Validation

        private bool warnInvalid(bool showWarning, string section, Control focus)
        {
            if (showWarning)
            {
                MessageBox.Show(this, string.Format("Choose a colour for every {0} entry.", section),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                focus?.Focus();
            }
            return false;
        }

        /// <summary>A menu has a usable choice: a colour, or fill at run time on a template.</summary>
        private bool hasChoice(ComboBox cbox)
        {
            return cbox.SelectedItem is ColorObject ||
                   (cbox.SelectedItem is string && (string)cbox.SelectedItem == MENU_ITEM_FILL_AT_RUNTIME);
        }

        private bool validateSubstrate(bool showWarning)
        {
            if (!m_hasPAPER || hasChoice(substrateComboBox)) return true;
            return warnInvalid(showWarning, substrateTitle.Text, substrateComboBox);
        }

        private bool validateSolids(bool showWarning)
        {
            foreach (SolidControlRow row in m_solidRows)
                if (!hasChoice(row.comboBox))
                    return warnInvalid(showWarning, solidsTitle.Text, row.comboBox);
            return true;
        }

        private bool validateTints(bool showWarning)
        {
            for (int i = 0; i < m_numTints; i++)
            {
                ComboBox cbox = findTintComboBoxByIndex(i);
                if (cbox != null && !(cbox.SelectedItem is ColorTVI && isValidTVICurve((ColorTVI)cbox.SelectedItem)))
                    return warnInvalid(showWarning, tintsTitle.Text, cbox);
            }
            return true;
        }

        private bool validateOverprints(bool showWarning)
        {
            if (m_hasMY && !hasChoice(myComboBox)) return warnInvalid(showWarning, overprintsTitle.Text, myComboBox);
            if (m_hasCY && !hasChoice(cyComboBox)) return warnInvalid(showWarning, overprintsTitle.Text, cyComboBox);
            if (m_hasCM && !hasChoice(cmComboBox)) return warnInvalid(showWarning, overprintsTitle.Text, cmComboBox);
            return true;
        }

        private bool validateGrayBalance(bool showWarning)
        {
            if (!m_showGrayBalance) return true;
            if (m_hasCMY25 && !hasChoice(grayBal25ComboBox)) return warnInvalid(showWarning, grayBalanceTitle.Text, grayBal25ComboBox);
            if (m_hasCMY50 && !hasChoice(grayBal50ComboBox)) return warnInvalid(showWarning, grayBalanceTitle.Text, grayBal50ComboBox);
            if (m_hasCMY75 && !hasChoice(grayBal75ComboBox)) return warnInvalid(showWarning, grayBalanceTitle.Text, grayBal75ComboBox);
            if (m_hasCMY100 && !hasChoice(grayBal100ComboBox)) return warnInvalid(showWarning, grayBalanceTitle.Text, grayBal100ComboBox);
            return true;
        }

        private bool validateG7(bool showWarning)
        {
            if (!m_showG7) return true;
            var rows = new[] {
                Tuple.Create(m_hasCMY25, g7_cmy25ComboBox), Tuple.Create(m_hasCMY50, g7_cmy50ComboBox),
                Tuple.Create(m_hasCMY75, g7_cmy75ComboBox), Tuple.Create(m_hasCMY100, g7_cmy100ComboBox),
                Tuple.Create(m_hasK25, g7_k25ComboBox), Tuple.Create(m_hasK50, g7_k50ComboBox),
                Tuple.Create(m_hasK75, g7_k75ComboBox) };
            foreach (var r in rows)
                if (r.Item1 && !hasChoice(r.Item2))
                    return warnInvalid(showWarning, g7Title.Text, r.Item2);
            return true;
        }

        #endregion

        #region Controls

        /// <summary>Enables the editing controls from CanEdit and the current selections.</summary>
        private void updateControls()
        {
            bool hasScans = m_job != null && m_job.ScanCount > 0;
            bool edit = m_canEdit && !hasScans;
            stdYearComboBox.Enabled = edit;
            stdBackerComboBox.Enabled = edit && stdBackerComboBox.Items.Count > 0;
            aniloxComboBox.Enabled = edit;
            customCurveButton.Enabled = edit && m_numTints > 0;
            importColorsButton.Enabled = edit && canImportColors();
        }

        /// <summary>Stops the mouse wheel from changing a closed menu's selection while the panel scrolls.</summary>
        private void cbox_MouseWheel(object sender, MouseEventArgs e)
        {
            ComboBox cbox = sender as ComboBox;
            if (cbox != null && !cbox.DroppedDown && e is HandledMouseEventArgs)
                ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Draws the colour menus (also used by CurvesView): a colour as a swatch and its name
        /// (numbered when the name repeats above it), a TVI curve by name, "-" as a separator
        /// line and the standard headers in grey bold.
        /// </summary>
        internal static void colorComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cbox = sender as ComboBox;
            if (cbox == null || e.Index < 0 || e.Index >= cbox.Items.Count)
                return;
            object item = cbox.Items[e.Index];
            bool isEdit = (e.State & DrawItemState.ComboBoxEdit) != 0;
            bool isSelected = (e.State & DrawItemState.Selected) != 0;
            string str = item as string;
            bool isHeader = str != null && (str == MENU_ITEM_ISO_STD || str == MENU_ITEM_G7_STD || str == MENU_ITEM_FOGRA);
            bool isSeparator = str == MENU_ITEM_SEPARATOR;

            using (Brush back = new SolidBrush(isSelected && !isHeader && !isSeparator && !isEdit ? Zalterix.Utilities.HiliteColor : cbox.BackColor))
                e.Graphics.FillRectangle(back, e.Bounds);

            Rectangle r = e.Bounds;
            Color textColor = cbox.Enabled ? cbox.ForeColor : SystemColors.GrayText;
            string text;
            if (item is ColorObject)
            {
                ColorObject color = (ColorObject)item;
                Rectangle swatch = new Rectangle(r.Left + 2, r.Top + 2, Math.Max(1, r.Height - 4), Math.Max(1, r.Height - 4));
                using (Brush b = new SolidBrush(color.GetColor()))
                    e.Graphics.FillRectangle(b, swatch);
                e.Graphics.DrawRectangle(Pens.Gray, swatch);
                r = new Rectangle(swatch.Right + 4, r.Top, Math.Max(0, r.Right - swatch.Right - 4), r.Height);
                int dup = 0;
                for (int i = 0; i < e.Index; i++)
                    if (cbox.Items[i] is ColorObject && ((ColorObject)cbox.Items[i]).Name == color.Name)
                        dup++;
                text = dup > 0 ? string.Format("{0} ({1})", color.Name, dup + 1) : color.Name;
            }
            else if (item is ColorTVI)
            {
                text = ((ColorTVI)item).Name;
            }
            else if (isSeparator)
            {
                int y = r.Top + r.Height / 2;
                e.Graphics.DrawLine(Pens.Silver, r.Left + 2, y, r.Right - 2, y);
                return;
            }
            else
            {
                text = str ?? item.ToString();
            }

            using (Font headerFont = isHeader ? new Font(cbox.Font, FontStyle.Bold) : null)
            {
                TextRenderer.DrawText(e.Graphics, text, headerFont ?? cbox.Font, r, isHeader ? SystemColors.GrayText : textColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }

        #endregion
    }
}
