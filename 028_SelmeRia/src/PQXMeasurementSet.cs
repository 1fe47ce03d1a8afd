/*
 * Holds the context of one MeasurementSet element: four text links or labels plus the ordered
 * Measurement entries. The XmlNode constructor scans direct children by local name, delegating
 * each Measurement child to PQXMeasurement. ToXMLElement writes the non-empty text values followed
 * by every measurement. PQXColorReport creates and writes these sets.
 */
using System.Collections.Generic;
using System.Xml;

namespace SelmeRia
{
    ///<summary>
    /// This element provides the context for a measurement.
    ///</summary>
    public class PQXMeasurementSet
    {
        ///<summary>
        /// Reference to the customer item that represents the sample measured.
        ///</summary>
        public string CustomerItemIdLink;

        ///<summary>
        /// Position on sample where the measurements were taken..
        /// Examples: top edge, lead edge, 5 inches from top, 50 mm from side
        ///</summary>
        public string PositionOnSample;

        ///<summary>
        /// This attribute links to a reporter ID
        ///</summary>
        public string ReporterIdLink;

        ///<summary>
        /// Type of chart used for the measurements.
        ///</summary>
        public string ChartType;

        ///<summary>
        /// Stores the information of the single measurements
        ///</summary>
        public PQXMeasurement[] Measurement;

        #region XML construction

        /// <summary>
        /// Measurement starts as an empty array rather than null, so a default-constructed set
        /// serializes with no Measurement children instead of failing in the loop.
        /// </summary>
        private void init()
        {
            CustomerItemIdLink = string.Empty;
            PositionOnSample = string.Empty;
            ReporterIdLink = string.Empty;
            ChartType = string.Empty;
            Measurement = new PQXMeasurement[] {};
        }

        public PQXMeasurementSet()
        {
            init();
        }

        public PQXMeasurementSet(XmlNode node)
        {
            init();

            List<PQXMeasurement> measurementList = new List<PQXMeasurement>();
            for (int ii = 0; ii < node.ChildNodes.Count; ii++)
            {
                // For the four single-value children, a later duplicate overwrites an earlier one,
                // and children with unrecognized names are ignored; matching by local name accepts
                // any prefix.
                if (node.ChildNodes[ii].LocalName == "CustomerItemIdLink")
                {
                    CustomerItemIdLink = node.ChildNodes[ii].InnerText;
                }
                else if (node.ChildNodes[ii].LocalName == "PositionOnSample")
                {
                    PositionOnSample = node.ChildNodes[ii].InnerText;
                }
                else if (node.ChildNodes[ii].LocalName == "ReporterIdLink")
                {
                    ReporterIdLink = node.ChildNodes[ii].InnerText;
                }
                else if (node.ChildNodes[ii].LocalName == "ChartType")
                {
                    ChartType = node.ChildNodes[ii].InnerText;

                }
                else if (node.ChildNodes[ii].LocalName == "Measurement")
                {
                    measurementList.Add(new PQXMeasurement(node.ChildNodes[ii]));
                }
            }

            // ToArray keeps the measurements in document order; with no Measurement children the
            // result is an empty array.
            Measurement = measurementList.ToArray();
        }

        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement measurementSetNode = doc.CreateElement("MeasurementSet");

            // Empty strings are skipped, so a field read from an empty element, or never set, is
            // written back as absent rather than as an empty element.
            if (!string.IsNullOrEmpty(CustomerItemIdLink))
            {
                var node = doc.CreateElement("CustomerItemIdLink");
                node.InnerText = CustomerItemIdLink;
                measurementSetNode.AppendChild(node);
            }

            if (!string.IsNullOrEmpty(PositionOnSample))
            {
                var node = doc.CreateElement("PositionOnSample");
                node.InnerText = PositionOnSample;
                measurementSetNode.AppendChild(node);
            }

            if (!string.IsNullOrEmpty(ReporterIdLink))
            {
                var node = doc.CreateElement("ReporterIdLink");
                node.InnerText = ReporterIdLink;
                measurementSetNode.AppendChild(node);
            }

            if (!string.IsNullOrEmpty(ChartType))
            {
                var node = doc.CreateElement("ChartType");
                node.InnerText = ChartType;
                measurementSetNode.AppendChild(node);
            }

            // Measurements always follow the four text elements in array order, so an input with
            // Measurement before ChartType is written back with ChartType first.
            for (int ii = 0; ii < Measurement.Length; ii++)
            {
                measurementSetNode.AppendChild(Measurement[ii].ToXMLElement(doc));
            }

            return measurementSetNode;
        }

        #endregion
    }
}
