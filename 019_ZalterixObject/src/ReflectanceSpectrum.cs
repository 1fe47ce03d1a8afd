/*
 * Stores a reflectance curve as 31 serializable doubles and does arithmetic and conversion on it.
 * Values packs the fields into a fresh 31-element array in order, and IsEmpty, Equals and
 * ToMainColor read the curve through it. The array constructor and Add take an array whose element
 * i feeds Value(i+1). Add and Div change the fields in place, so summing curves with Add and then
 * dividing by their count leaves the mean curve. ToMainColor turns the curve into a MainColor,
 * copying descriptive data from a standard colour and computing Lab, RGB and density from the
 * curve.
 */
using System;
using System.Runtime.Serialization;
using Zalterix.ColorLibrary;

namespace Zalterix.Object
{
    [DataContract]
    public class ReflectanceSpectrum : Base
    {
        #region properties

        /// <summary>
        /// Each ValueN is one sample; as separate data members, the 31 fields are serialized one by
        /// one rather than as one array.
        /// </summary>
        [DataMember]
        public double Value1 { get; set; }
        [DataMember]
        public double Value2 { get; set; }
        [DataMember]
        public double Value3 { get; set; }
        [DataMember]
        public double Value4 { get; set; }
        [DataMember]
        public double Value5 { get; set; }
        [DataMember]
        public double Value6 { get; set; }
        [DataMember]
        public double Value7 { get; set; }
        [DataMember]
        public double Value8 { get; set; }
        [DataMember]
        public double Value9 { get; set; }
        [DataMember]
        public double Value10 { get; set; }
        [DataMember]
        public double Value11 { get; set; }
        [DataMember]
        public double Value12 { get; set; }
        [DataMember]
        public double Value13 { get; set; }
        [DataMember]
        public double Value14 { get; set; }
        [DataMember]
        public double Value15 { get; set; }
        [DataMember]
        public double Value16 { get; set; }
        [DataMember]
        public double Value17 { get; set; }
        [DataMember]
        public double Value18 { get; set; }
        [DataMember]
        public double Value19 { get; set; }
        [DataMember]
        public double Value20 { get; set; }
        [DataMember]
        public double Value21 { get; set; }
        [DataMember]
        public double Value22 { get; set; }
        [DataMember]
        public double Value23 { get; set; }
        [DataMember]
        public double Value24 { get; set; }
        [DataMember]
        public double Value25 { get; set; }
        [DataMember]
        public double Value26 { get; set; }
        [DataMember]
        public double Value27 { get; set; }
        [DataMember]
        public double Value28 { get; set; }
        [DataMember]
        public double Value29 { get; set; }
        [DataMember]
        public double Value30 { get; set; }
        [DataMember]
        public double Value31 { get; set; }

        #endregion

        #region Helper

        /// <summary>
        /// True only when every one of the 31 samples is exactly 0.0, as right after init. A tiny
        /// nonzero or NaN sample makes it false, while -0.0 still counts as zero.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                foreach (var value in this.Values)
                    if (value != 0.0)
                        return false;
                return true;
            }
        }

        /// <summary>
        /// Builds a new array on every call, so changing its elements does not touch the fields;
        /// index 0 is Value1 and index 30 is Value31.
        /// </summary>
        public double[] Values
        {
            get
            {
                return new double[]{
                                   this.Value1,
                                   this.Value2,
                                   this.Value3,
                                   this.Value4,
                                   this.Value5,
                                   this.Value6,
                                   this.Value7,
                                   this.Value8,
                                   this.Value9,
                                   this.Value10,
                                   this.Value11,
                                   this.Value12,
                                   this.Value13,
                                   this.Value14,
                                   this.Value15,
                                   this.Value16,
                                   this.Value17,
                                   this.Value18,
                                   this.Value19,
                                   this.Value20,
                                   this.Value21,
                                   this.Value22,
                                   this.Value23,
                                   this.Value24,
                                   this.Value25,
                                   this.Value26,
                                   this.Value27,
                                   this.Value28,
                                   this.Value29,
                                   this.Value30,
                                   this.Value31,
                };
            }
        }
        /// <summary>
        /// Puts the object in its empty state: Id -1 and all samples zero. Each constructor calls
        /// it first, so any field not set afterwards keeps these values.
        /// </summary>
        void init()
        {
            this.Id = -1;
            this.Value1 = 0.0;
            this.Value2 = 0.0;
            this.Value3 = 0.0;
            this.Value4 = 0.0;
            this.Value5 = 0.0;
            this.Value6 = 0.0;
            this.Value7 = 0.0;
            this.Value8 = 0.0;
            this.Value9 = 0.0;
            this.Value10 = 0.0;
            this.Value11 = 0.0;
            this.Value12 = 0.0;
            this.Value13 = 0.0;
            this.Value14 = 0.0;
            this.Value15 = 0.0;
            this.Value16 = 0.0;
            this.Value17 = 0.0;
            this.Value18 = 0.0;
            this.Value19 = 0.0;
            this.Value20 = 0.0;
            this.Value21 = 0.0;
            this.Value22 = 0.0;
            this.Value23 = 0.0;
            this.Value24 = 0.0;
            this.Value25 = 0.0;
            this.Value26 = 0.0;
            this.Value27 = 0.0;
            this.Value28 = 0.0;
            this.Value29 = 0.0;
            this.Value30 = 0.0;
            this.Value31 = 0.0;
        }
        #endregion


        #region Constructor/Destructor
        /// <summary>
        /// Starts empty: every sample is 0.0 and Id is -1.
        /// </summary>
        public ReflectanceSpectrum()
        {
            this.init();
        }

        /// <summary>
        /// A null source is accepted and yields an empty spectrum with Id -1. Otherwise the
        /// inherited copy runs with the source before the 31 samples are taken over.
        /// </summary>
        public ReflectanceSpectrum(ReflectanceSpectrum inCopy)
        {
            this.init();
            if (inCopy == null)
                return;
            this.copy(inCopy);
            this.Value1 = inCopy.Value1;
            this.Value2 = inCopy.Value2;
            this.Value3 = inCopy.Value3;
            this.Value4 = inCopy.Value4;
            this.Value5 = inCopy.Value5;
            this.Value6 = inCopy.Value6;
            this.Value7 = inCopy.Value7;
            this.Value8 = inCopy.Value8;
            this.Value9 = inCopy.Value9;
            this.Value10 = inCopy.Value10;
            this.Value11 = inCopy.Value11;
            this.Value12 = inCopy.Value12;
            this.Value13 = inCopy.Value13;
            this.Value14 = inCopy.Value14;
            this.Value15 = inCopy.Value15;
            this.Value16 = inCopy.Value16;
            this.Value17 = inCopy.Value17;
            this.Value18 = inCopy.Value18;
            this.Value19 = inCopy.Value19;
            this.Value20 = inCopy.Value20;
            this.Value21 = inCopy.Value21;
            this.Value22 = inCopy.Value22;
            this.Value23 = inCopy.Value23;
            this.Value24 = inCopy.Value24;
            this.Value25 = inCopy.Value25;
            this.Value26 = inCopy.Value26;
            this.Value27 = inCopy.Value27;
            this.Value28 = inCopy.Value28;
            this.Value29 = inCopy.Value29;
            this.Value30 = inCopy.Value30;
            this.Value31 = inCopy.Value31;
        }

        /// <summary>
        /// Reads ref31[0] through ref31[30]. A shorter array throws IndexOutOfRangeException and a
        /// null one throws NullReferenceException, while elements past index 30 are ignored. Unlike
        /// the copy constructor, it takes no inherited state, so Id stays -1.
        /// </summary>
        public ReflectanceSpectrum(double[] ref31)
        {
            this.init();
            this.Value1 = ref31[0];
            this.Value2 = ref31[1];
            this.Value3 = ref31[2];
            this.Value4 = ref31[3];
            this.Value5 = ref31[4];
            this.Value6 = ref31[5];
            this.Value7 = ref31[6];
            this.Value8 = ref31[7];
            this.Value9 = ref31[8];
            this.Value10 = ref31[9];
            this.Value11 = ref31[10];
            this.Value12 = ref31[11];
            this.Value13 = ref31[12];
            this.Value14 = ref31[13];
            this.Value15 = ref31[14];
            this.Value16 = ref31[15];
            this.Value17 = ref31[16];
            this.Value18 = ref31[17];
            this.Value19 = ref31[18];
            this.Value20 = ref31[19];
            this.Value21 = ref31[20];
            this.Value22 = ref31[21];
            this.Value23 = ref31[22];
            this.Value24 = ref31[23];
            this.Value25 = ref31[24];
            this.Value26 = ref31[25];
            this.Value27 = ref31[26];
            this.Value28 = ref31[27];
            this.Value29 = ref31[28];
            this.Value30 = ref31[29];
            this.Value31 = ref31[30];
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds each element to the matching sample in place, with the same 31-element requirement
        /// as the array constructor. Example: an empty spectrum given Add of a curve with Value1
        /// 0.2 and then one with 0.4 holds 0.6, and Div(2) then leaves 0.3.
        /// </summary>
        public void Add(double[] ref31)
        {
            this.Value1 += ref31[0];
            this.Value2 += ref31[1];
            this.Value3 += ref31[2];
            this.Value4 += ref31[3];
            this.Value5 += ref31[4];
            this.Value6 += ref31[5];
            this.Value7 += ref31[6];
            this.Value8 += ref31[7];
            this.Value9 += ref31[8];
            this.Value10 += ref31[9];
            this.Value11 += ref31[10];
            this.Value12 += ref31[11];
            this.Value13 += ref31[12];
            this.Value14 += ref31[13];
            this.Value15 += ref31[14];
            this.Value16 += ref31[15];
            this.Value17 += ref31[16];
            this.Value18 += ref31[17];
            this.Value19 += ref31[18];
            this.Value20 += ref31[19];
            this.Value21 += ref31[20];
            this.Value22 += ref31[21];
            this.Value23 += ref31[22];
            this.Value24 += ref31[23];
            this.Value25 += ref31[24];
            this.Value26 += ref31[25];
            this.Value27 += ref31[26];
            this.Value28 += ref31[27];
            this.Value29 += ref31[28];
            this.Value30 += ref31[29];
            this.Value31 += ref31[30];
        }

        /// <summary>
        /// Divides every sample by the same value in place. Double division does not throw on zero:
        /// a div of 0 turns positive samples into positive infinity, negative ones into negative
        /// infinity and zero samples into NaN, after which IsEmpty is false.
        /// </summary>
        public void Div(double div)
        {
            this.Value1 = this.Value1 / div;
            this.Value2 = this.Value2 / div;
            this.Value3 = this.Value3 / div;
            this.Value4 = this.Value4 / div;
            this.Value5 = this.Value5 / div;
            this.Value6 = this.Value6 / div;
            this.Value7 = this.Value7 / div;
            this.Value8 = this.Value8 / div;
            this.Value9 = this.Value9 / div;
            this.Value10 = this.Value10 / div;
            this.Value11 = this.Value11 / div;
            this.Value12 = this.Value12 / div;
            this.Value13 = this.Value13 / div;
            this.Value14 = this.Value14 / div;
            this.Value15 = this.Value15 / div;
            this.Value16 = this.Value16 / div;
            this.Value17 = this.Value17 / div;
            this.Value18 = this.Value18 / div;
            this.Value19 = this.Value19 / div;
            this.Value20 = this.Value20 / div;
            this.Value21 = this.Value21 / div;
            this.Value22 = this.Value22 / div;
            this.Value23 = this.Value23 / div;
            this.Value24 = this.Value24 / div;
            this.Value25 = this.Value25 / div;
            this.Value26 = this.Value26 / div;
            this.Value27 = this.Value27 / div;
            this.Value28 = this.Value28 / div;
            this.Value29 = this.Value29 / div;
            this.Value30 = this.Value30 / div;
            this.Value31 = this.Value31 / div;
        }

        /// <summary>
        /// Compares the 31 samples with exact double equality and no tolerance, and ignores Id and
        /// other inherited state. A NaN sample makes a spectrum unequal even to itself. Being a
        /// separate overload, it leaves object.Equals and GetHashCode unchanged.
        /// </summary>
        public bool Equals(ReflectanceSpectrum other)
        {
            if (other == null)
                return false;
            var otherRef31 = other.Values;
            var curRef31 = this.Values;
            for (int i = 0; i < curRef31.Length; i++)
            {
                if (curRef31[i] != otherRef31[i])
                    return false;
            }
            return true;
        }
        #endregion

        #region Convert Helper
        /// <summary>
        /// Builds a MainColor for this curve against the standard stdColor. Identity, naming,
        /// dates, tolerance, illuminant, observer, paper and contrast data come from stdColor,
        /// index becomes StandardHistoryIndex, and Ref31, Lab, RGB and Density are computed from
        /// this curve. A null stdColor throws at its first access.
        /// </summary>
        public MainColor ToMainColor(MainColor stdColor, int index)
        {
            MainColor ret = new MainColor();
            ret.StandardOrigId = stdColor.StandardOrigId;
            ret.StandardIndex = stdColor.StandardIndex;
            ret.StandardHistoryIndex = index;
            ret.BookId = stdColor.BookId;
            ret.Name = stdColor.Name;
            ret.UserName = stdColor.UserName;
            ret.CreateUserName = stdColor.CreateUserName;
            ret.CreateDate = stdColor.CreateDate;
            ret.LastModified = stdColor.LastModified;
            ret.UtcLastModified = stdColor.UtcLastModified;
            // The curve is stored as text produced by ColorLib rather than as the 31 doubles.
            ret.Ref31 = ColorLib.Ref31ToCSVString(this.Values);
            ret.StandardOrigId = stdColor.StandardOrigId;
            ret.PantonePaletteId = stdColor.PantonePaletteId;
            ret.PantoneColorId = stdColor.PantoneColorId;
            ret.UtcLastModified = stdColor.UtcLastModified;
            ret.Name = stdColor.Name;
            ret.UserName = stdColor.UserName;
            ret.Note = stdColor.Note;
            ret.StandardOrigDate = stdColor.StandardOrigDate;

            ret.DeltaE = stdColor.DeltaE;
            // The formula is copied only when it is set and differs from CIE2000. For a null or
            // CIE2000 value, the new MainColor keeps whatever DeltaEFormula its constructor gave
            // it.
            if (stdColor.DeltaEFormula != null && stdColor.DeltaEFormula != (int)DeltaEFormulaType.CIE2000)
                ret.DeltaEFormula = stdColor.DeltaEFormula;
            ret.DeltaE_LFactor = stdColor.DeltaE_LFactor;
            ret.DeltaE_CFactor = stdColor.DeltaE_CFactor;
            ret.DeltaE_HFactor = stdColor.DeltaE_HFactor;
            ret.DeltaETolerance = stdColor.DeltaETolerance;

            // Lab is computed from this curve under the standard's illuminant and observer, both
            // held as numbers and cast to the ColorLib enums. The result therefore describes the
            // measured curve under the same viewing conditions as the standard.
            var lab = ColorLib.Ref31ToLab(this.Values, (IlluminantType)stdColor.Illuminant, (ObserverType)stdColor.Observer);
            ret.LabL = lab[0];
            ret.LabA = lab[1];
            ret.LabB = lab[2];
            ret.Illuminant = stdColor.Illuminant;
            ret.Observer = stdColor.Observer;
            ret.MeasureCondition = stdColor.MeasureCondition;
            // RGB is derived from the Lab just computed, not from the curve directly, so it
            // follows the chosen illuminant and observer.
            var rgb = ColorLib.LabToRGB(lab[0], lab[1], lab[2]);
            ret.SetRGB(rgb);
            // Density uses the standard's filter, which is also stored on the result so the value
            // can be read with the filter it came from.
            ret.Density = ColorLib.Ref31ToDensity(this.Values, (FilterType)stdColor.DensityFilter);
            ret.DensityFilter = stdColor.DensityFilter;

            ret.MetamerismIlluminant = stdColor.MetamerismIlluminant;

            ret.PaperRef31 = stdColor.PaperRef31;
            ret.Note = stdColor.Note;
            ret.ContrastBlackRef31 = stdColor.ContrastBlackRef31;
            ret.ContrastWhiteRef31 = stdColor.ContrastWhiteRef31;
            // These values are assigned from stdColor as they are, with no conversion, so the
            // result carries the standard's paper and contrast curves and tags.
            ret.Tags = stdColor.Tags;

            ret.PantonePaletteId = stdColor.PantonePaletteId;
            ret.PantoneColorId = stdColor.PantoneColorId;

            ret.StandardOrigDate = stdColor.StandardOrigDate;
            return ret;
        }
        #endregion
    }
}
