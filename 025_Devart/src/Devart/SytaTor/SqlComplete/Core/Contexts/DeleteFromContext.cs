using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// DELETE FROM: the table or view rows are deleted from.
	/// </summary>
	internal class DeleteFromContext : CodeContext
	{
		public DeleteFromContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Schema | DeclarationType.Database)
		{
			AddLocalType(DeclarationType.DmlAlias);
		}
	}
}
