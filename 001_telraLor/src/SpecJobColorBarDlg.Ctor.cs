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
            // The tint columns' dot percents are the user's, as the tint labels' clicks store them.
            telraLor.Properties.Settings settings = telraLor.Properties.Settings.UserSettings;
            ProcessDotPercent1 = settings.ProcessDotPercent1;
            ProcessDotPercent2 = settings.ProcessDotPercent2;
            ProcessDotPercent3 = settings.ProcessDotPercent3;
            ProcessDotPercent4 = settings.ProcessDotPercent4;
            SpotDotPercent1 = settings.SpotDotPercent1;
            SpotDotPercent2 = settings.SpotDotPercent2;
            SpotDotPercent3 = settings.SpotDotPercent3;
            SpotDotPercent4 = settings.SpotDotPercent4;
            // The swatch rows hold the solids of m_processColorTypes and m_spotColorTypes, in that
            // order, and their tints, as the colour picker's rows do; a bar's own solids replace them.
            Zalterix.Object.ColorObject[] process = ColorPickerDlg.createDefaultProcessColors(), spots = ColorPickerDlg.createDefaultSpotColors();
            for (int i = 0; i < process.Length; i++)
            {
                ColorPickerDlg.setSolidAndTintPatches(process[i], findProcessSolidSwatchAtIndex(i), findProcessDotSwatch1AtIndex(i),
                    findProcessDotSwatch2AtIndex(i), findProcessDotSwatch3AtIndex(i), findProcessDotSwatch4AtIndex(i));
                ColorPickerDlg.setSolidAndTintPatches(spots[i], findSpotSolidSwatchAtIndex(i), findSpotDotSwatch1AtIndex(i),
                    findSpotDotSwatch2AtIndex(i), findSpotDotSwatch3AtIndex(i), findSpotDotSwatch4AtIndex(i));
            }
            ColorPickerDlg.setPaperOverprintAndGrayPatches(PAP_swatch, MY_swatch, CY_swatch, CM_swatch, CMY_swatch, HC_swatch, HR_swatch, SC_swatch);
            No_swatch.Patch = new Zalterix.Object.Patch();

            m_canEdit = true;

            minPatchSizeLabel.Text = string.Format("Min. {0:F1} x {1:F1} mm", minPatchWidth_mm, minPatchHeight_mm);
            // The patch size and spacer dials hold the user's units (PatchWidth_mm converts them).
            patchWidthUnits.Text = patchHeightUnits.Text = spacerUnits.Text = Zalterix.CommonDialogs.UnitConverter.UserUnits;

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

        /// <summary>
        /// Mono: Select Color Bar shows the editor with itself as owner (Mono places an ownerless
        /// dialog by its cascade, 22 px further each time), and a CenterParent dialog is not kept
        /// inside the screen's working area as Windows keeps it, so the editor, centred on the
        /// smaller Select Color Bar, is moved in.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            GUITools.KeepInsideWorkingArea(this);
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
