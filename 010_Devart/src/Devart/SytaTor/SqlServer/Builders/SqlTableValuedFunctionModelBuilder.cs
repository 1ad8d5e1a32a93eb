using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of a table-valued function.
	/// </summary>
	internal class SqlTableValuedFunctionModelBuilder : SqlBaseDbObjectModelBuilder
	{
		public SqlTableValuedFunctionModelBuilder(ITextCache cache)
			: base(cache)
		{
			_docModelKind = "TableValuedFunction";
		}
	}
}
