/*
 * Maps an operation or a task to the text shown for its progress, taking every text from
 * SourceControlSR. A task description falls back to the title of the task's operation, so every
 * value gets some text.
 */
using Devart.SytaTor.SourceControl;

/// <summary>
/// The texts of the progress of source-control operations.
/// </summary>
internal static class pb5
{
    /// <summary>
    /// The title of an operation's progress.
    /// </summary>
    public static string h51(DU operation)
    {
        switch (operation)
        {
            case DU.Commit:
                return SourceControlSR.OperationCommit;
            case DU.GetLatest:
                return SourceControlSR.OperationGetLatest;
            case DU.Undo:
                return SourceControlSR.OperationUndo;
            case DU.Resolve:
                return SourceControlSR.OperationResolve;
            // Any other operation, refresh included, gets the refresh title.
            default:
                return SourceControlSR.OperationRefresh;
        }
    }

    /// <summary>
    /// The status-bar text while an operation runs.
    /// </summary>
    public static string V5O(DU operation)
    {
        // For example, DU.Commit gives "Committing...".
        return h51(operation) + "...";
    }

    /// <summary>
    /// The description of a task's row.
    /// </summary>
    public static string q55(v5 task)
    {
        switch (task.Kind)
        {
            case hj.Compare:
                return SourceControlSR.TaskCompare;
            case hj.Synchronize:
                return SourceControlSR.TaskSynchronize;
            case hj.SynchronizeData:
                return SourceControlSR.TaskSynchronizeData;
            case hj.RefreshRepository:
                return SourceControlSR.TaskRefreshRepository;
            case hj.Checkin:
                return SourceControlSR.TaskCheckin;
            case hj.Revert:
                return SourceControlSR.TaskRevert;
            case hj.Checkout:
                return SourceControlSR.TaskCheckout;
            case hj.ThreeWayCompare:
                return SourceControlSR.TaskThreeWayCompare;
            case hj.ThreeWayCompareStaticData:
                return SourceControlSR.TaskThreeWayCompareStaticData;
            case hj.StartSourceFolderVerifying:
                return SourceControlSR.TaskStartSourceFolderVerifying;
            case hj.VerifySourceFolder:
                return SourceControlSR.TaskVerifySourceFolder;
            // A task kind without its own text shows the title of its operation instead. For
            // example, a task whose eTb() returns DU.Undo shows "Undoing changes".
            default:
                return h51(task.eTb());
        }
    }
}
