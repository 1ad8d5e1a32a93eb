/*
 * Finds temporary tables and table variables that are created or declared but not referenced
 * afterwards in the same scope. Creation points are added to the current VariableScope: CREATE
 * TABLE with a # name, SELECT ... INTO a temporary name, and DECLARE of a table variable. Each
 * later use of a name removes it: as a DML target, a table source, a table variable source or a
 * MERGE target. A DROP TABLE reports every dropped name the scope still holds, and closing a scope
 * reports whatever GetItems returns.
 */
using System.Linq;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Devart.Shell;

namespace XoMm
{
	using Devart.SytaTor;
	using Devart.SytaTor.CodeAnalysis.SqlServer;
	using Devart.SytaTor.Parser.SqlServer;

	/// <summary>
	/// Temporary tables and table variables are recorded with Add and references with Remove. When a
	/// scope closes, the items returned by GetItems are reported through ReportContext.
	/// </summary>
	internal class UnusedTemporaryTableAnalyzer : SqlModuleCodeAnalyzerBase<VariableScope>
	{
		public UnusedTemporaryTableAnalyzer(global::Devart.Shell.IIocContainer c) : base(c)
		{
		}
		
		public override void EnterCreateTableStatement([NotNull] SqlServerParser.CreateTableStatementContext context)
		{
			base.EnterCreateTableStatement(context);
			MultiPartName multiPartName = new MultiPartName(Container, context.nameWithDatabase());
			// Here only a leading # marks a temporary table, while SELECT INTO below relies on
			// IsTemporaryObjectName. The false flag separates these items from table variables,
			// which are added with true.
			if (multiPartName.ObjectName.StartsWith("#"))
			{
				this.CurrentScope.Add(multiPartName.ObjectName, context, false);
			}
		}
		public override void EnterQueryAtomWithInto([NotNull] SqlServerParser.QueryAtomWithIntoContext context)
		{
			base.EnterQueryAtomWithInto(context);
			SqlServerParser.IntoClauseContext intoClauseContext = context.intoClause();
			// Both the INTO clause and its object name are optional in this rule, so each is
			// null-checked; a SELECT without INTO adds nothing.
			if (intoClauseContext != null)
			{
				SqlServerParser.ObjectNameContext objectNameContext = intoClauseContext.objectName();
				if (objectNameContext != null)
				{
					MultiPartName multiPartName = new MultiPartName(Container, objectNameContext);
					if (multiPartName.IsTemporaryObjectName)
					{
						this.CurrentScope.Add(multiPartName.ObjectName, context, false);
					}
				}
			}
		}
		public override void EnterDmlTarget([NotNull] SqlServerParser.DmlTargetContext context)
		{
			base.EnterDmlTarget(context);
			SqlServerParser.ObjectNameContext objectNameContext = context.objectName();
			// A DML target is either a multipart object name or a user variable, and the name
			// comes from whichever is present. Nothing is removed if neither yields text, for
			// example when the variable's symbol is null.
			string text = null;
			if (objectNameContext != null)
			{
				text = new MultiPartName(Container, objectNameContext).ObjectName;
			}
			else
			{
				ITerminalNode userVariableTerminalNode = context.UserVariable();
				if (userVariableTerminalNode != null)
				{
					text = userVariableTerminalNode.Symbol?.Text;
				}
			}
			if (text != null)
			{
				this.CurrentScope.Remove(text);
			}
		}
		public override void EnterSimpleTableSource([NotNull] SqlServerParser.SimpleTableSourceContext context)
		{
			base.EnterSimpleTableSource(context);
			// Every table source name goes to Remove, permanent tables included, not only temporary
			// ones.
			string objectName = new MultiPartName(Container, context.objectName()).ObjectName;
			this.CurrentScope.Remove(objectName);
		}
		public override void EnterVariableTableSource([NotNull] SqlServerParser.VariableTableSourceContext context)
		{
			base.EnterVariableTableSource(context);
			var tableVariableName = context.UserVariable().Symbol.Text;
			this.CurrentScope.Remove(tableVariableName);
		}
		public override void EnterVariableDeclaration([NotNull] SqlServerParser.VariableDeclarationContext context)
		{
			base.EnterVariableDeclaration(context);
			// Only declarations with a table definition are tracked; a scalar declaration such as
			// DECLARE @n int adds nothing.
			if (context.tableVariableDefinition() != null)
			{
				string tableVariableName = context.UserVariable().Symbol.Text;
				this.CurrentScope.Add(tableVariableName, context, true);
			}
		}
		public override void EnterMergeStatementInto([NotNull] SqlServerParser.MergeStatementIntoContext context)
		{
			base.EnterMergeStatementInto(context);
			// A variable MERGE target is handled first and returns, so the object name branch is
			// reached only when no user variable is present.
			ITerminalNode userVariable = context.UserVariable();
			if (userVariable != null)
			{
				this.CurrentScope.Remove(userVariable.Symbol.Text);
				return;
			}
			var objectNameContext = context.objectName();
			if (objectNameContext != null)
			{
				MultiPartName multiPartName = new MultiPartName(Container, objectNameContext);
				this.CurrentScope.Remove(multiPartName.ObjectName);
			}
		}
		public override void EnterDropTableStatement([NotNull] SqlServerParser.DropTableStatementContext context)
		{
			base.EnterDropTableStatement(context);
			SqlServerParser.NameWithDatabaseListContext nameWithDatabaseContext = context.nameWithDatabaseList();
			if (nameWithDatabaseContext == null)
			{
				return;
			}
			SqlServerParser.NameWithDatabaseContext[] names = nameWithDatabaseContext.nameWithDatabase();
			if (names == null)
			{
				return;
			}
			// Each dropped name is checked on its own. In DROP TABLE #a, #b where only #a is still
			// held, only #a's creation point is reported.
			names.Select(GetObjectName).ForEach(ReportIfUnused);
		}
		protected override VariableScope CreateScope(SqlModuleScopeType type)
		{
			// The second argument is true only for the first scope, which is created while no
			// scope is current yet.
			return new VariableScope(type, this.CurrentScope == null);
		}
		protected override void OnScopeClosed(VariableScope scope, bool eof)
		{
			// The closing flag is negated before it reaches GetItems.
			scope.GetItems(!eof).ForEach(ReportScopeItem);
		}
		private string GetObjectName(SqlServerParser.NameWithDatabaseContext name)
		{
			return new MultiPartName(Container, name).ObjectName;
		}
		private void ReportIfUnused(string name)
		{
			// A name the scope does not hold, such as a permanent table or a temporary table that
			// was already referenced, is skipped without a report.
			SqlModuleScopeItem sqlModuleScopeItem = this.CurrentScope.Find(name);
			if (sqlModuleScopeItem != null)
			{
				// The item is reported first, then Remove is called with the same name.
				this.ReportContext(sqlModuleScopeItem.Context);
				this.CurrentScope.Remove(name);
			}
		}
		private void ReportScopeItem(SqlModuleScopeItem item)
		{
			this.ReportContext(item.Context);
		}
	}
}
