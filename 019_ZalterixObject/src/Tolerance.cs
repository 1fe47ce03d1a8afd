/*
 * Wraps a ColorObject tagged as a tolerance, whose ColorDifferenceValues array holds allowed
 * deviations against a named standard color. Each specialized constructor runs init and then
 * replaces that array with one or two entries. These can be a color-difference limit, an L*a*b*
 * limit, a limit paired with a density or other typed value, or a TVI limit at one dot percent.
 * The read-only properties and GetDotPercent read back from those entries, and Equals compares the
 * OK-sheet flag and the wrapped ColorObject.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class Tolerance  : Base 
    {
        [DataMember]
        public ColorObject ColorObject { get; set; }

        [DataMember]
        public Boolean IsOkSheet { get; set; }

        #region Constructors
        /// <summary>
        /// Shared by every constructor: it sets Id to -1, gives the tolerance a fresh ColorObject
        /// of type Tolerance and clears IsOkSheet. The specialized constructors rely on that
        /// ColorObject already existing when they assign its array.
        /// </summary>
        void init()
        {
            Id = -1;
            ColorObject = new ColorObject();
            ColorObject.ObjectType = ColorObjectType.Tolerance;
            IsOkSheet = false;
        }

        public Tolerance() { init(); }

        public Tolerance(Tolerance inCopy) 
        {
            init();
            copy(inCopy);
            // Replaces the ColorObject that init created with one built from the source's, so this
            // tolerance does not hold the source's instance.
            ColorObject = new ColorObject(inCopy.ColorObject);
            IsOkSheet = inCopy.IsOkSheet;
        }

        public Tolerance(ColorCMYKPlusN.ColorType stdCType, string stdName, double dE,
             Zalterix.ColorLibrary.DeltaEFormulaType deForm, double [] deFormKFactors = null)
        {
            init();
            ColorObject.ColorDifferenceValues = new ColorDifferenceValue[1];
            ColorObject.ColorDifferenceValues[0] = new ColorDifferenceValue(
                stdCType, stdName, dE, deForm, deFormKFactors);
        }

        /// <summary>
        /// Comparing to L* a* b*
        /// </summary>
        /// <param name="stdCType"></param>
        /// <param name="stdName"></param>
        /// <param name="dL"></param>
        /// <param name="dA"></param>
        /// <param name="dB"></param>
        public Tolerance(ColorCMYKPlusN.ColorType stdCType, string stdName, double dL, double dA, double dB)
        {
            init();
            ColorObject.ColorDifferenceValues = new ColorDifferenceValue[1];
            ColorObject.ColorDifferenceValues[0] = new ColorDifferenceValue(
                stdCType, stdName, dL,dA,dB);
        }

        public Tolerance(ColorCMYKPlusN.ColorType stdCType, string stdName, double dE, Zalterix.ColorLibrary.DeltaEFormulaType deForm,
        double dD, double[] deFormKFactors = null)
        {
            init();
            ColorObject.ColorDifferenceValues = new ColorDifferenceValue[2];
            ColorObject.ColorDifferenceValues[0] = new ColorDifferenceValue(
                stdCType, stdName, dE, deForm, deFormKFactors);
            ColorObject.ColorDifferenceValues[1] = new ColorDifferenceValue(
                stdCType, stdName, ColorDifferenceValueType.DeltaDensity, dD);
        }

        public Tolerance(ColorCMYKPlusN.ColorType stdCType, string stdName, double dotPercent, double dTVI)
        {
            init();
            ColorObject.ColorDifferenceValues = new ColorDifferenceValue[1];
            // The dot percent is cast to int, truncating, and used as both ends of the range: 50.7
            // gives TVIToneRange(50, 50), which GetDotPercent later reads back as 50.
            ColorObject.ColorDifferenceValues[0] = new ColorDifferenceValue(
                stdCType, stdName, new TVIToneRange((int)dotPercent, (int)dotPercent), dTVI);
        }

        public Tolerance(ColorCMYKPlusN.ColorType stdCType, string stdName, double dE, Zalterix.ColorLibrary.DeltaEFormulaType deForm,
                ColorDifferenceValueType difType, double dTrap, double[] deFormKFactors = null)
        {
            init();
            ColorObject.ColorDifferenceValues = new ColorDifferenceValue[2];
            ColorObject.ColorDifferenceValues[0] = new ColorDifferenceValue(
                stdCType, stdName, dE, deForm, deFormKFactors);
            // difType selects what the second entry measures; the same stdCType and stdName apply
            // to both entries.
            ColorObject.ColorDifferenceValues[1] = new ColorDifferenceValue(
                stdCType, stdName, difType, dTrap);
        }
		#endregion

		#region Properties
		public string StandardName
        {
            get
            {
                // Both this and StandardColorType describe the standard from the first entry only,
                // falling back to empty or Undefined when there is no ColorObject or no entries.
                if(ColorObject != null && ColorObject.ColorDifferenceValues != null && 
                    ColorObject.ColorDifferenceValues.Length>0)
                {
                    return ColorObject.ColorDifferenceValues[0].StandardRef;
                }
                return string.Empty;
            }
        }

        public ColorCMYKPlusN.ColorType StandardColorType
        {
            get
            {
                if (ColorObject != null && ColorObject.ColorDifferenceValues != null && 
                    ColorObject.ColorDifferenceValues.Length > 0)
                {
                    return ColorObject.ColorDifferenceValues[0].StandardColorType;
                }
                return ColorCMYKPlusN.ColorType.Undefined; // isn't defined
            }
        }
		#endregion

		public double GetDotPercent()
		{
			var colorTVIDifferenceValue = ColorObject.GetColorDifferenceValueByType(ColorDifferenceValueType.DeltaTVI);
			// Returns the range start of the DeltaTVI entry, or 0 when there is none; unlike the
			// properties above, ColorObject must not be null here.
			return (colorTVIDifferenceValue == null) ? 0 : colorTVIDifferenceValue.TVIToneRange.Start;
		}

		/// <summary>
		/// Only the OK-sheet flag and the ColorObject contents are compared, the flag first; a null
		/// argument gives false.
		/// </summary>
		public bool Equals(Tolerance inTol)
        {
            if (inTol == null)
                return false;

            if (!IsOkSheet.Equals(inTol.IsOkSheet))
                return false;

            if (!ColorObject.ColorObjectCompare(inTol.ColorObject))
                return false;

            return true;
        }
    }
}
