/*
 * Writes one model's page in a fixed order. First comes the HTML head with main.js and the
 * stylesheet. Then a page-wrap div holds the optional header, the breadcrumbs, the title with icon
 * and the Content. The footer line and closing tags come last. Indent is raised inside page-wrap
 * and lowered before it closes. The manager supplies the MediaResolver for the icon path and the
 * PageNameManager for breadcrumb links.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// The page of one model: header, breadcrumbs, title with icon, the content and the footer
	/// line (FootLineBuilder).
	/// </summary>
	internal class ObjectPageTemplate : PageTemplateBase
	{
		private readonly HtmlFileGenerationManager manager;

		public ObjectPageTemplate(HtmlFileGenerationManager manager)
		{
			this.manager = manager;
		}

		public string Autor { get; set; }

		public string Copyright { get; set; }

		public string Created { get; set; }

		public string Title { get; set; }

		/// <summary>
		/// The icon file of the model's kind.
		/// </summary>
		public string TitleImage { get; set; }

		public bool EnableBreadcrumbs { get; set; }

		public string Header { get; set; }

		public string Style { get; set; }

		public IList<IDocModel> NavigationPath { get; set; }

		public ObjectContentTemplate Content { get; set; }

		public bool HasWatermark { get; set; }

		protected override void Write(HtmlTextWriter writer)
		{
			HtmlPageBuilderHelper.WriteHtmlHeader(writer, Title, null, manager.MediaResolver,
				new[] { "main.js" }, new[] { (Style ?? "main") + ".css" }, HasWatermark ? "watermark" : null);
			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "page-wrap");
			writer.Indent++;
			if (!string.IsNullOrEmpty(Header))
			{
				HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "header align-right");
				writer.WriteEncodedText(Header);
				writer.WriteEndTag("div");
				writer.WriteLine();
			}
			// Breadcrumbs need both EnableBreadcrumbs and a non-null NavigationPath.
			if (EnableBreadcrumbs && NavigationPath != null)
				WriteBreadcrumbs(writer);

			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "object-title");
			if (!string.IsNullOrEmpty(TitleImage))
			{
				writer.WriteBeginTag("img");
				writer.WriteAttribute("class", "image-title");
				writer.WriteAttribute("src", manager.MediaResolver.GetPath(ResourceType.Image, TitleImage));
				writer.Write(HtmlTextWriter.SelfClosingTagEnd);
			}
			writer.WriteFullBeginTag("h1");
			writer.WriteEncodedText(Title ?? string.Empty);
			writer.WriteEndTag("h1");
			writer.WriteEndTag("div");
			writer.WriteLine();

			// Without Content the page carries only the header, breadcrumbs and title.
			if (Content != null)
				Content.Build(writer);

			writer.Indent--;
			writer.WriteEndTag("div");
			writer.WriteLine();
			new FootLineBuilder { Autor = Autor, Copyright = Copyright, Date = Created }.Build(writer);
			HtmlPageBuilderHelper.WriteHtmlFooter(writer);
		}

		private void WriteBreadcrumbs(HtmlTextWriter writer)
		{
			HtmlElementBuilderHelper.WriteBeginTag(writer, "ol", "breadcrumb");
			for (int i = 0; i < NavigationPath.Count; i++)
			{
				IDocModel item = NavigationPath[i];
				writer.WriteFullBeginTag("li");
				// The last entry is the current page and stays plain text. Earlier entries are
				// links when PageNameManager returns a page name, with backslashes turned into
				// slashes. For the path Servers, srv1, db1, Servers and srv1 are links and db1 is
				// text.
				string page = i < NavigationPath.Count - 1 ? manager.PageNameManager.GetPageName(item) : null;
				if (page != null)
				{
					writer.WriteBeginTag("a");
					writer.WriteAttribute("href", page.Replace('\\', '/'));
					writer.Write(HtmlTextWriter.TagRightChar);
					writer.WriteEncodedText(item.DisplayName ?? string.Empty);
					writer.WriteEndTag("a");
				}
				else
				{
					writer.WriteEncodedText(item.DisplayName ?? string.Empty);
				}
				writer.WriteEndTag("li");
			}
			writer.WriteEndTag("ol");
			writer.WriteLine();
		}
	}
}
