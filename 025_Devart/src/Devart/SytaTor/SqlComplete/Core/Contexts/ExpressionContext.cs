/*
 * Builds the expression context from columns, user and built-in functions, variables and
 * parameters, with table sources, schemas and databases as the second set, as
 * AggregateFunctionContext does.
 */
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// An expression: columns, functions, variables and parameters.
	/// </summary>
	internal class ExpressionContext : CodeContext
	{
		public ExpressionContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Column | DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.Variable | DeclarationType.Parameter, CodeContext.TypesTree.TableSourceTypes | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
