namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The resource governor settings (the older reader provider's); no catalog query of its own here, so it does not run.
	/// </summary>
	internal class ResourceGovernorReader : CatalogDetailsReader
	{
		public ResourceGovernorReader()
			: base("Resource Governor")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
