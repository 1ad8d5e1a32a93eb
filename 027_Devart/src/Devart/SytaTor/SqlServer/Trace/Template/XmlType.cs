using GDzv;
using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents the information about type of <see cref="XmlPredicateSource"/> or <see cref="XmlPredicateComparator"/>.
    /// </summary>
    [Serializable]
    public class XmlType
    {
        /// <summary>
        /// Gets the name of the package to which the type belongs.  
        /// </summary>
        [XmlAttribute("package")]
        public string PackageName { get; set; }
        /// <summary>
        /// Gets the name of the type. 
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
    }
}
