/*
 * Returns a new XmlFormatter or XmlContext on each call, exposed only through their interfaces.
 */
namespace Landevik.Common.Data.Serialization
{
    public static class XmlableFactory
    {
        public static IXmlFormatter CreateXmlFormatter()
        {
            return new XmlFormatter();
        }

        public static IXmlContext CreateXmlContext(IXmlFormatter formatter, System.Xml.XmlDocument doc)
        {
            return new XmlContext(formatter, doc);
        }
    }
}
