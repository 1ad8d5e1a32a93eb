using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of a synonym.
	/// </summary>
	internal class SqlSynonymModelBuilder : SqlBaseDbObjectModelBuilder
	{
		public SqlSynonymModelBuilder(ITextCache cache)
			: base(cache)
		{
			_docModelKind = "Synonym";
		}
	}
}
