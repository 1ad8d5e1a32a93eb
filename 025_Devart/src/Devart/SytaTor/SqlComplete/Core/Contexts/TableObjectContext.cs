using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// A member of a table or view (column, index, constraint, trigger), named through its table
	/// or view.
	/// </summary>
	internal class TableObjectContext : CodeContext
	{
		public TableObjectContext(CodeContexts anContextType, BitSet types)
			: base(anContextType, types | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema, DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Table | DeclarationType.View)
		{
		}
	}
}
