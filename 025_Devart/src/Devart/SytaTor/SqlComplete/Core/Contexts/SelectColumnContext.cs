using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The select list of a query: columns of the sources, functions, variables and the objects that
	/// qualify a column.
	/// </summary>
	internal class SelectColumnContext : CodeContext
	{
		public SelectColumnContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Column | DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.BuiltInTableFunction | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Table | DeclarationType.View | DeclarationType.Database, CodeContext.TypesTree.TableSourceTypes | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
