namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The rules of the database.
	/// </summary>
	internal class RulesReader : CatalogObjectsReader
	{
		public RulesReader()
			: base("Rules", DbObjectType.Rule)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.Rules2005 : Queries.Rules2000;
		}
	}
}
