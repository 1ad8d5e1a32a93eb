using GDzv;
using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents the information about event package.
    /// </summary>
    [Serializable]
    public class XmlPackage
    {
        /// <summary>
        /// Gets the unique identifier of a package.
        /// </summary>
        [XmlAttribute("id")]
        public Guid Id { get; set; }
        /// <summary>
        /// Gets the unique identifier of a module that contains the package.
        /// </summary>
        [XmlAttribute("module")]
        public string ModuleId { get; set; }
        /// <summary>
        /// Gets the name of the package.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
    }
}
