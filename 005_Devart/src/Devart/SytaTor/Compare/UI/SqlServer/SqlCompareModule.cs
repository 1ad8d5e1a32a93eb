using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.SytaTor.Compare.UI.SqlServer {
    internal class SqlCompareModule : ModuleBase {
        private static readonly SqlBackupReaderAssemblyResolver BackupReaderAssemblyResolver;

        /// <summary>
        /// The resolver is created once per process in the static constructor and is shared by
        /// every instance of the module.
        /// </summary>
        static SqlCompareModule() {
            BackupReaderAssemblyResolver = new SqlBackupReaderAssemblyResolver();
        }

        /// <summary>
        /// The shared resolver is disposed here, so a module attached again after Detach would
        /// still hold that disposed resolver.
        /// </summary>
        public override void Detach() {
            base.Detach();
            BackupReaderAssemblyResolver.Dispose();
        }
    }
}
