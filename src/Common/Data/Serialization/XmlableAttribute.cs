/*
 * A class attribute that gives an IXmlable type its XML name plus an IsUnique flag. The
 * constructor rejects a null or empty name, so XmlName is never empty.
 */
using System;

namespace Landevik.Common.Data.Serialization
{
    /// <summary>
    /// With Inherited set to false, a subclass does not pick up its base class's XML name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class XmlableAttribute : Attribute
    {
        private bool _isUnique = false;
        private string _name = string.Empty;

        public string XmlName
        {
            get { return _name; }
        }

        public bool IsUnique
        {
            get { return _isUnique; }
            set { _isUnique = value; }
        }

        public XmlableAttribute(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException();

            _name = name;
        }
    }
}
