/*
 * Shows one color object as a swatch with its name, a reflectance curve, Lab and LCh values with a
 * color wheel and lightness bar, density, measurement condition and illuminant/observer. Setting
 * ColorObj fills each display from the object and keeps a copy so IsDirty can compare against it.
 * updateControls then shows or enables the edit controls according to CanEdit. The spectral link
 * opens a Lab-to-spectral dialog whose Calculate button asks the global database for a spectral
 * estimate; accepting it writes the spectrum back through Ref31Data and raises DataChanged. The
 * m_isLoading flag keeps notes-box edits made during loading from raising DataChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Zalterix.ColorLibrary;
using Zalterix.GUI;
using Zalterix.Object;
using Zalterix.Object.SmartInk;
using Zalterix.CommonControls;
using Zalterix.CommonControls.LabToSpectral;
using Zalterix.ZalterixDevices;
using telraLor.Strings;

namespace telraLor
{
	public partial class ColorDetailsView : UserControl
	{
		#region Public Members

		public event EventHandler DataChanged;
		public event EventHandler EditClicked;

		/// <summary>
		/// The measurement condition comes from the global preferences when they exist, otherwise
		/// it stays at the M2 field default. The grid checkbox is restored from user settings
		/// before the wheel's ShowGrid is copied from it, so both start in the saved state.
		/// </summary>
		public ColorDetailsView()
		{
			InitializeComponent();

			generateSpectralLink.DisabledLinkColor = Color.LightGray;

			m_tabber = new Tabber(this);

			origIdLabel.Text = string.Empty;
			updateDefaultIllumOb();

			GlobalPreference globalPrefs;
			if (null != (globalPrefs = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false)))
			{
				MeasurementConditionValue = globalPrefs.MeasurementConditionType;
			}

			Paint += new PaintEventHandler(ColorDetailsView_Paint);
			nameBox.GotFocus += new EventHandler(nameBox_GotFocus);
			nameBox.LostFocus += new EventHandler(nameBox_LostFocus);

			gridCheckBox.Checked = Properties.Settings.UserSettings.ShowColorWheelGrid;
			colorWheel.ShowGrid = gridCheckBox.Checked;
			buttonBar.Paint += ButtonBar_Paint;
		}

		/// <summary>
		/// Draws a one-pixel gray line across the top edge of the button bar; Width - 1 is the last
		/// pixel column.
		/// </summary>
		private void ButtonBar_Paint(object sender, PaintEventArgs e)
		{
			Panel panel = sender as Panel;
			Point p0 = new Point(0, 0);
			Point p1 = new Point(panel.Width - 1, 0);
			e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, p0, p1);
		}

		/// <summary>
		/// Grows the swatch bounds by one pixel so the silver outline sits just outside the panel:
		/// bounds X=10, Width=100 cover columns 10..109, and the rectangle is drawn from 9 to
		/// 9+101=110.
		/// </summary>
		private void ColorDetailsView_Paint(object sender, PaintEventArgs e)
		{
			Rectangle r = colorPanel.Bounds;
			r.X--;
			r.Y--;
			r.Width++;
			r.Height++;
			e.Graphics.DrawRectangle(Pens.Silver, r);
		}

		/// <summary>
		/// Only the label text changes; MeasurementConditionValue and the color object are left
		/// untouched.
		/// </summary>
		public void RevertMeasurementConditionValue(MeasurementConditionType origMeasCond)
		{
			measCond.Text = origMeasCond.ToString();
		}

		/// <summary>
		/// Reads lightness back from the displayed label text and falls back to 0 when parsing
		/// fails, so callers must set LValue.Text before relying on it.
		/// </summary>
		private double L
		{
			get
			{
				double l = 0;
				double.TryParse(LValue.Text, out l);
				return l;
			}
		}

		/// <summary>
		/// While the name label has focus it is drawn black on white. Otherwise it takes the swatch
		/// color, with black text when L is above 50 and white text otherwise: L=72.35 gives black,
		/// L=50.00 gives white.
		/// </summary>
		private void updateSwatchColor(Color color)
		{
			colorPanel.BackColor = color;

			if (nameBox.Focused)
			{
				nameBox.BackColor = Color.White;
				nameBox.ForeColor = Color.Black;
			}
			else
			{
				nameBox.BackColor = color;
				nameBox.ForeColor = L > 50 ? Color.Black : Color.White;
			}
			colorPanel.Refresh();
			nameBox.Refresh();
		}

		private void nameBox_LostFocus(object sender, EventArgs e)
		{
			updateSwatchColor(this.colorPanel.BackColor);
		}

		private void nameBox_GotFocus(object sender, EventArgs e)
		{
			updateSwatchColor(this.colorPanel.BackColor);
		}

		/// <summary>
		/// Compares the current object with the copy taken when ColorObj was set; with no object
		/// loaded it always reports false.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				if (null != m_colorObj && !m_colorObj.ColorObjectCompare(m_origInk)) return true;
				else return false;
			}
		}

		/// <summary>
		/// Builds the "illuminant/observer" text, for example D65 with CIE_1964 gives "D65/10".
		/// Every other observer is written as "2".
		/// </summary>
		private string illumObsItemName(IlluminantType illum, ObserverType obs)
		{
			string obsValue = (obs == ObserverType.CIE_1964) ? "10" : "2";
			return string.Format("{0:S}/{1:S}", illum.ToString(), obsValue);
		}

		/// <summary>
		/// Parses text in the form built by illumObsItemName by testing prefixes in order. Text
		/// that matches none of them, or null text, yields D50.
		/// </summary>
		private IlluminantType selectedIlluminant()
		{
			IlluminantType selectedIllum = IlluminantType.D50;
			string s = illumObs.Text;

			if (null == s) return selectedIllum;

			if (s.StartsWith(IlluminantType.A.ToString()))
			{
				selectedIllum = IlluminantType.A;
			}
			else if (s.StartsWith(IlluminantType.C.ToString()))
			{
				selectedIllum = IlluminantType.C;
			}
			else if (s.StartsWith(IlluminantType.D50.ToString()))
			{
				selectedIllum = IlluminantType.D50;
			}
			else if (s.StartsWith(IlluminantType.D55.ToString()))
			{
				selectedIllum = IlluminantType.D55;
			}
			else if (s.StartsWith(IlluminantType.D65.ToString()))
			{
				selectedIllum = IlluminantType.D65;
			}
			else if (s.StartsWith(IlluminantType.D75.ToString()))
			{
				selectedIllum = IlluminantType.D75;
			}
			else if (s.StartsWith(IlluminantType.M1.ToString()))
			{
				selectedIllum = IlluminantType.M1;
			}
			else if (s.StartsWith(IlluminantType.F2.ToString()))
			{
				selectedIllum = IlluminantType.F2;
			}
			return selectedIllum;
		}

		/// <summary>
		/// "D65/10" does not end in "2", so it falls through to the "10" test and gives CIE_1964;
		/// anything unmatched stays CIE_1931.
		/// </summary>
		private ObserverType selectedObserver()
		{
			ObserverType selectedObs = ObserverType.CIE_1931;
			string s = illumObs.Text;

			if (null == s) return selectedObs;

			if (s.EndsWith("2"))
			{
				selectedObs = ObserverType.CIE_1931;
			}
			else if (s.EndsWith("10"))
			{
				selectedObs = ObserverType.CIE_1964;
			}

			return selectedObs;
		}

		/// <summary>
		/// Only stores the value; the measCond label is driven by the color object, not by this
		/// property.
		/// </summary>
		public Zalterix.ColorLibrary.MeasurementConditionType MeasurementConditionValue
		{
			get
			{
				return measurementConditionValue;
			}
			set
			{
				measurementConditionValue = value;
			}
		}

		/// <summary>
		/// Ignored when no object is loaded. A null array removes the Ref31 value; otherwise the
		/// spectrum is replaced or added. Every display is then reloaded from the object, while
		/// m_origInk is left alone, so IsDirty reflects the change.
		/// </summary>
		public double[] Ref31Data
		{
			set
			{
				if (null == m_colorObj) return;

				if (value == null)
				{
					if (m_colorObj.HasRef31) m_colorObj.RemoveColorValue(ColorValueType.Ref31);
				}
				else
				{
					if (m_colorObj.HasRef31) m_colorObj.SetReflectanceSpectrum(value);
					else m_colorObj.AddReflectanceSpectrum(new ReflectanceSpectrum(value));
				}
				loadReflectanceGraph(m_colorObj);
				loadLabControls(m_colorObj);
				loadDensityControls(m_colorObj);
				loadMeasurementCondition(m_colorObj);
				updateControls();
			}
		}

		/// <summary>
		/// Builds 31 points starting at MinX (400) in steps of 10, ending at 700, with remission
		/// scaled to percent and capped at MaxY: 0.4532 plots 45.32, 1.05 is capped to 100. Without
		/// valid remission the points stay at (0,0) and the "no spectral" label is shown. The link
		/// is shown when there is no curve or the curve was generated, and its text depends on
		/// whether the curve was generated.
		/// </summary>
		private void loadReflectanceGraph(ColorObject colorObj)
		{
			bool gotCurve = false;
			bool hasGen = false;
			PointF[] points = new PointF[31];

			// don't handle events while we load up the controls 
			m_isLoading = true;

			nameBox.Text = colorObj == null ? "" : colorObj.Name;

			if (null != colorObj)
			{
				// get the spectral data 
				SDMeasurement meas = colorObj.ToMeasurement(false);

				if (null != meas)
				{
					if (ColorLib.hasValidRemissionValue(meas))
					{
						int x = (int)lineGraph.MinX;
						for (int i = 0; i < points.Length; i++)
						{
							points[i].X = x;
							points[i].Y = (float)Math.Min(lineGraph.MaxY, meas.RemissionValue.Values[i] * 100);
							x += 10;
						}
						gotCurve = true;
					}
				}
				illumObs.Text = illumObsItemName(colorObj.GetIlluminantType(), colorObj.GetObserverType());
				hasGen = colorObj.SpectralGenerationColorantSetId != -1;
			}

			lineGraph.setCurve(0, points, Color.Gray, true);
			lineGraph.Refresh();

			noSpectralLabel.Visible = !gotCurve;
			generateSpectralLink.Visible = !gotCurve || hasGen;
			generateSpectralLink.Text = hasGen ? MasterLocalizationList.EditSpectralData : MasterLocalizationList.GenerateSpectralData;

			m_isLoading = false;
		}

		/// <summary>
		/// Refreshes the measurement-condition label and the Lab displays from the current object.
		/// </summary>
		public void updateLabControls()
		{
			updateMeasurementCondition();
			loadLabControls(m_colorObj);
		}

		/// <summary>
		/// labch holds L, a, b, C and h at indices 0 to 4. The a/b point is scaled by 0.9765625.
		/// When the radius exceeds 128 (r &gt; 16384) it is also shrunk so the plotted radius stays
		/// at 125. For a=100, b=0, r=10000 and the point plots at 97.66. For a=200, b=0, r=40000,
		/// sqrt(16384/40000)=0.64 and the point plots at 125. LValue is written before
		/// updateSwatchColor, which reads it through L.
		/// </summary>
		private void loadLabControls(ColorObject colorObj)
		{
			m_isLoading = true;
			if (null != colorObj)
			{
				double[] labch = colorObj.GetLabch();

				float initialOffsetFactor = 0.9765625f;
				float offsetFactor = 0;

				double r = 0;

				r = labch[1] * labch[1] + labch[2] * labch[2];

				if (r > 16384)
				{
					offsetFactor = initialOffsetFactor * (float)Math.Sqrt(16384 / r);
				}
				else
				{
					offsetFactor = initialOffsetFactor;
				}

				colorWheel.PlotPoint = new PointF((float)labch[1] * offsetFactor, (float)labch[2] * offsetFactor);

				lightnessIndicator.Value = (float)labch[0];
				LValue.Text = Math.Round(labch[0], 2).ToString("F2");
				aValue.Text = Math.Round(labch[1], 2).ToString("F2");
				bValue.Text = Math.Round(labch[2], 2).ToString("F2");
				CValue.Text = Math.Round(labch[3], 2).ToString("F2");
				hValue.Text = Math.Round(labch[4], 2).ToString("F2");

				illumObs.Text = illumObsItemName(colorObj.GetIlluminantType(), colorObj.GetObserverType());

				updateSwatchColor(colorObj.GetColor());
			}
			else
			{
				// With no object the wheel sits at the origin and the lightness bar at 0, but the
				// label reads 100.00, so the white swatch gets black text.
				colorWheel.PlotPoint = new PointF(0, 0);
				lightnessIndicator.Value = 0;

				LValue.Text = "100.00";
				aValue.Text = "0.00";
				bValue.Text = "0.00";
				CValue.Text = "0.00";
				hValue.Text = "0.00";
				updateDefaultIllumOb();

				updateSwatchColor(Color.White);
			}
			m_isLoading = false;
		}

		/// <summary>
		/// With a null object the label keeps its previous text.
		/// </summary>
		public void loadMeasurementCondition(ColorObject colorObj)
		{
			if (null != colorObj)
			{
				measCond.Text = colorObj.GetMeasurementConditionType().ToString();
			}
		}

		public void updateMeasurementCondition()
		{
			if (null != m_colorObj)
			{
				measCond.Text = m_colorObj.GetMeasurementConditionType().ToString();
			}
		}

		/// <summary>
		/// Leaves the label unchanged when no global preference is returned.
		/// </summary>
		public void updateDefaultIllumOb()
		{
			GlobalPreference globalPrefs;
			if (null != (globalPrefs = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false)))
			{
				illumObs.Text = illumObsItemName(globalPrefs.IlluminantType, globalPrefs.ObserverType);
			}
		}

		/// <summary>
		/// A filter value of -1 is shown as the localized "Spectral" text; a density of 1.456 shows
		/// as "1.46". With a null object the old text stays, and updateControls hides the density
		/// panel instead.
		/// </summary>
		private void loadDensityControls(ColorObject colorObj)
		{
			if (null != colorObj)
			{
				FilterType filter = colorObj.GetDensityFilter();
				double d = colorObj.GetDensity(filter);

                densityValue.Text = Math.Round(d, 2).ToString("F2");
				densityFilter.Text = (int)filter == -1 ? MasterLocalizationList.Spectral : filter.ToString();
			}
		}

		/// <summary>
		/// The getter first copies the trimmed notes text into the object, so reading it has that
		/// side effect. The setter runs the loaders on the incoming value before storing it and
		/// snapshots a copy for IsDirty. It sets m_isLoading again around the notes assignment
		/// because the loaders clear the flag when they finish.
		/// </summary>
		public Zalterix.Object.ColorObject ColorObj
		{
			get
			{
				if (null != m_colorObj && null != NotesBox)
					m_colorObj.Notes = NotesBox.Text.Trim();

				return m_colorObj;
			}
			set
			{
				origIdLabel.Text = (value == null || value.OrigId == null) ? string.Empty : "Orig ID: " + value.OrigId.ToString();

				loadReflectanceGraph(value);
				loadLabControls(value);
				loadDensityControls(value);
				loadMeasurementCondition(value);

				m_colorObj = value;
				m_origInk = null == m_colorObj ? null : new ColorObject(m_colorObj);

				m_isLoading = true;
				if (null != m_colorObj && null != NotesBox)
					NotesBox.Text = m_colorObj.Notes;
				m_isLoading = false;

				updateControls();
			}
		}

		/// <summary>
		/// Setting it reapplies updateControls so the edit controls follow the new value at once.
		/// </summary>
		public bool CanEdit 
		{
			get 
			{
				return m_canEdit;
			}
			set
			{
				m_canEdit = value;
				updateControls();
			}
		}

		/// <summary>
		/// Assigning a box subscribes M_notesBox_TextChanged, which keeps the object's notes in
		/// step with the box.
		/// </summary>
		public TextBox NotesBox 
		{
			get { return m_notesBox; }
			set 
			{ 
				m_notesBox = value;
				if (m_notesBox != null) 
					m_notesBox.TextChanged += new EventHandler(M_notesBox_TextChanged);
			}
		}

		/// <summary>
		/// Edits made while loading are ignored; any other edit stores the trimmed text and raises
		/// DataChanged.
		/// </summary>
		private void M_notesBox_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;

			if (null != m_colorObj)
				m_colorObj.Notes = m_notesBox.Text.Trim();
			if (null != DataChanged)
				DataChanged(this, new EventArgs());
		}

		/// <summary>
		/// Only changes the displayed name, not the color object's name.
		/// </summary>
		public string InkName
		{
			set { nameBox.Text = value; }
		}

		#endregion Public Members

		#region Private Members

		/// <summary>
		/// The wheel and lightness bar are set to enabled but not editable whatever CanEdit is.
		/// Only the label text, the edit button and the spectral link follow CanEdit, and the
		/// density panel shows only when an object is loaded.
		/// </summary>
		private void updateControls()
		{
			colorWheel.ColorWheelEditEnabled = EditEnabledEnum.EnabledNotEditable;
			lightnessIndicator.LightnessIndicatorEditEnabled = EditEnabledEnum.EnabledNotEditable;

			densityPanel.Visible = null != m_colorObj;
			colorWheel.ColorWheelEditEnabled = EditEnabledEnum.EnabledNotEditable;
			lightnessIndicator.LightnessIndicatorEditEnabled = EditEnabledEnum.EnabledNotEditable;
			viewOnlyLabel.Text = CanEdit ? StringConstants.Edit : StringConstants.ViewOnly;
			editStandardButton.Enabled = CanEdit;
			generateSpectralLink.Enabled = CanEdit;
		}

		#endregion Private Members

		#region Private Controls

		/// <summary>
		/// Refreshes the cached global preferences each time visibility changes.
		/// </summary>
		private void ColorDetailsView_VisibleChanged(object sender, EventArgs e)
		{
			globalPrefs = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
		}

		/// <summary>
		/// The grid choice is saved to user settings at once, so the next view starts with it.
		/// </summary>
		private void gridCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			colorWheel.ShowGrid = gridCheckBox.Checked;
			colorWheel.Refresh();

			Properties.Settings.UserSettings.ShowColorWheelGrid = colorWheel.ShowGrid;
			Properties.Settings.UserSettings.Save();
		}

		private Tabber m_tabber;
		private TextBox m_notesBox;
		private ColorObject m_colorObj = null;
		private ColorObject m_origInk = null;
		private bool m_isLoading = false;
		private MeasurementConditionType measurementConditionValue = MeasurementConditionType.M2;
		private GlobalPreference globalPrefs = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
		private bool m_canEdit = false;

		/// <summary>
		/// Editing itself is left to whoever subscribes to EditClicked.
		/// </summary>
		private void editStandardButton_Click(object sender, EventArgs e)
		{
			if (null != EditClicked) EditClicked(this, new EventArgs());
		}

		private void generateSpectralLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ShowGenerateSpectralDataDlg();
		}

		/// <summary>
		/// Expects m_colorObj to be set, since it is used without a null check. Spot and process
		/// colors draw their delta E formula and factors from separate preferences, and factors are
		/// passed only for CIE2000 and CMC. On OK a null GeneratedRef31 clears the generation
		/// settings, otherwise the dialog's settings are stored. Ref31Data then applies the
		/// spectrum and reloads the displays before DataChanged is raised.
		/// </summary>
		public void ShowGenerateSpectralDataDlg()
		{
			// get the global prefs so that we can get the delta E parameters 
			GlobalPreference prefs = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
			DeltaEFormulaType formula = m_colorObj.IsSpot() ? prefs.SpotDeltaEFormulaType : prefs.ProcessDeltaEFormulaType;

			LabToSpectralDlg dlg = new LabToSpectralDlg();
			dlg.DeltaEFormula = formula;
			dlg.DeltaE2000Tolerance = null;
			if (formula == DeltaEFormulaType.CIE2000) dlg.DeltaEFormulaKFactors = m_colorObj.IsSpot() ? prefs.SpotDE2000KFactors : prefs.ProcessDE2000KFactors;
			else if (formula == DeltaEFormulaType.CMC) dlg.DeltaEFormulaKFactors = m_colorObj.IsSpot() ? prefs.SpotCMCRatio : prefs.ProcessCMCRatio;

			dlg.ColorantSets = ChromaDatabase.GlobalChromaDatabase.GetColorantSets("");

			// set the color we want to simulate - use the original that was DB'd if it's from spectral
			// otherwise, use the current color 
			double[] lab = m_colorObj.SpectralGenerationOrigLab == null ? m_colorObj.GetLab() : m_colorObj.SpectralGenerationOrigLab;
			dlg.SetTargetLab(m_colorObj.Name, lab, m_colorObj.GetIlluminantType(), m_colorObj.GetObserverType());

			// if this has orig spectral data, let the user edit it further 
			if (m_colorObj.HasRef31)
			{
				dlg.IsEdit = true;
				dlg.SelectedColorantSetId = m_colorObj.SpectralGenerationColorantSetId;
				dlg.SetAfterRef31(m_colorObj.GetRef31());
				dlg.DeltaE2000Tolerance = m_colorObj.SpectralGenerationDeltaE2000Tolerance;
				dlg.SelectedColorantHashes = m_colorObj.SpectralGenerationColorantHashes;
			}

			// set up event handlers so that we can simulate the spectrum and calculate the Lab 
			dlg.CalculateClicked += LabToSpectralDlg_CalculateClicked;

			if (DialogResult.OK == dlg.ShowDialog(this.TopLevelControl))
			{
				if (dlg.GeneratedRef31 == null)
				{
					ColorObj.SpectralGenerationColorantSetId = -1;
					ColorObj.SpectralGenerationOrigLab = null;
					ColorObj.SpectralGenerationDeltaE2000Tolerance = null;
					ColorObj.SpectralGenerationColorantHashes = null;
				}
				else
				{
					ColorObj.SpectralGenerationColorantSetId = dlg.SelectedColorantSetId;
					ColorObj.SpectralGenerationOrigLab = dlg.TargetLab;
					ColorObj.SpectralGenerationDeltaE2000Tolerance = dlg.DeltaE2000Tolerance;
					ColorObj.SpectralGenerationColorantHashes = dlg.SelectedColorantHashes;
				}

				Ref31Data = dlg.GeneratedRef31;
				if (null != DataChanged) DataChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Converts the dialog's target Lab to XYZ under the dialog's illuminant and observer and
		/// sends it with the chosen colorants for estimation. The returned remission becomes the
		/// dialog's result curve and its colorant hashes replace the selection. On failure the
		/// cursor and wait dialog are reset and the message is shown, while the dialog stays open.
		/// </summary>
		private void LabToSpectralDlg_CalculateClicked(object sender, EventArgs e)
		{
			LabToSpectralDlg dlg = sender as LabToSpectralDlg;

			dlg.Cursor = Cursors.WaitCursor;
			WaitDlg waitDlg = new WaitDlg();
			waitDlg.Show(dlg);
			waitDlg.Message = "Calculating spectral data...";

			try
			{
				// Spectral estimation
				SpectralEstimationRequest request = new SpectralEstimationRequest()
				{
					ColorantSet = dlg.SelectedColorantSet,
					TargetIlluminant = dlg.TargetIlluminant,
					TargetObserver = dlg.TargetObserver,
					DeltaE2000Tolerance = dlg.DeltaE2000Tolerance,
					SelectedColorantHashes = dlg.SelectedColorantHashes
				};

				XYZ xyzReq = ColorTransform.LabToXYZ(
					new Lab(dlg.TargetLab[0], dlg.TargetLab[1], dlg.TargetLab[2]) { Illuminant = dlg.TargetIlluminant, Observer = dlg.TargetObserver }
				);

				request.TargetXyz = new double[3] { xyzReq.X, xyzReq.Y, xyzReq.Z };

				SpectralEstimationResponse response = ChromaDatabase.GlobalChromaDatabase.EstimateSpectral(request);

				dlg.SetAfterRef31(response.Remission);
				dlg.SelectedColorantHashes = response.ColorantHashes;

				dlg.Cursor = Cursors.Default;
				waitDlg.Close();
			}
			catch (Exception exc)
			{
				dlg.Cursor = Cursors.Default;
				waitDlg.Close();
				MessageBox.Show(dlg, "Error calculating spectral data.\n\n" + exc.Message);
			}
		}

		/// <summary>
		/// Each response index is looked up in the request array, and out-of-range entries are
		/// dropped: request {4,7,9} with response {2,0,5} gives {9,4}.
		/// </summary>
		private int[] convertResponseColorantIndicesToSelectedColorantIndices(int[] requestIndices, int[] responseIndices)
		{
			// If we are doing a complete estimation, response and request are the same - so return the response
			if (requestIndices == null) return responseIndices;

			// Otherwise, we need to look back at the request indices to get the proper index 

			List<int> convertedIndices = new List<int>();

			for (int i = 0; i < responseIndices.Length; i++)
			{
				if (responseIndices[i] >= 0 && responseIndices[i] < requestIndices.Length)
					convertedIndices.Add(requestIndices[responseIndices[i]]);
			}

			return convertedIndices.ToArray();
		}

		#endregion
	}
}
