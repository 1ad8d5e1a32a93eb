/*
 * Reports index, key and constraint definitions that name no index type. Each handler runs its
 * base first and then applies one of three tests: the node has no indexType child, or its first
 * token is not one that IsIndexTypeToken accepts, or, for table indexes, a token of type 1222
 * appears together with a tableHashIndex child. The handlers share no state, so the order of calls
 * does not matter.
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
    /// CREATE INDEX and other statements.
    /// </summary>
    internal class IndexTypeNotSpecifiedAnalyzer : CodeAnalyzerBase
    {
        public IndexTypeNotSpecifiedAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterRelationalIndexDefinition(SqlServerParser.RelationalIndexDefinitionContext c)
        {
            base.EnterRelationalIndexDefinition(c);

            // The index type is an optional child rule here, so a missing indexType child is the
            // whole test.
            if (c.indexType() is null)
                ReportContext(c);
        }

        public override void EnterColumnstoreIndexDefinition([NotNull] SqlServerParser.ColumnstoreIndexDefinitionContext context)
        {
            base.EnterColumnstoreIndexDefinition(context);

            if (!IsIndexTypeToken(context.Start))
                ReportContext(context);
        }

        public override void EnterTableTypeIndex([NotNull] SqlServerParser.TableTypeIndexContext context)
        {
            base.EnterTableTypeIndex(context);

            if (!IsIndexTypeToken(context.Start))
                ReportContext(context);
        }

        public override void EnterColumnKey([NotNull] SqlServerParser.ColumnKeyContext context)
        {
            base.EnterColumnKey(context);

            // The cast lets ?? join two different context types; the primary-key child is taken
            // first, and the unique-key child only when the primary-key child is absent.
            ParserRuleContext ctx = (ParserRuleContext)context.columnPrimaryKey() ?? context.columnUniqueKey();
            // A report follows when neither key child exists, when the chosen child is empty, or
            // when its first token is not an accepted type; the short-circuit order keeps
            // ctx.Start from being read on null.
            if (ctx is null || ctx.IsEmpty || !IsIndexTypeToken(ctx.Start))
                ReportContext(context);
        }

        public override void EnterTableTypeColumnKeyOptions([NotNull] SqlServerParser.TableTypeColumnKeyOptionsContext context)
        {
            base.EnterTableTypeColumnKeyOptions(context);

            if (context.indexType() is null)
                ReportContext(context);
        }

        public override void EnterTableUniqueKeyDefinition([NotNull] SqlServerParser.TableUniqueKeyDefinitionContext context)
        {
            base.EnterTableUniqueKeyDefinition(context);

            if (!IsIndexTypeToken(context.Start))
                ReportContext(context);
        }

        public override void EnterTablePrimaryKeyDefinition([NotNull] SqlServerParser.TablePrimaryKeyDefinitionContext context)
        {
            base.EnterTablePrimaryKeyDefinition(context);

            if (!IsIndexTypeToken(context.Start))
                ReportContext(context);
        }

        public override void EnterNonclusteredTableIndex([NotNull] SqlServerParser.NonclusteredTableIndexContext context)
        {
            base.EnterNonclusteredTableIndex(context);

            if (!IsIndexTypeToken(context.Start))
                ReportContext(context);
        }

        public override void EnterUniqueTableIndex([NotNull] SqlServerParser.UniqueTableIndexContext context)
        {
            base.EnterUniqueTableIndex(context);

            if (context.indexType() is null)
                ReportContext(context);
        }

        public override void EnterColumnIndex([NotNull] SqlServerParser.ColumnIndexContext context)
        {
            base.EnterColumnIndex(context);

            if (!IsIndexTypeToken(context.Start))
                ReportContext(context);
        }

        public override void EnterTableIndex([NotNull] SqlServerParser.TableIndexContext context)
        {
            base.EnterTableIndex(context);

            // Unlike the other handlers, this one reports only when a token of type 1222 is
            // present and a tableHashIndex child also exists; if either is missing, nothing is
            // reported.
            if (context.GetToken(1222, 0) is not null && context.tableHashIndex() is not null)
                ReportContext(context);
        }

        public override void EnterVariableTableIndex([NotNull] SqlServerParser.VariableTableIndexContext context)
        {
            base.EnterVariableTableIndex(context);

            var t = context.indexTypeEx();
            // The null-conditional makes a missing indexTypeEx count the same as an indexTypeEx
            // without an indexType child, so both cases are reported.
            if (t?.indexType() is null)
                ReportContext(context);
        }

        public override void EnterTableTypeKeyOptions([NotNull] SqlServerParser.TableTypeKeyOptionsContext context)
        {
            base.EnterTableTypeKeyOptions(context);

            if (context.indexType() is null)
                ReportContext(context);
        }

        /// <summary>
        /// Only the single token passed in is examined, so a type given later in a definition is
        /// not seen; only types 324 and 1222 pass.
        /// </summary>
        bool IsIndexTypeToken(Antlr4.Runtime.IToken c)
        {
            return
                c.Type == 324 ||
                c.Type == 1222;
        }
    }
}
