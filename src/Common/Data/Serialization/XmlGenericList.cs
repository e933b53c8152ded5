/*
 * List of IXmlable items that converts itself to XML and back through an IXmlContext. ToXml writes
 * each item as an "item" property via XmlSerialization.CreateXmlProperty. FromXml clears the list,
 * then rebuilds it from the first child element inside each child of the given element.
 */
using System;

using System.Runtime.InteropServices;
using System.Xml;
using System.Collections.Generic;

namespace Landevik.Common.Data.Serialization
{
    
    [ClassInterface(ClassInterfaceType.None)]
    public class XmlGenericList<T> : ListManager<T>, IXmlable
    {


        public XmlGenericList() :base()
        {
            
        }

        ~XmlGenericList()
        {

        }

        public List<T>.Enumerator GetEnumerator()
        {
            return LoadedDatas.GetEnumerator();
        }


        /// <summary>
        /// Any exception ends loading silently and keeps the items added before it. Items the
        /// context returns as null are skipped.
        /// </summary>
        public virtual void FromXml(XmlElement xmlEle, IXmlContext cnt)
        {


            try
            {
                Clear();

                foreach (XmlElement ele in xmlEle)
                {
                    IXmlable o = cnt.FromXml((XmlElement)ele.FirstChild); 
                    if (o != null)
                    {
                        Add((T)o);
                    }
                }
            }
            catch (Exception)
            {
            }

        }


        public virtual void ToXml(XmlElement xmlEle, IXmlContext cnt)
        {

            using (List<T>.Enumerator e = GetEnumerator())
            {

                while (e.MoveNext())
                {

                    // Each T must implement IXmlable, otherwise this cast throws.
                    IXmlable c = (IXmlable)e.Current;
                    XmlSerialization.CreateXmlProperty(ref xmlEle, ref cnt, "item", c);


                }
            }
           

        }


        

    }
}
