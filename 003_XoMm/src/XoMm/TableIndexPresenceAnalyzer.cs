/*
 * Reports, when the script ends, each non-temporary table created in it that never received an
 * index definition starting with token type 324. A create-table statement adds the table to
 * createdTables and makes it the current table, while create-index and alter-table statements make
 * their target the current table. Each definition handler removes the current table from the map
 * if the definition's first token has type 324, and each Exit handler clears the current table.
 * Whatever remains in the map at script exit is reported, once per table.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using System;
using System.Collections.Generic;

namespace XoMm
{
    /// <summary>
    /// CREATE TABLE ... (CREATE INDEX idx ON ...).
    /// </summary>
    internal class TableIndexPresenceAnalyzer : SqlModuleCodeAnalyzer
    {
        public TableIndexPresenceAnalyzer(IIocContainer c) : base(c) { }

        /// <summary>
        /// Names the table that the definitions being walked belong to. It is null outside the
        /// tracked statements, and also inside a create-table statement that registered nothing, so
        /// definitions found then remove nothing.
        /// </summary>
        MultiPartName currentTableName = null;
        /// <summary>
        /// Maps each pending table name to its name node, which is where the final report is
        /// placed; a second create-table statement with an equal key replaces the stored node.
        /// </summary>
        readonly Dictionary<MultiPartName, SqlServerParser.NameWithDatabaseContext> createdTables = new Dictionary<MultiPartName, SqlServerParser.NameWithDatabaseContext>();

        public override void EnterCreateTableStatement([NotNull] SqlServerParser.CreateTableStatementContext context)
        {
            base.EnterCreateTableStatement(context);

            // Only statements starting with token type 1736 register a table, and temporary names
            // are skipped entirely, so they are neither tracked nor made current.
            if (context.Start.Type == 1736)
            {
                var name = context.nameWithDatabase();
                MultiPartName m = new MultiPartName(Container, name);

                if (!m.IsTemporaryObjectName) // not #temp/##temp_g
                {
                    currentTableName = m;
                    createdTables[m] = name;
                }
            }
        }

        public override void ExitCreateTableStatement([NotNull] SqlServerParser.CreateTableStatementContext context)
        {
            currentTableName = null;

            base.ExitCreateTableStatement(context);
        }

        public override void EnterCreateIndexStatement([NotNull] SqlServerParser.CreateIndexStatementContext context)
        {
            base.EnterCreateIndexStatement(context);

            // The cast lets ?? join the two definition types; the indexed table's name is read
            // from the common index definition inside whichever of them is present.
            var d = context.relationalIndexDefinition() ??
                (Antlr4.Runtime.ParserRuleContext)context.columnstoreIndexDefinition();

            if (d is not null)
            {
                var name = d.GetRuleContext<SqlServerParser.CommonIndexDefinitionContext>(0)
                    .nameWithDatabase();

                currentTableName = new MultiPartName(Container, name);
            }
        }

        public override void ExitCreateIndexStatement([NotNull] SqlServerParser.CreateIndexStatementContext context)
        {
            currentTableName = null;

            base.ExitCreateIndexStatement(context);
        }

        public override void EnterAlterTableStatement([NotNull] SqlServerParser.AlterTableStatementContext context)
        {
            base.EnterAlterTableStatement(context);

            // There is no temporary-name check here, because removing a name that was never added
            // leaves the map unchanged.
            currentTableName = new MultiPartName(Container, context.nameWithDatabase());
        }

        public override void ExitAlterTableStatement([NotNull] SqlServerParser.AlterTableStatementContext context)
        {
            currentTableName = null;

            base.ExitAlterTableStatement(context);
        }

        public override void EnterColumnstoreIndexDefinition([NotNull] SqlServerParser.ColumnstoreIndexDefinitionContext context)
        {
            base.EnterColumnstoreIndexDefinition(context);
            CheckIndexDefinition(context);
        }

        public override void EnterIndexType([NotNull] SqlServerParser.IndexTypeContext context)
        {
            base.EnterIndexType(context);
            CheckIndexDefinition(context);
        }

        public override void EnterColumnUniqueKey([NotNull] SqlServerParser.ColumnUniqueKeyContext context)
        {
            base.EnterColumnUniqueKey(context);
            CheckIndexDefinition(context);
        }

        public override void EnterColumnPrimaryKey([NotNull] SqlServerParser.ColumnPrimaryKeyContext context)
        {
            base.EnterColumnPrimaryKey(context);
            CheckIndexDefinition(context);
        }

        public override void EnterClusteredTableIndex([NotNull] SqlServerParser.ClusteredTableIndexContext context)
        {
            base.EnterClusteredTableIndex(context);
            CheckIndexDefinition(context);
        }

        public override void EnterColumnIndex([NotNull] SqlServerParser.ColumnIndexContext context)
        {
            base.EnterColumnIndex(context);
            CheckIndexDefinition(context);
        }

        public override void EnterTablePrimaryKeyDefinition([NotNull] SqlServerParser.TablePrimaryKeyDefinitionContext context)
        {
            base.EnterTablePrimaryKeyDefinition(context);
            CheckIndexDefinition(context);
        }

        public override void EnterTableUniqueKeyDefinition([NotNull] SqlServerParser.TableUniqueKeyDefinitionContext context)
        {
            base.EnterTableUniqueKeyDefinition(context);
            CheckIndexDefinition(context);
        }

        private void CheckIndexDefinition(Antlr4.Runtime.ParserRuleContext c)
        {
            // Example: for a table t created and then given a create-index statement whose index
            // type starts with token 324, t is removed and not reported; a create-index statement
            // placed before t is created removes nothing, because t is added afterwards.
            if (
                c.Start.Type == 324 &&
                currentTableName is not null)
                createdTables.Remove(currentTableName);
        }

        public override void ExitParseScript([NotNull] SqlServerParser.ParseScriptContext context)
        {
            base.ExitParseScript(context);

            // Each table still in the map is reported through its saved name node.
            foreach (var t in createdTables.Values)
                ReportContext(t);
        }
    }
}
