/*
 * Serializes object graphs into an XmlDocument and back, and maps XML names to constructors and
 * types to XML names, each with an isUnique flag.
 */
using System;
using System.Xml;
using System.Reflection;

namespace Landevik.Common.Data.Serialization
{
	public interface IXmlFormatter
	{
		object Deserialize(XmlDocument doc);

		void Serialize(XmlDocument doc, object graph);

		bool GetXmlTypeInfo(string xmlName, out ConstructorInfo constructInfo, out bool isUnique);

		bool GetTypeXmlInfo(Type type, out string xmlName, out bool isUnique);
	}
}
