/*
 * Holds a long in a plain wrapper class, and a string in a serializable item registered under the
 * name String, so string values can be written to XML elements and read back from them.
 */
namespace Landevik.Common.Data.Serialization.Types
{
	using System;
	using System.Xml;

	public class SerializableLong
	{
		private long val = 0;

		public long Value { get { return val; } set { val = value; } }

		public SerializableLong(long _v) { val = _v; }
		public SerializableLong() { }

		~SerializableLong() { }
		
		#region Common Methods

		public override string ToString()
		{
			return Value.ToString();
		}

		#endregion
	}

	[Xmlable("String", IsUnique=false)]
	public class SerializableString : SerializableItem<string>
	{ 	
		public SerializableString() : base() { }
		public SerializableString(object v) : base(v) { }
		
		#region Common Methods

		public override string ToString()
		{
			return val;
		}

		#endregion
		
		#region Saveable Members
		
		/// <summary>
		/// Any failure while reading the element's inner text leaves an empty string rather than
		/// passing the error on.
		/// </summary>
		public override void FromXml(XmlElement xmlEle, IXmlContext cnt)
		{
			try
				{
				val = xmlEle.InnerText;
				}
			catch
				{
				val = "";
				}
			}

		#endregion
		}
}
