/*
 * Reports every SetuserStatement node the parser produces, with no further condition, as soon as
 * the listener enters it.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	/// <summary>
	/// SETUSER.
	/// </summary>
	internal class SetuserAnalyzer : CodeAnalyzerBase
	{
		public SetuserAnalyzer(IIocContainer container) : base(container) {
		}

		public override void EnterSetuserStatement([NotNull] SqlServerParser.SetuserStatementContext context) {
			base.EnterSetuserStatement(context);
			ReportContext(context);
		}
	}
}
