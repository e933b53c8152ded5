/*
 * Pairs an XML document and formatter with conversion between XML elements and IXmlable objects.
 */
using System.Xml;

namespace Landevik.Common.Data.Serialization
{
	public interface IXmlContext
	{
		IXmlable FromXml(XmlElement xmlEle);

		XmlElement ToXml(IXmlable xmlable);

		IXmlFormatter Formatter
		{get;}

		XmlDocument Document
		{get;}
	}
}
