using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// A CLR assembly of an IF EXISTS check.
	/// </summary>
	internal class IfSqlAssemblyContext : SqlAssemblyContext
	{
		public IfSqlAssemblyContext(CodeContexts anContextType)
			: base(anContextType)
		{
		}
	}
}
