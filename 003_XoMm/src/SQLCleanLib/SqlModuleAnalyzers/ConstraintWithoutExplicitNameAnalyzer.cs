/*
 * Reports constraints that are declared without a constraint name. Alter-table, named-default,
 * column and table constraints count only when an enclosing create-table or alter-table statement
 * targets a table that MultiPartName does not mark as temporary. Unnamed default constraints in a
 * column alter are reported with no table check. Computed-column options are reported only when
 * they contain a column key and no name.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class ConstraintWithoutExplicitNameAnalyzer : CodeAnalyzerBase
  {
    public ConstraintWithoutExplicitNameAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterAlterTableConstraint([NotNull] SqlServerParser.AlterTableConstraintContext context)
    {
      base.EnterAlterTableConstraint(context);

      if (IsChildOfIdentifierConstraintStatement(context) && context.constraintName() == null)
      {
        AddReport(context);
      }
    }

    public override void EnterNamedDefaultConstraint([NotNull] SqlServerParser.NamedDefaultConstraintContext context)
    {
      base.EnterNamedDefaultConstraint(context);

      if (IsChildOfIdentifierConstraintStatement(context) && context.constraintName() == null)
      {
        AddReport(context);
      }
    }

    public override void EnterColumnConstraint([NotNull] SqlServerParser.ColumnConstraintContext context)
    {
      base.EnterColumnConstraint(context);

      if (IsChildOfIdentifierConstraintStatement(context) && context.constraintName() == null)
      {
        AddReport(context);
      }
    }

    public override void EnterTableConstraint([NotNull] SqlServerParser.TableConstraintContext context)
    {
      base.EnterTableConstraint(context);

      if (IsChildOfIdentifierConstraintStatement(context) && context.constraintName() == null)
      {
        AddReport(context);
      }
    }

    public override void EnterColumnDefaultConstraintAlter([NotNull] SqlServerParser.ColumnDefaultConstraintAlterContext context)
    {
      base.EnterColumnDefaultConstraintAlter(context);

      // There is no temporary-table check here, so an unnamed default in a column alter is
      // reported even when the table is temporary.
      if (context.constraintName() == null)
      {
        AddReport(context);
      }
    }

    public override void EnterComputedColumnOptions([NotNull] SqlServerParser.ComputedColumnOptionsContext context)
    {
      base.EnterComputedColumnOptions(context);

      if (context.columnKey() != null && context.constraintName() == null)
      {
        AddReport(context);
      }
    }

    /// <summary>
    /// Climbs through ParserRuleContext parents, and the first create-table or alter-table ancestor
    /// decides the result. Reaching the root without finding one returns false, so a constraint
    /// outside any table statement is never reported.
    /// </summary>
    private bool IsChildOfIdentifierConstraintStatement(Antlr4.Runtime.ParserRuleContext c)
    {
      while (c != null)
      {
        var createTableStatement = c as SqlServerParser.CreateTableStatementContext;

        if (createTableStatement != null)
        {
          return !IsTemporaryTable(createTableStatement.nameWithDatabase());
        }

        var alterTableStatement = c as SqlServerParser.AlterTableStatementContext;

        if (alterTableStatement != null)
        {
          return !IsTemporaryTable(alterTableStatement.nameWithDatabase());
        }

        c = c.Parent as Antlr4.Runtime.ParserRuleContext;
      }

      return false;
    }

    private bool IsTemporaryTable(Antlr4.Runtime.ParserRuleContext c)
    {
      // The table's name node is turned into a MultiPartName through the container, and the answer
      // is its IsTemporaryObjectName flag.
      var mnp = new MultiPartName(Container, c);

      return mnp.IsTemporaryObjectName;
    }

  }
}
