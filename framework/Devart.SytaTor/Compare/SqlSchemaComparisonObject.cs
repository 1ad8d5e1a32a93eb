namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A pair of a SQL Server schema comparison, with the schema mapping it was paired under.
	/// </summary>
	public class SqlSchemaComparisonObject : SchemaComparisonObject
	{
		public SqlSchemaComparisonObject(SchemaObject source, SchemaObject target, ComparisonState state, SchemaMappingObject schemaMapping)
			: base(source, target, state)
		{
			SchemaMapping = schemaMapping;
		}

		/// <summary>
		/// The source schema and the target schema it was compared with.
		/// </summary>
		public SchemaMappingObject SchemaMapping { get; private set; }

		/// <summary>
		/// Whether the result shows the pair (every pair of an object the user made).
		/// </summary>
		public bool IsShowInControl
		{
			get { return true; }
		}

		/// <summary>
		/// Lets the pair be included in the synchronization or not (e.g. when the target server
		/// cannot hold the object).
		/// </summary>
		public void SetEnabled(bool enabled)
		{
			CanIncludeInScript = enabled;
		}
	}
}
