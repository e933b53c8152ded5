/*
 * Holds the shared settings as an XmlDictionary of named IXmlable values, kept as a singleton and
 * persisted to an XML file. Load builds a fresh manager from a file and SetInstance makes it the
 * shared instance. SaveAs writes the dictionary back. Both log failures instead of throwing.
 * FromXml and ToXml map each entry to an "item" element that carries a name attribute and wraps
 * the serialized value.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Landevik.Common.Log;
using Landevik.Common.Plugins;

namespace Landevik.Common.Data.Serialization
{
	[Xmlable("PropertyManager",IsUnique=false)]
	public class PropertyManager : Landevik.Common.Plugins.Singleton<PropertyManager>, IXmlable
	{

		/// <summary>
		/// This static initializer reads the plugin instance when the type is first initialized, so
		/// that instance has to be obtainable by then.
		/// </summary>
		public static string PropertyFile = AbstractDotNetPlugin.PLUGIN_DIRECTORY + AbstractDotNetPlugin.GetInstance().PLUGIN_PREFIX + AbstractDotNetPlugin.GetInstance().PLUGIN_BASENAME.ToLower() + "_configuration.xml";

        public static void SetInstance(PropertyManager _instance)
        {
            PropertyManager.Instance = _instance;
        }

		protected XmlDictionary props = new XmlDictionary();
		public XmlDictionary Properties
		{
			get
			{
				return props;
			}
		}

		public PropertyManager()
		{
		}

		~PropertyManager()
		{
		}

		public void SaveAs(string FileName)
		{
			try
			{
				XmlSerialization.Serialize(FileName, props);
			}
			catch (Exception e)
			{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("PropertyManager::SaveAs(" + FileName + ")", e.ToString());
			}
		}

		public static PropertyManager Load(string FileName)
		{
            PropertyManager mgr = new PropertyManager();
			// A missing file is not an error: the manager simply keeps its empty dictionary.
			try
			{
                if(File.Exists(FileName))
                    mgr.props = XmlSerialization.Deserialize<XmlDictionary>(FileName);
			}
			catch (Exception e)
			{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("PropertyManager::Load(" + FileName + ")", e.ToString());
			}

            // If Deserialize returned null or threw, the dictionary is replaced, so callers always
            // get a non-null Properties.
            if (mgr.props == null)
                mgr.props = new XmlDictionary();

            return mgr;
		}

		#region IXmlable Membres

		public virtual void FromXml(System.Xml.XmlElement xmlEle, IXmlContext cnt)
		{
			try
			{
				// The dictionary is cleared before reading. An exception part way through leaves
				// only the entries read so far, and that exception is swallowed.
				props.Clear();
				// Comments and elements without a name are passed over.
				foreach (XmlElement tmpEle in xmlEle.SelectNodes("*[@name]"))
				{
					// Only the first child of each item is deserialized. Entries whose value comes
					// back null are dropped.
					IXmlable tmpObj = cnt.FromXml((XmlElement)tmpEle.FirstChild);
					if (tmpObj != null)
					{
						props.Set(tmpEle.Attributes["name"].Value, tmpObj);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Writes one item element named after each key, which FromXml reads back.
		/// </summary>
		public virtual void ToXml(System.Xml.XmlElement xmlEle, IXmlContext cnt)
		{
            XmlElement tmpEle = null;
            foreach (string key in props.Keys)
            {

				tmpEle = cnt.Document.CreateElement ( "item" );
				tmpEle.SetAttribute ( "name", key );

                // The serialized value is copied into the item as markup through OuterXml and
                // InnerXml, so it is reparsed into this document.
                tmpEle.InnerXml = cnt.ToXml(props.Get(key)).OuterXml;
				xmlEle.AppendChild(tmpEle);

            }
		}
		#endregion
	}
}
