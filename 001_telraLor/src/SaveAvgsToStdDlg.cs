/*
 * Builds a new standard by averaging the reflectance spectra of one standard's measurements and
 * saves it by name into a chosen color book, optionally also replacing that standard across the
 * current job. The constructor sets the averaging mode and loads the color book panel. The combo
 * box and check box handlers set the flags that okButton_Click reads. okButton_Click then
 * averages, validates the book and name, rewrites the job if asked, and writes to the database.
 * Callers read NewJob and Reload afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
	public partial class SaveAvgsToStdDlg : Form
	{
		#region Private const
		/// <summary>
		/// Combo box positions: index 0 averages the current set, and index 1 averages the
		/// production sets.
		/// </summary>
		private const int AVG_CURRENT_SET_OPTION = 0;
		private const int AVG_PROD_OPTION = 1;
		#endregion

		#region Public Properties
		public Job NewJob { get; set; }

		#endregion

		#region Private Fields
		bool m_showSelectColorBookForNewStandard;

		bool m_avgProd = false;
		bool m_replaceStd = false;
		ColorObject m_newStandard;
		bool m_isNewStandard;
		ColorBook m_selectedColorBook;

		/// <summary>
		/// m_stdIndex indexes StandardsNoSubstrate and each set's StandardSet, while m_realIndex
		/// indexes the full Standards array.
		/// </summary>
		private Job m_currentJob;
		private bool m_editMode;
		private int m_stdIndex;
		private int m_sampleSetIndex;
		private int m_realIndex;
		#endregion

		#region Events - Public

		public event EventHandler NewStdToBook;

		#endregion


		#region Constructors
		public SaveAvgsToStdDlg(bool showSelectColorBookForNewStandard, Job job, int standardIndex, int sampleSetIndex, int realIndex)
		{
			InitializeComponent();
			m_currentJob = job;
			m_stdIndex = standardIndex;
			m_sampleSetIndex = sampleSetIndex;
			m_realIndex = realIndex;
			m_showSelectColorBookForNewStandard = showSelectColorBookForNewStandard;
			textBox1.TextChanged += TextBox1_TextChanged;
			// OK stays disabled until a name is typed; see updateControls.
			okButton.Enabled = false;
			// This fires optionsComboBox_SelectedIndexChanged, so m_avgProd starts false.
			optionsComboBox.SelectedIndex = AVG_CURRENT_SET_OPTION;

			// The production option is offered only when the job has production sets; otherwise
			// the second item is removed.
			if (job.GetProductionSampleSetIndexes().Length != 0)
			{
				if (optionsComboBox.Items.Count == 1)
				{
					object productionOption = new object();
					productionOption = "New standard from average of production measurement sets";
					optionsComboBox.Items.Add(productionOption);
				}
			}
			else
			{
				if (optionsComboBox.Items.Count > 1)
					optionsComboBox.Items.Remove(optionsComboBox.Items[AVG_PROD_OPTION]);
			}
			selectColorBookPanel1.HideButtons();
			showSelectColorBookPanel();
			textBox1.Select();
		}

		#endregion

		#region Event Handlers

		private void TextBox1_TextChanged(object sender, EventArgs e)
		{
			updateControls();
		}
	
		private void newStdRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			m_isNewStandard = true;

			if (m_showSelectColorBookForNewStandard)
				showSelectColorBookPanel();
		}


		#endregion
		#region Private Methods

		/// <summary>
		/// Loads the color library list only if it is not already fully loaded, enlarges the form
		/// to 600×500 and recenters it, with a wait dialog shown meanwhile.
		/// </summary>
		private void showSelectColorBookPanel()
		{
			WaitDlg waitDlg = new WaitDlg();
			this.Cursor = Cursors.WaitCursor;
			waitDlg.Show();
			waitDlg.Message = Strings.WaitMessageStrings.LoadingColorBooks;

			System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
			sw.Start();

			if (!ChromaDatabase.GlobalChromaDatabase.ColorBooksFullyLoaded)
				ChromaDatabase.GlobalChromaDatabase.LoadColorLibraryList(true, false, false, false);

			selectColorBookPanel1.LoadColorLibraries(ChromaDatabase.GlobalChromaDatabase.ColorLibraryList);
			sw.Stop();
			// Integer division gives whole seconds, so 1500 ms logs 1.
			Console.WriteLine("LoadLibraries secs=" + (sw.ElapsedMilliseconds / 1000).ToString());

			selectColorBookPanel1.Show();

			this.Width = 600;
			this.Height = 500;

			this.CenterToScreen();
			this.Cursor = Cursors.Default;
			waitDlg.Close();
		}

		private void hideSelectColorBookPanel()
		{
			selectColorBookPanel1.Hide();
			this.Width = 370;
			this.Height = 230;
			this.CenterToScreen();
		}

		/// <summary>
		/// Only a non-empty name is required here; uniqueness is checked on OK.
		/// </summary>
		private void updateControls()
		{
			okButton.Enabled = (textBox1.Text.Length > 0);
		}

		/// <summary>
		/// Adds element-wise over ref31's length, so ref31_2 must be at least as long.
		/// </summary>
		private void addRef31(ref double[] ref31, double[] ref31_2)
		{
			for (int i = 0; i < ref31.Length; i++)
				ref31[i] += ref31_2[i];
		}

		private void divRef31(ref double[] ref31, double div)
		{
			for (int i = 0; i < ref31.Length; i++)
				ref31[i] /= div;
		}

		/// <summary>
		/// Returns the first standard with an exactly equal name, or -1 if none matches.
		/// </summary>
		private int findStandardIndex(string name)
		{
			for (int i = 0; i < m_currentJob.StandardsNoSubstrate.Length; i++)
			{
				if (m_currentJob.StandardsNoSubstrate[i].Name == name)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Goes through every set but skips non-production ones when m_avgProd is set; this method
		/// is only called in that case. Measurements without a spectrum are left out of the count,
		/// so for 40 and 60 in one band plus one null, the result is 100 / 2 = 50. If none have a
		/// spectrum, the array stays all zeros.
		/// </summary>
		private ColorObject newStandardFromAvgProSets()
		{

			int standardIndex = m_stdIndex;

			double[] newRef31 = new double[31];



			int count = 0;
			List<ColorObject> averagedValueColor = new List<ColorObject> { };

			int[] prodSets = m_currentJob.GetProductionSampleSetIndexes();

			// average the ref31's here
			for (int j= 0; j < m_currentJob.Sets.Length;j++)
			{
				// Contains here is the LINQ extension on the int array of production set indexes.
				if (m_avgProd&&(!prodSets.Contains(j)))
					continue;

				for (int i = 0; i < m_currentJob.Sets[j].StandardSet[m_stdIndex].DrawDownValues.Length; i++)
				{
					ColorObject c = m_currentJob.FindMeasuredColorForSpotStandard(m_currentJob.Sets[j].StandardSet[standardIndex], m_currentJob.Sets[j].StandardSet[standardIndex].DrawDownValues[i], j);
					averagedValueColor.Add(c);
					double[] ref31 = c.GetRef31();
					
					if (ref31 != null)
					{
						addRef31(ref newRef31, ref31);
						count++;
					}
				}
			}


			if (count > 0)
				divRef31(ref newRef31, count);



			// now make a new color object
			ColorObject colorObject = new ColorObject();

			// The new standard uses the job's illuminant, observer and measurement condition.
			ColorSpecification colorSpec = new ColorSpecification(m_currentJob.GetIlluminant(), m_currentJob.GetObserver(), m_currentJob.GetMeasurementCondition());
			colorSpec.MeasurementConditionType = m_currentJob.GetMeasurementCondition();
			ReflectanceSpectrum refSpectrum = new ReflectanceSpectrum(newRef31);
			ColorValue colorValue = new ColorValue(colorSpec, refSpectrum);
			colorObject.AddColorValue(colorValue);

			//CIE value creation
			double[] lab = ColorLib.Ref31ToLab(newRef31, colorSpec.IlluminantType, colorSpec.ObserverType);
			ColorCIELab cl = new ColorCIELab(lab[0], lab[1], lab[2]);
			ColorValue colorVal = new ColorValue(colorSpec, cl);
			colorObject.AddColorValue(colorVal);

			colorObject.ObjectType = ColorObjectType.Standard;
			colorObject.ModifiedDate = DateTime.Now;

			return colorObject;
		}

		/// <summary>
		/// Does the same averaging as newStandardFromAvgProSets, but only over the drawdowns of set
		/// m_sampleSetIndex.
		/// </summary>
		private ColorObject newStandardFromAvgOfSet()
		{
			int standardIndex = m_stdIndex;

			double[] newRef31 = new double[31];
			int count = 0;

			ColorObject[] averagedValueColor = new ColorObject[m_currentJob.Sets[m_sampleSetIndex].StandardSet[m_stdIndex].DrawDownValues.Length];

			// average the ref31's here
			for (int i = 0; i < m_currentJob.Sets[m_sampleSetIndex].StandardSet[m_stdIndex].DrawDownValues.Length; i++)
			{
				averagedValueColor[i] = m_currentJob.FindMeasuredColorForSpotStandard(m_currentJob.Sets[m_sampleSetIndex].StandardSet[standardIndex], m_currentJob.Sets[m_sampleSetIndex].StandardSet[standardIndex].DrawDownValues[i], m_sampleSetIndex);
				double[] ref31 = averagedValueColor[i].GetRef31();
				if (ref31 != null)
				{
					addRef31(ref newRef31, ref31);
					count++;
				}
			}

			if (count > 0)
				divRef31(ref newRef31, count);

			// now make a new color object
			ColorObject colorObject = new ColorObject();

			ColorSpecification colorSpec = new ColorSpecification(m_currentJob.GetIlluminant(), m_currentJob.GetObserver(), m_currentJob.GetMeasurementCondition());
			colorSpec.MeasurementConditionType = m_currentJob.GetMeasurementCondition();
			ReflectanceSpectrum refSpectrum = new ReflectanceSpectrum(newRef31);
			ColorValue colorValue = new ColorValue(colorSpec, refSpectrum);
			colorObject.AddColorValue(colorValue);

			//CIE value creation
			double[] lab = ColorLib.Ref31ToLab(newRef31, colorSpec.IlluminantType, colorSpec.ObserverType);
			ColorCIELab cl = new ColorCIELab(lab[0], lab[1], lab[2]);
			ColorValue colorVal = new ColorValue(colorSpec, cl);
			colorObject.AddColorValue(colorVal);

			colorObject.ObjectType = ColorObjectType.Standard;
			colorObject.ModifiedDate = DateTime.Now;

			return colorObject;
		}


		#endregion


		#region Event Handlers

		/// <summary>
		/// okButton carries DialogResult.OK, so the form closes after this handler unless a branch
		/// resets DialogResult to None, as the validation failures do.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			
			
			if (m_avgProd)
				m_newStandard = newStandardFromAvgProSets();
			else
			{
             
				m_newStandard = newStandardFromAvgOfSet();
			}

			m_newStandard.Name = ColorName;

			ColorBook colorBook = null;
			ColorBook colorBookFull = null;
			if (selectColorBookPanel1.Visible)
			{
				colorBook = selectColorBookPanel1.GetSelectedColorBook();

				if (colorBook == null)
				{
					MessageBox.Show(Strings.MasterLocalizationList.PleaseSelectAColorBook);
					this.DialogResult = DialogResult.None;
					return;
				}

				// reload it because we want the colors
				colorBookFull = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook(colorBook.Id, colorBook.Name, false, true, false);

				m_selectedColorBook = colorBookFull;

				// A failed reload skips the name check here and is reported further down.
				if (colorBookFull != null && !isUniqueColorName())
				{
					this.DialogResult = DialogResult.None;
					return;
				}
			}

			if (m_replaceStd)
			{
				for (int i = 0; i < m_currentJob.Tolerances.Length; i++)
				{
					// Tolerances are repointed while StandardsNoSubstrate still holds the old
					// standard, because the match is on the old name.
					if (m_currentJob.Tolerances[i].StandardName == m_currentJob.StandardsNoSubstrate[m_stdIndex].Name)
					{
						m_currentJob.Tolerances[i].ColorObject.ColorDifferenceValues[0].StandardRef = m_newStandard.Name;
					}
				}
				// The averaged object takes the replaced standard's color type.
				m_newStandard.AddCMYKPlusN(new ColorCMYKPlusN(m_currentJob.StandardsNoSubstrate[m_stdIndex].GetColorType()));
				for(int i= 0; i < m_currentJob.Sets.Length; i++)
				{
					m_currentJob.Sets[i].replaceStandard(m_newStandard, m_stdIndex);
				}
				ColorObject newStandardColor = new ColorObject(m_newStandard);
				m_currentJob.StandardsNoSubstrate[m_stdIndex] = newStandardColor;
				// The same new object goes into both arrays, each under its own index.
				m_currentJob.Standards[m_realIndex] = newStandardColor;
				// NewJob is set only when replacing; Reload tells the caller whether to use it.
				this.NewJob = m_currentJob;
			}
			
			if (selectColorBookPanel1.Visible)
			{
				{
					WaitDlg waitDlg = new WaitDlg();
					waitDlg.Show();
					// colorBook is not null here, because a null selection returned earlier.
					waitDlg.Message = String.Format(Strings.WaitMessageStrings.SavingBlankToBlank, ColorName, colorBook.Name);
					this.Cursor = Cursors.WaitCursor;
		
					if (colorBookFull == null)
					{
						waitDlg.Close();
						this.Cursor = Cursors.Default;
						MessageBox.Show(Strings.MasterLocalizationList.UnableToAddNewStandardToBook);
						this.Close();
					}
					else
					{
						ColorObject newStandardColor = new ColorObject(m_newStandard);
								
						// The copy saved to the book carries no drawdowns.
						newStandardColor.DrawDownValues = new ColorDrawDown[0];
								
						colorBookFull.AddColorObject(newStandardColor);
						if (!ChromaDatabase.GlobalChromaDatabase.UpdateColorBook(colorBookFull, true))
						{
							waitDlg.Close();
							this.Cursor = Cursors.Default;
							MessageBox.Show(Strings.MasterLocalizationList.UnableToAddNewStandardToBook);
							this.Close();
						}
						else
						{
							// Subscribers are told only after the database update succeeds.
							if (NewStdToBook != null)
								NewStdToBook(this, new EventArgs());
							
							waitDlg.Close();
							this.Cursor = Cursors.Default;
							MessageBox.Show(Strings.MasterLocalizationList.SaveSuccessful);

							this.Close();
						}

					}
				}
			}
		}

		/// <summary>
		/// Compares trimmed names with case-sensitive equality, so " Red " matches "Red" but "red"
		/// does not; it shows a message on the first clash.
		/// </summary>
		private bool isUniqueColorName()
		{
			foreach (ColorObject co in m_selectedColorBook.Colors)
            {
				if (co.Name.Trim() == this.ColorName.Trim())
                {
					MessageBox.Show(Strings.MessageBoxStrings.AlreadyaColor + this.ColorName.Trim() + Strings.MessageBoxStrings.ProvideaUniqueName);
					return false;
                }
            }


			return true;
		}


		private void cancelButton_Click(object sender, EventArgs e)
		{
			
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void optionsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Any index other than 0, including -1, selects production averaging.
			if (optionsComboBox.SelectedIndex == AVG_CURRENT_SET_OPTION)
				m_avgProd = false;
			else
				m_avgProd = true;
		}

		private void replaceStdCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			m_replaceStd = replaceStdCheckBox.Checked;
		}


		#endregion

		#region Public properties
		/// <summary>
		/// True when the user asked to replace the standard in the job.
		/// </summary>
		public bool Reload
        {

			get
			{
				return m_replaceStd;
			}
        }
        public bool IsNewStandard
		{
			get { return m_isNewStandard; }
			set { m_isNewStandard = value; }
		}

		public String ColorName
		{
			get { return textBox1.Text; }	
		}

		public ColorBook SelectedColorBook
		{
			get { return m_selectedColorBook; }
			set { m_selectedColorBook = value; }
		}
		#endregion
	}
}
