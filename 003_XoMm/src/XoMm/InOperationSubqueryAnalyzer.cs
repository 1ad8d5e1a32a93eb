/*
 * Reports an IN operation whose first token has type 1232 and whose argument list holds an
 * enclosed query; IN lists without a query, and operations starting with another token, are not
 * reported.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using System;

namespace XoMm
{
    /// <summary>
    /// IN operator with subquery.
    /// </summary>
    internal class InOperationSubqueryAnalyzer : CodeAnalyzerBase
    {
        public InOperationSubqueryAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterInOperation(SqlServerParser.InOperationContext c)
        {
            base.EnterInOperation(c);

            if (c.Start.Type == 1232 && c.inOperationArgs().enclosedQuery() is not null)
                ReportContext(c);
        }
    }
}
