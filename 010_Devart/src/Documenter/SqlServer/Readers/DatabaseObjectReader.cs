/*
 * Base for readers of objects that belong directly to the current database. BeforeFetch caches the
 * database root model in db. The fill helpers then use that model to set each model's parent
 * reference and UIDs before the shared base properties, so BeforeFetch must run first.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Documenter.SqlServer.Readers
{
    internal abstract class DatabaseObjectReader : ServerObjectReader
    {
        protected IDbObjectModel db;

        public DatabaseObjectReader(string name)
            : base(name)
        {

        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            db = Context.GetRootModel(DbObjectType.Database);
        }

        protected void FillDatabaseObjectProperty(IDbObjectModel model, DbObjectType defType = null)
        {
            model.Parent = CreateReference(db.Name, DbObjectType.Database);
            model.RootUID = model.ParentUID = db.UID;
            FillBaseProperty(model, defType);
        }

        protected virtual void Read(IDbObjectModel model, IDataReader reader)
        {
            // Every query of a derived reader must return a column called name.
            model.Name = reader.GetString(reader.GetOrdinal("name"));
            FillDatabaseObjectProperty(model);
        }
    }
}
