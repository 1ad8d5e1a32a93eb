/*
 * Reports a WITH table hint whenever its first token is not of type 1880; hints starting with that
 * type are left alone.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	/// <summary>
	/// WITH hints inside from clause
	/// </summary>
	/// <seealso cref="Devart.SytaTor.CodeAnalysis.SqlServer.CodeAnalyzerBase" />
	internal class WithTableHintAnalyzer : CodeAnalyzerBase
	{
		#region Constructors and Finalizers

		public WithTableHintAnalyzer(IIocContainer container) : base(container) {
		}		

		#endregion
		#region Methods

		public override void EnterWithTableHint(SqlServerParser.WithTableHintContext context) {
			base.EnterWithTableHint(context);
			if (context.Start.Type != 1880) {
				// Only the opening token is marked, not the whole hint.
				ReportToken(context.Start);
			}
		}
		
		#endregion		
	}
}
