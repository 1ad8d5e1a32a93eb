using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of a Service Broker queue.
	/// </summary>
	internal class SqlQueueModelBuilder : SqlBaseDbObjectModelBuilder
	{
		public SqlQueueModelBuilder(ITextCache cache)
			: base(cache)
		{
			_docModelKind = "Queue";
		}
	}
}
