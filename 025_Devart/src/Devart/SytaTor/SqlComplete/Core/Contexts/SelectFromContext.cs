using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// FROM: the sources of rows (tables, views, synonyms, table-valued functions, CTEs) and the
	/// schemas and databases that qualify them.
	/// </summary>
	internal class SelectFromContext : CodeContext
	{
		public SelectFromContext(CodeContexts anContextType)
			: base(anContextType, CodeContext.TypesTree.TableSourceTypes | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database)
		{
			AddLocalType(DeclarationType.CteTable);
		}
	}
}
