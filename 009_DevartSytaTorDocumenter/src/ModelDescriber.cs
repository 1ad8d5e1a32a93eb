using System.Threading.Tasks;
using Devart.Shell;
using Devart.SytaTor.Documenter.GenerationManager;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Reads the objects of the databases to document before they are generated.
	/// </summary>
	internal class ModelDescriber
	{
		private readonly UidStateCollection checkedNodes;

		public ModelDescriber(UidStateCollection checkedNodes)
		{
			this.checkedNodes = checkedNodes;
		}

		public Task Describe(IDocModel[] databases, DocModelLoader describer, IProgress progress)
		{
			return describer.LoadChildrenAsync(databases, checkedNodes, progress);
		}
	}
}
