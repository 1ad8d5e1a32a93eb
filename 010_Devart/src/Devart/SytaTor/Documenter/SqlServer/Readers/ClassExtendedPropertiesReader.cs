using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.Documenter.SqlServer.Readers
{
	/// <summary>
	/// Reads the extended properties of one class of database-level objects (keys,
	/// certificates, assemblies, ...): the row's "parent" column names the object; a row
	/// without one (the object is missing) is left out.
	/// </summary>
	internal class ClassExtendedPropertiesReader : ExtendedPropertiesReader
	{
		private readonly string query;

		public ClassExtendedPropertiesReader(DbObjectType objectType, string query)
			: base(objectType + " Extended Properties", new[] { objectType })
		{
			this.query = query;
		}

		public override string BuildQuery(string schema)
		{
			return query;
		}

		public override void Read(IDataReader reader)
		{
			string parent = reader.GetValue<string>("parent", null);
			if (string.IsNullOrEmpty(parent))
				return;
			SqlExtendedPropertyModel model = CreateExtendedProperty(reader);
			string schemaName = reader.GetValue<string>("schema_name", null);
			model.Parent = schemaName != null ? CreateReference(schemaName, parent, OwnerType, DbObjectReferenceType.Default) : new DbObjectReference { Name = parent, ObjectType = OwnerType, Parent = new DbObjectReference { Name = Context.GetDatabaseName(), ObjectType = DbObjectType.Database } };
			AddExtendedProperty(model, null);
		}
	}
}
