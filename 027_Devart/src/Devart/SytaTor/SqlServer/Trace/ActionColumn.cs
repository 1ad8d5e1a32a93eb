/*
 * Describes one column that an extended-events action or event exposes, built either from an XML
 * template entry or from a row of a SqlDataReader. Both constructors normalise the column's usage
 * kind through SetUsageMethod. When the column appears in a filter predicate, it writes only its
 * bare name into the SQL text.
 */
using GDzv;
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using Devart.Data.SqlServer;
using Devart.SytaTor.SqlServer.Trace.Filter;
using Devart.SytaTor.SqlServer.Trace.Template;
using ReaderData = Devart.SytaTor.Utils.ReaderReadDelegate;

namespace Devart.SytaTor.SqlServer.Trace
{
    [DebuggerDisplay("{Name} : {Type.Name}")]
    internal class ActionColumn : IPredicateDeclaration
    {
        /// <summary>
        /// The XML path requires a non-empty name and never sets Description, so Description stays
        /// null for columns built this way.
        /// </summary>
        internal ActionColumn(XmlEventColumn data)
        {
            Devart.ComponentModel.Argument.VerifyNotNull(data, "data");
            Devart.Shell.Guard.ArgumentNotNullOrEmpty(data.Name, "data.Name");

            Name = data.Name;
            EscapedActionName = data.EventName;
            EscapedPackage = data.PackageId;
            SetUsageMethod(data.UsageMethod);
            Type = new DataType(data.Type);
        }

        /// <summary>
        /// DataType reads its own columns from the same current row, so the reader must already be
        /// positioned on a row before this runs.
        /// </summary>
        internal ActionColumn(SqlDataReader dataReader)
        {
            Name = dataReader.GetString("name");
            EscapedActionName = dataReader.GetString("object_name");
            EscapedPackage = dataReader.GetGuid("object_package_guid");
            SetUsageMethod(dataReader.GetString("column_type"));
            Description = dataReader.GetString("description");
            Type = new DataType(dataReader);
        }

        public Guid EscapedPackage { get; private set; }
        public string EscapedActionName { get; private set; }

        public string Name { get; private set; }
        public string UsageMethod { get; private set; }
        public string Description { get; private set; }
        public DataType Type { get; private set; }

        /// <summary>
        /// The name is appended as stored, without brackets or a package prefix.
        /// </summary>
        void IPredicateDeclaration.ToString(StringBuilder sql)
        {
            sql.Append(Name);
        }

        /// <summary>
        /// Any case variant of the three known kinds is stored in lower case, e.g. "ReadOnly"
        /// becomes "readonly". Any other value, including null, is kept unchanged.
        /// </summary>
        private void SetUsageMethod(string usageMethod)
        {
            if (string.Equals(usageMethod, "data", StringComparison.OrdinalIgnoreCase))
                UsageMethod = "data";
            else if (string.Equals(usageMethod, "readonly", StringComparison.OrdinalIgnoreCase))
                UsageMethod = "readonly";
            else if (string.Equals(usageMethod, "customizable", StringComparison.OrdinalIgnoreCase))      
                UsageMethod = "customizable";
            else
                UsageMethod = usageMethod;
        }
    }
}
