/*
 * Reads and writes color libraries as comma-separated text: each library is a "Library:" row, then
 * a column header row, then one row per measurement. The path constructor parses a file through
 * Load into a ColorLibraryCollection. The collection and ink constructors only hold data for Save.
 * Load and Save share that collection field, and Load clears or creates it before filling it, so a
 * load replaces earlier content. Numbers are written and parsed with the invariant culture, so the
 * decimal separator stays a point in any locale.
 */
using System;
using System.IO;
using System.Text;

using PelvaNix;
using Zalterix.ColorLibrary;
using Zalterix.ZalterixDevices;
using System.Globalization;

namespace SelmeRia
{
	public partial class CSVFile
	{
		public string PathName
		{
			get
			{
				return m_pathName;
			}
		}

		public ColorLibraryCollection ColorLibraries
		{
			get
			{
				return m_colorLibraryCollection;
			}
		}

		// Private
		ColorLibraryCollection m_colorLibraryCollection;

		private string m_pathName = "";

		// Methods

		public CSVFile(string filePath)
		{
			m_pathName = filePath;
			// Parsing runs inside the constructor, so a missing or unreadable file comes out as an
			// exception from new CSVFile.
			Load(filePath);
		}


		public CSVFile(ColorLibraryCollection clc)
		{
			m_colorLibraryCollection = clc;
		}


		public CSVFile(Ink[] inks)
		{
			m_colorLibraryCollection = ColorLib.InksToColorLibraryCollection(inks);
		}


		/// <summary>
		/// Writes each library in collection order; its wavelength, Lab and density headings follow
		/// whichever values its first measurement has and are written once per library.
		/// </summary>
		public void Save(string filePath)
		{
			StreamWriter sw = new StreamWriter(filePath);

			for (int i = 0; i < m_colorLibraryCollection.Count; i++)
			{
				string line = "Library:,";
				line += m_colorLibraryCollection[i].Name;
				if(m_colorLibraryCollection[i].Measurements.Count > 0)
				{
					// The run of empty cells pushes the illuminant/observer and filter labels to
					// columns further right; these labels come from the first measurement only.
					line += ",,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,";
					line += m_colorLibraryCollection[i].Measurements[0].Illuminant.ToString();
					line += "/";
					line += m_colorLibraryCollection[i].Measurements[0].Observer.ToString();
					line += ",,,";
					// A filter value of -1 is written as "Spectral" instead of its enum name.
					if((int)m_colorLibraryCollection[i].Measurements[0].Filter == -1)
					{
						line += "Spectral";
					}
					else
					{
						line += m_colorLibraryCollection[i].Measurements[0].Filter.ToString();
					}
				}
				sw.WriteLine(line);

				for (int j = 0; j < m_colorLibraryCollection[i].Measurements.Count; j++)
				{
					SDMeasurement m = m_colorLibraryCollection[i].Measurements[j];
					string tmpLine1 = "Name";
					// Uses the Info bytes decoded as UTF-8 as the row label when they are present
					// and the first byte is not zero; otherwise it uses Name.
					string tmpLine2 = ((m.Info.Length != 0) && (m.Info[0] != 0)) ? Encoding.UTF8.GetString(m.Info) : m.Name;

					if (ColorLib.hasValidRemissionValue(m))
					{
						int startWL = 400;
						int intervall = 10;
						for (int k = 0; k < m.NumberRemissionValues; k++)
						{
							if (j == 0)
							{
								// Headings assume a start of 400 and a step of 10, so k = 30 gives
								// 400 + 30 * 10 = 700.
								tmpLine1 += string.Format(",{0:D}", startWL + (k * intervall));
							}
							tmpLine2 += string.Format(CultureInfo.InvariantCulture, ",{0:F6}", m.RemissionValue.Values[k]);
						}
					}

					if (ColorLib.hasValidLabValue(m))
					{
						if (j == 0)
						{
							tmpLine1 += ",L,a,b";
						}
						tmpLine2 += string.Format(CultureInfo.InvariantCulture, ",{0:F2}", m.LabValue.L);
						tmpLine2 += string.Format(CultureInfo.InvariantCulture, ",{0:F2}", m.LabValue.a);
						tmpLine2 += string.Format(CultureInfo.InvariantCulture, ",{0:F2}", m.LabValue.b);
					}

					if (ColorLib.hasValidDensityValue(m))
					{
						if (j == 0)
						{
							tmpLine1 += ",D";
						}
						tmpLine2 += string.Format(CultureInfo.InvariantCulture, ",{0:F4}", m.CMYKValue.MainDensity);
					}

					if (j == 0)
					{
						sw.WriteLine(tmpLine1);
					}

					sw.WriteLine(tmpLine2);
				}
			}
			sw.Close();
		}


		/// <summary>
		/// Parses the rows in one pass: a library row opens a new library, a name row decides which
		/// value groups follow, and any other row becomes a measurement of the latest library.
		/// </summary>
		private bool Load(string filePath, StreamReader reader = null)
		{
			StreamReader sr = reader ?? new StreamReader(filePath);
			if (sr == null) { return false; }
			if (m_colorLibraryCollection == null)
			{
				m_colorLibraryCollection = new ColorLibraryCollection();
			}
			else
			{
				m_colorLibraryCollection.Clear();
			}

			bool spectral = false;
			bool lab = false;
			bool cmyk = false;
			int numVals = 0;

			while (true)
			{
				string line = sr.ReadLine();
				if (line == null) { break; }
				string[] s = line.Split(',');
				// The first cell, without quotes and closing colon, ends in the word "Library" or
				// "Library Name" on a library row ("Library:" as Save writes it) and in "Name" on the
				// header row ("Name", "Sample Name"), so a measurement named "Library Blue" or
				// "Named Red" stays a measurement. A library row resets the column flags until the
				// next Name row.
				string head = " " + s[0].Trim().Trim('"').TrimEnd(':').Replace('_', ' ').ToLower();
				if ((head.EndsWith(" library") || head.EndsWith(" library name")) && s.Length >= 2)
				{
					m_colorLibraryCollection.Add(new ColorLibrary(s[1]));
					spectral = false;
					lab = false;
					cmyk = false;
				}
				else if (head.EndsWith(" name"))
				{
					// Column groups are found by substring tests on the whole header line, not by
					// matching exact cell names.
					spectral = (line.ToLower().Contains("400") && line.ToLower().Contains("700"));
					lab = (line.ToLower().Contains("l") && line.ToLower().Contains("a") && line.ToLower().Contains("b"));
					cmyk = (line.ToLower().Contains("c") && line.ToLower().Contains("m") && line.ToLower().Contains("y") && line.ToLower().Contains("k"));
					numVals = 0;
					if (spectral)
					{
						// Counts which of the 40 wavelengths from 350 to 740, in steps of 10,
						// appear in the header; a header from 400 to 700 by 10 gives 31 values.
						int wl = 350;
						for (int i = 0; i < 40; i++)
						{
							if (line.Contains(wl.ToString()))
							{
								numVals++;
							}
							wl += 10;
						}
					}
				}
				else
				{
					if (s.Length == 0) { continue; }
					int arrayIndex = 0;
					SDMeasurement m = ColorLib.NewDefaultMeasurement;
					m.Name = s[arrayIndex];
					// The first cell becomes both Name and Info, and Save later reads Info back as
					// the row label.
					m.Info = Encoding.UTF8.GetBytes(s[arrayIndex++]);
					// Groups are read left to right in the order remission, Lab, CMYK, each only
					// when enough cells remain after the cells already used.
					if (spectral && ((arrayIndex + numVals) <= s.Length))
					{
						double[] remValues = new double[numVals];
						for (int i = 0; i < numVals; i++)
						{
							remValues[i] = double.Parse(s[arrayIndex++], NumberStyles.Any, CultureInfo.InvariantCulture);
						}
						m.RemissionValue.Values = remValues;
					}
					if (lab && (arrayIndex + 3) <= s.Length)
					{
						m.LabValue.L = double.Parse(s[arrayIndex++], NumberStyles.Any, CultureInfo.InvariantCulture);
						m.LabValue.a = double.Parse(s[arrayIndex++], NumberStyles.Any, CultureInfo.InvariantCulture);
						m.LabValue.b = double.Parse(s[arrayIndex++], NumberStyles.Any, CultureInfo.InvariantCulture);
					}
					if (cmyk && (arrayIndex + 4) <= s.Length)
					{
						m.CMYKValue.C = double.Parse(s[arrayIndex++], NumberStyles.Any, CultureInfo.InvariantCulture);
						m.CMYKValue.M = double.Parse(s[arrayIndex++], NumberStyles.Any, CultureInfo.InvariantCulture);
						m.CMYKValue.Y = double.Parse(s[arrayIndex++], NumberStyles.Any, CultureInfo.InvariantCulture);
						m.CMYKValue.K = double.Parse(s[arrayIndex++], NumberStyles.Any, CultureInfo.InvariantCulture);
					}
					// A measurement row that comes before any library row has no library to join
					// and is dropped.
					if (m_colorLibraryCollection.Count > 0)
					{
						m_colorLibraryCollection[m_colorLibraryCollection.Count - 1].Measurements.Add(m);
					}
				}
			}
			// The reader is closed here, including one passed in by the caller.
			sr.Close();
			return true;
		}

        public static CSVFile FromString(string str)
		{
			// Encodes the text as UTF-8 so a StreamReader can read it back from memory.
			using (var ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str)))
			using (var sr = new StreamReader(ms))
			{
				return FromStreamReader(sr);
			}
		}

		public static CSVFile FromStream(Stream stream)
		{
			using (var sr = new StreamReader(stream))
			{
				return FromStreamReader(sr);
			}
		}


		public static CSVFile FromFile(string filePath)
		{
			using (var f = File.OpenText(filePath))
			{
				return FromStreamReader(f);
			}
		}




	}
}
