using Devart.Shell;
using Devart.SytaTor.Documenter.GenerationManager;

namespace Devart.SytaTor.Documenter.Generators
{
	/// <summary>
	/// HTML: DocumenterAction writes the pages (DoDocument) and then opens the result when the
	/// options ask for it (FinalizeDocument).
	/// </summary>
	internal class HtmlGenerator : IGenerattor
	{
		private readonly DocumenterAction action;

		public HtmlGenerator(IIocContainer container, GenerationOptions options)
		{
			action = new DocumenterAction(container, options);
		}

		public void generate(IDocModel model, IProgress progress)
		{
			action.DoDocument(model, progress);
		}

		public void CreateMainPage(IProgress progress)
		{
			action.FinalizeDocument(progress);
		}
	}
}
