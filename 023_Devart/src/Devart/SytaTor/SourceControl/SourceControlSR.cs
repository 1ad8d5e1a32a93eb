/*
 * Fixed English texts for the source-control views and progress, each a read-only property that
 * returns a literal. The Operation texts title a whole operation, and the Task texts describe the
 * steps within it. pb5 picks among them by operation or task kind.
 */
namespace Devart.SytaTor.SourceControl
{
    /// <summary>
    /// Texts of the source-control document.
    /// </summary>
    internal static class SourceControlSR
    {
        public static string ActivityViewCaption { get { return "History"; } }

        public static string ChangesViewCaption { get { return "Changes"; } }

        public static string LocalChanges { get { return "Local changes"; } }

        public static string RemoteChanges { get { return "Remote changes"; } }

        public static string ChangedItems { get { return "Changed on both sides"; } }

        public static string TopPanelToolTipTitle { get { return "Source Control"; } }

        /// <summary>
        /// Label texts like this one end with a colon and a space so that a value can be appended
        /// directly, as in "Branch: main".
        /// </summary>
        public static string TopPanelToolTipDevelopmentModel { get { return "Development model: "; } }

        public static string Dedicated { get { return "Dedicated"; } }

        public static string Shared { get { return "Shared"; } }

        public static string TopPanelToolTipVcType { get { return "Version control: "; } }

        public static string TopPanelToolTipVcFolder { get { return "Folder: "; } }

        public static string TopPanelToolTipVcBranch { get { return "Branch: "; } }

        public static string TopPanelToolTipRepositoryName { get { return "Repository: "; } }

        /// <summary>
        /// This is also pb5's fallback title, used for any operation other than commit, get latest,
        /// undo and resolve, and indirectly for tasks without a text of their own.
        /// </summary>
        public static string OperationRefresh { get { return "Refreshing"; } }

        public static string OperationCommit { get { return "Committing"; } }

        public static string OperationGetLatest { get { return "Getting latest"; } }

        public static string OperationUndo { get { return "Undoing changes"; } }

        public static string OperationResolve { get { return "Resolving"; } }

        /// <summary>
        /// Each Task text describes one step kind, and pb5 maps that step's kind to this text for
        /// its row.
        /// </summary>
        public static string TaskCompare { get { return "Comparing the database with the linked folder"; } }

        public static string TaskSynchronize { get { return "Synchronizing the objects"; } }

        public static string TaskSynchronizeData { get { return "Synchronizing the static data"; } }

        public static string TaskRefreshRepository { get { return "Loading the database"; } }

        public static string TaskCheckin { get { return "Committing the files"; } }

        public static string TaskRevert { get { return "Reverting the changes"; } }

        public static string TaskCheckout { get { return "Getting the linked folder"; } }

        public static string TaskThreeWayCompare { get { return "Comparing the shared database with the linked folder"; } }

        public static string TaskThreeWayCompareStaticData { get { return "Comparing the static data"; } }

        public static string TaskStartSourceFolderVerifying { get { return "Preparing the linked folder"; } }

        public static string TaskVerifySourceFolder { get { return "Reading the linked folder"; } }
    }
}
