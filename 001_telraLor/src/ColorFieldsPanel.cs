/*
 * Shows a vertical stack of field-set rows, each made of a header label, a ColorFieldsSetPanel and
 * a delete button, held in three parallel lists that share one index. LoadFields builds the rows
 * from book sets and color sets, addSetButton_Click appends a row, and DeleteButton_Click removes
 * a row and moves the later ones up. The designer's label1, colorFieldsSetPanel1 and deleteButton1
 * serve as row 0 and as the templates copied for the other rows, so they are hidden rather than
 * removed. updateControls works out what is enabled and visible from the Allow flags, Lock and the
 * user-added indexes. It sets m_isLoading while it runs, and set-panel change events that arrive
 * meanwhile are ignored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Zalterix.Object;
using System.Drawing;

namespace telraLor
{
  public partial class ColorFieldsPanel : UserControl
  {
    /// <summary>
    /// Parallel lists: entry i of each belongs to row i, and each control's Tag holds that same i,
    /// which deleteSetPanel renumbers.
    /// </summary>
    private List<Button> m_deleteButtonList = null;
    private List<Label> m_labelList = null;
    private List<ColorFieldsSetPanel> m_setPanelList = null;
    private bool m_isNewColor = false;
    /// <summary>
    /// Rows added by the user, or passed in through LoadFields, stay editable and deletable when
    /// only adding is allowed; deleteSetPanel shifts these indexes.
    /// </summary>
    private List<int> m_userAddedPanelIndexes = new List<int>();
    /// <summary>
    /// Cleaned book sets from the last LoadFields; addSetButton_Click pairs a new row with the book
    /// set at the same index.
    /// </summary>
    private ColorFieldSet[] m_bookFieldSets = null;
    /// <summary>
    /// m_lock starts true, so the panel opens read-only until it is unlocked.
    /// </summary>
    private bool m_allowEdit = true, m_allowAdd = true, m_allowDelete = true,
                 m_lock = true;
    private ChromaDatabase m_database = null;
    /// <summary>
    /// Scroll offset of the first highlighted row, or -1 when there is none; clearAllSetPanels
    /// resets it.
    /// </summary>
    private int m_firstHilitePanelVerticalOffset = -1;

    public event EventHandler FieldValueChanged;

    /// <summary>
    /// One set per row, in row order; when AllowEmptyFieldSets is false, rows whose fields all have
    /// an empty first value are left out.
    /// </summary>
    public ColorFieldSet[] FieldSets { get { return m_setPanelList.Where(setPanel => AllowEmptyFieldSets || !allFieldsEmpty(setPanel.Fields)).Select(setPanel => setPanel.FieldSet).ToArray(); } }
    public bool AllowEmptyFieldSets { get; set; }

    public bool AllowEdit
    { get { return m_allowEdit; }
      // Assigning Lock to itself makes its setter apply again, which forces the lock on if nothing
      // is allowed any more and refreshes the lock icon.
      set
      { m_allowEdit = value; Lock = Lock; updateControls(); }
    }
    public bool AllowAdd
    { get { return m_allowAdd; }
      set
      { m_allowAdd = value; Lock = Lock; updateControls(); }
    }
    public bool AllowDelete
    { get { return m_allowDelete; }
      set
      { m_allowDelete = value; Lock = Lock; updateControls(); }
    }

    /// <summary>
    /// The template controls start hidden with Tag 0 and become row 0 on the first addSetPanel;
    /// copied rows subscribe their own handlers there.
    /// </summary>
    public ColorFieldsPanel()
    {
      InitializeComponent();

      AllowEmptyFieldSets = true;
      m_labelList = new List<Label>();
      m_setPanelList = new List<ColorFieldsSetPanel>();
      m_deleteButtonList = new List<Button>();

      label1.Hide();
      label1.Tag = 0;
      colorFieldsSetPanel1.Hide();
      colorFieldsSetPanel1.Tag = 0;
      colorFieldsSetPanel1.FieldValueChanged += SetPanel_FieldValueChanged;
      deleteButton1.Hide();
      deleteButton1.Tag = 0;
      deleteButton1.Click += DeleteButton_Click;
      lockButton.Click += LockButton_Click;
      buttonBar.Paint += ButtonBar_Paint;
    }

    /// <summary>
    /// Draws a one-pixel gray line along the top edge of the button bar.
    /// </summary>
    private void ButtonBar_Paint(object sender, PaintEventArgs e)
    {
      Panel buttonBarPanel = sender as Panel;
      Point p1 = new Point(0, 0), p2 = new Point(buttonBarPanel.Width - 1, 0);
      e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, p1, p2);
    }

    public bool Lock
    { get { return m_lock; }
      // When add, edit and delete are all disallowed, the lock stays on whatever value is
      // assigned. The tooltip names the action a click would perform.
      set
      { if (!m_allowAdd && !m_allowEdit && !m_allowDelete) m_lock = true;
        else m_lock = value;
        lockButton.Image = m_lock ? Properties.Resources.lucide_lock : Properties.Resources.lucide_lock_open;
        toolTip1.SetToolTip(lockButton, m_lock ? Strings.MasterLocalizationList.Unlock : Strings.MasterLocalizationList.Lock);
        updateControls();
      }
    }
    private void LockButton_Click(object sender, EventArgs e)
    {
      Lock = !Lock;
    }

    /// <summary>
    /// Checks only Values[0] of each field; an empty array counts as empty.
    /// </summary>
    private bool allFieldsEmpty(ColorField[] fields)
    {
      foreach (ColorField field in fields)
        if (!string.IsNullOrEmpty(field.Values[0]))
          return false;
      return true;
    }

    /// <summary>
    /// Keeps the database so that rows created later in addSetPanel receive it too.
    /// </summary>
    public void LoadFromAdmin(ChromaDatabase dbase)
    {
      m_database = dbase;
      foreach (var setPanel in m_setPanelList)
        setPanel.LoadFromAdmin(dbase);
    }

    /// <summary>
    /// Finds the row whose set has the same Guid and strips "colorFieldsSetPanel" from its Name to
    /// get the row number ("colorFieldsSetPanel3" gives "3"). It then finds the label whose text
    /// starts with SetNumber plus that number and appends the modifier and the local short date.
    /// Without both modifier and date the label is left unchanged.
    /// </summary>
    private void UpdatePanelHeaderName(ColorFieldSet colorFieldSet)
    {
      if (colorFieldSet == null) return;
      var headerLabel =
          m_setPanelList
          .FirstOrDefault(panel => panel.FieldSet.Guid == colorFieldSet.Guid)
          ?.Name;
      if (headerLabel == null)
        return;

      var headerLabelNameBase = headerLabel.Replace("colorFieldsSetPanel", "");
      string headerBaseName = Strings.MasterLocalizationList.SetNumber + headerLabelNameBase;
      var labelControl = m_labelList
          .FirstOrDefault(label => label.Text.StartsWith(headerBaseName));

      if (labelControl == null || colorFieldSet.LastModifiedBy == null ||
          !colorFieldSet.LastModifiedAt.HasValue) return;

      var lastModifiedByStr = Strings.MasterLocalizationList.LastModifiedBy.ToLower();
      var lastModifiedBy = $"{colorFieldSet.LastModifiedBy}";
      var lastModifiedAt = $"{colorFieldSet.LastModifiedAt?.ToLocalTime().ToShortDateString()}";

      labelControl.Text =
          headerBaseName
          + $" ({lastModifiedByStr} {lastModifiedBy} {lastModifiedAt})";
    }

    /// <summary>
    /// The row count is the longer of the book and color arrays; the empty-set array does not
    /// affect it. Example: 2 book sets and 3 color sets give 3 rows, and row 2 has no book set.
    /// </summary>
    public void LoadFields(ColorFieldSet[] bookFieldSets,
                           ColorFieldSet[] colorFieldSets,
                           ColorFieldSet[] setEmptyFieldSets = null,
                           List<int> addedFieldSetIndexes = null,
                           bool isNewColor = false)
    {
      this.SuspendLayout();
      m_isNewColor = isNewColor;

      bookFieldSets = ColorFieldSet.CleanColorFieldSets(bookFieldSets);
      colorFieldSets = ColorFieldSet.CleanColorFieldSets(colorFieldSets);
      var emptyFieldSets = ColorFieldSet.CleanColorFieldSets(setEmptyFieldSets);

      int count = 0;
      if (bookFieldSets != null)
        count = bookFieldSets.Length;
      if (colorFieldSets != null)
        count = Math.Max(count, colorFieldSets.Length);

      m_userAddedPanelIndexes.Clear();
      if (addedFieldSetIndexes != null)
        m_userAddedPanelIndexes.AddRange(addedFieldSetIndexes);

      // When the count already matches, the existing rows are reused and only reloaded.
      if (count != m_setPanelList.Count)
      {
        clearAllSetPanels();
        for (int i = 0; i < count; i++)
          addSetPanel();
      }

      // For every set create a delete button for user added field set (not in book)
      for (int i = 0; i < count; i++)
      {
        ColorFieldSet bookFieldSet = bookFieldSets != null && i < bookFieldSets.Length ?
                                     bookFieldSets[i] : null;
        ColorFieldSet emptyFieldSet = emptyFieldSets != null && i < emptyFieldSets.Length ?
                                     emptyFieldSets[i] : null;
        // Stays null when there is no empty set at this index.
        List<ColorField> emptyFields = emptyFieldSet?.ColorFields?.ToList() ?? null;

        ColorFieldSet fieldSet = colorFieldSets != null && i < colorFieldSets.Length ?
                                 colorFieldSets[i] : null;
        // Any of the three arguments may be null for row i.
        m_setPanelList[i].LoadFields(bookFieldSet, fieldSet, emptyFields);

        // For every set panel update the header name LastModifier information from the ColorFieldSet
        UpdatePanelHeaderName(fieldSet);


        if (bookFieldSet == null)
          m_deleteButtonList[i].Visible = true;
        else
          m_deleteButtonList[i].Visible = false;
      }
      m_bookFieldSets = bookFieldSets;

      // scroll to end
      if (count > 0)
        ScrollControlIntoView(m_setPanelList[count - 1]);

      updateControls();
      this.ResumeLayout();
    }

    /// <summary>
    /// Example: with 3 book sets and 2 rows, the new row gets index 2 and is paired with book set
    /// 2. The new index is recorded as user-added before updateControls runs, so the row stays
    /// editable while only adding is allowed.
    /// </summary>
    private void addSetButton_Click(object sender, EventArgs e)
    {
      this.SuspendLayout();
      addSetPanel();

      int index = m_setPanelList.Count - 1;
      m_userAddedPanelIndexes.Add(index);

      ColorFieldSet bookFieldSet = m_bookFieldSets != null && index < m_bookFieldSets.Length ?
                                   m_bookFieldSets[index] : null;
      m_setPanelList[index].LoadFields(bookFieldSet, null, null);

      if (bookFieldSet == null)
        m_deleteButtonList[index].Visible = true;
      else
        m_deleteButtonList[index].Visible = false;

      if (index >= 0)
        ScrollControlIntoView(m_setPanelList[index]);

      EventHandler handler = FieldValueChanged;
      if (handler != null) handler(this, EventArgs.Empty);

      updateControls();
      this.ResumeLayout();
    }

    /// <summary>
    /// Copied controls are removed from scrollPanel; the templates are only hidden so the next
    /// addSetPanel can reuse them as row 0.
    /// </summary>
    private void clearAllSetPanels()
    {
      m_firstHilitePanelVerticalOffset = -1;
      foreach (Label label in m_labelList)
        if (label != label1) scrollPanel.Controls.Remove(label);
      label1.Hide();
      m_labelList.Clear();
      foreach (ColorFieldsSetPanel panel in m_setPanelList)
        if (panel != colorFieldsSetPanel1) scrollPanel.Controls.Remove(panel);
      colorFieldsSetPanel1.Hide();
      m_setPanelList.Clear();
      foreach (Button deleteButton in m_deleteButtonList)
        if (deleteButton != deleteButton1) scrollPanel.Controls.Remove(deleteButton);
      deleteButton1.Hide();
      m_deleteButtonList.Clear();
    }

    /// <summary>
    /// Later rows copy the look of the templates and are stacked under the previous row: the label
    /// sits one margin below the last panel, the panel directly under the label and the button one
    /// pixel above the label's top. Names and text use a 1-based number, while Tag is 0-based; with
    /// 2 rows the new label is "label3" with Tag 2.
    /// </summary>
    private void addSetPanel()
    {
      ColorFieldsSetPanel lastSetPanel;
      Label newLabel;
      ColorFieldsSetPanel newSetPanel;
      Button newDeleteButton;
      this.SuspendLayout();

      if (m_setPanelList.Count == 0)
      {
        label1.Show();
        colorFieldsSetPanel1.Show(); if (m_database != null) colorFieldsSetPanel1.LoadFromAdmin(m_database);
        deleteButton1.Show();
        deleteButton1.BringToFront();

        m_labelList.Add(label1);
        m_setPanelList.Add(colorFieldsSetPanel1);
        m_deleteButtonList.Add(deleteButton1);
      }
      else
      {
        lastSetPanel = m_setPanelList.Last();

        newLabel = new Label();
        newLabel.Name = "label" + (m_setPanelList.Count + 1).ToString();
        newLabel.TextAlign = label1.TextAlign;
        newLabel.Tag = m_labelList.Count;
        newLabel.BackColor = label1.BackColor;
        newLabel.ForeColor = label1.ForeColor;
        newLabel.Anchor = label1.Anchor;
        newLabel.AutoSize = label1.AutoSize;
        newLabel.Size = label1.Size;
        newLabel.Left = label1.Left;
        newLabel.Top = lastSetPanel.Bottom + lastSetPanel.Margin.Bottom + newLabel.Margin.Top;
        newLabel.Text = Strings.MasterLocalizationList.SetNumber + (m_setPanelList.Count + 1).ToString();
        scrollPanel.Controls.Add(newLabel);

        newSetPanel = new ColorFieldsSetPanel();
        newSetPanel.Name = "colorFieldsSetPanel" + (m_setPanelList.Count + 1).ToString();
        newSetPanel.Tag = m_setPanelList.Count;
        newSetPanel.Anchor = colorFieldsSetPanel1.Anchor;
        newSetPanel.Size = colorFieldsSetPanel1.Size;
        newSetPanel.Left = colorFieldsSetPanel1.Left;
        newSetPanel.Top = newLabel.Bottom;
        newSetPanel.FieldValueChanged += SetPanel_FieldValueChanged;
        scrollPanel.Controls.Add(newSetPanel);

        newDeleteButton = new Button();
        newDeleteButton.Name = "deleteButton" + (m_setPanelList.Count + 1).ToString();
        newDeleteButton.Tag = m_deleteButtonList.Count;
        newDeleteButton.Cursor = deleteButton1.Cursor;
        newDeleteButton.FlatStyle = deleteButton1.FlatStyle;
        newDeleteButton.FlatAppearance.BorderSize = deleteButton1.FlatAppearance.BorderSize;
        newDeleteButton.FlatAppearance.BorderColor = deleteButton1.FlatAppearance.BorderColor;
        newDeleteButton.BackColor = deleteButton1.BackColor;
        newDeleteButton.ForeColor = deleteButton1.ForeColor;
        newDeleteButton.Image = deleteButton1.Image;
        newDeleteButton.AutoSize = deleteButton1.AutoSize;
        newDeleteButton.Anchor = deleteButton1.Anchor;
        newDeleteButton.Size = deleteButton1.Size;
        newDeleteButton.Image = deleteButton1.Image;
        newDeleteButton.Left = deleteButton1.Left;
        newDeleteButton.Top = newLabel.Top - 1;
        newDeleteButton.Click += DeleteButton_Click;
        scrollPanel.Controls.Add(newDeleteButton);
        // Puts the new button in front of the other controls in scrollPanel.
        newDeleteButton.BringToFront();

        if (m_database != null) newSetPanel.LoadFromAdmin(m_database);

        m_labelList.Add(newLabel);
        m_setPanelList.Add(newSetPanel);
        m_deleteButtonList.Add(newDeleteButton);
      }
      this.ResumeLayout();
    }

    /// <summary>
    /// A row matches only when the number of its fields that share a value with the criteria equals
    /// the number of criteria keys. Example: {A:[x], B:[y]} matches a row whose field A holds x and
    /// whose field B holds y. Every matching row is highlighted, but only the first is scrolled to;
    /// foundFirstMatch stays true until that happens.
    /// </summary>
    public void ScrollMatchingTagSetIntoViewAndHighlight(Dictionary<string, string[]> criteria)
    {
      bool foundFirstMatch = true;
      foreach (ColorFieldsSetPanel panel in m_setPanelList)
      {
        List<int> entriesIndexes = new List<int>();
        for (int i = 0; i < panel.AllFields.Length; ++i)
        {
          ColorField panelField = panel.AllFields[i];
          if (criteria.ContainsKey(panelField.Name) &&
              criteria[panelField.Name].Intersect(panelField.Values).Any())
          {
            entriesIndexes.Add(i);
          }
        }

        int[] indexes = entriesIndexes.ToArray();
        if (indexes.Length != criteria.Keys.Count)
          continue;

        panel.HighlightEntries(indexes);
        if (!foundFirstMatch)
          continue;
        // AutoScrollPosition.Y is zero or negative, so subtracting it gives the panel's position
        // within the scrolled content; the result is 25 pixels above the panel's top.
        m_firstHilitePanelVerticalOffset = panel.Top - scrollPanel.AutoScrollPosition.Y - 25;
        ScrollFirstHilitedPanelIntoView();
        foundFirstMatch = false;
      }
    }

    /// <summary>
    /// Does nothing when no row has been highlighted; negative offsets are clamped to 0.
    /// </summary>
    public void ScrollFirstHilitedPanelIntoView()
    {
      if (m_firstHilitePanelVerticalOffset != -1)
      {
        scrollPanel.AutoScrollPosition = new Point(0,
             Math.Max(m_firstHilitePanelVerticalOffset, 0));
      }
    }

    /// <summary>
    /// Updates the row's header, recalculates the controls (the add button may become enabled once
    /// no set is empty) and forwards the event.
    /// </summary>
    private void SetPanel_FieldValueChanged(object sender, EventArgs e)
    {
      if (m_isLoading) return;
      // Update the header name if FieldSet owner data is changed
      if (sender is ColorFieldsSetPanel panel)
      {
        UpdatePanelHeaderName(panel.FieldSet);
      }

      updateControls();
      EventHandler handler = FieldValueChanged;
      if (handler != null) handler(this, EventArgs.Empty);
    }

    /// <summary>
    /// The row's height, from label top to panel bottom, is how far each later row moves up.
    /// </summary>
    private void deleteSetPanel(int deleteIndex)
    {
      // remove control from their parents
      int setPanelVerticalSize = m_setPanelList[deleteIndex].Bottom -
                                 m_labelList[deleteIndex].Top;
      if (m_labelList[deleteIndex] == label1)
        label1.Hide();
      else
        scrollPanel.Controls.Remove(m_labelList[deleteIndex]);

      if (m_setPanelList[deleteIndex] == colorFieldsSetPanel1)
        colorFieldsSetPanel1.Hide();
      else
        scrollPanel.Controls.Remove(m_setPanelList[deleteIndex]);

      if (m_deleteButtonList[deleteIndex] == deleteButton1)
      {
        Button nextButton = m_deleteButtonList.ElementAtOrDefault(deleteIndex + 1);
        // move to next button if this button is hidden, to prevent capturing keyboard
        if (nextButton != null) nextButton.Focus();
        deleteButton1.Hide();
      }
      else
        scrollPanel.Controls.Remove(m_deleteButtonList[deleteIndex]);

      // remove the controls from their lists
      m_labelList.RemoveAt(deleteIndex);
      m_setPanelList.RemoveAt(deleteIndex);
      m_deleteButtonList.RemoveAt(deleteIndex);
      // Example: user-added [1, 3] with row 1 deleted becomes [2].
      m_userAddedPanelIndexes.RemoveAll(idx => idx == deleteIndex);
      for (int i = 0; i < m_userAddedPanelIndexes.Count; ++i)
        if (m_userAddedPanelIndexes[i] > deleteIndex)
          m_userAddedPanelIndexes[i]--;

      // shift lower one higher in both layout and tag
      for (int i = deleteIndex; i < m_deleteButtonList.Count; ++i)
      {
        m_labelList[i].Top -= setPanelVerticalSize;
        m_setPanelList[i].Top -= setPanelVerticalSize;
        m_deleteButtonList[i].Top -= setPanelVerticalSize;
      }
      // resync tags index
      for (int i = 0; i < m_setPanelList.Count; ++i)
      {
        m_labelList[i].Tag = i;
        // Resetting the text drops any last-modified suffix, and renaming the panels keeps
        // UpdatePanelHeaderName matching each row to its label.
        m_labelList[i].Text = Strings.MasterLocalizationList.SetNumber + (i + 1).ToString();

        m_setPanelList[i].Tag = i;
        m_setPanelList[i].Name = "colorFieldsSetPanel" + (i + 1).ToString();

        m_deleteButtonList[i].Tag = i;
      }
    }

    private void DeleteButton_Click(object sender, EventArgs e)
    {
      Button deleteButton = sender as Button;
      // Tag holds the row's current index, which deleteSetPanel keeps in sync.
      int index = (int)deleteButton.Tag;

      deleteSetPanel(index);
      updateControls();

      EventHandler handler = FieldValueChanged;
      if (handler != null) handler(this, new EventArgs());
    }

    private bool m_isLoading = false;
    /// <summary>
    /// Saves and restores m_isLoading so a nested call does not clear the flag too early.
    /// </summary>
    private void updateControls()
    {
      bool wasLoading = m_isLoading;
      m_isLoading = true;

      lockButton.Enabled = m_allowAdd || m_allowEdit || m_allowDelete;

      bool isAdding = m_allowAdd && !Lock,
           isEditing = m_allowEdit && !Lock,
           isDeleting = m_allowDelete && !Lock;

      for (int i = 0; i < m_setPanelList.Count; ++i)
      {
        ColorFieldsSetPanel panel = m_setPanelList[i];
        // Example: with AllowEdit false, AllowAdd true and the lock open, only user-added rows are
        // enabled, or every row when the color is new.
        panel.Enabled = isEditing || (isAdding && m_userAddedPanelIndexes.Contains(i)) || (isAdding && m_isNewColor);
      }

      if (isAdding != addSetButton.Enabled)
        addSetButton.Enabled = isAdding;
      if (isAdding)
      {
        // disable adding new set if there still is an empty set
        if (!AllowEmptyFieldSets && hasEmptyFieldSet())
          addSetButton.Enabled = false;
      }

      for (int i = 0; i < m_deleteButtonList.Count; ++i)
      {
        Button button = m_deleteButtonList[i];
        // Delete buttons follow the same rule as the rows, using delete permission instead of edit
        // permission.
        button.Visible = isDeleting || (isAdding && m_userAddedPanelIndexes.Contains(i)) || (isAdding && m_isNewColor);
      }

      m_isLoading = wasLoading;
    }

    /// <summary>
    /// True as soon as any row reports IsEmpty; false when there are no rows.
    /// </summary>
    private bool hasEmptyFieldSet()
    {
      foreach (ColorFieldsSetPanel panel in m_setPanelList)
        if (panel.IsEmpty)
          return true;
      return false;
    }
  }
}
