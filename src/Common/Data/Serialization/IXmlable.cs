/*
 * Lets an object load and store its own state in an XmlElement, using a shared context.
 */
using System.Xml;

namespace Landevik.Common.Data.Serialization
{
	public interface IXmlable
	{
		void FromXml(XmlElement xmlEle, IXmlContext cnt);

		void ToXml(XmlElement xmlEle, IXmlContext cnt);
	}
}
