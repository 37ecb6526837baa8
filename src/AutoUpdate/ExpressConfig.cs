/*
 * Loads an XML configuration file and reads appSettings values from it by key. LoadExpressConfig
 * is the only way to build an instance, and it returns null when the file is missing or cannot be
 * parsed, so callers check for null before calling GetAppSettingByKey.
 */
using System;
using System.Xml;

namespace AutoUpdate
{
    public class ExpressConfig
    {
        XmlDocument xmlDocument;        
        private ExpressConfig(XmlDocument xmlDoc)
        {
            this.xmlDocument = xmlDoc;
        }

        public static ExpressConfig LoadExpressConfig(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
            {
                return null;
            }

            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(fileName);
                return new ExpressConfig(xmlDoc);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string GetAppSettingByKey(string keyName)
        {
            // Picks the first add element under /configuration/appSettings whose key attribute
            // equals keyName and returns that element's value attribute.
            XmlNode node = xmlDocument.SelectSingleNode(string.Format( "/configuration/appSettings/add[@key='{0}']",keyName));
            return node.Attributes["value"].Value;
        }
    }
}
