namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Base of the controllers of the schema comparison options.
	/// </summary>
	public class SchemaComparisonOptionGroupController : DatabaseSynchronizationOptionGroupController
	{
	}
}
