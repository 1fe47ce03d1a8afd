using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.CommonControls;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Public customizable measurement data display and input area for Color Drive
    /// </summary>
    public partial class ColorDriveInfoView : UserControl
    {
        #region Constructors and startup.

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorDriveInfoView"/> class.
        /// </summary>
        public ColorDriveInfoView()
        {
            // The designer adds only the title, one label and the separator; measurement rows are
            // added later by InitFromDatabase, below the separator.
            InitializeComponent();
        }

        #endregion

        #region Public properties.

        /// <summary>
        /// Gets a value indicating whether comboboxes can accept keyboard entry.
        /// </summary>
        public bool EnableKeyPresses { get; }

        #endregion

        #region Public events.

        /// <summary>
        /// Occurs when the contents of any combobox in this control changes.
        /// </summary>
        public event EventHandler ValuesChanged;
        #endregion

        #region Private data.

        /// <summary>
        /// Counts the number of custom fields for measurement data.
        /// </summary>
        private int m_measCount = 0;

        /// <summary>
        /// Turns on insync when LoadFromScan is active.
        /// </summary>
        private bool m_isLoading = false;

        /// <summary>
        /// Maps a control name to its initial default value, if any.
        /// </summary>
        private Dictionary<string, string> m_defFields = new Dictionary<string, string>();
        #endregion

        /// <summary>
        /// Remove all measurement labels and combo boxes.
        /// Ideally designer should do this but it does not currently
        /// </summary>
        private void removeAllFields()
        {
            // Walk backwards because RemoveAt shifts every later control down one place, and a
            // forward loop would skip the control after each removal. Only controls with the
            // generated prefixes are removed, so the designer controls stay.
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                if (Controls[i] is Label)
                {
                    if (Controls[i].Name.StartsWith("measLabel")) Controls.RemoveAt(i);
                }
                else if (Controls[i] is ComboBox)
                {
                    if (Controls[i].Name.StartsWith("measComboBox")) Controls.RemoveAt(i);
                }
                else if (Controls[i] is DateTimePicker)
                {
                    // Date pickers share the measComboBox prefix with combo boxes, so this one
                    // prefix covers every input row here and in the clear, save and validate
                    // passes.
                    if (Controls[i].Name.StartsWith("measComboBox")) Controls.RemoveAt(i);
                }
            }
            // Resetting the count makes the next rows number from one again and start directly
            // under the separator.
            m_measCount = 0;
        }

        /// <summary>
        /// Initialize the area for measurement data entry using the custom field database.
        /// </summary>
        /// <param name="dbase">The database from which to create combo boxes.</param>
        public void InitFromDatabase(ChromaDatabase dbase)
        {
            // Existing rows are removed first so that calling this again rebuilds the panel
            // instead of stacking a second set of rows.
            removeAllFields();
            m_defFields.Clear();
            Zalterix.Object.FieldType[] fields = dbase.GetCustomJobFields(false);
            // Only fields marked for Color Drive and of the measurements type get a row. Their
            // order in the array sets the row order and the numbering.
            foreach (var field in fields)
            {
                if (field.SendToColorDrive)
                {
                    if (field.JobFieldType == JobFieldType.COLORDRIVE_MEASINFO)
                    {
                        addMeasurementField(field);
                    }
                }
            }
        }

        /// <summary>
        /// Disable all combo boxes if exact job enforce is enabled
        /// </summary>
        public void DisableDuringScanForExactJobs()
        {
            foreach (Control child in Controls)
            {
                // Labels and the separator are left as they are; only input controls change state.
                if (child is TextBox || child is ComboBox || child is DateTimePicker)
                {
                    child.Enabled = EnableKeyPresses;
                }
            }
        }

        /// <summary>
        /// Add a Measurement Data Combo box from a database custom field
        /// </summary>
        /// <param name="field">The field from which to create the combo box.</param>
        private void addMeasurementField(Zalterix.Object.FieldType field)
        {
            // Each row sits 30 pixels below the previous one. With the separator bottom at 40 and
            // a vertical margin of 6, row 0 lands at 46 and row 2 at 106.
            int y = seperatorLine1.Bottom + seperatorLine1.Margin.Vertical + (m_measCount * 30);
            // Inputs start 160 pixels to the right of the separator's left edge, which leaves that
            // width for the label.
            int startX = 160;

            Label label = new Label();
            label.AutoSize = true;
            // A label and its input share the same number suffix, counting from one;
            // findComboBoxTitle relies on this pairing to find a field's name.
            label.Name = "measLabel" + (m_measCount + 1).ToString();
            label.Text = field.Name;
            label.Location = new System.Drawing.Point(seperatorLine1.Left, y);
            Controls.Add(label);

            // A field whose name ends in EDON, in any letter case, gets a date picker instead of a
            // combo box.
            if (label.Text.ToUpper().EndsWith("EDON"))
            {
                // use a date picker control 
                var datePicker = new DateTimePicker();
                datePicker.Format = DateTimePickerFormat.Custom;
                datePicker.CustomFormat = "dd MMM yyyy";
                // Tag holds the field name, which is the key used when loading from and saving to
                // the scan.
                datePicker.Tag = field.Name;
                datePicker.Name = "measComboBox" + (m_measCount + 1).ToString();
                // A new picker shows today until a scan value is loaded.
                datePicker.Value = DateTime.Now; // default is today.
                datePicker.Location = new System.Drawing.Point(seperatorLine1.Left + startX, y);
                datePicker.Width = 150;
                datePicker.ValueChanged += datePicker_ValueChanged;
                Controls.Add(datePicker);
            }
            else
            {
                ComboBox combo = new ComboBox();
                // Editable fields accept typed text; the others allow only listed values.
                combo.DropDownStyle = (field.Editable == true) ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                // Owner draw lets comboBox_DrawItem paint the gray placeholder when nothing is
                // selected.
                combo.DrawMode = DrawMode.OwnerDrawFixed;
                combo.DrawItem += comboBox_DrawItem;
                combo.Tag = field.Name;
                combo.Name = "measComboBox" + (m_measCount + 1).ToString();
                combo.Text = string.Empty;
                combo.Location = new System.Drawing.Point(seperatorLine1.Left + startX, y);
                combo.Width = 150;
                for (int i = 0; i < field.Values.Length; i++)
                {
                    // Blank or whitespace-only entries are written back into the field's own array
                    // as empty strings, so every blank shows as the same empty item.
                    if (string.IsNullOrWhiteSpace(field.Values[i].ToString())) field.Values[i] = "";
                    combo.Items.Add(field.Values[i]);
                }

                // A default counts only if it is one of the listed values. It is remembered by
                // control name so that LoadFromScan can restore it for a new scan.
                if (field.Default.Length > 0)
                {
                    if (combo.Items.Contains(field.Default))
                    {
                        combo.SelectedItem = field.Default;
                        if (!m_defFields.ContainsKey(combo.Name)) m_defFields.Add(combo.Name, field.Default);
                    }
                }

                if (!field.Editable)
                {
                    combo.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                else
                {
                    combo.DropDownStyle = ComboBoxStyle.DropDown;
                }
                // Handlers are attached only after the default is selected, so building the row
                // never raises ValuesChanged.
                combo.SelectedIndexChanged += comboBox_SelectedIndexChanged;
                combo.TextChanged += comboBox_TextChanged;
                Controls.Add(combo);
            }

            m_measCount++;
        }

        /// <summary>
        /// Forward text changed events.
        /// </summary>
        /// <param name="sender">The control whose context changed.</param>
        /// <param name="e">The normal arguments.</param>
        private void comboBox_TextChanged(object sender, EventArgs e)
        {
            // Changes made while LoadFromScan runs are not forwarded.
            if (m_isLoading) return;
            if (ValuesChanged != null) ValuesChanged(this, new EventArgs());
            ComboBox cbox = (ComboBox)sender;
            // Focus goes back to the box and the caret moves to the end of the text after
            // listeners run, so typing continues at the end.
            cbox.Focus();
            cbox.Select(cbox.Text.Length, 0);
        }

        /// <summary>
        /// Forward index changed events.
        /// </summary>
        /// <param name="sender">The control whose context changed.</param>
        /// <param name="e">The normal arguments.</param>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (ValuesChanged != null) ValuesChanged(this, new EventArgs());
        }

        /// <summary>
        /// Forward picker changed events.
        /// </summary>
        /// <param name="sender">The control whose context changed.</param>
        /// <param name="e">The normal arguments.</param>
        private void datePicker_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (ValuesChanged != null) ValuesChanged(this, new EventArgs());
        }

        /// <summary>
        /// Renders combo box strings - including red text/placeholder string
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">Standard redraw arguments.</param>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            // A negative index means there is no item to draw, as in the edit area with nothing
            // selected. A gray hint is drawn instead: the localized Select word followed by the
            // field title, so a title of Roll gives Select then Roll.
            if (e.Index < 0)
            {
                string prefix = telraLor.Strings.MasterLocalizationList.Select + " ";
                prefix += findComboBoxTitle(combo);
                e.Graphics.DrawString(prefix, combo.Font, Brushes.Gray, new RectangleF(e.Bounds.X, e.Bounds.Y,
                        e.Bounds.Width, e.Bounds.Height));

                return;
            }

            int state = (int)e.State;
            int selected = (int)(DrawItemState.Selected | DrawItemState.HotLight);
            int comboBoxEdit = (int)DrawItemState.ComboBoxEdit;
            Brush brush = Brushes.Black;
            // Text turns white only when a selection bit is set, the ComboBoxEdit bit is clear and
            // the box is enabled, so it contrasts with the highlight background.
            if ((state & selected) != 0 && (state & comboBoxEdit) == 0 && combo.Enabled)
                brush = Brushes.White;

            // The background and the focus rectangle are drawn only when the ComboBoxEdit bit is
            // clear.
            if ((state & comboBoxEdit) == 0) e.DrawBackground();

            // Items that are not strings get a background but no text.
            if (combo.Items[e.Index] is string)
            {
                string str = (string)combo.Items[e.Index];
                e.Graphics.DrawString(str, combo.Font, brush, e.Bounds);
            }

            if ((state & comboBoxEdit) == 0) e.DrawFocusRectangle();
        }

        /// <summary>
        /// Gets the name of the field that a combo box refers to.
        /// </summary>
        /// <param name="cbox">The combo box whose field name to find.</param>
        /// <returns>The text of the field without a trailing colon, or empty if not found.</returns>
        /// <remarks>
        /// The constructor adds a label and combo box for each measurement data custom field.
        /// This makes it possible to retrieve the corresponding text using the names of the two associated controls.
        /// The names are numbered from one, so the zero-based index is computed from the combo box name.
        /// </remarks>
        private string findComboBoxTitle(ComboBox cbox)
        {
            string result = "";
            string prefix = "measComboBox";
            // Stripping the prefix yields the row number. For example, measComboBox3 gives 3, then
            // index 2, then the label measLabel3, and a label text of "Roll:" comes back as
            // "Roll". A name with no number after the prefix returns empty.
            string name = cbox.Name.Remove(0, prefix.Length);
            int value;
            if (int.TryParse(name, out value))
            {
                value--; // because control names are numbered from one
                Label label = findFieldLabel(value);
                if (label != null)
                {
                    result = label.Text.TrimEnd(new char[] { ':' });
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the measurement field label control.
        /// </summary>
        /// <param name="index">The unique index for the label.</param>
        /// <returns>The label whose name that matches the index, or null if not found.</returns>
        /// <remarks>
        /// The constructor adds a label and combo box for each measurement data custom field.
        /// The name of each is unique and can be constructed from the zero-based index.
        /// </remarks>
        private Label findFieldLabel(int index)
        {
            Label label = null;
            // Names count from one, so index 0 matches measLabel1.
            string prefix = "measLabel" + (index + 1).ToString();
            for (int child = 0; child < Controls.Count; child++)
            {
                if (Controls[child] is Label)
                {
                    if (Controls[child].Name.Equals(prefix))
                    {
                        label = (Label)Controls[child];
                        break;
                    }
                }
            }

            return label;
        }

        /// <summary>
        /// Retrieves a combobox control depending on the type of value it contains.
        /// </summary>
        /// <param name="key">The string value to be matched.</param>
        /// <returns>The control if one is found - otherwise null.</returns>
        private Control findMeasurementFieldByKey(string key)
        {
            foreach (Control control in Controls)
            {
                if (control is ComboBox || control is DateTimePicker)
                {
                    // The first match wins. RollOrSheet and Roll match each other because
                    // SaveToScan can store the RollOrSheet field under Roll.
                    if (control.Tag is string && ((string)control.Tag == key ||
                        ((string)control.Tag == "RollOrSheet" && key == "Roll") || ((string)control.Tag == "Roll" && key == "RollOrSheet")))
                        return control;
                }
            }

            return null;
        }

        /// <summary>
        /// Clear all current data - usually for new job
        /// </summary>
        private void clearMeasurementData()
        {
            foreach (Control control in Controls)
            {
                // Combo boxes are emptied and date pickers go back to today.
                if (control.Name.StartsWith("measComboBox"))
                {
                    if (control is ComboBox)
                    {
                        control.Text = string.Empty;
                    }
                    else if (control is DateTimePicker)
                    {
                        var datePicker = control as DateTimePicker;
                        datePicker.Value = DateTime.Now;
                    }
                }
            }
        }

        /// <summary>
        /// Initialize the measurement combo boxes using the Custom measurement data stored in the scan
        /// and a list of values from the custom database fields.
        /// </summary>
        /// <param name="job">The Job whose current scan to update</param>
        /// <param name="scanIndex">The index of the scan to use</param>
        /// <param name="isNew">Defaults to false - use true to forcibly set defaults instead of previous values</param>
        public void LoadFromScan(Job job, int scanIndex, bool isNew = false)
        {
            m_isLoading = true;
            // A scan index of -1, or one past the last scan, loads nothing. The flag is cleared
            // before returning so that later edits still raise ValuesChanged.
            if (scanIndex < 0 || scanIndex >= job.ScanCount)
            {
                m_isLoading = false;
                return; // can be -1
            }

            var map = ColorDriveUtils.MeasurementInfoFromScan(job.Scans[scanIndex]);

            // load using dictionary
            for (int item = 0; item < map.Keys.Count; item++)
            {
                string key = map.Keys.ElementAt(item);
                string value = map.Values.ElementAt(item);

                // Keys without a matching row are ignored.
                Control control = findMeasurementFieldByKey(key);
                if (control != null)
                {
                    if (control is DateTimePicker)
                    {
                        var datePicker = control as DateTimePicker;
                        // An empty value shows today, and so does a value that does not parse
                        // as a date.
                        DateTime date = DateTime.Now;
                        if (value.Length > 0 && !DateTime.TryParse(value, out date)) date = DateTime.Now;
                        datePicker.Value = date;
                    }
                    else if (control is ComboBox)
                    {
                        // A stored value that is not in the list is added first, because
                        // SelectedItem only takes an item already in Items.
                        var combo = control as ComboBox;
                        // add a new value if this is not on the list where it is normally added when creating custom fields in preferences etc
                        if (!combo.Items.Contains(value))
                            combo.Items.Add(value);

                        // select value to display
                        combo.SelectedItem = value;
                    }
                }
            }

            // For a new scan, combo boxes are then reset to their remembered defaults, overriding
            // the values just loaded. Date pickers keep the loaded value.
            if (isNew)
            {
                List<ComboBox> combos = new List<ComboBox>();
                foreach (Control control in Controls)
                {
                    if (control is ComboBox)
                        combos.Add((ComboBox)control);
                }
                if (combos != null && combos.Count > 0)
                {
                    foreach (ComboBox cbo in combos)
                    {
                        cbo.Text = string.Empty;

                        // With no default, the empty string is looked up, which matches only if a
                        // blank item is listed.
                        string str = m_defFields.ContainsKey(cbo.Name) ? m_defFields[cbo.Name] : string.Empty;
                        if (cbo.Items.Contains(str))
                        {
                            cbo.SelectedItem = str;
                            cbo.Text = str;
                        }
                        else if (cbo.DropDownStyle == ComboBoxStyle.DropDown)
                        {
                            cbo.Text = string.Empty;
                        }
                    }
                }
            }


            // The flag is cleared last so that user edits raise ValuesChanged again.
            m_isLoading = false;
        }

        /// <summary>
        /// Save field values back to scan
        /// </summary>
        /// <param name="job">The Job whose current scan to update</param>
        /// <param name="scanIndex">The index of the scan to use</param>
        public void SaveToScan(Job job, int scanIndex)
        {
            // Each row is saved under its field name; Dictionary.Add throws ArgumentException if
            // two rows share a name.
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (Control control in Controls)
            {
                if (control.Name.StartsWith("measComboBox"))
                {
                    if (control is ComboBox)
                    {
                        ComboBox combo = control as ComboBox;
                        // A listed choice is saved as the selected item; otherwise the typed text
                        // is saved, even if empty. With nothing selected, a RollOrSheet row is
                        // retagged Roll, which changes its key for this save and every later one.
                        if (combo.SelectedItem != null) values.Add((string)control.Tag, (string)combo.SelectedItem);
                        else
                        {
                            // When Scan Roll-Sheet is off, we have a different value for "RollOrSheet" custom field
                            if ((string)control.Tag == "RollOrSheet")
                                control.Tag = "Roll";
                            values.Add((string)control.Tag, combo.Text);
                        }
                    }
                    else if (control is DateTimePicker)
                    {
                        var datePicker = control as DateTimePicker;
                        // Dates are stored in yyyy-MM-dd form, independent of the dd MMM yyyy
                        // display format.
                        values.Add((string)control.Tag, datePicker.Value.ToString("yyyy-MM-dd"));
                    }
                }
            }
            ColorDriveUtils.SetMeasurementInfoInScan(values, job.Scans[scanIndex]);
        }

        /// <summary>
        /// Checks if all required comboboxes have data entered.
        /// 
        /// Blank entries produce a "missing item" list that adds to required CxF metadata, thereby
        /// invalidating output from the Scan Strip dialog.
        /// </summary>
        /// <returns>True if no text boxes are empty - false otherwise.</returns>
        public bool ValidateData()
        {
            foreach (Control control in Controls)
            {
                if (control.Name.StartsWith("measComboBox"))
                {
                    // The panel field is never required.
                    if ((control.Tag is string) && ((string)control.Tag == ColorDrive.MEAS_KEY_PANEL)) continue; // no validation needed - not applicable

                    if (control is ComboBox)
                    {
                        var combo = control as ComboBox;
                        // Whitespace-only text counts as empty, and the first empty row fails the
                        // whole check.
                        if (combo.Text.Trim().Length == 0) return false;
                    }
                    else if (control is DateTimePicker)
                    {
                        var picker = control as DateTimePicker;
                        string str = picker.Value.ToString("yyyy-MM-dd");
                        if (str.Length == 0) return false;
                    }
                }
            }
            return true;
        }
    }
}
