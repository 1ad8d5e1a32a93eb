using Devart.SytaTor.Documenter.Interfaces;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The cover page of the documentation and the fields every page shows (author, copyright,
	/// header, style).
	/// </summary>
	public class GenerationModel : DocModel
	{
		/// <summary>
		/// The title image meaning "the product's own logo", which is no file.
		/// </summary>
		public const string ProjectLogoDefault = "logo.svg";

		public GenerationModel()
			: base("CoverPage")
		{
			Name = "CoverPage";
			DisplayName = "Cover Page";
			Title = "Database Documentation";
			TitleImage = ProjectLogoDefault;
			CreatedDateFormat = "dd MMMM yyyy HH:mm";
			Style = StyleInfo.Default;
			EnableBreadcrumbs = true;
			Included = false;
		}

		public DocumenterApplicationMode ApplicationMode { get; set; }

		/// <summary>
		/// Finds the resources the pages refer to.
		/// </summary>
		public IMediaResolver ResourceProvider { get; set; }

		public StyleInfo Style { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }

		public string TitleImage { get; set; }

		public string WatermarkImage { get; set; }

		public string Header { get; set; }

		public string Author { get; set; }

		public string Copyright { get; set; }

		public string CreatedDateFormat { get; set; }

		public bool EnableBreadcrumbs { get; set; }
	}
}
