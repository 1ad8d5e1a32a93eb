using Devart.SytaTor.Documenter.Html;

namespace Devart.SytaTor.Documenter.Builders.Html
{
	/// <summary>
	/// Links between pages.
	/// </summary>
	internal static class HtmlLinkHelper
	{
		/// <summary>
		/// The URL of the model's page as the current page sees it ('/' separated).
		/// </summary>
		public static string GetLink(PageNameManager pages, IDocModel model)
		{
			string name = pages.GetPageName(model);
			return name == null ? "#" : name.Replace('\\', '/');
		}
	}
}
