/*
 * Reports simple table sources that name a table DeprecatedObjectRegistry lists as deprecated.
 * This applies when the schema is empty or is dbo or sys in any letter case.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Common.SqlServer.Database.Entities;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	internal class UnqualifiedTableAnalyzer : CodeAnalyzerBase
	{
		#region Constructors and Finalizers

		public UnqualifiedTableAnalyzer(IIocContainer container) : base(container) {
		}
		
		#endregion		
	
		#region Methods

		public override void EnterSimpleTableSource([NotNull] SqlServerParser.SimpleTableSourceContext context) {
			base.EnterSimpleTableSource(context);
			MultiPartName m = new MultiPartName(Container, context.objectName());
			// Database and server parts play no role here, so otherdb.dbo.t is checked the same
			// way as t.
			if (string.IsNullOrEmpty(m.SchemaName) || m.SchemaName.Equals("dbo", System.StringComparison.OrdinalIgnoreCase) 
					|| m.SchemaName.Equals("sys", System.StringComparison.OrdinalIgnoreCase)) {
				if (DeprecatedObjectRegistry.IsDeprecated(nameof(DatabaseEntityKind.Table), m.ObjectName)) {
					ReportContext(context);
				}
			}
		}
		
		#endregion		
	}
}
