using System;
using DaldaVex.Serialization;
using Xunit;

namespace DaldaVex.Serialization.Tests
{
    public class Swatch
    {
        public string Name { get; set; }
        public double L { get; set; }
    }

    public class XmlSerializerTests
    {
        [Fact]
        public void RoundTripsWithoutDeclarationOrNamespaces()
        {
            var serializer = new XmlSerializer<Swatch>();

            string xml = new Swatch { Name = "Cyan", L = 55.5 }.Serialize(serializer);
            Swatch back = xml.Deserialize(serializer);

            Assert.Equal("<Swatch><Name>Cyan</Name><L>55.5</L></Swatch>", xml);
            Assert.Equal("Cyan", back.Name);
            Assert.Equal(55.5, back.L);
        }

        [Fact]
        public void MalformedXmlThrows()
        {
            Assert.Throws<InvalidOperationException>(() => "<Swatch><Name>".Deserialize(new XmlSerializer<Swatch>()));
        }
    }
}
