using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of an user data type.
	/// </summary>
	internal class SqlDataTypeModelBuilder : SqlBaseDbObjectModelBuilder
	{
		public SqlDataTypeModelBuilder(ITextCache cache)
			: base(cache)
		{
			_docModelKind = "DataType";
		}
	}
}
