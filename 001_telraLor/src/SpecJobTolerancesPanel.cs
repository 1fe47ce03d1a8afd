using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Tolerances page of a spec job: one row per tolerance value of the job (standard, what is
    /// rated, and the allowed difference), editable in place. It works on copies, so the job is
    /// changed only by SaveToJob. The values of a stored process colour profile are shown locked
    /// until EnableProfileEdit unlocks them.
    /// </summary>
    public class SpecJobTolerancesPanel : UserControl
    {
        private const int COLUMN_STANDARD = 0;
        private const int COLUMN_METRIC = 1;
        private const int COLUMN_VALUE = 2;

        private static readonly ColorDifferenceValueType[] s_singleValued = { ColorDifferenceValueType.DeltaE, ColorDifferenceValueType.DeltaDensity,
            ColorDifferenceValueType.DeltaTrap, ColorDifferenceValueType.MidToneSpread, ColorDifferenceValueType.DeltaTVI };

        private readonly DataGridView gridView;
        private Tolerance[] m_tolerances = new Tolerance[0];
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
        /// Editing follows the user's right to edit spec jobs.
        /// </summary>
        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            m_canEdit = UserUtils.CanEditSpecBranch(dbase.User);
            updateReadOnly();
        }

        /// <summary>
        /// Shows the job's tolerances, and for each of its standards that has none (a new job, or
        /// a standard just chosen, whose tolerances the inks page clears) the one Admin's global
        /// tolerances give its colour type. Press keeps only the solids and overprints that have a
        /// tolerance (ObjectConverter.NewJobToOldTolerances).
        /// </summary>
        public void LoadFromJob(Job job)
        {
            m_isProfile = false;
            load(job == null ? null : withGlobalTolerances(job));
        }

        private static Tolerance[] withGlobalTolerances(Job job)
        {
            List<Tolerance> tolerances = (job.Tolerances ?? new Tolerance[0]).Where(t => t != null).ToList();
            GlobalTolerance global = ChromaDatabase.GlobalChromaDatabase.GetTolerance();
            if (global == null)
                return tolerances.ToArray();
            foreach (ColorObject std in job.GetStandards().Where(s => s != null))
            {
                ColorCMYKPlusN.ColorType ctype = std.GetColorType();
                bool tint = std.IsTint && !std.IsSubstrate;
                double dot = std.GetDotPercent();
                // A tint's tolerance is named after its solid, as FindToleranceForTint reads it.
                string name = tint ? job.FindStandardByColorTypeAndDotPercent(ctype, 100)?.Name : std.Name;
                if (name == null || tolerances.Any(t => t.StandardName == name && t.StandardColorType == ctype &&
                        t.ColorObject.HasColorDifferenceValueType(ColorDifferenceValueType.DeltaTVI) == tint && (!tint || t.GetDotPercent() == dot)))
                    continue;
                Zalterix.ColorLibrary.DeltaEFormulaType formula = std.IsSpot() ? job.GetSpotDeltaEFormula() : job.GetProcessDeltaEFormula();
                double[] factors = std.IsSpot() ? job.GetSpotDeltaEFormulaLCHFactors() : job.GetProcessDeltaEFormulaLCHFactors();
                if (std.IsSubstrate)
                    tolerances.Add(global.SubstrateUseDeltaE ? new Tolerance(ctype, name, global.SubstrateDeltaE, formula, factors)
                        : new Tolerance(ctype, name, global.SubstrateDeltaL, global.SubstrateDeltaA, global.SubstrateDeltaB));
                else if (tint)
                    tolerances.Add(new Tolerance(ctype, name, dot, global.DeltaTVIForDotPercent((int)dot)));
                else if (std.IsOverprint)
                    tolerances.Add(new Tolerance(ctype, name, global.DeltaEForColorType(ctype), formula, ColorDifferenceValueType.DeltaTrap, global.DeltaTrapForColorType(ctype), factors));
                else if (std.IsSolid)
                    tolerances.Add(new Tolerance(ctype, name, global.DeltaEForColorType(ctype), formula, global.DeltaDensityForColorType(ctype), factors));
                else if (std.IsGrayBalance)
                    tolerances.Add(new Tolerance(ctype, name, global.DeltaEForColorType(ctype), formula, factors));
            }
            return tolerances.ToArray();
        }

        public void LoadFromProfile(ProcessColorProfile profile)
        {
            m_isProfile = true;
            m_profileEditEnabled = false;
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

        private void load(Tolerance[] tolerances)
        {
            m_tolerances = tolerances == null ? new Tolerance[0] : tolerances.Where(t => t != null).Select(t => new Tolerance(t)).ToArray();
            gridView.Rows.Clear();
            foreach (Tolerance tol in m_tolerances)
            {
                if (tol.ColorObject?.ColorDifferenceValues == null) continue;
                foreach (ColorDifferenceValue value in tol.ColorObject.ColorDifferenceValues)
                {
                    // Only single-valued differences are edited here (ΔE, ΔD, trap, spread, TVI),
                    // each held in the first of the value's three slots.
                    if (value?.DeltaValues == null || Array.IndexOf(s_singleValued, value.ColorDifferenceValueType) < 0) continue;
                    int row = gridView.Rows.Add(tol.StandardName, metricName(value), value.DeltaValues[0]);
                    gridView.Rows[row].Tag = value;
                }
            }
            updateReadOnly();
        }

        private static string metricName(ColorDifferenceValue value)
        {
            switch (value.ColorDifferenceValueType)
            {
                case ColorDifferenceValueType.DeltaE: return "∆E " + value.DeltaEFormulaType;
                case ColorDifferenceValueType.DeltaDensity: return "∆D";
                case ColorDifferenceValueType.DeltaTrap: return "Trap";
                case ColorDifferenceValueType.DeltaTVI: return "∆TVI";
                case ColorDifferenceValueType.MidToneSpread: return "MTS";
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
            var value = gridView.Rows[e.RowIndex].Tag as ColorDifferenceValue;
            double v;
            if (value != null && double.TryParse(Convert.ToString(gridView[e.ColumnIndex, e.RowIndex].Value), out v))
                value.DeltaValues[0] = Math.Round(v, 2);
        }
    }
}
