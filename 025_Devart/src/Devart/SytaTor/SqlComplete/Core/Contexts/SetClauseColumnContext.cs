using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The column assigned in a SET clause.
	/// </summary>
	internal class SetClauseColumnContext : CodeContext
	{
		public SetClauseColumnContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Column, DeclarationType.Table | DeclarationType.View | DeclarationType.DmlAlias)
		{
		}
	}
}
