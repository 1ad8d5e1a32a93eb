namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The indexes of the indexed views.
	/// </summary>
	internal class ViewIndexesReader : CatalogMembersReader
	{
		public ViewIndexesReader()
			: base("View Indexes", DbObjectType.View, DbObjectType.Index)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.ViewsIndexes : Queries.ViewsIndexes2000;
		}
	}
}
