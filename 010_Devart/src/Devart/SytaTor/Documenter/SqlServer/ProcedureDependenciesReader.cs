namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The objects the procedures use; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class ProcedureDependenciesReader : CatalogDetailsReader
	{
		public ProcedureDependenciesReader()
			: base("Procedure Dependencies")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
