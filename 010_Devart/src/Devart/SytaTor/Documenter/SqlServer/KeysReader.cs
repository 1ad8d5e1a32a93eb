namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The symmetric keys of the database.
	/// </summary>
	internal class KeysReader : CatalogObjectsReader
	{
		public KeysReader()
			: base("Symmetric Keys", DbObjectType.SymmetricKey)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.SymmetricKeys2005;
		}
	}
}
