/*
 * Holds the module id, package and name of an event file target read from a reader row, plus the
 * file path that EventSession assigns on creation, alongside an empty TraceItem class.
 */
using GDzv;
using System.Diagnostics;
using Devart.ComponentModel;
using Devart.Data.SqlServer;

namespace Devart.SytaTor.SqlServer.Trace
{
    [DebuggerDisplay("{PackageName}.{Name}")]
    internal class HeaderTarget
    {
        internal HeaderTarget(SqlDataReader reader)
        {
            Argument.VerifyNotNull(reader, "reader");

            ModuleId = reader.GetString("module_guid");
            PackageName = reader.GetString("package");
            Name = reader.GetString("name");
        }

        public string ModuleId { get; private set; }
        public string PackageName { get; private set; }
        public string Name { get; private set; }
        public string FileName { get; internal set; }
    }

    internal class TraceItem
    {
    }
}
