/*
 * Base for readers of database-level objects. Read takes the model's name from the row's name
 * column and places the model under the root database model cached by BeforeFetch, so BeforeFetch
 * must run first.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Ks
{
	internal abstract class DatabaseObjectReader : ObjectReaderBase
	{
		protected IDbObjectModel databaseModel;

		public DatabaseObjectReader(string reader) : base(reader)
		{
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			this.databaseModel = base.Context.GetRootModel(DbObjectType.Database);
		}

		protected void AttachToDatabase(IDbObjectModel reference, DbObjectType type = null)
		{
			reference.Parent = this.CreateReferenceAt(this.databaseModel.Name, DbObjectType.Database, null);
			// The database is the root, so one UID serves as both RootUID and ParentUID.
			reference.RootUID = reference.ParentUID = this.databaseModel.UID;
			this.AddParentedModel(reference, type);
		}

		protected virtual void Read(IDbObjectModel model, IDataReader d)
		{
			model.Name = d.GetString(d.GetOrdinal("name"));
			this.AttachToDatabase(model, null);
		}
	}
}
