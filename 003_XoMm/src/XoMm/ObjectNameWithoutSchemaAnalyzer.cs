/*
 * Flags references to database objects written without a schema qualifier, across many kinds of
 * statements. Each Enter handler picks the name node out of its context and passes it to one of
 * three checks. CheckObjectName parses the name and reports it when no schema is present, unless
 * it is a variable, a temporary object, a CTE name or a FROM-clause alias. CheckPartCount reports
 * names with too few direct identifier parts. CheckStringLiteralName splits quoted text and
 * reports it when fewer than two parts result. CTE names are cached in a field that the CTE-list
 * handler clears.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Devart.SytaTor;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.SytaTor.Utils;
using Devart.Shell;
using System;
using System.Collections.Generic;
using System.Linq;

namespace XoMm
{
  internal class ObjectNameWithoutSchemaAnalyzer : CodeAnalyzerBase
  {
    /// <summary>
    /// Lazily filled, case-insensitive set of CTE names; null means IsCteName must rebuild it on
    /// next use. Between resets the same set serves every name checked.
    /// </summary>
    private HashSet<string> cteNames;

    /// <summary>
    /// Resolved once in the constructor; used to split names, strip quotes and compare identifiers.
    /// </summary>
    private readonly ISchemaObjectNameConverter nameConverter;

    public ObjectNameWithoutSchemaAnalyzer(IIocContainer c) : base(c)
    {
      nameConverter = c.Resolve<ISchemaObjectNameConverter>();
    }

    public override void EnterCommonTableExpressionList([NotNull] SqlServerParser.CommonTableExpressionListContext context)
    {
      base.EnterCommonTableExpressionList(context);
      // Dropping the cache makes the next IsCteName call collect the names of this WITH clause
      // instead of reusing a previous clause's set.
      cteNames = null;
    }

    public override void EnterCreateTableStatement(SqlServerParser.CreateTableStatementContext c)
    {
      base.EnterCreateTableStatement(c);
      // CREATE TABLE checks its name including any database part, with no CTE or alias exemption.
      CheckObjectName(c.nameWithDatabase());
    }

    public override void EnterCreateViewStatement(SqlServerParser.CreateViewStatementContext c)
    {
      base.EnterCreateViewStatement(c);
      CheckObjectName(c.nameWithSchema());
    }

    public override void EnterSimpleTableSource([NotNull] SqlServerParser.SimpleTableSourceContext context)
    {
      base.EnterSimpleTableSource(context);
      // Table sources may name a CTE, so the CTE exemption is on; no FROM clause is passed, so
      // aliases are not consulted.
      CheckObjectName(context.objectName(), true, null);
    }

    public override void EnterDropTableStatement([NotNull] SqlServerParser.DropTableStatementContext context)
    {
      base.EnterDropTableStatement(context);
      // Each name in the DROP TABLE list is checked separately, so a statement naming two
      // unqualified tables yields two reports.
      foreach (SqlServerParser.NameWithDatabaseContext readId in context.nameWithDatabaseList().nameWithDatabase())
      {
        CheckObjectName(readId);
      }
    }

    public override void EnterDropViewStatement([NotNull] SqlServerParser.DropViewStatementContext context)
    {
      base.EnterDropViewStatement(context);
      foreach (SqlServerParser.NameWithDatabaseContext readId in context.nameWithDatabaseList().nameWithDatabase())
      {
        CheckObjectName(readId);
      }
    }

    public override void EnterDmlTarget([NotNull] SqlServerParser.DmlTargetContext context)
    {
      base.EnterDmlTarget(context);
      // One DML target rule serves INSERT, UPDATE and DELETE, and the parent type selects the
      // check; any other parent leaves the target unchecked. UPDATE and DELETE pass their FROM
      // clause, so in UPDATE t SET ... FROM dbo.Orders t the target t is accepted because it is an
      // alias there.
      Antlr4.Runtime.RuleContext parent = context.Parent;
      if (parent is SqlServerParser.InsertStatementContext)
      {
        CheckObjectName(context.objectName(), true, null);
      }
      else if (parent is SqlServerParser.DmlUpdateStatementContext updateStatement)
      {
        CheckObjectName(context.objectName(), true, updateStatement.fromClause());
      }
      else if (parent is SqlServerParser.DeleteStatementContext deleteStatement)
      {
        CheckObjectName(context.objectName(), true, deleteStatement.fromClause());
      }
    }

    public override void EnterMergeStatementInto([NotNull] SqlServerParser.MergeStatementIntoContext context)
    {
      base.EnterMergeStatementInto(context);
      // A MERGE INTO target may name a CTE, so the CTE exemption is on.
      CheckObjectName(context.objectName(), true, null);
    }

    public override void EnterTruncateTableStatement([NotNull] SqlServerParser.TruncateTableStatementContext context)
    {
      base.EnterTruncateTableStatement(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterAlterIndexStatement([NotNull] SqlServerParser.AlterIndexStatementContext context)
    {
      base.EnterAlterIndexStatement(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterAlterTableStatement([NotNull] SqlServerParser.AlterTableStatementContext context)
    {
      base.EnterAlterTableStatement(context);
      CheckObjectName(context.nameWithDatabase());
    }

    public override void EnterReferencesConstraintOption([NotNull] SqlServerParser.ReferencesConstraintOptionContext context)
    {
      base.EnterReferencesConstraintOption(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterCommonIndexDefinition([NotNull] SqlServerParser.CommonIndexDefinitionContext context)
    {
      base.EnterCommonIndexDefinition(context);
      CheckObjectName(context.nameWithDatabase());
    }

    public override void EnterDropRelationalXmlIndexOnClause([NotNull] SqlServerParser.DropRelationalXmlIndexOnClauseContext context)
    {
      base.EnterDropRelationalXmlIndexOnClause(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterDropStatisticsName([NotNull] SqlServerParser.DropStatisticsNameContext context)
    {
      base.EnterDropStatisticsName(context);
      // Statistics names are judged only by part count: fewer than three direct identifiers are
      // reported.
      CheckPartCount(context.twoOrThreePartName());
    }

    public override void EnterCompatibilityIndexName([NotNull] SqlServerParser.CompatibilityIndexNameContext context)
    {
      base.EnterCompatibilityIndexName(context);
      CheckPartCount(context.twoOrThreePartName());
    }

    public override void EnterUpdateStatisticsStatement([NotNull] SqlServerParser.UpdateStatisticsStatementContext context)
    {
      base.EnterUpdateStatisticsStatement(context);
      // UPDATE STATISTICS only counts parts, while CREATE STATISTICS below runs the full schema
      // check.
      CheckPartCount(context.objectName());
    }

    public override void EnterCreateStatisticsStatement([NotNull] SqlServerParser.CreateStatisticsStatementContext context)
    {
      base.EnterCreateStatisticsStatement(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterWritetextStatement([NotNull] SqlServerParser.WritetextStatementContext context)
    {
      base.EnterWritetextStatement(context);
      // READTEXT and WRITETEXT table names use the same three-part minimum as the statistics
      // names.
      CheckPartCount(context.readWriteTextTableName());
    }

    public override void EnterReadtextStatement([NotNull] SqlServerParser.ReadtextStatementContext context)
    {
      base.EnterReadtextStatement(context);
      CheckPartCount(context.readWriteTextTableName());
    }

    public override void EnterCheckidentTableName([NotNull] SqlServerParser.CheckidentTableNameContext context)
    {
      base.EnterCheckidentTableName(context);
      // CHECKIDENT accepts an object name, which gets the full schema check, or a
      // variable-or-string argument. Of that second form only a string literal is checked, by
      // splitting it; a variable is not checked.
      SqlServerParser.ObjectNameContext context2 = context.objectName();
      if (context2 != null)
      {
        CheckObjectName(context2);
        return;
      }
      SqlServerParser.VariableStringContext context3 = context.variableString();
      if (context3 != null)
      {
        SqlServerParser.StringLiteralContext context4 = context3.stringLiteral();
        if (context4 != null)
        {
          CheckStringLiteralName(context4);
        }
      }
    }

    public override void EnterBulkInsertStatement([NotNull] SqlServerParser.BulkInsertStatementContext context)
    {
      base.EnterBulkInsertStatement(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterOutputClause([NotNull] SqlServerParser.OutputClauseContext context)
    {
      base.EnterOutputClause(context);
      // When the OUTPUT clause carries no object name the accessor gives null, which
      // CheckObjectName skips.
      CheckObjectName(context.objectName());
    }

    public override void EnterDropFulltextIndexStatement([NotNull] SqlServerParser.DropFulltextIndexStatementContext context)
    {
      base.EnterDropFulltextIndexStatement(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterCreateFulltextIndexStatement([NotNull] SqlServerParser.CreateFulltextIndexStatementContext context)
    {
      base.EnterCreateFulltextIndexStatement(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterAlterFulltextIndexStatement([NotNull] SqlServerParser.AlterFulltextIndexStatementContext context)
    {
      base.EnterAlterFulltextIndexStatement(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterSetParameter([NotNull] SqlServerParser.SetParameterContext context)
    {
      base.EnterSetParameter(context);
      // The object name is checked only when the clause's first token has this token type; other
      // SET parameters are ignored.
      if (context.Start.Type == 948)
      {
        CheckObjectName(context.objectName());
      }
    }

    public override void EnterSwitchAlterTableClause([NotNull] SqlServerParser.SwitchAlterTableClauseContext context)
    {
      base.EnterSwitchAlterTableClause(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterOpenrowsetArgs([NotNull] SqlServerParser.OpenrowsetArgsContext context)
    {
      base.EnterOpenrowsetArgs(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterOpenxmlFunction([NotNull] SqlServerParser.OpenxmlFunctionContext context)
    {
      base.EnterOpenxmlFunction(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterPredictDataSourceObject([NotNull] SqlServerParser.PredictDataSourceObjectContext context)
    {
      base.EnterPredictDataSourceObject(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterContainsFreetextTable([NotNull] SqlServerParser.ContainsFreetextTableContext context)
    {
      base.EnterContainsFreetextTable(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterDbccObjectIdentifier([NotNull] SqlServerParser.DbccObjectIdentifierContext context)
    {
      base.EnterDbccObjectIdentifier(context);

      // Only DBCC commands whose parent rule is one of the four listed have their object argument
      // checked. A bare identifier is reported with no further test. A string literal is split, so
      // text like dbo.Orders passes and Orders alone is reported.
      int ruleIndex = context.Parent.RuleIndex;
      bool flag;
      switch (ruleIndex)
      {
        case SqlServerParser.RULE_checktableStatement:
        case SqlServerParser.RULE_checkconstraintsStatement:
        case SqlServerParser.RULE_indexdefragStatement:
        case SqlServerParser.RULE_pintableStatement:
          flag = true;
          break;
        default:
          flag = false;
          break;
      }

      if (flag)
      {
        SqlServerParser.IdentifierContext context2 = context.identifier();
        if (context2 != null)
        {
          ReportContext(context2);
          return;
        }

        SqlServerParser.StringLiteralContext context4 = context.stringLiteral();
        if (context4 != null)
        {
          CheckStringLiteralName(context4);
        }
      }
    }

    public override void EnterShowStatisticsStatement([NotNull] SqlServerParser.ShowStatisticsStatementContext context)
    {
      base.EnterShowStatisticsStatement(context);

      // The table name is either a bare identifier, reported at once, or a string literal that
      // passes only when it splits into at least two parts.
      var identifierContext = context.tablename.identifier();
      if (identifierContext != null)
      {
        ReportContext(identifierContext);
        return;
      }

      var stringLiteralContext = context.tablename.stringLiteral();
      if (stringLiteralContext != null)
      {
        CheckStringLiteralName(stringLiteralContext);
      }
    }

    public override void EnterShowcontigStatement([NotNull] SqlServerParser.ShowcontigStatementContext context)
    {
      base.EnterShowcontigStatement(context);

      // Only the identifier form is reported here; a string-literal table name is not checked.
      var identifierContext = context.tablename.identifier();
      if (identifierContext != null)
      {
        ReportContext(identifierContext);
      }
    }

    public override void EnterUpdateusageStatement([NotNull] SqlServerParser.UpdateusageStatementContext context)
    {
      base.EnterUpdateusageStatement(context);

      // As with SHOWCONTIG, only an identifier table name is reported.
      var identifierContext = context.tablename.identifier();
      if (identifierContext != null)
      {
        ReportContext(identifierContext);
      }
    }

    public override void EnterCleantableStatement([NotNull] SqlServerParser.CleantableStatementContext context)
    {
      base.EnterCleantableStatement(context);

      var identifierContext = context.tablename.identifier();
      if (identifierContext != null)
      {
        ReportContext(identifierContext);
      }
    }

    public override void EnterDbreindexStatement([NotNull] SqlServerParser.DbreindexStatementContext context)
    {
      base.EnterDbreindexStatement(context);

      var identifierContext = context.tablename.identifier();
      if (identifierContext != null)
      {
        ReportContext(identifierContext);
      }
    }

    public override void EnterChangeTableChangesArgs([NotNull] SqlServerParser.ChangeTableChangesArgsContext context)
    {
      base.EnterChangeTableChangesArgs(context);
      CheckObjectName(context.objectName());
    }

    public override void EnterChangeTableVersionArgs([NotNull] SqlServerParser.ChangeTableVersionArgsContext context)
    {
      base.EnterChangeTableVersionArgs(context);
      CheckObjectName(context.objectName());
    }    

    public override void EnterSemanticKeyphraseTable([NotNull] SqlServerParser.SemanticKeyphraseTableContext context)
    {
      base.EnterSemanticKeyphraseTable(context);
      // These semantic table functions expose the name as a base object name node, which
      // CheckObjectName parses like any other name.
      CheckObjectName(context.objectNameBase());
    }

    public override void EnterSemanticSimilarityDetailsTable([NotNull] SqlServerParser.SemanticSimilarityDetailsTableContext context)
    {
      base.EnterSemanticSimilarityDetailsTable(context);
      CheckObjectName(context.objectNameBase());
    }

    public override void EnterSemanticSimilarityTable([NotNull] SqlServerParser.SemanticSimilarityTableContext context)
    {
      base.EnterSemanticSimilarityTable(context);
      CheckObjectName(context.objectNameBase());
    }

    public override void EnterLedgerView([NotNull] SqlServerParser.LedgerViewContext context)
    {
      base.EnterLedgerView(context);
      // Ledger view names get the CTE exemption but no alias check.
      CheckObjectName(context.nameWithSchema(), true, null);
    }

    /// <summary>
    /// Splits the literal's text into name parts with the converter and reports when fewer than two
    /// result. For example, dbo.Orders gives two parts and passes, while Orders gives one and is
    /// reported.
    /// </summary>
    private void CheckStringLiteralName(SqlServerParser.StringLiteralContext literal)
    {
      if (nameConverter.Split(literal.GetText(), true, false).Length < 2)
      {
        ReportContext(literal);
      }
    }

    /// <summary>
    /// Counts only identifier nodes that are direct children of name. With the default minimum of
    /// 3, a name with two such children is reported.
    /// </summary>
    private void CheckPartCount(ParserRuleContext name, int minParts = 3)
    {
      if (name.GetRuleContexts<SqlServerParser.IdentifierContext>().Length < minParts)
      {
        ReportContext(name);
      }
    }

    /// <summary>
    /// A null name, from an absent optional grammar element, is skipped. Otherwise the name is
    /// reported only when all three groups hold: no schema and neither variable nor temporary
    /// object; CTE check off or not a CTE name; no FROM clause or not one of its aliases. The
    /// non-short-circuit &amp; evaluates every group, so with checkCte on the CTE cache is filled
    /// even for schema-qualified names.
    /// </summary>
    private void CheckObjectName(ParserRuleContext name, bool checkCte = false, SqlServerParser.FromClauseContext fromClause = null)
    {
      if (name != null)
      {
        var multiPartName = new Devart.SytaTor.CodeAnalysis.SqlServer.MultiPartName(Container, name);
        if ((string.IsNullOrEmpty(multiPartName.SchemaName) && !multiPartName.IsVariableName && !multiPartName.IsTemporaryObjectName) & (!checkCte || !IsCteName(name, multiPartName.ObjectName)) & (fromClause == null || !IsFromClauseAlias(fromClause, multiPartName.ObjectName)))
        {
          ReportContext(name);
        }
      }
    }

    /// <summary>
    /// Climbs parents to the nearest CTE set, adds each CTE's unquoted name and stops there, so
    /// only the innermost WITH clause contributes. With no such ancestor the set stays empty.
    /// </summary>
    private HashSet<string> CollectCteNames(RuleContext context)
    {
      var set = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
      RuleContext parent = context;
      while ((parent = parent.Parent) != null)
      {
        if (parent is SqlServerParser.CommonTableExpressionSetContext commonTableExpressionSetContext)
        {
          commonTableExpressionSetContext.commonTableExpressionList().commonTableExpression().Select(cte => 
            nameConverter.ClearQuotes(cte.identifier().GetText())).ForEach(name => set.Add(name));
          break;
        }
      }
      return set;
    }

    private bool IsCteName(RuleContext context, string name)
    {
      // The set is built from this context only on the first call after a reset. Later calls reuse
      // it, even from other contexts, until EnterCommonTableExpressionList clears it.
      return (cteNames ?? (cteNames = CollectCteNames(context))).Contains(name);
    }

    /// <summary>
    /// Breadth-first search over the FROM clause tree. Each node type checks its own alias, if any,
    /// then queues the children that can hold further sources, joins or pivots. Null children from
    /// optional accessors are queued too; on dequeue they match no type pattern and are dropped.
    /// Returns true at the first alias equal to name, otherwise false once the queue is empty.
    /// </summary>
    private bool IsFromClauseAlias(SqlServerParser.FromClauseContext fromClause, string name)
    {
      Queue<ParserRuleContext> queue = new Queue<ParserRuleContext>();
      queue.Enqueue(fromClause.fromClauseOption());
      while (queue.Count > 0)
      {
        ParserRuleContext parserRuleContext = queue.Dequeue();
        if (parserRuleContext is SqlServerParser.FromClauseOptionContext fromClauseOptionContext)
        {
          if (IsAliasMatch(fromClauseOptionContext.dmlTableSourceFromClause()?.dmlAlias(), name))
          {
            return true;
          }

          SqlServerParser.TableReferencesContext tableReferencesContext = fromClauseOptionContext.tableReferences();
          // A FROM option without table references has nothing further to search.
          if (tableReferencesContext == null) continue;

          var tableReferenceContextArray = tableReferencesContext.tableReference();
          if (tableReferenceContextArray == null) continue;

          tableReferenceContextArray.ForEach(x => queue.Enqueue(x));
        }
        else if (parserRuleContext is SqlServerParser.TableReferenceContext tableReferenceContext)
        {
          queue.Enqueue(tableReferenceContext.pivotTable());
          tableReferenceContext.joinTable().ForEach(jt => queue.Enqueue(jt));
        }
        else if (parserRuleContext is SqlServerParser.PivotTableContext pivotTableContext)
        {
          if (IsAliasMatch(pivotTableContext.dmlAlias(), name))
          {
            return true;
          }
          queue.Enqueue(pivotTableContext.tableSource());
          queue.Enqueue(pivotTableContext.pivotUnpivotClause());
        }
        else if (parserRuleContext is SqlServerParser.TableSourceContext tableSourceContext)
        {
          // The alias is sought in three places in turn: a direct child of the first child node,
          // the simple source's options, then the hints-and-alias part inside those options. The
          // first non-null result wins.
          var dmlAlias = ((tableSourceContext.GetChild(0) as ParserRuleContext).GetChild<SqlServerParser.DmlAliasContext>(0)
            ?? tableSourceContext.simpleTableSource()?.simpleTableSourceOptions()?.dmlAlias()
            ?? tableSourceContext.simpleTableSource()?.simpleTableSourceOptions()?.withTableHintAndAlias()?.dmlAlias());

          if (IsAliasMatch(dmlAlias, name))
          {
            return true;
          }

          // A parenthesised source is searched through its inner table reference.
          queue.Enqueue(tableSourceContext.enclosedTableSource()?.tableReference());
        }
        else if (parserRuleContext is SqlServerParser.PivotUnpivotClauseContext unpivotClauseContext)
        {
          if (IsAliasMatch(unpivotClauseContext.dmlAlias(), name))
          {
            return true;
          }
          queue.Enqueue(unpivotClauseContext.pivotUnpivotClause());
        }
        else if (parserRuleContext is SqlServerParser.JoinTableContext jt)
        {
          // The join's first child holds the joined pivot table and up to two nested join tables,
          // and all are queued so aliases inside nested joins are reached.
          var joinPart = (jt.GetChild(0) as ParserRuleContext);
          queue.Enqueue(joinPart.GetChild<SqlServerParser.PivotTableContext>(0));
          queue.Enqueue(joinPart.GetChild<SqlServerParser.JoinTableContext>(0));
          queue.Enqueue(joinPart.GetChild<SqlServerParser.JoinTableContext>(1));
        }
      }
      return false;
    }

    private bool IsAliasMatch(SqlServerParser.DmlAliasContext alias, string name)
    {
      // A missing alias passes null text to Compare. A match needs Compare to return 0 with case
      // ignored, so alias O matches name o.
      return nameConverter.Compare(alias?.identifier().GetText(), name, ValidateOptions.IgnoreCase) == 0;
    }
  }
}
