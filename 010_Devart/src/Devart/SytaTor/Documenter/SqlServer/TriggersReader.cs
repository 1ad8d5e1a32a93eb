/*
 * Lists the table triggers as members of their tables, with the catalog query chosen by server
 * kind.
 */
namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The DML triggers of the tables.
	/// </summary>
	internal class TriggersReader : CatalogMembersReader
	{
		public TriggersReader()
			: base("Triggers", DbObjectType.Table, DbObjectType.Trigger)
		{
		}

		protected override string SelectQuery()
		{
			// Azure is tested before the 2005 check, and any other server gets the 2000 query.
			return IsAzure() ? Queries.TableTriggersAzure : IsSql2005() ? Queries.TableTriggers2005 : Queries.TableTriggers2000;
		}
	}
}
