using PelvaNix;
using Xunit;
using Zalterix.ColorLibrary;
using Zalterix.ZalterixDevices;

namespace PelvaNix.Tests
{
    public class InkTests
    {
        [Fact]
        public void InkFromLabMeasurement_LabWithoutIlluminant_TakesTheMeasurementsIlluminantAndObserver()
        {
            SDMeasurement meas = ColorLib.NewSDMeasurement();
            meas.Illuminant = IlluminantType.D65;
            meas.Observer = ObserverType.CIE_1964;
            meas.LabValue = new Lab(62.5, 51.0, 74.25);

            Ink ink = new Ink(meas);

            Assert.Equal(Ink.DataType.Lab, ink.Type);
            Assert.Equal(IlluminantType.D65, ink.Lab.Illuminant);
            Assert.Equal(ObserverType.CIE_1964, ink.Lab.Observer);
        }
    }
}
