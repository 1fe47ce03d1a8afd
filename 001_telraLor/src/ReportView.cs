/*
 * Builds the pass/fail summary rows shown by the report view from the job's standards, tolerances
 * and averaged scan measurements. calcSummary reads m_reportTemplate, m_job, m_scanIndexes and
 * LastScanIndex, and handles each enabled summary type in a fixed order: solids, tone value
 * increase, overprints, neutrals, G7 CMY and K, substrate, then the two score rows. The finished
 * list is stored in m_summary. Production templates switch to the job's production scans and
 * average the G7 figures across them. calcG7CMYDeltasFromAvgProdScans averages gray balance patch
 * Lab values over a set of scans and derives weighted chroma-hue and lightness deltas from them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace telraLor
{
    public partial class ReportView : UserControl
    {
        /// <summary>
        /// Rebuilds m_summary with one SummaryData row per judged item. Each section runs only when
        /// its SummaryType is in the template. A row's Type, Color and Name are always set, and the
        /// result fields are written only when enough measured data exists. Otherwise they keep
        /// whatever Init left.
        /// </summary>
        private void calcSummary()
        {
            // m_summary stays null until the last lines assign the completed array, so an
            // exception partway through leaves it null rather than half filled.
            m_summary = null;
            
            // Both an empty template and a missing job give an empty array, not null, so callers
            // can iterate without a null check.
            if (m_reportTemplate.SummaryItems.Length == 0)
            {
                m_summary = new SummaryData[0];
                return;
            }
            if (m_job == null)
            {
                m_summary = new SummaryData[0];
                return;
            }
            // These lookups run once and are reused below; solidStds also supplies the component
            // solids for the overprint trap calculation.
            var solidStds = m_job.FindSolidStandards();
            var overprintStds = m_job.FindOverprintStandards();
            var gb7Stds = m_job.FindGrayBalanceStandards();
            var substrateStd = m_job.FindStandardForSubstrate();
            var l_summary = new List<SummaryData>();

            // Non-production reports average over m_scanIndexes. Production reports replace it
            // with the production scans and set bAvg4Reports, which later selects the per-scan
            // averaging for G7 and is passed to the tint lookup.
            int[] scanIndexes = m_scanIndexes;
            bool bAvg4Reports = false;
            if (m_reportTemplate.Type == Zalterix.Object.ReportTemplate.ReportType.PRODUCTION)
            {
                scanIndexes = m_job.GetProductionScanIndexes();
                bAvg4Reports = true;
            }

            //density and dE
            if (m_reportTemplate.SummaryItems.Contains(Zalterix.Object.ReportTemplate.SummaryType.SOLID_SPEC))
            {
                // A solid with no tolerance gets no row. A solid with a tolerance is always added,
                // even without scans, and then carries its Init results.
                foreach (var solid in solidStds)
                {
                    var tolerance = m_job.FindToleranceForSolid(solid.Name);
                    if (tolerance == null) continue;
                    var solidSummary = new SummaryData();
                    solidSummary.Init();
                    solidSummary.Type = Zalterix.Object.ReportTemplate.SummaryType.SOLID_SPEC;
                    solidSummary.Color = solid.GetColor();
                    solidSummary.Name = String.Format("{0:S}", solid.Name);
                    if (solid.IsSpot())
                        solidSummary.IsSpot = true;
                    else
                        solidSummary.IsSpot = false;
                    // Spot solids use the spot density filter, spot Delta E formula and spot LCH
                    // factors. Process solids use the process ones.
                    Zalterix.ColorLibrary.FilterType filter = solidSummary.IsSpot == true ? m_job.SpotDensityFilter : m_job.DensityFilter;
                    var dEFormula = solidSummary.IsSpot == true ? m_job.GetSpotDeltaEFormula() : m_job.GetProcessDeltaEFormula();
                    var dEFactors = solidSummary.IsSpot == true ? m_job.GetSpotDeltaEFormulaLCHFactors() : m_job.GetProcessDeltaEFormulaLCHFactors();
                    if (m_job.Scans.Length != 0)
                    {
                        var solidAvg = m_job.FindAvgMeasuredColorForStandard(solid, scanIndexes);
                        if (solidAvg != null)
                        {
                            // Density is judged only when the rounded measured density is
                            // positive; a zero or negative reading leaves DensityResult unchanged.
                            double mDens = Math.Round(solidAvg.GetDensity(filter), 2);
                            if (mDens > 0)
                            {
                                double sDens = Math.Round(solid.GetDensity(filter), 2);
                                double deltaPlus = Math.Round(tolerance.ColorObject.GetDeltaDensity(), 2);
                                // The pass band is standard density ± tolerance, and both ends
                                // count as passing. Example: sDens 1.45 and deltaPlus 0.07 give
                                // 1.38 to 1.52, so a measured 1.52 passes and 1.53 fails.
                                double specDensLow = sDens - deltaPlus;
                                double specDensHigh = sDens + deltaPlus;
                                solidSummary.DensityResult = mDens < specDensLow || mDens > specDensHigh ? RESULT_FAIL : RESULT_PASS;
                            }

                            // A measured L* of 0 or less is treated as no usable measurement, and
                            // the Delta E check is skipped. Both Lab triples are rounded to two
                            // decimals before comparing.
                            var solidAvgLab = solidAvg.GetLab();
                            if (solidAvgLab[0] > 0)
                            {
                                var solidLab = solid.GetLab();
                                solidAvgLab[0] = Math.Round(solidAvgLab[0], 2);
                                solidAvgLab[1] = Math.Round(solidAvgLab[1], 2);
                                solidAvgLab[2] = Math.Round(solidAvgLab[2], 2);
                                if (solidLab != null)
                                {
                                    solidLab[0] = Math.Round(solidLab[0], 2);
                                    solidLab[1] = Math.Round(solidLab[1], 2);
                                    solidLab[2] = Math.Round(solidLab[2], 2);
                                    double de = Math.Round(tolerance.ColorObject.GetDeltaE(), 2);
                                    // The standard Lab goes first and the measured Lab second. A
                                    // rounded Delta E equal to the tolerance passes. Example:
                                    // tolerance 2.00 passes a dE of 2.00 and fails 2.01.
                                    double dE = Zalterix.Object.ColorLib.DeltaE(solidLab, solidAvgLab, dEFormula, dEFactors);
                                    dE = Math.Round(dE, 2);
                                    solidSummary.DeltaEResult = (dE > de ? RESULT_FAIL : RESULT_PASS);
                                }
                            }
                        }
                    }
                    l_summary.Add(solidSummary);
                }
            }
            //tone value increase
            if (m_reportTemplate.SummaryItems.Contains(Zalterix.Object.ReportTemplate.SummaryType.TONE_VALUE_INCREASE))
            {
                // For each solid, the paper-relative solid density is computed once and then used
                // by every tint of that solid.
                foreach (var solid in solidStds)
                {
                    Zalterix.ColorLibrary.FilterType filter = solid.IsSpot() == true ? m_job.SpotDensityFilter : m_job.DensityFilter;
                    double pDens = 0;
                    // The paper average uses the solid's own filter; pDens stays 0 when there is
                    // no paper measurement.
                    var pAvg = m_job.FindAvgMeasuredColorForSubstrate(scanIndexes, filter);
                    if (pAvg != null)
                        pDens = pAvg.GetDensity(filter);
                    double sDens = 0;
                    var sAvg = m_job.FindAvgMeasuredColorForStandard(solid, scanIndexes);
                    // A solid with no measured average is skipped entirely, so none of its tints
                    // get a row.
                    if (sAvg == null) continue;
                    sDens = sAvg.GetDensity(filter);
                    // The solid density is made relative to paper and clamped at 0. Example: solid
                    // 1.50 on paper 0.08 gives 1.42.
                    sDens = Math.Max(0, (sDens - pDens));
                    var tints = m_job.FindTintColors(solid);
                    foreach (var tint in tints)
                    {
                        // Unlike solid rows, a tint row is added only after it has been judged. No
                        // tolerance, no scans, or a missing tint or paper measurement all drop the
                        // row.
                        var tTol = m_job.FindToleranceForTint(solid.Name, tint.GetDotPercent());
                        if (tTol == null) continue;
                        var tintSummary = new SummaryData();
                        tintSummary.Init();
                        tintSummary.Type = Zalterix.Object.ReportTemplate.SummaryType.TONE_VALUE_INCREASE;
                        tintSummary.Color = tint.GetColor();
                        // The dot percent is rounded to a whole number for the label. Example:
                        // 24.6 on a tint named Cyan gives "25% Cyan".
                        tintSummary.Name = String.Format("{0:D}% {1:S}", (int)Math.Round(tint.GetDotPercent(), 0), tint.Name);
                        if (m_job.Scans.Length == 0) continue;
                        // The measured tint is found by the solid's color type and the tint's dot
                        // percent at LastScanIndex, with bAvg4Reports passed along. It is not
                        // looked up through scanIndexes.
                        var scanTint = m_job.FindAvgMeasuredColorByTypeAndDotPercent(LastScanIndex, solid.GetColorType(), tint.GetDotPercent(), bAvg4Reports);
                        if (scanTint == null || pAvg == null) continue;
                        var tvi = solid.GetTVI();
                        double nominalTVI = Math.Round(tvi.FindTVIForDotPercent(tint.GetDotPercent()), 2);
                        double deltaTVI = Math.Round(tTol.ColorObject.GetDeltaTVI(tint.GetDotPercent()), 2);
                        double scanTintDensity = scanTint.GetDensity(filter);
                        scanTintDensity = Math.Max((scanTintDensity - pDens), 0);
                        double pDotPercent = Zalterix.Object.ColorLib.DotArea(sDens, scanTintDensity);
                        double measTVI = 0;
                        // The job's tone value setting for spot or process colors picks the
                        // method. SCTV_ISO_20654 uses CalcSCTV and anything else uses CalcTVI.
                        // Both receive the paper, solid and tint averages plus the nominal dot
                        // percent.
                        Zalterix.Object.SpotColorToneValueType tonevaluetype = (solid.IsSpot() == true) ? (m_job.SpotColorToneValue) : (m_job.ProcessColorToneValue);
                        if (tonevaluetype == Zalterix.Object.SpotColorToneValueType.SCTV_ISO_20654)
                        {
                            measTVI = m_job.CalcSCTV(pAvg, sAvg, scanTint, tint.GetDotPercent());
                        }
                        else
                        {
                            measTVI = m_job.CalcTVI(pAvg, sAvg, scanTint, tint.GetDotPercent());
                        }
                        measTVI = Math.Round(measTVI, 2);
                        // The pass band is nominal TVI ± tolerance, both rounded. Example: nominal
                        // 14 and delta 4 give 10 to 18, so 18.5 fails and 18 passes.
                        if (measTVI > nominalTVI + deltaTVI)
                            tintSummary.TVIResult = RESULT_FAIL;
                        else if (measTVI < nominalTVI - deltaTVI)
                            tintSummary.TVIResult = RESULT_FAIL;
                        else if (tintSummary.TVIResult == RESULT_NA)
                            tintSummary.TVIResult = RESULT_PASS;

                        l_summary.Add(tintSummary);
                    }
                }
            }

            // Production reports are ready only when production scans exist. Other reports need
            // any scan at all. The sections below gate on this, but solid, TVI and the weighted
            // score check m_job.Scans directly.
            bool bReadyForSummary = false;
            if (!bAvg4Reports)
                bReadyForSummary = m_job.Scans.Length != 0;
            else
                bReadyForSummary = scanIndexes.Length != 0;
            
            //color difference
            if (m_reportTemplate.SummaryItems.Contains(Zalterix.Object.ReportTemplate.SummaryType.OVERPRINT_SPEC))
            {
                // For overprints, one paper average is taken with the process density filter and
                // shared by every overprint's trap calculation.
                var pAvg = m_job.FindAvgMeasuredColorForSubstrate(scanIndexes, m_job.DensityFilter);
                var dEFormula = m_job.GetProcessDeltaEFormula();
                var dEFactors = m_job.GetProcessDeltaEFormulaLCHFactors();
                foreach (var op in overprintStds)
                {
                    // The tolerance is matched by the overprint's color type. An overprint without
                    // one gets no row.
                    var tol = m_job.FindToleranceByColorType(op.GetColorType());
                    if (tol == null) continue;
                    var opSummary = new SummaryData();
                    opSummary.Init();
                    opSummary.Type = Zalterix.Object.ReportTemplate.SummaryType.OVERPRINT_SPEC;
                    opSummary.Color = op.GetColor();
                    opSummary.Name = op.Name;
                    // The row is added whether or not the job is ready. When it is not ready, the
                    // Delta E and trap results keep their Init values.
                    if (bReadyForSummary)
                    {
                        var msrOp = m_job.FindAvgMeasuredColorForStandard(op,scanIndexes);
                        if (msrOp != null)
                        {
                            var labmsrOp = msrOp.GetLab();
                            // An L* of 0 or less skips only the Delta E check. Trap is still
                            // evaluated below as long as a measured average exists.
                            if (labmsrOp[0] > 0)
                            {
                                var oplab = op.GetLab();
                                labmsrOp[0] = Math.Round(labmsrOp[0], 2);
                                labmsrOp[1] = Math.Round(labmsrOp[1], 2);
                                labmsrOp[2] = Math.Round(labmsrOp[2], 2);
                                oplab[0] = Math.Round(oplab[0], 2);
                                oplab[1] = Math.Round(oplab[1], 2);
                                oplab[2] = Math.Round(oplab[2], 2);

                                double de = Math.Round(tol.ColorObject.GetDeltaE(), 2);
                                double dE = Zalterix.Object.ColorLib.DeltaE(oplab, labmsrOp, dEFormula, dEFactors);
                                dE = Math.Round(dE, 2);
                                opSummary.DeltaEResult = (dE > de ? RESULT_FAIL : RESULT_PASS);
                            }

                            // The trap band is rounded to whole percent. Example: a standard trap
                            // of 80 with a tolerance of 10 gives 70 to 90, and both ends pass.
                            var trapTolMin = Math.Round(op.GetTrap() - tol.ColorObject.GetDeltaTrap(), 0);
                            var trapTolMax = Math.Round(op.GetTrap() + tol.ColorObject.GetDeltaTrap(), 0);
                            double trapMeas = 0;
                            // For each two-color overprint, the component solids are found by
                            // color type in solidStds. Their measured averages and reflectance
                            // curves are passed with the paper and overprint curves to
                            // CalcTrapPercent.
                            if (op.GetColorType() == Zalterix.Object.ColorCMYKPlusN.ColorType.MY)
                            {
                                var mgnta = findColorByType(solidStds, Zalterix.Object.ColorCMYKPlusN.ColorType.M);
                                var ylw = findColorByType(solidStds, Zalterix.Object.ColorCMYKPlusN.ColorType.Y);
                                var mgntaMsr = (mgnta != null) ? m_job.FindAvgMeasuredColorForStandard(mgnta, scanIndexes) : null;
                                var ylwMsr = (ylw != null) ? m_job.FindAvgMeasuredColorForStandard(ylw, scanIndexes) : null;
                                // All four and the paper average must be present, or trap stays 0.
                                if (pAvg != null && mgnta != null && ylw != null && mgntaMsr != null && ylwMsr != null)
                                    trapMeas = Zalterix.Object.ColorLib.CalcTrapPercent(pAvg.GetRef31(), mgntaMsr.GetRef31(), ylwMsr.GetRef31(), msrOp.GetRef31(), m_job.DensityFilter);
                            }
                            else if (op.GetColorType() == Zalterix.Object.ColorCMYKPlusN.ColorType.CY)
                            {
                                var cyan = findColorByType(solidStds, Zalterix.Object.ColorCMYKPlusN.ColorType.C);
                                var ylw = findColorByType(solidStds, Zalterix.Object.ColorCMYKPlusN.ColorType.Y);
                                var cyanMsr = (cyan != null) ? m_job.FindAvgMeasuredColorForStandard(cyan, scanIndexes) : null;
                                var ylwMsr = (ylw != null) ? m_job.FindAvgMeasuredColorForStandard(ylw, scanIndexes) : null;
                                if (pAvg != null && cyan != null && ylw != null && cyanMsr != null && ylwMsr != null)
                                    trapMeas = Zalterix.Object.ColorLib.CalcTrapPercent(pAvg.GetRef31(), cyanMsr.GetRef31(), ylwMsr.GetRef31(), msrOp.GetRef31(), m_job.DensityFilter);
                            }
                            else if (op.GetColorType() == Zalterix.Object.ColorCMYKPlusN.ColorType.CM)
                            {
                                var cyan = findColorByType(solidStds, Zalterix.Object.ColorCMYKPlusN.ColorType.C);
                                var mgnta = findColorByType(solidStds, Zalterix.Object.ColorCMYKPlusN.ColorType.M);
                                var cyanMsr = (cyan != null) ? m_job.FindAvgMeasuredColorForStandard(cyan, scanIndexes) : null;
                                var mgntaMsr = (mgnta != null) ? m_job.FindAvgMeasuredColorForStandard(mgnta, scanIndexes) : null;
                                if (pAvg != null && cyan != null && mgnta != null && cyanMsr != null && mgntaMsr != null)
                                    trapMeas = Zalterix.Object.ColorLib.CalcTrapPercent(pAvg.GetRef31(), cyanMsr.GetRef31(), mgntaMsr.GetRef31(), msrOp.GetRef31(), m_job.DensityFilter);
                            }
                            // The measured trap is rounded to whole percent before comparing.
                            // Overprint types other than MY, CY and CM keep trapMeas at 0 for this
                            // comparison.
                            trapMeas = Math.Round(trapMeas, 0);
                            opSummary.TrapResult = (trapMeas < trapTolMin || trapMeas > trapTolMax) ? RESULT_FAIL : RESULT_PASS;
                        }
                    }
                    l_summary.Add(opSummary);
                }
            }
            
            //gray trac
            if (m_reportTemplate.SummaryItems.Contains(Zalterix.Object.ReportTemplate.SummaryType.NEUTRAL_SPEC))
            {
                // The gray balance tolerance is looked up once. If it is null, every neutral
                // standard is skipped and this section adds no rows.
                var tol = m_job.FindToleranceForGrayBalance();
                var dEFormula = m_job.GetG7DeltaEFormula();
                var dEFactors = m_job.GetG7DeltaEFormulaLCHFactors();
                foreach (var gb in gb7Stds)
                {
                    if (tol == null) continue;
                    var gray7Summary = new SummaryData();
                    gray7Summary.Init();
                    gray7Summary.Type = Zalterix.Object.ReportTemplate.SummaryType.NEUTRAL_SPEC;
                    gray7Summary.Color = gb.GetColor();
                    // The row label comes from makeGrayBalanceName, not directly from the
                    // standard's Name.
                    gray7Summary.Name = makeGrayBalanceName(gb);
                    if (bReadyForSummary)
                    {
                        var msrGB = m_job.FindAvgMeasuredColorForStandard(gb,scanIndexes);
                        if (msrGB != null)
                        {
                            var msrLAB = msrGB.GetLab();
                            if (msrLAB[0] > 0)
                            {
                                var gbLAB = gb.GetLab();
                                // Both Lab triples are rounded to two decimals, index by index,
                                // before the G7 Delta E formula is applied.
                                for (int i = 0; i < 3; i++)
                                {
                                    msrLAB[i] = Math.Round(msrLAB[i], 2);
                                    gbLAB[i] = Math.Round(gbLAB[i], 2);
                                }
                                double de = Math.Round(tol.ColorObject.GetDeltaE(), 2);
                                // Neutrals use the G7 Delta E formula and factors, not the process
                                // ones. A dE equal to the tolerance passes.
                                double dE = Zalterix.Object.ColorLib.DeltaE(gbLAB, msrLAB, dEFormula, dEFactors);
                                dE = Math.Round(dE, 2);
                                gray7Summary.DeltaEResult = (dE > de ? RESULT_FAIL : RESULT_PASS);
                            }
                        }
                    }
                    l_summary.Add(gray7Summary);
                }
            }
            //G7
            if (m_reportTemplate.SummaryItems.Contains(Zalterix.Object.ReportTemplate.SummaryType.CMY_G7))
            {
                // The CMY rows need gray balance patches in the color bar and a G7 CMY tolerance.
                // Without either, no CMY rows are added, but the K check below still runs.
                if (m_job.ColorBar.HasPatchType(Zalterix.Object.PatchType.PATCH_TYPE_GRAYBAL))
                {
                    Zalterix.Object.Tolerance tol = m_job.FindToleranceForG7CMY();
                    if (tol != null)
                    {
                        // The array order matters: index 0 to 3 selects the matching case in the
                        // switch below, pairing each name with avgDCh, maxDCh, avgDL or maxDL.
                        string[] paramNames = { Strings.StringConstants.AvgWeightedDCH, Strings.StringConstants.MaxWeightedDCH, 
                                                Strings.StringConstants.CMYAvgWeightedDL, Strings.StringConstants.CMYMaxWeightedDL };
                        double avgDCh = 0;
                        double maxDCh = 0;
                        double avgDL = 0;
                        double maxDL = 0;

                        if (bReadyForSummary)
                        {
                            if (!bAvg4Reports)
                                calcG7CMYDeltasFromScan(m_job, LastScanIndex, out avgDCh, out maxDCh, out avgDL, out maxDL);
                            else
                            {
                                // Production reports compute the deltas for each production scan
                                // separately and then take the mean of each figure. Example:
                                // per-scan maxDCh values of 1.2 and 2.0 give a reported maxDCh of
                                // 1.6.
                                int[] prodScanIndexes = m_job.GetProductionScanIndexes();
                                // Calculate the average deltas from all production scans.
                                double sumAvgDCh = 0, sumMaxDCh = 0, sumAvgDL = 0, sumMaxDL = 0;
                                int cnt = 0;
                                foreach (int scanIdx in prodScanIndexes)
                                {
                                    calcG7CMYDeltasFromScan(m_job, scanIdx, out double aDCh, out double mDCh, out double aDL, out double mDL);
                                    sumAvgDCh += aDCh;
                                    sumMaxDCh += mDCh;
                                    sumAvgDL += aDL;
                                    sumMaxDL += mDL;
                                    cnt++;
                                }
                                if (cnt > 0)
                                {
                                    avgDCh = sumAvgDCh / cnt;
                                    maxDCh = sumMaxDCh / cnt;
                                    avgDL = sumAvgDL / cnt;
                                    maxDL = sumMaxDL / cnt;
                                }
                            }
                            // Rounding happens after averaging, so the comparisons below use
                            // two-decimal values.
                            avgDCh = Math.Round(avgDCh, 2);
                            maxDCh = Math.Round(maxDCh, 2);
                            avgDL = Math.Round(avgDL, 2);
                            maxDL = Math.Round(maxDL, 2);
                        }
                        for (int i = 0; i < paramNames.Length; i++)
                        {
                            SummaryData tolSummary = new SummaryData();
                            tolSummary.Init();
                            tolSummary.Type = Zalterix.Object.ReportTemplate.SummaryType.CMY_G7;
                            tolSummary.Color = System.Drawing.Color.Gray;
                            tolSummary.Name = paramNames[i];
                            if (bReadyForSummary)
                            {
                                // Each figure fails only when it is strictly greater than the
                                // first entry of its tolerance's DeltaValues. A missing tolerance
                                // entry leaves G7Result unchanged.
                                switch (i)
                                {
                                    case 0:
                                        var cmyAvgWeightedDCHTolerance = tol.ColorObject.GetColorDifferenceValueByType(Zalterix.Object.ColorDifferenceValueType.AvgDeltaCH);
                                        if (cmyAvgWeightedDCHTolerance != null)
                                            tolSummary.G7Result = (avgDCh > cmyAvgWeightedDCHTolerance.DeltaValues[0] ? RESULT_FAIL : RESULT_PASS);
                                        break;
                                    case 1:
                                        var cmyMaxWeightedDCHTolerance = tol.ColorObject.GetColorDifferenceValueByType(Zalterix.Object.ColorDifferenceValueType.MaxDeltaCH);
                                        if (cmyMaxWeightedDCHTolerance != null)
                                            tolSummary.G7Result = (maxDCh > cmyMaxWeightedDCHTolerance.DeltaValues[0] ? RESULT_FAIL : RESULT_PASS);
                                        break;
                                    case 2:
                                        var cmyAvgWeightedDLTolerance = tol.ColorObject.GetColorDifferenceValueByType(Zalterix.Object.ColorDifferenceValueType.AvgDeltaL);
                                        if (cmyAvgWeightedDLTolerance != null)
                                            tolSummary.G7Result = (avgDL > cmyAvgWeightedDLTolerance.DeltaValues[0] ? RESULT_FAIL : RESULT_PASS);
                                        break;
                                    case 3:
                                        var cmyMaxWeightedDLTolerance = tol.ColorObject.GetColorDifferenceValueByType(Zalterix.Object.ColorDifferenceValueType.MaxDeltaL);
                                        if (cmyMaxWeightedDLTolerance != null)
                                            tolSummary.G7Result = (maxDL > cmyMaxWeightedDLTolerance.DeltaValues[0] ? RESULT_FAIL : RESULT_PASS);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            l_summary.Add(tolSummary);
                        }
                    }
                }
                // The K check runs whenever the bar has at least one K patch at 25, 50 or 75
                // percent, whether or not the CMY part ran.
                int[] idx25 = m_job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.K, 25);
                int[] idx50 = m_job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.K, 50);
                int[] idx75 = m_job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.K, 75);
                if (idx25.Count() + idx50.Count() + idx75.Count() > 0)
                {
                    // The K rows also use SummaryType CMY_G7, so they are grouped with the CMY
                    // rows.
                    Zalterix.Object.Tolerance tol = m_job.FindToleranceForG7K();
                    if (tol != null)
                    {
                        string[] paramNames = { Strings.StringConstants.KAvgWeightedDL, Strings.StringConstants.KMaxWeightedDL };
                        double avgDL = 0;
                        double maxDL = 0;
                        double avg = 0;
                        double max = 0;
                        double tot = 0;
                        double sumAvgDL = 0;
                        double sumMaxDL = 0;
                        int cnt = 0;

                        if (bReadyForSummary)
                        {
                            if (!bAvg4Reports)
                                calcG7KDeltasFromScan(m_job, LastScanIndex, out avgDL, out maxDL);
                            else
                            {
                                int[] prodScanIndexes = m_job.GetProductionScanIndexes();
                                // Calculate the average deltas from all production scans.
                                sumAvgDL = 0;
                                sumMaxDL = 0;
                                cnt = 0;
                                // The per-scan K averages and maxima are summed here. Division
                                // happens only after the sums are rounded below.
                                foreach (int scanIdx in prodScanIndexes)
                                {
                                    calcG7KDeltasFromScan(m_job, scanIdx, out double aDL, out double mDL);
                                    sumAvgDL += aDL;
                                    sumMaxDL += mDL;
                                    cnt++;
                                }
                            }
                            if (bAvg4Reports == true)
                            {
                                // In the production path, the sums are rounded to two decimals
                                // before dividing by the scan count, and the quotient is not
                                // rounded again. Example: per-scan averages 0.8 and 1.15 sum to
                                // 1.95, giving avgDL 0.975.
                                sumAvgDL = Math.Round(sumAvgDL, 2);
                                sumMaxDL = Math.Round(sumMaxDL, 2);
                                if (cnt > 0)
                                {
                                    avg = sumAvgDL / cnt;
                                    max = sumMaxDL / cnt;
                                }
                                avgDL = avg;
                                maxDL = max;
                            }
                            else
                            {
                                // The single-scan values are rounded to two decimals before
                                // comparing.
                                avgDL = Math.Round(avgDL, 2);
                                maxDL = Math.Round(maxDL, 2);
                                if (cnt > 1)
                                {
                                    avgDL = avgDL / cnt;
                                    maxDL = maxDL / cnt;
                                }
                            }
                        }
                        for (int i = 0; i < paramNames.Length; i++)
                        {
                            SummaryData tolSummary = new SummaryData();
                            tolSummary.Init();
                            tolSummary.Type = Zalterix.Object.ReportTemplate.SummaryType.CMY_G7;
                            tolSummary.Color = System.Drawing.Color.Gray;
                            tolSummary.Name = paramNames[i];
                            // This gate checks bReadyForSummary, like the CMY block.
                            if (bReadyForSummary)
                            {
                                switch (i)
                                {
                                    case 0:
                                        var kAvgWeightedDLTolerance = tol.ColorObject.GetColorDifferenceValueByType(Zalterix.Object.ColorDifferenceValueType.AvgDeltaL);
                                        if (kAvgWeightedDLTolerance != null)
                                            tolSummary.G7Result = (avgDL > Math.Round(kAvgWeightedDLTolerance.DeltaValues[0], 2) ? RESULT_FAIL : RESULT_PASS);
                                        break;
                                    case 1:
                                        var kMaxWeightedDLTolerance = tol.ColorObject.GetColorDifferenceValueByType(Zalterix.Object.ColorDifferenceValueType.MaxDeltaL);
                                        if (kMaxWeightedDLTolerance != null)
                                            tolSummary.G7Result = (maxDL > Math.Round(kMaxWeightedDLTolerance.DeltaValues[0], 2) ? RESULT_FAIL : RESULT_PASS);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            l_summary.Add(tolSummary);
                        }
                    }
                }

            }
            //substrate
            if (m_reportTemplate.SummaryItems.Contains(Zalterix.Object.ReportTemplate.SummaryType.WHITE_MEDIA_SPEC))
            {
                // The substrate row needs both a substrate standard and a substrate tolerance.
                // Missing either means no row at all.
                if (substrateStd != null)
                {
                    var tol = m_job.FindToleranceForSubstrate();
                    if (tol != null)
                    {
                        var substrateSummary = new SummaryData();
                        substrateSummary.Init();
                        substrateSummary.Type = Zalterix.Object.ReportTemplate.SummaryType.WHITE_MEDIA_SPEC;
                        substrateSummary.Color = substrateStd.GetColor();
                        substrateSummary.Name = substrateStd.Name;
                        if (bReadyForSummary)
                        {
                            var msrSub = m_job.FindAvgMeasuredColorForStandard(substrateStd,scanIndexes);
                            if (msrSub != null)
                            {
                                var msrLAB = msrSub.GetLab();
                                if (msrLAB[0] > 0)
                                {
                                    var subLAB = substrateStd.GetLab();
                                    for (int i = 0; i < 3; i++)
                                    {
                                        msrLAB[i] = Math.Round(msrLAB[i], 2);
                                        subLAB[i] = Math.Round(subLAB[i], 2);
                                    }
                                    // A tolerance with a DeltaLab entry is checked per component,
                                    // and any single axis over its limit fails the row. Example:
                                    // measured L* 95.1 against standard 96.0 gives ΔL 0.9, which
                                    // passes a limit of 1.0.
                                    if (tol.ColorObject.HasColorDifferenceValueType(Zalterix.Object.ColorDifferenceValueType.DeltaLab))
                                    {
                                        double deltaL = Math.Abs(msrLAB[0] - subLAB[0]);
                                        double deltaA = Math.Abs(msrLAB[1] - subLAB[1]);
                                        double deltaB = Math.Abs(msrLAB[2] - subLAB[2]);
                                        var deltaLab = tol.ColorObject.GetDeltaLab();
                                        double deltaLabL = Math.Round(deltaLab[0], 2);
                                        double deltaLabA = Math.Round(deltaLab[1], 2);
                                        double deltaLabB = Math.Round(deltaLab[2], 2);
                                        substrateSummary.DeltaEResult = ((deltaL > deltaLabL || deltaA > deltaLabA || deltaB > deltaLabB) ? RESULT_FAIL : RESULT_PASS);
                                    }
                                    else
                                    {
                                        // Without a DeltaLab entry, the substrate is judged with
                                        // the process Delta E formula against the rounded Delta E
                                        // tolerance.
                                        var substrateDeltaEFormula = m_job.GetProcessDeltaEFormula();
                                        var substrateDeltaEFactors = m_job.GetProcessDeltaEFormulaLCHFactors();
                                        double substrateDeltaE = Zalterix.Object.ColorLib.DeltaE(subLAB, msrLAB, substrateDeltaEFormula, substrateDeltaEFactors);
                                        substrateDeltaE = Math.Round(substrateDeltaE, 2);
                                        substrateSummary.DeltaEResult = ( substrateDeltaE > Math.Round(tol.ColorObject.GetDeltaE(), 2) ? RESULT_FAIL : RESULT_PASS);
                                    }
                                }
                            }
                        }
                        l_summary.Add(substrateSummary);
                    }
                }
            }
            // The weighted score row is always added when requested. Its result is set only when
            // score cards exist and the job has at least one scan, and this check does not use
            // bReadyForSummary.
            if (m_reportTemplate.SummaryItems.Contains(Zalterix.Object.ReportTemplate.SummaryType.AVG_WEIGHTED_SCORE))
            {
                var avgWeightScoreSummary = new SummaryData();
                avgWeightScoreSummary.Init();
                avgWeightScoreSummary.Type = Zalterix.Object.ReportTemplate.SummaryType.AVG_WEIGHTED_SCORE;
                avgWeightScoreSummary.Name = Strings.StringConstants.AvgWeightedScore;
                var scoreCards = ChromaDatabase.GlobalChromaDatabase.GetScoreCards();
                if (scoreCards != null && m_job.Scans.Length != 0)
                {
                    // The score cards are fetched again for the calculation. The score is rounded
                    // to one decimal and then cast to int, which drops the decimal. Example: 84.96
                    // rounds to 85.0 and gives 85, while 84.94 rounds to 84.9 and gives 84.
                    var calcedAvgWeightedScore = (int)Math.Round(calcAvgWeightedScore(ChromaDatabase.GlobalChromaDatabase.GetScoreCards(), m_job), 1);
                    // Reaching the minimum passing score (rounded to one decimal) counts as a
                    // pass.
                    avgWeightScoreSummary.ScoreCardResult = (calcedAvgWeightedScore >= Math.Round(m_job.MinPassingScore, 1) ? RESULT_PASS : RESULT_FAIL);
                }
                l_summary.Add(avgWeightScoreSummary);
            }
            if (m_reportTemplate.SummaryItems.Contains(Zalterix.Object.ReportTemplate.SummaryType.AVG_TOTAL_SCORE))
            {
                var avgTotalDeltaEScoreSummary = new SummaryData();
                avgTotalDeltaEScoreSummary.Init();
                avgTotalDeltaEScoreSummary.Type = Zalterix.Object.ReportTemplate.SummaryType.AVG_TOTAL_SCORE;
                avgTotalDeltaEScoreSummary.Name = Strings.StringConstants.AvgTotalScore;
                // The out argument writes the row's Color field directly, so this row's color
                // comes from the calculation instead of a standard.
                avgTotalDeltaEScoreSummary.ColorDriveResult = calcAvgColorDriveTotalScore(m_job, scanIndexes, out avgTotalDeltaEScoreSummary.Color);
                l_summary.Add(avgTotalDeltaEScoreSummary);
            }
            // The rows are copied into a fresh array sized to the list, keeping the section order
            // used above.
            m_summary = new SummaryData[l_summary.Count];
            l_summary.CopyTo(m_summary, 0);
        }
        /// <summary>
        /// For every gray balance patch with a matching standard, averages the patch's measured Lab
        /// over the given scans. It then weights the chroma-hue and lightness differences from the
        /// standard by dot percent. All four outputs start at 0 and stay 0 when no patch qualifies.
        /// </summary>
        private void calcG7CMYDeltasFromAvgProdScans(Zalterix.Object.Job job, int[] scanIndexes, out double avgDCh, out double maxDCh, out double avgDL, out double maxDL)
        {
            avgDCh = 0;
            maxDCh = 0;
            avgDL = 0;
            maxDL = 0;
            int count = 0;

            foreach (var patch in job.ColorBar.Patches)
            {
                if (patch.PatchType != Zalterix.Object.PatchType.PATCH_TYPE_GRAYBAL)
                    continue;

                // The standard is found by the patch's color type, so patches that share a type
                // are compared against the same standard.
                var standard = job.FindStandardByColorType(patch.ColorObject.GetColorType());
                // A patch without a matching standard is skipped before its standard is read.
                if (standard == null)
                    continue;
                var labStd = standard.GetLab();
                double sumL = 0;
                double sumA = 0;
                double sumB = 0;
                double avgL = 0;
                double avgA = 0;
                double avgB = 0;
                int cnt = 0;
                bool hadError = false;

                // Each scan's average for this patch type is rounded to two decimals and added to
                // the Lab sums. The standard's Lab is rounded the same way.
                foreach (var scan in scanIndexes)
                {
                    var avgScan = job.FindAvgMeasuredColorByType(scan, patch.ColorObject.GetColorType());
                    if ((standard != null) && (avgScan != null))
                    {
                        var labScan = avgScan.GetLab();
                        labScan[0] = Math.Round(labScan[0], 2);
                        labScan[1] = Math.Round(labScan[1], 2);
                        labScan[2] = Math.Round(labScan[2], 2);
                        labStd[0] = Math.Round(labStd[0], 2);
                        labStd[1] = Math.Round(labStd[1], 2);
                        labStd[2] = Math.Round(labStd[2], 2);
                        sumL += labScan[0];
                        sumA += labScan[1];
                        sumB += labScan[2];
                        ++cnt;
                    }
                    else
                        hadError = true;
                }
                if (cnt > 0)
                {
                    avgL = sumL / cnt;
                    avgA = sumA / cnt;
                    avgB = sumB / cnt;
                }

                // A patch contributes only if every scan in scanIndexes had a measurement for it.
                // One missing scan excludes the patch from all four outputs.
                if (!hadError)
                {
                    // The chroma-hue difference is the distance in the a*b* plane. Example: Δa 1.2
                    // and Δb 0.5 give sqrt(1.44 + 0.25) = 1.3.
                    double dch = Math.Sqrt((avgA - labStd[1]) * (avgA - labStd[1]) + (avgB - labStd[2]) * (avgB - labStd[2]));
                    double dotpercent = patch.ColorObject.GetDotPercent();
                    // The weight is 1 up to 50 percent dot and falls linearly to 0.25 at 100
                    // percent. Example: a 75 percent patch gives 1 − (25/50 × 0.75) = 0.625.
                    double mult = (1.0 - Math.Max(0, (dotpercent - 50) / 50 * 0.75));
                    double dMultiCH = dch * mult;
                    // The square root of a square is the absolute lightness difference |ΔL|,
                    // weighted the same way as the chroma-hue difference.
                    double dl = Math.Sqrt((avgL - labStd[0]) * (avgL - labStd[0]));
                    double dMultiL = dl * mult;
                    avgDL += dMultiL;
                    // The maxima track the largest weighted value over the patches. The sums are
                    // turned into averages only after the loop.
                    maxDL = Math.Max(maxDL, dMultiL);
                    avgDCh += dMultiCH;
                    maxDCh = Math.Max(maxDCh, dMultiCH);
                    ++count;
                }

            }
            // The sums are divided only when more than one patch counted. With one patch the sum
            // already equals the average, and with none both stay 0.
            if (count > 1)
            {
                avgDL /= count;
                avgDCh /= count;
            }
        }
    }
}
