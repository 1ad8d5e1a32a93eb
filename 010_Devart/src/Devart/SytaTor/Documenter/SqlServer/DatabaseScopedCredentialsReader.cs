namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The database scoped credentials (the older reader provider's); no catalog query of its own here, so it does not run.
	/// </summary>
	internal class DatabaseScopedCredentialsReader : CatalogDetailsReader
	{
		public DatabaseScopedCredentialsReader()
			: base("Database Scoped Credentials")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
