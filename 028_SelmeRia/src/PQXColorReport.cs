using System.Xml;

namespace SelmeRia
{
    ///<summary>
    /// This element represents a color report element within the PQX file.
    ///</summary>
    public class PQXColorReport
    {
        ///<summary>
        /// This attribute value indicates what type of color report is being provided.
        ///</summary>
        public ColorReportTypeType ReportType;

        ///<summary>
        /// This element is required. It contains the color measurements to be reported.
        ///</summary>
        public PQXMeasurementSet MeasurementSet;

        #region XML construction

        /// <summary>
        /// Defaults to direct, which is always written because ReportType is an attribute with no
        /// absent state.
        /// </summary>
        public PQXColorReport()
        {
            ReportType = ColorReportTypeType.direct;
        }

        public PQXColorReport(XmlNode node)
        {
            ReportType = ColorReportTypeType.direct;

            // An empty or missing ReportType keeps the direct default; unknown text makes
            // Enum.Parse throw.
            var type = PQXFile.XMLFindAttributeValueByLocalName(node, "ReportType");
            if (!string.IsNullOrEmpty(type))
            {
                ReportType = (ColorReportTypeType)System.Enum.Parse(typeof(ColorReportTypeType), type);
            }

            for (int ii = 0; ii < node.ChildNodes.Count; ii++)
            {
                // Only the last MeasurementSet child is kept; if none exists MeasurementSet stays
                // null and nothing is written for it.
                if (node.ChildNodes[ii].LocalName == "MeasurementSet")
                {
                    MeasurementSet = new PQXMeasurementSet(node.ChildNodes[ii]);
                }
            }
        }

        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement reportNode = doc.CreateElement("ColorReport");

            reportNode.SetAttribute("ReportType", ReportType.ToString());

            if (MeasurementSet != null)
            {
                reportNode.AppendChild(MeasurementSet.ToXMLElement(doc));
            }

            return reportNode;
        }

        #endregion
    }
}
