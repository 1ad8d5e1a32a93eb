/*
 * Completion places where a table or view is named offer tables, views, schemas and databases.
 */
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// A table or a view.
	/// </summary>
	internal class TableOrViewContext : CodeContext
	{
		/// <summary>
		/// Passes only one kind set, whereas SchemaForeignTableContext also passes schema and
		/// database as a second set.
		/// </summary>
		public TableOrViewContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
