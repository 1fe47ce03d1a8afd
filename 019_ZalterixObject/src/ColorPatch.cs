using Zalterix.Utility;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
	/// <summary>
	/// Provides information about a spectrovision file.
	/// </summary>
	public class SpectroVisionFileInfo
	{
		/// <summary>
		/// The number of hexadecimal characters contained in the file.
		/// </summary>
		public int FileLength { get; set; }

		/// <summary>
		/// The size of the batch in measurements.
		/// </summary>
		public int BatchSize { get; set; }
	}

	/// <summary>
	/// Encapsulates the definition of field types used for plates and reports.
	/// </summary>
	[DataContractAttribute]
	public class FieldType : Base
	{
		/// <summary>
		/// Returns the unique name that identifies this fieldtype.
		/// </summary>
		[DataMemberAttribute]
		public string Name { get; set; }

		/// <summary>
		/// Gets an array of valid enumerated strings for this field.
		/// </summary>
		[DataMemberAttribute]
		public string[] Values { get; set; }

		/// <summary>
		/// Gets the default  value for this field.
		/// </summary>
		[DataMemberAttribute]
		public string Default { get; set; }

		/// <summary>
		/// Gets/Sets whether this fieldType should be editable by the user.
		/// </summary>
		[DataMemberAttribute]
		public bool Editable { get; set; }

		/// <summary>
		/// Gets or sets whether this data should be sent to the ColorDrive for filtering.
		/// </summary>
		[DataMemberAttribute]
		public bool SendToColorDrive { get; set; }

		/// <summary>
		/// Gets/Sets the JobFieldType defining special characteristics of the field type.
		/// </summary>
		[DataMemberAttribute]
		public JobFieldType JobFieldType { get; set; }

		/// <summary>
		/// Gets sets the vertical position relative to the top of the QPAC label box. Values are one-based so that the top field is 1, the next 2, etc.
		/// </summary>
		[DataMemberAttribute]
		public int Position { get; set; }

		/// <summary>
		/// Gets or sets the one-based number for the column that this field maps to from a QPAC file. The number must be [1-5].
		/// </summary>
		[DataMemberAttribute]
		public int MapColNo { get; set; }

		/// <summary>
		/// Shared by every constructor so a copy starts from the same defaults; MapColNo is not
		/// reset here and stays zero until set.
		/// </summary>
		private void init()
		{
			Id = -1;
			Name = string.Empty;
			Values = new string[0];
			Default = string.Empty;
			Editable = false;
			SendToColorDrive = false;
			JobFieldType = JobFieldType.CUSTOM;
			Position = 1;
		}

		/// <summary>
		/// Creates a field type with default values.
		/// </summary>
		public FieldType()
		{
			init();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="inCopy">FieldType to copy</param>
		public FieldType(FieldType inCopy)
		{
			// Defaults are applied first so a null source still yields a usable field type.
			init();
			if (inCopy == null)
				return; // defaults

			copy(inCopy);

			Name = inCopy.Name;
			// The array is rebuilt element by element so the copy does not share the source's
			// Values array; a null Values on the source throws here.
			Values = new string[inCopy.Values.Length];
			for (int i = 0; i < Values.Length; i++)
				Values[i] = inCopy.Values[i];
			Default = inCopy.Default;
			Editable = inCopy.Editable;
			SendToColorDrive = inCopy.SendToColorDrive;
			JobFieldType = inCopy.JobFieldType;
			// MapColNo is copied so the copy keeps the source's QPAC column.
			MapColNo = inCopy.MapColNo;
			Position = inCopy.Position;
		}

		/// <summary>
		/// Returns true of the inType objects values match this one.
		/// </summary>
		/// <param name="inType"></param>
		/// <returns></returns>
		public bool Equals(FieldType inType)
		{
			if (inType == null)
				return false;
			// A null Name on this instance throws rather than returning false.
			if (!Name.Equals(inType.Name))
				return false;
			// Arrays of different length are unequal before any element is compared, which also
			// keeps the loop below inside both bounds.
			if (!Values.Length.Equals(inType.Values.Length))
				return false;
			for (int i = 0; i < Values.Length; i++)
				if (!Values[i].Equals(inType.Values[i]))
					return false;
			if (!Default.Equals(inType.Default))
				return false;
			if (!Editable.Equals(inType.Editable))
				return false;
			if (!SendToColorDrive.Equals(inType.SendToColorDrive))
				return false;
			if (!JobFieldType.Equals(inType.JobFieldType))
				return false;

			// MapColNo and Id take no part in equality.
			if (Position != inType.Position)
				return false;

			return true;
		}

		/// <summary>
		/// Builds an XML fragment of one element per field type carrying the account id, Id, the
		/// numeric JobFieldType and Position. Values are concatenated without escaping, so an
		/// AccountId containing markup characters ends up in the output as it stands. An empty
		/// array yields just the opening and closing fieldTypes tags; a null array throws.
		/// </summary>
		public static string GetFieldArrayXml(FieldType[] fieldTypes, string AccountId)
		{
			string xmlString = "<fieldTypes>";

			for (int i = 0; i < fieldTypes.Length; i++)
			{
				xmlString += "<fieldType>";
				xmlString = xmlString + "<AccountIdGuid>" + AccountId + "</AccountIdGuid>";
				xmlString = xmlString + "<Id>" + fieldTypes[i].Id.ToString() + "</Id>";
				// The enum is written as its integer value, so renumbering JobFieldType changes
				// the exported ids.
				xmlString = xmlString + "<JobFieldTypeId>" + ((int)fieldTypes[i].JobFieldType).ToString() + "</JobFieldTypeId>";
				xmlString = xmlString + "<Position>" + fieldTypes[i].Position.ToString() + "</Position>";
				xmlString += "</fieldType>";
			}
			xmlString += "</fieldTypes>";

			return xmlString;
		}
	}

	/// <summary>
	/// Encapsulates the concept of a single color patch and its information and geometric dimensions.
	/// </summary>
	[DataContractAttribute]
	public class Patch : Base
	{
		/// <summary>
		/// The identifier for the 2D barcode.
		/// </summary>
		public static string QRMARK_NAME = "QRMARK";

		/// <summary>
		/// The identifier for the spacer patch.
		/// </summary>
		public static string SPACER_NAME = "SPACER";

		/// <summary>
		/// Label is cached from this object whenever ColorObject is assigned; changing the object
		/// in place leaves the cached label stale until it is reassigned or AdjustDotPercent runs.
		/// </summary>
		private ColorObject m_colorObject;
		private string m_label = string.Empty;

		[DataMemberAttribute]
		public double Width_mm { get; set; }

		[DataMemberAttribute]
		public double Height_mm { get; set; }

		/// <summary>
		/// Gets the patch type.
		/// </summary>
		public PatchType PatchType { get { return PatchTypeFromColorObject(m_colorObject); } }

		[DataMemberAttribute]
		public ColorObject ColorObject
		{
			get => m_colorObject;
			set
			{
				// A null assignment is replaced with an empty ColorObject so PatchType and Label
				// never see null.
				m_colorObject = value ?? new ColorObject();
				m_label = LabelFromColorObject(m_colorObject);
			}
		}

		/// <summary>
		/// Gets the current label. Its a read only property so it can only be changed by adjusting the color object.
		/// </summary>
		/// <see cref="ColorObject"/>
		public string Label
		{
			get
			{
				// Spacer labels are computed from the width at read time, for example a 12.34 mm
				// spacer reads "12.3 mm".
				return (PatchType == PatchType.PATCH_TYPE_SPACER ? string.Format("{0:F1} mm", Math.Round(Width_mm, 1)) : m_label);
			}
		}

		/// <summary>
		/// Writes the field directly, bypassing the setter, so the label stays empty until a colour
		/// object is assigned.
		/// </summary>
		private void init()
		{
			Id = -1;
			m_colorObject = new ColorObject();
			m_label = string.Empty;
			Width_mm = Height_mm = 5.0;
		}

		private PatchType PatchTypeFromColorObject(ColorObject colorObj)
		{
			if (colorObj == null)
				return PatchType.Undefined;

			// The QR mark and spacer checks must come before the general Undefined test, or both
			// would fall through to Undefined.
			if (colorObj.ObjectType == ColorObjectType.Undefined && colorObj.Name == QRMARK_NAME)
				return PatchType.PATCH_TYPE_QRMARK;

			if (colorObj.ObjectType == ColorObjectType.Undefined && colorObj.Name == SPACER_NAME)
				return PatchType.PATCH_TYPE_SPACER;

			if (colorObj.ObjectType == ColorObjectType.Undefined)
				return PatchType.Undefined;

			if (colorObj.ObjectType == ColorObjectType.Tolerance)
				return PatchType.Undefined;

			if (colorObj.ObjectType == ColorObjectType.Substrate)
				return PatchType.PATCH_TYPE_SUBSTRATE;

			// Order matters: an object reporting more than one of these flags takes the first
			// match, overprint before gray balance before tint before solid.
			if (colorObj.IsOverprint)
				return PatchType.PATCH_TYPE_OVERPRINTS;

			if (colorObj.IsGrayBalance)
				return PatchType.PATCH_TYPE_GRAYBAL;

			if (colorObj.IsTint)
				return PatchType.PATCH_TYPE_TINTS;

			if (colorObj.IsSolid)
				return PatchType.PATCH_TYPE_SOLIDS;

			return PatchType.Undefined;
		}

		public static string LabelFromColorObject(ColorObject colorObj)
		{
			if (colorObj == null)
				return "None";

			// Mirrors the order of PatchTypeFromColorObject so the label and the patch type agree
			// for the special cases.
			if (colorObj.ObjectType == ColorObjectType.Undefined && colorObj.Name == QRMARK_NAME)
				return "QR Mark";

			if (colorObj.ObjectType == ColorObjectType.Undefined && colorObj.Name == SPACER_NAME)
				return "Spacer";

			if (colorObj.ObjectType == ColorObjectType.Undefined)
				return "None";

			if (colorObj.ObjectType == ColorObjectType.Tolerance)
				return "None";

			if (colorObj.ObjectType == ColorObjectType.Substrate)
				return "Paper";

			ColorValue cvRef = colorObj.GetColorValueByType(ColorValueType.CMYKPlusN);
			if (cvRef != null)
			{
				switch (cvRef.ColorCMYKPlusN.GetColorType())
				{
					case ColorCMYKPlusN.ColorType.C:
						// The percentage is truncated, not rounded, so 49.9 shows as "49% C".
						return string.Format("{0:D}% C", (int)cvRef.ColorCMYKPlusN.Cyan);
					case ColorCMYKPlusN.ColorType.M:
						return string.Format("{0:D}% M", (int)cvRef.ColorCMYKPlusN.Magenta);
					case ColorCMYKPlusN.ColorType.Y:
						return string.Format("{0:D}% Y", (int)cvRef.ColorCMYKPlusN.Yellow);
					case ColorCMYKPlusN.ColorType.K:
						return string.Format("{0:D}% K", (int)cvRef.ColorCMYKPlusN.Black);
					case ColorCMYKPlusN.ColorType.P5:
					case ColorCMYKPlusN.ColorType.P6:
					case ColorCMYKPlusN.ColorType.P7:
					case ColorCMYKPlusN.ColorType.P8:
					case ColorCMYKPlusN.ColorType.S1:
					case ColorCMYKPlusN.ColorType.S2:
					case ColorCMYKPlusN.ColorType.S3:
					case ColorCMYKPlusN.ColorType.S4:
					case ColorCMYKPlusN.ColorType.S5:
					case ColorCMYKPlusN.ColorType.S6:
					case ColorCMYKPlusN.ColorType.S7:
					case ColorCMYKPlusN.ColorType.S8:
					case ColorCMYKPlusN.ColorType.S9:
					case ColorCMYKPlusN.ColorType.S10:
					case ColorCMYKPlusN.ColorType.S11:
					case ColorCMYKPlusN.ColorType.S12:
						// Only the first spot colour's percentage is shown, labelled with the
						// colour type name, for example "50% S3".
						return string.Format("{0:D}% {1:S}", (int)cvRef.ColorCMYKPlusN.SpotColors[0].Percentage, cvRef.ColorCMYKPlusN.GetColorType().ToString());
					case ColorCMYKPlusN.ColorType.CM:
						return "CM";
					case ColorCMYKPlusN.ColorType.CY:
						return "CY";
					case ColorCMYKPlusN.ColorType.MY:
						return "MY";
					case ColorCMYKPlusN.ColorType.CMY:
						return "100% CMY";
					case ColorCMYKPlusN.ColorType.CMY25:
						return "25% CMY";
					case ColorCMYKPlusN.ColorType.CMY50:
						return "50% CMY";
					case ColorCMYKPlusN.ColorType.CMY75:
						return "75% CMY";
				}
			}

			// these are special - 100% type colors for G7
			if (colorObj.HasColorValueType(ColorValueType.Lab) || colorObj.HasColorValueType(ColorValueType.Ref31))
				return string.Format("100% {0:S}", colorObj.Name.Substring(0, 1));

			return "None";
		}

		/// <summary>
		/// Creates an instance and intializes object fields to defaults.
		/// </summary>
		public Patch()
		{
			init();
		}

		/// <summary>
		/// Creates an instance and sets the patch name, label and type based on the type of color object. The QRMark and Spacer types are specific, those with no type information are "None", a substrate is labelled "Paper" and all else maps to the appropriate color/hue type patch.
		/// </summary>
		/// <param name="colorObj">Initial color object definition, if null creates a default one</param>
		/// <see cref="Patch.ColorObject"/>
		public Patch(ColorObject colorObj)
		{
			init();
			ColorObject = colorObj;
		}

		/// <summary>
		/// Creates a copy of the Patch.
		/// </summary>
		/// <param name="inCopy">Patch object to copy</param>
		public Patch(Patch inCopy)
		{
			init();
			if (inCopy == null)
				return; // defaults
			copy(inCopy);
			// The colour object is copied through the setter so the label is rebuilt for the new
			// instance rather than taken from the source.
			ColorObject = new ColorObject(inCopy.ColorObject);
			Width_mm = inCopy.Width_mm;
			Height_mm = inCopy.Height_mm;
		}

		/// <summary>
		/// Only the first non-zero channel in order cyan, magenta, yellow, black, then spot colours
		/// is changed; a patch with every channel at zero keeps its CMYK values but still gets a
		/// new RGB.
		/// </summary>
		public void AdjustDotPercent(byte solidR, byte solidG, byte solidB, double dotPercent)
		{
			ColorValue cvRef = ColorObject.GetColorValueByType(ColorValueType.CMYKPlusN);
			if (cvRef != null)
			{
				if (cvRef.ColorCMYKPlusN.Cyan > 0)
					cvRef.ColorCMYKPlusN.Cyan = dotPercent;
				else if (cvRef.ColorCMYKPlusN.Magenta > 0)
					cvRef.ColorCMYKPlusN.Magenta = dotPercent;
				else if (cvRef.ColorCMYKPlusN.Yellow > 0)
					cvRef.ColorCMYKPlusN.Yellow = dotPercent;
				else if (cvRef.ColorCMYKPlusN.Black > 0)
					cvRef.ColorCMYKPlusN.Black = dotPercent;
				else
				{
					for (int i = 0; i < cvRef.ColorCMYKPlusN.SpotColors.Length; i++)
					{
						if (cvRef.ColorCMYKPlusN.SpotColors[i].Percentage > 0)
						{
							cvRef.ColorCMYKPlusN.SpotColors[i].Percentage = dotPercent;
							break;
						}
					}
				}
			}

			// Also need to update RGB. We want lighter and slightly more desaturated
			// colors that approximate the tints.
			double[] hsb = ColorLib.ColorToHSB(System.Drawing.Color.FromArgb(solidR, solidG, solidB));
			if (dotPercent > 0)
				dotPercent = (80.0 * dotPercent / 100.0) + 20.0;
			double BWeight = (1.0 - (dotPercent / 100.0));
			double CWeight = (dotPercent / 100.0);
			// Brightness is pulled toward white by the uncovered share; with 60, brightness 0.5
			// becomes 0.5 + 0.4 × 0.5 = 0.7 and saturation is scaled by 0.6.
			hsb[2] += BWeight * (1.0 - hsb[2]);
			hsb[1] *= CWeight;
			System.Drawing.Color rgb = ColorLib.HSBToColor(hsb[0], hsb[1], hsb[2]);
			ColorObject.SetRgb(rgb.R, rgb.G, rgb.B);
			// The label is refreshed because the dot percent change alters the text built from the
			// CMYK values.
			m_label = LabelFromColorObject(ColorObject);
		}

		/// <summary>
		/// Returns true if this patch is a Spot color patch
		/// </summary>
		/// <returns></returns>
		public bool IsSpot()
		{
			return ColorObject.IsSpot();
		}

		/// <summary>
		/// Returns true if the data of the passed in patch is identical to this one.
		/// </summary>
		/// <param name="inPatch"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults", MessageId = "Zalterix.Object.Patch"),
		SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "CBTP-Comment-CodeCoverageTool")]
		public bool Equals(Patch inPatch)
		{
			if (inPatch == null)
				return false;
			// Label is compared first, so two spacers of different width are unequal even with
			// matching colour data.
			if (!Label.Equals(inPatch.Label))
				return false;
			if (ColorObject.GetColorType() != inPatch.ColorObject.GetColorType())
				return false;
			// Dot percents are compared exactly as doubles.
			if (ColorObject.GetDotPercent() != inPatch.ColorObject.GetDotPercent())
				return false;
			return true;
		}

		/// <summary>
		/// Returns true if this patch is a midtone spreader color patch
		/// </summary>
		/// <returns></returns>
		public bool IsMTS()
		{
			if (PatchType == PatchType.PATCH_TYPE_TINTS
				&& (ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.C || ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.M || ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.Y))
			{
				double percent = ColorObject.GetDotPercent();
				// Both bounds are inclusive: cyan, magenta or yellow tints from 40 to 60 percent
				// count as midtone spreader patches.
				if (percent >= 40.0 && percent <= 60.0)
					return true;
			}
			return false;
		}
	}
}
