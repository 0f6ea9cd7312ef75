/*
 * Validates an XML document against one required XSD and one optional XSD, collecting every schema
 * message and then throwing once with all of them.
 */
using System.Text;
using System.IO;
using System.Xml.Schema;
using System.Xml;
using System.Xml.Linq;

namespace PrintEngine.Common
{
    public static class XmlHelper
    {
        public static void ValidateProcedureXml(Stream xmlStream, Stream xsdSchemaStream, string defaultXmlNamespace, Stream customXmlSchemaStream = null, string customXmlNamespace = null)
        {
            // Both streams are rewound so that a stream the caller has already read is parsed from
            // its start.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xsdSchemaStream.Seek(0, SeekOrigin.Begin);
            XDocument doc = XDocument.Load(XmlReader.Create(xmlStream));
            XmlSchemaSet schemaSet = new XmlSchemaSet();

            schemaSet.Add(defaultXmlNamespace, XmlReader.Create(xsdSchemaStream));
            // The custom schema is added only when both its namespace and its stream are given;
            // either one alone is ignored.
            if (customXmlNamespace != null && customXmlSchemaStream != null)
            {
                schemaSet.Add(customXmlNamespace, XmlReader.Create(customXmlSchemaStream));
            }

            System.Text.StringBuilder validationErrors = new StringBuilder();

            // Supplying a handler stops Validate from throwing at the first problem, so each
            // warning and error message is gathered, one per line.
            doc.Validate(schemaSet, (o, e) =>
            {
                validationErrors.AppendLine(e.Message);
            });

            // Warnings are collected as well, so any message at all causes the throw; with none,
            // the method returns normally.
            if(validationErrors.Length > 0)
            {
                throw new XmlSchemaValidationException(validationErrors.ToString());
            }
        }
    }
}
