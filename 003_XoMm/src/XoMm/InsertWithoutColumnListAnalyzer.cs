/*
 * Reports insert statements that give no column list, unless the target is a user variable. When
 * the target has no expression list, the statement is reported at once. Otherwise every expression
 * must reduce to an object name, as found by FindObjectName, or the statement is reported once.
 */
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
    /// <summary>
    /// https://developercommunity.visualstudio.com/t/Incorrect-error-in-DataSpy/1256503
    /// </summary>
    internal class InsertWithoutColumnListAnalyzer : CodeAnalyzerBase
    {
        public InsertWithoutColumnListAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterInsertStatement(SqlServerParser.InsertStatementContext c)
        {
            base.EnterInsertStatement(c);

            SqlServerParser.DmlTargetContext source = c.dmlTarget();

            if (c.insertWithColumns() is not null ||
                source.UserVariable() is not null) // using variable - too complex case to check
                return;

            SqlServerParser.ExpressionListContext values = source.expressionList();

            if (values is null)
            {
                ReportContext(c);
                return;
            }

            foreach (var item in values.expression())
                if (FindObjectName(item) is null)
                {
                    ReportContext(c);
                    return;
                }
        }

        /// <summary>
        /// Walks down through nodes that have exactly one child and returns the first
        /// ObjectNameContext it meets, the start node included; a node with no children or with two
        /// or more ends the walk with null.
        /// </summary>
        SqlServerParser.ObjectNameContext FindObjectName(IParseTree c)
        {
            for (
                IParseTree curItem = c;
                curItem is not null && curItem.ChildCount == 1;
                curItem = curItem.GetChild(0)
                )
                if (curItem is SqlServerParser.ObjectNameContext objectName)
                    return objectName;

            return null;
        }
    }
}
