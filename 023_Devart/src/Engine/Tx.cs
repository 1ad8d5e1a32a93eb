/*
 * Loads a linked database's objects on a thread-pool task. It opens the link's connection and
 * fills an object repository through a server mapper that uses the reader provider registered
 * under ReaderProviderKey. It then finds the linked database among the root database models, turns
 * that model into an IDatabase with the provider's transformer, and asks the source-control
 * repository resolved for it for all objects. The result is stored in session.DatabaseObjects as
 * the last step, so the session changes only when every earlier step succeeds.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Repository;
using Devart.SytaTor.SourceControl;

/// <summary>
/// Loads the linked database: the provider's reader tree reads the server into an object
/// repository, and the provider's source-control repository makes the database's objects
/// (session.DatabaseObjects).
/// </summary>
internal class Tx : cv
{
    /// <summary>
    /// The key of the reader provider of source control.
    /// </summary>
    public const string ReaderProviderKey = "SourceControlServerReaderProvider";

    public Tx(VbK session, tC host)
        : base(session, host)
    {
    }

    protected override Task jvh(CancellationToken cancellationToken)
    {
        return Task.Run(() =>
        {
            VbK session = aDf();
            IIocContainer container = GD9().nQ9();
            IDataConnectionSupport connection = session.Link.ySn();
            // The reader is resolved by key, so it must be registered under that name in the
            // container.
            IServerReaderProvider provider = container.Resolve<IServerReaderProvider>(ReaderProviderKey);
            ObjectRepository repository = new ObjectRepository(new RepositoryOptions(new ServerObjectSourceConnection(connection, session.Link.Database)));
            repository.AddMapper(new ServerObjectMapper(repository.Options.Connection) { ReaderProvider = provider });
            // Fill(null) runs as one blocking call and gets no token. The token is checked only
            // after it returns, so a cancel during the read takes effect once the read ends.
            repository.Fill(null);
            cancellationToken.ThrowIfCancellationRequested();
            // Names are compared ignoring case, so a link to "sales" finds a database named
            // "Sales". If no model matches, the next line throws, and the task fails without
            // changing the session.
            IDbObjectModel databaseModel = repository.GetRootObjects(DbObjectType.Database).FirstOrDefault(m => string.Equals(m.Name, session.Link.Database, StringComparison.OrdinalIgnoreCase));
            if (databaseModel == null)
                throw new InvalidOperationException("The database " + session.Link.Database + " was not found on the server.");
            // The transformer comes from the container of the connection's provider, not from the
            // container used for the reader and the source-control repository.
            IDatabase database = (IDatabase)ServiceManager.GetContainer(connection.Provider).Resolve<IDbObjectTransformer>().ToDbObjectFromModel(databaseModel, connection.ServerInformation);
            ISourceControlRepository sourceControl = container.Resolve<ISourceControlRepository>(repository, connection, connection.ServerInformation, database);
            session.DatabaseObjects = sourceControl.GetObjects(null);
        }, cancellationToken);
    }
}
