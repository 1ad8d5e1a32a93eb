using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The target of a DML statement that may be named through its alias.
	/// </summary>
	internal class MultiOwnerTableDmlContext : CodeContext
	{
		public MultiOwnerTableDmlContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Schema | DeclarationType.Database)
		{
			AddLocalType(DeclarationType.DmlAlias);
		}
	}
}
