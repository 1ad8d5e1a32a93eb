using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The ON condition of a join: columns of the joined sources, qualified by them.
	/// </summary>
	internal class JoinConditionContext : CodeContext
	{
		public JoinConditionContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Column | DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.Variable | DeclarationType.Parameter, CodeContext.TypesTree.TableSourceTypes | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
