namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// One entry of a schema mapping: the target schema that a source schema is compared with.
	/// </summary>
	public class SchemaMappingObject
	{
		public SchemaMappingObject(string sourceSchema, string targetSchema)
		{
			SourceSchema = sourceSchema;
			TargetSchema = targetSchema;
		}

		public string SourceSchema { get; private set; }

		public string TargetSchema { get; private set; }
	}
}
