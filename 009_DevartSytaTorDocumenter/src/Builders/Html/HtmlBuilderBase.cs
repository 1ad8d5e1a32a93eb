using Devart.SytaTor.Documenter.Html;

namespace Devart.SytaTor.Documenter.Builders.Html
{
	/// <summary>
	/// The owner of the table and list builders of a page: it knows the page names (for links)
	/// and the page's rendering context.
	/// </summary>
	internal class HtmlBuilderBase
	{
		private readonly GenerationModel model;
		private readonly HtmlRenderer context;

		/// <param name="model">The generation model.</param>
		/// <param name="documentGenerator">The page names; null in the preview, where no links are written.</param>
		/// <param name="context">The page's rendering context.</param>
		public HtmlBuilderBase(GenerationModel model, PageNameManager documentGenerator, HtmlRenderer context)
		{
			this.model = model;
			DocumentGenerator = documentGenerator;
			this.context = context;
		}

		public PageNameManager DocumentGenerator { get; private set; }

		public GenerationModel Model
		{
			get { return model; }
		}

		/// <summary>
		/// Links to objects that are not documented are written only in the preview.
		/// </summary>
		public bool CanShowLinks()
		{
			return model != null && model.ApplicationMode == DocumenterApplicationMode.UI;
		}

		public HtmlRenderer GetContext()
		{
			return context;
		}
	}
}
