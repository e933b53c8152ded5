/*
 * Wraps one typed value so it can be written to an XML element's inner text with ToString and read
 * back by each subclass's own parser. The integer type parses the text as an int.
 */
using System.Xml;

namespace Landevik.Common.Data.Serialization.Types {
	public abstract class SerializableItem<T> : IXmlable {
		protected T val;

		public T Value {
			get { return (val); }
			set { val = value; }
		}

		// Constructor
		public SerializableItem(object _v) {
			val = (T)_v;
		}

		// Constructor
		public SerializableItem() {
		}

		// Destructor
		~SerializableItem() {
		}

		public void ToXml(XmlElement xmlEle, IXmlContext cnt) {
			xmlEle.InnerText = ToString();
		}

		public abstract void FromXml(XmlElement xmlEle, IXmlContext cnt);
	}

	[Xmlable("Integer", IsUnique = false)]
	public class SerializableInteger : SerializableItem<int> {

		public SerializableInteger() { }
		public SerializableInteger(object v) : base(v) { }

		public override string ToString() {
			return (val.ToString());
		}

		public override void FromXml(XmlElement xmlEle, IXmlContext cnt) {
			try {
				val = int.Parse(xmlEle.InnerText);
			}
			catch {
				// Any text that is unparsable, empty or out of range resets the value to 0 instead
				// of failing the load. For example, "abc" becomes 0.
				val = 0;
			}
		}
	}
}
