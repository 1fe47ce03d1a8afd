/*
 * Shows one row per custom color field, made of a name label, an AutoCompleteComboBox and a book
 * icon, and builds and reads a ColorFieldSet from the chosen values. LoadFromAdmin must run first:
 * it rebuilds the rows from the database, reusing the designer's first row and cloning it for each
 * further field. LoadFields then marks book values and applies a set's values. Rows are tied
 * together only by names ending in index+1 (infoLabelN, comboBoxN, iconN), and per-combo state
 * lives in a ComboBoxTag in Tag. m_isLoading mutes change events while code sets selections, and
 * Fields and FieldSet read the result back.
 */
using Zalterix.CommonControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
	public partial class ColorFieldsSetPanel : UserControl
	{
		/// <summary>
		/// Index into imageList1, whose key 0 is the book image and key 1 the empty image.
		/// </summary>
		private const int BOOK_ICON = 0;
		private const int EMPTY_ICON = 1;

		/// <summary>
		/// While true, FieldComboBox_SelectedIndexChanged returns at once; each loader saves the
		/// old value and restores it, so nested loaders don't clear it early.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Field types in row order; entry i belongs to the controls whose names end in i+1.
		/// </summary>
		private List<FieldType> m_fieldTypeList;
		/// <summary>
		/// Book entries by field name; a selection equal to an entry's first value counts as a book
		/// value and shows the book icon.
		/// </summary>
		private List<ColorField> m_bookFieldList;
		/// <summary>
		/// Set assigned by LoadFields; OnFieldValueChanged stamps its modification data.
		/// </summary>
		private ColorFieldSet m_colorFieldSet;

		/// <summary>
		/// Builds a new set from the stored one with ColorFields replaced by Fields, so blank
		/// selections and selections equal to the book value are left out.
		/// </summary>
		public ColorFieldSet FieldSet
		{
			get
			{
				return new ColorFieldSet( m_colorFieldSet )
				{
					 ColorFields = this.Fields
				};
			}
		}

		/// <summary>
		/// Raised only for user changes that pass the guards in FieldComboBox_SelectedIndexChanged;
		/// the constructor subscribes OnFieldValueChanged to it.
		/// </summary>
		public event EventHandler FieldValueChanged;

		/// <param name="bookFieldSet">This determine whether the field is a book field.</param>
		/// <param name="colorFieldSet">The selections in combobox will be this color field set.</param>
		/// <param name="setEmptyFields">Set empty button's empty fields.
		/// <para>These fields won't be considered as book field.</para></param>
		public void LoadFields( ColorFieldSet bookFieldSet, ColorFieldSet colorFieldSet, List<ColorField> setEmptyFields = null )
		{
			// A null set is replaced by a new one stamped with the creation time and user, but the
			// two calls below still get the original argument, which may be null.
			m_colorFieldSet = colorFieldSet ?? new ColorFieldSet()
			{
				CreatedAt = DateTime.UtcNow,
				CreatedBy = ChromaDatabase.GlobalChromaDatabase.User.Name,
			};
			// Book values go first so each tag holds BookValue before setColorFields uses it as
			// the row's default.
			applyBookFields( bookFieldSet, colorFieldSet );
			setColorFields( colorFieldSet, setEmptyFields );
		}

		/// <summary>
		/// Works in three passes: reset every row to its book value or the empty item, apply the
		/// set's values by field name, then fill set-empty values only into rows still showing an
		/// empty selection.
		/// </summary>
		private void setColorFields( ColorFieldSet colorFieldSet, List<ColorField> setEmptyFields = null )
		{
			ClearHighlight();

			bool isLoading = m_isLoading;
			m_isLoading = true;

			for( int i = 0 ; i < m_fieldTypeList.Count ; i++ )
			{
				ComboBox comboBox = findFieldComboBox( i );
				if( comboBox != null )
				{
					if( comboBox.SelectedIndex == -1 && !comboBox.Items.Contains( string.Empty ) )
						comboBox.Items.Insert( 0, string.Empty ); // This is for the placeholder text.

					ComboBoxTag tag = comboBox.Tag == null ? new ComboBoxTag() : (ComboBoxTag)comboBox.Tag;
					// With no book value the row shows the empty item; a book value missing from
					// Items leaves the selection as it is.
					if( string.IsNullOrEmpty( tag.BookValue ) )
						comboBox.SelectedItem = string.Empty;
					else if( comboBox.Items.Contains( tag.BookValue ) )
						comboBox.SelectedItem = tag.BookValue;
					// Records the loaded index; the change handler compares against it to tell
					// user changes from the loaded state.
					tag.SelectedIndex = comboBox.SelectedIndex;
					comboBox.Tag = tag;
				}
			}

			if( colorFieldSet?.ColorFields != null )
			{
				for( int i = 0 ; i < colorFieldSet.ColorFields.Length ; i++ )
				{
					AutoCompleteComboBox comboBox = findFieldComboBox( colorFieldSet.ColorFields[i].Name );
					if( comboBox != null )
					{
						// Adds a value that is not among the items so that selecting it can
						// succeed.
						if( colorFieldSet.ColorFields[i].Values[0] != null && !comboBox.Items.Contains( colorFieldSet.ColorFields[i].Values[0] ) )
							comboBox.Items.Add( colorFieldSet.ColorFields[i].Values[0] );
						comboBox.SelectedItem = colorFieldSet.ColorFields[i].Values[0];
						ComboBoxTag tag = comboBox.Tag == null ? new ComboBoxTag() : (ComboBoxTag)comboBox.Tag;
						tag.SelectedIndex = comboBox.SelectedIndex;
						comboBox.Tag = tag;
						refreshBookIcon( comboBox );
					}
				}
			}

			if( setEmptyFields != null )
			{
				for( int i = 0 ; i < setEmptyFields.Count ; i++ )
				{
					AutoCompleteComboBox comboBox = findFieldComboBox( setEmptyFields[i].Name );
					if( comboBox != null )
					{
						if( !comboBox.Items.Contains( setEmptyFields[i].Values[0] ) )
							comboBox.Items.Add( setEmptyFields[i].Values[0] );
						// Only rows whose selection is still empty take the set-empty value, so
						// values from the set win.
						if( string.IsNullOrEmpty( comboBox.SelectedItem.ToString() ) )
							comboBox.SelectedItem = setEmptyFields[i].Values[0];
						ComboBoxTag tag = comboBox.Tag == null ? new ComboBoxTag() : (ComboBoxTag)comboBox.Tag;
						tag.SelectedIndex = comboBox.SelectedIndex;
						comboBox.Tag = tag;
						refreshBookIcon( comboBox );
					}
				}
			}

			m_isLoading = isLoading;
		}

		/// <summary>
		/// Clears old book tags and icons, then for each row with a book entry removes the empty
		/// item unless the book value is itself empty. When the color set has no value for that
		/// field, it selects the book value and stores it in the tag. Rows without a book entry get
		/// the empty item at the top. For example, a book entry for "Ink" with value "A" and no
		/// "Ink" in the set gives a combo showing "A" with tag.BookValue "A".
		/// </summary>
		private void applyBookFields( ColorFieldSet bookFieldSet, ColorFieldSet colorFieldSet )
		{
			clearBookValueTags();
			if( bookFieldSet?.ColorFields == null )
			{
				// With no book set the list empties, so no value counts as a book value.
				m_bookFieldList.Clear();
				return;
			}
			bool isLoading = m_isLoading;
			m_isLoading = true;
			m_bookFieldList = bookFieldSet.ColorFields.ToList();
			var colorFields = ( colorFieldSet == null ? new List<ColorField>() : colorFieldSet.ColorFields.ToList() );
			for( int i = 0 ; i < m_fieldTypeList.Count ; i++ )
			{
				AutoCompleteComboBox comboBox = findFieldComboBox( i );
				int bookId = m_bookFieldList.FindIndex( f => f.Name == m_fieldTypeList[i].Name );
				int cfId = colorFields.FindIndex( f => f.Name == m_fieldTypeList[i].Name );
				if( bookId != -1 )
				{
					if( comboBox.Items.Contains( string.Empty ) && m_bookFieldList[bookId].Values[0] != string.Empty )
						comboBox.Items.Remove( string.Empty );
					if( cfId == -1 )
					{
						string bookValue = m_bookFieldList[bookId].Values[0];
						if( !comboBox.Items.Contains( bookValue ) )
							comboBox.Items.Add( bookValue );
						comboBox.SelectedItem = bookValue;
						ComboBoxTag tag = comboBox.Tag == null ? new ComboBoxTag() : (ComboBoxTag)comboBox.Tag;
						tag.BookValue = bookValue;
						tag.SelectedIndex = comboBox.SelectedIndex;
						comboBox.Tag = tag;
					}
				}
				else
				{
					if( !comboBox.Items.Contains( string.Empty ) )
						comboBox.Items.Insert( 0, string.Empty );
				}
				// Sizes the drop-down to the items now present, then Select(0, 0) puts the caret
				// at the start with no text selected.
				comboBox.DropDownWidth = comboBox.CalcSuggestedDropDownWidth();
				comboBox.Select( 0, 0 );
				comboBox.Refresh();
				refreshBookIcon( comboBox );
			}
			m_isLoading = isLoading;
		}

		/// <summary>
		/// Resets BookValue on existing tags and hides every book icon, so book state from an
		/// earlier load doesn't carry over.
		/// </summary>
		private void clearBookValueTags()
		{
			for( int i = 0 ; i < m_fieldTypeList.Count ; i++ )
			{
				var comboBox = findFieldComboBox( i );
				if( comboBox != null )
				{
					if( comboBox.Tag != null && comboBox.Tag is ComboBoxTag )
					{
						var tag = comboBox.Tag as ComboBoxTag;
						tag.BookValue = string.Empty;
						comboBox.Tag = tag;
					}
				}
				var bookIcon = findBookIcon( i );
				if( bookIcon != null )
					bookIcon.Hide();
			}

		}
		
		/// <summary>
		/// One ColorField per row in row order, including rows whose selection is blank.
		/// </summary>
		public ColorField[] AllFields => m_fieldTypeList.Select( ( FieldType field, int index ) =>
		{
			var cf = new ColorField();
			cf.Name = field.Name;
			cf.Values = new[] { findFieldComboBox( index ).Selection };
			return cf;
		} ).ToArray();

		//Only return fields which have values
		public ColorField[] Fields => m_fieldTypeList.Select( ( field, index ) => new { field, comboBox = findFieldComboBox(index) })
																								 .Where( item => !string.IsNullOrWhiteSpace( item.comboBox.Selection ) && !( item.comboBox.Tag is ComboBoxTag tag && tag.BookValue != string.Empty && tag.BookValue == item.comboBox.Selection ) )
																								 .Select( item =>
																								 {
																									 // Reached only for rows with a non-blank selection
																									 // that differs from the book value: with book value
																									 // "A", selection "A" is skipped and selection "B" is
																									 // kept.
																									 ColorField cf = new ColorField();
																									 cf.Name = item.field.Name;
																									 cf.Values = new[] { item.comboBox.Selection };
																									 return cf;
																								 }).ToArray();

		/// <summary>
		/// Every Label child is reset, which includes the book icons as well as the field name
		/// labels.
		/// </summary>
		public void ClearHighlight()
		{
			foreach( Label l in this.Controls.OfType<Label>() )
			{
				l.BackColor = Color.Transparent;
				l.BorderStyle = BorderStyle.None;
			}
		}

		/// <summary>
		/// Indices are zero-based row numbers, mapped to the labels named infoLabel(index+1).
		/// </summary>
		public void HighlightEntries( params int[] indices )
		{
			foreach( Label l in indices.Select( ( int index ) => findFieldLabel( index ) ) )
			{
				l.BackColor = Color.GreenYellow;
				l.BorderStyle = BorderStyle.FixedSingle;
			}
		}

		/// <summary>
		/// True only when every row's selection is blank or whitespace; unlike Fields, a book value
		/// counts as not empty here.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				for( int i = 0 ; i < m_fieldTypeList.Count ; i++ )
				{
					AutoCompleteComboBox comboBox = findFieldComboBox( i );
					if( comboBox != null )
					{
						if( !string.IsNullOrWhiteSpace( comboBox.Selection ) )
							return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Full item list for each combo, keyed by its window handle: the empty item first, then
		/// the field's non-empty values. addField fills it and GotFocus reloads the items from it.
		/// </summary>
		private Dictionary<IntPtr, object[]> ComboBoxRowData { get; } = new Dictionary<IntPtr, object[]>();

		/// <summary>
		/// The designer row is the template for later rows: it stays hidden until addField shows it
		/// for the first field. Its 28-pixel label height sets the row pitch of 36 used by
		/// addFieldControls.
		/// </summary>
		public ColorFieldsSetPanel()
		{
			InitializeComponent();
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			m_fieldTypeList = new List<FieldType>();
			m_bookFieldList = new List<ColorField>();

			infoLabel1.Hide();
			infoLabel1.MouseClick += new MouseEventHandler( infoLabel_MouseClick );
			infoLabel1.AutoSize = false;
			infoLabel1.Size = new Size( 426, 28 );
			infoLabel1.TextAlign = ContentAlignment.MiddleLeft;
			infoLabel1.Location = new Point( 0, 4 );
			infoLabel1.Padding = new Padding( 7, 0, 0, 0 );

			comboBox1.Hide();
			comboBox1.DrawItem += new DrawItemEventHandler( comboBox_DrawItem );
			comboBox1.SelectedIndexChanged += FieldComboBox_SelectedIndexChanged;
			comboBox1.GotFocus += FieldComboBox_GotFocus;
			comboBox1.LostFocus += FieldComboBox_LostFocus;
			comboBox1.MouseWheel += FieldComboBox_MouseWheel;

			// The panel listens to its own event so every reported change also stamps the
			// modification time and user.
			FieldValueChanged += OnFieldValueChanged;
		}

		private void OnFieldValueChanged( object sender, EventArgs e )
		{
			m_colorFieldSet.LastModifiedAt = DateTime.UtcNow;
			m_colorFieldSet.LastModifiedBy = ChromaDatabase.GlobalChromaDatabase.User.Name;
		}

		/// <summary>
		/// Clicks on a field label are handled like clicks on the panel.
		/// </summary>
		private void infoLabel_MouseClick( object sender, MouseEventArgs e )
		{
			OnMouseClick( e );
		}

		/// <summary>
		/// Clicking the panel closes any open AutoCompleteComboBox drop-downs in the top-level
		/// window.
		/// </summary>
		protected override void OnMouseClick( MouseEventArgs e )
		{
			base.OnMouseClick( e );
			if( this.TopLevelControl != null )
				AutoCompleteComboBox.HideDropDowns( this.TopLevelControl );
		}

		/// <summary>
		/// Stores the current selection as EditText so LostFocus can tell whether it changed. A
		/// combo holding two items or fewer, such as just the empty item and a book value, has its
		/// items refilled from ComboBoxRowData.
		/// </summary>
		private void FieldComboBox_GotFocus( object sender, EventArgs e )
		{
			AutoCompleteComboBox acb = sender as AutoCompleteComboBox;
			ComboBoxTag tag = acb.Tag == null ? new ComboBoxTag() : (ComboBoxTag)acb.Tag;
			tag.EditText = acb.Selection;
			acb.Tag = tag;

			if( !( acb.Items.Count > 2 ) )
			{
				acb.SuspendLayout();
				acb.Items.Clear();
				acb.Items.AddRange( ComboBoxRowData[acb.Handle] );
				acb.DropDownWidth = acb.CalcSuggestedDropDownWidth();
				acb.ResumeLayout();
			}
			// The key handler is added on focus and removed by its first call or by LostFocus.
			acb.PreviewKeyDown += FieldComboBox_PreviewKeyDown;
		}

		/// <summary>
		/// A selection that differs from the one stored at focus runs the change handler, which
		/// still applies its own guards.
		/// </summary>
		private void FieldComboBox_LostFocus( object sender, EventArgs e )
		{
			AutoCompleteComboBox acb = sender as AutoCompleteComboBox;
			if( acb.Tag != null && acb.Tag is ComboBoxTag )
			{
				ComboBoxTag tag = acb.Tag as ComboBoxTag;
				if( tag.EditText != acb.Selection )
				{
					FieldComboBox_SelectedIndexChanged( sender, e );
				}
				acb.PreviewKeyDown -= FieldComboBox_PreviewKeyDown;
			}
		}

		/// <summary>
		/// Removes all earlier rows, then adds one row per field type returned by the database. A
		/// null result shows the localized error with dbase.LastError and adds nothing.
		/// </summary>
		public void LoadFromAdmin( ChromaDatabase dbase )
		{
			this.SuspendLayout();
			removeAllFieldControls();

			FieldType[] fieldTypes = dbase.GetCustomColorFields( false );
			if( fieldTypes == null )
			{
				System.Windows.Forms.MessageBox.Show( telraLor.Strings.MasterLocalizationList.ErrorGetCustJobFlds + " " + dbase.LastError );
			}
			else
			{
				bool isLoading = m_isLoading;
				m_isLoading = true;
				foreach( FieldType field in fieldTypes )
				{
					addField( field );
				}

				if( fieldTypes.Length != 0 )
				{
					ComboBox comboBox = findFieldComboBox( fieldTypes.Length - 1 );
					if( comboBox != null )
					{
						// Fits the panel to the last row: its bottom edge comes from the last
						// combo and its right edge from the last book icon.
						this.Height = ( comboBox.Bottom + comboBox.Margin.Bottom );
						Label bookIcon = findBookIcon( fieldTypes.Length - 1 );
						if( bookIcon != null )
							this.Width = ( bookIcon.Right + bookIcon.Margin.Right );
					}
				}
				m_isLoading = isLoading;
				this.ResumeLayout();
			}
		}

		/// <summary>
		/// The row index is m_fieldTypeList.Count before this field is added; row 0 reuses the
		/// designer controls and later rows get new cloned controls.
		/// </summary>
		private void addField( FieldType field )
		{
			if( m_fieldTypeList.Count > 0 )
			{
				addFieldControls( m_fieldTypeList.Count );
			}

			Label infoLabel = findFieldLabel( m_fieldTypeList.Count );
			infoLabel.Text = field.Name;
			infoLabel.Show();

			AutoCompleteComboBox comboBox = findFieldComboBox( m_fieldTypeList.Count );
			if( comboBox != null )
			{
				comboBox.Items.Clear();
				// Values that are null or empty are dropped, and the empty item goes first: values
				// { "Red", "", "Blue" } give { "", "Red", "Blue" }. The combo's own items stay
				// cleared until it gets focus.
				ComboBoxRowData[comboBox.Handle] = new[] { string.Empty }.Concat( field.Values.Where( value => !string.IsNullOrEmpty( value ) ) ).Cast<object>().ToArray();
				comboBox.Editable = field.Editable;
				comboBox.BackColor = field.Editable ? Color.White : Color.WhiteSmoke;
				comboBox.AddToTopLevelWindow();
				comboBox.Show();
			}

			m_fieldTypeList.Add( field );
		}

		/// <summary>
		/// Clones the template row for zero-based row count. With the 36-pixel pitch and the
		/// template label at Y 4, row 2 gets its label at Y 76 and the names infoLabel3, comboBox3
		/// and icon3. Its combo and icon sit at the template's vertical offset below that label.
		/// </summary>
		private void addFieldControls( int count )
		{
			this.SuspendLayout();
			int pitch = infoLabel1.Height + 8;
			int offset = comboBox1.Location.Y - infoLabel1.Location.Y;
			Label infoLabel = new Label();
			infoLabel.Name = "infoLabel" + ( count + 1 ).ToString();
			infoLabel.Location = new Point( infoLabel1.Left, infoLabel1.Top + count * pitch );
			infoLabel.Size = infoLabel1.Size;
			infoLabel.AutoSize = infoLabel1.AutoSize;
			infoLabel.AutoEllipsis = infoLabel1.AutoEllipsis;
			infoLabel.TextAlign = infoLabel1.TextAlign;
			infoLabel.Padding = infoLabel1.Padding;
			infoLabel.MouseClick += new MouseEventHandler( infoLabel_MouseClick );
			this.Controls.Add( infoLabel );

			AutoCompleteComboBox comboBox = new AutoCompleteComboBox();
			comboBox.Name = "comboBox" + ( count + 1 ).ToString();
			comboBox.Location = new Point( comboBox1.Left, infoLabel.Top + offset );
			// Tab order follows row order after the template combo.
			comboBox.TabIndex = comboBox1.TabIndex + count;
			comboBox.Size = comboBox1.Size;
			comboBox.DropDownStyle = comboBox1.DropDownStyle;
			comboBox.DrawMode = DrawMode.OwnerDrawFixed;
			comboBox.DrawItem += new DrawItemEventHandler( comboBox_DrawItem );
			comboBox.SelectedIndexChanged += FieldComboBox_SelectedIndexChanged;
			comboBox.GotFocus += FieldComboBox_GotFocus;
			comboBox.LostFocus += FieldComboBox_LostFocus;
			comboBox.MouseWheel += FieldComboBox_MouseWheel;
			this.Controls.Add( comboBox );
			comboBox.BringToFront();

			Label bookIcon = new Label();
			bookIcon.Name = "icon" + ( count + 1 ).ToString();
			bookIcon.Location = new Point( icon1.Left, infoLabel.Top + offset );
			bookIcon.Size = icon1.Size;
			bookIcon.AutoSize = icon1.AutoSize;
			bookIcon.Image = Properties.Resources.book_16x16;
			bookIcon.Visible = false;
			this.Controls.Add( bookIcon );
			bookIcon.BringToFront();

			this.ResumeLayout();
		}

		/// <summary>
		/// Runs once per key press after focus; it unsubscribes itself and refocuses the combo when
		/// its drop-down is open.
		/// </summary>
		private void FieldComboBox_PreviewKeyDown( object sender, PreviewKeyDownEventArgs e )
		{
			ComboBox cbox = (ComboBox)sender;
			cbox.PreviewKeyDown -= FieldComboBox_PreviewKeyDown;
			if( cbox.DroppedDown )
				cbox.Focus();
		}

		/// <summary>
		/// Marking wheel events handled keeps scrolling over a combo from changing its selection.
		/// </summary>
		private void FieldComboBox_MouseWheel( object sender, MouseEventArgs e )
		{
			( (HandledMouseEventArgs)e ).Handled = true;
		}

		/// <summary>
		/// Ignores changes made while loading, senders without a ComboBoxTag, index -1, and a
		/// return to the index recorded at load. That recorded index is not updated here, so going
		/// back to it after choosing another value raises no event.
		/// </summary>
		private void FieldComboBox_SelectedIndexChanged( object sender, EventArgs e )
		{
			if( m_isLoading )
				return;

			var acb = sender as AutoCompleteComboBox;
			if( acb == null )
				return;

			var bookTag = acb.Tag as ComboBoxTag;
			if( bookTag == null )
				return;

			if( acb.SelectedIndex == bookTag.SelectedIndex || acb.SelectedIndex == -1 )
				return;


			refreshBookIcon( acb );
			FieldValueChanged?.Invoke( this, EventArgs.Empty );
		}

		/// <summary>
		/// Shows the row's icon only when its selection equals the book value for the field named
		/// by the row's label.
		/// </summary>
		private void refreshBookIcon( AutoCompleteComboBox comboBox )
		{
			Label bookIcon = findBookIconFromComboBox( comboBox );
			if( bookIcon != null )
			{
				string fieldName = findComboBoxTitle( comboBox );
				string value = comboBox.Selection;
				if( isBookFieldValue( fieldName, value ) )
					bookIcon.Show();
				else
					bookIcon.Hide();
			}
		}

		/// <summary>
		/// Detaches every field combo from the top-level window, hides the template label and
		/// combo, and disposes every other child control before clearing the field list.
		/// </summary>
		private void removeAllFieldControls()
		{
			bool isLoading = m_isLoading;
			m_isLoading = true;

			for( int i = 0; i < m_fieldTypeList.Count; i++ )
			{
				AutoCompleteComboBox comboBox = findFieldComboBox( i );
				if( comboBox != null )
					comboBox.RemoveFromTopLevelWindow();
			}

			infoLabel1.Hide();
			comboBox1.Hide();
			// Iterating backwards keeps RemoveAt from shifting controls that have not been checked
			// yet.
			for( int i = this.Controls.Count - 1; i >= 0; i-- )
			{
				if( this.Controls[i].Name != "infoLabel1" && this.Controls[i].Name != "comboBox1" && this.Controls[i].Name != "icon1" )
				{
					Control c = this.Controls[i];
					this.Controls.RemoveAt( i );
					if( c != null )
						c.Dispose();
				}
			}
			m_fieldTypeList.Clear();

			m_isLoading = isLoading;

		}

		/// <summary>
		/// With no item (index -1), draws gray placeholder text made of the localized "Select" and
		/// the field title. Otherwise it draws the item text, in white when highlighted in an
		/// enabled list. Background, focus rectangle and the book or empty icon are drawn only for
		/// list entries, not for the edit portion.
		/// </summary>
		private void comboBox_DrawItem( object sender, DrawItemEventArgs e )
		{
			ComboBox cb = (ComboBox)sender;
			if( e.Index < 0 )
			{
				string s = telraLor.Strings.MasterLocalizationList.Select + " ";
				s += findComboBoxTitle( cb );
				e.Graphics.DrawString( s, cb.Font, Brushes.Gray, new RectangleF( e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height ) );
			}
			else
			{
				int state = (int)e.State;
				int hasChecked = (int)(DrawItemState.Selected | DrawItemState.HotLight);		//65
				int isComboBox = (int)DrawItemState.ComboBoxEdit;		//4096

				// Choose the color
				Brush brush = Brushes.Black;
				if( ( state & hasChecked ) != 0 && ( state & isComboBox ) == 0 && cb.Enabled )
					brush = Brushes.White;		// The item is checked!

				// Draw background
				if( ( state & isComboBox ) == 0 )
					e.DrawBackground();

				if( cb.Items[e.Index] is string )
				{
					string s = (string)cb.Items[e.Index];

					// Draw text
					e.Graphics.DrawString( s, cb.Font, brush, e.Bounds );

					if( ( state & isComboBox ) == 0 )
					{
						string fieldName = findComboBoxTitle( cb );
						Image image = getIconForFieldValue( fieldName, s );
						
						Rectangle imageBounds = new Rectangle( e.Bounds.Location, e.Bounds.Size );
						imageBounds.Width = image.Width;
						imageBounds.Height = image.Height;
						// Right-aligns the icon 3 pixels inside the item and centers it
						// vertically: bounds right 200, top 10 and height 20 with a 16x16 image
						// give X 181 and Y 12.
						imageBounds.X = e.Bounds.Right - image.Width - 3;
						imageBounds.Y = e.Bounds.Top + ( e.Bounds.Height / 2 ) - ( imageBounds.Height / 2 );

						e.Graphics.DrawImage( image, imageBounds );
					}
				}
				else if( cb.Items[e.Index] is int )
				{
					string s = cb.Items[e.Index].ToString();
					e.Graphics.DrawString( s, cb.Font, brush, e.Bounds );
				}
				if( ( state & isComboBox ) == 0 )
					e.DrawFocusRectangle();
			}
		}

		private Image getIconForFieldValue( string fieldName, string value )
			=> isBookFieldValue( fieldName, value ) ? imageList1.Images[BOOK_ICON] : imageList1.Images[EMPTY_ICON];

		/// <summary>
		/// Compares only against the first value of the first book entry whose name matches.
		/// </summary>
		private bool isBookFieldValue( string fieldName, string value )
		{
			int bookFieldIndex = m_bookFieldList.FindIndex( f => f.Name == fieldName );
			
			if( bookFieldIndex != -1 )
			{
				// color field
				if( m_bookFieldList[bookFieldIndex].Values[0] == value )
					return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the row from the combo name: "comboBox3" gives "3", index 2, and the text of
		/// infoLabel3 with trailing colons trimmed. A suffix that isn't a number gives an empty
		/// title.
		/// </summary>
		private string findComboBoxTitle( ComboBox cbox )
		{
			string title = "";

			string s = "comboBox";
			string strIndex = cbox.Name.Remove( 0, s.Length );
			int index;
			if( Int32.TryParse( strIndex, out index ) )
			{
				index--;
				Label l = findFieldLabel( index );
				if( l != null )
				{
					title = l.Text.TrimEnd( ':' );
				}
			}
			return title;
		}

		/// <summary>
		/// Uses the same name parsing as findComboBoxTitle and returns null when the suffix isn't a
		/// number.
		/// </summary>
		private Label findBookIconFromComboBox( ComboBox cbox )
		{
			string s = "comboBox";
			string strIndex = cbox.Name.Remove( 0, s.Length );
			int index;
			if( Int32.TryParse( strIndex, out index ) )
			{
				index--;
				return findBookIcon( index );
			}
			return null;
		}

		/// <summary>
		/// Linear search of the child controls by name; returns null when row index+1 has no combo.
		/// </summary>
		private AutoCompleteComboBox findFieldComboBox( int index )
		{
			AutoCompleteComboBox comboBox = null;
			string comboBoxName = "comboBox" + ( index + 1 ).ToString();
			for( int i = 0; i < this.Controls.Count; i++ )
			{
				if( this.Controls[i] is AutoCompleteComboBox )
				{
					if( this.Controls[i].Name.Equals( comboBoxName ) )
					{
						comboBox = (AutoCompleteComboBox)this.Controls[i];
						break;
					}
				}
			}
			return comboBox;
		}

		/// <summary>
		/// Maps a field name to its first matching row; an unknown name gives null.
		/// </summary>
		private AutoCompleteComboBox findFieldComboBox( string fieldName )
		{
			for( int i = 0; i < m_fieldTypeList.Count; i++ )
			{
				if( m_fieldTypeList[i].Name == fieldName )
				{
					return findFieldComboBox( i );
				}
			}
			return null;
		}

		private Label findFieldLabel( int index )
		{
			Label label = null;
			string labelName = "infoLabel" + ( index + 1 ).ToString();
			for( int i = 0; i < this.Controls.Count; i++ )
			{
				if( this.Controls[i] is Label )
				{
					if( this.Controls[i].Name.Equals( labelName ) )
					{
						label = (Label)this.Controls[i];
						break;
					}
				}
			}
			return label;
		}

		private Label findBookIcon( int index )
		{
			Label icon = null;
			string labelName = "icon" + ( index + 1 ).ToString();
			for( int i = 0; i < this.Controls.Count; i++ )
			{
				if( this.Controls[i] is Label )
				{
					if( this.Controls[i].Name.Equals( labelName ) )
					{
						icon = (Label)this.Controls[i];
						break;
					}
				}
			}
			return icon;
		}

		/// <summary>
		/// Per-combo state kept in Tag: EditText is the selection at focus, BookValue the row's
		/// book default, and SelectedIndex the index recorded at load.
		/// </summary>
		private class ComboBoxTag
		{
			public string EditText = string.Empty;
			public string BookValue = string.Empty;
			public int SelectedIndex = -1;
		}
	}


}
