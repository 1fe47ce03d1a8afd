/*
 * A WinForms user control that displays one ink-check result: a header, a standard swatch color,
 * density and delta-density readings with a status icon, a recommended density, a best delta E and
 * an embedded graph. Each data property reads and writes a child label directly. Header and
 * AvgDeltaD also move the control beside their label so it follows the label's new right edge. The
 * magnifier button and the graph's double-click events all raise DetailsButtonClick, and
 * SetHilited switches the panel and graph background.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace telraLor
{
    public partial class SpotMainInkCheckPanel : UserControl
    {
        public event EventHandler DetailsButtonClick;

        public SpotMainInkCheckPanel()
        {
            InitializeComponent();
            // InitializeComponent already subscribes this handler, so removing it first leaves
            // exactly one subscription; without the removal one double click would raise
            // DetailsButtonClick twice.
            this.inkCheckDEDensityGraph1.DoubleClick -= new System.EventHandler(this.inkCheckDEDensityGraph1_DoubleClick);
            this.inkCheckDEDensityGraph1.DoubleClick += new System.EventHandler(this.inkCheckDEDensityGraph1_DoubleClick);
            this.inkCheckDEDensityGraph1.LineGraphDoubleClick += new System.EventHandler(this.inkCheckDEDensityGraph1_DoubleClick);
            this.inkCheckDEDensityGraph1.TitleDoubleClick += new System.EventHandler(this.inkCheckDEDensityGraph1_DoubleClick);
            // Clears the designer's placeholder text, pass icon and black swatch so nothing shows
            // until real data is set.
            this.headerLabel.Text = string.Empty;
            this.avgDDValue.Text = string.Empty;
            this.avgDValue.Text = string.Empty;
            this.recDensityValue.Text = string.Empty;
            this.bestDEValue.Text = string.Empty;
            this.dDStatusIcon.Image = null;
            this.stdSwatchLabel.BackColor = Color.Transparent;
        }

        #region Data Properties

        public string Header
        {
            get { return headerLabel.Text; }
            set
            {
                headerLabel.Text = value;
                this.adjustMagGlassButtonPosition();
            }
        }

        public Color StdSwatchColor
        {
            get { return stdSwatchLabel.BackColor; }
            set { stdSwatchLabel.BackColor = value; }
        }

        public string AvgDeltaD
        {
            get { return avgDDValue.Text; }
            set
            {
                avgDDValue.Text = value;
                this.adjustAvgDDIconPosition();
            }
        }

        public Image DeltaDStatusIcon
        {
            get { return dDStatusIcon.Image; }
            set { dDStatusIcon.Image = value; }
        }

        public string AvgD
        {
            get { return avgDValue.Text; }
            set { avgDValue.Text = value; }
        }

        public string BestD
        {
            get { return recDensityValue.Text; }
            set { recDensityValue.Text = value; }
        }

        public string BestDE
        {
            get { return bestDEValue.Text; }
            set { bestDEValue.Text = value; }
        }

        /// <summary>
        /// Exposes the graph itself so callers set its data and properties directly.
        /// </summary>
        public InkCheckDEDensityGraph Graph
        {
            get { return this.inkCheckDEDensityGraph1; }
        }

        #endregion Data Properties


        #region Event Handlers

        private void magGlassButton_Click(object sender, EventArgs e)
        {
            if (DetailsButtonClick != null)
            {
                // Sender is this panel, not the button or graph, so subscribers cannot tell which
                // gesture fired it.
                DetailsButtonClick(this, new EventArgs());
            }
        }

        private void inkCheckDEDensityGraph1_DoubleClick(object sender, EventArgs e)
        {
            if (DetailsButtonClick != null)
            {
                DetailsButtonClick(this, new EventArgs());
            }
        }

        #endregion Event Handlers


        #region Private Methods

        void adjustMagGlassButtonPosition()
        {
            // Margin.Horizontal is left plus right margin; with a header Right of 120 and margins
            // of 3 and 3, the button's Left becomes 126.
            this.magGlassButton.Left = headerLabel.Right + headerLabel.Margin.Horizontal;
        }

        void adjustAvgDDIconPosition()
        {
            this.dDStatusIcon.Left = avgDDValue.Right + avgDDValue.Margin.Horizontal;
        }


        #endregion Private Methods

        bool m_isHilited = false;
        public void SetHilited(bool hilite)
        {
            // On a new control m_isHilited is false, so SetHilited(false) returns here and the
            // panel keeps its designer color rather than Gainsboro until it has been highlighted
            // once.
            if (hilite == m_isHilited) return;
            if (hilite)
            {
                Color HILITE_COL = Color.FromArgb(253, 244, 191);
                this.BackColor = HILITE_COL;

                this.inkCheckDEDensityGraph1.BackColor = HILITE_COL;
                this.BackColor = HILITE_COL;
            }
            else
            {
                this.BackColor = Color.Gainsboro;

                this.inkCheckDEDensityGraph1.BackColor = Color.Gainsboro;
                this.BackColor = Color.Gainsboro;
            }
            m_isHilited = hilite;
        }
    }
}
