using GDzv;
using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents a <see cref="XmlPredicate"/> source.
    /// </summary>
    [Serializable]
    public class XmlPredicateSource : XmlBase
    {
        /// <summary>
        /// Gets the unique identifier of a module that contains the source.
        /// </summary>
        [XmlAttribute("module")]
        public string ModuleId { get; set; }
        /// <summary>
        /// Gets the name of the package to which the source belongs.
        /// </summary>
        [XmlAttribute("package")]
        public string PackageName { get; set; }
        /// <summary>
        /// Gets the name of the source.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
        /// <summary>
        /// Gets the type name of the source.
        /// </summary>
        [XmlElement("type")]
        public XmlType Type { get; set; }
        /// <summary>
        /// Returns fully quolified define of source with package name.
        /// </summary>
        /// <returns>
        /// Fully quolified define of source with package name.
        /// </returns>
        public override string ToString()
        {
            // For example, package "sqlserver" and name "database_id" give
            // "sqlserver.database_id".
            if (PackageName == null)
            {
                return Name;
            }
            return string.Format("{0}.{1}", PackageName, Name);
        }
    }
}
