/*
 * Holds the state and the read-only interface of a user control for choosing and editing a job's
 * ink specifications, with sections for substrate, solids, tints, overprints, gray balance and G7.
 * Per-section colour lists, flags for which sections are shown, anilox lookup tables and a process
 * colour profile are kept in fields for the rest of the class to fill and read. Callers read the
 * chosen standard and backer from two combo boxes through properties that fall back to an empty
 * string when no string item is selected. Callers can also ask whether any solid row carries a
 * process colour, and can subscribe to two events about ink and colour bar changes.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.CommonControls;
using telraLor.Common;


namespace telraLor
{
	public partial class SpecJobInksPanel : UserControl
	{

        #region Members
        /// <summary>
        /// Declared with the standard EventHandler signature, so subscribers get a sender and an
        /// EventArgs and must read the panel's properties to see what changed.
        /// </summary>
        public event EventHandler InksChanged;
        public event EventHandler ColorBarChanged;
        /// <summary>
        /// Fixed cap of 100 colours per menu; being const, its value is compiled into every use.
        /// </summary>
        private const int MAX_MENU_COLORS = 100;
        private List<ColorObject> m_substrateList;
        /// <summary>
        /// Each field below is an array whose elements are separate lists; every element starts
        /// null until assigned, so code reading an element must allow for null before it is filled.
        /// </summary>
        private List<ColorObject>[] m_solidLists;
        private List<ColorObject>[] m_overprintLists;
        private List<ColorObject>[] m_grayBalLists;
        private List<ColorObject>[] m_g7Lists;
        /// <summary>
        /// All six visibility flags start false by C# default, so each section counts as hidden
        /// until its flag is set.
        /// </summary>
        private bool m_showSubstrate;
        private bool m_showSolids;
        private bool m_showTints;
        private bool m_showOverprints;
        private bool m_showGrayBalance;
        private bool m_showG7;
        /// <summary>
        /// Vertical gap of 12 layout units (pixels in WinForms) between combo boxes stacked in a
        /// column.
        /// </summary>
        private const int VERT_SPACE_BTWN_COMBOBOXES = 12;
        private Tabber m_tabber;
        /// <summary>
        /// One lookup table per array slot; like the list arrays, a slot is null until assigned.
        /// </summary>
        private AniloxLookupTable[] m_aniloxLuts;

        private ProcessColorProfile m_profile;

        #endregion

        #region Interface
        /// <summary>
        /// The type test covers both cases where a plain cast could fail: null when nothing is
        /// selected and an item of any other type. Both give string.Empty, so callers never receive
        /// null.
        /// </summary>
        public string StdYearMenuSelection
        {
          get { return ((stdYearComboBox.SelectedItem is string) ? (string)stdYearComboBox.SelectedItem : string.Empty); }
        }


        
        /// <summary>
        /// Same fallback as StdYearMenuSelection, applied to the backer combo box.
        /// </summary>
        public string StdBackerMenuSelection
        {
            get { return (stdBackerComboBox.SelectedItem is string ? (string)stdBackerComboBox.SelectedItem : string.Empty); }
        }

        /// <summary>
        /// Only stores the flag; setting it does not enable or disable any control by itself.
        /// </summary>
        public bool CanEdit
        {
          get { return m_canEdit; }
          set { m_canEdit = value; }
        }

        /// <summary>
        /// No setter, so the job can be replaced only from inside the class.
        /// </summary>
        public Job Job
        {
            get { return m_job; }
        }

        /// <summary>
        /// Scans the solid rows in order and stops at the first row whose patch colour type falls
        /// in the C..K range. For example, with rows [no patch colour, a colour outside the range,
        /// C], the first row is skipped, the second fails the test and the third returns true.
        /// </summary>
        public bool HasProcessColors
        {
          get {
                foreach (SolidControlRow control in m_solidRows)
                {
                    // Rows with no patch colour are skipped, so they can never make the result
                    // true.
                    if (control.patchColorObj != null)
                    {
                        ColorCMYKPlusN.ColorType ct = control.patchColorObj.GetColorType();
                        // This inclusive range check depends on the declaration order of
                        // ColorCMYKPlusN.ColorType. Any enum member declared between C and
                        // K counts as a process colour. Reordering or inserting members
                        // changes this result without a compile error.
                        if (ct >= ColorCMYKPlusN.ColorType.C && ct <= ColorCMYKPlusN.ColorType.K)
                            return true;
                    }
                }

                // Reached when there are no rows at all or when no row's colour type is in range.
                return false;
          }
        }
        #endregion

        #region Controls

        /// <summary>
        /// Control fields are only declared here and stay null until assigned, so using one before
        /// the control is built throws a NullReferenceException.
        /// </summary>
        private ComboBox stdYearComboBox;
        private ToolTip toolTip1;
        private ComboBox substrateComboBox;
        private ComboBox solidComboBox1;
        private Label solidLabel1;
        private Label densityLabel;
        private Label L_label;
        private ComboBox tintComboBox1;
        private Label tintLabel1;
        private LineGraph tintLineGraph1;
        private Button customCurveButton;
        private Label overprintsTrapLabel;
        private Label overprintsLLabel;
        private ComboBox myComboBox;
        private Label myLabel;
        private ComboBox cmComboBox;
        private Label cmLabel;
        private ComboBox cyComboBox;
        private Label cyLabel;
        private Label label5;
        private ComboBox grayBal100ComboBox;
        private Label grayBal100Label;
        private ComboBox stdBackerComboBox;
        private Label customLabel;
        private ComboBox grayBal75ComboBox;
        private Label grayBal75Label;
        private ComboBox grayBal50ComboBox;
        private Label grayBal50Label;
        private ComboBox grayBal25ComboBox;
        private Label grayBal25Label;
        private ComboBox g7_cmy75ComboBox;
        private Label g7_cmy75Label;
        private ComboBox g7_cmy50ComboBox;
        private Label g7_cmy50Label;
        private ComboBox g7_cmy25ComboBox;
        private Label g7_cmy25Label;
        private ComboBox g7_cmy100ComboBox;
        private Label g7_cmy100Label;
        private Label g7KDensityLabel;
        private Label g7_k75Label;
        private ComboBox g7_k75ComboBox;
        private Label g7_k25Label;
        private ComboBox g7_k25ComboBox;
        private Label g7_k50Label;
        private ComboBox g7_k50ComboBox;
        private Label g7CMYLabLabel;
        private Label subBLabel;
        private Label subALabel;
        private Label subLLabel;
        private NumericUpDown subBDial;
        private NumericUpDown subADial;
        private NumericUpDown subLDial;
        private Label densityInfo;
        private NumericUpDown solidDDial1;
        private NumericUpDown solidBDial1;
        private NumericUpDown solidADial1;
        private NumericUpDown solidLDial1;
        private NumericUpDown cmTrapDial;
        private NumericUpDown cmBDial;
        private NumericUpDown cmADial;
        private NumericUpDown cmLDial;
        private NumericUpDown cyTrapDial;
        private NumericUpDown cyBDial;
        private NumericUpDown cyADial;
        private NumericUpDown cyLDial;
        private NumericUpDown myTrapDial;
        private NumericUpDown myBDial;
        private NumericUpDown myADial;
        private NumericUpDown myLDial;
        private NumericUpDown grayBal100BDial;
        private NumericUpDown grayBal100ADial;
        private NumericUpDown grayBal100LDial;
        private NumericUpDown grayBal75BDial;
        private NumericUpDown grayBal75ADial;
        private NumericUpDown grayBal75LDial;
        private NumericUpDown grayBal50BDial;
        private NumericUpDown grayBal50ADial;
        private NumericUpDown grayBal50LDial;
        private NumericUpDown grayBal25BDial;
        private NumericUpDown grayBal25ADial;
        private NumericUpDown grayBal25LDial;
        private NumericUpDown g7_25DDial;
        private NumericUpDown g7_25BDial;
        private NumericUpDown g7_25ADial;
        private NumericUpDown g7_25LDial;
        private Label g7CMYDensityLabel;
        private NumericUpDown g7_75DDial;
        private NumericUpDown g7_75BDial;
        private NumericUpDown g7_75ADial;
        private NumericUpDown g7_75LDial;
        private NumericUpDown g7_50DDial;
        private NumericUpDown g7_50BDial;
        private NumericUpDown g7_50ADial;
        private NumericUpDown g7_50LDial;
        private NumericUpDown g7_k75DDial;
        private NumericUpDown g7_k50DDial;
        private NumericUpDown g7_k25DDial;
        private NumericUpDown g7_100BDial;
        private NumericUpDown g7_100ADial;
        private NumericUpDown g7_100LDial;
        private Label g7KLLabel;
        private NumericUpDown g7_k75LDial;
        private NumericUpDown g7_k50LDial;
        private NumericUpDown g7_k25LDial;
        private Label overprintsTrapInfo;
        private Label grayBal75NotStd;
        private System.Windows.Forms.Label grayBal50NotStd;
        private System.Windows.Forms.Label grayBal25NotStd;
        private System.Windows.Forms.Panel substratePanel;
        private Panel solidsPanel;
        private Panel tintsPanel;
        private Panel overprintsPanel;
        private Panel grayBalancePanel;
        private Panel g7Panel;
        private Label b_label;
        private Label a_label;
        private Label overprintsBLabel;
        private Label overprintsALabel;
        private Label label8;
        private Label label7;
        private Label label14;
        private Label label13;
        private Label standardLabel;
        /// <summary>
        /// Holds images for the control; the images are indexed by whatever code uses the list.
        /// </summary>
        private ImageList imageList1;
        private Panel substrateBorder;
        private Panel solidsBorder;
        private Panel tintsBorder;
        private Panel overprintsBorder;
        private Panel grayBalanceBorder;
        private Panel g7Border;
        private Label label12;
        private System.Windows.Forms.Panel g7_NPDCBox;
        private Label label17;
        private System.Windows.Forms.Panel g7_grayBalBox;
        /// <summary>
        /// The context menu holds three import choices and is paired with the MenuButton declared
        /// below.
        /// </summary>
        private ContextMenuStrip importColorsContextMenuStrip;
        private ToolStripMenuItem importFromStandardsMenuItem;
        private ToolStripMenuItem importFromPantoneLiveMenuItem;
        private ToolStripMenuItem importFromOpenColorMenuItem;
        private MenuButton importColorsButton;
        private Label aniloxLabel;
        private ComboBox aniloxComboBox;
        private GroupBox topBox;
        private Panel scrollPanel;
        private Label substrateTitle;
        private Label solidsTitle;
        private Label overprintsTitle;
        private Label grayBalanceTitle;
        private Label g7Title;
        private Label tintsTitle;
        #endregion

        #region Construction & Destruction

        #region Initialization

        #region Defaults

        /// <summary>
        /// StdYearMenuSelection returns the selected string itself, so comparing its result with
        /// these constants is how a standard choice can be identified; changing a constant's text
        /// changes what such comparisons match.
        /// </summary>
        private const string MENU_ITEM_ISO_2013 = "ISO 12647-2:2013";
        private const string MENU_ITEM_ISO_2007 = "ISO 12647-2:2007";
        private const string MENU_ITEM_ISO_2004 = "ISO 12647-2:2004";
        private const string MENU_ITEM_FOGRA = "FOGRA";
        private const string MENU_ITEM_G7 = "Idealliance G7";
        /// <summary>
        /// If this string is added as a menu item and selected, StdYearMenuSelection returns "-"
        /// rather than an empty string, so callers must treat it as a non-standard choice.
        /// </summary>
        private const string MENU_ITEM_SEPARATOR = "-";

        #endregion

        #endregion



        #endregion

    }
}
