/*
 * Declares a persisted option group for execution notifications under the General category. It
 * holds an on/off switch, a minimum time, a display duration and a transaction reminder switch,
 * each with a declared default.
 */
namespace Devart.SytaTor.ExecutionListener.ExecutionNotifications {
    using System.ComponentModel;
    using Devart.Shell;
    using Devart.Shell.Common.OptionGroup;

    [OptionGroup(Name = "ExecutionNotificationsOptions")]
    [CategoryInfo("Common", typeof(GlossaryRes), "General", 18)]
    public class NotificationsOptionGroup : OptionGroup {

        [Persistent]
        [DefaultValue(true)]
        public bool EnableNotifications;

        [DefaultValue(10)]
        [Persistent]
        public int NotificationsMinTime;

        [Persistent]
        [DefaultValue(7)]
        public int NotificationsDuration;

        [DefaultValue(true)]
        [Persistent]
        public bool EnableTransactionReminder;
    }
}
