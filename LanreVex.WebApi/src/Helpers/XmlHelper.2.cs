using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace LanreVex.WebApi.Helpers
{
    public static class XmlHelper
    {
        /// <summary>
        /// Open .xml file and read it into reportMasterFile
        /// </summary>
        /// <param name="xmlName">.xml file name</param>
        /// <returns></returns>
        public static XDocument GetXml(string xmlName)
        {
            // The path is relative to the process working directory. xmlName is given without the
            // .xml extension.
            return XDocument.Load(Path.Combine(Environment.CurrentDirectory, "XmlTemplates\\", xmlName + ".xml"));
        }

        /// <summary>
        /// Changing .xml file value of nodes
        /// </summary>
        /// <param name="xml">.xml file that needs to be changed</param>
        /// <param name="nodeName">Name of node beeing changed</param>
        /// <param name="nodeAttr">Attribute of node beeing changed</param>
        /// <param name="attrValue">New value that node has</param>
        /// <returns></returns>
        public static XDocument ChangeXML(XDocument xml, string nodeName, string nodeAttr, string attrValue)
        {
            // Expects a Form root, and another root throws. A missing node is skipped, but a
            // missing child under it throws. The document is changed in place and returned.
            var node = xml.Element("Form").Element(nodeName);
            if (node != null)
            {
                node.Element(nodeAttr).Value = attrValue;
            }

            return xml;
        }

        /// <summary>
        /// Used for serializing a C# object into an .xml string
        /// </summary>
        /// <typeparam name="T">Type of the object being serialized</typeparam>
        /// <param name="obj">Object to serialize</param>
        /// <returns></returns>
        public static string SerializeToXml<T>(T obj)
        {
            var serializer = new XmlSerializer(typeof(T));
            var settings = new XmlWriterSettings
            {
                Indent = true,
                Encoding = new UTF8Encoding(false), // UTF-8 bez BOM-a
                OmitXmlDeclaration = false
            };

            // The writer is disposed before the stream is read, so all output is flushed.
            using var stream = new MemoryStream();
            using (var writer = XmlWriter.Create(stream, settings))
            {
                // Uklanjanje namespace-ova
                var ns = new XmlSerializerNamespaces();
                // Mapping an empty prefix to an empty namespace stops the serializer adding xsi
                // and xsd declarations.
                ns.Add(string.Empty, string.Empty);

                // Serijalizacija sa namespace-ovima
                serializer.Serialize(writer, obj, ns);
            }

            // Replace is plain text substitution, so it changes every "utf-8" in the output, not
            // only the declaration.
            return Encoding.UTF8.GetString(stream.ToArray()).Replace("utf-8", "UTF-8");
        }


    }
}
