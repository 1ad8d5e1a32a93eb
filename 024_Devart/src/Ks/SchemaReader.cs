/*
 * Reads schemas into SqlSchemaModel objects and places each under the database root model fetched
 * in BeforeFetch. Servers older than 2005 supply only names, taken from sysusers rows with
 * non-zero status, while later servers also supply the owning principal.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
	internal class SchemaReader : ServerObjectReader
	{
		private IDbObjectModel databaseModel;

		public SchemaReader()
			: base("Schemas")
		{
		}

		public override string GetQuery(string databaseName)
		{
			if (!Is2005OrGreater())
			{
				return "SELECT\r\n  name \r\nFROM dbo.sysusers WITH(NOLOCK)\r\nWHERE status != 0\r\nORDER BY name";
			}
			// Only schemas owned by a principal of one of the listed types are returned.
			return "SELECT\r\n  s.name,\r\n  p.name AS principal_name\r\nFROM sys.schemas s WITH(NOLOCK), sys.database_principals p WITH(NOLOCK)\r\nWHERE s.principal_id = p.principal_id AND RTRIM(p.type) IN ('S','U','R','A','E','X', 'K')\r\nORDER BY s.name";
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			databaseModel = base.Context.GetRootModel(DbObjectType.Database);
		}

		public override void Read(IDataReader reader)
		{
			SqlSchemaModel sqlSchemaModel = new SqlSchemaModel(GetCommonObjectInfo());
			sqlSchemaModel.Name = reader.GetString(reader.GetOrdinal("name"));
			if (Is2005OrGreater())
			{
				// The owner may be a user, a database role or an application role, so the
				// reference carries all three type flags.
				sqlSchemaModel.Owner = new DbObjectReference
				{
					Name = reader.GetString(reader.GetOrdinal("principal_name")),
					Location = GetCommonObjectInfo(),
					Type = (DbObjectType.User | DbObjectType.DatabaseRole | DbObjectType.ApplicationRole)
				};
			}
			SetSchemaInfo(sqlSchemaModel);
		}

		private void SetSchemaInfo(IDbObjectModel model)
		{
			// databaseModel is set in BeforeFetch, which must run before any Read.
			model.RootUID = (model.ParentUID = databaseModel.UID);
			model.Parent = CreateReference(databaseModel.Name, DbObjectType.Database);
			SetRootOwner(model);
		}
	}
}
