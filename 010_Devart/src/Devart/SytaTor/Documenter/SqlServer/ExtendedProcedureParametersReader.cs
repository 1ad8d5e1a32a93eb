namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The parameters of the extended procedures (the older reader provider's); no catalog query of its own here, so it does not run.
	/// </summary>
	internal class ExtendedProcedureParametersReader : CatalogDetailsReader
	{
		public ExtendedProcedureParametersReader()
			: base("Extended Procedure Parameters")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
