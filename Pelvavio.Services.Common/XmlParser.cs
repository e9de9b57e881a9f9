/*
 * Reads help text from an XML file at Model, then the property element, then its language child.
 */
using System;
using System.Xml;

namespace Pelvavio.Services.Common
{
    public class XmlParser
    {
        private string path;
        public XmlParser(string xmlPath)
        {
            this.path = xmlPath;
        }
        public string GetHelpText(string ModelName, string PropertyName,string lang)
        {
            XmlDocument doc = new XmlDocument();
            // Outside the try, so load failures reach the caller.
            doc.Load(path);
            try
            {
                XmlNode n = doc.SelectSingleNode(string.Format("Model/{0}/{1}", PropertyName, lang));
                // No match leaves n null, which the catch turns into an empty string.
                return n.InnerText;
            }
            catch (Exception ex)
            {
                return "";
            }


        }
    }
}
