namespace Devart.SytaTor {
    /// <summary>
    /// The texts of the execution warnings and notifications options (also read by key, e.g.
    /// Name = "NotificationsOptionsPage" with Resource = typeof(ExecutionWarningsSR)).
    /// </summary>
    internal static class ExecutionWarningsSR {
        public static string NotificationsOptionsPage { get { return "Notifications"; } }

        public static string CategoryColumnDisplayName { get { return "Category"; } }

        public static string CategoryColumnDescription { get { return "The connection category the rules apply to (see {0})."; } }

        public static string IgnoreCodeFragmentsDescription { get { return "Code between --{0} and --{1} comments is not analyzed."; } }

        public static string AnyCategoryName { get { return "Any"; } }
    }
}
