/*
 * Holds a DateTime under the XML name "DateTime", marked not unique, and reads it back from the
 * element's inner text, falling back to DateTime.MinValue on any parse failure.
 */
using System;

namespace Landevik.Common.Data.Serialization.Types
{
	[Xmlable("DateTime", IsUnique = false)]
	public class SerializableDateTime : SerializableItem<DateTime>
	{
		public SerializableDateTime()
		{
		}

		public SerializableDateTime(object v)
			: base(v)
		{
		}

		public override string ToString()
		{
			return val.ToString();
		}

		public override void FromXml(System.Xml.XmlElement xmlEle, IXmlContext cnt)
		{
			try
			{
				// DateTime.Parse uses the current culture, as ToString does.
				val = DateTime.Parse(xmlEle.InnerText);
			}
			catch
			{
				val = DateTime.MinValue;
			}
		}
	}
}
