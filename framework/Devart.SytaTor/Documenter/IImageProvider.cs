namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Gives the icon file of an object kind.
	/// </summary>
	public interface IImageProvider
	{
		/// <summary>
		/// The icon file name of the kind, e.g. "Table.svg".
		/// </summary>
		string GetImage(string objectType);
	}
}
