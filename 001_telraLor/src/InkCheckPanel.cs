using System;
using System.Drawing;
using System.Windows.Forms;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Ink check result of one solid, shown above its bar: the density change that would bring the
    /// colour closest to its standard (an up or down arrow in the ink's colour with ΔD), the current
    /// ΔE, the best ΔE reachable by density alone with the wavelength it was found at, and the
    /// target ΔE. HideContent leaves the panel empty for a bar without data.
    /// </summary>
    public class InkCheckPanel : UserControl
    {
        private readonly ViewType m_viewType;
        private readonly Panel arrowPanel;
        private readonly Label deltaDLabel;
        private readonly Label curDeltaELabel;
        private readonly Label bestDeltaELabel;
        private readonly Label targetDeltaELabel;

        private double m_deltaD;
        private double m_curDeltaE;
        private double m_bestDeltaE;
        private double m_targetDeltaE;
        private int m_bestWaveLength;
        private Color m_upDownColor = Color.Gray;

        public InkCheckPanel() : this(ViewType.Normal)
        {
        }

        public InkCheckPanel(ViewType viewType)
        {
            m_viewType = viewType;
            Font = new Font("Segoe UI", viewType == ViewType.Report ? 22.5f : 8.25f);
            arrowPanel = new Panel { Location = new Point(2, 2), Size = new Size(20, 28) };
            arrowPanel.Paint += arrowPanel_Paint;
            deltaDLabel = createLabel(new Point(24, 8));
            curDeltaELabel = createLabel(new Point(2, 32));
            bestDeltaELabel = createLabel(new Point(2, 48));
            targetDeltaELabel = createLabel(new Point(2, 64));
            Controls.AddRange(new Control[] { arrowPanel, deltaDLabel, curDeltaELabel, bestDeltaELabel, targetDeltaELabel });
            Size = new Size(viewType == ViewType.Report ? 90 : 110, 82);
            MinimumSize = new Size(80, 82);
            // The report's parts are laid out at three times screen scale.
            if (viewType == ViewType.Report)
                Scale(new SizeF(3, 3));
            HideContent();
        }

        private Label createLabel(Point location)
        {
            return new Label { Location = location, AutoSize = true, BackColor = Color.Transparent };
        }

        /// <summary>
        /// Density change advised: positive to add ink, negative to take it away.
        /// </summary>
        public double DeltaD
        {
            get { return m_deltaD; }
            set { m_deltaD = value; updateTexts(); }
        }

        public double CurDeltaE
        {
            get { return m_curDeltaE; }
            set { m_curDeltaE = value; updateTexts(); }
        }

        public double BestDeltaE
        {
            get { return m_bestDeltaE; }
            set { m_bestDeltaE = value; updateTexts(); }
        }

        public double TargetDeltaE
        {
            get { return m_targetDeltaE; }
            set { m_targetDeltaE = value; updateTexts(); }
        }

        public int BestWaveLength
        {
            get { return m_bestWaveLength; }
            set { m_bestWaveLength = value; updateTexts(); }
        }

        /// <summary>
        /// Colour of the arrow (the ink's colour).
        /// </summary>
        public Color UpDownColor
        {
            get { return m_upDownColor; }
            set { m_upDownColor = value; arrowPanel.Invalidate(); }
        }

        public void ShowContent()
        {
            foreach (Control c in Controls)
                c.Show();
        }

        public void HideContent()
        {
            foreach (Control c in Controls)
                c.Hide();
        }

        private void updateTexts()
        {
            double dd = Math.Round(m_deltaD, 2);
            string advice = dd > 0 ? MasterLocalizationList.IncreaseDensity
                          : dd < 0 ? MasterLocalizationList.DecreaseDensity
                          : MasterLocalizationList.NoAdjustment;
            deltaDLabel.Text = dd == 0 ? advice : string.Format("ΔD {0:+0.00;-0.00}", dd);
            curDeltaELabel.Text = string.Format("{0} ΔE {1:F2}", MasterLocalizationList.Current, m_curDeltaE);
            bestDeltaELabel.Text = m_bestWaveLength > 0
                ? string.Format("{0} ΔE {1:F2} ({2} nm)", MasterLocalizationList.Best, m_bestDeltaE, m_bestWaveLength)
                : string.Format("{0} ΔE {1:F2}", MasterLocalizationList.Best, m_bestDeltaE);
            targetDeltaELabel.Text = string.Format("{0} {1:F2}", MasterLocalizationList.DeltaETolerance, m_targetDeltaE);
            // The current ΔE shows red when it is over the target.
            curDeltaELabel.ForeColor = Math.Round(m_curDeltaE, 2) > Math.Round(m_targetDeltaE, 2) ? Color.Firebrick : ForeColor;
            arrowPanel.Invalidate();
        }

        private void arrowPanel_Paint(object sender, PaintEventArgs e)
        {
            double dd = Math.Round(m_deltaD, 2);
            if (dd == 0)
                return;
            int w = arrowPanel.Width, h = arrowPanel.Height;
            Point[] arrow = dd > 0
                ? new[] { new Point(w / 2, 0), new Point(w, h / 2), new Point(w * 3 / 4, h / 2), new Point(w * 3 / 4, h), new Point(w / 4, h), new Point(w / 4, h / 2), new Point(0, h / 2) }
                : new[] { new Point(w / 2, h), new Point(w, h / 2), new Point(w * 3 / 4, h / 2), new Point(w * 3 / 4, 0), new Point(w / 4, 0), new Point(w / 4, h / 2), new Point(0, h / 2) };
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(m_upDownColor))
                e.Graphics.FillPolygon(brush, arrow);
            e.Graphics.DrawPolygon(Pens.Gray, arrow);
        }
    }
}
