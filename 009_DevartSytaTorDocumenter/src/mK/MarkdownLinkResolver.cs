using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.Documenter;

namespace mK
{
	/// <summary>
	/// Resolves the links of a Markdown page: the page files of the documented models and the
	/// icons, both relative to the page being written ('/' separated).
	/// </summary>
	internal class MarkdownLinkResolver
	{
		private readonly IDictionary<IDocModel, string> pages;
		private readonly string currentPage;
		private readonly string imageFolder;

		/// <param name="pages">The page file of each documented model, from the documentation root.</param>
		/// <param name="currentPage">The page being written, from the documentation root.</param>
		/// <param name="imageFolder">The icon folder, from the documentation root.</param>
		public MarkdownLinkResolver(IDictionary<IDocModel, string> pages, string currentPage, string imageFolder)
		{
			this.pages = pages;
			this.currentPage = currentPage ?? string.Empty;
			this.imageFolder = imageFolder;
		}

		/// <summary>
		/// The link to the model's page relative to the current page; null when the model has no
		/// page (or, with onlyIncluded, when it is left out).
		/// </summary>
		public string GetModelLink(IDocModel model, bool onlyIncluded)
		{
			string page;
			if (model == null || !pages.TryGetValue(model, out page))
			{
				page = model == null ? null : pages.Where(p => p.Key.GetHashCode() == model.GetHashCode()).Select(p => p.Value).FirstOrDefault();
				if (page == null)
					return null;
			}
			var includable = model as IIncludable;
			if (onlyIncluded && includable != null && !includable.Included)
				return null;
			return MakeRelative(page);
		}

		/// <summary>
		/// The path of an icon relative to the current page.
		/// </summary>
		public string GetImageLink(string image)
		{
			if (string.IsNullOrEmpty(image))
				return string.Empty;
			return MakeRelative(imageFolder + "/" + image);
		}

		private string MakeRelative(string target)
		{
			string[] from = currentPage.Split('/');
			string[] to = target.Split('/');
			int common = 0;
			while (common < from.Length - 1 && common < to.Length - 1 && from[common] == to[common])
				common++;
			var parts = new List<string>();
			for (int i = common; i < from.Length - 1; i++)
				parts.Add("..");
			for (int i = common; i < to.Length; i++)
				parts.Add(to[i]);
			return string.Join("/", parts.Select(p => p.Replace(" ", "%20")));
		}
	}
}
