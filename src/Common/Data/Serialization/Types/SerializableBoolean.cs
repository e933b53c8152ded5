/*
 * Boolean value that writes itself as lowercase "true" or "false" and reads itself back from an
 * element's inner text.
 */
using System;
using System.Xml;

namespace Landevik.Common.Data.Serialization.Types
{
    [Xmlable(
        "Boolean",
        IsUnique = false
    )]
    public class SerializableBoolean : SerializableItem<Boolean>
    {
        public SerializableBoolean() : base() { }
        public SerializableBoolean(Object v) : base(v) { }


        public override string ToString()
        {
            return val?"true":"false";
        }

        public override void FromXml(XmlElement xmlEle, IXmlContext cnt)
        {
           
          
            try
            {
                // The match is exact and case-sensitive: only "true" gives true, so "True", "1" or
                // empty text all give false.
                val=((xmlEle.InnerText).Equals("true"));
            }
            catch { }
           
        }

       
    }
}
