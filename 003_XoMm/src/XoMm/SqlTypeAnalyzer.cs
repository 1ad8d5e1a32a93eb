/*
 * Reports a SQL type node when both tests inherited from SqlTypeAnalyzerBase hold,
 * IsDeclarationType and then HasImplicitLength; the second test runs only when the first passes.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
    internal class SqlTypeAnalyzer : SqlTypeAnalyzerBase
    {
        public SqlTypeAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterSqlType([NotNull] SqlServerParser.SqlTypeContext context)
        {
            base.EnterSqlType(context);

            if (IsDeclarationType(context) && HasImplicitLength(context))
                ReportContext(context);
        }
    }
}
