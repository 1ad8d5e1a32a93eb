using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
    internal class SqlTypeAnalyzer : lodJ
    {
        /// <summary>
        /// Reports SQL types only when both base-class checks pass.
        /// </summary>
        public SqlTypeAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterSqlType([NotNull] SqlServerParser.SqlTypeContext context)
        {
            base.EnterSqlType(context);

            if (JodO(context) && Hod7(context))
                ReportContext(context);
        }
    }
}
