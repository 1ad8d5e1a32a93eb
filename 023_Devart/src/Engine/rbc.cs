using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Compare;

/// <summary>
/// Makes the sides (metadata providers) of the engine's comparisons and synchronizations.
/// </summary>
internal static class rbc
{
    /// <summary>
    /// The linked database: a synchronization runs its script on the connection, in the
    /// database.
    /// </summary>
    public static IMetadataProvider swa(IIocContainer container, IDataConnectionSupport connectionSupport, string database)
    {
        return new LinkedDatabaseMetadataProvider(connectionSupport, database, null);
    }

    /// <summary>
    /// A scripts folder at the path, of the database on the server.
    /// </summary>
    public static IMetadataProvider zwJ(IIocContainer container, string path, IServerInformation serverInformation, string database)
    {
        return new ScriptsFolderMetadataProvider(path, serverInformation, database);
    }

    /// <summary>
    /// The objects the session loaded for the source side of its synchronization.
    /// </summary>
    public static IDbObjectsMetadataProvider Lwx(IIocContainer container, VbK session)
    {
        return new DbObjectsMetadataProvider(session.SourceObjects, session.Link.ySn().ServerInformation, StorageTypes.None);
    }
}
