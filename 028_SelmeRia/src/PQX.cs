/*
 * Models parts of an XML document as plain classes that read themselves from an XmlNode and write
 * themselves back with ToXMLElement. The node constructors scan direct children, or attributes in
 * the run-length case, by local name, so namespace prefixes are ignored, unknown children are
 * skipped and a repeated child overwrites the earlier value. Writing creates namespace-less
 * elements through the given XmlDocument and leaves out strings that are empty and enums that are
 * undefined. PQXPressRunInfo nests a PQXRunLength and hands both reading and writing of that part
 * to it.
 */
using System;
using System.Linq;

using System.Xml;
using System.Globalization;

namespace SelmeRia
{
    public class PQXInfo
    {
        public string Date;
        public string Id;
        public string SoftwareVersion;

        public PQXInfo()
        {
            Date = string.Empty;
            Id = string.Empty;
            SoftwareVersion = string.Empty;
        }
        /// <summary>
        /// Only PQXDate and PQXId are matched, so SoftwareVersion stays empty after this
        /// constructor. InnerText includes the text of all descendants.
        /// </summary>
        public PQXInfo(XmlNode node)
        {
            Date = string.Empty;
            Id = string.Empty;
            SoftwareVersion = string.Empty;
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode childNode = node.ChildNodes[i];
                if (childNode.LocalName.Equals("PQXDate"))
                {
                    Date = childNode.InnerText;
                }
                else if (childNode.LocalName.Equals("PQXId"))
                {
                    Id = childNode.InnerText;
                }
            }
        }
        /// <summary>
        /// Children are written in a fixed order (Date, Id, SoftwareVersion) whatever order they
        /// were read in. The element is created by doc but not attached; the caller appends it.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement pqxInfo = doc.CreateElement("PQXInfo");

            if (!string.IsNullOrEmpty(Date))
            {
                XmlElement pqxDate = doc.CreateElement("PQXDate");
                pqxDate.InnerText = Date;
                pqxInfo.AppendChild(pqxDate);
            }
            if (!string.IsNullOrEmpty(Id))
            {
                XmlElement pqxId = doc.CreateElement("PQXId");
                pqxId.InnerText = Id;
                pqxInfo.AppendChild(pqxId);
            }
            if (!string.IsNullOrEmpty(SoftwareVersion))
            {
                XmlElement pqxSoftwareVersion = doc.CreateElement("PQXSoftware-Version");
                pqxSoftwareVersion.InnerText = SoftwareVersion;
                pqxInfo.AppendChild(pqxSoftwareVersion);
            }
            return pqxInfo;
        }
    }
    /// <summary>
    /// Printer identification; all four fields are free text.
    /// </summary>
    public class PQXPrinterInfo
    {
        public string ParentCompany;
        public string Printer;
        public string LocationDesignator;
        public string ContactDesignator;

        public PQXPrinterInfo()
        {
            ParentCompany = string.Empty;
            Printer = string.Empty;
            LocationDesignator = string.Empty;
            ContactDesignator = string.Empty;
        }
        /// <summary>
        /// Local names are compared case-sensitively, so a child named "printer" is skipped.
        /// </summary>
        public PQXPrinterInfo(XmlNode node)
        {
            ParentCompany = string.Empty;
            Printer = string.Empty;
            LocationDesignator = string.Empty;
            ContactDesignator = string.Empty;
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode childNode = node.ChildNodes[i];
                if (childNode.LocalName.Equals("ParentCompany"))
                {
                    ParentCompany = childNode.InnerText;
                }
                else if (childNode.LocalName.Equals("Printer"))
                {
                    Printer = childNode.InnerText;
                }
                else if (childNode.LocalName.Equals("LocationDesignator"))
                {
                    LocationDesignator = childNode.InnerText;
                }
                else if (childNode.LocalName.Equals("ContactDesignator"))
                {
                    ContactDesignator = childNode.InnerText;
                }
            }
        }
        /// <summary>
        /// Each non-empty field becomes a child element of the same name; with all four empty the
        /// result is an empty PrinterInfo element.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement printerInfo = doc.CreateElement("PrinterInfo");

            if (!string.IsNullOrEmpty(ParentCompany))
            {
                XmlElement parentCompany = doc.CreateElement("ParentCompany");
                parentCompany.InnerText = ParentCompany;
                printerInfo.AppendChild(parentCompany);
            }

            if (!string.IsNullOrEmpty(Printer))
            {
                XmlElement printer = doc.CreateElement("Printer");
                printer.InnerText = Printer;
                printerInfo.AppendChild(printer);
            }

            if (!string.IsNullOrEmpty(LocationDesignator))
            {
                XmlElement locationDesignator = doc.CreateElement("LocationDesignator");
                locationDesignator.InnerText = LocationDesignator;
                printerInfo.AppendChild(locationDesignator);
            }

            if (!string.IsNullOrEmpty(ContactDesignator))
            {
                XmlElement contactDesignator = doc.CreateElement("ContactDesignator");
                contactDesignator.InnerText = ContactDesignator;
                printerInfo.AppendChild(contactDesignator);
            }

            return printerInfo;
        }
    }
    /// <summary>
    /// Run totals, stored as attributes rather than as child elements.
    /// </summary>
    public class PQXRunLength
    {
        public int TotalRolls;
        public int TotalMeterage;
        public MeterageUofMType UoM;
        public PQXRunLength()
        {
            TotalRolls = 0;
            TotalMeterage = 0;
            UoM = MeterageUofMType.ft;
        }
        /// <summary>
        /// Unlike the parameterless constructor, this one does not first set UoM to ft, so a
        /// missing UoM attribute leaves the enum's zero value. Missing or unparsable totals stay 0.
        /// </summary>
        public PQXRunLength(XmlNode node)
        {
            string sValue = null;

            sValue = PQXFile.XMLFindAttributeValueByLocalName(node, "TotalRolls");
            int intNum = 0;
            // NumberStyles.Any with the invariant culture accepts "1,200" as 1200 and "12.0" as 12
            // but rejects "12.5"; a failed parse leaves the field unchanged.
            if (!string.IsNullOrEmpty(sValue) && int.TryParse(sValue, NumberStyles.Any, CultureInfo.InvariantCulture, out intNum))
            {
                TotalRolls = intNum;
            }

            sValue = PQXFile.XMLFindAttributeValueByLocalName(node, "TotalMeterage");
            if (!string.IsNullOrEmpty(sValue) && int.TryParse(sValue, NumberStyles.Any, CultureInfo.InvariantCulture, out intNum))
            {
                TotalMeterage = intNum;
            }

            sValue = PQXFile.XMLFindAttributeValueByLocalName(node, "UoM");
            if (!string.IsNullOrEmpty(sValue))
            {
                // Enum.Parse is case-sensitive here and throws ArgumentException for a name that
                // is not a member, which propagates out of the constructor. A numeric string is
                // accepted as the underlying value.
                UoM = (MeterageUofMType)Enum.Parse(typeof(MeterageUofMType), sValue);
            }
        }
        /// <summary>
        /// All three attributes are always written, even when zero. UoM is written as its enum
        /// name, which the reading constructor parses back.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement runLength = doc.CreateElement("RunLength");
            runLength.SetAttribute("TotalRolls", TotalRolls.ToString());
            runLength.SetAttribute("TotalMeterage", TotalMeterage.ToString());
            runLength.SetAttribute("UoM", UoM.ToString());
            return runLength;
        }
    }
    /// <summary>
    /// Press-run details, where a null RunLength and the undefined enum values mean "not given".
    /// </summary>
    public class PQXPressRunInfo
    {
        public string DatePrinted;
        public string PrinterLotId;
        public PQXRunLength RunLength;
        public PrintMethodType PrintMethod;
        public PrintSideType PrintSide;
        public string PressLine;
        public string PressOperator;
        public string PrinterJobDescription;
        public string PrinterJobNumber;
        public string PrinterComments;
        public string Shift;

        /// <summary>
        /// Shared by both constructors so that every string starts empty rather than null and
        /// ToXMLElement can test them all the same way.
        /// </summary>
        private void init()
        {
            DatePrinted = string.Empty;
            PrinterLotId = string.Empty;
            RunLength = null;
            PrintMethod = PrintMethodType.undefined;
            PrintSide = PrintSideType.undefined;
            PressLine = string.Empty;
            PressOperator = string.Empty;
            PrinterJobDescription = string.Empty;
            PrinterJobNumber = string.Empty;
            PrinterComments = string.Empty;
            Shift = string.Empty;
        }
        public PQXPressRunInfo()
        {
            init();
        }
        public PQXPressRunInfo(XmlNode node)
        {
            init();
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode childNode = node.ChildNodes[i];
                if (childNode.LocalName.Equals("DatePrinted"))
                {
                    DatePrinted = childNode.InnerText;
                }
                else if (childNode.LocalName.Equals("PrinterLotId"))
                {
                    PrinterLotId = childNode.InnerText;
                }
                else if (childNode.LocalName.Equals("RunLength"))
                {
                    // The nested element is handed to PQXRunLength, which reads its attributes.
                    RunLength = new PQXRunLength(childNode);
                }
                else if (childNode.LocalName.Equals("PrintMethod"))
                {
                    // Text that is not a PrintMethodType name throws from Enum.Parse and aborts
                    // the whole read; the same holds for PrintSide below.
                    PrintMethod = (PrintMethodType)Enum.Parse(typeof(PrintMethodType), childNode.InnerText);
                }
                else if (childNode.LocalName.Equals("PrintSide"))
                {
                    PrintSide = (PrintSideType)Enum.Parse(typeof(PrintSideType), childNode.InnerText);
                }
                else if (childNode.LocalName.Equals("PressLine"))
                {
                    PressLine = childNode.InnerText;
                }
                else if (childNode.LocalName.Equals("PressOperator"))
                {
                    PressOperator = childNode.InnerText;
                }
                else if (childNode.LocalName.Equals("PrinterJobDescription"))
                {
                    PrinterJobDescription = childNode.InnerText;
                }
                else if (childNode.LocalName.Equals("PrinterJobNumber"))
                {
                    PrinterJobNumber = childNode.InnerText;
                }
                else if (childNode.LocalName.Equals("PrinterComments"))
                {
                    PrinterComments = childNode.InnerText;
                }
                else if (childNode.LocalName.Equals("Shift"))
                {
                    Shift = childNode.InnerText;
                }
            }
        }
        /// <summary>
        /// Writes children in one fixed order, regardless of input order, and leaves out each part
        /// that is empty, null or undefined.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement pressRunInfo = doc.CreateElement("PressRunInfo");

            if (!string.IsNullOrEmpty(DatePrinted))
            {
                XmlElement el = doc.CreateElement("DatePrinted");
                el.InnerText = DatePrinted;
                pressRunInfo.AppendChild(el);
            }
            if (!string.IsNullOrEmpty(PrinterLotId))
            {
                XmlElement el = doc.CreateElement("PrinterLotId");
                el.InnerText = PrinterLotId;
                pressRunInfo.AppendChild(el);
            }

            // The nested run length is placed between PrinterLotId and PrintMethod.
            if (RunLength != null)
            {
                pressRunInfo.AppendChild(RunLength.ToXMLElement(doc));
            }

            // undefined serves as the "not set" marker, so it is never written out.
            if (PrintMethod != PrintMethodType.undefined)
            {
                XmlElement el = doc.CreateElement("PrintMethod");
                el.InnerText = PrintMethod.ToString();
                pressRunInfo.AppendChild(el);
            }
            if (PrintSide != PrintSideType.undefined)
            {
                XmlElement el = doc.CreateElement("PrintSide");
                el.InnerText = PrintSide.ToString();
                pressRunInfo.AppendChild(el);
            }

            if (!string.IsNullOrEmpty(PressLine))
            {
                XmlElement el = doc.CreateElement("PressLine");
                el.InnerText = PressLine;
                pressRunInfo.AppendChild(el);
            }
            if (!string.IsNullOrEmpty(PressOperator))
            {
                XmlElement el = doc.CreateElement("PressOperator");
                el.InnerText = PressOperator;
                pressRunInfo.AppendChild(el);
            }

            if (!string.IsNullOrEmpty(PrinterJobDescription))
            {
                XmlElement el = doc.CreateElement("PrinterJobDescription");
                el.InnerText = PrinterJobDescription;
                pressRunInfo.AppendChild(el);
            }
            if (!string.IsNullOrEmpty(PrinterJobNumber))
            {
                XmlElement el = doc.CreateElement("PrinterJobNumber");
                el.InnerText = PrinterJobNumber;
                pressRunInfo.AppendChild(el);
            }
            if (!string.IsNullOrEmpty(PrinterComments))
            {
                XmlElement el = doc.CreateElement("PrinterComments");
                el.InnerText = PrinterComments;
                pressRunInfo.AppendChild(el);
            }

            if (!string.IsNullOrEmpty(Shift))
            {
                XmlElement el = doc.CreateElement("Shift");
                el.InnerText = Shift;
                pressRunInfo.AppendChild(el);
            }

            return pressRunInfo;
        }
    }
}
