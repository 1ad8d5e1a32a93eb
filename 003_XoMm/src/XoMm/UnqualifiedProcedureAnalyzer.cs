/*
 * Reports stored routine executions whose name DeprecatedObjectRegistry lists as a deprecated
 * procedure. This applies when the schema is empty, dbo or sys, compared case-insensitively.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Common.SqlServer.Database.Entities;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	internal class UnqualifiedProcedureAnalyzer : CodeAnalyzerBase
	{
		#region Constructors and Finalizers

		public UnqualifiedProcedureAnalyzer(IIocContainer container) : base(container) {
		}
		
		#endregion	
		
		#region Methods
		
		public override void EnterExecuteStoredRoutine([NotNull] SqlServerParser.ExecuteStoredRoutineContext context) {
			base.EnterExecuteStoredRoutine(context);
			var o = context.storedRoutineName().objectName();
			// A routine name without objectName has nothing to resolve and is skipped.
			if (o != null) {
				MultiPartName m = new MultiPartName(Container, o);
				// Database and server parts are not inspected, so p and other.dbo.p are both
				// looked up, while app.p is not.
				if (string.IsNullOrEmpty(m.SchemaName) || m.SchemaName.Equals("dbo", System.StringComparison.OrdinalIgnoreCase) 
					|| m.SchemaName.Equals("sys", System.StringComparison.OrdinalIgnoreCase)) {
					if (DeprecatedObjectRegistry.IsDeprecated(nameof(DatabaseEntityKind.Procedure), m.ObjectName)) {
						ReportContext(context);
					}
				}
			}
		}
		#endregion	
	}
}
