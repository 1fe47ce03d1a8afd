using System;
using System.Windows.Forms;

namespace telraLor
{
    public partial class SpecJobColorBarDlg : Form
    {
        /// <summary>
        /// Colour bar editor. minPatchWidth_mm / minPatchHeight_mm are the smallest patch the
        /// instrument can read (shown to the user, and a smaller patch is refused on save);
        /// isNewBar starts an empty bar instead of editing one set through ColorBar.
        /// </summary>
        public SpecJobColorBarDlg(double minPatchWidth_mm, double minPatchHeight_mm, bool isNewBar)
        {
            InitializeComponent();
            m_tabber = new Zalterix.CommonControls.Tabber(this);

            m_canEdit = true;

            minPatchSizeLabel.Text = string.Format("Min. {0:F1} x {1:F1} mm", minPatchWidth_mm, minPatchHeight_mm);

            initSwatchEventHandlers();
            patchesPerRowDial.ValueChanged += patchesPerRowDial_ValueChanged;
            numRowsDial.ValueChanged += numRowsDial_ValueChanged;
            patchWidthDial.ValueChanged += patchWidthDial_ValueChanged;
            patchHeightDial.ValueChanged += patchHeightDial_ValueChanged;
            spacerDial.ValueChanged += SpacerDial_ValueChanged;
            repeatAcrossButton.Click += repeatAcrossButton_Click;
            repeatDownButton.Click += repeatDownButton_Click;
            reverseButton.Click += reverseButton_Click;
            clearAllButton.Click += clearAllButton_Click;
            grayComboBox.SelectedIndexChanged += GrayComboBox_SelectedIndexChanged;
            patchPanel.LayoutChanged += patchPanel_LayoutChanged;
            hookMetricsCheckBoxes(this);

            if (isNewBar)
                Text = "New Color Bar";
            updateControls();
        }

        /// <summary>The reporting-metric check boxes refresh the patch panel's report marks.</summary>
        private void hookMetricsCheckBoxes(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                CheckBox cb = c as CheckBox;
                if (cb != null && cb.Name.EndsWith("CheckBox", StringComparison.Ordinal))
                    cb.CheckedChanged += MetricsCheckBox_CheckedChanged;
                else if (c.HasChildren)
                    hookMetricsCheckBoxes(c);
            }
        }
    }
}
