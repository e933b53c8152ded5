namespace Landevik.Common.Data.Serialization
{
	using System;
	using System.Xml;
	using System.IO;
	using System.Collections.Generic;

	using Landevik.Common.Data.Serialization.Types;
	using Landevik.Common.Log;

	/// <summary>
	/// XML Wrapper/Validator Class
	/// </summary>
	public class XmlSerialization
	{	
		/// <summary>
		/// Create an xml property for a given element
		/// </summary>
		public static XmlElement CreateXmlProperty(ref XmlElement xmlEle, ref IXmlContext cnt, string name, IXmlable obj)
		{
			XmlElement pte = null;

			/* Create element */
			pte = cnt.Document.CreateElement("property");

			/* Set ID */
			if (name != null)					pte.SetAttribute("name", name);

			/* Populate with ToXml() */
			if (obj != null)					pte.InnerXml = cnt.ToXml(obj).OuterXml;

			/* Add to parent */
			xmlEle.AppendChild(pte);

			/* Return */
			return pte;
		}

		/// <summary>
		/// Serialize an Xmlable object to XML document
		/// </summary>
		public static void Serialize(string filename, IXmlable obj)
		{
			// The document is written only once it has been fully built; a failure is passed on to
			// the caller, and the file may be left unchanged or partly written.
			XmlDocument doc = new XmlDocument();
			IXmlFormatter		formatter		= XmlableFactory.CreateXmlFormatter();
			IXmlContext			cnt				= XmlableFactory.CreateXmlContext(formatter, doc);
			
			try
				{
				/* Retrieve base element */
				XmlElement root = cnt.ToXml(obj);
			
				doc.AppendChild(root);
			
				/* Retrieve XMLDecl */
				XmlDeclaration xmldecl;
				xmldecl = doc.CreateXmlDeclaration("1.0", null, null);
			
				/* Format Document */
				doc.InsertBefore(xmldecl, doc.DocumentElement);
				
				/* Save to file */
				doc.Save(filename);
				}
			catch (Exception)
				{
				throw;
				}
			}

		/// <summary>
		/// Deserialize an XML file to an Xmlable object
		/// </summary>
		public static T Deserialize<T>(string filename) where T : IXmlable
		{
			// Returns default(T) for a missing, unreadable or invalid file, so callers must handle
			// null; an unreadable or invalid file is logged.
			if (!File.Exists(filename)) return default(T);

			XmlDocument doc = new XmlDocument();
			T o = default(T);
			
			try
				{
				doc.Load(filename);

				IXmlFormatter		formatter		= XmlableFactory.CreateXmlFormatter();
				IXmlContext			cnt				= XmlableFactory.CreateXmlContext(formatter, doc);
				

				o = (T)cnt.FromXml(doc.DocumentElement);
				}			
			catch (Exception e)
				{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("XmlSerialization::Deserialize(" + filename + ")", e.ToString());
				}

			if (o == null) o = default(T);
			return o;
			}

		/// <summary>
		/// Get corresponding Xmlable from a primitive object
		/// </summary>
		public static IXmlable GetXmlableFromObject<T>(T o)
			{
			// Wraps supported primitives in serializable types; any other value must already
			// implement IXmlable, otherwise the result is null.
			if (typeof(T).Equals(typeof(Int32)))	return new SerializableInteger(o);
			if (typeof(T).Equals(typeof(Boolean)))	return new SerializableBoolean(o);
			if (typeof(T).Equals(typeof(String)))	return new SerializableString(o);
			if (typeof(T).Equals(typeof(DateTime)))	return new SerializableDateTime(o);
	
			return o as IXmlable;
			}

		/// <summary>
		/// Get corresponding Xmlable from a primitive object
		/// </summary>
		public static T GetObjectFromXmlable<T>(IXmlable o)
			{
			// The inverse mapping; a stored wrapper of the wrong type throws an invalid cast,
			// which XmlDictionary.Get turns into the default value.
			if (typeof(T).Equals(typeof(Int32)))	return (T)(object)((SerializableInteger)o).Value;
			if (typeof(T).Equals(typeof(Boolean)))	return (T)(object)((SerializableBoolean)o).Value;
			if (typeof(T).Equals(typeof(String)))	return (T)(object)((SerializableString)o).Value;
			if (typeof(T).Equals(typeof(DateTime)))	return (T)(object)((SerializableDateTime)o).Value;

			return (T)(object)o;
			}
		}

	
	/// <summary>
	/// XML Dictionary Class
	/// </summary>
	[Xmlable("XmlDictionary", IsUnique=false)]
	public class XmlDictionary : DictionaryManager<IXmlable>, IXmlable
	{
		public XmlDictionary() : base() { }
		~XmlDictionary() { }

		public void Set<T>(string key, T obj)
			{
			base.Set(key, XmlSerialization.GetXmlableFromObject(obj));
			}

		public T Get<T>(string key)
			{
			return Get<T>(key, default(T));
			}

		public T Get<T>(string key, T def)
			{
			try
				{
				IXmlable target = base.Get(key);
				if (target == null) return def;

				return XmlSerialization.GetObjectFromXmlable<T>(target);
				}
			catch (Exception)
				{
				return def;
				}
			}

		public Dictionary<string, IXmlable>.Enumerator GetEnumerator()
			{
			return LoadedDatas.GetEnumerator();
			}
			
		#region Saveable<XmlElement, IXmlContext> Members

/// <summary>
/// Each child is a property element whose name attribute is the key and whose first child is the
/// value; entries that fail to convert are skipped, and so are comments and unnamed elements.
/// </summary>
public virtual void FromXml(XmlElement xmlEle, IXmlContext cnt)
{
    try
    {
        Clear();
        foreach (XmlElement entry in xmlEle.SelectNodes("*[@name]"))
        {
            IXmlable o = cnt.FromXml((XmlElement)entry.FirstChild);
            if (o == null) continue;
            
            Set(entry.Attributes["name"].Value, o);
        }
    }
    catch (Exception)
    {
    }
}

/// <summary>
/// Writes one property element per key, the inverse of FromXml.
/// </summary>
public virtual void ToXml(XmlElement xmlEle, IXmlContext cnt)
{
    foreach (string key in Keys)
    {
        /* <property> for each ID */
        XmlSerialization.CreateXmlProperty(ref xmlEle, ref cnt, key, Get(key));
        }
    }
    #endregion
	}
}
