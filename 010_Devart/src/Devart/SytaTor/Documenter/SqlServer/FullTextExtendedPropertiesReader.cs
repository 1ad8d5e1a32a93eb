namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the full-text objects; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class FullTextExtendedPropertiesReader : CatalogDetailsReader
	{
		public FullTextExtendedPropertiesReader()
			: base("Full-Text Extended Properties")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
