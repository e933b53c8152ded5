/*
 * Keeps a process-wide, two-way map between [Xmlable] names and the types that carry them, filled
 * by the constructor and read under the same lock. Each new formatter scans only the assemblies
 * loaded since the last scan, so types from assemblies loaded later become known once another
 * formatter is built. Deserialize and Serialize hand the document to an XmlContext from
 * XmlableFactory, which asks this formatter for names, types and constructors element by element.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Landevik.Common.Data.Serialization
{
    /// <summary>
    /// Maps the [Xmlable] names of the loaded assemblies' types to those types and back, and turns
    /// a document's root element into its object and back.
    /// </summary>
    public class XmlFormatter : IXmlFormatter
    {
        /// <summary>
        /// Static, so all formatters share both maps. When two types carry the same XmlName, the
        /// type scanned last wins the name, but both keep their entry in namesByType.
        /// </summary>
        private static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();
        private static readonly Dictionary<Type, XmlableAttribute> namesByType = new Dictionary<Type, XmlableAttribute>();
        private static readonly HashSet<Assembly> scannedAssemblies = new HashSet<Assembly>();

        public XmlFormatter()
        {
            // Assemblies already scanned are skipped, so only those loaded since are read.
            lock (scannedAssemblies)
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (scannedAssemblies.Add(assembly)) Register(assembly);
                }
            }
        }

        private static void Register(Assembly assembly)
        {
            // Only this assembly and those built against it can carry the attribute.
            Assembly own = typeof(XmlableAttribute).Assembly;
            // The reference is matched by full name, version included, so an assembly built
            // against another version of this one is skipped.
            if (assembly != own && !Array.Exists(assembly.GetReferencedAssemblies(), name => name.FullName == own.FullName)) return;

            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // For a partial load, Types holds the types that loaded and null in place of each
                // type that failed, which is why the loop below skips nulls.
                types = e.Types;
            }

            foreach (Type type in types)
            {
                if (type == null) continue;
                // Since inherit is false, a subclass of an [Xmlable] type is not registered unless
                // it carries the attribute itself.
                XmlableAttribute attribute = (XmlableAttribute)Attribute.GetCustomAttribute(type, typeof(XmlableAttribute), false);
                if (attribute == null) continue;

                typesByName[attribute.XmlName] = type;
                namesByType[type] = attribute;
            }
        }

        public object Deserialize(XmlDocument doc)
        {
            return XmlableFactory.CreateXmlContext(this, doc).FromXml(doc.DocumentElement);
        }

        public void Serialize(XmlDocument doc, object graph)
        {
            // The root is appended to the document, so doc must not have a root element yet, or
            // XmlDocument throws; graph must implement IXmlable, or the cast throws.
            doc.AppendChild(XmlableFactory.CreateXmlContext(this, doc).ToXml((IXmlable)graph));
        }

        public bool GetXmlTypeInfo(string xmlName, out ConstructorInfo constructInfo, out bool isUnique)
        {
            constructInfo = null;
            isUnique = false;

            Type type;
            lock (scannedAssemblies)
            {
                if (!typesByName.TryGetValue(xmlName, out type)) return false;
                isUnique = namesByType[type].IsUnique;
            }
            // GetConstructor with Type.EmptyTypes finds only a public parameterless constructor,
            // so a mapped type without one also gives false.
            constructInfo = type.GetConstructor(Type.EmptyTypes);
            return constructInfo != null;
        }

        public bool GetTypeXmlInfo(Type type, out string xmlName, out bool isUnique)
        {
            xmlName = null;
            isUnique = false;

            XmlableAttribute attribute;
            lock (scannedAssemblies)
            {
                // The lookup is by exact type, so a subclass without its own attribute gives false
                // even when its base class is mapped.
                if (!namesByType.TryGetValue(type, out attribute)) return false;
            }
            xmlName = attribute.XmlName;
            isUnique = attribute.IsUnique;
            return true;
        }
    }
}
