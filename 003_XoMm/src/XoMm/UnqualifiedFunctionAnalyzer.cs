/*
 * Reports functions that DeprecatedObjectRegistry lists as deprecated when they are named without
 * qualification. In function calls the name must have no schema, database or server part. In
 * function table sources the schema may also be sys, compared case-insensitively.
 */
using System;
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Common.SqlServer.Database.Entities;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	/// <summary>
	/// Function names should be allowed without ONLY prefix after the FROM keyword
	/// </summary>
	/// <seealso cref="DeprecatedObjectRegistry" />
	internal class UnqualifiedFunctionAnalyzer : CodeAnalyzerBase
	{
		#region Constructors and Finalizers

		public UnqualifiedFunctionAnalyzer(IIocContainer container) : base(container) {
		}		

		#endregion

		#region Methods

		public override void EnterObjectNameOrFunctionCall([NotNull] SqlServerParser.ObjectNameOrFunctionCallContext context) {
			base.EnterObjectNameOrFunctionCall(context);
			MultiPartName m = new MultiPartName(Container, context);
			// MultiPartName decides whether this node is a function call; plain object names are
			// skipped.
			if (m.IsFunctionName) {
				if (string.IsNullOrEmpty(m.SchemaName) 
					&& string.IsNullOrEmpty(m.DatabaseName) 
					&& string.IsNullOrEmpty(m.ServerName)) {
					if (DeprecatedObjectRegistry.IsDeprecated(nameof(DatabaseEntityKind.Function), m.ObjectName)) {
						ReportContext(context);
					}
				}
			}
		}

		public override void EnterFunctionTableSource([NotNull] SqlServerParser.FunctionTableSourceContext context) {
			base.EnterFunctionTableSource(context);
			var name = context.objectName();
			// A table source without objectName has nothing to look up and is skipped.
			if (name != null) {
				MultiPartName m = new MultiPartName(Container, name);
				// For example, f and SYS.f are looked up, while dbo.f and other.sys.f are not.
				if (string.IsNullOrEmpty(m.DatabaseName) 
					&& string.IsNullOrEmpty(m.ServerName)
					&& (string.IsNullOrEmpty(m.SchemaName) || m.SchemaName.Equals("sys", StringComparison.OrdinalIgnoreCase))) {
					if (DeprecatedObjectRegistry.IsDeprecated(nameof(DatabaseEntityKind.Function), m.ObjectName)) {
						ReportContext(context);
					}
				}
			}
		}
		
		#endregion	
	}
}
