using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls.Properties;
using Zalterix.Object;

namespace Zalterix.CommonControls.LabToSpectral
{
    /// <summary>
    /// Generates a spectrum for a colour known only by its Lab. The caller does the estimation in
    /// its CalculateClicked handler, from the chosen colorant set, colorants and ΔE2000
    /// tolerance, and hands the result back through SetAfterRef31; the dialog then shows the
    /// generated colour and its ΔE from the target. A colorant is identified by its stored Id in
    /// SelectedColorantHashes; null there means every colorant of the set.
    /// </summary>
    public class LabToSpectralDlg : Form
    {
        private ColorBook[] m_colorantSets = new ColorBook[0];
        private double[] m_targetLab;
        private double[] m_generatedRef31;
        private bool m_isEdit;
        private bool m_advanced;
        private bool m_isLoadingColorants;
        private int[] m_selectedColorantHashes;

        private Label instructionsLabel;
        private LinkLabel settingsLinkLabel;
        private Label targetNameLabel;
        private Panel targetSwatch;
        private Label targetValuesLabel;
        private Label colorantSetLabel;
        private ComboBox colorantSetComboBox;
        private Panel advancedPanel;
        private CheckedListBox colorantsListBox;
        private Button selectAllButton;
        private Button unselectAllButton;
        private CheckBox toleranceCheckBox;
        private NumericUpDown toleranceDial;
        private Button calculateButton;
        private Panel afterSwatch;
        private Label afterValuesLabel;
        private Button okButton;
        private Button cancelButton;

        /// <summary>
        /// Raised by the Calculate button; the sender is this dialog.
        /// </summary>
        public event EventHandler CalculateClicked;

        public LabToSpectralDlg()
        {
            InitializeComponent();
            DeltaEFormula = DeltaEFormulaType.CIE2000;
            colorantSetComboBox.SelectedIndexChanged += colorantSetComboBox_SelectedIndexChanged;
            colorantsListBox.ItemCheck += colorantsListBox_ItemCheck;
            selectAllButton.Click += (s, e) => setAllColorantsChecked(true);
            unselectAllButton.Click += (s, e) => setAllColorantsChecked(false);
            toleranceCheckBox.CheckedChanged += (s, e) => toleranceDial.Enabled = toleranceCheckBox.Checked;
            settingsLinkLabel.LinkClicked += (s, e) => showAdvanced(!m_advanced);
            calculateButton.Click += calculateButton_Click;
            showAdvanced(false);
            loadAfterSwatch();
        }

        public DeltaEFormulaType DeltaEFormula { get; set; }

        public double[] DeltaEFormulaKFactors { get; set; }

        /// <summary>
        /// Null when no tolerance is set, which lets the estimation choose freely.
        /// </summary>
        public double? DeltaE2000Tolerance
        {
            get { return toleranceCheckBox.Checked ? (double?)(double)toleranceDial.Value : null; }
            set
            {
                toleranceCheckBox.Checked = value.HasValue;
                if (value.HasValue)
                    toleranceDial.Value = Math.Min(toleranceDial.Maximum, Math.Max(toleranceDial.Minimum, (decimal)value.Value));
                toleranceDial.Enabled = value.HasValue;
            }
        }

        public ColorBook[] ColorantSets
        {
            set
            {
                m_colorantSets = value ?? new ColorBook[0];
                colorantSetComboBox.Items.Clear();
                colorantSetComboBox.Items.AddRange(m_colorantSets.Select(set => (object)set.Name).ToArray());
                if (colorantSetComboBox.Items.Count > 0)
                    colorantSetComboBox.SelectedIndex = 0;
            }
        }

        public ColorBook SelectedColorantSet
        {
            get
            {
                int index = colorantSetComboBox.SelectedIndex;
                return index >= 0 && index < m_colorantSets.Length ? m_colorantSets[index] : null;
            }
        }

        /// <summary>
        /// The Id of the chosen colorant set, or -1 when none is chosen. Setting an Id that no set
        /// has leaves the choice unchanged.
        /// </summary>
        public int SelectedColorantSetId
        {
            get { return SelectedColorantSet != null ? SelectedColorantSet.Id : -1; }
            set
            {
                int index = Array.FindIndex(m_colorantSets, set => set.Id == value);
                if (index >= 0)
                    colorantSetComboBox.SelectedIndex = index;
            }
        }

        public int[] SelectedColorantHashes
        {
            get { return m_selectedColorantHashes; }
            set
            {
                m_selectedColorantHashes = value;
                loadColorants();
            }
        }

        /// <summary>
        /// An edit opens on the advanced settings, where the stored colorants and tolerance show.
        /// </summary>
        public bool IsEdit
        {
            get { return m_isEdit; }
            set
            {
                m_isEdit = value;
                showAdvanced(value);
            }
        }

        public double[] TargetLab
        {
            get { return m_targetLab; }
        }

        public IlluminantType TargetIlluminant { get; private set; }

        public ObserverType TargetObserver { get; private set; }

        public double[] GeneratedRef31
        {
            get { return m_generatedRef31; }
        }

        public void SetTargetLab(string name, double[] lab, IlluminantType illuminant, ObserverType observer)
        {
            m_targetLab = lab;
            TargetIlluminant = illuminant;
            TargetObserver = observer;
            targetNameLabel.Text = name;
            targetSwatch.BackColor = ColorLib.LabToColor(lab);
            targetValuesLabel.Text = string.Format("L* {0:F2}  a* {1:F2}  b* {2:F2}\n{3}/{4}", lab[0], lab[1], lab[2], illuminant, observer);
            loadAfterSwatch();
        }

        public void SetAfterRef31(double[] ref31)
        {
            m_generatedRef31 = ref31;
            loadAfterSwatch();
        }

        /// <summary>
        /// Shows the generated colour under the target's illuminant and observer, and its ΔE from
        /// the target in the chosen formula; without a spectrum the swatch shows the no-data image.
        /// </summary>
        private void loadAfterSwatch()
        {
            if (m_generatedRef31 == null || m_targetLab == null)
            {
                afterSwatch.BackColor = BackColor;
                afterSwatch.BackgroundImage = Resources.no_spectral;
                afterValuesLabel.Text = string.Empty;
                return;
            }

            double[] afterLab = ColorLib.Ref31ToLab(m_generatedRef31, TargetIlluminant, TargetObserver);
            double deltaE = ColorLib.DeltaE(m_targetLab, afterLab, DeltaEFormula, DeltaEFormulaKFactors);
            afterSwatch.BackgroundImage = null;
            afterSwatch.BackColor = ColorLib.LabToColor(afterLab);
            afterValuesLabel.Text = string.Format("L* {0:F2}  a* {1:F2}  b* {2:F2}\nΔE {3:F2} ({4})", afterLab[0], afterLab[1], afterLab[2], deltaE, DeltaEFormula);
        }

        private void showAdvanced(bool advanced)
        {
            m_advanced = advanced;
            advancedPanel.Visible = advanced;
            instructionsLabel.Text = advanced ? Resources.LabToSpectralAdvancedInstructions : Resources.LabToSpectralBasicInstructions;
            settingsLinkLabel.Text = advanced ? Resources.UseBasicSettings : Resources.UseAdvancedSettings;
        }

        private void colorantSetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadColorants();
        }

        /// <summary>
        /// Lists the chosen set's colorants, checking those in SelectedColorantHashes, or all of
        /// them when it is null.
        /// </summary>
        private void loadColorants()
        {
            m_isLoadingColorants = true;
            colorantsListBox.Items.Clear();
            ColorBook set = SelectedColorantSet;
            if (set != null && set.Colors != null)
            {
                foreach (ColorObject colorant in set.Colors)
                {
                    bool isChecked = m_selectedColorantHashes == null || m_selectedColorantHashes.Contains(colorant.Id);
                    colorantsListBox.Items.Add(colorant.Name, isChecked);
                }
            }
            m_isLoadingColorants = false;
        }

        private void colorantsListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_isLoadingColorants)
                return;
            ColorBook set = SelectedColorantSet;
            if (set == null || set.Colors == null)
                return;
            m_selectedColorantHashes = set.Colors
                .Where((colorant, i) => i == e.Index ? e.NewValue == CheckState.Checked : colorantsListBox.GetItemChecked(i))
                .Select(colorant => colorant.Id)
                .ToArray();
        }

        private void setAllColorantsChecked(bool isChecked)
        {
            for (int i = 0; i < colorantsListBox.Items.Count; i++)
                colorantsListBox.SetItemChecked(i, isChecked);
        }

        /// <summary>
        /// A colorant set must be chosen, and in the advanced settings at least one colorant.
        /// </summary>
        private void calculateButton_Click(object sender, EventArgs e)
        {
            if (SelectedColorantSet == null || (m_advanced && colorantsListBox.CheckedIndices.Count == 0))
            {
                MessageBox.Show(this, Resources.SelectBaseInkWarning, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            CalculateClicked?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.instructionsLabel = new System.Windows.Forms.Label();
            this.settingsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.targetNameLabel = new System.Windows.Forms.Label();
            this.targetSwatch = new System.Windows.Forms.Panel();
            this.targetValuesLabel = new System.Windows.Forms.Label();
            this.colorantSetLabel = new System.Windows.Forms.Label();
            this.colorantSetComboBox = new System.Windows.Forms.ComboBox();
            this.advancedPanel = new System.Windows.Forms.Panel();
            this.colorantsListBox = new System.Windows.Forms.CheckedListBox();
            this.selectAllButton = new System.Windows.Forms.Button();
            this.unselectAllButton = new System.Windows.Forms.Button();
            this.toleranceCheckBox = new System.Windows.Forms.CheckBox();
            this.toleranceDial = new System.Windows.Forms.NumericUpDown();
            this.calculateButton = new System.Windows.Forms.Button();
            this.afterSwatch = new System.Windows.Forms.Panel();
            this.afterValuesLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.toleranceDial)).BeginInit();
            this.advancedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // instructionsLabel
            // 
            this.instructionsLabel.Location = new System.Drawing.Point(12, 9);
            this.instructionsLabel.Name = "instructionsLabel";
            this.instructionsLabel.Size = new System.Drawing.Size(460, 60);
            // 
            // settingsLinkLabel
            // 
            this.settingsLinkLabel.AutoSize = true;
            this.settingsLinkLabel.Location = new System.Drawing.Point(12, 72);
            this.settingsLinkLabel.Name = "settingsLinkLabel";
            // 
            // targetNameLabel
            // 
            this.targetNameLabel.AutoEllipsis = true;
            this.targetNameLabel.Location = new System.Drawing.Point(12, 98);
            this.targetNameLabel.Name = "targetNameLabel";
            this.targetNameLabel.Size = new System.Drawing.Size(220, 20);
            // 
            // targetSwatch
            // 
            this.targetSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.targetSwatch.Location = new System.Drawing.Point(12, 121);
            this.targetSwatch.Name = "targetSwatch";
            this.targetSwatch.Size = new System.Drawing.Size(100, 60);
            // 
            // targetValuesLabel
            // 
            this.targetValuesLabel.Location = new System.Drawing.Point(118, 121);
            this.targetValuesLabel.Name = "targetValuesLabel";
            this.targetValuesLabel.Size = new System.Drawing.Size(120, 60);
            // 
            // afterSwatch
            // 
            this.afterSwatch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.afterSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.afterSwatch.Location = new System.Drawing.Point(248, 121);
            this.afterSwatch.Name = "afterSwatch";
            this.afterSwatch.Size = new System.Drawing.Size(100, 60);
            // 
            // afterValuesLabel
            // 
            this.afterValuesLabel.Location = new System.Drawing.Point(354, 121);
            this.afterValuesLabel.Name = "afterValuesLabel";
            this.afterValuesLabel.Size = new System.Drawing.Size(120, 60);
            // 
            // colorantSetLabel
            // 
            this.colorantSetLabel.AutoSize = true;
            this.colorantSetLabel.Location = new System.Drawing.Point(12, 196);
            this.colorantSetLabel.Name = "colorantSetLabel";
            this.colorantSetLabel.Text = "Colorant Set";
            // 
            // colorantSetComboBox
            // 
            this.colorantSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorantSetComboBox.Location = new System.Drawing.Point(118, 193);
            this.colorantSetComboBox.Name = "colorantSetComboBox";
            this.colorantSetComboBox.Size = new System.Drawing.Size(230, 23);
            // 
            // colorantsListBox
            // 
            this.colorantsListBox.CheckOnClick = true;
            this.colorantsListBox.Location = new System.Drawing.Point(106, 0);
            this.colorantsListBox.Name = "colorantsListBox";
            this.colorantsListBox.Size = new System.Drawing.Size(230, 112);
            // 
            // selectAllButton
            // 
            this.selectAllButton.Location = new System.Drawing.Point(346, 0);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new System.Drawing.Size(100, 25);
            this.selectAllButton.Text = Resources.Select_All;
            // 
            // unselectAllButton
            // 
            this.unselectAllButton.Location = new System.Drawing.Point(346, 31);
            this.unselectAllButton.Name = "unselectAllButton";
            this.unselectAllButton.Size = new System.Drawing.Size(100, 25);
            this.unselectAllButton.Text = Resources.Unselect_All;
            // 
            // toleranceCheckBox
            // 
            this.toleranceCheckBox.AutoSize = true;
            this.toleranceCheckBox.Location = new System.Drawing.Point(0, 122);
            this.toleranceCheckBox.Name = "toleranceCheckBox";
            this.toleranceCheckBox.Text = "ΔE2000 tolerance";
            // 
            // toleranceDial
            // 
            this.toleranceDial.DecimalPlaces = 2;
            this.toleranceDial.Enabled = false;
            this.toleranceDial.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.toleranceDial.Location = new System.Drawing.Point(140, 120);
            this.toleranceDial.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.toleranceDial.Name = "toleranceDial";
            this.toleranceDial.Size = new System.Drawing.Size(70, 23);
            this.toleranceDial.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // advancedPanel
            // 
            this.advancedPanel.Controls.Add(this.colorantsListBox);
            this.advancedPanel.Controls.Add(this.selectAllButton);
            this.advancedPanel.Controls.Add(this.unselectAllButton);
            this.advancedPanel.Controls.Add(this.toleranceCheckBox);
            this.advancedPanel.Controls.Add(this.toleranceDial);
            this.advancedPanel.Location = new System.Drawing.Point(12, 226);
            this.advancedPanel.Name = "advancedPanel";
            this.advancedPanel.Size = new System.Drawing.Size(460, 150);
            // 
            // calculateButton
            // 
            this.calculateButton.Location = new System.Drawing.Point(12, 388);
            this.calculateButton.Name = "calculateButton";
            this.calculateButton.Size = new System.Drawing.Size(100, 27);
            this.calculateButton.Text = "Calculate";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(291, 388);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(85, 27);
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(387, 388);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(85, 27);
            this.cancelButton.Text = "Cancel";
            // 
            // LabToSpectralDlg
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(486, 428);
            this.Controls.Add(this.instructionsLabel);
            this.Controls.Add(this.settingsLinkLabel);
            this.Controls.Add(this.targetNameLabel);
            this.Controls.Add(this.targetSwatch);
            this.Controls.Add(this.targetValuesLabel);
            this.Controls.Add(this.afterSwatch);
            this.Controls.Add(this.afterValuesLabel);
            this.Controls.Add(this.colorantSetLabel);
            this.Controls.Add(this.colorantSetComboBox);
            this.Controls.Add(this.advancedPanel);
            this.Controls.Add(this.calculateButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LabToSpectralDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lab to Spectral";
            ((System.ComponentModel.ISupportInitialize)(this.toleranceDial)).EndInit();
            this.advancedPanel.ResumeLayout(false);
            this.advancedPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
