/*
 * Holds one device's measurement, scan and transport settings and converts them to and from XML.
 * The XmlNode constructor reads child elements by name, and ToXmlNode writes those same element
 * names back. Booleans are written as True/False text, the trigger as its integer value, and scan
 * positions as a comma-separated list. The copy constructor and Equals cover the same set of
 * settings, so a new setting has to be added in all four places to survive a copy, an XML round
 * trip and a comparison. Every constructor and the scan-position setter leave the scan-position
 * array non-null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Zalterix.Math;

namespace PelvaNix
{
    public class DevSetup
    {
        /// <summary>
        /// Saved to XML as its integer value and cast back on load, so these numbers must stay
        /// fixed for saved settings to read back as the same member.
        /// </summary>
        public enum TriggerType
        {
            None = 0,
            NG = 1,
            NG_NP = 2,
            NG_NP_NP = 3,
            Spot = 4,
        }

        public TriggerType TriggerSignal { get { return (m_triggerSignal); } set { m_triggerSignal = value; } }

        public int GroupsToTrigger { get { return (m_groupsToTrigger); } set { m_groupsToTrigger = value; } }

        private int m_mediaSpeed_mmPerSec = 1000;
        public int MaxTransportSpeed_mmPerSec { get { return (m_maxTransportSpeed_mmPerSec); } set { m_maxTransportSpeed_mmPerSec = value; } }

        /// <summary>
        /// Backed by m_homeIsOnLeft and saved under the XML element "HomeIsOnLeft", so that element
        /// name must stay as it is for existing XML to load.
        /// </summary>
        public bool HomeIsOnDriveSide { get { return (m_homeIsOnLeft); } set { m_homeIsOnLeft = value; } }
        public bool UseRelativePositions { get { return (m_useRelativePositions); } set { m_useRelativePositions = value; } }
        public bool UseSpeedSensor { get { return (m_useSpeedSensor); } set { m_useSpeedSensor = value; } }
        public bool UseSpeedAutoDetect { get { return (m_useSpeedAutoDetect); } set { m_useSpeedAutoDetect = value; } }
        public bool UseScanPositions { get { return (m_useScanPositions); } set { m_useScanPositions = value; } }
        public bool UseCamera { get { return (m_useCamera); } set { m_useCamera = value; } }

        /// <summary>
        /// The setter stores its own copy of the incoming array. The getter returns the stored
        /// array itself, so writing to its elements changes this setup directly.
        /// </summary>
        public int[] ScanPositions_tenth_mm
        {
            get { return (m_scanPositions_tenth_mm); }
            set 
            {
                // Null becomes a one-element array holding 0. This matches the constructors'
                // starting value and what intsFromCSVString returns for empty text.
                if (value == null)
                {
                    m_scanPositions_tenth_mm = new int[1];
                }
                else
                {
                    m_scanPositions_tenth_mm = new int[value.Length];
                    // Copying means later changes to the caller's array do not reach this setup.
                    // It also gives the copy constructor its own array instead of a shared one.
                    value.CopyTo(m_scanPositions_tenth_mm, 0);
                }
            }
        }

        public int MediaSpeed_mmPerSec { get { return (m_mediaSpeed_mmPerSec); } set { m_mediaSpeed_mmPerSec = value; } }
        public int MeasureDuration_msecs { get { return (m_measDuration_msecs); } set { m_measDuration_msecs = value; } }
        public int PageLength_mm { get { return (m_pageLen_mm); } set { m_pageLen_mm = value; } }
        public int MaxScanPosition_tenth_mm { get { return (m_maxScanPosition_tenth_mm); } set { m_maxScanPosition_tenth_mm = value; } }
        public int NumScans { get { return (m_numScans); } set { m_numScans = value; } }
        public int SecsBetweenScans { get { return (m_secsBtwnScans); } set { m_secsBtwnScans = value; } }

        /// <summary>
        /// Defaults for the parameterless and XML constructors. An XML node that lacks an element
        /// keeps the default shown here.
        /// </summary>
        private int m_measDuration_msecs = 1000;
        private int m_pageLen_mm = 635;
        private int m_numScans = 1;
        private int m_maxScanPosition_tenth_mm = 10000;
        private bool m_useScanPositions = false;
        private int[] m_scanPositions_tenth_mm;
        private int m_secsBtwnScans = 0;
        private bool m_homeIsOnLeft = false;
        private int m_maxTransportSpeed_mmPerSec = 300;
        private int m_groupsToTrigger = 1;
        private bool m_useRelativePositions = false;
        private bool m_useSpeedSensor = false;
        private bool m_useSpeedAutoDetect = false;
        private TriggerType m_triggerSignal = TriggerType.None;
        private bool m_useCamera = false;

        public DevSetup()
        {
            m_scanPositions_tenth_mm = new int[1];
        }

        /// <summary>
        /// A null source gives a setup with all default values, after the scan-position array has
        /// been set.
        /// </summary>
        public DevSetup(DevSetup inCopy)
        {
            m_scanPositions_tenth_mm = new int[1];
            if (inCopy == null)
            {
                return;
            }

            MeasureDuration_msecs = inCopy.MeasureDuration_msecs;
            MediaSpeed_mmPerSec = inCopy.MediaSpeed_mmPerSec;
            PageLength_mm = inCopy.PageLength_mm;
            NumScans = inCopy.NumScans;
            MaxScanPosition_tenth_mm = inCopy.MaxScanPosition_tenth_mm;
            // This goes through the property setter, so the new setup receives a copy of the
            // source's array and not a reference to it.
            ScanPositions_tenth_mm = inCopy.ScanPositions_tenth_mm;
            UseScanPositions = inCopy.UseScanPositions;
            SecsBetweenScans = inCopy.SecsBetweenScans;
            HomeIsOnDriveSide = inCopy.HomeIsOnDriveSide;
            MaxTransportSpeed_mmPerSec = inCopy.MaxTransportSpeed_mmPerSec;
            UseRelativePositions = inCopy.UseRelativePositions;
            UseSpeedSensor = inCopy.UseSpeedSensor;
            UseSpeedAutoDetect = inCopy.UseSpeedAutoDetect;
            TriggerSignal = inCopy.TriggerSignal;
            GroupsToTrigger = inCopy.GroupsToTrigger;
            UseCamera = inCopy.UseCamera;
        }

        /// <summary>
        /// Only direct children of node are examined. Unknown element names are ignored, and
        /// missing ones keep their defaults. If an element appears twice, the later one wins
        /// because each match simply assigns. Text that int.Parse or bool.Parse cannot read throws
        /// and stops construction.
        /// </summary>
        public DevSetup(XmlNode node)
        {
            m_scanPositions_tenth_mm = new int[1];
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode aNode = node.ChildNodes[i];
                if (aNode.Name.Equals("MediaSpeed_mmPerSec"))
                {
                    MediaSpeed_mmPerSec = int.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("MeasureDuration_msecs"))
                {
                    MeasureDuration_msecs = int.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("PageLength_mm"))
                {
                    PageLength_mm = int.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("NumScans"))
                {
                    NumScans = int.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("MaxScanPosition_tenth_mm"))
                {
                    MaxScanPosition_tenth_mm = int.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("ScanPositions_tenth_mm"))
                {
                    // Empty text yields [0]; "10,250" yields [10, 250].
                    ScanPositions_tenth_mm = intsFromCSVString(aNode.InnerText);
                }
                else if (aNode.Name.Equals("UseScanPositions"))
                {
                    UseScanPositions = bool.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("SecsBetweenScans"))
                {
                    SecsBetweenScans = int.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("HomeIsOnLeft"))
                {
                    HomeIsOnDriveSide = bool.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("MaxTransportSpeed_mmPerSec"))
                {
                    MaxTransportSpeed_mmPerSec = int.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("UseRelativePositions"))
                {
                    UseRelativePositions = bool.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("UseSpeedSensor"))
                {
                    UseSpeedSensor = bool.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("UseSpeedAutoDetect"))
                {
                    UseSpeedAutoDetect = bool.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("TriggerSignal"))
                {
                    // The text is read as an integer and cast, so "2" gives NG_NP and "4" gives
                    // Spot.
                    TriggerSignal = (TriggerType)(int.Parse(aNode.InnerText));
                }
                else if (aNode.Name.Equals("GroupsToTrigger"))
                {
                    GroupsToTrigger = int.Parse(aNode.InnerText);
                }
                else if (aNode.Name.Equals("UseCamera"))
                {
                    UseCamera = bool.Parse(aNode.InnerText);
                }

            }
        }

        /// <summary>
        /// The element is created by doc but not attached to it; the caller must append the
        /// returned node wherever it belongs. Children are written in a fixed order, though the XML
        /// constructor matches them by name and does not rely on that order.
        /// </summary>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("DevSetup");


            XmlElement speedNode = doc.CreateElement("MediaSpeed_mmPerSec");
            speedNode.InnerText = MediaSpeed_mmPerSec.ToString();
            node.AppendChild(speedNode);

            XmlElement durationNode = doc.CreateElement("MeasureDuration_msecs");
            durationNode.InnerText = MeasureDuration_msecs.ToString();
            node.AppendChild(durationNode);

            XmlElement pageNode = doc.CreateElement("PageLength_mm");
            pageNode.InnerText = PageLength_mm.ToString();
            node.AppendChild(pageNode);

            XmlElement numScansNode = doc.CreateElement("NumScans");
            numScansNode.InnerText = NumScans.ToString();
            node.AppendChild(numScansNode);

            XmlElement maxScanPosNode = doc.CreateElement("MaxScanPosition_tenth_mm");
            maxScanPosNode.InnerText = MaxScanPosition_tenth_mm.ToString();
            node.AppendChild(maxScanPosNode);

            XmlElement posNode = doc.CreateElement("ScanPositions_tenth_mm");
            // For example, [10, 250, 3000] is written as "10,250,3000".
            posNode.InnerText = csvStringFromInts(ScanPositions_tenth_mm);
            node.AppendChild(posNode);

            XmlElement useScanPosNode = doc.CreateElement("UseScanPositions");
            useScanPosNode.InnerText = UseScanPositions.ToString();
            node.AppendChild(useScanPosNode);

            XmlElement delayNode = doc.CreateElement("SecsBetweenScans");
            delayNode.InnerText = SecsBetweenScans.ToString();
            node.AppendChild(delayNode);

            XmlElement homeIsOnLeftNode = doc.CreateElement("HomeIsOnLeft");
            homeIsOnLeftNode.InnerText = HomeIsOnDriveSide.ToString();
            node.AppendChild(homeIsOnLeftNode);

            XmlElement maxTransportNode = doc.CreateElement("MaxTransportSpeed_mmPerSec");
            maxTransportNode.InnerText = MaxTransportSpeed_mmPerSec.ToString();
            node.AppendChild(maxTransportNode);

            XmlElement relativeposNode = doc.CreateElement("UseRelativePositions");
            relativeposNode.InnerText = UseRelativePositions.ToString();
            node.AppendChild(relativeposNode);

            XmlElement speedSensorNode = doc.CreateElement("UseSpeedSensor");
            speedSensorNode.InnerText = UseSpeedSensor.ToString();
            node.AppendChild(speedSensorNode);

            XmlElement speedAutoDetectNode = doc.CreateElement("UseSpeedAutoDetect");
            speedAutoDetectNode.InnerText = UseSpeedAutoDetect.ToString();
            node.AppendChild(speedAutoDetectNode);

            XmlElement triggerSignalNode = doc.CreateElement("TriggerSignal");
            // The trigger is written as its number, not its name, because the XML constructor
            // reads it back with int.Parse.
            triggerSignalNode.InnerText = ((int)TriggerSignal).ToString();
            node.AppendChild(triggerSignalNode);

            XmlElement groupsToTriggerNode = doc.CreateElement("GroupsToTrigger");
            groupsToTriggerNode.InnerText = GroupsToTrigger.ToString();
            node.AppendChild(groupsToTriggerNode);

            XmlElement useCameraNode = doc.CreateElement("UseCamera");
            useCameraNode.InnerText = UseCamera.ToString();
            node.AppendChild(useCameraNode);

            return (node);
        }
        
		/// <summary>
		/// Two setups are equal when every setting matches. Scan positions are compared element by
		/// element, so separate arrays with the same contents count as equal. Null or any object
		/// that is not a DevSetup returns false. Checks stop at the first difference.
		/// </summary>
		public override bool Equals(Object obj)
        {
            if (!(obj is DevSetup))
            {
                return (false);
            }
            DevSetup inObj = (DevSetup)obj;
            if (MediaSpeed_mmPerSec != inObj.MediaSpeed_mmPerSec)
            {
                return (false);
            }
            if (MeasureDuration_msecs != inObj.MeasureDuration_msecs)
            {
                return (false);
            }
            if (PageLength_mm != inObj.PageLength_mm)
            {
                return (false);
            }
            if (NumScans != inObj.NumScans)
            {
                return (false);
            }
            if (MaxScanPosition_tenth_mm != inObj.MaxScanPosition_tenth_mm)
            {
                return (false);
            }
            if (UseScanPositions != inObj.UseScanPositions)
            {
                return (false);
            }
            if (SecsBetweenScans != inObj.SecsBetweenScans)
            {
                return (false);
            }


            // The array is never null on either side, so Length can be read without a check. A
            // length mismatch ends the comparison before the element loop runs.
            if (ScanPositions_tenth_mm.Length != inObj.ScanPositions_tenth_mm.Length)
            {
                return (false);
            }
            for (int i = 0; i < ScanPositions_tenth_mm.Length; i++)
            {
                if (ScanPositions_tenth_mm[i] != inObj.ScanPositions_tenth_mm[i])
                {
                    return (false);
                }
            }

            if (HomeIsOnDriveSide != inObj.HomeIsOnDriveSide)
            {
                return (false);
            }
            if (MaxTransportSpeed_mmPerSec != inObj.MaxTransportSpeed_mmPerSec)
            {
                return (false);
            }
            if (UseRelativePositions != inObj.UseRelativePositions)
            {
                return (false);
            }
            if (UseSpeedSensor != inObj.UseSpeedSensor)
            {
                return (false);
            }
            if (UseSpeedAutoDetect != inObj.UseSpeedAutoDetect)
            {
                return (false);
            }
            if (TriggerSignal != inObj.TriggerSignal)
            {
                return (false);
            }
            if (GroupsToTrigger != inObj.GroupsToTrigger)
            {
                return (false);
            }
            if (UseCamera != inObj.UseCamera)
            {
                return (false);
            }
    
            return (true);
        }

        /// <summary>
        /// Values are joined with commas and no spaces, so [5] gives "5" and [1, 2] gives "1,2".
        /// Null or an empty array gives "".
        /// </summary>
        private string csvStringFromInts(int[] vals)
        {
            string retVal = "";
            if (vals != null && vals.Length > 0)
            {
                retVal = vals[0].ToString();
                for (int i = 1; i < vals.Length; i++)
                {
                    retVal += ",";
                    retVal += vals[i].ToString();
                }
            }
            return (retVal);
        }

        /// <summary>
        /// Splits on commas and converts each piece with Convert.ToInt32, which accepts spaces
        /// around a number, so " 20" reads as 20. A piece that is not an integer, such as the empty
        /// piece in "10,,20", throws FormatException. An empty string returns [0].
        /// </summary>
        private int[] intsFromCSVString(string str)
        {
            int[] vals = new int[1];
            if (str.Length > 0)
            {
                string[] sVals = str.Split(new char[] { ',' });
                if (sVals != null && sVals.Length > 0)
                {
                    vals = new int[sVals.Length];
                    for (int i = 0; i < vals.Length; i++)
                    {
                        vals[i] = Convert.ToInt32(sVals[i]);
                    }
                }
            }
            return (vals);
        }

    }
}
