using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.OpenColor;

namespace Zalterix.CommonControls.OpenColor
{
    /// <summary>
    /// Picks colours from a project on the OpenColor server that OpenColorAPI.GlobalApi points
    /// at. Without colour-type assignment the checked inks and spot colours become
    /// SelectedColorsAsBook. With it (for a job), each chosen colour is copied onto one of the
    /// job's colour-type rows, and the overprints and gray balance patches the project's proof
    /// profile predicts for the assigned C, M, Y and K are offered by GetOverprintsAsColors.
    /// </summary>
    public class OpenColorSelectProjectDlg : Form
    {
        private readonly bool m_assignColorTypes;
        private OCProject[] m_projects = new OCProject[0];
        private ColorBook m_selectedColorsAsBook;
        private ColorObject m_selectedSubstrate;
        private ColorObject[] m_overprints;
        private Job m_job;

        private Label projectsLabel;
        private ListBox projectsListBox;
        private Label spotColorDbLabel;
        private ComboBox spotColorDbComboBox;
        private Label colorsLabel;
        private CheckedListBox colorsListBox;
        private CheckBox substrateCheckBox;
        private OpenColorAssignColorTypesPanel assignColorTypesPanel;
        private OpenColorGraybalanceInputPanel graybalanceInputPanel;
        private Button okButton;
        private Button cancelButton;

        /// <summary>
        /// One entry of the colour list: a process ink of the project or a colour of its spot
        /// colour database.
        /// </summary>
        private class ColorItem
        {
            public OCColor Color;
            public bool IsProcess;

            public override string ToString()
            {
                return Color.Name;
            }
        }

        public OpenColorSelectProjectDlg(bool assignColorTypes)
        {
            m_assignColorTypes = assignColorTypes;
            InitializeComponent();

            assignColorTypesPanel.Visible = assignColorTypes;
            graybalanceInputPanel.Visible = assignColorTypes;
            colorsListBox.CheckOnClick = !assignColorTypes;
            if (!assignColorTypes)
                ClientSize = new System.Drawing.Size(cancelButton.Right + 12, ClientSize.Height);

            projectsListBox.SelectedIndexChanged += projectsListBox_SelectedIndexChanged;
            spotColorDbComboBox.SelectedIndexChanged += (s, e) => loadColors();
            assignColorTypesPanel.CopyClicked += assignColorTypesPanel_CopyClicked;
            okButton.Click += okButton_Click;
        }

        public ColorBook SelectedColorsAsBook
        {
            get { return m_selectedColorsAsBook; }
        }

        /// <summary>
        /// The project's substrate when "Substrate" was checked and the server had one; else
        /// null.
        /// </summary>
        public ColorObject SelectedSubstrate
        {
            get { return m_selectedSubstrate; }
        }

        /// <summary>
        /// Null when nothing was asked for or C, M, Y and K were not all assigned.
        /// </summary>
        public ColorObject[] GetOverprintsAsColors()
        {
            return m_overprints;
        }

        /// <summary>
        /// Lists the server's projects with their ink configuration. A failed request is reported
        /// over the owner with the server's error and leaves the list empty.
        /// </summary>
        public void LoadProjects(IWin32Window owner)
        {
            OCProject[] projects = OpenColorAPI.GlobalApi.GetProjectList();
            if (projects == null)
            {
                MessageBox.Show(owner, OpenColorAPI.GlobalApi.LastError, "", MessageBoxButtons.OK);
                return;
            }

            foreach (OCProject project in projects)
            {
                OCProject configured = OpenColorAPI.GlobalApi.GetProjectInkConfiguration(project.Id);
                if (configured == null)
                {
                    MessageBox.Show(owner, OpenColorAPI.GlobalApi.LastError, "", MessageBoxButtons.OK);
                    return;
                }
                project.Inks = configured.Inks;
                project.SpotColorDbs = configured.SpotColorDbs;
            }

            m_projects = projects;
            projectsListBox.Items.Clear();
            projectsListBox.Items.AddRange(projects.Select(p => (object)p.Name).ToArray());
            if (projectsListBox.Items.Count > 0)
                projectsListBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows the job's colour-type rows to assign project colours to, and a gray balance row
        /// for each gray patch the job checks.
        /// </summary>
        public void LoadColorsFromJob(Job job)
        {
            m_job = job;
            assignColorTypesPanel.LoadColorsFromJob(job);

            ColorObject[] grays = (job.AllowGrayBalanceDE || job.AllowG7DLCh || job.EnableColorDrive)
                ? job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_GRAYBAL)
                : new ColorObject[0];
            graybalanceInputPanel.Enable100 = grays.Any(g => g.GetColorType() == ColorCMYKPlusN.ColorType.CMY);
            graybalanceInputPanel.Enable75 = grays.Any(g => g.GetColorType() == ColorCMYKPlusN.ColorType.CMY75);
            graybalanceInputPanel.Enable50 = grays.Any(g => g.GetColorType() == ColorCMYKPlusN.ColorType.CMY50);
            graybalanceInputPanel.Enable25 = grays.Any(g => g.GetColorType() == ColorCMYKPlusN.ColorType.CMY25);
        }

        private OCProject SelectedProject
        {
            get
            {
                int index = projectsListBox.SelectedIndex;
                return index >= 0 && index < m_projects.Length ? m_projects[index] : null;
            }
        }

        private OCMeasure SelectedSpotColorDb
        {
            get
            {
                OCProject project = SelectedProject;
                int index = spotColorDbComboBox.SelectedIndex;
                return project != null && index >= 0 && index < project.SpotColorDbs.Length ? project.SpotColorDbs[index] : null;
            }
        }

        private void projectsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            spotColorDbComboBox.Items.Clear();
            OCProject project = SelectedProject;
            if (project != null)
                spotColorDbComboBox.Items.AddRange(project.SpotColorDbs.Select(db => (object)db.Name).ToArray());
            if (spotColorDbComboBox.Items.Count > 0)
                spotColorDbComboBox.SelectedIndex = 0;
            else
                loadColors();
        }

        /// <summary>
        /// The project's process inks first, then the colours of the chosen spot colour database.
        /// </summary>
        private void loadColors()
        {
            colorsListBox.Items.Clear();
            OCProject project = SelectedProject;
            if (project == null)
                return;
            foreach (OCColor ink in project.Inks)
                colorsListBox.Items.Add(new ColorItem { Color = ink, IsProcess = true });
            OCMeasure spotColorDb = SelectedSpotColorDb;
            if (spotColorDb != null)
            {
                foreach (OCColor spot in spotColorDb.Colors)
                    colorsListBox.Items.Add(new ColorItem { Color = spot, IsProcess = false });
            }
        }

        /// <summary>
        /// Copies the colour selected in the list onto the clicked row. A spot colour is fetched
        /// with its spectral target from the server.
        /// </summary>
        private void assignColorTypesPanel_CopyClicked(object sender, EventArgs e)
        {
            var item = colorsListBox.SelectedItem as ColorItem;
            var args = e as CopyClickEventArgs;
            if (item == null || args == null)
                return;

            ColorObject color = colorObjectFromItem(item);
            if (color == null)
            {
                MessageBox.Show(this, OpenColorAPI.GlobalApi.LastError, "", MessageBoxButtons.OK);
                return;
            }
            assignColorTypesPanel.SetColorAtRow(color, args.RowIndex);
        }

        private ColorObject colorObjectFromItem(ColorItem item)
        {
            if (item.IsProcess)
                return OpenColorAPI.ColorObjectFromOCColor(item.Color);

            OCMeasure spotColorDb = SelectedSpotColorDb;
            ColorObject[] colors = OpenColorAPI.GlobalApi.GetSpotColorTargetColorObjects(SelectedProject.Id, spotColorDb?.Id, new[] { item.Color }, false);
            return colors != null && colors.Length > 0 ? colors[0] : null;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            OCProject project = SelectedProject;
            if (project == null)
                return;

            Cursor = Cursors.WaitCursor;
            try
            {
                if (m_assignColorTypes)
                {
                    m_selectedColorsAsBook = new ColorBook { Colors = assignColorTypesPanel.GetColorObjects() };
                    m_selectedColorsAsBook.ColorCount = m_selectedColorsAsBook.Colors.Length;
                    m_overprints = overprintsForProject(project);
                }
                else
                {
                    ColorItem[] checkedItems = colorsListBox.CheckedItems.Cast<ColorItem>().ToArray();
                    m_selectedColorsAsBook = OpenColorAPI.GlobalApi.GetColorsAsBook(project.Id, SelectedSpotColorDb?.Id,
                        checkedItems.Where(i => !i.IsProcess).Select(i => i.Color).ToArray(),
                        checkedItems.Where(i => i.IsProcess).Select(i => i.Color).ToArray(),
                        false);
                    if (m_selectedColorsAsBook == null)
                    {
                        MessageBox.Show(this, OpenColorAPI.GlobalApi.LastError, "", MessageBoxButtons.OK);
                        return;
                    }
                }
                m_selectedSubstrate = substrateCheckBox.Checked ? OpenColorAPI.GlobalApi.GetSubstrateForProject(project.Id) : null;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The two-colour overprints (when the job's bar has overprint patches) and the enabled
        /// gray balance patches, as the project's proof profile predicts them for the assigned C,
        /// M, Y and K.
        /// </summary>
        private ColorObject[] overprintsForProject(OCProject project)
        {
            ColorObject cyan, magenta, yellow, black;
            assignColorTypesPanel.TryGetCmyk(out cyan, out magenta, out yellow, out black);
            if (m_job == null || cyan == null || magenta == null || yellow == null || black == null)
                return null;

            var patches = new List<OpenColorAPI.OverprintPatch>();
            if (m_job.ColorBar.FindUniqueColorsOfType(PatchType.PATCH_TYPE_OVERPRINTS).Any())
            {
                patches.Add(OpenColorAPI.OverprintPatch.CM);
                patches.Add(OpenColorAPI.OverprintPatch.CY);
                patches.Add(OpenColorAPI.OverprintPatch.MY);
            }
            if (graybalanceInputPanel.Enable100) patches.Add(new OpenColorAPI.OverprintPatch(graybalanceInputPanel.CMY100));
            if (graybalanceInputPanel.Enable75) patches.Add(new OpenColorAPI.OverprintPatch(graybalanceInputPanel.CMY75));
            if (graybalanceInputPanel.Enable50) patches.Add(new OpenColorAPI.OverprintPatch(graybalanceInputPanel.CMY50));
            if (graybalanceInputPanel.Enable25) patches.Add(new OpenColorAPI.OverprintPatch(graybalanceInputPanel.CMY25));
            if (patches.Count == 0)
                return null;

            ColorBook book = OpenColorAPI.GlobalApi.GetOverprintsForProject(project.Id, patches.ToArray(), cyan.Name, magenta.Name, yellow.Name, black.Name);
            return book?.Colors;
        }

        private void InitializeComponent()
        {
            this.projectsLabel = new System.Windows.Forms.Label();
            this.projectsListBox = new System.Windows.Forms.ListBox();
            this.spotColorDbLabel = new System.Windows.Forms.Label();
            this.spotColorDbComboBox = new System.Windows.Forms.ComboBox();
            this.colorsLabel = new System.Windows.Forms.Label();
            this.colorsListBox = new System.Windows.Forms.CheckedListBox();
            this.substrateCheckBox = new System.Windows.Forms.CheckBox();
            this.assignColorTypesPanel = new Zalterix.CommonControls.OpenColor.OpenColorAssignColorTypesPanel();
            this.graybalanceInputPanel = new Zalterix.CommonControls.OpenColor.OpenColorGraybalanceInputPanel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // projectsLabel
            // 
            this.projectsLabel.AutoSize = true;
            this.projectsLabel.Location = new System.Drawing.Point(12, 9);
            this.projectsLabel.Name = "projectsLabel";
            this.projectsLabel.Text = "Projects";
            // 
            // projectsListBox
            // 
            this.projectsListBox.Location = new System.Drawing.Point(12, 28);
            this.projectsListBox.Name = "projectsListBox";
            this.projectsListBox.Size = new System.Drawing.Size(240, 154);
            // 
            // spotColorDbLabel
            // 
            this.spotColorDbLabel.AutoSize = true;
            this.spotColorDbLabel.Location = new System.Drawing.Point(12, 192);
            this.spotColorDbLabel.Name = "spotColorDbLabel";
            this.spotColorDbLabel.Text = "Spot colors";
            // 
            // spotColorDbComboBox
            // 
            this.spotColorDbComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spotColorDbComboBox.Location = new System.Drawing.Point(12, 211);
            this.spotColorDbComboBox.Name = "spotColorDbComboBox";
            this.spotColorDbComboBox.Size = new System.Drawing.Size(240, 23);
            // 
            // colorsLabel
            // 
            this.colorsLabel.AutoSize = true;
            this.colorsLabel.Location = new System.Drawing.Point(264, 9);
            this.colorsLabel.Name = "colorsLabel";
            this.colorsLabel.Text = "Colors";
            // 
            // colorsListBox
            // 
            this.colorsListBox.Location = new System.Drawing.Point(264, 28);
            this.colorsListBox.Name = "colorsListBox";
            this.colorsListBox.Size = new System.Drawing.Size(240, 364);
            // 
            // substrateCheckBox
            // 
            this.substrateCheckBox.AutoSize = true;
            this.substrateCheckBox.Location = new System.Drawing.Point(12, 246);
            this.substrateCheckBox.Name = "substrateCheckBox";
            this.substrateCheckBox.Text = "Substrate";
            // 
            // assignColorTypesPanel
            // 
            this.assignColorTypesPanel.AutoScroll = true;
            this.assignColorTypesPanel.Location = new System.Drawing.Point(516, 28);
            this.assignColorTypesPanel.Name = "assignColorTypesPanel";
            this.assignColorTypesPanel.Size = new System.Drawing.Size(360, 240);
            // 
            // graybalanceInputPanel
            // 
            this.graybalanceInputPanel.Location = new System.Drawing.Point(516, 276);
            this.graybalanceInputPanel.Name = "graybalanceInputPanel";
            this.graybalanceInputPanel.Size = new System.Drawing.Size(360, 116);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(324, 404);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(85, 27);
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(419, 404);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(85, 27);
            this.cancelButton.Text = "Cancel";
            // 
            // OpenColorSelectProjectDlg
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(888, 443);
            this.Controls.Add(this.projectsLabel);
            this.Controls.Add(this.projectsListBox);
            this.Controls.Add(this.spotColorDbLabel);
            this.Controls.Add(this.spotColorDbComboBox);
            this.Controls.Add(this.colorsLabel);
            this.Controls.Add(this.colorsListBox);
            this.Controls.Add(this.substrateCheckBox);
            this.Controls.Add(this.assignColorTypesPanel);
            this.Controls.Add(this.graybalanceInputPanel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenColorSelectProjectDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OpenColor Projects";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
