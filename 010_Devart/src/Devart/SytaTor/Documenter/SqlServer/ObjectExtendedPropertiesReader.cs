/*
 * Reads extended properties attached to schema objects, covering tables, views, procedures,
 * functions, synonyms, sequences, queues and rules, with one query.
 */
namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties (descriptions) of the schema objects (class 1).
	/// </summary>
	internal class ObjectExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		/// <summary>
		/// Passes null as the last argument where the parameter reader passes Parameter.
		/// </summary>
		public ObjectExtendedPropertiesReader()
			: base("Object Extended Properties", DbObjectType.Table | DbObjectType.View | DbObjectType.Procedure | DbObjectType.ScalarFunction | DbObjectType.TableValuedFunction | DbObjectType.Synonym | DbObjectType.Sequence | DbObjectType.Queue | DbObjectType.Rule, null)
		{
		}

		protected override string SelectQuery()
		{
			// There is no version test: every server uses this query.
			return Queries.ExtendedPropertiesForObject2005;
		}
	}
}
