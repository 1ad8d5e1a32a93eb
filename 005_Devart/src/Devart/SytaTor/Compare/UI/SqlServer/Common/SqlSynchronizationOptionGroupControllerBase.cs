/*
 * Supplies display text and default values for SQL synchronization options, filling in a backup
 * path when none is stored. GetDisplayText and GetDefaultValue both fall back to
 * GetBackupPathName. That helper writes the path it chooses into the group's BackupPathName,
 * except when it falls back to a prompt string.
 */
using System;
using System.IO;
using Devart.Shell;

namespace Devart.SytaTor.Compare.UI.SqlServer.Common {
    internal class SqlSynchronizationOptionGroupControllerBase : DatabaseSynchronizationOptionGroupController {
        public override string GetDisplayText(object context, IOptionGroup group, string name) {
            if (name == "BackupDatabase") {
                var path = group.GetValue<string>("BackupPathName");
                // A null or empty stored path counts as unset, so the computed default is shown in
                // its place.
                if (string.IsNullOrEmpty(path)) {
                    path = GetBackupPathName(context, group);
                }
                return string.Format(CompareSR.DataSynchronizationOptions_BackupPath, path);
            }
            return base.GetDisplayText(context, group, name);
        }

        public override object GetDefaultValue(object context, IOptionGroup group, string name) {
            if (name == "BackupPathName")
                return GetBackupPathName(context, group);
            return base.GetDefaultValue(context, group, name);
        }

        private string GetBackupPathName(object context, IOptionGroup group) {
            var provider = GetMetadataProvider(context);
            string path;
            // A scripts-folder source has no server, so the backup goes to a Backup folder under
            // the user's Personal folder.
            if (provider.Type.Equals(SytaTor.StorageTypes.Folder)) {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Backup");
                group.SetValue("BackupPathName", path);
            }
            else if (provider.ServerInformation.IsPropertySupported("SupportsBackupDatabase")) {
                path = provider.ServerInformation.GetProperty("DefaultBackupPath") as string;
                group.SetValue("BackupPathName", path);
            }
            else
                path = SytaTor.SqlServer.SqlCompareSR.EnterPath;
            return path;
        }
    }
}
