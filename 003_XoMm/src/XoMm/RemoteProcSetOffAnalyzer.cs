/*
 * Inside a function, procedure or trigger, reports a set parameter that holds a token of type 1211
 * and whose switch state starts with token type 1261. It marks the span from the parameter's first
 * token to its last.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	internal class RemoteProcSetOffAnalyzer : Devart.SytaTor.CodeAnalysis.SqlServer.SqlModuleCodeAnalyzer
	{
		public RemoteProcSetOffAnalyzer(IIocContainer container) : base(container) {
		}

		public override void EnterSetParameter(SqlServerParser.SetParameterContext context) {
			base.EnterSetParameter(context);
			if (InsideSqlModule && context.GetToken(1211, 0) != null) {
				if (context.switchState()?.Start.Type == 1261) {
					ReportTokens(context.Start, context.Stop);
				}
			}
		}
	}
}
