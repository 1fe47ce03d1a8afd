/*
 * Reads and writes XML transfer curves: each TransferCurve child of a TransferCurveSet element has
 * a Separation name and a Curve attribute of whitespace-separated 0..1 fractions that are held in
 * memory as 0..100. Reading gathers curves from every such set into one array. Writing builds a
 * new document whose root holds namespace and creator attributes, two empty detail elements and
 * one TransferCurve per curve, numbered from 0. IsAgfaCurvesFile lets the caller tell another XML
 * layout apart before choosing this reader.
 */
using System;
using System.IO;
using System.Xml;
using System.Globalization;
using Zalterix.Object;

namespace Zalterix.CommonControls.ExportTVICurves
{
    class ISOCurvesFile
    {
        CultureInfo m_usCulture;

        /// <summary>
        /// Returns false for a non-.xml extension, a read error, or text without "&lt;CurveSet".
        /// This is a text search, not a parse; "&lt;TransferCurveSet" doesn't match because
        /// "Transfer" precedes "CurveSet".
        /// </summary>
        public static bool IsAgfaCurvesFile(String filePath)
        {
            try
            {
                if (Path.GetExtension(filePath).ToLower() == ".xml")
                {
                    var content = File.ReadAllText(filePath);
                    return content.Contains(@"<CurveSet");
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public ColorTVI[] Curves { get; private set; }

        public ISOCurvesFile(String filePath)
        {
            m_usCulture = CultureInfo.CreateSpecificCulture("en-US");
            var curves = new System.Collections.Generic.List<ColorTVI>();

            XmlDocument xmlDoc = new XmlDocument();
            // Malformed XML or a missing file throws out of the constructor; nothing here catches
            // it.
            xmlDoc.Load(filePath);

            foreach (var tvcSet in xmlDoc.GetElementsByTagName("TransferCurveSet"))
            {
                foreach (XmlNode tvc in ((XmlNode)tvcSet).ChildNodes)
                {
                    // Only direct children with this name count, so sibling elements such as
                    // FormPreparationDetails are skipped.
                    if (tvc.Name == "TransferCurve")
                    {
                        var curve = new ColorTVI();

                        // A missing Separation or Curve attribute leaves that part of the curve
                        // unset, but the curve is still added.
                        XmlNode colornameNode = tvc.Attributes.GetNamedItem("Separation");
                        if (colornameNode != null)
                        {
                            curve.Name = ColorTypeNameFromColorName(colornameNode.InnerXml);
                        }

                        XmlNode curveStringNode = tvc.Attributes.GetNamedItem("Curve");
                        if (curveStringNode != null)
                        {
                            parseCurveValues(curveStringNode.InnerXml, ref curve);
                        }

                        curves.Add(curve);
                    }
                }
            }

            Curves = curves.ToArray();
        }

        public ISOCurvesFile(TviCurveSet curveSet)
        {
            m_usCulture = CultureInfo.CreateSpecificCulture("en-US");
            Curves = curveSet.Curves;
        }

        public void Save(string filePath)
        {
            var output = toXmlString();
            File.WriteAllText(filePath, output);
        }

        private string ColorTypeNameFromColorName(string colorName)
        {
            var colorNameLc = colorName.ToLower();

            if (colorNameLc.Contains("cyan"))
                return ColorCMYKPlusN.ColorType.C.ToString();
            else if (colorNameLc.Contains("magenta"))
                return ColorCMYKPlusN.ColorType.M.ToString();
            else if (colorNameLc.Contains("yellow"))
                return ColorCMYKPlusN.ColorType.Y.ToString();
            else if (colorNameLc.Contains("black"))
                return ColorCMYKPlusN.ColorType.K.ToString();

            return colorName;
        }


        private void parseCurveValues(string curveXml, ref ColorTVI curve)
        {
            // Commas become points; the null separator array then splits on any whitespace.
            curveXml = curveXml.Replace(',', '.');
            curveXml = curveXml.Trim();
            var toks = curveXml.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // With an odd token count, the last token has no partner and is skipped.
            var pnts = new ColorTVI.TVIPoint[toks.Length / 2];
            var i = 0;

            for (int j = 0; j + 1 < toks.Length; j += 2)
            {
                double p1, p2;
                // A token that fails to parse gives 0 for that coordinate.
                double.TryParse(toks[j], NumberStyles.Any, m_usCulture, out p1);
                double.TryParse(toks[j + 1], NumberStyles.Any, m_usCulture, out p2);
                // "0.5 0.48" becomes the point (50, 48).
                pnts[i].x = 100.0 * p1;
                pnts[i].y = 100.0 * p2;
                i++;
            }

            curve.Points = pnts;
        }

        private void addAttributeToElement(XmlDocument doc, XmlElement element, string name, string value)
        {
            var attrib = doc.CreateAttribute(name);
            attrib.Value = value;
            element.SetAttributeNode(attrib);
        }

        private XmlNode toXmlNode(XmlDocument doc)
        {
            var root = doc.CreateElement("TransferCurveSet");

            //Add some attributes
            addAttributeToElement(doc, root, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            addAttributeToElement(doc, root, "xmlns:xsd", "http://www.w3.org/2001/XMLSchema");
            addAttributeToElement(doc, root, "xmlns", "http://www.npes.org/schema/ISO18620/");
            addAttributeToElement(doc, root, "Creator", "ChromaQA");
            // Current time converted to UTC, written with no zone suffix.
            addAttributeToElement(doc, root, "CreationDate", DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss"));
            addAttributeToElement(doc, root, "OperatorName", string.Empty);
            addAttributeToElement(doc, root, "PressName", string.Empty);
            addAttributeToElement(doc, root, "MediaName", string.Empty);
            addAttributeToElement(doc, root, "TransferCurveSetID", string.Empty);
            addAttributeToElement(doc, root, "Side", string.Empty);
            addAttributeToElement(doc, root, "MeasurementFile", string.Empty);

            //The FormPreparationDetails element
            var formPreparationDetails = doc.CreateElement("FormPreparationDetails");
            addAttributeToElement(doc, formPreparationDetails, "Description", string.Empty);
            root.AppendChild(formPreparationDetails);

            //The PrintingConditions element
            var printingConditions = doc.CreateElement("PrintingCondition");
            addAttributeToElement(doc, printingConditions, "PrintingConditionID", string.Empty);
            root.AppendChild(printingConditions);

            // Curves are numbered 0, 1, 2, ... in array order.
            var printingUnitNumber = 0;
            foreach (var curve in Curves)
            {
                var element = doc.CreateElement("TransferCurve");
                addAttributeToElement(doc, element, "Separation", curve.Name);
                addAttributeToElement(doc, element, "PrintingUnitNumber", (printingUnitNumber++).ToString());
                addAttributeToElement(doc, element, "Curve", makeCurveXmlString(curve));
                root.AppendChild(element);
            }

            return root;
        }

        private string toXmlString()
        {
            XmlDocument doc = new System.Xml.XmlDocument();
            doc.AppendChild(toXmlNode(doc));
            // No XML declaration node is added, so the output starts directly at the root element.
            return doc.InnerXml;
        }

        /// <summary>
        /// Divides by 100 and rounds to three places, so 50 gives "0.500" and 12.3456 gives
        /// "0.123". The trailing space is trimmed off.
        /// </summary>
        private string makeCurveXmlString(ColorTVI curve)
        {
            var result = string.Empty;
            foreach (var point in curve.Points)
            {
                result += Math.Round(point.x / 100.0, 3).ToString("F3", m_usCulture);
                result += @" ";
                result += Math.Round(point.y / 100.0, 3).ToString("F3", m_usCulture);
                result += @" ";
            }
            return result.Trim();
        }
    }
}
