/*
 * Converts instances of T to and from XML strings using the framework's XmlSerializer. Each call
 * builds a new framework serializer, and nothing is kept between calls. Serialize writes
 * unindented XML with no declaration, while Deserialize reads under fixed parser limits.
 */
using System.IO;
using System.Xml;

namespace DaldaVex.Serialization
{
    public class XmlSerializer<T>
        where T : class
    {
        public string Serialize(T obj)
        {
            var settings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };

            var namespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops the framework from adding its
            // default xsi and xsd namespace declarations to the root element.
            namespaces.Add("", "");

            using (var builder = new StringWriter())
            {
                using (var writer = XmlWriter.Create(builder, settings))
                {
                    var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                    serializer.Serialize(writer, obj, namespaces);
                    return builder.ToString();
                }
            }
        }

        public T Deserialize(string xml)
        {
            // A document carrying a DTD is rejected, nothing external is fetched, and the read
            // throws once the input passes 1024 * 1024 characters or entity expansion passes 1024
            // characters.
            var settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Prohibit,
                XmlResolver = null,
                IgnoreWhitespace = true,
                IgnoreComments = true,
                IgnoreProcessingInstructions = true,
                MaxCharactersFromEntities = 1024,
                MaxCharactersInDocument = 1024 * 1024
            };

            using (var reader = new StringReader(xml))
            {
                using (var xmlReader = XmlReader.Create(reader, settings))
                {
                    var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                    return serializer.Deserialize(xmlReader) as T;
                }
            }
        }
    }
}
