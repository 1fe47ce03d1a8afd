using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using telraLor.Common.SmartInk;
using telraLor.Strings;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using Zalterix.Object.Notification.Teams;
using ObjColorLib = Zalterix.Object.ColorLib;

namespace telraLor
{
    /// <summary>
    /// Validates the base inks (colorants) of a colorant set against fresh measurements.
    /// The inks are listed on the left; the selected ink is measured one or more times in a
    /// ColorantSetMeasurePanel and the average reading is compared with the ink's stored colour
    /// (dE2000 under D50/2°). An ink within tolerance can be marked validated; a set that does
    /// not validate can be submitted for review, which raises SubmitColorantSetVerificationForReview.
    /// GetBaseInks returns the inks in the order they were loaded, with IsValidated updated.
    /// </summary>
    public class ColorantSetValidationDlg : Form
    {
        /// <summary>Largest dE2000 between the average reading and the stored ink that validates it.</summary>
        public const double VALIDATION_TOLERANCE_DE2000 = 2.0;

        private static readonly IlluminantType Illuminant = IlluminantType.D50;
        private static readonly ObserverType Observer = ObserverType.CIE_1931;

        /// <summary>Raised when the user asks for the colorant set to be reviewed.</summary>
        public event EventHandler<ColorantSetValidationAlertArgs> SubmitColorantSetVerificationForReview;

        private ColorObject[] m_inks = new ColorObject[0];

        private readonly DataGridView inkGridView = new DataGridView();
        private readonly Panel measurePanelHost = new Panel();
        private ColorantSetMeasurePanel measurePanel;
        private readonly Label resultLabel = new Label();
        private readonly Button validateButton = new Button();
        private readonly Button clearButton = new Button();
        private readonly Button submitButton = new Button();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();

        private const int Column_Swatch = 0;
        private const int Column_Name = 1;
        private const int Column_DeltaE = 2;
        private const int Column_Validated = 3;

        public ColorantSetValidationDlg()
        {
            InitializeComponent();
        }

        /// <summary>Shows copies of the inks; the originals are left untouched until GetBaseInks.</summary>
        public void LoadBaseInks(ColorObject[] inks)
        {
            m_inks = (inks ?? new ColorObject[0]).Select(c => new ColorObject(c)).ToArray();
            inkGridView.Rows.Clear();
            foreach (ColorObject ink in m_inks)
            {
                int row = inkGridView.Rows.Add(string.Empty, ink.Name, string.Empty, ink.IsValidated);
                Color swatch = ink.GetColor();
                inkGridView[Column_Swatch, row].Style.BackColor = swatch;
                inkGridView[Column_Swatch, row].Style.SelectionBackColor = swatch;
            }
            if (inkGridView.RowCount > 0)
                inkGridView.Rows[0].Selected = true;
            newMeasurePanel();
            updateControls();
        }

        /// <summary>The loaded inks, in their original order, with the validation the user set.</summary>
        public ColorObject[] GetBaseInks()
        {
            for (int i = 0; i < m_inks.Length; i++)
                m_inks[i].IsValidated = (bool)inkGridView[Column_Validated, i].Value;
            return m_inks;
        }

        private int selectedIndex
        {
            get { return inkGridView.SelectedRows.Count > 0 ? inkGridView.SelectedRows[0].Index : -1; }
        }

        /// <summary>A new, empty measuring panel for the selected ink.</summary>
        private void newMeasurePanel()
        {
            if (measurePanel != null)
            {
                measurePanel.MeasurementsChanged -= measurePanel_MeasurementsChanged;
                measurePanelHost.Controls.Remove(measurePanel);
                measurePanel.Dispose();
            }
            measurePanel = new ColorantSetMeasurePanel { Dock = DockStyle.Fill };
            measurePanel.MeasurementsChanged += measurePanel_MeasurementsChanged;
            measurePanelHost.Controls.Add(measurePanel);
            resultLabel.Text = selectedIndex >= 0 ? "Measure " + m_inks[selectedIndex].Name : string.Empty;
        }

        /// <summary>dE2000 of the average reading from the selected ink, or null when it cannot be computed.</summary>
        private double? currentDeltaE()
        {
            int index = selectedIndex;
            if (index < 0 || measurePanel == null || measurePanel.MeasurementCount == 0)
                return null;
            double[] stdLab = m_inks[index].GetLab(Illuminant, Observer);
            if (stdLab == null)
                return null;
            double[] measLab = ObjColorLib.Ref31ToLabCh(measurePanel.AvgRef31, Illuminant, Observer);
            return ObjColorLib.DeltaE(stdLab, measLab, DeltaEFormulaType.CIE2000, new double[] { 1, 1, 1 });
        }

        private void measurePanel_MeasurementsChanged(object sender, EventArgs e)
        {
            int index = selectedIndex;
            double? de = currentDeltaE();
            if (index >= 0)
                inkGridView[Column_DeltaE, index].Value = de.HasValue ? de.Value.ToString("F2") : string.Empty;
            if (!de.HasValue)
                resultLabel.Text = (index >= 0 && m_inks[index].GetLab(Illuminant, Observer) == null)
                    ? m_inks[index].Name + " has no stored colour to compare with."
                    : string.Empty;
            else if (de.Value <= VALIDATION_TOLERANCE_DE2000)
                resultLabel.Text = string.Format("dE2000 {0:F2}: within tolerance ({1:F1}).", de.Value, VALIDATION_TOLERANCE_DE2000);
            else
                resultLabel.Text = string.Format("dE2000 {0:F2}: out of tolerance ({1:F1}).", de.Value, VALIDATION_TOLERANCE_DE2000);
            updateControls();
        }

        private void inkGridView_SelectionChanged(object sender, EventArgs e)
        {
            newMeasurePanel();
            updateControls();
        }

        private void validateButton_Click(object sender, EventArgs e)
        {
            int index = selectedIndex;
            if (index < 0) return;
            inkGridView[Column_Validated, index].Value = true;
            // Move on to the next ink that is not validated yet.
            for (int i = index + 1; i < inkGridView.RowCount; i++)
            {
                if (!(bool)inkGridView[Column_Validated, i].Value)
                {
                    inkGridView.Rows[i].Selected = true;
                    break;
                }
            }
            updateControls();
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            int index = selectedIndex;
            if (index < 0) return;
            inkGridView[Column_Validated, index].Value = false;
            updateControls();
        }

        private void submitButton_Click(object sender, EventArgs e)
        {
            // The owner fills in the library and colorant set names before sending the alert.
            SubmitColorantSetVerificationForReview?.Invoke(this, new ColorantSetValidationAlertArgs());
            MessageBox.Show(this, "The colorant set was submitted for review.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            submitButton.Enabled = false;
        }

        private void updateControls()
        {
            int index = selectedIndex;
            double? de = currentDeltaE();
            validateButton.Enabled = index >= 0 && de.HasValue && de.Value <= VALIDATION_TOLERANCE_DE2000;
            clearButton.Enabled = index >= 0 && (bool)inkGridView[Column_Validated, index].Value;
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            inkGridView.Location = new Point(12, 12);
            inkGridView.Size = new Size(300, 420);
            inkGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            inkGridView.AllowUserToAddRows = false;
            inkGridView.AllowUserToDeleteRows = false;
            inkGridView.AllowUserToResizeRows = false;
            inkGridView.ReadOnly = true;
            inkGridView.MultiSelect = false;
            inkGridView.RowHeadersVisible = false;
            inkGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            inkGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = string.Empty, Width = 30 });
            inkGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Name", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            inkGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "dE2000", Width = 60 });
            inkGridView.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Validated", Width = 65 });
            inkGridView.SelectionChanged += inkGridView_SelectionChanged;

            measurePanelHost.Location = new Point(324, 12);
            measurePanelHost.Size = new Size(520, 390);
            measurePanelHost.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            resultLabel.Location = new Point(324, 410);
            resultLabel.Size = new Size(520, 22);
            resultLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            validateButton.Text = "Validate";
            validateButton.Location = new Point(12, 444);
            validateButton.Size = new Size(90, 25);
            validateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            validateButton.Click += validateButton_Click;
            clearButton.Text = "Clear";
            clearButton.Location = new Point(108, 444);
            clearButton.Size = new Size(90, 25);
            clearButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            clearButton.Click += clearButton_Click;
            submitButton.Text = "Submit for review";
            submitButton.Location = new Point(204, 444);
            submitButton.Size = new Size(120, 25);
            submitButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            submitButton.Click += submitButton_Click;

            okButton.Text = "OK";
            okButton.Location = new Point(688, 444);
            okButton.Size = new Size(75, 25);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            cancelButton.Text = MasterLocalizationList.Cancel;
            cancelButton.Location = new Point(769, 444);
            cancelButton.Size = new Size(75, 25);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] {
                inkGridView, measurePanelHost, resultLabel, validateButton, clearButton, submitButton, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(856, 481);
            MinimumSize = new Size(700, 400);
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Colorant Set Validation";
            ResumeLayout(false);
        }
    }
}
