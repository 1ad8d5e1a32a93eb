/*
 * Narrows the generic scope-tracking base to SqlModuleScope, so derived analyzers get module scope
 * tracking without writing their own scope class.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using XoMm;

namespace Devart.SytaTor.CodeAnalysis.SqlServer
{
	internal abstract class SqlModuleCodeAnalyzer : SqlModuleCodeAnalyzerBase<SqlModuleScope>
	{
		#region Constructors and Finalizers

		protected SqlModuleCodeAnalyzer(IIocContainer container) : base(container) {
		}
		
		#endregion		
	
		#region Methods

		/// <summary>
		/// Every pushed scope, including the initial Batch scope, carries only its type.
		/// </summary>
		protected override SqlModuleScope CreateScope(SqlModuleScopeType type) {
			return new SqlModuleScope(type);
		}
		
		#endregion		
	}
}
