/*
 * Converts between mass and volume units of one substance by routing everything through kilograms
 * and a fixed density in kilograms per cubic metre. Mass units use constant factors, while volume
 * units divide by the density to reach cubic metres and scale from there. Each registration pairs
 * a kilograms-to-unit function with its inverse.
 */
using System;
using System.Text;

namespace Zalterix.Utility.UnitConverters
{
	public class FixedDensityConverter : UnitConverter<FixedDensityConverter.Units, decimal>
	{
		public enum Units
		{
			Pounds,
			Ounces,
			Kilograms,
			Grams,
			Litres,
			Millilitre,
			Gallons,
			Quarts,
			CubicMetre
		}
		public decimal Density { get; private set; }

		private void Init(decimal kilogramsPerCubicMetre)
		{
			BaseUnit = Units.Kilograms;
			Density = kilogramsPerCubicMetre;

			#region Mass Conversions

			RegisterConversion(Units.Pounds, kg => kg / 0.45359237m, lbs => lbs * 0.45359237m);
			RegisterConversion(Units.Ounces, kg => kg * 35.27396m, oz => oz / 35.27396m);
			RegisterConversion(Units.Grams, kg => kg * 1000, g => g / 1000);

			#endregion

			#region Volume Conversions

			// With density 1000, 2 kg gives 2/1000 = 0.002 m3, or 2 L under the Litres rule; a
			// zero density makes these divisions throw.
			RegisterConversion(Units.CubicMetre, kg => kg / kilogramsPerCubicMetre, m3 => m3 * kilogramsPerCubicMetre);
			RegisterConversion(Units.Litres, kg => kg / (kilogramsPerCubicMetre) * 1000, l => (l / 1000) * kilogramsPerCubicMetre);
			RegisterConversion(Units.Millilitre, kg => kg / (kilogramsPerCubicMetre) * 1000000, mL => (mL / 1000000) * kilogramsPerCubicMetre);

			RegisterConversion(Units.Gallons, kg => kg / (kilogramsPerCubicMetre) * (1 / 0.003785411784m), g => (((g * 3.785411784m) / 1000) * kilogramsPerCubicMetre));
			RegisterConversion(Units.Quarts, kg => kg / (kilogramsPerCubicMetre) * (1 / 0.000946352946m), q => (((q * 0.946352946m) / 1000) * kilogramsPerCubicMetre));

			#endregion

		}

		public FixedDensityConverter(decimal mass, MassConverter.Units unitsMass, decimal volume, VolumeConverter.Units unitsVolume)
		{
			// Determine units:
			var mc = new MassConverter();
			var o = mc.Convert(mass, unitsMass, MassConverter.Units.Kilograms);
			var vc = new VolumeConverter();
			var oVol = vc.Convert(volume, unitsVolume, VolumeConverter.Units.CubicMetre);
			// Density is kilograms over cubic metres, e.g. 1 kg in 1 L gives 1/0.001 = 1000.
			Init(o / oVol);
		}

		public FixedDensityConverter(decimal kilogramsPerCubicMetre)
		{
			Init(kilogramsPerCubicMetre);
		}

	}
}
