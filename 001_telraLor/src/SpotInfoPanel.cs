/*
 * Edits the info step of a two-step job or template wizard: the job name, the groups it belongs
 * to, one row per custom job field, and the measurement condition, illuminant, observer, spot
 * density filter and spot delta E formula with its k-factor dials. LoadFromAdmin fills defaults
 * and custom field rows from the global preferences. LoadFromJob then overlays a job's stored
 * values and keeps the job for SetGroups, which reads its groups and so must run after it.
 * SaveToJob validates and writes everything back into a Job. Field rows are linked only through
 * the numeric suffix of their control names, and m_isLoading stops dial changes made by code from
 * being stored as user edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using Zalterix.CommonControls;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using System.IO;

namespace telraLor
{
    public partial class SpotInfoPanel : UserControl
    {
        /// <summary>
        /// Column order of groupGridView as laid out in the designer: checkbox, Group object, group
        /// name.
        /// </summary>
        private const int GRP_COLUMN_CHECKBOX = 0;
        private const int GRP_COLUMN_ID = 1;
        private const int GRP_COLUMN_NAME = 2;
        /// <summary>
        /// An item with exactly this text is drawn by measSetComboBox_DrawItem as a horizontal line
        /// instead of text.
        /// </summary>
        private const string MENU_ITEM_SEPARATOR = "-";
        /// <summary>
        /// Localized measurement condition names, indexed by the integer value of
        /// MeasurementConditionType both when loading and when saving.
        /// </summary>
        private List<String> m_measCondStrings;
        /// <summary>
        /// CMC l and c factors, kept here so they survive while another formula is selected; the
        /// constructor sets them to 2 and 1.
        /// </summary>
        private double[] m_spotCMCRatio;
        /// <summary>
        /// CIE2000 kL, kC and kH factors, kept apart from the CMC pair so each formula remembers
        /// its own dial values.
        /// </summary>
        private double[] m_spotDE2000KFactors;
        /// <summary>
        /// Field definitions in row order; entry i belongs to the controls whose names end in i +
        /// 1.
        /// </summary>
        private List<FieldType> m_fieldList;
        private Tabber m_tabber;
        /// <summary>
        /// First item of every field combo box; SaveToJob turns it back into an empty string.
        /// </summary>
        private string NONE_VALUE = telraLor.Strings.StringConstants.None2;
        /// <summary>
        /// Job groups that FilterGroupsForUser returned through its out parameter; they are not
        /// shown in the grid but SaveToJob merges them back with ORGroups.
        /// </summary>
        private Group[] m_hiddenSelectedGroups;
        /// <summary>
        /// While true, spotKDial_ValueChanged ignores dial changes, so values pushed into the dials
        /// by code are not copied into the factor arrays.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// Assigned only at the end of a LoadFromAdmin call that got through both error checks.
        /// </summary>
        private ChromaDatabase m_dbase;
        private Job m_job;
        /// <summary>
        /// Empty when the job had no logo file with a path; a non-empty path makes SaveToJob attach
        /// a logo JobFile.
        /// </summary>
        private string m_logoFilePath = "";
        private bool m_editMode;
        public event EventHandler NextClicked;
        public event EventHandler SaveClicked;
        public event EventHandler CancelClicked;

        /// <summary>
        /// Walks every grid row and returns the Group stored in the ID column of each row whose
        /// checkbox cell is true; each checkbox cell must hold a bool, which loadGroups and the
        /// check-all link provide.
        /// </summary>
        public Group[] SelectedGroups
        {
            get
            {
                ArrayList selectedGroups = new ArrayList();
                for (int row = 0; row < groupGridView.RowCount; row++)
                {
                    DataGridViewCheckBoxCell cb = (DataGridViewCheckBoxCell)groupGridView[GRP_COLUMN_CHECKBOX, row];
                    if ((bool)cb.Value)
                    {
                        selectedGroups.Add((Group)groupGridView[GRP_COLUMN_ID, row].Value);
                    }
                }
                // The ArrayList is copied into a typed array so callers get a Group[] whose length
                // is the number of checked rows, zero when none are checked.
                Group[] retVal = new Group[selectedGroups.Count];
                selectedGroups.CopyTo(retVal, 0);
                return retVal;
            }
        }

        /// <summary>
        /// Builds the designer controls, wires the handlers and fills the fixed menus; no job or
        /// preference values are loaded here.
        /// </summary>
        public SpotInfoPanel()
        {
            InitializeComponent();

            m_tabber = new Tabber(this);

            // Fallback factors used until LoadFromAdmin or LoadFromJob replaces the arrays.
            m_spotCMCRatio = new double[] { 2, 1};
            m_spotDE2000KFactors = new double[] { 1, 1, 1 };

            // Add the event handler for handling UI events.
            cancelButton.Click += new EventHandler(cancelButton_Click);
            nextButton.Click += new EventHandler(nextButton_Click);
            saveButton.Click += new EventHandler(saveButton_Click);
            // The combo boxes are set to OwnerDrawFixed in the designer, so without a DrawItem
            // handler their items would not be painted.
            measCondComboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            measCondComboBox.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            illumComboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            illumComboBox.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            obsComboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            obsComboBox.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            spotDensityFilterComboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            spotDensityFilterComboBox.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            spotDeltaEFormulaComboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            // Only the formula combo reacts to selection changes, by swapping the dial values and
            // the visible dials.
            spotDeltaEFormulaComboBox.SelectedIndexChanged += new EventHandler(spotDeltaEFormulaComboBox_SelectedIndexChanged);
            spotDeltaEFormulaComboBox.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            // All three dials share one handler, which decides by the selected formula which array
            // the values go to.
            spotKLDial.ValueChanged += new EventHandler(spotKDial_ValueChanged);
            spotKCDial.ValueChanged += new EventHandler(spotKDial_ValueChanged);
            spotKHDial.ValueChanged += new EventHandler(spotKDial_ValueChanged);

            // infoLabel1, comboBox1 and checkBox1 form the first field row; it stays hidden until
            // AddJobField fills it.
            infoLabel1.Hide();
            comboBox1.Hide();
            // Rows added later get the same handlers in addFieldControls, so the first row behaves
            // like every other.
            comboBox1.SelectedIndexChanged += FieldComboBox_SelectedIndexChanged;
            comboBox1.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);


            wizardProgressIndicator1.Titles = new string[] { telraLor.Strings.MasterLocalizationList.JobInfo, telraLor.Strings.MasterLocalizationList.Colors };

            // Copied into a local list so IndexOf can map a selected string back to its enum index
            // in SaveToJob.
            m_measCondStrings = new List<string>();
            foreach (String s in GlobalPreference.MeasurementConditionStrings)
                m_measCondStrings.Add(s);

            m_fieldList = new List<FieldType>();

            // The designer set the checkbox values to the strings "0" and "1"; replacing them with
            // booleans makes the cell values bool, which the (bool) casts in this class need.
            DataGridViewCheckBoxColumn column = (DataGridViewCheckBoxColumn)groupGridView.Columns[GRP_COLUMN_CHECKBOX];
            column.FalseValue = false;
            column.TrueValue = true;

            // CellMouseUp is used because the checkbox value is only committed after the click has
            // finished.
            groupGridView.CellMouseUp += new DataGridViewCellMouseEventHandler(groupGridView_CellMouseUp);

            // The menus must be filled before LoadFromAdmin or LoadFromJob set SelectedItem,
            // because selecting text that is not in Items does not change the selection.
            initDeltaEFormulaMenu(spotDeltaEFormulaComboBox);
            initIlluminantMenu();
            initObserverMenu();
            initSpotDensityFilterMenu();
            initMeasCondMenu();

            // This is the first wizard step, so there is nothing to go back to.
            backButton.Enabled = false;

            jobNameBox.Select();
        }

        /// <summary>
        /// Marks the wheel event as handled so scrolling over a closed combo box does not change
        /// its selection.
        /// </summary>
        private void comboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Needs m_job, which only LoadFromJob sets; shows all of the current user's groups and
        /// checks those the job already has, keeping the hidden ones aside for saving.
        /// </summary>
        public void SetGroups()
        {
            Group[] allGroups = ChromaDatabase.GlobalChromaDatabase.User.Groups;

            Group[] hiddenSelectedGroups;
            Group[] selectedGroups = ChromaDatabase.FilterGroupsForUser(m_job.Groups, out hiddenSelectedGroups);
            m_hiddenSelectedGroups = hiddenSelectedGroups;
            
            loadGroups(allGroups, selectedGroups);
            updateControls();
        }


        /// <summary>
        /// A click in the checkbox column leaves the cell being edited with its old value, so the
        /// edit is committed first so updateControls reads the new state.
        /// </summary>
        private void groupGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == GRP_COLUMN_CHECKBOX)
            {
                groupGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                updateControls();
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch; with no groups it leaves the grid empty and returns
        /// before any row is added.
        /// </summary>
        private void loadGroups(Group[] allGroups, Group[] selectedGroups)
        {
            
            groupGridView.Rows.Clear();
            int count = allGroups.Length;
            if (count < 1)
                return;

            //if this user has only 1 group, show the group as checked
            if(allGroups.Length == 1)
            {
                // With a single group, that group is checked even when the job's groups do not
                // contain it.
                selectedGroups = selectedGroups.Append(allGroups[0]).ToArray();
            }

            // All rows are added at once and then filled by index; row i shows allGroups[i].
            groupGridView.Rows.Add(count);
            for (int row = 0; row < count; row++)
            {
                // The ID column holds the Group object itself, which SelectedGroups reads back
                // directly.
                groupGridView[GRP_COLUMN_ID, row].Value = allGroups[row];
                groupGridView[GRP_COLUMN_NAME, row].Value = allGroups[row].Name;
                // The checkbox cell gets a bool from ContainsGroup, so later casts to bool hold.
                groupGridView[GRP_COLUMN_CHECKBOX, row].Value = ChromaDatabase.ContainsGroup(selectedGroups, allGroups[row]);
            }
        }

        /// <summary>
        /// Stops at the first checked row; an empty grid returns false.
        /// </summary>
        bool isAnyGroupCheckBoxSelected()
        {
            bool atLeastOneWasSelected = false;
            for (int row = 0; row < groupGridView.RowCount; row++)
            {
                if ((bool)groupGridView[GRP_COLUMN_CHECKBOX, row].Value)
                {
                    atLeastOneWasSelected = true;
                    break;
                }
            }

            return atLeastOneWasSelected;
        }

        /// <summary>
        /// Strips the "checkBox" prefix and parses the rest, so "checkBox3" gives 3, index 2 and
        /// then the label named "infoLabel3"; a suffix that is not a number returns null.
        /// </summary>
        private Label findFieldLabelFromCheckBox(CheckBox checkBox)
        {
            string checkBoxName = "checkBox";
            string checkBoxNumberString = checkBox.Name.Remove(0, checkBoxName.Length);
            Int32 checkBoxNumber;
            Label fieldLabel = null;
            if (Int32.TryParse(checkBoxNumberString, out checkBoxNumber))
            {
                checkBoxNumber--;
                fieldLabel = findFieldLabel(checkBoxNumber);
            }
            return fieldLabel;
        }

        /// <summary>
        /// Takes a zero-based row index, searches panel2 for a Label named "infoLabel" plus index +
        /// 1, and returns null when no such label exists.
        /// </summary>
        private Label findFieldLabel(int index)
        {
            Label fieldLabel = null;
            string name = "infoLabel" + (index + 1).ToString();
            for (int i = 0; i < panel2.Controls.Count; i++)
            {
                if ((panel2.Controls[i]) is Label)
                    if (panel2.Controls[i].Name.Equals(name))
                    {
                        fieldLabel = (Label)panel2.Controls[i];
                        break;
                    }
            }
            return fieldLabel;
        }

        /// <summary>
        /// Same lookup as findFieldLabel but for the row's combo box, for example index 0 finds
        /// comboBox1.
        /// </summary>
        private ComboBox findFieldComboBox(int index)
        {
            ComboBox fieldComboBox = null;
            string name = "comboBox" + (index + 1).ToString();
            for (int i = 0; i < panel2.Controls.Count; i++)
            {
                if ((panel2.Controls[i]) is ComboBox)
                    if (panel2.Controls[i].Name.Equals(name))
                    {
                        fieldComboBox = (ComboBox)panel2.Controls[i];
                        break;
                    }
            }
            return fieldComboBox;
        }

        /// <summary>
        /// Same lookup for the row's "required" checkbox; row 0 finds the designer's checkBox1.
        /// </summary>
        private CheckBox findFieldCheckBox(int index)
        {
            CheckBox fieldCheckBox = null;
            string name = "checkBox" + (index + 1).ToString();
            for (int i = 0; i < panel2.Controls.Count; i++)
            {
                if ((panel2.Controls[i]) is CheckBox)
                    if (panel2.Controls[i].Name.Equals(name))
                    {
                        fieldCheckBox = (CheckBox)panel2.Controls[i];
                        break;
                    }
            }
            return fieldCheckBox;
        }

        /// <summary>
        /// Finds a field row by title: a label whose text, with trailing colons removed, equals the
        /// title, for example "Customer:" matches "Customer". Only the first m_fieldList.Count rows
        /// are searched, and null is returned when none matches.
        /// </summary>
        private ComboBox findFieldComboBox(string title)
        {
            ComboBox fieldComboBox = null;
            for (int i = 0; i < m_fieldList.Count; i++)
            {
                Label fieldLabel = findFieldLabel(i);
                if (fieldLabel != null)
                {
                    if (fieldLabel.Text.TrimEnd(':').Equals(title))
                    {
                        fieldComboBox = findFieldComboBox(i);
                        break;
                    }
                }
            }
            return fieldComboBox;
        }

        /// <summary>
        /// Creates row number count (zero-based) by copying the look of the designer row and naming
        /// each control with suffix count + 1, which all the find methods depend on.
        /// </summary>
        private void addFieldControls(int count)
        {
            // Row pitch is the combo height plus its top and bottom margins; with a height of 23
            // and margins of 3 each, row 2 sits 58 pixels below infoLabel1.
            int fieldSpace = comboBox1.Height + comboBox1.Margin.Vertical;
            Label label = new Label();
            label.Name = "infoLabel" + (count + 1).ToString();
            label.Location = new Point(infoLabel1.Left, infoLabel1.Top + count * fieldSpace);
            label.Size = infoLabel1.Size;
            label.AutoSize = infoLabel1.AutoSize;
            label.AutoEllipsis = infoLabel1.AutoEllipsis;
            panel2.Controls.Add(label);

            ComboBox combo = new ComboBox();
            combo.Name = "comboBox" + (count + 1).ToString();
            // The combo box and checkbox take the label's Top so the three controls of a row line
            // up.
            combo.Location = new Point(comboBox1.Left, label.Top);
            combo.Size = comboBox1.Size;
            combo.DropDownStyle = comboBox1.DropDownStyle;
            combo.DrawMode = DrawMode.OwnerDrawFixed;
            combo.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            combo.SelectedIndexChanged += FieldComboBox_SelectedIndexChanged;
            combo.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            panel2.Controls.Add(combo);

            // add the required check box
            CheckBox cb = new CheckBox();
            cb.Name = "checkBox" + (count + 1).ToString();
            cb.Location = new Point(checkBox1.Left, label.Top);
            cb.Size = checkBox1.Size;
            cb.AutoSize = checkBox1.AutoSize;
            cb.AutoEllipsis = checkBox1.AutoEllipsis;
            cb.Text = telraLor.Strings.MasterLocalizationList.RequiredField;
            panel2.Controls.Add(cb);

            // Leaves some space past the last row when panel2 scrolls.
            panel2.AutoScrollMargin = new Size(6, 6);
        }

        /// <summary>
        /// Shows the row's "required" checkbox only while the selected item is the
        /// filled-in-at-run-time entry. A combo box whose index cannot be found gives -1, which
        /// looks for "checkBox0", finds nothing and returns.
        /// </summary>
        private void adjustRequiredCheckBoxVisibility(ComboBox comboBox)
        {
            int boxIndex = findComboBoxIndex(comboBox);

            CheckBox cb = findFieldCheckBox(boxIndex);
            if (cb == null)
                return;

            if (comboBox.SelectedItem != null)
            {
                if (comboBox.SelectedItem.ToString() == telraLor.Strings.MasterLocalizationList.FilledInAtRunTime)
                    cb.Show();
                else
                    cb.Hide();
            }
            else
                cb.Hide();
        }

        /// <summary>
        /// Shared by every field combo box; anything other than a ComboBox sender is ignored.
        /// </summary>
        private void FieldComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb == null)
                return;

            adjustRequiredCheckBoxVisibility(cb);
        }

        /// <summary>
        /// Fills the next field row: the first field reuses the designer row, and each later one
        /// first creates its own row through addFieldControls.
        /// </summary>
        public void AddJobField(FieldType field)
        {
            int fieldSpace = comboBox1.Height + comboBox1.Margin.Vertical;
            if (m_fieldList.Count > 0)
            {
                addFieldControls(m_fieldList.Count);
            }

            // m_fieldList.Count is still the index of the row being filled, because the field is
            // appended only at the end of this method.
            Label label = findFieldLabel(m_fieldList.Count);
            if (label != null)
            {
                label.Text = field.Name;
                label.Show();
            }

            // Items are NONE_VALUE first, then the field's values without those ChromaDatabase
            // marks as filled in at run time, then one localized run-time entry last.
            ComboBox comboBox = findFieldComboBox(m_fieldList.Count);
            comboBox.Items.Clear();
            comboBox.Items.Add(NONE_VALUE);
            for (int i = 0; i < field.Values.Length; i++)
            {
                // filter out any values that are "filled in at run time"
                if (!ChromaDatabase.IsFieldValueFillInAtRunTime(field.Values[i]))
                    comboBox.Items.Add(field.Values[i]);
            }
            comboBox.Items.Add(telraLor.Strings.MasterLocalizationList.FilledInAtRunTime);
            // NONE_VALUE is selected unless the field has a non-empty default that is one of the
            // items.
            comboBox.SelectedIndex = 0;
            if (field.Default.Length > 0)
            {
                if (comboBox.Items.Contains(field.Default))
                {
                    comboBox.SelectedItem = field.Default;
                }
            }
            // Editable fields use DropDown so the user can type a value not in the list; SaveToJob
            // then reads Text instead of SelectedItem.
            if (!field.Editable)
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            else
                comboBox.DropDownStyle = ComboBoxStyle.DropDown;
            comboBox.Show();

            // Runs after the selection is set so a run-time default shows the checkbox straight
            // away.
            adjustRequiredCheckBoxVisibility(comboBox);

            m_fieldList.Add(field);
        }

        /// <summary>
        /// Sets the link text from the checkbox states: all checked gives UnselectAll, none checked
        /// gives SelectAll, and a mix leaves the text as it was. An empty grid keeps both flags
        /// true, so the first branch gives UnselectAll.
        /// </summary>
        private void updateControls()
        {
            bool oneTrue = true;    // first check all of the checkboxes.  
            bool oneFalse = true; 
            for (int row = 0; row < groupGridView.RowCount; row++)
            {
                if ((bool)groupGridView[GRP_COLUMN_CHECKBOX, row].Value)
                    oneFalse = false;  // found at least one is checked
                else
                    oneTrue = false;   // found at least one unchecked
            }

            if (oneTrue)
                checkAllLink.Text = telraLor.Strings.StringConstants.UnselectAll; // all were checked
            else if (oneFalse)
                checkAllLink.Text = telraLor.Strings.StringConstants.SelectAll; // none were checked
        }

        /// <summary>
        /// Copies the dial values into the array for the selected formula so each formula keeps its
        /// own factors when the user switches between them. CMC stores kL and kC only; other
        /// formulas store nothing.
        /// </summary>
        private void spotKDial_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            if (((string)spotDeltaEFormulaComboBox.SelectedItem).Contains(DeltaEFormulaType.CMC.ToString()))
            {
                m_spotCMCRatio[0] = (double)spotKLDial.Value;
                m_spotCMCRatio[1] = (double)spotKCDial.Value;
            }
            else if (((string)spotDeltaEFormulaComboBox.SelectedItem).Contains(DeltaEFormulaType.CIE2000.ToString()))
            {
                m_spotDE2000KFactors[0] = (double)spotKLDial.Value;
                m_spotDE2000KFactors[1] = (double)spotKCDial.Value;
                m_spotDE2000KFactors[2] = (double)spotKHDial.Value;
            }
        }

        private void spotDeltaEFormulaComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The previous flag is restored rather than set to false, so a selection change made
            // during LoadFromAdmin or LoadFromJob leaves loading mode on.
            bool prevIsLoading = m_isLoading;
            m_isLoading = true;
            if (spotDeltaEFormulaComboBox.SelectedItem is string && ((string)spotDeltaEFormulaComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CMC.ToString()))
            {
                // Pushes the stored factors of the newly chosen formula into the dials; with
                // m_isLoading set, these changes are not written back.
                setDialValue(spotKLDial, m_spotCMCRatio[0]);
                setDialValue(spotKCDial, m_spotCMCRatio[1]);
            }
            else if (spotDeltaEFormulaComboBox.SelectedItem is string && ((string)spotDeltaEFormulaComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CIE2000.ToString()))
            {
                setDialValue(spotKLDial, m_spotDE2000KFactors[0]);
                setDialValue(spotKCDial, m_spotDE2000KFactors[1]);
                setDialValue(spotKHDial, m_spotDE2000KFactors[2]);
            }
            adjustSpotDEFormulaLCHVisibility();
            m_isLoading = prevIsLoading;
        }

        /// <summary>
        /// CMC shows the panel with only the l and c dials, CIE2000 shows all three, and any other
        /// selection hides the whole panel.
        /// </summary>
        private void adjustSpotDEFormulaLCHVisibility()
        {
            if (spotDeltaEFormulaComboBox.SelectedItem is string && ((string)spotDeltaEFormulaComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CMC.ToString()))
            {
                spotKLCHPanel.Show();
                spotKHDial.Hide();
            }
            else if (spotDeltaEFormulaComboBox.SelectedItem is string && ((string)spotDeltaEFormulaComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CIE2000.ToString()))
            {
                spotKLCHPanel.Show();
                spotKHDial.Show();                
            }
            else
            {
                spotKLCHPanel.Hide();
            }
        }

        /// <summary>
        /// Items are the localized strings, so position i stands for MeasurementConditionType value
        /// i.
        /// </summary>
        private void initMeasCondMenu()
        {
            measCondComboBox.Items.Clear();
            foreach (String s in m_measCondStrings)
            {
                measCondComboBox.Items.Add(s);
            }
        }

        /// <summary>
        /// Adds the names of IlluminantType values 0 to 7; SaveToJob parses the selected name back
        /// with Enum.Parse, so the text must stay the enum name.
        /// </summary>
        private void initIlluminantMenu()
        {
            illumComboBox.Items.Clear();
            for (int i = 0; i < 8; i++)
            {
                illumComboBox.Items.Add(((IlluminantType)i).ToString());
            }
        }

        /// <summary>
        /// Adds the names of ObserverType values 0 and 1, parsed back the same way on save.
        /// </summary>
        private void initObserverMenu()
        {
            obsComboBox.Items.Clear();
            for (int i = 0; i < 2; i++)
            {
                obsComboBox.Items.Add(((ObserverType)i).ToString());
            }
        }

        /// <summary>
        /// FilterType values 0 to 4 by name, then one spectral entry that the job stores as
        /// FilterType -1.
        /// </summary>
        private void initSpotDensityFilterMenu()
        {
            spotDensityFilterComboBox.Items.Clear();
            for (int i = 0; i < 5; i++)
            {
                spotDensityFilterComboBox.Items.Add(((FilterType)i).ToString());
            }

            spotDensityFilterComboBox.Items.Add(GlobalPreference.SPECTRAL_FILTER_TYPE);
        }

        public string LogoFilePath { get { return m_logoFilePath; } }

        /// <summary>
        /// Paints string items or the Name of MeasurementSet items; a negative index draws a gray
        /// placeholder, and an item equal to MENU_ITEM_SEPARATOR is drawn as a silver line across
        /// the middle of its bounds.
        /// </summary>
        private void measSetComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cbox = (ComboBox)sender;
            if (e.Index < 0)
            {
                string s = "Select";
                e.Graphics.DrawString(s, cbox.Font, System.Drawing.Brushes.Gray, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            }
            else
            {
                int state = (int)e.State;
                int mask = 65; //selected
                int statek = 4096;
                Brush brush = Brushes.Black;
                // The text brush turns white only when a bit of mask is set in the state, no bit
                // of statek is set, and the combo box is enabled.
                if ((state & mask) != 0 &&
                    (state & statek) == 0 &&
                    cbox.Enabled)
                    brush = Brushes.White;
                string s = string.Empty;
                if (cbox.Items[e.Index] is string)
                    s = (string)cbox.Items[e.Index];
                else if (cbox.Items[e.Index] is MeasurementSet)
                    s = ((MeasurementSet)cbox.Items[e.Index]).Name;
                if (!string.IsNullOrWhiteSpace(s))
                {
                    if ((state & statek) == 0)
                    {
                        if (!string.IsNullOrEmpty(s) && s != MENU_ITEM_SEPARATOR)
                        {
                            e.Graphics.DrawString(s, cbox.Font, Brushes.Black, e.Bounds);
                        }
                        if (s == MENU_ITEM_SEPARATOR)
                        {
                            e.Graphics.DrawLine(new Pen(Brushes.Silver), e.Bounds.Left, (e.Bounds.Top + e.Bounds.Bottom) / 2, e.Bounds.Right, (e.Bounds.Top + e.Bounds.Bottom) / 2);
                        }
                        else
                        {
                            e.DrawBackground();
                            e.Graphics.DrawString(s, cbox.Font, brush, e.Bounds);
                        }
                    }
                    else
                        e.Graphics.DrawString(s, cbox.Font, brush, e.Bounds);
                }

                if ((state & statek) == 0)
                    e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Does the same as comboBox_MouseWheel: the wheel does not change the selection.
        /// </summary>
        private void cbox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// CMC and CIE2000 items carry a suffix naming their factors, so code matches them with
        /// StartsWith or Contains; the other two items are plain enum names that SaveToJob parses
        /// directly.
        /// </summary>
        private void initDeltaEFormulaMenu(ComboBox comboBox)
        {
            comboBox.Items.Clear();
            comboBox.Items.Add(DeltaEFormulaType.CIE1976.ToString());
            comboBox.Items.Add(DeltaEFormulaType.CIE1994.ToString());
            comboBox.Items.Add(DeltaEFormulaType.CMC.ToString() + " l:c");
            comboBox.Items.Add(DeltaEFormulaType.CIE2000.ToString() + " kL:kC:kH");
        }

        /// <summary>
        /// Checks the field rows without showing a message; validate(false) only reports whether
        /// they pass.
        /// </summary>
        public bool CanSave()
        {
            // the save button will be enabled or grayed out before this function gets called 
            // but this function tests for any required fields to be populated
            if (!saveButton.Enabled)
                return false;
            if (!validate(false))
                return false;

            return true;
        }

        /// <summary>
        /// Paints each item of an owner-drawn combo box: a gray placeholder when there is no item
        /// index, strings as they are, and Int32 items as their number; other item types get only
        /// background and focus rectangle.
        /// </summary>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cbox = (ComboBox)sender;
            if (e.Index < 0)
            {
                string s = "Select ";
                e.Graphics.DrawString(s, cbox.Font, System.Drawing.Brushes.Gray, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            }
            else
            {
                int state = (int)e.State;
                int mask = 65; //selected
                int statek = 4096;
                Brush brush = Brushes.Black;
                if ((state & mask) != 0 &&
                    (state & statek) == 0 &&
                    cbox.Enabled)
                    brush = Brushes.White;

                // Background and focus rectangle are drawn only when no bit of statek is set in
                // the state.
                if ((state & statek) == 0)
                    e.DrawBackground();

                
                if (cbox.Items[e.Index] is string)
                {
                    string s = (string)cbox.Items[e.Index];
                    e.Graphics.DrawString(s, cbox.Font, brush, e.Bounds);
                }
                else if (cbox.Items[e.Index] is Int32)
                {
                    string s = (cbox.Items[e.Index] as Int32? ?? 0).ToString();
                    e.Graphics.DrawString(s, cbox.Font, brush, e.Bounds);
                }

                if ((state & statek) == 0)
                    e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Rebuilds the page from the global preferences: removes old field rows, selects the
        /// preferred values, adds the custom field rows and applies the locks. Either load error
        /// shows a message and returns before the lock settings are applied and before m_dbase is
        /// set.
        /// </summary>
        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            Clear();
            GlobalPreference gp = dbase.GetGlobalPreference(false, false);

            if (dbase.LastError.Length > 0)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorLoadingGlobalPreferences+" " + dbase.LastError);
                return;
            }
            else
            {
                // The preference's measurement condition enum is used as an index into the
                // localized strings.
                measCondComboBox.SelectedItem = m_measCondStrings[(int)gp.MeasurementConditionType];
                illumComboBox.SelectedItem = gp.IlluminantType.ToString();
                obsComboBox.SelectedItem = gp.ObserverType.ToString();
                spotDensityFilterComboBox.SelectedItem = gp.SpotDensityFilter;

                FieldType[] fieldTypes = dbase.GetCustomJobFields(false);
                if (fieldTypes == null)
                {
                    MessageBox.Show(Strings.MasterLocalizationList.ErrorGetCustJobFlds + " " + dbase.LastError);
                    return;
                }

                // Set only after the early returns, so an error does not leave loading mode
                // switched on.
                m_isLoading = true;

                // Fields of type UserOperator, CampaignName or ScheduleDate and custom fields
                // flagged SendToColorDrive get no row; every other field is kept.
                var cfs = new List<FieldType>();
                foreach (FieldType cf in fieldTypes)
                {
                    switch (cf.JobFieldType)
                    {
                        case JobFieldType.UserOperator:
                            continue;
                        case JobFieldType.CampaignName:
                            continue;
                        case JobFieldType.ScheduleDate:
                            continue;
                        case JobFieldType.CUSTOM:
                            if (cf.SendToColorDrive) continue;
                            cfs.Add(cf);
                            break;
                        default:
                            cfs.Add(cf);
                            break;
                    }
                }

                // Sorting by Position, then Name, then Id gives a fixed row order even when
                // positions are equal.
                cfs = cfs.OrderBy(cf => cf.Position).ThenBy(cf => cf.Name).ThenBy(cf => cf.Id).ToList();
                cfs.ForEach(cf => AddJobField(cf));

                // Adds the menu's suffix so the stored formula name matches item text, for example
                // CMC becomes "CMC l:c".
                string formula = gp.SpotDeltaEFormula;
                if (formula == DeltaEFormulaType.CMC.ToString()) formula += " l:c";
                if (formula == DeltaEFormulaType.CIE2000.ToString()) formula += " kL:kC:kH";
                spotDeltaEFormulaComboBox.SelectedItem = formula;
                // Selecting the formula above already pushed the old arrays into the dials, so the
                // dials are set again below from the preference arrays.
                m_spotCMCRatio = gp.SpotCMCRatio;
                m_spotDE2000KFactors = gp.SpotDE2000KFactors;
                if (gp.SpotDeltaEFormula == DeltaEFormulaType.CMC.ToString())
                {
                    setDialValue(spotKLDial, m_spotCMCRatio[0]);
                    setDialValue(spotKCDial, m_spotCMCRatio[1]);
                }
                else if (gp.SpotDeltaEFormula == DeltaEFormulaType.CIE2000.ToString())
                {
                    setDialValue(spotKLDial, m_spotDE2000KFactors[0]);
                    setDialValue(spotKCDial, m_spotDE2000KFactors[1]);
                    setDialValue(spotKHDial, m_spotDE2000KFactors[2]);
                }

                measCondLock.Visible = gp.MeasurementConditionLocked;
                illumLock.Visible = gp.IlluminantLocked;
                obsLock.Visible = gp.ObserverLocked;
                spotDensityFilterLock.Visible = gp.SpotDensityFilterLocked;
                spotDensityFilterLock.Visible = gp.SpotDensityFilterLocked;

                spotDeltaEFormulaLock.Visible = gp.SpotDeltaEFormulaLocked;
                // Holds the lock flag of the factors for the current formula: the CMC ratio lock
                // when the formula is CMC, the CIE2000 lock otherwise.
                bool cmc = (gp.SpotDeltaEFormula == DeltaEFormulaType.CMC.ToString()) ? gp.SpotCMCRatioLocked : gp.SpotDE2000KFactorsLocked;
                spotKLock.Visible = cmc;


                measCondComboBox.Enabled = !gp.MeasurementConditionLocked;
                illumComboBox.Enabled = !gp.IlluminantLocked;
                obsComboBox.Enabled = !gp.ObserverLocked;
                spotDensityFilterComboBox.Enabled = !gp.SpotDensityFilterLocked;
                spotDensityFilterComboBox.Enabled = !gp.SpotDensityFilterLocked;

                spotDeltaEFormulaComboBox.Enabled = !gp.SpotDeltaEFormulaLocked;
                // All three dials are disabled when the factors of the current formula are locked.
                spotKLDial.Enabled = !cmc;
                spotKCDial.Enabled = !cmc;
                spotKHDial.Enabled = !cmc;

                adjustSpotDEFormulaLCHVisibility();
                m_dbase = dbase;
                m_isLoading = false;
            }
        }

        /// <summary>
        /// Finds the field row by its label title; a name without a matching row is skipped.
        /// </summary>
        private void setFieldValue(string name, string value, bool insertValueIfDoesntExist)
        {
            ComboBox cb = findFieldComboBox(name);
            if (cb != null)
            {
                setFieldValue(cb, value, insertValueIfDoesntExist);
            }
        }

        /// <summary>
        /// Clamps before assigning so out-of-range stored values do not make NumericUpDown throw;
        /// 12.5 on a dial whose Maximum is 10 becomes 10.
        /// </summary>
        private void setDialValue(NumericUpDown dial, double value)
        {
            dial.Value = Math.Max(Math.Min((decimal)value, dial.Maximum), dial.Minimum);
        }

        /// <summary>
        /// For editable combos, a known value is selected, an unknown non-blank value is appended
        /// and selected when inserting is allowed, and anything else selects NONE_VALUE.
        /// </summary>
        private void setFieldValue(ComboBox comboBox, string value, bool insertValueIfDoesntExist)
        {
            if (comboBox.DropDownStyle == ComboBoxStyle.DropDown)
            {
                if (comboBox.Items.Contains(value))
                {
                    comboBox.SelectedItem = value;
                }
                else if (insertValueIfDoesntExist && !String.IsNullOrWhiteSpace(value))
                {
                    comboBox.Items.Add(value);
                    comboBox.SelectedItem = value;
                }
                else
                {
                    comboBox.SelectedItem = NONE_VALUE;
                }
            }
            else
            {
                // For list-only combos, an unknown value is inserted at the top when allowed, with
                // an empty value first replaced by NONE_VALUE, which is already in the list and so
                // is just selected.
                if (comboBox.Items.Contains(value))
                {
                    comboBox.SelectedItem = value;

                }
                else if (insertValueIfDoesntExist)
                {
                    if (value.Length == 0)
                        value = NONE_VALUE;
                    if (!comboBox.Items.Contains(value))
                        comboBox.Items.Insert(0, value);
                    comboBox.SelectedItem = value;
                }
                else
                {
                    comboBox.SelectedItem = NONE_VALUE;
                }
            }
        }

        /// <summary>
        /// Used in edit mode: locks the name, the measurement settings, the formula, the dials and
        /// the group grid, but leaves the custom field rows and buttons as they are.
        /// </summary>
        private void disableFields()
        {
            this.jobNameBox.Enabled = false;
            this.measCondComboBox.Enabled = false; 
            this.illumComboBox.Enabled = false;
            this.obsComboBox.Enabled = false;
            this.spotDensityFilterComboBox.Enabled = false;
            this.spotDeltaEFormulaComboBox.Enabled = false;
            this.spotKLDial.Enabled = false;
            this.spotKCDial.Enabled = false;
            this.spotKHDial.Enabled = false;
            this.groupGridView.Enabled = false;
            this.checkAllLink.Enabled = false;
        }

        /// <summary>
        /// Enables name and measurement settings, and sets the formula combo and the three dials to
        /// disabled.
        /// </summary>
        private void enableFields()
        {
            this.jobNameBox.Enabled = true;
            this.measCondComboBox.Enabled = true;
            this.illumComboBox.Enabled = true;
            this.obsComboBox.Enabled = true;
            this.spotDensityFilterComboBox.Enabled = true;
            this.spotDeltaEFormulaComboBox.Enabled = false;
            this.spotKLDial.Enabled = false;
            this.spotKCDial.Enabled = false;
            this.spotKHDial.Enabled = false;
        }

        /// <summary>
        /// Overlays a job's stored values on the page and keeps the job for SetGroups; a null job
        /// changes nothing except the edit-mode flag.
        /// </summary>
        public void LoadFromJob(Job job, bool allowSave, JobFile logoFile, bool editMode = false)
        {
            m_editMode = editMode;
            if (job != null)
            {
                //Load the values.
                m_isLoading = true;
                m_job = job;
                // The path is taken only when the logo file, its File and its Path are all
                // present; otherwise it becomes empty.
                m_logoFilePath = (logoFile != null && logoFile.File != null && logoFile.File.Path != null) ? logoFile.File.Path : "";

                if (job.IsTemplate)
                    label11.Text = telraLor.Strings.MasterLocalizationList.TempInfo;
                else
                    label11.Text = telraLor.Strings.MasterLocalizationList.JobInfo;

                // Values not in a field's list are added for jobs whose Id is not -1; for Id -1
                // such values fall back to NONE_VALUE.
                bool addValueIfDoesntExist = (job.Id != -1);
                Field[] fields = job.JobCustomFieldData.GetAllFields();
                foreach (Field field in fields)
                {
                    switch (field.FieldType.JobFieldType)
                    {
                        case JobFieldType.CUSTOM:
                            setFieldValue(field.FieldType.Name, field.Value, addValueIfDoesntExist);

                            // A field marked press-fill gets its row's "required" checkbox
                            // checked, found through the combo's name index.
                            bool pressFill = job.JobCustomFieldData.GetCustomFieldValuePressFill(field.FieldType);
                            if( pressFill )
                            {
                                ComboBox cb = findFieldComboBox(field.FieldType.Name);
                                if (cb != null)
                                {
                                    int boxIndex = findComboBoxIndex(cb);

                                    CheckBox cbx = findFieldCheckBox(boxIndex);
                                    cbx.Checked = true;
                                }
                            }

                            break;
                        default:
                            setFieldValue(field.FieldType.Name, field.Value, addValueIfDoesntExist);
                            break;
                    }
                }

                // Save is enabled only when the caller allows it; CanSave reads this state later.
                saveButton.Enabled = allowSave;

                if (editMode)
                    disableFields();

                MeasurementConditionType measCondType = job.GetMeasurementCondition();
                IlluminantType illumType = job.GetIlluminant();
                ObserverType obsType = job.GetObserver();
                FilterType spotDensityFilter = job.SpotDensityFilter;
                SpotColorToneValueType spotToneType = job.SpotColorToneValue;
                DeltaEFormulaType spotFormulaType = job.GetSpotDeltaEFormula();
                double[] spotKFactor = job.GetSpotDeltaEFormulaLCHFactors(spotFormulaType);

                measCondComboBox.SelectedItem = m_measCondStrings[(int)measCondType];
                illumComboBox.SelectedItem = illumType.ToString();
                obsComboBox.SelectedItem = obsType.ToString();
                // FilterType -1 stands for the spectral entry appended in
                // initSpotDensityFilterMenu.
                if ((int)spotDensityFilter == -1)
                    spotDensityFilterComboBox.SelectedItem = GlobalPreference.SPECTRAL_FILTER_TYPE;
                else
                    spotDensityFilterComboBox.SelectedItem = spotDensityFilter.ToString();

                jobNameBox.Text = job.Name;
                jobNameBox.Select();
                jobNameBox.SelectAll();

                // Same suffixing as in LoadFromAdmin so the formula name matches the menu item
                // text.
                string formula = spotFormulaType.ToString();
                if (spotFormulaType == DeltaEFormulaType.CMC) formula += " l:c";
                if (spotFormulaType == DeltaEFormulaType.CIE2000) formula += " kL:kC:kH";
                spotDeltaEFormulaComboBox.SelectedItem = formula;
                if (spotFormulaType == DeltaEFormulaType.CMC)
                {
                    // Only the array of the job's own formula is replaced; the other keeps its
                    // previous values for when the user switches formulas.
                    m_spotCMCRatio = job.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CMC);
                    setDialValue(spotKLDial, m_spotCMCRatio[0]);
                    setDialValue(spotKCDial, m_spotCMCRatio[1]);
                }
                else if (spotFormulaType == DeltaEFormulaType.CIE2000)
                {
                    m_spotDE2000KFactors = job.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);
                    setDialValue(spotKLDial, m_spotDE2000KFactors[0]);
                    setDialValue(spotKCDial, m_spotDE2000KFactors[1]);
                    setDialValue(spotKHDial, m_spotDE2000KFactors[2]);
                }
                adjustSpotDEFormulaLCHVisibility();
                m_isLoading = false;
            }
        }

        /// <summary>
        /// This function attempts to find the index of the passed in combobox.
        /// If successful, the index is returned.  If not, -1 is returned.
        /// </summary>
        /// <param name="cbox"></param>
        /// <returns></returns>
        private Int32 findComboBoxIndex(ComboBox cbox)
        {
            // NOTE: this relies on the name of the combobox to begin with comboBox and end
            // with an indexing number which the original combobox is.  This is done in 
            // addFieldControls and the InitializeComponent function.

            // attempt to find out which one this is by setting the index on the fields
            string comboBoxName = "comboBox";
            string comboBoxNumberString = cbox.Name.Remove(0, comboBoxName.Length);
            Int32 comboBoxNumber;
            if (Int32.TryParse(comboBoxNumberString, out comboBoxNumber))
            {
                // Turns the one-based name suffix into a row index, so "comboBox4" gives 3, which
                // is returned only when a label "infoLabel4" exists.
                comboBoxNumber--;
                Label fieldLabel = findFieldLabel(comboBoxNumber);
                if (fieldLabel != null)
                {
                    return comboBoxNumber;
                }
            }

            return -1;
        }
        /// <summary>
        /// Writes the page into the job and returns false, after showing a message, when no group
        /// is checked or the name is empty. The job is forced to a Basic template before anything
        /// else is checked.
        /// </summary>
        public bool SaveToJob(ref Zalterix.Object.Job job)
        {
            job.IsTemplate = true;
            job.JobType = JobType.Basic;

            // check the group list and make sure at least one group was chosen
            if (SelectedGroups.Length < 1)
            {
                MessageBox.Show(Strings.MasterLocalizationList.PleaseChooseAtLeast1Group);
                return false;
            }
            // Combines the checked groups with the hidden ones so saving does not drop groups the
            // user cannot see.
            job.Groups = ChromaDatabase.ORGroups(SelectedGroups, m_hiddenSelectedGroups);


            if (String.IsNullOrEmpty(jobNameBox.Text))
            {
                MessageBox.Show(Strings.MasterLocalizationList.PleaseEnterAJobName);
                return false;
            }
            job.Name = jobNameBox.Text.Trim();
            // Field data is reloaded from the database and its values reset, so only the rows on
            // this page give the saved values.
            job.JobCustomFieldData = ChromaDatabase.GlobalChromaDatabase.SelectJobCustomFieldData(false);
            job.JobCustomFieldData.JobCustomFieldValue = new JobCustomFieldValue();
            Int32 i = 0;
            for (i = 0; i < m_fieldList.Count; i++)
            {
                string fieldValue = string.Empty;
                ComboBox cb = findFieldComboBox(i);
                if (cb != null)
                {
                    // List-only combos give their SelectedItem, and editable ones give Text so
                    // typed values are kept; NONE_VALUE is then saved as an empty string.
                    if (cb.DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        if (cb.SelectedItem != null)
                            fieldValue = (string)cb.SelectedItem;
                    }
                    else
                    {
                        fieldValue = cb.Text;
                    }
                    if (fieldValue == NONE_VALUE) fieldValue = string.Empty;

                }

                CheckBox cbx = findFieldCheckBox(i);
                bool pressFill = false;
                if (cbx != null)
                    pressFill = cbx.Checked;

                // The press-fill flag comes from the row's checkbox even when it is hidden, so a
                // checked box stays checked after the selection moves off the run-time entry.
                job.JobCustomFieldData.SetCustomFieldValuePressFill(m_fieldList[i], pressFill);

                job.JobCustomFieldData.SetCustomFieldValue(m_fieldList[i], fieldValue);
            }
            // Reverses the index mapping used when loading: the position of the selected string is
            // the enum value.
            int index = m_measCondStrings.IndexOf((string)measCondComboBox.SelectedItem);
            MeasurementConditionType measCondType = (MeasurementConditionType)index;
            IlluminantType illumType = (IlluminantType)Enum.Parse(typeof(IlluminantType), (string)illumComboBox.SelectedItem);
            ObserverType obsType = (ObserverType)Enum.Parse(typeof(ObserverType), (string)obsComboBox.SelectedItem);
            // Starts as -1, the spectral marker, and is replaced by the parsed enum only when
            // another entry is selected.
            FilterType spotDensityFlter = (FilterType)(-1);
            if ((string)spotDensityFilterComboBox.SelectedItem != GlobalPreference.SPECTRAL_FILTER_TYPE)
                spotDensityFlter = (FilterType)Enum.Parse(typeof(FilterType), (string)spotDensityFilterComboBox.SelectedItem);

            // CIE2000 is kept when the formula combo has no string selected; suffixed items are
            // matched by prefix and the rest parsed as enum names.
            DeltaEFormulaType spotFormulaType = DeltaEFormulaType.CIE2000;
            if (spotDeltaEFormulaComboBox.SelectedItem is string)
            {
                if (((string)spotDeltaEFormulaComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CMC.ToString()))
                    spotFormulaType = DeltaEFormulaType.CMC;
                else if (((string)spotDeltaEFormulaComboBox.SelectedItem).StartsWith(DeltaEFormulaType.CIE2000.ToString()))
                    spotFormulaType = DeltaEFormulaType.CIE2000;
                else
                    spotFormulaType = (DeltaEFormulaType )Enum.Parse(typeof(DeltaEFormulaType), (string)spotDeltaEFormulaComboBox.SelectedItem);
            }
            // All three dial values are always passed to the job, so for CMC the third value is
            // whatever the hidden kH dial holds.
            double[] spotKLCHFactors = new double[3];
            spotKLCHFactors[0] = (double)spotKLDial.Value;
            spotKLCHFactors[1] = (double)spotKCDial.Value;
            spotKLCHFactors[2] = (double)spotKHDial.Value;
            

            job.SetMeasurementCondition(measCondType);
            job.SetIlluminant(illumType);
            job.SetObserver(obsType);
            job.SpotDensityFilter = spotDensityFlter;
            job.SetSpotDeltaEFormula(spotFormulaType, spotKLCHFactors);
            job.JobType = JobType.Basic;
            // A logo file is built from the stored path with the account GUID; with no path the
            // job's logo is set to null.
            if (!String.IsNullOrEmpty(m_logoFilePath))
            {
                JobFile logoFile = new JobFile();
                logoFile.JobFileType = JobFileType.Logo;
                logoFile.JobId = job.Id;
                logoFile.File = new ChromaQAFile();
                logoFile.File.GUID = ChromaDatabase.GlobalChromaDatabase.GetChromaQA().AccountGUID;
                logoFile.File.FileName = Path.GetFileName(m_logoFilePath);
                logoFile.File.Path = m_logoFilePath;
                job.Logo = logoFile;
            }
            else
                job.Logo = null;
            return true;
        }

        /// <summary>
        /// Removes every field row except the designer row at index 0, then empties m_fieldList so
        /// the next AddJobField reuses that row.
        /// </summary>
        public void Clear()
        {
            Int32 i = 1;
            for (i = 1; i < m_fieldList.Count; i++)
            {
                Label l = findFieldLabel(i);
                if (l != null)
                    l.Parent.Controls.Remove(l);
                ComboBox cb = findFieldComboBox(i);
                if (cb != null)
                    cb.Parent.Controls.Remove(cb);
                CheckBox cbx = findFieldCheckBox(i);
                if (cbx != null)
                    cbx.Parent.Controls.Remove(cbx);
            }
            m_fieldList.Clear();
        }

        /// <summary>
        /// Fails on the first field that is not editable, has values and whose combo text is empty;
        /// with showWarning the message names that field by its label text without colons.
        /// </summary>
        private bool validate(bool showWarning)
        {
            // validate that all needed fields are filled in
            for (int index = 0; index < m_fieldList.Count; index++)
            {
                ComboBox comboBox = findFieldComboBox(index);
                if (!m_fieldList[index].Editable && m_fieldList[index].Values.Length != 0 && comboBox.Text.Length == 0)
                {
                    if (showWarning)
                    {
                        Label label = findFieldLabel(index);
                        string message = Strings.MessageBoxStrings.EnterValueForJobFields;
                        message += label.Text.Trim(':');
                        MessageBox.Show(message);
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Raises NextClicked only after the field rows pass validation, showing a message when
        /// they do not.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            bool showWarning = true;
            if (!validate(showWarning)) return;
            if (NextClicked != null)
                NextClicked(this, new EventArgs());
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null)
                CancelClicked(this, new EventArgs());
        }

        /// <summary>
        /// Same validation as Next before raising SaveClicked.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            bool showWarning = true;
            if (!validate(showWarning)) return;
            if (SaveClicked != null)
                SaveClicked(this, new EventArgs());
        }

        //if all groups are checked, uncheck them all. otherwise, check them all
        private void checkAllLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
            // The link text decides the action: UnselectAll clears every row and anything else
            // checks every row; updateControls then switches the text to the other action.
            if (checkAllLink.Text.StartsWith(telraLor.Strings.StringConstants.UnselectAll)) //all were checked, so uncheck them all
            {
                for (int row = 0; row < groupGridView.RowCount; row++)
                {
                    groupGridView[GRP_COLUMN_CHECKBOX, row].Value = false;
                }
            }
            else //no groups or some but not all are checked, so check them all
            {
                for (int row = 0; row < groupGridView.RowCount; row++)
                {
                    groupGridView[GRP_COLUMN_CHECKBOX, row].Value = true;
                }
            }
            updateControls();
            
        }
    }
}
