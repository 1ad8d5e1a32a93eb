namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The indexes and keys of the table-valued functions.
	/// </summary>
	internal class FunctionIndexesReader : CatalogMembersReader
	{
		public FunctionIndexesReader()
			: base("Function Indexes", DbObjectType.TableValuedFunction, DbObjectType.Index)
		{
		}

		protected override string SelectQuery()
		{
			return IsAzure() ? Queries.FunctionIndexConstraints2005Azure : Queries.FunctionIndexConstraints2005;
		}
	}
}
