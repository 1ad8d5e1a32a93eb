using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The SET clause of UPDATE: the target's columns and variables.
	/// </summary>
	internal class SetClauseContext : CodeContext
	{
		public SetClauseContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Column | DeclarationType.Variable, DeclarationType.Table | DeclarationType.View | DeclarationType.DmlAlias)
		{
		}
	}
}
