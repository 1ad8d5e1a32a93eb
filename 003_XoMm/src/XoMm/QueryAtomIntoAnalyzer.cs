/*
 * Reports an INTO clause only when its direct parent is a QueryAtomWithInto node. INTO clauses
 * under any other parent are ignored, even when such a node sits further up.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	/// <summary>
	/// INTO clause inside a query atom.
	/// </summary>
	internal class QueryAtomIntoAnalyzer : CodeAnalyzerBase
	{
		public QueryAtomIntoAnalyzer(IIocContainer container) : base(container)
		{
		}

		public override void EnterIntoClause(SqlServerParser.IntoClauseContext context)
		{
			base.EnterIntoClause(context);
			if (context.Parent is SqlServerParser.QueryAtomWithIntoContext)
			{
				ReportContext(context);
			}
		}
	}
}
