namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The members of the database roles.
	/// </summary>
	internal class DatabaseRoleMembersReader : CatalogDetailsReader
	{
		public DatabaseRoleMembersReader()
			: base("Database Role Members")
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.RoleMembersDatabase : Queries.RoleMembersDatabase2000;
		}
	}
}
