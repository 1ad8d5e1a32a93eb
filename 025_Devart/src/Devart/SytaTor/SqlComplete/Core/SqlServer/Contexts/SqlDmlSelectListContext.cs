using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// The select list of SQL Server DML source queries.
	/// </summary>
	internal class SqlDmlSelectListContext : DmlSelectListContext
	{
		public SqlDmlSelectListContext(CodeContexts anContextType)
			: base(anContextType)
		{
		}
	}
}
