namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The encryptions of the symmetric keys (the older reader provider's); no catalog query of its own here, so it does not run.
	/// </summary>
	internal class KeyEncryptionsReader : CatalogDetailsReader
	{
		public KeyEncryptionsReader()
			: base("Key Encryptions")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
