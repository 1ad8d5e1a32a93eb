/*
 * Loads object models for one database on demand and looks models up by UID. The constructor
 * resolves a server-level connection from the provider's container. The first Describe call builds
 * a repository whose mapper takes its readers from the named reader provider, and fills it with
 * server-level objects. Every Describe call then loads one database by name. GetDbObjectModel
 * depends on the repository, so Describe must have run first, which ModelsDescribed reports.
 */
namespace BdSc
{
    #region Using Directives

    using System;
    using System.Linq;
    using Devart.ComponentModel;
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels;
    using Devart.SytaTor.FindInvalidObjects;
    using Devart.SytaTor.FindInvalidObjects.SqlServer.Interfaces;
    using Devart.SytaTor.Repository;
    using Devart.SytaTor.Repository.Describe;
    using Devart.Shell;

    #endregion

    internal class DbObjectModelDescriber : IDbObjectModelDescriber
    {
        private readonly IIocContainer
            container;

        /// <summary>
        /// Null until the first Describe; its non-null state is what ModelsDescribed reports and
        /// what GetDbObjectModel checks.
        /// </summary>
        private IObjectRepository repository;

        private readonly
            IDbObjectSourceConnection connection;

        public DbObjectModelDescriber(IDataConnectionSupport connectionSupport)
        {
            container = ServiceManager.GetContainer(connectionSupport.Provider);
            // Resolved with the key "Server" and the connection's own database, so the first fill
            // starts at the server level.
            connection = container.Resolve<
                IDbObjectSourceConnection>(
                "Server"
                , connectionSupport
                , connectionSupport.Database
                );
        }


        public bool ModelsDescribed
        {
            get { return repository != null; }
        }

        public void Describe(string data)
        {
            // The repository and mapper are built and filled only once; later calls reuse them and
            // only load another database.
            if (repository == null)
            {
                repository = container.Resolve<IObjectRepository
                    >(
                    new RepositoryOptions(connection));

                var mapper = container.Resolve<
                    IServerObjectMapper
                    >(
                    connection);
                mapper.ReaderProvider = container.Resolve<
                    IServerReaderProvider
                    >(
                    "FindInvalidObjectsReaderProvider");

                repository.AddMapper(mapper);

                // Filling with null reads from the root, producing the server and the database
                // list that the lookup below searches.
                repository.Fill(null);
            }

            // Exact ordinal name match; an unknown name leaves database null, and that null is
            // used as is below.
            IDbObjectModel database = repository
                .GetRootObjects(DbObjectType.Database)
                .Where(d => d.Name == data).FirstOrDefault();

            // Set before LoadUp so the connection points at the chosen database during the load.
            connection.InitialServer = database;
            repository.LoadUp(new[]
                {
                    new ModelLoadUpInfo(database)
                });
        }

        public IDbObjectModel GetDbObjectModel(string UID)
        {
            // Throws when Describe has never been called.
            Argument.VerifyNotNull(repository, "repository");

            IDbObjectModel dbObjectModel =
                repository.GetObject(UID);
            if (dbObjectModel == null)
            {
                return null;
            }

            IDbObjectReference parent = dbObjectModel.Parent;
            // Walks up the parent references to the topmost one, so the root owner gets resolved
            // even when nearer parents are already set.
            while (parent.Parent != null)
            {
                parent = parent.Parent;
            }

            // Resolves the top reference only when it has no object yet, so an earlier resolution
            // is kept.
            if (parent.Object == null)
            {
                parent.Object = repository.Resolve(parent);
            }

            return dbObjectModel;
        }
    }
}
