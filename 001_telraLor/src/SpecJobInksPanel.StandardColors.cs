/*
 * Builds, fills and reacts to the color-choice combo boxes of the ink panel: G7 and gray-balance
 * menus are rebuilt from a job, standard ISO, FOGRA or G7 colors are selected into the overprint,
 * gray-balance, G7, substrate and solid boxes, and imported colors are inserted at the top of a
 * menu. Menus mix ColorObject entries with string command entries and "-" separators, and the
 * selection handlers branch on that item type. m_isLoading is saved, set and restored around
 * programmatic changes so the change handlers return early. Most boxes keep their last chosen
 * color in Tag, while solid boxes keep a row index into m_solidRows in Tag. Imports are refused or
 * capped once any menu grows to 104 items.
 */
using System;
using System.Collections.Generic;
using Zalterix.Object;
using System.Windows.Forms;
using Zalterix.Proxy;
using telraLor;
using System.Linq;

namespace telraLor {
    /** @brief Control for setting up the inks used to generate a characterization file.
    */
    public partial class SpecJobInksPanel : UserControl {
        /// <summary>
        /// Rebuilds one G7 combo box from scratch. The box is identified by reference among the
        /// seven G7 boxes, and that fixes the G7 standard color, the job color type, the percentage
        /// and which m_g7Lists entry holds previously imported colors. The items are added in this
        /// order: the job's color, then imported colors, then a separator, the G7 standard header
        /// and the standard color, then the command entries. For example, g7_k50ComboBox uses
        /// G7Color.K50, ColorType.K at 50.0 and m_g7Lists[5].
        /// </summary>
        void loadG7MenuFromJob(ComboBox comboBox, Zalterix.Object.Job job) {
            comboBox.Items.Clear();

            ColorObject g7Color = null;
            ColorObject jobColor = null;
            ColorCMYKPlusN.ColorType jobColorType = ColorCMYKPlusN.ColorType.Undefined;
            // Keeps 100 only for a box that matches no branch. The CMY100 branch also sets 100
            // explicitly.
            double cmyPercentage = 100.0;
            List<ColorObject> g7MenuList = null;

            if (comboBox == g7_cmy25ComboBox) {
                g7Color = findG7ColorStandard(SelmeRia.G7Color.CMY25);
                jobColorType = ColorCMYKPlusN.ColorType.CMY25;
                cmyPercentage = 25.0;
                // m_g7Lists is indexed 0 to 6 in the same order as the seven boxes: CMY25, CMY50,
                // CMY75, CMY100, K25, K50, K75.
                g7MenuList = m_g7Lists[0];
            } else if (comboBox == g7_cmy50ComboBox) {
                g7Color = findG7ColorStandard(SelmeRia.G7Color.CMY50);
                jobColorType = ColorCMYKPlusN.ColorType.CMY50;
                cmyPercentage = 50.0;
                g7MenuList = m_g7Lists[1];
            } else if (comboBox == g7_cmy75ComboBox) {
                g7Color = findG7ColorStandard(SelmeRia.G7Color.CMY75);
                jobColorType = ColorCMYKPlusN.ColorType.CMY75;
                cmyPercentage = 75.0;
                g7MenuList = m_g7Lists[2];
            } else if (comboBox == g7_cmy100ComboBox) {
                g7Color = findG7ColorStandard(SelmeRia.G7Color.CMY100);
                // The 100% box uses the plain CMY type rather than a percentage-specific one.
                jobColorType = ColorCMYKPlusN.ColorType.CMY;
                cmyPercentage = 100.0;
                g7MenuList = m_g7Lists[3];
            } else if (comboBox == g7_k25ComboBox) {
                g7Color = findG7ColorStandard(SelmeRia.G7Color.K25);
                // All three K boxes share ColorType.K and differ only in cmyPercentage, which is
                // what findJobColorStandard gets to tell them apart.
                jobColorType = ColorCMYKPlusN.ColorType.K;
                cmyPercentage = 25.0;
                g7MenuList = m_g7Lists[4];
            } else if (comboBox == g7_k50ComboBox) {
                g7Color = findG7ColorStandard(SelmeRia.G7Color.K50);
                jobColorType = ColorCMYKPlusN.ColorType.K;
                cmyPercentage = 50.0;
                g7MenuList = m_g7Lists[5];
            } else if (comboBox == g7_k75ComboBox) {
                g7Color = findG7ColorStandard(SelmeRia.G7Color.K75);
                jobColorType = ColorCMYKPlusN.ColorType.K;
                cmyPercentage = 75.0;
                g7MenuList = m_g7Lists[6];
            }

            // Looks up the job's own color for this patch by type and percentage. A null result
            // simply leaves the job entry out of the menu.
            jobColor = findJobColorStandard(job, jobColorType, cmyPercentage);
            if (jobColor != null) {

                // A job color carrying a PantoneColorID is replaced by the result of
                // GetColorObjectFromPantoneLive before its name is checked, so the name test
                // applies to the replacement.
                if (!string.IsNullOrEmpty(jobColor.PantoneColorID)) {
                    if (!string.IsNullOrEmpty(jobColor.PantoneColorID))
                        jobColor = GetColorObjectFromPantoneLive(jobColor);
                }

                // Only colors whose name is not blank after trimming are listed. A job color equal
                // to the G7 standard is skipped because the standard itself is appended further
                // down.
                if (!String.IsNullOrEmpty(jobColor.Name.ToString().Trim())) {
                    if (g7Color == null || !areColorsEqual(jobColor, g7Color))
                        comboBox.Items.Add(jobColor);
                }
            }

            // add previously imported off server
            if (g7MenuList != null) {
                // containsColor keeps an imported color from appearing twice, for instance when it
                // matches the job color already added.
                foreach (var c in g7MenuList) {
                    if (!containsColor(comboBox, c))
                        comboBox.Items.Add(c);
                }
            }

            if (g7Color != null) {
                // The separator is added only when something precedes it, so the menu never starts
                // with "-".
                if (comboBox.Items.Count > 0)
                    comboBox.Items.Add("-");
                comboBox.Items.Add(MENU_ITEM_G7_STD);
                comboBox.Items.Add(g7Color);
            }

            // Command entries are plain strings. The selection handlers recognise them by
            // comparing against the MENU_ITEM_ constants.
            comboBox.Items.Add("-");
            comboBox.Items.Add(MENU_ITEM_IMPORT_SERVER);

            if (m_prefs.AllowPantoneLive)
                comboBox.Items.Add(MENU_ITEM_IMPORT_PANTONELIVE);

            // This test reads the panel's m_job field, not the job argument.
            if (jobAllowsToBeFilledInAtRuntime(m_job)) {
                comboBox.Items.Add("-");
                comboBox.Items.Add(MENU_ITEM_FILL_AT_RUNTIME);
            }
        }

        /// <summary>
        /// Rebuilds every G7 box the panel shows, gated by the m_has flags, and then pushes each
        /// box's selection into its dials. The three partial CMY boxes feed L, a, b and density
        /// dials, the CMY100 box feeds only L, a and b, and the K boxes feed only density. The
        /// previous m_isLoading value is restored rather than cleared, so calling this from inside
        /// an outer load leaves that load still suppressing events.
        /// </summary>
        void loadG7MenusFromJob(Zalterix.Object.Job job) {
            bool prevLoading = m_isLoading;
            // don't want change events
            m_isLoading = true;

            if (m_hasCMY25) {
                loadG7MenuFromJob(g7_cmy25ComboBox, job);
                setLabAndDensityFromComboBox(g7_cmy25ComboBox, false, g7_25LDial, g7_25ADial, g7_25BDial, g7_25DDial);
            }

            if (m_hasCMY50) {
                loadG7MenuFromJob(g7_cmy50ComboBox, job);
                setLabAndDensityFromComboBox(g7_cmy50ComboBox, false, g7_50LDial, g7_50ADial, g7_50BDial, g7_50DDial);
            }

            if (m_hasCMY75) {
                loadG7MenuFromJob(g7_cmy75ComboBox, job);
                setLabAndDensityFromComboBox(g7_cmy75ComboBox, false, g7_75LDial, g7_75ADial, g7_75BDial, g7_75DDial);
            }

            if (m_hasCMY100) {
                loadG7MenuFromJob(g7_cmy100ComboBox, job);
                setLabFromComboBox(g7_cmy100ComboBox, g7_100LDial, g7_100ADial, g7_100BDial);
            }

            if (m_hasK25) {
                loadG7MenuFromJob(g7_k25ComboBox, job);
                setDensityFromComboBox(g7_k25ComboBox, g7_k25DDial);
            }
            if (m_hasK50) {
                loadG7MenuFromJob(g7_k50ComboBox, job);
                setDensityFromComboBox(g7_k50ComboBox, g7_k50DDial);
            }
            if (m_hasK75) {
                loadG7MenuFromJob(g7_k75ComboBox, job);
                setDensityFromComboBox(g7_k75ComboBox, g7_k75DDial);
            }

            m_isLoading = prevLoading;
        }

        /// <summary>
        /// Gray-balance counterpart of loadG7MenusFromJob for the four CMY boxes, each driving only
        /// its L, a and b dials. The same flag is saved and restored, so change events stay
        /// suppressed during the refill.
        /// </summary>
        void loadGrayBalanceMenusFromJob(Zalterix.Object.Job job) {
            bool prevLoading = m_isLoading;
            // don't want change events
            m_isLoading = true;

            if (m_hasCMY25) {
                loadGrayBalanceMenuFromJob(grayBal25ComboBox, job);
                setLabFromComboBox(grayBal25ComboBox, grayBal25LDial, grayBal25ADial, grayBal25BDial);
            }
            if (m_hasCMY50) {
                loadGrayBalanceMenuFromJob(grayBal50ComboBox, job);
                setLabFromComboBox(grayBal50ComboBox, grayBal50LDial, grayBal50ADial, grayBal50BDial);
            }
            if (m_hasCMY75) {
                loadGrayBalanceMenuFromJob(grayBal75ComboBox, job);
                setLabFromComboBox(grayBal75ComboBox, grayBal75LDial, grayBal75ADial, grayBal75BDial);
            }
            if (m_hasCMY100) {
                loadGrayBalanceMenuFromJob(grayBal100ComboBox, job);
                setLabFromComboBox(grayBal100ComboBox, grayBal100LDial, grayBal100ADial, grayBal100BDial);
            }

            m_isLoading = prevLoading;
        }

        /// <summary>
        /// Counts how many ColorObject items before itemIndex share the name of the item at
        /// itemIndex, giving repeated names a running number. For items [A, "-", A, B, A] and
        /// itemIndex 4, the count is 2, and the first A gets 0. itemIndex must be a valid index
        /// into Items.
        /// </summary>
        int findColorNameDupNumber(int itemIndex, ComboBox cbox) {
            int dupNumber = 0;

            // Separators and command strings never get a duplicate number.
            if (!(cbox.Items[itemIndex] is Zalterix.Object.ColorObject))
                return 0;

            Zalterix.Object.ColorObject activeColor = (Zalterix.Object.ColorObject)cbox.Items[itemIndex];

            // Only items before itemIndex are scanned, so numbering follows menu order.
            for (int i = 0; i < itemIndex; i++) {
                // Add a "dup" number for colors with the same name
                if (cbox.Items[i] is Zalterix.Object.ColorObject) {
                    Zalterix.Object.ColorObject colorObj = (Zalterix.Object.ColorObject)cbox.Items[i];
                    if (activeColor.Name == colorObj.Name)
                        dupNumber++;
                }
            }

            return dupNumber;
        }

        /// <summary>
        /// Handles a change in the substrate box. A selected command string runs that command after
        /// the box is first put back on its previous color, so cancelling the command leaves the
        /// old color showing. A selected ColorObject becomes the remembered color in Tag and drives
        /// the L, a and b dials. InksChanged is raised on every path except the early returns.
        /// </summary>
        void substrateComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_isLoading)
                return;

            if (!(sender is ComboBox))
                return;

            ComboBox cbox = (ComboBox)sender;

            if (cbox.SelectedItem is string) {
                string selStr = (string)cbox.SelectedItem;

                // Choosing the fill-at-runtime entry does nothing here beyond raising InksChanged.
                if (selStr != MENU_ITEM_FILL_AT_RUNTIME) {
                    // select the old value in case we cancel out
                    ColorObject curColor = (ColorObject)cbox.Tag;

                    if (curColor != null) {
                        if (selectColor(cbox, curColor)) {
                            // The dials stay editable only for colors without a PantoneColorID.
                            // Library-defined colors keep their values locked.
                            subLDial.Enabled = string.IsNullOrEmpty(curColor.PantoneColorID);
                            subADial.Enabled = string.IsNullOrEmpty(curColor.PantoneColorID);
                            subBDial.Enabled = string.IsNullOrEmpty(curColor.PantoneColorID);
                        }
                    } else {
                        // Setting SelectedIndex to -1 raises this handler again with no selected
                        // item. That nested call matches neither branch and only raises
                        // InksChanged.
                        cbox.SelectedIndex = -1;
                    }

                    if (selStr == MENU_ITEM_MEASURE) {
                        measureColor(cbox);
                    } else if (selStr == MENU_ITEM_IMPORT_FILE) {
                        importColorFromFile(cbox);
                    } else if (selStr == MENU_ITEM_IMPORT_SERVER) {
                        importColorFromDatabase(cbox);
                    } else if (selStr == MENU_ITEM_IMPORT_PANTONELIVE) {
                        // The PantoneLIVE command runs only if canImportColorsFromPantoneLIVE
                        // allows it. Otherwise the box simply stays on the restored color.
                        if (canImportColorsFromPantoneLIVE()) {
                            PantoneLiveTreeSelection(cbox);

                        }
                    }

                    // The dial enabled state is applied again from the same curColor once the
                    // command has run.
                    if (curColor != null) {
                        subLDial.Enabled = string.IsNullOrEmpty(curColor.PantoneColorID);
                        subADial.Enabled = string.IsNullOrEmpty(curColor.PantoneColorID);
                        subBDial.Enabled = string.IsNullOrEmpty(curColor.PantoneColorID);
                    }
                }
            } else if (cbox.SelectedItem is ColorObject) {
                // Storing the color in Tag is what lets a later command selection restore it.
                cbox.Tag = cbox.SelectedItem;
                setLabFromComboBox(substrateComboBox, subLDial, subADial, subBDial);
                updateCustomLabel();
            }

            // The event is raised for command entries and real colors alike, but never while
            // m_isLoading is set.
            if (InksChanged != null)
                InksChanged(this, new EventArgs());


        }

        /// <summary>
        /// Selects the ISO standard MY, CY and CM overprint colors into the boxes the panel shows
        /// and records each in Tag. A standard that cannot be found leaves its box unchanged.
        /// </summary>
        void selectISOStandardOverprintColors() {
            if (m_hasMY) {
                ColorObject color = findIsoColorStandard(SelmeRia.ISOColor.MY);

                if (color != null) {
                    // Tag is set whatever selectColor returns, so the remembered color can be one
                    // the menu does not list.
                    selectColor(myComboBox, color);
                    myComboBox.Tag = color;
                }
            }

            if (m_hasCY) {
                ColorObject color = findIsoColorStandard(SelmeRia.ISOColor.CY);

                if (color != null) {
                    selectColor(cyComboBox, color);
                    cyComboBox.Tag = color;
                }
            }

            if (m_hasCM) {
                ColorObject color = findIsoColorStandard(SelmeRia.ISOColor.CM);

                if (color != null) {
                    selectColor(cmComboBox, color);
                    cmComboBox.Tag = color;
                }
            }
        }

        /// <summary>
        /// FOGRA counterpart of selectISOStandardOverprintColors, with the same null handling and
        /// Tag update.
        /// </summary>
        void selectFOGRAStandardOverprintColors() {
            if (m_hasMY) {
                ColorObject color = findFograColorStandard(SelmeRia.FOGRAColor.MY);

                if (color != null) {
                    selectColor(myComboBox, color);
                    myComboBox.Tag = color;
                }
            }

            if (m_hasCY) {
                ColorObject color = findFograColorStandard(SelmeRia.FOGRAColor.CY);

                if (color != null) {
                    selectColor(cyComboBox, color);
                    cyComboBox.Tag = color;
                }
            }

            if (m_hasCM) {
                ColorObject color = findFograColorStandard(SelmeRia.FOGRAColor.CM);

                if (color != null) {
                    selectColor(cmComboBox, color);
                    cmComboBox.Tag = color;
                }
            }
        }

        /// <summary>
        /// G7 counterpart of the overprint selection, looking up MY, CY and CM in the G7 standard.
        /// </summary>
        void selectG7StandardOverprintColors() {
            if (m_hasMY) {
                ColorObject color = findG7ColorStandard(SelmeRia.G7Color.MY);

                if (color != null) {
                    selectColor(myComboBox, color);
                    myComboBox.Tag = color;
                }
            }

            if (m_hasCY) {
                ColorObject color = findG7ColorStandard(SelmeRia.G7Color.CY);

                if (color != null) {
                    selectColor(cyComboBox, color);
                    cyComboBox.Tag = color;
                }
            }

            if (m_hasCM) {
                ColorObject color = findG7ColorStandard(SelmeRia.G7Color.CM);

                if (color != null) {
                    selectColor(cmComboBox, color);
                    cmComboBox.Tag = color;
                }
            }
        }

        /// <summary>
        /// Only the 100% gray-balance box receives an ISO standard color. The 25, 50 and 75 boxes
        /// are left as they are.
        /// </summary>
        void selectISOStandardGrayBalanceColor() {
            if (m_hasCMY100) {
                ColorObject color = findIsoColorStandard(SelmeRia.ISOColor.CMY);

                if (color != null) {
                    selectColor(grayBal100ComboBox, color);
                    grayBal100ComboBox.Tag = color;
                }
            }
        }

        /// <summary>
        /// FOGRA counterpart for the 100% gray-balance box.
        /// </summary>
        void selectFOGRAStandardGrayBalanceColor() {
            if (m_hasCMY100) {
                ColorObject color = findFograColorStandard(SelmeRia.FOGRAColor.CMY);

                if (color != null) {
                    selectColor(grayBal100ComboBox, color);
                    grayBal100ComboBox.Tag = color;
                }
            }
        }

        /// <summary>
        /// Selects the G7 standard color into each of the seven G7 boxes the panel shows and
        /// records it in Tag. A missing standard leaves its box untouched.
        /// </summary>
        void selectG7StandardG7Colors() {
            if (m_hasCMY25) {
                ColorObject color = findG7ColorStandard(SelmeRia.G7Color.CMY25);

                if (color != null) {
                    selectColor(g7_cmy25ComboBox, color);
                    g7_cmy25ComboBox.Tag = color;
                }
            }

            if (m_hasCMY50) {
                ColorObject color = findG7ColorStandard(SelmeRia.G7Color.CMY50);

                if (color != null) {
                    selectColor(g7_cmy50ComboBox, color);
                    g7_cmy50ComboBox.Tag = color;
                }
            }

            if (m_hasCMY75) {
                ColorObject color = findG7ColorStandard(SelmeRia.G7Color.CMY75);

                if (color != null) {
                    selectColor(g7_cmy75ComboBox, color);
                    g7_cmy75ComboBox.Tag = color;
                }
            }

            if (m_hasCMY100) {
                ColorObject color = findG7ColorStandard(SelmeRia.G7Color.CMY100);

                if (color != null) {
                    selectColor(g7_cmy100ComboBox, color);
                    g7_cmy100ComboBox.Tag = color;
                }
            }

            if (m_hasK25) {
                ColorObject color = findG7ColorStandard(SelmeRia.G7Color.K25);

                if (color != null) {
                    selectColor(g7_k25ComboBox, color);
                    g7_k25ComboBox.Tag = color;
                }
            }

            if (m_hasK50) {
                ColorObject color = findG7ColorStandard(SelmeRia.G7Color.K50);

                if (color != null) {
                    selectColor(g7_k50ComboBox, color);
                    g7_k50ComboBox.Tag = color;
                }
            }

            if (m_hasK75) {
                ColorObject color = findG7ColorStandard(SelmeRia.G7Color.K75);

                if (color != null) {
                    selectColor(g7_k75ComboBox, color);
                    g7_k75ComboBox.Tag = color;
                }
            }
        }

        /// <summary>
        /// Runs without an m_has check because the substrate box is always filled. Nothing changes
        /// if ISO defines no PAP color.
        /// </summary>
        void selectISOStandardSubstrateColor() {
            ColorObject color = findIsoColorStandard(SelmeRia.ISOColor.PAP);

            if (color != null) {
                selectColor(substrateComboBox, color);
                substrateComboBox.Tag = color;
            }
        }

        /// <summary>
        /// FOGRA counterpart of the substrate selection.
        /// </summary>
        void selectFOGRAStandardSubstrateColor() {
            ColorObject color = findFograColorStandard(SelmeRia.FOGRAColor.PAP);

            if (color != null) {
                selectColor(substrateComboBox, color);
                substrateComboBox.Tag = color;
            }
        }

        /// <summary>
        /// G7 counterpart of the substrate selection.
        /// </summary>
        void selectG7StandardSubstrateColor() {
            ColorObject color = findG7ColorStandard(SelmeRia.G7Color.PAP);

            if (color != null) {
                selectColor(substrateComboBox, color);
                substrateComboBox.Tag = color;
            }
        }

        /// <summary>
        /// Relies on findColorsForCurrentStandard returning the process solids in the order K, C,
        /// M, Y, which is how colors[0] to colors[3] are used below. Rows are matched by their
        /// label text, so rows labelled with anything other than those four letters are left alone.
        /// Unlike the other selectors, this does not update selColorObj or Tag.
        /// </summary>
        void selectISOStandardSolidColors() {
            List<ColorObject> colors = findColorsForCurrentStandard();

            // if have less than four, then don't do anything
            if (colors.Count < 4)
                return;

            for (int i = 0; i < m_solidRows.Length; i++) {
                SolidControlRow sRow = m_solidRows[i];

                Label label = sRow.label;
                ComboBox cbox = sRow.comboBox;

                switch (label.Text) {
                    case "K":
                        selectColor(cbox, colors[0]);
                        break;
                    case "C":
                        selectColor(cbox, colors[1]);
                        break;
                    case "M":
                        selectColor(cbox, colors[2]);
                        break;
                    case "Y":
                        selectColor(cbox, colors[3]);
                        break;
                }

                // since struct and not class
                m_solidRows[i] = sRow;
            }
        }

        /// <summary>
        /// Same body as selectISOStandardSolidColors. Which standard applies comes entirely from
        /// findColorsForCurrentStandard.
        /// </summary>
        void selectFOGRAStandardSolidColors() {
            List<ColorObject> colors = findColorsForCurrentStandard();

            // if have less than four, then don't do anything
            if (colors.Count < 4)
                return;

            for (int i = 0; i < m_solidRows.Length; i++) {
                SolidControlRow sRow = m_solidRows[i];

                Label label = sRow.label;
                ComboBox cbox = sRow.comboBox;

                switch (label.Text) {
                    case "K":
                        selectColor(cbox, colors[0]);
                        break;
                    case "C":
                        selectColor(cbox, colors[1]);
                        break;
                    case "M":
                        selectColor(cbox, colors[2]);
                        break;
                    case "Y":
                        selectColor(cbox, colors[3]);
                        break;
                }

                // since struct and not class
                m_solidRows[i] = sRow;
            }
        }

        /// <summary>
        /// Same body as the ISO and FOGRA solid selectors, again driven only by
        /// findColorsForCurrentStandard.
        /// </summary>
        void selectG7StandardSolidColors() {
            List<ColorObject> colors = findColorsForCurrentStandard();

            // if have less than four, then don't do anything
            if (colors.Count < 4)
                return;

            for (int i = 0; i < m_solidRows.Length; i++) {
                SolidControlRow sRow = m_solidRows[i];

                Label label = sRow.label;
                ComboBox cbox = sRow.comboBox;

                switch (label.Text) {
                    case "K":
                        selectColor(cbox, colors[0]);
                        break;
                    case "C":
                        selectColor(cbox, colors[1]);
                        break;
                    case "M":
                        selectColor(cbox, colors[2]);
                        break;
                    case "Y":
                        selectColor(cbox, colors[3]);
                        break;
                }

                // since struct and not class
                m_solidRows[i] = sRow;
            }
        }

        /// <summary>
        /// Handles a change in any solid box, whose Tag holds the int row index into m_solidRows.
        /// m_isLoading is set during the work, so the selection resets and refreshes done here do
        /// not re-enter this handler. Fill-at-runtime zeroes and disables all four dials. Other
        /// commands restore the row's previous color and then run. A real color is stored in the
        /// row and propagated to the dials, the tints, the color bar and the label.
        /// </summary>
        void solidComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_isLoading)
                return;

            if (!(sender is ComboBox))
                return;

            bool prevLoading = m_isLoading;
            m_isLoading = true;

            ComboBox cbox = (ComboBox)sender;
            // Throws if Tag is not a boxed int, so each solid box's Tag must be set to its row
            // index beforehand.
            int index = (int)cbox.Tag;

            if (cbox.SelectedItem is string) {
                string selStr = (string)cbox.SelectedItem;

                if (selStr == MENU_ITEM_FILL_AT_RUNTIME) {

                    // default dial values and disable
                    m_solidRows[index].LDial.Value = 0;
                    m_solidRows[index].ADial.Value = 0;
                    m_solidRows[index].BDial.Value = 0;
                    m_solidRows[index].DDial.Value = 0;

                    m_solidRows[index].LDial.Enabled = false;
                    m_solidRows[index].ADial.Enabled = false;
                    m_solidRows[index].BDial.Enabled = false;
                    m_solidRows[index].DDial.Enabled = false;
                } else {
                    // select the old value in case we cancel out
                    ColorObject curColor = m_solidRows[index].selColorObj;

                    // With no earlier color, the box is cleared instead, so a cancelled command
                    // leaves nothing selected.
                    if (curColor != null)
                        selectColor(cbox, curColor);
                    else
                        cbox.SelectedIndex = -1;

                    if (selStr == MENU_ITEM_MEASURE) {
                        measureColor(cbox);
                    } else if (selStr == MENU_ITEM_IMPORT_FILE) {
                        importColorFromFile(cbox);
                    } else if (selStr == MENU_ITEM_IMPORT_SERVER) {
                        importColorFromDatabase(cbox);
                    } else if (selStr == MENU_ITEM_IMPORT_PANTONELIVE) {
                        if (canImportColorsFromPantoneLIVE()) {
                            PantoneLiveTreeSelection(cbox);
                        }
                    }
                }
            } else if (cbox.SelectedItem is ColorObject) {
                // The row's selColorObj is the value the command branch restores when a later
                // command is cancelled.
                m_solidRows[index].selColorObj = (ColorObject)cbox.SelectedItem;
                setSolidLabAndDensityFromComboBox(cbox);
                updateTintControlsFromSolids();
                updateColorBarFromSolids();
                updateCustomLabel();
                // Only L, a and b follow the Pantone rule. The D dial's enabled state is not
                // changed on this path.
                m_solidRows[index].LDial.Enabled = string.IsNullOrEmpty(m_solidRows[index].selColorObj.PantoneColorID);
                m_solidRows[index].ADial.Enabled = string.IsNullOrEmpty(m_solidRows[index].selColorObj.PantoneColorID);
                m_solidRows[index].BDial.Enabled = string.IsNullOrEmpty(m_solidRows[index].selColorObj.PantoneColorID);
            }
            // Runs for both commands and colors, while the loading flag is still set.
            updateControls();

            // The flag is restored before InksChanged so listeners see the panel out of loading
            // mode.
            m_isLoading = prevLoading;

            if (InksChanged != null)
                InksChanged(this, new EventArgs());
        }

        /// <summary>
        /// Adds an imported color at the top of a menu and optionally selects it. It returns 0 if
        /// colorExistsInMenu already finds the color, otherwise 1, or 2 when a "-" was also added.
        /// The separator is used only when the menu starts with the ISO or G7 standard header.
        /// Because both inserts go to index 0, the color ends up above the separator: [color, "-",
        /// header, ...]. Overprint, gray-balance and G7 boxes modify the caller's ColorObject by
        /// marking it Standard and adding the matching CMYKPlusN type.
        /// </summary>
        int insertNewColor(ComboBox cbox, ColorObject color, bool selectNewColor) {
            bool userIsAdmin = false;
            bool bShowLine = false;
            // bShowLine decides both whether a separator is inserted and whether the return value
            // is 2.
            if (cbox.Items.Count > 0 && cbox.Items[0] is string) {
                if ((string)cbox.Items[0] == MENU_ITEM_ISO_STD)
                    bShowLine = true;
                else if ((string)cbox.Items[0] == MENU_ITEM_G7_STD)
                    bShowLine = true;
            }

            if (!colorExistsInMenu(cbox, color)) {
                if (cbox.Name.Contains("substrateComboBox")) {
                    if (bShowLine)
                        cbox.Items.Insert(0, "-");
                    cbox.Items.Insert(0, color);
                } else if (cbox.Name.StartsWith("solidComboBox")) {
                    if (bShowLine)
                        cbox.Items.Insert(0, "-");
                    cbox.Items.Insert(0, color);
                } else if (cbox.Name.StartsWith("tintComboBox")) {
                    // Tint boxes list the color's TVI curve rather than the color itself. With no
                    // TVI, nothing is inserted and selection is turned off.
                    ColorTVI tvi = color.GetTVI();

                    if (tvi != null) {
                        if (bShowLine)
                            cbox.Items.Insert(0, "-");
                        cbox.Items.Insert(0, tvi);

                        // userIsAdmin is set only here, and it switches selection to matching by
                        // TVI curve name.
                        userIsAdmin = true;
                    } else
                        selectNewColor = false;
                } else if (cbox.Name == "myComboBox") {
                    if (bShowLine)
                        cbox.Items.Insert(0, "-");
                    color.ObjectType = ColorObjectType.Standard;
                    color.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.MY));
                    cbox.Items.Insert(0, color);
                } else if (cbox.Name == "cyComboBox") {
                    if (bShowLine)
                        cbox.Items.Insert(0, "-");
                    color.ObjectType = ColorObjectType.Standard;
                    color.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CY));
                    cbox.Items.Insert(0, color);
                } else if (cbox.Name == "cmComboBox") {
                    if (bShowLine)
                        cbox.Items.Insert(0, "-");
                    color.ObjectType = ColorObjectType.Standard;
                    color.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CM));
                    cbox.Items.Insert(0, color);
                } else if (cbox == grayBal100ComboBox || cbox == g7_cmy100ComboBox) {
                    if (bShowLine)
                        cbox.Items.Insert(0, "-");
                    color.ObjectType = ColorObjectType.Standard;
                    color.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY));
                    cbox.Items.Insert(0, color);
                } else if (cbox == grayBal75ComboBox || cbox == g7_cmy75ComboBox) {
                    if (bShowLine)
                        cbox.Items.Insert(0, "-");
                    color.ObjectType = ColorObjectType.Standard;
                    color.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY75));
                    cbox.Items.Insert(0, color);
                } else if (cbox == grayBal50ComboBox || cbox == g7_cmy50ComboBox) {
                    if (bShowLine)
                        cbox.Items.Insert(0, "-");
                    color.ObjectType = ColorObjectType.Standard;
                    color.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY50));
                    cbox.Items.Insert(0, color);
                } else if (cbox == grayBal25ComboBox || cbox == g7_cmy25ComboBox) {
                    if (bShowLine)
                        cbox.Items.Insert(0, "-");
                    color.ObjectType = ColorObjectType.Standard;
                    color.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY25));
                    cbox.Items.Insert(0, color);
                } else if (cbox == g7_k25ComboBox) {
                    if (bShowLine)
                        cbox.Items.Insert(0, "-");
                    color.ObjectType = ColorObjectType.Standard;
                    // The K boxes all use ColorType.K and carry their percentage as the second
                    // argument.
                    color.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 25.0));
                    cbox.Items.Insert(0, color);
                } else if (cbox == g7_k50ComboBox) {
                    if (bShowLine)
                        cbox.Items.Insert(0, "-");
                    color.ObjectType = ColorObjectType.Standard;
                    color.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 50.0));
                    cbox.Items.Insert(0, color);
                } else if (cbox == g7_k75ComboBox) {
                    if (bShowLine)
                        cbox.Items.Insert(0, "-");
                    color.ObjectType = ColorObjectType.Standard;
                    color.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 75.0));
                    cbox.Items.Insert(0, color);
                }
            } else {
                // On the already-present path userIsAdmin is still false, so the existing entry is
                // always selected by color.
                if (selectNewColor) {
                    if (userIsAdmin)
                        selectTVICurveByName(cbox, color.GetTVI().Name);
                    else
                        selectColor(cbox, color);
                }

                return 0;
            }

            if (selectNewColor) {
                if (userIsAdmin)
                    selectTVICurveByName(cbox, color.GetTVI().Name);
                else
                    selectColor(cbox, color);
            }

            return bShowLine ? 2 : 1;
        }

        void measureColor(ComboBox cbox) {
        }

        /// <summary>
        /// Imports one color from a color library file chosen by the user into the given box. The
        /// import is refused with a message when any menu is full. Density and CMYKPlusN values
        /// from the library are stripped, and a solid box's own CMYKPlusN type is attached, before
        /// the color is inserted and selected. A duplicate shows a message, and a successful insert
        /// refreshes the custom label.
        /// </summary>
        void importColorFromFile(ComboBox cbox) {
            if (!canImportColors()) {
                MessageBox.Show(Strings.MessageBoxStrings.MaximumColorsImported);
                return;
            }
            // The wait cursor covers only the file prompt and is reset before the dialog opens.
            this.Cursor = Cursors.WaitCursor;
            string sFile;
            bool bResult = GUITools.AskUserForColorLibraryFile(out sFile);
            this.Cursor = Cursors.Default;

            if (bResult) {
                ImportColorLibraryDlg dlg = new ImportColorLibraryDlg(this.TopLevelControl, true, null);
                dlg.MultiSelect = false;

                if (dlg.LoadColorLib(sFile, false)) {
                    if (dlg.ShowDialog() == DialogResult.OK) {
                        ColorObject selectedColor = (ColorObject)dlg.SelectedInk;

                        // Library values are removed so the box-specific CMYKPlusN added next, or
                        // by insertNewColor, describes the color.
                        if (selectedColor.HasColorValueType(ColorValueType.Density))
                            selectedColor.RemoveColorValue(ColorValueType.Density);

                        if (selectedColor.HasColorValueType(ColorValueType.CMYKPlusN) && selectedColor.HasColorValueType(ColorValueType.CMYKPlusN))
                            selectedColor.RemoveColorValue(ColorValueType.CMYKPlusN);

                        // Only a box recognised as a solid gets a type here. For other boxes the
                        // type comes from insertNewColor.
                        ColorCMYKPlusN.ColorType solidColorType = getSolidColorTypeFromComboBox(cbox);
                        if (solidColorType != ColorCMYKPlusN.ColorType.Undefined)
                            selectedColor.AddCMYKPlusN(new ColorCMYKPlusN(solidColorType));

                        // A return of 0 means colorExistsInMenu found the color already listed.
                        if (insertNewColor(cbox, selectedColor, true) == 0)
                            MessageBox.Show(Strings.MessageBoxStrings.ColorAlreadyExists);
                        else
                            updateCustomLabel();
                    }
                }
            }
        }

        /// <summary>
        /// Returns how many more colors fit, taken as the smallest of MAX_MENU_COLORS and 104 minus
        /// the item count of each checked box. For example, if the substrate box holds 30 items and
        /// every other box fewer, the result is at most 74. A box holding more than 104 items makes
        /// the result negative. The G7 K boxes are not part of this minimum.
        /// </summary>
        int maxColorsToImport() {
            int returnMax = MAX_MENU_COLORS; // starting point
            int maxItems = 104;     // 100-ish colors plus extra items in combo box
            returnMax = Math.Min(returnMax, maxItems - substrateComboBox.Items.Count);

            foreach (SolidControlRow solidCBox in m_solidRows) {
                returnMax = Math.Min(returnMax, maxItems - solidCBox.comboBox.Items.Count);
            }

            returnMax = Math.Min(returnMax, maxItems - myComboBox.Items.Count);
            returnMax = Math.Min(returnMax, maxItems - cyComboBox.Items.Count);
            returnMax = Math.Min(returnMax, maxItems - cmComboBox.Items.Count);
            returnMax = Math.Min(returnMax, maxItems - grayBal25ComboBox.Items.Count);
            returnMax = Math.Min(returnMax, maxItems - grayBal50ComboBox.Items.Count);
            returnMax = Math.Min(returnMax, maxItems - grayBal75ComboBox.Items.Count);
            returnMax = Math.Min(returnMax, maxItems - grayBal100ComboBox.Items.Count);
            returnMax = Math.Min(returnMax, maxItems - g7_cmy25ComboBox.Items.Count);
            returnMax = Math.Min(returnMax, maxItems - g7_cmy50ComboBox.Items.Count);
            returnMax = Math.Min(returnMax, maxItems - g7_cmy75ComboBox.Items.Count);
            returnMax = Math.Min(returnMax, maxItems - g7_cmy100ComboBox.Items.Count);
            return returnMax;

        }

        /// <summary>
        /// True only while every checked box holds fewer than 104 items. The local MAX_MENU_COLORS
        /// shadows the member of the same name used by maxColorsToImport. As in maxColorsToImport,
        /// the G7 K boxes are not checked.
        /// </summary>
        bool canImportColors() {
            int MAX_MENU_COLORS = 104;
            if (substrateComboBox.Items.Count >= MAX_MENU_COLORS)
                return false;

            foreach (SolidControlRow solidCBox in m_solidRows) {
                if (solidCBox.comboBox.Items.Count >= MAX_MENU_COLORS)
                    return false;
            }

            if (myComboBox.Items.Count >= MAX_MENU_COLORS)
                return false;
            if (cyComboBox.Items.Count >= MAX_MENU_COLORS)
                return false;
            if (cmComboBox.Items.Count >= MAX_MENU_COLORS)
                return false;
            if (grayBal25ComboBox.Items.Count >= MAX_MENU_COLORS)
                return false;
            if (grayBal50ComboBox.Items.Count >= MAX_MENU_COLORS)
                return false;
            if (grayBal75ComboBox.Items.Count >= MAX_MENU_COLORS)
                return false;
            if (grayBal100ComboBox.Items.Count >= MAX_MENU_COLORS)
                return false;
            if (g7_cmy25ComboBox.Items.Count >= MAX_MENU_COLORS)
                return false;
            if (g7_cmy50ComboBox.Items.Count >= MAX_MENU_COLORS)
                return false;
            if (g7_cmy75ComboBox.Items.Count >= MAX_MENU_COLORS)
                return false;
            if (g7_cmy100ComboBox.Items.Count >= MAX_MENU_COLORS)
                return false;

            return true;
        }
    }
}
