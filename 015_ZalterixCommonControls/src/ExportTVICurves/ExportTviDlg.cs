using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zalterix.CommonControls.Properties;
using Zalterix.Object;

namespace Zalterix.CommonControls.ExportTVICurves
{
    /// <summary>
    /// Exports a job's tone value increase curves: the measured curves averaged over the chosen
    /// scans, the target curves of the standards, or plate curves adjusted by the press error
    /// (plate − (measured − target)). The plate curves are linear unless a curve set is imported.
    /// </summary>
    public class ExportTviDlg : Form
    {
        private enum CurveKind { Measured, Target, PlateAdjust }

        private enum FileFormat { ISO, Agfa, Harmony, HPLut }

        private Job m_job;
        private TviCurveSet m_plateCurveSet;

        private Label curvesLabel;
        private ComboBox curvesComboBox;
        private Label scansLabel;
        private CheckedListBox scansListBox;
        private Button selectAllButton;
        private Button unselectAllButton;
        private Label plateLabel;
        private ComboBox plateComboBox;
        private Button importButton;
        private Button importLutsButton;
        private Label exportAsLabel;
        private ComboBox exportAsComboBox;
        private Button okButton;
        private Button cancelButton;

        public ExportTviDlg()
        {
            InitializeComponent();

            curvesComboBox.Items.AddRange(new object[] { Resources.Measured, Resources.Target, Resources.PlateAdjust });
            curvesComboBox.SelectedIndex = 0;
            exportAsComboBox.Items.AddRange(new object[] { "ISO (*.ted)", "Agfa (*.xml)", "Harmony (*.hmy)", "LUT (cal_*.dat)" });
            exportAsComboBox.SelectedIndex = 0;
            plateComboBox.Items.Add(Resources.Linear);
            plateComboBox.SelectedIndex = 0;

            curvesComboBox.SelectedIndexChanged += (s, e) => updateControls();
            // Items LoadFromJob adds checked before the window exists raise ItemCheck too; it
            // updates the controls itself.
            scansListBox.ItemCheck += (s, e) => { if (IsHandleCreated) BeginInvoke(new Action(updateControls)); };
            selectAllButton.Click += (s, e) => setAllScansChecked(true);
            unselectAllButton.Click += (s, e) => setAllScansChecked(false);
            importButton.Click += importButton_Click;
            importLutsButton.Click += importLutsButton_Click;
            okButton.Click += okButton_Click;
            updateControls();
        }

        /// <summary>
        /// Lists the job's scans, all checked, for the measured and plate-adjust curves.
        /// </summary>
        public void LoadFromJob(Job job)
        {
            m_job = job;
            scansListBox.Items.Clear();
            for (int i = 0; i < job.ScanCount; i++)
                scansListBox.Items.Add(Resources.Scan + " " + (i + 1), true);
            updateControls();
        }

        private CurveKind SelectedCurveKind
        {
            get { return (CurveKind)Math.Max(0, curvesComboBox.SelectedIndex); }
        }

        private FileFormat SelectedFileFormat
        {
            get { return (FileFormat)Math.Max(0, exportAsComboBox.SelectedIndex); }
        }

        private int[] SelectedScanIndexes
        {
            get { return scansListBox.CheckedIndices.Cast<int>().ToArray(); }
        }

        private void updateControls()
        {
            bool needsScans = SelectedCurveKind != CurveKind.Target;
            scansListBox.Enabled = needsScans;
            selectAllButton.Enabled = needsScans;
            unselectAllButton.Enabled = needsScans;
            scansLabel.Text = Resources.Scan + string.Format(Resources.SelectedScansFormatString, scansListBox.CheckedIndices.Count);

            bool needsPlate = SelectedCurveKind == CurveKind.PlateAdjust;
            plateComboBox.Enabled = needsPlate;
            importButton.Enabled = needsPlate;
            importLutsButton.Enabled = needsPlate;

            okButton.Enabled = m_job != null && (!needsScans || scansListBox.CheckedIndices.Count > 0);
        }

        private void setAllScansChecked(bool isChecked)
        {
            for (int i = 0; i < scansListBox.Items.Count; i++)
                scansListBox.SetItemChecked(i, isChecked);
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = "Curve Files (*.ted;*.xml;*.hmy)|*.ted;*.xml;*.hmy";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    setPlateCurveSet(TviImportUtils.GetCurveSetFromFile(dlg.FileName));
                }
                catch (Exception)
                {
                    MessageBox.Show(this, Resources.CurveSetImportError, Resources.Import, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void importLutsButton_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = Resources.OpenLUTFilesFilter;
                dlg.Multiselect = true;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    setPlateCurveSet(TviImportUtils.ImportCurveSetFromLUTFiles(dlg.FileNames));
                }
                catch (Exception)
                {
                    MessageBox.Show(this, Resources.CurveSetImportError, Resources.Import, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// The imported set replaces any earlier import as the second plate choice and is
        /// selected.
        /// </summary>
        private void setPlateCurveSet(TviCurveSet curveSet)
        {
            m_plateCurveSet = curveSet;
            while (plateComboBox.Items.Count > 1)
                plateComboBox.Items.RemoveAt(1);
            plateComboBox.Items.Add(curveSet.Name);
            plateComboBox.SelectedIndex = 1;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            TviCurveSet curveSet = BuildCurveSet();
            string filePath = askForFilePath(curveSet.Name);
            if (filePath == null)
                return;

            try
            {
                SaveCurveSet(curveSet, filePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Resources.ExportAs, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private string askForFilePath(string defaultName)
        {
            using (var dlg = new SaveFileDialog())
            {
                switch (SelectedFileFormat)
                {
                    case FileFormat.ISO: dlg.Filter = "ISO (*.ted)|*.ted"; break;
                    case FileFormat.Agfa: dlg.Filter = "Agfa (*.xml)|*.xml"; break;
                    case FileFormat.Harmony: dlg.Filter = "Harmony (*.hmy)|*.hmy"; break;
                    default: dlg.Filter = "LUT (*.dat)|*.dat"; break;
                }
                dlg.FileName = defaultName;
                return dlg.ShowDialog(this) == DialogResult.OK ? dlg.FileName : null;
            }
        }

        /// <summary>
        /// One curve per target curve of the job (named after its colour type), in the kind
        /// chosen. Measured and plate curves are sampled at the target curve's dot percents, so
        /// the three line up point by point.
        /// </summary>
        internal TviCurveSet BuildCurveSet()
        {
            var curveSet = new TviCurveSet();
            curveSet.Name = m_job.Name ?? string.Empty;

            var curves = new List<ColorTVI>();
            foreach (ColorTVI target in TviUtils.GetTargetTviCurvesFromJob(m_job))
            {
                if (SelectedCurveKind == CurveKind.Target)
                {
                    curves.Add(target);
                    continue;
                }

                ColorTVI measured = measuredCurve(target);
                if (measured == null)
                    continue;
                if (SelectedCurveKind == CurveKind.Measured)
                {
                    curves.Add(measured);
                    continue;
                }

                ColorTVI plate = resample(plateCurve(target.Name), target);
                ColorTVI adjusted = TviUtils.CalcPlateAdjustmentCurve(plate, measured, target);
                adjusted.Name = target.Name;
                curves.Add(adjusted);
            }
            curveSet.Curves = curves.ToArray();
            return curveSet;
        }

        /// <summary>
        /// Writes the set in the chosen format. A LUT file holds one curve, so one file is written
        /// per curve, named after the chosen path with "-" and the curve name added.
        /// </summary>
        internal void SaveCurveSet(TviCurveSet curveSet, string filePath)
        {
            switch (SelectedFileFormat)
            {
                case FileFormat.ISO:
                    new ISOCurvesFile(curveSet).Save(filePath);
                    break;
                case FileFormat.Agfa:
                    // The file pairs each curve with the target and measured curve at its index, and the set
                    // leaves out the inks without a measurement: each target is taken by its curve's name.
                    ColorTVI[] targets = TviUtils.GetTargetTviCurvesFromJob(m_job);
                    new AgfaCurvesFile(curveSet).Save(filePath, curveSet.Curves.Select(c => targets.First(t => t.Name == c.Name)).ToArray(), curveSet.Curves.Select(c => measuredCurve(c) ?? c).ToArray());
                    break;
                case FileFormat.Harmony:
                    new HarmonyCurvesFile(curveSet).Save(filePath);
                    break;
                default:
                    string folder = Path.GetDirectoryName(filePath);
                    string core = Path.GetFileNameWithoutExtension(filePath);
                    foreach (ColorTVI curve in curveSet.Curves)
                        new HPCurveFile(curve).Save(Path.Combine(folder, core + "-" + curve.Name + ".dat"));
                    break;
            }
        }

        private ColorTVI measuredCurve(ColorTVI target)
        {
            ColorCMYKPlusN.ColorType colorType;
            if (!Enum.TryParse(target.Name, out colorType))
                return null;
            ColorTVI.TVIPoint[] points = TviUtils.FindAvgScanTVICurve(m_job, SelectedScanIndexes, colorType);
            if (points == null || points.Length == 0)
                return null;
            var measured = new ColorTVI();
            measured.Name = target.Name;
            measured.Points = points;
            return resample(measured, target);
        }

        /// <summary>
        /// The imported curve whose name matches the colour, or a linear curve when none was
        /// imported or the set has no such curve.
        /// </summary>
        private ColorTVI plateCurve(string colorName)
        {
            if (plateComboBox.SelectedIndex > 0 && m_plateCurveSet != null)
            {
                ColorTVI imported = m_plateCurveSet.Curves.FirstOrDefault(c => c != null && c.Name == colorName);
                if (imported != null)
                    return imported;
            }
            return TviUtils.CreateLinearTVICurve(colorName);
        }

        private static ColorTVI resample(ColorTVI curve, ColorTVI target)
        {
            var result = new ColorTVI();
            result.Name = curve.Name;
            result.Points = target.Points
                .Select(p => new ColorTVI.TVIPoint(p.x, curve.FindTVIForDotPercent(p.x)))
                .ToArray();
            return result;
        }

        private void InitializeComponent()
        {
            this.curvesLabel = new System.Windows.Forms.Label();
            this.curvesComboBox = new System.Windows.Forms.ComboBox();
            this.scansLabel = new System.Windows.Forms.Label();
            this.scansListBox = new System.Windows.Forms.CheckedListBox();
            this.selectAllButton = new System.Windows.Forms.Button();
            this.unselectAllButton = new System.Windows.Forms.Button();
            this.plateLabel = new System.Windows.Forms.Label();
            this.plateComboBox = new System.Windows.Forms.ComboBox();
            this.importButton = new System.Windows.Forms.Button();
            this.importLutsButton = new System.Windows.Forms.Button();
            this.exportAsLabel = new System.Windows.Forms.Label();
            this.exportAsComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // curvesLabel
            // 
            this.curvesLabel.AutoSize = true;
            this.curvesLabel.Location = new System.Drawing.Point(12, 15);
            this.curvesLabel.Name = "curvesLabel";
            this.curvesLabel.Text = "Curves";
            // 
            // curvesComboBox
            // 
            this.curvesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.curvesComboBox.Location = new System.Drawing.Point(110, 12);
            this.curvesComboBox.Name = "curvesComboBox";
            this.curvesComboBox.Size = new System.Drawing.Size(220, 23);
            // 
            // scansLabel
            // 
            this.scansLabel.AutoSize = true;
            this.scansLabel.Location = new System.Drawing.Point(12, 48);
            this.scansLabel.Name = "scansLabel";
            // 
            // scansListBox
            // 
            this.scansListBox.CheckOnClick = true;
            this.scansListBox.Location = new System.Drawing.Point(110, 45);
            this.scansListBox.Name = "scansListBox";
            this.scansListBox.Size = new System.Drawing.Size(220, 112);
            // 
            // selectAllButton
            // 
            this.selectAllButton.Location = new System.Drawing.Point(340, 45);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new System.Drawing.Size(100, 25);
            this.selectAllButton.Text = Resources.Select_All;
            // 
            // unselectAllButton
            // 
            this.unselectAllButton.Location = new System.Drawing.Point(340, 76);
            this.unselectAllButton.Name = "unselectAllButton";
            this.unselectAllButton.Size = new System.Drawing.Size(100, 25);
            this.unselectAllButton.Text = Resources.Unselect_All;
            // 
            // plateLabel
            // 
            this.plateLabel.AutoSize = true;
            this.plateLabel.Location = new System.Drawing.Point(12, 170);
            this.plateLabel.Name = "plateLabel";
            this.plateLabel.Text = Resources.Plate;
            // 
            // plateComboBox
            // 
            this.plateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.plateComboBox.Location = new System.Drawing.Point(110, 167);
            this.plateComboBox.Name = "plateComboBox";
            this.plateComboBox.Size = new System.Drawing.Size(220, 23);
            // 
            // importButton
            // 
            this.importButton.Location = new System.Drawing.Point(340, 166);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(100, 25);
            this.importButton.Text = Resources.Import;
            // 
            // importLutsButton
            // 
            this.importLutsButton.Location = new System.Drawing.Point(340, 197);
            this.importLutsButton.Name = "importLutsButton";
            this.importLutsButton.Size = new System.Drawing.Size(100, 25);
            this.importLutsButton.Text = Resources.ImportLUTs.Split('\n').Last();
            // 
            // exportAsLabel
            // 
            this.exportAsLabel.AutoSize = true;
            this.exportAsLabel.Location = new System.Drawing.Point(12, 238);
            this.exportAsLabel.Name = "exportAsLabel";
            this.exportAsLabel.Text = Resources.ExportAs.TrimEnd(';');
            // 
            // exportAsComboBox
            // 
            this.exportAsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exportAsComboBox.Location = new System.Drawing.Point(110, 235);
            this.exportAsComboBox.Name = "exportAsComboBox";
            this.exportAsComboBox.Size = new System.Drawing.Size(220, 23);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(259, 280);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(85, 27);
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(355, 280);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(85, 27);
            this.cancelButton.Text = "Cancel";
            // 
            // ExportTviDlg
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(454, 320);
            this.Controls.Add(this.curvesLabel);
            this.Controls.Add(this.curvesComboBox);
            this.Controls.Add(this.scansLabel);
            this.Controls.Add(this.scansListBox);
            this.Controls.Add(this.selectAllButton);
            this.Controls.Add(this.unselectAllButton);
            this.Controls.Add(this.plateLabel);
            this.Controls.Add(this.plateComboBox);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.importLutsButton);
            this.Controls.Add(this.exportAsLabel);
            this.Controls.Add(this.exportAsComboBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportTviDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export TVI Curves";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
