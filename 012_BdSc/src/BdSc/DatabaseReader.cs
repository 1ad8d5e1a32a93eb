/*
 * Builds one SQL Server database model per row of sys.databases, parents each model to the server
 * model, and marks the row whose name matches the requested source as the context's root database.
 * BeforeFetch caches the server root that Read needs for parent UIDs. GetQuery records the
 * requested name that Read compares against. AfterFetch checks that some row matched and throws
 * with the list of names read when none did. So GetQuery and BeforeFetch must run before any Read,
 * and AfterFetch after all rows.
 */
namespace BdSc
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.FindInvalidObjects;
    using Devart.SytaTor.Repository;
    using Devart.Shell;

    #endregion



    internal class DatabaseReader : ServerReaderBase
    {
        /// <summary>
        /// Resolved once per reader from the SQL provider's container; Read asks it whether each
        /// database is a system one.
        /// </summary>
        private readonly IServerInformation serverInformation;
        private IDbObjectModel serverModel;
        private string databaseName;

        public DatabaseReader()
            : base("Databases")
        {
            serverInformation = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IServerInformation>();
        }

        public override string GetQuery(string Source)
        {
            // Stored as a side effect because Read and AfterFetch compare against it; the query
            // itself returns every database whatever Source holds.
            this.databaseName = Source;
            return @"SELECT
  db.name
FROM sys.databases AS db
ORDER BY db.name";
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            // Cached here so Read can set each database's RootUID and ParentUID without a lookup
            // per row.
            serverModel = this.Context.GetRootModel(DbObjectType.Server);
        }

        public override void AfterFetch()
        {
            base.AfterFetch();

            // Read sets the database root only on a name match, so a null root here means the
            // requested database was absent from the rows read.
            if (this.Context.GetRootModel(DbObjectType.Database) == null)
            {
                IEnumerable<IDbObjectModel> DatabaseDbObjectModel = this.Context.GetCollection(this, DbObjectType.Database);
                // A null collection yields an empty list in the message instead of a failure while
                // building it.
                string databases = DatabaseDbObjectModel == null ? string.Empty : string.Join(";", DatabaseDbObjectModel.Select(d => d.Name));
                throw new InconsistentMetadataException("Repository retrieving failed: database \"" + this.databaseName + "\" was not found in list of \"" + databases + "\"!");
            }
        }

        public override void Read(System.Data.IDataReader reader)
        {
            SqlDatabaseModel databaseModel = new SqlDatabaseModel(
                new Devart.SytaTor.DbObjectModels.ObjectModelName(Context.NameConverter),
                GetLocation());

            // Restricts later load-up of this database's members to schemas.
            databaseModel.Members.LoadUpMask = DbObjectType.Schema;

            databaseModel.Name = reader.GetString(reader.GetOrdinal("name"));

            databaseModel.IsSystem = (bool)serverInformation.GetProperty("IsSystemDatabase", databaseModel.Name);

            // Case sensitivity follows the context: when database names are not case sensitive, a
            // row "Sales" matches a request for "sales".
            if (string.Compare(databaseModel.Name,
                this.databaseName, !GetContext().IsDatabaseNameCaseSensitive) == 0)
            {

                Context.SetRootModel(databaseModel);
            }

            // Every database, matched or not, is parented to the server captured in BeforeFetch
            // and added to the context.
            databaseModel.RootUID = databaseModel.ParentUID = this.serverModel.UID;
            databaseModel.Parent = new DbObjectReference()
            {
                ObjectType = DbObjectType.Server
            };
            AddModel(databaseModel, null);
        }
    }
}
