using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Zalterix.ColorLibrary;

namespace Zalterix.Object
{
    /// <summary>
    /// One colour: a standard, target, trial, tolerance or substrate. Its readings (Lab, spectrum,
    /// density, RGB, CMYK+N, TVI) are held as ColorValues, its differences to a standard as
    /// ColorDifferenceValues.
    /// </summary>
    [DataContract]
    public class ColorObject : Base
    {
        [DataMember]
        public ColorObjectType ObjectType { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int? OrigId { get; set; }
        [DataMember]
        public DateTime? OrigDate { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string CreateUserName { get; set; }
        [DataMember]
        public DateTime? LastModified { get; set; }
        [DataMember]
        public string Notes { get; set; }
        [DataMember]
        public ColorValue[] ColorValues { get; set; }
        [DataMember]
        public ColorDifferenceValue[] ColorDifferenceValues { get; set; }
        [DataMember]
        public ColorFieldSet[] ColorFieldSetArray { get; set; }
        [DataMember]
        public ColorDrawDown[] DrawDownValues { get; set; }
        [DataMember]
        public ReflectanceSpectrum[] Measurements { get; set; }
        [DataMember]
        public string PantonePaletteID { get; set; }
        [DataMember]
        public string PantoneColorID { get; set; }
        [DataMember]
        public decimal? PigmentLoad { get; set; }
        [DataMember]
        public bool IsClear { get; set; }
        [DataMember]
        public bool IsValidated { get; set; }
        [DataMember]
        public int SpectralGenerationColorantSetId { get; set; }
        [DataMember]
        public double[] SpectralGenerationOrigLab { get; set; }
        [DataMember]
        public double? SpectralGenerationDeltaE2000Tolerance { get; set; }
        [DataMember]
        public int[] SpectralGenerationColorantHashes { get; set; }
        [DataMember]
        public double? ColorantCupVolumeML { get; set; }
        [DataMember]
        public double? ColorantCupWeightGrams { get; set; }

        private void init()
        {
            Id = -1;
            ObjectType = ColorObjectType.Undefined;
            Name = string.Empty;
            Notes = string.Empty;
            ColorValues = new ColorValue[0];
            ColorDifferenceValues = new ColorDifferenceValue[0];
            ColorFieldSetArray = new ColorFieldSet[0];
            DrawDownValues = new ColorDrawDown[0];
            Measurements = new ReflectanceSpectrum[0];
            SpectralGenerationColorantSetId = -1;
        }

        public ColorObject()
        {
            init();
        }

        /// <summary>
        /// Deep copy: values, differences, field sets, drawdowns and measurements are copied one by one.
        /// </summary>
        public ColorObject(ColorObject inCopy)
        {
            init();
            copy(inCopy);
            ObjectType = inCopy.ObjectType;
            Name = inCopy.Name;
            OrigId = inCopy.OrigId;
            OrigDate = inCopy.OrigDate;
            UserName = inCopy.UserName;
            CreateUserName = inCopy.CreateUserName;
            LastModified = inCopy.LastModified;
            Notes = inCopy.Notes;
            PantonePaletteID = inCopy.PantonePaletteID;
            PantoneColorID = inCopy.PantoneColorID;
            PigmentLoad = inCopy.PigmentLoad;
            IsClear = inCopy.IsClear;
            IsValidated = inCopy.IsValidated;
            SpectralGenerationColorantSetId = inCopy.SpectralGenerationColorantSetId;
            SpectralGenerationOrigLab = inCopy.SpectralGenerationOrigLab?.ToArray();
            SpectralGenerationDeltaE2000Tolerance = inCopy.SpectralGenerationDeltaE2000Tolerance;
            SpectralGenerationColorantHashes = inCopy.SpectralGenerationColorantHashes?.ToArray();
            ColorantCupVolumeML = inCopy.ColorantCupVolumeML;
            ColorantCupWeightGrams = inCopy.ColorantCupWeightGrams;
            if (inCopy.ColorValues != null)
                ColorValues = inCopy.ColorValues.Select(v => new ColorValue(v)).ToArray();
            if (inCopy.ColorDifferenceValues != null)
                ColorDifferenceValues = inCopy.ColorDifferenceValues.Select(v => new ColorDifferenceValue(v)).ToArray();
            if (inCopy.ColorFieldSetArray != null)
                ColorFieldSetArray = ColorBook.CopyColorFieldsSetArray(inCopy.ColorFieldSetArray);
            if (inCopy.DrawDownValues != null)
                DrawDownValues = inCopy.DrawDownValues.Select(d => new ColorDrawDown(d)).ToArray();
            if (inCopy.Measurements != null)
                Measurements = inCopy.Measurements.Select(m => new ReflectanceSpectrum(m)).ToArray();
        }

        /// <summary>
        /// A standard given by its Lab value under the illuminant, observer and measurement
        /// condition (a caller that makes a substrate of it sets that type afterwards).
        /// </summary>
        public ColorObject(string name, double L, double a, double b, IlluminantType illum, ObserverType obs, MeasurementConditionType mc)
        {
            init();
            ObjectType = ColorObjectType.Standard;
            Name = name;
            AddColorValue(new ColorValue(new ColorSpecification(illum, obs, mc), new ColorCIELab(L, a, b)));
        }

        /// <summary>
        /// A colour from an instrument measurement: its name, and the spectrum, Lab and density
        /// values the measurement holds, under the measurement's conditions. A measurement of no
        /// illuminant or observer (a CGATS file without WEIGHTING_FUNCTION, a CSV file) is taken
        /// under D50 and 2 degrees, as ColorLib.MeasToLab reads it.
        /// </summary>
        public ColorObject(Zalterix.ZalterixDevices.SDMeasurement meas, string notes)
        {
            init();
            Name = meas.Name ?? string.Empty;
            Notes = notes ?? string.Empty;
            ColorSpecification cs = new ColorSpecification(meas.Illuminant != IlluminantType.Unknown ? meas.Illuminant : IlluminantType.D50,
                meas.Observer != ObserverType.Unknown ? meas.Observer : ObserverType.CIE_1931, meas.MeasurementCondition);
            if (meas.RemissionValue != null && ColorLib.hasValidRemissionValue(meas))
                AddColorValue(new ColorValue(cs, new ReflectanceSpectrum(meas.RemissionValue.Values)));
            if (meas.LabValue != null && ColorLib.hasValidLabValue(meas))
                AddColorValue(new ColorValue(cs, new ColorCIELab(meas.LabValue.L, meas.LabValue.a, meas.LabValue.b)));
            if (meas.CMYKValue != null && ColorLib.hasValidDensityValue(meas))
                AddColorValue(new ColorValue(cs, meas.CMYKValue.MainDensity, meas.CMYKValue.Filter));
        }

        public bool IsSubstrate => ObjectType == ColorObjectType.Substrate;

        public bool IsTint
        {
            get
            {
                ColorValue cv = GetColorValueByType(ColorValueType.CMYKPlusN);
                return cv != null && cv.ColorCMYKPlusN.IsTint();
            }
        }

        public bool IsSolid
        {
            get
            {
                ColorValue cv = GetColorValueByType(ColorValueType.CMYKPlusN);
                return cv != null && cv.ColorCMYKPlusN.IsSolid();
            }
        }

        public bool IsOverprint
        {
            get
            {
                ColorValue cv = GetColorValueByType(ColorValueType.CMYKPlusN);
                return cv != null && cv.ColorCMYKPlusN.IsOverprint();
            }
        }

        public bool IsGrayBalance
        {
            get
            {
                ColorValue cv = GetColorValueByType(ColorValueType.CMYKPlusN);
                return cv != null && cv.ColorCMYKPlusN.IsGrayBalance();
            }
        }

        public bool HasColorValueType(ColorValueType type)
        {
            return GetColorValueByType(type) != null;
        }

        /// <summary>
        /// True when a non-empty spectrum is held.
        /// </summary>
        public bool HasRef31
        {
            get
            {
                ColorValue cv = GetColorValueByType(ColorValueType.Ref31);
                return cv != null && cv.ReflectanceSpectrum != null && !cv.ReflectanceSpectrum.IsEmpty;
            }
        }

        public bool IsSpot()
        {
            ColorValue cv = GetColorValueByType(ColorValueType.CMYKPlusN);
            return cv != null && cv.ColorCMYKPlusN.IsSpot();
        }

        /// <summary>
        /// The first value of the given type, or null.
        /// </summary>
        public ColorValue GetColorValueByType(ColorValueType type)
        {
            if (ColorValues == null)
                return null;
            return ColorValues.FirstOrDefault(v => v != null && v.ColorValueType == type);
        }

        public ColorDifferenceValue GetColorDifferenceValueByType(ColorDifferenceValueType type)
        {
            if (ColorDifferenceValues == null)
                return null;
            return ColorDifferenceValues.FirstOrDefault(v => v != null && v.ColorDifferenceValueType == type);
        }

        /// <summary>
        /// Appends a value; an earlier value of the same type and specification is replaced.
        /// </summary>
        public void AddColorValue(ColorValue value)
        {
            List<ColorValue> values = (ColorValues ?? new ColorValue[0]).ToList();
            int index = values.FindIndex(v => v.ColorValueType == value.ColorValueType && v.ColorSpecificationCompare(value.ColorSpecification));
            if (index >= 0)
                values[index] = value;
            else
                values.Add(value);
            ColorValues = values.ToArray();
        }

        /// <summary>
        /// Stores the display colour as the RGB value.
        /// </summary>
        public void SetRgb(int r, int g, int b)
        {
            AddColorValue(new ColorValue(null, System.Drawing.Color.FromArgb(r, g, b)));
        }

        /// <summary>
        /// The display colour held as the RGB value; null when there is none. Setting null removes it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public RGB RGB
        {
            get
            {
                ColorValue rgb = GetColorValueByType(ColorValueType.RGB);
                return rgb == null || rgb.ColorHTML == null ? null : new RGB(rgb.ColorHTML.Color.R, rgb.ColorHTML.Color.G, rgb.ColorHTML.Color.B);
            }
            set
            {
                if (value == null)
                    ColorValues = (ColorValues ?? new ColorValue[0]).Where(v => v.ColorValueType != ColorValueType.RGB).ToArray();
                else
                    SetRgb((byte)value.R, (byte)value.G, (byte)value.B);
            }
        }

        public void AddColorDifferenceValue(ColorDifferenceValue value)
        {
            List<ColorDifferenceValue> diffs = (ColorDifferenceValues ?? new ColorDifferenceValue[0]).ToList();
            diffs.Add(value);
            ColorDifferenceValues = diffs.ToArray();
        }

        /// <summary>
        /// The colour type of the CMYK+N value; Undefined when there is none.
        /// </summary>
        public ColorCMYKPlusN.ColorType GetColorType()
        {
            ColorValue cv = GetColorValueByType(ColorValueType.CMYKPlusN);
            if (cv == null || cv.ColorCMYKPlusN == null)
                return ColorCMYKPlusN.ColorType.Undefined;
            return cv.ColorCMYKPlusN.GetColorType();
        }

        /// <summary>
        /// The dot percentage of the ink named by the colour type: the process channel, the first
        /// spot for spot types, the shared channel value for gray balance and 100 for overprints.
        /// 0 when there is no CMYK+N value.
        /// </summary>
        public double GetDotPercent()
        {
            ColorValue cv = GetColorValueByType(ColorValueType.CMYKPlusN);
            if (cv == null || cv.ColorCMYKPlusN == null)
                return 0;
            ColorCMYKPlusN c = cv.ColorCMYKPlusN;
            switch (c.GetColorType())
            {
                case ColorCMYKPlusN.ColorType.C:
                case ColorCMYKPlusN.ColorType.CMY:
                case ColorCMYKPlusN.ColorType.CMY25:
                case ColorCMYKPlusN.ColorType.CMY50:
                case ColorCMYKPlusN.ColorType.CMY75:
                    return c.Cyan;
                case ColorCMYKPlusN.ColorType.M:
                    return c.Magenta;
                case ColorCMYKPlusN.ColorType.Y:
                    return c.Yellow;
                case ColorCMYKPlusN.ColorType.K:
                    return c.Black;
                case ColorCMYKPlusN.ColorType.CM:
                case ColorCMYKPlusN.ColorType.CY:
                case ColorCMYKPlusN.ColorType.MY:
                    return 100.0;
                case ColorCMYKPlusN.ColorType.Undefined:
                    return 0;
                default:
                    return c.SpotColors.Length > 0 ? c.SpotColors[0].Percentage : 0;
            }
        }

        /// <summary>
        /// The 31 spectral values of the Ref31 value, or null when there is none.
        /// </summary>
        public double[] GetRef31()
        {
            ColorValue cv = GetColorValueByType(ColorValueType.Ref31);
            if (cv == null || cv.ReflectanceSpectrum == null || cv.ReflectanceSpectrum.IsEmpty)
                return null;
            return cv.ReflectanceSpectrum.Values;
        }

        /// <summary>
        /// The TVI curve held as a TVI value, or null.
        /// </summary>
        public ColorTVI GetTVI()
        {
            return GetColorValueByType(ColorValueType.TVI)?.ColorTVI;
        }

        /// <summary>
        /// The specification of the first value that has one (Lab, spectrum, density ...); a new
        /// one when no value carries one, so the first value added has a specification that the
        /// illuminant, observer and condition setters change.
        /// </summary>
        private ColorSpecification FirstSpecification()
        {
            return (ColorValues ?? new ColorValue[0]).Select(v => v.ColorSpecification).FirstOrDefault(cs => cs != null) ?? new ColorSpecification();
        }

        public IlluminantType GetIlluminantType()
        {
            return (FirstSpecification() ?? new ColorSpecification()).IlluminantType;
        }

        public ObserverType GetObserverType()
        {
            return (FirstSpecification() ?? new ColorSpecification()).ObserverType;
        }

        public MeasurementConditionType GetMeasurementConditionType()
        {
            return (FirstSpecification() ?? new ColorSpecification()).MeasurementConditionType;
        }

        /// <summary>
        /// L, a, b: the Lab value, or when there is none the Lab of the spectrum under the colour's
        /// own illuminant and observer. Null when the colour holds neither.
        /// </summary>
        public double[] GetLab()
        {
            ColorValue lab = GetColorValueByType(ColorValueType.Lab);
            if (lab != null && lab.ColorCIELab != null)
                return new[] { lab.ColorCIELab.L, lab.ColorCIELab.A, lab.ColorCIELab.B };
            double[] ref31 = GetRef31();
            if (ref31 != null)
                return ColorLib.Ref31ToLab(ref31, GetIlluminantType(), GetObserverType());
            return null;
        }

        /// <summary>
        /// L, a, b under the given illuminant and observer: computed from the spectrum when there is
        /// one, else the Lab value when it was read under them. A null illuminant or observer means
        /// the colour's own.
        /// </summary>
        public double[] GetLab(IlluminantType? illum, ObserverType? obs)
        {
            if (illum == null || obs == null)
                return GetLab();
            double[] ref31 = GetRef31();
            if (ref31 != null)
                return ColorLib.Ref31ToLab(ref31, illum.Value, obs.Value);
            ColorValue lab = GetColorValueByType(ColorValueType.Lab);
            if (lab != null && lab.ColorCIELab != null &&
                (lab.ColorSpecification == null ||
                 (lab.ColorSpecification.IlluminantType == illum.Value && lab.ColorSpecification.ObserverType == obs.Value)))
                return new[] { lab.ColorCIELab.L, lab.ColorCIELab.A, lab.ColorCIELab.B };
            return null;
        }

        /// <summary>
        /// L, a, b, C, h of GetLab; null when there is no Lab.
        /// </summary>
        public double[] GetLabch()
        {
            double[] lab = GetLab();
            return lab == null ? null : ColorLib.LabToLabCh(lab[0], lab[1], lab[2]);
        }

        /// <summary>
        /// The display colour: the RGB value, else the colour of the Lab; white when there is neither.
        /// </summary>
        public System.Drawing.Color GetColor()
        {
            ColorValue rgb = GetColorValueByType(ColorValueType.RGB);
            if (rgb != null && rgb.ColorHTML != null)
                return rgb.ColorHTML.Color;
            double[] lab = GetLab();
            if (lab != null)
                return ColorLib.LabToColor(lab);
            return System.Drawing.Color.White;
        }

        /// <summary>
        /// The density through the filter: the density value read with that filter, else the
        /// density of the spectrum. 0 when there is neither.
        /// </summary>
        public double GetDensity(FilterType filter)
        {
            ColorValue density = (ColorValues ?? new ColorValue[0]).FirstOrDefault(v => v.ColorValueType == ColorValueType.Density && v.ColorDensity != null && v.ColorDensity.Filter == filter);
            if (density != null)
                return density.ColorDensity.Density;
            double[] ref31 = GetRef31();
            return ref31 == null ? 0 : ColorLib.Ref31ToDensity(ref31, filter);
        }

        public FilterType GetDensityFilter()
        {
            ColorValue density = GetColorValueByType(ColorValueType.Density);
            return density != null && density.ColorDensity != null ? density.ColorDensity.Filter : FilterType.NONE_FILTER;
        }

        public void AddLab(ColorCIELab lab)
        {
            AddColorValue(new ColorValue(FirstSpecification(), lab));
        }

        public void AddReflectanceSpectrum(ReflectanceSpectrum spectrum)
        {
            AddColorValue(new ColorValue(FirstSpecification(), spectrum));
        }

        public void AddDensity(ColorDensity density)
        {
            ColorValue value = new ColorValue(FirstSpecification(), density.Density, density.Filter);
            AddColorValue(value);
        }

        public void AddCMYKPlusN(ColorCMYKPlusN cmyk)
        {
            AddColorValue(new ColorValue(null, cmyk));
        }

        public void SetCMYKPlusN(ColorCMYKPlusN cmyk)
        {
            AddCMYKPlusN(cmyk);
        }

        /// <summary>
        /// Sets the process channels of the CMYK+N value, adding one when there is none.
        /// </summary>
        public void SetCMYDotPercent(double c, double m, double y)
        {
            ColorValue cv = GetColorValueByType(ColorValueType.CMYKPlusN);
            if (cv == null || cv.ColorCMYKPlusN == null)
            {
                AddCMYKPlusN(new ColorCMYKPlusN(c, m, y, 0));
                return;
            }
            cv.ColorCMYKPlusN.Cyan = c;
            cv.ColorCMYKPlusN.Magenta = m;
            cv.ColorCMYKPlusN.Yellow = y;
        }

        public void AddTVI(ColorTVI tvi)
        {
            AddColorValue(new ColorValue(null, tvi));
        }

        public void SetTVI(ColorTVI tvi)
        {
            AddTVI(tvi);
        }

        public void AddTrap(double trap)
        {
            AddColorValue(new ColorValue(null, ColorValueType.Trap, trap));
        }

        /// <summary>
        /// Adds a mid-tone spread difference named after this colour.
        /// </summary>
        public void AddMidToneSpread(double mts)
        {
            AddColorDifferenceValue(new ColorDifferenceValue(GetColorType(), Name, ColorDifferenceValueType.MidToneSpread, mts));
        }

        public bool HasColorDifferenceValueType(ColorDifferenceValueType type)
        {
            return GetColorDifferenceValueByType(type) != null;
        }

        public bool HasDeltaE => HasColorDifferenceValueType(ColorDifferenceValueType.DeltaE);
        public bool HasDeltaLab => HasColorDifferenceValueType(ColorDifferenceValueType.DeltaLab);
        public bool HasMidToneSpread => HasColorDifferenceValueType(ColorDifferenceValueType.MidToneSpread);

        /// <summary>
        /// The first delta of the difference of that type; 0 when there is none.
        /// </summary>
        public double GetDeltaValue(ColorDifferenceValueType type)
        {
            ColorDifferenceValue diff = GetColorDifferenceValueByType(type);
            return diff == null || diff.DeltaValues == null || diff.DeltaValues.Length == 0 ? 0 : diff.DeltaValues[0];
        }

        public double GetDeltaE() { return GetDeltaValue(ColorDifferenceValueType.DeltaE); }
        public double GetDeltaDensity() { return GetDeltaValue(ColorDifferenceValueType.DeltaDensity); }
        public double GetDeltaTrap() { return GetDeltaValue(ColorDifferenceValueType.DeltaTrap); }
        public double GetMidToneSpread() { return GetDeltaValue(ColorDifferenceValueType.MidToneSpread); }

        public DeltaEFormulaType GetDeltaEFormula()
        {
            ColorDifferenceValue diff = GetColorDifferenceValueByType(ColorDifferenceValueType.DeltaE);
            return diff == null ? DeltaEFormulaType.NOT_VALID : diff.DeltaEFormulaType;
        }

        /// <summary>
        /// dL, da, db of the Delta Lab difference; 0, 0, 0 when there is none (HasDeltaLab tells
        /// which). The substrate's Delta Lab trend is set up from it for a Delta E tolerance too.
        /// </summary>
        public double[] GetDeltaLab()
        {
            ColorDifferenceValue diff = GetColorDifferenceValueByType(ColorDifferenceValueType.DeltaLab);
            return diff == null ? new double[3] : diff.DeltaValues.ToArray();
        }

        /// <summary>
        /// The Delta TVI difference whose tone range holds the dot percentage; 0 when there is none.
        /// </summary>
        public double GetDeltaTVI(double dotPercent)
        {
            ColorDifferenceValue diff = (ColorDifferenceValues ?? new ColorDifferenceValue[0]).FirstOrDefault(d =>
                d.ColorDifferenceValueType == ColorDifferenceValueType.DeltaTVI &&
                d.TVIToneRange.Start <= dotPercent && dotPercent <= d.TVIToneRange.End);
            return diff == null ? 0 : diff.DeltaValues[0];
        }

        /// <summary>
        /// The colour as an instrument measurement, through its stored row. A PantoneLIVE colour
        /// (pantoneLive set) carries only its name and conditions. An illuminant, observer or
        /// condition other than Unknown/Undefined replaces the colour's own; the Lab is then read
        /// under them.
        /// </summary>
        public Zalterix.ZalterixDevices.SDMeasurement ToMeasurement(bool pantoneLive = false,
            IlluminantType illum = IlluminantType.Unknown, ObserverType obs = ObserverType.Unknown,
            MeasurementConditionType measCond = MeasurementConditionType.Undefined)
        {
            MainColor row = ToMainColors(-1, DateTime.Now, 0)[0];
            if (!pantoneLive)
                row.PantoneColorId = null;
            if (illum != IlluminantType.Unknown)
                row.Illuminant = (int)illum;
            if (obs != ObserverType.Unknown)
                row.Observer = (int)obs;
            if (measCond != MeasurementConditionType.Undefined)
                row.MeasureCondition = (int)measCond;
            if (illum != IlluminantType.Unknown || obs != ObserverType.Unknown)
            {
                double[] lab = GetLab(illum != IlluminantType.Unknown ? illum : GetIlluminantType(), obs != ObserverType.Unknown ? obs : GetObserverType());
                if (lab != null)
                {
                    row.LabL = lab[0];
                    row.LabA = lab[1];
                    row.LabB = lab[2];
                }
            }
            return row.ToMeasurement();
        }

        public void RemoveColorValue(ColorValueType type)
        {
            ColorValues = (ColorValues ?? new ColorValue[0]).Where(v => v.ColorValueType != type).ToArray();
        }

        /// <summary>
        /// Replaces the Lab value, keeping the colour's specification.
        /// </summary>
        public void SetLab(double L, double a, double b)
        {
            ColorSpecification cs = FirstSpecification();
            RemoveColorValue(ColorValueType.Lab);
            AddColorValue(new ColorValue(cs, new ColorCIELab(L, a, b)));
        }

        public void SetDensity(double density, FilterType filter)
        {
            ColorSpecification cs = FirstSpecification();
            RemoveColorValue(ColorValueType.Density);
            AddColorValue(new ColorValue(cs, density, filter));
        }

        public void SetTrap(double trap)
        {
            RemoveColorValue(ColorValueType.Trap);
            AddTrap(trap);
        }

        /// <summary>
        /// The trap value in percent; 0 when there is none.
        /// </summary>
        public double GetTrap()
        {
            ColorValue trap = GetColorValueByType(ColorValueType.Trap);
            return trap == null ? 0 : trap.ColorTrap;
        }

        public void SetIlluminantType(IlluminantType illuminant)
        {
            foreach (ColorValue v in (ColorValues ?? new ColorValue[0]).Where(v => v.ColorSpecification != null))
                v.ColorSpecification.IlluminantType = illuminant;
        }

        public void SetObserverType(ObserverType observer)
        {
            foreach (ColorValue v in (ColorValues ?? new ColorValue[0]).Where(v => v.ColorSpecification != null))
                v.ColorSpecification.ObserverType = observer;
        }

        public void SetMeasurementConditionType(MeasurementConditionType mc)
        {
            foreach (ColorValue v in (ColorValues ?? new ColorValue[0]).Where(v => v.ColorSpecification != null))
                v.ColorSpecification.MeasurementConditionType = mc;
        }

        /// <summary>
        /// Sets the formula of the Delta E differences.
        /// </summary>
        public void SetDeltaEFormula(DeltaEFormulaType formula)
        {
            foreach (ColorDifferenceValue d in (ColorDifferenceValues ?? new ColorDifferenceValue[0]).Where(d => d.ColorDifferenceValueType == ColorDifferenceValueType.DeltaE))
                d.DeltaEFormulaType = formula;
        }

        /// <summary>
        /// The mean spectrum of the drawdowns that hold one; null when none does.
        /// </summary>
        public double[] GetAverageDrawDownRef31()
        {
            ReflectanceSpectrum sum = null;
            int count = 0;
            foreach (ColorDrawDown d in (DrawDownValues ?? new ColorDrawDown[0]).Where(d => d.Ref31 != null && d.Ref31.Values != null))
            {
                if (sum == null)
                    sum = new ReflectanceSpectrum(d.Ref31.Values);
                else
                    sum.Add(d.Ref31.Values);
                count++;
            }
            if (sum == null)
                return null;
            sum.Div(count);
            return sum.Values;
        }

        /// <summary>
        /// True when one of the colour's fields named like inField (any case) holds one of its values.
        /// </summary>
        public bool HasMatchingFieldValue(FieldType inField)
        {
            return (ColorFieldSetArray ?? new ColorFieldSet[0]).Any(set => set.ColorFields.Any(f =>
                f.Name.ToLower() == inField.Name.ToLower() && inField.Values.Any(val => f.Values.Contains(val))));
        }

        /// <summary>
        /// A swatch of the display colour.
        /// </summary>
        public System.Drawing.Bitmap ToPatchImage(int width, int height)
        {
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(width, height);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(GetColor()))
            {
                g.FillRectangle(brush, 0, 0, width, height);
            }
            return bmp;
        }

        /// <summary>
        /// Compares type, name, values (by type), differences by position, and the field sets
        /// cleaned with the admin fields when those are given.
        /// </summary>
        public bool ColorObjectCompare(ColorObject inComp, FieldType[] adminColorFields = null)
        {
            if (inComp == null)
                return false;
            if (ObjectType != inComp.ObjectType || Name != inComp.Name || IsClear != inComp.IsClear || PigmentLoad != inComp.PigmentLoad)
                return false;

            ColorValue[] values = ColorValues ?? new ColorValue[0];
            ColorValue[] inValues = inComp.ColorValues ?? new ColorValue[0];
            if (values.Length != inValues.Length)
                return false;
            // Values are matched by type, not position: a book read back from the database lists
            // them in its own order (Lab, density, spectrum).
            if (values.Any(v => !inValues.Any(w => v.ColorValueCompare(w))))
                return false;

            ColorDifferenceValue[] diffs = ColorDifferenceValues ?? new ColorDifferenceValue[0];
            ColorDifferenceValue[] inDiffs = inComp.ColorDifferenceValues ?? new ColorDifferenceValue[0];
            if (diffs.Length != inDiffs.Length)
                return false;
            for (int i = 0; i < diffs.Length; i++)
            {
                if (!diffs[i].ColorDifferenceValueCompare(inDiffs[i]))
                    return false;
            }

            if (adminColorFields != null)
            {
                ColorFieldSet[] fieldsA = ColorFieldSet.CleanColorFieldSets(ColorFieldSetArray ?? new ColorFieldSet[0], adminColorFields);
                ColorFieldSet[] fieldsB = ColorFieldSet.CleanColorFieldSets(inComp.ColorFieldSetArray ?? new ColorFieldSet[0], adminColorFields);
                if (fieldsA.Length != fieldsB.Length)
                    return false;
                for (int i = 0; i < fieldsA.Length; i++)
                {
                    if (!fieldsA[i].ColorFieldSetEquals(fieldsB[i]))
                        return false;
                }
            }

            ColorDrawDown[] drawDowns = DrawDownValues ?? new ColorDrawDown[0];
            ColorDrawDown[] inDrawDowns = inComp.DrawDownValues ?? new ColorDrawDown[0];
            if (drawDowns.Length != inDrawDowns.Length)
                return false;
            for (int i = 0; i < drawDowns.Length; i++)
            {
                if (!drawDowns[i].Equals(inDrawDowns[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The rows that store this colour: the standard row first, then each drawdown's rows and
        /// one row per stored measurement. The reverse of MainColor.MainColorsToColorObject.
        /// </summary>
        public MainColor[] ToMainColors(int bookId, DateTime clientLastUpdate, int standardIndex)
        {
            List<MainColor> ret = new List<MainColor>();
            MainColor std = new MainColor();
            std.Id = Id;
            std.BookId = bookId;
            std.StandardIndex = standardIndex;
            std.StandardOrigId = OrigId ?? -1;
            std.StandardOrigDate = OrigDate;
            std.Name = Name;
            std.UserName = UserName;
            std.CreateUserName = CreateUserName;
            std.CreateDate = CreateDate;
            std.LastModified = LastModified;
            std.UtcLastModified = clientLastUpdate;
            std.Note = Notes;
            std.PantonePaletteId = PantonePaletteID;
            std.PantoneColorId = PantoneColorID;
            std.PigmentLoad = PigmentLoad;
            std.IsValidated = IsValidated;
            std.SpectralGenerationColorantSetId = SpectralGenerationColorantSetId;
            std.SpectralGenerationOrigLab = SpectralGenerationOrigLab;
            std.SpectralGenerationDeltaE2000Tolerance = SpectralGenerationDeltaE2000Tolerance;
            std.SpectralGenerationColorantHashes = SpectralGenerationColorantHashes;
            std.ColorantCupVolumeML = ColorantCupVolumeML;
            std.ColorantCupWeightGrams = ColorantCupWeightGrams;

            ColorValue lab = GetColorValueByType(ColorValueType.Lab);
            ColorValue ref31 = GetColorValueByType(ColorValueType.Ref31);
            ColorValue density = GetColorValueByType(ColorValueType.Density);
            ColorSpecification cs = (lab ?? density ?? ref31)?.ColorSpecification;
            if (cs != null)
            {
                std.Illuminant = (int)cs.IlluminantType;
                std.Observer = (int)cs.ObserverType;
                std.MeasureCondition = (int)cs.MeasurementConditionType;
            }
            if (lab != null && lab.ColorCIELab != null)
            {
                std.LabL = lab.ColorCIELab.L;
                std.LabA = lab.ColorCIELab.A;
                std.LabB = lab.ColorCIELab.B;
            }
            if (density != null && density.ColorDensity != null)
            {
                std.Density = density.ColorDensity.Density;
                std.DensityFilter = (int)density.ColorDensity.Filter;
            }
            if (ref31 != null && ref31.ReflectanceSpectrum != null && !ref31.ReflectanceSpectrum.IsEmpty)
            {
                std.Ref31 = ColorLib.Ref31ToCSVString(ref31.ReflectanceSpectrum.Values);
                if (ObjectType == ColorObjectType.Substrate)
                    std.PaperRef31 = std.Ref31;
            }
            ColorValue rgb = GetColorValueByType(ColorValueType.RGB);
            if (rgb != null && rgb.ColorHTML != null)
                std.SetRGB(new[] { rgb.ColorHTML.Color.R, rgb.ColorHTML.Color.G, rgb.ColorHTML.Color.B });
            if (ColorFieldSetArray != null && ColorFieldSetArray.Length > 0)
                std.Tags = Zalterix.Utility.Utility.ObjectToXml<ColorTagSet>(ColorTagSet.FromColorFieldSets(ColorFieldSetArray));

            ret.Add(std);

            if (DrawDownValues != null)
            {
                for (int i = 0; i < DrawDownValues.Length; i++)
                    ret.AddRange(DrawDownValues[i].ToMainColors(std, i));
            }
            if (Measurements != null)
            {
                for (int i = 0; i < Measurements.Length; i++)
                    ret.Add(Measurements[i].ToMainColor(std, i));
            }
            return ret.ToArray();
        }

        [DataMember] public decimal? Reduction { get; set; }
        [DataMember] public ColorField[] ColorFields { get; set; } = new ColorField[0];

        public bool HasDeltaTVI => HasColorDifferenceValueType(ColorDifferenceValueType.DeltaTVI);

        /// <summary>
        /// Replaces the reflectance spectrum, keeping the colour's specification.
        /// </summary>
        public void SetReflectanceSpectrum(double[] ref31)
        {
            ColorSpecification cs = FirstSpecification();
            RemoveColorValue(ColorValueType.Ref31);
            AddColorValue(new ColorValue(cs, new ReflectanceSpectrum(ref31)));
        }

        /// <summary>
        /// Replaces the Delta E limit, keeping the colour (type and name) it is kept for, the
        /// formula it is read with and its place; a colour with none gets one for itself.
        /// </summary>
        public void SetDeltaE(double dE)
        {
            ColorDifferenceValue old = GetColorDifferenceValueByType(ColorDifferenceValueType.DeltaE);
            if (old != null)
                old.DeltaValues[0] = dE;
            else
                AddColorDifferenceValue(new ColorDifferenceValue(GetColorType(), Name, dE, DeltaEFormulaType.CIE1976));
        }

        /// <summary>
        /// Replaces the mid-tone spread limit.
        /// </summary>
        public void SetMidToneSpread(double mts)
        {
            ColorDifferenceValues = (ColorDifferenceValues ?? new ColorDifferenceValue[0]).Where(d => d.ColorDifferenceValueType != ColorDifferenceValueType.MidToneSpread).ToArray();
            AddMidToneSpread(mts);
        }

        /// <summary>
        /// The cyan, magenta and yellow of the CMYK+N value; null when there is none.
        /// </summary>
        public double[] GetCMY()
        {
            ColorValue cmyk = GetColorValueByType(ColorValueType.CMYKPlusN);
            if (cmyk == null || cmyk.ColorCMYKPlusN == null)
                return null;
            return new double[] { cmyk.ColorCMYKPlusN.Cyan, cmyk.ColorCMYKPlusN.Magenta, cmyk.ColorCMYKPlusN.Yellow };
        }

        /// <summary>
        /// True when both colours hold the same drawdowns, in the same order.
        /// </summary>
        public bool DrawDownsEqual(ColorObject other)
        {
            ColorDrawDown[] mine = DrawDownValues ?? new ColorDrawDown[0];
            ColorDrawDown[] theirs = other?.DrawDownValues ?? new ColorDrawDown[0];
            if (mine.Length != theirs.Length)
                return false;
            for (int i = 0; i < mine.Length; i++)
            {
                if (mine[i] == null ? theirs[i] != null : !mine[i].Equals(theirs[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The colour takes a copy of each of the book's field sets that it does not hold yet.
        /// </summary>
        public void ApplyBookFieldSets(ColorFieldSet[] bookFieldSets)
        {
            if (bookFieldSets == null)
                return;
            List<ColorFieldSet> sets = (ColorFieldSetArray ?? new ColorFieldSet[0]).ToList();
            foreach (ColorFieldSet set in bookFieldSets)
            {
                if (set != null && !sets.Any(s => s.Guid == set.Guid))
                    sets.Add(new ColorFieldSet(set));
            }
            ColorFieldSetArray = sets.ToArray();
        }
    }
}
