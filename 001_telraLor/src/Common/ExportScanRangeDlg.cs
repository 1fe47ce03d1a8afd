using System;
using System.Drawing;
using System.Windows.Forms;
using telraLor.Strings;
using Job = Zalterix.Object.Job;

namespace telraLor.Common
{
    /// <summary>
    /// Picks the range of scans (of sample sets, for a job measured in sets) to export. Selection
    /// is the zero-based, inclusive range; the dialog shows it 1-based.
    /// </summary>
    public class ExportScanRangeDlg : SimpleDialog
    {
        private readonly NumericUpDown fromUpDown;
        private readonly NumericUpDown toUpDown;

        public ExportScanRangeDlg(Job job)
        {
            Text = MasterLocalizationList.ExportMeasuredColorAsCXF;
            int count = job == null ? 0 : (job.Scans != null && job.Scans.Length > 0 ? job.Scans.Length : job.SetCount);
            int max = Math.Max(1, count);
            addLabel(MasterLocalizationList.Scans + " (1 - " + count + ")");
            fromUpDown = addControl(new NumericUpDown { Minimum = 1, Maximum = max, Value = 1 });
            toUpDown = addControl(new NumericUpDown { Minimum = 1, Maximum = max, Value = max });
            okButton.Enabled = count > 0;
            ClientSize = new Size(300, 160);
        }

        public Tuple<int, int> Selection
        {
            get { return Tuple.Create((int)fromUpDown.Value - 1, (int)toUpDown.Value - 1); }
        }

        /// <summary>
        /// The first scan of the range may not come after the last.
        /// </summary>
        protected override bool validateInput()
        {
            return fromUpDown.Value <= toUpDown.Value;
        }
    }
}
