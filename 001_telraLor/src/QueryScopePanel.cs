/*
 * Builds one scope of a query as a WinForms control: the user picks a field, an operator and one
 * or two values, and can stack extra OR rows of values under the first row. Init fills the field
 * list and, when given saved criteria, restores field, operator and values. GetCriteria reads them
 * back into a QueryCriteria whose Values hold the main row first and then each OR row in order.
 * The selected field's data type drives every step: which inputs show, which operators load, how
 * typed text is filtered and how values are formatted. A shared m_isLoading flag stops handlers
 * from reacting to changes the code makes itself, and the And, Delete and field-change actions
 * reach the host through events.
 */
using Zalterix.Object;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using telraLor.Properties;
using System.Globalization;
using DaldaVex.Extensions.TimeOfDay;

namespace telraLor
{
    /// <summary>
    /// One scope row of a query editor. Its state is the selected field, the operator combo's
    /// current text and the list of OR rows. Every data-type switch in the class reads
    /// m_selectedFieldInfo.QueryDataType, falling back to None when no field is chosen.
    /// </summary>
    public class QueryScopePanel : UserControl
    {
        /// <summary>
        /// The criteria passed to Init. Its field, operator and values are copied into the controls
        /// during Init.
        /// </summary>
        private QueryCriteria m_queryCriteria;
        private List<QueryFieldInfo> m_fieldInfoList;
        /// <summary>
        /// Built in Init from the groups, the job custom field data and the user list.
        /// LoadFieldComboBox reads its category list.
        /// </summary>
        private QueryFieldInfoCreator m_queryFieldInfoCreator;
        private Group[] m_groups;
        /// <summary>
        /// The field in use, or null when none is chosen. It is null until Init runs or the user
        /// picks a field, and the And and Or buttons stay disabled while it is null.
        /// </summary>
        private QueryFieldInfo m_selectedFieldInfo;
        /// <summary>
        /// Extra OR rows in display order. The last entry is the row that AdjustButtons aligns to
        /// and that UpdateControls checks. While any row exists, the field and operator combos are
        /// locked.
        /// </summary>
        private List<OrRow> m_orRowList;
        private Label titleLabel;
        private ComboBox comboBox;
        private TextBox textBox1;
        private TextBox textBox2;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private Button andButton;
        private Button orButton;
        private Button deleteButton;
        private BorderPanel borderPanel1;
        private ComboBox operatorComboBox;
        private ComboBox fieldComboBox;
        /// <summary>
        /// Controls of one OR row. Only the inputs that match the field type and operator are
        /// created, and the rest stay null. GetValues tests each one for null to decide what to
        /// read. Copying the struct copies only references, so copies still point at the same
        /// controls.
        /// </summary>
        private struct OrRow
        {
            public BorderPanel BorderPanel;
            public Label Title;
            public TextBox TextBox1;
            public TextBox TextBox2;
            public ComboBox ComboBox;
            public DateTimePicker DateTimePicker1;
            public DateTimePicker DateTimePicker2;
            public Button DeleteButton;
        }

        /// <summary>
        /// Raised so the host can add a following AND scope. This control does not add one itself.
        /// </summary>
        public event EventHandler AndClicked;
        /// <summary>
        /// Raised so the host can remove this whole scope. This is separate from deleting a single
        /// OR row.
        /// </summary>
        public event EventHandler DeleteClicked;
        /// <summary>
        /// Raised after the user picks a field, or after the selection is cleared, once the
        /// controls have been rebuilt for it.
        /// </summary>
        public event EventHandler FieldSelectionChanged;

        /// <summary>
        /// Lets the host show the And button only where a new AND scope may be added.
        /// </summary>
        public void ShowAndButton(bool show)
        {
            if (show)
                andButton.Show();
            else
                andButton.Hide();
        }

        /// <summary>
        /// Lets the host stop a scope from being deleted, for example when it is the only one.
        /// </summary>
        public void EnableDeleteButton(bool enable)
        {
            deleteButton.Enabled = enable;
        }

        /// <summary>
        /// Decides the title label's text and style, as set in SetPanelType.
        /// </summary>
        private QueryScopePanelType m_panelType = QueryScopePanelType.Title;

        /// <summary>
        /// A flag set that is matched against each field's CriteriaQueryMode in LoadFieldComboBox.
        /// It must be set before Init to affect which fields are listed.
        /// </summary>
        public QueryMode QueryMode { get; set; } = QueryMode.Basic | QueryMode.Advanced;

        /// <summary>
        /// InitializeComponent must run first because it creates every control the handlers are
        /// attached to. The panel has no field yet, so UpdateControls leaves And and Or disabled.
        /// </summary>
        public QueryScopePanel(QueryScopePanelType panelType)
        {
            InitializeComponent();

            // Owner-draw and mouse-wheel handlers are attached here. The button and
            // operator-change handlers are attached in InitializeComponent.
            fieldComboBox.SelectedIndexChanged += fieldComboBox_SelectedIndexChanged;
            fieldComboBox.MouseWheel += comboBox_MouseWheel;
            fieldComboBox.DrawItem += fieldComboBox_DrawItem;

            operatorComboBox.DrawItem += comboBox_DrawItem;
            operatorComboBox.MouseWheel += comboBox_MouseWheel;
            comboBox.DrawItem += comboBox_DrawItem;
            comboBox.MouseWheel += comboBox_MouseWheel;

            // Only the main row's text boxes are attached here. AddOrRow attaches the same handler
            // to the text boxes of each OR row.
            textBox1.TextChanged += TextBox_TextChanged;
            textBox2.TextChanged += TextBox_TextChanged;

            m_orRowList = new List<OrRow>();
            m_fieldInfoList = new List<QueryFieldInfo>();
            SetPanelType(panelType);
            UpdateControls();
        }

        /// <summary>
        /// Set while the code itself changes combo selections or text, so the change handlers
        /// return early instead of reacting to those changes.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// A new GUID string is made on each Init call. It is an empty string until Init runs.
        /// </summary>
        public string Guid { get; private set; } = string.Empty;

        /// <summary>
        /// Changing the field rebuilds the inputs and operators, refreshes the buttons and tells
        /// the host. Picking a category header is refused.
        /// </summary>
        private void fieldComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            bool show = false;

            // Category headers cannot be chosen. The previous field is selected again under
            // m_isLoading, so the change event that SelectField raises returns early. Since show
            // stays false, nothing is rebuilt and no event is raised.
            if (fieldComboBox.SelectedItem is QueryFieldCategory)
            {
                m_isLoading = true;
                SelectField(m_selectedFieldInfo);
                m_isLoading = false;
            }
            else
            {
                if (fieldComboBox.SelectedItem is QueryFieldInfo fieldInfo)
                {
                    m_selectedFieldInfo = fieldInfo;
                    show = true;
                }
                else
                {
                    // Reached when the selection index is -1, so the inputs are hidden and the
                    // operator list is emptied.
                    m_selectedFieldInfo = null;
                    show = true;
                }
            }
            if (show)
            {
                AdjustControlsForSelectedField();
                UpdateControls();
                FieldSelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Owner-draw handler shared by the operator combo and the value combo. It draws only
        /// string items. In the closed edit area (ComboBoxEdit) it skips the background and focus
        /// rectangle, so the closed box keeps its own look.
        /// </summary>
        public static void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            if (e.Index < 0) // No selection
            {
                // Draw a custom background for the unselected state
                e.Graphics.DrawString("", comboBox.Font, Brushes.Gray,
                    new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            }
            else
            {
                int state = (int)e.State;
                Brush selectedBrush = Brushes.Black;

                // White text is used only on a highlighted list entry of an enabled combo. That is
                // where DrawBackground paints the highlight colour. The edit area and disabled
                // combos keep black.
                if ((state & (int)(DrawItemState.Selected | DrawItemState.HotLight)) != 0 && (state & (int)DrawItemState.ComboBoxEdit) == 0 && comboBox.Enabled == true)
                    selectedBrush = Brushes.White;

                if (comboBox.Items[e.Index] is string item)
                {
                    if ((state & (int)DrawItemState.ComboBoxEdit) == 0)
                        e.DrawBackground();

                    // Text is inset 2 pixels from the left edge of the item.
                    e.Graphics.DrawString(item, comboBox.Font, selectedBrush, new RectangleF(e.Bounds.X + 2, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                }

                if ((state & (int)DrawItemState.ComboBoxEdit) == 0)
                    e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Draws the field list. Category headers are bold, and fields are indented 12 pixels under
        /// them. When closed, the chosen field shows as "Category: Field", so it can be told apart
        /// from same-named fields in other categories.
        /// </summary>
        private static void fieldComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            // With nothing chosen, the closed box shows the localized SelectAField prompt in gray
            // instead of staying blank.
            if (e.Index < 0) // No selection
            {
                // Draw a custom background for the unselected state
                e.Graphics.DrawString(Strings.MasterLocalizationList.SelectAField, comboBox.Font, Brushes.Gray,
                    new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            }
            else
            {
                int state = (int)e.State;
                Brush selectedBrush = Brushes.Black;

                if ((state & (int)(DrawItemState.Selected | DrawItemState.HotLight)) != 0 && (state & (int)DrawItemState.ComboBoxEdit) == 0 && comboBox.Enabled == true)
                    selectedBrush = Brushes.White;

                switch (comboBox.Items[e.Index])
                {
                    // A header is drawn bold in the list, and also in the edit area, although the
                    // selection handler moves selection off headers.
                    case QueryFieldCategory field:
                        if ((state & (int)DrawItemState.ComboBoxEdit) == 0)
                            e.DrawBackground();

                        string categoryName = QueryFieldUtils.GetCategoryDisplayName(field.Category);
                        var font = new Font(comboBox.Font, FontStyle.Bold);
                        e.Graphics.DrawString(categoryName, font, selectedBrush,
                            new RectangleF(e.Bounds.X + 2, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                        break;
                    // In the drop-down, a field is indented 12 pixels to sit under its header. The
                    // edit area has no header above it, so the category is added in front of the
                    // name.
                    case QueryFieldInfo fieldInfo:
                        if ((state & (int)DrawItemState.ComboBoxEdit) == 0)
                        {
                            e.DrawBackground();
                            string fieldName = QueryFieldUtils.GetFieldDisplayName(fieldInfo);
                            e.Graphics.DrawString(fieldName, comboBox.Font, selectedBrush,
                                new RectangleF(e.Bounds.X + 12, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                        }
                        else
                        {
                            string categoryName1 = QueryFieldUtils.GetCategoryDisplayName(fieldInfo.Category);
                            string fieldName = QueryFieldUtils.GetFieldDisplayName(fieldInfo);
                            e.Graphics.DrawString($"{categoryName1}: {fieldName}", comboBox.Font, selectedBrush,
                                new RectangleF(e.Bounds.X + 2, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                        }
                        
                        break;
                }
                if ((state & (int)DrawItemState.ComboBoxEdit) == 0)
                    e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// When the combo is closed, marking the wheel event handled stops the wheel from changing
        /// the selection as the user scrolls the form. When the list is open, the wheel still
        /// scrolls it.
        /// </summary>
        private static void comboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null && !comboBox.DroppedDown 
                && e is HandledMouseEventArgs handledMouseEventArgs)
                handledMouseEventArgs.Handled = true;
        }

        /// <summary>
        /// Sets the title text from the localized Query, And or Or string. The font is bold for
        /// Title and italic for And and Or. Each new Font is built from the label's current font,
        /// changing only its style.
        /// </summary>
        public void SetPanelType(QueryScopePanelType panelType)
        {
            m_panelType = panelType;
            switch (m_panelType)
            {
                case QueryScopePanelType.Title:
                    titleLabel.Text = Strings.QueryStrings.Query;
                    titleLabel.Font = new Font(titleLabel.Font, FontStyle.Bold);
                    break;
                case QueryScopePanelType.And:
                    titleLabel.Text = Strings.QueryStrings.And;
                    titleLabel.Font = new Font(titleLabel.Font, FontStyle.Italic);
                    break;
                case QueryScopePanelType.Or:
                    titleLabel.Text = Strings.QueryStrings.Or;
                    titleLabel.Font = new Font(titleLabel.Font, FontStyle.Italic);
                    break;
            }
        }

        /// <summary>
        /// Keeps a leading minus sign, digits, dots and commas, and drops everything else. For
        /// example, " -12a.5 " trims to "-12a.5" and becomes "-12.5", and "5-3" becomes "53"
        /// because a minus sign is kept only at index 0. Several separators can remain, as in
        /// "1.2.3".
        /// </summary>
        private static string CleanDecimalText(string text)
        {
            string trimText = text.Trim();
            string cleanedText = string.Empty;
            for (int i = 0; i < trimText.Length; ++i)
            {
                char ch = trimText[i];
                if (ch == '-' && i == 0)
                    cleanedText += ch.ToString();
                else if (char.IsDigit(ch) || ch == '.' || ch == ',')
                    cleanedText += ch.ToString();
            }
            return cleanedText;
        }

        /// <summary>
        /// Like CleanDecimalText but keeps only a leading minus sign and digits. For example,
        /// "-4.5kg" becomes "-45".
        /// </summary>
        private static string CleanIntegerText(string text)
        {
            string trimText = text.Trim();
            string cleanedText = string.Empty;
            for (int i = 0; i < trimText.Length; ++i)
            {
                char ch = trimText[i];
                if (ch == '-' && i == 0)
                    cleanedText += ch.ToString();
                else if (char.IsDigit(ch))
                    cleanedText += ch.ToString();
            }
            return cleanedText;
        }

        /// <summary>
        /// Filters typed text for Int and Decimal fields, then updates the And and Or buttons. It
        /// serves the main row's text boxes and every OR row's text boxes.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (sender is not TextBox textBox)
                return;
            if (m_isLoading)
                return;

            // The flag's value is saved and restored. Assigning Text raises TextChanged again, and
            // the nested call must return at the m_isLoading check instead of cleaning the text
            // again.
            var isLoading = m_isLoading;
            var dataType = QueryFieldDataType.None;
            if (m_selectedFieldInfo != null)
                dataType = m_selectedFieldInfo.QueryDataType;
            switch (dataType)
            {
                case QueryFieldDataType.Decimal:
                    m_isLoading = true;
                    textBox.Text = CleanDecimalText(textBox.Text);
                    m_isLoading = isLoading;
                    break;
                case QueryFieldDataType.Int:
                    m_isLoading = true;
                    textBox.Text = CleanIntegerText(textBox.Text);
                    m_isLoading = isLoading;
                    break;
                case QueryFieldDataType.String:
                    break;
                case QueryFieldDataType.Bool:
                    break;
                case QueryFieldDataType.Enum:
                    break;
                case QueryFieldDataType.DateTime:
                    break;
                case QueryFieldDataType.DateTimeString:
                    break;
            }
            // Runs for every data type, so the buttons follow the text even for fields that are
            // not cleaned.
            UpdateControls();
        }

        /// <summary>
        /// Selects the list entry whose ColumnName and TableName match, so a field object from
        /// saved criteria matches even when it is not the same instance as the list item. If no
        /// entry matches, or the field is null, the index is -1 and the selection is cleared.
        /// </summary>
        private void SelectField(QueryFieldInfo selectedField)
        {
            var index = -1;
            if (selectedField != null)
            {
                for (var i = 0; i < fieldComboBox.Items.Count; i++)
                {
                    if (fieldComboBox.Items[i] is QueryFieldInfo field && field.ColumnName == selectedField.ColumnName && field.TableName == selectedField.TableName)
                    {
                        index = i;
                        break;
                    }
                }
            }
            
            // The passed object is kept rather than the matching list item, and it is dropped when
            // nothing matched.
            m_selectedFieldInfo = index != -1 ? selectedField : null;
            // This raises SelectedIndexChanged. Callers set m_isLoading first so the handler does
            // not run its rebuild a second time.
            fieldComboBox.SelectedIndex = index;
        }

        /// <summary>
        /// Must be called before the panel is used. It builds the field list, then, when criteria
        /// are given, restores the field, the operator and the values in that order. Each later
        /// step depends on the controls the step before it set up.
        /// </summary>
        public void Init(Group[] groups, JobCustomFieldData jobCustomFieldData, QueryCriteria queryCriteria)
        {
            // This guards the field selection made below. LoadOperatorComboBox, reached through
            // AdjustControlsForSelectedField, sets the flag back to false, so later steps of Init
            // run with it cleared.
            m_isLoading = true;
            Guid = System.Guid.NewGuid().ToString();
            m_groups = groups;
            // The user list comes from the global database and is passed to the field creator,
            // which uses it to build field options.
            var users = ChromaDatabase.GlobalChromaDatabase.GetUsersForQuery(false).ToList();
            m_queryFieldInfoCreator = new QueryFieldInfoCreator(groups, jobCustomFieldData, users, false);
            m_queryCriteria = queryCriteria;
            LoadFieldComboBox(m_queryFieldInfoCreator);

            if (queryCriteria != null)
            {
                SelectField(queryCriteria.Field);
                // This rebuilds the inputs and the operator list for the restored field and resets
                // the operator to the first entry, so the saved operator has to be chosen after
                // this call.
                AdjustControlsForSelectedField();

                // The saved operator is matched by its display string. If the field's operator
                // list lacks it, the first operator is used.
                var operatorStr = QueryFieldUtils.StringFromOperatorType(queryCriteria.Operator);
                if (operatorComboBox.Items.Contains(operatorStr))
                    operatorComboBox.SelectedItem = operatorStr;
                else if (operatorComboBox.Items.Count > 0) 
                    operatorComboBox.SelectedIndex = 0;

                // Values are read in the order GetValues writes them. For a Between operator with
                // values [a, b, c, d], the loop sends [a, b] to the main row and [c, d] to a new
                // OR row. Otherwise, for [x, y, z], x fills the main row and y and z each get an
                // OR row.
                try
                {
                    for (var i = 0; i < queryCriteria.Values.Length; i++)
                    {
                        var rowValueCount = queryCriteria.Operator == QueryOperatorType.Between ? 2 : 1;
                        var fieldIds = new QueryFieldId[rowValueCount];
                        if (rowValueCount == 2)
                        {
                            // Odd indexes are the second half of a pair, which was read at i - 1.
                            // If a Between list has an odd count, Values[i + 1] throws and the
                            // catch below handles it.
                            if (i % 2 != 0)
                                continue;
                            fieldIds[0] = queryCriteria.Values[i];
                            fieldIds[1] = queryCriteria.Values[i + 1];
                            if (i == 0)
                                SetValues(fieldIds);
                            else
                                AddOrRow(fieldIds);
                        }
                        else
                        {
                            fieldIds[0] = queryCriteria.Values[i];
                            if (i == 0)
                                SetValues(fieldIds);
                            else
                                AddOrRow(fieldIds);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as a bad index or a date that will not parse, shows the
                    // message. The inputs are then rebuilt for the selected field, which resets
                    // the main row's values.
                    MessageBox.Show($"{Strings.MasterLocalizationList.ErrorLoadingCriteria}\n{ex.Message}");
                    AdjustControlsForSelectedField();
                }
            }
            else
            {
                AdjustControlsForSelectedField();
            }
            // The flag is cleared and the buttons are refreshed only after all values are in
            // place.
            m_isLoading = false;
            UpdateControls();
        }

        /// <summary>
        /// Writes saved values into the main row's inputs. It reads the operator already selected
        /// in the combo, so it must run after the operator is restored. It does nothing when no
        /// field is selected.
        /// </summary>
        private void SetValues(QueryFieldId[] fieldIds)
        {
            if (m_selectedFieldInfo == null)
                return;

            var operatorType = QueryFieldUtils.OperatorTypeFromString((string)operatorComboBox.SelectedItem);
            var dataType = m_selectedFieldInfo.QueryDataType;

            if (operatorType == QueryOperatorType.Between)
            {
                if (dataType == QueryFieldDataType.DateTimeString || dataType == QueryFieldDataType.DateTime)
                {
                    // Parse reads the stored text in the current culture. Date drops the time
                    // part, and the picker is set through its short-date text.
                    dateTimePicker1.Text = DateTime.Parse(fieldIds[0].Name).Date.ToShortDateString();
                    dateTimePicker2.Text = DateTime.Parse(fieldIds[1].Name).Date.ToShortDateString();
                }
                else
                {
                    textBox1.Text = fieldIds[0].Name;
                    textBox2.Text = fieldIds[1].Name;
                }
            }
            else
            {
                switch (dataType)
                {
                    case QueryFieldDataType.DateTimeString:
                    case QueryFieldDataType.DateTime:
                        dateTimePicker1.Text = DateTime.Parse(fieldIds[0].Name).Date.ToShortDateString();
                        break;
                    case QueryFieldDataType.Enum:
                        comboBox.SelectedItem = fieldIds[0].Name;
                        break;
                    case QueryFieldDataType.Bool:
                        // Values are stored as "true" or "false". Index 0 is the True item, so any
                        // value other than exactly "true" selects False.
                        comboBox.SelectedIndex = fieldIds[0].Name == "true" ? 0 : 1;
                        break;
                    case QueryFieldDataType.String:
                    case QueryFieldDataType.Int:
                    case QueryFieldDataType.Decimal:
                        // Fields with options show a combo in place of text boxes, so the value is
                        // chosen as a list item.
                        if (m_selectedFieldInfo.Options != null && m_selectedFieldInfo.Options.Count > 0)
                            comboBox.SelectedItem = fieldIds[0].Name;
                        else
                            textBox1.Text = fieldIds[0].Name;
                        break;
                }
            }
        }

        /// <summary>
        /// Formats a date as text shaped as yyyy-MM-dd HH:mm:ss using the invariant culture. The
        /// value is first turned into invariant text and parsed back, which drops fractions of a
        /// second, and the output format holds none either.
        /// </summary>
        private static string GetSqlDateFormat(DateTime dtTm)
        {
            try
            {
                var dateTime = DateTime.Parse(dtTm.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                var dt = dateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                return dt;
            }
            catch
            {
                // On any exception, the literal text "null" is returned in place of a date.
                return "null";
            }
        }

        /// <summary>
        /// Shows the inputs that suit the selected field's type and hides the rest. It then loads
        /// that type's operators and runs AdjustControlsForSelectedOperator. That second call
        /// decides whether the second input of a Between range is shown.
        /// </summary>
        private void AdjustControlsForSelectedField()
        {
            QueryFieldDataType dataType = QueryFieldDataType.None;
            if (m_selectedFieldInfo != null)
                dataType = m_selectedFieldInfo.QueryDataType;

            switch (dataType)
            {
                case QueryFieldDataType.String:
                    if (m_selectedFieldInfo != null && m_selectedFieldInfo.Options != null && m_selectedFieldInfo.Options.Count > 0)
                    {
                        dateTimePicker1.Hide();
                        dateTimePicker2.Hide();

                        // textBox2's width is never changed elsewhere in this class, so it is the
                        // fixed reference: one box is twice its width, and two boxes are equal
                        // widths.
                        textBox1.Width = textBox2.Width * 2;
                        textBox1.Hide();
                        textBox2.Hide();

                        // Fields marked editable let the user type a value that is not in the
                        // list. Other fields accept list items only.
                        comboBox.DropDownStyle = m_selectedFieldInfo.IsEditable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                        comboBox.Items.Clear();
                        foreach (var option in m_selectedFieldInfo.Options)
                        {
                            comboBox.Items.Add(option.Name);
                        }

                        if (comboBox.Items.Count > 0)
                            comboBox.SelectedIndex = 0;
                        comboBox.Show();
                    }
                    else
                    {
                        dateTimePicker1.Hide();
                        dateTimePicker2.Hide();
                        comboBox.Hide();

                        textBox1.Width = textBox2.Width * 2;
                        textBox1.Text = string.Empty;
                        textBox1.Show();
                        textBox2.Hide();
                    }

                    break;
                case QueryFieldDataType.DateTimeString:
                case QueryFieldDataType.DateTime:
                    // Both pickers are shown here. AdjustControlsForSelectedOperator then hides
                    // the second one unless the operator is Between, which is the first operator
                    // loaded for dates.
                    dateTimePicker1.Show();
                    dateTimePicker2.Show();
                    comboBox.Hide();
                    textBox1.Hide();
                    textBox2.Hide();
                    break;
                case QueryFieldDataType.Bool:
                    dateTimePicker1.Hide();
                    dateTimePicker2.Hide();

                    comboBox.Items.Clear();
                    comboBox.Items.Add(Strings.QueryStrings.True);
                    comboBox.Items.Add(Strings.QueryStrings.False);
                    comboBox.SelectedIndex = 0;
                    comboBox.Show();

                    textBox1.Hide();
                    textBox2.Hide();
                    break;
                case QueryFieldDataType.Int:
                case QueryFieldDataType.Decimal:
                    dateTimePicker1.Hide();
                    dateTimePicker2.Hide();
                    comboBox.Hide();

                    // Both boxes are shown here, and the second is hidden later unless the
                    // operator is Between. Between is the first operator loaded for numbers, so a
                    // new numeric field starts with two boxes.
                    textBox1.Width = textBox2.Width;
                    textBox1.Text = string.Empty;
                    textBox2.Text = string.Empty;
                    textBox1.Show();
                    textBox2.Show();
                    break;
                case QueryFieldDataType.Enum:
                    dateTimePicker1.Hide();
                    dateTimePicker2.Hide();

                    comboBox.Items.Clear();
                    // Enum fields list only options whose Show flag is set, taking the display
                    // list when it has entries.
                    var fieldOptions = GetFieldOptions(m_selectedFieldInfo);
                    foreach (var fieldOption in fieldOptions)
                        comboBox.Items.Add(fieldOption);
                    if (comboBox.Items.Count > 0)
                        comboBox.SelectedIndex = 0;
                    comboBox.Show();

                    textBox1.Hide();
                    textBox2.Hide();
                    break;
                // Covers None, when no field is selected. Every input is hidden, and
                // LoadOperatorComboBox leaves the operator list empty.
                default:
                    dateTimePicker1.Hide();
                    dateTimePicker2.Hide();
                    comboBox.Hide();
                    textBox1.Hide();
                    textBox2.Hide();
                    break;
            }

            // Must follow the input setup, since the next call reads the newly loaded operator to
            // show or hide second inputs.
            LoadOperatorComboBox(dataType);
            AdjustControlsForSelectedOperator();
        }

        /// <summary>
        /// Runs after each operator change and after a field change. For dates and numbers, the
        /// second input is shown only for Between. It also clears the typed values, so changing the
        /// operator starts the inputs empty.
        /// </summary>
        private void AdjustControlsForSelectedOperator()
        {
            var dataType = QueryFieldDataType.None;
            if (m_selectedFieldInfo != null)
                dataType = m_selectedFieldInfo.QueryDataType;
            var operatorType = QueryFieldUtils.OperatorTypeFromString((string)operatorComboBox.SelectedItem);
            switch (dataType)
            {
                case QueryFieldDataType.DateTimeString:
                case QueryFieldDataType.DateTime:

                    if (operatorType == QueryOperatorType.Between)
                        dateTimePicker2.Show();
                    else
                        dateTimePicker2.Hide();
                    break;
                case QueryFieldDataType.Int:
                case QueryFieldDataType.Decimal:

                    if (operatorType == QueryOperatorType.Between)
                        textBox2.Show();
                    else
                        textBox2.Hide();
                    textBox1.Text = "";
                    textBox2.Text = "";
                    break;
                case QueryFieldDataType.String:

                    // A String field always has a selected field here, because the type came from
                    // it. Resetting the combo to its first item matches the text-box case, where
                    // the text is cleared.
                    if (m_selectedFieldInfo.Options != null && m_selectedFieldInfo.Options.Count > 0)
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        textBox1.Text = "";
                        textBox2.Text = "";
                    }
                    break;
                case QueryFieldDataType.Bool:
                    break;
                case QueryFieldDataType.Enum:
                    break;
            }
        }

        /// <summary>
        /// A category header is added only when at least one of its fields can be a criterion in
        /// the current QueryMode. The flag test passes when any mode bit is shared, so an Advanced-only
        /// field still shows under the default Basic | Advanced. Fields follow their header, and the
        /// draw handler indents them.
        /// </summary>
        private void LoadFieldComboBox(QueryFieldInfoCreator queryInfo)
        {
            var categories = queryInfo.GetQueryCategoryList();

            fieldComboBox.Items.Clear();
            foreach (var category in categories)
            {
                var fields = category.Fields
                    .Where(field => field.CanBeCriteria && (field.CriteriaQueryMode & QueryMode) > 0)
                    .ToList();
                if (fields.Count <= 0)
                    continue;
                fieldComboBox.Items.Add(category);
                foreach (var field in fields)
                    fieldComboBox.Items.Add(field);
            }
        }

        /// <summary>
        /// Fills the operators allowed for a data type and selects the first one. For None, the
        /// list stays empty. The first operator is StartsWith for strings and enums, Equals for
        /// bools, and Between for dates and numbers.
        /// </summary>
        private void LoadOperatorComboBox(QueryFieldDataType dataType)
        {
            // This keeps the clear and the selection below from running
            // AdjustControlsForSelectedOperator through the change handler. Callers run it once
            // afterwards.
            m_isLoading = true;

            operatorComboBox.Items.Clear();
            switch (dataType)
            {
                case QueryFieldDataType.String:
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.StartsWith));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.Equals));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.Contains));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.NotEquals));
                    break;
                case QueryFieldDataType.DateTimeString:
                case QueryFieldDataType.DateTime:
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.Between));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.Equals));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.GreaterThan));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.LessThan));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.NotEquals));
                    break;
                case QueryFieldDataType.Bool:
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.Equals));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.NotEquals));
                    break;
                case QueryFieldDataType.Int:
                case QueryFieldDataType.Decimal:
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.Between));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.Equals));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.GreaterThan));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.LessThan));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.NotEquals));
                    break;
                case QueryFieldDataType.Enum:
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.StartsWith));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.Equals));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.Contains));
                    operatorComboBox.Items.Add(QueryFieldUtils.StringFromOperatorType(QueryOperatorType.NotEquals));
                    break;
            }

            if (operatorComboBox.Items.Count > 0)
                operatorComboBox.SelectedIndex = 0;

            // The flag is set to false, not restored to an earlier value, so a caller that had set
            // it is no longer guarded after this returns.
            m_isLoading = false;
        }

        /// <summary>
        /// Returns the names of options whose Show flag is set. It takes OptionsDisplay when it has
        /// at least one entry, and Options otherwise.
        /// </summary>
        private static List<string> GetFieldOptions(QueryFieldInfo fieldInfo)
        {
            if (fieldInfo.OptionsDisplay == null || fieldInfo.OptionsDisplay.Count < 1)
            {
                return fieldInfo.Options.Where(o => o.Show).Select(o => o.Name).ToList();
            }

            return fieldInfo.OptionsDisplay.Where(o => o.Show).Select(o => o.Name).ToList();
        }

        /// <summary>
        /// Enables the And and Or buttons only when a field is selected and the latest row holds a
        /// usable value. It also locks the field and operator combos once any OR row exists.
        /// </summary>
        private void UpdateControls()
        {
            andButton.Enabled = m_selectedFieldInfo != null;
            orButton.Enabled = m_selectedFieldInfo != null;
            // OR rows are built for the field type and operator in use when they were added, so
            // both combos stay locked until every OR row is deleted.
            operatorComboBox.Enabled = operatorComboBox.Items.Count > 0 && m_orRowList.Count == 0;
            fieldComboBox.Enabled = m_orRowList.Count == 0;

            QueryFieldDataType dataType = QueryFieldDataType.None;
            if (m_selectedFieldInfo != null)
                dataType = m_selectedFieldInfo.QueryDataType;
            switch (dataType)
            {
                case QueryFieldDataType.String:
                case QueryFieldDataType.Int:
                case QueryFieldDataType.Decimal:
                    // The value checked is the one in the newest row: the last OR row, or the main
                    // row when there are none. For an OR row with a combo, TextBox1 is null, but
                    // that case is handled by the options branch, which reads comboBox instead.
                    var tb1 = m_orRowList.Count == 0 ? textBox1 : m_orRowList[m_orRowList.Count - 1].TextBox1;
                    var tb2 = m_orRowList.Count == 0 ? textBox2 : m_orRowList[m_orRowList.Count - 1].TextBox2;
                    var operatorType = QueryFieldUtils.OperatorTypeFromString((string)operatorComboBox.SelectedItem);
                    if (operatorType == QueryOperatorType.Between)
                    {
                        // Between needs both ends filled. With "5" in the first box and nothing in
                        // the second, both buttons are disabled.
                        orButton.Enabled = tb1.TextLength > 0 && tb2.TextLength > 0;
                        andButton.Enabled = tb1.TextLength > 0 && tb2.TextLength > 0;
                    }
                    else
                    {
                        // This check reads the main row's combo text, even when OR rows exist.
                        if (m_selectedFieldInfo.Options != null && m_selectedFieldInfo.Options.Count > 0)
                        {
                            andButton.Enabled = comboBox.Text.Length > 0;
                            orButton.Enabled = comboBox.Text.Length > 0;
                        }
                        else
                        {
                            andButton.Enabled = tb1.TextLength > 0;
                            orButton.Enabled = tb1.TextLength > 0;
                        }
                    }
                    break;
                case QueryFieldDataType.Bool:
                    break;
                case QueryFieldDataType.Enum:
                    break;
                case QueryFieldDataType.DateTime:
                    break;
                case QueryFieldDataType.DateTimeString:
                    break;
            }
        }

        /// <summary>
        /// Adding the AND scope is left to the host.
        /// </summary>
        private void andButton_Click(object sender, EventArgs e)
        {
            AndClicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds an empty OR row below the last row, moves the And and Or buttons beside it and
        /// refreshes which buttons are enabled.
        /// </summary>
        private void orButton_Click(object sender, EventArgs e)
        {
            AddOrRow();
            AdjustButtons();
            UpdateControls();
        }

        /// <summary>
        /// Centres the And and Or buttons on the last row, or on the main row when there are no OR
        /// rows. For example, a row with Top 40 and Height 30 and a button 24 high gives the button
        /// Top = 40 + 15 - 12 = 43.
        /// </summary>
        private void AdjustButtons()
        {
            var referenceBorderPanel = m_orRowList.Count == 0 ? borderPanel1 : m_orRowList[m_orRowList.Count - 1].BorderPanel;
            orButton.Top = referenceBorderPanel.Top + referenceBorderPanel.Height / 2 - orButton.Height / 2;
            orButton.BringToFront();
            andButton.Top = referenceBorderPanel.Top + referenceBorderPanel.Height / 2 - andButton.Height / 2;
            andButton.BringToFront();
        }

        /// <summary>
        /// Builds one OR row that copies the main row's look and places it under the last row. When
        /// fieldIds is given, its first one or two values fill the new inputs. The inputs created
        /// depend on the field type and, for dates and numbers, on whether the operator is Between.
        /// </summary>
        private void AddOrRow(QueryFieldId[] fieldIds = null)
        {
            var orRow = new OrRow();

            // Every OR row is as tall as the main row, and each child is centred on this height.
            var rowHeight = borderPanel1.Height;
            orRow.BorderPanel = new BorderPanel();
            orRow.BorderPanel.Anchor = borderPanel1.Anchor;
            orRow.BorderPanel.BackColor = borderPanel1.BackColor;
            orRow.BorderPanel.BorderColor = borderPanel1.BorderColor;
            // Each row starts one pixel above the bottom of the row before it, so their borders
            // overlap. If the main row's Bottom is 30, the first OR row has Top 29 and, with
            // Height 30, Bottom 59.
            if (m_orRowList.Count == 0)
                orRow.BorderPanel.Top = borderPanel1.Bottom - 1;
            else
                orRow.BorderPanel.Top = m_orRowList[m_orRowList.Count - 1].BorderPanel.Bottom - 1;
            // The row's left edge is the operator combo's right edge minus the title width, so the
            // title sits just left of where the value inputs begin. Child positions below are the
            // main row's control Left minus this value.
            orRow.BorderPanel.Left = operatorComboBox.Right - titleLabel.Width;
            // The right edges of the row and of the main row line up.
            orRow.BorderPanel.Width = borderPanel1.Right - orRow.BorderPanel.Left;
            orRow.BorderPanel.Height = borderPanel1.Height;
            orRow.Title = new Label();
            orRow.Title.Text = Strings.QueryStrings.Or;
            orRow.Title.TextAlign = titleLabel.TextAlign;
            orRow.Title.Font = new Font(titleLabel.Font, FontStyle.Italic);
            orRow.Title.BackColor = titleLabel.BackColor;
            orRow.Title.ForeColor = Color.Black;
            orRow.Title.BorderStyle = titleLabel.BorderStyle;
            orRow.Title.AutoSize = false;
            orRow.Title.Size = titleLabel.Size;
            // The title sits just inside the row's border.
            orRow.Title.Location = new Point(1, 1);
            orRow.BorderPanel.Controls.Add(orRow.Title);
            QueryFieldDataType dataType = QueryFieldDataType.None;
            if (m_selectedFieldInfo != null)
                dataType = m_selectedFieldInfo.QueryDataType;
            var operatorType = QueryFieldUtils.OperatorTypeFromString((string)operatorComboBox.SelectedItem);
            switch (dataType)
            {
                case QueryFieldDataType.String:
                    // Fields with options get a combo filled from the Show-filtered option names.
                    // The combo copies the main combo's drop-down style, so an editable field
                    // stays editable.
                    if (m_selectedFieldInfo.Options != null && m_selectedFieldInfo.Options.Count > 0)
                    {
                        orRow.ComboBox = new ComboBox();
                        orRow.ComboBox.DropDownStyle = comboBox.DropDownStyle;
                        orRow.ComboBox.Size = comboBox.Size;
                        orRow.ComboBox.Left = comboBox.Left - orRow.BorderPanel.Left;
                        orRow.ComboBox.Top = rowHeight / 2 - orRow.ComboBox.Height / 2;
                        var textFieldOptions = GetFieldOptions(m_selectedFieldInfo);
                        foreach (var fieldOption in textFieldOptions)
                            orRow.ComboBox.Items.Add(fieldOption);
                        if (orRow.ComboBox.Items.Count > 0)
                            orRow.ComboBox.SelectedIndex = 0;
                        if (fieldIds != null)
                            orRow.ComboBox.SelectedItem = fieldIds[0].Name;
                        orRow.BorderPanel.Controls.Add(orRow.ComboBox);
                    }
                    else
                    {
                        orRow.TextBox1 = new TextBox();
                        orRow.TextBox1.Width = textBox1.Width;
                        orRow.TextBox1.Left = textBox1.Left - orRow.BorderPanel.Left;
                        orRow.TextBox1.Top = rowHeight / 2 - orRow.TextBox1.Height / 2;
                        if (fieldIds != null)
                            orRow.TextBox1.Text = fieldIds[0].Name;
                        // Only the text boxes of OR rows get TextChanged, so their text is
                        // filtered and the buttons follow it. Combos and pickers do not trigger a
                        // button update.
                        orRow.TextBox1.TextChanged += TextBox_TextChanged;
                        orRow.BorderPanel.Controls.Add(orRow.TextBox1);
                    }
                    break;

                case QueryFieldDataType.DateTimeString:
                case QueryFieldDataType.DateTime:
                    orRow.DateTimePicker1 = new DateTimePicker();
                    orRow.DateTimePicker1.Format = dateTimePicker1.Format;
                    orRow.DateTimePicker1.Size = dateTimePicker1.Size;
                    orRow.DateTimePicker1.Left = dateTimePicker1.Left - orRow.BorderPanel.Left;
                    orRow.DateTimePicker1.Top = rowHeight / 2 - orRow.DateTimePicker1.Height / 2;
                    if (fieldIds != null)
                        orRow.DateTimePicker1.Text = DateTime.Parse(fieldIds[0].Name).Date.ToShortDateString();
                    orRow.BorderPanel.Controls.Add(orRow.DateTimePicker1);
                    // The second picker exists only for Between. GetValues relies on that, so each
                    // Between row gives exactly two dates.
                    if (operatorType == QueryOperatorType.Between)
                    {
                        orRow.DateTimePicker2 = new DateTimePicker();
                        orRow.DateTimePicker2.Format = dateTimePicker2.Format;
                        orRow.DateTimePicker2.Size = dateTimePicker2.Size;
                        orRow.DateTimePicker2.Left = dateTimePicker2.Left - orRow.BorderPanel.Left;
                        orRow.DateTimePicker2.Top = rowHeight / 2 - orRow.DateTimePicker2.Height / 2;
                        if (fieldIds != null)
                            orRow.DateTimePicker2.Text = DateTime.Parse(fieldIds[1].Name).Date.ToShortDateString();
                        orRow.BorderPanel.Controls.Add(orRow.DateTimePicker2);
                    }
                    break;

                case QueryFieldDataType.Bool:
                    orRow.ComboBox = new ComboBox();
                    orRow.ComboBox.DropDownStyle = comboBox.DropDownStyle;
                    orRow.ComboBox.Items.Add(Strings.QueryStrings.True);
                    orRow.ComboBox.Items.Add(Strings.QueryStrings.False);
                    orRow.ComboBox.SelectedIndex = 0;
                    orRow.ComboBox.Size = comboBox.Size;
                    orRow.ComboBox.Left = comboBox.Left - orRow.BorderPanel.Left;
                    orRow.ComboBox.Top = rowHeight / 2 - orRow.ComboBox.Height / 2;
                    if (fieldIds != null)
                        orRow.ComboBox.SelectedIndex = fieldIds[0].Name == "true" ? 0 : 1;
                    orRow.BorderPanel.Controls.Add(orRow.ComboBox);
                    break;

                case QueryFieldDataType.Int:
                case QueryFieldDataType.Decimal:
                    orRow.TextBox1 = new TextBox();
                    orRow.TextBox1.Width = textBox1.Width;
                    orRow.TextBox1.Left = textBox1.Left - orRow.BorderPanel.Left;
                    orRow.TextBox1.Top = rowHeight / 2 - orRow.TextBox1.Height / 2;
                    if (fieldIds != null)
                        orRow.TextBox1.Text = fieldIds[0].Name;
                    orRow.TextBox1.TextChanged += TextBox_TextChanged;
                    orRow.BorderPanel.Controls.Add(orRow.TextBox1);
                    if (operatorType == QueryOperatorType.Between)
                    {
                        orRow.TextBox2 = new TextBox();
                        orRow.TextBox2.Width = textBox2.Width;
                        orRow.TextBox2.Left = textBox2.Left - orRow.BorderPanel.Left;
                        orRow.TextBox2.Top = rowHeight / 2 - orRow.TextBox2.Height / 2;
                        if (fieldIds != null)
                            orRow.TextBox2.Text = fieldIds[1].Name;
                        orRow.TextBox2.TextChanged += TextBox_TextChanged;
                        orRow.BorderPanel.Controls.Add(orRow.TextBox2);
                    }
                    break;

                case QueryFieldDataType.Enum:
                    orRow.ComboBox = new ComboBox();
                    orRow.ComboBox.DropDownStyle = comboBox.DropDownStyle;
                    orRow.ComboBox.Size = comboBox.Size;
                    orRow.ComboBox.Left = comboBox.Left - orRow.BorderPanel.Left;
                    orRow.ComboBox.Top = rowHeight / 2 - orRow.ComboBox.Height / 2;
                    var fieldOptions = GetFieldOptions(m_selectedFieldInfo);
                    foreach (var fieldOption in fieldOptions)
                        orRow.ComboBox.Items.Add(fieldOption);
                    if (orRow.ComboBox.Items.Count > 0)
                        orRow.ComboBox.SelectedIndex = 0;
                    if (fieldIds != null)
                        orRow.ComboBox.SelectedItem = fieldIds[0].Name;
                    orRow.BorderPanel.Controls.Add(orRow.ComboBox);
                    break;
            }

            orRow.DeleteButton = new Button();
            orRow.DeleteButton.BackColor = deleteButton.BackColor;
            orRow.DeleteButton.Image = deleteButton.Image;
            orRow.DeleteButton.FlatStyle = deleteButton.FlatStyle;
            orRow.DeleteButton.FlatAppearance.BorderColor = deleteButton.FlatAppearance.BorderColor;
            orRow.DeleteButton.FlatAppearance.BorderSize = deleteButton.FlatAppearance.BorderSize;
            orRow.DeleteButton.Size = deleteButton.Size;
            // deleteButton lives inside borderPanel1, so borderPanel1.Left is added to convert its
            // position into the panel's coordinates before the row's left edge is subtracted.
            orRow.DeleteButton.Left = borderPanel1.Left + deleteButton.Left - orRow.BorderPanel.Left;
            orRow.DeleteButton.Top = rowHeight / 2 - orRow.DeleteButton.Height / 2;
            orRow.DeleteButton.Click += OrDeleteButton_Click;
            orRow.BorderPanel.Controls.Add(orRow.DeleteButton);

            // The control grows to end one pixel below the new row. With a row Bottom of 59,
            // Height becomes 60.
            Controls.Add(orRow.BorderPanel);
            Height = orRow.BorderPanel.Bottom + 1;
            m_orRowList.Add(orRow);
        }

        /// <summary>
        /// Finds the row that owns the clicked button by reference, deletes it, then realigns and
        /// refreshes the buttons.
        /// </summary>
        private void OrDeleteButton_Click(object sender, EventArgs e)
        {
            if (sender is not Button button)
                return;
            for (var i = 0; i < m_orRowList.Count; i++)
            {
                if (m_orRowList[i].DeleteButton != button)
                    continue;
                DeleteOrRow(i);
                AdjustButtons();
                UpdateControls();
                return;
            }
        }

        /// <summary>
        /// Removes one OR row and moves every later row up by the deleted row's height. The
        /// control's height is then reset to the new last row, or to the main row when none remain.
        /// An index out of range does nothing.
        /// </summary>
        private void DeleteOrRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= m_orRowList.Count)
                return;

            if (m_orRowList[rowIndex].BorderPanel != null)
                Controls.Remove(m_orRowList[rowIndex].BorderPanel);
            // adjust following row(s)
            var deletedRowHeight = m_orRowList[rowIndex].BorderPanel.Height;
            for (var i = rowIndex + 1; i < m_orRowList.Count; i++)
            {
                // adjust BorderPanel
                if (m_orRowList[i].BorderPanel != null)
                    m_orRowList[i].BorderPanel.Top -= deletedRowHeight;
            }

            m_orRowList.RemoveAt(rowIndex);
            // Once the list is empty, UpdateControls, called by the click handler, unlocks the
            // field and operator combos.
            if (m_orRowList.Count == 0)
                Height = borderPanel1.Bottom + 1;
            else
                Height = m_orRowList[m_orRowList.Count - 1].BorderPanel.Bottom + 1;
        }

        /// <summary>
        /// Skipped during LoadOperatorComboBox, which makes its own call once the list is filled.
        /// </summary>
        private void operatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading == false)
                AdjustControlsForSelectedOperator();
        }

        private QueryOperatorType GetOperatorType()
        {
            return QueryFieldUtils.OperatorTypeFromString((string)operatorComboBox.SelectedItem);
        }

        /// <summary>
        /// Returns null when no field is selected. Otherwise it gives the field, the parsed
        /// operator and the values in the order Init reads them back.
        /// </summary>
        public QueryCriteria GetCriteria()
        {
            var criteria = new QueryCriteria();
            if (m_selectedFieldInfo == null)
                return null;

            criteria.Field = m_selectedFieldInfo;
            criteria.Operator = GetOperatorType();
            
            criteria.Values = GetValues();
            return criteria;
        }

        public QueryFieldInfo GetFieldInfo()
        {
            return m_selectedFieldInfo;
        }

        /// <summary>
        /// Converts whole feet to millimetres, rounding to the nearest integer. For example, "10"
        /// gives 10 × 12 × 25.4 = 3048. Text that does not parse as an int, such as "1.5" or "", is
        /// returned unchanged.
        /// </summary>
        private static string FeetToMillimeters(string ftStr)
        {
            var mmStr = ftStr;
            if (!int.TryParse(ftStr, out int ft)) 
                return mmStr;

            mmStr = ((long)Math.Round(ft * 12 * 25.4)).ToString();
            return mmStr;
        }

        /// <summary>
        /// Converts whole metres to millimetres. For example, "5" gives "5000". Text that does not
        /// parse as an int is returned unchanged.
        /// </summary>
        private static string MetersToMillimeters(string metersStr)
        {
            var mmStr = metersStr;
            if (!int.TryParse(metersStr, out int meters))
                return mmStr;

            mmStr = (meters * 1000).ToString();
            return mmStr;
        }

        /// <summary>
        /// Matches the field's FieldName exactly and converts the two roll-distance fields to
        /// millimetres. Every other field's value passes through as typed.
        /// </summary>
        private static string AdjustValue(QueryFieldInfo fieldInfo, string value)
        {
            var returnValue = value;
            switch (fieldInfo.FieldName)
            {
                case "Roll Distance (ft)":
                    returnValue = FeetToMillimeters(value);
                    break;
                case "Roll Distance (m)":
                    returnValue = MetersToMillimeters(value);
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Collects the values of the main row and then each OR row, in display order. Between rows
        /// add their two ends one after another, so Init can read them back in pairs.
        /// </summary>
        private QueryFieldId[] GetValues()
        {
            List<QueryFieldId> retVal = new List<QueryFieldId>();
            var operatorType = QueryFieldUtils.OperatorTypeFromString((string)operatorComboBox.SelectedItem);
            var dataType = m_selectedFieldInfo.QueryDataType;

            // A date Between always adds two values. A numeric Between skips either box when it is
            // empty after trimming and converting.
            if (operatorType == QueryOperatorType.Between)
            {
                if (dataType == QueryFieldDataType.DateTimeString || dataType == QueryFieldDataType.DateTime)
                {
                    var dtp1 = dateTimePicker1.Value.StartOfDay();
                    var dtp2 = dateTimePicker2.Value.EndOfDay();
                    retVal.Add(new QueryFieldId { Name = GetSqlDateFormat(dtp1) });
                    retVal.Add(new QueryFieldId { Name = GetSqlDateFormat(dtp2) });
                }
                else
                {
                    // Numeric Between values go through AdjustValue, so a roll distance in feet or
                    // metres is stored in millimetres.
                    string val = textBox1.Text.Trim();
                    val = AdjustValue(m_selectedFieldInfo, val);
                    if (val.Length > 0)
                        retVal.Add(new QueryFieldId { Name = val });
                    string val2 = textBox2.Text.Trim();
                    val2 = AdjustValue(m_selectedFieldInfo, val2);
                    if (val2.Length > 0)
                        retVal.Add(new QueryFieldId { Name = val2 });
                }
            }
            else
            {
                // Int and Decimal have no case of their own here, so they reach the numeric
                // default branch, which applies AdjustValue.
                switch (dataType)
                {
                    case QueryFieldDataType.String:
                        if (m_selectedFieldInfo?.Options != null && m_selectedFieldInfo.Options.Count > 0)
                            retVal.Add(new QueryFieldId { Name = comboBox.Text });
                        else
                        {
                            string textVal = textBox1.Text.Trim();
                            if (textVal.Length > 0)
                                retVal.Add(new QueryFieldId { Name = textVal });
                        }
                        break;
                    case QueryFieldDataType.DateTimeString:
                    case QueryFieldDataType.DateTime:
                        var dtp = dateTimePicker1.Value.StartOfDay();
                        retVal.Add(new QueryFieldId { Name = GetSqlDateFormat(dtp) });
                        break;
                    case QueryFieldDataType.Enum:
                        // Gives a null Name when no item is selected.
                        retVal.Add(new QueryFieldId { Name = comboBox.SelectedItem as string });
                        break;
                    case QueryFieldDataType.Bool:
                        retVal.Add(new QueryFieldId { Name = comboBox.SelectedIndex == 0 ? "true" : "false" });
                        break;
                    default: // numeric
                        string val = textBox1.Text.Trim();
                        val = AdjustValue(m_selectedFieldInfo, val);
                        if (val.Length > 0)
                            retVal.Add(new QueryFieldId { Name = val });
                        break;
                }
            }

            // or
            foreach (var orRow in m_orRowList)
            {
                // Inputs are read in a fixed order for each row: combo, first box, second box,
                // first picker, second picker. Only non-null controls add values, so a Between row
                // adds its two ends in order. For one date Between OR row after the main row, the
                // result is [start1, end1, start2, end2].
                if (orRow.ComboBox != null)
                {
                    // A string row sends its text, which an editable list lets the user type. Other
                    // rows send a null Name when no list item is selected.
                    retVal.Add(new QueryFieldId { Name = dataType == QueryFieldDataType.Bool ? (orRow.ComboBox.SelectedIndex == 0 ? "true" : "false") : dataType == QueryFieldDataType.String ? orRow.ComboBox.Text : orRow.ComboBox.SelectedItem as string });
                }

                // Empty boxes add nothing, so an OR row left blank adds no value.
                if (orRow.TextBox1 != null)
                {
                    var val = orRow.TextBox1.Text.Trim();
                    val = AdjustValue(m_selectedFieldInfo, val);
                    if (val.Length > 0)
                        retVal.Add(new QueryFieldId { Name = val });
                }

                if (orRow.TextBox2 != null)
                {
                    var val = orRow.TextBox2.Text.Trim();
                    val = AdjustValue(m_selectedFieldInfo, val);
                    if (val.Length > 0)
                        retVal.Add(new QueryFieldId { Name = val });
                }

                // OR-row dates follow the main row: the first picker is taken through StartOfDay
                // and the second through EndOfDay.
                if (orRow.DateTimePicker1 != null)
                {
                    var dtp = orRow.DateTimePicker1.Value.StartOfDay();
                    retVal.Add(new QueryFieldId { Name = GetSqlDateFormat(dtp) });
                }

                if (orRow.DateTimePicker2 != null)
                {
                    var dtp = orRow.DateTimePicker2.Value.EndOfDay();
                    retVal.Add(new QueryFieldId { Name = GetSqlDateFormat(dtp) });
                }
            }

            return retVal.ToArray();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            DeleteClicked?.Invoke(this, EventArgs.Empty);
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes components only when it was created. In this class it stays null, so the base
        /// call disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the main row's controls and takes their sizes and positions from the resource
        /// file. Only the buttons and the operator combo get their handlers here. The three combos
        /// are owner-drawn drop-down lists, and the constructor attaches their draw handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(QueryScopePanel));
            orButton = new Button();
            andButton = new Button();
            borderPanel1 = new BorderPanel();
            fieldComboBox = new ComboBox();
            operatorComboBox = new ComboBox();
            titleLabel = new Label();
            deleteButton = new Button();
            dateTimePicker1 = new DateTimePicker();
            dateTimePicker2 = new DateTimePicker();
            comboBox = new ComboBox();
            textBox2 = new TextBox();
            textBox1 = new TextBox();
            borderPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // orButton
            // 
            orButton.BackColor = Color.White;
            orButton.Cursor = Cursors.Hand;
            orButton.FlatAppearance.BorderColor = Color.Silver;
            resources.ApplyResources(orButton, "orButton");
            orButton.ForeColor = Color.Black;
            orButton.Name = "orButton";
            orButton.UseVisualStyleBackColor = false;
            orButton.Click += orButton_Click;
            // 
            // andButton
            // 
            andButton.BackColor = Color.White;
            andButton.Cursor = Cursors.Hand;
            andButton.FlatAppearance.BorderColor = Color.Silver;
            resources.ApplyResources(andButton, "andButton");
            andButton.ForeColor = Color.Black;
            andButton.Name = "andButton";
            andButton.UseVisualStyleBackColor = false;
            andButton.Click += andButton_Click;
            // 
            // borderPanel1
            // 
            resources.ApplyResources(borderPanel1, "borderPanel1");
            borderPanel1.BackColor = Color.White;
            borderPanel1.BorderColor = Color.White;
            borderPanel1.Controls.Add(fieldComboBox);
            borderPanel1.Controls.Add(operatorComboBox);
            borderPanel1.Controls.Add(titleLabel);
            borderPanel1.Controls.Add(deleteButton);
            borderPanel1.Controls.Add(dateTimePicker1);
            borderPanel1.Controls.Add(dateTimePicker2);
            borderPanel1.Controls.Add(comboBox);
            borderPanel1.Controls.Add(textBox2);
            borderPanel1.Controls.Add(textBox1);
            borderPanel1.CornerRadius = 0;
            borderPanel1.FillColor = Color.Transparent;
            borderPanel1.Name = "borderPanel1";
            // 
            // fieldComboBox
            // 
            fieldComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            fieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(fieldComboBox, "fieldComboBox");
            fieldComboBox.ForeColor = Color.FromArgb(28, 28, 28);
            fieldComboBox.FormattingEnabled = true;
            fieldComboBox.Name = "fieldComboBox";
            // 
            // operatorComboBox
            // 
            operatorComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            operatorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            operatorComboBox.ForeColor = Color.FromArgb(28, 28, 28);
            operatorComboBox.FormattingEnabled = true;
            resources.ApplyResources(operatorComboBox, "operatorComboBox");
            operatorComboBox.Name = "operatorComboBox";
            operatorComboBox.SelectedIndexChanged += operatorComboBox_SelectedIndexChanged;
            // 
            // titleLabel
            // 
            titleLabel.BackColor = Color.White;
            resources.ApplyResources(titleLabel, "titleLabel");
            titleLabel.ForeColor = Color.Black;
            titleLabel.Name = "titleLabel";
            // 
            // deleteButton
            // 
            deleteButton.BackColor = Color.White;
            deleteButton.Cursor = Cursors.Hand;
            deleteButton.FlatAppearance.BorderColor = Color.Silver;
            deleteButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(deleteButton, "deleteButton");
            deleteButton.ForeColor = Color.White;
            deleteButton.Image = Resources.delete_icon_18x18;
            deleteButton.Name = "deleteButton";
            deleteButton.UseVisualStyleBackColor = false;
            deleteButton.Click += deleteButton_Click;
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.CalendarForeColor = Color.FromArgb(28, 28, 28);
            dateTimePicker1.Format = DateTimePickerFormat.Short;
            resources.ApplyResources(dateTimePicker1, "dateTimePicker1");
            dateTimePicker1.MinDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dateTimePicker1.Name = "dateTimePicker1";
            // 
            // dateTimePicker2
            // 
            dateTimePicker2.CalendarForeColor = Color.FromArgb(28, 28, 28);
            dateTimePicker2.Format = DateTimePickerFormat.Short;
            resources.ApplyResources(dateTimePicker2, "dateTimePicker2");
            dateTimePicker2.MinDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dateTimePicker2.Name = "dateTimePicker2";
            // 
            // comboBox
            // 
            comboBox.BackColor = Color.White;
            comboBox.DrawMode = DrawMode.OwnerDrawFixed;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.ForeColor = Color.FromArgb(28, 28, 28);
            comboBox.FormattingEnabled = true;
            resources.ApplyResources(comboBox, "comboBox");
            comboBox.Name = "comboBox";
            // 
            // textBox2
            // 
            resources.ApplyResources(textBox2, "textBox2");
            textBox2.Name = "textBox2";
            // 
            // textBox1
            // 
            resources.ApplyResources(textBox1, "textBox1");
            textBox1.Name = "textBox1";
            // 
            // QueryScopePanel
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(andButton);
            Controls.Add(orButton);
            Controls.Add(borderPanel1);
            resources.ApplyResources(this, "$this");
            Name = "QueryScopePanel";
            borderPanel1.ResumeLayout(false);
            borderPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
