/*
 * Passes the same two sets as ExpressionContext in another order, which the bitwise OR ignores, so
 * only the class and the caller's context type tell the two apart.
 */
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The value assigned in a SET clause.
	/// </summary>
	internal class SetClauseSelectContext : CodeContext
	{
		public SetClauseSelectContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Column | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Function | DeclarationType.BuiltInFunction, CodeContext.TypesTree.TableSourceTypes | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
