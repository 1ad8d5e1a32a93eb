namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The database master keys (the older reader provider's); no catalog query of its own here, so it does not run.
	/// </summary>
	internal class MasterKeysReader : CatalogDetailsReader
	{
		public MasterKeysReader()
			: base("Master Keys")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
