using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Sets the owner of each schema read before it to the user, database role or application
	/// role that owns it (the kind tells the builders where to look the owner up).
	/// </summary>
	internal class SchemaOwnersReader : ObjectsReaderBase
	{
		private const string Query = @"SELECT
  s.name AS schema_name,
  p.name AS owner_name,
  p.type AS owner_type
FROM sys.schemas AS s
JOIN sys.database_principals AS p ON p.principal_id = s.principal_id
ORDER BY s.name";

		private readonly bool serverLevel;
		private IDescribeModelCollection schemas;
		private int schemaIndex;

		public SchemaOwnersReader(bool serverLevel)
			: base("Schema Owners")
		{
			this.serverLevel = serverLevel;
		}

		public override void BeforeFetch()
		{
			if (serverLevel || !IsSql2005())
				return;
			base.BeforeFetch();
			schemas = Context.GetCollection(this, DbObjectType.Schema);
		}

		public override string GetQuery(string contextDB)
		{
			return Query;
		}

		public override void Read(IDataReader reader)
		{
			var schema = ReaderHelper.FindByName(schemas, reader.GetString(reader.GetOrdinal("schema_name")), ref schemaIndex) as SqlSchemaModel;
			if (schema == null)
				return;
			string type = (reader.GetValue<string>("owner_type", null) ?? string.Empty).Trim();
			DbObjectType ownerType = type == "R" ? DbObjectType.DatabaseRole : type == "A" ? DbObjectType.ApplicationRole : DbObjectType.User;
			schema.Owner = new DbObjectReference { Name = reader.GetString(reader.GetOrdinal("owner_name")), ObjectType = ownerType };
		}
	}
}
