/*
 * Defines records for jobs and job templates: colour standards, colour bars with their patches,
 * custom fields and the template itself, plus small lookups over them.
 * ColorStandardInfo.GetPatchType and PatchInfo.GetPatchCategory map the same short colour-type
 * codes to labels, but with different label strings, so a new code must be added to both switches.
 * ColorObjectStandardInfo builds display text from a ColorObject. JobTemplateXml is built by
 * copying another instance or from an API JobTemplate, and it can then be queried for custom field
 * values by name.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class ColorStandardInfo
    {
        [DataMember]
        public string LibraryName { get; set; }
        [DataMember]
        public int LibraryId { get; set; }
        [DataMember]
        public string ColorBookName { get; set; }
        [DataMember]
        public int ColorBookId { get; set; }
        [DataMember]
        public int JobId { get; set; }
        [DataMember]
        public string JobName { get; set; }
        [DataMember]
        public bool IsTemplate { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int? OrigId { get; set; }
        [DataMember]
        public DateTime? OrigDate { get; set; }
        [DataMember]
        public string CurveName { get; set; }
        [DataMember]
        public string ColorTypeName { get; set; }
        [DataMember]
        public string RGB { get; set; }
        [DataMember]
        public int ObjectTypeId { get; set; }

        /// <summary>
        /// Matching is exact and case-sensitive, so "c" or "K30" fall to the default, and a null
        /// code also reaches the default instead of throwing. For example, "CMY" gives
        /// PATCH_TYPE_GRAYBAL here but Gray Balance/G7 in GetPatchCategory.
        /// </summary>
        public static string GetPatchType(string colorType)
        {
            switch(colorType)
            {
                case "PAP":
                    return "Substrate";
                case "P5":
                case "S5":
                case "P6":
                case "S6":
                case "P7":
                case "S7":
                case "P8":
                case "S8":
                case "S1":
                case "S2":
                case "S3":
                case "S4":
                case "C":
                case "K":
                case "M":
                case "Y":
                    return "PATCH_TYPE_SOLIDS";
                case "CM":
                case "CY":
                case "MY":
                    return "PATCH_TYPE_OVERPRINTS";
                case "CMY":
                case "CMY25":
                case "CMY50":
                case "CMY75":
                    return "PATCH_TYPE_GRAYBAL";
                case "K25":
                case "K50":
                case "K75":
                    return "PATCH_TYPE_G7";
                default:
                    return "Undefined ";
            }
        }

        public ColorStandardInfo()
        {
        }

        /// <summary>
        /// Copies members one by one from inCopy, which must not be null; Id is not among them, so
        /// the copy keeps Id at 0.
        /// </summary>
        public ColorStandardInfo(ColorStandardInfo inCopy)
        {
            ColorBookId = inCopy.ColorBookId;
            ColorBookName = inCopy.ColorBookName;
            ColorTypeName = inCopy.ColorTypeName;
            CurveName = inCopy.CurveName;
            IsTemplate = inCopy.IsTemplate;
            JobId = inCopy.JobId;
            JobName = inCopy.JobName;
            LibraryId = inCopy.LibraryId;
            LibraryName = inCopy.LibraryName;
            Name = inCopy.Name;
            ObjectTypeId = inCopy.ObjectTypeId;
            OrigDate = inCopy.OrigDate;
            OrigId = inCopy.OrigId;
            RGB = inCopy.RGB;
        }

        /// <summary>
        /// Parses RGB as semicolon-separated integers, so "255;128;0" gives red 255, green 128 and
        /// blue 0; any parts after the third are ignored.
        /// </summary>
        public System.Drawing.Color GetColor()
        {
            try
            {
                string[] colorSplit = RGB.Split(';');
                int red = int.Parse(colorSplit[0]);
                int green = int.Parse(colorSplit[1]);
                int blue = int.Parse(colorSplit[2]);
                return System.Drawing.Color.FromArgb(red, green, blue);
            }
            catch
            {
                // Every failure falls back to white: a null RGB, fewer than three parts, a
                // non-integer part, or a component outside 0 to 255, which FromArgb rejects.
                return System.Drawing.Color.White;
            }
        }

    }

    [DataContract]
    public class ColorObjectStandardInfo
    {
        [DataMember]
        public Zalterix.Object.ColorObject StandardColorObject { get; set; }

        /// <summary>
        /// StandardColorObject is dereferenced without a check, so it must be set. Substrate takes
        /// precedence over the colour type, and the four gray-balance types get fixed labels with
        /// their coverage.
        /// </summary>
        public string DestLabelTextFromColorOut()
        {
            ColorObject colorObject = StandardColorObject;
            string destText = string.Empty;
            if (colorObject.IsSubstrate)
            {
                destText = "Substrate";
            }
            else
            {
                ColorCMYKPlusN.ColorType colorType = colorObject.GetColorType();

                switch (colorType)
                {
                    case ColorCMYKPlusN.ColorType.CMY25:
                        destText = "CMY (25%)";
                        break;
                    case ColorCMYKPlusN.ColorType.CMY50:
                        destText = "CMY (50%)";
                        break;
                    case ColorCMYKPlusN.ColorType.CMY75:
                        destText = "CMY (75%)";
                        break;
                    case ColorCMYKPlusN.ColorType.CMY:
                        destText = "CMY (100%)";
                        break;
                    default:
                        destText = colorType.ToString();
                        // The dot percent is truncated, not rounded, so 49.9 becomes 49 and the
                        // label gains " (49%)"; at 100 or above no percentage is appended.
                        int dot = (int)colorObject.GetDotPercent();
                        if (dot < 100)
                        {
                            destText += string.Format(" ({0:D}%)", dot);
                        }
                        break;
                }
            }
            return destText;
        }

        /// <summary>
        /// Uses the same substrate-first rule as DestLabelTextFromColorOut but without the
        /// percentage, so objects of one colour type with different dot percents get the same
        /// string.
        /// </summary>
        public string GetColorTypeString()
        {
            if (StandardColorObject.IsSubstrate)
            {
                return "Substrate";
            }
            return StandardColorObject.GetColorType().ToString();
        }

    }

    public class ColorStandardInfoList
    {
        public ColorStandardInfo[] ColorStandardInfos { get; set; }

        public ColorStandardInfoList()
        {
            // Starts with an empty array, so callers can enumerate ColorStandardInfos without a
            // null check until it is replaced.
            ColorStandardInfos = new ColorStandardInfo[0];
        }
    }

    public class ColorBarInfo
    {
        public string ColorBarName { get; set; }
        public int ColorBarId { get; set; }

        public PatchInfo[] PatchInfoList { get; set; }
    }

    public class PatchInfo
    {
        public string PatchType { get; set; }
        public string PatchCategory { get; set; }
        public int ColorObjectId { get; set; }
        public int? OrigId { get; set; }

        /// <summary>
        /// Gets the patch category from the patch type string
        /// </summary>
        /// <returns>Patch Category</returns>
        public string GetPatchCategory()
        {
            // Any type containing a hyphen counts as a tint and is checked before the switch, so
            // no hyphenated code reaches the cases below. A null PatchType makes Contains throw.
            if (PatchType.Contains("-"))
            {
                return "Tint";
            }

            switch (PatchType)
            {
                case "CMY25":
                case "CMY50":
                case "CMY75":
                case "CMY":
                    return "Gray Balance/G7";

                case "CM":
                case "CY":
                case "MY":
                    return "Overprint";

                case "P5":
                case "S5":
                case "P6":
                case "S6":
                case "P7":
                case "S7":
                case "P8":
                case "S8":
                case "S1":
                case "S2":
                case "S3":
                case "S4":
                case "C":
                case "K":
                case "M":
                case "Y":
                    return "Solid";

                case "K25":
                case "K50":
                case "K75":
                    return "G7";

                case "PAP":
                    return "Substrate";

                default:
                    return "Undefined";
            }
        }
    }

    public class JobCustomFieldInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public int FieldTypeId { get; set; }
    }

    public class JobTemplateXmlList
    {
        public JobTemplateXml[] JobTemplateXmls { get; set; }
    }

    public class JobTemplateXml
    {
        public string TemplateName { get; set; }
        public int TemplateId { get; set; }
        public string NewJobName { get; set; }
        public string NewJobNameSaved { get; set; }
        public int NewJobId { get; set; }
        public ColorBarInfo ColorBarInfo { get; set; }
        public bool EnableColorDrive { get; set; }
        public bool SaveAsTemplate { get; set; }
        public JobCustomFieldInfo[] Fields { get; set; }
        public JobCustomFieldInfo[] CDFields { get; set; }
        public ColorStandardInfo[] ColorStandards { get; set; }
        public bool UseOrigId { get; set; }

        public JobTemplateXml()
        {
        }

        /// <summary>
        /// Shallow copy: the arrays and ColorBarInfo are shared references, so editing an element
        /// through the copy also changes the source.
        /// </summary>
        public JobTemplateXml(JobTemplateXml inCopy)
        {
            CDFields = inCopy.CDFields;
            ColorBarInfo = inCopy.ColorBarInfo;
            ColorStandards = inCopy.ColorStandards;
            EnableColorDrive = inCopy.EnableColorDrive;
            Fields = inCopy.Fields;
            NewJobId = inCopy.NewJobId;
            NewJobName = inCopy.NewJobName;
            NewJobNameSaved = inCopy.NewJobNameSaved;
            SaveAsTemplate = inCopy.SaveAsTemplate;
            TemplateId = inCopy.TemplateId;
            TemplateName = inCopy.TemplateName;
            UseOrigId = inCopy.UseOrigId;
        }

        /// <summary>
        /// Maps an API template onto this shape: the job id and name become TemplateId and
        /// TemplateName, and the NewJob members keep their defaults. UseOrigId becomes true here,
        /// while the parameterless constructor leaves it false.
        /// </summary>
        public JobTemplateXml(Zalterix.Object.Api.JobTemplate baseTemplate)
        {
            CDFields = baseTemplate.CDCustomFieldData;
            ColorBarInfo = baseTemplate.ColorBarInfo;
            ColorStandards = baseTemplate.JobStandardInfos;
            EnableColorDrive = baseTemplate.EnableColorDrive;
            Fields = baseTemplate.CustomFieldData;
            SaveAsTemplate = baseTemplate.IsTemplate;
            TemplateId = baseTemplate.JobId;
            TemplateName = baseTemplate.JobName;
            UseOrigId = true;
        }

        public string GetFieldValue(String fieldName)
        {
            // Returns the first field whose name matches after both sides are trimmed and
            // upper-cased, so " po number " matches "PO Number". Fields and each field's Name must
            // be non-null, or the loop throws.
            foreach (JobCustomFieldInfo field in Fields)
            {
                if (field.Name.Trim().ToUpper() == fieldName.Trim().ToUpper())
                {
                    return field.Value;
                }
            }
            // A missing field yields an empty string, which looks the same as a field whose value
            // is empty.
            return "";
        }
    }
}
