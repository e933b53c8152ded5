using System;
using System.Reflection;
using System.Xml;

namespace Landevik.Common.Data.Serialization
{
    /// <summary>
    /// One serialization pass over a document: elements are named and read back through the
    /// formatter's map of [Xmlable] names.
    /// </summary>
    public class XmlContext : IXmlContext
    {
        private IXmlFormatter formatter = null;
        private XmlDocument document = null;

        public XmlContext(IXmlFormatter _formatter, XmlDocument _document)
        {
            formatter = _formatter;
            document = _document;
        }

        public IXmlFormatter Formatter
        {
            get { return formatter; }
        }

        public XmlDocument Document
        {
            get { return document; }
        }

        /// <summary>
        /// Null for an element whose name no type carries.
        /// </summary>
        public IXmlable FromXml(XmlElement xmlEle)
        {
            ConstructorInfo constructInfo;
            bool isUnique;
            if (!formatter.GetXmlTypeInfo(xmlEle.Name, out constructInfo, out isUnique)) return null;

            IXmlable obj = (IXmlable)constructInfo.Invoke(null);
            obj.FromXml(xmlEle, this);
            return obj;
        }

        /// <summary>
        /// The element is created in the document but not appended; the caller places it.
        /// </summary>
        public XmlElement ToXml(IXmlable xmlable)
        {
            string xmlName;
            bool isUnique;
            if (!formatter.GetTypeXmlInfo(xmlable.GetType(), out xmlName, out isUnique))
                throw new ArgumentException("Type " + xmlable.GetType().FullName + " has no Xmlable attribute");

            XmlElement xmlEle = document.CreateElement(xmlName);
            xmlable.ToXml(xmlEle, this);
            return xmlEle;
        }
    }
}
