namespace Devart.SytaTor.Documenter.Interfaces
{
	/// <summary>
	/// Finds the page resources (styles, scripts, images, icons).
	/// </summary>
	public interface IMediaResolver
	{
		/// <summary>
		/// The path of the resource as a page refers to it.
		/// </summary>
		string GetPath(ResourceType type, string fileName);

		/// <summary>
		/// The full path of the resource file on disk.
		/// </summary>
		string GetFullPath(ResourceType type, string fileName);
	}
}
