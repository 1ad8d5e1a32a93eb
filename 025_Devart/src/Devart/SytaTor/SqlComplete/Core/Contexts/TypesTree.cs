using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// How declaration kinds hang together: which kinds a name of a kind is looked up under.
	/// </summary>
	internal class TypesTree
	{
		/// <summary>
		/// The kinds a FROM clause reads rows from (and a column is qualified by).
		/// </summary>
		public BitSet TableSourceTypes
		{
			get { return DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.TableValuedFunction | DeclarationType.BuiltInTableFunction | DeclarationType.CteTable | DeclarationType.DmlAlias; }
		}

		/// <summary>
		/// The kinds a declaration of the kinds given belongs to: a schema holds the schema-level
		/// objects, a database the schemas, a table or view its columns, indexes and triggers.
		/// </summary>
		public BitSet GetSourceTypes(BitSet type)
		{
			BitSet result = new BitSet();
			if (type == null)
			{
				return result;
			}
			if (type.Intersects(DeclarationType.Schema))
			{
				result |= DeclarationType.Database;
			}
			if (type.Intersects(DeclarationType.Column | DeclarationType.Index | DeclarationType.Statistic | DeclarationType.Constraints | DeclarationType.Trigger))
			{
				result |= DeclarationType.Table | DeclarationType.View;
			}
			if (type.Intersects(DeclarationType.Parameter))
			{
				result |= DeclarationType.Routine;
			}
			return result;
		}
	}
}
