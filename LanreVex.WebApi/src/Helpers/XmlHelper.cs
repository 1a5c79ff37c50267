using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace LanreVex.WebApi.Helpers
{
    public static class XmlHelper
    {
        /// <summary>
        /// Loads xmlName plus ".xml" from XmlTemplates under the current working directory, not the
        /// app base directory.
        /// </summary>
        public static XDocument GetXml(string xmlName)
        {
            return XDocument.Load(Path.Combine(Environment.CurrentDirectory, "XmlTemplates\\", xmlName + ".xml"));
        }

        /// <summary>
        /// Changes xml document node attribute value
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="nodeName"></param>
        /// <param name="nodeAttr"></param>
        /// <param name="attrValue"></param>
        /// <returns></returns>
        public static XDocument ChangeXML(this XDocument xml, string nodeName, string nodeAttr, string attrValue)
        {
            // The root must be Form or this throws. nodeAttr names a child element whose text is
            // set, not an XML attribute; a missing node leaves xml unchanged, and the same
            // instance is returned.
            XElement xElement = xml.Element("Form").Element(nodeName);
            if (xElement != null)
                xElement.Element(nodeAttr).Value = attrValue;
            return xml;
        }

        public static string SerializeToXml<T>(T obj)
        {
            var serializer = new XmlSerializer(typeof(T));

            // No BOM, so the string starts with the XML declaration.
            var xmlWriterSettings = new XmlWriterSettings
            {
                Indent = true,
                Encoding = new UTF8Encoding(false),
                OmitXmlDeclaration = false
            };

            using var memoryStream = new MemoryStream();
            using (var xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings))
            {
                var ns = new XmlSerializerNamespaces();
                // The empty prefix mapping keeps the serializer from adding xsi and xsd namespace
                // declarations.
                ns.Add(string.Empty, string.Empty);

                serializer.Serialize(xmlWriter, obj, ns);
            }

            // GetBuffer can return index larger than the actual count.
            string xmlString = Encoding.UTF8.GetString(memoryStream.ToArray());

            xmlString = xmlString.Replace("utf-8", "UTF-8"); // This is hack as XmlWriter HARDCODES CharSet to be utf-8, but ignores UTF8Encoding
            return xmlString;
        }
    }
}
