/*
 * Lays out the panel's optional ink sections and keeps its color menus and dials in step with a
 * process color profile. The show*Box methods toggle a section and stack it under the lowest
 * visible section above it. They read the m_show* flags that earlier calls set, so substrate and
 * solids must be settled before overprints, and overprints before gray balance or G7.
 * LoadFromProfile runs the profile path: re-enable the editable controls, swap the old profile's
 * target colors in the combo boxes for the new profile's, copy menu selections into the dials,
 * then lock each control a target fills. The m_has* flags gate each combo box that is touched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Zalterix.Object;
using Zalterix.Utility;
using Zalterix.ColorLibrary;
using System.Linq;

namespace telraLor
{
    public partial class SpecJobInksPanel : UserControl
    {
        #region Manage Controls

        /// <summary>
        /// Besides toggling the tints section and its custom curve button, resizes the top box and
        /// scroll panel so the panel is as wide as its rightmost visible section: substrate when
        /// tints are hidden, tints when shown. The scroll panel also gets that box's right margin
        /// plus the system's vertical scroll bar width, so a scroll bar does not cover the box.
        /// With tintsBorder.Right at 600, a right margin of 3 and a 17 pixel scroll bar, the scroll
        /// panel becomes 620 wide.
        /// </summary>
        private void showTintsBox(bool show)
        {
            m_showTints = show;
            tintsTitle.Visible = show;
            tintsBorder.Visible = show;
            customCurveButton.Visible = show;

            if (!show)
            {
                this.topBox.Width = substrateBorder.Right;
                this.scrollPanel.Width = substrateBorder.Right + substrateBorder.Margin.Right + SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                this.topBox.Width = tintsBorder.Right;
                this.scrollPanel.Width = tintsBorder.Right + tintsBorder.Margin.Right + SystemInformation.VerticalScrollBarWidth;
            }
        }

        /// <summary>
        /// Shows or hides the overprints section. When it is shown, its title goes 3 pixels below
        /// the solids box if solids are shown, else below the substrate box, else at the substrate
        /// title's own top, so the section moves up into the empty space. Hiding leaves the
        /// positions as they were. m_showSolids and m_showSubstrate must already hold their final
        /// values when this runs.
        /// </summary>
        private void showOverprintsBox(bool show)
        {
            m_showOverprints = show;
            overprintsTitle.Visible = show;
            overprintsBorder.Visible = show;

            if (show)
            {
                if(m_showSolids)
                    overprintsTitle.Top = solidsBorder.Bottom + 3;
                else if(m_showSubstrate)
                    overprintsTitle.Top = substrateBorder.Bottom + 3;
                else
                    overprintsTitle.Top = substrateTitle.Top;

                // The border is placed after the title has moved, because it is measured from the
                // title's new Bottom.
                overprintsBorder.Top = overprintsTitle.Bottom;
            }
        }

        /// <summary>
        /// Uses the same stacking as the overprints section, one level further down: the first
        /// visible section among overprints, solids and substrate decides the top. Because it reads
        /// overprintsBorder.Bottom, showOverprintsBox must run first whenever both change, or the
        /// gray balance title is placed against an old border position.
        /// </summary>
        private void showGrayBalanceBox(bool show)
        {
            m_showGrayBalance = show;
            grayBalanceTitle.Visible = show;
            grayBalanceBorder.Visible = show;

            if (show)
            {
                if (m_showOverprints)
                    grayBalanceTitle.Top = overprintsBorder.Bottom + 3;
                else if(m_showSolids)
                    grayBalanceTitle.Top = solidsBorder.Bottom + 3;
                else if(m_showSubstrate)
                    grayBalanceTitle.Top = substrateBorder.Bottom + 3;
                else
                    grayBalanceTitle.Top = substrateTitle.Top;

                grayBalanceBorder.Top = grayBalanceTitle.Bottom;
            }
        }

        /// <summary>
        /// Places the G7 section with the same top rule as the gray balance section, then copies
        /// the gray balance title and border Left values. The result is that the two sections
        /// occupy the same slot. Like showGrayBalanceBox, it relies on the overprints border having
        /// been positioned first.
        /// </summary>
        private void showG7Box(bool show)
        {
            m_showG7 = show;
            g7Title.Visible = show;
            g7Border.Visible = show;

            if (show)
            {
                if (m_showOverprints)
                    g7Title.Top = overprintsBorder.Bottom + 3;
                else if (m_showSolids)
                    g7Title.Top = solidsBorder.Bottom + 3;
                else if (m_showSubstrate)
                    g7Title.Top = substrateBorder.Bottom + 3;
                else
                    g7Title.Top = substrateTitle.Top;

                g7Border.Top = g7Title.Bottom;

                g7Title.Left = grayBalanceTitle.Left;
                g7Border.Left = grayBalanceBorder.Left;
            }
        }

        /// <summary>
        /// Removes at most one entry, the first item that matches, and returns right away, so the
        /// loop never steps on past a shifted index. ColorObject items match by Name. ColorTVI
        /// items match against the name of colorObj.GetTVI() and are passed over when that call
        /// returns null. Items of any other type are never compared, and when nothing matches the
        /// combo box is left unchanged.
        /// </summary>
        private void removeColorFromMenu(ComboBox cbox, ColorObject colorObj)
        {
            for (int i = 0; i < cbox.Items.Count; i++)
            {
                if (cbox.Items[i] is ColorObject)
                {
                    ColorObject menuColor = cbox.Items[i] as ColorObject;
                    if (menuColor.Name == colorObj.Name)
                    {
                        cbox.Items.RemoveAt(i);
                        return;
                    }
                }
                else if (cbox.Items[i] is ColorTVI)
                {
                    ColorTVI cTVI = cbox.Items[i] as ColorTVI;
                    ColorTVI colorTVI = colorObj.GetTVI();

                    if (colorTVI != null)
                    {
                        if (cTVI.Name == colorTVI.Name)
                        {
                            cbox.Items.RemoveAt(i);
                            return;
                        }
                    }
                }
            }
        }

        //removes the old profile's colors from the menus, then adds the new profile's colors.
        private void updateMenusWithProfileColors(ProcessColorProfile oldProfile, ProcessColorProfile newProfile)
        {
            // Either profile may be null, since each callee returns at once on null; on a first
            // load with no previous profile, this only adds. Removal runs before addition, so a
            // color that both profiles share is removed for the old profile and then inserted for
            // the new one.
            this.removeProfileColorsFromMenus(oldProfile);

            this.addProfileColorsToMenus(newProfile);
        }

        /// <summary>
        /// Re-enables the anilox combo box and each ComboBox and NumericUpDown that is a direct
        /// child of the substrate, solids, tints, overprints and gray balance panels and the two G7
        /// group boxes. Other control types, and controls nested deeper, are left as they are.
        /// Callers run it before disableControlsForProfile, so that only the controls the current
        /// profile fills end up locked.
        /// </summary>
        private void enableAllColorControls()
        {
            aniloxComboBox.Enabled = true;
            foreach (Control ctl in substratePanel.Controls)
            {
                if (ctl is ComboBox || ctl is NumericUpDown)
                    ctl.Enabled = true;
            }
            foreach (Control ctl in solidsPanel.Controls)
            {
                if (ctl is ComboBox || ctl is NumericUpDown)
                    ctl.Enabled = true;
            }
            foreach (Control ctl in tintsPanel.Controls)
            {
                if (ctl is ComboBox || ctl is NumericUpDown)
                    ctl.Enabled = true;
            }
            foreach (Control ctl in overprintsPanel.Controls)
            {
                if (ctl is ComboBox || ctl is NumericUpDown)
                    ctl.Enabled = true;
            }
            foreach (Control ctl in grayBalancePanel.Controls)
            {
                if (ctl is ComboBox || ctl is NumericUpDown)
                    ctl.Enabled = true;
            }
            foreach (Control ctl in g7_NPDCBox.Controls)
            {
                if (ctl is ComboBox || ctl is NumericUpDown)
                    ctl.Enabled = true;
            }
            foreach (Control ctl in g7_grayBalBox.Controls)
            {
                if (ctl is ComboBox || ctl is NumericUpDown)
                    ctl.Enabled = true;
            }
        }
        /// <summary>
        /// Takes each of the profile's targets out of the combo box it was offered in. A substrate
        /// target goes to the substrate menu. A solid goes to both its solid menu and its tint
        /// menu. Any other target is routed by GetColorType to an overprint, gray balance or G7
        /// menu. A null profile does nothing. This routing has to match addProfileColorsToMenus, or
        /// entries added for one profile stay behind when the next one loads.
        /// </summary>
        private void removeProfileColorsFromMenus(ProcessColorProfile profile)
        {
            if (profile == null)
                return;

            // ObjectType is tested before IsSolid, so a substrate target never reaches the solid
            // or color-type branches.
            foreach (ColorObject colorObj in profile.Targets)
            {
                if (colorObj.ObjectType == ColorObjectType.Substrate)
                {
                    if (m_hasPAPER)
                    {
                        removeColorFromMenu(substrateComboBox, colorObj);
                    }
                }

                else if (colorObj.IsSolid)
                {
                    // Each lookup may find no combo box, and then that menu is skipped. The tint
                    // removal needs no TVI check, because removeColorFromMenu skips ColorTVI items
                    // when the color has no TVI.
                    ComboBox cbox = findSolidComboBoxByColor(colorObj);
                    if (cbox != null)
                    {
                        removeColorFromMenu(cbox, colorObj);
                    }

                    cbox = findTintComboBoxByColor(colorObj);
                    if (cbox != null)
                        removeColorFromMenu(cbox, colorObj);
                }

                else
                {
                    switch (colorObj.GetColorType())
                    {
                        case ColorCMYKPlusN.ColorType.MY:
                            if (m_hasMY)
                            {
                                if (myComboBox != null)
                                    removeColorFromMenu(myComboBox, colorObj);
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CY:
                            if (m_hasCY)
                            {
                                if (cyComboBox != null)
                                    removeColorFromMenu(cyComboBox, colorObj);
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CM:
                            if (m_hasCM)
                            {
                                if (cmComboBox != null)
                                    removeColorFromMenu(cmComboBox, colorObj);
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CMY:
                            if (m_hasCMY100)
                            {
                                // Whether the G7 menu or the gray balance menu is searched depends
                                // on which tab is showing when this call runs.
                                if (isShowingG7Tab())
                                {
                                    if (g7_cmy100ComboBox != null)
                                        removeColorFromMenu(g7_cmy100ComboBox, colorObj);
                                }
                                else
                                {
                                    if (grayBal100ComboBox != null)
                                        removeColorFromMenu(grayBal100ComboBox, colorObj);
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CMY75:
                            if (m_hasCMY75)
                            {
                                if (isShowingG7Tab())
                                {
                                    if (g7_cmy75ComboBox != null)
                                        removeColorFromMenu(g7_cmy75ComboBox, colorObj);
                                }
                                else
                                {
                                    if (grayBal75ComboBox != null)
                                        removeColorFromMenu(grayBal75ComboBox, colorObj);
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CMY50:
                            if (m_hasCMY50)
                            {
                                if (isShowingG7Tab())
                                {
                                    if (g7_cmy50ComboBox != null)
                                        removeColorFromMenu(g7_cmy50ComboBox, colorObj);
                                }
                                else
                                {
                                    if (grayBal50ComboBox != null)
                                        removeColorFromMenu(grayBal50ComboBox, colorObj);
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CMY25:
                            if (m_hasCMY25)
                            {
                                if (isShowingG7Tab())
                                {
                                    if (g7_cmy25ComboBox != null)
                                        removeColorFromMenu(g7_cmy25ComboBox, colorObj);
                                }
                                else
                                {
                                    if (grayBal25ComboBox != null)
                                        removeColorFromMenu(grayBal25ComboBox, colorObj);
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.K:
                            // Black targets are handled only while the G7 tab shows, and only at a
                            // dot percent of exactly 25, 50 or 75. A K target at 40 percent, or
                            // any K target while gray balance shows, touches no menu.
                            if (isShowingG7Tab())
                            {
                                double dp = colorObj.GetDotPercent();
                                if (dp == 25)
                                {
                                    if (m_hasK25)
                                    {
                                        if (g7_k25ComboBox != null)
                                            removeColorFromMenu(g7_k25ComboBox, colorObj);
                                    }
                                }
                                else if (dp == 50)
                                {
                                    if (m_hasK50)
                                    {
                                        if (g7_k50ComboBox != null)
                                            removeColorFromMenu(g7_k50ComboBox, colorObj);
                                    }
                                }
                                else if (dp == 75)
                                {
                                    if (m_hasK75)
                                    {
                                        if (g7_k75ComboBox != null)
                                            removeColorFromMenu(g7_k75ComboBox, colorObj);
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors removeProfileColorsFromMenus: each target is inserted into the combo box it
        /// routes to, with the same flags, null checks, tab choice and dot-percent rules. The one
        /// difference is that a solid is added to its tint menu only when GetTVI returns a value,
        /// so a solid without tint data appears only in its solid menu.
        /// </summary>
        private void addProfileColorsToMenus(ProcessColorProfile profile)
        {
            if (profile == null)
                return;

            foreach (ColorObject colorObj in profile.Targets)
            {
                if (colorObj.ObjectType == ColorObjectType.Substrate)
                {
                    if (m_hasPAPER)
                    {
                        insertNewColor(substrateComboBox, colorObj, true);
                    }
                }

                else if (colorObj.IsSolid)
                {
                    ComboBox cbox = findSolidComboBoxByColor(colorObj);
                    if(cbox != null)
                    {
                        insertNewColor(cbox, colorObj, true);
                        
                    }

                    if (colorObj.GetTVI() != null)
                    {
                        cbox = findTintComboBoxByColor(colorObj);
                        if (cbox != null)
                        {
                            insertNewColor(cbox, colorObj, true);
                        }
                    }
                }

                else 
                { 
                    switch (colorObj.GetColorType())
                    {
                        case ColorCMYKPlusN.ColorType.MY:
                            if (m_hasMY)
                            {
                                if (myComboBox != null)
                                {
                                    insertNewColor(myComboBox, colorObj, true);
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CY:
                            if (m_hasCY)
                            {
                                if (cyComboBox != null)
                                {
                                    insertNewColor(cyComboBox, colorObj, true);
                                    disableControlsForColorComboBox(cyComboBox);
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CM:
                            if (m_hasCM)
                            {
                                if (cmComboBox != null)
                                {
                                    insertNewColor(cmComboBox, colorObj, true);
                                   
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CMY:
                            if (m_hasCMY100)
                            {
                                if (isShowingG7Tab())
                                {
                                    if (g7_cmy100ComboBox != null)
                                    {
                                        insertNewColor(g7_cmy100ComboBox, colorObj, true);
                                    }
                                }
                                else
                                {
                                    if (grayBal100ComboBox != null)
                                    {
                                        insertNewColor(grayBal100ComboBox, colorObj, true);
                                    }
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CMY75:
                            if (m_hasCMY75)
                            {
                                if (isShowingG7Tab())
                                {
                                    if (g7_cmy75ComboBox != null)
                                    {
                                        insertNewColor(g7_cmy75ComboBox, colorObj, true);                                        
                                    }
                                }
                                else
                                {
                                    if (grayBal75ComboBox != null)
                                    {
                                        insertNewColor(grayBal75ComboBox, colorObj, true);                                        
                                    }
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CMY50:
                            if (m_hasCMY50)
                            {
                                if (isShowingG7Tab())
                                {
                                    if (g7_cmy50ComboBox != null)
                                    {
                                        insertNewColor(g7_cmy50ComboBox, colorObj, true);                                        
                                    }
                                }
                                else
                                {
                                    if (grayBal50ComboBox != null)
                                    {
                                        insertNewColor(grayBal50ComboBox, colorObj, true);                                        
                                    }
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CMY25:
                            if (m_hasCMY25)
                            {
                                if (isShowingG7Tab())
                                {
                                    if (g7_cmy25ComboBox != null)
                                    {
                                        insertNewColor(g7_cmy25ComboBox, colorObj, true);                                        
                                    }
                                }
                                else
                                {
                                    if (grayBal25ComboBox != null)
                                    {
                                        insertNewColor(grayBal25ComboBox, colorObj, true);                                        
                                    }
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.K:
                            if (isShowingG7Tab())
                            {
                                double dp = colorObj.GetDotPercent();
                                if (dp == 25)
                                {
                                    if (m_hasK25)
                                    {
                                        if (g7_k25ComboBox != null)
                                        {
                                            insertNewColor(g7_k25ComboBox, colorObj, true);
                                        }
                                    }
                                }
                                else if (dp == 50)
                                {
                                    if (m_hasK50)
                                    {
                                        if (g7_k50ComboBox != null)
                                        {
                                            insertNewColor(g7_k50ComboBox, colorObj, true);
                                        }
                                    }
                                }
                                else if (dp == 75)
                                {
                                    if (m_hasK75)
                                    {
                                        if (g7_k75ComboBox != null)
                                        {
                                            insertNewColor(g7_k75ComboBox, colorObj, true);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Locks the controls whose values the profile supplies. It uses the same routing as the
        /// menu methods but calls disableControlsForColorComboBox, which also disables the dials
        /// beside each combo box. It only ever disables; re-enabling is left to
        /// enableAllColorControls. A null profile does nothing.
        /// </summary>
        private void disableControlsForProfile(ProcessColorProfile profile)
        {
            if (profile == null)
                return;

            // Any anilox id other than -1 locks the anilox menu. With -1, the menu's enabled state
            // is left unchanged.
            if (profile.AniloxLutId != -1)
                aniloxComboBox.Enabled = false;

            foreach (ColorObject colorObj in profile.Targets)
            {
                if (colorObj.ObjectType == ColorObjectType.Substrate)
                {
                    if (m_hasPAPER)
                    {
                        disableControlsForColorComboBox(substrateComboBox);
                    }
                }

                else if (colorObj.IsSolid)
                {
                    ComboBox cbox = findSolidComboBoxByColor(colorObj);
                    if (cbox != null)
                    {
                        disableControlsForColorComboBox(cbox);
                    }

                    // Tint menus are locked only for solids that carry TVI data, which are the
                    // same solids that addProfileColorsToMenus put into tint menus.
                    if (colorObj.GetTVI() != null)
                    {
                        cbox = findTintComboBoxByColor(colorObj);
                        if (cbox != null)
                        {
                            disableControlsForColorComboBox(cbox);
                        }
                    }
                }

                else
                {
                    switch (colorObj.GetColorType())
                    {
                        case ColorCMYKPlusN.ColorType.MY:
                            if (m_hasMY)
                            {
                                if (myComboBox != null)
                                {
                                    disableControlsForColorComboBox(myComboBox);
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CY:
                            if (m_hasCY)
                            {
                                if (cyComboBox != null)
                                {
                                    disableControlsForColorComboBox(cyComboBox);
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CM:
                            if (m_hasCM)
                            {
                                if (cmComboBox != null)
                                {
                                    disableControlsForColorComboBox(cmComboBox);
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CMY:
                            if (m_hasCMY100)
                            {
                                if (isShowingG7Tab())
                                {
                                    if (g7_cmy100ComboBox != null)
                                    {
                                        disableControlsForColorComboBox(g7_cmy100ComboBox);
                                    }
                                }
                                else
                                {
                                    if (grayBal100ComboBox != null)
                                    {
                                        disableControlsForColorComboBox(grayBal100ComboBox);
                                    }
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CMY75:
                            if (m_hasCMY75)
                            {
                                if (isShowingG7Tab())
                                {
                                    if (g7_cmy75ComboBox != null)
                                    {
                                        disableControlsForColorComboBox(g7_cmy75ComboBox);
                                    }
                                }
                                else
                                {
                                    if (grayBal75ComboBox != null)
                                    {
                                        disableControlsForColorComboBox(grayBal75ComboBox);
                                    }
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CMY50:
                            if (m_hasCMY50)
                            {
                                if (isShowingG7Tab())
                                {
                                    if (g7_cmy50ComboBox != null)
                                    {
                                        disableControlsForColorComboBox(g7_cmy50ComboBox);
                                    }
                                }
                                else
                                {
                                    if (grayBal50ComboBox != null)
                                    {
                                        disableControlsForColorComboBox(grayBal50ComboBox);
                                    }
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.CMY25:
                            if (m_hasCMY25)
                            {
                                if (isShowingG7Tab())
                                {
                                    if (g7_cmy25ComboBox != null)
                                    {
                                        disableControlsForColorComboBox(g7_cmy25ComboBox);
                                    }
                                }
                                else
                                {
                                    if (grayBal25ComboBox != null)
                                    {
                                        disableControlsForColorComboBox(grayBal25ComboBox);
                                    }
                                }
                            }
                            break;
                        case ColorCMYKPlusN.ColorType.K:
                            if (isShowingG7Tab())
                            {
                                double dp = colorObj.GetDotPercent();
                                if (dp == 25)
                                {
                                    if (m_hasK25)
                                    {
                                        if (g7_k25ComboBox != null)
                                        {
                                            disableControlsForColorComboBox(g7_k25ComboBox);
                                        }
                                    }
                                }
                                else if (dp == 50)
                                {
                                    if (m_hasK50)
                                    {
                                        if (g7_k50ComboBox != null)
                                        {
                                            disableControlsForColorComboBox(g7_k50ComboBox);
                                        }
                                    }
                                }
                                else if (dp == 75)
                                {
                                    if (m_hasK75)
                                    {
                                        if (g7_k75ComboBox != null)
                                        {
                                            disableControlsForColorComboBox(g7_k75ComboBox);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Applies a profile to the panel. While a load is running, m_isLoading is set, so a call
        /// that arrives then returns at once without applying anything. profile must not be null,
        /// because its AniloxLutId is read directly.
        /// </summary>
        public void LoadFromProfile(ProcessColorProfile profile)
        {
            if (m_isLoading)
                return;

            m_isLoading = true;

            // Everything is re-enabled first because the later steps only disable; without this,
            // controls locked by the previous profile would stay locked under the new one. When
            // editing is not allowed, the earlier locks are kept.
            if (m_canEdit)
                this.enableAllColorControls();

            this.selectedAniloxLutId = profile.AniloxLutId;
            // m_profile still holds the previous profile here, which is what lets its colors be
            // removed. It is replaced only after the menus, dials and locks are done.
            this.updateMenusWithProfileColors(m_profile, profile);
            // Dials are refreshed after the menus change, so they read the selections that the new
            // entries produce.
            this.updateDialsFromColorMenuSelections();
            this.disableControlsForProfile(profile);

            m_profile = profile;

            // These run after m_profile is set, so any of them that reads it sees the new profile.
            this.updateCustomLabel();
            this.updateTopControlPositions();
            this.updateControls();

            m_isLoading = false;
        }

        /// <summary>
        /// Copies the current selection of each active combo box into the dials beside it.
        /// Substrate and gray balance rows get L, a and b only. Solid rows also get density, and
        /// overprint rows also get trap. Tint rows are walked by index up to m_numTints, and each
        /// gets a curve. On the G7 tab, the CMY 25, 50 and 75 rows also fill a density dial, while
        /// the 100 row fills Lab only.
        /// </summary>
        private void updateDialsFromColorMenuSelections()
        {
            if (m_hasPAPER)
                setLabFromComboBox(substrateComboBox, subLDial, subADial, subBDial);

            // Every solid row is refreshed, with no m_has flag, because each entry in m_solidRows
            // carries its own combo box.
            for (int n = 0; n < m_solidRows.Length; n++)
            {
                setSolidLabAndDensityFromComboBox(m_solidRows[n].comboBox);
            }

            for (int n = 0; n < m_numTints; n++)
            {
                ComboBox cbox = this.findTintComboBoxByIndex(n);
                setTintCurveFromComboBox(cbox);
            }

            if (m_hasMY)
                setOverprintLabAndTrapFromComboBox(myComboBox);

            if (m_hasCY)
                setOverprintLabAndTrapFromComboBox(cyComboBox);

            if (m_hasCM)
                setOverprintLabAndTrapFromComboBox(cmComboBox);

            // The set of CMY rows read here follows isShowingG7Tab, the same choice the menu
            // methods make, so the dials read the menus that just received the profile's entries.
            if (isShowingG7Tab())
            {
                if (m_hasCMY25)
                    setLabAndDensityFromComboBox(g7_cmy25ComboBox, false, g7_25LDial, g7_25ADial, g7_25BDial, g7_25DDial);

                if (m_hasCMY50)
                    setLabAndDensityFromComboBox(g7_cmy50ComboBox, false, g7_50LDial, g7_50ADial, g7_50BDial, g7_50DDial);

                if (m_hasCMY75)
                    setLabAndDensityFromComboBox(g7_cmy75ComboBox, false, g7_75LDial, g7_75ADial, g7_75BDial, g7_75DDial);

                if (m_hasCMY100)
                    setLabFromComboBox(g7_cmy100ComboBox, g7_100LDial, g7_100ADial, g7_100BDial);

                // K rows use setLandDensityFromComboBox, which takes only an L dial and a density
                // dial.
                if (m_hasK25)
                    setLandDensityFromComboBox(g7_k25ComboBox, g7_k25LDial, g7_k25DDial);

                if (m_hasK50)
                    setLandDensityFromComboBox(g7_k50ComboBox, g7_k50LDial, g7_k50DDial);

                if (m_hasK75)
                    setLandDensityFromComboBox(g7_k75ComboBox, g7_k75LDial, g7_k75DDial);
            }

            else
            {
                if (m_hasCMY25)
                    setLabFromComboBox(grayBal25ComboBox, grayBal25LDial, grayBal25ADial, grayBal25BDial);

                if (m_hasCMY50)
                    setLabFromComboBox(grayBal50ComboBox, grayBal50LDial, grayBal50ADial, grayBal50BDial);

                if (m_hasCMY75)
                    setLabFromComboBox(grayBal75ComboBox, grayBal75LDial, grayBal75ADial, grayBal75BDial);

                if (m_hasCMY100)
                    setLabFromComboBox(grayBal100ComboBox, grayBal100LDial, grayBal100ADial, grayBal100BDial);
            }
        }
        #endregion

        #region Color Trap Controls

        /// <summary>
        /// Finds which row the combo box belongs to by comparing Name strings, then disables that
        /// combo box and the dials of its row, returning after the first match. A name that matches
        /// no row changes nothing. The substrate is checked before the prefix tests. Solid combo
        /// boxes are recognised by the prefix solidComboBox and mapped to a row index. For tint
        /// combo boxes, recognised by their prefix, only the combo box itself is disabled.
        /// </summary>
        private void disableControlsForColorComboBox(ComboBox comboBox)
        {
            if (comboBox.Name == substrateComboBox.Name)
            {
                substrateComboBox.Enabled = false;
                subLDial.Enabled = false;
                subADial.Enabled = false;
                subBDial.Enabled = false;
                return;
            }

            if (comboBox.Name.StartsWith("solidComboBox"))
            {
                int i = indexFromSolidComboBox(comboBox);
                // An index at or past the end of m_solidRows is skipped, but the method still
                // returns, so no later name check runs.
                if (i < m_solidRows.Length)
                {
                    m_solidRows[i].comboBox.Enabled = false;
                    m_solidRows[i].LDial.Enabled = false;
                    m_solidRows[i].ADial.Enabled = false;
                    m_solidRows[i].BDial.Enabled = false;
                    m_solidRows[i].DDial.Enabled = false;
                }
                return;
            }

            if (comboBox.Name.StartsWith("tintComboBox"))
            {
                comboBox.Enabled = false;
                return;
            }

            // Overprint rows also lock their trap dial, in addition to L, a and b.
            if (comboBox.Name == cmComboBox.Name)
            {
                cmComboBox.Enabled = false;
                cmLDial.Enabled = false;
                cmADial.Enabled = false;
                cmBDial.Enabled = false;
                cmTrapDial.Enabled = false;
                return;
            }

            if (comboBox.Name == cyComboBox.Name)
            {
                cyComboBox.Enabled = false;
                cyLDial.Enabled = false;
                cyADial.Enabled = false;
                cyBDial.Enabled = false;
                cyTrapDial.Enabled = false;
                return;
            }

            if (comboBox.Name == myComboBox.Name)
            {
                myComboBox.Enabled = false;
                myLDial.Enabled = false;
                myADial.Enabled = false;
                myBDial.Enabled = false;
                myTrapDial.Enabled = false;
                return;
            }

            if (comboBox.Name == grayBal100ComboBox.Name)
            {
                grayBal100ComboBox.Enabled = false;

                grayBal100LDial.Enabled = false;
                grayBal100ADial.Enabled = false;
                grayBal100BDial.Enabled = false;
                return;
            }

            if (comboBox.Name == grayBal75ComboBox.Name)
            {
                grayBal75ComboBox.Enabled = false;

                grayBal75LDial.Enabled = false;
                grayBal75ADial.Enabled = false;
                grayBal75BDial.Enabled = false;
                return;
            }

            if (comboBox.Name == grayBal50ComboBox.Name)
            {
                grayBal50ComboBox.Enabled = false;

                grayBal50LDial.Enabled = false;
                grayBal50ADial.Enabled = false;
                grayBal50BDial.Enabled = false;
                return;
            }

            if (comboBox.Name == grayBal25ComboBox.Name)
            {
                grayBal25ComboBox.Enabled = false;

                grayBal25LDial.Enabled = false;
                grayBal25ADial.Enabled = false;
                grayBal25BDial.Enabled = false;
                return;
            }

            // The G7 CMY 100 row has no density dial, while the 75, 50 and 25 rows below also lock
            // one. K rows lock only L and density.
            if (comboBox.Name == g7_cmy100ComboBox.Name)
            {
                g7_cmy100ComboBox.Enabled = false;
                g7_100LDial.Enabled = false;
                g7_100ADial.Enabled = false;
                g7_100BDial.Enabled = false;
                return;
            }

            if (comboBox.Name == g7_cmy75ComboBox.Name)
            {
                g7_cmy75ComboBox.Enabled = false;
                g7_75LDial.Enabled = false;
                g7_75ADial.Enabled = false;
                g7_75BDial.Enabled = false;
                g7_75DDial.Enabled = false;
                return;
            }

            if (comboBox.Name == g7_cmy50ComboBox.Name)
            {
                g7_cmy50ComboBox.Enabled = false;
                g7_50LDial.Enabled = false;
                g7_50ADial.Enabled = false;
                g7_50BDial.Enabled = false;
                g7_50DDial.Enabled = false;
                return;
            }

            if (comboBox.Name == g7_cmy25ComboBox.Name)
            {
                g7_cmy25ComboBox.Enabled = false;
                g7_25LDial.Enabled = false;
                g7_25ADial.Enabled = false;
                g7_25BDial.Enabled = false;
                g7_25DDial.Enabled = false;
                return;
            }

            if (comboBox.Name == g7_k75ComboBox.Name)
            {
                g7_k75ComboBox.Enabled = false;
                g7_k75LDial.Enabled = false;
                g7_k75DDial.Enabled = false;
                return;
            }

            if (comboBox.Name == g7_k50ComboBox.Name)
            {
                g7_k50ComboBox.Enabled = false;
                g7_k50LDial.Enabled = false;
                g7_k50DDial.Enabled = false;
                return;
            }

            if (comboBox.Name == g7_k25ComboBox.Name)
            {
                g7_k25ComboBox.Enabled = false;
                g7_k25LDial.Enabled = false;
                g7_k25DDial.Enabled = false;
                return;
            }
        }

        /// <summary>
        /// Counts the color combo boxes that are still enabled among the rows this job has:
        /// substrate when paper is present, every solid row, the overprint rows whose flags are
        /// set, and then either the four gray balance rows or the seven G7 rows. Tint combo boxes
        /// are never counted. For example, with paper, four enabled solid rows, only CM present and
        /// enabled, and gray balance showing with all four CMY rows, two of them disabled, the
        /// count is 1 + 4 + 1 + 2 = 8.
        /// </summary>
        private int countEnabledColorComboBoxes()
        {
            int enabledCount = 0;
            if (m_hasPAPER)
            {
                if (substrateComboBox.Enabled) enabledCount++;
            }
            foreach (SolidControlRow solidRow in m_solidRows)
            {
                if (solidRow.comboBox.Enabled)
                    enabledCount++;
            }
            if (m_hasCM && cmComboBox.Enabled) enabledCount++;
            if (m_hasCY && cyComboBox.Enabled) enabledCount++;
            if (m_hasMY && myComboBox.Enabled) enabledCount++;

            // Here the choice between gray balance and G7 follows m_showGrayBalance. When it is
            // false, the G7 rows, including K 25, 50 and 75, are counted instead.
            if (m_showGrayBalance)
            {
                if (m_hasCMY25 && grayBal25ComboBox.Enabled) enabledCount++;
                if (m_hasCMY50 && grayBal50ComboBox.Enabled) enabledCount++;
                if (m_hasCMY75 && grayBal75ComboBox.Enabled) enabledCount++;
                if (m_hasCMY100 && grayBal100ComboBox.Enabled) enabledCount++;
            }
            else
            {
                if (m_hasCMY25 && g7_cmy25ComboBox.Enabled) enabledCount++;
                if (m_hasCMY50 && g7_cmy50ComboBox.Enabled) enabledCount++;
                if (m_hasCMY75 && g7_cmy75ComboBox.Enabled) enabledCount++;
                if (m_hasCMY100 && g7_cmy100ComboBox.Enabled) enabledCount++;
                if (m_hasK25 && g7_k25ComboBox.Enabled) enabledCount++;
                if (m_hasK50 && g7_k50ComboBox.Enabled) enabledCount++;
                if (m_hasK75 && g7_k75ComboBox.Enabled) enabledCount++;
            }

            return enabledCount;
        }

        /// <summary>
        /// Records the edit mode in m_isEditingProfile. Turning editing on re-enables each color
        /// control and refreshes them, but only when m_canEdit allows it; otherwise nothing else
        /// changes. Turning it off re-locks the controls the current profile fills. Controls it
        /// does not fill keep whatever state they had, and a null m_profile locks nothing.
        /// </summary>
        public void EnableProfileEdit(bool enable)
        {
            m_isEditingProfile = enable;
            if (enable)
            {
                if (m_canEdit)
                {
                    this.enableAllColorControls();
                    this.updateControls();
                }
            }
            else
            {
                this.disableControlsForProfile(m_profile);
            }
        }
        #endregion

        /// <summary>
        /// Releases the components container only when disposing is true, that is, on an explicit
        /// Dispose rather than from a finalizer. The base class cleanup runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
