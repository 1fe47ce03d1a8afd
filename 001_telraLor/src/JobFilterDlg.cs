/*
 * Edits a job filter in a modal dialog: ranges of IDs, color counts and scan counts, a device
 * type, a set of groups and a last-modified window. Assigning Filter pushes the object into the
 * controls through loadFilter, which rebuilds the device list and one checkbox per group. Reading
 * Filter pulls the control state back into the held object through updateFilter. The m_isLoading
 * flag is raised while code changes controls, so the group checkbox handler skips recomputing the
 * select/deselect link text. Apply closes with OK only when at least one group box is checked, and
 * Cancel closes through the form's CancelButton.
 */
using System;
using System.Drawing;
using System.Linq;
using Zalterix.Object;
using System.Windows.Forms;
using System.Collections.Specialized;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Filter should be set before the dialog is shown, since the dials' ranges, the device list
    /// and the group checkboxes come only from loadFilter.
    /// </summary>
    public class JobFilterDlg : Form
    {
        #region LastModOptions enum
        /// <summary>
        /// Values double as indices into lastModComboBox, so their order must match the order of
        /// its items loaded in InitializeComponent; loadFilter and updateFilter cast between the
        /// two directly.
        /// </summary>
        private enum LastModOptions : int
        {
            /// <summary>
            /// Maps to a range starting at DateTime.MinValue, meaning no lower bound on the
            /// modification time.
            /// </summary>
            Any = 0,
            Last24Hrs,
            Last7Days,
            Last30Days,
            Last60Days,
            Last90Days,
            Last180Days,
            Last365Days
        }
        #endregion

        /// <summary>
        /// The getter is not a plain read: it first writes the current control values into
        /// m_filter, so each read returns the dialog's state at that moment rather than what was
        /// last assigned.
        /// </summary>
        public Zalterix.Object.JobFilter Filter
        {
            get
            {
                updateFilter(ref m_filter);
                return m_filter;
            }
            set
            {
                m_filter = value;
                loadFilter(m_filter);
            }
        }

        /// <summary>
        /// True while code sets controls itself; groupCheckbox_Changed returns early while it is
        /// set.
        /// </summary>
        private bool           m_isLoading = false;
        private Zalterix.Object.JobFilter m_filter;

        public JobFilterDlg()
        {
            InitializeComponent();
            
            //
            // Selects "Any" in ComboBox
            lastModComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Hides the scans group and narrows the form by that group's width plus 6 pixels, keeping
        /// the height; for example a 500-pixel form with a 150-pixel box becomes 344 pixels wide.
        /// </summary>
        public void HideScans()
        {
            this.scansBox.Hide();
            Size = new Size(this.Width - this.scansBox.Width - 6, this.Size.Height);
        }

        /// <summary>
        /// Copies a filter into the controls. Each dial sets Minimum and Maximum before Value,
        /// because NumericUpDown throws ArgumentOutOfRangeException when Value falls outside its
        /// bounds, so the selected values must lie inside the filter's ranges. The min and max dial
        /// of each pair share one range.
        /// </summary>
        private void loadFilter( Zalterix.Object.JobFilter filter )
        {
            m_isLoading = true;
            
            //
            //  <IDs>
            minID_Dial.Minimum = filter.IdRange[0];
            minID_Dial.Maximum = filter.IdRange[1];
            minID_Dial.Value   = filter.IdSelected[0];
            
            maxID_Dial.Minimum = filter.IdRange[0];
            maxID_Dial.Maximum = filter.IdRange[1];
            maxID_Dial.Value   = filter.IdSelected[1];

            // 
            // <Device>
            deviceComboBox.Items.Clear();

            // "All" is useful if there are MORE THAN ONE options!
            if( filter.JobTypeAll != null && filter.JobTypeAll.Length > 1 )
                deviceComboBox.Items.Add(StringConstants.All);

            if( filter.JobTypeAll != null)
            {
                foreach( JobType jobType in filter.JobTypeAll )
                {
                    // Job.JobTypeToString gives the entry text; updateFilter compares against the
                    // same strings to map the choice back, so the two directions stay consistent
                    // only while this function is used in both.
                    deviceComboBox.Items.Add( Job.JobTypeToString( jobType ) );
                }
            }

            // Selects the entry for the filter's device type only if that type's text is listed;
            // if the type is one of these five but absent, nothing is selected, since Items.Clear
            // dropped the selection. Any other type, such as None, selects the first entry, which
            // is All when more than one type is listed.
            if (filter.JobTypeSelected == JobType.SpectroEdge)
            {
                if (deviceComboBox.Items.Contains(Job.JobTypeToString(JobType.SpectroEdge)))
                    deviceComboBox.SelectedItem = Job.JobTypeToString(JobType.SpectroEdge);
            }
            else if (filter.JobTypeSelected == JobType.SpectroEdge2)
            {
                if (deviceComboBox.Items.Contains(Job.JobTypeToString(JobType.SpectroEdge2)))
                    deviceComboBox.SelectedItem = Job.JobTypeToString(JobType.SpectroEdge2);
            }
            else if (filter.JobTypeSelected == JobType.DradeVio)
            {
                if (deviceComboBox.Items.Contains(Job.JobTypeToString(JobType.DradeVio)))
                    deviceComboBox.SelectedItem = Job.JobTypeToString(JobType.DradeVio);
            }
            else if (filter.JobTypeSelected == JobType.Basic)
            {
                if (deviceComboBox.Items.Contains(Job.JobTypeToString(JobType.Basic)))
                    deviceComboBox.SelectedItem = Job.JobTypeToString(JobType.Basic);
            }
            else if (filter.JobTypeSelected == JobType.DatacolorPSeries)
            {
                if (deviceComboBox.Items.Contains(Job.JobTypeToString(JobType.DatacolorPSeries)))
                    deviceComboBox.SelectedItem = Job.JobTypeToString(JobType.DatacolorPSeries);
            }
            else
            {
                if(deviceComboBox.Items.Count > 0)
                    deviceComboBox.SelectedIndex = 0;
            }
            
            //
            //  <IDs>
            minID_Dial.Minimum = filter.IdRange[0];
            minID_Dial.Maximum = filter.IdRange[1];
            minID_Dial.Value   = filter.IdSelected[0];
            
            maxID_Dial.Minimum = filter.IdRange[0];
            maxID_Dial.Maximum = filter.IdRange[1];
            maxID_Dial.Value   = filter.IdSelected[1];
            
            //
            //  <Colors>
            minColors_Dial.Minimum = filter.ColorRange[0];
            minColors_Dial.Maximum = filter.ColorRange[1];
            minColors_Dial.Value   = filter.ColorSelected[0];
            
            maxColors_Dial.Minimum = filter.ColorRange[0];
            maxColors_Dial.Maximum = filter.ColorRange[1];
            maxColors_Dial.Value   = filter.ColorSelected[1];

            //
            //  <Scans>
            minScan_Dial.Minimum = filter.ScanRange[0];
            minScan_Dial.Maximum = filter.ScanRange[1];
            minScan_Dial.Value   = filter.ScanSelected[0];
            
            maxScan_Dial.Minimum = filter.ScanRange[0];
            maxScan_Dial.Maximum = filter.ScanRange[1];
            maxScan_Dial.Value   = filter.ScanSelected[1];
            
            //
            //  Remove Existing CheckBoxes (if necessary)...
            for(int x = groupPanel.Controls.Count - 1; x >= 0; x--)
            {
                // Walks backward so RemoveAt does not shift controls not yet visited; non-checkbox
                // children of groupPanel are kept.
                if( groupPanel.Controls[x] is CheckBox )
                {
                    groupPanel.Controls.RemoveAt(x);
                }
            }
            
            //
            // <Groups>
            int startingX = 10;
            int startingY = 10;
            int rightPadding = 20;
            // Selection is stored either as group names or as a leading JobFilter.AllGroups entry
            // meaning every group; an empty GroupsSelected array leaves every box unchecked.
            bool allGroupsSelected = ( filter.GroupsSelected.Length > 0 &&
                                      filter.GroupsSelected[0] == JobFilter.AllGroups );

            foreach(string strGroup in filter.GroupsAll)
            {
                // Empty names get no checkbox, so they can never reappear in GroupsSelected after
                // updateFilter.
                if( strGroup.Length > 0 )
                {
                    CheckBox newCheckbox = new CheckBox();
                    newCheckbox.Text     = strGroup;
                    newCheckbox.Location = new Point( startingX, startingY );
                    newCheckbox.AutoSize = false;
                    // Boxes do not autosize; each spans the panel width minus the 10-pixel left
                    // offset and 20 pixels of right padding.
                    newCheckbox.Width    = this.groupPanel.Width - startingX - rightPadding;
                    newCheckbox.Checked  = allGroupsSelected || filter.GroupsSelected.Contains( strGroup );
                    newCheckbox.CheckedChanged += new EventHandler(groupCheckbox_Changed);
                    
                    groupPanel.Controls.Add( newCheckbox );
                    // Stacks boxes top to bottom: starting at y=10, a 24-pixel box with a 6-pixel
                    // vertical margin places the next one at y=40.
                    startingY += newCheckbox.Height + newCheckbox.Margin.Vertical;
                }
            }
            
            //
            //  [Select/Deselect All] Hyperlink Label
            selectAll.Text = allGroupsAreSelected() ? StringConstants.DeselectAll : StringConstants.SelectAll;
            
            //
            // <Last Mod>
            lastModComboBox.SelectedIndex = (int)DateTimeRangeToLastModOptions(filter.LastModSelected);
            
            m_isLoading = false;
        }

        /// <summary>
        /// Writes control state back into filter: the selected-value arrays are overwritten element
        /// by element, while GroupsSelected and LastModSelected receive new arrays.
        /// </summary>
        private void updateFilter(ref Zalterix.Object.JobFilter filter)
        {
            // <IDs>
            filter.IdSelected[0]  = (int)minID_Dial.Value;
            filter.IdSelected[1]  = (int)maxID_Dial.Value;
            //
            // <Device>

            if (deviceComboBox.SelectedItem as string != null)
            {
                // Maps the selected text back to a type by comparing with each type's display
                // string; any other text, including the All entry, becomes JobType.None. When
                // nothing is selected, JobTypeSelected keeps its previous value.
                if (deviceComboBox.SelectedItem as string == Job.JobTypeToString(JobType.SpectroEdge))
                    filter.JobTypeSelected = JobType.SpectroEdge;
                else if (deviceComboBox.SelectedItem as string == Job.JobTypeToString(JobType.SpectroEdge2))
                    filter.JobTypeSelected = JobType.SpectroEdge2;
                else if (deviceComboBox.SelectedItem as string == Job.JobTypeToString(JobType.DradeVio))
                    filter.JobTypeSelected = JobType.DradeVio;
                else if (deviceComboBox.SelectedItem as string == Job.JobTypeToString(JobType.Basic))
                    filter.JobTypeSelected = JobType.Basic;
                else if (deviceComboBox.SelectedItem as string == Job.JobTypeToString(JobType.DatacolorPSeries))
                    filter.JobTypeSelected = JobType.DatacolorPSeries;
                else filter.JobTypeSelected = JobType.None;
            }

            // <Colors>
            filter.ColorSelected[0]  = (int)minColors_Dial.Value;
            filter.ColorSelected[1]  = (int)maxColors_Dial.Value;
            
            // <Scans>
            filter.ScanSelected[0]  = (int)minScan_Dial.Value;
            filter.ScanSelected[1]  = (int)maxScan_Dial.Value;
            
            // <Groups>
            StringCollection groupsSelected = new StringCollection();
            
            // When every checkbox is checked only the AllGroups entry is stored, not the names;
            // with no checkboxes at all allGroupsAreSelected is also true, so that entry is stored
            // then too.
            if( allGroupsAreSelected() )
            {
                groupsSelected.Add( JobFilter.AllGroups );
            }
            else
            {
                for(int index = 0; index < groupPanel.Controls.Count; index++)
                {
                    if( groupPanel.Controls[index] is CheckBox )
                    {
                        CheckBox cb = (CheckBox)groupPanel.Controls[index];
                        
                        if( cb.Checked )
                        {
                            groupsSelected.Add( cb.Text );
                        }
                    }
                }
            }
            
            // The collected names go into a fresh array of exactly their count, replacing the
            // previous array.
            filter.GroupsSelected = new string[ groupsSelected.Count ];
            groupsSelected.CopyTo( filter.GroupsSelected, 0 );
                    
            // <Last Mod>
            filter.LastModSelected = LastModOptionsToDateTimeRange( (LastModOptions)lastModComboBox.SelectedIndex );
        }

        /// <summary>
        /// Builds a start/end pair ending at the current local time; for example Last7Days read at
        /// noon gives a start at noon seven days earlier, and Any gives DateTime.MinValue as the
        /// start.
        /// </summary>
        private DateTime[] LastModOptionsToDateTimeRange( LastModOptions opt )
        {
            DateTime[] dtRange = new DateTime[2];
            // DateTime.Now is read once so every span below is measured from the same instant.
            dtRange[1]         = DateTime.Now;
            
            switch(opt)
            {
                case LastModOptions.Any:
                    dtRange[0] = DateTime.MinValue;
                    break;
                    
                case LastModOptions.Last24Hrs:
                    dtRange[0] = dtRange[1] - TimeSpan.FromHours(24);
                    break;
                    
                case LastModOptions.Last7Days:
                    dtRange[0] = dtRange[1] - TimeSpan.FromDays(7);
                    break;

                case LastModOptions.Last30Days:
                    dtRange[0] = dtRange[1] - TimeSpan.FromDays(30);
                    break;
                    
                case LastModOptions.Last60Days:
                    dtRange[0] = dtRange[1] - TimeSpan.FromDays(60);
                    break;

                case LastModOptions.Last90Days:
                    dtRange[0] = dtRange[1] - TimeSpan.FromDays(90);
                    break;
                    
                case LastModOptions.Last180Days:
                    dtRange[0] = dtRange[1] - TimeSpan.FromDays(180);
                    break;

                case LastModOptions.Last365Days:
                    dtRange[0] = dtRange[1] - TimeSpan.FromDays(365);
                    break;
            }
            
            return dtRange;
        }

        /// <summary>
        /// Maps a stored range back to the narrowest option whose span covers it, judged only by
        /// end minus start, not by whether the end is now. Example: a 45-day span fails the
        /// 24-hour, 7-day and 30-day tests and becomes Last60Days. A span longer than
        /// JobFilter.MaxDays days, such as the MinValue start produced by Any, stays Any.
        /// </summary>
        private LastModOptions DateTimeRangeToLastModOptions( DateTime[] dtRange )
        {
            LastModOptions opt = LastModOptions.Any;
            
            if( (dtRange[1] - dtRange[0]) <= TimeSpan.FromHours(24) )
                opt = LastModOptions.Last24Hrs;
            
            else if( (dtRange[1] - dtRange[0]) <= TimeSpan.FromDays(7) )
                opt = LastModOptions.Last7Days;
            
            else if( (dtRange[1] - dtRange[0]) <= TimeSpan.FromDays(30) )
                opt = LastModOptions.Last30Days;
            
            else if( (dtRange[1] - dtRange[0]) <= TimeSpan.FromDays(60) )
                opt = LastModOptions.Last60Days;
            
            else if( (dtRange[1] - dtRange[0]) <= TimeSpan.FromDays(90) )
                opt = LastModOptions.Last90Days;
            
            else if( (dtRange[1] - dtRange[0]) <= TimeSpan.FromDays(180) )
                opt = LastModOptions.Last180Days;
            
            else if( (dtRange[1] - dtRange[0]) <= TimeSpan.FromDays(JobFilter.MaxDays) )
                opt = LastModOptions.Last365Days;
            
            return opt;
        }

        /// <summary>
        /// Returns true when any element of strArray occurs as a substring of str, checking in
        /// array order and stopping at the first hit; an empty array returns false, and
        /// String.Contains throws on a null element.
        /// </summary>
        public static bool StringsOverlap( string str, string[] strArray )
        {
            for( int index = 0; index < strArray.Length; index++ )
            {
                if( str.Contains( strArray[index] ) )
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// Keeps the link text in step with the boxes after a user click: Deselect All when every
        /// box is checked, otherwise Select All.
        /// </summary>
        private void groupCheckbox_Changed( object sender, EventArgs e )
        {
            if( m_isLoading )
                return;

            selectAll.Text = allGroupsAreSelected() ? StringConstants.DeselectAll : StringConstants.SelectAll;
        }

        /// <summary>
        /// True when no checkbox in the panel is unchecked, so it is also true for a panel with no
        /// checkboxes.
        /// </summary>
        private bool allGroupsAreSelected()
        {
            for( int index = 0; index < groupPanel.Controls.Count; index++ )
            {
                if( groupPanel.Controls[index] is CheckBox )
                {
                    CheckBox cb = (CheckBox)groupPanel.Controls[index];
                    
                    if( cb.Checked == false )
                        return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// True when at least one checkbox is checked; false for a panel with no checkboxes.
        /// </summary>
        private bool aGroupIsSelected()
        {
            for( int index = 0; index < groupPanel.Controls.Count; index++ )
            {
                if( groupPanel.Controls[index] is CheckBox )
                {
                    CheckBox cb = (CheckBox)groupPanel.Controls[index];
                    
                    if( cb.Checked )
                        return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// With no group boxes at all, the message is shown on every click and the dialog cannot
        /// close with OK. Setting DialogResult before Close makes ShowDialog return OK.
        /// </summary>
        private void applyButton_Click( object sender, EventArgs e )
        {
            // Force the user to select a group of jobs.
            if( !aGroupIsSelected() ) {
                MessageBox.Show(MessageBoxStrings.SelectGroup);
            } else {
            
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Widens the ID selection to the dial's full range; the colors and scans handlers below
        /// follow the same pattern, and resetButton_Click calls all three directly.
        /// </summary>
        private void all_IDs_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            m_isLoading = true;

            minID_Dial.Value = minID_Dial.Minimum;
            maxID_Dial.Value = maxID_Dial.Maximum;

            m_isLoading = false;
        }

        private void all_Colors_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            m_isLoading = true;

            minColors_Dial.Value = minColors_Dial.Minimum;
            maxColors_Dial.Value = maxColors_Dial.Maximum;

            m_isLoading = false;
        }

        private void all_Scans_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            m_isLoading = true;

            minScan_Dial.Value = minScan_Dial.Minimum;
            maxScan_Dial.Value = maxScan_Dial.Maximum;

            m_isLoading = false;
        }

        /// <summary>
        /// The link's current text decides the direction: Select All checks every box, any other
        /// text unchecks them. m_isLoading mutes the per-box handler during the loop, and the text
        /// is recomputed once at the end.
        /// </summary>
        private void selectAllGroups_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            bool selectAll = this.selectAll.Text == StringConstants.SelectAll;
            m_isLoading    = true;
            
            for( int index = 0; index < groupPanel.Controls.Count; index++ )
            {
                if( groupPanel.Controls[index] is CheckBox )
                {
                    CheckBox cb = (CheckBox)groupPanel.Controls[index];
                    cb.Checked = selectAll;
                }
            }
            
            this.selectAll.Text = allGroupsAreSelected() ? StringConstants.DeselectAll : StringConstants.SelectAll;
            m_isLoading = false;
        }

        /// <summary>
        /// Restores the widest selection: full ID, color and scan ranges, all groups, Any date and
        /// the first device entry. The link handlers ignore their arguments, so event args built
        /// from each link's first Link are enough to call them.
        /// </summary>
        private void resetButton_Click( object sender, EventArgs e )
        {
            all_IDs_LinkClicked(    all_IDs_link,    new LinkLabelLinkClickedEventArgs( all_IDs_link.Links[0] ) );
            all_Colors_LinkClicked( all_Colors_Link, new LinkLabelLinkClickedEventArgs( all_Colors_Link.Links[0] ) );
            all_Scans_LinkClicked(  all_Scans_link,  new LinkLabelLinkClickedEventArgs( all_Scans_link.Links[0] ) );

            // The group link toggles, so it is called only when not every box is checked; in that
            // state its text reads Select All and the call checks them all.
            if( !allGroupsAreSelected() )
                selectAllGroups_LinkClicked( selectAll, new LinkLabelLinkClickedEventArgs( selectAll.Links[0] ) );
            
            lastModComboBox.SelectedIndex = 0;

            if (deviceComboBox.Items.Count > 0 )
                deviceComboBox.SelectedIndex = 0;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds designer components released in Dispose; stays null when none were created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private LinkLabel     selectAll;
        private Panel         groupPanel;
        private ComboBox      lastModComboBox;
        private LinkLabel     all_Scans_link;
        private LinkLabel     all_IDs_link;
        private NumericUpDown maxScan_Dial;
        private NumericUpDown minScan_Dial;
        private Label         label3;
        private NumericUpDown maxID_Dial;
        private Label         label2;
        private NumericUpDown minID_Dial;
        private Label         label4;
        private Label         label5;
        private GroupBox      idBox;
        private GroupBox      colorsBox;
        private GroupBox      scansBox;
        private GroupBox      groupsBox;
        private GroupBox      lastModBox;
        private Button        applyButton;
        private NumericUpDown minColors_Dial;
        private Label         label1;
        private Label         label6;
        private LinkLabel     all_Colors_Link;
        private NumericUpDown maxColors_Dial;
        private Button        resetButton;
        private Button        cancelButton;
        private GroupBox      deviceBox;
        private ComboBox      deviceComboBox;

        /// <summary>
        /// Releases the designer container only on explicit disposal, then lets Form dispose the
        /// rest.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Texts, sizes and positions come from the form's resources, including the eight
        /// last-modified entries, whose order must match LastModOptions. The apply and cancel
        /// buttons become the form's AcceptButton and CancelButton, so Enter and Escape trigger
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobFilterDlg));
            this.selectAll = new System.Windows.Forms.LinkLabel();
            this.groupPanel = new System.Windows.Forms.Panel();
            this.lastModComboBox = new System.Windows.Forms.ComboBox();
            this.all_Scans_link = new System.Windows.Forms.LinkLabel();
            this.all_IDs_link = new System.Windows.Forms.LinkLabel();
            this.maxScan_Dial = new System.Windows.Forms.NumericUpDown();
            this.minScan_Dial = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.maxID_Dial = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.minID_Dial = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.idBox = new System.Windows.Forms.GroupBox();
            this.colorsBox = new System.Windows.Forms.GroupBox();
            this.minColors_Dial = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.all_Colors_Link = new System.Windows.Forms.LinkLabel();
            this.maxColors_Dial = new System.Windows.Forms.NumericUpDown();
            this.scansBox = new System.Windows.Forms.GroupBox();
            this.groupsBox = new System.Windows.Forms.GroupBox();
            this.lastModBox = new System.Windows.Forms.GroupBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.resetButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.deviceBox = new System.Windows.Forms.GroupBox();
            this.deviceComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.maxScan_Dial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minScan_Dial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxID_Dial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minID_Dial)).BeginInit();
            this.idBox.SuspendLayout();
            this.colorsBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minColors_Dial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxColors_Dial)).BeginInit();
            this.scansBox.SuspendLayout();
            this.groupsBox.SuspendLayout();
            this.lastModBox.SuspendLayout();
            this.deviceBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectAll
            // 
            resources.ApplyResources(this.selectAll, "selectAll");
            this.selectAll.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.selectAll.Name = "selectAll";
            this.selectAll.TabStop = true;
            this.selectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAllGroups_LinkClicked);
            // 
            // groupPanel
            // 
            resources.ApplyResources(this.groupPanel, "groupPanel");
            this.groupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.groupPanel.Name = "groupPanel";
            // 
            // lastModComboBox
            // 
            resources.ApplyResources(this.lastModComboBox, "lastModComboBox");
            this.lastModComboBox.BackColor = System.Drawing.Color.White;
            this.lastModComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lastModComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lastModComboBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lastModComboBox.FormattingEnabled = true;
            this.lastModComboBox.Items.AddRange(new object[] {
            resources.GetString("lastModComboBox.Items"),
            resources.GetString("lastModComboBox.Items1"),
            resources.GetString("lastModComboBox.Items2"),
            resources.GetString("lastModComboBox.Items3"),
            resources.GetString("lastModComboBox.Items4"),
            resources.GetString("lastModComboBox.Items5"),
            resources.GetString("lastModComboBox.Items6"),
            resources.GetString("lastModComboBox.Items7")});
            this.lastModComboBox.Name = "lastModComboBox";
            // 
            // all_Scans_link
            // 
            resources.ApplyResources(this.all_Scans_link, "all_Scans_link");
            this.all_Scans_link.ForeColor = System.Drawing.SystemColors.WindowText;
            this.all_Scans_link.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.all_Scans_link.Name = "all_Scans_link";
            this.all_Scans_link.TabStop = true;
            this.all_Scans_link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.all_Scans_LinkClicked);
            // 
            // all_IDs_link
            // 
            resources.ApplyResources(this.all_IDs_link, "all_IDs_link");
            this.all_IDs_link.ForeColor = System.Drawing.SystemColors.WindowText;
            this.all_IDs_link.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.all_IDs_link.Name = "all_IDs_link";
            this.all_IDs_link.TabStop = true;
            this.all_IDs_link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.all_IDs_LinkClicked);
            // 
            // maxScan_Dial
            // 
            resources.ApplyResources(this.maxScan_Dial, "maxScan_Dial");
            this.maxScan_Dial.BackColor = System.Drawing.Color.White;
            this.maxScan_Dial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.maxScan_Dial.ForeColor = System.Drawing.SystemColors.WindowText;
            this.maxScan_Dial.Name = "maxScan_Dial";
            // 
            // minScan_Dial
            // 
            resources.ApplyResources(this.minScan_Dial, "minScan_Dial");
            this.minScan_Dial.BackColor = System.Drawing.Color.White;
            this.minScan_Dial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.minScan_Dial.ForeColor = System.Drawing.SystemColors.WindowText;
            this.minScan_Dial.Name = "minScan_Dial";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label3.Name = "label3";
            // 
            // maxID_Dial
            // 
            resources.ApplyResources(this.maxID_Dial, "maxID_Dial");
            this.maxID_Dial.BackColor = System.Drawing.Color.White;
            this.maxID_Dial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.maxID_Dial.ForeColor = System.Drawing.SystemColors.WindowText;
            this.maxID_Dial.Name = "maxID_Dial";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label2.Name = "label2";
            // 
            // minID_Dial
            // 
            resources.ApplyResources(this.minID_Dial, "minID_Dial");
            this.minID_Dial.BackColor = System.Drawing.Color.White;
            this.minID_Dial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.minID_Dial.ForeColor = System.Drawing.SystemColors.WindowText;
            this.minID_Dial.Name = "minID_Dial";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label5.Name = "label5";
            // 
            // idBox
            // 
            resources.ApplyResources(this.idBox, "idBox");
            this.idBox.Controls.Add(this.label2);
            this.idBox.Controls.Add(this.minID_Dial);
            this.idBox.Controls.Add(this.all_IDs_link);
            this.idBox.Controls.Add(this.maxID_Dial);
            this.idBox.Controls.Add(this.label3);
            this.idBox.Name = "idBox";
            this.idBox.TabStop = false;
            // 
            // colorsBox
            // 
            resources.ApplyResources(this.colorsBox, "colorsBox");
            this.colorsBox.Controls.Add(this.minColors_Dial);
            this.colorsBox.Controls.Add(this.label1);
            this.colorsBox.Controls.Add(this.label6);
            this.colorsBox.Controls.Add(this.all_Colors_Link);
            this.colorsBox.Controls.Add(this.maxColors_Dial);
            this.colorsBox.Name = "colorsBox";
            this.colorsBox.TabStop = false;
            // 
            // minColors_Dial
            // 
            resources.ApplyResources(this.minColors_Dial, "minColors_Dial");
            this.minColors_Dial.BackColor = System.Drawing.Color.White;
            this.minColors_Dial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.minColors_Dial.ForeColor = System.Drawing.SystemColors.WindowText;
            this.minColors_Dial.Name = "minColors_Dial";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label1.Name = "label1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label6.Name = "label6";
            // 
            // all_Colors_Link
            // 
            resources.ApplyResources(this.all_Colors_Link, "all_Colors_Link");
            this.all_Colors_Link.ForeColor = System.Drawing.SystemColors.WindowText;
            this.all_Colors_Link.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.all_Colors_Link.Name = "all_Colors_Link";
            this.all_Colors_Link.TabStop = true;
            this.all_Colors_Link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.all_Colors_LinkClicked);
            // 
            // maxColors_Dial
            // 
            resources.ApplyResources(this.maxColors_Dial, "maxColors_Dial");
            this.maxColors_Dial.BackColor = System.Drawing.Color.White;
            this.maxColors_Dial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.maxColors_Dial.ForeColor = System.Drawing.SystemColors.WindowText;
            this.maxColors_Dial.Name = "maxColors_Dial";
            // 
            // scansBox
            // 
            resources.ApplyResources(this.scansBox, "scansBox");
            this.scansBox.Controls.Add(this.minScan_Dial);
            this.scansBox.Controls.Add(this.label5);
            this.scansBox.Controls.Add(this.label4);
            this.scansBox.Controls.Add(this.all_Scans_link);
            this.scansBox.Controls.Add(this.maxScan_Dial);
            this.scansBox.Name = "scansBox";
            this.scansBox.TabStop = false;
            // 
            // groupsBox
            // 
            resources.ApplyResources(this.groupsBox, "groupsBox");
            this.groupsBox.Controls.Add(this.groupPanel);
            this.groupsBox.Controls.Add(this.selectAll);
            this.groupsBox.Name = "groupsBox";
            this.groupsBox.TabStop = false;
            // 
            // lastModBox
            // 
            resources.ApplyResources(this.lastModBox, "lastModBox");
            this.lastModBox.Controls.Add(this.lastModComboBox);
            this.lastModBox.Name = "lastModBox";
            this.lastModBox.TabStop = false;
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.BackColor = System.Drawing.Color.Transparent;
            this.applyButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.applyButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.applyButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = false;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // resetButton
            // 
            resources.ApplyResources(this.resetButton, "resetButton");
            this.resetButton.BackColor = System.Drawing.Color.Transparent;
            this.resetButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.resetButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.resetButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.resetButton.Name = "resetButton";
            this.resetButton.UseVisualStyleBackColor = false;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // deviceBox
            // 
            resources.ApplyResources(this.deviceBox, "deviceBox");
            this.deviceBox.Controls.Add(this.deviceComboBox);
            this.deviceBox.Name = "deviceBox";
            this.deviceBox.TabStop = false;
            // 
            // deviceComboBox
            // 
            resources.ApplyResources(this.deviceComboBox, "deviceComboBox");
            this.deviceComboBox.BackColor = System.Drawing.Color.White;
            this.deviceComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceComboBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.deviceComboBox.FormattingEnabled = true;
            this.deviceComboBox.Name = "deviceComboBox";
            // 
            // JobFilterDlg
            // 
            this.AcceptButton = this.applyButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.deviceBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.lastModBox);
            this.Controls.Add(this.groupsBox);
            this.Controls.Add(this.scansBox);
            this.Controls.Add(this.colorsBox);
            this.Controls.Add(this.idBox);
            this.Controls.Add(this.applyButton);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "JobFilterDlg";
            ((System.ComponentModel.ISupportInitialize)(this.maxScan_Dial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minScan_Dial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxID_Dial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minID_Dial)).EndInit();
            this.idBox.ResumeLayout(false);
            this.idBox.PerformLayout();
            this.colorsBox.ResumeLayout(false);
            this.colorsBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minColors_Dial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxColors_Dial)).EndInit();
            this.scansBox.ResumeLayout(false);
            this.scansBox.PerformLayout();
            this.groupsBox.ResumeLayout(false);
            this.groupsBox.PerformLayout();
            this.lastModBox.ResumeLayout(false);
            this.deviceBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
