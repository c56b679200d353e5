/*
 * Reads and writes objects as XML through XmlSerializer. Deserializing from a path first loads an
 * XmlDocument with no resolver, then re-reads its InnerXml. A failure during deserialization is
 * wrapped in ApplicationException, but a failing Load is not. Serialize writes indented XML,
 * overwriting the file; it logs and returns false on InvalidOperationException, while other
 * errors, such as failing to open the file, propagate.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ValnoNex.Utilities.Logging;

namespace ValnoNex.Utilities
{
    public static class Serializer
    {
        public static T Deserialize<T>(string filePath)
        {
            // With XmlResolver set to null, no external resources referenced by the document are
            // fetched while loading.
            var xmlDoc = new XmlDocument { XmlResolver = null };
            xmlDoc.Load(filePath);
            return Deserialize<T>(xmlDoc);
        }

        public static bool Serialize<T>(object serializeObject, string savedFilePath)
        {
            var xmlSerializer = new XmlSerializer(typeof(T));

            using (var streamWriter = new StreamWriter(savedFilePath))
            using (var xmlWriter = XmlWriter.Create(streamWriter, new XmlWriterSettings{Indent = true}))
            {
                try
                {
                    xmlSerializer.Serialize(xmlWriter, serializeObject);
                }
                catch (InvalidOperationException ex)
                {
                    Log.WriteLog(ex);
                    return false;
                }
            }

            return true;
        }

        public static T Deserialize<T>(XmlDocument xmlDocument)
        {
            var xmlString = xmlDocument.InnerXml;

            using (var reader = XmlReader.Create(new StringReader(xmlString)))
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(T));
                    return (T)serializer.Deserialize(reader);
                }
                catch (Exception ex)
                {
                    // can be caught and logged
                    throw new ApplicationException("Error parsing XML, see inner exception for details.", ex);
                }
            }
        }
    }
}
