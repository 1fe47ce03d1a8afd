/*
 * Presents a modal editor for one role: a name, a description and an access level for each area.
 * Each level is picked from a combo box whose items are localized strings, mapped to and from
 * Role.AccessType. The constructor fills the menus and collapses the admin sub-rows, then hides,
 * shows and moves rows for the product edition and demo key read from user settings. Setting the
 * Role property loads a role into the controls; reading it builds a new Role from the current
 * selections and clears the areas the edition does not offer. The admin parent combo and its eight
 * child combos stay in step through one SelectedIndexChanged handler, with m_isLoading shared as a
 * guard so that changes made by code do not re-enter it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.CommonControls;
using System.Collections.Specialized;
using System.Drawing.Drawing2D;
using System.Diagnostics;
namespace telraLor
{
	/// <summary>
	/// Form whose access rows are tagged "parent" or "child" in InitializeComponent. Control names
	/// starting with "admin", together with the "child" tag, decide what the collapse, expand and
	/// parent/child sync loops touch.
	/// </summary>
	public class AdminRoleDlg : Form
	{
		private Tabber m_tabber;
		/// <summary>
		/// True while code, not the user, is changing combo selections;
		/// adminComboBox_SelectedIndexChanged returns early while it is set. Callers save and
		/// restore the old value instead of clearing it, so a nested call such as loadRole into
		/// updateAdminParentFromChildren does not drop the guard early.
		/// </summary>
		private bool m_isLoading = false;
		/// <summary>
		/// Id of the role last loaded through the Role setter, copied unchanged into the Role the
		/// getter builds; it stays 0 if no role was loaded.
		/// </summary>
		private int m_roleId = 0;

		/// <summary>
		/// Names the entered name must not equal, as tested in saveButton_Click; null skips that
		/// test.
		/// </summary>
		private StringCollection m_curNames;
		/// <summary>
		/// Edition flags set in the constructor from ChromaProductType: m_isLite for ChromaMatch
		/// and m_isInk for ChromaInk, so at most one of them is true.
		/// </summary>
		private bool m_isLite, m_isInk;

		/// <summary>
		/// Stored as ints in adminDisclosure.Tag; adminDisclosure_Click reads the Tag back with an
		/// (int) cast to choose between collapse and expand.
		/// </summary>
		private const int CLOSED_TAG = 0;
		private const int OPENED_TAG = 1;
		/// <summary>
		/// Must equal the "child" Tag strings set in InitializeComponent, because the sync and
		/// collapse loops compare against this constant.
		/// </summary>
		private const string CHILD_TAG = "child";

		/// <summary>
		/// Constructor
		/// </summary>
		public AdminRoleDlg(StringCollection curNames)
		{
			InitializeComponent();
			m_tabber = new Tabber(this);
			m_curNames = curNames;							   
			// Fills every access menu and hooks the admin combos to the shared change handler.
			initAccessMenus();
			// Collapses the admin rows: it hides the children, shifts the non-admin rows up, and
			// replaces the designer's string Tag "1" on adminDisclosure with the int CLOSED_TAG,
			// which the (int) cast in adminDisclosure_Click needs.
			closeAdminAccessControls();
			// r is true only for the ChromaMatch edition; it goes to m_isLite and is passed as
			// isLite to the two layout methods.
			bool r = Properties.Settings.UserSettings.ChromaProductType == (int)EProductType.ChromaMatch;
			m_isInk = Properties.Settings.UserSettings.ChromaProductType == (int)EProductType.ChromaInk;
			m_isLite = r;
			// Visibility and then positions are adjusted after the collapse, so the Top values set
			// there are relative to the collapsed layout; expanding later shifts the same
			// non-admin controls down by one fixed offset.
			adjustVisibilityForProductType(r);
			adjustControlLocationForProductType(r);
		}

		/// <summary>
		/// Moves the Standards row, and for ChromaMatch the Match row, so that rows hidden for the
		/// edition leave no gap; editions and keys that match no branch keep the designer
		/// positions.
		/// </summary>
		private void adjustControlLocationForProductType(bool isLite)
		{
			// Row pitches are taken from the spec and press rows. For example, specLabel at Y 10
			// and pressLabel at Y 35 give yDelta 25, so standardsLabel goes 25 px below
			// adminLabel.
			int yDelta = pressLabel.Location.Y - specLabel.Location.Y;
			int yComboboxDelta = pressComboBox.Location.Y - specComboBox.Location.Y;

			// ChromaMatch or ChromaInk without a demo key: Standards moves to the row just under
			// Admin, because adjustVisibilityForProductType hides the spec/press/reports panel and
			// Queries for these editions.
			if ((isLite || m_isInk) && !Properties.Settings.UserSettings.IsDemoKey)
			{
				standardsLabel.Top = adminLabel.Location.Y + yDelta;
				standardsComboBox.Top = adminComboBox.Location.Y + yComboboxDelta;
				
				// Only ChromaMatch shows Match, and it is placed one pitch under the new Standards
				// position.
				if (m_isLite && !Properties.Settings.UserSettings.IsDemoKey)
				{
					matchLabel.Top = standardsLabel.Location.Y + yDelta;
					matchComboBox.Top = standardsComboBox.Location.Y + yComboboxDelta;
				}
			}
			else if (Properties.Settings.UserSettings.ChromaProductType == (int)EProductType.Job && !Properties.Settings.UserSettings.IsDemoKey)
			{
				// Job edition without a demo key: Standards takes the row one pitch above Queries,
				// and Match stays hidden for this edition.
				standardsLabel.Top = queriesLabel.Location.Y - yDelta;
				standardsComboBox.Top = queriesComboBox.Location.Y - yComboboxDelta;
			}
			else if (Properties.Settings.UserSettings.IsDemoKey)
			{
				// With a demo key every row is visible, so Standards sits one pitch above Queries
				// and Match one pitch below it.
				standardsLabel.Top = queriesLabel.Location.Y - yDelta;
				standardsComboBox.Top = queriesComboBox.Location.Y - yComboboxDelta;
				matchLabel.Top = queriesLabel.Location.Y + yDelta; 
				matchComboBox.Top = queriesComboBox.Location.Y + yComboboxDelta;
			}
		}

		/// <summary>
		/// Shows or hides whole rows by edition, and a demo key overrides the edition and shows
		/// everything; isLite carries the same value the constructor stores in m_isLite.
		/// </summary>
		private void adjustVisibilityForProductType(bool isLite)
		{
			bool isDemoKey = Properties.Settings.UserSettings.IsDemoKey;
			if (isLite && !isDemoKey)
			{
				pressSpecReportsPanel.Hide();
				queriesComboBox.Hide();
				queriesLabel.Hide();
				matchLabel.Show();
				matchComboBox.Show();
			}
			else if (m_isInk && !isDemoKey)
			{
				// ChromaInk without a demo key: Spec, Press, Reports, Queries and Match are hidden
				// and set to none, so they add nothing to CheckPrivalages.
				pressSpecReportsPanel.Hide();
				queriesComboBox.Hide();
				queriesLabel.Hide();
				matchLabel.Hide();
				matchComboBox.Hide();
				specComboBox.SelectedItem = Strings.AccessStrings.none;
				pressComboBox.SelectedItem = Strings.AccessStrings.none;
				reportsComboBox.SelectedItem = Strings.AccessStrings.none;
				queriesComboBox.SelectedItem = Strings.AccessStrings.none;
				matchComboBox.SelectedItem = Strings.AccessStrings.none;
			}
			else if (!isLite && !m_isInk && !isDemoKey)
			{
				// Editions other than ChromaMatch and ChromaInk, without a demo key, show the
				// spec/press/reports panel and Queries but hide Match.
				pressSpecReportsPanel.Show();
				queriesComboBox.Show();
				queriesLabel.Show();
				matchLabel.Hide();
				matchComboBox.Hide();
			}
			else if (isDemoKey)
			{
				pressSpecReportsPanel.Show();
				queriesComboBox.Show();
				queriesLabel.Show();
				matchLabel.Show();
				matchComboBox.Show();
			}
		}

		/// <summary>
		/// Populate access levels menus.
		/// </summary>
		private void initAccessMenus()
		{
			// Admin...
			adminComboBox.Items.Clear();
			// Every admin combo gets the same three levels and a default of full; the Clear above
			// also drops the three items the designer loaded from resources into adminComboBox.
			adminComboBox.Items.Add( Strings.AccessStrings.full );
			adminComboBox.Items.Add( Strings.AccessStrings.viewOnly );
			adminComboBox.Items.Add( Strings.AccessStrings.none );
			// The default is selected before the handler is attached on the next line, so filling
			// the menus does not trigger the parent/child sync.
			adminComboBox.SelectedItem = Strings.AccessStrings.full;
			adminComboBox.SelectedIndexChanged += new EventHandler( adminComboBox_SelectedIndexChanged );
			// comboBox_MouseWheel swallows wheel events, so rolling the wheel over a closed combo
			// does not change an access level.
			adminComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );

			adminRolesComboBox.Items.Clear();
			adminRolesComboBox.Items.Add( Strings.AccessStrings.full );
			adminRolesComboBox.Items.Add( Strings.AccessStrings.viewOnly );
			adminRolesComboBox.Items.Add( Strings.AccessStrings.none );
			adminRolesComboBox.SelectedItem = Strings.AccessStrings.full;
			adminRolesComboBox.SelectedIndexChanged += new EventHandler( adminComboBox_SelectedIndexChanged );
			adminRolesComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );

			adminGroupsComboBox.Items.Clear();
			adminGroupsComboBox.Items.Add( Strings.AccessStrings.full );
			adminGroupsComboBox.Items.Add( Strings.AccessStrings.viewOnly );
			adminGroupsComboBox.Items.Add( Strings.AccessStrings.none );
			adminGroupsComboBox.SelectedItem = Strings.AccessStrings.full;
			adminGroupsComboBox.SelectedIndexChanged += new EventHandler( adminComboBox_SelectedIndexChanged );
			adminGroupsComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );

			adminUsersComboBox.Items.Clear();
			adminUsersComboBox.Items.Add( Strings.AccessStrings.full );
			adminUsersComboBox.Items.Add( Strings.AccessStrings.viewOnly );
			adminUsersComboBox.Items.Add( Strings.AccessStrings.none );
			adminUsersComboBox.SelectedItem = Strings.AccessStrings.full;
			adminUsersComboBox.SelectedIndexChanged += new EventHandler( adminComboBox_SelectedIndexChanged );
			adminUsersComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );

			adminTolerancesComboBox.Items.Clear();
			adminTolerancesComboBox.Items.Add( Strings.AccessStrings.full );
			adminTolerancesComboBox.Items.Add( Strings.AccessStrings.viewOnly );
			adminTolerancesComboBox.Items.Add( Strings.AccessStrings.none );
			adminTolerancesComboBox.SelectedItem = Strings.AccessStrings.full;
			adminTolerancesComboBox.SelectedIndexChanged += new EventHandler( adminComboBox_SelectedIndexChanged );
			adminTolerancesComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );
			if ((m_isLite || m_isInk) && !Properties.Settings.UserSettings.IsDemoKey)
				adminTolerancesComboBox.Hide();

			adminScoreCardsComboBox.Items.Clear();
			adminScoreCardsComboBox.Items.Add( Strings.AccessStrings.full );
			adminScoreCardsComboBox.Items.Add( Strings.AccessStrings.viewOnly );
			adminScoreCardsComboBox.Items.Add( Strings.AccessStrings.none );
			adminScoreCardsComboBox.SelectedItem = Strings.AccessStrings.full;
			adminScoreCardsComboBox.SelectedIndexChanged += new EventHandler( adminComboBox_SelectedIndexChanged );
			adminScoreCardsComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );
			if ((m_isLite || m_isInk) && !Properties.Settings.UserSettings.IsDemoKey)
				adminScoreCardsComboBox.Hide();

			adminJobInfoComboBox.Items.Clear();
			adminJobInfoComboBox.Items.Add( Strings.AccessStrings.full );
			adminJobInfoComboBox.Items.Add( Strings.AccessStrings.viewOnly );
			adminJobInfoComboBox.Items.Add( Strings.AccessStrings.none );
			adminJobInfoComboBox.SelectedItem = Strings.AccessStrings.full;
			adminJobInfoComboBox.SelectedIndexChanged += new EventHandler( adminComboBox_SelectedIndexChanged );
			adminJobInfoComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );
			if (m_isInk && !Properties.Settings.UserSettings.IsDemoKey)
				adminJobInfoComboBox.Hide();

			adminColorFieldsComboBox.Items.Clear();
			adminColorFieldsComboBox.Items.Add(Strings.AccessStrings.full);
			adminColorFieldsComboBox.Items.Add(Strings.AccessStrings.viewOnly);
			adminColorFieldsComboBox.Items.Add(Strings.AccessStrings.none);
			adminColorFieldsComboBox.SelectedItem = Strings.AccessStrings.full;
			adminColorFieldsComboBox.SelectedIndexChanged += new EventHandler(adminComboBox_SelectedIndexChanged);
			adminColorFieldsComboBox.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);

			adminPrefsComboBox.Items.Clear();
			adminPrefsComboBox.Items.Add( Strings.AccessStrings.full );
			adminPrefsComboBox.Items.Add( Strings.AccessStrings.viewOnly );
			adminPrefsComboBox.Items.Add( Strings.AccessStrings.none );
			adminPrefsComboBox.SelectedItem = Strings.AccessStrings.full;
			adminPrefsComboBox.SelectedIndexChanged += new EventHandler( adminComboBox_SelectedIndexChanged );
			adminPrefsComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );
			
			// Spec...
			specComboBox.Items.Clear();
			// Non-admin menus have no change handler; only their selected text is read back later
			// through stringToAccessType. Each lists only the levels its area offers, for example
			// four for Spec.
			specComboBox.Items.Add( Strings.AccessStrings.full );
			specComboBox.Items.Add( Strings.AccessStrings.viewAddEdit );
			specComboBox.Items.Add( Strings.AccessStrings.viewOnly );
			specComboBox.Items.Add( Strings.AccessStrings.none );
			specComboBox.SelectedItem = Strings.AccessStrings.full;
			specComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );

			// Press...
			pressComboBox.Items.Clear();
			// Press offers five levels. FullMakeOk and ViewRun come from MasterLocalizationList,
			// as they do in AccessTypeToString and stringToAccessType, so all three places must
			// use the same strings.
			pressComboBox.Items.Add(Strings.MasterLocalizationList.FullMakeOk);
			pressComboBox.Items.Add( Strings.AccessStrings.full );
			pressComboBox.Items.Add(Strings.MasterLocalizationList.ViewRun);
			pressComboBox.Items.Add( Strings.AccessStrings.viewOnly );
			pressComboBox.Items.Add( Strings.AccessStrings.none );
			pressComboBox.SelectedItem = Strings.AccessStrings.full;
			pressComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );

			// Reports...
			reportsComboBox.Items.Clear();
			reportsComboBox.Items.Add( Strings.AccessStrings.full );
			reportsComboBox.Items.Add( Strings.AccessStrings.viewRunRpt );
			reportsComboBox.Items.Add( Strings.AccessStrings.none );
			reportsComboBox.SelectedItem = Strings.AccessStrings.full;
			reportsComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );

			// Standards...
			standardsComboBox.Items.Clear();
			// Standards offers six levels, the longest menu here, including viewAddTags and
			// SamplesOnly.
			standardsComboBox.Items.Add( Strings.AccessStrings.full );
			standardsComboBox.Items.Add( Strings.AccessStrings.viewAddEdit );
			standardsComboBox.Items.Add(Strings.AccessStrings.viewAddTags);
			standardsComboBox.Items.Add( Strings.AccessStrings.SamplesOnly );
			standardsComboBox.Items.Add( Strings.AccessStrings.viewOnly );
			standardsComboBox.Items.Add( Strings.AccessStrings.none );
			standardsComboBox.SelectedItem = Strings.AccessStrings.full;
			standardsComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );

			// Queries...
			queriesComboBox.Items.Clear();
			// Queries offers only full, queryBasic and none.
			queriesComboBox.Items.Add( Strings.AccessStrings.full );
			queriesComboBox.Items.Add( Strings.AccessStrings.queryBasic );
			queriesComboBox.Items.Add( Strings.AccessStrings.none );
			queriesComboBox.SelectedItem = Strings.AccessStrings.full;
			queriesComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );

			// Match...
			matchComboBox.Items.Clear();
			// Match lists none first, unlike the other menus, but still defaults to full.
			matchComboBox.Items.Add( Strings.AccessStrings.none );
			matchComboBox.Items.Add( Strings.AccessStrings.full );
			matchComboBox.Items.Add( Strings.AccessStrings.viewAddEdit );
			matchComboBox.Items.Add( Strings.AccessStrings.ViewAddRun );
			matchComboBox.SelectedItem = Strings.AccessStrings.full;
			matchComboBox.MouseWheel += new MouseEventHandler( comboBox_MouseWheel );
		}

		/// <summary>
		/// Load controls from specified role.
		/// </summary>
		private void loadRole( Role role )
		{
			// Keeps the earlier guard value so it can be restored at the end, even if loadRole
			// runs while a guard is already set.
			bool oldLoading = m_isLoading;
			m_isLoading = true;
			m_roleId					 = role.Id;
			nameTextBox.Text			 = role.Name;
			descTextBox.Text			 = role.Description;

			bool isDemoKey = Properties.Settings.UserSettings.IsDemoKey;
			// Each stored int is cast to Role.AccessType and turned back into its menu text; a
			// value with no case in AccessTypeToString becomes the undefined text, which no menu
			// contains.
			adminComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.AdminAccess);
			adminGroupsComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.AdminGroupsAccess);
			adminRolesComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.AdminRolesAccess);
			adminUsersComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.AdminUsersAccess);
			adminJobInfoComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.AdminJobInfoAccess);
			adminColorFieldsComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.AdminColorFieldsAccess);
			adminPrefsComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.AdminPrefsAccess);
			adminTolerancesComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.AdminTolerancesAccess);
			adminScoreCardsComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.AdminScoreCardsAccess);
			// Recomputes the parent from the eight children, overriding the AdminAccess value just
			// selected: children that all agree give that level, and anything else gives mixed,
			// which is added to adminComboBox.
			updateAdminParentFromChildren();

			standardsComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.StandardsAccess);
			// ChromaMatch without a demo key: the areas this edition hides are shown as none, and
			// only Match is read from the role.
			if (Properties.Settings.UserSettings.ChromaProductType == (int)EProductType.ChromaMatch && !isDemoKey)
			{
				specComboBox.SelectedItem = AccessTypeToString(Role.AccessType.none);
				pressComboBox.SelectedItem = AccessTypeToString(Role.AccessType.none);
				reportsComboBox.SelectedItem = AccessTypeToString(Role.AccessType.none);
				queriesComboBox.SelectedItem = AccessTypeToString(Role.AccessType.none);
				matchComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.MatchAccess);
			}
			else if (m_isInk && !isDemoKey)
			{
				// ChromaInk without a demo key: all five areas outside Admin and Standards show
				// none, whatever the role holds.
				specComboBox.SelectedItem = AccessTypeToString(Role.AccessType.none);
				pressComboBox.SelectedItem = AccessTypeToString(Role.AccessType.none);
				reportsComboBox.SelectedItem = AccessTypeToString(Role.AccessType.none);
				queriesComboBox.SelectedItem = AccessTypeToString(Role.AccessType.none);
				matchComboBox.SelectedItem = AccessTypeToString(Role.AccessType.none);
			}
			else if (!isDemoKey && !m_isInk && !m_isLite)
			{
				// Other editions without a demo key load Spec, Press, Reports and Queries from the
				// role but show Match as none.
				specComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.SpecAccess);
				pressComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.PressAccess);
				reportsComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.ReportsAccess);
				queriesComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.QueriesAccess);
				matchComboBox.SelectedItem = AccessTypeToString(Role.AccessType.none);
			}
			else
			{
				// Demo key, in any edition: every area is read from the role.
				specComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.SpecAccess);
				pressComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.PressAccess);
				reportsComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.ReportsAccess);
				queriesComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.QueriesAccess);
				matchComboBox.SelectedItem = AccessTypeToString((Role.AccessType)role.MatchAccess);
			}
			m_isLoading = oldLoading;
		}

		/// <summary>
		/// Convert an AccessType to a string.
		/// </summary>
		private string AccessTypeToString( Role.AccessType accessType )
		{
			// Maps each enum value to its localized menu text; stringToAccessType is the inverse,
			// and the two must cover the same values. viewAdd is mapped even though no menu here
			// offers it.
			switch (accessType)
			{
				case Role.AccessType.none:
					return Strings.AccessStrings.none;
				case Role.AccessType.viewOnly:
					return Strings.AccessStrings.viewOnly;
				case Role.AccessType.full:
					return Strings.AccessStrings.full;
				case Role.AccessType.viewAdd:
					return Strings.AccessStrings.viewAdd;
				case Role.AccessType.viewAddEdit:
					return Strings.AccessStrings.viewAddEdit;
				case Role.AccessType.viewRunRpt:
					return Strings.AccessStrings.viewRunRpt;
				case Role.AccessType.mixed:
					return Strings.AccessStrings.mixed;
				case Role.AccessType.samplesOnly:
					return Strings.AccessStrings.SamplesOnly;
				case Role.AccessType.ViewRun:
					return Strings.MasterLocalizationList.ViewRun;
				case Role.AccessType.fullMakeOk:
					return Strings.MasterLocalizationList.FullMakeOk;
				case Role.AccessType.querybasic:
					return Strings.AccessStrings.queryBasic;
				case Role.AccessType.ViewAddRun:
					return Strings.AccessStrings.ViewAddRun;
				case Role.AccessType.viewAddTags:
					return Strings.AccessStrings.viewAddTags;

				// Values with no case fail the assert in debug builds and fall back to the
				// undefined text.
				default:
					Debug.Assert(false);
					return Strings.AccessStrings.undefined;
			}
		}

		/// <summary>
		/// Convert a string to an AccessType.
		/// </summary>
		private Role.AccessType stringToAccessType( string str )
		{
			// Compares by string value, because == on two strings is value equality, and tests in
			// a fixed order, so if two localized texts were equal the earlier branch would win. A
			// null selection matches no branch.
			if (str == Strings.AccessStrings.none)
				return Role.AccessType.none;
			else if (str == Strings.AccessStrings.viewOnly)
				return Role.AccessType.viewOnly;
			else if (str == Strings.AccessStrings.full)
				return Role.AccessType.full;
			else if (str == Strings.AccessStrings.viewAdd)
				return Role.AccessType.viewAdd;
			else if (str == Strings.AccessStrings.viewAddEdit)
				return Role.AccessType.viewAddEdit;
			else if (str == Strings.AccessStrings.ViewAddRun)
				return Role.AccessType.ViewAddRun;
			else if (str == Strings.AccessStrings.viewRunRpt)
				return Role.AccessType.viewRunRpt;
			else if (str == Strings.AccessStrings.mixed)
				return Role.AccessType.mixed;
			else if (str == Strings.AccessStrings.SamplesOnly)
				return Role.AccessType.samplesOnly;
			else if (str == Strings.MasterLocalizationList.ViewRun)
				return Role.AccessType.ViewRun;
			else if (str == Strings.MasterLocalizationList.FullMakeOk)
				return Role.AccessType.fullMakeOk;
			else if (str == Strings.AccessStrings.queryBasic)
				return Role.AccessType.querybasic;
			else if (str == Strings.AccessStrings.viewAddTags)
				return Role.AccessType.viewAddTags;

			// Unrecognized text fails the assert in debug builds and yields undefined, which the
			// Role getter then stores as its int.
			Debug.Assert(false);
			return Role.AccessType.undefined;
		}

		/// <summary>
		/// The cast relies on WinForms raising MouseWheel with HandledMouseEventArgs; setting
		/// Handled stops the combo's own wheel handling.
		/// </summary>
		private void comboBox_MouseWheel( object sender, MouseEventArgs e )
		{
			((HandledMouseEventArgs)e).Handled = true;
		}

		/// <summary>
		/// Shared by the admin parent and its eight children. A child change recomputes the parent;
		/// a parent change pushes its level down to every child and drops the mixed item once a
		/// real level is chosen.
		/// </summary>
		private void adminComboBox_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// Ignores changes made by code under the guard, including those made by the two update
			// methods this handler calls.
			if (m_isLoading) return;

			ComboBox comboBox = (ComboBox)sender;
			// The Tag decides the direction of the update; every combo hooked to this handler has
			// a string Tag, either "child" or "parent".
			if ((string)comboBox.Tag == CHILD_TAG)
			{
				updateAdminParentFromChildren();
			}
			else
			{
				updateAdminChildrenFromParent();
				// For example, children at full and viewOnly make the parent mixed. Choosing
				// viewOnly in the parent then sets every child to viewOnly and removes mixed,
				// which stays listed only while it is selected.
				if ((string)adminComboBox.SelectedItem != Strings.AccessStrings.mixed)
				{
					if (adminComboBox.Items.Contains( Strings.AccessStrings.mixed ))
						adminComboBox.Items.Remove(Strings.AccessStrings.mixed);
				}
			}
		}

		/// <summary>
		/// Close the admin access controls.
		/// </summary>
		private void closeAdminAccessControls()
		{
			// Shifts rows by a fixed amount, so it must alternate with openAdminAccessControls;
			// adminDisclosure_Click enforces this through the Tag.
			adminDisclosure.Image = Properties.Resources.disclosure_closed;
			adminDisclosure.Tag = CLOSED_TAG;

			// offsetY is the height of the child block, from the bottom of the Admin combo to the
			// bottom of the ScoreCards combo. With bottoms at 40 and 240, every non-admin control
			// moves up 200 px.
			int offsetY = adminScoreCardsComboBox.Bottom - adminComboBox.Bottom;
			for (int i = 0; i < accessPanel.Controls.Count; i++)
			{
				// Controls whose names start with "admin" never move: the parent row and the
				// disclosure button stay put, and child rows are only hidden.
				// pressSpecReportsPanel is a single control here, so its inner rows move with it.
				if (accessPanel.Controls[i].Name.StartsWith( "admin" ))
				{
					// Only admin controls tagged "child" are hidden; label3 is named
					// adminColorFieldsLabel in InitializeComponent, so this test catches it too.
					if (accessPanel.Controls[i].Tag is string && (string)accessPanel.Controls[i].Tag == CHILD_TAG)
						accessPanel.Controls[i].Hide();
				}
				else
				{
					accessPanel.Controls[i].Location = new Point( accessPanel.Controls[i].Left, accessPanel.Controls[i].Top - offsetY );
				}
			}
		}

		/// <summary>
		/// Open the admin access controls.
		/// </summary>
		private void openAdminAccessControls()
		{
			// Mirrors closeAdminAccessControls with the same offsetY added instead of subtracted,
			// so one close followed by one open returns every non-admin control to its place.
			adminDisclosure.Image = Properties.Resources.disclosure_opened;
			adminDisclosure.Tag = OPENED_TAG;

			int offsetY = adminScoreCardsComboBox.Bottom - adminComboBox.Bottom;
			for (int i = 0; i < accessPanel.Controls.Count; i++)
			{
				if (accessPanel.Controls[i].Name.StartsWith( "admin" ))
				{
					// Skipped rows were hidden by the constructor's collapse and stay hidden,
					// because nothing else shows them.
					if((m_isLite || m_isInk) && (accessPanel.Controls[i].Name.StartsWith("adminScoreCard") || accessPanel.Controls[i].Name.StartsWith("adminTolerances"))) // do not show these fields in ChromaMatch and ChromaInk products
						continue;

					if (m_isInk && (accessPanel.Controls[i].Name.StartsWith("adminJobInfo"))) // do not show Job Info field in ChromaInk products
						continue;

					if (accessPanel.Controls[i].Tag is string && (string)accessPanel.Controls[i].Tag == CHILD_TAG)
					{
						accessPanel.Controls[i].Show();
					}
				}
				else
				{
					accessPanel.Controls[i].Location = new Point( accessPanel.Controls[i].Left, accessPanel.Controls[i].Top + offsetY );
				}
			}
		}

		/// <summary>
		/// Open/close the admin access controls.
		/// </summary>
		private void adminDisclosure_Click( object sender, System.EventArgs e )
		{
			// The Tag is an int here only because the constructor's collapse has already replaced
			// the designer's string value.
			bool isOpen = (int)adminDisclosure.Tag == OPENED_TAG;
			if (isOpen)
				closeAdminAccessControls();
			else
				openAdminAccessControls();
		}

		/// <summary>
		/// Modify admin parent based on children.
		/// </summary>
		private void updateAdminParentFromChildren()
		{
			// The guard is raised because setting adminComboBox.SelectedItem below fires the
			// shared change handler.
			bool savedIsLoading = m_isLoading;
			m_isLoading = true;

			// Starts as mixed and becomes full, viewOnly or none only when all eight children
			// agree, hidden ones included. For example, seven children at full with Groups at none
			// leave it mixed.
			Role.AccessType adminAccess = Role.AccessType.mixed;
			Role.AccessType groupsAccess = stringToAccessType( (string)adminGroupsComboBox.SelectedItem );
			Role.AccessType rolesAccess = stringToAccessType( (string)adminRolesComboBox.SelectedItem );
			Role.AccessType usersAccess = stringToAccessType( (string)adminUsersComboBox.SelectedItem );
			Role.AccessType infoAccess = stringToAccessType( (string)adminJobInfoComboBox.SelectedItem );
			Role.AccessType colorFieldsAccess = stringToAccessType( (string)adminColorFieldsComboBox.SelectedItem );
			Role.AccessType prefsAccess = stringToAccessType( (string)adminPrefsComboBox.SelectedItem );
			Role.AccessType tolerancesAccess = stringToAccessType( (string)adminTolerancesComboBox.SelectedItem );
			Role.AccessType scoreCardsAccess = stringToAccessType( (string)adminScoreCardsComboBox.SelectedItem );

			Role.AccessType queriesAccess = stringToAccessType( (string)queriesComboBox.SelectedItem );

			if (groupsAccess == Role.AccessType.full && 
				rolesAccess == Role.AccessType.full &&
				usersAccess == Role.AccessType.full &&
				infoAccess == Role.AccessType.full &&
				colorFieldsAccess == Role.AccessType.full &&
				prefsAccess == Role.AccessType.full &&
				tolerancesAccess == Role.AccessType.full &&
				scoreCardsAccess == Role.AccessType.full)
			{
				adminAccess = Role.AccessType.full;
			}
			else if (groupsAccess == Role.AccessType.viewOnly && 
				rolesAccess == Role.AccessType.viewOnly &&
				usersAccess == Role.AccessType.viewOnly &&
				infoAccess == Role.AccessType.viewOnly &&
				colorFieldsAccess == Role.AccessType.viewOnly &&
				prefsAccess == Role.AccessType.viewOnly &&
				tolerancesAccess == Role.AccessType.viewOnly &&
				scoreCardsAccess == Role.AccessType.viewOnly)
			{
				adminAccess = Role.AccessType.viewOnly;
			}
			else if (groupsAccess == Role.AccessType.none && 
				rolesAccess == Role.AccessType.none &&
				usersAccess == Role.AccessType.none &&
				infoAccess == Role.AccessType.none &&
				colorFieldsAccess == Role.AccessType.none &&
				prefsAccess == Role.AccessType.none &&
				tolerancesAccess == Role.AccessType.none &&
				scoreCardsAccess == Role.AccessType.none)
			{
				adminAccess = Role.AccessType.none;
			}

			// mixed is inserted at index 0 only when it is absent, so it never appears twice;
			// Remove does nothing when the item is not in the list.
			if (adminAccess == Role.AccessType.mixed)
			{
				if (!adminComboBox.Items.Contains( Strings.AccessStrings.mixed ))
					adminComboBox.Items.Insert( 0, Strings.AccessStrings.mixed );
			}
			else
			{
				adminComboBox.Items.Remove( Strings.AccessStrings.mixed );
			}
			adminComboBox.SelectedItem = AccessTypeToString( adminAccess );

			m_isLoading = savedIsLoading;
		}

		/// <summary>
		/// Modify admin children based on parent.
		/// </summary>
		private void updateAdminChildrenFromParent()
		{
			// The guard is raised so that each child selection set here does not call back into
			// updateAdminParentFromChildren.
			bool savedIsLoading = m_isLoading;
			m_isLoading = true;

			ComboBox comboBox = adminComboBox;
			for (int i = 0; i < accessPanel.Controls.Count; i++)
			{
				// Only ComboBoxes named "admin..." with the child Tag are changed, which leaves
				// out adminComboBox (tagged parent) and all labels.
				if (accessPanel.Controls[i].Name.StartsWith( "admin" ) &&
					accessPanel.Controls[i] is ComboBox &&
					accessPanel.Controls[i].Tag is string && (string)accessPanel.Controls[i].Tag == CHILD_TAG)
				{
					ComboBox c = (ComboBox)accessPanel.Controls[i];

					// The parent is read again for each child; mixed, or any other value, matches
					// no case and leaves the children unchanged.
					switch (stringToAccessType( (string)comboBox.SelectedItem ))
					{
						// full re-adds the full item at index 0 if an earlier viewOnly removed it,
						// which restores the order full, viewOnly, none.
						case Role.AccessType.full:
							if (!c.Items.Contains( Strings.AccessStrings.full ))
								c.Items.Insert( 0, Strings.AccessStrings.full );
							c.SelectedItem = Strings.AccessStrings.full;
							c.Enabled = true;
							break;
						// viewOnly removes full from each child, capping the children at viewOnly
						// until the parent is set to full again.
						case Role.AccessType.viewOnly:
							if (c.Items.Contains( Strings.AccessStrings.full ))
								c.Items.Remove( Strings.AccessStrings.full );
							c.SelectedItem = Strings.AccessStrings.viewOnly;
							c.Enabled = true;
							break;
						// none selects none and disables each child, so the user cannot raise a
						// child while the parent is none.
						case Role.AccessType.none:
							c.SelectedItem = Strings.AccessStrings.none;
							c.Enabled = false;
							break;
					}
				}
			}

			m_isLoading = savedIsLoading;
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			// saveButton has no DialogResult of its own (Mono closes a modal form once a button's
			// result reaches it), so a failed check keeps the form open and only the last branch
			// sets OK. A name of only spaces passes this length test.
			if (nameTextBox.TextLength < 1)
			{
				MessageBox.Show(Strings.MessageBoxStrings.EnterName);
				DialogResult = System.Windows.Forms.DialogResult.None;
			}
			else
				if (m_curNames != null && m_curNames.Contains(nameTextBox.Text))
				{
					// Contains is an exact, case-sensitive match, so a different capitalization of
					// an existing name passes this check.
					MessageBox.Show(Strings.MessageBoxStrings.DifferentName);
					DialogResult = System.Windows.Forms.DialogResult.None;
				}
				else
					if (!CheckPrivalages())
					{
						MessageBox.Show(Strings.MessageBoxStrings.MustHaveAtLeastOneAccessiblePrivilege);
						DialogResult = System.Windows.Forms.DialogResult.None;
					}
					else
						DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// Returns true as soon as any of the fifteen access combos holds something other than
		/// none, hidden combos included, and mixed counts as a privilege; only all fifteen at none
		/// gives false.
		/// </summary>
		private bool CheckPrivalages()
		{
			if ((string)adminComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)adminRolesComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)adminGroupsComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)adminUsersComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)adminTolerancesComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)adminScoreCardsComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)adminJobInfoComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)adminColorFieldsComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)adminPrefsComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)specComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)pressComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)reportsComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)standardsComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if ((string)queriesComboBox.SelectedItem != Strings.AccessStrings.none)
				return true;
			if((string)matchComboBox.SelectedItem !=Strings.AccessStrings.none)
				return true;
			return false;
		}

		/// <summary>
		/// Property: Role
		/// </summary>
		public Role Role
		{
			get
			{
				// Every read builds a new Role from the current control state; nothing is cached
				// between reads.
				Role role = new Role();
				role.Id					 = m_roleId;
				role.Name				 = nameTextBox.Text;
				role.Description		 = descTextBox.Text;
				// AdminAccess is stored as mixed when the children differ, since that is the
				// parent's selected text.
				role.AdminAccess		   = (int)stringToAccessType( (string)adminComboBox.SelectedItem );
				role.AdminGroupsAccess	 = (int)stringToAccessType( (string)adminGroupsComboBox.SelectedItem );
				role.AdminRolesAccess	  = (int)stringToAccessType( (string)adminRolesComboBox.SelectedItem );
				role.AdminUsersAccess	  = (int)stringToAccessType( (string)adminUsersComboBox.SelectedItem );
				
				// ChromaInk without a demo key forces Job Info, and below it Tolerances and Score
				// Cards, to none, whatever their hidden combos hold.
				if (Properties.Settings.UserSettings.ChromaProductType == (int)EProductType.ChromaInk && !Properties.Settings.UserSettings.IsDemoKey)
					role.AdminJobInfoAccess = (int)Role.AccessType.none;
				else
					role.AdminJobInfoAccess = (int)stringToAccessType((string)adminJobInfoComboBox.SelectedItem);

				role.AdminColorFieldsAccess = (int)stringToAccessType( (string)adminColorFieldsComboBox.SelectedItem );
				role.AdminPrefsAccess	   = (int)stringToAccessType( (string)adminPrefsComboBox.SelectedItem );
				
				if (Properties.Settings.UserSettings.ChromaProductType == (int)EProductType.ChromaInk && !Properties.Settings.UserSettings.IsDemoKey)
					role.AdminTolerancesAccess = (int)Role.AccessType.none;
				else
					role.AdminTolerancesAccess = (int)stringToAccessType((string)adminTolerancesComboBox.SelectedItem);

				if (Properties.Settings.UserSettings.ChromaProductType == (int)EProductType.ChromaInk && !Properties.Settings.UserSettings.IsDemoKey)
					role.AdminScoreCardsAccess = (int)Role.AccessType.none;
				else
					role.AdminScoreCardsAccess = (int)stringToAccessType((string)adminScoreCardsComboBox.SelectedItem);

				role.MatchAccess = (int)stringToAccessType((string)matchComboBox.SelectedItem);
				role.StandardsAccess	   = (int)stringToAccessType( (string)standardsComboBox.SelectedItem );
				role.SpecAccess			= (int)stringToAccessType( (string)specComboBox.SelectedItem );
				role.PressAccess		   = (int)stringToAccessType( (string)pressComboBox.SelectedItem );
				role.ReportsAccess		 = (int)stringToAccessType( (string)reportsComboBox.SelectedItem );
				role.QueriesAccess		 = (int)stringToAccessType( (string)queriesComboBox.SelectedItem );

				// With a demo key the selections are returned as shown, without the per-edition
				// clearing below.
				if (Properties.Settings.UserSettings.IsDemoKey)
					return role;

				// ChromaMatch clears Spec, Press, Reports and Queries. ChromaInk clears those and
				// Match. Every other edition clears Match.
				if (Properties.Settings.UserSettings.ChromaProductType == (int)EProductType.ChromaMatch)
				{
					role.SpecAccess = (int)Role.AccessType.none;
					role.PressAccess = (int)Role.AccessType.none;
					role.ReportsAccess = (int)Role.AccessType.none;
					role.QueriesAccess = (int)Role.AccessType.none;
				}
				else if (Properties.Settings.UserSettings.ChromaProductType == (int)EProductType.ChromaInk)
				{
					role.SpecAccess = (int)Role.AccessType.none;
					role.PressAccess = (int)Role.AccessType.none;
					role.ReportsAccess = (int)Role.AccessType.none;
					role.QueriesAccess = (int)Role.AccessType.none;
					role.MatchAccess = (int)Role.AccessType.none;
				}
				else
				{
					role.MatchAccess = (int)Role.AccessType.none;
				}
				return role;
			}

			set
			{
				// Loading runs under the m_isLoading guard, so assigning a role does not push the
				// parent's level down; the children keep the role's exact values.
				loadRole( value );
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so the null test skips it and only
			// base.Dispose runs.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminRoleDlg));
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.accessPanel = new System.Windows.Forms.Panel();
			this.adminColorFieldsComboBox = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pressSpecReportsPanel = new System.Windows.Forms.Panel();
			this.specLabel = new System.Windows.Forms.Label();
			this.specComboBox = new System.Windows.Forms.ComboBox();
			this.pressLabel = new System.Windows.Forms.Label();
			this.pressComboBox = new System.Windows.Forms.ComboBox();
			this.reportsLabel = new System.Windows.Forms.Label();
			this.reportsComboBox = new System.Windows.Forms.ComboBox();
			this.matchLabel = new System.Windows.Forms.Label();
			this.matchComboBox = new System.Windows.Forms.ComboBox();
			this.queriesLabel = new System.Windows.Forms.Label();
			this.queriesComboBox = new System.Windows.Forms.ComboBox();
			this.standardsComboBox = new System.Windows.Forms.ComboBox();
			this.standardsLabel = new System.Windows.Forms.Label();
			this.adminPrefsComboBox = new System.Windows.Forms.ComboBox();
			this.adminPrefsLabel = new System.Windows.Forms.Label();
			this.adminJobInfoComboBox = new System.Windows.Forms.ComboBox();
			this.adminJobInfoLabel = new System.Windows.Forms.Label();
			this.adminScoreCardsComboBox = new System.Windows.Forms.ComboBox();
			this.adminScoreCardsLabel = new System.Windows.Forms.Label();
			this.adminTolerancesComboBox = new System.Windows.Forms.ComboBox();
			this.adminTolerancesLabel = new System.Windows.Forms.Label();
			this.adminUsersComboBox = new System.Windows.Forms.ComboBox();
			this.adminUsersLabel = new System.Windows.Forms.Label();
			this.adminGroupsComboBox = new System.Windows.Forms.ComboBox();
			this.adminGroupsLabel = new System.Windows.Forms.Label();
			this.adminRolesComboBox = new System.Windows.Forms.ComboBox();
			this.adminRolesLabel = new System.Windows.Forms.Label();
			this.adminComboBox = new System.Windows.Forms.ComboBox();
			this.adminLabel = new System.Windows.Forms.Label();
			this.adminDisclosure = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.label16 = new System.Windows.Forms.Label();
			this.descTextBox = new System.Windows.Forms.TextBox();
			this.accessPanel.SuspendLayout();
			this.pressSpecReportsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// nameTextBox
			// 
			resources.ApplyResources(this.nameTextBox, "nameTextBox");
			this.nameTextBox.Name = "nameTextBox";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// accessPanel
			// 
			resources.ApplyResources(this.accessPanel, "accessPanel");
			this.accessPanel.BackColor = System.Drawing.Color.White;
			this.accessPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.accessPanel.Controls.Add(this.adminColorFieldsComboBox);
			this.accessPanel.Controls.Add(this.label3);
			this.accessPanel.Controls.Add(this.pressSpecReportsPanel);
			this.accessPanel.Controls.Add(this.matchLabel);
			this.accessPanel.Controls.Add(this.matchComboBox);
			this.accessPanel.Controls.Add(this.queriesLabel);
			this.accessPanel.Controls.Add(this.queriesComboBox);
			this.accessPanel.Controls.Add(this.standardsComboBox);
			this.accessPanel.Controls.Add(this.standardsLabel);
			this.accessPanel.Controls.Add(this.adminPrefsComboBox);
			this.accessPanel.Controls.Add(this.adminPrefsLabel);
			this.accessPanel.Controls.Add(this.adminJobInfoComboBox);
			this.accessPanel.Controls.Add(this.adminJobInfoLabel);
			this.accessPanel.Controls.Add(this.adminScoreCardsComboBox);
			this.accessPanel.Controls.Add(this.adminScoreCardsLabel);
			this.accessPanel.Controls.Add(this.adminTolerancesComboBox);
			this.accessPanel.Controls.Add(this.adminTolerancesLabel);
			this.accessPanel.Controls.Add(this.adminUsersComboBox);
			this.accessPanel.Controls.Add(this.adminUsersLabel);
			this.accessPanel.Controls.Add(this.adminGroupsComboBox);
			this.accessPanel.Controls.Add(this.adminGroupsLabel);
			this.accessPanel.Controls.Add(this.adminRolesComboBox);
			this.accessPanel.Controls.Add(this.adminRolesLabel);
			this.accessPanel.Controls.Add(this.adminComboBox);
			this.accessPanel.Controls.Add(this.adminLabel);
			this.accessPanel.Controls.Add(this.adminDisclosure);
			this.accessPanel.Name = "accessPanel";
			// 
			// adminColorFieldsComboBox
			// 
			resources.ApplyResources(this.adminColorFieldsComboBox, "adminColorFieldsComboBox");
			this.adminColorFieldsComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.adminColorFieldsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.adminColorFieldsComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.adminColorFieldsComboBox.FormattingEnabled = true;
			this.adminColorFieldsComboBox.Name = "adminColorFieldsComboBox";
			this.adminColorFieldsComboBox.Tag = "child";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "adminColorFieldsLabel"; // an admin child: the collapse hides the controls named "admin..." tagged "child"
			this.label3.Tag = "child";
			// 
			// pressSpecReportsPanel
			// 
			resources.ApplyResources(this.pressSpecReportsPanel, "pressSpecReportsPanel");
			this.pressSpecReportsPanel.Controls.Add(this.specLabel);
			this.pressSpecReportsPanel.Controls.Add(this.specComboBox);
			this.pressSpecReportsPanel.Controls.Add(this.pressLabel);
			this.pressSpecReportsPanel.Controls.Add(this.pressComboBox);
			this.pressSpecReportsPanel.Controls.Add(this.reportsLabel);
			this.pressSpecReportsPanel.Controls.Add(this.reportsComboBox);
			this.pressSpecReportsPanel.Name = "pressSpecReportsPanel";
			// 
			// specLabel
			// 
			resources.ApplyResources(this.specLabel, "specLabel");
			this.specLabel.Name = "specLabel";
			this.specLabel.Tag = "parent";
			// 
			// specComboBox
			// 
			resources.ApplyResources(this.specComboBox, "specComboBox");
			this.specComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.specComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.specComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.specComboBox.FormattingEnabled = true;
			this.specComboBox.Name = "specComboBox";
			this.specComboBox.Tag = "parent";
			// 
			// pressLabel
			// 
			resources.ApplyResources(this.pressLabel, "pressLabel");
			this.pressLabel.Name = "pressLabel";
			this.pressLabel.Tag = "parent";
			// 
			// pressComboBox
			// 
			resources.ApplyResources(this.pressComboBox, "pressComboBox");
			this.pressComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pressComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pressComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.pressComboBox.FormattingEnabled = true;
			this.pressComboBox.Name = "pressComboBox";
			this.pressComboBox.Tag = "parent";
			// 
			// reportsLabel
			// 
			resources.ApplyResources(this.reportsLabel, "reportsLabel");
			this.reportsLabel.Name = "reportsLabel";
			this.reportsLabel.Tag = "parent";
			// 
			// reportsComboBox
			// 
			resources.ApplyResources(this.reportsComboBox, "reportsComboBox");
			this.reportsComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.reportsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.reportsComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.reportsComboBox.FormattingEnabled = true;
			this.reportsComboBox.Name = "reportsComboBox";
			this.reportsComboBox.Tag = "parent";
			// 
			// matchLabel
			// 
			resources.ApplyResources(this.matchLabel, "matchLabel");
			this.matchLabel.Name = "matchLabel";
			this.matchLabel.Tag = "parent";
			// 
			// matchComboBox
			// 
			resources.ApplyResources(this.matchComboBox, "matchComboBox");
			this.matchComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.matchComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.matchComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.matchComboBox.FormattingEnabled = true;
			this.matchComboBox.Name = "matchComboBox";
			this.matchComboBox.Tag = "parent";
			// 
			// queriesLabel
			// 
			resources.ApplyResources(this.queriesLabel, "queriesLabel");
			this.queriesLabel.Name = "queriesLabel";
			this.queriesLabel.Tag = "parent";
			// 
			// queriesComboBox
			// 
			resources.ApplyResources(this.queriesComboBox, "queriesComboBox");
			this.queriesComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.queriesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.queriesComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.queriesComboBox.FormattingEnabled = true;
			this.queriesComboBox.Name = "queriesComboBox";
			this.queriesComboBox.Tag = "parent";
			// 
			// standardsComboBox
			// 
			resources.ApplyResources(this.standardsComboBox, "standardsComboBox");
			this.standardsComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.standardsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.standardsComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.standardsComboBox.FormattingEnabled = true;
			this.standardsComboBox.Name = "standardsComboBox";
			this.standardsComboBox.Tag = "parent";
			// 
			// standardsLabel
			// 
			resources.ApplyResources(this.standardsLabel, "standardsLabel");
			this.standardsLabel.Name = "standardsLabel";
			this.standardsLabel.Tag = "parent";
			// 
			// adminPrefsComboBox
			// 
			resources.ApplyResources(this.adminPrefsComboBox, "adminPrefsComboBox");
			this.adminPrefsComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.adminPrefsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.adminPrefsComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.adminPrefsComboBox.FormattingEnabled = true;
			this.adminPrefsComboBox.Name = "adminPrefsComboBox";
			this.adminPrefsComboBox.Tag = "child";
			// 
			// adminPrefsLabel
			// 
			resources.ApplyResources(this.adminPrefsLabel, "adminPrefsLabel");
			this.adminPrefsLabel.Name = "adminPrefsLabel";
			this.adminPrefsLabel.Tag = "child";
			// 
			// adminJobInfoComboBox
			// 
			resources.ApplyResources(this.adminJobInfoComboBox, "adminJobInfoComboBox");
			this.adminJobInfoComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.adminJobInfoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.adminJobInfoComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.adminJobInfoComboBox.FormattingEnabled = true;
			this.adminJobInfoComboBox.Name = "adminJobInfoComboBox";
			this.adminJobInfoComboBox.Tag = "child";
			// 
			// adminJobInfoLabel
			// 
			resources.ApplyResources(this.adminJobInfoLabel, "adminJobInfoLabel");
			this.adminJobInfoLabel.Name = "adminJobInfoLabel";
			this.adminJobInfoLabel.Tag = "child";
			// 
			// adminScoreCardsComboBox
			// 
			resources.ApplyResources(this.adminScoreCardsComboBox, "adminScoreCardsComboBox");
			this.adminScoreCardsComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.adminScoreCardsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.adminScoreCardsComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.adminScoreCardsComboBox.FormattingEnabled = true;
			this.adminScoreCardsComboBox.Name = "adminScoreCardsComboBox";
			this.adminScoreCardsComboBox.Tag = "child";
			// 
			// adminScoreCardsLabel
			// 
			resources.ApplyResources(this.adminScoreCardsLabel, "adminScoreCardsLabel");
			this.adminScoreCardsLabel.Name = "adminScoreCardsLabel";
			this.adminScoreCardsLabel.Tag = "child";
			// 
			// adminTolerancesComboBox
			// 
			resources.ApplyResources(this.adminTolerancesComboBox, "adminTolerancesComboBox");
			this.adminTolerancesComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.adminTolerancesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.adminTolerancesComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.adminTolerancesComboBox.FormattingEnabled = true;
			this.adminTolerancesComboBox.Name = "adminTolerancesComboBox";
			this.adminTolerancesComboBox.Tag = "child";
			// 
			// adminTolerancesLabel
			// 
			resources.ApplyResources(this.adminTolerancesLabel, "adminTolerancesLabel");
			this.adminTolerancesLabel.Name = "adminTolerancesLabel";
			this.adminTolerancesLabel.Tag = "child";
			// 
			// adminUsersComboBox
			// 
			resources.ApplyResources(this.adminUsersComboBox, "adminUsersComboBox");
			this.adminUsersComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.adminUsersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.adminUsersComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.adminUsersComboBox.FormattingEnabled = true;
			this.adminUsersComboBox.Name = "adminUsersComboBox";
			this.adminUsersComboBox.Tag = "child";
			// 
			// adminUsersLabel
			// 
			resources.ApplyResources(this.adminUsersLabel, "adminUsersLabel");
			this.adminUsersLabel.Name = "adminUsersLabel";
			this.adminUsersLabel.Tag = "child";
			// 
			// adminGroupsComboBox
			// 
			resources.ApplyResources(this.adminGroupsComboBox, "adminGroupsComboBox");
			this.adminGroupsComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.adminGroupsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.adminGroupsComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.adminGroupsComboBox.FormattingEnabled = true;
			this.adminGroupsComboBox.Name = "adminGroupsComboBox";
			this.adminGroupsComboBox.Tag = "child";
			// 
			// adminGroupsLabel
			// 
			resources.ApplyResources(this.adminGroupsLabel, "adminGroupsLabel");
			this.adminGroupsLabel.Name = "adminGroupsLabel";
			this.adminGroupsLabel.Tag = "child";
			// 
			// adminRolesComboBox
			// 
			resources.ApplyResources(this.adminRolesComboBox, "adminRolesComboBox");
			this.adminRolesComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.adminRolesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.adminRolesComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.adminRolesComboBox.FormattingEnabled = true;
			this.adminRolesComboBox.Name = "adminRolesComboBox";
			this.adminRolesComboBox.Tag = "child";
			// 
			// adminRolesLabel
			// 
			resources.ApplyResources(this.adminRolesLabel, "adminRolesLabel");
			this.adminRolesLabel.Name = "adminRolesLabel";
			this.adminRolesLabel.Tag = "child";
			// 
			// adminComboBox
			// 
			resources.ApplyResources(this.adminComboBox, "adminComboBox");
			this.adminComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.adminComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.adminComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.adminComboBox.FormattingEnabled = true;
			this.adminComboBox.Items.AddRange(new object[] {
            resources.GetString("adminComboBox.Items"),
            resources.GetString("adminComboBox.Items1"),
            resources.GetString("adminComboBox.Items2")});
			this.adminComboBox.Name = "adminComboBox";
			this.adminComboBox.Tag = "parent";
			// 
			// adminLabel
			// 
			resources.ApplyResources(this.adminLabel, "adminLabel");
			this.adminLabel.Name = "adminLabel";
			this.adminLabel.Tag = "parent";
			// 
			// adminDisclosure
			// 
			resources.ApplyResources(this.adminDisclosure, "adminDisclosure");
			this.adminDisclosure.BackColor = System.Drawing.Color.Transparent;
			this.adminDisclosure.Cursor = System.Windows.Forms.Cursors.Hand;
			this.adminDisclosure.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.adminDisclosure.FlatAppearance.BorderSize = 0;
			this.adminDisclosure.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.adminDisclosure.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.adminDisclosure.ForeColor = System.Drawing.Color.Gainsboro;
			this.adminDisclosure.Image = global::telraLor.Properties.Resources.disclosure_opened;
			this.adminDisclosure.Name = "adminDisclosure";
			this.adminDisclosure.Tag = "1";
			this.adminDisclosure.UseVisualStyleBackColor = false;
			this.adminDisclosure.Click += new System.EventHandler(this.adminDisclosure_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// saveButton
			// 
			resources.ApplyResources(this.saveButton, "saveButton");
			this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.saveButton.DialogResult = System.Windows.Forms.DialogResult.None; // saveButton_Click sets OK once accepted (Mono closes on a button's own result)
			this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.saveButton.Name = "saveButton";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// descTextBox
			// 
			resources.ApplyResources(this.descTextBox, "descTextBox");
			this.descTextBox.Name = "descTextBox";
			// 
			// AdminRoleDlg
			// 
			this.AcceptButton = this.saveButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.label16);
			this.Controls.Add(this.descTextBox);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.accessPanel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.nameTextBox);
			this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AdminRoleDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.accessPanel.ResumeLayout(false);
			this.accessPanel.PerformLayout();
			this.pressSpecReportsPanel.ResumeLayout(false);
			this.pressSpecReportsPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// The collapse, expand and sync loops walk only this panel's direct Controls, so nested
		/// panels count as single controls.
		/// </summary>
		private System.Windows.Forms.Panel accessPanel;
		/// <summary>
		/// Its Tag holds CLOSED_TAG or OPENED_TAG once the constructor has run.
		/// </summary>
		private System.Windows.Forms.Button adminDisclosure;
		private System.Windows.Forms.Label adminLabel;
		private System.Windows.Forms.ComboBox standardsComboBox;
		private System.Windows.Forms.Label standardsLabel;
		private System.Windows.Forms.ComboBox reportsComboBox;
		private System.Windows.Forms.Label reportsLabel;
		private System.Windows.Forms.ComboBox pressComboBox;
		private System.Windows.Forms.Label pressLabel;
		private System.Windows.Forms.ComboBox specComboBox;
		private System.Windows.Forms.Label specLabel;
		private System.Windows.Forms.ComboBox adminPrefsComboBox;
		private System.Windows.Forms.Label adminPrefsLabel;
		private System.Windows.Forms.ComboBox adminJobInfoComboBox;
		private System.Windows.Forms.Label adminJobInfoLabel;
		private System.Windows.Forms.ComboBox adminScoreCardsComboBox;
		private System.Windows.Forms.Label adminScoreCardsLabel;
		private System.Windows.Forms.ComboBox adminTolerancesComboBox;
		private System.Windows.Forms.Label adminTolerancesLabel;
		private System.Windows.Forms.ComboBox adminUsersComboBox;
		private System.Windows.Forms.Label adminUsersLabel;
		private System.Windows.Forms.ComboBox adminGroupsComboBox;
		private System.Windows.Forms.Label adminGroupsLabel;
		private System.Windows.Forms.ComboBox adminRolesComboBox;
		private System.Windows.Forms.Label adminRolesLabel;
		/// <summary>
		/// Admin parent combo; its Items gain and lose the mixed entry at run time, so its item
		/// count is not fixed.
		/// </summary>
		private System.Windows.Forms.ComboBox adminComboBox;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox descTextBox;
		private System.Windows.Forms.Label queriesLabel;
		private System.Windows.Forms.ComboBox queriesComboBox;
		private System.Windows.Forms.Label matchLabel;
		private System.Windows.Forms.ComboBox matchComboBox;
		/// <summary>
		/// Holds the Spec, Press and Reports rows, so hiding or moving it handles all three at
		/// once.
		/// </summary>
		private System.Windows.Forms.Panel pressSpecReportsPanel;
		private System.Windows.Forms.ComboBox adminColorFieldsComboBox;
		/// <summary>
		/// Its Name is set to adminColorFieldsLabel in InitializeComponent, so the name-based loops
		/// treat it as the Color Fields child label.
		/// </summary>
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.IContainer components = null;
	}
}
