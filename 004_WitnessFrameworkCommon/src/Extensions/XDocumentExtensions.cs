using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Witness.Framework.Common.Extensions
{
    public static class XDocumentExtensions
    {
        /// <summary>
        /// Extension method to include a declaration `<xml...` in the ToString() call for the XDocument. Otherwise, the UTF8 encoding will be lost.
        /// </summary>
        /// <param name="doc">The XDocument object to output</param>
        /// <returns>The correctly formatted XDocument as a string</returns>
        /// <example>
        /// <code>
        /// XDocument xmlFile = XDocument.Load(filePath);
        /// string xmlTxt = xmlFile.ToStringWithDeclaration();
        /// </code>
        /// </example>
        public static string ToStringWithDeclaration(this XDocument doc)
        {
            if (doc == null) throw new ArgumentNullException("doc");

            var stream = new MemoryStream();

            // XmlTextWriter writes the declaration; new UTF8Encoding() adds no BOM to the text.
            using (var writer = new XmlTextWriter(stream, new UTF8Encoding()))
            {
                doc.Save(writer);
                writer.Flush();
                // Rewinds after the flush so the reader starts at the beginning.
                stream.Position = 0;
                var sReader = new StreamReader(stream);
                return sReader.ReadToEnd();
            }
        }

        /// <summary>
        /// Extension method to create an XDocument from any object
        /// </summary>
        /// <param name="obj">The object to create the document from</param>
        /// <returns>The created XDocument</returns>
        public static XDocument ToXMLDocument(this object obj)
        {
            if(obj == null) throw new ArgumentNullException("obj");

            var serializer = new XmlSerializer(obj.GetType());

            var xmlDoc = new XDocument();
            // The writer must be disposed before the document is complete and usable.
            using (var writer = xmlDoc.CreateWriter())
            {
                serializer.Serialize(writer, obj);
            }

            return xmlDoc;
        }
        /// <summary>
        /// Extension method to create an XDocument string from any object
        /// </summary>
        /// <param name="obj">The object to create the document from</param>
        /// <returns>The created XDocument as string</returns>
        public static string ToXMLDocumentString(this object obj)
        {
            if (obj == null) throw new ArgumentNullException("obj");

            var serializer = new XmlSerializer(obj.GetType());

            var xmlDoc = new XDocument();
            using (var writer = xmlDoc.CreateWriter())
            {
                serializer.Serialize(writer, obj);
            }

            return xmlDoc.ToStringWithDeclaration();
        }
    }
}
