using System;
using Devart.Shell;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// Makes the objects of SQL Server from the models its readers read: the database, schemas,
	/// users and roles as the security objects, a procedure as a SqlProcedure, every other kind as
	/// a SqlSchemaObject in its database.
	/// </summary>
	public class SqlDbObjectTransformer : IDbObjectTransformer
	{
		public IDbObject ToDbObjectFromModel(IDbObjectModel model, IServerInformation serverInformation)
		{
			IIocContainer container = ServiceManager.Container;
			ServerLocation location = model.Location as ServerLocation;
			IDataConnectionSupport connection = location != null ? location.ConnectionSupport : null;
			string database = FindDatabase(model);
			SqlObjectModel row = model as SqlObjectModel;
			DbObject dbObject;
			if (model.ObjectType == DbObjectType.Database)
			{
				dbObject = new SqlDatabase(container, model.Name, connection, serverInformation);
			}
			else if (model.ObjectType == DbObjectType.Schema)
			{
				SqlSchemaModel schema = model as SqlSchemaModel;
				dbObject = new SqlSchema(container, model.Name, database, schema != null && schema.Owner != null ? schema.Owner.Name : null, connection, serverInformation);
			}
			else if (model.ObjectType == DbObjectType.User)
			{
				SqlUser user = new SqlUser(container, model.Name, database, connection, serverInformation);
				if (row != null)
				{
					user.LoginName = row.GetText("login_name");
					user.DefaultSchema = row.GetText("default_schema");
				}
				dbObject = user;
			}
			else if (model.ObjectType == DbObjectType.DatabaseRole || model.ObjectType == DbObjectType.ApplicationRole)
			{
				SqlRole role = new SqlRole(container, model.Name, database, model.ObjectType == DbObjectType.ApplicationRole, connection, serverInformation);
				if (row != null)
				{
					role.PrincipalName = row.GetText("principal_name");
					role.DefaultSchema = row.GetText("default_schema_name");
				}
				dbObject = role;
			}
			else
			{
				dbObject = model.ObjectType == DbObjectType.Procedure ? new SqlProcedure(container, model, connection, serverInformation) : new SqlSchemaObject(container, model, connection, serverInformation);
				dbObject.Database = database != null ? new SqlDatabase(container, database, connection, serverInformation) : null;
			}
			dbObject.IsSystem = dbObject.IsSystem || model.IsSystem;
			return dbObject;
		}

		private static string FindDatabase(IDbObjectModel model)
		{
			for (IDbObjectReference reference = model.Parent; reference != null; reference = reference.Parent ?? (reference.Object != null ? reference.Object.Parent : null))
			{
				if (reference.ObjectType == DbObjectType.Database)
				{
					return reference.Name;
				}
			}
			return null;
		}
	}
}
