namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended procedures of master (the older reader provider's); no catalog query of its own here, so it does not run.
	/// </summary>
	internal class ExtendedProceduresReader : CatalogDetailsReader
	{
		public ExtendedProceduresReader()
			: base("Extended Procedures")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
