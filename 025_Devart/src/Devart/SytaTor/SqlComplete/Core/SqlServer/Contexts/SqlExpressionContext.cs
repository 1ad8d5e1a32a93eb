using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// A SQL Server expression: also system variables.
	/// </summary>
	internal class SqlExpressionContext : ExpressionContext
	{
		public SqlExpressionContext(CodeContexts anContextType)
			: base(anContextType)
		{
			AddType(DeclarationType.SystemVariable);
		}
	}
}
