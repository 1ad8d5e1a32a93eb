namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the indexes (class 7).
	/// </summary>
	internal class IndexExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public IndexExtendedPropertiesReader()
			: base("Index Extended Properties", DbObjectType.Table | DbObjectType.View, DbObjectType.Index)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ExtendedPropertiesForIndex2005;
		}
	}
}
