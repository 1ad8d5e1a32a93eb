/*
 * Reports table sources and MERGE targets that carry no alias. Depending on the kind of source,
 * the report marks the object name context or, where none exists, a single token such as the
 * variable or the function's first token.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
    internal class MissingAliasAnalyzer : CodeAnalyzerBase
    {
        public MissingAliasAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterSimpleTableSource([NotNull] SqlServerParser.SimpleTableSourceContext context)
        {
            base.EnterSimpleTableSource(context);

            // Because of the null-conditional, a source without an options part counts as having
            // no alias and is reported on its object name.
            if (context.simpleTableSourceOptions()?.dmlAlias() is null)
                ReportContext(context.objectName());
        }

        public override void EnterVariableTableSource([NotNull] SqlServerParser.VariableTableSourceContext context)
        {
            base.EnterVariableTableSource(context);

            // The user variable token is reported when present, otherwise the parameter token.
            if (context.dmlAlias() is null)
                ReportToken((context.UserVariable() ?? context.Parameter()).Symbol);
        }

        public override void EnterFunctionTableSource([NotNull] SqlServerParser.FunctionTableSourceContext context)
        {
            base.EnterFunctionTableSource(context);

            // An object name or identifier is reported as a whole context. Only when both are
            // absent is the start token of a semanticSearchFunctions, changeTableFunction or
            // rowsetFunctionSource child reported, and nothing is reported if all of them are
            // absent.
            if (context.dmlAlias() is null)
                if ((context.objectName() ?? (Antlr4.Runtime.ParserRuleContext)context.identifier()) is Antlr4.Runtime.ParserRuleContext t)
                    ReportContext(t);
                else
                    if ((context.semanticSearchFunctions() ??
                        context.changeTableFunction() ??
                        (Antlr4.Runtime.ParserRuleContext)context.rowsetFunctionSource()) is Antlr4.Runtime.ParserRuleContext p)
                    ReportToken(p.Start);
        }

        public override void EnterMergeStatement([NotNull] SqlServerParser.MergeStatementContext context)
        {
            base.EnterMergeStatement(context);

            // https://docs.microsoft.com/en-us/sql/t-sql/statements/merge-transact-sql?view=sql-server-ver15#target_table
            if (context.dmlAlias() is null)
            {
                // Without an alias, the target is reported as its object name context, or
                // otherwise as its user variable token.
                var tgt = context.mergeStatementInto();
                var obj = tgt.objectName();

                if (obj is not null)
                    ReportContext(obj);
                else
                    ReportToken(tgt.UserVariable().Symbol);
            }
        }
    }
}
