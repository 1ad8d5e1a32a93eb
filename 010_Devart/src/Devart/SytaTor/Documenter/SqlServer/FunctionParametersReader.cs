/*
 * Reads function parameters as members of table-valued functions, choosing a query by server
 * version.
 */
namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The parameters of the functions.
	/// </summary>
	internal class FunctionParametersReader : CatalogMembersReader
	{
		public FunctionParametersReader()
			: base("Function Parameters", DbObjectType.TableValuedFunction, DbObjectType.Parameter)
		{
		}

		protected override string SelectQuery()
		{
			// Servers that fail the 2005 test, and only those, use the 2000 query.
			return IsSql2005() ? Queries.FunctionsParameters2005 : Queries.FunctionsParameters2000;
		}
	}
}
