namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Where and how the documentation is written.
	/// </summary>
	public class GenerationOptions
	{
		public GenerationOptions()
		{
			FileFormat = FileFormat.Html;
			Output = "Documentation";
			Path = System.IO.Directory.GetCurrentDirectory();
		}

		public FileFormat FileFormat { get; set; }

		/// <summary>
		/// The folder the output goes into.
		/// </summary>
		public string Path { get; set; }

		/// <summary>
		/// The name of the output folder (HTML, Markdown) or file (PDF) inside Path.
		/// </summary>
		public string Output { get; set; }

		public bool AppendTimestamp { get; set; }

		public bool OpenAfterGeneration { get; set; }
	}
}
