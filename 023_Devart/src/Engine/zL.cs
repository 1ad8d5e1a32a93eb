using ib;

/// <summary>
/// Reverts local changes: the chosen objects of the database are brought back to the linked
/// folder's scripts (a synchronization from the folder to the database).
/// </summary>
internal class zL : SchemaSynchronizeTask
{
    public zL(VbK session, tC host)
        : base(session, host)
    {
        SourceKind = jc.SourceFolder;
        TargetKind = jc.Database;
    }
}
