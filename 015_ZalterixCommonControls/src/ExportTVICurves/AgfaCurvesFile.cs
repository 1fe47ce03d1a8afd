/*
 * Reads and writes an XML curve-set format for per-ink transfer curves as ColorTVI arrays. The
 * file-path constructor walks every child of each CurveSet element. For each one it turns the Name
 * attribute into a CMYK type name where possible, parses Stimuli as x values and TransferCurve as
 * y values, and resamples y onto the x count when the lengths differ. The other constructor takes
 * the curves of an existing TviCurveSet. Save then writes those curves together with target and
 * measured curves, paired by index, into a new CurveSet document. All number text is read and
 * written with the en-US culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Zalterix.Object;

namespace Zalterix.CommonControls.ExportTVICurves
{
    class AgfaCurvesFile
    {
        public ColorTVI[] Curves { get; private set; }

        /// <summary>
        /// Fixes '.' as the decimal separator for parsing and formatting, whatever the machine
        /// culture is.
        /// </summary>
        CultureInfo m_usCulture;

        public AgfaCurvesFile(string filePath)
        {
            m_usCulture = CultureInfo.CreateSpecificCulture("en-US");

            List<ColorTVI> colorTviList = new List<ColorTVI>();

            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);

            foreach (System.Xml.XmlNode curvSetNode in doc.GetElementsByTagName("CurveSet"))
            {
                foreach (System.Xml.XmlNode curveNode in curvSetNode.ChildNodes)
                {
                    //Name
                    String tviName = String.Empty;
                    System.Xml.XmlNode nameNode = curveNode.Attributes.GetNamedItem("Name");
                    if (nameNode != null)
                    {
                        // Replaces names that mention an ink with the short enum name; any other
                        // name is kept unchanged.
                        tviName = ColorTypeNameFromColorName(nameNode.InnerXml);
                    }

                    //Stimuli (x-vals)
                    double[] tviXVals = null;
                    System.Xml.XmlNode stimuliNode = curveNode.Attributes.GetNamedItem("Stimuli");
                    if (stimuliNode != null)
                    {
                        // Without a Stimuli attribute tviXVals stays null, and parseTransferValues
                        // then reads its Length.
                        tviXVals = parseStimuliValues(stimuliNode.InnerXml);
                    }

                    //TransferCurve (y-vals)
                    double[] tviYVals = null;
                    System.Xml.XmlNode transferCurveNode = curveNode.Attributes.GetNamedItem("TransferCurve");
                    if (transferCurveNode != null)
                    {
                        tviYVals = parseTransferValues(transferCurveNode.InnerXml, tviXVals);
                    }

                    //Curve
                    ColorTVI curve = new ColorTVI(tviName, tviXVals, tviYVals);
                    colorTviList.Add(curve);
                }
            }

            // Curves keeps the document order, with CurveSet elements first and then the children
            // within each set.
            Curves = colorTviList.ToArray();
        }

        public AgfaCurvesFile(TviCurveSet curveSet)
        {
            m_usCulture = CultureInfo.CreateSpecificCulture("en-US");

            // Used for export only: there is no file to parse, and Save writes these curves.
            Curves = curveSet.Curves;
        }

        string ColorTypeNameFromColorName(string colorName)
        {
            // The checks run in order, so the first ink word found wins; for example, "Black Cyan"
            // gives C, not K.
            String desiredCopmMarker = colorName.ToLower();

            if (desiredCopmMarker.Contains("cyan"))
            {
                return ColorCMYKPlusN.ColorType.C.ToString();
            }
            else if (desiredCopmMarker.Contains("magenta"))
            {
                return ColorCMYKPlusN.ColorType.M.ToString();
            }
            else if (desiredCopmMarker.Contains("yellow"))
            {
                return ColorCMYKPlusN.ColorType.Y.ToString();
            }
            else if (desiredCopmMarker.Contains("black"))
            {
                return ColorCMYKPlusN.ColorType.K.ToString();
            }

            return colorName;
        }

        double[] parseStimuliValues(String stimuliXml)
        {
            // Commas become dots so that text such as "12,5" parses as 12.5 under en-US; any
            // thousands separators are turned into decimal points too.
            stimuliXml = stimuliXml.Replace(',', '.');

            string[] serializedValues = stimuliXml.Split(' ');
            double[] values = new double[serializedValues.Length];

            for (int i = 0; i < values.Length; i++)
            {
                double val;
                // A token that fails to parse, such as the empty string produced by a double
                // space, leaves 0 in that slot instead of being skipped.
                if (Double.TryParse(serializedValues[i], NumberStyles.Any, m_usCulture, out val))
                {
                    values[i] = val;
                }
            }

            return values;
        }

        double[] parseTransferValues(String transferXml, double[] xVals)
        {
            transferXml = transferXml.Replace(',', '.');

            string[] serializedValues = transferXml.Split(' ');
            double[] values = new double[serializedValues.Length];

            //String -> Double
            for (int i = 0; i < values.Length; i++)
            {
                double val;
                if (Double.TryParse(serializedValues[i], NumberStyles.Any, m_usCulture, out val))
                {
                    values[i] = val;
                }
            }

            // Equal counts mean each y value already belongs to the stimulus at the same index.
            if (values.Length == xVals.Length)
            {
                return values;
            }
            else
            {
                //Resample the values onto the stimuli positions
                double first = xVals[0];
                double last = xVals[xVals.Length - 1];
                double maxIndex = values.Length - 1;

                double[] resampled = new double[xVals.Length];
                for (int i = 0; i < resampled.Length; i++)
                {
                    // Maps each stimulus onto a position in the transfer array by its relative
                    // value and rounds to the nearest index. Example: stimuli 0, 50, 100 and 11
                    // transfer values give maxIndex 10, and x=50 gives round(10*50/100)=5.
                    int index = (int)Math.Round(maxIndex * (xVals[i] - first) / last);
                    resampled[i] = values[index];
                }

                return resampled;
            }
        }

        String toXmlString(ColorTVI[] targetCurves, ColorTVI[] measuredCurves)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(toXmlNode(doc, targetCurves, measuredCurves));
            // InnerXml is the serialized document; no XML declaration is added before it.
            return doc.InnerXml;
        }

        XmlNode toXmlNode(XmlDocument doc, ColorTVI[] targetCurves, ColorTVI[] measCurves)
        {
            XmlElement curveSetNode = doc.CreateElement("CurveSet");
            addAttributeToElement(doc, curveSetNode, "xmlns", "file:///procres");
            addAttributeToElement(doc, curveSetNode, "Measurements", "one_for_ink");
            addAttributeToElement(doc, curveSetNode, "Compensation", "one_for_ink");

            // targetCurves and measCurves are indexed with the same i, so both must have at least
            // Curves.Length entries in the same ink order.
            for (int i = 0; i < this.Curves.Length; i++)
            {
                ColorTVI curve = Curves[i];
                ColorTVI targetCurve = targetCurves[i];
                ColorTVI measCurve = measCurves[i];

                XmlElement curveNode = doc.CreateElement("Curve");
                addAttributeToElement(doc, curveNode, "Name", curve.Name);
                // Stimuli come from this file's own curve; Wanted and Measured contribute only
                // their y values, so their points are expected to line up with it.
                addAttributeToElement(doc, curveNode, "Stimuli", makeStimuliXmlString(curve));
                addAttributeToElement(doc, curveNode, "Wanted", makeYValuesXmlString(targetCurve));
                addAttributeToElement(doc, curveNode, "Measured", makeYValuesXmlString(measCurve));
                addAttributeToElement(doc, curveNode, "TransferCurve", makeYValuesXmlString(curve));
                // Every curve gets the same fixed CurveProperties block below; none of these
                // values come from the curve data.
                addAttributeToElement(doc, curveNode, "Side", "Front");

                XmlElement curvePropertiesNode = doc.CreateElement("CurveProperties");
                addAttributeToElement(doc, curvePropertiesNode, "UseMeasuredPoints", "false");
                addAttributeToElement(doc, curvePropertiesNode, "SmoothCurve", "false");
                addAttributeToElement(doc, curvePropertiesNode, "IgnoreDiscrepancies", "true");
                addAttributeToElement(doc, curvePropertiesNode, "MinDotPercentage", "0");
                addAttributeToElement(doc, curvePropertiesNode, "ClipToZeroBelow", "0");
                addAttributeToElement(doc, curvePropertiesNode, "MaxDotPercentage", "100");
                addAttributeToElement(doc, curvePropertiesNode, "AlwaysKeep100", "true");
                addAttributeToElement(doc, curvePropertiesNode, "EnableMinDotPercentage", "true");
                addAttributeToElement(doc, curvePropertiesNode, "EnableMaxDotPercentage", "true");
                addAttributeToElement(doc, curvePropertiesNode, "EnableClipToZeroBelow", "true");
                addAttributeToElement(doc, curvePropertiesNode, "DMin", "0");
                addAttributeToElement(doc, curvePropertiesNode, "DMax", "2.5");
                addAttributeToElement(doc, curvePropertiesNode, "Yule_Nielsen_Factor", "1");
                addAttributeToElement(doc, curvePropertiesNode, "ShowAsDensity", "false");
                addAttributeToElement(doc, curvePropertiesNode, "CallibratedModeOn", "true");
                curveNode.AppendChild(curvePropertiesNode);

                curveSetNode.AppendChild(curveNode);
            }

            return curveSetNode;
        }

        private void addAttributeToElement(XmlDocument doc, XmlElement element, string name, string value)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            attribute.Value = value;
            // SetAttributeNode replaces an attribute with the same name, so calling it twice for
            // one name leaves only the last value.
            element.SetAttributeNode(attribute);
        }

        /// <summary>
        /// Overwrites any existing file at filePath with the generated XML text.
        /// </summary>
        public void Save(string filePath, ColorTVI[] targetCurves, ColorTVI[] measuredCurves)
        {
            string xmlString = toXmlString(targetCurves, measuredCurves);
            File.WriteAllText(filePath, xmlString);
        }

        string makeYValuesXmlString(ColorTVI curve)
        {
            string yValuesString = String.Empty;

            foreach (ColorTVI.TVIPoint point in curve.Points)
            {
                // Each y value is written with exactly three decimals; for example, 12.3456
                // becomes "12.346" and 7 becomes "7.000".
                yValuesString += Math.Round(point.y, 3).ToString("F3", m_usCulture);
                yValuesString += " ";
            }

            // Trim removes the trailing space, so the values are single-space separated, which
            // matches the Split(' ') used on reading.
            return yValuesString.Trim();
        }

        string makeStimuliXmlString(ColorTVI curve)
        {
            string stimuliString = String.Empty;

            foreach (ColorTVI.TVIPoint point in curve.Points)
            {
                // Stimuli are rounded to whole numbers; Math.Round rounds halves to even, so 2.5
                // gives "2" and 3.5 gives "4".
                stimuliString += Math.Round(point.x).ToString(m_usCulture);
                stimuliString += " ";
            }

            return stimuliString.Trim();
        }
    }
}
