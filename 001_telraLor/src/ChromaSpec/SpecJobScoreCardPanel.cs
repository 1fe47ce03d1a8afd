using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor.ChromaSpec
{
    /// <summary>
    /// The Spec editor's last step where Admin has score cards (SpecWindow.MakeProgressTitles):
    /// one row for each score card that the job's metrics allow, with the weight (per cent) that
    /// ScoreCardView.FindScoreWeight reads for it, and the job's minimum passing score. What the
    /// page shows is written into the job as it changes; Save is enabled once the job's weights
    /// sum to 100 (Job.HasValidScoreWeights).
    /// </summary>
    public partial class SpecJobScoreCardPanel : UserControl
    {
        private const int ROW_HEIGHT = 30;

        private ScoreCard[] m_cards = new ScoreCard[0];
        private Job m_job;
        private readonly List<NumericUpDown> m_weightDials = new List<NumericUpDown>();
        private bool m_isLoading;

        public event EventHandler BackClicked;
        public event EventHandler CancelClicked;
        public event EventHandler SaveClicked;

        public SpecJobScoreCardPanel()
        {
            InitializeComponent();

            // The last of the four steps; the titles leave the score card out where Admin has none,
            // and then this page is never shown.
            wizardProgressIndicator1.Titles = SpecWindow.MakeProgressTitles();
            wizardProgressIndicator1.SelectedIndex = 3;
            passingScoreDial.ValueChanged += new EventHandler(dial_ValueChanged);
        }

        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            m_cards = dbase.GetScoreCards(false) ?? new ScoreCard[0];
        }

        /// <summary>
        /// Lists the cards that the job's metrics allow, with the job's weights and passing score.
        /// The page keeps the job and writes each change into it.
        /// </summary>
        public void LoadFromJob(Job job)
        {
            m_isLoading = true;
            m_job = job;
            m_weightDials.Clear();
            while (scoresPanel.Controls.Count > 0)
                scoresPanel.Controls[0].Dispose();

            foreach (ScoreCard card in m_cards)
            {
                PropertyInfo weight = findWeight(card, job);
                if (weight == null)
                    continue;

                int top = m_weightDials.Count * ROW_HEIGHT;
                MetricType metric = (MetricType)card.MetricType;
                bool process = metric == MetricType.METRIC_PROCESS_DE || metric == MetricType.METRIC_PROCESS_DD;
                bool spots = metric == MetricType.METRIC_SPOT_DE || metric == MetricType.METRIC_SPOT_DD;
                scoresPanel.Controls.Add(new Label
                {
                    AutoSize = true,
                    ForeColor = Color.Black,
                    Location = new Point(patchHeader.Left, top + 8),
                    Text = ScoreCardView.PatchTypeToString((PatchType)card.PatchType, process, spots)
                });
                scoresPanel.Controls.Add(new Label
                {
                    AutoSize = true,
                    ForeColor = Color.Black,
                    Location = new Point(metricHeader.Left, top + 8),
                    Text = ScoreCardView.MetricTypeToString(metric)
                });
                NumericUpDown dial = new NumericUpDown
                {
                    DecimalPlaces = 1,
                    Location = new Point(weightHeader.Left, top + 4),
                    Size = new Size(80, 20),
                    Tag = weight
                };
                dial.Value = Math.Min(dial.Maximum, Math.Max(dial.Minimum, (decimal)(double)weight.GetValue(job.ScoreWeights, null)));
                dial.ValueChanged += new EventHandler(dial_ValueChanged);
                scoresPanel.Controls.Add(dial);
                m_weightDials.Add(dial);
            }

            // The border fits the header and the rows, so the total and passing score follow them.
            scoresBorder.Height = scoresBorder.Padding.Vertical + headerRow.Height + m_weightDials.Count * ROW_HEIGHT;
            passingScoreDial.Value = Math.Min(passingScoreDial.Maximum, Math.Max(passingScoreDial.Minimum, (decimal)job.MinPassingScore));
            m_isLoading = false;
            updateControls();
        }

        /// <summary>
        /// Whether the page lists a card for the job it last loaded.
        /// </summary>
        public bool HasScoreCard => m_weightDials.Count > 0;

        /// <summary>
        /// The job's weight that ScoreCardView.FindScoreWeight reads for the card, or null where the
        /// job's metrics leave the card out: the weight that, set alone, FindScoreWeight returns.
        /// </summary>
        private static PropertyInfo findWeight(ScoreCard card, Job job)
        {
            ScoreWeight weights = job.ScoreWeights;
            try
            {
                foreach (PropertyInfo weight in typeof(ScoreWeight).GetProperties().Where(p => p.CanWrite && p.PropertyType == typeof(double)))
                {
                    job.ScoreWeights = new ScoreWeight();
                    weight.SetValue(job.ScoreWeights, 1.0, null);
                    if (ScoreCardView.FindScoreWeight(card, job) > 0)
                        return weight;
                }
                return null;
            }
            finally
            {
                job.ScoreWeights = weights;
            }
        }

        private void dial_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            foreach (NumericUpDown dial in m_weightDials)
                ((PropertyInfo)dial.Tag).SetValue(m_job.ScoreWeights, (double)dial.Value, null);
            m_job.MinPassingScore = (double)passingScoreDial.Value;
            updateControls();
        }

        /// <summary>
        /// The total is the job's (ScoreWeight.Sum, rounded to a whole number), shown red until it
        /// is 100, when Save is enabled.
        /// </summary>
        private void updateControls()
        {
            bool valid = m_job != null && m_job.HasValidScoreWeights();
            totalValue.Text = (m_job == null ? 0.0 : m_job.ScoreWeights.Sum).ToString("F0") + "%";
            totalValue.ForeColor = valid ? Color.FromArgb(28, 28, 28) : Color.Red;
            saveButton.Enabled = valid;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (SaveClicked != null)
                SaveClicked(this, new EventArgs());
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            if (BackClicked != null)
                BackClicked(this, new EventArgs());
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null)
                CancelClicked(this, new EventArgs());
        }
    }
}
