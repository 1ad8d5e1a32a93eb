/*
 * Reports dynamic execution inside procedures and triggers that have no EXECUTE AS clause. A
 * statement counts as dynamic when it has an executeCharString child or calls sp_executesql in the
 * sys schema, and the report is placed on the statement's parent rule. The EXECUTE AS flag belongs
 * to the module scope: the scope-change hook clears it and the clause handler sets it.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
    internal class DynamicExecutionInModuleAnalyzer : SqlModuleCodeAnalyzer
    {
        public DynamicExecutionInModuleAnalyzer(IIocContainer c) : base(c) { }

        protected override void OnScopeChanged()
        {
            base.OnScopeChanged();

            hasExecuteAsClause = false;
        }

        /// <summary>
        /// The tree is walked in text order, so only an EXECUTE AS clause entered before a
        /// statement suppresses the check; once set, the flag holds until the next scope change.
        /// </summary>
        bool hasExecuteAsClause;
        public override void EnterExecuteAsClause([NotNull] SqlServerParser.ExecuteAsClauseContext context)
        {
            base.EnterExecuteAsClause(context);

            hasExecuteAsClause = true;
        }

        public override void EnterExecuteStatements([NotNull] SqlServerParser.ExecuteStatementsContext context)
        {
            base.EnterExecuteStatements(context);

            if (
                !hasExecuteAsClause
                &&
                (ModuleScope == SqlModuleScopeType.Procedure ||
                 ModuleScope == SqlModuleScopeType.Trigger)
            )
            {
                if (IsDynamicExecution(context))
                {
                    ReportRuleContext(context.Parent);
                }
            }
        }

        bool IsDynamicExecution(SqlServerParser.ExecuteStatementsContext c)
        {
            if (c.executeCharString() is not null)
                return true;

            if (c.executeStoredRoutine()?.storedRoutineName().objectName() is SqlServerParser.ObjectNameContext t)
            {
                var m = new MultiPartName(Container, t);
                if (m.ObjectBelongsToSysSchema && m.CheckName("sp_executesql"))
                    return true;
            }

            return false;
        }
    }
}
