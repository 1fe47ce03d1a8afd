/*
 * Parses an XML string into a list of Palette records, one per direct child of the root element
 * whose local name is "Palette". A constructor or caller passes the XML to LoadXmlString, which
 * keeps the parsed XmlDocument in a field and then has LoadPaletteListXmlDoc hand its root to
 * createPaletteList. Elements and attributes are matched by local name, so namespace prefixes do
 * not matter. Each successful load replaces the held palette list with a new one. A separate
 * helper reads "Object" elements into ColorObject instances, with an sRGB value when one is
 * present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Zalterix.ColorLibrary;

namespace telraLor
{
    public class PL_CxF3
    {
        //Attributes
        private XmlDocument doc = null;
        private List<String> m_paletteGUIDList = null;
        /// <summary>
        /// Holds the palettes from the last successful load, or an empty list before any load.
        /// </summary>
        private List<Palette> m_paletteList = null;
        
        /// <summary>
        /// Set only after a load has both parsed and extracted palettes.
        /// </summary>
        private string m_pathName = "";

        public const int UNLIMITED = -1;

        //Accessors
        public static string UnixTimeStampToDateYYYYMMDD(double unixTimeStamp)
        {

            string ret;

            // Unix timestamp is seconds past epoch
            System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            // Adds the seconds in UTC and then converts to the machine's zone, so the calendar day
            // can move; for example, 86400 is 1970-01-02 00:00 UTC, which becomes 1970_01_01 in
            // any zone west of UTC.
            dtDateTime = dtDateTime.AddSeconds(unixTimeStamp).ToLocalTime();
            ret = dtDateTime.ToString("yyyy_MM_dd");

            return ret;

        }

        public List<Palette> PaletteList
        {
            get
            {
                // Returns the list instance this object holds, not a copy, so changes made by
                // callers show up here.
                return m_paletteList;
            }
        }


        //Static private methods
        private static XmlNode XMLFindChildNodeByLocalName(XmlNode node, String localName)
        {
            // Scans only direct children and returns the first match by local name, or null when
            // none matches.
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                if (node.ChildNodes[i].LocalName == localName)
                {
                    return node.ChildNodes[i];
                }
            }
            return null;
        }



        //Constructor
        public PL_CxF3()
        {
            init();
            clear();
        }

        /// <summary>
        /// Ignores LoadXmlString's result, so malformed XML leaves the object with the empty lists
        /// from init.
        /// </summary>
        public PL_CxF3(string name, string xml)
        {
            init();
            LoadXmlString(name, xml);
        }


        //Private methods
        private void init()
        {
            m_paletteGUIDList = new List<string>();
            m_paletteList = new List<Palette>();
        }

        private void clear()
        {
            m_paletteGUIDList.Clear();
            m_paletteList.Clear();
        }

        //-----------------------------------------------
        // Public methods
        //-----------------------------------------------
        public bool LoadXmlString(string name, string xml, bool paletteList = true)
        {
            //get a XmlDocument for this xml string
            doc = new XmlDocument();
            // A parse failure is swallowed and reported only as false.
            try
            {
                doc.LoadXml(xml);
            }
            catch (Exception)
            {
                return false;
            }

            // Exceptions from converting dates or numbers inside createPaletteList are not caught
            // here and reach the caller.
            if (LoadPaletteListXmlDoc() == false)
                return false;
          
            m_pathName = name;

            return true;
        }

        public PL_CxF3(string name, string xml,bool paletteList=false)
        {
            init();
            LoadXmlString(name, xml, paletteList);
        }

        /// <summary>
        /// Needs doc to have been set by LoadXmlString first. Since createPaletteList always
        /// returns a list, this returns true whenever the document has a root element.
        /// </summary>
        public bool LoadPaletteListXmlDoc()
        {
            if (doc.DocumentElement != null)
            {
                m_paletteList = createPaletteList(doc.DocumentElement);
                if (m_paletteList != null)
                    return true;
            }
            return false;
        }


        public static String XMLFindAttributeValueByLocalName(XmlNode node, String localName)
        {
            // Returns "" for a missing attribute, so a missing attribute and an empty one look the
            // same.
            for (int i = 0; i < node.Attributes.Count; i++)
            {
                if (node.Attributes[i].LocalName == localName)
                {
                    return node.Attributes[i].Value;
                }
            }
            return "";
        }


        /// <summary>
        /// Makes one ColorObject per direct "Object" child, taking its name and id from the Name
        /// and GUID attributes.
        /// </summary>
        private Zalterix.Object.ColorObject[] partialColorObjectsFromObjectCollection(XmlNode objCollection)
        {
            List<Zalterix.Object.ColorObject> colorObjList = new List<Zalterix.Object.ColorObject>();

            for (int i = 0; i < objCollection.ChildNodes.Count; i++)
            {
                XmlNode objNode = objCollection.ChildNodes[i];
                if (objNode.LocalName.Equals("Object"))
                {
                    Zalterix.Object.ColorObject colorObj = new Zalterix.Object.ColorObject();
                    colorObj.Name = XMLFindAttributeValueByLocalName(objNode, "Name");
                    colorObj.PantoneColorID = XMLFindAttributeValueByLocalName(objNode, "GUID");


                    XmlNode sRGBColorNode = XMLFindChildNodeByLocalName(objNode, "ColorSRGB");
                    if (sRGBColorNode != null)
                    {
                        XmlNode rNode = XMLFindChildNodeByLocalName(sRGBColorNode, "R");
                        XmlNode gNode = XMLFindChildNodeByLocalName(sRGBColorNode, "G");
                        XmlNode bNode = XMLFindChildNodeByLocalName(sRGBColorNode, "B");
                        // RGB is set only when ColorSRGB has all three of R, G and B. Otherwise
                        // the object is still added, just without a color.
                        if (rNode != null && gNode != null && bNode != null)
                        {
                            // Convert.ToInt32 throws on text such as "12.5", and no range check is
                            // applied to the values.
                            int R = Convert.ToInt32(rNode.InnerText);
                            int G = Convert.ToInt32(gNode.InnerText);
                            int B = Convert.ToInt32(bNode.InnerText);

                            colorObj.RGB = new RGB(R, G, B);
                        }
                    }

                    colorObjList.Add(colorObj);
                }
            }



            return colorObjList.ToArray();
        }


        //------------------------------------
        // Pantone CxF3 to PaletteList methods
        //------------------------------------


        public class Palette
        {
            public String paletteOID;
            public String name;
            /// <summary>
            /// Holds the StdsCount text unparsed.
            /// </summary>
            public String stdNum;
            /// <summary>
            /// Stays null when there is no ModificationDate element.
            /// </summary>
            public DateTime? lasModified;
            /// <summary>
            /// Holds the expiry as "yyyy_MM_dd" text, while expDate holds the same day parsed back.
            /// </summary>
            public string expirationDate;
            public DateTime? expDate;
            public String depStdCode;


            public Palette()
            {
                paletteOID = String.Empty;
                name = String.Empty;
                stdNum = String.Empty;
                lasModified = null;

                expirationDate = "";
                expDate = null;
                depStdCode = "";
            }


        }




        private List<Palette> createPaletteList(XmlNode palCollection)
        {
            List<Palette> ret = new List<Palette>();
            for (int i = 0; i < palCollection.ChildNodes.Count; i++)
            {
                XmlNode palNode = palCollection.ChildNodes[i];
               
                // Root children with any other local name are skipped.
                if (palNode.LocalName == "Palette")
                {
                    Palette pal = new Palette();
                    XmlNode palOIDNode = XMLFindChildNodeByLocalName(palNode, "PaletteOID");
                    if (palOIDNode != null)
                    {
                        pal.paletteOID = palOIDNode.InnerText;
                    }
                    XmlNode palNameNode = XMLFindChildNodeByLocalName(palNode, "Name");
                    if (palNameNode != null)
                    {
                        pal.name = palNameNode.InnerText;
                    }
                    XmlNode stdCountNode = XMLFindChildNodeByLocalName(palNode, "StdsCount");
                    if (stdCountNode != null)
                    {
                        pal.stdNum = stdCountNode.InnerText;
                    }
                    XmlNode lastMoodNode = XMLFindChildNodeByLocalName(palNode, "ModificationDate");
                    if (lastMoodNode != null)
                    {
                        // Parsed with the current culture, and it throws if the text cannot be
                        // read as a date.
                        pal.lasModified = Convert.ToDateTime(lastMoodNode.InnerText);
                    }

                    XmlNode expiryDateNode = XMLFindChildNodeByLocalName(palNode, "ExpiryDate");
                    if (expiryDateNode != null)
                    {
                        // The ExpiryDate is read as Unix seconds; for example, "0" gives
                        // "1970_01_01" in any zone at or east of UTC. Reparsing that string gives
                        // expDate as midnight of that day, so the time of day is dropped.
                        double unixTimestamp = Convert.ToDouble(expiryDateNode.InnerText);
                        pal.expirationDate = PL_CxF3.UnixTimeStampToDateYYYYMMDD(unixTimestamp);
                        pal.expDate = DateTime.ParseExact(pal.expirationDate, "yyyy_MM_dd", null);

                    }

                    XmlNode DSConditionCodeNode = XMLFindChildNodeByLocalName(palNode, "DSConditionCode");
                    if (DSConditionCodeNode != null)
                    {
                        pal.depStdCode = DSConditionCodeNode.InnerText;
                    }

                    // Palettes go into a new list for each load, which replaces the entries
                    // already held.
                    ret.Add(pal);
                }
            }
            return ret;
        }


        /// <summary>
        /// Returns the palette list of the cxf3 argument rather than this instance's own list.
        /// </summary>
        public List<Palette> GetAvailablePalettes(IntPtr plh, PL_CxF3 cxf3)
        {
            return cxf3.PaletteList;
        }





    }
}
