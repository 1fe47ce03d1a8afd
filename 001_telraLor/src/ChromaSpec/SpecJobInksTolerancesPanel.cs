/*
 * A wizard page for a job's inks and tolerances. It shows an inks sub-panel and a tolerances
 * sub-panel, switched by a two-button bar, beside a combo box of process color profiles: a "none"
 * entry, saved profiles from the global database, a separator and a "save current settings" entry.
 * LoadFromAdmin builds the profile menu and must run before LoadFromJob, which writes into item 0
 * of that menu. The sub-panels exchange data through the shared m_job, and SaveToJob collects it
 * again. m_isLoading stops the combo's selection handler while code changes the selection, and
 * m_isEditingProfile drives which buttons updateControls shows.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace telraLor.ChromaSpec
{
    public partial class SpecJobInksTolerancesPanel : UserControl
    {
        /// <summary>
        /// Returns the inks sub-panel instance created by InitializeComponent, so callers can work
        /// with it directly.
        /// </summary>
        public SpecJobInksPanel InksPanel
        {
            get { return specJobInksPanel1; }
        }
        
        /// <summary>
        /// Items equal to this string are drawn as a horizontal line, and selecting one reverts to
        /// the previous selection.
        /// </summary>
        private const string MENU_ITEM_SEPARATOR = "-";
        private string MENU_ITEM_NONE = Strings.StringConstants.None;
        /// <summary>
        /// Matched by string value in the draw and selection handlers, so the text shown and the
        /// text compared must stay the same.
        /// </summary>
        private string MENU_ITEM_SAVE_AS_PROFILE = Strings.MasterLocalizationList.SaveCurrentSettingsToProfile;
        /// <summary>
        /// Working job that both sub-panels save into and load from as the user switches tabs or
        /// profiles.
        /// </summary>
        private Zalterix.Object.Job m_job;
        /// <summary>
        /// Snapshot used to rebuild m_job when the "none" profile is chosen. It is only taken once
        /// the colorbar id is not -1, and it is retaken when the colorbar id changes.
        /// </summary>
        private Zalterix.Object.Job m_origJob;
        /// <summary>
        /// Set in LoadFromAdmin. When false, Next is hidden and Save stays enabled.
        /// </summary>
        private bool m_HasScores = false;
        /// <summary>
        /// Comes from the colorbar's HasProcessSolids. When false, every profile control is hidden.
        /// </summary>
        private bool m_HasProcessColors = false;
        private bool m_isLoading;
        /// <summary>
        /// Last accepted combo index: 0 is "none" or a template profile put in its place, and above
        /// 0 is a saved profile. It stays -1 until a menu is loaded, and selection handlers revert
        /// to it.
        /// </summary>
        private int m_selectedProfileIndex = -1;
        private bool m_isEditingProfile = false;

        /// <summary>
        /// Raised by the navigation buttons. Next and Save are raised only after the inks panel
        /// validates.
        /// </summary>
        public event EventHandler NextClicked;
        public event EventHandler BackClicked;
        public event EventHandler CancelClicked;
        public event EventHandler SaveClicked;

        public SpecJobInksTolerancesPanel()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent because the controls must exist. updateControls
            // then runs with m_HasProcessColors false, so the profile controls start hidden.
            radioButtonBar1.SelectedIndexChanged += new EventHandler(RadioButtonBar1_SelectedIndexChanged);
            specJobInksPanel1.ColorBarChanged += new EventHandler(SpecJobInksPanel_ColorBarChanged);
            profileComboBox.SelectedIndexChanged += new EventHandler(ProfileComboBox_SelectedIndexChanged);
            profileComboBox.DrawItem+=new DrawItemEventHandler(ProfileComboBox_DrawItem);
            profileComboBox.MouseWheel += new MouseEventHandler(ProfileComboBox_MouseWheel);
            updateControls();
        }

        /// <summary>
        /// Marking the wheel event handled stops scrolling over the closed combo from changing the
        /// profile, which would reload both sub-panels.
        /// </summary>
        private void ProfileComboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Owner draw for the profile combo. Items are either profile objects, drawn by Name, or
        /// plain strings.
        /// </summary>
        private void ProfileComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            string itemText = string.Empty;
            if (e.Index >= 0 && e.Index < cb.Items.Count)
            {
                if (cb.Items[e.Index] is Zalterix.Object.ProcessColorProfile)
                    itemText = ((Zalterix.Object.ProcessColorProfile)cb.Items[e.Index]).Name;
                else
                    itemText = (string)cb.Items[e.Index];
            }
            // Both cases together reduce to m_selectedProfileIndex == 0. Items[0] is read even
            // when e.Index is -1, so the list must not be empty while it is drawn.
            bool isBarChecked = ((m_selectedProfileIndex == 0) && !(cb.Items[0] is Zalterix.Object.ProcessColorProfile));
            bool isNamedChecked = ((m_selectedProfileIndex == 0 && cb.Items[0] is Zalterix.Object.ProcessColorProfile));
            bool isChecked = isBarChecked || isNamedChecked;

            DrawItemState state = e.State;
            // Selected or HotLight items get the highlight fill. ComboBoxEdit marks the closed
            // edit box, where the background fill and focus rectangle are skipped.
            int hiliteState = (int)DrawItemState.Selected | (int)DrawItemState.HotLight;
            int comboPressedState = (int)DrawItemState.ComboBoxEdit;
            bool getsFocus = (state & (DrawItemState)hiliteState) != 0;
            bool focusRectangle = false;
            Brush textColor = Brushes.Black;
            // Item 0, the "none" entry or a template profile, is drawn in italics.
            Font boundFont = (e.Index == 0) ? new Font(cb.Font, FontStyle.Italic) : cb.Font;

            // draw the base of the item
            if ((state & (DrawItemState)comboPressedState) == 0)
            {
                // The save entry and the separator never take the highlight colour. The save entry
                // keeps the plain background whether or not it is checked.
                if (itemText == MENU_ITEM_SAVE_AS_PROFILE && !isChecked)
                    e.Graphics.FillRectangle(new SolidBrush(cb.BackColor), e.Bounds);
                else if (itemText == MENU_ITEM_SEPARATOR)
                    e.Graphics.FillRectangle(new SolidBrush(cb.BackColor), e.Bounds);
                else if (getsFocus)
                    e.Graphics.FillRectangle(new SolidBrush(Zalterix.Utilities.HiliteColor), e.Bounds);
                else
                    e.Graphics.FillRectangle(new SolidBrush(cb.BackColor), e.Bounds);
            }

            // draw the text
            if (!string.IsNullOrEmpty(itemText))
            {
                if (itemText == MENU_ITEM_SEPARATOR)
                {
                    // Draws a line across the vertical middle: bounds Top 40 and Bottom 56 give y
                    // = 48.
                    e.Graphics.DrawLine(new Pen(Brushes.Silver), e.Bounds.Left, (e.Bounds.Top + e.Bounds.Bottom) / 2, e.Bounds.Right, (e.Bounds.Top + e.Bounds.Bottom) / 2);
                }
                else if (itemText == MENU_ITEM_SAVE_AS_PROFILE)
                {
                    // The save entry is black with a focus rectangle only while the first item is
                    // the current selection; otherwise it is gray.
                    Brush brush = isChecked ? textColor : Brushes.Gray;
                    e.Graphics.DrawString(itemText, boundFont, brush, (RectangleF)e.Bounds);
                    focusRectangle = isChecked;
                }
                else
                {
                    e.Graphics.DrawString(itemText, boundFont, textColor, (RectangleF)e.Bounds);
                    focusRectangle = true;

                    // While a profile is being edited, a red marker is right-aligned in each
                    // profile row. Text 30.4 wide gives width 33, so on a 300-wide item X = 267.
                    if (m_isEditingProfile)
                    {
                        string edit = Strings.StringConstants.Edit;
                        SizeF size = e.Graphics.MeasureString(edit, boundFont);
                        Rectangle bound = e.Bounds;
                        bound.Width = (int)size.Width + 3;
                        bound.X = e.Bounds.Width - bound.Width;
                        e.Graphics.DrawString(edit, boundFont, Brushes.Red, (RectangleF)bound);
                    }
                }
            }

            // draw the focus rectangle
            if (((state & (DrawItemState)comboPressedState) == 0) & focusRectangle)
                e.DrawFocusRectangle();
        }

        private void ProfileComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips changes made by code under the guard.
            if (m_isLoading)
                return;

            ComboBox cb = profileComboBox;
            // The separator cannot stay selected, so the previous index is restored under the
            // guard and nothing is reloaded.
            if (cb.SelectedItem as string == MENU_ITEM_SEPARATOR)
            {
                m_isLoading = true;
                cb.SelectedIndex = m_selectedProfileIndex;
                m_isLoading = false;
            }
            else
            {
                // The combo is reverted before saving so SelectedProfile returns the previous
                // profile rather than this string. createProcessColorProfile reads it when the
                // index is above 0. Cancel or failure returns with the old selection kept.
                if (cb.SelectedItem as string == MENU_ITEM_SAVE_AS_PROFILE)
                {
                    m_isLoading = true;
                    cb.SelectedIndex = m_selectedProfileIndex;
                    m_isLoading = false;
                    
                    // On success, loadProfileMenu rebuilds the list and selects the new profile by
                    // name, and the code falls through to load it.
                    Zalterix.Object.ProcessColorProfile profile = saveProcessColorProfile();
                    if (profile != null)
                        loadProfileMenu(profile);
                    else
                        return;
                }

                this.Cursor = Cursors.WaitCursor;
                // Null for the "none" string entry.
                Zalterix.Object.ProcessColorProfile selectedProfile = SelectedProfile;
                m_selectedProfileIndex = cb.SelectedIndex;

                if (selectedProfile == null)
                {
                    // Resets m_job from m_origJob before the inks panel reloads it. On the
                    // tolerances tab the inks are written back so the tolerances load from the
                    // same state.
                    removeProcessColorProfileFromJob(ref m_job);
                    // The pantone error flag from this reload is ignored.
                    bool dummy;
                    specJobInksPanel1.LoadFromJob(m_job, out dummy);

                    if (radioButtonBar1.SelectedIndex == 1)
                        specJobInksPanel1.SaveToJob(ref m_job);

                    specJobTolerancesPanel1.LoadFromJob(m_job);
                }
                else
                {
                    specJobInksPanel1.LoadFromProfile(selectedProfile);
                    specJobTolerancesPanel1.LoadFromProfile(selectedProfile);

                    // Index 0 holds a profile only when LoadFromJob put a template profile there.
                    // Both sub-panels are opened for editing without setting m_isEditingProfile.
                    if (m_selectedProfileIndex == 0)
                    {
                        specJobInksPanel1.EnableProfileEdit(true);
                        specJobTolerancesPanel1.EnableProfileEdit(true);
                    }
                }

                updateControls();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Takes job by ref because it may be replaced with a copy of m_origJob. Profile data is
        /// stripped only from unsaved jobs (Id -1) that carry a profile name: process color and
        /// standard names are cleared and tolerances are emptied.
        /// </summary>
        private void removeProcessColorProfileFromJob(ref Zalterix.Object.Job job)
        {
            if (m_origJob != null)
                job = new Zalterix.Object.Job(m_origJob);
            // if job has a profile name but isn't a saved job, then remove the profile info i.e. return to the unsaved job from the file
            if (!string.IsNullOrEmpty(job.ProcessColorProfileName) && job.Id == -1)
            {
                job.ProcessColorProfileName = string.Empty;
                for (int i = 0; i < job.Standards.Length; ++i)
                {
                    if (job.Standards[i].ObjectType == Zalterix.Object.ColorObjectType.ProcessColor || 
                        job.Standards[i].ObjectType == Zalterix.Object.ColorObjectType.Standard)
                        job.Standards[i].Name = string.Empty;
                }
                job.Tolerances = new Zalterix.Object.Tolerance[0];
            }
        }

        public bool CanSave()
        {
            // Checks without showing warnings; saveButton_Click performs the warning version.
            return specJobInksPanel1.CanSave(false);
        }

        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            Zalterix.Object.ScoreCard[] scorecards = dbase.GetScoreCards(false);

            // A null or empty scorecard array counts as no scores.
            m_HasScores = scorecards != null && scorecards.Length > 0;

            // Passing null selects "none" and sets m_selectedProfileIndex to 0.
            loadProfileMenu(null);

            specJobInksPanel1.LoadFromAdmin(dbase);
            specJobTolerancesPanel1.LoadFromAdmin(dbase);

            // Without scorecards there is no next step, so Save is styled as the primary action.
            if (!m_HasScores)
            {
                nextButton.Hide();
                saveButton.Image = Properties.Resources.save_icon_18x18_white;
                saveButton.BackColor = SystemColors.Highlight;
                saveButton.ForeColor = Color.White;
            }
            else
            {
                nextButton.Show();
            }

            updateControls();
        }

        public void LoadFromJob(Zalterix.Object.Job job, out bool pantoneError, bool hasPantoneLiveStds = false)
        {
            m_job = job;
            // The first snapshot needs a real colorbar (id not -1). A later job whose colorbar id
            // differs replaces the snapshot.
            if (m_origJob == null && job.ColorBar.Id != -1)
                m_origJob = new Zalterix.Object.Job(job);
            else if (m_origJob != null && m_origJob.ColorBar.Id != job.ColorBar.Id) // when user changes colorbar recieved from template, force create new equal job
                m_origJob = new Zalterix.Object.Job(job);

            // For a saved job with a profile name, a profile built from the job replaces the
            // "none" entry at index 0. The Contains check keeps the suffix from being added twice
            // on reload.
            if (job.Id != -1)
            {
                if (!string.IsNullOrEmpty(job.ProcessColorProfileName))
                {
                    Zalterix.Object.ProcessColorProfile profile = new Zalterix.Object.ProcessColorProfile(job);
                    if (!profile.Name.Contains(Strings.MasterLocalizationList.InTemplate))
                        profile.Name = profile.Name + " " + Strings.MasterLocalizationList.InTemplate;
                    
                    
                    m_isLoading = true;
                    profileComboBox.Items[0] = profile;
                    // The setter matches by name from index 0, so this finds the replaced entry
                    // first. The guard stops the sub-panels from being reloaded here, since they
                    // load just below.
                    SelectedProfile = profile;
                    m_isLoading = false;
                }
            }

            specJobInksPanel1.LoadFromJob(job, out pantoneError, hasPantoneLiveStds);
            specJobTolerancesPanel1.LoadFromJob(job);
            colorBarLabel.Text = job.ColorBar.Name;
            colorBarThumbnail1.SetColorBar(job.ColorBar);
            m_HasProcessColors = job != null && job.ColorBar.HasProcessSolids;

            updateControls();
        }

        private void SpecJobInksPanel_ColorBarChanged(object sender, EventArgs e)
        {
            // Redraws the thumbnail from the inks panel's job after the user changes the colorbar
            // there.
            colorBarThumbnail1.SetColorBar(specJobInksPanel1.Job.ColorBar);
            colorBarThumbnail1.Refresh();
        }

        /// <summary>
        /// Each tab switch saves the panel being left into m_job, so the panel being shown loads
        /// current values.
        /// </summary>
        private void RadioButtonBar1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (radioButtonBar1.SelectedIndex == 0)
            {
                specJobTolerancesPanel1.SaveToJob(ref m_job);
                tolerancesBorderPanel.Hide();
                inksBorderPanel.Show();
            }
            else
            {
                specJobInksPanel1.SaveToJob(ref m_job);
                inksBorderPanel.Hide();

                specJobTolerancesPanel1.LoadFromJob(m_job);
                // A saved profile's tolerances override the job's, and edit mode is restored if it
                // was active.
                if (m_selectedProfileIndex > 0)
                {
                    specJobTolerancesPanel1.LoadFromProfile(SelectedProfile);
                    if (m_isEditingProfile)
                        specJobTolerancesPanel1.EnableProfileEdit(true);
                }

                tolerancesBorderPanel.Show();
            }
        }

        /// <summary>
        /// Shows and hides the border panels directly as well as setting the bar's index.
        /// </summary>
        public void SelectInksPanel()
        {
            this.radioButtonBar1.SelectedIndex = 0;
            this.inksBorderPanel.Show();
            this.tolerancesBorderPanel.Hide();
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            // true shows the warning when validation fails.
            if (!specJobInksPanel1.CanNext(true))
                return;

            if (NextClicked != null)
                NextClicked(this, new EventArgs());
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            if (BackClicked != null)
                BackClicked(this, new EventArgs());
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // when user tries to create new job and job has no valid score weights
            if (!specJobInksPanel1.CanSave(true))
                return;

            if (SaveClicked != null)
                SaveClicked(this, new EventArgs());
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null)
                CancelClicked(this, new EventArgs());
        }
        /// <summary>
        /// Delegates to the inks panel; showWarning controls whether a failure is reported.
        /// </summary>
        public bool CanNext(bool showWarning)
        {
            return specJobInksPanel1.CanNext(showWarning);
        }

        private void updateControls()
        {
            // && binds tighter than ||, so with no scorecards Save is enabled even during profile
            // editing. Otherwise it needs a saved job (Id not -1) with valid score weights.
            saveButton.Enabled = (!m_isEditingProfile && specJobInksPanel1.Job != null && specJobInksPanel1.Job.Id != -1 && specJobInksPanel1.Job.HasValidScoreWeights() || !m_HasScores);
            
            nextButton.Enabled = !m_isEditingProfile;
            backButton.Enabled = !m_isEditingProfile;

            if (!m_HasProcessColors)
            {
                profileLabel.Hide();
                profileComboBox.Hide();
                profileDeleteButton.Hide();
                profileEditButton.Hide();
                profileCancelButton.Hide();
                profileSaveButton.Hide();
                // Centers the bar while the profile controls are hidden: width 600 and bar width
                // 200 give Left 200.
                radioButtonBar1.Left = (this.Width / 2) - (radioButtonBar1.Width / 2);
            }
            else
            {
                profileLabel.Show();
                profileComboBox.Show();
                // Edit and delete apply only to saved profiles, never to "none" or a template
                // profile at index 0.
                profileDeleteButton.Visible = m_selectedProfileIndex > 0 && !m_isEditingProfile;
                profileEditButton.Visible = m_selectedProfileIndex > 0 && !m_isEditingProfile;
                profileCancelButton.Visible = m_isEditingProfile;
                profileSaveButton.Visible = m_isEditingProfile;

                profileComboBox.Enabled = !m_isEditingProfile;
            }
        }

        /// <summary>
        /// Inks are saved first. When the inks tab is showing, the tolerances panel reloads from
        /// the updated job so its SaveToJob writes values built on the new inks. "none" stores an
        /// empty profile name.
        /// </summary>
        public void SaveToJob(ref Zalterix.Object.Job job)
        {
            specJobInksPanel1.SaveToJob(ref job);

            if (radioButtonBar1.SelectedIndex == 0)
                specJobTolerancesPanel1.LoadFromJob(job);

            specJobTolerancesPanel1.SaveToJob(ref job);

            Zalterix.Object.ProcessColorProfile selectedProfile = SelectedProfile;
            job.ProcessColorProfileName = (selectedProfile == null ? string.Empty : selectedProfile.Name);
        }

        /// <summary>
        /// Follows SaveToJob's sequence on m_job. A selected saved profile passes on its Name, Id,
        /// CreateDate and GroupIds, so saving targets that record. A new profile gets a blank name
        /// and every group id of the current user.
        /// </summary>
        private Zalterix.Object.ProcessColorProfile createProcessColorProfile()
        {
            specJobInksPanel1.SaveToJob(ref m_job);

            if (radioButtonBar1.SelectedIndex == 0)
            {
                specJobTolerancesPanel1.LoadFromJob(m_job);
            }

            specJobTolerancesPanel1.SaveToJob(ref m_job);

            Zalterix.Object.ProcessColorProfile profile = new Zalterix.Object.ProcessColorProfile(m_job);

            if (m_selectedProfileIndex > 0)
            {
                Zalterix.Object.ProcessColorProfile selectedProfile = SelectedProfile;
                profile.Name = selectedProfile.Name;
                profile.Id = selectedProfile.Id;
                profile.CreateDate = selectedProfile.CreateDate;
                profile.GroupIds = selectedProfile.GroupIds;
            }
            else
            {
                profile.Name = string.Empty;
                profile.GroupIds = new int[ChromaDatabase.GlobalChromaDatabase.User.Groups.Length];
                for (int i = 0; i < profile.GroupIds.Length; ++i)
                    profile.GroupIds[i] = ChromaDatabase.GlobalChromaDatabase.User.Groups[i].Id;
            }

            return profile;
        }

        /// <summary>
        /// The dialog is prefilled from the built profile. The chosen name, id and groups are
        /// copied back before the database save, and failures show LastError. Returns null on
        /// cancel or failure.
        /// </summary>
        private Zalterix.Object.ProcessColorProfile saveProcessColorProfile()
        {
            bool success = false;
            SaveProcessProfileDlg saveProcessProfileDlg = new SaveProcessProfileDlg();
            Zalterix.Object.ProcessColorProfile profile = createProcessColorProfile();
            saveProcessProfileDlg.SetProfile(profile.Id, profile.Name, profile.GroupIds);

            if (saveProcessProfileDlg.ShowDialog() == DialogResult.OK)
            {
                profile.Name = saveProcessProfileDlg.SelectedName;
                profile.Id = saveProcessProfileDlg.SelectedID;
                profile.GroupIds = saveProcessProfileDlg.SelectedGroupIds;

                this.Cursor = Cursors.WaitCursor;
                success = ChromaDatabase.GlobalChromaDatabase.SaveProcessColorProfile(profile);
                this.Cursor = Cursors.Default;

                if (!success)
                {
                    MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                }
            }
            else
            {
                saveProcessProfileDlg.Close();
            }

            return success ? profile : null;
        }

        /// <summary>
        /// Builds the menu in this order: "none", profiles sorted by the name comparer, separator,
        /// save entry. The guard stops each step from firing the selection handler, so the
        /// sub-panels are not reloaded here.
        /// </summary>
        private void loadProfileMenu(Zalterix.Object.ProcessColorProfile profileToSelect)
        {
            m_isLoading = true;
            profileComboBox.Items.Clear();
            profileComboBox.Items.Add(MENU_ITEM_NONE);

            Zalterix.Object.ProcessColorProfile[] proColorProfiles = ChromaDatabase.GlobalChromaDatabase.SelectAllProcessColorProfiles();
            Array.Sort<Zalterix.Object.ProcessColorProfile>(proColorProfiles, new ProfileNameComparer());

            foreach (Zalterix.Object.ProcessColorProfile profile in proColorProfiles)
            {
                profileComboBox.Items.Add(profile);
            }

            profileComboBox.Items.Add(MENU_ITEM_SEPARATOR);
            profileComboBox.Items.Add(MENU_ITEM_SAVE_AS_PROFILE);

            // With no stored profiles, "none" is selected even if a profile was requested.
            if (profileToSelect != null && proColorProfiles.Length > 0)
            {
                SelectedProfile = profileToSelect;
            }
            else
            {
                profileComboBox.SelectedIndex = 0;
            }

            m_selectedProfileIndex = profileComboBox.SelectedIndex;
            m_isLoading = false;
            updateControls();
        }

        public Zalterix.Object.ProcessColorProfile SelectedProfile
        {
            // Returns null whenever a string entry is selected.
            get
            {
                Zalterix.Object.ProcessColorProfile profile = null;

                if (profileComboBox.SelectedItem is Zalterix.Object.ProcessColorProfile)
                {
                    profile = profileComboBox.SelectedItem as Zalterix.Object.ProcessColorProfile;
                }

                return profile;
            }
            // Selects the first profile whose Name matches and syncs m_selectedProfileIndex.
            // Nothing changes if none matches. Callers set m_isLoading themselves when the handler
            // should not run.
            set
            {
                for (int i = 0; i < profileComboBox.Items.Count; ++i)
                {
                    if (profileComboBox.Items[i] is Zalterix.Object.ProcessColorProfile)
                    {
                        if (((Zalterix.Object.ProcessColorProfile)profileComboBox.Items[i]).Name == value.Name)
                        {
                            profileComboBox.SelectedIndex = i;
                            m_selectedProfileIndex = i;
                            break;
                        }
                    }
                }
            }
        }

        private void profileDeleteButton_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(this.TopLevelControl, Strings.MasterLocalizationList.AreYouSureYouWantToDeleteProfile, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.No)
                return;

            // The index is captured before the delete, because removing the item changes the
            // selection.
            int deleteIndex = profileComboBox.SelectedIndex;
            ChromaDatabase.GlobalChromaDatabase.DeleteProcessColorProfile(SelectedProfile);
            
            m_isLoading = true;
            profileComboBox.Items.RemoveAt(deleteIndex);
            
            //remove separator if it's the last profile
            int profileCount = 0;
            foreach (object obj in profileComboBox.Items)
            {
                if (obj is Zalterix.Object.ProcessColorProfile)
                    profileCount++;
            }
            // With no profiles left, the separator sits just before the save entry: [None, A, -,
            // Save] minus A becomes [None, -, Save], and removing Count-2 leaves [None, Save].
            if (profileCount == 0)
            {
                profileComboBox.Items.RemoveAt(profileComboBox.Items.Count - 2);
            }
            
            m_isLoading = false;
            // Set after the guard is cleared, so the handler runs and loads the "none" state.
            profileComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Leaves edit mode and reloads both sub-panels from the stored profile, discarding unsaved
        /// edits.
        /// </summary>
        private void profileCancelButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            enableProfileEdit(false);
            specJobInksPanel1.LoadFromProfile(SelectedProfile);
            specJobTolerancesPanel1.LoadFromProfile(SelectedProfile);
            this.Cursor = Cursors.Default;
        }

        private void profileEditButton_Click(object sender, EventArgs e)
        {
            enableProfileEdit(true);
        }

        private void profileSaveButton_Click(object sender, EventArgs e)
        {
            // The combo is disabled during editing, so it is re-enabled first. Selecting the save
            // entry runs the handler's save path, with its dialog, before edit mode ends.
            profileComboBox.Enabled = true;
            profileComboBox.SelectedItem = MENU_ITEM_SAVE_AS_PROFILE;

            enableProfileEdit(false);
        }

        /// <summary>
        /// Passes the flag to both sub-panels and refreshes the buttons, which depend on it.
        /// </summary>
        private void enableProfileEdit(bool enable)
        {
            m_isEditingProfile = enable;
            specJobInksPanel1.EnableProfileEdit(enable);
            specJobTolerancesPanel1.EnableProfileEdit(enable);
            updateControls();
        }
    }
}
