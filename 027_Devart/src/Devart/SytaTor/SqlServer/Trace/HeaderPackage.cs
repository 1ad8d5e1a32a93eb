/*
 * Identifies an extended-events package by GUID, module id and name, built from an XML template
 * entry or a reader row. It converts implicitly to its name wherever a string is expected.
 */
using GDzv;
using System;
using System.Diagnostics;
using Devart.ComponentModel;
using Devart.Data.SqlServer;
using Devart.SytaTor.SqlServer.Trace.Template;

namespace Devart.SytaTor.SqlServer.Trace
{
    [DebuggerDisplay("{Name}")]
    internal class HeaderPackage : IEquatable<HeaderPackage>
    {
        /// <summary>
        /// A null package converts to null instead of throwing.
        /// </summary>
        public static implicit operator string(HeaderPackage package)
        {
            if (package == null)
                return null;

            return package.Name;
        }

        internal HeaderPackage(XmlPackage data)
        {
            Argument.VerifyNotNull(data, "data");
            Devart.Shell.Guard.ArgumentNotNullOrEmpty(data.Name, "data.Name");

            Name = data.Name;
            Id = data.Id;
            ModuleId = data.ModuleId;
        }

        internal HeaderPackage(SqlDataReader dataReader)
        {
            Name = dataReader.GetString("name");
            Id = dataReader.GetGuid("guid");
            ModuleId = dataReader.GetString("module_guid");
            Description = dataReader.GetString("description");
        }

        public Guid Id { get; private set; }
        public string ModuleId { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }

        /// <summary>
        /// Two packages are equal when their GUIDs match and their module ids match ignoring case.
        /// The name is not compared, so equal packages may have different names.
        /// </summary>
        public bool Equals(HeaderPackage other)
        {
            if (other == null)
                return false;

            return Id == other.Id && string.Equals(ModuleId, other.ModuleId, StringComparison.OrdinalIgnoreCase);
        }
    }
}
