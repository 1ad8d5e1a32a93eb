/*
 * Reports every table variable definition on the name token of its parent variable declaration:
 * the user variable when present, otherwise the server variable.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
    internal class TableVariableAnalyzer : CodeAnalyzerBase
    {
        public TableVariableAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterTableVariableDefinition([NotNull] SqlServerParser.TableVariableDefinitionContext context)
        {
            base.EnterTableVariableDefinition(context);

            var t = context.Parent as SqlServerParser.VariableDeclarationContext;
            ReportToken((t.UserVariable() ?? t.ServerVariable()).Symbol);
        }
    }
}
