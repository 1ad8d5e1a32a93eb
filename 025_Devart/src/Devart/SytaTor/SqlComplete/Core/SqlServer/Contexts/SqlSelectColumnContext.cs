using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// The select list of SQL Server queries.
	/// </summary>
	internal class SqlSelectColumnContext : SelectColumnContext
	{
		public SqlSelectColumnContext(CodeContexts anContextType)
			: base(anContextType)
		{
		}
	}
}
