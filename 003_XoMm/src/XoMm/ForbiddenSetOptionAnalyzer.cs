/*
 * Reports set parameters whose first token type is 856, using only the shared set-option check.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	internal class ForbiddenSetOptionAnalyzer : SetOptionAnalyzerBase
	{
		public ForbiddenSetOptionAnalyzer(IIocContainer container) : base(container, new[] { 856 }) { }
	}
}
