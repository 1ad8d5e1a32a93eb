/// <summary>
/// The source-control operations.
/// </summary>
internal enum DU
{
    Refresh,
    Commit,
    GetLatest,
    Undo,
    Resolve
}
