/*
 * Models one color patch of a measurement target: its kind, tolerance class, size in millimetres,
 * up to 32 ink coverages stored as fractions, an RGB preview and a Lab value. The ink coverages
 * drive most derived values: the kind can be inferred from which inks are set, and labels, dot
 * percent and CMYK percentages are read back from them. The SetFrom methods rebuild inks, RGB and
 * Lab together, while the XML constructor and ToXmlNode read and write type, size, inks and RGB.
 * Every constructor calls Init first, because the Inks and RGB setters copy into arrays that Init
 * allocates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Zalterix.ColorLibrary;

namespace PelvaNix
{
	/// <summary>
	/// represents the Patch datatype, the small color samples encoded on spectral measurement targets
	/// </summary>
	public class Patch
	{
		// Fields
		private PatchType	m_type;
		private ToleranceType m_tolType = ToleranceType.NONE;
		private double m_width_mm = 10;
		private double m_height_mm = 10;
		/// <summary>
		/// Each entry is a coverage fraction from 0 to 1, so a 50% tint is stored as 0.5; Init
		/// sizes the array to 32 slots.
		/// </summary>
		private double[] m_inks; // N - number of inks
		/// <summary>
		/// Holds L, a and b; assignment replaces the reference rather than copying, so a caller's
		/// array is shared.
		/// </summary>
		public double[] Lab { get; set; } // L a b
		private int[] m_rgb; // R G B
		public string LabelP { get; set; }
		public static int NumProperties
		{
			get
			{
				return (38);
			}
		}
		public static string Label_None
		{
			get
			{
				return "NONE";
			}
		}
		/// <summary>
		/// SD uses LabelP and NONE uses Label_None; DP, BAL and any kind not listed give an empty
		/// string.
		/// </summary>
		public string LabelFromPatchType(PatchType type)
		{
			string label = "";
			switch (type)
			{
			case PatchType.CM:
				label = "C100 M100";
				break;
			case PatchType.CY:
				label = "C100 Y100";
				break;
			case PatchType.MY:
				label = "M100 Y100";
				break;
			case PatchType.PAP:
				label = "PAPER";
				break;
			case PatchType.SD:
				label = LabelP;
				break;
			case PatchType.NONE:
				label = Label_None;
				break;
			case PatchType.SPACER:
				label = "SPACER";
				break;
			case PatchType.QR_MARK:
				label = "QR MARK";
				break;
			case PatchType.DP:
				break;
			case PatchType.BAL:
				break;
			}

			return label;
		}
		public string LabelFromTint(int dotPercent)
		{
			return LabelP;
		}
		public static PatchType StringToPatchType(string str)
		{
			return (PatchType)Enum.Parse(typeof(PatchType), str);
		}
		/// <summary>
		/// Setting NONE or PAP also resets the preview to white (255,255,255) and clears every ink
		/// slot; other kinds leave inks and RGB untouched.
		/// </summary>
		public PatchType PatchType
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
				if (PatchType.NONE == m_type || PatchType.PAP == m_type)
				{
					for (int i = 0; i < m_rgb.Length; ++i)
					{
						m_rgb[i] = 255;
					}

					for (int j = 0; j < m_inks.Length; ++j)
					{
						m_inks[j] = 0;
					}
				}
			}
		} // property PatchType
		public ToleranceType ToleranceType
		{
			get
			{
				return m_tolType;
			}
			set
			{
				m_tolType = value;
			}
		} // property ToleranceType
		/// <summary>
		/// BAL shows the first ink truncated, so 0.5 gives "50%CMY"; CMYK shows the first four, so
		/// {0.25, 0, 0, 1} gives "C25 M0 Y0 K100"; gray kinds print their enum name.
		/// </summary>
		public string Label
		{
			get
			{
				String label = "";
				switch (PatchType)
				{
				case PatchType.BAL:
					label = String.Format("{0:D}%CMY", (int)(m_inks[0]*100));
					break;
				case PatchType.DP:
					label = LabelFromTint((int)calcDotPercent());
					break;
				case PatchType.CMYK:
					label = String.Format("C{0:D} M{1:D} Y{2:D} K{3:D}", (int)(m_inks[0]*100), (int)(m_inks[1]*100), (int)(m_inks[2]*100), (int)(m_inks[3]*100));
					break;
				case PatchType.HR_K:
					label = PatchType.HR_K.ToString();
					break;
				case PatchType.HC_K:
					label = PatchType.HC_K.ToString();
					break;
				case PatchType.SC_K:
					label = PatchType.SC_K.ToString();
					break;
				case PatchType.HR_CMY:
					label = PatchType.HR_CMY.ToString();
					break;
				case PatchType.HC_CMY:
					label = PatchType.HC_CMY.ToString();
					break;
				case PatchType.SC_CMY:
					label = PatchType.SC_CMY.ToString();
					break;
				default:
					label = LabelFromPatchType(PatchType);
					break;
				}

				return label;
			}
		} // property Label
		/// <summary>
		/// Only DP and SD patches report an ink: the first slot above 0.0001, so tiny residues are
		/// skipped. Other kinds, or empty inks, give -1.
		/// </summary>
		public int InkIndex
		{
			get
			{
				if (m_type == PatchType.DP || m_type == PatchType.SD)
				{
					for (int i = 0; i < m_inks.Length; i++)
					{
						if (m_inks[i] > 0.0001)
						{
							return i;
						}
					}
				}
				return -1;
			}
		} // property InkIndex
		public double DotPercent
		{
			get
			{
				if (InkIndex < 0 
					|| InkIndex >= m_inks.Length)
				{
					return 0;
				}
				return m_inks[InkIndex] * 100;
			}
		}
		public double Width_mm
		{
			get
			{
				return m_width_mm;
			}
			set
			{
				m_width_mm = value;
			}
		}
		public double Height_mm
		{
			get
			{
				return m_height_mm;
			}
			set
			{
				m_height_mm = value;
			}
		}
		/// <summary>
		/// The getter hands out the live array; the setter copies into the existing 32 slots, so a
		/// longer input throws and a shorter one leaves later slots as they were.
		/// </summary>
		public double[] Inks
		{
			get
			{
				return m_inks;
			}
			set
			{
				value.CopyTo(m_inks, 0);
			}
		}
		public int[] RGB
		{
			get
			{
				return m_rgb;
			}
			set
			{
				value.CopyTo(m_rgb, 0);
			}
		}
		public CMY CMY
		{
			get
			{
				double[] vals = CMYKPercents;
				return new CMY((int)Math.Round(vals[0]), (int)Math.Round(vals[1]), (int)Math.Round(vals[2]));
			}
		}
		/// <summary>
		/// Chosen by ToleranceType, not PatchType. Single-ink tolerances put the first non-zero
		/// ink, whatever its slot, into the C, M, Y or K position: a K tolerance with slot 5 at 0.4
		/// yields {0, 0, 0, 40}. Overprint and CMY gray tolerances copy slots 0 to 2; any other
		/// tolerance leaves all four at 0.
		/// </summary>
		public double[] CMYKPercents
		{
			get
			{
				double[] cmyk = new double[4];
				cmyk[0] = 0;
				cmyk[1] = 0;
				cmyk[2] = 0;
				cmyk[3] = 0;

				switch (ToleranceType)
				{
				case ToleranceType.C:
					// If no ink is above 0, FirstNonEmptyInk returns -1 and the value stays 0.
					cmyk[0] = FirstNonEmptyInk() < 0 ? 0 : m_inks[FirstNonEmptyInk()] * 100;
					break;
				case ToleranceType.M:
					cmyk[1] = FirstNonEmptyInk() < 0 ? 0 : m_inks[FirstNonEmptyInk()] * 100;
					break;
				case ToleranceType.Y:
					cmyk[2] = FirstNonEmptyInk() < 0 ? 0 : m_inks[FirstNonEmptyInk()] * 100;
					break;
				case ToleranceType.K:
				case ToleranceType.HC_K:
				case ToleranceType.HR_K:
				case ToleranceType.SC_K:
				case ToleranceType.G7_K:
					cmyk[3] = FirstNonEmptyInk() < 0 ? 0 : m_inks[FirstNonEmptyInk()] * 100;
					break;
				case ToleranceType.CM:
				case ToleranceType.CY:
				case ToleranceType.MY:
				case ToleranceType.BAL:
				case ToleranceType.HC_CMY:
				case ToleranceType.HR_CMY:
				case ToleranceType.SC_CMY:
				case ToleranceType.G7_CMY:
					cmyk[0] = m_inks[0] * 100;
					cmyk[1] = m_inks[1] * 100;
					cmyk[2] = m_inks[2] * 100;
					break;
				}
				return cmyk;
			}
		}

		// Constructors
		public Patch()
		{
			Init();
		}
		public Patch(PatchType ptype)
		{
			Init();
			PatchType = ptype;
		}
		public Patch(int inkIndex, Ink ink, double dotPercent)
		{
			Init();
			SetFromInk(inkIndex, ink, dotPercent);
			PatchType = calcPatchTypeFromInks();
		}
		/// <summary>
		/// Converts through ColorLib.RGBToXYZ then ColorLib.XYZToLab; rgb needs at least three
		/// entries.
		/// </summary>
		private double[] RGBToLab(int[] rgb)
		{
			Lab lab = ColorLib.XYZToLab(ColorLib.RGBToXYZ(new RGB(rgb[0], rgb[1], rgb[2])));
			double[] lab_vals = { lab.L, lab.a, lab.b };

			return lab_vals;
		}
		/// <summary>
		/// Inks and RGB are set before the kind, so for NONE or PAP the setter then clears them,
		/// while Lab is still computed from the rgb argument.
		/// </summary>
		public Patch(PatchType ptype, double width, double height, double[] inks, int[] rgb)
		{
			Init();
			Width_mm = width;
			Height_mm = height;
			Inks = inks;
			RGB = rgb;
			PatchType = ptype;
			Lab = RGBToLab(rgb);
		}
		/// <summary>
		/// Inks and RGB are copied into this patch's own arrays, but the Lab array is shared with
		/// the source; ToleranceType and LabelP are not taken over.
		/// </summary>
		public Patch(Patch inPatchCopy)
		{
			Init();
			if (inPatchCopy != null)
			{
				Height_mm = inPatchCopy.Height_mm;
				Width_mm = inPatchCopy.Width_mm;
				Inks = inPatchCopy.Inks;
				RGB = inPatchCopy.RGB;
				PatchType = inPatchCopy.PatchType;
				Lab = inPatchCopy.Lab;
			}
		}
		/// <summary>
		/// Reads children in document order and skips unknown names. Inks fill slots from 0, so
		/// more than 32 values throw; RGB needs three values and recomputes Lab. Without a Type
		/// child the kind is inferred from the inks after all children; with one, its NONE/PAP
		/// reset only touches values read before it.
		/// </summary>
		public Patch(XmlNode node)
		{
			bool	needPatchType = false;

			Init();
			for (int ind = 0; ind < node.ChildNodes.Count; ind++)
			{
				XmlNode tmpNode = node.ChildNodes[ind];
				if (tmpNode.Name.Equals("Type"))
				{
					PatchType = StringToPatchType(tmpNode.InnerText);
					needPatchType = true;
				}
				else if (tmpNode.Name.Equals("Width"))
				{
					Width_mm = double.Parse(tmpNode.InnerText, Culture.USCultInfo);
				}
				else if (tmpNode.Name.Equals("Height"))
				{
					Height_mm = double.Parse(tmpNode.InnerText, Culture.USCultInfo);
				}
				else if (tmpNode.Name.Equals("Inks"))
				{
					string[] str = tmpNode.InnerText.Split(',');
					for (int sInd = 0; sInd < str.Length; sInd++)
					{
						m_inks[sInd] = double.Parse(str[sInd], Culture.USCultInfo);
					}
				}
				else if (tmpNode.Name.Equals("RGB"))
				{
					String[] str = tmpNode.InnerText.Split(',');
					for (int sInd = 0; sInd < 3; sInd++)
					{
						m_rgb[sInd] = Int32.Parse(str[sInd]);
					}
					Lab = RGBToLab(m_rgb);
				}
			}
			if (!needPatchType)
			{
				PatchType = calcPatchTypeFromInks();
			}
		}
		/// <summary>
		/// Defaults are a white preview, Lab {100, 0, 0}, kind NONE and 32 empty ink slots.
		/// </summary>
		private void Init()
		{
			m_inks = new double[32];
			m_rgb = new int[3];

			m_rgb[0] = m_rgb[1] = m_rgb[2] = 255;
			m_type = PatchType.NONE;
			Lab = new double[]{100, 0, 0};
		}
		/// <summary>
		/// Uses Culture.USCultInfo so the XML constructor can parse the text back; Lab,
		/// ToleranceType and LabelP are not written, and reading recomputes Lab from RGB.
		/// </summary>
		public XmlNode ToXmlNode(XmlDocument doc)
		{
			XmlElement mainElement = doc.CreateElement("Patch");
			XmlElement element;

			element = doc.CreateElement("Type");
			element.InnerText = PatchType.ToString();
			mainElement.AppendChild(element);

			element = doc.CreateElement("Width");
			element.InnerText = Width_mm.ToString("F2", Culture.USCultInfo);
			mainElement.AppendChild(element);

			element = doc.CreateElement("Height");
			element.InnerText = Height_mm.ToString("F2", Culture.USCultInfo);
			mainElement.AppendChild(element);

			element = doc.CreateElement("Inks");
			String tmp = m_inks[0].ToString("F6", Culture.USCultInfo);
			for (int ind = 1; ind < m_inks.Length; ind++)
			{
				tmp += ",";
				tmp += m_inks[ind].ToString("F6", Culture.USCultInfo);
			}
			element.InnerText = tmp;
			mainElement.AppendChild(element);

			element = doc.CreateElement("RGB");
			tmp = m_rgb[0].ToString();
			for (int ind = 1; ind < m_rgb.Length; ind++)
			{
				tmp += ",";
				tmp += m_rgb[ind].ToString();
			}
			element.InnerText = tmp;
			mainElement.AppendChild(element);

			return mainElement;
		}
		public int FirstNonEmptyInk()
		{
			for (int ind = 0; ind < m_inks.Length; ind++)
			{
				if (m_inks[ind] > 0)
				{
					return ind;
				}
			}
			return -1;
		}
		/// <summary>
		/// Counts inks above 0. One ink exactly 1 gives SD, any other single ink DP. Two inks give
		/// CM, CY or MY only when both lie in slots 0 to 2, and three give BAL only in slots 0, 1
		/// and 2; every other pattern, including no ink, gives NONE.
		/// </summary>
		private PatchType calcPatchTypeFromInks()
		{
			PatchType type = PatchType.NONE;
			int nonEmptyCount = 0;
			double nonEmptyInk = 0;

			for (int ind = 0; ind < m_inks.Length; ind++)
			{
				if (m_inks[ind] > 0)
				{
					nonEmptyInk = m_inks[ind];
					nonEmptyCount += 1;
				}
			}
			if (1 == nonEmptyCount)
			{
				if (1 == nonEmptyInk)
				{
					return PatchType.SD;
				}
				else
				{
					return PatchType.DP;
				}
			}
			else if (2 == nonEmptyCount)
			{
				if ((m_inks[0] > 0 && m_inks[1] > 0))
				{
					return PatchType.CM;
				}
				else if ((m_inks[0] > 0) && (m_inks[2] > 0))
				{
					return PatchType.CY;
				}
				else if ((m_inks[1] > 0) && (m_inks[2] > 0))
				{
					return PatchType.MY;
				}
			}
			else if (3 == nonEmptyCount)
			{
				if (m_inks[0] > 0 && m_inks[1] > 0 && m_inks[2] > 0)
				{
					return PatchType.BAL;
				}
			}
			return type;
		}
		/// <summary>
		/// Solid, overprint and CMY gray kinds count as 100. K gray kinds and DP return the first
		/// non-zero ink times 100, so DP at 0.35 gives 35; no ink, or any other kind, gives 0.
		/// </summary>
		public double calcDotPercent()
		{
			double dotPercent = 0;

			if (PatchType.SD == PatchType)
			{
				return 100;
			}

			if (PatchType.CM == PatchType)
			{
				return (100);
			}

			if (PatchType.CY == PatchType)
			{
				return (100);
			}

			if (PatchType.MY == PatchType)
			{
				return (100);
			}

			if (PatchType.BAL == PatchType)
			{
				return (100);
			}

			if (PatchType.HR_CMY == PatchType)
			{
				return (100);
			}

			if (PatchType.HC_CMY == PatchType)
			{
				return (100);
			}

			if (PatchType.SC_CMY == PatchType)
			{
				return (100);
			}

			if (PatchType.HR_K == PatchType)
			{
				int inkIndex = FirstNonEmptyInk();
				if (inkIndex >= 0
					&& m_inks != null
					&& inkIndex < m_inks.Length)
				{
					return (100 * m_inks[inkIndex]);
				}
			}

			if (PatchType.HC_K == PatchType)
			{
				int inkIndex = FirstNonEmptyInk();
				if (inkIndex >= 0
					&& m_inks != null
					&& inkIndex < m_inks.Length)
				{
					return (100 * m_inks[inkIndex]);
				}
			}

			if (PatchType.SC_K == PatchType)
			{
				int inkIndex = FirstNonEmptyInk();
				if (inkIndex >= 0
					&& m_inks != null
					&& inkIndex < m_inks.Length)
				{
					return (100 * m_inks[inkIndex]);
				}
			}
			else if (PatchType.DP == PatchType)
			{
				int inkIndex = FirstNonEmptyInk();
				if (inkIndex >= 0
					&& m_inks != null
					&& inkIndex < m_inks.Length)
				{
					return (100 * m_inks[inkIndex]);
				}
			}
			return dotPercent;
		}
		public System.Drawing.Color CalcColor()
		{
			return Color.FromArgb(m_rgb[0], m_rgb[1], m_rgb[2]);
		}
		public Lab CalcLab()
		{
			return new Lab(Lab[0], Lab[1], Lab[2]);
		}

		/// <summary>
		/// Compares ink index, dot percent, label, kind and every ink slot exactly; RGB, Lab, size
		/// and ToleranceType are ignored. obj must be a non-null Patch.
		/// </summary>
		public override bool Equals(object obj)
		{
			Patch objP = (Patch)obj;

			if (InkIndex != objP.InkIndex)
			{
				return false;
			}

			if (DotPercent != objP.DotPercent)
			{
				return false;
			}

			if (!String.Equals(Label, objP.Label))
			{
				return false;
			}

			if (PatchType != objP.PatchType)
			{
				return false;
			}
			
			if (Inks.Length != objP.Inks.Length)
			{
				return false;
			}

			for (int i = 0; i < Inks.Length; i++)
			{
				if (Inks[i] != objP.Inks[i])
				{
					return false;
				}
			}

			return true;
		}


		/// <summary>
		/// Reuses the current InkIndex and DotPercent, so the patch must already be DP or SD with
		/// an ink above 0.0001.
		/// </summary>
		public void SetFromInk(Ink ink)
		{
			SetFromInk(InkIndex, ink, DotPercent);
		}
		/// <summary>
		/// Clears every slot and stores only the chosen ink as dotPercent/100, then thins the ink's
		/// full-strength color toward white to set Lab and RGB, and writes the inferred kind
		/// directly, bypassing the setter's reset.
		/// </summary>
		public void SetFromInk(int inkIndex, Ink ink, double dotPercent)
		{
			for (int i = 0; i < m_inks.Length; i++)
			{
				m_inks[i] = 0;
			}
			m_inks[inkIndex] = dotPercent / 100;

			// maxLab stays null for any ink data type other than Ref31 or Lab, and the
			// lines below then dereference it.
			double[] maxLab = null;
			if (ink.Type == Ink.DataType.Ref31)
			{
				maxLab = ColorLib.Ref31ToLabCh(ink.Ref31);
			}
			else if (ink.Type == Ink.DataType.Lab)
			{
				maxLab = ColorLib.LabToLabCh(ink.Lab);
			}
			// A non-zero tint maps onto 20 to 100: 50 becomes 80*50/100+20 = 60, so baseInf is 0.4
			// and addInf 0.6; a first entry of 50 rises to 50 + 0.4*50 = 70 and the fourth keeps
			// 60% of its value. A tint of 0 stays 0, making the first entry 100 and the fourth 0.
			if (dotPercent > 0)
			{
				dotPercent = (80 * dotPercent / 100) + 20; //This assures linearity
			}
			double baseInf = 1 - dotPercent / 100;
			double addInf = dotPercent / 100;
			maxLab[0] += (baseInf * (100 - maxLab[0]));
			maxLab[3] *= addInf;

			double[] outLab = ColorLib.LChToLab(new double[]{maxLab[0], maxLab[3], maxLab[4]});

			Color color = ColorLib.LabToColor(outLab);
			m_rgb[0] = color.R;
			m_rgb[1] = color.G;
			m_rgb[2] = color.B;

			Lab = outLab;
			m_type = calcPatchTypeFromInks();
		}
		public void SetFromInkColor(double[] ref16)
		{
			SetFromInkColor(InkIndex, ref16, DotPercent);
		}
		/// <summary>
		/// Same steps as SetFromInk, with the full-strength color taken from a 16-value reflectance
		/// array through ColorLib.Ref16ToLabCh.
		/// </summary>
		public void SetFromInkColor(int inkIndex, double[] ref16, double dotPercent)
		{
			for (int i = 0; i < m_inks.Length; i++)
			{
				m_inks[i] = 0;
			}
			m_inks[inkIndex] = dotPercent / 100;

			if (dotPercent > 0)
			{
				dotPercent = (80 * dotPercent / 100) + 20; //This assures linearity
			}
			
			double[] maxLab = ColorLib.Ref16ToLabCh(ref16);
			double baseInf = 1 - dotPercent / 100;
			double addInf = dotPercent / 100;
			maxLab[0] += (baseInf * (100 - maxLab[0]));
			maxLab[3] *= addInf;

			double[] outLab = ColorLib.LChToLab(new double[]{maxLab[0], maxLab[3], maxLab[4]});

			Color color = ColorLib.LabToColor(outLab);
			m_rgb[0] = color.R;
			m_rgb[1] = color.G;
			m_rgb[2] = color.B;

			Lab = outLab;
			m_type = calcPatchTypeFromInks();
		}
		/// <summary>
		/// Stores the percentages as fractions in slots 0 to 2 and the kind directly, without the
		/// setter's reset. CM, CY and MY take their preview from fixed ColorLib Lab constants
		/// whatever the percentages; other kinds convert the truncated percentages through
		/// CMYToColor. Lab is derived back from the RGB.
		/// </summary>
		public void SetFromOverPrints(PatchType type, double C_percent, double M_percent, double Y_percent)
		{
			// Lets clear values
			for (int i = 0; i < m_inks.Length; i++)
			{
				m_inks[i] = 0;
			}

			m_inks[0] = C_percent / 100;
			m_inks[1] = M_percent / 100;
			m_inks[2] = Y_percent / 100;

			m_type = type;

			CMY cmy = new CMY((int)C_percent, (int)M_percent, (int)Y_percent);

			Color color;
			if (type == PatchType.CM)
			{
				color = ColorLib.LabToColor(ColorLib.ISO_Blue_Lab);
			}
			else if (type == PatchType.CY)
			{
				color = ColorLib.LabToColor(ColorLib.ISO_Green_Lab);
			}
			else if (type == PatchType.MY)
			{
				color = ColorLib.LabToColor(ColorLib.ISO_Red_Lab);
			}
			else
			{
				color = ColorLib.CMYToColor(cmy);
			}
			m_rgb[0] = color.R;
			m_rgb[1] = color.G;
			m_rgb[2] = color.B;

			Lab = RGBToLab(m_rgb);
		}
	} // Class Patch

} // namespace PelvaNix
