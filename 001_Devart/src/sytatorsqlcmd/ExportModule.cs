using System.Collections.Generic;
using Devart.SytaTor.Core;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using Devart.Windows.Forms;
namespace sytatorsqlcmd
{
    public class ExportModule : IExportModule
    {
        public IEnumerable<System.Type> GetExports()
        {
            return new[] { typeof(SqlServerShellOptionGroup), typeof(InitializationScript), typeof(AdvancedTreeBuilderOptionGroup), typeof(RebuildHistory), typeof(DbEngineInfo) };
        }
    }
}
