/*
 * Models a printed color bar: its name, manufacturer, patch size in millimetres, strip count, ink
 * names and ordered patches, with conversion to and from XML. Most members are queries that scan
 * the patch array for patch types, inks or dot percents, and ValidateForSpectroEdge checks each
 * strip's ends and neighbouring patches for readability. Patches are read strip by strip: strip i
 * holds the PatchCount / NumStrips consecutive patches that start at i times that count. The
 * paper-patch count is cached in m_paperPatchCount, so every path that replaces m_patches or
 * writes into one of its slots must recompute it. CMYComparer orders CMY values by cyan, from
 * highest to lowest.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using PelvaNix;
using Zalterix.ColorLibrary;

namespace PelvaNix
{
    public class ColorBar
    {
        /// <summary>
        /// Set to -1 by the default and XML constructors and copied by the copy constructor. It is
        /// not written by ToXmlNode and not compared by Equals.
        /// </summary>
        public int Id { get; set; }

        public int NumProperties 
        {
            get
            {
                // Seven properties belong to the bar itself. Each patch adds Patch.NumProperties
                // and each ink name adds one. For example, if Patch.NumProperties were 5, a bar
                // with 2 patches and 4 inks would report 7 + 10 + 4 = 21.
                int count = 7;
                if (m_patches != null)
                {
                    count += Patch.NumProperties * m_patches.Length;
                }
                if (m_inkNames != null)
                {
                    count += m_inkNames.Count();
                }
                return count;
            }
        }

        private string m_name = "";
        public string Name 
        { 
            get {return m_name;}
            set {m_name = value;}
        }
        private string m_manufacturer = "";
        public string Manufacturer
        {
            get {return m_manufacturer;}
            set {m_manufacturer = value;}
        }
        /// <summary>
        /// Both patch dimensions are in millimetres and default to 10. ValidateForSpectroEdge
        /// rejects a bar if either one is below 5.
        /// </summary>
        private double m_patchWidth_mm = 10.0;
        public double PatchWidth
        {
            get {return m_patchWidth_mm;}
            set {m_patchWidth_mm = value;}
        }
        private double m_patchHeight_mm = 10.0;
        public double PatchHeight
        {
            get {return m_patchHeight_mm;}
            set {m_patchHeight_mm = value;}
        }
        public int InkCount
        {
            // Counts m_inkNames directly with no null check, unlike NumProperties, so the ink
            // array must be set before this is read.
            get {return m_inkNames.Count();}
        }
        /// <summary>
        /// ValidateForSpectroEdge and calcPossibleTrailingWhitePatches divide PatchCount by this
        /// value, so it must be at least 1 before either is called.
        /// </summary>
        private int m_numStrips = 1;
        public int NumStrips
        {
            get { return m_numStrips; }
            set { m_numStrips = value; }
        }
        private string[] m_inkNames;
        public string[] InkNames
        {
            get {return m_inkNames;}
            set 
            {
                // A null value clears the inks. Any other array is copied into a new array, so the
                // caller can later change its own array without affecting this bar.
                if(value == null)
                {
                    m_inkNames = null;
                    return;
                }
                m_inkNames = new string[value.Count()];
                value.CopyTo(m_inkNames, 0);
            }
        }
        private Patch[] m_patches;
        public int PatchCount
        {
            get
            {
                if(m_patches != null) { return m_patches.Length; }
                return 0;
            }
        }
        /// <summary>
        /// Not read from or written to XML and not compared by Equals. The default constructor
        /// gives a single zero entry, and the copy constructor shares the source's array.
        /// </summary>
        public int[] NumRowPatches { get; set; }
        public Double Length { get; set; }

        /// <summary>
        /// The XML constructor sets this to a new empty object. The copy constructor shares the
        /// source's reference.
        /// </summary>
        public object ReportMetrics { get; set; }
        public Patch[] Patches
        {
            get {return m_patches; }
            set 
            {
                // Only the array is new: its slots receive the same elements as the value passed
                // in. The paper-patch cache is recomputed here, which is why addPatch assigns
                // through this setter instead of writing m_patches.
                if(value == null) 
                { 
                    m_patches = null;
                }
                else
                {
                    m_patches = new Patch[value.Count()];
                    value.CopyTo(m_patches, 0);
                }
                m_paperPatchCount = calcPaperPatchCount();
            }
        }

        /// <summary>
        /// Returns the color of the first patch of the requested type. Solids must also match
        /// inkIndex, and tints must match both inkIndex and dotPercent by exact double equality.
        /// Any other type matches on type alone, ignoring both arguments. The result is white when
        /// there are no patches or nothing matches.
        /// </summary>
        public Color PatchColor(PatchType ptype, int inkIndex, double dotPercent)
        {
            if(m_patches == null)
            {
                return Color.White;
            }
            for(int i = 0; i < m_patches.Length; i++)
            {
                if(ptype == m_patches[i].PatchType)
                {
                    if(ptype == PatchType.SD)
                    {
                        if(m_patches[i].InkIndex == inkIndex)
                        {
                            return m_patches[i].CalcColor();
                        }
                    }
                    else if(ptype == PatchType.DP)
                    {
                        if((m_patches[i].InkIndex == inkIndex) && (m_patches[i].DotPercent == dotPercent))
                        {
                            return m_patches[i].CalcColor();
                        }
                    }
                    else
                    {
                        return m_patches[i].CalcColor();
                    }
                }
            }
            return Color.White;
        }

        /// <summary>
        /// Cached count of PAP patches. It is refreshed by the Patches setter, the XML constructor
        /// and addPatchByFillingEmptyPatchFirst, which are the paths that change m_patches in this
        /// class.
        /// </summary>
        private int m_paperPatchCount;
        public int PaperPatchCount
        {
            get { return m_paperPatchCount; }
        }

        private int calcPaperPatchCount()
        {
            if(m_patches == null)
            {
                return 0;
            }
            int count = 0;
            for(int i = 0; i < m_patches.Length; i++)
            {
                if(m_patches[i] != null && m_patches[i].PatchType == PatchType.PAP)
                {
                    count++;
                }
            }
            return count;
        }

        public int[] PaperPatchIndexes
        {
            get
            {
                // Sized from the cached count, so the loop fills exactly that many slots when the
                // cache matches the array. For example, types [PAP, SD, PAP] give a count of 2 and
                // the result {0, 2}.
                int[] a = new int[PaperPatchCount];
                if(a.Length > 0)
                {
                    int aCount = 0;
                    for(int i = 0; i < PatchCount; i++)
                    {
                        if(m_patches[i].PatchType == PatchType.PAP)
                        {
                            a[aCount++] = i;
                        }
                    }
                }
                return a;
            }
        }

        public bool HasProcessColors
        {
            get
            {
                // True as soon as any patch has one of the twenty cyan, magenta, yellow, black,
                // balance, P5–P8, or HC/HR/SC/G7 tolerance types listed below.
                foreach(Patch p in m_patches)
                {
                    if((p.ToleranceType == ToleranceType.CM) || 
                        (p.ToleranceType == ToleranceType.CY) || 
                        (p.ToleranceType == ToleranceType.MY) || 
                        (p.ToleranceType == ToleranceType.BAL) || 
                        (p.ToleranceType == ToleranceType.C) || 
                        (p.ToleranceType == ToleranceType.M) || 
                        (p.ToleranceType == ToleranceType.Y) || 
                        (p.ToleranceType == ToleranceType.K) || 
                        (p.ToleranceType == ToleranceType.P5) || 
                        (p.ToleranceType == ToleranceType.P6) || 
                        (p.ToleranceType == ToleranceType.P7) || 
                        (p.ToleranceType == ToleranceType.P8) || 
                        (p.ToleranceType == ToleranceType.HC_CMY) || 
                        (p.ToleranceType == ToleranceType.HC_K) || 
                        (p.ToleranceType == ToleranceType.HR_CMY) || 
                        (p.ToleranceType == ToleranceType.HR_K) || 
                        (p.ToleranceType == ToleranceType.SC_CMY) || 
                        (p.ToleranceType == ToleranceType.SC_K) || 
                        (p.ToleranceType == ToleranceType.G7_CMY) || 
                        (p.ToleranceType == ToleranceType.G7_K))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool HasSpotColors
        {
            get
            {
                // True if any patch has one of the tolerance types S1 through S8. Every other type
                // falls through to the next patch.
                foreach(Patch p in m_patches)
                {
                    ToleranceType tol = p.ToleranceType;
                    switch(tol)
                    {
                        case ToleranceType.S1:
                        case ToleranceType.S2:
                        case ToleranceType.S3:
                        case ToleranceType.S4:
                        case ToleranceType.S5:
                        case ToleranceType.S6:
                        case ToleranceType.S7:
                        case ToleranceType.S8:
                            return true;
                        default:
                            break;
                    }
                }
                return false;
            }
        }
        
        public ColorBar()
        {
            // Starts with empty arrays rather than null, so ToString and the patch queries work on
            // a new bar. Id is -1.
            m_inkNames = new string[0];
            m_patches = new Patch[0];
            NumRowPatches = new int[] { 0 };
            Id = -1;
        }

        public ColorBar(ColorBar inCopy)
        {
            Name = inCopy.Name;
            Manufacturer = inCopy.Manufacturer;
            PatchWidth = inCopy.PatchWidth;
            PatchHeight = inCopy.PatchHeight;
            // Uses the setters, so the patch and ink arrays are new copies and the paper-patch
            // cache is recomputed. NumRowPatches and ReportMetrics are arrays or objects assigned
            // by reference, so they are shared with inCopy.
            Patches = inCopy.Patches;
            InkNames = inCopy.InkNames;
            NumStrips = inCopy.NumStrips;
            Id = inCopy.Id;
            NumRowPatches = inCopy.NumRowPatches;
            Length = inCopy.Length;
            ReportMetrics = inCopy.ReportMetrics;
            ValidatePatches();
        }

        public ColorBar(XmlNode node)
        {
            // Fields not found among the child elements keep their initial values. The ink and
            // patch arrays stay null unless InkNames or Patches elements are present, because this
            // constructor does not call the default one.
            Id = -1;
            ReportMetrics = new object();
            for(int i = 0; i < node.ChildNodes.Count; i++)
            {
                // Child elements are matched by name in any order. Unknown names are skipped, and
                // a repeated name overwrites the earlier value.
                XmlNode tnode = node.ChildNodes[i];
                if(tnode.Name.Equals("Name"))
                {
                    Name = tnode.InnerText;
                }
                else if(tnode.Name.Equals("Manufacturer"))
                {
                    Manufacturer = tnode.InnerText;
                }
                else if(tnode.Name.Equals("PatchWidth"))
                {
                    // Parsed with Culture.USCultInfo, the culture ToXmlNode uses for writing, so
                    // the decimal text round-trips independently of the machine's culture.
                    // NumStrips below is parsed with the current culture.
                    this.PatchWidth = double.Parse(tnode.InnerText, Culture.USCultInfo);
                }
                else if(tnode.Name.Equals("PatchHeight"))
                {
                    this.PatchHeight = double.Parse(tnode.InnerText, Culture.USCultInfo);
                }
                else if(tnode.Name.Equals("NumStrips"))
                {
                    NumStrips = Int32.Parse(tnode.InnerText);
                }
                else if(tnode.Name.Equals("InkNames"))
                {
                    // The ink list is stored as one comma-separated string, mirroring ToXmlNode.
                    string[] inks = tnode.InnerText.Split(',');
                    m_inkNames = new string[inks.Length];
                    inks.CopyTo(m_inkNames, 0);
                }
                else if(tnode.Name.Equals("Patches"))
                {
                    // GetElementsByTagName returns Patch elements at any depth under Patches, in
                    // document order. An empty list leaves m_patches unchanged.
                    XmlNodeList patchesList = ((XmlElement)tnode).GetElementsByTagName("Patch");
                    if((patchesList != null) && (patchesList.Count > 0))
                    {
                        m_patches = new Patch[patchesList.Count];
                        for(int j = 0; j < m_patches.Length; j++)
                        {
                            m_patches[j] = new Patch(patchesList[j]);
                        }
                    }
                }
            }
            // m_patches was assigned directly rather than through the setter, so the paper-patch
            // cache must be computed here.
            m_paperPatchCount = calcPaperPatchCount();
            ValidatePatches();
        }

        private bool arePatchesTooSimilarForSpectroEdge(Patch patch1, Patch patch2)
        {
            Lab l1 = patch1.CalcLab();
            Lab l2 = patch2.CalcLab();
            // A CIE Lab color difference below 15 counts as too similar.
            if(l1.DeltaE(l2) < 15.0)
            {
                return true;
            }
            return false;
        }

        private bool isPatchTooLightForSpectroEdge(Patch patch)
        {
            // Paper and empty patches, and tints of 10% or less, are rejected without computing a
            // color. Other patches are too light when within a DeltaE of 15 of the near-white
            // reference Lab(90, 0, 0).
            if((patch.PatchType == PatchType.PAP) || (patch.PatchType == PatchType.NONE))
            {
                return true;
            }
            if((patch.PatchType == PatchType.DP) && (patch.DotPercent <= 10.0))
            {
                return true;
            }
            Lab white = new Lab(90.0, 0, 0);
            Lab l1 = patch.CalcLab();
            if(white.DeltaE(l1) < 15.0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks each strip's first patch, last patch and consecutive middle patches, and returns
        /// false with a message at the first failure. On success it returns true with the default
        /// message. Row numbers in messages are 1-based and appear only when there is more than one
        /// strip.
        /// </summary>
        public bool ValidateForSpectroEdge(out string resultMsg)
        {
            resultMsg = "The color bar should be readable by the SpectroEdge!";
            if(PatchCount < 1)
            {
                resultMsg = "The color bar must include at least one patch.";
                return false;
            }
            if((PatchWidth < 5.0)||(PatchHeight < 5.0))
            {
                resultMsg = "The patch size must be 5mm x 5mm or larger.";
                return false;
            }
            // Integer division. For example, 25 patches on 2 strips gives 12 per strip, so indexes
            // 0–23 are visited and index 24 is not.
            int patchesPerStrip = PatchCount / NumStrips;
            for(int i = 0; i < NumStrips; ++i)
            {
                for(int j = 0; j < patchesPerStrip; ++j)
                {
                    int k= i * patchesPerStrip + j;
                    if(j == 0)  //first patch of the color bar (or first patch of row)
                    {
                        if(isPatchTooLightForSpectroEdge(Patches[k]))
                        {
                            if(NumStrips > 1)
                            {
                                resultMsg = String.Format("Color bar row {0:D} starts with a patch that is too similar to media color.", (i+1));
                            }
                            else
                            {
                                resultMsg = "The color bar starts with a patch that is too similar to media color.";
                            }
                            return false;
                        }
                        else if((patchesPerStrip > 1) && arePatchesTooSimilarForSpectroEdge(Patches[k], Patches[k+1]))
                        {
                            if(NumStrips > 1)
                            {
                                resultMsg = String.Format("Color bar row {0:D} starts with two patches that are too similar in color.", (i+1));
                            }
                            else
                            {
                                resultMsg = "The color bar starts with two patches that are too similar in color.";
                            }
                            return false;
                        }
                    }
                    else if(j == (patchesPerStrip -1)) //last patch of the color bar (or last patch of a row)
                    {
                        if(isPatchTooLightForSpectroEdge(Patches[k]))
                        {
                            if(NumStrips > 1)
                            {
                                resultMsg = String.Format("Color bar row {0:D} ends with a patch that is too similar to media color.", (i+1));
                            }
                            else
                            {
                                resultMsg = "The color bar ends with a patch that is too similar to media color.";
                            }
                            return false;
                        }
                        else if((patchesPerStrip > 2) && arePatchesTooSimilarForSpectroEdge(Patches[k-1], Patches[k]))
                        {
                            if(NumStrips > 1)
                            {
                                resultMsg = String.Format("Color bar row {0:D} ends with two patches that are too similar in color.", (i+1));
                            }
                            else
                            {
                                resultMsg = "The color bar ends with two patches that are too similar in color.";
                            }
                            return false;
                        }
                    }
                    else  //middle patches...make sure that there are no two light patches in a row
                    {
                        // Starts at j == 2 because, if patch 0 were too light, the j == 0 branch
                        // would already have returned. The message reports the pair as j and j+1,
                        // which are the 1-based positions within the row of indexes k-1 and k. For
                        // example, j = 3 reports patches 3 and 4.
                        if( (j > 1) && isPatchTooLightForSpectroEdge(Patches[k]) && isPatchTooLightForSpectroEdge(Patches[k-1]))
                        {
                            if(NumStrips > 1)
                            {
                                resultMsg = String.Format("Color bar row {0:D} has two consecutive patches ({1:D} and {2:D}) that are too similar to media color.", (i+1), j, (j+1));
                            }
                            else
                            {
                                resultMsg = String.Format("The color bar has two consecutive patches ({0:D} and {1:D}) that are too similar to media color.", j, (j+1));
                            }
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public void ValidatePatches()
        {
        }
        
        /// <summary>
        /// Only balance patches with at least three inks are considered. All three components must
        /// equal the arguments exactly.
        /// </summary>
        public bool HasCMYPatch(double CPercent, double MPercent, double YPercent)
        {
            if(m_patches != null)
            {
                foreach(Patch p in m_patches)
                {
                    if((p.PatchType == PatchType.BAL) && (p.Inks.Length >= 3))
                    {
                        if((p.CMY.C == CPercent) && (p.CMY.M == MPercent) && (p.CMY.Y == YPercent))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /**
        Creates an unordered array containing all the CMY values in the Color Bar.
        @return an ArrayList containing all CMY values within this Color Bar.
        */
        public ArrayList findCMYValues()
        {
            ArrayList cmyValues = new ArrayList();
            if(m_patches != null)
            {
                foreach(Patch p in m_patches)
                {
                    if((p.PatchType == PatchType.BAL) && (p.Inks.Length >= 3))
                    {
                        // Uniqueness relies on ArrayList.Contains, and so on CMY's Equals. The
                        // list keeps the order of first appearance.
                        if(!cmyValues.Contains(p.CMY))
                        {
                            cmyValues.Add(p.CMY);
                        }
                    }
                }
            }
            return cmyValues;
        }
        /// <summary>
        /// Same as the parameterless overload, but for the given patch type, and requires only two
        /// inks.
        /// </summary>
        public ArrayList findCMYValues(PatchType overprintType)
        {
            ArrayList cmyValues = new ArrayList();
            if(m_patches != null)
            {
                foreach(Patch p in m_patches)
                {
                    if((p.PatchType == overprintType) && (p.Inks.Length >= 2))
                    {
                        if(!cmyValues.Contains(p.CMY))
                        {
                            cmyValues.Add(p.CMY);
                        }
                    }
                }
            }
            return cmyValues;
        }
        /**
         * Finds all of the dot percents printed in the Color Bar that are not overprinted.
         * @return an ArrayList of the distinct dot percents of the non-overprinted tint patches.
         */
        public ArrayList findDotPercents()
        {
            ArrayList tints = new ArrayList();
            if(m_patches != null)
            {
                foreach(Patch p in m_patches)
                {
                    if(p.PatchType == PatchType.DP)
                    {
                        // Uses calcDotPercent() rather than the DotPercent property that
                        // HasTintPatch and FindUniqueTintsForSolid compare. The boxed doubles are
                        // deduplicated by exact value.
                        double dot = p.calcDotPercent();
                        if(!tints.Contains(dot))
                        {
                            tints.Add(dot);
                        }
                    }
                }
            }
            return tints;
        }
        /**
         * Finds all of the dot percents printed in the Color Bar for the Ink that has the indicated index.
         * @return an ArrayList of the distinct dot percents of the non-overprinted tint patches for a single ink.
         */
        public ArrayList findDotPercents(int inkIndex)
        {
            ArrayList tints = new ArrayList();
            if(m_patches != null)
            {
                foreach(Patch p in m_patches)
                {
                    if((p.PatchType == PatchType.DP) && (p.InkIndex == inkIndex))
                    {
                        // The inkIndex filter is the only difference from the parameterless
                        // findDotPercents.
                        double dot = p.calcDotPercent();
                        if(!tints.Contains(dot))
                        {
                            tints.Add(dot);
                        }
                    }
                }
            }
            return tints;
        }
        public bool hasSolidPatch(int inkIndex)
        {
            if(m_patches != null)
            {
                foreach(Patch p in m_patches)
                {
                    // True if any solid patch uses the given ink index.
                    if((p.PatchType == PatchType.SD) && (p.InkIndex == inkIndex))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool HasTintPatch(int inkIndex, double dotPercent)
        {
            if (m_patches != null)
            {
                foreach (Patch p in m_patches)
                {
                    // The dot percent must match exactly, with no tolerance.
                    if ((p.PatchType == PatchType.DP) && (p.InkIndex == inkIndex) && (p.DotPercent == dotPercent))
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /**
         * Adds this patch to the ColorBar by itself.  If there are any trailing EMpty patches, it fills them first.
         * @param patch The new patch to add to the color bar.
         */
        public void addPatchByFillingEmptyPatchFirst(Patch patch)
        {
            // Scans back from the end only while patches are empty, so the lowest index of the
            // trailing empty run is filled first. For example, with types [SD, NONE, NONE] index 1 is
            // used.
            int emptyPatchIndex = -1;
            if (m_patches != null)
            {
                for (int index = m_patches.Length - 1; index >= 0; index--)
                {
                    if (m_patches[index].PatchType != PatchType.NONE)
                    {
                        break;
                    }
                    emptyPatchIndex = index;
                }
            }
            if (emptyPatchIndex != -1)
            {
                // The slot is written directly, bypassing the Patches setter, so the cache is
                // refreshed on the next line.
                m_patches[emptyPatchIndex] = new Patch(patch);
                m_paperPatchCount = calcPaperPatchCount();
                return;
            }
            addPatch(patch);
        }
        /**
         * Adds this patch to the ColorBar by itself.
         * @param patch The new patch to add to the color bar.
         */
        public void addPatch(Patch patch)
        {
            Patch[] newPatches;
            // Grows the array by one and appends a copy of patch made with Patch's copy
            // constructor. The caller's object is not stored.
            if (Patches == null)
            {
                newPatches = new Patch[1];
            }
            else
            {
                newPatches = new Patch[Patches.Length + 1];
                Patches.CopyTo(newPatches, 0);
            }
            newPatches[newPatches.Length - 1] = new Patch(patch);
            // Assigning through the setter copies the array once more and recomputes the
            // paper-patch cache.
            Patches = newPatches;
        }

        /// <summary>
        /// Converts the color bar into an XML node tree for saving the data to the Color Bar Files.
        /// </summary>
        /// <param name="doc">The XML document this node is part of for creating new nodes</param>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            // Writes the elements that the XML constructor reads: Name, Manufacturer, PatchWidth,
            // PatchHeight, NumStrips, InkNames and Patches. Id, Length, NumRowPatches and
            // ReportMetrics are not written.
            XmlElement node = doc.CreateElement("ColorBar");
            XmlElement tnode;

            tnode = doc.CreateElement("Name");
            tnode.InnerText = Name;
            node.AppendChild(tnode);

            tnode = doc.CreateElement("Manufacturer");
            tnode.InnerText = Manufacturer;
            node.AppendChild(tnode);

            tnode = doc.CreateElement("PatchWidth");
            // Written with Culture.USCultInfo so the XML constructor can parse the value with the
            // same culture.
            tnode.InnerText = PatchWidth.ToString(Culture.USCultInfo);
            node.AppendChild(tnode);

            tnode = doc.CreateElement("PatchHeight");
            tnode.InnerText = PatchHeight.ToString(Culture.USCultInfo);
            node.AppendChild(tnode);

            tnode = doc.CreateElement("NumStrips");
            tnode.InnerText = NumStrips.ToString();
            node.AppendChild(tnode);

            tnode = doc.CreateElement("InkNames");
            // With no inks, or m_inkNames null, the element is written empty. Ink names containing commas
            // will not split back apart on load.
            string inkNamesString = (m_inkNames != null && m_inkNames.Length > 0) ? m_inkNames[0] : "";
            for(int i = 1; m_inkNames != null && i < m_inkNames.Length; i++)
            {
                inkNamesString += ",";
                inkNamesString += m_inkNames[i];
            }
            tnode.InnerText = inkNamesString;
            node.AppendChild(tnode);

            // The Patches element is always added, even when there are no patches. Each patch
            // serialises itself with Patch.ToXmlNode.
            XmlElement patch = doc.CreateElement("Patches");
            if (m_patches != null)
            {
                for (int i = 0; i < m_patches.Length; i++)
                {
                    XmlNode newPatch = m_patches[i].ToXmlNode(doc);
                    patch.AppendChild(newPatch);
                }
            }
            node.AppendChild(patch);

            return node;
        }

        public override string ToString()
        {
            // Produces a comma-separated line: name, manufacturer, width, height and strip count,
            // then the ink count followed by each ink, then the patch count followed by each
            // patch's own ToString. The counts tell a reader how many items follow.
            string output = "";
            output += Name;
            output += ",";
            output += Manufacturer;
            output += ",";
            // Unlike ToXmlNode, these numbers use the current culture, so the decimal separator
            // can vary by machine.
            output += PatchWidth.ToString();
            output += ",";
            output += PatchHeight.ToString();
            output += ",";
            output += NumStrips.ToString();
            output += ",";
            output += this.m_inkNames.Count().ToString();
            // Enumerates m_inkNames without a null check, so this relies on the ink array being
            // set.
            foreach(string ink in m_inkNames)
            {
                output += ",";
                output += ink;
            }
            output += ",";
            if(m_patches == null)
            {
                output += "0";
            }
            else
            {
                output += m_patches.Length.ToString();
                foreach(Patch p in m_patches)
                {
                    output += ",";
                    output += p.ToString();
                }
            }
            return output;
        }

        /// <summary>
        /// Finds the largest number of white patches after the final solid, tint, or overprint patch of any strip of this ColorBar.
        /// </summary>
        public int calcPossibleTrailingWhitePatches()
        {
            int colorPatchInvCount = 0;
            // Each strip is scanned backwards from its last patch, counting paper, empty and 0%
            // tint patches until the first other patch. The largest count over all strips is
            // returned. For example, strips [SD, PAP, NONE] and [SD, DP 50, PAP] give 2 and 1, so
            // the result is 2.
            int pPerS = PatchCount / NumStrips;
            for (int j = 0; j < NumStrips; j++)
            {
                int localInvCount = 0;
                for (int i = pPerS-1; i >= 0; i--)
                {
                    Patch p = Patches[j*pPerS+i];
                    if ((p.PatchType == PatchType.PAP) || (p.PatchType == PatchType.NONE) || ((p.PatchType == PatchType.DP) && (p.DotPercent == 0.0)))
                    {
                        localInvCount++;
                    }
                    else
                    {
                        break;
                    }
                }
                colorPatchInvCount = Math.Max(colorPatchInvCount, localInvCount);
            }
            return colorPatchInvCount;
        }

        public override bool Equals(object obj)
        {
            // Compares name, manufacturer, patch size, ink count, strip count and patch count,
            // then the patches pairwise in order with Patch.Equals. Ink names themselves, Id,
            // Length, NumRowPatches and ReportMetrics are not compared.
            ColorBar target = (ColorBar)obj;
            if(target == null)
                return false;
            if(!Name.Equals(target.Name))
                return false;
            if(!Manufacturer.Equals(target.Manufacturer))
                return false;
            if(!PatchWidth.Equals(target.PatchWidth))
                return false;
            if(!PatchHeight.Equals(target.PatchHeight))
                return false;
            if(!InkCount.Equals(target.InkCount))
                return false;
            if(!NumStrips.Equals(target.NumStrips))
                return false;
            if(!PatchCount.Equals(target.PatchCount))
                return false;
            for(int i = 0; i < PatchCount; i++)
            {
                if(!Patches[i].Equals(target.Patches[i]))
                    return false;
            }
            return true;
        }

        public bool HasPatchType(PatchType type)
        {
            // True if any patch has the given type. A bar with no patches returns false.
            for (int i = 0; i < PatchCount; i++)
            {
                if (Patches[i].PatchType == type)
                {
                    return true;
                }
            }
            return false;
        }

        public bool HasPatch(Patch patch)
        {
            // Uses Patch.Equals, so an equal patch counts as present even if it is a different
            // object.
            for (int i = 0; i < PatchCount; i++)
            {
                if (Patches[i].Equals(patch))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts the number of patches starting from the last patch that have the "NO PATCH TYPE" set.
        /// </summary>
        /// <returns>count = the number of patches starting from the last patch that have the "NO PATCH TYPE" set</returns>
        public int CalcNumTrailingEmptyPatches()
        {
            int count = 0;
            // Counts backwards until the first patch that is not NONE. For example, types [SD,
            // NONE, NONE] give 2, and an empty bar gives 0.
            for (int i = PatchCount - 1; i >= 0; i--)
            {
                if (m_patches[i].PatchType != PatchType.NONE)
                {
                    break;
                }
                count++;
            }
            return count;
        }

        /// <summary>
        /// Returns a patch array containing all of the patches of the desired types.
        /// </summary>
        public Patch[] FindPatchesOfTypes(bool allowDuplicates, params PatchType[] types)
        {
            var patchList = new ArrayList();
            for (int i = 0; i < PatchCount; i++)
            {
                // Each patch is tested against the types in turn. The break after the first match
                // means a patch is considered once, even if its type appears twice in types.
                for (int j = 0; j < types.Length; j++)
                {
                    if (m_patches[i].PatchType == types[j])
                    {
                        // When duplicates are not allowed, a patch equal under Patch.Equals to one
                        // already collected is skipped. The result keeps the bar's order.
                        if (!allowDuplicates && patchList.Contains(m_patches[i]))
                        {
                            break;
                        }
                        else
                        {
                            patchList.Add(m_patches[i]);
                        }
                        break;
                    }
                }
            }
            var pArray = new Patch[patchList.Count];
            patchList.CopyTo(pArray, 0);
            return pArray;
        }

        public int FindSolidPatchIndexForTint(Patch tintPatch, List<int> validPatchIndexes = null)
        {
            // Returns the index of the first solid patch with the tint's ink index, or -1 if none
            // is found. When validPatchIndexes is given, only those indexes are eligible. Contains
            // on the list is a linear search for each patch.
            for (int i = 0; i < PatchCount; i++)
            {
                if ((validPatchIndexes == null) || validPatchIndexes.Contains(i))
                {
                    if ((Patches[i].PatchType == PatchType.SD) && (Patches[i].InkIndex == tintPatch.InkIndex))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public Patch[] FindUniqueTintsForSolid(Patch solidPatch)
        {
            var patches = new List<Patch>();
            var dotPercents = new List<double>();
            for (int i = 0; i < PatchCount; i++)
            {
                // Keeps the first tint for each distinct DotPercent of the solid's ink, compared
                // exactly, in bar order.
                if ((Patches[i].PatchType == PatchType.DP) && (Patches[i].InkIndex == solidPatch.InkIndex) && (!dotPercents.Contains(Patches[i].DotPercent)))
                {
                    patches.Add(Patches[i]);
                    dotPercents.Add(Patches[i].DotPercent);
                }
            }
            return patches.ToArray();
        }

        public float[] PatchWidths_mm
        {
            get
            {
                // Reads each patch's own Width_mm and narrows it to float. The bar-level
                // PatchWidth is not consulted.
                var pWidths = new float[Patches.Length];
                for (int i = 0; i < pWidths.Length; i++)
                {
                    pWidths[i] = (float)Patches[i].Width_mm;
                }
                return pWidths;
            }
        }
    }

    /// <summary>
    /// Both arguments are cast to CMY. It orders by cyan only, from highest to lowest, returning 1
    /// when the first has less cyan. Values with equal cyan compare as 0 whatever their magenta and
    /// yellow.
    /// </summary>
    public class CMYComparer : IComparer
    {
        public int Compare(object obj1, object obj2)
        {
            CMY cmy1 = (CMY)obj1;
            CMY cmy2 = (CMY)obj2;
            if (cmy1.C < cmy2.C)
            {
                return 1;
            }
            else if (cmy1.C > cmy2.C)
            {
                return -1;
            }
            return 0;
        }
    }
}
