/*
 * Declares a scope reporting one of five kinds, assignable from another scope.
 */
namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	internal interface ISqlModuleScope {
		SqlModuleScopeType Type { get; }
		void Assign(ISqlModuleScope scope);
	}

	internal enum SqlModuleScopeType {
		Batch,
		Procedure,
		Function,
		Trigger,
		View,
	}
}
