using Devart.Shell;

namespace Devart.SytaTor.Documenter.Generators
{
	/// <summary>
	/// Writes the documentation of a model tree in one format: the pages first (generate), then
	/// the main page or the last step (CreateMainPage).
	/// </summary>
	internal interface IGenerattor
	{
		void generate(IDocModel model, IProgress progress);

		void CreateMainPage(IProgress progress);
	}
}
