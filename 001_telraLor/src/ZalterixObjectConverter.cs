/*
 * Maps a Zalterix ColorObject onto a new PelvaNix Ink through one static method, copying identity
 * fields first, then colour measurement, density, palette identifiers and drawdown values.
 * Spectral data is preferred: the Lab value is read only when no usable reflectance spectrum is
 * found, so this method fills either Ref31 or Lab, not both.
 */
using System;
using System.Collections.Generic;

using Zalterix.Object;
using PelvaNix;

namespace telraLor
{
    public class ColorIdOrigid
    {
        public int Id { get; set; }
        public int? OrigId { get; set; }
        public string ColorName { get; set; }
    }

    public class ZalterixObjectConverter
    {
        /// <summary>
        /// Convert ZalterixObject.ColorObject to PelvaNix.Ink
        /// </summary>
        public static PelvaNix.Ink ColorObjectToInk(Zalterix.Object.ColorObject colorObj)
        {
            PelvaNix.Ink oInk = new PelvaNix.Ink();

            // A null input yields an empty Ink rather than null, so callers get an object back.
            if (colorObj == null)
                return oInk;

            // A null Name leaves the Ink's default Name in place.
            if (colorObj.Name != null)
                oInk.Name = colorObj.Name;

            oInk.StdNote = colorObj.Notes;
            oInk.OrigDate = colorObj.OrigDate;
            oInk.OrigId = colorObj.OrigId;

            ColorValue oLab = colorObj.GetColorValueByType(ColorValueType.Ref31);
            if (oLab != null && oLab.ReflectanceSpectrum != null && oLab.ReflectanceSpectrum.Values != null)
            {
                // CopyTo writes from index 0 into a 31-entry array, so the source must hold at
                // most 31 values; a shorter spectrum leaves trailing zeros.
                oInk.Ref31 = new double[31];
                oLab.ReflectanceSpectrum.Values.CopyTo(oInk.Ref31, 0);

                if (oLab.ColorSpecification != null)
                {
                    oInk.Illuminant = oLab.ColorSpecification.IlluminantType;
                    oInk.Observer = oLab.ColorSpecification.ObserverType;
                    oInk.MeasurementCondition = oLab.ColorSpecification.MeasurementConditionType;
                }
            }
            else
            {
                // Fallback when there is no reflectance: the illuminant and observer are set on
                // the Lab and mirrored onto the Ink so both agree.
                oLab = colorObj.GetColorValueByType(ColorValueType.Lab);
                if (oLab != null && oLab.ColorCIELab != null)
                {
                    oInk.Lab = new Zalterix.ColorLibrary.Lab(oLab.ColorCIELab.L, oLab.ColorCIELab.A, oLab.ColorCIELab.B);
                    if (oLab.ColorSpecification != null)
                    {
                        oInk.Lab.Illuminant = oLab.ColorSpecification.IlluminantType;
                        oInk.Lab.Observer = oLab.ColorSpecification.ObserverType;
                        oInk.Illuminant = oInk.Lab.Illuminant;
                        oInk.Observer = oInk.Lab.Observer;
                        oInk.MeasurementCondition = oLab.ColorSpecification.MeasurementConditionType;
                    }
                }
            }

            // Density is copied whichever colour path above was taken.
            ColorValue oDen = colorObj.GetColorValueByType(ColorValueType.Density);
            if (oDen != null && oDen.ColorDensity != null)
            {
                oInk.Density = oDen.ColorDensity.Density;
            }

            // Set PantonePaletteID and ColorID
            oInk.PantoneLivePaletteID = colorObj.PantonePaletteID;
            oInk.PantoneLiveColorID = colorObj.PantoneColorID;

            // Set DrawDown values
            oInk.DrawDownValues = new object[colorObj.DrawDownValues.Length];
            for (int i = 0; i < oInk.DrawDownValues.Length; i++)
                oInk.DrawDownValues[i] = colorObj.DrawDownValues[i];

            return oInk;
        }

    }
}
