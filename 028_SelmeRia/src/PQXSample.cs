using System.Xml;

namespace SelmeRia
{
    ///<summary>
    /// This element defines a sample to be referenced within the PQX file.
    ///</summary>
    public class PQXSample
    {
        ///<summary>
        /// This element contains a PQXSampleDescription XML node (optional).
        ///</summary>
        public PQXSampleDescription SampleDescription;

        ///<summary>
        /// This element contains a PQXColorReport XML node (required).
        ///</summary>
        public PQXColorReport ColorReport;

        #region XML construction

        public PQXSample()
        {
            SampleDescription = null;
            ColorReport = null;
        }

        /// <summary>
        /// Unlike the other readers there is no init, so both fields stay null unless the matching
        /// child is found; later duplicates overwrite earlier ones.
        /// </summary>
        public PQXSample(XmlNode node)
        {
            for (int ii = 0; ii < node.ChildNodes.Count; ii++)
            {
                if (node.ChildNodes[ii].LocalName == "SampleDescription")
                {
                    SampleDescription = new PQXSampleDescription(node.ChildNodes[ii]);
                }
                else if (node.ChildNodes[ii].LocalName == "ColorReport")
                {
                    ColorReport = new PQXColorReport(node.ChildNodes[ii]);
                }
            }
        }

        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement sampleNode = doc.CreateElement("Sample");

            if (SampleDescription != null)
            {
                sampleNode.AppendChild(SampleDescription.ToXMLElement(doc));
            }

            if (ColorReport != null)
            {
                sampleNode.AppendChild(ColorReport.ToXMLElement(doc));
            }

            return sampleNode;
        }

        #endregion
    }
}
