namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The settings of the database (read with the database by DatabaseReader), so it does not run.
	/// </summary>
	internal class DatabaseSettingsReader : CatalogDetailsReader
	{
		public DatabaseSettingsReader()
			: base("Database Settings")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
