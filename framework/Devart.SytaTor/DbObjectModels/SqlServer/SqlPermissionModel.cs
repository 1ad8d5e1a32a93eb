namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// A permission granted or denied on an object (its Target) to a principal (its Grantee).
	/// </summary>
	public class SqlPermissionModel : DbObjectModel
	{
		public SqlPermissionModel(ILocation location)
			: base(null, DbObjectType.Permission, location)
		{
		}

		/// <summary>
		/// GRANT, DENY, REVOKE or GRANT_WITH_GRANT_OPTION.
		/// </summary>
		public string State { get; set; }

		/// <summary>
		/// The permission's name, e.g. SELECT.
		/// </summary>
		public string Permission { get; set; }

		public IDbObjectReference Grantee { get; set; }

		public IDbObjectReference Grantor { get; set; }

		public IDbObjectReference Target { get; set; }

		/// <summary>
		/// The column a column permission names; null for the whole object.
		/// </summary>
		public string ColumnName { get; set; }
	}
}
