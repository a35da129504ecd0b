/*
 * Loads an XML file into an XmlDataDocument, or returns null when the file cannot be opened.
 * TryReadFile swallows any error from opening the file, so a missing, locked or unreadable file
 * all give the same null.
 */
using System.IO;
using System.Xml;

namespace midaTra.Core.Helpers
{
    public class XmlFileHelper
    {
        public static XmlDataDocument TryGetXml(string filePath)
        {
            var localizationFileXml = new XmlDataDocument();
            // A null resolver keeps Load from fetching external resources such as DTDs.
            localizationFileXml.XmlResolver = null;

            var localizationFileStream = TryReadFile(filePath);

            if (localizationFileStream != null)
            {
                // A malformed file throws from Load. The exception reaches the caller, and the
                // stream is disposed either way.
                try
                {
                    localizationFileXml.Load(localizationFileStream);
                }
                finally
                {
                    localizationFileStream.Dispose();
                }
            }
            else
            {
                // Null tells the caller the file could not be opened, unlike bad XML, which
                // throws.
                localizationFileXml = null;    
            }

            return localizationFileXml;
        }

        private static FileStream TryReadFile(string filePath)
        {
            FileStream fileStream = null;

            try
            {
                // Opened read-only; TryGetXml owns and disposes the stream.
                fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            }
            catch { }

            return fileStream;
        }
    }
}
