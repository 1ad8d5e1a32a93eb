/*
 * Reports column and type definitions that do not state nullability explicitly. Each listener
 * override inspects one grammar rule: table columns, table-type columns, ALTER column forms, alias
 * types or result-set columns. When no nullability clause appears among the rule's parameters or
 * options, it calls ReportContext on the whole rule. Any on an empty parameter list is false, so a
 * definition with no parameters at all is reported too.
 */
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Common.SqlServer.Database;
using Devart.SytaTor.Common.SqlServer.Database.Entities;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	/// <summary>
	/// Datatype null.
	/// </summary>
	internal class ColumnNullabilityAnalyzer : CodeAnalyzerBase
	{
		#region Constructors and Finalizers

		public ColumnNullabilityAnalyzer(IIocContainer container) : base(container) {
		}		

		#endregion		
		#region Methods

		public override void EnterTableTypeColumnDefinition([NotNull] SqlServerParser.TableTypeColumnDefinitionContext context) {
			base.EnterTableTypeColumnDefinition(context);
			// Only the ordinal form is checked; for any other form the accessor returns null and
			// nothing is reported.
			var definition = context.tableTypeOrdinalColumnDefinition();
			if (definition != null) {
				if (!definition.tableTypeColumnParameters().Any(parameter => parameter.nullable() != null)) {
					ReportContext(context);
				}
			}
		}

		public override void EnterTableColumnDefinition([NotNull] SqlServerParser.TableColumnDefinitionContext context) {
			base.EnterTableColumnDefinition(context);
			// If either the ordinal part or the typed part is missing, definition is null and the
			// column is skipped.
			var definition = context.ordinalColumnDefinition()?.typedColumnDefinition();
			if (definition != null) {
				// A parameter counts only when it wraps a columnDefinitionParameter that holds
				// nullableWithConstraint; every other kind of parameter is ignored.
				if (!definition.columnDefinitionParameterEx().Any(parameter => parameter.columnDefinitionParameter()?.nullableWithConstraint() != null)) {
					ReportContext(context);
				}
			}
		}

		public override void EnterOrdinalTableTypeColumnDefinition([NotNull] SqlServerParser.OrdinalTableTypeColumnDefinitionContext context) {
			base.EnterOrdinalTableTypeColumnDefinition(context);
			// A column without an sqlType is skipped.
			if (context.sqlType() != null) {
				if (!context.tableTypeColumnOption().Any(option => option.nullable() != null)) {
					ReportContext(context);
				}
			}
		}


		public override void EnterAlterTypedColumnDefinition([NotNull] SqlServerParser.AlterTypedColumnDefinitionContext context) {
			base.EnterAlterTypedColumnDefinition(context);
			// Every typed ALTER column is checked. If none of its parameters carries
			// nullableWithConstraint, including when there are no parameters, it is reported.
			if (!context.columnDefinitionParametersAlter().Any(parameter => parameter.columnDefinitionParameter()?.nullableWithConstraint() != null)) {
				ReportContext(context);
			}
		}

		public override void EnterAlterColumnAlterTableType([NotNull] SqlServerParser.AlterColumnAlterTableTypeContext context) {
			base.EnterAlterColumnAlterTableType(context);
			// The nullable child is optional, and its absence alone triggers the report; the alias
			// type and result-set checks below follow the same rule.
			if (context.nullable() == null) {
				ReportContext(context);
			}
		}

		public override void EnterAliasTypeDefinition([NotNull] SqlServerParser.AliasTypeDefinitionContext context) {
			base.EnterAliasTypeDefinition(context);
			if (context.nullable() == null) {
				ReportContext(context);
			}
		}

		public override void EnterResultSetsColumn([NotNull] SqlServerParser.ResultSetsColumnContext context) {
			base.EnterResultSetsColumn(context);
			if (context.nullable() == null) {
				ReportContext(context);
			}
		}

		#endregion	
	}
}
