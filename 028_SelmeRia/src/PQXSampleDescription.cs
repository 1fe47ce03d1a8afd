/*
 * Describes how a print sample was taken and converts it to and from a SampleDescription XML
 * element. PQXSampleDescription is the root: its node constructor passes RunPosition, SamplingTime
 * and SamplingInterval children to their classes, and SamplingInterval in turn builds optional
 * SamplingDuration and SamplingFrequency parts. The leaf classes keep their values in attributes,
 * while ItemsPerSample and MeasurementSide are child elements with text. Writing mirrors reading:
 * each class's ToXMLElement creates its element in the same XmlDocument, the parent appends it,
 * and null parts are left out.
 */
using System;
using System.Globalization;
using System.Xml;

namespace SelmeRia
{
    /// <summary>
    /// Stores a Roll number, a Meterage value and its unit as attributes of a RunPosition element;
    /// UoM defaults to ft.
    /// </summary>
    public class PQXRunPosition
    {
        public int Roll;
        public float Meterage;
        public MeterageUofMType UoM;

        public PQXRunPosition()
        {
            Roll = 0;
            Meterage = 0f;
            UoM = MeterageUofMType.ft;
        }
        /// <summary>
        /// A failed TryParse yields 0. Meterage is read with the invariant culture, as ToXMLElement
        /// writes it, or else with the current culture, as earlier versions wrote it.
        /// </summary>
        public PQXRunPosition(XmlNode node) : this()
        {
            PQXRunPosition runPos = this;

            // Each attribute is applied only when non-empty, so a missing one keeps the default
            // from the chained constructor.
            String att = PQXFile.XMLFindAttributeValueByLocalName(node, "Roll");
            if (!String.IsNullOrEmpty(att))
            {
                int roll;
                int.TryParse(att, out roll);
                runPos.Roll = roll;
            }
            att = PQXFile.XMLFindAttributeValueByLocalName(node, "Meterage");
            if (!String.IsNullOrEmpty(att))
            {
                float meterage;
                // For example, "12.5" parses invariantly to 12.5. "12,5" fails the invariant
                // parse, and the second attempt reads it as 12.5 on a culture that uses a decimal
                // comma, but as 125 on a culture that treats the comma as a thousands separator.
                if (!float.TryParse(att, NumberStyles.Float, CultureInfo.InvariantCulture, out meterage))
                    float.TryParse(att, out meterage);
                runPos.Meterage = meterage;
            }
            att = PQXFile.XMLFindAttributeValueByLocalName(node, "UoM");
            if (!String.IsNullOrEmpty(att))
            {
                // Enum.Parse throws on an unknown unit name, so a bad UoM aborts reading the run
                // position.
                runPos.UoM = (MeterageUofMType)Enum.Parse(typeof(MeterageUofMType), att);
            }
        }
        /// <summary>
        /// All three attributes are always written; Meterage uses invariant-culture formatting so it
        /// reads back the same on any locale.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("RunPosition");
            mainNode.SetAttribute("Roll", this.Roll.ToString());
            mainNode.SetAttribute("Meterage", this.Meterage.ToString(CultureInfo.InvariantCulture));
            mainNode.SetAttribute("UoM", this.UoM.ToString());
            return mainNode;
        }
    }

    /// <summary>
    /// Stores a length of time and its unit as attributes of a SamplingDuration element.
    /// LengthOfTime starts at 0 and UnitOfTime at undefined.
    /// </summary>
    public class PQXSamplingDuration
    {
        public float LengthOfTime;
        public UnitOfTimeType UnitOfTime;

        public PQXSamplingDuration()
        {
            UnitOfTime = UnitOfTimeType.undefined;
        }
        public PQXSamplingDuration(XmlNode node)
        {
            UnitOfTime = UnitOfTimeType.undefined;
            // Uses the same two-step parse as Meterage: the invariant culture first, then the
            // current culture. If both fail, LengthOfTime is set to 0.
            String att = PQXFile.XMLFindAttributeValueByLocalName(node, "LengthOfTime");
            if (!String.IsNullOrEmpty(att))
            {
                float lengthOfTime;
                if (!float.TryParse(att, NumberStyles.Float, CultureInfo.InvariantCulture, out lengthOfTime))
                    float.TryParse(att, out lengthOfTime);
                this.LengthOfTime = lengthOfTime;
            }
            att = PQXFile.XMLFindAttributeValueByLocalName(node, "UnitOfTime");
            if (!String.IsNullOrEmpty(att))
            {
                this.UnitOfTime = (UnitOfTimeType)Enum.Parse(typeof(UnitOfTimeType), att);
            }
        }
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("SamplingDuration");
            // Both attributes are always written, so an unset unit appears as the text undefined,
            // which Enum.Parse reads back into the same member.
            mainNode.SetAttribute("LengthOfTime", this.LengthOfTime.ToString(CultureInfo.InvariantCulture));
            mainNode.SetAttribute("UnitOfTime", this.UnitOfTime.ToString());
            return mainNode;
        }
    }

    /// <summary>
    /// Stores an Occurrence value and its unit as attributes of a SamplingFrequency element, read
    /// and written the same way as PQXSamplingDuration.
    /// </summary>
    public class PQXSamplingFrequency
    {
        public float Occurrence;
        public UnitOfTimeType UnitOfTime;

        public PQXSamplingFrequency()
        {
            UnitOfTime = UnitOfTimeType.undefined;
        }
        public PQXSamplingFrequency(XmlNode node)
        {
            UnitOfTime = UnitOfTimeType.undefined;
            String att = PQXFile.XMLFindAttributeValueByLocalName(node, "Occurrence");
            if (!String.IsNullOrEmpty(att))
            {
                float occurrence;
                if (!float.TryParse(att, NumberStyles.Float, CultureInfo.InvariantCulture, out occurrence))
                    float.TryParse(att, out occurrence);
                this.Occurrence = occurrence;
            }
            att = PQXFile.XMLFindAttributeValueByLocalName(node, "UnitOfTime");
            if (!String.IsNullOrEmpty(att))
            {
                this.UnitOfTime = (UnitOfTimeType)Enum.Parse(typeof(UnitOfTimeType), att);
            }
        }
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("SamplingFrequency");
            mainNode.SetAttribute("Occurrence", this.Occurrence.ToString(CultureInfo.InvariantCulture));
            mainNode.SetAttribute("UnitOfTime", this.UnitOfTime.ToString());
            return mainNode;
        }
    }

    /// <summary>
    /// Groups an optional duration and an optional frequency. Either stays null when its child
    /// element is absent, and ToXMLElement omits null parts, so an empty SamplingInterval element
    /// can be written.
    /// </summary>
    public class PQXSamplingInterval
    {
        public PQXSamplingDuration Duration;
        public PQXSamplingFrequency Frequency;

        public PQXSamplingInterval()
        {
        }
        public PQXSamplingInterval(XmlNode node)
        {
            for (int n = 0; n < node.ChildNodes.Count; n++)
            {
                if (node.ChildNodes[n].LocalName == "SamplingDuration")
                {
                    this.Duration = new PQXSamplingDuration(node.ChildNodes[n]);
                }
                else if (node.ChildNodes[n].LocalName == "SamplingFrequency")
                {
                    this.Frequency = new PQXSamplingFrequency(node.ChildNodes[n]);
                }
            }
        }
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("SamplingInterval");
            if (this.Duration != null)
            {
                mainNode.AppendChild(this.Duration.ToXMLElement(doc));
            }
            if (this.Frequency != null)
            {
                mainNode.AppendChild(this.Frequency.ToXMLElement(doc));
            }
            return mainNode;
        }
    }

    /// <summary>
    /// Keeps SampleStartTime and SampleEndTime as raw attribute strings with no time parsing. Both
    /// attributes are always written, and an empty attribute reads back as String.Empty.
    /// </summary>
    public class PQXSamplingTime
    {
        public String StartTime;
        public String EndTime;

        public PQXSamplingTime()
        {
            StartTime = String.Empty;
            EndTime = String.Empty;
        }
        public PQXSamplingTime(XmlNode node)
        {
            StartTime = String.Empty;
            EndTime = String.Empty;
            String att = PQXFile.XMLFindAttributeValueByLocalName(node, "SampleStartTime");
            if (!String.IsNullOrEmpty(att))
            {
                this.StartTime = att;
            }
            att = PQXFile.XMLFindAttributeValueByLocalName(node, "SampleEndTime");
            if (!String.IsNullOrEmpty(att))
            {
                this.EndTime = att;
            }
        }
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("SamplingTime");
            mainNode.SetAttribute("SampleStartTime", this.StartTime.ToString());
            mainNode.SetAttribute("SampleEndTime", this.EndTime.ToString());
            return mainNode;
        }
    }

    /// <summary>
    /// The three nested parts are null until assigned or read, and ToXMLElement skips any part that
    /// is null.
    /// </summary>
    public class PQXSampleDescription
    {
        public PQXRunPosition RunPosition;
        public PQXSamplingTime SamplingTime;
        public PQXSamplingInterval SamplingInterval;
        public int ItemsPerSample;
        public String MeasurementSide;

        public PQXSampleDescription()
        {
            RunPosition = null;
            SamplingTime = null;
            SamplingInterval = null;
            ItemsPerSample = 0;
            MeasurementSide = String.Empty;
        }
        /// <summary>
        /// Does not chain to the parameterless constructor, so fields with no matching child keep
        /// language defaults: the parts stay null, ItemsPerSample is 0, and MeasurementSide is null
        /// rather than String.Empty.
        /// </summary>
        public PQXSampleDescription(XmlNode node)
        {
            for (int n = 0; n < node.ChildNodes.Count; n++)
            {
                if (node.ChildNodes[n].LocalName == "RunPosition")
                {
                    this.RunPosition = new PQXRunPosition(node.ChildNodes[n]);
                }
                else if (node.ChildNodes[n].LocalName == "SamplingTime")
                {
                    this.SamplingTime = new PQXSamplingTime(node.ChildNodes[n]);
                }
                else if (node.ChildNodes[n].LocalName == "SamplingInterval")
                {
                    this.SamplingInterval = new PQXSamplingInterval(node.ChildNodes[n]);
                }
                else if (node.ChildNodes[n].LocalName == "ItemsPerSample")
                {
                    // Parsed with int.TryParse and the current culture. Non-numeric text gives 0,
                    // which ToXMLElement treats as unset.
                    int itemsPerSample = 0;
                    int.TryParse( node.ChildNodes[n].InnerText, out itemsPerSample);
                    this.ItemsPerSample = itemsPerSample;
                }
                else if (node.ChildNodes[n].LocalName == "MeasurementSide")
                {
                    this.MeasurementSide = node.ChildNodes[n].InnerText;
                }
            }
        }
        /// <summary>
        /// Parts are appended in the fixed order RunPosition, SamplingTime, SamplingInterval,
        /// ItemsPerSample, MeasurementSide.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("SampleDescription");
            if (RunPosition !=null)
            {
                mainNode.AppendChild(RunPosition.ToXMLElement(doc));
            }
            if (SamplingTime != null)
            {
                mainNode.AppendChild(SamplingTime.ToXMLElement(doc));
            }
            if (SamplingInterval != null)
            {
                mainNode.AppendChild(SamplingInterval.ToXMLElement(doc));
            }
            // Only positive counts are written, so 0 and negative values are dropped from the
            // output.
            if (ItemsPerSample > 0)
            {
                XmlElement elem1 = doc.CreateElement("ItemsPerSample");
                elem1.InnerText = this.ItemsPerSample.ToString();
                mainNode.AppendChild(elem1);
            }
            // IsNullOrEmpty covers both the null left by the node constructor and the String.Empty
            // set by the parameterless one.
            if (!String.IsNullOrEmpty(MeasurementSide))
            {
                XmlElement elem2 = doc.CreateElement("MeasurementSide");
                elem2.InnerText = this.MeasurementSide;
                mainNode.AppendChild(elem2);
            }
            return mainNode;
        }

    }
}
