namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The sysadmin-only options of the database; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class DatabaseOptionsReader : CatalogDetailsReader
	{
		public DatabaseOptionsReader()
			: base("Database Options")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
