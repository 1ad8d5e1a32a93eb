using GDzv;
using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents information about event column.
    /// </summary>
    [Serializable]
    public class XmlEventColumn : XmlBase
    {
        /// <summary>
        /// Gets the identifier of the package to which this column belongs.
        /// </summary>
        [XmlAttribute("package")]
        public Guid PackageId { get; set; }
        /// <summary>
        /// Gets the name of the event to which this column belongs.
        /// </summary>
        [XmlAttribute("event")]
        public string EventName { get; set; }
        /// <summary>
        /// Gets the name of the column. 
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
        /// <summary>
        /// Gets a string that identifies the method of persistence for the column.
        /// </summary>
        [XmlAttribute("usage")]
        public string UsageMethod { get; set; }

        /// <summary>
        /// Gets the type information of the column.
        /// </summary>
        [XmlElement("type")]
        public XmlType Type { get; set; }

        /// <summary>
        /// Returns the string in format: quolified package identifier.column name
        /// </summary>
        public override string ToString()
        {
            // The package id is a Guid, so this is never null; an empty Guid prints as all zeros
            // in quotes.
            return string.Format("'{0}'.{1}", this.PackageId.ToString(), this.Name);
        }
    }
}
