using System.Drawing;
using System.Windows.Forms;

namespace telraLor
{
    /// <summary>
    /// Bar graph view displaying solid density deviations for job scans.
    /// </summary>
    partial class DensityGraphView
    {
        private System.Windows.Forms.Label titleLabel1;
        private BarGraph barGraph2;
        private BarGraph barGraph1;
        private System.Windows.Forms.Label titleLabel2;
        public Color GraphBackColor
        {
            set
            {
                barGraph1.GraphBackColor = value;
                barGraph2.GraphBackColor = value;
            }
        }
    }
}
