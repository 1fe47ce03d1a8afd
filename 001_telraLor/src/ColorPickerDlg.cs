using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    public partial class ColorPickerDlg : Form
    {
        /// <summary>
        /// Lets the user pick the colour of a region: a process or spot solid, one of its tints
        /// (the tint labels set the dot percentages), paper, an overprint or a gray patch.
        /// showSide shows the press side (operator / gear) choice.
        /// </summary>
        public ColorPickerDlg(bool showSide)
        {
            InitializeComponent();
            sideBox.Visible = showSide;

            ColorObject[] process = createDefaultProcessColors();
            for (int i = 0; i < process.Length; i++)
                setSolidAndTintPatches(process[i], findProcessSolidSwatchAtIndex(i),
                    findProcessDotSwatch1AtIndex(i), findProcessDotSwatch2AtIndex(i),
                    findProcessDotSwatch3AtIndex(i), findProcessDotSwatch4AtIndex(i));
            ColorObject[] spots = createDefaultSpotColors();
            for (int i = 0; i < spots.Length; i++)
                setSolidAndTintPatches(spots[i], findSpotSolidSwatchAtIndex(i),
                    findSpotDotSwatch1AtIndex(i), findSpotDotSwatch2AtIndex(i),
                    findSpotDotSwatch3AtIndex(i), findSpotDotSwatch4AtIndex(i));

            setPaperOverprintAndGrayPatches(PAP_swatch, MY_swatch, CY_swatch, CM_swatch, CMY_swatch, HC_swatch, HR_swatch, SC_swatch);

            tintLabel1.Click += tintLabel_Click;
            tintLabel2.Click += tintLabel_Click;
            tintLabel3.Click += tintLabel_Click;
            tintLabel4.Click += tintLabel_Click;
            spotTintLabel1.Click += spotTintLabel_Click;
            spotTintLabel2.Click += spotTintLabel_Click;
            spotTintLabel3.Click += spotTintLabel_Click;
            spotTintLabel4.Click += spotTintLabel_Click;

            initSwatchEventHandlers();
            refreshProcessTintSwatches();
            refreshSpotTintSwatches();
            updateControls();
        }

        /// <summary>The paper, overprint and gray swatches' patches (also the colour bar editor's).</summary>
        internal static void setPaperOverprintAndGrayPatches(PatchControl PAP_swatch, PatchControl MY_swatch, PatchControl CY_swatch, PatchControl CM_swatch,
            PatchControl CMY_swatch, PatchControl HC_swatch, PatchControl HR_swatch, PatchControl SC_swatch)
        {
            ColorSpecification spec = new ColorSpecification();
            ColorObject paper = CreateColorObject(ColorCMYKPlusN.ColorType.Undefined, Color.White, spec);
            paper.ObjectType = ColorObjectType.Substrate;
            paper.Name = "Paper";
            PAP_swatch.Patch = new Patch(paper);
            MY_swatch.Patch = new Patch(CreateColorObject(ColorCMYKPlusN.ColorType.MY, Color.Red, spec));
            CY_swatch.Patch = new Patch(CreateColorObject(ColorCMYKPlusN.ColorType.CY, Color.Green, spec));
            CM_swatch.Patch = new Patch(CreateColorObject(ColorCMYKPlusN.ColorType.CM, Color.Blue, spec));
            CMY_swatch.Patch = new Patch(CreateColorObject(ColorCMYKPlusN.ColorType.CMY, Color.FromArgb(40, 40, 40), spec));
            // The G7 gray patches: highlight contrast, highlight range and shadow contrast.
            HC_swatch.Patch = new Patch(CreateColorObject(ColorCMYKPlusN.ColorType.CMY25, Color.FromArgb(190, 190, 190), spec));
            HR_swatch.Patch = new Patch(CreateColorObject(ColorCMYKPlusN.ColorType.CMY50, Color.FromArgb(128, 128, 128), spec));
            SC_swatch.Patch = new Patch(CreateColorObject(ColorCMYKPlusN.ColorType.CMY75, Color.FromArgb(70, 70, 70), spec));
        }

        internal static void setSolidAndTintPatches(ColorObject solid, PatchControl solidSwatch, params PatchControl[] tintSwatches)
        {
            if (solidSwatch == null) return;
            solidSwatch.Patch = new Patch(solid);
            foreach (PatchControl tint in tintSwatches)
                if (tint != null)
                    tint.Patch = new Patch(new ColorObject(solid));
        }
    }
}
