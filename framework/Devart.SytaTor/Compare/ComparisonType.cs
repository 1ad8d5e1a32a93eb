namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// What a comparison command line runs.
	/// </summary>
	public enum ComparisonType
	{
		SchemaCompare,
		DataCompare,
		SchemaSynchronization
	}
}
