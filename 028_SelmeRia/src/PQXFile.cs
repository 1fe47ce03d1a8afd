/*
 * Reads and writes the root PQX document. Parsing turns the root element's direct children into
 * info objects, typed lists and two embedded CxF3 documents; saving rebuilds a PQX element from
 * whichever of them are non-null. FromFile, FromStream and FromStreamReader all funnel into
 * FromString, which builds an XmlDocument and hands it to loadXmlDoc; FromFile then records the
 * full path. Save goes the other way, through ToXMLElement and the create…XmlNode helpers, and
 * records the target path. The two static lookup helpers match by local name only, and the element
 * classes also use them to read attributes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SelmeRia
{
    ///<summary>
    /// Class to work with .pqx files
    ///</summary>
    public class PQXFile
    {
        ///<summary>
        /// XML NAMESPACE URI
        ///</summary>
        public const string NameSpaceURI = "http://idealliance.org/pqx";

        ///<summary>
        /// XML NAMESPACE PREFIX
        ///</summary>
        public const string Prefix = "pqx";

        /// <summary>
        /// Stays empty until FromFile or a successful Save sets it; PathName exposes it read-only.
        /// </summary>
        private string m_pathName = "";

        /// <summary>
        /// Each part is null on a new instance, and ToXMLElement skips any null part. loadXmlDoc
        /// always replaces the four lists with new, possibly empty lists, so a loaded file writes
        /// all four collection elements back even when the input lacked them.
        /// </summary>
        private PQXInfo m_pqxInfo;
        private PQXPrinterInfo m_printerInfo;
        private PQXPressRunInfo m_pressRunInfo;
        private List<PQXCustomerItem> m_customerItemList;
        private List<PQXInk> m_inkList;
        private List<PQXReporter> m_reporterList;
        private List<PQXSample> m_sampleList;
        /// <summary>
        /// Each holds a whole CxF3 document parsed from the inner XML of the CxFSampleData or
        /// CxFReferenceData wrapper, and is written back inside the same wrapper.
        /// </summary>
        private CXF3File m_cxfSampleData;
        private CXF3File m_cxfReferenceData;

        #region Public properties

        ///<summary>
        /// Path of the pqx file
        ///</summary>
        public string PathName
        {
            get
            {
                return m_pathName;
            }
        }

        ///<summary>
        /// Information of the pqx
        ///</summary>
        public PQXInfo PQXInfo
        {
            get
            {
                return m_pqxInfo;
            }
            set
            {
                m_pqxInfo = value;
            }
        }

        ///<summary>
        /// Information about the printer
        ///</summary>
        public PQXPrinterInfo PrinterInfo
        {
            get
            {
                return m_printerInfo;
            }
            set
            {
                m_printerInfo = value;
            }
        }

        ///<summary>
        /// Information about the press run
        ///</summary>
        public PQXPressRunInfo PressRunInfo
        {
            get
            {
                return m_pressRunInfo;
            }
            set
            {
                m_pressRunInfo = value;
            }
        }

        ///<summary>
        /// List of customer item
        ///</summary>
        public List<PQXCustomerItem> CustomerItemCollection
        {
            get
            {
                return m_customerItemList;
            }
            set
            {
                // The setters store the caller's list reference as is, so later changes the caller
                // makes to that list appear in the next save; assigning null makes the collection
                // element disappear from the output.
                m_customerItemList = value;
            }
        }

        public List<PQXInk> InkCollection
        {
            get
            {
                return m_inkList;
            }
            set
            {
                m_inkList = value;
            }
        }

        public List<PQXReporter> ReporterCollection
        {
            get
            {
                return m_reporterList;
            }
            set
            {
                m_reporterList = value;
            }
        }

        public List<PQXSample> SampleCollection
        {
            get
            {
                return m_sampleList;
            }
            set
            {
                m_sampleList = value;
            }
        }
    
        ///<summary>
        /// Embedded CxF file for the Sample measurements
        ///</summary>
        public CXF3File CxFSampleData
        {
            get
            {
                return m_cxfSampleData;
            }
            set
            {
                m_cxfSampleData = value;
            }
        }

        ///<summary>
        /// Embedded CxF file for the Reference measurements
        ///</summary>
        public CXF3File CxFReferenceData
        {
            get
            {
                return m_cxfReferenceData;
            }
            set
            {
                m_cxfReferenceData = value;
            }
        }

        #endregion
        #region XML construction

        /// <summary>
        /// Leaves every part null and PathName empty; fill the parts through the properties before
        /// calling Save, since only non-null parts are written.
        /// </summary>
        public PQXFile()
        {

        }

        /// <summary>
        /// Reads only direct children of the root, each found by local name, so any namespace
        /// prefix is accepted. When a name occurs more than once, only the first occurrence is
        /// used, and the element order in the input does not matter. The result is always true;
        /// malformed content surfaces instead as exceptions from the element constructors, which
        /// FromString turns into a null result.
        /// </summary>
        private bool loadXmlDoc(XmlDocument xmlDoc)
        {
            XmlNode pqxInfoNode = XMLFindChildNodeByLocalName(xmlDoc.DocumentElement, "PQXInfo");
            if (pqxInfoNode != null)
            {
                m_pqxInfo = new PQXInfo(pqxInfoNode);
            }

            XmlNode printerInfoNode = XMLFindChildNodeByLocalName(xmlDoc.DocumentElement, "PrinterInfo");
            if (printerInfoNode != null)
            {
                m_printerInfo = new PQXPrinterInfo(printerInfoNode);
            }

            XmlNode pressRunInfoNode = XMLFindChildNodeByLocalName(xmlDoc.DocumentElement, "PressRunInfo");
            if (pressRunInfoNode != null)
            {
                m_pressRunInfo = new PQXPressRunInfo(pressRunInfoNode);
            }

            // The list is created before the lookup, so an absent collection leaves an empty list
            // rather than null.
            m_customerItemList = new List<PQXCustomerItem>();
            XmlNode customerCollectionNode = XMLFindChildNodeByLocalName(xmlDoc.DocumentElement, "CustomerItemCollection");
            if (customerCollectionNode != null)
            {
                for (int ii = 0; ii < customerCollectionNode.ChildNodes.Count; ii++)
                {
                    XmlNode node = customerCollectionNode.ChildNodes[ii];
                    // Non-element children such as comments, and elements with other local names,
                    // are skipped.
                    if (node.LocalName.Equals("CustomerItem"))
                    {
                        PQXCustomerItem item = new PQXCustomerItem(node);
                        m_customerItemList.Add(item);
                    }
                }
            }

            m_inkList = new List<PQXInk>();
            XmlNode inkCollectionNode = XMLFindChildNodeByLocalName(xmlDoc.DocumentElement, "InkCollection");
            if (inkCollectionNode != null)
            {
                for (int ii = 0; ii < inkCollectionNode.ChildNodes.Count; ii++)
                {
                    XmlNode node = inkCollectionNode.ChildNodes[ii];
                    if (node.LocalName.Equals("Ink"))
                    {
                        PQXInk item = new PQXInk(node);
                        m_inkList.Add(item);
                    }
                }
            }

            m_reporterList = new List<PQXReporter>();
            XmlNode reporterCollectionNode = XMLFindChildNodeByLocalName(xmlDoc.DocumentElement, "ReporterCollection");
            if (reporterCollectionNode != null)
            {
                for (int ii = 0; ii < reporterCollectionNode.ChildNodes.Count; ii++)
                {
                    XmlNode node = reporterCollectionNode.ChildNodes[ii];
                    if (node.LocalName.Equals("Reporter"))
                    {
                        PQXReporter item = new PQXReporter(node);
                        m_reporterList.Add(item);
                    }
                }
            }

            m_sampleList = new List<PQXSample>();
            XmlNode sampleCollectionNode = XMLFindChildNodeByLocalName(xmlDoc.DocumentElement, "SampleCollection");
            if (sampleCollectionNode != null)
            {
                for (int ii = 0; ii < sampleCollectionNode.ChildNodes.Count; ii++)
                {
                    XmlNode node = sampleCollectionNode.ChildNodes[ii];
                    if (node.LocalName.Equals("Sample"))
                    {
                        PQXSample item = new PQXSample(node);
                        m_sampleList.Add(item);
                    }
                }
            }

            XmlNode cxfSampleDataNode = XMLFindChildNodeByLocalName(xmlDoc.DocumentElement, "CxFSampleData");
            if (cxfSampleDataNode != null)
            {
                // The wrapper's InnerXml is reparsed as a separate document, so the CxF content is
                // detached from this XmlDocument.
                m_cxfSampleData = CXF3File.FromString(cxfSampleDataNode.InnerXml, null);
            }

            XmlNode cxfReferenceDataNode = XMLFindChildNodeByLocalName(xmlDoc.DocumentElement, "CxFReferenceData");
            if (cxfReferenceDataNode != null)
            {
                m_cxfReferenceData = CXF3File.FromString(cxfReferenceDataNode.InnerXml, null);
            }

            return true;
        }

        /// <summary>
        /// Writes the children in a fixed order: PQXInfo, PrinterInfo, PressRunInfo, InkCollection,
        /// ReporterCollection, CustomerItemCollection, SampleCollection, CxFSampleData,
        /// CxFReferenceData. This differs from the order in which loadXmlDoc reads them, which does
        /// no harm because reading looks elements up by name. The creator string goes only to the
        /// embedded CxF3 writers.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc, string creator)
        {
            XmlElement pqxNode = doc.CreateElement("PQX");
            // The namespace declarations and schema location are added as plain attributes; the cc
            // prefix declared here is the one the CxF helpers assign to the embedded documents.
            pqxNode.SetAttribute("xmlns:pqx", NameSpaceURI);
            pqxNode.SetAttribute("xmlns:cc", "http://colorexchangeformat.com/CxF3-core");
            pqxNode.SetAttribute("xmlns", NameSpaceURI);
            pqxNode.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            pqxNode.SetAttribute("xsi:schemaLocation", "http://idealliance.org/pqx ISO20616-2PQX.xsd");

            if (m_pqxInfo != null)
            {
                pqxNode.AppendChild(m_pqxInfo.ToXMLElement(doc));
            }

            if (m_printerInfo != null)
            {
                pqxNode.AppendChild(m_printerInfo.ToXMLElement(doc));
            }

            if (m_pressRunInfo != null)
            {
                pqxNode.AppendChild(m_pressRunInfo.ToXMLElement(doc));
            }

            if (m_inkList != null)
            {
                pqxNode.AppendChild(createInkCollectionXmlNode(doc));
            }

            if (m_reporterList != null)
            {
                pqxNode.AppendChild(createReporterCollectionXmlNode(doc));
            }

            if (m_customerItemList != null)
            {
                pqxNode.AppendChild(createCustomerItemCollectionXmlNode(doc));
            }

            if (m_sampleList != null)
            {
                pqxNode.AppendChild(createSampleCollectionXmlNode(doc));
            }

            if (m_cxfSampleData != null)
            {
                pqxNode.AppendChild(createCxFSampleDataXMLNode(doc, creator));
            }

            if (m_cxfReferenceData != null)
            {
                pqxNode.AppendChild(createCxFReferenceDataXMLNode(doc, creator));
            }            

            return pqxNode;
        }

        /// <summary>
        /// Produces the collection element even when the list is empty, so a non-null empty list
        /// writes an empty InkCollection; the other three collection helpers behave the same way.
        /// </summary>
        private XmlNode createInkCollectionXmlNode(XmlDocument doc)
        {
            XmlElement inkCollectionNode = doc.CreateElement("InkCollection");
            if (m_inkList != null)
            {
                for (int ii = 0; ii < m_inkList.Count; ii++)
                {
                    XmlElement node = m_inkList[ii].ToXMLElement(doc);
                    inkCollectionNode.AppendChild(node);
                }
            }

            return inkCollectionNode;
        }

        private XmlNode createReporterCollectionXmlNode(XmlDocument doc)
        {
            XmlElement reporterCollectionNode = doc.CreateElement("ReporterCollection");
            if (m_reporterList != null)
            {
                for (int ii = 0; ii < m_reporterList.Count; ii++)
                {
                    XmlElement node = m_reporterList[ii].ToXMLElement(doc);
                    reporterCollectionNode.AppendChild(node);
                }
            }

            return reporterCollectionNode;
        }

        private XmlNode createCustomerItemCollectionXmlNode(XmlDocument doc)
        {
            XmlElement customerCollectionNode = doc.CreateElement("CustomerItemCollection");
            if (m_customerItemList != null)
            {
                for (int ii = 0; ii < m_customerItemList.Count; ii++)
                {
                    XmlElement node = m_customerItemList[ii].ToXMLElement(doc);
                    customerCollectionNode.AppendChild(node);
                }
            }

            return customerCollectionNode;
        }

        private XmlNode createSampleCollectionXmlNode(XmlDocument doc)
        {
            XmlElement sampleCollectionNode = doc.CreateElement("SampleCollection");
            if (m_sampleList != null)
            {
                for (int ii = 0; ii < m_sampleList.Count; ii++)
                {
                    XmlElement node = m_sampleList[ii].ToXMLElement(doc);
                    sampleCollectionNode.AppendChild(node);
                }
            }

            return sampleCollectionNode;
        }

        private XmlNode createCxFSampleDataXMLNode(XmlDocument doc, string creator)
        {
            XmlElement cxfDataNode = doc.CreateElement("CxFSampleData");

            if (m_cxfSampleData != null)
            {
                // Assigning the prefix changes the stored CXF3File itself, so it keeps the cc
                // prefix after this call; that prefix matches the xmlns:cc declaration on the
                // root.
                m_cxfSampleData.Prefix = "cc";
                XmlElement node = m_cxfSampleData.ToXMLElement(creator, doc, false);
                cxfDataNode.AppendChild(node);
            }

            return cxfDataNode;
        }

        private XmlNode createCxFReferenceDataXMLNode(XmlDocument doc, string creator)
        {
            XmlElement cxfDataNode = doc.CreateElement("CxFReferenceData");

            if (m_cxfReferenceData != null)
            {
                m_cxfReferenceData.Prefix = "cc";
                XmlElement node = m_cxfReferenceData.ToXMLElement(creator, doc, false);
                cxfDataNode.AppendChild(node);
            }

            return cxfDataNode;
        }

        /// <summary>
        /// Builds a fresh XmlDocument with a UTF-8 declaration, appends the PQX root after the
        /// declaration and writes the result to filePath.
        /// </summary>
        public void Save(string filePath, string creator)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            // The declaration has to be appended before the root element, because an XML
            // declaration may only be the first node of a document.
            doc.AppendChild(xmldecl);

            XmlElement root = ToXMLElement(doc, creator);

            doc.AppendChild(root);

            doc.Save(filePath);

            // Set only after doc.Save returns, so a failed write leaves PathName unchanged; unlike
            // FromFile, this stores the path as given rather than made absolute.
            m_pathName = filePath;
        }

        #endregion
        #region XML helpers

        /**
         * Find the value of an attribute of a xml node from its local name.
         */
        public static string XMLFindAttributeValueByLocalName(XmlNode node, string localName)
        {
            // Returns the first attribute whose local name matches, ignoring the prefix, and an
            // empty string when none does, so callers test with string.IsNullOrEmpty rather than
            // against null. node must be an element, since XmlNode.Attributes is null for other
            // node kinds.
            for (int ii = 0; ii < node.Attributes.Count; ii++)
            {
                if (node.Attributes[ii].LocalName == localName)
                {
                    return node.Attributes[ii].Value;
                }
            }

            return "";
        }

        /**
         * Find a specific child node inside its parent from its local name.
         */
        static XmlNode XMLFindChildNodeByLocalName(XmlNode node, string localName)
        {
            // Searches direct children only, not deeper descendants, and returns the first
            // local-name match, or null when there is none.
            for (int ii = 0; ii < node.ChildNodes.Count; ii++)
            {
                if (node.ChildNodes[ii].LocalName == localName)
                {
                    return node.ChildNodes[ii];
                }
            }
            return null;
        }

        public static string DateTimeString(DateTime dateTime)
        {
            // ToUniversalTime shifts Local values by the machine's offset and treats Unspecified
            // values as local. The literal T and Z in the pattern give a UTC stamp in whole
            // seconds, dropping any fraction.
            return dateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
        }

        /// <summary>
        /// Any patch type without a case here yields undefined, which PQXMeasurement.ToXMLElement
        /// treats as absent, writing no PatchType element.
        /// </summary>
        public static PatchTypeType PQXPatchTypeFromPatchType(Zalterix.Object.PatchType patchType)
        {
            switch (patchType)
            {
                case Zalterix.Object.PatchType.PATCH_TYPE_SOLIDS: return PatchTypeType.solid;
                case Zalterix.Object.PatchType.PATCH_TYPE_TINTS: return PatchTypeType.tint;
                case Zalterix.Object.PatchType.PATCH_TYPE_OVERPRINTS: return PatchTypeType.overprint;
                case Zalterix.Object.PatchType.PATCH_TYPE_GRAYBAL: return PatchTypeType.grayBalance;
                case Zalterix.Object.PatchType.PATCH_TYPE_SUBSTRATE: return PatchTypeType.substrate;
                // G7 gray patches go to the special category.
                case Zalterix.Object.PatchType.PATCH_TYPE_G7: return PatchTypeType.special;
            }

            return PatchTypeType.undefined;
        }

        ///<summary>
        /// Get an instance of PQXFile from a string
        ///</summary>
        public static PQXFile FromString(string str)
        {
            try
            {
                PQXFile file = new PQXFile();
                XmlDocument doc = new XmlDocument();
                // A null resolver stops parsing from fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.LoadXml(str);
                file.loadXmlDoc(doc);
                return file;
            }
            catch (Exception)
            {
                // Any failure, whether malformed XML or an unknown enum name reaching Enum.Parse
                // in a child constructor, becomes a null return with the exception discarded, so
                // callers must check for null.
                return null;
            }
        }

        ///<summary>
        /// Get an instance of PQXFile from a StreamReader
        ///</summary>
        public static PQXFile FromStream(Stream stream)
        {
            // Disposing the StreamReader also disposes the stream passed in, so the caller cannot
            // reuse that stream afterwards.
            using (StreamReader sr = new StreamReader(stream))
            {
                return FromStreamReader(sr);
            }
        }

        ///<summary>
        /// Get an instance of PQXFile from a StreamReader
        ///</summary>
        public static PQXFile FromStreamReader(StreamReader streamReader)
        {
            // Reads everything left in the reader; PathName stays empty for instances made this
            // way.
            return FromString(streamReader.ReadToEnd());
        }

        ///<summary>
        /// Get an instance of PQXFile from a .pqx file
        ///</summary>
        public static PQXFile FromFile(string filePath)
        {
            // File.OpenText reads the file as UTF-8. Its exceptions, such as a missing file, are
            // not caught here, unlike parse errors, which come back as null.
            using (StreamReader sr = File.OpenText(filePath))
            {
                PQXFile file = FromStreamReader(sr);
                if (file == null)
                {
                    return null;
                }

                // GetFullPath resolves a relative path against the current directory at load time.
                file.m_pathName = Path.GetFullPath(filePath);
                return file;
            }
        }

        #endregion
    }
}
