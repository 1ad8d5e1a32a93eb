/*
 * Reports grant, deny and revoke statements when the inherited ModuleScope is Procedure or
 * Trigger. Any other scope value produces no report. The three handlers apply the same rule and
 * differ only in the statement type they receive.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class PermissionStatementInModuleAnalyzer : SqlModuleCodeAnalyzer
  {
    public PermissionStatementInModuleAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterGrantStatement([NotNull] SqlServerParser.GrantStatementContext context)
    {
      base.EnterGrantStatement(context);

      var scope = ModuleScope;

      if (scope == SqlModuleScopeType.Procedure || scope == SqlModuleScopeType.Trigger)
      {
        AddReport(context);
      }
    }

    public override void EnterDenyStatement([NotNull] SqlServerParser.DenyStatementContext context)
    {
      base.EnterDenyStatement(context);

      var scope = ModuleScope;

      if (scope == SqlModuleScopeType.Procedure || scope == SqlModuleScopeType.Trigger)
      {
        AddReport(context);
      }
    }

    public override void EnterRevokeStatement([NotNull] SqlServerParser.RevokeStatementContext context)
    {
      base.EnterRevokeStatement(context);

      var scope = ModuleScope;

      if (scope == SqlModuleScopeType.Procedure || scope == SqlModuleScopeType.Trigger)
      {
        AddReport(context);
      }
    }
  }
}
