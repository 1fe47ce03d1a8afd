/*
 * Converts raw numeric data into color-library types and picks the 31-value reflectance array that
 * matches a measurement setup. ToLab and the XYZ ToArray helper move values between plain double
 * sequences and color objects. The two TryGetRef31 overloads map a device's measurement condition,
 * or its specular mode, onto a dictionary key. Both follow the Try pattern: they return true with
 * the stored array, or false with null, so callers must check the result before using ref31.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Zalterix.ColorLibrary;
using DaldaVex.OmniConnect;
using DaldaVex.OmniConnect.Interfaces;

namespace Zalterix.Extensions.ColorLib
{
    public static class ColorLibExtensions
    {
        /// <summary>
        /// Materializes the sequence and passes its first three values, in order, to the Lab
        /// constructor; for {50, 10, -5} those three become the components, any extra values are
        /// ignored, and fewer than three throws IndexOutOfRangeException.
        /// </summary>
        public static Lab ToLab(this IEnumerable<double> lab, IlluminantObserver illuminantObserver)
        {
            var labArray = lab.ToArray();
            return new Lab(labArray[0], labArray[1], labArray[2], illuminantObserver);
        }
        
        /// <summary>
        /// Each of M0 to M3 reads its own native key; any other condition, or a missing key, falls
        /// through to return false with ref31 set to null.
        /// </summary>
        public static bool TryGetRef31(this IZeroFortyFiveDevice device, ReadOnlyDictionary<MeasurementType, double[]> measurementSet, MeasurementConditionType measurementCondition, out double[] ref31)
        {
            switch (measurementCondition)
            {
                case MeasurementConditionType.M0:
                    if (measurementSet.TryGetValue(MeasurementType.Ref31MeasurementNativeM0, out var m0))
                    {
                        ref31 = m0;
                        return true;
                    }
                    break;
                case MeasurementConditionType.M1:
                    if (measurementSet.TryGetValue(MeasurementType.Ref31MeasurementNativeM1, out var m1))
                    {
                        ref31 = m1;
                        return true;
                    }
                    break;
                case MeasurementConditionType.M2:
                    if (measurementSet.TryGetValue(MeasurementType.Ref31MeasurementNativeM2, out var m2))
                    {
                        ref31 = m2;
                        return true;
                    }
                    break;
                case MeasurementConditionType.M3:
                    if (measurementSet.TryGetValue(MeasurementType.Ref31MeasurementNativeM3, out var m3))
                    {
                        ref31 = m3;
                        return true;
                    }
                    break;
            }
            ref31 = default(double[]);
            return false;
        }

        /// <summary>
        /// The flag alone picks between the specular-included and specular-excluded spectral keys;
        /// if the chosen key is absent, the other one is not tried.
        /// </summary>
        public static bool TryGetRef31(this ISphericalDevice device, ReadOnlyDictionary<MeasurementType, double[]> measurementSet, bool specularIncluded, out double[] ref31)
        {
            if (specularIncluded)
            {
                if (measurementSet.TryGetValue(MeasurementType.Ref31MeasurementSpecularIncludedSpectral, out var specularIncludedRef31))
                {
                    ref31 = specularIncludedRef31;
                    return true;
                }
            }
            else
            {
                if (measurementSet.TryGetValue(MeasurementType.Ref31MeasurementSpecularExcludedSpectral, out var specularExcludedRef31))
                {
                    ref31 = specularExcludedRef31;
                    return true;
                }
            }
            ref31 = default(double[]);
            return false;
        }
    }
}
