/*
 * Base message with code 3 that holds raw XML text, plus a helper that parses text into an
 * XmlDocument.
 */
using System;
using core;
using core.data;
using core.connection;
namespace core.messages
{
    public class XMLMessage : Message
    {
        private string _xmlText;
        public XMLMessage()
        {
        }

        public override int Code
        {
            get
            {
                return 3; 
            }
        }

        public string XMLText
        {
            get
            {
                return _xmlText;
            }
            set
            {
                _xmlText = value;
            }
        }

        /// <summary>
        /// Returns null instead of throwing for any parse error or null input, so callers must
        /// check the result.
        /// </summary>
        public static System.Xml.XmlDocument GetXmlDoc(string xmlMsg) 
        {
            System.Xml.XmlDocument xmlDoc;
            try
            {
                xmlDoc = new System.Xml.XmlDocument();
                // With no resolver set, external entities and DTDs referenced by the text are not
                // fetched during LoadXml.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlMsg);
                return xmlDoc;
            }
            catch (Exception) { }
            return null;
        }
    }
}
