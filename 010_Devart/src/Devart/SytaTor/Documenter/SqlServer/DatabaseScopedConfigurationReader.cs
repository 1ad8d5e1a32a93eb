namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The database scoped configuration; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class DatabaseScopedConfigurationReader : CatalogDetailsReader
	{
		public DatabaseScopedConfigurationReader()
			: base("Database Scoped Configuration")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
