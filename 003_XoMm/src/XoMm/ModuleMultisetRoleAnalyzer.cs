/*
 * Reports MultisetParameter and SetParameter nodes whose first token type is 1398 or 168, but only
 * inside a trigger, function or procedure. The module kind comes from the scope stack in the base
 * class, so the check depends on the enclosing module statement having been entered earlier in the
 * walk.
 */
using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	/// <summary>
	/// In MSSMS variables in Trigger's cannot have role "MULTISET".
	/// </summary>
	/// <seealso cref="SqlModuleCodeAnalyzer" />
	internal class ModuleMultisetRoleAnalyzer : SqlModuleCodeAnalyzer
	{
		#region Methods
		
		public ModuleMultisetRoleAnalyzer(IIocContainer container) : base(container) {
		}

		public override void EnterMultisetParameter([NotNull] SqlServerParser.MultisetParameterContext context) {
			base.EnterMultisetParameter(context);
			CheckModuleSetParameter(context);
		}

		public override void EnterSetParameter([NotNull] SqlServerParser.SetParameterContext context) {
			base.EnterSetParameter(context);
			CheckModuleSetParameter(context);
		}
		
		/// <summary>
		/// View and Batch scopes are excluded; these are the same three types that InsideSqlModule
		/// tests.
		/// </summary>
		private void CheckModuleSetParameter(ParserRuleContext context) {
			if (ModuleScope == SqlModuleScopeType.Trigger || 
				ModuleScope == SqlModuleScopeType.Function || 
				ModuleScope == SqlModuleScopeType.Procedure) {
				if (1398 == context.Start.Type ||
					168 == context.Start.Type) {
					ReportContext(context);
				}
			}
		}		
		
		#endregion		
	}
}
