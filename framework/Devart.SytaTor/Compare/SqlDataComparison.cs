namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A data comparison between SQL Server sides: its tables are paired under a schema mapping
	/// (which source schema is compared with which target schema).
	/// </summary>
	public class SqlDataComparison : DataComparison
	{
		private readonly SchemaMapping schemaMapping = new SchemaMapping();

		public SqlDataComparison()
		{
			schemaMapping.Comparison = this;
		}

		public SchemaMapping SchemaMapping
		{
			get { return schemaMapping; }
		}

		/// <summary>
		/// The target schema the source schema is mapped to; the schemas of both sides are read
		/// (and each mapped to the schema of its name) the first time.
		/// </summary>
		protected override string GetTargetSchema(string sourceSchema)
		{
			if (schemaMapping.SourceSchemas.Count == 0 && !schemaMapping.DescribeInProgress)
			{
				schemaMapping.DescribeSchemas(false);
			}
			return schemaMapping.GetTargetSchema(sourceSchema);
		}

		/// <summary>
		/// Called when the sides changed (or changed places): the mapping of the old sides no
		/// longer holds, so the schemas are read again when the tables are paired next.
		/// </summary>
		public void OnDirectionChanged()
		{
			schemaMapping.SourceSchemas.Clear();
			schemaMapping.TargetSchemas.Clear();
			schemaMapping.Clear();
		}
	}
}
