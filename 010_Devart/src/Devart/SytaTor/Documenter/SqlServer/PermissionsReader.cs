using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Reads permissions (sys.database_permissions): each row gives the state, the permission
	/// and the grantee, and the permission is hung under its target. This reader reads the
	/// permissions on the database-level objects of one kind (schemas, assemblies, keys, Service
	/// Broker objects, ...): the class of sys.database_permissions and the catalog view and id
	/// column of the kind fill the query's #class_id#, #view_name# and #column_name#; the
	/// readers of the other classes derive from it.
	/// </summary>
	internal class PermissionsReader : ServerReaderBase
	{
		private readonly DbObjectType objectType;

		public PermissionsReader(DbObjectType objectType)
			: base("Permissions of " + objectType)
		{
			this.objectType = objectType;
		}

		/// <summary>
		/// A reader of the permissions of other classes (its own query and rows).
		/// </summary>
		protected PermissionsReader(string name)
			: base(name)
		{
		}

		public override string GetQuery(string contextDB)
		{
			string[] target = GetTarget(objectType);
			return Queries.Permission.Replace("#class_id#", target[0]).Replace("#view_name#", target[1]).Replace("#column_name#", target[2]);
		}

		public override void Read(IDataReader reader)
		{
			DbObjectType type = objectType == DbObjectType.DatabasePrincipals ? DbObjectType.User : objectType;
			AddPermission(reader, TargetReference(null, reader.GetValue<string>("target_name", null), type));
		}

		/// <summary>
		/// The class, catalog view and id column of the kind's securables.
		/// </summary>
		private static string[] GetTarget(DbObjectType objectType)
		{
			if (objectType == DbObjectType.Schema)
				return new[] { "3", "schemas", "schema_id" };
			if (objectType == DbObjectType.DatabasePrincipals)
				return new[] { "4", "database_principals", "principal_id" };
			if (objectType == DbObjectType.Assembly)
				return new[] { "5", "assemblies", "assembly_id" };
			if (objectType == DbObjectType.XmlSchemaCollection)
				return new[] { "10", "xml_schema_collections", "xml_collection_id" };
			if (objectType == DbObjectType.MessageType)
				return new[] { "15", "service_message_types", "message_type_id" };
			if (objectType == DbObjectType.Contract)
				return new[] { "16", "service_contracts", "service_contract_id" };
			if (objectType == DbObjectType.Service)
				return new[] { "17", "services", "service_id" };
			if (objectType == DbObjectType.RemoteServiceBinding)
				return new[] { "18", "remote_service_bindings", "remote_service_binding_id" };
			if (objectType == DbObjectType.Route)
				return new[] { "19", "routes", "route_id" };
			if (objectType == DbObjectType.FulltextCatalog)
				return new[] { "23", "fulltext_catalogs", "fulltext_catalog_id" };
			if (objectType == DbObjectType.SymmetricKey)
				return new[] { "24", "symmetric_keys", "symmetric_key_id" };
			if (objectType == DbObjectType.Certificate)
				return new[] { "25", "certificates", "certificate_id" };
			if (objectType == DbObjectType.AsymmetricKey)
				return new[] { "26", "asymmetric_keys", "asymmetric_key_id" };
			throw new ArgumentException("Unknown object type " + objectType);
		}


		/// <summary>
		/// The permission of the row on the target (null when the row names none).
		/// </summary>
		protected void AddPermission(IDataReader reader, IDbObjectReference target)
		{
			if (target == null || string.IsNullOrEmpty(target.Name))
				return;
			var permission = new SqlPermissionModel(GetModelOwner());
			permission.State = GetStateName(reader.GetValue<string>("state", null));
			permission.Permission = reader.GetValue<string>("permission_name", null);
			permission.ColumnName = reader.GetValue<string>("column_name", null);
			string grantee = reader.GetValue<string>("grantee", null);
			permission.Grantee = new DbObjectReference { Name = grantee, ObjectType = DbObjectType.User };
			string grantor = reader.GetValue<string>("owner_name", null);
			if (!string.IsNullOrEmpty(grantor))
				permission.Grantor = new DbObjectReference { Name = grantor, ObjectType = DbObjectType.User };
			permission.Target = target;
			permission.Name = permission.State + " " + permission.Permission + (permission.ColumnName != null ? " (" + permission.ColumnName + ")" : string.Empty) + " TO " + grantee;
			permission.Parent = target;
			Context.AddModel(permission);
		}

		/// <summary>
		/// A reference to the object of the given kind and name in the schema (or, schemaName
		/// null, in the context's database).
		/// </summary>
		protected IDbObjectReference TargetReference(string schemaName, string name, DbObjectType objectType)
		{
			var database = new DbObjectReference { Name = Context.GetDatabaseName(), ObjectType = DbObjectType.Database };
			if (objectType == DbObjectType.Database)
				return database;
			IDbObjectReference owner = schemaName != null ? new DbObjectReference { Name = schemaName, ObjectType = DbObjectType.Schema, Parent = database } : database;
			return new DbObjectReference { Name = name, ObjectType = objectType, Parent = owner };
		}

		/// <summary>
		/// GRANT, DENY, REVOKE or GRANT_WITH_GRANT_OPTION for sys.database_permissions.state.
		/// </summary>
		private static string GetStateName(string state)
		{
			switch ((state ?? string.Empty).Trim())
			{
				case "D":
					return "DENY";
				case "R":
					return "REVOKE";
				case "W":
					return "GRANT_WITH_GRANT_OPTION";
				default:
					return "GRANT";
			}
		}
	}
}
