using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of a rule.
	/// </summary>
	internal class SqlRuleModelBuilder : SqlBaseDbObjectModelBuilder
	{
		public SqlRuleModelBuilder(ITextCache cache)
			: base(cache)
		{
			_docModelKind = "Rule";
		}
	}
}
