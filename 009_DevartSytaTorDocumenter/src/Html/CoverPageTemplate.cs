/*
 * Writes startpage.html by copying its fields onto an HtmlForFilePageBuilder, which renders the
 * cover into the writer. The builder gets a new GenerationModel whose only set value is the
 * manager's MediaResolver as ResourceProvider.
 */
using System.Web.UI;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// startpage.html: the cover page, written by HtmlForFilePageBuilder.
	/// </summary>
	internal class CoverPageTemplate : PageTemplateBase
	{
		private readonly HtmlFileGenerationManager manager;

		public CoverPageTemplate(HtmlFileGenerationManager manager)
		{
			this.manager = manager;
		}

		public string Title { get; set; }

		public string Description { get; set; }

		public string TitleImage { get; set; }

		public string Header { get; set; }

		public string Author { get; set; }

		public string Style { get; set; }

		public string Copyright { get; set; }

		public string CreatedDateFormat { get; set; }

		public bool HasWatermark { get; set; }

		protected override void Write(HtmlTextWriter writer)
		{
			var model = new GenerationModel { ResourceProvider = manager.MediaResolver };
			var builder = new HtmlForFilePageBuilder(model)
			{
				Title = Title,
				Description = Description,
				TitleImage = TitleImage,
				Header = Header,
				Author = Author,
				Copyright = Copyright,
				CreatedDateFormat = CreatedDateFormat,
				ShowWaterMark = HasWatermark
			};
			// Style names the stylesheet without its extension. A null Style falls back to main,
			// giving main.css.
			builder.Styles = new System.Collections.Generic.List<string> { (Style ?? "main") + ".css" };
			builder.Build(writer);
		}
	}
}
