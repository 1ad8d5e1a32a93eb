/*
 * Registers an option page with id Notifications, ordered 3, using ExecutionWarningsSR resources.
 */
namespace ExecutionWarningsOptions {
    using Devart.Shell;
    using Devart.Shell.Common;

    [OptionPage(Name = "NotificationsOptionsPage", Id = "Notifications", Order = 3, Resource = typeof(Devart.SytaTor.ExecutionWarningsSR))]
    internal class NotificationsOptionsPage : OptionPageBase {
    }
}
