/*
 * Reports set parameters whose first token type is 1509, using only the shared set-option check.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	internal class RestrictedSetOptionAnalyzer : SetOptionAnalyzerBase
	{
		public RestrictedSetOptionAnalyzer(IIocContainer container) : base(container, new []{ 1509 }) { }
	}
}
