using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// ORDER BY: columns of the sources and the aliases of the select list.
	/// </summary>
	internal class OrderByContext : CodeContext
	{
		public OrderByContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Column | DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.SelectListAlias, CodeContext.TypesTree.TableSourceTypes | DeclarationType.Schema | DeclarationType.Database)
		{
			AddLocalType(DeclarationType.SelectListAlias);
		}
	}
}
