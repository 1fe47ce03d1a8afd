/*
 * Holds one color difference measured against a named standard: a ΔE value, a ΔLab triple, a TVI
 * value over a tone range, or another typed single value. Every constructor first calls init to
 * reset all fields to default markers, then overwrites only the fields its kind uses. Values are
 * stored in a fixed three-slot DeltaValues array, and ColorDifferenceValueCompare and
 * TVIToneRangeCompare check equality field by field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    /// <summary>
    /// A struct, so assigning it (as the copy constructor does) copies Start and End; new
    /// TVIToneRange() gives Start = 0 and End = 0.
    /// </summary>
    [DataContract]
    public struct TVIToneRange
    {
        [DataMember]
        public int Start { get; set; }
        [DataMember]
        public int End { get; set; }

        public TVIToneRange(int start, int end)
        {
            this.Start = start;
            this.End = end;
        }
    }

    [DataContract]
    public class ColorDifferenceValue : Base
    {
        [DataMember]
        public ColorDifferenceValueType ColorDifferenceValueType { get; set; }
        [DataMember]
        public string StandardRef { get; set; }
        [DataMember]
        public ColorCMYKPlusN.ColorType StandardColorType { get; set; }
        [DataMember]
        public global::Zalterix.ColorLibrary.DeltaEFormulaType DeltaEFormulaType { get; set; }
        [DataMember]
        public double[] DeltaEFormulaKFactors { get; set; }
        [DataMember]
        public TVIToneRange TVIToneRange { get; set; }
        [DataMember]
        public double[] DeltaValues { get; set; }

        /// <summary>
        /// Resets every field to its default marker, so a constructor that sets only some fields
        /// leaves the rest at these values; it must run before any array copy because it allocates
        /// the arrays.
        /// </summary>
        private void init()
        {
            this.Id = -1;
            this.ColorDifferenceValueType = ColorDifferenceValueType.Undefined;
            this.StandardRef = string.Empty;
            this.StandardColorType = ColorCMYKPlusN.ColorType.Undefined;
            this.DeltaEFormulaType = global::Zalterix.ColorLibrary.DeltaEFormulaType.NOT_VALID;
            // Three K factors, each -1 until a caller supplies factors.
            this.DeltaEFormulaKFactors = new double[] { -1, -1, -1 };
            this.TVIToneRange = new TVIToneRange();
            // Always three slots: a ΔLab value fills indices 0 to 2, while every single-value kind
            // uses only index 0 and leaves the rest at 0.
            this.DeltaValues = new double[3];
        }

        public ColorDifferenceValue()
        {
            init();
        }

        /// <summary>
        /// Copies the arrays element by element into this object's own arrays, so the two objects
        /// do not share them; CopyTo throws if a source array has more than three elements.
        /// </summary>
        public ColorDifferenceValue(ColorDifferenceValue inCopy)
        {
            init();

            this.copy(inCopy);

            this.ColorDifferenceValueType = inCopy.ColorDifferenceValueType;
            this.StandardRef = inCopy.StandardRef;
            this.StandardColorType = inCopy.StandardColorType;
            this.DeltaEFormulaType = inCopy.DeltaEFormulaType;
            this.TVIToneRange = inCopy.TVIToneRange;
            inCopy.DeltaValues.CopyTo(this.DeltaValues, 0);
            inCopy.DeltaEFormulaKFactors.CopyTo(this.DeltaEFormulaKFactors, 0);
        }

        /// <summary>
        /// A ΔE value goes in DeltaValues[0]; if deFormulaKFactors is null, the K factors stay at
        /// -1, -1, -1.
        /// </summary>
        public ColorDifferenceValue(ColorCMYKPlusN.ColorType stdCType, string stdRef, double dE, global::Zalterix.ColorLibrary.DeltaEFormulaType deFormula, double[] deFormulaKFactors = null)
        {
            init();
            this.StandardColorType = stdCType;
            this.StandardRef = stdRef;
            this.ColorDifferenceValueType = ColorDifferenceValueType.DeltaE;
            this.DeltaEFormulaType = deFormula;
            this.DeltaValues[0] = dE;
            if (deFormulaKFactors != null)
                deFormulaKFactors.CopyTo(this.DeltaEFormulaKFactors, 0);
        }

        /// <summary>
        /// Stores dL, dA and dB in slots 0, 1 and 2 and leaves DeltaEFormulaType at NOT_VALID.
        /// </summary>
        public ColorDifferenceValue(ColorCMYKPlusN.ColorType stdCType, string stdRef, double dL, double dA, double dB)
        {
            init();
            this.StandardColorType = stdCType;
            this.StandardRef = stdRef;
            this.ColorDifferenceValueType = ColorDifferenceValueType.DeltaLab;
            this.DeltaValues[0] = dL;
            this.DeltaValues[1] = dA;
            this.DeltaValues[2] = dB;
        }

        /// <summary>
        /// The caller chooses the value type here, unlike the tone-range constructor further down,
        /// which always sets DeltaTVI.
        /// </summary>
        public ColorDifferenceValue(ColorCMYKPlusN.ColorType stdCType, string stdRef, ColorDifferenceValueType dType, TVIToneRange tviRange, double dValue)
        {
            init();
            this.StandardColorType = stdCType;
            this.StandardRef = stdRef;
            this.ColorDifferenceValueType = dType;
            this.TVIToneRange = tviRange;
            this.DeltaValues[0] = dValue;
        }

        public ColorDifferenceValue(ColorCMYKPlusN.ColorType stdCType, string stdRef, ColorDifferenceValueType dType, double dValue)
        {
            init();
            this.StandardColorType = stdCType;
            this.StandardRef = stdRef;
            this.ColorDifferenceValueType = dType;
            this.DeltaValues[0] = dValue;
        }

        public ColorDifferenceValue(ColorCMYKPlusN.ColorType stdCType, string stdRef, TVIToneRange toneRange, double dValue)
        {
            init();
            this.StandardColorType = stdCType;
            this.StandardRef = stdRef;
            this.ColorDifferenceValueType = ColorDifferenceValueType.DeltaTVI;
            this.TVIToneRange = toneRange;
            this.DeltaValues[0] = dValue;
        }

        /// <summary>
        /// True only when the type, standard reference, standard color type, formula, all delta
        /// values and all K factors match exactly with ==; TVIToneRange is not compared here.
        /// </summary>
        public bool ColorDifferenceValueCompare(ColorDifferenceValue inComp)
        {
            bool retVal = false;
            if (this.ColorDifferenceValueType == inComp.ColorDifferenceValueType &&
                    this.StandardRef == inComp.StandardRef &&
                    this.StandardColorType == inComp.StandardColorType &&
                    this.DeltaEFormulaType == inComp.DeltaEFormulaType)
            {
                // Indexes inComp's arrays by this object's lengths, so inComp's arrays must be at
                // least as long.
                for (int i = 0; i < this.DeltaValues.Length; i++)
                {
                    if (this.DeltaValues[i] != inComp.DeltaValues[i])
                    {
                        return retVal;
                    }
                }
                for (int i = 0; i < this.DeltaEFormulaKFactors.Length; i++)
                {
                    if (this.DeltaEFormulaKFactors[i] != inComp.DeltaEFormulaKFactors[i])
                    {
                        return retVal;
                    }
                }
                retVal = true;
            }            
            return retVal;
        }

        /// <summary>
        /// Overwrites only slot 0, so for a former ΔLab value, slots 1 and 2 keep their old
        /// numbers.
        /// </summary>
        public void SetDeltaValue(ColorDifferenceValueType cdvType, double val)
        {
            this.ColorDifferenceValueType = cdvType;
            this.DeltaValues[0] = val;
        }
        /// <summary>
        /// True only when both Start and End are equal, for example (10, 90) against (10, 90).
        /// </summary>
        public bool TVIToneRangeCompare(TVIToneRange inComp)
        {
            bool retVal = false;
            if (this.TVIToneRange.Start == inComp.Start)
            {
                if (this.TVIToneRange.End == inComp.End)
                {
                    retVal = true;
                }
            }
            return retVal;
        }
    }  

}
