using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of an user table type.
	/// </summary>
	internal class SqlUserTableTypeModelBuilder : SqlBaseDbObjectModelBuilder
	{
		public SqlUserTableTypeModelBuilder(ITextCache cache)
			: base(cache)
		{
			_docModelKind = "UserTableType";
		}
	}
}
