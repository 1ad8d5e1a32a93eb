using GDzv;
using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents SQL Server action which is attached to a trace event to display some global values related to the trace event.
    /// </summary>
    [Serializable]
    public class XmlAction
    {
        /// <summary>
        /// Gets the unique identifier of a module that contains current action.
        /// </summary>
        [XmlAttribute("module")]
        public string ModuleId { get; set; }

        /// <summary>
        /// Gets the name of the package to which the current action belongs.
        /// </summary>
        [XmlAttribute("package")]
        public string PackageName { get; set; }
        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
        /// <summary>
        /// Returns fully quolified define of action with package name.
        /// </summary>
        /// <returns>
        /// Fully quolified define of action with package name.
        /// </returns>
        public override string ToString()
        {
            // With no package, only the bare name is returned, for example "sql_text" instead of
            // "sqlserver.sql_text".
            if (PackageName == null)
            {
                return Name;
            }
            // An empty but non-null package still gets a dot, for example ".sql_text".
            return string.Format("{0}.{1}", PackageName, Name);
        }
    }
}
