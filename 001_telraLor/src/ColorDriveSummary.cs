/*
 * Shows a job's per-family scores and a final score as colored boxes in a WinForms control.
 * InitFromJob builds one score label and one name label for each family and stores the family in
 * the score label's Tag. LoadFromScan then fills those boxes from one scan through ColorDriveUtils
 * and sets the final label, the submit status and which buttons are enabled. Score boxes are found
 * again by name, so labels exist only after InitFromJob has run. The Calculate and Submit buttons
 * only raise events, and the auto button toggles a persisted user setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Zalterix.Object;
using telraLor.Properties;
using telraLor.Strings;

namespace telraLor
{
	public class ColorDriveSummary : UserControl
	{
		/// <summary>
		/// Back color of a box with no score; it is also index 0 of the reference colors in
		/// CurrentStatus.
		/// </summary>
		private static Color EMPTY_COLOR = Color.LightGray;
		/// <summary>
		/// Color of the 2-pixel border that familyScore1_Paint draws on each score box.
		/// </summary>
		private static Color BORDER_COLOR = Color.Silver;

		private List<FieldType> m_cdJobFieldList = null ;
		private List<FieldType> m_cdProductFieldList = null;
		private List<FieldType> m_cdMeasFieldList = null;
		private List<FieldType> m_cdCustomFieldList = null;


		/// <summary>
		/// A prefix plus a 1-based index names each label, so the designer labels are familyScore1
		/// and familyName1 and added ones become familyScore2, familyScore3 and so on;
		/// findScoreBoxAtIndex and removeScoreFamilies depend on this naming.
		/// </summary>
		private const string FAMILY_SCORE_PREFIX = "familyScore";
		private const string FAMILY_NAME_PREFIX = "familyName";
		/// <summary>
		/// Number of families currently shown; addFamily also uses it as the position of the next
		/// box.
		/// </summary>
		private int m_familyCount = 0;
		private bool m_autoCalculate = true;
        private bool m_allowColorDrive = false;

		private IContainer components = null;
		private Panel logoPanel;
		private Label finalName;
		private Label finalScore;
		private SeperatorLine seperatorLine1;
		private SeperatorLine seperatorLine2;
		private Label familyName1;
		private Label familyScore1;
		private Button calculateButton;
		private ToolTip toolTip1;
		private ImageList imageList1;
		private Button autoButton;
		private Label submitStatus;
		private Button submitButton;

		public event EventHandler CalculateClicked;
		public event EventHandler SubmitClicked;


        #region public accessors/mutators
        /// <summary>
        /// Upper-cases the final label before matching it, so an empty label after clearScores
        /// yields NONE.
        /// </summary>
        public ColorDriveState State
		{
			get
			{
				return ColorDriveStateFromString(finalName.Text.ToUpper());
			}
		}
		private ColorDriveState ColorDriveStateFromString(String str)
		{
			if (str == ColorDriveStrings.RUNNING)
				return ColorDriveState.RUNNING;
			else if (str == ColorDriveStrings.FINAL)
				return ColorDriveState.FINAL;
			else
				return ColorDriveState.NONE;
		}

		/// <summary>
		/// Any state other than RUNNING or FINAL maps to an empty string.
		/// </summary>
		private String stringFromColorDriveState(ColorDriveState state)
		{
			switch (state)
			{
				case ColorDriveState.RUNNING:
					return ColorDriveStrings.RUNNING;
				case ColorDriveState.FINAL:
					return ColorDriveStrings.FINAL;
			}
			return String.Empty;
		}

        /// <summary>
        /// The setter only updates the tooltip and the image; index 0 is the on image and index 1
        /// the off image in imageList1. Saving the setting happens in autoButton_Click.
        /// </summary>
        private bool AutoCalculate
        {
            get
            {
                return m_autoCalculate;
            }
            set
            {
                m_autoCalculate = value;
                String label = ColorDriveStrings.AutoCalculateAfterEachScan + ": ";
                label += m_autoCalculate ? ColorDriveStrings.ON : ColorDriveStrings.OFF;
                toolTip1.SetToolTip(autoButton, label);
                autoButton.ImageIndex = m_autoCalculate ? 0 : 1;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Uses the Normal layout.
        /// </summary>
        public ColorDriveSummary()
		{
			InitializeComponent();

			m_cdJobFieldList = new List<FieldType>();
			m_cdProductFieldList = new List<FieldType>();
			m_cdMeasFieldList = new List<FieldType>();
			m_cdCustomFieldList = new List<FieldType>();
			
			init(ViewType.Normal);
		}

		public ColorDriveSummary(ViewType viewType)
		{
			InitializeComponent();

			init(viewType);
		}

		/// <summary>
		/// Must run after InitializeComponent, because the AutoCalculate setter touches toolTip1
		/// and autoButton. Calculate stays disabled until LoadFromScan decides otherwise.
		/// </summary>
		private void init(ViewType viewType)
		{
			AutoCalculate = Settings.UserSettings.AutoCalculateColorDrive;
			
			calculateButton.Click += new EventHandler(calculateButton_Click);
            autoButton.Click += new EventHandler(autoButton_Click);

            calculateButton.Enabled = false;

			familyScore1.Paint += new PaintEventHandler(familyScore1_Paint);
			finalScore.Paint += new PaintEventHandler(familyScore1_Paint);

			// Dashboard view hides the logo, buttons and status, moves the first box to where the
			// logo was, and puts the separator and final box right after it.
			if (viewType == ViewType.Dashboard)
			{
				logoPanel.Hide();
				calculateButton.Hide();
				autoButton.Hide();
				seperatorLine1.Hide();
                submitButton.Hide();
                submitStatus.Hide();

				familyScore1.Left = logoPanel.Left;
				familyName1.Left = familyScore1.Left;
				seperatorLine2.Left = familyScore1.Right + familyScore1.Margin.Horizontal;
				finalScore.Left = seperatorLine2.Right;
				finalName.Left = finalScore.Left;
			}
		}
        #endregion

        #region Delegate function
        /// <summary>
        /// Converts the final box's color to Lab and picks the nearest of six reference colors by
        /// CIE76 delta E; entry i maps to status value i-1. For example, a back color of (250,10,5)
        /// is nearest pure red at index 1, which gives status value 0. On a tie the earlier entry
        /// wins because the comparison is strict.
        /// </summary>
        public ColorDriveStatus CurrentStatus
		{
			get
			{
				Color[] colorRange = { EMPTY_COLOR, Color.FromArgb(255, 0, 0), Color.FromArgb(255, 153, 0), Color.FromArgb(255, 255, 0), Color.FromArgb(153, 204, 0), Color.FromArgb(0, 153, 0) };

				double[] lab = ColorLib.ColorToLab(finalScore.BackColor);
				ColorDriveStatus result = ColorDriveStatus.none;
				double min = Double.MaxValue;
				for (int i = 0; i < colorRange.Length; i++)
				{
					double[] otherLab = ColorLib.ColorToLab(colorRange[i]);
					double dE = ColorLib.DeltaE76(lab, otherLab);
					if (dE < min)
					{
						min = dE;
						result = (ColorDriveStatus)(i - 1);
					}
				}
				return result;
			}
		}

		/// <summary>
		/// The control does no calculating itself; listeners to CalculateClicked do the work.
		/// </summary>
		private void calculateButton_Click(object sender, EventArgs e)
		{
			if (CalculateClicked != null)
				CalculateClicked(this, new EventArgs());
		}

		/// <summary>
		/// Flips the mode and saves it to the user settings at once, so it persists across
		/// sessions.
		/// </summary>
		private void autoButton_Click(object sender, EventArgs e)
		{
            AutoCalculate = !AutoCalculate;
            Settings.UserSettings.AutoCalculateColorDrive = AutoCalculate;
            Settings.UserSettings.Save();
		}


		/// <summary>
		/// Shared by every score box and the final box; it draws a border inside the label's
		/// bounds.
		/// </summary>
		private void familyScore1_Paint(object sender, PaintEventArgs e)
		{
			if (sender is Label)
			{
				Label lbl = sender as Label;
				Rectangle rect = new Rectangle(0, 0, lbl.Width, lbl.Height);
				e.Graphics.DrawRectangle(new Pen(BORDER_COLOR, 2.0f), rect);
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Discards the added labels, blanks the final box, then adds one box pair for each family
		/// the job yields.
		/// </summary>
		public void InitFromJob(Job job)
		{
			removeScoreFamilies();
			finalName.Text = String.Empty;
			finalScore.Text = String.Empty;
			finalScore.BackColor = EMPTY_COLOR;

			ColorDriveFamily[] families = ColorDriveUtils.FamiliesFromJob(job);
			foreach (ColorDriveFamily family in families)
			{
                // Families whose name contains "OPA" or "GLS" in any case get no box.
                if (family.name.ToUpper().Contains("OPA") || family.name.ToUpper().Contains("GLS"))
                {
                    continue;
                }
                addFamily(family);
			}
		}

		/// <summary>
		/// Turns the 0-based index into a 1-based name and searches Controls linearly; it returns
		/// null when no label has that name.
		/// </summary>
		private Label findScoreBoxAtIndex(int index)
		{
			String name = FAMILY_SCORE_PREFIX + (index + 1).ToString();
			foreach (Control c in Controls)
			{
				if (c is Label && c.Name == name)
				{
					return c as Label;
				}
			}
			return null;
		}

		/// <summary>
		/// Everything is cleared first, so an out-of-range scanIndex leaves blank boxes and a "not
		/// submitted" status.
		/// </summary>
		public void LoadFromScan(Job job, int scanIndex)
		{
			clearScores();
			submitStatus.Text = StringConstants.NotSubmitted;
			if (scanIndex >= 0 && scanIndex < job.ScanCount)
			{
				for (int i = 0; i < m_familyCount; i++)
				{
					Label lbl = findScoreBoxAtIndex(i);
					if (lbl == null)
						continue;
					ColorDriveFamily family = lbl.Tag as ColorDriveFamily;
					ColorDriveScore score = ColorDriveUtils.FamilyScoreFromScan(family.id, job.Scans[scanIndex]);
					if (lbl != null)
					{
						if (score.backColor == String.Empty)
						{
							lbl.BackColor = EMPTY_COLOR;
							lbl.Text = String.Empty;
						}
						else
						{
							double val;
							// Parsing uses the en-US culture, so a score such as "12.345" reads
							// the same on any machine and is shown as "12.35". A failed parse
							// leaves val at 0, which shows as "0.00".
							Double.TryParse(score.score, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out val);
							lbl.BackColor = ColorTranslator.FromHtml(score.backColor);
							// A box whose translated color equals EMPTY_COLOR shows no number.
							lbl.Text = lbl.BackColor == EMPTY_COLOR ? String.Empty : val.ToString("F2");
						}
					}
				}

				// A null total leaves the final box as clearScores left it.
				ColorDriveScore totalScore = ColorDriveUtils.TotalFamilyScoreFromScan(job.Scans[scanIndex]);
				if (totalScore != null)
				{
                    if (totalScore.backColor == String.Empty)
                    {
                        finalName.Text = String.Empty;
                        finalScore.Text = string.Empty;
                        finalScore.BackColor = EMPTY_COLOR;
                    }
                    else
                    {
                        // Only the literal names RUNNING and FINAL are shown, using their
                        // ColorDriveStrings text; any other name leaves the label empty.
                        if (totalScore.name == "RUNNING")
                            finalName.Text = ColorDriveStrings.RUNNING;
                        else if (totalScore.name == "FINAL")
                            finalName.Text = ColorDriveStrings.FINAL;
                        else
                            finalName.Text = String.Empty;

                        double val;
                        Double.TryParse(totalScore.score, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out val);
                        finalScore.Text = val.ToString("F2");
                        finalScore.BackColor = ColorTranslator.FromHtml(totalScore.backColor);
                    }
                }

                string submitted = job.Scans[scanIndex].SubmitDate;
                if (!string.IsNullOrEmpty(submitted))
                {
                    DateTime dt;
                    // A parsable date is converted to local time for display; otherwise the raw
                    // string is shown.
                    if (DateTime.TryParse(submitted, out dt))
                    {
                        submitted = dt.ToLocalTime().ToString();
                    }
                    submitStatus.Text = ColorDriveStrings.SubmittedOn + " " + submitted;
                } else
                {
                    submitStatus.Text = StringConstants.NotSubmitted;
                }
            }

            // Calculate is enabled only when the scan is not final and
            // job.IsScanComplete(scanIndex, true) holds; Submit is enabled only for a final scan.
            calculateButton.Enabled = !(finalName.Text.ToUpper() == ColorDriveStrings.FINAL) && job.IsScanComplete(scanIndex, true);
            submitButton.Enabled = finalName.Text.ToUpper() == ColorDriveStrings.FINAL;

        }



		#endregion

		#region Private methods

		/// <summary>
		/// The first family reuses the designer labels. Each later one copies their look and sits
		/// at familyScore1.Left + m_familyCount * horzSpace; for example, a width of 60 and a
		/// margin of 6 give horzSpace 66, so the third family sits 132 pixels right of the first.
		/// After each addition the separator, final box, buttons and status are chained rightwards
		/// from the newest box.
		/// </summary>
		private void addFamily(ColorDriveFamily family)
		{
			Label lblScore = null;
			Label lblName = null;
			if (m_familyCount == 0)
			{
				familyScore1.Show();
				familyName1.Show();
				familyScore1.Tag = family;
				familyScore1.Text = String.Empty;
				familyScore1.BackColor = EMPTY_COLOR;
				familyName1.Text = ColorDriveScoresView.GUINameFromScoreFamily(family);
				lblScore = familyScore1;
				lblName = familyName1;
			}
			else
			{
				int horzSpace = familyScore1.Width + familyScore1.Margin.Horizontal;
				lblScore = new Label();
				lblScore.Tag = family;
				lblScore.Name = FAMILY_SCORE_PREFIX + (m_familyCount + 1).ToString();
				lblScore.Size = familyScore1.Size;
				lblScore.Location = new Point(familyScore1.Left + m_familyCount * horzSpace, familyScore1.Top);
				lblScore.BorderStyle = familyScore1.BorderStyle;
				lblScore.TextAlign = familyScore1.TextAlign;
				lblScore.Text = String.Empty;
				lblScore.BackColor = EMPTY_COLOR;
				lblScore.Font = familyScore1.Font;
				lblScore.Anchor = familyScore1.Anchor;
				lblScore.Paint += new PaintEventHandler(familyScore1_Paint);
				Controls.Add(lblScore);

				lblName = new Label();
				lblName.Name = FAMILY_NAME_PREFIX + (m_familyCount + 1).ToString();
				lblName.Size = familyName1.Size;
				lblName.Location = new Point(lblScore.Left, familyName1.Top);
				lblName.BorderStyle = familyName1.BorderStyle;
				lblName.TextAlign = familyName1.TextAlign;
				lblName.Text = ColorDriveScoresView.GUINameFromScoreFamily(family);
				lblName.BackColor = familyName1.BackColor;
				lblName.Font = familyName1.Font;
				lblName.Anchor = familyName1.Anchor;
				Controls.Add(lblName);
			}
			m_familyCount++;

			seperatorLine2.Left = lblScore.Right + finalScore.Margin.Horizontal;
			finalScore.Left = seperatorLine2.Left + finalScore.Margin.Horizontal;
			finalName.Left = finalScore.Left;
			calculateButton.Left = finalScore.Right + finalScore.Margin.Horizontal;
            autoButton.Left = calculateButton.Right + calculateButton.Margin.Horizontal;
            submitButton.Left = autoButton.Right + autoButton.Margin.Horizontal;
            submitStatus.Left = submitButton.Right + submitButton.Margin.Horizontal;
        }

        /// <summary>
        /// Controls is copied into an array so that labels can be removed while looping. The
        /// designer pair familyScore1 and familyName1 is kept, and addFamily reuses it.
        /// </summary>
        private void removeScoreFamilies()
        {
            m_familyCount = 0;
            Control[] controls = new Control[Controls.Count];
            Controls.CopyTo(controls, 0);
            foreach (Control c in controls)
            {
                if (c is Label)
                {
                    if (c.Name.StartsWith(FAMILY_SCORE_PREFIX) || c.Name.StartsWith(FAMILY_NAME_PREFIX))
                    {
                        if (!c.Name.Equals("familyScore1") && !c.Name.Equals("familyName1"))
                            Controls.Remove(c);
                    }
                }
            }

            clearScores();
        }

        /// <summary>
        /// Matches names containing the score prefix, so it blanks every score box, including
        /// familyScore1, as well as the final box; name labels and m_familyCount are left alone.
        /// </summary>
        private void clearScores()
		{
			foreach (Control c in Controls)
			{
				if (c is Label && c.Name.Contains(FAMILY_SCORE_PREFIX))
				{
					Label lbl = c as Label;
					lbl.Text = String.Empty;
					lbl.BackColor = EMPTY_COLOR;
				}
			}
			finalName.Text = String.Empty;
			finalScore.Text = String.Empty;
			finalScore.BackColor = EMPTY_COLOR;
		}
		#endregion

		/// <summary>
		/// Submitting is left to listeners of SubmitClicked.
		/// </summary>
		private void submitButton_Click(object sender, EventArgs e)
		{
			if (SubmitClicked != null)
				SubmitClicked(this, new EventArgs());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the resources apply sizes and positions, and the image list keys at 0
		/// and 1 line up with the ImageIndex values the AutoCalculate setter chooses.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ColorDriveSummary));
			logoPanel = new Panel();
			finalName = new Label();
			finalScore = new Label();
			familyName1 = new Label();
			familyScore1 = new Label();
			calculateButton = new Button();
			toolTip1 = new ToolTip(components);
			submitButton = new Button();
			autoButton = new Button();
			imageList1 = new ImageList(components);
			seperatorLine2 = new SeperatorLine();
			seperatorLine1 = new SeperatorLine();
			submitStatus = new Label();
			SuspendLayout();
			// 
			// logoPanel
			// 
			logoPanel.BackgroundImage = Resources.ColorDriveLogo;
			resources.ApplyResources(logoPanel, "logoPanel");
			logoPanel.Name = "logoPanel";
			// 
			// finalName
			// 
			finalName.AutoEllipsis = true;
			resources.ApplyResources(finalName, "finalName");
			finalName.Name = "finalName";
			// 
			// finalScore
			// 
			finalScore.BackColor = Color.LightGray;
			resources.ApplyResources(finalScore, "finalScore");
			finalScore.ForeColor = Color.Black;
			finalScore.Name = "finalScore";
			// 
			// familyName1
			// 
			familyName1.AutoEllipsis = true;
			resources.ApplyResources(familyName1, "familyName1");
			familyName1.Name = "familyName1";
			// 
			// familyScore1
			// 
			familyScore1.BackColor = Color.LightGray;
			resources.ApplyResources(familyScore1, "familyScore1");
			familyScore1.ForeColor = Color.Black;
			familyScore1.Name = "familyScore1";
			// 
			// calculateButton
			// 
			calculateButton.Image = Resources.refresh;
			resources.ApplyResources(calculateButton, "calculateButton");
			calculateButton.Name = "calculateButton";
			calculateButton.TabStop = false;
			toolTip1.SetToolTip(calculateButton, resources.GetString("calculateButton.ToolTip"));
			calculateButton.UseVisualStyleBackColor = true;
			// 
			// submitButton
			// 
			submitButton.Image = Resources.Upload;
			resources.ApplyResources(submitButton, "submitButton");
			submitButton.Name = "submitButton";
			submitButton.TabStop = false;
			toolTip1.SetToolTip(submitButton, resources.GetString("submitButton.ToolTip"));
			submitButton.UseVisualStyleBackColor = true;
			submitButton.Click += new EventHandler(submitButton_Click);
			// 
			// autoButton
			// 
			resources.ApplyResources(autoButton, "autoButton");
			autoButton.ImageList = imageList1;
			autoButton.Name = "autoButton";
			autoButton.TabStop = false;
			autoButton.UseVisualStyleBackColor = true;
			// 
			// imageList1
			// 
			imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			imageList1.TransparentColor = Color.Transparent;
			imageList1.Images.SetKeyName(0, "automatic.png");
			imageList1.Images.SetKeyName(1, "automaticOff.png");
			// 
			// seperatorLine2
			// 
			seperatorLine2.BackColor = Color.Transparent;
			seperatorLine2.ForeColor = Color.Silver;
			seperatorLine2.IsVertical = true;
			resources.ApplyResources(seperatorLine2, "seperatorLine2");
			seperatorLine2.Name = "seperatorLine2";
			// 
			// seperatorLine1
			// 
			resources.ApplyResources(seperatorLine1, "seperatorLine1");
			seperatorLine1.BackColor = Color.Transparent;
			seperatorLine1.ForeColor = Color.Silver;
			seperatorLine1.IsVertical = false;
			seperatorLine1.Name = "seperatorLine1";
			// 
			// submitStatus
			// 
			submitStatus.AutoEllipsis = true;
			resources.ApplyResources(submitStatus, "submitStatus");
			submitStatus.Name = "submitStatus";
			// 
			// ColorDriveSummary
			// 
			AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			BackColor = Color.FromArgb(250, 250, 250);
			Controls.Add(submitStatus);
			Controls.Add(submitButton);
			Controls.Add(autoButton);
			Controls.Add(calculateButton);
			Controls.Add(familyName1);
			Controls.Add(familyScore1);
			Controls.Add(seperatorLine2);
			Controls.Add(seperatorLine1);
			Controls.Add(finalName);
			Controls.Add(finalScore);
			Controls.Add(logoPanel);
			ForeColor = Color.FromArgb(28, 28, 28);
			Name = "ColorDriveSummary";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
