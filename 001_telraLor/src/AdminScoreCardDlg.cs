/*
 * Modal WinForms dialog for creating or editing one score card, pairing a patch type and a metric
 * type from two drop-down lists with best and worst metric and score values from four numeric
 * dials. The constructor fills the patch list and selects its first entry, which fires the
 * selection handler that builds the matching metric list. The ScoreCard property converts between
 * a ScoreCard object and the controls in both directions, splitting generic DE/DD metrics into
 * process or spot variants for the two solids entries. When the constructor was given a non-null
 * array, OK rejects both metric values being zero and any card already in that array with the same
 * patch and metric; only an accepted click sets DialogResult.OK and closes the form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.CommonControls;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Callers pass the existing cards to the constructor, optionally assign ScoreCard to edit one,
    /// show the dialog, and read ScoreCard back after an OK result.
    /// </summary>
    public class AdminScoreCardDlg : System.Windows.Forms.Form
    {
        // Local Data
        Zalterix.Object.ScoreCard[] m_curScoreCards;
        /// <summary>
        /// Reading builds a fresh ScoreCard from the current control state on each call, and
        /// writing pushes a card's fields into the controls, so reading after writing returns the
        /// same Id.
        /// </summary>
        public Zalterix.Object.ScoreCard ScoreCard
        {
            get
            {
                Zalterix.Object.ScoreCard scoreCard = new Zalterix.Object.ScoreCard();
                scoreCard.Id = m_ScoreCardId;
                scoreCard.PatchType = (int)ScoreCardView.StringToPatchType((string)patchTypeComboBox.SelectedItem);
                MetricType metricType = ScoreCardView.StringToMetricType((string)metricTypeComboBox.SelectedItem);
                // A generic DE or DD selection is narrowed by the chosen solids entry: for example
                // SolidsSpots with DD becomes METRIC_SPOT_DD. Any other patch entry keeps the
                // metric that the string maps to.
                if (metricType == MetricType.METRIC_DE || metricType == MetricType.METRIC_DD)
                {
                    if ((string)patchTypeComboBox.SelectedItem == telraLor.Strings.MasterLocalizationList.SolidsProcess)
                    {
                        if (metricType == MetricType.METRIC_DE)
                            scoreCard.MetricType = (int)MetricType.METRIC_PROCESS_DE;
                        else
                            scoreCard.MetricType = (int)MetricType.METRIC_PROCESS_DD;
                    }
                    else if ((string)patchTypeComboBox.SelectedItem == telraLor.Strings.MasterLocalizationList.SolidsSpots)
                    {
                        if (metricType == MetricType.METRIC_DE)
                            scoreCard.MetricType = (int)MetricType.METRIC_SPOT_DE;
                        else
                            scoreCard.MetricType = (int)MetricType.METRIC_SPOT_DD;
                    }
                    else
                        scoreCard.MetricType = (int)ScoreCardView.StringToMetricType((string)metricTypeComboBox.SelectedItem);
                }
                else
                    scoreCard.MetricType = (int)ScoreCardView.StringToMetricType((string)metricTypeComboBox.SelectedItem);
                scoreCard.BestMetricValue = (double)bestMetricDial.Value;
                scoreCard.WorstMetricValue = (double)worstMetricDial.Value;
                scoreCard.BestScoreValue = (double)bestScoreDial.Value;
                scoreCard.WorstScoreValue = (double)worstScoreDial.Value;

                return scoreCard;
            }
            set
            {
                // The Id is stored first because the controls carry no Id; the getter and the save
                // path read it back from here.
                m_ScoreCardId = value.Id;
                PatchType pType = (PatchType)(value.PatchType);
                MetricType mType = (MetricType)(value.MetricType);
                bool isProcessSolid = false;
                bool isSpotSolid = false;
                // Only solids need the process/spot choice: a card with METRIC_SPOT_DE or
                // METRIC_SPOT_DD shows the spots entry, and every other solids metric, including
                // DMax and DMin, falls back to the process entry.
                if (pType == PatchType.PATCH_TYPE_SOLIDS)
                {
                    isSpotSolid = mType == MetricType.METRIC_SPOT_DE || mType == MetricType.METRIC_SPOT_DD;
                    isProcessSolid = !isSpotSolid; // default: DMaxSolidP & DMinSolidP
                }
                // Selecting a different patch entry fires the selection handler, which rebuilds
                // the metric list and selects its default. The metric must therefore be selected
                // on the next line, after the rebuild, or it would be overwritten.
                patchTypeComboBox.SelectedItem = ScoreCardView.PatchTypeToString(pType, isProcessSolid, isSpotSolid);
                metricTypeComboBox.SelectedItem = ScoreCardView.MetricTypeToString(mType);
                // Stored values go through setDialValue so that out-of-range or over-precise
                // numbers cannot make the NumericUpDown setter throw.
                setDialValue(bestMetricDial, value.BestMetricValue);
                setDialValue(worstMetricDial, value.WorstMetricValue);
                setDialValue(bestScoreDial, value.BestScoreValue);
                setDialValue(worstScoreDial, value.WorstScoreValue);
            }
        }

        // UI
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private NumericUpDown bestMetricDial;
        private Label label5;
        private NumericUpDown worstMetricDial;
        private NumericUpDown worstScoreDial;
        private Label label6;
        private NumericUpDown bestScoreDial;
        private ComboBox metricTypeComboBox;
        private ComboBox patchTypeComboBox;
        private Button cancelButton;
        private Button okButton;
        private Label label7;
        private Label label8;
        private Label label9;
        Zalterix.CommonControls.Tabber m_tabber;

        /// <summary>
        /// While true, the patch-selection handler leaves the metric list unchanged.
        /// </summary>
        bool m_isLoading = false;
        int m_ScoreCardId = 0; // when a new scorecard is created, the Id is 0. Also used for saving a new ScoreCard.

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// curScoreCards may be null, in which case okButton_Click skips both the zero check and
        /// the duplicate check. The handler is attached before initPatchTypeMenu so that selecting
        /// index 0 there already fills the metric list.
        /// </summary>
        public AdminScoreCardDlg(Zalterix.Object.ScoreCard[] curScoreCards)
        {
            m_curScoreCards = curScoreCards;
            InitializeComponent();
            m_tabber = new Zalterix.CommonControls.Tabber(this);
            patchTypeComboBox.SelectedIndexChanged += new EventHandler(patchTypeComboBox_SelectedIndexChanged);
            initPatchTypeMenu();
        }

        /// <summary>
        /// Rebuilds the metric choices whenever the patch selection changes, unless m_isLoading is
        /// set.
        /// </summary>
        private void patchTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            loadMetricsMenuForPatchType((string)patchTypeComboBox.SelectedItem);
        }

        /// <summary>
        /// The list is taken from ScoreCardView.AllPatchTypes in its own order. Setting
        /// SelectedIndex to 0 throws ArgumentOutOfRangeException if that array is empty.
        /// </summary>
        private void initPatchTypeMenu()
        {
            patchTypeComboBox.Items.Clear();
            for (int i = 0; i < ScoreCardView.AllPatchTypes.Length; i++)
            {
                patchTypeComboBox.Items.Add(ScoreCardView.AllPatchTypes[i]);
            }
            patchTypeComboBox.SelectedIndex = 0;
        }
        /// <summary>
        /// Both solids labels collapse to StringConstants.Solids only to resolve the enum, while
        /// solidPatchType keeps the original label to choose process or spot metrics. For example,
        /// SolidsSpots resolves to PATCH_TYPE_SOLIDS and lists spot DE and spot DD with spot DE
        /// selected. A patch type without a case, or a solids string that is neither label, leaves
        /// the list empty.
        /// </summary>
        private void loadMetricsMenuForPatchType(string patchType)
        {
            metricTypeComboBox.Items.Clear();
            string solidPatchType = patchType;
            if (patchType == telraLor.Strings.MasterLocalizationList.SolidsProcess || patchType == telraLor.Strings.MasterLocalizationList.SolidsSpots)
                patchType = telraLor.Strings.StringConstants.Solids;
            PatchType pType = ScoreCardView.StringToPatchType(patchType);
            switch (pType)
            {
                case PatchType.PATCH_TYPE_SOLIDS:
                    if (solidPatchType == telraLor.Strings.MasterLocalizationList.SolidsProcess)
                    {
                        metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_PROCESS_DE));
                        metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_PROCESS_DD));
                        metricTypeComboBox.SelectedItem = ScoreCardView.MetricTypeToString(MetricType.METRIC_PROCESS_DE);
                    }
                    else if (solidPatchType == telraLor.Strings.MasterLocalizationList.SolidsSpots)
                    {
                        metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_SPOT_DE));
                        metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_SPOT_DD));
                        metricTypeComboBox.SelectedItem = ScoreCardView.MetricTypeToString(MetricType.METRIC_SPOT_DE);
                    }
                    break;
                // Each case fills the list in display order and selects its first entry as the
                // default.
                case PatchType.PATCH_TYPE_TINTS:
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_DTVI25));
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_DTVI50));
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_DTVI75));
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_MTS));
                    metricTypeComboBox.SelectedItem = ScoreCardView.MetricTypeToString(MetricType.METRIC_DTVI25);
                    break;
                case PatchType.PATCH_TYPE_OVERPRINTS:
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_DE));
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_DTRAP));
                    metricTypeComboBox.SelectedItem = ScoreCardView.MetricTypeToString(MetricType.METRIC_DE);
                    break;
                case PatchType.PATCH_TYPE_GRAYBAL:
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_GB_DE_25CMY));
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_GB_DE_50CMY));
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_GB_DE_75CMY));
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_GB_DE_100CMY));
                    metricTypeComboBox.SelectedItem = ScoreCardView.MetricTypeToString(MetricType.METRIC_GB_DE_25CMY);
                    break;
                case PatchType.PATCH_TYPE_G7:
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_AVG_CMY_DCH));
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_AVG_CMY_DL));
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_AVG_K_DL));
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_MAX_CMY_DCH));
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_MAX_CMY_DL));
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_MAX_K_DL));
                    metricTypeComboBox.SelectedItem = ScoreCardView.MetricTypeToString(MetricType.METRIC_AVG_CMY_DCH);
                    break;
                case PatchType.PATCH_TYPE_SUBSTRATE:
                    metricTypeComboBox.Items.Add(ScoreCardView.MetricTypeToString(MetricType.METRIC_DE));
                    metricTypeComboBox.SelectedItem = ScoreCardView.MetricTypeToString(MetricType.METRIC_DE);
                    break;
            }
        }

        /// <summary>
        /// Rounds to the dial's own decimal places, then clamps into [Minimum, Maximum], because
        /// assigning an out-of-range Value throws. For example, with two decimal places 3.14159
        /// becomes 3.14, and a value above Maximum is set to Maximum.
        /// </summary>
        private void setDialValue(NumericUpDown dial, double value)
        {
            dial.Value = Math.Max(dial.Minimum, Math.Min(dial.Maximum, (decimal)Math.Round(value, dial.DecimalPlaces)));
        }

        /// <summary>
        /// Validation runs only when existing cards were supplied. Either failure shows a message
        /// and sets DialogResult to None so the form stays open for correction.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (m_curScoreCards != null)
            {
                Zalterix.Object.ScoreCard curScoreCard = ScoreCard;
                // The comparison is exact, so a single zero value or a value such as 0.01 passes.
                if (curScoreCard.BestMetricValue == 0 && curScoreCard.WorstMetricValue == 0)
                {
                    DialogResult result = MessageBox.Show(telraLor.Strings.MasterLocalizationList.ErrorBestWorstMetricValBoth0Msg);
                    // The OK button has no DialogResult of its own, so the dialog stays open for
                    // the user to correct the values.
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // The candidate's metric code does not depend on i; each existing card is compared
                // with it on patch type and metric only, while Id and the four values play no
                // part.
                for (int i = 0; i < m_curScoreCards.Length; i++)
                {
                    MetricType metric;
                    // For solids, codes 1 and 2 are translated to the process or spot DE/DD pair
                    // that matches the selected entry, so they compare equal to stored cards that
                    // use those variant codes. Other codes are compared unchanged.
                    if (curScoreCard.PatchType == (int)PatchType.PATCH_TYPE_SOLIDS)
                    {
                        if (patchTypeComboBox.SelectedItem.ToString() == telraLor.Strings.MasterLocalizationList.SolidsProcess)
                        {
                            if (curScoreCard.MetricType == 1) //DMax=1, DMin=2
                                metric = MetricType.METRIC_PROCESS_DE;
                            else if (curScoreCard.MetricType == 2)
                                metric = MetricType.METRIC_PROCESS_DD;
                            else
                                metric = (MetricType)curScoreCard.MetricType;
                        }
                        else if (patchTypeComboBox.SelectedItem.ToString() == telraLor.Strings.MasterLocalizationList.SolidsSpots)
                        {
                            if (curScoreCard.MetricType == 1) //DMax=1, DMin=2
                                metric = MetricType.METRIC_SPOT_DE;
                            else if (curScoreCard.MetricType == 2)
                                metric = MetricType.METRIC_SPOT_DD;
                            else
                                metric = (MetricType)curScoreCard.MetricType;
                        }
                        else
                            metric = (MetricType)curScoreCard.MetricType;
                    }
                    else
                        metric = (MetricType)curScoreCard.MetricType;
                    // The first match stops the loop, and the dialog stays open with the duplicate
                    // message.
                    if (curScoreCard.PatchType == m_curScoreCards[i].PatchType &&
                        (int)metric == m_curScoreCards[i].MetricType)
                    {
                        MessageBox.Show(telraLor.Strings.MessageBoxStrings.ScoreCardAlreadyExists);
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }
            // Assigning OK to a modal form's DialogResult closes it. This is the only path that
            // does so from this button.
            this.DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminScoreCardDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.bestMetricDial = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.worstMetricDial = new System.Windows.Forms.NumericUpDown();
            this.worstScoreDial = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.bestScoreDial = new System.Windows.Forms.NumericUpDown();
            this.metricTypeComboBox = new System.Windows.Forms.ComboBox();
            this.patchTypeComboBox = new System.Windows.Forms.ComboBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bestMetricDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.worstMetricDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.worstScoreDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bestScoreDial)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // bestMetricDial
            // 
            resources.ApplyResources(this.bestMetricDial, "bestMetricDial");
            this.bestMetricDial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bestMetricDial.DecimalPlaces = 2;
            this.bestMetricDial.Name = "bestMetricDial";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // worstMetricDial
            // 
            resources.ApplyResources(this.worstMetricDial, "worstMetricDial");
            this.worstMetricDial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.worstMetricDial.DecimalPlaces = 2;
            this.worstMetricDial.Name = "worstMetricDial";
            this.worstMetricDial.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // worstScoreDial
            // 
            resources.ApplyResources(this.worstScoreDial, "worstScoreDial");
            this.worstScoreDial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.worstScoreDial.DecimalPlaces = 2;
            this.worstScoreDial.Name = "worstScoreDial";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // bestScoreDial
            // 
            resources.ApplyResources(this.bestScoreDial, "bestScoreDial");
            this.bestScoreDial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bestScoreDial.DecimalPlaces = 2;
            this.bestScoreDial.Name = "bestScoreDial";
            this.bestScoreDial.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // metricTypeComboBox
            // 
            resources.ApplyResources(this.metricTypeComboBox, "metricTypeComboBox");
            this.metricTypeComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metricTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.metricTypeComboBox.FormattingEnabled = true;
            this.metricTypeComboBox.Name = "metricTypeComboBox";
            // 
            // patchTypeComboBox
            // 
            resources.ApplyResources(this.patchTypeComboBox, "patchTypeComboBox");
            this.patchTypeComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.patchTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.patchTypeComboBox.FormattingEnabled = true;
            this.patchTypeComboBox.Name = "patchTypeComboBox";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.None; // okButton_Click sets OK once accepted (Mono closes on a button's own result)
            this.okButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // AdminScoreCardDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.patchTypeComboBox);
            this.Controls.Add(this.metricTypeComboBox);
            this.Controls.Add(this.worstScoreDial);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.bestScoreDial);
            this.Controls.Add(this.worstMetricDial);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.bestMetricDial);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminScoreCardDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.bestMetricDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.worstMetricDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.worstScoreDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bestScoreDial)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
