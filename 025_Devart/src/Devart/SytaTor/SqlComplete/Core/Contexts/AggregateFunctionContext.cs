/*
 * Builds the context for an aggregate's argument from columns, variables, parameters and built-in
 * functions, with table sources, schemas and databases as the second set; user functions are left
 * out.
 */
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The argument of an aggregate function.
	/// </summary>
	internal class AggregateFunctionContext : CodeContext
	{
		public AggregateFunctionContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Column | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.BuiltInFunction, CodeContext.TypesTree.TableSourceTypes | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
