using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of a scalar function.
	/// </summary>
	internal class SqlScalarFunctionModelBuilder : SqlBaseDbObjectModelBuilder
	{
		public SqlScalarFunctionModelBuilder(ITextCache cache)
			: base(cache)
		{
			_docModelKind = "ScalarFunction";
		}
	}
}
