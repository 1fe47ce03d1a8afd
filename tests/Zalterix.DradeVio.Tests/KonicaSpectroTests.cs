using System;
using System.Collections.Generic;
using System.Linq;
using Dradevio;
using Xunit;

namespace Zalterix.DradeVio.Tests
{
    public class KonicaSpectroTests
    {
        [Fact]
        public void InitializeWithoutInstrumentReportsNotConnected()
        {
            var spectro = KonicaSpectro.GlobalKonicaSpectro;

            spectro.Initialize();

            Assert.False(spectro.IsConnected);
            Assert.False(string.IsNullOrEmpty(spectro.LastError));
        }
    }

    public class KonicaColorBookTests
    {
        [Fact]
        public void TargetPacksWidenTheCurveToTheInstrumentRangeInPercent()
        {
            // 31 points from 400 to 700 nm rising by 0.01 per 10 nm: 0.20 ... 0.50.
            var ref31 = Enumerable.Range(0, 31).Select(i => 0.20 + 0.01 * i).ToArray();
            var book = new KonicaColorBook("Book", new List<Tuple<string, double[]>> { Tuple.Create("Cyan", ref31) });
            var info = new InstrumentInfoEx { WaveLengthStart = 360, WaveLengthEnd = 740, WaveLengthPitch = 10, DataSize = 39 };

            var pack = book.ToTargetDataPacks(info).Single();

            var data = pack.data[DataId.DATAID_SPEC];
            Assert.Equal(39, data.Count);
            Assert.Equal("Cyan", pack.name);
            Assert.Equal(20.0, data[4], 6);   // 400 nm
            Assert.Equal(50.0, data[34], 6);  // 700 nm
            Assert.Equal(16.0, data[0], 6);   // 360 nm, extrapolated
            Assert.Equal(54.0, data[38], 6);  // 740 nm, extrapolated
        }

        [Fact]
        public void ExtrapolationStopsAtZero()
        {
            var ref31 = Enumerable.Range(0, 31).Select(i => 0.01 + 0.01 * i).ToArray();
            var book = new KonicaColorBook("Book", new List<Tuple<string, double[]>> { Tuple.Create("Yellow", ref31) });
            var info = new InstrumentInfoEx { WaveLengthStart = 360, WaveLengthEnd = 740, WaveLengthPitch = 10, DataSize = 39 };

            var data = book.ToTargetDataPacks(info).Single().data[DataId.DATAID_SPEC];

            Assert.Equal(0.0, data[0], 6);
            Assert.Equal(0.0, data[2], 6);
        }
    }
}
