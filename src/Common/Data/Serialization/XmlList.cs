/*
 * Stores objects as IXmlable items and round-trips the list through XML. Typed Add, Insert and Get
 * convert through XmlSerialization, ToXml writes one property per item in list order, and FromXml
 * clears the list and rebuilds it through the given context.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Landevik.Common.Data.Serialization
{
	/// <!--
	/// List of xmlable objects
	/// - Can be saved as xml.
	/// -->
	[Xmlable("XmlList", IsUnique = false)]
	public class XmlList : ListManager<IXmlable>, IXmlable
	{
		#region Constructor/Destructor
		/// <summary>
		/// Construct the list
		/// </summary>
		public XmlList() {}
		/// <summary>
		/// Dtor
		/// </summary>
		~XmlList() {}
		#endregion

		#region ListManager<...> specifics

		public void Add<T>(T obj)
		{
			// Create Xmlable
			IXmlable xml = XmlSerialization.GetXmlableFromObject(obj);

			// Add
			base.Add(xml);
		}

		public void Insert<T>(int index, T obj)
		{
			// Create Xmlable
			IXmlable xml = XmlSerialization.GetXmlableFromObject(obj);

			// Add
			base.Insert(index, xml);
		}

		public T Get<T>(int key)
		{
			return Get(key, default(T));
		}

		public T Get<T>(int key, T def)
		{
			try {
				IXmlable xml = base.Get(key);
				if (xml == null) {
					return def;
				}
				return XmlSerialization.GetObjectFromXmlable<T>(xml);
			}
			catch(Exception) {}
			return def;
		}

		public List<IXmlable>.Enumerator GetEnumerator()
		{
			return LoadedDatas.GetEnumerator();
		} 

		#endregion

		#region IXmlable Membres
		public virtual void FromXml(XmlElement xmlEle, IXmlContext cnt)
		{
			try {
				// First, clean list
				Clear();

				// Then adds others
				foreach (XmlElement ele in xmlEle) {
					// A null result from the context is skipped, and any exception ends the load
					// while keeping the items read so far.
					IXmlable xml = cnt.FromXml((XmlElement) ele.FirstChild);
					if (xml != null) {
						// This call binds to the generic Add<T> above, because C# prefers
						// applicable methods of the derived class, so each item passes through
						// GetXmlableFromObject before it is stored.
						Add(xml);
					}
				}
			}
			catch(Exception) {}
		}

		public virtual void ToXml(XmlElement xmlEle, IXmlContext cnt)
		{
			// Save data
			foreach(IXmlable obj in this) {
				XmlSerialization.CreateXmlProperty(ref xmlEle, ref cnt, null /* No Name */, obj);
			}
		}
		#endregion
	}
}
