using System.Data;
using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The permissions on the schema-level objects (class 1: tables, views, procedures, ...),
	/// column permissions naming their column.
	/// </summary>
	internal class ObjectPermissionsReader : PermissionsReader
	{
		public ObjectPermissionsReader()
			: base("Object Permissions")
		{
		}

		public override string GetQuery(string contextDB)
		{
			return Queries.SchemaLevelObjectsPermission;
		}

		public override void Read(IDataReader reader)
		{
			DbObjectType type = BaseObjectType.ParseTypeCode(reader.GetValue<string>("target_type", null), false);
			if (type == null)
				return;
			AddPermission(reader, TargetReference(reader.GetValue<string>("target_schema", null), reader.GetValue<string>("target_name", null), type));
		}
	}
}
