/*
 * Lets callers store and read int, bool and string values in a dictionary whose entries must be
 * IXmlable. Set wraps each value in its serializable type and Get unwraps it again. Any other type
 * passes through as an IXmlable cast. Get never throws on a bad read: it hands back the caller's
 * default.
 */
using System;
using System.Collections.Generic;
using Landevik.Common.Data.Serialization.Types;

namespace Landevik.Common.Data.Serialization
{
    public class PropertyDictionary
    {

        private DictionaryManager<IXmlable> props = null;
        public DictionaryManager<IXmlable> Collection
        {
            get { return props; }
            set { props = value;  }
        }

        public Dictionary<string, IXmlable>.KeyCollection Keys
        {
            get { return props.Keys; }
        }

        public PropertyDictionary()
        {
            this.props = new DictionaryManager<IXmlable>();
        }

        ~PropertyDictionary()
        {
        }

        /// <summary>
        /// The three primitive types are wrapped in their Serializable counterparts. Any other T
        /// must already implement IXmlable, or the final cast throws InvalidCastException out of
        /// Set.
        /// </summary>
        private IXmlable GetXmlableFromObject<T>(T o)
        {
            if (typeof(T).Equals(typeof(int)))
                return new SerializableInteger(o);
            else if (typeof(T).Equals(typeof(bool)))
                return new SerializableBoolean(o);
            else if (typeof(T).Equals(typeof(string)))
                return new SerializableString(o);
            else
                return (IXmlable)o;
        }

        /// <summary>
        /// This mirrors GetXmlableFromObject. If the stored wrapper does not match T, for example a
        /// SerializableString read as int, the cast throws, and Get catches that.
        /// </summary>
        private T GetObjectFromXmlable<T>(IXmlable o)
        {
            if (typeof(T).Equals(typeof(int)))
                return (T)(object)(((SerializableInteger)o).Value);
            else if (typeof(T).Equals(typeof(bool)))
                return (T)(object)(((SerializableBoolean)o).Value);
            else if (typeof(T).Equals(typeof(string)))
                return (T)(object)(((SerializableString)o).Value);
            else
                return (T)(object)o;
        }

        public void Set<T>(string key, T obj)
        {
            props.Set(key, GetXmlableFromObject(obj));
        }

        public void Remove ( string key )
        {
        	props.Remove ( key );
        }

        public T Get<T>(string key)
        {
            // The default is default(T), so a missing key reads as 0, false or null.
            return Get(key, default(T));
        }

        /// <summary>
        /// A null lookup or any exception during the lookup or the unwrapping returns def. For
        /// example, after Set("n", 5), Get&lt;bool&gt;("n", true) fails the cast and returns true.
        /// </summary>
        public T Get<T>(string key, T def) 
        {
            try
            {
                IXmlable o = props.Get(key);
                if (o == null)
                    return def;

                return GetObjectFromXmlable<T>(o);
            }
            catch (Exception)
            {
            }
            return def;
        }

        public void Clear()
        {
            props.Clear();
        }
    }
}
