using System;
using Zalterix.Utility.UnitConverters;
using Xunit;

namespace Zalterix.Utility.Tests
{
    public class UnitConverterTests
    {
        [Fact]
        public void ConvertsMassBetweenTwoUnits()
        {
            Assert.Equal(4535.9237m, new MassConverter().Convert(10m, MassConverter.Units.Pounds, MassConverter.Units.Grams));
        }

        [Fact]
        public void ConvertsVolumeBetweenTwoUnits()
        {
            Assert.Equal(3.785411784m, new VolumeConverter().Convert(1m, VolumeConverter.Units.Gallons, VolumeConverter.Units.Litres));
        }

        [Fact]
        public void ConvertsBetweenMassAndVolumeAtTheDensity()
        {
            // 2 lb of ink fill one gallon
            FixedDensityConverter ink = new FixedDensityConverter(2m, MassConverter.Units.Pounds, 1m, VolumeConverter.Units.Gallons);
            Assert.Equal(2m, Math.Round(ink.Convert(1m, FixedDensityConverter.Units.Gallons, FixedDensityConverter.Units.Pounds), 10));

            FixedDensityConverter water = new FixedDensityConverter(1000m);
            Assert.Equal(1m, water.Convert(1000m, FixedDensityConverter.Units.Kilograms, FixedDensityConverter.Units.CubicMetre));
        }
    }
}
