/*
 * Identifies an extended-events action by an optional module id, package and name. It is built
 * from an XML template entry or from a reader row that also supplies a description and data type.
 * EventSession adds a bracketed module prefix when NeedQuotePackage is set, and Equals and IsMatch
 * compare actions the same way.
 */
using GDzv;
using System;
using System.Diagnostics;
using Devart.ComponentModel;
using Devart.Data.SqlServer;
using Devart.SytaTor.SqlServer.Trace.Template;

namespace Devart.SytaTor.SqlServer.Trace
{
    [DebuggerDisplay("{PackageName}.{Name}")]
    internal class HeaderAction : IEquatable<HeaderAction>
    {
        internal HeaderAction(XmlAction data)
        {
            Argument.VerifyNotNull(data, "data");
            Devart.Shell.Guard.ArgumentNotNullOrEmpty(data.PackageName, "data.PackageName");

            ModuleId = data.ModuleId;
            PackageName = data.PackageName;
            Name = data.Name;
            // Only the XML path sets this flag. Actions read from a reader keep it false unless it
            // is set elsewhere, so their module id is ignored in comparisons and statements.
            NeedQuotePackage = !string.IsNullOrWhiteSpace(ModuleId);
        }

        internal HeaderAction(SqlDataReader dataReader)
        {
            ModuleId = dataReader.GetString("module_guid");
            PackageName = dataReader.GetString("package");
            Name = dataReader.GetString("name");
            Description = dataReader.GetString("description");
            Type = new DataType(dataReader);
        }

        public string ModuleId { get; private set; }
        public string PackageName { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public DataType Type { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool NeedQuotePackage { get; set; }

        /// <summary>
        /// The module id is compared, ignoring case, only when this action needs a package prefix;
        /// package and name must then match exactly.
        /// </summary>
        public bool Equals(HeaderAction other)
        {
            if (other == null)
                return false;

            if (!NeedQuotePackage || string.Equals(ModuleId, other.ModuleId, StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(PackageName, other.PackageName, StringComparison.Ordinal))
                    return string.Equals(Name, other.Name, StringComparison.Ordinal);
            }

            return false;
        }

        public bool IsMatch(XmlAction data)
        {
            if (data == null)
                return false;

            if (!NeedQuotePackage || string.Equals(ModuleId, data.ModuleId, StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(PackageName, data.PackageName, StringComparison.Ordinal))
                    return string.Equals(Name, data.Name, StringComparison.Ordinal);
            }

            return false;
        }

        /// <summary>
        /// The bracketed module id is always included, so an empty or null id yields
        /// [].package.name.
        /// </summary>
        internal string GetFullName()
        {
            return "[" + ModuleId + "]." + PackageName + "." + Name;
        }
    }
}
