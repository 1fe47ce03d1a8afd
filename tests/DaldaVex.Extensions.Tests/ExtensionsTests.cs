using System;
using DaldaVex.Extensions.CopyProperties;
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
    }
}
