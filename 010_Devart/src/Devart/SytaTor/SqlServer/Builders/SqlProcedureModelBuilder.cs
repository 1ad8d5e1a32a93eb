using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of a procedure.
	/// </summary>
	internal class SqlProcedureModelBuilder : SqlBaseDbObjectModelBuilder
	{
		public SqlProcedureModelBuilder(ITextCache cache)
			: base(cache)
		{
			_docModelKind = "Procedure";
		}
	}
}
