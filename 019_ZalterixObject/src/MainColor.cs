/*
 * Turns stored color rows into color objects and measurements. ObjectLoaderFactory builds a
 * function that fills one MainColor from a DataRow. MainColorsToColorObjects then cuts an ordered
 * row sequence into standards wherever StandardIndex changes, and MainColorsToColorObject builds
 * each standard from its first row. Inside a standard, rows are split again by SampleIndex into
 * drawdowns, and rows marked with StandardHistoryIndex add spectra. Grouping compares each row
 * only with the one before it, so rows of one standard or drawdown must be next to each other in
 * the input. Instance helpers turn a single record into a Lab array, byte RGB or an SDMeasurement.
 */
using System;
using Zalterix.ZalterixDevices;
using System.Data;
using System.Globalization;
using Zalterix.Utility;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using DaldaVex.QueryTools.Extensions;

namespace Zalterix.Object
{
    /// <summary>
    /// A flat record of one color row. Every property is a DataMember, so the whole record travels
    /// through DataContract serialization. When the loader finds no valid column value, nullable
    /// properties stay null.
    /// </summary>
    [DataContract()]
    public class MainColor 
    {

        [DataMember()]
        public int Id { get; set; }

        [DataMember()]
        public int StandardOrigId { get; set; }

        [DataMember()]
        public int AccountId { get; set; }

        [DataMember()]
        public int? SampleHistoryIndex { get; set; }

        /// <summary>
        /// Groups rows into drawdowns in MainColorsToColorObject. Rows where this is null are never
        /// put into any drawdown.
        /// </summary>
        [DataMember()]
        public int? SampleIndex { get; set; }

        /// <summary>
        /// Drives standard grouping in MainColorsToColorObjects: a non-null value that differs from
        /// the last one seen starts a new ColorObject, and a null joins the current one. The loader
        /// sets it only when BookId is also valid.
        /// </summary>
        [DataMember()]
        public int? StandardIndex { get; set; }

        /// <summary>
        /// When this is non-null, the row's Ref31 is added to the owning ColorObject's
        /// Measurements, and that includes the group's first row.
        /// </summary>
        [DataMember()]
        public int? StandardHistoryIndex { get; set; }

        [DataMember()]
        public int? BookId { get; set; }

        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public string UserName { get; set; }

        [DataMember()]
        public string CreateUserName { get; set; }

        [DataMember()]
        public DateTime? CreateDate { get; set; }

        [DataMember()]
        public DateTime? LastModified { get; set; }

        [DataMember()]
        public DateTime? UtcLastModified { get; set; }

        /// <summary>
        /// LabL, LabA and LabB are used only as a full triple. If any one is null, every method
        /// here acts as if there were no Lab at all.
        /// </summary>
        [DataMember()]
        public double? LabL { get; set; }

        [DataMember()]
        public double? LabA { get; set; }

        [DataMember()]
        public double? LabB { get; set; }

        /// <summary>
        /// Holds the integer of ColorLibrary.IlluminantType and is cast back when converting.
        /// ToMeasurement falls back to D50 when it is null.
        /// </summary>
        [DataMember()]
        public int? Illuminant { get; set; }

        /// <summary>
        /// Holds the integer of ColorLibrary.ObserverType. ToMeasurement falls back to CIE_1931
        /// when it is null.
        /// </summary>
        [DataMember()]
        public int? Observer { get; set; }

        /// <summary>
        /// Holds the integer of ColorLibrary.MeasurementConditionType. ToMeasurement falls back to
        /// M0 when it is null.
        /// </summary>
        [DataMember()]
        public int? MeasureCondition { get; set; }

        [DataMember()]
        public double? Density { get; set; }

        /// <summary>
        /// Holds the integer of ColorLibrary.FilterType. MainColorsToColorObject uses -1 when it is
        /// null, and ToMeasurement applies only values below 5.
        /// </summary>
        [DataMember()]
        public int? DensityFilter { get; set; }

        [DataMember()]
        public double? DeltaE { get; set; }

        /// <summary>
        /// Holds the integer of DeltaEFormulaType. When it maps to CMC, MainColorsToDrawDown also
        /// copies the L and C factors into CMCRatio.
        /// </summary>
        [DataMember()]
        public int? DeltaEFormula { get; set; }

        [DataMember()]
        public double? DeltaE_LFactor { get; set; }

        [DataMember()]
        public double? DeltaE_CFactor { get; set; }

        [DataMember()]
        public double? DeltaE_HFactor { get; set; }

        [DataMember()]
        public int? MetamerismIlluminant { get; set; }

        /// <summary>
        /// Reflectance text that ColorLib.CSVStringToRef31 turns into values. GetLab uses it to
        /// compute Lab when the stored triple is incomplete.
        /// </summary>
        [DataMember()]
        public string Ref31 { get; set; }

        /// <summary>
        /// When this text equals Ref31 exactly, MainColorsToColorObject marks the standard as a
        /// substrate.
        /// </summary>
        [DataMember()]
        public string PaperRef31 { get; set; }

        [DataMember()]
        public string Note { get; set; }

        [DataMember()]
        public string ContrastWhiteRef31 { get; set; }

        [DataMember()]
        public string ContrastBlackRef31 { get; set; }

        /// <summary>
        /// XML text. TagsToColorFieldSets reads it either as a ColorTagSet or as a ColorTags
        /// document.
        /// </summary>
        [DataMember()]
        public string Tags { get; set; }

        [DataMember()]
        public string PantonePaletteId { get; set; }

        /// <summary>
        /// If this is non-empty, ToMeasurement returns before it attaches any remission, Lab or
        /// density data.
        /// </summary>
        [DataMember()]
        public string PantoneColorId { get; set; }

        [DataMember()]
        public DateTime? StandardOrigDate { get; set; }

        /// <summary>
        /// Channel values as decimal text joined by ';', such as "255;128;0". SetRGB writes this
        /// format and GetRGB reads it.
        /// </summary>
        [DataMember()]
        public string RGB { get; set; }

        /// <summary>
        /// Not nullable, so it stays 0 when the column is missing. MainColorsToDrawDown copies it
        /// unchanged to the drawdown.
        /// </summary>
        [DataMember()]
        public double DeltaETolerance { get; set; }
        [DataMember()]
        public decimal? PigmentLoad { get; set; }

        [DataMember()]
        public bool IsValidated { get; set; }

        [DataMember()]
        public int? SpectralGenerationColorantSetId { get; set; }
        /// <summary>
        /// An L, a, b array of three elements. The loader sets it only when all three source
        /// columns are valid.
        /// </summary>
        [DataMember()]
        public double[] SpectralGenerationOrigLab { get; set; }
        [DataMember()]
        public double? SpectralGenerationDeltaE2000Tolerance { get; set; }
        /// <summary>
        /// The loader parses this from a column of values separated by commas.
        /// </summary>
        [DataMember()]
        public int[] SpectralGenerationColorantHashes { get; set; }

        [DataMember()]
        public double? ColorantCupVolumeML { get; set; }

        [DataMember()]
        public double? ColorantCupWeightGrams { get; set; }

        [DataMember()]
        public int? AniloxLutId { get; set; }

        [DataMember()]
        public int? AniloxLutEntryIndex { get; set; }

        /// <summary>
        /// Uses the stored components when all three are present. Otherwise it computes Lab from
        /// Ref31 under the stored illuminant and observer, and otherwise it returns null. The Ref31
        /// path reads Illuminant.Value and Observer.Value, so both must be set whenever the Lab
        /// triple is incomplete and Ref31 has text.
        /// </summary>
        public double[] GetLab()
        {
            double[] LAB = null;

            if (LabL != null &&
                LabA != null &&
                LabB != null)
            {
                LAB = new double[3];
                LAB[0] = (double)LabL;
                LAB[1] = (double)LabA;
                LAB[2] = (double)LabB;
            }
            else if (!string.IsNullOrWhiteSpace(Ref31))
            {
                LAB = ColorLib.Ref31ToLab(ColorLib.CSVStringToRef31(Ref31), (Zalterix.ColorLibrary.IlluminantType)Illuminant.Value, (Zalterix.ColorLibrary.ObserverType)Observer.Value);
            }
            return LAB;
        }

        /// <summary>
        /// Splits RGB on ';' and needs at least three parts; any parts after the third are ignored.
        /// A part that byte.TryParse rejects becomes 0, so "300;10;x" gives {0,10,0}. It returns
        /// null for null or empty text, or when there are fewer than three parts.
        /// </summary>
        public byte[] GetRGB()
        {
            byte[] rgb = null;

            if (!string.IsNullOrEmpty(RGB))
            {
                var rgbc = RGB.Split(';');
                if (rgbc.Length >= 3)
                {
                    byte.TryParse(rgbc[0], out byte red);
                    byte.TryParse(rgbc[1], out byte green);
                    byte.TryParse(rgbc[2], out byte blue);
                    rgb = new[] { red, green, blue};
                }
            }

            return rgb;
        }

        /// <summary>
        /// Writes the first three bytes as decimal text joined by ';', so {255,128,0} becomes
        /// "255;128;0", which is the format GetRGB reads back. rgb must hold at least three
        /// elements.
        /// </summary>
        public void SetRGB(byte[] rgb)
        {
            this.RGB = string.Format("{0:D};{1:D};{2:D}", (int)rgb[0], (int)rgb[1], (int)rgb[2]);
        }

        /// <summary>
        /// Starts from the defaults D50, CIE 1931 and M0, and replaces each one with the stored
        /// integer when it is present. Then it attaches remission, Lab and density, in that order,
        /// from whichever fields are set.
        /// </summary>
        public SDMeasurement ToMeasurement()
        {
            var measurement = ColorLib.NewSDMeasurement();

            measurement.Name = Name;
            measurement.Illuminant = global::Zalterix.ColorLibrary.IlluminantType.D50;
            measurement.Observer = global::Zalterix.ColorLibrary.ObserverType.CIE_1931;
            measurement.MeasurementCondition = global::Zalterix.ColorLibrary.MeasurementConditionType.M0;
            if (Illuminant.HasValue)
                measurement.Illuminant = (global::Zalterix.ColorLibrary.IlluminantType)Illuminant.Value;
            if (Observer.HasValue)
                measurement.Observer = (global::Zalterix.ColorLibrary.ObserverType)Observer.Value;
            if (MeasureCondition.HasValue)
                measurement.MeasurementCondition = (global::Zalterix.ColorLibrary.MeasurementConditionType)MeasureCondition.Value;
            // Name is also stored as UTF-8 bytes in Info, alongside the Name property.
            if (!string.IsNullOrEmpty(Name))
                measurement.Info = System.Text.Encoding.UTF8.GetBytes(Name);
            measurement.Polfilter = PolfilterType.NOPOL;

            // A record that names a Pantone color comes back with only its name, conditions and
            // polarization filter set.
            if (!string.IsNullOrEmpty(PantoneColorId))
                return measurement;

            // The parsed reflectance is paired with ColorLib.Ref31WaveLengths to build the
            // remission.
            if (!string.IsNullOrEmpty(Ref31))
               measurement.RemissionValue = ColorLib.CreateRemission31(ColorLib.CSVStringToRef31(Ref31), ColorLib.Ref31WaveLengths);

            if (LabL != null &&
                LabA != null &&
                LabB != null)
            {
                measurement.LabValue = new global::Zalterix.ColorLibrary.Lab((double)LabL, (double)LabA, (double)LabB);
                // The Lab takes the measurement's final illuminant and observer, so it agrees with
                // the conditions chosen above, including any defaults.
                measurement.LabValue.Illuminant = measurement.Illuminant;
                measurement.LabValue.Observer = measurement.Observer;
            }

            if (Density != null)
            {
                // Density goes into the K channel of a new CMYK value. The other channels are left
                // at the CMYK defaults.
                measurement.CMYKValue = new global::Zalterix.ColorLibrary.CMYK();
                measurement.CMYKValue.K = (double)Density;
                // Only filter values below 5 are cast. Any other value leaves the CMYK filter at
                // its default.
                if (DensityFilter.HasValue && DensityFilter < 5)
                {
                    var filter = (global::Zalterix.ColorLibrary.FilterType)DensityFilter.Value;
                    if ((int)filter != -1)
                        measurement.CMYKValue.Filter = filter;
                    else
                    {
                        try {
                            measurement.CMYKValue.Filter = (global::Zalterix.ColorLibrary.FilterType)(-1);
                        }
                        catch (Exception) { }
                    }

                }
            }

            return measurement;
        }

        /// <summary>
        /// Walks the rows in order and starts a new group each time a non-null StandardIndex
        /// differs from the last non-null one seen. For example, 3,3,null,5 gives [3,3,null] and
        /// [5], and 3,5,3 gives three groups. Rows that come before the first non-null index form a
        /// group of their own, and an empty array gives an empty result.
        /// </summary>
        public static ColorObject[] MainColorsToColorObjects(MainColor[] mainColors)
        {
            var colorObjects = new List<ColorObject>();
            // The -1 sentinel means the first non-null index starts a group, unless that index is
            // itself -1.
            int stdIdx = -1;
            var stdColors = new List<MainColor>();
            for (int i = 0; i < mainColors.Length; i++)
            {
                if (mainColors[i].StandardIndex != null &&
                    mainColors[i].StandardIndex != stdIdx)
                {
                    stdIdx = (int)mainColors[i].StandardIndex;

                    if (stdColors.Count > 0)
                        colorObjects.Add(MainColorsToColorObject(stdColors));

                    // The group is fully converted before Clear, so the same list can be reused
                    // for the next group.
                    stdColors.Clear();
                }

                stdColors.Add(mainColors[i]);
            }

            // Flushes the last group, which no later index change would close.
            if (stdColors.Count > 0)
                colorObjects.Add(MainColorsToColorObject(stdColors));

            return colorObjects.ToArray();
        }

        /// <summary>
        /// Builds one Standard ColorObject from a non-empty group. Header fields, Lab, density,
        /// spectrum, tags and Pantone ids come from the first row only. The whole list is then
        /// scanned twice, once for drawdowns and once for history spectra.
        /// </summary>
        public static ColorObject MainColorsToColorObject(List<MainColor> mainColors)
        {
            byte[] rgba = null;

            // SpectralGenerationColorantSetId becomes -1 when the row has no value.
            ColorObject colorObject = new ColorObject()
            {
                ObjectType = ColorObjectType.Standard,
                Id = mainColors[0].Id,
                OrigId = mainColors[0].StandardOrigId,
                OrigDate = mainColors[0].StandardOrigDate,
                Name = mainColors[0].Name,
                UserName = mainColors[0].UserName,
                CreateUserName = mainColors[0].CreateUserName,
                LastModified = mainColors[0].LastModified,
                PigmentLoad = mainColors[0].PigmentLoad,
                IsValidated = mainColors[0].IsValidated,
                SpectralGenerationColorantSetId = mainColors[0].SpectralGenerationColorantSetId ?? -1,
                SpectralGenerationOrigLab = mainColors[0].SpectralGenerationOrigLab,
                ColorantCupVolumeML = mainColors[0].ColorantCupVolumeML,
                ColorantCupWeightGrams = mainColors[0].ColorantCupWeightGrams,
                SpectralGenerationDeltaE2000Tolerance = mainColors[0].SpectralGenerationDeltaE2000Tolerance,
                SpectralGenerationColorantHashes = mainColors[0].SpectralGenerationColorantHashes
            };

            if (mainColors[0].CreateDate.HasValue)
                colorObject.CreateDate = (DateTime)mainColors[0].CreateDate;

            if (mainColors[0].UtcLastModified.HasValue)
                colorObject.ModifiedDate = mainColors[0].UtcLastModified;

            ColorSpecification cs = null;

            // A specification exists only when illuminant, observer and measurement condition are
            // all present. Without it, neither Lab nor density is added to the object.
            if (mainColors[0].Illuminant.HasValue &&
                mainColors[0].Observer.HasValue &&
                mainColors[0].MeasureCondition.HasValue)
            {
                cs = new ColorSpecification(
                    (global::Zalterix.ColorLibrary.IlluminantType)((int)mainColors[0].Illuminant),
                    (global::Zalterix.ColorLibrary.ObserverType)((int)mainColors[0].Observer),
                    (global::Zalterix.ColorLibrary.MeasurementConditionType)((int)mainColors[0].MeasureCondition)
                );

            }

            if (mainColors[0].LabL != null &&
                mainColors[0].LabA != null &&
                mainColors[0].LabB != null)
            {
                if (cs != null)
                {
                    var c = new ColorValue(cs, new ColorCIELab((Double)mainColors[0].LabL, (Double)mainColors[0].LabA, (Double)mainColors[0].LabB));

                    colorObject.AddColorValue(c);

                    // The preview color is taken from Lab first. The reflectance branch below
                    // fills it in only when this step did not run.
                    rgba = ColorLib.LabToRGB((Double)mainColors[0].LabL, (Double)mainColors[0].LabA, (Double)mainColors[0].LabB);
                }
            }

            if (mainColors[0].Density != null && cs != null)
            {
                // A missing DensityFilter becomes FilterType -1.
                var dc = new ColorValue(cs, (Double)mainColors[0].Density, (global::Zalterix.ColorLibrary.FilterType)(mainColors[0].DensityFilter ?? -1));
                colorObject.AddColorValue(dc);
            }

            if (!string.IsNullOrWhiteSpace(mainColors[0].Ref31))
            {
                var m = ColorLib.CSVStringToRef31(mainColors[0].Ref31);
                // Unlike Lab and density, the spectrum is added even when cs is null.
                var c = new ColorValue(cs, new ReflectanceSpectrum(m));

                colorObject.AddColorValue(c);
                // Ref31 supplies the preview color only when Lab did not, for example when the Lab
                // triple or the specification was missing.
                if (rgba == null)
                {
                    var color = ColorLib.Ref31ToColor(m);
                    rgba = new[] { color.R, color.G, color.B };
                }
            }

            // Sample and paper reflectance that are identical as text mean the row is a bare
            // substrate, so the object type is changed from Standard.
            if (!string.IsNullOrWhiteSpace(mainColors[0].Ref31) && !string.IsNullOrWhiteSpace(mainColors[0].PaperRef31) && mainColors[0].Ref31 == mainColors[0].PaperRef31)
            {
                colorObject.ObjectType = ColorObjectType.Substrate;
            }

            if (rgba != null)
                colorObject.SetRgb(rgba[0], rgba[1], rgba[2]);

            if (mainColors[0].Note != null)
                colorObject.Notes = mainColors[0].Note;

            if (mainColors[0].Tags != null)
                colorObject.ColorFieldSetArray = TagsToColorFieldSets(mainColors[0].Tags);

            if (mainColors[0].PantonePaletteId != null)
                colorObject.PantonePaletteID = mainColors[0].PantonePaletteId;

            if (mainColors[0].PantoneColorId != null)
                colorObject.PantoneColorID = mainColors[0].PantoneColorId;

            // Unlike the standard grouping, rows with a null SampleIndex are skipped completely,
            // and each change in a non-null SampleIndex closes the current drawdown. For example,
            // SampleIndex null,1,1,2 gives drawdowns [1,1] and [2].
            int drawDownIdx = -1;
            var drawDownColors = new List<MainColor>();
            var drawDowns = new List<ColorDrawDown>();
            for (int i = 0; i < mainColors.Count; i++)
            {
                if (mainColors[i].SampleIndex != null)
                {
                    if (mainColors[i].SampleIndex != drawDownIdx)
                    {
                        if (drawDownColors.Count > 0)
                            drawDowns.Add(MainColorsToDrawDown(drawDownColors));

                        drawDownIdx = (int)mainColors[i].SampleIndex;

                        drawDownColors.Clear();
                    }

                    drawDownColors.Add(mainColors[i]);
                }
            }

            if (drawDownColors.Count > 0)
                drawDowns.Add(MainColorsToDrawDown(drawDownColors));

            // This is always set, and it is an empty array when no row has a SampleIndex.
            colorObject.DrawDownValues = drawDowns.ToArray();

            var spectrums = new List<ReflectanceSpectrum>();
            for (int i = 0; i < mainColors.Count; i++)
            {
                // Every row with a non-null StandardHistoryIndex, the first row included, adds its
                // Ref31 as a reflectance spectrum, in list order.
                if (mainColors[i].StandardHistoryIndex == null)
                    continue;

                var m = ColorLib.CSVStringToRef31(mainColors[i].Ref31);
                spectrums.Add(new ReflectanceSpectrum(m));
            }

            colorObject.Measurements = spectrums.ToArray();

            return colorObject;
        }

        /// <summary>
        /// The first row supplies the drawdown's settings and spectra, and every later row becomes
        /// one Ref31History entry. So a group of n rows gives n-1 history entries, and a group of
        /// one row gives an empty array.
        /// </summary>
        private static ColorDrawDown MainColorsToDrawDown(List<MainColor> mainColors)
        {
            var drawDown = new ColorDrawDown { Id = mainColors[0].Id };

            if (mainColors[0].Name != null)
                drawDown.Name = mainColors[0].Name;

            if (mainColors[0].UserName != null)
                drawDown.UserName = mainColors[0].UserName;

            if (mainColors[0].UtcLastModified != null)
                drawDown.ClientLastModified = mainColors[0].UtcLastModified;

            if (mainColors[0].DeltaEFormula != null)
                drawDown.DeltaEFormula = (global::Zalterix.ColorLibrary.DeltaEFormulaType)mainColors[0].DeltaEFormula;

            // Each k-factor slot is overwritten only when its column has a value; otherwise the
            // drawdown's existing value stays. Index 0 is L, 1 is C and 2 is H.
            if (mainColors[0].DeltaE_LFactor != null) drawDown.DE2000KFactors[0] = (double)(mainColors[0].DeltaE_LFactor);
            if (mainColors[0].DeltaE_CFactor != null) drawDown.DE2000KFactors[1] = (double)(mainColors[0].DeltaE_CFactor);
            if (mainColors[0].DeltaE_HFactor != null) drawDown.DE2000KFactors[2] = (double)(mainColors[0].DeltaE_HFactor);
            // For CMC, the first two k-factors are also used as the CMC ratio. This step runs
            // after the assignments above, so it sees the loaded values.
            if (drawDown.DeltaEFormula == global::Zalterix.ColorLibrary.DeltaEFormulaType.CMC)
            {
                drawDown.CMCRatio[0] = drawDown.DE2000KFactors[0];
                drawDown.CMCRatio[1] = drawDown.DE2000KFactors[1];
            }

            drawDown.DeltaETolerance = mainColors[0].DeltaETolerance;

            if (!string.IsNullOrWhiteSpace(mainColors[0].Ref31))
            {
                var m = ColorLib.CSVStringToRef31(mainColors[0].Ref31);
                drawDown.Ref31 = new ReflectanceSpectrum(m);
            }

            if (!string.IsNullOrWhiteSpace(mainColors[0].PaperRef31))
            {
                var m = ColorLib.CSVStringToRef31(mainColors[0].PaperRef31);
                drawDown.SamplePaperRef31 = new ReflectanceSpectrum(m);
            }

            // MetamerismIlluminant is cast to IlluminantType and becomes the drawdown's
            // SampleIlluminant.
            if (mainColors[0].MetamerismIlluminant != null)
                drawDown.SampleIlluminant = (global::Zalterix.ColorLibrary.IlluminantType)mainColors[0].MetamerismIlluminant;

            // The contrast spectra are parsed only for non-blank text, so drawdowns without
            // contrast readings keep those properties at their defaults.
            if (!string.IsNullOrWhiteSpace(mainColors[0].ContrastWhiteRef31))
            {
                var m = ColorLib.CSVStringToRef31(mainColors[0].ContrastWhiteRef31);
                drawDown.SampleOnWhiteRef31 = new ReflectanceSpectrum(m);
            }

            if (!string.IsNullOrWhiteSpace(mainColors[0].ContrastBlackRef31))
            {
                var m = ColorLib.CSVStringToRef31(mainColors[0].ContrastBlackRef31);
                drawDown.SampleOnBlackRef31 = new ReflectanceSpectrum(m);
            }

            if (mainColors[0].Note != null)
                drawDown.Note = mainColors[0].Note;

            // The first row is skipped here because it already supplied the drawdown's main
            // values.
            drawDown.Ref31History = new ColorDrawDownMeasurement[mainColors.Count - 1];
            for (int i = 1; i < mainColors.Count; i++)
                drawDown.Ref31History[i - 1] = new ColorDrawDownMeasurement(mainColors[i]);

            if (mainColors[0].AniloxLutId.HasValue)
                drawDown.AniloxLutId = mainColors[0].AniloxLutId.Value;

            if (mainColors[0].AniloxLutEntryIndex.HasValue)
                drawDown.AniloxLutEntryIndex = mainColors[0].AniloxLutEntryIndex.Value;

            return drawDown;
        }

        /// <summary>
        /// Picks the parser by substring. Text that contains "ColorTagSet" is deserialized as a
        /// ColorTagSet and converted as a set. Any other text is read as a single ColorTags, and
        /// its result is dropped when FromTags returns null, which gives an empty array.
        /// </summary>
        public static ColorFieldSet[] TagsToColorFieldSets(string tags)
        {
            if (tags.Contains("ColorTagSet"))
                return ColorTagSet.ToColorFieldSets(Zalterix.Utility.Utility.FromXml<ColorTagSet>(tags).TagSet);

            var tag = Zalterix.Utility.Utility.FromXml<ColorTags>(tags);

            return new[] { ColorFieldSet.FromTags(tag) }.Where(item => item != null).ToArray();
        }

        /// <summary>
        /// Returns a closure that captures myChromaQA, which is used for the date conversions and
        /// for the Tags version check. A column is copied only when Helper.IsValidColumnValue
        /// accepts it, so an absent or rejected column leaves null on nullable properties and 0
        /// elsewhere. Numeric columns are converted with the invariant culture.
        /// </summary>
        public static Func<DataRow, MainColor> ObjectLoaderFactory(ChromaQA myChromaQA)
        {
            return row =>
            {
                MainColor obj = new MainColor();

                if (Helper.IsValidColumnValue("Id", row))
                    obj.Id = Convert.ToInt32(row["Id"], CultureInfo.InvariantCulture);
                
                if (Helper.IsValidColumnValue("StandardOrigId", row))
                    obj.StandardOrigId = Convert.ToInt32(row["StandardOrigId"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("AccountId", row))
                    obj.AccountId = Convert.ToInt32(row["AccountId"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("SampleHistoryIndex", row))
                    obj.SampleHistoryIndex = Convert.ToInt32(row["SampleHistoryIndex"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("SampleIndex", row))
                    obj.SampleIndex = Convert.ToInt32(row["SampleIndex"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("StandardHistoryIndex", row))
                    obj.StandardHistoryIndex = Convert.ToInt32(row["StandardHistoryIndex"], CultureInfo.InvariantCulture);

                // StandardIndex is read only when BookId is also valid. A row without a book
                // therefore keeps a null StandardIndex and joins whichever standard group is
                // current.
                if (Helper.IsValidColumnValue("BookId", row) &&
                    Helper.IsValidColumnValue("StandardIndex", row))
                    obj.StandardIndex = Convert.ToInt32(row["StandardIndex"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("BookId", row))
                    obj.BookId = Convert.ToInt32(row["BookId"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("Name", row))
                    obj.Name = row["Name"].ToString();

                if (Helper.IsValidColumnValue("UserName", row))
                    obj.UserName = row["UserName"].ToString();

                // Date columns go through Helper.ConvertTimeFromUtc2 together with myChromaQA
                // before they are stored.
                if (Helper.IsValidColumnValue("UtcLastModified", row))
                    obj.UtcLastModified = Helper.ConvertTimeFromUtc2(myChromaQA, row["UtcLastModified"]);

                if (Helper.IsValidColumnValue("LabL", row))
                    obj.LabL = Convert.ToDouble(row["LabL"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("LabA", row))
                    obj.LabA = Convert.ToDouble(row["LabA"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("LabB", row))
                    obj.LabB = Convert.ToDouble(row["LabB"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("Illuminant", row))
                    obj.Illuminant = Convert.ToInt32(row["Illuminant"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("Observer", row))
                    obj.Observer = Convert.ToInt32(row["Observer"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("MeasureCondition", row))
                    obj.MeasureCondition = Convert.ToInt32(row["MeasureCondition"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("Density", row))
                    obj.Density = Convert.ToDouble(row["Density"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("DensityFilter", row))
                    obj.DensityFilter = Convert.ToInt32(row["DensityFilter"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("DeltaEFormula", row))
                    obj.DeltaEFormula = Convert.ToInt32(row["DeltaEFormula"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("DeltaE_LFactor", row))
                    obj.DeltaE_LFactor = Convert.ToDouble(row["DeltaE_LFactor"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("DeltaE_CFactor", row))
                    obj.DeltaE_CFactor = Convert.ToDouble(row["DeltaE_CFactor"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("DeltaE_HFactor", row))
                    obj.DeltaE_HFactor = Convert.ToDouble(row["DeltaE_HFactor"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("DeltaE", row))
                    obj.DeltaE = Convert.ToDouble(row["DeltaE"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("Ref31", row))
                    obj.Ref31 = row["Ref31"].ToString();

                if (Helper.IsValidColumnValue("PaperRef31", row))
                    obj.PaperRef31 = row["PaperRef31"].ToString();

                if (Helper.IsValidColumnValue("Note", row))
                    obj.Note = row["Note"].ToString();

                if (Helper.IsValidColumnValue("MetamerismIlluminant", row))
                    obj.MetamerismIlluminant = Convert.ToInt32(row["MetamerismIlluminant"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("ContrastWhiteRef31", row))
                    obj.ContrastWhiteRef31 = row["ContrastWhiteRef31"].ToString();

                if (Helper.IsValidColumnValue("ContrastBlackRef31", row))
                    obj.ContrastBlackRef31 = row["ContrastBlackRef31"].ToString();

                if (Helper.IsValidColumnValue("Tags", row))
                {
                    obj.Tags = row["Tags"].ToString();

                    // When Version is below 2, tag XML without a "<ColorTags" element is treated
                    // as a ColorTagSet and reduced to a ColorTags document that holds only the
                    // first set's tags.
                    if (myChromaQA.Version < 2 && !obj.Tags.Contains("<ColorTags"))
                        obj.Tags = ColorTagSetXmlToColorTagsXml(obj.Tags);
                }

                if (Helper.IsValidColumnValue("PantonePaletteId", row))
                    obj.PantonePaletteId = row["PantonePaletteId"].ToString();

                if (Helper.IsValidColumnValue("PantoneColorId", row))
                    obj.PantoneColorId = row["PantoneColorId"].ToString();

                if (Helper.IsValidColumnValue("StandardOrigDate", row))
                    obj.StandardOrigDate = Helper.ConvertTimeFromUtc2(myChromaQA, row["StandardOrigDate"]);

                if (Helper.IsValidColumnValue("RGB", row))
                    obj.RGB = row["RGB"].ToString();

                if (Helper.IsValidColumnValue("DeltaETolerance", row))
                    obj.DeltaETolerance = Convert.ToDouble(row["DeltaETolerance"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("CreateDate", row))
                    obj.CreateDate = Helper.ConvertTimeFromUtc2(myChromaQA, row["CreateDate"]);

                if (Helper.IsValidColumnValue("CreateUserName", row))
                    obj.CreateUserName = row["CreateUserName"].ToString();

                if (Helper.IsValidColumnValue("LastModified", row))
                    obj.LastModified = Helper.ConvertTimeFromUtc2(myChromaQA, row["LastModified"]);
                
                if (Helper.IsValidColumnValue("PigmentLoad", row))
                    obj.PigmentLoad = Convert.ToDecimal(row["PigmentLoad"], CultureInfo.InvariantCulture);

                // IsValidated is read on every row through the ParseAsBool extension, not through
                // the validity check used for the other columns.
                obj.IsValidated = row.ParseAsBool("IsValidated");

                if (Helper.IsValidColumnValue("SpectralGenerationColorantSetId", row))
                    obj.SpectralGenerationColorantSetId = Convert.ToInt32(row["SpectralGenerationColorantSetId"], CultureInfo.InvariantCulture);
                // The three original Lab columns are used only together. If any one of them fails
                // the check, the array stays null.
                if (Helper.IsValidColumnValue("SpectralGenerationOrigLabL", row) &&
                    Helper.IsValidColumnValue("SpectralGenerationOrigLabA", row) &&
                    Helper.IsValidColumnValue("SpectralGenerationOrigLabB", row))
                    obj.SpectralGenerationOrigLab = new double[] { Convert.ToDouble(row["SpectralGenerationOrigLabL"], CultureInfo.InvariantCulture), 
                                                                   Convert.ToDouble(row["SpectralGenerationOrigLabA"], CultureInfo.InvariantCulture), 
                                                                   Convert.ToDouble(row["SpectralGenerationOrigLabB"], CultureInfo.InvariantCulture) };
                if (Helper.IsValidColumnValue("ColorantCupVolumeML", row))
                    obj.ColorantCupVolumeML = Convert.ToDouble(row["ColorantCupVolumeML"], CultureInfo.InvariantCulture);
                if (Helper.IsValidColumnValue("ColorantCupWeightGrams", row))
                    obj.ColorantCupWeightGrams = Convert.ToDouble(row["ColorantCupWeightGrams"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("AniloxLutId", row))
                    obj.AniloxLutId = Convert.ToInt32(row["AniloxLutId"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("AniloxLutEntryIndex", row))
                    obj.AniloxLutEntryIndex = Convert.ToInt32(row["AniloxLutEntryIndex"], CultureInfo.InvariantCulture);

                if (Helper.IsValidColumnValue("SpectralGenerationDeltaE2000Tolerance", row))
                    obj.SpectralGenerationDeltaE2000Tolerance = Convert.ToDouble(row["SpectralGenerationDeltaE2000Tolerance"]);

                // Parsed through ParseAsNullableIntArray with ',' as the separator and null as the
                // last argument.
                if (Helper.IsValidColumnValue("SpectralGenerationColorantHashes", row))
                    obj.SpectralGenerationColorantHashes = row.ParseAsNullableIntArray("SpectralGenerationColorantHashes", ',', null);

                return obj;
            };
        }

        /// <summary>
        /// Keeps only the tags of the first set and copies them into a new ColorTags. A null
        /// document or an empty TagSet produces serialized empty ColorTags.
        /// </summary>
        private static string ColorTagSetXmlToColorTagsXml(string tagSetsXml)
        {
            var ts = Zalterix.Utility.Utility.FromXml<ColorTagSet>(tagSetsXml);

            var tagOutput = new ColorTags();
            if (ts != null && ts.TagSet.Count > 0)
            {
                foreach (var t in ts.TagSet[0].Tags)
                    tagOutput.Tags.Add(t);
            }
            return Zalterix.Utility.Utility.SerializeObjectToXml<ColorTags>(tagOutput);
        }

    }

}
