using System;
using System.Linq;
using DaldaVex.Extensions.CopyProperties;
using DaldaVex.Extensions.Ellipsize;
using DaldaVex.Extensions.Linq;
using DaldaVex.Extensions.TimeOfDay;
using DaldaVex.Extensions.Version;
using Xunit;

namespace DaldaVex.Extensions.Tests
{
    public class Source
    {
        public string Name { get; set; }
        public int Count { get; set; }
        public string Note { get; set; }
    }

    public class Destination
    {
        public string Name { get; set; }
        public long Count { get; set; }
        public string Note { get; set; }
    }

    public class ExtensionsTests
    {
        [Fact]
        public void CopiesAssignablePropertiesByNameAndCanKeepOnNull()
        {
            var destination = new Destination { Count = 7, Note = "kept" };

            new Source { Name = "Magenta", Count = 3, Note = null }.CopyPropertiesTo(destination, skipNullProperties: true);

            Assert.Equal("Magenta", destination.Name);
            Assert.Equal(7, destination.Count);
            Assert.Equal("kept", destination.Note);
            Assert.Throws<ArgumentException>(() => ((Source)null).CopyPropertiesTo(destination));
        }

        [Fact]
        public void VersionStringAndNumberRoundTrip()
        {
            Assert.Equal(0x01020304u, "1.2.3.4".ToVersionUInt());
            Assert.Equal("1.2.3.4", 0x01020304u.ToVersionString());
        }

        [Fact]
        public void SelectWhereHandsOnThePositionInTheWholeSource()
        {
            var notes = new[] { "A", "B", "C", "B" };

            Assert.Equal(new int?[] { 1, 3 }, notes.SelectWhere((_, index) => (int?)index, note => note == "B").ToArray());
            Assert.Null(notes.SelectWhere((_, index) => (int?)index, note => note == "X").FirstOrDefault());
        }

        [Fact]
        public void DayRangeCoversTheWholeDayAndEllipsizeKeepsTheLength()
        {
            var noon = new DateTime(2024, 3, 5, 12, 30, 0);

            Assert.Equal(new DateTime(2024, 3, 5), noon.StartOfDay());
            Assert.Equal(new DateTime(2024, 3, 6).AddTicks(-1), noon.EndOfDay());
            Assert.Equal("PANTONE…", "PANTONE 185 C".Ellipsize(8));
            Assert.Equal("Cyan", "Cyan".Ellipsize(8));
        }
    }
}
