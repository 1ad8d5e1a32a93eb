/*
 * Reads the database's procedures as catalog objects, choosing the query by server kind.
 */
namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The procedures of the database.
	/// </summary>
	internal class ProceduresReader : CatalogObjectsReader
	{
		public ProceduresReader()
			: base("Procedures", DbObjectType.Procedure)
		{
		}

		protected override string SelectQuery()
		{
			// Azure first, then 2005, otherwise the 2000 query; the Azure query name carries 2005.
			return IsAzure() ? Queries.Procedure2005Azure : IsSql2005() ? Queries.Procedures2005 : Queries.Procedures2000;
		}
	}
}
