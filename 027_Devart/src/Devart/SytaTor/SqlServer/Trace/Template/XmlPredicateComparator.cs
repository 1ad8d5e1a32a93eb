using GDzv;
using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents the predicate comparator which is used in <see cref="XmlPredicate"/>.
    /// </summary>
    [Serializable]
    public class XmlPredicateComparator
    {
        /// <summary>
        /// Gets the unique identifier of a module that contains the source.
        /// </summary>
        [XmlAttribute("module")]
        public string ModuleId { get; set; }
        /// <summary>
        /// Gets the name of the package to which the current comparator belongs.
        /// </summary>
        [XmlAttribute("package")]
        public string PackageName { get; set; }
        /// <summary>
        /// Gets the name of the predicate comparator.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets the type information of the comparator.
        /// </summary>
        [XmlElement("type")]
        public XmlType Type { get; set; }
        /// <summary>
        /// Returns fully quolified define of comparator with package name.
        /// </summary>
        /// <returns>
        /// Fully quolified define of comparator with package name.
        /// </returns>
        public override string ToString()
        {
            // A comparator saved without a type has only a name, so it is shown without a package.
            if (PackageName == null)
            {
                return Name;
            }
            return string.Format("{0}.{1}", PackageName, Name);
        }
    }
}
