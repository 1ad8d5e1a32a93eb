namespace Devart.SytaTor.ExecutionListener {
    using System;
    using System.Collections.Generic;
    using Devart.Shell.Integration.Interfaces;
    using Devart.SytaTor.ExecutionListener.ExecutionNotifications;
    using ExecutionWarningsOptions;

    /// <summary>
    /// The types of this module that the hosts load: the notifications option group and its two
    /// option pages.
    /// </summary>
    public class ExportModule : IExportModule {
        public IEnumerable<Type> GetExports() {
            return new List<Type>() {
                typeof(NotificationsOptionGroup),
                typeof(NotificationsOptionsPage),
                typeof(DocumentsOptionsPage)
            };
        }
    }
}
