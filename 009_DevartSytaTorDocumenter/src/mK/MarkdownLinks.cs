using Devart.SytaTor.Documenter;

namespace mK
{
	/// <summary>
	/// Link helpers of the Markdown builders.
	/// </summary>
	internal static class MarkdownLinks
	{
		/// <summary>
		/// The link to the model's page; "#" when the model has no page.
		/// </summary>
		public static string GetModelLink(MarkdownLinkResolver resolver, IDocModel model)
		{
			return (resolver == null ? null : resolver.GetModelLink(model, false)) ?? "#";
		}
	}
}
