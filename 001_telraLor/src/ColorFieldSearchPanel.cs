using Zalterix.CommonControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
	/// <summary>
	/// User control for a group of buttons that either add more search rows to the search panel, or delete search rows
	/// </summary>
	public partial class ColorFieldSearchPanel : UserControl
	{
		const int EXPAND_IMAGE = 0;
		const int COLLAPSE_IMAGE = 1;

		#region public members

		public event EventHandler SelectionChanged;
		public event EventHandler SelectionStarting;

		public FieldType[] Fields
		{
			get
			{
				return m_fields;
			}

			set
			{
				m_fields = value;
				// Setting the fields refreshes every existing row's name and value lists in place.
				updateSearchFieldsInComboBoxes(m_fields);
			}
		}

		public string[] FieldNames
		{
			get
			{
				List<string> fieldList = new List<string>();
				if (m_fields == null || m_fields.Length == 0)
				{
					return new string[0];
				}

				for (int i = 0; i < m_fields.Length; i++)
				{
					FieldType f = m_fields[i];
					fieldList.Add(f.Name);
				}
				string[] fields = fieldList.ToArray();
				// Reading this property also refreshes the cached m_fieldNames.
				m_fieldNames = fields;
				return fields;
			}
		}

		#endregion

		#region private members

		FieldType[] m_fields;

		bool m_isLoading = false;

		string[] m_fieldNames;

		#endregion

		#region Public Methods

		public ColorFieldSearchPanel()
		{
			InitializeComponent();

			 //always disable the mouse wheel for all combo box in this control
			fieldNamesComboBox1.MouseWheel += combobox_MouseWheel;
			fieldValuesComboBox1.MouseWheel += combobox_MouseWheel;

			fieldValuesComboBox1.DropDown += comboBox_DropDown;

			MouseClick += ColorFieldSearchPanel_MouseClick;

		 	//keep track of the panel index (zero-based) for the search fields
			fieldNamesComboBox1.Tag = "0";
			fieldValuesComboBox1.Tag = "0";
			deleteFieldButton1.Tag = "0";

			adjustAddButton();
			updateControls();
		}

		/// <summary>
		/// Hide all of the open suggestion lists when the focus is removed, but not transfered to another
		/// suggestion list, e.g. by a mouse-click anywhere on the color window.
		/// This will leave trailing child windows untouched on purpose
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ColorFieldSearchPanel_MouseClick(object sender, MouseEventArgs e)
		{
			int panelCount = countFieldPanels();
			// Hides the suggestion list of every visible row's value box.
			for (int i = 0; i < panelCount; i++)
			{
				AutoCompleteComboBox cbox = findFieldValueComboBoxByIndex(i);
				if (cbox != null)
					cbox.HideSuggestionList();
			}
		}

		/// <summary>
		/// Adjust the position of the add-another-field button (and resize the form),
		/// when the parent tab view of the search panel is itself resized. If this panel isn't
		/// resized, then the parent can't know when its search panel's add button position must be adjusted,
		/// because the parent doesn't have access to the position of the add button.
		/// </summary>
		 public void AdjustAdd()
		{
			adjustAddButton();
		}

		 #endregion

		#region private methods

		private string[] fieldValuesFromName(string fieldName)
		{
			for (int i = 0; i < m_fields.Length; i++)
			{
				// Names are compared after trimming here and in isFieldEditableByName.
				// findFieldByName compares them exactly.
				if (m_fields[i].Name.Trim() == fieldName.Trim())
				{
					return m_fields[i].Values;
				}
			}
			// An unknown name gives an empty array rather than null.
			return new string[0];
		}

		private bool isFieldEditableByName(string fieldName)
		{
			for (int i = 0; i < m_fields.Length; i++)
			{
				if (m_fields[i].Name.Trim() == fieldName.Trim())
				{
					return m_fields[i].Editable;
				}
			}
			return false;
		}

		/// <summary>
		/// Loads the first search row of the search panel with the first itemType of the search field names combo box
		/// </summary>
		private void loadRowOne(FieldType[] fields)
		{
            m_fields = fields;

			// An empty field list leaves row one untouched, though m_fields is still replaced.
			if (fields.Length < 1)
				return;

			ComboBox nameBox = findFieldNameComboBoxByIndex(0);
			if (nameBox == null)
				return;

			nameBox.Tag = "0";

			m_fieldNames = getFieldNamesFromFields(m_fields);

			nameBox.Items.Clear();
			foreach (string name in m_fieldNames)
			{
				nameBox.Items.Add(name);
			}

			nameBox.SelectedValueChanged += FieldNamesComboBox_SelectedValueChanged;

			ComboBox cbox = findFieldValueComboBoxByIndex(0);
			if (cbox == null)
				return;

			cbox.SelectedValueChanged += FieldValuesComboBox_SelectedValueChanged;
			cbox.TextChanged += FieldValuesComboBox_TextChanged;
			cbox.MouseDown += FieldValuesComboBox_MouseDown;

            // Setting the selection after the handlers are attached makes the value box load for
            // the default name.
            if (nameBox.Items.Count > 0)
			    nameBox.SelectedIndex = findDefaultFieldNameIndex();
		}

		/// <summary>
		/// update the search field drop downs with the new values passed in
		/// </summary>
		/// <param name="fields"></param>
		private void updateSearchFieldsInComboBoxes(FieldType[] fields)
		{
			//prevent the selected value from causing a loop on itself
			bool oldIsLoading = m_isLoading;
			m_isLoading = true;
			int panelCount = countFieldPanels();
			for (int i = 0; i < panelCount; i++)
			{
				ComboBox nameBox = findFieldNameComboBoxByIndex(i);
				if (nameBox != null)
				{
					foreach (FieldType f in fields)
					{
						// Names are only added, never removed, so a row keeps its selection even
						// if that field is gone from the new list.
						if (!nameBox.Items.Contains(f.Name))
							nameBox.Items.Add(f.Name);
					}

					ComboBox valueBox = findFieldValueComboBoxByIndex(i);
					if (valueBox != null)
					{
						//Save the current value, then remove the value from the value box, then reload the value box
						//with the current field values, then recall the old value and select it.
						string oldValue = null;
						// The old value is reselected only if the reloaded list still contains it.
						// Otherwise the value box is left with no selection.
						if (valueBox.SelectedItem is string)
							oldValue = valueBox.SelectedItem as string;
						loadFieldValueComboBoxFromNameComboBox(nameBox);
						if ((oldValue != null) && (valueBox.Items.Contains(oldValue)))
							valueBox.SelectedItem = oldValue;
					}
				}
			}
			m_isLoading = oldIsLoading;
		}

		/// <summary>
		/// Convert our list of fields into an array of field names and return it
		/// </summary>
		/// <param name="fields"></param>
		/// <returns></returns>
		private string[] getFieldNamesFromFields(FieldType[] fields)
		{
			List<string> fieldList = new List<string>();
			if (fields == null || fields.Length == 0)
			{
				return new string[0];
			}

			for (int i = 0; i < fields.Length; i++)
			{
				FieldType f = fields[i];
				fieldList.Add(f.Name);
			}
			string[] fieldNames = fieldList.ToArray();
			m_fieldNames = fieldNames;
			return fieldNames;
		}

		/// <summary>
		/// get all of the fields that the user has selected
		/// </summary>
		/// <returns>array of fields selected by user</returns>
		private FieldType[] selectedFields()
		{
			int i = 0, fieldCount = countFieldPanels();
			FieldType[] selection = new FieldType[fieldCount];
			for (i = 0; i < fieldCount; i++)
			{
				// Builds one entry per visible row, each with exactly one value. An unselected
				// name or value becomes an empty string, never null.
				FieldType field = new FieldType();
				field.Values = new string[1];

				ComboBox nameBox = findFieldNameComboBoxByIndex(i);
				ComboBox valueBox = findFieldValueComboBoxByIndex(i);

				//name
				if (nameBox != null && nameBox.SelectedItem != null)
				{
					field.Name = nameBox.SelectedItem.ToString();
				}
				else
				{
					field.Name = string.Empty; 
				}

				//values
				if (valueBox != null && valueBox.SelectedItem != null)
				{
					field.Values[0] = valueBox.SelectedItem.ToString();
				}
				else
				{
					field.Values[0] = string.Empty;
				}

				selection[i] = field;
			}
			return selection;
		}

		/// <summary>
		/// Remove the selected search field, and shift all of the search fields below the deleted panel up one spot
		/// </summary>
		private void deleteFieldButton_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			Button button = sender as Button; 
			int panelIndex;
			// If the Tag does not parse, panelIndex stays 0 and the first row is the one dropped.
			int.TryParse(button.Tag as string, out panelIndex);

			FieldType[] selection = selectedFields();
			// Each entry captures one visible row's chosen name and value before any combo box is
			// rewritten, so the rows can be rebuilt after the deletion.
			int selectionLength = selection.Length;

			// Rows are never removed from the middle. Each surviving selection is copied up one
			// slot and the last panel is removed, so panel names stay contiguous. Example: with
			// three rows, deleting index 1 writes rows 0 and 2 into slots 0 and 1, then removes
			// fieldPanel3.
			if (selectionLength > 1)
			{
				Panel lastPanel = findFieldPanelByName("fieldPanel" + selectionLength.ToString());
				if (lastPanel != null)
				{
					// Suppresses the SelectedValueChanged handlers while selections are
					// reassigned, so SelectionChanged is raised once at the end rather than once
					// per row.
					m_isLoading = true;
	
					//Save each of the selected fields, except for the one that was deleted
					int panelIdx = 0;
					for (int i = 0; i < selection.Length; i++)
					{
						if (i == panelIndex)
							continue;

						ComboBox fieldNameCB = findFieldNameComboBoxByIndex(panelIdx);
						if (fieldNameCB != null)
						{
							//Check whether the user-saved field name still exists
							if (fieldNameCB.Items.Contains(selection[i].Name))
							{
								fieldNameCB.SelectedItem = selection[i].Name;
								loadFieldValueComboBoxFromNameComboBox(fieldNameCB);
							}
							else
							{
								fieldNameCB.SelectedIndex = -1;
								fieldNameCB.Text = string.Empty;
							}

							ComboBox fieldValueCB = findFieldValueComboBoxByIndex(panelIdx);
							if (fieldValueCB != null)
							{
								if (fieldValueCB.Items.Contains(selection[i].Values[0]))
								{
									fieldValueCB.SelectedItem = selection[i].Values[0];
								}
								else
								{
									fieldValueCB.SelectedIndex = -1;
									fieldValueCB.Text = string.Empty;
								}
							}
						}
						panelIdx++;
					}

					AutoCompleteComboBox lastField = findFieldValueComboBoxByIndex(selectionLength - 1);
					if (lastField != null)
						lastField.RemoveFromTopLevelWindow();
					this.Controls.Remove(lastPanel);
					m_isLoading = false;
				}
			}
			else
			{
				//only one stock search panel so don't delete it
				m_isLoading = true;
				fieldNamesComboBox1.SelectedIndex = -1;
				fieldValuesComboBox1.SelectedIndex = -1;
				fieldValuesComboBox1.RemoveFromTopLevelWindow();
				m_isLoading = false;
				fieldPanel1.Hide();
			}

			adjustAddButton();
			updateControls();

			this.Cursor = Cursors.Default;

			SelectionChanged?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Add a new field panel by cloning the default stock field panel, and give it a unique name
		/// </summary>
		private void addFieldButton_Click(object sender, EventArgs e)
		{
			if (!fieldPanel1.Visible) // if the stock field has never been shown, then just show it
			{
				fieldPanel1.Show();
				loadRowOne(m_fields);
				fieldValuesComboBox1.AddToTopLevelWindow();
				adjustAddButton();
				updateControls();
			}
			else
			{
				//get the last index number
				int newFieldIndex = 1;
				foreach (Control control in Controls)
				{
					if (control is Panel)
					{
						Panel panel = control as Panel;
						if (panel.Name.Contains("fieldPanel"))
						{
							newFieldIndex++;
						}
					}
				}

				Panel lastPanel = findFieldPanelByName("fieldPanel" + (newFieldIndex - 1).ToString());
				//clone the default stock search panel
				Panel newPanel = new Panel();
				newPanel.AutoSize = fieldPanel1.AutoSize;
				newPanel.Name = "fieldPanel" + newFieldIndex.ToString();
				newPanel.Left = fieldPanel1.Left;
				newPanel.Size = fieldPanel1.Size;
				newPanel.Tag = (newFieldIndex - 1).ToString();
				newPanel.Top = lastPanel.Bottom;
				newPanel.Anchor = fieldPanel1.Anchor;

				ComboBox newFieldNameCombo = new ComboBox();
				newFieldNameCombo.DropDownStyle = fieldNamesComboBox1.DropDownStyle;
				newFieldNameCombo.Left = fieldNamesComboBox1.Left;
				newFieldNameCombo.Top = fieldNamesComboBox1.Top;
				newFieldNameCombo.Width = fieldNamesComboBox1.Width;
				newFieldNameCombo.Name = "fieldNamesComboBox" + newFieldIndex.ToString();
				newFieldNameCombo.Tag = (newFieldIndex - 1).ToString();

				m_fieldNames = getFieldNamesFromFields(m_fields);

				newFieldNameCombo.Items.Clear();
				foreach (string name in m_fieldNames)
				{
					newFieldNameCombo.Items.Add(name);
				}
				newFieldNameCombo.SelectedValueChanged += FieldNamesComboBox_SelectedValueChanged;
				newFieldNameCombo.MouseWheel += combobox_MouseWheel;

				newFieldNameCombo.Anchor = fieldNamesComboBox1.Anchor;

				newPanel.Controls.Add(newFieldNameCombo);

				Label newEqualsLabel = new Label();
				newEqualsLabel.Left = equalsLabel1.Left;
				newEqualsLabel.Top = newFieldNameCombo.Top;
				newEqualsLabel.Size = equalsLabel1.Size;
				newEqualsLabel.Text = equalsLabel1.Text;
				newEqualsLabel.Font = equalsLabel1.Font;
				newEqualsLabel.Name = "equalsLabel" + newFieldIndex.ToString();

				newEqualsLabel.Anchor = equalsLabel1.Anchor;

				newPanel.Controls.Add(newEqualsLabel);

				AutoCompleteComboBox newFieldValue = new AutoCompleteComboBox();
				newFieldValue.DropDownStyle = fieldValuesComboBox1.DropDownStyle;
				newFieldValue.Left = fieldValuesComboBox1.Left;
				newFieldValue.Top = newFieldNameCombo.Top;
				newFieldValue.Size = fieldValuesComboBox1.Size;
				newFieldValue.Name = "fieldValuesComboBox" + newFieldIndex.ToString();
				newFieldValue.SelectedValueChanged += FieldValuesComboBox_SelectedValueChanged;
				newFieldValue.TextChanged += FieldValuesComboBox_TextChanged;
				newFieldValue.MouseWheel += combobox_MouseWheel;
				newFieldValue.DropDown += comboBox_DropDown;
				newFieldValue.Tag = (newFieldIndex - 1).ToString();
				newFieldValue.Anchor = fieldValuesComboBox1.Anchor;

				newPanel.Controls.Add(newFieldValue);

				Button newDeleteFieldButton = new Button();
				newDeleteFieldButton.Cursor = deleteFieldButton1.Cursor;
				newDeleteFieldButton.FlatStyle = deleteFieldButton1.FlatStyle;
				newDeleteFieldButton.FlatAppearance.BorderSize = deleteFieldButton1.FlatAppearance.BorderSize;
				newDeleteFieldButton.ForeColor = deleteFieldButton1.ForeColor;
				newDeleteFieldButton.BackColor = deleteFieldButton1.BackColor;
				newDeleteFieldButton.UseVisualStyleBackColor = deleteFieldButton1.UseVisualStyleBackColor;
				newDeleteFieldButton.Left = deleteFieldButton1.Left;
				newDeleteFieldButton.Image = deleteFieldButton1.Image;
				newDeleteFieldButton.Top = newFieldNameCombo.Top;
				newDeleteFieldButton.Size = deleteFieldButton1.Size;
				newDeleteFieldButton.Name = "deleteFieldButton" + newFieldIndex.ToString();
				newDeleteFieldButton.Click += deleteFieldButton_Click;
				newDeleteFieldButton.Tag = (newFieldIndex - 1).ToString();

				newDeleteFieldButton.Anchor = deleteFieldButton1.Anchor;

				newPanel.Controls.Add(newDeleteFieldButton);

				//add new panel to list of controls
				Controls.Add(newPanel);

				newFieldValue.AddToTopLevelWindow();
				adjustAddButton();
				updateControls();
				ScrollControlIntoView(addFieldButton);

                // This must come after Controls.Add. The name-changed handler finds the value box
                // by searching Controls, and the new row is only found there once added.
                if (newFieldNameCombo.Items.Count > 0)
				    newFieldNameCombo.SelectedIndex = findDefaultFieldNameIndex();
			}
		}

		/// <summary>
		/// Find the first ComboBox item index for a field name that is not already selected
		/// </summary>
		/// <returns></returns>
		private int findDefaultFieldNameIndex()
		{
			if (m_fieldNames.Length == 0)
				return -1;

			// Indexes from every row are compared against positions in m_fieldNames, which assumes
			// all name boxes list the names in that same order. Example: names A, B, C with rows
			// on 0 and 2 give 1.
			List<int> selectedIndexes = selectedFieldNameIndexes();
			for (int i = 0; i < m_fieldNames.Length; i++)
			{
				if (!selectedIndexes.Contains(i))
				{
					return i;
				}
			}
			// When every name is already used, the first name is reused. An empty name list gives
			// -1, meaning no selection.
			return 0;
		}

		/// <summary>
		/// enumerate the indexes (into the field names combo box[0] ) of the currently selected field names
		/// </summary>
		/// <returns></returns>
		private List<int> selectedFieldNameIndexes()
		{
			List<int> indexes = new List<int>();
			int panelCount = countFieldPanels();
			for (int i = 0; i < panelCount; i++)
			{
				ComboBox nameBox = findFieldNameComboBoxByIndex(i);
				if (nameBox != null && nameBox.SelectedIndex >= 0)
					indexes.Add(nameBox.SelectedIndex);
			}
			return indexes;
		}

		/// <summary>
		/// when using a combo box of type list CLing it won't close by pressing escape.
		/// The only state in which escape closes the combo box and not more by itself is when handling the PreviewKeydown event.
		/// Since I didn't find a way to intercept the event when the normal event would kick in, I am unsubscribing whenever the
		/// event arrives and re-subscribing the keypress listener whenever the box is dropped down.
		/// For this to work I need to make sure, the keystroke event always happens AFTER the preview event. So I hope, that will
		/// also hold in all other cases...
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">contains key value and modifier</param>
		private void comboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			ComboBox box = (ComboBox)sender;
			// This handler is removed on the first key press and added again on each DropDown, so
			// it only ever handles the first key while the list is open.
			box.PreviewKeyDown -= comboBox_PreviewKeyDown;
			if (box.DroppedDown) box.Focus();//close box and unhighlight, but do not call the keydown (i.e. selection changed) EVENT
		}

		/// <summary>
		/// subscribe to the preview keydown event whenever the list is dropped down
		/// for comobox type list
		/// </summary>
		private void comboBox_DropDown(object sender, EventArgs e)
		{
			ComboBox box = (ComboBox)sender;
			box.PreviewKeyDown += comboBox_PreviewKeyDown;
		}

		/// <summary>
		/// Search over all of the visible search panels and lowest positions
		/// and then adjust the add-another-field button accordingly
		/// </summary>
		private void adjustAddButton()
		{
			int lowest = 0;
			foreach (Control control in Controls)
			{
				if ((control is Panel) && control.Visible)
				{
					// Only visible panels count, so a hidden stock row does not push the add
					// button down. Example: a lowest bottom of 60 and a top margin of 3 put the
					// button at 63.
					lowest = Math.Max(lowest, control.Bottom);
				}
			}
			addFieldButton.Top = lowest + addFieldButton.Margin.Top;
		}

		/// <summary>
		/// update whether the add field button can be pressed (if a field or value 
		/// hasn't been selected, then you can't add a row...) 
		/// </summary>
		private void updateControls()
		{
			addFieldButton.Enabled = true;

			// Only the last visible row is checked. Add stays disabled until that row has both a
			// name and a value. With no visible rows it stays enabled.
			int index = countFieldPanels() - 1;
			if (index >= 0)
			{
				ComboBox fieldNamesCombo = findFieldNameComboBoxByIndex(index);
				ComboBox fieldValuesCombo = findFieldValueComboBoxByIndex(index);
				if (fieldNamesCombo != null && fieldValuesCombo != null)
				{
					if (fieldNamesCombo.SelectedIndex == -1 || fieldValuesCombo.SelectedIndex == -1)
					{
						addFieldButton.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Count the visible Panel controls, and return the result. The controls are actually the search field panels visible
		/// </summary>
		/// <returns></returns>
		private int countFieldPanels()
		{
			int count = 0;
			foreach (Control control in Controls)
			{
				if (control is Panel && control.Visible)
					count++;
			}
			return count;
		}

		/// <summary>
		/// Fires whenever the text value of any of the combo boxes is changed.
		/// </summary>
		private void FieldValuesComboBox_TextChanged(object sender, EventArgs e)
		{
			ComboBox valueBox = sender as ComboBox;
			int index = 0;
			// A Tag that does not parse falls back to row 0.
			int.TryParse(valueBox.Tag.ToString(), out index);

			ComboBox nameComboBox = findFieldNameComboBoxByIndex(index);
			if (nameComboBox != null)
			{
				if (nameComboBox.SelectedItem != null)
				{
					string fieldName = nameComboBox.SelectedItem.ToString();
					FieldType field = findFieldByName(fieldName);
					ComboBox valuesComboBox = findFieldValueComboBoxByIndex(index);

					if (valuesComboBox != null)
					{
						if (valuesComboBox.SelectedIndex == -1 || valuesComboBox.SelectedItem == null)
						{
							foreach (string item in valuesComboBox.Items)
							{
								//The first found text equal to valuesCombo.Text is a match, and should be selected.
								//This is an approximation for the desired behavior that only exact matches are selected.
								if (item == valuesComboBox.Text)
								{
									m_isLoading = true;
									valuesComboBox.SelectedItem = item;
									m_isLoading = false;
								}
							}
						}
					}
				}
			}

			// Unlike the SelectedValueChanged handler, this raises SelectionChanged on every text
			// change, even while m_isLoading is set.
			updateControls();

			//Signal the event listeners that the text value has changed
			SelectionChanged?.Invoke(this, new EventArgs());
		}

		private void FieldValuesComboBox_MouseDown(object sender, MouseEventArgs e)
		{
			// Passes the combo box as sender, not this panel.
			SelectionStarting?.Invoke(sender, e);
		}

		/// <summary>
		/// Fires whenever the selected list value of any of the values combo boxes is changed
		/// </summary>
		private void FieldValuesComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			//if we are loading all of the panels or calculating things with combo boxes... don't poke the server... bad
			if (m_isLoading)
				return;

			updateControls();

			SelectionChanged?.Invoke(this, new EventArgs());
		}

		private void FieldNamesComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			//if we are loading all of the panels or calculating things with combo boxes... don't poke the server... bad
			if (m_isLoading)
				return;

			ComboBox s = sender as ComboBox;
			loadFieldValueComboBoxFromNameComboBox(s);
			updateControls();
		}

		/// <summary>
		/// Populate the FieldValue combo box with all values for a specified Field Name, 
		/// and select the first value by default
		/// </summary>
		/// <param name="combo"></param>
		private void loadFieldValueComboBoxFromNameComboBox(ComboBox nameComboBox)
		{
			int index; 
			//check to see whether valid parameters were passed
			int.TryParse(nameComboBox.Tag as string, out index);
			ComboBox valuesComboBox = findFieldValueComboBoxByIndex(index);

			valuesComboBox.SelectedIndex = -1;

			if (valuesComboBox == null)
				return;

			clearItemsAndAutoCompleteSource(valuesComboBox);

			if (nameComboBox.SelectedIndex == -1)
				return;

			FieldType selectedField = findFieldByName(nameComboBox.SelectedItem.ToString());
			if (selectedField == null)
				return;

			loadFieldValueComboBox(selectedField, valuesComboBox);
		}

		/// <summary>
		/// Add all of the values in the specified field to the specified combo box. Then select the first
		/// item in the box "X" and do *not* show the drop-down (if the user simply wants to start typing)
		/// </summary>
		/// <param name="selectedField"></param>
		/// <param name="cBox"></param>
		private void loadFieldValueComboBox(FieldType selectedField, ComboBox cBox)
		{
			//sanity check bad params
			if (cBox == null)
				return;

			//Add the items to the box and to the AutoCompleteList
			foreach (string item in selectedField.Values)
			{
				// Null or empty values are skipped so they never show up as blank rows. The cast
				// below requires cBox to be an AutoCompleteComboBox.
				if (!String.IsNullOrEmpty(item))
				{
					cBox.Items.Add(item);
				}
			}
			((AutoCompleteComboBox)cBox).DropDownWidth = ((AutoCompleteComboBox)cBox).CalcSuggestedDropDownWidth();
		}

		/// <summary>
		/// Empty the items and auto complete source for the specified combo box
		/// </summary>
		/// <param name="cBox"></param>
		private void clearItemsAndAutoCompleteSource(ComboBox cBox)
		{
			//sanity check passed params
			if (cBox == null)
				return;

			if (cBox.Items != null)
				cBox.Items.Clear();
			// The text is cleared as well, because clearing Items leaves any typed text in place.
			cBox.Text = string.Empty;
		}

		/// <summary>
		/// find a field by it's name
		/// </summary>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		private FieldType findFieldByName(string fieldName)
		{
			foreach (FieldType field in m_fields)
			{
				if (field.Name == fieldName)
					return field;
			}
			return null;
		}

		/// <summary>
		/// get a field values combo box by its index from the FieldPanel1
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private AutoCompleteComboBox findFieldValueComboBoxByIndex(int index)
		{
			foreach (Control control in Controls)
			{
				if (control is Panel)
				{
					Panel panel = control as Panel;
					// Row i, counted from zero, lives in panel fieldPanel{i+1}, and its combo
					// boxes carry the same number. Both lookups depend on that naming.
					if (panel.Name == "fieldPanel" + (index + 1).ToString())
					{
						for (int i = 0; i < panel.Controls.Count; i++)
						{
							Control subControl = panel.Controls[i];
							if (subControl is AutoCompleteComboBox)
							{
								AutoCompleteComboBox fieldCombo = subControl as AutoCompleteComboBox;
								if (fieldCombo.Name == "fieldValuesComboBox" + (index + 1).ToString())
								{
									return fieldCombo;
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// get a field index combo box by its index from the FieldPanel1
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private ComboBox findFieldNameComboBoxByIndex(int index)
		{
			foreach (Control control in Controls)
			{
				if (control is Panel)
				{
					Panel panel = control as Panel;
					if (panel.Name == "fieldPanel" + (index + 1).ToString())
					{
						for (int i = 0; i < panel.Controls.Count; i++)
						{
							Control subControl = panel.Controls[i];
							if (subControl is ComboBox)
							{
								ComboBox fieldCombo = subControl as ComboBox;
								if (fieldCombo.Name == "fieldNamesComboBox" + (index + 1).ToString())
								{
									return fieldCombo;
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// find the field panel by name
		/// </summary>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		private Panel findFieldPanelByName(string fieldName)
		{
			foreach (Control control in Controls)
			{
				if (control is Panel)
				{
					Panel panel = control as Panel;
					if (panel.Name == fieldName)
					{
						return panel;
					}
				}
			}
			return null;
		}

		private void combobox_MouseWheel(object sender, MouseEventArgs e)
		{
			//do not allow the programmer (me) to shoot himself in the foot...always
			((HandledMouseEventArgs)e).Handled = true;
		}
		#endregion
	}
}
