using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// A procedure, qualified by its schema.
	/// </summary>
	internal class OwnerProcedureContext : CodeContext
	{
		public OwnerProcedureContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Procedure | DeclarationType.Schema)
		{
		}
	}
}
