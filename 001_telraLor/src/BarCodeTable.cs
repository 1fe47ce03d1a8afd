/*
 * Shows the graded result of one scanned barcode: a grade panel colored by pass or fail, an
 * optional scan image, and a grid with a metric name, a value and a status icon on each row. Row
 * positions are not fixed. Each time initTable rebuilds the grid, adjustRowIndexes reassigns the
 * row index fields based on whether ISO grading applies, whether the code is Intelligent Mail, and
 * two user settings that drop the decode and decodability rows. LoadData stores the result and
 * passing score so that a change to either setting can reload the same data. The Report view
 * enlarges fonts and the grade panel, hides the image and details button, and uses a second image
 * list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Zalterix.BarCode;
using telraLor.Properties;
using telraLor.Strings;

namespace telraLor
{
	/// <summary>
	/// Groups an index, a metric type and an enabled flag, which the constructor sets together.
	/// </summary>
	public struct PatchAlertStatus
	{
		public int Index;
		public PatchAlertMetricType Metric;
		public bool Enabled;

		public PatchAlertStatus(int index, PatchAlertMetricType metric, bool enabled)
		{
			Index = index;
			Metric = metric;
			Enabled = enabled;
		}
	}

	public partial class BarCodeTable : UserControl
	{
		/// <summary>
		/// Both views build the ISO layout with pending icons before any data arrives. The Normal
		/// view then collapses to the grade panel.
		/// </summary>
		public BarCodeTable(ViewType viewType = ViewType.Normal)
		{
			InitializeComponent();
			m_viewType = viewType;
			if (viewType == ViewType.Report)
			{
				imageUnavailableLabel.Hide();
				imagePanel.Hide();
				detailsButton.Hide();
				barCodeLabel.Hide();

				// In Report view every grid row and header uses a 28-point font in the grid's own
				// family.
				var font = new System.Drawing.Font(dataGridView1.Font.FontFamily, 28.0f);

				this.Font = font;
				// The cells take the panel's type, as the framework's grid does when its font changes
				// (Mono's keeps its cell styles' own font).
				dataGridView1.DefaultCellStyle.Font = dataGridView1.ColumnHeadersDefaultCellStyle.Font = font;
				// Both grade labels double their current size and keep their family and style.
				gradeLabel.Font = new Font(gradeLabel.Font.FontFamily, 2.0f * gradeLabel.Font.Size, gradeLabel.Font.Style);
				gradeTitle.Font = new Font(gradeTitle.Font.FontFamily, 2.0f * gradeTitle.Font.Size, gradeTitle.Font.Style);

				// The grade panel doubles in both directions and is then moved so that its right
				// edge meets the control's right edge.
				gradePanel.Width *= 2;
				gradePanel.Height *= 2;
				gradePanel.Left = this.Width - gradePanel.Width;
				gradeTitle.Height *= 2;

				// The grid starts below the enlarged panel and gets 54-pixel rows. It has no
				// scroll bars because initTable sizes the control to show every row.
				dataGridView1.Top = gradePanel.Bottom;
				dataGridView1.Height = this.Height - dataGridView1.Top;
				dataGridView1.RowTemplate.Height = 54;
				dataGridView1.ColumnHeadersHeight = 54;
				dataGridView1.ScrollBars = ScrollBars.None;

				// Gives the status icon column a fixed width of 60 pixels.
				dataGridView1.Columns[2].Width = 60;

				initTable(true, false);
			}
			else
			{
				initTable(true, false);
				HideDetails();
			}

			// Any change to user settings reaches UserSettings_PropertyChanged.
			Properties.Settings.UserSettings.PropertyChanged += UserSettings_PropertyChanged;
		}

		/// <summary>
		/// Reloads only after a result has been loaded and only for the two omit settings, because
		/// those add or remove grid rows. LoadData copies the settings again and rebuilds the
		/// table.
		/// </summary>
		void UserSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!m_barCodeResult.HasValue)
				return;

			switch (e.PropertyName)
			{
				case nameof(Settings.OmitDecodeGrade):
				case nameof(Settings.OmitDecodabilityGrade):
					// The label is read back from barCodeLabel, since LoadData stored it there.
					LoadData(barCodeLabel.Text, m_barCodeResult.Value, m_passingScore);
					break;
			}
		}

		/// <summary>
		/// Resets the display to a light grey panel with no grade, no image and empty values, and
		/// sets the status to none. The row layout and the stored result are kept, so a later
		/// omit-setting change still reloads the last result.
		/// </summary>
		public void ClearData()
		{
			m_status = TriStatus.none;
			if (imagePanel.BackgroundImage != null)
			{
				imagePanel.BackgroundImage.Dispose();
				imagePanel.BackgroundImage = null;
			}
			gradeLabel.Text = "";
			gradePanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			clearTable();
		}

		/// <summary>
		/// Shrinks the control to the bottom of the grade panel plus its margin, so the grid is
		/// hidden.
		/// </summary>
		public void HideDetails()
		{
			dataGridView1.Hide();
			Height = gradePanel.Bottom + gradePanel.Margin.Bottom;
			m_showingDetails = false;
		}

		/// <summary>
		/// Sizes the grid to fit every row exactly. For example, 15 rows of 22 pixels make it 330
		/// pixels tall, and the control grows to the grid's bottom plus its margin.
		/// </summary>
		public void ShowDetails()
		{
			dataGridView1.Show();
			dataGridView1.Height = dataGridView1.RowCount * dataGridView1.RowTemplate.Height;
			Height = dataGridView1.Bottom + dataGridView1.Margin.Bottom;
			m_showingDetails = true;
		}

		/// <summary>
		/// Empties the value column. Rows that get a pass or fail icon after loading show the
		/// pending icon, and all other rows show the empty icon.
		/// </summary>
		private void clearTable()
		{
			for (int i = 0; i < dataGridView1.RowCount; i++)
			{
				dataGridView1[GRADE_COLUMN, i].Value = "";
				// Omitted rows hold -1, which never equals a loop index, so they match nothing.
				if (i == DECODEDTEXT_ROW || i == MINREF_ROW || i == MINEDGECONTRAST_ROW 
					|| i == DECODE_ROW || i == SYMBOLCONTRAST_ROW || i == MODULATION_ROW || i == DECODEABILITY_ROW || i == DEFECTS_ROW)
					dataGridView1[STATUS_COLUMN, i].Value = myImageList.Images[PENDING_IMAGE_INDEX];
				else
					dataGridView1[STATUS_COLUMN, i].Value = myImageList.Images[EMPTY_IMAGE_INDEX];
			}
		}

		/// <summary>
		/// First sets every optional row to -1 so later checks skip it, then numbers the present
		/// rows in display order. With ISO results and neither omit setting, this gives symbology 0
		/// through global threshold 11 and scan date 14, for 15 rows. With OmitDecodeGrade on,
		/// symbol contrast moves to 4 and there are 14 rows. With neither ISO nor Intelligent Mail,
		/// the rows are height 2, width 3 and date 4, for 5 rows. ISO wins when both flags are
		/// true.
		/// </summary>
		private void adjustRowIndexes(bool showISOResults, bool showIntelMail)
		{
			MINREF_ROW = -1;
			MINEDGECONTRAST_ROW = -1;
			DECODE_ROW = -1;
			SYMBOLCONTRAST_ROW = -1;
			MODULATION_ROW = -1;
			DECODEABILITY_ROW = -1;
			DEFECTS_ROW = -1;
			RMIN_ROW = -1;
			RMAX_ROW = -1;
			GT_ROW = -1;

			BARCODEID_ROW = -1;
			SERVICEID_ROW = -1;
			MAILERID_ROW = -1;
			SEQUENCE_ROW = -1;
			ZIP_ROW = -1;

			int row = 0;
			SYMBOLOGY_ROW = row++;
			DECODEDTEXT_ROW = row++;
			if (showISOResults)
			{
				MINREF_ROW = row++;
				MINEDGECONTRAST_ROW = row++;
				if (!Properties.Settings.UserSettings.OmitDecodeGrade)
					DECODE_ROW = row++;
				SYMBOLCONTRAST_ROW = row++;
				MODULATION_ROW = row++;
				if (!Properties.Settings.UserSettings.OmitDecodabilityGrade)
					DECODEABILITY_ROW = row++;
				DEFECTS_ROW = row++;
				RMIN_ROW = row++;
				RMAX_ROW = row++;
				GT_ROW = row++;
			}
			else if (showIntelMail)
			{
				BARCODEID_ROW = row++;
				SERVICEID_ROW = row++;
				MAILERID_ROW = row++;
				SEQUENCE_ROW = row++;
				ZIP_ROW = row++;
			}
			BARHEIGHT_ROW = row++;
			BARWIDTH_ROW = row++;
			SCANDATE_ROW = row++;
			// The post-increment stores the count of rows used so far, which is the total.
			NUM_ROWS = row++;
		}

		private void initTable(bool showISOResults, bool showIntelMail)
		{
			// Old rows are removed first because the row indexes are about to change.
			dataGridView1.RowCount = 0;
			adjustRowIndexes(showISOResults, showIntelMail);
			for (int i = 0; i < NUM_ROWS; i++)
			{
				// Each row gets its name from the freshly assigned indexes, so adjustRowIndexes
				// must run before this loop.
				var rowAttributes = new object[] { metricNameAtRow(i), "", myImageList.Images[EMPTY_IMAGE_INDEX] };
				dataGridView1.Rows.Add(rowAttributes);
			}
			clearTable();

			if (m_viewType == ViewType.Report)
				Height = dataGridView1.Top + dataGridView1.RowCount * dataGridView1.RowTemplate.Height + 4;
		}

		/// <summary>
		/// Returns the status last set by LoadData or ClearData; nothing is recomputed here.
		/// </summary>
		public TriStatus CalcStatus()
		{
			return m_status;
		}

		public void LoadData(string label, BarCodeResult bcResult, double passingScore)
		{
			// The user settings are copied into BarCode before CalcOverallScore runs.
			BarCode.OmitDecodabilityGrade = Settings.UserSettings.OmitDecodabilityGrade;
			BarCode.OmitDecodeGrade = Settings.UserSettings.OmitDecodeGrade;

			// bcResult is a value copy, so the new overall score lives in this copy and is what
			// gets stored at the end.
			bcResult.OverallScore = bcResult.CalcOverallScore();
			bool showISOResults = bcResult.CanGrade();
			bool showIntelMail = bcResult.IsIntelligentMail;
			initTable(showISOResults, showIntelMail);
            
			barCodeLabel.Text = label;

			// The previous image is disposed before it is replaced, which releases the file that
			// Image.FromFile holds open.
			if (imagePanel.BackgroundImage != null)
			{
				imagePanel.BackgroundImage.Dispose();
				imagePanel.BackgroundImage = null;
			}
			// A missing file, or a null or empty path, makes File.Exists false, and the
			// "unavailable" label shows instead.
			if (File.Exists(bcResult.LocalImagePath))
			{
				imageUnavailableLabel.Hide();
				imagePanel.BackgroundImage = Image.FromFile(bcResult.LocalImagePath);
			}
			else
			{
				imageUnavailableLabel.Show();
			}

			string grade = string.Empty;

			// grade panel
			if (showISOResults)
			{
				// The overall score is shown rounded to two places with its grade, for example
				// 3.456 becomes "3.46 (grade)". A score equal to passingScore counts as a pass;
				// only a lower score fails.
				gradeTitle.Show();
				gradeTitle.BringToFront();
				grade = BarCode.ScoreToGrade(bcResult.OverallScore);
				gradeLabel.Text = string.Format("{0:F2} ({1:S})", Math.Round(bcResult.OverallScore, 2), grade);
				gradePanel.BackColor = (bcResult.OverallScore < passingScore ? Color.Red : Color.Lime);
				m_status = bcResult.OverallScore < passingScore ? TriStatus.fail : TriStatus.pass;
			}
			else
			{
				gradeTitle.Hide();
				// Without ISO grading, a pass needs an overall score of at least 4.0, regardless
				// of passingScore, or a non-empty expected value that exactly matches the decoded
				// text.
				bool pass = bcResult.OverallScore >= 4.0 || 
					(!string.IsNullOrEmpty(bcResult.ExpectedDecodedValue) && bcResult.DecodedValue == bcResult.ExpectedDecodedValue);
				gradeLabel.Text = pass ? "Pass" : "Fail";
				gradePanel.BackColor = (pass ? Color.Lime : Color.Red);
				m_status = pass ? TriStatus.pass : TriStatus.fail;
			}

			// result table
			dataGridView1[GRADE_COLUMN, SYMBOLOGY_ROW].Value = bcResult.Type;
			dataGridView1[GRADE_COLUMN, DECODEDTEXT_ROW].Value = bcResult.FormattedDecodedValue;
			// The icon compares the strings exactly, and only when an expected value is given.
			if (!string.IsNullOrEmpty(bcResult.ExpectedDecodedValue))
				dataGridView1[2, DECODEDTEXT_ROW].Value = myImageList.Images[bcResult.DecodedValue != bcResult.ExpectedDecodedValue ? FAIL_IMAGE_INDEX : PASS_IMAGE_INDEX];
			else
				dataGridView1[STATUS_COLUMN, DECODEDTEXT_ROW].Value = myImageList.Images[EMPTY_IMAGE_INDEX];

			if (showISOResults)
			{
				// Minimum reflectance
				dataGridView1[1, MINREF_ROW].Value = bcResult.MinReflectanceScore == 0 ? StringConstants.Fail : StringConstants.Pass;
				// Any non-zero score passes these rows; passingScore is not used here.
				dataGridView1[2, MINREF_ROW].Value = myImageList.Images[bcResult.MinReflectanceScore == 0 ? FAIL_IMAGE_INDEX : PASS_IMAGE_INDEX];

				// Edge contrast
				dataGridView1[1, MINEDGECONTRAST_ROW].Value = bcResult.MinEdgeContrastScore == 0 ? StringConstants.Fail : StringConstants.Pass;
				dataGridView1[2, MINEDGECONTRAST_ROW].Value = myImageList.Images[bcResult.MinEdgeContrastScore == 0 ? FAIL_IMAGE_INDEX : PASS_IMAGE_INDEX];

				// Decode
				if (DECODE_ROW != -1)
				{
					// These cells are written only when the decode row exists, that is, when
					// OmitDecodeGrade is off.
					dataGridView1[1, DECODE_ROW].Value = bcResult.DecodeScore == 0 ? StringConstants.Fail : StringConstants.Pass;
					dataGridView1[2, DECODE_ROW].Value = myImageList.Images[bcResult.DecodeScore == 0 ? FAIL_IMAGE_INDEX : PASS_IMAGE_INDEX];
				}

				// Symbol Contrast
				grade = BarCode.ScoreToGrade(bcResult.SymbolContrastScore);
				// SymbolContrastValue is shown as a percent as it is. The next three values are
				// multiplied by 100 first, so 0.634 becomes 63%.
				dataGridView1[1, SYMBOLCONTRAST_ROW].Value = string.Format("{0:F2} ({1:S}) {2:D}%", Math.Round(bcResult.SymbolContrastScore, 2), grade, (int)Math.Round(bcResult.SymbolContrastValue));
				dataGridView1[2, SYMBOLCONTRAST_ROW].Value = myImageList.Images[bcResult.SymbolContrastScore < passingScore ? FAIL_IMAGE_INDEX : PASS_IMAGE_INDEX];

				// Modulation
				grade = BarCode.ScoreToGrade(bcResult.ModulationScore);
				dataGridView1[1, MODULATION_ROW].Value = string.Format("{0:F2} ({1:S}) {2:D}%", Math.Round(bcResult.ModulationScore, 2), grade, (int)Math.Round(100 * bcResult.ModulationValue));
				dataGridView1[2, MODULATION_ROW].Value = myImageList.Images[bcResult.ModulationScore < passingScore ? FAIL_IMAGE_INDEX : PASS_IMAGE_INDEX];

				// Decodability
				if (DECODEABILITY_ROW != -1)
				{
					grade = BarCode.ScoreToGrade(bcResult.DecodabilityScore);
					dataGridView1[1, DECODEABILITY_ROW].Value = string.Format("{0:F2} ({1:S}) {2:D}%", Math.Round(bcResult.DecodabilityScore, 2), grade, (int)Math.Round(100 * bcResult.DecodabilityValue));
					dataGridView1[2, DECODEABILITY_ROW].Value = myImageList.Images[bcResult.DecodabilityScore < passingScore ? FAIL_IMAGE_INDEX : PASS_IMAGE_INDEX];
				}

				// Defects
				grade = BarCode.ScoreToGrade(bcResult.DefectsScore);
				dataGridView1[1, DEFECTS_ROW].Value = string.Format("{0:F2} ({1:S}) {2:D}%", Math.Round(bcResult.DefectsScore, 2), grade, (int)Math.Round(100 * bcResult.DefectsValue));
				dataGridView1[2, DEFECTS_ROW].Value = myImageList.Images[bcResult.DefectsScore < passingScore ? FAIL_IMAGE_INDEX : PASS_IMAGE_INDEX];

				// The reflectance and threshold rows show values only; their icons stay empty.
				dataGridView1[1, RMIN_ROW].Value = string.Format("{0:D}%", (int)Math.Round(bcResult.MinReflectanceValue));
				dataGridView1[1, RMAX_ROW].Value = string.Format("{0:D}%", (int)Math.Round(bcResult.MaxReflectanceValue));
				dataGridView1[1, GT_ROW].Value = string.Format("{0:D}%", (int)Math.Round(bcResult.GlobalThresholdValue));
			}
			else if (showIntelMail)
			{
				// Shows the Intelligent Mail fields as they are, without status icons.
				dataGridView1[GRADE_COLUMN, BARCODEID_ROW].Value = bcResult.IntelMailBarCodeId;
				dataGridView1[GRADE_COLUMN, SERVICEID_ROW].Value = bcResult.IntelMailServiceTypeId;
				dataGridView1[GRADE_COLUMN, MAILERID_ROW].Value = bcResult.IntelMailMailerId;
				dataGridView1[GRADE_COLUMN, SEQUENCE_ROW].Value = bcResult.IntelMailSequenceNum;
				dataGridView1[GRADE_COLUMN, ZIP_ROW].Value = bcResult.IntelMailZipCode;
			}

			double height_in = bcResult.Height_inches;
			// Converts at 25.4 mm per inch, so 0.5 in is shown as "0.500 in (12.7 mm)".
			double height_mm = height_in * 25.4;
			dataGridView1[GRADE_COLUMN, BARHEIGHT_ROW].Value = string.Format("{0:F3} in ({1:F1} mm)", Math.Round(height_in, 3), Math.Round(height_mm, 1));

			double width_in = bcResult.Width_inches;
			double width_mm = width_in * 25.4;
			dataGridView1[GRADE_COLUMN, BARWIDTH_ROW].Value = string.Format("{0:F3} in ({1:F1} mm)", Math.Round(width_in, 3), Math.Round(width_mm, 1));

			// Formatted with the current culture's default date format.
			dataGridView1[GRADE_COLUMN, SCANDATE_ROW].Value = bcResult.ClientLastModified.ToString();

			// Stored last so that UserSettings_PropertyChanged can call LoadData again with the
			// same inputs.
			m_barCodeResult = bcResult;
			m_passingScore = passingScore;
		}

		/// <summary>
		/// Compares the row against each index field in turn. Absent rows are -1 after
		/// adjustRowIndexes, so only rows in the current layout match, and any other index gets an
		/// empty name.
		/// </summary>
		private string metricNameAtRow(int rowIndex)
		{
			if (rowIndex == SYMBOLOGY_ROW)
				return MasterLocalizationList.BarCodeSymbology;
			else if (rowIndex == DECODEDTEXT_ROW)
				return MasterLocalizationList.BarCodeDecodedText;
			else if (rowIndex == MINREF_ROW)
				return MasterLocalizationList.BarCodeMinimumReflectance;
			else if (rowIndex == MINEDGECONTRAST_ROW)
				return MasterLocalizationList.BarCodeMinimumEdgeContrast;
			else if (rowIndex == DECODE_ROW)
				return MasterLocalizationList.BarCodeDecode;
			else if (rowIndex == SYMBOLCONTRAST_ROW)
				return MasterLocalizationList.BarCodeSymbolContrast;
			else if (rowIndex == MODULATION_ROW)
				return MasterLocalizationList.BarCodeModulation;
			else if (rowIndex == DECODEABILITY_ROW)
				return MasterLocalizationList.BarCodeDecodability;
			else if (rowIndex == DEFECTS_ROW)
				return MasterLocalizationList.BarCodeDefects;
			else if (rowIndex == RMIN_ROW)
				return MasterLocalizationList.BarCodeRmin;
			else if (rowIndex == RMAX_ROW)
				return MasterLocalizationList.BarCodeRmax;
			else if (rowIndex == GT_ROW)
				return MasterLocalizationList.BarCodeGlobalThreshold;
			else if (rowIndex == BARHEIGHT_ROW)
				return MasterLocalizationList.BarCodeBarHeight;
			else if (rowIndex == BARWIDTH_ROW)
				return MasterLocalizationList.BarCodeBarWidth;
			else if (rowIndex == SCANDATE_ROW)
				return MasterLocalizationList.BarCodeScanDate;
			else if (rowIndex == BARCODEID_ROW)
				return MasterLocalizationList.IntelMailBarCodeID;
			else if (rowIndex == SERVICEID_ROW)
				return MasterLocalizationList.IntelMailServiceTypeID;
			else if (rowIndex == MAILERID_ROW)
				return MasterLocalizationList.IntelMailMailerID;
			else if (rowIndex == SEQUENCE_ROW)
				return MasterLocalizationList.IntelMailSequenceNum;
			else if (rowIndex == ZIP_ROW)
				return MasterLocalizationList.IntelMailZipCode;
			else
				return string.Empty;

		}

		/// <summary>
		/// Toggles between the collapsed view and the full grid.
		/// </summary>
		private void detailsButton_Click(object sender, EventArgs e)
		{
			if (m_showingDetails)
				HideDetails();
			else
				ShowDetails();
		}
	}
}
