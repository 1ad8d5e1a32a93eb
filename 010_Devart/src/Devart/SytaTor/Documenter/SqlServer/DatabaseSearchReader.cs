namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The full-text search settings of the database; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class DatabaseSearchReader : CatalogDetailsReader
	{
		public DatabaseSearchReader()
			: base("Database Full-Text Search")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
