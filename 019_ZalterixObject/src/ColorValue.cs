/*
 * Defines serialisable value objects for colour measurements and the comparisons between them. A
 * ColorValue holds one measurement. Its ColorValueType tag says which representation property
 * carries the data: CIELab, reflectance spectrum, density, RGB, CMYK plus spot colours, TVI curve
 * or trap. ColorValueCompare first checks that the tags and the measurement specifications agree,
 * then hands off to the compare method for the tagged representation. Most of the smaller types
 * follow one pattern: init sets Id to -1 and fills defaults, and the copy constructors run init,
 * then copy, then copy their own fields. DeviceCalibration stores instrument status and reads
 * pass/warning/fail marks from a comma-separated result string. FileInfo pairs a header object
 * with a stream for streamed service messages.
 */
using Zalterix.ColorLibrary;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Zalterix.Object
{
    /// <summary>
    /// Each constructor fills only the slot that matches the tag it sets and leaves the other slots
    /// at the defaults from init. Comparison looks only at the slot named by the tag, so values in
    /// the other slots do not affect equality.
    /// </summary>
    [DataContract]
    public class ColorValue : Base
    {
        [DataMember]
        public ColorValueType ColorValueType { set; get; }

        [DataMember]
        public ColorSpecification ColorSpecification { set; get; }

        [DataMember]
        public ColorHTML ColorHTML { set; get; }

        [DataMember]
        public ColorCMYKPlusN ColorCMYKPlusN { set; get; }

        [DataMember]
        public ColorCIELab ColorCIELab { set; get; }

        [DataMember]
        public ReflectanceSpectrum ReflectanceSpectrum { set; get; }

        [DataMember]
        public ColorDensity ColorDensity { set; get; }

        [DataMember]
        public ColorTVI ColorTVI { set; get; }

        /// <summary>
        /// A plain double rather than an object, so it can never be null, and ColorValueCompare
        /// compares it exactly with no rounding.
        /// </summary>
        [DataMember]
        public double ColorTrap { set; get; }

        #region Constructors
        /// <summary>
        /// Every constructor runs this first, so each representation property starts as a new
        /// default object rather than null. A constructor then needs to set only the tag and the
        /// one slot it fills.
        /// </summary>
        void init()
        {
            this.Id = -1;
            this.ColorValueType = ColorValueType.Undefined;
            this.ColorSpecification = new ColorSpecification();
            this.ColorHTML = new ColorHTML();
            this.ColorCMYKPlusN = new ColorCMYKPlusN();
            this.ColorCIELab = new ColorCIELab();
            this.ReflectanceSpectrum = new ReflectanceSpectrum();
            this.ColorDensity = new ColorDensity();
            this.ColorTVI = new ColorTVI();
            this.ColorTrap = 0;
        }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ColorValue()
        {
            init();
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="inCopy"></param>
        public ColorValue(ColorValue inCopy)
        {
            // init runs first so every property has a default before the source values overwrite
            // it. Nested objects are rebuilt through their own copy constructors, so the new value
            // holds new instances rather than the source's. The ColorHTML, ColorCIELab and
            // ColorDensity copy constructors read members of their argument, so those properties
            // of inCopy must not be null.
            init();
            copy(inCopy);
            ColorValueType = inCopy.ColorValueType;
            this.ColorSpecification = new ColorSpecification(inCopy.ColorSpecification);
            this.ColorHTML = new ColorHTML(inCopy.ColorHTML);
            this.ColorCMYKPlusN = new ColorCMYKPlusN(inCopy.ColorCMYKPlusN);
            this.ColorCIELab = new ColorCIELab(inCopy.ColorCIELab);
            this.ReflectanceSpectrum = new ReflectanceSpectrum(inCopy.ReflectanceSpectrum);
            this.ColorDensity = new ColorDensity(inCopy.ColorDensity);
            this.ColorTVI = new ColorTVI(inCopy.ColorTVI);
            this.ColorTrap = inCopy.ColorTrap;
        }
        /// <summary>
        /// This constructor and the typed ones after it store the passed ColorSpecification by
        /// reference, and likewise any component object passed in. Later edits the caller makes to
        /// those objects show through this value; use the copy constructor to get an independent
        /// one.
        /// </summary>
        public ColorValue(ColorSpecification MyColorSpecification, ColorCIELab MyLab)
        {
            init();
            this.ColorValueType = ColorValueType.Lab;
            this.ColorSpecification = MyColorSpecification;
            this.ColorCIELab = MyLab;
        }
        public ColorValue(ColorSpecification MyColorSpecification, ReflectanceSpectrum MyReflectanceSpectrum)
        {
            init();
            ColorValueType = ColorValueType.Ref31;
            this.ColorSpecification = MyColorSpecification;
            this.ReflectanceSpectrum = MyReflectanceSpectrum;
        }
        /// <summary>
        /// Builds a new ColorDensity from the number and filter, so only the specification is
        /// shared with the caller. For example, density 1.45 with no filter argument gives Density
        /// 1.45 and Filter NONE_FILTER.
        /// </summary>
        public ColorValue(ColorSpecification MyColorSpecification, double density, FilterType filter = FilterType.NONE_FILTER)
        {
            init();
            this.ColorValueType = ColorValueType.Density;
            this.ColorSpecification = MyColorSpecification;
            ColorDensity myDensity = new ColorDensity();
            myDensity.Density = density;
            myDensity.Filter = filter;
            this.ColorDensity = myDensity;
        }
        /// <summary>
        /// Color is a struct, so it is copied into the ColorHTML that init created. Note that the
        /// tag is RGB even though the slot is ColorHTML.
        /// </summary>
        public ColorValue(ColorSpecification MyColorSpecification, Color MyColor)
        {
            init();
            this.ColorValueType = ColorValueType.RGB;
            this.ColorSpecification = MyColorSpecification;
            this.ColorHTML.Color = MyColor;
        }
        public ColorValue(ColorSpecification MyColorSpecification, ColorCMYKPlusN MyColorCMYKPlusN)
        {
            init();
            this.ColorValueType = ColorValueType.CMYKPlusN;
            this.ColorSpecification = MyColorSpecification;
            this.ColorCMYKPlusN = MyColorCMYKPlusN;
        }
        public ColorValue(ColorSpecification MyColorSpecification, ColorTVI MyColorTVI)
        {
            init();
            this.ColorValueType = ColorValueType.TVI;
            this.ColorSpecification = MyColorSpecification;
            this.ColorTVI = MyColorTVI;
        }
        /// <summary>
        /// Only Density and Trap take the number. For any other type the tag is set but value is
        /// ignored, so type Lab with value 50 yields a Lab-tagged value whose ColorCIELab is still
        /// 0, 0, 0.
        /// </summary>
        public ColorValue(ColorSpecification MyColorSpecification, ColorValueType type, double value)
        {
            init();
            this.ColorValueType = type;
            this.ColorSpecification = MyColorSpecification;
            switch(type)
            {
                case ColorValueType.Density:
                    this.ColorDensity.Density = value;
                    break;
                case ColorValueType.Trap:
                    this.ColorTrap = value;
                    break;
                default:
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Ignores the specification and does not check whether the two tags match. It returns
        /// false only when this value is tagged CMYKPlusN and the CMYK comparison fails; every
        /// other tag returns true whatever inComp holds. For a CMYKPlusN value, inComp must not be
        /// null.
        /// </summary>
        public bool ColorValueCompareOnTheFly(ColorValue inComp)
        {
            bool ret = false;
            if ((ColorValueType == ColorValueType.CMYKPlusN) && (ColorCMYKPlusNCompare(inComp.ColorCMYKPlusN) == false))
            {
                return (false);
            }
            ret = true;
            return (ret);
        }
        /// <summary>
        /// Returns true only when the tags are equal, the specifications match, and the compare for
        /// the tagged representation succeeds. condition holds "differs", so each case stores the
        /// negated compare result. inComp must not be null.
        /// </summary>
        public bool ColorValueCompare(ColorValue inComp)
        {
            bool ret = false;
            if ((ColorValueType == inComp.ColorValueType) && (ColorSpecificationCompare(inComp.ColorSpecification)))
            {
                bool condition = false;
                // Tags with no case here, such as Undefined, leave condition false. Two Undefined
                // values with matching specifications therefore compare equal.
                switch(this.ColorValueType)
                {
                    case ColorValueType.CMYKPlusN:
                    condition = !this.ColorCMYKPlusNCompare(inComp.ColorCMYKPlusN);
                    break;

                    
                    case ColorValueType.Density:
                    condition = !this.ColorDensityCompare(inComp.ColorDensity);
                    break;

                    
                    case ColorValueType.Lab:
                    condition = !this.ColorCIELabCompare(inComp.ColorCIELab);
                    break;

                    
                    case ColorValueType.Ref31:
                    condition = !this.ReflectanceSpectrumCompare(inComp.ReflectanceSpectrum);
                    break;

                    
                    case ColorValueType.RGB:
                    condition = !this.ColorHTMLCompare(inComp.ColorHTML);
                    break;

                    
                    case ColorValueType.Trap:
                    condition = this.ColorTrap != inComp.ColorTrap;
                    break;

                    
                    case ColorValueType.TVI:
                    condition = !this.ColorTVICompare(inComp.ColorTVI);
                    break;


                }
                if (condition)
                {
                    return false;
                }
                ret = true;
            }
            return ret;
        }
        public bool ColorSpecificationCompare(ColorSpecification inComp)
        {
            bool ret = false;
            // A null on either side counts as a match. Otherwise exactly these five fields must be
            // equal, so two specifications that differ only in other members compare as the same.
            if ((this.ColorSpecification == null) || (inComp == null) || ((this.ColorSpecification.IlluminantType == inComp.IlluminantType) && (this.ColorSpecification.MeasurementConditionType == inComp.MeasurementConditionType) && (this.ColorSpecification.ObserverType == inComp.ObserverType) && (this.ColorSpecification.PolarizationFilterType == inComp.PolarizationFilterType) && (this.ColorSpecification.StatusTypeId == inComp.StatusTypeId)))
            {
                ret = true;
            }
            return ret;
        }
        public bool ColorHTMLCompare(ColorHTML inComp)
        {
            bool ret = false;
            // A null on either side counts as a match. Color's == also compares whether a colour
            // is a named colour, so Color.Red and Color.FromArgb(255, 0, 0) count as different
            // here even though their ARGB numbers agree.
            if ((this.ColorHTML == null) || (inComp == null) || (this.ColorHTML.Color == inComp.Color))
            {
                ret = true;
            }
            return ret;
        }
        public bool ColorCMYKPlusNCompare(ColorCMYKPlusN inComp)
        {
            bool ret = false;
            // If either side is null, the method skips to the final true, so a missing CMYK object
            // matches anything. Cyan, magenta, yellow and black are compared exactly, without
            // rounding.
            if ((this.ColorCMYKPlusN != null) && (inComp != null))
            {
                if ((this.ColorCMYKPlusN.Cyan == inComp.Cyan) && (this.ColorCMYKPlusN.Magenta == inComp.Magenta) && (this.ColorCMYKPlusN.Yellow == inComp.Yellow) && (this.ColorCMYKPlusN.Black == inComp.Black))
                {
                    // Only spot indices present in both arrays are compared. With [A 50] here and
                    // [A 50, B 20] in inComp, the extra B is never visited and the result is true;
                    // the same happens in the reverse case because the index guard skips it. Both
                    // SpotColors arrays must be non-null.
                    for (int spotLoop = 0; spotLoop < this.ColorCMYKPlusN.SpotColors.Length; spotLoop++)
                    {
                        if (spotLoop <= (inComp.SpotColors.Length - 1))
                        {
                            if (SpotColorCompare(this.ColorCMYKPlusN.SpotColors[spotLoop], inComp.SpotColors[spotLoop]) == false)
                            {
                                return (ret);
                            }
                        }
                    }
                }
                else
                {
                    return (ret);
                }
            }
            ret = true;
            return (ret);
        }
        public bool SpotColorCompare(ColorCMYKPlusNSpotColor thisSpotColor, ColorCMYKPlusNSpotColor inComp)
        {
            bool ret = false;
            // A null spot on either side counts as a match. Otherwise Name and Percentage must
            // both be equal exactly.
            if ((thisSpotColor == null) || (inComp == null) || ((thisSpotColor.Name == inComp.Name) && (thisSpotColor.Percentage == inComp.Percentage)))
            {
                ret = true;
            }
            return (ret);
        }
        public bool ColorCIELabCompare(ColorCIELab inComp)
        {
            bool ret = false;
            // Each channel is rounded to one decimal before comparing, using Math.Round's default
            // round-half-to-even. So L 50.04 and 49.96 both become 50.0 and match, while 50.04 and
            // 50.06 become 50.0 and 50.1 and differ.
            if ((this.ColorCIELab == null) || (inComp == null) ||
                ((Math.Round(this.ColorCIELab.L, 1) == Math.Round(inComp.L, 1)) &&
                 (Math.Round(this.ColorCIELab.A, 1) == Math.Round(inComp.A, 1)) &&
                 (Math.Round(this.ColorCIELab.B, 1) == Math.Round(inComp.B, 1))))
            {
                ret = true;
            }
            return ret;
        }
        public bool ReflectanceSpectrumCompare(ReflectanceSpectrum inComp)
        {
            // If either spectrum is null, the loop is skipped and the method returns true.
            if (this.ReflectanceSpectrum != null && inComp != null)
            {
                for (int k = 0; k < this.ReflectanceSpectrum.Values.Length; k++)
                {
                    // Runs over this spectrum's length, so inComp needs at least as many values.
                    // Values are rounded to two decimals, so 0.4449 and 0.4451 both become 0.44
                    // and match.
                    if (Math.Round(this.ReflectanceSpectrum.Values[k], 2) != Math.Round(inComp.Values[k], 2))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        public bool ColorDensityCompare(ColorDensity inComp)
        {
            bool ret = false;
            // A null on either side counts as a match. Only Density is compared, so the same
            // density read through different filters counts as equal.
            if ((this.ColorDensity == null) || (inComp == null) || (this.ColorDensity.Density == inComp.Density))
            {
                ret = true;
            }
            return ret;
        }
        public bool ColorTVICompare(ColorTVI inComp)
        {
            bool ret = false;
            // If either curve is null, the method returns true. Otherwise the curve type and name
            // must match before any point is looked at.
            if (this.ColorTVI != null && inComp != null)
            {
                if (this.ColorTVI.CurveType != inComp.CurveType || this.ColorTVI.Name != inComp.Name)
                {
                    return ret;
                }
                // The bound is this curve's point count, so inComp needs at least as many points.
                // Any extra points in inComp are never checked.
                for (int i = 0; i < ColorTVI.Points.Length; i++)
                {
                    // A point counts as different when either x or y differs, so (10,12) against
                    // (10,15) is treated as a mismatch.
                    if (this.ColorTVI.Points[i].x != inComp.Points[i].x ||
                        this.ColorTVI.Points[i].y != inComp.Points[i].y)
                    {
                        return false;
                    }
                }
            }

            ret = true;
            return ret;
        }
    }

    /// <summary>
    /// Color is written by DataContractSerializer. XmlSerializer skips it because of XmlIgnore and
    /// writes the same colour through Argb instead.
    /// </summary>
    [DataContract]
    public class ColorHTML : Base
    {
        [DataMember]
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color Color { set; get; }

        /// <summary>The colour as ARGB in XML (books come as XML), which cannot hold a Color.</summary>
        [System.Xml.Serialization.XmlElement("Color")]
        public int Argb { get => Color.ToArgb(); set => Color = Color.FromArgb(value); }

        void init()
        {
            Id = -1;
            // new Color() is Color.Empty, whose ToArgb is 0. An unset ColorHTML therefore writes 0
            // as its Color element in XML.
            Color = new Color();
        }
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ColorHTML()
        {
            init();
        }
        public ColorHTML(System.Drawing.Color color)
        {
            init();
            this.Color = color;
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="inCopy"></param>
        public ColorHTML(ColorHTML inCopy)
        {
            init();
            copy(inCopy);
            // Rebuilds the colour with alpha forced to 255 and the source's red, green and blue. A
            // source of ARGB (128, 10, 20, 30) becomes (255, 10, 20, 30), and the copy is never a
            // named colour even if the source was.
            Color = Color.FromArgb(255, inCopy.Color);
        }
        #endregion
    }
    /// <summary>
    /// Plain L, a, b triple. ColorValue compares it after rounding each channel to one decimal.
    /// </summary>
    [DataContract]
    public class ColorCIELab : Base
    {
        [DataMember]
        public double L { set; get; }
        [DataMember]
        public double A { set; get; }
        [DataMember]
        public double B { set; get; }
        void init()
        {
            Id = -1;
            L = 0;
            A = 0;
            B = 0;
        }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ColorCIELab()
        {
            init();
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="inCopy"></param>
        public ColorCIELab(ColorCIELab inCopy)
        {
            init();
            copy(inCopy);
            L = inCopy.L;
            A = inCopy.A;
            B = inCopy.B;
        }
        public ColorCIELab(double l, double a, double b)
        {
            init();
            L = l;
            A = a;
            B = b;
        }
    }
    /// <summary>
    /// Filter is stored alongside Density, but ColorDensityCompare does not look at it.
    /// </summary>
    [DataContract]
    public class ColorDensity : Base
    {
        [DataMember]
        public double Density { set; get; }
        [DataMember]
        public FilterType Filter { set; get; }

        void init()
        {
            Id = -1;
            Density = 0;
            Filter = FilterType.NONE_FILTER;
        }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ColorDensity()
        {
            init();
        }
        public ColorDensity(double d, FilterType filter = FilterType.NONE_FILTER)
        {
            init();
            Density = d;
            Filter = filter;
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="inCopy"></param>
        public ColorDensity(ColorDensity inCopy)
        {
            init();
            copy(inCopy);
            Density = inCopy.Density;
            Filter = inCopy.Filter;
        }
    }
    /// <summary>
    /// Thirty-one numeric slots plus a name and specification, all reset by init. Unlike its
    /// neighbours, it has no copy constructor.
    /// </summary>
    [DataContract]
    public class ColorObjectScan : Base
    {
        [DataMember]
        public ColorObjectType ObjectType { set; get; }

        [DataMember]
        public String Name { set; get; }

        [DataMember]
        public ColorSpecification ColorSpecification { set; get; }

        [DataMember]
        public Double Value1 { set; get; }

        [DataMember]
        public Double Value2 { set; get; }

        [DataMember]
        public Double Value3 { set; get; }

        [DataMember]
        public Double Value4 { set; get; }

        [DataMember]
        public Double Value5 { set; get; }

        [DataMember]
        public Double Value6 { set; get; }

        [DataMember]
        public Double Value7 { set; get; }

        [DataMember]
        public Double Value8 { set; get; }

        [DataMember]
        public Double Value9 { set; get; }

        [DataMember]
        public Double Value10 { set; get; }

        [DataMember]
        public Double Value11 { set; get; }

        [DataMember]
        public Double Value12 { set; get; }

        [DataMember]
        public Double Value13 { set; get; }

        [DataMember]
        public Double Value14 { set; get; }

        [DataMember]
        public Double Value15 { set; get; }

        [DataMember]
        public Double Value16 { set; get; }

        [DataMember]
        public Double Value17 { set; get; }

        [DataMember]
        public Double Value18 { set; get; }

        [DataMember]
        public Double Value19 { set; get; }

        [DataMember]
        public Double Value20 { set; get; }

        [DataMember]
        public Double Value21 { set; get; }

        [DataMember]
        public Double Value22 { set; get; }

        [DataMember]
        public Double Value23 { set; get; }

        [DataMember]
        public Double Value24 { set; get; }

        [DataMember]
        public Double Value25 { set; get; }

        [DataMember]
        public Double Value26 { set; get; }

        [DataMember]
        public Double Value27 { set; get; }

        [DataMember]
        public Double Value28 { set; get; }

        [DataMember]
        public Double Value29 { set; get; }

        [DataMember]
        public Double Value30 { set; get; }

        [DataMember]
        public Double Value31 { set; get; }

        void init()
        {
            this.Id = -1;
            this.ObjectType = ColorObjectType.Undefined;
            this.Name = String.Empty;
            // Starts with its own new specification, so a fresh scan never has a null
            // ColorSpecification.
            this.ColorSpecification = new ColorSpecification();
            this.Value1 = 0;
            this.Value2 = 0;
            this.Value3 = 0;
            this.Value4 = 0;
            this.Value5 = 0;
            this.Value6 = 0;
            this.Value7 = 0;
            this.Value8 = 0;
            this.Value9 = 0;
            this.Value10 = 0;
            this.Value11 = 0;
            this.Value12 = 0;
            this.Value13 = 0;
            this.Value14 = 0;
            this.Value15 = 0;
            this.Value16 = 0;
            this.Value17 = 0;
            this.Value18 = 0;
            this.Value19 = 0;
            this.Value20 = 0;
            this.Value21 = 0;
            this.Value22 = 0;
            this.Value23 = 0;
            this.Value24 = 0;
            this.Value25 = 0;
            this.Value26 = 0;
            this.Value27 = 0;
            this.Value28 = 0;
            this.Value29 = 0;
            this.Value30 = 0;
            this.Value31 = 0;
        }
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ColorObjectScan()
        {
            init();
        }
        #endregion
    }
    /// <summary>
    /// Has no init or constructor, so Id is not set to -1 here and every string starts as null
    /// rather than empty.
    /// </summary>
    [DataContract]
    public class Contact : Base
    {
        [DataMember]
        public String FirstName { set; get; }
        [DataMember]
        public String LastName { set; get; }
        [DataMember]
        public String Phone { set; get; }
        [DataMember]
        public String Email { set; get; }
        [DataMember]
        public String Notes { set; get; }
    }
    /// <summary>
    /// Three independent doubles, all 0 after default construction and copied field by field by the
    /// copy constructor.
    /// </summary>
    [DataContract]
    public class DeltaCustom : Base
    {
        [DataMember]
        public double DeltaDensity { set; get; }
        [DataMember]
        public double DeltaDotGain { set; get; }
        [DataMember]
        public double DeltaTrap { set; get; }
        void init()
        {
            Id = -1;
            DeltaDensity = 0;
            DeltaDotGain = 0;
            DeltaTrap = 0;
        }
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DeltaCustom()
        {
            init();
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="inCopy"></param>
        public DeltaCustom(DeltaCustom inCopy)
        {
            init();
            copy(inCopy);
            DeltaDensity = inCopy.DeltaDensity;
            DeltaDotGain = inCopy.DeltaDotGain;
            DeltaTrap = inCopy.DeltaTrap;
        }
        #endregion
    }
    /// <summary>
    /// DeltaCIELabType stays NOT_VALID and StandardRef stays empty until a caller sets them.
    /// </summary>
    [DataContract]
    public class DeltaCIELab : Base
    {
        [DataMember]
        public String StandardRef { set; get; }
        [DataMember]
        public double Value { set; get; }
        [DataMember]
        public DeltaEFormulaType DeltaCIELabType { set; get; }
        void init()
        {
            Id = -1;
            StandardRef = string.Empty;
            Value = 0;
            DeltaCIELabType = DeltaEFormulaType.NOT_VALID;
        }
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DeltaCIELab()
        {
            init();
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="inCopy"></param>
        public DeltaCIELab(DeltaCIELab inCopy)
        {
            init();
            copy(inCopy);
            StandardRef = inCopy.StandardRef;
            Value = inCopy.Value;
            DeltaCIELabType = inCopy.DeltaCIELabType;
        }
        #endregion
    }
    /// <summary>
    /// Element type of the SpotColors arrays walked by ColorValue.ColorCMYKPlusNCompare, which
    /// matches entries by position, Name and exact Percentage.
    /// </summary>
    [DataContract]
    public class ColorCMYKPlusNSpotColor : Base
    {
        [DataMember]
        public String Name { set; get; }
        [DataMember]
        public Double Percentage { set; get; }
        void init()
        {
            Id = -1;
            Name = string.Empty;
            Percentage = 0;
        }
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ColorCMYKPlusNSpotColor()
        {
            init();
        }
        public ColorCMYKPlusNSpotColor(string name, double percentage)
        {
            init();
            Name = name;
            Percentage = percentage;
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="inCopy"></param>
        public ColorCMYKPlusNSpotColor(ColorCMYKPlusNSpotColor inCopy)
        {
            init();
            copy(inCopy);
            Name = inCopy.Name;
            Percentage = inCopy.Percentage;
        }
        #endregion
    }
    [DataContract]
    public class DeviceCalibration : Base
    {
        #region constants
        public enum SpectroCheckResultType { None, Pass, Warning, Fail };
        public const string SC_COLORNAME_WHITE = "White";
        public const string SC_COLORNAME_PALE_GRAY = "Pale_Gray";
        public const string SC_COLORNAME_MID_GRAY = "Mid_Grey";
        public const string SC_COLORNAME_DARK_GRAY = "Dark_Gray";
        public const string SC_COLORNAME_DEEP_PINK = "Deep_Pink";
        public const string SC_COLORNAME_GREEN = "Green";
        public const string SC_COLORNAME_CYAN = "Cyan";
        public const string SC_COLORNAME_UV_WHITE = "UV_White";
        public const string SC_COLORNAME_OVERALL = "Overall";

        /// <summary>
        /// Equals the number of SC_COLOR_* fields below; SC_COLORNAME_OVERALL has no colour of its
        /// own.
        /// </summary>
        public const int SC_RESULT_COLORS = 8;
        /// <summary>
        /// These are static fields rather than const because Color is a struct and cannot be a
        /// compile-time constant.
        /// </summary>
        public static Color SC_COLOR_WHITE = Color.WhiteSmoke;
        public static Color SC_COLOR_PALE_GRAY = Color.Gainsboro;
        public static Color SC_COLOR_MID_GRAY = Color.DarkGray;
        public static Color SC_COLOR_DARK_GRAY = Color.DimGray;
        public static Color SC_COLOR_DEEP_PINK = Color.Firebrick;
        public static Color SC_COLOR_GREEN = Color.Green;
        public static Color SC_COLOR_CYAN = Color.DodgerBlue;
        public static Color SC_COLOR_UV_WHITE = Color.White;
        #endregion
        [DataMember]
        public string SerialNumber { set; get; }
        [DataMember]
        public DateTime LastCalibrationDate { set; get; }
        [DataMember]
        public int CalibrationInterval { set; get; }
        [DataMember]
        public int MinutesSinceCalibrated { set; get; }
        [DataMember]
        public DateTime SpectroCheckDate { set; get; }
        [DataMember]
        public string SpectroCheckUserName { set; get; }
        [DataMember]
        public string SpectroCheckResults { set; get; }
        [DataMember]
        public string GroupName { set; get; }
        [DataMember]
        public string DeviceName { set; get; }
        [DataMember]
        public DateTime NextServiceDate { set; get; }
        [DataMember]
        public string FirmwareVersion { set; get; }
        /// <summary>
        /// A fixed sentinel date. A new DateTime is returned on each call, but DateTime compares by
        /// value, so equality checks against it still work.
        /// </summary>
        public static DateTime InvalidDateTime { get { return new DateTime(2017, 1, 1); } }
        /// <summary>
        /// True only for dates strictly after the sentinel, so the sentinel itself and a default
        /// DateTime both count as invalid.
        /// </summary>
        public static bool IsDateTimeValid(DateTime dateTime) { return (dateTime.CompareTo(DeviceCalibration.InvalidDateTime) > 0); }
        #region Constructors
        /// <summary>
        /// CalibrationInterval and MinutesSinceCalibrated are not touched here and stay at their
        /// int default of 0. All three dates start at the sentinel, so IsDateTimeValid reports them
        /// unset.
        /// </summary>
        public void init()
        {
            Id = -1;
            this.SerialNumber = string.Empty;
            this.LastCalibrationDate = DeviceCalibration.InvalidDateTime;
            this.SpectroCheckDate = DeviceCalibration.InvalidDateTime;
            this.SpectroCheckUserName = string.Empty;
            this.SpectroCheckResults = string.Empty;
            this.GroupName = string.Empty;
            this.DeviceName = string.Empty;
            this.NextServiceDate = DeviceCalibration.InvalidDateTime;
            this.FirmwareVersion = string.Empty;
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public DeviceCalibration()
        {
            init();
        }
        #endregion
        /// <summary>
        /// Splits the results on commas, and the first entry that starts with the prefix decides
        /// the outcome. If that entry holds none of the marks, the loop breaks and later entries
        /// are not searched. Returns None when nothing matches. SpectroCheckResults must be
        /// non-null; init makes it empty, and an empty string splits into one empty entry, which
        /// only an empty prefix matches.
        /// </summary>
        public SpectroCheckResultType GetSpectroCheckResult(string resultPrefix)
        {
            string[] newResults = SpectroCheckResults.Split(',');
            for (int i = 0; i < newResults.Length; i++)
            {
                // Both sides are uppercased, but only the entry is trimmed. So " white +" matches
                // prefix "White", while a prefix with a leading space matches nothing.
                if (newResults[i].ToUpper().Trim().StartsWith(resultPrefix.ToUpper()))
                {
                    // The checks run in this order against the untrimmed entry, so an entry
                    // containing both "0" and "-", such as "White -0.3", yields Warning rather
                    // than Fail.
                    if (newResults[i].Contains("+")) return SpectroCheckResultType.Pass;
                    else if (newResults[i].Contains("0")) return SpectroCheckResultType.Warning;
                    else if (newResults[i].Contains("-")) return SpectroCheckResultType.Fail;
                    else break;
                }
            }
            return SpectroCheckResultType.None;
        }
        /// <summary>
        /// Turns one-result-per-line text into the comma-separated form GetSpectroCheckResult
        /// splits. For example, "White +\r\nCyan -" becomes "White +,Cyan -"; a bare "\n" is left
        /// in place. The input must be non-null.
        /// </summary>
        public static string FormatDeviceResultsToCSV(string deviceResults)
        {
            return deviceResults.Replace("\r\n", ",");
        }
    }
    /// <summary>
    /// Does not derive from Base and declares its own Id, with no init, so Id starts at 0 and the
    /// strings start as null.
    /// </summary>
    [DataContract]
    public class Feature
    {
        [DataMember]
        public int Id { set; get; }
        [DataMember]
        public String Name { set; get; }
        [DataMember]
        public String Description { set; get; }
    }
    /// <summary>
    /// Used as a streamed message: ChromaQA travels as a SOAP header, and the stream is the only
    /// body member. In WCF streaming the body can hold nothing but the stream, so any other data
    /// has to go in headers.
    /// </summary>
    [MessageContract]
    [DataContract]
    public class FileInfo : IDisposable
    {
        [MessageHeader(MustUnderstand = true)]
        [DataMember]
        public ChromaQA ChromaQA;
        [MessageBodyMember(Order = 1)]
        [DataMember]
        public System.IO.Stream FileByteStream;
        #region IDisposable Members
        /// <summary>
        /// Closes the stream and clears the field, so a second Dispose call does nothing. After
        /// disposal the stream cannot be read through this object.
        /// </summary>
        public void Dispose()
        {
            if (FileByteStream != null)
            {
                FileByteStream.Close();
                FileByteStream = null;
            }
        }

        #endregion
    }
}
