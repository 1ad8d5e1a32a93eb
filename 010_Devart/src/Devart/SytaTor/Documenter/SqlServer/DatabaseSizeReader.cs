namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The sizes of the databases; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class DatabaseSizeReader : CatalogDetailsReader
	{
		public DatabaseSizeReader()
			: base("Database Size")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
