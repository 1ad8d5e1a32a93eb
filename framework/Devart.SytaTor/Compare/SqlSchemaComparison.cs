namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A schema comparison between SQL Server sides.
	/// </summary>
	public class SqlSchemaComparison : SchemaComparison
	{
		/// <summary>
		/// Raised when MapSchemas is done: with System.IO.ErrorEventArgs when the schemas could not
		/// be read.
		/// </summary>
		public event System.EventHandler<System.EventArgs> SchemaMappingDone;

		/// <summary>
		/// Reads the schemas of both sides and maps each source schema without an entry to the
		/// target schema of its name (SchemaMapping.DescribeSchemas), then raises SchemaMappingDone.
		/// </summary>
		public void MapSchemas()
		{
			System.EventArgs done = System.EventArgs.Empty;
			System.EventHandler<System.IO.ErrorEventArgs> failed = (sender, e) => done = e;
			SchemaMapping.DescribeFailed += failed;
			try
			{
				SchemaMapping.DescribeSchemas(false);
			}
			finally
			{
				SchemaMapping.DescribeFailed -= failed;
			}
			SchemaMappingDone?.Invoke(this, done);
		}

		/// <summary>
		/// The kinds of objects the target can hold: every kind the comparison reads.
		/// </summary>
		public System.Collections.Generic.IList<string> TargetSupportedObjects
		{
			get { return new[] { SchemaObjectTypes.Table, SchemaObjectTypes.View, SchemaObjectTypes.Procedure, SchemaObjectTypes.Function, SchemaObjectTypes.Trigger }; }
		}

		/// <summary>
		/// Makes a SqlSchemaComparisonObject with the schema mapping it was paired under.
		/// </summary>
		protected override SchemaComparisonObject CreateComparisonObject(SchemaObject sourceObject, SchemaObject targetObject, ComparisonState state)
		{
			SchemaMappingObject mapping = sourceObject != null && !string.IsNullOrEmpty(sourceObject.SchemaName)
				? new SchemaMappingObject(sourceObject.SchemaName, SchemaMapping.GetTargetSchema(sourceObject.SchemaName))
				: null;
			return new SqlSchemaComparisonObject(sourceObject, targetObject, state, mapping);
		}

		/// <summary>
		/// The version number of the server that a synchronization changes (the target's); 0 when
		/// it is not known.
		/// </summary>
		public int GetSyncServerVersion()
		{
			IMetadataProvider provider = TargetProvider;
			return provider != null && provider.ServerInformation != null ? provider.ServerInformation.ServerVersionNumber : 0;
		}
	}
}
