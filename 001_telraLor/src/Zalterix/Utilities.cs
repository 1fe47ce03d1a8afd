using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Data;
using System.Xml;
using System.Diagnostics;
using System.IO.Ports;
using System.Security.Permissions;
using System.Text.RegularExpressions;				//To use Regex.IsMatch

using Zalterix.ColorLibrary;
using PelvaNix;
using telraLor;

namespace Zalterix
{
	//Static utility functions
	static class Utilities
	{
		public static Color HiliteColor			{get {return Color.FromArgb(204, 232, 255);}}
		public static Color TextColor			{get {return Color.FromArgb(28,28,28);}}
		public static Color DisabledTextColor	{get {return Color.FromArgb(128,128,128);}}
		public static Color GrayOutlineColor	{get {return Color.FromArgb(230, 230, 230);}}

		static CultureInfo s_usCultInfo = null;

		static Pen s_grayOutlinePen = null;			public static Pen	GrayOutlinePen	{get {if(s_grayOutlinePen==null) s_grayOutlinePen = new Pen(GrayOutlineColor); return s_grayOutlinePen;}}

		static Brush s_hiliteBrush = null;			public static Brush	HiliteBrush	{get {if(s_hiliteBrush==null) s_hiliteBrush = new SolidBrush(HiliteColor); return s_hiliteBrush;}}
		static Brush s_textBrush = null;			public static Brush	TextBrush	{get {if(s_textBrush==null) s_textBrush = new SolidBrush(TextColor); return s_textBrush;}}
		static Brush s_disabledTextBrush = null;	public static Brush	DisabledTextBrush{get {if(s_disabledTextBrush==null) s_disabledTextBrush = new SolidBrush(DisabledTextColor); return s_disabledTextBrush;}}

		private const int SUCCESS = 0;
		private const int FAILURE = -1;

		//comparison function for sorting points by angle from x axis (counter-clockwise is negative) 
		public static int sortPointsByAngle(PointF pt1, PointF pt2) 
		{ 
			double ang1, ang2; 
			int deg1, deg2; 

			ang1 = System.Math.Atan2(pt1.Y, pt1.X); 
			ang2 = System.Math.Atan2(pt2.Y, pt2.X); 

			// Adding 0.5 and then truncating toward zero rounds to whole degrees, so points within
			// about a degree can compare equal. Atan2 gives -180..180 measured from the origin.
			deg1 = (int)(180.0 * ang1 / System.Math.PI + 0.5); 
			deg2 = (int)(180.0 * ang2 / System.Math.PI + 0.5); 

			if (deg1 > deg2) return 1; 
			else if (deg1 < deg2) return -1; 
			else return 0; 
		} 

		//comparison function for sorting points by X value 
		public static int sortPointsByX(PointF pt1, PointF pt2) 
		{ 
			if (pt1.X > pt2.X) return 1; 
			else if (pt1.X < pt2.X) return -1; 
			else return 0; 
		}

		//returns averaged array of points for points that have the same X value
		public static PointF[] averageSameXPoints(PointF[] pts) 
		{ 
			//First, find out how many X-values are the same as the previous one
			int numSameXVals = 0; 
			// Input must already be sorted by X so equal X values are adjacent. Only the first
			// point of each run is kept. A first point whose X is exactly -9999 is counted as a
			// repeat.
			float prevX = -9999; 
			PointF[] avgPts;

			for (int i = 0; i < pts.Length; i++) 
			{ 
				if (pts[i].X == prevX) numSameXVals++; 
				prevX = pts[i].X; 
			} 

			// Returns the same array instance, not a copy, when no X repeats.
			if (numSameXVals==0) return pts; 

			// Now we know how many points to NOT copy over, copy the un-ignored points to the avgPts array
			prevX = -9999; 
			avgPts = new PointF[pts.Length - numSameXVals]; 
			int avgCount = 0; 

			for(int i = 0; i < pts.Length && avgCount < avgPts.Length; i++) 
			{ 
				if (pts[i].X == prevX) continue; 
				avgPts[avgCount++] = new PointF(pts[i].X, pts[i].Y); 
				prevX = pts[i].X; 
			}
			return avgPts;
		}

		public static CultureInfo USCultInfo
		{
			get
			{
				if(null == s_usCultInfo)
				{
					//Use useful locale changes to the culture info object!
					//This is to make number validation easier
					s_usCultInfo = CultureInfo.CreateSpecificCulture("en-US");
					s_usCultInfo.NumberFormat.NumberGroupSeparator = "";
					s_usCultInfo.NumberFormat.NumberDecimalSeparator = ".";
				}

				return s_usCultInfo;
			}
		}

		/// <summary>
		/// Exact, case-sensitive match against the ports present at the moment of the call.
		/// </summary>
		public static bool IsValidSerialPort(string name)
		{
			bool valid = false;

			string[] ports = SerialPort.GetPortNames();
			for(int i = 0; i < ports.Length && !valid; i++)
			{
				if(ports[i].Equals(name))
					valid = true;
 			}
			return valid;
		}


		/// <summary>
		/// Sums every byte into an int and emits it big-endian. For example, {0xFF, 0x01} sums to
		/// 256, giving 00 00 01 00. The sum wraps silently in the default unchecked context.
		/// </summary>
		public static byte[] CalcCheckSum(byte[] buffer)
		{
			byte[] Output=new byte[4];
			int tmp = 0;

			for (int i = 0; i < buffer.Length; i++)
			{
				tmp += buffer[i];
			}
			Output[0] = (byte)((tmp >> 24) & 0x00ff);
			Output[1] = (byte)((tmp >> 16) & 0x00ff);
			Output[2] = (byte)((tmp >> 8) & 0x00ff);
			Output[3] = ((byte)(tmp & 0x00ff));

			return Output;
		}

		/// <summary>
		/// Needs the exact caption text. The first match in open order wins.
		/// </summary>
		public static Form FindFormByCaptionName(string name)
		{
			foreach(Form f in Application.OpenForms)
			{
				if(f.Text == name)
					return f;
			}
			return null;
		}

		public static Form FindForm(string name)
		{
			for (int idx = 0; idx < Application.OpenForms.Count; idx++)
			{
				Form f = Application.OpenForms[idx];
				// Substring match on Name, so "Main" also finds "MainSettings". The first form in
				// open order wins.
				if (f.Name.Contains(name))
				{
					return f;
				}

			}

			return null;
		}

		/// <summary>
		/// Missing parts count as 0, so "1.2" equals "1.2.0". Parts compare numerically, so "1.10"
		/// is greater than "1.9". A non-numeric part throws FormatException.
		/// </summary>
		public static int CompareVersions(string vers1, string vers2)
		{

			int result = 0;
			string[] components1 = vers1.Split('.');
			string[] components2 = vers2.Split('.');
			int mx = (components1.Length > components2.Length) ? components1.Length : components2.Length;
			for (int i = 0; i < mx; i++)
			{
				int part1 = (i < components1.Length) ? Convert.ToInt32(components1[i]) : 0;
				int part2 = (i < components2.Length) ? Convert.ToInt32(components2[i]) : 0;

				if (part1 > part2) return 1;
				else if (part1 < part2) return -1;
			}

			return result;
		}

		/// <summary>
		/// Returns 0 for unparsable, null or empty input, which cannot be told apart from a real
		/// "0".
		/// </summary>
		public static double doubleFromString(string str)
		{
			double result = 0.0;
			double.TryParse(str, NumberStyles.Float, Utilities.USCultInfo, out result);
			return result;
		}

		//define function for wrtting column headeres
		public static void writeColumnHeaders(StreamWriter stream, int dataTypes, DeltaEFormulaType deltaEType) 
		{ 
			string head = "Sync,Time(secs)";

			//spectral columns 
			if ((dataTypes & 1) != 0) 
			{ 
				int iWav = 400; 
				for (int i = 0; i < 16; i++) 
					head += string.Format(",{0:D}nm", iWav + (i * 20)); 
			} 

			if ((dataTypes & 2) != 0)
			{
				for (int i = 0; i < 4; i++)
					head += string.Format(",TAOS{0:D}", i + 1);
			}

			if ((dataTypes & 4) != 0)
			{
				int iWav = 400; 
				for (int i = 0; i < 16; i++) 
					head += string.Format(",{0:D}nm", iWav + (i * 20));
			}
			if ((dataTypes & 8) != 0)
			{
				int iWav = 400; 
				for (int i = 0; i < 31; i++) 
					head += string.Format(",{0:D}nm", iWav + (i * 10));
			}


			// LAB columns
			if ((dataTypes & 16) != 0) 
			{ 
				head += ",L"; 
				head += ",a"; 
				head += ",b"; 
				head += ",C"; 
				head += ",h"; 
			} 
			//CMYK columns 
			if ((dataTypes & 32) != 0) 
			{ 
				head += ",C"; 
				head += ",M"; 
				head += ",Y"; 
				head += ",K"; 
			} 

			if ((dataTypes & 512) != 0)
			{
				head += ",L"; 
				head += ",a"; 
				head += ",b"; 
				head += ",C"; 
				head += ",M"; 
				head += ",Y"; 
				head += ",K"; 
			}
			// Density and delta E 
			if (dataTypes == 0) 
			{
				head += ",L"; 
				head += ",a"; 
				head += ",b"; 
				head += ",C"; 
				head += ",h"; 
				head += ",L"; 
				head += ",a"; 
				head += ",b"; 
				head += ",C"; 
				head += ",h"; 
				head += "," + PelvaNix.ColorLib.DeltaEDescriptor(deltaEType);
			}

			//print the column headers
			stream.WriteLine(head);
		} 


		public static string FixInvalidFileNameCharacters(string inName)
		{
			string output = inName;
			char[] invChars = Path.GetInvalidFileNameChars();
			for (int j = 0; j < output.Length; j++)
			{
				if (invChars.Contains(output[j]))
				{
					// Replace swaps every occurrence of that character at once, so later positions
					// are already handled.
					output = output.Replace(output[j], '_');
				}
			}
			return output;
		}

		public static string InsureUniquePathName(string path)
		{
			string outPath = path;
			while (File.Exists(outPath))
			{
				// The parts are not zero-padded: 9:05:07 gives "957". The loop repeats until the
				// name is free, which can mean several passes within the same second.
				string timeStamp = DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
				string extension = Path.GetExtension(outPath);
				string directory = Path.GetDirectoryName(outPath);
				string fileName = Path.GetFileNameWithoutExtension(outPath); fileName += " ";  fileName += timeStamp;
				outPath = Path.Combine(directory, fileName);
				outPath += extension;
			}
			return outPath;
		}

		public static void OpenDocument(string filePath)
		{
			try
			{
				string fileName = "file://" + filePath;
				Process.Start(fileName);
			}
			catch(Exception)
			{
				MessageBox.Show(String.Format(telraLor.Strings.MessageBoxStrings.ErrorOpening2, filePath));
			}
		}

		public static string DataTableToCSVString(DataTable dt, char csvSeparator) 
		{
			StringBuilder fileContent = new StringBuilder();
			string cString = csvSeparator.ToString();

			// The first two columns are always left out. Values are written via ToString with no
			// quoting, and rows end with "\n".
			for (int i = 2; i < dt.Columns.Count; i++) 
			{
				fileContent.Append(dt.Columns[i].ColumnName);
				if (i < dt.Columns.Count - 1) fileContent.Append(cString); 
			}
			fileContent.Append("\n"); 

			for (int i = 0; i < dt.Rows.Count; i++) 
			{
				for (int j = 2; j < dt.Columns.Count; j++) 
				{
					if (dt.Rows[i][j] == DBNull.Value)
					{
						fileContent.Append("");
					}
					else
					{
						fileContent.Append(dt.Rows[i][j].ToString());
					}

					if (j < dt.Columns.Count - 1) fileContent.Append(cString); 
				}
				fileContent.Append("\n"); 
			}
			return fileContent.ToString();
		}

		//define function for drawing a gradient along the edges of a rect 
		public static void FillRectWithGradient(Graphics g, Rectangle rect, Color color, bool isVertical) 
		{ 
			double[] hsb = PelvaNix.ColorLib.ColorToHSB(color);
			double value = hsb[2];

			hsb[2] = 1.0;
			Color brightColor1 = PelvaNix.ColorLib.HSBToColor(hsb[0], hsb[1], hsb[2]);
			// Example: a value of 0.6 gives 0.8 for the second bright color and 0.42 for the dull
			// color. Hue and saturation are kept.
			hsb[2] = value + (1.0 - value) / 2.0;
			Color brightColor2 = PelvaNix.ColorLib.HSBToColor(hsb[0], hsb[1], hsb[2]);

			hsb[2] = value * 0.7;
			Color dullColor = PelvaNix.ColorLib.HSBToColor(hsb[0], hsb[1], hsb[2]);

			Rectangle rect1 = rect; if (isVertical) rect1.Height /= 2; else rect1.Width /= 2;
			Rectangle rect2 = rect; 
			// The second half starts 2 px early, overlapping the first to hide a seam. With an odd
			// size, the extra pixel goes to the second half.
			if (isVertical) { rect2.Height = (rect.Height - rect1.Height) + 2; rect2.Y = rect1.Bottom-2; } else { rect2.Width = (rect.Width-rect1.Width) + 2; rect2.X = rect1.Right-2;}
			// Skips drawing when either half would have zero width or height, since a gradient
			// brush cannot be built on an empty rectangle.
			if (rect1.Width==0 || rect2.Width==0 || rect1.Height==0 || rect2.Height==0) return;
			LinearGradientMode mode = isVertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal;
			LinearGradientBrush br1 = new LinearGradientBrush(rect1, brightColor1, brightColor2, mode); 
			LinearGradientBrush br2 = new LinearGradientBrush(rect2, color, dullColor, mode); 
			g.FillRectangle(br1, rect1); 
			g.FillRectangle(br2, rect2); 
		}

		/// <summary>
		/// PROTOTYPING
		/// migration is to be transparent to users meaning that they should not know that their settings are being migrated from previous versions.
		/// first step is to find the key storage locations within the users AppData directory
		/// second step is to find access config and save states from each version
		/// </summary>

		#region PROTOTYPING MIGRATION

		private class ChromaQA_AppData
		{
			public Dictionary<string, List<string>> installData { get; set; }
		}

		private class VersionInfo
		{
			public VersionInfo()
			{
				version = 0;
				versionPath = null;
			}

			public int version { get; set; }

			public string versionPath { get; set; }
			public DateTime dtUserConfig { get; set; }
		}

		/// <summary>
		/// Rebuilds the path up to the first segment named AppData. If no segment has that name,
		/// the whole path gets AppData appended.
		/// </summary>
		private static string findAppDataDirectory()
		{
			string appPath = string.Empty;

			try
			{
				string appData_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

				if (!string.IsNullOrEmpty(appData_path))
				{
					string[] path_tokens = appData_path.Split('\\');

					if (path_tokens != null)
					{
						int auser_index = 0;

						foreach (string tok in path_tokens)
						{
							if (tok == "AppData")
							{
								break;
							}
							auser_index++;

						}

						for (int i = 0; i < auser_index; i++) 
							appPath += path_tokens[i]+"\\";
						appPath += "AppData";
					}
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
			}

			return appPath;
		}

		/// <summary>
		/// Recursively collects directories matching appType under Local\DaldaVex, keyed by
		/// folder name. A repeated name throws inside the try and stops collecting. A missing
		/// folder returns -1. Otherwise it returns 0.
		/// </summary>
		private static int FindChromaKeys(string _appDirPath, string appType, ref ChromaQA_AppData appData)
		{
			int result = -1;
			if (string.IsNullOrEmpty(_appDirPath)) return result;

			string localPath = _appDirPath + "\\Local\\DaldaVex";
			if (!Directory.Exists(localPath)) return result;

			string[] cqasInstalled = Directory.GetDirectories(localPath, appType, SearchOption.AllDirectories);

			if (cqasInstalled == null) return result;

			StringBuilder sb = new StringBuilder();

			try
			{
				sb.AppendLine("Directory: " + localPath + " has " + cqasInstalled.Count().ToString() + " sub-directories\n");
				foreach (string di in cqasInstalled)
				{
					string appDir = Path.GetFileName(di);

					appData.installData.Add(appDir, new List<string>());

					string[] sub_directories = Directory.GetDirectories(di);

					if (sub_directories != null)
					{
						sb.AppendLine("Directory: " + appDir + " has the following sub-directories");

						foreach (string sdi in sub_directories)
						{
							appData.installData[appDir].Add(Path.GetFullPath(sdi));

							sb.AppendLine("Sub Directory: " + Path.GetFileName(sdi));
						}
					}
					sb.AppendLine("---------------------------------------------------------------------");
				}
			}
			catch(Exception ex)
			{
				sb.AppendLine(ex.Message);
			}
			return 0;
		}

		private static int m_targetVersion = 0;
		public static int SetTargetVersionToMigrateValuesFrom
		{
			get { return m_targetVersion; }
			set { Utilities.m_targetVersion = value; }
		}

		/// <summary>
		/// Only the last dot-separated segment of each folder name is compared with
		/// m_targetVersion. When that segment is not a number, TryParse leaves 0, so with the
		/// default target of 0 such folders match too.
		/// </summary>
		private static int FindLatestInstalledUserConfig(ChromaQA_AppData appData, ref VersionInfo latestVersion, out string errMsg)
		{
			errMsg = null;
			int result = 0;

			if (appData != null)
			{
				try
				{
					foreach (string k in appData.installData.Keys)
					{
						List<string> versionPath = appData.installData[k];
						if (versionPath.Count > 0)
						{
							foreach (string vp in versionPath)
							{
								string folderVersion = Path.GetFileName(vp);
								string[] items = folderVersion.Split('.');
								int folderVersionValue = 0;
								bool bOK = int.TryParse(items[items.Length - 1], out folderVersionValue);
								if (folderVersionValue == m_targetVersion)
								{
									string[] files = Directory.GetFiles(vp);
									// The creation time of the first file stands for the config
									// date. A folder with no files throws here, which ends the
									// whole search with -1.
									if (File.GetCreationTime(files[0]) > latestVersion.dtUserConfig)
									{
										latestVersion.dtUserConfig = File.GetCreationTime(files[0]);
										latestVersion.versionPath = vp;
									}
								}
							}
						}
					}
				}
				catch(Exception ex)
				{
					errMsg = ex.Message;
					result = -1;
				}
			}

			return result;
		}

		private static int LoadXml(VersionInfo _vInfo, ref Dictionary<string, telraLor.UserConfigXmlData> configXmlDict)
		{
			int result = 0;

			StringBuilder sbInErrors = new StringBuilder();

			try
			{
				string xmlFile = System.IO.Path.Combine(_vInfo.versionPath, "user.config");
				if (!File.Exists(xmlFile))
				{
					sbInErrors.AppendLine("Could not locate user.config file");
					
					return -1;
				}
				try
				{
					// The demand runs before the file is opened, so a denied path returns -1
					// without reading anything.
					FileIOPermission perm = new FileIOPermission(FileIOPermissionAccess.AllAccess, _vInfo.versionPath);
					perm.Demand();
				}
				catch (System.Security.SecurityException se)
				{
					sbInErrors.AppendLine(se.ToString());

					return -1;
				}

				//load xml into StreamReader
				string xmlContents = string.Empty;
				using (StreamReader sr = new StreamReader(xmlFile))
				{
					xmlContents = sr.ReadToEnd();
				}

				//create xml document
				XmlDocument configDoc = new XmlDocument();
				// With no resolver set, the document loads no external DTDs or entities.
				configDoc.XmlResolver = null;
				configDoc.LoadXml(xmlContents);

				//derive file root node
				XmlElement xmlRoot = configDoc.DocumentElement;
				
				//validate xml is a configuration file
				if (xmlRoot.Name.Equals("configuration"))
				{
					//find user settings node
					XmlNode userSettingsNode = xmlRoot.SelectSingleNode("userSettings/telraLor.Properties.Settings");

					if (userSettingsNode != null)
					{
						//is there child settings?
						if (userSettingsNode.ChildNodes.Count > 0)
						{
							//walk node chain of user settings
							foreach (XmlNode nodeSetting in userSettingsNode.ChildNodes)
							{
								//process attributes
								if (nodeSetting.Attributes.Count > 0)
								{
									//find name attribute
									foreach (XmlAttribute a in nodeSetting.Attributes)
									{
										if (a.Name == "name")
										{
											string sAttrbName = a.Name;
											string sAttrbValue = a.Value;

											UserConfigXmlData _config = new UserConfigXmlData();
											_config.values = new List<string>();
											_config.name = sAttrbValue;
											// The list is new here, so this check always passes.
											// Only an empty first-child text leaves the values
											// empty.
											if (!_config.values.Contains(sAttrbValue))
											{
												if(!string.IsNullOrEmpty(nodeSetting.FirstChild.InnerText))
													_config.values.Add(nodeSetting.FirstChild.InnerText);
											}


											// The first setting with a given name wins, and later
											// duplicates are dropped.
											if (!configXmlDict.ContainsKey(sAttrbValue))
												configXmlDict.Add(sAttrbValue, _config);
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				sbInErrors.AppendLine(ex.Message);

				result = -1;
			}
			return result;
		}

		/// <summary>
		/// errCode stays -1 whenever null comes back early. Otherwise it holds LoadXml's result,
		/// and the dictionary can be empty or partly filled.
		/// </summary>
		public static Dictionary<string, UserConfigXmlData> GetLatestUserConfigSettings(out int errCode)
		{
			errCode = -1;
			int result = 0;

			string appDataDir = findAppDataDirectory();//find the users AppData directory
			if (string.IsNullOrEmpty(appDataDir))
				return null;

			ChromaQA_AppData appData = new ChromaQA_AppData();
			appData.installData = new Dictionary<string, List<string>>();

			//find versions of Chroma QA installed on this machine under the current user
			result = FindChromaKeys(appDataDir, "ChromaQA_CS*", ref appData);
			if (result != 0)
			{
				return null;
			}

			string errMsg = null;
			VersionInfo latestVersion = new VersionInfo();

			result = FindLatestInstalledUserConfig(appData, ref latestVersion, out errMsg);
			if (result != 0)
			{
				return null;
			}

			Dictionary<string, UserConfigXmlData> configXmlDict = new Dictionary<string, UserConfigXmlData>();

			result = LoadXml(latestVersion, ref configXmlDict);

			errCode = result;

			return configXmlDict;
		}
		#endregion


		/// <summary>
		/// Returns 0 on any parse failure, including overflow beyond the int range.
		/// </summary>
		public static int parseInt(string str)
		{
			int result = 0;
			int.TryParse(str, NumberStyles.Integer, Utilities.USCultInfo, out result);
			return result;
		}

		/// <summary>
		/// Compares lists with the same count regardless of order. Membership is checked one way
		/// only, so "a,b" vs "b,b" is true but "a,a" vs "a,b" is false. Spaces count as part of an
		/// item.
		/// </summary>
		public static bool isGroupIDsEqual(string g1,string g2)
		{
			bool bResult = false;

			if (string.IsNullOrEmpty(g1) || string.IsNullOrEmpty(g2)) return bResult;

			string[] g1items = g1.Split(',');
			string[] g2items = g2.Split(',');

			if (g1items.Length != g2items.Length) return bResult;

			bResult = true;

			//convert to generic list for easy find operator
			List<string> g1List = new List<string>(g1items);
			List<string> g2List = new List<string>(g2items);

			foreach (string grpItem in g2List)
			{
				if (!g1List.Contains(grpItem))
				{
					bResult = false;
					break;
				}
			}
			return bResult;
		}


		public static Lab LabArrayToLab(double [] lab, IlluminantObserver illuminantObserver)
		{
			return new Lab(lab[0], lab[1], lab[2], illuminantObserver);
		}

		/// <summary>
		/// Print a Windows Form.
		/// </summary>
		/// <param name="form">Form to print</param>
		/// <param name="e">Print Page event argument whose graphics device to print to</param>
		public static void PrintForm(Form form, System.Drawing.Printing.PrintPageEventArgs e)
		{
			try
			{
				// Adjust the printing rectangle to start at the user specified margins and be the size of the
				// printable area.
				Rectangle r = e.MarginBounds;
				// MarginBounds is in hundredths of an inch, so multiplying by dpi and dividing by
				// 100 gives printer dots. At 600 dpi, a 100 margin becomes 600.
				int printerRes = e.PageSettings.PrinterResolution.X;
				
				r.X = (printerRes * e.MarginBounds.X) / 100;
				r.Y = (printerRes * e.MarginBounds.Y) / 100;
				r.Width = (printerRes * e.MarginBounds.Width) / 100;
				r.Height = (printerRes * e.MarginBounds.Height) / 100;

				// Create a bitmap of the form and fill it with the form.
				Bitmap formImage = new Bitmap(form.Bounds.Width, form.Bounds.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				form.DrawToBitmap(formImage, new Rectangle(0, 0, formImage.Width, formImage.Height));

				// Resize the bitmap of the panel to be the size of the user specified margins and be the size
				// the print area. Do not worry about image reolution issues - the image will be resized to
				// fit the printer when drawn.
				// http://msdn.microsoft.com/en-us/library/system.drawing.graphics.drawimage.aspx
				double imgRatio = (double)r.Width / (double)formImage.Width;
				double imgWidth = imgRatio * formImage.Width;
				double imgHeight = imgRatio * formImage.Height;
				using (Bitmap panelImageResize = new Bitmap((int)System.Math.Round(imgWidth), (int)System.Math.Round(imgHeight)))
				{
					panelImageResize.SetResolution(printerRes, printerRes);
					using (Graphics panelGraphics = Graphics.FromImage(panelImageResize))
					{
						panelGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
						panelGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						panelGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
						panelGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
						panelGraphics.DrawImage(formImage, new Rectangle(0, 0, panelImageResize.Width, panelImageResize.Height));
						formImage.Dispose();
					}

					// Draw the resized image to the printer to visualize what the user will see in the print preview.
					// The image will fill to the page margins.
					e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
					e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
					e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
					// Drawn at the margin origin in page units. The SetResolution above makes the
					// bitmap's physical size follow from the printer dpi.
					e.Graphics.DrawImage(panelImageResize, e.MarginBounds.X, e.MarginBounds.Y);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error printing.\n\n" + ex.Message);
			}

			// Printing is always a single page, even after an error.
			e.HasMorePages = false;
		}
		
		/// <summary>
		/// Print a Windows Form panel.
		/// </summary>
		/// <param name="panel">Control to print</param>
		/// <param name="loc">Group box base point</param>
		/// <param name="e">Print Page event argument whose graphics device to print to</param>
		public static void PrintPanel(Control panel, Rectangle printRect, Point loc, System.Drawing.Printing.PrintPageEventArgs e)
		{
			try
			{
				// Adjust the printing rectangle to start at the user specified margins and be the size of the
				// printable area.
				Rectangle r = e.MarginBounds;
				int printerRes = e.PageSettings.PrinterResolution.X;

				// loc moves the start inward and shrinks the usable width and height by the same
				// offset.
				r.X = (printerRes * (e.MarginBounds.X + loc.X)) / 100;
				r.Y = (printerRes * (e.MarginBounds.Y + loc.Y)) / 100;
				r.Width = (printerRes * (e.MarginBounds.Width - loc.X)) / 100;
				r.Height = (printerRes * (e.MarginBounds.Height - loc.Y)) / 100;

				// Create a bitmap of the panel and fill it with the panel.
				Bitmap panelImage = new Bitmap(printRect.Width, printRect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				using (Graphics panelGraphics = Graphics.FromImage(panelImage))
				{
					// http://msdn.microsoft.com/en-us/library/wec4k58k.aspx
					Rectangle panelScreenRect = panel.RectangleToScreen(panel.ClientRectangle);
					panelScreenRect.X += printRect.Left;
					panelScreenRect.Y += printRect.Top;
					panelScreenRect.Width = printRect.Width;
					panelScreenRect.Height = printRect.Height;
					panelGraphics.CopyFromScreen(panelScreenRect.Location, new Point(0, 0), panelImage.Size);
				}

				// Resize the bitmap of the panel to be the size of the user specified margins and be the size
				// the print area. Do not worry about image reolution issues - the image will be resized to
				// fit the printer when drawn.
				// http://msdn.microsoft.com/en-us/library/system.drawing.graphics.drawimage.aspx
				double imgRatio = (double)r.Width / (double)panelImage.Width;
				double imgWidth = imgRatio * panelImage.Width;
				double imgHeight = imgRatio * panelImage.Height;
				using (Bitmap panelImageResize = new Bitmap((int)System.Math.Round(imgWidth), (int)System.Math.Round(imgHeight)))
				{
					panelImageResize.SetResolution(printerRes, printerRes);
					using (Graphics panelGraphics = Graphics.FromImage(panelImageResize))
					{
						panelGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
						panelGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						panelGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
						panelGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
						panelGraphics.DrawImage(panelImage, new Rectangle(0, 0, panelImageResize.Width, panelImageResize.Height));
						panelImage.Dispose();
					}

					// Draw the resized image to the printer to visualize what the user will see in the print preview.
					// The image will fill to the page margins.
					e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
					e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
					e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
					e.Graphics.DrawImage(panelImageResize, e.MarginBounds.X + loc.X, e.MarginBounds.Y + loc.Y);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error printing.\n\n" + ex.Message);
			}

			e.HasMorePages = false;
		}
	}

}
