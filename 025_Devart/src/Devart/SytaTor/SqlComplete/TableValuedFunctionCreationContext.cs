/*
 * A SqlCreationContext subclass whose constructor adds the TableValuedFunction declaration type
 * through AddType.
 */
using Devart.SytaTor.SqlComplete.ProviderModel;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.Interfaces.Variables;
using Devart.SytaTor.SqlComplete;

namespace Devart.SytaTor.SqlComplete
{
	internal class TableValuedFunctionCreationContext : SqlCreationContext
    {
		public TableValuedFunctionCreationContext(CodeContexts codeContext)
			: base(codeContext)
		{
			// This runs after the base constructor has already been given codeContext.
			this.AddType(DeclarationType.TableValuedFunction);
		}
    }
}
