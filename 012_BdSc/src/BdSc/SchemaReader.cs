/*
 * Reads every schema of the current database and attaches each one to the database root model.
 * BeforeFetch captures that root, which Read uses for name parts and parent UIDs. The database
 * reader must therefore have set the root first, as the provider's dependency order arranges.
 */
namespace BdSc
{
    #region Using Directives

    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.Repository;

    #endregion

    internal class SchemaReader : ServerReaderBase
    {
        private IDbObjectModel database;

        public SchemaReader()
            : base("Schemas")
        {
        }

        public override string GetQuery(string Source)
        {
            return "SELECT\r\ns.name\r\nFROM sys.schemas s\r\nORDER BY s.name";
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            // Read dereferences this for every row, so it must be set before any schema is read.
            database = Context.GetRootModel(DbObjectType.Database);
        }

        public override void Read(System.Data.IDataReader reader)
        {
            SqlSchemaModel schemaModel = new SqlSchemaModel(this.GetLocation());
            schemaModel.Name = reader.GetString(reader.GetOrdinal("name"));
            schemaModel.NameParts.Add("Database", database.Name);
            schemaModel.NameParts.Add("Name", schemaModel.Name);
            this.AttachToDatabase(schemaModel);
        }

        private void AttachToDatabase(IDbObjectModel model)
        {
            // Root and parent are both the database, so schemas sit directly under it.
            model.RootUID = model.ParentUID = database.UID;
            model.Parent = CreateOwnerReference(database.Name, DbObjectType.Database, DbObjectReferenceType.Default);
            AddModel(model, null);
        }
    }
}
