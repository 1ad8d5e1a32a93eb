using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Reads the schemas of the context's database with their owners. At the server level
	/// (serverLevel) there is no database to read them in: they are read when the database's
	/// objects are.
	/// </summary>
	internal class SchemasReader : ObjectsReaderBase
	{
		private static readonly string[] SystemSchemas = { "dbo", "guest", "INFORMATION_SCHEMA", "sys" };

		private readonly bool serverLevel;

		public SchemasReader(bool serverLevel)
			: base("Schemas")
		{
			this.serverLevel = serverLevel;
		}

		public override void BeforeFetch()
		{
			if (!serverLevel)
				base.BeforeFetch();
		}

		public override string GetQuery(string contextDB)
		{
			return IsSql2005() ? Queries.Schemas2005 : Queries.Schemas2000;
		}

		public override void Read(IDataReader reader)
		{
			var schema = new SqlSchemaModel(GetModelOwner());
			schema.Name = reader.GetString(reader.GetOrdinal("name"));
			schema.IsSystem = System.Array.IndexOf(SystemSchemas, schema.Name) >= 0 || schema.Name.StartsWith("db_", System.StringComparison.Ordinal);
			string owner = reader.GetValue<string>("principal_name", null);
			if (!string.IsNullOrEmpty(owner))
				schema.Owner = new DbObjectReference { Name = owner, ObjectType = DbObjectType.User };
			string database = Context.GetDatabaseName();
			schema.Parent = new DbObjectReference { Name = database, ObjectType = DbObjectType.Database };
			Context.AddModel(schema);
		}
	}
}
