namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The definitions of the functions (read with them), so it does not run.
	/// </summary>
	internal class FunctionDefinitionsReader : CatalogDetailsReader
	{
		public FunctionDefinitionsReader()
			: base("Function Definitions")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
