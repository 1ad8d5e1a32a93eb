/*
 * Reads procedure parameters as members of procedures, choosing the query by server kind and
 * version.
 */
namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The parameters of the procedures.
	/// </summary>
	internal class ProcedureParametersReader : CatalogMembersReader
	{
		public ProcedureParametersReader()
			: base("Procedure Parameters", DbObjectType.Procedure, DbObjectType.Parameter)
		{
		}

		protected override string SelectQuery()
		{
			// Azure is tested before 2005; any other server uses the 2000 query.
			return IsAzure() ? Queries.ProcedureParametersAzure : IsSql2005() ? Queries.ProcedureParameters2005 : Queries.ProcedureParameters2000;
		}
	}
}
