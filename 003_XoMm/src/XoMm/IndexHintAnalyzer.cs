/*
 * Reports every index-hints node without checking any condition, but places the report on the
 * hint's parent rule context, so the enclosing construct is marked rather than the hint list
 * itself.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using System;

namespace XoMm
{
    /// <summary>
    /// Index query hint.
    /// https://msdn.microsoft.com/en-us/library/ms187373(v=sql.105).aspx
    /// </summary>
    internal class IndexHintAnalyzer : CodeAnalyzerBase
    {
        public IndexHintAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterIndexHints([NotNull] SqlServerParser.IndexHintsContext context)
        {
            base.EnterIndexHints(context);

            ReportContext(context.Parent as ParserRuleContext);
        }
    }
}
