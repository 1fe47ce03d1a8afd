/*
 * Builds a two-step anilox picker: the first drop-down lists AniloxLookupTable objects after a
 * leading None entry, and the second lists the chosen table's entries after its own None entry.
 * LoadAniloxMenusFromJob fills both lists from a Job without raising events, and later user picks
 * raise AniloxIdChanged or AniloxLutEntryIndexChanged. The caller then writes the picks back with
 * UpdateAniloxIdInJob or UpdateAniloxLutEntryIndexInJob. The shared m_isLoading flag keeps the
 * SelectedIndexChanged handlers quiet while code changes the lists, so the events fire only for
 * user changes. Both combo boxes are owner-drawn by the DrawItem handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.CommonControls.Properties;
using Zalterix.Object;
using Zalterix.Extensions;

namespace Zalterix.CommonControls
{
  public class AniloxComboBoxPanel : UserControl
  {
    /// <summary>
    /// Raised after the user picks a different table in the first list. By then the volume list has
    /// been rebuilt and reset to None.
    /// </summary>
    public event EventHandler AniloxIdChanged;
    /// <summary>
    /// Raised only when the user picks a volume entry. Selections made by code (load, reset to
    /// None, SelectedAniloxLUTEntryIndex) do not raise it.
    /// </summary>
    public event EventHandler AniloxLutEntryIndexChanged;

    /// <summary>
    /// While true, both SelectedIndexChanged handlers return at once. Code that changes a selection
    /// sets it around that change.
    /// </summary>
    private bool m_isLoading;

    private IContainer components = null;
    private Panel aniloxVolumeComboBoxBorder;
    private ComboBox aniloxVolumeComboBox;
    private Label aniloxVolumeLabel;
    private Panel aniloxComboBoxBorder;
    private ComboBox aniloxComboBox;
    private Label aniloxLabel;

    public AniloxComboBoxPanel()
    {
      InitializeComponent();

      this.aniloxComboBox.SelectedIndexChanged += AniloxComboBox_SelectedIndexChanged;
      this.aniloxComboBox.DrawItem += AniloxComboBox_DrawItem;
      this.aniloxComboBox.MouseWheel += ComboBox_MouseWheel;
      // Fonts are set again after InitializeComponent so the owner-draw handlers, which draw with
      // cbx.Font, use a 9 pt Segoe UI font.
      aniloxComboBox.Font = new Font("Segoe UI", 9.00f);

      this.aniloxVolumeComboBox.SelectedIndexChanged += AniloxVolumeComboBox_SelectedIndexChanged;
      this.aniloxVolumeComboBox.DrawItem += AniloxVolumeComboBox_DrawItem;
      this.aniloxVolumeComboBox.MouseWheel += ComboBox_MouseWheel;
      aniloxVolumeComboBox.Font = new Font("Segoe UI", 9.00f);
    }

    /// <summary>
    /// Background for the selected or hot-tracked row in both drop-downs.
    /// </summary>
    public static System.Drawing.Color HiliteColor
    {
      get { return System.Drawing.Color.FromArgb(204, 232, 255); }
    }

    public static System.Drawing.Color TextColor
    {
      get { return System.Drawing.Color.FromArgb(28, 28, 28); }
    }

    /// <summary>
    /// Returns null when the None entry is selected or when nothing is selected.
    /// </summary>
    public AniloxLookupTable SelectedAniloxLut
    {
      get
      {
        AniloxLookupTable lut = null;
        if ((aniloxComboBox.SelectedItem != null) && (aniloxComboBox.SelectedItem is AniloxLookupTable))
        {
          lut = aniloxComboBox.SelectedItem as AniloxLookupTable;
        }
        return lut;
      }
    }

    /// <summary>
    /// Converts between the combo index and the table-entry index by removing the leading None
    /// slot. For example, combo index 3 gives entry 2, and None (0) or no selection (-1) both give
    /// -1.
    /// </summary>
    public int SelectedAniloxLUTEntryIndex
    {
      get
      {
        return Math.Max(-1, aniloxVolumeComboBox.SelectedIndex - 1);
      }
      set
      {
        // Values whose combo slot would be past the end are ignored. Setting -1 selects None.
        if (aniloxVolumeComboBox.Items.Count > (value + 1))
        {
          m_isLoading = true;
          aniloxVolumeComboBox.SelectedIndex = value + 1;  // combo box has a None entry
          m_isLoading = false;
        }
      }
    }

    /// <summary>
    /// Rebuilds the table list with None at index 0, and an empty list when luts is null. The Clear
    /// can fire SelectedIndexChanged, so the flag is set first.
    /// </summary>
    private void loadAniloxLutData(AniloxLookupTable[] luts)
    {
      m_isLoading = true;
      aniloxComboBox.Items.Clear();

      aniloxComboBox.Items.Add(Zalterix.CommonControls.Properties.Resources.None);
      if (luts != null)
      {
        foreach (AniloxLookupTable lut in luts)
        {
          aniloxComboBox.Items.Add(lut);
        }
      }
      m_isLoading = false;
    }

    /// <summary>
    /// Selects the table whose Id matches, or None when no table matches. It shows the volume
    /// controls only for a real table. The volume list is not reloaded here because the handler is
    /// suppressed, so callers must call loadAniloxVolumeMenu next. The previous flag value is
    /// restored so this setter can run inside another load.
    /// </summary>
    public int SelectedAniloxId
    {
      set
      {
        var previousLoadingState = m_isLoading;
        m_isLoading = true;
        bool found = false;
        for (int i = 0; i < aniloxComboBox.Items.Count; i++)
        {
          if ((aniloxComboBox.Items[i] is AniloxLookupTable) && ((aniloxComboBox.Items[i] as AniloxLookupTable).Id == value))
          {
            aniloxComboBox.SelectedIndex = i;
            found = true;
            break;
          }
        }

        if (!found)
        {
          aniloxComboBox.SelectedIndex = 0;
        }

        aniloxVolumeLabel.Visible = (aniloxComboBox.SelectedIndex > 0);
        aniloxVolumeComboBoxBorder.Visible = (aniloxComboBox.SelectedIndex > 0);
        m_isLoading = previousLoadingState;
      }
    }

    /// <summary>
    /// On a user pick, refills the volume list for the new table (or leaves only None), then raises
    /// AniloxIdChanged.
    /// </summary>
    private void AniloxComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_isLoading)
      {
        return;
      }

      AniloxLookupTable aniloxLut = SelectedAniloxLut;
      loadAniloxVolumeMenu(aniloxLut);
      aniloxVolumeLabel.Visible = (aniloxComboBox.SelectedIndex > 0);
      aniloxVolumeComboBoxBorder.Visible = (aniloxComboBox.SelectedIndex > 0);

      if (AniloxIdChanged != null)
      {
        AniloxIdChanged(this, new EventArgs());
      }
    }

    /// <summary>
    /// Each item is the entry's VolumeUnitString, with " - Notes" added when Notes is not empty.
    /// For example, "3.0 BCM" with notes "fine" gives "3.0 BCM - fine". Item k+1 matches
    /// lut.Entries[k]. The list ends on None, and the flag is set to false at the end whatever it
    /// was before.
    /// </summary>
    private void loadAniloxVolumeMenu(AniloxLookupTable lut)
    {
      m_isLoading = true;
      aniloxVolumeComboBox.Items.Clear();

      aniloxVolumeComboBox.Items.Add(Zalterix.CommonControls.Properties.Resources.None);
      if (lut != null)
      {
        foreach (AniloxLookupTableEntry lutEntry in lut.Entries)
        {
          string text = lutEntry.VolumeUnitString;
          if (!String.IsNullOrEmpty(lutEntry.Notes))
          {
            text += " - " + lutEntry.Notes;
          }
          aniloxVolumeComboBox.Items.Add(text);
        }
      }
      aniloxVolumeComboBox.SelectedIndex = 0;
      m_isLoading = false;
    }

    #region Drawing Methods

    private void AniloxComboBox_DrawItem(object sender, DrawItemEventArgs e)
    {
      // By using sender, one method could handle multiple ComboBoxes
      ComboBox cbx = (ComboBox)sender;

      // Draw the background unless drawing the edit portion
      int selState = (int)e.State;

      // The edit part (the closed box) keeps its default background, and only dropped-down rows
      // are filled.
      if ((selState & (int)DrawItemState.ComboBoxEdit) == 0)
      {
        if ((selState & (int)(DrawItemState.Selected | DrawItemState.HotLight)) != 0)
        {
          e.Graphics.FillRectangle(new SolidBrush(AniloxComboBoxPanel.HiliteColor), e.Bounds);
        }
        else
        {
          e.Graphics.FillRectangle(new SolidBrush(cbx.BackColor), e.Bounds);
        }
      }

      // Gather the text value and draw it if the index is valid
      if ((e.Index > -1) && (e.Index < cbx.Items.Count))
      {
        // Strings cover the None resource; tables are drawn by Name.
        if (cbx.Items[e.Index] is string)
        {
          string itemText = (string)cbx.Items[e.Index];
          e.Graphics.DrawString(itemText, cbx.Font, new SolidBrush(AniloxComboBoxPanel.TextColor), e.Bounds);
        }
        else if (cbx.Items[e.Index] is AniloxLookupTable)
        {
          AniloxLookupTable lut = cbx.Items[e.Index] as AniloxLookupTable;
          e.Graphics.DrawString(lut.Name, cbx.Font, new SolidBrush(AniloxComboBoxPanel.TextColor), e.Bounds);
        }
      }

      // Draw the focus rectangle for list items only
      if ((selState & (int)DrawItemState.ComboBoxEdit) == 0)
      {
        e.DrawFocusRectangle();
      }
    }

    private void AniloxVolumeComboBox_DrawItem(object sender, DrawItemEventArgs e)
    {
      // By using sender, one method could handle multiple ComboBoxes
      ComboBox cbx = (ComboBox)sender;

      // Draw the background unless drawing the edit portion
      int selState = (int)e.State;

      if ((selState & (int)DrawItemState.ComboBoxEdit) == 0)
      {
        if ((selState & (int)(DrawItemState.Selected | DrawItemState.HotLight)) != 0)
        {
          e.Graphics.FillRectangle(new SolidBrush(AniloxComboBoxPanel.HiliteColor), e.Bounds);
        }
        else
        {
          e.Graphics.FillRectangle(new SolidBrush(cbx.BackColor), e.Bounds);
        }
      }

      // Gather the text value and draw it if the index is valid
      if ((e.Index > -1) && (e.Index < cbx.Items.Count))
      {
        // The volume list is filled with strings, so rows are normally drawn by this branch.
        if (cbx.Items[e.Index] is string)
        {
          string itemText = (string)cbx.Items[e.Index];
          e.Graphics.DrawString(itemText, cbx.Font, new SolidBrush(AniloxComboBoxPanel.TextColor), e.Bounds);
        }
        else if (cbx.Items[e.Index] is AniloxLookupTableEntry)
        {
          AniloxLookupTableEntry lutEntry = cbx.Items[e.Index] as AniloxLookupTableEntry;
          e.Graphics.DrawString(String.Format("{0:S} - {1:S}", lutEntry.VolumeUnitString, lutEntry.Notes), cbx.Font, new SolidBrush(AniloxComboBoxPanel.TextColor), e.Bounds);
        }
      }

      // Draw the focus rectangle for list items only
      if ((selState & (int)DrawItemState.ComboBoxEdit) == 0)
      {
        e.DrawFocusRectangle();
      }
    }

    private void AniloxVolumeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_isLoading)
      {
        return;
      }

      if (AniloxLutEntryIndexChanged != null)
      {
        AniloxLutEntryIndexChanged(this, new EventArgs());
      }
    }
    #endregion

    /// <summary>
    /// Marks wheel events as handled so that scrolling over a closed combo box does not change its
    /// selection.
    /// </summary>
    private void ComboBox_MouseWheel(object sender, MouseEventArgs e)
    {
      ((HandledMouseEventArgs)e).Handled = true;
    }

    /// <summary>
    /// Copies the selected table Id and entry index into every DrawDownValues item of the given set
    /// and standard. Nothing happens if either index is -1.
    /// </summary>
    public void UpdateAniloxLutEntryIndexInJob(ref Job job, int setIndex, int stdIndex)
    {
      if ((setIndex == -1) || (stdIndex == -1))
      {
        return;
      }

      for (int i = 0; i < job.Sets[setIndex].StandardSet[stdIndex].DrawDownValues.Length; i++)
      {
        job.Sets[setIndex].StandardSet[stdIndex].DrawDownValues[i].AniloxLutId = SelectedAniloxLut.Id;
        job.Sets[setIndex].StandardSet[stdIndex].DrawDownValues[i].AniloxLutEntryIndex = SelectedAniloxLUTEntryIndex;
      }
    }

    /// <summary>
    /// Stores -1 when None is selected. The Id is written before the job's per-set anilox data is
    /// cleared.
    /// </summary>
    public void UpdateAniloxIdInJob(ref Job job)
    {
      job.AniloxLutId = (SelectedAniloxLut == null) ? -1 : SelectedAniloxLut.Id;
      job.ClearAniloxDataInSets();
    }

    /// <summary>
    /// Does nothing for a job with no sets. Otherwise it loads the tables, selects job.AniloxLutId,
    /// and fills the volume list. It then restores the volume pick from the first draw-down value
    /// of the given standard. For example, entry index 2 with 5 items selects combo index 3, and -1
    /// selects None. Math.Min keeps the index within the list.
    /// </summary>
    public void LoadAniloxMenusFromJob(AniloxLookupTable[] aniloxLUTs, Job job, int setIndex, int stdIndex)
    {
      if (job.Sets.Length == 0)
      {
        return;
      }

      loadAniloxLutData(aniloxLUTs);
      SelectedAniloxId = job.AniloxLutId;
      loadAniloxVolumeMenu(SelectedAniloxLut);

      if ((setIndex > -1) && (stdIndex > -1) && (job.Sets[setIndex].StandardSet[stdIndex].DrawDownValues.Length > 0))
      {
        int aniloxLutEntryIndex = job.Sets[setIndex].StandardSet[stdIndex].DrawDownValues[0].AniloxLutEntryIndex;
        if (aniloxLutEntryIndex < aniloxVolumeComboBox.Items.Count)
        {
          bool previousLoadingState = m_isLoading;
          m_isLoading = true;
          aniloxVolumeComboBox.SelectedIndex = Math.Min(aniloxLutEntryIndex + 1, aniloxVolumeComboBox.Items.Count - 1);  // combo box has a None entry
          m_isLoading = previousLoadingState;
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Both combo boxes are DropDownList and OwnerDrawFixed, so no text can be typed and every row
    /// goes through the DrawItem handlers. Each combo box fills a gray panel with 1 px padding,
    /// which shows as a border. The volume label and its panel start hidden.
    /// </summary>
    private void InitializeComponent()
    {
      this.aniloxVolumeComboBoxBorder = new Panel();
      this.aniloxVolumeComboBox = new ComboBox();
      this.aniloxVolumeLabel = new Label();
      this.aniloxComboBoxBorder = new Panel();
      this.aniloxComboBox = new ComboBox();
      this.aniloxLabel = new Label();
      this.aniloxVolumeComboBoxBorder.SuspendLayout();
      this.aniloxComboBoxBorder.SuspendLayout();
      this.SuspendLayout();
      //
      // aniloxVolumeComboBoxBorder
      //
      this.aniloxVolumeComboBoxBorder.BackColor = Color.FromArgb(230, 230, 230);
      this.aniloxVolumeComboBoxBorder.Controls.Add(this.aniloxVolumeComboBox);
      this.aniloxVolumeComboBoxBorder.Location = new Point(195, 23);
      this.aniloxVolumeComboBoxBorder.Margin = new Padding(6);
      this.aniloxVolumeComboBoxBorder.Name = "aniloxVolumeComboBoxBorder";
      this.aniloxVolumeComboBoxBorder.Padding = new Padding(1);
      this.aniloxVolumeComboBoxBorder.Size = new Size(196, 26);
      this.aniloxVolumeComboBoxBorder.TabIndex = 696;
      this.aniloxVolumeComboBoxBorder.Visible = false;
      //
      // aniloxVolumeComboBox
      //
      this.aniloxVolumeComboBox.Cursor = Cursors.Hand;
      this.aniloxVolumeComboBox.Dock = DockStyle.Fill;
      this.aniloxVolumeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
      this.aniloxVolumeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.aniloxVolumeComboBox.FlatStyle = FlatStyle.Flat;
      this.aniloxVolumeComboBox.Font = new Font("Segoe UI", 9F);
      this.aniloxVolumeComboBox.ForeColor = Color.FromArgb(28, 28, 28);
      this.aniloxVolumeComboBox.FormattingEnabled = true;
      this.aniloxVolumeComboBox.Location = new Point(1, 1);
      this.aniloxVolumeComboBox.Name = "aniloxVolumeComboBox";
      this.aniloxVolumeComboBox.Size = new Size(194, 24);
      this.aniloxVolumeComboBox.TabIndex = 5;
      //
      // aniloxVolumeLabel
      //
      this.aniloxVolumeLabel.AutoSize = true;
      this.aniloxVolumeLabel.Font = new Font("Segoe UI", 9F);
      this.aniloxVolumeLabel.ForeColor = Color.FromArgb(28, 28, 28);
      this.aniloxVolumeLabel.ImeMode = ImeMode.NoControl;
      this.aniloxVolumeLabel.Location = new Point(192, 6);
      this.aniloxVolumeLabel.Margin = new Padding(6);
      this.aniloxVolumeLabel.Name = "aniloxVolumeLabel";
      this.aniloxVolumeLabel.Size = new Size(84, 15);
      this.aniloxVolumeLabel.TabIndex = 695;
      this.aniloxVolumeLabel.Text = "Current Anilox";
      this.aniloxVolumeLabel.Visible = false;
      //
      // aniloxComboBoxBorder
      //
      this.aniloxComboBoxBorder.BackColor = Color.FromArgb(230, 230, 230);
      this.aniloxComboBoxBorder.Controls.Add(this.aniloxComboBox);
      this.aniloxComboBoxBorder.Location = new Point(8, 23);
      this.aniloxComboBoxBorder.Margin = new Padding(6);
      this.aniloxComboBoxBorder.Name = "aniloxComboBoxBorder";
      this.aniloxComboBoxBorder.Padding = new Padding(1);
      this.aniloxComboBoxBorder.Size = new Size(166, 26);
      this.aniloxComboBoxBorder.TabIndex = 694;
      //
      // aniloxComboBox
      //
      this.aniloxComboBox.Cursor = Cursors.Hand;
      this.aniloxComboBox.Dock = DockStyle.Fill;
      this.aniloxComboBox.DrawMode = DrawMode.OwnerDrawFixed;
      this.aniloxComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.aniloxComboBox.FlatStyle = FlatStyle.Flat;
      this.aniloxComboBox.Font = new Font("Segoe UI", 9F);
      this.aniloxComboBox.ForeColor = Color.FromArgb(28, 28, 28);
      this.aniloxComboBox.FormattingEnabled = true;
      this.aniloxComboBox.Location = new Point(1, 1);
      this.aniloxComboBox.Name = "aniloxComboBox";
      this.aniloxComboBox.Size = new Size(164, 24);
      this.aniloxComboBox.TabIndex = 5;
      //
      // aniloxLabel
      //
      this.aniloxLabel.AutoSize = true;
      this.aniloxLabel.Font = new Font("Segoe UI", 9F);
      this.aniloxLabel.ForeColor = Color.FromArgb(28, 28, 28);
      this.aniloxLabel.ImeMode = ImeMode.NoControl;
      this.aniloxLabel.Location = new Point(6, 6);
      this.aniloxLabel.Margin = new Padding(6);
      this.aniloxLabel.Name = "aniloxLabel";
      this.aniloxLabel.Size = new Size(72, 15);
      this.aniloxLabel.TabIndex = 693;
      this.aniloxLabel.Text = "SmartAnilox";
      //
      // AniloxComboBoxPanel
      //
      this.AutoScaleMode = AutoScaleMode.None;
      this.BackColor = Color.White;
      this.Controls.Add(this.aniloxVolumeComboBoxBorder);
      this.Controls.Add(this.aniloxVolumeLabel);
      this.Controls.Add(this.aniloxComboBoxBorder);
      this.Controls.Add(this.aniloxLabel);
      this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = Color.FromArgb(28, 28, 28);
      this.Name = "AniloxComboBoxPanel";
      this.Size = new Size(502, 58);
      this.aniloxVolumeComboBoxBorder.ResumeLayout(false);
      this.aniloxComboBoxBorder.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
