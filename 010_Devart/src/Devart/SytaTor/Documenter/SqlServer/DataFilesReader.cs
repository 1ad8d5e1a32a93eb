namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The data and log files of the database.
	/// </summary>
	internal class DataFilesReader : CatalogDetailsReader
	{
		public DataFilesReader()
			: base("Data Files")
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.File : Queries.Files2000;
		}
	}
}
