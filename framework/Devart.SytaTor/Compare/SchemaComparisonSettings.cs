namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The settings a schema comparison is run with.
	/// </summary>
	public class SchemaComparisonSettings
	{
		/// <summary>
		/// The Ignore* and scripting options of the comparison.
		/// </summary>
		public ISchemaComparisonOptions ComparisonOptions { get; set; }
	}
}
