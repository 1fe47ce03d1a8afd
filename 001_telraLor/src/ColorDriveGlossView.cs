using System.Windows.Forms;
using Zalterix.CommonControls;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Implements Color Drive's measured G (Gloss) input field
    /// </summary>
    public partial class ColorDriveGlossView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorDriveGlossView"/> class.
        /// </summary>
        public ColorDriveGlossView()
        {
            // Only the designer labels and separator are built; there is no input control, so
            // LoadFromScan has nothing to set and no gloss value is stored.
            InitializeComponent();
        }

        /// <summary>
        /// Initialize the Gloss data entry from the Job and related scan.
        /// Currently a no-op.
        /// </summary>
        /// <param name="job">The Job to initialize from.</param>
        /// <param name="scanIndex">The related Scan</param>
        public void LoadFromScan(Job job, int scanIndex)
        {
        }
    }
}
