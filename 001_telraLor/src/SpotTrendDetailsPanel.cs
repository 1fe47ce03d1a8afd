/*
 * Wraps a trend graph view for one standard of a job. LoadDeltaETrendGraph stores the job and
 * standard, clears the graph and either fills it or shows a "not enough data" label. Clicks on the
 * graph are passed on as SampleSelected or SampleToDelete, but only once a job and standard have
 * been loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
    public class SpotTrendDetailsPanel : UserControl
    {
        #region Members

        Job m_job;
        ColorObject m_std;
        int m_sampleSelectedIndex = -1;
        /// <summary>
        /// Records the last index requested for deletion; the same index also travels in the event
        /// arguments.
        /// </summary>
        int m_sampleDeletedIndex = -1;
        double m_deMax;

        private TrendGraphView trendGraphView1;
        protected Label noDataLabel;
        private IContainer components = null;

        #endregion
        #region Events

        public event EventHandler SampleSelected;
        public event EventHandler SampleToDelete;
        public event EventHandler TrendGraphMouseMove;
        public event EventHandler TrendGraphMouseExit;

        #endregion
        #region Accessors

        public int SampleSelectedIndex
        {
            get { return m_sampleSelectedIndex; }
            set { m_sampleSelectedIndex = value; }
        }

        #endregion
        #region New Methods
        public SpotTrendDetailsPanel()
        {
            InitializeComponent();
            trendGraphView1.LoadSampleFromClick += new EventHandler(TrendGraphView1_LoadSampleFromClick);
            trendGraphView1.DeleteSampleFromClick += new EventHandler(TrendGraphView1_DeleteSampleFromClick);
        }

        private void TrendGraphView1_DeleteSampleFromClick(object sender, EventArgs e)
        {
            SampleClickEventArgs eventArgs = e as SampleClickEventArgs;

            int sampleIndex = eventArgs.SampleIndex;
            m_sampleDeletedIndex = sampleIndex;


            if (m_job != null && m_std != null)
            {
                // Raised with new SampleClickEventArgs carrying the index and a null second
                // argument.
                if (SampleToDelete != null)
                    SampleToDelete(this, new SampleClickEventArgs(sampleIndex, null));

            }



        }

        private void TrendGraphView1_LoadSampleFromClick(object sender, EventArgs e)
        {
            int index = trendGraphView1.SampleIndex;
            // An index of -1 means no sample was hit, so nothing is raised.
            if (index == -1)
                return;

            if (m_job != null && m_std != null)
            {

                // SampleSelected carries empty EventArgs, so subscribers read the index through
                // SampleSelectedIndex.
                m_sampleSelectedIndex = trendGraphView1.SampleIndex;
                if (SampleSelected != null)
                    SampleSelected(this, new EventArgs());
            }


        }



        #endregion

        #region Methods

        public void LoadDeltaETrendGraph(Job job, ColorObject std, double deMax, int sampleSetIndex, int sampleIndex = -1)
        {
            m_std = std;
            m_deMax = deMax; // Maximun delta E to be considered in trendgraph
            m_job = job;
            trendGraphView1.ClearData();

            // With fewer than two draw-down values there is no trend to draw; for example, one
            // value hides the graph, which was already cleared above, and shows the label instead.
            if (std.DrawDownValues.Length < 2)
            {
                trendGraphView1.Hide();
                noDataLabel.Show();
                return;
            }

            trendGraphView1.LoadDataSpotModuleDetailsView(job, std, deMax, sampleSetIndex, sampleIndex);

            trendGraphView1.Show();
            noDataLabel.Hide();


        }


        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.trendGraphView1 = new TrendGraphView();
            this.noDataLabel = new Label();
            this.SuspendLayout();
            // 
            // trendGraphView1
            // 
            this.trendGraphView1.BackColor = Color.FromArgb(250, 250, 250);
            this.trendGraphView1.Dock = DockStyle.Fill;
            this.trendGraphView1.ForeColor = Color.FromArgb(28, 28, 28);
            this.trendGraphView1.Location = new Point(0, 0);
            this.trendGraphView1.MaxWidth = 1920;
            this.trendGraphView1.Name = "trendGraphView1";
            this.trendGraphView1.SampleIndex = 0;
            this.trendGraphView1.Size = new Size(803, 528);
            this.trendGraphView1.TabIndex = 0;
            // 
            // noDataLabel
            // 
            this.noDataLabel.Anchor = AnchorStyles.None;
            this.noDataLabel.AutoSize = true;
            this.noDataLabel.BackColor = Color.Transparent;
            this.noDataLabel.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.noDataLabel.ForeColor = Color.DarkGray;
            this.noDataLabel.Location = new Point(305, 237);
            this.noDataLabel.Name = "noDataLabel";
            this.noDataLabel.Size = new Size(198, 32);
            this.noDataLabel.TabIndex = 143;
            this.noDataLabel.Text = "Not enough data";
            this.noDataLabel.Visible = false;
            // 
            // SpotTrendDetailsPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.noDataLabel);
            this.Controls.Add(this.trendGraphView1);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SpotTrendDetailsPanel";
            this.Size = new Size(803, 528);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
