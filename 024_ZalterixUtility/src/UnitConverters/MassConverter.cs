/*
 * Converts mass units through kilograms; each registration gives the kilograms-to-unit function
 * first and its inverse second, e.g. 1 kg = 1/0.45359237 ≈ 2.2046 lb.
 */
namespace Zalterix.Utility.UnitConverters
{
	public class MassConverter : UnitConverter<MassConverter.Units, decimal>
	{
		public enum Units
		{
			Pounds,
			Ounces,
			Kilograms,
			Grams,
		}
		public MassConverter()
		{
			BaseUnit = Units.Kilograms;
			RegisterConversion(Units.Pounds, v => v / 0.45359237m, v => v * 0.45359237m);
			RegisterConversion(Units.Ounces, v => v * 35.27396m, v => v / 35.27396m);
			RegisterConversion(Units.Grams, v => v * 1000, v => v / 1000);
		}
	}
}
