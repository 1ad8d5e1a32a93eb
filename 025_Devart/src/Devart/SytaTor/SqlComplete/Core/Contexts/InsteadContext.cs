using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The table or view of an INSTEAD OF trigger.
	/// </summary>
	internal class InsteadContext : CodeContext
	{
		public InsteadContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.View | DeclarationType.Schema)
		{
		}
	}
}
