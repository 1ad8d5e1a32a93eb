using GDzv;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents information about SQL Server event.
    /// </summary>
    [Serializable]
    public class XmlEvent
    {
        /// <summary>
        /// Gets the information about package of the current event. This can be common trace event or SQL server event.
        /// </summary>
        [XmlElement("package", IsNullable = false)]
        public XmlPackage Package { get; set; }

        /// <summary>
        /// Gets the name of the event.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
        /// <summary>
        /// Gets the list of predicates which is applied to this event. Predicates defines the filters which are applied to the current event.
        /// </summary>
        [XmlArrayItem("predicate", typeof(XmlPredicate))]
        [XmlArrayItem("operator", typeof(XmlPredicateOperator))]
        [XmlArray("filter", IsNullable = true)]
        public List<XmlBase> Predicates { get; set; }

        /// <summary>
        /// Returns fully quolified define of event with package name.
        /// </summary>
        /// <returns>
        /// Fully quolified define of event with package name.
        /// </returns>
        public override string ToString()
        {
            // A missing package element and a package without a name both give the bare event
            // name.
            if (Package == null || Package.Name == null)
            {
                return this.Name;
            }
            // For example, package "sqlserver" and event "rpc_completed" give
            // "sqlserver.rpc_completed".
            return string.Format("{0}.{1}", this.Package.Name, this.Name);
        }
    }
}
