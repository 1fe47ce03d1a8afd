/*
 * Builds and wires the standards window, including its tab switching, permission flags and the
 * import paths that fill the ink grid. The constructor creates the search timer, the book merger
 * and empty working collections, then subscribes every control handler through
 * initializeEventHandlers before the first updateControls call. GlobalStandardsWindow creates a
 * single instance on first access, loads permissions, preferences and the color tree from the
 * global database, and sizes it against the home window when one exists. The top tab handler uses
 * m_isLoading as a re-entry guard when it reverts a refused tab change. File and OpenColor imports
 * both append colors to the ink grid, sort it, select row 0 and refresh the controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.CommonControls;
using Zalterix.ColorLibrary;
using Zalterix.Utility;
using Zalterix.DradeVio;
using Zalterix.ZalterixDevices;
using Zalterix.Object;
using Zalterix.Object.Notification.Teams;
using System.Net.Http;
using DaldaVex.QueryTools;


namespace telraLor
{
	public partial class StandardsWindow : Form
	{
		public event EventHandler FileExported;

		public StandardsWindow()
		{
			// InitializeComponent has to run first because every later line touches
			// designer-created controls such as propertiesPanel, colorDetailsView2 and navBar1.
			InitializeComponent();
			// Pins the properties panel to the bottom of the explore panel and lets the tree fill
			// the space above it.
			hideColorantSetParams();

			// The timer is created but not started here; once enabled it raises Tick every 750 ms
			// until stopped.
			m_textSearchTimer = new Timer();
			m_textSearchTimer.Interval = 750; // .75 sec to search after text typed
			m_textSearchTimer.Tick += new EventHandler(textSearchTimer_Tick);
			m_colorBookMerger = new ColorBookMerger();

			// Starts as a zero-length array, so code that reads Length or loops over it sees no
			// field sets rather than a null reference.
			m_bookFieldSetArray = new ColorFieldSet[0];

			// Two separate list instances, so adding to the working corrections does not change
			// the original corrections.
			m_bookOrigInkCorrections = new List<InkCorrection>();
			m_bookInkCorrections = new List<InkCorrection>();
			this.Text = GUITools.MakeAssemblyNameVersion();
			DoubleBuffered = true;

			// Hands the details view the notes text box so both controls work on the same box.
			colorDetailsView2.NotesBox = stdNotes;
			// Hidden until the Search tab is chosen while delta E search is enabled (see
			// TabBar2_SelectedIndexChanged).
			showDeltaEDetailsButton.Hide();
			standardsSearchPanel1.UpdateControls();
			colorCompareList1.SubmitSmartInkCorrectionForReview += ColorCompareList1OnSubmitSmartInkCorrectionForReview;
			initializeEventHandlers();
			// Shows only the nav bar buttons the current user may use, with Standards as the
			// active one.
			navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Standards);
			// Runs last, after all handlers are wired and child panels are set up, so the first
			// enable or disable pass sees a fully built window.
			updateControls(false, false);
		}

		/// <summary>
		/// Fills the alert with the selected library, book and standard names and pushes it to the
		/// global database. If no library in ColorLibraryList matches SelectedLibraryId,
		/// FirstOrDefault yields null and nothing is pushed. selectedColor() is dereferenced
		/// without a check, so a standard has to be selected when this event fires.
		/// </summary>
		private void ColorCompareList1OnSubmitSmartInkCorrectionForReview(
			object sender, StandardsSmartInkAlertArgs args)
		{
			var id = SelectedLibraryId();
			var library = ChromaDatabase.GlobalChromaDatabase.ColorLibraryList.FirstOrDefault(lib => lib.Id == id);
			if (library is null) return;
            args.LibraryName = library.Name;
            args.BookName = SelectedColorBookName;
            args.StandardName = selectedColor().Name;
            ChromaDatabase.GlobalChromaDatabase.PushSmartInkAlert(args);
		}

		void TabBar3_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each known index shows exactly one of the four panels and hides the other three; any
			// other index leaves visibility as it was.
			switch (tabBar3.SelectedIndex)
			{
				case 0: // details
					colorDetailsView2.Show();
					colorFieldsPanel1.Hide();
					notesPanel.Hide();
					colorCompareList1.Hide();
					break;
				case 1: // fields
					colorDetailsView2.Hide();
					colorFieldsPanel1.Show();
					notesPanel.Hide();
					colorCompareList1.Hide();
					// Scrolling runs after Show, so it acts on the panel that is now visible.
					colorFieldsPanel1.ScrollFirstHilitedPanelIntoView();
					break;
				case 2: // notes
					colorDetailsView2.Hide();
					colorFieldsPanel1.Hide();
					notesPanel.Show();
					colorCompareList1.Hide();
					break;
				case 3: // compare
					colorDetailsView2.Hide();
					colorFieldsPanel1.Hide();
					notesPanel.Hide();
					colorCompareList1.Show();
					break;
			}
		}

		void TabBar2_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Switches between the tree (Explore) and the search panel, and keeps the delta E
			// details in step with the search state.
			switch (tabBar2.SelectedIndex)
			{
				case 0: // Explore
					explorePanel.Show();
					standardsSearchPanel1.Hide();

					// Delta E details stay on screen in Explore when a search has results; they
					// are hidden, along with the button, only when there are none.
					if (!standardsSearchPanel1.HasDeltaESearchResults)
					{
						hideDeltaEDetails();
						showDeltaEDetailsButton.Hide();
					}
					break;
				case 1: // Search
					explorePanel.Hide();          // hides TreeView
					standardsSearchPanel1.Show(); // displays searchPanel
					if (standardsSearchPanel1.HasDeltaESearchEnabled)
						showDeltaEDetailsButton.Show();
					if (standardsSearchPanel1.HasDeltaESearchResults)
						showDeltaEDetails();
					break;
			}
			// Runs for every index, so button states always follow the newly shown panel.
			updateControls(false, false);
		}


		void TabBar1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Setting tabBar1.SelectedIndex below raises this event again; m_isLoading makes that
			// nested call return here, so the revert does not loop or re-ask the leave check.
			if (m_isLoading) return;

			switch (tabBar1.SelectedIndex)
			{
				case 0: // Standards
					// Example: the user is on PantoneLIVE (1) and clicks Standards (0). If
					// isOkayToLeavePantoneLiveTab returns false, the index is put back to 1, the
					// nested event is ignored, and the panels stay as they were.
					if (!isOkayToLeavePantoneLiveTab()) 
					{
						m_isLoading = true;
						tabBar1.SelectedIndex = 1;
						m_isLoading = false;
					}
					else 
					{
						chromaStandardsTabPanel.Show();
						pantoneTabPanel.Hide();
					}
					break;
				case 1: // PantoneLIVE
					if (!isOkayToLeaveStandardsTab()) 
					{
						m_isLoading = true;
						tabBar1.SelectedIndex = 0;
						m_isLoading = false;
					}
					else 
					{
						pantoneTabPanel.Show();
						chromaStandardsTabPanel.Hide();
					}
					break;
			}
		}

		#region properties

		/// <summary>
		/// Creates the window on first access and caches it in s_standardsWindow, then returns the
		/// cached instance on every later call. When Program.HomeWindow is null, the instance is
		/// returned without resizing, maximizing or the close hook. Because the field is already
		/// set, later calls skip that setup even if a home window exists by then.
		/// </summary>
		public static StandardsWindow GlobalStandardsWindow
		{
			get
			{
				if (s_standardsWindow == null)
				{
					s_standardsWindow = new StandardsWindow();
					s_standardsWindow.LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase);
					if (Program.HomeWindow == null) return s_standardsWindow;

					GUITools.AdjustFormSizeToFitInsideScreen(Program.HomeWindow, s_standardsWindow);
					s_standardsWindow.WindowState = FormWindowState.Maximized;

					// when this is closed (once instance), make the HomeWindow visible
					s_standardsWindow.FormClosed += new FormClosedEventHandler(Program.HomeWindow.BranchWin_FormClosed);

				}
				return s_standardsWindow;
			}
		}

		public bool CanSaveBook
		{
			// Mirrors the save button, which ColorCompareList1_DataChangeEvent enables whenever
			// compare data changes.
			get { return saveAsButton.Enabled; }
		}

		bool m_isFirstTime = true; // Defines the first time pressing the 'Standards' NavBar Button has to return to the initial screen

		#endregion

		void hideColorantSetParams()
		{
			// Example: an explore panel 600 high and a properties panel 150 high give
			// propertiesPanel.Top = 450; with the tree at Top 40, the tree becomes 410 high and
			// ends where the properties panel starts.
			propertiesPanel.Top = explorePanel.Height - propertiesPanel.Height;
			colorTreeView.Height = propertiesPanel.Top - colorTreeView.Top;
		}

		private void InkGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
		{
			// Only column 0 gets a custom comparison. It compares cell text as integers, so "9"
			// sorts before "10", whereas string order would put "10" first. Other columns keep
			// Handled false and use the grid's default sort.
			int col = e.Column.Index;
			switch (col)
			{
				case 0: //ColorNum
					if (true)
					{
						int n1;
						// A value that cannot be parsed, including null, leaves n1 as 0, so such
						// rows sort together with 0.
						int.TryParse((string)e.CellValue1, out n1);
						int n2;
						int.TryParse((string)e.CellValue2, out n2);

						e.SortResult = n1.CompareTo(n2);
						e.Handled = true;
					}
					break;
			}
		}

		private void InkGridView_Sorted(object sender, EventArgs e)
		{
			// A value of -1 means no row is tracked, so nothing is refreshed. Otherwise the stored
			// index follows the selected row to its new position after sorting.
			if (m_selectedIndex == -1) return;

			if (inkGridView.SelectedRows.Count > 0)
				m_selectedIndex = firstSelectedInkGridRowIndex();
			else
				m_selectedIndex = -1;
		}

		private List<ColorIdOrigid> m_colorIdOrigids = new List<ColorIdOrigid>();

		public void LoadFromAdmin(ChromaDatabase dbase)
		{
			// Permissions are read from the user before any controls are loaded. The same set is
			// recomputed in GlobalChromaDatabase_UserChanged, so a change to these rules must be
			// made in both places.
			m_canEdit = UserUtils.CanEditStandardsBranch(dbase.User);
			m_canAdd = UserUtils.CanAddStandardsBranch(dbase.User);
			m_canAddTags = UserUtils.CanAddTagsStandardsBranch(dbase.User);
			m_canDelete = UserUtils.CanDeleteStandardsBranch(dbase.User);
			m_samplesEditAccess = UserUtils.CanEditStandardsBranchSamples(dbase.User);
			m_isSamplesOnly = UserUtils.SamplesOnly(dbase.User);
			// Importing tags needs both full admin access and the add-tags right.
			m_canImportTags = UserUtils.HasFullAdminAccess(dbase.User) && m_canAddTags;
			// The user is view-only only when all five edit-type rights are false.
			m_isViewOnly = !m_canEdit && !m_canAdd && !m_canDelete && !m_samplesEditAccess && !m_canAddTags;
			pantoneLiveStandards1.CanEdit = m_canEdit;

			InitializeColorTree(false);
			// Preferences have to be fetched before colorCompareList1.GlobalPrefs and
			// tabBar1.Visible read them below.
			m_globalPrefs = dbase.GetGlobalPreference(false, false);
			colorCompareList1.GlobalPrefs = m_globalPrefs;
			standardsSearchPanel1.LoadFromAdmin(dbase, false);
			colorFieldsPanel1.LoadFromAdmin(dbase);

			// The Standards/PantoneLIVE tab bar is hidden entirely when the preferences do not
			// allow PantoneLIVE.
			tabBar1.Visible = m_globalPrefs.AllowPantoneLive;

			statusStrip1.RefreshAll();
		}

		private string m_clibPath = "";
		private Zalterix.Object.ColorBook m_origColorBook = new Zalterix.Object.ColorBook();
		private string m_origIdsCsvFilePath = string.Empty;

		/// <summary>
		/// True only while addNewStandardUI runs.
		/// </summary>
		private bool m_addingNewStandardFromSample = false;

		void ColorCompareList1_DataChangeEvent()
		{
			// Enabled before the guard, so a change made during loading, deleting or searching
			// still allows saving even though the grid and corrections are not synced.
			saveAsButton.Enabled = true;

			// true if calls from handlers are recursive
			if (m_isLoading || m_isDeleting || m_isSearching) return;

			// Copies compare-list edits back to the ink grid first, then to the ink corrections.
			updateInkGridViewFromColorCompare();
			updateInkCorrectionsFromColorCompare();
		}

		bool _selectedBookIsColorantSet = false;
		bool m_userIsSavingBook = false;

		/// <summary>
		/// Called once from the constructor. Each += adds another subscription, so calling this
		/// again would run every handler twice. Several subscriptions go to global objects
		/// (KonicaSpectro, ChromaDatabase), which then hold references to this window.
		/// </summary>
		void initializeEventHandlers()
		{
			Activated += new EventHandler(StandardsWindow_Activated);
			Deactivate += new EventHandler(StandardsWindow_Deactivate);
			FormClosing += new FormClosingEventHandler(ColorLibEditWindow_FormClosing);
			KonicaSpectro.GlobalKonicaSpectro.OnSaveStatus += GlobalKonicaSpectro_OnSaveStatus;

			tabBar1.SelectedIndexChanged += new EventHandler(TabBar1_SelectedIndexChanged);
			tabBar2.SelectedIndexChanged += new EventHandler(TabBar2_SelectedIndexChanged);
			tabBar3.SelectedIndexChanged += new EventHandler(TabBar3_SelectedIndexChanged);

			// All three bars share one paint handler that draws a top border line.
			buttonBar1.Paint += new PaintEventHandler(ButtonBar_Paint);
			buttonBar2.Paint += new PaintEventHandler(ButtonBar_Paint);
			notesButtonBar.Paint += new PaintEventHandler(ButtonBar_Paint);
			propertiesLabel.Paint += new PaintEventHandler(PropertiesLabel_Paint);

			// The import-tags menu item shares the handler used for uploading tags.
			importTagsToolStripMenuItem.Click += new EventHandler(uploadTagsToolStripMenuItem_Click);
			importBookToolStripMenuItem.Click += new EventHandler(ImportBookToolStripMenuItem_Click);
			addBookToolStripMenuItem.Click += new EventHandler(addBookToolStripMenuItem_Click);
			addColorantSetToolStripMenuItem.Click += new EventHandler(AddColorantSetToolStripMenuItemOnClick);
			importColorantSetToolStripMenuItem.Click += new EventHandler(ImportColorantSetToolStripMenuItemOnClick);
			markAsClearToolStripMenuItem.Click += new EventHandler(MarkAsClearToolStripMenuItemOnClick);
			importFromFileMenuItem.Click += new EventHandler(ImportFromFileMenuItem_Click);
			importFromOpenColorMenuItem.Click += new EventHandler(ImportFromOpenColorServerConnectionMenuItem_Click);
			inkGridView.SelectionChanged += new EventHandler(inkGridView_SelectionChanged);
			inkGridView.SortCompare += new DataGridViewSortCompareEventHandler(InkGridView_SortCompare);
			inkGridView.Sorted += new EventHandler(InkGridView_Sorted);
			inkGridView.CellPainting += new DataGridViewCellPaintingEventHandler(InkGridView_CellPainting);

			colorDetailsView2.DataChanged += new EventHandler(colorDetailsView2_DataChanged);
			colorDetailsView2.EditClicked += new EventHandler(ColorDetailsView2_EditClicked);

			inkGridView.DragDrop += new DragEventHandler(inkGridView_DragDrop);
			inkGridView.DragEnter += new DragEventHandler(inkGridView_DragEnter);
			inkGridView.MouseDown += new MouseEventHandler(inkGridView_MouseDown);
			inkGridView.MouseMove += new MouseEventHandler(inkGridView_MouseMove);
			inkGridView.DragOver += new DragEventHandler(inkGridView_DragOver);
			inkGridView.CellDoubleClick += new DataGridViewCellEventHandler(InkGridView_CellDoubleClick);

			resetSearchButton.Click += new EventHandler(resetSearchButton_Click);
			searchTextBox.TextChanged += new EventHandler(searchBox_TextChanged);
			searchTextBox.KeyDown += new KeyEventHandler(searchBox_KeyDown);
			searchTextBox.GotFocus += new EventHandler(SearchTextBox_GotFocus);
			searchTextBox.LostFocus += new EventHandler(SearchTextBox_LostFocus);

			searchColorsLabel.MouseDown += new MouseEventHandler(SearchColorsLabel_MouseDown);

			libAddButton.Click += new EventHandler(newLibButton_Click);
			dupButton.Click += new EventHandler(colorTreeView_duplicateTreeNode);
			delButton.Click += new EventHandler(colorTreeView_deleteSelectedTreeNode);
			exportButton.Click += new EventHandler(colorTreeView_exportColorBook);
			refreshButton.Click += new EventHandler(colorTreeView_RefreshButton_Click);

			addColorButton.Click += new EventHandler(addColorButton_Click);
			duplicateColorButton.Click += new EventHandler(duplicateColorButton_Click);
			lockNoteButton.Click += new EventHandler(lockNoteButton_Click);
			deleteColorButton.Click += new EventHandler(deleteColorButton_Click);
			saveAsButton.Click += new EventHandler(saveAsButton_Click);

			ChromaDatabase.GlobalChromaDatabase.UserChanged += new EventHandler(GlobalChromaDatabase_UserChanged);

			standardsSearchPanel1.SearchClicked += new EventHandler(StandardsSearchPanel1_SearchClicked);
			standardsSearchPanel1.SearchSelectionChanged += new EventHandler(StandardsSearchPanel1_SearchSelectionChanged);
			standardsSearchPanel1.SearchResultDoubleClicked += new EventHandler(StandardsSearchPanel1_SearchResultDoubleClicked);
			standardsSearchPanel1.SearchResults_MouseDownDrag += new EventHandler(StandardsSearchPanel1_SearchResults_MouseDownDrag);
			standardsSearchPanel1.SearchResultsEmpty += new EventHandler(StandardsSearchPanel1_SearchResultsEmpty);
			standardsSearchPanel1.ColorBooksChanged += new EventHandler(StandardsSearchPanel1_ColorBooksChanged);

			deltaEDetailsView.DeleteStdFromLabGraphClick += new EventHandler(StandardsDetailsView1_DeleteStdFromLabGraphClick);
			colorCompareList1.DataChangeEvent += new DataChangeHandler(ColorCompareList1_DataChangeEvent);
			colorCompareList1.NewStdFromSample += new EventHandler(ColorCompareList1_NewStdFromSample);
			colorCompareList1.NewStdToBook += new EventHandler(ColorCompareList1_NewStdToBook);
			colorFieldsPanel1.FieldValueChanged += new EventHandler(ColorFieldsPanel1_FieldValueChanged);
			bookGridView.GridColor = Zalterix.Utilities.GrayOutlineColor;

			bookGridView.CellDoubleClick += new DataGridViewCellEventHandler(BookGridView_CellDoubleClick);
			Resize += StandardsWindow_Resize;
			colorTreeView.MouseClick += ColorTreeView_MouseClick;
		}

		void updateOpenColorMenuOptions()
		{
			// Detaches handlers from the old items before clearing, so removed items no longer
			// hold this window's handler.
			for (int i = 0; i < importFromOpenColorMenuItem.DropDownItems.Count; i++)
				importFromOpenColorMenuItem.DropDownItems[i].Click -= new EventHandler(ImportFromOpenColorServerConnectionMenuItem_Click);
			importFromOpenColorMenuItem.DropDownItems.Clear();

			Zalterix.Object.OpenColorServerConfig[] servers = ChromaDatabase.GlobalChromaDatabase.OpenColorServerConnections;
			// A submenu is built only when there are two or more servers. With exactly one server
			// the parent item is clicked directly, and
			// ImportFromOpenColorServerConnectionMenuItem_Click picks that server. With none or
			// null, the menu is left empty.
			if (servers != null && servers.Length > 1)
			{
				for (int i = 0; i < servers.Length; i++)
				{
					importFromOpenColorMenuItem.DropDownItems.Add(servers[i].ServerName);
					// Index i matches the item just added because the list was cleared above.
					importFromOpenColorMenuItem.DropDownItems[i].Click += new EventHandler(ImportFromOpenColorServerConnectionMenuItem_Click);
				}
			}
		}

		private void ImportFromOpenColorServerConnectionMenuItem_Click(object sender, EventArgs e)
		{
			// The sender is either the parent menu item or a per-server submenu item, and the
			// server is matched by the item's text.
			Zalterix.Object.OpenColorServerConfig serverConfig = null;
			ToolStripItem item = sender as ToolStripItem;
			if (item.Text == importFromOpenColorMenuItem.Text)
			{
				// A click on the parent uses a server only when exactly one is configured;
				// otherwise serverConfig stays null and the method returns.
				if (ChromaDatabase.GlobalChromaDatabase.OpenColorServerConnections.Length == 1)
					serverConfig = ChromaDatabase.GlobalChromaDatabase.OpenColorServerConnections[0];
			}
			else
			{
				serverConfig = Array.Find(ChromaDatabase.GlobalChromaDatabase.OpenColorServerConnections, s => s.ServerName == item.Text);
			}

			if (serverConfig == null) return;

			Cursor = Cursors.WaitCursor;
			// Sets the URL on the shared API instance, so every later GlobalApi call goes to this
			// server.
			Zalterix.OpenColor.OpenColorAPI.GlobalApi.URL = serverConfig.ServerAddress;
			Zalterix.OpenColor.OCProject[] projects = Zalterix.OpenColor.OpenColorAPI.GlobalApi.GetProjectList();
			if (projects == null)
			{
				Cursor = Cursors.Default;
				MessageBox.Show(this, Zalterix.OpenColor.OpenColorAPI.GlobalApi.LastError, "", MessageBoxButtons.OK);
				return;
			}

			// Each project's inks and spot color databases are filled before the dialog opens. The
			// first project whose ink configuration comes back null aborts the whole import with
			// the API's last error.
			foreach (Zalterix.OpenColor.OCProject project in projects)
			{
				Zalterix.OpenColor.OCProject inkConfig = Zalterix.OpenColor.OpenColorAPI.GlobalApi.GetProjectInkConfiguration(project.Id);
				if (inkConfig == null)
				{
					Cursor = Cursors.Default;
					MessageBox.Show(this, Zalterix.OpenColor.OpenColorAPI.GlobalApi.LastError, "", MessageBoxButtons.OK);
					return;
				}
				project.Inks = inkConfig.Inks;
				project.SpotColorDbs = inkConfig.SpotColorDbs;
			}

			importColorsFromOpenColorProjects(projects, serverConfig);
			Cursor = Cursors.Default;
		}

		void importColorsFromFile(string filePath, bool loadToColorantSet = false)
		{
			// The current grid contents are handed to the dialog as a book, alongside the file to
			// import.
			Zalterix.Object.ColorBook currentBook = colorBookFromInkGridView(false);
			ImportColorLibraryDlg dlg = new ImportColorLibraryDlg(this, true, currentBook);
			// Lab-only colors are allowed for ordinary books but not when loading into a colorant
			// set.
			dlg.AllowLabOnlyColors = !loadToColorantSet;
			// The || short-circuits, so the dialog is not shown at all when the file fails to
			// load.
			if (!dlg.LoadColorLib(filePath, loadToColorantSet) || dlg.ShowDialog(this) != DialogResult.OK)
				return;

			Zalterix.ZalterixDevices.ColorLibrary selectedColors = dlg.SelectedColors;
			// Replacements are applied before the empty-selection check, so a dialog that only
			// replaces existing colors still updates the grid.
			if (dlg.BookColorsToReplace.Count > 0)
				replaceColorsInInkGridView(dlg.BookColorsToReplace);

			if (selectedColors == null || selectedColors.Measurements.Count <= 0)
				return;

			Zalterix.Object.ColorBook importedBook = SelmeRia.Converters.ColorLibraryToColorBookConverter.Instance.Convert(selectedColors);
			if (loadToColorantSet)
			{
				ImportColorantsDlg colorantsDlg = new ImportColorantsDlg(true);
				// One dialog row is added per imported color, in the book's color order.
				foreach (Zalterix.Object.ColorObject color in importedBook.Colors)
					colorantsDlg.AddRowData(color.GetColor(), color.Name, color.PigmentLoad, color.ColorantCupWeightGrams, color.ColorantCupVolumeML, false);

				if (colorantsDlg.ShowDialog(this) != DialogResult.OK)
					return;

				// Row i is read back into Colors[i]; this relies on the one-row-per-color order
				// used when the rows were added.
				for (int i = 0; i < colorantsDlg.NumRows; i++)
				{
					importedBook.Colors[i].Reduction = colorantsDlg.GetReductionPercent(i);
					importedBook.Colors[i].ColorantCupVolumeML = colorantsDlg.GetCupVolumeML(i);
					importedBook.Colors[i].ColorantCupWeightGrams = colorantsDlg.GetCupWeightGrams(i);
				}
			}

			appendInkGridView(importedBook, "");
			// After sorting, row 0 is the first row in sort order, which is not necessarily an
			// imported color.
			sortInkGridView();
			if (inkGridView.Rows.Count > 0)
				inkGridView.Rows[0].Selected = true;
			updateControls(false, false);
		}

		void importColorsFromOpenColorProjects(Zalterix.OpenColor.OCProject[] projects, Zalterix.Object.OpenColorServerConfig serverConfig)
		{
			Zalterix.CommonControls.OpenColor.OpenColorSelectProjectDlg dlg = new Zalterix.CommonControls.OpenColor.OpenColorSelectProjectDlg(false);
			dlg.LoadProjects(this);
			// The server name is appended to the dialog title so the user can tell which server's
			// projects are listed.
			dlg.Text = dlg.Text + " : " + serverConfig.ServerName;
			if (dlg.ShowDialog(this) != DialogResult.OK)
				return;

			appendInkGridView(dlg.SelectedColorsAsBook, "");
			sortInkGridView();
			if (inkGridView.Rows.Count > 0)
				inkGridView.Rows[0].Selected = true;
			updateControls(false, false);
		}

		private void ImportFromFileMenuItem_Click(object sender, EventArgs e)
		{
			// The import mode follows whether the selected book is a colorant set.
			handleImportColor(_selectedBookIsColorantSet);
			moduleTitle.Focus();
		}

		private void MarkAsClearToolStripMenuItemOnClick(object sender, EventArgs e)
		{
			// Does nothing unless a row is selected.
			int selectedRow = inkGridView.SelectedRows.Count > 0 ? inkGridView.SelectedRows[0].Index : -1;
			if (selectedRow == -1) return;

			// Leaves at most one clear color in the book: the selected row's flag is toggled and
			// every other row's flag is forced off. Column 10 holds the ColorObject and column 6
			// the star icon. Example: with row 1 clear and row 2 selected, row 1 turns off and row
			// 2 turns on, so two colors go to the merger's local change list and row 0 is not
			// added.
			for (int row = 0; row < inkGridView.RowCount; row++)
			{
				Zalterix.Object.ColorObject color = inkGridView[10, row].Value as Zalterix.Object.ColorObject;
				bool wasClear = color.IsClear;
				if (row == selectedRow)
					color.IsClear = !wasClear;
				else
					color.IsClear = false;
				inkGridView[10, row].Value = color;
				inkGridView[6, row].Value = color.IsClear ? Properties.Resources.lucide_star : Properties.Resources.empty;
				if (wasClear != color.IsClear)
					m_colorBookMerger.AddColorToLocalChangeList(color);
			}

			inkGridView.Refresh();
			updateColorDetailsFromInkSelection(-1);
			updateColorCompareFromInkSelection(-1);
			updateInMemoryColorList();
			updateControls(false, false);

			TreeNode bookNode = getSelectedColorBookTN();
			Zalterix.Object.ColorBook book = colorBookFromInkGridView(false);
			// The book's node icon is recomputed from the updated grid contents, then the
			// properties view and header icon are synced to it.
			bookNode.ImageIndex = bookNode.SelectedImageIndex = GetNodeTypeForBook(book);
			updatePropertiesDlg(bookNode);
			bookIcon.ImageIndex = bookNode.ImageIndex;
		}

		private void ColorTreeView_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) return;

			TreeViewHitTestInfo hitInfo = colorTreeView.HitTest(e.Location);
			// A left click in the blank area to the right of a node's label also selects that
			// node, not just a click on the text.
			if (hitInfo.Location == TreeViewHitTestLocations.RightOfLabel && hitInfo.Node != null)
				colorTreeView.SelectedNode = hitInfo.Node;
		}

		private void BookGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A negative row index means the header was double-clicked, which is ignored.
			if (e.RowIndex < 0) return;

			// Column 5 holds the book's tree node; its parent node is the library, and both ids
			// are used to select the book in the tree.
			TreeNode bookNode = bookGridView[5, e.RowIndex].Value as TreeNode;
			if (bookNode == null) return;

			Cursor oldCursor = Cursor;
			Cursor = Cursors.WaitCursor;
			ColorBranchTreeNode bookBranch = bookNode.Tag as ColorBranchTreeNode;
			TreeNode libNode = bookNode.Parent;
			ColorBranchTreeNode libBranch = libNode.Tag as ColorBranchTreeNode;
			setSelectedColorBookNodeByAssetId(libBranch.Clib.Id, bookBranch.CBook.Id, true);
			Cursor = oldCursor;
		}

		private void PropertiesLabel_Paint(object sender, PaintEventArgs e)
		{
			Label label = sender as Label;
			Point start = new Point(0, 0);
			// The end x is Width - 1, so the 1-pixel top border ends on the last visible pixel
			// column.
			Point end = new Point(label.Width - 1, 0);
			e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, start, end);
		}

		private void ButtonBar_Paint(object sender, PaintEventArgs e)
		{
			Panel panel = sender as Panel;
			Point start = new Point(0, 0);
			Point end = new Point(panel.Width - 1, 0);
			e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, start, end);
		}

		private void SearchColorsLabel_MouseDown(object sender, MouseEventArgs e)
		{
			// The label acts as placeholder text over the search box; it is hidden when clicked
			// and shown again on focus loss only if the box is empty.
			searchColorsLabel.Hide();
			searchTextBox.Focus();
		}

		private void SearchTextBox_LostFocus(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(searchTextBox.Text))
				searchColorsLabel.Show();
		}

		private void SearchTextBox_GotFocus(object sender, EventArgs e)
		{
			searchColorsLabel.Hide();
		}

		private void ColorCompareList1_NewStdFromSample(object sender, EventArgs e)
		{
			// Copies the sample-derived standard and wraps it in a one-measurement library tagged
			// with the current measurement condition from the device service. The full name is
			// passed separately from the copy.
			Zalterix.Object.ColorObject newStd = new Zalterix.Object.ColorObject(colorCompareList1.StdFromSample);

			Zalterix.ZalterixDevices.ColorLibrary clib = new Zalterix.ZalterixDevices.ColorLibrary();
			// Refreshes the cached global preferences from the database before the standard is
			// added.
			m_globalPrefs = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);

			Zalterix.ZalterixDevices.SDMeasurement sdm = newStd.ToMeasurement(false);
			sdm.MeasurementCondition = Zalterix.Devices.TDService.GlobalTDService.GetMeasurementCondition();
			clib.Measurements.Add(sdm);

			string nonTruncatedColorName = colorCompareList1.StdFromSample.Name;

			addNewStandardUI(clib, nonTruncatedColorName);
		}
		/// <summary>
		/// Appends the library to the ink grid, selects and scrolls to the last row, and relocks
		/// notes and fields. m_addingNewStandardFromSample is set only for the duration of these
		/// steps.
		/// </summary>
		void addNewStandardUI(Zalterix.ZalterixDevices.ColorLibrary clib, string nonTruncatedColorName)
		{
			m_addingNewStandardFromSample = true;

			appendInkGridView(clib, nonTruncatedColorName);

			// Clearing other selections first leaves the last row as the only selected row.
			deselectAllRows();
			inkGridView.Rows[inkGridView.RowCount - 1].Selected = true;
			inkGridView.FirstDisplayedCell = inkGridView[0, inkGridView.RowCount - 1];

			clearPreSearchInfo();
			// set it back to true so it'll turn off & allow search results change event to take effect.
			LockNotes = true;
			colorFieldsPanel1.Lock = true;
			updateControls(false, false);

			m_addingNewStandardFromSample = false;
		}

		//Applies the welcome screen configuration after a user has been changed during the session
		private void GlobalChromaDatabase_UserChanged(object sender, EventArgs e)
		{
			// Recomputes the same permission set as LoadFromAdmin for the new user.
			User user = ChromaDatabase.GlobalChromaDatabase.User;
			m_canEdit = UserUtils.CanEditStandardsBranch(user);
			m_canAdd = UserUtils.CanAddStandardsBranch(user);
			m_canDelete = UserUtils.CanDeleteStandardsBranch(user);
			m_samplesEditAccess = UserUtils.CanEditStandardsBranchSamples(user);
			m_isSamplesOnly = UserUtils.SamplesOnly(user);
			m_canAddTags = UserUtils.CanAddTagsStandardsBranch(user);
			m_isViewOnly = !m_canEdit && !m_canAdd && !m_canDelete && !m_samplesEditAccess && !m_canAddTags;
			m_canImportTags = UserUtils.HasFullAdminAccess(user) && m_canAddTags;
			navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Standards);

			// A hidden window only updates its flags and nav bar; a visible one is rebuilt or
			// closed.
			if (Visible)
			{
				pantoneLiveStandards1.SetPermissionVariables();
				if (!UserUtils.CanEnterStandardsBranch(ChromaDatabase.GlobalChromaDatabase.User))
				{
					// If prepareClose declines, the window stays open for the new user even though
					// they may not enter.
					if (!prepareClose())
						return;
					Hide();
					// After hiding, the home window is shown only when a form named "HomeWin" is
					// found.
					Form form = Program.FindForm("HomeWin");
					if (form != null)
						form.Show();
				}
				else
				{
					InitializeColorTree(false);
					pantoneLiveStandards1.updateControls();
				}
			}
		}

		bool m_thisWindowHasFocus = false;
		/// <summary>
		/// Re-entry guard shared by the top tab handler and the compare-list data-change handler.
		/// </summary>
		bool m_isLoading = false;
		/// <summary>
		/// -1 means no ink grid row is tracked; InkGridView_Sorted skips its update in that case.
		/// </summary>
		int m_selectedIndex = -1;

		WaitDlg m_waitForKonicaDlg = null;

		Zalterix.ColorLibrary.MeasurementConditionType m_mc = MeasurementConditionType.M2; // defaults to M2
		/// <summary>
		/// Stays Unknown until a caller sets it.
		/// </summary>
		Zalterix.ColorLibrary.IlluminantType m_illum = Zalterix.ColorLibrary.IlluminantType.Unknown;
		Zalterix.ColorLibrary.ObserverType m_obs = Zalterix.ColorLibrary.ObserverType.Unknown;

		List<InMemoryColorRow> m_inMemoryColorList = new List<InMemoryColorRow>();

		private bool nodeExpandingCollapsing = false;
		private TreeNode loadedLibraryNode = null;
		private string CachRenameNodeText = "Default";
		private TreeNode rootTreeNode = null;

		/// <summary>
		/// an integer flag for recording which workbench view to show when re-selecting the black bar through onclick
		/// currently 0 is to show the workbench view
		/// currently 1 is to show the book fields view
		/// </summary>
		int activeWorkbenchView = 0;

		bool m_firstLoad = true;

		/// <summary>
		/// Starts locked; addNewStandardUI also sets LockNotes back to true after adding a
		/// standard.
		/// </summary>
		bool m_lockNotes = true;
		public bool m_bookClicked = false;

		#region drag nodes
		/// <summary>
		/// Null until tree expansion state is saved.
		/// </summary>
		private List<string> m_saveExpandedNodePaths = null;
		private string m_saveSelectedNodePath = string.Empty;
		#endregion

		private TreeNode loadedColorBookNodeEx = null;
		private System.ComponentModel.IContainer components = null;
	}
}
