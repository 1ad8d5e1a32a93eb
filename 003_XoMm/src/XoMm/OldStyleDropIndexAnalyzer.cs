/*
 * Reports drop-index statements that contain the compatibility-form child, marking the token span
 * from that child's first token to its last rather than the whole statement; other drop-index
 * forms are not reported.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
    /// <summary>
    /// Using old-style DROP INDEX statement.
    /// </summary>
    internal class OldStyleDropIndexAnalyzer : CodeAnalyzerBase
    {
        public OldStyleDropIndexAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterDropIndexStatement(SqlServerParser.DropIndexStatementContext c)
        {
            base.EnterDropIndexStatement(c);

            SqlServerParser.DropIndexCompatibilityFormContext ctx = c.dropIndexCompatibilityForm();
            if (ctx is not null)
                ReportTokens(ctx.Start, ctx.Stop);
        }
    }
}
