namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The default objects of the database.
	/// </summary>
	internal class DefaultsReader : CatalogObjectsReader
	{
		public DefaultsReader()
			: base("Defaults", DbObjectType.Default)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2012() ? Queries.Defaults2012 : IsSql2005() ? Queries.Defaults2005 : Queries.Defaults2000;
		}
	}
}
