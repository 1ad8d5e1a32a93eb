namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The format the documentation is written in.
	/// </summary>
	public enum FileFormat
	{
		Html,
		Pdf,
		Markdown
	}
}
