/*
 * Turns stored drawdown records into flat MainColor rows and compares them, and works out color
 * strength from two reflectance spectra. ColorDrawDown holds one sample: its spectrum, paper,
 * contrast-on-white and contrast-on-black spectra, a ΔE setup and an ordered history of
 * ColorDrawDownMeasurement entries. ToMainColors builds one row for the sample from a standard's
 * settings, then asks each history entry for its own row built from that sample row. The Equals
 * methods and Ref31Equals treat a null or all-zero spectrum as empty and compare values rounded to
 * two decimals. ColorStrength works alone on raw 31-value arrays, using Kubelka–Munk K/S ratios.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Zalterix.ColorLibrary;

namespace Zalterix.Object
{
    #region ColorDrawDownMeasurement
    /// <summary>
    /// One dated snapshot of a drawdown's spectra, kept in ColorDrawDown.Ref31History and turned
    /// into a history MainColor row by ToMainColors.
    /// </summary>
    [DataContract]
    public class ColorDrawDownMeasurement
    {
        [DataMember]
        public DateTime? Date { get; set; }
        [DataMember]
        public ReflectanceSpectrum Ref31 { get; set; }
        [DataMember]
        public IlluminantType SampleIlluminant { get; set; }
        [DataMember]
        public ReflectanceSpectrum SampleOnWhiteRef31 { get; set; }
        [DataMember]
        public ReflectanceSpectrum SampleOnBlackRef31 { get; set; }
        public ColorDrawDownMeasurement() { }
        /// <summary>
        /// Assigns each spectrum reference as is, so the new entry and inCopy hold the same
        /// ReflectanceSpectrum instances.
        /// </summary>
        public ColorDrawDownMeasurement(ColorDrawDownMeasurement inCopy)
        {
            this.Date =inCopy.Date;
            this.Ref31 =inCopy.Ref31;
            this.SampleIlluminant=inCopy.SampleIlluminant;
            this.SampleOnWhiteRef31 =inCopy.SampleOnWhiteRef31;
            this.SampleOnBlackRef31 =inCopy.SampleOnBlackRef31;
        }
        /// <summary>
        /// A null array leaves its spectrum property null; later null checks in ToMainColors and
        /// Ref31IsNullOrEmpty treat that as empty.
        /// </summary>
        public ColorDrawDownMeasurement(DateTime? date, double[] ref31, double[] ref31OnWhite,double[] ref31OnBlack,
            IlluminantType sampleIlluminant = IlluminantType.D65)
        {
            this.Date = date;
            this.SampleIlluminant = sampleIlluminant;
            if (ref31 != null) this.Ref31 = new ReflectanceSpectrum(ref31);
            if (ref31OnWhite != null) this.SampleOnWhiteRef31 = new ReflectanceSpectrum(ref31OnWhite);
            if (ref31OnBlack != null) this.SampleOnBlackRef31 = new ReflectanceSpectrum(ref31OnBlack);
        }
        /// <summary>
        /// Reverses the row shape that ToMainColors writes. The three CSV strings are parsed back
        /// into spectra, and a null string leaves its spectrum null.
        /// </summary>
        public ColorDrawDownMeasurement(MainColor inMainColor)
        {
            // Date stays null when the row has no UtcLastModified, and SampleIlluminant keeps its
            // default when MetamerismIlluminant is null.
            if (inMainColor.UtcLastModified.HasValue) this.Date = inMainColor.UtcLastModified.Value;
            if (inMainColor.MetamerismIlluminant.HasValue) this.SampleIlluminant = 
                    (IlluminantType)inMainColor.MetamerismIlluminant.Value;
            if (inMainColor.Ref31 != null)
            {
                double[] dd = ColorLib.CSVStringToRef31(inMainColor.Ref31);
                this.Ref31 = new ReflectanceSpectrum(dd);
            }
            if (inMainColor.ContrastWhiteRef31 != null)
            {
                double[] dd = ColorLib.CSVStringToRef31(inMainColor.ContrastWhiteRef31);
                this.SampleOnWhiteRef31 = new ReflectanceSpectrum(dd);
            }
            if (inMainColor.ContrastBlackRef31 != null)
            {
                double[] dd = ColorLib.CSVStringToRef31(inMainColor.ContrastBlackRef31);
                this.SampleOnBlackRef31 = new ReflectanceSpectrum(dd);
            }
        }
        /// <summary>
        /// Only the three spectra are compared, each through Ref31Equals, so Date and
        /// SampleIlluminant never affect the result.
        /// </summary>
        public bool Equals(ColorDrawDownMeasurement inCopy)
        {
            if (!ColorDrawDown.Ref31Equals(this.Ref31, inCopy.Ref31)) return false;
            if (!ColorDrawDown.Ref31Equals(this.SampleOnWhiteRef31, inCopy.SampleOnWhiteRef31)) return false;
            if (!ColorDrawDown.Ref31Equals(this.SampleOnBlackRef31, inCopy.SampleOnBlackRef31)) return false;


            return true;
        }
        /// <summary>
        /// Like the parent's version, a missing Illuminant, Observer or DensityFilter falls back to
        /// D50, the 2 degree observer and no filter. DeltaEFormula and the three factors are read
        /// with .Value and no fallback, so it needs sampleColor to have them set whenever Ref31 is
        /// present.
        /// </summary>
        public MainColor[] ToMainColors(MainColor stdColor, MainColor sampleColor, int historyIndex)
        {
            // Only one row is ever added, but an array is returned so the caller can append it the
            // same way it appends other results.
            List<MainColor> colList = new List<MainColor>();
            MainColor drawDownColor = new MainColor();
            // Identity, naming, paper and measuring settings come from the parent sample row, so
            // each history row sits under the same book, standard and sample.
            drawDownColor.BookId = sampleColor.BookId;
            drawDownColor.StandardIndex = sampleColor.StandardIndex;
            drawDownColor.StandardOrigId = sampleColor.StandardOrigId;
            drawDownColor.PantonePaletteId = sampleColor.PantonePaletteId;
            drawDownColor.PantoneColorId = sampleColor.PantoneColorId;
            // The row takes this snapshot's Date, not the sample's time.
            drawDownColor.UtcLastModified = Date;
            drawDownColor.SampleIndex = sampleColor.SampleIndex;
            // historyIndex is the entry's position in Ref31History, so history rows can be told
            // apart and kept in order.
            drawDownColor.SampleHistoryIndex = historyIndex;
            drawDownColor.Name = sampleColor.Name;
            drawDownColor.UserName = sampleColor.UserName;
            drawDownColor.Note = sampleColor.Note;
            drawDownColor.PaperRef31 = sampleColor.PaperRef31;
            drawDownColor.StandardOrigDate = sampleColor.StandardOrigDate;
            drawDownColor.Illuminant = sampleColor.Illuminant;
            drawDownColor.Observer = sampleColor.Observer;
            drawDownColor.MeasureCondition = sampleColor.MeasureCondition;
            drawDownColor.DensityFilter = sampleColor.DensityFilter;
            drawDownColor.DeltaEFormula = sampleColor.DeltaEFormula;
            drawDownColor.DeltaE_LFactor = sampleColor.DeltaE_LFactor;
            drawDownColor.DeltaE_CFactor = sampleColor.DeltaE_CFactor;
            drawDownColor.DeltaE_HFactor = sampleColor.DeltaE_HFactor;
            drawDownColor.DeltaETolerance = sampleColor.DeltaETolerance;

            drawDownColor.AniloxLutId = sampleColor.AniloxLutId;
            drawDownColor.AniloxLutEntryIndex =sampleColor.AniloxLutEntryIndex;

            // The Lab, RGB, density and ΔE values are filled only when this snapshot has a
            // spectrum; otherwise they keep the MainColor defaults.
            if (this.Ref31 != null && this.Ref31.Values != null)
            {
                drawDownColor.Ref31 = ColorLib.Ref31ToCSVString(this.Ref31.Values);
                // Lab is taken under the sample row's illuminant and observer, so the history rows
                // and the sample row share one viewing condition.
                double[] lab = ColorLib.Ref31ToLab(this.Ref31.Values, drawDownColor.Illuminant.HasValue ?
                        (IlluminantType)drawDownColor.Illuminant.Value : IlluminantType.D50,
                        drawDownColor.Observer.HasValue ?
                        (ObserverType)drawDownColor.Observer.Value : ObserverType.CIE_1931);
                drawDownColor.LabL = lab[0]; drawDownColor.LabA = lab[1]; drawDownColor.LabB = lab[2];
                byte[] rgb = ColorLib.LabToRGB(lab[0], lab[1], lab[2]);
                drawDownColor.SetRGB(rgb);
                drawDownColor.Density = ColorLib.Ref31ToDensity(this.Ref31.Values,
                        drawDownColor.DensityFilter.HasValue ? (FilterType)drawDownColor.DensityFilter.Value : FilterType.NONE_FILTER);
                // ΔE is computed only when the standard yields Lab; a standard without Lab leaves
                // DeltaE unset.
                double[] stdLab = stdColor.GetLab();
                if (stdLab != null)
                {
                    // When the sample row comes from ColorDrawDown.ToMainColors, the three factors
                    // and the formula are always set, so these .Value reads succeed there.
                    double[] kFactors = new double[] { drawDownColor.DeltaE_LFactor.Value,
                            drawDownColor.DeltaE_CFactor.Value, drawDownColor.DeltaE_HFactor.Value };
                    drawDownColor.DeltaE = ColorLib.DeltaE(stdLab, lab,
                            (DeltaEFormulaType)drawDownColor.DeltaEFormula.Value, kFactors);
                }
            }

            // The metamerism illuminant comes from the sample row, not from this snapshot's
            // SampleIlluminant.
            drawDownColor.MetamerismIlluminant = sampleColor.MetamerismIlluminant;
            if (this.SampleOnWhiteRef31 != null && this.SampleOnWhiteRef31.Values != null)
                drawDownColor.ContrastWhiteRef31 = ColorLib.Ref31ToCSVString(this.SampleOnWhiteRef31.Values);

            if (this.SampleOnBlackRef31 != null && this.SampleOnBlackRef31.Values != null)
                drawDownColor.ContrastBlackRef31 = ColorLib.Ref31ToCSVString(this.SampleOnBlackRef31.Values);

            colList.Add(drawDownColor);
            return colList.ToArray();
        }
    }
    /// <summary>
    /// Wraps the history list for serialization. XmlArray and XmlArrayItem set the element names
    /// for XmlSerializer, and DataMember covers DataContract serialization.
    /// </summary>
    [DataContract]
    public class ColorDrawDownMeasurementCollection
    {
        [XmlArray("DrawDowns"), XmlArrayItem("DrawDownItem")]
        [DataMember]
        public List<ColorDrawDownMeasurement> DrawDowns { get; set; }
        public ColorDrawDownMeasurementCollection() { }
        /// <summary>
        /// LINQ ToList throws ArgumentNullException on a null array. The parameterless constructor
        /// leaves DrawDowns null.
        /// </summary>
        public ColorDrawDownMeasurementCollection(ColorDrawDownMeasurement[] drawDowns)
        {
            this.DrawDowns = drawDowns.ToList();
        }
    }
    #endregion
    /// <summary>
    /// A measured sample against a standard, with its ΔE settings and an ordered list of earlier
    /// measurements.
    /// </summary>
    [DataContract]
    public class ColorDrawDown : Base
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public ReflectanceSpectrum Ref31 { get; set; }
        /// <summary>
        /// Order matters. Its positions become SampleHistoryIndex values and are compared by
        /// position in Equals.
        /// </summary>
        [DataMember]
        public ColorDrawDownMeasurement[] Ref31History { get; set; }
        [DataMember]
        public ReflectanceSpectrum SamplePaperRef31 { get; set; }
        /// <summary>
        /// Written to MainColor.DeltaETolerance and compared exactly in Equals.
        /// </summary>
        [DataMember]
        public double DeltaETolerance { get; set; }
        [DataMember]
        public DeltaEFormulaType DeltaEFormula { get; set; }
        /// <summary>
        /// Used only when DeltaEFormula is CMC: entry 0 becomes the L factor and entry 1 the C
        /// factor, so it needs at least two entries then.
        /// </summary>
        [DataMember]
        public double[] CMCRatio { get; set; }
        /// <summary>
        /// Used only when DeltaEFormula is CIE2000, as the L, C and H factors in that order, so it
        /// needs three entries then.
        /// </summary>
        [DataMember]
        public double[] DE2000KFactors { get; set; }
        [DataMember]
        public string Note { get; set; }
        [DataMember]
        public DateTime? ClientLastModified { get; set; }
        [DataMember]
        public string UserName { get; set; }
        /// <summary>
        /// Written to MainColor.MetamerismIlluminant as an int.
        /// </summary>
        [DataMember]
        public IlluminantType SampleIlluminant { get; set; }
        [DataMember]
        public ReflectanceSpectrum SampleOnWhiteRef31 { get; set; }
        [DataMember]
        public ReflectanceSpectrum SampleOnBlackRef31 { get; set; }
        /// <summary>
        /// Together with AniloxLutEntryIndex, passed through to the sample row and compared in
        /// Equals; -1 is the constructor default.
        /// </summary>
        [DataMember]
        public int AniloxLutId { get; set; }
        [DataMember]
        public int AniloxLutEntryIndex { get; set; }

        /// <summary>
        /// The defaults make ToMainColors and Equals work on a fresh object: an empty history array
        /// and both factor arrays filled, so their Length reads never meet null.
        /// </summary>
        public ColorDrawDown()
        {
            // -1 is cast to the enum, and ToMainColors writes it back out as the int -1.
            this.SampleIlluminant = (IlluminantType)(-1);
            // Takes local time but marks it Unspecified, so the value carries no time-zone kind.
            this.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            this.Ref31History = new ColorDrawDownMeasurement[0];
            // With a CMC formula these give L factor 2.0 and C factor 1.0; H stays 1.0.
            this.CMCRatio = new double[] { 2.0, 1.0 };
            this.DE2000KFactors = new double[] { 1.0, 1.0, 1.0 };

            this.AniloxLutId = -1;
            this.AniloxLutEntryIndex =-1;
        }
        /// <summary>
        /// Base.copy runs first, then the fields of this class are set.
        /// </summary>
        public ColorDrawDown(ColorDrawDown inCopy)
        {
            this.copy(inCopy);
            this.Name = inCopy.Name;
            // Each spectrum goes through the ReflectanceSpectrum copy constructor, so none of the
            // four is shared by reference here.
            this.Ref31 = new ReflectanceSpectrum(inCopy.Ref31);
            this.SamplePaperRef31 = new ReflectanceSpectrum(inCopy.SamplePaperRef31);
            this.SampleOnWhiteRef31 = new ReflectanceSpectrum(inCopy.SampleOnWhiteRef31);
            this.SampleOnBlackRef31 = new ReflectanceSpectrum(inCopy.SampleOnBlackRef31);
            this.DeltaETolerance = inCopy.DeltaETolerance;
            this.DeltaEFormula = inCopy.DeltaEFormula;
            // Both factor arrays are assigned by reference, so editing an element in either object
            // changes the other.
            this.CMCRatio = inCopy.CMCRatio;
            this.DE2000KFactors = inCopy.DE2000KFactors;
            this.Note = inCopy.Note;
            this.ClientLastModified = inCopy.ClientLastModified;
            this.UserName = inCopy.UserName;
            this.SampleIlluminant = inCopy.SampleIlluminant;
            this.AniloxLutId = inCopy.AniloxLutId;
            this.AniloxLutEntryIndex = inCopy.AniloxLutEntryIndex;

            // Every history entry is rebuilt with the measurement copy constructor, so the arrays
            // are separate but the entries' spectra stay shared.
            this.Ref31History = new ColorDrawDownMeasurement[inCopy.Ref31History.Length];
            for (int i = 0; i < this.Ref31History.Length; i++) this.Ref31History[i] = 
                    new ColorDrawDownMeasurement(inCopy.Ref31History[i]);

        }
        /// <summary>
        /// Two empty spectra are equal, and one empty with one filled are not. Two filled spectra
        /// are compared index by index over ref31's length, each value rounded to two decimals. For
        /// example, 45.123 and 45.118 both round to 45.12 and count as equal, while 45.126 rounds
        /// to 45.13 and does not.
        /// </summary>
        public static bool Ref31Equals(ReflectanceSpectrum inComp, ReflectanceSpectrum ref31)
        {
            // These two checks settle the mixed case before any value is read.
            if (Ref31IsNullOrEmpty(inComp) && !Ref31IsNullOrEmpty(ref31)) return false;
            if (!Ref31IsNullOrEmpty(inComp) && Ref31IsNullOrEmpty(ref31)) return false;

            // When both are empty, this block is skipped and the method returns true.
            if (!Ref31IsNullOrEmpty(ref31) && !Ref31IsNullOrEmpty(inComp))
                for (int i=0; i < ref31.Values.Length; i++)
                {
                    if (Math.Round(ref31.Values[i],2) != Math.Round(inComp.Values[i],2)) return false;
                }
            return true;
        }
        /// <summary>
        /// Null, a null Values array and an all-zero array all count as empty, so a spectrum of 31
        /// zeros equals a missing one.
        /// </summary>
        static bool Ref31IsNullOrEmpty(ReflectanceSpectrum rs)
        {
            if (rs == null) return true;
            if (rs.Values == null) return true;
            for (int i = 0; i < rs.Values.Length; i++)
                if (rs.Values[i] != 0.0) return false;

            return true;
        }
        /// <summary>
        /// Compares the data that defines the sample. ClientLastModified and UserName are not
        /// checked, and spectra are compared through the rounded Ref31Equals.
        /// </summary>
        public bool Equals(ColorDrawDown inComp)
        {
            // Name and Note use string equality, so two nulls are equal and null differs from "".
            if (this.Name != inComp.Name) return false;

            if (this.SampleIlluminant != inComp.SampleIlluminant) return false;

            if (!Ref31Equals(inComp.Ref31, this.Ref31)) return false;
            if (!Ref31Equals(inComp.SamplePaperRef31, this.SamplePaperRef31)) return false;
            if (!Ref31Equals(inComp.SampleOnWhiteRef31, this.SampleOnWhiteRef31)) return false;
            if (!Ref31Equals(inComp.SampleOnBlackRef31, this.SampleOnBlackRef31)) return false;

            // ΔE tolerance and the factor arrays are compared exactly, with no rounding.
            if (this.DeltaETolerance != inComp.DeltaETolerance) return false;
            if (this.DeltaEFormula != inComp.DeltaEFormula) return false;
            // History is compared entry by entry whenever either side holds any entry.
            if (this.Ref31History.Length > 0 || inComp.Ref31History.Length > 0)
            {
                if (this.Ref31History.Length != inComp.Ref31History.Length) return false;
                for (int i = 0; i < this.Ref31History.Length; i++)
                {
                    if (!this.Ref31History[i].Equals(inComp.Ref31History[i])) return false;
                }
            }

            // Both factor arrays are compared in full even when the formula uses neither, so stale
            // factors still make two objects differ.
            if (this.CMCRatio.Length != inComp.CMCRatio.Length) return false;
            for (int i = 0; i < this.CMCRatio.Length; i++)
            {
                if (this.CMCRatio[i] != inComp.CMCRatio[i]) return false;
            }

            if (this.DE2000KFactors.Length != inComp.DE2000KFactors.Length) return false;
            for (int i = 0; i < this.DE2000KFactors.Length; i++)
            {
                if (this.DE2000KFactors[i] != inComp.DE2000KFactors[i]) return false;
            }

            if (this.Note != inComp.Note) return false;

            if (this.AniloxLutId != inComp.AniloxLutId) return false;
            if (this.AniloxLutEntryIndex != inComp.AniloxLutEntryIndex) return false;

            return true;
        }
        /// <summary>
        /// Builds the rows for the standard stdColor: first one row for this sample, then one row
        /// for each history entry in Ref31History order. For example, with two history entries the
        /// result holds three rows, with SampleHistoryIndex 0 and 1 on the last two.
        /// </summary>
        public MainColor[] ToMainColors(MainColor stdColor, int sampleIndex)
        {
            // Book, standard and measuring settings come from the standard row; name, note, user
            // and time come from this sample.
            List<MainColor> colList = new List<MainColor>();
            MainColor sampleColor = new MainColor();
            sampleColor.BookId = stdColor.BookId;
            sampleColor.StandardIndex = stdColor.StandardIndex;
            sampleColor.StandardOrigId = stdColor.StandardOrigId;
            sampleColor.PantonePaletteId = stdColor.PantonePaletteId;
            sampleColor.PantoneColorId = stdColor.PantoneColorId;
            sampleColor.UtcLastModified = ClientLastModified;
            sampleColor.SampleIndex = sampleIndex;
            sampleColor.Name = this.Name;
            sampleColor.UserName = this.UserName;
            sampleColor.Note = this.Note;
            sampleColor.StandardOrigDate = stdColor.StandardOrigDate;
            sampleColor.Illuminant = stdColor.Illuminant;
            sampleColor.Observer = stdColor.Observer;
            sampleColor.MeasureCondition = stdColor.MeasureCondition;
            sampleColor.DensityFilter = stdColor.DensityFilter;
            // The factors start at 1.0. CMC overwrites L and C and leaves H at 1.0, CIE2000
            // overwrites all three, and any other formula keeps 1.0 for each.
            sampleColor.DeltaEFormula = (int)this.DeltaEFormula;
            sampleColor.DeltaE_LFactor = 1.0;
            sampleColor.DeltaE_CFactor = 1.0;
            sampleColor.DeltaE_HFactor = 1.0;
            if (this.DeltaEFormula == DeltaEFormulaType.CMC)
            {
                sampleColor.DeltaE_LFactor = this.CMCRatio[0];
                sampleColor.DeltaE_CFactor = this.CMCRatio[1];
            }
            else if (this.DeltaEFormula == DeltaEFormulaType.CIE2000)
            {
                sampleColor.DeltaE_LFactor = this.DE2000KFactors[0];
                sampleColor.DeltaE_CFactor = this.DE2000KFactors[1];
                sampleColor.DeltaE_HFactor = this.DE2000KFactors[2];
            }
            // Tolerance is stored on the row but not checked here.
            sampleColor.DeltaETolerance = this.DeltaETolerance;

            // Lab, RGB, density and ΔE are filled only when the sample has a spectrum.
            if (this.Ref31 != null && this.Ref31.Values != null)
            {
                double[] dd =this.Ref31.Values;
                sampleColor.Ref31 = ColorLib.Ref31ToCSVString(dd);
                // A missing illuminant falls back to D50 and a missing observer to the 2 degree
                // observer, the same fallbacks the history rows use.
                IlluminantType illumType = (sampleColor.Illuminant.HasValue ? 
                        (IlluminantType)sampleColor.Illuminant.Value : IlluminantType.D50);
                ObserverType observerType = (sampleColor.Observer.HasValue ? 
                        (ObserverType)sampleColor.Observer.Value : ObserverType.CIE_1931);
                double[] lab = ColorLib.Ref31ToLab(dd, illumType, observerType);

                sampleColor.LabL=lab[0]; sampleColor.LabA = lab[1]; sampleColor.LabB = lab[2];

                byte[] rgb = ColorLib.LabToRGB(lab[0], lab[1], lab[2]);
                sampleColor.SetRGB(rgb);

                // A missing density filter means no filter.
                FilterType densityFilter=(sampleColor.DensityFilter.HasValue ? 
                        (FilterType)sampleColor.DensityFilter.Value : FilterType.NONE_FILTER);
                sampleColor.Density = ColorLib.Ref31ToDensity(dd, densityFilter);

                // ΔE against the standard is filled only when the standard can give Lab, using the
                // enum formula directly and the factors set above.
                double[] stdLab = stdColor.GetLab();
                if (stdLab != null)
                {
                    // These .Value reads cannot fail, because all three factors were given values
                    // above.
                    double[] kFactors=new double[]{
                        sampleColor.DeltaE_LFactor.Value, sampleColor.DeltaE_CFactor.Value, sampleColor.DeltaE_HFactor.Value   };
                    sampleColor.DeltaE = ColorLib.DeltaE(stdLab, lab, this.DeltaEFormula, kFactors);
                }
            }

            // Paper spectrum goes into PaperRef31, and history rows copy it from this row.
            if (this.SamplePaperRef31 != null && this.SamplePaperRef31.Values != null)
                sampleColor.PaperRef31 = ColorLib.Ref31ToCSVString(this.SamplePaperRef31.Values);

            // Sets the metamerism illuminant that every history row then copies.
            sampleColor.MetamerismIlluminant = (int)this.SampleIlluminant;
            if (this.SampleOnWhiteRef31 != null && this.SampleOnWhiteRef31.Values != null)
                sampleColor.ContrastWhiteRef31 = ColorLib.Ref31ToCSVString(this.SampleOnWhiteRef31.Values);

            if (this.SampleOnBlackRef31 != null && this.SampleOnBlackRef31.Values != null)
                sampleColor.ContrastBlackRef31 = ColorLib.Ref31ToCSVString(this.SampleOnBlackRef31.Values);

            sampleColor.AniloxLutId = this.AniloxLutId;
            sampleColor.AniloxLutEntryIndex =this.AniloxLutEntryIndex;

            // The sample row is added before the history rows are built, and each history row
            // reads its settings from it.
            colList.Add(sampleColor);

            for (int i = 0; i < this.Ref31History.Length; i++)
            {
                // The loop index becomes the history row's SampleHistoryIndex.
                MainColor[] historyColors = Ref31History[i].ToMainColors(stdColor, sampleColor, i);
                for (int j = 0; j < historyColors.Length; j++)
                    colList.Add(historyColors[j]);

            }

            return colList.ToArray();

        }
    }
    /// <summary>
    /// Measuring setup: illuminant, observer, device, measurement condition and polarization
    /// filter, plus a numeric Identifier.
    /// </summary>
    [DataContract]
    public class ColorSpecification:Base
    {
        [DataMember]
        public IlluminantType IlluminantType { get; set; }
        [DataMember]
        public ObserverType ObserverType { get; set; }
        [DataMember]
        public Device Device { get; set; }
        [DataMember]
        public MeasurementConditionType MeasurementConditionType { get; set; }
        [DataMember]
        public PolarizationFilterType PolarizationFilterType { get; set; }
        [DataMember]
        public long Identifier { get; set; }

        /// <summary>
        /// Every constructor runs this first, so each field has a value even when only some are
        /// then overwritten.
        /// </summary>
        void init()
        {
            this.Id = -1;
            // Uses local-time ticks at construction as the identifier; the copy constructor keeps
            // the source's value instead.
            this.Identifier = DateTime.Now.Ticks;
            this.IlluminantType = IlluminantType.D50;
            this.ObserverType = ObserverType.CIE_1931;
            this.Device = new Device();
            // Builds a default device with a fixed name and Id 1.
            this.Device.Name = "SpectroDens"; this.Device.Id = 1;
            this.MeasurementConditionType = MeasurementConditionType.M1;
            this.PolarizationFilterType = PolarizationFilterType.None;
        }
        public ColorSpecification()
        {
            this.init();
        }
        public ColorSpecification(IlluminantType illum, ObserverType obs, MeasurementConditionType mc)
        {
            this.init();
            this.IlluminantType = illum;
            this.ObserverType = obs;
            this.MeasurementConditionType = mc;
        }
        /// <summary>
        /// A null source leaves the init defaults in place, which include a new Identifier.
        /// </summary>
        public ColorSpecification(ColorSpecification inCopy)
        {
            this.init();
            if (inCopy == null) return;
            // After Base.copy, every field of this class is taken from the source. The device is
            // rebuilt with the Device copy constructor.
            this.copy(inCopy);
            this.Identifier = inCopy.Identifier;
            this.IlluminantType = inCopy.IlluminantType;
            this.ObserverType = inCopy.ObserverType;
            this.Device = new Device(inCopy.Device);
            this.MeasurementConditionType = inCopy.MeasurementConditionType;
            this.PolarizationFilterType = inCopy.PolarizationFilterType;
        }
    }
    /// <summary>
    /// Compares a sample spectrum with a standard through K/S values, the Kubelka–Munk
    /// absorption-to-scatter ratio worked out per wavelength.
    /// </summary>
    public class ColorStrength
    {
        /// <summary>
        /// Returns four results. strength_swl is the sample/standard K/S ratio in percent at one
        /// wavelength, and strength_wl is that wavelength in nm. strength_sum is the ratio of the
        /// plain K/S sums, and strength_wsum is the ratio of the K/S sums weighted by illuminant
        /// power and the observer's x̄+ȳ+z̄. Both spectra must hold at least 31 values, because
        /// indices 0 to 30 are read. A caller's wavelength_index overrides the automatic choice.
        /// </summary>
        public static void CalcStrengths(double[] stdRef31, double[] sampleRef31, IlluminantType illum, ObserverType obs,
            out double strength_swl, out double strength_sum, out double strength_wsum, out int strength_wl, int wavelength_index = -1)
        {
            // With a null spectrum the method returns here, and all four outputs stay zero.
            strength_swl = 0.0;
            strength_sum = 0.0;
            strength_wsum = 0.0;
            strength_wl = 0;
            if (stdRef31 == null || sampleRef31 == null)
                return;

            double[] std_reflct = new double[31];
            double[] sample_reflct = new double[31];

            double[] std_relative_reflct = new double[31];
            double[] stdM = new double[31];
            double[] sampleM = new double[31];
            double stdM_summation = 0.0;
            double sampleM_summation = 0.0;
            double stdMw_summation = 0.0;
            double sampleMw_summation = 0.0;

            // For index i, std_reflct holds the standard's K/S and sample_reflct the sample's,
            // despite the names.
            for (int i = 0; i < 31; ++i)
            {
                std_reflct[i] = reflectanceToKS(stdRef31[i]);
                sample_reflct[i] = reflectanceToKS(sampleRef31[i]);
                // Where the standard's K/S is zero, from a value of 0 or less, the ratio is set to
                // 0 instead of dividing. For example, sample K/S 1.125 and standard K/S 0.25 give
                // 450.
                std_relative_reflct[i] = ((std_reflct[i] > 0.0) ? (100.0 * (sample_reflct[i] / std_reflct[i])) : 0.0);

                stdM_summation += std_reflct[i];
                sampleM_summation += sample_reflct[i];

                // The weight is the illuminant power times the observer sum at the same index, so
                // an illuminant or observer with no table gives zero weight everywhere.
                stdM[i] = std_reflct[i] * spectralPowerDistribution(i, illum) * strength_standardObserverXYZSum(i, obs);
                sampleM[i] = sample_reflct[i] * spectralPowerDistribution(i, illum) * strength_standardObserverXYZSum(i, obs);

                stdMw_summation += stdM[i];
                sampleMw_summation += sampleM[i];
            }
            // -1 selects the point of lowest sample reflectance, the strongest absorption; any
            // other value is used as given, so it must lie from 0 to 30.
            int wl_idx = ((wavelength_index == -1) ? findWavelengthIndexOfMinReflectance(sampleRef31) : wavelength_index);

            strength_swl = std_relative_reflct[wl_idx];
            // Each index step is 10 nm from 400, so for example index 12 gives 520.
            strength_wl = 400 + 10 * wl_idx;

            // A zero standard sum yields infinity or NaN through double division. That happens
            // with an all-zero or all-non-positive standard, or, for the weighted sum, with zero
            // weights.
            strength_sum = 100.0 * (sampleM_summation / stdM_summation);
            strength_wsum = 100.0 * (sampleMw_summation / stdMw_summation);
        }
        /// <summary>
        /// Strict less-than keeps the first index on ties, so for example a minimum shared by
        /// indices 5 and 9 gives 5. It scans the whole array, not just 31 entries.
        /// </summary>
        static int findWavelengthIndexOfMinReflectance(double[] ref31)
        {
            double comp = double.MaxValue;
            // An empty array returns int.MaxValue, because the loop never runs.
            int idx = int.MaxValue;
            for (int i = 0; i < ref31.Length; ++i)
            {
                if (ref31[i] < comp)
                {
                    idx = i; comp = ref31[i];
                }
            }
            return idx;
        }
        /// <summary>
        /// Computes (1−R)²/(2R); for example R 0.5 gives 0.25 and R 0.25 gives 1.125. Inputs of
        /// zero or below return 0 instead of dividing by zero.
        /// </summary>
        static double reflectanceToKS(double reflectance)
        {
            double val = 0.0;
            if (reflectance > 0.0)
                val = ((1.0 - reflectance) * (1.0 - reflectance)) / (2.0 * reflectance);

            return val;
        }
        /// <summary>
        /// Looks up the relative power of the chosen illuminant at one of the 31 indices. The
        /// tables are rebuilt on every call.
        /// </summary>
        static double spectralPowerDistribution(int wl_index, IlluminantType illum)
        {
            double[] powerDistribution_A = new double[]{
                14.71, 17.68, 20.99, 24.67, 28.76, 33.09, 37.81,
                42.87, 48.24, 53.91, 59.86, 66.06, 72.5, 79.13, 85.95, 92.91, 100.0, 107.18, 114.44, 121.73,
                129.04, 136.35, 143.62, 150.84, 157.98, 165.03, 171.96, 178.77, 185.43, 191.93, 198.26
            };
            double[] powerDistribution_B = new double[]{
                63.3, 80.6, 98.1, 112.4, 121.5, 124.0, 123.1, 123.8, 123.9, 120.7, 112.1, 102.3, 96.9, 98.0, 102.1,
                105.2, 105.3, 102.3, 97.8, 93.2, 89.7, 88.4, 88.1, 88.0, 87.8, 88.2, 87.9, 86.3, 84.0, 80.2, 76.3
            };
            double[] powerDistribution_C = new double[]{
                49.3, 56.5, 60.0, 57.8, 74.8, 87.2, 90.6, 91.4, 95.2, 92.0, 95.7, 96.6, 97.1, 102.1, 100.8,
                102.3, 100.0, 97.7, 98.9, 93.5, 97.7, 99.3, 99.0, 95.7, 98.8, 95.7, 98.2, 103.0, 99.1, 87.4, 91.6
            };
            ///D65的波長對相對分光功率分配的值
            double[] powerDistribution_D = new double[]{
                82.75, 91.49, 93.43, 86.68, 104.86, 117.01, 117.81, 114.86, 115.92, 108.81, 109.35, 107.80,
                104.79, 107.69, 104.41, 104.05, 100.00, 96.33, 95.79, 88.69, 90.01, 89.60, 87.70, 83.29, 83.70,
                80.03, 80.21, 82.28, 78.28, 69.72, 71.61
            };
            double[] powerDistribution_E = new double[]{
                3.44, 3.85, 4.19, 5.06, 11.81, 6.63, 7.19, 7.54, 7.65, 7.62, 7.28, 7.05, 7.16, 8.04, 10.01,
                16.64, 16.16, 18.62, 22.79, 18.66, 16.54, 13.80, 10.95, 8.40, 6.31, 4.68, 3.45, 2.55, 1.89, 1.53, 1.10
            };
            double[] powerDistribution_F = new double[]{
                6.15, 7.37, 7.71, 9.15, 17.52, 12.00, 13.08, 13.71, 13.95, 13.82, 13.43, 13.08, 12.78, 12.44, 12.26,
                17.05, 12.58, 12.83, 16.75, 12.67, 12.19, 11.60, 11.12, 10.76, 10.11, 10.02, 9.87, 7.27, 5.83, 5.04, 4.12
            };
            double[] powerDistribution_G = new double[]{
                1.29, 1.59, 2.46, 4.49, 12.13, 7.19, 6.72, 5.46, 5.66, 14.96, 4.72, 1.47, 0.89, 1.18, 39.59, 32.61,
                2.83, 1.67, 11.28, 12.73, 7.33, 55.27, 13.18, 12.26, 2.07, 3.58, 2.48, 1.54, 1.46, 2.00, 1.35
            };

            double[] powerDistribution_I = new double[]{
                0.0, 0.0, 0.23, 1.19, 5.26, 12.73, 8.71, 4.74, 3.64, 4.89,
                6.76, 7.92, 8.57, 8.95, 9.30, 9.68, 9.99, 10.23, 10.35, 10.91,
                10.00, 13.33, 10.00, 15.74, 8.57, 4.07, 2.98, 2.22, 1.59, 1.22, 0.98
            };
            // Only the eight listed illuminants map to a table. Each table has 31 entries, so
            // wl_index must lie from 0 to 30.
            switch (illum)
            {
                case IlluminantType.A: return powerDistribution_A[wl_index];
                case IlluminantType.C: return powerDistribution_B[wl_index];
                case IlluminantType.D50: return powerDistribution_C[wl_index];
                case IlluminantType.D65: return powerDistribution_D[wl_index];
                case IlluminantType.XePulse: return powerDistribution_E[wl_index];
                case IlluminantType.LowPressureSodium: return powerDistribution_F[wl_index];
                case IlluminantType.HighPressureSodium: return powerDistribution_G[wl_index];
                case IlluminantType.D40: return powerDistribution_I[wl_index];
                default: break;
            }
            // Any other illuminant gives 0, which zeroes every weight and so the weighted sums in
            // CalcStrengths.
            return 0.0;
        }
        /// <summary>
        /// Returns the sum of the three color-matching values at one index for the chosen observer.
        /// CalcStrengths uses it as a single weight per wavelength.
        /// </summary>
        static double strength_standardObserverXYZSum(int wl_index, ObserverType obs)
        {
            //每個波長2度進行修正了標準觀察者的光譜三刺激值
            double[] standardObserverX = new double[]{
                0.0143, 0.0435, 0.1344, 0.2839, 0.3483, 0.3362, 0.2908, 0.1954, 0.0956, 0.0320,
                0.0049, 0.0093, 0.0633, 0.1655, 0.2904, 0.4334, 0.5945, 0.7621, 0.9163, 1.0263,
                1.0622, 1.0026, 0.8544, 0.6424, 0.4479, 0.2835, 0.1649, 0.0874, 0.0468, 0.0227, 0.0114
            };
            double[] standardObserverY = new double[]{
                0.0004, 0.0012, 0.0040, 0.0116, 0.0230, 0.0380, 0.0600, 0.0910, 0.1390, 0.2080,
                0.3230, 0.5030, 0.7100, 0.8620, 0.9540, 0.9950, 0.9950, 0.9520, 0.8700, 0.7570,
                0.6310, 0.5030, 0.3810, 0.2650, 0.1750, 0.1070, 0.0610, 0.0320, 0.0170, 0.0082, 0.0041
            };
            double[] standardObserverZ = new double[]{
                0.0679, 0.2074, 0.6456, 1.3856, 1.7471, 1.7721, 1.6692, 1.2876, 0.8132, 0.4652,
                0.2720, 0.1582, 0.0782, 0.0422, 0.0203, 0.0087, 0.0039, 0.0021, 0.0017, 0.0011,
                0.0008, 0.0003, 0.0002, 0.0000, 0.0000, 0.0000, 0.0000, 0.0000, 0.0000, 0.0000, 0.0000
            };

            double[] standardObserverX2 = new double[]{ // 1964 Standard Observer
                0.0191, 0.0847, 0.2045, 0.3147, 0.3837, 0.3707, 0.3023, 0.1956, 0.0805, 0.0162,
                0.0038, 0.0375, 0.1177, 0.2365, 0.3768, 0.5298, 0.7052, 0.8787, 1.0142, 1.1185,
                1.1240, 1.0305, 0.8563, 0.6475, 0.4316, 0.2683, 0.1526, 0.0813, 0.0409, 0.0199, 0.0096
            };
            double[] standardObserverY2 = new double[]{
                0.0020, 0.0088, 0.0214, 0.0387, 0.0621, 0.0895, 0.1282, 0.1852, 0.2536, 0.3391,
                0.4608, 0.6067, 0.7618, 0.8752, 0.9620, 0.9918, 0.9973, 0.9556, 0.8689, 0.7774,
                0.6583, 0.5280, 0.3981, 0.2835, 0.1798, 0.1076, 0.0603, 0.0318, 0.0159, 0.0077, 0.0037
            };
            double[] standardObserverZ2 = new double[]{
                0.0860, 0.3894, 0.9725, 1.5535, 1.9673, 1.9948, 1.7454, 1.3176, 0.7721, 0.4153,
                0.2185, 0.1120, 0.0607, 0.0305, 0.0137, 0.0040, 0.0000, 0.0000, 0.0000, 0.0000,
                0.0000, 0.0000, 0.0000, 0.0000, 0.0000, 0.0000, 0.0000, 0.0000, 0.0000, 0.0000, 0.0000
            };
            // Only the two listed observers have tables; any other returns 0.
            switch (obs)
            {
                case ObserverType.CIE_1931: return (standardObserverX[wl_index] + standardObserverY[wl_index] + standardObserverZ[wl_index]);
                case ObserverType.CIE_1964: return (standardObserverX2[wl_index] + standardObserverY2[wl_index] + standardObserverZ2[wl_index]);
                default: break;
            }
            return 0.0;
        }
    }
}
