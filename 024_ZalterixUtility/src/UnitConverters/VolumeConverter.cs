/*
 * Converts volume units through cubic metres, which FixedDensityConverter uses to compute
 * densities.
 */
namespace Zalterix.Utility.UnitConverters
{
	public class VolumeConverter : UnitConverter<VolumeConverter.Units, decimal>
	{
		public enum Units
		{
			Litres,
			Millilitre,
			Gallons,
			Quarts,
			CubicMetre
		}
		public VolumeConverter()
		{
			BaseUnit = Units.CubicMetre;

			RegisterConversion(Units.Litres, m3 => m3 * 1000, l => l / 1000);
			RegisterConversion(Units.Millilitre, m3 => m3 * 1000000, mL => mL / 1000000);
			// One gallon is 0.003785411784 m3, so 1 m3 divides to about 264.17 gallons and
			// multiplying reverses it.
			RegisterConversion(Units.Gallons, m3 => m3 / (0.003785411784m), g => g * (0.003785411784m));
			RegisterConversion(Units.Quarts, m3 => m3 / (0.000946352946m), q => q * (0.000946352946m));
		}
	}
}
