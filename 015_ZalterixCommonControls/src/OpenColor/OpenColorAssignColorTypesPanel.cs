using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.CommonControls.Properties;
using Zalterix.Object;

namespace Zalterix.CommonControls.OpenColor;

public class OpenColorAssignColorTypesPanel : UserControl
{
    /// <summary>
    /// Row state is read back from the name label's text, so this string and the "None selected"
    /// literals used below must stay identical.
    /// </summary>
    private const string NoneSelected = "None selected";

    /// <summary>
    /// Rows whose name reads this text are skipped by RemoveAll and GetColorObjects and show no
    /// copy or clear button.
    /// </summary>
    private const string AutoCalculated = "AUTO CALCULATED";

    /// <summary>
    /// Rows are only ever appended; nothing here lowers this count or removes row controls.
    /// </summary>
    private int m_colorTypesRowCount;

    private Job _job;

    private System.ComponentModel.IContainer components;

    private Label destSwatch1;

    private Label destName1;

    private Button destCopyButton1;

    private Label destLabel1;

    private Button destClearButton1;

    private Panel destPanel1;

    public int ColorRowCount => m_colorTypesRowCount;

    public event EventHandler DataChanged;

    public event EventHandler CopyClicked;

    public OpenColorAssignColorTypesPanel()
    {
        InitializeComponent();
        destCopyButton1.Click += CopyButton_Click;
        destClearButton1.Click += ClearButton_Click;
    }

    /// <summary>
    /// Whatever text this returns is parsed back by colorTypeFromDestIndex and
    /// colorObjectTypeFromDestIndex, so the two formats must change together.
    /// </summary>
    private string destLabelTextFromColor(ColorObject color)
    {
        return DestLabelTextFromColorOut(color);
    }

    public static string DestLabelTextFromColorOut(ColorObject color)
    {
        string text = string.Empty;
        // Substrate is checked before the colour type, so a substrate patch is labelled
        // "Substrate" whatever its type.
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
                        // The cast truncates, so 99.6 gives "(99%)". At 100 or above no percentage
                        // is appended, which leaves solids as the bare type name.
                        int num = (int)color.GetDotPercent();
                        if (num < 100)
                        {
                            text += $" ({num:D}%)";
                        }

                        break;
                    }
            }
        }

        return text;
    }

    /// <summary>
    /// Fills the row at a zero-based index. The Tag always receives the colour, even when the name
    /// shows "None selected". Out-of-range indexes and a null colour are ignored.
    /// </summary>
    private void InsertColor(ColorObject color, int index, bool keepSwatchWhite, bool densityAllowed = false, bool autoCalculated = false)
    {
        int num = index;
        if (num >= 0 && num < m_colorTypesRowCount && color != null)
        {
            Label label = findDestSwatchAtIndex(num);
            if (label != null)
            {
                label.Tag = color;
                label.BackColor = keepSwatchWhite ? BackColor : color.GetColor();
            }

            Label label2 = findDestNameAtIndex(num);
            if (label2 != null)
            {
                if (autoCalculated)
                {
                    label2.ForeColor = Color.Black;
                    label2.Text = "AUTO CALCULATED";
                }
                else if ((keepSwatchWhite || (color.IsOverprint && color.ColorValues.Length <= 1)) ? true : false)
                {
                    label2.ForeColor = Color.Gray;
                    label2.Text = "None selected";
                }
                else
                {
                    label2.ForeColor = Color.Black;
                    label2.Text = color.Name;
                }
            }

            Button button = findDestClearButtonAtIndex(num);
            if (button != null)
            {
                // A row can be cleared only when something is shown and the row is not
                // auto-calculated.
                button.Visible = label2 != null && label2.Text != "None selected" && !autoCalculated;
            }

            Button button2 = findDestCopyButtonAtIndex(num);
            if (button2 != null)
            {
                button2.Visible = !autoCalculated;
            }

            // Raised once per inserted row, so loading a job fires this once for every row added.
            this.DataChanged?.Invoke(this, new EventArgs());
        }
    }

    /// <summary>
    /// Row 0 reuses the designer controls. Later rows clone them, named with a 1-based suffix that
    /// the find helpers and click handlers rely on. Non-auto rows start as "None selected".
    /// </summary>
    private void addColorTypeAssignRow(ColorObject color, bool autoCalculated = false)
    {
        if (m_colorTypesRowCount == 0)
        {
            destLabel1.Text = destLabelTextFromColor(color);
            m_colorTypesRowCount++;
            InsertColor(color, 0, !autoCalculated, densityAllowed: false, autoCalculated);
            return;
        }

        // Row pitch is button height plus vertical margin: 28 + 6 + 6 = 40 px, so the second row's
        // copy button sits at 9 + 40 = 49.
        int num = destCopyButton1.Height + destCopyButton1.Margin.Vertical;
        AutoScrollOffset = new Point(0, 0);
        Button button = new Button();
        button.Name = "destCopyButton" + (m_colorTypesRowCount + 1);
        button.Cursor = destCopyButton1.Cursor;
        button.FlatStyle = destCopyButton1.FlatStyle;
        button.FlatAppearance.BorderColor = destCopyButton1.FlatAppearance.BorderColor;
        button.FlatAppearance.BorderSize = destCopyButton1.FlatAppearance.BorderSize;
        button.BackColor = destCopyButton1.BackColor;
        button.ForeColor = destCopyButton1.ForeColor;
        button.UseVisualStyleBackColor = destCopyButton1.UseVisualStyleBackColor;
        button.Size = destCopyButton1.Size;
        button.Image = destCopyButton1.Image;
        button.Left = destCopyButton1.Left;
        button.Top = destCopyButton1.Top + m_colorTypesRowCount * num;
        button.Click += CopyButton_Click;
        Controls.Add(button);
        Label label = new Label();
        label.Name = "destLabel" + (m_colorTypesRowCount + 1);
        label.ForeColor = destLabel1.ForeColor;
        label.Text = destLabelTextFromColor(color);
        label.AutoSize = destLabel1.AutoSize;
        label.Font = destLabel1.Font;
        label.Left = destLabel1.Left;
        label.Top = destLabel1.Top + m_colorTypesRowCount * num;
        label.TextAlign = destLabel1.TextAlign;
        label.Size = destLabel1.Size;
        Controls.Add(label);
        Panel panel = new Panel();
        panel.Name = "destPanel" + (m_colorTypesRowCount + 1);
        panel.Size = destPanel1.Size;
        panel.Left = destPanel1.Left;
        panel.Top = destPanel1.Top + m_colorTypesRowCount * num;
        panel.BackColor = destPanel1.BackColor;
        panel.Padding = destPanel1.Padding;
        Controls.Add(panel);
        Label label2 = new Label();
        label2.Name = "destSwatch" + (m_colorTypesRowCount + 1);
        label2.BackColor = destSwatch1.BackColor;
        label2.BorderStyle = destSwatch1.BorderStyle;
        label2.AutoSize = destSwatch1.AutoSize;
        label2.Size = destSwatch1.Size;
        label2.Dock = DockStyle.Left;
        panel.Controls.Add(label2);
        Label label3 = new Label();
        label3.Name = "destName" + (m_colorTypesRowCount + 1);
        label3.BackColor = destName1.BackColor;
        label3.BorderStyle = destName1.BorderStyle;
        label3.Anchor = destName1.Anchor;
        label3.TextAlign = destName1.TextAlign;
        label3.AutoEllipsis = destName1.AutoEllipsis;
        label3.Font = destName1.Font;
        label3.ForeColor = destName1.ForeColor;
        label3.Size = destName1.Size;
        label3.AutoSize = destName1.AutoSize;
        label3.Text = destName1.Text;
        label3.Dock = DockStyle.Fill;
        panel.Controls.Add(label3);
        // Docking is laid out from the back of the z-order. The swatch must be behind the name so
        // it takes the left edge before the Fill label takes the rest; without this the swatch
        // overlaps the name.
        label2.SendToBack();
        Button button2 = new Button();
        button2.Name = "destClearButton" + (m_colorTypesRowCount + 1);
        button2.Cursor = destClearButton1.Cursor;
        button2.FlatStyle = destClearButton1.FlatStyle;
        button2.FlatAppearance.BorderColor = destClearButton1.FlatAppearance.BorderColor;
        button2.FlatAppearance.BorderSize = destClearButton1.FlatAppearance.BorderSize;
        button2.FlatAppearance.MouseDownBackColor = destClearButton1.FlatAppearance.MouseDownBackColor;
        button2.FlatAppearance.MouseOverBackColor = destClearButton1.FlatAppearance.MouseOverBackColor;
        button2.BackColor = destClearButton1.BackColor;
        button2.ForeColor = destClearButton1.ForeColor;
        button2.Image = destClearButton1.Image;
        button2.Size = destClearButton1.Size;
        button2.Left = destClearButton1.Left;
        button2.Top = destClearButton1.Top + m_colorTypesRowCount * num;
        button2.Click += ClearButton_Click;
        button2.Visible = destClearButton1.Visible;
        Controls.Add(button2);
        // The count is raised before InsertColor because InsertColor rejects indexes at or beyond
        // it.
        m_colorTypesRowCount++;
        InsertColor(color, m_colorTypesRowCount - 1, !autoCalculated, densityAllowed: false, autoCalculated);
    }

    /// <summary>
    /// Turns the button name suffix back into a zero-based row index, e.g. "destCopyButton3" gives
    /// 2.
    /// </summary>
    private void CopyButton_Click(object sender, EventArgs e)
    {
        Button obj = sender as Button;
        string text = "destCopyButton";
        string value = obj.Name.Remove(0, text.Length);
        if (int.TryParse(value, out var result))
        {
            result--;
            this.CopyClicked?.Invoke(this, new CopyClickEventArgs(result));
        }
    }

    /// <summary>
    /// Returns the first row still showing "None selected", or -1 when every row is assigned or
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
    /// Shows the colour as assigned and makes its clear button visible. The button is lined up with
    /// the row panel's top.
    /// </summary>
    public void SetColorAtRow(ColorObject color, int rowIndex)
    {
        Label label = findDestSwatchAtIndex(rowIndex);
        if (label != null)
        {
            label.Tag = color;
            label.BackColor = color.GetColor();
        }

        Label label2 = findDestNameAtIndex(rowIndex);
        if (label2 != null)
        {
            label2.ForeColor = Color.Black;
            label2.Text = color.Name;
        }

        Button button = findDestClearButtonAtIndex(rowIndex);
        if (button != null)
        {
            button.Show();
            Panel panel = findDestPanelAtIndex(rowIndex);
            button.Top = panel.Top;
        }
    }

    private void ClearButton_Click(object sender, EventArgs e)
    {
        Button button = sender as Button;
        // A name without a parseable suffix leaves result at 0, which becomes -1 and is rejected
        // by the range check.
        string s = button.Name.Replace("destClearButton", "");
        int result = 0;
        int.TryParse(s, out result);
        int num = result - 1;
        if (num < 0 || num >= m_colorTypesRowCount)
        {
            return;
        }

        Label label = findDestSwatchAtIndex(num);
        if (label != null)
        {
            label.Tag = null;
            label.BackColor = Color.White;
        }

        Label label2 = findDestNameAtIndex(num);
        if (label2 != null)
        {
            label2.Text = "None selected";
            label2.ForeColor = Color.Gray;
        }

        if (button != null)
        {
            button.Hide();
        }

        Button button2 = findDestCopyButtonAtIndex(num);
        if (button2 != null)
        {
            button2.Enabled = true;
        }

        this.DataChanged?.Invoke(this, new EventArgs());
    }

    /// <summary>
    /// Resets every assignable row to unassigned. Auto-calculated rows keep their contents. The row
    /// controls themselves stay in place.
    /// </summary>
    public void RemoveAll()
    {
        for (int num = 0; num < m_colorTypesRowCount; num++)
        {
            Label label = findDestNameAtIndex(num);
            if (label == null || !(label.Text == "AUTO CALCULATED"))
            {
                Label label2 = findDestSwatchAtIndex(num);
                if (label2 != null)
                {
                    label2.Tag = null;
                    label2.BackColor = Color.White;
                }

                if (label != null)
                {
                    label.Text = "None selected";
                    label.ForeColor = Color.Gray;
                }

                Button button = findDestClearButtonAtIndex(num);
                if (button != null)
                {
                    button.Hide();
                }

                Button button2 = findDestCopyButtonAtIndex(num);
                if (button2 != null)
                {
                    button2.Enabled = true;
                }
            }
        }

        DataChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Row order is fixed here and row indexes follow it. The order is substrate (auto), solids,
    /// missing process placeholders, overprints (auto), gray balance (auto), then K 25/50/75 for
    /// G7.
    /// </summary>
    public void LoadColorsFromJob(Job job)
    {
        _job = job;
        ColorObject[] array = new ColorObject[0];
        if (job.AllowSubstrateDE || job.EnableColorDrive)
        {
            array = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_SUBSTRATE);
        }

        foreach (ColorObject color in array)
        {
            addColorTypeAssignRow(color, autoCalculated: true);
        }

        ColorObject[] array2 = new ColorObject[0];
        if (job.AllowSpotSolidsDD || job.AllowSpotSolidsDE || job.AllowProcessSolidsDD || job.AllowProcessSolidsDE || job.EnableColorDrive)
        {
            array2 = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_SOLIDS);
        }

        ColorObject[] array3 = array2;
        for (int j = 0; j < array3.Length; j++)
        {
            ColorObject color2 = array3[j];
            addColorTypeAssignRow(color2);
        }

        // When the bar has gray or overprint patches, each of C, M, Y and K gets a row. Any of
        // them not among the solids gets a 100% placeholder with Id -2. If no solid flag is set,
        // the solids list is empty and all four placeholders are added.
        if (job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_GRAYBAL).Any() || job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_OVERPRINTS).Any())
        {
            ColorObject[] array4 = array2;
            if (array4.All((ColorObject s) => s.GetColorType() != ColorCMYKPlusN.ColorType.C))
            {
                ColorObject colorObject = new ColorObject();
                colorObject.AddCMYKPlusN(new ColorCMYKPlusN(100.0, 0.0, 0.0, 0.0));
                colorObject.Id = -2;
                addColorTypeAssignRow(colorObject);
            }

            array4 = array2;
            if (array4.All((ColorObject s) => s.GetColorType() != ColorCMYKPlusN.ColorType.M))
            {
                ColorObject colorObject2 = new ColorObject();
                colorObject2.AddCMYKPlusN(new ColorCMYKPlusN(0.0, 100.0, 0.0, 0.0));
                colorObject2.Id = -2;
                addColorTypeAssignRow(colorObject2);
            }

            array4 = array2;
            if (array4.All((ColorObject s) => s.GetColorType() != ColorCMYKPlusN.ColorType.Y))
            {
                ColorObject colorObject3 = new ColorObject();
                colorObject3.AddCMYKPlusN(new ColorCMYKPlusN(0.0, 0.0, 100.0, 0.0));
                colorObject3.Id = -2;
                addColorTypeAssignRow(colorObject3);
            }

            array4 = array2;
            if (array4.All((ColorObject s) => s.GetColorType() != ColorCMYKPlusN.ColorType.K))
            {
                ColorObject colorObject4 = new ColorObject();
                colorObject4.AddCMYKPlusN(new ColorCMYKPlusN(0.0, 0.0, 0.0, 100.0));
                colorObject4.Id = -2;
                addColorTypeAssignRow(colorObject4);
            }
        }

        array2 = new ColorObject[0];
        if (job.AllowOverprintsDE || job.AllowOverprintsTrap || job.EnableColorDrive)
        {
            array2 = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_OVERPRINTS);
        }

        ColorObject[] array5 = array2;
        for (int k = 0; k < array5.Length; k++)
        {
            ColorObject color3 = array5[k];
            addColorTypeAssignRow(color3, autoCalculated: true);
        }

        array2 = new ColorObject[0];
        if (job.AllowGrayBalanceDE || job.AllowG7DLCh || job.EnableColorDrive)
        {
            array2 = job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_GRAYBAL);
        }

        // Gray rows appear in 25, 50, 75, 100 order whatever their order on the bar.
        array2 = sortGrayBalanceColors(array2);
        foreach (ColorObject color4 in array2)
        {
            if (color4 != null)
            {
                addColorTypeAssignRow(color4, autoCalculated: true);
            }
        }

        if (!job.AllowG7DLCh)
        {
            return;
        }

        // Only the first patch found at each K percentage gets a row. Indexes outside Patches are
        // skipped.
        int[] array6 = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 25.0);
        int[] array7 = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 50.0);
        int[] array8 = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.K, 75.0);
        if (array6.Length != 0 && array6[0] >= 0 && array6[0] < job.ColorBar.Patches.Length)
        {
            ColorObject color5 = job.ColorBar.Patches[array6[0]].ColorObject;
            addColorTypeAssignRow(color5);
        }

        if (array7.Length != 0 && array7[0] >= 0 && array7[0] < job.ColorBar.Patches.Length)
        {
            ColorObject color6 = job.ColorBar.Patches[array7[0]].ColorObject;
            addColorTypeAssignRow(color6);
        }

        if (array8.Length != 0 && array8[0] >= 0 && array8[0] < job.ColorBar.Patches.Length)
        {
            ColorObject color7 = job.ColorBar.Patches[array8[0]].ColorObject;
            addColorTypeAssignRow(color7);
        }
    }

    private ColorObject[] sortGrayBalanceColors(ColorObject[] grays)
    {
        return SortGrayBalanceColorsOut(grays);
    }

    /// <summary>
    /// Picks the first colour of each CMY percentage in ascending order. The result keeps the input
    /// length, so unmatched slots stay null. For example, [CMY75, CMY25, X] gives [CMY25, CMY75,
    /// null]. Extra patches of the same percentage are dropped.
    /// </summary>
    public static ColorObject[] SortGrayBalanceColorsOut(ColorObject[] grays)
    {
        int num = 0;
        ColorObject[] array = new ColorObject[grays.Length];
        ColorObject[] array2 = grays;
        foreach (ColorObject colorObject in array2)
        {
            if (colorObject.GetColorType() == ColorCMYKPlusN.ColorType.CMY25)
            {
                array[num++] = colorObject;
                break;
            }
        }

        if (num >= grays.Length)
        {
            return array;
        }

        array2 = grays;
        foreach (ColorObject colorObject2 in array2)
        {
            if (colorObject2.GetColorType() == ColorCMYKPlusN.ColorType.CMY50)
            {
                array[num++] = colorObject2;
                break;
            }
        }

        if (num >= grays.Length)
        {
            return array;
        }

        array2 = grays;
        foreach (ColorObject colorObject3 in array2)
        {
            if (colorObject3.GetColorType() == ColorCMYKPlusN.ColorType.CMY75)
            {
                array[num++] = colorObject3;
                break;
            }
        }

        if (num >= grays.Length)
        {
            return array;
        }

        array2 = grays;
        foreach (ColorObject colorObject4 in array2)
        {
            if (colorObject4.GetColorType() == ColorCMYKPlusN.ColorType.CMY)
            {
                array[num++] = colorObject4;
                break;
            }
        }

        return array;
    }

    /// <summary>
    /// Builds the result from the ColorObjects held in the swatch tags. Those objects are modified
    /// in place, not copied. Auto-calculated rows and rows whose Tag is null are left out.
    /// </summary>
    public ColorObject[] GetColorObjects(bool onlyColorBar = false)
    {
        System.Collections.Generic.List<ColorObject> list = new System.Collections.Generic.List<ColorObject>();
        ColorObject[] array = (onlyColorBar && (_job.AllowSpotSolidsDD || _job.AllowSpotSolidsDE || _job.AllowProcessSolidsDD || _job.AllowProcessSolidsDE || _job.EnableColorDrive)) ? _job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_SOLIDS) : Array.Empty<ColorObject>();
        for (int i = 0; i < m_colorTypesRowCount; i++)
        {
            Label label = findDestNameAtIndex(i);
            if (label == null || !(label.Text == "AUTO CALCULATED"))
            {
                Label label2 = findDestSwatchAtIndex(i);
                if (label2 != null && label2.Tag != null && label2.Tag is ColorObject)
                {
                    ColorObject colorObject = label2.Tag as ColorObject;
                    Label label3 = findDestLabelAtIndex(i);
                    colorObject.ObjectType = colorObjectTypeFromDestIndex(i);
                    // A printing-step colour has its CMYKPlusN replaced by the row's type before
                    // the type entry below is added.
                    if (colorObject.HasColorValueType(ColorValueType.CMYKPlusN))
                    {
                        colorObject.SetCMYKPlusN(new ColorCMYKPlusN(colorTypeFromDestIndex(i)));
                    }

                    if (label3.Text.Contains("K ("))
                    {
                        string text = label3.Text;
                        // Any "K (" label other than 25% or 50% is taken as 75%.
                        double percent = ((text == "K (25%)") ? 25.0 : ((text == "K (50%)") ? 50.0 : 75.0));
                        colorObject.AddCMYKPlusN(new ColorCMYKPlusN(colorTypeFromDestIndex(i), percent));
                    }
                    else
                    {
                        colorObject.AddCMYKPlusN(new ColorCMYKPlusN(colorTypeFromDestIndex(i)));
                    }

                    ColorCMYKPlusN.ColorType colorType = colorObject.GetColorType();
                    // With onlyColorBar, a process C, M, Y or K colour is kept only if the bar's
                    // solids include that type. This excludes the placeholder rows. Other types
                    // are always kept.
                    if (!onlyColorBar || (colorType != ColorCMYKPlusN.ColorType.C && colorType != ColorCMYKPlusN.ColorType.M && colorType != ColorCMYKPlusN.ColorType.Y && colorType != ColorCMYKPlusN.ColorType.K) || !array.All((ColorObject s) => s.GetColorType() != colorObject.GetColorType()))
                    {
                        list.Add(colorObject);
                    }
                }
            }
        }

        ColorObject[] array2 = new ColorObject[list.Count];
        list.CopyTo(array2);
        return array2;
    }

    public void TryGetCmyk(out ColorObject cyan, out ColorObject magenta, out ColorObject yellow, out ColorObject black)
    {
        // ToDictionary throws ArgumentException if two returned colours share a colour type. Types
        // with no row come back null.
        System.Collections.Generic.Dictionary<ColorCMYKPlusN.ColorType, ColorObject> dictionary = GetColorObjects().ToDictionary((ColorObject c) => c.GetColorType());
        dictionary.TryGetValue(ColorCMYKPlusN.ColorType.C, out cyan);
        dictionary.TryGetValue(ColorCMYKPlusN.ColorType.M, out magenta);
        dictionary.TryGetValue(ColorCMYKPlusN.ColorType.Y, out yellow);
        dictionary.TryGetValue(ColorCMYKPlusN.ColorType.K, out black);
    }

    private ColorObjectType colorObjectTypeFromDestIndex(int index)
    {
        if (findDestLabelAtIndex(index).Text.Contains("Substrate"))
        {
            return ColorObjectType.Substrate;
        }

        return ColorObjectType.Standard;
    }

    private ColorCMYKPlusN.ColorType colorTypeFromDestIndex(int index)
    {
        Label label = findDestLabelAtIndex(index);
        // -1 is the result when the label matches neither an enum name nor one of the literal gray
        // or K labels.
        ColorCMYKPlusN.ColorType result = (ColorCMYKPlusN.ColorType)(-1);
        if (!Enum.TryParse<ColorCMYKPlusN.ColorType>(label.Text, out result))
        {
            result = ((!(label.Text == "CMY (25%)")) ? ((!(label.Text == "CMY (50%)")) ? ((!(label.Text == "CMY (75%)")) ? ((!(label.Text == "CMY (100%)")) ? ((!(label.Text == "K (25%)")) ? ((!(label.Text == "K (50%)")) ? ((!(label.Text == "K (75%)")) ? ((ColorCMYKPlusN.ColorType)(-1)) : ColorCMYKPlusN.ColorType.K) : ColorCMYKPlusN.ColorType.K) : ColorCMYKPlusN.ColorType.K) : ColorCMYKPlusN.ColorType.CMY) : ColorCMYKPlusN.ColorType.CMY75) : ColorCMYKPlusN.ColorType.CMY50) : ColorCMYKPlusN.ColorType.CMY25);
        }

        return result;
    }

    /// <summary>
    /// The find helpers match on the 1-based name suffix by linear search and return null when no
    /// control has that name.
    /// </summary>
    private Label findDestLabelAtIndex(int index)
    {
        string text = "destLabel" + (index + 1);
        foreach (Control control in Controls)
        {
            if (control is Label && text == control.Name)
            {
                return control as Label;
            }
        }

        return null;
    }

    private Button findDestCopyButtonAtIndex(int index)
    {
        string text = "destCopyButton" + (index + 1);
        foreach (Control control in Controls)
        {
            if (control is Button && text == control.Name)
            {
                return control as Button;
            }
        }

        return null;
    }

    private Button findDestClearButtonAtIndex(int index)
    {
        string text = "destClearButton" + (index + 1);
        foreach (Control control in Controls)
        {
            if (control is Button && text == control.Name)
            {
                return control as Button;
            }
        }

        return null;
    }

    /// <summary>
    /// Swatch and name labels live inside the row panel, so these look up the panel first and
    /// return null without it.
    /// </summary>
    private Label findDestSwatchAtIndex(int index)
    {
        Panel panel = findDestPanelAtIndex(index);
        if (panel != null)
        {
            string text = "destSwatch" + (index + 1);
            foreach (Control control in panel.Controls)
            {
                if (control is Label && text == control.Name)
                {
                    return control as Label;
                }
            }
        }

        return null;
    }

    private Panel findDestPanelAtIndex(int index)
    {
        string text = "destPanel" + (index + 1);
        foreach (Control control in Controls)
        {
            if (control is Panel && text == control.Name)
            {
                return control as Panel;
            }
        }

        return null;
    }

    private Label findDestNameAtIndex(int index)
    {
        Panel panel = findDestPanelAtIndex(index);
        if (panel != null)
        {
            string text = "destName" + (index + 1);
            foreach (Control control in panel.Controls)
            {
                if (control is Label && text == control.Name)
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
