namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The filegroups of the database.
	/// </summary>
	internal class FileGroupsReader : CatalogObjectsReader
	{
		public FileGroupsReader()
			: base("File Groups", DbObjectType.FileGroup)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.FileGroup : Queries.Filegroups2000;
		}
	}
}
