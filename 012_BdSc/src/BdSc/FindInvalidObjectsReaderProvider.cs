/*
 * Chooses which readers fill a repository level and in what order. For the server level it adds a
 * server reader and a database reader that depends on it. For a database level it adds a schema
 * reader and a trigger reader that depends on the schema reader. Dependencies go by reader name,
 * so the trigger reader's BeforeFetch sees the schemas already read. Version numbers below 9000000
 * are rejected before any reader is added.
 */
namespace BdSc
{
    #region Using Directives

    using System;
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.Repository;

    #endregion

    internal class FindInvalidObjectsReaderProvider : IServerReaderProvider
    {
        #region IServerReaderProvider Members

        public IDbObjectModel GetServerModel(ILocation dbLocation)
        {
            // The server model is created here without reading anything; ServerReader later fills
            // its properties.
            return new SqlServerModel(dbLocation);
        }

        public void PrepareReaders(IDataConnectionSupport connectionSupport,
                                   IServerReaderContext readerContext)
        {
        }

        public void FillReaders(IServerReaderContext readerContext)
        {
            // A context reporting a server version number below 9000000 fails with
            // NotSupportedException.
            if (readerContext.ServerInfo.ServerVersionNumber < 9000000)
            {
                throw new NotSupportedException("Sql Server version is not supported");
            }

            if (readerContext.Parent.Type == DbObjectType.Server)
            {
                this.AddServerReaders(readerContext);
            }
            else
            {
                // Parent types other than server and database get no readers.
                if (readerContext.Parent.Type == DbObjectType.Database)
                {
                    // This database reader is not added to the context; only its name is used, as
                    // the schema reader's dependency.
                    DatabaseReader readerDatabase = new DatabaseReader();
                    this.AddDatabaseReaders(readerContext, readerDatabase);
                }
            }
        }

        private void AddServerReaders(IServerReaderContext readerContext)
        {
            ServerReader readerConnection = new ServerReader();
            readerContext.AddReader(readerConnection);

            DatabaseReader readerDatabase = new DatabaseReader();
            // Declared so the database list is read after the server row.
            readerDatabase.AddDependency(readerConnection.Name);
            readerContext.AddReader(readerDatabase);
        }

        private void AddDatabaseReaders(IServerReaderContext readerContext, DatabaseReader readerDatabase)
        {
            SchemaReader readerSchema = new SchemaReader();
            readerSchema.AddDependency(readerDatabase.Name);
            readerContext.AddReader(readerSchema);

            DmlTriggerReader readerTrigger = new DmlTriggerReader();
            readerTrigger.AddDependency(readerSchema.Name);
            readerContext.AddReader(readerTrigger);
        }

        #endregion
    }
}
