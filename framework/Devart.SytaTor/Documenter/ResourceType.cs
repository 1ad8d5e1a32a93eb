namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The kind of a page resource; each kind lives in its own folder.
	/// </summary>
	public enum ResourceType
	{
		Image,
		Svg,
		Script,
		Style
	}
}
