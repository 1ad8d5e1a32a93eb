namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// Decides how a dependency is shown: as a link when the model it names has a page.
	/// </summary>
	internal class DependencyRoleManager
	{
		private readonly PageNameManager pages;

		public DependencyRoleManager(PageNameManager pages)
		{
			this.pages = pages;
		}

		public bool IsLink(IDocModel model)
		{
			return model != null && pages.HasPage(model);
		}
	}
}
