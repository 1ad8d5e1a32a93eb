/*
 * Turns rows into models that hang directly under the current database. BeforeFetch caches the
 * database root model. Read and AttachToDatabase then use it, so BeforeFetch must run before any
 * row is read.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal abstract class DatabaseObjectLoader : ServerObjectLoader
	{
		protected IDbObjectModel databaseModel;

		public DatabaseObjectLoader(string queryProvider)
			: base(queryProvider)
		{
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			// Without this, AttachToDatabase would dereference a null databaseModel.
			databaseModel = Context.GetRootModel(DbObjectType.Database);
		}

		protected void AttachToDatabase(IDbObjectModel m, DbObjectType from = null)
		{
			m.Parent = CreateReference(databaseModel.Name, DbObjectType.Database, DbObjectReferenceType.None);
			// Parent and root are the same UID because these objects sit one level below the
			// database.
			m.RootUID = (m.ParentUID = databaseModel.UID);
			RegisterModel(m, from);
		}

		protected virtual void Read(IDbObjectModel m, IDataReader dr)
		{
			m.Name = dr.GetString(dr.GetOrdinal("name"));
			AttachToDatabase(m, null);
		}
	}
}
