using System.Threading.Tasks;
using Devart.Shell;
using Devart.SytaTor.Documenter.GenerationManager;
using Devart.SytaTor.Documenter.SectionToInclude;
using Devart.SytaTor.Documenter.ViewModel;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Reads the objects of the databases to document before they are generated; the objects
	/// read get the document's choice of sections to include.
	/// </summary>
	internal class ModelDescriber
	{
		private readonly UidStateCollection checkedNodes;
		private readonly IIncludedSection includedSection;

		public ModelDescriber(UidStateCollection checkedNodes)
			: this(checkedNodes, null)
		{
		}

		public ModelDescriber(UidStateCollection checkedNodes, IIncludedSection includedSection)
		{
			this.checkedNodes = checkedNodes;
			this.includedSection = includedSection;
		}

		public async Task Describe(IDocModel[] databases, DocModelLoader describer, IProgress progress)
		{
			await describer.LoadChildrenAsync(databases, checkedNodes, progress).ConfigureAwait(false);
			foreach (IDocModel database in databases)
				SectionToIncludeUtils.ApplyIncludedSections(database, includedSection);
		}
	}
}
