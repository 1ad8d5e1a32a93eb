using System.Threading.Tasks;
using Devart.Shell;

namespace Devart.SytaTor.Documenter.GenerationManager
{
	/// <summary>
	/// Runs the generation of a loaded model tree.
	/// </summary>
	internal class DocumentationRunner
	{
		private readonly IIocContainer container;

		public DocumentationRunner(IIocContainer container)
		{
			this.container = container;
		}

		public Task RunAsync(DocModel model, GenerationOptions options, IProgress progress)
		{
			return new GenerationProcessor(container).Process(model, options, progress);
		}
	}
}
