/*
 * Reads the permissions granted on user-defined types and records each one against the type it
 * names.
 */
using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The permissions on the user types (class 6).
	/// </summary>
	internal class TypePermissionsReader : PermissionsReader
	{
		public TypePermissionsReader()
			: base("Type Permissions")
		{
		}

		public override string GetQuery(string contextDB)
		{
			// One query serves every server; contextDB is ignored.
			return Queries.TypesPermission;
		}

		public override void Read(IDataReader reader)
		{
			// The schema and target names of each row build a reference to a DataType object, and
			// the permission is added against that reference.
			AddPermission(reader, TargetReference(reader.GetValue<string>("schema_name", null), reader.GetValue<string>("target_name", null), DbObjectType.DataType));
		}
	}
}
