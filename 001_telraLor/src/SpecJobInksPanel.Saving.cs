/*
 * Builds the color standards a Job is saved with from the current selections on this panel's combo
 * boxes. SaveToJob is the entry point: it collects measurement-condition, substrate, solid/tint,
 * overprint, gray-balance and G7 standards into one list in that order, and stores it as
 * job.Standards. After each group it rebuilds the matching m_*List cache from that group's combo
 * items, skipping colors that appear in the global ISO or G7 libraries. The G7 builders start from
 * each selected ColorObject and stamp the patch's CMY or K dot percent onto the new object. The
 * lookup helpers at the end map a patch color to its combo box through control names
 * ("solidLabelN" to "solidComboBoxN") or through the ColorObject held in a tint combo's Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.DradeVio;
using Zalterix.Devices;


namespace telraLor
{
    public partial class SpecJobInksPanel : UserControl
    {
        /// <summary>
        /// Returns up to seven G7 patch standards in a fixed order: CMY 25, 50, 75 and 100, then K
        /// 25, 50 and 75. Each patch is included only when its m_has flag is set. If its combo
        /// holds a ColorObject, a new ColorObject is built from that selection and given the
        /// patch's CMYKPlusN value. Otherwise a placeholder is added that carries only the
        /// CMYKPlusN value. No nulls are ever added. The result is an empty array when the G7 tab
        /// is not showing.
        /// </summary>
        private ColorObject[] getG7Standards(bool noNulls = true)
        {
            List<ColorObject> g7Standards = new List<ColorObject>();
            // When the G7 tab is hidden, none of the branches run and the method returns a
            // zero-length array rather than null.
            if (isShowingG7Tab())
            {
                if (m_hasCMY25 && g7_cmy25ComboBox.SelectedItem is ColorObject)
                {
                    ColorObject g7Cmy25 = new ColorObject((ColorObject)g7_cmy25ComboBox.SelectedItem);
                    // If the color already has a CMYKPlusN value, only its C, M and Y percentages
                    // are overwritten with 25/25/25. Otherwise a new CMY25-type value is attached.
                    if (g7Cmy25.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7Cmy25.SetCMYDotPercent(25, 25, 25);
                    else
                        g7Cmy25.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY25));
                    g7Standards.Add(g7Cmy25);
                }
                else if (m_hasCMY25)
                {
                    // Placeholder for a patch with no selected color. It has the CMYKPlusN value
                    // but no measured data.
                    ColorObject g7Cmy25 = new ColorObject();
                    g7Cmy25.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY25));
                    // Placeholders keep the enum's default ObjectType, unlike the substrate
                    // placeholder in SaveToJob, which is set to Substrate.
                    g7Cmy25.ObjectType = default(ColorObjectType);
                    g7Standards.Add(g7Cmy25);
                }

                if (m_hasCMY50 && g7_cmy50ComboBox.SelectedItem is ColorObject)
                {
                    ColorObject g7Cmy50 = new ColorObject((ColorObject)g7_cmy50ComboBox.SelectedItem);
                    if (g7Cmy50.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7Cmy50.SetCMYDotPercent(50, 50, 50);
                    else
                        g7Cmy50.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY50));
                    g7Standards.Add(g7Cmy50);
                }
                else if (m_hasCMY50)
                {
                    ColorObject g7Cmy50 = new ColorObject();
                    g7Cmy50.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY50));
                    g7Cmy50.ObjectType = default(ColorObjectType);
                    g7Standards.Add(g7Cmy50);
                }

                if (m_hasCMY75 && g7_cmy75ComboBox.SelectedItem is ColorObject)
                {
                    ColorObject g7Cmy75 = new ColorObject((ColorObject)g7_cmy75ComboBox.SelectedItem);
                    if (g7Cmy75.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7Cmy75.SetCMYDotPercent(75, 75, 75);
                    else
                        g7Cmy75.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY75));
                    g7Standards.Add(g7Cmy75);
                }
                else if (m_hasCMY75)
                {
                    ColorObject g7Cmy75 = new ColorObject();
                    g7Cmy75.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY75));
                    g7Cmy75.ObjectType = default(ColorObjectType);
                    g7Standards.Add(g7Cmy75);
                }

                if (m_hasCMY100 && g7_cmy100ComboBox.SelectedItem is ColorObject)
                {
                    ColorObject g7Cmy100 = new ColorObject((ColorObject)g7_cmy100ComboBox.SelectedItem);
                    // The 100% patch sets 100/100/100 on an existing value. When no value exists
                    // it adds the plain CMY type, because there is no CMY100 type here.
                    if (g7Cmy100.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7Cmy100.SetCMYDotPercent(100, 100, 100);
                    else
                        g7Cmy100.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY));
                    g7Standards.Add(g7Cmy100);
                }
                else if (m_hasCMY100)
                {
                    ColorObject g7Cmy100 = new ColorObject();
                    g7Cmy100.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY));
                    g7Cmy100.ObjectType = default(ColorObjectType);
                    g7Standards.Add(g7Cmy100);
                }

                if (m_hasK25 && g7_k25ComboBox.SelectedItem is ColorObject)
                {
                    ColorObject g7K25 = new ColorObject((ColorObject)g7_k25ComboBox.SelectedItem);
                    // K patches replace the whole CMYKPlusN value with a K-only entry at the given
                    // percent, rather than calling SetCMYDotPercent the way the CMY patches do.
                    if (g7K25.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7K25.SetCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 25));
                    else
                        g7K25.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 25));
                    g7Standards.Add(g7K25);
                }
                else if (m_hasK25)
                {
                    ColorObject g7K25 = new ColorObject();
                    g7K25.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 25));
                    g7K25.ObjectType = default(ColorObjectType);
                    g7Standards.Add(g7K25);
                }

                if (m_hasK50 && g7_k50ComboBox.SelectedItem is ColorObject)
                {
                    ColorObject g7K50 = new ColorObject((ColorObject)g7_k50ComboBox.SelectedItem);
                    if (g7K50.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7K50.SetCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 50));
                    else
                        g7K50.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 50));
                    g7Standards.Add(g7K50);
                }
                else if (m_hasK50)
                {
                    ColorObject g7K50 = new ColorObject();
                    g7K50.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 50));
                    g7K50.ObjectType = default(ColorObjectType);
                    g7Standards.Add(g7K50);
                }

                if (m_hasK75 && g7_k75ComboBox.SelectedItem is ColorObject)
                {
                    ColorObject g7K75 = new ColorObject((ColorObject)g7_k75ComboBox.SelectedItem);
                    if (g7K75.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7K75.SetCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 75));
                    else
                        g7K75.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 75));
                    g7Standards.Add(g7K75);
                }
                else if (m_hasK75)
                {
                    ColorObject g7K75 = new ColorObject();
                    g7K75.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 75));
                    g7K75.ObjectType = default(ColorObjectType);
                    g7Standards.Add(g7K75);
                }
            }
            return g7Standards.ToArray();
        }

        /// <summary>
        /// Like getG7Standards, but returns a dictionary with two position-preserving arrays,
        /// "g7Cmys" and "g7Ks". A patch with no ColorObject selected gets a null slot instead of a
        /// placeholder, so callers can tell the slots apart by index. Returns null, not an empty
        /// dictionary, when the G7 tab is hidden.
        /// </summary>
        private Dictionary<string, ColorObject[]> getG7StandardsFromCb(bool omitProfileColors = false)
        {
            List<ColorObject> g7Cmys = new List<ColorObject>();
            Dictionary<string, ColorObject[]> g7StandardsDic = null;
            if (isShowingG7Tab())
            {
                // A patch is omitted only when omitProfileColors is true and its combo is
                // disabled. An omitted patch gets no slot at all, so the positions of the
                // following patches shift down. Example: if CMY50 is omitted, CMY75 moves from
                // index 2 to index 1.
                bool omitCmy25 = omitProfileColors && g7_cmy25ComboBox.Enabled == false;
                bool omitCmy50 = omitProfileColors && g7_cmy50ComboBox.Enabled == false;
                bool omitCmy75 = omitProfileColors && g7_cmy75ComboBox.Enabled == false;
                bool omitCmy100 = omitProfileColors && g7_cmy100ComboBox.Enabled == false;
                bool omitK25 = omitProfileColors && g7_k25ComboBox.Enabled == false;
                bool omitK50 = omitProfileColors && g7_k50ComboBox.Enabled == false;
                bool omitK75 = omitProfileColors && g7_k75ComboBox.Enabled == false;

                if (m_hasCMY25 && g7_cmy25ComboBox.SelectedItem is ColorObject && !omitCmy25)
                {
                    ColorObject g7Cmy25 = new ColorObject((ColorObject)g7_cmy25ComboBox.SelectedItem);
                    if (g7Cmy25.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7Cmy25.SetCMYDotPercent(25, 25, 25);
                    else
                        g7Cmy25.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY25));
                    g7Cmys.Add(g7Cmy25);
                }
                else if (m_hasCMY25 && !omitCmy25)
                {
                    // A null slot keeps the array position for CMY25 even though no color is
                    // selected.
                    g7Cmys.Add(null);
                }

                if (m_hasCMY50 && g7_cmy50ComboBox.SelectedItem is ColorObject && !omitCmy50)
                {
                    ColorObject g7Cmy50 = new ColorObject((ColorObject)g7_cmy50ComboBox.SelectedItem);
                    if (g7Cmy50.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7Cmy50.SetCMYDotPercent(50, 50, 50);
                    else
                        g7Cmy50.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY50));
                    g7Cmys.Add(g7Cmy50);
                }
                else if (m_hasCMY50 && !omitCmy50)
                {
                    g7Cmys.Add(null);
                }

                if (m_hasCMY75 && g7_cmy75ComboBox.SelectedItem is ColorObject && !omitCmy75)
                {
                    ColorObject g7Cmy75 = new ColorObject((ColorObject)g7_cmy75ComboBox.SelectedItem);
                    if (g7Cmy75.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7Cmy75.SetCMYDotPercent(75, 75, 75);
                    else
                        g7Cmy75.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY75));
                    g7Cmys.Add(g7Cmy75);
                }
                else if (m_hasCMY75 && !omitCmy75)
                {
                    g7Cmys.Add(null);
                }

                if (m_hasCMY100 && g7_cmy100ComboBox.SelectedItem is ColorObject && !omitCmy100)
                {
                    ColorObject g7Cmy100 = new ColorObject((ColorObject)g7_cmy100ComboBox.SelectedItem);
                    if (g7Cmy100.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7Cmy100.SetCMYDotPercent(100, 100, 100);
                    else
                        g7Cmy100.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY));
                    g7Cmys.Add(g7Cmy100);
                }
                else if (m_hasCMY100 && !omitCmy100)
                {
                    g7Cmys.Add(null);
                }

                // The dictionary is created only on the G7-tab path, so a hidden tab leaves the
                // return value null.
                g7StandardsDic = new Dictionary<string, ColorObject[]>();
                g7StandardsDic.Add("g7Cmys", g7Cmys.ToArray());

                List<ColorObject> g7Ks = new List<ColorObject>();
                if (m_hasK25 && g7_k25ComboBox.SelectedItem is ColorObject && !omitK25)
                {
                    ColorObject g7K25 = new ColorObject((ColorObject)g7_k25ComboBox.SelectedItem);
                    if (g7K25.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7K25.SetCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 25));
                    else
                        g7K25.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 25));
                    g7Ks.Add(g7K25);
                }
                else if (!omitK25)
                {
                    g7Ks.Add(null);
                }

                if (m_hasK50 && g7_k50ComboBox.SelectedItem is ColorObject && !omitK50)
                {
                    ColorObject g7K50 = new ColorObject((ColorObject)g7_k50ComboBox.SelectedItem);
                    if (g7K50.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7K50.SetCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 50));
                    else
                        g7K50.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 50));
                    g7Ks.Add(g7K50);
                }
                else if (!omitK50)
                {
                    g7Ks.Add(null);
                }

                if (m_hasK75 && g7_k75ComboBox.SelectedItem is ColorObject && !omitK75)
                {
                    ColorObject g7K75 = new ColorObject((ColorObject)g7_k75ComboBox.SelectedItem);
                    if (g7K75.HasColorValueType(ColorValueType.CMYKPlusN))
                        g7K75.SetCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 75));
                    else
                        g7K75.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, 75));
                    g7Ks.Add(g7K75);
                }
                else if (!omitK75)
                {
                    g7Ks.Add(null);
                }
                // With every m_has flag set and nothing omitted, "g7Cmys" has 4 entries and "g7Ks"
                // has 3.
                g7StandardsDic.Add("g7Ks", g7Ks.ToArray());
            }
            
            return g7StandardsDic;
        }

        /// <summary>
        /// Collects the ColorTVI selected in each of the m_numTints tint combos. Combos whose
        /// selection is not a ColorTVI are skipped. As a result, an index in the returned array
        /// matches the tint index only when every tint combo has a curve selected.
        /// </summary>
        private ColorTVI[] getTVICurves()
        {
            List<ColorTVI> tviCurves = new List<ColorTVI>();
            for (int i = 0; i < m_numTints; i++)
            {
                ComboBox tintComboBox = findTintComboBoxByIndex(i);
                if (tintComboBox.SelectedItem is ColorTVI)
                {
                    tviCurves.Add((ColorTVI)tintComboBox.SelectedItem);
                }
            }

            ColorTVI[] tviCurvesArray = new ColorTVI[tviCurves.Count];
            tviCurves.CopyTo(tviCurvesArray);

            return tviCurvesArray;
        }

        /// <summary>
        /// A color counts as a library color if either the global ISO set or the global G7 set can
        /// find it. The ISO set is checked first.
        /// </summary>
        private bool isISO_or_G7Color(ColorObject color)
        {
            if (ISOColors.GlobalIsoColors.FindColor(color) == null)
                if (G7Colors.GlobalG7Colors.FindColor(color) == null)
                    return false;
            return true;
        }

        /// <summary>
        /// Rebuilds m_substrateList from every item in the substrate combo, not only the selected
        /// one. Library colors are left out because they come from the global sets.
        /// </summary>
        private void saveSubstrateColors()
        {
            m_substrateList.Clear();
            foreach (Object o in substrateComboBox.Items)
            {
                if (o is ColorObject)
                    if (!isISO_or_G7Color((ColorObject)o))
                        m_substrateList.Add((ColorObject)o);
            }
        }

        /// <summary>
        /// Clears and refills one cache list per solid row, using m_solidLists[i] for row i. A row
        /// without a combo box still has its list cleared, so it ends up empty.
        /// </summary>
        private void saveSolidColors()
        {

            for (int i = 0; i < m_solidRows.Length; i++)
            {
                m_solidLists[i].Clear();
                ComboBox cb = findSolidComboBoxByIndex(i);
                if (cb != null)
                {
                    foreach (Object o in cb.Items)
                    {
                        if (o is ColorObject)
                            if (!isISO_or_G7Color((ColorObject)o))
                                m_solidLists[i].Add((ColorObject)o);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs each overprint cache index with its combo box. The loop stops at the shorter of
        /// the two arrays, so extra lists beyond three are left untouched.
        /// </summary>
        private void saveOverprintColors()
        {
            // Order matters: index 0 is MY, index 1 is CY and index 2 is CM.
            ComboBox[] cbs = { myComboBox, cyComboBox, cmComboBox };
            // MY,CY,CM
            for (int i = 0; i < m_overprintLists.Length && i < cbs.Length; i++)
            {
                m_overprintLists[i].Clear();
                
                foreach (Object o in cbs[i].Items)
                {
                    if (o is ColorObject)
                        if (!isISO_or_G7Color((ColorObject)o))
                            m_overprintLists[i].Add((ColorObject)o);
                }
            }
        }

        /// <summary>
        /// Same pattern as the overprint caches, for the gray balance combos at 25, 50, 75 and 100,
        /// in that index order.
        /// </summary>
        private void saveGrayBalanceColors()
        {
            ComboBox[] cbs = { grayBal25ComboBox, grayBal50ComboBox, grayBal75ComboBox, grayBal100ComboBox };
            for (int i = 0; i < m_grayBalLists.Length && i < cbs.Length; i++)
            {
                m_grayBalLists[i].Clear();

                foreach (Object o in cbs[i].Items)
                {
                    if (o is ColorObject)
                        if (!isISO_or_G7Color((ColorObject)o))
                            m_grayBalLists[i].Add((ColorObject)o);
                }
            }
        }

        /// <summary>
        /// Cache index i follows the same seven-patch order that getG7Standards uses: CMY
        /// 25/50/75/100, then K 25/50/75.
        /// </summary>
        private void saveG7Colors()
        {
            ComboBox[] cbs = { g7_cmy25ComboBox, g7_cmy50ComboBox, g7_cmy75ComboBox, g7_cmy100ComboBox, g7_k25ComboBox, g7_k50ComboBox, g7_k75ComboBox };
            for (int i = 0; i < m_g7Lists.Length && i < cbs.Length; i++)
            {
                m_g7Lists[i].Clear();

                foreach (Object o in cbs[i].Items)
                {
                    if (o is ColorObject)
                        if (!isISO_or_G7Color((ColorObject)o))
                            m_g7Lists[i].Add((ColorObject)o);
                }
            }
        }

        /// <summary>
        /// Writes this panel's selections into the job. The standards are stored in this order:
        /// measurement conditions, substrate, solids and tints, overprints, gray balance, G7. The
        /// method then sets the color standard file name, the anilox LUT id and the color bar.
        /// </summary>
        public void SaveToJob(ref Job job)
        {
            // Once a job has any scans, the whole method returns without changing the job.
            if (job.ScanCount > 0)
                return;

            List<ColorObject> standardsList = new List<ColorObject>();
            // The job's existing measurement-conditions standard, if any, is kept as the first
            // entry.
            ColorObject mcstd = job.FindMeasurementConditionsStandard();
            if (mcstd != null)
                standardsList.Add(mcstd);


            if (m_hasPAPER)
            {
                ColorObject subs = job.FindStandardForSubstrate();
                // The substrate standard is always added when m_hasPAPER is set. It is either
                // built from the selected item or, when nothing is selected, an empty ColorObject.
                // Either way it is marked as Substrate.
                if (substrateComboBox.SelectedItem is ColorObject)
                {
                    subs = new ColorObject((ColorObject)substrateComboBox.SelectedItem);
                    subs.ObjectType = ColorObjectType.Substrate;
                }
                else
                {
                    subs = new ColorObject();
                    subs.ObjectType = ColorObjectType.Substrate;
                }
                 
                    
                if (subs != null)
                    standardsList.Add(subs);

                saveSubstrateColors();
            }

            // If the solid-and-tint call yields nothing, the method falls back to tint standards
            // alone. In that case saveSolidColors is not called, so the solid caches keep their
            // previous contents.
            ColorObject[] solidAndTintStds = getSolidAndTintStandards(true, false);
            if (solidAndTintStds.Length != 0)
            {
                foreach (ColorObject std in solidAndTintStds)
                {
                    if (std != null)
                        standardsList.Add(std);
                }

                saveSolidColors();
            }
            else
            {
                ColorObject[] tintCos = getTintStandards();
                foreach (ColorObject std in tintCos)
                {
                    if (std != null)
                        standardsList.Add(std);
                }
            }

            // The overprint, gray-balance and G7 groups are added whether or not they contain
            // anything. Null entries are dropped, and each group's cache is then rebuilt from its
            // combo items.
            ColorObject[] overStds = getOverprintStandards(true, false);
            foreach (ColorObject std in overStds)
            {
                if (std != null)
                    standardsList.Add(std);
            }
            saveOverprintColors();

            ColorObject[] grayBalStds = getGrayBalanceStandards(true, false);
            foreach (ColorObject std in grayBalStds)
            {
                if (std != null)
                    standardsList.Add(std);
            }
            saveGrayBalanceColors();

            // getG7Standards is called with its default argument and returns an empty array when
            // the G7 tab is hidden, so no G7 entries are added in that case.
            ColorObject[] g7Stds = getG7Standards();
            foreach (ColorObject std in g7Stds)
            {
                if (std != null)
                    standardsList.Add(std);
            }
            saveG7Colors();


            ColorObject[] standards = new ColorObject[standardsList.Count];
            standardsList.CopyTo(standards, 0);

            job.Standards = standards;

            job.ColorStandardFileName = currentStandard();
            job.AniloxLutId = selectedAniloxLutId;

            // The color bar is taken from the panel's own m_job, not from the job passed in.
            job.ColorBar = m_job.ColorBar;
        }

        /// <summary>
        /// Returns one solid ColorObject per distinct patch Label, in patch order. When several
        /// solid patches share a label, the first one wins.
        /// </summary>
        private List<ColorObject> getUniqueSolidsFromColorBar(ColorBar cbar)
        {
            List<ColorObject> solids = new List<ColorObject>();
            List<string> solidLabels = new List<string>();
            foreach (Patch p in cbar.Patches)
            {
                if (p.ColorObject.IsSolid)
                {
                    if (!solidLabels.Contains(p.Label))
                    {
                        solids.Add(p.ColorObject);
                        solidLabels.Add(p.Label);
                    }
                }
            }
            return solids;
        }

        /// <summary>
        /// Keeps only those unique solids for which the color bar reports at least one tint. The
        /// relative order from getUniqueSolidsFromColorBar is preserved.
        /// </summary>
        private List<ColorObject> getUniqueSolidsFromColorBarThatHaveTints(ColorBar cbar)
        {
            List<ColorObject> uniqueSolidCos = getUniqueSolidsFromColorBar(cbar);
            List<ColorObject> uniqueSolidsCosWithTints = new List<ColorObject>();
            foreach (ColorObject uniqueSolidCo in uniqueSolidCos)
            {
                ColorObject[] tintCos = cbar.FindUniqueTintsForSolid(uniqueSolidCo);
                if (tintCos.Length != 0)
                    uniqueSolidsCosWithTints.Add(uniqueSolidCo);
            }
            return uniqueSolidsCosWithTints;
        }

        /// <summary>
        /// Lists each distinct color type found on the color bar's patches in first-seen order.
        /// Patches whose type is Undefined are ignored.
        /// </summary>
        private List<ColorCMYKPlusN.ColorType> getUniqueColorTypesFromColorBar(ColorBar cbar)
        {
            List<ColorCMYKPlusN.ColorType> colorTypes = new List<ColorCMYKPlusN.ColorType>();

            foreach (Patch p in cbar.Patches)
            {
                ColorCMYKPlusN.ColorType ct = p.ColorObject.GetColorType();
                if (ct == ColorCMYKPlusN.ColorType.Undefined)
                    continue;
                if (!colorTypes.Contains(ct))
                    colorTypes.Add(ct);
            }

            return colorTypes;
        }

        /// <summary>
        /// The label text is the enum name of the color's CMYKPlusN type. A color with no CMYKPlusN
        /// value yields string.Empty, which findSolidComboBoxByColor treats as no match.
        /// </summary>
        private string getSolidLabelTextFromPatchColor(ColorObject color)
        {
            ColorValue colorVal = color.GetColorValueByType(ColorValueType.CMYKPlusN);
            if (colorVal != null)
            {
                return colorVal.ColorCMYKPlusN.GetColorType().ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Searches only the direct siblings of solidLabel1 and returns the first Label whose text
        /// matches exactly, or null if there is none.
        /// </summary>
        private Label findSolidLabelByText(string txt)
        {
            Control parent = solidLabel1.Parent;
            foreach (Control c in parent.Controls)
            {
                if (c is Label)
                {
                    if (c.Text == txt)
                        return (Label)c;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks only at the direct children of parent; nested controls are not searched. Returns
        /// the first control with that name, or null.
        /// </summary>
        private Control findControlByName(Control parent, string name)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.Name == name)
                    return c;
            }
            return null;
        }

        /// <summary>
        /// Turns a combo name into a zero-based row index. Example: "solidComboBox3" gives suffix
        /// "3", which parses to 3 and returns 2. A suffix that does not parse leaves i at 0, so the
        /// result is -1.
        /// </summary>
        private int indexFromSolidComboBox(ComboBox comboBox)
        {
            string prefix = "solidComboBox";
            string suffix = comboBox.Name.Remove(0, prefix.Length);
            int i = 0;
            int.TryParse(suffix, out i);
            return i - 1;
        }

        /// <summary>
        /// Maps a patch color to its solid combo in three steps. First the color's type name is
        /// used to find the solid label with that text. Then the label's name is rewritten, for
        /// example "solidLabel2" to "solidComboBox2". Finally a control with that name is looked
        /// for among the label's siblings. Returns null if any step finds nothing.
        /// </summary>
        private ComboBox findSolidComboBoxByColor(ColorObject color)
        {
            string solidLabelTxt = getSolidLabelTextFromPatchColor(color);
            if (solidLabelTxt != string.Empty)
            {
                Label solidLabel = findSolidLabelByText(solidLabelTxt);
                if (solidLabel != null)
                {
                    string compName = solidLabel.Name;
                    compName = compName.Replace("solidLabel", "solidComboBox");
                    return (ComboBox)findControlByName(solidLabel.Parent, compName);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first tint combo whose Tag is a ColorObject of the same color type as color.
        /// Colors of Undefined type, and combos without a ColorObject tag, never match.
        /// </summary>
        private ComboBox findTintComboBoxByColor(ColorObject color)
        {
            ColorCMYKPlusN.ColorType colorType = color.GetColorType();
            if (colorType == ColorCMYKPlusN.ColorType.Undefined)
                return null;

            for (int i = 0; i < m_numTints; i++)
            {
                ComboBox tintComboBox = findTintComboBoxByIndex(i);
                if (tintComboBox != null)
                {
                    if (tintComboBox.Tag is ColorObject)
                    {
                        if (((ColorObject)tintComboBox.Tag).GetColorType() == colorType)
                        {
                            return tintComboBox;
                        }
                    }
                }
            }
            return null;
        }
    }
}
