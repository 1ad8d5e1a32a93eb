/*
 * Minimal scope that records only its module type; Assign does nothing here and lets subclasses
 * copy state from a previous scope.
 */
using Antlr4.Runtime;

namespace Devart.SytaTor.CodeAnalysis.SqlServer
{
	internal class SqlModuleScope : ISqlModuleScope
	{
		#region Constructors and Finalizers

		public SqlModuleScope(SqlModuleScopeType type) {
			Type = type;
		}		

		#endregion		
		#region Properties

		public SqlModuleScopeType Type { get; }

		#endregion		
		#region Methods

		public virtual void Assign(ISqlModuleScope scope) {
		}
		
		#endregion	
	}
}
