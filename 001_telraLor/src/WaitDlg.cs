using System;
using System.Drawing;
using System.Windows.Forms;

namespace telraLor
{
    /// <summary>
    /// Small borderless window that shows a wait message and, when asked, a progress bar. It can be
    /// used as an instance (new, Show, Message, Close) or through the static StartWait/EndWait pair,
    /// which keeps one shared window up over a parent while a long step runs.
    /// </summary>
    public class WaitDlg : Form
    {
        private static WaitDlg s_staticWaitDlg = null;

        private Label messageLabel;
        private ProgressBar progressBar1;

        public WaitDlg()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.progressBar1 = new ProgressBar();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new Point(12, 12);
            this.messageLabel.Size = new Size(376, 40);
            this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.messageLabel.ForeColor = Color.FromArgb(28, 28, 28);
            this.messageLabel.Name = "messageLabel";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(12, 58);
            this.progressBar1.Size = new Size(376, 14);
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Visible = false;
            // 
            // WaitDlg
            // 
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.ClientSize = new Size(400, 84);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "WaitDlg";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The text is repainted at once, so it shows even while the caller keeps the UI thread busy.
        /// </summary>
        public string Message
        {
            get { return messageLabel.Text; }
            set
            {
                messageLabel.Text = value;
                messageLabel.Refresh();
            }
        }

        public ProgressBar ProgressBar
        {
            get { return progressBar1; }
        }

        /// <summary>
        /// Steps the bar on, never past its Maximum.
        /// </summary>
        public void IncrementProgress(int step)
        {
            if (!progressBar1.Visible)
                progressBar1.Show();
            progressBar1.Value = Math.Min(progressBar1.Maximum, progressBar1.Value + step);
            progressBar1.Refresh();
        }

        /// <summary>
        /// Shows the bar as a share of 100, whatever its Maximum is.
        /// </summary>
        public void SetProgressPercentage(int percent)
        {
            if (progressBar1.Style == ProgressBarStyle.Marquee)
                progressBar1.Style = ProgressBarStyle.Continuous;
            if (!progressBar1.Visible)
                progressBar1.Show();
            percent = Math.Max(0, Math.Min(100, percent));
            progressBar1.Value = progressBar1.Minimum + (progressBar1.Maximum - progressBar1.Minimum) * percent / 100;
            progressBar1.Refresh();
        }

        #region Static wait message

        /// <summary>
        /// True while the window opened by StartWait is up.
        /// </summary>
        public static bool ShowingStaticWaitMessage
        {
            get { return s_staticWaitDlg != null && !s_staticWaitDlg.IsDisposed; }
        }

        /// <summary>
        /// Opens the shared wait window centred over the parent, or changes its message when it is
        /// already up. Returns the shared window.
        /// </summary>
        public static WaitDlg StartWait(Control parent, string message)
        {
            if (!ShowingStaticWaitMessage)
            {
                s_staticWaitDlg = new WaitDlg();
                Form owner = parent == null ? null : (parent as Form ?? parent.FindForm());
                if (owner != null && owner.Visible)
                {
                    s_staticWaitDlg.StartPosition = FormStartPosition.Manual;
                    s_staticWaitDlg.Location = new Point(owner.Left + (owner.Width - s_staticWaitDlg.Width) / 2,
                                                         owner.Top + (owner.Height - s_staticWaitDlg.Height) / 2);
                    s_staticWaitDlg.Show(owner);
                }
                else
                {
                    s_staticWaitDlg.Show();
                }
            }
            s_staticWaitDlg.Message = message;
            s_staticWaitDlg.Refresh();
            return s_staticWaitDlg;
        }

        /// <summary>
        /// Changes the message of the shared window and shows the progress as a percentage.
        /// </summary>
        public static void SetWaitMessage(string message, int percent)
        {
            if (!ShowingStaticWaitMessage)
                return;
            s_staticWaitDlg.Message = message;
            s_staticWaitDlg.SetProgressPercentage(percent);
        }

        /// <summary>
        /// Closes the shared window; nothing happens when none is up.
        /// </summary>
        public static void EndWait()
        {
            if (s_staticWaitDlg != null)
            {
                if (!s_staticWaitDlg.IsDisposed)
                    s_staticWaitDlg.Close();
                s_staticWaitDlg = null;
            }
        }

        #endregion
    }
}
