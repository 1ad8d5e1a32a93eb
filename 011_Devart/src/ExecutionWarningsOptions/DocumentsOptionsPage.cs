/*
 * Registers an option page with id Notifications under the Documents category, ordered 70, in both
 * the environment and documents page categories.
 */
namespace ExecutionWarningsOptions {
    using Devart.Shell;
    using Devart.Shell.Common;

    [EnvironmentOptionPageCategory]
    [DocumentsOptionPageCategory]
    [OptionPage(Name = "NotificationsOptionsPage", Category = "Documents", Id = "Notifications", Order = 70, Resource = typeof(Devart.SytaTor.ExecutionWarningsSR))]
    internal class DocumentsOptionsPage : OptionPageBase {
    }
}
