namespace Devart.SytaTor {
    /// <summary>
    /// The texts of the execution warnings and notifications options (also read by key, e.g.
    /// Name = "NotificationsOptionsPage" with Resource = typeof(ExecutionWarningsSR)).
    /// </summary>
    internal static class ExecutionWarningsSR {
        public static string NotificationsOptionsPage { get { return "Notifications"; } }
    }
}
