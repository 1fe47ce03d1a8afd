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
    /// Tolerances page of a spec job: one row per tolerance value of the job (standard, what is
    /// rated, and the allowed difference; an L*a*b* limit a row for each of ΔL, Δa and Δb),
    /// editable in place. A standard of the job without a tolerance (a new template, or one whose
    /// standard the inks page changed, which drops them) gets one built from the standard's own
    /// limits where it carries them (a standard file's tolerance rows give them) and else from
    /// Admin's tolerances. It works on copies, so the job is changed only by SaveToJob. The values
    /// of a stored process colour profile are shown locked until EnableProfileEdit unlocks them.
    /// </summary>
    public class SpecJobTolerancesPanel : UserControl
    {
        private const int COLUMN_STANDARD = 0;
        private const int COLUMN_METRIC = 1;
        private const int COLUMN_VALUE = 2;
        /// <summary>Admin's Tolerances dialog's labels, which name the G7 rows.</summary>
        private static readonly System.ComponentModel.ComponentResourceManager s_adminTolerancesLabels = new System.ComponentModel.ComponentResourceManager(typeof(AdminTolerancesDlg));

        private readonly DataGridView gridView;
        private Tolerance[] m_tolerances = new Tolerance[0];
        private ColorObject[] m_standards = new ColorObject[0];
        private GlobalTolerance m_globalTolerance;
        private bool m_canEdit = true;
        private bool m_isProfile;
        private bool m_profileEditEnabled;

        public SpecJobTolerancesPanel()
        {
            gridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = Color.FromArgb(250, 250, 250),
                BorderStyle = BorderStyle.None
            };
            gridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "", ReadOnly = true });
            gridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "", ReadOnly = true });
            gridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Max", DefaultCellStyle = { Format = "F2", Alignment = DataGridViewContentAlignment.MiddleRight } });
            gridView.CellValidating += gridView_CellValidating;
            gridView.CellEndEdit += gridView_CellEndEdit;
            Controls.Add(gridView);
        }

        /// <summary>
        /// Editing follows the user's right to edit spec jobs; Admin's tolerances are read here.
        /// </summary>
        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            m_canEdit = UserUtils.CanEditSpecBranch(dbase.User);
            m_globalTolerance = dbase.GetTolerance(false, false);
            updateReadOnly();
        }

        public void LoadFromJob(Job job)
        {
            m_isProfile = false;
            m_standards = job?.Standards ?? new ColorObject[0];
            load(job == null ? null : withStandardTolerances(job));
        }

        public void LoadFromProfile(ProcessColorProfile profile)
        {
            m_isProfile = true;
            m_profileEditEnabled = false;
            m_standards = new ColorObject[0];
            load(profile?.Tolerances);
        }

        public void EnableProfileEdit(bool enable)
        {
            m_profileEditEnabled = enable;
            updateReadOnly();
        }

        /// <summary>
        /// Puts the tolerances as edited into the job.
        /// </summary>
        public void SaveToJob(ref Job job)
        {
            if (job == null) return;
            gridView.EndEdit();
            job.Tolerances = m_tolerances.Select(t => new Tolerance(t)).ToArray();
        }

        /// <summary>
        /// The job's tolerances, then one for each standard that has none: its Delta E with the
        /// job's formula for the standard (spot, G7 for gray balance, else process), and beside it
        /// the density of a solid, the trap of an overprint, or a solid's TVI at each tint of it
        /// on the colour bar. A substrate takes Admin's Delta E or its L*, a*, b* limits. A G7
        /// template (G7 ΔL/ΔCh) without them takes Admin's G7 CMY and K limits, as ObjectConverter
        /// builds them from a job's G7_CMY and G7_K tolerances.
        /// </summary>
        private Tolerance[] withStandardTolerances(Job job)
        {
            var tolerances = new List<Tolerance>(job.Tolerances ?? new Tolerance[0]);
            GlobalTolerance admin = m_globalTolerance;
            if (admin == null || job.Standards == null)
                return tolerances.ToArray();
            foreach (ColorObject std in job.Standards.Where(s => s != null))
            {
                ColorCMYKPlusN.ColorType type = std.GetColorType();
                if ((!std.IsSubstrate && type == ColorCMYKPlusN.ColorType.Undefined) || tolerances.Any(t => t.StandardName == std.Name && t.StandardColorType == type))
                    continue;
                Func<ColorDifferenceValueType, double, double> limit = (kind, adminValue) => std.GetDeltaValue(kind) > 0 ? std.GetDeltaValue(kind) : adminValue;
                DeltaEFormulaType formula = std.IsSpot() ? job.SpotDeltaEFormula : std.IsGrayBalance ? job.G7DeltaEFormula : job.ProcessDeltaEFormula;
                double[] factors = std.IsSpot() ? job.GetSpotDeltaEFormulaLCHFactors(formula) : std.IsGrayBalance ? job.GetG7DeltaEFormulaLCHFactors(formula) : job.GetProcessDeltaEFormulaLCHFactors(formula);
                double dE = limit(ColorDifferenceValueType.DeltaE, std.IsSubstrate ? admin.SubstrateDeltaE : admin.DeltaEForColorType(type));
                if (std.IsSubstrate && !admin.SubstrateUseDeltaE)
                    tolerances.Add(new Tolerance(type, std.Name, admin.SubstrateDeltaL, admin.SubstrateDeltaA, admin.SubstrateDeltaB));
                else if (std.IsOverprint)
                    tolerances.Add(new Tolerance(type, std.Name, dE, formula, ColorDifferenceValueType.DeltaTrap, limit(ColorDifferenceValueType.DeltaTrap, admin.DeltaTrapForColorType(type)), factors));
                else if (std.IsSolid)
                    tolerances.Add(new Tolerance(type, std.Name, dE, formula, limit(ColorDifferenceValueType.DeltaDensity, admin.DeltaDensityForColorType(type)), factors));
                else
                    tolerances.Add(new Tolerance(type, std.Name, dE, formula, factors));
                if (std.IsSolid && job.ColorBar != null)
                {
                    foreach (double dot in job.ColorBar.FindUniqueTintsForSolid(std).Select(t => t.GetDotPercent()).Distinct())
                        tolerances.Add(new Tolerance(type, std.Name, dot, std.GetDeltaTVI(dot) > 0 ? std.GetDeltaTVI(dot) : admin.DeltaTVIForDotPercent((int)dot)));
                }
            }
            Func<double[], ColorDifferenceValueType[], Tolerance> g7 = (limits, kinds) => new Tolerance { ColorObject = { ColorDifferenceValues = kinds.Select((k, i) => new ColorDifferenceValue(ColorCMYKPlusN.ColorType.Undefined, "", k, limits[i])).ToArray() } };
            if (job.AllowG7DLCh && job.FindToleranceForG7CMY() == null)
                tolerances.Add(g7(new[] { admin.G7_CMYAvgDCH, admin.G7_CMYMaxDCH, admin.G7_CMYAvgDL, admin.G7_CMYMaxDL }, new[] { ColorDifferenceValueType.AvgDeltaCH, ColorDifferenceValueType.MaxDeltaCH, ColorDifferenceValueType.AvgDeltaL, ColorDifferenceValueType.MaxDeltaL }));
            if (job.AllowG7DLCh && job.FindToleranceForG7K() == null)
                tolerances.Add(g7(new[] { admin.G7_KAvgDL, admin.G7_KMaxDL }, new[] { ColorDifferenceValueType.AvgDeltaL, ColorDifferenceValueType.MaxDeltaL }));
            return tolerances.ToArray();
        }

        private void load(Tolerance[] tolerances)
        {
            m_tolerances = tolerances == null ? new Tolerance[0] : tolerances.Where(t => t != null).Select(t => new Tolerance(t)).ToArray();
            gridView.Rows.Clear();
            foreach (Tolerance tol in m_tolerances)
            {
                if (tol.ColorObject?.ColorDifferenceValues == null) continue;
                foreach (ColorDifferenceValue value in tol.ColorObject.ColorDifferenceValues)
                {
                    // Every difference has three slots: ΔE, ΔD, trap, spread and TVI use the first,
                    // an L*a*b* limit (the paper's, where Admin's is ΔLab) all three, a row each.
                    if (value?.DeltaValues == null) continue;
                    int slots = value.ColorDifferenceValueType == ColorDifferenceValueType.DeltaLab ? 3 : 1;
                    for (int i = 0; i < slots; i++)
                    {
                        int row = gridView.Rows.Add(standardName(tol, value), slots == 1 ? metricName(tol, value) : "∆" + "Lab"[i], value.DeltaValues[i]);
                        gridView.Rows[row].Tag = new KeyValuePair<ColorDifferenceValue, int>(value, i);
                    }
                }
            }
            updateReadOnly();
        }

        /// <summary>
        /// The tolerance's standard; a standard filled in at run time has no name yet, so its rows
        /// are named as the inks page shows it: its colour (the paper: Substrate) and the menu's
        /// "filled in at run time". G7's limits are headed as Admin's Tolerances dialog heads them.
        /// </summary>
        private string standardName(Tolerance tol, ColorDifferenceValue value)
        {
            if (value.ColorDifferenceValueType >= ColorDifferenceValueType.AvgDeltaL && value.ColorDifferenceValueType <= ColorDifferenceValueType.MaxDeltaCH)
                return s_adminTolerancesLabels.GetString("label33.Text");
            ColorCMYKPlusN.ColorType type = tol.StandardColorType;
            bool paper = type == ColorCMYKPlusN.ColorType.Undefined &&
                (value.ColorDifferenceValueType == ColorDifferenceValueType.DeltaE || value.ColorDifferenceValueType == ColorDifferenceValueType.DeltaLab);
            if (!string.IsNullOrEmpty(tol.StandardName) ||
                !m_standards.Any(s => s != null && string.IsNullOrEmpty(s.Name) && (paper ? s.IsSubstrate : !s.IsSubstrate && s.GetColorType() == type)))
                return tol.StandardName;
            return string.Format("{0} {1}", paper ? Strings.MasterLocalizationList.SpecJobInksSubstrate : type.ToString(), Strings.MasterLocalizationList.FilledInAtRunTime);
        }

        /// <summary>
        /// The limit; G7's are named with Admin's Tolerances dialog's labels: Avg or Max, then CMY ∆Ch,
        /// CMY ∆L (the CMY tolerance holds ∆Ch, as Job.FindToleranceForG7CMY tells it) or K ∆L
        /// (its label30, label26, label27, label10 and label12).
        /// </summary>
        private static string metricName(Tolerance tol, ColorDifferenceValue value)
        {
            switch (value.ColorDifferenceValueType)
            {
                case ColorDifferenceValueType.DeltaE: return "∆E " + value.DeltaEFormulaType;
                case ColorDifferenceValueType.DeltaDensity: return "∆D";
                case ColorDifferenceValueType.DeltaTrap: return "Trap";
                case ColorDifferenceValueType.DeltaTVI: return "∆TVI " + value.TVIToneRange.Start + "%";
                case ColorDifferenceValueType.MidToneSpread: return "MTS";
                case ColorDifferenceValueType.AvgDeltaL:
                case ColorDifferenceValueType.MaxDeltaL:
                case ColorDifferenceValueType.AvgDeltaCH:
                case ColorDifferenceValueType.MaxDeltaCH:
                    bool avg = value.ColorDifferenceValueType == ColorDifferenceValueType.AvgDeltaL || value.ColorDifferenceValueType == ColorDifferenceValueType.AvgDeltaCH;
                    string limit = value.ColorDifferenceValueType >= ColorDifferenceValueType.AvgDeltaCH ? "label27" : tol.ColorObject.HasColorDifferenceValueType(ColorDifferenceValueType.AvgDeltaCH) ? "label10" : "label12";
                    return s_adminTolerancesLabels.GetString(avg ? "label30.Text" : "label26.Text") + " " + s_adminTolerancesLabels.GetString(limit + ".Text");
                default: return value.ColorDifferenceValueType.ToString();
            }
        }

        private void updateReadOnly()
        {
            bool editable = m_canEdit && (!m_isProfile || m_profileEditEnabled);
            gridView.Columns[COLUMN_VALUE].ReadOnly = !editable;
            gridView.Columns[COLUMN_VALUE].DefaultCellStyle.ForeColor = editable ? ForeColor : Color.Gray;
        }

        /// <summary>
        /// A tolerance must be a number of zero or more.
        /// </summary>
        private void gridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != COLUMN_VALUE || !gridView.IsCurrentCellInEditMode) return;
            double v;
            if (!double.TryParse(Convert.ToString(e.FormattedValue), out v) || v < 0)
                e.Cancel = true;
        }

        private void gridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != COLUMN_VALUE) return;
            double v;
            if (gridView.Rows[e.RowIndex].Tag is KeyValuePair<ColorDifferenceValue, int> slot && double.TryParse(Convert.ToString(gridView[e.ColumnIndex, e.RowIndex].Value), out v))
                slot.Key.DeltaValues[slot.Value] = Math.Round(v, 2);
        }
    }
}
