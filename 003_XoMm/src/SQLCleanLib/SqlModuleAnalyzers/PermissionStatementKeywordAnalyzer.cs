/*
 * Reports grant, deny and revoke statements whose permission body starts with token type 92. Each
 * handler passes the whole statement to be reported and its body to be tested, so the report
 * covers the statement while only the body's first token decides.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class PermissionStatementKeywordAnalyzer : CodeAnalyzerBase
  {
    public PermissionStatementKeywordAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterGrantStatement([NotNull] SqlServerParser.GrantStatementContext context)
    {
      base.EnterGrantStatement(context);

      CheckPermissionBody(context, context.permissionStatementBody());
    }

    public override void EnterDenyStatement([NotNull] SqlServerParser.DenyStatementContext context)
    {
      base.EnterDenyStatement(context);

      CheckPermissionBody(context, context.permissionStatementBody());
    }

    public override void EnterRevokeStatement([NotNull] SqlServerParser.RevokeStatementContext context)
    {
      base.EnterRevokeStatement(context);

      CheckPermissionBody(context, context.permissionStatementBody());
    }

    private void CheckPermissionBody([NotNull] Antlr4.Runtime.ParserRuleContext context, SqlServerParser.PermissionStatementBodyContext body)
    {
      // body is dereferenced directly, so every grant, deny or revoke context must have a
      // permission body.
      if (92 == body.Start.Type)
        AddReport(context);
    }
  }
}
