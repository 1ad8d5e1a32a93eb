using System.IO;
using System.Web.UI;
using Devart.Shell;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// The content of a model's page: HtmlForObjectBuilder with a ScriptElementBuilder as its
	/// script builder.
	/// </summary>
	internal class ObjectContentTemplate
	{
		private readonly IIocContainer container;
		private readonly HtmlFileGenerationManager manager;

		public ObjectContentTemplate(IIocContainer container, HtmlFileGenerationManager manager)
		{
			this.container = container;
			this.manager = manager;
		}

		public ServerInfoProvider ServerInfo { get; set; }

		public IDocModel Model { get; set; }

		/// <summary>
		/// True to write the sections of the model (not only its title).
		/// </summary>
		public bool IncludeDetails { get; set; }

		public void Build(TextWriter writer)
		{
			if (!IncludeDetails)
				return;
			var generationModel = new GenerationModel { ApplicationMode = DocumenterApplicationMode.Generation, ResourceProvider = manager.MediaResolver, Style = manager.Style };
			var builder = new HtmlForObjectBuilder(container, generationModel)
			{
				Model = Model,
				LinkOwner = manager.CreateBuilderOwner(generationModel),
				RenderMenu = true,
				ScriptTextBoxHtmlBuilder = new ScriptElementBuilder(container, Model, true)
			};
			builder.Build(writer);
		}
	}
}
