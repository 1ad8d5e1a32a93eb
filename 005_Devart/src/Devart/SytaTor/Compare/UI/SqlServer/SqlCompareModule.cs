/*
 * Creates one backup-reader assembly resolver per process in the static constructor, and disposes
 * it when the module detaches, after the base detach has run.
 */
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.SytaTor.Compare.UI.SqlServer {
    [Module("5C1E2B7A-3F4D-4E8B-9A61-2D7C0F9B4E13", false, Feature = "ComparerBackup")]
    internal class SqlCompareModule : ModuleBase {
        private static readonly SqlBackupReaderAssemblyResolver BackupReaderAssemblyResolver;

        static SqlCompareModule() {
            BackupReaderAssemblyResolver = new SqlBackupReaderAssemblyResolver();
        }

        public override void Detach() {
            base.Detach();
            BackupReaderAssemblyResolver.Dispose();
        }
    }
}
