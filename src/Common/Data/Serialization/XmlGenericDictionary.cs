using System;
using System.Collections.Generic;

using System.Xml;

using System.Runtime.InteropServices;

namespace Landevik.Common.Data.Serialization
{
    /// <summary>
    /// A generic dictionary
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [ ClassInterface( ClassInterfaceType.None)]
    public class XmlGenericDictionary<T> : DictionaryManager<T>, IXmlable  where T : IXmlable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public XmlGenericDictionary()
        {
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~XmlGenericDictionary()
        {
        }

        /// <summary>
        /// Returns this enumerator
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, T>.Enumerator GetEnumerator()
        {
            return this.LoadedDatas.GetEnumerator();
        }

        /// <summary>
        /// Loads this dictionary
        /// </summary>
        /// <param name="xmlEle"></param>
        /// <param name="cnt"></param>
        public virtual void FromXml(XmlElement xmlEle, IXmlContext cnt)
        {
            try
            {
                // Loading replaces the current contents.
                this.Clear();
                // Each child must be an element with a name attribute and the stored object as
                // first child; a node breaking this, or a failed cast to T, ends the load
                // silently, keeping entries read so far.
                foreach (XmlElement ele in xmlEle) {
                    IXmlable xmlObject = cnt.FromXml((XmlElement)ele.FirstChild);
                    // Entries the context cannot build are skipped.
                    if (xmlObject == null) {
                        continue;
                    }
                    Set(ele.Attributes["name"].Value, (T)xmlObject);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Saves this dictionary
        /// </summary>
        /// <param name="xmlEle"></param>
        /// <param name="cnt"></param>
        public virtual void ToXml(XmlElement xmlEle, IXmlContext cnt)
        {
            foreach(string key in Keys)
            {
                // Writes one property per key, named by the key.
                XmlSerialization.CreateXmlProperty(ref xmlEle, ref cnt,key, Get(key));
            }
        }
    }
}
