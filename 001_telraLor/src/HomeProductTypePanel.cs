using System;
using System.Drawing;
using System.Windows.Forms;
using telraLor.Properties;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// First panel of a new installation: the user picks the product (the full program, which
    /// goes on to the licence check, or the Pantone-only colour book manager). Continue stores the
    /// choice in the user settings, so the next start skips this panel unless Pantone-only was
    /// chosen.
    /// </summary>
    public class HomeProductTypePanel : UserControl
    {
        private RadioButton normalRadioButton;
        private RadioButton pantoneOnlyRadioButton;
        private Button continueButton;
        private Button exitButton;

        public event EventHandler ContinueClicked;
        public event EventHandler ExitClicked;

        public HomeProductTypePanel()
        {
            InitializeComponent();
            ReloadResources();
        }

        private void InitializeComponent()
        {
            this.normalRadioButton = new RadioButton();
            this.pantoneOnlyRadioButton = new RadioButton();
            this.continueButton = new Button();
            this.exitButton = new Button();
            this.SuspendLayout();
            // 
            // normalRadioButton
            // 
            this.normalRadioButton.Location = new Point(40, 30);
            this.normalRadioButton.Size = new Size(200, 24);
            this.normalRadioButton.Checked = true;
            this.normalRadioButton.Name = "normalRadioButton";
            // 
            // pantoneOnlyRadioButton
            // 
            this.pantoneOnlyRadioButton.Location = new Point(40, 62);
            this.pantoneOnlyRadioButton.Size = new Size(200, 24);
            this.pantoneOnlyRadioButton.Name = "pantoneOnlyRadioButton";
            // 
            // continueButton
            // 
            this.continueButton.BackColor = SystemColors.Highlight;
            this.continueButton.ForeColor = Color.White;
            this.continueButton.FlatStyle = FlatStyle.Flat;
            this.continueButton.FlatAppearance.BorderSize = 0;
            this.continueButton.Cursor = Cursors.Hand;
            this.continueButton.Location = new Point(20, 110);
            this.continueButton.Size = new Size(105, 30);
            this.continueButton.Name = "continueButton";
            this.continueButton.UseVisualStyleBackColor = false;
            this.continueButton.Click += new EventHandler(this.continueButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.FlatStyle = FlatStyle.Flat;
            this.exitButton.Cursor = Cursors.Hand;
            this.exitButton.Location = new Point(131, 110);
            this.exitButton.Size = new Size(105, 30);
            this.exitButton.Name = "exitButton";
            this.exitButton.Click += new EventHandler(this.exitButton_Click);
            // 
            // HomeProductTypePanel
            // 
            this.Controls.Add(this.normalRadioButton);
            this.Controls.Add(this.pantoneOnlyRadioButton);
            this.Controls.Add(this.continueButton);
            this.Controls.Add(this.exitButton);
            this.Name = "HomeProductTypePanel";
            this.Size = new Size(400, 160);
            this.ResumeLayout(false);
        }

        public Button ContinueButton
        {
            get { return continueButton; }
        }

        public LicenseType SelectedLicenseType
        {
            get { return pantoneOnlyRadioButton.Checked ? LicenseType.PantoneOnly : LicenseType.Normal; }
            set
            {
                pantoneOnlyRadioButton.Checked = value == LicenseType.PantoneOnly;
                normalRadioButton.Checked = value != LicenseType.PantoneOnly;
            }
        }

        /// <summary>
        /// Re-reads the texts in the current interface language (from the string tables and
        /// HomeProductTypePanel.resx).
        /// </summary>
        public void ReloadResources()
        {
            normalRadioButton.Text = MasterLocalizationList.SUITE;
            pantoneOnlyRadioButton.Text = MasterLocalizationList.PantoneLiveStandards;
            continueButton.Text = MasterLocalizationList.Next;
            new System.ComponentModel.ComponentResourceManager(typeof(HomeProductTypePanel)).ApplyResources(exitButton, "exitButton");
        }

        private void continueButton_Click(object sender, EventArgs e)
        {
            Settings.UserSettings.LicenseType = (int)SelectedLicenseType;
            Settings.UserSettings.Save();
            ContinueClicked?.Invoke(this, EventArgs.Empty);
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            ExitClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
