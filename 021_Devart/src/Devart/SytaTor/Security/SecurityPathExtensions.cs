using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security.Sql;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The path of an object's node in the Security Manager's tree.
	/// </summary>
	public static class SecurityPathExtensions
	{
		/// <summary>
		/// A database: its name; a login: Logins, then its name; a database principal or schema:
		/// its database, its collection, then its name; joined by '\u0001'.
		/// </summary>
		public static string GetPath(this IDbObject dbObject)
		{
			if (dbObject is SqlDatabaseSecurity)
			{
				return dbObject.Name;
			}
			string collection = HierarchyControl.GetCollectionName(dbObject.ObjectType);
			return string.IsNullOrEmpty(dbObject.Owner)
				? collection + HierarchyControl.PathSeparator + dbObject.Name
				: dbObject.Owner + HierarchyControl.PathSeparator + collection + HierarchyControl.PathSeparator + dbObject.Name;
		}
	}
}
