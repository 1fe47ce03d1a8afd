/*
 * Builds a WinForms panel of color-assignment rows, one per color type that a job's color bar
 * needs, and reads the user's assignments back as color objects. LoadColorsFromJob appends rows
 * through addColorTypeAssignRow, which copies the designer-made row 1 controls and then fills the
 * new row through InsertColor. Auto-calculated rows show their color but offer no copy or clear
 * button. Each row is found later only by control name (destLabelN, destPanelN, destSwatchN,
 * destNameN, destCopyButtonN, destClearButtonN, where N is the row index plus one), and the swatch
 * label's Tag holds the row's color. Row label text from DestLabelTextFromColorOut is parsed back
 * by GetColorObjects, so the label format and that parsing must change together.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.CommonControls.Properties;
using Zalterix.Object;

namespace Zalterix.CommonControls.OpenColor;

public class OpenColorAssignColorTypesPanel : UserControl
{
    private const string NoneSelected = "None selected";

    private const string AutoCalculated = "AUTO CALCULATED";

    /// <summary>
    /// Number of rows built so far. Valid row indexes run from 0 to this count minus one, and the
    /// control name suffixes run from 1 to this count. It starts at 0 even though the designer row
    /// 1 controls already exist; the first addColorTypeAssignRow call takes over that row instead
    /// of creating one.
    /// </summary>
    private int m_colorTypesRowCount;

    /// <summary>
    /// Set only by LoadColorsFromJob. GetColorObjects(true) reads it, so that call needs a job to
    /// have been loaded first.
    /// </summary>
    private Job _job;

    private System.ComponentModel.IContainer components;

    private Label destSwatch1;

    private Label destName1;

    private Button destCopyButton1;

    private Label destLabel1;

    private Button destClearButton1;

    private Panel destPanel1;

    public int ColorRowCount => m_colorTypesRowCount;

    /// <summary>
    /// Raised by InsertColor for every row added, by a clear click, and once per RemoveAll.
    /// </summary>
    public event EventHandler DataChanged;

    /// <summary>
    /// Raised with CopyClickEventArgs carrying the zero-based index of the clicked row.
    /// </summary>
    public event EventHandler CopyClicked;

    /// <summary>
    /// Only the designer row 1 buttons are wired here. Buttons for later rows get their handlers
    /// when addColorTypeAssignRow creates them.
    /// </summary>
    public OpenColorAssignColorTypesPanel()
    {
        InitializeComponent();
        destCopyButton1.Click += CopyButton_Click;
        destClearButton1.Click += ClearButton_Click;
    }

    private string destLabelTextFromColor(ColorObject color)
    {
        return DestLabelTextFromColorOut(color);
    }

    /// <summary>
    /// Builds the row label text, which colorTypeFromDestIndex and colorObjectTypeFromDestIndex
    /// later parse. Substrates give "Substrate", the four gray types give "CMY (n%)", and every
    /// other type gives its enum name. A dot percent below 100 is truncated to an int and appended:
    /// a K patch at 50.7 gives "K (50%)", while a solid at 100 gives just "K".
    /// </summary>
    public static string DestLabelTextFromColorOut(ColorObject color)
    {
        string text = string.Empty;
        if (color.IsSubstrate)
        {
            text = "Substrate";
        }
        else
        {
            switch (color.GetColorType())
            {
                case ColorCMYKPlusN.ColorType.CMY25:
                    text = "CMY (25%)";
                    break;
                case ColorCMYKPlusN.ColorType.CMY50:
                    text = "CMY (50%)";
                    break;
                case ColorCMYKPlusN.ColorType.CMY75:
                    text = "CMY (75%)";
                    break;
                case ColorCMYKPlusN.ColorType.CMY:
                    text = "CMY (100%)";
                    break;
                default:
                    {
                        text = color.GetColorType().ToString();
                        int dotPercent = (int)color.GetDotPercent();
                        if (dotPercent < 100)
                        {
                            text += $" ({dotPercent:D}%)";
                        }

                        break;
                    }
            }
        }

        return text;
    }

    /// <summary>
    /// Fills row index with a color. It does nothing, and raises no event, when the index is out of
    /// range or the color is null. The swatch Tag is set to the color even when the row is shown as
    /// empty, so GetColorObjects still returns that color until the row is cleared.
    /// </summary>
    private void InsertColor(ColorObject color, int index, bool keepSwatchWhite, bool densityAllowed = false, bool autoCalculated = false)
    {
        if (index >= 0 && index < m_colorTypesRowCount && color != null)
        {
            Label swatchLabel = findDestSwatchAtIndex(index);
            if (swatchLabel != null)
            {
                swatchLabel.Tag = color;
                // An empty row shows the panel background instead of the color, so only
                // auto-calculated rows show their color at load.
                swatchLabel.BackColor = keepSwatchWhite ? BackColor : color.GetColor();
            }

            Label nameLabel = findDestNameAtIndex(index);
            if (nameLabel != null)
            {
                if (autoCalculated)
                {
                    nameLabel.ForeColor = Color.Black;
                    nameLabel.Text = "AUTO CALCULATED";
                }
                else if ((keepSwatchWhite || (color.IsOverprint && color.ColorValues.Length <= 1)) ? true : false)
                {
                    nameLabel.ForeColor = Color.Gray;
                    nameLabel.Text = "None selected";
                }
                else
                {
                    nameLabel.ForeColor = Color.Black;
                    nameLabel.Text = color.Name;
                }
            }

            Button clearButton = findDestClearButtonAtIndex(index);
            if (clearButton != null)
            {
                // Clear is offered only on a row that shows a real assigned name. It depends on
                // nameLabel having been set just above.
                clearButton.Visible = nameLabel != null && nameLabel.Text != "None selected" && !autoCalculated;
            }

            Button copyButton = findDestCopyButtonAtIndex(index);
            if (copyButton != null)
            {
                copyButton.Visible = !autoCalculated;
            }

            this.DataChanged?.Invoke(this, new EventArgs());
        }
    }

    /// <summary>
    /// Appends one row for the color. addColorTypeAssignRow passes !autoCalculated as
    /// keepSwatchWhite, so assignable rows start as "None selected" with a blank swatch, and
    /// auto-calculated rows show the color under "AUTO CALCULATED".
    /// </summary>
    private void addColorTypeAssignRow(ColorObject color, bool autoCalculated = false)
    {
        // The first row reuses the designer controls, so only its label text changes and no
        // controls are created.
        if (m_colorTypesRowCount == 0)
        {
            destLabel1.Text = destLabelTextFromColor(color);
            m_colorTypesRowCount++;
            InsertColor(color, 0, !autoCalculated, densityAllowed: false, autoCalculated);
            return;
        }

        // Vertical distance between rows: the 28-pixel button height plus its 6+6 margin gives 40.
        // For the third row (count 2), the copy button Top is 9 + 2 * 40 = 89.
        int rowPitch = destCopyButton1.Height + destCopyButton1.Margin.Vertical;
        AutoScrollOffset = new Point(0, 0);
        Button copyButton = new Button();
        // The suffix is count + 1 before the increment, so it matches index + 1 of the row being
        // made. The find helpers and click handlers depend on this naming.
        copyButton.Name = "destCopyButton" + (m_colorTypesRowCount + 1);
        copyButton.Cursor = destCopyButton1.Cursor;
        copyButton.FlatStyle = destCopyButton1.FlatStyle;
        copyButton.FlatAppearance.BorderColor = destCopyButton1.FlatAppearance.BorderColor;
        copyButton.FlatAppearance.BorderSize = destCopyButton1.FlatAppearance.BorderSize;
        copyButton.BackColor = destCopyButton1.BackColor;
        copyButton.ForeColor = destCopyButton1.ForeColor;
        copyButton.UseVisualStyleBackColor = destCopyButton1.UseVisualStyleBackColor;
        copyButton.Size = destCopyButton1.Size;
        copyButton.Image = destCopyButton1.Image;
        copyButton.Left = destCopyButton1.Left;
        copyButton.Top = destCopyButton1.Top + m_colorTypesRowCount * rowPitch;
        copyButton.Click += CopyButton_Click;
        Controls.Add(copyButton);
        Label typeLabel = new Label();
        typeLabel.Name = "destLabel" + (m_colorTypesRowCount + 1);
        typeLabel.ForeColor = destLabel1.ForeColor;
        typeLabel.Text = destLabelTextFromColor(color);
        typeLabel.AutoSize = destLabel1.AutoSize;
        typeLabel.Font = destLabel1.Font;
        typeLabel.Left = destLabel1.Left;
        typeLabel.Top = destLabel1.Top + m_colorTypesRowCount * rowPitch;
        typeLabel.TextAlign = destLabel1.TextAlign;
        typeLabel.Size = destLabel1.Size;
        Controls.Add(typeLabel);
        Panel rowPanel = new Panel();
        rowPanel.Name = "destPanel" + (m_colorTypesRowCount + 1);
        rowPanel.Size = destPanel1.Size;
        rowPanel.Left = destPanel1.Left;
        rowPanel.Top = destPanel1.Top + m_colorTypesRowCount * rowPitch;
        rowPanel.BackColor = destPanel1.BackColor;
        rowPanel.Padding = destPanel1.Padding;
        // The swatch and name labels go inside the row panel, not the user control.
        // findDestSwatchAtIndex and findDestNameAtIndex search there.
        Controls.Add(rowPanel);
        Label swatchLabel = new Label();
        swatchLabel.Name = "destSwatch" + (m_colorTypesRowCount + 1);
        swatchLabel.BackColor = destSwatch1.BackColor;
        swatchLabel.BorderStyle = destSwatch1.BorderStyle;
        swatchLabel.AutoSize = destSwatch1.AutoSize;
        swatchLabel.Size = destSwatch1.Size;
        swatchLabel.Dock = DockStyle.Left;
        rowPanel.Controls.Add(swatchLabel);
        Label nameLabel = new Label();
        nameLabel.Name = "destName" + (m_colorTypesRowCount + 1);
        nameLabel.BackColor = destName1.BackColor;
        nameLabel.BorderStyle = destName1.BorderStyle;
        nameLabel.Anchor = destName1.Anchor;
        nameLabel.TextAlign = destName1.TextAlign;
        nameLabel.AutoEllipsis = destName1.AutoEllipsis;
        nameLabel.Font = destName1.Font;
        nameLabel.ForeColor = destName1.ForeColor;
        nameLabel.Size = destName1.Size;
        nameLabel.AutoSize = destName1.AutoSize;
        nameLabel.Text = destName1.Text;
        nameLabel.Dock = DockStyle.Fill;
        rowPanel.Controls.Add(nameLabel);
        // WinForms docks the control at the back of the z-order first. Sending the swatch back
        // lets it take the left edge before the Fill name label takes the rest of the panel.
        swatchLabel.SendToBack();
        Button clearButton = new Button();
        clearButton.Name = "destClearButton" + (m_colorTypesRowCount + 1);
        clearButton.Cursor = destClearButton1.Cursor;
        clearButton.FlatStyle = destClearButton1.FlatStyle;
        clearButton.FlatAppearance.BorderColor = destClearButton1.FlatAppearance.BorderColor;
        clearButton.FlatAppearance.BorderSize = destClearButton1.FlatAppearance.BorderSize;
        clearButton.FlatAppearance.MouseDownBackColor = destClearButton1.FlatAppearance.MouseDownBackColor;
        clearButton.FlatAppearance.MouseOverBackColor = destClearButton1.FlatAppearance.MouseOverBackColor;
        clearButton.BackColor = destClearButton1.BackColor;
        clearButton.ForeColor = destClearButton1.ForeColor;
        clearButton.Image = destClearButton1.Image;
        clearButton.Size = destClearButton1.Size;
        clearButton.Left = destClearButton1.Left;
        clearButton.Top = destClearButton1.Top + m_colorTypesRowCount * rowPitch;
        clearButton.Click += ClearButton_Click;
        clearButton.Visible = destClearButton1.Visible;
        Controls.Add(clearButton);
        // The count is raised before InsertColor because InsertColor rejects any index not below
        // the count.
        m_colorTypesRowCount++;
        InsertColor(color, m_colorTypesRowCount - 1, !autoCalculated, densityAllowed: false, autoCalculated);
    }

    /// <summary>
    /// Strips the "destCopyButton" prefix and parses the rest as a one-based row number. For
    /// example, "destCopyButton3" gives row index 2. A name that does not parse raises nothing.
    /// </summary>
    private void CopyButton_Click(object sender, EventArgs e)
    {
        Button button = sender as Button;
        string prefix = "destCopyButton";
        string suffix = button.Name.Remove(0, prefix.Length);
        if (int.TryParse(suffix, out var result))
        {
            result--;
            this.CopyClicked?.Invoke(this, new CopyClickEventArgs(result));
        }
    }

    /// <summary>
    /// Returns the first row whose name reads "None selected", or -1 when every row is assigned or
    /// auto-calculated.
    /// </summary>
    public int IndexOfNextEmptyRow()
    {
        for (int i = 0; i < m_colorTypesRowCount; i++)
        {
            if (findDestNameAtIndex(i).Text.Equals("None selected"))
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Assigns a color to a row, such as one chosen after a copy click. Unlike InsertColor it has
    /// no range or null check and raises no DataChanged. It also lines the clear button up with the
    /// row panel's top.
    /// </summary>
    public void SetColorAtRow(ColorObject color, int rowIndex)
    {
        Label swatchLabel = findDestSwatchAtIndex(rowIndex);
        if (swatchLabel != null)
        {
            swatchLabel.Tag = color;
            swatchLabel.BackColor = color.GetColor();
        }

        Label nameLabel = findDestNameAtIndex(rowIndex);
        if (nameLabel != null)
        {
            nameLabel.ForeColor = Color.Black;
            nameLabel.Text = color.Name;
        }

        Button clearButton = findDestClearButtonAtIndex(rowIndex);
        if (clearButton != null)
        {
            clearButton.Show();
            Panel rowPanel = findDestPanelAtIndex(rowIndex);
            clearButton.Top = rowPanel.Top;
        }
    }

    /// <summary>
    /// Empties one assignable row and drops its Tag, so GetColorObjects skips the row afterwards. A
    /// name that does not parse leaves result at 0, giving index -1, which the range check rejects.
    /// </summary>
    private void ClearButton_Click(object sender, EventArgs e)
    {
        Button clearButton = sender as Button;
        string suffix = clearButton.Name.Replace("destClearButton", "");
        int result = 0;
        int.TryParse(suffix, out result);
        int rowIndex = result - 1;
        if (rowIndex < 0 || rowIndex >= m_colorTypesRowCount)
        {
            return;
        }

        Label swatchLabel = findDestSwatchAtIndex(rowIndex);
        if (swatchLabel != null)
        {
            swatchLabel.Tag = null;
            swatchLabel.BackColor = Color.White;
        }

        Label nameLabel = findDestNameAtIndex(rowIndex);
        if (nameLabel != null)
        {
            nameLabel.Text = "None selected";
            nameLabel.ForeColor = Color.Gray;
        }

        if (clearButton != null)
        {
            clearButton.Hide();
        }

        Button copyButton = findDestCopyButtonAtIndex(rowIndex);
        if (copyButton != null)
        {
            copyButton.Enabled = true;
        }

        this.DataChanged?.Invoke(this, new EventArgs());
    }

    /// <summary>
    /// Empties every row except the auto-calculated ones, whose colors stay in place. It raises
    /// DataChanged once at the end, not once per row.
    /// </summary>
    public void RemoveAll()
    {
        for (int rowIndex = 0; rowIndex < m_colorTypesRowCount; rowIndex++)
        {
            Label nameLabel = findDestNameAtIndex(rowIndex);
            if (nameLabel == null || !(nameLabel.Text == "AUTO CALCULATED"))
            {
                Label swatchLabel = findDestSwatchAtIndex(rowIndex);
                if (swatchLabel != null)
                {
                    swatchLabel.Tag = null;
                    swatchLabel.BackColor = Color.White;
                }

                if (nameLabel != null)
                {
                    nameLabel.Text = "None selected";
                    nameLabel.ForeColor = Color.Gray;
                }

                Button clearButton = findDestClearButtonAtIndex(rowIndex);
                if (clearButton != null)
                {
                    clearButton.Hide();
                }

                Button copyButton = findDestCopyButtonAtIndex(rowIndex);
                if (copyButton != null)
                {
                    copyButton.Enabled = true;
                }
            }
        }

        DataChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Appends rows in a fixed order: substrates (auto), solids (assignable), any missing C/M/Y/K
    /// placeholders, overprints (auto), sorted gray balance (auto), then K 25/50/75 tints. Rows are
    /// added after any that already exist, and row indexes follow this order.
    /// </summary>
    public void LoadColorsFromJob(Job job)
    {
        _job = job;
        ColorObject[] substrates = new ColorObject[0];
        if (job.AllowSubstrateDE || job.EnableColorDrive)
        {
            substrates = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_SUBSTRATE);
        }

        foreach (ColorObject color in substrates)
        {
            addColorTypeAssignRow(color, autoCalculated: true);
        }

        ColorObject[] colors = new ColorObject[0];
        if (job.AllowSpotSolidsDD || job.AllowSpotSolidsDE || job.AllowProcessSolidsDD || job.AllowProcessSolidsDE || job.EnableColorDrive)
        {
            colors = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_SOLIDS);
        }

        ColorObject[] solids = colors;
        for (int j = 0; j < solids.Length; j++)
        {
            ColorObject solid = solids[j];
            addColorTypeAssignRow(solid);
        }

        // When the bar has gray balance or overprint patches, a 100% placeholder is added for each
        // of C, M, Y and K not found among the loaded solids, with Id -2. If the solid flags are
        // all off, colors is empty and all four are added.
        if (job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_GRAYBAL).Any() || job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_OVERPRINTS).Any())
        {
            ColorObject[] solidColors = colors;
            if (solidColors.All((ColorObject s) => s.GetColorType() != ColorCMYKPlusN.ColorType.C))
            {
                ColorObject cyanPlaceholder = new ColorObject();
                cyanPlaceholder.AddCMYKPlusN(new ColorCMYKPlusN(100.0, 0.0, 0.0, 0.0));
                cyanPlaceholder.Id = -2;
                addColorTypeAssignRow(cyanPlaceholder);
            }

            solidColors = colors;
            if (solidColors.All((ColorObject s) => s.GetColorType() != ColorCMYKPlusN.ColorType.M))
            {
                ColorObject magentaPlaceholder = new ColorObject();
                magentaPlaceholder.AddCMYKPlusN(new ColorCMYKPlusN(0.0, 100.0, 0.0, 0.0));
                magentaPlaceholder.Id = -2;
                addColorTypeAssignRow(magentaPlaceholder);
            }

            solidColors = colors;
            if (solidColors.All((ColorObject s) => s.GetColorType() != ColorCMYKPlusN.ColorType.Y))
            {
                ColorObject yellowPlaceholder = new ColorObject();
                yellowPlaceholder.AddCMYKPlusN(new ColorCMYKPlusN(0.0, 0.0, 100.0, 0.0));
                yellowPlaceholder.Id = -2;
                addColorTypeAssignRow(yellowPlaceholder);
            }

            solidColors = colors;
            if (solidColors.All((ColorObject s) => s.GetColorType() != ColorCMYKPlusN.ColorType.K))
            {
                ColorObject blackPlaceholder = new ColorObject();
                blackPlaceholder.AddCMYKPlusN(new ColorCMYKPlusN(0.0, 0.0, 0.0, 100.0));
                blackPlaceholder.Id = -2;
                addColorTypeAssignRow(blackPlaceholder);
            }
        }

        colors = new ColorObject[0];
        if (job.AllowOverprintsDE || job.AllowOverprintsTrap || job.EnableColorDrive)
        {
            colors = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_OVERPRINTS);
        }

        ColorObject[] overprints = colors;
        for (int k = 0; k < overprints.Length; k++)
        {
            ColorObject overprint = overprints[k];
            addColorTypeAssignRow(overprint, autoCalculated: true);
        }

        colors = new ColorObject[0];
        if (job.AllowGrayBalanceDE || job.AllowG7DLCh || job.EnableColorDrive)
        {
            colors = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_GRAYBAL);
        }

        // The sorted array keeps the input length, and its unused slots are null, so they are
        // skipped below.
        colors = sortGrayBalanceColors(colors);
        foreach (ColorObject gray in colors)
        {
            if (gray != null)
            {
                addColorTypeAssignRow(gray, autoCalculated: true);
            }
        }

        // The K tint rows exist only for G7 jobs. For each of 25, 50 and 75 percent, only the
        // first matching patch index is used, and only when it lies within the patch array.
        if (!job.AllowG7DLCh)
        {
            return;
        }

        int[] k25Indexes = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 25.0);
        int[] k50Indexes = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 50.0);
        int[] k75Indexes = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 75.0);
        if (k25Indexes.Length != 0 && k25Indexes[0] >= 0 && k25Indexes[0] < job.ColorBar.Patches.Length)
        {
            ColorObject k25Color = job.ColorBar.Patches[k25Indexes[0]].ColorObject;
            addColorTypeAssignRow(k25Color);
        }

        if (k50Indexes.Length != 0 && k50Indexes[0] >= 0 && k50Indexes[0] < job.ColorBar.Patches.Length)
        {
            ColorObject k50Color = job.ColorBar.Patches[k50Indexes[0]].ColorObject;
            addColorTypeAssignRow(k50Color);
        }

        if (k75Indexes.Length != 0 && k75Indexes[0] >= 0 && k75Indexes[0] < job.ColorBar.Patches.Length)
        {
            ColorObject k75Color = job.ColorBar.Patches[k75Indexes[0]].ColorObject;
            addColorTypeAssignRow(k75Color);
        }
    }

    private ColorObject[] sortGrayBalanceColors(ColorObject[] grays)
    {
        return SortGrayBalanceColorsOut(grays);
    }

    /// <summary>
    /// Returns at most one gray of each of CMY25, CMY50, CMY75 and CMY, in that order, in an array
    /// the same length as the input. Only the first match of each type is taken. Input [CMY, CMY25,
    /// X] gives [CMY25, CMY, null]. Empty input returns an empty array at once because the count 0
    /// already reaches the length.
    /// </summary>
    public static ColorObject[] SortGrayBalanceColorsOut(ColorObject[] grays)
    {
        int count = 0;
        ColorObject[] sorted = new ColorObject[grays.Length];
        ColorObject[] candidates = grays;
        foreach (ColorObject gray in candidates)
        {
            if (gray.GetColorType() == ColorCMYKPlusN.ColorType.CMY25)
            {
                sorted[count++] = gray;
                break;
            }
        }

        if (count >= grays.Length)
        {
            return sorted;
        }

        candidates = grays;
        foreach (ColorObject gray in candidates)
        {
            if (gray.GetColorType() == ColorCMYKPlusN.ColorType.CMY50)
            {
                sorted[count++] = gray;
                break;
            }
        }

        if (count >= grays.Length)
        {
            return sorted;
        }

        candidates = grays;
        foreach (ColorObject gray in candidates)
        {
            if (gray.GetColorType() == ColorCMYKPlusN.ColorType.CMY75)
            {
                sorted[count++] = gray;
                break;
            }
        }

        if (count >= grays.Length)
        {
            return sorted;
        }

        candidates = grays;
        foreach (ColorObject gray in candidates)
        {
            if (gray.GetColorType() == ColorCMYKPlusN.ColorType.CMY)
            {
                sorted[count++] = gray;
                break;
            }
        }

        return sorted;
    }

    /// <summary>
    /// Builds result objects from every non-auto row whose swatch Tag holds a color. It changes
    /// those tagged objects in place: it sets their object type and color type from the row label
    /// text.
    /// </summary>
    public ColorObject[] GetColorObjects(bool onlyColorBar = false)
    {
        System.Collections.Generic.List<ColorObject> list = new System.Collections.Generic.List<ColorObject>();
        // The job is touched only when onlyColorBar is true, thanks to short-circuit evaluation.
        // Otherwise barSolids is empty and filters nothing.
        ColorObject[] barSolids = (onlyColorBar && (_job.AllowSpotSolidsDD || _job.AllowSpotSolidsDE || _job.AllowProcessSolidsDD || _job.AllowProcessSolidsDE || _job.EnableColorDrive)) ? _job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_SOLIDS) : Array.Empty<ColorObject>();
        for (int i = 0; i < m_colorTypesRowCount; i++)
        {
            Label nameLabel = findDestNameAtIndex(i);
            if (nameLabel == null || !(nameLabel.Text == "AUTO CALCULATED"))
            {
                Label swatchLabel = findDestSwatchAtIndex(i);
                if (swatchLabel != null && swatchLabel.Tag != null && swatchLabel.Tag is ColorObject)
                {
                    ColorObject colorObject = swatchLabel.Tag as ColorObject;
                    Label typeLabel = findDestLabelAtIndex(i);
                    colorObject.ObjectType = colorObjectTypeFromDestIndex(i);
                    // Any existing CMYKPlusN value is replaced with one typed from the label, and
                    // then another typed value is added below.
                    if (colorObject.HasColorValueType(ColorValueType.CMYKPlusN))
                    {
                        colorObject.SetCMYKPlusN(new ColorCMYKPlusN(colorTypeFromDestIndex(i)));
                    }

                    if (typeLabel.Text.Contains("K ("))
                    {
                        string labelText = typeLabel.Text;
                        // Label text maps to a percent: "K (25%)" gives 25, "K (50%)" gives 50,
                        // and any other "K (" label gives 75.
                        double percent = ((labelText == "K (25%)") ? 25.0 : ((labelText == "K (50%)") ? 50.0 : 75.0));
                        colorObject.AddCMYKPlusN(new ColorCMYKPlusN(colorTypeFromDestIndex(i), percent));
                    }
                    else
                    {
                        colorObject.AddCMYKPlusN(new ColorCMYKPlusN(colorTypeFromDestIndex(i)));
                    }

                    ColorCMYKPlusN.ColorType colorType = colorObject.GetColorType();
                    // With onlyColorBar, a C, M, Y or K row is kept only if the bar's solids
                    // contain a color of that type. This drops placeholders for process colors the
                    // bar lacks. Every other type is always kept.
                    if (!onlyColorBar || (colorType != ColorCMYKPlusN.ColorType.C && colorType != ColorCMYKPlusN.ColorType.M && colorType != ColorCMYKPlusN.ColorType.Y && colorType != ColorCMYKPlusN.ColorType.K) || !barSolids.All((ColorObject s) => s.GetColorType() != colorObject.GetColorType()))
                    {
                        list.Add(colorObject);
                    }
                }
            }
        }

        ColorObject[] result = new ColorObject[list.Count];
        list.CopyTo(result);
        return result;
    }

    /// <summary>
    /// Each out value is null when no returned object has that type. ToDictionary throws if two
    /// returned objects share a color type.
    /// </summary>
    public void TryGetCmyk(out ColorObject cyan, out ColorObject magenta, out ColorObject yellow, out ColorObject black)
    {
        System.Collections.Generic.Dictionary<ColorCMYKPlusN.ColorType, ColorObject> dictionary = GetColorObjects().ToDictionary((ColorObject c) => c.GetColorType());
        dictionary.TryGetValue(ColorCMYKPlusN.ColorType.C, out cyan);
        dictionary.TryGetValue(ColorCMYKPlusN.ColorType.M, out magenta);
        dictionary.TryGetValue(ColorCMYKPlusN.ColorType.Y, out yellow);
        dictionary.TryGetValue(ColorCMYKPlusN.ColorType.K, out black);
    }

    /// <summary>
    /// A row counts as a substrate only by its label text, which DestLabelTextFromColorOut sets to
    /// "Substrate".
    /// </summary>
    private ColorObjectType colorObjectTypeFromDestIndex(int index)
    {
        if (findDestLabelAtIndex(index).Text.Contains("Substrate"))
        {
            return ColorObjectType.Substrate;
        }

        return ColorObjectType.Standard;
    }

    /// <summary>
    /// Reverses DestLabelTextFromColorOut. A plain enum name such as "C" parses directly, the CMY
    /// and K percent labels map through the chain, and any other text yields (ColorType)(-1).
    /// </summary>
    private ColorCMYKPlusN.ColorType colorTypeFromDestIndex(int index)
    {
        Label label = findDestLabelAtIndex(index);
        ColorCMYKPlusN.ColorType result = (ColorCMYKPlusN.ColorType)(-1);
        if (!Enum.TryParse<ColorCMYKPlusN.ColorType>(label.Text, out result))
        {
            result = ((!(label.Text == "CMY (25%)")) ? ((!(label.Text == "CMY (50%)")) ? ((!(label.Text == "CMY (75%)")) ? ((!(label.Text == "CMY (100%)")) ? ((!(label.Text == "K (25%)")) ? ((!(label.Text == "K (50%)")) ? ((!(label.Text == "K (75%)")) ? ((ColorCMYKPlusN.ColorType)(-1)) : ColorCMYKPlusN.ColorType.K) : ColorCMYKPlusN.ColorType.K) : ColorCMYKPlusN.ColorType.K) : ColorCMYKPlusN.ColorType.CMY) : ColorCMYKPlusN.ColorType.CMY75) : ColorCMYKPlusN.ColorType.CMY50) : ColorCMYKPlusN.ColorType.CMY25);
        }

        return result;
    }

    /// <summary>
    /// Like the other find helpers, this does a linear search of Controls by name and returns null
    /// when no control matches. Renaming a row control breaks every lookup for that row.
    /// </summary>
    private Label findDestLabelAtIndex(int index)
    {
        string controlName = "destLabel" + (index + 1);
        foreach (Control control in Controls)
        {
            if (control is Label && controlName == control.Name)
            {
                return control as Label;
            }
        }

        return null;
    }

    private Button findDestCopyButtonAtIndex(int index)
    {
        string controlName = "destCopyButton" + (index + 1);
        foreach (Control control in Controls)
        {
            if (control is Button && controlName == control.Name)
            {
                return control as Button;
            }
        }

        return null;
    }

    private Button findDestClearButtonAtIndex(int index)
    {
        string controlName = "destClearButton" + (index + 1);
        foreach (Control control in Controls)
        {
            if (control is Button && controlName == control.Name)
            {
                return control as Button;
            }
        }

        return null;
    }

    /// <summary>
    /// The swatch lives inside the row panel, so this returns null when the panel is missing.
    /// </summary>
    private Label findDestSwatchAtIndex(int index)
    {
        Panel panel = findDestPanelAtIndex(index);
        if (panel != null)
        {
            string controlName = "destSwatch" + (index + 1);
            foreach (Control control in panel.Controls)
            {
                if (control is Label && controlName == control.Name)
                {
                    return control as Label;
                }
            }
        }

        return null;
    }

    private Panel findDestPanelAtIndex(int index)
    {
        string controlName = "destPanel" + (index + 1);
        foreach (Control control in Controls)
        {
            if (control is Panel && controlName == control.Name)
            {
                return control as Panel;
            }
        }

        return null;
    }

    /// <summary>
    /// Like the swatch lookup, this searches inside the row panel and returns null without it.
    /// </summary>
    private Label findDestNameAtIndex(int index)
    {
        Panel panel = findDestPanelAtIndex(index);
        if (panel != null)
        {
            string controlName = "destName" + (index + 1);
            foreach (Control control in panel.Controls)
            {
                if (control is Label && controlName == control.Name)
                {
                    return control as Label;
                }
            }
        }

        return null;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates row 1, the only designer-made row. addColorTypeAssignRow copies its position, size,
    /// colors and images for every later row, so changing these values changes all rows.
    /// </summary>
    private void InitializeComponent()
    {
        destSwatch1 = new Label();
        destName1 = new Label();
        destCopyButton1 = new Button();
        destLabel1 = new Label();
        destClearButton1 = new Button();
        destPanel1 = new Panel();
        destPanel1.SuspendLayout();
        SuspendLayout();
        destSwatch1.BackColor = Color.FromArgb(250, 250, 250);
        destSwatch1.Dock = DockStyle.Left;
        destSwatch1.ImeMode = ImeMode.NoControl;
        destSwatch1.Location = new Point(1, 1);
        destSwatch1.Margin = new Padding(3, 1, 3, 1);
        destSwatch1.Name = "destSwatch1";
        destSwatch1.Size = new Size(28, 26);
        destSwatch1.TabIndex = 512;
        destName1.AutoEllipsis = true;
        destName1.BackColor = Color.FromArgb(250, 250, 250);
        destName1.Dock = DockStyle.Fill;
        destName1.ForeColor = Color.Gray;
        destName1.ImeMode = ImeMode.NoControl;
        destName1.Location = new Point(29, 1);
        destName1.Name = "destName1";
        destName1.Size = new Size(213, 26);
        destName1.TabIndex = 511;
        destName1.Text = "None selected";
        destName1.TextAlign = ContentAlignment.MiddleLeft;
        destCopyButton1.Cursor = Cursors.Hand;
        destCopyButton1.FlatAppearance.BorderColor = Color.FromArgb(230, 230, 230);
        destCopyButton1.FlatStyle = FlatStyle.Flat;
        destCopyButton1.ForeColor = Color.White;
        destCopyButton1.Image = Resources.arrow_right;
        destCopyButton1.ImeMode = ImeMode.NoControl;
        destCopyButton1.Location = new Point(6, 9);
        destCopyButton1.Margin = new Padding(6);
        destCopyButton1.Name = "destCopyButton1";
        destCopyButton1.Size = new Size(28, 28);
        destCopyButton1.TabIndex = 508;
        destCopyButton1.UseVisualStyleBackColor = true;
        destLabel1.ImeMode = ImeMode.NoControl;
        destLabel1.Location = new Point(36, 8);
        destLabel1.Name = "destLabel1";
        destLabel1.Size = new Size(84, 28);
        destLabel1.TabIndex = 509;
        destLabel1.Text = "CMY (100%)";
        destLabel1.TextAlign = ContentAlignment.MiddleRight;
        destClearButton1.BackColor = Color.Transparent;
        destClearButton1.BackgroundImageLayout = ImageLayout.None;
        destClearButton1.Cursor = Cursors.Hand;
        destClearButton1.FlatAppearance.BorderColor = Color.DarkGray;
        destClearButton1.FlatAppearance.BorderSize = 0;
        destClearButton1.FlatStyle = FlatStyle.Flat;
        destClearButton1.Font = new Font("Segoe UI", 8.25f);
        destClearButton1.ForeColor = Color.White;
        destClearButton1.Image = Resources.reset_sm2;
        destClearButton1.ImeMode = ImeMode.NoControl;
        destClearButton1.Location = new Point(370, 8);
        destClearButton1.Margin = new Padding(0);
        destClearButton1.Name = "destClearButton1";
        destClearButton1.Size = new Size(28, 28);
        destClearButton1.TabIndex = 510;
        destClearButton1.TabStop = false;
        destClearButton1.UseVisualStyleBackColor = false;
        destPanel1.BackColor = Color.FromArgb(230, 230, 230);
        destPanel1.Controls.Add(destName1);
        destPanel1.Controls.Add(destSwatch1);
        destPanel1.Location = new Point(125, 9);
        destPanel1.Name = "destPanel1";
        destPanel1.Padding = new Padding(1);
        destPanel1.Size = new Size(243, 28);
        destPanel1.TabIndex = 513;
        AutoScaleMode = AutoScaleMode.None;
        BackColor = Color.FromArgb(250, 250, 250);
        Controls.Add(destPanel1);
        Controls.Add(destCopyButton1);
        Controls.Add(destLabel1);
        Controls.Add(destClearButton1);
        Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        ForeColor = Color.FromArgb(28, 28, 28);
        Name = "OpenColorAssignColorTypesPanel";
        Size = new Size(405, 383);
        destPanel1.ResumeLayout(false);
        ResumeLayout(false);
    }
}
