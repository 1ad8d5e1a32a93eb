/// <summary>
/// The kinds of tasks of the task table.
/// </summary>
internal enum hj
{
    Compare,
    Synchronize,
    SynchronizeData,
    RefreshRepository,
    Checkin,
    Revert,
    Dummy,
    Checkout,
    ThreeWayCompare,
    ThreeWayCompareStaticData,
    StartSourceFolderVerifying,
    VerifySourceFolder
}
