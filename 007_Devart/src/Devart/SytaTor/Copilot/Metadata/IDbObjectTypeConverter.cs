namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Reads the object type names the assistant sends.
	/// </summary>
	public interface IDbObjectTypeConverter
	{
		DbObjectType FromString(string value);
	}
}
