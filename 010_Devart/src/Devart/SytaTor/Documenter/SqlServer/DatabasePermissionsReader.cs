/*
 * Reads permissions on the database itself. The query ignores contextDB, and each row is added
 * against a Database target reference built with two null arguments.
 */
using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The permissions on the database itself (class 0).
	/// </summary>
	internal class DatabasePermissionsReader : PermissionsReader
	{
		public DatabasePermissionsReader()
			: base("Database Permissions")
		{
		}

		public override string GetQuery(string contextDB)
		{
			return Queries.DatabasePermission;
		}

		public override void Read(IDataReader reader)
		{
			AddPermission(reader, TargetReference(null, null, DbObjectType.Database));
		}
	}
}
