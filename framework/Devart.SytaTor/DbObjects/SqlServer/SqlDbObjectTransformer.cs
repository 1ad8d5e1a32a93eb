using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// Makes the objects of SQL Server from the models its readers read: the database, schemas,
	/// users and roles (with the permissions their database grants them) as the security objects,
	/// a procedure as a SqlProcedure, every other kind as a SqlSchemaObject in its database.
	/// </summary>
	public class SqlDbObjectTransformer : IDbObjectTransformer
	{
		public IDbObject ToDbObjectFromModel(IDbObjectModel model, IServerInformation serverInformation)
		{
			IIocContainer container = ServiceManager.Container;
			ServerLocation location = model.Location as ServerLocation;
			IDataConnectionSupport connection = location != null ? location.ConnectionSupport : null;
			IDbObjectReference databaseReference = FindDatabase(model);
			string database = databaseReference != null ? databaseReference.Name : null;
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
			if (dbObject is DbPrincipal && databaseReference != null && databaseReference.Object != null)
			{
				AddPermissions((DbPrincipal)dbObject, model, databaseReference.Object);
			}
			dbObject.IsSystem = dbObject.IsSystem || model.IsSystem;
			return dbObject;
		}

		/// <summary>
		/// Gives the user or role the permissions of the database whose grantee it is, as the
		/// Security Manager reads them: a database permission as a system privilege (CONNECT,
		/// which creating the user gives, left out), any other as an object privilege.
		/// </summary>
		private static void AddPermissions(DbPrincipal principal, IDbObjectModel model, IDbObjectModel database)
		{
			List<SqlPermissionModel> permissions = database.Members.GetMembersOfType(DbObjectType.Permission).OfType<SqlPermissionModel>().Where(p => p.Grantee != null && p.Grantee.Object == model).ToList();
			foreach (SqlPermissionModel permission in permissions.Where(p => p.Target == null || p.Target.ObjectType == DbObjectType.Database))
			{
				if (!string.Equals(permission.Permission, "CONNECT", StringComparison.OrdinalIgnoreCase))
				{
					principal.SystemPrivileges.Add(new SqlPrivilege(permission.Permission, null, null, SqlCatalogReader.GetPrivilegeState(permission.State)));
				}
			}
			SqlSecurityUtils.FillPrivilegesByModel(principal.ObjectPrivileges, permissions.Where(p => p.Target != null && p.Target.ObjectType != DbObjectType.Database));
		}

		private static IDbObjectReference FindDatabase(IDbObjectModel model)
		{
			for (IDbObjectReference reference = model.Parent; reference != null; reference = reference.Parent ?? (reference.Object != null ? reference.Object.Parent : null))
			{
				if (reference.ObjectType == DbObjectType.Database)
				{
					return reference;
				}
			}
			return null;
		}
	}
}
