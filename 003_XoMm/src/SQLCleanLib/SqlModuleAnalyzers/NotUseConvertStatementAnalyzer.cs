/*
 * Tracks, per scope, the kind of the last statement seen, and reports the first DDL statement that
 * follows a DML statement. Select statements count as DML. lastStatement resets to None in
 * OnScopeChanged and becomes Reported after a report, which keeps the rest of that scope silent.
 * Statements seen while InsideSqlModule is false are ignored and leave the state as it was.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class NotUseConvertStatementAnalyzer : SqlModuleCodeAnalyzer
  {
    private StatementKind lastStatement;

    public NotUseConvertStatementAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterSelectStatement([NotNull] SqlServerParser.SelectStatementContext context)
    {
      base.EnterSelectStatement(context);

      AddOmitProcReport(context, StatementKind.Dml);
    }

    public override void EnterDmlStatements([NotNull] SqlServerParser.DmlStatementsContext context)
    {
      base.EnterDmlStatements(context);

      AddOmitProcReport(context, StatementKind.Dml);
    }

    public override void EnterDdlStatements([NotNull] SqlServerParser.DdlStatementsContext context)
    {
      base.EnterDdlStatements(context);

      AddOmitProcReport(context, StatementKind.Ddl);
    }

    protected override void OnScopeChanged()
    {
      base.OnScopeChanged();

      lastStatement = StatementKind.None;
    }

    /// <summary>
    /// For example, a select followed by a DDL statement gives one report at the DDL statement's
    /// first token. A DDL statement followed by a select gives no report and leaves lastStatement
    /// at Dml.
    /// </summary>
    private void AddOmitProcReport([NotNull] Antlr4.Runtime.ParserRuleContext context, StatementKind p)
    {
      if (InsideSqlModule && lastStatement != StatementKind.Reported)
      {
        if (lastStatement == StatementKind.Dml && p == StatementKind.Ddl)
        {
          AddReport(context.Start);
          lastStatement = StatementKind.Reported;
        }
        else
          lastStatement = p;
      }
    }

    private enum StatementKind
    {
      None,
      Dml,
      Ddl,
      Reported
    }
  }
}
