namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The asymmetric keys of the database (the older reader provider's).
	/// </summary>
	internal class AsymmetricKeysReader : CatalogObjectsReader
	{
		public AsymmetricKeysReader()
			: base("Asymmetric Keys", DbObjectType.AsymmetricKey)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.AsymmetricKeys2005;
		}
	}
}
