/*
 * Holds the target color, density range, delta E limit and per-tone dot gain targets used to judge
 * one ink, trap, gray balance or paper measurement, and moves that data to and from an XML
 * element. Several constructors build it: plain defaults from init, defaults tuned for a tolerance
 * type, values taken from an ink and color bar, a given Lab, a copy, or a saved XML node.
 * ToXmlNode writes the same elements that the XML constructor reads, and it writes each dot gain
 * with its delta E and Lab present. The DotGain array is the state most methods share. The find
 * methods search it by exact percent. setDefaultDotPercents and updateDotPercents rebuild it from
 * a list of percents using the current ToleranceType, DeltaE and Lab, so those must be set first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using Zalterix.ColorLibrary;

namespace PelvaNix
{
    public class Tolerance
    {
        public String Name { get; set; }

        public String PantoneLiveColorID { get; set; }

        public String PantoneLivePaletteID { get; set; }

        public RGB RGB { get; set; }

        #region DefaultTrapValues
        /// <summary>
        /// Default trap ranges that the ToleranceType constructor gives MinD and MaxD: red for MY,
        /// green for CY, blue for CM.
        /// </summary>
        private const double DefaultMinTrap_Red = 65;
        private const double DefaultMaxTrap_Red = 75;
        private const double DefaultMinTrap_Green = 75;
        private const double DefaultMaxTrap_Green = 85;
        private const double DefaultMinTrap_Blue = 70;
        private const double DefaultMaxTrap_Blue = 80;
        #endregion

        /// <summary>
        /// Adds four values plus the Lab property count for each dot gain to the fixed base count;
        /// with three dot gains that is NumPropertiesWithNoDotGains + 3 × (4 +
        /// ColorLib.NumLabProperties).
        /// </summary>
        public int NumProperties
        {
            get
            {
                int sum = NumPropertiesWithNoDotGains;

                sum += m_dotGain.Length * (4 + ColorLib.NumLabProperties);

                return sum;

            }
        }

        /// <summary>
        /// Count that does not depend on dot gains: a fixed 7 plus the Lab and CMY property counts.
        /// </summary>
        public static int NumPropertiesWithNoDotGains
        {
            get
            {
                return 7 + ColorLib.NumLabProperties
                    + CMY.NumProperties;
            }
        }

        /// <summary>
        /// Shared defaults for the parameterless, type and Lab-array constructors: a D50 / CIE 1931
        /// Lab, no dot gains, type C, density 1.3 with Status T and a 1.25–1.35 range, delta E 2 by
        /// CIE2000, an empty CMY, a three-element DeltaLab and an empty Name.
        /// </summary>
        private void init()
        {

            IlluminantObserver io = new IlluminantObserver(IlluminantType.D50, ObserverType.CIE_1931, new WhiteReference());

            // Lab tolerances
            Lab = new Lab(io);
            DotGain = new DotGain[0];

            // CMYK Tolerances
            m_tolType = ToleranceType.C;
            m_density = 1.3;
            m_density_status = FilterType.STATUS_T_FILTER;

            m_minD = 1.25;
            m_maxD = 1.35;

            // Delta E tollerances
            m_deltaE = 2;
            m_deltaE_formula = DeltaEFormulaType.CIE2000;

            // CMY
            m_CMY = new CMY();

            m_deltaLab = new double[3];

            Name = string.Empty;

        }

        public Tolerance()
        {
            init();
        }

        /// <summary>
        /// Starts from init, then widens the defaults to delta E 3 and a 0–100 range. Only CM, CY
        /// and MY replace Lab with an ISO trap color and narrow the range; for example, MY gets
        /// ISO_Red_Lab with 65–75, and any other type keeps init's Lab.
        /// </summary>
        public Tolerance(ToleranceType type)
        {
            init();
            // Set after init because init resets the type to C.
            ToleranceType = type;

            DeltaE = 3;
            MinD = 0;
            MaxD = 100;

            if (type == ToleranceType.CM)
            {
                Lab = ColorLib.ISO_Blue_Lab;
                this.MinD = DefaultMinTrap_Blue;
                this.MaxD = DefaultMaxTrap_Blue;
            }
            else if (type == ToleranceType.CY)
            {
                Lab = ColorLib.ISO_Green_Lab;
                this.MinD = DefaultMinTrap_Green;
                this.MaxD = DefaultMaxTrap_Green;
            }
            else if (type == ToleranceType.MY)
            {
                Lab = ColorLib.ISO_Red_Lab;
                this.MinD = DefaultMinTrap_Red;
                this.MaxD = DefaultMaxTrap_Red;
            }
        }

        /// <summary>
        /// Copies only the fields listed here and does not call init, so Name, DeltaLab and the
        /// average/max statistics keep their field defaults. DotGain goes through its setter, so
        /// this object gets its own array.
        /// </summary>
        public Tolerance(Tolerance inCopy)
        {
            ToleranceType = inCopy.ToleranceType;

            Density = inCopy.Density;
            DensityStatus = inCopy.DensityStatus;
            MinD = inCopy.MinD;
            MaxD = inCopy.MaxD;
            // Illuminant and Observer live inside Lab, so this one assignment carries them too.
            Lab = inCopy.Lab;
            DeltaE = inCopy.DeltaE;
            DeltaEFormula = inCopy.DeltaEFormula;
            DotGain = inCopy.DotGain;
            CMY = inCopy.CMY;
        }

        /// <summary>
        /// Reads a Tolerance element as ToXmlNode writes it. Child elements are matched by exact
        /// name in any order and unknown ones are ignored. Numbers are parsed with the US culture,
        /// and a malformed number or unknown enum name makes the Parse call throw.
        /// </summary>
        public Tolerance(XmlNode node)
        {

            // -1 marks MinD and MaxD as absent so the legacy DeltaD fallback after the loop can
            // tell.
            MinD = -1;
            MaxD = -1;

            // Only used by records that store a single DeltaD instead of MinD and MaxD.
            double deltaD = -1;

            // Set before the loop so a record with no CMY or DotGains element still has them.
            CMY = new CMY();
            m_dotGain = new DotGain[0];

            // A repeated element overwrites the value read from an earlier one.
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode n = node.ChildNodes[i];

                if (n.Name.Equals("Type"))
                {
                    // Stored as the integer value; the cast accepts a number the enum does not
                    // name.
                    ToleranceType = (ToleranceType)int.Parse(n.InnerText, Culture.USCultInfo);
                }
                else if (n.Name.Equals("Density"))
                {
                    Density = double.Parse(n.InnerText, Culture.USCultInfo);
                }
                else if (n.Name.Equals("DensityStatus"))
                {
                    // The enum name is stored, so Enum.Parse expects text such as STATUS_T_FILTER.
                    DensityStatus = (FilterType)Enum.Parse(typeof(FilterType), n.InnerText);
                }
                else if (n.Name.Equals("DeltaD"))
                {
                    deltaD = double.Parse(n.InnerText, Culture.USCultInfo);
                }
                else if (n.Name.Equals("MinD"))
                {
                    MinD = double.Parse(n.InnerText, Culture.USCultInfo);
                }
                else if (n.Name.Equals("MaxD"))
                {
                    MaxD = double.Parse(n.InnerText, Culture.USCultInfo);
                }
                else if (n.Name.Equals("Lab"))
                {
                    Lab = ColorLib.StringToLab(n.InnerText);
                }
                else if (n.Name.Equals("DeltaE"))
                {
                    DeltaE = double.Parse(n.InnerText, Culture.USCultInfo);
                }
                else if (n.Name.Equals("DeltaEFormula"))
                {
                    DeltaEFormula = (DeltaEFormulaType)Enum.Parse(typeof(DeltaEFormulaType), n.InnerText);
                }
                else if (n.Name.Equals("CMY"))
                {
                    CMY = new CMY(n.InnerText);
                }
                else if (n.Name.Equals("DotGains"))
                {
                    // One array slot per child element. Each child's text is a comma list starting
                    // with percent, gain target and gain tolerance; a record with fewer than three
                    // fields throws IndexOutOfRangeException.
                    m_dotGain = new DotGain[n.ChildNodes.Count];

                    for (int j = 0; j < m_dotGain.Length; j++)
                    {
                        string[] strArray = n.ChildNodes[j].InnerText.Split(',');
                        m_dotGain[j].percent = double.Parse(strArray[0], Culture.USCultInfo);
                        m_dotGain[j].gainTgt = double.Parse(strArray[1], Culture.USCultInfo);
                        m_dotGain[j].gainTol = double.Parse(strArray[2], Culture.USCultInfo);

                        // Full records, as ToXmlNode writes them, carry delta E at index 3 and the
                        // Lab fields from index 4. A short record such as "50.00,20.00,3.00" gets
                        // percent 50, target 20, tolerance 3, the tolerance's DeltaE and a Lab
                        // derived from the tolerance Lab at 50%. That fallback uses DeltaE and Lab
                        // as read so far, so those elements must come before DotGains, which is
                        // the order ToXmlNode writes.
                        if (strArray.Length > 3)
                        {
                            m_dotGain[j].deltaE = double.Parse(strArray[3], Culture.USCultInfo);
                            m_dotGain[j].lab = ColorLib.StringArrayToLab(strArray, 4);
                        }
                        else
                        {
                            m_dotGain[j].deltaE = DeltaE;
                            m_dotGain[j].lab = ColorLib.UpdateLabFromDotPercent(Lab, m_dotGain[j].percent);
                        }
                    }
                }

            }

            // For backwards compatibility with data bases saved before MinD/MaxD existed.
            if (MinD == -1 && deltaD != -1)
            {
                // -1 indicates MinD/MaxD not specified, so use delta D.
                MinD = Density - deltaD;
                // For example, Density 1.30 with DeltaD 0.05 gives MinD 1.25 and MaxD 1.35. This
                // runs after the loop, so element order does not matter, but a record without
                // Density leaves it 0 and centres the range on 0.
                MaxD = Density + deltaD;
            }

        }

        /// <summary>
        /// Builds a tolerance for the ink at inkIndex. It starts from the same defaults init sets,
        /// except Name and DeltaLab, then takes Lab and possibly Density from the ink, sets the
        /// type as an offset from C, and adds default dot gains at the percents the color bar has
        /// for that ink.
        /// </summary>
        public Tolerance(int inkIndex,
                Ink ink,
                ColorBar cbar)
        {

            IlluminantObserver io = new IlluminantObserver(IlluminantType.D50, ObserverType.CIE_1931, new WhiteReference());

            // Lab tolerances
            Lab = new Lab(io);
            DotGain = new DotGain[0];

            // CMYK Tolerances
            m_tolType = ToleranceType.C;
            m_density = 1.3;
            m_density_status = FilterType.STATUS_T_FILTER;

            m_minD = 1.25;
            m_maxD = 1.35;

            // Delta E tollerances
            m_deltaE = 2;
            m_deltaE_formula = DeltaEFormulaType.CIE2000;

            m_CMY = new CMY();

            // An ink of any other data type keeps the default Lab and density 1.3.
            if (ink.Type == Ink.DataType.Lab)
            {
                Lab = ink.Lab;
            }
            else if (ink.Type == Ink.DataType.Ref31)
            {
                // Illuminant, Observer and DensityStatus are read from the Lab and filter set
                // above, so those must already be in place.
                Lab = ink.calcLabColor(Illuminant, Observer);
                Density = ink.calcDensity(DensityStatus);
            }

            // Maps index to type by offset from C: 0 gives C, 3 gives K, 4 gives P5, and an index
            // past the last named member gives a number the enum does not name.
            ToleranceType = (ToleranceType)((int)(ToleranceType.C + inkIndex));

            // A null color bar leaves the list empty, so the tolerance gets no dot gains.
            ArrayList percents = new ArrayList();
            if (cbar != null)
            {
                percents = cbar.findDotPercents(inkIndex);
            }

            // Must follow the Lab and type assignments, because each default dot gain uses
            // ToleranceType, DeltaE and Lab.
            setDefaultDotPercents(percents);
        }

        /// <summary>
        /// Builds a tolerance around a given Lab. It reads the first three array elements (a
        /// shorter array throws), tags that Lab with the illuminant and observer, and sets the
        /// delta E limit and formula; everything else comes from init. The parameter is named Lab,
        /// so this.Lab is needed to reach the property.
        /// </summary>
        public Tolerance(
                double[] Lab,
                IlluminantType illum,
                ObserverType obs,
                double deltaE,
                DeltaEFormulaType deForm)
        {

            init();

            this.Lab = new Lab(Lab[0], Lab[1], Lab[2]);
            this.Lab.Illuminant = illum;
            this.Lab.Observer = obs;
            this.DeltaE = deltaE;
            this.DeltaEFormula = deForm;
            Illuminant = illum;
            Observer = obs;
        }

        /// <summary>
        /// Compares 2 tolerances and return true if they are equal, false otherwise.
        /// </summary>
        public override bool Equals(object obj)
        {
            Tolerance tol2 = (Tolerance)obj;

            if (tol2 == null)
            {
                return false;
            }

            if (tol2 == null)
            {
                return false;
            }

            // DeltaE and the density values count as equal when they match after Math.Round to two
            // places; for example, 1.304 and 1.296 both become 1.30. Math.Round rounds exact
            // midpoints to even.
            if (Math.Round(DeltaE, 2) != Math.Round(tol2.DeltaE, 2))
            {
                return false;
            }

            if (DeltaEFormula != tol2.DeltaEFormula)
            {
                return false;
            }

            if (Math.Round(Density, 2) != Math.Round(tol2.Density, 2))
            {
                return false;
            }

            if (Math.Round(MinD, 2) != Math.Round(tol2.MinD, 2))
            {
                return false;
            }

            if (Math.Round(MaxD, 2) != Math.Round(tol2.MaxD, 2))
            {
                return false;
            }

            if (DensityStatus != tol2.DensityStatus)
            {
                return false;
            }

            if (!ColorLib.EqualLab(Lab, tol2.Lab))
            {
                return false;
            }

            if (DotGain.Length != tol2.DotGain.Length)
            {
                return false;
            }

            // Illuminant and Observer are read from each object's Lab.
            if (Illuminant != tol2.Illuminant)
            {
                return false;
            }

            if (Observer != tol2.Observer)
            {
                return false;
            }

            if (ToleranceType != tol2.ToleranceType)
            {
                return false;
            }

            // CMY only matters for gray balance tolerances; other types can differ in CMY and
            // still be equal.
            if (ToleranceType == ToleranceType.BAL)
            {
                if (!CMY.Equals(tol2.CMY))
                {
                    return false;
                }
            }

            if (DotGain.Length != tol2.DotGain.Length)
            {
                return false;
            }

            // Both arrays are copied before sorting with DotGainComparer, so neither object's
            // stored order changes and entries are paired by sorted position.
            DotGain[] sortedOther = new DotGain[tol2.DotGain.Length];
            tol2.DotGain.CopyTo(sortedOther, 0);
            Array.Sort(sortedOther, new DotGainComparer());

            DotGain[] sortedOwn = new DotGain[DotGain.Length];
            DotGain.CopyTo(sortedOwn, 0);
            Array.Sort(sortedOwn, new DotGainComparer());

            // Each pair must agree on percent, target, tolerance and delta E after rounding to two
            // places, and on Lab; the density field is not compared. Name, RGB and the two ID
            // properties are not part of equality either.
            for (int i = 0; i < sortedOther.Length; i++)
            {
                if (Math.Round(sortedOther[i].percent, 2) != Math.Round(sortedOwn[i].percent, 2))
                {
                    return false;
                }

                if (Math.Round(sortedOther[i].gainTgt, 2) != Math.Round(sortedOwn[i].gainTgt, 2))
                {
                    return false;
                }

                if (Math.Round(sortedOther[i].gainTol, 2) != Math.Round(sortedOwn[i].gainTol, 2))
                {
                    return false;
                }

                if (Math.Round(sortedOther[i].deltaE, 2) != Math.Round(sortedOwn[i].deltaE, 2))
                {
                    return false;
                }

                if (!ColorLib.EqualLab(sortedOther[i].lab, sortedOwn[i].lab))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds an element in doc without attaching it, so the caller must append the returned
        /// node. It writes one child per saved field in the order the XML constructor expects, with
        /// numbers in the US culture. Density keeps six decimals while MinD, MaxD, DeltaE and dot
        /// gain values are rounded to two, so MinD 1.254 reloads as 1.25.
        /// </summary>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlElement nodeTolerance = doc.CreateElement("Tolerance");

            XmlElement nodeType = doc.CreateElement("Type");
            nodeType.InnerText = ((int)ToleranceType).ToString();
            nodeTolerance.AppendChild(nodeType);

            XmlElement nodeDensity = doc.CreateElement("Density");
            nodeDensity.InnerText = Density.ToString("F6", Culture.USCultInfo);
            nodeTolerance.AppendChild(nodeDensity);

            XmlElement nodeDensityStatus = doc.CreateElement("DensityStatus");
            nodeDensityStatus.InnerText = DensityStatus.ToString();
            nodeTolerance.AppendChild(nodeDensityStatus);

            XmlElement nodeMinD = doc.CreateElement("MinD");
            nodeMinD.InnerText = MinD.ToString("F2", Culture.USCultInfo);
            nodeTolerance.AppendChild(nodeMinD);

            XmlElement nodeMaxD = doc.CreateElement("MaxD");
            nodeMaxD.InnerText = MaxD.ToString("F2", Culture.USCultInfo);
            nodeTolerance.AppendChild(nodeMaxD);

            XmlElement nodeLab = doc.CreateElement("Lab");
            nodeLab.InnerText = ColorLib.LabToString(Lab);
            nodeTolerance.AppendChild(nodeLab);

            XmlElement nodeDeltaE = doc.CreateElement("DeltaE");
            nodeDeltaE.InnerText = DeltaE.ToString("F2", Culture.USCultInfo);
            nodeTolerance.AppendChild(nodeDeltaE);

            XmlElement nodeDeltaEFormula = doc.CreateElement("DeltaEFormula");
            nodeDeltaEFormula.InnerText = DeltaEFormula.ToString();
            nodeTolerance.AppendChild(nodeDeltaEFormula);

            // Written for every type, though Equals only looks at CMY for BAL.
            XmlElement nodeCMY = doc.CreateElement("CMY");
            nodeCMY.InnerText = CMY.ToString();
            nodeTolerance.AppendChild(nodeCMY);

            // The DotGains element is always written, even when empty, and an empty element
            // reloads as an empty array.
            XmlElement nodeDotGains = doc.CreateElement("DotGains");
            for (int i = 0; i < m_dotGain.Length; i++)
            {
                XmlElement nodeDotGain = doc.CreateElement("DotGain");

                // Always writes delta E and the Lab fields, so reloading reads them back instead
                // of recomputing them; the density field is not written.
                nodeDotGain.InnerText =
                    m_dotGain[i].percent.ToString("F2", Culture.USCultInfo) + ","
                    + m_dotGain[i].gainTgt.ToString("F2", Culture.USCultInfo) + ","
                    + m_dotGain[i].gainTol.ToString("F2", Culture.USCultInfo) + ","
                    + m_dotGain[i].deltaE.ToString("F2", Culture.USCultInfo) + ","
                    + ColorLib.LabToString(m_dotGain[i].lab);

                nodeDotGains.AppendChild(nodeDotGain);
            }
            nodeTolerance.AppendChild(nodeDotGains);

            return nodeTolerance;
        }

        private ToleranceType m_tolType = ToleranceType.C;
        /// <summary>
        /// The type of tolerance.
        /// </summary>
        public ToleranceType ToleranceType
        {
            get
            {
                return m_tolType;
            }
            set
            {
                m_tolType = value;
            }
        }

        private double m_density;

        public double Density
        {
            get
            {
                return m_density;
            }
            set
            {
                m_density = value;
            }
        }

        private FilterType m_density_status = FilterType.STATUS_T_FILTER;
        public FilterType DensityStatus
        {
            get
            {
                return m_density_status;
            }
            set
            {
                m_density_status = value;
            }
        }

        private double m_minD;

        public double MinD
        {
            get
            {
                return m_minD;
            }
            set
            {
                m_minD = value;
            }
        }

        private double m_maxD;

        public double MaxD
        {
            get
            {
                return m_maxD;
            }
            set
            {
                m_maxD = value;
            }
        }

        /// <summary>
        /// Illuminant and Observer are stored inside this Lab, so replacing Lab replaces them as
        /// well.
        /// </summary>
        private Lab m_lab;

        public Lab Lab
        {
            get
            {
                return m_lab;
            }
            set
            {
                m_lab = value;
            }
        }

        private double m_deltaE;

        public double DeltaE
        {
            get
            {
                return m_deltaE;
            }
            set
            {
                m_deltaE = value;
            }
        }

        private DeltaEFormulaType m_deltaE_formula;

        public DeltaEFormulaType DeltaEFormula
        {
            get
            {
                return m_deltaE_formula;
            }
            set
            {
                m_deltaE_formula = value;
            }
        }

        private DotGain[] m_dotGain;

        /// <summary>
        /// The setter copies into a new array, so later changes to the passed array do not reach
        /// this object, and a null value throws. The getter returns the stored array itself, so
        /// callers can change its elements in place.
        /// </summary>
        public DotGain[] DotGain
        {
            get
            {
                return m_dotGain;
            }
            set
            {
                m_dotGain = new DotGain[value.Length];
                value.CopyTo(m_dotGain, 0);
            }
        }

        /// <summary>
        /// Pass-through to the Lab; both get and set need Lab to be assigned.
        /// </summary>
        public IlluminantType Illuminant
        {
            get
            {
                return m_lab.Illuminant;
            }
            set
            {
                m_lab.Illuminant = value;
            }
        }

        public ObserverType Observer
        {
            get
            {
                return m_lab.Observer;
            }
            set
            {
                m_lab.Observer = value;
            }
        }

        // Balance Tolerance
        private CMY m_CMY;

        public CMY CMY
        {
            get
            {
                return m_CMY;
            }
            set
            {
                m_CMY = value;
            }
        }

        /// <summary>
        /// Three elements after init; it is not saved, copied or compared.
        /// </summary>
        private double[] m_deltaLab;

        public double[] DeltaLab
        {
            get
            {
                return m_deltaLab;
            }
            set
            {
                m_deltaLab = value;
            }
        }

        private object m_tviCurve;

        public object TVICurve
        {
            get
            {
                return m_tviCurve;
            }
            set
            {
                m_tviCurve = value;
            }
        }

        /// <summary>
        /// This and the other average/max delta fields are stored values only; nothing in this
        /// class computes, saves or compares them.
        /// </summary>
        private double m_avgDeltaCH;

        public double AvgDeltaCH
        {
            get
            {
                return m_avgDeltaCH;
            }
            set
            {
                m_avgDeltaCH = value;
            }
        }

        private double m_maxDeltaCH;

        public double MaxDeltaCH
        {
            get
            {
                return m_maxDeltaCH;
            }
            set
            {
                m_maxDeltaCH = value;
            }
        }

        private double m_avgDeltaL;

        public double AvgDeltaL
        {
            get
            {
                return m_avgDeltaL;
            }
            set
            {
                m_avgDeltaL = value;
            }
        }

        private double m_maxDeltaL;

        public double MaxDeltaL
        {
            get
            {
                return m_maxDeltaL;
            }
            set
            {
                m_maxDeltaL = value;
            }
        }

        // New Dot Gain Methods
        public double findDotGainTarget(
                double dotPercent)
        {

            // Linear search by exact double equality, so 50 matches only an entry stored as
            // exactly 50, and the first match wins if percents repeat. Returns 0 when nothing
            // matches, which looks the same as a real target of 0.
            for (int i = 0; i < DotGain.Length; i++)
            {
                if (dotPercent == DotGain[i].percent)
                {
                    return DotGain[i].gainTgt;
                }
            }

            return 0;
        }

        public double findDotGainTolerance(
                double dotPercent)
        {

            // Same exact-match search as the target lookup, returning the gain tolerance or 0.
            for (int i = 0; i < DotGain.Length; i++)
            {
                if (dotPercent == DotGain[i].percent)
                {
                    return DotGain[i].gainTol;
                }
            }

            return 0;
        }

        public Lab findDotGainLab(
                double dotPercent)
        {

            // A missing percent returns a new Lab with IsValid false rather than null, so callers
            // should check IsValid.
            for (int i = 0; i < DotGain.Length; i++)
            {
                if (dotPercent == DotGain[i].percent)
                {
                    return DotGain[i].lab;
                }
            }

            return new Lab
                {
                    IsValid = false
            };
        }

        public double findDotGainDensity(
                double dotPercent)
        {

            // No constructor or dot gain builder here sets density, so this returns 0 unless a
            // caller wrote it through the DotGain array.
            for (int i = 0; i < DotGain.Length; i++)
            {
                if (dotPercent == DotGain[i].percent)
                {
                    return DotGain[i].density;
                }
            }

            // percent is not defined in this tolerance.
            return 0;
        }

        public double findDotGainDeltaE(
                double dotPercent)
        {

            // The per-step limit defaults to the tolerance's DeltaE when the step is created.
            for (int i = 0; i < DotGain.Length; i++)
            {
                if (dotPercent == DotGain[i].percent)
                {
                    return DotGain[i].deltaE;
                }
            }

            // percent is not defined in this tolerance.
            return 0;
        }

        public static double DefaultDotGain(
                ToleranceType type)
        {
            // Every branch and the fallthrough yield 20, so the result is 20 for any type.
            double gain = 20;

            if (type == ToleranceType.C)
            {
                gain = 20;
            }
            else if (type == ToleranceType.M)
            {
                gain = 20;
            }
            else if (type == ToleranceType.Y)
            {
                gain = 20;
            }
            else if (type == ToleranceType.K)
            {
                gain = 20;
            }

            return gain;
        }

        public static double DefaultDotGainTolerance()
        {
            // Fixed gain tolerance given to each new dot gain.
            return 3;
        }

        /// <summary>
        /// Replaces all dot gains with one default entry per percent, in list order: target from
        /// DefaultDotGain, tolerance 3, delta E from DeltaE, and a Lab derived from the current
        /// Lab. Each list element must be a boxed double, because a boxed int makes the unboxing
        /// cast throw InvalidCastException. An empty list leaves no dot gains.
        /// </summary>
        public void setDefaultDotPercents(
                ArrayList dotPercents)
        {
            int numPercents = dotPercents.Count;
            // Assigned through the setter, which copies the fresh array into m_dotGain; the loop
            // then fills m_dotGain directly.
            DotGain = new DotGain[numPercents];

            for (int i = 0; i < m_dotGain.Length; i++)
            {
                m_dotGain[i].percent = (double)dotPercents[i];
                m_dotGain[i].gainTgt = DefaultDotGain(ToleranceType);
                m_dotGain[i].gainTol = DefaultDotGainTolerance();
                m_dotGain[i].deltaE = DeltaE;
                m_dotGain[i].lab = ColorLib.UpdateLabFromDotPercent(Lab, m_dotGain[i].percent);
            }
        }

        /// <summary>
        /// Recomputes each step's Lab from the current Lab while keeping targets, tolerances and
        /// delta E; call it after changing Lab.
        /// </summary>
        public void setDefaultDotPercentLabs()
        {
            for (int i = 0; i < m_dotGain.Length; i++)
            {
                m_dotGain[i].lab = ColorLib.UpdateLabFromDotPercent(Lab, m_dotGain[i].percent);
            }
        }

        /// <summary>
        /// Rebuilds the dot gains to follow dotPercents in its order. A percent already present
        /// (exact match) keeps its target, tolerance and delta E, with Lab recomputed only when
        /// inkChanged; a new percent gets the same defaults as setDefaultDotPercents; percents no
        /// longer listed are dropped. For example, existing 25 and 50 with list 50, 75 gives 50 as
        /// before and 75 with target 20 and tolerance 3.
        /// </summary>
        public void updateDotPercents(
                ArrayList dotPercents,
                bool inkChanged)
        {

            int numPercents = dotPercents.Count;

            // Built into a separate array so lookups against the old entries keep working until
            // the swap at the end.
            DotGain[] newDotGain = new DotGain[numPercents];

            for (int i = 0; i < numPercents; i++)
            {
                bool found = false;

                for (int j = 0; j < m_dotGain.Length; j++)
                {
                    if (m_dotGain[j].percent == (double)dotPercents[i])
                    {
                        // Fields are copied one by one, so density is not carried over and kept
                        // entries end with density 0.
                        newDotGain[i].percent = m_dotGain[j].percent;
                        newDotGain[i].gainTgt = m_dotGain[j].gainTgt;
                        newDotGain[i].gainTol = m_dotGain[j].gainTol;
                        newDotGain[i].deltaE = m_dotGain[j].deltaE;
                        if (inkChanged)
                        {
                            // Need to update lab when ink color changes.
                            newDotGain[i].lab = ColorLib.UpdateLabFromDotPercent(Lab, m_dotGain[j].percent);
                        }
                        else
                        {
                            newDotGain[i].lab = m_dotGain[j].lab;
                        }
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    // The unboxing cast needs a boxed double here too.
                    newDotGain[i].percent = (double)dotPercents[i];
                    newDotGain[i].gainTgt = DefaultDotGain(ToleranceType);
                    newDotGain[i].gainTol = DefaultDotGainTolerance();
                    newDotGain[i].deltaE = DeltaE;
                    newDotGain[i].lab = ColorLib.UpdateLabFromDotPercent(Lab, newDotGain[i].percent);
                }

            }

            // Assigns the field directly, skipping the setter's copy.
            m_dotGain = newDotGain;
        }
    }
}
