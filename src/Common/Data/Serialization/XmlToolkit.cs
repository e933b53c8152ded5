/*
 * Sets an attribute after checking its arguments. In DEBUG builds it also refuses to overwrite an
 * attribute already present on the element.
 */
using System.Xml;
using System.Diagnostics;

namespace Landevik.Common.Data.Serialization
{
    public static class XmlToolkit
    {
        /// <summary>
        /// Because of Conditional("DEBUG"), calls to this method are removed from builds without
        /// DEBUG defined, so release builds overwrite an existing attribute silently.
        /// </summary>
        [Conditional("DEBUG")]
        public static void CheckAttribute(XmlElement xmlEle, string name)
        {
            if (!object.ReferenceEquals(null, xmlEle))
			{
                if(xmlEle.HasAttribute(name))
                    throw new System.Exception( "attribute name may have been used by base class!");
			}
        }

        public static void SetAttribute ( XmlElement xmlEle, string name, string value )
        {
            if ( object.ReferenceEquals ( null, xmlEle ) )
                throw new System.ArgumentNullException ( "xmlEle" );
            if ( string.IsNullOrEmpty ( name ) )
                throw new System.ArgumentException ( "name" );

            CheckAttribute ( xmlEle, name );
            xmlEle.SetAttribute ( name, value );
        }
    }
}
