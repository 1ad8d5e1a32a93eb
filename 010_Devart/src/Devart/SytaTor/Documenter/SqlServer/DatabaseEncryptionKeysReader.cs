namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The database encryption keys (the older reader provider's); no catalog query of its own here, so it does not run.
	/// </summary>
	internal class DatabaseEncryptionKeysReader : CatalogDetailsReader
	{
		public DatabaseEncryptionKeysReader()
			: base("Database Encryption Keys")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
