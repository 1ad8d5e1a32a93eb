/*
 * Reads the database users as catalog objects of type User, choosing the query by server kind.
 */
namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The users of the database.
	/// </summary>
	internal class DatabaseUsersReader : CatalogObjectsReader
	{
		public DatabaseUsersReader()
			: base("Users", DbObjectType.User)
		{
		}

		protected override string SelectQuery()
		{
			// Azure is tested first, then 2012, then 2005; any other server gets the 2000 query.
			return IsAzure() ? Queries.UserAzure : IsSql2012() ? Queries.User2012 : IsSql2005() ? Queries.User2005 : Queries.User2000;
		}
	}
}
