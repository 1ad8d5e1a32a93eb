namespace Devart.SytaTor.Documenter.Interfaces
{
	/// <summary>
	/// Gives the text of an SVG icon file.
	/// </summary>
	internal interface ISvgCache
	{
		string Get(string fileName);
	}
}
