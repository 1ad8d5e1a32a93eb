/*
 * Flags routine names written without a schema. Function and procedure definitions and drops go
 * through CheckSchemaName, which counts the identifier parts of a NameWithSchema node. EXECUTE
 * calls and function table sources instead build a MultiPartName and test its SchemaName, so that
 * class splits the name into parts.
 */
using Antlr4.Runtime.Misc;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser.SqlServer;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	internal class MissingSchemaCodeAnalyzer: SqlServerCodeAnalyzer {

		public MissingSchemaCodeAnalyzer ( Devart.Shell.IIocContainer c )
			: base( c ) {}

		/// <summary>
		/// Fewer than two identifiers means a bare name: proc yields one part and is reported,
		/// while dbo.proc yields two and is not.
		/// </summary>
		private void CheckSchemaName ( SqlServerParser.NameWithSchemaContext c ) {
			if (c.identifier().Length < 2) {
				this.OnSqlSpaceFound( c );
			}
		}

		public override void EnterDropFunctionStatement ( [NotNull] SqlServerParser.DropFunctionStatementContext context ) {
			base.EnterDropFunctionStatement( context );
			// Each name in a drop list is checked separately, so one statement can produce several
			// findings.
			foreach (SqlServerParser.NameWithSchemaContext item in context.nameWithSchema()) {
				this.CheckSchemaName( item );
			}
		}

		public override void EnterFunctionStatement ( [NotNull] SqlServerParser.FunctionStatementContext context ) {
			base.EnterFunctionStatement( context );
			this.CheckSchemaName( context.nameWithSchema() );
		}

		public override void EnterExecuteStoredRoutine ( [NotNull] SqlServerParser.ExecuteStoredRoutineContext context ) {
			base.EnterExecuteStoredRoutine( context );

			var objectName = context.storedRoutineName().objectName();
			// Calls without an object name are skipped. A null or empty schema part is reported on
			// the whole statement.
			if (objectName != null && string.IsNullOrEmpty( new MultiPartName( this.GetContainer(), objectName ).SchemaName )) {
				this.OnSqlSpaceFound( context );
			}
		}

		public override void EnterDropProcedureStatement ( [NotNull] SqlServerParser.DropProcedureStatementContext context ) {
			base.EnterDropProcedureStatement( context );

			foreach (SqlServerParser.NameWithSchemaContext item in context.nameWithSchema()) {
				this.CheckSchemaName( item );
			}
		}

		public override void EnterProcedureStatement ( [NotNull] SqlServerParser.ProcedureStatementContext context ) {
			base.EnterProcedureStatement( context );
			this.CheckSchemaName( context.nameWithSchema() );
		}

		public override void EnterFunctionTableSource ( [NotNull] SqlServerParser.FunctionTableSourceContext context ) {
			base.EnterFunctionTableSource( context );

			var objectName = context.objectName();
			if (objectName != null) {
				var name = new MultiPartName( this.GetContainer(), objectName );
				if (string.IsNullOrEmpty( name.SchemaName )) {
					this.OnSqlSpaceFound( context );
				}
			}
		}
	}
}
