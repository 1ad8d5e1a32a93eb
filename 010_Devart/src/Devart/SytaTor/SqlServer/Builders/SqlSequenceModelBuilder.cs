using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of a sequence.
	/// </summary>
	internal class SqlSequenceModelBuilder : SqlBaseDbObjectModelBuilder
	{
		public SqlSequenceModelBuilder(ITextCache cache)
			: base(cache)
		{
			_docModelKind = "Sequence";
		}
	}
}
